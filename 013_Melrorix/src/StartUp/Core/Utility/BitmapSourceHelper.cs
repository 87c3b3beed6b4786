using System;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Interop;
using System.Windows.Media.Imaging;

namespace Melrorix.StartUp.Core.Utility
{
    /// <summary>
    /// GDI+图片转WPF图片
    /// </summary>
    public static class BitmapSourceHelper
    {
        [DllImport("gdi32.dll")]
        [return: MarshalAs(UnmanagedType.Bool)]
        private static extern bool DeleteObject(IntPtr hObject);

        /// <summary>
        /// Copies the GDI+ bitmap into a WPF BitmapSource through an HBITMAP. The HBITMAP is
        /// deleted and the bitmap disposed once the copy is made.
        /// </summary>
        public static BitmapSource FromBitmap(System.Drawing.Bitmap bmp)
        {
            IntPtr hBitmap = bmp.GetHbitmap();
            try
            {
                return Imaging.CreateBitmapSourceFromHBitmap(hBitmap, IntPtr.Zero, Int32Rect.Empty, BitmapSizeOptions.FromEmptyOptions());
            }
            finally
            {
                DeleteObject(hBitmap);
                bmp.Dispose();
            }
        }
    }
}
