using System.Collections.Generic;
using System.Linq.Expressions;
using RENNOTIA.Model;
using RENNOTIA.Model.Entity;
using RENNOTIA.Model.MelrorixEnum;
using RENNOTIA.Bll.Filter;

namespace RENNOTIA.Bll.Interfaces
{
    /// <summary>
    /// Search over grid materials returning counts, ordered ids and entities.
    /// </summary>
    public interface IGridSearchBusiness
    {
        /// <summary>
        /// 获取搜索结果总条数
        /// </summary>
        /// <param name="dbKey"></param>
        /// <param name="condition"></param>
        /// <returns></returns>
        long GetSearchCount(DBKey dbKey, SearchCondition condition, IncrementMergeStatus mergedStatus);

        /// <summary>
        /// 获取搜索结果的uuid列表，带Order排序
        /// </summary>
        /// <param name="dbKey"></param>
        /// <param name="condition"></param>
        /// <returns></returns>
        List<string> GetSearchUUIDList(DBKey dbKey, SearchCondition condition);

        /// <summary>
        /// 根据uuid查询数据,まとめ作业专用：デフォルトキーワード、創意、創意欄正規化
        /// </summary>
        /// <param name="dbKey"></param>
        /// <param name="uuids"></param>
        /// <returns></returns>
        Dictionary<string, IMaterialEntity> GetListByUUIDsWithOrder(DBKey dbKey, IEnumerable<string> uuids);
    }
}
