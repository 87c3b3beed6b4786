/*
 * Draws a tab-strip button entirely in OnPaint: a bottom strip, a top border line, a background
 * that depends on State, side and bottom borders chosen by the BorderAnchor flags, and centred
 * text that turns gray when the control is disabled. Mouse events move State between UP and
 * MouseEnter only: hovering lights an UP button, and leaving restores UP only from the hover
 * state, so a DOWN button stays DOWN through enter and leave. Setting State repaints at once,
 * while the other properties take effect on the next paint.
 */
#region using

using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using RENNOTIA.Common;
using RENNOTIA.Log;

#endregion

namespace Melrorix.MyControl.MyControl
{
    public class TabControlButton : Control
    {
        /// <summary>
        /// Matches the DefaultValue attribute on BottomColor, so the designer treats this colour as
        /// the default and does not serialise it.
        /// </summary>
        private Color _bottomColor = Color.FromArgb(217, 231, 242);
        private AnchorStyles _borderAnchor;
        private TabControlButtonState _state;

        public TabControlButton()
        {
            // A pixel-unit font keeps the text 13 pixels tall regardless of screen DPI.
            Font = new Font("宋体", 13, FontStyle.Regular, GraphicsUnit.Pixel);
            MouseEnter += TabControlButton_MouseEnter;
            MouseLeave += TabControlButton_MouseLeave;
        }

        private void TabControlButton_MouseLeave(object sender, EventArgs e)
        {
            // Only the hover state falls back to UP, so a DOWN button keeps its state when the
            // mouse leaves.
            if (State == TabControlButtonState.MouseEnter)
            {
                State = TabControlButtonState.UP;
            }
        }

        private void TabControlButton_MouseEnter(object sender, EventArgs e)
        {
            // Only an UP button gets the hover look; DOWN is left alone.
            if (State == TabControlButtonState.UP)
            {
                State = TabControlButtonState.MouseEnter;
            }
        }

        public AnchorStyles BorderAnchor
        {
            get { return _borderAnchor; }
            set { _borderAnchor = value; }
        }

        public TabControlButtonState State
        {
            get { return _state; }
            set
            {
                _state = value;
                // Refresh invalidates and repaints synchronously, so each state change appears
                // immediately.
                Refresh();
            }
        }

        [DefaultValue(typeof (Color), "217, 231, 242")]
        public Color BottomColor
        {
            get { return _bottomColor; }
            // No repaint happens here; the new colour appears on the next paint.
            set { _bottomColor = value; }
        }

        protected override void OnPaint(PaintEventArgs pe)
        {
            try
            {
                base.OnPaint(pe);

                // The bottom strip, the state background heights and the bottom border all
                // subtract depth from Height.
                int depth = 0;
                float drawed_x, drawed_y;
                // Centres the text; for example a Width of 80 and a measured text width of 40 give
                // x = 20.
                drawed_x = (Width - pe.Graphics.MeasureString(Text, Font).Width)/2;
                drawed_y = (Height - pe.Graphics.MeasureString(Text, Font).Height)/2;

                using (var brush = new SolidBrush(_bottomColor))
                {
                    pe.Graphics.FillRectangle(brush, new Rectangle(0, Height - depth, Width, Height));
                }
                using (var pen = new Pen(ColorTranslator.FromHtml("#bad4e6")))
                {
                    // The state backgrounds below start at y = 1, so this top border at y = 0 is
                    // never painted over.
                    pe.Graphics.DrawLine(pen, 0, 0, Width, 0);
                }

                switch (_state)
                {
                    case TabControlButtonState.UP:
                        using (
                            var lgb = new LinearGradientBrush(new Rectangle(0, 1, Width, Height - depth),
                                                              Color.Red,
                                                              Color.Red, LinearGradientMode.Vertical))
                        {
                            // Setting InterpolationColors replaces the two Red end colours from
                            // the constructor; all three stops use the same colour, so the fill
                            // comes out uniform. The positions run from 0 to 1 as a ColorBlend
                            // requires.
                            var cb = new ColorBlend();
                            cb.Colors = new[]
                                {
                                    ColorTranslator.FromHtml("#f2faff"),
                                    ColorTranslator.FromHtml("#f2faff"),
                                    ColorTranslator.FromHtml("#f2faff")
                                };
                            cb.Positions = new[] {0, 0.6f, 1};
                            lgb.InterpolationColors = cb;
                            pe.Graphics.FillRectangle(lgb, new Rectangle(0, 1, Width, Height - depth));
                        }
                        ForeColor = SystemColors.ControlText;
                        break;

                    case TabControlButtonState.MouseEnter:
                    case TabControlButtonState.DOWN:
                        // Both gradient ends are the same colour, so the fill is solid even though
                        // the brush rectangle is only 5 pixels tall and repeats down the height.
                        using (
                            var lgb = new LinearGradientBrush(new Rectangle(0, 1, Width, 5), MyColor.RibbonMenuBackground,
                                                              MyColor.RibbonMenuBackground, LinearGradientMode.Vertical))
                        {
                            pe.Graphics.FillRectangle(lgb, 0, 1, Width, Height - depth - 1);
                        }
                        ForeColor = Color.Black;
                        // A white highlight on the right edge for hover and pressed states; a
                        // Right border drawn later paints over it.
                        using (var whitePen = new Pen(Brushes.White))
                        {
                            pe.Graphics.DrawLine(whitePen, new Point(Width - 1, 1),
                                                 new Point(Width - 1, Height - 1));
                        }
                        break;
                }
                // Each border is tested as a separate flag, so any combination of Left, Right and
                // Bottom can be drawn together.
                if ((_borderAnchor & AnchorStyles.Right) > 0)
                {
                    using (var br = new Pen(ColorTranslator.FromHtml("#bad4e6")))
                    {
                        pe.Graphics.DrawLine(br, Width - 1, 0, Width - 1, Height - depth - 1);
                    }
                }
                if ((_borderAnchor & AnchorStyles.Left) > 0)
                {
                    using (var br = new Pen(ColorTranslator.FromHtml("#bad4e6")))
                    {
                        pe.Graphics.DrawLine(br, 0, 0, 0, Height);
                    }
                }
                if ((_borderAnchor & AnchorStyles.Bottom) > 0)
                {
                    using (var br = new Pen(ColorTranslator.FromHtml("#bad4e6")))
                    {
                        pe.Graphics.DrawLine(br, 0, Height - depth - 1, Width - 1, Height - depth - 1);
                    }
                }

                // When enabled, the text uses the ForeColor set by the state branch above; when
                // disabled it is always gray, whatever the state.
                if (Enabled)
                {
                    using (var brush = new SolidBrush(ForeColor))
                    {
                        pe.Graphics.DrawString(Text, Font, brush, new PointF(drawed_x, drawed_y));
                    }
                }
                else
                {
                    using (var brush = new SolidBrush(Color.Gray))
                    {
                        pe.Graphics.DrawString(Text, Font, brush, new PointF(drawed_x, drawed_y));
                    }
                }
            }
            catch (Exception ex)
            {
                // A paint failure is logged with the control's Name instead of propagating out of
                // the paint cycle.
                MyLog.Windows.Print.Warn(Name + " 绘制错误:", ex);
            }
        }
    }
}
