using System.Collections.Generic;
using Newtonsoft.Json;
using Melrorix.Framework.Database;
using RENNOTIA.Common;

namespace RENNOTIA.Model.Entity
{
    /// <summary>
    /// 推广计划实体
    /// </summary>
    [Table("Plan")]
    public class PlanEntity : BaseEntity,IMaterialEntity, IEntity
    {
        /// <summary>
        /// Win客户端生成,用于本地,表里面创建唯一索引
        /// </summary>
        [Column("Planuuid", ColumnKey.Unique, true)]
        public string UUID { set; get; }
        /// <summary>
        /// 计划ID
        /// </summary>
        [Column("CpcPlanId")]
        public long Id { set; get; }
        /// <summary>
        /// An alias for Id that is not a column, so that both names read and write the same value,
        /// which is stored in CpcPlanId.
        /// </summary>
        [Column(IsColumn = false)]
        public long CpcPlanId { set { Id = value; } get { return Id; } }
        /// <summary>
        /// 计划名
        /// </summary>
        [Column("CpcPlanName")]
        public string Name { set; get; }
        /// <summary>
        /// An alias for Name that is not a column, so that both names stay in step.
        /// </summary>
        [Column(IsColumn = false)]
        public string CpcPlanName { set { Name = value; } get { return Name; } }
        /// <summary>
        /// 账户UUID
        /// </summary>
        public string Accountuuid { set; get; }
        /// <summary>
        /// 账户Id
        /// </summary>
        public long AccountID { set; get; }
        /// <summary>
        /// 本地新建物料
        /// </summary>
        public int IsNew { get; set; }
        /// <summary>
        /// 本地错误标志
        /// </summary>
        public MelrorixEnum.ErrorCode LocalState { set; get; }
        /// <summary>
        /// 在线状态
        /// </summary>
        public MelrorixEnum.OnlineType Tag { set; get; }
        /// <summary>
        /// 重复标志(上传的本地分组之间是否相同)
        /// </summary>
        public int RepeatTag { set; get; }
        /// <summary>
        /// 预算修改Tag
        /// </summary>
        public MelrorixEnum.ColumnState BudgetTag { get; set; }
        /// <summary>
        /// 排除ip修改Tag
        /// </summary>
        public MelrorixEnum.ColumnState ExcludeIpsTag { get; set; }
        /// <summary>
        /// 地域修改Tag
        /// </summary>
        public MelrorixEnum.ColumnState RegionsTag { get; set; }
        /// <summary>
        /// 否定词修改Tag
        /// </summary>
        public MelrorixEnum.ColumnState NegativeWordsTag { get; set; }
        /// <summary>
        /// 精确否定词修改Tag
        /// </summary>
        public MelrorixEnum.ColumnState ExactNegativeWordsTag { get; set; }
        /// <summary>
        /// 展现概率修改Tag
        /// </summary>
        public MelrorixEnum.ColumnState ShowProbTag { get; set; }
        /// <summary>
        /// 暂停修改Tag
        /// </summary>
        public MelrorixEnum.ColumnState PauseTag { get; set; }
        /// <summary>
        /// 加入联盟修改Tag
        /// </summary>
        public MelrorixEnum.ColumnState JoinUnionTag { get; set; }
        /// <summary>
        /// 计划名修改Tag
        /// </summary>
        public MelrorixEnum.ColumnState CpcPlanNameTag { get; set; }
        /// <summary>
        /// 下线时间修改Tag
        /// </summary>
        public MelrorixEnum.ColumnState OfflineTimeTag { get; set; }
        /// <summary>
        /// 分时折扣时间修改Tag
        /// </summary>
        public MelrorixEnum.ColumnState ScheduleTag { get; set; }
        /// <summary>
        /// 高峰溢价时间修改Tag
        /// </summary>
        public MelrorixEnum.ColumnState SchedulePriceFactorsTag { get; set; }
        /// <summary>
        /// 推广目标修改Tag
        /// </summary>
        public MelrorixEnum.ColumnState StoreTag { get; set; }
        /// <summary>
        /// 计划类型修改Tag
        /// </summary>
        public MelrorixEnum.ColumnState PlanTypeTag { get; set; }

        /// <summary>
        /// 移动出价比例
        /// </summary>
        public double MobilePriceRate { get; set; }

        /// <summary>
        /// 移动出价比例Tag
        /// </summary>
        public MelrorixEnum.ColumnState MobilePriceRateTag { get; set; }
        /// <summary>
        /// 日预算
        /// </summary>
        public double Budget { set; get; }
        /// <summary>
        /// 计划类型
        /// </summary>
        public MelrorixEnum.PlanType PlanType { get; set; }
        /// <summary>
        /// 推广目标，当计划类型为商务任务和SKU兜底时，必填，赋值“其它”。Json string
        /// </summary>
        public string Store { set; get; }
        /// <summary>
        /// 关联的店铺数量
        /// </summary>
        public int StoreCount { get; set; }
        /// <summary>
        /// 展现概率
        /// </summary>
        public int ShowProb { set; get; }
        /// <summary>
        /// 暂停设置
        /// </summary>
        public bool Pause { set; get; }

        /// <summary>
        /// 加入联盟设置
        /// </summary>
        public bool JoinUnion { set; get; }
        /// <summary>
        /// 联盟出价比率 系统加上用户填的
        /// </summary>
        public double UntionPrice { get; set; }
        /// <summary>
        /// 基本信息状态(OK or Del)
        /// </summary>
        public MelrorixEnum.StatusAll Status { set; get; }
        /// <summary>
        /// 地域设置
        /// </summary>
        public string Regions { set; get; }
        /// <summary>
        /// 排除ip设置
        /// </summary>
        public string ExcludeIps { set; get; }
        /// <summary>
        /// 否定词
        /// </summary>
        public string NegativeWords { set; get; }
        /// <summary>
        /// 精确否定词
        /// </summary>
        public string ExactNegativeWords { set; get; }
        /// <summary>
        /// 下线时间设置
        /// </summary>
        public string OfflineTime { set; get; }
        /// <summary>
        /// 分时折扣时间设置
        /// </summary>
        public string Schedule { set; get; }
        /// <summary>
        /// 将计划设置为高峰溢价时段，如果客户不填，则传全部时段,此字段代表设备价格系数
        /// </summary>
        public string SchedulePriceFactors { get; set; }
        /// <summary>
        /// 是否使用账户地域
        /// </summary>
        public int IsAccountRegions { get; set; }
        /// <summary>
        /// 创建时间
        /// </summary>
        public System.DateTime CreateTime { set; get; }
        /// <summary>
        /// 修改时间
        /// </summary>
        public System.DateTime UpdateTime { set; get; }
        /// <summary>
        /// 报告数据-消费
        /// </summary>
        public double RCost { set; get; }
        /// <summary>
        /// 报告数据-点击均价
        /// </summary>
        public double RCpc { set; get; }
        /// <summary>
        /// 报告数据-点击
        /// </summary>
        public int RClick { set; get; }
        /// <summary>
        /// 报告数据-展现
        /// </summary>
        public int RImpression { set; get; }
        /// <summary>
        /// 报告数据-点击率
        /// </summary>
        public double RCtr { set; get; }
        /// <summary>
        /// 报告数据-平均排名
        /// </summary>
        public double RAvgRank { set; get; }
        /// <summary>
        /// 报告数据-有展现的关键词数
        /// </summary>
        public int RKeyCount { set; get; }
        /// <summary>
        /// 报告数据-咨询量
        /// </summary>
        public int RTs { set; get; }
        /// <summary>
        /// OnlineStatus备份
        /// </summary>
        public MelrorixEnum.OnlineType TagBackup { get; set; }
        /// <summary>
        /// Budget备份
        /// </summary>
        public double BudgetBackup { get; set; }
        /// <summary>
        /// Store备份
        /// </summary>
        public string StoreBackup { get; set; }
        /// <summary>
        /// ShowProb备份
        /// </summary>
        public int ShowProbBackup { get; set; }
        /// <summary>
        /// Pause备份
        /// </summary>
        public bool PauseBackup { get; set; }
        /// <summary>
        /// JoinUnion备份
        /// </summary>
        public bool JoinUnionBackup { get; set; }
        /// <summary>
        /// 地域修改前备份
        /// </summary>
        public string RegionsBackup { get; set; }
        /// <summary>
        /// 排除ip备份
        /// </summary>
        public string ExcludeIpsBackup { get; set; }
        /// <summary>
        /// 否定词备份
        /// </summary>
        public string NegativeWordsBackup { get; set; }
        /// <summary>
        /// 精确否定词备份
        /// </summary>
        public string ExactNegativeWordsBackup { get; set; }
        /// <summary>
        /// 计划名备份
        /// </summary>
        public string CpcPlanNameBackup { get; set; }
        /// <summary>
        /// 下线时间设置
        /// </summary>
        public string OfflineTimeBackup { get; set; }
        /// <summary>
        /// 分时折扣时间设置
        /// </summary>
        public string ScheduleBackup { get; set; }
        /// <summary>
        /// 高峰溢价的时间设置
        /// </summary>
        public string SchedulePriceFactorsBackup { get; set; }

        /// <summary>
        /// 移动出价比例备份
        /// </summary>
        public double MobilePriceRateBackup { get; set; }
        /// <summary>
        /// PlanType备份
        /// </summary>
        public MelrorixEnum.PlanType PlanTypeBackup { get; set; }
        /// <summary>
        /// 是否已经合并计划
        /// </summary>
        public bool IsMerged { get; set; }

        /// <summary>
        /// 地域
        /// </summary>
        [Column(IsColumn = false)]
        public int[] RegionsArray
        {
            // Regions is stored as a JSON int array. Each read parses it afresh, so changing an
            // element of the returned array does not change Regions. Assign the whole array to
            // save it.
            get { return MyJson.Deserialize<int[]>(Regions); }
            set { Regions = MyJson.SerializeObject(value); }
        }
        /// <summary>
        /// 排除IP
        /// </summary>
        [Column(IsColumn = false)]
        public string[] ExcludeIpsArray
        {
            // Each read returns a new array parsed from ExcludeIps. Edits only persist when the
            // array is reassigned.
            get { return MyJson.Deserialize<string[]>(ExcludeIps); }
            set { ExcludeIps = MyJson.SerializeObject(value); }
        }
        /// <summary>
        /// 否定词
        /// </summary>
        [Column(IsColumn = false)]
        public string[] NegativeWordsArray
        {
            // Same read and write rule as ExcludeIpsArray, applied to NegativeWords.
            get { return MyJson.Deserialize<string[]>(NegativeWords); }
            set { NegativeWords = MyJson.SerializeObject(value); }
        }
        /// <summary>
        /// 精确否定词
        /// </summary>
        [Column(IsColumn = false)]
        public string[] ExactNegativeWordsArray
        {
            // Same read and write rule as ExcludeIpsArray, applied to ExactNegativeWords.
            get { return MyJson.Deserialize<string[]>(ExactNegativeWords); }
            set { ExactNegativeWords = MyJson.SerializeObject(value); }
        }
        /// <summary>
        /// 下线时间设置
        /// </summary>
        [Column(IsColumn = false)]
        public List<MPlan.MOfflineTime> OfflineTimeArray
        {
            // Each read returns a new list, so call Add on it and then assign it back to
            // OfflineTimeArray, or the change is lost.
            get { return MyJson.Deserialize<List<MPlan.MOfflineTime>>(OfflineTime); }
            set { OfflineTime = MyJson.SerializeObject(value); }
        }
        /// <summary>
        /// 分时折扣时间设置
        /// </summary>
        [Column(IsColumn = false)]
        public List<MPlan.MSchedule> ScheduleArray
        {
            // Each read returns a new list parsed from Schedule. Reassign it to persist changes.
            get { return MyJson.Deserialize<List<MPlan.MSchedule>>(Schedule); }
            set { Schedule = MyJson.SerializeObject(value); }
        }

        /// <summary>
        /// 高峰溢价的时间设置
        /// </summary>
        [Column(IsColumn = false)]
        public List<MPlan.MSchedulePriceFactors> SchedulePriceFactorsArray
        {
            // Unlike the other arrays, this one goes through the MSchedulePriceFactors helpers,
            // not plain JSON, in both directions.
            get { return MPlan.MSchedulePriceFactors.GetSchedulePriceFactors(SchedulePriceFactors); }
            set { SchedulePriceFactors = MPlan.MSchedulePriceFactors.GetSchedulePriceFactorsStr(value); }
        }


        /// <summary>
        /// 地域
        /// </summary>
        [Column(IsColumn = false)]
        public int[] RegionsBackupArray
        {
            // The backup arrays follow the same parse-on-read and serialize-on-write rule as their
            // live counterparts. Comparing a live field with its backup is done on the stored
            // strings.
            get { return MyJson.Deserialize<int[]>(RegionsBackup); }
            set { RegionsBackup = MyJson.SerializeObject(value); }
        }
        /// <summary>
        /// 排除IP
        /// </summary>
        [Column(IsColumn = false)]
        public string[] ExcludeIpsBackupArray
        {
            // Each read returns a new array from ExcludeIpsBackup. Reassign it to persist changes.
            get { return MyJson.Deserialize<string[]>(ExcludeIpsBackup); }
            set { ExcludeIpsBackup = MyJson.SerializeObject(value); }
        }
        /// <summary>
        /// 否定词
        /// </summary>
        [Column(IsColumn = false)]
        public string[] NegativeWordsBackupArray
        {
            // Each read returns a new array from NegativeWordsBackup. Reassign it to persist
            // changes.
            get { return MyJson.Deserialize<string[]>(NegativeWordsBackup); }
            set { NegativeWordsBackup = MyJson.SerializeObject(value); }
        }
        /// <summary>
        /// 精确否定词
        /// </summary>
        [Column(IsColumn = false)]
        public string[] ExactNegativeWordsBackupArray
        {
            // Each read returns a new array from ExactNegativeWordsBackup. Reassign it to persist
            // changes.
            get { return MyJson.Deserialize<string[]>(ExactNegativeWordsBackup); }
            set { ExactNegativeWordsBackup = MyJson.SerializeObject(value); }
        }
        /// <summary>
        /// 下线时间设置
        /// </summary>
        [Column(IsColumn = false)]
        public List<MPlan.MOfflineTime> OfflineTimeBackupArray
        {
            // Each read returns a new list from OfflineTimeBackup. Reassign it to persist changes.
            get { return MyJson.Deserialize<List<MPlan.MOfflineTime>>(OfflineTimeBackup); }
            set { OfflineTimeBackup = MyJson.SerializeObject(value); }
        }
        /// <summary>
        /// 分时折扣时间设置
        /// </summary>
        [Column(IsColumn = false)]
        public List<MPlan.MSchedule> ScheduleBackupArray
        {
            // Each read returns a new list from ScheduleBackup. Reassign it to persist changes.
            get { return MyJson.Deserialize<List<MPlan.MSchedule>>(ScheduleBackup); }
            set { ScheduleBackup = MyJson.SerializeObject(value); }
        }
        /// <summary>
        /// 高峰溢价的时间设置
        /// </summary>
        [Column(IsColumn = false)]
        public List<MPlan.MSchedulePriceFactors> SchedulePriceFactorsBackupArray
        {
            // This uses the same helper pair as SchedulePriceFactorsArray, so the live and backup
            // strings share one format.
            get { return MPlan.MSchedulePriceFactors.GetSchedulePriceFactors(SchedulePriceFactorsBackup); }
            set { SchedulePriceFactorsBackup = MPlan.MSchedulePriceFactors.GetSchedulePriceFactorsStr(value); }
        }

        /// <summary>
        /// 推广目标Array
        /// </summary>
        [Column(IsColumn = false)]
        public List<PlanStore> StoreArray
        {
            // Store is JSON for a list of PlanStore. Each read returns a new list, and
            // PlanStore.Equals can be used to compare entries by store id and landing page.
            get { return MyJson.Deserialize<List<PlanStore>>(Store); }
            set { Store = MyJson.SerializeObject(value); }
        }

        /// <summary>
        /// 推广目标Backup
        /// </summary>
        [Column(IsColumn = false)]
        public List<PlanStore> StoreBackupArray
        {
            // Each read returns a new list from StoreBackup. Reassign it to persist changes.
            get { return MyJson.Deserialize<List<PlanStore>>(StoreBackup); }
            set { StoreBackup = MyJson.SerializeObject(value); }
        }
    }
}
