/*
 * Tests DialogBox by showing it, setting the don't-ask tick, clicking a named button and reading
 * the DialogResult. The first test checks that Ignore comes back only when don't-ask is enabled,
 * ticked and the left button is pressed; the second checks that text typed into the input box is
 * readable through UserText after OK.
 */
using System.Windows.Forms;
using SolnoVo;
using Xunit;

namespace PeltaRix.Tests
{
    public class DialogBoxTests
    {
        /// <summary>
        /// The tick is set before the click, so the click sees the final tick state. Find searches
        /// nested controls, and indexing its result throws if the name is absent.
        /// </summary>
        private static DialogResult Press(DialogBox box, string button, bool tick)
        {
            box.Show();
            ((CheckBox)box.Controls.Find("dontAskCheckBox", true)[0]).Checked = tick;
            ((Button)box.Controls.Find(button, true)[0]).PerformClick();
            return box.DialogResult;
        }

        [Fact]
        public void DontAskAgainAnswersIgnoreOnlyWithTheBoxTickedAndYes()
        {
            // With the fourth argument true, left plus tick gives Ignore, left without tick gives
            // Yes, and right plus tick still gives No. With it false the tick is ignored and left
            // gives Yes.
            Assert.Equal(DialogResult.Ignore, Press(new DialogBox("t", "m", MessageBoxButtons.YesNo, true), "leftButton", true));
            Assert.Equal(DialogResult.Yes, Press(new DialogBox("t", "m", MessageBoxButtons.YesNo, true), "leftButton", false));
            Assert.Equal(DialogResult.No, Press(new DialogBox("t", "m", MessageBoxButtons.YesNo, true), "rightButton", true));
            Assert.Equal(DialogResult.Yes, Press(new DialogBox("t", "m", MessageBoxButtons.YesNo, false), "leftButton", true));
        }

        [Fact]
        public void TextInputIsReadBackAfterOk()
        {
            // The fifth argument true gives a box with an inputTextBox. Its text is set before
            // Press, and UserText is read after OK.
            var box = new DialogBox("Quick Text", "", MessageBoxButtons.OKCancel, false, true);
            ((TextBox)box.Controls.Find("inputTextBox", true)[0]).Text = "hello";
            Assert.Equal(DialogResult.OK, Press(box, "leftButton", false));
            Assert.Equal("hello", box.UserText);
        }
    }
}
