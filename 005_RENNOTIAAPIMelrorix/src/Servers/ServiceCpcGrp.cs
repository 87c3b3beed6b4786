using System;
using RENNOTIA.API.Melrorix.CpcGrpService;
using RENNOTIA.API.Melrorix.Implements;
using Api = RENNOTIA.API.Melrorix.Request.CpcGrp;

namespace RENNOTIA.API.Melrorix.Servers
{
    /// <summary>
    /// 推广组服务; the calls go through CpcGrpAPI.
    /// </summary>
    public class ServiceCpcGrp : ServiceBase
    {
        private readonly CpcGrpAPI grpAPI = new CpcGrpAPI(API, Log);

        public MyResHeader AddGroup(MyAuthHeader aMyAuthHeader, ref CpcGrpType[] cpcGrpTypes)
        {
            try
            {
                var response = grpAPI.AddGroup(aMyAuthHeader, ConvertType<Api.CpcGrpType[]>(cpcGrpTypes));
                if (response.data != null)
                {
                    cpcGrpTypes = ConvertType<CpcGrpType[]>(response.data.cpcGrpTypes);
                }
                return GetMyResHeader(response);
            }
            catch (Exception e)
            {
                return MyResHeader.ReturnError(e);
            }
        }

        public MyResHeader UpdateGroup(MyAuthHeader aMyAuthHeader, ref CpcGrpType[] cpcGrpTypes)
        {
            try
            {
                var response = grpAPI.UpdateGroup(aMyAuthHeader, ConvertType<Api.CpcGrpType[]>(cpcGrpTypes));
                if (response.data != null)
                {
                    cpcGrpTypes = ConvertType<CpcGrpType[]>(response.data.cpcGrpTypes);
                }
                return GetMyResHeader(response);
            }
            catch (Exception e)
            {
                return MyResHeader.ReturnError(e);
            }
        }

        public MyResHeader DeleteGroup(MyAuthHeader aMyAuthHeader, long[] ids)
        {
            try
            {
                return GetMyResHeader(grpAPI.DeleteGroup(aMyAuthHeader, ids));
            }
            catch (Exception e)
            {
                return MyResHeader.ReturnError(e);
            }
        }

        /// <summary>
        /// 根据推广组ID获取推广组
        /// </summary>
        public MyResHeader GetCpcGrpByCpcGrpId(MyAuthHeader aMyAuthHeader, long[] ids, ref CpcGrpType[] cpcGrpTypes)
        {
            try
            {
                var response = grpAPI.GetCpcGrpByCpcGrpId(new Api.GetCpcGrpByCpcGrpIdRequest()
                {
                    header = aMyAuthHeader.ConvertRequestHeader(),
                    body = new Api.GetCpcGrpByCpcGrpIdRequestType() { cpcGrpIds = ids }
                });
                if (response.data != null)
                {
                    cpcGrpTypes = ConvertType<CpcGrpType[]>(response.data.cpcGrpType);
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
