/*
 * A bindable description of a button for the start-up views. Each of its four properties stores
 * its value and raises a change notification through Caliburn.Micro's PropertyChangedBase, so a
 * bound view refreshes when code changes the name, content, enabled state or visibility.
 */
using Caliburn.Micro;
using System.Windows;

namespace Melrorix.StartUp.Models
{
    public class Button : PropertyChangedBase
    {
        /// <summary>按钮控件显示名称</summary>
        private string name;
        /// <summary>按钮控件提示信息</summary>
        private string content;
        /// <summary>是否可用</summary>
        private bool isEnabled;
        /// <summary>是否可见</summary>
        private Visibility visibility;

        /// <summary>按钮显示名称</summary>
        public string Name
        {
            get { return name; }
            set
            {
                name = value;
                // Notifies on every assignment, even when the new value equals the old one, so
                // bound views re-read the property each time it is set.
                NotifyOfPropertyChange(() => Name);
            }
        }
        /// <summary>按钮控件提示信息</summary>
        public string Content
        {
            get { return content; }
            set
            {
                content = value;
                NotifyOfPropertyChange(() => Content);
            }
        }
        /// <summary>是否可用</summary>
        public bool IsEnabled
        {
            get { return isEnabled; }
            set
            {
                isEnabled = value;
                NotifyOfPropertyChange(() => IsEnabled);
            }
        }
        /// <summary>是否可见</summary>
        public Visibility Visibility
        {
            get { return visibility; }
            set
            {
                visibility = value;
                NotifyOfPropertyChange(() => Visibility);
            }
        }

        /// <summary>构造函数</summary>
        public Button(string name, string content = null)
        {
            // The constructor goes through the setters, so each assignment raises its
            // notification. A new button starts enabled and visible, and Content stays null when
            // no second argument is given.
            Name = name;
            Content = content;
            IsEnabled = true;
            Visibility = Visibility.Visible;
        }
    }
}
