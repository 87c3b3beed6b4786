/*
 * Sends a batch of computer super crown ideas to the remote idea service in one add, update or
 * delete call, reports failed items through OnFailed, and then updates the local user database to
 * match what the service accepted. Besides per-item failures, it raises OnRunTimeFailed once when
 * the service call throws, and OnCompleted after each local write with success, failure and total
 * counts. On a throw, every position is reported as failure code 31, the local data is left
 * untouched and OnCompleted is not raised. getIndexString pulls the bracketed index out of each
 * failure position, and the handlers use it directly against the list given to the constructor.
 * Local writes run under a lock shared by all instances of this class.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RENNOTIA.Log;
using RENNOTIA.API.Melrorix.SuperCrownService;
using RENNOTIA.API.Melrorix;
using RENNOTIA.API.Melrorix.Servers;
using RENNOTIA.Model;
using RENNOTIA.Common;
using RENNOTIA.Bll.ModelService;
using RENNOTIA.Bll;


namespace Melrorix.Windows.MyClass.Upload_Logic.Uploader
{
    /// <summary>
    /// 计算机超级皇冠创意的上传器
    /// </summary>
    public class SuperCrownideaUploader : IUploader
    {
        /// <summary>
        /// 超级皇冠创意列表
        /// </summary>
        public List<MSuperCrownidea> _superCrownideas;
        /// <summary>
        /// 上传失败的侦听器
        /// </summary>
        public event EventHandler<UploadCompleteEventArgs> OnCompleted;
        /// <summary>
        /// Raised once for each service call that throws, before the code 31 reports for the same
        /// call.
        /// </summary>
        public event EventHandler<RuntimeFailedEventArgs> OnRunTimeFailed;
        /// <summary>
        /// Raised for each failed item by the two error handlers; in Add and Update, header
        /// failures are read only when this event has a listener.
        /// </summary>
        public event EventHandler<UploadFailedArgs> OnFailed;

        /// <summary>
        /// 超级皇冠创意接口
        /// </summary>
        private ServiceCpcSuperCrownidea _supercrownideaService;

        /// <summary>
        /// 用户信息
        /// </summary>
        private MyAuthHeader _authHeader;

        /// <summary>
        /// 返回信息
        /// </summary>
        private MyResHeader _resHeader;

        /// <summary>
        /// Selects the current user's local database by account id; every group lookup and local
        /// write here uses it.
        /// </summary>
        private DBKey aDbkey;

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="superCrownideas"></param>
        public SuperCrownideaUploader(List<MSuperCrownidea> superCrownideas, bool isFirst)
        {
            this._superCrownideas = superCrownideas;
            // Built once from the login data of the user current at construction; every later call
            // keeps sending this header.
            this._authHeader = new MyAuthHeader(BUser.LoginUserDicsGet(BUser.CurrentUser));
            this._supercrownideaService = new ServiceCpcSuperCrownidea();
            aDbkey = new DBKey() { Type = DBType.User, Key = BUser.CurrentUser.AccountID.ToString() };
        }

        /// <summary>
        /// 添加创意
        /// </summary>
        public void Add()
        {
            // false selects the add form of the conversion; passing by ref lets the service
            // replace the array, and everything below reads the replaced one.
            CpcSuperCrownType[] superCrownType = MyModelConvert.ModelSuperCrownideaToCpcSuperCrownideaType(this._superCrownideas, false).ToArray();
            // Distinct failed item indexes; it keeps FailCount to one per item, and Update
            // subtracts its size for the completion counts.
            List<Int32> failIndex = new List<Int32>();

            try
            {
                MyLog.APIMelrorix.Print.Info("添加计算机超级皇冠创意：开始添加");
                this._resHeader = this._supercrownideaService.AddIdea(this._authHeader, ref superCrownType);
                MyLog.APIMelrorix.Print.Info("添加计算机超级皇冠创意：完成添加");
            }
            catch (Exception e)
            {
                MyLog.APIMelrorix.Print.Error("添加计算机超级皇冠创意异常", e);
                // The exception message reaches OnRunTimeFailed before any per-item failure is
                // raised.
                this.RunTimeFailed(e);
                if (superCrownType == null)
                    return;
                // Each item is reported with code 31 at position "[i]", so a 3-item batch raises
                // OnFailed three times.
                for (int i = 0; i < superCrownType.Length; i++)
                {
                    MyFailure fail = new MyFailure();
                    fail.code = 31;
                    fail.position = "[" + i.ToString() + "]";
                    this.UpdateErrorHandler(this._authHeader.AccountId, failIndex, fail);
                }
                superCrownType = null;
                // Returning here skips both the local write and OnCompleted for this call.
                return;
            }
            // Header failures are read only when the result looks incomplete (a null array, fewer
            // items than sent, or a negative scId on the first item) and only if OnFailed has a
            // listener.
            if ((superCrownType == null || superCrownType.Length < this._superCrownideas.Count || superCrownType[0].scId < 0) && this.OnFailed != null && this._resHeader != null && this._resHeader.failures != null)
            {
                foreach (MyFailure f in this._resHeader.failures)
                {
                    MyLog.APIMelrorix.Print.Error("添加计算机超级皇冠创意失败:" + MyJson.SerializeObject(this._resHeader.failures));
                    MyLog.APIMelrorix.Print.Debug("添加计算机超级皇冠创意失败。AuthHeader:" + MyJson.SerializeObject(this._authHeader) + ";ResHeader:" + MyJson.SerializeObject(this._resHeader));
                    this.UpdateErrorHandler(this._authHeader.AccountId, failIndex, f);
                }
            }

            // The static lock makes local writes from every instance of this uploader run one at a
            // time.
            lock (updatedatalock)
            {
                // Stores the service result for the whole list whether or not failures were
                // reported; a null array is passed on unchanged.
                MyUploadService.SetUploadSuperCrownidea(aDbkey, superCrownType, this._superCrownideas, false, null);
            }
            // The upload step counts the row's successes by this event: the ideas that came back with an id.
            this.Completed(superCrownType == null ? 0 : superCrownType.Count(t => t.scId > 0));
        }

        private void Completed(int succeeded)
        {
            if (this.OnCompleted != null)
            {
                // FailedCount is the rest of the list: 5 ideas with 3 successes gives SuccessCount
                // 3, FailedCount 2 and TotalCount 5.
                this.OnCompleted(this, new UploadCompleteEventArgs { CpcType = "计算机超级皇冠创意", SuccessCount = succeeded, FailedCount = this._superCrownideas.Count - succeeded, TotalCount = this._superCrownideas.Count });
            }
        }

        /// <summary>
        /// A service call that threw reaches the upload through OnRunTimeFailed, as the other uploaders report it.
        /// </summary>
        private void RunTimeFailed(Exception e)
        {
            if (this.OnRunTimeFailed != null)
            {
                // Only the exception message is passed on; the full exception goes to the log
                // written by the caller.
                this.OnRunTimeFailed(this, new RuntimeFailedEventArgs { CpcType = "计算机超级皇冠创意", ErrMessage = e.Message });
            }
        }

        /// <summary>
        /// 更新创意
        /// </summary>
        public void Update()
        {
            // true selects the update form of the conversion.
            CpcSuperCrownType[] superCrownType = MyModelConvert.ModelSuperCrownideaToCpcSuperCrownideaType(this._superCrownideas, true).ToArray();
            List<Int32> failIndex = new List<Int32>();

            try
            {
                MyLog.APIMelrorix.Print.Info("更新计算机超级皇冠创意：开始更新");
                this._resHeader = this._supercrownideaService.UpdateIdea(this._authHeader, ref superCrownType);
                MyLog.APIMelrorix.Print.Info("更新计算机超级皇冠创意：完成更新");
            }
            catch (Exception e)
            {
                MyLog.APIMelrorix.Print.Error("更新计算机超级皇冠创意异常", e);
                this.RunTimeFailed(e);
                if (superCrownType == null)
                    return;

                for (int i = 0; i < superCrownType.Length; i++)
                {
                    MyFailure fail = new MyFailure();
                    fail.code = 31;
                    fail.position = "[" + i.ToString() + "]";
                    this.UpdateErrorHandler(this._authHeader.AccountId, failIndex, fail);
                }
                superCrownType = null;
                return;
            }

            // Unlike Add, a negative scId on the first returned item does not by itself lead to
            // failure reporting.
            if ((superCrownType == null || superCrownType.Length < this._superCrownideas.Count) && this.OnFailed != null && this._resHeader != null && this._resHeader.failures != null)
            {
                foreach (MyFailure f in this._resHeader.failures)
                {
                    MyLog.APIMelrorix.Print.Error("更新计算机超级皇冠创意失败:" + MyJson.SerializeObject(this._resHeader.failures));
                    MyLog.APIMelrorix.Print.Debug("更新计算机超级皇冠创意失败。AuthHeader:" + MyJson.SerializeObject(this._authHeader) + ";ResHeader:" + MyJson.SerializeObject(this._resHeader));
                    this.UpdateErrorHandler(this._authHeader.AccountId, failIndex, f);
                }
            }

            lock (updatedatalock)
            {
                MyUploadService.SetUploadSuperCrownidea(aDbkey, superCrownType, this._superCrownideas, false, null);
            }
            // Successes are the list size minus the distinct failed indexes: 5 ideas with failures
            // at [1], [1] and [3] gives 3. failIndex is filled only by the branch above, so when
            // that branch does not run the whole list counts as succeeded, and a null array counts
            // as none.
            this.Completed(superCrownType == null ? 0 : this._superCrownideas.Count - failIndex.Count);
        }

        /// <summary>
        /// 删除创意
        /// </summary>
        public void Delete()
        {
            // ids and idIds are filled in the same order, so index i from a failure position names
            // both the local uuid and the numeric id sent to the service.
            List<string> ids = new List<string>();
            List<string> errorIds = new List<string>();
            List<long> idIds = new List<long>();
            List<int> failIndex = new List<int>();
            foreach (MSuperCrownidea adg in this._superCrownideas)
            {
                ids.Add(adg.Extraideauuid);
                idIds.Add(adg.ExtraideaId);
            }
            //批量删除创意
            try
            {
                MyLog.APIMelrorix.Print.Info("删除计算机超级皇冠创意：开始删除");
                // The service deletes by numeric ExtraideaId; the uuids are kept for the local
                // delete.
                this._resHeader = this._supercrownideaService.DeleteIdea(this._authHeader, idIds.ToArray());
                MyLog.APIMelrorix.Print.Info("删除计算机超级皇冠创意：完成删除");
            }
            catch (Exception e)
            {
                MyLog.APIMelrorix.Print.Error("删除计算机超级皇冠异常", e);
                // Raised before the per-item reports, so listeners see the exception message
                // first.
                this.RunTimeFailed(e);
                if (idIds == null)
                    return;

                // Every id is reported with code 31, and DeleteErrorHandler gathers its uuid into
                // errorIds.
                for (int i = 0; i < idIds.Count; i++)
                {
                    MyFailure fail = new MyFailure();
                    fail.code = 31;
                    fail.position = "[" + i.ToString() + "]";
                    this.DeleteErrorHandler(ids, errorIds, failIndex, fail);
                }

                // Returning here keeps every local record and raises no OnCompleted.
                return;
            }

            // Failures are collected whether or not a listener is attached.
            if (this._resHeader != null && this._resHeader.failures != null)
            {
                foreach (MyFailure f in this._resHeader.failures)
                {
                    this.DeleteErrorHandler(ids, errorIds, failIndex, f);
                }
                // Uuids of failed items are dropped so only accepted deletions reach the local
                // database; ids {a, b, c} with a failure at "[2]" leaves {a, b}.
                for (int i = 0; i < errorIds.Count; i++)
                {
                    ids.Remove(errorIds[i]);
                }
            }

            lock (updatedatalock)
            {
                // With no failures in the header, every uuid in the batch is deleted locally.
                BSuperCrownidea.DeleteById(aDbkey, ids.ToArray());
            }
            // ids now holds only uuids not reported as failed, so its count is the success figure:
            // 4 ideas with one failure gives SuccessCount 3 and FailedCount 1.
            this.Completed(ids.Count);
        }

        /// <summary>
        /// 更新过程的错误处理
        /// </summary>
        /// <param name="accountId">账户ID</param>
        /// <param name="failIndex">错误位置索引</param>
        /// <param name="fail">错误信息</param>
        private void UpdateErrorHandler(String accountId, List<Int32> failIndex, MyFailure fail)
        {
            UploadFailedArgs args = new UploadFailedArgs();
            args.ItemType = "计算机超级皇冠创意";
            // The position must hold a decimal index in brackets that lies within the list, or
            // Int32.Parse or the list indexer throws.
            string indexString = getIndexString(fail.position);
            if (!String.IsNullOrEmpty(indexString))
            {
                int index = Int32.Parse(indexString);
                // Only the first failure for an index sets FailCount to 1; repeats for the same
                // item leave it at its default.
                if (!failIndex.Contains(index))
                {
                    failIndex.Add(index);
                    args.FailCount = 1;
                }
                // The item's group is looked up only to name it in the event; if the group is
                // missing, an error is logged and ItemName stays unset.
                MGroup grp = BGroup.GetGroupByID(aDbkey, this._superCrownideas[index].Groupuuid);
                if (grp == null)
                {
                    MyLog.APIMelrorix.Print.Error("不存在的grp，grpuuid=" + this._superCrownideas[index].Groupuuid);
                }
                else
                {
                    args.ItemName = "推广组：" + grp.GroupName + "(" + SuperCrownideaValue.DeviceTypeStr(this._superCrownideas[index].DeviceType) + ")";
                }
            }
            else
            {
                // A failure without a usable index counts once under the name 未知.
                args.FailCount = 1;
                args.ItemName = "未知";
            }
            ResHeaderError resErr = new ResHeaderError();
            // Joins the numeric code with its text from ResHeaderError, so code 31 becomes "31:"
            // followed by that text.
            args.ErrMessage = fail.code + ":" + resErr.GetMessage(fail.code);
            // Copying the delegate first means a listener removed on another thread between the
            // check and the call cannot lead to calling null.
            EventHandler<UploadFailedArgs> handler = this.OnFailed;
            if (handler != null)
                handler(this, args);
        }

        /// <summary>
        /// 删除过程的错误处理
        /// </summary>
        /// <param name="ideaIds">创意ID列表</param>
        /// <param name="errorIds">失败创意ID列表</param>
        /// <param name="failIndex">失败位置索引</param>
        /// <param name="fail">失败信息</param>
        private void DeleteErrorHandler(List<string> ideaIds, List<string> errorIds, List<Int32> failIndex, MyFailure fail)
        {
            UploadFailedArgs args = new UploadFailedArgs();
            args.ItemType = "计算机超级皇冠创意";
            string indexString = this.getIndexString(fail.position);
            if (!String.IsNullOrEmpty(indexString))
            {
                int index = Int32.Parse(indexString);
                if (!failIndex.Contains(index))
                {
                    failIndex.Add(index);
                    args.FailCount = 1;
                    // The failed item's uuid is recorded so Delete can keep it out of the local
                    // delete and the success count.
                    errorIds.Add(ideaIds[index]);
                }
                MGroup grp = BGroup.GetGroupByID(aDbkey, this._superCrownideas[index].Groupuuid);
                if (grp == null)
                {
                    MyLog.APIMelrorix.Print.Error("不存在的grp，grpuuid=" + this._superCrownideas[index].Groupuuid);
                }
                else
                {
                    args.ItemName = "推广组：" + grp.GroupName + "(" + ExtraideaValue.DeviceTypeStr(this._superCrownideas[index].DeviceType) + ")";
                }
            }
            else
            {
                args.FailCount = 1;
                args.ItemName = "未知";
            }
            ResHeaderError resErr = new ResHeaderError();
            args.ErrMessage = fail.code + ":" + resErr.GetMessage(fail.code);
            EventHandler<UploadFailedArgs> handler = this.OnFailed;
            if (handler != null)
                handler(this, args);
        }

        /// <summary>
        /// Static, so one lock is shared by every instance of this class and guards its local
        /// writes.
        /// </summary>
        private static Object updatedatalock = new Object();

        /// <summary>
        /// 获取位置信息
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public string getIndexString(string str)
        {
            // Null or empty input gives an empty string, which the error handlers treat as an
            // unknown position.
            if (String.IsNullOrEmpty(str))
            {
                return String.Empty;
            }
            bool isFind = str.Contains("[") && str.Contains("]");
            if (!isFind)
            {
                return String.Empty;
            }
            // Only the first '[' and the first ']' are used: "x[7]" gives begin 1 and end 3, so
            // Substring(2, 1) is "7".
            int begin = str.IndexOf('[');
            int end = str.IndexOf(']');
            return str.Substring(begin + 1, end - begin - 1);
        }
    }
}
