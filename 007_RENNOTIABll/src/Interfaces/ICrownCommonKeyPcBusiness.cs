/*
 * PC-side contract for CrownCommonKey records that leaves out the style and shadow contracts used
 * by the mobile variant. Instead it declares shadow handling itself: deleting shadows by long ids
 * and listing shadow material ids for plan ids, where plandIds defaults to null.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using RENNOTIA.Model;
using RENNOTIA.Model.Entity;

namespace RENNOTIA.Bll.Interfaces
{
    public interface ICrownCommonKeyPcBusiness : IPlanGroupMaterialBusiness, IMaterialBusiness, IBaseBusiness
    {
        IEnumerable<CrownCommonKey> GetExtraideaByExtraideaIds(DBKey key, IEnumerable<long> ids);
        long InsertList(DBKey dbKey, IEnumerable<CrownCommonKey> models);
        int UpdateList(DBKey dbKey, IEnumerable<CrownCommonKey> entities,
            Expression<Func<CrownCommonKey, object>> updateColumns = null, bool ifCountStatus = true);
        int DeleteShadowsByIds(DBKey dbKey, IEnumerable<long> ids);
        IEnumerable<long> GetShadowMaterialIdsByPlanIds(DBKey dbKey, IEnumerable<long> plandIds = null);

    }
}
