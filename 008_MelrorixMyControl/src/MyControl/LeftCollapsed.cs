/*
 * A narrow collapse tab that draws a filled, outlined shape with one rounded side and a small
 * triangular arrow in its center. State chooses the side: for Left the rounding and the arrow face
 * left, for Right they face right. Any other State value paints nothing over the base control.
 * Every property setter calls Refresh, so changes show at once. Paint exceptions are logged as
 * warnings.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using RENNOTIA.Log;

namespace Melrorix.MyControl.MyControl
{
    /// <summary>
    /// 折叠按钮
    /// </summary>
    public class LeftCollapsed : System.Windows.Forms.Control
    {
        private CollaspedState _state;
        /// <summary>
        /// Height of the ellipse box used for each rounded corner. One quarter arc covers half of
        /// it vertically, 10 px at the default of 20.
        /// </summary>
        private int _arcHeight = 20;
        /// <summary>
        /// These defaults match the DefaultValue attributes on BorderColor and ArrowColor, so the
        /// designer does not serialize them while they are unchanged.
        /// </summary>
        private Color _borderColor = Color.FromArgb(158, 197, 228);
        private Color _arrowColor = Color.FromArgb(68, 113, 154);
        private Color _backColor = Color.FromArgb(172, 206, 231);

        public LeftCollapsed()
        {
        }

        /// <summary>
        /// 按钮收缩状态
        /// </summary>
        public CollaspedState State
        {
            get { return _state; }
            set
            {
                _state = value;
                Refresh();
            }
        }

        /// <summary>
        /// 圆角高度
        /// </summary>
        public int ArcHeight
        {
            get { return _arcHeight; }
            set
            {
                _arcHeight = value;
                Refresh();
            }
        }

        /// <summary>
        /// 边框颜色
        /// </summary>
        [DefaultValue(typeof(Color), "158, 197, 228")]
        public Color BorderColor
        {
            get { return _borderColor; }
            set
            {
                _borderColor = value;
                Refresh();
            }
        }

        /// <summary>
        /// 箭头颜色
        /// </summary>
        [DefaultValue(typeof(Color), "68, 113, 154")]
        public Color ArrowColor
        {
            get { return _arrowColor; }
            set
            {
                _arrowColor = value;
                Refresh();
            }
        }

        /// <summary>
        /// 背景色
        /// </summary>
        public Color BackGroundColor
        {
            get { return _backColor; }
            set
            {
                _backColor = value;
                Refresh();
            }
        }

        protected override void OnPaint(PaintEventArgs pe)
        {
            try
            {
                // The using wraps the whole if/else chain, so the path is disposed after whichever
                // branch runs.
                using (GraphicsPath path = new GraphicsPath())
                if (_state == CollaspedState.Left)
                {
                    // The ellipse boxes are twice the control's width and start at x=0. The arcs
                    // therefore curve across the full width, rounding the left side while the
                    // right side stays flat.
                    path.AddArc(new Rectangle(0, 0, Width * 2, _arcHeight), 180, 90);
                    path.AddArc(new Rectangle(0, Height - _arcHeight - 1, Width * 2, _arcHeight), 90, 90);
                    path.AddLine(0, _arcHeight, 0, Height - _arcHeight);
                    path.CloseFigure();

                    //填充背景色
                    using (SolidBrush backBrush = new SolidBrush(_backColor)) pe.Graphics.FillPath(backBrush, path);
                    //绘制边框
                    using (Pen borderPen = new Pen(_borderColor)) pe.Graphics.DrawPath(borderPen, path);

                    Point[] ps = new Point[3];

                    // A left-pointing triangle 4 px wide and 10 px tall, centered on the control.
                    // With Width 12 and Height 100 its points are (8,45), (8,55) and (4,50).
                    ps[0] = new Point(Width / 2 + 2, Height / 2 - 5);
                    ps[1] = new Point(Width / 2 + 2, Height / 2 + 5);
                    ps[2] = new Point(Width / 2 - 2, Height / 2);

                    //绘制箭头
                    using (SolidBrush arrowBrush = new SolidBrush(_arrowColor)) pe.Graphics.FillPolygon(arrowBrush, ps);

                }
                else if (_state == CollaspedState.Right)
                {
                    // The boxes start at -Width, so only their right halves fall inside the
                    // control and the right side is rounded. The figure is not closed: FillPath
                    // still fills it as if closed, while DrawPath strokes no left edge.
                    path.AddArc(new Rectangle(-Width, 0, Width * 2, _arcHeight), 270, 90);
                    path.AddLine(Width - 1, _arcHeight, Width - 1, Height - _arcHeight);
                    path.AddArc(new Rectangle(-Width, Height - _arcHeight - 1, Width * 2, _arcHeight), 0, 90);
                    //填充背景色
                    using (SolidBrush backBrush = new SolidBrush(_backColor)) pe.Graphics.FillPath(backBrush, path);
                    //绘制边框
                    using (Pen borderPen = new Pen(_borderColor)) pe.Graphics.DrawPath(borderPen, path);

                    Point[] ps = new Point[3];

                    // A mirror of the left arrow pointing right. With Width 12 and Height 100 its
                    // points are (4,45), (4,55) and (8,50).
                    ps[0] = new Point(Width / 2 - 2, Height / 2 - 5);
                    ps[1] = new Point(Width / 2 - 2, Height / 2 + 5);
                    ps[2] = new Point(Width / 2 + 2, Height / 2);

                    //绘制箭头
                    using (SolidBrush arrowBrush = new SolidBrush(_arrowColor)) pe.Graphics.FillPolygon(arrowBrush, ps);
                }
            }
            catch (Exception ex)
            {
                // Logs the control's Name with the exception.
                MyLog.Windows.Print.Warn(Name + " 绘制错误:", ex);
            }
        }
    }
}
