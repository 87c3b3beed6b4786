/*
 * Holds one report record (an account id string, a report type, a date range and an update time)
 * as a bindable object. Each of the four value setters marks its IsEnabled flag true and then
 * raises PropertyChanged only if the value actually differs. The flags therefore answer "was this
 * assigned", while the event answers "did this change". Callers can clear or force the flags
 * through the IsEnabled_ properties.
 */
using System;using System.Collections.Generic;using System.Linq;using System.Text;using System.ComponentModel;
namespace RENNOTIA.Model
{
  public class MReport: INotifyPropertyChanged
  {
      private string _accountuuid;        private long _reporttype;        private long _daterange;        private DateTime _updatetime;
      /// <summary>
      /// Each flag starts false and turns true on any assignment of its property, even one that
      /// repeats the current value.
      /// </summary>
      private bool _isenabled_accountuuid;        private bool _isenabled_reporttype;        private bool _isenabled_daterange;        private bool _isenabled_updatetime;

        public string Accountuuid
        {
           get{return _accountuuid;}
           // Strings compare by value here, so assigning an equal string sets the flag but raises
           // no event.
           set {_isenabled_accountuuid=true;if (value != _accountuuid)
           {_accountuuid = value;NotifyPropertyChanged("Accountuuid");}}
        }
        public long ReportType
        {
           get{return _reporttype;}
           set {_isenabled_reporttype=true;if (value != _reporttype)
           {_reporttype = value;NotifyPropertyChanged("ReportType");}}
        }
        public long DateRange
        {
           get{return _daterange;}
           set {_isenabled_daterange=true;if (value != _daterange)
           {_daterange = value;NotifyPropertyChanged("DateRange");}}
        }
        public DateTime UpdateTime
        {
           get{return _updatetime;}
           set {_isenabled_updatetime=true;if (value != _updatetime)
           {_updatetime = value;NotifyPropertyChanged("UpdateTime");}}
        }

        public bool IsEnabled_Accountuuid
        {
            get { return _isenabled_accountuuid; }
            set { _isenabled_accountuuid = value; }
        }
        public bool IsEnabled_ReportType
        {
            get { return _isenabled_reporttype; }
            set { _isenabled_reporttype = value; }
        }
        public bool IsEnabled_DateRange
        {
            get { return _isenabled_daterange; }
            set { _isenabled_daterange = value; }
        }
        public bool IsEnabled_UpdateTime
        {
            get { return _isenabled_updatetime; }
            set { _isenabled_updatetime = value; }
        }

      public event PropertyChangedEventHandler PropertyChanged;
      /// <summary>
      /// The event fires only when a handler is attached, and carries the public property name
      /// passed by the setter.
      /// </summary>
      private void NotifyPropertyChanged(string info)
      {if (PropertyChanged != null){PropertyChanged(this, new PropertyChangedEventArgs(info));}}
  }
}
