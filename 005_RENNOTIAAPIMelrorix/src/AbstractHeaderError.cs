using System.Collections.Generic;

namespace RENNOTIA.API.Melrorix
{
    /// <summary>
    /// Code-to-message table of the service errors; the subclass fills it in Loading.
    /// </summary>
    public abstract class AbstractHeaderError
    {
        protected Dictionary<long, string> errors;

        protected AbstractHeaderError()
        {
            Loading();
        }

        protected abstract void Loading();

        protected void ErrorsAdd(long code, string message)
        {
            errors[code] = message;
        }

        /// <summary>
        /// The message for the code, or an empty string for a code the table lacks.
        /// </summary>
        public string GetMessage(long code)
        {
            string message;
            return errors.TryGetValue(code, out message) ? message : string.Empty;
        }
    }
}
