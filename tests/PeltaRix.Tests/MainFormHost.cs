using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using SolnoVo;
using SolnoVo.Classes;
using Xunit;
using Prx = SolnoVo.Classes.PeltaRix;

namespace PeltaRix.Tests
{
    /// <summary>
    /// Runs MainForm as the program does, on the native stand-ins (stubs/build.sh next to the test
    /// dll) under Xvfb, and reaches its private parts.
    /// </summary>
    public static class MainFormHost
    {
        public const BindingFlags Any = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;

        public static T Field<T>(object o, string name) => (T)o.GetType().GetField(name, Any).GetValue(o);

        public static void Call(object o, string name, params object[] args) => o.GetType().GetMethod(name, Any).Invoke(o, args);

        /// <summary>
        /// Pumps the UI messages until the check holds or the time is up.
        /// </summary>
        public static void Pump(Func<bool> until, int ms = 5000)
        {
            var watch = Stopwatch.StartNew();
            while (!until() && watch.ElapsedMilliseconds < ms)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        /// <summary>
        /// The complete 1280x720 profile that the Encoder page creates.
        /// </summary>
        public static EncodeProfile Profile(string name) => (EncodeProfile)typeof(SolnoVo.SmartControls.SmartEncoderConfig).GetMethod("NewProfile", BindingFlags.Static | BindingFlags.NonPublic).Invoke(null, new object[] { name });

        public static SettingClass Settings(List<Canvas> canvases, string ffmpeg) => new SettingClass
        {
            Main = new MainSettings { FfmpegLocation = ffmpeg, FileFormat = "FLV", LocalRecordingFolder = "rec" },
            Capture = new CaptureSettings { VideoAdapter = "", VideoInput = "SolnoVo", AudioInput = "None", MicInput = "None" },
            Session = new SessionSettings(),
            ServiceProfileList = new List<ServiceProfile> { new ServiceProfile { ProfileName = "custom" } },
            EncodeProfileList = new List<EncodeProfile> { Profile("p") },
            HotKeyList = new List<Hotkey>(),
            PresentationList = new List<Presentation> { new Presentation { CanvasList = canvases } },
        };

        /// <summary>
        /// The type name of the modal form the running test answers itself (see Answer).
        /// </summary>
        private static string _answered;

        /// <summary>
        /// Starts MainForm in a fresh working folder whose settings.xml holds these canvases and an
        /// ffmpeg at a custom location; runs the test, closes the form and removes the folder. Any
        /// other dialog that opens meanwhile (ffmpeg download, wizard, error box) is closed and
        /// fails the test, unless it is one of the dialogs shown ("type title") that it expects.
        /// </summary>
        public static void WithMainForm(List<Canvas> canvases, Action<MainForm> test, params string[] shown)
        {
            var cwd = Environment.CurrentDirectory;
            var dir = Path.Combine(Path.GetTempPath(), "MainFormHost-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            Environment.CurrentDirectory = dir;
            File.WriteAllText("my-ffmpeg", "");
            Prx.SaveSettings(Settings(canvases, Path.Combine(dir, "my-ffmpeg")));
            Prx.Settings = null;
            Prx.DisableUpdates = true;
            var dialogs = new List<string>();
            var guard = new System.Windows.Forms.Timer { Interval = 100 };
            guard.Tick += (s, e) =>
            {
                foreach (var f in Application.OpenForms.Cast<Form>().Where(f => f.Modal && f.GetType().Name != _answered).ToList())
                {
                    dialogs.Add(f.GetType().Name + " " + f.Text);
                    f.Close();
                }
            };
            guard.Start();
            var form = new MainForm();
            try
            {
                form.Show();
                Pump(() => false, 300);
                test(form);
            }
            finally
            {
                InputListener.HotkeyDownEvent -= (EventHandler<EventArgs>)Delegate.CreateDelegate(typeof(EventHandler<EventArgs>), form, "HotKeyDown");
                InputListener.HotkeyUpEvent -= (EventHandler<EventArgs>)Delegate.CreateDelegate(typeof(EventHandler<EventArgs>), form, "HotKeyUp");
                form.Close();
                form.Dispose();
                guard.Dispose();
                // Closing deletes the temp folder that PeltaRix.TempLocation keeps for the process.
                typeof(Prx).GetField("_tempLocation", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, null);
                Environment.CurrentDirectory = cwd;
                Directory.Delete(dir, true);
            }
            Assert.Equal(shown, dialogs);
        }

        /// <summary>
        /// Clicks the named button or menu item of the main form and answers the modal form it
        /// opens, once that form (matched by its type name) is shown.
        /// </summary>
        public static void Answer(Form owner, string control, string formType, Action<Form> answer)
        {
            _answered = formType;
            var timer = new System.Windows.Forms.Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                var f = Application.OpenForms.Cast<Form>().FirstOrDefault(o => o.GetType().Name == formType && o.Modal);
                if (f == null) return;
                timer.Stop();
                answer(f);
            };
            timer.Start();
            var target = typeof(MainForm).GetField(control, Any).GetValue(owner);
            (target as ToolStripItem)?.PerformClick();
            (target as Button)?.PerformClick();
            timer.Dispose();
            _answered = null;
        }

        /// <summary>
        /// Answers the file dialog's own form: types the file name and presses Save/Open.
        /// </summary>
        public static Action<Form> ChooseFile(string file) => f =>
        {
            var dialog = f.GetType().GetField("owner", Any).GetValue(f);
            ((ComboBox)typeof(FileDialog).GetField("fileNameComboBox", Any).GetValue(dialog)).Text = file;
            ((Button)typeof(FileDialog).GetField("openSaveButton", Any).GetValue(dialog)).PerformClick();
        };
    }
}
