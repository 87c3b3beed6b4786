/*
 * Mobile variant of the Crown common-keyword business. The constructor fixes MaterialType to
 * CrownCommonKeyMobile and DeviceType to Mobile, and the overrides pass those values to the shared
 * CrownCommonKeyRepository so that queries, upload checks and deletes are narrowed to mobile rows.
 * The bind-list methods load materials by UUID and hand each one to the generic base helpers.
 * Style-group copying first resolves material UUIDs through the group repository. Delete clears
 * the matching style-group rows before the materials themselves.
 */
namespace RENNOTIA.Bll.Implements
{
    using System.Collections.Generic;
    using System.Linq;

    using RENNOTIA.Model.Entity;
    using RENNOTIA.Model.MelrorixEnum;
    using MelrorixEnum = RENNOTIA.Model.MelrorixEnum;

    using RENNOTIA.Bll.Interfaces;

    using RENNOTIA.DalSqlite.Interfaces;
    using Melrorix.Framework;
    using RENNOTIA.Model;

    /// <summary>
    /// Mobile界面，皇冠通投词
    /// </summary>
    public class CrownCommonKeyMobileBusiness : CrownCommonKeyBusiness, ICrownCommonKeyMobileBusiness
    {
        private ILogService _log = null;
        private ICrownCommonKeyRepository _repository = null;
        private IMaterialStyleGrpRepository _grpRepository = null;

        public CrownCommonKeyMobileBusiness(ILogService log, ICrownCommonKeyRepository repository, IMaterialStyleRepository materialStyleRepository,
            IMaterialStyleGrpRepository materialStyleGrpRepository)
            : base(log, repository, materialStyleRepository, materialStyleGrpRepository)
        {
            _log = log;
            _repository = repository;
            _grpRepository = materialStyleGrpRepository;
            // Every override below reads these two properties, so they decide which type and
            // device each repository call and delete works on.
            this.MaterialType = MelrorixEnum.MaterialType.CrownCommonKeyMobile;
            this.DeviceType = MelrorixEnum.DeviceType.Mobile;
        }

        #region 同步时，按实际需要执行判断及调用

        public override void UpdateBindList(DBKey dbKey, IEnumerable<string> uuids, IEnumerable<RENNOTIA.Model.Model.BinderModel> binders)
        {
            var materials = GetListByUUIDs(dbKey, uuids);
            // The foreach casts each returned element to CrownCommonKey, so an element of any
            // other type throws InvalidCastException partway through the loop.
            foreach (CrownCommonKey material in materials)
            {
                base.UpdateBindList<CrownCommonKey>(dbKey, material, binders);
            }
        }

        /// <summary>
        /// Restores the bindings of each material returned for the given UUIDs, one at a time,
        /// through the generic base helper. If no material is returned, nothing is restored.
        /// </summary>
        public override void RestoreBindList(DBKey dbKey, IEnumerable<string> uuids)
        {
            var materials = GetListByUUIDs(dbKey, uuids);
            foreach (CrownCommonKey material in materials)
            {
                base.RestoreBindList<CrownCommonKey>(dbKey, material);
            }
        }

        /// <summary>
        /// 物料样式组复制操作
        /// </summary>
        /// <param name="dbKey"></param>
        /// <param name="level"></param>
        /// <param name="targetUUID"></param>
        /// <param name="newTargetUUID"></param>
        public override void MaterialStyleGrpCopy(DBKey dbKey, MaterialStyleGrpLevel level, string targetUUID, string newTargetUUID)
        {
            // Picks the style-group rows of the mobile material type at the given level that
            // belong to targetUUID, and keeps only their MaterialUUID values. The Select
            // projection is deferred, so it runs when GetListByUUIDs enumerates it.
            var materialUUIds = _grpRepository.GetList(dbKey, m => m.MaterialType == MelrorixEnum.MaterialType.CrownCommonKeyMobile && m.TargetUUID == targetUUID && m.Level == level).Select(m => m.MaterialUUID);
            // Cast is deferred as well. It throws during enumeration if a returned item is not a
            // CrownCommonKey.
            var materials = GetListByUUIDs(dbKey, materialUUIds).Cast<CrownCommonKey>();
            base.MaterialStyleGrpCopy(dbKey, materials, level, newTargetUUID);
        }

        public override IEnumerable<string> GetUploadMaterialuuids(DBKey dbkey, OnlineType add)
        {
            // Passes the online-type filter through unchanged, together with the mobile material
            // type and device, so only mobile upload candidates are listed.
            return _repository.GetUploadMaterialuuids<CrownCommonKey>(dbkey, add, this.MaterialType, MelrorixEnum.DeviceType.Mobile);
        }

        public override IEnumerable<string> GetUploadShadowMaterialuuids(DBKey dbkey)//继承类型
        {
            return _repository.GetUploadShadowMaterialuuids<CrownCommonKey>(dbkey, this.MaterialType, MelrorixEnum.DeviceType.Mobile);
        }

        public override IEnumerable<long> GetMaterialIds(DBKey dbKey)
        {
            // The null second argument and the device type are passed as they are. The shadow
            // variant below differs only by the trailing true flag.
            return _repository.GetMaterialIds<CrownCommonKey>(dbKey, null, this.DeviceType);
        }

        public override IEnumerable<long> GetShadowMaterialIds(DBKey dbKey)
        {
            return _repository.GetMaterialIds<CrownCommonKey>(dbKey, null, this.DeviceType, true);
        }

        public override IEnumerable<IMaterialStyleEntity> GetUploadMaterialCount(DBKey dbKey)
        {
            // The single material type is wrapped in an array because the repository method takes
            // a set of types.
            return _repository.GetUploadMaterialCount<CrownCommonKey>(dbKey, new List<MelrorixEnum.MaterialType>() { this.MaterialType }.ToArray());
        }

        public override bool CheckHasUploadMaterials(DBKey dbKey)
        {
            return _repository.CheckHasUploadMaterials<CrownCommonKey>(dbKey, this.MaterialType, this.DeviceType);
        }

        public override IEnumerable<MCheckFailedModel> GetFailedList(DBKey dbKey)
        {
            return _repository.GetFailedList<CrownCommonKey>(dbKey, this.MaterialType, this.DeviceType);
        }
        #endregion

        #region 清空
        public override int Delete(RENNOTIA.Model.DBKey dbKey)
        {
            // Style-group rows are matched by MaterialType while materials are matched by
            // DeviceType. Only the count from the second delete is returned.
            this._repository.Delete<MaterialStyleGrp>(dbKey, m => m.MaterialType == this.MaterialType);//先将物料样式组表中对应的物料样式组信息清除
            return this._repository.Delete<CrownCommonKey>(dbKey, m => m.DeviceType == this.DeviceType);
        }
        #endregion
    }
}
