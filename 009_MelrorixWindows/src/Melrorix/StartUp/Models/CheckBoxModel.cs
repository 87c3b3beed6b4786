using Caliburn.Micro;
using System.Windows;
using System.Linq.Expressions;

namespace Melrorix.StartUp.Models
{
    /// <summary>
    /// Bindable state for one check box. Every setter raises a change notification, even when the
    /// new value equals the old one.
    /// </summary>
    public class CheckBoxModel : PropertyChangedBase
    {
        private string _content;        // 命名约定 _content变量名
        public string Content           // 局部属性内容
        {
            get { return _content; }
            set
            {
                _content = value;
                NotifyOfPropertyChange(() => Content);
            }
        }
        
        private Visibility _visibility;
        public Visibility Visibility
        {
            get { return _visibility; }
            set
            {
                _visibility = value;
                NotifyOfPropertyChange(() => Visibility);
            }
        }

        private bool _isChecked;
        public bool IsChecked
        {
            get { return _isChecked; }
            set
            {
                _isChecked = value;
                NotifyOfPropertyChange(() => IsChecked);
            }
        }

        private bool _isEnabled;
        public bool IsEnabled
        {
            get { return _isEnabled; }
            set
            {
                _isEnabled = value;
                NotifyOfPropertyChange(() => IsEnabled);
            }
        }

        /// <summary>
        /// The constructor assigns through the properties, so notifications fire during
        /// construction. Visibility is never set here, so it stays at its default value, which is
        /// Visibility.Visible.
        /// </summary>
        public CheckBoxModel(
            string content = "", 
            bool isChecked = false,
            bool isEnabled = true)
        {
            Content = content;
            IsChecked = isChecked;
            IsEnabled = isEnabled;
        }
    }
}
