/*
 * Draws a tab-style button by hand: a coloured strip along the bottom edge, a body styled by the
 * button's State, optional side borders and centred text. OnPaint raises AfterPaint and then calls
 * PaintBar, which does all the drawing on the PaintEventArgs graphics. State, BottomColor and
 * BorderAnchor come from TabControlButton and pick what is drawn. Any exception during drawing is
 * logged as a warning and swallowed, so the button simply stays partly drawn.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using RENNOTIA.Log;

namespace Melrorix.MyControl.MyControl
{
    /// <summary>
    /// Button whose whole look is produced by PaintBar in place of default rendering.
    /// </summary>
    public class UpLoadTabButton : TabControlButton
    {
        #region 事件
        /// <summary>
        /// 控件绘制完毕触发
        /// </summary>
        public event EventHandler AfterPaint;
        #endregion
        #region 功能方法

        /// <summary>
        /// 绘制内收条
        /// </summary>
        public void PaintBar(PaintEventArgs pe)
        {
            try
            {

                // Height in pixels of the bottom strip; the body of every state ends above it,
                // e.g. Height 30 leaves the body at y 0–23 and the strip from y 24.
                int bottomHeight = 6;

                // Centres the text by measuring it, e.g. Width 100 and text width 40 give left =
                // 30; the same offsets are reused for the shadow and the main text.
                float left = (this.Width - pe.Graphics.MeasureString(this.Text, this.Font).Width) / 2;
                float top = (this.Height - pe.Graphics.MeasureString(this.Text, this.Font).Height) / 2;


                using (SolidBrush br = new SolidBrush(this.BottomColor))
                {
                    // The rectangle's height runs past the control's bottom edge, but the graphics
                    // clip it, so the strip fills exactly the last six rows.
                    pe.Graphics.FillRectangle(br, new Rectangle(0, this.Height - bottomHeight, this.Width, this.Height));
                }
                switch (this.State)
                {
                    case TabControlButtonState.UP:
                        using (Pen lightGrayPen = new Pen(Color.FromArgb(154, 177, 193)))
                        {
                            pe.Graphics.DrawLine(lightGrayPen, 0, 0, this.Width, 0);
                        }

                        // The brush's own start and end colours are placeholders;
                        // InterpolationColors set below replaces them with a three-stop vertical
                        // gradient.
                        using (LinearGradientBrush linBrush = new LinearGradientBrush(new Rectangle(0, 1, this.Width, this.Height - bottomHeight)
                                                                                     , Color.Red, Color.Red, LinearGradientMode.Vertical))
                        {
                            ColorBlend blend = new ColorBlend();
                            blend.Colors = new Color[] { ColorTranslator.FromHtml("#fefeff"), ColorTranslator.FromHtml("#ecf3f7"), ColorTranslator.FromHtml("#f4f7fa") };
                            blend.Positions = new float[] { 0.0f, 0.6f, 1f };
                            linBrush.InterpolationColors = blend;
                            // One pixel shorter than the brush rectangle so the gradient stops
                            // just above the separator line drawn next.
                            pe.Graphics.FillRectangle(linBrush, new Rectangle(0, 1, this.Width, this.Height - bottomHeight - 1));
                        }

                        using (Pen darkGrayPen = new Pen(ColorTranslator.FromHtml("#9ab1c1")))
                        {
                            pe.Graphics.DrawLine(darkGrayPen, 0, this.Height - bottomHeight - 1, this.Width, this.Height - bottomHeight - 1);

                        }
                        break;
                    case TabControlButtonState.MouseEnter:
                        using (SolidBrush lightBlure = new SolidBrush(ColorTranslator.FromHtml("#1885d1")))
                        {
                            pe.Graphics.FillRectangle(lightBlure, 0, 0, this.Width, this.Height - bottomHeight);
                        }

                        using (SolidBrush lightBlureText = new SolidBrush(ColorTranslator.FromHtml("#326ca1")))
                        {
                            // Shadow copy of the text, one pixel up and left; the main text drawn
                            // at the end of the method lands over it.
                            pe.Graphics.DrawString(this.Text, this.Font, lightBlureText, new PointF(left - 1, top - 1));
                        }

                        break;
                    case TabControlButtonState.DOWN:
                        using (SolidBrush lightBlure = new SolidBrush(ColorTranslator.FromHtml("#1885d1")))
                        {
                            pe.Graphics.FillRectangle(lightBlure, 0, 0, this.Width, this.Height - bottomHeight);
                        }
                        using (SolidBrush lightBlureBack = new SolidBrush(ColorTranslator.FromHtml("#b0d1ea")))
                        {
                            // Lighter outer triangle, 12 pixels wide, pointing down from the body
                            // into the bottom strip and reaching the control's last row.
                            Point[] backPoints = { new Point(this.Width / 2 - 6, this.Height - bottomHeight), new Point(this.Width / 2 + 6, this.Height - bottomHeight), new Point(this.Width / 2, this.Height) };
                            pe.Graphics.FillPolygon(lightBlureBack, backPoints);
                        }

                        using (SolidBrush lightBlureDown = new SolidBrush(ColorTranslator.FromHtml("#127dcb")))
                        {
                            // Darker inner triangle, 10 pixels wide with its tip one pixel higher,
                            // leaving a one-pixel light rim around it.
                            Point[] downPoints = { new Point(this.Width / 2 - 5, this.Height - bottomHeight), new Point(this.Width / 2 + 5, this.Height - bottomHeight), new Point(this.Width / 2, this.Height - 1) };
                            pe.Graphics.FillPolygon(lightBlureDown, downPoints);
                        }
                        using (SolidBrush lightBlureText = new SolidBrush(ColorTranslator.FromHtml("#326ca1")))
                        {
                            pe.Graphics.DrawString(this.Text, this.Font, lightBlureText, new PointF(left - 1, top - 1));
                        }

                        break;
                }

                //绘制左右边距
                if ((this.BorderAnchor & AnchorStyles.Right) > 0)
                {
                    using (Pen darkGrayPen = new Pen(ColorTranslator.FromHtml("#bad4e6")))
                    {
                        pe.Graphics.DrawLine(darkGrayPen, this.Width - 1, 0, this.Width - 1, this.Height - bottomHeight - 1);
                    }
                }
                if ((this.BorderAnchor & AnchorStyles.Left) > 0)
                {
                    using (Pen darkGrayPen = new Pen(ColorTranslator.FromHtml("#bad4e6")))
                    {
                        pe.Graphics.DrawLine(darkGrayPen, 0, 0, 0, this.Height);
                    }
                }
                // Main text is drawn last so it sits on top of every state's background; a
                // disabled button uses gray in place of ForeColor.
                if (this.Enabled)
                {
                    using (SolidBrush leftPanelText = new SolidBrush(this.ForeColor))
                    {
                        pe.Graphics.DrawString(this.Text, this.Font, leftPanelText, new PointF(left, top));
                    }
                }
                else
                {
                    using (SolidBrush leftPanelText = new SolidBrush(Color.Gray))
                    {
                        pe.Graphics.DrawString(this.Text, this.Font, leftPanelText, new PointF(left, top));
                    }
                }
            }
            catch (Exception ex)
            {

                // The error is logged with the control's Name and not rethrown, so a failing paint
                // does not bring down the form.
                MyLog.Windows.Print.Warn(this.Name + " 绘制错误:", ex);
            }
        }
        #endregion
        #region 重写方法
        /// <summary>
        /// 重写画图
        /// </summary>
        protected override void OnPaint(PaintEventArgs pe)
        {
            // AfterPaint is raised before PaintBar, so whatever its handlers draw on the same
            // graphics can be covered by the bar painted afterwards.
            if (AfterPaint != null)
            {
                AfterPaint(this, pe);
            }
            PaintBar(pe);
        }
        #endregion
    }
}
