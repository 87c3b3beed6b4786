/*
 * Holds one bindable item with an id, an arbitrary value, display text and a check flag. Every
 * setter stores the value and then raises a change notification, so bound lists and check boxes
 * refresh when any field is assigned.
 */
using Caliburn.Micro;

namespace Melrorix.StartUp.Core.Models
{
    public class CommonItem:PropertyChangedBase
    {
        private string uuid;
        public string Uuid
        {
            get { return uuid; }
            set {
                uuid = value;
                NotifyOfPropertyChange(() => Uuid);
            }
        }
        private object value;
        public object Value
        {
            get { return this.value; }
            set { 
                this.value = value;
                NotifyOfPropertyChange(() => Value);
            }
        }
        private string text;
        public string Text
        {
            get {
                return this.text;
            }
            set {
                this.text = value;
                NotifyOfPropertyChange(() => Text);
            }
        }

        private bool ischecked;
        public bool IsChecked {
            get { return ischecked; }
            set {
                ischecked = value;
                NotifyOfPropertyChange(() => IsChecked);
            }
        }

        /// <summary>
        /// Lists and combo boxes that show the item without a template display its Text; a null
        /// Text gives a null string.
        /// </summary>
        public override string ToString()
        {
            return Text;
        }
     }
}
