using Caliburn.Micro;
using System.Linq.Expressions;
using System.Windows;

namespace Melrorix.StartUp.Models
{
    /// <summary>
    /// Bindable visibility and enabled state for a generic control. Each setter raises a
    /// notification on every assignment.
    /// </summary>
    public class ControlModel : PropertyChangedBase
    {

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
        /// IsEnabled would otherwise default to false. Visibility would already be Visible by
        /// default, so setting it here only makes the starting state explicit.
        /// </summary>
        public ControlModel()
        {
            IsEnabled = true;
            Visibility = Visibility.Visible;
        }
    }
}
