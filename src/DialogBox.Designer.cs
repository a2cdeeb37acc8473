using System;

namespace SolnoVo
{
    partial class DialogBox
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(Boolean disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.messageLabel = new System.Windows.Forms.Label();
            this.inputTextBox = new System.Windows.Forms.TextBox();
            this.dontAskCheckBox = new System.Windows.Forms.CheckBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.leftButton = new System.Windows.Forms.Button();
            this.rightButton = new System.Windows.Forms.Button();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // messageLabel
            // 
            this.messageLabel.Location = new System.Drawing.Point(6, 6);
            this.messageLabel.Name = "messageLabel";
            this.messageLabel.Size = new System.Drawing.Size(340, 80);
            this.messageLabel.TabIndex = 0;
            // 
            // inputTextBox
            // 
            this.inputTextBox.Location = new System.Drawing.Point(6, 90);
            this.inputTextBox.Name = "inputTextBox";
            this.inputTextBox.Size = new System.Drawing.Size(340, 20);
            this.inputTextBox.TabIndex = 1;
            // 
            // dontAskCheckBox
            // 
            this.dontAskCheckBox.Location = new System.Drawing.Point(6, 116);
            this.dontAskCheckBox.Name = "dontAskCheckBox";
            this.dontAskCheckBox.Size = new System.Drawing.Size(340, 20);
            this.dontAskCheckBox.TabIndex = 2;
            this.dontAskCheckBox.Text = "Don't ask again";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.leftButton);
            this.panel1.Controls.Add(this.rightButton);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 142);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(352, 44);
            this.panel1.TabIndex = 3;
            // 
            // leftButton
            // 
            this.leftButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.leftButton.Location = new System.Drawing.Point(100, 6);
            this.leftButton.Name = "leftButton";
            this.leftButton.Size = new System.Drawing.Size(120, 33);
            this.leftButton.TabIndex = 4;
            this.leftButton.Click += new System.EventHandler(this.Button_Click);
            // 
            // rightButton
            // 
            this.rightButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.rightButton.Location = new System.Drawing.Point(226, 6);
            this.rightButton.Name = "rightButton";
            this.rightButton.Size = new System.Drawing.Size(120, 33);
            this.rightButton.TabIndex = 5;
            this.rightButton.Click += new System.EventHandler(this.Button_Click);
            // 
            // DialogBox
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(352, 186);
            this.ControlBox = false;
            this.Controls.Add(this.messageLabel);
            this.Controls.Add(this.inputTextBox);
            this.Controls.Add(this.dontAskCheckBox);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DialogBox";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "PeltaRix";
            this.TopMost = true;
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label messageLabel;
        private System.Windows.Forms.TextBox inputTextBox;
        private System.Windows.Forms.CheckBox dontAskCheckBox;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button leftButton;
        private System.Windows.Forms.Button rightButton;
    }
}
