/*
 * Declares data access for SuperCrownidea entities, reached through the SGEntity alias for the
 * entity namespace. It covers predicate delete and query, batch insert and batch update, alongside
 * the inherited material queries.
 */
using RENNOTIA.Model;
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using SGEntity = RENNOTIA.Model.Entity;
namespace RENNOTIA.DalSqlite.Interfaces
{
    /// <summary>
    /// 巨星创意
    /// </summary>
    public interface ISuperCrownideaRepository : IMaterialBaseRepository
    {
        int Delete(DBKey dbKey, Expression<Func<SGEntity.SuperCrownidea, bool?>> predicate = null);
        IEnumerable<SGEntity.SuperCrownidea> GetList(DBKey dbKey, Expression<Func<SGEntity.SuperCrownidea, bool?>> predicate = null,
                                                     Expression<Func<SGEntity.SuperCrownidea, object>> orderField = null,
                                                     Expression<Func<SGEntity.SuperCrownidea, object>> partialColumns = null);

        long InsertList(DBKey dbKey, IEnumerable<SGEntity.SuperCrownidea> models, bool ifCountStatus = true);
        /// <summary>
        /// updateColumns defaults to null here, unlike the Idea, Extraidea and KeyWord forms, where
        /// it must be passed.
        /// </summary>
        int UpdateList(DBKey dbKey, IEnumerable<SGEntity.SuperCrownidea> entities, Expression<Func<SGEntity.SuperCrownidea, object>> updateColumns = null,bool ifCountStatus=true);
    }
}
