/*
 * Helpers that pick a Windows Forms Screen, either the one under a WPF window or one chosen by
 * index.
 */
using System.Windows;
using System.Windows.Forms;
using Screen = System.Windows.Forms.Screen;

namespace Melrorix.StartUp.Core.Utility
{
    /// <summary>
    /// 屏幕处理
    /// </summary>
    public  static class ScreenHandler
    {
        /// <summary>
        /// 获取当屏幕窗口所在的Screen
        /// </summary>
        /// <param name="window"></param>
        /// <returns></returns>
        public static Screen GetCurrentScreen(Window window)
        {
            // The window's position and size are truncated to integers. The screen holding the
            // largest part of that rectangle is returned.
            return Screen.FromRectangle(new System.Drawing.Rectangle((int)window.Left, (int)window.Top, (int)window.Width, (int)window.Height));
        }
        /// <summary>
        /// 获取指定的screen
        /// </summary>
        /// <param name="requestedScreen"></param>
        /// <returns></returns>
        public static Screen GetScreen(int requestedScreen)
        {
            var allScreens = Screen.AllScreens;
            // An index is used only with more than one screen and when it lies in range. Otherwise
            // the first screen is returned. Example: two screens and index 5 give allScreens[0].
            if (allScreens.Length > 1 && requestedScreen >= 0 && requestedScreen < allScreens.Length)
            {
                return allScreens[requestedScreen];
            }
            return allScreens[0];
        }
    }
}
