/*
 * Keeps material style rows and their binding rows in a local database, tracking edits so they can
 * be uploaded or rolled back. Content, pause and bindings each carry a value, a backup and a
 * column tag, and the row's OnlineType Tag says whether the row awaits add, update or delete. The
 * first edit of a column saves the original into its backup; restore copies backups back and
 * resets the tags. Deletion physically removes rows that are only local (Add or BackUp) along with
 * their shadows and bindings, and marks uploaded rows (None or Update) as Delete. Shadow rows are
 * style rows with IsShadow set that share a main row's Id. Subclasses supply MaterialType and
 * GetLocalState.
 */
using Caliburn.Micro;
using Melrorix.Framework;
using Melrorix.Framework.Database;
using RENNOTIA.BizConstants;
using RENNOTIA.Bll.Interfaces;
using RENNOTIA.Bll.ModelService;
using RENNOTIA.Common;
using RENNOTIA.DalSqlite.Interfaces;
using RENNOTIA.Model;
using RENNOTIA.Model.Entity;
using RENNOTIA.Model.Model;
using RENNOTIA.Model.MelrorixEnum;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

namespace RENNOTIA.Bll.Implements.Base
{
    public abstract partial class MaterialStyleBaseBusiness<TEntity> : MaterialBaseBusiness<TEntity>, IMaterialStyleBusiness where TEntity : class, IMaterialStyleEntity
    {
        #region Field
        private ILogService _log;
        /// <summary>
        /// Holds both main style rows and shadow rows. Shadows are matched to main rows by Id, not
        /// by UUID. The same instance is handed to the base class.
        /// </summary>
        private IMaterialStyleRepository _materialStyleRepository;
        /// <summary>
        /// Binding rows tie a style, through MaterialUUID, to a TargetUUID at a
        /// MaterialStyleGrpLevel such as AdPlan or AdGroup.
        /// </summary>
        private IMaterialStyleGrpRepository _materialStyleGrpRepository;
        #endregion

        #region Constructor
        /// <summary>
        /// The base class receives the same style repository, so its lookups and this class read
        /// one store.
        /// </summary>
        public MaterialStyleBaseBusiness(ILogService log, IMaterialStyleRepository materialStyleRepository,
            IMaterialStyleGrpRepository materialStyleGrpRepository)
            : base(log, materialStyleRepository)
        {
            this._log = log;
            this._materialStyleRepository = materialStyleRepository;
            this._materialStyleGrpRepository = materialStyleGrpRepository;
        }
        #endregion

        #region Property
        /// <summary>
        /// 材料类型
        /// </summary>
        protected MaterialType MaterialType
        {
            // Filters bind counts, failed lists, upload queries and shadow restore to one style
            // type. If never assigned it keeps the enum's default value.
            get;
            set;
        }

        /// <summary>
        /// 设备类型
        /// </summary>
        protected DeviceType DeviceType { get; set; } = DeviceType.BasicMaterial;
        #endregion

        #region 公共方法
        public long InsertList(DBKey dbKey, IEnumerable<MaterialStyleEntity> list, bool ifCountStatus = true)
        {
            // Straight pass-through; ifCountStatus is forwarded unchanged.
            return _materialStyleRepository.InsertList(dbKey, list, ifCountStatus);
        }

        /// <summary>
        /// 暂停开关
        /// </summary>
        /// <param name="dbKey"></param>
        /// <param name="uuid"></param>
        /// <param name="pause"></param>
        public void UpdatePause(DBKey dbKey, string uuid, bool pause)
        {
            // Loads the row by UUID. Setting the value it already holds returns early, so no tags
            // or local state change.
            var entity = _materialStyleRepository.GetSingle(dbKey, m => m.UUID == uuid);
            if (entity.Pause == pause)
            {
                return;
            }
            entity.Pause = pause;
            // PauseTag is judged against PauseBackup, so toggling back clears the flag. For
            // example, with backup false, setting true gives Modified and setting false again
            // gives NotModified.
            entity.PauseTag = entity.Pause == entity.PauseBackup ? ColumnState.NotModified : ColumnState.Modified;
            // The row Tag is recomputed from the entity by ValidateTag rather than forced to
            // Update, so clearing the last modified column can settle the row again.
            entity.Tag = MaterialStyleValue.ValidateTag(entity);
            var domains = BAccount.GetAccountDomains(dbKey);
            // Local validation depends on the account's domains, so both are read and the state is
            // refreshed before the single write.
            entity.LocalState = GetLocalState(entity, domains);

            _materialStyleRepository.Update(dbKey, entity);
        }

        /// <summary>
        /// Each subclass computes the entity's validation error code from the account domains. It
        /// is called after a pause change and for every restored row.
        /// </summary>
        protected abstract ErrorCode GetLocalState(MaterialStyleEntity entity, string[] domains);

        /// <summary>
        /// 更新附加内容
        /// </summary>
        /// <param name="dbKey"></param>
        /// <param name="list"></param>
        /// <returns></returns>
        public int UpdateContent<T>(DBKey dbKey, IEnumerable<T> list, UpdateCallback callback) where T : MaterialStyleEntity
        {
            var infoModelList = new List<T>();
            foreach (var item in list)
            {
                // TransToContent rebuilds the serialized Content string from the entity's fields.
                // Comparing it with the previous string shows whether anything really changed.
                var oldValue = item.Content;
                item.TransToContent();
                if (oldValue != item.Content)
                {
                    // Handles a first content edit on a settled row, or on a row that is Update
                    // because of another column. The pre-edit string is kept as backup. A row
                    // already Update with ContentTag Modified skips this branch, so its first
                    // backup is not overwritten; rows tagged Add or Delete skip it too.
                    if (item.Tag == OnlineType.None ||
                        (item.Tag == OnlineType.Update && item.ContentTag == ColumnState.NotModified))
                    {
                        item.ContentBackup = oldValue;

                        item.ContentTag = ColumnState.Modified;
                        item.Tag = OnlineType.Update;
                    }
                    else if (item.Content == item.ContentBackup)
                    {
                        item.ContentTag = ColumnState.NotModified;
                        // A pending pause or binding change keeps the row Update, and a row not
                        // yet uploaded keeps its own tag.
                        if (item.Tag == OnlineType.Update && item.PauseTag == ColumnState.NotModified && item.MaterialStyleGrpTag == ColumnState.NotModified)
                        {
                            item.Tag = OnlineType.None;
                        }
                    }

                    infoModelList.Add(item);
                }
            }

            // Every item in list is written, changed or not.
            var ret = _materialStyleRepository.UpdateList(dbKey, list);

            if (callback != null)
            {
                // The callback receives the UUIDs of all items passed in, not only the changed
                // ones.
                callback(list.Select(m => m.UUID));
            }
            return ret;
        }

        public virtual int UpdateList(DBKey dbKey, IEnumerable<MaterialStyleEntity> list, Expression<Func<MaterialStyleEntity, object>> expression = null)
        {
            // Writes the given rows. When expression is given it picks the columns written, as
            // RestoreShadows does for Tag alone; RestoreList passes null.
            return _materialStyleRepository.UpdateList(dbKey, list, expression, true);
        }

        public virtual void UpdateBindList(DBKey dbKey, IEnumerable<string> uuids, IEnumerable<BinderModel> binders)
        {
            // Loads the rows by UUID and applies the same binder set to each.
            foreach (var entity in GetListByUUIDs(dbKey, uuids).Cast<MaterialStyleEntity>())
            {
                UpdateBindList(dbKey, entity, binders);
            }
        }

        public void UpdateBindList<T>(DBKey dbKey, T entity, IEnumerable<BinderModel> binderModels) where T : class, IMaterialStyleEntity
        {
            if (entity.MaterialStyleGrpList == null)
            {
                entity.MaterialStyleGrpList = new List<MaterialStyleGrp>();
            }
            // Current bindings are projected to BinderModel and sorted by TargetUUID, and new
            // binders are sorted by UUID. Serialized JSON then matches when only the stored order
            // differs. For example, existing [B, A] and new [A, B] both serialize as [A, B].
            var origins = entity.MaterialStyleGrpList.OrderBy(m => m.TargetUUID).Select(m => new BinderModel()
            {
                Level = m.Level,
                Id = m.TargetId,
                UUID = m.TargetUUID
            });
            var dirty = false;
            var originJson = JsonUtils.Serialize(origins);
            // Different counts mark the change without comparing JSON. With equal counts, any
            // difference in Level, Id or UUID makes the JSON differ.
            if (origins.Count() != binderModels.Count())
            {
                dirty = true;
            }
            else
            {
                var newJson = JsonUtils.Serialize(binderModels.OrderBy(m => m.UUID));
                if (!originJson.Equals(newJson))
                {
                    dirty = true;
                }
            }
            if (dirty)
            {
                #region 处理
                // The backup is taken only on the first binding change. originJson therefore keeps
                // the bindings as they were before any edit, which RestoreBindList later
                // deserializes. The entity is only written here; a row tagged Add stays Add.
                if (entity.MaterialStyleGrpTag == ColumnState.NotModified)
                {
                    entity.MaterialStyleGrpBackup = originJson;
                    entity.MaterialStyleGrpTag = ColumnState.Modified;
                    if (entity.Tag == OnlineType.None)
                    {
                        entity.Tag = OnlineType.Update;
                    }
                    _materialStyleRepository.Update(dbKey, entity);
                }

                var olds = entity.MaterialStyleGrpList.Select(m => m.UUID);

                // All new binding rows share one creation time.
                var createTime = DateTime.Now;
                // Each new binding copies the material's current Tag, type and device type. The
                // Select is lazy and is enumerated by InsertList after the delete.
                var list = binderModels.Select(m => new MaterialStyleGrp()
                {
                    Level = m.Level,
                    TargetId = m.Id,
                    TargetUUID = m.UUID,
                    MaterialUUID = entity.UUID,
                    DeviceType = entity.DeviceType,
                    MaterialType = entity.MaterialType,
                    CreateTime = createTime,
                    Tag = entity.Tag
                });
                // Delete-then-insert replaces the material's whole binding set. An empty
                // binderModels leaves it with no bindings.
                _materialStyleGrpRepository.Delete(dbKey, (Expression<Func<MaterialStyleGrp, bool?>>)(m => m.MaterialUUID == entity.UUID));
                _materialStyleGrpRepository.InsertList(dbKey, list, true);
                #endregion
            }
        }

        public virtual void RestoreBindList(DBKey dbKey, IEnumerable<string> uuids)
        {
            // Loads the rows by UUID and restores each one's bindings.
            foreach (var entity in GetListByUUIDs(dbKey, uuids).Cast<IMaterialStyleEntity>())
            {
                RestoreBindList(dbKey, entity);
            }
        }

        public void RestoreBindList<T>(DBKey dbKey, T entity) where T : class, IMaterialStyleEntity
        {
            // With unmodified bindings there is nothing to undo, so no rows are touched.
            if (entity.MaterialStyleGrpTag == ColumnState.NotModified)
            {
                return;
            }

            if (entity.MaterialStyleGrpList == null)
            {
                entity.MaterialStyleGrpList = new List<MaterialStyleGrp>();
            }
            // Current bindings are always dropped. A null backup, or one that deserializes to null
            // or empty, leaves the material unbound.
            _materialStyleGrpRepository.Delete(dbKey, (Expression<Func<MaterialStyleGrp, bool?>>)(m => m.MaterialUUID == entity.UUID));

            if (entity.MaterialStyleGrpBackup != null)
            {
                var binders = JsonUtils.Deserialize<IEnumerable<BinderModel>>(entity.MaterialStyleGrpBackup);
                if (binders != null && binders.Any())
                {
                    var createTime = DateTime.Now;
                    var list = binders.Select(m => new MaterialStyleGrp()
                    {
                        Level = m.Level,
                        TargetId = m.Id,
                        TargetUUID = m.UUID,
                        MaterialUUID = entity.UUID,
                        DeviceType = entity.DeviceType,
                        MaterialType = entity.MaterialType,
                        CreateTime = createTime,
                        Tag = entity.Tag
                    });
                    _materialStyleGrpRepository.InsertList(dbKey, list, true);
                }
            }

            // Clearing the flag and backup means the next binding edit takes a fresh snapshot. The
            // row Tag is left as it is.
            entity.MaterialStyleGrpTag = ColumnState.NotModified;
            entity.MaterialStyleGrpBackup = null;
            _materialStyleRepository.Update(dbKey, entity);
        }

        #region 恢复推广素材命令方法
        /// <summary>
        /// Sorts the materials into two groups. Rows tagged Update or Delete, or whose ShadowTag is
        /// Delete, are rolled back from their backups. Rows tagged Add or BackUp exist only locally
        /// and are deleted. Returns true when any row was deleted; effectPlans is not assigned
        /// here.
        /// </summary>
        public override bool RestoreByUUIDs(DBKey dbKey, IEnumerable<string> uuids, ref List<string>[] effectPlans)
        {
            var materials = GetListByUUIDs(dbKey, uuids).Cast<MaterialStyleEntity>();

            var list = new List<MaterialStyleEntity>(); //恢复
            var ids = new List<string>(); //删除的uuid集合
            foreach (var material in materials)
            {
                // Rows tagged None without a deleted shadow fall into neither list and stay as
                // they are.
                if (new OnlineType[] { OnlineType.Update, OnlineType.Delete }.Contains(material.Tag)
                    || material.ShadowTag == OnlineType.Delete)
                {
                    list.Add(material);
                }
                else if (new OnlineType[] { OnlineType.Add, OnlineType.BackUp }.Contains(material.Tag))
                {
                    ids.Add(material.UUID);
                }
            }
            // DeleteByUUIDs returns 0 at once when ids is empty.
            DeleteByUUIDs(dbKey, ids);
            RestoreList(dbKey, list);

            return ids.Any();
        }

        /// <summary>
        /// Restores in a fixed order: modified bindings first, then deleted shadows, then each
        /// row's columns from backups. The whole rows are written last and the count from
        /// UpdateList is returned.
        /// </summary>
        protected int RestoreList(DBKey dbKey, IEnumerable<MaterialStyleEntity> list)
        {
            foreach (var item in list)
            {
                // RestoreBindList also writes the entity itself. The full write at the end then
                // stores the cleared binding tag together with the restored columns.
                if (item.MaterialStyleGrpTag == ColumnState.Modified)
                {
                    RestoreBindList(dbKey, item);
                }
            }

            RestoreShadows(dbKey, list);

            var domains = BAccount.GetAccountDomains(dbKey);
            foreach (var item in list)
            {
                // Content and Pause come back from their backups and every tag returns to
                // NotModified or None. TransFromContent then derives the entity's fields from the
                // restored Content, the reverse of TransToContent.
                item.Content = item.ContentBackup;
                item.ContentTag = ColumnState.NotModified;
                item.Pause = item.PauseBackup;
                item.PauseTag = ColumnState.NotModified;
                item.Tag = OnlineType.None;
                item.UpdateTime = DateTime.Now;
                item.TransFromContent();

                // Local state is recomputed for the restored values, using domains fetched once
                // for the whole list.
                var errorCode = GetLocalState(item, domains);
                item.LocalState = errorCode;
            }
            return UpdateList(dbKey, list, null);
        }
        #endregion

        #region 报表自用接口
        public virtual void MaterialStyleGrpCopy(DBKey dbKey, MaterialStyleGrpLevel level, string targetUUID, string newTargetUUID)
        {
            // Finds styles bound to targetUUID at the given level, excluding RpMaterialStyle and
            // RaMaterialStyle, and gives each one an extra binding to newTargetUUID.
            var binders = _materialStyleGrpRepository.GetList(dbKey, m => m.TargetUUID == targetUUID && m.Level == level && Operator.NotIn(m.MaterialType, new[] { MaterialType.RpMaterialStyle, MaterialType.RaMaterialStyle }));
            var styleUUIDs = binders.Select(m => m.MaterialUUID);
            var styles = _materialStyleRepository.GetList(dbKey, m => Operator.In(m.UUID, styleUUIDs));
            MaterialStyleGrpCopy(dbKey, styles, level, newTargetUUID);
        }

        /// <summary>
        /// Each style keeps its existing bindings plus one new binding with no Id. The binder count
        /// is always one more than the stored bindings, so UpdateBindList always treats it as a
        /// change and tracks it like a user edit.
        /// </summary>
        public void MaterialStyleGrpCopy<T>(DBKey dbKey, IEnumerable<T> styles, MaterialStyleGrpLevel level, string newTargetUUID) where T : class, IMaterialStyleEntity
        {
            foreach (var style in styles)
            {
                var binders = style.MaterialStyleGrpList == null ? new List<BinderModel>() :
                    style.MaterialStyleGrpList.Select(m => new BinderModel()
                    {
                        Level = m.Level,
                        Id = m.TargetId,
                        UUID = m.TargetUUID
                    }).ToList();
                binders.Add(new BinderModel()
                {
                    Level = level,
                    UUID = newTargetUUID
                });

                UpdateBindList(dbKey, style, binders);
            }
        }

        /// <summary>
        /// 恢复影子
        /// </summary>
        /// <param name="dbKey"></param>
        /// <param name="list"></param>
        protected virtual void RestoreShadows(DBKey dbKey, IEnumerable<MaterialStyleEntity> list)
        {
            // Only rows with a positive Id are used to look for shadows. Matching shadows of this
            // MaterialType tagged Delete are reset to None, and only the Tag column is written.
            var ids = list.Where(m => m.Id > 0).Select(m => m.Id);
            var updateList = new List<MaterialStyleEntity>();
            var modelList = GetList<MaterialStyleEntity>(dbKey, m => m.IsShadow && m.MaterialType == MaterialType && Operator.In(m.Id, ids) && m.Tag == OnlineType.Delete);
            if (modelList.Any())
            {
                foreach (var model in modelList)
                {
                    model.Tag = OnlineType.None;
                    updateList.Add(model);
                }

                UpdateList(dbKey, updateList, m => new { m.Tag });
            }
        }
        #endregion
        #endregion

        #region IMaterialStyleBusiness成员

        /// <summary>
        /// 根据UUID获取样式信息
        /// </summary>
        /// <param name="dbKey"></param>
        /// <param name="uuid"></param>
        /// <returns></returns>
        public IMaterialStyleEntity GetMaterialStyleByUUID(DBKey dbKey, string uuid)
        {
            // Returns the repository's single match for the UUID.
            return _materialStyleRepository.GetSingle(dbKey, m => m.UUID == uuid);
        }

        /// <summary>
        /// 获取引用次数
        /// </summary>
        /// <param name="dbKey"></param>
        /// <param name="materialTypes"></param>
        /// <returns></returns>
        public IEnumerable<MaterialStyleBindCount> GetBindCount(DBKey dbKey, MaterialType[] materialTypes)
        {
            return _materialStyleGrpRepository.GetBindCount(dbKey, materialTypes);
        }

        ///<summary>
        ///获取样式引用计数
        ///</summary>
        ///<param name="dbKey"></param>
        ///<param name="materialType">样式类型</param>
        ///<param name="targetUUIDs">目标Uuid集合,如planuuid,groupuuid</param>
        ///<param name="notIncludeMaterialStyleUUIDs">要排除的uuid</param>
        ///<returns></returns>
        public IEnumerable<MaterialStyleBindCount> GetBindCount(DBKey dbKey, MaterialType materialType, IEnumerable<string> targetUUIDs, IEnumerable<string> notIncludeMaterialStyleUUIDs)
        {
            return _materialStyleGrpRepository.GetBindCount(dbKey, materialType, targetUUIDs, notIncludeMaterialStyleUUIDs);
        }

        public virtual IEnumerable<MaterialStyleBindCount> GetBindCount(DBKey dbKey)
        {
            // Bind counts for this class's MaterialType only.
            return GetBindCount(dbKey, new MaterialType[] { MaterialType });
        }

        /// <summary>
        /// 获取检查错误数据
        /// </summary>
        /// <returns></returns>
        public virtual IEnumerable<MCheckFailedModel> GetFailedList(DBKey dbKey)
        {
            return _materialStyleRepository.GetFailedList(dbKey, MaterialType);
        }

        /// <summary>
        /// 重新获取id
        /// </summary>
        /// <param name="dbKey"></param>
        /// <returns></returns>
        public virtual IEnumerable<long> GetMaterialIds(DBKey dbKey)
        {
            // Same query as GetShadowMaterialIds except for the final false argument.
            return _materialStyleRepository.GetMaterialIds<MaterialStyleEntity>(dbKey, null, DeviceType, false);
        }

        /// <summary>
        /// 返回要上传的材料uuid
        /// </summary>
        /// <param name="dbkey"></param>
        /// <param name="tag"></param>
        /// <returns></returns>
        public virtual IEnumerable<string> GetUploadMaterialuuids(DBKey dbkey, OnlineType tag)
        {
            return _materialStyleRepository.GetUploadMaterialuuids<MaterialStyleEntity>(dbkey, tag, MaterialType);
        }

        /// <summary>
        /// 返回要上传影子的材料uuid
        /// </summary>
        /// <param name="dbkey"></param>
        /// <returns></returns>
        public virtual IEnumerable<string> GetUploadShadowMaterialuuids(DBKey dbkey)
        {
            return _materialStyleRepository.GetUploadShadowMaterialuuids<MaterialStyleEntity>(dbkey, MaterialType);
        }

        public virtual IEnumerable<long> GetShadowMaterialIds(DBKey dbKey)
        {
            return _materialStyleRepository.GetMaterialIds<MaterialStyleEntity>(dbKey, null, DeviceType, true);
        }

        public bool IsHaveTag(DBKey dbKey, OnlineType tag, IEnumerable<string> uuids = null)
        {
            // For Update, a negative answer is widened. A material also counts as pending when one
            // of its shadows is marked deleted, just as RestoreByUUIDs treats ShadowTag Delete as
            // pending. uuids may be null, as it is by default.
            var value = _materialStyleRepository.IsHaveTag<MaterialStyleEntity>(dbKey, tag, uuids);
            if (!value && tag == OnlineType.Update)
            {
                //是否有删除的影子，若有返回true
                var ids = _materialStyleRepository.GetIdsByUUIDs<MaterialStyleEntity>(dbKey, uuids);
                return _materialStyleRepository.IsHaveDeletedShadow<MaterialStyleEntity>(dbKey, ids);
            }
            return value;
        }

        public virtual bool IsHaveShadow(DBKey dbKey, IEnumerable<string> uuids)
        {
            // UUIDs are turned into Ids because shadows are linked by Id.
            var value = _materialStyleRepository.GetIdsByUUIDs<MaterialStyleEntity>(dbKey, uuids);
            return _materialStyleRepository.IsHaveShadow<MaterialStyleEntity>(dbKey, value);
        }

        /// <summary>
        /// 根据id删除影子
        /// </summary>
        /// <param name="dbKey"></param>
        /// <param name="ids"></param>
        /// <returns></returns>
        public virtual int DeleteShadowsByIds(DBKey dbKey, IEnumerable<long> ids)
        {
            // The IsShadow condition limits the delete to shadow rows.
            return _materialStyleRepository.Delete(dbKey, m => m.IsShadow == true && Operator.In(m.Id, ids));
        }

        /// <summary>
        /// 删除样式，并删除样式影子以及组关系
        /// </summary>
        /// <param name="dbKey"></param>
        /// <param name="uuids"></param>
        /// <returns></returns>
        public virtual int DeleteByUUIDs(DBKey dbKey, IEnumerable<string> uuids)
        {
            // Empty input returns 0 without any queries. The Ids are read before the main rows are
            // deleted, while those rows still exist to map UUIDs to Ids.
            if (!uuids.Any())
            {
                return 0;
            }
            var ids = _materialStyleRepository.GetIdsByUUIDs<MaterialStyleEntity>(dbKey, uuids);
            var ret = _materialStyleRepository.Delete(dbKey, m => !m.IsShadow && Operator.In(m.UUID, uuids));
            //删除影子
            var shadowIds = ids.Where(m => m > 0);
            if (shadowIds.Any())
            {
                _materialStyleRepository.Delete(dbKey, m => m.IsShadow && Operator.In(m.Id, shadowIds));
            }
            //删除样式组关系
            _materialStyleGrpRepository.Delete(dbKey, m => Operator.In(m.MaterialUUID, uuids));
            // The count covers main rows only, not shadows or bindings.
            return ret;
        }

        public void DeleteGrpByGroupUuids(DBKey dbKey, IEnumerable<string> uuids)
        {
            // Removes group-level bindings whose target is one of the given groups.
            _materialStyleGrpRepository.Delete(dbKey, m => m.Level == MaterialStyleGrpLevel.AdGroup
                && Operator.In(m.TargetUUID, uuids));
        }

        public void DeleteGrpByPlanuuid(DBKey dbKey, IEnumerable<string> uuids)
        {
            // IGroupBusiness is resolved from the Caliburn.Micro IoC container on each call.
            // Group-level bindings of the plans' groups are removed, then plan-level bindings of
            // the plans themselves.
            var groupBars = Caliburn.Micro.IoC.Get<IGroupBusiness>(null);
            var groupUUIDs = groupBars.GetListByPlanUUIDs(dbKey, uuids).Select(m => m.UUID);
            if (groupUUIDs.Any())
            {
                _materialStyleGrpRepository.Delete(dbKey, m => m.Level == MaterialStyleGrpLevel.AdGroup
                    && Operator.In(m.TargetUUID, groupUUIDs));
            }

            _materialStyleGrpRepository.Delete(dbKey, m => m.Level == MaterialStyleGrpLevel.AdPlan
                && Operator.In(m.TargetUUID, uuids));
        }
        /// <summary>
        /// 删除影子及其关系
        /// </summary>
        /// <param name="dbKey"></param>
        /// <param name="uuids"></param>
        public void DeleteShadows(DBKey dbKey, IEnumerable<string> uuids)
        {
            // Pass-through to the repository's shadow delete.
            _materialStyleRepository.DeleteShadows<MaterialStyleEntity>(dbKey, uuids);
        }

        #region 素材批量修改中更改
        /// <summary>
        /// 删除未上传的推广类型或者本来就未上传的标记为删除
        /// </summary>
        /// <param name="dbKey"></param>
        /// <param name="uuids"></param>
        public override bool DeleteVirtualByUUIDs(DBKey dbKey, IEnumerable<string> uuids, ref List<string>[] effectPlans)
        {
            // Sorts rows by Tag. None and Update become Delete, a soft delete waiting for upload.
            // Add and BackUp rows are physically removed with their shadows and bindings. Rows
            // already tagged Delete are left alone. Returns true only when something was
            // physically removed.
            var entitys = GetListByUUIDs(dbKey, uuids).Cast<MaterialStyleEntity>();
            var list = new List<IMaterialEntity>(); //更新
            var ids = new List<string>(); //更新的uuid集合
            var delIds = new List<string>(); //删除的uuid集合

            foreach (var entity in entitys)
            {
                switch (entity.Tag)
                {
                    case OnlineType.None:
                    case OnlineType.Update:
                        entity.Tag = OnlineType.Delete;
                        list.Add(entity);
                        ids.Add(entity.UUID);
                        break;
                    case OnlineType.BackUp:
                    case OnlineType.Add:
                        delIds.Add(entity.UUID);
                        break;
                }
            }

            var isDelVirtual = false;

            //物理删除数量
            if (delIds.Any())
            {
                DeleteByUUIDs(dbKey, delIds.ToArray());
                isDelVirtual = true;
            }

            if (list.Any())
            {
                // Only the Tag column is written.
                _materialStyleRepository.UpdateList(dbKey, entitys, m => new { m.Tag }, true);
            }

            return isDelVirtual;
        }
        #endregion
        #endregion

        #region IMaterialBusiness 批量接口
        /// <summary>
        /// 根据id获取影子素材
        /// </summary>
        public virtual IEnumerable<IMaterialEntity> GetShadowListByIds(DBKey dbKey, IEnumerable<long> ids)
        {
            // Shadow rows whose Id is in ids.
            return _materialStyleRepository.GetList(dbKey, m => m.IsShadow && m.Id.In(ids));
        }

        /// <summary>
        /// 本类型待上传的素材
        /// </summary>
        public virtual IEnumerable<IMaterialStyleEntity> GetUploadMaterialCount(DBKey dbKey)
        {
            // Upload candidates limited to this class's MaterialType.
            return _materialStyleRepository.GetUploadMaterialCount<MaterialStyleEntity>(dbKey, new[] { MaterialType }, null);
        }

        public virtual bool CheckHasUploadMaterials(DBKey dbKey)
        {
            // Check limited to this class's MaterialType.
            return _materialStyleRepository.CheckHasUploadMaterials<MaterialStyleEntity>(dbKey, MaterialType, null);
        }

        /// <summary>
        /// 根据uuid获取数据
        /// </summary>
        /// <param name="dbKey"></param>
        /// <param name="uuids"></param>
        /// <returns></returns>
        public virtual IEnumerable<IMaterialEntity> GetListByUUIDs(DBKey dbKey, IEnumerable<string> uuids)
        {
            // The filter is on UUID alone, with no MaterialType or IsShadow condition.
            return _materialStyleRepository.GetList(dbKey, m => uuids.Contains(m.UUID));
        }

        public virtual bool DeleteMaterialStyleList(DBKey dbKey, IEnumerable<string> uuids)
        {
            // Pass-through; the repository decides the result.
            return _materialStyleRepository.DeleteMaterialStyleList(dbKey, uuids);
        }
        #endregion
    }
}
