using System;
using System.Drawing;
using System.Windows.Forms;

namespace Melrorix.MyControl.MyControl
{
    /// <summary>
    /// Button of the status strip: Logo, then its text, then Arrow when HasArrow; highlighted
    /// (Active) while the pointer is over it.
    /// </summary>
    public class StateButton : Control
    {
        private StateState mode = StateState.Default;

        public StateButton()
        {
            SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.SupportsTransparentBackColor, true);
        }

        public Image Logo { get; set; }

        public Image Arrow { get; set; }

        public bool HasArrow { get; set; }

        public StateState Mode
        {
            get { return mode; }
            set { mode = value; Invalidate(); }
        }

        protected override void OnMouseEnter(EventArgs e)
        {
            Mode = StateState.Active;
            base.OnMouseEnter(e);
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            Mode = StateState.Default;
            base.OnMouseLeave(e);
        }

        protected override void OnPaint(PaintEventArgs pe)
        {
            if (mode == StateState.Active && Enabled)
            {
                using (SolidBrush back = new SolidBrush(Color.FromArgb(156, 211, 250)))
                {
                    pe.Graphics.FillRectangle(back, ClientRectangle);
                }
            }
            int x = 4;
            if (Logo != null)
            {
                pe.Graphics.DrawImage(Logo, x, (Height - Logo.Height) / 2, Logo.Width, Logo.Height);
                x += Logo.Width + 4;
            }
            SizeF textSize = pe.Graphics.MeasureString(Text, Font);
            using (SolidBrush fore = new SolidBrush(Enabled ? ForeColor : Color.Gray))
            {
                pe.Graphics.DrawString(Text, Font, fore, x, (Height - textSize.Height) / 2);
            }
            if (HasArrow && Arrow != null)
                pe.Graphics.DrawImage(Arrow, Width - Arrow.Width - 4, (Height - Arrow.Height) / 2, Arrow.Width, Arrow.Height);
        }
    }
}
