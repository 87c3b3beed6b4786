using System;
using RENNOTIA.API.Melrorix.CpcService;
using RENNOTIA.API.Melrorix.Implements;
using Api = RENNOTIA.API.Melrorix.Request.Cpc;

namespace RENNOTIA.API.Melrorix.Servers
{
    /// <summary>
    /// 关键词服务; the calls go through CpcAPI.
    /// </summary>
    public class ServiceCpc : ServiceBase
    {
        private readonly CpcAPI cpcAPI = new CpcAPI(API, Log);

        public MyResHeader AddCpc(MyAuthHeader aMyAuthHeader, ref CpcType[] cpcTypes)
        {
            try
            {
                var response = cpcAPI.AddCpc(aMyAuthHeader, ConvertType<Api.CpcType[]>(cpcTypes));
                if (response.data != null)
                {
                    cpcTypes = ConvertType<CpcType[]>(response.data.cpcTypes);
                }
                return GetMyResHeader(response);
            }
            catch (Exception e)
            {
                return MyResHeader.ReturnError(e);
            }
        }

        public MyResHeader UpdateCpc(MyAuthHeader aMyAuthHeader, ref CpcType[] cpcTypes)
        {
            try
            {
                var response = cpcAPI.UpdateCpc(aMyAuthHeader, ConvertType<Api.CpcType[]>(cpcTypes));
                if (response.data != null)
                {
                    cpcTypes = ConvertType<CpcType[]>(response.data.cpcTypes);
                }
                return GetMyResHeader(response);
            }
            catch (Exception e)
            {
                return MyResHeader.ReturnError(e);
            }
        }

        public MyResHeader DeleteCpc(MyAuthHeader aMyAuthHeader, long[] ids)
        {
            try
            {
                return GetMyResHeader(cpcAPI.DeleteCpc(aMyAuthHeader, ids));
            }
            catch (Exception e)
            {
                return MyResHeader.ReturnError(e);
            }
        }

        /// <summary>
        /// 根据关键词ID获取关键词，getTemp 0 生效 1 待生效
        /// </summary>
        public MyResHeader GetCpcByCpcId(MyAuthHeader aMyAuthHeader, long[] ids, int getTemp, ref CpcType[] cpcTypes)
        {
            try
            {
                var response = cpcAPI.GetCpcByCpcId(new Api.GetCpcByCpcIdRequest()
                {
                    header = aMyAuthHeader.ConvertRequestHeader(),
                    body = new Api.GetCpcByCpcIdRequestType() { cpcIds = ids, getTemp = getTemp }
                });
                if (response.data != null)
                {
                    cpcTypes = ConvertType<CpcType[]>(response.data.cpcType);
                }
                return GetMyResHeader(response);
            }
            catch (Exception e)
            {
                return MyResHeader.ReturnError(e);
            }
        }

        /// <summary>
        /// 以string形式获取opt中某个值，没有时返回默认值
        /// </summary>
        public static string GetStringOpt(CpcType item, string key)
        {
            if (item.opt != null && item.opt.optString != null)
            {
                foreach (StringMapItemType mapItem in item.opt.optString)
                {
                    if (mapItem.key == key)
                    {
                        return mapItem.value;
                    }
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// 以double形式获取opt中某个值，没有时返回默认值
        /// </summary>
        public static double GetDoubleOpt(CpcType item, string key)
        {
            if (item.opt != null && item.opt.optDouble != null)
            {
                foreach (DoubleMapItemType mapItem in item.opt.optDouble)
                {
                    if (mapItem.key == key)
                    {
                        return mapItem.value;
                    }
                }
            }
            return 0;
        }
    }
}
