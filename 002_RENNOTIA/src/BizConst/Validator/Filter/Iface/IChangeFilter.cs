/*
 * Declares a single operation that takes one string and returns another string as its result.
 */
using System.Web;
using RENNOTIA.BizConstants.validator.constants;

namespace RENNOTIA.BizConst.Validator.Filter.Iface
{
    /// <summary>
    /// 一些全角数字和半角数字的相互转换。。主要为关键词添加在特定的地方修改。添加前必须使用STRING检查过滤字符。
	/// 数字都需要加1退1操作
    /// </summary>
    public interface IChangeFilter
    {
        string change(string str);
    }
}
