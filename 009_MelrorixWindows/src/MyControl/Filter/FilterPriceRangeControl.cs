/*
 * Price-range filter with low and high price boxes, plus two check boxes for group and keyword
 * price that are checked by default. Both TextChanged handlers share ValidatePrice and keep the
 * last accepted text in a backup field, so an edit that breaks the rules is undone at once. The
 * properties read and write the inner controls' Text and Checked values directly.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Text.RegularExpressions;

namespace Melrorix.Windows.MyControl.Filter
{
    public partial class FilterPriceRangeControl : UserControl
    {

        int maxPriceBits = 20;

        /// <summary>
        /// Only digits and dots pass here; how many dots, and how many digits follow one, is
        /// checked in ValidatePrice.
        /// </summary>
        Regex regPrice = new Regex(@"^[.0-9]+$");

        public FilterPriceRangeControl()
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

        public bool UseGroupPrice
        {
            get { return cbUseGroupPrice.Checked; }
            set { cbUseGroupPrice.Checked = value; }
        }

        public bool UseKeywordPrice
        {
            get { return cbUseKeywordPrice.Checked; }
            set { cbUseKeywordPrice.Checked = value; }
        }
        #endregion

        #region 事件

        private void tbLowPrice_TextChanged(object sender, EventArgs e)
        {
            // Saving the caret first lets it be restored after the Text assignment below.
            int selectionStart = tbLowPrice.SelectionStart;
            if (ValidatePrice(tbLowPrice.Text))
            {
                // The backup only ever holds text that passed validation, so writing it back
                // always leaves a valid value.
                lowPriceBackup = tbLowPrice.Text;
            }
            tbLowPrice.Text = lowPriceBackup;
            tbLowPrice.SelectionStart = selectionStart;
        }

        #endregion

        /// <summary>
        /// Both start empty, which ValidatePrice accepts.
        /// </summary>
        string lowPriceBackup = string.Empty;
        string highPriceBackup = string.Empty;

        /// <summary>
        /// 验证价格
        /// </summary>
        private bool ValidatePrice(string price)
        {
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
                // Digits after the point may be absent, so "3." is accepted while typing, but
                // "3.141" fails.
                if (!string.IsNullOrEmpty(parts[1]))//小数点后两位，可以为空
                {
                    if (parts[1].Length > 2) return false;
                }
                if (parts.Length > 2) return false; //多于一个小数点    
            }
            // The length limit counts every character, the point included.
            if (price.Length > maxPriceBits) return false;
            return true;
        }

        public string ConvertPrice(string price)
        {
            // Empty input is returned as it is.
            if (price == string.Empty)
            {
                return price;
            }
            // Examples: ".5" becomes "0.5", "7." becomes "7.0", and a lone "." becomes empty.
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

        private void tbHighPrice_TextChanged(object sender, EventArgs e)
        {
            // This mirrors the low-price handler, using its own backup field so the two boxes
            // never share rejected state.
            int selectionStart = tbHighPrice.SelectionStart;
            if (ValidatePrice(tbHighPrice.Text))
            {
                highPriceBackup = tbHighPrice.Text;
            }
            tbHighPrice.Text = highPriceBackup;
            tbHighPrice.SelectionStart = selectionStart;
        }

    }
}
