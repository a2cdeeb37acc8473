/*
 * Builds and runs a two-stage FFmpeg pipeline from the saved settings. The constructor does no
 * launching: it turns the encode profile, capture inputs and active service profiles into two
 * FFmpeg argument strings and one TCPRelay per active service. The encoder captures DirectShow
 * inputs and writes MPEG-TS to the midpipeIN named pipe. The streamer reads midpipeOUT and fans
 * out to a local file and to each relay's local RTMP port. Start connects the relays and launches
 * both processes as async loops. Stop, Kill and the processes' own exits reach those loops only
 * through the shared public flags, which each loop checks once per second.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Text;
using System.Threading.Tasks;

namespace SolnoVo.Classes
{
    public class Session
    {
        public SessionInfo Info;
        /// <summary>
        /// These public flags are polled by the RunEncoder and RunStreamer loops. FailFlag ends up
        /// set when a process fails to start or exits while neither StopFlag nor KillFlag is set.
        /// </summary>
        public bool KillFlag = false;
        public bool FailFlag = false;
        public bool StopFlag = false;
        private String Encoder = String.Empty;
        private String Streamer = String.Empty;
        private bool Record;
        private string FFmpegLocation;
        private int Delay;
        /// <summary>
        /// Set only after the matching Process.Start succeeds, so IsBusy never reads HasExited on a
        /// process that was never started, which would throw.
        /// </summary>
        private bool EncoderFlag = false;
        private bool StreamerFlag = false;
        /// <summary>
        /// Holds one relay per active service profile, in profile order. Each relay's index is its
        /// position in this list, and the streamer's outputs follow the same order.
        /// </summary>
        private List<TCPRelay> RelayList = new List<TCPRelay>();
        /// <summary>
        /// Created up front so Kill can call Kill on them even before the run methods start them.
        /// </summary>
        private Process EncoderProcess = new Process(), StreamerProcess = new Process();


        /// <summary>
        /// Reads the primary encode and service profiles and calls PipeStart with the encode width
        /// and height. It may overwrite settings.Capture.MicInput and AudioInput with "None", so
        /// the caller's settings object is changed.
        /// </summary>
        public Session(SettingClass settings)
        {
            Record = settings.Session.RecordLocal;

            EncodeProfile encodeProfile = settings.EncodeProfileList[settings.Session.PrimaryEncodeProfile];
            ServiceProfile primaryService = settings.ServiceProfileList[settings.Session.PrimaryServiceProfile];

            DllHook.PipeStart(Convert.ToInt32(encodeProfile.Width),Convert.ToInt32(encodeProfile.Height));

            StringBuilder sb = new StringBuilder(1024);
            DllHook.GetAudioCaptureEndpoints(sb);
            String[] audioCaptureDevices = sb.ToString().Split('\n');
            // The endpoint list is split on newlines. If any entry is empty, the mic is treated as
            // absent. An empty result string splits into one empty entry, so no endpoints also
            // means "None".
            foreach(String device in audioCaptureDevices) if (device=="") {settings.Capture.MicInput="None"; break;}

            sb = new StringBuilder(1024);
            DllHook.GetDirectShowAudioDeviceNames(sb);
            String[] audioDevices = sb.ToString().Split('\n');
            foreach (String device in audioDevices) if (device == "") { settings.Capture.AudioInput = "None"; break; }

            // Inner double quotes are backslash-escaped so the device names stay inside the quoted
            // video= and audio= arguments.
            string videoInput = settings.Capture.VideoInput.Replace("\"", "\\\"");
            string audioInput = settings.Capture.AudioInput.Replace("\"", "\\\"");
            string micInput = settings.Capture.MicInput.Replace("\"", "\\\"");

            // Two frame durations in milliseconds, added to the audio offsets. At 30 fps,
            // 1000/30*2 = 66.67, which truncates to 66 ms.
            int audioDelay = (int)(1000f / Convert.ToInt32(encodeProfile.Framerate) * 2f);


            //ENCODER CODE
            FFmpegLocation = settings.Main.FfmpegLocation;
            if (FFmpegLocation == null || FFmpegLocation.Length == 0) FFmpegLocation = Global.FFmpeg;
            Encoder = "-y";
            // Shifts are stored in milliseconds and -itsoffset takes seconds, so a VideoShift of
            // 250 becomes 0.25.
            Encoder += " -itsoffset " + (Convert.ToSingle(settings.Capture.VideoShift) / 1000f);
            Encoder += " -f dshow -i video=\"" + videoInput + "\"";
            Encoder += " -itsoffset " + (Convert.ToSingle(settings.Capture.AudioShift + audioDelay) / 1000f);
            // The default playback choice maps to the DirectSound capture device. "None" adds no
            // audio input at all.
            if (audioInput == "Default Windows Playback Device")
                Encoder += " -f dshow -i audio=\"DirectSound Capture Device\"";
            else if (audioInput != "None")
                Encoder += " -f dshow -i audio=\"" + audioInput + "\"";
            // When both audio and mic are present, amix merges the two into one track.
            // duration=first ends the mix with the first audio input.
            if (micInput != "None" && audioInput != "None")
            {
                Encoder += " -itsoffset " + (Convert.ToSingle(settings.Capture.MicShift + audioDelay) / 1000f);
                Encoder += " -f dshow -i audio=\"PeltaRix Microphone Device\" -filter_complex amix=inputs=2:duration=first:dropout_transition=2";
            }
            else if (micInput != "None")
                Encoder += " -f dshow -i audio=\"PeltaRix Microphone Device\"";
            // The size is forced only for real capture devices; the SolnoVo input is already
            // sized by PipeStart above.
            if (videoInput != "SolnoVo")
                Encoder += " -s " + encodeProfile.Width + "x" + encodeProfile.Height;
            // "Default" means veryfast. Any other preset name is lowercased and passed straight to
            // libx264.
            if (encodeProfile.EncodePreset == "Default") Encoder += " -vcodec libx264 -preset veryfast";
            else Encoder += " -vcodec libx264 -preset " + encodeProfile.EncodePreset.ToLower();
            // Min, max and buffer size all equal the video bitrate in kbit/s, which constrains the
            // rate in both CBR and VBR modes.
            Encoder += " -minrate " + encodeProfile.VideoBitrate + "k";
            Encoder += " -maxrate " + encodeProfile.VideoBitrate + "k";
            Encoder += " -bufsize " + encodeProfile.VideoBitrate + "k";
            if (encodeProfile.BitrateMode == "CBR")
            {
                Encoder += " -b " + encodeProfile.VideoBitrate + "k";
                Encoder += " -x264opts nal-hrd=cbr";
            }
            // The audio options are kept apart because the streamer re-adds them when it must
            // re-encode AAC audio. The codec is chosen only when some audio input exists.
            string audioopts = String.Empty;
            if (micInput != "None" || audioInput != "None")
            {
                if (encodeProfile.AudioFormat == "AAC") audioopts += " -acodec aac -strict experimental";
                else if (encodeProfile.AudioFormat == "MP3") audioopts += " -acodec libmp3lame";
            }
            // Audio bitrate, channel count and the 44100 Hz sample rate are appended even when no
            // audio input was added.
            audioopts += " -ab " + encodeProfile.AudioBitrate + "k";
            if (encodeProfile.Channels == "Stereo") audioopts += " -ac 2"; else audioopts += " -ac 1";
            audioopts += " -ar 44100";
            Encoder += audioopts;
            // GOP length is two seconds of frames, so 30 fps gives -g 60.
            Encoder += " -g " + (Convert.ToInt32(encodeProfile.Framerate) * 2).ToString();
            // In VBR mode, quality maps inversely to CRF: a Quality of 10 gives -crf 23, and
            // higher quality means a lower CRF.
            if (encodeProfile.BitrateMode == "VBR")
                Encoder += " -crf " + (33 - Convert.ToInt16(encodeProfile.Quality));
            // Expert options go after the codec and rate settings but before -vsync, -r and the
            // output, so they apply to this output.
            if (encodeProfile.ExpertMode)
                if (encodeProfile.FFmpegOptions != null && encodeProfile.FFmpegOptions.Length != 0)
                    Encoder += " " + encodeProfile.FFmpegOptions;
            Encoder += " -vsync cfr -r " + encodeProfile.Framerate;
            // The escaped string resolves to the named pipe path \\.\pipe\midpipeIN.
            Encoder += " -f mpegts \\\\.\\pipe\\midpipeIN";
            //ENCODER CODE END

            //STREAM CODE
            Delay = settings.Session.RtmpDelay;

            // -re makes FFmpeg read its input at native frame rate, and it is added only when a
            // stream delay is configured.
            if (Delay > 0) Streamer += "-re ";
            Streamer += "-y -i \\\\.\\pipe\\midpipeOUT";

            //LOCAL RECORDING
            if (Record)
            {
                // The local recording is the streamer's first output. Video is copied without
                // re-encoding. AAC audio is re-encoded with the same options as the encoder, and
                // other audio formats are copied.
                Streamer += " -vcodec copy";
                if (encodeProfile.AudioFormat == "AAC") Streamer += audioopts;
                else Streamer += " -acodec copy";
                Streamer += " -vsync cfr -r " + encodeProfile.Framerate;
                // MKV needs FFmpeg's "matroska" muxer name. Other formats are passed lowercased as
                // the muxer name and also used as the file extension.
                if (settings.Main.FileFormat == "MKV") Streamer += " -f matroska \"";
                else Streamer += " -f " + settings.Main.FileFormat.ToLower() + " \"";
                // Builds the output path as the base folder, then an optional profile subfolder,
                // then an optional date subfolder. Each part ends with a backslash.
                string outputFolder = settings.Main.LocalRecordingFolder + "\\";
                if (settings.Main.RecordByProfile)
                {
                    if (settings.Main.RecordProfileName=="(Primary)")
                        outputFolder += primaryService.ProfileName + "\\";
                    else
                        outputFolder += settings.Main.RecordProfileName + "\\";
                }
                if (settings.Main.RecordByDate)
                    outputFolder += DateTime.Now.ToString(settings.Main.RecordDateFormat) + "\\";

                // The file name carries a second-resolution timestamp, and the whole path is
                // closed in the quote opened after the -f option.
                Streamer += outputFolder + "PeltaRix-" + DateTime.Now.ToString("yyyy-MM-dd_HH-mm-ss") + "." + settings.Main.FileFormat.ToLower() + "\"";
            }

            // GLOBAL FRAME THROTTLER
            PeltaRix.DisableThrottler = !encodeProfile.DropFrames;
            if (PeltaRix.DisableThrottler)
                Log.Add("Frame Throttler: Disabled", false);
            else
                Log.Add("Frame Throttler: Enabled", false);

            //BUILD STREAM HERE
            foreach (ServiceProfile serviceProfile in settings.ServiceProfileList)
            {
                // Only active profiles get a relay and an output. With no active profiles and no
                // recording, the streamer has no outputs at all.
                if (serviceProfile.Active)
                {
                    // The relay is given the list count before adding, so the first relay gets 0,
                    // the second 1, and so on.
                    RelayList.Add(new TCPRelay(serviceProfile.Rtmpurl, RelayList.Count));
                    // OutputType 0 sends audio and video, 1 sends video only, and 2 sends audio
                    // only. Any other value adds no codec options, but the output URL is still
                    // added.
                    switch (serviceProfile.OutputType)
                    {
                        case 0:
                            Streamer += " -vcodec copy";
                            if (encodeProfile.AudioFormat == "AAC") Streamer += audioopts;
                            else Streamer += " -acodec copy";
                            break;
                        case 1:
                            Streamer += " -vcodec copy -an";
                            break;
                        case 2:
                            Streamer += " -vn";
                            if (encodeProfile.AudioFormat == "AAC") Streamer += audioopts;
                            else Streamer += " -acodec copy";
                            break;
                    }
                    // Each output targets its own relay's random local port and path, read from
                    // the relay just added.
                    Streamer += " -f flv rtmp://127.0.0.1:" + RelayList.Last().randomport + RelayList.Last().path;
                }
            }

            // SessionInfo gets the relay paths in the same order as RelayList, plus the target
            // frame rate and delay.
            List<String> targetPaths = new List<string>();
            foreach (TCPRelay relay in RelayList) targetPaths.Add(relay.path);
            Info = new SessionInfo(targetPaths);
            Info.TargetFrameRate = Convert.ToInt16(encodeProfile.Framerate);
            Info.TargetStreamDelay = Delay;


        }

        /// <summary>
        /// Relays connect before any process starts. Both run methods are async void, so Start
        /// returns once each reaches its first await, and the two then run side by side.
        /// </summary>
        public void Start()
        {
            Log.Add("STARTING SESSION", false);
            foreach (TCPRelay relay in RelayList) relay.Connect();
            RunEncoder();
            RunStreamer();
        }

        /// <summary>
        /// This asks for a graceful end: the encoder loop sees StopFlag and sends 'q' to FFmpeg.
        /// PipeStop is called right away, without waiting for either process.
        /// </summary>
        public void Stop()
        {
            Log.Add("STOPPING SESSION", false);
            StopFlag = true;
            DllHook.PipeStop();
        }

        /// <summary>
        /// KillFlag and PipeKill are used only while a process is still running. Both processes are
        /// then killed directly either way. An unstarted or already exited process throws
        /// InvalidOperationException, which is caught and logged.
        /// </summary>
        public void Kill()
        {
            Log.Add("KILLING SESSION", false);
            if (IsBusy())
            {
                KillFlag = true;
                DllHook.PipeKill();
            }
            try
            {
                EncoderProcess.Kill();
            }
            catch (InvalidOperationException be)
            {
                Log.Add("Invalid Operation while trying to kill FFmpeg (in): " + be, false);
            }
            catch (System.ComponentModel.Win32Exception be)
            {
                Log.Add("Win32Exception while trying to kill FFmpeg (in): " + be, false);
            }
            try
            {
                StreamerProcess.Kill();
            }
            catch (InvalidOperationException be)
            {
                Log.Add("Invalid Operation while trying to kill FFmpeg (out): " + be, false);
            }
            catch (System.ComponentModel.Win32Exception be)
            {
                Log.Add("Win32Exception while trying to kill FFmpeg (out): " + be, false);
            }
        }

        /// <summary>
        /// True while either process has started and not yet exited. It is false before Start and
        /// after both processes end.
        /// </summary>
        public bool IsBusy()
        {
            if (EncoderFlag && !EncoderProcess.HasExited) return true;
            if (StreamerFlag && !StreamerProcess.HasExited) return true;
            return false;
        }

        /// <summary>
        /// Launches the encoder, then polls it every second until it exits. Any exception from the
        /// start or the loop ends up in the catch.
        /// </summary>
        private async void RunEncoder() //PIN TO PELTARIX
        {
            EncoderProcess.StartInfo.FileName = FFmpegLocation;
            EncoderProcess.StartInfo.Arguments = Encoder;
            EncoderProcess.StartInfo.CreateNoWindow = true;
            EncoderProcess.StartInfo.UseShellExecute = false;
            EncoderProcess.StartInfo.RedirectStandardInput = true;
            EncoderProcess.StartInfo.RedirectStandardError = true;
            // FFmpeg writes its progress and errors to stderr. Each line is passed to Info, and
            // BeginErrorReadLine below is what starts that reading.
            EncoderProcess.ErrorDataReceived += new DataReceivedEventHandler(Info.EncoderErrorReceived);
            EncoderProcess.StartInfo.Verb = "runas";
            try
            {
                EncoderProcess.Start();
                EncoderProcess.PriorityClass = ProcessPriorityClass.AboveNormal;
                EncoderProcess.BeginErrorReadLine();
                Log.Add("ENCODER STARTED", false);
                EncoderFlag = true;
                // While StopFlag stays set, 'q' is written again on every pass until FFmpeg exits.
                while (!EncoderProcess.HasExited)
                {
                    if (KillFlag)
                    {
                        Log.Add("KILLING ENCODER", false);
                        EncoderProcess.Kill();
                    }
                    // StandardInput is redirected above so that 'q' can be written here. FFmpeg
                    // ends its run cleanly when it reads 'q' on stdin.
                    if (StopFlag) EncoderProcess.StandardInput.Write('q');
                    await Task.Delay(1000);
                }
            }
            catch (Exception)
            {
                // Reached when the process fails to start or an error occurs while polling. Both
                // cases mark the session as failed.
                FailFlag = true;
                Log.Add("ENCODER FAILED TO START", false);
            }
            Log.Add("ENCODER STOPPED", false);

            // An exit with neither stop nor kill requested counts as a failure.
            if (!StopFlag && !KillFlag) FailFlag = true;
        }

        private async void RunStreamer() //PELTARIX TO RTMP
        {
            // The streamer starts Delay-5 seconds after the encoder, so a delay of 5 or less adds
            // no wait. A stop while waiting closes the relays, as the streamer never starts.
            if (Delay > 5) for (int i = 0; i < Delay - 5; i++)
                {
                    if (StopFlag)
                    {
                        foreach (TCPRelay relay in RelayList) relay.Disconnect();
                        return;
                    }
                    await Task.Delay(1000);
                }
            // Standard input is not redirected here, so a stop reaches the streamer only through
            // the pipe closing, not through 'q'.
            StreamerProcess.StartInfo.FileName = FFmpegLocation;
            StreamerProcess.StartInfo.Arguments = Streamer;
            StreamerProcess.StartInfo.CreateNoWindow = true;
            StreamerProcess.StartInfo.UseShellExecute = false;
            StreamerProcess.StartInfo.RedirectStandardError = true;
            StreamerProcess.ErrorDataReceived += new DataReceivedEventHandler(Info.StreamerErrorReceived);
            StreamerProcess.StartInfo.Verb = "runas";
            try
            {
                StreamerProcess.Start();
                StreamerProcess.PriorityClass = ProcessPriorityClass.AboveNormal;
                StreamerProcess.BeginErrorReadLine();
                Log.Add("STREAMER STARTED", false);
                StreamerFlag = true;
                while (!StreamerProcess.HasExited)
                {
                    if (KillFlag)
                    {
                        Log.Add("KILLING STREAMER", false);
                        StreamerProcess.Kill();
                    }
                    await Task.Delay(1000);
                }
            }
            catch (Exception) {
                FailFlag = true;
                Log.Add("STREAMER FAILED TO START", false);
            }
            Log.Add("STREAMER STOPPED", false);

            // Relays are released once the streamer ends for any reason: normal exit, kill or a
            // start failure.
            foreach (TCPRelay relay in RelayList)
                relay.Disconnect();

            // As with the encoder, an exit that nobody asked for sets FailFlag.
            if (!StopFlag && !KillFlag) FailFlag = true;
        }

    }
}
