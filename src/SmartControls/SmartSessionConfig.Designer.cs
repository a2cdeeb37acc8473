namespace SolnoVo.SmartControls
{
    partial class SmartSessionConfig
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
            this.sessionBotPanel = new System.Windows.Forms.Panel();
            this.linkLabel1 = new System.Windows.Forms.LinkLabel();
            this.label49 = new System.Windows.Forms.Label();
            this.totalBitrateLabel = new System.Windows.Forms.Label();
            this.sessionAddServiceButton = new System.Windows.Forms.Button();
            this.checkedListBox1 = new System.Windows.Forms.CheckedListBox();
            this.sessionAddEncodeButton = new System.Windows.Forms.Button();
            this.label41 = new System.Windows.Forms.Label();
            this.sessionEncoderBox = new System.Windows.Forms.ComboBox();
            this.delayBox = new System.Windows.Forms.NumericUpDown();
            this.label26 = new System.Windows.Forms.Label();
            this.sessionTopPanel = new System.Windows.Forms.Panel();
            this.smartLabel1 = new SolnoVo.Classes.LightLabel();
            this.label39 = new SolnoVo.Classes.LightLabel();
            this.sessionBotPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.delayBox)).BeginInit();
            this.SuspendLayout();
            // 
            // sessionBotPanel
            // 
            this.sessionBotPanel.Controls.Add(this.linkLabel1);
            this.sessionBotPanel.Controls.Add(this.label49);
            this.sessionBotPanel.Controls.Add(this.totalBitrateLabel);
            this.sessionBotPanel.Controls.Add(this.sessionAddServiceButton);
            this.sessionBotPanel.Controls.Add(this.checkedListBox1);
            this.sessionBotPanel.Controls.Add(this.smartLabel1);
            this.sessionBotPanel.Controls.Add(this.sessionAddEncodeButton);
            this.sessionBotPanel.Controls.Add(this.label41);
            this.sessionBotPanel.Controls.Add(this.sessionEncoderBox);
            this.sessionBotPanel.Controls.Add(this.delayBox);
            this.sessionBotPanel.Controls.Add(this.label26);
            this.sessionBotPanel.Controls.Add(this.label39);
            this.sessionBotPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.sessionBotPanel.Location = new System.Drawing.Point(0, 29);
            this.sessionBotPanel.Margin = new System.Windows.Forms.Padding(0);
            this.sessionBotPanel.Name = "sessionBotPanel";
            this.sessionBotPanel.Size = new System.Drawing.Size(588, 366);
            this.sessionBotPanel.TabIndex = 62;
            // 
            // linkLabel1
            // 
            this.linkLabel1.AutoSize = true;
            this.linkLabel1.Location = new System.Drawing.Point(166, 256);
            this.linkLabel1.Name = "linkLabel1";
            this.linkLabel1.Size = new System.Drawing.Size(71, 13);
            this.linkLabel1.TabIndex = 60;
            this.linkLabel1.TabStop = true;
            this.linkLabel1.Text = "speedtest.net";
            this.linkLabel1.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel1_LinkClicked);
            // 
            // label49
            // 
            this.label49.AutoSize = true;
            this.label49.Location = new System.Drawing.Point(33, 256);
            this.label49.Name = "label49";
            this.label49.Size = new System.Drawing.Size(127, 13);
            this.label49.TabIndex = 61;
            this.label49.Text = "Test Your Upload Speed:";
            // 
            // totalBitrateLabel
            // 
            this.totalBitrateLabel.AutoSize = true;
            this.totalBitrateLabel.Location = new System.Drawing.Point(33, 232);
            this.totalBitrateLabel.Name = "totalBitrateLabel";
            this.totalBitrateLabel.Size = new System.Drawing.Size(177, 13);
            this.totalBitrateLabel.TabIndex = 57;
            this.totalBitrateLabel.Text = "Required Upload Speed: 2128 kbps";
            // 
            // sessionAddServiceButton
            // 
            this.sessionAddServiceButton.FlatAppearance.BorderSize = 0;
            this.sessionAddServiceButton.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Gray;
            this.sessionAddServiceButton.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(45)))), ((int)(((byte)(158)))), ((int)(((byte)(195)))));
            this.sessionAddServiceButton.Location = new System.Drawing.Point(392, 123);
            this.sessionAddServiceButton.Name = "sessionAddServiceButton";
            this.sessionAddServiceButton.Size = new System.Drawing.Size(142, 23);
            this.sessionAddServiceButton.TabIndex = 71;
            this.sessionAddServiceButton.Text = "Add";
            this.sessionAddServiceButton.Click += new System.EventHandler(this.sessionAddServiceButton_Click);
            // 
            // checkedListBox1
            // 
            this.checkedListBox1.FormattingEnabled = true;
            this.checkedListBox1.Location = new System.Drawing.Point(36, 123);
            this.checkedListBox1.Name = "checkedListBox1";
            this.checkedListBox1.Size = new System.Drawing.Size(350, 94);
            this.checkedListBox1.TabIndex = 69;
            this.checkedListBox1.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.checkedListBox1_ItemCheck);
            // 
            // sessionAddEncodeButton
            // 
            this.sessionAddEncodeButton.FlatAppearance.BorderSize = 0;
            this.sessionAddEncodeButton.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Gray;
            this.sessionAddEncodeButton.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(45)))), ((int)(((byte)(158)))), ((int)(((byte)(195)))));
            this.sessionAddEncodeButton.Location = new System.Drawing.Point(392, 35);
            this.sessionAddEncodeButton.Name = "sessionAddEncodeButton";
            this.sessionAddEncodeButton.Size = new System.Drawing.Size(142, 23);
            this.sessionAddEncodeButton.TabIndex = 69;
            this.sessionAddEncodeButton.Text = "Add";
            this.sessionAddEncodeButton.Click += new System.EventHandler(this.sessionAddEncodeButton_Click);
            // 
            // label41
            // 
            this.label41.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.label41.Location = new System.Drawing.Point(33, 34);
            this.label41.Name = "label41";
            this.label41.Size = new System.Drawing.Size(90, 25);
            this.label41.TabIndex = 60;
            this.label41.Text = "Encoder Profile:";
            this.label41.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // sessionEncoderBox
            // 
            this.sessionEncoderBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.sessionEncoderBox.FormattingEnabled = true;
            this.sessionEncoderBox.Location = new System.Drawing.Point(128, 35);
            this.sessionEncoderBox.Name = "sessionEncoderBox";
            this.sessionEncoderBox.Size = new System.Drawing.Size(258, 21);
            this.sessionEncoderBox.TabIndex = 61;
            this.sessionEncoderBox.SelectedIndexChanged += new System.EventHandler(this.sessionEncoderBox_SelectedIndexChanged);
            this.sessionEncoderBox.Click += new System.EventHandler(this.sessionEncoderBox_Click);
            // 
            // delayBox
            // 
            this.delayBox.Location = new System.Drawing.Point(481, 158);
            this.delayBox.Maximum = new decimal(new int[] {
            300,
            0,
            0,
            0});
            this.delayBox.Name = "delayBox";
            this.delayBox.Size = new System.Drawing.Size(53, 20);
            this.delayBox.TabIndex = 57;
            this.delayBox.ValueChanged += new System.EventHandler(this.delayBox_ValueChanged);
            // 
            // label26
            // 
            this.label26.AutoSize = true;
            this.label26.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.label26.Location = new System.Drawing.Point(389, 160);
            this.label26.Name = "label26";
            this.label26.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.label26.Size = new System.Drawing.Size(86, 13);
            this.label26.TabIndex = 56;
            this.label26.Text = "Delay (seconds):";
            this.label26.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // sessionTopPanel
            // 
            this.sessionTopPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.sessionTopPanel.Location = new System.Drawing.Point(0, 0);
            this.sessionTopPanel.Margin = new System.Windows.Forms.Padding(0);
            this.sessionTopPanel.Name = "sessionTopPanel";
            this.sessionTopPanel.Size = new System.Drawing.Size(588, 29);
            this.sessionTopPanel.TabIndex = 1;
            // 
            // smartLabel1
            // 
            this.smartLabel1.Location = new System.Drawing.Point(0, 88);
            this.smartLabel1.Name = "smartLabel1";
            this.smartLabel1.Size = new System.Drawing.Size(588, 23);
            this.smartLabel1.TabIndex = 70;
            this.smartLabel1.Text = "Durr";
            this.smartLabel1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label39
            // 
            this.label39.Dock = System.Windows.Forms.DockStyle.Top;
            this.label39.Location = new System.Drawing.Point(0, 0);
            this.label39.Name = "label39";
            this.label39.Size = new System.Drawing.Size(588, 23);
            this.label39.TabIndex = 55;
            this.label39.Text = "Durr";
            this.label39.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // SmartSessionConfig
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.sessionBotPanel);
            this.Controls.Add(this.sessionTopPanel);
            this.Name = "SmartSessionConfig";
            this.Size = new System.Drawing.Size(588, 395);
            this.sessionBotPanel.ResumeLayout(false);
            this.sessionBotPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.delayBox)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel sessionBotPanel;
        private System.Windows.Forms.Label totalBitrateLabel;
        private System.Windows.Forms.Label label49;
        private System.Windows.Forms.LinkLabel linkLabel1;
        private System.Windows.Forms.Button sessionAddEncodeButton;
        private System.Windows.Forms.Label label41;
        private System.Windows.Forms.ComboBox sessionEncoderBox;
        private System.Windows.Forms.NumericUpDown delayBox;
        private System.Windows.Forms.Label label26;
        private SolnoVo.Classes.LightLabel label39;
        private System.Windows.Forms.Panel sessionTopPanel;
        private SolnoVo.Classes.LightLabel smartLabel1;
        private System.Windows.Forms.CheckedListBox checkedListBox1;
        private System.Windows.Forms.Button sessionAddServiceButton;
    }
}
