/*
 * Business logic for picture-set materials, which are stored as MaterialStyle rows of type PicSet
 * whose typed properties are serialized into, and parsed back from, the Content column. Reads go
 * through the repository and then TransToPicSetList, which converts each row and fills its
 * properties from Content. Writes call TransToContent first and keep ContentBackup and Tag in
 * step, so that edits, reverted edits, deletions and shadow restores can be told apart later.
 * Paged searches combine the SQL built from a SearchCondition with the uuids on which all static
 * filters agree. GetSearchCount stores the merge status that GetSearchList and GetSearchUUIDList
 * reuse, so it should run before them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melrorix.Framework;
using Melrorix.Framework.Database;
using RENNOTIA.Common;
using RENNOTIA.DalSqlite.Interfaces;
using RENNOTIA.Model;
using RENNOTIA.Model.MelrorixEnum;
using RENNOTIA.Model.Entity;
using System.Linq.Expressions;
using System.Text;
using RENNOTIA.Bll.Implements.Base;
using RENNOTIA.Bll.Interfaces;
using RENNOTIA.Bll.Filter;
using RENNOTIA.Bll.ModelService;
using RENNOTIA.API.Melrorix.Interfaces;

namespace RENNOTIA.Bll.Implements
{
    /// <summary>
    /// PicSetBusiness 业务类
    /// </summary>
    public class PicSetBusiness : MaterialStyleBaseBusiness<PicSetEntity>, IPicSetBusiness
    {
        #region 字段
        /// <summary>
        /// 日志服务
        /// </summary>
        private ILogService _log;

        /// <summary>
        /// 仓储对象
        /// </summary>
        private IMaterialStyleRepository _repository;

        /// <summary>
        /// Static, so one filter set keyed by name is shared by every instance of this class; all
        /// registered filters are applied together by GetUuidsByFilter.
        /// </summary>
        private static Dictionary<string, BaseFilter> currentFilters = new Dictionary<string, BaseFilter>();

        private static bool filterEnabled = false;

        private IMaterialStyleGrpRepository _materialStyleGrpRepository;

        /// <summary>
        /// Set only by GetSearchCount and read by GetSearchList and GetSearchUUIDList; until
        /// GetSearchCount has run it holds the enum's default value.
        /// </summary>
        private IncrementMergeStatus mergedStatus;
        #endregion

        #region 属性
        /// <summary>
        /// 获取设置当前过滤器
        /// </summary>
        public static Dictionary<string, BaseFilter> CurrentFilters
        {
            get
            {
                return currentFilters;
            }
            set
            {
                currentFilters = value;
            }
        }

        /// <summary>
        /// 过滤器选项开关
        /// </summary>
        public static bool FilterEnabled
        {
            get
            {
                return filterEnabled;
            }
            set
            {
                filterEnabled = value;
            }
        }


        /// <summary>
        /// 为了允许空过滤器列表
        /// </summary>
        /// <param name="dbKey"></param>
        /// <returns></returns>
        private List<string> GetUuidsByFilter(DBKey dbKey)
        {
            // Returns null when no filter is registered, but an empty list when filters exist and
            // share no uuid, so the two cases stay distinct for the repository calls that receive
            // this result.
            HashSet<string> result = new HashSet<string>();

            if (currentFilters != null && currentFilters.Count > 0)
            {
                // The first filter seeds the set and every later one narrows it. For example,
                // results {a,b,c} then {b,c,d} leave {b,c}, and a third filter returning {}
                // empties it. The order of the returned list follows the HashSet and not the
                // filter output.
                bool unityBegin = true;
                foreach (var item in currentFilters.Values)
                {
                    if (unityBegin)
                    {
                        unityBegin = false;
                        result.UnionWith(item.Exceute(dbKey));
                    }
                    else
                    {
                        result.IntersectWith(item.Exceute(dbKey));
                    }
                }

                return result.ToList();
            }

            return null;
        }

        #endregion

        #region IDataBindingIndex<PicSetEntity> 成员

        /// <summary>
        /// 获取或设置“表情索引列表”属性
        /// </summary>
        public List<string> PicSetIndexList { get; set; }

        #endregion

        #region 构造函数
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="log">日志服务</param>
        /// <param name="materialStyleRepository">表情仓储对象</param>
        /// <param name="materialStyleGrpRepository">风格仓储对象</param>
        public PicSetBusiness(ILogService log, IMaterialStyleRepository materialStyleRepository, IMaterialStyleGrpRepository materialStyleGrpRepository)
            : base(log, materialStyleRepository, materialStyleGrpRepository)
        {
            this._log = log;
            this._materialStyleGrpRepository = materialStyleGrpRepository;
            this._repository = materialStyleRepository;
            this.PicSetIndexList = new List<string>();
            MaterialType = MaterialType.PicSet;
        }

        /// <summary>
        /// 获取查询条件下数据的数量
        /// </summary>
        /// <param name="dbKey">数据库标识</param>
        /// <param name="condition">查询条件</param>
        /// <returns>数量</returns>
        public long GetSearchCount(DBKey dbKey, SearchCondition condition, IncrementMergeStatus mergedStatus)
        {
            // Stored so that later list and uuid queries build the same WHERE clause as this
            // count.
            this.mergedStatus = mergedStatus;
            string sqlWhere = condition.Sqlwhere(EMAdvanceSearchType.PicSet, dbKey, mergedStatus);
            var uuids = GetUuidsByFilter(dbKey);

            // A null uuids value, meaning no filters are registered, is passed through unchanged.
            return this._repository.Count(dbKey, sqlWhere, uuids);
        }
        #endregion

        #region 方法定义


        /// <summary>
        /// 获取查询条件下的数据列表
        /// </summary>
        /// <param name="dbKey">数据库标识</param>
        /// <param name="condition">查询条件</param>
        public IEnumerable<PicSetEntity> GetSearchList(DBKey dbKey, SearchCondition condition)
        {
            this._log.Info("Begin GetSearchList PicSet");

            // The index list is emptied at the start of each search so that entries from a
            // previous page don't remain.
            if (this.PicSetIndexList != null && this.PicSetIndexList.Count > 0)
            {
                this.PicSetIndexList.Clear();
            }

            // Uses the merge status saved by the last GetSearchCount call, so that count and list
            // agree on the filtering.
            StringBuilder sqlWhere = new StringBuilder(condition.Sqlwhere(EMAdvanceSearchType.PicSet, dbKey, mergedStatus));
            var uuids = GetUuidsByFilter(dbKey);

            StringBuilder orderSql = new StringBuilder();
            // Builds "column order" pairs separated by commas. For example, [(Name, ASC), (Id,
            // DESC)] gives "Name ASC,Id DESC"; a null or empty list leaves an empty string.
            if (condition.OrderColumnList != null && condition.OrderColumnList.Any())
            {
                for (int i = 0; i < condition.OrderColumnList.Count; i++)
                {
                    OrderColumn entity = condition.OrderColumnList[i];
                    orderSql.Append(entity.ColumnName);
                    orderSql.Append(" ");
                    orderSql.Append(entity.Order);

                    if (i < condition.OrderColumnList.Count - 1)
                    {
                        orderSql.Append(",");
                    }
                }
            }

            // StartIndex and PageSize select the page after the WHERE clause, the filter uuids and
            // the ordering are applied.
            var materials = this._repository.GetList(dbKey, sqlWhere.ToString(), uuids, orderSql.ToString(), condition.StartIndex, condition.PageSize);
            var lResult = TransToPicSetList(materials);

            this._log.Info("End BindingDataIndex PicSet");
            return lResult;
        }


        /// <summary>
        /// 根据素材组类型获取PicSetEntity
        /// </summary>
        /// <param name="dbKey">数据库链接</param>
        /// <param name="materialTypes">素材组类型</param>
        public IEnumerable<PicSetEntity> GetListByType(DBKey dbKey, MaterialType[] materialTypes)
        {
            // A null or empty type array returns an empty list without querying.
            if (materialTypes == null || materialTypes.Length == 0)
            {
                return new List<PicSetEntity>();
            }

            // Shadow rows are excluded, so only live materials of the requested types are
            // returned.
            var list = this._repository.GetList(dbKey, m => Operator.In(m.MaterialType, materialTypes) && m.IsShadow == false);
            return TransToPicSetList(list);
        }

        /// <summary>
        /// 根据唯一标识获取List<PicSetEntity>
        /// </summary>
        /// <param name="dbKey">数据库链接</param>
        /// <param name="uuids">TagsGroup的唯一标识</param>
        public override IEnumerable<IMaterialEntity> GetListByUUIDs(DBKey dbKey, IEnumerable<string> uuids)
        {
            // A null or empty sequence returns an empty list without querying.
            if (uuids == null || !uuids.Any())
            {
                return new List<IMaterialEntity>();
            }

            // Shadow rows are not excluded here, unlike in GetListByType.
            var materials = this._repository.GetList(dbKey, m => Operator.In(m.UUID, uuids));
            return TransToPicSetList(materials);
        }

        /// <summary>
        /// 根据ID获取PicSetEntity
        /// </summary>
        /// <param name="dbKey">数据库链接</param>
        /// <param name="ids">ID</param>
        public override IEnumerable<IMaterialEntity> GetListByIds(DBKey dbKey, IEnumerable<long> ids)
        {
            // A null or empty id sequence returns an empty list without querying.
            if (ids == null || ids.Count() == 0)
            {
                return new List<PicSetEntity>();
            }

            var materials = this._repository.GetList(dbKey, m => Operator.In(m.Id, ids));
            return TransToPicSetList(materials);
        }

        /// <summary>
        /// 根据ID获取PicSetEntity
        /// </summary>
        /// <param name="dbKey">数据库链接</param>
        /// <param name="ids">ID</param>
        public override IEnumerable<IMaterialEntity> GetShadowListByIds(DBKey dbKey, IEnumerable<long> ids)
        {
            // Only shadow rows whose Id is in ids are returned; there is no early return for an
            // empty sequence.
            var materials = this._repository.GetList(dbKey, m => m.IsShadow && Operator.In(m.Id, ids));
            return TransToPicSetList(materials);
        }



        /// <summary>
        /// 根据正文查询List<PicSetEntity>
        /// </summary>
        /// <param name="dbKey">数据库链接</param>
        /// <param name="searchText">搜索文本</param>
        /// <param name="orderField">排序字段</param>
        public IEnumerable<PicSetEntity> GetListBySearchText(DBKey dbKey, string searchText, Expression<Func<MaterialStyleEntity, object>> orderField = null)
        {
            IEnumerable<MaterialStyleEntity> list;

            // A null or empty text returns every row that is neither tagged DeletedLocal nor a
            // shadow. Otherwise Content must also contain the text, so the match runs against the
            // serialized form and not the typed properties.
            if (string.IsNullOrEmpty(searchText))
            {
                list = this._repository.GetList(dbKey, m => (m.Tag != OnlineType.DeletedLocal) && (m.IsShadow == false), orderField);
            }
            else
            {
                list = this._repository.GetList(dbKey, m => m.Content.Contains(searchText) && (m.Tag != OnlineType.DeletedLocal) && (m.IsShadow == false), orderField);
            }

            return TransToPicSetList(list);
        }

        /// <summary>
        /// 根据UUID获取一个PicSetEntity
        /// </summary>
        /// <param name="dbKey">数据库链接</param>
        /// <param name="uuid">PicSet的唯一标识</param>
        public PicSetEntity GetSingleByUUID(DBKey dbKey, string uuid)
        {
            // The row is converted to a PicSetEntity, and TransFromContent then fills its
            // properties from Content.
            var entity = TransExp<MaterialStyleEntity, PicSetEntity>.Trans(this._repository.GetSingle<MaterialStyleEntity>(dbKey, m => m.UUID == uuid));
            entity.TransFromContent();
            return entity;
        }

        /// <summary>
        /// 获取上传相关的MaterialType使用情况
        /// </summary>
        /// <param name="dbKey"></param>
        /// <returns></returns>
        public override IEnumerable<IMaterialStyleEntity> GetUploadMaterialCount(DBKey dbKey)
        {
            // Restricted to this class's MaterialType, which the constructor sets to PicSet.
            return this._repository.GetUploadMaterialCount<PicSetEntity>(dbKey, new[] { this.MaterialType }, null);
        }

        /// <summary>
        /// 检查素材组下是否存在需要上传的素材
        /// </summary>
        /// <param name="dbKey">数据库实例</param>
        /// <returns>是否需要上传</returns>
        public override bool CheckHasUploadMaterials(DBKey dbKey)
        {
            return this._repository.CheckHasUploadMaterials<PicSetEntity>(dbKey, this.MaterialType, null);
        }
        #endregion

        #region 插入

        /// <summary>
        /// 插入一个PicSetEntity
        /// </summary>
        /// <param name="dbKey">数据库链接</param>
        /// <param name="entity"> PicSetEntity</param>
        public long Insert(DBKey dbKey, PicSetEntity entity)
        {
            // Content is regenerated from the properties and copied into ContentBackup. UpdateList
            // compares against this copy to notice when an edit has been reverted.
            entity.TransToContent();
            entity.ContentTag = ColumnState.NonLocal;
            entity.ContentBackup = entity.Content;
            // Wraps the single entity in an array and passes true for ifCountStatus.
            return this._repository.InsertList(dbKey, new[] { entity }, true);
        }

        /// <summary>
        /// 插入PicSetEntity的列表记录
        /// </summary>
        /// <param name="dbKey">数据库链接</param>
        /// <param name="list"> PicSetEntity列表</param>
        public long InsertList(DBKey dbKey, IEnumerable<PicSetEntity> list, bool ifCountStatus = true)
        {
            // Each entity is prepared the same way Insert prepares a single one before the whole
            // batch is handed to the repository.
            foreach (var material in list)
            {
                material.TransToContent();
                material.ContentTag = ColumnState.NonLocal;
                material.ContentBackup = material.Content;
            }

            return this._repository.InsertList(dbKey, list, ifCountStatus);
        }

        /// <summary>
        /// 通过prop的值来更新素材数据(原有的Content 将保留并加上localstate=31)
        /// 非线上数据请不要调用本方法
        /// </summary>
        /// <param name="dbKey"></param>
        /// <param name="list"></param>
        /// <param name="callback"></param>
        public int UpdateContent(DBKey dbKey, IEnumerable<PicSetEntity> list, UpdateCallback callback)
        {
            // Calls the generic base implementation with this entity type.
            return this.UpdateContent<PicSetEntity>(dbKey, list, callback);
        }

        #endregion

        #region 更新

        /// <summary>
        /// 更新一个PicSetEntity数据
        /// </summary>
        /// <param name="dbKey">数据库链接</param>
        /// <param name="entity"> PicSetEntity</param>
        /// <returns>返回值：更新记录数</returns>
        public int Update(DBKey dbKey, PicSetEntity entity)
        {
            // Writes the entity as it is; Content is not regenerated from the properties here,
            // unlike in Insert and UpdateList.
            return this._repository.Update<MaterialStyleEntity>(dbKey, entity);
        }

        /// <summary>
        /// 更新一组PicSetEntity是数据
        /// </summary>
        /// <param name="dbKey">数据库链接</param>
        /// <param name="list"> PicSetEntity列表</param>
        /// <returns>返回值：更新记录数</returns>
        public int UpdateList(DBKey dbKey, IEnumerable<PicSetEntity> list)
        {
            foreach (var material in list)
            {
                // The Content before and after TransToContent decides whether the properties
                // actually changed. If they did not, Tag and ContentBackup stay as they are.
                string old = material.Content;
                material.TransToContent();

                if (old != material.Content)
                {
                    // An untouched record that is edited for the first time keeps its previous
                    // Content as the backup and becomes Local in both ContentTag and Tag.
                    if (material.Tag == OnlineType.None)
                    {
                        //新增素材和线上素材的区别是：新增素材有ContentBackup属性、素材为非线上状态
                        material.ContentBackup = old;
                        material.ContentTag = ColumnState.Local;
                        material.Tag = OnlineType.Local;
                    }
                    else if (material.Tag != OnlineType.None && material.ContentBackup == material.Content)
                    {
                        material.Tag = OnlineType.None;
                    }
                }
            }

            // Every entity in the list is written, including those whose Content did not change.
            return this._repository.UpdateList(dbKey, list);
        }

        /// <summary>
        /// 恢复“图片素材”影子记录为原始记录（修改“图片素材”删除状态）
        /// </summary>
        /// <param name="dbKey">数据库链接</param>
        /// <param name="list">“图片素材”列表</param>
        protected override void RestoreShadows(DBKey dbKey, IEnumerable<MaterialStyleEntity> list)
        {
            //筛选存在影子记录的“图片素材”数据
            List<MaterialStyleEntity> lRestoreAll = new List<MaterialStyleEntity>();
            // Ids of 0 or below are skipped, so only records that already have a stored Id are
            // matched.
            var ids = list.Where(m => m.Id > 0).Select(m => m.Id);
            // Only shadow rows of this material type that are tagged DeletedLocal are restored.
            // Any other ids in the list are ignored.
            var restores = GetList<MaterialStyleEntity>(dbKey, m => m.IsShadow && (int)m.MaterialType == (int)this.MaterialType && Operator.In(m.Id, ids) && m.Tag == OnlineType.DeletedLocal);
            if (restores.Any())
            {
                //修改符合条件的“图片素材”数据
                foreach (var material in restores)
                {
                    material.Tag = OnlineType.None;
                    lRestoreAll.Add(material);
                }

                // The projection limits the update to the Tag column, so the rest of each restored
                // row is left unchanged.
                UpdateList(dbKey, lRestoreAll, m => new { Tag = m.Tag });
            }
        }
        #endregion

        #region 删除

        /// <summary>
        /// 删除一组PicSetEntity是数据
        /// </summary>
        /// <param name="dbKey">数据库链接</param>
        /// <param name="list"> PicSetEntity列表</param>
        public void DeleteList(DBKey dbKey, IEnumerable<PicSetEntity> list)
        {
            List<PicSetEntity> buffer = new List<PicSetEntity>();
            List<string> uuids = new List<string>();
            List<string> rowUUIDs = new List<string>();
            // Uploaded records are removed from the table. Unchanged (None, which Online also names)
            // and locally added records are only tagged DeletedLocal, so they can be restored as
            // shadows. Any other tag is left untouched and is neither deleted nor updated.
            foreach (var entity in list)
            {
                OnlineType state = entity.Tag;
                switch (state)
                {
                    case OnlineType.NewUploaded:    //新增的数据已经传给线上并更新
                        rowUUIDs.Add(entity.UUID); //直接从表中删除
                        break;
                    case OnlineType.None: //素材未改动
                    case OnlineType.Local: //素材是新增的数据
                        entity.Tag = OnlineType.DeletedLocal;
                        buffer.Add(entity);
                        uuids.Add(entity.UUID);
                        break;
                }
            }

            // Uploaded records are deleted by uuid first; the remaining records are tagged
            // afterwards in one batch update.
            if (rowUUIDs.Any())
            {
                this.DeleteByUUIDs(dbKey, rowUUIDs.ToArray());
            }

            if (buffer.Any())
            {
                // The entities in buffer were already retagged in memory, so the caller's objects
                // show DeletedLocal even before this write.
                _repository.UpdateList(dbKey, buffer);
            }
        }


        /// <summary>
        /// 是否包含其它LocalState
        /// </summary>
        /// <param name="dBKey"></param>
        /// <param name="uuids"></param>
        /// <returns></returns>
        public override HashSet<int> IsHaveOtherLocalState(DBKey dBKey, IEnumerable<string> uuids)
        {
            StringBuilder strSql = new StringBuilder("select distinct localstate from MaterialStyle where ");
            strSql.Append("UUID in ('");
            // Each uuid is wrapped in single quotes with its own quotes doubled, and a null uuid
            // becomes an empty string. For example, a and O'B give "UUID in ('a','O''B')". An
            // empty sequence gives "in ('')".
            strSql.Append(string.Join("','", uuids.Select(u => (u ?? string.Empty).Replace("'", "''")).ToArray()));
            strSql.Append("')");
            // DISTINCT leaves each local state value once in the returned set.
            return _repository.GetCustomQueryLocalState(dBKey, strSql.ToString());
        }

        /// <summary>
        /// 是否包含LocalState大于设置值
        /// </summary>
        /// <param name="errorCode"></param>
        /// <returns></returns>
        public override bool IsHaveOtherLocalState(DBKey dBKey, ErrorCode errorCode)
        {
            StringBuilder strSql = new StringBuilder("select localstate from [MaterialStyle] where ");
            // The error code's numeric value is the threshold; only states strictly greater than
            // it count.
            strSql.Append(" localstate > ");
            strSql.Append((int)errorCode);
            strSql.Append(" AND MaterialType IN (");
            strSql.Append((int)MaterialType.PicSet);
            // LIMIT 1 stops at the first PicSet row found, since only whether a row exists
            // matters.
            strSql.Append(") limit 1");
            if (_repository.GetCustomQueryLocalState(dBKey, strSql.ToString()).Count > 0)
            {
                return true;

            }
            return false;
        }
        #endregion


        /// <summary>
        /// 获取本地数据状态
        /// </summary>
        /// <param name="materialStyle"></param>
        /// <param name="domains"></param>
        /// <returns></returns>
        protected override ErrorCode GetLocalState(MaterialStyleEntity materialStyle, string[] domains)
        {
            // Validate needs the typed properties. A row that is already a PicSetEntity is
            // validated directly; any other row is converted first and parsed from Content.
            if (materialStyle is PicSetEntity)
            {
                return PicSetValue.Validate((PicSetEntity)materialStyle, domains, false);
            }
            else
            {
                PicSetEntity styleEntity = TransExp<MaterialStyleEntity, PicSetEntity>.Trans(materialStyle);
                styleEntity.TransFromContent();

                return PicSetValue.Validate(styleEntity, domains, false);
            }
        }

        /// <summary>
        /// 获取搜索的UUid
        /// </summary>
        /// <param name="dbKey"></param>
        /// <param name="condition"></param>
        /// <returns></returns>
        public List<string> GetSearchUUIDList(DBKey dbKey, SearchCondition condition)
        {
            string sqlWhere = condition.Sqlwhere(EMAdvanceSearchType.PicSet, dbKey, mergedStatus);
            var uuids = GetUuidsByFilter(dbKey);

            // The order comes from condition.GetOrderSql rather than the clause GetSearchList
            // builds by hand, and the same stored merge status and filter uuids are applied.
            List<string> result = this._repository.GetUUIDList<PicSetEntity>(dbKey, sqlWhere, uuids, condition.GetOrderSql()).ToList();

            return result;
        }


        /// <summary>
        /// 根据需要数据检索需要的Material
        /// </summary>
        /// <param name="dbKey"></param>
        /// <param name="uuids"></param>
        /// <returns></returns>
        public Dictionary<string, IMaterialEntity> GetListByUUIDsWithOrder(DBKey dbKey, IEnumerable<string> uuids)
        {
            // The database order is discarded: the dictionary is filled in the order of the uuids
            // argument.
            var materials = this._repository.GetList(dbKey, m => Operator.In(m.UUID, uuids));
            var list = TransToPicSetList(materials);

            Dictionary<string, IMaterialEntity> result = new Dictionary<string, IMaterialEntity>();
            foreach (var uuid in uuids)
            {
                // Every requested uuid needs a matching row, otherwise First throws. A uuid
                // repeated in the input makes Add throw.
                var filterList = list.First(m => m.UUID == uuid);
                // Content is regenerated from the properties parsed just before, so it matches
                // them when the entity is returned.
                filterList.TransToContent();
                result.Add(uuid, (IMaterialEntity)filterList);
            }

            return result;
        }


        private IEnumerable<PicSetEntity> TransToPicSetList(IEnumerable<MaterialStyleEntity> materialStyles)
        {
            // Each converted entity has its typed properties filled from its Content before the
            // list is returned.
            IEnumerable<PicSetEntity> list = TransExp<MaterialStyleEntity, PicSetEntity>.Trans(materialStyles);
            foreach (var mss in list)
                mss.TransFromContent();

            return list;
        }

        public int RestoreList(DBKey dbKey, IEnumerable<PicSetEntity> list)
        {
            // Casting to MaterialStyleEntity makes the call bind to the overload for the base
            // entity type instead of calling this method again.
            return RestoreList(dbKey, list.Cast<MaterialStyleEntity>());
        }
    }
}
