using System.Drawing;
using System.Windows.Forms;

namespace Melrorix.MyControl.MyControl
{
    /// <summary>
    /// Tab button that also shows Img (the error mark) at ImageLocation while Img is set.
    /// </summary>
    public class ErrorTabControlButton : TabControlButton
    {
        private Image img;

        public Image Img
        {
            get { return img; }
            set { img = value; Invalidate(); }
        }

        public Point ImageLocation { get; set; }

        protected override void OnPaint(PaintEventArgs pe)
        {
            base.OnPaint(pe);
            if (img != null)
                pe.Graphics.DrawImage(img, ImageLocation.X, ImageLocation.Y, img.Width, img.Height);
        }
    }
}
