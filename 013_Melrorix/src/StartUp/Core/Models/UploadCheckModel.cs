/*
 * Holds the counts of items that passed and failed the upload check for one CPC type, with change
 * notifications for binding. FailedCount also drives OptVisibility.
 */
using System.Windows;
using Caliburn.Micro;

namespace Melrorix.StartUp.Core.Models
{
    public class UploadCheckModel : PropertyChangedBase
    {
        private string cpcType;
        public string CpcType
        {
            get { return cpcType; }
            set
            {
                cpcType = value;
                NotifyOfPropertyChange(() => CpcType);
            }
        }
        
        private int passedCount;
        public int PassedCount
        {
            get { return passedCount; }
            set
            {
                passedCount = value;
                NotifyOfPropertyChange(() => PassedCount);
            }
        }

        private int failedCount;
        public int FailedCount
        {
            get { return failedCount; }
            set
            {
                failedCount = value; 
                // Visibility follows the count. Before FailedCount is first set it is Collapsed
                // and takes no space. A count of 0 then gives Hidden, which keeps the space, and
                // any positive count gives Visible.
                OptVisibility = FailedCount > 0 ? Visibility.Visible : Visibility.Hidden;
                NotifyOfPropertyChange(() => FailedCount);
            }
        }

        private Visibility optVisibility = Visibility.Collapsed;
        public Visibility OptVisibility
        {
            get
            {
                return optVisibility;
            }
            set
            {
                optVisibility = value;
                NotifyOfPropertyChange(() => OptVisibility);
            }
        }
    }
}
