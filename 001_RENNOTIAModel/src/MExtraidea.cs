using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace RENNOTIA.Model
{
    /// <summary>
    /// Extra idea row of the Extraidea table, with its pictures and subchains. Each setter marks its IsEnabled_ flag.
    /// </summary>
    public class MExtraidea : INotifyPropertyChanged
    {
        public static readonly int PC_CHAIN_COUNT = 5;
        public static readonly int PC_PIC_COUNT = 1;

        private long _cpcPlanId;
        private DateTime _createTime;
        private int _deviceType;
        private long _extraideaId;
        private string _extraideauuid;
        private long _groupId;
        private string _groupName;
        private string _groupuuid;
        private int _isNew;
        private MelrorixEnum.ErrorCode _localState;
        private bool _pause;
        private bool _pauseBackup;
        private MelrorixEnum.ColumnState _pauseTag;
        private string _picAuditFailedReason;
        private List<MExtraideaPic> _picList;
        private MelrorixEnum.StatusAll _picStatus;
        private string _planName;
        private string _planuuid;
        private MelrorixEnum.StatusAll _shadowPicStatus;
        private MelrorixEnum.StatusAll _shadowSubchainStatus;
        private string _subchainAuditFailedReason;
        private List<MExtraideaSubchain> _subchainList;
        private MelrorixEnum.StatusAll _subchainStatus;
        private MelrorixEnum.OnlineType _tag;
        private DateTime _updateTime;
        private int _validity;
        private bool _isenabled_cpcplanid;
        private bool _isenabled_createtime;
        private bool _isenabled_devicetype;
        private bool _isenabled_extraideaid;
        private bool _isenabled_groupid;
        private bool _isenabled_groupuuid;
        private bool _isenabled_isnew;
        private bool _isenabled_localstate;
        private bool _isenabled_pause;
        private bool _isenabled_pausebackup;
        private bool _isenabled_pausetag;
        private bool _isenabled_picauditfailedreason;
        private bool _isenabled_picstatus;
        private bool _isenabled_planuuid;
        private bool _isenabled_shadowpicstatus;
        private bool _isenabled_shadowsubchainstatus;
        private bool _isenabled_subchainauditfailedreason;
        private bool _isenabled_subchainstatus;
        private bool _isenabled_tag;
        private bool _isenabled_updatetime;
        private bool _isenabled_validity;

        public long CpcPlanId
        {
            get { return _cpcPlanId; }
            set
            {
                _isenabled_cpcplanid = true;
                if (value != _cpcPlanId)
                {
                    _cpcPlanId = value;
                    NotifyPropertyChanged("CpcPlanId");
                }
            }
        }

        public DateTime CreateTime
        {
            get { return _createTime; }
            set
            {
                _isenabled_createtime = true;
                if (value != _createTime)
                {
                    _createTime = value;
                    NotifyPropertyChanged("CreateTime");
                }
            }
        }

        public int DeviceType
        {
            get { return _deviceType; }
            set
            {
                _isenabled_devicetype = true;
                if (value != _deviceType)
                {
                    _deviceType = value;
                    NotifyPropertyChanged("DeviceType");
                }
            }
        }

        public long ExtraideaId
        {
            get { return _extraideaId; }
            set
            {
                _isenabled_extraideaid = true;
                if (value != _extraideaId)
                {
                    _extraideaId = value;
                    NotifyPropertyChanged("ExtraideaId");
                }
            }
        }

        public string Extraideauuid
        {
            get { return _extraideauuid; }
            set
            {
                if (value != _extraideauuid)
                {
                    _extraideauuid = value;
                    NotifyPropertyChanged("Extraideauuid");
                }
            }
        }

        public long GroupId
        {
            get { return _groupId; }
            set
            {
                _isenabled_groupid = true;
                if (value != _groupId)
                {
                    _groupId = value;
                    NotifyPropertyChanged("GroupId");
                }
            }
        }

        public string GroupName
        {
            get { return _groupName; }
            set
            {
                if (value != _groupName)
                {
                    _groupName = value;
                    NotifyPropertyChanged("GroupName");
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

        public int IsNew
        {
            get { return _isNew; }
            set
            {
                _isenabled_isnew = true;
                if (value != _isNew)
                {
                    _isNew = value;
                    NotifyPropertyChanged("IsNew");
                }
            }
        }

        public MelrorixEnum.ErrorCode LocalState
        {
            get { return _localState; }
            set
            {
                _isenabled_localstate = true;
                if (value != _localState)
                {
                    _localState = value;
                    NotifyPropertyChanged("LocalState");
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

        public bool PauseBackup
        {
            get { return _pauseBackup; }
            set
            {
                _isenabled_pausebackup = true;
                if (value != _pauseBackup)
                {
                    _pauseBackup = value;
                    NotifyPropertyChanged("PauseBackup");
                }
            }
        }

        public MelrorixEnum.ColumnState PauseTag
        {
            get { return _pauseTag; }
            set
            {
                _isenabled_pausetag = true;
                if (value != _pauseTag)
                {
                    _pauseTag = value;
                    NotifyPropertyChanged("PauseTag");
                }
            }
        }

        public string PicAuditFailedReason
        {
            get { return _picAuditFailedReason; }
            set
            {
                _isenabled_picauditfailedreason = true;
                if (value != _picAuditFailedReason)
                {
                    _picAuditFailedReason = value;
                    NotifyPropertyChanged("PicAuditFailedReason");
                }
            }
        }

        public List<MExtraideaPic> PicList
        {
            get { return _picList; }
            set
            {
                if (value != _picList)
                {
                    _picList = value;
                    NotifyPropertyChanged("PicList");
                }
            }
        }

        public MelrorixEnum.StatusAll PicStatus
        {
            get { return _picStatus; }
            set
            {
                _isenabled_picstatus = true;
                if (value != _picStatus)
                {
                    _picStatus = value;
                    NotifyPropertyChanged("PicStatus");
                }
            }
        }

        public string PlanName
        {
            get { return _planName; }
            set
            {
                if (value != _planName)
                {
                    _planName = value;
                    NotifyPropertyChanged("PlanName");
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

        public MelrorixEnum.StatusAll ShadowPicStatus
        {
            get { return _shadowPicStatus; }
            set
            {
                _isenabled_shadowpicstatus = true;
                if (value != _shadowPicStatus)
                {
                    _shadowPicStatus = value;
                    NotifyPropertyChanged("ShadowPicStatus");
                }
            }
        }

        public MelrorixEnum.StatusAll ShadowSubchainStatus
        {
            get { return _shadowSubchainStatus; }
            set
            {
                _isenabled_shadowsubchainstatus = true;
                if (value != _shadowSubchainStatus)
                {
                    _shadowSubchainStatus = value;
                    NotifyPropertyChanged("ShadowSubchainStatus");
                }
            }
        }

        public string SubchainAuditFailedReason
        {
            get { return _subchainAuditFailedReason; }
            set
            {
                _isenabled_subchainauditfailedreason = true;
                if (value != _subchainAuditFailedReason)
                {
                    _subchainAuditFailedReason = value;
                    NotifyPropertyChanged("SubchainAuditFailedReason");
                }
            }
        }

        public List<MExtraideaSubchain> SubchainList
        {
            get { return _subchainList; }
            set
            {
                if (value != _subchainList)
                {
                    _subchainList = value;
                    NotifyPropertyChanged("SubchainList");
                }
            }
        }

        public MelrorixEnum.StatusAll SubchainStatus
        {
            get { return _subchainStatus; }
            set
            {
                _isenabled_subchainstatus = true;
                if (value != _subchainStatus)
                {
                    _subchainStatus = value;
                    NotifyPropertyChanged("SubchainStatus");
                }
            }
        }

        public MelrorixEnum.OnlineType Tag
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

        public DateTime UpdateTime
        {
            get { return _updateTime; }
            set
            {
                _isenabled_updatetime = true;
                if (value != _updateTime)
                {
                    _updateTime = value;
                    NotifyPropertyChanged("UpdateTime");
                }
            }
        }

        public int Validity
        {
            get { return _validity; }
            set
            {
                _isenabled_validity = true;
                if (value != _validity)
                {
                    _validity = value;
                    NotifyPropertyChanged("Validity");
                }
            }
        }

        public bool IsEnabled_CpcPlanId
        {
            get { return _isenabled_cpcplanid; }
            set { _isenabled_cpcplanid = value; }
        }

        public bool IsEnabled_CreateTime
        {
            get { return _isenabled_createtime; }
            set { _isenabled_createtime = value; }
        }

        public bool IsEnabled_DeviceType
        {
            get { return _isenabled_devicetype; }
            set { _isenabled_devicetype = value; }
        }

        public bool IsEnabled_ExtraideaId
        {
            get { return _isenabled_extraideaid; }
            set { _isenabled_extraideaid = value; }
        }

        public bool IsEnabled_GroupId
        {
            get { return _isenabled_groupid; }
            set { _isenabled_groupid = value; }
        }

        public bool IsEnabled_Groupuuid
        {
            get { return _isenabled_groupuuid; }
            set { _isenabled_groupuuid = value; }
        }

        public bool IsEnabled_IsNew
        {
            get { return _isenabled_isnew; }
            set { _isenabled_isnew = value; }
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

        public bool IsEnabled_PauseBackup
        {
            get { return _isenabled_pausebackup; }
            set { _isenabled_pausebackup = value; }
        }

        public bool IsEnabled_PauseTag
        {
            get { return _isenabled_pausetag; }
            set { _isenabled_pausetag = value; }
        }

        public bool IsEnabled_PicAuditFailedReason
        {
            get { return _isenabled_picauditfailedreason; }
            set { _isenabled_picauditfailedreason = value; }
        }

        public bool IsEnabled_PicStatus
        {
            get { return _isenabled_picstatus; }
            set { _isenabled_picstatus = value; }
        }

        public bool IsEnabled_Planuuid
        {
            get { return _isenabled_planuuid; }
            set { _isenabled_planuuid = value; }
        }

        public bool IsEnabled_ShadowPicStatus
        {
            get { return _isenabled_shadowpicstatus; }
            set { _isenabled_shadowpicstatus = value; }
        }

        public bool IsEnabled_ShadowSubchainStatus
        {
            get { return _isenabled_shadowsubchainstatus; }
            set { _isenabled_shadowsubchainstatus = value; }
        }

        public bool IsEnabled_SubchainAuditFailedReason
        {
            get { return _isenabled_subchainauditfailedreason; }
            set { _isenabled_subchainauditfailedreason = value; }
        }

        public bool IsEnabled_SubchainStatus
        {
            get { return _isenabled_subchainstatus; }
            set { _isenabled_subchainstatus = value; }
        }

        public bool IsEnabled_Tag
        {
            get { return _isenabled_tag; }
            set { _isenabled_tag = value; }
        }

        public bool IsEnabled_UpdateTime
        {
            get { return _isenabled_updatetime; }
            set { _isenabled_updatetime = value; }
        }

        public bool IsEnabled_Validity
        {
            get { return _isenabled_validity; }
            set { _isenabled_validity = value; }
        }


        public event PropertyChangedEventHandler PropertyChanged;

        private void NotifyPropertyChanged(string info)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(info));
            }
        }
    }
}
