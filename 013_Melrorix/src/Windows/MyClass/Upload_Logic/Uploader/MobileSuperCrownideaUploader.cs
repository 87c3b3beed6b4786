/*
 * Sends a batch of mobile super crown ideas to the remote idea service in one add, update or
 * delete call, reports failed items through OnFailed, and then brings the local user database in
 * line with what the service accepted. Add, Update and Delete each build the whole request from
 * the list and make a single service call. If that call throws, every position is reported as
 * failure code 31 and the local data is left untouched. On a normal return, failures in the
 * response header are tied back to list items by the bracketed index that getIndexString pulls
 * from their position string. Those indexes are used directly against the list given to the
 * constructor, and local writes run under a lock shared by all instances of this class.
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
    /// 移动超级皇冠创意的上传器
    /// </summary>
    public class MobileSuperCrownideaUploader : IUploader
    {
        /// <summary>
        /// 移动超级皇冠创意列表
        /// </summary>
        public List<MSuperCrownidea> _mobileSuperCrownideas;
        /// <summary>
        /// 上传失败的侦听器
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
        /// write in this class goes through it.
        /// </summary>
        private DBKey aDbkey;

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="mobileSuperCrownideas"></param>
        public MobileSuperCrownideaUploader(List<MSuperCrownidea> mobileSuperCrownideas, bool isFirst)
        {
            // Only the reference is stored, so later changes the caller makes to this list are
            // seen by Add, Update, Delete and the error handlers.
            this._mobileSuperCrownideas = mobileSuperCrownideas;
            // Built once from the login data of the user current at construction; every later call
            // keeps sending this header even if the current user changes.
            this._authHeader = new MyAuthHeader(BUser.LoginUserDicsGet(BUser.CurrentUser));
            this._supercrownideaService = new ServiceCpcSuperCrownidea();
            aDbkey = new DBKey() { Type = DBType.User, Key = BUser.CurrentUser.AccountID.ToString() };
        }

        /// <summary>
        /// 添加移动超级皇冠创意
        /// </summary>
        public void Add()
        {
            // false selects the add form of the conversion (Update passes true); the array goes to
            // the service by ref, so the checks and the local write below read whatever array the
            // service leaves in it.
            CpcSuperCrownType[] superCrownType = MyModelConvert.ModelSuperCrownideaToCpcSuperCrownideaType(this._mobileSuperCrownideas, false).ToArray();
            // Distinct item indexes already reported, so a second failure on the same item does
            // not add to FailCount again.
            List<Int32> failIndex = new List<Int32>();

            try
            {
                MyLog.APIMelrorix.Print.Info("添加移动超级皇冠创意：开始添加");
                this._resHeader = this._supercrownideaService.AddIdea(this._authHeader, ref superCrownType);
                MyLog.APIMelrorix.Print.Info("添加移动超级皇冠创意：完成添加");
            }
            catch (Exception e)
            {
                MyLog.APIMelrorix.Print.Error("添加移动超级皇冠创意异常", e);
                // The array can be replaced through ref before the throw; when it is null there is
                // nothing to index, so no per-item failures are reported.
                if (superCrownType == null)
                    return;
                // Each item is reported with code 31 at position "[i]"; a 3-item batch raises
                // OnFailed three times, for "[0]", "[1]" and "[2]".
                for (int i = 0; i < superCrownType.Length; i++)
                {
                    MyFailure fail = new MyFailure();
                    fail.code = 31;
                    fail.position = "[" + i.ToString() + "]";
                    this.UpdateErrorHandler(this._authHeader.AccountId, failIndex, fail);
                }
                superCrownType = null;
                // Returning here skips the local write, so a failed service call leaves the
                // database as it was.
                return;
            }
            // Header failures are read only when the result looks incomplete and OnFailed has a
            // listener: a null array, fewer items than were sent, or a negative scId on the first
            // item. For example, sending 4 and getting 3 back with two header failures reports
            // both.
            if ((superCrownType == null || superCrownType.Length < this._mobileSuperCrownideas.Count || superCrownType[0].scId < 0) && this.OnFailed != null && this._resHeader != null && this._resHeader.failures != null)
            {
                foreach (MyFailure f in this._resHeader.failures)
                {
                    // The full failure list is logged on every pass, with the auth and response
                    // headers added at debug level.
                    MyLog.APIMelrorix.Print.Error("添加移动超级皇冠创意失败:" + MyJson.SerializeObject(this._resHeader.failures));
                    MyLog.APIMelrorix.Print.Debug("添加移动超级皇冠创意失败。AuthHeader:" + MyJson.SerializeObject(this._authHeader) + ";ResHeader:" + MyJson.SerializeObject(this._resHeader));
                    this.UpdateErrorHandler(this._authHeader.AccountId, failIndex, f);
                }
            }

            // The lock object is static, so local writes from every instance of this uploader run
            // one at a time.
            lock (updatedatalock)
            {
                // Runs whether or not failures were reported above, storing the service result for
                // the whole list; a null array is passed on unchanged.
                MyUploadService.SetUploadMobileSuperCrownidea(aDbkey, superCrownType, this._mobileSuperCrownideas, false, null);
            }
        }

        /// <summary>
        /// 更新创意
        /// </summary>
        public void Update()
        {
            // true selects the update form of the conversion.
            CpcSuperCrownType[] superCrownType = MyModelConvert.ModelSuperCrownideaToCpcSuperCrownideaType(this._mobileSuperCrownideas, true).ToArray();
            List<Int32> failIndex = new List<Int32>();

            try
            {
                MyLog.APIMelrorix.Print.Info("更新移动超级皇冠创意：开始更新");
                this._resHeader = this._supercrownideaService.UpdateIdea(this._authHeader, ref superCrownType);
                MyLog.APIMelrorix.Print.Info("更新移动超级皇冠创意：完成更新");
            }
            catch (Exception e)
            {
                MyLog.APIMelrorix.Print.Error("更新移动超级皇冠创意异常", e);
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
            if ((superCrownType == null || superCrownType.Length < this._mobileSuperCrownideas.Count) && this.OnFailed != null && this._resHeader != null && this._resHeader.failures != null)
            {
                foreach (MyFailure f in this._resHeader.failures)
                {
                    MyLog.APIMelrorix.Print.Error("更新移动超级皇冠创意失败:" + MyJson.SerializeObject(this._resHeader.failures));
                    MyLog.APIMelrorix.Print.Debug("更新移动超级皇冠创意失败。AuthHeader:" + MyJson.SerializeObject(this._authHeader) + ";ResHeader:" + MyJson.SerializeObject(this._resHeader));
                    this.UpdateErrorHandler(this._authHeader.AccountId, failIndex, f);
                }
            }

            lock (updatedatalock)
            {
                MyUploadService.SetUploadMobileSuperCrownidea(aDbkey, superCrownType, this._mobileSuperCrownideas, false, null);
            }
        }

        /// <summary>
        /// 删除创意
        /// </summary>
        public void Delete()
        {
            // ids and idIds are filled in the same order, so index i from a failure position names
            // both the uuid used locally and the numeric id sent to the service.
            List<string> ids = new List<string>();
            List<string> errorIds = new List<string>();
            List<long> idIds = new List<long>();
            List<int> failIndex = new List<int>();
            foreach (MSuperCrownidea adg in this._mobileSuperCrownideas)
            {
                ids.Add(adg.Extraideauuid);
                idIds.Add(adg.ExtraideaId);
            }
            //批量删除创意
            try
            {
                MyLog.APIMelrorix.Print.Info("删除附加创意：开始删除");
                // The service deletes by numeric ExtraideaId; the uuids are kept only for the
                // local delete.
                this._resHeader = this._supercrownideaService.DeleteIdea(this._authHeader, idIds.ToArray());
                MyLog.APIMelrorix.Print.Info("删除附加创意：完成删除");
            }
            catch (Exception e)
            {
                MyLog.APIMelrorix.Print.Error("删除附加创意异常", e);
                if (idIds == null)
                    return;

                // Every id is reported with code 31; DeleteErrorHandler also gathers its uuid into
                // errorIds, though this path deletes nothing locally.
                for (int i = 0; i < idIds.Count; i++)
                {
                    MyFailure fail = new MyFailure();
                    fail.code = 31;
                    fail.position = "[" + i.ToString() + "]";
                    this.DeleteErrorHandler(ids, errorIds, failIndex, fail);
                }

                // Returning here keeps every local record, since the service call did not
                // complete.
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
                // database; ids {a, b, c} with a failure at "[1]" leaves {a, c}.
                for (int i = 0; i < errorIds.Count; i++)
                {
                    ids.Remove(errorIds[i]);
                }
            }

            lock (updatedatalock)
            {
                // With no failures in the header, every uuid in the batch is deleted locally.
                BMobileSuperCrownidea.DeleteById(aDbkey, ids.ToArray());
            }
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
            args.ItemType = "移动超级皇冠创意";
            // The position must hold a decimal index in brackets that lies within the list;
            // otherwise Int32.Parse or the list indexer throws.
            string indexString = getIndexString(fail.position);
            if (!String.IsNullOrEmpty(indexString))
            {
                int index = Int32.Parse(indexString);
                // Only the first failure for an index sets FailCount to 1; later failures for the
                // same item leave it at its default, so each item is counted once.
                if (!failIndex.Contains(index))
                {
                    failIndex.Add(index);
                    args.FailCount = 1;
                }
                // The item's group is looked up locally only to name it in the event; if the group
                // is missing, an error is logged and ItemName stays unset.
                MGroup grp = BGroup.GetGroupByID(aDbkey, this._mobileSuperCrownideas[index].Groupuuid);
                if (grp == null)
                {
                    MyLog.APIMelrorix.Print.Error("不存在的grp，grpuuid=" + this._mobileSuperCrownideas[index].Groupuuid);
                }
                else
                {
                    args.ItemName = "推广组：" + grp.GroupName + "(" + SuperCrownideaValue.DeviceTypeStr(this._mobileSuperCrownideas[index].DeviceType) + ")";
                }
            }
            else
            {
                // A failure without a usable index cannot be tied to an item, so it counts once
                // under the name 未知.
                args.FailCount = 1;
                args.ItemName = "未知";
            }
            ResHeaderError resErr = new ResHeaderError();
            // Joins the numeric code with its text from ResHeaderError; code 31 becomes "31:"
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
            args.ItemType = "移动超级皇冠创意";
            string indexString = this.getIndexString(fail.position);
            if (!String.IsNullOrEmpty(indexString))
            {
                int index = Int32.Parse(indexString);
                if (!failIndex.Contains(index))
                {
                    failIndex.Add(index);
                    args.FailCount = 1;
                    // The failed item's uuid is recorded so Delete keeps it out of the local
                    // delete; this relies on ideaIds having the same order as the list.
                    errorIds.Add(ideaIds[index]);
                }
                MGroup grp = BGroup.GetGroupByID(aDbkey, this._mobileSuperCrownideas[index].Groupuuid);
                if (grp == null)
                {
                    MyLog.APIMelrorix.Print.Error("不存在的grp，grpuuid=" + this._mobileSuperCrownideas[index].Groupuuid);
                }
                else
                {
                    args.ItemName = "推广组：" + grp.GroupName + "(" + ExtraideaValue.DeviceTypeStr(this._mobileSuperCrownideas[index].DeviceType) + ")";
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
        /// Static, so one lock is shared by every instance of this class and guards the local
        /// writes in Add, Update and Delete.
        /// </summary>
        private static Object updatedatalock = new Object();



        /// <summary>
        /// 获取位置信息
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public string getIndexString(string str)
        {
            // Null or empty input gives an empty string, which both error handlers treat as an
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
            // Only the first '[' and the first ']' are used: "[12]" gives begin 0 and end 3, so
            // Substring(1, 2) is "12", and "a[0]b[5]" gives "0".
            int begin = str.IndexOf('[');
            int end = str.IndexOf(']');
            return str.Substring(begin + 1, end - begin - 1);
        }
    }
}
