/*
 * Uploads a batch of MSuperCrownkeyword items to the super crown keyword service as an add, update
 * or delete, then syncs the local database and reports the outcome through three events. When a
 * service call throws, OnRunTimeFailed fires, then one OnFailed per item, and the method returns
 * without touching the database or raising OnCompleted. Otherwise the failures listed in the
 * response header raise OnFailed for each item, the database is updated, and OnCompleted carries
 * success and failure counts. Positions such as "[3]" are parsed back into indexes into
 * _superCrownkeywords. A static lock shared by all instances of this class serializes the database
 * writes.
 */
using Melrorix.Windows.MyClass;
using Melrorix.Windows.MyClass.Upload_Logic.Uploader;
using RENNOTIA.API.Melrorix;
using RENNOTIA.API.Melrorix.Servers;
using RENNOTIA.API.Melrorix.SuperCrownKeyService;
using RENNOTIA.Bll;
using RENNOTIA.Log;
using RENNOTIA.Model;
using System;
using System.Collections.Generic;
using System.Linq;
using RENNOTIA.Common;
using System.Runtime.CompilerServices;

namespace Melrorix.Windows.MyClass.Upload_Logic.Uploader
{
    public class SuperCrownkeywordUploader : IUploader
    {
        //计算机超级皇冠关键词Model
        public List<MSuperCrownkeyword> _superCrownkeywords;
        /// <summary>
        /// Raised through Completed at the end of each operation whose service call returned.
        /// Completed invokes it directly, so a subscriber must be attached before Add, Update or
        /// Delete runs.
        /// </summary>
        public event EventHandler<UploadCompleteEventArgs> OnCompleted;
        /// <summary>
        /// Raised once per thrown service call, before the per-item failures, carrying the
        /// exception's message.
        /// </summary>
        public event EventHandler<RuntimeFailedEventArgs> OnRunTimeFailed;
        private EventHandler<UploadFailedArgs> onFailed;
        public event EventHandler<UploadFailedArgs> OnFailed
        {
            // Synchronized add and remove lock this instance, so concurrent subscriptions to
            // OnFailed cannot overwrite each other.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                this.onFailed += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                this.onFailed -= value;
            }
        }

        private ServiceSuperCrownKeywords _supercrownkeywordService;
        /// <summary>
        /// 和服务器连接验证头
        /// </summary>
        private MyAuthHeader _authHeader;
        /// <summary>
        /// 添加返回头
        /// </summary>
        private MyResHeader _resHeader;

        /// <summary>
        /// Targets the current user's database by account id for group lookups and all local
        /// writes.
        /// </summary>
        private DBKey aDbkey;

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="superCrownkeywords">超级皇冠关键词</param>
        /// <param name="isFirst">是否第一次登陆上传</param>
        public SuperCrownkeywordUploader(List<MSuperCrownkeyword> superCrownkeywords, bool isFirst)
        {
            _superCrownkeywords = superCrownkeywords;
            // Built from BUser.CurrentUser, so a user must be set before an uploader is
            // constructed.
            _authHeader = new MyAuthHeader(BUser.LoginUserDicsGet(BUser.CurrentUser));
            _supercrownkeywordService = new ServiceSuperCrownKeywords();
            aDbkey = new RENNOTIA.Model.DBKey() { Type = RENNOTIA.Model.DBType.User, Key = BUser.CurrentUser.AccountID.ToString() };
        }

        /// <summary>
        /// 添加计算机超级皇冠关键词
        /// </summary>
        public void Add()
        {
            // One conversion serves both Add and Update; only the service method that receives the
            // array decides the operation.
            CpcSuperCrownKeyType[] cpcSuperCrownKeyType = MyModelConvert.ModelSuperCrownkeywordToCpcSuperCrownkeywordType(_superCrownkeywords).ToArray();
            List<int> failIndex = new List<int>();
            try
            {
                MyLog.APIMelrorix.Print.Info("添加计算机超级皇冠关键词：开始添加");
                // The array goes by ref, so the checks and the database step see the service's
                // returned version. Add, Update and Delete all pass 1 as the last argument.
                _resHeader = _supercrownkeywordService.AddSuperCrownKeywords(_authHeader, ref cpcSuperCrownKeyType, 1);
                MyLog.APIMelrorix.Print.Info("添加计算机超级皇冠关键词：完成添加");
            }
            catch (Exception e)
            {
                MyLog.APIMelrorix.Print.Error("添加计算机超级皇冠关键词异常", e);
                // OnRunTimeFailed fires before the per-item code-31 failures, so listeners see the
                // batch error first; the return then skips both the database write and
                // OnCompleted.
                RunTimeFailed(e);
                //回调失败事件
                if (cpcSuperCrownKeyType != null)
                {
                    for (int i = 0; i < cpcSuperCrownKeyType.Length; ++i)
                    {
                        MyFailure fail = new MyFailure();
                        fail.code = 31;
                        fail.position = "[" + i + "]";
                        UpdateErrorHandler(_authHeader.AccountId, failIndex, fail);
                    }
                    cpcSuperCrownKeyType = null;
                }
                return;
            }
            // Failure is detected by a null or short returned array, or by a negative cpcId on its
            // first element; e.g. 4 sent and 4 returned with a first cpcId of 1001 skips failure
            // reporting.
            if (cpcSuperCrownKeyType == null || cpcSuperCrownKeyType.Length < _superCrownkeywords.Count
                || cpcSuperCrownKeyType[0].cpcId < 0)
            {
                // UpdateErrorHandler checks onFailed itself; this guard also skips the failure loop
                // when nobody listens.
                if (onFailed != null && _resHeader != null && _resHeader.failures != null)
                {
                    foreach (var fail in _resHeader.failures)
                    {
                        MyLog.APIMelrorix.Print.Error("添加计算机超级皇冠关键词失败:" + MyJson.SerializeObject(_resHeader.failures));
                        MyLog.APIMelrorix.Print.Debug("添加计算机超级皇冠关键词失败。AccountId:" + _authHeader.AccountId + ";ResHeader:" + MyJson.SerializeObject(_resHeader));
                        UpdateErrorHandler(_authHeader.AccountId, failIndex, fail);
                    }
                }
            }

            //更新数据库
            int succeeded;
            lock (updatedatalock)
            {
                // The store call's return value becomes the success count; e.g. a return of 3 for
                // 4 keywords reports SuccessCount 3, FailedCount 1 and TotalCount 4.
                succeeded = MyUploadService.SetUploadSuperCrownkeyword(aDbkey, cpcSuperCrownKeyType, _superCrownkeywords, false, null);
            }
            Completed(succeeded);
        }

        /// <summary>
        /// 更新计算机超级皇冠关键词
        /// </summary>
        public void Update()
        {
            // Same conversion as Add; the flow differs only in the service call and the looser
            // result check below.
            CpcSuperCrownKeyType[] cpcSuperCrownKeyType = MyModelConvert.ModelSuperCrownkeywordToCpcSuperCrownkeywordType(_superCrownkeywords).ToArray();
            List<int> failIndex = new List<int>();
            try
            {
                MyLog.APIMelrorix.Print.Info("更新计算机超级皇冠关键词：开始更新");
                _resHeader = _supercrownkeywordService.UpdateSuperCrownKeywords(_authHeader, ref cpcSuperCrownKeyType, 1);
                MyLog.APIMelrorix.Print.Info("更新计算机超级皇冠关键词：完成更新");
            }
            catch (Exception e)
            {
                MyLog.APIMelrorix.Print.Error("更新计算机超级皇冠关键词异常", e);
                RunTimeFailed(e);
                //回调失败事件
                if (cpcSuperCrownKeyType != null)
                {
                    for (int i = 0; i < cpcSuperCrownKeyType.Length; ++i)
                    {
                        MyFailure fail = new MyFailure();
                        fail.code = 31;
                        fail.position = "[" + i + "]";
                        UpdateErrorHandler(_authHeader.AccountId, failIndex, fail);
                    }
                    cpcSuperCrownKeyType = null;
                }
                return;
            }
            // Unlike Add, the first element's cpcId is not checked; only a null or short returned
            // array triggers failure reporting.
            if (cpcSuperCrownKeyType == null || cpcSuperCrownKeyType.Length < _superCrownkeywords.Count)
            {
                if (onFailed != null && _resHeader != null && _resHeader.failures != null)
                {
                    foreach (var fail in _resHeader.failures)
                    {
                        MyLog.APIMelrorix.Print.Error("更新计算机超级皇冠关键词失败:" + MyJson.SerializeObject(_resHeader.failures));
                        MyLog.APIMelrorix.Print.Debug("更新计算机超级皇冠关键词失败。AccountId:" + _authHeader.AccountId + ";ResHeader:" + MyJson.SerializeObject(_resHeader));
                        UpdateErrorHandler(_authHeader.AccountId, failIndex, fail);
                    }
                }
            }

            //更新数据库
            int succeeded;
            lock (updatedatalock)
            {
                succeeded = MyUploadService.SetUploadSuperCrownkeyword(aDbkey, cpcSuperCrownKeyType, _superCrownkeywords, false, null);
            }
            Completed(succeeded);
        }

        /// <summary>
        /// 删除计算机超级皇冠关键词
        /// </summary>
        public void Delete()
        {
            // The local uuids and the server KeywordIds are filled in the same order, so a failure
            // index picks matching entries in both lists.
            List<string> SuperCrownkeywordIds = new List<string>();
            List<string> errorids = new List<string>();
            List<long> Keywordids = new List<long>();
            List<int> failIndex = new List<int>();
            foreach (MSuperCrownkeyword i in _superCrownkeywords)
            {
                SuperCrownkeywordIds.Add(i.Keyworduuid);
                Keywordids.Add(i.KeywordId);
            }
            try
            {
                MyLog.APIMelrorix.Print.Info("删除计算机超级皇冠关键词：开始删除");
                _resHeader = _supercrownkeywordService.DeleteSuperCrownKeywords(_authHeader, Keywordids.ToArray(), 1);
                MyLog.APIMelrorix.Print.Info("删除计算机超级皇冠关键词：完成删除");
            }
            catch (Exception e)
            {
                MyLog.APIMelrorix.Print.Error("删除计算机超级皇冠关键词异常", e);
                RunTimeFailed(e);
                //回调失败事件
                if (Keywordids != null)
                {
                    // A thrown delete reports every keyword with code 31 and returns, so nothing
                    // is removed locally and OnCompleted is not raised.
                    for (int i = 0; i < Keywordids.Count; ++i)
                    {
                        MyFailure fail = new MyFailure();
                        fail.code = 31;
                        fail.position = "[" + i + "]";
                        DeleteErrorHandler(SuperCrownkeywordIds, errorids, failIndex, fail);
                    }
                }
                return;
            }

            // Failed items are held back from the local delete whether or not a handler is
            // subscribed.
            if (_resHeader != null && _resHeader.failures != null)
            {
                foreach (var fail in _resHeader.failures)
                {
                    DeleteErrorHandler(SuperCrownkeywordIds, errorids, failIndex, fail);
                }
                // Uuids recorded by DeleteErrorHandler are taken out, so only the accepted
                // keywords are deleted; e.g. 5 keywords with failures at "[0]" and "[3]" delete 3
                // locally.
                for (int i = 0; i < errorids.Count(); i++)
                {
                    SuperCrownkeywordIds.Remove(errorids[i]);
                }
            }
            lock (updatedatalock)
            {

                BSuperCrownkeyword.DeleteByUuids(aDbkey, SuperCrownkeywordIds.ToArray());
            }
            // The success count is the number of uuids handed to the local delete, so held-back
            // items end up in FailedCount.
            Completed(SuperCrownkeywordIds.Count);
        }

        /// <summary>
        /// 回调完成事件：成功数为本地已按服务器结果更新（删除）的关键词数
        /// </summary>
        private void Completed(int succeeded)
        {
            // FailedCount is derived rather than counted: TotalCount minus succeeded, e.g. 5
            // keywords with succeeded 3 give FailedCount 2.
            OnCompleted(this, new UploadCompleteEventArgs { CpcType = "计算机超级皇冠关键词", SuccessCount = succeeded, FailedCount = _superCrownkeywords.Count - succeeded, TotalCount = _superCrownkeywords.Count });
        }

        /// <summary>
        /// A service call that threw reaches the upload through OnRunTimeFailed, as the other uploaders report it.
        /// </summary>
        private void RunTimeFailed(Exception e)
        {
            // Only the exception message is passed on; the caller logs the full exception before
            // this runs.
            OnRunTimeFailed?.Invoke(this, new RuntimeFailedEventArgs { CpcType = "计算机超级皇冠关键词", ErrMessage = e.Message });
        }

        /// <summary>
        /// Turns one server failure into an OnFailed event. "[2]" gives index 2, which is added to
        /// failIndex and sets FailCount to 1 on first sight; a repeat leaves FailCount unset.
        /// ItemName comes from the keyword's group and device type; a missing group is logged and
        /// leaves ItemName unset, and an unparsable position gives FailCount 1 and "未知".
        /// </summary>
        private void UpdateErrorHandler(string accountId, List<int> failIndex, MyFailure fail)
        {
            UploadFailedArgs ufArgs = new UploadFailedArgs();
            ufArgs.ItemType = "计算机超级皇冠关键词";
            string position = getIndexString(fail.position);
            if (!string.IsNullOrEmpty(position))
            {
                // The parsed value indexes _superCrownkeywords directly, so it must fall within
                // the list's range.
                int errorIndex = int.Parse(position);
                if (!failIndex.Contains(errorIndex))
                {
                    failIndex.Add(errorIndex);
                    ufArgs.FailCount = 1;
                }
                MGroup grp = BGroup.GetGroupByID(aDbkey, _superCrownkeywords[errorIndex].Groupuuid);
                if (grp == null)
                {
                    MyLog.APIMelrorix.Print.Error("不存在的grp，grpuuid=" + _superCrownkeywords[errorIndex].Groupuuid);
                }
                else
                    ufArgs.ItemName = "推广组：" + grp.GroupName + "(" + ModelService.SuperCrownideaValue.DeviceTypeStr(_superCrownkeywords[errorIndex].DeviceType) + ")";
            }
            else
            {
                ufArgs.FailCount = 1;
                ufArgs.ItemName = "未知";
            }

            ResHeaderError errMap = new ResHeaderError();
            // ErrMessage has the form "code:message", using ResHeaderError's text for the code.
            ufArgs.ErrMessage = fail.code.ToString() + ":" + errMap.GetMessage(fail.code);
            // ?.Invoke reads onFailed once, so a concurrent unsubscribe cannot null it between the
            // check and the call.
            onFailed?.Invoke(this, ufArgs);
        }

        /// <summary>
        /// Same reporting as UpdateErrorHandler, plus on an index's first appearance it adds that
        /// keyword's uuid to errorIds so Delete leaves it in the local database.
        /// </summary>
        private void DeleteErrorHandler(List<string> ideaIds, List<string> errorIds, List<int> failIndex, MyFailure fail)
        {
            UploadFailedArgs ufArgs = new UploadFailedArgs();
            ufArgs.ItemType = "计算机超级皇冠关键词";
            string position = getIndexString(fail.position);

            if (!string.IsNullOrEmpty(position))
            {
                int errorIndex = int.Parse(position);
                if (!failIndex.Contains(errorIndex))
                {
                    failIndex.Add(errorIndex);
                    ufArgs.FailCount = 1;
                    // ideaIds here is the uuid list built by Delete, in the same order as
                    // _superCrownkeywords.
                    errorIds.Add(ideaIds[errorIndex]);
                }

                MGroup grp = BGroup.GetGroupByID(aDbkey, _superCrownkeywords[errorIndex].Groupuuid);
                if (grp == null)
                {
                    MyLog.APIMelrorix.Print.Error("不存在的grp，grpuuid=" + _superCrownkeywords[errorIndex].Groupuuid);
                }
                else
                    ufArgs.ItemName = "推广组：" + grp.GroupName + "(" + ModelService.ExtraideaValue.DeviceTypeStr(_superCrownkeywords[errorIndex].DeviceType) + ")";
            }
            else
            {
                ufArgs.FailCount = 1;
                ufArgs.ItemName = "未知";
            }
            ResHeaderError errMap = new ResHeaderError();
            ufArgs.ErrMessage = fail.code.ToString() + ":" + errMap.GetMessage(fail.code);
            onFailed?.Invoke(this, ufArgs);
        }

        /// <summary>
        /// 字符串截取
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public string getIndexString(string str)
        {
            // Returns the text between the first '[' and the first ']', e.g. "[7]" gives "7";
            // null, empty or bracketless input gives an empty string, which the handlers treat as
            // an unknown position.
            if (string.IsNullOrEmpty(str))
                return string.Empty;
            if (!str.Contains("[") || !str.Contains("]"))
                return string.Empty;
            int index1 = str.IndexOf('[');
            int index2 = str.IndexOf(']');
            return str.Substring(index1 + 1, index2 - index1 - 1);
        }
        /// <summary>
        /// Static, so every SuperCrownkeywordUploader instance serializes its database writes on
        /// this one object.
        /// </summary>
        static readonly object updatedatalock = new object();
    }
}
