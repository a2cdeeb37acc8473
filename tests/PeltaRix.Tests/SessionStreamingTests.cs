/*
 * Runs real encoding sessions against the ffmpeg and RTMP receiver programs in the stubs folder,
 * each inside its own temporary directory, and checks recording, streaming, stopping and killing
 * through the files, open ports and flags they leave. RunSession is the shared path: it switches
 * the working directory, starts a Session off the test's synchronization context, waits for it to
 * go live, hands it to the test's ending action and waits for the encoders to exit. Other tests
 * feed ffmpeg-style progress lines into SessionInfo and push bytes through the TCP relay classes
 * without running a process. Temporary directories are collected in a list and deleted on Dispose.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using SolnoVo;
using SolnoVo.Classes;
using SolnoVo.SmartControls;
using Xunit;

namespace PeltaRix.Tests
{
    public class SessionStreamingTests : IDisposable
    {
        private static readonly string Stubs = FindStubs();
        private readonly List<string> _dirs = new List<string>();

        /// <summary>
        /// xUnit makes a new instance per test and disposes it afterwards, so each test's
        /// directories are removed recursively when it ends.
        /// </summary>
        public void Dispose() => _dirs.ForEach(d => Directory.Delete(d, true));

        private static string FindStubs()
        {
            var dir = AppDomain.CurrentDomain.BaseDirectory;
            while (!File.Exists(Path.Combine(dir, "stubs", "ffmpeg"))) dir = Path.GetDirectoryName(dir.TrimEnd('/'));
            return Path.Combine(dir, "stubs");
        }

        private static SettingClass Settings(string folder, bool record, int delay, string rtmpUrl) => new SettingClass
        {
            Main = new MainSettings { FfmpegLocation = Path.Combine(Stubs, "ffmpeg"), LocalRecordingFolder = folder, FileFormat = "MP4", RecordByDate = true, RecordDateFormat = "yyyy-MM-dd" },
            Capture = new CaptureSettings { VideoInput = "SolnoVo", AudioInput = "Default Windows Playback Device", MicInput = "None" },
            Session = new SessionSettings { RecordLocal = record, RtmpDelay = delay },
            ServiceProfileList = new List<ServiceProfile> { new ServiceProfile { Rtmpurl = rtmpUrl, Active = rtmpUrl != null } },
            EncodeProfileList = new List<EncodeProfile> { new EncodeProfile { Width = "320", Height = "240", BitrateMode = "CBR", VideoBitrate = "300", Framerate = "10",
                AudioFormat = "AAC", AudioBitrate = "64", Channels = "Stereo", Quality = "5", EncodePreset = "Ultrafast", DropFrames = true } }
        };

        private static bool WaitFor(Func<bool> done, int seconds)
        {
            // Polls every 200 ms; the final call to done decides the result, so a condition met
            // right at the deadline still counts.
            for (var end = DateTime.Now.AddSeconds(seconds); !done() && DateTime.Now < end;) Thread.Sleep(200);
            return done();
        }

        /// <summary>
        /// Prints each stream's codec name and the format duration as bare CSV values, one per
        /// line, which the tests split and search.
        /// </summary>
        private static string Probe(string file) => Run("ffprobe", "-v quiet -show_entries stream=codec_name:format=duration -of csv=p=0 \"" + file + "\"");

        private static string Run(string file, string args)
        {
            using (var p = Process.Start(new ProcessStartInfo(file, args) { UseShellExecute = false, RedirectStandardOutput = true }))
            {
                // Standard output is read to the end before WaitForExit, so a large output cannot
                // stall the child on a full pipe.
                var output = p.StandardOutput.ReadToEnd();
                p.WaitForExit();
                return output;
            }
        }

        // Runs a session from settings in a temp working directory (where the renderer makes its
        // pipes) until it is live plus a few seconds, then ends it with the given action.
        private static Session RunSession(SettingClass settings, string dir, Action<Session> end)
        {
            var cwd = Environment.CurrentDirectory;
            // The working directory is process-wide, so it is restored in finally even when an
            // assertion fails.
            Environment.CurrentDirectory = dir;
            var session = new Session(settings);
            try
            {
                // Started off the test's context, so its awaits resume on the pool as on the UI loop.
                Task.Run(() => session.Start()).Wait();
                Assert.True(WaitFor(() => session.Info.IsLive, 30), "encoder never went live");
                Thread.Sleep(3000);
                end(session);
                Assert.True(WaitFor(() => !session.IsBusy(), 15), "ffmpeg still running");
                return session;
            }
            finally
            {
                // After a failure the session may still be running, so Stop then Kill leave no
                // ffmpeg behind for the next test.
                if (session.IsBusy()) { session.Stop(); session.Kill(); }
                Environment.CurrentDirectory = cwd;
            }
        }

        // On a port of its own, so a receiver left running on 1935 does not take the stream.
        private static Process StartReceiver(string dir)
        {
            var receiver = Process.Start(new ProcessStartInfo(Path.Combine(Stubs, "rtmp-receiver"), "\"" + dir + "/received\" 19350") { UseShellExecute = false });
            // Waits until some TCP listener on this machine has port 19350 open, checked through
            // the system's listener table.
            Assert.True(WaitFor(() => System.Net.NetworkInformation.IPGlobalProperties.GetIPGlobalProperties().GetActiveTcpListeners().Any(l => l.Port == 19350), 10), "receiver not listening");
            return receiver;
        }

        private static void StopReceiver(Process receiver)
        {
            // The receiver is ended with the kill command by process id, then given up to 5 s to
            // exit.
            Run("kill", receiver.Id.ToString());
            receiver.WaitForExit(5000);
        }

        private string TempDir()
        {
            // A GUID in N format keeps repeated or concurrent runs from sharing a folder.
            var dir = Path.Combine(Path.GetTempPath(), "peltarix-session-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            _dirs.Add(dir);
            return dir;
        }

        [Fact]
        public void StreamReachesTheReceiverAndStopEndsBothProcesses()
        {
            var dir = TempDir();
            var receiver = StartReceiver(dir);
            try
            {
                // Set true first, so the false read inside the ending action can only come from
                // the session.
                SolnoVo.Classes.PeltaRix.DisableThrottler = true;
                var session = RunSession(Settings(dir, false, 0, "rtmp://127.0.0.1:19350/live/KEY"), dir, s =>
                {
                    // A stream-only session takes the profile's DropFrames too.
                    Assert.False(SolnoVo.Classes.PeltaRix.DisableThrottler);
                    s.Stop();
                });
                Assert.False(session.FailFlag);
                // The receiver's file out-1.flv under received is probed for up to 10 s until an
                // h264 stream shows up.
                Assert.True(WaitFor(() => Probe(dir + "/received/out-1.flv").Contains("h264"), 10));
            }
            finally
            {
                StopReceiver(receiver);
            }
        }

        [Fact]
        public void VerifyRtmpPassesOnlyWhereAReceiverListens()
        {
            var dir = TempDir();
            var receiver = StartReceiver(dir);
            try
            {
                var settings = Settings(dir, false, 0, null);
                settings.ServiceProfileList[0] = new ServiceProfile { ProfileName = "Local", Service = "Custom (Import FMLE XML)" };
                using (var page = new SmartServiceConfig(settings))
                {
                    var rtmpBox = (System.Windows.Forms.TextBox)typeof(SmartServiceConfig).GetField("rtmpBox", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(page);
                    // The worker is invoked by reflection on a pool thread, with a 20 s limit so a
                    // hung publish fails the test instead of blocking it.
                    var doWork = typeof(SmartServiceConfig).GetMethod("VerifyRtmpThread_DoWork", BindingFlags.NonPublic | BindingFlags.Instance);
                    // The URL goes to the worker as its argument, as the Verify button passes it.
                    void Verify()
                    {
                        var args = new System.ComponentModel.DoWorkEventArgs(rtmpBox.Text);
                        Assert.True(Task.Run(() => doWork.Invoke(page, new object[] { null, args })).Wait(20000), "test publish never ended");
                    }
                    rtmpBox.Text = "rtmp://127.0.0.1:19350/live/KEY";
                    Verify();
                    Assert.True(settings.ServiceProfileList[0].Verified);
                    rtmpBox.Text = "rtmp://127.0.0.1:19351/live/KEY";
                    // Verified is set true before the failing check, so only the worker clearing
                    // it can make the next assertion pass.
                    settings.ServiceProfileList[0].Verified = true;
                    Verify();
                    Assert.False(settings.ServiceProfileList[0].Verified);
                }
            }
            finally
            {
                StopReceiver(receiver);
            }
        }

        [Fact]
        public void RecordingWithDelayWritesAPlayableFile()
        {
            var dir = TempDir();
            // The folder is named with the same yyyy-MM-dd format given in Settings.
            var folder = Path.Combine(dir, DateTime.Now.ToString("yyyy-MM-dd"));
            // The start button makes the recording folder before the session starts.
            Directory.CreateDirectory(folder);
            RunSession(Settings(dir, true, 6, null), dir, s => s.Stop());
            // Single also proves that exactly one recording file was written.
            var file = Directory.GetFiles(folder, "PeltaRix-*.mp4").Single();
            var probe = Probe(file).Split('\n');
            Assert.Contains("h264", probe);
            Assert.Contains("aac", probe);
            // The last non-empty probe line is the duration in seconds, parsed with the invariant
            // culture since ffprobe writes a dot; over 1 s means real content was recorded.
            Assert.True(double.Parse(probe.Last(l => l.Length > 0), System.Globalization.CultureInfo.InvariantCulture) > 1);
        }

        [Fact]
        public void StopDuringTheDelayClosesTheRelays()
        {
            var dir = TempDir();
            // A 15 s delay with a stream URL keeps the session waiting while its relay already
            // listens.
            RunSession(Settings(dir, false, 15, "rtmp://127.0.0.1:19352/live/KEY"), dir, s =>
            {
                // Exactly one relay is expected for the single active profile; its randomport is
                // the local port checked for a listener.
                var relay = ((List<TCPRelay>)typeof(Session).GetField("RelayList", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(s)).Single();
                bool Listening() => System.Net.NetworkInformation.IPGlobalProperties.GetIPGlobalProperties().GetActiveTcpListeners().Any(l => l.Port == relay.randomport);
                Assert.True(Listening());
                // The streamer is still waiting out the delay, so no local client has come.
                s.Stop();
                Assert.True(WaitFor(() => !Listening(), 5), "relay still listening");
            });
        }

        [Fact]
        public void KillEndsBothProcesses()
        {
            var dir = TempDir();
            // KillFlag is expected to be set once Kill has run after Stop.
            var session = RunSession(Settings(dir, true, 0, null), dir, s => { s.Stop(); s.Kill(); });
            Assert.True(session.KillFlag);
        }

        /// <summary>
        /// DataReceivedEventArgs has no public constructor, so test lines are built through its
        /// non-public one taking the line text.
        /// </summary>
        private static DataReceivedEventArgs Line(string data) => (DataReceivedEventArgs)Activator.CreateInstance(typeof(DataReceivedEventArgs),
            BindingFlags.NonPublic | BindingFlags.Instance, null, new object[] { data }, null);

        [Fact]
        public void ProgressLinesGiveLiveFlagRatesAndDroppedFrames()
        {
            SolnoVo.Classes.PeltaRix.DisableThrottler = true;
            // The list holds text to be masked in the logged output, checked at the end.
            var info = new SessionInfo(new List<string> { "/live/SECRET" }) { TargetFrameRate = 30 };
            // Header text alone, without a progress line, leaves the session not live.
            info.EncoderErrorReceived(null, Line("Stream mapping:"));
            Assert.False(info.IsLive);
            info.EncoderErrorReceived(null, Line("frame=  300 fps= 30 q=28.0 size=    1024kB time=00:00:10.00 bitrate= 838.9kbits/s speed=   1x"));
            Assert.True(info.IsLive);
            // Length comes from time=00:00:10.00 and QIndex from q=28.0.
            Assert.Equal(TimeSpan.FromSeconds(10), info.Length);
            Assert.Equal(28f, info.QIndex);
            // The final line carries no usable q.
            info.EncoderErrorReceived(null, Line("frame=  310 fps= 30 q=-1.0 Lsize=    1060kB time=00:00:10.33 bitrate= 840.0kbits/s speed=   1x"));
            Assert.Equal(28f, info.QIndex);

            // Rates come from the line two back: 50 frames and 200 kB in 2 s.
            info.StreamerErrorReceived(null, Line("frame=  200 fps= 30 q=-1.0 size=     500kB time=00:00:06.00 bitrate= 682.7kbits/s speed=   1x"));
            info.StreamerErrorReceived(null, Line("frame=  230 fps= 30 q=-1.0 size=     600kB time=00:00:07.00 bitrate= 702.2kbits/s speed=   1x"));
            // After two streamer lines there is no line two back yet, so the frame rate stays 0.
            Assert.Equal(0f, info.CurrentFrameRate);
            info.StreamerErrorReceived(null, Line("frame=  250 fps= 25 q=-1.0 size=     700kB time=00:00:08.00 bitrate= 716.8kbits/s dup=0 drop=3 speed=   1x"));
            // 50 frames over 2 s gives 25 fps, and 200 kB over 2 s is 100 kB/s, or 800 kbit/s.
            Assert.Equal(25f, info.CurrentFrameRate);
            Assert.Equal(800f, info.CurrentBitRate);
            // The delay is the encoder's latest time of 10.33 s minus the streamer's 8.00 s.
            Assert.Equal(TimeSpan.FromSeconds(2.33), info.StreamDelay);
            Assert.Equal(5ul, info.FramesDropped);
            // Bandwidth takes the 700 kB size from the latest streamer line.
            Assert.Equal(700ul, info.Bandwidth);

            // The stream key is masked in the logged streamer output.
            info.StreamerErrorReceived(null, Line("Output #0, flv, to 'rtmp://127.0.0.1:4321/live/SECRET':"));
            // Only the listed path /live/SECRET is replaced, keeping the host, the port and a
            // leading slash.
            Assert.Contains("Output #0, flv, to 'rtmp://127.0.0.1:4321/******':", Log.LogList.Select(l => l.Message).ToList());
        }

        [Fact]
        public void RelayClientForwardsDataAndStopsWhenItsPeerCloses()
        {
            // Port 0 lets the system pick a free port, which is read back from LocalEndpoint.
            var listener = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
            listener.Start();
            var port = ((System.Net.IPEndPoint)listener.LocalEndpoint).Port;
            // Each connect is followed by its accept, so peer pairs with listen and target with
            // sink.
            using (var peer = new System.Net.Sockets.TcpClient("127.0.0.1", port))
            using (var listen = listener.AcceptTcpClient())
            using (var target = new System.Net.Sockets.TcpClient("127.0.0.1", port))
            using (var sink = listener.AcceptTcpClient())
            {
                // The client forwards what arrives on listen to target's stream, so bytes written
                // by peer must reach sink.
                var client = new Client("Test") { _ListenSocket = listen, _ListenNetworkStream = listen.GetStream(), _SendingNetworkStream = target.GetStream() };
                client.Start();
                try
                {
                    peer.GetStream().Write(new byte[] { 1, 2, 3 }, 0, 3);
                    Assert.Equal(3, sink.GetStream().Read(new byte[8], 0, 8));
                    // Closing peer ends listen's stream, and the relay thread must notice and set
                    // isStop within 5 s.
                    peer.Close();
                    Assert.True(WaitFor(() => client.isStop, 5), "relay thread never saw the close");
                }
                finally
                {
                    client.Dispose();
                    listener.Stop();
                }
            }
        }

        [Fact]
        public void RelayTakesServerPortAndPathFromTheUrl()
        {
            var relay = new TCPRelay("rtmp://ingest.example.net/app/key", 1);
            // With no port in the URL, 1935 is used, and the path keeps both the application and
            // the key.
            Assert.Equal(new object[] { "ingest.example.net", 1935, "/app/key" }, new object[] { relay.address, relay.port, relay.path });
            Assert.InRange(relay.randomport, 5000, 5999);
            relay = new TCPRelay("rtmp://127.0.0.1:1936/live/key", 0);
            Assert.Equal(new object[] { "127.0.0.1", 1936, "/live/key" }, new object[] { relay.address, relay.port, relay.path });
        }
    }
}
