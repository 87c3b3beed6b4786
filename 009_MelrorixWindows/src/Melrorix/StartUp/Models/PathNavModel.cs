/*
 * Holds the plan name and group name shown in a navigation path. Both start as empty strings
 * rather than null, and each assignment raises a change notification so a bound path display
 * follows them.
 */
using Caliburn.Micro;

namespace Melrorix.StartUp.Models
{
    public class PathNavModel : PropertyChangedBase
    {
        private string _planNane = string.Empty;
        public string PlanName
        {
            get
            {
                return _planNane;
            }
            set
            {
                _planNane = value;
                NotifyOfPropertyChange(() => PlanName);
            }
        }

        private string _groupNane = string.Empty;
        public string GroupName
        {
            get
            {
                return _groupNane;
            }
            set
            {
                _groupNane = value;
                NotifyOfPropertyChange(() => GroupName);
            }
        }
    }
}
