/*
 * Declares bulk insert and delete for ExtraShadowIdea entities on top of the inherited material
 * queries. Rows are removed either by an expression predicate or by a sequence of ids.
 */
using RENNOTIA.Model;
using RENNOTIA.Model.Entity;
using System;
using System.Collections.Generic;
using System.Linq.Expressions;

namespace RENNOTIA.DalSqlite.Interfaces
{
    /// <summary>
    /// 物料-扩展创意
    /// </summary>
    public interface IExtraShadowIdeaRepository : IMaterialBaseRepository
    {
        long InsertList(DBKey dbKey, IEnumerable<ExtraShadowIdea> models);
        int Delete(DBKey dbKey, Expression<Func<ExtraShadowIdea, bool?>> predicate = null);
        /// <summary>
        /// 根据id集合删除
        /// </summary>
        /// <param name="dbKey"></param>
        /// <param name="exShadowIdeaIds"></param>
        /// <returns></returns>
        int DeleteById(DBKey dbKey, IEnumerable<long> exShadowIdeaIds);
    }
}
