using System;
using System.Collections.Generic;
using System.Linq;

using Melrorix.Framework;
using Melrorix.Framework.Database;
using RENNOTIA.Bll.Implements.Base;
using RENNOTIA.Bll.Interfaces;
using RENNOTIA.DalSqlite.Interfaces;
using RENNOTIA.Model;
using RENNOTIA.Model.Entity;
using RENNOTIA.Model.MelrorixEnum;

namespace RENNOTIA.Bll.Implements
{
    /// <summary>
    /// 皇冠通投词（Pc与Mobile共用）：CrownCommonKey表的物料业务，影子行在同表中以IsShadow区分；
    /// 子类设定MaterialType与DeviceType，所有查询与删除按DeviceType限定
    /// </summary>
    public abstract class CrownCommonKeyBusiness : MaterialStyleBaseBusiness<CrownCommonKey>, ICommonKeyBusiness, IPlanGroupMaterialBusiness
    {
        private ILogService _log;
        private ICrownCommonKeyRepository _repository;
        private IMaterialStyleGrpRepository _grpRepository;

        public CrownCommonKeyBusiness(ILogService log, ICrownCommonKeyRepository repository, IMaterialStyleRepository materialStyleRepository,
            IMaterialStyleGrpRepository materialStyleGrpRepository)
            : base(log, materialStyleRepository, materialStyleGrpRepository)
        {
            _log = log;
            _repository = repository;
            _grpRepository = materialStyleGrpRepository;
        }

        /// <summary>
        /// 通投词不是样式表的行，本地状态在编辑时由通投词的校验写入，这里保持原值
        /// </summary>
        protected override ErrorCode GetLocalState(MaterialStyleEntity entity, string[] domains)
        {
            return entity.LocalState;
        }

        #region Models
        public long InsertList(DBKey dbKey, IEnumerable<CrownCommonKey> models)
        {
            return _repository.InsertList(dbKey, models, true);
        }

        public int UpdateList(DBKey dbKey, IEnumerable<CrownCommonKey> entities,
            System.Linq.Expressions.Expression<Func<CrownCommonKey, object>> updateColumns = null, bool ifCountStatus = true)
        {
            return _repository.UpdateList(dbKey, entities, updateColumns, ifCountStatus);
        }

        public IEnumerable<CrownCommonKey> GetExtraideaByExtraideaIds(DBKey key, IEnumerable<long> ids)
        {
            return _repository.GetList(key, m => m.IsShadow == false && m.DeviceType == DeviceType && Operator.In(m.Id, ids));
        }
        #endregion

        #region 删除
        public int DeleteByCpcPlanuuid(DBKey dbKey, IEnumerable<string> planuuids)
        {
            return _repository.Delete(dbKey, m => m.DeviceType == DeviceType && Operator.In(m.Planuuid, planuuids));
        }

        public int DeleteByGroupuuids(DBKey dbKey, IEnumerable<string> groupuuids)
        {
            return _repository.Delete(dbKey, m => m.DeviceType == DeviceType && Operator.In(m.Groupuuid, groupuuids));
        }

        public override int DeleteByIds(DBKey dbKey, IEnumerable<long> ids)
        {
            return _repository.Delete(dbKey, m => m.IsShadow == false && Operator.In(m.Id, ids));
        }

        /// <summary>
        /// 删除通投词（及其子链、图片）和样式组关系
        /// </summary>
        public override int DeleteByUUIDs(DBKey dbKey, IEnumerable<string> uuids)
        {
            if (!uuids.Any())
            {
                return 0;
            }
            var ret = _repository.Delete(dbKey, m => Operator.In(m.UUID, uuids));
            _grpRepository.Delete(dbKey, m => Operator.In(m.MaterialUUID, uuids));
            return ret;
        }

        public override int DeleteShadowsByIds(DBKey dbKey, IEnumerable<long> ids)
        {
            return _repository.Delete(dbKey, m => m.IsShadow == true && Operator.In(m.Id, ids));
        }

        public override int DropTable(DBKey dbKey)
        {
            _repository.DropTable<CrownCommonKeySubchain>(dbKey);
            _repository.DropTable<CrownCommonKeyPic>(dbKey);
            return _repository.DropTable<CrownCommonKey>(dbKey);
        }

        public override int Delete(DBKey dbKey)
        {
            _repository.Delete<MaterialStyleGrp>(dbKey, m => m.MaterialType == this.MaterialType);
            return _repository.Delete(dbKey, m => m.DeviceType == this.DeviceType);
        }

        /// <summary>
        /// 已上线(None/Update)的标记为删除待上传；本地新增(Add/BackUp)的直接删除。有物理删除时返回真
        /// </summary>
        public override bool DeleteVirtualByUUIDs(DBKey dbKey, IEnumerable<string> uuids, ref List<string>[] effectPlans)
        {
            var list = new List<CrownCommonKey>();
            var delIds = new List<string>();
            foreach (CrownCommonKey entity in GetListByUUIDs(dbKey, uuids))
            {
                switch (entity.Tag)
                {
                    case OnlineType.None:
                    case OnlineType.Update:
                        entity.Tag = OnlineType.Delete;
                        list.Add(entity);
                        break;
                    case OnlineType.BackUp:
                    case OnlineType.Add:
                        delIds.Add(entity.UUID);
                        break;
                }
            }
            DeleteByUUIDs(dbKey, delIds);
            if (list.Any())
            {
                _repository.UpdateList(dbKey, list, m => new { m.Tag });
            }
            return delIds.Any();
        }

        /// <summary>
        /// 已上线后修改或删除的(Update/Delete)还原暂停与样式组并置为None；本地新增(Add/BackUp)的直接删除。有物理删除时返回真
        /// </summary>
        public override bool RestoreByUUIDs(DBKey dbKey, IEnumerable<string> uuids, ref List<string>[] effectPlans)
        {
            var list = new List<CrownCommonKey>();
            var delIds = new List<string>();
            foreach (CrownCommonKey entity in GetListByUUIDs(dbKey, uuids))
            {
                if (entity.Tag == OnlineType.Update || entity.Tag == OnlineType.Delete)
                {
                    RestoreBindList(dbKey, entity);
                    entity.Pause = entity.PauseBackup;
                    entity.PauseTag = ColumnState.NotModified;
                    entity.Tag = OnlineType.None;
                    entity.UpdateTime = DateTime.Now;
                    list.Add(entity);
                }
                else if (entity.Tag == OnlineType.Add || entity.Tag == OnlineType.BackUp)
                {
                    delIds.Add(entity.UUID);
                }
            }
            DeleteByUUIDs(dbKey, delIds);
            if (list.Any())
            {
                _repository.UpdateList(dbKey, list);
            }
            return delIds.Any();
        }
        #endregion

        #region 查询
        /// <summary>
        /// 读出的通投词带上本类的样式类型（该值不存表），样式组的读写按它区分Pc与Mobile
        /// </summary>
        public override IEnumerable<IMaterialEntity> GetListByUUIDs(DBKey dbKey, IEnumerable<string> uuids)
        {
            var list = _repository.GetList(dbKey, m => Operator.In(m.UUID, uuids)).ToList();
            list.ForEach(m => m.MaterialType = this.MaterialType);
            return list;
        }

        public override IEnumerable<IMaterialEntity> GetListByIds(DBKey dbKey, IEnumerable<long> ids)
        {
            return _repository.GetList(dbKey, m => m.IsShadow == false && Operator.In(m.Id, ids));
        }

        public override IEnumerable<IMaterialEntity> GetShadowListByIds(DBKey dbKey, IEnumerable<long> ids)
        {
            return _repository.GetList(dbKey, m => m.IsShadow == true && Operator.In(m.Id, ids));
        }

        public override IEnumerable<string> GetPlanUUIDsByUUIDs(DBKey dbKey, IEnumerable<string> uuids)
        {
            return GetPlanUUIDsByUUIDs<CrownCommonKey>(dbKey, uuids);
        }

        public new bool IsHaveTag(DBKey dbKey, OnlineType tag, IEnumerable<string> uuids = null)
        {
            return _repository.IsHaveTag<CrownCommonKey>(dbKey, tag, uuids);
        }

        public override bool IsHaveShadow(DBKey dbKey, IEnumerable<string> uuids)
        {
            var ids = _repository.GetIdsByUUIDs<CrownCommonKey>(dbKey, uuids);
            return _repository.IsHaveShadow<CrownCommonKey>(dbKey, ids);
        }

        public IEnumerable<MCheckFailedModel> GetFailedList(DBKey dbKey, IEnumerable<string> planuuids)
        {
            return _repository.GetFailedList<CrownCommonKey>(dbKey, planuuids, DeviceType);
        }

        public IEnumerable<IPlanGroupMaterialEntity> GetUploadMaterialCount(DBKey dbKey, IEnumerable<string> planuuids, IEnumerable<string> notInGroupUuids)
        {
            return _repository.GetUploadMaterialCount<CrownCommonKey>(dbKey, planuuids, notInGroupUuids, DeviceType);
        }

        public IEnumerable<string> GetUploadMaterialuuids(DBKey dbKey, IEnumerable<string> planuuids, IEnumerable<string> groupuuids, OnlineType tag)
        {
            return _repository.GetUploadMaterialuuids<CrownCommonKey>(dbKey, planuuids, groupuuids, tag, DeviceType);
        }

        public override IEnumerable<string> GetUploadShadowMaterialuuids(DBKey dbKey, IEnumerable<string> planuuids, IEnumerable<string> groupuuids)
        {
            return _repository.GetUploadShadowMaterialuuids<CrownCommonKey>(dbKey, planuuids, groupuuids, DeviceType);
        }

        public IEnumerable<IMaterialEntity> GetUploadMaterialBatch(DBKey dbKey, IEnumerable<string> planuuids, IEnumerable<string> groupuuids, OnlineType tag, int batchCount, Action<IEnumerable<IMaterialEntity>> batchEntityCallback)
        {
            return _repository.GetUploadMaterialBatch<CrownCommonKey, long>(dbKey, planuuids, groupuuids, tag, batchCount, batchEntityCallback, null);
        }

        /// <summary>
        /// 删除上传只需标识字段
        /// </summary>
        public IEnumerable<IMaterialEntity> GetUploadMaterialDeletedBatch(DBKey dbKey, IEnumerable<string> planuuids, IEnumerable<string> groupuuids, OnlineType tag, int batchCount, Action<IEnumerable<IMaterialEntity>> batchEntityCallback)
        {
            return _repository.GetUploadMaterialBatch<CrownCommonKey, object>(dbKey, planuuids, groupuuids, tag, batchCount, batchEntityCallback, k => new { UUID = k.UUID, Id = k.Id, Groupuuid = k.Groupuuid });
        }

        public IEnumerable<long> GetMaterialIdsByPlanIds(DBKey dbKey, IEnumerable<long> plandIds = null)
        {
            if (plandIds == null)
            {
                return _repository.GetMaterialIds<CrownCommonKey>(dbKey, null, DeviceType, false);
            }
            return _repository.GetMaterialIds<CrownCommonKey>(dbKey, m => Operator.In(m.CpcPlanId, plandIds), DeviceType, false);
        }

        public IEnumerable<long> GetShadowMaterialIdsByPlanIds(DBKey dbKey, IEnumerable<long> plandIds = null)
        {
            if (plandIds == null)
            {
                return _repository.GetMaterialIds<CrownCommonKey>(dbKey, null, DeviceType, true);
            }
            return _repository.GetMaterialIds<CrownCommonKey>(dbKey, m => Operator.In(m.CpcPlanId, plandIds), DeviceType, true);
        }
        #endregion
    }
}
