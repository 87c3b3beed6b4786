/*
 * Draws a header strip with a vertical gradient background whose top corners are rounded, an
 * optional logo at the left, the title vertically centred beside it, and a one-pixel splitter line
 * along the bottom. OnPaint draws these layers in that order and hands the rounded background to
 * OnPaintFillTitle. Any paint exception is logged as a warning instead of being thrown. The
 * splitter pen lives as long as the control and is released in Dispose. Only setting Title
 * repaints at once; changes to the other properties show at the next paint.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using RENNOTIA.Common;
using RENNOTIA.Log;

namespace Melrorix.MyControl.MyControl
{
    public class Header1 : Control
    {
        private string _title;

        private Image _logo;

        /// <summary>
        /// Width and height of the ellipse box used for each rounded top corner.
        /// </summary>
        private int _arcWidth = 6;

        private int _arcHeight = 6;

        /// <summary>
        /// Side of the square logo box; it also places the title, whose x is IconSize + 18, so with
        /// 24 the text starts at x 42.
        /// </summary>
        private int _iconSize = 24;

        private Pen pen = new Pen(MyColor.FormHeaderSplitter);

        public Header1()
        {
            this.SetStyle(ControlStyles.UserPaint
                | ControlStyles.ResizeRedraw
                | ControlStyles.SupportsTransparentBackColor
                | ControlStyles.DoubleBuffer, true);

            this.SetStyle(ControlStyles.Opaque, false);
        }

        public string Title
        {
            get { return _title; }
            set 
            {
                this._title = value;
                // Refresh repaints at once, so a new title is visible without waiting for another
                // paint.
                this.Refresh();
            }
        }

        public Image Logo
        {
            get { return _logo; }
            set { _logo = value; }
        }

        public int ArcWidth
        {
            get { return _arcWidth; }
            set { _arcWidth = value; }
        }

        public int ArcHeight
        {
            get { return _arcHeight; }
            set { _arcHeight = value; }
        }

        public int IconSize
        {
            get { return _iconSize; }
            set { _iconSize = value; }
        }

        protected override void OnPaint(PaintEventArgs pe)
        {
            try
            {
                base.OnPaint(pe);

                using (LinearGradientBrush fillbrush = new LinearGradientBrush(new Rectangle(
                    0, 0, Width, Height)
                    , MyColor.FormHeaderNorth, MyColor.FormHeaderSouth, LinearGradientMode.Vertical))
                {
                    this.OnPaintFillTitle(pe, fillbrush, Height, _arcWidth, _arcHeight); //绘制背景
                }

                if (_logo != null)
                {
                    // The logo is scaled into the square and centred vertically: Height 30 and
                    // IconSize 24 give a top of (30 - 24) / 2 = 3.
                    pe.Graphics.DrawImage(_logo, new Rectangle(5, (Height - _iconSize) / 2, _iconSize, _iconSize));
                }

                using (SolidBrush fillbrush_forecolor = new SolidBrush(MyColor.FormHeaderForeColor))
                {
                    // The y value centres the measured text: Height 30 and a text height of 14
                    // give y 8.
                    pe.Graphics.DrawString(this.Title, this.Font, fillbrush_forecolor,
                       new PointF(_iconSize + 18, (Height - pe.Graphics.MeasureString(this.Title, this.Font).Height) / 2));
                }

                // Height - 1 keeps the splitter on the last visible pixel row.
                pe.Graphics.DrawLine(pen, 0, Height - 1, Width, Height - 1);
            }
            catch (System.Exception ex)
            {
                MyLog.Windows.Print.Warn(this.Name + " 绘制错误:", ex);
            }
        }

        private void OnPaintFillTitle(PaintEventArgs pe, Brush brush, int height, int arcWidth, int arcHeight)
        {
            using(GraphicsPath path =new GraphicsPath())
            {
                // Corner boxes start at -1 so the fill reaches the top and left edges; the 180 and
                // 270 sweeps round only the two top corners.
                path.AddArc(new Rectangle(-1, -1, arcWidth, arcHeight), 180, 90);
                path.AddArc(new Rectangle(Width - arcWidth - 1, -1, arcWidth, arcHeight), 270, 90);
                // The bottom is a straight edge at the passed height; CloseFigure joins it back to
                // the start of the first arc.
                path.AddLine(Width - 1, height, 0, height);
                path.CloseFigure();

                pe.Graphics.FillPath(brush, path);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                pen.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
