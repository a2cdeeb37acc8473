/*
 * Edits the settings of one text layer: where its text comes from (typed into the box, read from a
 * local file or fetched from a URL), its font, colours and outline, and whether and how it
 * scrolls. Most public properties read and write the child controls directly, so the controls
 * themselves hold the state. LoadControl must run before changes reach the owning LayerControl: it
 * fills the font list, sets defaults and only then stores _parent, which most handlers check
 * before calling UpdateLayer. For URL sources the handlers remove the cache entry for
 * _remoteUrlLast, call RemoteFileFetcher.RemoteFileLoad with the reload interval in milliseconds,
 * and keep the result in RemoteSourceInLocal.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace SolnoVo.Controls
{
    public partial class LayerTextControl : UserControl
    {
        // Main input control
        private LayerControl _parent = null;

        // Remote
        private string _remoteUrlLast;
        /// <summary>
        /// Holds whatever RemoteFileFetcher.RemoteFileLoad last returned for the URL source; the
        /// interval and Leave handlers treat null or empty as a fetch that gave nothing.
        /// </summary>
        public string RemoteSourceInLocal;

        // Type properties
        public bool UpdateText
        {
            // Setting a different value raises the checkbox's CheckedChanged, which can start a
            // reload.
            get { return this.updateCheckBox.Checked; }
            set { this.updateCheckBox.Checked = value; }
        }
        public int UpdateInterval
        {
            get
            {
                // An empty box reads as 1 second; other text goes through Convert.ToInt32, which
                // relies on updateTextBox_TextChanged having kept the box to integer text.
                if (this.updateTextBox.Text != "")
                    return Convert.ToInt32(this.updateTextBox.Text);
                else
                    return 1;
            }
            // Writing the text raises updateTextBox_TextChanged, which in URL mode fetches the
            // source again.
            set { this.updateTextBox.Text = value.ToString(); }
        }
        /// <summary>
        /// Maps the three source radio buttons to 0 for typed text, 1 for a file and 2 for a URL.
        /// </summary>
        public int Type
        {
            get
            {
                // Starts at 0, so typed text is also what is reported if no radio button is
                // checked.
                int type = 0;
                if (this.fileRadioButton.Checked == true) type = 1;
                else if (this.urlRadioButton.Checked == true) type = 2;
                return type;
            }
            set
            {
                // Values other than 0, 1 and 2 fall to the default case and leave the selection as
                // it is. Checking one button clears the other two, since they share a container,
                // and each change runs that button's CheckedChanged handler.
                switch (value)
                {
                    case 1:
                        this.fileRadioButton.Checked = true;
                        break;
                    case 2:
                        this.urlRadioButton.Checked = true;
                        break;
                    case 0:
                        this.typeTextRadioButton.Checked = true;
                        break;
                    default:
                        break;
                }
            }
        }
        public string Source
        {
            get { return this.sourceTextBox.Text; }
            set { this.sourceTextBox.Text = value; }
        }
        public string UserText
        {
            get { return this.textField.Text; }
            set { this.textField.Text = value; }
        }
        /// <summary>
        /// Setting false checks the horizontal button, which clears the vertical one through radio
        /// grouping, so the getter then returns false.
        /// </summary>
        [Description("False = Horizontal / True = Vertical")]
        public bool ScrollDirection
        {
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
                // Commas become dots before parsing with the invariant culture, so "1,5" and "1.5"
                // both read as 1.5; text that still fails to parse reads as 0.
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
                // The box gets the unclamped value formatted with the current culture, which is
                // why the getter accepts a comma as decimal mark.
                this.speedTextBox.Text = value.ToString();
                // The track bar runs from -10 to its default maximum of 10, so the value is
                // clamped first and the cast then truncates toward zero. Example: 25.5 leaves
                // "25.5" in the box and puts the track bar at 10; -3.7 puts it at -3.
                value = Math.Max(
                    this.scrollSpeedTrackBar.Minimum,
                    Math.Min(this.scrollSpeedTrackBar.Maximum, value)
                );
                this.scrollSpeedTrackBar.Value = (int)value;
            }
        }
        public int HoldTime
        {
            get
            {
                int result;
                // Parsed like ScrollSpeed but into an int; unparsable text reads as 0.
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
                // The track bar counts hundreds of milliseconds from 0 to 40, so the value is
                // clamped to 0..4000 and divided by 100. Example: 2550 gives "2550" in the box and
                // 25 on the track bar; 9000 gives 40 while the box keeps "9000".
                value = Math.Max(
                    this.scrollWaitTrackBar.Minimum * 100,
                    Math.Min(this.scrollWaitTrackBar.Maximum * 100, value)
                );
                this.scrollWaitTrackBar.Value = (int)(value / 100.0);
            }
        }
        public string FontName
        {
            // The getter reports the font applied to textField, which can differ from the combo's
            // selection once the catch in fontComboBox_SelectedIndexChanged has fallen back to
            // Arial; the setter selects a combo item and that handler applies it.
            get { return this.textField.Font.Name; }
            set { this.fontComboBox.SelectedItem = value; }
        }
        /// <summary>
        /// Colours travel as ARGB integers. Unlike colorButton_Click, the setter leaves
        /// textField.BackColor as it was.
        /// </summary>
        public int FontColor
        {
            get { return this.colorButton.BackColor.ToArgb(); }
            set
            {
                var color = Color.FromArgb(value);
                this.colorButton.BackColor = color;
                this.textField.ForeColor = color;
            }
        }
        public int OutlineColor
        {
            // The outline colour is kept only as the button's BackColor.
            get { return this.outlineColorButton.BackColor.ToArgb(); }
            set
            {
                var color = Color.FromArgb(value);
                this.outlineColorButton.BackColor = color;
            }
        }
        public bool OutlineEnabled
        {
            get { return this.outlineCheckBox.Checked; }
            set { this.outlineCheckBox.Checked = value; }
        }
        public double OutlineSize
        {
            get { return Convert.ToDouble(this.outlineSizeNumericUpDown.Value); }
            set
            {
                // Any value of zero or more turns the outline on; a negative value leaves the
                // checkbox alone. NumericUpDown rejects values outside its 0..10 range with
                // ArgumentOutOfRangeException.
                if (!this.outlineCheckBox.Checked && value >= 0.0)
                    this.outlineCheckBox.Checked = true;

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

        /// <summary>
        /// Only builds the controls; _parent stays null until LoadControl.
        /// </summary>
        public LayerTextControl()
        {
            InitializeComponent();
        }
        public void LoadControl(LayerControl parent)
        {
            // Lists every installed font family by name as the combo's data source.
            var fonts = FontFamily.Families.Select(font => font.Name).ToList();
            this.fontComboBox.DataSource = fonts;
            // Selecting an item runs fontComboBox_SelectedIndexChanged, which applies the font to
            // textField; with _parent still null it notifies nobody.
            this.fontComboBox.SelectedItem = "Segoe UI";
            this.typeTextRadioButton.Checked = true;
            // Setting Value from code raises no Scroll event, so speedTextBox keeps its "0.0" text
            // from the designer.
            this.scrollSpeedTrackBar.Value = -1;
            this.scrollSpeedTrackBar.Value = 0;
            this.scrollCheckBox.Checked = false;
            this.outlineCheckBox.Checked = false;
            this.backAndForthCheckBox.Checked = false;
            this.horizontalRadioButton.Checked = true;
            // Writes "2000" to the hold-time box and 20 to its track bar.
            this.HoldTime = 2000;
            // Stored after the defaults above so the handlers they trigger skip UpdateLayer.
            this._parent = parent;
            this._parent.LayerName = "New Text Layer";
            // Adding stays off until typed text or a source is supplied, which
            // textField_TextChanged and sourceTextBox_TextChanged check.
            this._parent.AddLayerButton.Enabled = false;
        }
        /// <summary>
        /// Direction, back-and-forth and speed controls are usable only while scrolling is on; the
        /// hold-time controls follow backAndForthCheckBox instead.
        /// </summary>
        private void scrollCheckBox_CheckedChanged(object sender, EventArgs e)
        {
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
            // Scroll fires only on user moves, so writing the whole-number position into the box
            // does not feed back into the track bar.
            this.speedTextBox.Text = this.scrollSpeedTrackBar.Value.ToString();

            if (this._parent != null)
                this._parent.UpdateLayer();
        }
        private void typeTextRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            // The typed-text box is editable only in this mode; sourceTextBox.Enabled is also
            // written by the file and URL handlers.
            this.textField.Enabled = this.typeTextRadioButton.Checked;
            this.sourceTextBox.Enabled = 
                !this.typeTextRadioButton.Checked;

            if (this.typeTextRadioButton.Checked && this._parent != null)
                this._parent.LayerName = "New Text Layer";
        }
        private void scrollWaitTrackBar_Scroll(object sender, EventArgs e)
        {
            // Track bar units are hundreds of milliseconds: position 25 sets HoldTime to 2500,
            // writing "2500" to the box and 25 back to the track bar.
            this.HoldTime = this.scrollWaitTrackBar.Value * 100;

            if (this._parent != null)
                this._parent.UpdateLayer();
        }
        private void fileRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            this.refreshButton.Enabled = this.fileRadioButton.Checked;
            this.updateCheckBox.Enabled = this.fileRadioButton.Checked;
            this.updateTextBox.Enabled = this.fileRadioButton.Checked;
            // In file mode the source box is disabled, so the path arrives only through
            // browseButton_Click.
            this.sourceTextBox.Enabled = 
                !this.fileRadioButton.Checked;
            // Runs whenever this button is checked or cleared, so switching source kind drops the
            // old path or URL.
            this.sourceTextBox.Text = "";

            if (this._parent != null)
            {
                this._parent.LayerName = "New Text File Layer";
                // The box was emptied just above, so the Add button ends disabled here.
                if (this.sourceTextBox.Text.Length == 0)
                    this._parent.AddLayerButton.Enabled = false;
                else
                    this._parent.AddLayerButton.Enabled = true;
            }
        }
        private void urlRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            this.refreshButton.Enabled = this.urlRadioButton.Checked;
            this.updateCheckBox.Enabled = this.urlRadioButton.Checked;
            this.updateTextBox.Enabled = this.urlRadioButton.Checked;
            // The source box is editable only while URL mode is on.
            this.sourceTextBox.Enabled = this.urlRadioButton.Checked;
            this.sourceTextBox.Text = "";

            if (this._parent != null)
            {
                this._parent.LayerName = "New Remote Text Layer";
                if (this.sourceTextBox.Text.Length == 0)
                    this._parent.AddLayerButton.Enabled = false;
                else
                    this._parent.AddLayerButton.Enabled = true;
            }
        }
        private void browseButton_Click(object sender, EventArgs e)
        {
            // Selecting file mode first clears any previous source text.
            this.fileRadioButton.Checked = true;
            // FilterIndex is one-based, so the dialog opens with the "*.txt" filter chosen.
            var browser = new OpenFileDialog()
            {
                Title = "Select a text file...",
                InitialDirectory = 
                    Environment.GetFolderPath(Environment.SpecialFolder.Desktop),
                Filter = "All files (*.*)|*.*|Text Files (*.txt)|*.txt",
                FilterIndex = 2,
                RestoreDirectory = true
            };
            if (browser.ShowDialog() == DialogResult.OK)
            {
                this.sourceTextBox.Text = browser.FileName;
                // The name keeps only the part after the last backslash, e.g. "C:\notes\a.txt"
                // gives "New Text File Layer: a.txt".
                this._parent.LayerName = "New Text File Layer: " +
                    browser.FileName.Substring(browser.FileName.LastIndexOf('\\') + 1);
                try
                {
                    // Setting the text raises textField_TextChanged, which also calls UpdateLayer
                    // and enables the Add button.
                    this.textField.Text = File.ReadAllText(browser.FileName);
                }
                catch (Exception ex) when (ex is IOException || ex is UnauthorizedAccessException)
                {
                    MessageBox.Show("Failed to open the file.\n" +
                         ex.Message + ")\n\nFile: " + browser.FileName + "\n",
                         "Warning!",
                         MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    // IO and access failures are reported and leave the preview empty; other
                    // exceptions are not caught here.
                    this.textField.Text = "";
                }
                if (this._parent != null)
                    this._parent.UpdateLayer();
            }
            browser.Dispose();
        }
        private void refreshButton_Click(object sender, EventArgs e)
        {
            // While automatic reload is on, the button does nothing.
            if (this.updateCheckBox.Checked)
                return;

            // Keeps the current text so it can be written back after the switch.
            string content = this.textField.Text;
            try
            {
                switch (this.Type)
                {
                    case 1: // Load from file
                        try
                        {
                            // Only IOException is caught here; any other exception from this step,
                            // or from the URL branch, is swallowed by the outer empty catch.
                            content = File.ReadAllText(this.sourceTextBox.Text);
                            this.textField.Text = content;
                        }
                        catch (IOException ex)
                        {
                            MessageBox.Show("Failed to open the file.\n" +
                                 ex.Message + ")\n\nFile: " + this.sourceTextBox.Text + "\n",
                                 "Warning!",
                                 MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            this.textField.Text = "";
                        }
                        break;
                    // The previous URL's cache entry is removed before fetching again, and the
                    // reload interval goes in milliseconds: 5 seconds becomes 5000. Nothing is
                    // written to textField in this case.
                    case 2: // Load from remote
                        // Remove the cached text file
                        if (this._remoteUrlLast != null)
                            Classes.RemoteFileFetcher.Remove(this._remoteUrlLast);
                        // Load the text file and cache it
                        this.RemoteSourceInLocal =
                            Classes.RemoteFileFetcher.RemoteFileLoad(
                                this.sourceTextBox.Text, this.UpdateInterval * 1000);
                        this._remoteUrlLast = this.sourceTextBox.Text;
                        break;
                    default: // Ignore if Type is Text
                        break;
                }
            }
            catch { }
            // After a failed file read, content still holds the text from before the refresh, so
            // that text is put back; in URL mode the current text is written back unchanged.
            this.textField.Text = content;

            if (this._parent != null)
                this._parent.UpdateLayer();
        }
        private void fontComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Keeps the current size and changes only the family. A missing selection makes
                // ToString throw, and the catch then falls back to Arial at the same size.
                this.textField.Font =
                    new Font(
                        this.fontComboBox.SelectedItem.ToString(),
                        this.textField.Font.Size);
            }
            catch
            {
                this.textField.Font = new Font("Arial", this.textField.Font.Size);
            }
            if (this._parent != null)
                this._parent.UpdateLayer();
        }
        private void colorButton_Click(object sender, EventArgs e)
        {
            var colorPicker = new ColorDialog();
            if (colorPicker.ShowDialog() == DialogResult.OK)
            {
                this.colorButton.BackColor = colorPicker.Color;
                this.textField.ForeColor = colorPicker.Color;
                // Text with HSL brightness above 0.85 gets a black backdrop, anything else white.
                // Example: white (1.0) sits on black; pure yellow has brightness (1 + 0) / 2 = 0.5
                // and sits on white.
                this.textField.BackColor =
                    this.textField.ForeColor.GetBrightness() > 0.85 ?
                    Color.Black : Color.White;

                if (this._parent != null)
                    this._parent.UpdateLayer();
            }
            colorPicker.Dispose();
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
            colorPicker.Dispose();
        }
        private void outlineSizeNumericUpDown_ValueChanged(object sender, EventArgs e)
        {
            // Writes the same value back, which raises no second ValueChanged; its effect is to
            // turn the outline checkbox on, since the value is never negative.
            this.OutlineSize = Convert.ToDouble(this.outlineSizeNumericUpDown.Value);

            if (this._parent != null)
                this._parent.UpdateLayer();
        }
        private void backAndForthCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            // Writes the checkbox's own state back to itself, which changes nothing; the hold-time
            // controls are usable only with back-and-forth on.
            this.BackForth = this.backAndForthCheckBox.Checked;
            this.holdTimeTextBox.Enabled = this.backAndForthCheckBox.Checked;
            this.scrollWaitTrackBar.Enabled = this.backAndForthCheckBox.Checked;

            if (this._parent != null)
                this._parent.UpdateLayer();
        }
        private void horizontalRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            // Same write-back of the button's own state; only the UpdateLayer call has an effect.
            this.ScrollHorizontal = this.horizontalRadioButton.Checked;

            if (this._parent != null)
                this._parent.UpdateLayer();
        }
        private void verticalRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            this.ScrollVertical = this.verticalRadioButton.Checked;
            if (this._parent != null)
                this._parent.UpdateLayer();
        }
        private void speedTextBox_Validating(object sender, CancelEventArgs e)
        {
            decimal result;
            // Same comma-to-dot rule as ScrollSpeed. A successful parse goes through the
            // ScrollSpeed setter, which rewrites the text and moves the track bar; on failure the
            // box is reset to "0.0" and result is 0.
            if (decimal.TryParse(
                this.speedTextBox.Text.Replace(",", "."),
                NumberStyles.Any,
                CultureInfo.InvariantCulture,
                out result))
                this.ScrollSpeed = Convert.ToDouble(result);
            else
                this.speedTextBox.Text = "0.0";
            // Clamps again so the failure path also moves the track bar, to 0. Example: "12,5"
            // ends as 12.5 in the box and 10 on the track bar; "abc" ends as "0.0" and 0.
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
            // Lets through digits, backspace (8), Enter (13), comma, minus and dot; any other key
            // is swallowed. Only single characters are filtered, so text such as "1-2" can still
            // be typed and is then handled by the parse.
            if (!Char.IsDigit(c) && c != 8 && c != 13 && c != ',' && c != '-' && c != '.')
                e.Handled = true;

            // Enter applies the value at once rather than waiting for focus to leave.
            if (e.KeyChar == (char)13) // Enter
                this.speedTextBox_Validating(sender, new CancelEventArgs());
        }
        private void speedTextBox_Leave(object sender, EventArgs e)
        {
            this.speedTextBox_Validating(sender, new CancelEventArgs());
        }
        private void holdTimeTextBox_Validating(object sender, CancelEventArgs e)
        {
            int result;
            // A successful parse goes through the HoldTime setter; failed text becomes "0" with
            // result 0, putting the track bar at 0.
            if (int.TryParse(
                this.holdTimeTextBox.Text.Replace(",", "."),
                NumberStyles.Any,
                CultureInfo.InvariantCulture,
                out result))
                this.HoldTime = result;
            else
                this.holdTimeTextBox.Text = "0";
            // Same clamp and scale as the setter: "4500" stays in the box while the track bar
            // stops at 40.
            result = 
                Math.Max(
                    this.scrollWaitTrackBar.Minimum * 100,
                    Math.Min(this.scrollWaitTrackBar.Maximum * 100, result)
                );
            this.scrollWaitTrackBar.Value = (int)(result / 100.0);

            if (this._parent != null)
                this._parent.UpdateLayer();
        }
        private void holdTimeTextBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            char c = e.KeyChar;
            // Only digits, backspace and Enter are accepted; with the box's seven-character limit,
            // typed values stay at most 9999999.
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
            // The size box is usable only while the outline is on, so the user can change the size
            // only then.
            this.outlineSizeNumericUpDown.Enabled = this.outlineCheckBox.Checked;

            if (this._parent != null)
                this._parent.UpdateLayer();
        }
        private void textField_TextChanged(object sender, EventArgs e)
        {
            if (this._parent != null)
            {
                if (this.typeTextRadioButton.Checked)
                {
                    string preview;
                    // Up to 32 characters appear in the layer name as they are; longer text is cut
                    // to its first 32 and gets "..." appended. Angle brackets are removed after
                    // cutting, so the preview can be shorter than 32 characters.
                    if (this.textField.Text.Length <= 32)
                    {
                        preview = this.textField.Text;
                        this._parent.LayerName = "New Text Layer: \"" +
                            preview.Replace("<", "").Replace(">", "") + "\"";
                    }
                    else
                    {
                        preview = this.textField.Text.Substring(0, 32);
                        this._parent.LayerName = "New Text Layer: \"" +
                            preview.Replace("<", "").Replace(">", "") + "...\"";
                    }
                }
                this._parent.UpdateLayer();
                // In typed mode adding needs non-empty text; in file and URL modes any text change
                // enables it, including a change to empty.
                if (this.typeTextRadioButton.Checked)
                {
                    if (this.textField.Text.Length == 0)
                        this._parent.AddLayerButton.Enabled = false;
                    else
                        this._parent.AddLayerButton.Enabled = true;
                }
                else
                    this._parent.AddLayerButton.Enabled = true;
            }
        }
        /// <summary>
        /// Does nothing; the hold time is applied on Enter, Leave and Validating.
        /// </summary>
        private void holdTimeTextBox_TextChanged(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// Does nothing; setup that needs the parent happens in LoadControl.
        /// </summary>
        private void LayerTextControl_Load(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// Digits, backspace, Enter, comma and dot only; no minus, matching the box's 0 minimum.
        /// </summary>
        private void outlineSizeNumericUpDown_KeyPress(object sender, KeyPressEventArgs e)
        {
            char c = e.KeyChar;
            if (!Char.IsDigit(c) && c != 8 && c != 13 && c != ',' && c != '.')
                e.Handled = true;
        }
        /// <summary>
        /// Only notifies the parent; the preview in textField is not made bold or italic.
        /// </summary>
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
        /// <summary>
        /// Runs on both checking and clearing. Interval values below 1 skip everything. File mode
        /// only refreshes the layer; URL mode removes the cached entry for the previous address and
        /// fetches again, updating the layer only if the fetch returned something. Typed-text mode
        /// does nothing.
        /// </summary>
        private void updateCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            if (this.UpdateInterval >= 1)
            {
                if (this.Type == 1)
                {
                    if (this._parent != null)
                        this._parent.UpdateLayer();
                }
                else if (this.Type == 2)
                {
                    if (this._remoteUrlLast != null)
                        Classes.RemoteFileFetcher.Remove(this._remoteUrlLast);
                    this.RemoteSourceInLocal =
                        Classes.RemoteFileFetcher.RemoteFileLoad(
                            this.sourceTextBox.Text, this.UpdateInterval * 1000);
                    this._remoteUrlLast = this.sourceTextBox.Text;
                    if (this.RemoteSourceInLocal != null)
                        if (this._parent != null)
                            this._parent.UpdateLayer();
                }
            }
        }
        private void updateTextBox_TextChanged(object sender, EventArgs e)
        {
            int interval;
            if (!int.TryParse(this.updateTextBox.Text, out interval))
                interval = 1;
            // Setting the box to a different value re-enters this handler. An equal value raises
            // no event, so the recursion stops after one pass. This keeps updateTextBox holding an
            // integer: non-numeric or overflowing text such as "99999999999" becomes "1". An empty
            // box is left for the user to type in, and reads as 1.
            if (this.updateTextBox.Text != "")
                this.UpdateInterval = interval;

            // In URL mode each edit of the interval fetches again: typing "15" into an empty box
            // fetches with 1000 ms after the "1" and with 15000 ms after the "5". Emptying the box
            // also fetches, with the 1-second fallback.
            if (this.Type == 1)
            {
                if (this._parent != null)
                    this._parent.UpdateLayer();
            }
            else if (this.Type == 2)
            {
                if (this._remoteUrlLast != null)
                    Classes.RemoteFileFetcher.Remove(this._remoteUrlLast);
                this.RemoteSourceInLocal =
                    Classes.RemoteFileFetcher.RemoteFileLoad(
                        this.sourceTextBox.Text, this.UpdateInterval * 1000);
                this._remoteUrlLast = this.sourceTextBox.Text;
                if (this.RemoteSourceInLocal != null)
                    if (this._parent != null)
                        this._parent.UpdateLayer();
            }
        }

        private void sourceTextBox_TextChanged(object sender, EventArgs e)
        {
            // The Add button follows whether a path or URL is present; the radio handlers clearing
            // the box raise this too, when the text was not already empty.
            if (this.sourceTextBox.Text.Length == 0)
                this._parent.AddLayerButton.Enabled = false;
            else
                this._parent.AddLayerButton.Enabled = true;
        }

        /// <summary>
        /// Runs only in URL mode and fetches again each time focus leaves the box, even when the
        /// address did not change.
        /// </summary>
        private void sourceTextBox_Leave(object sender, EventArgs e)
        {
            if (this.Type == 2)
            {
                // Remove the cached text file
                if (this._remoteUrlLast != null)
                    Classes.RemoteFileFetcher.Remove(this._remoteUrlLast);
                // Load the text file and cache it
                this.RemoteSourceInLocal =
                    Classes.RemoteFileFetcher.RemoteFileLoad(
                        this.sourceTextBox.Text, this.UpdateInterval * 1000);
                // The address is recorded even when the fetch gives nothing, so the next reload
                // removes that entry first.
                this._remoteUrlLast = this.sourceTextBox.Text;
                // An address that can't be fetched gives no local copy, so there is nothing to add.
                if (!string.IsNullOrEmpty(this.RemoteSourceInLocal))
                {
                    if (this._parent != null)
                        this._parent.UpdateLayer();
                }
                else if (this._parent != null)
                    this._parent.AddLayerButton.Enabled = false;
            }
        }
    }
}
