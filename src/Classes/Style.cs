/*
 * Provides the app's dark color scheme and a small DPI adjustment for WinForms controls. A static
 * Style class holds the palette. ApplyColorScheme walks a control tree and restyles controls by
 * exact runtime type, using empty marker subclasses such as DarkLabel and DarkCheckBox to tell
 * otherwise identical controls apart. StyleRenderer and StyleColors carry the highlight color into
 * tool strip menus. ApplyDPICorrection shrinks fonts, and nudges track bars, when the screen is
 * not at 96 DPI.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace SolnoVo.Classes
{
    /// <summary>
    /// Passing StyleColors to the base renderer makes selected menu items draw in LightBackColor.
    /// </summary>
    public class StyleRenderer : ToolStripProfessionalRenderer
    {
        public StyleRenderer() : base(new StyleColors())
        {

        }
    }

    /// <summary>
    /// Only the three menu-selection colors are overridden, and all return the same flat color, so
    /// the selection shows no gradient. Every other color comes from the default table.
    /// </summary>
    public class StyleColors : ProfessionalColorTable
    {
        public override Color MenuItemSelected
        {
            get
            {
                return Style.LightBackColor;
            }
        }
        public override Color MenuItemSelectedGradientBegin
        {
            get
            {
                return Style.LightBackColor;
            }
        }
        public override Color MenuItemSelectedGradientEnd
        {
            get
            {
                return Style.LightBackColor;
            }
        }
    }

    /// <summary>
    /// These empty subclasses exist only as type markers. ApplyColorScheme matches exact types, so
    /// a DarkLabel gets different styling from a plain Label.
    /// </summary>
    internal class DarkRadioButton : RadioButton
    {
    }

    internal class LightLabel : Label
    {
    }

    internal class DarkLabel : Label
    {
    }

    internal class DarkCheckBox : CheckBox
    {
    }

    internal class DarkPanel : Panel
    {
        /// <summary>
        /// Stores the border color only. ApplyColorScheme sets it, and this class draws nothing
        /// with it.
        /// </summary>
        private Color colorBorder = Color.Transparent;

        public DarkPanel()
        {
            // UserPaint makes the control paint itself rather than leaving painting to the
            // operating system.
            this.SetStyle(ControlStyles.UserPaint, true);
        }
        public Color BorderColor
        {
            set
            {
                this.colorBorder = value;
            }
            get
            {
                return this.colorBorder;
            }
        }
    }

    internal class PaddingPanel : Panel
    {
    }

    public static class Style
    {
        public static Color ForeColor = Color.White;
        public static Color NormalBackColor = Color.DimGray;
        public static Color LightBackColor = Color.FromArgb(45,158,195);
        public static Color DarkBackColor = Color.FromArgb(47,54,63);
        public static Color SelectBackColor = Color.Gray;
        public static Color ListBackColor = Color.FromArgb(230,230,230);
        public static String Name = null;

        /// <summary>
        /// Recursively gathers descendants first, then direct children, keeping only those whose
        /// exact type equals the given type. Subclasses never match: a Panel query skips DarkPanel,
        /// and a Label query skips LightLabel.
        /// </summary>
        private static IEnumerable<Control> GetControlsByType(Control control, Type type)
        {
            var controls = control.Controls.Cast<Control>();
            return controls.SelectMany(ctrl => GetControlsByType(ctrl, type))
                                      .Concat(controls)
                                      .Where(c => c.GetType() == type);
        }

        /// <summary>
        /// Depth-first walk that adds each child's descendants before the child itself. The root
        /// control is not included.
        /// </summary>
        private static List<Control> GetAllControls(Control form)
        {
            List<Control> allControls =
                new List<Control>();
            foreach (Control control in form.Controls)
            {
                allControls.AddRange(GetAllControls(control));
                allControls.Add(control);
            }
            return allControls;
        }

        /// <summary>
        /// The root gets the normal colors first, then each control group is restyled in turn.
        /// Because matching is by exact type, every subclass needs its own block.
        /// </summary>
        public static void ApplyColorScheme(Control control)
        {
            control.BackColor = NormalBackColor;
            control.ForeColor = ForeColor;

            var buttons = GetControlsByType(control, typeof(Button));
            foreach (Button c in buttons)
            {
                c.FlatStyle = FlatStyle.Flat;
                c.FlatAppearance.BorderSize = 0;
                c.BackColor = DarkBackColor;
                c.ForeColor = ForeColor;
                c.FlatAppearance.MouseDownBackColor = SelectBackColor;
                c.FlatAppearance.MouseOverBackColor = LightBackColor;
            }
            // DarkPanel gets the dark back color here. Its border is set to the normal back color.
            var individualPanels = GetControlsByType(control, typeof(DarkPanel));
            foreach (DarkPanel c in individualPanels)
            {
                c.BorderColor = NormalBackColor;
                c.BackColor = DarkBackColor;
                c.ForeColor = ForeColor;
            }
            // This matches plain Panel only, so DarkPanel and PaddingPanel keep their own styling.
            var panels = GetControlsByType(control, typeof(System.Windows.Forms.Panel));
            foreach (System.Windows.Forms.Panel c in panels)
            {
                c.BackColor = NormalBackColor;
                c.ForeColor = ForeColor;
            }
            var textboxes = GetControlsByType(control, typeof(RichTextBox));
            foreach (RichTextBox c in textboxes)
            {
                c.BackColor = NormalBackColor;
                c.ForeColor = ForeColor;
            }
            var radios = GetControlsByType(control, typeof(DarkRadioButton));
            foreach (DarkRadioButton c in radios)
            {
                c.FlatStyle = FlatStyle.Flat;
                c.FlatAppearance.BorderSize = 0;
                c.FlatAppearance.CheckedBackColor = LightBackColor;
                c.FlatAppearance.MouseDownBackColor = SelectBackColor;
                c.FlatAppearance.MouseOverBackColor = LightBackColor;
                c.BackColor = DarkBackColor;
                c.ForeColor = ForeColor;
            }
            // Only plain Label objects get this ForeColor. LightLabel and DarkLabel have their own
            // blocks below, which set only BackColor.
            var labels = GetControlsByType(control, typeof(System.Windows.Forms.Label));
            foreach (System.Windows.Forms.Label c in labels)
            {
                c.ForeColor = ForeColor;
            }
            var lightLabels = GetControlsByType(control, typeof(LightLabel));
            foreach (LightLabel c in lightLabels)
            {
                c.BackColor = LightBackColor;
            }
            var darkLabels = GetControlsByType(control, typeof(DarkLabel));
            foreach (DarkLabel c in darkLabels)
            {
                c.BackColor = DarkBackColor;
            }
            var checkboxes = GetControlsByType(control, typeof(DarkCheckBox));
            foreach (DarkCheckBox c in checkboxes)
            {
                c.FlatStyle = FlatStyle.Flat;
                c.FlatAppearance.BorderSize = 0;
                c.BackColor = DarkBackColor;
                c.ForeColor = ForeColor;
                c.FlatAppearance.MouseDownBackColor = SelectBackColor;
                c.FlatAppearance.MouseOverBackColor = LightBackColor;
                c.FlatAppearance.CheckedBackColor = LightBackColor;
            }
            var sessionTextBoxes = GetControlsByType(control, typeof(SolnoVo.Controls.SessionTextBox));
            foreach (SolnoVo.Controls.SessionTextBox c in sessionTextBoxes)
            {
                c.BackColor = DarkBackColor;
                c.ForeColor = ForeColor;
            }
            var statusbars = GetControlsByType(control, typeof(StatusStrip));
            foreach (StatusStrip c in statusbars)
            {
                c.BackColor = DarkBackColor;
                c.ForeColor = ForeColor;
            }
            var listBoxes = GetControlsByType(control, typeof(SolnoVo.Controls.ExtendedListBox));
            foreach (SolnoVo.Controls.ExtendedListBox c in listBoxes)
            {
                c.BackColor = DarkBackColor;
                c.ForeColor = ForeColor;
            }
            var trackbars = GetControlsByType(control, typeof(TrackBar));
            foreach (TrackBar c in trackbars)
            {
                c.ForeColor = ForeColor;
            }
        }

        /// <summary>
        /// Uses the control's horizontal DPI to scale every descendant's font, and shift track
        /// bars, back toward a 96 DPI layout.
        /// </summary>
        public static void ApplyDPICorrection(Control control)
        {
            using (Graphics graphics = control.CreateGraphics())
            {
                // At exactly 96 DPI nothing changes.
                if (graphics.DpiX == 96) return;
                var all = GetAllControls(control);
                foreach (Control c in all)
                {
                    if (c.GetType() == typeof(TrackBar))
                    {
                        c.AutoSize = false;
                        // AutoSize is turned off, then the track bar moves left by 96/DPI times
                        // one tenth of its width. At 120 DPI, a 200-pixel-wide bar moves
                        // 0.8*200*0.1 = 16 pixels.
                        c.Location = new Point((int)(c.Location.X-(96/graphics.DpiX*c.Size.Width*0.1)),(c.Location.Y));
                    }
                    // Font size is scaled by 96/DPI, so a 9-point font at 120 DPI becomes 7.2.
                    // Children come before their parents in the list, so each child's font is read
                    // and set before its parent's changes.
                    c.Font = new Font(c.Font.FontFamily, (c.Font.Size*96f) / graphics.DpiX, c.Font.Style, c.Font.Unit);
                }
            }
        }
    }
}
