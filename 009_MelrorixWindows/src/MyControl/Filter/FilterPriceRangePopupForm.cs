/*
 * Shows a popup for filtering rows by a price range and by whether a row uses its group price or
 * its keyword price. The constructor stores the tab type and column settings, and on the Keyword
 * tab it refills the inputs from the filter saved under the same column name. While the user
 * types, each price box is checked on every change and falls back to its last valid text. Confirm
 * turns the inputs into a NumberFilter on "Price" and/or a MutiSelectFilter on "IsGroupPrice",
 * joined with RelationAnd in one UnionFilter, and raises OnFilterConfirmed.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using RENNOTIA.Bll;
using RENNOTIA.Bll.Filter;
using RENNOTIA.Model;
using System.Text.RegularExpressions;

namespace Melrorix.Windows.MyControl.Filter
{
    public partial class FilterPriceRangePopupForm : Melrorix.MyControl.FilterPopupForm
    {
        /// <summary>
        /// Set into lbDescription on Load, replacing the designer's placeholder label text.
        /// </summary>
        private string filterDescription = string.Empty;
        private FilterMultiSelectType filterSettings = new FilterMultiSelectType();
        /// <summary>
        /// Upper limit on the total length of a price string, counting the dot, that ValidatePrice
        /// accepts.
        /// </summary>
        private int maxPriceBits = 20;
        /// <summary>
        /// Allows only digits and dots; text with several dots passes this pattern and is rejected
        /// later by the split check in ValidatePrice.
        /// </summary>
        private Regex regPrice = new Regex("^[.0-9]+$");
        /// <summary>
        /// Last text in each price box that passed ValidatePrice; the TextChanged handlers restore
        /// it when an edit fails.
        /// </summary>
        private string lowPriceBackup = string.Empty;
        private string highPriceBackup = string.Empty;
        /// <summary>
        /// Decides whether InitializeFilterInformation restores saved state, and is passed into
        /// every filter built on confirm.
        /// </summary>
        private EMAdvanceSearchType tabType = EMAdvanceSearchType.Keyword;

        public FilterPriceRangePopupForm(EMAdvanceSearchType type, string filterDescription, FilterMultiSelectType filterSettings)
        {
            // Must run before InitializeFilterInformation, which writes into the text boxes and
            // checkboxes this call creates; those writes also raise the TextChanged handlers, so
            // restored prices go through ValidatePrice.
            InitializeComponent();
            this.filterDescription = filterDescription;
            this.filterSettings = filterSettings;
            this.tabType = type;
            this.InitializeFilterInformation();

            bool bEnable = (BAccount.CurrentAdType == MelrorixAdTypes.Melrorix);
            // Templates are offered only for the Melrorix ad type and only on the keyword, ad
            // group, campaign and plan tabs.
            this.filterTemplateClickControl1.Enabled = bEnable && (type == EMAdvanceSearchType.Keyword
                || type == EMAdvanceSearchType.AdGroup
                || type == EMAdvanceSearchType.Campaign || type == EMAdvanceSearchType.Plan
                );
            this.filterTemplateClickControl1.SetSearchInfo(filterSettings.ColName, filterSettings.DBField, type);
        }

        /// <summary>
        /// Only the Keyword tab restores saved state; on other tabs the controls keep the designer
        /// defaults: empty price boxes and both checkboxes checked.
        /// </summary>
        private void InitializeFilterInformation()
        {
            switch (this.tabType)
            {
                case EMAdvanceSearchType.Keyword:

                    UnionFilter uf = null;

                    if (BKeyWord.CurrentFilters.ContainsKey(this.filterSettings.ColName))
                    {
                        uf = BKeyWord.CurrentFilters[this.filterSettings.ColName] as UnionFilter;
                    }

                    // No saved entry for the column, or an entry that is not a UnionFilter, leaves
                    // the defaults in place.
                    if (uf == null)
                    {
                        return;
                    }

                    foreach(UnoinFilterPara par in uf.ScFilters)
                    {
                        Type filterType = par.Filter.GetType();
                       
                        // Compares exact types, so a subclass of NumberFilter would not be matched
                        // here.
                        if(filterType == typeof(NumberFilter))
                        {
                            ICondition condition = par.Filter as ICondition;

                            if(condition == null)
                            {
                                continue;
                            }

                            // Range fills both boxes, lower-bound signs fill only the low box, and
                            // upper-bound signs fill only the high box; for example a NoMoreThen
                            // filter with value "5.0" puts "5.0" in the high box and leaves the
                            // low box empty.
                            switch(condition.ScCondition)
                            {
                                case SearchSign.Range:

                                    this.tbLowPrice.Text = par.Filter.ScValues[0];
                                    this.tbHighPrice.Text = par.Filter.ScValues[1];
                                    break;
                                case SearchSign.IsEqual:
                                case SearchSign.GreaterThen:
                                case SearchSign.NoLessThen:

                                    this.tbLowPrice.Text = par.Filter.ScValues[0];
                                    break;
                                case SearchSign.NoMoreThen:
                                case SearchSign.LessThen:

                                    this.tbHighPrice.Text = par.Filter.ScValues[0];
                                    break;
                                default:
                                    break;
                            }
                        }
                        else if (typeof(MutiSelectFilter) == filterType)
                        {
                            // The codes match what btConfirm_Click writes: "1" for group price and
                            // "0" for keyword price. Two values check both boxes, a single value
                            // other than "1" counts as keyword price, and any other count leaves
                            // the checkboxes as they are.
                            if (par.Filter.ScValues.Count == 2)
                            {                                
                                this.cbUseGroupPrice.Checked = true;
                                this.cbUseKeywordPrice.Checked = true;
                            }
                            else if (par.Filter.ScValues.Count == 1)
                            {
                                if (par.Filter.ScValues[0].Equals("1"))
                                {
                                    this.cbUseGroupPrice.Checked = true;
                                    this.cbUseKeywordPrice.Checked = false;
                                }
                                else
                                {
                                    this.cbUseGroupPrice.Checked = false;
                                    this.cbUseKeywordPrice.Checked = true;
                                }
                            }
                        }
                    }

                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Hides the popup before building anything, so when no condition is set it closes without
        /// raising an event and the previous filter stays in force.
        /// </summary>
        private void btConfirm_Click(object sender, EventArgs e)
        {
            if (this.Popup != null)
            {
                this.Popup.Visible = false;
            }

            Dictionary<string, BaseFilter> searchFilters = new Dictionary<string, BaseFilter>();
            List<UnoinFilterPara> filterParas = new List<UnoinFilterPara>();
            string showText = string.Empty;

            // ConvertPrice turns a lone "." into an empty string, so such a box counts as having
            // no bound.
            if (!string.IsNullOrEmpty(this.ConvertPrice(this.tbLowPrice.Text)) || !string.IsNullOrEmpty(this.ConvertPrice(this.tbHighPrice.Text)))
            {
                //价格筛选条件能为空
                Number number = new Number();
                number.ColName = "Price";

                // Only a high value gives NoMoreThen and only a low value gives NoLessThen; in
                // both cases the single value goes into FirstOrMin. For example, low "" and high
                // "5." gives "5.0", NoMoreThen and the text "<= 5.0 ".
                if (string.IsNullOrEmpty(this.ConvertPrice(this.tbLowPrice.Text)))
                {
                    number.Condition = SearchSign.NoMoreThen;
                    string hp = this.ConvertPrice(this.tbHighPrice.Text);

                    if (!string.IsNullOrEmpty(hp))
                    {
                        number.FirstOrMin = hp;
                        showText = string.Format("<= {0} ", hp);
                    }

                }
                else if (string.IsNullOrEmpty(this.ConvertPrice(this.tbHighPrice.Text)))
                {
                    number.Condition = SearchSign.NoLessThen;
                    string lp = this.ConvertPrice(this.tbLowPrice.Text);

                    if (!string.IsNullOrEmpty(lp))
                    {
                        number.FirstOrMin = lp;
                        showText = string.Format(">={0} ", lp);
                    }

                }
                else
                {
                    // With both bounds the low value goes into FirstOrMin and the high into
                    // SecondOrMax; for example low ".5" and high "10" gives the text "0.5-10 ".
                    number.Condition = SearchSign.Range;
                    string hp = this.ConvertPrice(this.tbHighPrice.Text);
                    string lp = this.ConvertPrice(this.tbLowPrice.Text);

                    if (!string.IsNullOrEmpty(lp))
                    {
                        number.FirstOrMin = lp;
                    }

                    if(!string.IsNullOrEmpty(hp))
                    {
                        number.SecondOrMax = hp;
                    }

                    showText = string.Format("{0}-{1} ", lp, hp);
                }
                NumberFilter filter = new NumberFilter(number,this.tabType);
                UnoinFilterPara scf = new UnoinFilterPara();
                scf.Connect = ConnectionSign.RelationAnd;
                scf.Filter = filter;
                filterParas.Add(scf);
            }

            // Each checked box adds its code ("1" group price, "0" keyword price) and a label
            // appended after any price text, so with both checked the Include filter lists both
            // codes.
            if (this.cbUseGroupPrice.Checked || this.cbUseKeywordPrice.Checked)
            {
                // 组or关键词
                List<string> isGroupPrices = new List<string>();

                if(this.cbUseGroupPrice.Checked)
                {
                    isGroupPrices.Add("1");
                    showText += "使用组出价 ";
                }

                if (this.cbUseKeywordPrice.Checked)
                {
                    isGroupPrices.Add("0");
                    showText += "使用关键词出价 ";
                }

                MutiSelectFilter muti = new MutiSelectFilter("IsGroupPrice", SearchSign.Include, isGroupPrices, this.tabType);
                UnoinFilterPara scfPara = new UnoinFilterPara();
                scfPara.Connect = ConnectionSign.RelationAnd;
                scfPara.Filter = muti;
                filterParas.Add(scfPara);
            }


            if (filterParas.Count <= 0) return;

            // Keyed by filterSettings.ColName, the same key InitializeFilterInformation looks up
            // when the popup opens on the Keyword tab.
            UnionFilter uf = new UnionFilter(filterParas);
            uf.FilterShowText = showText;
            searchFilters.Add(this.filterSettings.ColName, uf);
            Melrorix.MyControl.FilterEventArgs filterArgs = new Melrorix.MyControl.FilterEventArgs(searchFilters);
            this.OnFilterConfirmed(filterArgs);
        }

        /// <summary>
        /// Only hides the popup; no filter event is raised and typed values stay in the boxes.
        /// </summary>
        private void btCancel_Click(object sender, EventArgs e)
        {
            if (this.Popup != null)
            {
                this.Popup.Visible = false;
            }
        }

        private void FilterPriceRangePopupForm_Load(object sender, EventArgs e)
        {
            this.lbDescription.Text = this.filterDescription;
        }

        private void tbLowPrice_TextChanged(object sender, EventArgs e)
        {
            // The caret position is captured before Text is reassigned, so it can be put back
            // where it was instead of where the assignment leaves it.
            int cursor = this.tbLowPrice.SelectionStart;

            // A valid edit becomes the new backup; an invalid one, such as a third decimal digit
            // or a letter, is replaced by the previous backup.
            if(ValidatePrice(this.tbLowPrice.Text))
            {
                lowPriceBackup = this.tbLowPrice.Text;
            }

            this.tbLowPrice.Text = lowPriceBackup;
            this.tbLowPrice.SelectionStart = cursor;
        }

        /// <summary>
        /// Supplies a missing digit on either side of the dot: ".5" becomes "0.5", "5." becomes
        /// "5.0", and "." becomes empty. Text without a dot, including an empty string, is returned
        /// unchanged.
        /// </summary>
        private string ConvertPrice(string price)
        {
            if (price.Contains("."))
            {
                string[] ps = price.Split(new char[] {'.'});

                if (string.IsNullOrEmpty(ps[0]) && string.IsNullOrEmpty(ps[1]))
                {
                    price = string.Empty;
                }
                else if (string.IsNullOrEmpty(ps[0]))
                {
                    price = "0" + price;
                }
                else if (string.IsNullOrEmpty(ps[1]))
                {
                    price = price + "0";
                }
            }

            return price;
        }

        /// <summary>
        /// Empty text is valid so a box can be cleared; otherwise it must contain only digits and
        /// dots, at most one dot, at most two digits after it, and at most maxPriceBits characters.
        /// A lone "." passes, and ConvertPrice later treats it as empty.
        /// </summary>
        private bool ValidatePrice(string price)
        {
            if (string.IsNullOrEmpty(price))
            {
                return true;
            }

            if (!this.regPrice.IsMatch(price))
            {
                return false;
            }

            if (price.Contains("."))
            {
                string[] ps = price.Split(new char[] {'.'});

                // For "1.2.3" this check sees "2" and passes, and the part count below rejects the
                // text; "3.141" fails here.
                if (!string.IsNullOrEmpty(ps[1]) && ps[1].Length > 2)
                {
                    return false;
                }

                if (ps.Length > 2)
                {
                    return false;
                }
            }

            if (price.Length > this.maxPriceBits)
            {
                return false;
            }

            return true;
        }

        private void tbLowPrice_MouseClick(object sender, MouseEventArgs e)
        {
            this.tbLowPrice.Focus();
        }

        private void tbHighPrice_TextChanged(object sender, EventArgs e)
        {
            // Uses its own backup, so each box falls back to its own last valid text.
            int cursor = this.tbHighPrice.SelectionStart;

            if (ValidatePrice(this.tbHighPrice.Text))
            {
                highPriceBackup = this.tbHighPrice.Text;
            }

            this.tbHighPrice.Text = highPriceBackup;
            this.tbHighPrice.SelectionStart = cursor;
        }

        /// <summary>
        /// 模板应用
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void filterTemplateClickControl1_FilterTemplateApplyEvent(object sender, EventArgs e)
        {
            // Passes the template apply on to the base form's handling.
            OnFilterTemplateApply();
        }
    }
}
