namespace RENNOTIA.Common
{
    /// <summary>
    /// 导入数据的校验
    /// </summary>
    public class MyImportValidate
    {
        /// <summary>
        /// value的字节数（Encoding.Default）不超过maxLength时为真
        /// </summary>
        public bool MyLengthValidate(string value, int maxLength)
        {
            return System.Text.Encoding.Default.GetByteCount(value ?? "") <= maxLength;
        }

        /// <summary>
        /// value在min到max之间（含两端）时为真
        /// </summary>
        public bool MyValueRangeValidate(double value, double min, double max)
        {
            return value >= min && value <= max;
        }
    }
}
