/*
 * Declares material storage scoped by plan and group uuids on the material contract. It covers
 * deletion by plan or group, failure listing, upload counts and uuids filtered by tag, and batched
 * reads of upload or deleted materials. It also has shadow uuids, id lists by plan id, and plan
 * uuids by material uuid.
 */
using MelrorixEnum = RENNOTIA.Model.MelrorixEnum;
using System.Collections.Generic;
using RENNOTIA.Model;
using RENNOTIA.Model.Entity;

namespace RENNOTIA.Bll.Interfaces
{
    /// <summary>
    /// 推广计划和推广组三级关系物料
    /// </summary>
    public interface IPlanGroupMaterialBusiness : IMaterialBusiness
	{
        int DeleteByCpcPlanuuid(DBKey dbKey, IEnumerable<string> planuuids);

        int DeleteByGroupuuids(DBKey dbKey, IEnumerable<string> groupuuids);

        /// <summary>
        /// Has the same signature as IUploadBusiness.GetFailedList, so a type implementing both
        /// needs one public method.
        /// </summary>
        IEnumerable<MCheckFailedModel> GetFailedList(DBKey dbKey, IEnumerable<string> planuuids);

        /// <summary>
        /// notInGroupUuids names groups to leave out of the count.
        /// </summary>
        IEnumerable<IPlanGroupMaterialEntity> GetUploadMaterialCount(DBKey dbKey, IEnumerable<string> planuuids, IEnumerable<string> notInGroupUuids);

        IEnumerable<string> GetUploadMaterialuuids(DBKey dbKey, IEnumerable<string> planuuids, IEnumerable<string> groupuuids, MelrorixEnum.OnlineType tag);

        /// <summary>
        /// Takes batchCount and an action that receives each batch. It also returns a sequence, and
        /// the implementation sets how that sequence relates to the batches.
        /// </summary>
        IEnumerable<IMaterialEntity> GetUploadMaterialBatch(DBKey dbKey, IEnumerable<string> planuuids, IEnumerable<string> groupuuids, MelrorixEnum.OnlineType tag, int batchCount, System.Action<IEnumerable<IMaterialEntity>> batchEntityCallback);

        /// <summary>
        /// Has the same batching shape as GetUploadMaterialBatch.
        /// </summary>
        IEnumerable<IMaterialEntity> GetUploadMaterialDeletedBatch(DBKey dbKey, IEnumerable<string> planuuids, IEnumerable<string> groupuuids, MelrorixEnum.OnlineType tag, int batchCount, System.Action<IEnumerable<IMaterialEntity>> batchEntityCallback);

        IEnumerable<string> GetUploadShadowMaterialuuids(DBKey dbKey, IEnumerable<string> planuuids, IEnumerable<string> groupuuids);

        /// <summary>
        /// 得到当前账户所有已经排过序的组件的id 无论Tag是什么状态
        /// </summary>
        /// <param name="plandIds">限定Plan的id</param>
        IEnumerable<long> GetMaterialIdsByPlanIds(DBKey dbKey, IEnumerable<long> plandIds = null);

        /// <summary>
        /// 此版只取第一个
        /// </summary>
        IEnumerable<string> GetPlanUUIDsByUUIDs(DBKey dbKey, IEnumerable<string> uuids);
    }
}
