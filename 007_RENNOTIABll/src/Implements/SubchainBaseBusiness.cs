/*
 * Serves subchain material records, which are stored as MaterialStyle rows, for searching, paging,
 * lookups, upload checks and local insert, update and delete with upload-state tracking. Searches
 * combine a SQL where clause from a SearchCondition with UUIDs from the shared static filters,
 * which are intersected. Rows are turned into SubchainEntity objects and their Content is unpacked
 * by TransFromContent; before writes, TransToContent packs the fields back into Content.
 * GetSearchCount stores the merge status that GetSearchList and GetSearchUUIDList then reuse, so
 * it is meant to run first. A static bindingDataKey dictionary is cleared at the start of each
 * GetSearchList call, and single entries are dropped after updates.
 */
using Melrorix.Framework;
using Melrorix.Framework.Database;
using RENNOTIA.Bll.Filter;
using RENNOTIA.Bll.Implements.Base;
using RENNOTIA.Bll.Interfaces;
using RENNOTIA.Bll.ModelService;
using RENNOTIA.Common;
using RENNOTIA.DalSqlite;
using RENNOTIA.DalSqlite.Interfaces;
using RENNOTIA.Model;
using RENNOTIA.Model.Entity;
using RENNOTIA.Model.MelrorixEnum;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Linq.Expressions;

namespace RENNOTIA.Bll.Implements
{
    public class SubchainBaseBusiness : MaterialStyleBaseBusiness<SubchainEntity>, IGridSearchBusiness
    {
        private ILogService _log;
        private IMaterialStyleRepository _repository;
        private IMaterialStyleGrpRepository _materialStyleGrpRepository;
        /// <summary>
        /// Static, so every instance in the process shares one filter set, keyed by filter name.
        /// </summary>
        private static Dictionary<string, BaseFilter> currentFilters = new Dictionary<string, BaseFilter>();
        private static bool filterEnabled = false;
        /// <summary>
        /// Public static DataRow cache keyed by UUID; GetSearchList clears it, and Update,
        /// UpdateList and RemoveBindingData remove entries, but only RemoveBindingData takes a
        /// lock.
        /// </summary>
        public static Dictionary<string, DataRow> bindingDataKey = new Dictionary<string, DataRow>();

        public static Dictionary<string, BaseFilter> CurrentFilters
        {
            get { return currentFilters; }
            set { currentFilters = value; }
        }

        public static bool FilterEnabled
        {
            get { return filterEnabled; }
            set { filterEnabled = value; }
        }

        #region filter

        /// <summary>
        /// Merges filters into the shared set: a null value removes its key, and any other value
        /// adds or replaces it. For example, current {A} merged with {A: null, B: f} gives {B}.
        /// </summary>
        public static void AddFilters(Dictionary<string, BaseFilter> filters)
        {
            foreach (var f in filters)
            {
                if (!currentFilters.ContainsKey(f.Key))

                {
                    if (f.Value != null)
                        currentFilters.Add(f.Key, f.Value);
                }
                else
                {
                    if (f.Value != null)
                        currentFilters[f.Key] = f.Value;
                    else
                        currentFilters.Remove(f.Key);
                }

            }
        }

        /// <summary>
        /// The first filter's UUIDs seed the set and each later filter intersects with it, so a
        /// UUID must pass every filter. For example, {u1,u2,u3} and {u2,u3,u4} give {u2,u3}. Null
        /// means no filters and thus no restriction, which is different from an empty list, which
        /// matches nothing.
        /// </summary>
        private List<string> GetUuidsByFilter(DBKey dbKey)
        {
            HashSet<string> hash = new HashSet<string>();

            if (currentFilters != null && currentFilters.Count > 0)
            {

                bool isFirst = true;

                foreach (BaseFilter f in currentFilters.Values)
                {
                    if (isFirst)
                    {
                        isFirst = false;
                        hash.UnionWith(f.Exceute(dbKey));
                    }
                    else
                    {
                        hash.IntersectWith(f.Exceute(dbKey));
                    }
                }

                return hash.ToList();
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Types handled by the upload, restore and local-state checks; GetListByType and
        /// GetBindCount use their own local arrays of the same name instead.
        /// </summary>
        private MaterialType[] MaterialTypes = new MaterialType[] { MaterialType.Tips, MaterialType.Link, MaterialType.Image, MaterialType.Push };
        #endregion


        public SubchainBaseBusiness(ILogService log, IMaterialStyleRepository materialStyleRepository, IMaterialStyleGrpRepository materialStyleGrpRepository)
            : base(log, materialStyleRepository, materialStyleGrpRepository)
        {
            _log = log;
            _materialStyleGrpRepository = materialStyleGrpRepository;
            _repository = materialStyleRepository;
        }


        /// <summary>
        /// Set only by GetSearchCount; until that runs, GetSearchList and GetSearchUUIDList build
        /// their where clause with the default value.
        /// </summary>
        IncrementMergeStatus mergedStatus;
        public long GetSearchCount(DBKey dbKey, SearchCondition condition,
            IncrementMergeStatus mergedStatus)
        {
            this.mergedStatus = mergedStatus;
            string sqlWhere = condition.Sqlwhere(EMAdvanceSearchType.IMEPhraseClassify, dbKey, mergedStatus);

            List<string> filterUUidList = GetUuidsByFilter(dbKey);

            long count = _repository.Count(dbKey, sqlWhere, filterUUidList);

            return count;
        }


        public IEnumerable<SubchainEntity> GetSearchList(DBKey dbKey, SearchCondition condition)
        {
            _log.Info("Begin GetSearchList Subchain");
            if ((bindingDataKey != null) && (bindingDataKey.Count > 0))
            {
                bindingDataKey.Clear();
            }
            // Reuses the merge status stored by the last GetSearchCount, so the page and the count
            // are built from the same clause.
            StringBuilder whereSb = new StringBuilder(condition.Sqlwhere(EMAdvanceSearchType.IMEPhraseClassify, dbKey, mergedStatus));

            List<string> filterUUidList = GetUuidsByFilter(dbKey);

            StringBuilder orderSb = new StringBuilder();
            // Builds "column order" pairs joined by commas, e.g. columns A and B give "A x,B y";
            // with no order columns the string stays empty.
            if ((condition.OrderColumnList != null) && (condition.OrderColumnList.Any()))
            {
                for (int i = 0; i < condition.OrderColumnList.Count; i++)
                {
                    var orderColumn = condition.OrderColumnList[i];
                    orderSb.Append(orderColumn.ColumnName);
                    orderSb.Append(" ");
                    orderSb.Append(orderColumn.Order);
                    if (i < condition.OrderColumnList.Count - 1)
                    {
                        orderSb.Append(",");
                    }
                }
            }

            var materialStyleEntities = _repository.GetList(dbKey,
                whereSb.ToString(),
                filterUUidList, orderSb.ToString(),
                condition.StartIndex, condition.PageSize);

            // The converted entities already have their Content unpacked into subchain fields.
            var result = TransToSubchainList(materialStyleEntities);

            _log.Info("End BindingDataIndex Subchain");
            return result;

        }

        public IEnumerable<SubchainEntity> GetListByType(DBKey dbKey, MaterialType[] MaterialTypes)
        {
            // A null or empty type array returns an empty list without querying; the parameter
            // hides the field of the same name.
            if ((MaterialTypes == null) || (MaterialTypes.Length == 0))
            {
                return new List<SubchainEntity>();
            }
            var result = _repository.GetList(dbKey
                , m => MaterialTypes.Contains((MaterialType)(int)m.MaterialType) && (m.IsShadow == false));
            return TransToSubchainList(result);
        }


        public override IEnumerable<IMaterialEntity> GetListByUUIDs(DBKey dbKey, IEnumerable<string> uuids)
        {
            // Empty input returns early, so no query with an empty UUID set is sent.
            if ((uuids == null) || (uuids.Any() == false))
            {
                return new List<IMaterialEntity>();
            }
            var result = _repository.GetList(dbKey
                , m => uuids.Contains(m.UUID));
            return TransToSubchainList(result);
        }

        public IEnumerable<SubchainEntity> GetListUuids(DBKey dbKey, IEnumerable<string> uuids)
        {
            if ((uuids == null) || (uuids.Any() == false))
            {
                return new List<SubchainEntity>();
            }
            var result = _repository.GetList(dbKey
                , m => uuids.Contains(m.UUID));
            return TransToSubchainList(result);
        }

        public override IEnumerable<IMaterialEntity> GetListByIds(DBKey dbKey, IEnumerable<long> ids)
        {
            // Count() enumerates the ids once here, and Contains walks them again inside the
            // query.
            if ((ids == null) || (ids.Count() == 0))
            {
                return new List<SubchainEntity>();
            }

            var list = _repository.GetList(dbKey, m => ids.Contains(m.Id));

            return TransToSubchainList(list);
        }


        public override IEnumerable<IMaterialEntity> GetShadowListByIds(DBKey dbKey, IEnumerable<long> ids)
        {
            // Returns only shadow rows; ids has no null or empty guard here.
            var list = _repository.GetList(dbKey, m => m.IsShadow == true && ids.Contains(m.Id));
            return TransToSubchainList(list);
        }


        public IEnumerable<SubchainEntity> GetListBySearchText(DBKey dbKey, string searchText, Expression<Func<MaterialStyleEntity, object>> orderField = null)
        {
            IEnumerable<MaterialStyleEntity> list;
            // A null or empty text lists every non-shadow row whose Tag is not 3; otherwise
            // Content must contain the text as a substring.
            if (string.IsNullOrEmpty(searchText))
            {
                list = _repository.GetList(dbKey, m => ((int)m.Tag != 3) && m.IsShadow == false, orderField);
            }
            else
            {
                list = _repository.GetList(dbKey, m => m.Content.Contains(searchText) && ((int)m.Tag != 3) && m.IsShadow == false, orderField);
            }

            return TransToSubchainList(list);
        }

        public SubchainEntity GetSingleByUUID(DBKey dbKey, string uuid)
        {
            // The row is converted, and its Content is unpacked so the subchain fields are filled
            // before they are used.
            var t = _repository.GetSingle<MaterialStyleEntity>(dbKey, m => m.UUID == uuid).Trans<SubchainEntity>();
            t.TransFromContent();
            return t;
        }

        protected override ErrorCode GetLocalState(MaterialStyleEntity materialStyle, string[] domains)
        {
            // A SubchainEntity is validated as is; any other MaterialStyleEntity is converted to a
            // copy and its Content is unpacked first, so validation sees the unpacked fields.
            if (materialStyle is SubchainEntity)
            {

                return SubchainValue.Validate((SubchainEntity)materialStyle, domains);
            }
            else
            {
                var pushEntity = materialStyle.Trans<SubchainEntity>();
                pushEntity.TransFromContent();
                return SubchainValue.Validate(pushEntity, domains);
            }
        }

        public override IEnumerable<IMaterialStyleEntity> GetUploadMaterialCount(DBKey dbKey)
        {

            return _repository.GetUploadMaterialCount<SubchainEntity>(dbKey, MaterialTypes);
        }

        public override bool CheckHasUploadMaterials(DBKey dbKey)
        {
            // Runs one query per type, up to four, and returns at the first type that has
            // materials to upload for this device type.
            foreach (var m in MaterialTypes)
            {
                if (_repository.CheckHasUploadMaterials<MaterialStyleEntity>(dbKey, m, this.DeviceType))
                {
                    return true;
                }
            }

            return false;
        }

        public IEnumerable<string> GetUploadShadowMaterialuuids(DBKey dbKey, MaterialType materialType)
        {
            return _repository.GetUploadShadowMaterialuuids(dbKey, materialType);
        }


        public override IEnumerable<MaterialStyleBindCount> GetBindCount(DBKey dbKey)
        {
            // Tips and Image are counted together, and so are Push and Link; any other current
            // type throws before any query is run.
            MaterialType[] MaterialTypes = null;
            if ((MaterialType == MaterialType.Tips) || (MaterialType == MaterialType.Image))
            {
                MaterialTypes = new MaterialType[] { MaterialType.Image, MaterialType.Tips };
            }
            else if ((MaterialType == MaterialType.Push) || (MaterialType == MaterialType.Link))
            {
                MaterialTypes = new MaterialType[] { MaterialType.Push, MaterialType.Link };
            }
            else
            {
                throw new Exception("MaterialType 不符合条件");
            }
            return base.GetBindCount(dbKey, MaterialTypes);
        }

        public long InsertList(DBKey dbKey, IEnumerable<SubchainEntity> list, bool ifCountStatus = true) 
        {
            #region 

            // Changes the caller's entities: Content is packed, marked Normal, and copied to
            // ContentBackup, so a later UpdateList can tell when an edit has been undone.
            foreach (var entity in list)
            {
                entity.TransToContent();

                entity.ContentTag = ColumnState.Normal;
                entity.ContentBackup = entity.Content;
            }
            #endregion
            return _repository.InsertList(dbKey, list, ifCountStatus);
        }

        public int UpdateContent(DBKey dbKey, IEnumerable<SubchainEntity> list)
        {
            return UpdateContent(dbKey, list, null);
        }

        public int Update(DBKey dbKey, SubchainEntity entity)
        {
            // The cached row for this UUID is dropped after the write, so a later binding does not
            // reuse the old data.
            var v = _repository.Update<MaterialStyleEntity>(dbKey, entity);

            //删除邦定数据
            if (bindingDataKey.ContainsKey(entity.UUID))
            {
                bindingDataKey.Remove(entity.UUID);
            }
            return v;
        }

        public int UpdateList(DBKey dbKey, IEnumerable<SubchainEntity> list)
        {
            // Acts only when packing changes Content. If Tag is None or ContentTag is Normal, the
            // old Content is kept as backup, ContentTag becomes Edit, and Tag becomes
            // ModifyNotUpload unless the row is new. Otherwise, if Content now equals the backup,
            // ContentTag returns to Normal, and Tag returns to None unless the row is new. For
            // example, "a" edited to "b" gives backup "a", Edit and ModifyNotUpload; editing it
            // back to "a" restores Normal and None.
            foreach (var m in list)
            {
                string oldValue = m.Content;
                m.TransToContent();
                if (oldValue != m.Content)
                {

                    if ((m.Tag == OnlineType.None) || (m.ContentTag == ColumnState.Normal))
                    {
                        m.ContentBackup = oldValue;
                        m.ContentTag = ColumnState.Edit;
                        if ((m.Tag != OnlineType.NewNotUpload) && (m.Tag != OnlineType.NewWaitUpload))
                            m.Tag = OnlineType.ModifyNotUpload;
                    }
                    else if ((m.Tag != OnlineType.None) && m.ContentBackup == m.Content)
                    {
                        if ((m.Tag != OnlineType.NewNotUpload) && (m.Tag != OnlineType.NewWaitUpload))
                            m.Tag = OnlineType.None;
                        m.ContentTag = ColumnState.Normal;
                    }
                }

            }

            // Every entity in the list is written, including those whose Content did not change.
            var result = _repository.UpdateList(dbKey, list);
            foreach (var m in list)
            {
                //删除邦定数据中的条目
                if (bindingDataKey.ContainsKey(m.UUID))
                {
                    bindingDataKey.Remove(m.UUID);
                }
            }

            return result;
        }


        protected override void RestoreShadows(DBKey dbKey, IEnumerable<MaterialStyleEntity> list)
        {

            // Only rows already stored (Id > 0) count; the query is deferred and runs inside the
            // next filter.
            IEnumerable<long> ids = from m in list
                                    where m.Id > 0
                                    select m.Id;

            List<MaterialStyleEntity> arrU = new List<MaterialStyleEntity>();

            // Finds shadow rows of the handled types among those ids that are tagged Delete,
            // resets them to None, and writes only the Tag column.
            var old = GetList<MaterialStyleEntity>(dbKey, m => m.IsShadow == true && MaterialTypes.Contains((MaterialType)(int)m.MaterialType) && ids.Contains(m.Id) && m.Tag == OnlineType.Delete);
            if (old.Any())
            {

                foreach (var m in old)
                {
                    m.Tag = OnlineType.None;
                    arrU.Add(m);
                }
                UpdateList(dbKey, arrU, m => new { m.Tag });
            }
        }

        /// <summary>
        /// Rows never uploaded (NewNotUpload, NewWaitUpload) are deleted outright; None and
        /// ModifyNotUpload rows are kept and tagged Delete for a later upload; rows with any other
        /// tag are left alone. The binding cache is not touched here.
        /// </summary>
        public void DeleteList(DBKey dbKey, IEnumerable<SubchainEntity> list)
        {
            var lstUpdate = new List<SubchainEntity>();
            var arrUUIDs = new List<string>();
            var arrDeleteUUIDs = new List<string>();

            foreach (var m in list)
            {
                var tag = m.Tag;
                switch (tag)
                {
                    case OnlineType.NewNotUpload:
                    case OnlineType.NewWaitUpload:
                        arrDeleteUUIDs.Add(m.UUID);
                        break;
                    case OnlineType.None:
                    case OnlineType.ModifyNotUpload:
                        m.Tag = OnlineType.Delete;
                        lstUpdate.Add(m);
                        arrUUIDs.Add(m.UUID);
                        break;
                }

            }

            //真正删除  
            if (arrDeleteUUIDs.Any())
            {
                DeleteByUUIDs(dbKey, arrDeleteUUIDs.ToArray());

            }

            //设置为删除还未上传的
            if (lstUpdate.Any())
            {
                _repository.UpdateList(dbKey, lstUpdate);
            }
        }

        public override int DeleteShadowsByIds(DBKey dbKey, IEnumerable<long> ids)
        {
            // Deletes only shadow rows whose integer type equals the current MaterialType.
            return _repository.Delete(dbKey, m => m.IsShadow == true && (int)m.MaterialType == (int)MaterialType && ids.Contains(m.Id));
        }

        public override HashSet<int> IsHaveOtherLocalState(DBKey dBKey, IEnumerable<string> uuids)
        {
            // Builds an IN list and doubles single quotes, so uuids o'a and b give UUID in
            // ('o''a','b'); a null uuid becomes an empty item.
            StringBuilder sql = new StringBuilder("select distinct localstate from MaterialStyle where ");
            sql.Append("UUID in ('");
            sql.Append(string.Join("','", uuids.Select(u => u == null ? null : u.Replace("'", "''")).ToArray()));
            sql.Append("')");
            return _repository.GetCustomQueryLocalState(dBKey, sql.ToString());
        }

        public override bool IsHaveOtherLocalState(DBKey dBKey, ErrorCode errorCode)
        {

            // Joins the handled types as their integer values, giving four comma-separated
            // numbers.
            var types = string.Join(",", MaterialTypes.Select(m => (int)m));


            // Looks for any row of these types whose localstate is above the given code; limit 1
            // caps the result at one row, which is enough for a yes/no answer.
            StringBuilder sql = new StringBuilder("select localstate from [MaterialStyle] where ");
            sql.Append(" localstate > ");
            sql.Append((int)errorCode);
            sql.Append(" AND MaterialType IN (");
            sql.Append(types);
            sql.Append(") limit 1");
            var r = _repository.GetCustomQueryLocalState(dBKey, sql.ToString());
            if (r.Count > 0)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Locks the shared dictionary while removing; a missing uuid is a no-op.
        /// </summary>
        public void RemoveBindingData(string uuid)
        {
            lock (bindingDataKey)
            {
                bindingDataKey.Remove(uuid);
            }
        }

        private IEnumerable<SubchainEntity> TransToSubchainList(IEnumerable<MaterialStyleEntity> materialStyles)
        {
            // Converts each row and unpacks its Content so the subchain fields are filled.
            var subchainEntities = materialStyles.Trans<MaterialStyleEntity, SubchainEntity>();
            foreach (var mStyleEntity in subchainEntities)
            {
                mStyleEntity.TransFromContent();
            }
            return subchainEntities;
        }

        public List<string> GetSearchUUIDList(DBKey dbKey, SearchCondition condition)
        {
            string sqlWhere = condition.Sqlwhere(EMAdvanceSearchType.IMEPhraseClassify, dbKey, mergedStatus);
            List<string> filterUUidList = GetUuidsByFilter(dbKey);
            // Unlike GetSearchList, the order clause comes from condition.GetOrderSql, and all
            // matching UUIDs are returned without paging.
            return _repository.GetUUIDList<SubchainEntity>(dbKey, sqlWhere, filterUUidList, condition.GetOrderSql()).ToList();
        }

        /// <summary>
        /// 查询 uuid对应的
        /// </summary>
        public Dictionary<string, IMaterialEntity> GetListByUUIDsWithOrder(DBKey dbKey, IEnumerable<string> uuids)
        {
            // One query fetches every row; the loop then keys the results in the caller's uuid
            // order and packs Content again before returning.
            var subchainEntities = TransToSubchainList(_repository.GetList(dbKey,
                                                       m => uuids.Contains(m.UUID)));
            var subchainEntitiesDic = new Dictionary<string, IMaterialEntity>();
            foreach (var uuid in uuids)
            {
                // First throws if a uuid has no row, and Add throws if uuids has duplicates, so
                // the input must be distinct, existing UUIDs.
                var tmpE = subchainEntities.First(m => m.UUID == uuid);
                tmpE.TransToContent();
                subchainEntitiesDic.Add(uuid, tmpE);
            }
            return subchainEntitiesDic;
        }
    }
}
