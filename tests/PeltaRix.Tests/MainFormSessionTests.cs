/*
 * Tests MainForm's private session-stats loop without running a real stream. A Session is made
 * without its constructor, given a SessionInfo and a Unix sleep process as its encoder, stored in
 * the form's _ffmpeg field, and then GetSessionStats is invoked. One test feeds three ffmpeg
 * progress lines, checks the panel text and colours, then kills the encoder and checks that the
 * form reports failure, clears _ffmpeg, stops the reconnect timer and restores the Start button.
 * The other test checks the starting countdown. Both swap the global Prx.Settings and restore it
 * in finally.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Reflection;
using System.Runtime.Serialization;
using System.Threading;
using System.Windows.Forms;
using SolnoVo;
using SolnoVo.Classes;
using SolnoVo.Controls;
using Xunit;
using static PeltaRix.Tests.MainFormHost;
using Prx = SolnoVo.Classes.PeltaRix;

namespace PeltaRix.Tests
{
    public class MainFormSessionTests
    {
        /// <summary>
        /// Selects the first occurrence of the text and reads its colour; if the text is absent,
        /// IndexOf gives -1 and Select rejects the negative start.
        /// </summary>
        private static int ColourOf(RichTextBox box, string text)
        {
            box.Select(box.Text.IndexOf(text), text.Length);
            return box.SelectionColor.ToArgb();
        }

        // Starts MainForm.GetSessionStats on a session that was never started (so not busy unless
        // the test makes it so).
        private static void StartStats(MainForm form, Session session)
        {
            // Must be set before GetSessionStats runs, since the tests later wait for the form to
            // set this field back to null.
            typeof(MainForm).GetField("_ffmpeg", Any).SetValue(form, session);
            typeof(MainForm).GetMethod("GetSessionStats", Any).Invoke(form, null);
        }

        private static Session NewSession(SessionInfo info)
        {
            // GetUninitializedObject skips Session's constructor, so every field is left at its
            // default except those set here and in Encoder.
            var session = (Session)FormatterServices.GetUninitializedObject(typeof(Session));
            session.Info = info;
            return session;
        }

        // An encoder that runs until the test ends it (a session ended on its own).
        private static Process Encoder(Session session)
        {
            // Needs a sleep executable on the PATH; it lives 30 seconds unless the test kills it
            // first.
            var encoder = Process.Start(new ProcessStartInfo("sleep", "30") { UseShellExecute = false });
            typeof(Session).GetField("EncoderProcess", Any).SetValue(session, encoder);
            // The streamer is an unstarted Process object; only the encoder process is real.
            typeof(Session).GetField("StreamerProcess", Any).SetValue(session, new Process());
            typeof(Session).GetField("EncoderFlag", Any).SetValue(session, true);
            return encoder;
        }

        [Fact]
        public void StatsPanelShowsTheProgressOfALiveSessionThenPutsTheStartButtonBack()
        {
            var saved = Prx.Settings;
            Prx.Settings = new SettingClass { Session = new SessionSettings() };
            var info = new SessionInfo(new List<string>()) { TargetFrameRate = 30 };
            // DataReceivedEventArgs has no public constructor, so its non-public one taking the
            // line is found by reflection.
            var ctor = typeof(DataReceivedEventArgs).GetConstructor(Any, null, new[] { typeof(string) }, null);
            foreach (var line in new[]
            {
                "frame=   30 fps= 30 q=28.0 size=     100kB time=00:00:01.00 bitrate= 819.2kbits/s speed=1x",
                "frame=   60 fps= 30 q=28.0 size=     200kB time=00:00:02.00 bitrate= 819.2kbits/s speed=1x",
                "frame=   84 fps= 28 q=45.0 size=     500kB time=00:00:03.00 bitrate=1365.3kbits/s speed=1x",
            })
            {
                var e = (DataReceivedEventArgs)ctor.Invoke(new object[] { line });
                // Each line goes to both the encoder and the streamer handlers.
                info.EncoderErrorReceived(null, e);
                info.StreamerErrorReceived(null, e);
            }

            using (var form = new MainForm())
            {
                try
                {
                    var start = Field<Button>(form, "StartButton");
                    // Put in the session's running state so the test can see the form switch it
                    // back to an enabled Start.
                    start.Text = "Kill";
                    start.Enabled = false;
                    var timer = Field<System.Timers.Timer>(form, "AutoReconnectTimer");
                    var box = Field<SessionTextBox>(form, "sessionTextBox");
                    var session = NewSession(info);
                    var encoder = Encoder(session);
                    StartStats(form, session);
                    Pump(() => box.Text.StartsWith("Status:\t\tLive"));

                    // The figures agree with the last line: 3s and 500 KB come from time and size,
                    // 84 frames / 3 s = 28, and 500 kB × 8 / 3 s = 1333.3 kb/s. Carriage returns
                    // are stripped so that only the line text is compared.
                    Assert.Equal("Status:\t\tLive\nEncode Quality:\tLow\nLength:\t\t3s\nBandwidth Used:\t500 KB\n" +
                                 "Frames Dropped:\t3 (3.6%)\nFrame Rate:\t27\nBit Rate:\t\t1600.0 kb/s\n\n" +
                                 "Avg Frame Rate:\t28\nAvg Bit Rate:\t1333.3 kb/s", box.Text.Replace("\r", ""));
                    Assert.Equal(Color.DeepSkyBlue.ToArgb(), ColourOf(box, "Live"));
                    Assert.Equal(Color.DarkOrange.ToArgb(), ColourOf(box, "Low"));
                    Assert.Equal(Color.YellowGreen.ToArgb(), ColourOf(box, "3 (3.6%)"));
                    Assert.Equal(box.ForeColor.ToArgb(), ColourOf(box, "Length"));
                    // The reconnect watchdog runs while the session is live.
                    Assert.True(timer.Enabled);

                    // The encoder ends with no stop or kill: the session has failed and the
                    // watchdog stops with it.
                    encoder.Kill();
                    Pump(() => Field<Session>(form, "_ffmpeg") == null);
                    Assert.StartsWith("Status:\t\tFailed\n", box.Text.Replace("\r", ""));
                    Assert.False(timer.Enabled);
                    Assert.Equal("Start", start.Text);
                    Assert.True(start.Enabled);
                }
                finally
                {
                    // Turned off even when an assertion fails, so the timer cannot fire after the
                    // settings are swapped back.
                    Field<System.Timers.Timer>(form, "AutoReconnectTimer").Enabled = false;
                    Prx.Settings = saved;
                }
            }
        }

        [Fact]
        public void StartCountdownCountsSeconds()
        {
            var saved = Prx.Settings;
            Prx.Settings = new SettingClass { Session = new SessionSettings { RtmpDelay = 7 } };
            var session = NewSession(new SessionInfo(new List<string>()));
            var encoder = Encoder(session);

            using (var form = new MainForm())
            {
                try
                {
                    var box = Field<SessionTextBox>(form, "sessionTextBox");
                    var watch = Stopwatch.StartNew();
                    // Two seconds of countdown: after half a second it still shows 2s.
                    StartStats(form, session);
                    // The check never ends Pump early, so messages run for a full half second
                    // before the text is read.
                    Pump(() => watch.ElapsedMilliseconds >= 500);
                    Assert.StartsWith("Status:\t\tStarting in 2s\n", box.Text.Replace("\r", ""));
                }
                finally
                {
                    // Waiting until _ffmpeg is null lets the stats loop finish before the saved
                    // settings come back.
                    encoder.Kill();
                    Pump(() => Field<Session>(form, "_ffmpeg") == null);
                    Prx.Settings = saved;
                }
            }
        }
    }
}
