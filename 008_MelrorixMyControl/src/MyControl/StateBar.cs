using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using RENNOTIA.Common;

namespace Melrorix.MyControl.MyControl
{
    /// <summary>
    /// Background of the status strip: a header-coloured gradient with rounded top corners of
    /// ArcWidth x ArcHeight.
    /// </summary>
    public class StateBar : Control
    {
        public StateBar()
        {
            SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.SupportsTransparentBackColor, true);
        }

        public int ArcWidth { get; set; } = 6;

        public int ArcHeight { get; set; } = 6;

        protected override void OnPaint(PaintEventArgs pe)
        {
            if (Width <= ArcWidth || Height <= ArcHeight) return;
            using (GraphicsPath path = new GraphicsPath())
            using (LinearGradientBrush brush = new LinearGradientBrush(ClientRectangle, MyColor.FormHeaderNorth, MyColor.FormHeaderSouth, LinearGradientMode.Vertical))
            {
                path.AddArc(0, 0, ArcWidth, ArcHeight, 180, 90);
                path.AddArc(Width - ArcWidth - 1, 0, ArcWidth, ArcHeight, 270, 90);
                path.AddLine(Width - 1, ArcHeight, Width - 1, Height);
                path.AddLine(0, Height, 0, ArcHeight);
                pe.Graphics.FillPath(brush, path);
            }
        }
    }
}
