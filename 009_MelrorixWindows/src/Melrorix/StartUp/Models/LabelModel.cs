using Caliburn.Micro;
using System.Linq.Expressions;
using System.Windows;

namespace Melrorix.StartUp.Models
{
    /// <summary>
    /// Bindable text, visibility and foreground for a label. Foreground is kept as a string, and
    /// the view binding has to convert it.
    /// </summary>
    public class LabelModel : PropertyChangedBase
    {
        private string _content;
        public string Content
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

        private string _foreground;
        public string Foreground
        {
            get { return _foreground; }
            set
            {
                _foreground = value;
                NotifyOfPropertyChange(() => Foreground);
            }
        }

        /// <summary>
        /// Foreground is not set by the constructor and stays null until assigned.
        /// </summary>
        public LabelModel(string content = "", Visibility visibility = Visibility.Visible)
        {
            Content = content;
            Visibility = visibility;
        }
    }
}
