/*
 * Pairs a field selector, Type, with a new Value so that one object can describe a single change
 * to an extra idea. Value is typed object, so nothing here checks that it fits the chosen Type.
 */
using System;

namespace RENNOTIA.Model.Common
{
    /// <summary>
    /// 更新参数
    /// </summary>
    public class ExtraideaUpdateValue
    {
        /// <summary>
        /// Subchain1 to Subchain5 each have separate Name and Url members, so changing one link's
        /// name and address takes two updates. PicUrl covers the picture address.
        /// </summary>
        public enum EType
        {
            /// <summary>
            /// 暂停
            /// </summary>
            Pause,
            /// <summary>
            /// 推广链接状态
            /// </summary>
            SubchainStatus,
            /// <summary>
            /// 图片操作状态
            /// </summary>
            PicStatus,
            /// <summary>
            /// 设备
            /// </summary>
            DeviceType,

            Validity,

            CpcPlanName,
            GroupName,
            Subchain1Name,
            Subchain1Url,
            Subchain2Name,
            Subchain2Url,
            Subchain3Name,
            Subchain3Url,
            Subchain4Name,
            Subchain4Url,
            Subchain5Name,
            Subchain5Url,
            PicUrl
        }
        public EType Type
        {
            get;
            set;
        }
        public object Value
        {
            get;
            set;
        }
    }
}
