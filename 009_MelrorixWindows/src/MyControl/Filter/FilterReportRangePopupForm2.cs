/*
 * Popup editor for a percentage range filter on one column. The user types a low bound, a high
 * bound or both as percentages, and the form stores them as fractions. On construction it looks up
 * any existing filter for the column in the keyword, idea, group or plan filter store, chosen by
 * the search type, and shows its bounds multiplied by 100 and divided by the optional Parameter
 * factor. Each edit is checked by ValidatePrice, and a rejected edit is undone from a backup copy.
 * Confirm reverses the conversion, builds a NumberFilter keyed by the column name and raises the
 * confirmed event; Cancel only hides the popup.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using Melrorix.MyControl;
using RENNOTIA.Bll;
using RENNOTIA.Bll.Filter;
using RENNOTIA.Model;
using RENNOTIA.Common;

namespace Melrorix.Windows.MyControl.Filter
{
    public partial class FilterReportRangePopupForm2 : FilterPopupForm
    {
        /// <summary>
        /// Copied into the description label by the Load handler, not by the constructor.
        /// </summary>
        private string filterDescription = string.Empty;
        /// <summary>
        /// ColName is the key into the filter stores and into the result dictionary; DBField
        /// becomes the column of the Number condition.
        /// </summary>
        private FilterMultiSelectType filterSettings = new FilterMultiSelectType();

        /// <summary>
        /// Maximum character length ValidatePrice accepts for either box, dot included.
        /// </summary>
        private int maxPriceBits = 20;
        /// <summary>
        /// Allows only digits and dots, so minus signs, spaces and commas are refused; the dot
        /// count and the number of decimals are checked separately in ValidatePrice.
        /// </summary>
        private System.Text.RegularExpressions.Regex regPrice = new System.Text.RegularExpressions.Regex(@"^[.0-9]+$");
        /// <summary>
        /// Last text of the low box that passed validation; the TextChanged handler writes it back,
        /// which undoes an invalid edit.
        /// </summary>
        private string lowPriceBackup = string.Empty;
        private string highPriceBackup = string.Empty;
        /// <summary>
        /// Picks which of the four filter stores InitializeFilterInformation reads; any other
        /// search type leaves both boxes empty.
        /// </summary>
        private EMAdvanceSearchType tabType = EMAdvanceSearchType.Keyword;

        /// <summary>
        /// Multiplier held as text and read with float.Parse, so non-numeric text throws
        /// FormatException; empty means a factor of 1. Stored value = shown value / 100 *
        /// Parameter.
        /// </summary>
        public string Parameter { get; set; }

        /// <summary>
        /// 溢价率筛选框
        /// </summary>
        /// <param name="type">筛选类型</param>
        /// <param name="filterDescription">筛选框说明</param>
        /// <param name="filterSettings">筛选框设置</param>
        public FilterReportRangePopupForm2(EMAdvanceSearchType type, string filterDescription, FilterMultiSelectType filterSettings, string paramter = "")
        {
            // Must run first, because InitializeFilterInformation writes into the text boxes
            // created here.
            this.InitializeComponent();

            this.filterDescription = filterDescription;
            this.filterSettings = filterSettings;
            this.tabType = type;
            this.Parameter = paramter;

            // Needs tabType, filterSettings and Parameter, so it runs after they are assigned.
            this.InitializeFilterInformation();
            // The template control is enabled only for the Sem account type and these four search
            // types; otherwise it is shown disabled, but SetSearchInfo is still called.
            filterTemplateClickControl1.Enabled = BAccount.CurrentAdType == MelrorixAdTypes.Sem && (
                type == EMAdvanceSearchType.Keyword ||
                type == EMAdvanceSearchType.Idea ||
                type == EMAdvanceSearchType.Plan ||
                type == EMAdvanceSearchType.Group);
            this.filterTemplateClickControl1.SetSearchInfo(filterSettings.ColName, filterSettings.DBField, type);
        }

        #region 私有方法

        /// <summary>
        /// 初始化筛选框信息
        /// </summary>
        private void InitializeFilterInformation()
        {
            ICondition condition = null;
            List<string> valueList = new List<string>();
            BaseFilter bf = null;

            // Finds the stored filter for this column in the store that matches the search type,
            // if there is one.
            switch (this.tabType)
            {
                case EMAdvanceSearchType.Keyword:
                    if (BKeyWord.CurrentFilters.ContainsKey(this.filterSettings.ColName))
                    {
                        bf = BKeyWord.CurrentFilters[this.filterSettings.ColName];
                    }
                    break;
                case EMAdvanceSearchType.Idea:
                    if (BIdea.CurrentFilters.ContainsKey(this.filterSettings.ColName))
                    {
                        bf = BIdea.CurrentFilters[this.filterSettings.ColName];
                    }
                    break;
                case EMAdvanceSearchType.Group:
                    if (BGroup.CurrentFilters.ContainsKey(this.filterSettings.ColName))
                    {
                        bf = BGroup.CurrentFilters[this.filterSettings.ColName];
                    }
                    break;
                case EMAdvanceSearchType.Plan:
                    if (BPlan.CurrentFilters.ContainsKey(this.filterSettings.ColName))
                    {
                        bf = BPlan.CurrentFilters[this.filterSettings.ColName];
                    }
                    break;
            }

            // With no stored filter, both boxes keep their empty designer text.
            if (bf == null)
            {
                return;
            }
            else
            {
                valueList = bf.ScValues;
                // Only filters that implement ICondition carry a sign; any other filter leaves the
                // boxes empty.
                condition = bf as ICondition;
                if (condition == null)
                {
                    return;
                }

                // Example: stored "0.25" with an empty Parameter shows 0.25 / 1 * 100 = 25; with
                // Parameter "2" it shows 12.5.
                float parameterValue = string.IsNullOrEmpty(this.Parameter) ? 1 : float.Parse(this.Parameter);

                switch (condition.ScCondition)
                {
                    // A range needs two values, the low bound first and the high bound second;
                    // with fewer, both boxes stay empty. An empty stored value is copied as it is
                    // rather than parsed.
                    case SearchSign.Range:
                        if (valueList.Count >= 2)
                        {
                            //筛选项需求更改，显示从界面上显示为原来的*100，放到数据库中保存（*0.01）
                            this.tbLowPrice.Text = string.IsNullOrEmpty(valueList[0]) ? valueList[0] : (float.Parse(valueList[0]) / parameterValue * 100).ToString();
                            this.tbHighPrice.Text = string.IsNullOrEmpty(valueList[1]) ? valueList[1] : (float.Parse(valueList[1]) / parameterValue * 100).ToString();
                        }
                        break;
                    // A single bound is always in the first value; it goes to the low box for >=
                    // and to the high box for <=.
                    case SearchSign.GreaterEqual:
                        if (valueList.Count >= 1)
                        {
                            //筛选项需求更改，显示从界面上显示为原来的*100，放到数据库中保存（*0.01）
                            this.tbLowPrice.Text = string.IsNullOrEmpty(valueList[0]) ? valueList[0] : (float.Parse(valueList[0]) / parameterValue * 100).ToString();
                        }
                        break;
                    case SearchSign.LessEqual:
                        if (valueList.Count >= 1)
                        {
                            //筛选项需求更改，显示从界面上显示为原来的*100，放到数据库中保存（*0.01）
                            this.tbHighPrice.Text = string.IsNullOrEmpty(valueList[0]) ? valueList[0] : (float.Parse(valueList[0]) / parameterValue * 100).ToString();
                        }
                        break;
                    default:
                        break;
                }
            }
        }

        #endregion

        #region 控件事件

        /// <summary>
        /// 确定按钮单击
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btConfirm_Click(object sender, EventArgs e)
        {
            // The popup is hidden before anything else, so it also closes on the early returns
            // below.
            if (base.Popup != null)
            {
                base.Popup.Visible = false;
            }

            Dictionary<string, BaseFilter> filterData = new Dictionary<string, BaseFilter>();

            // The condition's column is the database field, while the dictionary key further down
            // is the display column name.
            Number numberSetting = new Number();
            numberSetting.ColName = this.filterSettings.DBField;

            string showText = string.Empty;

            // If both boxes are empty, no event is raised.
            if (!string.IsNullOrEmpty(this.tbLowPrice.Text) || !string.IsNullOrEmpty(this.tbHighPrice.Text))
            {
                //筛选项需求更改，显示从界面上显示为原来的*100，放到数据库中保存（*0.01）
                if (string.IsNullOrEmpty(this.tbLowPrice.Text))
                {
                    // Only the high box is filled, so this is an upper bound held in FirstOrMin.
                    // Example: high "50" gives "0.5" and show text "<= 0.5 ".
                    numberSetting.Condition = SearchSign.LessEqual;
                    string highValue = ConvertPrice(this.tbHighPrice.Text);
                    if (!string.IsNullOrEmpty(highValue))
                    {
                        numberSetting.FirstOrMin = (float.Parse(highValue) / 100).ToString();
                        showText = string.Format("<= {0} ", numberSetting.FirstOrMin);
                    }
                }
                else if (string.IsNullOrEmpty(this.tbHighPrice.Text))
                {
                    numberSetting.Condition = SearchSign.GreaterEqual;
                    string lowValue = ConvertPrice(this.tbLowPrice.Text);
                    if (!string.IsNullOrEmpty(lowValue))
                    {
                        numberSetting.FirstOrMin = (float.Parse(lowValue) / 100).ToString();
                        showText = string.Format(">= {0} ", numberSetting.FirstOrMin);
                    }
                }
                else
                {
                    // Both boxes hold text, but ConvertPrice empties a box that holds only ".", so
                    // the condition can fall back to a single bound. Example: low "." and high
                    // "80" give LessEqual with 0.8.
                    numberSetting.Condition = SearchSign.Range;
                    string lowValue = ConvertPrice(this.tbLowPrice.Text);
                    string highValue = ConvertPrice(this.tbHighPrice.Text);
                    bool havalow = false;
                    bool havahigh = false;

                    havalow = !string.IsNullOrEmpty(lowValue);
                    havahigh = !string.IsNullOrEmpty(highValue);

                    if (havalow && havahigh)
                    {
                        numberSetting.FirstOrMin = (float.Parse(lowValue) / 100).ToString();
                        numberSetting.SecondOrMax = (float.Parse(highValue) / 100).ToString();
                        showText = string.Format(" {0}-{1} ", numberSetting.FirstOrMin, numberSetting.SecondOrMax);
                        numberSetting.Condition = SearchSign.Range;
                    }
                    else if (havalow)
                    {
                        numberSetting.FirstOrMin = (float.Parse(lowValue) / 100).ToString();
                        showText = string.Format(" >={0} ", numberSetting.FirstOrMin);
                        numberSetting.Condition = SearchSign.GreaterEqual;
                    }
                    else if (havahigh)
                    {
                        numberSetting.FirstOrMin = (float.Parse(highValue) / 100).ToString();
                        showText = string.Format(" <={0} ", numberSetting.FirstOrMin);
                        numberSetting.Condition = SearchSign.LessEqual;
                    }
                }
            }
            else
            {
                return;
            }

            // A box holding only "." gives no value, and with no bound left nothing is raised.
            if (string.IsNullOrEmpty(numberSetting.FirstOrMin))
            {
                return;
            }

            //如果 Parameter 有值的话，就将条件里面的出价相关数值调整为配置的倍数
            if (!string.IsNullOrEmpty(this.Parameter))
            {
                float parameterValue = float.Parse(this.Parameter);

                numberSetting.FirstOrMin = (float.Parse(numberSetting.FirstOrMin) * parameterValue).ToString();
                numberSetting.SecondOrMax = string.IsNullOrEmpty(numberSetting.SecondOrMax) ? numberSetting.SecondOrMax : (float.Parse(numberSetting.SecondOrMax) * parameterValue).ToString();
            }

            // The single new filter is keyed by the column name and handed to listeners through
            // OnFilterConfirmed.
            BaseFilter bf = new NumberFilter(numberSetting, this.tabType);
            bf.FilterShowText = showText;
            filterData.Add(this.filterSettings.ColName, bf);

            FilterEventArgs filterArgs = new FilterEventArgs(filterData);
            this.OnFilterConfirmed(filterArgs);
        }

        /// <summary>
        /// 取消按钮单击
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btCancel_Click(object sender, EventArgs e)
        {
            // Cancel raises no event, and the boxes keep their text.
            if (base.Popup != null)
            {
                base.Popup.Visible = false;
            }
        }

        /// <summary>
        /// 筛选框的载入事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FilterReportRangePopupForm2_Load(object sender, EventArgs e)
        {
            // Label text is set here, when the control loads, from the string passed to the
            // constructor.
            this.lbDescription.Text = this.filterDescription;
        }

        #endregion

        #region Price格式化

        /// <summary>
        /// 翻译价格
        /// </summary>
        /// <param name="price">价格</param>
        /// <returns>出价</returns>
        private string ConvertPrice(string price)
        {
            // Makes dotted input parseable: ".5" becomes "0.5", "5." becomes "5.0" and "." becomes
            // empty; text without a dot is returned unchanged. It relies on ValidatePrice allowing
            // at most one dot, so the split gives two parts.
            if (price.Contains("."))
            {
                string[] arr = price.Split('.');

                if (string.IsNullOrEmpty(arr[0]) && string.IsNullOrEmpty(arr[1]))
                {
                    price = string.Empty;
                }
                else if (string.IsNullOrEmpty(arr[0]))
                {
                    price = "0" + price;
                }
                else if (string.IsNullOrEmpty(arr[1]))
                {
                    price += "0";
                }
            }

            return price;
        }

        /// <summary>
        /// 验证出价
        /// </summary>
        /// <param name="price">出价</param>
        /// <returns>结果</returns>
        private bool ValidatePrice(string price)
        {
            // Empty text is accepted so that a box can be cleared.
            if (String.IsNullOrEmpty(price))
            {
                return true;
            }
            if (!this.regPrice.IsMatch(price))
            {
                return false;
            }
            if (price.Contains("."))
            {
                string[] arr = price.Split('.');
                // More than two decimal digits are refused: "1.23" passes and "1.234" fails. This
                // check runs before the dot count, so "1.2.3" passes here and is refused just
                // below.
                if (!String.IsNullOrEmpty(arr[1]) && arr[1].Length > 2)
                {
                    return false;
                }
                if (arr.Length > 2)
                {
                    return false;
                }
            }
            // Example: a 21-character string of digits is refused even though it matches the
            // pattern.
            if (price.Length > this.maxPriceBits)
            {
                return false;
            }

            return true;
        }

        #endregion

        /// <summary>
        /// 最低溢价率改变
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tbLowPrice_TextChanged(object sender, System.EventArgs e)
        {
            // The caret position is saved because assigning Text resets it. Valid text becomes the
            // new backup; invalid text is replaced by the previous backup. Example: with backup
            // "12", typing "a" gives "12a", which fails the pattern, so the box returns to "12".
            int pos = this.tbLowPrice.SelectionStart;

            if (this.ValidatePrice(this.tbLowPrice.Text))
            {
                this.lowPriceBackup = this.tbLowPrice.Text;
            }

            this.tbLowPrice.Text = this.lowPriceBackup;
            this.tbLowPrice.SelectionStart = pos;
        }

        /// <summary>
        /// 最高溢价率改变
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tbHighPrice_TextChanged(object sender, System.EventArgs e)
        {
            // Same rule as the low box, but with its own backup, so each box reverts only its own
            // edits.
            int pos = this.tbHighPrice.SelectionStart;

            if (this.ValidatePrice(this.tbHighPrice.Text))
            {
                this.highPriceBackup = this.tbHighPrice.Text;
            }

            this.tbHighPrice.Text = this.highPriceBackup;
            this.tbHighPrice.SelectionStart = pos;
        }

        /// <summary>
        /// Passes the template control's apply event on to the base form's OnFilterTemplateApply.
        /// </summary>
        private void filterTemplateClickControl1_FilterTemplateApplyEvent(object sender, EventArgs e)
        {
            this.OnFilterTemplateApply();
        }
    }
}
