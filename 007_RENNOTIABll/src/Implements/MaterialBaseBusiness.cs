using System.Collections.Generic;
using System.Data.SQLite;

using Melrorix.Framework;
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
        /// <summary>
        /// The same repository also serves as the base repository, so generic reads and writes
        /// share one data source with these material queries.
        /// </summary>
        private ILogService _log;
        private IMaterialBaseRepository _repository;

        public List<string> MaterialIndexList { get; set; }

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
            // Looks up the tag on the table of this class's TEntity, not on a caller-chosen type.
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
            // A null device type is passed through unchanged to the repository.
            return _repository.CheckHasUploadMaterials<T>(dbKey, materialType, deviceType);
        }

        /// <summary>
        /// [回滚数据表]删除表中所有数据
        /// </summary>
        /// <param name="dbKey"></param>
        /// <returns></returns>
        public virtual int DropTable(DBKey dbKey)
        {
            // The group table is cleared before the style table; only the style table's count is
            // returned, so the group count is dropped.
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
            // Same order and return rule as DropTable: groups first, and the caller sees only the
            // style row count.
            _repository.Delete<MaterialStyleGrp>(dbKey);
            return _repository.Delete<MaterialStyleEntity>(dbKey);
        }
    }
}
