using System;
using System.Collections.Generic;
using System.Linq;
using Caliburn.Micro;
using RENNOTIA.API.Melrorix.Models.Params;
using RENNOTIA.Bll.Interfaces;
using RENNOTIA.BizConstants;
using RENNOTIA.Common;
using RENNOTIA.DalSqlite.Interfaces;
using RENNOTIA.Model;
using RENNOTIA.Model.Entity;
using RENNOTIA.Model.Model;
using RENNOTIA.Model.MelrorixEnum;
using Melrorix.Framework;
using Melrorix.Framework.Database;

namespace RENNOTIA.Bll.Implements.Base {
    public partial class MaterialStyleBaseBusiness : MaterialBaseBusiness, IMaterialStyleBusiness {

        #region Fields

        /// <summary>
        /// Level values stored on MaterialStyleGrp rows: 3 marks a group binding, 2 a plan
        /// (campaign) binding.
        /// </summary>
        private const int GroupLevel = 3;
        private const int CampaignLevel = 2;

        private readonly ILogService _log;

        private readonly IMaterialStyleRepository _materialStyleRepository;
        private readonly IMaterialStyleGrpRepository _materialStyleGrpRepository;

        #endregion

        protected MaterialType MaterialType { get; set; }
        protected DeviceType DeviceType { get; set; } = DeviceType.Pc;

        public MaterialStyleBaseBusiness(ILogService log, IMaterialStyleRepository materialStyleRepository,
            IMaterialStyleGrpRepository materialStyleGrpRepository)
            : base(log, materialStyleRepository) {
            _log = log;
            _materialStyleRepository = materialStyleRepository;
            _materialStyleGrpRepository = materialStyleGrpRepository;
        }

        public long InsertList(DBKey dbKey, IEnumerable<MaterialStyle> list, bool ifCountStatus = true) {
            return _materialStyleRepository.InsertList(dbKey, list, ifCountStatus);
        }

        public int UpdateContent<T>(DBKey dbKey, IEnumerable<T> list, UpdateCallback callback)
            where T : MaterialStyle {
            var updateList = new List<T>();
            foreach (var m in list) {
                // Capture the content before TransToContent rebuilds it, so a real change can be
                // detected and the prior value kept as the undo backup.
                var oldValue = m.Content;
                m.TransToContent();
                if (oldValue == m.Content) continue;
                // First edit since the last sync (or a NetErr row whose content column is still
                // clean): save the old content once as the backup and mark the column and row as
                // modified.
                if (m.Tag == OnlineType.Info ||
                    (m.Tag == OnlineType.NetErr && m.ContentTag == ColumnState.Info)) {
                    m.ContentBackup = oldValue;
                    m.ContentTag = ColumnState.Target;
                    m.Tag = OnlineType.NetErr;
                }
                else if (m.Content == m.ContentBackup) {
                    m.Tag = OnlineType.Info;
                }
                updateList.Add(m);
            }
            // Every item of list is written, including those whose content did not change;
            // updateList is built but not used here.
            var n = _materialStyleRepository.UpdateList(dbKey, list);
            // The callback receives the UUIDs of all rows passed in, not only the changed ones.
            callback?.Invoke(list.Select(m => m.UUID));
            return n;
        }

        public virtual int UpdateList(DBKey dbKey, IEnumerable<MaterialStyle> list, System.Linq.Expressions.Expression<Func<MaterialStyle, object>> expression = null) {
            return _materialStyleRepository.UpdateList(dbKey, list);
        }

        public virtual void UpdateBindList(DBKey dbKey, IEnumerable<string> uuids,
    IEnumerable<BinderModel> binders) {
            var list = GetListByUUIDs(dbKey, uuids);
            foreach (var m in list) {
                UpdateBindList(dbKey, (MaterialStyle)m, binders);
            }
        }

        public void UpdateBindList<T>(DBKey dbKey, T entity, IEnumerable<BinderModel> binderModels)
            where T : class, IMaterialStyleEntity {
            entity.MaterialStyleGrpList = entity.MaterialStyleGrpList ?? new List<MaterialStyleGrp>();
            var oldBinders = from n in entity.MaterialStyleGrpList.OrderBy(m => m.TargetUUID)
                    select new BinderModel
                    {
                        Level = n.Level,
                        Id = n.TargetId,
                        UUID = n.TargetUUID
                    };
            var flag = false;
            // Old binders are ordered by TargetUUID and the new ones by UUID, so equal sets
            // serialize identically regardless of input order.
            var s1 = JsonUtils.Serialize(oldBinders);
            // Different counts already prove a change, so the string comparison is skipped.
            if (oldBinders.Count() != binderModels.Count()) {
                flag = true;
            }
            else {
                var s2 = JsonUtils.Serialize(binderModels.OrderBy(m => m.UUID));
                if (!s1.Equals(s2)) {
                    flag = true;
                }
            }
            if (flag) {
                // The backup is taken only on the first change after a clean state; later edits
                // keep the original binding set so an undo restores the synced state, not an
                // intermediate one.
                if (entity.MaterialStyleGrpTag == ColumnState.Info) {
                    entity.MaterialStyleGrpBackup = s1;
                    entity.MaterialStyleGrpTag = ColumnState.Target;
                    // Only an Info row is switched to NetErr; any other state is kept as is.
                    if (entity.Tag == OnlineType.Info) {
                        entity.Tag = OnlineType.NetErr;
                    }
                    _materialStyleRepository.Update(dbKey, entity);
                }

                // All new binding rows share one timestamp and inherit the entity's current Tag.
                var createTime = DateTime.Now;
                var list = binderModels.Select(m => new MaterialStyleGrp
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
                // Bindings are replaced wholesale: existing rows for this material are deleted
                // before the new set is inserted. An empty binderModels therefore leaves the
                // material unbound.
                _materialStyleGrpRepository.Delete(dbKey, m => m.MaterialUUID == entity.UUID);
                _materialStyleGrpRepository.InsertList(dbKey, list);
            }
        }

        public virtual void RestoreBindList(DBKey dbKey, IEnumerable<string> uuids) {
            var list = GetListByUUIDs(dbKey, uuids);
            foreach (var m in list) {
                RestoreBindList(dbKey, (IMaterialStyleEntity)m);
            }
        }

        public void RestoreBindList<T>(DBKey dbKey, T entity)
            where T : class, IMaterialStyleEntity {
            // Info means no pending binding edit, so there is nothing to undo.
            if (entity.MaterialStyleGrpTag == ColumnState.Info) {
                //不需要撤销
                return;
            }
            entity.MaterialStyleGrpList = entity.MaterialStyleGrpList ?? new List<MaterialStyleGrp>();
            // Current bindings are always removed; if the backup is null or empty the material
            // ends up with no bindings.
            _materialStyleGrpRepository.Delete(dbKey, m => m.MaterialUUID == entity.UUID);
            if (entity.MaterialStyleGrpBackup != null) {
                var binderModels = JsonUtils.Deserialize<IEnumerable<BinderModel>>(entity.MaterialStyleGrpBackup);
                if (binderModels != null && binderModels.Any()) {
                    var createTime = DateTime.Now;
                    var list =
                        binderModels.Select(m => new MaterialStyleGrp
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
                    _materialStyleGrpRepository.InsertList(dbKey, list);
                }
            }

            // After restoring, the binding column is clean again and the backup is cleared so a
            // later edit can take a fresh one.
            entity.MaterialStyleGrpTag = ColumnState.Info;
            entity.MaterialStyleGrpBackup = null;
            _materialStyleRepository.Update(dbKey, entity);
        }

        public IMaterialStyleEntity GetMaterialStyleByUUID(DBKey dbKey, string uuid) {
            return _materialStyleRepository.GetSingle(dbKey, m => m.UUID == uuid);
        }

        public IEnumerable<MaterialStyleBindCount> GetBindCount(DBKey dbKey, MaterialType[] materialTypes) {
            return _materialStyleGrpRepository.GetBindCount(dbKey, materialTypes);
        }

        public virtual IEnumerable<MaterialStyleBindCount> GetBindCount(DBKey dbKey) {
            return GetBindCount(dbKey, new[] { MaterialType });
        }

        public virtual IEnumerable<MCheckFailedModel> GetFailedList(DBKey dbKey) {
            return _materialStyleRepository.GetFailedList(dbKey, MaterialType);
        }

        public virtual IEnumerable<long> GetMaterialIds(DBKey dbKey) {
            return _materialStyleRepository.GetMaterialIds<MaterialStyle>(dbKey, null, DeviceType);
        }

        public virtual IEnumerable<string> GetUploadMaterialuuids(DBKey dbkey, OnlineType tag) {
            return _materialStyleRepository.GetUploadMaterialuuids<MaterialStyle>(dbkey, tag, MaterialType);
        }

        public virtual IEnumerable<string> GetUploadShadowMaterialuuids(DBKey dbkey) {
            return _materialStyleRepository.GetUploadShadowMaterialuuids<MaterialStyle>(dbkey, MaterialType);
        }

        public virtual IEnumerable<long> GetShadowMaterialIds(DBKey dbKey) {
            return _materialStyleRepository.GetMaterialIds<MaterialStyle>(dbKey, null, DeviceType, true);
        }

        public bool IsHaveTag(DBKey dbKey, OnlineType tag, IEnumerable<string> uuids = null) {
            var result = _materialStyleRepository.IsHaveTag<MaterialStyle>(dbKey, tag, uuids);
            //素材nettag为info是，判断删除影子是否有info，有的话补充一个修改中
            if (!result && tag == OnlineType.NetErr) {
                var ids = _materialStyleRepository.GetIdsByUUIDs<MaterialStyle>(dbKey, uuids);
                return _materialStyleRepository.IsHaveDeletedShadow<MaterialStyle>(dbKey, ids);
            }
            return result;
        }

        public virtual bool IsHaveShadow(DBKey dbKey, IEnumerable<string> uuids) {
            var ids = _materialStyleRepository.GetIdsByUUIDs<MaterialStyle>(dbKey, uuids);
            return _materialStyleRepository.IsHaveShadow<MaterialStyle>(dbKey, ids);
        }

        public virtual int DeleteShadowsByIds(DBKey dbKey, IEnumerable<long> ids) {
            return _materialStyleRepository.Delete(dbKey, m => m.IsShadow && Operator.In(m.Id, ids));
        }

        public virtual int DeleteByUUIDs(DBKey dbKey, IEnumerable<string> uuids) {
            // Ids are read before the non-shadow rows are deleted, because after deletion the
            // UUIDs could no longer be resolved to ids for the shadow rows.
            var shadowIds = _materialStyleRepository.GetIdsByUUIDs<MaterialStyle>(dbKey, uuids);
            var n = _materialStyleRepository.Delete(dbKey, m => !m.IsShadow && Operator.In(m.UUID, uuids));
            // Only positive ids are kept, so the shadow delete is skipped when no saved id exists.
            shadowIds = shadowIds.Where(m => m > 0);
            if (shadowIds.Any()) {
                _materialStyleRepository.Delete(dbKey, m => m.IsShadow && Operator.In(m.Id, shadowIds));
            }
            // Binding rows are removed by material UUID whether or not any style row matched.
            _materialStyleGrpRepository.Delete(dbKey, m => Operator.In(m.MaterialUUID, uuids));
            return n;
        }

        public void DeleteGrpByGroupUuids(DBKey dbKey, IEnumerable<string> uuids) {
            _materialStyleGrpRepository.Delete(dbKey,
                m => (int)m.Level == GroupLevel && Operator.In(m.TargetUUID, uuids));
        }

        public void DeleteGrpByPlanuuid(DBKey dbKey, IEnumerable<string> uuids) {
            var groupBusi = IoC.Get<IGroupBusiness>();
            // Deleting a plan also removes bindings to its groups (level 3) as well as bindings to
            // the plan itself (level 2).
            var groupUUIDs = groupBusi.GetListByPlanUUIDs(dbKey, uuids).Select(m => m.UUID);
            // The group delete is skipped when the plans have no groups.
            if (groupUUIDs.Any()) {
                _materialStyleGrpRepository.Delete(dbKey,
                    m => (int)m.Level == GroupLevel && Operator.In(m.TargetUUID, groupUUIDs));
            }
            _materialStyleGrpRepository.Delete(dbKey,
                m => (int)m.Level == CampaignLevel && Operator.In(m.TargetUUID, uuids));
        }

        public void DeleteShadows(DBKey dbKey, IEnumerable<string> uuids) {
            _materialStyleRepository.DeleteShadows<MaterialStyle>(dbKey, uuids);
        }
    }
}
