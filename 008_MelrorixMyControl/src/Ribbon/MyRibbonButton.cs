/*
 * Owner-drawn ribbon button that paints its own background, border, optional image, centred text
 * and, when HasDropDownList is set, a small white down arrow along the bottom. The background
 * depends on Selected and on the hover State, which mouse enter and leave update. Most property
 * setters call Refresh, so each change repaints synchronously. The image, text and arrow positions
 * are all derived from the control size, the measured text height, TextImageOffset and the fixed
 * arrow size. Any paint error is logged instead of thrown.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.ComponentModel;
using RENNOTIA.Log;
using RENNOTIA.Common;
using TraceFramework.UI;

namespace Melrorix.MyControl.Ribbon
{
    /// <summary>
    /// 提升Ribbon菜单项中的按钮，效率高。
    /// </summary>
    /// 
    [TraceControl]
    public partial class MyRibbonButton : UserControl
    {
        #region constructors   构造方法
        public MyRibbonButton()
        {
            // UserPaint hands every pixel to OnPaint, ResizeRedraw repaints the whole control on
            // resize, and double buffering avoids flicker from the repeated Refresh calls; Opaque
            // is turned off so the background is still painted.
            SetStyle(ControlStyles.UserPaint |
                ControlStyles.ResizeRedraw | ControlStyles.SupportsTransparentBackColor |
                ControlStyles.DoubleBuffer, true);
            SetStyle(ControlStyles.Opaque, false);
        }
        #endregion

        

        #region method   方法

        protected override void OnPaint(PaintEventArgs pe)
        {
            try
            {
                // A selected button always gets the hover fill and border, whatever its mouse
                // state or Enabled value.
                if (this.Selected)//如果其它按钮处于按下状态，如页面被选中
                {
                    DrawBackColor_Over(pe, MouseOverColor, State, System.Windows.Forms.FlatStyle.Flat);
                    DrawBorder(pe, BorderColor);
                }
                else
                {
                    // When it is not selected, a left button gets BackColor, while a hovered
                    // button gets MouseOverColor only if it is enabled; a hovered but disabled
                    // button gets no background or border at all.
                    if (State == MyButtonState.MouseLeave)
                    {
                        DrawBackColor_Leave(pe, _backColor, State);
                        DrawBorder(pe, BorderColor);
                    }
                    else if (State == MyButtonState.MouseOver && this.Enabled == true)
                    {
                        DrawBackColor_Over(pe, MouseOverColor, State, System.Windows.Forms.FlatStyle.Flat);
                        DrawBorder(pe, BorderColor);
                    }
                }

                if (Image != null)
                    DrawImage(pe, Image);

                // The text is drawn after the image because DrawText places it below the image
                // when one is set.
                DrawText(pe, Text);
                if (_hasDropDownList)
                    DrawArrow(pe.Graphics, System.Drawing.Color.White, Direction.Down);


            }
            catch (Exception ex)
            {
                MyLog.Windows.Print.Warn(this.Name + " 绘制错误:", ex);
            }
        }

        private void DrawBorder(PaintEventArgs pe, Color color)
        {
            using (System.Drawing.Pen pen = new System.Drawing.Pen(color))
            {
                // With a border width of 0 the rectangle runs from -1 to Width (and Height), which
                // lies just outside the client area, so no border is visible. Otherwise it is
                // inset: for a 50 px wide button with a width of 2, the vertical edges fall at x=2
                // and x=48.
                pe.Graphics.DrawRectangle(pen, _borderWidth == 0 ? -1 : _borderWidth, _borderWidth == 0 ? -1 : _borderWidth, _borderWidth == 0 ? this.Width + 1 : this.Width - _borderWidth * 2, _borderWidth == 0 ? this.Height + 1 : this.Height - _borderWidth * 2);
            }
        }

        private void DrawBackColor_Leave(PaintEventArgs pe, Color color, MyButtonState state)
        {
            Rectangle rect = new Rectangle(0, 0, this.Width, this.Height);
            using (SolidBrush brush = new SolidBrush(color))
            {
                pe.Graphics.FillRectangle(brush, rect);
            }
        }

        /// <summary>
        /// Only the Flat and Standard styles draw anything; any other style leaves the background
        /// untouched.
        /// </summary>
        private void DrawBackColor_Over(PaintEventArgs pe, Color color, MyButtonState state, FlatStyle style)
        {
            Rectangle rect = new Rectangle(0, 0, this.Width, this.Height);
            {
                if (style == FlatStyle.Flat)
                {
                    using (SolidBrush brush = new SolidBrush(color))
                    {
                        // The fill is one pixel short of Width and Height, so the last column and
                        // row keep whatever was there before.
                        pe.Graphics.FillRectangle(brush, 0, 0, this.Width - 1, this.Height - 1);
                    }
                }
                else if (style == FlatStyle.Standard)
                {
                    Rectangle drawingRect = new Rectangle(0, 0, this.Width, this.Height);
                    // The two Red colours are placeholders; InterpolationColors replaces them with
                    // a vertical blend from _startColor at the top to the given colour at the
                    // middle and back to _startColor at the bottom.
                    using (LinearGradientBrush brush = new LinearGradientBrush(drawingRect, Color.Red, Color.Red, LinearGradientMode.Vertical))
                    {
                        ColorBlend blend = new ColorBlend();
                        blend.Colors = new Color[] { _startColor, color, _startColor };
                        blend.Positions = new float[] { 0f, 0.5f, 1f };
                        brush.InterpolationColors = blend;
                        pe.Graphics.FillRectangle(brush, drawingRect);
                    }
                }
            }
        }

        private void DrawImage(PaintEventArgs pe, System.Drawing.Image img)
        {
            // x centres the image horizontally with integer division. y centres the whole stack of
            // image, offset, text height, arrow height and a 5 px margin. For example, a 60×70
            // button with a 32 px image, 14 px text, offset 2 and the 4 px arrow gives x=14 and
            // y=(70-14-2-32-4-5)/2=6.5. The arrow height is counted even when HasDropDownList is
            // false.
            pe.Graphics.DrawImage(img, new System.Drawing.RectangleF((this.Width - img.Width) / 2, (this.Height - pe.Graphics.MeasureString(this.Text, this.Font).Height - this._textImageOffset - img.Height - arrowSize.Height - 5) / 2, img.Width, img.Height));
        }

        private void DrawText(PaintEventArgs pe, string text)
        {
            // Without an image, the text is centred on both axes; disabled buttons use gray
            // instead of ForeColor.
            if (Image == null)
            {
                if (this.Enabled == true)
                {
                    using (SolidBrush brush = new SolidBrush(ForeColor))
                    {
                        pe.Graphics.DrawString(text, this.Font, brush, (this.Width - pe.Graphics.MeasureString(text, this.Font).Width) / 2, (this.Height - pe.Graphics.MeasureString(text, this.Font).Height) / 2);
                    }
                }
                else
                {
                    using (SolidBrush brush = new SolidBrush(Color.Gray))
                    {
                        pe.Graphics.DrawString(text, this.Font, brush, (this.Width - pe.Graphics.MeasureString(text, this.Font).Width) / 2, (this.Height - pe.Graphics.MeasureString(text, this.Font).Height) / 2);
                    }
                }
            }
                else
                {
                    if (this.Enabled == true)
                    {
                        using (SolidBrush brush = new SolidBrush(ForeColor))
                        {
                            // With an image, the text is centred in the height left over after the
                            // image and then pushed down by the image height and the offset, e.g.
                            // height 70, image 32, text 14 and offset 2 give
                            // y=(70-32-14)/2+32+2=46.
                            pe.Graphics.DrawString(text, this.Font, brush, (this.Width - pe.Graphics.MeasureString(text, this.Font).Width) / 2, (this.Height - Image.Height - pe.Graphics.MeasureString(text, this.Font).Height) / 2 + Image.Height + this._textImageOffset);
                        }
                    }
                    else
                    {
                        using (SolidBrush brush = new SolidBrush(Color.Gray))
                        {
                            pe.Graphics.DrawString(text, this.Font, brush, (this.Width - pe.Graphics.MeasureString(text, this.Font).Width) / 2, (this.Height - Image.Height - pe.Graphics.MeasureString(text, this.Font).Height) / 2 + Image.Height + this._textImageOffset);
                        }
                    }
            }
        }

        /// <summary>
        /// Fills a small triangle of arrowSize inside a box centred horizontally, with its bottom
        /// edge 5 px above the control's bottom. For a 60 px wide button with the 5×4 size, the box
        /// starts at x=27 and y=Height-9.
        /// </summary>
        public void DrawArrow(System.Drawing.Graphics g, System.Drawing.Color c, Direction d)
        {
            Rectangle buttonRect = new Rectangle((this.Width - arrowSize.Width) / 2, this.Height - arrowSize.Height - 5, arrowSize.Width, arrowSize.Height);
            GraphicsPath path = new GraphicsPath();
            Rectangle rect = buttonRect;
            // For an odd-width Up arrow, the box is grown by one pixel and shifted up and left by
            // one, so the apex lands on a whole pixel.
            if (buttonRect.Width % 2 != 0 && d == Direction.Up)//为了解决绘制区域不对，影响绘制期望　　
                rect = new Rectangle(new Point(buttonRect.Left - 1, buttonRect.Top - 1), new Size(buttonRect.Width + 1, buttonRect.Height + 1));
            if (d == Direction.Up)
            {
                path.AddLine(rect.Left, rect.Bottom, rect.Right, rect.Bottom);
                path.AddLine(rect.Right, rect.Bottom, rect.Left + rect.Width / 2, rect.Top);
            }
            else if (d == Direction.Down)
            {
                // Down: a base along the top of the box with its tip at the bottom centre;
                // CloseFigure below adds the third side.
                path.AddLine(rect.Left, rect.Top, rect.Right, rect.Top);
                path.AddLine(rect.Right, rect.Top, rect.Left + rect.Width / 2, rect.Bottom);
            }
            else if (d == Direction.Left)
            {
                path.AddLine(rect.Left, rect.Top, rect.Right, rect.Top + rect.Height / 2);
                path.AddLine(rect.Right, rect.Top + rect.Height / 2, rect.Left, rect.Bottom);
            }
            else
            {
                path.AddLine(rect.Right, rect.Top, rect.Left, rect.Top + rect.Height / 2);
                path.AddLine(rect.Left, rect.Top + rect.Height / 2, rect.Right, rect.Bottom);
            }


            path.CloseFigure();

            using (System.Drawing.SolidBrush brush = new System.Drawing.SolidBrush(c))
            {
                System.Drawing.Drawing2D.SmoothingMode mode = g.SmoothingMode;
                // Anti-aliasing is switched off so the tiny triangle gets crisp pixel edges. The
                // previous mode is restored afterwards, because the Graphics object is shared with
                // the rest of OnPaint.
                g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.None;
                g.FillPath(brush, path);
                g.SmoothingMode = mode;
            }

            path.Dispose();
        }
        #endregion

        #region protected methods   重载化方法
        protected override void OnMouseEnter(EventArgs e)
        {
            // State is set before the base call, so the Refresh in its setter repaints before any
            // MouseEnter handlers run.
            this.State = MyButtonState.MouseOver;
            base.OnMouseEnter(e);
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            // Going back to MouseLeave makes an unselected button fall back to its plain BackColor
            // on the next paint.
            this.State = MyButtonState.MouseLeave;
            base.OnMouseLeave(e);
        }
        #endregion
        #region enumerate  枚举成员
        public enum Direction
        {
            Up,
            Down,
            Right,
            Left
        }
        #endregion
    }

    #region var
    public partial class MyRibbonButton
    {
        #region variables
        private Bitmap _image;
        private string _text = string.Empty;
        private int _textImageOffset;
        /// <summary>
        /// Size of the drop-down triangle; its height also enters the image layout in DrawImage.
        /// </summary>
        private Size arrowSize = new Size(5, 4);
        private bool _hasDropDownList;
        private bool _selected;
        private MyButtonState _state;
        private int _borderWidth;
        private Color _borderColor=Color.White;
        private Color _forecolor = Color.White;
        /// <summary>
        /// The hover fill colour, also used as the background while Selected is true.
        /// </summary>
        private Color _mouseOverColor = RENNOTIA.Common.MyColor.RibbonButtonSelectedBgOut;
        private Color _mouseClickedColor = RENNOTIA.Common.MyColor.RibbonButtonSelectedBgOut;
        /// <summary>
        /// The outer colour of the vertical gradient drawn by the Standard style in
        /// DrawBackColor_Over.
        /// </summary>
        private Color _startColor = System.Drawing.Color.FromArgb(242, 250, 253);
        /// <summary>
        /// Stored here rather than in the base control; OnPaint uses it as the fill for an
        /// unselected, non-hovered button.
        /// </summary>
        private Color _backColor = RENNOTIA.Common.MyColor.RibbonMenuBackground;
        #endregion

        #region properties   属性
        public System.Drawing.Bitmap Image
        {
            get
            {
                return _image;
            }
            set
            {
                _image = value;
                this.Refresh();
            }
        }

        [Browsable(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public override string Text
        {
            get { return _text; }
            set
            {
                _text = value;
                this.Refresh();
            }
        }

        [Browsable(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public int TextImageOffset
        {
            get { return _textImageOffset; }
            set
            {
                _textImageOffset = value;
                this.Refresh();
            }
        }

        [Browsable(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public bool HasDropDownList
        {
            get { return _hasDropDownList; }
            set
            {
                _hasDropDownList = value;
                this.Refresh();
            }
        }

        /// <summary>
        /// While true, OnPaint draws the hover look regardless of mouse state.
        /// </summary>
        public bool Selected
        {
            get { return _selected; }
            set
            {
                _selected = value;
                this.Refresh();
            }
        }

        public MyButtonState State
        {
            get { return _state; }
            set
            {
                _state = value;
                this.Refresh();
            }
        }

        [Browsable(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public int BorderWidth
        {
            get
            {
                return _borderWidth;
            }
            set
            {
                _borderWidth = value;
                // Negative widths are clamped to 0, which DrawBorder treats as no visible border.
                if (_borderWidth < 0)
                    _borderWidth = 0;
                this.Refresh();
            }
        }

        public Color BorderColor
        {
            get { return _borderColor; }
            set 
            {
                _borderColor = value;
                this.Refresh();
            }
        }

        /// <summary>
        /// Unlike most properties here, setting ForeColor does not repaint; the new colour shows at
        /// the next paint.
        /// </summary>
        public override Color ForeColor
        {
            get { return _forecolor; }
            set
            { _forecolor = value; }
        }

        public Color MouseOverColor
        {
            get
            {
                return _mouseOverColor;
            }
            set
            {
                _mouseOverColor = value;
                this.Refresh();
            }
        }

        public Color MouseClickedColor
        {
            get
            {
                return _mouseClickedColor;
            }
            set
            {
                _mouseClickedColor = value;
                this.Refresh();
            }
        }
        public override Color BackColor
        {
            get { return _backColor; }
            set
            {
                _backColor = value;
                this.Refresh();
            }

        }
        #endregion
    }
    #endregion
}
