/*
 * Business logic for one material entity type TEntity, built on BaseBusiness and sharing its
 * repository. Most members forward to the repository with TEntity or a caller-chosen type. The
 * virtual members, which subclasses can override, act on rows found by UUID or Id. The delete and
 * restore operations load the rows, split them by their online Tag into rows to remove outright
 * and rows to re-tag, delete the first group, and then write back only the Tag column of the
 * second.
 */
using System.Collections.Generic;
using System.Linq;
using System.Data.SQLite;

using Melrorix.Framework;
using Melrorix.Framework.Database;
using RENNOTIA.Bll.Interfaces;
using RENNOTIA.DalSqlite.Interfaces;
using RENNOTIA.Model;
using RENNOTIA.Model.Entity;
using RENNOTIA.Model.MelrorixEnum;
using RENNOTIA.Common;
using System.Collections;
using System.Linq.Expressions;
using Melrorix.Language;


namespace RENNOTIA.Bll.Implements
{
    /// <summary>
    /// 业务基类
    /// </summary>
    public class MaterialBaseBusiness<TEntity> : BaseBusiness
        where TEntity : class, IMaterialEntity
    {
        private ILogService _log;
        private IMaterialBaseRepository _repository;

        public List<string> MaterialIndexList { get; set; }

        /// <summary>
        /// The same repository instance goes to the base class, so the inherited GetList, Count,
        /// InsertList and Update calls work on the same store as the members here.
        /// </summary>
        public MaterialBaseBusiness(ILogService log, IMaterialBaseRepository repository)
            : base(repository)
        {
            this._log = log;
            this._repository = repository;
        }

        /// <summary>
        /// 根据ids获取uuids
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="dbKey"></param>
        /// <param name="ids"></param>
        /// <param name="isShadow"></param>
        /// <returns></returns>
        public IEnumerable<string> GetUUIDsByIds<T>(DBKey dbKey, IEnumerable<long> ids, bool isShadow)
            where T : class, IIsShadowEntity
        {
            // isShadow is passed through unchanged, and the shadow filtering is done by the
            // repository for type T.
            return _repository.GetUUIDsByIds<T>(dbKey, ids, isShadow);
        }

        /// <summary>
        /// 获取PlanUUIDs根据uuids
        /// 必然存在计划uuid
        /// </summary>
        /// <param name="dbKey"></param>
        /// <param name="uuids"></param>
        /// <returns></returns>
        public IEnumerable<string> GetPlanUUIDsByUUIDs<T>(Model.DBKey dbKey, IEnumerable<string> uuids)
            where T : class, IPlanGroupMaterialEntity
        {
            return _repository.GetPlanUUIDsByUUIDs<T>(dbKey, uuids);
        }

        /// <summary>
        /// 根据id获取tag
        /// 对应SDS3的isExist
        /// </summary>
        /// <param name="dbKey"></param>
        /// <param name="id"></param>
        /// <returns></returns>
        public OnlineType? GetTagById(DBKey dbKey, long id)
        {
            // The entity type is the class's TEntity, not a method type argument, and the result
            // is nullable.
            return _repository.GetTagById<TEntity>(dbKey, id);
        }

        /// <summary>
        /// 检测是否存在已上传的素材
        /// </summary>
        /// <typeparam name="T">扩展类型</typeparam>
        /// <param name="dbKey"></param>
        /// <param name="materialType">创意或关键词</param>
        /// <param name="deviceType">设备类型</param>
        /// <returns></returns>
        public bool CheckHasUploadMaterials<T>(Model.DBKey dbKey, Model.MelrorixEnum.MaterialType materialType, Model.MelrorixEnum.DeviceType? deviceType)
            where T : class, IMaterialStyleEntity
        {
            return _repository.CheckHasUploadMaterials<T>(dbKey, materialType, deviceType);
        }

        /// <summary>
        /// [回滚数据表]删除表中所有数据
        /// </summary>
        /// <param name="dbKey"></param>
        /// <returns></returns>
        public virtual int DropTable(DBKey dbKey)
        {
            // Always clears MaterialStyleGrp and MaterialStyleEntity, whatever TEntity is, with
            // the group table first. Only the second call's count is returned.
            _repository.DropTable<MaterialStyleGrp>(dbKey);
            return _repository.DropTable<MaterialStyleEntity>(dbKey);
        }

        /// <summary>
        /// [重传]删除表中所有数据(id重置为0从0开始)
        /// (部分)主键为滚动主键为0时使用
        /// </summary>
        /// <param name="dbKey"></param>
        /// <returns></returns>
        public virtual int Delete(DBKey dbKey)
        {
            // Same order as DropTable. The first count is discarded, and the returned value comes
            // from MaterialStyleEntity alone.
            _repository.Delete<MaterialStyleGrp>(dbKey);
            return _repository.Delete<MaterialStyleEntity>(dbKey);
        }

        #region IMaterialBusiness 通用实现（子类可重写）
        public virtual IEnumerable<IMaterialEntity> GetListByUUIDs(DBKey dbKey, IEnumerable<string> uuids)
        {
            // Cast to the interface always succeeds because TEntity implements IMaterialEntity.
            return _repository.GetList<TEntity>(dbKey, m => m.UUID.In(uuids)).Cast<IMaterialEntity>();
        }

        public virtual IEnumerable<IMaterialEntity> GetListByIds(DBKey dbKey, IEnumerable<long> ids)
        {
            return _repository.GetList<TEntity>(dbKey, m => m.Id.In(ids)).Cast<IMaterialEntity>();
        }

        public virtual int DeleteByIds(DBKey dbKey, IEnumerable<long> ids)
        {
            // Returns the count reported by the repository's Delete.
            return _repository.Delete<TEntity>(dbKey, m => m.Id.In(ids));
        }

        /// <summary>
        /// 素材所属的计划uuids（去重）
        /// </summary>
        public virtual IEnumerable<string> GetPlanUUIDsByUUIDs(DBKey dbKey, IEnumerable<string> uuids)
        {
            // Rows that do not implement IPlanGroupMaterialEntity are skipped. For example, rows
            // with plan uuids A, A and B give [A, B], materialized by ToList.
            return GetListByUUIDs(dbKey, uuids).OfType<IPlanGroupMaterialEntity>().Select(m => m.Planuuid).Distinct().ToList();
        }

        public virtual bool IsHaveTag(DBKey dbKey, OnlineType tag, IEnumerable<string> uuids)
        {
            return _repository.IsHaveTag<TEntity>(dbKey, tag, uuids);
        }

        /// <summary>
        /// 选中素材的LocalState集合
        /// </summary>
        public virtual HashSet<int> IsHaveOtherLocalState(DBKey dBKey, IEnumerable<string> uuids)
        {
            // The set drops repeats, so states 0, 0 and 3 give {0, 3}.
            return new HashSet<int>(GetListByUUIDs(dBKey, uuids).Select(m => (int)m.LocalState));
        }

        /// <summary>
        /// 存在LocalState大于errorCode的素材时为真
        /// </summary>
        public virtual bool IsHaveOtherLocalState(DBKey dBKey, ErrorCode errorCode)
        {
            // The comparison uses the numeric order of the enum values, and any matching row makes
            // this true.
            return _repository.Count<TEntity>(dBKey, m => m.LocalState > errorCode) > 0;
        }

        /// <summary>
        /// 已上线(None/Update)的标记为删除待上传；本地新增(Add/BackUp)的直接删除。有物理删除时返回真
        /// </summary>
        public virtual bool DeleteVirtualByUUIDs(DBKey dbKey, IEnumerable<string> uuids, ref List<string>[] effectPlans)
        {
            var list = new List<TEntity>();
            var delIds = new List<string>();
            // The foreach casts each item to TEntity explicitly, so an override of GetListByUUIDs
            // that returns another type throws here.
            foreach (TEntity entity in GetListByUUIDs(dbKey, uuids))
            {
                // A row already tagged Delete, or carrying any other tag, is left untouched. For
                // example, rows tagged None and Add become one Delete update and one physical
                // removal, and the method returns true.
                switch (entity.Tag)
                {
                    case OnlineType.None:
                    case OnlineType.Update:
                        entity.Tag = OnlineType.Delete;
                        list.Add(entity);
                        break;
                    case OnlineType.BackUp:
                    case OnlineType.Add:
                        delIds.Add(entity.UUID);
                        break;
                }
            }
            if (delIds.Any())
            {
                _repository.Delete<TEntity>(dbKey, m => m.UUID.In(delIds));
            }
            if (list.Any())
            {
                // Only the Tag column is written, so the rest of each row keeps its stored values.
                _repository.UpdateList<TEntity>(dbKey, list, m => new { m.Tag });
            }
            // False when nothing was physically removed, even if some rows were re-tagged.
            return delIds.Any();
        }

        /// <summary>
        /// 已上线后修改或删除的(Update/Delete)恢复为None；本地新增(Add/BackUp)的直接删除。有物理删除时返回真
        /// </summary>
        public virtual bool RestoreByUUIDs(DBKey dbKey, IEnumerable<string> uuids, ref List<string>[] effectPlans)
        {
            var list = new List<TEntity>();
            var delIds = new List<string>();
            foreach (TEntity entity in GetListByUUIDs(dbKey, uuids))
            {
                // Update and Delete both go back to None. Rows already tagged None are left as
                // they are.
                if (entity.Tag == OnlineType.Update || entity.Tag == OnlineType.Delete)
                {
                    entity.Tag = OnlineType.None;
                    list.Add(entity);
                }
                else if (entity.Tag == OnlineType.Add || entity.Tag == OnlineType.BackUp)
                {
                    delIds.Add(entity.UUID);
                }
            }
            if (delIds.Any())
            {
                // Removal happens before the re-tag update, the same order as in
                // DeleteVirtualByUUIDs.
                _repository.Delete<TEntity>(dbKey, m => m.UUID.In(delIds));
            }
            if (list.Any())
            {
                _repository.UpdateList<TEntity>(dbKey, list, m => new { m.Tag });
            }
            return delIds.Any();
        }

        /// <summary>
        /// 待上传的影子素材：本表不存影子行（创意、附加创意的影子在各自的影子表里，由影子业务上传），所以为空
        /// </summary>
        public virtual IEnumerable<string> GetUploadShadowMaterialuuids(DBKey dbKey, IEnumerable<string> planuuids, IEnumerable<string> groupuuids)
        {
            // A new empty list is returned on every call, whatever the arguments.
            return new List<string>();
        }
        #endregion
    }
}
