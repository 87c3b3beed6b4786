/*
 * Holds one advertising account's settings, spend and click figures, report metrics and chart
 * series as a bindable model. Each value property follows the same pattern. The setter first marks
 * a matching IsEnabled_ (or Isenabled_) flag true. It then compares the new value with the stored
 * one and raises PropertyChanged only when they differ. The flags are plain booleans that callers
 * may read or reset, so a caller can tell which fields were ever assigned even when the assignment
 * changed nothing. One computed property, domainsExt, builds an extended domain list on each read
 * from the stored domains.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using RENNOTIA.Model.MelrorixEnum;
using Melrorix.Framework;
using RENNOTIA.Model.Entity;

namespace RENNOTIA.Model
{
    /// <summary>
    /// Every value property has its own backing field and its own flag field, and the only state
    /// shared between members is the PropertyChanged event. The class never resets a flag to false
    /// by itself, so once any setter runs for a property, its flag stays true until a caller clears
    /// it through the flag's public setter.
    /// </summary>
    public class MAccount : INotifyPropertyChanged
    {
        /// <summary>
        /// Subscribers get the changed property's name as a string. Writing an IsEnabled_ flag
        /// directly, or reading domainsExt, never raises this event, so bindings on those members
        /// are not refreshed by the class.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Every value setter calls this only after it has stored the new value in the backing
        /// field, so a handler that reads the property back inside the event sees the updated
        /// value, not the old one.
        /// </summary>
        private void NotifyPropertyChanged(string info)
        {
            // With no subscribers the event field is null, and invoking it would throw a
            // NullReferenceException. The check lets the model be used without any listener
            // attached.
            if (PropertyChanged != null)
            {
                // The sender is always this instance. The name is passed as a literal from each
                // setter, so renaming a property needs its string changed too, or bound views keep
                // listening for the old name. For example, the domain list notifies with lowercase
                // "domains".
                PropertyChanged(this, new PropertyChangedEventArgs(info));
            }
        }

        #region 成员变量定义
        //  账户ID
        private long _accountid;
        //  账户名
        private string _accountname;
        //  账户的SID
        private string _accountsid;
        //  推广账户用户标识
        private string _accountuuid;
        //  账户余额
        private double _balance;
        //  账户预算，单位：元
        private double _budget;
        //  账户预算备份，
        private double _budgetbackup;
        //  当前预算
        private double _budgetCurrent;
        //  预算状态（仅供程序内部使用）
        private ColumnState _budgettag;
        //  当日点击量
        private double _clickToday2Before;
        //  昨日点击量
        private double _clickYesterday2Before;
        //  公司名
        private string _company;
        //  前日花费
        private double _costBeforeYesterday;
        //  账户当日已花费
        private double _costCurrent;
        //  当日的消费
        private double _costToday2Before;
        //  日消费数据更新时间
        private DateTime _costUpdateTime;
        //  昨日消费
        private double _costYesterday2Before;
        //  昨天消费
        private double _costYestoday;
        //  创建日期
        private DateTime _createtime;
        //  一日内的平滑修改次数。按搜索引擎允许的修改次数设置
        private long _dailypricemodtimes;
        //  账户设备投放设置
        private ReportDevice _device;
        //  账户域名列表
        private string[] _domains;
        //  负向ip
        private string[] _excludeips;
        //  负向ip备份
        private string[] _excludeipsbackup;
        //  门店信息
        private AccountStores _accountStore;
        //  负向ip状态（仅供程序内部使用）
        private ColumnState _excludeipstag;
        //  账户ID、账户名
        private bool _isenabled_accountid;
        /// <summary>
        /// Set to true by the AccountName setter. It shares the comment above with the account ID
        /// flag but is a separate field, so the two can differ.
        /// </summary>
        private bool _isenabled_accountname;
        //  账户的SID
        private bool _isenabled_accountsid;
        //  推广账户用户标识
        private bool _isenabled_accountuuid;
        //  账户余额
        private bool _isenabled_balance;
        //  账户预算，单位：元
        private bool _isenabled_budget;
        //  账户预算备份，
        private bool _isenabled_budgetbackup;
        //  预算状态（仅供程序内部使用）
        private bool _isenabled_budgettag;
        //  当日点击量
        private bool _isenabled_clickToday2Before;
        //  昨日点击量
        private bool _isenabled_clickYesterday2Before;
        //  公司名
        private bool _isenabled_company;
        //  前天花费
        private bool _isenabled_costBeforeYesterday;
        //  账户当日已花费
        private bool _isenabled_costCurrent;
        //  当日的消费
        private bool _isenabled_costToday2Before;
        //  日消费数据更新时间
        private bool _isenabled_costUpdateTime;
        //  昨日消费
        private bool _isenabled_costYesterday2Before;
        //  昨天消费
        private bool _isenabled_costYestoday;
        //  创建日期
        private bool _isenabled_createtime;
        //  每日允许最大平滑修改次数
        private bool _isenabled_dailypricemodtimes;
        //  账户域名
        private bool _isenabled_domains;
        //  负向ip
        private bool _isenabled_excludeips;
        //  负向ip备份
        private bool _isenabled_excludeipsbackup;
        //  负向ip状态（仅供程序内部使用）
        private bool _isenabled_excludeipstag;
        //  状态
        private bool _isenabled_localstate;
        //  推广组的平均排名
        private bool _isenabled_ravgrank;
        //  报告单位日期
        private bool _isenabled_rbegindate;
        //  点击量
        private bool _isenabled_rclick;
        //  花费
        private bool _isenabled_rcost;
        //  平均点击花费
        private bool _isenabled_rcpc;
        //  点击通过率
        private bool _isenabled_rctr;
        //  推广账户的设备投放设置
        private bool _isenabled_rdevice;
        //  账户的地域投放设置
        private bool _isenabled_regions;
        //  账户地域投放设置的备份
        private bool _isenabled_regionsbackup;
        //  地域投放设置状态（仅供程序内部使用）
        private bool _isenabled_regionstag;
        //  门店信息
        private bool _isenabled_stores;
        //  报告截止日期
        private bool _isenabled_renddate;
        //  1－今日，2－昨日，3－本月，4－上月，-1－不存在的类型
        private bool _isenabled_reportDateType;
        //  展现量
        private bool _isenabled_rimpression;
        //  关键词下的关键词数量
        private bool _isenabled_rkeycount;
        //  转化量
        private bool _isenabled_rts;
        //  小号
        private bool _isenabled_smallaccount;
        //  星级
        private bool _isenabled_starlevel;
        //  账户在线状态
        private bool _isenabled_tag;
        /// <summary>
        /// Set to true by the TagBackup setter and read through IsEnabled_TagBackup. It is
        /// independent of the flag for Tag.
        /// </summary>
        private bool _isenabled_tagbackup;
        //  总共消费
        private bool _isenabled_totalcost;
        //  总共充值
        private bool _isenabled_totalpay;
        //  推广组类型，可以取值为定义中的2到14
        private bool _isenabled_type;
        //  最后一次修改时间
        private bool _isenabled_updatetime;
        //  最近7天的点击量
        private bool _isenabled_xAxisClick;
        //  最近7天的消费
        private bool _isenabled_xAxisCost;
        //  最近7天的点击量
        private bool _isenabled_yAxisClick;
        //  最近7天的消费
        private bool _isenabled_yAxisCost;
        //  状态
        private ErrorCode _localstate;
        //  推广组的平均排名
        private double _ravgrank;
        //  报告单位日期
        private DateTime _rbegindate;
        //  点击量
        private long _rclick;
        //  花费
        private double _rcost;
        //  平均点击花费
        private double _rcpc;
        //  点击通过率
        private double _rctr;
        //  账户的地域投放设置
        private int[] _regions;
        //  账户地域投放设置的备份
        private int[] _regionsbackup;
        //  地域投放设置状态（仅供程序内部使用）
        private ColumnState _regionstag;
        //  门店信息
        private AccountStores _stores;
        //  报告截止日期
        private DateTime _renddate;
        //  1－今日，2－昨日，3－本月，4－上月，-1－不存在的类型
        private int _reportDateType;
        //  展现量
        private long _rimpression;
        //  关键词下的关键词数量
        private double _rkeycount;
        //  转化量
        private double _rts;
        //  小号
        private string _smallaccount;
        //  星级
        private int _starLevel;
        //  账户在线状态
        private OnlineType _tag;
        /// <summary>
        /// A second OnlineType value stored beside _tag. Only the TagBackup property reads or
        /// writes it, and nothing in this class copies Tag into it or back.
        /// </summary>
        private OnlineType _tagbackup;
        //  总共消费
        private double _totalcost;
        //  总共充值
        private double _totalpay;
        //  推广组类型，可以取值为定义中的2到14
        private int _type;
        //  最后一次修改时间
        private DateTime _updatetime;
        //  最近7天的点击量
        private string[] _xAxisClick;
        //  最近7天的消费
        private string[] _xAxisCost;
        //  最近7天的点击量
        private double[] _yAxisClick;
        //  最近7天的消费
        private double[] _yAxisCost;
        #endregion

        #region 成员赋值取值的函数

        /// <summary>
        /// 账户ID(long,1-) [读取专用][Web读][Agent写] [searchad.account.accountid] 账户ID
        /// </summary>
        public long AccountID
        {
            // A new instance returns 0 here until a value is assigned, because the field has the
            // default long value.
            get { return this._accountid; }
            set
            {
                // The flag is raised before the comparison, so assigning an unchanged value still
                // marks the field as set. For example, on a new instance, AccountID = 0 makes
                // IsEnabled_AccountID true but fires no event, because 0 equals the default.
                this.IsEnabled_AccountID = true;
                // Long values compare by value, so only a different number stores and notifies.
                if (value != this._accountid)
                {
                    this._accountid = value;
                    // The event goes out after the field is written, so listeners that read
                    // AccountID get the new ID.
                    NotifyPropertyChanged("AccountID");
                }
            }
        }

        /// <summary>
        /// 账户名(string,1-32) [读写][Web读][Agent写] [searchad.account.accountname] 账户名
        /// </summary>
        public string AccountName
        {
            // A new instance returns null here until a name is assigned.
            get { return this._accountname; }
            set
            {
                // The flag is marked even when the same text is assigned again.
                this.IsEnabled_AccountName = true;
                // String != compares text, not references. Assigning a different string object
                // with the same characters raises no event, but going from null to "" does,
                // because null and the empty string are not equal.
                if (value != this._accountname)
                {
                    this._accountname = value;
                    NotifyPropertyChanged("AccountName");
                }
            }
        }
        /// <summary>
        /// 账户的SID(string,1-32) [读写][Web读][Agent写] [searchad.account.accountsid] 账户的SID
        /// </summary>
        public string AccountSID
        {
            get { return this._accountsid; }
            set
            {
                // The flag is marked before the comparison, so repeating the current SID still
                // records that it was set.
                this.IsEnabled_AccountSID = true;
                if (value != this._accountsid)
                {
                    this._accountsid = value;
                    NotifyPropertyChanged("AccountSID");
                }
            }
        }

        /// <summary>
        /// 推广账户用户标识(string,32-32) [读写][Web读][Agent写] [searchad.account.accountuuid] 推广账户用户标识
        /// </summary>
        public string Accountuuid
        {
            get { return this._accountuuid; }
            set
            {
                // The flag and the event both use the exact spelling "Accountuuid", with a
                // lowercase tail. Bindings must use that spelling.
                this.IsEnabled_Accountuuid = true;
                if (value != this._accountuuid)
                {
                    this._accountuuid = value;
                    NotifyPropertyChanged("Accountuuid");
                }
            }
        }

        /// <summary>
        /// 账户余额(double,0-9999999) [读取专用][Web读][Agent写] [searchad.account.balance] 账户余额
        /// </summary>
        public double Balance
        {
            // Doubles compare by value. One case is special: double.NaN is never equal to itself,
            // so assigning NaN twice in a row raises PropertyChanged both times.
            get { return this._balance; }
            set
            {
                // The flag is marked even when the balance is unchanged.
                this.IsEnabled_Balance = true;
                if (value != this._balance)
                {
                    this._balance = value;
                    NotifyPropertyChanged("Balance");
                }
            }
        }

        /// <summary>
        /// 账户预算，单位：元(double,0-9999999) [读写][Web读][Agent写] [searchad.account.budget] 账户预算，单位：元
        /// </summary>
        public double Budget
        {
            get { return this._budget; }
            set
            {
                // The summary gives a range of 0 to 9999999, but this setter does not check it.
                // Negative or larger values are stored and notified like any other.
                this.IsEnabled_Budget = true;
                if (value != this._budget)
                {
                    this._budget = value;
                    NotifyPropertyChanged("Budget");
                }
            }
        }

        /// <summary>
        /// 账户预算备份，(double,0-9999999) [读写][Web读][Agent写]
        /// </summary>
        public double BudgetBackup
        {
            get { return this._budgetbackup; }
            set
            {
                // The backup is its own field. Setting Budget does not touch BudgetBackup, and the
                // reverse holds too, so callers that want a saved copy must assign it themselves.
                this.IsEnabled_BudgetBackup = true;
                if (value != this._budgetbackup)
                {
                    this._budgetbackup = value;
                    NotifyPropertyChanged("BudgetBackup");
                }
            }
        }
        /// <summary>
        /// 预算状态（仅供程序内部使用）(ColumnState,1-1) [读写][Web读][Agent写]
        /// </summary>
        public ColumnState BudgetTag
        {
            get { return this._budgettag; }
            set
            {
                // Enum values compare by their underlying number, so reassigning the current
                // ColumnState only marks the flag.
                this.IsEnabled_BudgetTag = true;
                if (value != this._budgettag)
                {
                    this._budgettag = value;
                    NotifyPropertyChanged("BudgetTag");
                }
            }
        }

        /// <summary>
        /// 当日点击量(double,-1-) [读写][Web读][Agent写]
        /// </summary>
        public double ClickToday2Before
        {
            get { return this._clickToday2Before; }
            set
            {
                // The flag property here is spelled Isenabled_ with a lowercase e, unlike most
                // others. Callers that look up flags by name must match this spelling.
                this.Isenabled_ClickToday2Before = true;
                if (value != this._clickToday2Before)
                {
                    this._clickToday2Before = value;
                    NotifyPropertyChanged("ClickToday2Before");
                }
            }
        }

        /// <summary>
        /// 昨日点击量(double,-1-) [读写][Web读][Agent写]
        /// </summary>
        public double ClickYesterday2Before
        {
            get { return this._clickYesterday2Before; }
            set
            {
                // Also uses the lowercase-e flag Isenabled_ClickYesterday2Before.
                this.Isenabled_ClickYesterday2Before = true;
                if (value != this._clickYesterday2Before)
                {
                    this._clickYesterday2Before = value;
                    NotifyPropertyChanged("ClickYesterday2Before");
                }
            }
        }
        /// <summary>
        /// 公司名(string,1-128) [读写][Web读][Agent写] [searchad.account.company] 公司名
        /// </summary>
        public string Company
        {
            get { return this._company; }
            set
            {
                // As with the other string properties, value equality decides whether the event
                // fires.
                this.IsEnabled_Company = true;
                if (value != this._company)
                {
                    this._company = value;
                    NotifyPropertyChanged("Company");
                }
            }
        }

        /// <summary>
        /// 前日花费(double,-1-) [读写][Web读][Agent写]
        /// </summary>
        public double CostBeforeYesterday
        {
            get { return this._costBeforeYesterday; }
            set
            {
                // The flag is marked whether or not the figure changes.
                this.IsEnabled_CostBeforeYesterday = true;
                if (value != this._costBeforeYesterday)
                {
                    this._costBeforeYesterday = value;
                    NotifyPropertyChanged("CostBeforeYesterday");
                }
            }
        }

        /// <summary>
        /// 账户当日已花费(double,0-9999999.99) [读写][Web读][Agent写] [searchad.account.costcurrent] 账户当日已花费
        /// </summary>
        public double CostCurrent
        {
            get { return this._costCurrent; }
            set
            {
                // The summary gives the range 0 to 9999999.99, but this setter does not check it.
                this.IsEnabled_CostCurrent = true;
                if (value != this._costCurrent)
                {
                    this._costCurrent = value;
                    NotifyPropertyChanged("CostCurrent");
                }
            }
        }

        /// <summary>
        /// 当日的消费(double,-1-) [读写][Web读][Agent写]
        /// </summary>
        public double CostToday2Before
        {
            get { return this._costToday2Before; }
            set
            {
                // Uses the lowercase-e flag Isenabled_CostToday2Before.
                this.Isenabled_CostToday2Before = true;
                if (value != this._costToday2Before)
                {
                    this._costToday2Before = value;
                    NotifyPropertyChanged("CostToday2Before");
                }
            }
        }
        /// <summary>
        /// 日消费数据更新时间(datetime,-) [读写][Web读][Agent写] [searchad.account.costupdatetime] 日消费数据更新时间
        /// </summary>
        public DateTime CostUpdateTime
        {
            get { return this._costUpdateTime; }
            set
            {
                this.IsEnabled_CostUpdateTime = true;
                // DateTime equality compares ticks only and ignores Kind. A UTC value and a local
                // value with the same ticks count as equal, so switching between them raises no
                // event.
                if (value != this._costUpdateTime)
                {
                    this._costUpdateTime = value;
                    NotifyPropertyChanged("CostUpdateTime");
                }
            }
        }

        /// <summary>
        /// 昨日消费(double,-1-) [读写][Web读][Agent写]
        /// </summary>
        public double CostYesterday2Before
        {
            get { return this._costYesterday2Before; }
            set
            {
                // Uses the lowercase-e flag Isenabled_CostYesterday2Before.
                this.Isenabled_CostYesterday2Before = true;
                if (value != this._costYesterday2Before)
                {
                    this._costYesterday2Before = value;
                    NotifyPropertyChanged("CostYesterday2Before");
                }
            }
        }

        /// <summary>
        /// 昨天消费(double,-1-) [读写][Web读][Agent写]
        /// </summary>
        public double CostYestoday
        {
            get { return this._costYestoday; }
            set
            {
                // The flag is marked before the value test, as in every other setter.
                this.IsEnabled_CostYestoday = true;
                if (value != this._costYestoday)
                {
                    this._costYestoday = value;
                    NotifyPropertyChanged("CostYestoday");
                }
            }
        }
        /// <summary>
        /// 创建日期(DateTime,-) [读取专用][Web读][Agent写] [searchad.account.createtime] 创建日期
        /// </summary>
        public DateTime CreateTime
        {
            get { return this._createtime; }
            set
            {
                // A new instance holds DateTime.MinValue until this is set. Assigning MinValue
                // then only marks the flag.
                this.IsEnabled_CreateTime = true;
                if (value != this._createtime)
                {
                    this._createtime = value;
                    NotifyPropertyChanged("CreateTime");
                }
            }
        }

        /// <summary>
        /// 一日内的平滑修改次数。按搜索引擎允许的修改次数设置(long,0-1000) [读写][Web读][Agent写] [searchad.account.dailypricemodtimes] 一日内的平滑修改次数。按搜索引擎允许的修改次数设置
        /// </summary>
        public long DailyPriceModTimes
        {
            get { return this._dailypricemodtimes; }
            set
            {
                // The summary gives a range of 0 to 1000, but this setter does not check it.
                this.IsEnabled_DailyPriceModTimes = true;
                if (value != this._dailypricemodtimes)
                {
                    this._dailypricemodtimes = value;
                    NotifyPropertyChanged("DailyPriceModTimes");
                }
            }
        }


        /// <summary>
        /// 账户域名列表(string[],0-100) [读写][Web读][Agent写] [searchad.account.domains] 账户域名列表
        /// </summary>
        public string[] domains
        {
            // Returns the stored array itself. A caller that edits its elements changes the
            // account's domains without marking the flag or raising an event.
            get { return this._domains; }
            set
            {
                // The flag is marked even when the very same array is assigned again.
                this.IsEnabled_domains = true;
                // Array != compares references, not contents. Assigning a new array with identical
                // entries raises the event, while editing the stored array and assigning it back
                // does not.
                if (value != this._domains)
                {
                    this._domains = value;
                    // The notification name is lowercase, matching the property's own spelling.
                    NotifyPropertyChanged("domains");
                }
            }
        }

        //  该域名列表里包括了建站域名
        //  另外会把访客咨询的域名加入
        public string[] domainsExt
        {
            // Builds a new list on every read, so callers get a fresh array each time and changing
            // it never touches the stored domains. A null domains list yields null rather than an
            // empty array, so callers must check for null. An empty list still yields two entries.
            // The account's own domains come first in their stored order, followed by the two
            // fixed hosts. No duplicates are removed. For example, { "a.com" } becomes { "a.com",
            // "xiangrikuijianzhan.com", "consulter-visitor.p4p.melrorix.com" }, three entries.
            get
            {
                // The null test must come before AddRange, because List.AddRange throws
                // ArgumentNullException on a null collection.
                if (this.domains == null)
                {
                    return null;
                }

                List<string> url_s = new List<string>();
                url_s.AddRange(this.domains);
                url_s.Add("xiangrikuijianzhan.com");
                url_s.Add("consulter-visitor.p4p.melrorix.com");
                return url_s.ToArray();
            }
        }

        /// <summary>
        /// 负向ip(string[],1-1) [读写][Web读][Agent写] [searchad.account.excludeips] 负向ip
        /// </summary>
        public string[] ExcludeIps
        {
            // Array reference comparison decides notification here too. The stored array is
            // returned directly, not copied.
            get { return this._excludeips; }
            set
            {
                this.IsEnabled_ExcludeIps = true;
                if (value != this._excludeips)
                {
                    this._excludeips = value;
                    NotifyPropertyChanged("ExcludeIps");
                }
            }
        }

        /// <summary>
        /// 负向ip备份(string[],1-1) [读写][Web读][Agent写]
        /// </summary>
        public string[] ExcludeIpsBackup
        {
            get { return this._excludeipsbackup; }
            set
            {
                // Setting ExcludeIps does not update this backup. Each array is assigned
                // separately.
                this.IsEnabled_ExcludeIpsBackup = true;
                if (value != this._excludeipsbackup)
                {
                    this._excludeipsbackup = value;
                    NotifyPropertyChanged("ExcludeIpsBackup");
                }
            }
        }
        /// <summary>
        /// 负向ip状态（仅供程序内部使用）(ColumnState,1-1) [读写][Web读][Agent写]
        /// </summary>
        public ColumnState ExcludeIpsTag
        {
            get { return this._excludeipstag; }
            set
            {
                this.IsEnabled_ExcludeIpsTag = true;
                // Enum comparison by value, so only a different state notifies.
                if (value != this._excludeipstag)
                {
                    this._excludeipstag = value;
                    NotifyPropertyChanged("ExcludeIpsTag");
                }
            }
        }

        /// <summary>
        /// A plain flag with no notification. Writing false here does not clear or change
        /// AccountID, and the next AccountID assignment sets the flag back to true.
        /// </summary>
        public bool IsEnabled_AccountID
        {
            get { return this._isenabled_accountid; }
            set { this._isenabled_accountid = value; }
        }

        /// <summary>
        /// Writing this flag never touches AccountName and raises no event.
        /// </summary>
        public bool IsEnabled_AccountName
        {
            get { return this._isenabled_accountname; }
            set { this._isenabled_accountname = value; }
        }

        //  账户的SID
        public bool IsEnabled_AccountSID
        {
            get { return this._isenabled_accountsid; }
            set { this._isenabled_accountsid = value; }
        }

        //  推广账户用户标识
        public bool IsEnabled_Accountuuid
        {
            get { return this._isenabled_accountuuid; }
            set { this._isenabled_accountuuid = value; }
        }

        //  账户余额
        public bool IsEnabled_Balance
        {
            get { return this._isenabled_balance; }
            set { this._isenabled_balance = value; }
        }

        //  账户预算，单位：元
        public bool IsEnabled_Budget
        {
            get { return this._isenabled_budget; }
            set { this._isenabled_budget = value; }
        }

        //  账户预算备份，
        public bool IsEnabled_BudgetBackup
        {
            get { return this._isenabled_budgetbackup; }
            set { this._isenabled_budgetbackup = value; }
        }

        //  预算状态（仅供程序内部使用）
        public bool IsEnabled_BudgetTag
        {
            get { return this._isenabled_budgettag; }
            set { this._isenabled_budgettag = value; }
        }

        //  当日点击量
        public bool Isenabled_ClickToday2Before
        {
            get { return this._isenabled_clickToday2Before; }
            set { this._isenabled_clickToday2Before = value; }
        }

        //  昨日点击量
        public bool Isenabled_ClickYesterday2Before
        {
            get { return this._isenabled_clickYesterday2Before; }
            set { this._isenabled_clickYesterday2Before = value; }
        }

        //  公司名
        public bool IsEnabled_Company
        {
            get { return this._isenabled_company; }
            set { this._isenabled_company = value; }
        }

        //  前天花费
        public bool IsEnabled_CostBeforeYesterday
        {
            get { return this._isenabled_costBeforeYesterday; }
            set { this._isenabled_costBeforeYesterday = value; }
        }

        //  账户当日已花费
        public bool IsEnabled_CostCurrent
        {
            get { return this._isenabled_costCurrent; }
            set { this._isenabled_costCurrent = value; }
        }

        //  当日的消费
        public bool Isenabled_CostToday2Before
        {
            get { return this._isenabled_costToday2Before; }
            set { this._isenabled_costToday2Before = value; }
        }

        //  日消费数据更新时间
        public bool IsEnabled_CostUpdateTime
        {
            get { return this._isenabled_costUpdateTime; }
            set { this._isenabled_costUpdateTime = value; }
        }

        //  昨日消费
        public bool Isenabled_CostYesterday2Before
        {
            get { return this._isenabled_costYesterday2Before; }
            set { this._isenabled_costYesterday2Before = value; }
        }

        //  昨天消费
        public bool IsEnabled_CostYestoday
        {
            get { return this._isenabled_costYestoday; }
            set { this._isenabled_costYestoday = value; }
        }

        //  创建日期
        public bool IsEnabled_CreateTime
        {
            get { return this._isenabled_createtime; }
            set { this._isenabled_createtime = value; }
        }

        //  每日允许最大平滑修改次数
        public bool IsEnabled_DailyPriceModTimes
        {
            get { return this._isenabled_dailypricemodtimes; }
            set { this._isenabled_dailypricemodtimes = value; }
        }

        //  账户域名
        public bool IsEnabled_domains
        {
            get { return this._isenabled_domains; }
            set { this._isenabled_domains = value; }
        }

        //  负向ip
        public bool IsEnabled_ExcludeIps
        {
            get { return this._isenabled_excludeips; }
            set { this._isenabled_excludeips = value; }
        }

        //  负向ip备份
        public bool IsEnabled_ExcludeIpsBackup
        {
            get { return this._isenabled_excludeipsbackup; }
            set { this._isenabled_excludeipsbackup = value; }
        }

        //  负向ip状态（仅供程序内部使用）
        public bool IsEnabled_ExcludeIpsTag
        {
            get { return this._isenabled_excludeipstag; }
            set { this._isenabled_excludeipstag = value; }
        }

        //  状态
        public bool IsEnabled_LocalState
        {
            // Marked true by the LocalState setter.
            get { return this._isenabled_localstate; }
            set { this._isenabled_localstate = value; }
        }

        //  推广组的平均排名
        public bool IsEnabled_RAvgRank
        {
            // Marked true by the RAvgRank setter.
            get { return this._isenabled_ravgrank; }
            set { this._isenabled_ravgrank = value; }
        }

        //  报告单位日期
        public bool IsEnabled_RBeginDate
        {
            get { return this._isenabled_rbegindate; }
            set { this._isenabled_rbegindate = value; }
        }

        //  点击量
        public bool IsEnabled_RClick
        {
            get { return this._isenabled_rclick; }
            set { this._isenabled_rclick = value; }
        }

        //  花费
        public bool IsEnabled_RCost
        {
            get { return this._isenabled_rcost; }
            set { this._isenabled_rcost = value; }
        }

        //  平均点击花费
        public bool IsEnabled_RCpc
        {
            get { return this._isenabled_rcpc; }
            set { this._isenabled_rcpc = value; }
        }

        //  点击通过率
        public bool IsEnabled_RCtr
        {
            get { return this._isenabled_rctr; }
            set { this._isenabled_rctr = value; }
        }

        //  推广账户的设备投放设置
        public bool IsEnabled_RDevice
        {
            // Paired with the RDevice property, whose value is stored in the field _device.
            get { return this._isenabled_rdevice; }
            set { this._isenabled_rdevice = value; }
        }

        //  账户的地域投放设置
        public bool IsEnabled_Regions
        {
            // Marked true by the Regions setter. The backup and tag each have their own flag.
            get { return this._isenabled_regions; }
            set { this._isenabled_regions = value; }
        }

        //  账户地域投放设置的备份
        public bool IsEnabled_RegionsBackup
        {
            get { return this._isenabled_regionsbackup; }
            set { this._isenabled_regionsbackup = value; }
        }

        //  地域投放设置状态（仅供程序内部使用）
        public bool IsEnabled_RegionsTag
        {
            get { return this._isenabled_regionstag; }
            set { this._isenabled_regionstag = value; }
        }

        //  门店信息
        public bool IsEnabled_Stores
        {
            // Marked true by the Stores setter, which uses the _stores field.
            get { return this._isenabled_stores; }
            set { this._isenabled_stores = value; }
        }

        //  报告截止日期
        public bool IsEnabled_REndDate
        {
            get { return this._isenabled_renddate; }
            set { this._isenabled_renddate = value; }
        }

        //  1－今日，2－昨日，3－本月，4－上月，-1－不存在的类型
        public bool Isenabled_ReportDateType
        {
            // Uses the lowercase-e spelling Isenabled_ReportDateType.
            get { return this._isenabled_reportDateType; }
            set { this._isenabled_reportDateType = value; }
        }

        //  展现量
        public bool IsEnabled_RImpression
        {
            get { return this._isenabled_rimpression; }
            set { this._isenabled_rimpression = value; }
        }

        //  关键词下的关键词数量
        public bool IsEnabled_RKeyCount
        {
            get { return this._isenabled_rkeycount; }
            set { this._isenabled_rkeycount = value; }
        }

        //  转化量
        public bool IsEnabled_RTs
        {
            get { return this._isenabled_rts; }
            set { this._isenabled_rts = value; }
        }

        //  小号
        public bool IsEnabled_SmallAccount
        {
            get { return this._isenabled_smallaccount; }
            set { this._isenabled_smallaccount = value; }
        }

        //  星级
        public bool IsEnabled_StarLevel
        {
            get { return this._isenabled_starlevel; }
            set { this._isenabled_starlevel = value; }
        }

        //  账户在线状态
        public bool IsEnabled_Tag
        {
            get { return this._isenabled_tag; }
            set { this._isenabled_tag = value; }
        }

        /// <summary>
        /// Marked true only by the TagBackup setter, never by Tag.
        /// </summary>
        public bool IsEnabled_TagBackup
        {
            get { return this._isenabled_tagbackup; }
            set { this._isenabled_tagbackup = value; }
        }

        //  总共消费
        public bool IsEnabled_TotalCost
        {
            // Marked true by the TotalCost setter.
            get { return this._isenabled_totalcost; }
            set { this._isenabled_totalcost = value; }
        }

        //  总共充值
        public bool IsEnabled_TotalPay
        {
            get { return this._isenabled_totalpay; }
            set { this._isenabled_totalpay = value; }
        }

        //  推广组类型，可以取值为定义中的2到14
        public bool IsEnabled_Type
        {
            get { return this._isenabled_type; }
            set { this._isenabled_type = value; }
        }

        //  最后一次修改时间
        public bool IsEnabled_UpdateTime
        {
            get { return this._isenabled_updatetime; }
            set { this._isenabled_updatetime = value; }
        }

        //  最近7天的点击量
        public bool Isenabled_XAxisClick
        {
            // The four chart-series flags all use the lowercase-e spelling Isenabled_.
            get { return this._isenabled_xAxisClick; }
            set { this._isenabled_xAxisClick = value; }
        }

        //  最近7天的消费
        public bool Isenabled_XAxisCost
        {
            get { return this._isenabled_xAxisCost; }
            set { this._isenabled_xAxisCost = value; }
        }

        //  最近7天的点击量
        public bool Isenabled_YAxisClick
        {
            get { return this._isenabled_yAxisClick; }
            set { this._isenabled_yAxisClick = value; }
        }

        //  最近7天的消费
        public bool Isenabled_YAxisCost
        {
            get { return this._isenabled_yAxisCost; }
            set { this._isenabled_yAxisCost = value; }
        }

        /// <summary>
        /// 状态(ErrorCode,-) [读写][Web读][Agent写]
        /// </summary>
        public ErrorCode LocalState
        {
            get { return this._localstate; }
            set
            {
                // The flag is marked before the comparison, so resetting the same ErrorCode still
                // records an assignment.
                this.IsEnabled_LocalState = true;
                // Enum values compare by their underlying number.
                if (value != this._localstate)
                {
                    this._localstate = value;
                    NotifyPropertyChanged("LocalState");
                }
            }
        }

        /// <summary>
        /// 推广组的平均排名(double,0-9999999.99) [读取专用][Web读][Agent写] [searchad.report.ravgrank] 推广组的平均排名
        /// </summary>
        public double RAvgRank
        {
            get { return this._ravgrank; }
            set
            {
                // The flag is marked even when the rank is unchanged.
                this.IsEnabled_RAvgRank = true;
                if (value != this._ravgrank)
                {
                    this._ravgrank = value;
                    NotifyPropertyChanged("RAvgRank");
                }
            }
        }

        /// <summary>
        /// 报告单位日期(DateTime,-) [读取专用][Web读][Agent写] [searchad.report.rbegindate] 报告单位日期
        /// </summary>
        public DateTime RBeginDate
        {
            get { return this._rbegindate; }
            set
            {
                // DateTime comparison by ticks, so a change in Kind alone does not notify.
                this.IsEnabled_RBeginDate = true;
                if (value != this._rbegindate)
                {
                    this._rbegindate = value;
                    NotifyPropertyChanged("RBeginDate");
                }
            }
        }
        /// <summary>
        /// 点击量(long,-) [读取专用][Web读][Agent写] [searchad.report.rclick] 点击量
        /// </summary>
        public long RClick
        {
            get { return this._rclick; }
            set
            {
                // Long comparison by value.
                this.IsEnabled_RClick = true;
                if (value != this._rclick)
                {
                    this._rclick = value;
                    NotifyPropertyChanged("RClick");
                }
            }
        }

        /// <summary>
        /// 花费(double,0-9999999.99) [读取专用][Web读][Agent写] [searchad.report.rcost] 花费
        /// </summary>
        public double RCost
        {
            get { return this._rcost; }
            set
            {
                // The summary gives the range 0 to 9999999.99, but this setter does not check it.
                this.IsEnabled_RCost = true;
                if (value != this._rcost)
                {
                    this._rcost = value;
                    NotifyPropertyChanged("RCost");
                }
            }
        }

        /// <summary>
        /// 平均点击花费(double,0-9999999.99) [读取专用][Web读][Agent写] [searchad.report.rcpc] 平均点击花费
        /// </summary>
        public double RCpc
        {
            get { return this._rcpc; }
            set
            {
                // The flag is marked before the value test.
                this.IsEnabled_RCpc = true;
                if (value != this._rcpc)
                {
                    this._rcpc = value;
                    NotifyPropertyChanged("RCpc");
                }
            }
        }


        /// <summary>
        /// 点击通过率(double,0-1) [读取专用][Web读][Agent写] [searchad.report.rctr] 点击通过率
        /// </summary>
        public double RCtr
        {
            get { return this._rctr; }
            set
            {
                // The summary gives a range of 0 to 1, but this setter does not check it. A value
                // such as 1.5 is stored and notified as given.
                this.IsEnabled_RCtr = true;
                if (value != this._rctr)
                {
                    this._rctr = value;
                    NotifyPropertyChanged("RCtr");
                }
            }
        }

        /// <summary>
        /// 推广账户的设备投放设置(ReportDevice,-) [读取专用][Web读][Agent写] [searchad.report.rdevice] 推广账户的设备投放设置
        /// </summary>
        public ReportDevice RDevice
        {
            // This property is backed by the field _device, not a field named after the property.
            get { return this._device; }
            set
            {
                // The flag is marked even when the same device object is assigned again.
                this.IsEnabled_RDevice = true;
                if (value != this._device)
                {
                    this._device = value;
                    NotifyPropertyChanged("RDevice");
                }
            }
        }

        /// <summary>
        /// 账户的地域投放设置(int[],0-1000) [读取专用][Web读][Agent写] [searchad.report.regions] 账户的地域投放设置
        /// </summary>
        public int[] Regions
        {
            get { return this._regions; }
            set
            {
                // Int arrays compare by reference here. A new array with the same region codes
                // still notifies, but in-place edits to the stored array do not.
                this.IsEnabled_Regions = true;
                if (value != this._regions)
                {
                    this._regions = value;
                    NotifyPropertyChanged("Regions");
                }
            }
        }

        /// <summary>
        /// 账户地域投放设置的备份(int[],0-40) [读写][Web读][Agent写] [searchad.account.regionsbackup] 账户地域投放设置的备份
        /// </summary>
        public int[] RegionsBackup
        {
            get { return this._regionsbackup; }
            set
            {
                // The backup is a separate array. Assigning Regions does not fill it, and each
                // side must be set on its own.
                this.IsEnabled_RegionsBackup = true;
                if (value != this._regionsbackup)
                {
                    this._regionsbackup = value;
                    NotifyPropertyChanged("RegionsBackup");
                }
            }
        }
        /// <summary>
        /// 地域投放设置状态（仅供程序内部使用）(ColumnState,1-1) [读写][Web读][Agent写]
        /// </summary>
        public ColumnState RegionsTag
        {
            get { return this._regionstag; }
            set
            {
                // Enum comparison by value.
                this.IsEnabled_RegionsTag = true;
                if (value != this._regionstag)
                {
                    this._regionstag = value;
                    NotifyPropertyChanged("RegionsTag");
                }
            }
        }

        /// <summary>
        /// 门店信息(AccountStores,1-) [读写][Web读][Agent写] [searchad_account_extension.stores] 门店信息
        /// </summary>
        public AccountStores Stores
        {
            // Reads the field _stores. The separate _accountStore field is not read or written by
            // this property.
            get { return this._stores; }
            set
            {
                // The flag is marked even when the same stores object is assigned again.
                this.IsEnabled_Stores = true;
                if (value != this._stores)
                {
                    this._stores = value;
                    NotifyPropertyChanged("Stores");
                }
            }
        }

        /// <summary>
        /// 报告截止日期(DateTime,-) [读取专用][Web读][Agent写] [searchad.report.renddate] 报告截止日期
        /// </summary>
        public DateTime REndDate
        {
            get { return this._renddate; }
            set
            {
                // The flag is marked even when the end date stays the same.
                this.IsEnabled_REndDate = true;
                if (value != this._renddate)
                {
                    this._renddate = value;
                    NotifyPropertyChanged("REndDate");
                }
            }
        }

        /// <summary>
        /// 1－今日，2－昨日，3－本月，4－上月，-1－不存在的类型(int,0-) [读写][Web读][Agent写]
        /// </summary>
        public int ReportDateType
        {
            get { return this._reportDateType; }
            set
            {
                // A new instance holds 0, which is none of the codes listed in the summary, until
                // this is assigned.
                this.Isenabled_ReportDateType = true;
                // Comparison by int value, so assigning 0 on a fresh instance only marks the flag.
                if (value != this._reportDateType)
                {
                    this._reportDateType = value;
                    NotifyPropertyChanged("ReportDateType");
                }
            }
        }

        /// <summary>
        /// 展现量(long,0-) [读取专用][Web读][Agent写] [searchad.report.rimpression] 展现量
        /// </summary>
        public long RImpression
        {
            get { return this._rimpression; }
            set
            {
                // Long comparison by value.
                this.IsEnabled_RImpression = true;
                if (value != this._rimpression)
                {
                    this._rimpression = value;
                    NotifyPropertyChanged("RImpression");
                }
            }
        }

        /// <summary>
        /// 关键词下的关键词数量(double,0-) [读取专用][Web读][Agent写] [searchad.report.rkeycount] 关键词下的关键词数量
        /// </summary>
        public double RKeyCount
        {
            get { return this._rkeycount; }
            set
            {
                // Stored as a double even though it is described as a count, so fractional values
                // are accepted as given.
                this.IsEnabled_RKeyCount = true;
                if (value != this._rkeycount)
                {
                    this._rkeycount = value;
                    NotifyPropertyChanged("RKeyCount");
                }
            }
        }

        /// <summary>
        /// 转化量(double,0-) [读取专用][Web读][Agent写] [searchad.report.rts] 转化量
        /// </summary>
        public double RTs
        {
            get { return this._rts; }
            set
            {
                // Double comparison by value, with the NaN case always notifying.
                this.IsEnabled_RTs = true;
                if (value != this._rts)
                {
                    this._rts = value;
                    NotifyPropertyChanged("RTs");
                }
            }
        }

        /// <summary>
        /// 小号(string,0-128) [读取专用][Web读][Agent写] [searchad.report.smallaccount] 小号
        /// </summary>
        public string SmallAccount
        {
            get { return this._smallaccount; }
            set
            {
                // Null and empty strings differ, so going from one to the other raises the event.
                this.IsEnabled_SmallAccount = true;
                if (value != this._smallaccount)
                {
                    this._smallaccount = value;
                    NotifyPropertyChanged("SmallAccount");
                }
            }
        }

        /// <summary>
        /// 星级(int,1-5) [读写][Web读][Agent写] [searchad.account.starlevel] 星级
        /// </summary>
        public int StarLevel
        {
            get { return this._starLevel; }
            set
            {
                // The summary gives the range 1 to 5, but this setter does not check it. A new
                // instance holds 0 until assigned.
                this.IsEnabled_StarLevel = true;
                if (value != this._starLevel)
                {
                    this._starLevel = value;
                    NotifyPropertyChanged("StarLevel");
                }
            }
        }

        /// <summary>
        /// 账户在线状态(OnlineType,-) [读写][Web读][Agent写]
        /// </summary>
        public OnlineType Tag
        {
            get { return this._tag; }
            set
            {
                // The flag is marked before the comparison.
                this.IsEnabled_Tag = true;
                if (value != this._tag)
                {
                    this._tag = value;
                    NotifyPropertyChanged("Tag");
                }
            }
        }
        public OnlineType TagBackup
        {
            get { return this._tagbackup; }
            set
            {
                // Independent of Tag. Changing Tag leaves TagBackup and its flag unchanged.
                this.IsEnabled_TagBackup = true;
                if (value != this._tagbackup)
                {
                    this._tagbackup = value;
                    NotifyPropertyChanged("TagBackup");
                }
            }
        }

        /// <summary>
        /// 总共消费(double,-) [读取专用][Web读][Agent写] [searchad.account.totalcost] 总共消费
        /// </summary>
        public double TotalCost
        {
            get { return this._totalcost; }
            set
            {
                // The flag is marked even when the total is unchanged.
                this.IsEnabled_TotalCost = true;
                if (value != this._totalcost)
                {
                    this._totalcost = value;
                    NotifyPropertyChanged("TotalCost");
                }
            }
        }

        /// <summary>
        /// 总共充值(double,-) [读取专用][Web读][Agent写] [searchad.account.totalpay] 总共充值
        /// </summary>
        public double TotalPay
        {
            get { return this._totalpay; }
            set
            {
                // The flag is marked even when the total is unchanged.
                this.IsEnabled_TotalPay = true;
                if (value != this._totalpay)
                {
                    this._totalpay = value;
                    NotifyPropertyChanged("TotalPay");
                }
            }
        }

        /// <summary>
        /// 推广组类型，可以取值为定义中的2到14(int,-) [读写][Web读][Agent写] [searchad.account.type] 推广组类型，可以取值为定义中的2到14
        /// </summary>
        public int Type
        {
            get { return this._type; }
            set {
                // The flag is marked before the comparison. The summary gives the range 2 to 14,
                // but this setter does not check it.
                this.IsEnabled_Type = true;
                // Int comparison by value, so a fresh instance with Type = 0 fires no event.
                if (value != this._type)
                {
                    this._type = value;
                    NotifyPropertyChanged("Type");
                }
            }
        }
        /// <summary>
        /// 最后一次修改时间(DateTime,-) [读写][Web读][Agent写] [searchad.account.updatetime] 最后一次修改时间
        /// </summary>
        public DateTime UpdateTime
        {
            get { return this._updatetime; }
            set
            {
                // Nothing in this class assigns UpdateTime when other properties change. Callers
                // must set it themselves.
                this.IsEnabled_UpdateTime = true;
                if (value != this._updatetime)
                {
                    this._updatetime = value;
                    NotifyPropertyChanged("UpdateTime");
                }
            }
        }
        /// <summary>
        /// 最近7天的点击量(string[],-) [读写][Web读][Agent写]
        /// </summary>
        public string[] XAxisClick
        {
            get { return this._xAxisClick; }
            set
            {
                // This holds strings while YAxisClick holds doubles. The class does not check that
                // the two arrays have the same length.
                this.Isenabled_XAxisClick = true;
                if (value != this._xAxisClick)
                {
                    this._xAxisClick = value;
                    NotifyPropertyChanged("XAxisClick");
                }
            }
        }
        /// <summary>
        /// 最近7天的消费(string[],-) [读写][Web读][Agent写]
        /// </summary>
        public string[] XAxisCost
        {
            get { return this._xAxisCost; }
            set
            {
                // Array reference comparison, as for the other array properties.
                this.Isenabled_XAxisCost = true;
                if (value != this._xAxisCost)
                {
                    this._xAxisCost = value;
                    NotifyPropertyChanged("XAxisCost");
                }
            }
        }
        /// <summary>
        /// 最近7天的点击量(double[],-) [读写][Web读][Agent写]
        /// </summary>
        public double[] YAxisClick
        {
            get { return this._yAxisClick; }
            set
            {
                // Array reference comparison. In-place edits to the stored array do not notify.
                this.Isenabled_YAxisClick = true;
                if (value != this._yAxisClick)
                {
                    this._yAxisClick = value;
                    NotifyPropertyChanged("YAxisClick");
                }
            }
        }
        /// <summary>
        /// 最近7天的消费(double[],-) [读写][Web读][Agent写]
        /// </summary>
        public double[] YAxisCost
        {
            get { return this._yAxisCost; }
            set
            {
                // Array reference comparison, paired with XAxisCost. The class does not enforce
                // matching lengths.
                this.Isenabled_YAxisCost = true;
                if (value != this._yAxisCost)
                {
                    this._yAxisCost = value;
                    NotifyPropertyChanged("YAxisCost");
                }
            }
        }
        #endregion
    }
}
