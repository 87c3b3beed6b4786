/*
 * Business logic for shadow ideas linked to extra ideas. Deletes and queries pass Operator.In
 * filter expressions to the shadow-idea repository, and each call is scoped by a DBKey. Inserting
 * is the one path that also writes a second table: after storing the rows, it copies each row's
 * picture status onto the extra idea it is linked to.
 */
using System.Collections.Generic;
using System.Linq;
using Melrorix.Framework;
using RENNOTIA.DalSqlite.Interfaces;
using RENNOTIA.Model.Entity;
using RENNOTIA.Bll.Interfaces;
using Melrorix.Framework.Database;
using RENNOTIA.Model;
using System.Linq.Expressions;
using RENNOTIA.Model.MelrorixEnum;

namespace RENNOTIA.Bll.Implements
{
    /// <summary>
    /// 投放方案加词影子创意业务逻辑
    /// </summary>
    public class ExtraShadowIdeaBusiness : MaterialBaseBusiness<ExtraShadowIdea>, IExtraShadowIdeaBusiness
    {
        #region Fields
        /// <summary>
        /// The log service and the shadow-idea repository are also handed to the base class; the
        /// extra-idea repository is used only by InsertList.
        /// </summary>
        private ILogService _log;
        private IExtraShadowIdeaRepository _repository;
        private IExtraideaRepository _extraideaRepository;
        #endregion

        #region Ctor
        public ExtraShadowIdeaBusiness(ILogService log, IExtraShadowIdeaRepository repository, IExtraideaRepository extraideaRepository)
            : base(log, repository)
        {
            this._log = log;
            this._repository = repository;
            this._extraideaRepository = extraideaRepository;
        }
        #endregion

        #region Insert
        public long InsertList(DBKey dbKey, IEnumerable<ExtraShadowIdea> models)
        {
            // The rows are stored first, and the returned count comes from this insert alone, not
            // from the status update that follows.
            long insertCount = _repository.InsertList(dbKey, models);

            //更新对应加词的影子状态
            IEnumerable<Extraidea> extraideas = models.Select(m => new Extraidea { Id = m.ExtraideaId, ShadowPicStatus = m.PicStatus, ShadowSubchainStatus = m.PicStatus });
            // Each projected Extraidea sets only Id and the two shadow status fields, and both
            // fields take the row's PicStatus: a row with ExtraideaId 7 and PicStatus 2 sets both
            // statuses of extra idea 7 to 2.
            _extraideaRepository.UpdateShadowStatus(dbKey, extraideas);

            return insertCount;
        }

        #endregion
        #region Delete
        public int DeleteByCpcPlanuuid(DBKey dbKey, IEnumerable<string> planuuids)
        {
            // Matches the given values against Planuuid.
            return _repository.Delete(dbKey, m => Operator.In(m.Planuuid, planuuids));
        }

        /// <summary>
        /// Matches groupuuids against Groupuuid.
        /// </summary>
        public int DeleteByGroupuuids(DBKey dbKey, IEnumerable<string> groupuuids)
        {
            return _repository.Delete(dbKey, m => Operator.In(m.Groupuuid, groupuuids));
        }

        public int DeleteByIds(DBKey dbKey, IEnumerable<long> ids)
        {
            return _repository.DeleteById(dbKey, ids);
        }

        public int DeleteByUUIDs(DBKey dbKey, IEnumerable<string> uuids)
        {
            return _repository.Delete(dbKey, m => Operator.In(m.UUID, uuids));
        }

        #endregion

        #region Query
        public IEnumerable<IMaterialEntity> GetListByIds(DBKey dbKey, IEnumerable<long> ids)
        {
            // Results are typed as IMaterialEntity, and both trailing arguments are left null.
            return _repository.GetList<ExtraShadowIdea>(dbKey, m => Operator.In(m.Id, ids), null, null);
        }

        public IEnumerable<IMaterialEntity> GetListByUUIDs(DBKey dbKey, IEnumerable<string> ids)
        {
            return _repository.GetList<ExtraShadowIdea>(dbKey, m => Operator.In(m.UUID, ids), null, null);
        }

        public IEnumerable<long> GetShadowMaterialIdsByPlanIds(DBKey dbKey, IEnumerable<long> plandIds = null)
        {
            // A null list applies no filter and returns the material ids of every shadow idea; any
            // non-null list, even an empty one, goes through the CpcPlanId filter instead.
            if (plandIds == null)
            {
                return _repository.GetMaterialIds<ExtraShadowIdea>(dbKey);
            }
            else
            {
                IEnumerable<long> extendIds = _repository.GetMaterialIds<ExtraShadowIdea>(dbKey, m => Operator.In(m.CpcPlanId, plandIds));
                return extendIds;
            }
        }

        #endregion
    }
}
