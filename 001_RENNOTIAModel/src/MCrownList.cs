using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace RENNOTIA.Model
{
    /// <summary>
    /// Crown list row, with its subchains laid out in rows and columns. Each setter marks its IsEnabled_ flag.
    /// </summary>
    public class MCrownList : INotifyPropertyChanged, ICloneable
    {
        public static readonly int MOBILE_CHAIN_COUNT = 36;
        public static readonly int MOBILE_MIN_NEED_COL_COUNT = 2;
        public static readonly int MOBILE_MIN_NEED_ROW_COUNT = 2;
        public static readonly int PC_MIN_NEED_COL_COUNT = 2;
        public static readonly int PC_MIN_NEED_ROW_COUNT = 2;

        private string _auditFailedReason;
        private int _colCount;
        private long _cpcPlanId;
        private DateTime _createTime;
        private int _deviceType;
        private long _extraideaId;
        private string _extraideauuid;
        private int _groupCount;
        private long _groupId;
        private string _groupuuid;
        private int _isNew;
        private bool _isShadow;
        private MelrorixEnum.ErrorCode _localState;
        private bool _pause;
        private bool _pauseBackup;
        private MelrorixEnum.ColumnState _pauseTag;
        private string _planuuid;
        private int _rowCount;
        private MelrorixEnum.StatusAll _shadowStatus;
        private MelrorixEnum.StatusAll _status;
        private List<MCrownListSubchain> _subchainList;
        private MelrorixEnum.OnlineType _tag;
        private DateTime _updateTime;
        private bool _isenabled_auditfailedreason;
        private bool _isenabled_cpcplanid;
        private bool _isenabled_createtime;
        private bool _isenabled_devicetype;
        private bool _isenabled_extraideaid;
        private bool _isenabled_groupid;
        private bool _isenabled_groupuuid;
        private bool _isenabled_isnew;
        private bool _isenabled_isshadow;
        private bool _isenabled_localstate;
        private bool _isenabled_pause;
        private bool _isenabled_pausebackup;
        private bool _isenabled_pausetag;
        private bool _isenabled_planuuid;
        private bool _isenabled_status;
        private bool _isenabled_tag;
        private bool _isenabled_updatetime;

        public string AuditFailedReason
        {
            get { return _auditFailedReason; }
            set
            {
                _isenabled_auditfailedreason = true;
                if (value != _auditFailedReason)
                {
                    _auditFailedReason = value;
                    NotifyPropertyChanged("AuditFailedReason");
                }
            }
        }

        public int ColCount
        {
            get { return _colCount; }
            set
            {
                if (value != _colCount)
                {
                    _colCount = value;
                    NotifyPropertyChanged("ColCount");
                }
            }
        }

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

        public int GroupCount
        {
            get { return _groupCount; }
            set
            {
                if (value != _groupCount)
                {
                    _groupCount = value;
                    NotifyPropertyChanged("GroupCount");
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

        public bool IsShadow
        {
            get { return _isShadow; }
            set
            {
                _isenabled_isshadow = true;
                if (value != _isShadow)
                {
                    _isShadow = value;
                    NotifyPropertyChanged("IsShadow");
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

        public int RowCount
        {
            get { return _rowCount; }
            set
            {
                if (value != _rowCount)
                {
                    _rowCount = value;
                    NotifyPropertyChanged("RowCount");
                }
            }
        }

        public MelrorixEnum.StatusAll ShadowStatus
        {
            get { return _shadowStatus; }
            set
            {
                if (value != _shadowStatus)
                {
                    _shadowStatus = value;
                    NotifyPropertyChanged("ShadowStatus");
                }
            }
        }

        public MelrorixEnum.StatusAll Status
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

        public List<MCrownListSubchain> SubchainList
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

        public bool IsEnabled_AuditFailedReason
        {
            get { return _isenabled_auditfailedreason; }
            set { _isenabled_auditfailedreason = value; }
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

        public bool IsEnabled_IsShadow
        {
            get { return _isenabled_isshadow; }
            set { _isenabled_isshadow = value; }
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

        public bool IsEnabled_Planuuid
        {
            get { return _isenabled_planuuid; }
            set { _isenabled_planuuid = value; }
        }

        public bool IsEnabled_Status
        {
            get { return _isenabled_status; }
            set { _isenabled_status = value; }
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

        /// <summary>
        /// Whether the rank is in column n (1 to 6) of its row.
        /// </summary>
        private static bool IsColumn(CrownListSubchainRank rank, int column)
        {
            return rank > CrownListSubchainRank.None && ((int)rank - 1) % MCrownListSubchain.SUBCHAIN_COUNT_ONE_ROW + 1 == column;
        }

        public static bool IsColumn1(CrownListSubchainRank rank)
        {
            return IsColumn(rank, 1);
        }

        public static bool IsColumn2(CrownListSubchainRank rank)
        {
            return IsColumn(rank, 2);
        }

        public static bool IsColumn3(CrownListSubchainRank rank)
        {
            return IsColumn(rank, 3);
        }

        public static bool IsColumn4(CrownListSubchainRank rank)
        {
            return IsColumn(rank, 4);
        }

        public static bool IsColumn5(CrownListSubchainRank rank)
        {
            return IsColumn(rank, 5);
        }

        public static bool IsColumn6(CrownListSubchainRank rank)
        {
            return IsColumn(rank, 6);
        }

        /// <summary>
        /// Sets RowCount and ColCount to the last row and the last column that hold a named cell.
        /// </summary>
        public void SetRowCol()
        {
            int rows = 0, cols = 0;
            if (SubchainList != null)
            {
                foreach (MCrownListSubchain cell in SubchainList)
                {
                    if (string.IsNullOrEmpty(cell.Name) || cell.Rank <= CrownListSubchainRank.None)
                        continue;
                    int index = (int)cell.Rank - 1;
                    rows = Math.Max(rows, index / MCrownListSubchain.SUBCHAIN_COUNT_ONE_ROW + 1);
                    cols = Math.Max(cols, index % MCrownListSubchain.SUBCHAIN_COUNT_ONE_ROW + 1);
                }
            }
            RowCount = rows;
            ColCount = cols;
        }

        /// <summary>
        /// A copy with its own SubchainList; the copy has no PropertyChanged subscribers.
        /// </summary>
        public object Clone()
        {
            MCrownList copy = (MCrownList)MemberwiseClone();
            copy.PropertyChanged = null;
            if (SubchainList != null)
                copy._subchainList = new List<MCrownListSubchain>(SubchainList);
            return copy;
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
