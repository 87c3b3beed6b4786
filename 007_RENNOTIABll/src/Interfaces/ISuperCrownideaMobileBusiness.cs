/*
 * Declares SuperCrownidea storage on the plan-group material contract: batch insert,
 * column-selective batch update with a count flag, shadow deletion by id, and material and shadow
 * id lists optionally limited to plan ids.
 */
using RENNOTIA.Bll.Filter;
using RENNOTIA.Model;
using RENNOTIA.Model.Entity;
using System.Collections.Generic;
using System.Linq.Expressions;

namespace RENNOTIA.Bll.Interfaces
{
    public interface ISuperCrownideaMobileBusiness : IPlanGroupMaterialBusiness
	{
        long InsertList(DBKey dbKey, IEnumerable<SuperCrownidea> models);

        int UpdateList(DBKey dbKey, IEnumerable<SuperCrownidea> entities, Expression<System.Func<SuperCrownidea, object>> updateColumns = null, bool ifCountStatus = true);

        /// <summary>
        /// 删除影子点击
        /// </summary>
        int DeleteShadowsByIds(DBKey dbKey, IEnumerable<long> ids);

        /// <summary>
        /// 得到当前账户所有已经排过序的组件的id 无论Tag是什么状态
        /// </summary>
        /// <param name="plandIds">限定Plan的id</param>
        IEnumerable<long> GetMaterialIds(DBKey dbKey, IEnumerable<long> plandIds = null);

        /// <summary>
        /// 得到指定账户的计划中已经排过序的组件影子
        /// </summary>
        /// <param name="plandIds">限定Plan的id</param>
        IEnumerable<long> GetShadowMaterialIdsByPlanIds(DBKey dbKey, IEnumerable<long> plandIds = null);
	}
}
