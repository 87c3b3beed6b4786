using System;

namespace RENNOTIA.Model.Common
{
    /// <summary>
    /// 更新参数
    /// </summary>
    public class IdeaUpdateValue
    {
        /// <summary>
        /// Each member names one idea field for a bulk edit. Members take their numbers from their
        /// position.
        /// </summary>
        public enum EType
        {
            /// <summary>
            /// 创意标题
            /// </summary>
            Title,
            /// <summary>
            /// 创意描述1
            /// </summary>
            Des1,
            /// <summary>
            /// 创意描述2
            /// </summary>
            Des2,
            /// <summary>
            /// PC展示URL
            /// </summary>
            ShowUrl,
            /// <summary>
            /// PC访问URL
            /// </summary>
            VisitUrl,
            /// <summary>
            /// Mobile展示URL
            /// </summary>
            MobileShowUrl,
            /// <summary>
            /// Mobile访问URL
            /// </summary>
            MobileVisitUrl,

            /// <summary>
            /// 暂停状态
            /// </summary>
            Pause,

            /// <summary>
            /// preference设置
            /// </summary>
            Preference,
        }
        public EType Type
        {
            get;
            set;
        }

        /// <summary>
        /// Value is untyped. What it holds depends on Type.
        /// </summary>
        public object Value
        {
            get;
            set;
        }
    }
}
