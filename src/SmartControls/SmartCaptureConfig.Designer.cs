using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using SolnoVo.Classes;
namespace SolnoVo.SmartControls {
    partial class SmartCaptureConfig {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.captureTopPanel = new System.Windows.Forms.Panel();
            this.captureBotPanel = new System.Windows.Forms.Panel();
            this.videoAdapterComboBox = new System.Windows.Forms.ComboBox();
            this.label23 = new LightLabel();
            this.label33 = new System.Windows.Forms.Label();
            this.label32 = new System.Windows.Forms.Label();
            this.label18 = new System.Windows.Forms.Label();
            this.MicBox = new System.Windows.Forms.ListBox();
            this.VideoBox = new System.Windows.Forms.ListBox();
            this.AudioShiftBox = new System.Windows.Forms.NumericUpDown();
            this.VideoShiftBox = new System.Windows.Forms.NumericUpDown();
            this.label13 = new System.Windows.Forms.Label();
            this.label34 = new System.Windows.Forms.Label();
            this.AudioBox = new System.Windows.Forms.ListBox();
            this.PushToTalkBox = new System.Windows.Forms.CheckBox();
            this.MicShiftBox = new System.Windows.Forms.NumericUpDown();
            this.label24 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label27 = new System.Windows.Forms.Label();
            this.label28 = new System.Windows.Forms.Label();
            this.captureBotPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.AudioShiftBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.VideoShiftBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.MicShiftBox)).BeginInit();
            this.SuspendLayout();
            // 
            // captureTopPanel
            // 
            this.captureTopPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.captureTopPanel.Location = new System.Drawing.Point(0, 0);
            this.captureTopPanel.Margin = new System.Windows.Forms.Padding(0);
            this.captureTopPanel.Name = "captureTopPanel";
            this.captureTopPanel.Size = new System.Drawing.Size(588, 29);
            this.captureTopPanel.TabIndex = 1;
            // 
            // captureBotPanel
            // 
            this.captureBotPanel.Controls.Add(this.videoAdapterComboBox);
            this.captureBotPanel.Controls.Add(this.label23);
            this.captureBotPanel.Controls.Add(this.label33);
            this.captureBotPanel.Controls.Add(this.label32);
            this.captureBotPanel.Controls.Add(this.label18);
            this.captureBotPanel.Controls.Add(this.MicBox);
            this.captureBotPanel.Controls.Add(this.VideoBox);
            this.captureBotPanel.Controls.Add(this.AudioShiftBox);
            this.captureBotPanel.Controls.Add(this.VideoShiftBox);
            this.captureBotPanel.Controls.Add(this.label13);
            this.captureBotPanel.Controls.Add(this.label34);
            this.captureBotPanel.Controls.Add(this.AudioBox);
            this.captureBotPanel.Controls.Add(this.PushToTalkBox);
            this.captureBotPanel.Controls.Add(this.MicShiftBox);
            this.captureBotPanel.Controls.Add(this.label24);
            this.captureBotPanel.Controls.Add(this.label6);
            this.captureBotPanel.Controls.Add(this.label27);
            this.captureBotPanel.Controls.Add(this.label28);
            this.captureBotPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.captureBotPanel.Location = new System.Drawing.Point(0, 29);
            this.captureBotPanel.Margin = new System.Windows.Forms.Padding(0);
            this.captureBotPanel.Name = "captureBotPanel";
            this.captureBotPanel.Size = new System.Drawing.Size(588, 366);
            this.captureBotPanel.TabIndex = 62;
            // 
            // videoAdapterComboBox
            // 
            this.videoAdapterComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.videoAdapterComboBox.FormattingEnabled = true;
            this.videoAdapterComboBox.Location = new System.Drawing.Point(28, 56);
            this.videoAdapterComboBox.Name = "videoAdapterComboBox";
            this.videoAdapterComboBox.Size = new System.Drawing.Size(240, 21);
            this.videoAdapterComboBox.TabIndex = 57;
            this.videoAdapterComboBox.SelectedIndexChanged += new System.EventHandler(this.videoAdapterComboBox_SelectedIndexChanged);
            // 
            // label23
            // 
            this.label23.Dock = System.Windows.Forms.DockStyle.Top;
            this.label23.Location = new System.Drawing.Point(0, 0);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(588, 23);
            this.label23.TabIndex = 55;
            this.label23.Text = "FFMPEG will use the following capture devices as input sources:";
            this.label23.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label33
            // 
            this.label33.AutoSize = true;
            this.label33.Location = new System.Drawing.Point(28, 40);
            this.label33.Name = "label33";
            this.label33.Size = new System.Drawing.Size(77, 13);
            this.label33.TabIndex = 40;
            this.label33.Text = "Video Adapter:";
            // 
            // label32
            // 
            this.label32.AutoSize = true;
            this.label32.Location = new System.Drawing.Point(433, 59);
            this.label32.Name = "label32";
            this.label32.Size = new System.Drawing.Size(20, 13);
            this.label32.TabIndex = 44;
            this.label32.Text = "ms";
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(285, 110);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(55, 13);
            this.label18.TabIndex = 6;
            this.label18.Text = "Time shift:";
            // 
            // MicBox
            // 
            this.MicBox.FormattingEnabled = true;
            this.MicBox.Location = new System.Drawing.Point(28, 232);
            this.MicBox.Name = "MicBox";
            this.MicBox.Size = new System.Drawing.Size(240, 95);
            this.MicBox.TabIndex = 3;
            this.MicBox.SelectedIndexChanged += new System.EventHandler(this.MicBox_SelectedIndexChanged);
            // 
            // VideoBox
            // 
            this.VideoBox.Enabled = false;
            this.VideoBox.FormattingEnabled = true;
            this.VideoBox.Location = new System.Drawing.Point(288, 144);
            this.VideoBox.Name = "VideoBox";
            this.VideoBox.Size = new System.Drawing.Size(240, 43);
            this.VideoBox.TabIndex = 41;
            this.VideoBox.Visible = false;
            this.VideoBox.SelectedIndexChanged += new System.EventHandler(this.VideoBox_SelectedIndexChanged);
            // 
            // AudioShiftBox
            // 
            this.AudioShiftBox.Increment = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.AudioShiftBox.Location = new System.Drawing.Point(349, 108);
            this.AudioShiftBox.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.AudioShiftBox.Minimum = new decimal(new int[] {
            1000,
            0,
            0,
            -2147483648});
            this.AudioShiftBox.Name = "AudioShiftBox";
            this.AudioShiftBox.Size = new System.Drawing.Size(78, 20);
            this.AudioShiftBox.TabIndex = 4;
            this.AudioShiftBox.ValueChanged += new System.EventHandler(this.AudioShiftBox_ValueChanged);
            // 
            // VideoShiftBox
            // 
            this.VideoShiftBox.Increment = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.VideoShiftBox.Location = new System.Drawing.Point(349, 57);
            this.VideoShiftBox.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.VideoShiftBox.Minimum = new decimal(new int[] {
            1000,
            0,
            0,
            -2147483648});
            this.VideoShiftBox.Name = "VideoShiftBox";
            this.VideoShiftBox.Size = new System.Drawing.Size(78, 20);
            this.VideoShiftBox.TabIndex = 42;
            this.VideoShiftBox.ValueChanged += new System.EventHandler(this.VideoShiftBox_ValueChanged);
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(28, 216);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(136, 13);
            this.label13.TabIndex = 1;
            this.label13.Text = "Capture Recording Device:";
            // 
            // label34
            // 
            this.label34.AutoSize = true;
            this.label34.Location = new System.Drawing.Point(285, 59);
            this.label34.Name = "label34";
            this.label34.Size = new System.Drawing.Size(55, 13);
            this.label34.TabIndex = 43;
            this.label34.Text = "Time shift:";
            // 
            // AudioBox
            // 
            this.AudioBox.FormattingEnabled = true;
            this.AudioBox.Location = new System.Drawing.Point(28, 110);
            this.AudioBox.Name = "AudioBox";
            this.AudioBox.Size = new System.Drawing.Size(240, 95);
            this.AudioBox.TabIndex = 2;
            this.AudioBox.SelectedIndexChanged += new System.EventHandler(this.AudioBox_SelectedIndexChanged);
            // 
            // PushToTalkBox
            // 
            this.PushToTalkBox.AutoSize = true;
            this.PushToTalkBox.Location = new System.Drawing.Point(288, 266);
            this.PushToTalkBox.Name = "PushToTalkBox";
            this.PushToTalkBox.Size = new System.Drawing.Size(139, 17);
            this.PushToTalkBox.TabIndex = 39;
            this.PushToTalkBox.Text = "Use Push-to-talk hotkey";
            this.PushToTalkBox.UseVisualStyleBackColor = true;
            this.PushToTalkBox.CheckedChanged += new System.EventHandler(this.PushToTalkBox_CheckedChanged);
            // 
            // MicShiftBox
            // 
            this.MicShiftBox.Increment = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.MicShiftBox.Location = new System.Drawing.Point(349, 230);
            this.MicShiftBox.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.MicShiftBox.Minimum = new decimal(new int[] {
            1000,
            0,
            0,
            -2147483648});
            this.MicShiftBox.Name = "MicShiftBox";
            this.MicShiftBox.Size = new System.Drawing.Size(78, 20);
            this.MicShiftBox.TabIndex = 5;
            this.MicShiftBox.ValueChanged += new System.EventHandler(this.MicShiftBox_ValueChanged);
            // 
            // label24
            // 
            this.label24.AutoSize = true;
            this.label24.Location = new System.Drawing.Point(285, 232);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(55, 13);
            this.label24.TabIndex = 7;
            this.label24.Text = "Time shift:";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(28, 94);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(131, 13);
            this.label6.TabIndex = 0;
            this.label6.Text = "Capture Playback Device:";
            // 
            // label27
            // 
            this.label27.AutoSize = true;
            this.label27.Location = new System.Drawing.Point(433, 110);
            this.label27.Name = "label27";
            this.label27.Size = new System.Drawing.Size(20, 13);
            this.label27.TabIndex = 10;
            this.label27.Text = "ms";
            // 
            // label28
            // 
            this.label28.AutoSize = true;
            this.label28.Location = new System.Drawing.Point(433, 232);
            this.label28.Name = "label28";
            this.label28.Size = new System.Drawing.Size(20, 13);
            this.label28.TabIndex = 11;
            this.label28.Text = "ms";
            // 
            // SmartCaptureConfig
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.captureBotPanel);
            this.Controls.Add(this.captureTopPanel);
            this.Name = "SmartCaptureConfig";
            this.Size = new System.Drawing.Size(588, 395);
            this.captureBotPanel.ResumeLayout(false);
            this.captureBotPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.AudioShiftBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.VideoShiftBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.MicShiftBox)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private ComboBox videoAdapterComboBox;

        private Panel captureTopPanel;
        private Panel captureBotPanel;
        private Label label33;
        private Label label32;
        private Label label18;
        private ListBox MicBox;
        private ListBox VideoBox;
        private NumericUpDown AudioShiftBox;
        private NumericUpDown VideoShiftBox;
        private Label label13;
        private Label label34;
        private ListBox AudioBox;
        private CheckBox PushToTalkBox;
        private NumericUpDown MicShiftBox;
        private Label label24;
        private Label label6;
        private Label label27;
        private Label label28;
        private LightLabel label23;
    }
}
