/*
 * Business layer for Group rows in a local database selected by DBKey, built on
 * MaterialBaseBusiness and the group repository. Most queries center on upload state: a row whose
 * Tag is anything but Normal counts as pending upload, and GetUploadGroups narrows that to the
 * NewAdd, NewUpdate and NewDelete tags with a successful LocalState. Lookups by group name split
 * the names into batches of 900 and merge the results. Deleting groups together with their
 * children first maps row ids to UUIDs, then removes keywords, ideas and idea shadows through
 * businesses taken from the Caliburn.Micro IoC container, and only then removes the groups. The
 * remaining members pass straight through to the repository.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melrorix.Framework.Database;
using RENNOTIA.Model;
using RENNOTIA.Model.Entity;
using RENNOTIA.Bll.Interfaces;
using RENNOTIA.DalSqlite.Interfaces;
using RENNOTIA.Model.MelrorixEnum;
using Melrorix.Framework;
using RENNOTIA.Model.Common;
using Caliburn.Micro;

namespace RENNOTIA.Bll.Implements
{
    public class GroupBusiness : MaterialBaseBusiness<Group>, IGroupBusiness
    {
        private ILogService _api;

        /// <summary>
        /// Typed repository kept next to the base class so that repository-only calls can be
        /// reached, such as the failed list, the id-to-UUID map, inserts and group id updates.
        /// </summary>
        private IGroupRepository _repository;

        /// <summary>
        /// The same log service and repository also go to the base class, which serves the
        /// inherited GetList and Count calls used below.
        /// </summary>
        public GroupBusiness(ILogService log, IGroupRepository repository)
            : base(log, repository)
        {
            this._api = log;
            this._repository = repository;
        }

        /// <summary>
        /// A null planuuids drops the plan filter and returns pending groups from every plan;
        /// otherwise only groups of the listed plans are returned. In both branches a row is
        /// pending when its Tag is not Normal, and the anonymous-type selector names the six
        /// columns wanted.
        /// </summary>
        public IEnumerable<IMaterialEntity> GetUploadMaterials(DBKey key, IEnumerable<string> planuuids)
        {
            if (planuuids == null)
            {
                return GetList<Group>(key,
                    m => m.Tag != OnlineType.Normal,
                    null,
                    m => new
                        {
                            m.Planuuid,
                            m.GroupName,
                            m.GroupId,
                            m.UUID,
                            m.Tag,
                            m.LocalState
                        });
            }
            return GetList<Group>(key,
                                          m => Operator.In(m.Planuuid, planuuids) &&
                                               m.Tag != OnlineType.Normal,
                                          null,
                                          m => new
                                          {
                                              m.Planuuid,
                                              m.GroupName,
                                              m.GroupId,
                                              m.UUID,
                                              m.Tag,
                                              m.LocalState
                                          });
        }

        /// <summary>
        /// Counts with the same filter as GetUploadMaterials, so a null planuuids likewise means
        /// all plans.
        /// </summary>
        public long CountPlansUploadCount(DBKey key, IEnumerable<string> planuuids)
        {
            if (planuuids == null)
            {
                return Count<Group>(key,
                    m => m.Tag != OnlineType.Normal);
            }

            return Count<Group>(key,
                m => Operator.In(m.Planuuid, planuuids) &&
                     m.Tag != OnlineType.Normal);
        }

        public IEnumerable<MCheckFailedModel> GetFailedList(DBKey dbKey, IEnumerable<string> planuuids)
        {
            return _repository.GetFailedList(dbKey, planuuids);
        }

        public IEnumerable<Group> GetUploadGroups(DBKey key, IEnumerable<string> planuuids,
                                                  IEnumerable<string> groupuuids)
        {
            // This is narrower than the Tag != Normal test used elsewhere: only these three tags
            // qualify, and the row's LocalState must also be Success.
            OnlineType[] tagList = new OnlineType[] { OnlineType.NewAdd, OnlineType.NewUpdate, OnlineType.NewDelete };
            // Unlike the other planuuids filters, there is no null branch here. groupuuids names
            // the groups held back from the upload (the upload's FailedGroupUUids); a null
            // groupuuids holds none back.
            if (groupuuids != null)
            {
                // Same query as the one below, plus the NotIn exclusion on UUID.
                return _repository.GetList<Group>(key,
                    m => Operator.In(m.Tag, tagList) &&
                        Operator.In(m.Planuuid, planuuids) &&
                        Operator.NotIn(m.UUID, groupuuids) &&
                        m.LocalState == ErrorCode.Success );
            }
            return _repository.GetList<Group>(key,
                m => Operator.In(m.Tag, tagList) &&
                    Operator.In(m.Planuuid, planuuids) &&
                    m.LocalState == ErrorCode.Success );
        }

        /// <summary>
        /// planuuids has no null branch here and goes straight into Operator.In.
        /// </summary>
        public IEnumerable<Group> GetListByPlanUUIDs(DBKey dbKey, IEnumerable<string> planuuids)
        {
            return _repository.GetList<Group>(dbKey,
                 m => Operator.In(m.Planuuid, planuuids));
        }

        public IEnumerable<Group> GetGroupsByName(DBKey dbKey, string[] names, string planuuid)
        {
            // A null or empty planuuid returns an empty list without querying. names must not be
            // null, because names.Length is read next.
            if (string.IsNullOrEmpty(planuuid))
            {
                return new List<Group>();
            }

            int skip = 900;
            // Ceiling division gives the number of batches. For 1901 names, 1901 / 900 = 2 with
            // remainder 101, so there are 3 batches of 900, 900 and 101 names. An empty array
            // gives 0 batches and an empty result.
            int forCount = names.Length / skip + (names.Length % skip == 0 ? 0 : 1);
            List<Group> result = new List<Group>();
            for (int i = 0; i < forCount; i++)
            {
                // Batch i covers names i*900 through i*900+899, so each query's In list holds at
                // most 900 names.
                var partNames = names.Skip(i * skip).Take(skip);

                var groups = _repository.GetList<Group>(dbKey,
                    m => Operator.In(m.GroupName, partNames)
                        && m.Planuuid == planuuid);

                // Results are concatenated in batch order. A name repeated in two different
                // batches can yield the same group twice.
                result.AddRange(groups);
            }
            return result;
        }

        public IEnumerable<Group> GetGroupNamesByName(DBKey dbKey, string[] names, string planuuid)
        {
            if (string.IsNullOrEmpty(planuuid))
            {
                return new List<Group>();
            }
            // Same batching as GetGroupsByName, but the selector names only GroupName.
            int skip = 900;
            int forCount = names.Length / skip + (names.Length % skip == 0 ? 0 : 1);
            List<Group> result = new List<Group>();
            for (int i = 0; i < forCount; i++)
            {
                var partNames = names.Skip(i * skip).Take(skip);

                var groups = _repository.GetList<Group>(dbKey,
                    m => Operator.In(m.GroupName, partNames)
                        && m.Planuuid == planuuid,
                    null,
                    m => new
                    {
                        GroupName = m.GroupName,
                    });

                result.AddRange(groups);
            }
            return result;
        }

        public IEnumerable<long> GetIdsByPlanIds(DBKey dbKey, IEnumerable<long> planidList)
        {
            return _repository.GetIdsByPlanIds(dbKey, planidList);
        }

        /// <summary>
        /// A null groupuuids returns every group rather than none.
        /// </summary>
        public IEnumerable<Group> GetGroupByUuids(DBKey key, IEnumerable<string> groupuuids)
        {
            if (groupuuids == null)
            {
                return GetList<Group>(key);
            }
            return GetList<Group>(key,
                m => Operator.In(m.UUID, groupuuids));
        }

        #region 继承于IMaterialBaseBusiness
        /// <summary>
        /// 是否有待上传素材
        /// </summary>
        /// <param name="dbKey"></param>
        /// <param name="planuuids"></param>
        /// <returns></returns>
        public bool CheckHasUploadMaterials(DBKey dbKey, IEnumerable<string> planuuids)
        {
            // Uses the same filter as the non-null branch of CountPlansUploadCount, but there is
            // no null branch here: planuuids goes straight into Operator.In. The result is true
            // when at least one row matches.
            return Count<Group>(dbKey, m => Operator.In(m.Planuuid, planuuids) && m.Tag != OnlineType.Normal) > 0;
        }
        /// <summary>
        /// 获取本地id和uuid的字典
        /// </summary>
        /// <param name="dbKey"></param>
        /// <returns></returns>
        public Dictionary<long, string> GetDicIdUUID(DBKey dbKey)
        {
            return _repository.GetDicIdUUID<Group>(dbKey);
        }
        /// <summary>
        /// 通过素材uuids获取所属的计划uuids
        /// </summary>
        /// <param name="dbKey"></param>
        /// <param name="uuids"></param>
        /// <returns></returns>
        public override IEnumerable<string> GetPlanUUIDsByUUIDs(DBKey dbKey, IEnumerable<string> uuids)
        {
            // Distinct collapses plan UUIDs shared by several of the given groups, and ToList runs
            // the query now rather than deferring it.
            return GetList<Group>(dbKey, m => Operator.In(m.UUID, uuids)).Select(m => m.Planuuid).Distinct().ToList();
        }
        #endregion

        #region IMaterialProvider 成员
        /// <summary>
        /// Returns the repository's long result unchanged; InsertIncrementList below calls the
        /// repository's incremental insert instead.
        /// </summary>
        public long InsertList(DBKey dbKey, IEnumerable<Group> list)
        {
            return _repository.InsertList(dbKey, list);
        }

        /// <summary>
        /// 增量插入(刷新计划专用)
        /// </summary>
        /// <param name="dbKey"></param>
        /// <param name="list"></param>
        /// <returns></returns>
        public long InsertIncrementList(DBKey dbKey, IEnumerable<Group> list)
        {
            return _repository.InsertIncrementList(dbKey, list);
        }

        /// <summary>
        /// Deletes group rows of the listed plans and returns the repository's count.
        /// </summary>
        public int DeleteByCpcPlanuuid(DBKey dbKey, IEnumerable<string> planuuids)
        {
            return _repository.Delete<Group>(dbKey,
                m => Operator.In(m.Planuuid, planuuids));
        }

        public int DeleteByUUIDs(DBKey dbKey, IEnumerable<string> uuids)
        {
            return _repository.Delete<Group>(dbKey,
                m => Operator.In(m.UUID, uuids));
        }

        /// <summary>
        /// Deletes only group rows matched by Id; DeleteWithOthersByIds below also removes the
        /// children, which are keyed by group UUID.
        /// </summary>
        public int DeleteByIds(DBKey dbKey, IEnumerable<long> ids)
        {
            return _repository.Delete<Group>(dbKey,
                m => Operator.In(m.Id, ids));
        }

        /// <summary>
        /// 删除单元及其下元素(关键词、想法、想法影子)，物理删除
        /// </summary>
        /// <param name="dbKey"></param>
        /// <param name="ids"></param>
        /// <returns></returns>
        public int DeleteWithOthersByIds(DBKey dbKey, IEnumerable<long> ids)
        {
            // The UUIDs must be read before the groups are deleted, because the child businesses
            // delete by group UUID while the caller supplies row ids.
            var groupuuids = _repository.GetUUIDsByIds<Group>(dbKey, ids);
            //删除子表
            //由于是物理删除子表只能单独进行
            Caliburn.Micro.IoC.Get<IKeyWordBusiness>().DeleteByGroupuuids(dbKey, groupuuids);
            // Each child business is resolved from the IoC container at call time rather than
            // injected through the constructor.
            Caliburn.Micro.IoC.Get<IIdeaBusiness>().DeleteByGroupuuids(dbKey, groupuuids);
            // The count returned below covers only the group rows, not the child rows removed
            // here.
            Caliburn.Micro.IoC.Get<IIdeaShadowBusiness>().DeleteByGroupuuids(dbKey, groupuuids);
            //删除单元
            return _repository.Delete<Group>(dbKey,
                 m => Operator.In(m.Id, ids));
        }

        /// <summary>
        /// 根据id更新单元信息
        /// </summary>
        /// <param name="dbKey"></param>
        /// <param name="groups"></param>
        /// <param name="updateColumns"></param>
        /// <param name="ifCountStatus">是否根据上下线状态自动设置Tag</param>
        /// <returns></returns>
        public int UpdateList(DBKey dbKey, IEnumerable<Group> groups, System.Linq.Expressions.Expression<Func<Group, object>> updateColumns = null, bool ifCountStatus = true)
        {
            // Pure pass-through; updateColumns and ifCountStatus keep their defaults of null and
            // true when the caller omits them.
            return _repository.UpdateList(dbKey, groups, updateColumns,ifCountStatus);
        }

        /// <summary>
        /// 只更新指定groupid
        /// </summary>
        /// <param name="dbKey"></param>
        /// <param name="groups"></param>
        /// <returns></returns>
        public int UpdateGroupid(DBKey dbKey, IEnumerable<Group> groups)
        {
            // Delegates to the repository's UploadGroupIDs and returns its int result unchanged.
            return _repository.UploadGroupIDs(dbKey, groups);
        }
        #endregion

    }
}
