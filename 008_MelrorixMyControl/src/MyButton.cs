using System.Drawing;
using System.Windows.Forms;

namespace Melrorix.MyControl
{
    /// <summary>
    /// Flat button that fills itself with BackGroundColor, or MouseOverColor while the pointer is
    /// over it, and draws a BorderColor frame, its image and its text. State Native leaves the
    /// painting to the standard button.
    /// </summary>
    public class MyButton : Button
    {
        private Color backGroundColor = Color.FromArgb(210, 228, 238);
        private Color borderColor = Color.FromArgb(172, 200, 221);
        private Color mouseOverColor = Color.FromArgb(156, 211, 250);
        private MyButtonState state = MyButtonState.Normal;

        public Color BackGroundColor
        {
            get { return backGroundColor; }
            set { backGroundColor = value; Invalidate(); }
        }

        public Color BorderColor
        {
            get { return borderColor; }
            set { borderColor = value; Invalidate(); }
        }

        public Color MouseOverColor
        {
            get { return mouseOverColor; }
            set { mouseOverColor = value; Invalidate(); }
        }

        public MyButtonState State
        {
            get { return state; }
            set { state = value; Invalidate(); }
        }

        protected override void OnMouseEnter(System.EventArgs e)
        {
            if (state != MyButtonState.Native) State = MyButtonState.MouseOver;
            base.OnMouseEnter(e);
        }

        protected override void OnMouseLeave(System.EventArgs e)
        {
            if (state != MyButtonState.Native) State = MyButtonState.MouseLeave;
            base.OnMouseLeave(e);
        }

        protected override void OnPaint(PaintEventArgs pe)
        {
            if (state == MyButtonState.Native)
            {
                base.OnPaint(pe);
                return;
            }
            Color fill = state == MyButtonState.MouseOver && Enabled ? mouseOverColor : backGroundColor;
            using (SolidBrush brush = new SolidBrush(fill))
            {
                pe.Graphics.FillRectangle(brush, ClientRectangle);
            }
            using (Pen pen = new Pen(borderColor))
            {
                pe.Graphics.DrawRectangle(pen, 0, 0, Width - 1, Height - 1);
            }
            if (Image != null)
                DrawImage(pe, Image);
            if (!string.IsNullOrEmpty(Text))
            {
                using (SolidBrush brush = new SolidBrush(Enabled ? ForeColor : Color.Gray))
                {
                    DrawString(pe, Text, brush);
                }
            }
        }

        /// <summary>
        /// Centred when the button has no text, else 4 px from the left edge; centred vertically.
        /// </summary>
        protected virtual void DrawImage(PaintEventArgs pe, Image img)
        {
            int x = string.IsNullOrEmpty(Text) ? (Width - img.Width) / 2 : 4;
            pe.Graphics.DrawImage(img, new Rectangle(x, (Height - img.Height) / 2, img.Width, img.Height));
        }

        /// <summary>
        /// Centred in the room the image leaves.
        /// </summary>
        protected virtual void DrawString(PaintEventArgs pe, string text, SolidBrush brush)
        {
            int left = Image == null ? 0 : Image.Width + 4;
            SizeF size = pe.Graphics.MeasureString(text, Font);
            pe.Graphics.DrawString(text, Font, brush, left + (Width - left - size.Width) / 2, (Height - size.Height) / 2);
        }
    }
}
