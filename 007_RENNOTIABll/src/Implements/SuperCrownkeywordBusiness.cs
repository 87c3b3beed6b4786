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
    /// 超级皇冠关键词（Pc与Mobile共用）：子类设定DeviceType，查询与删除按它限定
    /// </summary>
    public abstract class SuperCrownkeywordBusiness : MaterialBaseBusiness<SuperCrownkeyword>, IPlanGroupMaterialBusiness
    {
        private ILogService _log;
        private ISuperCrownkeywordRepository _repository;

        protected DeviceType DeviceType { get; set; }

        public SuperCrownkeywordBusiness(ILogService log, ISuperCrownkeywordRepository repository)
            : base(log, repository)
        {
            _log = log;
            _repository = repository;
        }

        public long InsertList(DBKey dbKey, IEnumerable<SuperCrownkeyword> models)
        {
            return _repository.InsertList(dbKey, models, true);
        }

        public int UpdateList(DBKey dbKey, IEnumerable<SuperCrownkeyword> entities, System.Linq.Expressions.Expression<Func<SuperCrownkeyword, object>> updateColumns = null, bool ifCountStatus = true)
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
            return _repository.Delete(dbKey, m => Operator.In(m.Id, ids));
        }

        public int DeleteByIds(DBKey dbKey, IEnumerable<long> ids, bool ifCountStatus = true)
        {
            return _repository.Delete(dbKey, m => Operator.In(m.Id, ids), ifCountStatus);
        }

        /// <summary>
        /// 关键词没有影子行（表中无IsShadow），没有可删的
        /// </summary>
        public int DeleteShadowsByIds(DBKey dbKey, IEnumerable<long> ids)
        {
            return 0;
        }

        public override int DropTable(DBKey dbKey)
        {
            return _repository.DropTable<SuperCrownkeyword>(dbKey);
        }

        public override int Delete(DBKey dbKey)
        {
            return _repository.Delete(dbKey, m => m.DeviceType == DeviceType);
        }
        #endregion

        #region 查询
        public override IEnumerable<string> GetPlanUUIDsByUUIDs(DBKey dbKey, IEnumerable<string> uuids)
        {
            return GetPlanUUIDsByUUIDs<SuperCrownkeyword>(dbKey, uuids);
        }

        public IEnumerable<MCheckFailedModel> GetFailedList(DBKey dbKey, IEnumerable<string> planuuids)
        {
            return _repository.GetFailedList<SuperCrownkeyword>(dbKey, planuuids, DeviceType);
        }

        public IEnumerable<IPlanGroupMaterialEntity> GetUploadMaterialCount(DBKey dbKey, IEnumerable<string> planuuids, IEnumerable<string> notInGroupUuids)
        {
            return _repository.GetUploadMaterialCount<SuperCrownkeyword>(dbKey, planuuids, notInGroupUuids, DeviceType);
        }

        public IEnumerable<string> GetUploadMaterialuuids(DBKey dbKey, IEnumerable<string> planuuids, IEnumerable<string> groupuuids, OnlineType tag)
        {
            return _repository.GetUploadMaterialuuids<SuperCrownkeyword>(dbKey, planuuids, groupuuids, tag, DeviceType);
        }

        public IEnumerable<IMaterialEntity> GetUploadMaterialBatch(DBKey dbKey, IEnumerable<string> planuuids, IEnumerable<string> groupuuids, OnlineType tag, int batchCount, Action<IEnumerable<IMaterialEntity>> batchEntityCallback)
        {
            return _repository.GetUploadMaterialBatch<SuperCrownkeyword, long>(dbKey, planuuids, groupuuids, tag, batchCount, batchEntityCallback, null);
        }

        /// <summary>
        /// 删除上传只需标识字段
        /// </summary>
        public IEnumerable<IMaterialEntity> GetUploadMaterialDeletedBatch(DBKey dbKey, IEnumerable<string> planuuids, IEnumerable<string> groupuuids, OnlineType tag, int batchCount, Action<IEnumerable<IMaterialEntity>> batchEntityCallback)
        {
            return _repository.GetUploadMaterialBatch<SuperCrownkeyword, object>(dbKey, planuuids, groupuuids, tag, batchCount, batchEntityCallback, k => new { UUID = k.UUID, Id = k.Id, Groupuuid = k.Groupuuid });
        }

        /// <summary>
        /// plandIds为null时不限计划
        /// </summary>
        public IEnumerable<long> GetMaterialIdsByPlanIds(DBKey dbKey, IEnumerable<long> plandIds = null)
        {
            if (plandIds == null)
            {
                return _repository.GetMaterialIds<SuperCrownkeyword>(dbKey, null, DeviceType);
            }
            return _repository.GetMaterialIds<SuperCrownkeyword>(dbKey, m => Operator.In(m.CpcPlanId, plandIds), DeviceType);
        }
        #endregion
    }
}
