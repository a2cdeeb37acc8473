/*
 * Holds a control and the message shown for it, both fixed at construction.
 */
using System.Windows.Forms;

namespace SolnoVo.Classes
{
    public class StatusBarMessage
    {
        public readonly Control Control;

        public readonly string Message;

        public StatusBarMessage(Control control, string message)
        {
            Control = control;
            Message = message;
        }
    }
}
