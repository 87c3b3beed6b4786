using Caliburn.Micro;

namespace Melrorix.StartUp
{
    /// <summary>
    /// The window manager of the WPF views (IWindowManager in the container).
    /// </summary>
    public class WindowManagerExtensions : WindowManager
    {
    }
}
