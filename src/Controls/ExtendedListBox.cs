/*
 * Owner-drawn list box that paints its own rows, optional item numbers and a translucent caption
 * along the bottom, and lets the selected row be edited in place. OnPaint fills the background and
 * passes each row that meets the clip rectangle to OnDrawItem with its selection state. It then
 * draws the caption when BackDropShow is set. A double-click over a row, or a call to
 * EditSelectedItem, lays a borderless TextBox over the selected row. Enter or losing focus raises
 * ItemEdited and writes the text back into Items, while Escape discards it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace SolnoVo.Controls
{
    internal sealed class ExtendedListBox : ListBox
    {
        internal enum Align { Left, Center, Right };

        private bool _allowediting = true;
        private int _backdropalpha = 255;
        private int _backdropfontsize = 22;

        public ExtendedListBox()
        {
            // UserPaint sends all painting through OnPaint below. ResizeRedraw repaints the whole
            // control on resize, so the bottom-anchored caption moves with the edge.
            SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
            DrawMode = DrawMode.OwnerDrawFixed;
        }

        public bool AllowEditing
        {
            get { return _allowediting; }
            set { _allowediting = value; }
        }
        [System.ComponentModel.Category("BackDrop")]
        public bool BackDropShow { get; set; }
        [System.ComponentModel.Category("BackDrop")]
        public string BackDropText { get; set; }
        [System.ComponentModel.Category("BackDrop")]
        public int BackDropAlpha
        {
            get { return _backdropalpha; }
            set
            {
                // Accepts only 0 to 255, the alpha range Color.FromArgb takes, and throws for
                // anything else.
                if (value >= 0 && value <= 255)
                    _backdropalpha = value;
                else
                    throw new ArgumentOutOfRangeException();
            }
        }
        [System.ComponentModel.Category("BackDrop")]
        public int BackDropFontSize
        {
            get { return _backdropfontsize; }
            set { _backdropfontsize = value; }
        }
        public bool NumberItems { get; set; }
        public int TextPaddingLeft { get; set; }

        /// <summary>
        /// Keeps the RGB channels and swaps in the given alpha, so alpha 128 on white gives (128,
        /// 255, 255, 255).
        /// </summary>
        private static Color SetTransparency(int alpha, Color color)
        {
            return Color.FromArgb(alpha, color.R, color.G, color.B);
        }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            if (Items.Count > 0)
            {
                e.DrawBackground();

                if (e.Index != -1)
                {
                    string text = "";

                    // With NumberItems on, index 3 holding the two lines a and b draws as "(3) a
                    // b". The numbers are zero-based, and line breaks become spaces so each row
                    // stays on one line.
                    if (NumberItems)
                        text = text + "(" + e.Index + ") ";
                    text = text + Items[e.Index].ToString().Replace("\n", " ");
                    var rect = e.Bounds;
                    rect.X += TextPaddingLeft;
                    // Centres the text vertically, so a 20-pixel row with a 14-pixel font moves
                    // down 3 pixels. The width shrinks by the left padding so the right edge stays
                    // put.
                    rect.Y += (rect.Height - Font.Height) / 2;
                    rect.Width -= TextPaddingLeft;

                    e.Graphics.DrawString(text, e.Font, new SolidBrush(ForeColor), rect);
                }
            }
            base.OnDrawItem(e);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            var region = new Region(e.ClipRectangle);
            e.Graphics.FillRegion(new SolidBrush(BackColor), region);
            if (Items.Count > 0)
            {
                for (int i = 0; i < this.Items.Count; ++i)
                {
                    var itemRect = GetItemRectangle(i);
                    if (e.ClipRectangle.IntersectsWith(itemRect))
                    {
                        // Selection is checked per mode, so with SelectionMode.None no row is ever
                        // drawn as selected.
                        if ((SelectionMode == SelectionMode.One && SelectedIndex == i)
                            || (SelectionMode == SelectionMode.MultiSimple && SelectedIndices.Contains(i))
                            || (SelectionMode == SelectionMode.MultiExtended && SelectedIndices.Contains(i)))
                        {
                            OnDrawItem(new DrawItemEventArgs(e.Graphics, Font,
                                itemRect, i,
                                DrawItemState.Selected, ForeColor,
                                BackColor));
                        }
                        else
                        {
                            OnDrawItem(new DrawItemEventArgs(e.Graphics, Font,
                                itemRect, i,
                                DrawItemState.Default, ForeColor,
                                BackColor));
                        }
                        region.Complement(itemRect);
                    }
                }
            }
            if (BackDropShow)
            {
                var font = new Font(Font.FontFamily, _backdropfontsize, FontStyle.Bold);
                var text = BackDropText;
                // The caption box starts 2 pixels in, is one font line tall, and sits flush with
                // the bottom of the client area.
                var rect = new Rectangle
                {
                    X = 2,
                    Y = (ClientRectangle.Bottom) - font.Height,
                    Height = font.Height,
                    Width = Width
                };
                var brush = new SolidBrush(SetTransparency(BackDropAlpha, ForeColor));
                e.Graphics.DrawString(text, font, brush, rect);
            }
            base.OnPaint(e);
        }

        protected override void OnDoubleClick(EventArgs e)
        {
            for (int i = 0; i < Items.Count; ++i)
            {
                // Editing starts only when the pointer is over a row, so a double-click on the
                // empty area below the last item does nothing.
                if (GetItemRectangle(i).Contains(PointToClient(MousePosition)))
                {
                    EditSelectedItem();
                    break;
                }
            }
            base.OnDoubleClick(e);
        }

        public void EditSelectedItem()
        {
            if (SelectedIndex == -1)
            {
                return;
            }
            if (!_allowediting)
            {
                return;
            }
            int editIndex = SelectedIndex;

            var tb = new TextBox
            {
                Location = Point.Empty,
                Width = Width - TextPaddingLeft * 2,
                Height = ItemHeight,
                Font = Font,
                BorderStyle = BorderStyle.None,
                BackColor = Color.FromArgb(255, 45, 158, 195),
                ForeColor = ForeColor,
                Text = Items[editIndex].ToString()
            };
            // Puts the box on the first visible row, 2 pixels past the padding and centred like
            // the drawn text. With ItemHeight 20 and font height 15, Y = 2 + (20 - 15 - 1) / 2 =
            // 4. With TopIndex 2 and editIndex 4, the loop below adds 40, giving Y = 44. If the
            // selection is above TopIndex, the loop does not run and the box stays on the top
            // visible row.
            tb.Location = new Point(tb.Location.X + TextPaddingLeft + 2, tb.Location.Y + 2 + (ItemHeight - tb.Font.Height - 1) / 2);
            int row = TopIndex;
            // Steps down one ItemHeight per row from the first visible row to reach the selected
            // row.
            while (row < editIndex)
            {
                tb.Location = new Point(tb.Location.X, tb.Location.Y + ItemHeight);
                row = row + 1;
            }
            // Both handlers write to SelectedIndex when committing, not to editIndex, so the row
            // that changes is whichever one is selected at that moment.
            tb.KeyDown += BoxKeyEvent;
            tb.LostFocus += BoxLostFocus;
            Controls.Add(tb);
            tb.Show();
            tb.BringToFront();
            tb.Focus();
        }
        private void BoxLostFocus(object sender, EventArgs e)
        {
            if (SelectedIndex == -1)
            {
                return;
            }
            if (!AllowEditing)
            {
                return;
            }
            var tb = (TextBox)sender;
            // ItemEdited is raised with the new text as sender, before Items is updated, so
            // handlers still see the old value in the list.
            ItemEdited?.Invoke(tb.Text, new EventArgs());
            Items[SelectedIndex] = tb.Text;
            tb.Dispose();
        }

        public event EventHandler ItemEdited;
        private void BoxKeyEvent(object sender, KeyEventArgs e)
        {
            if (SelectedIndex == -1)
            {
                return;
            }
            var tb = (TextBox)sender;
            // Keys other than Enter and Escape are left to the TextBox's normal typing.
            switch (e.KeyData)
            {
                case Keys.Return:
                    ItemEdited?.Invoke(tb.Text, new EventArgs());
                    Items[SelectedIndex] = tb.Text;
                    e.Handled = true;
                    // Disposing moves focus away: LostFocus is detached first so BoxLostFocus
                    // does not commit the text a second time on the disposed box.
                    tb.LostFocus -= BoxLostFocus;
                    tb.Dispose();
                    return;
                case Keys.Escape:
                    e.Handled = true;
                    // Escape disposes without touching the item; LostFocus is detached first so
                    // disposal cannot commit the text.
                    tb.LostFocus -= BoxLostFocus;
                    tb.Dispose();
                    break;
            }
        }
    }
}
