using System.Collections.Generic;

namespace RENNOTIA.Model
{
    /// <summary>
    /// Result of a keyword import check. Every list starts empty, never null, so callers can add
    /// items without checking.
    /// </summary>
    public class ModelKeywordCheckings
    {
        public ModelKeywordCheckings()
        {
            Keywords = new List<ModelKeywordChecking>();
            Errors = new List<ModelKeywordChecking>();
            KeyList = new List<Entity.KeyWord>();
        }

        /// <summary>
        /// Rows checked from the input, whatever their outcome.
        /// </summary>
        public List<ModelKeywordChecking> Keywords { get; set; }

        /// <summary>
        /// 提供给ViewModelCenter使用，避免二次查询Cpc
        /// </summary>
        public List<Entity.KeyWord> KeyList { get; set; }

        /// <summary>
        /// Rows that failed a check, kept apart from Keywords so they can be reported.
        /// </summary>
        public List<ModelKeywordChecking> Errors { get; set; }
    }
    
    /// <summary>
    /// One checked input row. The names are as typed in the input, and the IDs and UUIDs hold what
    /// the check resolved.
    /// </summary>
    public class ModelKeywordChecking
    {
        /// <summary>
        /// PlanIsNull is pinned to 1, and each later member counts up from the one before it, so
        /// adding a member in the middle shifts the numbers of those below it.
        /// </summary>
        public enum Error
        {
            /// <summary>
            /// 0 is the default, so a new row counts as passed until a reason is set.
            /// </summary>
            Succeed = 0,

            /// <summary>
            /// 计划ID 为空
            /// </summary>
            PlanIsNull = 1,

            /// <summary>
            /// 计划 长度不正确
            /// </summary>
            PlanLengthError,

            /// <summary>
            /// 组ID 为空
            /// </summary>
            GroupIsNull,


            /// <summary>
            /// 组  长度不正确
            /// </summary>
            GroupLengthError,


            /// <summary>
            /// keyword 为空
            /// </summary>
            CpcIsNull,

            /// <summary>
            /// keyword 已存在
            /// </summary>
            CpcExists,

            
            /// <summary>
            /// Price did not pass the check.
            /// </summary>
            PriceError,


            /// <summary>
            /// 关键词不存在
            /// </summary>
            CpcNotExists,
        }

        /// <summary>
        /// 计划ID
        /// </summary>
        public long PlanID { get; set; }

        /// <summary>
        /// 计划UUID
        /// </summary>
        public string PlanUuid { get; set; }

        /// <summary>
        /// 组ID
        /// </summary>
        public long GroupID { get; set; }

        /// <summary>
        /// 组UUID
        /// </summary>
        public string GroupUuid { get; set; }

        public string PlanName { get; set; }

        public string GroupName { get; set; }

        public string Keyword { get; set; }


        public Error ErrorReason { get; set; }

        /// <summary>
        /// True only when no error reason has been set.
        /// </summary>
        public bool IsTrue { get { return this.ErrorReason == Error.Succeed; } }
    }
}
