/*
 * Shows a popup where the user enters a low and a high percentage for one report column and turns
 * them into a number filter. On construction it looks up that column's current filter in the store
 * for the chosen tab type and shows the stored values times 100. On confirm it divides the entered
 * values by 100 and picks between, moreThan or lessThan depending on which boxes hold usable
 * values. It then raises the filter-confirmed event with a one-entry dictionary keyed by the
 * column name. Both text boxes put back their last valid text whenever an edit fails validation.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Melrorix.MyControl;
using RENNOTIA.Model;
using RENNOTIA.Common;
using RENNOTIA.Bll.Filter;

namespace Melrorix.Windows.MyControl.Filter
{
    public partial class FilterReportRangePopupForm2 : FilterPopupForm
    {

        private string filterDescription = string.Empty;
        private FilterMultiSelectType filterSettings = new FilterMultiSelectType();

        /// <summary>
        /// Maximum length of a value string, counting the dot.
        /// </summary>
        private int maxPriceBits = 20;

        //校验价格的正则表达式
        private Regex regPrice = new Regex(@"^[.0-9]+$");


        /// <summary>
        /// Last text that passed ValidatePrice for each box. The TextChanged handlers restore it
        /// when new text fails, so each box never keeps invalid text. Both start empty.
        /// </summary>
        private string lowPriceBackup = string.Empty;
        private string highPriceBackup = string.Empty;

        /// <summary>
        /// Chooses which store's CurrentFilters is read at start-up, and is passed on to the
        /// NumberFilter built on confirm.
        /// </summary>
        private EMAdvanceSearchType tabType = EMAdvanceSearchType.keyWord;

        /// <summary>
        /// InitializeComponent must run before InitializeFilterInformation, which writes to the
        /// text boxes. The fields must be set before that call too, because the lookup uses
        /// filterSettings.ColName and tabType.
        /// </summary>
        public FilterReportRangePopupForm2(EMAdvanceSearchType type, string filterDescription, FilterMultiSelectType filterSettings)
        {
            InitializeComponent();
            this.filterDescription = filterDescription;
            this.filterSettings = filterSettings;
            this.tabType = type;
            InitializeFilterInformation();
        }

        /// <summary>
        /// Leaves both boxes empty when the column has no current filter or that filter is not an
        /// ICondition. Setting Text here raises TextChanged, so restored values also pass through
        /// ValidatePrice.
        /// </summary>
        private void InitializeFilterInformation()
        {
            ICondition item = null;
            List<string> lstInput = new List<string>();
            IFilter filter = null;
            // Tab types not listed below leave filter null, so nothing is restored.
            switch (this.tabType)
            {
                case EMAdvanceSearchType.keyWord:
                    if (RENNOTIA.Bll.BKeyWord.CurrentFilters.ContainsKey(this.filterSettings.ColName))
                    {
                        filter = RENNOTIA.Bll.BKeyWord.CurrentFilters[this.filterSettings.ColName];
                    }
                    break;
                case EMAdvanceSearchType.creative:
                    if (RENNOTIA.Bll.BIdea.CurrentFilters.ContainsKey(this.filterSettings.ColName))
                    {
                        filter = RENNOTIA.Bll.BIdea.CurrentFilters[this.filterSettings.ColName];
                    }
                    break;
                case EMAdvanceSearchType.group:
                    if (RENNOTIA.Bll.BGroup.CurrentFilters.ContainsKey(this.filterSettings.ColName))
                    {
                        filter = RENNOTIA.Bll.BGroup.CurrentFilters[this.filterSettings.ColName];
                    }
                    break;
                case EMAdvanceSearchType.plan:
                    if (RENNOTIA.Bll.BPlan.CurrentFilters.ContainsKey(this.filterSettings.ColName))
                    {
                        filter = RENNOTIA.Bll.BPlan.CurrentFilters[this.filterSettings.ColName];
                    }
                    break;
            }

            if (filter == null)
                return;

            lstInput = filter.ScValues;

            item = filter as ICondition;
            if (item != null)
            {
                switch (item.ScCondition)
                {
                    case SearchSign.between:
                        // The count checks keep a short ScValues list from causing an out-of-range
                        // index.
                        if (lstInput.Count < 2)
                            break;
                        // An empty stored value is copied as is; otherwise the stored fraction is
                        // scaled to a percentage, for example "0.25" becomes "25".
                        tbLowPrice.Text = string.IsNullOrEmpty(lstInput[0])?lstInput[0]:(float.Parse(lstInput[0]) *100).ToString();
                        tbHighPrice.Text = string.IsNullOrEmpty(lstInput[1]) ? lstInput[1] : (float.Parse(lstInput[1])* 100).ToString();
                        break;
                    case SearchSign.moreThan:
                        if (lstInput.Count < 1)
                            break;
                        tbLowPrice.Text = string.IsNullOrEmpty(lstInput[0]) ? lstInput[0] : (float.Parse(lstInput[0])* 100).ToString();
                        break;
                    // lessThan keeps its bound in the first slot and it goes to the high box,
                    // matching how btConfirm_Click stores a lessThan bound in FirstOrMin.
                    case SearchSign.lessThan:
                        if (lstInput.Count < 1)
                            break;
                        tbHighPrice.Text = string.IsNullOrEmpty(lstInput[0]) ? lstInput[0] : (float.Parse(lstInput[0])* 100).ToString();
                        break;
                }
            }
        }

        /// <summary>
        /// Hides the popup first, so it closes even when no filter is raised.
        /// </summary>
        private void btConfirm_Click(object sender, EventArgs e)
        {
            if (this.Popup != null)
            {
                this.Popup.Visible = false;
            }

            Dictionary<string, IFilter> keyValues = new Dictionary<string, IFilter>();
            Number number = new Number();
            // The filter value uses DBField as its column, while the dictionary below is keyed by
            // ColName.
            number.ColName = this.filterSettings.DBField;



            string result = string.Empty;

            // When both boxes are empty the method returns without raising anything.
            if (!string.IsNullOrEmpty(tbLowPrice.Text) || !string.IsNullOrEmpty(tbHighPrice.Text))
            {
                // Only the high box is filled. For example "50" gives FirstOrMin "0.5" and the
                // text "<= 0.5 ".
                if (string.IsNullOrEmpty(tbLowPrice.Text))
                {
                    number.Condition = SearchSign.lessThan;
                    string high = ConvertPrice(tbHighPrice.Text);
                    if (!string.IsNullOrEmpty(high))
                    {
                        number.FirstOrMin  = (float.Parse(high)/100).ToString();
                        result = string.Format("<= {0} ", number.FirstOrMin );
                    }
                }
                else if (string.IsNullOrEmpty(tbHighPrice.Text))
                {
                    number.Condition = SearchSign.moreThan;
                    string low = ConvertPrice(tbLowPrice.Text);
                    if (!string.IsNullOrEmpty(low))
                    {
                        number.FirstOrMin = (float.Parse(low) / 100).ToString();
                        result = string.Format(">= {0} ", number.FirstOrMin);
                    }
                }
                else
                {

                    // Both boxes are filled, but ConvertPrice can turn "." into an empty string,
                    // so the condition falls back to one-sided. For example, low "." and high "30"
                    // gives lessThan with 0.3.
                    number.Condition = SearchSign.between;
                    string low = ConvertPrice(tbLowPrice.Text);
                    string high = ConvertPrice(tbHighPrice.Text);

                    bool showLow = !string.IsNullOrEmpty(low);
                    bool showHigh = !string.IsNullOrEmpty(high);

                    if (showLow && showHigh)
                    {
                        number.FirstOrMin = (float.Parse(low) / 100).ToString();
                        number.SecondOrMax = (float.Parse(high) / 100).ToString();
                        result = string.Format(" {0}-{1} ", number.FirstOrMin, number.SecondOrMax);
                        number.Condition = SearchSign.between;
                    }
                    else if (showLow)
                    {
                        number.FirstOrMin = (float.Parse(low) / 100).ToString();
                        result = string.Format(" >={0} ", number.FirstOrMin);
                        number.Condition = SearchSign.moreThan;

                    }
                    else if (showHigh)
                    {
                        number.FirstOrMin = (float.Parse(high) / 100).ToString();
                        result = string.Format(" <={0} ", number.FirstOrMin);
                        number.Condition = SearchSign.lessThan;

                    }
                }
            }
            else
            {
                return;
            }

            // Catches input whose boxes hold only ".", because then no branch assigns FirstOrMin.
            if (string.IsNullOrEmpty(number.FirstOrMin))
            {
                return;
            }

            IFilter filter = new NumberFilter(number, tabType);
            // result is the display text built above for the chosen condition.
            filter.FilterShowText = result;
            keyValues.Add(filterSettings.ColName, filter);

            FilterEventArgs e1 = new FilterEventArgs(keyValues);
            base.OnFilterConfirmed(e1);
        }

        /// <summary>
        /// Closes without raising any event, so the current filter is left as it is.
        /// </summary>
        private void btCancel_Click(object sender, EventArgs e)
        {
            if (this.Popup != null)
            {
                this.Popup.Visible = false;
            }
        }

        private void FilterReportRangePopupForm2_Load(object sender, EventArgs e)
        {
            lbDescription.Text = this.filterDescription;
        }


        /// <summary>
        /// Completes a value that contains a dot so that float.Parse sees digits on both sides: "."
        /// becomes "", ".5" becomes "0.5", and "5." becomes "5.0". Strings without a dot come back
        /// unchanged. Only the first two parts are checked; ValidatePrice already allows at most
        /// one dot.
        /// </summary>
        private string ConvertPrice(string price)
        {
            if (price.Contains("."))
            {
                string[] strSplited = price.Split('.');

                if (string.IsNullOrEmpty(strSplited[0]) && string.IsNullOrEmpty(strSplited[1]))
                {
                    price = string.Empty;
                }
                else if (string.IsNullOrEmpty(strSplited[0]))
                {
                    price = "0" + price;
                }
                else if (string.IsNullOrEmpty(strSplited[1]))
                {
                    price = price + "0";
                }
            }

            return price;
        }

        /// <summary>
        /// Empty input counts as valid so a box can be cleared. Otherwise the value may contain
        /// only digits and dots, at most one dot, at most two digits after it, and at most
        /// maxPriceBits characters. For example "12.345" and "1.2.3" are rejected.
        /// </summary>
        private bool ValidatePrice(string price)
        {
            if (string.IsNullOrEmpty(price))
                return true;

            if (!this.regPrice.IsMatch(price))
                return false;

            if (price.Contains("."))
            {
                string[] strSplitedArray = price.Split('.');
                if ((!string.IsNullOrEmpty(strSplitedArray[1])) && strSplitedArray[1].Length > 2)
                    return false;
                if (strSplitedArray.Length > 2)
                    return false;
            }

            if (price.Length > maxPriceBits)
                return false;

            return true;
        }


        /// <summary>
        /// Accepted text updates the backup, and the box is then set to the backup either way,
        /// which undoes a rejected keystroke. The caret position is saved first so that reassigning
        /// Text does not move it.
        /// </summary>
        private void tbLowPrice_TextChanged(object sender, EventArgs e)
        {
            int selectionStart = tbLowPrice.SelectionStart;
            if (ValidatePrice(tbLowPrice.Text))
            {
                this.lowPriceBackup = tbLowPrice.Text;
            }
            tbLowPrice.Text = lowPriceBackup;
            tbLowPrice.SelectionStart = selectionStart;
        }

        /// <summary>
        /// Does the same as the low box, but uses its own backup.
        /// </summary>
        private void tbHighPrice_TextChanged(object sender, EventArgs e)
        {
            int selectionStart = tbHighPrice.SelectionStart;
            if (ValidatePrice(tbHighPrice.Text))
            {
                this.highPriceBackup = tbHighPrice.Text;
            }
            tbHighPrice.Text = highPriceBackup;
            tbHighPrice.SelectionStart = selectionStart;
        }

    }
}
