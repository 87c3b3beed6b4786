/*
 * Holds a named set of advanced-search filters grouped by search type; it starts empty and is
 * filled through AddFilter.
 */
using System.Collections.Generic;
using RENNOTIA.Bll.Filter.Query;
using RENNOTIA.Model;
using RENNOTIA.Model.Interface;

namespace RENNOTIA.Bll.Filter
{
    /// <summary>
    /// 高级筛选模板
    /// </summary>
    public class FilterTemplate
    {
        public FilterTemplate()
        {
            FilterDicBySearchType = new Dictionary<EMAdvanceSearchType, List<BaseFilter>>();
        }

        public string Name { get; set; }
        
        public Dictionary<EMAdvanceSearchType, List<BaseFilter>> FilterDicBySearchType { get; set; } 

        public void ClearFilters()
        {
            FilterDicBySearchType.Clear();
        }

        /// <summary>
        /// Sums the list sizes over all search types, so it is 0 for a new template or after
        /// ClearFilters.
        /// </summary>
        public int GetFilterCount()
        {
            int count = 0;
            foreach (var item in FilterDicBySearchType)
            {
                count += item.Value.Count;
            }
            return count;
        }

        /// <summary>
        /// A NoneFilter is dropped, so it never counts in GetFilterCount. Any other filter is
        /// appended, even if the same instance is already in that type's list. The first filter for
        /// a type creates the list.
        /// </summary>
        public void AddFilter(EMAdvanceSearchType searchType, BaseFilter filter)
        {
            if (filter is NoneFilter)//全部类型则不筛选
            {
                return;
            }
            //筛选大类是否存在
            if (FilterDicBySearchType.ContainsKey(searchType))
            {
                FilterDicBySearchType[searchType].Add(filter);
            }
            else
            {
                List<BaseFilter> lfilter = new List<BaseFilter>()
                {
                    filter
                };
                FilterDicBySearchType[searchType] = lfilter;
            }
        }
    }  
}
