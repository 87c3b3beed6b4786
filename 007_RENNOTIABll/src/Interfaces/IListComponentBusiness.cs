/*
 * Declares CrownList storage on the material style, material, base and shadow contracts, adding
 * only batch insert and column-selective batch update.
 */
using RENNOTIA.Bll.Filter;
using RENNOTIA.Model;
using RENNOTIA.Model.Entity;
using System.Collections.Generic;
using System.Linq.Expressions;

namespace RENNOTIA.Bll.Interfaces
{
    public interface IListComponentBusiness : IMaterialStyleBusiness, IMaterialBusiness, IBaseBusiness, IShadowBusiness
    {
        long InsertList(DBKey dbKey, IEnumerable<CrownList> models);
        int UpdateList(DBKey dbKey, IEnumerable<CrownList> entities, Expression<System.Func<CrownList, object>> updateColumns = null, bool ifCountStatus = true);
    }
}
