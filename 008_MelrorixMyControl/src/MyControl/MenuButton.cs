using System;
using System.Drawing;
using System.Windows.Forms;

namespace Melrorix.MyControl.MyControl
{
    /// <summary>
    /// Top menu button: Logo above its text, LogoActive and a highlight while the pointer is over
    /// it (Enter) or its menu is open (Active). A click makes it Active; FormMenu puts the others
    /// back to Default.
    /// </summary>
    public class MenuButton : Control
    {
        private MenuState mode = MenuState.Default;

        public MenuButton()
        {
            SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
        }

        public Image Logo { get; set; }

        public Image LogoActive { get; set; }

        public MenuState Mode
        {
            get { return mode; }
            set { mode = value; Invalidate(); }
        }

        protected override void OnMouseEnter(EventArgs e)
        {
            if (mode == MenuState.Default) Mode = MenuState.Enter;
            base.OnMouseEnter(e);
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            if (mode == MenuState.Enter) Mode = MenuState.Default;
            base.OnMouseLeave(e);
        }

        protected override void OnClick(EventArgs e)
        {
            Mode = MenuState.Active;
            base.OnClick(e);
        }

        protected override void OnPaint(PaintEventArgs pe)
        {
            bool lit = mode != MenuState.Default;
            using (SolidBrush back = new SolidBrush(lit ? Color.FromArgb(156, 211, 250) : BackColor))
            {
                pe.Graphics.FillRectangle(back, ClientRectangle);
            }
            Image logo = lit && LogoActive != null ? LogoActive : Logo;
            SizeF textSize = pe.Graphics.MeasureString(Text, Font);
            float top = (Height - textSize.Height - (logo == null ? 0 : logo.Height)) / 2;
            if (logo != null)
            {
                pe.Graphics.DrawImage(logo, (Width - logo.Width) / 2, (int)top, logo.Width, logo.Height);
                top += logo.Height;
            }
            using (SolidBrush fore = new SolidBrush(Enabled ? ForeColor : Color.Gray))
            {
                pe.Graphics.DrawString(Text, Font, fore, (Width - textSize.Width) / 2, top);
            }
        }
    }
}
