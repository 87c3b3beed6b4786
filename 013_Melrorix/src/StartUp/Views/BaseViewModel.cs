/*
 * Base for the application's Caliburn.Micro screens, giving them the attached view, its hosting
 * window and a WinForms owner handle, plus shortcuts for dialogs. OnViewAttached records the view,
 * and FindElement, MainWindow and MainWindowOwner all depend on it. Before a view is attached,
 * these members return null or fail. Dialogs open through the IoC-resolved IWindowManager or as
 * MessageDialog instances. The ShowMessageDialog overloads build and show the dialog on the UI
 * thread and return its result.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Forms;
using System.Windows.Interop;
using System.Windows.Media;
using Caliburn.Micro;
using Melrorix.Controls.Extensions;
using Melrorix.StartUp.Controls;
using Melrorix.StartUp.Core;
using Melrorix.StartUp.Models;

namespace Melrorix.StartUp.Views
{
    public abstract class BaseViewModel : Caliburn.Micro.Screen
    {
        private Window _window;
        private System.Windows.Forms.IWin32Window _windowOwner;

        protected FrameworkElement View { get; set; }

        /// <summary>
        /// Resolved from the IoC container when the view model is constructed, so the container
        /// must be set up before any derived view model is created.
        /// </summary>
        protected MelrorixContext MelrorixContext = IoC.Get<MelrorixContext>();

        protected Window MainWindow
        {
            get
            {
                // A view that is itself a Window is returned without being cached; otherwise the
                // nearest ancestor Window is found once and kept in _window.
                if (_window == null)
                {
                    if (View is Window)
                        return View as Window;
                    _window = View.ParentOfType<Window>();
                }
                return _window;
            }
        }

        protected System.Windows.Forms.IWin32Window MainWindowOwner
        {
            get
            {
                try
                {
                    // Reads the handle on the window's dispatcher thread. A zero handle (window
                    // not yet created) or any exception yields null rather than propagating.
                    MainWindow.Dispatcher.Invoke(new System.Action(() =>
                    {
                        IntPtr ptr = new WindowInteropHelper(MainWindow).Handle;
                        // Wraps the raw handle as an IWin32Window for WinForms calls that take an
                        // owner.
                        _windowOwner = new WindowWrapper(ptr);
                    }));
                    if (_windowOwner == null || _windowOwner.Handle == new IntPtr(0))
                    {
                        return null;
                    }
                    else
                    {
                        return _windowOwner;
                    }
                }
                catch
                {
                    return null;
                }
            }
        }

        protected override void OnViewAttached(object view, object context)
        {
            base.OnViewAttached(view, context);
            View = view as FrameworkElement;
        }

        /// <summary>
        /// Searches the view's name scope; returns null with no view attached, an unknown name, or
        /// an element that is not a FrameworkElement.
        /// </summary>
        protected FrameworkElement FindElement(string name)
        {
            try
            {
                if (View == null)
                    return null;
                return View.FindName(name) as FrameworkElement;
            }
            catch (System.Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Same lookup, but it also returns null when the element is not of type T.
        /// </summary>
        protected T FindElement<T>(string name)
            where T : FrameworkElement
        {
            try
            {
                if (View == null)
                    return null;
                return View.FindName(name) as T;
            }
            catch (System.Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Shows modally and turns a null result (closed without a result) into false.
        /// </summary>
        protected bool ShowWindow<T>()
        {
            var vm = IoC.Get<T>();
            var windowManager = IoC.Get<IWindowManager>();
            bool? result = windowManager.ShowDialog(vm);
            return result ?? false;
        }

        protected bool ShowWindow(object model)
        {
            var windowManager = IoC.Get<IWindowManager>();
            bool? result = windowManager.ShowDialog(model);
            return result ?? false;
        }

        /// <summary>
        /// Unlike ShowWindow, keeps the nullable result so callers can tell no result from false.
        /// </summary>
        protected bool? ShowDialog(object rootModel, object context = null, IDictionary<string, object> settings = null)
        {
            var windowManager = IoC.Get<IWindowManager>();
            return windowManager.ShowDialog(rootModel, context, settings);
        }

        protected bool? ShowDialog<T>(
            object context = null, IDictionary<string, object> settings = null)
        {
            var vm = IoC.Get<T>();
            var windowManager = IoC.Get<IWindowManager>();
            return windowManager.ShowDialog(vm, context, settings);
        }

        /// <summary>
        /// Dims the main window with a half-transparent black grid by moving its content into a new
        /// grid under the layer; the content is detached first because an element can have only one
        /// logical parent.
        /// </summary>
        private void ShowLayer()
        {
            var layer = new System.Windows.Controls.Grid
            {
                Background = new SolidColorBrush(System.Windows.Media.Color.FromArgb(0x80, 0x00, 0x00, 0x00))
            };
            var vm = MainWindow.Content as UIElement;
            MainWindow.Content = null;
            var grid = new System.Windows.Controls.Grid();
            grid.Children.Add(vm);
            grid.Children.Add(layer);

            MainWindow.Content = grid;
        }

        protected bool ShowConfirmDialog(string title, string content)
        {
            var dlg = new MessageDialog(title, content, MessageDialog.DialogType.QUESTION,
                System.Windows.Forms.MessageBoxButtons.OKCancel);

            // Runs on the calling thread, unlike ShowMessageDialog, which marshals to the UI
            // thread.
            var ret = dlg.ShowDialog();
            return ret ?? false;
        }

        protected void ShowWarningMessage(string content)
        {
            // Uses a fixed title and a single OK button.
            ShowMessageDialog("提示", content, MessageDialog.DialogType.WARNING);
        }

        public bool? ShowMessageDialog(string title, string message, MessageDialog.DialogType type)
        {
            bool? rst = null;
            // Execute.OnUIThread runs synchronously, so rst already holds the dialog result when
            // the method returns.
            Execute.OnUIThread(new System.Action(() =>
            {
                var dlg = new MessageDialog(title, message, type, MessageBoxButtons.OK);
                rst = dlg.ShowDialog();
            }));

            return rst;
        }

        public bool? ShowMessageDialog(string title, string message, MessageDialog.DialogType type,
            MessageBoxButtons aMessageBoxButtons)
        {
            bool? rst = null;
            // Same as above, but the caller chooses the buttons.
            Execute.OnUIThread(new System.Action(() =>
            {
                var dlg = new MessageDialog(title, message, type, aMessageBoxButtons);
                rst = dlg.ShowDialog();
            }));
            return rst;
        }

        public bool? ShowMessageDialog(string title, string message, MessageDialog.DialogType type,
            MessageBoxButtons aMessageBoxButtons, string userDefineOkString)
        {
            bool? rst = null;
            Execute.OnUIThread(new System.Action(() =>
            {
                // Also passes custom text for the OK button.
                var dlg = new MessageDialog(title, message, type, aMessageBoxButtons, userDefineOkString);
                rst = dlg.ShowDialog();
            }));

            return rst;
        }

        public bool? ShowMessageDialog(string title, string message, MessageDialog.DialogType type,
            MessageBoxButtons aMessageBoxButtons, string userDefineOkString, string userDefineCancelString)
        {
            bool? rst = null;
            Execute.OnUIThread(new System.Action(() =>
            {
                // Also passes custom text for the Cancel button.
                var dlg = new MessageDialog(title, message, type, aMessageBoxButtons, userDefineOkString, userDefineCancelString);
                rst = dlg.ShowDialog();
            }));

            return rst;
        }
    }
}
