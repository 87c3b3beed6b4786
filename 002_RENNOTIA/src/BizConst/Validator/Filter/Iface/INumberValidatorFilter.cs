/*
 * Declares a generic check over a value of type T that also receives a caller-supplied list of
 * error strings.
 */
using System.Collections.Generic;

using RENNOTIA.BizConstants.validator.constants;
namespace RENNOTIA.BizConst.Validator.Filter.Iface
{
    /// <summary>
    ///清洗NUMBER下的类型要使用的接口
    /// </summary>
    public interface INumberValidatorFilter<T>
    {
        void match(T num, List<string> errorList);
    }
}
