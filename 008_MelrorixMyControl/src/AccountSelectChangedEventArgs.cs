/*
 * Event arguments that carry a single MUser object, which subscribers read and replace through the
 * SelectedUser property.
 */
using System;
using System.Windows.Forms;
using RENNOTIA.Model;
using RENNOTIA.Bll;

namespace Melrorix.MyControl
{
    public class AccountSelectChangedEventArgs : EventArgs
    {
        private MUser _selectedUser;
 

        public MUser SelectedUser
        {
            get { return _selectedUser; }
            set { _selectedUser = value; }
        }
    }
}
