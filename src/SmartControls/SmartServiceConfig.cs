/*
 * Edits the list of streaming-service profiles held in the shared settings. The profile combo
 * picks which profile is loaded into the fields below it, and each field's handler writes its
 * value back to the profile at _activeServiceProfileIndex. LoadServices builds a fixed catalog of
 * services, each with a Type tag that decides which fields are shown and a server list that fills
 * ServerBox. The RTMP URL is either derived by BuildRtmp from the chosen server plus the stream
 * key, or imported from an XML file. Two background workers time TCP connects to pick the fastest
 * server and run ffmpeg against the URL to set the profile's Verified flag, and their completed
 * handlers update the UI on the UI thread. While a profile is being loaded, _loadingProfile must
 * be set so the text handlers do not write the loading blanks back.
 */
#region

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Windows.Forms;
using SolnoVo;
using SolnoVo.Classes;

#endregion

namespace SolnoVo.SmartControls
{
    /// <summary>
    /// The profile list it edits is the settings object's own list, not a copy, so every edit made
    /// here lands directly in the settings.
    /// </summary>
    public class SmartServiceConfig : UserControl
    {
        /// <summary>
        /// Executable used by verification: taken from the main settings, or Global.FFmpeg when the
        /// main settings are absent or the path is empty.
        /// </summary>
        private readonly string _ffmpegLocation;
        /// <summary>
        /// Filled once by LoadServices. Its order matches StreamServiceBox's items, which is what
        /// lets _activeService be picked by the combo's index.
        /// </summary>
        private readonly List<StreamService> _streamServiceList = new List<StreamService>();
        /// <summary>
        /// Same list object as settingsClass.ServiceProfileList. Index i here is item i in
        /// ServiceProfileBox, and adding, deleting and renaming keep the two in step.
        /// </summary>
        private readonly List<ServiceProfile> _serviceProfileList;
        /// <summary>
        /// The session whose PrimaryServiceProfile follows the profile selected here (null when
        /// the settings have no session).
        /// </summary>
        private readonly SessionSettings _sessionSettings;
        /// <summary>
        /// Service whose servers are listed in ServerBox. It is set at the end of
        /// StreamServiceBox_SelectedIndexChanged and read by GetKeyButton_Click and the ping
        /// worker.
        /// </summary>
        private StreamService _activeService;
        /// <summary>
        /// Profile that all field handlers write into. It changes only when a nonnegative selection
        /// is loaded, so with no selection it still names the last loaded profile.
        /// </summary>
        private int _activeServiceProfileIndex;
        /// <summary>
        /// Set while ServiceProfileBox_SelectedIndexChanged fills the controls, so the text
        /// handlers do not write the blanks of that filling into the profile being loaded.
        /// </summary>
        private bool _loadingProfile;
        /// <summary>
        /// Location name of the fastest server. The ping worker writes it on its own thread, and
        /// its completed handler reads it on the UI thread.
        /// </summary>
        private string _bestServer;
        private IContainer components;
        private Panel serviceTopPanel;
        private Label label19;
        private Button DeleteServiceButton;
        private ComboBox ServiceProfileBox;
        private Button NewServiceButton;
        private Panel serviceProfileBotPanel;
        private Button VerifyRtmpButton;
        private Label OutputTypeLabel;
        private ComboBox outputTypeComboBox;
        private ComboBox ServerBox;
        private Label UserEmailLabel;
        private Button FMLEButton;
        private TextBox PasswordBox;
        private Button GetKeyButton;
        private ComboBox StreamServiceBox;
        private Label StreamKeyLabel;
        private Label PasswordLabel;
        private Button BestServerButton;
        private TextBox rtmpBox;
        private TextBox StreamKeyBox;
        private Label ServerLabel;
        private Label StreamServiceLabel;
        private Label RtmpUrlLabel;
        private TextBox UserEmailBox;
        private BackgroundWorker PingCheckThread;
        private BackgroundWorker VerifyRtmpThread;
        private LightLabel serviceProfileLabel;
        private Label verifyLabel;

        /// <summary>
        /// The order matters. InitializeComponent creates the controls and hooks their handlers,
        /// and LoadServices fills StreamServiceBox before any profile is selected, because
        /// selecting a profile selects its service. Each SelectedIndex assignment below fires
        /// ServiceProfileBox_SelectedIndexChanged, which loads that profile into the fields.
        /// </summary>
        public SmartServiceConfig(SettingClass settingsClass)
        {
            InitializeComponent();
            // Stored before any selection, since the selection handler writes
            // PrimaryServiceProfile into this session.
            _sessionSettings = settingsClass.Session;
            LoadServices();
            // With no saved list, one blank profile is created and attached to the settings, so
            // later edits are kept there.
            if (settingsClass.ServiceProfileList == null)
            {
                settingsClass.ServiceProfileList = new List<ServiceProfile>();
                _serviceProfileList = settingsClass.ServiceProfileList;
                _serviceProfileList.Add(new ServiceProfile());
                // ProfileName is still null here, so the selection handler copies this item text
                // into the new profile's name.
                ServiceProfileBox.Items.Add("Default Service Profile");
                ServiceProfileBox.SelectedIndex = 0;
            }
            else
            {
                _serviceProfileList = settingsClass.ServiceProfileList;
                // Items are added in list order, keeping combo index equal to list index.
                foreach (var oneService in _serviceProfileList)
                    ServiceProfileBox.Items.Add(oneService.ProfileName);
                if (settingsClass.Session != null)
                {
                    ServiceProfileBox.SelectedIndex = settingsClass.Session.PrimaryServiceProfile;
                }
                else
                {
                    ServiceProfileBox.SelectedIndex = 0;
                }
            }
            if (settingsClass.Main == null)
            {
                _ffmpegLocation = "";
            }
            else
            {
                _ffmpegLocation = settingsClass.Main.FfmpegLocation;
            }
            // An empty path covers both a missing main section and a blank configured path; either
            // way Global.FFmpeg is used.
            if (_ffmpegLocation.Length == 0)
            {
                _ffmpegLocation = Global.FFmpeg;
            }
        }

        /// <summary>
        /// Each StreamService gets a display name, a Type tag (TWITCH, HASHD, STREAMKEY, LOGIN or
        /// IMPORT) and its servers. The Type tag selects the field layout in
        /// StreamServiceBox_SelectedIndexChanged. Display names are compared as strings in
        /// BuildRtmp and GetKeyButton_Click, so renaming an entry means updating those comparisons
        /// too.
        /// </summary>
        private void LoadServices()
        {
            //Twitch
            var rtmpServerList = new List<RtmpUrl>
                                            {
                                                new RtmpUrl("Global Load Balancing Service", "rtmp://live-3c.justin.tv/app"),
                                                new RtmpUrl("US East: Ashburn, VA", "rtmp://live-iad.justin.tv/app"),
                                                new RtmpUrl("US East: Ashburn, VA (Secondary)", "rtmp://live-iad-backup.justin.tv/app"),
                                                new RtmpUrl("US East: Miami, FL", "rtmp://live-mia.justin.tv/app"),
                                                new RtmpUrl("US East: New York, NY", "rtmp://live-jfk.justin.tv/app"),
                                                new RtmpUrl("US Central: Dallas, TX", "rtmp://live-dfw.justin.tv/app"),
                                                new RtmpUrl("US Central: San Antonio, TX", "rtmp://live-dfw-backup.justin.tv/app"),
                                                new RtmpUrl("US Midwest: Chicago, IL", "rtmp://live-ord.justin.tv/app"),
                                                new RtmpUrl("US West: San Francisco, CA", "rtmp://live.justin.tv/app"),
                                                new RtmpUrl("US West: Los Angeles, CA", "rtmp://live-lax.justin.tv/app"),
                                                new RtmpUrl("US West: Los Angeles, CA (Secondary)", "rtmp://live-lax-backup.justin.tv/app"),
                                                new RtmpUrl("EU: Amsterdam, NL", "rtmp://live-ams.justin.tv/app"),
                                                new RtmpUrl("EU: Frankfurt, Germany", "rtmp://live-fra.justin.tv/app"),
                                                new RtmpUrl("EU: London, UK", "rtmp://live-lhr.justin.tv/app"),
                                                new RtmpUrl("EU: London, UK (Secondary)", "rtmp://live-lhr-backup.justin.tv/app"),
                                                new RtmpUrl("Asia: Singapore", "rtmp://live-sin-backup.justin.tv/app")
                                            };
            // First catalog entry, index 0, which is what a profile with no stored service gets.
            _streamServiceList.Add(new StreamService("Twitch.tv / Justin.tv", "TWITCH", rtmpServerList));

            //Hashd.Tv
            rtmpServerList = new List<RtmpUrl>
                                           {
                                               new RtmpUrl("EU: Amsterdam, NL", "rtmp://edge-ams1.hashd.tv/live"),
                                               new RtmpUrl("US: Dallas, TX", "rtmp://edge-dal1.hashd.tv/live")
                                           };
            _streamServiceList.Add(new StreamService("Hashd.tv", "HASHD", rtmpServerList));

            // Vaughnlive.tv
            rtmpServerList = new List<RtmpUrl>
                                           {
                                               new RtmpUrl("Vaughn Live", "rtmp://live.vaughnlive.tv:443/live")
                                           };
            _streamServiceList.Add(new StreamService("Vaughnlive.tv", "STREAMKEY", rtmpServerList));

            // Instagib.tv
            rtmpServerList = new List<RtmpUrl>
                                           {
                                               new RtmpUrl("Instagib.tv", "rtmp://live.instagib.tv:443/live")
                                           };
            _streamServiceList.Add(new StreamService("Instagib.tv", "STREAMKEY", rtmpServerList));

            // Gamers-Live.net
            rtmpServerList = new List<RtmpUrl>
                                           {
                                               new RtmpUrl("Gamers-Live.net", "rtmp://gamers-live.net")
                                           };
            // GetKeyButton_Click compares against this display name to decide to send the login
            // request.
            _streamServiceList.Add(new StreamService("Gamers-Live-TEMP", "LOGIN", rtmpServerList));

            // Import FMLE XML
            rtmpServerList = new List<RtmpUrl>
                                           {
                                               new RtmpUrl("", "")
                                           };
            // The three import entries share one list holding a single empty entry. ServerBox
            // therefore gets one blank item, and the best-server button stays disabled because it
            // needs at least two.
            _streamServiceList.Add(new StreamService("Custom (Import FMLE XML)", "IMPORT", rtmpServerList));
            _streamServiceList.Add(new StreamService("Ustream (Import FMLE XML)", "IMPORT", rtmpServerList));
            _streamServiceList.Add(new StreamService("YouTube (Import FMLE XML)", "IMPORT", rtmpServerList));

            // Finalize
            StreamServiceBox.Items.Clear();
            // Combo items are the names in catalog order. Selections are mapped back to catalog
            // entries by name in some places and by index in others, so both must agree.
            foreach (var oneService in _streamServiceList)
            {
                StreamServiceBox.Items.Add(oneService.Name);
            }
        }

        /// <summary>
        /// Appends a blank profile and names its item using the count before the add; with 2
        /// existing items, the new one is "New Service Profile 2". Selecting it runs the load
        /// handler, which copies that name into the profile's null ProfileName.
        /// </summary>
        private void NewServiceButton_Click(object sender, EventArgs e)
        {
            _serviceProfileList.Add(new ServiceProfile());
            ServiceProfileBox.Items.Add("New Service Profile " + ServiceProfileBox.Items.Count);
            ServiceProfileBox.SelectedIndex = ServiceProfileBox.Items.Count - 1;
        }

        /// <summary>
        /// Acts only when the combo text equals an existing item, and only after the modal Yes/No
        /// dialog returns Yes.
        /// </summary>
        private void DeleteServiceButton_Click(object sender, EventArgs e)
        {
            if (ServiceProfileBox.Items.Contains(ServiceProfileBox.Text))
            {
                var areYouSure = new DialogBox("Delete Profile?", "Do you really wish to delete \"" + ServiceProfileBox.Text + "\" ?", MessageBoxButtons.YesNo);
                areYouSure.ShowDialog();
                if (areYouSure.DialogResult == DialogResult.Yes)
                {
                    // Removing at the same index from combo and list keeps them aligned.
                    var index = ServiceProfileBox.SelectedIndex;
                    ServiceProfileBox.Items.RemoveAt(index);
                    _serviceProfileList.RemoveAt(index);
                    // The list is never left empty: deleting the last profile creates a fresh
                    // blank one and selects it.
                    if (ServiceProfileBox.Items.Count == 0)
                    {
                        _serviceProfileList.Add(new ServiceProfile());
                        ServiceProfileBox.Items.Add("New Service Profile");
                        ServiceProfileBox.SelectedIndex = 0;
                    }
                    else
                    {
                        // Selects the previous item, or the new first one when index 0 was
                        // deleted. Deleting index 3 selects 2, and deleting 0 selects 0.
                        ServiceProfileBox.SelectedIndex = index == 0 ? index : index - 1;
                    }
                }
            }
        }

        /// <summary>
        /// Fields are loaded in the order service, then server, then text boxes. Selecting a
        /// service refills ServerBox and blanks the text boxes, so stored text must be set after
        /// that. The combo selections here also fire their own handlers, which write their values
        /// back to this profile. The text handlers return early while _loadingProfile is set.
        /// </summary>
        private void ServiceProfileBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            var index = ServiceProfileBox.SelectedIndex;

            // -1 means nothing is selected, for example while the typed text matches no item; the
            // editing panel and Delete are then disabled.
            if (index >= 0)
            {
                _activeServiceProfileIndex = index;
                // The selected profile is the session's primary one, which the viewer count reads.
                if (_sessionSettings != null) _sessionSettings.PrimaryServiceProfile = index;
                _loadingProfile = true;

                serviceProfileBotPanel.Enabled = true;
                DeleteServiceButton.Enabled = true;

                //Profile Name
                if (_serviceProfileList[index].ProfileName == null)
                {
                    _serviceProfileList[index].ProfileName = ServiceProfileBox.SelectedItem.ToString();
                }
                else
                {
                    // Set by index: selecting by name would jump to the first profile of that name.
                    ServiceProfileBox.Items[index] = _serviceProfileList[index].ProfileName;
                }

                // StreamingService
                if (_serviceProfileList[index].Service == null)
                {
                    // A profile with no stored service gets the first catalog entry.
                    StreamServiceBox.SelectedIndex = 0;
                }
                else
                {
                    StreamServiceBox.SelectedItem = _serviceProfileList[index].Service;
                }
                // Stored here too, because a combo already at that index raises no event.
                _serviceProfileList[index].Service = StreamServiceBox.SelectedItem.ToString();

                // Server
                if (!string.IsNullOrEmpty(_serviceProfileList[_activeServiceProfileIndex].Server) && ServerBox.FindString(_serviceProfileList[_activeServiceProfileIndex].Server) != -1)
                {
                    ServerBox.SelectedItem = _serviceProfileList[_activeServiceProfileIndex].Server;
                }
                else
                {
                    ServerBox.SelectedIndex = 0;
                }
                // Written back so a fallback to the first server is saved in the profile.
                _serviceProfileList[index].Server = ServerBox.SelectedItem.ToString();

                // StreamKey
                if (_serviceProfileList[index].StreamKey == null)
                {
                    StreamKeyBox.Text = string.Empty;
                }
                else
                {
                    StreamKeyBox.Text = _serviceProfileList[index].StreamKey;
                }

                // UserEmail
                if (_serviceProfileList[index].UserName == null)
                {
                    UserEmailBox.Text = string.Empty;
                }
                else
                {
                    UserEmailBox.Text = _serviceProfileList[index].UserName;
                }

                // RTMP
                if (_serviceProfileList[index].Rtmpurl == null)
                {
                    rtmpBox.Text = string.Empty;
                }
                else
                {
                    rtmpBox.Text = _serviceProfileList[index].Rtmpurl;
                }

                // RTMP Verification
                if (rtmpBox.Text.ToLower().IndexOf("youtube", StringComparison.Ordinal) != -1)
                {
                    verifyLabel.ForeColor = Color.Red;
                    verifyLabel.Text = @"Cannot Verify";
                    VerifyRtmpButton.Enabled = false;
                }
                else
                {
                    if (_serviceProfileList[index].Verified)
                    {
                        verifyLabel.ForeColor = Color.LimeGreen;
                        verifyLabel.Text = @"Service is verified.";
                    }
                    else
                    {
                        verifyLabel.ForeColor = Color.Red;
                        verifyLabel.Text = @"Service is not verified.";
                    }

                    // Verify is offered only for profiles that are not yet verified.
                    VerifyRtmpButton.Enabled = !_serviceProfileList[index].Verified;

                }

                // Output Type
                outputTypeComboBox.SelectedIndex = _serviceProfileList[index].OutputType;

                // Profile Name Text
                serviceProfileLabel.Text = ServiceProfileBox.SelectedIndex != -1 ? ServiceProfileBox.Text : "Service Profile";
                _loadingProfile = false;
            }

            else
            {
                serviceProfileBotPanel.Enabled = false;
                DeleteServiceButton.Enabled = false;
            }
        }

        /// <summary>
        /// Renames the loaded profile as the user types in the combo's edit box. Each key release
        /// copies the text into the profile, the item at the active index and the header label,
        /// keeping list and combo names equal.
        /// </summary>
        private void ServiceProfileBox_KeyUp(object sender, KeyEventArgs e)
        {
            _serviceProfileList[_activeServiceProfileIndex].ProfileName = ServiceProfileBox.Text;
            ServiceProfileBox.Items[_activeServiceProfileIndex] = ServiceProfileBox.Text;
            serviceProfileLabel.Text = ServiceProfileBox.Text;
        }

        /// <summary>
        /// Finds the catalog entry whose name equals the selected item, lays out the fields for its
        /// Type, refills ServerBox, then records the service in the profile. On a user change,
        /// blanking a text box runs its TextChanged handler, which also clears the stored key, user
        /// name or URL. IMPORT leaves the URL box as it is.
        /// </summary>
        private void StreamServiceBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            //getting index
            var streamServiceIndex = _streamServiceList.FindIndex(service => service.Name.Equals(StreamServiceBox.SelectedItem));

            switch (_streamServiceList[streamServiceIndex].Type)
            {
                // The URL is typed or imported from XML. User, password and key are hidden or
                // disabled, and the server list is disabled.
                case "IMPORT":
                    FMLEButton.Enabled = true;
                    // User Email
                    UserEmailLabel.Text = "Username:";
                    UserEmailLabel.Enabled = false;
                    UserEmailLabel.Hide();
                    UserEmailBox.Enabled = false;
                    UserEmailBox.Text = "";
                    UserEmailBox.Hide();
                    // Password
                    PasswordBox.Enabled = false;
                    PasswordBox.Text = "";
                    PasswordBox.Hide();
                    PasswordLabel.Enabled = false;
                    PasswordLabel.Hide();
                    // Server
                    ServerBox.Enabled = false;
                    ServerLabel.Enabled = false;
                    // Stream Key
                    StreamKeyBox.Enabled = false;
                    StreamKeyBox.Text = "";
                    StreamKeyLabel.Enabled = false;
                    GetKeyButton.Enabled = false;
                    // RTMP
                    rtmpBox.Enabled = true;
                    RtmpUrlLabel.Enabled = true;
                    // GetKeyButton
                    GetKeyButton.Text = "Retrieve Key";
                    break;
                // Username and password are shown so GetKeyButton_Click can request the key. The
                // key and URL boxes are disabled, because the key arrives from the server.
                case "LOGIN":
                    FMLEButton.Enabled = false;
                    // User Email
                    UserEmailLabel.Text = "Username:";
                    UserEmailLabel.Enabled = true;
                    UserEmailLabel.Show();
                    UserEmailBox.Enabled = true;
                    UserEmailBox.Text = "";
                    UserEmailBox.Show();
                    // Password
                    PasswordBox.Enabled = true;
                    PasswordBox.Text = "";
                    PasswordBox.Show();
                    PasswordLabel.Enabled = true;
                    PasswordLabel.Show();
                    // Server
                    ServerBox.Enabled = true;
                    ServerLabel.Enabled = true;
                    // Stream Key
                    StreamKeyBox.Enabled = false;
                    StreamKeyBox.Text = "";
                    StreamKeyLabel.Enabled = false;
                    GetKeyButton.Enabled = true;
                    rtmpBox.Enabled = false;
                    rtmpBox.Text = "";
                    RtmpUrlLabel.Enabled = false;
                    // GetKeyButton
                    GetKeyButton.Text = "Retrieve Key";
                    break;
                // Only server and key are used; BuildRtmp joins them into the URL.
                case "STREAMKEY":
                    FMLEButton.Enabled = false;
                    // User Email
                    UserEmailLabel.Text = "Username:";
                    UserEmailLabel.Enabled = false;
                    UserEmailLabel.Hide();
                    UserEmailBox.Enabled = false;
                    UserEmailBox.Text = "";
                    UserEmailBox.Hide();
                    // Password
                    PasswordBox.Enabled = false;
                    PasswordBox.Text = "";
                    PasswordBox.Hide();
                    PasswordLabel.Enabled = false;
                    PasswordLabel.Hide();
                    // Server
                    ServerBox.Enabled = true;
                    ServerLabel.Enabled = true;
                    // Stream Key
                    StreamKeyBox.Enabled = true;
                    StreamKeyBox.Text = "";
                    StreamKeyLabel.Enabled = true;
                    GetKeyButton.Enabled = true;
                    rtmpBox.Enabled = false;
                    rtmpBox.Text = "";
                    RtmpUrlLabel.Enabled = false;
                    // GetKeyButton
                    GetKeyButton.Text = "Retrieve Key";
                    break;
                // The user box becomes the channel name, which BuildRtmp puts into this service's
                // URL. Retrieve Key is disabled.
                case "HASHD":
                    FMLEButton.Enabled = false;
                    // User Email
                    UserEmailLabel.Text = "Channel Name:";
                    UserEmailLabel.Enabled = true;
                    UserEmailLabel.Show();
                    UserEmailBox.Enabled = true;
                    UserEmailBox.Text = "";
                    UserEmailBox.Show();
                    // Password
                    PasswordBox.Enabled = false;
                    PasswordBox.Text = "";
                    PasswordBox.Hide();
                    PasswordLabel.Enabled = false;
                    PasswordLabel.Hide();
                    // Server
                    ServerBox.Enabled = true;
                    ServerLabel.Enabled = true;
                    // Stream Key
                    StreamKeyBox.Enabled = true;
                    StreamKeyBox.Text = "";
                    StreamKeyLabel.Enabled = true;
                    GetKeyButton.Enabled = false;
                    rtmpBox.Enabled = false;
                    rtmpBox.Text = "";
                    RtmpUrlLabel.Enabled = false;
                    // GetKeyButton
                    GetKeyButton.Text = "Retrieve Key";
                    break;
                // The key button becomes the authorization action handled by TwitchAuth.
                case "TWITCH":
                    FMLEButton.Enabled = false;
                    // User Email
                    UserEmailLabel.Text = "Channel Name:";
                    UserEmailLabel.Enabled = true;
                    UserEmailLabel.Show();
                    UserEmailBox.Enabled = true;
                    UserEmailBox.Text = "";
                    UserEmailBox.Show();
                    // Password
                    PasswordBox.Enabled = false;
                    PasswordBox.Text = "";
                    PasswordBox.Hide();
                    PasswordLabel.Enabled = false;
                    PasswordLabel.Hide();
                    // Server
                    ServerBox.Enabled = true;
                    ServerLabel.Enabled = true;
                    // Stream Key
                    StreamKeyBox.Enabled = true;
                    StreamKeyBox.Text = "";
                    StreamKeyLabel.Enabled = true;
                    GetKeyButton.Enabled = true;
                    rtmpBox.Enabled = false;
                    rtmpBox.Text = "";
                    RtmpUrlLabel.Enabled = false;
                    // GetKeyButton
                    GetKeyButton.Text = "Authorize Twitch";
                    break;
            }

            //Server Populate with Servers
            ServerBox.Items.Clear();
            foreach (var tempServer in _streamServiceList[streamServiceIndex].Urls)
            {
                ServerBox.Items.Add(tempServer.Location);
            }
            // Best server needs at least two servers: the 16-entry TWITCH list enables it, a
            // single-server service does not.
            BestServerButton.Enabled = ServerBox.Items.Count >= 2;

            //active service profile update with selected streaming service
            _serviceProfileList[_activeServiceProfileIndex].Service = StreamServiceBox.SelectedItem.ToString();

            //Activeservice
            _activeService = _streamServiceList[StreamServiceBox.SelectedIndex];
        }

        private void ServerBox_SelectedIndexChanged(object sender, EventArgs e)
        {

            // The URL is rebuilt only when a key exists, so an empty key does not produce a URL
            // ending in a bare slash.
            _serviceProfileList[_activeServiceProfileIndex].Server = ServerBox.SelectedItem.ToString();
            if (!string.IsNullOrEmpty(StreamKeyBox.Text))
            {
                BuildRtmp();
            }
        }

        private void outputTypeComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            _serviceProfileList[_activeServiceProfileIndex].OutputType = outputTypeComboBox.SelectedIndex;
        }

        /// <summary>
        /// Accepts letters, digits, underscore, hyphen, equals, slash and space. Spaces are then
        /// removed, so "ab cd" becomes "abcd"; setting Text re-raises this handler once with the
        /// cleaned value. Any other character is undone, and the undo buffer is cleared so a later
        /// Undo cannot bring the rejected text back.
        /// </summary>
        private void StreamKeyBox_TextChanged(object sender, EventArgs e)
        {
            if (_loadingProfile) return;
            var regex = new Regex("^[a-zA-Z0-9_\\-=/ ]*$");
            if (regex.IsMatch(StreamKeyBox.Text))
            {
                StreamKeyBox.Text = StreamKeyBox.Text.Replace(" ", "");
                BuildRtmp();
            }
            else
            {
                StreamKeyBox.Undo();
                StreamKeyBox.ClearUndo();
            }
            //update streamKey for this servicePlease
            _serviceProfileList[_activeServiceProfileIndex].StreamKey = StreamKeyBox.Text;

        }

        /// <summary>
        /// Maps the two combo texts back to a catalog service and server location, then composes
        /// the URL. With base B and key K it is "B/K"; for the Hashd entry with channel C it is
        /// "B/C?key=K". Writing rtmpBox runs rtmpBox_TextChanged, which stores the URL and resets
        /// verification.
        /// </summary>
        private void BuildRtmp()
        {
            try
            {
                //getting index
                var streamServiceIndex = _streamServiceList.FindIndex(service => service.Name.Equals(StreamServiceBox.SelectedItem));
                // With no server selected, FindIndex gives -1 and indexing with it throws; the
                // catch below then leaves the URL box unchanged.
                var rtmpServerIndex = _streamServiceList[streamServiceIndex].Urls.FindIndex(url => url.Location.Equals(ServerBox.SelectedItem));

                //getting base rtmp static url
                var rtmp = _streamServiceList[streamServiceIndex].Urls[rtmpServerIndex].Rtmp;

                //building rtmp string
                if (StreamServiceBox.SelectedItem.ToString() == "Hashd.tv")
                {
                    rtmpBox.Text = rtmp + "/" + UserEmailBox.Text + "?key=" + StreamKeyBox.Text;
                }
                else
                {
                    rtmpBox.Text = rtmp + "/" + StreamKeyBox.Text;
                }
            }
            catch
            {
                // avoid throwing when control being loaded
            }
        }

        /// <summary>
        /// Stores the user name (the channel name for Hashd, which BuildRtmp puts into the URL).
        /// </summary>
        private void UserEmailBox_TextChanged(object sender, EventArgs e)
        {
            if (_loadingProfile) return;
            // Stored for every service type. Only the Hashd branch of BuildRtmp reads the box;
            // rebuilding for other services yields the same URL.
            _serviceProfileList[_activeServiceProfileIndex].UserName = UserEmailBox.Text;
            if (!string.IsNullOrEmpty(StreamKeyBox.Text))
            {
                BuildRtmp();
            }
        }

        private void rtmpBox_TextChanged(object sender, EventArgs e)
        {
            if (_loadingProfile) return;
            // Only a real change marks the profile unverified. Re-setting the same URL, as profile
            // loading can, keeps Verified.
            if (rtmpBox.Text != _serviceProfileList[_activeServiceProfileIndex].Rtmpurl)
            {
                _serviceProfileList[_activeServiceProfileIndex].Verified = false;
                _serviceProfileList[_activeServiceProfileIndex].Rtmpurl = rtmpBox.Text;

                //RTMP Verification
                if (rtmpBox.Text.ToLower().IndexOf("youtube", StringComparison.Ordinal) != -1)
                {
                    verifyLabel.ForeColor = Color.Red;
                    verifyLabel.Text = @"Cannot Verify";
                    VerifyRtmpButton.Enabled = false;
                }
                else
                {
                    verifyLabel.ForeColor = Color.Red;
                    verifyLabel.Text = @"Service is not verified.";
                    VerifyRtmpButton.Enabled = true;
                }
            }


        }

        // Twitch Auto-Authorization
        private async void TwitchAuth()
        {
            //Display Dialog
            DialogBox twitchAuthBox = new DialogBox("Twitch Authorization", "Awaiting Security Code", DialogBox.MessageBoxButtons2.Cancel);
            // Shows a dialog, obtains a code and token, fetches channel info and key, runs the
            // ping worker, then the verify worker, and finally writes the channel name into the
            // profile. A null code or a "FAIL" token ends as Canceled.
            var twitchCode = TwitchApi.NewCode;

            // Show is modeless, so this method keeps running and updates the dialog's Message;
            // each await resumes on the UI thread.
            twitchAuthBox.Show(this);

            if (twitchCode != null)
            {
                twitchAuthBox.Message = "Awaiting Token.";

                //Wait for Token
                var twitchToken = await TwitchApi.NewToken();

                if (twitchToken != "FAIL")
                {
                    //Gather Info
                    twitchAuthBox.Message = "Retrieving Streamkey.";
                    await TwitchApi.NewChannelInfo();
                    // Setting the key box runs StreamKeyBox_TextChanged, which checks the
                    // characters, stores the key and builds the URL for the current server.
                    StreamKeyBox.Text = TwitchApi.StreamKey;

                    //Best Server
                    twitchAuthBox.Message = "Finding Best Server.";
                    // BackgroundWorker offers no task to await, so IsBusy is polled every 100 ms.
                    // The ping completed handler selects the fastest server, which rebuilds the
                    // URL before it is read for verification.
                    PingCheckThread.RunWorkerAsync();
                    while (PingCheckThread.IsBusy)
                    {
                        await Task.Delay(100);
                    }

                    //Verify
                    twitchAuthBox.Message = "Verifying RTMP.";
                    // The URL is passed as the worker argument because the worker must not read
                    // the text box from its own thread.
                    VerifyRtmpThread.RunWorkerAsync(rtmpBox.Text);
                    while (VerifyRtmpThread.IsBusy)
                    {
                        await Task.Delay(100);
                    }

                    twitchAuthBox.Message = "Twitch Configuration Complete!";
                }
                else
                {
                    // Failure is recorded in the dialog's DialogResult, which the check below
                    // reads.
                    twitchAuthBox.DialogResult = DialogResult.Cancel;
                }
            }
            else
            {
                twitchAuthBox.DialogResult = DialogResult.Cancel;
            }

            if (twitchAuthBox.DialogResult == DialogResult.Cancel)
            {
                twitchAuthBox.Message = "Canceled";
            }
            else
            {
                // On success the channel name becomes the user name, and the profile is named
                // "Twitch.TV - (name)".
                var channelName = TwitchApi.ChannelName;

                // Update User Name
                UserEmailBox.Text = channelName;

                // Update Profile
                ServiceProfileBox.Text = string.Format("Twitch.TV - ({0})", channelName);

                // Update Service Profile
                _serviceProfileList[ServiceProfileBox.SelectedIndex].TwitchCode = twitchCode;
                _serviceProfileList[ServiceProfileBox.SelectedIndex].ProfileName = string.Format("Twitch.TV - ({0})", channelName);
                _serviceProfileList[ServiceProfileBox.SelectedIndex].UserName = channelName;

                // Update Service Profile Box
                ServiceProfileBox.Items.Clear();
                foreach (var oneService in _serviceProfileList)
                    ServiceProfileBox.Items.Add(oneService.ProfileName);
                ServiceProfileBox.SelectedIndex = _activeServiceProfileIndex;
            }

            //close dialog window
            await Task.Delay(2000);
            twitchAuthBox.Dispose();

        }

        /// <summary>
        /// Dispatches on the active service's display name. One name starts TwitchAuth; another
        /// posts a login form and takes the reply body as the key. Any other service does nothing.
        /// </summary>
        private void GetKeyButton_Click(object sender, EventArgs e)
        {
            if (_activeService.Name == "Twitch.tv / Justin.tv")
            {
                TwitchAuth();
            }
            else if (_activeService.Name == "Gamers-Live-TEMP")
            {
                WebRequest request = WebRequest.Create("https://www.gamers-live.net/account/login/auth/peltarix/");
                request.Method = "POST";

                // EscapeDataString percent-encodes the values, so characters like & or = in a
                // password do not split the form fields.
                var postData = "password=" + Uri.EscapeDataString(PasswordBox.Text) + "&email=" + Uri.EscapeDataString(UserEmailBox.Text);

                byte[] byteArray = Encoding.UTF8.GetBytes(postData);

                request.ContentType = "application/x-www-form-urlencoded";
                // ContentLength is the UTF-8 byte count, not the character count; a non-ASCII
                // character adds two or more bytes.
                request.ContentLength = byteArray.Length;

                Stream dataStream;
                WebResponse response;
                try
                {
                    dataStream = request.GetRequestStream();
                    dataStream.Write(byteArray, 0, byteArray.Length);
                    dataStream.Close();

                    response = request.GetResponse();
                }
                catch (WebException ex)
                {
                    // An unreachable site or an error status is reported; an error response is
                    // released.
                    if (ex.Response != null) ex.Response.Close();
                    var errorBox = new DialogBox("Error!", "Could not retrieve the key: " + ex.Message, MessageBoxButtons.OK);
                    errorBox.ShowDialog();
                    return;
                }
                Log.Add(((HttpWebResponse)response).StatusDescription, false);

                dataStream = response.GetResponseStream();
                if (dataStream != null)
                {
                    var reader = new StreamReader(dataStream);
                    var reply = reader.ReadToEnd();

                    // Any reply other than "FAIL" is taken as the key. Putting it in the box runs
                    // the key's character check before BuildRtmp.
                    if (reply != "FAIL")
                    {
                        StreamKeyBox.Text = reply;
                        BuildRtmp();
                    }
                    else
                    {
                        var errorBox = new DialogBox("Error!", "Username or password is incorrect!", MessageBoxButtons.OK);
                        errorBox.ShowDialog();
                    }

                    // Clean up the streams.
                    reader.Close();
                }
                // Closes the response stream and the response after the reader.
                if (dataStream != null) dataStream.Close();
                response.Close();
            }
        }

        /// <summary>
        /// After a file is chosen, the XML is parsed with DTDs ignored and no resolver, so no
        /// external entity is fetched. The URL is the url element's text, a slash, then the stream
        /// element's text; both must be non-empty. Any exception while reading or parsing shows the
        /// same error.
        /// </summary>
        private void FMLEButton_Click(object sender, EventArgs e)
        {
            string xmlPath;

            var getXmlFileDialog = new OpenFileDialog
                                       {
                                           Filter = @"XML files (*.XML)|*.XML|All files (*.*)|*.*",
                                           InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal),
                                           Title = @"Select an XML file to import"
                                       };
            if (getXmlFileDialog.ShowDialog() == DialogResult.OK)
            {
                xmlPath = getXmlFileDialog.FileName;
            }
            else
            {
                return;
            }


            try
            {
                // Retrieve RTMP Url from FMLE XML
                var xmlSettings = new System.Xml.XmlReaderSettings { DtdProcessing = System.Xml.DtdProcessing.Ignore, XmlResolver = null };
                System.Xml.Linq.XDocument xml;
                using (var xmlReader = System.Xml.XmlReader.Create(xmlPath, xmlSettings))
                {
                    xml = System.Xml.Linq.XDocument.Load(xmlReader);
                }
                var baseUrl = "";
                var streamKey = "";

                // Descendants searches the whole document, and each loop keeps the last match:
                // with two url elements, the second is used.
                foreach (System.Xml.Linq.XElement element in xml.Descendants("url"))
                {
                    baseUrl = element.Value;
                }
                foreach (System.Xml.Linq.XElement element in xml.Descendants("stream"))
                {
                    streamKey = element.Value;
                }

                if (baseUrl == "" || streamKey  == "")
                {
                    var errorBox = new DialogBox("Error!", xmlPath + " is not a valid FMLE XML file", MessageBoxButtons.OK);
                    errorBox.ShowDialog();
                }
                else
                {
                    // Insert RTMP Url Into Textbox
                    rtmpBox.Text = baseUrl + "/" + streamKey;

                }
            }
            catch
            {
                var errorBox = new DialogBox("Error!", xmlPath + " is not a valid FMLE XML file", MessageBoxButtons.OK);
                errorBox.ShowDialog();
            }
        }

        /// <summary>
        /// The button stays disabled until the completed handler re-enables it; RunWorkerAsync
        /// throws if the worker is already busy.
        /// </summary>
        private void BestServerButton_Click(object sender, EventArgs e)
        {
            BestServerButton.Enabled = false;
            PingCheckThread.RunWorkerAsync();
        }

        /// <summary>
        /// Runs on a worker thread. It times a TCP connect to each server's host and keeps the
        /// fastest one that answered under 1000 ms in _bestServer. If none qualifies, it is null.
        /// </summary>
        private void PingCheckThread_DoWork(object sender, DoWorkEventArgs e)
        {
            // Starting at 1000 means only connects under 1000 ms can win. A tie keeps the earlier
            // server, because the comparison is strict.
            long bestConnectionTime = 1000;
            _bestServer = null;

            foreach (var oneServer in _activeService.Urls)
            {
                // Chop URL to only keep host
                var rtmpurl = oneServer.Rtmp;
                rtmpurl = rtmpurl.Substring(7, rtmpurl.Length - 7);
                rtmpurl = rtmpurl.Substring(0, rtmpurl.IndexOf("/", StringComparison.Ordinal));

                //We are going to connect to each server we have, and find out wich one has the lowest latency
                var stopwatch = new Stopwatch();
                var tcpClient = new TcpClient();
                stopwatch.Start();
                // 1935 is the standard RTMP port. Connecting asynchronously lets the wait be
                // capped at one second.
                var result = tcpClient.BeginConnect(rtmpurl, 1935, null, null);
                var waitHandle = result.AsyncWaitHandle;
                try
                {
                    // On timeout the client is closed and the throw routes to the catch, so that
                    // server is skipped untimed.
                    if (!result.AsyncWaitHandle.WaitOne(TimeSpan.FromSeconds(1), false))
                    {
                        tcpClient.Close();
                        throw new TimeoutException();
                    }

                    tcpClient.EndConnect(result);
                }
                catch (Exception)
                {
                    //server down: not timed
                    continue;
                }
                finally
                {
                    // Runs on the skip path too, so every attempt's wait handle and client are
                    // closed.
                    waitHandle.Close();
                    tcpClient.Close();
                }

                stopwatch.Stop();

                // With connect times of 120, 80 and 300 ms, the 80 ms server ends up in
                // _bestServer.
                if (stopwatch.ElapsedMilliseconds < bestConnectionTime)
                {
                    bestConnectionTime = stopwatch.ElapsedMilliseconds;
                    _bestServer = oneServer.Location;
                }
            }
        }

        private void PingCheckThread_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Runs on the UI thread. Selecting the server raises ServerBox_SelectedIndexChanged,
            // which rebuilds the URL. With no server answering, the selection is kept.
            if (_bestServer != null)
                ServerBox.SelectedIndex = ServerBox.FindStringExact(_bestServer);
            BestServerButton.Enabled = true;
        }

        /// <summary>
        /// Both panels are disabled so the active profile cannot change while the worker writes
        /// Verified at _activeServiceProfileIndex. The completed handler re-enables them.
        /// </summary>
        private void VerifyRtmpButton_Click(object sender, EventArgs e)
        {
            serviceProfileBotPanel.Enabled = false;
            serviceTopPanel.Enabled = false;

            VerifyRtmpButton.Enabled = false;
            VerifyRtmpButton.Text = @"Please Wait...";

            VerifyRtmpThread.RunWorkerAsync(rtmpBox.Text);
        }

        private void VerifyRtmpThread_DoWork(object sender, DoWorkEventArgs e)
        {
            // Without the ffmpeg executable, the profile is simply marked unverified.
            if (!File.Exists(_ffmpegLocation))
            {
                _serviceProfileList[_activeServiceProfileIndex].Verified = false;
            }
            else
            {
                using (var process = new Process())
                {
                    process.StartInfo.FileName = _ffmpegLocation;
                    // Sends zero seconds of silent generated audio, with no video, as FLV to the
                    // URL, read from the RTMP box on the UI thread and passed as the worker's
                    // argument. Quotes are stripped so the URL stays one quoted argument.
                    process.StartInfo.Arguments = "-y -t 0 -f lavfi -i aevalsrc=0 -vn -f flv \"" + ((string)e.Argument).Replace("\"", "") + "\"";
                    process.StartInfo.CreateNoWindow = true;
                    process.StartInfo.UseShellExecute = false;
                    process.StartInfo.RedirectStandardError = true;
                    process.StartInfo.Verb = "runas";

                    process.Start();

                    // Only stderr is redirected, and ReadToEnd returns once ffmpeg closes it,
                    // normally at exit.
                    var returnText = process.StandardError.ReadToEnd();

                    // Any listed message fails verification. The "[rtmp" and "[tcp" markers match
                    // any log line from those components, so any such line counts as failure.
                    if (returnText.IndexOf("Failed to resolve hostname") != -1
                        || returnText.IndexOf("Cannot open connection") != -1
                        || returnText.IndexOf("Server error: Authentication Failed") != -1
                        || returnText.IndexOf("[rtmp") != -1
                        || returnText.IndexOf("[tcp") != -1)
                    {
                        _serviceProfileList[_activeServiceProfileIndex].Verified = false;
                        return;
                    }
                }
                // Reached only when ffmpeg ran and none of the failure markers appeared in its
                // output.
                _serviceProfileList[_activeServiceProfileIndex].Verified = true;
            }
        }

        private void VerifyRtmpThread_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Runs on the UI thread; it shows the flag the worker set and restores the button and
            // panels.
            VerifyRtmpButton.Text = @"Verify";
            if (_serviceProfileList[_activeServiceProfileIndex].Verified)
            {
                verifyLabel.ForeColor = Color.LimeGreen;
                verifyLabel.Text = @"Service is verified.";
            }
            else
            {
                verifyLabel.ForeColor = Color.Red;
                verifyLabel.Text = @"Service verification failed.";
            }
            VerifyRtmpButton.Enabled = true;
            serviceTopPanel.Enabled = true;
            serviceProfileBotPanel.Enabled = true;
        }

        internal void SessionAddNewProfile()
        {
            // Goes through the New button's Click handler, so this adds and selects a profile
            // exactly as a user click would.
            NewServiceButton.PerformClick();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds two docked panels, with the profile selector on top and the editing fields below,
        /// and hooks every handler. Those handlers then fire during the constructor's selections.
        /// The Verify and best-server buttons start disabled. The three output-type items fix the
        /// index values stored as OutputType.
        /// </summary>
        private void InitializeComponent()
        {
            serviceTopPanel = new Panel();
            label19 = new Label();
            DeleteServiceButton = new Button();
            ServiceProfileBox = new ComboBox();
            NewServiceButton = new Button();
            serviceProfileBotPanel = new Panel();
            verifyLabel = new Label();
            VerifyRtmpButton = new Button();
            OutputTypeLabel = new Label();
            outputTypeComboBox = new ComboBox();
            serviceProfileLabel = new LightLabel();
            ServerBox = new ComboBox();
            UserEmailLabel = new Label();
            FMLEButton = new Button();
            PasswordBox = new TextBox();
            GetKeyButton = new Button();
            StreamServiceBox = new ComboBox();
            StreamKeyLabel = new Label();
            PasswordLabel = new Label();
            BestServerButton = new Button();
            rtmpBox = new TextBox();
            StreamKeyBox = new TextBox();
            ServerLabel = new Label();
            StreamServiceLabel = new Label();
            RtmpUrlLabel = new Label();
            UserEmailBox = new TextBox();
            PingCheckThread = new BackgroundWorker();
            VerifyRtmpThread = new BackgroundWorker();
            serviceTopPanel.SuspendLayout();
            serviceProfileBotPanel.SuspendLayout();
            SuspendLayout();
            // 
            // serviceTopPanel
            // 
            serviceTopPanel.Controls.Add(label19);
            serviceTopPanel.Controls.Add(DeleteServiceButton);
            serviceTopPanel.Controls.Add(ServiceProfileBox);
            serviceTopPanel.Controls.Add(NewServiceButton);
            serviceTopPanel.Dock = DockStyle.Top;
            serviceTopPanel.Location = new Point(0, 0);
            serviceTopPanel.Name = "serviceTopPanel";
            serviceTopPanel.Size = new Size(588, 29);
            serviceTopPanel.TabIndex = 39;
            // 
            // label19
            // 
            label19.Location = new Point(29, 2);
            label19.Name = "label19";
            label19.RightToLeft = RightToLeft.No;
            label19.Size = new Size(86, 23);
            label19.TabIndex = 56;
            label19.Text = "Service Profile:";
            label19.TextAlign = ContentAlignment.MiddleRight;
            // 
            // DeleteServiceButton
            // 
            DeleteServiceButton.FlatAppearance.BorderColor = Color.Black;
            DeleteServiceButton.FlatAppearance.BorderSize = 0;
            DeleteServiceButton.FlatAppearance.MouseDownBackColor = Color.Gray;
            DeleteServiceButton.FlatAppearance.MouseOverBackColor = Color.FromArgb(45, 158, 195);
            DeleteServiceButton.Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            DeleteServiceButton.Location = new Point(522, 2);
            DeleteServiceButton.Name = "DeleteServiceButton";
            DeleteServiceButton.Size = new Size(54, 23);
            DeleteServiceButton.TabIndex = 33;
            DeleteServiceButton.Text = "Delete";
            DeleteServiceButton.Click += DeleteServiceButton_Click;
            // 
            // ServiceProfileBox
            // 
            ServiceProfileBox.AutoCompleteMode = AutoCompleteMode.Suggest;
            ServiceProfileBox.FormattingEnabled = true;
            ServiceProfileBox.Location = new Point(120, 3);
            ServiceProfileBox.Name = "ServiceProfileBox";
            ServiceProfileBox.Size = new Size(334, 21);
            ServiceProfileBox.TabIndex = 35;
            ServiceProfileBox.SelectedIndexChanged += ServiceProfileBox_SelectedIndexChanged;
            ServiceProfileBox.KeyUp += ServiceProfileBox_KeyUp;
            // 
            // NewServiceButton
            // 
            NewServiceButton.FlatAppearance.BorderColor = Color.Black;
            NewServiceButton.FlatAppearance.BorderSize = 0;
            NewServiceButton.FlatAppearance.MouseDownBackColor = Color.Gray;
            NewServiceButton.FlatAppearance.MouseOverBackColor = Color.FromArgb(45, 158, 195);
            NewServiceButton.Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            NewServiceButton.Location = new Point(462, 2);
            NewServiceButton.Name = "NewServiceButton";
            NewServiceButton.Size = new Size(54, 23);
            NewServiceButton.TabIndex = 34;
            NewServiceButton.Text = "New";
            NewServiceButton.Click += NewServiceButton_Click;
            // 
            // serviceProfileBotPanel
            // 
            serviceProfileBotPanel.Controls.Add(verifyLabel);
            serviceProfileBotPanel.Controls.Add(VerifyRtmpButton);
            serviceProfileBotPanel.Controls.Add(OutputTypeLabel);
            serviceProfileBotPanel.Controls.Add(outputTypeComboBox);
            serviceProfileBotPanel.Controls.Add(serviceProfileLabel);
            serviceProfileBotPanel.Controls.Add(ServerBox);
            serviceProfileBotPanel.Controls.Add(UserEmailLabel);
            serviceProfileBotPanel.Controls.Add(FMLEButton);
            serviceProfileBotPanel.Controls.Add(PasswordBox);
            serviceProfileBotPanel.Controls.Add(GetKeyButton);
            serviceProfileBotPanel.Controls.Add(StreamServiceBox);
            serviceProfileBotPanel.Controls.Add(StreamKeyLabel);
            serviceProfileBotPanel.Controls.Add(PasswordLabel);
            serviceProfileBotPanel.Controls.Add(BestServerButton);
            serviceProfileBotPanel.Controls.Add(rtmpBox);
            serviceProfileBotPanel.Controls.Add(StreamKeyBox);
            serviceProfileBotPanel.Controls.Add(ServerLabel);
            serviceProfileBotPanel.Controls.Add(StreamServiceLabel);
            serviceProfileBotPanel.Controls.Add(RtmpUrlLabel);
            serviceProfileBotPanel.Controls.Add(UserEmailBox);
            serviceProfileBotPanel.Dock = DockStyle.Bottom;
            serviceProfileBotPanel.Location = new Point(0, 29);
            serviceProfileBotPanel.Name = "serviceProfileBotPanel";
            serviceProfileBotPanel.Size = new Size(588, 366);
            serviceProfileBotPanel.TabIndex = 40;
            // 
            // verifyLabel
            // 
            verifyLabel.AutoSize = true;
            verifyLabel.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            verifyLabel.ForeColor = Color.Red;
            verifyLabel.Location = new Point(117, 305);
            verifyLabel.Name = "verifyLabel";
            verifyLabel.Size = new Size(135, 13);
            verifyLabel.TabIndex = 58;
            verifyLabel.Text = "Service is not verified.";
            // 
            // VerifyRtmpButton
            // 
            VerifyRtmpButton.Enabled = false;
            VerifyRtmpButton.FlatAppearance.BorderColor = Color.Black;
            VerifyRtmpButton.FlatAppearance.BorderSize = 0;
            VerifyRtmpButton.FlatAppearance.MouseDownBackColor = Color.Gray;
            VerifyRtmpButton.FlatAppearance.MouseOverBackColor = Color.FromArgb(45, 158, 195);
            VerifyRtmpButton.Location = new Point(462, 225);
            VerifyRtmpButton.Margin = new Padding(0);
            VerifyRtmpButton.Name = "VerifyRtmpButton";
            VerifyRtmpButton.Size = new Size(115, 23);
            VerifyRtmpButton.TabIndex = 57;
            VerifyRtmpButton.Text = "Verify";
            VerifyRtmpButton.Click += VerifyRtmpButton_Click;
            // 
            // OutputTypeLabel
            // 
            OutputTypeLabel.FlatStyle = FlatStyle.Flat;
            OutputTypeLabel.Location = new Point(10, 264);
            OutputTypeLabel.Name = "OutputTypeLabel";
            OutputTypeLabel.RightToLeft = RightToLeft.No;
            OutputTypeLabel.Size = new Size(105, 23);
            OutputTypeLabel.TabIndex = 56;
            OutputTypeLabel.Text = "Output Type:";
            OutputTypeLabel.TextAlign = ContentAlignment.MiddleRight;
            // 
            // outputTypeComboBox
            // 
            outputTypeComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            outputTypeComboBox.FormattingEnabled = true;
            outputTypeComboBox.Items.AddRange(new object[] { "Video and Audio", "Video Only", "Audio Only" });
            outputTypeComboBox.Location = new Point(120, 265);
            outputTypeComboBox.Name = "outputTypeComboBox";
            outputTypeComboBox.Size = new Size(334, 21);
            outputTypeComboBox.TabIndex = 0;
            outputTypeComboBox.SelectedIndexChanged += outputTypeComboBox_SelectedIndexChanged;
            // 
            // serviceProfileLabel
            // 
            serviceProfileLabel.Dock = DockStyle.Top;
            serviceProfileLabel.Location = new Point(0, 0);
            serviceProfileLabel.Name = "serviceProfileLabel";
            serviceProfileLabel.Size = new Size(588, 23);
            serviceProfileLabel.TabIndex = 31;
            serviceProfileLabel.Text = "Service Profile";
            serviceProfileLabel.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // ServerBox
            // 
            ServerBox.DropDownStyle = ComboBoxStyle.DropDownList;
            ServerBox.FormattingEnabled = true;
            ServerBox.Location = new Point(120, 148);
            ServerBox.Name = "ServerBox";
            ServerBox.Size = new Size(334, 21);
            ServerBox.TabIndex = 34;
            ServerBox.SelectedIndexChanged += ServerBox_SelectedIndexChanged;
            // 
            // UserEmailLabel
            // 
            UserEmailLabel.FlatStyle = FlatStyle.Flat;
            UserEmailLabel.Location = new Point(10, 69);
            UserEmailLabel.Name = "UserEmailLabel";
            UserEmailLabel.RightToLeft = RightToLeft.No;
            UserEmailLabel.Size = new Size(105, 23);
            UserEmailLabel.TabIndex = 33;
            UserEmailLabel.Text = "Username:";
            UserEmailLabel.TextAlign = ContentAlignment.MiddleRight;
            // 
            // FMLEButton
            // 
            FMLEButton.FlatAppearance.BorderColor = Color.Black;
            FMLEButton.FlatAppearance.BorderSize = 0;
            FMLEButton.FlatAppearance.MouseDownBackColor = Color.Gray;
            FMLEButton.FlatAppearance.MouseOverBackColor = Color.FromArgb(45, 158, 195);
            FMLEButton.Location = new Point(462, 30);
            FMLEButton.Name = "FMLEButton";
            FMLEButton.Size = new Size(115, 23);
            FMLEButton.TabIndex = 44;
            FMLEButton.Text = "Import FMLE XML";
            FMLEButton.Click += FMLEButton_Click;
            // 
            // PasswordBox
            // 
            PasswordBox.Location = new Point(120, 109);
            PasswordBox.Name = "PasswordBox";
            PasswordBox.Size = new Size(334, 20);
            PasswordBox.TabIndex = 55;
            // 
            // GetKeyButton
            // 
            GetKeyButton.FlatAppearance.BorderColor = Color.Black;
            GetKeyButton.FlatAppearance.BorderSize = 0;
            GetKeyButton.FlatAppearance.MouseDownBackColor = Color.Gray;
            GetKeyButton.FlatAppearance.MouseOverBackColor = Color.FromArgb(45, 158, 195);
            GetKeyButton.Location = new Point(462, 186);
            GetKeyButton.Margin = new Padding(0);
            GetKeyButton.Name = "GetKeyButton";
            GetKeyButton.Size = new Size(115, 23);
            GetKeyButton.TabIndex = 45;
            GetKeyButton.Text = "Retrieve Key";
            GetKeyButton.Click += GetKeyButton_Click;
            // 
            // StreamServiceBox
            // 
            StreamServiceBox.DropDownStyle = ComboBoxStyle.DropDownList;
            StreamServiceBox.FormattingEnabled = true;
            StreamServiceBox.Location = new Point(120, 31);
            StreamServiceBox.Name = "StreamServiceBox";
            StreamServiceBox.Size = new Size(334, 21);
            StreamServiceBox.TabIndex = 30;
            StreamServiceBox.SelectedIndexChanged += StreamServiceBox_SelectedIndexChanged;
            // 
            // StreamKeyLabel
            // 
            StreamKeyLabel.FlatStyle = FlatStyle.Flat;
            StreamKeyLabel.Location = new Point(10, 186);
            StreamKeyLabel.Name = "StreamKeyLabel";
            StreamKeyLabel.RightToLeft = RightToLeft.No;
            StreamKeyLabel.Size = new Size(105, 23);
            StreamKeyLabel.TabIndex = 32;
            StreamKeyLabel.Text = "Stream Key:";
            StreamKeyLabel.TextAlign = ContentAlignment.MiddleRight;
            // 
            // PasswordLabel
            // 
            PasswordLabel.FlatStyle = FlatStyle.Flat;
            PasswordLabel.Location = new Point(10, 108);
            PasswordLabel.Name = "PasswordLabel";
            PasswordLabel.RightToLeft = RightToLeft.No;
            PasswordLabel.Size = new Size(105, 23);
            PasswordLabel.TabIndex = 54;
            PasswordLabel.Text = "Password:";
            PasswordLabel.TextAlign = ContentAlignment.MiddleRight;
            // 
            // BestServerButton
            // 
            BestServerButton.Enabled = false;
            BestServerButton.FlatAppearance.BorderColor = Color.Black;
            BestServerButton.FlatAppearance.BorderSize = 0;
            BestServerButton.FlatAppearance.MouseDownBackColor = Color.Gray;
            BestServerButton.FlatAppearance.MouseOverBackColor = Color.FromArgb(45, 158, 195);
            BestServerButton.Location = new Point(462, 147);
            BestServerButton.Name = "BestServerButton";
            BestServerButton.Size = new Size(115, 23);
            BestServerButton.TabIndex = 43;
            BestServerButton.Text = "Find best server";
            BestServerButton.Click += BestServerButton_Click;
            // 
            // rtmpBox
            // 
            rtmpBox.Location = new Point(120, 226);
            rtmpBox.Name = "rtmpBox";
            rtmpBox.Size = new Size(334, 20);
            rtmpBox.TabIndex = 47;
            rtmpBox.TextChanged += rtmpBox_TextChanged;
            // 
            // StreamKeyBox
            // 
            StreamKeyBox.Location = new Point(120, 187);
            StreamKeyBox.Name = "StreamKeyBox";
            StreamKeyBox.Size = new Size(334, 20);
            StreamKeyBox.TabIndex = 35;
            StreamKeyBox.TextChanged += StreamKeyBox_TextChanged;
            // 
            // ServerLabel
            // 
            ServerLabel.FlatStyle = FlatStyle.Flat;
            ServerLabel.Location = new Point(10, 147);
            ServerLabel.Name = "ServerLabel";
            ServerLabel.RightToLeft = RightToLeft.No;
            ServerLabel.Size = new Size(105, 23);
            ServerLabel.TabIndex = 31;
            ServerLabel.Text = "Server:";
            ServerLabel.TextAlign = ContentAlignment.MiddleRight;
            // 
            // StreamServiceLabel
            // 
            StreamServiceLabel.FlatStyle = FlatStyle.Flat;
            StreamServiceLabel.Location = new Point(10, 30);
            StreamServiceLabel.Name = "StreamServiceLabel";
            StreamServiceLabel.RightToLeft = RightToLeft.No;
            StreamServiceLabel.Size = new Size(105, 23);
            StreamServiceLabel.TabIndex = 29;
            StreamServiceLabel.Text = "Streaming Service:";
            StreamServiceLabel.TextAlign = ContentAlignment.MiddleRight;
            // 
            // RtmpUrlLabel
            // 
            RtmpUrlLabel.FlatStyle = FlatStyle.Flat;
            RtmpUrlLabel.Location = new Point(10, 225);
            RtmpUrlLabel.Name = "RtmpUrlLabel";
            RtmpUrlLabel.RightToLeft = RightToLeft.No;
            RtmpUrlLabel.Size = new Size(105, 23);
            RtmpUrlLabel.TabIndex = 39;
            RtmpUrlLabel.Text = "RTMP URL:";
            RtmpUrlLabel.TextAlign = ContentAlignment.MiddleRight;
            // 
            // UserEmailBox
            // 
            UserEmailBox.Location = new Point(120, 70);
            UserEmailBox.Name = "UserEmailBox";
            UserEmailBox.Size = new Size(334, 20);
            UserEmailBox.TabIndex = 36;
            UserEmailBox.TextChanged += UserEmailBox_TextChanged;
            // 
            // PingCheckThread
            // 
            PingCheckThread.DoWork += PingCheckThread_DoWork;
            PingCheckThread.RunWorkerCompleted += PingCheckThread_RunWorkerCompleted;
            // 
            // VerifyRtmpThread
            // 
            VerifyRtmpThread.DoWork += VerifyRtmpThread_DoWork;
            VerifyRtmpThread.RunWorkerCompleted += VerifyRtmpThread_RunWorkerCompleted;
            // 
            // SmartServiceConfig
            // 
            AutoScaleMode = AutoScaleMode.None;
            Controls.Add(serviceProfileBotPanel);
            Controls.Add(serviceTopPanel);
            Name = "SmartServiceConfig";
            Size = new Size(588, 395);
            serviceTopPanel.ResumeLayout(false);
            serviceProfileBotPanel.ResumeLayout(false);
            serviceProfileBotPanel.PerformLayout();
            ResumeLayout(false);
        }
    }
}
