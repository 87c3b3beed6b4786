/*
 * Turns a low/high percent range typed into a FilterPercentRangeControl into a numeric filter on
 * FieldName, and saves or restores that range as text. GetContent and AfterCreateControl share a
 * "low,high" format, so saved content can fill a new control. GetFilter chooses a one-sided or
 * two-sided condition from which bounds are filled. It then divides each bound by 100 and scales
 * it by Parameter when one is set. A NoneFilter is returned when both inputs are empty or the
 * search type is 无.
 */
using System.Collections.Generic;

using RENNOTIA.Bll.Filter;
using RENNOTIA.Model;

namespace Melrorix.Windows.MyControl.Filter
{
    public class PercentRangeFilterProvider : FilterProvider
    {
        /// <summary>
        /// Saves both inputs as "low,high". An empty side keeps its slot, so "5," means only a low
        /// bound; AfterCreateControl reads the same two-part format.
        /// </summary>
        public override string GetContent()
        {
            FilterPercentRangeControl currentControl = (FilterPercentRangeControl)control;
            return string.Join(",", new string[] { currentControl.LowPrice, currentControl.HighPrice });
        }

        public override BaseFilter GetFilter()
        {
            // Passes the provider's own SearchType, so both overloads build the same filter for
            // the same inputs.
            return GetFilter(this.SearchType);
        }

        public override BaseFilter GetFilter(EMAdvanceSearchType searchType)
        {
            FilterPercentRangeControl currentControl = (FilterPercentRangeControl)control;
            Number numFilterItem = new Number();
            numFilterItem.ColName = FieldName;

            BaseFilter filter = null;
            string description = string.Empty;

            // With no input at all the result is a NoneFilter whose show text is just the field
            // description and a space, since description is still empty.
            if (string.IsNullOrEmpty(currentControl.LowPrice) && string.IsNullOrEmpty(currentControl.HighPrice))
            {
                filter = new NoneFilter();
                filter.FilterShowText = FieldDescription + " " + description;
                return filter;
            }

            // Only the high side is filled, giving a single upper bound. If ConvertPrice returns
            // empty, the condition is set but FirstOrMin stays unset and the description stays
            // empty.
            if (string.IsNullOrEmpty(currentControl.LowPrice))
            {
                numFilterItem.Condition = SearchSign.小于等于;
                string high = currentControl.ConvertPrice(currentControl.HighPrice);
                if (!string.IsNullOrEmpty(high))
                {
                    // Bounds are stored as fractions: a typed 50 becomes 0.5 here. float.Parse
                    // throws on text it cannot parse.
                    numFilterItem.FirstOrMin = (float.Parse(high) / 100).ToString();
                    description = string.Format("{0} {1} ", "<=", numFilterItem.FirstOrMin);
                }
            }
            else if (string.IsNullOrEmpty(currentControl.HighPrice))
            {
                numFilterItem.Condition = SearchSign.大于等于;
                string low = currentControl.ConvertPrice(currentControl.LowPrice);
                if (!string.IsNullOrEmpty(low))
                {
                    numFilterItem.FirstOrMin = (float.Parse(low) / 100).ToString();
                    description = string.Format("{0} {1} ", ">=", numFilterItem.FirstOrMin);
                }
            }
            else
            {
                // Both raw inputs are filled, but the converted values decide the final condition.
                // If only one converts to non-empty text, the filter falls back to a one-sided
                // bound, and that value always goes into FirstOrMin. If neither converts, the
                // condition stays 范围 with no bounds.
                numFilterItem.Condition = SearchSign.范围;
                string low = currentControl.ConvertPrice(currentControl.LowPrice);
                string high = currentControl.ConvertPrice(currentControl.HighPrice);
                bool hasLow = !string.IsNullOrEmpty(low);
                bool hasHigh = !string.IsNullOrEmpty(high);

                if (hasLow && hasHigh)
                {
                    numFilterItem.FirstOrMin = (float.Parse(low) / 100).ToString();
                    numFilterItem.SecondOrMax = (float.Parse(high) / 100).ToString();
                    description = string.Format(" {0}-{1} ", numFilterItem.FirstOrMin, numFilterItem.SecondOrMax);
                    numFilterItem.Condition = SearchSign.范围;
                }
                else if (hasLow)
                {
                    numFilterItem.FirstOrMin = (float.Parse(low) / 100).ToString();
                    description = string.Format(" >={0} ", numFilterItem.FirstOrMin);
                    numFilterItem.Condition = SearchSign.大于等于;
                }
                else if (hasHigh)
                {
                    numFilterItem.FirstOrMin = (float.Parse(high) / 100).ToString();
                    description = string.Format(" <={0} ", numFilterItem.FirstOrMin);
                    numFilterItem.Condition = SearchSign.小于等于;
                }
            }

            // When Parameter is set it scales each bound after the /100 step. For example, an
            // input of 50 with Parameter "2" gives 0.5 and then 1. Only bounds that were filled
            // are scaled.
            if (!string.IsNullOrEmpty(Parameter))
            {
                float param = float.Parse(Parameter);
                if (!string.IsNullOrEmpty(numFilterItem.FirstOrMin))
                {
                    numFilterItem.FirstOrMin = (float.Parse(numFilterItem.FirstOrMin) * param).ToString();
                }

                if (!string.IsNullOrEmpty(numFilterItem.SecondOrMax))
                {
                    numFilterItem.SecondOrMax = (float.Parse(numFilterItem.SecondOrMax) * param).ToString();
                }
            }

            // Under 无 the numeric item is still built, but only its description reaches the
            // NoneFilter.
            if (searchType == EMAdvanceSearchType.无)
            {
                filter = new NoneFilter();
            }
            else
            {
                filter = new NumberFilter(numFilterItem, searchType);
            }

            filter.FilterShowText = FieldDescription + " " + description;
            return filter;
        }

        public override List<string> GetSearchSignDescriptions()
        {
            // One description, matching the single sign that GetSearchSigns returns.
            return new List<string>() { "=" };
        }

        protected override void AfterCreateControl()
        {
            FilterPercentRangeControl currentControl = (FilterPercentRangeControl)control;
            // Content that does not split into exactly two parts is ignored and the control keeps
            // its defaults. A comma inside either value would produce extra parts and be dropped
            // this way.
            if (!string.IsNullOrEmpty(content))
            {
                string[] strs = content.Split(new char[] { ',' });
                if (strs.Length != 2)
                {
                    return;
                }

                currentControl.LowPrice = strs[0];
                currentControl.HighPrice = strs[1];
            }
        }

        protected override System.Windows.Forms.Control CreateControl()
        {
            return new FilterPercentRangeControl();
        }

        protected override List<SearchSign> GetSearchSigns()
        {
            return new List<SearchSign>() { SearchSign.等于 };
        }
    }
}
