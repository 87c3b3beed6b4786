/*
 * Mobile variant of the Crown list business. The constructor sets DeviceType to Mobile and
 * MaterialType to CrownListMobile, and every override passes those values to the shared
 * CrownListRepository, so listing, upload checks, failure reports and deletes cover only mobile
 * rows. Bind-list methods fetch materials by UUID and apply the generic base helpers to each one.
 * Style-group copying resolves material UUIDs through the group repository first. Delete removes
 * style-group rows before the list rows.
 */
namespace RENNOTIA.Bll.Implements
{
    using System.Collections.Generic;
    using System.Linq;

    using RENNOTIA.Bll.Interfaces;
    using RENNOTIA.DalSqlite.Interfaces;
    using RENNOTIA.Model.Entity;
    using RENNOTIA.Model.MelrorixEnum;
    using MelrorixEnum = RENNOTIA.Model.MelrorixEnum;

    using Melrorix.Framework;
    using RENNOTIA.Model;

    /// <summary>
    /// Mobile界面，皇冠通投名单
    /// </summary>
    public class CrownListMobileBusiness : CrownListBusiness, ICrownListMobileBusiness
    {
        private ILogService _log = null;
        private ICrownListRepository _repository = null;
        private IMaterialStyleGrpRepository _grpRepository = null;

        public CrownListMobileBusiness(ILogService log, ICrownListRepository repository, IMaterialStyleRepository materialStyleRepository,
            IMaterialStyleGrpRepository grpRepository)
            : base(log, repository, materialStyleRepository, grpRepository)
        {
            _log = log;
            _repository = repository;
            _grpRepository = grpRepository;
            // The overrides below read these two properties as their filters, so they have to be
            // set here before any of them is called.
            this.DeviceType = DeviceType.Mobile;
            this.MaterialType = MaterialType.CrownListMobile;
        }

        /// <summary>
        /// Declared without override, so it runs only when called through a CrownListMobileBusiness
        /// reference or an interface it maps to. Each material returned for the UUIDs gets the same
        /// binders applied by the generic base helper.
        /// </summary>
        public void UpdateBindList(DBKey dbKey, IEnumerable<string> uuids, IEnumerable<RENNOTIA.Model.Model.BinderModel> binders)
        {
            var materials = GetListByUUIDs(dbKey, uuids);
            // The foreach casts each element to CrownList and throws InvalidCastException on any
            // other type.
            foreach (CrownList material in materials)
            {
                base.UpdateBindList<CrownList>(dbKey, material, binders);
            }
        }

        #region 同步时，按实际需要执行判断及调用

        /// <summary>
        /// Restores bindings material by material. UUIDs for which no material is returned cause no
        /// work.
        /// </summary>
        public override void RestoreBindList(DBKey dbKey, IEnumerable<string> uuids)
        {
            var materials = GetListByUUIDs(dbKey, uuids);
            foreach (CrownList material in materials)
            {
                base.RestoreBindList<CrownList>(dbKey, material);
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
            // Selects the group rows of the CrownListMobile type at the given level under
            // targetUUID and projects them to material UUIDs. The Select is deferred until
            // GetListByUUIDs enumerates it.
            var materialUUIds = _grpRepository.GetList(dbKey, m => m.MaterialType == MelrorixEnum.MaterialType.CrownListMobile && m.TargetUUID == targetUUID && m.Level == level).Select(m => m.MaterialUUID);
            // The deferred Cast throws during enumeration if any returned material is not a
            // CrownList.
            var materials = GetListByUUIDs(dbKey, materialUUIds).Cast<CrownList>();
            base.MaterialStyleGrpCopy(dbKey, materials, level, newTargetUUID);
        }

        public override IEnumerable<string> GetUploadMaterialuuids(DBKey dbkey, OnlineType add)
        {
            // Forwards the online-type filter unchanged, together with the mobile material type
            // and device, so only mobile upload candidates come back.
            return _repository.GetUploadMaterialuuids<CrownList>(dbkey, add, this.MaterialType, MelrorixEnum.DeviceType.Mobile);
        }

        public override IEnumerable<string> GetUploadShadowMaterialuuids(DBKey dbkey)//继承类型
        {
            return _repository.GetUploadShadowMaterialuuids<CrownList>(dbkey, this.MaterialType, MelrorixEnum.DeviceType.Mobile);
        }

        public override IEnumerable<long> GetMaterialIds(DBKey dbKey)
        {
            return _repository.GetMaterialIds<CrownList>(dbKey, null, this.DeviceType);
        }

        public override IEnumerable<long> GetShadowMaterialIds(DBKey dbKey)
        {
            // Same call as GetMaterialIds except for the trailing true, which selects the shadow
            // rows.
            return _repository.GetMaterialIds<CrownList>(dbKey, null, this.DeviceType, true);
        }

        public override IEnumerable<IMaterialStyleEntity> GetUploadMaterialCount(DBKey dbKey)
        {
            // The repository takes an array of material types, so the single type is wrapped in a
            // one-element array.
            return _repository.GetUploadMaterialCount<CrownList>(dbKey, new List<MelrorixEnum.MaterialType>() { this.MaterialType }.ToArray());
        }

        public override bool CheckHasUploadMaterials(DBKey dbKey)
        {
            return _repository.CheckHasUploadMaterials<CrownList>(dbKey, this.MaterialType, this.DeviceType);
        }

        public override IEnumerable<MCheckFailedModel> GetFailedList(DBKey dbKey)
        {
            return _repository.GetFailedList<CrownList>(dbKey, this.MaterialType, this.DeviceType);
        }
        #endregion

        #region 清空
        public override int Delete(RENNOTIA.Model.DBKey dbKey)
        {
            // The style-group delete filters on MaterialType and the list delete filters on
            // DeviceType. The returned count comes only from the list delete.
            this._repository.Delete<MaterialStyleGrp>(dbKey, m => m.MaterialType == this.MaterialType);//先将物料样式组表中对应的物料样式组信息清除
            return this._repository.Delete<CrownList>(dbKey, m => m.DeviceType == this.DeviceType);
        }
        #endregion

        /// <summary>
        /// Explicit IMaterialBusiness implementation that forwards to the DeleteByIds visible from
        /// this class, so a call made through that interface reaches it and returns its count.
        /// </summary>
        int IMaterialBusiness.DeleteByIds(DBKey dbKey, IEnumerable<long> ids)
        {
            return DeleteByIds(dbKey, ids);
        }
    }
}
