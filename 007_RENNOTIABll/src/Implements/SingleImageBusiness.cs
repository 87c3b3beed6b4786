/*
 * Provides the single-image business logic over the shared MaterialStyle table. Reads map
 * repository MaterialStyleEntity rows to SingleImageEntity and call TransFromContent to unpack
 * their Content, and writes call TransToContent to repack it first. Searches combine a where
 * clause built by SearchCondition with the UUIDs that all static filters have in common.
 * GetSearchCount stores the merge status that GetSearchList and GetSearchUUIDList later read, so
 * it should run first. The filter map and the binding-data dictionary are static and shared by all
 * instances, and writes drop the affected UUIDs from that dictionary under a lock.
 */
using MelrorixEnum = RENNOTIA.Model.MelrorixEnum;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using RENNOTIA.Bll.Interfaces;
using Melrorix.Framework;
using RENNOTIA.DalSqlite.Interfaces;
using Melrorix.Framework.Database;
using System.Linq.Expressions;
using RENNOTIA.Common;
using RENNOTIA.Model.Entity;
using RENNOTIA.Model;


namespace RENNOTIA.Bll.Implements
{
    public class SingleImageBusiness : Base.MaterialStyleBaseBusiness<SingleImageEntity>, ISingleImageBusiness
    {
        private ILogService _log;
        private RENNOTIA.DalSqlite.Interfaces.IMaterialStyleRepository _repository;
        private IMaterialStyleGrpRepository _materialStyleGrpRepository;
        /// <summary>
        /// Merge status from the most recent GetSearchCount call, which is the enum default until
        /// that call is made.
        /// </summary>
        private MelrorixEnum.IncrementMergeStatus mergedStatus;

        /// <summary>
        /// Filters keyed by name, static so that filters set through one instance apply to all of
        /// them.
        /// </summary>
        private static Dictionary<string, RENNOTIA.Bll.Filter.BaseFilter> currentFilters = new Dictionary<string, RENNOTIA.Bll.Filter.BaseFilter>();
        /// <summary>
        /// Only stored and exposed here, because GetUuidsByFilter depends only on whether
        /// currentFilters has entries.
        /// </summary>
        private static bool filterEnabled = false;

        public static Dictionary<string, RENNOTIA.Bll.Filter.BaseFilter> CurrentFilters
        {
            get { return SingleImageBusiness.currentFilters; }
            // Assigning null makes GetUuidsByFilter return null, as if no filter were set.
            set { SingleImageBusiness.currentFilters = value; }
        }

        public static bool FilterEnabled
        {
            get { return SingleImageBusiness.filterEnabled; }
            set { SingleImageBusiness.filterEnabled = value; }
        }

        /// <summary>
        /// Merges by key: a new key with a value is added, a new key with null is skipped, an
        /// existing key with a value is replaced, and an existing key with null is removed. For
        /// example, current {A} merged with {A:null, B:f} gives {B:f}.
        /// </summary>
        public static void AddFilters(Dictionary<string, RENNOTIA.Bll.Filter.BaseFilter> filters)
        {
            foreach (var filter in filters)
            {
                if (!currentFilters.ContainsKey(filter.Key))
                {
                    if (filter.Value != null)
                    {
                        currentFilters.Add(filter.Key, filter.Value);
                    }
                    else
                    {
                        continue;
                    }
                }
                else
                {
                    if (filter.Value != null)
                    {
                        currentFilters[filter.Key] = filter.Value;
                    }
                    else
                    {
                        currentFilters.Remove(filter.Key);
                    }
                }
            }
        }

        /// <summary>
        /// Returns the UUIDs that every filter yields, or null when there are no filters. That null
        /// differs from an empty list, which means the filters have nothing in common.
        /// </summary>
        private List<string> GetUuidsByFilter(DBKey dbKey)
        {
            HashSet<string> uuids = new HashSet<string>();
            if (currentFilters != null && currentFilters.Count > 0)
            {
                // The first filter seeds the empty set through UnionWith and each later filter
                // narrows it. For example, {a,b,c} then {b,c,d} gives {b,c}, and the list order is
                // the HashSet's order, not a filter's.
                bool first = true;
                foreach (var filter in currentFilters.Values)
                {
                    if (first)
                    {
                        first = false;
                        uuids.UnionWith(filter.Exceute(dbKey));
                    }
                    else
                    {
                        uuids.IntersectWith(filter.Exceute(dbKey));
                    }
                }
                return uuids.ToList();
            }
            return null;
        }

        public SingleImageBusiness(ILogService log, IMaterialStyleRepository materialStyleRepository,
            IMaterialStyleGrpRepository materialStyleGrpRepository)
            : base(log, materialStyleRepository, materialStyleGrpRepository)
        {
            _log = log;
            _materialStyleGrpRepository = materialStyleGrpRepository;
            _repository = materialStyleRepository;
            // Fixes the material type used by the type-restricted queries below, such as
            // CheckHasUploadMaterials and RestoreShadows.
            MaterialType = MelrorixEnum.MaterialType.SingleImage;
        }

        #region implement

        public long GetSearchCount(DBKey dbKey, RENNOTIA.Bll.Filter.SearchCondition condition, MelrorixEnum.IncrementMergeStatus mergedStatus)
        {
            // The merge status passed in here is used for the where clause and kept in the
            // instance field for the list queries.
            this.mergedStatus = mergedStatus;
            string sqlwhere = condition.Sqlwhere(EMAdvanceSearchType.SingleImage, dbKey, mergedStatus);
            List<string> uuids = GetUuidsByFilter(dbKey);
            // The filter UUID list is passed together with the where clause, so the count covers
            // the same rows that GetSearchList pages through.
            return _repository.Count(dbKey, sqlwhere, uuids);
        }

        public IEnumerable<SingleImageEntity> GetSearchList(DBKey dbKey, RENNOTIA.Bll.Filter.SearchCondition condition)
        {
            _log.Info("Begin GetSearchList SingleImage");

            // A new search empties the whole shared binding cache, so no row cached for an earlier
            // query or page survives it.
            lock (bindingDataKey)
            {
                if (bindingDataKey != null && bindingDataKey.Count > 0)
                {
                    bindingDataKey.Clear();
                }
            }

            // Uses the mergedStatus field, not a parameter, so the where clause matches the one
            // that GetSearchCount counted.
            StringBuilder sqlWhere = new StringBuilder(condition.Sqlwhere(EMAdvanceSearchType.SingleImage, dbKey, mergedStatus));
            List<string> uuids = GetUuidsByFilter(dbKey);

            // Builds a comma-separated ORDER BY body from the column name and order value. For
            // example, [(Name, asc), (Date, desc)] gives "Name asc,Date desc". It stays an empty
            // string when there are no order columns.
            StringBuilder orderSb = new StringBuilder();
            if (condition.OrderColumnList != null && condition.OrderColumnList.Any())
            {
                for (int i = 0; i < condition.OrderColumnList.Count; i++)
                {
                    var orderModel = condition.OrderColumnList[i];
                    orderSb.Append(orderModel.ColumnName);
                    orderSb.Append(" ");
                    orderSb.Append(orderModel.Order);
                    if (i < condition.OrderColumnList.Count - 1)
                    {
                        orderSb.Append(",");
                    }
                }
            }

            // StartIndex and PageSize come unchanged from the condition to page the query.
            var list = _repository.GetList(dbKey, sqlWhere.ToString(), uuids, orderSb.ToString(), condition.StartIndex, condition.PageSize);

            var retList = TransToSingleImageList(list);

            _log.Info("End BindingDataIndex SingleImage");
            return retList;
        }

        /// <summary>
        /// 根据类型查找素材
        /// </summary>
        /// <param name="dbKey"></param>
        /// <param name="materialTypes"></param>
        /// <returns></returns>
        public IEnumerable<SingleImageEntity> GetListByType(DBKey dbKey, MelrorixEnum.MaterialType[] materialTypes)
        {
            // A null or empty type array returns an empty list without querying.
            if (materialTypes == null || materialTypes.Length == 0)
            {
                return new List<SingleImageEntity>();
            }
            // Shadow rows are excluded, so only real materials of the listed types are returned.
            var list = _repository.GetList(dbKey, m => Operator.In(m.MaterialType, materialTypes) && m.IsShadow == false);
            return TransToSingleImageList(list);
        }

        public override IEnumerable<IMaterialEntity> GetListByUUIDs(DBKey dbKey, IEnumerable<string> uuids)
        {
            // A null or empty UUID sequence returns an empty list without querying.
            if (uuids == null || !uuids.Any())
            {
                return new List<IMaterialEntity>();
            }
            var list = _repository.GetList(dbKey, m => Operator.In(m.UUID, uuids));
            return TransToSingleImageList(list);
        }

        public IEnumerable<IMaterialEntity> GetListByIds(DBKey dbKey, IEnumerable<long> ids)
        {
            if (ids == null || ids.Count() == 0)
            {
                return new List<SingleImageEntity>();
            }
            var list = _repository.GetList(dbKey, m => Operator.In(m.Id, ids));
            return TransToSingleImageList(list);
        }

        public override IEnumerable<IMaterialEntity> GetShadowListByIds(DBKey dbKey, IEnumerable<long> ids)
        {
            // Unlike GetListByIds, it does not check ids for null or empty, and it matches shadow
            // rows only.
            var list = _repository.GetList(dbKey, m => m.IsShadow && Operator.In(m.Id, ids));
            return TransToSingleImageList(list);
        }


        /// <summary>
        /// 根据搜索文本查找相应的单图素材
        /// </summary>
        /// <param name="dbKey"></param>
        /// <param name="searchText"></param>
        /// <param name="orderField"></param>
        /// <returns></returns>
        public IEnumerable<SingleImageEntity> GetListBySearchText(DBKey dbKey, string searchText, Expression<Func<MaterialStyleEntity, object>> orderField = null)
        {
            IEnumerable<MaterialStyleEntity> list;
            // Empty text lists all rows that are neither locally deleted nor shadows, while other
            // text also requires Content to contain it. Both pass orderField through, which may be
            // null.
            if (string.IsNullOrEmpty(searchText))
            {
                list = _repository.GetList(dbKey, m => m.Tag != MelrorixEnum.OnlineType.LocalDeleted && m.IsShadow == false, orderField);
            }
            else
            {
                list = _repository.GetList(dbKey, m => m.Content.Contains(searchText) &&
                m.Tag != MelrorixEnum.OnlineType.LocalDeleted && m.IsShadow == false, orderField);
            }
            return TransToSingleImageList(list);
        }

        public SingleImageEntity GetSingleByUUID(DBKey dbKey, string uuid)
        {
            // The row is converted and then unpacked, so the image fields reflect what is stored
            // in Content.
            var si = _repository.GetSingle<MaterialStyleEntity>(dbKey, m => m.UUID == uuid).Trans<MaterialStyleEntity, SingleImageEntity>();
            si.TransFromContent();
            return si;
        }

        public override IEnumerable<IMaterialStyleEntity> GetUploadMaterialCount(DBKey dbKey)
        {
            // The type array holds only this class's MaterialType, so only single images are
            // counted.
            return _repository.GetUploadMaterialCount<SingleImageEntity>(dbKey, new MelrorixEnum.MaterialType[]{MaterialType});
        }

        public override bool CheckHasUploadMaterials(DBKey dbKey)
        {
            if(_repository.CheckHasUploadMaterials<MaterialStyleEntity>(dbKey,MaterialType))
            {
                return true;
            }
            return false;
        }
        
        public IEnumerable<string> GetUploadShadowMaterialuuids(DBKey dbKey, MelrorixEnum.MaterialType materialType)
        {
            return _repository.GetUploadShadowMaterialuuids(dbKey, materialType);
        }

        /// <summary>
        /// 插入单图素材返回素材ID
        /// </summary>
        /// <param name="dbKey"></param>
        /// <param name="entity"></param>
        /// <returns></returns>
        public long Insert(DBKey dbKey, SingleImageEntity entity)
        {
            // Packs the fields into Content, marks it unchanged, and keeps a copy in
            // ContentBackup. UpdateList compares against that copy to detect an edit that returns
            // to the stored content.
            entity.TransToContent();
            entity.ContentTag = MelrorixEnum.ColumnState.Unchange;
            entity.ContentBackup = entity.Content;
            return _repository.InsertList(dbKey, new SingleImageEntity[] { entity }, true);
        }

        public long InsertList(DBKey dbKey, IEnumerable<SingleImageEntity> list, bool ifCountStatus = true)
        {
            foreach (SingleImageEntity si in list)
            {
                // The same preparation as Insert, done for each item before the batch insert.
                si.TransToContent();
                si.ContentTag = MelrorixEnum.ColumnState.Unchange;
                si.ContentBackup = si.Content;
            }
            return _repository.InsertList(dbKey, list, ifCountStatus);
        }

        public int UpdateContent(DBKey dbKey, IEnumerable<SingleImageEntity> list)
        {
            // Hands RefreshBindingData to the base implementation as a delegate, with which it can
            // drop the UUIDs it changes from the cache.
            return base.UpdateContent(dbKey, list, RefreshBindingData);
        }

        public int Update(DBKey dbKey, SingleImageEntity entity)
        {
            // Writes the entity as given, without repacking Content or changing tags, unlike
            // UpdateList.
            var result = _repository.Update<MaterialStyleEntity>(dbKey, entity);
            lock (bindingDataKey)
            {
                if (bindingDataKey.ContainsKey(entity.UUID))
                {
                    bindingDataKey.Remove(entity.UUID);
                }
            }
            return result;
        }

        public int UpdateList(DBKey dbKey, IEnumerable<SingleImageEntity> list)
        {
            foreach (var item in list)
            {
                // Only items whose repacked Content differs from their old Content change state.
                // On a first edit (Exported, or ContentTag Unchange) the pre-edit content becomes
                // the backup, and the item is marked Changed and Revised. An edit that restores
                // the backup sets it back to Exported and Unchange. For example, Exported "X"
                // edited to "Y" becomes Revised with backup "X", and a later edit back to "X"
                // returns it to Exported.
                var oldcontent = item.Content;
                item.TransToContent();
                if (oldcontent != item.Content)
                {
                    if (item.Tag == MelrorixEnum.OnlineType.Exported || item.ContentTag == MelrorixEnum.ColumnState.Unchange)
                    {
                        item.ContentBackup = oldcontent;
                        item.ContentTag = MelrorixEnum.ColumnState.Changed;
                        item.Tag = MelrorixEnum.OnlineType.Revised;
                    }
                    else if (item.Tag != MelrorixEnum.OnlineType.Exported && item.ContentBackup == item.Content)
                    {
                        item.Tag = MelrorixEnum.OnlineType.Exported;
                        item.ContentTag = MelrorixEnum.ColumnState.Unchange;
                    }
                }
            }

            // The cache is cleared for these UUIDs only after the write, so a cached row can't
            // outlive its stored change.
            var result = _repository.UpdateList(dbKey, list);
            lock (bindingDataKey)
            {
                foreach (var item in list)
                {
                    if (bindingDataKey.ContainsKey(item.UUID))
                    {
                        bindingDataKey.Remove(item.UUID);
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// 已本地删除的影子素材还原为已导出
        /// </summary>
        /// <param name="dbKey"></param>
        /// <param name="list"></param>
        protected override void RestoreShadows(DBKey dbKey, IEnumerable<MaterialStyleEntity> list)
        {
            // Only ids above zero are kept, because only rows that already exist can be restored.
            var ids = list.Where(m => m.Id > 0).Select(m => m.Id);

            List<MaterialStyleEntity> updateList = new List<MaterialStyleEntity>();

            // Selects this type's shadow rows among those ids that are currently LocalDeleted and
            // returns early when there are none.
            var getList = GetList<MaterialStyleEntity>(dbKey, m => m.IsShadow
                && m.MaterialType == MaterialType && Operator.In(m.Id, ids) &&
                m.Tag == MelrorixEnum.OnlineType.LocalDeleted);

            if (!getList.Any())
            {
                return;
            }

            foreach (var item in getList)
            {
                item.Tag = MelrorixEnum.OnlineType.Exported;
                updateList.Add(item);
            }

            // The selector names only Tag, the single field changed here.
            UpdateList(dbKey, updateList, m => new { Tag = m.Tag });
        }

        public void DeleteList(DBKey dbKey, IEnumerable<SingleImageEntity> list)
        {
            List<SingleImageEntity> updateList = new List<SingleImageEntity>();
            List<string> uuids = new List<string>();
            List<string> deleteUuids = new List<string>();
            // None and Unexported rows are deleted outright. Exported and Revised rows are
            // soft-deleted as LocalDeleted and dropped from the cache. Any other tag, such as one
            // already LocalDeleted, is left alone.
            foreach (var item in list)
            {
                var Tag = item.Tag;
                switch (Tag)
                {
                    case MelrorixEnum.OnlineType.None:
                    case MelrorixEnum.OnlineType.Unexported:
                        deleteUuids.Add(item.UUID);
                        break;

                    case MelrorixEnum.OnlineType.Exported:
                    case MelrorixEnum.OnlineType.Revised:
                        item.Tag = MelrorixEnum.OnlineType.LocalDeleted;
                        updateList.Add(item);
                        uuids.Add(item.UUID);
                        RemoveBindingData(item.UUID);
                        break;

                    default:
                        break;
                }
            }

            if (deleteUuids.Any())
            {
                // Physical deletes run before the soft-delete update, and each runs only when its
                // list is non-empty.
                DeleteByUUIDs(dbKey, deleteUuids.ToArray());
            }

            if (updateList.Any())
            {
                _repository.UpdateList(dbKey, updateList);
            }
        }

        public override HashSet<int> IsHaveOtherLocalState(DBKey dBKey, IEnumerable<string> uuids)
        {
            // Quotes each UUID and doubles any single quote inside it, so a'b becomes 'a''b'. A
            // null UUID becomes '' and an empty sequence yields in ('').
            StringBuilder sb = new StringBuilder("select distinct localstate from MaterialStyle where ");
            sb.Append("UUID in ('");
            sb.Append(string.Join("','", uuids.Select(u => (u ?? string.Empty).Replace("'", "''")).ToArray()));
            sb.Append("')");

            // Returns the distinct localstate values found among those UUIDs.
            return _repository.GetCustomQueryLocalState(dBKey, sb.ToString());
        }

        public override bool IsHaveOtherLocalState(DBKey dBKey, MelrorixEnum.ErrorCode errorCode)
        {
            // Looks for any single-image row whose localstate is numerically greater than
            // errorCode, and limit 1 is enough because only existence matters.
            StringBuilder sb = new StringBuilder("select localstate from [MaterialStyle] where ");
            sb.Append(" localstate > ");
            sb.Append((int)errorCode);
            sb.Append(" AND MaterialType IN (");
            sb.Append((int)MelrorixEnum.MaterialType.SingleImage);
            sb.Append(") limit 1");
            if (_repository.GetCustomQueryLocalState(dBKey, sb.ToString()).Count > 0)
            {
                return true;
            }
            return false;
        }

        #endregion

        #region Binding data

        /// <summary>
        /// Row cache keyed by UUID, shared by all instances. Every access in this file locks on the
        /// dictionary itself.
        /// </summary>
        public static Dictionary<string, DataRow> bindingDataKey = new Dictionary<string, DataRow>();

        public void RemoveBindingData(string uuid)
        {
            lock (bindingDataKey)
            {
                // Removing a missing key does nothing, so callers need not check first.
                bindingDataKey.Remove(uuid);
            }
        }

        public void RefreshBindingData(IEnumerable<string> affectedUuids)
        {
            lock (bindingDataKey)
            {
                foreach (var uuid in affectedUuids)
                {
                    bindingDataKey.Remove(uuid);
                }
            }
        }

        #endregion

        private IEnumerable<SingleImageEntity> TransToSingleImageList(IEnumerable<MaterialStyleEntity> materialStyles)
        {
            // Converts each row and then unpacks Content, the read path used by every list method
            // here.
            var singleImages = materialStyles.Trans<MaterialStyleEntity, SingleImageEntity>();
            foreach (var item in singleImages)
            {
                item.TransFromContent();
            }
            return singleImages;
        }

        protected override MelrorixEnum.ErrorCode GetLocalState(MaterialStyleEntity materialStyle, string[] domains)
        {
            // An entity that is already a SingleImageEntity is validated as it is. Any other is
            // converted and unpacked first, so the fields stored in Content are validated.
            if (materialStyle is SingleImageEntity)
            {
                return ModelService.SingleImageValue.Validate((SingleImageEntity)materialStyle, domains, false);
            }
            else
            {
                var si = materialStyle.Trans<MaterialStyleEntity, SingleImageEntity>();
                si.TransFromContent();
                return ModelService.SingleImageValue.Validate(si, domains, false);
            }
        }

        #region 全词库替换

        public List<string> GetSearchUUIDList(DBKey dbKey, RENNOTIA.Bll.Filter.SearchCondition condition)
        {
            // Uses the same where clause and filter UUIDs as GetSearchList, but returns only
            // UUIDs, in the order given by GetOrderSql, without paging.
            string sqlWhere = condition.Sqlwhere(EMAdvanceSearchType.SingleImage, dbKey, mergedStatus);
            List<string> uuids = GetUuidsByFilter(dbKey);

            return _repository.GetUUIDList<SingleImageEntity>(dbKey, sqlWhere, uuids, condition.GetOrderSql()).ToList();
        }

        public Dictionary<string, IMaterialEntity> GetListByUUIDsWithOrder(DBKey dbKey, IEnumerable<string> uuids)
        {
            var list = _repository.GetList(dbKey, m => Operator.In(m.UUID, uuids));
            var models = TransToSingleImageList(list);
            Dictionary<string, IMaterialEntity> dic = new Dictionary<string, IMaterialEntity>();
            // Builds the dictionary by walking uuids in the caller's order. First throws if a UUID
            // has no stored row, and Add throws if a UUID appears twice. Each model is repacked,
            // so its Content reflects its fields.
            foreach (var uuid in uuids)
            {
                var model = models.First(m => m.UUID == uuid);
                model.TransToContent();
                dic.Add(uuid, model);
            }
            return dic;
        }

        #endregion

        public int RestoreList(DBKey dbKey, IEnumerable<SingleImageEntity> list)
        {
            // The cast picks the overload that takes MaterialStyleEntity.
            return RestoreList(dbKey, list.Cast<MaterialStyleEntity>());
        }
    }
}
