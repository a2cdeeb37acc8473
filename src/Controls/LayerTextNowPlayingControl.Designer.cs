namespace SolnoVo.Controls
{
    partial class LayerTextNowPlayingControl
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.settingsPanel = new System.Windows.Forms.Panel();
            this.outlineSizeNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.italicsCheckBox = new System.Windows.Forms.CheckBox();
            this.boldCheckBox = new System.Windows.Forms.CheckBox();
            this.outlineSizeLabel = new System.Windows.Forms.Label();
            this.colorLabel2 = new System.Windows.Forms.Label();
            this.outlineColorButton = new System.Windows.Forms.Button();
            this.holdTimeUnitLabel = new System.Windows.Forms.Label();
            this.speedUnitLabel = new System.Windows.Forms.Label();
            this.holdTimeTextBox = new System.Windows.Forms.TextBox();
            this.holdTimeLabel = new System.Windows.Forms.Label();
            this.scrollWaitTrackBar = new System.Windows.Forms.TrackBar();
            this.outlineCheckBox = new System.Windows.Forms.CheckBox();
            this.backAndForthCheckBox = new System.Windows.Forms.CheckBox();
            this.speedTextBox = new System.Windows.Forms.TextBox();
            this.speedLabel = new System.Windows.Forms.Label();
            this.scrollSpeedTrackBar = new System.Windows.Forms.TrackBar();
            this.verticalRadioButton = new System.Windows.Forms.RadioButton();
            this.horizontalRadioButton = new System.Windows.Forms.RadioButton();
            this.scrollCheckBox = new System.Windows.Forms.CheckBox();
            this.mediaPlayerLabel = new System.Windows.Forms.Label();
            this.mediaPlayerComboBox = new System.Windows.Forms.ComboBox();
            this.formattingCheckBox = new System.Windows.Forms.CheckBox();
            this.formattingTextBox = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.fontComboBox = new System.Windows.Forms.ComboBox();
            this.colorButton = new System.Windows.Forms.Button();
            this.colorLabel = new System.Windows.Forms.Label();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.settingsPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.outlineSizeNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.scrollWaitTrackBar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.scrollSpeedTrackBar)).BeginInit();
            this.SuspendLayout();
            // 
            // settingsPanel
            // 
            this.settingsPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.settingsPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.settingsPanel.Controls.Add(this.outlineSizeNumericUpDown);
            this.settingsPanel.Controls.Add(this.italicsCheckBox);
            this.settingsPanel.Controls.Add(this.boldCheckBox);
            this.settingsPanel.Controls.Add(this.outlineSizeLabel);
            this.settingsPanel.Controls.Add(this.colorLabel2);
            this.settingsPanel.Controls.Add(this.outlineColorButton);
            this.settingsPanel.Controls.Add(this.holdTimeUnitLabel);
            this.settingsPanel.Controls.Add(this.speedUnitLabel);
            this.settingsPanel.Controls.Add(this.holdTimeTextBox);
            this.settingsPanel.Controls.Add(this.holdTimeLabel);
            this.settingsPanel.Controls.Add(this.scrollWaitTrackBar);
            this.settingsPanel.Controls.Add(this.outlineCheckBox);
            this.settingsPanel.Controls.Add(this.backAndForthCheckBox);
            this.settingsPanel.Controls.Add(this.speedTextBox);
            this.settingsPanel.Controls.Add(this.speedLabel);
            this.settingsPanel.Controls.Add(this.scrollSpeedTrackBar);
            this.settingsPanel.Controls.Add(this.verticalRadioButton);
            this.settingsPanel.Controls.Add(this.horizontalRadioButton);
            this.settingsPanel.Controls.Add(this.scrollCheckBox);
            this.settingsPanel.Location = new System.Drawing.Point(17, 121);
            this.settingsPanel.Name = "settingsPanel";
            this.settingsPanel.Padding = new System.Windows.Forms.Padding(14);
            this.settingsPanel.Size = new System.Drawing.Size(397, 159);
            this.settingsPanel.TabIndex = 12;
            // 
            // outlineSizeNumericUpDown
            // 
            this.outlineSizeNumericUpDown.DecimalPlaces = 2;
            this.outlineSizeNumericUpDown.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.outlineSizeNumericUpDown.Location = new System.Drawing.Point(263, 127);
            this.outlineSizeNumericUpDown.Maximum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.outlineSizeNumericUpDown.Name = "outlineSizeNumericUpDown";
            this.outlineSizeNumericUpDown.Size = new System.Drawing.Size(49, 23);
            this.outlineSizeNumericUpDown.TabIndex = 24;
            this.toolTip1.SetToolTip(this.outlineSizeNumericUpDown, "Specify text outline size here.");
            this.outlineSizeNumericUpDown.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.outlineSizeNumericUpDown.ValueChanged += new System.EventHandler(this.outlineSizeNumericUpDown_ValueChanged);
            this.outlineSizeNumericUpDown.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.outlineSizeNumericUpDown_KeyPress);
            // 
            // italicsCheckBox
            // 
            this.italicsCheckBox.AutoSize = true;
            this.italicsCheckBox.Location = new System.Drawing.Point(73, 128);
            this.italicsCheckBox.Name = "italicsCheckBox";
            this.italicsCheckBox.Size = new System.Drawing.Size(51, 19);
            this.italicsCheckBox.TabIndex = 23;
            this.italicsCheckBox.Text = "Italic";
            this.toolTip1.SetToolTip(this.italicsCheckBox, "Set italic text style.");
            this.italicsCheckBox.UseVisualStyleBackColor = true;
            this.italicsCheckBox.CheckedChanged += new System.EventHandler(this.italicsCheckBox_CheckedChanged);
            // 
            // boldCheckBox
            // 
            this.boldCheckBox.AutoSize = true;
            this.boldCheckBox.Location = new System.Drawing.Point(17, 128);
            this.boldCheckBox.Name = "boldCheckBox";
            this.boldCheckBox.Size = new System.Drawing.Size(50, 19);
            this.boldCheckBox.TabIndex = 22;
            this.boldCheckBox.Text = "Bold";
            this.toolTip1.SetToolTip(this.boldCheckBox, "Set bold text style.");
            this.boldCheckBox.UseVisualStyleBackColor = true;
            this.boldCheckBox.CheckedChanged += new System.EventHandler(this.boldCheckBox_CheckedChanged);
            // 
            // outlineSizeLabel
            // 
            this.outlineSizeLabel.AutoSize = true;
            this.outlineSizeLabel.Location = new System.Drawing.Point(227, 129);
            this.outlineSizeLabel.Name = "outlineSizeLabel";
            this.outlineSizeLabel.Size = new System.Drawing.Size(30, 15);
            this.outlineSizeLabel.TabIndex = 21;
            this.outlineSizeLabel.Text = "Size:";
            // 
            // colorLabel2
            // 
            this.colorLabel2.AutoSize = true;
            this.colorLabel2.Location = new System.Drawing.Point(318, 130);
            this.colorLabel2.Name = "colorLabel2";
            this.colorLabel2.Size = new System.Drawing.Size(39, 15);
            this.colorLabel2.TabIndex = 20;
            this.colorLabel2.Text = "Color:";
            // 
            // outlineColorButton
            // 
            this.outlineColorButton.BackColor = System.Drawing.Color.Black;
            this.outlineColorButton.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.outlineColorButton.FlatAppearance.BorderSize = 0;
            this.outlineColorButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.outlineColorButton.Location = new System.Drawing.Point(361, 125);
            this.outlineColorButton.Name = "outlineColorButton";
            this.outlineColorButton.Size = new System.Drawing.Size(25, 25);
            this.outlineColorButton.TabIndex = 20;
            this.outlineColorButton.Text = " ";
            this.toolTip1.SetToolTip(this.outlineColorButton, "Select text outline color.");
            this.outlineColorButton.UseVisualStyleBackColor = false;
            this.outlineColorButton.Click += new System.EventHandler(this.outlineColorButton_Click);
            // 
            // holdTimeUnitLabel
            // 
            this.holdTimeUnitLabel.AutoSize = true;
            this.holdTimeUnitLabel.Location = new System.Drawing.Point(363, 91);
            this.holdTimeUnitLabel.Name = "holdTimeUnitLabel";
            this.holdTimeUnitLabel.Size = new System.Drawing.Size(23, 15);
            this.holdTimeUnitLabel.TabIndex = 15;
            this.holdTimeUnitLabel.Text = "ms";
            // 
            // speedUnitLabel
            // 
            this.speedUnitLabel.AutoSize = true;
            this.speedUnitLabel.Location = new System.Drawing.Point(362, 52);
            this.speedUnitLabel.Name = "speedUnitLabel";
            this.speedUnitLabel.Size = new System.Drawing.Size(29, 15);
            this.speedUnitLabel.TabIndex = 14;
            this.speedUnitLabel.Text = "px/s";
            // 
            // holdTimeTextBox
            // 
            this.holdTimeTextBox.Location = new System.Drawing.Point(310, 88);
            this.holdTimeTextBox.MaxLength = 7;
            this.holdTimeTextBox.Name = "holdTimeTextBox";
            this.holdTimeTextBox.Size = new System.Drawing.Size(47, 23);
            this.holdTimeTextBox.TabIndex = 13;
            this.holdTimeTextBox.Text = "2000";
            this.toolTip1.SetToolTip(this.holdTimeTextBox, "Type hold time manually.");
            this.holdTimeTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.holdTimeTextBox_KeyPress);
            this.holdTimeTextBox.Leave += new System.EventHandler(this.holdTimeTextBox_Leave);
            this.holdTimeTextBox.Validating += new System.ComponentModel.CancelEventHandler(this.holdTimeTextBox_Validating);
            // 
            // holdTimeLabel
            // 
            this.holdTimeLabel.AutoSize = true;
            this.holdTimeLabel.Location = new System.Drawing.Point(17, 91);
            this.holdTimeLabel.Name = "holdTimeLabel";
            this.holdTimeLabel.Size = new System.Drawing.Size(66, 15);
            this.holdTimeLabel.TabIndex = 12;
            this.holdTimeLabel.Text = "Hold Time:";
            // 
            // scrollWaitTrackBar
            // 
            this.scrollWaitTrackBar.AutoSize = false;
            this.scrollWaitTrackBar.LargeChange = 1;
            this.scrollWaitTrackBar.Location = new System.Drawing.Point(89, 88);
            this.scrollWaitTrackBar.Maximum = 40;
            this.scrollWaitTrackBar.Name = "scrollWaitTrackBar";
            this.scrollWaitTrackBar.Size = new System.Drawing.Size(212, 25);
            this.scrollWaitTrackBar.TabIndex = 11;
            this.scrollWaitTrackBar.TickFrequency = 10;
            this.toolTip1.SetToolTip(this.scrollWaitTrackBar, "Specify hold time used on back and forth scrolling. Scrolling will pause for this period of time after reaching the other end.");
            this.scrollWaitTrackBar.Value = 20;
            this.scrollWaitTrackBar.Scroll += new System.EventHandler(this.scrollWaitTrackBar_Scroll);
            // 
            // outlineCheckBox
            // 
            this.outlineCheckBox.AutoSize = true;
            this.outlineCheckBox.Checked = true;
            this.outlineCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.outlineCheckBox.Location = new System.Drawing.Point(135, 128);
            this.outlineCheckBox.Name = "outlineCheckBox";
            this.outlineCheckBox.Size = new System.Drawing.Size(93, 19);
            this.outlineCheckBox.TabIndex = 10;
            this.outlineCheckBox.Text = "Text Outline:";
            this.toolTip1.SetToolTip(this.outlineCheckBox, "Enable outline effect for the text.");
            this.outlineCheckBox.UseVisualStyleBackColor = true;
            this.outlineCheckBox.CheckedChanged += new System.EventHandler(this.outlineCheckBox_CheckedChanged);
            // 
            // backAndForthCheckBox
            // 
            this.backAndForthCheckBox.AutoSize = true;
            this.backAndForthCheckBox.Checked = true;
            this.backAndForthCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.backAndForthCheckBox.Enabled = false;
            this.backAndForthCheckBox.Location = new System.Drawing.Point(273, 16);
            this.backAndForthCheckBox.Name = "backAndForthCheckBox";
            this.backAndForthCheckBox.Size = new System.Drawing.Size(103, 19);
            this.backAndForthCheckBox.TabIndex = 9;
            this.backAndForthCheckBox.Text = "Back and forth";
            this.toolTip1.SetToolTip(this.backAndForthCheckBox, "Scroll text back and forth (Songticker style).");
            this.backAndForthCheckBox.UseVisualStyleBackColor = true;
            this.backAndForthCheckBox.CheckedChanged += new System.EventHandler(this.backAndForthCheckBox_CheckedChanged);
            // 
            // speedTextBox
            // 
            this.speedTextBox.Location = new System.Drawing.Point(310, 49);
            this.speedTextBox.MaxLength = 7;
            this.speedTextBox.Name = "speedTextBox";
            this.speedTextBox.Size = new System.Drawing.Size(46, 23);
            this.speedTextBox.TabIndex = 5;
            this.speedTextBox.Text = "0.0";
            this.toolTip1.SetToolTip(this.speedTextBox, "Type scroll speed manually.");
            this.speedTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.speedTextBox_KeyPress);
            this.speedTextBox.Leave += new System.EventHandler(this.speedTextBox_Leave);
            this.speedTextBox.Validating += new System.ComponentModel.CancelEventHandler(this.speedTextBox_Validating);
            // 
            // speedLabel
            // 
            this.speedLabel.AutoSize = true;
            this.speedLabel.Location = new System.Drawing.Point(41, 52);
            this.speedLabel.Name = "speedLabel";
            this.speedLabel.Size = new System.Drawing.Size(42, 15);
            this.speedLabel.TabIndex = 4;
            this.speedLabel.Text = "Speed:";
            // 
            // scrollSpeedTrackBar
            // 
            this.scrollSpeedTrackBar.AutoSize = false;
            this.scrollSpeedTrackBar.Location = new System.Drawing.Point(89, 49);
            this.scrollSpeedTrackBar.Minimum = -10;
            this.scrollSpeedTrackBar.Name = "scrollSpeedTrackBar";
            this.scrollSpeedTrackBar.Size = new System.Drawing.Size(212, 25);
            this.scrollSpeedTrackBar.TabIndex = 3;
            this.scrollSpeedTrackBar.TickFrequency = 5;
            this.toolTip1.SetToolTip(this.scrollSpeedTrackBar, "Specify scrolling speed.");
            this.scrollSpeedTrackBar.Scroll += new System.EventHandler(this.scrollSpeedTrackBar_Scroll);
            // 
            // verticalRadioButton
            // 
            this.verticalRadioButton.AutoSize = true;
            this.verticalRadioButton.Location = new System.Drawing.Point(180, 16);
            this.verticalRadioButton.Name = "verticalRadioButton";
            this.verticalRadioButton.Size = new System.Drawing.Size(64, 19);
            this.verticalRadioButton.TabIndex = 2;
            this.verticalRadioButton.TabStop = true;
            this.verticalRadioButton.Text = "Vertical";
            this.toolTip1.SetToolTip(this.verticalRadioButton, "Scroll text vertically.");
            this.verticalRadioButton.UseVisualStyleBackColor = true;
            this.verticalRadioButton.CheckedChanged += new System.EventHandler(this.verticalRadioButton_CheckedChanged);
            // 
            // horizontalRadioButton
            // 
            this.horizontalRadioButton.AutoSize = true;
            this.horizontalRadioButton.Checked = true;
            this.horizontalRadioButton.Location = new System.Drawing.Point(89, 16);
            this.horizontalRadioButton.Name = "horizontalRadioButton";
            this.horizontalRadioButton.Size = new System.Drawing.Size(80, 19);
            this.horizontalRadioButton.TabIndex = 1;
            this.horizontalRadioButton.TabStop = true;
            this.horizontalRadioButton.Text = "Horizontal";
            this.toolTip1.SetToolTip(this.horizontalRadioButton, "Scroll text horizontally.");
            this.horizontalRadioButton.UseVisualStyleBackColor = true;
            this.horizontalRadioButton.CheckedChanged += new System.EventHandler(this.horizontalRadioButton_CheckedChanged);
            // 
            // scrollCheckBox
            // 
            this.scrollCheckBox.AutoSize = true;
            this.scrollCheckBox.Checked = true;
            this.scrollCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.scrollCheckBox.Location = new System.Drawing.Point(17, 17);
            this.scrollCheckBox.Name = "scrollCheckBox";
            this.scrollCheckBox.Size = new System.Drawing.Size(58, 19);
            this.scrollCheckBox.TabIndex = 0;
            this.scrollCheckBox.Text = "Scroll:";
            this.toolTip1.SetToolTip(this.scrollCheckBox, "Enable text scrolling.");
            this.scrollCheckBox.UseVisualStyleBackColor = true;
            this.scrollCheckBox.CheckedChanged += new System.EventHandler(this.scrollCheckBox_CheckedChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(14, 24);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(34, 15);
            this.label1.TabIndex = 16;
            this.label1.Text = "Font:";
            // 
            // fontComboBox
            // 
            this.fontComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.fontComboBox.FormattingEnabled = true;
            this.fontComboBox.Location = new System.Drawing.Point(54, 21);
            this.fontComboBox.Name = "fontComboBox";
            this.fontComboBox.Size = new System.Drawing.Size(273, 23);
            this.fontComboBox.TabIndex = 17;
            this.toolTip1.SetToolTip(this.fontComboBox, "Select text font here. Text size can be automatically changed by resizing the layer on canvas.");
            this.fontComboBox.SelectedIndexChanged += new System.EventHandler(this.fontComboBox_SelectedIndexChanged);
            // 
            // colorButton
            // 
            this.colorButton.BackColor = System.Drawing.Color.White;
            this.colorButton.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.colorButton.FlatAppearance.BorderSize = 0;
            this.colorButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.colorButton.ForeColor = System.Drawing.Color.White;
            this.colorButton.Location = new System.Drawing.Point(389, 19);
            this.colorButton.Name = "colorButton";
            this.colorButton.Size = new System.Drawing.Size(25, 25);
            this.colorButton.TabIndex = 18;
            this.colorButton.Text = " ";
            this.toolTip1.SetToolTip(this.colorButton, "Select text primary color.");
            this.colorButton.UseVisualStyleBackColor = false;
            this.colorButton.Click += new System.EventHandler(this.colorButton_Click);
            // 
            // colorLabel
            // 
            this.colorLabel.AutoSize = true;
            this.colorLabel.Location = new System.Drawing.Point(344, 24);
            this.colorLabel.Name = "colorLabel";
            this.colorLabel.Size = new System.Drawing.Size(39, 15);
            this.colorLabel.TabIndex = 19;
            this.colorLabel.Text = "Color:";
            // 
            // mediaPlayerLabel
            // 
            this.mediaPlayerLabel.AutoSize = true;
            this.mediaPlayerLabel.Location = new System.Drawing.Point(14, 57);
            this.mediaPlayerLabel.Name = "mediaPlayerLabel";
            this.mediaPlayerLabel.Size = new System.Drawing.Size(79, 15);
            this.mediaPlayerLabel.TabIndex = 0;
            this.mediaPlayerLabel.Text = "Media Player:";
            // 
            // mediaPlayerComboBox
            // 
            this.mediaPlayerComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.mediaPlayerComboBox.FormattingEnabled = true;
            this.mediaPlayerComboBox.Items.AddRange(new object[] {
            "Default Player"});
            this.mediaPlayerComboBox.Location = new System.Drawing.Point(99, 54);
            this.mediaPlayerComboBox.Name = "mediaPlayerComboBox";
            this.mediaPlayerComboBox.Size = new System.Drawing.Size(315, 23);
            this.mediaPlayerComboBox.TabIndex = 1;
            this.toolTip1.SetToolTip(this.mediaPlayerComboBox, "Select the media player whose current track is shown.");
            this.mediaPlayerComboBox.SelectedIndexChanged += new System.EventHandler(this.mediaPlayerComboBox_SelectedIndexChanged);
            // 
            // formattingCheckBox
            // 
            this.formattingCheckBox.AutoSize = true;
            this.formattingCheckBox.Location = new System.Drawing.Point(17, 89);
            this.formattingCheckBox.Name = "formattingCheckBox";
            this.formattingCheckBox.Size = new System.Drawing.Size(112, 19);
            this.formattingCheckBox.TabIndex = 2;
            this.formattingCheckBox.Text = "Text Formatting:";
            this.toolTip1.SetToolTip(this.formattingCheckBox, "Use own formatting for the now playing text.");
            this.formattingCheckBox.UseVisualStyleBackColor = true;
            this.formattingCheckBox.CheckedChanged += new System.EventHandler(this.formattingCheckBox_CheckedChanged);
            // 
            // formattingTextBox
            // 
            this.formattingTextBox.Enabled = false;
            this.formattingTextBox.Location = new System.Drawing.Point(146, 87);
            this.formattingTextBox.Name = "formattingTextBox";
            this.formattingTextBox.Size = new System.Drawing.Size(268, 23);
            this.formattingTextBox.TabIndex = 3;
            this.toolTip1.SetToolTip(this.formattingTextBox, "Type the text formatting here.");
            this.formattingTextBox.TextChanged += new System.EventHandler(this.formattingTextBox_TextChanged);
            // 
            // LayerTextNowPlayingControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.DimGray;
            this.Controls.Add(this.colorLabel);
            this.Controls.Add(this.colorButton);
            this.Controls.Add(this.fontComboBox);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.formattingTextBox);
            this.Controls.Add(this.formattingCheckBox);
            this.Controls.Add(this.mediaPlayerComboBox);
            this.Controls.Add(this.mediaPlayerLabel);
            this.Controls.Add(this.settingsPanel);
            this.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ForeColor = System.Drawing.Color.White;
            this.MaximumSize = new System.Drawing.Size(432, 292);
            this.MinimumSize = new System.Drawing.Size(432, 292);
            this.Name = "LayerTextNowPlayingControl";
            this.Padding = new System.Windows.Forms.Padding(4);
            this.Size = new System.Drawing.Size(432, 292);
            this.settingsPanel.ResumeLayout(false);
            this.settingsPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.outlineSizeNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.scrollWaitTrackBar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.scrollSpeedTrackBar)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Panel settingsPanel;
        private System.Windows.Forms.NumericUpDown outlineSizeNumericUpDown;
        private System.Windows.Forms.CheckBox italicsCheckBox;
        private System.Windows.Forms.CheckBox boldCheckBox;
        private System.Windows.Forms.Label outlineSizeLabel;
        private System.Windows.Forms.Label colorLabel2;
        private System.Windows.Forms.Button outlineColorButton;
        private System.Windows.Forms.Label holdTimeUnitLabel;
        private System.Windows.Forms.Label speedUnitLabel;
        private System.Windows.Forms.TextBox holdTimeTextBox;
        private System.Windows.Forms.Label holdTimeLabel;
        private System.Windows.Forms.TrackBar scrollWaitTrackBar;
        private System.Windows.Forms.CheckBox outlineCheckBox;
        private System.Windows.Forms.CheckBox backAndForthCheckBox;
        private System.Windows.Forms.TextBox speedTextBox;
        private System.Windows.Forms.Label speedLabel;
        private System.Windows.Forms.TrackBar scrollSpeedTrackBar;
        private System.Windows.Forms.RadioButton verticalRadioButton;
        private System.Windows.Forms.RadioButton horizontalRadioButton;
        private System.Windows.Forms.CheckBox scrollCheckBox;
        private System.Windows.Forms.Label mediaPlayerLabel;
        private System.Windows.Forms.ComboBox mediaPlayerComboBox;
        private System.Windows.Forms.CheckBox formattingCheckBox;
        private System.Windows.Forms.TextBox formattingTextBox;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox fontComboBox;
        private System.Windows.Forms.Button colorButton;
        private System.Windows.Forms.Label colorLabel;
        private System.Windows.Forms.ToolTip toolTip1;
    }
}
