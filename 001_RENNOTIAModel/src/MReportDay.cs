/*
 * Holds one report row as a bindable object. It carries ids for the account, plan, group, keyword
 * and idea, plus the row's type, date and device, numeric metrics such as cost, clicks,
 * impressions, click-through rate and average rank, and display text for the named items. Each
 * value setter sets a matching IsEnabled flag on any assignment and raises PropertyChanged only
 * when the value differs. The Set methods that take strings parse raw text through MyTools into
 * the typed metrics. Add merges another row's clicks, impressions and cost into this one and
 * rebuilds cost per click and click-through rate from the totals.
 */
using System;using System.Collections.Generic;using System.Linq;using System.Text;using System.ComponentModel;using MelrorixEnum = RENNOTIA.Model.MelrorixEnum;using RENNOTIA.Common;
namespace RENNOTIA.Model
{
  public class MReportDay: INotifyPropertyChanged
  {
      /// <summary>
      /// RCtr is kept as a whole number equal to the click-through percentage multiplied by
      /// 1,000,000, as both Add and SetRCtr compute it, so 1.5% is stored as 1,500,000.
      /// </summary>
      private string _reportdayuuid;        private string _accountuuid;        private long _rtype;        private DateTime _rdatetime;        private MelrorixEnum.ReportDevice _rdevice;        private long _accountid;        private long _planid;        private long _groupid;        private long _keywordid;        private long _ideaid;        private  double _rcost;        private  double _rcpc;        private long _rclick;        private long _rimpression;        private long _rctr;        private  double _ravgrank;        private long _rkeycount;        private long _rts;
      private string _accountname;        private string _planname;        private string _groupname;        private string _keywordname;        private string _searchkey;        private string _ideatitle;        private string _ideades1;        private string _ideades2;        private string _ideavisiturl;        private string _ideashowurl;        private string _ideavisiturl4mobile;        private string _ideashowurl4mobile;
      /// <summary>
      /// These flags record assignment, not change: each turns true on any set of its property and
      /// stays true until cleared through its IsEnabled_ property.
      /// </summary>
      private bool _isenabled_reportdayuuid;        private bool _isenabled_accountuuid;        private bool _isenabled_rtype;        private bool _isenabled_rdatetime;        private bool _isenabled_rdevice;        private bool _isenabled_accountid;        private bool _isenabled_planid;        private bool _isenabled_groupid;        private bool _isenabled_keywordid;        private bool _isenabled_ideaid;        private bool _isenabled_rcost;        private bool _isenabled_rcpc;        private bool _isenabled_rclick;        private bool _isenabled_rimpression;        private bool _isenabled_ravgrank;        private bool _isenabled_rts;        private bool _isenabled_rkeycount;        private bool _isenabled_rctr;
      private bool _isenabled_accountname;        private bool _isenabled_planname;        private bool _isenabled_groupname;        private bool _isenabled_keywordname;        private bool _isenabled_searchkey;        private bool _isenabled_ideatitle;        private bool _isenabled_ideades1;        private bool _isenabled_ideades2;        private bool _isenabled_ideavisiturl;        private bool _isenabled_ideashowurl;         private bool _isenabled_ideavisiturl4mobile;        private bool _isenabled_ideashowurl4mobile;

        public string ReportDayuuid
        {
           get{return _reportdayuuid;}
           // The flag is set before the equality test, so reassigning the same value still marks
           // the property as set while raising no event.
           set {_isenabled_reportdayuuid = true; if (value != _reportdayuuid)
           {_reportdayuuid = value;NotifyPropertyChanged("ReportDayuuid");}}
        }
        public string Accountuuid
        {
           get{return _accountuuid;}
           set {_isenabled_accountuuid = true; if (value != _accountuuid)
           {_accountuuid = value;NotifyPropertyChanged("Accountuuid");}}
        }
        public long RType
        {
           get{return _rtype;}
           set {_isenabled_rtype = true; if (value != _rtype)
           {_rtype = value;NotifyPropertyChanged("RType");}}
        }
        public DateTime RDateTime
        {
           get{return _rdatetime;}
           // DateTime inequality compares ticks only, so a value that differs just in Kind counts
           // as unchanged and raises no event.
           set {_isenabled_rdatetime = true; if (value != _rdatetime)
           {_rdatetime = value;NotifyPropertyChanged("RDateTime");}}
        }
        public MelrorixEnum.ReportDevice RDevice
        {
           get{return _rdevice;}
           // Enum values compare by their underlying number; the enum type itself comes from the
           // MelrorixEnum alias.
           set {_isenabled_rdevice = true; if (value != _rdevice)
           {_rdevice = value;NotifyPropertyChanged("RDevice");}}
        }
        public long AccountID
        {
           get{return _accountid;}
           set {_isenabled_accountid = true; if (value != _accountid)
           {_accountid = value;NotifyPropertyChanged("AccountID");}}
        }
        public long PlanID
        {
           get{return _planid;}
           set {_isenabled_planid = true; if (value != _planid)
           {_planid = value;NotifyPropertyChanged("PlanID");}}
        }
        public long GroupID
        {
           get{return _groupid;}
           set {_isenabled_groupid = true; if (value != _groupid)
           {_groupid = value;NotifyPropertyChanged("GroupID");}}
        }
        public long KeywordID
        {
           get{return _keywordid;}
           set {_isenabled_keywordid = true; if (value != _keywordid)
           {_keywordid = value;NotifyPropertyChanged("KeywordID");}}
        }
        public long IdeaID
        {
           get{return _ideaid;}
           set {_isenabled_ideaid = true; if (value != _ideaid)
           {_ideaid = value;NotifyPropertyChanged("IdeaID");}}
        }
        public double RCost
        {
           get{return _rcost;}
           // Double inequality treats NaN as unequal to itself, so assigning NaN raises the event
           // on every assignment.
           set {_isenabled_rcost = true; if (value != _rcost)
           {_rcost = value;NotifyPropertyChanged("RCost");}}
        }
        public double RCpc
        {
           get{return _rcpc;}
           set {_isenabled_rcpc = true; if (value != _rcpc)
           {_rcpc = value;NotifyPropertyChanged("RCpc");}}
        }
        /// <summary>
        /// RClick and RImpression are the counts that Add sums and from which it derives the two
        /// ratios.
        /// </summary>
        public long RClick
        {
           get{return _rclick;}
           set {_isenabled_rclick = true; if (value != _rclick)
           {_rclick = value;NotifyPropertyChanged("RClick");}}
        }
        public long RImpression
        {
           get{return _rimpression;}
           set {_isenabled_rimpression = true; if (value != _rimpression)
           {_rimpression = value;NotifyPropertyChanged("RImpression");}}
        }
        public long RCtr
        {
           get{return _rctr;}
           // Holds the scaled click-through value described at the fields; a direct assignment is
           // stored as given, with no scaling applied.
           set {_isenabled_rctr = true; if (value != _rctr)
           {_rctr = value;NotifyPropertyChanged("RCtr");}}
        }
        /// <summary>
        /// RAvgRank is only set directly or parsed by SetRAvgRank; Add does not combine it across
        /// rows.
        /// </summary>
        public double RAvgRank
        {
           get{return _ravgrank;}
           set {_isenabled_ravgrank = true; if (value != _ravgrank)
           {_ravgrank = value;NotifyPropertyChanged("RAvgRank");}}
        }
        public long RKeyCount
        {
           get{return _rkeycount;}
           set {_isenabled_rkeycount = true; if (value != _rkeycount)
           {_rkeycount = value;NotifyPropertyChanged("RKeyCount");}}
        }
        public long RTs
        {
           get{return _rts;}
           set {_isenabled_rts = true; if (value != _rts)
           {_rts = value;NotifyPropertyChanged("RTs");}}
        }
        public string AccountName
        {
           get{return _accountname;}
           // Text properties compare by string value and accept null, so assigning null over a
           // non-null name raises the event.
           set {_isenabled_accountname = true; if (value != _accountname)
           {_accountname = value;NotifyPropertyChanged("AccountName");}}
        }
        public string PlanName
        {
           get{return _planname;}
           set {_isenabled_planname = true; if (value != _planname)
           {_planname = value;NotifyPropertyChanged("PlanName");}}
        }
        public string GroupName
        {
           get{return _groupname;}
           set {_isenabled_groupname = true; if (value != _groupname)
           {_groupname = value;NotifyPropertyChanged("GroupName");}}
        }
        public string KeywordName
        {
           get{return _keywordname;}
           set {_isenabled_keywordname = true; if (value != _keywordname)
           {_keywordname = value;NotifyPropertyChanged("KeywordName");}}
        }
        public string SearchKey
        {
           get{return _searchkey;}
           set {_isenabled_searchkey = true; if (value != _searchkey)
           {_searchkey = value;NotifyPropertyChanged("SearchKey");}}
        }
        public string IdeaTitle
        {
           get{return _ideatitle;}
           set {_isenabled_ideatitle = true; if (value != _ideatitle)
           {_ideatitle = value;NotifyPropertyChanged("IdeaTitle");}}
        }
        public string IdeaDes1
        {
           get{return _ideades1;}
           set {_isenabled_ideades1 = true; if (value != _ideades1)
           {_ideades1 = value;NotifyPropertyChanged("IdeaDes1");}}
        }
        public string IdeaDes2
        {
           get{return _ideades2;}
           set {_isenabled_ideades2 = true; if (value != _ideades2)
           {_ideades2 = value;NotifyPropertyChanged("IdeaDes2");}}
        }
        public string IdeaVisitUrl
        {
           get{return _ideavisiturl;}
           set {_isenabled_ideavisiturl = true; if (value != _ideavisiturl)
           {_ideavisiturl = value;NotifyPropertyChanged("IdeaVisitUrl");}}
        }
        public string IdeaMobileVisitUrl
        {
            get { return _ideavisiturl4mobile; }
            // The public name IdeaMobileVisitUrl differs from the backing field name; the event
            // reports the public name so bindings to it update.
            set {_isenabled_ideavisiturl4mobile = true; if (value != _ideavisiturl4mobile)
            { _ideavisiturl4mobile = value; NotifyPropertyChanged("IdeaMobileVisitUrl"); }}
        }
        public string IdeaShowUrl
        {
           get{return _ideashowurl;}
           set {_isenabled_ideashowurl = true; if (value != _ideashowurl)
           {_ideashowurl = value;NotifyPropertyChanged("IdeaShowUrl");}}
        }
        public string IdeaMobileShowUrl
        {
            get { return _ideashowurl4mobile; }
            set
            {
               // Same flag-then-compare order as the other setters, written out over several
               // lines.
               _isenabled_ideashowurl4mobile = true;
                if (value != _ideashowurl4mobile)
                { _ideashowurl4mobile = value; NotifyPropertyChanged("IdeaMobileShowUrl"); }
            }}

        /// <summary>
        /// These accessors expose the assignment flags so a caller can read which properties were
        /// set, or clear them; writing a flag raises no PropertyChanged.
        /// </summary>
        public bool IsEnabled_ReportDayuuid
        {
            get { return _isenabled_reportdayuuid; }
            set { _isenabled_reportdayuuid = value; }
        }
        public bool IsEnabled_Accountuuid
        {
            get { return _isenabled_accountuuid; }
            set { _isenabled_accountuuid = value; }
        }
        public bool IsEnabled_RType
        {
            get { return _isenabled_rtype; }
            set { _isenabled_rtype = value; }
        }
        public bool IsEnabled_RDateTime
        {
            get { return _isenabled_rdatetime; }
            set { _isenabled_rdatetime = value; }
        }
        public bool IsEnabled_RDevice
        {
            get { return _isenabled_rdevice; }
            set { _isenabled_rdevice = value; }
        }
        public bool IsEnabled_AccountID
        {
            get { return _isenabled_accountid; }
            set { _isenabled_accountid = value; }
        }
        public bool IsEnabled_PlanID
        {
            get { return _isenabled_planid; }
            set { _isenabled_planid = value; }
        }
        public bool IsEnabled_GroupID
        {
            get { return _isenabled_groupid; }
            set { _isenabled_groupid = value; }
        }
        public bool IsEnabled_KeywordID
        {
            get { return _isenabled_keywordid; }
            set { _isenabled_keywordid = value; }
        }
        public bool IsEnabled_IdeaID
        {
            get { return _isenabled_ideaid; }
            set { _isenabled_ideaid = value; }
        }
        public bool IsEnabled_RCost
        {
            get { return _isenabled_rcost; }
            set { _isenabled_rcost = value; }
        }
        public bool IsEnabled_RCpc
        {
            get { return _isenabled_rcpc; }
            set { _isenabled_rcpc = value; }
        }
        public bool IsEnabled_RClick
        {
            get { return _isenabled_rclick; }
            set { _isenabled_rclick = value; }
        }
        public bool IsEnabled_RImpression
        {
            get { return _isenabled_rimpression; }
            set { _isenabled_rimpression = value; }
        }        
        public bool IsEnabled_RAvgRank
        {
            get { return _isenabled_ravgrank; }
            set { _isenabled_ravgrank = value; }
        }
        public bool IsEnabled_RKeyCount
        {
            get { return _isenabled_rkeycount; }
            set { _isenabled_rkeycount = value; }
        }
        public bool IsEnabled_RTs
        {
            get { return _isenabled_rts; }
            set { _isenabled_rts = value; }
        }
        public bool IsEnabled_RCtr
        {
            get { return _isenabled_rctr; }
            set { _isenabled_rctr = value; }
        }
        public bool IsEnabled_AccountName
        {
            get { return _isenabled_accountname; }
            set { _isenabled_accountname = value; }
        }
        public bool IsEnabled_PlanName
        {
            get { return _isenabled_planname; }
            set { _isenabled_planname = value; }
        }
        public bool IsEnabled_GroupName
        {
            get { return _isenabled_groupname; }
            set { _isenabled_groupname = value; }
        }
        public bool IsEnabled_KeywordName
        {
            get { return _isenabled_keywordname; }
            set { _isenabled_keywordname = value; }
        }
        public bool IsEnabled_SearchKey
        {
            get { return _isenabled_searchkey; }
            set { _isenabled_searchkey = value; }
        }
        public bool IsEnabled_IdeaTitle
        {
            get { return _isenabled_ideatitle; }
            set { _isenabled_ideatitle = value; }
        }
        public bool IsEnabled_IdeaDes1
        {
            get { return _isenabled_ideades1; }
            set { _isenabled_ideades1 = value; }
        }
        public bool IsEnabled_IdeaDes2
        {
            get { return _isenabled_ideades2; }
            set { _isenabled_ideades2 = value; }
        }
        public bool IsEnabled_IdeaVisitUrl
        {
            get { return _isenabled_ideavisiturl; }
            set { _isenabled_ideavisiturl = value; }
        }
        public bool IsEnabled_IdeaShowUrl
        {
            get { return _isenabled_ideashowurl; }
            set { _isenabled_ideashowurl = value; }
        }

      public event PropertyChangedEventHandler PropertyChanged;
      /// <summary>
      /// Raises PropertyChanged only when a handler is attached, passing the property name supplied
      /// by the setter.
      /// </summary>
      private void NotifyPropertyChanged(string info)
      {if (PropertyChanged != null){PropertyChanged(this, new PropertyChangedEventArgs(info));}}
      /// <summary>
      /// Merges another row's totals into this one, and other must not be null. Each step goes
      /// through the property setters, so the touched properties get their flags set and raise
      /// events. RAvgRank, RKeyCount, RTs and the text and id properties keep their current values.
      /// </summary>
      public void Add(MReportDay other)
      {
          // Other's values are read through its getters, so merging a row with itself doubles
          // these totals.
          this.RClick += other.RClick;
          this.RImpression += other.RImpression;
          // The sums must come before the ratios, which are rebuilt from the new totals rather
          // than averaged. For example, 1 click and cost 1.0 plus 2 clicks and cost 3.5 give 3
          // clicks, cost 4.5 and RCpc 1.5.
          this.RCost += other.RCost;
          // With zero total clicks RCpc is set to 0 instead of dividing by zero.
          this.RCpc = this.RClick != 0 ? this.RCost / Convert.ToDouble(this.RClick) : 0;
          // Clicks over impressions, times 100 for a percentage, times 1,000,000 for storage. For
          // example, 3 clicks over 200 impressions gives 0.015, then 1.5, then 1,500,000 before
          // MyToInt64; zero impressions yields 0.
          this.RCtr = this.RImpression != 0 ? MyTools.MyToInt64(Convert.ToDouble(this.RClick) / Convert.ToDouble(this.RImpression) * 100 * 1000000) : 0;

      }
      /// <summary>
      /// Parses a click-through rate written as a percentage, with or without a trailing percent
      /// sign, into the same scaled whole number that Add produces.
      /// </summary>
      public void SetRCtr(string value)
      {
          // Only one trailing "%" is removed; a null value throws here because EndsWith is called
          // on it.
          if (value.EndsWith("%")) { value = value.Substring(0, value.Length - 1); }
          // For "1.5%" the text becomes "1.5", MyToDouble gives 1.5, and the stored value is
          // 1,500,000.
          this.RCtr = MyTools.MyToInt64(MyTools.MyToDouble(value) * 1000000);
      }
      /// <summary>
      /// This and the following Set methods turn raw text into the typed property through MyTools
      /// and then go through the normal setter. The flag is therefore set, and an event is raised
      /// when the parsed value differs.
      /// </summary>
      public void SetRImpression(string value)
      {
          this.RImpression = MyTools.MyToInt64(value);
      }
      public void SetRClick(string value)
      {
          this.RClick = MyTools.MyToInt64(value);
      }
      public void SetRAvgRank(string value)
      {
          this.RAvgRank = MyTools.MyToDouble(value);
      }
      public void SetRKeyCount(string value)
      {
          // RKeyCount and RTs are parsed as whole numbers, and Add leaves them untouched when rows
          // are merged.
          this.RKeyCount = MyTools.MyToInt64(value);
      }
      public void SetRTs(string value)
      {
          this.RTs = MyTools.MyToInt64(value);
      }
      
      /// <summary>
      /// An RCpc set from text is stored as parsed; a later Add overwrites it with cost divided by
      /// clicks.
      /// </summary>
      public void SetRCpc(string value)
      {
          this.RCpc = MyTools.MyToDouble(value);
      }
      public void SetRCost(string value)
      {
          // RCost is parsed as a double, and Add sums it directly with the other row's cost.
          this.RCost = MyTools.MyToDouble(value);
      }

    }
}
