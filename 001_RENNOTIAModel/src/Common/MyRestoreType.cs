/*
 * Current and Total are set once in the constructor. Their setters are private, so code outside
 * the class cannot change them afterwards.
 */
namespace RENNOTIA.Model.Common
{
    public class MyRestoreType
    {
        public MyRestoreType(int current, int total)
        {
            this.Current = current;
            this.Total = total;
        }

        /// <summary>
        /// 当前进度
        /// </summary>
        public int Current { get; private set; }

        /// <summary>
        /// 总进度
        /// </summary>
        public int Total { get; private set; }
    }
}
