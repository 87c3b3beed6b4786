using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using RENNOTIA.Model.Entity;
using RENNOTIA.Model;
using Plan = RENNOTIA.Model.Entity.PlanEntity;

namespace RENNOTIA.DalSqlite.Interfaces
{
    /// <summary>
    /// Generic entity repository. Every member takes the DBKey of the database it works on, and
    /// filters are written as expressions.
    /// </summary>
    public interface IBaseRepository
    {
        /// <summary>
        /// 数量
        /// </summary>
        /// <param name="predicate"></param>
        /// <returns></returns>
        long Count<TEntity>(DBKey dbKey, Expression<Func<TEntity, Nullable<bool>>> predicate = null) where TEntity : class;
        /// <summary>
        /// 按条件删除
        /// </summary>
        /// <param name="predicate"></param>
        /// <returns></returns>
        int Delete<TEntity>(DBKey dbKey, Expression<Func<TEntity, Nullable<bool>>> predicate = null) where TEntity : class;
        /// <summary>
        /// 删除列表-JoinType=string，IsContainConfirmStatus=true的数据
        /// </summary>
        /// <param name="list">列表</param>
        /// <returns></returns>
        int DeleteList<TEntity>(DBKey dbKey, IEnumerable<TEntity> list) where TEntity : class, IEntity;
        /// <summary>
        /// 删除一个数据
        /// </summary>
        /// <typeparam name="TEntity"></typeparam>
        /// <param name="entity"></param>
        /// <returns></returns>
        int Delete<TEntity>(DBKey dbKey, TEntity entity) where TEntity : class, IEntity;
        /// <summary>
        /// 查询列表
        /// </summary>
        /// <param name="predicate"></param>
        /// <param name="partialKeys">指定获取列</param>
        /// <param name="orderField"></param>
        /// <returns></returns>
        IEnumerable<TEntity> GetList<TEntity>(DBKey dbKey, Expression<Func<TEntity, Nullable<bool>>> predicate = null,
            Expression<Func<TEntity, object>> orderField = null,
            Expression<Func<TEntity, object>> partialColumns = null) where TEntity : class;

        /// <summary>
        /// 查询列表
        /// </summary>
        /// <typeparam name="TEntity"></typeparam>
        /// <param name="whereSql"></param>
        /// <param name="inUUIDs">in条件，如果没有需要设为null</param>
        /// <param name="orderSql"></param>
        /// <param name="startIndex"></param>
        /// <param name="pageSize"></param>
        /// <param name="partialColumns">查询的列</param>
        /// <returns></returns>
        IEnumerable<TEntity> GetList<TEntity>(DBKey dbKey, string whereSql, IEnumerable<string> inUUIDs, string orderSql, int startIndex = 0, int pageSize = 0, string[] partialColumns = null) where TEntity : class, IEntity;

        /// <summary>
        /// 查询单条数据
        /// </summary>
        /// <param name="predicate"></param>
        /// <returns></returns>
        TEntity GetSingle<TEntity>(DBKey dbKey, Expression<Func<TEntity, Nullable<bool>>> predicate = null) where TEntity : class;
        /// <summary>
        /// 插入列表状态=isAdded
        /// </summary>
        /// <param name="list">列表</param>
        /// <returns></returns>
        long InsertList<TEntity>(DBKey dbKey, IEnumerable<TEntity> list) where TEntity : class, IEntity;
        /// <summary>
        /// 插入数据
        /// </summary>
        /// <typeparam name="TEntity"></typeparam>
        /// <param name="entity"></param>
        /// <returns></returns>
        int Insert<TEntity>(DBKey dbKey, TEntity entity) where TEntity : class, IEntity;
        /// <summary>
        /// 修改数据
        /// </summary>
        /// <typeparam name="TEntity"></typeparam>
        /// <param name="entities">实体列表</param>
        /// <param name="expression">要修改的字段，不设置的话是修改所有</param>
        /// <returns></returns>
        int UpdateList<TEntity>(DBKey dbKey, IEnumerable<TEntity> entities, Expression<Func<TEntity, object>> expression = null) where TEntity : class;
        /// <summary>
        /// 修改适用数据
        /// </summary>
        /// <typeparam name="entity"></typeparam>
        /// <param name="entity"></param>
        /// <returns></returns>
        int Update<TEntity>(DBKey dbKey, TEntity entity) where TEntity : class;
        /// <summary>
        /// 上传后更新化计划的planid和status
        /// </summary>
        /// <param name="key"></param>
        /// <param name="plan"></param>
        /// <returns></returns>
        int UploadPlanUUids(DBKey dbKey, Plan plan);

        /// <summary>
        /// 上传后更新化计划的groupid和status
        /// </summary>
        /// <param name="key"></param>
        /// <param name="list"></param>
        /// <returns></returns>
        int UploadGroupIDs(DBKey dbKey, IEnumerable<RENNOTIA.Model.Entity.Group> list);

        /// <summary>
        /// 同步计数缓存
        /// </summary>
        /// <param name="dbKey"></param>
        /// <param name="grpuuids">空则表示全部计算缓存</param>
        void UpdateLocalStateCount(DBKey dbKey, IEnumerable<string> grpuuids);
        /// <summary>
        /// Recomputes tag counts for the listed ad groups.
        /// </summary>
        void UpdateTagCount(DBKey dbKey, IEnumerable<string> grpuuids);
        /// <summary>
        /// Writes counts that the caller has already computed, keyed by ad group uuid.
        /// </summary>
        void UpdateTagCount(DBKey key, Dictionary<string, int> groupTagCount);
        /// <summary>
        /// Writes local-state counts that the caller has already computed, keyed by ad group uuid.
        /// </summary>
        void UpdateLocalStateCount(DBKey key, Dictionary<string, int> groupLocalStateCount);

        /// <summary>
        /// Runs sqlstring and reads only the column named columnName from each row.
        /// </summary>
        List<string> GetCustomQueryByColumnName(DBKey key, string sqlstring,string columnName);
        /// <summary>
        /// Returns a set, so repeated state values in the result appear once.
        /// </summary>
        HashSet<int> GetCustomQueryLocalState(DBKey dBKey, string sql);

        /// <summary>
        /// 执行SQL
        /// </summary>
        /// <param name="key"></param>
        /// <param name="sqlString"></param>
        void ExecuteNonQuery(DBKey key, string sqlString);
        /// <summary>
        /// 查询第一列第一个单元格的数据
        /// </summary>
        /// <param name="key"></param>
        /// <param name="queryString"></param>
        /// <returns></returns>
        object ExecuteScalarCustom(DBKey key, string queryString);

        /// <summary>
        /// 由id返回uuids
        /// </summary>
        /// <typeparam name="TEntity"></typeparam>
        /// <param name="dbKey"></param>
        /// <param name="ids"></param>
        /// <returns></returns>
        IEnumerable<string> GetUUIDsByIds<TEntity>(DBKey dbKey, IEnumerable<long> ids) where TEntity : class, IMaterialEntity;

        /// <summary>
        /// 删除表中所有数据
        /// </summary>
        int DropTable<TEntity>(DBKey dbKey) where TEntity : class;

        /// <summary>
        /// 长id到uuid的映射
        /// </summary>
        Dictionary<long, string> GetDicIdUUID<TEntity>(DBKey dbKey) where TEntity : class, IMaterialEntity;

        /// <summary>
        /// 按条件查询uuid列表，inUUIDs为null时不按uuid筛选
        /// </summary>
        IEnumerable<string> GetUUIDList<TEntity>(DBKey dbKey, string whereSql, IEnumerable<string> inUUIDs, string orderSql) where TEntity : class, IEntity;
    }
}
