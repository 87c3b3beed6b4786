/*
 * Business contract for CrownCommonKey records built on the style, material, base and shadow
 * contracts. It adds a plan-based delete, a lookup by long ids, and batch insert and update.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using RENNOTIA.Model;
using RENNOTIA.Model.Entity;

namespace RENNOTIA.Bll.Interfaces
{
    public interface ICommonKeyBusiness : IMaterialStyleBusiness, IMaterialBusiness, IBaseBusiness, IShadowBusiness
    {
        /// <summary>
        /// 删除Table CommonKey的推广
        /// </summary>
        /// <param name="dbKey"></param>
        /// <param name="planuuids"></param>
        /// <returns></returns>
        int DeleteByCpcPlanuuid(DBKey dbKey, IEnumerable<string> planuuids);

        #region Models

        IEnumerable<CrownCommonKey> GetExtraideaByExtraideaIds(DBKey key, IEnumerable<long> ids);

        long InsertList(DBKey dbKey, IEnumerable<CrownCommonKey> models);
        /// <summary>
        /// Both trailing arguments are optional: updateColumns defaults to null and ifCountStatus
        /// to true.
        /// </summary>
        int UpdateList(DBKey dbKey, IEnumerable<CrownCommonKey> entities,
            Expression<Func<CrownCommonKey, object>> updateColumns = null, bool ifCountStatus = true);

        #endregion
    }
}
