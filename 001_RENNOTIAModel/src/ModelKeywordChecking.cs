namespace RENNOTIA.Model
{
    /// <summary>
    /// Outcome of checking one keyword for a plan and group. IsTrue is derived from ErrorReason
    /// alone.
    /// </summary>
    public class ModelKeywordChecking
    {
        /// <summary>
        /// 计划编号
        /// </summary>
        public long PlanID { get; set; }

        /// <summary>
        /// 计划uuid
        /// </summary>
        public string PlanUuid { get; set; }

        /// <summary>
        /// 组编号
        /// </summary>
        public long GroupID { get; set; }

        /// <summary>
        /// 组uuid
        /// </summary>
        public string GroupUuid { get; set; }

        /// <summary>
        /// 计划名称
        /// </summary>
        public string PlanName { get; set; }

        /// <summary>
        /// 组名称
        /// </summary>
        public string GroupName { get; set; }

        /// <summary>
        /// 关键词
        /// </summary>
        public string Keyword { get; set; }

        /// <summary>
        /// 错误原因
        /// </summary>
        public Error ErrorReason { get; set; }

        /// <summary>
        /// 是否正确
        /// </summary>
        public bool IsTrue
        {
            get
            {
                return this.ErrorReason == Error.Succeed;
            }
        }

        public enum Error
        {
            /// <summary>
            /// Keep this at 0. An entry whose ErrorReason is never assigned defaults to this value
            /// and reports IsTrue.
            /// </summary>
            Succeed = 0,
            PlanIsNull = 1,
            PlanLengthError = 2,
            GroupIsNull = 3,
            GroupLengthError = 4,
            CpcIsNull = 5,
            CpcExists = 6,
            PriceError = 7,
            CpcNotExists = 8
        }
    }
}
