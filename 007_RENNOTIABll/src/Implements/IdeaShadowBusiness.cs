/*
 * Manages shadow idea records, mostly by passing filtered deletes, lookups and counts on to the
 * shadow idea repository, with conditions built from collections of plan uuids, group uuids, UUIDs
 * or ids. The two insert methods also copy each inserted record's Status onto the matching idea's
 * ShadowStatus through the idea repository. Every method passes its DBKey through unchanged to
 * select the database.
 */
using Melrorix.Framework;
using Melrorix.Framework.Database;
using RENNOTIA.Bll.Interfaces;
using RENNOTIA.DalSqlite.Interfaces;
using RENNOTIA.Model;
using RENNOTIA.Model.Entity;
using RENNOTIA.Model.MelrorixEnum;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

namespace RENNOTIA.Bll.Implements
{
    public class IdeaShadowBusiness : MaterialBaseBusiness<ShadowIdea>, IIdeaShadowBusiness
    {
        private ILogService _log;
        private IShadowIdeaRepository _repository;
        /// <summary>
        /// Used only by the two insert methods, to write each shadow's status back onto its idea.
        /// </summary>
        private IIdeaRepository _ideaRepository;

        public IdeaShadowBusiness(ILogService log, IShadowIdeaRepository repository, IIdeaRepository ideaRepository)
            : base(log, repository)
        {
            _log = log;
            _repository = repository;
            _ideaRepository = ideaRepository;
        }

        #region 重写父类

        public long InsertList(DBKey dbKey, IEnumerable<ShadowIdea> models)
        {
            var result = _repository.InsertList(dbKey, models);
            // Each shadow is mapped to an Idea carrying only UUID, Id and ShadowStatus, and the
            // selector on the next call limits the update to the ShadowStatus column. The idea
            // update follows the shadow insert, and the method returns the insert result.
            var ideas = models.Select(m => new Idea() { UUID = m.Ideauuid, Id = m.IdeaID, ShadowStatus = m.Status });
            _ideaRepository.UpdateList(dbKey, ideas,
                    m => new { m.ShadowStatus }, false);
            return result;
        }

        public long InsertListThenUpdateIdea(DBKey dbKey, IEnumerable<ShadowIdea> models)
        {
            var result = _repository.InsertList(dbKey, models);
            // Unlike InsertList, this projection leaves UUID unset and hands the ideas to the
            // repository's dedicated UpdateShadowStatus instead of a generic column update.
            var ideas = models.Select(m => new Idea() { Id = m.IdeaID, ShadowStatus = m.Status });
            _ideaRepository.UpdateShadowStatus(dbKey, ideas);
            return result;
        }

        public int DeleteByCpcPlanuuid(DBKey dbKey, IEnumerable<string> planuuids)
        {
            // Matches on Planuuid, despite the CpcPlan wording in the name, and returns the
            // repository's delete count.
            return _repository.Delete(dbKey, m => Operator.In(m.Planuuid, planuuids));
        }

        public int DeleteByGroupuuids(DBKey dbKey, IEnumerable<string> groupuuids)
        {
            return _repository.Delete(dbKey, m => Operator.In(m.Groupuuid, groupuuids));
        }

        public int DeleteByIds(DBKey dbKey, IEnumerable<long> ids)
        {
            // Deletes by primary key, not by IdeaID.
            return _repository.DeleteById(dbKey, ids);
        }

        public int DeleteByUUIDs(DBKey dbKey, IEnumerable<string> uuids)
        {
            return _repository.Delete(dbKey, m => Operator.In(m.UUID, uuids));
        }

        public IEnumerable<ShadowIdea> GetListByIds(DBKey dbKey, IEnumerable<long> ids,
            DeviceType deviceType)
        {
            return _repository.GetList<ShadowIdea>(dbKey, m => Operator.In(m.Id, ids));
        }

        public IEnumerable<IMaterialEntity> GetListByIds(DBKey dbKey, IEnumerable<long> ids)
        {
            return _repository.GetList<ShadowIdea>(dbKey, m => Operator.In(m.Id, ids));
        }

        public IEnumerable<IMaterialEntity> GetListByUUIDs(DBKey dbKey, IEnumerable<string> ids)
        {
            return _repository.GetList<ShadowIdea>(dbKey, m => Operator.In(m.UUID, ids));
        }

        public IEnumerable<IPlanGroupMaterialEntity> GetUploadMaterialCount(DBKey dbKey,
            IEnumerable<string> planuuids, IEnumerable<string> notInGroupUuids)
        {
            return _repository.GetUploadMaterialCount<ShadowIdea>(dbKey, planuuids, notInGroupUuids);
        }

        public IEnumerable<string> GetUploadMaterialuuids(DBKey dbKey, IEnumerable<string> planuuids, IEnumerable<string> groupuuids, OnlineType tag)
        {
            return _repository.GetUploadMaterialuuids<ShadowIdea>(dbKey, planuuids, groupuuids, tag);
        }

        public IEnumerable<MCheckFailedModel> GetFailedList(DBKey dbKey, IEnumerable<string> planuuids)
        {
            return _repository.GetFailedList<ShadowIdea>(dbKey, planuuids);
        }

        public long CountUploadShadowIdeasCount(DBKey dbkey, IEnumerable<string> planuuids,
            IEnumerable<string> groupUuids)
        {
            // Counts shadows whose plan is listed, whose group is not in the excluded list, and
            // whose Tag is non-zero.
            return _repository.Count<ShadowIdea>(dbkey, m => Operator.In(m.Planuuid, planuuids) &&
                                                    Operator.NotIn(m.Groupuuid, groupUuids) &&
                                                    m.Tag != 0);
        }

        public IEnumerable<long> GetUploaduuids(DBKey key, IEnumerable<string> planuuids,
            IEnumerable<string> notGroupuuids, OnlineType tag)
        {
            // Keeps shadows whose Tag equals the requested OnlineType, with both compared as ints,
            // and fetches only the IdeaID column. The result is therefore idea ids, not uuids, and
            // ToList builds the list before it is returned.
            return GetList<ShadowIdea>(key, m => (int)m.Tag == (int)tag && Operator.In(m.Planuuid, planuuids) && Operator.NotIn(m.Groupuuid, notGroupuuids), m => m.IdeaID).Select(m => m.IdeaID).ToList();
        }

        public IEnumerable<long> GetShadowMaterialIdsByPlanIds(DBKey dbKey, IEnumerable<long> plandIds = null)
        {
            // A null argument drops the plan filter, so material ids from all shadow ideas come
            // back. A non-null collection restricts the result to rows whose CpcPlanId is in it.
            if (plandIds == null)
            {
                return _repository.GetMaterialIds<ShadowIdea>(dbKey);
            }
            return _repository.GetMaterialIds<ShadowIdea>(dbKey, m => Operator.In(m.CpcPlanId, plandIds));
        }

        #endregion
    }
}
