/*
 * Draws a narrow collapse tab whose outline and arrow depend on State. For Left, the left side
 * curves in at top and bottom and a triangle points left; for Right, the right side curves and the
 * triangle points right. Each setter stores its value and calls Refresh, so any property change
 * repaints at once. A State other than Left or Right paints nothing. Paint exceptions are logged
 * as warnings instead of being thrown.
 */
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using RENNOTIA.Log;

namespace Melrorix.MyControl.MyControl
{
    public class LeftCollapsed : Control
    {
        #region 预定义变量

        /// <summary>
        /// Selects which side is drawn; only Left and Right produce any drawing.
        /// </summary>
        private CollaspedState _state;

        /// <summary>
        /// Height of each corner ellipse box; each curve spans half of it vertically, so 20 gives
        /// 10 pixels.
        /// </summary>
        private int _arcHeight = 20;

        private Color _borderColor = Color.FromArgb(158, 197, 228);

        private Color _arrowColor = Color.FromArgb(68, 113, 154);

        private Color _backColor = Color.FromArgb(172, 206, 231);

        #endregion

        #region 构造函数

        public LeftCollapsed() : base() { }

        #endregion

        #region 属性

        public CollaspedState State
        {
            get { return _state; }
            set 
            { 
                _state = value;
                this.Refresh();
            }
        }

        public int ArcHeight
        {
            get { return _arcHeight; }
            set 
            { 
                _arcHeight = value;
                this.Refresh();
            }
        }

        /// <summary>
        /// The DefaultValue matches the field's starting colour, so the designer treats that colour
        /// as the default value.
        /// </summary>
        [DefaultValue(typeof(Color), "158, 197, 228")]
        public Color BorderColor
        {
            get { return _borderColor; }
            set 
            { 
                _borderColor = value;
                this.Refresh();
            }
        }

        [DefaultValue(typeof(Color), "68, 113, 154")]
        public Color ArrowColor
        {
            get { return _arrowColor; }
            set 
            { 
                _arrowColor = value;
                this.Refresh();
            }
        }

        /// <summary>
        /// Fill colour of the tab, kept apart from the inherited BackColor, which OnPaint does not
        /// read.
        /// </summary>
        public Color BackGroundColor
        {
            get { return _backColor; }
            set 
            { 
                _backColor = value;
                this.Refresh();
            }
        }

        #endregion

        protected override void OnPaint(PaintEventArgs pe)
        {
            try
            {
                using (GraphicsPath path = new GraphicsPath())
                {
                if (this._state == CollaspedState.Left)
                {
                    // A box twice the control width makes the quarter arc span the full width:
                    // Width 10 and ArcHeight 20 curve from (0, 10) to (10, 0).
                    path.AddArc(new Rectangle(0, 0, Width * 2, this._arcHeight), 180, 90);
                    path.AddArc(new Rectangle(0, Height - this._arcHeight - 1, Width * 2, this._arcHeight), 90, 90);
                    // A straight left edge links the two curves before CloseFigure closes the
                    // shape.
                    path.AddLine(0, _arcHeight, 0, Height - this._arcHeight);
                    path.CloseFigure();

                    using (SolidBrush brush = new SolidBrush(_backColor)) pe.Graphics.FillPath(brush, path);
                    using (Pen pen = new Pen(_borderColor)) pe.Graphics.DrawPath(pen, path);

                    // A triangle 4 pixels wide and 10 tall, centred, with its tip on the left.
                    Point[] polygon = new Point[]{
                        new Point(Width / 2 + 2, Height / 2 - 5),
                        new Point(Width / 2 + 2, Height / 2 + 5),
                        new Point(Width / 2 - 2, Height / 2)
                    };

                    using (SolidBrush arrowBrush = new SolidBrush(_arrowColor)) pe.Graphics.FillPolygon(arrowBrush, polygon);
                }
                else if (_state == CollaspedState.Right)
                {
                    // The box starts at -Width, so the right half of the ellipse falls inside the
                    // control and the curve meets the right edge.
                    path.AddArc(new Rectangle(-Width, 0, Width * 2, this._arcHeight), 270, 90);
                    path.AddLine(Width - 1, _arcHeight, Width - 1, Height - this._arcHeight);
                    // The figure is left open: FillPath still fills it as closed, but DrawPath
                    // strokes no edge from the bottom-left back to the top-left.
                    path.AddArc(new Rectangle(-Width, Height - this._arcHeight - 1, Width * 2, this._arcHeight), 0, 90);

                    using (SolidBrush brush = new SolidBrush(_backColor)) pe.Graphics.FillPath(brush, path);
                    using (Pen pen = new Pen(_borderColor)) pe.Graphics.DrawPath(pen, path);

                    // Mirror of the Left triangle, with its tip on the right.
                    Point[] polygon = new Point[]{
                        new Point(Width / 2 - 2, Height / 2 - 5),
                        new Point(Width / 2 - 2, Height / 2 + 5),
                        new Point(Width / 2 + 2, Height / 2)
                    };

                    using (SolidBrush arrowBrush = new SolidBrush(_arrowColor)) pe.Graphics.FillPolygon(arrowBrush, polygon);
                }
                }
            }
            catch (System.Exception ex)
            {
                MyLog.Windows.Print.Warn(this.Name + " 绘制错误:", ex);
            }
        }
    }
}
