using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace Melrorix.Windows
{
    /// <summary>
    /// Borderless window that shows a picture of a grid cell enlarged while the mouse is over it.
    /// </summary>
    public class ImageToolTip : Form
    {
        private readonly PictureBox pictureBox = new PictureBox();

        public ImageToolTip()
        {
            FormBorderStyle = FormBorderStyle.None;
            ShowInTaskbar = false;
            TopMost = true;
            StartPosition = FormStartPosition.Manual;
            AutoSize = true;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;
            pictureBox.SizeMode = PictureBoxSizeMode.AutoSize;
            Controls.Add(pictureBox);
        }

        /// <summary>
        /// Loads the picture from a local file; a missing file leaves the window empty.
        /// </summary>
        public void LoadImage(string path)
        {
            ClearImage();
            if (File.Exists(path))
            {
                using (Image image = Image.FromFile(path))
                {
                    pictureBox.Image = new Bitmap(image);
                }
            }
        }

        public void ClearImage()
        {
            if (pictureBox.Image != null)
            {
                pictureBox.Image.Dispose();
                pictureBox.Image = null;
            }
        }

        protected override bool ShowWithoutActivation
        {
            get { return true; }
        }
    }
}
