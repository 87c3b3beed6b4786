/*
 * Declares deletion for ShadowIdea entities, either by expression predicate or by a batch of idea
 * ids, on top of the inherited generic material queries.
 */
using RENNOTIA.Model;
using RENNOTIA.Model.Entity;
using System;
using System.Collections.Generic;
using System.Linq.Expressions;

namespace RENNOTIA.DalSqlite.Interfaces
{
    /// <summary>
    /// 影子创意
    /// </summary>
    public interface IShadowIdeaRepository : IMaterialBaseRepository
    {
        int Delete(DBKey dbKey, Expression<Func<ShadowIdea, bool?>> predicate = null);

        /// <summary>
        /// 根据shadowIdea的ideaid批量删除
        /// </summary>
        /// <param name="key"></param>
        /// <param name="ideaids"></param>
        int DeleteById(DBKey key, IEnumerable<long> ideaids);
    }
}
