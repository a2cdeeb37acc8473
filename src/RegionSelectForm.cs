using System;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using SolnoVo.Classes;

namespace SolnoVo
{
    /// <summary>
    /// Semi-transparent overlay over the whole virtual screen. Mode 0 drags out a screen region
    /// and confirms it with the checkmark; mode 1 picks the window under a click.
    /// </summary>
    public partial class RegionSelectForm : Form
    {
        // GetWindowLong/SetWindowLong index and the extended styles that let the window lookup
        // see through the overlay.
        private const int GWL_EXSTYLE = -20;
        private const int WS_EX_LAYERED = 0x80000;
        private const int WS_EX_TRANSPARENT = 0x20;

        private readonly int _mode;
        private bool _dragging;
        private Point _start;

        /// <summary>
        /// Mode 0: the dragged region in screen coordinates.
        /// </summary>
        public Rectangle Selection { get; private set; }

        /// <summary>
        /// Mode 1: class name and title of the top-level window that was clicked.
        /// </summary>
        public string WinClassName { get; private set; }
        public string WinName { get; private set; }

        public bool CaptureFullWindow
        {
            get { return fullWindowCheckBox.Checked; }
        }

        public RegionSelectForm(int mode)
        {
            InitializeComponent();
            _mode = mode;
            // The overlay covers every monitor.
            Bounds = SystemInformation.VirtualScreen;
            hintLabel.Text = mode == 0 ? "Select the region you wish to capture and click the checkmark to add." : "Click on a window to add.";
            okButton.Visible = mode == 0;
            fullWindowCheckBox.Visible = mode == 1;

            Style.ApplyColorScheme(this);
            Style.ApplyDPICorrection(this);
        }

        private void RegionSelectForm_MouseDown(object sender, MouseEventArgs e)
        {
            if (_mode != 0 || e.Button != MouseButtons.Left) return;
            _start = PointToScreen(e.Location);
            _dragging = true;
        }

        private void RegionSelectForm_MouseMove(object sender, MouseEventArgs e)
        {
            if (!_dragging) return;
            var p = PointToScreen(e.Location);
            Selection = Rectangle.FromLTRB(Math.Min(_start.X, p.X), Math.Min(_start.Y, p.Y), Math.Max(_start.X, p.X), Math.Max(_start.Y, p.Y));
            okButton.Enabled = Selection.Width > 0 && Selection.Height > 0;
            Invalidate();
        }

        private void RegionSelectForm_MouseUp(object sender, MouseEventArgs e)
        {
            if (_mode == 0)
            {
                RegionSelectForm_MouseMove(sender, e);
                _dragging = false;
                return;
            }
            if (e.Button != MouseButtons.Left) return;

            Point cursor;
            DllHook.GetCursorPos(out cursor);
            // The overlay is made click-through so the lookup finds the window beneath it, and
            // is restored when nothing is found there.
            var exStyle = DllHook.GetWindowLong(Handle, GWL_EXSTYLE);
            DllHook.SetWindowLong(Handle, GWL_EXSTYLE, exStyle | WS_EX_LAYERED | WS_EX_TRANSPARENT);
            int left, top, right, bottom;
            // 256 is the class name buffer LayerScreenControl lists windows with.
            var name = new StringBuilder(256);
            var className = new StringBuilder(256);
            if (!DllHook.GetWindowRectFromPoint(CaptureFullWindow, cursor.X, cursor.Y, out left, out top, out right, out bottom, name, className))
            {
                DllHook.SetWindowLong(Handle, GWL_EXSTYLE, exStyle);
                return;
            }
            WinName = name.ToString();
            WinClassName = className.ToString();
            DialogResult = DialogResult.OK;
        }

        private void RegionSelectForm_Paint(object sender, PaintEventArgs e)
        {
            if (Selection.IsEmpty) return;
            var rect = RectangleToClient(Selection);
            using (var brush = new SolidBrush(Style.LightBackColor))
                e.Graphics.FillRectangle(brush, rect);
            using (var pen = new Pen(Style.ForeColor))
                e.Graphics.DrawRectangle(pen, rect);
        }
    }
}
