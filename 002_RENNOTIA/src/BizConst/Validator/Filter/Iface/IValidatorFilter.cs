/*
 * Declares a check over one string that also receives a caller-supplied list of error strings, and
 * returns nothing.
 */
using System.Collections.Generic;
using System.Web;
using RENNOTIA.BizConstants.validator.constants;

namespace RENNOTIA.BizConst.Validator.Filter.Iface
{
    /// <summary>
    /// 清洗字符串STRING中要使用的接口
    /// </summary>
    public interface IValidatorFilter
    {
        void match(string str, List<string> errorList);
    }
}
