/*
 * Paints a WinForms bar with a light line on top, a vertical gradient fill below it, and four
 * one-pixel lines along the bottom edge. All drawing happens in OnPaint: each pen or brush is
 * disposed right after use, and any painting exception is logged as a warning instead of being
 * thrown.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Melrorix.MyControl.MyControl
{
    public class MenuBar : Control
    {
        public MenuBar()
            : base()
        {           
            //设置样式
            SetStyle(ControlStyles.UserPaint
                  | ControlStyles.ResizeRedraw
                  | ControlStyles.SupportsTransparentBackColor
                  | ControlStyles.DoubleBuffer
                  , true);
            // With Opaque off, the background is painted before OnPaint, so a transparent
            // BackColor can show through.
            SetStyle(ControlStyles.Opaque, false);
        }  


        protected override void OnPaint(PaintEventArgs pe)
        {
            try
            {
                base.OnPaint(pe);

                #region 画单边
                using (Pen pe1 = new Pen(ColorTranslator.FromHtml("#e6f0f6")))
                {
                    // Row 0 only; the fill starts at row 1.
                    pe.Graphics.DrawLine(pe1, 0, 0, this.Width, 0);
                }
                #endregion

                #region 画填充
                // With Height 30, the fill covers rows 1–25 and leaves rows 26–29 for the bottom
                // lines. A Height of 4 gives a zero-height brush rectangle, which
                // LinearGradientBrush rejects, and the catch below logs it.
                using (LinearGradientBrush b1 = new LinearGradientBrush(new Rectangle(0, 1, this.Width, this.Height - 4),
                    ColorTranslator.FromHtml("#c7d7e8"), ColorTranslator.FromHtml("#aac2dd"), LinearGradientMode.Vertical))
                {
                    pe.Graphics.FillRectangle(b1, new Rectangle(0, 1, this.Width, this.Height - 5));
                }
                #endregion

                #region 画单边
                using (Pen pe2 = new Pen(ColorTranslator.FromHtml("#829bae")))
                {
                    // The four bottom lines fill rows Height-4 to Height-1, one row each.
                    pe.Graphics.DrawLine(pe2, 0, this.Height - 4, this.Width, this.Height - 4);
                }
                #endregion

                #region 画单边
                using (Pen pe3 = new Pen(ColorTranslator.FromHtml("#a9b1b9")))
                {
                    pe.Graphics.DrawLine(pe3, 0, this.Height - 3, this.Width, this.Height - 3);
                }
                #endregion

                #region 画单边
                using (Pen pe4 = new Pen(ColorTranslator.FromHtml("#c5d1db")))
                {
                    pe.Graphics.DrawLine(pe4, 0, this.Height - 2, this.Width, this.Height - 2);
                }
                #endregion

                #region 画单边
                using (Pen pe5 = new Pen(ColorTranslator.FromHtml("#dfeaf1")))
                {
                    pe.Graphics.DrawLine(pe5, 0, this.Height - 1, this.Width, this.Height - 1);
                }
                #endregion
            }
            catch (Exception myEx)
            {
                // Once an exception is caught, the lines not yet drawn are skipped for this paint.
                RENNOTIA.Log.MyLog.Windows.Print.Warn(this.Name + " 绘制错误:", myEx);
            }
        }
    }
}
