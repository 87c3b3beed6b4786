/*
 * Declares the material-style contract that the picture-set, picture-text, single-image, subchain
 * and list-component contracts build on. It pairs queries on normal materials with matching ones
 * on their shadows: ids, upload uuids and deletion. It also adds binding and group-name updates,
 * bind counts, cascade deletion by group or plan, failure listing and copying at a given level.
 * The shadow lookup comes from IShadowBusiness.
 */
using MelrorixEnum = RENNOTIA.Model.MelrorixEnum;
using RENNOTIA.Bll.Filter;
using RENNOTIA.Model;
using RENNOTIA.Model.Entity;
using RENNOTIA.Model.Model;
using System.Collections.Generic;
using System.Linq.Expressions;

namespace RENNOTIA.Bll.Interfaces
{
    public interface IMaterialStyleBusiness : IMaterialBusiness, IBaseBusiness, IShadowBusiness
	{
        IMaterialStyleEntity GetMaterialStyleByUUID(DBKey dbKey, string uuid);

        IEnumerable<IMaterialStyleEntity> GetUploadMaterialCount(DBKey dbKey);

        /// <summary>
        /// Pairs with GetShadowMaterialIds below; one reads normal materials and the other their
        /// shadows.
        /// </summary>
        IEnumerable<long> GetMaterialIds(DBKey dbKey);

        IEnumerable<long> GetShadowMaterialIds(DBKey dbKey);

        int DeleteShadowsByIds(DBKey dbKey, IEnumerable<long> ids);

        long InsertList(DBKey dbKey, IEnumerable<MaterialStyleEntity> list, bool ifCountStatus = true);

        /// <summary>
        /// The expression selects which MaterialStyleEntity members to write; it may be left null.
        /// </summary>
        int UpdateList(DBKey dbKey, IEnumerable<MaterialStyleEntity> list, Expression<System.Func<MaterialStyleEntity, object>> expression = null);

        /// <summary>
        /// The tag filter applies only here, since GetUploadShadowMaterialuuids takes no tag.
        /// </summary>
        IEnumerable<string> GetUploadMaterialuuids(DBKey dbkey, MelrorixEnum.OnlineType tag);

        IEnumerable<string> GetUploadShadowMaterialuuids(DBKey dbkey);

        /// <summary>
        /// 绑定组件 并更新组名
        /// </summary>
        void UpdateBindList(DBKey dbKey, IEnumerable<string> uuids, IEnumerable<BinderModel> binders);

        /// <summary>
        /// 恢复组件
        /// </summary>
        void  RestoreBindList(DBKey dbKey, IEnumerable<string> uuids);

        /// <summary>
        /// Takes no plan filter, unlike the planuuids form declared by IUploadBusiness.
        /// </summary>
        IEnumerable<MCheckFailedModel> GetFailedList(DBKey dbKey);

        bool CheckHasUploadMaterials(DBKey dbKey);

        /// <summary>
        /// 删除与组相关的物料
        /// </summary>
        void DeleteGrpByGroupUuids(DBKey dbKey, IEnumerable<string> uuids);

        /// <summary>
        /// 删除计划相关的物料
        /// </summary>
        void DeleteGrpByPlanuuid(DBKey dbKey, IEnumerable<string> uuids);

        /// <summary>
        /// This is one of three GetBindCount overloads: filtered by material types, unfiltered, and
        /// by one type with target and excluded uuid lists.
        /// </summary>
        IEnumerable<MaterialStyleBindCount> GetBindCount(DBKey dbKey, MelrorixEnum.MaterialType[] materialTypes);
        IEnumerable<MaterialStyleBindCount> GetBindCount(DBKey dbKey);

        /// <summary>
        /// Has the same signature as IMaterialBusiness.IsHaveTag, so one public method implements
        /// both. Only through this interface may uuids be omitted, defaulting to null.
        /// </summary>
        bool IsHaveTag(DBKey key, MelrorixEnum.OnlineType tag, IEnumerable<string> uuids = null);

        bool IsHaveShadow(DBKey key, IEnumerable<string> uuids);

        void DeleteShadows(DBKey dbKey, IEnumerable<string> uuids);

        /// <summary>
        /// notIncludeMaterialStyleUUIDs lists material-style uuids to leave out of the count, next
        /// to the target uuids to count against.
        /// </summary>
        IEnumerable<MaterialStyleBindCount> GetBindCount(DBKey dbKey, MelrorixEnum.MaterialType materialType, IEnumerable<string> targetUUIDs, IEnumerable<string> notIncludeMaterialStyleUUIDs);

        /// <summary>
        /// 此版本不再使用
        /// </summary>
        void UpdatePause(DBKey dbKey, string uuid, bool pause);

        /// <summary>
        /// 复制
        /// </summary>
        void MaterialStyleGrpCopy(DBKey dbKey, MelrorixEnum.MaterialStyleGrpLevel level, string targetUUID, string newTargetUUID);
    }

}
