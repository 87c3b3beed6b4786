/*
 * Declares data access for KeyWord entities: predicate delete, batch insert and update, lookup by
 * an array of index values, and a query that lists repeat tags as ints.
 */
using RENNOTIA.Model;
using RENNOTIA.Model.Entity;
using System;
using System.Collections.Generic;
using System.Linq.Expressions;

namespace RENNOTIA.DalSqlite.Interfaces
{
    /// <summary>
    /// 关键词
    /// </summary>
    public interface IKeyWordRepository : IMaterialBaseRepository
    {
        int Delete(DBKey dbKey, Expression<Func<KeyWord, bool?>> predicate = null);
        /// <summary>
        /// Delete(dbKey, predicate) binds to the overload above because that one needs no defaults
        /// filled in, so this one runs only when ifCountStatus is given explicitly.
        /// </summary>
        int Delete(DBKey dbKey, Expression<Func<KeyWord, bool?>> predicate = null, bool ifCountStatus = true);

        /// <summary>
        /// 查询所有标签
        /// </summary>
        /// <param name="dbKey"></param>
        /// <returns></returns>
        List<int> GetAllRepeatTags(DBKey dbKey);

        IEnumerable<KeyWord> GetListByIndex(DBKey key, int[] indexs);

        long InsertList(DBKey dbKey, IEnumerable<KeyWord> list, bool ifCountStatus = true);

        /// <summary>
        /// 批量更新关键词
        /// </summary>
        /// <param name="dbKey"></param>
        /// <param name="keyWords"></param>
        /// <param name="updateColumns"></param>
        /// <returns></returns>
        int UpdateList(DBKey dbKey, IEnumerable<KeyWord> keyWords, Expression<Func<KeyWord, object>> updateColumns, bool ifCountStatus = true);
    }
}
