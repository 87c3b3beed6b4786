/*
 * A crown-idea record that carries its own values, a list of subchains and a list of pictures. It
 * can be bound to listeners and deep-copied. Scalar values follow a set-and-notify pattern: each
 * setter marks a boolean flag as set and raises PropertyChanged only when the value actually
 * changes. The flags are read and cleared through the IsEnabled_ properties. CpcPlanName,
 * GroupName and the two lists are plain properties with no flag and no event. Clone round-trips
 * the whole object through DataContractSerializer in memory, so the copy carries the field values,
 * flags and lists, but no event subscribers.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.Serialization;
using System.IO;

namespace RENNOTIA.Model
{
    /// <summary>
    /// 王冠创意实体类
    /// 创意关联一个或多个定向小分类+一个或多个图片计划，并且绑定1个地方每个搜索词+最多3个搜索词的创意实体
    /// 原则上不用唯一验证，7.33版本增加：地域+创意+投放平台+词的唯一性
    /// </summary>
    [Serializable]
    public class MSuperCrownidea : INotifyPropertyChanged,ICloneable
    {
        /// <summary>
        /// 一个创意最多绑定26个搜索词？为什么不是25个呢？由于优先匹配规则，P0、P1均填写时，这个词默认为P0，但允许在子链里面显示25个
        /// </summary>
        public static readonly int PC_CHAIN_COUNT = 26;
        /// <summary>
        /// 一个创意最多绑定1个图片，PC创意标题下方带有8个字
        /// </summary>
        public static readonly int PC_PIC_COUNT = 1;
        
        /// <summary>
        /// Backing stores for the notifying properties; each is written only through its property
        /// setter, which also sets the matching _isenabled_ flag.
        /// </summary>
        private string _extraideauuid;
        /// <summary>
        /// Ids are 0 until assigned; only the flag shows whether 0 was set on purpose.
        /// </summary>
        private long _extraideaid;
        private string _planuuid;
        private long _cpcplanid;
        private string _groupuuid;
        /// <summary>
        /// 突击投放才会有的状态[审核失败(卡屏可见)、审核通过(卡屏可见)、待审核(卡屏可见)]
        /// </summary>
        private MelrorixEnum.StatusAll _shadowStatus;
        private long _groupid;
        private short _isnew;
        private MelrorixEnum.OnlineType _tag;
        private MelrorixEnum.ErrorCode _localstate;
        private bool _pause;
        /// <summary>
        /// Pause, PauseTag and PauseBackup are stored separately; no setter here updates one from
        /// another, so callers keep them in step.
        /// </summary>
        private MelrorixEnum.ColumnState _pausetag;
        private bool _pausebackup;
        private DateTime _createtime;
        private DateTime _updatetime;
        /// <summary>
        /// Holds the device code described on DeviceType. The setter stores any int, so a value
        /// outside 0–3 is kept as given.
        /// </summary>
        private int _devicetype;
        private string _description;
        /// <summary>
        /// Description, DescriptionTag and DescriptionBackup, like the pause trio, are independent
        /// fields that no setter here links.
        /// </summary>
        private MelrorixEnum.ColumnState _descriptionTag;
        private string _descriptionBackup;
        /// <summary>
        /// Stored as short, separate from ShadowStatus; nothing in this class derives one from the
        /// other.
        /// </summary>
        private short _isShadow;
        private MelrorixEnum.StatusAll _status;
        private string _auditfailedreason;
        private SuperCrownideaStyle _style;//样式类型，默认为文字(该值添加在数据库里非空)
        /// <summary>
        /// 王冠创意uuid
        /// </summary>
        public string Extraideauuid
        {
            get { return _extraideauuid; }
            // Shared setter pattern: the flag is set even when the value is unchanged, while the
            // field write and event happen only on change. For example, setting "x" twice raises
            // "Extraideauuid" once and leaves the flag true.
            set { _isenabled_extraideauuid = true; if (value != _extraideauuid) { _extraideauuid = value; NotifyPropertyChanged("Extraideauuid"); } }
        }
        /// <summary>
        /// 王冠创意ID[CPC农历ID]
        /// </summary>
        public long ExtraideaId
        {
            get { return _extraideaid; }
            // Long comparison by value; reassigning the current id raises nothing.
            set { _isenabled_extraideaid = true; if (value != _extraideaid) { _extraideaid = value; NotifyPropertyChanged("ExtraideaId"); } }
        }
        /// <summary>
        /// 计划uuid
        /// </summary>
        public string Planuuid
        {
            get { return _planuuid; }
            set { _isenabled_planuuid = true; if (value != _planuuid) { _planuuid = value; NotifyPropertyChanged("Planuuid"); } }
        }
        /// <summary>
        /// cpc农历计划名称(扩展字段因为要页面显示全名称[表abc_cpcplan]，所以添加)
        /// </summary>
        public string CpcPlanName { get; set; }
        /// <summary>
        /// cpc农历单元名称(扩展字段因为要页面显示全名称[表abc_cpcgroup]，所以添加)
        /// </summary>
        public string GroupName { get; set; }
        /// <summary>
        /// cpc农历计划ID
        /// </summary>
        public long CpcPlanId
        {
            get { return _cpcplanid; }
            // The display names CpcPlanName and GroupName above are auto-properties, so unlike
            // this one they raise no event and set no flag.
            set { _isenabled_cpcplanid = true; if (value != _cpcplanid) { _cpcplanid = value; NotifyPropertyChanged("CpcPlanId"); } }
        }
        /// <summary>
        /// 定向小分类uuid
        /// </summary>
        public string Groupuuid
        {
            get { return _groupuuid; }
            set { _isenabled_groupuuid = true; if (value != _groupuuid) { _groupuuid = value; NotifyPropertyChanged("Groupuuid"); } }
        }
        /// <summary>
        /// 突击投放才会有的状态[审核失败(卡屏可见)、审核通过(卡屏可见)、待审核(卡屏可见)]
        /// </summary>
        public MelrorixEnum.StatusAll ShadowStatus
        {
            get { return _shadowStatus; }
            // Notifies under "ShadowStatus" and sets _isenabled_shadowstatus, independently of
            // Status.
            set { _isenabled_shadowstatus = true; if (value != _shadowStatus) { _shadowStatus = value; NotifyPropertyChanged("ShadowStatus"); } }
        }
        /// <summary>
        /// 定向小分类ID
        /// </summary>
        public long GroupId
        {
            get { return _groupid; }
            set { _isenabled_groupid = true; if (value != _groupid) { _groupid = value; NotifyPropertyChanged("GroupId"); } }
        }
        /// <summary>
        /// 新建标识
        /// </summary>
        public short IsNew
        {
            get { return _isnew; }
            set { _isenabled_isnew = true; if (value != _isnew) { _isnew = value; NotifyPropertyChanged("IsNew"); } }
        }
        /// <summary>
        /// 上线标识
        /// </summary>
        public MelrorixEnum.OnlineType Tag
        {
            get { return _tag; }
            set { _isenabled_tag = true; if (value != _tag) { _tag = value; NotifyPropertyChanged("Tag"); } }
        }
        /// <summary>
        /// 本地状态
        /// </summary>
        public MelrorixEnum.ErrorCode LocalState
        {
            get { return _localstate; }
            set { _isenabled_localstate = true; if (value != _localstate) { _localstate = value; NotifyPropertyChanged("LocalState"); } }
        }
        /// <summary>
        /// 实际暂停状态(true:暂停 false:启用)
        /// </summary>
        public bool Pause
        {
            get { return _pause; }
            // Changes only the Pause value; PauseTag and PauseBackup stay as they were.
            set { _isenabled_pause = true; if (value != _pause) { _pause = value; NotifyPropertyChanged("Pause"); } }
        }
        /// <summary>
        /// 创意状态，targetState值集合：通过、未通过、已删除、暂停、有效、无效、有推广过的无效创意
        /// </summary>
        public MelrorixEnum.StatusAll Status
        {
            get { return _status; }
            set { _isenabled_status = true; if (value != _status) { _status = value; NotifyPropertyChanged("Status"); } }
        }
        /// <summary>
        /// 暂停状态标志
        /// </summary>
        public MelrorixEnum.ColumnState PauseTag
        {
            get { return _pausetag; }
            set { _isenabled_pausetag = true; if (value != _pausetag) { _pausetag = value; NotifyPropertyChanged("PauseTag"); } }
        }
        /// <summary>
        /// 暂停状态值备份
        /// </summary>
        public bool PauseBackup
        {
            get { return _pausebackup; }
            // The backup is assigned like any other value; nothing here copies Pause into it.
            set { _isenabled_pausebackup = true; if (value != _pausebackup) { _pausebackup = value; NotifyPropertyChanged("PauseBackup"); } }
        }
        /// <summary>
        /// 创建时间
        /// </summary>
        public DateTime CreateTime
        {
            get { return _createtime; }
            // DateTime inequality ignores Kind, so a value differing only in Kind raises no event,
            // though the flag is set.
            set { _isenabled_createtime = true; if (value != _createtime) { _createtime = value; NotifyPropertyChanged("CreateTime"); } }
        }
        /// <summary>
        /// 更新时间
        /// </summary>
        public DateTime UpdateTime
        {
            get { return _updatetime; }
            set { _isenabled_updatetime = true; if (value != _updatetime) { _updatetime = value; NotifyPropertyChanged("UpdateTime"); } }
        }
        /// <summary>
        /// 投放设备0:未知 1:PC 2:Mobile 3 All
        /// </summary>
        public int DeviceType
        {
            get { return _devicetype; }
            // No range check; any int is stored and notified when it differs.
            set { _isenabled_devicetype = true; if (value != _devicetype) { _devicetype = value; NotifyPropertyChanged("DeviceType"); } }
        }


        /// <summary>
        /// Starts null until assigned. The setter only swaps the reference and raises no event or
        /// flag, and changes made inside the list are not reported.
        /// </summary>
        private List<MSuperCrownideaSubchain> subchainList;
        public List<MSuperCrownideaSubchain> SubchainList {
            get { return subchainList; }
            set { subchainList = value; }
        }


        /// <summary>
        /// Same as the subchain list: null until assigned, with no change tracking for
        /// reassignments or list edits.
        /// </summary>
        private List<MSuperCrownideaPic> picList;
        public List<MSuperCrownideaPic> PicList {
            get { return picList; }
            set { picList = value; }
        }
        

        /// <summary>
        /// 描述(MSN时代创意标题字段含义到了王冠创意时，意义等同于原来创意字段的描述1+描述2结合字段)
        /// </summary>
        public string Description
        {
            get { return _description; }
            // String comparison is by content; null and "" are different values and switching
            // between them raises an event.
            set { _isenabled_description = true; if (value != _description) { _description = value; NotifyPropertyChanged("Description"); } }
        }
        /// <summary>
        /// 描述标签
        /// </summary>
        public MelrorixEnum.ColumnState DescriptionTag
        {
            get { return _descriptionTag; }
            set { _isenabled_descriptiontag = true; if (value != _descriptionTag) { _descriptionTag = value; NotifyPropertyChanged("DescriptionTag"); } }
        }
        /// <summary>
        /// 描述备份
        /// </summary>
        public string DescriptionBackup
        {
            get { return _descriptionBackup; }
            set { _isenabled_descriptionbackup = true; if (value != _descriptionBackup) { _descriptionBackup = value; NotifyPropertyChanged("DescriptionBackup"); } }
        }
        /// <summary>
        /// 影子创意标志
        /// </summary>
        public short IsShadow
        {
            get { return _isShadow; }
            // short comparison by value; the flag marks the assignment regardless.
            set { _isenabled_isshadow = true; if (value != _isShadow) { _isShadow = value; NotifyPropertyChanged("IsShadow"); } }
        }
        /// <summary>
        /// 审核失败原因
        /// </summary>
        public string AuditFailedReason
        {
            get { return _auditfailedreason; }
            set { _isenabled_auditfailedreason = true; if (value != _auditfailedreason) { _auditfailedreason = value; NotifyPropertyChanged("AuditFailedReason"); } }
        }
        /// <summary>
        /// 样式类型
        /// </summary>
        public SuperCrownideaStyle Style
        {
            get { return _style; }
            // Notifies under "Style" and sets _isenabled_style only when the value differs by the
            // type's != operator.
            set { _isenabled_style = true; if (value != _style) { _style = value; NotifyPropertyChanged("Style"); } }
        }

        /// <summary>
        /// One flag per notifying property. Each starts false, turns true on any setter call and
        /// resets only through its IsEnabled_ property. The list properties and the two name
        /// properties have none.
        /// </summary>
        private bool _isenabled_extraideauuid;
        private bool _isenabled_shadowstatus;
        private bool _isenabled_extraideaid;
        private bool _isenabled_planuuid;
        private bool _isenabled_cpcplanid;
        private bool _isenabled_groupuuid;
        private bool _isenabled_groupid;
        private bool _isenabled_isnew;
        private bool _isenabled_tag;
        private bool _isenabled_localstate;
        private bool _isenabled_pause;
        private bool _isenabled_pausetag;
        private bool _isenabled_pausebackup;
        private bool _isenabled_createtime;
        private bool _isenabled_updatetime;
        private bool _isenabled_devicetype;
        private bool _isenabled_description;
        private bool _isenabled_descriptiontag;
        private bool _isenabled_descriptionbackup;
        private bool _isenabled_isshadow;
        private bool _isenabled_status;
        private bool _isenabled_style;
        private bool _isenabled_auditfailedreason;
        /// <summary>
        /// Plain accessors for the flags. They raise no PropertyChanged, and assigning false is the
        /// only way to clear a flag a setter marked.
        /// </summary>
        public bool IsEnabled_Extraideauuid
        {
            get { return _isenabled_extraideauuid; }
            set { _isenabled_extraideauuid = value; }
        }
        public bool IsEnabled_ShadowStatus
        {
            get { return _isenabled_shadowstatus; }
            set { _isenabled_shadowstatus = value; }
        }
        public bool IsEnabled_ExtraideaId
        {
            get { return _isenabled_extraideaid; }
            set { _isenabled_extraideaid = value; }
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
        public bool IsEnabled_Description
        {
            get { return _isenabled_description; }
            set { _isenabled_description = value; }
        }
        public bool IsEnabled_DescriptionTag
        {
            get { return _isenabled_descriptiontag; }
            set { _isenabled_descriptiontag = value; }
        }
        public bool IsEnabled_DescriptionBackup
        {
            get { return _isenabled_descriptionbackup; }
            set { _isenabled_descriptionbackup = value; }
        }
        public bool IsEnabled_IsShadow
        {
            get { return _isenabled_isshadow; }
            set { _isenabled_isshadow = value; }
        }
        public bool IsEnabled_Status
        {
            get { return _isenabled_status; }
            set { _isenabled_status = value; }
        }
        public bool IsEnabled_Style
        {
            get { return _isenabled_style; }
            set { _isenabled_style = value; }
        }
        public bool IsEnabled_AuditFailedReason
        {
            get { return _isenabled_auditfailedreason; }
            set { _isenabled_auditfailedreason = value; }
        }
        /// <summary>
        /// The attribute applies to the delegate field behind the event, so serialization skips
        /// subscribers and an object produced by Clone starts with no handlers attached.
        /// </summary>
        [field: NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Protected, so derived types can raise the event for their own members. It is invoked
        /// synchronously after the field has been updated.
        /// </summary>
        protected void NotifyPropertyChanged(String info)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(info));
            }
        }
        /// <summary>
        /// 实现深拷贝Clone方法
        /// </summary>
        /// <returns>拷贝副本</returns>
        public object Clone()
        {
            // Deep copy by serialization. Because the class is [Serializable] without
            // data-contract attributes, DataContractSerializer writes every instance field,
            // including private flags, list fields and auto-property backing fields, and skips
            // static fields and the non-serialized event.
            MemoryStream stream = new MemoryStream();
            DataContractSerializer serializer = new DataContractSerializer(typeof(MSuperCrownidea));
            // Writes the full object graph, including the subchain and picture lists, so the copy
            // does not share those list instances with the original.
            serializer.WriteObject(stream, this);
            // Rewinds the stream after writing. Without this, ReadObject would start at the end of
            // the written data and fail to read an object.
            stream.Position = 0;//每次都重新从头开始一次读写 
            // Returns the copy typed as object, so callers cast it to MSuperCrownidea. The copy
            // keeps the original's flag states, so it reports the same members as set.
            return serializer.ReadObject(stream);
        }
    }
}
