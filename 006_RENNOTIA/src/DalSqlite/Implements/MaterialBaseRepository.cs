using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using Melrorix.Framework;
using Melrorix.Framework.Database;
using RENNOTIA.DalSqlite.Data;
using RENNOTIA.DalSqlite.Interfaces;
using RENNOTIA.Model;
using RENNOTIA.Model.Entity;
using MelrorixEnum = RENNOTIA.Model.MelrorixEnum;

namespace RENNOTIA.DalSqlite.Implements
{
    /// <summary>
    /// 物料基类：按计划、推广组、标签、设备和影子状态查询物料
    /// </summary>
    public class MaterialBaseRepository : BaseRepository, IMaterialBaseRepository
    {
        public MaterialBaseRepository(ILogService log)
            : base(log)
        {
        }

        /// <summary>
        /// 在一个上下文中执行查询，异常记录后抛出，上下文总会关闭
        /// </summary>
        private TResult Run<TResult>(DBKey dbKey, Func<IDbContext, TResult> action)
        {
            var context = DBKeyHelper.GetDbContext(dbKey);
            try
            {
                return action(context);
            }
            catch (Exception ex)
            {
                OnException(ex);
                throw;
            }
            finally
            {
                context.Close();
            }
        }

        private static string DeviceWhere(MelrorixEnum.DeviceType? deviceType)
        {
            return deviceType.HasValue ? "DeviceType=" + (int)deviceType.Value : null;
        }

        private static string MaterialTypeWhere(IEnumerable<MelrorixEnum.MaterialType> materialTypes)
        {
            return "MaterialType in (" + string.Join(",", materialTypes.Select(m => (int)m)) + ")";
        }

        public IEnumerable<long> GetMaterialIds<TEntity>(DBKey dbKey, Expression<Func<TEntity, bool?>> predicate = null, MelrorixEnum.DeviceType? deviceType = null, bool? isShadow = null)
            where TEntity : class, IMaterialEntity
        {
            return Run(dbKey, db => db.From<TEntity>()
                                      .Where(predicate, predicate != null)
                                      .Where(DeviceWhere(deviceType), deviceType.HasValue)
                                      .Where("IsShadow=" + (isShadow == true ? 1 : 0), isShadow.HasValue)
                                      .Select(m => m.Id).ToList());
        }

        public IEnumerable<string> GetUploadMaterialuuids<TEntity>(DBKey dbKey, IEnumerable<string> planuuids, IEnumerable<string> groupuuids, MelrorixEnum.OnlineType tag, MelrorixEnum.DeviceType? deviceType = null)
            where TEntity : class, IMaterialEntity, IPlanGroupMaterialEntity
        {
            return Run(dbKey, db => db.From<TEntity>()
                                      .Where(m => m.Tag == tag)
                                      .Where(m => m.Planuuid.In(planuuids), planuuids != null)
                                      .Where(m => m.Groupuuid.In(groupuuids), groupuuids != null)
                                      .Where(DeviceWhere(deviceType), deviceType.HasValue)
                                      .Select(m => m.UUID).ToList());
        }

        public IEnumerable<string> GetUploadShadowMaterialuuids<TEntity>(DBKey dbKey, IEnumerable<string> planuuids, IEnumerable<string> groupuuids, MelrorixEnum.DeviceType? deviceType = null)
            where TEntity : class, IIsShadowEntity, IMaterialEntity, IPlanGroupMaterialEntity
        {
            return Run(dbKey, db => db.From<TEntity>()
                                      .Where(m => m.IsShadow == true)
                                      .Where(m => m.Planuuid.In(planuuids), planuuids != null)
                                      .Where(m => m.Groupuuid.In(groupuuids), groupuuids != null)
                                      .Where(DeviceWhere(deviceType), deviceType.HasValue)
                                      .Select(m => m.UUID).ToList());
        }

        public IEnumerable<TEntity> GetUploadMaterialBatch<TEntity, TResult>(DBKey dbKey, IEnumerable<string> planuuids, IEnumerable<string> groupuuids, MelrorixEnum.OnlineType tag, int batchCount, Action<IEnumerable<TEntity>> batchEntityCallback, Expression<Func<TEntity, TResult>> columns = null)
            where TEntity : class, IMaterialEntity, IPlanGroupMaterialEntity
        {
            return Run(dbKey, db => GetList(batchCount, batchEntityCallback,
                                            db.From<TEntity>()
                                              .Where(m => m.Tag == tag)
                                              .Where(m => m.Planuuid.In(planuuids), planuuids != null)
                                              .Where(m => m.Groupuuid.In(groupuuids), groupuuids != null)));
        }

        public IEnumerable<string> GetDistinctGroupUuids<TEntity>(DBKey dbKey, Expression<Func<TEntity, bool?>> predicate = null)
            where TEntity : class, IMaterialEntity, IPlanGroupMaterialEntity
        {
            return Run(dbKey, db => db.From<TEntity>().Where(predicate, predicate != null).Distinct().Select(m => m.Groupuuid).ToList());
        }

        public IEnumerable<MCheckFailedModel> GetFailedList<TEntity>(DBKey dbKey, IEnumerable<string> planuuids, MelrorixEnum.DeviceType? deviceType = null)
            where TEntity : class, IMaterialEntity
        {
            // 本地状态与标签都非0的物料视为校验失败
            var list = Run(dbKey, db => db.From<TEntity>()
                                          .Where(m => m.LocalState != 0 && m.Tag != 0)
                                          .Where(m => ((IPlanGroupMaterialEntity)m).Planuuid.In(planuuids), planuuids != null)
                                          .Where(DeviceWhere(deviceType), deviceType.HasValue)
                                          .Select().ToList());
            return ToFailedList(list);
        }

        public IEnumerable<MCheckFailedModel> GetFailedList<TEntity>(DBKey dbKey, MelrorixEnum.MaterialType materialType, MelrorixEnum.DeviceType? deviceType)
            where TEntity : class, IMaterialEntity
        {
            var list = Run(dbKey, db => db.From<TEntity>()
                                          .Where(m => m.LocalState != 0 && m.Tag != 0)
                                          .Where(MaterialTypeWhere(new[] { materialType }))
                                          .Where(DeviceWhere(deviceType), deviceType.HasValue)
                                          .Select().ToList());
            return ToFailedList(list);
        }

        private static IEnumerable<MCheckFailedModel> ToFailedList<TEntity>(IEnumerable<TEntity> list)
            where TEntity : class, IMaterialEntity
        {
            return list.Select(m => new MCheckFailedModel { type = typeof(TEntity).Name, name = m.UUID, Failcode = (int)m.LocalState }).ToList();
        }

        public void DeleteByCpcPlanuuid<TEntity>(DBKey dbKey, IEnumerable<string> planuuids, MelrorixEnum.DeviceType? deviceType = null)
            where TEntity : BaseEntity, IMaterialEntity, IPlanGroupMaterialEntity
        {
            Run(dbKey, db => db.From<TEntity>()
                               .Where(m => m.Planuuid.In(planuuids))
                               .Where(DeviceWhere(deviceType), deviceType.HasValue)
                               .Delete());
        }

        public IEnumerable<TEntity> GetUploadMaterialCount<TEntity>(DBKey dbKey, IEnumerable<string> planuuids, IEnumerable<string> notInGroupUuids, MelrorixEnum.DeviceType? deviceType = null)
            where TEntity : class, IPlanGroupMaterialEntity
        {
            // 待上传(标签非0)的物料
            return Run(dbKey, db => db.From<TEntity>()
                                      .Where("Tag<>0")
                                      .Where(m => m.Planuuid.In(planuuids), planuuids != null)
                                      .Where(m => m.Groupuuid.NotIn(notInGroupUuids), notInGroupUuids != null && notInGroupUuids.Any())
                                      .Where(DeviceWhere(deviceType), deviceType.HasValue)
                                      .Select().ToList());
        }

        public bool IsHaveTag<T>(DBKey dbKey, MelrorixEnum.OnlineType tag, IEnumerable<string> uuids = null)
            where T : class, IMaterialEntity
        {
            return Run(dbKey, db => db.From<T>()
                                      .Where(m => m.Tag == tag)
                                      .Where(m => m.UUID.In(uuids), uuids != null && uuids.Any())
                                      .Count()) > 0;
        }

        public bool IsHaveShadow<T>(DBKey dbKey, IEnumerable<long> ids)
            where T : class, IIsShadowEntity
        {
            return Run(dbKey, db => db.From<T>().Where(m => m.IsShadow == true && m.Id.In(ids)).Count()) > 0;
        }

        public IEnumerable<long> GetIdsByUUIDs<TEntity>(DBKey dbKey, IEnumerable<string> uuids)
            where TEntity : class, IMaterialEntity
        {
            return Run(dbKey, db => db.From<TEntity>().Where(m => m.UUID.In(uuids)).Select(m => m.Id).ToList());
        }

        public void DeleteShadows<TEntity>(DBKey dbKey, IEnumerable<string> uuids)
            where TEntity : BaseEntity, IIsShadowEntity
        {
            Run(dbKey, db => db.From<TEntity>().Where(m => m.IsShadow == true && m.UUID.In(uuids)).Delete());
        }

        public IEnumerable<string> GetUUIDsByIds<TEntity>(DBKey dbKey, IEnumerable<long> ids, bool isShadow)
            where TEntity : class, IIsShadowEntity
        {
            return Run(dbKey, db => db.From<TEntity>().Where(m => m.IsShadow == isShadow && m.Id.In(ids)).Select(m => m.UUID).ToList());
        }

        public IEnumerable<TEntity> GetUploadMaterialCount<TEntity>(DBKey dbKey, MelrorixEnum.MaterialType[] materialTypes, MelrorixEnum.DeviceType? deviceType)
            where TEntity : class, IMaterialStyleEntity
        {
            return Run(dbKey, db => db.From<TEntity>()
                                      .Where("Tag<>0")
                                      .Where(MaterialTypeWhere(materialTypes))
                                      .Where(DeviceWhere(deviceType), deviceType.HasValue)
                                      .Select().ToList());
        }

        public IEnumerable<string> GetUploadMaterialuuids<TEntity>(DBKey dbKey, MelrorixEnum.OnlineType tag, MelrorixEnum.MaterialType materialType, MelrorixEnum.DeviceType? deviceType)
            where TEntity : class, IMaterialStyleEntity
        {
            return Run(dbKey, db => db.From<TEntity>()
                                      .Where(m => m.Tag == tag)
                                      .Where(MaterialTypeWhere(new[] { materialType }))
                                      .Where(DeviceWhere(deviceType), deviceType.HasValue)
                                      .Select(m => m.UUID).ToList());
        }

        public IEnumerable<string> GetUploadShadowMaterialuuids<TEntity>(DBKey dbKey, MelrorixEnum.MaterialType materialType, MelrorixEnum.DeviceType? deviceType)
            where TEntity : class, IMaterialStyleEntity
        {
            return Run(dbKey, db => db.From<TEntity>()
                                      .Where(m => m.IsShadow == true)
                                      .Where(MaterialTypeWhere(new[] { materialType }))
                                      .Where(DeviceWhere(deviceType), deviceType.HasValue)
                                      .Select(m => m.UUID).ToList());
        }

        public bool CheckHasUploadMaterials<TEntity>(DBKey dbKey, IEnumerable<string> planuuids, IEnumerable<string> notInGroupUuids, MelrorixEnum.DeviceType? deviceType = null)
            where TEntity : class, IPlanGroupMaterialEntity
        {
            return GetUploadMaterialCount<TEntity>(dbKey, planuuids, notInGroupUuids, deviceType).Any();
        }

        public bool CheckHasUploadMaterials<TEntity>(DBKey dbKey, MelrorixEnum.MaterialType materialType, MelrorixEnum.DeviceType? deviceType)
            where TEntity : class, IMaterialStyleEntity
        {
            return GetUploadMaterialCount<TEntity>(dbKey, new[] { materialType }, deviceType).Any();
        }

        public bool IsHaveShadowTag<T>(DBKey dbKey, MelrorixEnum.OnlineType tag, IEnumerable<string> uuids = null)
            where T : class, IIsShadowEntity
        {
            return Run(dbKey, db => db.From<T>()
                                      .Where(m => m.IsShadow == true && m.Tag == tag)
                                      .Where(m => m.UUID.In(uuids), uuids != null && uuids.Any())
                                      .Count()) > 0;
        }

        public IEnumerable<string> GetPlanUUIDsByUUIDs<TEntity>(DBKey dbKey, IEnumerable<string> uuids)
            where TEntity : class, IPlanGroupMaterialEntity
        {
            return Run(dbKey, db => db.From<TEntity>().Where(m => m.UUID.In(uuids)).Distinct().Select(m => m.Planuuid).ToList());
        }

        public MelrorixEnum.OnlineType? GetTagById<TEntity>(DBKey dbKey, long id)
            where TEntity : class, IMaterialEntity
        {
            return Run(dbKey, db => db.From<TEntity>().Where(m => m.Id == id).Select(m => m.Tag).Cast<MelrorixEnum.OnlineType?>().FirstOrDefault());
        }

        public bool IsHaveDeletedShadow<T>(DBKey dbKey, IEnumerable<long> ids)
            where T : class, IIsShadowEntity
        {
            return Run(dbKey, db => db.From<T>()
                                      .Where(m => m.IsShadow == true && m.Tag == MelrorixEnum.OnlineType.Delete && m.Id.In(ids))
                                      .Count()) > 0;
        }
    }
}
