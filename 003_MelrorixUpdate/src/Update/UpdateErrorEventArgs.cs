/*
 * Carries an error message from Update's ErrorEvent to its handlers.
 */
namespace Melrorix.Update.Update {
    using System;

    public class UpdateErrorEventArgs : EventArgs {
        public UpdateErrorEventArgs(string errorInfo) {
            ErrorInfo = errorInfo;
        }

        public string ErrorInfo {
            get;
            set;
        }
    }
}
