/*
 * Sends a batch of mobile-device crown lists to the remote API as one add, update or delete call,
 * then mirrors the outcome in the local store. Each operation sorts the response into one of three
 * cases. A system failure, or a business failure whose first code is below 30, fails the whole
 * batch. Otherwise, per-item failures are recorded and those items are nulled out of _commonLists,
 * the list is compacted, and the rest are treated as succeeded. Results go to OnCompleted,
 * including network errors, while unexpected exceptions go to OnRunTimeFailed. Add and Update then
 * write server-returned fields back to the surviving items, and Delete removes them locally.
 */
namespace Melrorix.StartUp.Core.Transfer.Upload
{
    using Caliburn.Micro;
    using log4net;
    using Melrorix.Core;
    using Melrorix.Framework;
    using RENNOTIA.API.Melrorix.Interfaces;
    using RENNOTIA.API.Melrorix.Request.CrownList;
    using RENNOTIA.Bll.Interfaces;
    using RENNOTIA.Common;
    using RENNOTIA.Model;
    using RENNOTIA.Model.Entity;
    using RENNOTIA.Model.MelrorixEnum;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Net;

    public class MobileCrownListUploader : BaseUploader, IUploader
    {
        /// <summary>
        /// The working batch. The failure helpers set failed slots to null, and each operation then
        /// replaces the list with its non-null entries. After an operation it holds only the items
        /// that succeeded.
        /// </summary>
        public List<CrownList> _commonLists;
        private ICrownListAPI _commonListsAPI;

        public event EventHandler<UploadCompleteEventArgs> OnCompleted;

        public event EventHandler<RuntimeFailedEventArgs> OnRunTimeFailed;

        public MobileCrownListUploader(MAccountState accountState, List<CrownList> commonLists, bool isFirst)
            : base(accountState)
        {
            this._commonLists = commonLists;
            this._commonListsAPI = IoC.Get<ICrownListAPI>();
        }

        public void Add()
        {
            UploadCompleteEventArgs args = new UploadCompleteEventArgs();
            // The false flag marks this conversion as being for an add; Update passes true. The
            // array's order matches _commonLists, which is what lets the failure positions the
            // server returns be mapped back to list indexes.
            CrownListType[] crownListArray = ApiModelConvert.ModelCrownListToCrownListType(this._commonLists, false).ToArray<CrownListType>();
            try
            {
                Log.Info("添加移动皇冠列表：开始添加");
                Melrorix.Framework.Response<AddCrownListResponse> addResp = this._commonListsAPI.AddCrownList(base.AuthHeader, crownListArray, RENNOTIA.Model.MelrorixEnum.DeviceType.移动端);
                Log.Info("添加移动皇冠列表：完成添加");
                // A system failure fails every item with the response's desc and status. Nothing
                // is written locally.
                if (addResp.IsSystemFailure)
                {
                    Log.Error("添加移动皇冠列表:" + addResp.desc);
                    for (int i = 0; i < this._commonLists.Count; i++)
                    {
                        args.Failedlist.Add(new MUploadFailedResult { itemName = this._commonLists[i].Name, itemUUID = this._commonLists[i].UUID.ToString(), itemResult = "网络或系统错误", itemReason = addResp.desc, cpcType = "移动皇冠列表", itemCode = addResp.status });
                    }
                    args.CpcType = "移动皇冠列表";
                    args.FailedCount = this._commonLists.Count;
                    args.SuccessCount = 0;
                    args.TotalCount = args.FailedCount + args.SuccessCount;
                    this.OnCompleted(this, args);
                }
                else if (addResp.IsBizFailure && (Convert.ToInt32(addResp.failures[0].code) < 30))
                {
                    Log.Error("添加移动皇冠列表失败:" + MyJson.SerializeObject(addResp.failures));
                    for (int i = 0; i < this._commonLists.Count; i++)
                    {
                        args.Failedlist.Add(new MUploadFailedResult { itemName = "", itemUUID = this._commonLists[i].UUID.ToString(), itemResult = "校验不通过", itemReason = addResp.failures[0].message, cpcType = "移动皇冠列表", itemCode = addResp.failures[0].code });
                    }
                    args.CpcType = "移动皇冠列表";
                    args.FailedCount = this._commonLists.Count;
                    args.SuccessCount = 0;
                    args.TotalCount = args.FailedCount + args.SuccessCount;
                    this.OnCompleted(this, args);
                }
                else
                {
                    // Must run before the FindAll below: it nulls the failed slots while indexes
                    // still match the server's positions.
                    this.AddFailedlist(args, addResp);
                    List<CrownList> BeforeUploadCrownList = this._commonLists.FindAll(r => r != null);
                    crownListArray = addResp.data.crownListList;
                    // Compacting shifts later items down, so indexes in the server's positions no
                    // longer apply after this line.
                    this._commonLists = BeforeUploadCrownList.ToList();
                    args.CpcType = "移动皇冠列表";
                    args.FailedCount = args.Failedlist.Count;
                    // Success is whatever survived the null filter. Failed plus success equals the
                    // batch size.
                    args.SuccessCount = this._commonLists.Count;
                    args.AddCount = this._commonLists.Count;
                    args.TotalCount = args.FailedCount + args.SuccessCount;
                    // Runs after the counts are set, using the crownListList from the add
                    // response, and before subscribers are notified.
                    this.UpdateCrownListMobileUploader(crownListArray);
                    this.OnCompleted(this, args);
                }
            }
            catch (WebException ex)
            {
                Log.Error("添加推广组失败:" + ex.ToString());
                for (int i = 0; i < this._commonLists.Count; i++)
                {
                    args.Failedlist.Add(new MUploadFailedResult { itemName = "", itemUUID = this._commonLists[i].UUID.ToString(), itemResult = "校验不通过", itemReason = "网络异常", cpcType = "移动皇冠列表", itemCode = -1 });
                }
                args.CpcType = "移动皇冠列表";
                args.FailedCount = this._commonLists.Count;
                args.SuccessCount = 0;
                args.TotalCount = args.FailedCount + args.SuccessCount;
                this.OnCompleted(this, args);
            }
            catch (Exception ex)
            {
                Log.Error("添加移动皇冠列表异常", ex);
                this.OnRunTimeFailed(this, new RuntimeFailedEventArgs { CpcType = "移动皇冠列表", ErrMessage = ex.Message.ToString() });
            }
        }

        /// <summary>
        /// Pairs element i of the returned array with element i of the compacted list, copying the
        /// server id and status onto the item. It then saves the batch through MyUploadService. It
        /// does nothing when the response has no array or no items survived.
        /// </summary>
        private void UpdateCrownListMobileUploader(CrownListType[] crownListAdd)
        {
            if ((crownListAdd != null) && this._commonLists.Any<CrownList>())
            {
                for (int i = 0; i < this._commonLists.Count; i++)
                {
                    this._commonLists[i].Id = crownListAdd[i].crownListId;
                    this._commonLists[i].Status = (StatusAll)crownListAdd[i].status;
                }
                // Persists the server-assigned ids and statuses for the mobile device type.
                MyUploadService.UpdateMobileCrownListAfterUpload(base.DbKey, this._commonLists, false, DeviceType.移动端);
            }
        }

        /// <summary>
        /// Each failure names an item by a position string, and each named item is recorded once
        /// and then nulled. A second failure for the same index is skipped because the slot is
        /// already null, so Failedlist never holds duplicates.
        /// </summary>
        private void AddFailedlist(UploadCompleteEventArgs args, Melrorix.Framework.Response<AddCrownListResponse> ResHeader)
        {
            if ((ResHeader.failures != null) && (ResHeader.failures.Count > 0))
            {
                Log.Error("添加移动皇冠列表失败:" + MyJson.SerializeObject(ResHeader.failures));
                for (int i = 0; i < ResHeader.failures.Count; i++)
                {
                    // Takes the text between the first '[' and the following ']'. Example:
                    // "list[3]" splits on '[' into "list" and "3]", and the ']' split then yields
                    // "3", so index 3. A position without brackets throws, which ends in
                    // OnRunTimeFailed.
                    int errIndex = Convert.ToInt32(ResHeader.failures[i].position.Split(new char[]{'['})[1].Split(new char[]{']'})[0]);
                    if (this._commonLists[errIndex] != null)
                    {
                        // The item name comes from the first subchain, not from the list's own
                        // Name as in the system-failure branch.
                        args.Failedlist.Add(new MUploadFailedResult { itemName = this._commonLists[errIndex].SubchainList[0].Name, itemUUID = this._commonLists[errIndex].UUID.ToString(), itemResult = "校验不通过", itemReason = ResHeader.failures[i].message, cpcType = "移动皇冠列表", itemCode = ResHeader.failures[i].code });
                        this._commonLists[errIndex] = null;
                    }
                }
            }
        }

        public void Update()
        {
            // The true flag marks the conversion for an update. Otherwise the flow matches Add,
            // with UpdateCrownList and the update-response helpers in their place.
            CrownListType[] crownListArray = ApiModelConvert.ModelCrownListToCrownListType(this._commonLists, true).ToArray<CrownListType>();
            UploadCompleteEventArgs args = new UploadCompleteEventArgs();
            try
            {
                Log.Info("更新移动皇冠列表：开始更新");
                Melrorix.Framework.Response<UpdateCrownListResponse> updateRes = this._commonListsAPI.UpdateCrownList(base.AuthHeader, crownListArray, RENNOTIA.Model.MelrorixEnum.DeviceType.移动端);
                Log.Info("更新移动皇冠列表：完成更新");
                if (updateRes.IsSystemFailure)
                {
                    Log.Error("更新移动皇冠列表:" + updateRes.desc);
                    for (int i = 0; i < this._commonLists.Count; i++)
                    {
                        args.Failedlist.Add(new MUploadFailedResult { itemName = this._commonLists[i].Name, itemUUID = this._commonLists[i].UUID.ToString(), itemResult = "网络或系统错误", itemReason = updateRes.desc, cpcType = "移动皇冠列表", itemCode = updateRes.status });
                    }
                    args.CpcType = "移动皇冠列表";
                    args.FailedCount = this._commonLists.Count;
                    args.SuccessCount = 0;
                    args.TotalCount = args.FailedCount + args.SuccessCount;
                    this.OnCompleted(this, args);
                }
                else if (updateRes.IsBizFailure && (Convert.ToInt32(updateRes.failures[0].code) < 30))
                {
                    Log.Error("更新移动皇冠列表失败:" + MyJson.SerializeObject(updateRes.failures));
                    for (int i = 0; i < this._commonLists.Count; i++)
                    {
                        args.Failedlist.Add(new MUploadFailedResult { itemName = "", itemUUID = this._commonLists[i].UUID.ToString(), itemResult = "校验不通过", itemReason = updateRes.failures[0].message, cpcType = "移动皇冠列表", itemCode = updateRes.failures[0].code });
                    }
                    args.CpcType = "移动皇冠列表";
                    args.FailedCount = this._commonLists.Count;
                    args.SuccessCount = 0;
                    args.TotalCount = args.FailedCount + args.SuccessCount;
                    this.OnCompleted(this, args);
                }
                else
                {
                    // Has the same role as AddFailedlist, but takes the update response type; the
                    // two helpers differ only in that type and the log text.
                    this.AddFailedList(args, updateRes);
                    List<CrownList> BeforeUploadCrownList = this._commonLists.FindAll(r => r != null);
                    crownListArray = updateRes.data.crownListList;
                    this._commonLists = BeforeUploadCrownList.ToList();
                    args.CpcType = "移动皇冠列表";
                    args.FailedCount = args.Failedlist.Count;
                    args.SuccessCount = this._commonLists.Count;
                    args.UpdateCount = this._commonLists.Count;
                    args.TotalCount = args.FailedCount + args.SuccessCount;
                    // Writes the pause and shadow status from the update response onto the
                    // surviving items and saves them before notifying subscribers.
                    this.DealCrownListMobileUploader(crownListArray);
                    this.OnCompleted(this, args);
                }
            }
            catch (WebException ex)
            {
                Log.Error("更新移动皇冠列表失败:" + ex.ToString());
                for (int i = 0; i < this._commonLists.Count; i++)
                {
                    args.Failedlist.Add(new MUploadFailedResult { itemName = "", itemUUID = this._commonLists[i].UUID.ToString(), itemResult = "校验不通过", itemReason = "网络异常", cpcType = "移动皇冠列表", itemCode = -1 });
                }
                args.CpcType = "移动皇冠列表";
                args.FailedCount = this._commonLists.Count;
                args.SuccessCount = 0;
                args.TotalCount = args.FailedCount + args.SuccessCount;
                this.OnCompleted(this, args);
            }
            catch (Exception ex)
            {
                Log.Error("更新移动皇冠列表异常", ex);
                this.OnRunTimeFailed(this, new RuntimeFailedEventArgs { CpcType = "移动皇冠列表", ErrMessage = ex.Message.ToString() });
            }
        }

        /// <summary>
        /// Maps element i of the response onto item i of the compacted list, copying status into
        /// ShadowStatus and isPause into Pause. Shadow rows for these ids are deleted before the
        /// items are saved, so the shadow records are removed once the update has been applied. It
        /// does nothing if the response array is null or no items survived.
        /// </summary>
        private void DealCrownListMobileUploader(CrownListType[] crownListUpdate)
        {
            if ((crownListUpdate != null) && this._commonLists.Any<CrownList>())
            {
                for (int i = 0; i < this._commonLists.Count; i++)
                {
                    this._commonLists[i].ShadowStatus = (StatusAll)crownListUpdate[i].status;
                    this._commonLists[i].Pause = Convert.ToBoolean(crownListUpdate[i].isPause);
                }
                IoC.Get<ICrownListMobileBusiness>().DeleteShadowsByIds(base.DbKey, (from r in this._commonLists select r.Id).ToArray<long>());
                MyUploadService.UpdateMobileCrownListAfterUpload(base.DbKey, this._commonLists, false, DeviceType.移动端);
            }
        }

        private void AddFailedList(UploadCompleteEventArgs args, Melrorix.Framework.Response<UpdateCrownListResponse> ResHeader)
        {
            if ((ResHeader.failures != null) && (ResHeader.failures.Count > 0))
            {
                Log.Error("更新移动皇冠列表失败:" + MyJson.SerializeObject(ResHeader.failures));
                for (int i = 0; i < ResHeader.failures.Count; i++)
                {
                    int errIndex = Convert.ToInt32(ResHeader.failures[i].position.Split(new char[]{'['})[1].Split(new char[]{']'})[0]);
                    if (this._commonLists[errIndex] != null)
                    {
                        args.Failedlist.Add(new MUploadFailedResult { itemName = this._commonLists[errIndex].SubchainList[0].Name, itemUUID = this._commonLists[errIndex].UUID.ToString(), itemResult = "校验不通过", itemReason = ResHeader.failures[i].message, cpcType = "移动皇冠列表", itemCode = ResHeader.failures[i].code });
                        this._commonLists[errIndex] = null;
                    }
                }
            }
        }

        public void Delete()
        {
            // The server is addressed by Id, while the local removal further down uses UUID.
            List<long> crownListIdsLists = (from r in this._commonLists select r.Id).ToList<long>();
            UploadCompleteEventArgs args = new UploadCompleteEventArgs();
            try
            {
                Log.Info("删除移动皇冠列表：开始删除");
                Melrorix.Framework.Response<DeleteCrownListResponse> DeleteResp = this._commonListsAPI.DeleteCrownList(base.AuthHeader, crownListIdsLists.ToArray(), RENNOTIA.Model.MelrorixEnum.DeviceType.移动端);
                Log.Info("删除移动皇冠列表：完成删除");
                if (DeleteResp.IsSystemFailure)
                {
                    Log.Error("删除移动皇冠列表:" + DeleteResp.desc);
                    for (int i = 0; i < this._commonLists.Count; i++)
                    {
                        args.Failedlist.Add(new MUploadFailedResult { itemName = this._commonLists[i].Name, itemUUID = this._commonLists[i].UUID.ToString(), itemResult = "网络或系统错误", itemReason = DeleteResp.desc, cpcType = "移动皇冠列表", itemCode = DeleteResp.status });
                    }
                    args.CpcType = "移动皇冠列表";
                    args.FailedCount = this._commonLists.Count;
                    args.SuccessCount = 0;
                    args.TotalCount = args.FailedCount + args.SuccessCount;
                    this.OnCompleted(this, args);
                }
                else if (DeleteResp.IsBizFailure && (Convert.ToInt32(DeleteResp.failures[0].code) < 30))
                {
                    Log.Error("删除移动皇冠列表失败:" + MyJson.SerializeObject(DeleteResp.failures));
                    for (int i = 0; i < this._commonLists.Count; i++)
                    {
                        args.Failedlist.Add(new MUploadFailedResult { itemName = "", itemUUID = this._commonLists[i].UUID.ToString(), itemResult = "校验不通过", itemReason = DeleteResp.failures[0].message, cpcType = "移动皇冠列表", itemCode = DeleteResp.failures[0].code });
                    }
                    args.CpcType = "移动皇冠列表";
                    args.FailedCount = this._commonLists.Count;
                    args.SuccessCount = 0;
                    args.TotalCount = args.FailedCount + args.SuccessCount;
                    this.OnCompleted(this, args);
                }
                else
                {
                    // AddMUploadFailedResult does not check failures for null itself, so this
                    // guard must stay in front of it.
                    if ((DeleteResp.failures != null) && (DeleteResp.failures.Count > 0))
                    {
                        Log.Error("删除移动皇冠列表失败:" + MyJson.SerializeObject(DeleteResp.failures));
                        this.AddMUploadFailedResult(args, DeleteResp);
                    }
                    // After compaction, only items the server did not report as failed remain.
                    // These count as deleted and are the only ones removed locally.
                    List<CrownList> BeforeUploadAdGroup = this._commonLists.FindAll(r => r != null);
                    this._commonLists = BeforeUploadAdGroup.ToList();
                    args.CpcType = "移动皇冠列表";
                    args.FailedCount = args.Failedlist.Count;
                    args.SuccessCount = this._commonLists.Count;
                    args.DeleteCount = this._commonLists.Count;
                    args.TotalCount = args.FailedCount + args.SuccessCount;
                    ((ICrownListMobileBusiness)IoC.Get<ICrownListMobileBusiness>()).DeleteByUUIDs(base.DbKey, (from r in this._commonLists select r.UUID.ToString()).ToArray<string>());
                    this.OnCompleted(this, args);
                }
            }
            catch (WebException ex)
            {
                Log.Error("删除移动皇冠列表失败:" + ex.ToString());
                // Every item still in _commonLists is reported as a network failure with code -1.
                // No local rows are changed.
                for (int i = 0; i < this._commonLists.Count; i++)
                {
                    args.Failedlist.Add(new MUploadFailedResult { itemName = "", itemUUID = this._commonLists[i].UUID.ToString(), itemResult = "校验不通过", itemReason = "网络异常", cpcType = "移动皇冠列表", itemCode = -1 });
                }
                args.CpcType = "移动皇冠列表";
                args.FailedCount = this._commonLists.Count;
                args.SuccessCount = 0;
                args.TotalCount = args.FailedCount + args.SuccessCount;
                this.OnCompleted(this, args);
            }
            catch (Exception ex)
            {
                // Unexpected errors, such as a malformed position string or a mismatched response
                // array, are reported here instead of through OnCompleted.
                Log.Error("删除移动皇冠列表异常", ex);
                this.OnRunTimeFailed(this, new RuntimeFailedEventArgs { CpcType = "移动皇冠列表", ErrMessage = ex.Message.ToString() });
            }
        }

        /// <summary>
        /// Works like the add and update helpers: each position is parsed into a list index, the
        /// item is recorded, and its slot is set to null so it is counted only once. It assumes the
        /// caller has already checked that failures is non-empty.
        /// </summary>
        private void AddMUploadFailedResult(UploadCompleteEventArgs args, Melrorix.Framework.Response<DeleteCrownListResponse> ResHeader)
        {
            for (int i = 0; i < ResHeader.failures.Count; i++)
            {
                int errIndex = Convert.ToInt32(ResHeader.failures[i].position.Split(new char[]{'['})[1].Split(new char[]{']'})[0]);
                if (this._commonLists[errIndex] != null)
                {
                    args.Failedlist.Add(new MUploadFailedResult { itemName = this._commonLists[errIndex].SubchainList[0].Name, itemUUID = this._commonLists[errIndex].UUID.ToString(), itemResult = "校验不通过", itemReason = ResHeader.failures[i].message, cpcType = "移动皇冠列表", itemCode = ResHeader.failures[i].code });
                    this._commonLists[errIndex] = null;
                }
            }
        }
    }
}
