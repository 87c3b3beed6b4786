using Caliburn.Micro;
using System.Linq.Expressions;
using System.Windows;

namespace Melrorix.StartUp.Models
{
    /// <summary>
    /// Bindable visibility and enabled state for one grid column. It has the same shape and
    /// defaults as ControlModel.
    /// </summary>
    public class DataGridColumnModel : PropertyChangedBase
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
        /// A new column starts enabled and visible unless the caller changes it.
        /// </summary>
        public DataGridColumnModel()
        {
            IsEnabled = true;
            Visibility = Visibility.Visible;
        }
    }
}
