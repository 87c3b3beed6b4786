/*
 * Holds the visibility and enabled state of a client menu entry, and notifies bound views whenever
 * either is assigned.
 */
using Caliburn.Micro;
using System.Windows;

namespace Melrorix.StartUp.Models
{
    /// <summary>客户端菜单</summary>
    public class MenuItem:PropertyChangedBase
    {
        /// <summary>用戶权限</summary>
        private Visibility visibility;
        public Visibility Visibility
        {
            get { return visibility; }
            set
            {
                visibility = value;
                NotifyOfPropertyChange(() => Visibility);
            }
        }
        /// <summary>用户访问权限</summary>
        private bool isEnabled;
        public bool IsEnabled
        {
            get { return isEnabled; }
            set
            {
                isEnabled = value;
                NotifyOfPropertyChange(() => IsEnabled);
            }
        }

        /// <summary>
        /// With no arguments a menu item is enabled and visible. Both values pass through the
        /// setters, so each raises a notification.
        /// </summary>
        public MenuItem(bool isEnabled = true, Visibility visibility = Visibility.Visible)
        {
            Visibility = visibility;
            IsEnabled = isEnabled;
        }
    }
}
