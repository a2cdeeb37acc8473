/*
 * Holds the settings panel for a layer that shows the current track of a media player as text, and
 * exposes each control as a typed property. LoadControl fills the font list, resets the main
 * settings and only then stores the parent; after that the change handlers call the parent's
 * UpdateLayer so the layer is redrawn. Speed and hold time are each kept twice: as exact text in a
 * box, which is what the properties return, and as a coarse track bar position. The validation
 * handlers keep the two in step. Checkboxes grey out the controls they govern.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;

namespace SolnoVo.Controls
{
    public partial class LayerTextNowPlayingControl : UserControl
    {
        // Main input control
        private LayerControl _parent = null;

        // Media player, the combo index sent to the renderer as mediaPlayerType. The list is
        // 0 = "Default Player" (the renderer stand-in, stubs/SolnoVo.c, names the same list).
        public int MediaPlayer
        {
            // Throws ArgumentOutOfRangeException for any index other than -1 or an existing item,
            // and the designer list has one item, index 0.
            get { return this.mediaPlayerComboBox.SelectedIndex; }
            set { this.mediaPlayerComboBox.SelectedIndex = value; }
        }
        public bool UseTextFormatting
        {
            get { return this.formattingCheckBox.Checked; }
            set { this.formattingCheckBox.Checked = value; }
        }
        public string TextFormatting
        {
            get { return this.formattingTextBox.Text; }
            set { this.formattingTextBox.Text = value; }
        }
        [Description("False = Horizontal / True = Vertical")]
        public bool ScrollDirection
        {
            // Reads only the vertical button. The setter always checks exactly one of the two,
            // since checking a radio button clears its sibling in the same container.
            get { return this.verticalRadioButton.Checked; }
            set
            {
                if (value == true) this.verticalRadioButton.Checked = true;
                else this.horizontalRadioButton.Checked = true;
            }
        }
        public bool ScrollHorizontal
        {
            get { return this.horizontalRadioButton.Checked; }
            // Assigning false only unchecks this button and checks neither, unlike
            // ScrollDirection.
            set { this.horizontalRadioButton.Checked = value; }
        }
        public bool ScrollVertical
        {
            get { return this.verticalRadioButton.Checked; }
            set { this.verticalRadioButton.Checked = value; }
        }
        public bool BackForth
        {
            get { return this.backAndForthCheckBox.Checked; }
            set { this.backAndForthCheckBox.Checked = value; }
        }
        public double ScrollSpeed
        {
            get
            {
                double result;
                // Commas become dots before an invariant parse, so "1,5" and "1.5" both give 1.5.
                // Unparsable text such as "-" gives 0.
                if (double.TryParse(
                    this.speedTextBox.Text.Replace(",", "."),
                    NumberStyles.Any,
                    CultureInfo.InvariantCulture,
                    out result)
                )
                    return result;
                else
                    return 0;
            }
            set
            {
                // double.ToString uses the current culture, so the text may get a comma as its
                // decimal separator, which is why the getters replace commas.
                this.speedTextBox.Text = value.ToString();
                // The text keeps the exact value, but the track bar is clamped to its -10..10
                // range and truncated.
                value = Math.Max(
                    this.scrollSpeedTrackBar.Minimum,
                    Math.Min(this.scrollSpeedTrackBar.Maximum, value)
                );
                // Example: 12.7 keeps "12.7" in the box and puts the bar at 10, while -3.9 puts it
                // at -3 because the cast truncates toward zero.
                this.scrollSpeedTrackBar.Value = (int)value;
            }
        }
        public int HoldTime
        {
            get
            {
                int result;
                // Returns the exact milliseconds from the text, not the bar position. Unparsable
                // text gives 0.
                if (int.TryParse(
                    this.holdTimeTextBox.Text.Replace(",", "."),
                    NumberStyles.Any,
                    CultureInfo.InvariantCulture,
                    out result))
                    return result;
                else
                    return 0;
            }
            set
            {
                this.holdTimeTextBox.Text = value.ToString();
                // The track bar covers 0..40 in steps of 100 ms, so it is clamped to 0..4000 ms
                // while the text keeps the raw value.
                value = Math.Max(
                    this.scrollWaitTrackBar.Minimum * 100,
                    Math.Min(this.scrollWaitTrackBar.Maximum * 100, value)
                );
                // Example: 2550 gives bar position 25 (25.5 truncated) with "2550" left in the
                // box, while 99999 gives position 40.
                this.scrollWaitTrackBar.Value = (int)(value / 100.0);
            }
        }
        public string FontName
        {
            // Null while no font is selected, e.g. before LoadControl fills the list.
            get { return this.fontComboBox.SelectedItem as string; }
            set { this.fontComboBox.SelectedItem = value; }
        }
        public int FontColor
        {
            // Colors travel as packed ARGB integers, and Color.FromArgb(int) takes all four bytes
            // from the value, so alpha is kept both ways.
            get { return this.colorButton.BackColor.ToArgb(); }
            set { this.colorButton.BackColor = Color.FromArgb(value); }
        }
        public int OutlineColor
        {
            get { return this.outlineColorButton.BackColor.ToArgb(); }
            set { this.outlineColorButton.BackColor = Color.FromArgb(value); }
        }
        public bool OutlineEnabled
        {
            get { return this.outlineCheckBox.Checked; }
            set { this.outlineCheckBox.Checked = value; }
        }
        public double OutlineSize
        {
            get { return Convert.ToDouble(this.outlineSizeNumericUpDown.Value); }
            // Ticking the checkbox here fires outlineCheckBox_CheckedChanged, which enables the
            // size box and calls UpdateLayer before the new size is stored.
            set
            {
                // Any non-negative size switches the outline on.
                if (!this.outlineCheckBox.Checked && value >= 0.0)
                    this.outlineCheckBox.Checked = true;

                // Throws ArgumentOutOfRangeException for sizes outside the 0 to 10 range set on
                // the NumericUpDown in the designer.
                this.outlineSizeNumericUpDown.Value = Convert.ToDecimal(value);
            }
        }
        public bool ScrollEnabled
        {
            get { return this.scrollCheckBox.Checked; }
            set { this.scrollCheckBox.Checked = value; }
        }
        public bool FontBold
        {
            get { return this.boldCheckBox.Checked; }
            set { this.boldCheckBox.Checked = value; }
        }
        public bool FontItalic
        {
            get { return this.italicsCheckBox.Checked; }
            set { this.italicsCheckBox.Checked = value; }
        }

        public LayerTextNowPlayingControl()
        {
            InitializeComponent();
        }
        public void LoadControl(LayerControl parent)
        {
            // Lists installed font family names. Binding a DataSource selects its first item,
            // which the next line then tries to replace with Segoe UI.
            var fonts = FontFamily.Families.Select(font => font.Name).ToList();
            this.fontComboBox.DataSource = fonts;
            this.fontComboBox.SelectedItem = "Segoe UI";
            this.mediaPlayerComboBox.SelectedIndex = 0;
            this.formattingCheckBox.Checked = false;
            // Puts "0" in the speed box and the bar at 0.
            this.ScrollSpeed = 0;
            // The designer starts these boxes checked, so clearing them runs their handlers, which
            // disable the scroll, hold time and outline size controls.
            this.scrollCheckBox.Checked = false;
            this.outlineCheckBox.Checked = false;
            this.backAndForthCheckBox.Checked = false;
            this.horizontalRadioButton.Checked = true;
            // Sets the text to "2000" and the bar to position 20.
            this.HoldTime = 2000;
            // _parent is assigned after the resets above, so on the first load the change
            // handlers they fire see null and skip UpdateLayer.
            this._parent = parent;
            // On a repeat call _parent is already set, so each reset above has already triggered
            // UpdateLayer.
            this._parent.LayerName = "New Now Playing Layer";
            // There is no source to wait for, so the layer is shown straight away.
            this._parent.UpdateLayer();
        }
        private void mediaPlayerComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this._parent != null)
                this._parent.UpdateLayer();
        }
        private void formattingCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            // The format text can be edited only while formatting is on, and it is kept when the
            // box is disabled.
            this.formattingTextBox.Enabled = this.formattingCheckBox.Checked;

            if (this._parent != null)
                this._parent.UpdateLayer();
        }
        private void formattingTextBox_TextChanged(object sender, EventArgs e)
        {
            if (this._parent != null)
                this._parent.UpdateLayer();
        }
        private void scrollCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            // The hold time controls are not touched here; they follow backAndForthCheckBox alone.
            this.horizontalRadioButton.Enabled =
                this.scrollCheckBox.Checked;
            this.verticalRadioButton.Enabled =
                this.scrollCheckBox.Checked;
            this.backAndForthCheckBox.Enabled =
                this.scrollCheckBox.Checked;
            this.scrollSpeedTrackBar.Enabled =
                this.scrollCheckBox.Checked;
            this.speedTextBox.Enabled =
                this.scrollCheckBox.Checked;

            if (this._parent != null)
                this._parent.UpdateLayer();
        }
        private void scrollSpeedTrackBar_Scroll(object sender, EventArgs e)
        {
            // Bar positions are whole numbers, so dragging writes integer text such as "-4", and
            // ScrollSpeed then reads that text.
            this.speedTextBox.Text = this.scrollSpeedTrackBar.Value.ToString();

            if (this._parent != null)
                this._parent.UpdateLayer();
        }
        private void scrollWaitTrackBar_Scroll(object sender, EventArgs e)
        {
            // Example: position 25 gives HoldTime 2500, which rewrites the text and sets the bar
            // back to 25.
            this.HoldTime = this.scrollWaitTrackBar.Value * 100;

            if (this._parent != null)
                this._parent.UpdateLayer();
        }
        private void fontComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this._parent != null)
                this._parent.UpdateLayer();
        }
        private void colorButton_Click(object sender, EventArgs e)
        {
            // Cancelling the dialog leaves the color unchanged and skips UpdateLayer.
            var colorPicker = new ColorDialog();
            if (colorPicker.ShowDialog() == DialogResult.OK)
            {
                this.colorButton.BackColor = colorPicker.Color;

                if (this._parent != null)
                    this._parent.UpdateLayer();
            }
        }
        private void outlineColorButton_Click(object sender, EventArgs e)
        {
            var colorPicker = new ColorDialog();
            if (colorPicker.ShowDialog() == DialogResult.OK)
            {
                this.outlineColorButton.BackColor = colorPicker.Color;

                if (this._parent != null)
                    this._parent.UpdateLayer();
            }
        }
        private void outlineSizeNumericUpDown_ValueChanged(object sender, EventArgs e)
        {
            // Every size change also ticks the outline checkbox.
            this.OutlineSize = Convert.ToDouble(this.outlineSizeNumericUpDown.Value);

            if (this._parent != null)
                this._parent.UpdateLayer();
        }
        private void backAndForthCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            // The hold time box and bar are enabled only while back and forth is on.
            this.holdTimeTextBox.Enabled = this.backAndForthCheckBox.Checked;
            this.scrollWaitTrackBar.Enabled = this.backAndForthCheckBox.Checked;

            if (this._parent != null)
                this._parent.UpdateLayer();
        }
        private void horizontalRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            if (this._parent != null)
                this._parent.UpdateLayer();
        }
        private void verticalRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            if (this._parent != null)
                this._parent.UpdateLayer();
        }
        private void speedTextBox_Validating(object sender, CancelEventArgs e)
        {
            decimal result;
            // On success ScrollSpeed rewrites the text in current-culture form and sets the bar.
            // On failure the result stays 0, so the box reads "0.0" and the clamp below puts the
            // bar at 0.
            if (decimal.TryParse(
                this.speedTextBox.Text.Replace(",", "."),
                NumberStyles.Any,
                CultureInfo.InvariantCulture,
                out result))
                this.ScrollSpeed = Convert.ToDouble(result);
            else
                this.speedTextBox.Text = "0.0";
            // Repeats the setter's clamp so the failure path also resets the bar. For example,
            // "15" gives 10 and "-2.6" gives -2.
            result = Math.Max(
                this.scrollSpeedTrackBar.Minimum,
                Math.Min(this.scrollSpeedTrackBar.Maximum, result)
            );
            this.scrollSpeedTrackBar.Value = (int)result;

            if (this._parent != null)
                this._parent.UpdateLayer();
        }
        private void speedTextBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            char c = e.KeyChar;
            // Allowed keys are digits, backspace (8), Enter (13), comma, dot and minus.
            if (!Char.IsDigit(c) && c != 8 && c != 13 && c != ',' && c != '-' && c != '.')
                e.Handled = true;

            // Enter runs validation at once, so the bar and the layer update without leaving the
            // box.
            if (e.KeyChar == (char)13) // Enter
                this.speedTextBox_Validating(sender, new CancelEventArgs());
        }
        private void speedTextBox_Leave(object sender, EventArgs e)
        {
            // Leaving the box runs the same validation, so the bar and the layer follow whatever
            // was typed.
            this.speedTextBox_Validating(sender, new CancelEventArgs());
        }
        private void holdTimeTextBox_Validating(object sender, CancelEventArgs e)
        {
            int result;
            // On failure the result stays 0, so the text becomes "0" and the bar goes to 0.
            if (int.TryParse(
                this.holdTimeTextBox.Text.Replace(",", "."),
                NumberStyles.Any,
                CultureInfo.InvariantCulture,
                out result))
                this.HoldTime = result;
            else
                this.holdTimeTextBox.Text = "0";
            result =
                Math.Max(
                    this.scrollWaitTrackBar.Minimum * 100,
                    Math.Min(this.scrollWaitTrackBar.Maximum * 100, result)
                );
            // Example: 350 puts the bar at 3 (3.5 truncated) while the text keeps 350.
            this.scrollWaitTrackBar.Value = (int)(result / 100.0);

            if (this._parent != null)
                this._parent.UpdateLayer();
        }
        private void holdTimeTextBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            char c = e.KeyChar;
            // Only digits, backspace and Enter pass, so signs and separators are blocked. With the
            // designer's MaxLength of 7, a typed value tops out at 9999999, which fits an int.
            if (!Char.IsDigit(c) && c != 8 && c != 13)
                e.Handled = true;

            if (e.KeyChar == (char)13) // Enter
                this.holdTimeTextBox_Validating(sender, new CancelEventArgs());
        }
        private void holdTimeTextBox_Leave(object sender, EventArgs e)
        {
            this.holdTimeTextBox_Validating(sender, new CancelEventArgs());
        }
        private void outlineCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            // The size box is enabled only while the outline is on.
            this.outlineSizeNumericUpDown.Enabled = this.outlineCheckBox.Checked;

            if (this._parent != null)
                this._parent.UpdateLayer();
        }
        private void outlineSizeNumericUpDown_KeyPress(object sender, KeyPressEventArgs e)
        {
            char c = e.KeyChar;
            // Allows digits, backspace, Enter, comma and dot but no minus sign, matching the box's
            // 0 to 10 range.
            if (!Char.IsDigit(c) && c != 8 && c != 13 && c != ',' && c != '.')
                e.Handled = true;
        }
        private void italicsCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            if (this._parent != null)
                this._parent.UpdateLayer();
        }
        private void boldCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            if (this._parent != null)
                this._parent.UpdateLayer();
        }
    }
}
