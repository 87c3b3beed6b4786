/*
 * Contract for ShadowIdea records on the base and material contracts. It deletes by long ids,
 * group uuids or plan uuids, lists upload ids, lists shadow material ids for plan ids, and inserts
 * batches through two separate paths.
 */
using System.Collections.Generic;
using System.Linq.Expressions;
using RENNOTIA.Model;
using RENNOTIA.Model.Entity;
using RENNOTIA.Model.MelrorixEnum;

namespace RENNOTIA.Bll.Interfaces
{
    public interface IIdeaShadowBusiness : IBaseBusiness, IMaterialBusiness
    {
        /// <summary>
        /// Takes long ids and returns an int count.
        /// </summary>
        int DeleteByIds(DBKey dbKey, IEnumerable<long> ids);

        /// <summary>
        /// 删除根据Group的uuids删除创意影子
        /// 顺带删掉shadowIdea所属的ExtraShadowIdea
        /// </summary>
        /// <param name="dbKey">Group所属的创意影子的Key</param>
        /// <param name="groupuuids">Group的Uuids</param>
        /// <returns></returns>
        int DeleteByGroupuuids(DBKey dbKey, IEnumerable<string> groupuuids);

        /// <summary>
        /// 根据计划的uuids删除创意影子
        /// 顺带删掉shadowIdea所属的ExtraShadowIdea
        /// </summary>
        /// <param name="dbKey"></param>
        /// <param name="planuuids">计划的Uuids</param>
        /// <returns></returns>
        int DeleteByCpcPlanuuid(DBKey dbKey, IEnumerable<string> planuuids);

        /// <summary>
        /// Takes plan uuids, the notGroupuuids list and an OnlineType tag, and returns long ids.
        /// </summary>
        IEnumerable<long> GetUploaduuids(DBKey key, IEnumerable<string> planuuids,
            IEnumerable<string> notGroupuuids, OnlineType tag);

        /// <summary>
        /// plandIds defaults to null.
        /// </summary>
        IEnumerable<long> GetShadowMaterialIdsByPlanIds(DBKey dbKey, IEnumerable<long> plandIds = null);

        #region Model的生成、查询

        long InsertList(DBKey dbKey, IEnumerable<ShadowIdea> models);
        /// <summary>
        /// Separate from InsertList; both take ShadowIdea batches and return long.
        /// </summary>
        long InsertListThenUpdateIdea(DBKey dbKey, IEnumerable<ShadowIdea> models);

        #endregion
    }
}
