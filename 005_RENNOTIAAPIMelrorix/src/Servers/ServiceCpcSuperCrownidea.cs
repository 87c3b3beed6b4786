using System;
using System.Collections.Generic;
using RENNOTIA.API.Melrorix.SuperCrownService;
using RENNOTIA.Log;

namespace RENNOTIA.API.Melrorix.Servers
{
    /// <summary>
    /// 超级皇冠创意服务, over the SuperCrownService client.
    /// </summary>
    public class ServiceCpcSuperCrownidea : ServiceBase
    {
        private AuthHeader ConvertAuthHeader(MyAuthHeader aMyAuthHeader)
        {
            AuthHeader header = new AuthHeader();
            header.agentusername = aMyAuthHeader.AgentName;
            header.agentpassword = aMyAuthHeader.AgentPassword;
            header.username = aMyAuthHeader.UserName;
            header.password = aMyAuthHeader.UserPassword;
            header.token = aMyAuthHeader.token;
            header.adType = this.GetAdTypeValue();
            return header;
        }

        private SuperCrownService.SuperCrownService GetService(MyAuthHeader aMyAuthHeader)
        {
            SuperCrownService.SuperCrownService service = new SuperCrownService.SuperCrownService();
            service.AuthHeaderValue = ConvertAuthHeader(aMyAuthHeader);
            return service;
        }

        /// <summary>
        /// Null when the response had no header.
        /// </summary>
        private MyResHeader GetMyResHeader(SuperCrownService.SuperCrownService service)
        {
            if (service.ResHeaderValue == null)
            {
                MyLog.APIMelrorix.Print.Error("超级皇冠创意 aResHeader is Null");
                return null;
            }
            MyResHeader myResHeader = new MyResHeader();
            myResHeader.desc = service.ResHeaderValue.desc;
            myResHeader.oprs = service.ResHeaderValue.oprs;
            myResHeader.oprtime = service.ResHeaderValue.oprtime;
            myResHeader.quota = service.ResHeaderValue.quota;
            myResHeader.rquota = service.ResHeaderValue.rquota;
            myResHeader.status = service.ResHeaderValue.status;
            myResHeader.failures = new List<MyFailure>();
            if (service.ResHeaderValue.failures != null)
            {
                foreach (Failure failure in service.ResHeaderValue.failures)
                {
                    myResHeader.failures.Add(new MyFailure() { code = failure.code, content = failure.content, message = failure.message, position = failure.position });
                }
            }
            myResHeader.IsFail = (myResHeader.failures.Count > 0);
            return myResHeader;
        }

        public MyResHeader AddIdea(MyAuthHeader aMyAuthHeader, ref CpcSuperCrownType[] cpcSuperCrownTypes)
        {
            SuperCrownService.SuperCrownService service = GetService(aMyAuthHeader);
            service.addSuperCrown(ref cpcSuperCrownTypes);
            return GetMyResHeader(service);
        }

        public MyResHeader UpdateIdea(MyAuthHeader aMyAuthHeader, ref CpcSuperCrownType[] cpcSuperCrownTypes)
        {
            SuperCrownService.SuperCrownService service = GetService(aMyAuthHeader);
            service.updateSuperCrown(ref cpcSuperCrownTypes, 0, false);
            return GetMyResHeader(service);
        }

        public MyResHeader DeleteIdea(MyAuthHeader aMyAuthHeader, long[] superCrownIds)
        {
            SuperCrownService.SuperCrownService service = GetService(aMyAuthHeader);
            service.deleteSuperCrown(superCrownIds, 0, true);
            return GetMyResHeader(service);
        }

        /// <summary>
        /// 根据超级皇冠创意ID获取，getTemp 0 生效 1 待生效
        /// </summary>
        public MyResHeader GetCpcSupercrownideaByCpcSupercrownideaId(MyAuthHeader aMyAuthHeader, long[] superCrownIds, int getTemp, ref CpcSuperCrownType[] cpcSuperCrownTypes)
        {
            SuperCrownService.SuperCrownService service = GetService(aMyAuthHeader);
            cpcSuperCrownTypes = service.getSuperCrownByScId(superCrownIds, getTemp, true);
            return GetMyResHeader(service);
        }
    }
}
