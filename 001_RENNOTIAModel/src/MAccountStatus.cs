/*
 * Holds an account's balance, daily budget, today's and yesterday's spend and the spend update
 * time, as a MUser that raises property-change notifications. Each value setter first marks its
 * IsEnabled flag true, then calls NotifyPropertyChanged only if the value differs. So assigning an
 * unchanged value still enables the field but sends no notification. The flags start false, and
 * their own setters raise no notification.
 */
using RENNOTIA.Model.MelrorixEnum;
using RENNOTIA.Model;
using System.ComponentModel;


namespace RENNOTIA.Model
{
    public class MAccountStatus : MUser, System.ComponentModel.INotifyPropertyChanged
    {
        /// <summary>
        /// Backing fields for the five notifying properties; writing these directly skips both the
        /// change notification and the IsEnabled flag.
        /// </summary>
        private double _balance;    //账户余额
        private double _budget;     //账户日限额
        private double _costCurrent;    //账户日花费
        private double _costYestoday;   //账户昨日花费
        private string _costUpdateTime; //账户花费更新时间

        /// <summary>
        /// Each flag turns true on the first assignment through its matching value property, even
        /// one equal to the current value such as 0. So false means the value was never set there,
        /// or was later cleared through its IsEnabled property.
        /// </summary>
        private bool _isenabled_balance;    //是否可用
        private bool _isenabled_budget;     //是否可用
        private bool _isenabled_costCurrent;    //是否可用
        private bool _isenabled_costYestoday;   //是否可用
        private bool _isenabled_costUpdateTime;     //是否可用

        /// <summary>
        /// Separate from the MUser members this class inherits; nothing in this class sets it.
        /// </summary>
        public MUser User { get; set; }

        /// <summary>
        /// 账户余额
        /// </summary>
        public double Balance { get { return (_balance); } set { _isenabled_balance = true; if (value != _balance) { _balance = value; NotifyPropertyChanged("Balance"); } } }

        /// <summary>
        /// 账户日限额
        /// </summary>
        public double Budget { get { return (_budget); } set { _isenabled_budget = true; if (value != _budget) { _budget = value; NotifyPropertyChanged("Budget"); } } }

        /// <summary>
        /// 账户日花费
        /// </summary>
        public double CostCurrent { get { return (_costCurrent); } set { _isenabled_costCurrent = true; if (value != _costCurrent) { _costCurrent = value; NotifyPropertyChanged("CostCurrent"); } } }

        /// <summary>
        /// 账户昨日花费
        /// </summary>
        public double CostYestoday { get { return (_costYestoday); } set { _isenabled_costYestoday = true; if (value != _costYestoday) { _costYestoday = value; NotifyPropertyChanged("CostYestoday"); } } }

        /// <summary>
        /// 账户信息更新时间
        /// </summary>
        public string CostUpdateTime { get { return (_costUpdateTime); } set { _isenabled_costUpdateTime = true; if (value != _costUpdateTime) { _costUpdateTime = value; NotifyPropertyChanged("CostUpdateTime"); } } }

        #region 是否可用属性

        /// <summary>
        /// 日限额是否可用
        /// </summary>
        public bool IsEnabled_Budget
        {
            get { return (_isenabled_budget); }
            // Changing the flag here raises no PropertyChanged event for IsEnabled_Budget, and the
            // same holds for the other IsEnabled setters.
            set { _isenabled_budget = value; }
        }

        /// <summary>
        /// 余额是否可用 
        /// </summary>
        public bool IsEnabled_Balance
        {
            get { return (_isenabled_balance); }
            set { _isenabled_balance = value; }
        }

        /// <summary>
        /// 日花费是否可用 
        /// </summary>
        public bool IsEnabled_CostCurrent
        {
            get { return (_isenabled_costCurrent); }
            set { _isenabled_costCurrent = value; }
        }

        /// <summary>
        /// 昨日花费是否可用 
        /// </summary>
        public bool IsEnabled_CostYestoday
        {
            get { return (_isenabled_costYestoday); }
            set { _isenabled_costYestoday = value; }
        }

        /// <summary>
        /// 更新时间是否可用 
        /// </summary>
        public bool IsEnabled_CostUpdateTime
        {
            get { return (_isenabled_costUpdateTime); }
            set { _isenabled_costUpdateTime = value; }
        }
        #endregion
    }
}
