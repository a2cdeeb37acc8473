/*
 * Reads FFmpeg progress lines from the stderr of two processes, an encoder and a streamer, and
 * turns them into live session statistics and log entries. EncoderErrorReceived marks the session
 * live and stores the frame count, stream length, quality value and the encoder's time text;
 * StreamerErrorReceived compares its own time against that stored encoder time to get the stream
 * delay, can turn write throttling on, and computes rates and dropped frames. The streamer handler
 * parses _encoderTime, so an encoder progress line must arrive before the streamer has seen three
 * progress lines of its own. The Print methods format the results for display.
 */
using System.Diagnostics;
using System.Collections.Generic;
using System;

namespace SolnoVo.Classes
{
    public class SessionInfo
    {
        public bool RestartRequired;

        public bool IsLive;

        /// <summary>
        /// Encoder time minus streamer time, set by StreamerErrorReceived.
        /// </summary>
        public TimeSpan StreamDelay = TimeSpan.FromSeconds(0);

        public TimeSpan Length = TimeSpan.FromSeconds(0);

        /// <summary>
        /// Starts at 1, so before the encoder reports, the dropped-frame percentage divides by 1
        /// rather than 0.
        /// </summary>
        public ulong FramesEncoded = 1;

        public ulong FramesDropped; // # (From PeltaRix)

        public float FramesDroppedPercentage; // % (From PeltaRix)

        public ulong Bandwidth; // kB (From FFmpeg)

        public float CurrentFrameRate; // (From FFmpeg)

        public float CurrentBitRate; // (From FFmpeg)

        public float AverageFrameRate; // (From FFmpeg)

        public float AverageBitRate; // (From FFmpeg)

        public float QIndex; // (From FFmpeg)

        /// <summary>
        /// Both targets are set from outside; the frame rate is in frames per second and the stream
        /// delay in whole seconds.
        /// </summary>
        public int TargetFrameRate;

        public int TargetStreamDelay;

        List<string> _ignoreList;

        /// <summary>
        /// The time text from the encoder's latest progress line, read by the streamer handler.
        /// </summary>
        string _encoderTime;

        /// <summary>
        /// The encoder's two most recent progress lines, shifted after each one is handled.
        /// </summary>
        string _encoderlastoutput;
        string _encoderlastlastoutput;

        /// <summary>
        /// The streamer's two most recent progress lines, used the same way.
        /// </summary>
        string _lastoutput;
        string _lastlastoutput;

        public SessionInfo(List<string> ignoreStringList)
        {
            _ignoreList = ignoreStringList;
        }

        /// <summary>
        /// Handles encoder stderr lines; only lines holding frame=, q= and kbits/s count as
        /// progress updates.
        /// </summary>
        public void EncoderErrorReceived(object sender, DataReceivedEventArgs e)
        {
            // Log all messages from ffmpeg while not live
            if(!String.IsNullOrEmpty(e.Data) && !IsLive)
                Log.Add(e.Data);

            // All data we need comes after IsLive is true
            if(e.Data != null && e.Data.IndexOf("frame=") != -1 && e.Data.IndexOf("q=") != -1 && e.Data.IndexOf("kbits/s") != -1)
            {
                // After the first progress line, later encoder output is no longer logged.
                IsLive = true;

                // Takes the text between time= and bitrate=, such as "00:01:02.50 ", which
                // TimeSpan.Parse reads as hours, minutes and seconds.
                _encoderTime = e.Data.Substring(e.Data.IndexOf("time=") + "time=".Length, e.Data.IndexOf("bitrate=") - "time=".Length - e.Data.IndexOf("time="));

                // The length is the position of fps= minus six, which matches the number's span
                // only when the line begins with frame=.
                string frames = e.Data.Substring(e.Data.IndexOf("frame=") + "frame=".Length, e.Data.IndexOf("fps=") - "frame=".Length);
                FramesEncoded = Convert.ToUInt64(frames);

                // Stream Length
                Length = TimeSpan.Parse(_encoderTime);

                if(!IsLive && _encoderlastlastoutput != null)
                {
                    // These are the data we need from the latest outputs
                    string outputtime = e.Data.Substring(e.Data.IndexOf("time=") + "time=".Length, e.Data.IndexOf("bitrate=") - "time=".Length - e.Data.IndexOf("time="));
                    string bandwidth = e.Data.Substring(e.Data.IndexOf("size=") + "size=".Length, e.Data.IndexOf("kB time=") - "size=".Length - e.Data.IndexOf("size="));

                    // And for comparison
                    string oldtime = _encoderlastlastoutput.Substring(_encoderlastlastoutput.IndexOf("time=") + "time=".Length, _encoderlastlastoutput.IndexOf("bitrate=") - "time=".Length - _encoderlastlastoutput.IndexOf("time="));
                    string oldframes = _encoderlastlastoutput.Substring(_encoderlastlastoutput.LastIndexOf("frame=") + "frame=".Length, _encoderlastlastoutput.IndexOf("fps=") - "frame=".Length);
                    string oldbandwidth = _encoderlastlastoutput.Substring(_encoderlastlastoutput.IndexOf("size=") + "size=".Length, _encoderlastlastoutput.IndexOf("kB time=") - "size=".Length - _encoderlastlastoutput.IndexOf("size="));

                    // There's a special case where the line is a final update saying what the final size of the file was.
                    if(e.Data.IndexOf("Lsize=") != -1)
                        bandwidth = e.Data.Substring(e.Data.IndexOf("Lsize=") + "Lsize=".Length, e.Data.IndexOf("kB time=") - "Lsize=".Length - e.Data.IndexOf("Lsize="));

                    TimeSpan timespan = TimeSpan.Parse(outputtime);
                    TimeSpan timedifference = TimeSpan.Parse(outputtime) - TimeSpan.Parse(oldtime);
                    CurrentFrameRate = (float)(Convert.ToUInt64(frames) - Convert.ToUInt64(oldframes)) * 1000 / Convert.ToSingle(timedifference.TotalMilliseconds);
                    CurrentBitRate = (float)(Convert.ToUInt64(bandwidth) - Convert.ToUInt64(oldbandwidth)) * 8 * 1000 / Convert.ToSingle(timedifference.TotalMilliseconds);
                    AverageFrameRate = (float)Convert.ToUInt64(frames) / Convert.ToSingle(timespan.TotalSeconds);
                    AverageBitRate = (float)(Convert.ToUInt64(bandwidth) * 8) / Convert.ToSingle(timespan.TotalSeconds);
                }

                // Final output doesn't include QIndex
                if(e.Data.IndexOf("Lsize=") == -1)
                {
                    // Invariant culture makes a value such as "28.0" read with a dot whatever the
                    // system locale.
                    string qindex = e.Data.Substring(e.Data.IndexOf("q=") + "q=".Length, e.Data.IndexOf("size=") - "q=".Length - e.Data.IndexOf("q="));
                    QIndex = Convert.ToSingle(qindex, System.Globalization.CultureInfo.InvariantCulture);
                }

                _encoderlastlastoutput = _encoderlastoutput;
                _encoderlastoutput = e.Data;
            }
        }

        /// <summary>
        /// Handles streamer stderr lines: progress lines update statistics, and most non-empty
        /// lines are logged after masking.
        /// </summary>
        public void StreamerErrorReceived(object sender, DataReceivedEventArgs e)
        {

            // All data we need comes after IsLive is true
            if(e.Data != null && e.Data.IndexOf("frame=") != -1 && e.Data.IndexOf("q=") != -1 && e.Data.IndexOf("kbits/s") != -1)
            {
                // Rates compare against the progress line from two updates earlier, so nothing is
                // computed until two lines have been stored.
                if(_lastlastoutput != null)
                {
                    // These are the data we need from the latest outputs
                    string outputtime = e.Data.Substring(e.Data.IndexOf("time=") + "time=".Length, e.Data.IndexOf("bitrate=") - "time=".Length - e.Data.IndexOf("time="));
                    string frames = e.Data.Substring(e.Data.IndexOf("frame=") + "frame=".Length, e.Data.IndexOf("fps=") - "frame=".Length);
                    string bandwidth = e.Data.Substring(e.Data.IndexOf("size=") + "size=".Length, e.Data.IndexOf("kB time=") - "size=".Length - e.Data.IndexOf("size="));

                    // And for comparison
                    string oldtime = _lastlastoutput.Substring(_lastlastoutput.IndexOf("time=") + "time=".Length, _lastlastoutput.IndexOf("bitrate=") - "time=".Length - _lastlastoutput.IndexOf("time="));
                    string oldframes = _lastlastoutput.Substring(_lastlastoutput.LastIndexOf("frame=") + "frame=".Length, _lastlastoutput.IndexOf("fps=") - "frame=".Length);
                    string oldbandwidth = _lastlastoutput.Substring(_lastlastoutput.IndexOf("size=") + "size=".Length, _lastlastoutput.IndexOf("kB time=") - "size=".Length - _lastlastoutput.IndexOf("size="));

                    // There's a special case where the line is a final update saying what the final size of the file was.
                    if(e.Data.IndexOf("Lsize=") != -1)
                        bandwidth = e.Data.Substring(e.Data.IndexOf("Lsize=") + "Lsize=".Length, e.Data.IndexOf("kB time=") - "Lsize=".Length - e.Data.IndexOf("Lsize="));

                    // With encoder time 00:01:10 and streamer time 00:01:04, the delay is 6
                    // seconds.
                    StreamDelay = TimeSpan.Parse(_encoderTime) - TimeSpan.Parse(outputtime);

                    // Enable DLL writepipe throttling
                    if(!PeltaRix.DisableThrottler)
                    {
                        // The cast drops the fractional seconds, so with a target of 3 a delay of
                        // 6 gives 3 and passes true, while 4.9 gives 1 and passes false.
                        DllHook.PipeThrottle((int)StreamDelay.TotalSeconds - TargetStreamDelay > 1);

                        if((int)StreamDelay.TotalSeconds - TargetStreamDelay > 1)
                            Log.Add("Jitter: " + ((int)StreamDelay.TotalSeconds - TargetStreamDelay) + " seconds");
                    }

                    TimeSpan timedifference = TimeSpan.Parse(outputtime) - TimeSpan.Parse(oldtime);
                    // With 300 frames now, 240 two lines back and 2000 ms between them, this gives
                    // 60 × 1000 / 2000 = 30 fps; the bit rate does the same with kB × 8, so 300 kB
                    // more over 2 s gives 1200.
                    CurrentFrameRate = (float)(Convert.ToUInt64(frames) - Convert.ToUInt64(oldframes)) * 1000 / Convert.ToSingle(timedifference.TotalMilliseconds);
                    CurrentBitRate = (float)(Convert.ToUInt64(bandwidth) - Convert.ToUInt64(oldbandwidth)) * 8 * 1000 / Convert.ToSingle(timedifference.TotalMilliseconds);
                    // The averages divide by the encoder's stream length, not by the streamer's
                    // own time.
                    AverageFrameRate = (float)Convert.ToUInt64(frames) / Convert.ToSingle(Length.TotalSeconds);
                    AverageBitRate = (float)(Convert.ToUInt64(bandwidth) * 8) / Convert.ToSingle(Length.TotalSeconds);

                    // Store Dropped Frames
                    if(CurrentFrameRate < TargetFrameRate)
                    {
                        // The shortfall is rounded to a whole count, so a target of 30 at 27.6 fps
                        // adds 2; 12 dropped out of 600 encoded gives 2%.
                        FramesDropped += Convert.ToUInt64(TargetFrameRate - CurrentFrameRate);
                        FramesDroppedPercentage = FramesDropped / (float)FramesEncoded * 100;
                    }

                    // The final size in kB, or the Lsize figure on the closing line.
                    Bandwidth = Convert.ToUInt64(bandwidth);
                }

                _lastlastoutput = _lastoutput;
                _lastoutput = e.Data;
            }

            // Lines naming Input #0 or reporting a header update failure are not logged.
            if(!String.IsNullOrEmpty(e.Data) && !e.Data.Contains("Input #0") && !e.Data.Contains("Failed to update header"))
            {
                string logdata = e.Data;
                foreach(var s in _ignoreList)
                    logdata = logdata.Replace(s, "/******");

                if(string.IsNullOrEmpty(logdata))
                    logdata = e.Data;

                Log.Add(logdata);
            }

        }

        /// <summary>
        /// Bandwidth is in kB, so 500 prints "500 KB", 1536 prints "1.5 MB" and 2048 prints "2 MB",
        /// because "#.##" drops trailing zeros.
        /// </summary>
        public string PrintBandwidth()
        {
            if(Bandwidth < 1024)
                return Bandwidth.ToString() + " KB";

            if(Bandwidth < 1024 * 1024) // 1 MB
                return (Bandwidth / 1024f).ToString("#.##") + " MB";

            return (Bandwidth / (1024f * 1024)).ToString("#.##") + " GB";
        }

        /// <summary>
        /// 45 seconds prints "45s", 75 seconds prints "1m 15s" and 3725 seconds prints "1h 02m
        /// 05s"; hours come from TotalHours, so they keep counting past 24.
        /// </summary>
        public string PrintLength()
        {
            if(Length.TotalMinutes < 1)
                return String.Format("{0}s", Length.Seconds);

            if(Length.TotalHours < 1)
                return String.Format("{0}m {1:D2}s",
                    Length.Minutes,
                    Length.Seconds);

            return String.Format("{0}h {1:D2}m {2:D2}s",
                (int)Length.TotalHours,
                Length.Minutes,
                Length.Seconds);
        }

        /// <summary>
        /// Prints, for example, "12 (2%)" or "7 (3.5%)", with at most one decimal place.
        /// </summary>
        public string PrintFrameDropped()
        {
            return FramesDropped.ToString() + " (" + FramesDroppedPercentage.ToString("0.#") + "%)";
        }
    }
}
