/*
 * Contract for filters that map a DBKey to a set of matching strings, with display text and
 * condition values.
 */
using System.Collections.Generic;
using RENNOTIA.Model;

namespace RENNOTIA.Bll.Filter {
    public interface IFilter {
        HashSet<string> Exceute(DBKey aDbkey);
        string FilterShowText { set; get; }

        /// <summary>
        /// 取得筛选器的所有条件数据
        /// </summary>
        List<string> ScValues { get; }
    }
}
