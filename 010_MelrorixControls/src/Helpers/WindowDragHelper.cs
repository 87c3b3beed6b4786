/*
 * Provides two attached properties for WPF windows and their content. EnableDrag attaches a
 * MouseMove handler that, while the left button is held, walks up the visual tree to the enclosing
 * Window and calls DragMove. Moves whose original source is exactly a Thumb are ignored. Freezen
 * adds or removes a Win32 message hook that marks system move commands as handled. If the window
 * has no handle yet when Freezen becomes true, the hook is added once SourceInitialized fires.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Interop;
using System.Windows.Media;

namespace Melrorix.Controls.Helpers
{
    /// <summary>
    /// 窗口拖拽移动帮助
    /// </summary>
    public class WindowDragHelper
    {
        /// <summary>
        /// Defaults to false; the change callback adds the mouse handler on true and removes it on
        /// false.
        /// </summary>
        public static readonly DependencyProperty EnableDragProperty =
          DependencyProperty.RegisterAttached("EnableDrag",
              typeof(bool), typeof(WindowDragHelper),
              new PropertyMetadata(false, OnLoaded));

        /// <summary>
        /// WPF calls this only when the value actually changes, so repeated true values do not
        /// subscribe the handler twice.
        /// </summary>
        private static void OnLoaded(DependencyObject dependencyObject,
            DependencyPropertyChangedEventArgs dependencyPropertyChangedEventArgs)
        {
            UIElement element = dependencyObject as UIElement;

            if (element == null || !(dependencyPropertyChangedEventArgs.NewValue is bool))
                return;

            if ((bool)dependencyPropertyChangedEventArgs.NewValue)
                element.MouseMove += UIElementOnMouseMove;
            else
                element.MouseMove -= UIElementOnMouseMove;
        }

        private static void UIElementOnMouseMove(object sender, MouseEventArgs mouseEventArgs)
        {
            UIElement element = sender as UIElement;
            if (element == null)
                return;

            // This is an exact type comparison, so a move starting directly on a Thumb never
            // begins a window drag, while Thumb subclasses are not excluded by this check.
            if (mouseEventArgs.OriginalSource.GetType() == typeof(Thumb))
                return;

            // DragMove expects the left button to be down, so any other mouse move is ignored.
            if (mouseEventArgs.LeftButton != MouseButtonState.Pressed)
                return;

            DependencyObject parent = element;

            // The walk climbs one visual parent at a time until a Window is found. It returns
            // silently if the tree ends or after 1000 steps.
            int avoidInfiniteLoop = 0;

            while ((parent is Window) == false)
            {
                parent = VisualTreeHelper.GetParent(parent);
                avoidInfiniteLoop++;
                if (parent == null || avoidInfiniteLoop == 1000)
                {
                    return;
                }
            }

            Window window = parent as Window;
            window.DragMove();
        }


        /// <summary>
        /// 设置允许拖动
        /// </summary>
        /// <param name="element"></param>
        /// <param name="value"></param>
        public static void SetEnableDrag(DependencyObject element, bool value)
        {
            element.SetValue(EnableDragProperty, value);
        }

        /// <summary>
        /// 获得是否允许拖动
        /// </summary>
        /// <param name="element"></param>
        /// <returns></returns>
        public static bool GetEnableDrag(DependencyObject element)
        {
            return (bool)element.GetValue(EnableDragProperty);
        }


        #region 冻结窗口 / 解决Drag失效

        /// <summary>
        /// When true on a Window, the hook below swallows system move commands.
        /// </summary>
        public static readonly DependencyProperty FreezenProperty =
           DependencyProperty.RegisterAttached("Freezen",
               typeof(bool), typeof(WindowDragHelper),
               new PropertyMetadata(false, OnFreezenPropertyChanged));

        public static void SetFreezen(Window element, bool value)
        {
            element.SetValue(FreezenProperty, value);
        }

        public static bool GetFreezen(Window element)
        {
            return (bool)element.GetValue(FreezenProperty);
        }

        /// <summary>
        /// Only Window targets are handled. Before a handle exists, only a true value acts, by
        /// deferring the hook to SourceInitialized. A false value at that point does nothing.
        /// </summary>
        private static void OnFreezenPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            Window window = d as Window;
            if (window != null)
            {
                // Until the window is shown it has no handle (IsInitialized does not mean one),
                // so the hook is attached once SourceInitialized fires.
                if (new WindowInteropHelper(window).Handle == IntPtr.Zero)
                {
                    if ((bool)e.NewValue)
                    {
                        window.SourceInitialized += Window_SourceInitialized;
                    }
                }
                else
                {
                    if ((bool)e.NewValue)
                    {
                        WindowInteropHelper wih = new WindowInteropHelper(window);
                        // The hook goes on the HwndSource wrapping the window's handle, so every
                        // window message passes through WndProc.
                        HwndSource hs = HwndSource.FromHwnd(wih.Handle);
                        hs.AddHook(WndProc);
                    }
                    else
                    {
                        WindowInteropHelper wih = new WindowInteropHelper(window);
                        HwndSource hs = HwndSource.FromHwnd(wih.Handle);
                        // The same static WndProc method is passed, which matches the hook added
                        // earlier.
                        hs.RemoveHook(WndProc);
                    }

                }
            }
        }

        /// <summary>
        /// Raised once the window's handle exists, so FromHwnd can now find its source.
        /// </summary>
        private static void Window_SourceInitialized(object sender, EventArgs e)
        {
            WindowInteropHelper wih = new WindowInteropHelper(sender as Window);
            HwndSource hs = HwndSource.FromHwnd(wih.Handle);
            hs.AddHook(WndProc);
        }


        private const int WM_SYSCOMMAND = 0x112;
        private const int SC_MOVE = 0xF010;
        private static IntPtr WndProc(IntPtr hwnd, int msg, IntPtr wParam, IntPtr lParam, ref Boolean handled)
        {

            // The low four bits of wParam are masked off before the comparison, so for example
            // 0xF012 & 0xFFF0 gives 0xF010 and also matches SC_MOVE.
            if ((msg == WM_SYSCOMMAND) && ((wParam.ToInt32() & 0xFFF0) == SC_MOVE))
            {
                // Setting handled stops default processing of the command, so the window stays
                // where it is.
                handled = true;
            }

            // Zero is returned in every case; only the handled flag decides whether the message
            // continues.
            return IntPtr.Zero;
        }

        #endregion

    }
}
