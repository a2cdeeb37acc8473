/*
 * Drives LayerControl the way a user would, by finding its child controls by name inside a shown
 * host Form and setting them, after the renderer has been started through DllHook with one canvas.
 * Each test checks the layer object the editor builds, the size the renderer reports for layer 0,
 * quoted values in the renderer log, the MainForm static fields and the LayerChanged count. The
 * MainForm statics are shared by every test, so Dispose resets them and removes the per-test
 * working directory.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using SolnoVo;
using SolnoVo.Classes;
using SolnoVo.Controls;
using Xunit;

namespace PeltaRix.Tests
{
    public class LayerControlTests : IDisposable
    {
        /// <summary>
        /// Saved so Dispose can restore it after the test has run inside its temporary directory.
        /// </summary>
        private readonly string _oldDir = Environment.CurrentDirectory;
        /// <summary>
        /// Its Handle is passed to the renderer, and every LayerControl opened by a test is added
        /// to it.
        /// </summary>
        private readonly Form _host = new Form();
        /// <summary>
        /// Counts LayerChanged from every editor opened in one test; the first test expects 1 after
        /// a single add.
        /// </summary>
        private int _changed;

        public LayerControlTests()
        {
            // xUnit builds a new instance per test, so each test gets a fresh random directory,
            // and relative files such as SolnoVolog.txt and picture.png land there.
            Environment.CurrentDirectory = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName;
            // As MainForm starts the renderer and its first canvas.
            DllHook.RendererStart(_host.Handle, 1280, 720, 30, "");
            // Canvas 0 is added and made the edit canvas, so the first layer is index 0, which
            // RendererSize(0) reads.
            DllHook.AddCanvas(0);
            DllHook.SetEditCanvas(0);
            _host.Show();
        }

        public void Dispose()
        {
            // The host and its editors are disposed before the directory they used is deleted.
            _host.Dispose();
            var dir = Environment.CurrentDirectory;
            // The working directory is moved off the temporary folder before that folder is
            // deleted recursively.
            Environment.CurrentDirectory = _oldDir;
            Directory.Delete(dir, true);
            // Static editor state is cleared so the next test does not start with a leftover added
            // or edited layer.
            MainForm.AddLayer = null;
            MainForm.LayerEdit = false;
            MainForm.EditLayerIndex = MainForm.SelectedLayerIndex = -1;
        }

        // As MainForm.NewLayer / EditLayer open the editor (the edited layer is entry 0).
        private LayerControl Open(BaseLayer edit = null)
        {
            // An edit marks the edited layer as entry 0, the same index RendererSize uses.
            MainForm.LayerEdit = edit != null;
            MainForm.EditLayerIndex = edit != null ? 0 : -1;
            var lc = new LayerControl(edit) { Dock = DockStyle.Fill };
            lc.LayerChanged += (s, e) => _changed++;
            _host.Controls.Add(lc);
            return lc;
        }

        /// <summary>
        /// Throws if no control has the name and fails the cast if the type differs, so a renamed
        /// control breaks the test at once.
        /// </summary>
        private static T Find<T>(Control c, string name) where T : Control => (T)c.Controls.Find(name, true)[0];

        /// <summary>
        /// Selects by item value, so the string must equal a combo item exactly.
        /// </summary>
        private static void Choose(LayerControl lc, string type) => Find<ComboBox>(lc, "layerTypeComboBox").SelectedItem = type;

        private static string RendererLog => File.ReadAllText("SolnoVolog.txt");

        private static int[] RendererSize(int index)
        {
            int x, y, w, h;
            // Position values are read but dropped; only width and height are returned.
            DllHook.GetLayerOptions(index, out x, out y, out w, out h);
            return new[] { w, h };
        }

        [Fact]
        public void ScreenLayerFromMonitorWindowAndRegionAndARenameOnlyEdit()
        {
            var lc = Open();
            var screen = Find<LayerScreenControl>(lc, "layerScreen");
            Find<ComboBox>(screen, "monitorComboBox").SelectedIndex = 0;
            var bounds = Screen.AllScreens[0].Bounds;
            var layer = (CaptureLayer)lc.Layer;
            // Choosing monitor 0 gives CaptureType 1, with the four edges equal to that screen's
            // bounds.
            Assert.Equal(new[] { 1, bounds.Left, bounds.Top, bounds.Right, bounds.Bottom }, new[] { layer.CaptureType, layer.Left, layer.Top, layer.Right, layer.Bot });
            Assert.Equal(new[] { bounds.Width, bounds.Height }, RendererSize(0));

            // A window picked after an empty region is captured, not the stale region.
            Find<TextBox>(screen, "widthTextBox").Text = "0";
            // Width 0 leaves an empty region, yet choosing a window must still give CaptureType 3
            // and an enabled add button.
            Find<RadioButton>(screen, "windowRadioButton").Checked = true;
            Find<ComboBox>(screen, "windowComboBox").SelectedIndex = 0;
            Assert.Equal(3, ((CaptureLayer)lc.Layer).CaptureType);
            Assert.True(lc.AddLayerButton.Enabled);

            // Region chosen with a box left empty, then the size typed before the position: the
            // position moves the far edges with it.
            Find<TextBox>(screen, "xTextBox").Text = "";
            Find<RadioButton>(screen, "regionRadioButton").Checked = true;
            foreach (var box in new[] { "widthTextBox=320", "heightTextBox=200", "xTextBox=10", "yTextBox=20" })
                Find<TextBox>(screen, box.Split('=')[0]).Text = box.Split('=')[1];
            layer = (CaptureLayer)lc.Layer;
            Assert.Equal(new[] { 2, 10, 20, 330, 220 }, new[] { layer.CaptureType, layer.Left, layer.Top, layer.Right, layer.Bot });
            // After a size reset the renderer reports the region size, 320 by 200.
            DllHook.LayerResetSize(0);
            Assert.Equal(new[] { 320, 200 }, RendererSize(0));
            lc.AddLayerButton.PerformClick();
            // Add hands over the very object being edited and raises LayerChanged once.
            Assert.Same(layer, MainForm.AddLayer);
            Assert.Equal(1, _changed);

            var edit = Open(layer);
            Assert.True(edit.AddLayerButton.Enabled);
            // Reopening fills the boxes from the stored layer, so a rename alone is enough to
            // enable Add.
            Assert.Equal(new[] { "10", "20", "320", "200" }, new[] { "xTextBox", "yTextBox", "widthTextBox", "heightTextBox" }.Select(b => Find<TextBox>(edit, b).Text));
            Find<TextBox>(edit, "LayerNameBox").Text = "Renamed";
            edit.AddLayerButton.PerformClick();
            Assert.Equal("Renamed", MainForm.AddLayer.LayerName);
        }

        [Fact]
        public void LocalImageLayerReachesTheRenderer()
        {
            var file = Path.GetFullPath("picture.png");
            // The file only has to exist with some content; the layer takes its path from
            // FileLocation.
            File.WriteAllBytes(file, new byte[] { 137, 80, 78, 71 });
            var lc = Open();
            Choose(lc, "Image");
            var image = Find<LayerImageControl>(lc, "layerImage");
            image.FileLocation = file; // as Browse sets it
            Find<CheckBox>(image, "ignoreAlphaCheckBox").Checked = true;
            var layer = (ImageLayer)lc.Layer;
            // An ImageType of 1 is expected for a local file.
            Assert.Equal(new object[] { 1, file, true }, new object[] { layer.ImageType, layer.FileLocation, layer.IgnoreAlpha });
            Assert.Contains("\"" + file + "\"", RendererLog);
            Assert.True(lc.AddLayerButton.Enabled);
        }

        [Fact]
        public void ScrollingOutlinedTextKeepsItsDirectionWhenEditedAndCancelRestoresIt()
        {
            var lc = Open();
            Choose(lc, "Text");
            var text = Find<LayerTextControl>(lc, "layerText");
            Find<RichTextBox>(text, "textField").Text = "Hello";
            Find<CheckBox>(text, "scrollCheckBox").Checked = true;
            text.ScrollSpeed = 3;
            Find<RadioButton>(text, "verticalRadioButton").Checked = true;
            Find<NumericUpDown>(text, "outlineSizeNumericUpDown").Value = 2;
            var layer = (TextLayer)lc.Layer;
            // A vertical scroll at speed 3 stores Y = 3 and X = 0.
            Assert.Equal(new object[] { "Hello", 0d, 3d, 2d }, new object[] { layer.Source, layer.ScrollSpeedX, layer.ScrollSpeedY, layer.OutlineSize });
            Assert.Contains("\"Hello\"", RendererLog);
            lc.AddLayerButton.PerformClick();

            var edit = Open(layer);
            Find<CheckBox>(Find<LayerTextControl>(edit, "layerText"), "boldCheckBox").Checked = true;
            var edited = (TextLayer)edit.Layer;
            // Editing another option keeps the vertical speeds.
            Assert.Equal(new object[] { true, 0d, 3d }, new object[] { edited.FontBold, edited.ScrollSpeedX, edited.ScrollSpeedY });
            Find<Button>(edit, "cancelButton").PerformClick();
            // After cancel, the added layer still lacks the bold set in the edit, and its speed is
            // unchanged.
            Assert.False(((TextLayer)MainForm.AddLayer).FontBold);
            Assert.Equal(3d, ((TextLayer)MainForm.AddLayer).ScrollSpeedY);
        }

        [Fact]
        public void NowPlayingLayerIsShownAtOnceAndSwitchingTypeRemovesIt()
        {
            var lc = Open();
            Choose(lc, "Text - Now Playing");
            // Add is enabled as soon as this type is chosen, with no other input.
            Assert.True(lc.AddLayerButton.Enabled);
            var np = Find<LayerTextNowPlayingControl>(lc, "layerTextNP");
            Find<CheckBox>(np, "formattingCheckBox").Checked = true;
            Find<TextBox>(np, "formattingTextBox").Text = "Now: %title%";
            var layer = (TextNowPlayingLayer)lc.Layer;
            // MediaPlayer defaults to 0, and the font mirrors the panel's FontName.
            Assert.Equal(new object[] { 0, np.FontName, true, "Now: %title%" }, new object[] { layer.MediaPlayer, layer.FontName, layer.UseTextFormatting, layer.TextFormatting });
            Assert.Contains("\"Now: %title%\"", RendererLog);

            Choose(lc, "Image");
            Assert.False(lc.AddLayerButton.Enabled);
            // Switching to an empty Image disables Add, and the renderer reports 0 by 0 for layer
            // 0.
            Assert.Equal(new[] { 0, 0 }, RendererSize(0));

            Choose(lc, "Text - Now Playing");
            // The same panel is ticked again before adding, and the edit below expects the
            // formatting text typed before the switch.
            Find<CheckBox>(np, "formattingCheckBox").Checked = true;
            lc.AddLayerButton.PerformClick();
            var edit = Open(MainForm.AddLayer);
            Find<CheckBox>(Find<LayerTextNowPlayingControl>(edit, "layerTextNP"), "italicsCheckBox").Checked = true;
            layer = (TextNowPlayingLayer)edit.Layer;
            Assert.Equal(new object[] { true, true, "Now: %title%" }, new object[] { layer.FontItalic, layer.UseTextFormatting, layer.TextFormatting });
        }

        [Fact]
        public void DirectShowLayerFollowsTheChosenDeviceFormatAndResolution()
        {
            var lc = Open();
            Choose(lc, "DirectShow Device");
            var dshow = Find<LayerDirectshowControl>(lc, "layerDShow");
            // Needs at least one DirectShow device, since index 0 is selected.
            Find<ComboBox>(dshow, "directshowSourceComboBox").SelectedIndex = 0;
            var layer = (DirectShowLayer)lc.Layer;
            Assert.Equal(new object[] { dshow.SourceName, dshow.SourceWidth, dshow.SourceHeight, dshow.SourceFramerate, dshow.SourceColorSpace },
                new object[] { layer.SourceName, layer.SourceWidth, layer.SourceHeight, layer.SourceFps, layer.SourceColorSpace });
            // The renderer size follows the device's resolution.
            Assert.Equal(new[] { layer.SourceWidth, layer.SourceHeight }, RendererSize(0));

            // Another pixel format lists only its own resolutions.
            var modes = new StringBuilder(12288);
            DllHook.GetDirectShowDeviceResolutions(layer.SourceName, modes);
            var formats = Find<ComboBox>(dshow, "colorSpaceComboBox");
            formats.SelectedIndex = formats.Items.Count - 1;
            foreach (var res in Find<ComboBox>(dshow, "resolutionComboBox").Items)
                Assert.Contains(res + " (" + formats.SelectedItem + ")", modes.ToString());

            // A stored 5 fps reopens at 5, not at the first rate whose text holds a 5.
            Find<ComboBox>(dshow, "framerateComboBox").SelectedItem = 5;
            lc.AddLayerButton.PerformClick();
            var edit = Open(MainForm.AddLayer);
            Assert.Equal(5, Find<ComboBox>(edit, "framerateComboBox").SelectedItem);
            Assert.Equal(5, ((DirectShowLayer)edit.Layer).SourceFps);
        }

        [Fact]
        public void RemoteImageAndTextKeepOneRefreshingCopyThroughAddEditAndCancel()
        {
            var listener = new HttpListener();
            // Random.Next excludes the upper bound, so the port is 20000 to 39999.
            var port = new Random().Next(20000, 40000);
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            listener.Start();
            // Answers every request with a chunked body and swallows errors, so closing the
            // listener ends the loop once IsListening turns false.
            new Thread(() =>
            {
                while (listener.IsListening)
                {
                    try
                    {
                        var res = listener.GetContext().Response;
                        res.SendChunked = true; // no Content-Length
                        var body = Encoding.ASCII.GetBytes("remote body");
                        res.OutputStream.Write(body, 0, body.Length);
                        res.Close();
                    }
                    catch { }
                }
            }) { IsBackground = true }.Start();
            // One URL per kind; later each kind picks its own by suffix.
            var urls = new[] { "Image", "Text" }.Select(k => "http://127.0.0.1:" + port + "/" + k).ToArray();

            foreach (var kind in new[] { "Image", "Text" })
            {
                Func<string, LayerControl> newRemote = url =>
                {
                    var lc = Open();
                    Choose(lc, kind);
                    var panel = lc.Controls.Find("layer" + kind, true)[0];
                    Find<RadioButton>(panel, "urlRadioButton").Checked = true;
                    var interval = Find<TextBox>(panel, "updateTextBox");
                    // Clear and AppendText imitate typing; the 2 becomes the 2000 checked on the
                    // fetcher.
                    interval.Clear(); // emptied and typed into, as a user does
                    interval.AppendText("2");
                    Find<CheckBox>(panel, "updateCheckBox").Checked = true;
                    var source = Find<TextBox>(panel, "sourceTextBox");
                    source.Text = url;
                    source.Focus();
                    // Moving focus off the source box is what starts the fetch.
                    Find<CheckBox>(panel, "updateCheckBox").Focus(); // leaving the box fetches the URL
                    return lc;
                };
                var own = urls.First(u => u.EndsWith(kind));
                // An address that can't be fetched leaves nothing to add.
                var bad = newRemote("not an address");
                Assert.False(bad.AddLayerButton.Enabled);
                Find<Button>(bad, "cancelButton").PerformClick();

                newRemote(own).AddLayerButton.PerformClick();
                // AddLayer is read through reflection because both layer kinds expose
                // RemoteFileLocation.
                var local = (string)MainForm.AddLayer.GetType().GetProperty("RemoteFileLocation").GetValue(MainForm.AddLayer);
                string content = null;
                // Polls up to 50 times, 100 ms apart, for about 5 s; a missing or busy file raises
                // IOException and is retried.
                for (var i = 0; i < 50 && content != "remote body"; i++, Thread.Sleep(100))
                    try { content = File.ReadAllText(local); } catch (IOException) { }
                Assert.Equal("remote body", content);

                // The edit keeps the URL, takes changes and doesn't fetch it again under another file.
                var edit = Open(MainForm.AddLayer);
                var editPanel = edit.Controls.Find("layer" + kind, true)[0];
                Assert.Equal(own, Find<TextBox>(editPanel, "sourceTextBox").Text);
                Find<CheckBox>(editPanel, kind == "Image" ? "ignoreAlphaCheckBox" : "boldCheckBox").Checked = true;
                // The edit works on a copy, not on the added layer.
                Assert.NotSame(MainForm.AddLayer, edit.Layer);
                // Single fails on zero or two entries, so the edit must not have started a second
                // fetcher for the URL.
                var file = RemoteFileFetcher.RemoteFileList.Single(f => f.Location == own);
                Assert.Equal(new object[] { local, 2000, false }, new object[] { file.LocalFileLocation, file.UpdateInterval, file.Stop });
                edit.AddLayerButton.PerformClick();

                var cancelled = own + "?cancelled";
                Find<Button>(newRemote(cancelled), "cancelButton").PerformClick();
                // A cancelled new layer must leave no fetcher for its URL.
                Assert.DoesNotContain(RemoteFileFetcher.RemoteFileList, f => f.Location == cancelled);
            }

            foreach (var url in urls)
                RemoteFileFetcher.Remove(url);
            // Waits longer than the 2 s interval so a fetch already under way ends before the
            // listener closes.
            Thread.Sleep(2500); // the fetchers' last round
            listener.Close();
        }
    }
}
