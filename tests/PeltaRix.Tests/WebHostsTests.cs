/*
 * Tests the program's web features against a local webhosts.py server that one WebHosts fixture
 * starts for the whole WebHostsTests class. WebHosts reads the server's port, certificate path and
 * key from its first output line, registers the certificate with cert-sync, and sets the
 * process-wide default proxy so every WebRequest and WebClient reaches that server. Tests change
 * the server's answers with Set and make it unreachable with Offline, which swaps the default
 * proxy for a dead port and restores it afterwards. The tests cover the update check, the ffmpeg
 * download form, the TwitchApi token, channel and viewer calls, the stream-key button of the
 * service page and the viewer count on the main form.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using SolnoVo;
using SolnoVo.Classes;
using Xunit;

namespace PeltaRix.Tests
{
    /// <summary>
    /// Starts stubs/webhosts.py on a free port, trusts its certificate as the start command does
    /// (cert-sync --user) and makes it the proxy of every WebRequest/WebClient in this process.
    /// </summary>
    public sealed class WebHosts : IDisposable
    {
        private readonly Process _server;
        private readonly string _url;
        /// <summary>
        /// Path of a temp file handed to the server with --ffmpeg; the download test later compares
        /// the unzipped ffmpeg.exe with its bytes.
        /// </summary>
        public readonly string FFmpeg = Path.GetTempFileName();
        public readonly string TwitchKey;

        public WebHosts()
        {
            // The Guid line makes the bytes unique to this run, so the later comparison cannot
            // pass on a file left by another run; the script runs the system ffmpeg with the same
            // arguments.
            File.WriteAllText(FFmpeg, "#!/bin/sh\n# " + Guid.NewGuid() + "\nexec ffmpeg \"$@\"\n");
            var dir = AppDomain.CurrentDomain.BaseDirectory;
            // Walks up from the test binaries until stubs/webhosts.py is found; TrimEnd is needed
            // because GetDirectoryName of a path ending in '/' returns that same directory.
            while (!File.Exists(Path.Combine(dir, "stubs", "webhosts.py")))
                dir = Path.GetDirectoryName(dir.TrimEnd('/'));
            // Port 0 has the server choose a free port, which it reports on its first line of
            // output.
            _server = Process.Start(new ProcessStartInfo("python3", $"\"{Path.Combine(dir, "stubs", "webhosts.py")}\" --port 0 --ffmpeg \"{FFmpeg}\"")
                { UseShellExecute = false, RedirectStandardOutput = true });
            // Group 1 is the port, group 2 the certificate path and group 3 the key; if the output
            // closes first, ReadLine gives null, matched as an empty string, and the assert fails.
            var m = Regex.Match(_server.StandardOutput.ReadLine() ?? "", @"127\.0\.0\.1:(\d+); cert (.+?);.*\(key (\S+)\)");
            Assert.True(m.Success, "webhosts.py did not start");
            TwitchKey = m.Groups[3].Value;
            // Adds the certificate to the user's store and waits, so HTTPS requests to the server
            // validate before any test runs.
            Process.Start(new ProcessStartInfo("cert-sync", $"--user \"{m.Groups[2].Value}\"") { UseShellExecute = false, RedirectStandardOutput = true }).WaitForExit();
            _url = "http://127.0.0.1:" + m.Groups[1].Value;
            // The proxy is plain HTTP on the server's port, so the server answers requests for
            // every host.
            WebRequest.DefaultWebProxy = new WebProxy(_url);
        }

        /// <summary>
        /// Changes the stand-in's state (viewers, newest, newest_beta) through its control address.
        /// </summary>
        public void Set(string query)
        {
            // Proxy = null sends the control request straight to the server, not through the
            // default proxy.
            using (var c = new WebClient { Proxy = null })
                c.DownloadString(_url + "/set?" + query);
        }

        public void Dispose()
        {
            // The proxy is reset before the server is killed, so later requests in the process do
            // not go to a dead port.
            WebRequest.DefaultWebProxy = null;
            _server.Kill();
            _server.Dispose();
            File.Delete(FFmpeg);
        }
    }

    /// <summary>
    /// IClassFixture gives all tests in this class one WebHosts, created before the first and
    /// disposed after the last.
    /// </summary>
    public class WebHostsTests : IClassFixture<WebHosts>
    {
        private readonly WebHosts _hosts;

        public WebHostsTests(WebHosts hosts)
        {
            _hosts = hosts;
        }

        /// <summary>
        /// Text of the form's richTextBox1, wherever it sits among the descendants.
        /// </summary>
        private static string Message(Form form) => ((RichTextBox)form.Controls.Find("richTextBox1", true)[0]).Text;

        [Fact]
        public void UpdateFormOffersOnlyANewerVersion()
        {
            var v = Global.Version;
            _hosts.Set("newest=" + v + "&newest_beta=" + new Version(v.Major, v.Minor, v.Build, v.Revision + 1));
            // Without beta only newest counts, and an equal version is no update; with beta the
            // higher revision is.
            using (var same = new UpdateForm(false))
            {
                Assert.False(same.UpdateAvailable);
                Assert.Contains("up to date", Message(same));
            }
            using (var beta = new UpdateForm(true))
                Assert.True(beta.UpdateAvailable);
            // Two components only: for a 1.x program this reports "2.0", newer than any 1.x.
            _hosts.Set("newest=" + new Version(v.Major + 1, 0));
            using (var newer = new UpdateForm(false))
                Assert.True(newer.UpdateAvailable);

            // A site that cannot be reached counts as no update.
            Offline(() =>
            {
                using (var failed = new UpdateForm(false))
                    Assert.False(failed.UpdateAvailable);
            });
        }

        [Fact]
        public void FFmpegFormDownloadsAndUnzipsTheFFmpegThatExistThenFinds()
        {
            var dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(dir);
            var cwd = Environment.CurrentDirectory;
            // Settings, directory and synchronization context are saved so the finally block can
            // restore what the form needs changed.
            var settings = SolnoVo.Classes.PeltaRix.Settings;
            var context = SynchronizationContext.Current;
            Environment.CurrentDirectory = dir;
            SolnoVo.Classes.PeltaRix.Settings = null;
            // With a WinForms context the form's continuations are posted to this thread and run
            // during the DoEvents loops below.
            SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
            try
            {
                var form = new FFmpegForm();
                // The fresh directory holds no ffmpeg yet.
                Assert.False(form.Exist);
                form.Show();
                var accept = (Button)form.Controls.Find("AcceptButton", true)[0];

                // With the server out of reach the form offers Retry and Cancel.
                Offline(() =>
                {
                    accept.PerformClick();
                    // Pumps messages every 10 ms for up to 15 seconds until the failed attempt
                    // re-enables the button.
                    for (var until = DateTime.Now.AddSeconds(15); !accept.Enabled && DateTime.Now < until; Thread.Sleep(10))
                        Application.DoEvents();
                });
                Assert.Equal("Retry", accept.Text);

                accept.PerformClick();
                // With the server reachable again, Retry downloads and unzips; the form disposes
                // itself when done, so the loop waits up to 30 seconds for that.
                for (var until = DateTime.Now.AddSeconds(30); !form.IsDisposed && DateTime.Now < until; Thread.Sleep(10))
                    Application.DoEvents();
                Assert.True(form.IsDisposed, "the form did not close after the download");
                Assert.True(form.Exist);
                var ffmpeg = Path.Combine(dir, "ffmpeg", "bin", "ffmpeg.exe");
                // The unzipped ffmpeg/bin/ffmpeg.exe holds exactly the script passed to the
                // server.
                Assert.Equal(File.ReadAllBytes(_hosts.FFmpeg), File.ReadAllBytes(ffmpeg));
                // The zip is removed once it has been unzipped.
                Assert.False(File.Exists(Path.Combine(dir, "ffmpeg.zip")));

                // The Options check of the ffmpeg offline still finds the libraries, only not the version.
                Process.Start(new ProcessStartInfo("chmod", $"+x \"{ffmpeg}\"") { UseShellExecute = false }).WaitForExit();
                var offline = new FFmpegForm();
                Offline(() => offline.CheckFile(ffmpeg));
                // Offline, sameversion stays false while libx264 is still found.
                Assert.True(!offline.sameversion && offline.libx264);
            }
            finally
            {
                SynchronizationContext.SetSynchronizationContext(context);
                SolnoVo.Classes.PeltaRix.Settings = settings;
                Environment.CurrentDirectory = cwd;
                Directory.Delete(dir, true);
            }
        }

        /// <summary>
        /// Runs the action with the web hosts out of reach.
        /// </summary>
        private static void Offline(Action action)
        {
            var proxy = WebRequest.DefaultWebProxy;
            // Nothing listens on port 1 of the local host, so any request through this proxy fails
            // to connect.
            WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:1");
            try
            {
                action();
            }
            finally
            {
                // Restored in finally, so a failing assert inside the action does not leave later
                // tests offline.
                WebRequest.DefaultWebProxy = proxy;
            }
        }

        /// <summary>
        /// Looked up by name in the program's assembly, so tests can call TwitchApi's members
        /// through reflection.
        /// </summary>
        private static readonly Type Twitch = typeof(FFmpegForm).Assembly.GetType("SolnoVo.Classes.TwitchApi");

        /// <summary>
        /// Runs one of TwitchApi's async methods off this thread's synchronization context.
        /// </summary>
        private static object Call(string name, params object[] args) => Task.Run(() =>
        {
            // Task.Run keeps the awaits inside the method from resuming on the calling thread's
            // context; the result is read by reflection because the task's result type is known
            // only at run time.
            var task = (Task)Twitch.GetMethod(name).Invoke(null, args);
            task.Wait();
            return task.GetType().GetProperty("Result").GetValue(task);
        }).Result;

        private static object Get(string name) => Twitch.GetProperty(name).GetValue(null);

        [Fact]
        public void TwitchTokenGivesTheChannelAndItsViewers()
        {
            // Sets the private static _securityCode to "code1", the same value the last test gives
            // a profile's TwitchCode.
            Twitch.GetField("_securityCode", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, "code1");
            // NewToken answers "FAIL" when no token is obtained.
            Assert.NotEqual("FAIL", Call("NewToken"));
            Assert.NotNull(Call("NewChannelInfo"));
            Assert.Equal("tester", Get("ChannelName"));
            Assert.Equal(_hosts.TwitchKey, Get("StreamKey"));

            _hosts.Set("viewers=-1");
            // A viewer count of -1 from the server comes back as 0.
            Assert.Equal(0, Call("Viewers", "tester"));
            _hosts.Set("viewers=42");
            Assert.Equal(42, Call("Viewers", "tester"));
            // An unknown channel returns -1, unlike the 0 for a live channel with no viewers.
            Assert.Equal(-1, Call("Viewers", "nobody"));
        }

        [Fact]
        public void GamersLiveKeyGoesIntoTheProfileAndAnUnreachableSiteIsReported()
        {
            // One service profile, and the page is built from these settings alone, without a main
            // form.
            var settings = new SettingClass { ServiceProfileList = new System.Collections.Generic.List<ServiceProfile> { new ServiceProfile { ProfileName = "gl", Service = "Gamers-Live-TEMP" } } };
            var page = new SolnoVo.SmartControls.SmartServiceConfig(settings);
            MainFormHost.Field<TextBox>(page, "UserEmailBox").Text = "tester@example.com";
            MainFormHost.Field<TextBox>(page, "PasswordBox").Text = "secret";
            var shown = new System.Collections.Generic.List<string>();
            // The click handler shows modal dialog boxes; this timer still ticks inside their
            // message loop, records each box's title and closes it.
            var answer = new System.Windows.Forms.Timer { Interval = 100 };
            answer.Tick += (s, e) =>
            {
                foreach (var box in Application.OpenForms.OfType<DialogBox>().Where(f => f.Modal).ToList())
                {
                    shown.Add(box.Text);
                    box.Close();
                }
            };
            answer.Start();
            Offline(() => MainFormHost.Call(page, "GetKeyButton_Click", null, null));
            answer.Dispose();
            Assert.Equal(new[] { "Error!" }, shown);
            // An unreachable site shows one "Error!" box and leaves StreamKey unset.
            Assert.Null(settings.ServiceProfileList[0].StreamKey);

            MainFormHost.Call(page, "GetKeyButton_Click", null, null);
            var key = settings.ServiceProfileList[0].StreamKey;
            // The key is 20 lowercase hex characters, and the RTMP address ends with it.
            Assert.Matches("^[0-9a-f]{20}$", key);
            Assert.Equal("rtmp://gamers-live.net/" + key, settings.ServiceProfileList[0].Rtmpurl);
        }

        [Fact]
        public void ViewerCountShowsForTheServiceProfileChosenInOptions()
        {
            _hosts.Set("viewers=25");
            // Opens the main form with an empty canvas list and runs the body against it.
            MainFormHost.WithMainForm(new System.Collections.Generic.List<Canvas>(), form =>
            {
                // Appended after the existing profiles, so the new profile sits at index 1.
                SolnoVo.Classes.PeltaRix.Settings.ServiceProfileList.Add(new ServiceProfile { ProfileName = "twitch", Service = "Twitch.tv / Justin.tv", UserName = "tester", TwitchCode = "code1" });
                // Opens Options from OptionsButton, picks the added profile and confirms with OK.
                MainFormHost.Answer(form, "OptionsButton", "SmartForm", f =>
                {
                    ((ComboBox)f.Controls.Find("ServiceProfileBox", true)[0]).SelectedIndex = 1;
                    ((Button)f.Controls.Find("OkButton", true)[0]).PerformClick();
                });
                Assert.Equal(1, SolnoVo.Classes.PeltaRix.Settings.Session.PrimaryServiceProfile);
                var label = MainFormHost.Field<ToolStripMenuItem>(form, "ViewerCount");
                MainFormHost.Call(form, "GetViewerCount");
                // Pumps messages until the label leaves "Viewers: 0", since the count arrives
                // asynchronously.
                MainFormHost.Pump(() => label.Text != "Viewers: 0");
                Assert.Equal("Viewers: 25", label.Text);
            });
        }
    }
}
