/*
 * Supplies paging event data and a self-painting tab control whose repaint fills it white and
 * draws a grey left, right and bottom border, logging a warning when drawing throws.
 */
#region

using System;
using System.Drawing;
using System.Windows.Forms;
using RENNOTIA.Log;

#endregion

namespace Melrorix.MyControl
{
    public class PageArgs : EventArgs
    {
        public int PageIndex { get; set; }

        public int StartRecordIndex { get; set; }

        public int RecordCount { get; set; }
    }

    public class MyTabControl : TabControl
    {
        public MyTabControl()
        {
            SetStyles();
        }

        /// <summary>
        /// 设置控件样式
        /// </summary>
        private void SetStyles()
        {
            // UserPaint hands all drawing to OnPaint, OptimizedDoubleBuffer with
            // AllPaintingInWmPaint avoids flicker, and ResizeRedraw repaints the whole area after
            // each resize.
            SetStyle(
                ControlStyles.UserPaint | ControlStyles.ResizeRedraw | ControlStyles.SupportsTransparentBackColor |
                ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
            UpdateStyles();
        }

        protected override void OnPaint(PaintEventArgs pe)
        {
            try
            {
                // base.OnPaint is never called, so handlers attached to the Paint event do not
                // run.
                pe.Graphics.FillRectangle(Brushes.White, 0, 0, Width, Height);
                
                using (var p = new Pen(Color.FromArgb(154,177,193)))
                {
                    pe.Graphics.DrawLine(p, 0, 0, 0, Height);
                }
                using (var p = new Pen(Color.FromArgb(154, 177, 193)))
                {
                    // Right and bottom lines use Width - 1 and Height - 1 so they land on the last
                    // visible pixel; no top line is drawn.
                    pe.Graphics.DrawLine(p, Width - 1, 0, Width - 1, Height - 1);
                }
                using (var p = new Pen(Color.FromArgb(154, 177, 193)))
                {
                    pe.Graphics.DrawLine(p, 0, Height - 1, Width - 1, Height - 1);
                }
                
            }
            catch (Exception ex)
            {
                MyLog.Windows.Print.Warn(Name + " 绘制错误:", ex);
            }
        }
    }
}
