/*
 * Holds one editable supercrownidea record and tracks, field by field, whether each value has been
 * assigned. Each wrapped property's setter first marks its _isenabled flag, then stores the value
 * and raises PropertyChanged only if the value differs from the stored one. Callers can read the
 * flags through the IsEnabled_ properties, or reset them, to tell assigned fields from ones still
 * at their defaults. The names, pic and subchain lists are plain auto-properties with neither a
 * flag nor a notification. Clone makes a deep copy by running the whole object graph, flags
 * included, through BinaryFormatter.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlTypes;
using BizConstant = RENNOTIA.BizConstants.BizConstant;
using System.ComponentModel;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using Newtonsoft.Json;

namespace RENNOTIA.Model
{
    /// <summary>
    ///supercrownidea实体
    /// </summary>
    [Serializable]
    public class MSuperCrownidea : INotifyPropertyChanged, ICloneable
    {
        /// <summary>
        /// Static readonly rather than const, so other assemblies read these values at run time
        /// instead of copying them in at compile time.
        /// </summary>
        public static readonly int PC_CHAIN_COUNT = 26;
        public static readonly int PC_PIC_COUNT = 1;
        /// <summary>
        /// Backing fields keep .NET defaults until a setter runs: null for strings, 0 for numbers
        /// and enums, false for bools, DateTime.MinValue for dates.
        /// </summary>
        private string _auditfailedreason;
        private long _cpcplanid;
        private DateTime _createtime;
        private string _description;
        private string _descriptionBackup;
        private MelrorixEnum.ColumnState _descriptionTag;
        private int _devicetype;
        private long _extraideaid;
        private string _extraideauuid;
        private long _groupid;
        private string _groupuuid;
        private short _isnew;
        private short _isShadow;
        private MelrorixEnum.ErrorCode _localstate;
        private bool _pause;
        private bool _pausebackup;
        private MelrorixEnum.ColumnState _pausetag;
        private string _planuuid;
        private MelrorixEnum.StatusAll _shadowStatus;
        private MelrorixEnum.StatusAll _status;
        private SuperCrownideaStyle _style;
        private MelrorixEnum.OnlineType _tag;
        private DateTime _updatetime;
        /// <summary>
        /// One flag per wrapped property, all false on a new instance; a flag turns true whenever
        /// that property's setter runs, even if the value is unchanged.
        /// </summary>
        private bool _isenabled_auditfailedreason;
        private bool _isenabled_cpcplanid;
        private bool _isenabled_createtime;
        private bool _isenabled_description;
        private bool _isenabled_descriptionbackup;
        private bool _isenabled_descriptiontag;
        private bool _isenabled_devicetype;
        private bool _isenabled_extraideaid;
        private bool _isenabled_extraideauuid;
        private bool _isenabled_groupid;
        private bool _isenabled_groupuuid;
        private bool _isenabled_isnew;
        private bool _isenabled_isshadow;
        private bool _isenabled_localstate;
        private bool _isenabled_pause;
        private bool _isenabled_pausebackup;
        private bool _isenabled_pausetag;
        private bool _isenabled_planuuid;
        private bool _isenabled_shadowstatus;
        private bool _isenabled_status;
        private bool _isenabled_style;
        private bool _isenabled_tag;
        private bool _isenabled_updatetime;

        #region Model

        /// <summary>
        /// Every wrapped property below follows this pattern: mark the flag, compare, then store
        /// and notify only on a real change.
        /// </summary>
        public string AuditFailedReason
        {
            set
            {
                // The flag is set before the comparison so that assigning the current value still
                // counts as an assignment, even though no event fires.
                _isenabled_auditfailedreason = true;
                // For strings != compares contents, not references: if the field holds "a" and a
                // separate string "a" is assigned, the flag becomes true but no event is raised.
                if (value != _auditfailedreason)
                {
                    _auditfailedreason = value;
                    this.NotifyPropertyChanged("AuditFailedReason");
                }
            }
            get { return _auditfailedreason; }
        }

        public long CpcPlanId
        {
            set
            {
                _isenabled_cpcplanid = true;
                if (value != _cpcplanid)
                {
                    _cpcplanid = value;
                    this.NotifyPropertyChanged("CpcPlanId");
                }
            }
            get { return _cpcplanid; }
        }

        /// <summary>
        /// Unlike CpcPlanId, this has no assigned flag and raises no PropertyChanged.
        /// </summary>
        public string CpcPlanName { get; set; }

        /// <summary>
        /// On a new instance the field is DateTime.MinValue, so assigning default(DateTime) sets
        /// the flag without raising an event.
        /// </summary>
        public DateTime CreateTime
        {
            set
            {
                _isenabled_createtime = true;
                if (value != _createtime)
                {
                    _createtime = value;
                    this.NotifyPropertyChanged("CreateTime");
                }
            }
            get { return _createtime; }
        }

        public string Description
        {
            set
            {
                _isenabled_description = true;
                if (value != _description)
                {
                    _description = value;
                    this.NotifyPropertyChanged("Description");
                }
            }
            get { return _description; }
        }

        public string DescriptionBackup
        {
            set
            {
                _isenabled_descriptionbackup = true;
                if (value != _descriptionBackup)
                {
                    _descriptionBackup = value;
                    this.NotifyPropertyChanged("DescriptionBackup");
                }
            }
            get { return _descriptionBackup; }
        }

        /// <summary>
        /// Enum values compare by their underlying number, so only a different member, or a
        /// different cast number, counts as a change.
        /// </summary>
        public MelrorixEnum.ColumnState DescriptionTag
        {
            set
            {
                _isenabled_descriptiontag = true;
                if (value != _descriptionTag)
                {
                    _descriptionTag = value;
                    this.NotifyPropertyChanged("DescriptionTag");
                }
            }
            get { return _descriptionTag; }
        }

        public int DeviceType
        {
            set
            {
                _isenabled_devicetype = true;
                if (value != _devicetype)
                {
                    _devicetype = value;
                    this.NotifyPropertyChanged("DeviceType");
                }
            }
            get { return _devicetype; }
        }

        public long ExtraideaId
        {
            set
            {
                _isenabled_extraideaid = true;
                if (value != _extraideaid)
                {
                    _extraideaid = value;
                    this.NotifyPropertyChanged("ExtraideaId");
                }
            }
            get { return _extraideaid; }
        }

        public string Extraideauuid
        {
            set
            {
                _isenabled_extraideauuid = true;
                if (value != _extraideauuid)
                {
                    _extraideauuid = value;
                    this.NotifyPropertyChanged("Extraideauuid");
                }
            }
            get { return _extraideauuid; }
        }

        public long GroupId
        {
            set
            {
                _isenabled_groupid = true;
                if (value != _groupid)
                {
                    _groupid = value;
                    this.NotifyPropertyChanged("GroupId");
                }
            }
            get { return _groupid; }
        }

        /// <summary>
        /// Plain auto-property, so it is absent from the flag tracking and change notifications
        /// used by Groupuuid.
        /// </summary>
        public string GroupName { get; set; }

        public string Groupuuid
        {
            set
            {
                _isenabled_groupuuid = true;
                if (value != _groupuuid)
                {
                    _groupuuid = value;
                    this.NotifyPropertyChanged("Groupuuid");
                }
            }
            get { return _groupuuid; }
        }

        /// <summary>
        /// Stored as a short, so the change test compares numbers and any short value is accepted.
        /// </summary>
        public short IsNew
        {
            set
            {
                _isenabled_isnew = true;
                if (value != _isnew)
                {
                    _isnew = value;
                    this.NotifyPropertyChanged("IsNew");
                }
            }
            get { return _isnew; }
        }

        /// <summary>
        /// 正式 or 备份
        /// </summary>
        public short IsShadow
        {
            // Same flag-then-compare pattern as the other wrapped properties.
            set
            {
                _isenabled_isshadow = true;
                if (value != _isShadow)
                {
                    _isShadow = value;
                    this.NotifyPropertyChanged("IsShadow");
                }
            }
            get { return _isShadow; }
        }

        public MelrorixEnum.ErrorCode LocalState
        {
            set
            {
                _isenabled_localstate = true;
                if (value != _localstate)
                {
                    _localstate = value;
                    this.NotifyPropertyChanged("LocalState");
                }
            }
            get { return _localstate; }
        }

        /// <summary>
        /// On a new instance _pause is false, so setting Pause to false only sets _isenabled_pause;
        /// setting it to true also raises "Pause".
        /// </summary>
        public bool Pause
        {
            set
            {
                _isenabled_pause = true;
                if (value != _pause)
                {
                    _pause = value;
                    this.NotifyPropertyChanged("Pause");
                }
            }
            get { return _pause; }
        }

        public bool PauseBackup
        {
            set
            {
                _isenabled_pausebackup = true;
                if (value != _pausebackup)
                {
                    _pausebackup = value;
                    this.NotifyPropertyChanged("PauseBackup");
                }
            }
            get { return _pausebackup; }
        }

        public MelrorixEnum.ColumnState PauseTag
        {
            set
            {
                _isenabled_pausetag = true;
                if (value != _pausetag)
                {
                    _pausetag = value;
                    this.NotifyPropertyChanged("PauseTag");
                }
            }
            get { return _pausetag; }
        }

        /// <summary>
        /// Null until a caller assigns it; replacing the list or changing its items raises no event
        /// and sets no flag.
        /// </summary>
        public List<MSuperCrownideaPic> PicList { get; set; }

        public string Planuuid
        {
            set
            {
                _isenabled_planuuid = true;
                if (value != _planuuid)
                {
                    _planuuid = value;
                    this.NotifyPropertyChanged("Planuuid");
                }
            }
            get { return _planuuid; }
        }

        public MelrorixEnum.StatusAll ShadowStatus
        {
            set
            {
                _isenabled_shadowstatus = true;
                if (value != _shadowStatus)
                {
                    _shadowStatus = value;
                    this.NotifyPropertyChanged("ShadowStatus");
                }
            }
            get { return _shadowStatus; }
        }

        public MelrorixEnum.StatusAll Status
        {
            set
            {
                _isenabled_status = true;
                if (value != _status)
                {
                    _status = value;
                    this.NotifyPropertyChanged("Status");
                }
            }
            get { return _status; }
        }

        /// <summary>
        /// Unless SuperCrownideaStyle defines its own equality operators, != here compares
        /// references, so assigning a different object with equal contents still counts as a
        /// change.
        /// </summary>
        public SuperCrownideaStyle Style
        {
            set
            {
                _isenabled_style = true;
                if (value != _style)
                {
                    _style = value;
                    this.NotifyPropertyChanged("Style");
                }
            }
            get { return _style; }
        }

        /// <summary>
        /// Like PicList, null until assigned and outside flag tracking and notification.
        /// </summary>
        public List<MSuperCrownideaSubchain> SubchainList { get; set; }

        public MelrorixEnum.OnlineType Tag
        {
            set
            {
                _isenabled_tag = true;
                if (value != _tag)
                {
                    _tag = value;
                    this.NotifyPropertyChanged("Tag");
                }
            }
            get { return _tag; }
        }

        /// <summary>
        /// Assigning a DateTime with the same ticks sets the flag but raises no event.
        /// </summary>
        public DateTime UpdateTime
        {
            set
            {
                _isenabled_updatetime = true;
                if (value != _updatetime)
                {
                    _updatetime = value;
                    this.NotifyPropertyChanged("UpdateTime");
                }
            }
            get { return _updatetime; }
        }


        /// <summary>
        /// 设置或获取AUDITFAILEDREASON值是否被赋值
        /// </summary>
        public bool IsEnabled_AuditFailedReason
        {
            // These setters write the flag directly, with no event and no change to the value, so
            // setting one to false marks the field as unassigned while leaving its stored value
            // intact.
            set { _isenabled_auditfailedreason = value; }
            get { return _isenabled_auditfailedreason; }
        }

        /// <summary>
        /// 设置或获取CPCPLANID值是否被赋值
        /// </summary>
        public bool IsEnabled_CpcPlanId
        {
            set { _isenabled_cpcplanid = value; }
            get { return _isenabled_cpcplanid; }
        }

        /// <summary>
        /// 设置或获取CREATETIME值是否被赋值
        /// </summary>
        public bool IsEnabled_CreateTime
        {
            set { _isenabled_createtime = value; }
            get { return _isenabled_createtime; }
        }

        /// <summary>
        /// 设置或获取DESCRIPTION值是否被赋值
        /// </summary>
        public bool IsEnabled_Description
        {
            set { _isenabled_description = value; }
            get { return _isenabled_description; }
        }

        /// <summary>
        /// 设置或获取DESCRIPTIONBACKUP值是否被赋值
        /// </summary>
        public bool IsEnabled_DescriptionBackup
        {
            set { _isenabled_descriptionbackup = value; }
            get { return _isenabled_descriptionbackup; }
        }

        /// <summary>
        /// 设置或获取DESCRIPTIONTAG值是否被赋值
        /// </summary>
        public bool IsEnabled_DescriptionTag
        {
            set { _isenabled_descriptiontag = value; }
            get { return _isenabled_descriptiontag; }
        }

        /// <summary>
        /// 设置或获取DEVICETYPE值是否被赋值
        /// </summary>
        public bool IsEnabled_DeviceType
        {
            set { _isenabled_devicetype = value; }
            get { return _isenabled_devicetype; }
        }

        /// <summary>
        /// 设置或获取EXTRAIDEAID值是否被赋值
        /// </summary>
        public bool IsEnabled_ExtraideaId
        {
            set { _isenabled_extraideaid = value; }
            get { return _isenabled_extraideaid; }
        }

        /// <summary>
        /// 设置或获取EXTRAIDEAUUID值是否被赋值
        /// </summary>
        public bool IsEnabled_Extraideauuid
        {
            set { _isenabled_extraideauuid = value; }
            get { return _isenabled_extraideauuid; }
        }

        /// <summary>
        /// 设置或获取GROUPID值是否被赋值
        /// </summary>
        public bool IsEnabled_GroupId
        {
            set { _isenabled_groupid = value; }
            get { return _isenabled_groupid; }
        }

        /// <summary>
        /// 设置或获取GROUPUUID值是否被赋值
        /// </summary>
        public bool IsEnabled_Groupuuid
        {
            set { _isenabled_groupuuid = value; }
            get { return _isenabled_groupuuid; }
        }

        /// <summary>
        /// 设置或获取ISNEW值是否被赋值
        /// </summary>
        public bool IsEnabled_IsNew
        {
            set { _isenabled_isnew = value; }
            get { return _isenabled_isnew; }
        }

        /// <summary>
        /// 设置或获取ISSHADOW值是否被赋值
        /// </summary>
        public bool IsEnabled_IsShadow
        {
            set { _isenabled_isshadow = value; }
            get { return _isenabled_isshadow; }
        }

        /// <summary>
        /// 设置或获取LOCALSTATE值是否被赋值
        /// </summary>
        public bool IsEnabled_LocalState
        {
            set { _isenabled_localstate = value; }
            get { return _isenabled_localstate; }
        }

        /// <summary>
        /// 设置或获取PAUSE值是否被赋值
        /// </summary>
        public bool IsEnabled_Pause
        {
            set { _isenabled_pause = value; }
            get { return _isenabled_pause; }
        }

        /// <summary>
        /// 设置或获取PAUSEBACKUP值是否被赋值
        /// </summary>
        public bool IsEnabled_PauseBackup
        {
            set { _isenabled_pausebackup = value; }
            get { return _isenabled_pausebackup; }
        }

        /// <summary>
        /// 设置或获取PAUSETAG值是否被赋值
        /// </summary>
        public bool IsEnabled_PauseTag
        {
            set { _isenabled_pausetag = value; }
            get { return _isenabled_pausetag; }
        }

        /// <summary>
        /// 设置或获取PLANUUID值是否被赋值
        /// </summary>
        public bool IsEnabled_Planuuid
        {
            set { _isenabled_planuuid = value; }
            get { return _isenabled_planuuid; }
        }

        /// <summary>
        /// 设置或获取SHADOWSTATUS值是否被赋值
        /// </summary>
        public bool IsEnabled_ShadowStatus
        {
            set { _isenabled_shadowstatus = value; }
            get { return _isenabled_shadowstatus; }
        }

        /// <summary>
        /// 设置或获取STATUS值是否被赋值
        /// </summary>
        public bool IsEnabled_Status
        {
            set { _isenabled_status = value; }
            get { return _isenabled_status; }
        }

        /// <summary>
        /// 设置或获取STYLE值是否被赋值
        /// </summary>
        public bool IsEnabled_Style
        {
            set { _isenabled_style = value; }
            get { return _isenabled_style; }
        }

        /// <summary>
        /// 设置或获取TAG值是否被赋值
        /// </summary>
        public bool IsEnabled_Tag
        {
            set { _isenabled_tag = value; }
            get { return _isenabled_tag; }
        }

        /// <summary>
        /// 设置或获取UPDATETIME值是否被赋值
        /// </summary>
        public bool IsEnabled_UpdateTime
        {
            set { _isenabled_updatetime = value; }
            get { return _isenabled_updatetime; }
        }
        #endregion Model

        /// <summary>
        /// The attribute targets the event's compiler-generated delegate field, so subscribers are
        /// left out of serialization and are not required to be serializable themselves.
        /// </summary>
        [field: NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raises PropertyChanged with the given name when there is at least one subscriber, and
        /// does nothing otherwise. The string must match the property name exactly for bindings to
        /// react.
        /// </summary>
        protected void NotifyPropertyChanged(string info)
        {
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(info));
            }
        }

        /// <summary>
        /// The copy is deep: the lists, their items and Style come back as new objects, and every
        /// _isenabled flag keeps its current value in the clone.
        /// </summary>
        public object Clone()
        {
            using (MemoryStream ms = new MemoryStream())
            {
                // Every type reachable from this object, including MSuperCrownideaPic,
                // MSuperCrownideaSubchain and SuperCrownideaStyle, must be serializable or
                // Serialize throws SerializationException. The PropertyChanged backing field is
                // not serialized, so the clone starts with no subscribers.
                BinaryFormatter bf = new BinaryFormatter();
                bf.Serialize(ms, this);
                // Rewinds the stream to the start; Serialize leaves the position at the end, where
                // Deserialize would find no data to read.
                ms.Position = 0;
                // The result is typed object, so callers must cast it to MSuperCrownidea.
                return (bf.Deserialize(ms));
            }
        }
    }

}
