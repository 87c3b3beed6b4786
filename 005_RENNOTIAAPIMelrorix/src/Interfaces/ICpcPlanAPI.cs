/*
 * Declares the CpcPlan operations. The first group has six request/response pairs, each wrapped in
 * Response. The second group has four methods that take a MyAuthHeader and plain arrays or ids.
 * GetAllPlan differs from the others because it returns the raw GetAllCpcPlanResponse and also
 * assigns a List of PlanEntity through an out parameter. An implementation must therefore set that
 * list on every return path, and a caller receives two views of the same request.
 */
using System.Collections.Generic;
using Melrorix.Framework;
using RENNOTIA.API.Melrorix.Request.CpcPlan;
using RENNOTIA.Model.Entity;

namespace RENNOTIA.API.Melrorix.Interfaces
{
    /// <summary>
    /// 搜狗计划服务API
    /// </summary>
    public interface ICpcPlanAPI
    {
        #region API接口方法

        /// <summary>
        /// This returns a GetAllCpcPlanIdResponse. GetAllCpcPlan below returns a separate
        /// GetAllCpcPlanResponse type.
        /// </summary>
        Response<GetAllCpcPlanIdResponse> GetAllCpcPlanId(GetAllCpcPlanIdRequest request);

        Response<GetCpcPlanByCpcPlanIdResponse> GetCpcPlanByCpcPlanId(GetCpcPlanByCpcPlanIdRequest request);

        Response<GetAllCpcPlanResponse> GetAllCpcPlan(GetAllCpcPlanRequest request);

        Response<AddCpcPlanResponse> AddCpcPlan(AddCpcPlanRequest request);

        Response<UpdateCpcPlanResponse> UpdateCpcPlan(UpdateCpcPlanRequest request);

        Response<DeleteCpcPlanResponse> DeleteCpcPlan(DeleteCpcPlanRequest request);

        #endregion

        #region 扩展方法

        /// <summary>
        /// 新增计划
        /// </summary>
        Response<AddCpcPlanResponse> AddPlan(MyAuthHeader authHeader, CpcPlanType[] cpcPlanTypes);

        /// <summary>
        /// 修改计划
        /// </summary>
        Response<UpdateCpcPlanResponse> UpdatePlan(MyAuthHeader authHeader, CpcPlanType[] cpcPlanTypes);

        /// <summary>
        /// 删除计划
        /// </summary>
        Response<DeleteCpcPlanResponse> DeletePlan(MyAuthHeader authHeader, long[] planIds);

        /// <summary>
        /// 获取计划
        /// </summary>
        Response<GetAllCpcPlanResponse> GetAllPlan(MyAuthHeader authHeader, out List<PlanEntity> APIPlans);

        #endregion
    }
}
