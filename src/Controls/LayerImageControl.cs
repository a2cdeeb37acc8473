/*
 * Provides a WinForms panel that picks an image layer's source, either a local file or a remote
 * URL, along with a reload interval and an ignore-alpha option. Its event handlers push changes to
 * the owning LayerControl through that control's UpdateLayer method and switch the parent's
 * AddLayerButton on or off. For URL sources, each reload path first removes the previous URL from
 * RemoteFileFetcher. It then loads the current text with the interval in milliseconds and stores
 * the returned local path in RemoteSourceInLocal. LoadControl attaches the parent after
 * construction, and UpdateLayer does nothing until it has been called.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using SolnoVo.Classes;

namespace SolnoVo.Controls
{
    public class LayerImageControl : UserControl
    {
        /// <summary>
        /// Owning layer control, set by LoadControl; the handlers read its AddLayerButton and
        /// LayerName.
        /// </summary>
        private LayerControl _parent;
        /// <summary>
        /// URL last passed to RemoteFileLoad; every reload path removes it before loading the
        /// current text and then stores that text here.
        /// </summary>
        private string _remoteUrlLast;
        /// <summary>
        /// Local path returned by RemoteFileLoad; in URL mode UpdateLayer treats null or empty as
        /// not ready.
        /// </summary>
        public string RemoteSourceInLocal;

        private IContainer components;
        private CheckBox ignoreAlphaCheckBox;
        private TextBox updateTextBox;
        private CheckBox updateCheckBox;
        private Button refreshButton;
        private Button browseButton;
        private TextBox sourceTextBox;
        private RadioButton urlRadioButton;
        private RadioButton fileRadioButton;
        private Panel panel1;
        private ToolTip toolTip1;

        /// <summary>
        /// An empty source disables Add. So does URL mode while no local copy is known. Otherwise
        /// the parent's result decides: 1 enables Add, -3 disables it and shows an error, and any
        /// other value leaves the button as it was.
        /// </summary>
        private void UpdateLayer()
        {
            if (_parent == null) return;
			    if(sourceTextBox.Text =="")
			    {
                    _parent.AddLayerButton.Enabled = false;
                    return;
                }
                if (Type == 2)
                {
                    if (string.IsNullOrEmpty(RemoteSourceInLocal))
                    {
                        _parent.AddLayerButton.Enabled = false;
                        return;
                    }
                }
                var result = _parent.UpdateLayer();
                if (result == 1)
                    _parent.AddLayerButton.Enabled = true;
                else if (result == -3)
                {
                    _parent.AddLayerButton.Enabled = false;
                    MessageBox.Show("Error: File not found.");
                }
            
        }
        public LayerImageControl()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Sets the default name; browsing and radio switches overwrite it later.
        /// </summary>
        public void LoadControl(LayerControl parent)
        {
            _parent = parent;
            parent.LayerName = "New Image Layer";
        }
        public string FileLocation
        {
            get { return sourceTextBox.Text; }
            set { sourceTextBox.Text = value; }
        }
        public bool IgnoreAlpha { get { return ignoreAlphaCheckBox.Checked; }  set { ignoreAlphaCheckBox.Checked = value; }  }

        public bool UpdateImage { get { return updateCheckBox.Checked; }  set { updateCheckBox.Checked = value; } }

        /// <summary>
        /// Empty text reads as 1 second; other text goes through Convert.ToInt32, and
        /// updateTextBox_TextChanged keeps it numeric by rewriting unparsable input.
        /// </summary>
        public int UpdateInterval { get { return updateTextBox.Text == "" ? 1 : Convert.ToInt32(updateTextBox.Text); } set { updateTextBox.Text = value.ToString(); } }

        /// <summary>
        /// Reads 0 when neither radio is checked, 1 for file and 2 for URL; the setter ignores
        /// other values and leaves the selection unchanged.
        /// </summary>
        public int Type
        {
            get
            {
                var ret = 0;

                if (fileRadioButton.Checked)
                    ret = 1;
                else if (urlRadioButton.Checked)
                    ret = 2;

                return ret;
            }

            set
            {
                switch (value)
                {
                    case 1:
                        fileRadioButton.Checked = true;
                        break;
                    case 2:
                        urlRadioButton.Checked = true;
                        break;
                }
            }

        }

        private void browseButton_Click(object sender, EventArgs e)
        {
            OpenFileDialog open = new OpenFileDialog();
            open.Title = "Open Image File...";
            open.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.MyPictures);
            open.Filter = "Image files (*.bmp, *.jpg, *.jpeg, *.png, *.dds, *.tiff, *.tif, *.gif, *.hdp, *.jxr, *.wdp) | " +
                "*.bmp; *.jpg; *.jpeg; *.png; *.dds; *.tiff; *.tif; *.gif; *.hdp; *.jxr; *.wdp";
            open.FilterIndex = 1;
            open.RestoreDirectory = true;
            if (open.ShowDialog() == DialogResult.OK)
            {
                sourceTextBox.Text = open.FileName;
                // Keeps the text after the last backslash, so "C:\Pics\a.png" names the layer "New
                // Image Layer: a.png"; with no backslash LastIndexOf gives -1 and the whole path
                // is used.
                _parent.LayerName = "New Image Layer: " + sourceTextBox.Text.Substring(sourceTextBox.Text.LastIndexOf('\\') + 1);
                UpdateLayer();
            }
            open.Dispose();
        }

        private void ignoreAlphaCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            UpdateLayer();
        }

        /// <summary>
        /// Enables Add for any non-empty text without checking it; UpdateLayer does the real
        /// validation.
        /// </summary>
        private void sourceTextBox_TextChanged(object sender, EventArgs e)
        {
            if (sourceTextBox.Text.Length == 0)
                _parent.AddLayerButton.Enabled = false;
            else
                _parent.AddLayerButton.Enabled = true;
        }

        private void updateCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            // Runs on both checking and unchecking; a non-positive interval skips the reload.
            if (UpdateInterval <= 0)
             return;

            switch (Type)
            {
	                case 1:
                    UpdateLayer();
                    break;
                case 2:
                    if (_remoteUrlLast != null) RemoteFileFetcher.Remove(_remoteUrlLast);
                    // The interval is in seconds and the fetcher takes milliseconds, so 5 becomes
                    // 5000.
                    RemoteSourceInLocal = RemoteFileFetcher.RemoteFileLoad(sourceTextBox.Text, UpdateInterval * 1000);
                    _remoteUrlLast = sourceTextBox.Text;

                    // The layer is refreshed only when the fetcher returned a local path.
                    if (RemoteSourceInLocal != null)
                    {
                        UpdateLayer();
                    }
                    break;
            }         
        }

        private void updateTextBox_TextChanged(object sender, EventArgs e)
        {
            // Text that does not parse is replaced with "1". That change raises this event once
            // more, and the second pass parses 1. An empty box is left for the user to type in,
            // and reads as 1.
            int interval;
	        var isNumeric = int.TryParse(updateTextBox.Text, out interval);
            if (updateTextBox.Text != "") UpdateInterval = isNumeric ? interval : 1;
            // Every interval edit reloads: file mode re-runs UpdateLayer, and URL mode
            // re-registers the URL with the new period.
            switch (Type)
            {
        	        case 1:
                    UpdateLayer();
                    break;
                case 2:
                    if (_remoteUrlLast != null) RemoteFileFetcher.Remove(_remoteUrlLast);
                    RemoteSourceInLocal = RemoteFileFetcher.RemoteFileLoad(sourceTextBox.Text, UpdateInterval * 1000);
                    _remoteUrlLast = sourceTextBox.Text;

                    if (RemoteSourceInLocal != null)
                    {
                        UpdateLayer();
                    }
                    break;
            }         
        }

        /// <summary>
        /// Switching to URL mode makes the source box editable and disables Browse. Clearing the
        /// text keeps a file path from carrying over as a URL and leaves Add disabled.
        /// </summary>
        private void urlRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            browseButton.Enabled = !urlRadioButton.Checked;
            refreshButton.Enabled = urlRadioButton.Checked;
            updateCheckBox.Enabled = urlRadioButton.Checked;
            updateTextBox.Enabled = urlRadioButton.Checked;
            sourceTextBox.Enabled = urlRadioButton.Checked;


            sourceTextBox.Text = "";
            if (sourceTextBox.Text.Length == 0)
                _parent.AddLayerButton.Enabled = false;
            else
                _parent.AddLayerButton.Enabled = true;
            if (_parent != null)
                _parent.LayerName = "New Remote Image Layer";
      
        }

        /// <summary>
        /// File mode locks the source box so the path comes only from Browse, and clearing it keeps
        /// an old URL from carrying over.
        /// </summary>
        private void fileRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            browseButton.Enabled = fileRadioButton.Checked;
            refreshButton.Enabled = fileRadioButton.Checked;
            updateCheckBox.Enabled = fileRadioButton.Checked;
            updateTextBox.Enabled = fileRadioButton.Checked;
            sourceTextBox.Enabled = !fileRadioButton.Checked;


            sourceTextBox.Text = "";
            if (sourceTextBox.Text.Length == 0)
                _parent.AddLayerButton.Enabled = false;
            else
                _parent.AddLayerButton.Enabled = true;
            if (_parent != null)
                _parent.LayerName = "New Image Layer";
        }

        private void refreshButton_Click(object sender, EventArgs e)
        {
            // A manual refresh is ignored while automatic reload is checked.
            if (updateCheckBox.Checked == true) return;
            // An exception from the fetcher is swallowed, and UpdateLayer still runs with whatever
            // RemoteSourceInLocal holds.
            try
            {
                if (urlRadioButton.Checked == true)
                {
                    if (_remoteUrlLast != null) RemoteFileFetcher.Remove(_remoteUrlLast);
                    RemoteSourceInLocal = RemoteFileFetcher.RemoteFileLoad(sourceTextBox.Text, UpdateInterval * 1000);
                    _remoteUrlLast = sourceTextBox.Text;
                }
            }
            catch
            {
            }
            UpdateLayer();
        }

        /// <summary>
        /// A typed URL is committed when focus leaves the box, not on each keystroke, so partial
        /// text is never fetched.
        /// </summary>
        private void sourceTextBox_Leave(object sender, EventArgs e)
        {
            if (urlRadioButton.Checked == true)
            {
                if (_remoteUrlLast != null) RemoteFileFetcher.Remove(_remoteUrlLast);
                RemoteSourceInLocal = RemoteFileFetcher.RemoteFileLoad(sourceTextBox.Text, UpdateInterval * 1000);
                _remoteUrlLast = sourceTextBox.Text;

                if (RemoteSourceInLocal != null)
                {
                    UpdateLayer();
                }
            }
        }

        /// <summary>
        /// components owns the tooltip, so disposing it releases the tooltip with the control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout: the control opens in file mode with the source box disabled and the
        /// interval set to "1".
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            this.ignoreAlphaCheckBox = new CheckBox();
            this.updateTextBox = new TextBox();
            this.updateCheckBox = new CheckBox();
            this.refreshButton = new Button();
            this.browseButton = new Button();
            this.sourceTextBox = new TextBox();
            this.urlRadioButton = new RadioButton();
            this.fileRadioButton = new RadioButton();
            this.panel1 = new Panel();
            this.toolTip1 = new ToolTip(this.components);
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // ignoreAlphaCheckBox
            // 
            this.ignoreAlphaCheckBox.AutoSize = true;
            this.ignoreAlphaCheckBox.Location = new Point(17, 17);
            this.ignoreAlphaCheckBox.Name = "ignoreAlphaCheckBox";
            this.ignoreAlphaCheckBox.Size = new Size(94, 19);
            this.ignoreAlphaCheckBox.TabIndex = 11;
            this.ignoreAlphaCheckBox.Text = "Ignore Alpha";
            this.toolTip1.SetToolTip(this.ignoreAlphaCheckBox, "Ignore alpha channels from image.");
            this.ignoreAlphaCheckBox.UseVisualStyleBackColor = true;
            this.ignoreAlphaCheckBox.CheckedChanged += new EventHandler(this.ignoreAlphaCheckBox_CheckedChanged);
            // 
            // updateTextBox
            // 
            this.updateTextBox.Location = new Point(146, 76);
            this.updateTextBox.Name = "updateTextBox";
            this.updateTextBox.Size = new Size(60, 23);
            this.updateTextBox.TabIndex = 21;
            this.updateTextBox.Text = "1";
            this.updateTextBox.TextChanged += new EventHandler(this.updateTextBox_TextChanged);
            // 
            // updateCheckBox
            // 
            this.updateCheckBox.AutoSize = true;
            this.updateCheckBox.Location = new Point(17, 78);
            this.updateCheckBox.Name = "updateCheckBox";
            this.updateCheckBox.Size = new Size(123, 19);
            this.updateCheckBox.TabIndex = 18;
            this.updateCheckBox.Text = "Reload interval (s):";
            this.toolTip1.SetToolTip(this.updateCheckBox, "Reload image file context automatically every X seconds.");
            this.updateCheckBox.UseVisualStyleBackColor = true;
            this.updateCheckBox.CheckedChanged += new EventHandler(this.updateCheckBox_CheckedChanged);
            // 
            // refreshButton
            // 
            this.refreshButton.BackColor = Color.FromArgb(47, 54, 63);
            this.refreshButton.FlatAppearance.BorderSize = 0;
            this.refreshButton.FlatAppearance.MouseDownBackColor = Color.Gray;
            this.refreshButton.FlatAppearance.MouseOverBackColor = Color.FromArgb(45, 158, 195);
            this.refreshButton.FlatStyle = FlatStyle.Flat;
            this.refreshButton.Location = new Point(327, 73);
            this.refreshButton.Name = "refreshButton";
            this.refreshButton.Size = new Size(87, 27);
            this.refreshButton.TabIndex = 20;
            this.refreshButton.Text = "Refresh";
            this.toolTip1.SetToolTip(this.refreshButton, "Press here to reload the image to layer.");
            this.refreshButton.UseVisualStyleBackColor = false;
            this.refreshButton.Click += new EventHandler(this.refreshButton_Click);
            // 
            // browseButton
            // 
            this.browseButton.BackColor = Color.FromArgb(47, 54, 63);
            this.browseButton.FlatAppearance.BorderSize = 0;
            this.browseButton.FlatAppearance.MouseDownBackColor = Color.Gray;
            this.browseButton.FlatAppearance.MouseOverBackColor = Color.FromArgb(45, 158, 195);
            this.browseButton.FlatStyle = FlatStyle.Flat;
            this.browseButton.Location = new Point(327, 13);
            this.browseButton.Name = "browseButton";
            this.browseButton.Size = new Size(87, 27);
            this.browseButton.TabIndex = 19;
            this.browseButton.Text = "Browse...";
            this.toolTip1.SetToolTip(this.browseButton, "Browse image file location from local computer.");
            this.browseButton.UseVisualStyleBackColor = false;
            this.browseButton.Click += new EventHandler(this.browseButton_Click);
            // 
            // sourceTextBox
            // 
            this.sourceTextBox.Enabled = false;
            this.sourceTextBox.HideSelection = false;
            this.sourceTextBox.Location = new Point(17, 44);
            this.sourceTextBox.Name = "sourceTextBox";
            this.sourceTextBox.Size = new Size(397, 23);
            this.sourceTextBox.TabIndex = 17;
            this.toolTip1.SetToolTip(this.sourceTextBox, "Type image URL here.");
            this.sourceTextBox.TextChanged += new EventHandler(this.sourceTextBox_TextChanged);
            this.sourceTextBox.Leave += new EventHandler(this.sourceTextBox_Leave);
            // 
            // urlRadioButton
            // 
            this.urlRadioButton.AutoSize = true;
            this.urlRadioButton.Location = new Point(146, 17);
            this.urlRadioButton.Name = "urlRadioButton";
            this.urlRadioButton.Size = new Size(109, 19);
            this.urlRadioButton.TabIndex = 16;
            this.urlRadioButton.Text = "Load From URL:";
            this.toolTip1.SetToolTip(this.urlRadioButton, "Load image file from remote source. HTTP only.");
            this.urlRadioButton.UseVisualStyleBackColor = true;
            this.urlRadioButton.CheckedChanged += new EventHandler(this.urlRadioButton_CheckedChanged);
            // 
            // fileRadioButton
            // 
            this.fileRadioButton.AutoSize = true;
            this.fileRadioButton.Checked = true;
            this.fileRadioButton.Location = new Point(17, 17);
            this.fileRadioButton.Name = "fileRadioButton";
            this.fileRadioButton.Size = new Size(106, 19);
            this.fileRadioButton.TabIndex = 15;
            this.fileRadioButton.TabStop = true;
            this.fileRadioButton.Text = "Load From File:";
            this.toolTip1.SetToolTip(this.fileRadioButton, "Load image from file.");
            this.fileRadioButton.UseVisualStyleBackColor = true;
            this.fileRadioButton.CheckedChanged += new EventHandler(this.fileRadioButton_CheckedChanged);
            // 
            // panel1
            // 
            this.panel1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.panel1.BorderStyle = BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.ignoreAlphaCheckBox);
            this.panel1.Location = new Point(17, 110);
            this.panel1.Name = "panel1";
            this.panel1.Padding = new Padding(14);
            this.panel1.Size = new Size(397, 51);
            this.panel1.TabIndex = 22;
            // 
            // LayerImageControl
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.BackColor = Color.DimGray;
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.updateTextBox);
            this.Controls.Add(this.updateCheckBox);
            this.Controls.Add(this.refreshButton);
            this.Controls.Add(this.browseButton);
            this.Controls.Add(this.sourceTextBox);
            this.Controls.Add(this.urlRadioButton);
            this.Controls.Add(this.fileRadioButton);
            this.Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.ForeColor = Color.White;
            this.MaximumSize = new Size(432, 292);
            this.MinimumSize = new Size(432, 178);
            this.Name = "LayerImageControl";
            this.Padding = new Padding(14);
            this.Size = new Size(432, 178);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
