using System;
using System.Web;

namespace RENNOTIA.Model
{
    /// <summary>
    /// 失败事件参数，将上传失败的信息返回给用户
    /// </summary>
    public class RuntimeFailedEventArgs : EventArgs
    {
        /// <summary>
        /// 定向方向
        /// </summary>
        public string CpcType { get; set; }

        /// <summary>
        /// 错误消息
        /// </summary>
        public string ErrMessage { get; set; }
    }
}
