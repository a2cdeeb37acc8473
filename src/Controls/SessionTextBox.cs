using System.Drawing;
using System.Windows.Forms;

namespace SolnoVo.Controls
{
    /// <summary>
    /// RichTextBox for the session statistics panel that can append text in a given colour.
    /// </summary>
    public class SessionTextBox : RichTextBox
    {
        /// <summary>
        /// Appends the text in the colour, then sets the colour back to ForeColor so later plain
        /// AppendText calls write in the default colour.
        /// </summary>
        public void AppendText(string text, Color color)
        {
            SelectionStart = TextLength;
            SelectionLength = 0;
            SelectionColor = color;
            AppendText(text);
            SelectionColor = ForeColor;
        }
    }
}
