using System.Collections.Generic;

namespace RENNOTIA.Model
{
    /// <summary>
    /// 格式校验
    /// </summary>
    public interface IFormatValidate
    {
        /// <summary>
        /// 新增校验
        /// </summary>
        bool InsertValidate(ref List<string> errMsg);

        /// <summary>
        /// 修改校验
        /// </summary>
        bool UpdateValidate(ref List<string> errMsg);
    }
}
