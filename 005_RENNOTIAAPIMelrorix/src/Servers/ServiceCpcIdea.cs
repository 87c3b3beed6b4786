using System;
using RENNOTIA.API.Melrorix.CpcIdeaService;
using RENNOTIA.API.Melrorix.Implements;
using Api = RENNOTIA.API.Melrorix.Request.CpcIdea;

namespace RENNOTIA.API.Melrorix.Servers
{
    /// <summary>
    /// 创意服务; the calls go through CpcIdeaAPI.
    /// </summary>
    public class ServiceCpcIdea : ServiceBase
    {
        private readonly CpcIdeaAPI ideaAPI = new CpcIdeaAPI(API, Log);

        public MyResHeader AddIdea(MyAuthHeader aMyAuthHeader, ref CpcIdeaType[] cpcIdeaTypes)
        {
            try
            {
                var response = ideaAPI.AddIdea(aMyAuthHeader, ConvertType<Api.CpcIdeaType[]>(cpcIdeaTypes));
                if (response.data != null)
                {
                    cpcIdeaTypes = ConvertType<CpcIdeaType[]>(response.data.cpcIdeaTypes);
                }
                return GetMyResHeader(response);
            }
            catch (Exception e)
            {
                return MyResHeader.ReturnError(e);
            }
        }

        public MyResHeader UpdateIdea(MyAuthHeader aMyAuthHeader, ref CpcIdeaType[] cpcIdeaTypes)
        {
            try
            {
                var response = ideaAPI.UpdateIdea(aMyAuthHeader, ConvertType<Api.CpcIdeaType[]>(cpcIdeaTypes));
                if (response.data != null)
                {
                    cpcIdeaTypes = ConvertType<CpcIdeaType[]>(response.data.cpcIdeaTypes);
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
                return GetMyResHeader(ideaAPI.DeleteIdea(aMyAuthHeader, ids));
            }
            catch (Exception e)
            {
                return MyResHeader.ReturnError(e);
            }
        }

        public MyResHeader DeleteIdeaShadow(MyAuthHeader aMyAuthHeader, long[] ids)
        {
            try
            {
                return GetMyResHeader(ideaAPI.DeleteIdeaShadow(aMyAuthHeader, ids));
            }
            catch (Exception e)
            {
                return MyResHeader.ReturnError(e);
            }
        }

        /// <summary>
        /// 根据创意ID获取创意，getTemp 0 生效 1 待生效
        /// </summary>
        public MyResHeader GetCpcIdeaByCpcIdeaId(MyAuthHeader aMyAuthHeader, long[] ids, int getTemp, ref CpcIdeaType[] cpcIdeaTypes)
        {
            try
            {
                var response = ideaAPI.GetCpcIdeaByCpcIdeaId(new Api.GetCpcIdeaByCpcIdeaIdRequest()
                {
                    header = aMyAuthHeader.ConvertRequestHeader(),
                    body = new Api.GetCpcIdeaByCpcIdeaIdRequestType() { cpcIdeaIds = ids, getTemp = getTemp }
                });
                if (response.data != null)
                {
                    cpcIdeaTypes = ConvertType<CpcIdeaType[]>(response.data.cpcIdeaTypes);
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
        public static string GetStringOpt(CpcIdeaType item, string key)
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
        /// 以long形式获取opt中某个值，没有时返回默认值
        /// </summary>
        public static long GetLongOpt(CpcIdeaType item, string key)
        {
            if (item.opt != null && item.opt.optLong != null)
            {
                foreach (LongMapItemType mapItem in item.opt.optLong)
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
