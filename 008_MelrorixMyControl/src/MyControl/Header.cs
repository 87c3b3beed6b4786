/*
 * Paints a window title bar with a vertical gradient background whose two top corners are rounded,
 * an optional logo vertically centred at the left, the title text after the icon area, and a
 * one-pixel splitter line along the bottom edge. The property setters only store values and do not
 * invalidate, so a change shows on the next repaint, which ResizeRedraw forces on every resize.
 * Any exception raised while painting is caught and logged as a warning. The splitter pen lives as
 * long as the control and is released in Dispose.
 */
#region using

using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using RENNOTIA.Common;
using RENNOTIA.Log;

#endregion

namespace Melrorix.MyControl.MyControl
{
    /// <summary>
    /// 主窗体标题
    /// </summary>
    public class Header : Control
    {
        #region 字段属性

        /// <summary>
        /// Shared by every paint for the bottom splitter line; it is created once and disposed only
        /// in Dispose(true).
        /// </summary>
        private readonly Pen pen = new Pen(MyColor.FormHeaderSplitter);
        private int _arcWidth = 6;
        private int _arcHeight = 6;
        private int _iconSize = 18;
        private Image _logo;
        private string _title;

        #endregion

        #region 构造函数

        public Header()
        {
            // ResizeRedraw repaints the whole surface on resize so the gradient and corner arcs
            // stretch with the new size, and double buffering avoids flicker from the layered
            // drawing below.
            SetStyle(ControlStyles.UserPaint | ControlStyles.ResizeRedraw
                     | ControlStyles.SupportsTransparentBackColor | ControlStyles.DoubleBuffer, true);
            // Turning Opaque off lets the background paint first, so a transparent BackColor shows
            // through the areas cut away by the rounded corners.
            SetStyle(ControlStyles.Opaque, false);
        }

        #endregion

        #region 公共属性

        /// <summary>
        /// 标题
        /// </summary>
        public string Title
        {
            get { return _title; }
            set { _title = value; }
        }

        /// <summary>
        /// 图片
        /// </summary>
        public Image Logo
        {
            get { return _logo; }
            set { _logo = value; }
        }

        /// <summary>
        /// 圆角宽度
        /// </summary>
        public int ArcWidth
        {
            get { return _arcWidth; }
            set { _arcWidth = value; }
        }

        /// <summary>
        /// 圆角高度
        /// </summary>
        public int ArcHeight
        {
            get { return _arcHeight; }
            set { _arcHeight = value; }
        }

        /// <summary>
        /// 图标大小
        /// </summary>
        public int IconSize
        {
            get { return _iconSize; }
            set { _iconSize = value; }
        }

        #endregion

        #region 事件

        protected override void OnPaint(PaintEventArgs pe)
        {
            try
            {
                base.OnPaint(pe);

                //画标题背景图片
                using (var brush = new LinearGradientBrush(new Rectangle(0, 0, Width, Height),
                                                           MyColor.FormHeaderNorth,
                                                           MyColor.FormHeaderSouth, LinearGradientMode.Vertical))
                {
                    // The gradient rectangle covers the full control, so colour runs from the top
                    // colour at y = 0 to the bottom colour at y = Height.
                    OnPaintFillTitle(pe, brush, Height, _arcWidth, _arcHeight);
                }
                //图标
                if (_logo != null)
                {
                    // Centres the icon vertically with a 5-pixel left margin; for example Height
                    // 30 and IconSize 18 give y = (30 - 18) / 2 = 6.
                    pe.Graphics.DrawImage(_logo, new Rectangle(5, (Height - _iconSize)/2, _iconSize, _iconSize));
                }
                //标题字体
                using (var brush = new SolidBrush(MyColor.FormHeaderForeColor))
                {
                    // Text starts at IconSize + 10 whether or not a logo is set; with the default
                    // 18 that is x = 28, just past the icon span of 5 to 23. The measured height
                    // centres the text, then it is nudged 2 pixels down.
                    pe.Graphics.DrawString(Title, Font, brush,
                                           new PointF(IconSize + 10,
                                                      (Height - pe.Graphics.MeasureString(Title, Font).Height)/2 + 2));
                }

                // Height - 1 is the last visible pixel row.
                pe.Graphics.DrawLine(pen, 0, Height - 1, Width, Height - 1);
            }
            catch (Exception ex)
            {
                MyLog.Windows.Print.Warn(Name + " 绘制错误:", ex);
            }
        }

        #endregion

        #region 方法

        /// <summary>
        /// Builds the top-left arc from 180 to 270 degrees and the top-right arc from 270 to 360,
        /// then a line across the bottom, and closing the figure adds both side edges. Each arc box
        /// is arcWidth by arcHeight, so the default 6 by 6 gives a corner radius of 3; the -1
        /// offsets push the top and left edges one pixel outside the control.
        /// </summary>
        private void OnPaintFillTitle(PaintEventArgs pe, Brush brush, int height, int arcWidth, int arcHeight)
        {
            using (var pathTitle = new GraphicsPath())
            {
                pathTitle.AddArc(new Rectangle(-1, -1, arcWidth, arcHeight), 180, 90);
                pathTitle.AddArc(new Rectangle(Width - arcWidth, -1, arcWidth, arcHeight), 270, 90);
                pathTitle.AddLine(Width, height, 0, height);
                pathTitle.CloseFigure();
                pe.Graphics.FillPath(brush, pathTitle);
            }
        }

        /// <summary>
        /// Only an explicit dispose releases the pen; the finalizer path leaves managed objects
        /// alone.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                pen.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion
    }
}
