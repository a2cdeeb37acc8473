using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using SolnoVo;
using SolnoVo.Classes;
using Xunit;

namespace PeltaRix.Tests
{
    public class RegionSelectTests
    {
        private const BindingFlags Any = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;

        // Runs body on a MainForm loaded on the renderer stand-in, in its own working directory
        // with a 1280x720 encode profile and one empty canvas; closes it the program's own way.
        private static void WithMainForm(Action<MainForm> body)
        {
            var oldDir = Environment.CurrentDirectory;
            var dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(Path.Combine(dir, "ffmpeg", "bin"));
            File.WriteAllText(Path.Combine(dir, "ffmpeg", "bin", "ffmpeg.exe"), "");
            Environment.CurrentDirectory = dir;
            SolnoVo.Classes.PeltaRix.DisableUpdates = true;
            // An earlier MainForm's exit deletes the temp folder this static path points into.
            Directory.CreateDirectory(SolnoVo.Classes.PeltaRix.TempLocation);
            SolnoVo.Classes.PeltaRix.SaveSettings(new SettingClass
            {
                Main = new MainSettings { LocalRecordingFolder = dir },
                Capture = new CaptureSettings { VideoInput = "SolnoVo", VideoAdapter = "", AudioInput = "None", MicInput = "None" },
                Session = new SessionSettings(),
                ServiceProfileList = new List<ServiceProfile>(),
                EncodeProfileList = new List<EncodeProfile> { new EncodeProfile { Name = "p", Width = "1280", Height = "720", Framerate = "30" } },
                HotKeyList = new List<Hotkey>(),
                PresentationList = new List<Presentation> { new Presentation { CanvasList = new List<Canvas> { new Canvas { CanvasName = "c", LayerList = new List<BaseLayer>() } } } },
            });
            var form = new MainForm();
            try
            {
                form.Show();
                Application.DoEvents();
                body(form);
            }
            finally
            {
                form.Close();
                form.Dispose();
                Environment.CurrentDirectory = oldDir;
                Directory.Delete(dir, true);
            }
        }

        // Clicks the named button or menu item of the main form and answers the modal form it
        // opens, once that form (matched by its type name) is shown.
        private static void Answer(Form owner, string control, string formType, Action<Form> answer)
        {
            var timer = new Timer { Interval = 100 };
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
        }

        private static List<BaseLayer> Layers(MainForm form)
        {
            return (List<BaseLayer>)typeof(MainForm).GetField("_layerListInstance", Any).GetValue(form);
        }

        private static void Mouse(Form f, string handler, int x, int y)
        {
            typeof(Control).GetMethod(handler, Any).Invoke(f, new object[] { new MouseEventArgs(MouseButtons.Left, 1, x, y, 0) });
        }

        [Fact]
        public void RegionDraggedOutInModeZeroBecomesACaptureLayerWithItsEdgesAndRatios()
        {
            WithMainForm(form =>
            {
                var origin = SystemInformation.VirtualScreen.Location;
                Answer(form, "QuickRegionButton", "RegionSelectForm", f =>
                {
                    Mouse(f, "OnMouseDown", 300, 250);
                    Mouse(f, "OnMouseMove", 200, 150);
                    Mouse(f, "OnMouseUp", 100, 90);
                    ((Button)f.Controls.Find("okButton", true)[0]).PerformClick();
                });

                var layer = Assert.IsType<CaptureLayer>(Layers(form)[0]);
                Assert.Equal(new[] { origin.X + 100, origin.Y + 90, origin.X + 300, origin.Y + 250 }, new[] { layer.Left, layer.Top, layer.Right, layer.Bot });
                Assert.Equal(2, layer.CaptureType);
                Assert.Equal(200f / 1280, layer.WRatio, 4);
                Assert.Equal(160f / 200, layer.HRatio, 4);
            });
        }

        [Fact]
        public void QuickTextLayerKeepsItsTextAndSizeThroughExportAndImport()
        {
            WithMainForm(form =>
            {
                var file = Path.Combine(Environment.CurrentDirectory, "presentation.xml");
                Answer(form, "QuickTextButton", "DialogBox", f =>
                {
                    f.Controls.Find("inputTextBox", true)[0].Text = "hello quick";
                    ((Button)f.Controls.Find("leftButton", true)[0]).PerformClick();
                });
                int x, y, width, height; bool visible, locked; float alpha;
                DllHook.GetLayerOptions(0, out x, out y, out width, out height, out visible, out locked, out alpha);

                // The file dialog's own form: type the file name and press Save/Open.
                Action<Form> chooseFile = f =>
                {
                    var dialog = f.GetType().GetField("owner", Any).GetValue(f);
                    ((ComboBox)typeof(FileDialog).GetField("fileNameComboBox", Any).GetValue(dialog)).Text = file;
                    ((Button)typeof(FileDialog).GetField("openSaveButton", Any).GetValue(dialog)).PerformClick();
                };
                Answer(form, "exportPresentationToolStripMenuItem1", "DialogForm", chooseFile);
                // Changed in memory, so only the imported file can give the text back.
                ((TextLayer)Layers(form)[0]).Source = "";
                Answer(form, "importPresentationToolStripMenuItem1", "DialogForm", chooseFile);
                // A renderer restart places the imported layers from their stored ratios.
                typeof(MainForm).GetMethod("StopRenderer", Any).Invoke(form, null);
                typeof(MainForm).GetMethod("StartRenderer", Any).Invoke(form, null);

                var layer = Assert.IsType<TextLayer>(Layers(form)[0]);
                Assert.Equal("hello quick", layer.Source);
                Assert.NotEqual(0, width);
                Assert.Equal(new[] { width, height }, new[] { layer.Width, layer.Height });
            });
        }
    }
}
