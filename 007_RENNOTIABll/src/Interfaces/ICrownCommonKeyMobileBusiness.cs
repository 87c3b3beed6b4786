/*
 * Mobile-side contract for CrownCommonKey records with the same id lookup, batch insert and update
 * signatures as ICommonKeyBusiness. Unlike that contract, it also extends
 * IPlanGroupMaterialBusiness and declares no plan-based delete.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using RENNOTIA.Model;
using RENNOTIA.Model.Entity;

namespace RENNOTIA.Bll.Interfaces
{
    public interface ICrownCommonKeyMobileBusiness : IMaterialStyleBusiness, IMaterialBusiness, IBaseBusiness,
        IShadowBusiness, IPlanGroupMaterialBusiness
    {
        IEnumerable<CrownCommonKey> GetExtraideaByExtraideaIds(DBKey key, IEnumerable<long> ids);
        long InsertList(DBKey dbKey, IEnumerable<CrownCommonKey> models);
        int UpdateList(DBKey dbKey, IEnumerable<CrownCommonKey> entities,
            Expression<Func<CrownCommonKey, object>> updateColumns = null, bool ifCountStatus = true);
    }
}
