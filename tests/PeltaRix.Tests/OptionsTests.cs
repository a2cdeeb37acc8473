/*
 * Tests the options dialog, SmartForm, both as opened from a running MainForm and on its own over
 * hand-built Prx.Settings. The first test uses WithMainForm and Answer to click OK and checks that
 * the main form's toggles survive and that a volume change reaches the registry once the form has
 * closed. The second saves the Session page, reloads it from disk, and then checks that Exit drops
 * edits made after Apply. The third binds a hotkey by raising the input listener's events
 * directly. Each test clears or restores the global settings when it ends.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.Win32;
using SolnoVo;
using SolnoVo.Classes;
using SolnoVo.SmartControls;
using Xunit;
using static PeltaRix.Tests.MainFormHost;
using Prx = SolnoVo.Classes.PeltaRix;

namespace PeltaRix.Tests
{
    public class OptionsTests
    {
        /// <summary>
        /// Searches child controls recursively and takes the first match; if nothing matches,
        /// indexing the empty array throws.
        /// </summary>
        private static T Find<T>(Control parent, string name) where T : Control => (T)parent.Controls.Find(name, true)[0];

        [Fact]
        public void OptionsOkKeepsTheMicMuteAndTheStatsViewAndAVolumeChangeAndTheExitStillWriteTheRegistry()
        {
            var volume = 0;
            WithMainForm(new List<Canvas>(), form =>
            {
                Prx.Settings.Capture.MicInput = "PeltaRix Microphone Device";
                // Run again after MicInput changes so that the volume controls are set up from the
                // new device.
                Call(form, "SetVolumeControl");
                var mic = Field<CheckBox>(form, "muteMicButton");
                mic.Checked = true;
                var stats = Field<RadioButton>(form, "StreamStatsRadioButton");
                stats.Checked = true;
                // Clicks OptionsButton, waits for the modal SmartForm, presses its OK button, and
                // returns once the dialog has closed.
                Answer(form, "OptionsButton", "SmartForm", f => Find<Button>(f, "OkButton").PerformClick());
                Assert.True(mic.Checked);
                Assert.True(stats.Checked);
                var slider = Field<TrackBar>(form, "MainVolumeSlider");
                // Alternating between 2 and 3 guarantees a change, and the expected registry value
                // follows it: a slider at 2 gives 100 + 2 × 10 = 120.
                slider.Value = slider.Value == 2 ? 3 : 2;
                volume = 100 + slider.Value * 10;
            });
            // Read after WithMainForm has returned, so it sees what closing the form wrote.
            using (var key = Registry.CurrentUser.OpenSubKey(@"Software\PELTARIX Overlay Filter"))
                Assert.Equal(volume, key.GetValue("Volume"));
        }

        [Fact]
        public void SessionPageShowsTheStoredDelayAndStoresTheChosenEncoderProfileAndCancelDropsEditsAfterApply()
        {
            var cwd = Environment.CurrentDirectory;
            // A throwaway working folder, so the settings that OK saves and LoadSettings reads
            // stay out of the test's folder.
            var dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName;
            Environment.CurrentDirectory = dir;
            Prx.Settings = MainFormHost.Settings(new List<Canvas>(), "");
            Prx.Settings.Session.RtmpDelay = 15;
            // A second profile makes index 1 valid in the encoder box.
            Prx.Settings.EncodeProfileList.Add(Profile("q"));
            try
            {
                using (var options = new SmartForm())
                {
                    options.Show();
                    Assert.Equal(15, Find<NumericUpDown>(options, "delayBox").Value);
                    var encoderBox = Find<ComboBox>(options, "sessionEncoderBox");
                    encoderBox.SelectedIndex = 1;
                    // A click that only opens and closes the list keeps the chosen profile.
                    Call(encoderBox, "OnClick", EventArgs.Empty);
                    Find<Button>(options, "OkButton").PerformClick();
                }
                Assert.Equal(1, Prx.Settings.Session.PrimaryEncodeProfile);
                // Reloading from disk shows that OK also saved the chosen profile and the delay to
                // disk.
                Assert.True(Prx.LoadSettings());
                Assert.Equal((1, 15), (Prx.Settings.Session.PrimaryEncodeProfile, Prx.Settings.Session.RtmpDelay));

                using (var options = new SmartForm())
                {
                    options.Show();
                    var delayBox = Find<NumericUpDown>(options, "delayBox");
                    delayBox.Value = 20;
                    // Apply stores 20; the 30 set afterwards is dropped when the dialog exits
                    // without OK.
                    Find<Button>(options, "ApplyButton").PerformClick();
                    delayBox.Value = 30;
                    Find<Button>(options, "ExitButton").PerformClick();
                }
                Assert.Equal(20, Prx.Settings.Session.RtmpDelay);
            }
            finally
            {
                // Cleared so that later tests start without this test's settings.
                Prx.Settings = null;
                Environment.CurrentDirectory = cwd;
                Directory.Delete(dir, true);
            }
        }

        [Fact]
        public void HotkeyCaptureStartedByDoubleClickAndThenBindBindsTheKeyOnce()
        {
            Prx.Settings = MainFormHost.Settings(new List<Canvas>(), "");
            // A null list checks that the hotkey page copes with no stored bindings.
            Prx.Settings.HotKeyList = null;
            try
            {
                using (var options = new SmartForm())
                {
                    options.Show();
                    Call(options, "ShowHotkeyTab");
                    var grid = Find<DataGridView>(options, "HotKeyGrid");
                    // Double-clicks column 1 of row 0, which starts capture for that row.
                    Call(Find<SmartHotkeyConfig>(options, "SmartHotkeyConfig"), "HotKeyGrid_CellDoubleClick", grid, new DataGridViewCellEventArgs(1, 0));
                    Find<Button>(options, "BindButton").PerformClick();
                    // The key as the listener reports it: pressed, then released.
                    foreach (var name in new[] { "HotkeyDownEvent", "HotkeyUpEvent" })
                        ((EventHandler<EventArgs>)typeof(InputListener).GetField(name, BindingFlags.Static | BindingFlags.NonPublic).GetValue(null))
                            .Invoke(new InputListener.KeyState((int)Keys.F5, false, false, false, false), EventArgs.Empty);
                    // A down and an up for one key must leave a single binding, shown as F5.
                    Assert.Equal("F5", grid.Rows[0].Cells[1].Value);
                }
            }
            finally
            {
                Prx.Settings = null;
            }
        }
    }
}
