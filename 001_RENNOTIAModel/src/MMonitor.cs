/*
 * Holds one monitor entry: an operation text, a frequency, an item type and a message. Each setter
 * sets its IsEnabled_ flag to true on every assignment and raises PropertyChanged with the
 * property name only when the new value differs. So the flags record which fields were ever
 * assigned, and the event reports real changes. Subscribers are kept in a private delegate behind
 * custom add/remove accessors.
 */
using System;
using RENNOTIA.Model.MelrorixEnum;
using System.ComponentModel;

namespace RENNOTIA.Model
{
    public class MMonitor
    {
        private string _operation;
        private int _frequency;
        private MonitorItemType _type;
        private string _message;


        #region  属性是否启用
        /// <summary>
        /// These flags can be written directly, so a caller may clear one; the matching property
        /// setter sets it to true again.
        /// </summary>
        public bool IsEnabled_Operation
        {
            get { return _isenabled_operation; }
            set { _isenabled_operation = value; }
        }
        private bool _isenabled_operation;

        public bool IsEnabled_Frequency
        {
            get { return _isenabled_frequency; }
            set { _isenabled_frequency = value; }
        }
        private bool _isenabled_frequency;
      
        public bool IsEnabled_Type
        {
            get { return _isenabled_type; }
            set { _isenabled_type = value; }
        }
        private bool _isenabled_type;

        public bool IsEnabled_Message
        {
            get { return _isenabled_message; }
            set { _isenabled_message = value; }
        }
        private bool _isenabled_message;
        #endregion

        public string Operation { 
            get { return _operation; }
            set {
                _isenabled_operation = true;
                // For strings, != compares contents, so assigning an equal string built elsewhere
                // raises no event.
                if (value != _operation)
                {
                    _operation = value;
                    NotifyPropertyChanged("Operation");
                }
            }
        }
        public int Frequency { 
            get { return _frequency; }
            set {
                // Frequency starts at 0, so assigning 0 to a new object marks the flag without
                // notifying.
                _isenabled_frequency = true;
                if (value != _frequency)
                {
                    _frequency = value;
                    NotifyPropertyChanged("Frequency");
                }
            }
        }
        public MonitorItemType Type { 
            get { return _type; }
            set {
                _isenabled_type = true;
                if (value != _type)
                {
                    _type = value;
                    NotifyPropertyChanged("Type");
                }
            }
        }
        public string Message { 
            get { return _message; }
            set {
                _isenabled_message = true;
                if (value != _message)
                {
                    _message = value;
                    NotifyPropertyChanged("Message");
                }
            }
        }

        /// <summary>
        /// Stays null until the first subscriber is added, hence the null check before invoking.
        /// </summary>
        private PropertyChangedEventHandler PropertyChangedHandler;
        public event PropertyChangedEventHandler PropertyChanged
        {
            add
            {
                PropertyChangedHandler += value;
            }
            remove
            {
                PropertyChangedHandler -= value;
            }
        }

        private void NotifyPropertyChanged(String info)
        {
            if (PropertyChangedHandler != null)
            {
                PropertyChangedHandler(this, new PropertyChangedEventArgs(info));
            }
        }

        /// <summary>
        /// Nested enum, referenced from outside as MMonitor.MonitorItemType. Exception (1) and
        /// EXCEPTION (3) are distinct members that differ only in case, so code switching on Type
        /// must handle them separately.
        /// </summary>
        public enum MonitorItemType
        {
            Info = 0,
            Exception = 1,
        FUNCTION = 2,
        EXCEPTION = 3
    }  
    }
}
