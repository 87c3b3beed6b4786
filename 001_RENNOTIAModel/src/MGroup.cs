using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace RENNOTIA.Model
{
    /// <summary>
    /// Ad group row of the Group table, as the DAL reads and writes it. Each setter marks its IsEnabled_ flag, which tells an update which columns to write.
    /// </summary>
    public class MGroup : INotifyPropertyChanged
    {
        private long _cpcPlanId;
        private DateTime _createTime;
        private string _deepLink;
        private string _deepLinkBackup;
        private MelrorixEnum.ColumnState _deepLinkTag;
        private string[] _exactNegativeWords;
        private string[] _exactNegativeWordsBackup;
        private MelrorixEnum.ColumnState _exactNegativeWordsTag;
        private long _groupID;
        private string _groupName;
        private string _groupNameBackup;
        private MelrorixEnum.ColumnState _groupNameTag;
        private string _groupuuid;
        private int _isNew;
        private MelrorixEnum.ErrorCode _localState;
        private double _maxPrice;
        private double _maxPriceBackup;
        private MelrorixEnum.ColumnState _maxPriceTag;
        private string[] _negativeWords;
        private string[] _negativeWordsBackup;
        private MelrorixEnum.ColumnState _negativeWordsTag;
        private bool _pause;
        private bool _pauseBackup;
        private MelrorixEnum.ColumnState _pauseTag;
        private string _planuuid;
        private long _rClick;
        private double _rCost;
        private double _rCpc;
        private double _rCtr;
        private long _rImpression;
        private int _repeatTag;
        private MelrorixEnum.ErrorCode _serverState;
        private MelrorixEnum.StatusAll _status;
        private MelrorixEnum.OnlineType _tag;
        private MelrorixEnum.OnlineType _tagBackup;
        private long _tagCount;
        private DateTime _updateTime;
        private bool _isenabled_cpcplanid;
        private bool _isenabled_createtime;
        private bool _isenabled_deeplink;
        private bool _isenabled_deeplinkbackup;
        private bool _isenabled_deeplinktag;
        private bool _isenabled_exactnegativewords;
        private bool _isenabled_exactnegativewordsbackup;
        private bool _isenabled_exactnegativewordstag;
        private bool _isenabled_groupid;
        private bool _isenabled_groupname;
        private bool _isenabled_groupnamebackup;
        private bool _isenabled_groupnametag;
        private bool _isenabled_isnew;
        private bool _isenabled_localstate;
        private bool _isenabled_maxprice;
        private bool _isenabled_maxpricebackup;
        private bool _isenabled_maxpricetag;
        private bool _isenabled_negativewords;
        private bool _isenabled_negativewordsbackup;
        private bool _isenabled_negativewordstag;
        private bool _isenabled_pause;
        private bool _isenabled_pausebackup;
        private bool _isenabled_pausetag;
        private bool _isenabled_planuuid;
        private bool _isenabled_rclick;
        private bool _isenabled_rcost;
        private bool _isenabled_rcpc;
        private bool _isenabled_rctr;
        private bool _isenabled_rimpression;
        private bool _isenabled_repeattag;
        private bool _isenabled_status;
        private bool _isenabled_tag;
        private bool _isenabled_tagbackup;
        private bool _isenabled_tagcount;
        private bool _isenabled_updatetime;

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

        public string DeepLink
        {
            get { return _deepLink; }
            set
            {
                _isenabled_deeplink = true;
                if (value != _deepLink)
                {
                    _deepLink = value;
                    NotifyPropertyChanged("DeepLink");
                }
            }
        }

        public string DeepLinkBackup
        {
            get { return _deepLinkBackup; }
            set
            {
                _isenabled_deeplinkbackup = true;
                if (value != _deepLinkBackup)
                {
                    _deepLinkBackup = value;
                    NotifyPropertyChanged("DeepLinkBackup");
                }
            }
        }

        public MelrorixEnum.ColumnState DeepLinkTag
        {
            get { return _deepLinkTag; }
            set
            {
                _isenabled_deeplinktag = true;
                if (value != _deepLinkTag)
                {
                    _deepLinkTag = value;
                    NotifyPropertyChanged("DeepLinkTag");
                }
            }
        }

        public string[] ExactNegativeWords
        {
            get { return _exactNegativeWords; }
            set
            {
                _isenabled_exactnegativewords = true;
                if (value != _exactNegativeWords)
                {
                    _exactNegativeWords = value;
                    NotifyPropertyChanged("ExactNegativeWords");
                }
            }
        }

        public string[] ExactNegativeWordsBackup
        {
            get { return _exactNegativeWordsBackup; }
            set
            {
                _isenabled_exactnegativewordsbackup = true;
                if (value != _exactNegativeWordsBackup)
                {
                    _exactNegativeWordsBackup = value;
                    NotifyPropertyChanged("ExactNegativeWordsBackup");
                }
            }
        }

        public MelrorixEnum.ColumnState ExactNegativeWordsTag
        {
            get { return _exactNegativeWordsTag; }
            set
            {
                _isenabled_exactnegativewordstag = true;
                if (value != _exactNegativeWordsTag)
                {
                    _exactNegativeWordsTag = value;
                    NotifyPropertyChanged("ExactNegativeWordsTag");
                }
            }
        }

        public long GroupID
        {
            get { return _groupID; }
            set
            {
                _isenabled_groupid = true;
                if (value != _groupID)
                {
                    _groupID = value;
                    NotifyPropertyChanged("GroupID");
                }
            }
        }

        public string GroupName
        {
            get { return _groupName; }
            set
            {
                _isenabled_groupname = true;
                if (value != _groupName)
                {
                    _groupName = value;
                    NotifyPropertyChanged("GroupName");
                }
            }
        }

        public string GroupNameBackup
        {
            get { return _groupNameBackup; }
            set
            {
                _isenabled_groupnamebackup = true;
                if (value != _groupNameBackup)
                {
                    _groupNameBackup = value;
                    NotifyPropertyChanged("GroupNameBackup");
                }
            }
        }

        public MelrorixEnum.ColumnState GroupNameTag
        {
            get { return _groupNameTag; }
            set
            {
                _isenabled_groupnametag = true;
                if (value != _groupNameTag)
                {
                    _groupNameTag = value;
                    NotifyPropertyChanged("GroupNameTag");
                }
            }
        }

        public string Groupuuid
        {
            get { return _groupuuid; }
            set
            {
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

        public double MaxPrice
        {
            get { return _maxPrice; }
            set
            {
                _isenabled_maxprice = true;
                if (value != _maxPrice)
                {
                    _maxPrice = value;
                    NotifyPropertyChanged("MaxPrice");
                }
            }
        }

        public double MaxPriceBackup
        {
            get { return _maxPriceBackup; }
            set
            {
                _isenabled_maxpricebackup = true;
                if (value != _maxPriceBackup)
                {
                    _maxPriceBackup = value;
                    NotifyPropertyChanged("MaxPriceBackup");
                }
            }
        }

        public MelrorixEnum.ColumnState MaxPriceTag
        {
            get { return _maxPriceTag; }
            set
            {
                _isenabled_maxpricetag = true;
                if (value != _maxPriceTag)
                {
                    _maxPriceTag = value;
                    NotifyPropertyChanged("MaxPriceTag");
                }
            }
        }

        public string[] NegativeWords
        {
            get { return _negativeWords; }
            set
            {
                _isenabled_negativewords = true;
                if (value != _negativeWords)
                {
                    _negativeWords = value;
                    NotifyPropertyChanged("NegativeWords");
                }
            }
        }

        public string[] NegativeWordsBackup
        {
            get { return _negativeWordsBackup; }
            set
            {
                _isenabled_negativewordsbackup = true;
                if (value != _negativeWordsBackup)
                {
                    _negativeWordsBackup = value;
                    NotifyPropertyChanged("NegativeWordsBackup");
                }
            }
        }

        public MelrorixEnum.ColumnState NegativeWordsTag
        {
            get { return _negativeWordsTag; }
            set
            {
                _isenabled_negativewordstag = true;
                if (value != _negativeWordsTag)
                {
                    _negativeWordsTag = value;
                    NotifyPropertyChanged("NegativeWordsTag");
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

        public long RClick
        {
            get { return _rClick; }
            set
            {
                _isenabled_rclick = true;
                if (value != _rClick)
                {
                    _rClick = value;
                    NotifyPropertyChanged("RClick");
                }
            }
        }

        public double RCost
        {
            get { return _rCost; }
            set
            {
                _isenabled_rcost = true;
                if (value != _rCost)
                {
                    _rCost = value;
                    NotifyPropertyChanged("RCost");
                }
            }
        }

        public double RCpc
        {
            get { return _rCpc; }
            set
            {
                _isenabled_rcpc = true;
                if (value != _rCpc)
                {
                    _rCpc = value;
                    NotifyPropertyChanged("RCpc");
                }
            }
        }

        public double RCtr
        {
            get { return _rCtr; }
            set
            {
                _isenabled_rctr = true;
                if (value != _rCtr)
                {
                    _rCtr = value;
                    NotifyPropertyChanged("RCtr");
                }
            }
        }

        public long RImpression
        {
            get { return _rImpression; }
            set
            {
                _isenabled_rimpression = true;
                if (value != _rImpression)
                {
                    _rImpression = value;
                    NotifyPropertyChanged("RImpression");
                }
            }
        }

        public int RepeatTag
        {
            get { return _repeatTag; }
            set
            {
                _isenabled_repeattag = true;
                if (value != _repeatTag)
                {
                    _repeatTag = value;
                    NotifyPropertyChanged("RepeatTag");
                }
            }
        }

        public MelrorixEnum.ErrorCode ServerState
        {
            get { return _serverState; }
            set
            {
                if (value != _serverState)
                {
                    _serverState = value;
                    NotifyPropertyChanged("ServerState");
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

        public MelrorixEnum.OnlineType TagBackup
        {
            get { return _tagBackup; }
            set
            {
                _isenabled_tagbackup = true;
                if (value != _tagBackup)
                {
                    _tagBackup = value;
                    NotifyPropertyChanged("TagBackup");
                }
            }
        }

        public long TagCount
        {
            get { return _tagCount; }
            set
            {
                _isenabled_tagcount = true;
                if (value != _tagCount)
                {
                    _tagCount = value;
                    NotifyPropertyChanged("TagCount");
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

        public bool IsEnabled_DeepLink
        {
            get { return _isenabled_deeplink; }
            set { _isenabled_deeplink = value; }
        }

        public bool IsEnabled_DeepLinkBackup
        {
            get { return _isenabled_deeplinkbackup; }
            set { _isenabled_deeplinkbackup = value; }
        }

        public bool IsEnabled_DeepLinkTag
        {
            get { return _isenabled_deeplinktag; }
            set { _isenabled_deeplinktag = value; }
        }

        public bool IsEnabled_ExactNegativeWords
        {
            get { return _isenabled_exactnegativewords; }
            set { _isenabled_exactnegativewords = value; }
        }

        public bool IsEnabled_ExactNegativeWordsBackup
        {
            get { return _isenabled_exactnegativewordsbackup; }
            set { _isenabled_exactnegativewordsbackup = value; }
        }

        public bool IsEnabled_ExactNegativeWordsTag
        {
            get { return _isenabled_exactnegativewordstag; }
            set { _isenabled_exactnegativewordstag = value; }
        }

        public bool IsEnabled_GroupID
        {
            get { return _isenabled_groupid; }
            set { _isenabled_groupid = value; }
        }

        public bool IsEnabled_GroupName
        {
            get { return _isenabled_groupname; }
            set { _isenabled_groupname = value; }
        }

        public bool IsEnabled_GroupNameBackup
        {
            get { return _isenabled_groupnamebackup; }
            set { _isenabled_groupnamebackup = value; }
        }

        public bool IsEnabled_GroupNameTag
        {
            get { return _isenabled_groupnametag; }
            set { _isenabled_groupnametag = value; }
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

        public bool IsEnabled_MaxPrice
        {
            get { return _isenabled_maxprice; }
            set { _isenabled_maxprice = value; }
        }

        public bool IsEnabled_MaxPriceBackup
        {
            get { return _isenabled_maxpricebackup; }
            set { _isenabled_maxpricebackup = value; }
        }

        public bool IsEnabled_MaxPriceTag
        {
            get { return _isenabled_maxpricetag; }
            set { _isenabled_maxpricetag = value; }
        }

        public bool IsEnabled_NegativeWords
        {
            get { return _isenabled_negativewords; }
            set { _isenabled_negativewords = value; }
        }

        public bool IsEnabled_NegativeWordsBackup
        {
            get { return _isenabled_negativewordsbackup; }
            set { _isenabled_negativewordsbackup = value; }
        }

        public bool IsEnabled_NegativeWordsTag
        {
            get { return _isenabled_negativewordstag; }
            set { _isenabled_negativewordstag = value; }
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

        public bool IsEnabled_RClick
        {
            get { return _isenabled_rclick; }
            set { _isenabled_rclick = value; }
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

        public bool IsEnabled_RCtr
        {
            get { return _isenabled_rctr; }
            set { _isenabled_rctr = value; }
        }

        public bool IsEnabled_RImpression
        {
            get { return _isenabled_rimpression; }
            set { _isenabled_rimpression = value; }
        }

        public bool IsEnabled_RepeatTag
        {
            get { return _isenabled_repeattag; }
            set { _isenabled_repeattag = value; }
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

        public bool IsEnabled_TagBackup
        {
            get { return _isenabled_tagbackup; }
            set { _isenabled_tagbackup = value; }
        }

        public bool IsEnabled_TagCount
        {
            get { return _isenabled_tagcount; }
            set { _isenabled_tagcount = value; }
        }

        public bool IsEnabled_UpdateTime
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
