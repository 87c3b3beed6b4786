/*
 * Carries one pending edit to plan settings. Type names the setting being changed, and Value holds
 * a single untyped value. The remaining members hold the list- or array-shaped data that some
 * settings need: schedules, schedule price factors, regions, mobile price rate, negative and exact
 * negative words, budget offline times and stores. It also holds a list of plans and one
 * AccountStores value.
 */
using System;
using System.Collections.Generic;

using RENNOTIA.Model.Entity;

namespace RENNOTIA.Model.Common
{
    public class PlanUpdateValue
    {

        /// <summary>
        /// The constructor creates empty lists for all five list members, so none of them is null
        /// on a new instance. Regions, NegativeWords and ExactNegativeWords are arrays and start as
        /// null.
        /// </summary>
        public PlanUpdateValue()
        {
            this.Schedules = new List<MPlan.MSchedule>();//新的列表
            this.SchedulePriceFactors = new List<MPlan.MSchedulePriceFactors>();//新的列表
            this.BudgetOfflineTime = new List<MPlan.MOfflineTime>();
            this.Stores = new List<PlanStore>();
            this.SelectedPlans = new List<MPlan>();
        }
        public EType Type { get; set; }
        public object Value { get; set; }
        public List<MPlan.MSchedule> Schedules { get; set; }
        public List<MPlan.MSchedulePriceFactors> SchedulePriceFactors { get; set; }
        public int[] Regions { get; set; }
        public double MobilePriceRate { get; set; }
        /// <summary>
        /// NegativeWords and ExactNegativeWords are separate arrays, but the enum has only one
        /// NegativeWords member covering both.
        /// </summary>
        public string[] NegativeWords { get; set; }
        public string[] ExactNegativeWords { get; set; }
        /// <summary>
        /// 预算离线时间
        /// </summary>
        public List<MPlan.MOfflineTime> BudgetOfflineTime { get; set; }
        /// <summary>
        /// 是否使用账户地域
        /// </summary>
        public bool IsAccountRegions { get; set; }

        public List<MPlan> SelectedPlans { get; set; }

        /// <summary>
        /// Stores is a public field, unlike the properties around it. Store holds a single
        /// AccountStores value on its own.
        /// </summary>
        public List<PlanStore> Stores;

        public AccountStores Store { get; set; }

        /// <summary>
        /// Members take implicit values from 0 in declaration order: Name is 0, Budget 1, JoinUnion
        /// 6, Pause 8 and Store 10. Inserting or reordering a member changes every later number.
        /// </summary>
        public enum EType
        {
            /// <summary>
            /// 项目名称
            /// </summary>
            Name,
            /// <summary>
            /// 项目预算
            /// </summary>
            Budget,
            /// <summary>
            /// 项目投放时段
            /// </summary>
            Schedule,
            /// <summary>
            /// 项目时段出价比例
            /// </summary>
            SchedulePriceFactors,
            /// <summary>
            /// 项目投放地域
            /// </summary>
            Regions,
            /// <summary>
            /// 手机折扣率
            /// </summary>
            MobilePriceRate,
            JoinUnion,
            /// <summary>
            /// 项目否词
            /// </summary>
            NegativeWords,
            /// <summary>
            /// 项目暂停
            /// </summary>
            Pause,
            /// <summary>
            /// 预算掉线时间
            /// </summary>
            BudgetOfflineTime,

            /// <summary>
            /// 通投投放门店
            /// </summary>
            Store
        }
    }
}
