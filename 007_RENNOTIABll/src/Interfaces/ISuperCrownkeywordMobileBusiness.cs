/*
 * Declares SuperCrownkeyword storage on the plan-group material contract: batch insert,
 * column-selective batch update, delete by id and shadow delete by id.
 */
using RENNOTIA.Bll.Filter;
using RENNOTIA.Model;
using RENNOTIA.Model.Entity;
using System.Collections.Generic;
using System.Linq.Expressions;

namespace RENNOTIA.Bll.Interfaces
{
    public interface ISuperCrownkeywordMobileBusiness : IPlanGroupMaterialBusiness
	{
        long InsertList(DBKey dbKey, IEnumerable<SuperCrownkeyword> models);

        int UpdateList(DBKey dbKey, IEnumerable<SuperCrownkeyword> entities, Expression<System.Func<SuperCrownkeyword, object>> updateColumns = null, bool ifCountStatus = true);

        /// <summary>
        /// Adds an ifCountStatus flag, defaulting to true, beside the inherited two-argument
        /// DeleteByIds.
        /// </summary>
        int DeleteByIds(DBKey dbKey, IEnumerable<long> ids, bool ifCountStatus = true);

        int DeleteShadowsByIds(DBKey dbKey, IEnumerable<long> ids);
	}
}
