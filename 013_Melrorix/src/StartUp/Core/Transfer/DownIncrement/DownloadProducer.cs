/*
 * Runs the producer side of an incremental download for one account. It reads the last change time
 * from local settings, checks the server's changed counts, obtains a file id, waits out the server
 * queue, registers downloaders with their totals and clears local tables for unselected material
 * types. It then polls the server file list and enqueues each new file URL on the context's task
 * queue until generation is reported finished. Each server step retries up to three times; on
 * failure it bumps the context's failed count, posts error rows to the transfer and returns. The
 * fileid from the second step is shared with the later polls and with DoCancelTask.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using RENNOTIA.API.Melrorix;
using RENNOTIA.Bll;
using RENNOTIA.Common;
using RENNOTIA.Model;
using RENNOTIA.Model.MelrorixEnum;
using Melrorix.Framework;
using RENNOTIA.API.Melrorix.Request.AccountSplitDownload;
using System.Net;
using Melrorix.StartUp.Core.Transfer.Download;
using System.IO;
using System.Threading;
using DataDownLoadType = RENNOTIA.API.Melrorix.DataDownLoadType;

namespace Melrorix.StartUp.Core.Transfer.DownIncrement
{
    /// <summary>
    /// One instance serves one account's run. ProducerThread fills DownloadContext.TaskQueqe and
    /// sets DownloadContext.IsDownFinished, both held on the shared context rather than on this
    /// class.
    /// </summary>
    public class DownloadProducer
    {
         private Melrorix.Framework.ILogService _log;
        private DBKey _dbKey;
        private MyAuthHeader aMyAuthHeader;
        private RENNOTIA.API.Melrorix.Interfaces.IAccountSplitDownloadAPI _splitDownloadAPI;
        private string _errorMessage;
        private DownloaderFactory _downloaderFactory;
        /// <summary>
        /// Upper bound on the changed/total material ratio. For example, 250 changed out of 1000
        /// gives 0.25, which exceeds 0.2 and stops the increment with a request for a full
        /// download.
        /// </summary>
        private const float MAX_INCREMENT_SCALE = 0.2F;
        private DownIncrementTransferImpl _transfer;

        /// <summary>
        /// Queue position reported by the server. While polling it becomes -1 once the position
        /// reaches 0, and 0 on a polling error. It is reset to 0 after the wait step.
        /// </summary>
        public int WaitCount;
        private DownloadContext _downloadContext { get; set; }

        //用于捕捉多线程异常
        public ThreadExceptionDelegate ExceptionCatch { get; set; }
        /// <summary>
        /// Guards only the IsDownFinished assignment in the file-list loop.
        /// </summary>
        private object locker = new object();
        /// <summary>
        /// Server file id. It stays empty until GetChangedAccountFileId succeeds, and DoCancelTask
        /// does nothing while it is empty.
        /// </summary>
        private string fileid = "";

        public DownloadProducer(DownIncrementTransferImpl transfer
            , DownloaderFactory downloaderFactory
            , DownloadContext downloadContext)
        {
            _transfer = transfer;
            _downloaderFactory = downloaderFactory;
            _downloadContext = downloadContext;
            // Local database key of type Beiyong for this account. It is used for the settings
            // lookup, the click-value loads and the table deletions.
            _dbKey = new DBKey()
            {
                Type = DBType.Beiyong,
                AdType = _downloadContext.DownArgs.AdType,
                Key = _downloadContext.DownArgs.User.AccountID.ToString()
            };
            _log = Caliburn.Micro.IoC.Get<ILogService>();
            // Header built from DownArgs.User and used for every split-download call except the
            // changed-scale query, which builds its own header from _transfer.AccountState.
            aMyAuthHeader = new MyAuthHeader(BUser.LoginUserDicsGet(_downloadContext.DownArgs.User), _downloadContext.DownArgs.AdType);
            _splitDownloadAPI = Caliburn.Micro.IoC.Get<RENNOTIA.API.Melrorix.Interfaces.IAccountSplitDownloadAPI>();
        }

        /// <summary>
        /// Blocks the calling thread with Thread.Sleep during the queue wait (five-second steps)
        /// and the file-list poll (three-second steps). It can throw out to its caller if clearing
        /// local tables fails.
        /// </summary>
        public void ProducerThread()
        {
            // fileIdList holds every URL already enqueued across polls, so a URL repeated in a
            // later file list is queued only once. erroFileIdList does the same for URLs with
            // fid=null, so each of those is logged once.
            HashSet<string> fileIdList = new HashSet<string>();
            HashSet<string> erroFileIdList = new HashSet<string>();
            string filelistStr = "";
            Stopwatch sw = new Stopwatch();
            // Copy of the server's isGenerated flag from the latest successful file-list poll;
            // non-zero means generation is finished.
            int isDownFinished = 0;
            Exception caughtException = null;


            _log.Info("开始执行联网操作");
            sw.Reset();
            sw.Start();

            //查找最后下载的时间
            RENNOTIA.Model.Entity.DbSetting dbSetting = Caliburn.Micro.IoC.Get<RENNOTIA.Bll.Interfaces.IDbSettingBusiness>().GetSingle(_dbKey);
            _downloadContext.ChangeStartTime = dbSetting.LastChangeTime.Value;
            // Start and end both begin at the last change time. The end is replaced with the
            // server's lastChangeTime once the counts are accepted.
            _downloadContext.ChangeEndTime = _downloadContext.ChangeStartTime;

            MyAuthHeader myAuthHeaderTemp = new MyAuthHeader(
                BUser.LoginUserDicsGet(
                    BUser.GetUserByAccountId(_transfer.AccountState.AccountID))
                , _transfer.AccountState.AdType);
            GetChangedScaleRequestType request = new GetChangedScaleRequestType()
            {
                startTime = dbSetting.LastChangeTime.Value.ToString("yyyy-MM-dd HH:mm:ss"),
                cpcPlanIds = dbSetting.PlanIdList,
                queryPlanChangedScale = true,
                queryGroupChangedScale = true,
                queryCpcChangedScale = true,
                queryIdeaChangedScale = true
            };
            Response<GetChangedScaleResponse> resInfo = null;
            // Retry rule used by every server step. A system failure with status 100, or a
            // WebException, retries, up to three attempts. Any other exception or a normal
            // response ends the loop through break.
            for (int i = 0; i < 3; i++)
            {
                try
                {
                    caughtException = null;
                    resInfo = Caliburn.Micro.IoC.Get<RENNOTIA.API.Melrorix.Interfaces.IAccountSplitDownloadAPI>().GetChangedScale(myAuthHeaderTemp, request);
                    if (resInfo.IsSystemFailure && resInfo.status == 100)
                    {
                        _log.Error(resInfo.desc);
                        continue;
                    }
                    var changedScaleRes = resInfo.data;
                    //接口可以使用增量下载标志位
                    if (!changedScaleRes.isSupport)
                    {
                        // Each early return in this block marks the download as ended on the
                        // context. Because it returns from inside try, the error evaluation after
                        // the loop is skipped.
                        _downloadContext.IsDownFinished = true;
                        _transfer.AddTransferData("failed", "服务异常，请操作全量下载", TransferState.Error);
                        _log.Info("服务端判断不可以增量下载");
                        return;
                    }


                    // Each scale array holds the changed count at index 0 and the total count at
                    // index 1. For example, plan {2,40}, group {5,100}, keyword {30,800} and idea
                    // {13,60} give 50 changed out of 1000, a ratio of 0.05, which passes.
                    long totalChangedScale = changedScaleRes.planChangedScale[0] + changedScaleRes.groupChangedScale[0] + changedScaleRes.cpcChangedScale[0] + changedScaleRes.ideaChangedScale[0];

                    if (totalChangedScale == 0)
                    {
                        _downloadContext.IsDownFinished = true;
                        _transfer.AddTransferData("failed", "后台更新物料总数：0", TransferState.Stop);
                        _log.Info("后台更新物料总数为0");
                        return;
                    }
                    long totalScale = changedScaleRes.planChangedScale[1] + changedScaleRes.groupChangedScale[1] + changedScaleRes.cpcChangedScale[1] + changedScaleRes.ideaChangedScale[1];
                    // With a zero total the ratio check is skipped and the increment proceeds.
                    if (totalScale > 0)
                    {
                        if (((float)totalChangedScale) / totalScale > MAX_INCREMENT_SCALE)
                        {
                            _downloadContext.IsDownFinished = true;
                            _transfer.AddTransferData("failed", "下载更新失败，物料量级较大，请进行下载全量操作", TransferState.Error);
                            _log.Info("可下载数量比例超过" + MAX_INCREMENT_SCALE);
                            return;
                        }
                    }
                    // Reached only when the counts are accepted. The server's lastChangeTime
                    // becomes the end of the change window, and the four arrays are kept per
                    // DownType for the downloader totals below.
                    _downloadContext.ChangeEndTime = changedScaleRes.lastChangeTime;
                    _downloadContext.DownChangedScale = new Dictionary<DownType, long[]>();

                    _downloadContext.DownChangedScale.Add(DownType.Plan, changedScaleRes.planChangedScale);
                    _downloadContext.DownChangedScale.Add(DownType.Group, changedScaleRes.groupChangedScale);
                    _downloadContext.DownChangedScale.Add(DownType.Keyword, changedScaleRes.cpcChangedScale);
                    _downloadContext.DownChangedScale.Add(DownType.Idea, changedScaleRes.ideaChangedScale);
                }
                catch (System.Net.WebException webex)
                {
                    // A network error stores a generic message and retries. After a third
                    // consecutive one the loop ends with caughtException set.
                    caughtException = new Exception("网络连接异常，请检查网络连接后重试!");
                    _log.Error("创建FId" + webex.Status.ToString() + webex.Message);
                    _log.Error(webex);
                    continue;

                }
                catch (Exception ex)
                {
                    // Any other exception is not retried; the break below ends the loop with
                    // caughtException set.
                    caughtException = new Exception("增量下载物料失败,请稍后重试");
                    _log.Error("创建FId" + ex.Message);
                    _log.Error(ex);
                }
                break;
            }

            // An exception takes precedence over a server failure, and a system failure over a
            // business failure. caughtException is reset at the start of each attempt, so only an
            // exception from the last attempt fails the step.
            _errorMessage = caughtException != null ? caughtException.Message.ToString() :
                                resInfo.IsSystemFailure ? resInfo.desc :                         
                                resInfo.IsBizFailure ? resInfo.failures[0].message :
                                null;
            if (_errorMessage != null)
            {
                // Each failed step increments the context's failed count, posts rows under the
                // 'failed' and 'failed1' keys and returns.
                _downloadContext.IncrementThreadFailedCount();

                if (resInfo != null && resInfo.failures != null && resInfo.failures.Count > 0)
                {
                    _log.Error("获取增量数量错误: " + MyJson.SerializeObject(resInfo.failures));
                }
                _transfer.AddTransferData("failed", "获取增量数量请求:失败  " + _errorMessage, TransferState.Error);
                _transfer.AddTransferData("failed1", "获取增量数量失败，请稍后重试!", TransferState.Error);
                return;
            }
            sw.Stop();
            _log.Info("获取增量数量,耗时" + sw.Elapsed.TotalMilliseconds + "毫秒");



            sw.Start();
            Response<GetChangedAccountFileIdResponse> fileIdInfo = null;
            // SAVE_PATH is created before the file-id request so the fid.txt write below has a
            // directory.
            if (!Directory.Exists(DownloadContext.SAVE_PATH))
            {
                Directory.CreateDirectory(DownloadContext.SAVE_PATH);
            }
            for (int i = 0; i < 3; i++)
            {
                try
                {
                    caughtException = null;
                    // The change window starts at ChangeStartTime. Ids is passed as null when none
                    // are selected, otherwise as an array.
                    fileIdInfo = _splitDownloadAPI.GetChangedAccountFileId(aMyAuthHeader, _downloadContext.ChangeStartTime.ToString("yyyy-MM-dd HH:mm:ss"),
                        _downloadContext.DownArgs.Ids == null ? null : _downloadContext.DownArgs.Ids.ToArray(), _downloadContext.DownArgs.DataType);
                    if (fileIdInfo.IsSystemFailure && fileIdInfo.status == 100)
                    {
                        _log.Error(fileIdInfo.desc);
                        continue;
                    }
                    fileid = fileIdInfo.data.accountFileId;
                }
                catch (System.Net.WebException webex)
                {
                    caughtException = new Exception("网络连接异常，请检查网络连接后重试!");
                    _log.Error("创建FId" + webex.Status.ToString() + webex.Message);
                    _log.Error(webex);
                    continue;

                }
                catch (Exception ex)
                {
                    caughtException = new Exception("增量下载物料失败,请稍后重试");
                    _log.Error("创建FId" + ex.Message);
                    _log.Error(ex);
                }
                break;
            }

            // caughtException is reset at the start of each attempt, so only an exception from the
            // last attempt fails the step.
            _errorMessage = caughtException != null ? caughtException.Message.ToString() :
                                fileIdInfo.IsSystemFailure ? fileIdInfo.desc :
                                fileIdInfo.IsBizFailure ? fileIdInfo.failures[0].message :
                                null;

            if (_errorMessage != null)
            {
                _downloadContext.IncrementThreadFailedCount();

                if (fileIdInfo != null && fileIdInfo.failures!=null&&fileIdInfo.failures.Count > 0)
                {
                    _log.Error("发送增量下载请求失败: " + MyJson.SerializeObject(fileIdInfo.failures));
                }
                _transfer.AddTransferData("failed", "发送增量下载请求:失败  " + _errorMessage, TransferState.Error);
                _transfer.AddTransferData("failed1", "增量下载物料失败，请稍后重试!", TransferState.Error);
                return;
            }

            _log.Info("当前账户为" + _downloadContext.DownArgs.User.AccountID + "获取fid完成:" + fileid);
            // Only a non-empty id is written to fid.txt and reported. A write failure is logged
            // and the run continues.
            if (!fileIdInfo.IsBizFailure && !string.IsNullOrEmpty(fileid))
            {
                try { System.IO.File.WriteAllText(System.IO.Path.Combine(DownloadContext.SAVE_PATH, "fid.txt"), fileid); }
                catch (Exception ex){_log.Error("写fid文件时发生异常",ex);}
                _transfer.AddTransferData("getResponse", "发送请求: 成功", TransferState.Finished);
                // Progress moves to 5 after the request step and to 10 after the local cleanup
                // below.
                _transfer.ProgressValue = 5;
                _transfer.Process = 1;
            }
            sw.Stop();
            _log.Info("完成获取fid操作,耗时" + sw.Elapsed.TotalMilliseconds + "毫秒");


            sw.Reset();
            sw.Start();
            Response<GetWaitingCountResponse> resWaitingCount = null;
            for (int i = 0; i < 3; i++)
            {
                try
                {
                    caughtException = null;
                    // If the previous step returned an empty id without any failure, this call is
                    // made with the empty string.
                    resWaitingCount = _splitDownloadAPI.GetWaitCount(aMyAuthHeader, fileid);
                    if (resWaitingCount.IsSystemFailure && resWaitingCount.status == 100)
                    {
                        _log.Error(resWaitingCount.desc);
                        continue;
                    }
                    WaitCount = resWaitingCount.data.waitingCount;
                }
                catch (WebException ex)
                {
                    caughtException = new Exception("网络连接异常，请检查网络连接后重试!");
                    _log.Error("服务器交互时失败" + ex.Status.ToString() + ex.Message, ex);
                    continue;
                }
                catch (Exception ex)
                {
                    caughtException = new Exception("增量下载物料失败,请稍后重试");
                    _log.Error("获取物料信息失败", ex);
                }
                break;
            }

            // Unlike the earlier steps, a business failure here is reported with a fixed message
            // instead of failures[0].message.
            _errorMessage = caughtException != null ? caughtException.Message.ToString() :
                                resWaitingCount.IsSystemFailure ? resWaitingCount.desc :
                                resWaitingCount.IsBizFailure ? "服务器连接异常，请重试或联系客服!" :
                                null;

            if (_errorMessage != null)
            {
                _downloadContext.IncrementThreadFailedCount();

                if (resWaitingCount != null && resWaitingCount.failures != null && resWaitingCount.failures.Count > 0)
                {
                    _log.Error("获取排队人数失败: " + MyJson.SerializeObject(resWaitingCount.failures));
                }
                _transfer.AddTransferData("failed", "获取排队人数:失败  " + _errorMessage, TransferState.Error);
                _transfer.AddTransferData("failed1", "增量下载物料失败，请稍后重试!", TransferState.Error);
                return;
            }

            _log.Info("获取到当前的排队人数是" + WaitCount);
            if (!resWaitingCount.IsBizFailure)
            {
                // A failure already counted on the context ends the producer silently, without
                // error rows.
                if (_downloadContext.ThreadIsFailed())
                {
                    return;
                }
                // sumcount keeps the first position so the label shows progress against it. For
                // example, starting at 7 and later reading 3 gives 排队中(3/7).
                int sumcount = WaitCount;
                if (WaitCount > 0)
                {
                    _transfer.Result = string.Format("排队中({0}/{1})", WaitCount, sumcount);
                    _transfer.State = TransferState.Waiting;
                    while (true)
                    {
                        if (_downloadContext.ThreadIsFailed())
                        {
                            return;
                        }
                        // Same three-attempt retry as above, refreshing the queue label on each
                        // successful read.
                        for (int i = 0; i < 3; i++)
                        {
                            try
                            {
                                caughtException = null;
                                resWaitingCount = _splitDownloadAPI.GetWaitCount(aMyAuthHeader, fileid);
                                if (resWaitingCount.IsSystemFailure && resWaitingCount.status == 100)
                                {
                                    _log.Error(resWaitingCount.desc);
                                    continue;
                                }
                                WaitCount = resWaitingCount.data.waitingCount;
                                _transfer.Result = string.Format("排队中({0}/{1})", WaitCount, sumcount);
                            }
                            catch (WebException ex)
                            {
                                caughtException = new Exception("网络连接异常，请检查网络连接后重试!");
                                _log.Error("服务器交互时失败" + ex.Status.ToString() + ex.Message, ex);
                                continue;
                            }
                            catch (Exception ex)
                            {
                                caughtException = new Exception("增量下载物料失败,请稍后重试");
                                _log.Error("获取物料信息失败", ex);
                            }
                            break;
                        }
                        // An error ends the wait with WaitCount 0 and is reported by the check
                        // after the loop. Reaching position 0 ends the wait with WaitCount -1.
                        if ((caughtException != null) || resWaitingCount.IsSystemFailure || resWaitingCount.IsBizFailure)
                        {
                            WaitCount = 0;
                            break;
                        }
                        if (WaitCount == 0)
                        {
                            WaitCount = -1;
                            break;
                        }
                        // Polls every five seconds while still queued.
                        Thread.Sleep(5 * 1000);
                    }
                }
            }

            // Re-evaluates the last queue response, so an error raised during polling is reported
            // here. When the first position was already 0, this re-checks the response that
            // already passed above.
            _errorMessage = caughtException != null ? caughtException.Message.ToString() :
                                resWaitingCount.IsSystemFailure ? resWaitingCount.desc :
                                resWaitingCount.IsBizFailure ? "服务器连接异常，请重试或联系客服!" :
                                null;

            if (_errorMessage != null)
            {
                _downloadContext.IncrementThreadFailedCount();

                // resWaitingCount is not null here; it holds the response from the first query or
                // from a later poll.
                if (resWaitingCount.failures != null && resWaitingCount.failures.Count > 0)
                {
                    _log.Error("获取排队人数失败: " + MyJson.SerializeObject(resWaitingCount.failures));
                }
                _transfer.AddTransferData("failed", "获取排队人数:失败  " + _errorMessage, TransferState.Error);
                _transfer.AddTransferData("failed1", "增量下载物料失败，请稍后重试!", TransferState.Error);

                return;
            }

            _log.Info("获取到当前的排队人数是" + WaitCount);


            WaitCount = 0;
            sw.Stop();
            _log.Info("完成获取排队操作,耗时" + sw.Elapsed.TotalMilliseconds + "毫秒");



            // Account, Plan and Group downloaders are always registered; Keyword and Idea are
            // registered only when selected in DataType.
            _transfer.State = TransferState.Begin;
            _downloaderFactory.GetAddDownloader(_downloadContext, DownType.Account);
            _downloaderFactory.GetAddDownloader(_downloadContext, DownType.Plan);
            _downloaderFactory.GetAddDownloader(_downloadContext, DownType.Group);
            if (_downloadContext.DownArgs.DataType.IsKwdDown)
            {
                _downloaderFactory.GetAddDownloader(_downloadContext, DownType.Keyword);
            }
            if (_downloadContext.DownArgs.DataType.IsIdeaDown)
            {
                _downloaderFactory.GetAddDownloader(_downloadContext, DownType.Idea);
            }


            sw.Reset();
            _transfer.Process = 1;
            // For each material type with a positive changed count at index 0, the downloader's
            // Total is set and added to _transfer.Total. For example, plan 2, group 5, keyword 0
            // and idea 13 skip Keyword and add 20.
            foreach (var item in _downloadContext.DownChangedScale)
            {
                if (item.Value[0] > 0)
                {
                    var downloader = _downloaderFactory.GetAddDownloader(_downloadContext, item.Key);
                    downloader.Total = (int)item.Value[0];
                    _transfer.Total += downloader.Total;
                }
            }
            sw.Stop();
            // Reports the per-type totals just set.
            TraceMetrialCount();
           
            _log.Info("完成获取排队操作,耗时" + sw.Elapsed.TotalMilliseconds + "毫秒");
            sw.Reset();
            sw.Start();

            #region 加载URL转化
            try
            {
                // Click values are read from the local tables before the database region below can
                // delete any of them. ToDictionary throws on a duplicate id; any failure here is
                // only logged and the run continues.
                List<MKeyWord> kwClickValue = BKeyWord.GetAllClickValues(_dbKey, new EKeyWord[] { EKeyWord.CpcId, EKeyWord.ClickValue });
                _downloadContext.KeywordClickValueDic = kwClickValue.ToDictionary<MKeyWord, long, int>(cv => cv.CpcId, cv => cv.ClickValue);
                List<MIdea> ideaClickValue = BIdea.GetAllClickValues(_dbKey, new EIdea[] { EIdea.IdeaID, EIdea.ClickValue });
                _downloadContext.IdeaClickValueDic = ideaClickValue.ToDictionary<MIdea, long, int>(cv => cv.IdeaID, cv => cv.ClickValue);
            }
            catch (Exception ex) { _log.Error("加载URL转化数据异常：",ex); }
            #endregion

            #region 数据库操作
            // IsDeleteAccount clears all local data through ClearUUIDPool. Otherwise only the
            // tables of material types not selected in DataType are deleted, and selected types
            // stay in place.
            if (_downloadContext.DownArgs.IsDeleteAccount)
            {
                //全部删除
                if (!BCommon.ClearUUIDPool(_dbKey))
                {
                    // A failed clear counts as a thread failure and ends the producer.
                    _transfer.AddTransferData("lbl_deleteDB", "删除历史数据: 失败 文件可能被其他程序打开", TransferState.Error);
                    _downloadContext.IncrementThreadFailedCount();;
                    return;
                }
            }
            else
            {
                try
                {
                    DataDownLoadType dataType = _downloadContext.DownArgs.DataType;
                     
                    if (!dataType.IsKwdDown)
                    {
                        ((RENNOTIA.Bll.Interfaces.IMaterialBusiness)Caliburn.Micro.IoC.Get<RENNOTIA.Bll.Interfaces.IKeyWordBusiness>()).Delete(_dbKey);
                    }
                    if (!dataType.IsIdeaDown)
                    {
                        ((RENNOTIA.Bll.Interfaces.IMaterialBusiness)Caliburn.Micro.IoC.Get<RENNOTIA.Bll.Interfaces.IIdeaBusiness>()).Delete(_dbKey);
                    }
                    if (!dataType.IsExtraideaDown)
                    {
                        ((RENNOTIA.Bll.Interfaces.IMaterialBusiness)Caliburn.Micro.IoC.Get<RENNOTIA.Bll.Interfaces.IExtraideaBusiness>()).Delete(_dbKey);
                    }
                    if (!dataType.IsSuperCrownDown)
                    {
                        BSuperCrownidea.DeleteAll(_dbKey);
                        BMobileSuperCrownidea.DeleteAll(_dbKey);
                        BSuperCrownkeyword.DeleteAll(_dbKey);
                        BMobileSuperCrownkeyword.DeleteAll(_dbKey);
                    }
                    if (!dataType.IsCrownCommonKeyDown)
                    {
                        BCrownCommonKey.DeleteAll(_dbKey);
                        ((RENNOTIA.Bll.Interfaces.IMaterialBusiness)Caliburn.Micro.IoC.Get<RENNOTIA.Bll.Interfaces.ICrownCommonKeyMobileBusiness>()).Delete(_dbKey);   
                    }
                    if (!dataType.IsCrownListDown)
                    {
                        BCrownList.DeleteAll(_dbKey);
                        ((RENNOTIA.Bll.Interfaces.IMaterialBusiness)Caliburn.Micro.IoC.Get<RENNOTIA.Bll.Interfaces.ICrownListMobileBusiness>()).Delete(_dbKey);
                    }
                    if (!dataType.IsSubchainDown)
                    {
                        ((RENNOTIA.Bll.Interfaces.IMaterialBusiness)Caliburn.Micro.IoC.Get<RENNOTIA.Bll.Interfaces.ISubchainSingleLongBusiness>()).Delete(_dbKey);
                    }
                    if (!dataType.IsInputStyleDown)
                    {
                        Caliburn.Micro.IoC.Get<RENNOTIA.Bll.Interfaces.IInputStyleBindBusiness>().Delete(_dbKey);
                        Caliburn.Micro.IoC.Get<RENNOTIA.Bll.Interfaces.IInputStyleBusiness>().Delete(_dbKey);
                    }
                }
                catch (Exception)
                {
                    // A deletion error is counted and rethrown as a new generic exception, so it
                    // escapes ProducerThread to its caller. The original exception is not kept in
                    // it.
                    _downloadContext.IncrementThreadFailedCount();;
                    throw new Exception("清除本地数据时出错!");
                }
            }
            #endregion
            _transfer.AddTransferData("createJob", "生成任务: 成功", TransferState.Finished);
            _transfer.ProgressValue = 10;

            sw.Stop();
            _log.Info("完成数据库清理工作,耗时" + sw.Elapsed.TotalMilliseconds + "毫秒");

            sw.Reset();
            sw.Start();
            // Adds one label row per downloader that has result text, keyed by its DownType name
            // and using the current transfer state.
            foreach (var item in _downloaderFactory.DownloaderDic.Values)
            {
                if (item.GetResultLblText() != null)
                {
                    _transfer.AddTransferData(item.DownType.ToString(), item.GetResultLblText(), _transfer.State);
                }
            }
            sw.Stop();
            _log.Info("动态追加label操作,耗时" + sw.Elapsed.TotalMilliseconds + "毫秒");





            sw.Reset();
            sw.Start();
            Response<GetAccountSplitFileStatusResponse> changedFileListInfo = null;
            // Polls the server file list until it reports generation finished or the context is
            // marked failed, enqueuing new file URLs each round.
            do
            {
                if (_downloadContext.ThreadIsFailed())
                {
                    break;
                }
                Exception caughtAPIException = null;
                for (int i = 0; i < 3; i++)
                {
                    try
                    {
                        caughtAPIException = null;
                        changedFileListInfo = _splitDownloadAPI.GetFilelist(aMyAuthHeader, fileid);
                        if (changedFileListInfo.IsSystemFailure && changedFileListInfo.status == 100)
                        {
                            _log.Error(changedFileListInfo.desc);
                            continue;
                        }
                        filelistStr = changedFileListInfo.data.accountFilePath;
                        isDownFinished = changedFileListInfo.data.isGenerated;
                    }
                    catch (WebException ex)
                    {
                        caughtAPIException = new Exception("网络连接异常，请检查网络连接后重试!");
                        _log.Error("服务器交互时失败 " + ex.Status.ToString() + ex.Message, ex);
                        continue;
                    }
                    //特意添加try-catch打印异常
                    catch (Exception ex)
                    {
                        // Here the original exception is kept, so its own message becomes the
                        // reported error.
                        caughtAPIException = ex;
                        _log.Error("获取文件列表失败", ex);
                    }
                    break;
                }

                _errorMessage = caughtAPIException != null ? caughtAPIException.Message.ToString() :
                                changedFileListInfo.IsSystemFailure ? changedFileListInfo.desc :
                                changedFileListInfo.IsBizFailure ? "服务器连接异常，请重试或联系客服!" :
                                null;

                if (_errorMessage != null)
                {
                    _downloadContext.IncrementThreadFailedCount();;
                    _log.Error("获取文件列表失败: " + _errorMessage);
                    if (changedFileListInfo != null && changedFileListInfo.failures != null && changedFileListInfo.failures.Count > 0)
                    {
                        _log.Error("获取文件列表失败: " + MyJson.SerializeObject(changedFileListInfo.failures));
                    }
                    _transfer.AddTransferData("failed", "获取文件列表:失败  " + _errorMessage, TransferState.Error);
                    _transfer.AddTransferData("failed1", "增量下载物料失败，请稍后重试!", TransferState.Error);
                    return;
                }

                try
                {
                    // An empty path adds nothing this round; the loop still sleeps and polls
                    // again.
                    if (!string.IsNullOrEmpty(filelistStr))
                    {
                        // accountFilePath holds JSON whose materialList is an array of entries,
                        // each with type, status and an fid array of file URLs.
                        Newtonsoft.Json.Linq.JObject TempFieldList = Newtonsoft.Json.Linq.JObject.Parse(filelistStr);
                        if (string.IsNullOrEmpty(TempFieldList["materialList"].ToString()))
                        {
                            // In a do-while, continue jumps to the loop condition. An empty
                            // materialList therefore skips both the IsDownFinished update and the
                            // three-second sleep, and the next poll starts at once.
                            continue;
                        }
                        var TempFieldListArray = Newtonsoft.Json.Linq.JArray.Parse(TempFieldList["materialList"].ToString());


                        List<SGmodel> changedFileList = new List<SGmodel>();
                        foreach (Newtonsoft.Json.Linq.JToken t in TempFieldListArray)
                        {

                            object tt = t;
                            string filetype = Newtonsoft.Json.Linq.JObject.Parse(tt.ToString())["type"].ToString();
                            string status = Newtonsoft.Json.Linq.JObject.Parse(tt.ToString())["status"].ToString();
                            var downlist = Newtonsoft.Json.Linq.JArray.Parse(Newtonsoft.Json.Linq.JObject.Parse(tt.ToString())["fid"].ToString());

                            foreach (Newtonsoft.Json.Linq.JToken tt1 in downlist)
                            {
                                string fileurl = tt1.ToString();
                                // URLs containing fid=null are never queued, only logged the first
                                // time they appear.
                                if (fileurl.Contains("fid=null"))
                                {
                                    if (!erroFileIdList.Contains(fileurl))
                                    {
                                        erroFileIdList.Add(fileurl);
                                        _log.Error("文件列表为空：" + fileurl);
                                    }
                                }
                                else if (!fileIdList.Contains(fileurl))
                                {
                                    fileIdList.Add(fileurl);
                                    SGmodel model = new SGmodel();
                                    // Every URL of an entry gets that entry's type and status.
                                    // Convert.ToInt32 throws on non-numeric text, which the catch
                                    // below handles.
                                    model.filetype = Convert.ToInt32(filetype);
                                    model.status = Convert.ToInt32(status);
                                    model.url = fileurl;
                                    model.retrycount = 0;
                                    changedFileList.Add(model);
                                }

                            }

                        }

                        foreach (SGmodel item in changedFileList)
                        {
                            _downloadContext.TaskQueqe.Enqueue(item);
                        }


                        lock (locker)
                        {
                            // IsDownFinished follows isGenerated, where non-zero means finished,
                            // and it also ends the do-while.
                            _downloadContext.IsDownFinished = isDownFinished == 0 ? false : true;
                        }


                    }
                    // Waits three seconds between polls while generation continues.
                    if (!_downloadContext.IsDownFinished && !_downloadContext.ThreadIsFailed())
                    {
                        Thread.Sleep(3 * 1000);
                    }
                }
                catch (Exception ex)
                {
                    _log.Error("解析文件列表时失败", ex);
                    // A parse failure counts towards the context's failed count. While
                    // ThreadIsFailed stays false the loop polls again; once it turns true,
                    // ExceptionCatch reports a connection error and the loop ends.
                    _downloadContext.IncrementThreadFailedCount();
                    if (_downloadContext.ThreadIsFailed())
                    {
                        ExceptionCatch?.Invoke(new Exception("服务器连接异常，请稍后重试!"));
                    }
                }

            }
            while (!_downloadContext.IsDownFinished && !_downloadContext.ThreadIsFailed());
            sw.Stop();
            _log.Info("从服务端获取文件列表操作完成,耗时" + sw.Elapsed.TotalMilliseconds + "毫秒");
        }

        /// <summary>
        /// Asks the server to cancel the task for fileid, using the same retry rule as the other
        /// calls, and does nothing before a file id has been obtained. The server's isCanceled
        /// result is stored in the context's IsCancel.
        /// </summary>
        public void DoCancelTask()
        {
            if (!string.IsNullOrEmpty(fileid))
            {
                for (int i = 0; i < 3; i++)
                {
                    try
                    {
                        var res = _splitDownloadAPI.CancelTask(aMyAuthHeader, fileid);
                        if (res.IsSystemFailure && res.status == 100)
                        {
                            _log.Error(res.desc);
                            continue;
                        }
                        _downloadContext.IsCancel = res.data.isCanceled;
                        _log.Error("取消任务已发送,结果" + _downloadContext.IsCancel.ToString());
                    }
                    catch (System.Net.WebException ex)
                    {
                        _log.Error(ex);
                        continue;
                    }
                    catch (Exception ex)
                    {
                        _log.Error(ex);
                    }

                    break;
                }
            }

        }


        private void RefreshProcess(string type, int count, int count1)
        {
        }

        /// <summary>
        /// Copies the Total of the Plan, Group, Keyword and Idea downloaders into a count record
        /// and sends it as a trace event. Account and other types are ignored, and a type without a
        /// downloader keeps the record's default.
        /// </summary>
        private void TraceMetrialCount()
        {
            Melrorix.Windows.Trace.MetrialCountContent content = new Melrorix.Windows.Trace.MetrialCountContent();

            foreach (IDownloader d in _downloaderFactory.DownloaderDic.Values)
            {
                switch (d.DownType)
                {
                    case DownType.Plan:
                        content.PlanCount = d.Total;
                        break;
                    case DownType.Group:
                        content.GroupCount = d.Total;
                        break;
                    case DownType.Keyword:
                        content.KeywordCount = d.Total;
                        break;
                    case DownType.Idea:
                        content.IdeaCount = d.Total;
                        break;
                    default:
                        break;
                }
            }

            TraceFramework.TraceUtil.TraceEvent(1010, content);
        }
    }
}
