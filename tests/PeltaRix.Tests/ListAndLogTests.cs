using System;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using SolnoVo;
using SolnoVo.Classes;
using SolnoVo.Controls;
using Xunit;
using static PeltaRix.Tests.MainFormHost;

namespace PeltaRix.Tests
{
    public class ListAndLogTests
    {
        [Fact]
        public void TheLogViewerShowsEachEntryOnceAfterTwoUpdates()
        {
            var entry = Guid.NewGuid().ToString();
            Log.Add(entry);
            using (var viewer = new LogViewer())
            {
                viewer.Show();
                Pump(() => false, 2500);
                var text = ((RichTextBox)viewer.Controls.Find("LogTextBox", true)[0]).Text;
                Assert.Single(Regex.Matches(text, entry));
            }
        }

        [Fact]
        public void EscapeKeepsTheOldName()
        {
            using (var form = new Form())
            {
                var list = new ExtendedListBox { AllowEditing = true, Height = 200 };
                list.Items.AddRange(new object[] { "old", "other" });
                string edited = null;
                list.ItemEdited += (sender, e) => edited = sender.ToString();
                form.Controls.Add(list);
                form.Show();
                list.SelectedIndex = 0;
                list.EditSelectedItem();

                var box = (TextBox)list.Controls[0];
                box.Text = "new";
                Call(list, "BoxKeyEvent", box, new KeyEventArgs(Keys.Escape));
                Pump(() => false, 200);

                Assert.Equal("old", list.Items[0]);
                Assert.Null(edited);
            }
        }
    }
}
