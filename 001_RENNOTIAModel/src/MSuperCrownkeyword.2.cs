/*
 * Holds one keyword record as a bindable, serializable object: identifiers, the plan and group it
 * belongs to, an online tag, price and pause values each with a backup and a column-state tag,
 * plus show, quality, audit and timestamp data. Every notifying property setter first marks its
 * matching IsEnabled flag true and only then compares the new value with the stored one, raising
 * PropertyChanged through NotifyPropertyChanged only when they differ. The flags therefore record
 * which properties have been assigned at all, whether or not the value changed, and nothing in
 * this class sets them back to false. Clone gives a memberwise copy with the event detached, so
 * the copy starts with no subscribers.
 */
using System;
using System.ComponentModel;

namespace RENNOTIA.Model
{
    /// <summary>
    /// Because the event below is marked [field: NonSerialized], subscribers are not written out,
    /// and a deserialized instance has a null PropertyChanged until something subscribes again.
    /// </summary>
    [Serializable]
    public class MSuperCrownkeyword : INotifyPropertyChanged , ICloneable //使用Clone方法必须实现ICloneable接口
    {
        #region Model

        /// <summary>
        /// Backing fields for the notifying properties below. Writing one of these fields directly
        /// instead of going through its property skips both the change notification and the
        /// IsEnabled flag.
        /// </summary>
        private string _keyworduuid;
        private long _keywordid;
        public string _cpc;
        private short _isnew;
        private int _devicetype;
        private string _planuuid;
        private long _cpcplanid;
        private string _groupuuid;
        private long _groupid;
        /// <summary>
        /// Tag and TagBackup share a type but are stored separately. No code in this class copies
        /// one into the other, and the same holds for Price/PriceBackup and Pause/PauseBackup.
        /// </summary>
        private MelrorixEnum.OnlineType _tag;
        private MelrorixEnum.OnlineType _tagbackup;
        private MelrorixEnum.ErrorCode _localstate;
        private double _price;
        /// <summary>
        /// PriceTag and PauseTag are ColumnState values kept beside Price and Pause. Like the other
        /// properties, setting them raises an event only when the new value differs.
        /// </summary>
        private MelrorixEnum.ColumnState _pricetag;
        private double _pricebackup;
        private bool _pause;
        private MelrorixEnum.ColumnState _pausetag;
        private bool _pausebackup;
        private long _isshow;
        private long _cpcquality;
        private DateTime _createtime;
        private DateTime _updatetime;
        private MelrorixEnum.StatusAll _status;
        private string _notshowreason;
        private string _auditfailedreason;
        private int _repeattag;
        /// <summary>
        /// Strings are compared with !=, which compares contents, so assigning an equal string
        /// raises no event. Going from null to "" is a change and raises one.
        /// </summary>
        public string Keyworduuid
        {
            set
            {
                // The flag is set before the equality check. For example, assigning the current
                // value still marks the property as enabled even though no PropertyChanged is
                // raised.
                IsEnabled_Keyworduuid = true;
                if (value != _keyworduuid)
                {
                    _keyworduuid = value;
                    NotifyPropertyChanged("Keyworduuid");
                }
            }
            get { return _keyworduuid; }
        }
        public long KeywordId
        {
            set
            {
                IsEnabled_KeywordId = true;
                // On a new object _keywordid is 0, so KeywordId = 0 sets IsEnabled_KeywordId to
                // true but raises no event, while KeywordId = 5 does both.
                if (value != _keywordid)
                {
                    _keywordid = value;
                    NotifyPropertyChanged("KeywordId");
                }
            }
            get { return _keywordid; }
        }
        public string Cpc
        {
            set
            {
                IsEnabled_Cpc = true;
                if (value != _cpc)
                {
                    _cpc = value;
                    NotifyPropertyChanged("Cpc");
                }
            }
            get { return _cpc; }
        }
        /// <summary>
        /// IsNew is a short, so a change from 0 to 1 raises "IsNew", and assigning 1 again
        /// afterwards only re-marks the flag.
        /// </summary>
        public short IsNew
        {
            set
            {
                IsEnabled_IsNew = true;
                if (value != _isnew)
                {
                    _isnew = value;
                    NotifyPropertyChanged("IsNew");
                }
            }
            get { return _isnew; }
        }
        public int DeviceType
        {
            set
            {
                IsEnabled_DeviceType = true;
                if (value != _devicetype)
                {
                    _devicetype = value;
                    NotifyPropertyChanged("DeviceType");
                }
            }
            get { return _devicetype; }
        }
        public string Planuuid
        {
            set
            {
                IsEnabled_Planuuid = true;
                if (value != _planuuid)
                {
                    _planuuid = value;
                    NotifyPropertyChanged("Planuuid");
                }
            }
            get { return _planuuid; }
        }
        /// <summary>
        /// CpcPlanName and GroupName are plain auto-properties. They raise no PropertyChanged and
        /// have no IsEnabled flag, so assignments to them are not tracked.
        /// </summary>
        public string CpcPlanName { get; set; }
        public string GroupName { get; set; }
        public long CpcPlanId
        {
            set
            {
                IsEnabled_CpcPlanId = true;
                if (value != _cpcplanid)
                {
                    _cpcplanid = value;
                    NotifyPropertyChanged("CpcPlanId");
                }
            }
            get { return _cpcplanid; }
        }
        public string Groupuuid
        {
            set
            {
                IsEnabled_Groupuuid = true;
                if (value != _groupuuid)
                {
                    _groupuuid = value;
                    NotifyPropertyChanged("Groupuuid");
                }
            }
            get { return _groupuuid; }
        }
        public long GroupId
        {
            set
            {
                IsEnabled_GroupId = true;
                if (value != _groupid)
                {
                    _groupid = value;
                    NotifyPropertyChanged("GroupId");
                }
            }
            get { return _groupid; }
        }
        /// <summary>
        /// Enum values are compared by their underlying value, so the event fires only when the
        /// OnlineType actually changes.
        /// </summary>
        public MelrorixEnum.OnlineType Tag
        {

           set
            {
                IsEnabled_Tag = true;
                if (value != _tag)
                {
                    _tag = value;
                    NotifyPropertyChanged("Tag");
                }
            } 
            get { return _tag; }
        }
        public MelrorixEnum.OnlineType TagBackup
        {

            set
            {
                IsEnabled_TagBackup = true;
                if (value != _tagbackup)
                {
                    _tagbackup = value;
                    NotifyPropertyChanged("TagBackup");
                }
            }
            get { return _tagbackup; }
        }
        /// <summary>
        /// LocalState uses the ErrorCode enum, and like the other enum properties it notifies only
        /// on a different value.
        /// </summary>
        public MelrorixEnum.ErrorCode LocalState
        {
            set
            {
                IsEnabled_LocalState = true;
                if (value != _localstate)
                {
                    _localstate = value;
                    NotifyPropertyChanged("LocalState");
                }
            }
            get { return _localstate; }
        }
        /// <summary>
        /// Doubles are compared exactly with !=. Setting 1.5 twice raises one event, while 1.5
        /// followed by 1.50000001 raises two. Because NaN != NaN is true, assigning NaN raises an
        /// event every time.
        /// </summary>
        public double Price
        {
            set
            {
                IsEnabled_Price = true;
                if (value != _price)
                {
                    _price = value;
                    NotifyPropertyChanged("Price");
                }
            }
            get { return _price; }
        }
        public MelrorixEnum.ColumnState PriceTag
        {
            set
            {
                IsEnabled_PriceTag = true;
                if (value != _pricetag)
                {
                    _pricetag = value;
                    NotifyPropertyChanged("PriceTag");
                }
            }
            get { return _pricetag; }
        }
        /// <summary>
        /// PriceBackup is compared and notified independently of Price. Setting Price does not
        /// touch it.
        /// </summary>
        public double PriceBackup
        {
            set
            {
                IsEnabled_PriceBackup = true;
                if (value != _pricebackup)
                {
                    _pricebackup = value;
                    NotifyPropertyChanged("PriceBackup");
                }
            }
            get { return _pricebackup; }
        }
        /// <summary>
        /// For the bool properties, an event fires only on a true/false flip. Repeated false
        /// assignments on a new object just mark IsEnabled_Pause.
        /// </summary>
        public bool Pause
        {
            set
            {
                IsEnabled_Pause = true;
                if (value != _pause)
                {
                    _pause = value;
                    NotifyPropertyChanged("Pause");
                }
            }
            get { return _pause; }
        }
        public MelrorixEnum.ColumnState PauseTag
        {
            set
            {
                IsEnabled_PauseTag = true;
                if (value != _pausetag)
                {
                    _pausetag = value;
                    NotifyPropertyChanged("PauseTag");
                }
            }
            get { return _pausetag; }
        }
        public bool PauseBackup
        {
            set
            {
                IsEnabled_PauseBackup = true;
                if (value != _pausebackup)
                {
                    _pausebackup = value;
                    NotifyPropertyChanged("PauseBackup");
                }
            }
            get { return _pausebackup; }
        }
        /// <summary>
        /// IsShow and CpcQuality are long values using the same rule: always mark the flag, and
        /// notify only when the number changes.
        /// </summary>
        public long IsShow
        {
            set
            {
                IsEnabled_IsShow = true;
                if (value != _isshow)
                {
                    _isshow = value;
                    NotifyPropertyChanged("IsShow");
                }
            }
            get { return _isshow; }
        }
        public long CpcQuality
        {
            set
            {
                IsEnabled_CpcQuality = true;
                if (value != _cpcquality)
                {
                    _cpcquality = value;
                    NotifyPropertyChanged("CpcQuality");
                }
            }
            get { return _cpcquality; }
        }
        /// <summary>
        /// DateTime != compares ticks only and ignores Kind. A value with the same ticks but a
        /// different Kind therefore counts as unchanged and raises no event.
        /// </summary>
        public DateTime CreateTime
        {
            set
            {
                IsEnabled_CreateTime = true;
                if (value != _createtime)
                {
                    _createtime = value;
                    NotifyPropertyChanged("CreateTime");
                }
            }
            get { return _createtime; }
        }
        public DateTime UpdateTime
        {
            set
            {
                IsEnabled_UpdateTime = true;
                if (value != _updatetime)
                {
                    _updatetime = value;
                    NotifyPropertyChanged("UpdateTime");
                }
            }
            get { return _updatetime; }
        }
        /// <summary>
        /// Status follows the same flag-then-compare order as every other notifying property, so a
        /// binding sees "Status" only on a real change.
        /// </summary>
        public MelrorixEnum.StatusAll Status
        {
            set
            {
                IsEnabled_Status = true;
                if (value != _status)
                {
                    _status = value;
                    NotifyPropertyChanged("Status");
                }
            }
            get { return _status; }
        }
        /// <summary>
        /// NotShowReason and AuditFailedReason are free-text strings with the same content
        /// comparison as the other string properties.
        /// </summary>
        public string NotShowReason
        {
            set
            {
                IsEnabled_NotShowReason = true;
                if (value != _notshowreason)
                {
                    _notshowreason = value;
                    NotifyPropertyChanged("NotShowReason");
                }
            }
            get { return _notshowreason; }
        }
        public string AuditFailedReason
        {
            set
            {
                IsEnabled_AuditFailedReason = true;
                if (value != _auditfailedreason)
                {
                    _auditfailedreason = value;
                    NotifyPropertyChanged("AuditFailedReason");
                }
            }
            get { return _auditfailedreason; }
        }
        /// <summary>
        /// RepeatTag is the last notifying property; its setter marks IsEnabled_RepeatTag even when
        /// the value is unchanged.
        /// </summary>
        public int RepeatTag
        {
            set
            {
                IsEnabled_RepeatTag = true;
                if (value != _repeattag)
                {
                    _repeattag = value;
                    NotifyPropertyChanged("RepeatTag");
                }
            }
            get { return _repeattag; }
        }
        //属性启用判别
        private bool _isenabled_keyworduuid;
        /// <summary>
        /// One flag per notifying property. All start false and are switched to true by the
        /// matching setter.
        /// </summary>
        private bool _isenabled_keywordid;
        private bool _isenabled_cpc;
        private bool _isenabled_planuuid;
        private bool _isenabled_cpcplanid;
        private bool _isenabled_groupuuid;
        private bool _isenabled_groupid;
        private bool _isenabled_tag;
        private bool _isenabled_tagbackup;
        private bool _isenabled_localstate;
        private bool _isenabled_price;
        private bool _isenabled_pricetag;
        private bool _isenabled_pricebackup;
        private bool _isenabled_pause;
        private bool _isenabled_pausetag;
        private bool _isenabled_pausebackup;
        private bool _isenabled_createtime;
        private bool _isenabled_updatetime;
        private bool _isenabled_devicetype;
        private bool _isenabled_isshow;
        private bool _isenabled_cpcquality;
        private bool _isenabled_status;
        private bool _isenabled_notshowreason;
        private bool _isenabled_auditfailedreason;
        private bool _isenabled_repeattag;
        private bool _isenabled_isnew;
        /// <summary>
        /// These flag properties are plain get/set pairs. Setting one raises no PropertyChanged,
        /// and assigning false is the only way the shown code returns a flag to its unset state.
        /// </summary>
        public bool IsEnabled_Keyworduuid
        {
            set { _isenabled_keyworduuid = value; }
            get { return _isenabled_keyworduuid; }
        }
        public bool IsEnabled_KeywordId
        {
            set { _isenabled_keywordid = value; }
            get { return _isenabled_keywordid; }
        }
        public bool IsEnabled_Cpc
        {
            set { _isenabled_cpc = value; }
            get { return _isenabled_cpc; }
        }
        public bool IsEnabled_Planuuid
        {
            set { _isenabled_planuuid = value; }
            get { return _isenabled_planuuid; }
        }
        public bool IsEnabled_CpcPlanId
        {
            set { _isenabled_cpcplanid = value; }
            get { return _isenabled_cpcplanid; }
        }
        public bool IsEnabled_Groupuuid
        {
            set { _isenabled_groupuuid = value; }
            get { return _isenabled_groupuuid; }
        }
        public bool IsEnabled_GroupId
        {
            set { _isenabled_groupid = value; }
            get { return _isenabled_groupid; }
        }
        public bool IsEnabled_Tag
        {
            set { _isenabled_tag = value; }
            get { return _isenabled_tag; }
        }
        public bool IsEnabled_TagBackup
        {
            set { _isenabled_tagbackup = value; }
            get { return _isenabled_tagbackup; }
        }
        public bool IsEnabled_LocalState
        {
            set { _isenabled_localstate = value; }
            get { return _isenabled_localstate; }
        }
        public bool IsEnabled_Price
        {
            set { _isenabled_price = value; }
            get { return _isenabled_price; }
        }
        public bool IsEnabled_PriceTag
        {
            set { _isenabled_pricetag = value; }
            get { return _isenabled_pricetag; }
        }
        public bool IsEnabled_PriceBackup
        {
            set { _isenabled_pricebackup = value; }
            get { return _isenabled_pricebackup; }
        }
        public bool IsEnabled_Pause
        {
            set { _isenabled_pause = value; }
            get { return _isenabled_pause; }
        }
        public bool IsEnabled_PauseTag
        {
            set { _isenabled_pausetag = value; }
            get { return _isenabled_pausetag; }
        }
        public bool IsEnabled_PauseBackup
        {
            set { _isenabled_pausebackup = value; }
            get { return _isenabled_pausebackup; }
        }
        public bool IsEnabled_CreateTime
        {
            set { _isenabled_createtime = value; }
            get { return _isenabled_createtime; }
        }
        public bool IsEnabled_UpdateTime
        {
            set { _isenabled_updatetime = value; }
            get { return _isenabled_updatetime; }
        }
        public bool IsEnabled_DeviceType
        {
            set { _isenabled_devicetype = value; }
            get { return _isenabled_devicetype; }
        }
        public bool IsEnabled_IsShow
        {
            set { _isenabled_isshow = value; }
            get { return _isenabled_isshow; }
        }
        public bool IsEnabled_CpcQuality
        {
            set { _isenabled_cpcquality = value; }
            get { return _isenabled_cpcquality; }
        }
        public bool IsEnabled_Status
        {
            set { _isenabled_status = value; }
            get { return _isenabled_status; }
        }
        public bool IsEnabled_NotShowReason
        {
            set { _isenabled_notshowreason = value; }
            get { return _isenabled_notshowreason; }
        }
        public bool IsEnabled_AuditFailedReason
        {
            set { _isenabled_auditfailedreason = value; }
            get { return _isenabled_auditfailedreason; }
        }
        public bool IsEnabled_RepeatTag
        {
            set { _isenabled_repeattag = value; }
            get { return _isenabled_repeattag; }
        }
        /// <summary>
        /// IsEnabled_IsNew is set by the IsNew setter like the others, even though its backing
        /// field is declared out of alphabetical step with the rest.
        /// </summary>
        public bool IsEnabled_IsNew
        {
            set { _isenabled_isnew = value; }
            get { return _isenabled_isnew; }
        }
        #endregion Model

        //属性更改
        [field: NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// With no subscribers the call does nothing. Otherwise handlers run synchronously inside
        /// the setter, after the backing field has been updated, so a handler reading the property
        /// sees the new value. The event name passed in must match the property name for bindings
        /// to react.
        /// </summary>
        protected void NotifyPropertyChanged(String info)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(info));
            }
        }

        //实现浅度克隆
        public object Clone()
        {
            // MemberwiseClone copies every field, including all IsEnabled flags, so the copy
            // reports the same set of assigned properties. Strings are shared by reference, and
            // enums, numbers and DateTimes are copied by value.
            MSuperCrownkeyword copy = (MSuperCrownkeyword)MemberwiseClone();
            // Without this line the copy would share the original's invocation list, and setting a
            // property on the copy would notify the original's subscribers. The original keeps its
            // own subscribers either way.
            copy.PropertyChanged = null;
            return copy;
        }

    }
}
