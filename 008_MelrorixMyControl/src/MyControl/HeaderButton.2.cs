/*
 * A header button that fills its whole area with the header gradient and, while the mouse is over
 * it, adds a red rounded highlight and a rounded border before drawing its image centred. Hover
 * state lives in mode: any mouse move sets MouseCloseOver, leaving sets MouseLeave, and each
 * change calls Refresh so OnPaint redraws at once. OnPaintActive and OnPaintBorder draw only in
 * the MouseCloseOver state. Both build the same four-arc rounded rectangle from ArcWidth and
 * ArcHeight. Paint exceptions are logged as warnings instead of being thrown.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using RENNOTIA.Common;
using RENNOTIA.Log;

namespace Melrorix.MyControl.MyControl
{
    public class HeaderButton : Control
    {
        /// <summary>
        /// Current hover state; only MouseCloseOver changes what is painted, and any other value
        /// leaves just the gradient and image.
        /// </summary>
        private ButtonState mode;

        #region 预定义变量

        private Image _image;

        private int _arcWidth = 6;

        private int _arcHeight = 6;

        #endregion

        public HeaderButton()
            : base()
        {
        }

        public Image Image
        {
            get { return _image; }
            set { _image = value; }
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

        protected override void OnPaint(PaintEventArgs pe)
        {
            try
            {
                base.OnPaint(pe);

                using (LinearGradientBrush brush = new LinearGradientBrush(new Rectangle(
                            0, 0, Width, Height)
                            , MyColor.FormHeaderNorth, MyColor.FormHeaderSouth, LinearGradientMode.Vertical))
                {
                    // The full gradient goes down first, so the hover layers and the image drawn
                    // afterwards sit on top of it.
                    pe.Graphics.FillRectangle(brush, 0, 0, Width, Height);
                }

                // Order matters: highlight, then border, then image, so the image stays visible
                // over the highlight.
                this.OnPaintActive(this.mode, pe, this._arcWidth, this._arcHeight); //绘制背景

                // The border colour is fixed here rather than taken from a property.
                using (Pen pen = new Pen(Color.FromArgb(157, 183, 200)))
                {
                    this.OnPaintBorder(pe, pen, this._arcWidth, this._arcHeight); //绘制边框
                }

                if (this._image != null)
                {
                    this.OnPaintImage(pe, this._image); //绘制图片
                }
            }
            catch (System.Exception ex)
            {
                MyLog.Windows.Print.Warn(this.Name + " 绘制错误:", ex);
            }
        }

        private void OnPaintBorder(PaintEventArgs pe, Pen pen, int arcWidth, int arcHeight)
        {
            if (this.mode == ButtonState.MouseCloseOver)
            {
                using (GraphicsPath path = new GraphicsPath())
                {
                    // The four corner arcs run clockwise from top-left. The -1 on the right and
                    // bottom keeps the one-pixel outline inside the control: with Width 30 and
                    // ArcWidth 6 the top-right box starts at x 23 and ends at x 29.
                    path.AddArc(new Rectangle(0, 0, arcWidth, arcHeight), 180, 90);
                    path.AddArc(new Rectangle(Width - arcWidth - 1, 0, arcWidth, arcHeight), 270, 90);
                    path.AddArc(new Rectangle(Width - arcWidth - 1, Height - arcHeight - 1, arcWidth, arcHeight), 0, 90);
                    path.AddArc(new Rectangle(0, Height - arcHeight - 1, arcWidth, arcHeight), 90, 90);
                    path.CloseFigure();

                    pe.Graphics.DrawPath(pen, path);
                }
            }
        }

        private void OnPaintBackColor(PaintEventArgs pe, Brush brush, int arcWidth, int arcHeight)
        {
            using (GraphicsPath path = new GraphicsPath())
            {
                path.AddArc(new Rectangle(0, 0, arcWidth, arcHeight), 180, 90);
                path.AddArc(new Rectangle(Width - arcWidth - 1, 0, arcWidth, arcHeight), 270, 90);
                path.AddArc(new Rectangle(Width - arcWidth - 1, Height - arcHeight - 1, arcWidth, arcHeight), 0, 90);
                path.AddArc(new Rectangle(0, Height - arcHeight - 1, arcWidth, arcHeight), 90, 90);
                path.CloseAllFigures();

                // Same rounded shape as the hover path, filled with a blue gradient, but filled in
                // every state because no mode check is made here.
                using (LinearGradientBrush linearbrus = new LinearGradientBrush(new Rectangle(0, 0, Width, Height)
                    , Color.FromArgb(227, 236, 245), Color.FromArgb(206, 218, 234), LinearGradientMode.Vertical))
                {
                    pe.Graphics.FillPath(linearbrus, path);
                }
            }
        }

        private void OnPaintActive(ButtonState mode, PaintEventArgs pe, int arcWidth, int arcHeight)
        {
            if (mode == ButtonState.MouseCloseOver)
            {
                using (GraphicsPath path = new GraphicsPath())
                {
                    // Same corner layout as OnPaintBorder, so the red fill and the outline line up
                    // exactly.
                    path.AddArc(new Rectangle(0, 0, arcWidth, arcHeight), 180, 90);
                    path.AddArc(new Rectangle(Width - arcWidth - 1, 0, arcWidth, arcHeight), 270, 90);
                    path.AddArc(new Rectangle(Width - arcWidth - 1, Height - arcHeight - 1, arcWidth, arcHeight), 0, 90);
                    path.AddArc(new Rectangle(0, Height - arcHeight - 1, arcWidth, arcHeight), 90, 90);
                    path.CloseFigure();

                    using (LinearGradientBrush linearbrus = new LinearGradientBrush(new Rectangle(0, 0, Width, Height)
                        , Color.FromArgb(239, 145, 129), Color.FromArgb(196, 58, 19), LinearGradientMode.Vertical))
                    {

                        pe.Graphics.FillPath(linearbrus, path);
                    }
                }
            }
        }

        private void OnPaintImage(PaintEventArgs pe, Image image)
        {
            // The image is drawn at its own pixel size and centred: Width 30 and an image 16 wide
            // give x 7.
            pe.Graphics.DrawImage(image, (Width - image.Width) / 2, (Height - this._image.Height) / 2);
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            // Every mouse move sets the state and repaints, even when the pointer is already over
            // the button.
            this.mode = ButtonState.MouseCloseOver;
            Refresh();

            base.OnMouseMove(e);
        }

        protected override void OnMouseLeave(System.EventArgs e)
        {
            // Leaving resets the state and repaints, which removes the highlight and border.
            this.mode = ButtonState.MouseLeave;
            Refresh();

            base.OnMouseLeave(e);
        }
    }
}
