/*
 * Holds one advertising account's stored state: its identity, balance and cost totals, budget and
 * region settings, report figures and recent daily cost. Several settings are kept twice, as a
 * current value and a backup value (Tag, Budget, Regions, ExcludeIps). The list-like settings are
 * stored as JSON strings, and each has a typed property beside it that converts to and from that
 * string through MyJson. The typed properties carry IsColumn = false in their Column attribute,
 * while the string beside each one holds the data.
 */
using Melrorix.Framework.Database;
using RENNOTIA.Common;
using RENNOTIA.Model.MelrorixEnum;
using System;

namespace RENNOTIA.Model.Entity
{
    public class Account : BaseEntity,IEntity
    {
        /// <summary>
        /// The primary key is named Accountuuid in its Column attribute, while the property is
        /// named UUID.
        /// </summary>
        [Column(null, ColumnKey.NONE, false, true, Key = ColumnKey.Primary, Name = "Accountuuid")]
        public string UUID {
            get;
            set;
        }

        public string AccountSID {
            get;
            set;
        }

        public long AccountID {
            get;
            set;
        }

        public ErrorCode LocalState {
            get;
            set;
        }

        public ColumnState BudgetTag {
            get;
            set;
        }

        public ColumnState RegionsTag {
            get;
            set;
        }

        public ColumnState ExcludeIpsTag {
            get;
            set;
        }

        public OnlineType Tag {
            get;
            set;
        }

        public int Type {
            get;
            set;
        }

        public string AccountName {
            get;
            set;
        }

        public int StarLevel {
            get;
            set;
        }

        public double Balance {
            get;
            set;
        }

        public double TotalCost {
            get;
            set;
        }

        public double TotalPay {
            get;
            set;
        }

        public double Budget {
            get;
            set;
        }

        public string Regions {
            get;
            set;
        }

        /// <summary>
        /// Each read parses Regions again, and each write replaces the whole string. Changing an
        /// element of the returned array does not alter Regions, so a changed array must be
        /// assigned back through this setter to be kept.
        /// </summary>
        [Column(null, ColumnKey.NONE, false, true, IsColumn = false)]
        public int[] RegionsArray {
            get {
                return MyJson.Deserialize<int[]>(Regions);
            }
            set {
                Regions = MyJson.SerializeObject(value);
            }
        }

        public string ExcludeIps {
            get;
            set;
        }

        /// <summary>
        /// Works the same way as RegionsArray, but over ExcludeIps as a string array. A change
        /// counts only when the array is assigned back.
        /// </summary>
        [Column(null, ColumnKey.NONE, false, true, IsColumn = false)]
        public string[] ExcludeIpsArray {
            get {
                return MyJson.Deserialize<string[]>(ExcludeIps);
            }
            set {
                ExcludeIps = MyJson.SerializeObject(value);
            }
        }

        public string domains {
            get;
            set;
        }

        /// <summary>
        /// Wraps the lower-case domains string in the same JSON way. Its odd casing must be kept as
        /// written wherever the name is used.
        /// </summary>
        [Column(null, ColumnKey.NONE, false, true, IsColumn = false)]
        public string[] domainsArray
        {
            get
            {
                return MyJson.Deserialize<string[]>(domains);
            }
            set
            {
                domains = MyJson.SerializeObject(value);
            }
        }

        public string Stores { get; set; }

        /// <summary>
        /// Exposes the Stores JSON as a province-to-store tree (see AccountStores). A store added
        /// to the returned object does not change Stores until the whole object is assigned back.
        /// </summary>
        [Column(null, ColumnKey.NONE, false, true, IsColumn = false)]
        public AccountStores AccountStores
        {
            get
            {
                return MyJson.Deserialize<AccountStores>(Stores);
            }
            set
            {
                Stores = MyJson.SerializeObject(value);
            }
        }

        public DateTime CreateTime {
            get;
            set;
        }

        public DateTime UpdateTime {
            get;
            set;
        }

        public long DailyPriceModTimes {
            get;
            set;
        }

        /// <summary>
        /// These backup fields have the same types as Tag, Budget, Regions and ExcludeIps. The two
        /// array views below decode RegionsBackup and ExcludeIpsBackup in the same way as the
        /// current values.
        /// </summary>
        public OnlineType TagBackup
        {
            get;
            set;
        }

        public double BudgetBackup
        {
            get;
            set;
        }

        public string RegionsBackup
        {
            get;
            set;
        }

        [Column(null, ColumnKey.NONE, false, true, IsColumn = false)]
        public int[] RegionsBackupArray
        {
            get
            {
                return MyJson.Deserialize<int[]>(RegionsBackup);
            }
            set
            {
                RegionsBackup = MyJson.SerializeObject(value);
            }
        }

        public string ExcludeIpsBackup
        {
            get;
            set;
        }

        [Column(null, ColumnKey.NONE, false, true, IsColumn = false)]
        public string[] ExcludeIpsBackupArray
        {
            get
            {
                return MyJson.Deserialize<string[]>(ExcludeIpsBackup);
            }
            set
            {
                ExcludeIpsBackup = MyJson.SerializeObject(value);
            }
        }

        /// <summary>
        /// The R-prefixed values are report figures that cover the RBeginDate to REndDate range for
        /// the device in RDevice.
        /// </summary>
        public double RCost { get; set; }

        public double RCpc { get; set; }

        public long RClick { get; set; }

        public double RCtr { get; set; }

        public double RAvgRank { get; set; }

        public double RKeyCount { get; set; }

        public double RTs { get; set; }

        public long RImpression { get; set; }

        public DateTime RBeginDate { get; set; }

        public DateTime REndDate { get; set; }

        public ReportDevice RDevice { get; set; }

        public string Company { get; set; }

        public string SmallAccount { get; set; }

        /// <summary>
        /// These are daily cost amounts for the current day and the two days before it, stamped by
        /// CostUpdateTime.
        /// </summary>
        public double CostCurrent { get; set; }
        public double CostYestoday { get; set; }
        public double CostBeforeYesterday { get; set; }
        public DateTime CostUpdateTime { get; set; }
    }
}
