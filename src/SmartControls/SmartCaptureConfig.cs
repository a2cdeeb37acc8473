/*
 * Builds the capture-device page: it binds to the Capture settings object of the SettingClass
 * passed in, creating one with default names when none exists. It fills the lists from the native
 * DllHook enumerators and restores the stored choices, or falls back to defaults. When it falls
 * back, it also writes the default to PeltaRix.Settings if that is set. The event handlers copy
 * every later UI change straight into the shared CaptureSettings object, so the caller's settings
 * change as the user edits, with no separate save step.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using SolnoVo.Classes;
using Microsoft.Win32;

namespace SolnoVo.SmartControls {
     public partial class SmartCaptureConfig : UserControl {
        /// <summary>
        /// Each default name is both a visible list entry and the value stored when a saved choice
        /// is not found, so renaming one changes what ends up in settings.
        /// </summary>
        private const string DefaultAudio = "Default Windows Playback Device";
        private const string DefaultMic = "Default Recording Device";
        private const string DefaultVideo = "SolnoVo";
        /// <summary>
        /// Same instance as settingsClass.Capture; every handler below writes into it.
        /// </summary>
        private CaptureSettings _captureSettings;

        public SmartCaptureConfig(SettingClass settingsClass, SmartForm smartForm) {
            InitializeComponent();
            // A new settings object is attached to settingsClass before defaults are filled in.
            // VideoAdapter gets an empty string because Populate reads its Length.
            if (settingsClass.Capture == null) {
                settingsClass.Capture = new CaptureSettings();
                _captureSettings = settingsClass.Capture;
                _captureSettings.VideoAdapter = "";
                _captureSettings.VideoInput = DefaultVideo;
                _captureSettings.AudioInput = DefaultAudio;
                _captureSettings.MicInput = DefaultMic;
            } else {
                _captureSettings = settingsClass.Capture;
            }
            // Runs after InitializeComponent so the controls exist and their handlers are wired;
            // selections made inside Populate therefore raise those handlers.
            Populate();
        }

        /// <summary>
        /// Fills the video, adapter, playback and microphone lists in that order, then restores the
        /// selections and the shift and push-to-talk values. Fixed entries come first: "None" at
        /// index 0 of both audio lists, and the default recording device at index 1 of MicBox.
        /// </summary>
        private void Populate() {
            VideoBox.Items.Clear();
            AudioBox.Items.Clear();
            AudioBox.Items.Add("None");
            MicBox.Items.Clear();
            MicBox.Items.Add("None");
            MicBox.Items.Add(DefaultMic);

            var devNames = new StringBuilder(1024);
            // Each native call writes '\n'-separated names into a 1024-character buffer and
            // returns a count; the buffer is split only when the count is positive.
            var videoDeviceCount = DllHook.GetDirectShowVideoDeviceNames(devNames);
            if (videoDeviceCount > 0) {
                var names = devNames.ToString().Split('\n');
                foreach (var s in names) {
                    VideoBox.Items.Add(s);
                }
            }
            if (!VideoBox.Items.Contains(DefaultVideo)) {
                MessageBox.Show(
                    "Could not find SolnoVo registered on system.\n\nPlease report this to developers and try running PeltaRixFilterReg.exe from PeltaRix/redist folder.",
                    @"PeltaRix Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            } else {
                // Moves the default video source to index 0, wherever it was enumerated.
                VideoBox.Items.Remove(DefaultVideo);
                VideoBox.Items.Insert(0, DefaultVideo);
            }
            VideoBox.Items.Remove(@"PeltaRix Overlay 2.0b5");
            var adapterNames = new StringBuilder(1024);
            var adapterCount = DllHook.GetGPUAdapterNames(adapterNames);
            if (adapterCount > 0) {
                var names = adapterNames.ToString().Split('\n');
                foreach (var s in names) {
                    videoAdapterComboBox.Items.Add(s);
                }
            }
            var audioDeviceNames = new StringBuilder(1024);
            var audioDeviceCount = DllHook.GetDirectShowAudioDeviceNames(audioDeviceNames);
            if (audioDeviceCount > 0) {
                var names = audioDeviceNames.ToString().Split('\n');
                foreach (var s in names) {
                    AudioBox.Items.Add(s);
                }
            }
            if (!AudioBox.Items.Contains(@"DirectSound Capture Device")) {
                MessageBox.Show(
                    "Could not find DirectSound Capture Device registered on system.\n\nPlease report this to developers.",
 @"PeltaRix Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            } else {
                // Swaps the DirectSound entry for the friendlier default label right after "None".
                // For example, None, DirectSound Capture Device, X becomes None, X after the
                // removal, then None, Default Windows Playback Device, X after the insert.
                AudioBox.Items.Remove(@"DirectSound Capture Device");
                AudioBox.Items.Insert(1, DefaultAudio);
            }
            // Checked after the swap; this device is only dropped from the playback list, with
            // nothing put in its place.
            if (!AudioBox.Items.Contains(@"PeltaRix Microphone Device")) {
                MessageBox.Show(
"Could not find PeltaRix Microphone Device registered on system.\n\nPlease report this to developers and try running PeltaRixFilterReg.exe from PeltaRix/redist folder.",
                    @"PeltaRix Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            } else {
                AudioBox.Items.Remove(@"PeltaRix Microphone Device");
            }

            var audioEndpoints = new StringBuilder(1024);
            var endpointCount = DllHook.GetAudioCaptureEndpoints(audioEndpoints);
            if (endpointCount > 0) {
                var names = audioEndpoints.ToString().Split('\n');
                foreach (var s in names) {
                    // Endpoints follow "None" and the default device, so the n-th endpoint
                    // (counting from 0) sits at index n+2. For example, the second endpoint has
                    // index 3, and that index later becomes MicId.
                    MicBox.Items.Add(s);
                }
            } else {
                // With no endpoints enumerated, only "None" is left, and the fallback below then
                // selects it.
                MicBox.Items.Remove(DefaultMic);
            }

            // A stored name is selected only when an entry equals it; any other name falls back to
            // the first entry.
            if (_captureSettings.VideoAdapter.Length > 0 && videoAdapterComboBox.Items.Contains(_captureSettings.VideoAdapter)) {
                videoAdapterComboBox.SelectedItem = _captureSettings.VideoAdapter;
            } else {
                // With no adapter names returned the combo box is empty and nothing is selected.
                if (videoAdapterComboBox.Items.Count > 0) {
                    videoAdapterComboBox.SelectedIndex = 0;
                }
                if (PeltaRix.Settings != null) {
                    PeltaRix.Settings.Capture.VideoAdapter = "";
                }
            }
            // On a freshly cleared list, setting SelectedItem moves the index off -1 and raises
            // VideoBox_SelectedIndexChanged, which copies the choice into _captureSettings. The
            // fallback branch also updates PeltaRix.Settings.
            if (VideoBox.Items.Contains(_captureSettings.VideoInput)) {
                VideoBox.SelectedItem = _captureSettings.VideoInput;
            } else {
                VideoBox.SelectedItem = DefaultVideo;
                if (PeltaRix.Settings != null) {
                    PeltaRix.Settings.Capture.VideoInput = DefaultVideo;

                }
            }
            if (AudioBox.Items.Contains(_captureSettings.AudioInput)) {
                AudioBox.SelectedItem = _captureSettings.AudioInput;
            } else {
                AudioBox.SelectedItem = DefaultAudio;
                if (PeltaRix.Settings != null) {
                    PeltaRix.Settings.Capture.AudioInput = DefaultAudio;

                }
            }

            if (MicBox.Items.Contains(_captureSettings.MicInput)) {
                MicBox.SelectedItem = _captureSettings.MicInput;
            } else {
                // Without endpoints the default device was removed above, so "None" is chosen.
                MicBox.SelectedItem = MicBox.Items.Contains(DefaultMic) ? DefaultMic : "None";
                if (PeltaRix.Settings != null) {
                    PeltaRix.Settings.Capture.MicInput = MicBox.SelectedItem.ToString();
                    PeltaRix.Settings.Capture.MicId = MicBox.SelectedIndex;
                    // The registry MicId mirrors the fallback selection so the filter side reads
                    // the same index; the key is opened by its full path, so no handle on the
                    // Software key is left open, and created when it does not exist yet.
                    RegistryKey key = Registry.CurrentUser.OpenSubKey("Software\\PELTARIX Overlay Filter", true);
                    if (key == null) {
                        key = Registry.CurrentUser.CreateSubKey("Software\\PELTARIX Overlay Filter");
                    }
                    key.SetValue("MicId", MicBox.SelectedIndex, RegistryValueKind.DWord);
                    // Flushed, not closed, so MainForm's own handle on the key stays usable.
                    key.Flush();
                }
            }
            // The designer limits the three shift boxes to -1000..1000 ms. A stored shift outside
            // that range makes the Value setter throw ArgumentOutOfRangeException.
            VideoShiftBox.Value = _captureSettings.VideoShift;
            AudioShiftBox.Value = _captureSettings.AudioShift;
            MicShiftBox.Value = _captureSettings.MicShift;
            PushToTalkBox.Checked = _captureSettings.PushToTalk;
        }

        /// <summary>
        /// VideoBox starts disabled and hidden. Picking any source other than the default enables
        /// it, and nothing here disables it again.
        /// </summary>
        private void VideoBox_SelectedIndexChanged(object sender, EventArgs e) {
            _captureSettings.VideoInput = VideoBox.SelectedItem.ToString();
            if (_captureSettings.VideoInput != DefaultVideo) {
                VideoBox.Enabled = true;
            }
        }

        /// <summary>
        /// "None" disables only the playback time-shift controls. The displayed text, including
        /// "None", is what gets stored.
        /// </summary>
        private void AudioBox_SelectedIndexChanged(object sender, EventArgs e) {
            label18.Enabled = AudioBox.SelectedItem.ToString() != "None";
            label27.Enabled = AudioBox.SelectedItem.ToString() != "None";
            AudioShiftBox.Enabled = AudioBox.SelectedItem.ToString() != "None";
            _captureSettings.AudioInput = AudioBox.SelectedItem.ToString();
        }

        /// <summary>
        /// MicId is the list index, following the layout set up in Populate: "None" gives 0 and the
        /// default recording device gives 1. Choosing "None" also disables push-to-talk.
        /// </summary>
        private void MicBox_SelectedIndexChanged(object sender, EventArgs e) {
            label24.Enabled = MicBox.SelectedItem.ToString() != "None";
            label28.Enabled = MicBox.SelectedItem.ToString() != "None";
            MicShiftBox.Enabled = MicBox.SelectedItem.ToString() != "None";
            PushToTalkBox.Enabled = MicBox.SelectedItem.ToString() != "None";
            _captureSettings.MicId = MicBox.SelectedIndex;
            _captureSettings.MicInput = MicBox.SelectedItem.ToString();
        }


        /// <summary>
        /// Also raised by the assignment in Populate when the value differs, which writes the
        /// stored value back unchanged.
        /// </summary>
        private void VideoShiftBox_ValueChanged(object sender, EventArgs e) {
            _captureSettings.VideoShift = Convert.ToInt32(VideoShiftBox.Value);
        }

        private void AudioShiftBox_ValueChanged(object sender, EventArgs e) {
            _captureSettings.AudioShift = Convert.ToInt32(AudioShiftBox.Value);
        }


        private void MicShiftBox_ValueChanged(object sender, EventArgs e) {
            _captureSettings.MicShift = Convert.ToInt32(MicShiftBox.Value);
        }

        private void PushToTalkBox_CheckedChanged(object sender, EventArgs e) {
            _captureSettings.PushToTalk = PushToTalkBox.Checked;
        }

        /// <summary>
        /// The displayed adapter name is stored. If that name is later no longer enumerated,
        /// Populate falls back to the first adapter and clears the name in PeltaRix.Settings.
        /// </summary>
        private void videoAdapterComboBox_SelectedIndexChanged(object sender, EventArgs e) {
            _captureSettings.VideoAdapter = videoAdapterComboBox.SelectedItem.ToString();
        }
    }
}
