/*
 * Draws a tab button face by hand for the UP, MouseEnter and DOWN states above a 6-pixel bottom
 * strip, with optional left and right borders and centred text. OnPaint raises the AfterPaint
 * event and then calls PaintBar, which reads State, BorderAnchor, BottomColor, Text and Font
 * inherited from TabControlButton. AfterPaint subscriptions are swapped in with a
 * compare-and-exchange loop, so concurrent adds and removes do not lose each other's changes.
 */
using System;
using RENNOTIA.Model;
using RENNOTIA.Bll;
using RENNOTIA.Log;
using System.Windows.Forms;
using System.Drawing;
using System.Collections.Generic;
using System.Resources;
using RENNOTIA.Common;
using System.Drawing.Drawing2D;
using System.Threading;

namespace Melrorix.MyControl.MyControl
{
    public class UpLoadTabButton : TabControlButton
    {

        //自定义触发事件
        private EventHandler AfterPaintHandel;
        public event EventHandler AfterPaint
        {
            add
            {
                EventHandler handler2;
                EventHandler afterPaintHandel = this.AfterPaintHandel;
                do
                {
                    handler2 = afterPaintHandel;
                    EventHandler handler3 = (EventHandler)Delegate.Combine(handler2, value);
                    // The combined delegate is stored only if the field still holds the value read
                    // before; if another thread changed it meanwhile, the loop retries with the
                    // newer value.
                    afterPaintHandel = Interlocked.CompareExchange<EventHandler>(ref this.AfterPaintHandel, handler3, handler2);
                }
                while (afterPaintHandel != handler2);
            }
            remove
            {
                EventHandler handler2;
                EventHandler afterPaintHandel = this.AfterPaintHandel;
                do
                {
                    handler2 = afterPaintHandel;
                    // Same retry loop as add; removing a handler that was never added leaves the
                    // delegate unchanged.
                    EventHandler handler3 = (EventHandler)Delegate.Remove(handler2, value);
                    afterPaintHandel = Interlocked.CompareExchange<EventHandler>(ref this.AfterPaintHandel, handler3, handler2);
                }
                while (afterPaintHandel != handler2);
            }
        }

        
        /// <summary>
        /// 绘制底栏的效果
        /// </summary>
        /// <param name="pe"></param>
        public void PaintBar(PaintEventArgs pe)
        {
            // Errors are logged as warnings with the control's Name and not rethrown, so a failed
            // paint leaves a partial image.
            try
            {
                // Height in pixels of the bottom strip; each state's drawing stays above this
                // strip or inside it.
                int barHeight = 6;

              

                // Centres the text: with Width 100 and a measured text width of 40, x = (100 - 40)
                // / 2 = 30; y comes from the heights the same way.
                float x = (Width - pe.Graphics.MeasureString(Text, Font).Width) / 2;
                float y = (Height - pe.Graphics.MeasureString(Text, Font).Height) / 2;
                using (SolidBrush bottomBrush = new SolidBrush(BottomColor))
                {
                    // The strip starts at Height - 6 and is filled with BottomColor in every
                    // state, before any state-specific drawing.
                    pe.Graphics.FillRectangle(bottomBrush, new Rectangle(0, Height - barHeight, Width, Height));//绘制底部背景
                }
              
                // A State other than these three draws nothing above the strip, only the borders
                // and the text.
                switch (State)
                {
                    case TabControlButtonState.UP:
                        #region
                        using (Pen topPen = new Pen(Color.FromArgb(154, 177, 193)))
                        {
                            pe.Graphics.DrawLine(topPen, 0, 0, Width, 0);
                        }
                        // The Red endpoints are overridden by InterpolationColors, a three-stop
                        // vertical blend at 0, 60% and 100% of the rectangle's height.
                        using (LinearGradientBrush lgb1 = new LinearGradientBrush(new Rectangle(0, 1, Width, Height - barHeight), Color.Red, Color.Red, LinearGradientMode.Vertical))
                        {
                            ColorBlend cb1 = new ColorBlend();

                            cb1.Colors = new Color[] { ColorTranslator.FromHtml("#fefeff"), ColorTranslator.FromHtml("#ecf3f7"), ColorTranslator.FromHtml("#f4f7fa") };
                            cb1.Positions = new float[] { 0, 0.6f, 1f };
                            lgb1.InterpolationColors = cb1;
                            pe.Graphics.FillRectangle(lgb1, new Rectangle(0, 1, Width, Height - barHeight - 1));
                        }
                        using (Pen bottomPen = new Pen(ColorTranslator.FromHtml("#9ab1c1")))
                        {
                            pe.Graphics.DrawLine(bottomPen, 0, Height - barHeight-1, Width, Height - barHeight-1);
                        }
                        #endregion
                        break;
                    case TabControlButtonState.MouseEnter:
                        #region
                        using (SolidBrush fillBrush = new SolidBrush(ColorTranslator.FromHtml("#1885d1")))
                        {
                            pe.Graphics.FillRectangle(fillBrush, 0, 0, Width, Height - barHeight);
                        }
                        using (SolidBrush shadowBrush = new SolidBrush(ColorTranslator.FromHtml("#326ca1")))
                        {
                            // Shadow copy of the text one pixel up and left; the real text is
                            // drawn at (x, y) at the end, so it lies on top.
                            pe.Graphics.DrawString(Text, Font, shadowBrush, new PointF(x - 1, y - 1));
                        }
                        #endregion
                        break;
                    case TabControlButtonState.DOWN:
                        #region
                        using (SolidBrush fillBrush = new SolidBrush(ColorTranslator.FromHtml("#1885d1")))
                        {
                            pe.Graphics.FillRectangle(fillBrush, 0, 0, Width, Height - barHeight);
                        }

                        using (SolidBrush outerBrush = new SolidBrush(ColorTranslator.FromHtml("#b0d1ea")))
                        {
                            // Outer triangle: base 12 pixels wide, centred on the top of the
                            // strip, tip on the bottom edge; Width 100 puts the base at 44 and 56
                            // and the tip at 50.
                            pe.Graphics.FillPolygon(outerBrush,
                                new Point[] { new Point(Width / 2 - 6, Height - barHeight), new Point(Width / 2 + 6, Height - barHeight), new Point(Width / 2, Height) });
                        }

                        using (SolidBrush innerBrush = new SolidBrush(ColorTranslator.FromHtml("#127dcb")))
                        {
                            // The inner triangle is two pixels narrower and one pixel shorter,
                            // leaving a one-pixel rim of the outer colour.
                            pe.Graphics.FillPolygon(innerBrush,
                                new Point[] { new Point(Width / 2 - 5, Height - barHeight), new Point(Width / 2 + 5, Height - barHeight), new Point(Width / 2, Height - 1) });
                        }
                        using (SolidBrush shadowBrush = new SolidBrush(ColorTranslator.FromHtml("#326ca1")))
                        {
                            pe.Graphics.DrawString(Text, Font, shadowBrush, new PointF(x - 1, y - 1));
                        }
                        #endregion
                        break;
                }
                //绘制左右边框
                if ((BorderAnchor & AnchorStyles.Right) > 0)
                {
                    // BorderAnchor is tested as flags, so each side is drawn only when its bit is
                    // set; the right border stops above the strip, the left runs the full height.
                    using (Pen borderPen = new Pen(ColorTranslator.FromHtml("#bad4e6")))
                    {
                        pe.Graphics.DrawLine(borderPen, Width - 1, 0, Width - 1, Height - barHeight - 1);
                    }
                }
                if ((BorderAnchor & AnchorStyles.Left) > 0)
                {
                    using (Pen borderPen = new Pen(ColorTranslator.FromHtml("#bad4e6")))
                    {
                        pe.Graphics.DrawLine(borderPen, 0, 0, 0, Height);
                    }
                }

                // Disabled buttons get gray text instead of ForeColor; the shadow text from
                // MouseEnter or DOWN is still drawn under it.
                if (this.Enabled)
                {
                    //绘制文字
                    using (SolidBrush textBrush = new SolidBrush(ForeColor))
                    {
                        pe.Graphics.DrawString(Text, Font, textBrush, new PointF(x, y));
                    }
                }
                else
                {
                    using (SolidBrush textBrush = new SolidBrush(Color.Gray))
                    {
                        pe.Graphics.DrawString(Text, Font, textBrush, new PointF(x, y));
                    }
                }
               
                
            }

            catch (Exception ex)
            {
                ((MyLogParent)MyLog.Windows).Print.Warn(Name+" 绘制错误:", ex);
            }
        }

 

        /// <summary>
        /// Subscribers run before PaintBar, so anything they draw on pe.Graphics can be covered by
        /// the bar and text.
        /// </summary>
        protected override void OnPaint(PaintEventArgs pe)
        {
            if (AfterPaintHandel != null)
            {
                AfterPaintHandel(this, pe);
            }
            PaintBar(pe);
        }
    }
}
