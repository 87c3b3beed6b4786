/*
 * Declares a list window's search surface: a string index list, a result count narrowed by merge
 * status, and an untyped result list for a SearchCondition.
 */
using MelrorixEnum = RENNOTIA.Model.MelrorixEnum;
using System.Collections.Generic;
using RENNOTIA.Bll.Filter;
using RENNOTIA.Model;

namespace RENNOTIA.Bll.Interfaces
{
    public interface IListWindow
    {
        List<string> MaterialIndexList{ get; set; }

        long GetSearchCount(DBKey dbKey, SearchCondition condition, MelrorixEnum.IncrementMergeStatus mergedStatus);

        IEnumerable<object> GetSearchList(DBKey dbKey, SearchCondition condition);
    }
}
