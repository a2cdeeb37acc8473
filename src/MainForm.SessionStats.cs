/*
 * Drives the live session display for the running FFmpeg session held in _ffmpeg. A polling loop
 * rebuilds a coloured status text every 100 ms, mirrors it to the tray balloon, and once the
 * stream is live enables AutoReconnectTimer. Each tick of that timer checks whether the stream is
 * still progressing and, if not, stops, kills and restarts the session. When the session ends, the
 * loop writes a final status, disables the timer and clears _ffmpeg. The file also fetches a
 * viewer count for Twitch profiles and temporarily reroutes hotkey events so that one key press
 * can be captured for binding.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.IO.Compression;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Drawing;
using Ionic.Zip;
using SolnoVo.Classes;
using SolnoVo.Controls;

namespace SolnoVo
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// Static, so they are shared by every MainForm. Both start at -1, which is outside any
        /// valid list index.
        /// </summary>
        public static int SelectedLayerIndex = -1;
        public static int EditLayerIndex = -1;

        /// <summary>
        /// Being async void, this returns to its caller at the first await while the loop goes on
        /// running. Any exception ends the loop and is only logged, which skips the final status
        /// and the button reset below.
        /// </summary>
        private async void GetSessionStats()
        {
            try
            {
                int delayCountdown = 0;

                // Shows a start countdown for a delay longer than 5 seconds. A delay of 12 gives 7
                // seconds, held as 70 passes of 100 ms.
                if (PeltaRix.Settings.Session.RtmpDelay > 5)
                { delayCountdown = (PeltaRix.Settings.Session.RtmpDelay - 5) * 10; }

                while (true)
                {
                    // Setting Text wipes last pass's coloured text, so each pass redraws the whole
                    // block from scratch.
                    sessionTextBox.Text = @"Status:		";

                    // The status branches take precedence in this order: stopping, killing, start
                    // countdown, local recording, streaming. A stopping session never shows the
                    // countdown.
                    if (_ffmpeg.StopFlag)
                    {
                        AutoReconnectTimer.Enabled = false;
                        if (_ffmpeg.Info.StreamDelay > TimeSpan.FromSeconds(1))
                        {
                            sessionTextBox.AppendText(@"Stopping in " + (int)_ffmpeg.Info.StreamDelay.TotalSeconds + "s", Color.DodgerBlue);
                        }
                        else
                        {
                            sessionTextBox.AppendText(@"Stopping", Color.DodgerBlue);
                        }

                        // A stopStartTime of 0 means unset. Ticks are 100 ns each, so the Start
                        // button comes back 150,000,000 ticks (15 s) after the stop began, even if
                        // FFmpeg is still busy.
                        if (stopStartTime != 0)
                        {
                            if (DateTime.UtcNow.Ticks >= stopStartTime + (TimeSpan.TicksPerSecond * 15))
                            {
                                StartButton.Enabled = true;
                            }
                        }

                    }
                    else if (_ffmpeg.KillFlag)
                    {
                        sessionTextBox.AppendText(@"Killing", Color.DodgerBlue);
                    }
                    else if (delayCountdown > 0)
                    {
                        // The countdown drops by one per 100 ms pass and shows whole seconds,
                        // rounded up, so "Starting in 7s" lasts about a second.
                        sessionTextBox.AppendText(@"Starting in " + (delayCountdown-- + 9) / 10 + "s", Color.DodgerBlue);
                    }
                    else if (PeltaRix.Settings.Session.RecordLocal)
                    {
                        if (_ffmpeg.Info.IsLive)
                        {
                            sessionTextBox.AppendText(@"Recording", Color.DeepSkyBlue);
                        }
                        else
                        {
                            sessionTextBox.AppendText(@"Initializing", Color.DodgerBlue);
                        }
                    }
                    else
                    {
                        // The live indicator and viewer count appear only when streaming, not when
                        // recording locally, and they already show while connecting.
                        LiveIndicator.Visible = true;
                        ViewerCount.Visible = true;
                        if (_ffmpeg.Info.IsLive)
                        {
                            sessionTextBox.AppendText(@"Live", Color.DeepSkyBlue);
                            // The reconnect watchdog is armed only once the stream is live, so a
                            // slow first connection cannot look like a dropped one.
                            if (!AutoReconnectTimer.Enabled)
                            {
                                AutoReconnectTimer.Enabled = true;
                            }
                        }
                        else
                        {
                            sessionTextBox.AppendText(@"Connecting", Color.DodgerBlue);
                        }
                    }

                    sessionTextBox.AppendText(Environment.NewLine + @"Encode Quality:	");

                    // A higher QIndex means worse quality, and the bounds are exclusive. For
                    // example, 35 shows Medium, while exactly 20 falls through to Very High.
                    if (_ffmpeg.Info.QIndex > 50)
                    {
                        sessionTextBox.AppendText(@"Very Low", Color.OrangeRed);
                    }
                    else if (_ffmpeg.Info.QIndex > 40)
                    {
                        sessionTextBox.AppendText(@"Low", Color.DarkOrange);
                    }
                    else if (_ffmpeg.Info.QIndex > 30)
                    {
                        sessionTextBox.AppendText(@"Medium", Color.PaleGreen);
                    }
                    else if (_ffmpeg.Info.QIndex > 20)
                    {
                        sessionTextBox.AppendText(@"High", Color.LimeGreen);
                    }
                    else
                    {
                        sessionTextBox.AppendText(@"Very High", Color.Green);
                    }

                    sessionTextBox.AppendText(Environment.NewLine + @"Length:		" +
                                              _ffmpeg.Info.PrintLength());

                    // Only the label differs. Both cases print the same PrintBandwidth value,
                    // which is the file size when recording locally.
                    if (PeltaRix.Settings.Session.RecordLocal)
                    {
                        sessionTextBox.AppendText(Environment.NewLine + @"File Size:		");
                    }
                    else
                    {
                        sessionTextBox.AppendText(Environment.NewLine + @"Bandwidth Used:	");
                    }

                    sessionTextBox.AppendText(_ffmpeg.Info.PrintBandwidth());

                    sessionTextBox.AppendText(Environment.NewLine + @"Frames Dropped:	");

                    // These bounds are inclusive. For example, exactly 10 % is DarkOrange, and 1.4
                    // % falls through to Green.
                    if (_ffmpeg.Info.FramesDroppedPercentage >= 20)
                    {
                        sessionTextBox.AppendText(_ffmpeg.Info.PrintFrameDropped(), Color.OrangeRed);
                    }
                    else if (_ffmpeg.Info.FramesDroppedPercentage >= 10)
                    {
                        sessionTextBox.AppendText(_ffmpeg.Info.PrintFrameDropped(), Color.DarkOrange);
                    }
                    else if (_ffmpeg.Info.FramesDroppedPercentage >= 6)
                    {
                        sessionTextBox.AppendText(_ffmpeg.Info.PrintFrameDropped(), Color.Yellow);
                    }
                    else if (_ffmpeg.Info.FramesDroppedPercentage >= 3)
                    {
                        sessionTextBox.AppendText(_ffmpeg.Info.PrintFrameDropped(), Color.YellowGreen);
                    }
                    else if (_ffmpeg.Info.FramesDroppedPercentage >= 1.5)
                    {
                        sessionTextBox.AppendText(_ffmpeg.Info.PrintFrameDropped(), Color.PaleGreen);
                    }
                    else
                    {
                        sessionTextBox.AppendText(_ffmpeg.Info.PrintFrameDropped(), Color.Green);
                    }

                    // Frame Rate
                    sessionTextBox.AppendText(Environment.NewLine + @"Frame Rate:	" +
                                              _ffmpeg.Info.CurrentFrameRate.ToString("0.#"));

                    // Bit Rate
                    sessionTextBox.AppendText(Environment.NewLine + @"Bit Rate:		" +
                                              _ffmpeg.Info.CurrentBitRate.ToString("0.0") + @" kb/s");

                    // Avg Frame Rate
                    sessionTextBox.AppendText(Environment.NewLine + Environment.NewLine + @"Avg Frame Rate:	" +
                                              _ffmpeg.Info.AverageFrameRate.ToString("0.#"));

                    // Avg Bit Rate
                    sessionTextBox.AppendText(Environment.NewLine + @"Avg Bit Rate:	" +
                                              _ffmpeg.Info.AverageBitRate.ToString("0.0") + @" kb/s");

                    // TrayIcon
                    TrayIcon.BalloonTipText = sessionTextBox.Text;

                    // The 100 ms wait paces both the redraw and the start countdown.
                    // _sessionJustStarted is cleared after the first full pass.
                    await Task.Delay(100);
                    _sessionJustStarted = false;

                    // A set StopFlag alone does not end the loop, so "Stopping" stays on screen
                    // until FFmpeg is no longer busy. Kill or failure ends it at once.
                    if (!_ffmpeg.IsBusy() || _ffmpeg.KillFlag || _ffmpeg.FailFlag) break;
                }

                sessionTextBox.SelectionStart = 0;
                sessionTextBox.SelectionLength = sessionTextBox.GetFirstCharIndexFromLine(1);

                if (_ffmpeg.KillFlag)
                {
                    sessionTextBox.SelectedText = @"Status:		Killed" + Environment.NewLine;
                    AutoReconnectTimer.Enabled = false;
                }
                else if (_ffmpeg.StopFlag)
                {
                    sessionTextBox.SelectedText = @"Status:		Stopped" + Environment.NewLine;
                    AutoReconnectTimer.Enabled = false;
                }
                else
                {
                    // An end without stop or kill is a failure, even before the session has set
                    // its FailFlag.
                    sessionTextBox.SelectedText = @"Status:		Failed" + Environment.NewLine;
                    AutoReconnectTimer.Enabled = false;
                    // The session is killed here because it ended without a stop or kill request.
                    _ffmpeg.Kill();
                }

                TrayIcon.BalloonTipText = sessionTextBox.Text;
                Log.Add(sessionTextBox.Text);

                StartButton.Text = @"Start";
                StartButton.Enabled = true;
                LiveIndicator.Visible = false;
                ViewerCount.Visible = false;

                // Every branch above disabled AutoReconnectTimer before this, because its tick
                // handler reads _ffmpeg.Info.
                _ffmpeg = null;
            }
            catch (Exception)
            {
                Log.Add("Streaminfo writer aborted!");
            }
        }


        private async void GetViewerCount()
        {
            // PrimaryServiceProfile is used as an index into ServiceProfileList.
            var serviceProfile = PeltaRix.Settings.ServiceProfileList[PeltaRix.Settings.Session.PrimaryServiceProfile];
            
            // The viewer count is fetched only when the service string matches exactly and both
            // TwitchCode and UserName are set. Any other profile clears the label.
            if (serviceProfile.Service == "Twitch.tv / Justin.tv" && serviceProfile.TwitchCode != null && serviceProfile.UserName != null)
            {

                var viewers = await TwitchApi.Viewers(serviceProfile.UserName);
               
                ViewerCount.Text = @"Viewers: " + viewers;



            }
            else
            {
                ViewerCount.Text = "";
            }
        }

        /// <summary>
        /// The stream counts as healthy only if its reported length grew since the previous tick
        /// and recent log entries arrived within 16 seconds of each other. Otherwise the session is
        /// restarted.
        /// </summary>
        private async void AutoReconnectTimerTick(object sender, EventArgs e)
        {
            try
            {
                var logCount = Log.LogList.Count;
                var sendDuration = TimeSpan.FromSeconds(0);
                var disconnectLimit = TimeSpan.FromSeconds(16);

                // This compares the newest log entry with the one 20 entries older, taking the
                // check only when that older entry is an FFmpeg progress line. For example, with
                // 30 entries it uses indexes 29 and 9. Twenty entries spread over 16 s or more
                // then counts as a desync.
                if (logCount > 22)
                {
                    if (Log.LogList[logCount - 21].Message.StartsWith("frame="))
                    {
                        var logTimeB = DateTime.Parse(Log.LogList[logCount - 1].LogTime);
                        var logTimeA = DateTime.Parse(Log.LogList[logCount - 21].LogTime);
                        sendDuration = logTimeB - logTimeA;
                    }
                }

                // _streamTimeA keeps the previous tick's length and _streamTimeB the current one.
                // Equal values mean FFmpeg reported no progress for a whole timer interval.
                _streamTimeA = _streamTimeB;
                _streamTimeB = _ffmpeg.Info.Length;
                if (_streamTimeA != _streamTimeB && sendDuration.Duration() < disconnectLimit)
                {
                    // connection ok return
                    return;
                }

                // The timer is disabled first because the awaits below take about four seconds.
                // Further ticks during that time would start overlapping reconnects.
                AutoReconnectTimer.Enabled = false;
                Log.Add("Detected Connection Lost");

                // get reason of stop

                string reason;
                // No progress in length is treated as a crash. Progress that came with a long log
                // gap is treated as a desync.
                if (_streamTimeA == _streamTimeB)
                {
                    Log.Add("FFmpeg Crash");
                    reason = "FFmpeg Crashed, Settings may be too high for your setup.";
                }
                else
                {
                    Log.Add("Logtimes out of sync");
                    Log.Add($"Duration {sendDuration.Duration()}");
                    reason = "Desync detected, CPU load is too high, reduce quality.";
                }

                // inform user reconnect in progress
                var dialog = new DialogBox(@"Connection Lost", $"Reconnecting\n{reason}",
                    MessageBoxButtons.OK, false) { StartPosition = FormStartPosition.CenterParent };
                // The dialog is shown non-modally so the restart carries on while it is visible.
                dialog.Show(this);

                // kill
                StopSession();
                // The two-second pause gives the stop request time to act before the kill.
                await Task.Delay(2000);
                KillSession();

                // make sure FFmpeg processes are dead
                var ffmpegProcesses = Process.GetProcesses().Where(process => { try { return process.ProcessName.ToLower() == "ffmpeg"; } catch { return false; } });
                // Ends every process named ffmpeg on the machine, not only the one this session
                // started; a process that exits meanwhile or cannot be ended is skipped.
                foreach (var process in ffmpegProcesses)
                {
                    try { process.Kill(); } catch { }
                }

                // re-start
                await Task.Delay(2000);
                // The restarted session is expected to re-arm this timer through GetSessionStats
                // once it is live again.
                StartSession();
                Log.Add("Reconnected");
                // The user may already have closed the dialog, so it is disposed only if it is
                // still open.
                if (!dialog.IsDisposed)
                {
                    dialog.Dispose();
                }
            }
            catch (Exception exception)
            {
                Log.Add(@"Exception in Auto-Reconnect: " + exception);
            }
        }

        #region HotKeys

        /// <summary>
        /// Swaps the normal hotkey handlers for the grab handlers, then waits until AnyKeyMode is
        /// cleared, which GrabKeyUp does when the key is released.
        /// </summary>
        private async void GrabHotkey(object sender, EventArgs e)
        {
            InputListener.AnyKeyMode = true;
            InputListener.HotkeyDownEvent -= HotKeyDown;
            InputListener.HotkeyUpEvent -= HotKeyUp;
            // Key states are reset between removing and adding handlers, so a key held at this
            // moment does not reach the grab handlers as a stale press.
            InputListener.ResetStates();
            InputListener.HotkeyDownEvent += GrabKeyDown;
            InputListener.HotkeyUpEvent += GrabKeyUp;

            var dialog = new DialogBox(@"Hotkey",
                    @"Press any key to bind a hotkey to this canvas." + "\nPress escape to cancel",
                    MessageBoxButtons.OK, false);
            dialog.Show(this);

            // Polling every 100 ms keeps the UI thread responsive while the grab handlers run.
            while (InputListener.AnyKeyMode)
            {
                await Task.Delay(100);
            }

            // The dialog is removed as soon as grab mode ends, without waiting for the user to
            // press OK.
            dialog.Dispose();

            Change = true;
        }
        #endregion
    }
}
