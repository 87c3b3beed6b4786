/*
 * Declares bulk data access for Idea entities: predicate delete, batch insert and update, and two
 * UpdateShadowStatus forms that take either idea ids or Idea entities.
 */
using RENNOTIA.Model;
using RENNOTIA.Model.Entity;
using System;
using System.Collections.Generic;
using System.Linq.Expressions;

namespace RENNOTIA.DalSqlite.Interfaces
{
    /// <summary>
    /// 物料-创意
    /// </summary>
    public interface IIdeaRepository : IMaterialBaseRepository
    {
        int Delete(DBKey dbKey, Expression<Func<Idea, bool?>> predicate = null);
        /// <summary>
        /// A call that passes only dbKey and a predicate binds to the two-parameter overload above,
        /// because C# prefers the candidate that needs no default values filled in. This overload
        /// is reached only when ifCountStatus is passed explicitly.
        /// </summary>
        int Delete(DBKey dbKey, Expression<Func<Idea, bool?>> predicate = null, bool ifCountStatus = true);
        long InsertList(DBKey dbKey, IEnumerable<Idea> list, bool ifCountStatus = true);
        int UpdateList(DBKey dbKey, IEnumerable<Idea> entities, Expression<Func<Idea, object>> updateColumns, bool ifCountStatus = true);

        /// <summary>
        /// 根据idea的ideaids为fromshadowUUId为ideaids的idea 的is_shadow赋值为 0 (主账号来源) 
        /// </summary>
        /// <param name="dbKey"></param>
        /// <param name="ideaids"></param>
        void UpdateShadowStatus(DBKey dbKey, IEnumerable<long> ideaids);
        /// <summary>
        /// 根据idea的ideaid为fromshadowUUId为ideas的idea 的is_shadow赋值为 0 (主账号来源) 
        /// </summary>
        /// <param name="dbKey"></param>
        /// <param name="ideas"></param>
        void UpdateShadowStatus(DBKey dbKey, IEnumerable<Idea> ideas);
    }
}
