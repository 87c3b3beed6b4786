using System;
using System.Windows.Threading;

namespace Melrorix.Controls.Converters
{
    /// <summary>
    /// Runs an action on the dispatcher of a WPF object, directly when already on its thread.
    /// </summary>
    public static class InvokeHelper
    {
        public static void InvokeOnCheck(DispatcherObject obj, Action action)
        {
            if (obj.CheckAccess())
                action();
            else
                obj.Dispatcher.Invoke(action);
        }
    }
}
