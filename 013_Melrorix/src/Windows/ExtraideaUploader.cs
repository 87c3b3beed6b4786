/*
 * Sends a batch of MExtraidea items to the extra-idea service as an add, update or delete, reports
 * per-item failures through OnFailed, and then brings the local database in line with the result.
 * Add and Update convert the items to CpcExIdeaType, pass the array by ref so the service can hand
 * results back, and store them through MyUploadService. Delete sends numeric ids and then removes
 * locally only the items the server did not list as failed. Failure positions such as "[2]" in the
 * response header are parsed back into indexes into _extraideas so each failure can name its
 * group. All database writes go through one static lock.
 */
using Melrorix.Windows.MyClass;
using RENNOTIA.API.Melrorix;
using RENNOTIA.API.Melrorix.CpcExtraIdeaService;
using RENNOTIA.API.Melrorix.Servers;
using RENNOTIA.Bll;
using RENNOTIA.Log;
using RENNOTIA.Model;
using System;
using System.Collections.Generic;
using System.Linq;
using RENNOTIA.Common;
using System.Runtime.CompilerServices;

namespace Melrorix.Windows
{
    public class ExtraideaUploader : IUploader
    {
        //附加创意Model
        public List<MExtraidea> _extraideas;
        /// <summary>
        /// Backing delegate for OnFailed; Add and Update read it directly to skip the failure loop,
        /// and the error handlers copy it before invoking.
        /// </summary>
        private EventHandler<UploadFailedArgs> onFailed;
        public event EventHandler<UploadFailedArgs> OnFailed
        {
            // Synchronized locks on this instance, so concurrent subscribe and unsubscribe calls
            // cannot lose handlers from the combined delegate.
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

        private ServiceCpcExtraIdea _extraideaService;
        /// <summary>
        /// 和服务器连接验证头
        /// </summary>
        private MyAuthHeader _authHeader;
        /// <summary>
        /// 添加返回头
        /// </summary>
        private MyResHeader _resHeader;

        /// <summary>
        /// Selects the current user's database by account id; every group lookup and local write in
        /// this class goes through it.
        /// </summary>
        private DBKey aDbkey;

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="extraideas">附加创意</param>
        /// <param name="isFirst">是否第一次登陆上传</param>
        public ExtraideaUploader(List<MExtraidea> extraideas, bool isFirst)
        {
            // The auth header and the DB key are both built from BUser.CurrentUser, so a user must
            // be set before an uploader is created.
            _extraideas = extraideas;
            _authHeader = new MyAuthHeader(BUser.LoginUserDicsGet(BUser.CurrentUser));
            _extraideaService = new ServiceCpcExtraIdea();
            aDbkey = new RENNOTIA.Model.DBKey() { Type = RENNOTIA.Model.DBType.User, Key = BUser.CurrentUser.AccountID.ToString() };
        }

        /// <summary>
        /// 添加附加创意
        /// </summary>
        public void Add()
        {
            // false picks the add form of the conversion; Update passes true for the same items.
            CpcExIdeaType[] CpcExIdeaType = MyModelConvert.ModelExtraideaToCpcExIdeaType(_extraideas, false).ToArray();
            List<int> failIndex = new List<int>();
            try
            {
                MyLog.APIMelrorix.Print.Info("添加附加创意：开始添加");
                // Passed by ref: the service can replace the array, and the checks and database
                // step below read what came back.
                _resHeader = _extraideaService.AddIdea(_authHeader, ref CpcExIdeaType);
                MyLog.APIMelrorix.Print.Info("添加附加创意：完成添加");
            }
            catch (Exception e)
            {
                MyLog.APIMelrorix.Print.Error("添加附加创意异常", e);
                //回调失败事件
                if (CpcExIdeaType != null)
                {
                    // A thrown call fails the whole batch: each element gets a failure with code
                    // 31 and position "[i]", so listeners hear about every item, and the return
                    // skips the database write.
                    for (int i = 0; i < CpcExIdeaType.Length; ++i)
                    {
                        MyFailure fail = new MyFailure();
                        fail.code = 31;
                        fail.position = "[" + i + "]";
                        UpdateErrorHandler(_authHeader.AccountId, failIndex, fail);
                    }
                    CpcExIdeaType = null;
                }
                return;
            }
            // The response counts as failed when the array comes back null, shorter than the
            // input, or with a negative cpcExtraIdeaId in its first element; e.g. 3 items sent and
            // 2 returned leads to failure reporting.
            if (CpcExIdeaType == null || CpcExIdeaType.Length < _extraideas.Count || CpcExIdeaType[0].cpcExtraIdeaId < 0)
            {
                // UpdateErrorHandler checks onFailed itself; this guard also skips the failure
                // loop when nobody listens.
                if (onFailed != null && _resHeader != null && _resHeader.failures != null)
                {
                    foreach (var fail in _resHeader.failures)
                    {
                        MyLog.APIMelrorix.Print.Error("添加附加创意失败:" + MyJson.SerializeObject(_resHeader.failures));
                        MyLog.APIMelrorix.Print.Debug("添加附加创意失败。AccountId:" + _authHeader.AccountId + ";ResHeader:" + MyJson.SerializeObject(_resHeader));
                        UpdateErrorHandler(_authHeader.AccountId, failIndex, fail);
                    }
                }
            }

            //更新数据库
            lock (updatedatalock)
            {
                // The write runs even after reported failures, using whatever array the service
                // returned, and the static lock serializes it with writes from other
                // ExtraideaUploader instances.
                MyUploadService.SetUploadExtraIdea(aDbkey, CpcExIdeaType, _extraideas, false, null);
            }


        }

        /// <summary>
        /// 更新附加创意
        /// </summary>
        public void Update()
        {
           
            // true picks the update form of the conversion; the rest of the flow mirrors Add.
            CpcExIdeaType[] CpcExIdeaType = MyModelConvert.ModelExtraideaToCpcExIdeaType(_extraideas, true).ToArray();
            List<int> failIndex = new List<int>();
            try
            {
                MyLog.APIMelrorix.Print.Info("更新附加创意：开始更新");
                _resHeader = _extraideaService.UpdateIdea(_authHeader, ref CpcExIdeaType);
                MyLog.APIMelrorix.Print.Info("更新附加创意：完成更新");
            }
            catch (Exception e)
            {
                MyLog.APIMelrorix.Print.Error("更新附加创意异常", e);
                //回调失败事件
                if (CpcExIdeaType != null)
                {
                    for (int i = 0; i < CpcExIdeaType.Length; ++i)
                    {
                        MyFailure fail = new MyFailure();
                        fail.code = 31;
                        fail.position = "[" + i + "]";
                        UpdateErrorHandler(_authHeader.AccountId, failIndex, fail);
                    }
                    CpcExIdeaType = null;
                }
                return;
            }
            // Unlike Add, the first element's id is not checked; only a null or short returned
            // array triggers failure reporting.
            if (CpcExIdeaType == null || CpcExIdeaType.Length < _extraideas.Count)
            {
                if (onFailed != null && _resHeader != null && _resHeader.failures != null)
                {
                    foreach (var fail in _resHeader.failures)
                    {
                        MyLog.APIMelrorix.Print.Error("更新附加创意失败:" + MyJson.SerializeObject(_resHeader.failures));
                        MyLog.APIMelrorix.Print.Debug("更新附加创意失败。AccountId:" + _authHeader.AccountId + ";ResHeader:" + MyJson.SerializeObject(_resHeader));
                        UpdateErrorHandler(_authHeader.AccountId, failIndex, fail);
                    }
                } 
            }

            //更新数据库
            lock (updatedatalock)
            {
                MyUploadService.SetUploadExtraIdea(aDbkey, CpcExIdeaType, _extraideas, false, null);
            }
           
        }

        /// <summary>
        /// Turns one server failure into an OnFailed event. The position is parsed to an index into
        /// _extraideas: "[2]" gives index 2, which is added to failIndex and sets FailCount to 1,
        /// while a later failure for index 2 leaves FailCount unset. The item is named by its group
        /// and device type; a missing group is logged and leaves ItemName unset. A position without
        /// brackets gives FailCount 1 and ItemName "未知".
        /// </summary>
        private void UpdateErrorHandler(string accountId, List<int> failIndex, MyFailure fail)
        {
            UploadFailedArgs ufArgs = new UploadFailedArgs();
            ufArgs.ItemType = "附加创意";
            string position = getIndexString(fail.position);
            if(!string.IsNullOrEmpty(position))
            {
                // The bracket contents are used directly as a list index below, so they must parse
                // as an integer within _extraideas' range.
                int errorIndex = int.Parse(position);
                if (!failIndex.Contains(errorIndex))
                {
                    failIndex.Add(errorIndex);
                    ufArgs.FailCount = 1;
                }

                MGroup grp = BGroup.GetGroupByID(aDbkey, _extraideas[errorIndex].Groupuuid);
                if (grp == null)
                {
                    MyLog.APIMelrorix.Print.Error("不存在的grp，grpuuid=" + _extraideas[errorIndex].Groupuuid);
                }
                else
                    ufArgs.ItemName = "推广组：" + grp.GroupName + "(" + ModelService.ExtraideaValue.DeviceTypeStr(_extraideas[errorIndex].DeviceType) + ")";
            }
            else
            {
                ufArgs.FailCount = 1;
                ufArgs.ItemName = "未知";
            }
            
            ResHeaderError errMap = new ResHeaderError();
            // ErrMessage has the form "code:message", with the text that ResHeaderError maps the
            // code to.
            ufArgs.ErrMessage = fail.code.ToString() + ":" + errMap.GetMessage(fail.code);
            // Copying the delegate first means an unsubscribe between the check and the call
            // cannot leave a null to invoke.
            EventHandler<UploadFailedArgs> handler = onFailed;
            if (handler != null)
                handler(this, ufArgs);
        }


        /// <summary>
        /// 删除附加创意
        /// </summary>
        public void Delete()
        {
            // extraIdeaIds holds the local uuids and ideaids the server ids, both filled in the
            // same order, so one failure index selects the matching entry in each.
            List<string> extraIdeaIds = new List<string>();
            List<string> errorids = new List<string>();
            List<long> ideaids = new List<long>();
            List<int> failIndex = new List<int>();
            foreach (MExtraidea i in _extraideas)
            {
                extraIdeaIds.Add(i.Extraideauuid);
                ideaids.Add(i.ExtraideaId);
            }
            
            try
            {
                MyLog.APIMelrorix.Print.Info("删除附加创意：开始删除");
                _resHeader = _extraideaService.DeleteIdea(_authHeader, ideaids.ToArray());
                MyLog.APIMelrorix.Print.Info("删除附加创意：完成删除");
            }
            catch (Exception e)
            {
                MyLog.APIMelrorix.Print.Error("删除附加创意异常", e);
                //回调失败事件
                if (ideaids != null)
                {
                    // On a thrown call every item is reported with code 31, and the return skips
                    // the local delete, so nothing is removed from the database.
                    for (int i = 0; i < ideaids.Count; ++i)
                    {
                        MyFailure fail = new MyFailure();
                        fail.code = 31;
                        fail.position = "[" + i + "]";
                        DeleteErrorHandler(extraIdeaIds, errorids, failIndex, fail);
                    }
                }
                return;
            }
            //失败
            if (_resHeader != null && _resHeader.failures != null)
            {
                foreach (var fail in _resHeader.failures)
                {
                    DeleteErrorHandler(extraIdeaIds, errorids, failIndex, fail);
                }
                for (int i = 0; i < errorids.Count(); i++)
                {
                    extraIdeaIds.Remove(errorids[i]);
                }
            }
            //更新数据库
            lock (updatedatalock)
            {

                BExtraidea.DeleteById(aDbkey, extraIdeaIds.ToArray());
            }
            
        }
        /// <summary>
        /// Static, so all ExtraideaUploader instances share it; other uploader classes use their
        /// own lock.
        /// </summary>
        static readonly object updatedatalock = new object();
        /// <summary>
        /// Works like UpdateErrorHandler, but the first time an index appears it also records that
        /// item's uuid in errorIds, so Delete keeps the item.
        /// </summary>
        private void DeleteErrorHandler(List<string> ideaIds, List<string> errorIds, List<int> failIndex, MyFailure fail)
        {
            UploadFailedArgs ufArgs = new UploadFailedArgs();
            ufArgs.ItemType = "附加创意";
            string position = getIndexString(fail.position);
            
            if (!string.IsNullOrEmpty(position))
            {
                int errorIndex = int.Parse(position);
                if (!failIndex.Contains(errorIndex))
                {
                    failIndex.Add(errorIndex);
                    ufArgs.FailCount = 1;
                    errorIds.Add(ideaIds[errorIndex]);
                }

                MGroup grp = BGroup.GetGroupByID(aDbkey, _extraideas[errorIndex].Groupuuid);
                if (grp == null)
                {
                    MyLog.APIMelrorix.Print.Error("不存在的grp，grpuuid=" + _extraideas[errorIndex].Groupuuid);
                }
                else
                    ufArgs.ItemName = "推广组：" + grp.GroupName + "(" + ModelService.ExtraideaValue.DeviceTypeStr(_extraideas[errorIndex].DeviceType) + ")";
            }
            else
            {
                ufArgs.FailCount = 1;
                ufArgs.ItemName = "未知";
            }
            ResHeaderError errMap = new ResHeaderError();
            ufArgs.ErrMessage = fail.code.ToString() + ":" + errMap.GetMessage(fail.code);
            EventHandler<UploadFailedArgs> handler = onFailed;
            if (handler != null)
                handler(this, ufArgs);
        }

        /// <summary>
        /// 字符串截取
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public string getIndexString(string str)
        {
            // Returns the text between the first '[' and the first ']', e.g. "[12]" gives "12".
            // Empty input, or input missing either bracket, gives an empty string, which the
            // handlers treat as an unknown position.
            if (string.IsNullOrEmpty(str))
                return string.Empty;
            if (!str.Contains("[") || !str.Contains("]"))
                return string.Empty;
            int index1 = str.IndexOf('[');
            int index2 = str.IndexOf(']');
            return str.Substring(index1 + 1, index2 - index1 - 1);
        }
    }
}
