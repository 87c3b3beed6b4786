using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace RENNOTIA.Model
{
    /// <summary>
    /// Keyword row of the KeyWord table. Each setter marks its IsEnabled_ flag, which tells an update which columns to write.
    /// </summary>
    public class MKeyWord : INotifyPropertyChanged
    {
        private string _appInvokeUrl;
        private string _appInvokeUrlBackup;
        private MelrorixEnum.ColumnState _appInvokeUrlTag;
        private string _appPackage;
        private string _appPackageBackup;
        private MelrorixEnum.ColumnState _appPackageTag;
        private string _auditFailedReason;
        private int _clickValue;
        private int _color;
        private int _colorBackup;
        private MelrorixEnum.ColumnState _colorTag;
        private string _cpc;
        private long _cpcId;
        private long _cpcMobileQuality;
        private long _cpcPlanId;
        private long _cpcQuality;
        private DateTime _createTime;
        private long _groupID;
        private string _groupuuid;
        private bool _isEnable_AuditFailedReason;
        private bool _isEnable_NotInsertReason;
        private bool _isEnable_NotShowReason;
        private bool _isGroupPrice;
        private bool _isGroupPriceBackup;
        private MelrorixEnum.ColumnState _isGroupPriceTag;
        private int _isNew;
        private long _isNotInsert;
        private long _isShow;
        private int _keyWorduuid;
        private MelrorixEnum.ErrorCode _localState;
        private MelrorixEnum.MatchType _matchType;
        private MelrorixEnum.MatchType _matchTypeBackup;
        private MelrorixEnum.ColumnState _matchTypeTag;
        private string _mobileVisitUrl;
        private string _mobileVisitUrlBackup;
        private MelrorixEnum.ColumnState _mobileVisitUrlTag;
        private string _notInsertReason;
        private string _notShowReason;
        private bool _pause;
        private bool _pauseBackup;
        private MelrorixEnum.ColumnState _pauseTag;
        private string _planuuid;
        private double _price;
        private double _priceBackup;
        private MelrorixEnum.ColumnState _priceTag;
        private long _rClick;
        private double _rCost;
        private double _rCpc;
        private long _rCtr;
        private long _rImpression;
        private int _repeatTag;
        private MelrorixEnum.StatusAll _status;
        private MelrorixEnum.OnlineType _tag;
        private MelrorixEnum.OnlineType _tagBackup;
        private DateTime _updateTime;
        private string _visitUrl;
        private string _visitUrlBackup;
        private MelrorixEnum.ColumnState _visitUrlTag;
        private bool _isenabled_appinvokeurl;
        private bool _isenabled_appinvokeurlbackup;
        private bool _isenabled_appinvokeurltag;
        private bool _isenabled_apppackage;
        private bool _isenabled_apppackagebackup;
        private bool _isenabled_apppackagetag;
        private bool _isenabled_clickvalue;
        private bool _isenabled_color;
        private bool _isenabled_colorbackup;
        private bool _isenabled_colortag;
        private bool _isenabled_cpc;
        private bool _isenabled_cpcid;
        private bool _isenabled_cpcmobilequality;
        private bool _isenabled_cpcplanid;
        private bool _isenabled_cpcquality;
        private bool _isenabled_createtime;
        private bool _isenabled_groupid;
        private bool _isenabled_groupuuid;
        private bool _isenabled_isgroupprice;
        private bool _isenabled_isgrouppricebackup;
        private bool _isenabled_isgrouppricetag;
        private bool _isenabled_isnew;
        private bool _isenabled_isnotinsert;
        private bool _isenabled_isshow;
        private bool _isenabled_localstate;
        private bool _isenabled_matchtype;
        private bool _isenabled_matchtypebackup;
        private bool _isenabled_matchtypetag;
        private bool _isenabled_mobilevisiturl;
        private bool _isenabled_mobilevisiturlbackup;
        private bool _isenabled_mobilevisiturltag;
        private bool _isenabled_pause;
        private bool _isenabled_pausebackup;
        private bool _isenabled_pausetag;
        private bool _isenabled_planuuid;
        private bool _isenabled_price;
        private bool _isenabled_pricebackup;
        private bool _isenabled_pricetag;
        private bool _isenabled_rclick;
        private bool _isenabled_rcost;
        private bool _isenabled_rcpc;
        private bool _isenabled_rctr;
        private bool _isenabled_rimpression;
        private bool _isenabled_repeattag;
        private bool _isenabled_status;
        private bool _isenabled_tag;
        private bool _isenabled_tagbackup;
        private bool _isenabled_updatetime;
        private bool _isenabled_visiturl;
        private bool _isenabled_visiturlbackup;
        private bool _isenabled_visiturltag;

        public string AppInvokeUrl
        {
            get { return _appInvokeUrl; }
            set
            {
                _isenabled_appinvokeurl = true;
                if (value != _appInvokeUrl)
                {
                    _appInvokeUrl = value;
                    NotifyPropertyChanged("AppInvokeUrl");
                }
            }
        }

        public string AppInvokeUrlBackup
        {
            get { return _appInvokeUrlBackup; }
            set
            {
                _isenabled_appinvokeurlbackup = true;
                if (value != _appInvokeUrlBackup)
                {
                    _appInvokeUrlBackup = value;
                    NotifyPropertyChanged("AppInvokeUrlBackup");
                }
            }
        }

        public MelrorixEnum.ColumnState AppInvokeUrlTag
        {
            get { return _appInvokeUrlTag; }
            set
            {
                _isenabled_appinvokeurltag = true;
                if (value != _appInvokeUrlTag)
                {
                    _appInvokeUrlTag = value;
                    NotifyPropertyChanged("AppInvokeUrlTag");
                }
            }
        }

        public string AppPackage
        {
            get { return _appPackage; }
            set
            {
                _isenabled_apppackage = true;
                if (value != _appPackage)
                {
                    _appPackage = value;
                    NotifyPropertyChanged("AppPackage");
                }
            }
        }

        public string AppPackageBackup
        {
            get { return _appPackageBackup; }
            set
            {
                _isenabled_apppackagebackup = true;
                if (value != _appPackageBackup)
                {
                    _appPackageBackup = value;
                    NotifyPropertyChanged("AppPackageBackup");
                }
            }
        }

        public MelrorixEnum.ColumnState AppPackageTag
        {
            get { return _appPackageTag; }
            set
            {
                _isenabled_apppackagetag = true;
                if (value != _appPackageTag)
                {
                    _appPackageTag = value;
                    NotifyPropertyChanged("AppPackageTag");
                }
            }
        }

        public string AuditFailedReason
        {
            get { return _auditFailedReason; }
            set
            {
                if (value != _auditFailedReason)
                {
                    _auditFailedReason = value;
                    NotifyPropertyChanged("AuditFailedReason");
                }
            }
        }

        public int ClickValue
        {
            get { return _clickValue; }
            set
            {
                _isenabled_clickvalue = true;
                if (value != _clickValue)
                {
                    _clickValue = value;
                    NotifyPropertyChanged("ClickValue");
                }
            }
        }

        public int Color
        {
            get { return _color; }
            set
            {
                _isenabled_color = true;
                if (value != _color)
                {
                    _color = value;
                    NotifyPropertyChanged("Color");
                }
            }
        }

        public int ColorBackup
        {
            get { return _colorBackup; }
            set
            {
                _isenabled_colorbackup = true;
                if (value != _colorBackup)
                {
                    _colorBackup = value;
                    NotifyPropertyChanged("ColorBackup");
                }
            }
        }

        public MelrorixEnum.ColumnState ColorTag
        {
            get { return _colorTag; }
            set
            {
                _isenabled_colortag = true;
                if (value != _colorTag)
                {
                    _colorTag = value;
                    NotifyPropertyChanged("ColorTag");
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

        public long CpcId
        {
            get { return _cpcId; }
            set
            {
                _isenabled_cpcid = true;
                if (value != _cpcId)
                {
                    _cpcId = value;
                    NotifyPropertyChanged("CpcId");
                }
            }
        }

        public long CpcMobileQuality
        {
            get { return _cpcMobileQuality; }
            set
            {
                _isenabled_cpcmobilequality = true;
                if (value != _cpcMobileQuality)
                {
                    _cpcMobileQuality = value;
                    NotifyPropertyChanged("CpcMobileQuality");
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

        public long CpcQuality
        {
            get { return _cpcQuality; }
            set
            {
                _isenabled_cpcquality = true;
                if (value != _cpcQuality)
                {
                    _cpcQuality = value;
                    NotifyPropertyChanged("CpcQuality");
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

        public bool IsEnable_AuditFailedReason
        {
            get { return _isEnable_AuditFailedReason; }
            set
            {
                if (value != _isEnable_AuditFailedReason)
                {
                    _isEnable_AuditFailedReason = value;
                    NotifyPropertyChanged("IsEnable_AuditFailedReason");
                }
            }
        }

        public bool IsEnable_NotInsertReason
        {
            get { return _isEnable_NotInsertReason; }
            set
            {
                if (value != _isEnable_NotInsertReason)
                {
                    _isEnable_NotInsertReason = value;
                    NotifyPropertyChanged("IsEnable_NotInsertReason");
                }
            }
        }

        public bool IsEnable_NotShowReason
        {
            get { return _isEnable_NotShowReason; }
            set
            {
                if (value != _isEnable_NotShowReason)
                {
                    _isEnable_NotShowReason = value;
                    NotifyPropertyChanged("IsEnable_NotShowReason");
                }
            }
        }

        public bool IsGroupPrice
        {
            get { return _isGroupPrice; }
            set
            {
                _isenabled_isgroupprice = true;
                if (value != _isGroupPrice)
                {
                    _isGroupPrice = value;
                    NotifyPropertyChanged("IsGroupPrice");
                }
            }
        }

        public bool IsGroupPriceBackup
        {
            get { return _isGroupPriceBackup; }
            set
            {
                _isenabled_isgrouppricebackup = true;
                if (value != _isGroupPriceBackup)
                {
                    _isGroupPriceBackup = value;
                    NotifyPropertyChanged("IsGroupPriceBackup");
                }
            }
        }

        public MelrorixEnum.ColumnState IsGroupPriceTag
        {
            get { return _isGroupPriceTag; }
            set
            {
                _isenabled_isgrouppricetag = true;
                if (value != _isGroupPriceTag)
                {
                    _isGroupPriceTag = value;
                    NotifyPropertyChanged("IsGroupPriceTag");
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

        public long IsNotInsert
        {
            get { return _isNotInsert; }
            set
            {
                _isenabled_isnotinsert = true;
                if (value != _isNotInsert)
                {
                    _isNotInsert = value;
                    NotifyPropertyChanged("IsNotInsert");
                }
            }
        }

        public long IsShow
        {
            get { return _isShow; }
            set
            {
                _isenabled_isshow = true;
                if (value != _isShow)
                {
                    _isShow = value;
                    NotifyPropertyChanged("IsShow");
                }
            }
        }

        public int KeyWorduuid
        {
            get { return _keyWorduuid; }
            set
            {
                if (value != _keyWorduuid)
                {
                    _keyWorduuid = value;
                    NotifyPropertyChanged("KeyWorduuid");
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

        public MelrorixEnum.MatchType MatchType
        {
            get { return _matchType; }
            set
            {
                _isenabled_matchtype = true;
                if (value != _matchType)
                {
                    _matchType = value;
                    NotifyPropertyChanged("MatchType");
                }
            }
        }

        public MelrorixEnum.MatchType MatchTypeBackup
        {
            get { return _matchTypeBackup; }
            set
            {
                _isenabled_matchtypebackup = true;
                if (value != _matchTypeBackup)
                {
                    _matchTypeBackup = value;
                    NotifyPropertyChanged("MatchTypeBackup");
                }
            }
        }

        public MelrorixEnum.ColumnState MatchTypeTag
        {
            get { return _matchTypeTag; }
            set
            {
                _isenabled_matchtypetag = true;
                if (value != _matchTypeTag)
                {
                    _matchTypeTag = value;
                    NotifyPropertyChanged("MatchTypeTag");
                }
            }
        }

        public string MobileVisitUrl
        {
            get { return _mobileVisitUrl; }
            set
            {
                _isenabled_mobilevisiturl = true;
                if (value != _mobileVisitUrl)
                {
                    _mobileVisitUrl = value;
                    NotifyPropertyChanged("MobileVisitUrl");
                }
            }
        }

        public string MobileVisitUrlBackup
        {
            get { return _mobileVisitUrlBackup; }
            set
            {
                _isenabled_mobilevisiturlbackup = true;
                if (value != _mobileVisitUrlBackup)
                {
                    _mobileVisitUrlBackup = value;
                    NotifyPropertyChanged("MobileVisitUrlBackup");
                }
            }
        }

        public MelrorixEnum.ColumnState MobileVisitUrlTag
        {
            get { return _mobileVisitUrlTag; }
            set
            {
                _isenabled_mobilevisiturltag = true;
                if (value != _mobileVisitUrlTag)
                {
                    _mobileVisitUrlTag = value;
                    NotifyPropertyChanged("MobileVisitUrlTag");
                }
            }
        }

        public string NotInsertReason
        {
            get { return _notInsertReason; }
            set
            {
                if (value != _notInsertReason)
                {
                    _notInsertReason = value;
                    NotifyPropertyChanged("NotInsertReason");
                }
            }
        }

        public string NotShowReason
        {
            get { return _notShowReason; }
            set
            {
                if (value != _notShowReason)
                {
                    _notShowReason = value;
                    NotifyPropertyChanged("NotShowReason");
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

        public double Price
        {
            get { return _price; }
            set
            {
                _isenabled_price = true;
                if (value != _price)
                {
                    _price = value;
                    NotifyPropertyChanged("Price");
                }
            }
        }

        public double PriceBackup
        {
            get { return _priceBackup; }
            set
            {
                _isenabled_pricebackup = true;
                if (value != _priceBackup)
                {
                    _priceBackup = value;
                    NotifyPropertyChanged("PriceBackup");
                }
            }
        }

        public MelrorixEnum.ColumnState PriceTag
        {
            get { return _priceTag; }
            set
            {
                _isenabled_pricetag = true;
                if (value != _priceTag)
                {
                    _priceTag = value;
                    NotifyPropertyChanged("PriceTag");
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

        public long RCtr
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

        public string VisitUrl
        {
            get { return _visitUrl; }
            set
            {
                _isenabled_visiturl = true;
                if (value != _visitUrl)
                {
                    _visitUrl = value;
                    NotifyPropertyChanged("VisitUrl");
                }
            }
        }

        public string VisitUrlBackup
        {
            get { return _visitUrlBackup; }
            set
            {
                _isenabled_visiturlbackup = true;
                if (value != _visitUrlBackup)
                {
                    _visitUrlBackup = value;
                    NotifyPropertyChanged("VisitUrlBackup");
                }
            }
        }

        public MelrorixEnum.ColumnState VisitUrlTag
        {
            get { return _visitUrlTag; }
            set
            {
                _isenabled_visiturltag = true;
                if (value != _visitUrlTag)
                {
                    _visitUrlTag = value;
                    NotifyPropertyChanged("VisitUrlTag");
                }
            }
        }

        public bool IsEnabled_AppInvokeUrl
        {
            get { return _isenabled_appinvokeurl; }
            set { _isenabled_appinvokeurl = value; }
        }

        public bool IsEnabled_AppInvokeUrlBackup
        {
            get { return _isenabled_appinvokeurlbackup; }
            set { _isenabled_appinvokeurlbackup = value; }
        }

        public bool IsEnabled_AppInvokeUrlTag
        {
            get { return _isenabled_appinvokeurltag; }
            set { _isenabled_appinvokeurltag = value; }
        }

        public bool IsEnabled_AppPackage
        {
            get { return _isenabled_apppackage; }
            set { _isenabled_apppackage = value; }
        }

        public bool IsEnabled_AppPackageBackup
        {
            get { return _isenabled_apppackagebackup; }
            set { _isenabled_apppackagebackup = value; }
        }

        public bool IsEnabled_AppPackageTag
        {
            get { return _isenabled_apppackagetag; }
            set { _isenabled_apppackagetag = value; }
        }

        public bool IsEnabled_ClickValue
        {
            get { return _isenabled_clickvalue; }
            set { _isenabled_clickvalue = value; }
        }

        public bool IsEnabled_Color
        {
            get { return _isenabled_color; }
            set { _isenabled_color = value; }
        }

        public bool IsEnabled_ColorBackup
        {
            get { return _isenabled_colorbackup; }
            set { _isenabled_colorbackup = value; }
        }

        public bool IsEnabled_ColorTag
        {
            get { return _isenabled_colortag; }
            set { _isenabled_colortag = value; }
        }

        public bool IsEnabled_Cpc
        {
            get { return _isenabled_cpc; }
            set { _isenabled_cpc = value; }
        }

        public bool IsEnabled_CpcId
        {
            get { return _isenabled_cpcid; }
            set { _isenabled_cpcid = value; }
        }

        public bool IsEnabled_CpcMobileQuality
        {
            get { return _isenabled_cpcmobilequality; }
            set { _isenabled_cpcmobilequality = value; }
        }

        public bool IsEnabled_CpcPlanId
        {
            get { return _isenabled_cpcplanid; }
            set { _isenabled_cpcplanid = value; }
        }

        public bool IsEnabled_CpcQuality
        {
            get { return _isenabled_cpcquality; }
            set { _isenabled_cpcquality = value; }
        }

        public bool IsEnabled_CreateTime
        {
            get { return _isenabled_createtime; }
            set { _isenabled_createtime = value; }
        }

        public bool IsEnabled_GroupID
        {
            get { return _isenabled_groupid; }
            set { _isenabled_groupid = value; }
        }

        public bool IsEnabled_Groupuuid
        {
            get { return _isenabled_groupuuid; }
            set { _isenabled_groupuuid = value; }
        }

        public bool IsEnabled_IsGroupPrice
        {
            get { return _isenabled_isgroupprice; }
            set { _isenabled_isgroupprice = value; }
        }

        public bool IsEnabled_IsGroupPriceBackup
        {
            get { return _isenabled_isgrouppricebackup; }
            set { _isenabled_isgrouppricebackup = value; }
        }

        public bool IsEnabled_IsGroupPriceTag
        {
            get { return _isenabled_isgrouppricetag; }
            set { _isenabled_isgrouppricetag = value; }
        }

        public bool IsEnabled_IsNew
        {
            get { return _isenabled_isnew; }
            set { _isenabled_isnew = value; }
        }

        public bool IsEnabled_IsNotInsert
        {
            get { return _isenabled_isnotinsert; }
            set { _isenabled_isnotinsert = value; }
        }

        public bool IsEnabled_IsShow
        {
            get { return _isenabled_isshow; }
            set { _isenabled_isshow = value; }
        }

        public bool IsEnabled_LocalState
        {
            get { return _isenabled_localstate; }
            set { _isenabled_localstate = value; }
        }

        public bool IsEnabled_MatchType
        {
            get { return _isenabled_matchtype; }
            set { _isenabled_matchtype = value; }
        }

        public bool IsEnabled_MatchTypeBackup
        {
            get { return _isenabled_matchtypebackup; }
            set { _isenabled_matchtypebackup = value; }
        }

        public bool IsEnabled_MatchTypeTag
        {
            get { return _isenabled_matchtypetag; }
            set { _isenabled_matchtypetag = value; }
        }

        public bool IsEnabled_MobileVisitUrl
        {
            get { return _isenabled_mobilevisiturl; }
            set { _isenabled_mobilevisiturl = value; }
        }

        public bool IsEnabled_MobileVisitUrlBackup
        {
            get { return _isenabled_mobilevisiturlbackup; }
            set { _isenabled_mobilevisiturlbackup = value; }
        }

        public bool IsEnabled_MobileVisitUrlTag
        {
            get { return _isenabled_mobilevisiturltag; }
            set { _isenabled_mobilevisiturltag = value; }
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

        public bool IsEnabled_Price
        {
            get { return _isenabled_price; }
            set { _isenabled_price = value; }
        }

        public bool IsEnabled_PriceBackup
        {
            get { return _isenabled_pricebackup; }
            set { _isenabled_pricebackup = value; }
        }

        public bool IsEnabled_PriceTag
        {
            get { return _isenabled_pricetag; }
            set { _isenabled_pricetag = value; }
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

        public bool IsEnabled_UpdateTime
        {
            get { return _isenabled_updatetime; }
            set { _isenabled_updatetime = value; }
        }

        public bool IsEnabled_VisitUrl
        {
            get { return _isenabled_visiturl; }
            set { _isenabled_visiturl = value; }
        }

        public bool IsEnabled_VisitUrlBackup
        {
            get { return _isenabled_visiturlbackup; }
            set { _isenabled_visiturlbackup = value; }
        }

        public bool IsEnabled_VisitUrlTag
        {
            get { return _isenabled_visiturltag; }
            set { _isenabled_visiturltag = value; }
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
