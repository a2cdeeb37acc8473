/*
 * Lets the user choose a capture source for a layer, either a whole monitor, a typed or painted
 * screen region, or a process window, and reports each change to a parent LayerControl.
 * LoadControl must run first: it stores the parent, fills the monitor combo with a parallel list
 * of monitor bounds, and fills the window combo with a parallel list of window titles and classes.
 * The event handlers turn each selection into the four Capture edges, WindowClass, WindowName and
 * Type through SetCaptureType, then call UpdateLayer. UpdateLayer checks that the selection is
 * complete, asks the parent to rebuild, and enables the parent's add button when the parent
 * returns a positive result. The _layerValid flag lets SetRegionBoxes fill the four region boxes
 * without pushing half-built rectangles.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;

namespace SolnoVo.Controls
{
    /// <summary>
    /// Capture Layer Control Widget
    /// </summary>
    public partial class LayerScreenControl : UserControl
    {
        /// <summary>
        /// Typical Widget Variables
        /// </summary>
        private LayerControl _parent;

        /// <summary>
        /// Bounds of each monitor, in the same order as the monitorComboBox items, so a combo index
        /// is used directly as an index here.
        /// </summary>
        private readonly List<Rectangle> _screenList = new List<Rectangle>();
        /// <summary>
        /// Title and class of each listed process window, in the same order as the windowComboBox
        /// items, so SelectedIndex indexes this list.
        /// </summary>
        private readonly List<Window> _windowList = new List<Window>();
        /// <summary>
        /// When false, UpdateLayer returns at once. SetRegionBoxes clears it only while it writes
        /// the text boxes.
        /// </summary>
        private bool _layerValid = true;

        [DllImport("USER32.DLL")]
        public static extern int GetClassName(IntPtr hWnd, StringBuilder lpClassName,int nMaxCount);

        /// <summary>
        /// LoadControl passes flag 2, which in the Win32 API asks for the root window of the
        /// handle.
        /// </summary>
        [DllImport("USER32.DLL")]
        public static extern IntPtr GetAncestor(IntPtr hwnd, uint gaFlags);

        /// <summary>
        /// Capturing Variables
        /// </summary>
        public int CaptureTop { get; set; }

        /// <summary>
        /// Set from Rectangle.Right and Rectangle.Bottom, so the width is CaptureRight minus
        /// CaptureLeft and the height is CaptureBottom minus CaptureTop.
        /// </summary>
        public int CaptureBottom { get; set; }
        public int CaptureLeft { get; set; }
        public int CaptureRight { get; set; }
        /// <summary>
        /// Reads and writes the check box itself, so setting this property can raise the box's
        /// CheckedChanged handler.
        /// </summary>
        public bool CaptureLayeredWindow
        {
            get { return captureLayeredCheckBox.Checked; }
            set { captureLayeredCheckBox.Checked = value; }
        }

        public bool CaptureMouse
        {
            get { return mouseCheckBox.Checked; }
            set { mouseCheckBox.Checked = value; }
        }

        public bool ClientArea
        {
            get { return clientAreaCheckBox.Checked; }
            set { clientAreaCheckBox.Checked = value; }
        }
        /// <summary>
        /// Capture kind kept by SetCaptureType: 1 monitor, 2 region, 3 window. LoadControl sets it
        /// to -1 so that its first SetCaptureType(1) checks the monitor radio button.
        /// </summary>
        public int Type { get; set; }
        public string WindowClass { get; set; }
        public string WindowName { get; set; }

        /// <summary>
        /// Constructor
        /// </summary>
        public LayerScreenControl()
        {
            InitializeComponent();
        }

        private void UpdateLayer()
        {
            // Are we loaded?
            if (_parent == null) return;

            // Is this a valid layer?
            if (!_layerValid) return;

            // Check if layer if actually valid
            if (monitorRadioButton.Checked && monitorComboBox.SelectedIndex == -1) { _parent.AddLayerButton.Enabled = false; return; }
            // Window mode with no window returns without touching the add button. The window
            // handlers set the button themselves after calling here.
            if (windowRadioButton.Checked && windowComboBox.SelectedIndex == -1) { return; }
            // Area test for monitor and region modes. Left 0, Right 1920, Top 0 and Bottom 1080
            // give 2073600, so the layer is sent. A zero width or height gives 0 and disables the
            // add button.
            if (!windowRadioButton.Checked && (CaptureRight - CaptureLeft) * (CaptureBottom - CaptureTop) == 0) { _parent.AddLayerButton.Enabled = false; return; }

            // Send to parent
            var result = _parent.UpdateLayer();

            // If completion, enable add button
            if (result > 0) _parent.AddLayerButton.Enabled = true;
        }

        /// <summary>
        /// Change Monitor
        /// </summary>
        /// <param name="text"></param>
        public void SetMonitorSelection(string text)
        {
            // The first item whose text contains the argument wins, and no match leaves the
            // selection as it was. Setting SelectedItem raises
            // monitorComboBox_SelectedIndexChanged, which copies that monitor's bounds into the
            // capture edges.
            foreach (var item in monitorComboBox.Items)
            {
                if (item.ToString().Contains(text))
                {
                    monitorComboBox.SelectedItem = item.ToString();
                    break;
                }
            }
        }

        /// <summary>
        /// Change Monitor (overload)
        /// </summary>
        /// <param name="screen"></param>
        public void SetMonitorSelection(Screen screen)
        {
            // Builds the adapter description the same way LoadControl builds item text, falling
            // back to the device name when the lookup fails.
            var d = new Classes.DllHook.DISPLAY_DEVICE();
            // The structure's size must be stored in cb before EnumDisplayDevices fills it.
            d.cb = Marshal.SizeOf(d);
            var name = screen.DeviceName;
            if (Classes.DllHook.EnumDisplayDevices(screen.DeviceName, 0, ref d, 0))
            {
                name = d.DeviceString;
            }

            foreach (var item in monitorComboBox.Items)
            {
                // Monitors on one adapter share its description, so the bounds pick the one meant.
                if (item.ToString().Contains(name) && _screenList[monitorComboBox.Items.IndexOf(item)] == screen.Bounds)
                {
                    monitorComboBox.SelectedItem = item.ToString();
                    break;
                }
            }
        }

        /// <summary>
        /// Shows a region in the x, y, width and height boxes. UpdateLayer is held off while the
        /// four text boxes change. Each TextChanged handler would otherwise push a half-updated
        /// rectangle, such as a new x with the old width.
        /// </summary>
        public void SetRegionBoxes(Rectangle rect)
        {
            _layerValid = false;
            // The TextChanged handlers still move the Capture edges while the flag is off. Only
            // the call to the parent is skipped, and callers assign the edges again afterwards.
            xTextBox.Text = rect.X.ToString();
            yTextBox.Text = rect.Y.ToString();
            widthTextBox.Text = rect.Width.ToString();
            heightTextBox.Text = rect.Height.ToString();
            _layerValid = true;
        }

        /// <summary>
        /// Change window selection
        /// </summary>
        /// <param name="windowClass"></param>
        public void SetWindowSelection(string windowClass)
        {
            // The first window with a matching class wins, even when several share it.
            // FindStringExact returns -1 when the title isn't listed, which clears the combo
            // selection.
            foreach (var win in _windowList)
            {
                if (win.Class == windowClass)
                {
                    windowComboBox.SelectedIndex = windowComboBox.FindStringExact(win.Name);
                    break;
                }
            }
        }

        /// <summary>
        /// Change type of capture layer
        /// </summary>
        /// <param name="captureType"></param>
        public void SetCaptureType(int captureType)
        {
            // Type is assigned only after the switch. A radio handler raised from here re-enters
            // with the old Type, and its repeated Checked = true raises no second event because
            // the button is already checked.
            switch (captureType)
            {
                // Capture Monitor
                case 1:
                    if (Type != captureType) monitorRadioButton.Checked = true;
                    var layerName = "New Screen Monitor Layer: ";
                    if (monitorComboBox.SelectedItem != null)
                    {
                        // Keeps the item text after the first ": " and drops " (Primary)". For
                        // example, "1: [1920x1080] Display Adapter (Primary)" gives "[1920x1080]
                        // Display Adapter".
                        layerName += monitorComboBox.SelectedItem.ToString().Substring(monitorComboBox.SelectedItem.ToString().IndexOf(": ", StringComparison.Ordinal) + 2).Replace(" (Primary)", "");
                    }
                    _parent.LayerName = layerName;
                    break;
                case 2:
                    if (Type != captureType) regionRadioButton.Checked = true;
                    // The name is built from the text box strings as shown, not from the Capture
                    // edges.
                    _parent.LayerName = "New Screen Region Layer: (" + xTextBox.Text + ", " + yTextBox.Text + ") " + widthTextBox.Text + "x" + heightTextBox.Text;
                    break;
                case 3:
                    if (Type != captureType) windowRadioButton.Checked = true;
                    _parent.LayerName = "New Screen Window Layer: " + WindowName;
                    break;
            }
            Type = captureType;
        }

        /// <summary>
        /// Load Control Variables
        /// </summary>
        public void LoadControl(LayerControl parent)
        {
            CaptureMouse = true;
            // When Aero is unsupported and window mode isn't chosen, the layered-window box is
            // disabled. Otherwise its enabled state is left as it was.
            if (!Classes.Aero.Supported && !windowRadioButton.Checked) captureLayeredCheckBox.Enabled = Classes.Aero.Supported;
            _parent = parent;
            _parent.LayerName = "New Screen Capture Layer";
            _parent.AddLayerButton.Enabled = false;

            // Clear Monitor Selection
            monitorComboBox.Items.Clear();
            // Both lists are cleared together so that the bounds stay aligned with the combo
            // items.
            _screenList.Clear();

            // Get Display Monitors
            var screens = Screen.AllScreens;
            var i = 1;
            foreach (var screen in screens)
            {
                _screenList.Add(screen.Bounds);

                // Item text starts with a 1-based index and the size. A second monitor at
                // 1280x1024 starts as "2: [1280x1024] ", followed by the adapter description or
                // the device name.
                var name = i++ + ": [" + screen.Bounds.Size.Width + "x" + screen.Bounds.Size.Height + "] ";
                var d = new Classes.DllHook.DISPLAY_DEVICE();
                d.cb = Marshal.SizeOf(d);
                if (Classes.DllHook.EnumDisplayDevices(screen.DeviceName, 0, ref d, 0))
                {
                    name += d.DeviceString;
                }
                else
                {
                    name += screen.DeviceName;
                }

                // SetCaptureType removes this suffix again when it names the layer.
                if (screen.Primary) name += " (Primary)";
                monitorComboBox.Items.Add(name);
            }

            // Get Window List
            var processlist = Process.GetProcesses();
            windowComboBox.Items.Clear();
            _windowList.Clear();
            foreach (var process in processlist)
            {
                // A process without a main window title is skipped for both the combo and
                // _windowList, which keeps the two in step.
                if (String.IsNullOrEmpty(process.MainWindowTitle)) continue;
                windowComboBox.Items.Add(process.MainWindowTitle);
                var winClass = new StringBuilder(256);
                // The class is read from the root ancestor of the process's main window, into a
                // 256-character buffer.
                var handle = GetAncestor(process.MainWindowHandle, 2);
                GetClassName(handle, winClass, winClass.MaxCapacity);
                var win = new Window() { Name = process.MainWindowTitle, Class = winClass.ToString() };
                // Writes each title and class pair to the console output.
                Console.WriteLine(win.Name+" = "+win.Class);
                _windowList.Add(win);
            }

            // Aero Warnings
            infoAero2Label.Visible = false; infoAero2Label.Hide();
            if (Classes.Aero.Enabled && Classes.Aero.Supported)
            {
                infoAeroLabel.Visible = true; infoAeroLabel.Show();
            }
            else
            {
                infoAeroLabel.Visible = false; infoAeroLabel.Hide();
            }
            // The handler returns on -1, so clearing the selection changes no capture edges.
            monitorComboBox.SelectedIndex = -1;
            Type = -1;
            SetCaptureType(1);
        }

        #region Events

        /// <summary>
        /// Change Monitor Capture (captures screen)
        /// </summary>
        private void monitorComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (monitorComboBox.SelectedIndex == -1) return;
            var rect = _screenList[monitorComboBox.SelectedIndex];
            // The boxes are written first and the edges are assigned afterwards, so the edges end
            // up equal to the monitor bounds whatever the box handlers computed.
            SetRegionBoxes(rect);
            CaptureTop = rect.Top;
            CaptureBottom = rect.Bottom;
            CaptureLeft = rect.Left;
            CaptureRight = rect.Right;
            SetCaptureType(1);
            UpdateLayer();
        }

        /// <summary>
        /// Region Select Button
        /// </summary>
        private void regionButton_Click(object sender, EventArgs e)
        {
            // Open region form
            var form = new RegionSelectForm(0);

            // Cancelling the dialog leaves the region, the type and the layer unchanged.
            if (form.ShowDialog() != DialogResult.OK) return;
            var rect = form.Selection;
            SetRegionBoxes(rect);
            CaptureTop = rect.Top;
            CaptureBottom = rect.Bottom;
            CaptureLeft = rect.Left;
            CaptureRight = rect.Right;
            SetCaptureType(2);
            UpdateLayer();
        }

        private void pointWindowButton_Click(object sender, EventArgs e)
        {
            // Open window selection form
            var form = new RegionSelectForm(1);

			// Even when the dialog is cancelled, the code below still switches to window type and
			// updates the layer, keeping the previous WindowClass and WindowName.
			if (form.ShowDialog() == DialogResult.OK)
			{
                WindowClass = form.WinClassName;
                WindowName = form.WinName;
                // The dialog reports a full-window choice, and client-area capture is its
                // opposite.
                ClientArea = !form.CaptureFullWindow;
                foreach (var win in _windowList)
                {
                    if (win.Class == WindowClass)
                    {
                        // Setting SelectedIndex raises windowComboBox_SelectedIndexChanged, which
                        // replaces WindowName with the listed title for that entry.
                        windowComboBox.SelectedIndex = windowComboBox.FindStringExact(win.Name);
                        break;
                    }
                }
			}
            SetCaptureType(3);
			UpdateLayer();
        }

        private void windowComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Both values are read by index from _windowList, which runs parallel to the combo
            // items. With no window chosen they keep the last one.
            if (windowComboBox.SelectedIndex != -1)
            {
                WindowClass = _windowList[windowComboBox.SelectedIndex].Class;
                WindowName = _windowList[windowComboBox.SelectedIndex].Name;
            }
            SetCaptureType(3);
			UpdateLayer();
            // The button is set here from the combo alone. UpdateLayer returns early in window
            // mode when no window is chosen, and otherwise enables the button only when the parent
            // returns a positive result.
            if (windowComboBox.SelectedIndex == -1)
                _parent.AddLayerButton.Enabled = false;
            else
                _parent.AddLayerButton.Enabled = true;
        }

        private void monitorRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            if (!monitorRadioButton.Checked) return;

            // Aero Warnings
            infoAero2Label.Visible = false; infoAero2Label.Hide();
            if (Classes.Aero.Enabled && Classes.Aero.Supported)
            {
                infoAeroLabel.Visible = true; infoAeroLabel.Show();
            }
            else
            {
                infoAeroLabel.Visible = false; infoAeroLabel.Hide();
            }
            // The layered-window box is enabled for monitor capture only when Aero is supported.
            captureLayeredCheckBox.Enabled = Classes.Aero.Supported;
            SetCaptureType(1);
            UpdateLayer();
        }

        private void regionRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            if (!regionRadioButton.Checked) return;

            // Aero Warnings
            infoAero2Label.Visible = false; infoAero2Label.Hide();
            if (Classes.Aero.Enabled && Classes.Aero.Supported)
            {
                infoAeroLabel.Visible = true; infoAeroLabel.Show();
            }
            else
            {
                infoAeroLabel.Visible = false; infoAeroLabel.Hide();
            }
            captureLayeredCheckBox.Enabled = Classes.Aero.Supported;

            // Capture Values
            // An empty or non-numeric box counts as 0.
            int w, h, x, y;
            // A failed TryParse sets its out value to 0, which is how an empty box counts as zero.
            int.TryParse(widthTextBox.Text, out w);
            int.TryParse(heightTextBox.Text, out h);
            int.TryParse(xTextBox.Text, out x);
            int.TryParse(yTextBox.Text, out y);
            CaptureLeft = x;
            CaptureTop = y;
            // For example, x 100 with width 640 gives a right edge of 740.
            CaptureRight = x + w;
            CaptureBottom = y + h;
            SetCaptureType(2);
            UpdateLayer();
        }

        private void windowRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            if (!windowRadioButton.Checked) return;

            // Aero Warnings
            infoAeroLabel.Visible = false; infoAeroLabel.Hide();
            if (!Classes.Aero.Enabled && Classes.Aero.Supported)
            {
                infoAero2Label.Visible = true; infoAero2Label.Show();
            }
            else
            {
                infoAero2Label.Visible = false; infoAero2Label.Hide();
            }
            // In window mode the layered-window box is always enabled, whatever Aero support is.
            captureLayeredCheckBox.Enabled = true;
            SetCaptureType(3);
            UpdateLayer();
            if (windowComboBox.SelectedIndex == -1)
                _parent.AddLayerButton.Enabled = false;
            else
                _parent.AddLayerButton.Enabled = true;
        }

        private void settingsPanel_Paint(object sender, PaintEventArgs e)
        {}

        private void clientAreaCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            // This writes the box's own value back to it. That is no change, so no second
            // CheckedChanged event follows.
            ClientArea = clientAreaCheckBox.Checked;
            UpdateLayer();
        }

        private void mouseCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            CaptureMouse = mouseCheckBox.Checked;
            UpdateLayer();
        }

        private void LayerScreenControl_Load(object sender, EventArgs e)
        {

        }

        private void xTextBox_TextChanged(object sender, EventArgs e)
        {
            var x = 0;
            // Text that isn't a number, or is negative, is ignored and leaves the edges as they
            // were.
            if (int.TryParse(xTextBox.Text, out x))
            {
                if (x < 0)
                    return;

                // The right edge moves with x, so the width stays as shown.
                CaptureRight += x - CaptureLeft;
                CaptureLeft = x;
                UpdateLayer();
            }
        }

        private void yTextBox_TextChanged(object sender, EventArgs e)
        {
            var y = 0;
            if (int.TryParse(yTextBox.Text, out y))
            {
                if (y < 0)
                    return;

                // The bottom edge moves by the same amount as the top edge, so the height stays as
                // shown.
                CaptureBottom += y - CaptureTop;
                CaptureTop = y;
                UpdateLayer();
            }
        }

        private void widthTextBox_TextChanged(object sender, EventArgs e)
        {
            var value = 0;
            if (int.TryParse(widthTextBox.Text, out value))
            {
                if (value < 0)
                    return;

                // The right edge follows the width typed. For example, left 100 and width 640 give
                // right 740, and changing x to 200 later moves it to 840.
                CaptureRight = CaptureLeft + value;
                UpdateLayer();
            }
        }

        private void heightTextBox_TextChanged(object sender, EventArgs e)
        {
            var value = 0;
            if (int.TryParse(heightTextBox.Text, out value))
            {
                if (value < 0)
                    return;

                // A height of 0 makes the bottom equal the top, which UpdateLayer's area test
                // rejects outside window mode.
                CaptureBottom = CaptureTop + value;
                UpdateLayer();
            }
        }

        #endregion

        private void captureLayeredCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            CaptureLayeredWindow = captureLayeredCheckBox.Checked;
            UpdateLayer();
        }

        /// <summary>
        /// One entry of _windowList, pairing a process's main window title with its root window's
        /// class name.
        /// </summary>
        private class Window
        {
            public string Name { get; set; }
            public string Class { get; set; }
        }
    }
}
