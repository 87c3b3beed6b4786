/*
 * Declares data access for InputStyle entities: predicate delete and query, batch insert and
 * update, a failed-list lookup by plan uuids, and a lookup of uuids for a given OnlineType. It
 * extends IBaseRepository directly rather than IMaterialBaseRepository, so the generic material
 * queries are not part of this contract.
 */
using RENNOTIA.Model;
using RENNOTIA.Model.Entity;
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using MelrorixEnum = RENNOTIA.Model.MelrorixEnum;

namespace RENNOTIA.DalSqlite.Interfaces
{
    /// <summary>
    /// 创意样式
    /// </summary>
    public interface IInputStyleRepository : IBaseRepository
    {
        /// <summary>
        /// Returns nothing, while every other Delete declared in these repositories returns an int.
        /// </summary>
        void Delete(DBKey dbKey, Expression<Func<InputStyle, bool?>> predicate = null);

        /// <summary>
        /// 获取错误日志读取失败列表
        /// </summary>
        /// <param name="dbKey"></param>
        /// <param name="planuuids"></param>
        /// <returns></returns>
        IEnumerable<MCheckFailedModel> GetFailedList(DBKey dbKey, IEnumerable<string> planuuids);

        IEnumerable<InputStyle> GetList(DBKey dbKey, Expression<Func<InputStyle, bool?>> predicate = null, Expression<Func<InputStyle, object>> orderField = null, Expression<Func<InputStyle, object>> partialColumns = null);

        /// <summary>
        /// 返回要上传的创意样式uuid集合
        /// </summary>
        /// <param name="dbKey"></param>
        /// <param name="tag"></param>
        /// <returns></returns>
        IEnumerable<string> GetUploaduuIds(DBKey dbKey, MelrorixEnum.OnlineType tag);

        long InsertList(DBKey dbKey, IEnumerable<InputStyle> models);

        /// <param name="dbKey">数据库</param>
        /// <param name="entities">创意样式实体</param>
        /// <param name="updateColumns">需要更新的列</param>
        /// <returns></returns>
        int UpdateList(DBKey dbKey, IEnumerable<InputStyle> entities, Expression<Func<InputStyle, object>> updateColumns = null, bool ifCountStatus = true);
    }
}
