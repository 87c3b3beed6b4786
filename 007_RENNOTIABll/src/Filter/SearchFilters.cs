using System.Collections.Generic;
using System.Linq;
using RENNOTIA.Model;

namespace RENNOTIA.Bll.Filter
{
    /// <summary>
    /// 列表的搜索结果筛选器：按列名保存，取交集
    /// </summary>
    public class SearchFilters
    {
        private Dictionary<string, BaseFilter> currentFilters = new Dictionary<string, BaseFilter>();

        public Dictionary<string, BaseFilter> CurrentFilters
        {
            get { return currentFilters; }
        }

        /// <summary>
        /// 非空的筛选器新增或替换，空的删除同名筛选器
        /// </summary>
        public void AddFilters(Dictionary<string, BaseFilter> filters)
        {
            foreach (KeyValuePair<string, BaseFilter> item in filters)
            {
                if (item.Value != null)
                {
                    currentFilters[item.Key] = item.Value;
                }
                else
                {
                    currentFilters.Remove(item.Key);
                }
            }
        }

        /// <summary>
        /// 符合所有筛选器的uuid；没有筛选器时返回null
        /// </summary>
        public List<string> GetUuidsByFilter(DBKey key)
        {
            if (currentFilters.Count == 0)
            {
                return null;
            }
            HashSet<string> uuids = null;
            foreach (BaseFilter filter in currentFilters.Values)
            {
                if (uuids == null)
                {
                    uuids = new HashSet<string>(filter.Exceute(key));
                }
                else
                {
                    uuids.IntersectWith(filter.Exceute(key));
                }
            }
            return uuids.ToList();
        }
    }
}
