using System;

namespace Melrorix.StartUp.Core.Monitor.DTO
{
    /// <summary>
    /// 无日志上报数据模型
    /// </summary>
    [Serializable]
    public class UploadNoLogDTO
    {
        /// <summary>
        /// 身份验证的Token
        /// </summary>
        public string Token { get; set; }

        /// <summary>
        /// 原因编码（1.未启动本控制台程序 2.该账户无权限使用本控制台程序 3.没有需要收集上报的日志 4. 其他）
        /// </summary>
        public int Reason { get; set; }
    }
}
