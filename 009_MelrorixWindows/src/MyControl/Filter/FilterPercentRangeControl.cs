/*
 * Stops the two percent boxes from holding anything but plain decimal input while the user types.
 * Each TextChanged handler checks the new text with ValidatePrice. Accepted text is kept in that
 * box's backup field. Rejected text is replaced by the backup, so the box snaps back to its last
 * good value. ConvertPrice is separate and pads a bare decimal point.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Text.RegularExpressions;

namespace Melrorix.Windows.MyControl.Filter
{
    public partial class FilterPercentRangeControl : UserControl
    {

        /// <summary>
        /// Length limit in characters, with the decimal point counted, so a 21-character entry is
        /// rejected.
        /// </summary>
        int maxPriceBits = 20;

        /// <summary>
        /// Allows digits and dots only, so a minus sign, space or letter fails; the number of dots
        /// is checked later.
        /// </summary>
        Regex regPrice = new Regex(@"^[.0-9]+$");

        public FilterPercentRangeControl()
        {
            InitializeComponent();
        }

        #region 公有属性
        public string LowPrice
        {
            get { return tbLowPrice.Text; }
            set { tbLowPrice.Text = value; }
        }

        public string HighPrice
        {
            get { return tbHighPrice.Text; }
            set { tbHighPrice.Text = value; }
        }
        #endregion

        #region 公有方法
        /// <summary>
        /// 转换价格显示
        /// </summary>
        /// <param name="price">价格</param>
        /// <returns>返回价格字符串</returns>
        public string ConvertPrice(string price)
        {
            // Pads a lone point: ".5" becomes "0.5", "5." becomes "5.0" and "." alone becomes
            // empty, while "12.5" comes back unchanged.
            if (price.Contains("."))
            {
                string[] parts = price.Split('.');
                if (string.IsNullOrEmpty(parts[0]) && string.IsNullOrEmpty(parts[1]))
                {
                    price = string.Empty;
                }
                else if (string.IsNullOrEmpty(parts[0]))
                {
                    price = "0" + price;
                }
                else if (string.IsNullOrEmpty(parts[1]))
                {
                    price = price + "0";
                }
            }
            return price;
        }
        #endregion

        #region 私有属性
        /// <summary>
        /// 验证价格
        /// </summary>
        private bool ValidatePrice(string price)
        {
            // Empty text counts as valid so the user can clear the box.
            if (string.IsNullOrEmpty(price))
            {
                return true;
            }
            if (!regPrice.IsMatch(price))
            {
                return false;
            }
            if (price.Contains("."))
            {
                string[] parts = price.Split('.');
                if (!string.IsNullOrEmpty(parts[1]))//小数点后两位，可以为空
                {
                    if (parts[1].Length > 2) return false;
                }
                // "12.345" fails for its three decimal places, and "1.2.3" fails because the split
                // gives three parts.
                if (parts.Length > 2) return false; //多于一个小数点    
            }
            if (price.Length > maxPriceBits) return false;
            return true;
        }

        /// <summary>
        /// These hold the last text each box accepted, starting empty; the handlers write them back
        /// when new input fails.
        /// </summary>
        string lowPriceBackup = string.Empty;
        string highPriceBackup = string.Empty;
        #endregion

        #region 事件

        private void tbLowPrice_TextChanged(object sender, EventArgs e)
        {
            // The caret is read before Text is reassigned and put back afterwards, so the cursor
            // is not moved by the reassignment.
            int selectionStart = tbLowPrice.SelectionStart;
            if (ValidatePrice(tbLowPrice.Text))
            {
                lowPriceBackup = tbLowPrice.Text;
            }
            tbLowPrice.Text = lowPriceBackup;
            tbLowPrice.SelectionStart = selectionStart;
        }

        private void tbHighPrice_TextChanged(object sender, EventArgs e)
        {
            int selectionStart = tbHighPrice.SelectionStart;
            if (ValidatePrice(tbHighPrice.Text))
            {
                highPriceBackup = tbHighPrice.Text;
            }
            tbHighPrice.Text = highPriceBackup;
            tbHighPrice.SelectionStart = selectionStart;
        }
        #endregion

    }
}
