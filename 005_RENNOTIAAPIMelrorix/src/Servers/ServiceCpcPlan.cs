using System;
using System.Collections.Generic;
using RENNOTIA.API.Melrorix.CpcPlanService;
using RENNOTIA.API.Melrorix.Implements;
using RENNOTIA.Model;
using Api = RENNOTIA.API.Melrorix.Request.CpcPlan;

namespace RENNOTIA.API.Melrorix.Servers
{
    /// <summary>
    /// 推广计划服务; the calls go through CpcPlanAPI.
    /// </summary>
    public class ServiceCpcPlan : ServiceBase
    {
        private readonly CpcPlanAPI planAPI = new CpcPlanAPI(API, Log);

        public MyResHeader AddPlan(MyAuthHeader aMyAuthHeader, ref CpcPlanType[] cpcPlanTypes)
        {
            try
            {
                var response = planAPI.AddPlan(aMyAuthHeader, ConvertType<Api.CpcPlanType[]>(cpcPlanTypes));
                if (response.data != null)
                {
                    cpcPlanTypes = ConvertType<CpcPlanType[]>(response.data.cpcPlanTypes);
                }
                return GetMyResHeader(response);
            }
            catch (Exception e)
            {
                return MyResHeader.ReturnError(e);
            }
        }

        public MyResHeader UpdatePlan(MyAuthHeader aMyAuthHeader, ref CpcPlanType[] cpcPlanTypes)
        {
            try
            {
                var response = planAPI.UpdatePlan(aMyAuthHeader, ConvertType<Api.CpcPlanType[]>(cpcPlanTypes));
                if (response.data != null)
                {
                    cpcPlanTypes = ConvertType<CpcPlanType[]>(response.data.cpcPlanTypes);
                }
                return GetMyResHeader(response);
            }
            catch (Exception e)
            {
                return MyResHeader.ReturnError(e);
            }
        }

        public MyResHeader DeletePlan(MyAuthHeader aMyAuthHeader, long[] cpcPlanIds)
        {
            try
            {
                return GetMyResHeader(planAPI.DeletePlan(aMyAuthHeader, cpcPlanIds));
            }
            catch (Exception e)
            {
                return MyResHeader.ReturnError(e);
            }
        }

        public MyResHeader GetCpcPlanByCpcPlanId(MyAuthHeader aMyAuthHeader, long[] cpcPlanIds, ref CpcPlanType[] cpcPlanTypes)
        {
            try
            {
                var response = planAPI.GetCpcPlanByCpcPlanId(aMyAuthHeader, cpcPlanIds);
                if (response.data != null)
                {
                    cpcPlanTypes = ConvertType<CpcPlanType[]>(response.data.cpcPlanTypes);
                }
                return GetMyResHeader(response);
            }
            catch (Exception e)
            {
                return MyResHeader.ReturnError(e);
            }
        }

        /// <summary>
        /// 获取账户下全部推广计划（带计划ID、名称和暂停状态）
        /// </summary>
        public MyResHeader GetAllPlan(MyAuthHeader aMyAuthHeader, out List<MPlan> plans)
        {
            plans = new List<MPlan>();
            try
            {
                var response = planAPI.GetAllCpcPlan(new Api.GetAllCpcPlanRequest()
                {
                    header = aMyAuthHeader.ConvertRequestHeader(),
                    body = new Api.GetAllCpcPlanRequestType()
                });
                if (response.data != null && response.data.cpcPlanTypes != null)
                {
                    foreach (Api.CpcPlanType item in response.data.cpcPlanTypes)
                    {
                        plans.Add(new MPlan() { CpcPlanId = item.cpcPlanId, CpcPlanName = item.cpcPlanName, Pause = item.pause == true });
                    }
                }
                return GetMyResHeader(response);
            }
            catch (Exception e)
            {
                return MyResHeader.ReturnError(e);
            }
        }
    }
}
