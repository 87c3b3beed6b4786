/*
 * Wraps a repository for Extraidea records, where each call takes a DBKey naming the target
 * database. Most methods turn a set of ids, UUIDs, plan uuids or group uuids into an Operator.In
 * filter and pass it straight to the repository. Delete and DropTable also act on the
 * ExtraShadowIdea table. UpdateList removes the updated records' keys from the shared
 * BExtraidea.bindingDataKey map once the write is done. Two lookup methods reshape the rows they
 * read into dictionaries.
 */
using RENNOTIA.Bll.Interfaces;
using RENNOTIA.DalSqlite.Interfaces;
using RENNOTIA.Model;
using RENNOTIA.Model.Entity;
using RENNOTIA.Model.MelrorixEnum;
using Melrorix.Framework;
using Melrorix.Framework.Database;
using Melrorix.Language;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

namespace RENNOTIA.Bll.Implements
{
    public class ExtraideaBusiness : MaterialBaseBusiness<Extraidea>, IExtraideaBusiness
    {
        private ILogService _log;
        private IExtraideaRepository _repository;

        /// <summary>
        /// Read by GetUploadMaterialCount and passed to the repository as its device filter.
        /// </summary>
        protected DeviceType DeviceType { get; set; }

        #region ctor

        public ExtraideaBusiness(ILogService log,
            IExtraideaRepository repository)
            : base(log, repository)
        {
            _log = log;
            _repository = repository;
        }

        #endregion

        public long InsertList(DBKey dbKey, IEnumerable<Extraidea> models)
        {
            // The third argument, true, is passed to the repository's InsertList unchanged; the
            // returned long comes back as is.
            return _repository.InsertList(dbKey, models, true);
        }

        public int DeleteByCpcPlanuuid(DBKey dbKey, IEnumerable<string> planuuids)
        {
            return _repository.Delete<Extraidea>(dbKey, m => Operator.In(m.Planuuid, planuuids));
        }

        public int DeleteByGroupuuids(DBKey dbKey, IEnumerable<string> groupuuids)
        {
            return _repository.Delete<Extraidea>(dbKey, m => Operator.In(m.Groupuuid, groupuuids));
        }

        public int DeleteByIds(DBKey dbKey, IEnumerable<long> ids)
        {
            return _repository.Delete<Extraidea>(dbKey, m => Operator.In(m.Id, ids));
        }

        public int DeleteByUUIDs(DBKey dbKey, IEnumerable<string> uuids)
        {
            return _repository.Delete<Extraidea>(dbKey, m => Operator.In(m.UUID, uuids));
        }

        public override int DropTable(DBKey dbKey)
        {
            // The ExtraShadowIdea table is dropped first, but only the Extraidea result is
            // returned, so the caller sees one count.
            _repository.DropTable<ExtraShadowIdea>(dbKey);
            return _repository.DropTable<Extraidea>(dbKey);
        }

        public override int Delete(DBKey dbKey)
        {
            // Clears ExtraShadowIdea before Extraidea; its own return value is discarded.
            _repository.Delete<ExtraShadowIdea>(dbKey);
            return _repository.Delete<Extraidea>(dbKey);
        }

        public IEnumerable<IMaterialEntity> GetListByIds(DBKey dbKey, IEnumerable<long> ids)
        {
            return _repository.GetList<Extraidea>(dbKey, m => Operator.In(m.Id, ids));
        }

        public IEnumerable<IMaterialEntity> GetListByUUIDs(DBKey dbKey, IEnumerable<string> ids)
        {
            return _repository.GetList<Extraidea>(dbKey, m => Operator.In(m.UUID, ids));
        }

        public IEnumerable<IPlanGroupMaterialEntity> GetUploadMaterialCount(DBKey dbKey, IEnumerable<string> planuuids, IEnumerable<string> notInGroupUuids)
        {
            return _repository.GetUploadMaterialCount<Extraidea>(dbKey, planuuids, notInGroupUuids, DeviceType);
        }


        /// <summary>
        /// 根据创意IDs查找创意
        /// </summary>
        /// <param name="dbKey"></param>
        /// <param name="extraideaIds">创意IDs</param>
        /// <returns></returns>
        public Dictionary<string, Extraidea> GetExtraideaByExtraideaIds(DBKey dbKey, string[] extraideaIds)
        {
            // Filters on Id using the string array, but the dictionary below is keyed by
            // ExtraideaId, not by the Id that was matched.
            IEnumerable<Extraidea> extraideaes = _repository.GetList<Extraidea>(dbKey, m => Operator.In(m.Id, extraideaIds));

            Dictionary<string, Extraidea> dic = new Dictionary<string, Extraidea>();

            foreach (Extraidea temp in extraideaes)
            {
                // Rows whose ExtraideaId is 0 are left out of the result. If two rows share a
                // nonzero ExtraideaId, Add throws ArgumentException.
                if (temp.ExtraideaId != 0)
                {
                    dic.Add(temp.ExtraideaId.ToString(), temp);
                }
            }
            return dic;
        }

        public IEnumerable<string> GetUploadMaterialuuids(DBKey dbKey, IEnumerable<string> planuuids, IEnumerable<string> groupuuids, OnlineType tag)
        {
            return _repository.GetUploadMaterialuuids<Extraidea>(dbKey, planuuids, groupuuids, tag);
        }

        public IEnumerable<MCheckFailedModel> GetFailedList(DBKey dbKey, IEnumerable<string> planuuids)
        {
            return _repository.GetFailedList<Extraidea>(dbKey, planuuids);
        }

        public int UpdateList(DBKey dbKey, IEnumerable<Extraidea> extraideas,
            Expression<Func<Extraidea, object>> updateColumns, bool ifCountStatus = true)
        {
            // The write happens before the cache entries are removed, so bindingDataKey only drops
            // entries after the repository call returns.
            int result = _repository.UpdateList(dbKey, extraideas, updateColumns, ifCountStatus);
            foreach (var m in extraideas)
            {

                // bindingDataKey is static state on BExtraidea, shared across instances; any
                // extraidea whose Extraideauuid is a key there loses that entry.
                if (BExtraidea.bindingDataKey.ContainsKey(m.Extraideauuid))
                {
                    BExtraidea.bindingDataKey.Remove(m.Extraideauuid);
                }
            }
            return result;
        }

        public IEnumerable<long> GetMaterialIdsByPlanIds(DBKey dbKey, IEnumerable<long> plandIds = null)
        {
            if (plandIds == null)
                return _repository.GetMaterialIds<Extraidea>(dbKey, null);
            return _repository.GetMaterialIds<Extraidea>(dbKey, m => Operator.In(m.CpcPlanId, plandIds));
        }

        public Dictionary<string, IEnumerable<Extraidea>> GetExtraideasByPlanUuid(DBKey dbKey, string planUuid, IEnumerable<string> groupUuids)
        {
            Dictionary<string, IEnumerable<Extraidea>> dic = new Dictionary<string, IEnumerable<Extraidea>>();
            // GroupBy yields one group per distinct Groupuuid, so Add never meets a repeated key.
            // Groups with no matching rows are absent from the result, not mapped to empty lists.
            foreach (var item in _repository.GetList<Extraidea>(dbKey, m => m.Planuuid == planUuid && Operator.In(m.Groupuuid, groupUuids)).GroupBy(m => m.Groupuuid))
            {
                dic.Add(item.Key, item);
            }
            return dic;
        }

        public Dictionary<string, IEnumerable<Extraidea>> GetExtraideasByPlanUuid(DBKey dbKey, string planUuid, IEnumerable<string> groupUuids, DeviceType deviceType)
        {
            Dictionary<string, IEnumerable<Extraidea>> dic = new Dictionary<string, IEnumerable<Extraidea>>();
            // Same grouping as the overload above, with rows also limited to the given device
            // type. Its int value is compared with the stored column, e.g. a DeviceType cast to 2
            // matches rows whose DeviceType is 2.
            foreach (var item in _repository.GetList<Extraidea>(dbKey, m => m.DeviceType == (int)deviceType && m.Planuuid == planUuid && Operator.In(m.Groupuuid, groupUuids)).GroupBy(m => m.Groupuuid))
            {
                dic.Add(item.Key, item);
            }
            return dic;
        }

        public bool IsHaveSameIdeaInOneGroup(DBKey dbKey, string planuuid, string groupuuid, DeviceType type)
        {
            // Returns true as soon as the count of rows matching plan, group and device type is at
            // least 1. The idea content itself is not compared.
            return _repository.Count<Extraidea>(dbKey, m => m.Planuuid == planuuid && m.Groupuuid == groupuuid
                && m.DeviceType == (int)type) > 0;
        }

        public IEnumerable<IMaterialEntity> GetUploadMaterialBatch(DBKey dbKey, IEnumerable<string> planuuids, IEnumerable<string> groupuuids, OnlineType tag, int batchCount, Action<IEnumerable<IMaterialEntity>> batchEntityCallback)
        {
            // The null final argument passes no projection, unlike GetUploadMaterialDeletedBatch.
            // batchEntityCallback is handed over for the repository to use per batch of up to
            // batchCount entities.
            return _repository.GetUploadMaterialBatch<Extraidea, long>(dbKey, planuuids, groupuuids, tag, batchCount, batchEntityCallback, null);
        }

        /// <summary>
        /// 删除上传只需标识字段
        /// </summary>
        public IEnumerable<IMaterialEntity> GetUploadMaterialDeletedBatch(DBKey dbKey, IEnumerable<string> planuuids, IEnumerable<string> groupuuids, OnlineType tag, int batchCount, Action<IEnumerable<IMaterialEntity>> batchEntityCallback)
        {
            // The projection keeps only UUID, Id and Groupuuid, so the batches hold just the
            // fields needed to identify deleted records, not full rows.
            return _repository.GetUploadMaterialBatch<Extraidea, object>(dbKey, planuuids, groupuuids, tag, batchCount, batchEntityCallback, k => new { UUID = k.UUID, Id = k.Id, Groupuuid = k.Groupuuid });
        }
    }
}
