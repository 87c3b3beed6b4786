using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace RENNOTIA.Model
{
    /// <summary>
    /// Input style row of the InputStyle table. Each setter marks its IsEnabled_ flag.
    /// </summary>
    public class MInputStyle : INotifyPropertyChanged
    {
        private string _auditFailedReason;
        private DateTime _createTime;
        private DateTime _createtime;
        private int _groupCount;
        private int _isShadow;
        private MelrorixEnum.ErrorCode _localState;
        private string _mainTitle;
        private string _mainTitleBackup;
        private MelrorixEnum.ColumnState _mainTitleTag;
        private string _mainTitltBackup;
        private List<MInputStylePic> _picList = new List<MInputStylePic>();
        private int _planCount;
        private MelrorixEnum.StatusAll _status;
        private long _styleId;
        private string _styleuuid;
        private string _subTitle;
        private string _subTitleBackup;
        private MelrorixEnum.ColumnState _subTitleTag;
        private string _subtitle;
        private MelrorixEnum.ColumnState _subtitleTag;
        private string _subtitltBackup;
        private MelrorixEnum.OnlineType _tag;
        private DateTime _updateTime;
        private DateTime _updatetime;
        private bool _isenabled_auditfailedreason;
        private bool _isenabled_createtime;
        private bool _isenabled_groupcount;
        private bool _isenabled_isshadow;
        private bool _isenabled_localstate;
        private bool _isenabled_maintitle;
        private bool _isenabled_maintitletag;
        private bool _isenabled_maintitltbackup;
        private bool _isenabled_plancount;
        private bool _isenabled_status;
        private bool _isenabled_styleid;
        private bool _isenabled_subtitle;
        private bool _isenabled_subtitletag;
        private bool _isenabled_subtitltbackup;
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

        public DateTime CreateTime
        {
            get { return _createTime; }
            set
            {
                if (value != _createTime)
                {
                    _createTime = value;
                    NotifyPropertyChanged("CreateTime");
                }
            }
        }

        public DateTime Createtime
        {
            get { return _createtime; }
            set
            {
                _isenabled_createtime = true;
                if (value != _createtime)
                {
                    _createtime = value;
                    NotifyPropertyChanged("Createtime");
                }
            }
        }

        public int GroupCount
        {
            get { return _groupCount; }
            set
            {
                _isenabled_groupcount = true;
                if (value != _groupCount)
                {
                    _groupCount = value;
                    NotifyPropertyChanged("GroupCount");
                }
            }
        }

        public int IsShadow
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

        public string MainTitle
        {
            get { return _mainTitle; }
            set
            {
                _isenabled_maintitle = true;
                if (value != _mainTitle)
                {
                    _mainTitle = value;
                    NotifyPropertyChanged("MainTitle");
                }
            }
        }

        public string MainTitleBackup
        {
            get { return _mainTitleBackup; }
            set
            {
                if (value != _mainTitleBackup)
                {
                    _mainTitleBackup = value;
                    NotifyPropertyChanged("MainTitleBackup");
                }
            }
        }

        public MelrorixEnum.ColumnState MainTitleTag
        {
            get { return _mainTitleTag; }
            set
            {
                _isenabled_maintitletag = true;
                if (value != _mainTitleTag)
                {
                    _mainTitleTag = value;
                    NotifyPropertyChanged("MainTitleTag");
                }
            }
        }

        public string MainTitltBackup
        {
            get { return _mainTitltBackup; }
            set
            {
                _isenabled_maintitltbackup = true;
                if (value != _mainTitltBackup)
                {
                    _mainTitltBackup = value;
                    NotifyPropertyChanged("MainTitltBackup");
                }
            }
        }

        public List<MInputStylePic> PicList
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

        public int PlanCount
        {
            get { return _planCount; }
            set
            {
                _isenabled_plancount = true;
                if (value != _planCount)
                {
                    _planCount = value;
                    NotifyPropertyChanged("PlanCount");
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

        public long StyleId
        {
            get { return _styleId; }
            set
            {
                _isenabled_styleid = true;
                if (value != _styleId)
                {
                    _styleId = value;
                    NotifyPropertyChanged("StyleId");
                }
            }
        }

        public string Styleuuid
        {
            get { return _styleuuid; }
            set
            {
                if (value != _styleuuid)
                {
                    _styleuuid = value;
                    NotifyPropertyChanged("Styleuuid");
                }
            }
        }

        public string SubTitle
        {
            get { return _subTitle; }
            set
            {
                if (value != _subTitle)
                {
                    _subTitle = value;
                    NotifyPropertyChanged("SubTitle");
                }
            }
        }

        public string SubTitleBackup
        {
            get { return _subTitleBackup; }
            set
            {
                if (value != _subTitleBackup)
                {
                    _subTitleBackup = value;
                    NotifyPropertyChanged("SubTitleBackup");
                }
            }
        }

        public MelrorixEnum.ColumnState SubTitleTag
        {
            get { return _subTitleTag; }
            set
            {
                if (value != _subTitleTag)
                {
                    _subTitleTag = value;
                    NotifyPropertyChanged("SubTitleTag");
                }
            }
        }

        public string Subtitle
        {
            get { return _subtitle; }
            set
            {
                _isenabled_subtitle = true;
                if (value != _subtitle)
                {
                    _subtitle = value;
                    NotifyPropertyChanged("Subtitle");
                }
            }
        }

        public MelrorixEnum.ColumnState SubtitleTag
        {
            get { return _subtitleTag; }
            set
            {
                _isenabled_subtitletag = true;
                if (value != _subtitleTag)
                {
                    _subtitleTag = value;
                    NotifyPropertyChanged("SubtitleTag");
                }
            }
        }

        public string SubtitltBackup
        {
            get { return _subtitltBackup; }
            set
            {
                _isenabled_subtitltbackup = true;
                if (value != _subtitltBackup)
                {
                    _subtitltBackup = value;
                    NotifyPropertyChanged("SubtitltBackup");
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
                if (value != _updateTime)
                {
                    _updateTime = value;
                    NotifyPropertyChanged("UpdateTime");
                }
            }
        }

        public DateTime Updatetime
        {
            get { return _updatetime; }
            set
            {
                _isenabled_updatetime = true;
                if (value != _updatetime)
                {
                    _updatetime = value;
                    NotifyPropertyChanged("Updatetime");
                }
            }
        }

        public bool IsEnabled_AuditFailedReason
        {
            get { return _isenabled_auditfailedreason; }
            set { _isenabled_auditfailedreason = value; }
        }

        public bool IsEnabled_Createtime
        {
            get { return _isenabled_createtime; }
            set { _isenabled_createtime = value; }
        }

        public bool IsEnabled_GroupCount
        {
            get { return _isenabled_groupcount; }
            set { _isenabled_groupcount = value; }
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

        public bool IsEnabled_MainTitle
        {
            get { return _isenabled_maintitle; }
            set { _isenabled_maintitle = value; }
        }

        public bool IsEnabled_MainTitleTag
        {
            get { return _isenabled_maintitletag; }
            set { _isenabled_maintitletag = value; }
        }

        public bool IsEnabled_MainTitltBackup
        {
            get { return _isenabled_maintitltbackup; }
            set { _isenabled_maintitltbackup = value; }
        }

        public bool IsEnabled_PlanCount
        {
            get { return _isenabled_plancount; }
            set { _isenabled_plancount = value; }
        }

        public bool IsEnabled_Status
        {
            get { return _isenabled_status; }
            set { _isenabled_status = value; }
        }

        public bool IsEnabled_StyleId
        {
            get { return _isenabled_styleid; }
            set { _isenabled_styleid = value; }
        }

        public bool IsEnabled_Subtitle
        {
            get { return _isenabled_subtitle; }
            set { _isenabled_subtitle = value; }
        }

        public bool IsEnabled_SubtitleTag
        {
            get { return _isenabled_subtitletag; }
            set { _isenabled_subtitletag = value; }
        }

        public bool IsEnabled_SubtitltBackup
        {
            get { return _isenabled_subtitltbackup; }
            set { _isenabled_subtitltbackup = value; }
        }

        public bool IsEnabled_Tag
        {
            get { return _isenabled_tag; }
            set { _isenabled_tag = value; }
        }

        public bool IsEnabled_Updatetime
        {
            get { return _isenabled_updatetime; }
            set { _isenabled_updatetime = value; }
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
