/*
 * Builds a compound filter from a bid price range and two checkboxes on a FilterPriceRangeControl,
 * and saves or restores all four inputs as one comma-separated string. GetFilter adds a numeric
 * condition on the "Price" column when either bound converts to non-empty text. It adds a
 * multi-select on "IsGroupPrice" when either checkbox is ticked, and joins the parts with 并且. With
 * neither part it returns a NoneFilter. Only the parameterless GetFilter works; the overload that
 * takes a search type throws.
 */
using System.Collections.Generic;

using RENNOTIA.Bll.Filter;
using RENNOTIA.Model;

namespace Melrorix.Windows.MyControl.Filter
{
    public class PriceRangeFilterProvider : FilterProvider
    {
        public override string GetContent()
        {
            FilterPriceRangeControl currentControl = (FilterPriceRangeControl)control;
            // Joins low, high and the two flags as four parts, with each flag written as the text
            // of a bool (True or False). AfterCreateControl parses these back with bool.Parse.
            return string.Join(",", new object[] { currentControl.LowPrice, currentControl.HighPrice, currentControl.UseGroupPrice, currentControl.UseKeywordPrice });
        }

        public override BaseFilter GetFilter()
        {
            FilterPriceRangeControl currentControl = (FilterPriceRangeControl)control;
            List<UnoinFilterPara> paraList = new List<UnoinFilterPara>();

            BaseFilter filter = null;
            string description = string.Empty;
            // 出价范围处理
            if (!string.IsNullOrEmpty(currentControl.ConvertPrice(currentControl.LowPrice)) || !string.IsNullOrEmpty(currentControl.ConvertPrice(currentControl.HighPrice)))
            {
                Number numFilterItem = new Number();
                // The column is fixed to "Price" rather than FieldName. Bounds are passed on
                // exactly as converted, with no scaling.
                numFilterItem.ColName = "Price";
                if (string.IsNullOrEmpty(currentControl.ConvertPrice(currentControl.LowPrice)))
                {
                    numFilterItem.Condition = SearchSign.小于等于;
                    string high = currentControl.ConvertPrice(currentControl.HighPrice);
                    if (!string.IsNullOrEmpty(high))
                    {
                        numFilterItem.FirstOrMin = high;
                        description = string.Format("{0} {1} ", "<=", numFilterItem.FirstOrMin);
                    }
                }
                else if (string.IsNullOrEmpty(currentControl.ConvertPrice(currentControl.HighPrice)))
                {
                    numFilterItem.Condition = SearchSign.大于等于;
                    string low = currentControl.ConvertPrice(currentControl.LowPrice);
                    if (!string.IsNullOrEmpty(low))
                    {
                        numFilterItem.FirstOrMin = low;
                        // Example: low 1 and no high gives ">=1 " as the description.
                        description = string.Format("{0}{1} ", ">=", numFilterItem.FirstOrMin);
                    }
                }
                else
                {
                    // Both sides converted to non-empty text here, so the description reads like
                    // "1-5 ".
                    numFilterItem.Condition = SearchSign.范围;
                    string high = currentControl.ConvertPrice(currentControl.HighPrice);
                    string low = currentControl.ConvertPrice(currentControl.LowPrice);
                    if (!string.IsNullOrEmpty(low))
                    {
                        numFilterItem.FirstOrMin = low;
                    }

                    if (!string.IsNullOrEmpty(high))
                    {
                        numFilterItem.SecondOrMax = high;
                    }

                    description = string.Format("{0}-{1} ", low, high);
                }

                // The price part uses the provider's SearchType. Union parts are joined with 并且,
                // so the price and price-source conditions must both hold.
                NumberFilter filterPrice = new NumberFilter(numFilterItem, this.SearchType);
                UnoinFilterPara unionPrice = new UnoinFilterPara();
                unionPrice.Connect = ConnectionSign.并且;
                unionPrice.Filter = filterPrice;
                paraList.Add(unionPrice);
            }

            if (currentControl.UseGroupPrice || currentControl.UseKeywordPrice)
            {
                // Each ticked box adds one value to match in IsGroupPrice: "1" for group price and
                // "0" for keyword price. Ticking both allows either kind of row and appends both
                // labels to the description.
                List<string> m_input = new List<string>();
                if (currentControl.UseGroupPrice)
                {
                    m_input.Add("1");
                    description += "使用组出价 ";
                }

                if (currentControl.UseKeywordPrice)
                {
                    m_input.Add("0");
                    description += "使用关键词出价 ";
                }

                MutiSelectFilter keywordSelectSubmitFilter = new MutiSelectFilter("IsGroupPrice", SearchSign.等于, m_input, this.SearchType);
                UnoinFilterPara unionP = new UnoinFilterPara();
                unionP.Connect = ConnectionSign.并且;
                unionP.Filter = keywordSelectSubmitFilter;
                paraList.Add(unionP);
            }

            // No usable price bound and no ticked box gives a NoneFilter, which still carries the
            // description text.
            if (paraList.Count <= 0)
            {
                filter = new NoneFilter();
            }
            else
            {
                filter = new UnionFilter(paraList);
            }

            filter.FilterShowText = FieldDescription + " " + description;
            return filter;
        }

        public override BaseFilter GetFilter(EMAdvanceSearchType searchType)
        {
            // Callers must use the parameterless GetFilter, which reads SearchType itself.
            throw new System.NotSupportedException();
        }

        public override List<string> GetSearchSignDescriptions()
        {
            return new List<string>() { "=" };
        }

        protected override void AfterCreateControl()
        {
            FilterPriceRangeControl currentControl = (FilterPriceRangeControl)control;
            // Missing or malformed content sets both checkboxes to ticked and leaves the price
            // fields untouched. With four parts, a flag that is not True or False makes bool.Parse
            // throw.
            if (string.IsNullOrEmpty(content))
            {
                currentControl.UseGroupPrice = currentControl.UseKeywordPrice = true;
                return;
            }

            string[] strs = content.Split(new char[] { ',' });
            if (strs.Length != 4)
            {
                currentControl.UseGroupPrice = currentControl.UseKeywordPrice = true;
                return;
            }

            currentControl.LowPrice = strs[0];
            currentControl.HighPrice = strs[1];
            currentControl.UseGroupPrice = bool.Parse(strs[2]);
            currentControl.UseKeywordPrice = bool.Parse(strs[3]);
        }

        protected override System.Windows.Forms.Control CreateControl()
        {
            return new FilterPriceRangeControl();
        }

        protected override List<RENNOTIA.Model.SearchSign> GetSearchSigns()
        {
            return new List<SearchSign>() { SearchSign.等于 };
        }
    }
}
