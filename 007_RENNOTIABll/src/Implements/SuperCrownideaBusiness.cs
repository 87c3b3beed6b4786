using System;
using System.Collections.Generic;
using System.Linq;

using Melrorix.Framework;
using Melrorix.Framework.Database;
using RENNOTIA.Bll.Interfaces;
using RENNOTIA.DalSqlite.Interfaces;
using RENNOTIA.Model;
using RENNOTIA.Model.Entity;
using RENNOTIA.Model.MelrorixEnum;

namespace RENNOTIA.Bll.Implements
{
    /// <summary>
    /// 超级皇冠创意（Pc与Mobile共用）：影子行在同表中以IsShadow区分；子类设定DeviceType，查询与删除按它限定
    /// </summary>
    public abstract class SuperCrownideaBusiness : MaterialBaseBusiness<SuperCrownidea>, IPlanGroupMaterialBusiness
    {
        private ILogService _log;
        private ISuperCrownideaRepository _repository;

        protected DeviceType DeviceType { get; set; }

        public SuperCrownideaBusiness(ILogService log, ISuperCrownideaRepository repository)
            : base(log, repository)
        {
            _log = log;
            _repository = repository;
        }

        public long InsertList(DBKey dbKey, IEnumerable<SuperCrownidea> models)
        {
            return _repository.InsertList(dbKey, models, true);
        }

        public int UpdateList(DBKey dbKey, IEnumerable<SuperCrownidea> entities, System.Linq.Expressions.Expression<Func<SuperCrownidea, object>> updateColumns = null, bool ifCountStatus = true)
        {
            return _repository.UpdateList(dbKey, entities, updateColumns, ifCountStatus);
        }

        #region 删除
        public int DeleteByCpcPlanuuid(DBKey dbKey, IEnumerable<string> planuuids)
        {
            return _repository.Delete(dbKey, m => m.DeviceType == DeviceType && Operator.In(m.Planuuid, planuuids));
        }

        public int DeleteByGroupuuids(DBKey dbKey, IEnumerable<string> groupuuids)
        {
            return _repository.Delete(dbKey, m => m.DeviceType == DeviceType && Operator.In(m.Groupuuid, groupuuids));
        }

        public int DeleteByUUIDs(DBKey dbKey, IEnumerable<string> uuids)
        {
            return _repository.Delete(dbKey, m => Operator.In(m.UUID, uuids));
        }

        public override int DeleteByIds(DBKey dbKey, IEnumerable<long> ids)
        {
            return _repository.Delete(dbKey, m => m.IsShadow == false && Operator.In(m.Id, ids));
        }

        /// <summary>
        /// 删除这些id的创意及其影子
        /// </summary>
        public int DeleteAllByIds(DBKey dbKey, IEnumerable<long> ids)
        {
            return _repository.Delete(dbKey, m => Operator.In(m.Id, ids));
        }

        /// <summary>
        /// 删除影子点击
        /// </summary>
        public int DeleteShadowsByIds(DBKey dbKey, IEnumerable<long> ids)
        {
            return _repository.Delete(dbKey, m => m.IsShadow == true && Operator.In(m.Id, ids));
        }

        public override int DropTable(DBKey dbKey)
        {
            _repository.DropTable<SuperCrownideaSubchain>(dbKey);
            _repository.DropTable<SuperCrownideaPic>(dbKey);
            return _repository.DropTable<SuperCrownidea>(dbKey);
        }

        public override int Delete(DBKey dbKey)
        {
            return _repository.Delete(dbKey, m => m.DeviceType == DeviceType);
        }
        #endregion

        #region 查询
        public override IEnumerable<IMaterialEntity> GetListByUUIDs(DBKey dbKey, IEnumerable<string> uuids)
        {
            return _repository.GetList(dbKey, m => Operator.In(m.UUID, uuids));
        }

        public override IEnumerable<IMaterialEntity> GetListByIds(DBKey dbKey, IEnumerable<long> ids)
        {
            return _repository.GetList(dbKey, m => m.IsShadow == false && Operator.In(m.Id, ids));
        }

        public override IEnumerable<string> GetPlanUUIDsByUUIDs(DBKey dbKey, IEnumerable<string> uuids)
        {
            return GetPlanUUIDsByUUIDs<SuperCrownidea>(dbKey, uuids);
        }

        public IEnumerable<MCheckFailedModel> GetFailedList(DBKey dbKey, IEnumerable<string> planuuids)
        {
            return _repository.GetFailedList<SuperCrownidea>(dbKey, planuuids, DeviceType);
        }

        public IEnumerable<IPlanGroupMaterialEntity> GetUploadMaterialCount(DBKey dbKey, IEnumerable<string> planuuids, IEnumerable<string> notInGroupUuids)
        {
            return _repository.GetUploadMaterialCount<SuperCrownidea>(dbKey, planuuids, notInGroupUuids, DeviceType);
        }

        public IEnumerable<string> GetUploadMaterialuuids(DBKey dbKey, IEnumerable<string> planuuids, IEnumerable<string> groupuuids, OnlineType tag)
        {
            return _repository.GetUploadMaterialuuids<SuperCrownidea>(dbKey, planuuids, groupuuids, tag, DeviceType);
        }

        public override IEnumerable<string> GetUploadShadowMaterialuuids(DBKey dbKey, IEnumerable<string> planuuids, IEnumerable<string> groupuuids)
        {
            return _repository.GetUploadShadowMaterialuuids<SuperCrownidea>(dbKey, planuuids, groupuuids, DeviceType);
        }

        public IEnumerable<IMaterialEntity> GetUploadMaterialBatch(DBKey dbKey, IEnumerable<string> planuuids, IEnumerable<string> groupuuids, OnlineType tag, int batchCount, Action<IEnumerable<IMaterialEntity>> batchEntityCallback)
        {
            return _repository.GetUploadMaterialBatch<SuperCrownidea, long>(dbKey, planuuids, groupuuids, tag, batchCount, batchEntityCallback, null);
        }

        /// <summary>
        /// 删除上传只需标识字段
        /// </summary>
        public IEnumerable<IMaterialEntity> GetUploadMaterialDeletedBatch(DBKey dbKey, IEnumerable<string> planuuids, IEnumerable<string> groupuuids, OnlineType tag, int batchCount, Action<IEnumerable<IMaterialEntity>> batchEntityCallback)
        {
            return _repository.GetUploadMaterialBatch<SuperCrownidea, object>(dbKey, planuuids, groupuuids, tag, batchCount, batchEntityCallback, k => new { UUID = k.UUID, Id = k.Id, Groupuuid = k.Groupuuid });
        }

        /// <summary>
        /// 得到当前账户所有已经排过序的组件的id 无论Tag是什么状态；plandIds为null时不限计划
        /// </summary>
        public IEnumerable<long> GetMaterialIdsByPlanIds(DBKey dbKey, IEnumerable<long> plandIds = null)
        {
            if (plandIds == null)
            {
                return _repository.GetMaterialIds<SuperCrownidea>(dbKey, null, DeviceType, false);
            }
            return _repository.GetMaterialIds<SuperCrownidea>(dbKey, m => Operator.In(m.CpcPlanId, plandIds), DeviceType, false);
        }

        public IEnumerable<long> GetMaterialIds(DBKey dbKey, IEnumerable<long> plandIds = null)
        {
            return GetMaterialIdsByPlanIds(dbKey, plandIds);
        }

        /// <summary>
        /// 得到指定账户的计划中已经排过序的组件影子
        /// </summary>
        public IEnumerable<long> GetShadowMaterialIdsByPlanIds(DBKey dbKey, IEnumerable<long> plandIds = null)
        {
            if (plandIds == null)
            {
                return _repository.GetMaterialIds<SuperCrownidea>(dbKey, null, DeviceType, true);
            }
            return _repository.GetMaterialIds<SuperCrownidea>(dbKey, m => Operator.In(m.CpcPlanId, plandIds), DeviceType, true);
        }
        #endregion
    }
}
