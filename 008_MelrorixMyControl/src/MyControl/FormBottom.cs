/*
 * Paints a white panel with a thin outline whose bottom two corners are rounded and whose top
 * corners are square. The corner size comes from ArcWidth and ArcHeight. The brush and pen are
 * created once per instance and freed in Dispose. Drawing errors are logged instead of thrown.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using RENNOTIA.Log;
namespace Melrorix.MyControl.MyControl
{
    public class FormBottom : Control
    {
        /// <summary>
        /// 圆角的弧长
        /// </summary>
        private int _arcWidth = 10;
        /// <summary>
        /// 圆角的弧高
        /// </summary>
        private int _arcHeight = 10;
        private Brush brush = new SolidBrush(Color.White);
        private Pen pen = new Pen(Color.FromArgb(150, 177, 196));
        public FormBottom()
        {
            
        }
        /// <summary>
        /// 获取或设置圆角的弧长
        /// </summary>
        public int ArcWidth
        {
            // Neither size setter repaints; new values show at the next paint.
            get { return _arcWidth; }
            set { _arcWidth = value; }
        }
        /// <summary>
        /// 获取或设置圆角的弧高
        /// </summary>
        public int ArcHeight
        {
            get { return _arcHeight; }
            set { _arcHeight = value; }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                brush.Dispose();
                pen.Dispose();
            }
            base.Dispose(disposing);
        }

        protected override void OnPaint(PaintEventArgs pe)
        {
            base.OnPaint(pe);
            try
            {
                using (GraphicsPath path = new GraphicsPath())
                {
                    // The path runs down the right edge, round the bottom-right corner, along the
                    // bottom row, round the bottom-left corner and up the left edge. Coordinates
                    // stop at Width-1 and Height-1 so the 1 px outline stays inside the client
                    // area. The figure is never closed, so FillPath closes it implicitly for the
                    // fill, but DrawPath leaves the top edge without an outline.
                    path.AddLine(this.Width - 1, 0, this.Width - 1, this.Height - 1 - this._arcHeight);
                    path.AddArc(new Rectangle(this.Width - 1 - this._arcWidth, this.Height - 1 - this._arcHeight, this._arcWidth, this._arcHeight), 0, 90);
                    path.AddLine(this.Width - 1 - this._arcWidth, this.Height - 1, this._arcWidth, this.Height - 1);
                    path.AddArc(new Rectangle(0, this.Height - 1 - this._arcHeight, this._arcWidth, this._arcHeight), 90, 90);
                    path.AddLine(0, this.Height - 1 - this._arcHeight, 0, 0);
                    pe.Graphics.FillPath(brush, path);
                    pe.Graphics.DrawPath(pen, path);
                }
            }
            catch (Exception ex)
            {
                // Logs with the control's name and carries on, so a failed paint leaves the panel
                // blank rather than throwing.
                MyLog.Windows.Print.Warn(this.Name + " 绘制错误:", ex);
            }
        }
    }
}
