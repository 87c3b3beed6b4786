/*
 * An editable copy of an idea record that notifies bound listeners when a value changes and tracks
 * which values have ever been assigned. Each value lives in a private field behind a property
 * whose setter does two things in order: it marks a matching boolean flag as set, and then raises
 * PropertyChanged only if the new value differs from the stored one. The flags start false and are
 * read or cleared through the IsEnabled_ properties, which never raise events. So after a batch of
 * assignments, the flags show which members a caller touched, whether or not their values changed.
 */
using System;
using System.ComponentModel;

namespace RENNOTIA.Model
{
    /// <summary>
    /// 创意校验修改历史记录实体,跟创意历史实体类唯一的区别：
    /// 不包含layoutid、starttime、endtime、deleteflag、lastmoduser、lastmodtime
    /// 增加planName[cpc农历计划名称]、groupName[cpc农历单元名称]字段
    /// </summary>
    public class MShadowIdea: INotifyPropertyChanged
    {
        /// <summary>
        /// Backing stores for the public properties. Each field is read and written only through
        /// its property, so every write also sets the field's flag.
        /// </summary>
        private string _ideauuid;
        private string _groupuuid;
        private string _planuuid;
        /// <summary>
        /// Numeric ids stay 0 until assigned; an unassigned id and an id set to 0 can only be told
        /// apart through the flag.
        /// </summary>
        private long _cpcplanid;
        private long _groupid;
        private string _planName;
        private string _groupName;
        private long _ideaid;
        private short _isnew;
        /// <summary>
        /// Enum-typed fields start at the enum's zero value, and the getters return that value
        /// until a setter runs.
        /// </summary>
        private MelrorixEnum.OnlineType _tag;
        private MelrorixEnum.ErrorCode _localstate;
        private bool _pause;
        private MelrorixEnum.StatusAll _status;
        private string _title;
        private string _description1;
        private string _description2;
        private string _visiturl;
        private string _showurl;
        private string _mobilevisiturl;
        private string _mobileshowurl;
        /// <summary>
        /// DateTime fields start at DateTime.MinValue until assigned.
        /// </summary>
        private System.DateTime _createtime;
        private System.DateTime _updatetime;
        private double _rcost;
        private double _rcpc;
        private long _rclick;
        private long _rimpression;
        private double _rctr;
        private string _auditFailedReason;
        private MelrorixEnum.IdeaPreferenceType _preference;
        /// <summary>
        /// Backs Color. Its flag is _isenable_color, so the name does not follow the other field
        /// names.
        /// </summary>
        private int color;

        public string Ideauuid
        {
            get { return _ideauuid; }
            // Setter pattern shared by every property: the flag is set first and unconditionally,
            // then the value and event are handled only on a real change. For example, assigning
            // "a" to a fresh instance sets the flag, stores "a" and raises "Ideauuid"; assigning
            // "a" again leaves the flag true and raises nothing.
            set  { _isenabled_ideauuid = true; if (value != _ideauuid) { _ideauuid = value; NotifyPropertyChanged("Ideauuid"); } }
        }
        public string Groupuuid
        {
            get { return _groupuuid; }
            set  { _isenabled_groupuuid = true; if (value != _groupuuid) { _groupuuid = value; NotifyPropertyChanged("Groupuuid"); } }
        }
        public string Planuuid
        {
            get { return _planuuid; }
            set { _isenabled_planuuid = true; if (value != _planuuid) { _planuuid = value; NotifyPropertyChanged("Planuuid"); } }
        }
        public string planName
        {
            get { return _planName; }
            // The event name is the lowercase "planName", matching this property's exact name;
            // bindings that look up the name are case-sensitive. The flag it sets is
            // _isenabled_cpcplanname.
            set { _isenabled_cpcplanname = true; if (value != _planName) { _planName = value; NotifyPropertyChanged("planName"); } }
        }
        public long CpcPlanId
        {
            get { return _cpcplanid; }
            set  { _isenabled_cpcplanid = true; if (value != _cpcplanid) { _cpcplanid = value; NotifyPropertyChanged("CpcPlanId"); } }
        }
        public long GroupID
        {
            get { return _groupid; }
            set  { _isenabled_groupid = true; if (value != _groupid) { _groupid = value; NotifyPropertyChanged("GroupID"); } }
        }
        public string GroupName
        {
            get { return _groupName; }
            set { _isenabled_groupname = true; if (value != _groupName) { _groupName = value; NotifyPropertyChanged("GroupName"); } }
        }
        public long IdeaID
        {
            get { return _ideaid; }
            set  { _isenabled_ideaid = true; if (value != _ideaid) { _ideaid = value; NotifyPropertyChanged("IdeaID"); } }
        }
        public short IsNew
        {
            get { return _isnew; }
            set  { _isenabled_isnew = true; if (value != _isnew) { _isnew = value; NotifyPropertyChanged("IsNew"); } }
        }
        public MelrorixEnum.OnlineType Tag
        {
            get { return _tag; }
            // Enum comparison is by underlying value, so reassigning the current member raises no
            // event.
            set  { _isenabled_tag = true; if (value != _tag) { _tag = value; NotifyPropertyChanged("Tag"); } }
        }
        public MelrorixEnum.ErrorCode LocalState
        {
            get { return _localstate; }
            set  { _isenabled_localstate = true; if (value != _localstate) { _localstate = value; NotifyPropertyChanged("LocalState"); } }
        }
        public bool Pause
        {
            get { return _pause; }
            // For a bool, only a flip between true and false raises the event; the flag is set
            // either way.
            set  { _isenabled_pause = true; if (value != _pause) { _pause = value; NotifyPropertyChanged("Pause"); } }
        }
        public MelrorixEnum.StatusAll Status
        {
            get { return _status; }
            set  { _isenabled_status = true; if (value != _status) { _status = value; NotifyPropertyChanged("Status"); } }
        }
        public string Title
        {
            get { return _title; }
            // String != compares content, not reference, so an equal string from another source
            // raises nothing. Null and "" count as different values, so switching between them
            // raises an event.
            set  { _isenabled_title = true; if (value != _title) { _title = value; NotifyPropertyChanged("Title"); } }
        }
        public string Description1
        {
            get { return _description1; }
            set  { _isenabled_description1 = true; if (value != _description1) { _description1 = value; NotifyPropertyChanged("Description1"); } }
        }
        public string Description2
        {
            get { return _description2; }
            set  { _isenabled_description2 = true; if (value != _description2) { _description2 = value; NotifyPropertyChanged("Description2"); } }
        }
        public string VisitUrl
        {
            get { return _visiturl; }
            set  { _isenabled_visiturl = true; if (value != _visiturl) { _visiturl = value; NotifyPropertyChanged("VisitUrl"); } }
        }
        public string ShowUrl
        {
            get { return _showurl; }
            set  { _isenabled_showurl = true; if (value != _showurl) { _showurl = value; NotifyPropertyChanged("ShowUrl"); } }
        }
        public string AuditFailedReason {
            get { return _auditFailedReason; }
            // Same pattern as the other string properties; null and empty are distinct values here
            // too.
            set { _isenabled_auditFailedReason = true; if (value != _auditFailedReason) { _auditFailedReason = value; NotifyPropertyChanged("AuditFailedReason"); } }
        }
        public string MobileVisitUrl
        {
            get { return _mobilevisiturl; }
            set { _isenabled_mobilevisiturl = true; if (value != _mobilevisiturl) { _mobilevisiturl = value; NotifyPropertyChanged("MobileVisitUrl"); } }
        }
        public string MobileShowUrl
        {
            get { return _mobileshowurl; }
            set { _isenabled_mobileshowurl = true; if (value != _mobileshowurl) { _mobileshowurl = value; NotifyPropertyChanged("MobileShowUrl"); } }
        }
        
        public System.DateTime CreateTime
        {
            get { return _createtime; }
            // DateTime inequality compares only ticks and ignores Kind. A value that differs only
            // in Kind (Local versus Utc with the same ticks) is treated as unchanged: no event,
            // but the flag is still set.
            set  { _isenabled_createtime = true; if (value != _createtime) { _createtime = value; NotifyPropertyChanged("CreateTime"); } }
        }
        public System.DateTime UpdateTime
        {
            get { return _updatetime; }
            set  { _isenabled_updatetime = true; if (value != _updatetime) { _updatetime = value; NotifyPropertyChanged("UpdateTime"); } }
        }
        public double RCost
        {
            get { return _rcost; }
            // Double comparison: NaN never equals itself, so assigning NaN while NaN is stored
            // still counts as a change and raises "RCost" each time. The same applies to RCpc and
            // RCtr.
            set  { _isenabled_rcost = true; if (value != _rcost) { _rcost = value; NotifyPropertyChanged("RCost"); } }
        }
        public double RCpc
        {
            get { return _rcpc; }
            set  { _isenabled_rcpc = true; if (value != _rcpc) { _rcpc = value; NotifyPropertyChanged("RCpc"); } }
        }
        public long RClick
        {
            get { return _rclick; }
            set  { _isenabled_rclick = true; if (value != _rclick) { _rclick = value; NotifyPropertyChanged("RClick"); } }
        }
        public long RImpression
        {
            get { return _rimpression; }
            set  { _isenabled_rimpression = true; if (value != _rimpression) { _rimpression = value; NotifyPropertyChanged("RImpression"); } }
        }
        public double RCtr
        {
            get { return _rctr; }
            set  { _isenabled_rctr = true; if (value != _rctr) { _rctr = value; NotifyPropertyChanged("RCtr"); } }
        }
        public MelrorixEnum.IdeaPreferenceType Preference
        {
            get { return _preference; }
            set { _isenable_preference = true; if (value != _preference) { _preference = value; NotifyPropertyChanged("Preference"); } }
        }
        public int Color
        {
            get { return color; }
            // Writes the underscore-less field color and sets _isenable_color.
            set { _isenable_color = true; if (value != color) { color = value; NotifyPropertyChanged("Color"); } }
        }
        
        /// <summary>
        /// One flag per property. Each starts false, becomes true the first time its property
        /// setter runs (even when the value is unchanged), and goes back to false only through the
        /// matching IsEnabled_ property.
        /// </summary>
        private bool _isenabled_ideauuid;
        private bool _isenabled_groupuuid;
        private bool _isenabled_planuuid;
        private bool _isenabled_cpcplanid;
        private bool _isenabled_groupid;
        /// <summary>
        /// Set by the planName property.
        /// </summary>
        private bool _isenabled_cpcplanname;
        private bool _isenabled_groupname;
        private bool _isenabled_ideaid;
        private bool _isenabled_isnew;
        private bool _isenabled_tag;
        private bool _isenabled_localstate;
        private bool _isenabled_pause;
        private bool _isenabled_status;
        private bool _isenabled_title;
        private bool _isenabled_description1;
        private bool _isenabled_description2;
        private bool _isenabled_visiturl;
        private bool _isenabled_showurl;
        private bool _isenabled_auditFailedReason;
        private bool _isenabled_mobilevisiturl;
        private bool _isenabled_mobileshowurl;
        private bool _isenabled_createtime;
        private bool _isenabled_updatetime;
        private bool _isenabled_rcost;
        private bool _isenabled_rcpc;
        private bool _isenabled_rclick;
        private bool _isenabled_rimpression;
        private bool _isenabled_rctr;
        /// <summary>
        /// These last two flags are spelled _isenable_ rather than _isenabled_. They are set by
        /// Preference and Color.
        /// </summary>
        private bool _isenable_preference;
        private bool _isenable_color;
        /// <summary>
        /// Direct accessors for the flags. Unlike the value properties, they raise no
        /// PropertyChanged, and assigning false is the only way to clear a flag a setter has
        /// marked.
        /// </summary>
        public bool IsEnabled_Ideauuid
        {
            get { return _isenabled_ideauuid; }
            // Assigning true here marks the member without touching its value or raising an event.
            set { _isenabled_ideauuid = value; }
        }
        public bool IsEnabled_Groupuuid
        {
            get { return _isenabled_groupuuid; }
            set { _isenabled_groupuuid = value; }
        }
        public bool IsEnabled_Planuuid
        {
            get { return _isenabled_planuuid; }
            set { _isenabled_planuuid = value; }
        }
        public bool IsEnabled_CpcPlanId
        {
            get { return _isenabled_cpcplanid; }
            set { _isenabled_cpcplanid = value; }
        }
        public bool IsEnabled_GroupID
        {
            get { return _isenabled_groupid; }
            set { _isenabled_groupid = value; }
        }
        public bool IsEnabled_IdeaID
        {
            get { return _isenabled_ideaid; }
            set { _isenabled_ideaid = value; }
        }
        public bool IsEnabled_IsNew
        {
            get { return _isenabled_isnew; }
            set { _isenabled_isnew = value; }
        }
        public bool IsEnabled_Tag
        {
            get { return _isenabled_tag; }
            set { _isenabled_tag = value; }
        }
        public bool IsEnabled_LocalState
        {
            get { return _isenabled_localstate; }
            set { _isenabled_localstate = value; }
        }
        public bool IsEnabled_Pause
        {
            get { return _isenabled_pause; }
            set { _isenabled_pause = value; }
        }
        public bool IsEnabled_Status
        {
            get { return _isenabled_status; }
            set { _isenabled_status = value; }
        }
        public bool IsEnabled_Title
        {
            get { return _isenabled_title; }
            set { _isenabled_title = value; }
        }
        public bool IsEnabled_Description1
        {
            get { return _isenabled_description1; }
            set { _isenabled_description1 = value; }
        }
        public bool IsEnabled_Description2
        {
            get { return _isenabled_description2; }
            set { _isenabled_description2 = value; }
        }
        public bool IsEnabled_VisitUrl
        {
            get { return _isenabled_visiturl; }
            set { _isenabled_visiturl = value; }
        }
        public bool IsEnabled_ShowUrl
        {
            get { return _isenabled_showurl; }
            set { _isenabled_showurl = value; }
        }
        public bool IsEnabled_MobileVisitUrl
        {
            get { return _isenabled_mobilevisiturl; }
            set { _isenabled_mobilevisiturl = value; }
        }
        public bool IsEnabled_MobileShowUrl
        {
            get { return _isenabled_mobileshowurl; }
            set { _isenabled_mobileshowurl = value; }
        }
        public bool IsEnabled_CreateTime
        {
            get { return _isenabled_createtime; }
            set { _isenabled_createtime = value; }
        }
        public bool IsEnabled_UpdateTime
        {
            get { return _isenabled_updatetime; }
            set { _isenabled_updatetime = value; }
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
        public bool IsEnabled_RCtr
        {
            get { return _isenabled_rctr; }
            set { _isenabled_rctr = value; }
        }
        public bool IsEnabled_Preference
        {
            get { return _isenable_preference; }
            set { _isenable_preference = value; }
        }
        public bool IsEnabled_Color
        {
            get { return _isenable_color; }
            set { _isenable_color = value; }
        }
        
        /// <summary>
        /// Raised synchronously from inside each value setter, after the new value is stored, so
        /// handlers that read the property see the updated value.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Invokes the handlers with this instance as sender. The null check skips the call when no
        /// handler is attached.
        /// </summary>
        private void NotifyPropertyChanged(String info) {
            if (PropertyChanged != null) { 
                // A new event args object is created for each notification, carrying the property
                // name string passed by the setter.
                PropertyChanged(this, new PropertyChangedEventArgs(info));
            }
        }
    }
}
