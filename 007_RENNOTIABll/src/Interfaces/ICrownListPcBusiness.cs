/*
 * PC-side contract for CrownList records with the same insert and update as the mobile variant,
 * but built on IPlanGroupMaterialBusiness instead of the style and shadow contracts. It declares
 * its own shadow deletion by long ids and shadow-material-id lookup by plan ids.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using RENNOTIA.Model;
using RENNOTIA.Model.Entity;

namespace RENNOTIA.Bll.Interfaces
{
    public interface ICrownListPcBusiness : IPlanGroupMaterialBusiness, IMaterialBusiness, IBaseBusiness
    {
        long InsertList(DBKey dbKey, IEnumerable<CrownList> models);
        int UpdateList(DBKey dbKey, IEnumerable<CrownList> entities,
            Expression<Func<CrownList, object>> updateColumns = null, bool ifCountStatus = true);
        int DeleteShadowsByIds(DBKey dbKey, IEnumerable<long> ids);
        IEnumerable<long> GetShadowMaterialIdsByPlanIds(DBKey dbKey, IEnumerable<long> plandIds = null);

    }
}
