/*
 * Runs a multi-step asynchronous account download: it asks a service proxy for a file ID for the
 * chosen plans, polls until the server has generated the file, fetches its download path, then
 * posts to that path and streams the zip into a fresh local folder. After that it unzips the file
 * and sorts the extracted files by name. Each step starts the next from its completion handler, so
 * control runs getAccountFileCompleted, then getAccountFileStatusCompleted (repeated while
 * pending), then getAccountFilePathCompleted, then GetResponseAsyncCallBack, which does download,
 * unzip and file listing in turn. Every step reports through AsyncDownCallback with a state and a
 * progress stage, so a handler must be attached before BeginFileDownLoad. Steps share the file ID,
 * the account ID, the error flag, the phase stopwatch and the static StartCancel flag, which most
 * steps check to stop early.
 */
using System;
using System.Diagnostics;
using RENNOTIA.API.Melrorix.AccountDownloadService;
using RENNOTIA.API.Melrorix.Common;
using System.Threading;
using System.Net;
using RENNOTIA.Log;
using RENNOTIA.Model;
using System.IO;
using RENNOTIA.Common;

namespace RENNOTIA.API.Melrorix.Servers
{
    /// <summary>
    /// The download's state lives in instance fields, so one instance carries one download at a
    /// time; starting another on the same instance overwrites the file ID and the stopwatches.
    /// </summary>
    public class ServiceAccountDownload : MyService
    {
        #region 事件
        /// <summary>
        /// 异步账户下载完成回调
        /// 异步方法回调
        /// </summary>
        public event AsyncDownCallbackMethod AsyncDownCallback;
        #endregion
        #region 属性
        /// <summary>
        /// The backing field is static, so setting it to 1 asks every instance in the process to
        /// stop at its next check; the handlers compare only with 1, so any other value lets the
        /// download carry on.
        /// </summary>
        public static int StartCancel
        {
            get { return startCancel; }
            set { startCancel = value; }
        }

        /// <summary>
        /// Upper bound on attempts to build and send the download POST; with a 5 second pause
        /// before each retry, five failures cost about 20 seconds of sleeping before the final
        /// error.
        /// </summary>
        private const int maxRetryTimes = 5;
        private static int startCancel = 0;
        /// <summary>
        /// 是否存在出现下载错误
        /// </summary>
        private bool downloadErrorAppears;
        /// <summary>
        /// 下载文件ID
        /// </summary>
        private string aFileID;
        /// <summary>
        /// 帐号ID
        /// </summary>
        private string accountId;
        /// <summary>
        /// token and fid are filled in by GenerateHttpRequest just before they are copied into the
        /// POST body, so they hold values only once a download attempt has begun.
        /// </summary>
        private string token;
        /// <summary>
        /// 与服务器连接识别标识
        /// </summary>
        private string fid;
        /// <summary>
        /// watcher times one phase at a time: each phase resets and starts it, and the phase's
        /// success path logs ElapsedMilliseconds to the timing log as steps 1 to 5; error returns
        /// skip the log.
        /// </summary>
        private Stopwatch watcher = new Stopwatch();
        /// <summary>
        /// timeOut starts at the first "not yet generated" poll and is reset and stopped on every
        /// way out of the status handler.
        /// </summary>
        private Stopwatch timeOut = new Stopwatch();
        #endregion
        #region 方法
        /// <summary>
        /// 转换验证信息
        /// </summary>
        /// <param name="aMyAuthHeader"></param>
        /// <returns></returns>
        private AuthHeader ConvertAuthHeader(MyAuthHeader aMyAuthHeader)
        {
            // accountId is captured before validation, so it is set even when validation fails; it
            // later goes into the download POST body.
            accountId = aMyAuthHeader.AccountId;
            // ValidationAuthHeader is inherited and takes the header by ref; a false result
            // returns null, so the proxy is created with no auth header value.
            if (!this.ValidationAuthHeader(ref aMyAuthHeader))
            {
                return null;
            }

            // The token copied here is the one GenerateHttpRequest later reads back from
            // aService.AuthHeaderValue for the POST body.
            AuthHeader authHeader = new AuthHeader();
            authHeader.agentusername = aMyAuthHeader.AgentName;
            authHeader.agentpassword = aMyAuthHeader.AgentPassword;
            authHeader.username = aMyAuthHeader.UserName;
            authHeader.password = aMyAuthHeader.UserPassword;
            authHeader.token = aMyAuthHeader.token;
            return authHeader;
        }

        /// <summary>
        /// 获取返回头信息
        /// </summary>
        /// <param name="aService"></param>
        /// <returns></returns>
        private MyResHeader GetMyResHeader(AccountDownloadService.AccountDownloadService aService)
        {
            // A missing response header yields null; all three completion handlers read IsFail on
            // the result directly, so a null here throws inside their try and ends in their catch,
            // which reports ERROR with a null header.
            if (aService.ResHeaderValue == null)
            {
                MyLog.APIMelrorix.Print.Error("获取账户信息结束 aResHeader is Null");
                return null;
            }
            //对象赋值
            MyResHeader aResHeader = new MyResHeader();
            aResHeader.desc = aService.ResHeaderValue.desc;
            aResHeader.oprs = aService.ResHeaderValue.oprs;
            aResHeader.oprtime = aService.ResHeaderValue.oprtime;
            aResHeader.quota = aService.ResHeaderValue.quota;
            aResHeader.rquota = aService.ResHeaderValue.rquota;
            aResHeader.status = aService.ResHeaderValue.status;
            //加载错误信息
            if (aService.ResHeaderValue.failures == null)
            {
                // With no failures array the header goes back as a success and IsFail is not set
                // here.
                MyLog.APIMelrorix.Print.Debug(string.Format("API 请求返回成功 {0}", aResHeader.status.ToString()));
                return aResHeader;
            }

            aResHeader.failures = new System.Collections.Generic.List<MyFailure>();
            MyFailure aMyFailure;
            foreach (Failure aFailure in aService.ResHeaderValue.failures)
            {
                aMyFailure = new MyFailure();
                aMyFailure.code = aFailure.code;
                aMyFailure.content = aFailure.content;
                aMyFailure.message = aFailure.message;
                aMyFailure.position = aFailure.position;

                aResHeader.failures.Add(aMyFailure);
                MyLog.APIMelrorix.Print.Debug(string.Format("请求返回的错误信息 {0}", aMyFailure.ToString()));
            }

            // IsFail is true only if the array had at least one entry; an empty array gives a
            // header that is not failed.
            aResHeader.IsFail = (aResHeader.failures.Count > 0);
            return aResHeader;
        }

        /// <summary>
        /// 获取账户服务
        /// </summary>
        /// <param name="aMyAuthHeader"></param>
        /// <returns></returns>
        private AccountDownloadService.AccountDownloadService GetAccountService(MyAuthHeader aMyAuthHeader)
        {
            // One proxy serves the whole download: the completion handlers get this object back as
            // sender and start the next call on it, so every step uses the same auth header.
            AccountDownloadService.AccountDownloadService aService = new AccountDownloadService.AccountDownloadService();
            aService.AuthHeaderValue = this.ConvertAuthHeader(aMyAuthHeader);
            return aService;
        }

        #region 异步回调
        private void AsyncDownCallbackMethod(
            MyResHeader ResHeader,
            EnumState State,
            EnumProgressType Type
        )
        {
            // Overload for reports with no payload; Data goes out as null.
            this.AsyncDownCallbackMethod(ResHeader, State, Type, null);
        }
        private void AsyncDownCallbackMethod(
            MyResHeader ResHeader,
            EnumState State,
            EnumProgressType Type,
            Object Data
        )
        {
            // Every step reports through this method, so with no subscriber each report throws; in
            // BeginFileDownLoadBySelectType that exception is caught and only logged, so the
            // download never starts.
            if (this.AsyncDownCallback == null)
            {
                throw new Exception("使用异步方法必须 实例 BeginFileDownLoadCompleted 事件");
            }

            //事件参数
            AsyncDownEventArgs aArgs = new AsyncDownEventArgs();
            aArgs.ProgressType = Type;
            aArgs.State = State;
            aArgs.Data = Data;

            // The subscriber runs synchronously on the thread that raised the current step, so a
            // slow subscriber delays the next step.
            this.AsyncDownCallback(ResHeader, aArgs);
        }
        #endregion

        #region 异步下载账户
        /// <summary>
        /// 异步下载账户
        /// </summary>
        public void BeginFileDownLoad(MyAuthHeader aMyAuthHeader, long[] aPlanIds, DataDownLoadType dtType)
        {
            // Thin wrapper; both public entry points behave the same.
            BeginFileDownLoadBySelectType(aMyAuthHeader, aPlanIds, dtType);
        }

        /// <summary>
        /// 异步下载账户 
        /// </summary>
        public void BeginFileDownLoadBySelectType(MyAuthHeader aMyAuthHeader, long[] aPlanIds, DataDownLoadType dtType)
        {
            try
            {
                MyLog.APIMelrorix.Print.Info("开始 下载整账户数据");
                //获取服务
                AccountDownloadService.AccountDownloadService aService = this.GetAccountService(aMyAuthHeader);

                //文件参数
                AccountFileType aFileType = new AccountFileType();
                //计划ID数组
                aFileType.cpcPlanIds = aPlanIds;
                //是否生成临时创意物料
                aFileType.includeQuality = true;
                //是否生成未命中创建规则类的影响上线的提示物料
                aFileType.includeTemp = false;

                //Manual:T406041 账户选择性下载
                if (dtType != null)
                {
                    // Encodes the selection as six 0/1 characters in the fixed order IsKwdDown,
                    // IsIdeaDown, IsExtraideaDown, IsSuperCrownDown, IsCrownCommonKeyDown,
                    // IsCrownListDown; with only keywords and ideas selected the value is
                    // "110000". When dtType is null no opt is sent.
                    StringMapItemType aOpt = new StringMapItemType();
                    aOpt.key = "downloadType";
                    string aKWD = dtType.IsKwdDown ? "1" : "0";
                    string aIdeaD = dtType.IsIdeaDown ? "1" : "0";
                    string aExtraIdeaD = dtType.IsExtraideaDown ? "1" : "0";
                    string aCrownIdeaD = dtType.IsSuperCrownDown ? "1" : "0";
                    string aCrownKwdD = dtType.IsCrownCommonKeyDown ? "1" : "0";
                    string aCrownListD = dtType.IsCrownListDown ? "1" : "0";
                    aOpt.value = aKWD + aIdeaD + aExtraIdeaD + aCrownIdeaD + aCrownKwdD + aCrownListD;
                    OptType aType = new OptType();
                    aType.optString = new StringMapItemType[1] { aOpt };
                    aFileType.opt = aType;
                }

                //侦听下载完成事件
                aService.getAccountFileCompleted += new getAccountFileCompletedEventHandler(this.getAccountFileCompleted);
                MyLog.APIMelrorix.Print.Info("开始 获取文件ID");
                // Phase 1 timing (getting the file ID) starts here and is stopped in
                // getAccountFileCompleted.
                watcher.Reset();
                MyLog.TimeLog.Print.Debug(string.Format("----------------------------{0}:开始获取物料下载性能数据----------------------------", accountId));
                watcher.Start();
                // A fresh non-failed header goes out with ACTION at stage ZERO to announce the
                // first phase before any server reply exists.
                MyResHeader aResHeader = new MyResHeader();
                aResHeader.IsFail = false;
                this.AsyncDownCallbackMethod(aResHeader, EnumState.ACTION, EnumProgressType.PROGRESS_ZERO);
                // Returns at once; the reply arrives in getAccountFileCompleted, which is
                // subscribed above before the call is made.
                aService.getAccountFileAsync(aFileType);
                MyLog.Windows.Print.Info("end");
            }
            catch (Exception e)
            {
                // Failures before the async call are only logged; no ERROR report is sent to the
                // subscriber.
                MyLog.Windows.Print.Error(e.Message);
            }
        }
        /// <summary>
        /// 点击下载方法
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void getAccountFileCompleted(object sender, getAccountFileCompletedEventArgs e)
        {
            try
            {
                //获取服务 -> 获取返回的头部 -> 判断是否有错误 
                AccountDownloadService.AccountDownloadService aService = (AccountDownloadService.AccountDownloadService)sender;
                // On a failed header the chain stops with ERROR at stage ZERO; otherwise e.Result
                // becomes the file ID that the status poll, the path request, the POST body and
                // the zip file name all use.
                MyResHeader aResHeader = this.GetMyResHeader(aService);
                if (aResHeader.IsFail)
                {
                    this.AsyncDownCallbackMethod(aResHeader, EnumState.ERROR, EnumProgressType.PROGRESS_ZERO);
                    return;
                }
                //通知下载头部返回
                this.aFileID = e.Result;
                // END closes stage ZERO before ACTION opens stage THREE, so a listener sees each
                // stage opened by ACTION and closed by END or ERROR.
                this.AsyncDownCallbackMethod(aResHeader, EnumState.END, EnumProgressType.PROGRESS_ZERO);
                MyLog.APIMelrorix.Print.Info(string.Format("结束 获取文件ID {0}", this.aFileID));

                //Manual:T1533 服务器文件生成中。。。。。。
                watcher.Stop();
                MyLog.TimeLog.Print.Debug(string.Format("1.获取文件ID：{0}毫秒", watcher.ElapsedMilliseconds));
                MyLog.APIMelrorix.Print.Info("开始 获取文件生成状态");
                watcher.Reset();
                watcher.Start();
                // The status handler is subscribed once on the shared proxy;
                // getAccountFileStatusCompleted then re-issues the same call itself, so each poll
                // comes back to that handler without another subscription.
                this.AsyncDownCallbackMethod(aResHeader, EnumState.ACTION, EnumProgressType.PROGRESS_THREE);
                //侦听下载完成事件
                aService.getAccountFileStatusCompleted += new getAccountFileStatusCompletedEventHandler(this.getAccountFileStatusCompleted);
                //服务器生成文件
                aService.getAccountFileStatusAsync(this.aFileID);
            }
            catch (Exception ex)
            {
                MyLog.APIMelrorix.Print.Error("获取文件ID异常:", ex);
                // ERROR goes out with a null header here, so subscribers must accept a null
                // ResHeader.
                this.AsyncDownCallbackMethod(null, EnumState.ERROR, EnumProgressType.PROGRESS_ZERO);
            }
        }
        /// <summary>
        /// 获取文件状态
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void getAccountFileStatusCompleted(object sender, getAccountFileStatusCompletedEventArgs e)
        {
            try
            {
                //Manual:T539 手动取消下载操作
                if (ServiceAccountDownload.startCancel == 1)
                {
                    // This cancel check comes before the header is read, so a cancel wins over
                    // whatever the server sent for this poll.
                    this.AsyncDownCallbackMethod(null, EnumState.CANCEL, EnumProgressType.PROGRESS_ONE); //发出取消消息    
                    timeOut.Reset();
                    timeOut.Stop();
                    return;
                }

                AccountDownloadService.AccountDownloadService aService = (AccountDownloadService.AccountDownloadService)sender;
                MyResHeader aResHeader = this.GetMyResHeader(aService);
                //判断是否有错
                if (aResHeader.IsFail)
                {
                    this.AsyncDownCallbackMethod(aResHeader, EnumState.ERROR, EnumProgressType.PROGRESS_THREE);
                    timeOut.Reset();
                    timeOut.Stop();
                    return;
                }

                // isGenerated of 0 means the file is still being generated; any other value moves
                // on to the path request.
                if (e.isGenerated == 0)
                {
                    //记录开始时点
                    if (!timeOut.IsRunning)
                    {
                        // Only the first pending poll starts timeOut; later polls leave it
                        // running.
                        timeOut.Start();
                    }
                    // Each pending poll sends GENING at stage THREE, about once per 200 ms plus
                    // the server round trip.
                    this.AsyncDownCallbackMethod(aResHeader, EnumState.GENING, EnumProgressType.PROGRESS_THREE);

                    //Manual:T539 手动取消下载操作
                    if (ServiceAccountDownload.startCancel == 1)
                    {
                        this.AsyncDownCallbackMethod(null, EnumState.CANCEL, EnumProgressType.PROGRESS_ONE); //发出取消消息  
                        timeOut.Reset();
                        timeOut.Stop();
                        return;
                    }

                    //继续侦听
                    Thread.Sleep(200);
                    // The sleep blocks the thread that raised this event, then the same status
                    // request is sent again; its reply re-enters this handler, so polling repeats
                    // until the file is generated, the header fails, a cancel is seen or an
                    // exception occurs.
                    if (aService != null)
                    {
                        aService.getAccountFileStatusAsync(this.aFileID);
                    }
                }
                else
                {
                    // Generation finished: the polling timer is cleared, stage THREE ends, phase 2
                    // timing is logged, and stage FIVE starts with the path request.
                    timeOut.Reset();
                    timeOut.Stop();
                    MyLog.APIMelrorix.Print.Info(string.Format("结束 获取文件生成状态isGenerated:{0} aFileID:{1}", e.isGenerated, this.aFileID));
                    this.AsyncDownCallbackMethod(aResHeader, EnumState.END, EnumProgressType.PROGRESS_THREE);
                    watcher.Stop();
                    MyLog.TimeLog.Print.Debug(string.Format("2.文件生成中：{0}毫秒", watcher.ElapsedMilliseconds));

                    //得到状态 -> 获取下载路径 -> 侦听下载 getFilePathCompleted
                    MyLog.APIMelrorix.Print.Info("开始 获取下载文件路径");
                    watcher.Reset();
                    watcher.Start();
                    this.AsyncDownCallbackMethod(aResHeader, EnumState.ACTION, EnumProgressType.PROGRESS_FIVE);
                    // Same pattern as before: subscribe the path handler once, then start the call
                    // on the shared proxy.
                    aService.getAccountFilePathCompleted += new getAccountFilePathCompletedEventHandler(this.getAccountFilePathCompleted);
                    aService.getAccountFilePathAsync(this.aFileID);
                }
            }
            catch (Exception ex)
            {
                // Clearing timeOut here keeps it from staying started after a poll that threw.
                timeOut.Reset();
                timeOut.Stop();
                MyLog.APIMelrorix.Print.Error("获取下载文件路径异常:", ex);
                this.AsyncDownCallbackMethod(null, EnumState.ERROR, EnumProgressType.PROGRESS_THREE);
            }
        }
        /// <summary>
        /// 获取下载路径
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void getAccountFilePathCompleted(object sender, getAccountFilePathCompletedEventArgs e)
        {
            try
            {
                //Manual:T539 手动取消下载操作
                if (ServiceAccountDownload.startCancel == 1)
                {
                    this.AsyncDownCallbackMethod(null, EnumState.CANCEL, EnumProgressType.PROGRESS_ONE); //发出取消消息  
                    return;
                }

                AccountDownloadService.AccountDownloadService aService = (AccountDownloadService.AccountDownloadService)sender;
                MyResHeader aResHeader = this.GetMyResHeader(aService);
                //判断是否有错
                if (aResHeader.IsFail)
                {
                    this.AsyncDownCallbackMethod(aResHeader, EnumState.ERROR, EnumProgressType.PROGRESS_FIVE);
                    return;
                }

                // e.Result is the download URL; a null or empty path counts as failure at stage
                // FIVE even when the header reported none, and IsFail is set so the subscriber
                // sees a failed header.
                string aFilePath = e.Result;
                if (string.IsNullOrEmpty(aFilePath))
                {
                    aResHeader.IsFail = true;
                    this.AsyncDownCallbackMethod(aResHeader, EnumState.ERROR, EnumProgressType.PROGRESS_FIVE);
                    return;
                }

                this.AsyncDownCallbackMethod(aResHeader, EnumState.END, EnumProgressType.PROGRESS_FIVE);
                watcher.Stop();
                MyLog.TimeLog.Print.Debug(string.Format("3.请求下载文件：{0}毫秒", watcher.ElapsedMilliseconds));

                MyLog.APIMelrorix.Print.Info(string.Format("开始 下载文件 路径:{0}", aFilePath));
                watcher.Reset();
                watcher.Start();
                this.AsyncDownCallbackMethod(aResHeader, EnumState.ACTION, EnumProgressType.PROGRESS_SEVEN);
                // downloadErrorAppears starts true to enter the loop, is cleared at the top of
                // each pass, and is set again only when GenerateHttpRequest fails. A built request
                // starts BeginGetResponse and breaks out, so retryTimes counts failures only; two
                // failures then a success end with retryTimes 2 after two 5 second waits.
                int retryTimes = 0;
                this.downloadErrorAppears = true;

                while (retryTimes < ServiceAccountDownload.maxRetryTimes && this.downloadErrorAppears)
                {
                    this.downloadErrorAppears = false;
                    //Manual:T539 手动取消下载操作
                    if (ServiceAccountDownload.startCancel == 1)
                    {
                        // A cancel here returns without sending a CANCEL report.
                        return; //直接退出下载
                    }

                    if (retryTimes > 0)
                    {
                        MyLog.APIMelrorix.Print.Error(string.Format("下载出错，开始重新下载{0}", retryTimes));
                        // The pause applies only before retries, not before the first attempt.
                        Thread.Sleep(5000);
                    }
                    HttpWebRequest aRequest = this.GenerateHttpRequest(aService, aFilePath);
                    if (aRequest != null)
                    {
                        // The request is passed as the async state so GetResponseAsyncCallBack can
                        // call EndGetResponse on it; that callback runs on a thread-pool thread.
                        aRequest.BeginGetResponse(new AsyncCallback(this.GetResponseAsyncCallBack), aRequest);
                        break;
                    }

                    retryTimes++;
                }

                // Reached only after five failed attempts, each already reported as ERROR at stage
                // SEVEN; one more ERROR at stage EIGHT marks the retries as used up.
                if (retryTimes >= ServiceAccountDownload.maxRetryTimes)
                {
                    retryTimes = 0;
                    this.downloadErrorAppears = false;
                    this.AsyncDownCallbackMethod(aResHeader, EnumState.ERROR, EnumProgressType.PROGRESS_EIGHT);
                    MyLog.APIMelrorix.Print.Error("重试无效，请检查网络状况");
                    return;
                }
            }
            catch (Exception ex)
            {
                MyLog.APIMelrorix.Print.Error("下载文件异常:", ex);
                this.AsyncDownCallbackMethod(null, EnumState.ERROR, EnumProgressType.PROGRESS_FIVE);
            }
        }
        /// <summary>
        /// 生成HttpWebRequest
        /// </summary>
        /// <param name="aService"></param>
        /// <param name="aFilePath"></param>
        /// <returns></returns>
        private HttpWebRequest GenerateHttpRequest(AccountDownloadService.AccountDownloadService aService, string aFilePath)
        {
            try
            {
                //从请求 API 中的 对象获得 HttpWBRequest
                HttpWebRequest aRequest = (HttpWebRequest)WebRequest.Create(aFilePath);
                //fid
                fid = aFilePath.Substring(aFilePath.IndexOf("fid=") + "fid=".Length);
                //token
                token = aService.AuthHeaderValue.token;

                //使用POST方法请求文件列表
                System.Text.ASCIIEncoding encoding = new System.Text.ASCIIEncoding();
                // The POST body holds the account ID, the token, fid (the text after "fid=" in the
                // path, for example "abc" from "...?fid=abc") and the file ID as form fields,
                // joined without URL escaping and then ASCII-encoded.
                string postData = "accountId=" + this.accountId;
                postData += "&token=" + this.token;
                postData += "&fid=" + this.fid;
                postData += "&accountFileId=" + this.aFileID;
                byte[] data = encoding.GetBytes(postData);
                //Post data
                aRequest.Method = "POST";
                // ContentLength is set to the byte count before the request stream is opened,
                // since HttpWebRequest does not accept header changes once the stream has been
                // requested.
                aRequest.ContentType = "application/x-www-form-urlencoded";
                //命中 http content
                aRequest.ContentLength = data.Length;

                //提交请求数据
                using (Stream newStream = aRequest.GetRequestStream())
                {
                    // The body is written and the stream closed when the using block ends, so the
                    // caller gets a request ready for BeginGetResponse.
                    newStream.Write(data, 0, data.Length);
                    return aRequest;
                }
            }
            catch (Exception e)
            {
                // Failure sets the flag the retry loop reads and also sends ERROR at stage SEVEN
                // for this attempt.
                this.downloadErrorAppears = true;
                MyLog.APIMelrorix.Print.Error(string.Format("无法连接服务器 {0}", e.Message));
                this.AsyncDownCallbackMethod(null, EnumState.ERROR, EnumProgressType.PROGRESS_SEVEN);
                return null;
            }
        }
        /// <summary>
        /// 获取下载压缩包
        /// </summary>
        private string GetDownloadZipFileName()
        {
            string aCompleteFilePath = string.Empty;
            string aDownFileName = string.Empty;
            string aReadFilePath = string.Empty;

            try
            {
                // Each download gets its own folder under
                // LocalApplicationData\MiredorEditor\downdata, named from the current time in
                // yyyyMMdd-HHmmss-fffff form; the zip is <folder>\<aFileID>.zip, and the
                // extraction folder is that path without ".zip".
                aCompleteFilePath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "MiredorEditor\\downdata\\" + System.DateTime.Now.ToString("yyyyMMdd-HHmmss-fffff"));

                if (!Directory.Exists(aCompleteFilePath))
                {
                    Directory.CreateDirectory(aCompleteFilePath);
                }

                aReadFilePath = Path.Combine(aCompleteFilePath, aFileID);
                aDownFileName = aReadFilePath + ".zip";
                return aDownFileName;
            }
            catch (Exception e)
            {
                // A null return tells GetResponseAsyncCallBack to stop; the flag and the ERROR
                // report are already set here.
                this.downloadErrorAppears = true;
                MyLog.APIMelrorix.Print.Error(string.Format("失败 获取下载压缩包 {0}", e.Message), e);
                this.AsyncDownCallbackMethod(null, EnumState.ERROR, EnumProgressType.PROGRESS_SEVEN);
                return null;
            }
        }
        private void DownloadZipFile(IAsyncResult aResult, string aFileName)
        {
            HttpWebRequest aRequest = (HttpWebRequest)aResult.AsyncState;
            try
            {
                long readCounter = 0;
                // EndGetResponse is where connection and HTTP errors surface, as the WebException
                // caught below.
                using (HttpWebResponse aResponse = (HttpWebResponse)aRequest.EndGetResponse(aResult))
                using (Stream aStream = aResponse.GetResponseStream())
                using (FileStream aFileStream = new FileStream(aFileName, FileMode.Create))
                {
                    // Reads in 1 MiB chunks and writes each to the zip as it arrives;
                    // FileMode.Create replaces any existing file with that name.
                    int bufferSize = 1048576;
                    //每8次发送一次
                    int sendIndex = 0;
                    byte[] buffer = new byte[bufferSize];
                    int read = aStream.Read(buffer, 0, bufferSize);
                    while (read > 0)
                    {
                        aFileStream.Write(buffer, 0, read);
                        readCounter += read; //累加已读的字节总数
                        read = aStream.Read(buffer, 0, bufferSize); //读取流中字节的下一块 
                        sendIndex++;
                        // sendIndex passes 7 after eight reads, so progress goes out on every
                        // eighth chunk with the running byte count as Data; if every read filled
                        // the buffer, a 20 MiB file would report 8 MiB and 16 MiB, then END with
                        // 20 MiB.
                        if (sendIndex > 7)
                        {
                            this.AsyncDownCallbackMethod(null, EnumState.GENING, EnumProgressType.PROGRESS_SEVEN, readCounter);
                            sendIndex = 0;
                        }
                    }
                    // read is 0 when the loop exits, so this leaves the total unchanged.
                    readCounter += read;
                }
                // END is sent after the using blocks have closed the file, so the zip is complete
                // on disk when the subscriber hears of it.
                this.AsyncDownCallbackMethod(null, EnumState.END, EnumProgressType.PROGRESS_SEVEN, readCounter);
            }
            catch (WebException webEx)
            {
                // Both catches set the flag that GetResponseAsyncCallBack checks right after this
                // call, so unzip is skipped; the return also skips the timing log.
                downloadErrorAppears = true;
                MyLog.APIMelrorix.Print.Error(string.Format("网络连接错误 错误状态:{0}({1})", webEx.Status, ((int)webEx.Status).ToString()));
                this.AsyncDownCallbackMethod(null, EnumState.ERROR, EnumProgressType.PROGRESS_SEVEN);
                return;
            }
            catch (Exception e)
            {
                //P:T945 更换os下载的问题
                downloadErrorAppears = true;
                MyLog.APIMelrorix.Print.Error(string.Format("下载文件错误 :{0}", e.Message));
                this.AsyncDownCallbackMethod(null, EnumState.ERROR, EnumProgressType.PROGRESS_SEVEN);
                return;
            }
            finally
            {
                aRequest = null;
            }
            MyLog.APIMelrorix.Print.Info(string.Format("结束 下载文件  filename：{0}", aFileName));
            watcher.Stop();
            MyLog.TimeLog.Print.Debug(string.Format("4.下载文件：{0}毫秒", watcher.ElapsedMilliseconds));
        }
        /// <summary>
        /// 解压文件
        /// </summary>
        /// <param name="aReadFolder">解压文件路径</param>
        /// <param name="aFileName">压缩文件名</param>
        private void UnzipDownloadFile(string aReadFolder, string aFileName)
        {
            try
            {
                this.AsyncDownCallbackMethod(null, EnumState.ACTION, EnumProgressType.PROGRESS_NINE);
                // The bool from UnMakeZipFile decides the outcome, and the zip is deleted only on
                // success; a failed delete is only logged and the step still ends with END.
                if (MyFileCompress.UnMakeZipFile(aFileName, aReadFolder, null))
                {
                    try
                    {
                        System.IO.File.Delete(aFileName);
                    }
                    catch (Exception e)
                    {
                        MyLog.APIMelrorix.Print.Error(string.Format("删除解压文件失败 文件:{0} 异常:{1}", aFileName, e.Message), e);
                    }
                    this.AsyncDownCallbackMethod(null, EnumState.END, EnumProgressType.PROGRESS_NINE);
                }
                else
                {
                    // A false result sets the flag so GetResponseAsyncCallBack stops before
                    // listing files.
                    downloadErrorAppears = true;
                    MyLog.APIMelrorix.Print.Info("结束 下载文件  filename：" + aFileName);
                    this.AsyncDownCallbackMethod(null, EnumState.ERROR, EnumProgressType.PROGRESS_NINE);
                    return;
                }
            }
            catch (Exception ex)
            {
                downloadErrorAppears = true;
                MyLog.APIMelrorix.Print.Error("结束 下载文件  filename：" + aFileName, ex);
                this.AsyncDownCallbackMethod(null, EnumState.ERROR, EnumProgressType.PROGRESS_NINE);
                return;
            }

            // Phase 5 timing was started in GetResponseAsyncCallBack right after the download.
            watcher.Stop();
            MyLog.TimeLog.Print.Debug(string.Format("5.解压文件：{0}毫秒", watcher.ElapsedMilliseconds));
        }
        /// <summary>
        /// 获取下载文件名称的路径集合
        /// </summary>
        /// <param name="aReadFolder"></param>
        /// <returns></returns>
        private DownFileNames GetDownloadFileNames(string aReadFolder)
        {
            // On error the method returns null, not this partly filled object.
            DownFileNames aNames = new DownFileNames();
            try
            {
                MyLog.APIMelrorix.Print.Info("开始 解压文件获取文件路径");
                // Only files directly in the folder are scanned, not subfolders.
                System.IO.FileInfo[] aAllFiles = new System.IO.DirectoryInfo(aReadFolder).GetFiles();
                System.Text.RegularExpressions.Regex aRegex;
                System.Text.RegularExpressions.Match aMatch;
                aNames.FileFolderPath = aReadFolder;
                //查找文件路径
                foreach (System.IO.FileInfo aFile in aAllFiles)
                {
                    // The pattern takes the text between "download_" and the next underscore,
                    // ignoring case; "download_cpcIdea_1.csv" gives "cpcidea" and fills
                    // IdeaFilePath. Unmatched or unknown names are ignored, and if two files give
                    // the same key, the later one in GetFiles order wins.
                    aRegex = new System.Text.RegularExpressions.Regex("download_(?<name>[^_]*)_", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
                    aMatch = aRegex.Match(aFile.Name);
                    if (aMatch.Success)
                    {
                        switch (aMatch.Groups["name"].ToString().ToLower())
                        {
                            case "account":
                                aNames.AccountFilePath = aFile.FullName;
                                break;
                            case "cpcplan":
                                aNames.PlanFilePath = aFile.FullName;
                                break;
                            case "cpcgrp":
                                aNames.GroupFilePath = aFile.FullName;
                                break;
                            case "cpc":
                                aNames.KeywordFilePath = aFile.FullName;
                                break;
                            case "cpcidea":
                                aNames.IdeaFilePath = aFile.FullName;
                                break;
                            case "cpcexidea":
                                aNames.PCExtraIdeaFilePath = aFile.FullName;
                                break;
                            case "cpcmobiexidea":
                                aNames.MobileExtraIdeaFilePath = aFile.FullName;
                                break;
                            case "pcsupercrownidea":
                                aNames.PCSuperCrownideaFilePath = aFile.FullName;
                                break;
                            case "mobilesupercrownidea":
                                aNames.MobileSuperCrownideaFilePath = aFile.FullName;
                                break;
                            case "pcsupercrownkey":
                                aNames.PCSuperCrownkeywordFilePath = aFile.FullName;
                                break;
                            case "mobilesupercrownkey":
                                aNames.MobileSuperCrownkeywordFilePath = aFile.FullName;
                                break;
                            case "pccrowncommonkey":
                                aNames.CrownCommonkeyFilePath = aFile.FullName;
                                break;
                            case "mobilecrowncommonkey":
                                aNames.MobileCrownCommonkeyFilePath = aFile.FullName;
                                break;
                            case "mobilecrownlist":
                                aNames.MobileCrownListFilePath = aFile.FullName;
                                break;
                            case "pccrownlist":
                                aNames.PcCrownListFilePath = aFile.FullName;
                                break;
                        }
                    }
                }
                MyLog.APIMelrorix.Print.Info(string.Format("结束 解压文件获取文件路径 {0}", aNames.ToString()));
                // This END at stage FIFTEEN carries the filled DownFileNames as Data, the final
                // result of the whole chain.
                this.AsyncDownCallbackMethod(null, EnumState.END, EnumProgressType.PROGRESS_FIFTEEN, aNames);
                return aNames;
            }
            catch (Exception e)
            {
                downloadErrorAppears = true;
                MyLog.APIMelrorix.Print.Error("解压文件异常:", e);
                this.AsyncDownCallbackMethod(null, EnumState.ERROR, EnumProgressType.PROGRESS_FIFTEEN);
                return null;
            }
        }

        /// <summary>
        /// 移动存在大量连接断开问题(文件大，网络连接时间长易引起这个问题)
        /// 下载文件成功事件
        /// </summary>
        /// <param name="aResult"></param>
        private void GetResponseAsyncCallBack(IAsyncResult aResult)
        {
            //P:T539 手动下载账户 下载中断
            if (ServiceAccountDownload.startCancel == 1)
            {
                this.AsyncDownCallbackMethod(null, EnumState.CANCEL, EnumProgressType.PROGRESS_ONE); //发出取消消息    
                return;
            }
            // The download, unzip and file listing each set downloadErrorAppears on failure, and
            // the flag is checked after each so a failed step ends the chain; cancel is checked
            // before each of them and reported as CANCEL at stage ONE.
            string aDownFileName = GetDownloadZipFileName();//下载压缩列表
            if (aDownFileName == null)
            {
                return;
            }
            // Replace removes every ".zip" in the path, not just the extension.
            // GetDownloadZipFileName returns null on failure, which is handled above.
            string aReadFolder = aDownFileName.Replace(".zip", "");//解压文件到其父文件夹的同名的文件夹
            // The download runs on this callback thread and returns only when the file is written
            // or has failed.
            this.DownloadZipFile(aResult, aDownFileName);
            //如果出错则下面的不执行。
            if (this.downloadErrorAppears)
            {
                return;
            }
            // Phase 5 timing (unzip) starts here and is logged at the end of UnzipDownloadFile.
            watcher.Reset();
            watcher.Start();

            //P:T539 手动下载账户 下载中断
            if (ServiceAccountDownload.startCancel == 1)
            {
                this.AsyncDownCallbackMethod(null, EnumState.CANCEL, EnumProgressType.PROGRESS_ONE); //发出取消消息        
                return;
            }
            //解压文件
            this.UnzipDownloadFile(aReadFolder, aDownFileName);

            if (this.downloadErrorAppears)
            {
                return;
            }

            //P:T539 手动下载账户 下载中断
            if (ServiceAccountDownload.startCancel == 1)
            {
                this.AsyncDownCallbackMethod(null, EnumState.CANCEL, EnumProgressType.PROGRESS_ONE); //发出取消消息        
                return;
            }
            // ACTION at stage FIFTEEN opens the listing stage that GetDownloadFileNames closes
            // with END and the names, or with ERROR.
            this.AsyncDownCallbackMethod(null, EnumState.ACTION, EnumProgressType.PROGRESS_FIFTEEN);
            //事件完成
            this.GetDownloadFileNames(aReadFolder);
            // The flag is cleared whatever GetDownloadFileNames reported, so the instance leaves
            // this callback with no error set.
            this.downloadErrorAppears = false;
        }
        #endregion
        #endregion
    }
}
