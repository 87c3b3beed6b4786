using System;
using System.ComponentModel;
using System.Xml.Serialization;

namespace RENNOTIA.Model
{
    /// <summary>
    /// 异步回调的基础类
    /// </summary>
    public class MyAsyncCallbackModel
    {
        /// <summary>
        /// Stays null unless the operation sets it.
        /// </summary>
        public Exception Exception { get; set; }

        /// <summary>
        /// 总数
        /// </summary>
        public int Totality { get; set; }

        /// <summary>
        /// 当前数
        /// </summary>
        public int CurrentNumber { get; set; }

        /// <summary>
        /// 状态
        /// </summary>
        public StateType State { get; set; }

        /// <summary>
        /// 附加值
        /// </summary>
        public object Tag { get; set; }

        /// <summary>
        /// Active marks an operation still in progress; the Description text is what gets shown for
        /// each state.
        /// </summary>
        public enum StateType
        {
            /// <summary>
            /// 成功
            /// </summary>
            [Description("成功")]
            Succeed,
            /// <summary>
            /// 失败
            /// </summary>
            [Description("失败")]
            Failure,
            /// <summary>
            /// 中
            /// </summary>
            [Description("中")]
            Active
        }
    }
}
