/*
 * Represents one keyword row as a bindable, serializable, cloneable data object. It carries
 * identifiers, plan and group references, bid, pause, online and audit status, and timestamps.
 * Each tracked property sets its private flag on every assignment and raises PropertyChanged only
 * when the new value differs. The IsEnabled_ properties let callers read or clear those flags to
 * learn which properties were assigned. Several values come as a current value plus Tag and Backup
 * fields that the setters keep independent of one another. Clone copies all of this state, flags
 * included, into a new instance that has no subscribers.
 */
namespace RENNOTIA.Model
{
    using System;
    using System.ComponentModel;
    using Melrorix.Language;
    using RENNOTIA.Model.MelrorixEnum;

    /// <summary>
    /// 皇冠词表:sc_domestic_1_1_keyword_YYYY_QN(季度表)
    /// </summary>
    [Serializable]
    public class MSuperCrownkeyword : INotifyPropertyChanged,ICloneable
    {
        #region 字段
        private string _keyworduuid; //词uuid
        private long _keywordid; //词ID
        public string _cpc;
        /// <summary>
        /// Declared as a short, so the setter accepts any value from -32768 to 32767 and does not
        /// restrict it to 0 or 1.
        /// </summary>
        private short _isnew; //是否新词
        private int _devicetype; // 是否为下线时间24小时-是否在24小时只能投放某个端口
        private string _planuuid;
        private long _cpcplanid; //对应推广计划ID
        private string _groupuuid;
        private long _groupid; //对应推广单元ID
        private OnlineType _tag; //在线状态
        private OnlineType _tagbackup; //备份需要搜索的上下线状态
        private ErrorCode _localstate; //搜索后的状态
        /// <summary>
        /// A double compared with exact !=, so a price that differs from the stored one only by a
        /// rounding error still counts as a change and raises the event.
        /// </summary>
        private double _price; //出价 Cpc * 10000
        private ColumnState _pricetag; //出价tag
        private double _pricebackup;
        private bool _pause; //暂停状态
        private ColumnState _pausetag; //暂停状态 Tag
        private bool _pausebackup; //暂停状态备份
        private long _isshow; //投放状态，是否是红牌词[sougou]
        private long _cpcquality; //词权重
        private DateTime _createtime; //创建时间
        private DateTime _updatetime; //修改时间
        private StatusAll _status; //审核状态，0未经审核，1审核通过，2审核未通过
        private string _notshowreason; //不投放原因 
        private string _auditfailedreason; //reason
        private int _repeattag; //0无1重复

        #region 扩展状态记录
        /// <summary>
        /// There are twenty-six flags, one for each tracked property, and all start false.
        /// CpcPlanName and GroupName have no flag.
        /// </summary>
        private bool _isenabled_keyworduuid = false;
        private bool _isenabled_keywordid = false;
        private bool _isenabled_cpc = false;
        private bool _isenabled_planuuid = false;
        private bool _isenabled_cpcplanid = false;
        private bool _isenabled_groupuuid = false;
        private bool _isenabled_groupid = false;
        private bool _isenabled_tag = false;
        private bool _isenabled_tagbackup = false;
        private bool _isenabled_localstate = false;
        private bool _isenabled_price = false;
        private bool _isenabled_pricetag = false;
        private bool _isenabled_pricebackup = false;
        private bool _isenabled_pause = false;
        private bool _isenabled_pausetag = false;
        private bool _isenabled_pausebackup = false;
        private bool _isenabled_createtime = false;
        private bool _isenabled_updatetime = false;
        private bool _isenabled_devicetype = false;
        private bool _isenabled_isshow = false;
        private bool _isenabled_cpcquality = false;
        private bool _isenabled_status = false;
        private bool _isenabled_notshowreason = false;
        private bool _isenabled_auditfailedreason = false;
        private bool _isenabled_repeattag = false;
        private bool _isenabled_isnew = false;
        #endregion
        #endregion 

        #region 属性
        public string Keyworduuid
        {
            get { return _keyworduuid; }
            set
            {
                // The assignment is recorded before the comparison, so repeating the stored value
                // still marks the property as assigned while raising no event.
                _isenabled_keyworduuid = true;
                if (value != _keyworduuid)
                {
                    _keyworduuid = value;
                    NotifyPropertyChanged("Keyworduuid");
                }
            }
        }

        public long KeywordId
        {
            get { return _keywordid; }
            set
            {
                _isenabled_keywordid = true;
                if (value != _keywordid)
                {
                    _keywordid = value;
                    NotifyPropertyChanged("KeywordId");
                }
            }
        }

        public string Cpc
        {
            get { return _cpc; }
            set
            {
                _isenabled_cpc = true;
                if (value != _cpc)
                {
                    _cpc = value;
                    NotifyPropertyChanged("Cpc");
                }
            }
        }

        public short IsNew
        {
            get { return _isnew; }
            set
            {
                _isenabled_isnew = true;
                if (value != _isnew)
                {
                    _isnew = value;
                    NotifyPropertyChanged("IsNew");
                }
            }
        }

        public int DeviceType
        {
            get { return _devicetype; }
            set
            {
                // No range is enforced, so any int is stored as given.
                _isenabled_devicetype = true;
                if (value != _devicetype)
                {
                    _devicetype = value;
                    NotifyPropertyChanged("DeviceType");
                }
            }
        }

        public string Planuuid
        {
            get { return _planuuid; }
            set
            {
                _isenabled_planuuid = true;
                if (value != _planuuid)
                {
                    _planuuid = value;
                    NotifyPropertyChanged("Planuuid");
                }
            }
        }

        /// <summary>
        /// CpcPlanName and GroupName are plain auto-properties. Assigning them raises no
        /// PropertyChanged and sets no flag, so they never appear among the IsEnabled_ records.
        /// </summary>
        public string CpcPlanName
        {
            get;
            set;
        }

        public string GroupName
        {
            get;
            set;
        }

        /// <summary>
        /// CpcPlanId is stored and flagged separately from Planuuid, and neither setter updates the
        /// other. Likewise GroupId and Groupuuid are kept apart.
        /// </summary>
        public long CpcPlanId
        {
            get { return _cpcplanid; }
            set
            {
                _isenabled_cpcplanid = true;
                if (value != _cpcplanid)
                {
                    _cpcplanid = value;
                    NotifyPropertyChanged("CpcPlanId");
                }
            }
        }

        public string Groupuuid
        {
            get { return _groupuuid; }
            set
            {
                _isenabled_groupuuid = true;
                if (value != _groupuuid)
                {
                    _groupuuid = value;
                    NotifyPropertyChanged("Groupuuid");
                }
            }
        }

        public long GroupId
        {
            get { return _groupid; }
            set
            {
                _isenabled_groupid = true;
                if (value != _groupid)
                {
                    _groupid = value;
                    NotifyPropertyChanged("GroupId");
                }
            }
        }

        public OnlineType Tag
        {
            get { return _tag; }
            set
            {
                _isenabled_tag = true;
                if (value != _tag)
                {
                    _tag = value;
                    NotifyPropertyChanged("Tag");
                }
            }
        }

        public OnlineType TagBackup
        {
            get { return _tagbackup; }
            set
            {
                // TagBackup is not derived from Tag. Changing Tag leaves TagBackup as it was, so
                // it holds a backup only when a caller assigns one.
                _isenabled_tagbackup = true;
                if (value != _tagbackup)
                {
                    _tagbackup = value;
                    NotifyPropertyChanged("TagBackup");
                }
            }
        }

        public ErrorCode LocalState
        {
            get { return _localstate; }
            set
            {
                _isenabled_localstate = true;
                if (value != _localstate)
                {
                    _localstate = value;
                    NotifyPropertyChanged("LocalState");
                }
            }
        }

        public double Price
        {
            get { return _price; }
            set
            {
                // Example: on a new instance, Price = 0.0 sets the flag but raises nothing, and
                // Price = 1.5 then stores 1.5 and notifies. Because NaN != NaN is true, assigning
                // double.NaN raises PropertyChanged on every assignment, even when NaN is already
                // stored.
                _isenabled_price = true;
                if (value != _price)
                {
                    _price = value;
                    NotifyPropertyChanged("Price");
                }
            }
        }

        public ColumnState PriceTag
        {
            get { return _pricetag; }
            set
            {
                _isenabled_pricetag = true;
                if (value != _pricetag)
                {
                    _pricetag = value;
                    NotifyPropertyChanged("PriceTag");
                }
            }
        }

        public double PriceBackup
        {
            get { return _pricebackup; }
            set
            {
                // PriceBackup and PriceTag are set only through their own setters. Changing Price
                // updates neither of them.
                _isenabled_pricebackup = true;
                if (value != _pricebackup)
                {
                    _pricebackup = value;
                    NotifyPropertyChanged("PriceBackup");
                }
            }
        }

        public bool Pause
        {
            get { return _pause; }
            set
            {
                _isenabled_pause = true;
                if (value != _pause)
                {
                    _pause = value;
                    NotifyPropertyChanged("Pause");
                }
            }
        }

        public ColumnState PauseTag
        {
            get { return _pausetag; }
            set
            {
                _isenabled_pausetag = true;
                if (value != _pausetag)
                {
                    _pausetag = value;
                    NotifyPropertyChanged("PauseTag");
                }
            }
        }

        public bool PauseBackup
        {
            get { return _pausebackup; }
            set
            {
                // As with the price group, Pause, PauseTag and PauseBackup change only through
                // their own setters.
                _isenabled_pausebackup = true;
                if (value != _pausebackup)
                {
                    _pausebackup = value;
                    NotifyPropertyChanged("PauseBackup");
                }
            }
        }

        public long IsShow
        {
            get { return _isshow; }
            set
            {
                _isenabled_isshow = true;
                if (value != _isshow)
                {
                    _isshow = value;
                    NotifyPropertyChanged("IsShow");
                }
            }
        }

        public long CpcQuality
        {
            get { return _cpcquality; }
            set
            {
                _isenabled_cpcquality = true;
                if (value != _cpcquality)
                {
                    _cpcquality = value;
                    NotifyPropertyChanged("CpcQuality");
                }
            }
        }

        public DateTime CreateTime
        {
            get { return _createtime; }
            set
            {
                // DateTime != compares ticks only and ignores Kind. Assigning a value with the
                // same ticks but a different Kind raises no event and keeps the stored Kind,
                // though the flag is still set.
                _isenabled_createtime = true;
                if (value != _createtime)
                {
                    _createtime = value;
                    NotifyPropertyChanged("CreateTime");
                }
            }
        }

        public DateTime UpdateTime
        {
            get { return _updatetime; }
            set
            {
                _isenabled_updatetime = true;
                if (value != _updatetime)
                {
                    _updatetime = value;
                    NotifyPropertyChanged("UpdateTime");
                }
            }
        }

        public StatusAll Status
        {
            get { return _status; }
            set
            {
                _isenabled_status = true;
                if (value != _status)
                {
                    _status = value;
                    NotifyPropertyChanged("Status");
                }
            }
        }

        public string NotShowReason
        {
            get { return _notshowreason; }
            set
            {
                _isenabled_notshowreason = true;
                if (value != _notshowreason)
                {
                    _notshowreason = value;
                    NotifyPropertyChanged("NotShowReason");
                }
            }
        }

        public string AuditFailedReason
        {
            get { return _auditfailedreason; }
            set
            {
                _isenabled_auditfailedreason = true;
                if (value != _auditfailedreason)
                {
                    _auditfailedreason = value;
                    NotifyPropertyChanged("AuditFailedReason");
                }
            }
        }

        public int RepeatTag
        {
            get { return _repeattag; }
            set
            {
                // The setter accepts any int, not only the values listed beside the field.
                _isenabled_repeattag = true;
                if (value != _repeattag)
                {
                    _repeattag = value;
                    NotifyPropertyChanged("RepeatTag");
                }
            }
        }

        #region 是否更新字段
        /// <summary>
        /// These accessors read and write only the flags. They raise no event and leave the data
        /// unchanged, so setting one to false clears the assignment record without reverting the
        /// value.
        /// </summary>
        public bool IsEnabled_Keyworduuid
        {
            get { return _isenabled_keyworduuid; }
            set { _isenabled_keyworduuid = value; }
        }

        public bool IsEnabled_KeywordId
        {
            get { return _isenabled_keywordid; }
            set { _isenabled_keywordid = value; }
        }

        public bool IsEnabled_Cpc
        {
            get { return _isenabled_cpc; }
            set { _isenabled_cpc = value; }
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

        public bool IsEnabled_Groupuuid
        {
            get { return _isenabled_groupuuid; }
            set { _isenabled_groupuuid = value; }
        }

        public bool IsEnabled_GroupId
        {
            get { return _isenabled_groupid; }
            set { _isenabled_groupid = value; }
        }

        public bool IsEnabled_Tag
        {
            get { return _isenabled_tag; }
            set { _isenabled_tag = value; }
        }

        public bool IsEnabled_TagBackup
        {
            get { return _isenabled_tagbackup; }
            set { _isenabled_tagbackup = value; }
        }

        public bool IsEnabled_LocalState
        {
            get { return _isenabled_localstate; }
            set { _isenabled_localstate = value; }
        }

        public bool IsEnabled_Price
        {
            get { return _isenabled_price; }
            set { _isenabled_price = value; }
        }

        public bool IsEnabled_PriceTag
        {
            get { return _isenabled_pricetag; }
            set { _isenabled_pricetag = value; }
        }

        public bool IsEnabled_PriceBackup
        {
            get { return _isenabled_pricebackup; }
            set { _isenabled_pricebackup = value; }
        }

        public bool IsEnabled_Pause
        {
            get { return _isenabled_pause; }
            set { _isenabled_pause = value; }
        }

        public bool IsEnabled_PauseTag
        {
            get { return _isenabled_pausetag; }
            set { _isenabled_pausetag = value; }
        }

        public bool IsEnabled_PauseBackup
        {
            get { return _isenabled_pausebackup; }
            set { _isenabled_pausebackup = value; }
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

        public bool IsEnabled_DeviceType
        {
            get { return _isenabled_devicetype; }
            set { _isenabled_devicetype = value; }
        }

        public bool IsEnabled_IsShow
        {
            get { return _isenabled_isshow; }
            set { _isenabled_isshow = value; }
        }

        public bool IsEnabled_CpcQuality
        {
            get { return _isenabled_cpcquality; }
            set { _isenabled_cpcquality = value; }
        }

        public bool IsEnabled_Status
        {
            get { return _isenabled_status; }
            set { _isenabled_status = value; }
        }

        public bool IsEnabled_NotShowReason
        {
            get { return _isenabled_notshowreason; }
            set { _isenabled_notshowreason = value; }
        }

        public bool IsEnabled_AuditFailedReason
        {
            get { return _isenabled_auditfailedreason; }
            set { _isenabled_auditfailedreason = value; }
        }

        public bool IsEnabled_RepeatTag
        {
            get { return _isenabled_repeattag; }
            set { _isenabled_repeattag = value; }
        }

        public bool IsEnabled_IsNew
        {
            get { return _isenabled_isnew; }
            set { _isenabled_isnew = value; }
        }
        #endregion
        #endregion

        #region 事件
        /// <summary>
        /// NonSerialized keeps the subscriber list out of the serialized form. A deserialized
        /// instance therefore starts with no handlers, but with its data fields and flags restored.
        /// </summary>
        [field: NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Protected rather than private, so a derived class can raise PropertyChanged for its own
        /// properties through the same null-checked path.
        /// </summary>
        protected void NotifyPropertyChanged(String info)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(info));
            }
        }
        #endregion

        #region 接口实现
        /// <summary>
        /// MemberwiseClone copies every field, so the copy starts with the same values, the same
        /// IsEnabled_ flags and the same CpcPlanName and GroupName. For example, if the original
        /// has Price 2.0 with IsEnabled_Price true, the clone reports both the same. A caller who
        /// wants a clean assignment record on the copy has to reset the flags. The copied event
        /// delegate is cleared because it would otherwise send the copy's changes to the original's
        /// subscribers.
        /// </summary>
        public object Clone()
        {
            // 所有字段均为值类型或字符串，浅复制即完整副本
            MSuperCrownkeyword copy = (MSuperCrownkeyword)MemberwiseClone();

            // 副本不继承原对象的订阅者
            copy.PropertyChanged = null;

            // The caller receives an independent instance: later setter calls on either object
            // change only that object's fields and flags.
            return copy;
        } 
        #endregion
    }
}
