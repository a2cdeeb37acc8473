/*
 * Runs an authorization-code OAuth flow against the Twitch Kraken API and reads channel and stream
 * data. NewCode opens the authorize page in the browser and keeps the code the user pastes into a
 * dialog. NewToken exchanges that code for an access token. NewChannelInfo uses the token to fetch
 * the channel and caches it for StreamKey and ChannelName. These calls must run in that order,
 * because each one reads static state set by the one before it, while Viewers makes its own
 * request without the token.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Threading.Tasks;
using System.Web.Script.Serialization;
using System.Windows.Forms;

namespace SolnoVo.Classes
{
    internal static class TwitchApi
    {
        private const string ClientId = "YOUR_CLIENT_ID";
        private const string ClientSecret = "YOUR_CLIENT_SECRET";
        private const string RedirectUrl = "http://www.auth-redirect.example/Auth.php";
        private static readonly string CodeUrl = $"authorize?response_type=code&client_id={ClientId}&redirect_uri={RedirectUrl}&scope=channel_read";
        private static string _tokenPost;
        private const string BaseUrl = "https://api.twitch.tv/kraken/";
        private const string Oauth = "oauth2/";
        private const string Channel = "channel";
        private static readonly JavaScriptSerializer Jss = new JavaScriptSerializer();
        /// <summary>
        /// Stays empty until NewToken succeeds, and Get sends no request while it is empty.
        /// </summary>
        private static string _token = "";
        private static ChannelObject _channelInfo;
        /// <summary>
        /// Both read the cache filled by NewChannelInfo and return an empty string until a fetch
        /// has succeeded.
        /// </summary>
        public static string StreamKey => _channelInfo != null ? _channelInfo.stream_key : "";
        public static string ChannelName => _channelInfo != null ? _channelInfo.name : "";
        private static string _securityCode = "";
        public static string NewCode
        {
            get
            {
                // Each read of this getter opens the browser and shows the dialog again, so it
                // should be read once per authorization. Cancel returns null and keeps the
                // previous code.
                System.Diagnostics.Process.Start(BaseUrl + Oauth + CodeUrl);
                using (var dialog = new DialogBox("Twitch Authorize", "Enter the authorization code.\n\n\n\n", MessageBoxButtons.OKCancel, false, true))
                {
                    if (dialog.ShowDialog() == DialogResult.OK)
                    {
                        _securityCode = dialog.UserText;
                        return dialog.UserText;
                    }
                }
                return null;
            }
        }
        public static async Task<ChannelObject> NewChannelInfo()
        {
            try
            {
                string ans = await Get(new Uri(BaseUrl + Channel));
                _channelInfo = Jss.Deserialize<ChannelObject>(ans);
                return _channelInfo;
            }
            catch (Exception ex)
            {
                Log.Add("Exception when trying to retrieve channel information:");
                Log.Add(ex.ToString());
            }
            return null;
        }

        /// <summary>
        /// Posts the stored code as a form body to the token endpoint. On any failure it shows an
        /// error dialog and returns the string FAIL instead of throwing, and the previous token
        /// stays in place because the assignment is never reached.
        /// </summary>
        public static async Task<string> NewToken()
        {
            _tokenPost = $"client_id={ClientId}&client_secret={ClientSecret}&grant_type=authorization_code&redirect_uri={RedirectUrl}&code={_securityCode}";
            try
            {
                _token = Jss.Deserialize<TokenObject>(await Http.Post(BaseUrl + Oauth + "token", _tokenPost)).access_token;
                return _token;
            }
            catch (Exception ex)
            {
                using (var dialog = new DialogBox("Error!", $"Security Code incorrect!\n{ex.Message}", MessageBoxButtons.OK, false, false))
                    dialog.ShowDialog();
                return "FAIL";
            }
        }
        /// <summary>
        /// Returns the viewer count, 0 when the response has no stream object, and -1 when the
        /// request or parsing throws, so callers can tell a failure from zero viewers.
        /// </summary>
        public static async Task<int> Viewers(string channel)
        {
            var thisUri = new Uri(BaseUrl + "streams/" + channel);
            try
            {
                using (var webClient = new WebClient())
                {
                    var res = await webClient.DownloadStringTaskAsync(thisUri);
                    var chan = Jss.Deserialize<ChannelsObject>(res);
                    return chan.stream?.viewers ?? 0;
                }
            }
            catch (Exception ex)
            {
                Log.Add("Exception when trying to retrieve channel information:");
                Log.Add(ex.ToString());
            }
            return -1;
        }
        /// <summary>
        /// Sends a GET with the stored token in the Authorization header. With no token it logs and
        /// returns null without making a request.
        /// </summary>
        private static async Task<string> Get(Uri url)
        {
            if (_token == "")
            {
                Log.Add("No Security Token");
                return null;
            }
            using (var webClient = new WebClient())
            {
                webClient.Headers.Add("Accept: application / vnd.twitchtv.v2 + json");
                webClient.Headers.Add("Authorization: OAuth " + _token);
                return await webClient.DownloadStringTaskAsync(url);
            }
        }
    }
    public class ChannelObject
    {
        public string name { get; set; }
        public string stream_key { get; set; }
    }

    public class StreamInfo
    {
        public int viewers { get; set; }
    }
    public class ChannelsObject
    {
        public StreamInfo stream { get; set; }
    }
    public class TokenObject
    {
        public string access_token { get; set; }
        public List<string> scope { get; set; }
    }
}
