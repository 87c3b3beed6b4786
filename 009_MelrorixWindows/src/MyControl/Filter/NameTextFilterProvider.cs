using System.Collections.Generic;

using RENNOTIA.Bll.Filter;
using RENNOTIA.Model;

namespace Melrorix.Windows.MyControl.Filter
{
    /// <summary>
    /// Builds a name filter on FieldName from one value per non-empty line of the text box.
    /// </summary>
    public class NameTextFilterProvider : FilterProvider
    {
        public override string GetContent()
        {
            FilterNameTextControl currentControl = (FilterNameTextControl)control;
            return currentControl.tbText.Text;
        }

        public override BaseFilter GetFilter()
        {
            return GetFilter(this.SearchType);
        }

        public override BaseFilter GetFilter(EMAdvanceSearchType searchType)
        {
            BaseFilter filter = null;
            SearchSign search = SearchSign.Like;
            string sign = "包含";
            if (selectSearchSignIndex != -1)
            {
                search = GetSelectSearchSign();
                sign = GetSelectSearchSignDescription();
            }

            FilterNameTextControl currentControl = (FilterNameTextControl)control;
            List<string> values = currentControl.GetTextValues();
            if (values.Count <= 0)
            {
                filter = new NoneFilter();
            }
            else
            {
                filter = new NameFilter(FieldName, search, values, searchType);
            }

            filter.FilterShowText = FieldDescription + " " + sign + " " + string.Join(",", values.ToArray());
            return filter;
        }

        public override List<string> GetSearchSignDescriptions()
        {
            return new List<string>() { "包含", "等于", "不包含", "不等于" };
        }

        protected override void AfterCreateControl()
        {
            if (string.IsNullOrEmpty(content))
            {
                return;
            }

            FilterNameTextControl currentControl = (FilterNameTextControl)control;
            currentControl.tbText.Text = content;
        }

        protected override System.Windows.Forms.Control CreateControl()
        {
            return new FilterNameTextControl();
        }

        protected override List<SearchSign> GetSearchSigns()
        {
            return new List<SearchSign>() { SearchSign.Like, SearchSign.IsEqual, SearchSign.NotLike, SearchSign.NotEqual };
        }
    }
}
