/*
 * A caption button that paints itself. Each paint fills the header gradient over the whole
 * rectangle. While the pointer is over it, it adds a red-orange rounded fill and a blue-gray
 * rounded border. Then it draws its image centered. The hover state lives in mode: OnMouseMove
 * sets it, OnMouseLeave clears it, and both repaint at once. Click is left to the base Control,
 * which is where DialogHeader hooks in. Paint exceptions are logged, not thrown.
 */
using System;
using System.Drawing;
using RENNOTIA.Common;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using RENNOTIA.Log;
using TraceFramework;
using System.Drawing.Design;

namespace Melrorix.MyControl.MyControl
{
    /// <summary>
    /// 顶部标题栏按钮
    /// </summary>
    public class HeaderButton : System.Windows.Forms.Control
    {
        /// <summary>
        /// Read by OnPaintActive and OnPaintBorder. Only MouseCloseOver draws a highlight; any
        /// other value leaves the plain gradient.
        /// </summary>
        private ButtonState mode;
        private Image _image;
        private int _arcWidth = 6;
        private int _arcHeight = 6;

        public HeaderButton()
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

         /// <summary>
         /// Drawing order is gradient, hover fill, border, then image, so the image stays visible
         /// over the highlight.
         /// </summary>
         protected override void OnPaint(PaintEventArgs pe)
        {
            try
            {
                base.OnPaint(pe);

                //填充按钮背景
                using (LinearGradientBrush lgb = new LinearGradientBrush(
                            new Rectangle(0, 0, Width, Height),
                            MyColor.FormHeaderNorth,
                            MyColor.FormHeaderSouth,
                            LinearGradientMode.Vertical))
                {
                    pe.Graphics.FillRectangle(lgb, 0, 0, Width, Height);
                }

                OnPaintActive(mode, pe, _arcWidth, _arcHeight);
                // A light blue-gray pen, created and disposed on each paint. OnPaintBorder only
                // uses it in the hover state.
                using (System.Drawing.Pen pen = new System.Drawing.Pen(Color.FromArgb(157, 183, 200)))
                {
                    OnPaintBorder(pe, pen, _arcWidth, _arcHeight);
                }

                //绘制按钮图标
                if (_image != null)
                {
                    OnPaintImage(pe, _image);
                }
            }
            catch (Exception ex)
            {                
                // Logs the button's Name with the exception; the rest of the frame is not drawn.
                MyLog.Windows.Print.Warn(Name + " 绘制错误:", ex);
            }            
        }

         /// <summary>
         /// 绘制按钮边框
         /// </summary>
         /// <param name="pe"></param>
         /// <param name="pen"></param>
         /// <param name="arcWidth"></param>
         /// <param name="arcHeight"></param>
         private void OnPaintBorder(PaintEventArgs pe, System.Drawing.Pen pen, int arcWidth, int arcHeight)
         {
             // The border exists only in the hover state, so a button the pointer is not over has
             // no outline.
             switch (mode)
             {
                 case ButtonState.MouseCloseOver:
                     using (GraphicsPath path = new GraphicsPath())
                     {
                         // The four corner arcs go clockwise from top-left, starting at 180°,
                         // 270°, 0° and 90°. The right and bottom boxes are inset by one pixel so
                         // the stroke stays inside the control. For a 20×25 button with 6×6 arcs,
                         // the right boxes start at x=13 and the bottom ones at y=18.
                         path.AddArc(new Rectangle(0, 0, arcWidth, arcHeight), 180, 90);
                         path.AddArc(new Rectangle(Width - arcWidth - 1, 0, arcWidth, arcHeight), 270, 90);
                         path.AddArc(new Rectangle(Width - arcWidth - 1, Height - arcHeight - 1, arcWidth, arcHeight), 0, 90);
                         path.AddArc(new Rectangle(0, Height - arcHeight - 1, arcWidth, arcHeight), 90, 90);
                         path.CloseFigure();
                         pe.Graphics.DrawPath(pen, path);
                     }
                     break;
             }
         }

         /// <summary>
         /// 绘制按钮背景
         /// </summary>
         /// <param name="pe"></param>
         /// <param name="brush"></param>
         /// <param name="arcWidth"></param>
         /// <param name="arcHeight"></param>
         private void OnPaintBackColor(PaintEventArgs pe, Brush brush, int arcWidth, int arcHeight)
         {
             // Builds the same four-corner rounded path as the border and fills it with a fixed
             // pale-blue vertical gradient.
             using (GraphicsPath path = new GraphicsPath())
             {
                 path.AddArc(new Rectangle(0, 0, arcWidth, arcHeight), 180, 90);
                 path.AddArc(new Rectangle(Width - arcWidth - 1, 0, arcWidth, arcHeight), 270, 90);
                 path.AddArc(new Rectangle(Width - arcWidth - 1, Height - arcHeight - 1, arcWidth, arcHeight), 0, 90);
                 path.AddArc(new Rectangle(0, Height - arcHeight - 1, arcWidth, arcHeight), 90, 90);
                 path.CloseAllFigures();

                 using (LinearGradientBrush lgb = new LinearGradientBrush(
                            new Rectangle(0, 0, Width, Height),
                            Color.FromArgb(227, 236, 245),
                            Color.FromArgb(206, 218, 234),
                            LinearGradientMode.Vertical))
                 {
                     pe.Graphics.FillPath(lgb, path);
                 }
             }
         }

         /// <summary>
         /// 绘制背景色
         /// </summary>
         /// <param name="mode"></param>
         /// <param name="pe"></param>
         /// <param name="arcWidth"></param>
         /// <param name="arcHeight"></param>
         private void OnPaintActive(ButtonState mode, PaintEventArgs pe, int arcWidth, int arcHeight)
         {
             switch (mode)
             {
                 case ButtonState.MouseCloseOver:
                     // Same rounded path as the border, filled with a red-orange vertical gradient
                     // across the full control height.
                     using (GraphicsPath path = new GraphicsPath())
                     {
                         path.AddArc(new Rectangle(0, 0, arcWidth, arcHeight), 180, 90);
                         path.AddArc(new Rectangle(Width - arcWidth - 1, 0, arcWidth, arcHeight), 270, 90);
                         path.AddArc(new Rectangle(Width - arcWidth - 1, Height - arcHeight - 1, arcWidth, arcHeight), 0, 90);
                         path.AddArc(new Rectangle(0, Height - arcHeight - 1, arcWidth, arcHeight), 90, 90);
                         path.CloseFigure();

                         using (LinearGradientBrush lgb = new LinearGradientBrush(
                                    new Rectangle(0, 0, Width, Height),
                                    Color.FromArgb(239, 145, 129),
                                    Color.FromArgb(196, 58, 19),
                                    LinearGradientMode.Vertical))
                         {
                             pe.Graphics.FillPath(lgb, path);
                         }
                     }
                     break;
             }                
         }

         /// <summary>
         /// 绘制图片
         /// </summary>
         /// <param name="pe"></param>
         /// <param name="image"></param>
         private void OnPaintImage(PaintEventArgs pe, Image image)
         {
             // Centers the image with integer division. A 16×16 image on a 20×25 button is drawn
             // at (2, 4).
             pe.Graphics.DrawImage(image,
                 (Width - image.Width) / 2,
                 (Height - _image.Height) / 2);
         }

         protected override void OnMouseClick(MouseEventArgs e)
         {
             base.OnMouseClick(e);
         }

         protected override void OnMouseMove(MouseEventArgs e)
         {
             // Every pointer move sets the hover state and repaints synchronously, even when the
             // mode is already MouseCloseOver.
             this.mode = ButtonState.MouseCloseOver;
             this.Refresh();
             base.OnMouseMove(e);
         }

         protected override void OnMouseLeave(EventArgs e)
         {
             // Leaving the button drops the hover state, so the next paint shows neither fill nor
             // border.
             this.mode = ButtonState.MouseLeave;
             this.Refresh();
             base.OnMouseLeave(e);
         }
    }
}
