/*
 * Turns the single choice made in a FilterSingleSelectControl into a filter whose form depends on
 * the search type and the column. The control's selection is a dictionary: its keys appear in
 * FilterShowText and its values are what the filter matches. SetFilter maps each supported pair of
 * search type and ColumnName to a multi-select or numeric filter, and 无 gives a NoneFilter. Any
 * other pair yields null, and GetFilter then returns null without setting show text.
 * AfterCreateControl gives the control FieldDescription and any saved content.
 */
using System.Collections.Generic;
using System.Linq;

using RENNOTIA.Bll.Filter;
using RENNOTIA.Model;

namespace Melrorix.Windows.MyControl.Filter
{
    public class SingleSelectFilterProvider : FilterProvider
    {
        /// <summary>
        /// Saves only the first selected value. A null or empty selection saves an empty string.
        /// </summary>
        public override string GetContent()
        {
            FilterSingleSelectControl currentControl = (FilterSingleSelectControl)control;
            Dictionary<string, string> selVals = currentControl.GetSelectValues();
            if (selVals == null || selVals.Count == 0)
            {
                return string.Empty;
            }

            return selVals.Values.ToList()[0];
        }

        public override BaseFilter GetFilter()
        {
            return GetFilter(this.SearchType);
        }

        /// <summary>
        /// The sign is always 等于 and the displayed sign is always "=", even when SetFilter switches
        /// the filter itself to 列表包含.
        /// </summary>
        public override BaseFilter GetFilter(EMAdvanceSearchType searchType)
        {
            BaseFilter filter = null;
            List<string> keys = new List<string>();
            List<string> values = new List<string>();
            SearchSign search = SearchSign.等于;
            string description = "=";

            FilterSingleSelectControl currentControl = (FilterSingleSelectControl)control;
            Dictionary<string, string> selVals = currentControl.GetSelectValues();
            keys = selVals.Keys.ToList();
            values = selVals.Values.ToList();

            // An empty selection gives a NoneFilter, whatever the search type.
            if (values.Count <= 0)
            {
                filter = new NoneFilter();
            }
            else
            {
                filter = SetFilter(values, search, searchType);
            }

            if (filter != null)
            {
                // Keys, not values, are shown: a selected key "On" with FieldDescription "Status"
                // shows "Status = On".
                filter.FilterShowText = FieldDescription + " " + description + " " + string.Join(",", keys.ToArray());
            }

            return filter;
        }

        /// <summary>
        /// Returns null for any search type or column not listed, so a new column needs its own
        /// case here before it produces a filter.
        /// </summary>
        private BaseFilter SetFilter(List<string> values, SearchSign search, EMAdvanceSearchType searchType)
        {
            BaseFilter filter = null;

            switch (searchType)
            {
                case EMAdvanceSearchType.关键词_通用:
                case EMAdvanceSearchType.关键词列表:
                case EMAdvanceSearchType.创意:
                case EMAdvanceSearchType.组推广内容:
                case EMAdvanceSearchType.图片:
                case EMAdvanceSearchType.创意_图片:
                case EMAdvanceSearchType.关键词_外链变更:
                case EMAdvanceSearchType.关键词_创意变更:
                case EMAdvanceSearchType.锚文本图片:
                case EMAdvanceSearchType.文章_图片:
                case EMAdvanceSearchType.关键词_删除:
                case EMAdvanceSearchType.关键词_预算:
                    // In these search types only C_Pause and C_DeviceType build a filter, matching
                    // the selected values with 等于.
                    switch (ColumnName)
                    {
                        case "C_Pause":
                        case "C_DeviceType":
                            filter = new MutiSelectFilter(FieldName, search, values, searchType);
                            break;
                    }

                    break;
                case EMAdvanceSearchType.计划列表:
                    {
                        switch (ColumnName)
                        {
                            case "C_Pause":
                            case "C_joinUnion":
                                filter = new MutiSelectFilter(FieldName, search, values, searchType);
                                break;
                            // If the selection includes "[]", the values are matched as they are
                            // with 等于. Otherwise the filter switches to 列表包含 with the single value
                            // "[]", so the rule depends only on whether "[]" was chosen. The
                            // search parameter is a local copy, so the caller's sign is unchanged.
                            case "C_ScheduleStates": //时段设置状态            
                                List<string> settingHours = values;
                                if (!values.Contains("[]"))
                                {
                                    search = SearchSign.列表包含;
                                    settingHours = new List<string>() { "[]" };
                                }

                                filter = new MutiSelectFilter(FieldName, search, settingHours, searchType);
                                break;
                            case "C_RegionsStates": //地域设置状态                     
                                List<string> settingPrices = values;
                                if (!values.Contains("[]"))
                                {
                                    search = SearchSign.列表包含;
                                    settingPrices = new List<string>() { "[]" };
                                }

                                filter = new MutiSelectFilter(FieldName, search, settingPrices, searchType);
                                break;
                            // Budget is compared with 0. Choosing "0" matches a budget equal to 0,
                            // and any other choice matches a budget not equal to 0.
                            case "C_Budget":
                                Number numItem = new Number();

                                if (values.Contains("0"))
                                {
                                    numItem.Condition = SearchSign.等于;
                                    numItem.FirstOrMin = "0";
                                }
                                else
                                {
                                    numItem.Condition = SearchSign.不等于;
                                    numItem.FirstOrMin = "0";
                                }

                                numItem.ColName = FieldName;
                                filter = new NumberFilter(numItem, searchType);
                                break;
                        }
                    }

                    break;

                case EMAdvanceSearchType.无:
                    filter = new NoneFilter();
                    break;
            }

            return filter;
        }

        public override List<string> GetSearchSignDescriptions()
        {
            return new List<string>() { "=" };
        }

        protected override void AfterCreateControl()
        {
            FilterSingleSelectControl currentControl = (FilterSingleSelectControl)control;
            // The control always gets the field description, but the saved selection is restored
            // only when content is non-empty.
            currentControl.SetFieldDescription(FieldDescription);
            if (!string.IsNullOrEmpty(this.content))
            {
                currentControl.SetSelectValue(content);
            }
        }

        protected override System.Windows.Forms.Control CreateControl()
        {
            return new FilterSingleSelectControl();
        }

        protected override List<RENNOTIA.Model.SearchSign> GetSearchSigns()
        {
            return new List<SearchSign>() { SearchSign.等于 };
        }
    }
}
