/*
 * Draws a small tab-shaped button with rounded corners and a centred triangular arrow. Its shape
 * and arrow direction depend on State: Down rounds the bottom corners and points the arrow down,
 * and Up rounds the top corners and points it up. The pen and brushes are kept in fields, rebuilt
 * when a colour property changes, and released in Dispose. Setting State repaints straight away.
 * OnPaint builds a path for the current state, fills it, outlines it, then fills the arrow, and
 * logs any drawing error instead of throwing it.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using RENNOTIA.Log;
using RENNOTIA.Common;

using TraceFramework.UI;

namespace Melrorix.MyControl.MyControl
{
    /// <summary>
    /// 底部折叠按钮控件，根据状态绘制向上或向下的箭头
    /// </summary>
    public class BottomCollapsed : Control
    {
        #region private variable
        
        /// <summary>
        /// The pen and two brushes are cached so OnPaint only allocates its path; each colour
        /// setter swaps in a new object and Dispose frees whatever is current.
        /// </summary>
        private Pen _borderPen;

        private Brush _fillBrush;

        private Brush _arrowBrush;

        /// <summary>
        /// Starts as Down, so a new control draws a tab rounded at the bottom with a downward
        /// arrow.
        /// </summary>
        private CollaspedState _state=CollaspedState.Down;

        /// <summary>
        /// Width of the ellipse box used for each corner; the visible quarter curve spans half of
        /// it, e.g. 10 px for the default 20.
        /// </summary>
        private int _arcWidth = 20;
        
        private Color _borderColor = Color.FromArgb(158, 197, 228);
                
        private Color _arrowColor = Color.FromArgb(68, 113, 154);
                
        private Color _backColor =Color.FromArgb(172, 206, 231);
        #endregion

        #region constructor
        public BottomCollapsed()
        {
            _borderPen = new Pen(Color.FromArgb(158, 197, 228));
            _fillBrush = new SolidBrush(Color.FromArgb(172, 206, 231));
            _arrowBrush = new SolidBrush(Color.FromArgb(68, 113, 154));
        }
        #endregion
        #region property

        public CollaspedState State
        {
            get
            {
                return _state;
            }
            set
            {
                _state = value;    
                // Refresh repaints synchronously, so the shape and arrow flip as soon as State is
                // assigned.
                Refresh();
            }
        }
        public int ArcWidth
        {
            get
            {
                return _arcWidth;
            }
            set
            {
                // No repaint is triggered here; a new width only shows at the next paint.
                _arcWidth = value;
            }
        }
        [DefaultValue(typeof(Color), "158, 197, 228")]
        public Color BorderColor
        {
            get { return _borderColor; }
            set
            {
                _borderColor = value;
                // The old pen is disposed before it is replaced, so its GDI+ resources are freed
                // now rather than at garbage collection; no repaint follows, so the colour shows
                // at the next paint.
                if (_borderPen != null)
                    _borderPen.Dispose();
                _borderPen = new Pen(_borderColor);
            }
        }
        [DefaultValue(typeof(Color), "68, 113, 154")]
        public Color ArrowColor
        {
            get { return _arrowColor; }
            set
            {
                _arrowColor = value;
                if (_arrowBrush != null)
                    _arrowBrush.Dispose();
                _arrowBrush = new SolidBrush(_arrowColor);
            }
        }
        
        public Color BackGroundColor
        {
            get { return _backColor; }
            set 
            {
                _backColor = value;
                if (_fillBrush != null)
                    _fillBrush.Dispose();
                _fillBrush = new SolidBrush(_backColor);
            }
        }
        #endregion

        #region method
        protected override void OnPaint(PaintEventArgs pe)
        {
            GraphicsPath path = new GraphicsPath();
            try
            {
                if (_state == CollaspedState.Down)
                {
                    // The ellipse boxes run from y = -Height to +Height, so they are centred on
                    // the top edge and only their lower halves fall inside the control; the 90°
                    // sweeps give the bottom-left and bottom-right corners, and the path joins
                    // them along the bottom row.
                    path.AddArc(new Rectangle(0, -Height, _arcWidth, Height*2), 90, 90);
                    path.AddArc(new Rectangle(Width - _arcWidth-1, -Height, _arcWidth, Height * 2), 0, 90);
                    path.AddLine(_arcWidth, Height - 1, Width - 1 - _arcWidth, Height - 1);

                    pe.Graphics.FillPath(_fillBrush, path);
                    pe.Graphics.DrawPath(_borderPen, path);

                    // The arrow is 8 px wide and 4 px tall and points down, e.g. for 40×10 the
                    // vertices are (16,4), (24,4) and (20,8).
                    Point[] points=new Point[]{
                        new Point(this.Width/2-4,this.Height/2-1),
                        new Point(this.Width/2+4,this.Height/2-1),                        
                        new Point(this.Width/2, this.Height/2+3)
                    };
                    pe.Graphics.FillPolygon(_arrowBrush, points);
                    
                }
                else if (_state == CollaspedState.Up)
                {
                    // Here the boxes run from y = 0 to 2×Height, centred on the bottom edge, so
                    // their upper halves make the rounded top corners joined by the line along row
                    // 0.
                    path.AddArc(new Rectangle(0 , 0, _arcWidth, Height * 2), 180, 90);
                    path.AddLine(_arcWidth, 0, Width - 1 - _arcWidth, 0);
                    path.AddArc(new Rectangle(Width - _arcWidth - 1, 0, _arcWidth, Height * 2), 270, 90);

                    pe.Graphics.FillPath(_fillBrush, path);
                    pe.Graphics.DrawPath(_borderPen, path);

                    // Mirror of the Down arrow: the base is at Height/2+3 and the tip at
                    // Height/2-1, so it points up.
                    Point[] points = new Point[]{
                        new Point(this.Width/2-4,this.Height/2+3),
                        new Point(this.Width/2+4,this.Height/2+3),                        
                        new Point(this.Width/2, this.Height/2-1)
                    };
                    pe.Graphics.FillPolygon(_arrowBrush, points);

                }
            }
            catch (System.Exception ex)
            {
                // A drawing failure is logged with the control's name and swallowed, so one bad
                // paint does not bring down the message loop.
                MyLog.Windows.Print.Warn(this.Name + "绘制错误:", ex);
            }
            finally
            {
                // Runs even when drawing throws, so the path is always released.
                path.Dispose();
            }
        }

        protected override void Dispose(bool disposing)
        {
            // The pen and brushes are only touched when disposing is true, so a call from the
            // finaliser goes straight to the base class.
            if (disposing)
            {
                if (_borderPen != null)
                    _borderPen.Dispose();
                if (_fillBrush != null)
                    _fillBrush.Dispose();
                if (_arrowBrush != null)
                    _arrowBrush.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

       
    }
}
