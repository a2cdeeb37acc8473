namespace SolnoVo.Controls
{
    partial class LayerScreenControl
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.monitorRadioButton = new System.Windows.Forms.RadioButton();
            this.regionRadioButton = new System.Windows.Forms.RadioButton();
            this.windowRadioButton = new System.Windows.Forms.RadioButton();
            this.monitorComboBox = new System.Windows.Forms.ComboBox();
            this.regionButton = new System.Windows.Forms.Button();
            this.xTextBox = new System.Windows.Forms.TextBox();
            this.pointWindowButton = new System.Windows.Forms.Button();
            this.windowComboBox = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.yTextBox = new System.Windows.Forms.TextBox();
            this.heightTextBox = new System.Windows.Forms.TextBox();
            this.widthTextBox = new System.Windows.Forms.TextBox();
            this.captureLayeredCheckBox = new System.Windows.Forms.CheckBox();
            this.mouseCheckBox = new System.Windows.Forms.CheckBox();
            this.settingsPanel = new System.Windows.Forms.Panel();
            this.infoAero2Label = new System.Windows.Forms.Label();
            this.infoAeroLabel = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.clientAreaCheckBox = new System.Windows.Forms.CheckBox();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.settingsPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // monitorRadioButton
            // 
            this.monitorRadioButton.AutoSize = true;
            this.monitorRadioButton.Checked = true;
            this.monitorRadioButton.Location = new System.Drawing.Point(19, 18);
            this.monitorRadioButton.Name = "monitorRadioButton";
            this.monitorRadioButton.Size = new System.Drawing.Size(116, 19);
            this.monitorRadioButton.TabIndex = 0;
            this.monitorRadioButton.TabStop = true;
            this.monitorRadioButton.Text = "Capture Monitor:";
            this.toolTip1.SetToolTip(this.monitorRadioButton, "Capture whole screen.");
            this.monitorRadioButton.UseVisualStyleBackColor = true;
            this.monitorRadioButton.CheckedChanged += new System.EventHandler(this.monitorRadioButton_CheckedChanged);
            // 
            // regionRadioButton
            // 
            this.regionRadioButton.AutoSize = true;
            this.regionRadioButton.Location = new System.Drawing.Point(19, 55);
            this.regionRadioButton.Name = "regionRadioButton";
            this.regionRadioButton.Size = new System.Drawing.Size(110, 19);
            this.regionRadioButton.TabIndex = 1;
            this.regionRadioButton.Text = "Capture Region:";
            this.toolTip1.SetToolTip(this.regionRadioButton, "Capture region from screen.");
            this.regionRadioButton.UseVisualStyleBackColor = true;
            this.regionRadioButton.CheckedChanged += new System.EventHandler(this.regionRadioButton_CheckedChanged);
            // 
            // windowRadioButton
            // 
            this.windowRadioButton.AutoSize = true;
            this.windowRadioButton.Location = new System.Drawing.Point(19, 89);
            this.windowRadioButton.Name = "windowRadioButton";
            this.windowRadioButton.Size = new System.Drawing.Size(117, 19);
            this.windowRadioButton.TabIndex = 2;
            this.windowRadioButton.Text = "Capture Window:";
            this.toolTip1.SetToolTip(this.windowRadioButton, "Capture content of specific window.");
            this.windowRadioButton.UseVisualStyleBackColor = true;
            this.windowRadioButton.CheckedChanged += new System.EventHandler(this.windowRadioButton_CheckedChanged);
            // 
            // monitorComboBox
            // 
            this.monitorComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.monitorComboBox.ForeColor = System.Drawing.Color.Black;
            this.monitorComboBox.FormattingEnabled = true;
            this.monitorComboBox.Location = new System.Drawing.Point(157, 17);
            this.monitorComboBox.Name = "monitorComboBox";
            this.monitorComboBox.Size = new System.Drawing.Size(256, 23);
            this.monitorComboBox.TabIndex = 3;
            this.toolTip1.SetToolTip(this.monitorComboBox, "Capture whole screen.");
            this.monitorComboBox.SelectedIndexChanged += new System.EventHandler(this.monitorComboBox_SelectedIndexChanged);
            // 
            // regionButton
            // 
            this.regionButton.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(47)))), ((int)(((byte)(54)))), ((int)(((byte)(63)))));
            this.regionButton.FlatAppearance.BorderSize = 0;
            this.regionButton.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(45)))), ((int)(((byte)(158)))), ((int)(((byte)(195)))));
            this.regionButton.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Gray;
            this.regionButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.regionButton.ForeColor = System.Drawing.Color.White;
            this.regionButton.Location = new System.Drawing.Point(277, 51);
            this.regionButton.Name = "regionButton";
            this.regionButton.Size = new System.Drawing.Size(136, 27);
            this.regionButton.TabIndex = 4;
            this.regionButton.Text = "Select Region...";
            this.toolTip1.SetToolTip(this.regionButton, "Paint capture region from screen.");
            this.regionButton.UseVisualStyleBackColor = false;
            this.regionButton.Click += new System.EventHandler(this.regionButton_Click);
            // 
            // xTextBox
            // 
            this.xTextBox.Location = new System.Drawing.Point(259, 31);
            this.xTextBox.Name = "xTextBox";
            this.xTextBox.Size = new System.Drawing.Size(46, 23);
            this.xTextBox.TabIndex = 5;
            this.xTextBox.Text = "0";
            this.xTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.toolTip1.SetToolTip(this.xTextBox, "Capture region left position on screen.");
            this.xTextBox.TextChanged += new System.EventHandler(this.xTextBox_TextChanged);
            // 
            // pointWindowButton
            // 
            this.pointWindowButton.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(47)))), ((int)(((byte)(54)))), ((int)(((byte)(63)))));
            this.pointWindowButton.FlatAppearance.BorderSize = 0;
            this.pointWindowButton.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(45)))), ((int)(((byte)(158)))), ((int)(((byte)(195)))));
            this.pointWindowButton.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Gray;
            this.pointWindowButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.pointWindowButton.ForeColor = System.Drawing.Color.White;
            this.pointWindowButton.Location = new System.Drawing.Point(277, 117);
            this.pointWindowButton.Name = "pointWindowButton";
            this.pointWindowButton.Size = new System.Drawing.Size(136, 27);
            this.pointWindowButton.TabIndex = 6;
            this.pointWindowButton.Text = "Select Window...";
            this.toolTip1.SetToolTip(this.pointWindowButton, "Target window with mouse cursor.");
            this.pointWindowButton.UseVisualStyleBackColor = false;
            this.pointWindowButton.Click += new System.EventHandler(this.pointWindowButton_Click);
            // 
            // windowComboBox
            // 
            this.windowComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.windowComboBox.ForeColor = System.Drawing.Color.Black;
            this.windowComboBox.FormattingEnabled = true;
            this.windowComboBox.Location = new System.Drawing.Point(157, 88);
            this.windowComboBox.Name = "windowComboBox";
            this.windowComboBox.Size = new System.Drawing.Size(256, 23);
            this.windowComboBox.TabIndex = 7;
            this.toolTip1.SetToolTip(this.windowComboBox, "Select window from list.");
            this.windowComboBox.SelectedIndexChanged += new System.EventHandler(this.windowComboBox_SelectedIndexChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(199, 10);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(74, 15);
            this.label1.TabIndex = 8;
            this.label1.Text = "Region Area:";
            // 
            // yTextBox
            // 
            this.yTextBox.Location = new System.Drawing.Point(330, 31);
            this.yTextBox.Name = "yTextBox";
            this.yTextBox.Size = new System.Drawing.Size(46, 23);
            this.yTextBox.TabIndex = 10;
            this.yTextBox.Text = "0";
            this.yTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.toolTip1.SetToolTip(this.yTextBox, "Capture region top position on screen.");
            this.yTextBox.TextChanged += new System.EventHandler(this.yTextBox_TextChanged);
            // 
            // heightTextBox
            // 
            this.heightTextBox.Location = new System.Drawing.Point(330, 63);
            this.heightTextBox.Name = "heightTextBox";
            this.heightTextBox.Size = new System.Drawing.Size(46, 23);
            this.heightTextBox.TabIndex = 14;
            this.heightTextBox.Text = "0";
            this.heightTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.toolTip1.SetToolTip(this.heightTextBox, "Capture region height.");
            this.heightTextBox.TextChanged += new System.EventHandler(this.heightTextBox_TextChanged);
            // 
            // widthTextBox
            // 
            this.widthTextBox.Location = new System.Drawing.Point(259, 63);
            this.widthTextBox.Name = "widthTextBox";
            this.widthTextBox.Size = new System.Drawing.Size(46, 23);
            this.widthTextBox.TabIndex = 11;
            this.widthTextBox.Text = "0";
            this.widthTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.toolTip1.SetToolTip(this.widthTextBox, "Capture region width.");
            this.widthTextBox.TextChanged += new System.EventHandler(this.widthTextBox_TextChanged);
            // 
            // captureLayeredCheckBox
            // 
            this.captureLayeredCheckBox.AutoSize = true;
            this.captureLayeredCheckBox.Location = new System.Drawing.Point(17, 42);
            this.captureLayeredCheckBox.Name = "captureLayeredCheckBox";
            this.captureLayeredCheckBox.Size = new System.Drawing.Size(164, 19);
            this.captureLayeredCheckBox.TabIndex = 16;
            this.captureLayeredCheckBox.Text = "Capture Layered Windows";
            this.toolTip1.SetToolTip(this.captureLayeredCheckBox, "Show layered windows on layer. Checking this option will capture transparent windo" +
        "ws too.\\nNOTE: May cause mouse cursor flickering if enabled.");
            this.captureLayeredCheckBox.UseVisualStyleBackColor = true;
            this.captureLayeredCheckBox.CheckedChanged += new System.EventHandler(this.captureLayeredCheckBox_CheckedChanged);
            // 
            // mouseCheckBox
            // 
            this.mouseCheckBox.AutoSize = true;
            this.mouseCheckBox.Checked = true;
            this.mouseCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.mouseCheckBox.Location = new System.Drawing.Point(17, 17);
            this.mouseCheckBox.Name = "mouseCheckBox";
            this.mouseCheckBox.Size = new System.Drawing.Size(132, 19);
            this.mouseCheckBox.TabIndex = 15;
            this.mouseCheckBox.Text = "Show Mouse Cursor";
            this.toolTip1.SetToolTip(this.mouseCheckBox, "Capture and show mouse cursor on layer.");
            this.mouseCheckBox.UseVisualStyleBackColor = true;
            this.mouseCheckBox.CheckedChanged += new System.EventHandler(this.mouseCheckBox_CheckedChanged);
            // 
            // settingsPanel
            // 
            this.settingsPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.settingsPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.settingsPanel.Controls.Add(this.infoAero2Label);
            this.settingsPanel.Controls.Add(this.infoAeroLabel);
            this.settingsPanel.Controls.Add(this.label5);
            this.settingsPanel.Controls.Add(this.label4);
            this.settingsPanel.Controls.Add(this.label3);
            this.settingsPanel.Controls.Add(this.label2);
            this.settingsPanel.Controls.Add(this.captureLayeredCheckBox);
            this.settingsPanel.Controls.Add(this.mouseCheckBox);
            this.settingsPanel.Controls.Add(this.yTextBox);
            this.settingsPanel.Controls.Add(this.heightTextBox);
            this.settingsPanel.Controls.Add(this.widthTextBox);
            this.settingsPanel.Controls.Add(this.xTextBox);
            this.settingsPanel.Controls.Add(this.label1);
            this.settingsPanel.Location = new System.Drawing.Point(18, 150);
            this.settingsPanel.Name = "settingsPanel";
            this.settingsPanel.Padding = new System.Windows.Forms.Padding(14);
            this.settingsPanel.Size = new System.Drawing.Size(395, 122);
            this.settingsPanel.TabIndex = 16;
            this.settingsPanel.Paint += new System.Windows.Forms.PaintEventHandler(this.settingsPanel_Paint);
            // 
            // infoAero2Label
            // 
            this.infoAero2Label.AutoSize = true;
            this.infoAero2Label.Location = new System.Drawing.Point(17, 96);
            this.infoAero2Label.Name = "infoAero2Label";
            this.infoAero2Label.Size = new System.Drawing.Size(279, 15);
            this.infoAero2Label.TabIndex = 23;
            this.infoAero2Label.Text = "Enable Aero for best Window Capture performance!";
            this.infoAero2Label.Visible = false;
            // 
            // infoAeroLabel
            // 
            this.infoAeroLabel.AutoSize = true;
            this.infoAeroLabel.Location = new System.Drawing.Point(17, 96);
            this.infoAeroLabel.Name = "infoAeroLabel";
            this.infoAeroLabel.Size = new System.Drawing.Size(273, 15);
            this.infoAeroLabel.TabIndex = 22;
            this.infoAeroLabel.Text = "Disable Aero for best Screen Capture performance!";
            this.infoAeroLabel.Visible = false;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(311, 66);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(17, 15);
            this.label5.TabIndex = 21;
            this.label5.Text = "h:";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(234, 66);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(19, 15);
            this.label4.TabIndex = 20;
            this.label4.Text = "w:";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(312, 36);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(16, 15);
            this.label3.TabIndex = 19;
            this.label3.Text = "y:";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(238, 34);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(15, 15);
            this.label2.TabIndex = 18;
            this.label2.Text = "x:";
            // 
            // clientAreaCheckBox
            // 
            this.clientAreaCheckBox.AutoSize = true;
            this.clientAreaCheckBox.Checked = true;
            this.clientAreaCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.clientAreaCheckBox.Location = new System.Drawing.Point(157, 122);
            this.clientAreaCheckBox.Name = "clientAreaCheckBox";
            this.clientAreaCheckBox.Size = new System.Drawing.Size(112, 19);
            this.clientAreaCheckBox.TabIndex = 17;
            this.clientAreaCheckBox.Text = "Only Client Area";
            this.toolTip1.SetToolTip(this.clientAreaCheckBox, "Capture only client area of the window. This option will leave out window borders" +
        " and window handle from being captured.");
            this.clientAreaCheckBox.UseVisualStyleBackColor = true;
            this.clientAreaCheckBox.CheckedChanged += new System.EventHandler(this.clientAreaCheckBox_CheckedChanged);
            // 
            // LayerScreenControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.DimGray;
            this.Controls.Add(this.clientAreaCheckBox);
            this.Controls.Add(this.settingsPanel);
            this.Controls.Add(this.windowComboBox);
            this.Controls.Add(this.pointWindowButton);
            this.Controls.Add(this.regionButton);
            this.Controls.Add(this.monitorComboBox);
            this.Controls.Add(this.windowRadioButton);
            this.Controls.Add(this.regionRadioButton);
            this.Controls.Add(this.monitorRadioButton);
            this.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ForeColor = System.Drawing.Color.White;
            this.MaximumSize = new System.Drawing.Size(432, 318);
            this.MinimumSize = new System.Drawing.Size(432, 289);
            this.Name = "LayerScreenControl";
            this.Padding = new System.Windows.Forms.Padding(14);
            this.Size = new System.Drawing.Size(432, 289);
            this.Load += new System.EventHandler(this.LayerScreenControl_Load);
            this.settingsPanel.ResumeLayout(false);
            this.settingsPanel.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.RadioButton monitorRadioButton;
        private System.Windows.Forms.RadioButton regionRadioButton;
        private System.Windows.Forms.RadioButton windowRadioButton;
        private System.Windows.Forms.ComboBox monitorComboBox;
        private System.Windows.Forms.Button regionButton;
        private System.Windows.Forms.TextBox xTextBox;
        private System.Windows.Forms.Button pointWindowButton;
        private System.Windows.Forms.ComboBox windowComboBox;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox yTextBox;
        private System.Windows.Forms.TextBox heightTextBox;
        private System.Windows.Forms.TextBox widthTextBox;
        private System.Windows.Forms.CheckBox captureLayeredCheckBox;
        private System.Windows.Forms.CheckBox mouseCheckBox;
        private System.Windows.Forms.Panel settingsPanel;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.CheckBox clientAreaCheckBox;
        private System.Windows.Forms.Label infoAero2Label;
        private System.Windows.Forms.Label infoAeroLabel;
        private System.Windows.Forms.ToolTip toolTip1;
    }
}
