/*
 * Declares the business-layer contract for material entities. Every method takes a DBKey first,
 * then collections of Int64 ids, UUIDs, plan UUIDs or group UUIDs. The delete methods return a
 * single int for the whole collection. The query methods return sequences of IMaterialEntity,
 * MCheckFailedModel or string UUIDs.
 */
using System;
using System.Collections.Generic;
using RENNOTIA.Model.Entity;
using RENNOTIA.Model.MelrorixEnum;
namespace RENNOTIA.Bll.Interfaces
{
    /// <summary>
    /// Ids and UUIDs are handled by separately named methods rather than overloads, so callers pick
    /// the key kind by method name.
    /// </summary>
    public interface IMaterialBaseBusiness
    {
        int DeleteByUUIDs(RENNOTIA.Model.DBKey dbKey, IEnumerable<string> uuids);
        int DeleteByIds(RENNOTIA.Model.DBKey dbKey, IEnumerable<Int64> ids);
        /// <summary>
        /// Selects the rows to delete by plan UUID rather than by the material's own keys.
        /// </summary>
        int DeleteByCpcPlanuuid(RENNOTIA.Model.DBKey dbKey, IEnumerable<string> planuuids);
        int DeleteByGroupuuids(RENNOTIA.Model.DBKey dbKey, IEnumerable<string> groupuuids);
        IEnumerable<IMaterialEntity> GetListByIds(RENNOTIA.Model.DBKey dbKey, IEnumerable<Int64> ids);
        /// <summary>
        /// Same Int64 input and IMaterialEntity output as GetListByIds, so callers choose the
        /// shadow lookup only by calling this method.
        /// </summary>
        IEnumerable<IMaterialEntity> GetShadowListByIds(RENNOTIA.Model.DBKey dbKey, IEnumerable<Int64> ids);
        IEnumerable<IMaterialEntity> GetListByUUIDs(RENNOTIA.Model.DBKey dbKey, IEnumerable<string> uuids);
        /// <summary>
        /// Filtered by plan UUIDs alone, and yields MCheckFailedModel records instead of entities.
        /// </summary>
        IEnumerable<RENNOTIA.Model.MCheckFailedModel> GetFailedList(RENNOTIA.Model.DBKey dbKey, IEnumerable<string> planuuids);
        /// <summary>
        /// Despite its name, this returns a sequence of entities, not a number. The second
        /// collection lists group UUIDs to leave out.
        /// </summary>
        IEnumerable<IMaterialEntity> GetUploadMaterialCount(RENNOTIA.Model.DBKey dbKey, IEnumerable<string> planuuids, IEnumerable<string> notInGroupUuids);

        /// <summary>
        /// 获取需要重新上传的推广创意的UUID
        /// </summary>
        /// <param name="dbKey"></param>
        /// <returns></returns>
        IEnumerable<string> GetUploadMaterialuuids(RENNOTIA.Model.DBKey dbKey, IEnumerable<string> planuuids,
            IEnumerable<string> groupuuids, OnlineType tag);

        /// <summary>
        /// 批量获取要上传的materialEntity
        /// </summary>
        /// <param name="dbKey"></param>
        /// <param name="planuuids"></param>
        /// <param name="groupuuids"></param>
        /// <param name="tag"></param>
        /// <param name="batchCount"></param>
        /// <param name="batchEntityCallback"></param>
        /// <returns></returns>
        IEnumerable<IMaterialEntity> GetUploadMaterialBatch(RENNOTIA.Model.DBKey dbKey, IEnumerable<string> planuuids,
            IEnumerable<string> groupuuids, OnlineType tag, int batchCount, Action<IEnumerable<IMaterialEntity>> batchEntityCallback);

        /// <summary>
        /// 批量查询出删除状态，且搜狗ID不为空的推广创意
        /// </summary>
        /// <param name="dbKey"></param>
        /// <param name="planuuids"></param>
        /// <param name="groupuuids"></param>
        /// <param name="tag"></param>
        /// <param name="batchCount"></param>
        /// <param name="batchEntityCallback"></param>
        /// <returns></returns>
        IEnumerable<IMaterialEntity> GetUploadMaterialDeletedBatch(RENNOTIA.Model.DBKey dbKey, IEnumerable<string> planuuids,
           IEnumerable<string> groupuuids, OnlineType tag, int batchCount, Action<IEnumerable<IMaterialEntity>> batchEntityCallback);
        /// <summary>
        /// Unlike GetUploadMaterialuuids, this takes no OnlineType tag.
        /// </summary>
        IEnumerable<string> GetUploadShadowMaterialuuids(RENNOTIA.Model.DBKey dbKey, IEnumerable<string> planuuids,
            IEnumerable<string> groupuuids);
    }
}
