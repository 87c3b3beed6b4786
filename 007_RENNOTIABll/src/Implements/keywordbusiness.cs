/*
 * Keyword business logic that passes inserts, deletes, lookups, updates and batched upload reads
 * on to the keyword repository, with every call carrying the DBKey that picks the database. Most
 * methods turn their arguments into a lambda filter over KeyWord fields, usually built with
 * Operator.In, and hand it to the repository. A few methods call inherited base-class helpers
 * instead. The one piece of local logic compares each keyword's edited columns with their backup
 * values, sets per-column change tags, and resets the overall Tag to Normal when nothing differs.
 * The constructor gives the base class the same log and repository instances that it keeps here.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using RENNOTIA.Common;
using RENNOTIA.Model;
using RENNOTIA.DalSqlite.Interfaces;
using RENNOTIA.Bll.Interfaces;
using Melrorix.Framework;
using RENNOTIA.Model.Entity;
using RENNOTIA.Model.MelrorixEnum;
using Melrorix.Framework.Database;

namespace RENNOTIA.Bll.Implements
{
    /// <summary>
    /// 关键词业务模型
    /// </summary>
    public class KeyWordBusiness : MaterialBaseBusiness<KeyWord>, IKeyWordBusiness
    {
        #region PrivateFileds

        /// <summary>
        /// The same instances are handed to the base constructor; keeping them here lets this class
        /// call the keyword-specific repository methods directly.
        /// </summary>
        private ILogService _log;
        private IKeyWordRepository _repository;
        #endregion

        #region CTOR

        /// <summary>
        /// 构造
        /// </summary>
        /// <param name="log">日志服务</param>
        /// <param name="repository">数据层对象</param>
        public KeyWordBusiness(ILogService log, IKeyWordRepository repository)
            : base(log, repository)
        {
            _log = log;
            _repository = repository;
        }

        #endregion

        #region 插入操作

        /// <summary>
        /// 批量插入
        /// </summary>
        /// <param name="dbKey"></param>
        /// <param name="list">实体</param>
        /// <returns></returns>
        public long InsertList(DBKey dbKey,IEnumerable<KeyWord> list,bool ifCountStatus=true)
        {
            // The ifCountStatus flag is passed through unchanged, and the repository's long result
            // is returned as is.
            return _repository.InsertList(dbKey, list, ifCountStatus);
        }

        #endregion

        #region 删除操作

        /// <summary>
        ///  删除操作
        /// </summary>
        /// <param name="key"></param>
        public void DeleteBycpcId(DBKey key,IEnumerable<long> cpcid)
        {
            // Unlike the other deletes, this one filters on the numeric CpcPlanId rather than a
            // uuid, and it discards the repository's return value.
            _repository.Delete(key, (m) => Operator.In(m.CpcPlanId, cpcid));
        }

        /// <summary>
        /// 根据userid planids 删除
        /// </summary>
        /// <param name="dbKey">datakey</param>
        /// <param name="planuuids">计划uuids</param>
        /// <returns> 是否成功</returns>
        public int DeleteByCpcPlanuuid(DBKey dbKey, IEnumerable<string> planuuids)
        {
            // The repository's int result is returned unchanged, so the caller reads success or
            // row count from it.
            return _repository.Delete(dbKey, (m) => Operator.In(m.Planuuid, planuuids));
        }

        /// <summary>
        /// 根据userid groupids 删除
        /// </summary>
        /// <param name="dbKey">datakey</param>
        /// <param name="groupuuids">组uuids</param>
        /// <returns> 是否成功</returns>
        public int DeleteByGroupuuids(DBKey dbKey, IEnumerable<string> groupuuids)
        {
            // The group uuids are compared against Groupuuid.
            return _repository.Delete(dbKey, (m) => Operator.In(m.Groupuuid, groupuuids));
        }

        /// <summary>
        /// 根据id删除关键词
        /// </summary>
        /// <param name="dbKey"></param>
        /// <param name="ids">ids</param>
        /// <returns>影响行数 -1为失败0为人work</returns>
        public int DeleteByIds(DBKey dbKey, IEnumerable<long> ids)
        {
            // A call with only dbKey and ids binds to this overload, not the one below. C# prefers
            // the candidate that needs no omitted optional arguments, so the three-argument
            // repository Delete is not reached from here.
            return _repository.Delete(dbKey, (m) => Operator.In(m.Id, ids));
        }

        /// <summary>
        /// 根据本地id删除关键词
        /// </summary>
        /// <param name="dbKey"></param>
        /// <param name="ids">ids</param>
        /// <param name="ifCountStatus">是否计入变更统计</param>
        /// <returns>影响行数 -1为失败0为人work</returns>
        public int DeleteByIds(DBKey dbKey, IEnumerable<long> ids, bool ifCountStatus = true)
        {
            // ifCountStatus decides whether these deletions are counted in the change statistics;
            // it defaults to true when a caller names it but leaves it out.
            return _repository.Delete(dbKey, (m) => Operator.In(m.Id, ids), ifCountStatus);
        }

        /// <summary>
        /// 根据云端UUid删除关键词
        /// </summary>
        /// <param name="dbKey"></param>
        /// <param name="uuids">uuids</param>
        /// <returns>影响行数 -1为失败0为人work</returns>
        public int DeleteByUUIDs(DBKey dbKey, IEnumerable<string> uuids)
        {
            // Matches on the cloud-side UUID, not the local numeric Id used by DeleteByIds.
            return _repository.Delete(dbKey, (m) => Operator.In(m.UUID, uuids));
        }

        #endregion

        #region 获取列表操作
        /// <summary>
        /// 根据Id获取列表
        /// </summary>
        /// <param name="dbKey"></param>
        /// <param name="ids">ids</param>
        /// <returns>IMaterialEntity集合</returns>
        public IEnumerable<IMaterialEntity> GetListByIds(DBKey dbKey, IEnumerable<long> ids)
        {
            // The results are KeyWord rows exposed as IMaterialEntity, so callers that work with
            // any material type can use this method.
            return _repository.GetList<KeyWord>(dbKey, (m) => Operator.In(m.Id, ids));
        }

        /// <summary>
        /// 根据UUid获取列表
        /// </summary>
        /// <param name="dbKey"></param>
        /// <param name="uuids">ids</param>
        /// <returns>IMaterialEntity集合</returns>
        public IEnumerable<IMaterialEntity> GetListByUUIDs(DBKey dbKey, IEnumerable<string> uuids)
        {
            // Same as GetListByIds, but the filter uses the string UUID column.
            return _repository.GetList<KeyWord>(dbKey, (m) => Operator.In(m.UUID, uuids));
        }

        /// <summary>
        /// 获取支持上传的素材数量
        /// </summary>
        /// <param name="planuuids">推广计划UUID</param>
        /// <returns>支持上传的素材数量</returns>
        public IEnumerable<IPlanGroupMaterialEntity> GetUploadMaterialCount(DBKey dbKey, IEnumerable<string> planuuids,IEnumerable<string> notInGroupUuids)
        {
            // notInGroupUuids is passed to the repository along with the plan uuids, so groups
            // listed there can be left out of the count.
            return _repository.GetUploadMaterialCount<KeyWord>(dbKey, planuuids, notInGroupUuids);
        }

        /// <summary>
        /// 获取满足上传条件的素材
        /// </summary>
        /// <param name="dbKey">DBKey</param>
        /// <param name="planuuids">推广计划UUID</param>
        /// <returns>满足上传条件的素材</returns>
        public IEnumerable<string> GetUploadMaterialuuids(
            DBKey dbKey, 
            IEnumerable<string> planuuids, 
            IEnumerable<string> groupuuids, 
            OnlineType tag)
        {
            // The tag argument goes to the repository together with the plan and group uuids to
            // pick which materials qualify.
            return _repository.GetUploadMaterialuuids<KeyWord>(
                dbKey, 
                planuuids, 
                groupuuids,
                tag);
        }

        /// <summary>
        /// 获取所有未通过的素材列表
        /// </summary>
        /// <param name="dbKey">Dbkey</param>
        /// <param name="planuuids">planUUID列表</param>
        /// <returns>未通过素材列表</returns>
        public IEnumerable<MCheckFailedModel> GetFailedList(DBKey dbKey, IEnumerable<string> planuuids)
        {
            // Failed entries come back as MCheckFailedModel, not as KeyWord entities.
            return this._repository.GetFailedList<KeyWord>(dbKey, planuuids);
        }

        /// <summary>
        /// 获取有重复的关键词TAG
        /// </summary>
        /// <returns></returns>
        public List<int> GetAllRepeatTags(DBKey dbKey)
        {
            // Returns a List<int> built by the repository; no filter is applied here.
            return this._repository.GetAllRepeatTags(dbKey);
        }

        /// <summary>
        /// 获取同名关键词
        /// </summary>
        /// <param name="dbKey"></param>
        /// <param name="groupuuid"></param>
        /// <param name="cpc"></param>
        public IEnumerable<KeyWord> GetSameNameKeywords(DBKey dbKey,string groupuuid, string cpc)
        {
            // A single groupuuid is passed to Operator.In, and Name is compared for exact equality
            // with cpc. Example: groupuuid "g1" with cpc "shoes" selects keywords in g1 named
            // "shoes".
            return _repository.GetList<KeyWord>(dbKey, (m) =>
                Operator.In(m.Groupuuid, groupuuid)
                && m.Name == cpc);
        }

        /// <summary>
        /// 根据组ID，关键词列表获取实体
        /// </summary>
        /// <param name="dbKey">DBKey</param>
        /// <param name="groupUUID">组UUID</param>
        /// <param name="names">关键词</param>
        /// <returns>关键词集合</returns>
        public IEnumerable<KeyWord> GetListByNames(DBKey dbKey, string groupUUID, IEnumerable<string> names)
        {
            // Same single-group filter as GetSameNameKeywords, but the name may be any value in
            // names.
            return _repository.GetList<KeyWord>(dbKey, (m) =>
                Operator.In(m.Groupuuid, groupUUID)
                && Operator.In(m.Name, names));
        }

        /// <summary>
        /// 根据DBKey,推广计划IDS
        /// </summary>
        /// <param name="dbKey"> DBKey</param>
        /// <param name="plandIds">推广计划IDS</param>
        /// <returns>关键词ID集合</returns>
        public IEnumerable<long> GetMaterialIdsByPlanIds(DBKey dbKey, IEnumerable<long> plandIds = null)
        {
            // A null list means no plan filter, so the repository gets a null predicate. An empty,
            // non-null list still builds an Operator.In filter over zero plan ids.
            if (plandIds == null)
            {
                // The two trailing nulls are passed in both branches; only the predicate differs.
                return _repository.GetMaterialIds<KeyWord>(dbKey, null, null, null);
            }
            else
            {
                return _repository.GetMaterialIds<KeyWord>(dbKey, (m) => Operator.In(m.CpcPlanId, plandIds), null, null);
            }
        }

        /// <summary>
        /// 根据计划UUID统计关键词集合
        /// </summary>
        /// <param name="dbKey">DBKey</param>
        /// <param name="planuuid">计划UUID</param>
        /// <param name="groupuuids">组UUIDs</param>
        /// <returns>关键词集合</returns>
        public Dictionary<string, IEnumerable<KeyWord>> GetKeywordsByPlanUuid(DBKey dbKey, string planuuid, IEnumerable<string> groupuuids)
        {
            // Only groups that have matching keywords get an entry. A uuid in groupuuids with no
            // rows in this plan has no key in the result.
            Dictionary<string, IEnumerable<KeyWord>> keywordSetDic = new Dictionary<string, IEnumerable<KeyWord>>();
            // GroupBy yields each Groupuuid once, so Dictionary.Add cannot hit a duplicate key.
            // Each value is the IGrouping of that group's keywords.
            foreach (var group in _repository.GetList<KeyWord>(dbKey, (m) => m.Planuuid == planuuid && Operator.In(m.Groupuuid, groupuuids)).GroupBy(m => m.Groupuuid))
            {
                keywordSetDic.Add(group.Key, group);
            }
            return keywordSetDic;
        }
        #endregion

        #region 更新操作

        public int UpdateList(DBKey dbKey, IEnumerable<KeyWord> keyWords, Expression<Func<KeyWord, object>> updateColumns, bool ifCountStatus = true)
        {
            // updateColumns chooses which KeyWord columns are written for each entity in keyWords.
            return _repository.UpdateList(dbKey, keyWords, updateColumns, ifCountStatus);
        }

        public override IEnumerable<string> GetPlanUUIDsByUUIDs(DBKey dbKey, IEnumerable<string> uuids)
        {
            // Passes KeyWord as the type argument to the generic base helper.
            return base.GetPlanUUIDsByUUIDs<KeyWord>(dbKey, uuids);
        }

        /// <summary>
        /// This method hides the base method with 'new', so a call made through a base-class
        /// reference runs the base version, not this one.
        /// </summary>
        public new bool CheckHasUploadMaterials(DBKey dbKey, IEnumerable<string> planuuids)
        {
            return _repository.CheckHasUploadMaterials<KeyWord>(dbKey, planuuids);
        }

        /// <summary>
        /// 根据备份值更新关键词各列的变更标记
        /// </summary>
        /// <param name="keywords">关键词集合</param>
        public void UpdateKeywprdsTag(List<KeyWord> keywords)
        {
            // The entities are changed in place and nothing is saved here. A null list throws, and
            // an empty list does nothing.
            foreach (var keyword in keywords)
            {
                // Each tag compares the current value with its backup. The == and != forms give
                // the same result: Changed exactly when the two values differ.
                keyword.MatchTypeTag = keyword.MatchTypeBackup == keyword.MatchType ? ColumnState.UnChanged : ColumnState.Changed;
                keyword.MobileVisitUrlTag = keyword.MobileVisitUrlBackup != keyword.MobileVisitUrl ? ColumnState.Changed : ColumnState.UnChanged;
                keyword.VisitUrlTag = keyword.VisitUrlBackup != keyword.VisitUrl ? ColumnState.Changed : ColumnState.UnChanged;
                keyword.PriceTag = keyword.PriceBackup == keyword.Price ? ColumnState.UnChanged : ColumnState.Changed;
                keyword.PauseTag = keyword.PauseBackup == keyword.Pause ? ColumnState.UnChanged : ColumnState.Changed;
                keyword.IsGroupPriceTag = keyword.IsGroupPriceBackup == keyword.IsGroupPrice ? ColumnState.UnChanged : ColumnState.Changed;
                // Tag is only ever set to Normal here; a keyword with any changed column keeps its
                // existing Tag.
                if (CheckKeyWordIsUnChanged(keyword))
                {
                    keyword.Tag = OnlineType.Normal;
                }
            }
        }

        /// <summary>
        /// 判断关键词是否没有变更
        /// </summary>
        /// <param name="m">关键词</param>
        /// <returns>是否没有变更</returns>
        private static bool CheckKeyWordIsUnChanged(KeyWord m)
        {
            // A keyword tagged Add never counts as unchanged. Example: Tag Add with all six column
            // tags UnChanged returns false, so UpdateKeywprdsTag leaves it as Add.
            return m.Tag != OnlineType.Add
                && m.MatchTypeTag == ColumnState.UnChanged
                && m.VisitUrlTag == ColumnState.UnChanged
                && m.MobileVisitUrlTag == ColumnState.UnChanged
                && m.PauseTag == ColumnState.UnChanged
                && m.PriceTag == ColumnState.UnChanged
                && m.IsGroupPriceTag == ColumnState.UnChanged;
        }

        #endregion

        #region 批量读取

        /// <summary>
        /// 批量获得满足上传条件的素材
        /// </summary>
        /// <param name="dbKey">datakey</param>
        /// <param name="planuuids">推广计划uuids</param>
        /// <param name="groupuuids">推广组uuids</param>
        /// <param name="tag">在线状态</param>
        /// <param name="batchCount">批量大小</param>
        /// <param name="batchEntityCallback">回调方法</param>
        /// <returns>满足上传条件的素材</returns>
        public IEnumerable<IMaterialEntity> GetUploadMaterialBatch(DBKey dbKey, IEnumerable<string> planuuids, IEnumerable<string> groupuuids, OnlineType tag, int batchCount, Action<IEnumerable<IMaterialEntity>> batchEntityCallback)
        {
            // The type argument long and the null selector mean no projection is given. The
            // caller's callback is wrapped in a lambda and invoked once for each batch the
            // repository delivers.
            return _repository.GetUploadMaterialBatch<KeyWord, long>(
                 dbKey, planuuids, groupuuids, tag, batchCount, (entities) => { batchEntityCallback(entities); }, null);
        }

        /// <summary>
        /// 批量获得满足上传条件的删除的材料
        /// </summary>
        /// <param name="dbKey">datakey</param>
        /// <param name="planuuids">推广计划uuids</param>
        /// <param name="groupuuids">推广组uuids</param>
        /// <param name="tag">在线状态</param>
        /// <param name="batchCount">批量大小</param>
        /// <param name="batchEntityCallback">回调方法</param>
        /// <returns>满足上传条件的素材</returns>
        public IEnumerable<IMaterialEntity> GetUploadMaterialDeletedBatch(DBKey dbKey, IEnumerable<string> planuuids, IEnumerable<string> groupuuids, OnlineType tag, int batchCount, Action<IEnumerable<IMaterialEntity>> batchEntityCallback)
        {
            // This call passes a selector that projects only UUID, Id, Name and Groupuuid. Its
            // anonymous result type is why the second type argument is object rather than long.
            return _repository.GetUploadMaterialBatch<KeyWord, object>(
                 dbKey, planuuids, groupuuids, tag, batchCount, (entities) => { batchEntityCallback(entities); }, (k) => new { k.UUID, k.Id, k.Name, k.Groupuuid });
        }
        #endregion

        /// <summary>
        /// 待上传的素材（Tag不为Norm）；planuuids为null时取全部计划
        /// </summary>
        public IEnumerable<IMaterialEntity> GetUploadMaterials(DBKey key, IEnumerable<string> planuuids)
        {
            // Calls the inherited GetList, not _repository. A null planuuids means every plan, and
            // in both branches only rows whose Tag is not Normal are returned.
            if (planuuids == null)
            {
                return GetList<KeyWord>(key, m => m.Tag != OnlineType.Normal);
            }
            // An empty, non-null planuuids still goes through Operator.In, unlike null, which
            // skips the plan filter.
            return GetList<KeyWord>(key, m => Operator.In(m.Planuuid, planuuids) && m.Tag != OnlineType.Normal);
        }
    }
}
