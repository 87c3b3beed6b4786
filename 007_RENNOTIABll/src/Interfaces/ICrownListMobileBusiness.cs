/*
 * Mobile-side contract for CrownList records on the style, material, base and shadow contracts. It
 * adds a batch insert returning long and a batch update returning int, with an optional column
 * selector and count flag.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using RENNOTIA.Model;
using RENNOTIA.Model.Entity;

namespace RENNOTIA.Bll.Interfaces
{
    public interface ICrownListMobileBusiness : IMaterialStyleBusiness, IMaterialBusiness, IBaseBusiness, IShadowBusiness
    {
        long InsertList(DBKey dbKey, IEnumerable<CrownList> models);
        int UpdateList(DBKey dbKey, IEnumerable<CrownList> entities,
            Expression<Func<CrownList, object>> updateColumns = null, bool ifCountStatus = true);
    }
}
