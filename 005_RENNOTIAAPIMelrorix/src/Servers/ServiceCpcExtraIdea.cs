using System;
using RENNOTIA.API.Melrorix.CpcExtraIdeaService;
using RENNOTIA.API.Melrorix.Implements;
using Api = RENNOTIA.API.Melrorix.Request.CpcExtraIdea;

namespace RENNOTIA.API.Melrorix.Servers
{
    /// <summary>
    /// 附加创意服务; the calls go through CpcExtraIdeaAPI.
    /// </summary>
    public class ServiceCpcExtraIdea : ServiceBase
    {
        private readonly CpcExtraIdeaAPI extraIdeaAPI = new CpcExtraIdeaAPI(API, Log);

        public MyResHeader AddIdea(MyAuthHeader aMyAuthHeader, ref CpcExIdeaType[] cpcExIdeaTypes)
        {
            try
            {
                var response = extraIdeaAPI.AddIdea(aMyAuthHeader, ConvertType<Api.CpcExIdeaType[]>(cpcExIdeaTypes));
                if (response.data != null)
                {
                    cpcExIdeaTypes = ConvertType<CpcExIdeaType[]>(response.data);
                }
                return GetMyResHeader(response);
            }
            catch (Exception e)
            {
                return MyResHeader.ReturnError(e);
            }
        }

        public MyResHeader UpdateIdea(MyAuthHeader aMyAuthHeader, ref CpcExIdeaType[] cpcExIdeaTypes)
        {
            try
            {
                var response = extraIdeaAPI.UpdateIdea(aMyAuthHeader, ConvertType<Api.CpcExIdeaType[]>(cpcExIdeaTypes));
                if (response.data != null)
                {
                    cpcExIdeaTypes = ConvertType<CpcExIdeaType[]>(response.data);
                }
                return GetMyResHeader(response);
            }
            catch (Exception e)
            {
                return MyResHeader.ReturnError(e);
            }
        }

        public MyResHeader DeleteIdea(MyAuthHeader aMyAuthHeader, long[] ids)
        {
            try
            {
                return GetMyResHeader(extraIdeaAPI.DeleteIdea(aMyAuthHeader, ids));
            }
            catch (Exception e)
            {
                return MyResHeader.ReturnError(e);
            }
        }

        /// <summary>
        /// 根据附加创意ID获取附加创意，getTemp 0 生效 1 待生效
        /// </summary>
        public MyResHeader GetCpcIdeaByCpcIdeaId(MyAuthHeader aMyAuthHeader, long[] ids, int getTemp, ref CpcExIdeaType[] cpcExIdeaTypes)
        {
            try
            {
                var response = extraIdeaAPI.GetExtraIdeaByExIdeaId(new Api.GetExtraIdeaByExIdeaIdRequest()
                {
                    header = aMyAuthHeader.ConvertRequestHeader(),
                    body = new Api.GetExtraIdeaByExIdeaIdRequestType() { exIdeaIds = ids, getTemp = getTemp }
                });
                if (response.data != null)
                {
                    cpcExIdeaTypes = ConvertType<CpcExIdeaType[]>(response.data.cpcExIdeaType);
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
        public static string GetStringOpt(CpcExIdeaType item, string key)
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
        /// 以int形式获取opt中某个值，没有时返回默认值
        /// </summary>
        public static int GetIntOpt(CpcExIdeaType item, string key)
        {
            if (item.opt != null && item.opt.optInt != null)
            {
                foreach (IntMapItemType mapItem in item.opt.optInt)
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
