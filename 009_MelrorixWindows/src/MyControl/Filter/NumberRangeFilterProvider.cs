using System.Collections.Generic;

using RENNOTIA.Bll.Filter;
using RENNOTIA.Model;

namespace Melrorix.Windows.MyControl.Filter
{
    /// <summary>
    /// Turns a low/high pair into a number filter on FieldName, as the percentage builder does
    /// but without the divide by 100.
    /// </summary>
    public class NumberRangeFilterProvider : FilterProvider
    {
        public override string GetContent()
        {
            FilterNumberRangeControl currentControl = (FilterNumberRangeControl)control;
            return string.Join(",", new string[] { currentControl.LowPrice, currentControl.HighPrice });
        }

        public override BaseFilter GetFilter()
        {
            return GetFilter(this.SearchType);
        }

        public override BaseFilter GetFilter(EMAdvanceSearchType searchType)
        {
            FilterNumberRangeControl currentControl = (FilterNumberRangeControl)control;
            Number numFilterItem = new Number();
            numFilterItem.ColName = FieldName;
            BaseFilter filter = null;
            string description = string.Empty;

            string low = currentControl.ConvertPrice(currentControl.LowPrice);
            string high = currentControl.ConvertPrice(currentControl.HighPrice);
            if (string.IsNullOrEmpty(low) && string.IsNullOrEmpty(high))
            {
                filter = new NoneFilter();
                filter.FilterShowText = FieldDescription + " " + description;
                return filter;
            }

            if (string.IsNullOrEmpty(low))
            {
                numFilterItem.Condition = SearchSign.小于等于;
                numFilterItem.FirstOrMin = high;
                description = string.Format("{0} {1} ", "<=", high);
            }
            else if (string.IsNullOrEmpty(high))
            {
                numFilterItem.Condition = SearchSign.大于等于;
                numFilterItem.FirstOrMin = low;
                description = string.Format("{0} {1} ", ">=", low);
            }
            else
            {
                numFilterItem.Condition = SearchSign.范围;
                numFilterItem.FirstOrMin = low;
                numFilterItem.SecondOrMax = high;
                description = string.Format(" {0}-{1} ", low, high);
            }

            if (!string.IsNullOrEmpty(Parameter))
            {
                float param = float.Parse(Parameter);
                numFilterItem.FirstOrMin = (float.Parse(numFilterItem.FirstOrMin) * param).ToString();
                if (!string.IsNullOrEmpty(numFilterItem.SecondOrMax))
                {
                    numFilterItem.SecondOrMax = (float.Parse(numFilterItem.SecondOrMax) * param).ToString();
                }
            }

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
            return new List<string>() { "=" };
        }

        protected override void AfterCreateControl()
        {
            FilterNumberRangeControl currentControl = (FilterNumberRangeControl)control;
            currentControl.ColumnName = ColumnName;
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
            return new FilterNumberRangeControl();
        }

        protected override List<SearchSign> GetSearchSigns()
        {
            return new List<SearchSign>() { SearchSign.等于 };
        }
    }
}
