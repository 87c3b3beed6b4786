using System;
using System.Collections.Generic;
using RENNOTIA.API.Melrorix.BatchService;
using RENNOTIA.Log;

namespace RENNOTIA.API.Melrorix.Servers
{
    /// <summary>
    /// 批量上传服务: a zip of materials goes up as one task, whose state is polled and whose
    /// result file is then fetched.
    /// </summary>
    public class ServiceBatch : ServiceBase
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

        private BatchService.BatchService GetService(MyAuthHeader aMyAuthHeader)
        {
            BatchService.BatchService service = new BatchService.BatchService();
            service.AuthHeaderValue = ConvertAuthHeader(aMyAuthHeader);
            return service;
        }

        /// <summary>
        /// Null when the response had no header.
        /// </summary>
        private MyResHeader GetMyResHeader(BatchService.BatchService service)
        {
            if (service.ResHeaderValue == null)
            {
                MyLog.APIMelrorix.Print.Error("批量上传 aResHeader is Null");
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

        public MyResHeader UploadFile(MyAuthHeader aMyAuthHeader, int opType, bool opTypeSpecified, byte[] file, out long taskId, out bool isSync)
        {
            BatchService.BatchService service = GetService(aMyAuthHeader);
            service.uploadFile(opType, opTypeSpecified, file, out taskId, out isSync);
            return GetMyResHeader(service);
        }

        public MyResHeader QueryTaskStatus(MyAuthHeader aMyAuthHeader, long taskId, out int status, out bool isFinish)
        {
            BatchService.BatchService service = GetService(aMyAuthHeader);
            service.queryTaskStatus(taskId, out status, out isFinish);
            return GetMyResHeader(service);
        }

        public MyResHeader GetDownloadFilePath(MyAuthHeader aMyAuthHeader, long taskId, out string filePath)
        {
            BatchService.BatchService service = GetService(aMyAuthHeader);
            filePath = service.getDownloadFilePath(taskId);
            return GetMyResHeader(service);
        }
    }
}
