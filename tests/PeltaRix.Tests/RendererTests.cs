/*
 * Runs MainForm against the native renderer library on an X display and checks that the form's
 * lists and the renderer's layer state stay aligned through startup, reordering, deletion,
 * fitting, hiding, preview dragging, hotkeys, renaming and import. Real pointer and key input is
 * sent with xdotool, while other actions call MainForm's private handlers through the host
 * helpers. AssertInStep is the shared check: it compares layer names, then each layer's position,
 * size and visibility against DllHook.GetLayerOptions for the same index. The last test builds the
 * capture settings page on its own and inspects its device lists.
 */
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
using SolnoVo.SmartControls;
using Xunit;
using static PeltaRix.Tests.MainFormHost;
using Prx = SolnoVo.Classes.PeltaRix;

namespace PeltaRix.Tests
{
    // MainForm on the native stand-ins (stubs/build.sh next to the test dll), under Xvfb.
    public class RendererTests
    {
        /// <summary>
        /// Blocks until xdotool exits, so each input event has been sent before the test goes on.
        /// </summary>
        private static void Xdotool(string args) => Process.Start(new ProcessStartInfo("xdotool", args) { UseShellExecute = false }).WaitForExit();

        /// <summary>
        /// Source doubles as the shown text; YRatio 0 puts the layer at the top, and with HRatio
        /// 0.5 the height is half the width, e.g. WRatio 0.125 on a 1280 output gives 160 by 80.
        /// </summary>
        private static TextLayer Text(string name, float x, float w) =>
            new TextLayer { LayerName = name, LayerType = "Text", Source = name, XRatio = x, YRatio = 0, WRatio = w, HRatio = 0.5f };

        // The renderer's layers of the edited canvas match the program's list, index by index.
        private static void AssertInStep(MainForm form, params string[] names)
        {
            var list = Field<List<BaseLayer>>(form, "_layerListInstance");
            Assert.Equal(names, list.Select(l => l.LayerName));
            for (var i = 0; i < list.Count; i++)
            {
                // Renderer index i is compared with list index i, so a reorder that updates only
                // one side fails here.
                DllHook.GetLayerOptions(i, out var x, out var y, out var w, out var h, out bool visible);
                Assert.Equal((list[i].X, list[i].Y, list[i].Width, list[i].Height, list[i].Visible), (x, y, w, h, visible));
            }
        }

        [Fact]
        public void StartLoadsTheDefaultPresentationAndStartsTheRendererWithoutAskingForFFmpeg()
        {
            WithMainForm(new List<Canvas>(), form =>
            {
                Assert.True(File.Exists("SolnoVolog.txt"));
                // The canvas list passed in is empty, yet one canvas shows, so it came from the
                // default presentation.
                Assert.Equal(1, Field<ListBox>(form, "CanvasListBox").Items.Count);
                var layer = (CaptureLayer)Assert.Single(Field<List<BaseLayer>>(form, "_layerListInstance"));
                Assert.Equal((0, 0, 1280), (layer.X, layer.Y, layer.Width));
                AssertInStep(form, layer.LayerName);
            });
        }

        [Fact]
        public void ReorderDeleteFitAndHideKeepTheListsAndTheRendererInStep()
        {
            var canvases = new List<Canvas>
            {
                new Canvas { CanvasName = "one", LayerList = new List<BaseLayer> { Text("A", 0.1f, 0.5f), Text("B", 0.2f, 0.25f), Text("C", 0.3f, 0.125f) } },
                new Canvas { CanvasName = "two", LayerList = new List<BaseLayer> { Text("D", 0, 1) } },
            };
            WithMainForm(canvases, form =>
            {
                var layers = Field<ListBox>(form, "LayerListBox");
                AssertInStep(form, "A", "B", "C");
                // SendLayerTo(from, to) moves one layer: A,B,C with 0 to 2 gives B,C,A, and then 2
                // to 1 gives B,A,C.
                Call(form, "SendLayerTo", 0, 2);
                AssertInStep(form, "B", "C", "A");
                Call(form, "SendLayerTo", 2, 1);
                AssertInStep(form, "B", "A", "C");
                layers.SelectedIndex = 0;
                // DeleteLayer removes the selected layer, index 0 (B), leaving A,C.
                Call(form, "DeleteLayer");
                AssertInStep(form, "A", "C");

                // C is 160x80 on a 1280x720 output.
                layers.SelectedIndex = 1;
                Call(form, "fitToCanvasMenu_Click", null, null);
                var c = Field<List<BaseLayer>>(form, "_layerListInstance")[1];
                // Fitting scales C to the full 1280 width, so its 2:1 shape gives height 640,
                // centred at Y = (720 - 640) / 2 = 40.
                Assert.Equal((0, 40, 1280, 640), (c.X, c.Y, c.Width, c.Height));
                Field<CheckBox>(form, "LayerHideButton").Checked = true;
                // With C hidden, this checks that the renderer's visibility for C now matches the
                // list's.
                AssertInStep(form, "A", "C");

                // Swapping the canvases puts two first, so selecting index 0 loads D and index 1
                // loads A and C.
                Call(form, "SendCanvasTo", 0, 1);
                var canvasList = Field<ListBox>(form, "CanvasListBox");
                canvasList.SelectedIndex = 0;
                AssertInStep(form, "D");
                canvasList.SelectedIndex = 1;
                AssertInStep(form, "A", "C");

                // The canvas menu with no canvas selected changes nothing.
                canvasList.SelectedIndex = -1;
                Call(form, "moveCanvasDownMenu_Click", null, null);
                Call(form, "deleteCanvasMenu_Click", null, null);
                Call(form, "duplicateCanvasMenu_Click", null, null);
                // The order is still two, one from the swap, so none of the three menu actions
                // acted without a selection.
                Assert.Equal(new[] { "two", "one" }, Field<List<Canvas>>(form, "_canvasListInstance").Select(c => c.CanvasName));
            });
        }

        [Fact]
        public void PreviewClickSelectsTheTopLayerUnderTheMouseAndDragMovesItUnlessLocked()
        {
            // small spans output x 640 to 960 and y 0 to 160; big covers x 0 to 1280 and y 0 to
            // 640, so a point can lie in both.
            var canvases = new List<Canvas> { new Canvas { CanvasName = "one", LayerList = new List<BaseLayer> { Text("small", 0.5f, 0.25f), Text("big", 0, 1) } } };
            WithMainForm(canvases, form =>
            {
                var preview = Field<Panel>(form, "previewPanel");
                var layers = Field<ListBox>(form, "LayerListBox");
                var list = Field<List<BaseLayer>>(form, "_layerListInstance");
                // Drags from the output pixel (x, y) by dx output pixels to the right.
                void Drag(int x, int y, int dx)
                {
                    // Output pixels are scaled to the preview panel by its size over 1280 by 720,
                    // then turned into screen coordinates for xdotool.
                    var at = preview.PointToScreen(new System.Drawing.Point(x * preview.Width / 1280, y * preview.Height / 720));
                    Xdotool($"mousemove {at.X} {at.Y}");
                    // A Pump whose condition is never true serves only as a pause, giving the form
                    // time to handle each event.
                    Pump(() => false, 300);
                    Xdotool("mousedown 1");
                    Pump(() => false, 300);
                    Xdotool($"mousemove {at.X + dx * preview.Width / 1280} {at.Y}");
                    Pump(() => false, 300);
                    Xdotool("mouseup 1");
                    Pump(() => false, 300);
                }

                Drag(700, 100, 200);
                // (700, 100) lies in both layers and index 0 is chosen, so the first list entry
                // counts as the top one.
                Assert.Equal(0, layers.SelectedIndex);
                // The 200 pixel drag moves small from 640 to about 840; the range allows for
                // integer scaling between output and panel pixels.
                Assert.InRange(list[0].X, 640 + 190, 640 + 210);
                // (100, 500) is below small, so only big is hit and it becomes selected.
                Drag(100, 500, 100);
                Assert.Equal(1, layers.SelectedIndex);
                Assert.InRange(list[1].X, 90, 110);
                // Snap to Edges starts on: a left edge dropped 5 pixels from the output's snaps to it.
                Drag(300, 500, 5 - list[1].X);
                Assert.Equal(0, list[1].X);
                Field<CheckBox>(form, "LayerLockButton").Checked = true;
                // Locked, the drag still selects big but leaves its X at 0.
                Drag(300, 500, 100);
                Assert.Equal(1, layers.SelectedIndex);
                Assert.Equal(0, list[1].X);
                AssertInStep(form, "small", "big");
            });
        }

        [Fact]
        public void HotkeysPressedOnTheXDisplaySwitchTheCanvasAndHoldPushToTalk()
        {
            var canvases = new List<Canvas>
            {
                new Canvas { CanvasName = "one", LayerList = new List<BaseLayer>() },
                new Canvas { CanvasName = "two", LayerList = new List<BaseLayer>(), Hotkey = new Hotkey { Key = "F8", ModKey = "ControlKey" } },
            };
            WithMainForm(canvases, form =>
            {
                // Keys registered and unregistered on another thread meanwhile leave the listener running.
                var churn = new Thread(() =>
                {
                    var watch = Stopwatch.StartNew();
                    while (watch.ElapsedMilliseconds < 500)
                    {
                        // F12 is registered and unregistered as fast as the loop runs for 500 ms
                        // while the form's listener is active.
                        InputListener.RegisterKey((int)Keys.F12);
                        InputListener.UnregisterKey((int)Keys.F12);
                    }
                });
                churn.Start();
                // Waits for the churn thread to finish before any key is pressed.
                Pump(() => !churn.IsAlive);

                var canvasList = Field<ListBox>(form, "CanvasListBox");
                Xdotool("keydown F8");
                Pump(() => false, 300);
                Xdotool("keyup F8");
                // F8 without Control leaves canvas 0 selected, since the hotkey is bound to
                // Control with F8.
                Assert.Equal(0, canvasList.SelectedIndex);
                // The right Control key meets the ControlKey modifier; Pump waits until the
                // selection moves to canvas two.
                Xdotool("keydown Control_R F8");
                Pump(() => canvasList.SelectedIndex == 1);
                Xdotool("keyup F8 Control_R");
                Assert.Equal(1, canvasList.SelectedIndex);

                // Push-to-talk on F9: another hotkey's key released while talking leaves the mic on.
                Prx.Settings.Capture.PushToTalk = true;
                Prx.Settings.HotKeyList.Add(new Hotkey { Id = 5, Key = "F9" });
                // RegisterHotkeys runs after the settings change so the new F9 entry is bound
                // before it is pressed.
                Call(form, "RegisterHotkeys");
                var mic = Field<CheckBox>(form, "muteMicButton");
                // muteMicButton starts checked; holding F9 must uncheck it and releasing F9 must
                // check it again.
                mic.Checked = true;
                Xdotool("keydown F9");
                Pump(() => !mic.Checked);
                Assert.False(mic.Checked);
                Xdotool("keydown F8");
                Pump(() => false, 300);
                Xdotool("keyup F8");
                Pump(() => false, 300);
                Assert.False(mic.Checked);
                Xdotool("keyup F9");
                Pump(() => mic.Checked);
                Assert.True(mic.Checked);
            });
        }

        [Fact]
        public void CanvasRenameStoresTheNewNameAndImportHandsTheLayersAndHotkeysOnUnlessItFails()
        {
            WithMainForm(new List<Canvas>(), form =>
            {
                var canvasList = Field<SolnoVo.Controls.ExtendedListBox>(form, "CanvasListBox");
                // EditSelectedItem puts a TextBox over the selected item; BoxKeyEvent with Return
                // commits its text as the canvas name.
                canvasList.EditSelectedItem();
                var box = canvasList.Controls.OfType<TextBox>().Single();
                box.Text = "Renamed";
                Call(canvasList, "BoxKeyEvent", box, new KeyEventArgs(Keys.Return));
                Assert.Equal("Renamed", Field<List<Canvas>>(form, "_canvasListInstance")[0].CanvasName);

                var file = Path.GetFullPath("import.xml");
                // Written with the same XmlSerializer type the import reads: one canvas with an F7
                // hotkey and two layers.
                using (var writer = new StreamWriter(file))
                    new System.Xml.Serialization.XmlSerializer(typeof(Presentation)).Serialize(writer, new Presentation
                        { CanvasList = new List<Canvas> { new Canvas { CanvasName = "imported", Hotkey = new Hotkey { Key = "F7" }, LayerList = new List<BaseLayer> { Text("E", 0.25f, 0.5f), Text("F", 0.5f, 0.25f) } } } });
                Answer(form, "importPresentationToolStripMenuItem1", "DialogForm", ChooseFile(file));
                AssertInStep(form, "E", "F");
                // F has XRatio 0.5, so on the 1280 output its X is 640.
                Assert.Equal(640, Field<List<BaseLayer>>(form, "_layerListInstance")[1].X);
                Assert.Contains((int)Keys.F7, InputListener.RegisteredKeys);

                // A presentation without canvases shows the import error and keeps the scene.
                using (var writer = new StreamWriter(file))
                    new System.Xml.Serialization.XmlSerializer(typeof(Presentation)).Serialize(writer, new Presentation { CanvasList = new List<Canvas>() });
                // The error dialog named by WithMainForm's last argument is expected on this
                // import; afterwards the canvas name and both layers must be unchanged.
                Answer(form, "importPresentationToolStripMenuItem1", "DialogForm", ChooseFile(file));
                Assert.Equal("imported", Field<List<Canvas>>(form, "_canvasListInstance")[0].CanvasName);
                AssertInStep(form, "E", "F");
            }, "DialogBox Error!");
        }

        [Fact]
        public void CapturePageListsTheAdapterAndTheDevicesWithoutEmptyEntries()
        {
            var settings = Settings(new List<Canvas>(), "");
            using (var page = new SmartCaptureConfig(settings, null))
            {
                // Reads a field that may hold a ComboBox or a ListBox and returns each entry's
                // text, so one helper covers both kinds of list.
                string[] Items(string name) => ((System.Collections.IList)(Field<object>(page, name) is ComboBox c ? c.Items : (object)Field<ListBox>(page, name).Items))
                    .Cast<object>().Select(o => o.ToString()).ToArray();
                Assert.Single(Items("videoAdapterComboBox"));
                Assert.Equal(0, Field<ComboBox>(page, "videoAdapterComboBox").SelectedIndex);
                Assert.Equal("SolnoVo", Items("VideoBox")[0]);
                Assert.Equal(2, Items("VideoBox").Length);
                Assert.Equal(new[] { "None", "Default Windows Playback Device" }, Items("AudioBox"));
                Assert.Equal(3, Items("MicBox").Length);
            }
        }
    }
}
