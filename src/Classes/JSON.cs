/*
 * Pulls flat "key":"value" string pairs out of JSON text by splitting it, then looks up one key in
 * the pairs.
 */
using System.Collections.Generic;
using System;

namespace SolnoVo.Classes
{
    static class JSON
    {
        public static IEnumerable<KeyValuePair<string, string>> Parse(string input)
        {
            var ret = new List<KeyValuePair<string, string>>();

            // A comma inside a quoted value also splits here, which cuts that value short.
            foreach(var piece in input.Split(','))
            {
                // Skip nested keys
                if(piece.Split('"').Length > 4)
                {
                    // A piece like "name":"abc" splits on quotes into five parts, with the key at
                    // index 1 and the value at index 3; unquoted values such as "count":5 give
                    // only three parts and are dropped.
                    var value = piece.Split('"')[3];

                    // Skip https URLs
                    if(!value.StartsWith("https"))
                        ret.Add(new KeyValuePair<string, string>(piece.Split('"')[1], value));
                }
            }

            return ret;
        }

        /// <summary>
        /// Returns the value of the first pair with that key, or null when none matches.
        /// </summary>
        public static string Find(string keyname, IEnumerable<KeyValuePair<string, string>> list)
        {
            foreach(var pair in list)
            {
                if(pair.Key == keyname)
                    return pair.Value;
            }

            return null;
        }
    }
}
