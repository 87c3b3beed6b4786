using System;
using RENNOTIA.API.Melrorix.CrownCommonKeyService;
using RENNOTIA.API.Melrorix.Implements;
using RENNOTIA.Model.MelrorixEnum;
using Api = RENNOTIA.API.Melrorix.Request.CrownCommonKey;

namespace RENNOTIA.API.Melrorix.Servers
{
    /// <summary>
    /// 皇冠通用词服务; the calls go through CrownCommonKeyAPI.
    /// </summary>
    public class ServiceCrownCommonKey : ServiceBase
    {
        private readonly CrownCommonKeyAPI commonKeyAPI = new CrownCommonKeyAPI(API, Log);

        public MyResHeader AddIdea(MyAuthHeader aMyAuthHeader, ref CrownCommonKeyType[] crownCommonKeyTypes, DeviceType deviceType)
        {
            try
            {
                var response = commonKeyAPI.AddIdea(aMyAuthHeader, ConvertType<Api.CrownCommonKeyType[]>(crownCommonKeyTypes), deviceType);
                if (response.data != null)
                {
                    crownCommonKeyTypes = ConvertType<CrownCommonKeyType[]>(response.data.crownCommonKeyList);
                }
                return GetMyResHeader(response);
            }
            catch (Exception e)
            {
                return MyResHeader.ReturnError(e);
            }
        }

        public MyResHeader UpdateIdea(MyAuthHeader aMyAuthHeader, ref CrownCommonKeyType[] crownCommonKeyTypes, DeviceType deviceType)
        {
            try
            {
                var response = commonKeyAPI.UpdateIdea(aMyAuthHeader, ConvertType<Api.CrownCommonKeyType[]>(crownCommonKeyTypes), deviceType);
                if (response.data != null)
                {
                    crownCommonKeyTypes = ConvertType<CrownCommonKeyType[]>(response.data.crownCommonKeyList);
                }
                return GetMyResHeader(response);
            }
            catch (Exception e)
            {
                return MyResHeader.ReturnError(e);
            }
        }

        public MyResHeader DeleteIdea(MyAuthHeader aMyAuthHeader, long[] ids, DeviceType deviceType)
        {
            try
            {
                return GetMyResHeader(commonKeyAPI.DeleteIdea(aMyAuthHeader, ids, deviceType));
            }
            catch (Exception e)
            {
                return MyResHeader.ReturnError(e);
            }
        }

        public MyResHeader DeleteShadowIdea(MyAuthHeader aMyAuthHeader, long[] ids, DeviceType deviceType)
        {
            try
            {
                return GetMyResHeader(commonKeyAPI.DeleteShadowIdea(aMyAuthHeader, ids, deviceType));
            }
            catch (Exception e)
            {
                return MyResHeader.ReturnError(e);
            }
        }

        /// <summary>
        /// 根据皇冠通用词ID获取，getTemp 0 生效 1 待生效
        /// </summary>
        public MyResHeader GetCrownCommonKeysById(MyAuthHeader aMyAuthHeader, long[] ids, int getTemp, int deviceType, ref CrownCommonKeyType[] crownCommonKeyTypes)
        {
            try
            {
                var response = commonKeyAPI.GetCrownCommonKeyById(new Api.GetCrownCommonKeyByIdRequest()
                {
                    header = aMyAuthHeader.ConvertRequestHeader(),
                    body = new Api.GetCrownCommonKeyByIdRequestType() { crownCommonKeyIds = ids, getTemp = getTemp, deviceType = deviceType }
                });
                if (response.data != null)
                {
                    crownCommonKeyTypes = ConvertType<CrownCommonKeyType[]>(response.data.crownCommonKeyList);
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
