using System;
using System.Collections.Generic;
using System.Linq.Expressions;

using RENNOTIA.Bll.Interfaces;
using RENNOTIA.DalSqlite.Interfaces;
using RENNOTIA.Model.Entity;
using RENNOTIA.Model.MelrorixEnum;
using RENNOTIA.Common;
using RENNOTIA.Model;


namespace RENNOTIA.Bll.Implements
{
    /// <summary>
    /// 业务基类
    /// </summary>
    public class BaseBusiness : IBaseBusiness
    {
        /// <summary>
        /// The only data source for the generic operations below; every method is a thin
        /// pass-through with no logging or checks of its own.
        /// </summary>
        private IBaseRepository _baseRepository;

        public BaseBusiness(IBaseRepository baseRepository)
        {
            this._baseRepository = baseRepository;
        }

        /// <summary>
        /// [无日志] 获取单个实体
        /// </summary>
        /// <typeparam name="TEntity">泛型约束(类)</typeparam>
        /// <param name="dbKey"></param>
        /// <param name="predicate">表达式</param>
        /// <returns></returns>
        public TEntity GetSingle<TEntity>(DBKey dbKey, Expression<Func<TEntity, bool?>> predicate = null) where TEntity : class
        {
            // A null predicate is forwarded as is, leaving the repository to decide which row
            // comes back.
            return _baseRepository.GetSingle<TEntity>(dbKey, predicate);
        }

        /// <summary>
        /// [无日志] 获取实体列表
        /// </summary>
        /// <typeparam name="T">泛型约束(类)</typeparam>
        /// <param name="dbKey"></param>
        /// <param name="predicate">表达式</param>
        /// <param name="field">排序(by 默认:Id)</param>
        /// <param name="columns"></param>
        /// <returns>集合类型</returns>
        public IEnumerable<T> GetList<T>(DBKey dbKey, Expression<Func<T, bool?>> predicate = null
            , Expression<Func<T, object>> field = null, Expression<Func<T, object>> columns = null)
            where T : class
        {
            // Null predicate, order field or column selector are all forwarded unchanged, so the
            // repository's defaults apply.
            return _baseRepository.GetList<T>(dbKey, predicate, field, columns);
        }

        public long Count<T>(DBKey dbKey, Expression<Func<T, bool?>> predicate = null) where T : class
        {
            return _baseRepository.Count<T>(dbKey, predicate);
        }

        /// <summary>
        /// [无日志] 插入实体列表
        /// </summary>
        /// <typeparam name="T">泛型约束(类)</typeparam>
        /// <param name="dbKey"></param>
        /// <param name="list">实体列表</param>
        /// <returns></returns>
        public long InsertList<T>(DBKey dbKey, IEnumerable<T> list) where T : class, IEntity
        {
            // The long result is whatever the repository reports for the batch; an empty list is
            // passed on without a check here.
            return _baseRepository.InsertList<T>(dbKey, list);
        }

        /// <summary>
        /// [无日志] 修改实体
        /// </summary>
        /// <typeparam name="T">泛型约束(类)</typeparam>
        /// <param name="dbKey"></param>
        /// <param name="model">实体</param>
        /// <returns></returns>
        public int Update<T>(DBKey dbKey, T model) where T : class
        {
            // The int result is the repository's count for the update; callers can test it to see
            // whether any row changed.
            return _baseRepository.Update<T>(dbKey, model);
        }
    }
}
