using System;
using RENNOTIA.API.Melrorix.CrownListService;
using RENNOTIA.API.Melrorix.Implements;
using RENNOTIA.Model.MelrorixEnum;
using Api = RENNOTIA.API.Melrorix.Request.CrownList;

namespace RENNOTIA.API.Melrorix.Servers
{
    /// <summary>
    /// 皇冠列表服务; the calls go through CrownListAPI.
    /// </summary>
    public class ServiceCrownList : ServiceBase
    {
        private readonly CrownListAPI crownListAPI = new CrownListAPI(API, Log);

        public MyResHeader AddCrownList(MyAuthHeader aMyAuthHeader, ref CrownListType[] crownListTypes, DeviceType deviceType)
        {
            try
            {
                var response = crownListAPI.AddCrownList(aMyAuthHeader, ConvertType<Api.CrownListType[]>(crownListTypes), deviceType);
                if (response.data != null)
                {
                    crownListTypes = ConvertType<CrownListType[]>(response.data.crownListList);
                }
                return GetMyResHeader(response);
            }
            catch (Exception e)
            {
                return MyResHeader.ReturnError(e);
            }
        }

        public MyResHeader UpdateCrownList(MyAuthHeader aMyAuthHeader, ref CrownListType[] crownListTypes, DeviceType deviceType)
        {
            try
            {
                var response = crownListAPI.UpdateCrownList(aMyAuthHeader, ConvertType<Api.CrownListType[]>(crownListTypes), deviceType);
                if (response.data != null)
                {
                    crownListTypes = ConvertType<CrownListType[]>(response.data.crownListList);
                }
                return GetMyResHeader(response);
            }
            catch (Exception e)
            {
                return MyResHeader.ReturnError(e);
            }
        }

        public MyResHeader DeleteCrownList(MyAuthHeader aMyAuthHeader, long[] ids, DeviceType deviceType)
        {
            try
            {
                return GetMyResHeader(crownListAPI.DeleteCrownList(aMyAuthHeader, ids, deviceType));
            }
            catch (Exception e)
            {
                return MyResHeader.ReturnError(e);
            }
        }

        public MyResHeader DeleteShadowCrownList(MyAuthHeader aMyAuthHeader, long[] ids, DeviceType deviceType)
        {
            try
            {
                return GetMyResHeader(crownListAPI.DeleteShadowCrownList(aMyAuthHeader, ids, deviceType));
            }
            catch (Exception e)
            {
                return MyResHeader.ReturnError(e);
            }
        }

        /// <summary>
        /// 根据皇冠列表ID获取，getTemp 0 生效 1 待生效
        /// </summary>
        public MyResHeader GetCrownListsById(MyAuthHeader aMyAuthHeader, long[] ids, int getTemp, int deviceType, ref CrownListType[] crownListTypes)
        {
            try
            {
                var response = crownListAPI.GetCrownListById(new Api.GetCrownListByIdRequest()
                {
                    header = aMyAuthHeader.ConvertRequestHeader(),
                    body = new Api.GetCrownListByIdRequestType() { crownListIds = ids, getTemp = getTemp, deviceType = deviceType }
                });
                if (response.data != null)
                {
                    crownListTypes = ConvertType<CrownListType[]>(response.data.crownListList);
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
