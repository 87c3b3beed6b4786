/*
 * Business layer for Idea records that passes deletes, lookups, counts and upload-batch queries to
 * the injected repository, mostly as filters on plan, group, id or UUID built with Operator.In and
 * Operator.NotIn. Most methods are one-line pass-throughs, and the only state is the two injected
 * services. UpdateIdeasTag is the one method with its own logic: it compares each tracked field
 * with its backup, marks that field Normal or Changed, and resets the record's Tag to NeedNone
 * when nothing differs. Whole-table drop and delete clear ShadowIdea before Idea.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RENNOTIA.Model;
using RENNOTIA.Model.Entity;
using RENNOTIA.DalSqlite.Interfaces;
using RENNOTIA.Bll.Interfaces;
using Melrorix.Framework;
using Melrorix.Framework.Database;
using RENNOTIA.Model.MelrorixEnum;

namespace RENNOTIA.Bll.Implements
{
    public class IdeaBusiness : MaterialBaseBusiness<Idea>, IIdeaBusiness
    {
        /// <summary>
        /// Also handed to the base constructor; this class keeps its own copy but never uses it.
        /// </summary>
        private ILogService _log;
        /// <summary>
        /// Also handed to the base class; every Idea-specific query here goes straight through this
        /// reference.
        /// </summary>
        private IIdeaRepository _repository;

        public IdeaBusiness(ILogService log, IIdeaRepository repository)
            : base(log, repository)
        {
            _log = log;
            _repository = repository;
        }

        #region DeleteByIds

        /// <summary>
        /// Matches on the Planuuid column and returns the repository's delete count.
        /// </summary>
        public int DeleteByCpcPlanuuid(DBKey dbKey, IEnumerable<string> planuuids)
        {
            return _repository.Delete(dbKey, m => Operator.In(m.Planuuid, planuuids));
        }

        public int DeleteByGroupuuids(DBKey dbKey, IEnumerable<string> groupuuids)
        {
            return _repository.Delete(dbKey, m => Operator.In(m.Groupuuid, groupuuids));
        }

        /// <summary>
        /// When a caller passes only dbKey and ids, C# overload resolution picks this overload over
        /// the next one, because this one needs no default argument.
        /// </summary>
        public int DeleteByIds(DBKey dbKey, IEnumerable<long> ids)
        {
            return _repository.Delete(dbKey, m => Operator.In(m.Id, ids));
        }

        /// <summary>
        /// Passes ifCountStatus through to the repository unchanged.
        /// </summary>
        public int DeleteByIds(DBKey dbKey, IEnumerable<long> ids, bool ifCountStatus = true)
        {
            return _repository.Delete(dbKey, m => Operator.In(m.Id, ids), ifCountStatus);
        }

        public int DeleteByUUIDs(DBKey dbKey, IEnumerable<string> uuids)
        {
            return _repository.Delete(dbKey, m => Operator.In(m.UUID, uuids));
        }

        #endregion DeleteByIds

        #region DropTable

        /// <summary>
        /// Drops ShadowIdea before Idea; only the Idea result is returned, so the ShadowIdea result
        /// is discarded.
        /// </summary>
        public override int DropTable(RENNOTIA.Model.DBKey dbKey)
        {
            _repository.DropTable<ShadowIdea>(dbKey);
            return _repository.DropTable<Idea>(dbKey);
        }

        /// <summary>
        /// Uses the same order as DropTable and removes the rows of both types, not the tables;
        /// only the Idea count is returned.
        /// </summary>
        public override int Delete(RENNOTIA.Model.DBKey dbKey)
        {
            _repository.Delete<ShadowIdea>(dbKey);
            return _repository.Delete<Idea>(dbKey);
        }

        #endregion DropTable

        #region GetIds

        /// <summary>
        /// Idea rows come back typed as IMaterialEntity so that callers can treat them like other
        /// material types.
        /// </summary>
        public IEnumerable<IMaterialEntity> GetListByIds(DBKey dbKey, IEnumerable<long> ids)
        {
            return _repository.GetList<Idea>(dbKey, m => Operator.In(m.Id, ids));
        }

        public IEnumerable<IMaterialEntity> GetListByUUIDs(DBKey dbKey, IEnumerable<string> ids)
        {
            return _repository.GetList<Idea>(dbKey, m => Operator.In(m.UUID, ids));
        }

        #endregion GetIds

        #region GetUploadMaterialCount

        /// <summary>
        /// Binds the repository's generic query to Idea; the plan and excluded-group lists pass
        /// through untouched.
        /// </summary>
        public IEnumerable<IPlanGroupMaterialEntity> GetUploadMaterialCount(RENNOTIA.Model.DBKey dbKey, IEnumerable<string> planuuids, IEnumerable<string> notInGroupUuids)
        {
            return _repository.GetUploadMaterialCount<Idea>(dbKey, planuuids, notInGroupUuids);
        }

        #endregion GetUploadMaterialCount

        #region GetUploadMaterialuuids

        public IEnumerable<string> GetUploadMaterialuuids(RENNOTIA.Model.DBKey dbKey, IEnumerable<string> planuuids, IEnumerable<string> groupuuids, RENNOTIA.Model.MelrorixEnum.OnlineType tag)
        {
            return _repository.GetUploadMaterialuuids<Idea>(dbKey, planuuids, groupuuids, tag);
        }

        #endregion GetUploadMaterialuuids

        #region GetFailedList

        /// <summary>
        /// Returns the repository's failed-check models for Idea rows in the given plans.
        /// </summary>
        public IEnumerable<MCheckFailedModel> GetFailedList(DBKey dbKey, IEnumerable<string> planuuids)
        {
            return _repository.GetFailedList<Idea>(dbKey, planuuids);
        }

        #endregion GetFailedList

        #region Unique

        /// <summary>
        /// All six values must match, including the group, so the same text in another group does
        /// not count as a match.
        /// </summary>
        public Idea GetIdeaByTitle(DBKey dbKey, string title, string desc1, string desc2, string visiturl, string showurl, string groupuuid)
        {
            return _repository.GetSingle<Idea>(dbKey, m => m.Name == title && m.Description1 == desc1 && m.Description2 == desc2 && m.VisitUrl == visiturl && m.ShowUrl == showurl && m.Groupuuid == groupuuid);
        }

        #endregion Unique

        /// <summary>
        /// Calls the inherited generic overload with Idea as the type argument.
        /// </summary>
        public override IEnumerable<string> GetPlanUUIDsByUUIDs(DBKey dbKey, IEnumerable<string> uuids)
        {
         
            return GetPlanUUIDsByUUIDs<Idea>(dbKey,uuids);
        }

        //------------------计算计划下待上传创意的个数-----------------------------------
        public long CountUploadIdeasCount(DBKey dbkey,IEnumerable<string> planuuids, IEnumerable<string> groupUuids)
        {
            // Counts ideas that are in the listed plans, are outside the excluded groups, and have
            // any Tag except NeedNone. The casts to int compare the enum values by number.
            return _repository.Count<Idea>(dbkey, m => Operator.In(m.Planuuid,planuuids)&&Operator.NotIn(m.Groupuuid, groupUuids)&&(int)m.Tag!=(int)OnlineType.NeedNone);
        }

        public void UpdateShadowIdea(RENNOTIA.Model.DBKey dbKey, IEnumerable<long> ideaids)
        {
            // Passes the id list straight to the repository's shadow status update.
            _repository.UpdateShadowStatus(dbKey, ideaids);
        }






        /// <summary>
        /// updateColumns picks the columns to write, and ifCountStatus is forwarded unchanged.
        /// </summary>
        public int UpdateList(DBKey dbKey, IEnumerable<Idea> entities, System.Linq.Expressions.Expression<Func<Idea, object>> updateColumns, bool ifCountStatus = true)
        {
            return _repository.UpdateList(dbKey, entities, updateColumns, ifCountStatus);
        }

        /// <summary>
        /// Changes the passed entities in memory and saves nothing, so the caller must persist them
        /// afterwards.
        /// </summary>
        public void UpdateIdeasTag(List<Idea> ideas)
        {
            // Each of the nine field pairs compares the live value with its backup copy. For
            // example, if Description1 and Description1Backup are both "sale", Description1Tag
            // becomes Normal. If Name is "A" and TitleBackup is "B", TitleTag becomes Changed.
            foreach (var entity in ideas)
            {
                //创意
                if (entity.Description1Backup == entity.Description1)
                {
                    entity.Description1Tag = Model.MelrorixEnum.ColumnState.Normal;
                }
                else
                {
                    entity.Description1Tag = Model.MelrorixEnum.ColumnState.Changed;
                }

                if (entity.Description2Backup == entity.Description2)
                {
                    entity.Description2Tag = Model.MelrorixEnum.ColumnState.Normal;
                }
                else
                {
                    entity.Description2Tag = Model.MelrorixEnum.ColumnState.Changed;
                }

                if (entity.TitleBackup == entity.Name)
                {
                    entity.TitleTag = Model.MelrorixEnum.ColumnState.Normal;
                }
                else
                {
                    entity.TitleTag = Model.MelrorixEnum.ColumnState.Changed;
                }

                if (entity.PauseBackup == entity.Pause)
                {
                    entity.PauseTag = Model.MelrorixEnum.ColumnState.Normal;
                }
                else
                {
                    entity.PauseTag = Model.MelrorixEnum.ColumnState.Changed;
                }

                if (entity.VisitUrlBackup == entity.VisitUrl)
                {
                    entity.VisitUrlTag = Model.MelrorixEnum.ColumnState.Normal;
                }
                else
                {
                    entity.VisitUrlTag = Model.MelrorixEnum.ColumnState.Changed;
                }

                if (entity.MobileVisitUrlBackup == entity.MobileVisitUrl)
                {
                    entity.MobileVisitUrlTag = Model.MelrorixEnum.ColumnState.Normal;
                }
                else
                {
                    entity.MobileVisitUrlTag = Model.MelrorixEnum.ColumnState.Changed;
                }

                if (entity.ShowUrlBackup == entity.ShowUrl)
                {
                    entity.ShowUrlTag = Model.MelrorixEnum.ColumnState.Normal;
                }
                else
                {
                    entity.ShowUrlTag = Model.MelrorixEnum.ColumnState.Changed;
                }

                if (entity.MobileShowUrlBackup == entity.MobileShowUrl)
                {
                    entity.MobileShowUrlTag = Model.MelrorixEnum.ColumnState.Normal;
                }
                else
                {
                    entity.MobileShowUrlTag = Model.MelrorixEnum.ColumnState.Changed;
                }

                if(entity.PreferenceBackup==entity.Preference)
                {
                    entity.PreferenceTag = Model.MelrorixEnum.ColumnState.Normal;
                }
                else
                {
                    entity.PreferenceTag = Model.MelrorixEnum.ColumnState.Changed;
                }

                // Tag is reset to NeedNone only when all nine flags are Normal and the record is
                // not marked NeedDelete. If any field is Changed, Tag keeps its current value; a
                // pending deletion is never cleared here.
                if (entity.Tag != Model.MelrorixEnum.OnlineType.NeedDelete && entity.Description1Tag == Model.MelrorixEnum.ColumnState.Normal && entity.Description2Tag == Model.MelrorixEnum.ColumnState.Normal && entity.PauseTag == Model.MelrorixEnum.ColumnState.Normal && entity.ShowUrlTag == Model.MelrorixEnum.ColumnState.Normal && entity.TitleTag == Model.MelrorixEnum.ColumnState.Normal && entity.VisitUrlTag == Model.MelrorixEnum.ColumnState.Normal
             && entity.MobileShowUrlTag == Model.MelrorixEnum.ColumnState.Normal && entity.MobileVisitUrlTag == Model.MelrorixEnum.ColumnState.Normal && entity.PreferenceTag == Model.MelrorixEnum.ColumnState.Normal)
                {
                    entity.Tag = Model.MelrorixEnum.OnlineType.NeedNone;
                }
            }
        }

        public IEnumerable<IMaterialEntity> GetUploadMaterialBatch(DBKey dbKey, IEnumerable<string> planuuids, IEnumerable<string> groupuuids, OnlineType tag, int batchCount, Action<IEnumerable<IMaterialEntity>> batchEntityCallback)
        {
            // Passing null as the last argument with key type long asks for full entities with no
            // projection.
            return _repository.GetUploadMaterialBatch<Idea,long>(dbKey, planuuids, groupuuids, tag, batchCount, batchEntityCallback, null);
           
        }

        public IEnumerable<IMaterialEntity> GetUploadMaterialDeletedBatch(RENNOTIA.Model.DBKey dbKey, IEnumerable<string> planuuids, IEnumerable<string> groupuuids, OnlineType tag, int batchCount, Action<IEnumerable<IMaterialEntity>> batchEntityCallback)
        {
            // Deleted items are fetched with a projection limited to UUID, Id, Name and Groupuuid,
            // so the key type becomes object.
            return _repository.GetUploadMaterialBatch<Idea, object>(dbKey, planuuids, groupuuids, tag, batchCount, batchEntityCallback, k => new { UUID = k.UUID, Id = k.Id, Name = k.Name, Groupuuid = k.Groupuuid });
        }

        public bool CheckHasUploadMaterials(RENNOTIA.Model.DBKey dbKey, IEnumerable<string> planuuids)
        {
            // Passes null as the third argument to the repository check, bounded only by the plan
            // list.
            return _repository.CheckHasUploadMaterials<Idea>(dbKey, planuuids, null);
        }

        //-------根据CPC计划ID获取创意Id---------
        public IEnumerable<long> GetMaterialIdsByPlanIds(RENNOTIA.Model.DBKey dbKey, IEnumerable<long> plandIds = null)
        {
            // A null id list means no plan filter, so the ids of every idea are returned.
            if (plandIds == null)
            {
                return _repository.GetMaterialIds<Idea>(dbKey);
            }

            // Filters on CpcPlanId, the numeric plan id, and not on Planuuid as the other methods
            // do.
            return _repository.GetMaterialIds<Idea>(dbKey, m => Operator.In(m.CpcPlanId, plandIds));
        }

        /// <summary>
        /// 根据计划Uuid和组集获取所有的创意
        /// </summary>
        /// <param name="dbKey">当前用户DBKey</param>
        /// <param name="planUuid">计划Uuid</param>
        /// <param name="groupUuids">组集</param>
        /// <returns></returns>
        public Dictionary<string, IEnumerable<Idea>> GetIdeasByPlanUuid(RENNOTIA.Model.DBKey dbKey, string planUuid, IEnumerable<string> groupUuids)
        {
            // Keys are group uuids. A requested group that has no ideas in this plan is absent
            // from the result, so callers should use TryGetValue.
            var result = new Dictionary<string, IEnumerable<Idea>>();
            // GroupBy gives each Groupuuid exactly once, so the Add below cannot meet a duplicate
            // key.
            var query = _repository.GetList<Idea>(dbKey, m => m.Planuuid == planUuid && Operator.In(m.Groupuuid, groupUuids)).GroupBy(m => m.Groupuuid);
            foreach (var ideas in query)
            {
                result.Add(ideas.Key, ideas);
            }

            return result;
        }

        /// <summary>
        /// 待上传的素材（Tag不为Norm）；planuuids为null时取全部计划
        /// </summary>
        public IEnumerable<IMaterialEntity> GetUploadMaterials(DBKey key, IEnumerable<string> planuuids)
        {
            // Calls the inherited GetList, not _repository directly. A null plan list selects
            // every plan.
            if (planuuids == null)
            {
                return GetList<Idea>(key, m => m.Tag != OnlineType.Normal);
            }
            // An empty, non-null plan list is passed to Operator.In as it is.
            return GetList<Idea>(key, m => Operator.In(m.Planuuid, planuuids) && m.Tag != OnlineType.Normal);
        }
    }
}
