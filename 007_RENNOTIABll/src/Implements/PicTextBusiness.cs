/*
 * Provides the business operations for picture-text materials, which are stored as MaterialStyle
 * rows: reads convert rows to PicTextEntity and call TransFromContent, and writes call
 * TransToContent before the repository stores them. Searches combine a SQL where clause built by
 * SearchCondition with a UUID set from the static filter dictionary. GetSearchList and
 * GetSearchUUIDList read the merge status that GetSearchCount last stored, so GetSearchCount
 * should run first for all three to use the same status. Edits and deletes keep Tag and ContentTag
 * in step with local changes. The static bindingDataKey cache is shared by every instance, cleared
 * on each search and trimmed when rows are updated or deleted.
 */
namespace RENNOTIA.Bll.Implements
{
    using Bll.Filter;
    using Bll.Interfaces;
    using Common;
    using DalSqlite.Interfaces;
    using Model;
    using Model.Entity;
    using Model.MelrorixEnum;
    using Melrorix.Framework;
    using Melrorix.Framework.Database;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Data;
    using System.Linq;
    using System.Linq.Expressions;
    using System.Text;
    using Base;

    public class PicTextBusiness : MaterialStyleBaseBusiness<PicTextEntity>, IPicTextBusiness
    {
        // <summary>
        /// log
        /// </summary>
        private ILogService _log;

        /// <summary>
        /// Same repository instance that is also passed to the base class; every query and write in
        /// this class goes through it.
        /// </summary>
        private IMaterialStyleRepository _repository;

        private IMaterialStyleGrpRepository _materialStyleGrpRepository;

        /// <summary>
        /// Set only by GetSearchCount and read by GetSearchList and GetSearchUUIDList; it keeps its
        /// default until GetSearchCount has run on this instance.
        /// </summary>
        private IncrementMergeStatus mergedStatus;

        /// <summary>
        /// Static, so filters added through AddFilters apply to searches on every PicTextBusiness
        /// instance.
        /// </summary>
        private static Dictionary<string, BaseFilter> currentFilters = new Dictionary<string, BaseFilter>();

        private static bool filterEnabled = false;

        /// <summary>
        /// Static cache of DataRow values keyed by material UUID. GetSearchList empties it, and
        /// Update, UpdateList, DeleteList, RemoveBindingData and RefreshBindingData remove the
        /// entries for the rows they touch.
        /// </summary>
        public static Dictionary<string, DataRow> bindingDataKey = new Dictionary<string, DataRow>();

        public static Dictionary<string, BaseFilter> CurrentFilters
        {
            get { return PicTextBusiness.currentFilters; }
            set { PicTextBusiness.currentFilters = value; }
        }

        public static bool FilterEnabled
        {
            get { return PicTextBusiness.filterEnabled; }
            set { PicTextBusiness.filterEnabled = value; }
        }

        /// <summary>
        /// Merges filters into the shared set by key: a new key with a value is added, an existing
        /// key with a value is replaced, and an existing key with null is removed. Example: current
        /// {A}, input {A: null, B: f} leaves {B}. A new key with null is ignored.
        /// </summary>
        public static void AddFilters(Dictionary<string, BaseFilter> filters)
        {
            foreach (var filter in filters)
            {
                if (!PicTextBusiness.currentFilters.ContainsKey(filter.Key))
                {
                    if (filter.Value != null)
                    {
                        PicTextBusiness.currentFilters.Add(filter.Key, filter.Value);
                    }
                }
                else if (filter.Value != null)
                {
                    PicTextBusiness.currentFilters[filter.Key] = filter.Value;
                }
                else
                {
                    PicTextBusiness.currentFilters.Remove(filter.Key);
                }
            }
        }

        /// <summary>
        /// Returns the UUIDs that pass every active filter, or null when no filters are set. An
        /// empty list means filters exist but nothing matched, so callers get a different value in
        /// each case.
        /// </summary>
        private List<string> GetUuidsByFilter(DBKey dbKey)
        {
            var uuids = new HashSet<string>();
            if (PicTextBusiness.currentFilters != null && PicTextBusiness.currentFilters.Count > 0)
            {
                bool isFirstfiler = true;
                foreach (var filter in PicTextBusiness.currentFilters.Values)
                {
                    if (isFirstfiler)
                    {
                        isFirstfiler = false;
                        // The set starts empty, so the first filter's result has to be added by
                        // union; intersecting with an empty set would always give nothing.
                        uuids.UnionWith(filter.Exceute(dbKey));
                    }
                    else
                    {
                        // Each later filter narrows the set. Example: first filter gives {a,b,c}
                        // and the next gives {b,c,d}, leaving {b,c}; the result does not depend on
                        // dictionary order.
                        uuids.IntersectWith(filter.Exceute(dbKey));
                    }
                }

                return uuids.ToList();
            }
            return null;
        }

        /// <summary>
        /// Created empty in the constructor and cleared at the start of each GetSearchList.
        /// </summary>
        public List<string> PicTextIndexList { get; set; }

        public PicTextBusiness(ILogService log, IMaterialStyleRepository materialStyleRepository, IMaterialStyleGrpRepository materialStyleGrpRepository)
            : base(log, materialStyleRepository, materialStyleGrpRepository)
        {
            this._log = log;
            this._materialStyleGrpRepository = materialStyleGrpRepository;
            this._repository = materialStyleRepository;
            PicTextIndexList = new List<string>();
            // MaterialType fixes which rows the upload checks and RestoreShadows work on.
            this.MaterialType = MaterialType.PicText;
        }

        /// <summary>
        /// Stores mergedStatus in the field before counting, so a following GetSearchList or
        /// GetSearchUUIDList builds the same where clause and the page agrees with the count.
        /// </summary>
        public long GetSearchCount(DBKey dbKey, SearchCondition condition, IncrementMergeStatus mergedStatus)
        {
            this.mergedStatus = mergedStatus;
            string newSql = condition.Sqlwhere(EMAdvanceSearchType.PicText, dbKey, mergedStatus);

            var uuids = GetUuidsByFilter(dbKey);
            return _repository.Count(dbKey, newSql, uuids);
        }

        public IEnumerable<PicTextEntity> GetSearchList(DBKey dbKey, SearchCondition condition)
        {
            _log.Info("Begin GetSearchList PicText");
            // 清除绑定数据
            if (bindingDataKey != null && bindingDataKey.Count > 0)
            {
                // The search starts with an empty binding cache; rows cached from an earlier
                // search are dropped here.
                bindingDataKey.Clear();
            }
            if (PicTextIndexList != null && PicTextIndexList.Count > 0)
            {
                PicTextIndexList.Clear();
            }

            // This uses the mergedStatus field rather than a parameter. GetSearchCount stores its
            // mergedStatus argument in that field, so both calls build their SQL from the same
            // status.
            StringBuilder where = new StringBuilder(condition.Sqlwhere(EMAdvanceSearchType.PicText, dbKey, mergedStatus));

            var uuids = this.GetUuidsByFilter(dbKey);

            // Builds "column order" pairs joined by commas, e.g. columns Name and Id give "Name
            // <order>,Id <order>"; with no order columns an empty string is passed.
            StringBuilder orderString = new StringBuilder();
            if (condition.OrderColumnList != null && condition.OrderColumnList.Any())
            {
                for (int i = 0; i < condition.OrderColumnList.Count; i++)
                {
                    var item = condition.OrderColumnList[i];
                    orderString.Append(item.ColumnName);
                    orderString.Append(" ");
                    orderString.Append(item.Order);
                    if (i < condition.OrderColumnList.Count - 1)
                    {
                        orderString.Append(",");
                    }
                }
            }

            // StartIndex and PageSize go straight to the repository, which applies the paging
            // together with the where clause and the filter UUIDs.
            var materialStyleList = _repository.GetList(dbKey, where.ToString(), uuids, orderString.ToString(), condition.StartIndex, condition.PageSize);

            var picTextList = TransToPicTextList(materialStyleList);
            _log.Info("End BindingDataIndex PicText");
            return picTextList;
        }

        public IEnumerable<PicTextEntity> GetListByType(DBKey dbKey, MaterialType[] materialTypes)
        {
            // A null or empty type array returns an empty list without querying. Otherwise the
            // result covers every requested type, not only PicText, and excludes shadow rows.
            if (materialTypes == null || materialTypes.Length == 0)
            {
                return new List<PicTextEntity>();
            }

            var materialStyleList = _repository.GetList(dbKey, m => m.MaterialType.In(materialTypes) && m.IsShadow == false);
            return TransToPicTextList(materialStyleList);
        }

        public override IEnumerable<IMaterialEntity> GetListByUUIDs(DBKey dbKey, IEnumerable<string> uuids)
        {
            // Returns an empty list for null or empty input without querying; the query itself
            // does not exclude shadow or deleted rows.
            if (uuids == null || !uuids.Any())
            {
                return new List<IMaterialEntity>();
            }

            var materialStyleList = _repository.GetList(dbKey, m => m.UUID.In(uuids));
            return TransToPicTextList(materialStyleList);
        }

        public override IEnumerable<IMaterialEntity> GetListByIds(DBKey dbKey, IEnumerable<long> ids)
        {
            if (ids == null || ids.Count() == 0)
            {
                return new List<PicTextEntity>();
            }

            var materialStyleList = _repository.GetList(dbKey, m => m.Id.In(ids));
            return TransToPicTextList(materialStyleList);
        }

        /// <summary>
        /// Only shadow rows are returned, so ids that belong to normal rows are dropped.
        /// </summary>
        public override IEnumerable<IMaterialEntity> GetShadowListByIds(DBKey dbKey, IEnumerable<long> ids)
        {
            var materialStyleList = _repository.GetList(dbKey, m => m.IsShadow && m.Id.In(ids));
            return TransToPicTextList(materialStyleList);
        }

        public IEnumerable<PicTextEntity> GetListBySearchText(DBKey dbKey, string searchText, Expression<Func<MaterialStyleEntity, object>> orderField = null)
        {
            IEnumerable<MaterialStyleEntity> materialStyleList;
            // An empty or null search text lists every row that is not deleted and not a shadow;
            // otherwise Content must contain the text. orderField is passed on as given, including
            // null.
            if (string.IsNullOrEmpty(searchText))
            {
                materialStyleList = _repository.GetList(dbKey, m => m.Tag != OnlineType.Delete && m.IsShadow == false, orderField);
            }
            else
            {
                materialStyleList =
                    _repository.GetList(dbKey, m => m.Content.Contains(searchText) && m.Tag != OnlineType.Delete && m.IsShadow == false, orderField);
            }

            return TransToPicTextList(materialStyleList);
        }

        public IEnumerable<PicTextEntity> GetListRestoreByUuids(DBKey dbKey, IEnumerable<string> uuids)
        {
            if (uuids == null || uuids.Count() == 0)
            {
                return new List<PicTextEntity>();
            }
            // Only rows whose Tag is not Normal are returned, which are the rows that differ from
            // their synced state and can be restored.
            var materialStyleList = _repository.GetList(dbKey, m => m.UUID.In(uuids) && m.Tag != OnlineType.Normal);
            return TransToPicTextList(materialStyleList);
        }

        public PicTextEntity GetSingleByUUID(DBKey dbKey, string uuid)
        {
            // The row is converted to PicTextEntity and TransFromContent is applied, the same
            // steps TransToPicTextList takes for lists.
            var pictext = _repository.GetSingle(dbKey, m => m.UUID == uuid).Trans<MaterialStyleEntity, PicTextEntity>();
            pictext.TransFromContent();
            return pictext;
        }

        public override IEnumerable<IMaterialStyleEntity> GetUploadMaterialCount(DBKey dbKey)
        {
            return this._repository.GetUploadMaterialCount<PicTextEntity>(dbKey, new[] { this.MaterialType });
        }

        public override bool CheckHasUploadMaterials(DBKey dbKey)
        {
            return this._repository.CheckHasUploadMaterials<PicTextEntity>(dbKey, this.MaterialType);
        }

        /// <summary>
        /// 新增图文
        /// </summary>
        /// <param name="dbKey"></param>
        /// <param name="entity"></param>
        /// <returns></returns>
        public long Insert(DBKey dbKey, PicTextEntity entity)
        {
            // TransToContent must run before ContentBackup is set so the backup copies the Content
            // it produced; the new row starts with ContentTag NORMAL.
            entity.TransToContent();
            entity.ContentTag = ColumnState.NORMAL;
            entity.ContentBackup = entity.Content;
            // A single insert always passes true for the count-status flag that InsertList lets
            // callers choose.
            return this._repository.InsertList(dbKey, new PicTextEntity[] { entity }, true);
        }

        /// <summary>
        /// 批量新增图文
        /// </summary>
        public long InsertList(DBKey dbKey, IEnumerable<PicTextEntity> list, bool ifCountStatus = true)
        {
            // Each entity gets the same preparation as Insert before the whole list is written in
            // one repository call.
            foreach (var entity in list)
            {
                entity.TransToContent();
                entity.ContentTag = ColumnState.NORMAL;
                entity.ContentBackup = entity.Content;
            }
            return this._repository.InsertList(dbKey, list, ifCountStatus);
        }

        /// <summary>
        /// 批量修改内容，并更新绑定数据
        /// </summary>
        /// <param name="dbKey"></param>
        /// <param name="list"></param>
        /// <returns></returns>
        public int UpdateContent(DBKey dbKey, IEnumerable<PicTextEntity> list)
        {
            // The base method does the update and calls RefreshBindingData with the affected UUIDs
            // so their cached rows are dropped.
            return this.UpdateContent<PicTextEntity>(dbKey, list, RefreshBindingData);
        }

        /// <summary>
        /// 修改图文信息，并更新绑定数据缓存
        /// </summary>
        /// <param name="dbKey"></param>
        /// <param name="entity"></param>
        /// <returns></returns>
        public int Update(DBKey dbKey, PicTextEntity entity)
        {
            // No TransToContent or tag handling happens here, so the entity is written as the
            // caller prepared it.
            int lineCount = _repository.Update(dbKey, entity);
            // 更新绑定数据缓存
            if (bindingDataKey.ContainsKey(entity.UUID))
            {
                bindingDataKey.Remove(entity.UUID);
            }

            return lineCount;
        }

        /// <summary>
        /// 批量修改图文信息，并更新绑定数据缓存
        /// </summary>
        /// <param name="dbKey"></param>
        /// <param name="list"></param>
        /// <returns></returns>
        public int UpdateList(DBKey dbKey, IEnumerable<PicTextEntity> list)
        {
            //修改记录更新备份内容,内容tag
            foreach (var item in list)
            {
                // Content before TransToContent is kept so a change can be detected. Example: a
                // Normal item holding "A" that regenerates "B" gets ContentBackup "A", ContentTag
                // UPDATED and Tag Update.
                string backupContent = item.Content;
                item.TransToContent();
                // Items whose regenerated Content is unchanged keep their tags; a changed item
                // that is neither Normal nor Update also keeps its tags.
                if (backupContent != item.Content)
                {
                    // A Normal item that gets new content saves its previous text as ContentBackup
                    // and becomes Update. An Update item whose new content equals its
                    // ContentBackup has been edited back to its saved text, so it returns to
                    // Normal.
                    if (item.Tag == OnlineType.Normal)
                    {
                        item.ContentBackup = backupContent;
                        item.ContentTag = ColumnState.UPDATED;
                        item.Tag = OnlineType.Update;
                    }
                    else if (item.Tag == OnlineType.Update
                        && item.ContentBackup == item.Content)
                    {
                        item.Tag = OnlineType.Normal;
                    }
                }
            }

            // Cached rows are removed only after the write, so the cache holds the old row until
            // the update has returned.
            int lineCount = _repository.UpdateList(dbKey, list);

            // 更新绑定数据缓存
            foreach (var entity in list)
            {
                if (bindingDataKey.ContainsKey(entity.UUID))
                {
                    bindingDataKey.Remove(entity.UUID);
                }
            }

            return lineCount;
        }

        protected override void RestoreShadows(DBKey dbKey, IEnumerable<MaterialStyleEntity> list)
        {
            IList<MaterialStyleEntity> afffectResult = new List<MaterialStyleEntity>();
            // Ids of zero or less are left out, so entities not yet stored are never matched.
            var ids = list.Where(m => m.Id > 0).Select(m => m.Id);
            // Only shadow rows of this material type that are marked deleted are selected; rows in
            // any other state are left as they are.
            var styleMaterials = this.GetList<MaterialStyleEntity>(dbKey,
                m =>
                    m.IsShadow && (int)m.MaterialType == (int)this.MaterialType && m.Id.In(ids)
                    && m.Tag == OnlineType.Delete);
            if (styleMaterials.Any())
            {
                foreach (var materialStyleEntity in styleMaterials)
                {
                    materialStyleEntity.Tag = OnlineType.Normal;
                    afffectResult.Add(materialStyleEntity);
                }

                // The projection limits the write to the Tag column, so other columns of the
                // shadow rows are not rewritten.
                this.UpdateList(dbKey, afffectResult, m => new { m.Tag });
            }
        }

        /// <summary>
        /// 批量删除图文，更新绑定数据缓存
        /// </summary>
        /// <param name="dbKey"></param>
        /// <param name="list"></param>
        public void DeleteList(DBKey dbKey, IEnumerable<PicTextEntity> list)
        {
            List<PicTextEntity> updateDeleteList = new List<PicTextEntity>();
            List<string> deleteUuids = new List<string>();
            List<string> physicalDelete = new List<string>();
            foreach (var item in list)
            {
                OnlineType picTextType = item.Tag;
                switch (picTextType)
                {
                    // A row with Tag New has not been synced, so it is deleted from the table.
                    case OnlineType.New: //本地新增,则物理删除
                        physicalDelete.Add(item.UUID);
                        break;
                    case OnlineType.Normal: //正常数据 
                    // Synced rows are soft-deleted by setting Tag to Delete and written back
                    // below; items with any other Tag match no case and are skipped.
                    case OnlineType.Update: //修改 
                        item.Tag = OnlineType.Delete;
                        updateDeleteList.Add(item);
                        deleteUuids.Add(item.UUID);

                        // 去除绑定缓存
                        this.RemoveBindingData(item.UUID);
                        break;
                }
            }

            if (physicalDelete.Any())
            {
                // Physical deletes run before the soft-delete update.
                DeleteByUUIDs(dbKey, physicalDelete.ToArray());
            }

            if (updateDeleteList.Any())
            {
                this._repository.UpdateList(dbKey, updateDeleteList);
            }
        }

        public override HashSet<int> IsHaveOtherLocalState(DBKey dBKey, IEnumerable<string> uuids)
        {
            // Returns the distinct localstate values of the given UUIDs across all material types,
            // not only PicText.
            StringBuilder sql = new StringBuilder("select distinct localstate from MaterialStyle where ");
            sql.Append("UUID in ('");
            // Each UUID has its single quotes doubled and null becomes empty, so it stays inside
            // one quoted SQL literal. With no UUIDs the list is ('').
            sql.Append(string.Join("','", uuids.Select(u => (u ?? string.Empty).Replace("'", "''")).ToArray()));
            sql.Append("')");

            return this._repository.GetCustomQueryLocalState(dBKey, sql.ToString());
        }

        /// <summary>
        /// True when at least one PicText row has a localstate greater than the numeric value of
        /// errorCode; "limit 1" means at most one row is read.
        /// </summary>
        public override bool IsHaveOtherLocalState(DBKey dBKey, ErrorCode errorCode)
        {
            StringBuilder sql = new StringBuilder("select localstate from [MaterialStyle] where ");
            sql.Append(" localstate > ");
            sql.Append((int)errorCode);
            sql.Append(" AND MaterialType IN (");
            sql.Append((int)MaterialType.PicText);
            sql.Append(") limit 1");
            if (this._repository.GetCustomQueryLocalState(dBKey, sql.ToString()).Count > 0)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// 更新是缓存
        /// </summary>
        public void RemoveBindingData(string uuid)
        {
            // Locks the shared static dictionary while removing; removing a UUID that is not
            // present does nothing.
            lock (bindingDataKey)
            {
                bindingDataKey.Remove(uuid);
            }
        }

        /// <summary>
        /// 更新缓存
        /// </summary>
        public void RefreshBindingData(IEnumerable<string> affectedUuids)
        {
            lock (bindingDataKey)
            {
                // Every affected UUID is removed under one lock, so other code that locks the
                // dictionary does not see a partly refreshed cache.
                foreach (var uuid in affectedUuids)
                {
                    bindingDataKey.Remove(uuid);
                }
            }
        }

        private IEnumerable<PicTextEntity> TransToPicTextList(IEnumerable<MaterialStyleEntity> materialStyles)
        {
            // Every converted entity gets TransFromContent before it is returned, so callers
            // receive entities whose fields are filled from Content.
            var picList = materialStyles.Trans<MaterialStyleEntity, PicTextEntity>();

            foreach (var item in picList)
            {
                item.TransFromContent();
            }

            return picList;
        }

        protected override ErrorCode GetLocalState(MaterialStyleEntity materialStyle, string[] domains)
        {
            // An entity that is already a PicTextEntity is validated as it is; any other
            // MaterialStyleEntity is converted and read from Content first so the validator sees
            // its fields.
            if (materialStyle is PicTextEntity)
            {
                return RENNOTIA.Bll.ModelService.PicTextValue.Validate((PicTextEntity)materialStyle, domains, false);
            }
            else
            {
                var pic = materialStyle.Trans<MaterialStyleEntity, PicTextEntity>();
                pic.TransFromContent();
                return RENNOTIA.Bll.ModelService.PicTextValue.Validate(pic, domains, false);
            }
        }

        /// <summary>
        /// 获取搜索的UUID列表
        /// </summary>
        /// <param name="dbKey"></param>
        /// <param name="condition"></param>
        /// <returns></returns>
        public List<string> GetSearchUUIDList(DBKey dbKey, Filter.SearchCondition condition)
        {
            // Uses the merge status last stored by GetSearchCount and the same filter UUIDs as the
            // search. Ordering comes from condition.GetOrderSql, not the string that GetSearchList
            // builds.
            string newSql = condition.Sqlwhere(EMAdvanceSearchType.PicText, dbKey, mergedStatus);
            var uuids = this.GetUuidsByFilter(dbKey);
            return this._repository.GetUUIDList<PicTextEntity>(dbKey, newSql, uuids, condition.GetOrderSql()).ToList();
        }

        /// <summary>
        /// The result follows the order of the input UUIDs. First throws if a UUID has no row, and
        /// a repeated UUID makes Add throw.
        /// </summary>
        public Dictionary<string, IMaterialEntity> GetListByUUIDsWithOrder(DBKey dbKey, IEnumerable<string> uuids)
        {
            var materialStyleList = _repository.GetList(dbKey, m => m.UUID.In(uuids));
            var pictexts = TransToPicTextList(materialStyleList);
            var result = new Dictionary<string, IMaterialEntity>();
            foreach (var uuid in uuids)
            {
                var pictext = pictexts.First(m => m.UUID == uuid);
                // TransToContent regenerates Content from the fields that TransFromContent has
                // just read.
                pictext.TransToContent();
                result.Add(uuid, pictext);
            }
            return result;
        }

        public int RestoreList(DBKey dbKey, IEnumerable<PicTextEntity> list)
        {
            // The cast selects the base class overload that takes MaterialStyleEntity, so this
            // call does not resolve to itself.
            return RestoreList(dbKey, list.Cast<MaterialStyleEntity>());
        }
    }
}
