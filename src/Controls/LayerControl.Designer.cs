namespace SolnoVo.Controls
{
    partial class LayerControl
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Panel bottomPanel;
        private System.Windows.Forms.Panel MiddlePanel;
        private LayerScreenControl layerScreen;
        private LayerImageControl layerImage;
        private LayerDirectshowControl layerDShow;
        private System.Windows.Forms.Button button1;
        private LayerTextControl layerText;
        public System.Windows.Forms.Button AddLayerButton;
        private System.Windows.Forms.Button cancelButton;
        private System.Windows.Forms.Panel TopPanel;
        private System.Windows.Forms.ComboBox layerTypeComboBox;
        private System.Windows.Forms.TextBox LayerNameBox;
        private LayerTextNowPlayingControl layerTextNP;
        private LayerTextNowPlayingControl layerTextNowPlayingControl1;
        private System.Windows.Forms.Label layerTypeLabel;
        private System.Windows.Forms.Label layerNameLabel;
        private System.Windows.Forms.ToolTip toolTip1;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.bottomPanel = new System.Windows.Forms.Panel();
            this.AddLayerButton = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();
            this.MiddlePanel = new System.Windows.Forms.Panel();
            this.layerTextNP = new LayerTextNowPlayingControl();
            this.layerText = new LayerTextControl();
            this.layerDShow = new LayerDirectshowControl();
            this.layerScreen = new LayerScreenControl();
            this.layerImage = new LayerImageControl();
            this.button1 = new System.Windows.Forms.Button();
            this.TopPanel = new System.Windows.Forms.Panel();
            this.layerTypeLabel = new System.Windows.Forms.Label();
            this.layerNameLabel = new System.Windows.Forms.Label();
            this.layerTypeComboBox = new System.Windows.Forms.ComboBox();
            this.LayerNameBox = new System.Windows.Forms.TextBox();
            this.layerTextNowPlayingControl1 = new LayerTextNowPlayingControl();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.bottomPanel.SuspendLayout();
            this.MiddlePanel.SuspendLayout();
            this.TopPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // bottomPanel
            // 
            this.bottomPanel.BackColor = System.Drawing.Color.DimGray;
            this.bottomPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.bottomPanel.Controls.Add(this.AddLayerButton);
            this.bottomPanel.Controls.Add(this.cancelButton);
            this.bottomPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.bottomPanel.Location = new System.Drawing.Point(0, 858);
            this.bottomPanel.Name = "bottomPanel";
            this.bottomPanel.Size = new System.Drawing.Size(875, 24);
            this.bottomPanel.TabIndex = 0;
            // 
            // AddLayerButton
            // 
            this.AddLayerButton.BackColor = System.Drawing.Color.FromArgb(47, 54, 63);
            this.AddLayerButton.Enabled = false;
            this.AddLayerButton.FlatAppearance.BorderSize = 0;
            this.AddLayerButton.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Gray;
            this.AddLayerButton.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(45, 158, 195);
            this.AddLayerButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.AddLayerButton.Location = new System.Drawing.Point(220, 1);
            this.AddLayerButton.Name = "AddLayerButton";
            this.AddLayerButton.Size = new System.Drawing.Size(218, 22);
            this.AddLayerButton.TabIndex = 0;
            this.AddLayerButton.Text = "Add Layer / Apply";
            this.AddLayerButton.UseVisualStyleBackColor = false;
            this.AddLayerButton.Click += new System.EventHandler(this.AddLayerButton_Click);
            // 
            // cancelButton
            // 
            this.cancelButton.BackColor = System.Drawing.Color.FromArgb(47, 54, 63);
            this.cancelButton.FlatAppearance.BorderSize = 0;
            this.cancelButton.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Gray;
            this.cancelButton.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(45, 158, 195);
            this.cancelButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cancelButton.Location = new System.Drawing.Point(0, 1);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(218, 22);
            this.cancelButton.TabIndex = 1;
            this.cancelButton.Text = "Cancel";
            this.cancelButton.UseVisualStyleBackColor = false;
            this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
            // 
            // MiddlePanel
            // 
            this.MiddlePanel.AutoScroll = true;
            this.MiddlePanel.AutoSize = true;
            this.MiddlePanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.MiddlePanel.BackColor = System.Drawing.Color.FromArgb(47, 54, 63);
            this.MiddlePanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.MiddlePanel.Controls.Add(this.layerTextNP);
            this.MiddlePanel.Controls.Add(this.layerText);
            this.MiddlePanel.Controls.Add(this.layerDShow);
            this.MiddlePanel.Controls.Add(this.layerScreen);
            this.MiddlePanel.Controls.Add(this.layerImage);
            this.MiddlePanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.MiddlePanel.Location = new System.Drawing.Point(0, 79);
            this.MiddlePanel.Name = "MiddlePanel";
            this.MiddlePanel.Size = new System.Drawing.Size(875, 779);
            this.MiddlePanel.TabIndex = 2;
            // 
            // layerTextNP
            // 
            this.layerTextNP.BackColor = System.Drawing.Color.DimGray;
            this.layerTextNP.BackForth = true;
            this.layerTextNP.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.layerTextNP.FontBold = false;
            this.layerTextNP.FontColor = -1;
            this.layerTextNP.FontItalic = false;
            this.layerTextNP.FontName = null;
            this.layerTextNP.ForeColor = System.Drawing.Color.White;
            this.layerTextNP.HoldTime = 2000;
            this.layerTextNP.Location = new System.Drawing.Point(3, 482);
            this.layerTextNP.MaximumSize = new System.Drawing.Size(432, 292);
            this.layerTextNP.MediaPlayer = 0;
            this.layerTextNP.MinimumSize = new System.Drawing.Size(432, 292);
            this.layerTextNP.Name = "layerTextNP";
            this.layerTextNP.OutlineColor = -16777216;
            this.layerTextNP.OutlineEnabled = true;
            this.layerTextNP.OutlineSize = 1D;
            this.layerTextNP.Padding = new System.Windows.Forms.Padding(4);
            this.layerTextNP.ScrollDirection = false;
            this.layerTextNP.ScrollEnabled = true;
            this.layerTextNP.ScrollHorizontal = true;
            this.layerTextNP.ScrollSpeed = 0D;
            this.layerTextNP.ScrollVertical = false;
            this.layerTextNP.Size = new System.Drawing.Size(432, 292);
            this.layerTextNP.TabIndex = 3;
            // 
            // layerText
            // 
            this.layerText.BackColor = System.Drawing.Color.DimGray;
            this.layerText.BackForth = true;
            this.layerText.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.layerText.FontBold = false;
            this.layerText.FontColor = -1;
            this.layerText.FontItalic = false;
            this.layerText.FontName = "Segoe UI";
            this.layerText.ForeColor = System.Drawing.Color.White;
            this.layerText.HoldTime = 2000;
            this.layerText.Location = new System.Drawing.Point(438, 3);
            this.layerText.MaximumSize = new System.Drawing.Size(432, 450);
            this.layerText.MinimumSize = new System.Drawing.Size(432, 421);
            this.layerText.Name = "layerText";
            this.layerText.OutlineColor = -16777216;
            this.layerText.OutlineEnabled = true;
            this.layerText.OutlineSize = 1D;
            this.layerText.Padding = new System.Windows.Forms.Padding(4);
            this.layerText.ScrollDirection = false;
            this.layerText.ScrollEnabled = true;
            this.layerText.ScrollHorizontal = true;
            this.layerText.ScrollSpeed = 0D;
            this.layerText.ScrollVertical = false;
            this.layerText.Size = new System.Drawing.Size(432, 421);
            this.layerText.Source = "";
            this.layerText.TabIndex = 0;
            this.layerText.Type = 1;
            this.layerText.UpdateInterval = 1;
            this.layerText.UpdateText = false;
            this.layerText.UserText = "";
            // 
            // layerDShow
            // 
            this.layerDShow.BackColor = System.Drawing.Color.DimGray;
            this.layerDShow.FlipHorizontal = false;
            this.layerDShow.FlipVertical = false;
            this.layerDShow.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.layerDShow.ForeColor = System.Drawing.Color.White;
            this.layerDShow.Location = new System.Drawing.Point(438, 430);
            this.layerDShow.MaximumSize = new System.Drawing.Size(432, 193);
            this.layerDShow.MinimumSize = new System.Drawing.Size(432, 169);
            this.layerDShow.Name = "layerDShow";
            this.layerDShow.Padding = new System.Windows.Forms.Padding(14);
            this.layerDShow.Size = new System.Drawing.Size(432, 169);
            this.layerDShow.SourceColorSpace = "";
            this.layerDShow.SourceFramerate = 30;
            this.layerDShow.SourceHeight = 720;
            this.layerDShow.SourceName = "Dxtory Video 1";
            this.layerDShow.SourceWidth = 1280;
            this.layerDShow.TabIndex = 0;
            // 
            // layerScreen
            // 
            this.layerScreen.BackColor = System.Drawing.Color.DimGray;
            this.layerScreen.CaptureBottom = 1080;
            this.layerScreen.CaptureLayeredWindow = false;
            this.layerScreen.CaptureLeft = 1920;
            this.layerScreen.CaptureMouse = false;
            this.layerScreen.CaptureRight = 3840;
            this.layerScreen.CaptureTop = 0;
            this.layerScreen.ClientArea = true;
            this.layerScreen.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.layerScreen.ForeColor = System.Drawing.Color.White;
            this.layerScreen.Location = new System.Drawing.Point(3, 3);
            this.layerScreen.MaximumSize = new System.Drawing.Size(432, 318);
            this.layerScreen.MinimumSize = new System.Drawing.Size(432, 289);
            this.layerScreen.Name = "layerScreen";
            this.layerScreen.Padding = new System.Windows.Forms.Padding(14);
            this.layerScreen.Size = new System.Drawing.Size(432, 289);
            this.layerScreen.TabIndex = 2;
            this.layerScreen.Type = 3;
            this.layerScreen.WindowClass = "";
            this.layerScreen.WindowName = null;
            // 
            // layerImage
            // 
            this.layerImage.BackColor = System.Drawing.Color.DimGray;
            this.layerImage.FileLocation = "";
            this.layerImage.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.layerImage.ForeColor = System.Drawing.Color.White;
            this.layerImage.IgnoreAlpha = false;
            this.layerImage.Location = new System.Drawing.Point(3, 298);
            this.layerImage.MaximumSize = new System.Drawing.Size(432, 292);
            this.layerImage.MinimumSize = new System.Drawing.Size(432, 178);
            this.layerImage.Name = "layerImage";
            this.layerImage.Padding = new System.Windows.Forms.Padding(14);
            this.layerImage.Size = new System.Drawing.Size(432, 178);
            this.layerImage.TabIndex = 1;
            this.layerImage.Type = 1;
            this.layerImage.UpdateImage = false;
            this.layerImage.UpdateInterval = 1;
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(726, 11);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(75, 23);
            this.button1.TabIndex = 0;
            this.button1.Text = "button1";
            this.button1.UseVisualStyleBackColor = true;
            // 
            // TopPanel
            // 
            this.TopPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.TopPanel.Controls.Add(this.layerTypeLabel);
            this.TopPanel.Controls.Add(this.layerNameLabel);
            this.TopPanel.Controls.Add(this.layerTypeComboBox);
            this.TopPanel.Controls.Add(this.LayerNameBox);
            this.TopPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.TopPanel.Location = new System.Drawing.Point(0, 0);
            this.TopPanel.Name = "TopPanel";
            this.TopPanel.Size = new System.Drawing.Size(875, 79);
            this.TopPanel.TabIndex = 4;
            // 
            // layerTypeLabel
            // 
            this.layerTypeLabel.AutoSize = true;
            this.layerTypeLabel.Location = new System.Drawing.Point(29, 43);
            this.layerTypeLabel.Name = "layerTypeLabel";
            this.layerTypeLabel.Size = new System.Drawing.Size(67, 15);
            this.layerTypeLabel.TabIndex = 3;
            this.layerTypeLabel.Text = "Layer Type:";
            // 
            // layerNameLabel
            // 
            this.layerNameLabel.AutoSize = true;
            this.layerNameLabel.Location = new System.Drawing.Point(23, 15);
            this.layerNameLabel.Name = "layerNameLabel";
            this.layerNameLabel.Size = new System.Drawing.Size(73, 15);
            this.layerNameLabel.TabIndex = 2;
            this.layerNameLabel.Text = "Layer Name:";
            // 
            // layerTypeComboBox
            // 
            this.layerTypeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.layerTypeComboBox.FormattingEnabled = true;
            this.layerTypeComboBox.Items.AddRange(new object[] {
            "Screen",
            "Text",
            "Text - Now Playing",
            "Image",
            "DirectShow Device"});
            this.layerTypeComboBox.Location = new System.Drawing.Point(111, 40);
            this.layerTypeComboBox.Name = "layerTypeComboBox";
            this.layerTypeComboBox.Size = new System.Drawing.Size(244, 23);
            this.layerTypeComboBox.TabIndex = 1;
            this.toolTip1.SetToolTip(this.layerTypeComboBox, "Select different layer type here.");
            this.layerTypeComboBox.SelectedIndexChanged += new System.EventHandler(this.layerTypeComboBox_SelectedIndexChanged);
            // 
            // LayerNameBox
            // 
            this.LayerNameBox.Location = new System.Drawing.Point(111, 12);
            this.LayerNameBox.Name = "LayerNameBox";
            this.LayerNameBox.Size = new System.Drawing.Size(244, 23);
            this.LayerNameBox.TabIndex = 0;
            this.toolTip1.SetToolTip(this.LayerNameBox, "Type unique name for this layer or program will generate one automatically.");
            this.LayerNameBox.TextChanged += new System.EventHandler(this.LayerNameBox_TextChanged);
            // 
            // layerTextNowPlayingControl1
            // 
            this.layerTextNowPlayingControl1.BackColor = System.Drawing.Color.DimGray;
            this.layerTextNowPlayingControl1.BackForth = true;
            this.layerTextNowPlayingControl1.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.layerTextNowPlayingControl1.FontBold = false;
            this.layerTextNowPlayingControl1.FontColor = -1;
            this.layerTextNowPlayingControl1.FontItalic = false;
            this.layerTextNowPlayingControl1.FontName = null;
            this.layerTextNowPlayingControl1.ForeColor = System.Drawing.Color.White;
            this.layerTextNowPlayingControl1.HoldTime = 2000;
            this.layerTextNowPlayingControl1.Location = new System.Drawing.Point(205, 216);
            this.layerTextNowPlayingControl1.Margin = new System.Windows.Forms.Padding(4);
            this.layerTextNowPlayingControl1.MaximumSize = new System.Drawing.Size(432, 450);
            this.layerTextNowPlayingControl1.MediaPlayer = 0;
            this.layerTextNowPlayingControl1.MinimumSize = new System.Drawing.Size(432, 0);
            this.layerTextNowPlayingControl1.Name = "layerTextNowPlayingControl1";
            this.layerTextNowPlayingControl1.OutlineColor = -16777216;
            this.layerTextNowPlayingControl1.OutlineEnabled = true;
            this.layerTextNowPlayingControl1.OutlineSize = 1D;
            this.layerTextNowPlayingControl1.Padding = new System.Windows.Forms.Padding(4);
            this.layerTextNowPlayingControl1.ScrollDirection = false;
            this.layerTextNowPlayingControl1.ScrollEnabled = true;
            this.layerTextNowPlayingControl1.ScrollHorizontal = true;
            this.layerTextNowPlayingControl1.ScrollSpeed = 0D;
            this.layerTextNowPlayingControl1.ScrollVertical = false;
            this.layerTextNowPlayingControl1.Size = new System.Drawing.Size(432, 335);
            this.layerTextNowPlayingControl1.TabIndex = 3;
            // 
            // LayerControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.AutoValidate = System.Windows.Forms.AutoValidate.Disable;
            this.BackColor = System.Drawing.Color.FromArgb(47, 54, 63);
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Controls.Add(this.MiddlePanel);
            this.Controls.Add(this.TopPanel);
            this.Controls.Add(this.bottomPanel);
            this.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.ForeColor = System.Drawing.Color.White;
            this.MinimumSize = new System.Drawing.Size(439, 2);
            this.Name = "LayerControl";
            this.Size = new System.Drawing.Size(875, 882);
            this.Load += new System.EventHandler(this.LayerControl_Load);
            this.bottomPanel.ResumeLayout(false);
            this.MiddlePanel.ResumeLayout(false);
            this.TopPanel.ResumeLayout(false);
            this.TopPanel.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
