/*
 * Declares the same SuperCrownkeyword member set as the mobile keyword contract, on the plan-group
 * material contract.
 */
using RENNOTIA.Bll.Filter;
using RENNOTIA.Model;
using RENNOTIA.Model.Entity;
using System.Collections.Generic;
using System.Linq.Expressions;

namespace RENNOTIA.Bll.Interfaces
{
    public interface ISuperCrownkeywordPcBusiness : IPlanGroupMaterialBusiness
	{
        long InsertList(DBKey dbKey, IEnumerable<SuperCrownkeyword> models);

        int UpdateList(DBKey dbKey, IEnumerable<SuperCrownkeyword> entities, Expression<System.Func<SuperCrownkeyword, object>> updateColumns = null, bool ifCountStatus = true);

        /// <summary>
        /// As in the mobile contract, the count flag defaults to true and sits beside the inherited
        /// flagless DeleteByIds.
        /// </summary>
        int DeleteByIds(DBKey dbKey, IEnumerable<long> ids, bool ifCountStatus = true);

        int DeleteShadowsByIds(DBKey dbKey, IEnumerable<long> ids);
	}
}
