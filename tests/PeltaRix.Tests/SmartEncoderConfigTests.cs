/*
 * Drives the SmartForm settings wizard as real WinForms controls and reaches its private members
 * through reflection. NewWizard opens it with no settings loaded and pulls out the private
 * SettingClass it edits, so tests can see what each control writes before anything is saved. Close
 * must put those settings into the static App.Settings before disposing, then clear it again for
 * the next test. One test presses OK on first run, reloads the saved file and runs the primary
 * profile's encoder command through /usr/bin/ffmpeg; the others check that profile new, rename and
 * delete keep the session page and primary index in step, and that one edit writes only its own
 * field.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using SolnoVo;
using SolnoVo.Classes;
using SolnoVo.SmartControls;
using Xunit;
using App = SolnoVo.Classes.PeltaRix;

namespace PeltaRix.Tests
{
    public class SmartEncoderConfigTests
    {
        /// <summary>
        /// Private instance members; NonPublic also matches protected ones such as Control.OnKeyUp.
        /// </summary>
        private const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Instance;

        private static T Find<T>(Control parent, string name) where T : Control
        {
            // Searches all descendants; if no control has the name, indexing the empty result
            // throws and the test fails.
            return (T)parent.Controls.Find(name, true)[0];
        }

        // The wizard as MainForm opens it when no settings are loaded.
        private static SmartForm NewWizard(out SettingClass settings)
        {
            App.Settings = null;
            var form = new SmartForm { StartPosition = FormStartPosition.CenterScreen, ShowInTaskbar = true };
            form.Show();
            // The object the wizard edits, read straight from its private field so tests can
            // inspect it without saving.
            settings = (SettingClass)typeof(SmartForm).GetField("_settingsClass", Private).GetValue(form);
            return form;
        }

        private static void Close(SmartForm form, SettingClass settings)
        {
            // Closing with no settings would end the process (first-run cancel).
            App.Settings = App.Settings ?? settings;
            form.Dispose();
            // Cleared after disposal so a later test starts with no settings loaded.
            App.Settings = null;
        }

        [Fact]
        public void FirstRunOkWritesSettingsWhoseProfileBuildsAValidEncoderCommand()
        {
            var cwd = Environment.CurrentDirectory;
            var dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName;
            // OK writes the settings file in the current directory, so the test works in a temp
            // directory it deletes at the end.
            Environment.CurrentDirectory = dir;
            try
            {
                var wizard = NewWizard(out _);
                Find<Button>(wizard, "OkButton").PerformClick();
                wizard.Dispose();

                Assert.True(App.LoadSettings());
                // The first save of new settings runs no 1.0 -> 1.1 migration.
                Assert.False(App.Settings.Main.MinimizeToTray);
                // PrimaryEncodeProfile is an index into EncodeProfileList.
                var profile = App.Settings.EncodeProfileList[App.Settings.Session.PrimaryEncodeProfile];

                // Building a Session from the reloaded settings fills its private Encoder field
                // with the ffmpeg argument string.
                var encoder = (string)typeof(Session).GetField("Encoder", Private).GetValue(new Session(App.Settings));
                // Debian's ffmpeg has no dshow: the capture inputs become generated sources of the
                // profile's size and rate, and the pipe a one-second file.
                var args = Regex.Replace(encoder, "-f dshow -i video=\"[^\"]*\"", "-f lavfi -i testsrc=size=" + profile.Width + "x" + profile.Height + ":rate=" + profile.Framerate);
                args = Regex.Replace(args, "-f dshow -i audio=\"[^\"]*\"", "-f lavfi -i sine");
                // The pipe output becomes a one-second out.ts in the temp directory, checked for
                // content below.
                args = args.Replace(@"\\.\pipe\midpipeIN", "-t 1 out.ts");
                // Any dshow left means the command had a capture input neither pattern matched.
                Assert.DoesNotContain("dshow", args);
                var ffmpeg = new Process { StartInfo = { FileName = "/usr/bin/ffmpeg", Arguments = args, UseShellExecute = false, RedirectStandardError = true } };
                ffmpeg.Start();
                // Reading stderr to its end before WaitForExit keeps ffmpeg from blocking on a
                // full pipe buffer.
                var log = ffmpeg.StandardError.ReadToEnd();
                ffmpeg.WaitForExit();
                // The arguments and log go into the failure message, so a rejected command shows
                // why.
                Assert.True(ffmpeg.ExitCode == 0, args + "\n" + log);
                Assert.True(new FileInfo(Path.Combine(dir, "out.ts")).Length > 0);
            }
            finally
            {
                App.Settings = null;
                Environment.CurrentDirectory = cwd;
                Directory.Delete(dir, true);
            }
        }

        [Fact]
        public void NewRenameDeleteKeepTheSessionListAndPrimaryIndex()
        {
            var form = NewWizard(out var settings);
            try
            {
                var box = Find<ComboBox>(form, "EncodeProfileBox");
                // Single throws unless ControlPanel holds exactly one SmartSessionConfig among its
                // direct children.
                var session = form.Controls.Find("ControlPanel", true)[0].Controls.OfType<SmartSessionConfig>().Single();
                Find<Button>(form, "sessionAddEncodeButton").PerformClick();
                // After these clicks the list holds three profiles, as the names expected by the
                // first Delete show.
                Find<Button>(form, "NewEncodeButton").PerformClick();

                box.SelectedIndex = 1;
                box.Text = "Renamed";
                // Invoking the protected OnKeyUp lets the box handle the typed name as it would
                // after a real key press; the key itself is arbitrary.
                typeof(Control).GetMethod("OnKeyUp", Private).Invoke(box, new object[] { new KeyEventArgs(Keys.D) });
                // The last profile, index 2, is made primary so each delete below moves it
                // differently.
                settings.Session.PrimaryEncodeProfile = 2;

                // Answers Yes to each "Delete Profile?" box.
                EventHandler yes = (s, e) =>
                {
                    var ask = Application.OpenForms.OfType<DialogBox>().FirstOrDefault(d => d.Visible);
                    if (ask != null) Find<Button>(ask, "leftButton").PerformClick();
                };
                // Idle is raised while a dialog box waits for an answer; the handler clicks
                // leftButton on the first visible DialogBox and does nothing when none is open.
                Application.Idle += yes;
                try
                {
                    void Delete(int index, string[] names, int primary)
                    {
                        box.SelectedIndex = index;
                        Find<Button>(form, "DeleteEncodeButton").PerformClick();
                        // Populate is private; calling it refreshes the session page before its
                        // combo box is compared.
                        typeof(SmartSessionConfig).GetMethod("Populate", Private).Invoke(session, null);
                        var list = Find<ComboBox>(session, "sessionEncoderBox");
                        Assert.Equal(names, list.Items.Cast<string>().ToArray());
                        Assert.Equal(names, settings.EncodeProfileList.Select(p => p.Name).ToArray());
                        Assert.Equal(primary, settings.Session.PrimaryEncodeProfile);
                        Assert.Equal(primary, list.SelectedIndex);
                    }

                    // Deleting before the primary keeps it on the same profile; deleting the
                    // primary moves it into the list; deleting the last one leaves a new one.
                    Delete(0, new[] { "Renamed", "New Encode Profile 2" }, 1);
                    Delete(1, new[] { "Renamed" }, 0);
                    Delete(0, new[] { "New Encode Profile" }, 0);
                }
                finally
                {
                    // Unhooked in finally so the handler cannot answer boxes opened by later
                    // tests.
                    Application.Idle -= yes;
                }
            }
            finally
            {
                Close(form, settings);
            }
        }

        [Fact]
        public void EditingAFieldWritesOnlyThatField()
        {
            var form = NewWizard(out var settings);
            try
            {
                // As the Others page may switch every profile's audio format behind this page.
                settings.EncodeProfileList[0].AudioFormat = "MP3";
                Find<NumericUpDown>(form, "WidthBox").Value = 1920;
                Assert.Equal("1920", settings.EncodeProfileList[0].Width);
                // AudioFormat still reads "MP3", so the width change did not copy the page's other
                // control values over the profile.
                Assert.Equal("MP3", settings.EncodeProfileList[0].AudioFormat);
            }
            finally
            {
                Close(form, settings);
            }
        }
    }
}
