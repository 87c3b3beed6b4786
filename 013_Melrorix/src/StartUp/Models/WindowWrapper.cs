using System;
using System.Windows.Forms;
using System.Windows.Interop;
using System.Windows;

namespace Melrorix.StartUp.Models
{
    /// <summary>
    /// Wraps a window handle as an IWin32Window, so that a WPF window
    /// can be given as the owner of a Windows Forms dialog.
    /// </summary>
    public class WindowWrapper : System.Windows.Forms.IWin32Window
    {
        private IntPtr _hwnd;
        public WindowWrapper(IntPtr handle)
        {
            _hwnd = handle;
        }

        public WindowWrapper(System.Windows.Window window)
        {
            // The handle is read once here. Before the window's native handle exists it is
            // IntPtr.Zero, and it is not refreshed later.
            _hwnd = new WindowInteropHelper(window).Handle;
        }

        #region IWin32Window Members
        public IntPtr Handle
        {
            get { return _hwnd; }
        }
        #endregion
    }
}
