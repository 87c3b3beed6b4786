/*
 * Reports the display scale factor and shrinks fonts to cancel it out. GetDPIAwareScaling divides
 * the screen's horizontal DPI by 96, and GetScaling, IfScaling and GetSiteFont all build on it.
 * GetDWMScaling instead compares the physical desktop height with the logical height from GDI
 * device caps.
 */
using System;
using System.Runtime.InteropServices;
using System.Drawing;

namespace RENNOTIA.Common
{
    public class DPIScaling
    {

        [DllImport("gdi32.dll")]
        static extern int GetDeviceCaps(IntPtr hdc, int nIndex);

        public enum DeviceCap
        {
            VERTRES = 10,
            DESKTOPVERTRES = 117,
            LOGPIXELSX = 88,
            LOGPIXELSY = 90,
            HORZRES = 8,
            DESKTOPHORZRES = 118
        }

        /// <summary>
        /// Returns physical height over logical height; for example, 1350 physical rows over 1080
        /// logical rows gives 1.25.
        /// </summary>
        public static float GetDWMScaling()
        {
            Graphics g = Graphics.FromHwnd(IntPtr.Zero);
            IntPtr desktop = g.GetHdc();
            int LogicalScreenHeight = GetDeviceCaps(desktop, (int)DeviceCap.VERTRES);
            int PhysicalScreenHeight = GetDeviceCaps(desktop, (int)DeviceCap.DESKTOPVERTRES);
            float ScreenScalingFactor = (float)PhysicalScreenHeight / (float)LogicalScreenHeight;
            return ScreenScalingFactor; // 1.25 = 125%
        }

        public static float GetDPIAwareScaling()
        {
            // 96 DPI is the unscaled baseline, so a screen at 120 DPI gives 120 / 96 = 1.25.
            float ScreenScalingFactor = (float)GetXdpi() / 96; // 1.25 = 125%
            return ScreenScalingFactor;
        }

        public static float GetScaling()
        {
            return GetDPIAwareScaling();
        }

        public static bool IfScaling()
        {
            return GetDPIAwareScaling() > 1;
        }


        public static int GetXdpi()
        {
            Graphics g = Graphics.FromHwnd(IntPtr.Zero);
            return (int)g.DpiX;
        }

        public static int GetYdpi()
        {
            Graphics g = Graphics.FromHwnd(IntPtr.Zero);
            return (int)g.DpiY;
        }

        public static Font GetSiteFont(Font designFont)
        {
            if(IfScaling())
            {
                // Dividing the size by the factor cancels the system enlargement: a 12-point
                // design font at 1.25 becomes 9.6 points. Every other font property is copied
                // unchanged.
                return new Font(designFont.Name, designFont.Size / GetScaling(), designFont.Style, designFont.Unit, designFont.GdiCharSet, designFont.GdiVerticalFont);
            }
            return designFont;
        }

    }
}
