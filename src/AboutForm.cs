using System;
using System.Windows.Forms;

namespace SolnoVo
{
    public partial class AboutForm : Form
    {
        public AboutForm()
        {
            InitializeComponent();

            // The title is major.minor.build, so version 1.4.2 gives "PeltaRix 1.4.2".
            Text = "PeltaRix " + Classes.Global.Version.Major + "." + Classes.Global.Version.Minor + "." + Classes.Global.Version.Build;

            // A nonzero revision marks a test build; revision 3 gives "PeltaRix 1.4.2 Test Build
            // 3".
            if (Classes.Global.Version.Revision != 0)
                Text += " Test Build " + Classes.Global.Version.Revision;

            Classes.Style.ApplyColorScheme(this);
            Classes.Style.ApplyDPICorrection(this);

        }

        private void closeButton_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void button1_Click(object sender, EventArgs e)
        {
            // The button's own caption holds the toggle state, so both captions must match the
            // strings compared and set here.
            if (button1.Text == "Show Copyright Information")
            {
                button1.Text = "Hide Copyright Information";
                richTextBox2.Visible = true;
            }
            else
            {
                button1.Text = "Show Copyright Information";
                richTextBox2.Visible = false;
            }
        }
    }
}
