/*
 * Holds a named set of filters grouped by search type. AddFilter appends a filter to its type's
 * list, creating the list on first use and dropping NoneFilter placeholders. GetFilterCount sums
 * every list. NoneFilter is the do-nothing filter, and it cannot be executed.
 */
using System.Collections.Generic;
using RENNOTIA.Model;

namespace RENNOTIA.Bll.Filter
{
    public class FilterTemplate
    {
        public FilterTemplate()
        {
            this.FilterDicBySearchType = new Dictionary<EMAdvanceSearchType, List<BaseFilter>>();
        }

        public string Name { get;set; }
        public Dictionary<EMAdvanceSearchType, List<BaseFilter>> FilterDicBySearchType { get; set; }

        //清空所有筛选器
        public void ClearFilters()
        {
            this.FilterDicBySearchType.Clear();
        }

        /// <summary>
        /// 获取筛选器总数
        /// </summary>
        public int GetFilterCount()
        {
            int count = 0;
            // Counts filters across all search types: two under Keyword and one under Idea give 3,
            // and an empty map gives 0.
            foreach (KeyValuePair<EMAdvanceSearchType, List<BaseFilter>> pair in FilterDicBySearchType)
            {
                count += pair.Value.Count;
            }

            return count;
        }

        public void AddFilter(EMAdvanceSearchType searchType, BaseFilter filter)
        {
            // A NoneFilter is never stored, so it neither raises the count nor reaches execution,
            // where its Exceute would throw.
            if (filter is NoneFilter)
            {
                return;
            }
            if (FilterDicBySearchType.ContainsKey(searchType))
            {
                FilterDicBySearchType[searchType].Add(filter);
            }
            else
            {
                List<BaseFilter> list = new List<BaseFilter> { filter };
                FilterDicBySearchType[searchType] = list;
            }    
            
        }  
    }

    //无筛选器
    public class NoneFilter : BaseFilter
    {
        public override HashSet<string> Exceute(DBKey aDbkey)
        {
            // Throws on every call; AddFilter keeps filters of this type out of the template.
            throw new System.NotSupportedException();
        }

        public override string FilterShowText { get; set; }

        public override List<string> ScValues
        {
            get
            {
                // A new empty list on each get, so anything added to it is lost.
                return new List<string>();
            }
        }
    }
}
