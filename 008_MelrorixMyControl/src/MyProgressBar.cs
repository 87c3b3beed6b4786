using System.Drawing;
using System.Windows.Forms;

namespace Melrorix.MyControl
{
    /// <summary>
    /// Progress bar painted flat: the done part in BarColor, and, when ShowText is on, Text (or
    /// the percentage when Text is empty) centred on top, in ForeColor over the empty part and
    /// OverlayColor over the bar.
    /// </summary>
    public class MyProgressBar : ProgressBar
    {
        private Color barColor = Color.FromArgb(68, 166, 241);
        private Color overlayColor = Color.White;
        private bool showText = true;

        public MyProgressBar()
        {
            SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
        }

        public Color BarColor
        {
            get { return barColor; }
            set { barColor = value; Invalidate(); }
        }

        public Color OverlayColor
        {
            get { return overlayColor; }
            set { overlayColor = value; Invalidate(); }
        }

        public bool ShowText
        {
            get { return showText; }
            set { showText = value; Invalidate(); }
        }

        /// <summary>
        /// Repaints on every change, since the bar is painted here and not by the system.
        /// </summary>
        public new int Value
        {
            get { return base.Value; }
            set { base.Value = value; Invalidate(); }
        }

        public override string Text
        {
            get { return base.Text; }
            set { base.Text = value; Invalidate(); }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Rectangle all = new Rectangle(0, 0, Width, Height);
            using (SolidBrush back = new SolidBrush(BackColor))
            {
                e.Graphics.FillRectangle(back, all);
            }
            int range = Maximum - Minimum;
            int done = range <= 0 ? 0 : (int)((long)Width * (Value - Minimum) / range);
            Rectangle bar = new Rectangle(0, 0, done, Height);
            using (SolidBrush fill = new SolidBrush(barColor))
            {
                e.Graphics.FillRectangle(fill, bar);
            }
            if (!showText) return;

            string text = string.IsNullOrEmpty(Text) ? (range <= 0 ? 0 : (Value - Minimum) * 100 / range) + "%" : Text;
            SizeF size = e.Graphics.MeasureString(text, Font);
            PointF at = new PointF((Width - size.Width) / 2, (Height - size.Height) / 2);
            using (SolidBrush fore = new SolidBrush(ForeColor))
            {
                e.Graphics.DrawString(text, Font, fore, at);
            }
            e.Graphics.SetClip(bar);
            using (SolidBrush over = new SolidBrush(overlayColor))
            {
                e.Graphics.DrawString(text, Font, over, at);
            }
            e.Graphics.ResetClip();
        }

        protected override void OnPaintBackground(PaintEventArgs pevent)
        {
        }
    }
}
