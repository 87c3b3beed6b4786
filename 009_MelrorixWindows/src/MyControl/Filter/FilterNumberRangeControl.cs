/*
 * Offers a low/high pair of text boxes for a numeric range filter, and rejects any edit that
 * breaks a per-column format. Each TextChanged handler checks the new text with ValidatePrice,
 * which picks integer or two-decimal rules from ColumnName. If the text fails, the handler puts
 * back the last accepted text. ColumnName must be set before either box gets non-empty text.
 */
using System;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace Melrorix.Windows.MyControl.Filter
{
    public partial class FilterNumberRangeControl : UserControl
    {
        /// <summary>
        /// Maximum accepted text length in characters, applied to every column.
        /// </summary>
        int maxPriceBits = 20;
        Regex regIntegarPrice = new Regex(@"^[0-9]+$");
        /// <summary>
        /// Accepts digits and dots in any order; ValidatePrice limits the dots and decimals
        /// separately.
        /// </summary>
        Regex regFloatPrice = new Regex(@"^[.0-9]+$");

        /// <summary>
        /// Last text that passed validation for each box; an invalid edit is replaced with it.
        /// </summary>
        string lowPriceBackup = string.Empty;
        string highPriceBackup = string.Empty;

        public FilterNumberRangeControl()
        {

            InitializeComponent();
        }
        public string ColumnName { get; set; }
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

        private void tbLowPrice_TextChanged(object sender, EventArgs e)
        {
            // The caret is captured first because assigning Text moves it; restoring it keeps the
            // cursor where the user was typing.
            int selectStart = tbLowPrice.SelectionStart;
            if (ValidatePrice(tbLowPrice.Text))
            {
                lowPriceBackup = tbLowPrice.Text;
            }
            // Setting LowPrice also raises this event, so values assigned in code are validated
            // and reverted too.
            tbLowPrice.Text = lowPriceBackup;
            tbLowPrice.SelectionStart = selectStart;
        }

        private void tbHighPrice_TextChanged(object sender, EventArgs e)
        {
            int selectStart = tbHighPrice.SelectionStart;
            if (ValidatePrice(tbHighPrice.Text))
            {
                highPriceBackup = tbHighPrice.Text;
            }
            tbHighPrice.Text = highPriceBackup;
            tbHighPrice.SelectionStart = selectStart;
        }

        /// <summary>
        /// Only the first two dot-separated parts are checked: "." becomes empty, ".5" becomes
        /// "0.5", "5." becomes "5.0", and "5.25" is left as it is.
        /// </summary>
        public string ConvertPrice(string price)
        {
            if (price.Contains("."))
            {
                string[] parts = price.Split('.');
                if (  string.IsNullOrEmpty(parts[0]) && string.IsNullOrEmpty(parts[1]))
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

        private bool ValidatePrice(string price)
        {
            if (string.IsNullOrEmpty(price))
            {
                return true;
            }
            // ColumnName.Equals throws if ColumnName is null. Columns not named in either branch
            // skip the character checks and get only the length limit.
            if (ColumnName.Equals("C_RImpression") || ColumnName.Equals("C_RClick"))
            {
                if (!regIntegarPrice.IsMatch(price))
                {
                    return false;
                }
            }
            else if (ColumnName.Equals("C_RCost") || ColumnName.Equals("C_RCpc") || ColumnName.Equals("C_RCtr") ||ColumnName.Equals("C_Price"))
            {
                if (!regFloatPrice.IsMatch(price))
                {
                    return false;
                }
                if (price.Contains("."))
                {
                    string[] arrStr = price.Split('.');
                    // With more than two decimals the text is rejected; for example, "12.345"
                    // fails and "12.34" passes.
                    if (!string.IsNullOrEmpty( arrStr[1]) && arrStr[1].Length > 2)
                    {
                        return false;
                    }
                    // More than one dot is rejected, so "1.2.3" fails even though each part is
                    // short.
                    if (arrStr.Length>2)
                    {
                        return false;
                    }
                }
            }

            if (price.Length > maxPriceBits)
            {
                return false;
            }
            return true;
        }
    }
}
