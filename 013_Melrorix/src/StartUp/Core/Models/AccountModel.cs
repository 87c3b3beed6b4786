/*
 * Holds one account row: its id, name, company, last-update text and selection flag. It derives
 * from PropertyChangedBase, but these auto-properties raise no change notifications.
 */
using Caliburn.Micro;

namespace Melrorix.StartUp.Core.Models
{
    public class AccountModel:PropertyChangedBase
    {
        public string UUID {
            get;
            set;
        }


        public string Name
        {
            get;
            set;
        }

        public string Company
        {
            get;
            set;
        }

        public string LastUpdateTime
        {
            get;
            set;
        }
        public bool IsSelected
        {
            get;
            set;
        }
    }
}
