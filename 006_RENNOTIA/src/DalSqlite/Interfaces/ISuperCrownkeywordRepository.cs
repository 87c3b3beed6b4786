/*
 * Declares delete, batch insert and batch update for SuperCrownkeyword entities through the
 * SGEntity namespace alias, alongside the inherited material queries.
 */
using RENNOTIA.Model;
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using SGEntity = RENNOTIA.Model.Entity;
namespace RENNOTIA.DalSqlite.Interfaces
{
    /// <summary>
    /// 巨星关键词
    /// </summary>
    public interface ISuperCrownkeywordRepository : IMaterialBaseRepository
    {
        int Delete(DBKey dbKey, Expression<Func<SGEntity.SuperCrownkeyword, bool?>> predicate = null);
        /// <summary>
        /// A call that passes only dbKey and a predicate resolves to the overload above, so this
        /// one needs ifCountStatus passed explicitly.
        /// </summary>
        int Delete(DBKey dbKey, Expression<Func<SGEntity.SuperCrownkeyword, bool?>> predicate = null, bool ifCountStatus = true);
        long InsertList(DBKey dbKey, IEnumerable<SGEntity.SuperCrownkeyword> models, bool ifCountStatus = true);
        int UpdateList(DBKey dbKey, IEnumerable<SGEntity.SuperCrownkeyword> entities, Expression<Func<SGEntity.SuperCrownkeyword, object>> updateColumns = null, bool ifCountStatus = true);
    }
}
