/*
 * A self-drawn title strip. It fills a vertical gradient whose top corners are rounded and bottom
 * corners square. On that it draws an optional logo, then the title text centered vertically, then
 * a one-pixel splitter line along the bottom edge. Colors come from MyColor. Any exception during
 * painting is logged as a warning and the rest of that paint is skipped. Only the Title setter
 * forces a repaint; changes to Logo, ArcWidth, ArcHeight or IconSize show up on the next paint.
 */
using System;
using System.Drawing;
using RENNOTIA.Common;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using RENNOTIA.Log;

namespace Melrorix.MyControl.MyControl
{
    public class Header1 : System.Windows.Forms.Control
    {
        private string _title;
        private Image _logo;
        private int _arcWidth = 6;
        private int _arcHeight = 6;
        /// <summary>
        /// Side length of the square logo, which also sets the text's start x. DialogHeader sets it
        /// to 0.
        /// </summary>
        private int _iconSize = 24;

        public Header1()
        {
            // UserPaint with DoubleBuffer lets the control draw itself without flicker.
            // ResizeRedraw repaints the whole control on resize, so the gradient and arcs are
            // rebuilt for the new size.
            SetStyle(ControlStyles.UserPaint | ControlStyles.ResizeRedraw
                | ControlStyles.SupportsTransparentBackColor | ControlStyles.DoubleBuffer, true);
            SetStyle(ControlStyles.Opaque, false);
        }

        public string Title
        {
            get { return _title; }
            set
            {
                _title = value;
                // Refresh repaints synchronously, so a new title shows at once.
                Refresh();
            }
        }

        public Image Logo
        {
            get { return _logo; }
            set
            {
                // Does not repaint; a new logo appears on the next paint.
                _logo = value;
            }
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
                using (LinearGradientBrush lgb =
                            new LinearGradientBrush(new Rectangle(0, 0, Width, Height),
                            MyColor.FormHeaderNorth,
                            MyColor.FormHeaderSouth,
                            LinearGradientMode.Vertical))
                {
                    // The rounded background is filled first, so the logo, text and line drawn
                    // after it sit on top.
                    OnPaintFillTitle(pe, lgb, Height, _arcWidth, _arcHeight);
                }

                //绘制标题栏图标
                if (_logo != null)
                {
                    
                    // The logo sits 5 px from the left edge and is centered vertically. With
                    // Height 30 and IconSize 24 it is drawn at y=3.
                    pe.Graphics.DrawImage(_logo, new Rectangle(5, (Height - _iconSize) / 2, _iconSize, _iconSize));
                }

                //绘制标题栏文字
                using (SolidBrush brush = new SolidBrush(MyColor.FormHeaderForeColor))
                {
                    // The text starts at IconSize + 18, so with IconSize 0 it begins at x = 18.
                    // Its vertical position is measured from Title.
                    pe.Graphics.DrawString(Title, Font, brush,
                    new PointF(_iconSize + 18, (Height - pe.Graphics.MeasureString(Title, Font).Height) / 2));
                }

                //绘制底纹
                pe.Graphics.DrawLine(pen, 0, Height - 1, Width, Height - 1);
            }
            catch(Exception ex)
            {
                // Logs the control's Name with the exception.
                MyLog.Windows.Print.Warn(Name + " 绘制错误:", ex);
            }

        }

        /// <summary>
        /// 填充标题栏
        /// </summary>
        /// <param name="pe"></param>
        /// <param name="brush"></param>
        /// <param name="height"></param>
        /// <param name="arcWidth"></param>
        /// <param name="arcHeight"></param>
        private void OnPaintFillTitle(PaintEventArgs pe, Brush brush, int height, int arcWidth, int arcHeight)
        {
            // Two quarter arcs round the top-left and top-right corners; a straight line across
            // the bottom and CloseFigure square off the lower corners. Starting at -1 pushes the
            // arcs one pixel past the top and left edges, so the fill covers the first row and
            // column.
            using (GraphicsPath path = new GraphicsPath())
            {
                path.AddArc(new Rectangle(-1, -1, arcWidth, arcHeight), 180, 90);
                path.AddArc(new Rectangle(Width - arcWidth - 1, -1, arcWidth, arcHeight), 270, 90);
                path.AddLine(Width - 1, height, 0, height);
                path.CloseFigure();
                pe.Graphics.FillPath(brush, path);
            }
        }
        /// <summary>
        /// Created once by the field initializer and reused on every paint for the bottom line.
        /// </summary>
        Pen pen = new Pen(MyColor.FormHeaderSplitter);
    }
   
}
