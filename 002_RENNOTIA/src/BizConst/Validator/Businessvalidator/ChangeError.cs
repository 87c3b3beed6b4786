using System.Collections.Generic;

namespace RENNOTIA.BizConst.Validator.Businessvalidator
{
    ///<summary>
    /// 把校验器返回的错误、警告信息转换为错误代码：代码 = 组号 * 100 + 信息序号。
    ///</summary>
    public class ChangeError
    {
        /// <summary>
        /// 校验信息，按序号排列（序号从1开始）。
        /// </summary>
        public static readonly string[] Messages =
        {
            BusinessValidator.EMPTY,
            BusinessValidator.TOO_LONG,
            BusinessValidator.TOO_SHORT,
            BusinessValidator.ILLEGAL_CHAR,
            BusinessValidator.NOT_NUMBER,
            BusinessValidator.OUT_OF_RANGE,
            BusinessValidator.ILLEGAL_URL,
            BusinessValidator.NOT_ALLOWED,
        };

        public static void changeErrorList2ErrorCode(List<string> errorList, List<string> warnList, HashSet<int> errorCodeSet, int group)
        {
            foreach (List<string> list in new[] { errorList, warnList })
            {
                if (list == null)
                {
                    continue;
                }
                foreach (string message in list)
                {
                    errorCodeSet.Add(group * 100 + System.Array.IndexOf(Messages, message) + 1);
                }
            }
        }
    }
}
