/*
 * Sends form-encoded text by HTTP POST and returns the trimmed response body.
 */
using System.Net;
using System.Threading.Tasks;
using System;
using System.IO;
using System.Text;

namespace SolnoVo.Classes
{
    public static class Http
    {
        public static async Task<string> Post(string uri, string parameters)
        {
            var req = WebRequest.Create(uri);
            req.ContentType = "application/x-www-form-urlencoded";
            req.Method = "POST";
            // Characters outside ASCII become '?', so callers must URL-encode the parameters
            // first.
            var bytes = Encoding.ASCII.GetBytes(parameters);
            req.ContentLength = bytes.Length;
            // The request body is written synchronously; only the wait for the response is
            // asynchronous.
            var os = req.GetRequestStream();
            os.Write(bytes, 0, bytes.Length);
            os.Close();

            using (var resp = await req.GetResponseAsync())
            {
                if (resp == null) return null;
                using (var sr = new StreamReader(resp.GetResponseStream()))
                    return sr.ReadToEnd().Trim();
            }
        }
    }
}
