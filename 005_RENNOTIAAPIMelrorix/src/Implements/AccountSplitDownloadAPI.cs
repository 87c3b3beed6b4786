/*
 * Wraps an account split download service. Each request-typed method posts its request through the
 * injected IAPIService and returns the typed Response. The MyAuthHeader overloads build those
 * requests: each turns the auth header into a request header with ConvertRequestHeader, fills a
 * body and calls the matching request-typed method. Any exception is logged by message and
 * rethrown. The status, waiting-count and cancel helpers identify a job by an account file ID
 * string. The two file-ID helpers share the watcher field.
 */
using Melrorix.Framework;
using System;
using System.Diagnostics;
using RENNOTIA.API.Melrorix.Request.AccountSplitDownload;
using RENNOTIA.Log;
using RENNOTIA.API.Melrorix.Interfaces;
using RENNOTIA.Model;

namespace RENNOTIA.API.Melrorix.Implements
{
    /// <summary>
    /// 账户分段
    /// </summary>
    public class AccountSplitDownloadAPI : IAccountSplitDownloadAPI
    {

        /// <summary>
        /// 获取账户文件ID
        /// </summary>
        /// <returns></returns>
        public Response<GetAccountFileIdResponse> GetAccountFileId(GetAccountFileIdRequest request)
        {
            return api.Post<GetAccountFileIdResponse>(request);
        }

        /// <summary>
        /// 获取账户文件状态
        /// </summary>
        /// <returns></returns>
        public Response<GetAccountSplitFileStatusResponse> GetAccountSplitFileStatus(GetAccountSplitFileStatusRequest request)
        {
            return api.Post<GetAccountSplitFileStatusResponse>(request);
        }

        /// <summary>
        /// The reply must carry data, because both out values are copied from res.data before the
        /// response is returned.
        /// </summary>
        public Response<GetAccountSplitFileStatusResponse> GetAccountSplitFileStatus(GetAccountSplitFileStatusRequest request, out int isGenerated, out string accountFilePath)
        {
            Response<GetAccountSplitFileStatusResponse> res = api.Post<GetAccountSplitFileStatusResponse>(request);

            isGenerated = res.data.isGenerated;
            accountFilePath = res.data.accountFilePath;

            return res;
        }

        /// <summary>
        /// 获取队列任务等待数
        /// </summary>
        /// <returns></returns>
        public Response<GetWaitingCountResponse> GetWaitingCount(GetWaitingCountRequest request)
        {
            return api.Post<GetWaitingCountResponse>(request);
        }

        /// <summary>
        /// As with the status overload, the reply must carry data, since waitingCount is read from
        /// res.data.
        /// </summary>
        public Response<GetWaitingCountResponse> GetWaitingCount(GetWaitingCountRequest request, out int waitingCount)
        {
            Response<GetWaitingCountResponse> res = api.Post<GetWaitingCountResponse>(request);
            waitingCount = res.data.waitingCount;
            return res;
        }

        /// <summary>
        /// 获取系统当前时间
        /// </summary>
        /// <returns></returns>
        public Response<GetCurrentTimeResponse> GetCurrentTime(GetCurrentTimeRequest request)
        {
            return api.Post<GetCurrentTimeResponse>(request);
        }

        /// <summary>
        /// 获取数据下载规模接口
        /// </summary>
        /// <returns></returns>
        public Response<GetMaterialCountResponse> GetMaterialCount(GetMaterialCountRequest request)
        {
            return api.Post<GetMaterialCountResponse>(request);
        }


        /// <summary>
        /// 取消账户下载任务
        /// </summary>
        /// <returns></returns>
        public Response<CancelTaskResponse> CancelTask(CancelTaskRequest request)
        {
            return api.Post<CancelTaskResponse>(request);
        }

        /// <summary>
        /// The reply must carry data, because isCanceled is copied from res.data.
        /// </summary>
        public Response<CancelTaskResponse> CancelTask(CancelTaskRequest request, out bool isCanceled)
        {
            Response<CancelTaskResponse> res = api.Post<CancelTaskResponse>(request);
            isCanceled = res.data.isCanceled;
            return res;
        }

        /// <summary>
        /// 获取增量账户文件Id
        /// </summary>
        /// <returns></returns>
        public Response<GetChangedAccountFileIdResponse> GetChangedAccountFileId(GetChangedAccountFileIdRequest request)
        {
            return api.Post<GetChangedAccountFileIdResponse>(request);
        }

        /// <summary>
        /// 获取增量数据规模接口
        /// </summary>
        /// <returns></returns>
        public Response<GetChangedScaleResponse> GetChangedScale(GetChangedScaleRequest request)
        {
            return api.Post<GetChangedScaleResponse>(request);
        }

        /// <summary>
        /// Transport that every call in this class posts through; the class itself only builds
        /// requests and reads replies.
        /// </summary>
        private IAPIService api;
        private ILogService log;
        /// <summary>
        /// Shared by both file-ID helpers, which reset it and start it just before sending their
        /// request.
        /// </summary>
        private Stopwatch watcher = new Stopwatch();
        /// <summary>
        /// It is only read, as the label in the performance log line.
        /// </summary>
        private string accountId;

        public AccountSplitDownloadAPI(IAPIService api, ILogService log)
        {
            this.api = api;
            this.log = log;
        }
        // 获取整账户文件ID
        public Response<GetAccountFileIdResponse> GetAccountFileId(MyAuthHeader aMyAuthHeader, long[] aPlanIds, DataDownLoadType dtType)
        {
            try
            {
                log.Info("开始 下载整账户数据");
                #region 构造RPC方法Params
                // Full-account body: the plan IDs are passed as given, quality data is requested
                // and temporary data is not.
                SplitAccountFileType dto = new SplitAccountFileType();
                dto.cpcPlanIds = aPlanIds;
                dto.includeQuality = true;
                dto.includeTemp = false;
                // With a null dtType no opt is sent. Otherwise opt carries one string map entry,
                // downloadType, set to dtType.DownloadString.
                if (dtType != null)
                {
                    StringMapItemType stringMap = new StringMapItemType();
                    stringMap.key = "downloadType";
                    stringMap.value = dtType.DownloadString;

                    OptType opt = new OptType();
                    opt.optString = new StringMapItemType[] { stringMap };
                    dto.opt = opt;
                }
                #endregion

                #region 性能指标
                log.Info("开始 获取文件ID");
                // Reset comes before Start so the stopwatch counts only this request, not time
                // left over from an earlier call on the same instance.
                watcher.Reset();
                log.Info(string.Format("----------------------------{0}:开始获取物料下载性能数据----------------------------", accountId));
                watcher.Start();
                Response<GetAccountFileIdResponse> ret = this.GetAccountFileId(new GetAccountFileIdRequest()
                {
                    header = aMyAuthHeader.ConvertRequestHeader(),
                    body = dto
                });
                log.Info("end");
                #endregion

                return ret;
            }
            catch (Exception oEX)
            {
                log.Error(oEX.Message);
                // Only the message is logged, then the same exception is rethrown to the caller;
                // every helper below handles errors the same way.
                throw oEX;
            }
        }

        // 查询账户等待任务数
        public Response<GetWaitingCountResponse> GetWaitCount(MyAuthHeader aMyAuthHeader, string fid)
        {
            try
            {
                // The body carries only the account file ID, with fid passed unchanged.
                return this.GetWaitingCount(new GetWaitingCountRequest()
                {
                    header = aMyAuthHeader.ConvertRequestHeader(),
                    body = new GetWaitingCountRequestType()
                    {
                        accountFileId = fid
                    }
                });
            }
            catch (Exception oEX)
            {
                log.Error(oEX.Message);
                throw oEX;
            }
        }

        // 取消账户下载任务
        public Response<CancelTaskResponse> CancelTask(MyAuthHeader aMyAuthHeader, string fid)
        {
            try
            {
                return this.CancelTask(new CancelTaskRequest()
                {
                    header = aMyAuthHeader.ConvertRequestHeader(),
                    body = new CancelTaskRequestType()
                    {
                        accountFileId = fid
                    }
                });
            }
            catch (Exception oEX)
            {
                log.Error(oEX.Message);
                throw oEX;
            }
        }

        // 查询账户文件状态
        public Response<GetAccountSplitFileStatusResponse> GetFilelist(MyAuthHeader aMyAuthHeader, string fileid)
        {
            try
            {
                // This uses the status overload without out values, so a reply with no data is
                // returned to the caller rather than read here.
                return this.GetAccountSplitFileStatus(new GetAccountSplitFileStatusRequest()
                {
                    header = aMyAuthHeader.ConvertRequestHeader(),
                    body = new GetAccountSplitFileStatusRequestType()
                    {
                        accountFileId = fileid
                    }
                });
            }
            catch (Exception oEX)
            {
                log.Error(oEX.Message);
                throw oEX;
            }
        }

        // 获取系统当前时间
        public Response<GetCurrentTimeResponse> GetCurrentTime(MyAuthHeader aMyAuthHeader)
        {
            try
            {
                // GetCurrentTimeRequest gets no body here; only the header is set.
                return this.GetCurrentTime(new GetCurrentTimeRequest()
                {
                    header = aMyAuthHeader.ConvertRequestHeader()
                });
            }
            catch (Exception oEX)
            {
                log.Error(oEX.Message);
                throw oEX;
            }
        }

        // 获取数据下载规模
        public Response<GetMaterialCountResponse> GetMetrialCount(MyAuthHeader aMyAuthHeader, DataDownLoadType dtType, long[] planids)
        {
            try
            {
                // dtType is read without a null check, so unlike the file-ID helpers it must be
                // non-null here. Its DownloadString goes straight into the body instead of through
                // opt.
                return this.GetMaterialCount(new GetMaterialCountRequest()
                {
                    header = aMyAuthHeader.ConvertRequestHeader(),
                    body = new GetMaterialCountRequestType()
                    {
                        cpcPlanIds = planids,
                        downloadType = dtType.DownloadString
                    }
                });
            }
            catch (Exception oEX)
            {
                log.Error(oEX.Message);
                throw oEX;
            }

        }

        // 获取增量账户文件Id
        public Response<GetChangedAccountFileIdResponse> GetChangedAccountFileId(MyAuthHeader aMyAuthHeader, String startTiem, long[] planIds, DataDownLoadType dtType)
        {
            try
            {
                log.Info("开始 下载增量数据");
                #region 构造RPC方法Params
                GetChangedAccountFileIdRequestType dto = new GetChangedAccountFileIdRequestType();
                // startTiem is copied as a string with no parsing, so its format is whatever the
                // caller passes.
                dto.startTime = startTiem;
                dto.cpcPlanIds = planIds;
                dto.includeQuality = true;
                dto.includeTemp = false;
                // The opt rule matches the full-account helper: opt is omitted when dtType is null
                // and otherwise holds the single downloadType entry.
                if (dtType != null)
                {
                    StringMapItemType stringMap = new StringMapItemType();
                    stringMap.key = "downloadType";
                    stringMap.value = dtType.DownloadString;

                    OptType opt = new OptType();
                    opt.optString = new StringMapItemType[] { stringMap };
                    dto.opt = opt;
                }
                #endregion

                #region 性能指标
                log.Info("开始 获取文件ID");
                watcher.Reset();
                log.Info(string.Format("----------------------------{0}:开始获取物料下载性能数据----------------------------", accountId));
                watcher.Start();
                Response<GetChangedAccountFileIdResponse> ret = this.GetChangedAccountFileId(new GetChangedAccountFileIdRequest() { header = aMyAuthHeader.ConvertRequestHeader(), body = dto });
                log.Info("end");
                #endregion

                return ret;
            }
            catch (Exception oEX)
            {
                log.Error(oEX.Message);
                throw oEX;
            }
        }

        public Response<GetChangedScaleResponse> GetChangedScale(MyAuthHeader aMyAuthHeader, GetChangedScaleRequestType body)
        {
            try
            {
                // The caller builds the whole body; only the header is added here.
                return this.GetChangedScale(new GetChangedScaleRequest() { header = aMyAuthHeader.ConvertRequestHeader(), body = body });
            }
            catch (Exception oEX)
            {
                log.Error(oEX.Message);
                throw oEX;
            }
        }
    }
}
