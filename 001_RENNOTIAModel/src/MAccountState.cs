/*
 * Pairs an account ID with its ad type; the parameterless constructor leaves AccountID at 0 and
 * AdType at the enum's default value, so callers set both properties afterwards.
 */
using System;

namespace RENNOTIA.Model
{
    public class MAccountState
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public MAccountState()
        {

        }

        public MAccountState(long accountID , MelrorixAdTypes adType)
        {
            this.AccountID = accountID;
            this.AdType = adType;
        }

        /// <summary>
        /// 账户Id
        /// </summary>
        public Int64 AccountID { get; set; }

        /// <summary>
        /// 推广类型
        /// </summary>
        public MelrorixAdTypes AdType { get; set; }
    }
}
