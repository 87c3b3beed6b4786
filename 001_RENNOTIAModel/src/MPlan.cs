using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using RENNOTIA.Common;

namespace RENNOTIA.Model
{
    /// <summary>
    /// Plan row of the Plan table, as the DAL reads and writes it. Each setter marks its IsEnabled_ flag, which tells an update which columns to write.
    /// </summary>
    public class MPlan : INotifyPropertyChanged
    {
        private long _accountID;
        private string _accountuuid;
        private double _budget;
        private double _budgetBackup;
        private MelrorixEnum.ColumnState _budgetTag;
        private long _cpcPlanId;
        private string _cpcPlanName;
        private string _cpcPlanNameBackup;
        private MelrorixEnum.ColumnState _cpcPlanNameTag;
        private DateTime _createTime;
        private string[] _exactNegativeWords;
        private string[] _exactNegativeWordsBackup;
        private MelrorixEnum.ColumnState _exactNegativeWordsTag;
        private string[] _excludeIps;
        private string[] _excludeIpsBackup;
        private MelrorixEnum.ColumnState _excludeIpsTag;
        private int _isAccountRegions;
        private int _isNew;
        private bool _joinUnion;
        private bool _joinUnionBackup;
        private MelrorixEnum.ColumnState _joinUnionTag;
        private MelrorixEnum.ErrorCode _localState;
        private string _mobilePriceBackup;
        private double _mobilePriceRate;
        private double _mobilePriceRateBackUp;
        private MelrorixEnum.ColumnState _mobilePriceRateTag;
        private string[] _negativeWords;
        private string[] _negativeWordsBackup;
        private MelrorixEnum.ColumnState _negativeWordsTag;
        private List<MPlan.MOfflineTime> _offlineTime;
        private List<MPlan.MOfflineTime> _offlineTimeBackup;
        private MelrorixEnum.ColumnState _offlineTimeTag;
        private bool _pause;
        private bool _pauseBackup;
        private MelrorixEnum.ColumnState _pauseTag;
        private int _planType;
        private string _planuuid;
        private long _rClick;
        private double _rCost;
        private double _rCpc;
        private double _rCtr;
        private long _rImpression;
        private int[] _regions;
        private int[] _regionsBackup;
        private MelrorixEnum.ColumnState _regionsTag;
        private int _repeatTag;
        private List<MPlan.MSchedule> _schedule;
        private List<MPlan.MSchedule> _scheduleBackup;
        private List<MPlan.MSchedulePriceFactors> _schedulePriceFactors;
        private MelrorixEnum.ColumnState _scheduleTag;
        private int _showProb;
        private int _showProbBackup;
        private MelrorixEnum.ColumnState _showProbTag;
        private MelrorixEnum.StatusAll _status;
        private List<Entity.PlanStore> _store;
        private MelrorixEnum.OnlineType _tag;
        private MelrorixEnum.OnlineType _tagBackup;
        private double _untionPrice;
        private DateTime _updateTime;
        private bool _isenabled_accountid;
        private bool _isenabled_accountuuid;
        private bool _isenabled_budget;
        private bool _isenabled_budgetbackup;
        private bool _isenabled_budgettag;
        private bool _isenabled_cpcplanid;
        private bool _isenabled_cpcplanname;
        private bool _isenabled_cpcplannamebackup;
        private bool _isenabled_cpcplannametag;
        private bool _isenabled_createtime;
        private bool _isenabled_exactnegativewords;
        private bool _isenabled_exactnegativewordsbackup;
        private bool _isenabled_exactnegativewordstag;
        private bool _isenabled_excludeips;
        private bool _isenabled_excludeipsbackup;
        private bool _isenabled_excludeipstag;
        private bool _isenabled_isaccountregions;
        private bool _isenabled_isnew;
        private bool _isenabled_joinunion;
        private bool _isenabled_joinunionbackup;
        private bool _isenabled_joinuniontag;
        private bool _isenabled_localstate;
        private bool _isenabled_mobilepricebackup;
        private bool _isenabled_mobilepricerate;
        private bool _isenabled_mobilepriceratetag;
        private bool _isenabled_negativewords;
        private bool _isenabled_negativewordsbackup;
        private bool _isenabled_negativewordstag;
        private bool _isenabled_offlinetime;
        private bool _isenabled_offlinetimebackup;
        private bool _isenabled_offlinetimetag;
        private bool _isenabled_pause;
        private bool _isenabled_pausebackup;
        private bool _isenabled_pausetag;
        private bool _isenabled_rclick;
        private bool _isenabled_rcost;
        private bool _isenabled_rcpc;
        private bool _isenabled_rctr;
        private bool _isenabled_rimpression;
        private bool _isenabled_regions;
        private bool _isenabled_regionsbackup;
        private bool _isenabled_regionstag;
        private bool _isenabled_repeattag;
        private bool _isenabled_schedule;
        private bool _isenabled_schedulebackup;
        private bool _isenabled_scheduletag;
        private bool _isenabled_showprob;
        private bool _isenabled_showprobbackup;
        private bool _isenabled_showprobtag;
        private bool _isenabled_status;
        private bool _isenabled_tag;
        private bool _isenabled_tagbackup;
        private bool _isenabled_untionprice;
        private bool _isenabled_updatetime;

        public long AccountID
        {
            get { return _accountID; }
            set
            {
                _isenabled_accountid = true;
                if (value != _accountID)
                {
                    _accountID = value;
                    NotifyPropertyChanged("AccountID");
                }
            }
        }

        public string Accountuuid
        {
            get { return _accountuuid; }
            set
            {
                _isenabled_accountuuid = true;
                if (value != _accountuuid)
                {
                    _accountuuid = value;
                    NotifyPropertyChanged("Accountuuid");
                }
            }
        }

        public double Budget
        {
            get { return _budget; }
            set
            {
                _isenabled_budget = true;
                if (value != _budget)
                {
                    _budget = value;
                    NotifyPropertyChanged("Budget");
                }
            }
        }

        public double BudgetBackup
        {
            get { return _budgetBackup; }
            set
            {
                _isenabled_budgetbackup = true;
                if (value != _budgetBackup)
                {
                    _budgetBackup = value;
                    NotifyPropertyChanged("BudgetBackup");
                }
            }
        }

        public MelrorixEnum.ColumnState BudgetTag
        {
            get { return _budgetTag; }
            set
            {
                _isenabled_budgettag = true;
                if (value != _budgetTag)
                {
                    _budgetTag = value;
                    NotifyPropertyChanged("BudgetTag");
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

        public string CpcPlanName
        {
            get { return _cpcPlanName; }
            set
            {
                _isenabled_cpcplanname = true;
                if (value != _cpcPlanName)
                {
                    _cpcPlanName = value;
                    NotifyPropertyChanged("CpcPlanName");
                }
            }
        }

        public string CpcPlanNameBackup
        {
            get { return _cpcPlanNameBackup; }
            set
            {
                _isenabled_cpcplannamebackup = true;
                if (value != _cpcPlanNameBackup)
                {
                    _cpcPlanNameBackup = value;
                    NotifyPropertyChanged("CpcPlanNameBackup");
                }
            }
        }

        public MelrorixEnum.ColumnState CpcPlanNameTag
        {
            get { return _cpcPlanNameTag; }
            set
            {
                _isenabled_cpcplannametag = true;
                if (value != _cpcPlanNameTag)
                {
                    _cpcPlanNameTag = value;
                    NotifyPropertyChanged("CpcPlanNameTag");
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

        public string[] ExcludeIps
        {
            get { return _excludeIps; }
            set
            {
                _isenabled_excludeips = true;
                if (value != _excludeIps)
                {
                    _excludeIps = value;
                    NotifyPropertyChanged("ExcludeIps");
                }
            }
        }

        public string[] ExcludeIpsBackup
        {
            get { return _excludeIpsBackup; }
            set
            {
                _isenabled_excludeipsbackup = true;
                if (value != _excludeIpsBackup)
                {
                    _excludeIpsBackup = value;
                    NotifyPropertyChanged("ExcludeIpsBackup");
                }
            }
        }

        public MelrorixEnum.ColumnState ExcludeIpsTag
        {
            get { return _excludeIpsTag; }
            set
            {
                _isenabled_excludeipstag = true;
                if (value != _excludeIpsTag)
                {
                    _excludeIpsTag = value;
                    NotifyPropertyChanged("ExcludeIpsTag");
                }
            }
        }

        public int IsAccountRegions
        {
            get { return _isAccountRegions; }
            set
            {
                _isenabled_isaccountregions = true;
                if (value != _isAccountRegions)
                {
                    _isAccountRegions = value;
                    NotifyPropertyChanged("IsAccountRegions");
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

        public bool JoinUnion
        {
            get { return _joinUnion; }
            set
            {
                _isenabled_joinunion = true;
                if (value != _joinUnion)
                {
                    _joinUnion = value;
                    NotifyPropertyChanged("JoinUnion");
                }
            }
        }

        public bool JoinUnionBackup
        {
            get { return _joinUnionBackup; }
            set
            {
                _isenabled_joinunionbackup = true;
                if (value != _joinUnionBackup)
                {
                    _joinUnionBackup = value;
                    NotifyPropertyChanged("JoinUnionBackup");
                }
            }
        }

        public MelrorixEnum.ColumnState JoinUnionTag
        {
            get { return _joinUnionTag; }
            set
            {
                _isenabled_joinuniontag = true;
                if (value != _joinUnionTag)
                {
                    _joinUnionTag = value;
                    NotifyPropertyChanged("JoinUnionTag");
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

        public string MobilePriceBackup
        {
            get { return _mobilePriceBackup; }
            set
            {
                _isenabled_mobilepricebackup = true;
                if (value != _mobilePriceBackup)
                {
                    _mobilePriceBackup = value;
                    NotifyPropertyChanged("MobilePriceBackup");
                }
            }
        }

        public double MobilePriceRate
        {
            get { return _mobilePriceRate; }
            set
            {
                _isenabled_mobilepricerate = true;
                if (value != _mobilePriceRate)
                {
                    _mobilePriceRate = value;
                    NotifyPropertyChanged("MobilePriceRate");
                }
            }
        }

        public double MobilePriceRateBackUp
        {
            get { return _mobilePriceRateBackUp; }
            set
            {
                if (value != _mobilePriceRateBackUp)
                {
                    _mobilePriceRateBackUp = value;
                    NotifyPropertyChanged("MobilePriceRateBackUp");
                }
            }
        }

        public MelrorixEnum.ColumnState MobilePriceRateTag
        {
            get { return _mobilePriceRateTag; }
            set
            {
                _isenabled_mobilepriceratetag = true;
                if (value != _mobilePriceRateTag)
                {
                    _mobilePriceRateTag = value;
                    NotifyPropertyChanged("MobilePriceRateTag");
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

        public List<MPlan.MOfflineTime> OfflineTime
        {
            get { return _offlineTime; }
            set
            {
                _isenabled_offlinetime = true;
                if (value != _offlineTime)
                {
                    _offlineTime = value;
                    NotifyPropertyChanged("OfflineTime");
                }
            }
        }

        public List<MPlan.MOfflineTime> OfflineTimeBackup
        {
            get { return _offlineTimeBackup; }
            set
            {
                _isenabled_offlinetimebackup = true;
                if (value != _offlineTimeBackup)
                {
                    _offlineTimeBackup = value;
                    NotifyPropertyChanged("OfflineTimeBackup");
                }
            }
        }

        public MelrorixEnum.ColumnState OfflineTimeTag
        {
            get { return _offlineTimeTag; }
            set
            {
                _isenabled_offlinetimetag = true;
                if (value != _offlineTimeTag)
                {
                    _offlineTimeTag = value;
                    NotifyPropertyChanged("OfflineTimeTag");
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

        public int PlanType
        {
            get { return _planType; }
            set
            {
                if (value != _planType)
                {
                    _planType = value;
                    NotifyPropertyChanged("PlanType");
                }
            }
        }

        public string Planuuid
        {
            get { return _planuuid; }
            set
            {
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

        public int[] Regions
        {
            get { return _regions; }
            set
            {
                _isenabled_regions = true;
                if (value != _regions)
                {
                    _regions = value;
                    NotifyPropertyChanged("Regions");
                }
            }
        }

        public int[] RegionsBackup
        {
            get { return _regionsBackup; }
            set
            {
                _isenabled_regionsbackup = true;
                if (value != _regionsBackup)
                {
                    _regionsBackup = value;
                    NotifyPropertyChanged("RegionsBackup");
                }
            }
        }

        public MelrorixEnum.ColumnState RegionsTag
        {
            get { return _regionsTag; }
            set
            {
                _isenabled_regionstag = true;
                if (value != _regionsTag)
                {
                    _regionsTag = value;
                    NotifyPropertyChanged("RegionsTag");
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

        public List<MPlan.MSchedule> Schedule
        {
            get { return _schedule; }
            set
            {
                _isenabled_schedule = true;
                if (value != _schedule)
                {
                    _schedule = value;
                    NotifyPropertyChanged("Schedule");
                }
            }
        }

        public List<MPlan.MSchedule> ScheduleBackup
        {
            get { return _scheduleBackup; }
            set
            {
                _isenabled_schedulebackup = true;
                if (value != _scheduleBackup)
                {
                    _scheduleBackup = value;
                    NotifyPropertyChanged("ScheduleBackup");
                }
            }
        }

        public List<MPlan.MSchedulePriceFactors> SchedulePriceFactors
        {
            get { return _schedulePriceFactors; }
            set
            {
                if (value != _schedulePriceFactors)
                {
                    _schedulePriceFactors = value;
                    NotifyPropertyChanged("SchedulePriceFactors");
                }
            }
        }

        public MelrorixEnum.ColumnState ScheduleTag
        {
            get { return _scheduleTag; }
            set
            {
                _isenabled_scheduletag = true;
                if (value != _scheduleTag)
                {
                    _scheduleTag = value;
                    NotifyPropertyChanged("ScheduleTag");
                }
            }
        }

        public int ShowProb
        {
            get { return _showProb; }
            set
            {
                _isenabled_showprob = true;
                if (value != _showProb)
                {
                    _showProb = value;
                    NotifyPropertyChanged("ShowProb");
                }
            }
        }

        public int ShowProbBackup
        {
            get { return _showProbBackup; }
            set
            {
                _isenabled_showprobbackup = true;
                if (value != _showProbBackup)
                {
                    _showProbBackup = value;
                    NotifyPropertyChanged("ShowProbBackup");
                }
            }
        }

        public MelrorixEnum.ColumnState ShowProbTag
        {
            get { return _showProbTag; }
            set
            {
                _isenabled_showprobtag = true;
                if (value != _showProbTag)
                {
                    _showProbTag = value;
                    NotifyPropertyChanged("ShowProbTag");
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

        public List<Entity.PlanStore> Store
        {
            get { return _store; }
            set
            {
                if (value != _store)
                {
                    _store = value;
                    NotifyPropertyChanged("Store");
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

        public double UntionPrice
        {
            get { return _untionPrice; }
            set
            {
                _isenabled_untionprice = true;
                if (value != _untionPrice)
                {
                    _untionPrice = value;
                    NotifyPropertyChanged("UntionPrice");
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

        public bool IsEnabled_AccountID
        {
            get { return _isenabled_accountid; }
            set { _isenabled_accountid = value; }
        }

        public bool IsEnabled_Accountuuid
        {
            get { return _isenabled_accountuuid; }
            set { _isenabled_accountuuid = value; }
        }

        public bool IsEnabled_Budget
        {
            get { return _isenabled_budget; }
            set { _isenabled_budget = value; }
        }

        public bool IsEnabled_BudgetBackup
        {
            get { return _isenabled_budgetbackup; }
            set { _isenabled_budgetbackup = value; }
        }

        public bool IsEnabled_BudgetTag
        {
            get { return _isenabled_budgettag; }
            set { _isenabled_budgettag = value; }
        }

        public bool IsEnabled_CpcPlanId
        {
            get { return _isenabled_cpcplanid; }
            set { _isenabled_cpcplanid = value; }
        }

        public bool IsEnabled_CpcPlanName
        {
            get { return _isenabled_cpcplanname; }
            set { _isenabled_cpcplanname = value; }
        }

        public bool IsEnabled_CpcPlanNameBackup
        {
            get { return _isenabled_cpcplannamebackup; }
            set { _isenabled_cpcplannamebackup = value; }
        }

        public bool IsEnabled_CpcPlanNameTag
        {
            get { return _isenabled_cpcplannametag; }
            set { _isenabled_cpcplannametag = value; }
        }

        public bool IsEnabled_CreateTime
        {
            get { return _isenabled_createtime; }
            set { _isenabled_createtime = value; }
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

        public bool IsEnabled_ExcludeIps
        {
            get { return _isenabled_excludeips; }
            set { _isenabled_excludeips = value; }
        }

        public bool IsEnabled_ExcludeIpsBackup
        {
            get { return _isenabled_excludeipsbackup; }
            set { _isenabled_excludeipsbackup = value; }
        }

        public bool IsEnabled_ExcludeIpsTag
        {
            get { return _isenabled_excludeipstag; }
            set { _isenabled_excludeipstag = value; }
        }

        public bool IsEnabled_IsAccountRegions
        {
            get { return _isenabled_isaccountregions; }
            set { _isenabled_isaccountregions = value; }
        }

        public bool IsEnabled_IsNew
        {
            get { return _isenabled_isnew; }
            set { _isenabled_isnew = value; }
        }

        public bool IsEnabled_JoinUnion
        {
            get { return _isenabled_joinunion; }
            set { _isenabled_joinunion = value; }
        }

        public bool IsEnabled_JoinUnionBackup
        {
            get { return _isenabled_joinunionbackup; }
            set { _isenabled_joinunionbackup = value; }
        }

        public bool IsEnabled_JoinUnionTag
        {
            get { return _isenabled_joinuniontag; }
            set { _isenabled_joinuniontag = value; }
        }

        public bool IsEnabled_LocalState
        {
            get { return _isenabled_localstate; }
            set { _isenabled_localstate = value; }
        }

        public bool IsEnabled_MobilePriceBackup
        {
            get { return _isenabled_mobilepricebackup; }
            set { _isenabled_mobilepricebackup = value; }
        }

        public bool IsEnabled_MobilePriceRate
        {
            get { return _isenabled_mobilepricerate; }
            set { _isenabled_mobilepricerate = value; }
        }

        public bool IsEnabled_MobilePriceRateTag
        {
            get { return _isenabled_mobilepriceratetag; }
            set { _isenabled_mobilepriceratetag = value; }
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

        public bool IsEnabled_OfflineTime
        {
            get { return _isenabled_offlinetime; }
            set { _isenabled_offlinetime = value; }
        }

        public bool IsEnabled_OfflineTimeBackup
        {
            get { return _isenabled_offlinetimebackup; }
            set { _isenabled_offlinetimebackup = value; }
        }

        public bool IsEnabled_OfflineTimeTag
        {
            get { return _isenabled_offlinetimetag; }
            set { _isenabled_offlinetimetag = value; }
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

        public bool IsEnabled_Regions
        {
            get { return _isenabled_regions; }
            set { _isenabled_regions = value; }
        }

        public bool IsEnabled_RegionsBackup
        {
            get { return _isenabled_regionsbackup; }
            set { _isenabled_regionsbackup = value; }
        }

        public bool IsEnabled_RegionsTag
        {
            get { return _isenabled_regionstag; }
            set { _isenabled_regionstag = value; }
        }

        public bool IsEnabled_RepeatTag
        {
            get { return _isenabled_repeattag; }
            set { _isenabled_repeattag = value; }
        }

        public bool IsEnabled_Schedule
        {
            get { return _isenabled_schedule; }
            set { _isenabled_schedule = value; }
        }

        public bool IsEnabled_ScheduleBackup
        {
            get { return _isenabled_schedulebackup; }
            set { _isenabled_schedulebackup = value; }
        }

        public bool IsEnabled_ScheduleTag
        {
            get { return _isenabled_scheduletag; }
            set { _isenabled_scheduletag = value; }
        }

        public bool IsEnabled_ShowProb
        {
            get { return _isenabled_showprob; }
            set { _isenabled_showprob = value; }
        }

        public bool IsEnabled_ShowProbBackup
        {
            get { return _isenabled_showprobbackup; }
            set { _isenabled_showprobbackup = value; }
        }

        public bool IsEnabled_ShowProbTag
        {
            get { return _isenabled_showprobtag; }
            set { _isenabled_showprobtag = value; }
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

        public bool IsEnabled_UntionPrice
        {
            get { return _isenabled_untionprice; }
            set { _isenabled_untionprice = value; }
        }

        public bool IsEnabled_UpdateTime
        {
            get { return _isenabled_updatetime; }
            set { _isenabled_updatetime = value; }
        }

        /// <summary>
        /// The edit flags of every column, in one list.
        /// </summary>
        public List<MelrorixEnum.ColumnState> GetAllTags()
        {
            return new List<MelrorixEnum.ColumnState> { BudgetTag, CpcPlanNameTag, ExactNegativeWordsTag, ExcludeIpsTag, JoinUnionTag, MobilePriceRateTag, NegativeWordsTag, OfflineTimeTag, PauseTag, RegionsTag, ScheduleTag, ShowProbTag };
        }

        /// <summary>
        /// 暂停时段: from Time on, the plan is off (Flag 1) or on (Flag 0).
        /// </summary>
        public class MOfflineTime
        {
            public int Flag { get; set; }
            public DateTime Time { get; set; }
        }

        /// <summary>
        /// 投放时段: hours StartHour to EndHour of WeekDay.
        /// </summary>
        public class MSchedule
        {
            public long WeekDay { get; set; }
            public long StartHour { get; set; }
            public long EndHour { get; set; }
        }

        /// <summary>
        /// 分时段出价系数: the bid factor of one hour of the week (TimeId 0 to 167).
        /// Stored and downloaded as "timeId**factor" items joined by "||".
        /// </summary>
        public class MSchedulePriceFactors
        {
            public const int HourCount = 7 * 24;

            public int TimeId { get; set; }
            public double PriceFactor { get; set; }

            public static List<MSchedulePriceFactors> GetSchedulePriceFactors(string value)
            {
                var list = new List<MSchedulePriceFactors>();
                if (string.IsNullOrEmpty(value))
                    return list;
                foreach (string item in value.Split(new[] { "||" }, StringSplitOptions.RemoveEmptyEntries))
                {
                    string[] parts = item.Split(new[] { "**" }, StringSplitOptions.None);
                    if (parts.Length >= 2)
                        list.Add(new MSchedulePriceFactors { TimeId = MyConvert.ToInt(parts[0]), PriceFactor = MyConvert.ToDouble(parts[1]) });
                }
                return list;
            }

            public static string GetSchedulePriceFactorsStr(List<MSchedulePriceFactors> list)
            {
                if (list == null)
                    return string.Empty;
                return string.Join("||", list.Select(m => m.TimeId + "**" + m.PriceFactor.ToString(CultureInfo.InvariantCulture)));
            }

            /// <summary>
            /// Every hour with factor 1, the bid as set.
            /// </summary>
            public static List<MSchedulePriceFactors> GetAllSetSchedulePriceFactors()
            {
                return Enumerable.Range(0, HourCount).Select(i => new MSchedulePriceFactors { TimeId = i, PriceFactor = 1 }).ToList();
            }

            /// <summary>
            /// Every hour with factor 0, as a download without factors gives.
            /// </summary>
            public static List<MSchedulePriceFactors> GetAllPriceFactorsIsZero()
            {
                return Enumerable.Range(0, HourCount).Select(i => new MSchedulePriceFactors { TimeId = i, PriceFactor = 0 }).ToList();
            }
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
