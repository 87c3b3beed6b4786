/*
 * Holds an error code and its message text as two bindable properties. Each setter stores the new
 * value and then raises a Caliburn.Micro property-change notification, so bound views refresh.
 */
using RENNOTIA.Model.MelrorixEnum;
using Caliburn.Micro;

namespace Melrorix.StartUp.Core.Models.Editor
{
    public class ErrorMessageModel : PropertyChangedBase
    {
        private ErrorCode errorCode;
        public ErrorCode ErrorCode
        {
            get
            {
                return this.errorCode;
            }
            set
            {
                this.errorCode = value;
                // The notification is raised after the field is assigned, so listeners that read
                // ErrorCode in their handler see the new value.
                this.NotifyOfPropertyChange(() => this.ErrorCode);
            }
        }
        private string _message;

        public ErrorMessageModel()
        {
        }
        /// <summary>
        /// Setting the same text again still raises a notification, because the setter does not
        /// compare old and new values.
        /// </summary>
        public string Message
        {
            get
            {
                return this._message;
            }
            set
            {
                this._message = value;
                this.NotifyOfPropertyChange(() => this.Message);
            }
        }
    }
}
