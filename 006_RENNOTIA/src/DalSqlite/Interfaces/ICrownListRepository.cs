/*
 * Declares bulk data access for CrownList entities, with each call naming its target store through
 * a DBKey. It covers delete and query by expression predicate, plus batch insert and batch update.
 * It extends IMaterialBaseRepository, so implementers also supply the shared generic material
 * queries.
 */
using RENNOTIA.Model;
using RENNOTIA.Model.Entity;
using System.Collections.Generic;

namespace RENNOTIA.DalSqlite.Interfaces
{
    public interface ICrownListRepository : IMaterialBaseRepository
    {
        int Delete(DBKey dbKey, System.Linq.Expressions.Expression<System.Func<CrownList, bool?>> predicate = null);
        /// <summary>
        /// The ordering and the selected columns are expressions as well, and all three expressions
        /// are optional with a default of null.
        /// </summary>
        IEnumerable<CrownList> GetList(DBKey dbKey, System.Linq.Expressions.Expression<System.Func<CrownList, bool?>> predicate = null,
                                      System.Linq.Expressions.Expression<System.Func<CrownList, object>> orderField = null,
                                      System.Linq.Expressions.Expression<System.Func<CrownList, object>> partialColumns = null);
        long InsertList(DBKey dbKey, IEnumerable<CrownList> models, bool ifCountStatus = true);
        int UpdateList(DBKey dbKey, IEnumerable<CrownList> entities, System.Linq.Expressions.Expression<System.Func<CrownList, object>> updateColumns = null, bool ifCountStatus = true);
    }
}
