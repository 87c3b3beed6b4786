/*
 * Turns the account's in-memory plans, groups, keywords and ideas into batch files, zips them, and
 * sends one zip to a batch service. It then polls the server task once a second and saves the
 * result file to a local path. ExportCSV checks the target paths and prepares folders, then calls
 * ExportFile. ExportFile writes each row through PlanState, GroupState, KeyWordState and IdeaState
 * objects and reads the static CommonState tags to decide which zips to make. UpLoadMethod takes a
 * zip path plus an opType (0 selects the add-side log text and result path, anything else the
 * update side). It uploads the bytes, waits for the task, downloads the result through
 * WebClientGet and raises OnDownLoadFinished with the saved path.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RENNOTIA.Model;
using RENNOTIA.API.Melrorix.Servers;
using RENNOTIA.API.Melrorix;
using RENNOTIA.Bll;
using System.Diagnostics;
using System.IO;
using RENNOTIA.Common;
using System.Net;
using RENNOTIA.Log;

namespace Melrorix.Windows.MyClass.BatchLogic
{
    /// <summary>
    /// BatchUpLoadFile 的摘要说明
    /// </summary>
    internal class NewBatchUpLoadFile
    {
        /// <summary>
        /// Service client for upload, status polling and download-path lookup; it is created by the
        /// parameterless constructor, which the other constructor chains to.
        /// </summary>
        private ServiceBatch _batchService;
        /// <summary>
        /// Built from the current logged-in user's data and passed to every service call in this
        /// class.
        /// </summary>
        private MyAuthHeader _authHeader;
        /// <summary>
        /// Holds the response header of the latest service call; each call in UpLoadMethod
        /// overwrites it.
        /// </summary>
        private MyResHeader _resHeader;
        /// <summary>
        /// The four lists are matched to each other in ExportFile by Planuuid and Groupuuid, not by
        /// position.
        /// </summary>
        private List<MPlan> _plans;
        private List<MGroup> _groups;
        private List<MKeyWord> _keys;
        private List<MIdea> _ideas;
        private MAccount _account;
        /// <summary>
        /// Account-scoped key built from the account ID in the full constructor.
        /// </summary>
        private DBKey aDbkey;
        /// <summary>
        /// Reused for two timings in UpLoadMethod: upload plus polling, then download. It is reset
        /// before each.
        /// </summary>
        private Stopwatch watcher = new Stopwatch();

        /// <summary>
        /// 进度条更新时发生
        /// </summary>
        public event EventHandler OnProgressChanged;

        /// <summary>
        /// Sets up only auth and service; the list and account fields stay null unless the
        /// five-argument constructor is used.
        /// </summary>
        public NewBatchUpLoadFile()
        {
            _authHeader = new MyAuthHeader(BUser.LoginUserDicsGet(BUser.CurrentUser));
            _batchService = new ServiceBatch();
        }
        /// <summary>
        /// 初始化更新对象
        /// </summary>
        public NewBatchUpLoadFile(List<MPlan> plans, List<MGroup> groups, List<MKeyWord> keys, List<MIdea> ideas, MAccount account)
            : this()
        {
            _account = account;
            _plans = plans;
            _groups = groups;
            _keys = keys;
            _ideas = ideas;
            // _account must not be null here, because its AccountID is read to build the key.
            aDbkey = new DBKey { Type = DBType.Account, Key = _account.AccountID.ToString() };
        }

        /// <summary>
        /// 导出CSV文件
        /// </summary>
        public void ExportCSV(out string addFileZip, out string upFileZip)
        {
            ///^[a-zA-Z]:(((\\(?! )[^/:*?<>\"|\\]+)+\\?)|(\\)?)\s *$验证文件目录
            string str = "^[a-zA-Z]:(((\\\\(?! )[^/:*?<>\\\"|\\\\]+)+\\\\?)|(\\\\)?)\\s*$";
            // The pattern accepts an absolute drive path such as C:\out\add.csv and rejects a
            // relative one such as out\add.csv.
            System.Text.RegularExpressions.Regex r = new System.Text.RegularExpressions.Regex(str);
            // Returns early with empty outputs only when neither path matches; if one of the two
            // matches, the export goes ahead.
            if (!r.Match(ComData.fileAddPath).Success && !r.Match(ComData.fileUpdatePath).Success)//判断是否正确的目录
            {
                addFileZip = "";
                upFileZip = "";
                return;   
            }
            // The public folder is created first so the later file and zip writes have a
            // directory.
            if (!Directory.Exists(ComData._pubPath))
            {
                Directory.CreateDirectory(ComData._pubPath);
            }
            // Deletes an old add zip so a run that produces no add file cannot leave a stale one
            // behind.
            if (File.Exists(ComData.ZipFilePath))
            {
                File.Delete(ComData.ZipFilePath);
            }
            // Raised once, before export begins, with null event args.
            if (OnProgressChanged != null)
            {
                OnProgressChanged(this, null);
            }

                        try
            {
                // After zipping, the plain files are deleted, so only the zip files stay on disk.
                ExportFile(out addFileZip, out upFileZip);
                if (File.Exists(ComData.fileAddPath))
                {
                    File.Delete(ComData.fileAddPath);
                }
                if (File.Exists(ComData.fileUpdatePath))
                {
                    File.Delete(ComData.fileUpdatePath);
                }
            }
            catch (Exception exp)
            {
                // Errors are logged when error logging is enabled and then rethrown to the caller.
                if (MyApplication.logError.IsErrorEnabled)
                {
                    MyApplication.logError.Error(exp.Message, exp);
                }
                throw exp;
            }
        }

        /// <summary>
        /// 新版--导出CSV文件
        /// </summary>
        public void ExportFile(out string addFileZip, out string upFileZip)
        {
            // MakeZipFile takes an array of sources, so each single file path is wrapped in a
            // one-element array.
            string[] flief = new string[] { ComData.fileAddPath };
            string[] upflief = new string[] { ComData.fileUpdatePath };

            try
            {
                ((MyLogParent)MyLog.APIMelrorix).Print.Info("批量上传：开始生成文件");
                // The state variables are reused across all loops; each WriteFile call writes one
                // object's row.
                PlanState planstate;
                GroupState groupstate;
                KeyWordState keystate;
                IdeaState idestate;
                #region 添加计划
                // For each Added plan, writes the plan, then every group whose Planuuid matches,
                // then each keyword and idea whose Groupuuid matches that group. With 10 Added
                // plans and 50 groups there are 500 group comparisons; keywords are scanned only
                // for groups that match.
                foreach (MPlan plan in _plans)
                {
                    if (plan.Tag == MelrorixEnum.OnlineType.Added)//判断是需要添加的数据
                    {
                        planstate = new PlanState(plan);
                        //获取数据1
                        planstate.WriteFile();

                        #region 添加推广组
                        foreach (MGroup group in _groups)
                        {
                            if (group.Planuuid == plan.Planuuid)//是这个计划的推广组
                            {
                                groupstate = new GroupState(group, plan);
                                //获取数据2
                                groupstate.WriteFile();

                                #region 添加关键词
                                foreach (MKeyWord key in _keys)
                                {
                                    if (key.Groupuuid == group.Groupuuid)
                                    {
                                        keystate = new KeyWordState(key, group, plan);
                                        //获取数据
                                        keystate.WriteFile();
                                    }
                                }
                                #endregion

                                #region 添加物料
                                foreach (MIdea idea in _ideas)
                                {
                                    if (idea.Groupuuid == group.Groupuuid)
                                    {
                                        idestate = new IdeaState(idea, group, plan);
                                        //获取数据
                                        idestate.WriteFile();
                                    }
                                }
                                #endregion
                            }

                        }
                        #endregion

                    }
                }
                #endregion

                #region 修改计划
                // Changed plans get their own pass with the one-argument PlanState, with no group
                // or keyword nesting.
                foreach (MPlan plan in _plans)
                {
                    if (plan.Tag == MelrorixEnum.OnlineType.Changed)//判断是需要修改的数据
                    {
                        planstate = new PlanState(plan);
                        planstate.WriteFile();
                    }
                }
                #endregion

                #region 修改推广组

                // Every group with a nonzero CpcPlanId is written here, whatever its plan's Tag.
                // Its keywords and ideas are written in this pass only when its GroupID is 0.
                foreach (MGroup group in _groups)
                {
                    if (group.CpcPlanId != 0)
                    {
                        groupstate = new GroupState(group);
                        groupstate.WriteFile();

                        #region 添加关键词
                        if (group.GroupID == 0)
                        {
                            foreach (MKeyWord key in _keys)
                            {
                                if (key.Groupuuid == group.Groupuuid)
                                {
                                    keystate = new KeyWordState(key, group);
                                    //获取数据
                                    keystate.WriteFile();
                                }
                            }
                            #endregion



                            #region 添加物料
                            foreach (MIdea idea in _ideas)
                            {
                                if (idea.Groupuuid == group.Groupuuid)
                                {
                                    idestate = new IdeaState(idea, group);
                                    //获取数据
                                    idestate.WriteFile();
                                }
                            }
                        }
                        #endregion
                    }
                }
                #endregion

                #region 修改关键词

                // Only keywords with both CpcPlanId and GroupID nonzero are written here; one with
                // GroupID 0 is skipped by this pass.
                foreach (MKeyWord key in _keys)
                {
                    if (key.CpcPlanId != 0 && key.GroupID != 0)
                    {
                        keystate = new KeyWordState(key);
                        //获取数据
                        keystate.WriteFile();
                    }
                }
                #endregion

                #region 修改物料
                // Same rule as keywords: an idea is written here only when both IDs are nonzero.
                foreach (MIdea idea in _ideas)
                {
                    if (idea.CpcPlanId != 0 && idea.GroupID != 0)
                    {
                        idestate = new IdeaState(idea);
                        //获取数据
                        idestate.WriteFile();
                    }
                }
                #endregion

                // Runs before the tags are read; ClearTag in finally then resets the tags after
                // success and after failure alike.
                CommonState.Dispose();

                // An add zip is made only when the add tag was set during writing; otherwise the
                // caller gets an empty string for that side.
                if (CommonState.boolAddTag)
                {
                    // Compression level 9; the add file goes to ZipFilePath and the update file to
                    // upFilePath.
                    MyFileCompress.MakeZipFile(flief, ComData.ZipFilePath, 9, "", "");
                    addFileZip = ComData.ZipFilePath;
                }
                else
                {
                    addFileZip = string.Empty;
                }
                if (CommonState.boolUpTag)
                {
                    MyFileCompress.MakeZipFile(upflief, ComData.upFilePath, 9, "", "");
                    upFileZip = ComData.upFilePath;
                }
                else
                {
                    upFileZip = string.Empty;
                }

                ((MyLogParent)MyLog.APIMelrorix).Print.Info("批量上传：结束生成文件");
            }
            catch (Exception exp)
            {
                // On failure both outputs are set to empty before the rethrow, so the out
                // parameters are assigned on every path.
                CommonState.ClearTag();
                CommonState.Dispose();
                ((MyLogParent)MyLog.APIMelrorix).Print.Info("批量上传：生成文件出错--" + exp.Message);
                addFileZip = "";
                upFileZip = "";
                throw exp;
            }
            finally
            {
                CommonState.ClearTag();
            }
        }

        /// <summary>
        /// 执行上传文件
        /// </summary>
        public void UpLoadMethod(string readPath, int opType)
        {
            // taskId stays 0 unless the service sets it; issync is received but not read
            // afterwards.
            long taskId = 0;
            bool issync = true;

            watcher.Reset();
            watcher.Start();

            // The whole zip is read into memory before the try, so a missing file throws here
            // without being logged by this method.
            byte[] bf = File.ReadAllBytes(readPath);
            try
            {
                ((MyLogParent)MyLog.APIMelrorix).Print.Info("批量上传：开始上传文件");

                // opType is passed straight to the service along with the file bytes.
                _resHeader = this._batchService.UploadFile(this._authHeader, opType, true, bf, out taskId, out issync);
                ((MyLogParent)MyLog.APIMelrorix).Print.Info("批量上传：完成上传文件");
                // A zero taskId fails only when desc is not "success"; the message is built from
                // the first entry in failures.
                if (taskId == 0)
                {
                    if (_resHeader.desc != "success")
                    {
                        throw new Exception("获取上传文件状态时taskId=0," + _resHeader.failures[0].code + ":" + _resHeader.failures[0].message);
                    }

                }
            }
            catch (Exception exp)
            {
                if (MyApplication.logError.IsErrorEnabled)
                {
                    MyApplication.logError.Error(exp.Message, exp);
                }
                throw exp;
            }


            int status = 0;
            bool isFinish = true;

            ((MyLogParent)MyLog.APIMelrorix).Print.Info("批量上传:开始获取任务状态");
            // Polls once a second while status is 0; the loop ends on any nonzero status, and
            // isFinish does not affect the exit.
            while (status == 0)
            {
                _resHeader = this._batchService.QueryTaskStatus(this._authHeader, taskId, out status, out isFinish);
                if (status == 0)
                {
                    System.Threading.Thread.Sleep(1000);
                }
            }
            ((MyLogParent)MyLog.APIMelrorix).Print.Info("批量上传:完成获取任务状态");

            watcher.Stop();
            ((MyLogParent)MyLog.TimeLog).Print.Debug(opType == 0 ? string.Format("上传添加物料：{0}毫秒", watcher.ElapsedMilliseconds) : string.Format("上传修改物料：{0}毫秒", watcher.ElapsedMilliseconds));

            var localPath = string.Empty;

            watcher.Reset();
            watcher.Start();
            try
            {
                string remoteUrl = string.Empty;
                ((MyLogParent)MyLog.APIMelrorix).Print.Info("批量上传:开始获取返回的下载路径");

                // The service returns the result file's URL for this taskId; WebClientGet saves it
                // to the local result path chosen by opType.
                _resHeader = this._batchService.GetDownloadFilePath(this._authHeader, taskId, out remoteUrl);
                ((MyLogParent)MyLog.APIMelrorix).Print.Info("批量上传:完成获取返回的下载路径");

                localPath = WebClientGet(remoteUrl, opType);
                // The event is raised only if a path was saved and at least one handler is
                // attached.
                if (localPath != string.Empty&&OnDownLoadFinished!=null)
                {
                    OnDownLoadFinished(this, new BatchUploadEventArgs
                    {
                        Source = localPath
                    });
                }
            }
            catch (Exception exp)
            {
                if (MyApplication.logError.IsErrorEnabled)
                {
                    MyApplication.logError.Error(exp.Message, exp);
                }
                throw exp;
            }
            watcher.Stop();
            ((MyLogParent)MyLog.TimeLog).Print.Debug(string.Format("下载上传的物料：{0}毫秒", watcher.ElapsedMilliseconds));
        }

        /// <summary>
        /// Handlers receive the saved local path in BatchUploadEventArgs.Source.
        /// </summary>
        public delegate void UpdateFailedDelegate(object sender, BatchUploadEventArgs e);
        public event UpdateFailedDelegate OnDownLoadFinished;

        /// <summary>
        /// Streams the URL into addResultPath when opType is 0 and into upResultPath otherwise,
        /// using 64 KB chunks. It returns that path; FileMode.Create overwrites an existing file.
        /// </summary>
        public string WebClientGet(string remoteUrl, int opType)
        {
            string localurl = string.Empty;

            // The callback is installed on ServicePointManager, which applies to later HTTPS
            // requests across the process, not just this one.
            if (remoteUrl.Contains("https://"))
            {
                System.Net.ServicePointManager.ServerCertificateValidationCallback = CertificateValidationCallback;
            }

            WebClient tclient = new WebClient();
            // A null Proxy sends the request directly rather than through the system proxy.
            tclient.Proxy = null;
            try
            {
                using (Stream input = tclient.OpenRead(remoteUrl))
                {
                    if (opType == 0)
                    {
                        localurl = ComData.addResultPath;
                    }
                    else
                    {
                        localurl = ComData.upResultPath;
                    }
                    using (Stream output = new FileStream(localurl, FileMode.Create))
                    {
                        byte[] buffer = new byte[1024 * 64];
                        // Read returns 0 at end of stream; each chunk writes only the len bytes
                        // that were actually read.
                        int len = input.Read(buffer, 0, buffer.Length);
                        while (len > 0)
                        {
                            output.Write(buffer, 0, len);
                            len = input.Read(buffer, 0, buffer.Length);
                        }
                    }
                }
            }
            catch (Exception exp)
            {
                if (MyApplication.logError.IsErrorEnabled)
                {
                    MyApplication.logError.Error(exp.Message, exp);
                }
                throw exp;
            }
            finally
            {
                // Disposed in finally so the client is released after a failed download too.
                tclient.Dispose();
            }

            return localurl;
        }

        /// <summary>
        /// Another download path with the same file-naming rule, built on HttpWebRequest with a new
        /// cookie container and 2 KB reads. GetResponse sits outside the try, so a request failure
        /// is not logged here.
        /// </summary>
        public string Get(string remoteUrl, int opType)
        {
            string localurl = string.Empty;

            if (remoteUrl.Contains("https://"))
            {
                System.Net.ServicePointManager.ServerCertificateValidationCallback = CertificateValidationCallback;
            }

            HttpWebRequest request = (HttpWebRequest)HttpWebRequest.Create(remoteUrl);
            // HttpWebRequest takes the method string as given, so the lower-case "get" is sent as
            // written.
            request.Method = "get";

            //保存cookie
            CookieContainer myCookieContainer = new CookieContainer();
            request.CookieContainer = myCookieContainer;

            using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
            {
                try
                {
                    if (opType == 0)
                    {
                        localurl = ComData.addResultPath;
                    }
                    else
                    {
                        localurl = ComData.upResultPath;
                    }
                    using (Stream readStream = response.GetResponseStream())
                    // The streams here are closed whether or not the copy loop completes without
                    // an exception.
                    using (Stream writeStream = new FileStream(localurl, FileMode.Create))
                    {
                        byte[] buff = new byte[2048];
                        int len = readStream.Read(buff, 0, buff.Length);
                        while (len > 0)
                        {
                            writeStream.Write(buff, 0, len);
                            len = readStream.Read(buff, 0, buff.Length);
                        }
                    }
                }
                catch (Exception exp)
                {
                    if (MyApplication.logError.IsErrorEnabled)
                    {
                        MyApplication.logError.Error(exp.Message, exp);
                    }
                    throw exp;
                }
            }
            return localurl;
        }
        /// <summary>
        /// Accepts a server certificate only when the SSL policy check reports no errors.
        /// </summary>
        private static readonly System.Net.Security.RemoteCertificateValidationCallback CertificateValidationCallback = delegate(object sender, System.Security.Cryptography.X509Certificates.X509Certificate certificate, System.Security.Cryptography.X509Certificates.X509Chain chain, System.Net.Security.SslPolicyErrors sslPolicyErrors)
{
    return sslPolicyErrors == System.Net.Security.SslPolicyErrors.None;
};
    }
}
