/*
 * Lets the user configure a DirectShow capture layer through chained combo boxes: device, then
 * pixel format, then resolution, then frame rate. A native helper supplies the device names and
 * one text line per capture mode, which are parsed into private DirectShow records. Each selection
 * writes its value into the Source properties and rebuilds the lists below it. Setting a list's
 * first entry fires that list's handler, so one device change runs the whole chain. UpdateLayer
 * hands the choice to the parent LayerControl only once every value is set. Nothing reaches a
 * parent until LoadControl has stored one.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using System.Text;

using SolnoVo.Classes;

namespace SolnoVo.Controls
{
    public class LayerDirectshowControl : UserControl
    {
        /// <summary>
        /// Null until LoadControl runs, and set to null again while settingsButton_Click restores
        /// selections; while it is null, UpdateLayer and the layer rename do nothing.
        /// </summary>
        private LayerControl _parent;

        /// <summary>
        /// Holds the modes of the currently selected device only, because FillDeviceCapabilityLists
        /// clears it on every device change.
        /// </summary>
        private readonly List<DirectShow> _dShowList = new List<DirectShow>();

        public LayerDirectshowControl()
        {
            InitializeComponent();
        }

        // Update layer only if directshow has valid resolution setting and device name.
        // Also send error messages if the DirectShow device is busy (plugged to other app or currently on canvas)
        // or the selected color space format is unsupported.
        private void UpdateLayer()
        {
            if (_parent != null)
            {
                // The product is zero if either side is zero, and both are reset to 0 on load and
                // on each device change, so no update happens until a resolution has been parsed.
                if (SourceWidth * SourceHeight == 0) return;
                if (SourceFramerate == 0) return;
                if (SourceName == "") return;
                if (SourceColorSpace == "") return;

                // Only results 0 and -1 produce a message; any other value is taken as success.
                int result = _parent.UpdateLayer();
                if (result == 0)
                    MessageBox.Show("Error: DirectShow device is busy or already added to canvas.");
                else if (result == -1)
                    MessageBox.Show("Error: Selected color space format is not supported.");
            }
        }

        /// <summary>
        /// These hold the current selection. A 0 or an empty string means "not chosen yet", and
        /// UpdateLayer refuses to run while any of them is in that state.
        /// </summary>
        public int SourceWidth { get; set; }
        public int SourceHeight { get; set; }
        public int SourceFramerate { get; set; }
        public string SourceName { get; set; }
        public string SourceColorSpace
        {
            // Returns an empty string when nothing is selected, which is the value UpdateLayer's
            // guard tests for.
            get { return colorSpaceComboBox.SelectedIndex != -1 ? colorSpaceComboBox.SelectedItem.ToString() : ""; }
            set
            {
                var currentindex = colorSpaceComboBox.SelectedIndex;

                // The value must equal an existing item exactly; anything else, including null,
                // clears the selection.
                if (value != null && colorSpaceComboBox.Items.Contains(value))
                {
                    foreach (var item in colorSpaceComboBox.Items)
                    {
                        if (item.ToString().Contains(value))
                        {
                            // Selecting an item fires colorSpaceComboBox_SelectedIndexChanged,
                            // which sets this property again with the same item. That nested set
                            // sees the same index before and after, so it ends without calling
                            // UpdateLayer.
                            colorSpaceComboBox.SelectedItem = item.ToString();
                            break;
                        }
                    }
                    
                }
                else
                    colorSpaceComboBox.SelectedIndex = -1;


                // The layer is only refreshed when the selected index really moved, so
                // re-selecting the current format costs nothing.
                if (currentindex != colorSpaceComboBox.SelectedIndex)
                    UpdateLayer();
            }
        }
        public bool FlipHorizontal
        {
            get { return flipHorizontalCheckBox.Checked; }
            // Changing Checked raises CheckedChanged, which calls UpdateLayer, so setting these
            // properties refreshes the layer too.
            set { flipHorizontalCheckBox.Checked = value; }
        }
        public bool FlipVertical
        {
            get { return flipVerticalCheckBox.Checked; }
            set { flipVerticalCheckBox.Checked = value; }
        }

        /// <summary>
        /// Reselects the device first, which refills every list, then picks the stored format,
        /// resolution and frame rate. Resolution and frame rate are matched by their whole text.
        /// </summary>
        public void SelectBoxes(string name, int width, int height, int fps, string colorspace)
        {
            try
            {
                // Clearing the selection first makes the following assignment a real change even
                // when the same device is already selected. That forces the device handler to
                // refill the format and resolution lists.
                directshowSourceComboBox.SelectedIndex = -1;
                directshowSourceComboBox.SelectedItem = name;
            }
            catch (Exception)
            {
                MessageBox.Show("Device not found.");
            }

            try
            {
                // This must come before the resolution loop. Changing the format rebuilds the
                // resolution list and selects its first entry, which rebuilds the frame rate list.
                colorSpaceComboBox.SelectedItem = colorspace;

                foreach (var res in resolutionComboBox.Items)
                {
                    // For example, width 1280 and height 720 give the text "1280 x 720", the same
                    // form PopulateResolutionComboBox writes. If no entry matches, the first entry
                    // selected by the populate step stays.
                    if (res.ToString() == width + " x " + height)
                    {
                        resolutionComboBox.SelectedItem = res;
                        break;
                    }
                }

                foreach (var fr in framerateComboBox.Items)
                {
                    // Frame rate items are stored as ints, so 30 compares as "30".
                    if (fr.ToString() == fps.ToString())
                    {
                        framerateComboBox.SelectedItem = fr;
                        break;
                    }
                }
            }
            catch (Exception)
            {
                MessageBox.Show("Unable to restore Device parameters.");
            }            
        }

        // Initialization routine. Clear and fill the lists.
        public void LoadControl(LayerControl parent)
        {
            _parent = parent;
            parent.LayerName = "New DirectShow Layer";
            SourceWidth = 0;
            SourceHeight = 0;
            // Only the device and resolution lists are cleared here; FillDeviceList then adds the
            // current device names.
            resolutionComboBox.Items.Clear();
            directshowSourceComboBox.Items.Clear();
            FillDeviceList();
            // Stays disabled until a device is selected and the helper reports a settings dialog
            // for it.
            settingsButton.Enabled = false;
        }

        // Fill source comboBox
        private void FillDeviceList()
        {
            StringBuilder resultbuffer = new StringBuilder(1024);
            DllHook.GetDirectShowVideoDeviceNames(resultbuffer);

            // The helper returns one device name per line in the 1024-character buffer.
            string[] output = resultbuffer.ToString().Split('\n');
            foreach (var source in output)
            {
                // The program's own video source ("SolnoVo") is never offered as a device.
                if (source != Global.VideoSource)
                    directshowSourceComboBox.Items.Add(source);
            }
        }

        // Fill the capability lists. Should be called before populating the resolution, color space and frame rate combo boxes.
        private void FillDeviceCapabilityLists(string device)
        {
            // The buffer holds 12288 characters and gets one mode per line.
            _dShowList.Clear();
            StringBuilder resultbuffer = new StringBuilder(12288);
            DllHook.GetDirectShowDeviceResolutions(device, resultbuffer);

            string[] output = resultbuffer.ToString().Split('\n');
            string firstLine = output[0];

            // An empty first line means the device reported no modes, so the list stays empty and
            // every later list comes out empty.
            if (!string.IsNullOrEmpty(firstLine))
            {
                string[][] lineTokens = (
                    from line in output
                    select line.Split(' ')).ToArray();

                foreach (var res in lineTokens)
                {
                    // The space-separated tokens are read by position. A line like "640 x 480
                    // (RGB32) t 30fps" gives Width 640, Height 480, ColorSpace RGB32 and Framerate
                    // 30. Token 4 is skipped.
                    var mode = new DirectShow
                    {
                        Name = device,
                        Width = Convert.ToInt32(res[0]),
                        Height = Convert.ToInt32(res[2]),
                        ColorSpace = res[3].Replace("(", "").Replace(")", ""),
                        Framerate = Convert.ToInt32(res[5].Replace("fps", ""))
                    };

                    // A mode counts as a duplicate only if all five fields match, so each stored
                    // combination is unique. This later keeps each reported rate from appearing
                    // twice in the frame rate list.
                    bool duplicate = false;
                    foreach (var known in _dShowList)
                    {
                            if (known.Name == mode.Name && known.Width == mode.Width && 
                                known.Height == mode.Height &&
                                known.ColorSpace == mode.ColorSpace && known.Framerate == mode.Framerate)
                            {
                                duplicate = true;
                                break;
                            }
                    }

                    if (!duplicate) _dShowList.Add(mode);
                }
            }
        }

        // Populate resolution comboBox
        private void PopulateResolutionComboBox()
        {
            resolutionComboBox.Items.Clear();
            // Requires a selected device, because SelectedItem is dereferenced for every mode.
            foreach (var mode in _dShowList.Where(mode => mode.Name == directshowSourceComboBox.SelectedItem.ToString()
                && mode.ColorSpace == SourceColorSpace))
            {
                // Several frame rates share one resolution, so FindStringExact keeps each "W x H"
                // text only once.
                if (resolutionComboBox.FindStringExact(mode.Width + " x " + mode.Height) == -1)
                    resolutionComboBox.Items.Add(mode.Width + " x " + mode.Height);
            }

            // Selecting the first entry fires resolutionComboBox_SelectedIndexChanged, which fills
            // the frame rates and updates the layer.
            if (resolutionComboBox.Items.Count != 0) resolutionComboBox.SelectedIndex = 0;
        }

        // Populate colorSpace comboBox
        private void PopulateColorSpaceComboBox()
        {
            // This also removes the "N/A" item the designer puts in the list at start.
            colorSpaceComboBox.Items.Clear();
            foreach (var mode in _dShowList.Where(mode => mode.Name == directshowSourceComboBox.SelectedItem.ToString()))
            {
                if (colorSpaceComboBox.FindStringExact(mode.ColorSpace) == -1)
                    colorSpaceComboBox.Items.Add(mode.ColorSpace);
            }

            // After Clear the index is -1, so selecting 0 always fires the format handler, which
            // rebuilds the resolutions for that format.
            if (colorSpaceComboBox.Items.Count != 0) colorSpaceComboBox.SelectedIndex = 0;
        }

        /* Populate frameRate comboBox.
           Add the framerates the device reports for the selected resolution,
           plus every multiple of 5 below the highest one, down to 5, sorted from highest to lowest.
           For example, with the following framerate list: 50, 60, 25, 5, 15. 
           the output will be: 60, 55, 50, 45, 40...
        */
        private void PopulateFramerateComboBox()
        {
            framerateComboBox.Items.Clear();
            var fpslist = new List<int>();
            int highest = 0;

            foreach (DirectShow mode in _dShowList)
            {
                // Only the selected pixel format's modes count, so each rate is listed once.
                if (mode.Name == directshowSourceComboBox.SelectedItem.ToString() && mode.ColorSpace == SourceColorSpace)
                {
                    // Requires a selected resolution. "1280 x 720" splits into "1280", "x" and
                    // "720", so indexes 0 and 2 hold the dimensions.
                    string[] resolution = resolutionComboBox.SelectedItem.ToString().Split(' ');
                    if (resolution[0] == mode.Width.ToString() && resolution[2] == mode.Height.ToString())
                    {
                        fpslist.Add(mode.Framerate);
                        if (mode.Framerate > highest) highest = mode.Framerate;
                    }
                }
            }

            // Steps down to the next lower multiple of 5. For example, highest 30 gives i = 25,
            // and highest 29 gives i = 25 too, while 29 itself stays as reported. With no matching
            // modes, highest is 0, i becomes -5, and the loop never runs.
            int i = highest;
            if (i % 5 != 0)
                i -= i % 5;
            else
                i -= 5;

            for (; i > 0; i -= 5)
            {
                if (!fpslist.Contains(i)) fpslist.Add(i);
            }

            // Sorting ascending and then reversing gives highest-first order. With reported rates
            // 30 and 15, the list becomes 30, 25, 20, 15, 10, 5.
            fpslist.Sort();
            fpslist.Reverse(0, fpslist.Count);

            foreach (int fps in fpslist)
            {
                framerateComboBox.Items.Add(fps);
            }

            // Index 0 is the highest rate. Selecting it fires the frame rate handler, which stores
            // the rate and updates the layer.
            if (framerateComboBox.Items.Count != 0) framerateComboBox.SelectedIndex = 0;
        }

        // COMBOBOX EVENTS AND BUTTON CLICK
        private void directshowSourceComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // This is reached when SelectBoxes clears the selection. Only the button is disabled,
            // and the stored values are kept.
            if (directshowSourceComboBox.SelectedIndex == -1)
            {
                settingsButton.Enabled = false;
                return;
            }
            
            // The old device's resolution must not be sent for the new device, so the dimensions
            // are zeroed until a resolution is picked again.
            SourceWidth = 0;
            SourceHeight = 0;
            SourceName = directshowSourceComboBox.SelectedItem.ToString();

            // The order matters: the format list is built from the mode list, and the resolution
            // list is filtered by the selected format.
            FillDeviceCapabilityLists(SourceName);
            PopulateColorSpaceComboBox();
            PopulateResolutionComboBox();

            if (_parent != null)
                _parent.LayerName = "New DirectShow Layer: " + SourceName;

            // Called with false, the helper's result decides whether the button is enabled;
            // settingsButton_Click calls it with true.
            settingsButton.Enabled = DllHook.GetDirectShowVideoDeviceConfig(SourceName, false);
        }

        private void resolutionComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            string[] resolution = resolutionComboBox.SelectedItem.ToString().Split(' ');
            SourceWidth = Convert.ToInt32(resolution[0]);
            SourceHeight = Convert.ToInt32(resolution[2]);

            PopulateFramerateComboBox();
            // PopulateFramerateComboBox may already have updated the layer through the frame rate
            // handler, so the layer can be updated twice here.
            UpdateLayer();
        }

        private void framerateComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The item is a boxed int, so Convert.ToInt32 unboxes it without parsing.
            SourceFramerate = Convert.ToInt32(framerateComboBox.SelectedItem);
            UpdateLayer();
        }

        private void colorSpaceComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            SourceColorSpace = colorSpaceComboBox.Items[colorSpaceComboBox.SelectedIndex].ToString();
            // The resolution list is filtered by the format, so it is rebuilt; selecting its first
            // entry updates the layer.
            PopulateResolutionComboBox();
        }

        // Open DirectShow device settings here if the device has one, then restore the current selections.
        private void settingsButton_Click(object sender, EventArgs e)
        {
            DllHook.GetDirectShowVideoDeviceConfig(SourceName, true);
            // The parent is cleared so the handler chain started by SelectBoxes neither updates
            // nor renames the layer on each step.
            var savedParent = _parent;
            _parent = null;

            // The values are copied first, because the device handler zeroes the dimensions and
            // the populate steps overwrite the format and frame rate.
            int tempw = SourceWidth;
            int temph = SourceHeight;
            string tempcs = SourceColorSpace;
            int tempfps = SourceFramerate;

            SelectBoxes(SourceName, tempw, temph, tempfps, tempcs);

            _parent = savedParent;
            // With the parent restored, the layer is updated once with the restored selection.
            UpdateLayer();
        }

        private void flipHorizontalCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            UpdateLayer();
        }

        private void flipVerticalCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            UpdateLayer();
        }

        #region "Windows Forms Designer generated code"

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


        /// <summary>
        /// Owns the tooltip component, which Dispose releases when disposing is true.
        /// </summary>
        private IContainer components;
        private ComboBox directshowSourceComboBox;
        private Label label1;
        private ComboBox resolutionComboBox;
        private Label label2;
        private CheckBox flipHorizontalCheckBox;
        private CheckBox flipVerticalCheckBox;
        private Button settingsButton;
        private Label label3;
        private ComboBox colorSpaceComboBox;
        private Label label4;
        private ComboBox framerateComboBox;
        private Panel panel1;
        private ToolTip toolTip1;

        /// <summary>
        /// Creates the child controls and wires their events. The pixel format box starts with one
        /// "N/A" item until a device's formats replace it.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.directshowSourceComboBox = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.resolutionComboBox = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.flipHorizontalCheckBox = new System.Windows.Forms.CheckBox();
            this.flipVerticalCheckBox = new System.Windows.Forms.CheckBox();
            this.settingsButton = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.colorSpaceComboBox = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.framerateComboBox = new System.Windows.Forms.ComboBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // directshowSourceComboBox
            // 
            this.directshowSourceComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.directshowSourceComboBox.FormattingEnabled = true;
            this.directshowSourceComboBox.Location = new System.Drawing.Point(92, 14);
            this.directshowSourceComboBox.Name = "directshowSourceComboBox";
            this.directshowSourceComboBox.Size = new System.Drawing.Size(239, 23);
            this.directshowSourceComboBox.TabIndex = 0;
            this.toolTip1.SetToolTip(this.directshowSourceComboBox, "Select DirectShow device to capture.");
            this.directshowSourceComboBox.SelectedIndexChanged += new System.EventHandler(this.directshowSourceComboBox_SelectedIndexChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(40, 17);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(46, 15);
            this.label1.TabIndex = 1;
            this.label1.Text = "Source:";
            // 
            // resolutionComboBox
            // 
            this.resolutionComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.resolutionComboBox.FormattingEnabled = true;
            this.resolutionComboBox.Location = new System.Drawing.Point(92, 50);
            this.resolutionComboBox.Name = "resolutionComboBox";
            this.resolutionComboBox.Size = new System.Drawing.Size(116, 23);
            this.resolutionComboBox.TabIndex = 2;
            this.toolTip1.SetToolTip(this.resolutionComboBox, "Select output resolution of the DirectShow device.");
            this.resolutionComboBox.SelectedIndexChanged += new System.EventHandler(this.resolutionComboBox_SelectedIndexChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(20, 53);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(66, 15);
            this.label2.TabIndex = 3;
            this.label2.Text = "Resolution:";
            // 
            // flipHorizontalCheckBox
            // 
            this.flipHorizontalCheckBox.AutoSize = true;
            this.flipHorizontalCheckBox.Location = new System.Drawing.Point(16, 46);
            this.flipHorizontalCheckBox.Name = "flipHorizontalCheckBox";
            this.flipHorizontalCheckBox.Size = new System.Drawing.Size(112, 19);
            this.flipHorizontalCheckBox.TabIndex = 6;
            this.flipHorizontalCheckBox.Text = "Flip Horizontally";
            this.toolTip1.SetToolTip(this.flipHorizontalCheckBox, "Flip DirectShow image horizontally.");
            this.flipHorizontalCheckBox.UseVisualStyleBackColor = true;
            this.flipHorizontalCheckBox.CheckedChanged += new System.EventHandler(this.flipHorizontalCheckBox_CheckedChanged);
            // 
            // flipVerticalCheckBox
            // 
            this.flipVerticalCheckBox.AutoSize = true;
            this.flipVerticalCheckBox.Location = new System.Drawing.Point(134, 46);
            this.flipVerticalCheckBox.Name = "flipVerticalCheckBox";
            this.flipVerticalCheckBox.Size = new System.Drawing.Size(96, 19);
            this.flipVerticalCheckBox.TabIndex = 7;
            this.flipVerticalCheckBox.Text = "Flip Vertically";
            this.toolTip1.SetToolTip(this.flipVerticalCheckBox, "Flip DirectShow image vertically.");
            this.flipVerticalCheckBox.UseVisualStyleBackColor = true;
            this.flipVerticalCheckBox.CheckedChanged += new System.EventHandler(this.flipVerticalCheckBox_CheckedChanged);
            // 
            // settingsButton
            // 
            this.settingsButton.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(47)))), ((int)(((byte)(54)))), ((int)(((byte)(63)))));
            this.settingsButton.FlatAppearance.BorderSize = 0;
            this.settingsButton.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Gray;
            this.settingsButton.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(45)))), ((int)(((byte)(158)))), ((int)(((byte)(195)))));
            this.settingsButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.settingsButton.Location = new System.Drawing.Point(339, 12);
            this.settingsButton.Name = "settingsButton";
            this.settingsButton.Size = new System.Drawing.Size(76, 27);
            this.settingsButton.TabIndex = 8;
            this.settingsButton.Text = "Settings...";
            this.toolTip1.SetToolTip(this.settingsButton, "Open DirectShow device settings if the device has one.");
            this.settingsButton.UseVisualStyleBackColor = false;
            this.settingsButton.Click += new System.EventHandler(this.settingsButton_Click);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(13, 11);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(75, 15);
            this.label3.TabIndex = 10;
            this.label3.Text = "Pixel Format:";
            this.toolTip1.SetToolTip(this.label3, "Select pixel format for DirectShow output. Recommended: RGB32");
            // 
            // colorSpaceComboBox
            // 
            this.colorSpaceComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.colorSpaceComboBox.FormattingEnabled = true;
            this.colorSpaceComboBox.Items.AddRange(new object[] {
            "N/A"});
            this.colorSpaceComboBox.Location = new System.Drawing.Point(94, 8);
            this.colorSpaceComboBox.Name = "colorSpaceComboBox";
            this.colorSpaceComboBox.Size = new System.Drawing.Size(97, 23);
            this.colorSpaceComboBox.TabIndex = 11;
            this.toolTip1.SetToolTip(this.colorSpaceComboBox, "Select pixel format for DirectShow output. Recommended: RGB32");
            this.colorSpaceComboBox.SelectedIndexChanged += new System.EventHandler(this.colorSpaceComboBox_SelectedIndexChanged);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(214, 53);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(63, 15);
            this.label4.TabIndex = 12;
            this.label4.Text = "Framerate:";
            // 
            // framerateComboBox
            // 
            this.framerateComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.framerateComboBox.FormattingEnabled = true;
            this.framerateComboBox.Location = new System.Drawing.Point(283, 50);
            this.framerateComboBox.Name = "framerateComboBox";
            this.framerateComboBox.Size = new System.Drawing.Size(48, 23);
            this.framerateComboBox.TabIndex = 13;
            this.toolTip1.SetToolTip(this.framerateComboBox, "Select output framerate of the DirectShow device. Highest value is the recommende" +
        "d value.");
            this.framerateComboBox.SelectedIndexChanged += new System.EventHandler(this.framerateComboBox_SelectedIndexChanged);
            // 
            // panel1
            // 
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel1.BackColor = System.Drawing.Color.DimGray;
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.flipHorizontalCheckBox);
            this.panel1.Controls.Add(this.flipVerticalCheckBox);
            this.panel1.Controls.Add(this.label3);
            this.panel1.Controls.Add(this.colorSpaceComboBox);
            this.panel1.Location = new System.Drawing.Point(17, 79);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(398, 73);
            this.panel1.TabIndex = 14;
            // 
            // LayerDirectshowControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.DimGray;
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.framerateComboBox);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.settingsButton);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.resolutionComboBox);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.directshowSourceComboBox);
            this.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ForeColor = System.Drawing.Color.White;
            this.MaximumSize = new System.Drawing.Size(432, 193);
            this.MinimumSize = new System.Drawing.Size(432, 169);
            this.Name = "LayerDirectshowControl";
            this.Padding = new System.Windows.Forms.Padding(14);
            this.Size = new System.Drawing.Size(432, 169);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        /// <summary>
        /// Holds one capture mode parsed from a line of the helper's output, with its device name,
        /// format, size and rate.
        /// </summary>
        private class DirectShow
        {
            public string Name { get; set; }
            public string ColorSpace { get; set; }
            public int Width { get; set; }
            public int Height { get; set; }
            public int Framerate { get; set; }
        }
    }
}
