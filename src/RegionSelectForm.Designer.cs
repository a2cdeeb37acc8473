using System;

namespace SolnoVo
{
    partial class RegionSelectForm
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
            this.hintPanel = new System.Windows.Forms.Panel();
            this.hintLabel = new System.Windows.Forms.Label();
            this.fullWindowCheckBox = new SolnoVo.Classes.DarkCheckBox();
            this.okButton = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();
            this.hintPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // hintPanel
            // 
            this.hintPanel.Controls.Add(this.hintLabel);
            this.hintPanel.Controls.Add(this.fullWindowCheckBox);
            this.hintPanel.Controls.Add(this.okButton);
            this.hintPanel.Controls.Add(this.cancelButton);
            this.hintPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.hintPanel.Location = new System.Drawing.Point(0, 0);
            this.hintPanel.Name = "hintPanel";
            this.hintPanel.Padding = new System.Windows.Forms.Padding(3);
            this.hintPanel.Size = new System.Drawing.Size(800, 40);
            this.hintPanel.TabIndex = 0;
            // 
            // hintLabel
            // 
            this.hintLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.hintLabel.Location = new System.Drawing.Point(3, 3);
            this.hintLabel.Name = "hintLabel";
            this.hintLabel.Size = new System.Drawing.Size(554, 34);
            this.hintLabel.TabIndex = 3;
            this.hintLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // fullWindowCheckBox
            // 
            this.fullWindowCheckBox.Dock = System.Windows.Forms.DockStyle.Right;
            this.fullWindowCheckBox.Location = new System.Drawing.Point(557, 3);
            this.fullWindowCheckBox.Name = "fullWindowCheckBox";
            this.fullWindowCheckBox.Size = new System.Drawing.Size(160, 34);
            this.fullWindowCheckBox.TabIndex = 2;
            this.fullWindowCheckBox.TabStop = false;
            this.fullWindowCheckBox.Text = "Capture full window";
            // 
            // okButton
            // 
            this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.okButton.Dock = System.Windows.Forms.DockStyle.Right;
            this.okButton.Enabled = false;
            this.okButton.FlatAppearance.BorderSize = 0;
            this.okButton.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Gray;
            this.okButton.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(45)))), ((int)(((byte)(158)))), ((int)(((byte)(195)))));
            this.okButton.Location = new System.Drawing.Point(717, 3);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(40, 34);
            this.okButton.TabIndex = 0;
            this.okButton.Text = "\u2714";
            // 
            // cancelButton
            // 
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Dock = System.Windows.Forms.DockStyle.Right;
            this.cancelButton.FlatAppearance.BorderSize = 0;
            this.cancelButton.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Gray;
            this.cancelButton.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(45)))), ((int)(((byte)(158)))), ((int)(((byte)(195)))));
            this.cancelButton.Location = new System.Drawing.Point(757, 3);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(40, 34);
            this.cancelButton.TabIndex = 1;
            this.cancelButton.TabStop = false;
            this.cancelButton.Text = "\u2716";
            // 
            // RegionSelectForm
            // 
            this.AcceptButton = this.okButton;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new System.Drawing.Size(800, 600);
            this.ControlBox = false;
            this.Controls.Add(this.hintPanel);
            this.Cursor = System.Windows.Forms.Cursors.Cross;
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "RegionSelectForm";
            this.Opacity = 0.5D;
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "PeltaRix";
            this.TopMost = true;
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.RegionSelectForm_Paint);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.RegionSelectForm_MouseDown);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.RegionSelectForm_MouseMove);
            this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.RegionSelectForm_MouseUp);
            this.hintPanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel hintPanel;
        private System.Windows.Forms.Label hintLabel;
        private SolnoVo.Classes.DarkCheckBox fullWindowCheckBox;
        private System.Windows.Forms.Button okButton;
        private System.Windows.Forms.Button cancelButton;
    }
}
