/*
 * Exercises the log viewer and the list box's in-place editing and caption painting, driving
 * private members through the reflection helper Call and letting queued UI messages run with Pump.
 * The log test adds one unique entry and shows a LogViewer. The editing test opens and closes an
 * edit box twice: once cancelled with Escape on the first row, once committed with Return on a row
 * that needs scrolling. The painting test renders a list straight into a bitmap and counts light
 * pixels in its lower half.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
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
            // A fresh GUID cannot already be in the log, so finding exactly one match proves the
            // viewer did not add this entry twice.
            var entry = Guid.NewGuid().ToString();
            Log.Add(entry);
            using (var viewer = new LogViewer())
            {
                viewer.Show();
                // The check never holds, so Pump runs messages for the full 2500 ms and gives the
                // viewer time for repeated updates.
                Pump(() => false, 2500);
                var text = ((RichTextBox)viewer.Controls.Find("LogTextBox", true)[0]).Text;
                // The GUID's hex digits and hyphens carry no regex meaning outside a character
                // class, so the pattern matches the text literally.
                Assert.Single(Regex.Matches(text, entry));
            }
        }

        [Fact]
        public void TheEditBoxSitsOnTheRowEscapeKeepsTheOldNameAndReturnCommits()
        {
            using (var form = new Form())
            {
                // Away from the form's corner and a few rows high, so the last item scrolls the list.
                var list = new ExtendedListBox { AllowEditing = true, Location = new Point(30, 50), Height = 60, IntegralHeight = false };
                list.Items.AddRange(new object[] { "old", "a", "b", "c", "d", "last" });
                var edits = new List<string>();
                // Records every commit, so the Escape step can show that cancelling raised no
                // ItemEdited.
                list.ItemEdited += (sender, e) => edits.Add(sender.ToString());
                form.Controls.Add(list);
                form.Show();
                list.SelectedIndex = 0;
                list.EditSelectedItem();

                // Each box is closed before its place is checked, so a failed check leaves no box open.
                var box = (TextBox)list.Controls[0];
                // Captured while the box is still open; both the box location and the item
                // rectangle are in the list's client coordinates.
                var onRow = list.GetItemRectangle(0).Contains(box.Location);
                box.Text = "new";
                // Calls the private key handler directly with the box as sender, so no keyboard
                // focus is needed.
                Call(list, "BoxKeyEvent", box, new KeyEventArgs(Keys.Escape));
                Pump(() => false, 200);

                Assert.True(onRow);
                Assert.Equal("old", list.Items[0]);
                Assert.Empty(edits);

                // Item 5 lies below the 60-pixel height, so editing it scrolls the list; the box
                // must follow the row's scrolled rectangle.
                list.SelectedIndex = 5;
                list.EditSelectedItem();
                // Single() also fails if the first box was left among the list's controls.
                box = list.Controls.OfType<TextBox>().Single();
                onRow = list.GetItemRectangle(5).Contains(box.Location);
                box.Text = "renamed";
                Call(list, "BoxKeyEvent", box, new KeyEventArgs(Keys.Return));
                Pump(() => false, 200);

                Assert.True(onRow);
                Assert.Equal("renamed", list.Items[5]);
            }
        }

        [Fact]
        public void TheCaptionShowsAtTheBottomOfAListThatSitsLowInItsParent()
        {
            // The list sits 100 pixels down in its parent, but the bitmap is in the list's own
            // coordinates, so the caption is looked for in rows 50 to 99.
            var list = new ExtendedListBox { Location = new Point(0, 100), Size = new Size(100, 100), BackColor = Color.Black, ForeColor = Color.White, BackDropShow = true, BackDropText = "LAYER" };
            using (list)
            using (var bitmap = new Bitmap(100, 100))
            {
                using (var graphics = Graphics.FromImage(bitmap))
                    Call(list, "OnPaint", new PaintEventArgs(graphics, new Rectangle(0, 0, 100, 100)));
                var lit = 0;
                // White caption text on a black backdrop: any pixel with red above 128 counts as
                // caption, and more than 20 such pixels pass.
                for (var x = 0; x < 100; x++)
                    for (var y = 50; y < 100; y++)
                        if (bitmap.GetPixel(x, y).R > 128)
                            lit++;
                Assert.True(lit > 20, lit + " caption pixels");
            }
        }
    }
}
