/*
 * Drives MainForm's quick-add buttons and checks the layers they produce, without real mouse
 * input. Region selection is replayed by calling the region form's protected mouse handlers
 * directly. The text test carries a layer through presentation export and import to see that its
 * text and its renderer-reported size survive. Both tests read MainForm's private layer list
 * through reflection.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using SolnoVo;
using SolnoVo.Classes;
using Xunit;
using static PeltaRix.Tests.MainFormHost;

namespace PeltaRix.Tests
{
    public class RegionSelectTests
    {
        /// <summary>
        /// Reads MainForm's private layer list by reflection; the cast returns the live list
        /// object, so an edit made through it is seen by the form.
        /// </summary>
        private static List<BaseLayer> Layers(MainForm form)
        {
            return (List<BaseLayer>)typeof(MainForm).GetField("_layerListInstance", Any).GetValue(form);
        }

        private static void Mouse(Form f, string handler, int x, int y)
        {
            // Looks up a protected Control handler by name and invokes it on the given form;
            // reflection invokes virtually, so the form's own override runs with a left-button,
            // single-click event at (x, y).
            typeof(Control).GetMethod(handler, Any).Invoke(f, new object[] { new MouseEventArgs(MouseButtons.Left, 1, x, y, 0) });
        }

        [Fact]
        public void RegionDraggedOutInModeZeroBecomesACaptureLayerWithItsEdgesAndRatios()
        {
            WithMainForm(new List<Canvas> { new Canvas { CanvasName = "c", LayerList = new List<BaseLayer>() } }, form =>
            {
                var origin = SystemInformation.VirtualScreen.Location;
                Answer(form, "QuickRegionButton", "RegionSelectForm", f =>
                {
                    // The drag starts bottom-right and ends top-left, so the expected Left 100,
                    // Top 90, Right 300, Bot 250 (each shifted by the virtual screen origin) show
                    // that the corners are ordered whatever the drag direction.
                    Mouse(f, "OnMouseDown", 300, 250);
                    Mouse(f, "OnMouseMove", 200, 150);
                    Mouse(f, "OnMouseUp", 100, 90);
                    ((Button)f.Controls.Find("okButton", true)[0]).PerformClick();
                });

                var layer = Assert.IsType<CaptureLayer>(Layers(form)[0]);
                Assert.Equal(new[] { origin.X + 100, origin.Y + 90, origin.X + 300, origin.Y + 250 }, new[] { layer.Left, layer.Top, layer.Right, layer.Bot });
                Assert.Equal(2, layer.CaptureType);
                // The 200 by 160 region gives WRatio 200/1280 of the output width, and HRatio
                // 160/200, which is height over width.
                Assert.Equal(200f / 1280, layer.WRatio, 4);
                Assert.Equal(160f / 200, layer.HRatio, 4);
            });
        }

        [Fact]
        public void QuickTextLayerKeepsItsTextAndSizeThroughExportAndImport()
        {
            WithMainForm(new List<Canvas> { new Canvas { CanvasName = "c", LayerList = new List<BaseLayer>() } }, form =>
            {
                var file = Path.Combine(Environment.CurrentDirectory, "presentation.xml");
                Answer(form, "QuickTextButton", "DialogBox", f =>
                {
                    f.Controls.Find("inputTextBox", true)[0].Text = "hello quick";
                    ((Button)f.Controls.Find("leftButton", true)[0]).PerformClick();
                });
                int x, y, width, height; bool visible, locked; float alpha;
                // Width and height are read from the renderer right after creation, before export,
                // so the imported layer must match what the renderer first reported.
                DllHook.GetLayerOptions(0, out x, out y, out width, out height, out visible, out locked, out alpha);

                Answer(form, "exportPresentationToolStripMenuItem1", "DialogForm", ChooseFile(file));
                // Changed in memory, so only the imported file can give the text back.
                ((TextLayer)Layers(form)[0]).Source = "";
                Answer(form, "importPresentationToolStripMenuItem1", "DialogForm", ChooseFile(file));

                var layer = Assert.IsType<TextLayer>(Layers(form)[0]);
                Assert.Equal("hello quick", layer.Source);
                Assert.NotEqual(0, width);
                Assert.Equal(new[] { width, height }, new[] { layer.Width, layer.Height });
            });
        }
    }
}
