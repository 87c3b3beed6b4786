/*
 * Declares the shared material contract that the material-style, plan-group, list-component and
 * plan contracts inherit. It covers virtual delete and restore by UUID, hard delete by UUID or id,
 * and lookups returning IMaterialEntity. It also has local-state and tag checks and a whole-table
 * drop or delete.
 */
using MelrorixEnum = RENNOTIA.Model.MelrorixEnum;
using RENNOTIA.Model;
using RENNOTIA.Model.Entity;
using System.Collections.Generic;
namespace RENNOTIA.Bll.Interfaces
{
    public interface IMaterialBusiness : IBaseBusiness
    {
        /// <summary>
        /// effectPlans is an array of string lists passed by ref, so an implementation can replace
        /// the caller's array as well as fill it.
        /// </summary>
        bool DeleteVirtualByUUIDs(DBKey dbKey, IEnumerable<string> uuids, ref List<string>[] effectPlans);

        /// <summary>
        /// Takes the same ref effectPlans shape as DeleteVirtualByUUIDs.
        /// </summary>
        bool RestoreByUUIDs(DBKey dbKey, IEnumerable<string> uuids, ref List<string>[] effectPlans);

        int DeleteByUUIDs(DBKey dbKey, IEnumerable<string> uuids);

        int DeleteByIds(DBKey dbKey, IEnumerable<long> ids);

        IEnumerable<IMaterialEntity> GetListByIds(DBKey dbKey, IEnumerable<long> ids);

        IEnumerable<IMaterialEntity> GetListByUUIDs(DBKey dbKey, IEnumerable<string> uuids);

        /// <summary>
        /// 判断是否本地状态status的物料，如果有指定物料之外的本地状态，则返回 true
        /// </summary>
        bool IsHaveOtherLocalState(DBKey dBKey, MelrorixEnum.ErrorCode errorCode);

        /// <summary>
        /// 返回大于1就是有不同类型状态
        /// </summary>
        HashSet<int> IsHaveOtherLocalState(DBKey dBKey, IEnumerable<string> uuids);

        int DropTable(DBKey dbKey);

        int Delete(DBKey dbKey);

        bool IsHaveTag(DBKey dbKey, MelrorixEnum.OnlineType @default, IEnumerable<string> selectedUuids);

        MelrorixEnum.OnlineType? GetTagById(DBKey dbKey, long id);
    }
}
