/*
 * Carries a progress or result report for an asynchronous operation: an exception, a total and a
 * current count, a state value and a free tag object. Nothing here computes or checks these
 * values. Whoever raises the callback sets them, for example Totality 200 and CurrentNumber 50 for
 * a run a quarter done.
 */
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
        /// Succeed, Failure and Active take the implicit values 0, 1 and 2, so a new model, whose
        /// State is the enum's default 0, reads as Succeed until it is set. Only these three
        /// members carry a Description.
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
            Active,
        /// <summary>
        /// The rest are numbered explicitly from 3 to 66 in one unbroken run, so no two members
        /// share a value, even where names differ only by case or spelling.
        /// </summary>
        PrepareInsert = 3,
        SuccessAll = 4,
        ExceptionAll = 5,
        Start = 6,
        Success = 7,
        Fail = 8,
        Exec = 9,
        StartExecute = 10,
        Doing = 11,
        Compeleted = 12,
        Error = 13,
        Run = 14,
        Completed = 15,
        Begin = 16,
        End = 17,
        Runing = 18,
        Finish = 19,
        Rollback = 20,
        Warning = 21,
        Successed = 22,
        Failced = 23,
        Exception = 24,
        BEGIN = 25,
        END = 26,
        ERROR = 27,
        Ongoing = 28,
        Successful = 29,
        Failed = 30,
        START = 31,
        OK = 32,
        开始 = 33,
        成功 = 34,
        失败 = 35,
        Started = 36,
        Starting = 37,
        Finished = 38,
        Processing = 39,
        Complete = 40,
        Thrown = 41,
        正在计算 = 42,
        计算已完成 = 43,
        计算异常 = 44,
        StopSuccess = 45,
        StopError = 46,
        Commit = 47,
        StartNew = 48,
        RollBack = 49,
        Running = 50,
        开始统计 = 51,
        完成 = 52,
        出现错误 = 53,
        Faild = 54,
        PartSuccess = 55,
        Progress = 56,
        Inserting = 57,
        Succ = 58,
        Busy = 59,
        AdvertiseingBusiness = 60,
        Normal = 61,
        ing = 62,
        end = 63,
        COMPLETED = 64,
        Open = 65,
        SUCCESS = 66
    }
    }
}
