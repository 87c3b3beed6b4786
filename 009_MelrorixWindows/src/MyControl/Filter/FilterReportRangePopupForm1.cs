/*
 * A popup for entering a numeric range (low/high) as a report column filter. The constructor
 * stores the tab type and column settings, then fills the two boxes from any filter already saved
 * for that column. Each edit of a box is checked by ValidatePrice and rolled back to the last
 * accepted text if it fails. Confirm turns the boxes into a Number condition (range, greater-than
 * or less-than), optionally scales it by Parameter, and raises OnFilterConfirmed with a
 * NumberFilter keyed by the column name.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Windows.Forms;

using RENNOTIA.Bll;
using RENNOTIA.Bll.Filter;
using RENNOTIA.Model;

namespace Melrorix.Windows.MyControl.Filter
{
    public partial class FilterReportRangePopupForm1 : Melrorix.MyControl.FilterPopupForm
    {
        /// <summary>
        /// Text shown in lbDescription; it is copied into the label only in the Load handler, not
        /// in the constructor.
        /// </summary>
        private string filterDescription = string.Empty;
        private RENNOTIA.Model.FilterMultiSelectType filterSettings = new RENNOTIA.Model.FilterMultiSelectType();
        /// <summary>
        /// Upper bound on the character count of either box; ValidatePrice checks it for every
        /// column, including ones with no other rule.
        /// </summary>
        private int maxPriceBits = 20; //最大支持长度
        Regex regIntegarPrice = new Regex("^[0-9]+$");//整数
        /// <summary>
        /// Also matches a lone "." or several dots, so ValidatePrice counts the dots and
        /// ConvertPrice pads a leading or trailing dot.
        /// </summary>
        Regex regFloatPrice = new Regex("^[.0-9]+$");//浮点数
        /// <summary>
        /// Last accepted text of each box; the TextChanged handlers put it back when a new edit
        /// fails validation.
        /// </summary>
        string lowPriceBackup = string.Empty;
        string highPriceBackup = string.Empty;
        private EMAdvanceSearchType tabType = EMAdvanceSearchType.关键词;

        /// <summary>
        /// 得到或设置过滤参数
        /// </summary>
        public string Parameter { get; set; }

        /// <summary>
        /// Fields must be assigned before InitializeFilterInformation, because filling the boxes
        /// fires TextChanged, and ValidatePrice reads filterSettings.ColName.
        /// </summary>
        public FilterReportRangePopupForm1(EMAdvanceSearchType type, string filterDescription, RENNOTIA.Model.FilterMultiSelectType filterSettings, string paramter = "")
        {
            InitializeComponent();
            this.filterDescription = filterDescription;
            this.filterSettings = filterSettings;
            this.tabType = type;
            this.Parameter = paramter;

            //初始化界面信息
            InitializeFilterInformation();

            //判断高级搜索模板的使用权限
            bool isSG = BAccount.CurrentAdType == MelrorixAdTypes.搜狗;
            // The template control is usable only when the current ad type is 搜狗 and the tab is
            // one of these four types; otherwise it stays disabled.
            filterTemplateClickControl1.Enabled = isSG && (type == EMAdvanceSearchType.关键词
                                                            || type == EMAdvanceSearchType.创意
                                                            || type == EMAdvanceSearchType.推广计划
                                                            || type == EMAdvanceSearchType.推广组);
            // For this column, DBField is replaced by an expression before the template control
            // and later the Number condition use it.
            if (filterSettings.ColName == "C_CpcLength")
            {
                filterSettings.DBField = "CpcLength([KeyWord].cpc)";
            }
            filterTemplateClickControl1.SetSearchInfo(filterSettings.ColName, filterSettings.DBField, type);
        }

        /// <summary>
        /// Restores a previously applied filter for this column into the text boxes. The lookup
        /// table depends on tabType; tab types with no case here leave baseFilter null and the
        /// boxes empty.
        /// </summary>
        private void InitializeFilterInformation()
        {
            ICondition jsonObj = null;
            List<string> values = new List<string>();
            RENNOTIA.Bll.Filter.BaseFilter baseFilter = null;
            switch (tabType)
            {
                case EMAdvanceSearchType.超级皇冠关键词: if (BSuperCrownkeyword.CurrentFilters.ContainsKey(filterSettings.ColName)) { baseFilter = BSuperCrownkeyword.CurrentFilters[filterSettings.ColName]; } break;
                case EMAdvanceSearchType.超级皇冠移动关键词: if (BMobileSuperCrownkeyword.CurrentFilters.ContainsKey(filterSettings.ColName)) { baseFilter = BMobileSuperCrownkeyword.CurrentFilters[filterSettings.ColName]; } break;
                case EMAdvanceSearchType.关键词: if (BKeyWord.CurrentFilters.ContainsKey(filterSettings.ColName)) { baseFilter = BKeyWord.CurrentFilters[filterSettings.ColName]; } break;
                case EMAdvanceSearchType.创意: if (BIdea.CurrentFilters.ContainsKey(filterSettings.ColName)) { baseFilter = BIdea.CurrentFilters[filterSettings.ColName]; } break;
                case EMAdvanceSearchType.推广组: if (BGroup.CurrentFilters.ContainsKey(filterSettings.ColName)) { baseFilter = BGroup.CurrentFilters[filterSettings.ColName]; } break;
                case EMAdvanceSearchType.推广计划: if (BPlan.CurrentFilters.ContainsKey(filterSettings.ColName)) { baseFilter = BPlan.CurrentFilters[filterSettings.ColName]; } break;
            }

            if (baseFilter == null)
                return;
            values = baseFilter.ScValues;

            // Only filters carrying a condition are restored. For example, 区间 with values
            // ["1.5","3"] gives low "1.5" and high "3". Values that fail ValidatePrice are rolled
            // back by the TextChanged handlers.
            if (baseFilter is ICondition)
            {
                jsonObj = (ICondition)baseFilter;
                switch (jsonObj.ScCondition)
                {
                    case SearchSign.区间:
                        if (values.Count < 2)
                            return;
                        this.tbLowPrice.Text = values[0];
                        this.tbHighPrice.Text = values[1];
                        return;
                    case SearchSign.大于:
                        if (values.Count < 1)
                            return;
                        this.tbLowPrice.Text = values[0];
                        return;
                    case SearchSign.小于:
                        if (values.Count < 1)
                            return;
                        this.tbHighPrice.Text = values[0];
                        return;
                }
            }
        }

        /// <summary>
        /// The popup is hidden before any checks, so it closes even when the input yields no filter
        /// and no event is raised.
        /// </summary>
        private void btConfirm_Click(object sender, EventArgs e)
        {
            if (this.Popup != null)
            {
                this.Popup.Visible = false;
            }

            Dictionary<string, RENNOTIA.Bll.Filter.BaseFilter> settings = new Dictionary<string, RENNOTIA.Bll.Filter.BaseFilter>();

            RENNOTIA.Bll.Filter.Number number = new RENNOTIA.Bll.Filter.Number();
            // The Number targets DBField, while the settings dictionary below is keyed by ColName.
            number.ColName = filterSettings.DBField;
            string showtext = string.Empty;

            // Only low filled gives 大于 and only high gives 小于. Both filled gives 区间 if both
            // convert to non-empty text; otherwise it falls back to whichever side survives. For
            // example, low "" and high "5." becomes 小于 with FirstOrMin "5.0" and show text "<= 5.0
            // ".
            if (!string.IsNullOrEmpty(tbLowPrice.Text) || !string.IsNullOrEmpty(tbHighPrice.Text))//两者不都为空
            {
                if (string.IsNullOrEmpty(tbLowPrice.Text))
                {
                    number.Condition = SearchSign.小于;
                    string highPrice = ConvertPrice(tbHighPrice.Text.ToString());
                    if (!string.IsNullOrEmpty(highPrice))
                    {
                        number.FirstOrMin = highPrice;
                        showtext = string.Format("<= {0} ", highPrice);
                    }
                }
                else if (string.IsNullOrEmpty(tbHighPrice.Text))
                {
                    number.Condition = SearchSign.大于;
                    string lowPrice = ConvertPrice(tbLowPrice.Text.ToString());
                    if (!string.IsNullOrEmpty(lowPrice))
                    {
                        number.FirstOrMin = lowPrice;
                        showtext = string.Format(">= {0} ", lowPrice);
                    }
                }
                else
                {
                    string highPrice = ConvertPrice(tbHighPrice.Text.ToString());
                    string lowPrice = ConvertPrice(tbLowPrice.Text.ToString());

                    bool isLowValueVaild = !string.IsNullOrEmpty(lowPrice);
                    bool isHighValueValid = !string.IsNullOrEmpty(highPrice);

                    if (isLowValueVaild && isHighValueValid)
                    {
                        number.FirstOrMin = lowPrice;
                        number.SecondOrMax = highPrice;
                        showtext = string.Format(" {0}-{1} ", lowPrice, highPrice);
                        number.Condition = SearchSign.区间;
                    }
                    else if (isLowValueVaild)
                    {
                        number.FirstOrMin = lowPrice;
                        showtext = string.Format(" >={0} ", lowPrice);
                        number.Condition = SearchSign.大于;
                    }
                    else if (isHighValueValid)
                    {
                        // A lone upper bound still goes into FirstOrMin, matching the single-box
                        // 小于 case above.
                        number.FirstOrMin = highPrice;
                        showtext = string.Format(" <={0} ", highPrice);
                        number.Condition = SearchSign.小于;
                    }
                }
            }
            else
            {//读报表的过滤器，两者都为空则退出
                return;
            }

            // Covers inputs such as "." that ConvertPrice empties; nothing is raised in that case.
            if (string.IsNullOrEmpty(number.FirstOrMin))
                return;

            // Parameter, when set, must parse as an integer; it multiplies both bounds. For
            // example, Parameter "100" and low "1.5" give FirstOrMin "150". FilterShowText keeps
            // the unscaled values.
            if (!String.IsNullOrEmpty(Parameter))
            {
                int multiple = Int32.Parse(Parameter);

                number.FirstOrMin = (float.Parse(number.FirstOrMin) * multiple).ToString();
                if (!string.IsNullOrEmpty(number.SecondOrMax))
                    number.SecondOrMax = (float.Parse(number.SecondOrMax) * multiple).ToString();
            }

            RENNOTIA.Bll.Filter.BaseFilter filter = new RENNOTIA.Bll.Filter.NumberFilter(number, this.tabType);
            filter.FilterShowText = showtext;

            // Exactly one entry is sent, keyed by the column name, for the base class to handle
            // through OnFilterConfirmed.
            settings.Add(filterSettings.ColName, filter);
            Melrorix.MyControl.FilterEventArgs filterEventArgs = new Melrorix.MyControl.FilterEventArgs(settings);
            this.OnFilterConfirmed(filterEventArgs);
        }

        private void btCancel_Click(object sender, EventArgs e)
        {
            if (this.Popup != null)
            {
                this.Popup.Visible = false;
            }
        }

        private void FilterReportRangePopupForm1_Load(object sender, EventArgs e)
        {
            lbDescription.Text = filterDescription;
        }

        /// <summary>
        /// Reverts an edit that fails ValidatePrice by writing back the last accepted text. The
        /// saved caret position is restored afterwards so the caret does not jump after Text is
        /// reassigned.
        /// </summary>
        private void tbLowPrice_TextChanged(object sender, EventArgs e)
        {
            int selectStart = tbLowPrice.SelectionStart;
            if (ValidatePrice(tbLowPrice.Text))
                lowPriceBackup = tbLowPrice.Text;
            tbLowPrice.Text = lowPriceBackup;
            tbLowPrice.SelectionStart = selectStart;
        }

        /// <summary>
        /// Normalises a lone leading or trailing dot by splitting on '.': "." gives empty, ".5"
        /// gives "0.5", "5." gives "5.0". Text without a dot is returned unchanged. Callers pass
        /// box text, which is never null.
        /// </summary>
        private string ConvertPrice(string price)
        {
            //处理首部或尾部小数点
            if (price.Contains("."))
            {
                string[] items = price.Split('.');
                if (string.IsNullOrEmpty(items[0]) && string.IsNullOrEmpty(items[1]))
                {
                    price = string.Empty;
                }
                else if (string.IsNullOrEmpty(items[0]))//首部小数点补0
                {
                    price = "0" + price;
                }
                else if (string.IsNullOrEmpty(items[1]))//尾部小数点补0
                {
                    price = price + "0";
                }
            }
            return price;
        }

        /// <summary>
        /// Empty text is accepted so the user can clear a box. The rules depend on the column:
        /// impression and click columns take digits only; cost, CPC, CTR and price columns take
        /// digits with at most one dot and at most two decimals. Any other column gets only the
        /// length check.
        /// </summary>
        private bool ValidatePrice(string price)
        {
            if (string.IsNullOrEmpty(price))
                return true;

            //-----特殊字段定义-----
            if (filterSettings.ColName.Equals("C_RImpression") || filterSettings.ColName.Equals("C_RClick"))
            {
                //只能是整数
                if (!regIntegarPrice.Match(price).Success)
                    return false;
            }
            else if (filterSettings.ColName.Equals("C_RCost") || filterSettings.ColName.Equals("C_RCpc"))
            {
                //小数点不能超过两位 没有小数点的情况 只能数字
                if (!regFloatPrice.Match(price).Success)
                    return false;

                // Checks decimals first and then the dot count. For example, "12.345" fails on
                // three decimals, and "1.2.3" splits into three items and fails.
                if (price.Contains("."))
                {
                    string[] items = price.Split('.');
                    if (!string.IsNullOrEmpty(items[1]) && items[1].Length > 2)
                    {
                        return false;
                    }

                    //-------需判断输入字符有几个小数点 并以此作为判断条件-------
                    if (items.Length > 2)
                    {
                        return false;
                    }
                }
            }
            else if (filterSettings.ColName.Equals("C_RCtr") || filterSettings.ColName.Equals("C_Price"))
            {
                //小数点不能超过两位 没有小数点的情况 只能数字
                if (!regFloatPrice.Match(price).Success)
                    return false;

                if (price.Contains("."))
                {
                    string[] items = price.Split('.');
                    if (!string.IsNullOrEmpty(items[1]) && items[1].Length > 2)
                    {
                        return false;
                    }

                    //-------需判断输入字符有几个小数点 并以此作为判断条件-------
                    if (items.Length > 2)
                    {
                        return false;
                    }
                }
            }

            // Applies to every column after its own rule, so a 21-character entry is rejected even
            // for columns with no pattern.
            if (price.Length > maxPriceBits)
                return false;

            return true;
        }

        /// <summary>
        /// Same rollback as tbLowPrice_TextChanged, but with its own backup so each box reverts
        /// independently.
        /// </summary>
        private void tbHighPrice_TextChanged(object sender, EventArgs e)
        {
            int selectStart = tbHighPrice.SelectionStart;
            if (ValidatePrice(tbHighPrice.Text))
                highPriceBackup = tbHighPrice.Text;
            tbHighPrice.Text = highPriceBackup;
            tbHighPrice.SelectionStart = selectStart;
        }

        /// <summary>
        /// Forwards the template control's apply event to the base popup through
        /// OnFilterTemplateApply, without reading the text boxes.
        /// </summary>
        private void filterTemplateClickControl1_FilterTemplateApplyEvent(object sender, EventArgs e)
        {
            this.OnFilterTemplateApply();
        }
    }
}
