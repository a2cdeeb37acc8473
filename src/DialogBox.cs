using System;
using System.Windows.Forms;

namespace SolnoVo
{
    /// <summary>
    /// The program's own message box, styled like its other dialogs. It can ask for a line of
    /// text (UserText) and offer a "don't ask again" box: Yes with the box ticked answers
    /// DialogResult.Ignore.
    /// </summary>
    public partial class DialogBox : Form
    {
        private readonly bool _dontAskAgain;

        public enum MessageBoxButtons2
        {
            Cancel
        }

        public DialogBox(string title, string message, MessageBoxButtons buttons, bool dontAskAgain = false, bool textInput = false)
        {
            InitializeComponent();
            Text = title;
            messageLabel.Text = message;
            inputTextBox.Visible = textInput;
            dontAskCheckBox.Visible = _dontAskAgain = dontAskAgain;

            switch (buttons)
            {
                case MessageBoxButtons.OKCancel:
                    SetButtons("OK", DialogResult.OK, "Cancel", DialogResult.Cancel);
                    break;
                case MessageBoxButtons.YesNo:
                    SetButtons("Yes", DialogResult.Yes, "No", DialogResult.No);
                    break;
                default:
                    SetButtons(null, DialogResult.None, "OK", DialogResult.OK);
                    break;
            }

            Classes.Style.ApplyDPICorrection(this);
            Classes.Style.ApplyColorScheme(this);
        }

        public DialogBox(string title, string message, MessageBoxButtons2 buttons)
            : this(title, message, MessageBoxButtons.OK)
        {
            SetButtons(null, DialogResult.None, "Cancel", DialogResult.Cancel);
        }

        /// <summary>
        /// The text typed in text-input mode.
        /// </summary>
        public string UserText
        {
            get { return inputTextBox.Text; }
        }

        /// <summary>
        /// Changes the shown message, also while the box is open.
        /// </summary>
        public string Message
        {
            set { messageLabel.Text = value; }
        }

        /// <summary>
        /// The left button is hidden when its text is null; the right one is always shown.
        /// </summary>
        private void SetButtons(string leftText, DialogResult leftResult, string rightText, DialogResult rightResult)
        {
            leftButton.Visible = leftText != null;
            leftButton.Text = leftText;
            leftButton.Tag = leftResult;
            rightButton.Text = rightText;
            rightButton.Tag = rightResult;
        }

        private void Button_Click(object sender, EventArgs e)
        {
            var result = (DialogResult)((Button)sender).Tag;
            // "Don't ask again" only counts together with Yes.
            if (result == DialogResult.Yes && _dontAskAgain && dontAskCheckBox.Checked)
            {
                result = DialogResult.Ignore;
            }
            DialogResult = result;
            Close();
        }
    }
}
