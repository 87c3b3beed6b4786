/*
 * Sends a batch of PC crown-list entities to the server through ICrownListAPI as one add, update
 * or delete request. It then splits the items into failed and succeeded and reports the counts
 * through OnCompleted. These cases mark every item as failed: a system failure, a business failure
 * whose first code is below 30, or a WebException. Otherwise each per-item failure is mapped back
 * to its item by the index in its position string, and that slot is nulled. The list is then
 * compacted to the items that succeeded, and the local store is updated for them. Any other
 * exception is reported through OnRunTimeFailed instead of OnCompleted.
 */
using RENNOTIA.API.Melrorix.Interfaces;
using RENNOTIA.API.Melrorix.Request.CrownList;
using RENNOTIA.Model;
using Melrorix.Framework;
using RENNOTIA.Model.Entity;
using RENNOTIA.Model.MelrorixEnum;
using RENNOTIA.Common;
using SgModel = RENNOTIA.Model;
using Caliburn.Micro;
using Melrorix.Core;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;

namespace Melrorix.StartUp.Core.Transfer.Upload
{
    /// <summary>
    /// Used as an IUploader: the owner subscribes to OnCompleted and OnRunTimeFailed, then calls
    /// one of Add, Update or Delete for the batch given to the constructor.
    /// </summary>
    public class PCCrownListUploader : BaseUploader, IUploader
    {
        /// <summary>
        /// The batch being uploaded. During a call, failed slots are set to null; the field is then
        /// replaced by a new list of the remaining items. After a successful round trip it holds
        /// only the items that succeeded.
        /// </summary>
        public List<SgModel.Entity.CrownList> _commonLists;

        private ICrownListAPI _commonListsAPI;

        private static object updatedatalock = new object();

        public event EventHandler<UploadCompleteEventArgs> OnCompleted;

        public event EventHandler<RuntimeFailedEventArgs> OnRunTimeFailed;

        /// <summary>
        /// Stores the caller's list by reference, so nulling slots in the AddFailedList methods
        /// also changes the caller's list until FindAll replaces the field.
        /// </summary>
        public PCCrownListUploader(MAccountState accountState, List<SgModel.Entity.CrownList> commonLists, bool isFirst)
            : base(accountState)
        {
            _commonLists = commonLists;
            _commonListsAPI = IoC.Get<ICrownListAPI>();
        }

        /// <summary>
        /// 添加
        /// </summary>
        public void Add()
        {
            UploadCompleteEventArgs RetArgs = new UploadCompleteEventArgs();
            // Converts the entities to the wire type for the add request. Later the same variable
            // takes the array the server returns.
            CrownListType[] crownhead = _commonLists.ModelCrownListToCrownListType(false).ToArray();
            SortedSet<int> errIndexs = new SortedSet<int>();//失败批量获取数组下标列表
            try
            {                
                Log.Info("添加计算机皇冠列表：开始添加");
                // The whole batch goes in a single request, so one system-level error fails every
                // item together.
                var ResHeader = _commonListsAPI.AddCrownList(AuthHeader, crownhead, DeviceType.FFT_PC);
                Log.Info("添加计算机皇冠列表：完成添加");

                // A system failure marks every item failed with the response's desc and status.
                // Unlike the other whole-batch cases, it keeps the entity Name.
                if (ResHeader.IsSystemFailure)
                {
                    Log.Error("添加计算机皇冠列表:" + ResHeader.desc);
                    for (int i = 0; i < _commonLists.Count; i++)
                    {
                        RetArgs.Failedlist.Add(new MUploadFailedResult
                        {
                            itemName = _commonLists[i].Name,
                            itemUUID = _commonLists[i].UUID.ToString(),
                            itemResult = "网络或系统错误",
                            itemReason = ResHeader.desc,
                            cpcType = "计算机皇冠列表",
                            itemCode = ResHeader.status
                        });
                    }
                    // TotalCount is always derived as FailedCount plus SuccessCount, so listeners
                    // can check that the two parts add up.
                    RetArgs.CpcType = "计算机皇冠列表";
                    RetArgs.FailedCount = _commonLists.Count;
                    RetArgs.SuccessCount = 0;
                    RetArgs.TotalCount = RetArgs.FailedCount + RetArgs.SuccessCount;
                    OnCompleted(this, RetArgs);
                    return;
                }

                // Only the first failure is checked. When its code is below 30, the whole batch is
                // treated as rejected, and every item gets that first failure's message and code.
                if (ResHeader.IsBizFailure && Convert.ToInt32(ResHeader.failures[0].code) < 30)
                {
                    Log.Error("添加计算机皇冠列表失败:" + MyJson.SerializeObject(ResHeader.failures));
                    for (int i = 0; i < _commonLists.Count; i++)
                    {
                        RetArgs.Failedlist.Add(new MUploadFailedResult
                        {
                            itemName = "",
                            itemUUID = _commonLists[i].UUID.ToString(),
                            itemResult = "校验不通过",
                            itemReason = ResHeader.failures[0].message,
                            cpcType = "计算机皇冠列表",
                            itemCode = ResHeader.failures[0].code
                        });
                    }
                    RetArgs.CpcType = "计算机皇冠列表";
                    RetArgs.FailedCount = _commonLists.Count;
                    RetArgs.SuccessCount = 0;
                    RetArgs.TotalCount = RetArgs.FailedCount + RetArgs.SuccessCount;
                    OnCompleted(this, RetArgs);
                    return;
                }

                // Must run before the FindAll below. AddFailedList finds items by their original
                // index and nulls them; after compaction those indices would no longer match.
                AddFailedList(RetArgs, ResHeader);

                crownhead = ResHeader.data.crownListList;
                // Example: 5 items with failures at positions [1] and [3]. Two items are nulled,
                // three remain, so FailedCount 2, SuccessCount 3 and TotalCount 5.
                _commonLists = _commonLists.FindAll(r => r != null).ToList();
                RetArgs.CpcType = "计算机皇冠列表";
                RetArgs.FailedCount = RetArgs.Failedlist.Count;
                RetArgs.SuccessCount = _commonLists.Count;
                RetArgs.AddCount = _commonLists.Count;
                RetArgs.TotalCount = RetArgs.FailedCount + RetArgs.SuccessCount;

                // Writes server ids and statuses back to the local store before OnCompleted is
                // raised, so listeners see the store already updated.
                DealUpdateMobileCrownListAfterUpload(crownhead);
                OnCompleted(this, RetArgs);
            }
            catch (WebException webEx)
            {
                // A WebException fails every item with code -1 and the network-error reason. It
                // still reports through OnCompleted rather than OnRunTimeFailed.
                Log.Error("添加计算机皇冠列表失败:" + webEx.ToString());
                for (int i = 0; i < _commonLists.Count; i++)
                {
                    RetArgs.Failedlist.Add(new MUploadFailedResult
                    {
                        itemName = "",
                        itemUUID = _commonLists[i].UUID.ToString(),
                        itemResult = "校验不通过",
                        itemReason = "网络异常",
                        cpcType = "计算机皇冠列表",
                        itemCode = -1
                    });
                }
                RetArgs.CpcType = "计算机皇冠列表";
                RetArgs.FailedCount = _commonLists.Count;
                RetArgs.SuccessCount = 0;
                RetArgs.TotalCount = RetArgs.FailedCount + RetArgs.SuccessCount;
                OnCompleted(this, RetArgs);
            }
            catch (Exception ex)
            {
                // Any other exception skips all counting; only the message is passed to
                // OnRunTimeFailed.
                Log.Error("添加计算机皇冠列表异常", ex);
                OnRunTimeFailed(this, new RuntimeFailedEventArgs
                {
                    CpcType = "计算机皇冠列表",
                    ErrMessage = ex.Message.ToString()
                });
            }
        }


        /// <summary>
        /// 添加成功后，回写后台返回的Id和状态
        /// </summary>
        private void DealUpdateMobileCrownListAfterUpload(CrownListType[] crownListAdd)
        {
            // Skipped when the server returned no array or when every item failed and the
            // compacted list is empty.
            if (crownListAdd != null && _commonLists.Any())
            {
                for (int i = 0; i < _commonLists.Count; i++)
                {
                    // The i-th remaining item is paired with the i-th returned entry. So the
                    // response array must list the succeeded items in the same order as the
                    // compacted list.
                    _commonLists[i].Id = crownListAdd[i].crownListId;
                    _commonLists[i].Status = (StatusAll)crownListAdd[i].status;
                }
                //手机在本地已经存好的皇冠部分更新的词，add和update之后进行处理
                MyUploadService.UpdateMobileCrownListAfterUpload(DbKey, _commonLists, true, DeviceType.FFT_PC);
            }
        }

        /// <summary>
        /// 添加失败列表
        /// </summary>
        /// <param name="args"></param>
        /// <param name="ResHeader"></param>
        private void AddFailedList(UploadCompleteEventArgs args, Response<AddCrownListResponse> ResHeader)
        {
            // A response with no per-item failures leaves args untouched, and every item counts as
            // a success.
            if (ResHeader.failures != null && ResHeader.failures.Count > 0)
            {
                Log.Error("添加计算机皇冠列表失败:" + MyJson.SerializeObject(ResHeader.failures));
                for (int i = 0; i < ResHeader.failures.Count; i++)
                {
                    // The item index is the number between the first '[' and the next ']' of the
                    // position string. For example, "items[3].name" gives j = 3.
                    int j = Convert.ToInt32(ResHeader.failures[i].position.Split(new char[] { '[' })[1].Split(new char[] { ']' })[0]);
                    // The null check stops a second failure on the same item from adding a second
                    // row, so the item counts once.
                    if (_commonLists[j] != null)
                    {
                        // The reported name is taken from the item's first SubchainList entry, not
                        // from the entity's own Name.
                        args.Failedlist.Add(new MUploadFailedResult
                        {
                            itemName = _commonLists[j].SubchainList[0].Name,
                            itemUUID = _commonLists[j].UUID.ToString(),
                            itemResult = "校验不通过",
                            itemReason = ResHeader.failures[i].message,
                            cpcType = "计算机皇冠列表",
                            itemCode = ResHeader.failures[i].code
                        });
                        // Nulling the slot keeps the indices of the other items unchanged for the
                        // failures still to come; the caller removes the nulls afterwards.
                        _commonLists[j] = null;
                    }
                }
            }
        }

        /// <summary>
        /// 更新
        /// </summary>
        public void Update()
        {
            UploadCompleteEventArgs RetArgs = new UploadCompleteEventArgs();
            // Same conversion as in Add but with the flag set to true, producing the wire form for
            // an update.
            CrownListType[] crownhead = _commonLists.ModelCrownListToCrownListType(true).ToArray();
            SortedSet<int> errIndexs = new SortedSet<int>();//失败批量获取数组下标列表
            try
            {                
                Log.Info("更新计算机皇冠列表：开始更新");
                // One update request for the whole batch. The response is handled in the same
                // order as in Add: system failure, then whole-batch rejection, then per-item
                // failures.
                var ResHeader = _commonListsAPI.UpdateCrownList(AuthHeader, crownhead, DeviceType.FFT_PC);
                Log.Info("更新计算机皇冠列表：完成更新");

                if (ResHeader.IsSystemFailure)
                {
                    Log.Error("更新计算机皇冠列表:" + ResHeader.desc);
                    for (int i = 0; i < _commonLists.Count; i++)
                    {
                        RetArgs.Failedlist.Add(new MUploadFailedResult
                        {
                            itemName = _commonLists[i].Name,
                            itemUUID = _commonLists[i].UUID.ToString(),
                            itemResult = "网络或系统错误",
                            itemReason = ResHeader.desc,
                            cpcType = "计算机皇冠列表",
                            itemCode = ResHeader.status
                        });
                    }
                    RetArgs.CpcType = "计算机皇冠列表";
                    RetArgs.FailedCount = _commonLists.Count;
                    RetArgs.SuccessCount = 0;
                    RetArgs.TotalCount = RetArgs.FailedCount + RetArgs.SuccessCount;
                    OnCompleted(this, RetArgs);
                    return;
                }

                // Same whole-batch test as in Add, placed in CheckResHeader: the first failure's
                // code below 30 rejects every item.
                if (CheckResHeader(ResHeader))
                {
                    Log.Error("更新计算机皇冠列表失败:" + MyJson.SerializeObject(ResHeader.failures));
                    for (int i = 0; i < _commonLists.Count; i++)
                    {
                        RetArgs.Failedlist.Add(new MUploadFailedResult
                        {
                            itemName = "",
                            itemUUID = _commonLists[i].UUID.ToString(),
                            itemResult = "校验不通过",
                            itemReason = ResHeader.failures[0].message,
                            cpcType = "计算机皇冠列表",
                            itemCode = ResHeader.failures[0].code
                        });
                    }
                    RetArgs.CpcType = "计算机皇冠列表";
                    RetArgs.FailedCount = _commonLists.Count;
                    RetArgs.SuccessCount = 0;
                    RetArgs.TotalCount = RetArgs.FailedCount + RetArgs.SuccessCount;
                    OnCompleted(this, RetArgs);
                    return;
                }

                // Resolves to the overload for the update response type. It nulls failed slots by
                // their original index before the compaction below.
                AddFailedList(RetArgs, ResHeader);

                crownhead = ResHeader.data.crownListList;
                _commonLists = _commonLists.FindAll(r => r != null).ToList();
                RetArgs.CpcType = "计算机皇冠列表";
                RetArgs.FailedCount = RetArgs.Failedlist.Count;
                RetArgs.SuccessCount = _commonLists.Count;
                // UpdateCount is set instead of AddCount, so listeners can tell which operation
                // produced the result.
                RetArgs.UpdateCount = _commonLists.Count;
                RetArgs.TotalCount = RetArgs.FailedCount + RetArgs.SuccessCount;
                
                //PC端本地与后台对齐处理
                if (crownhead != null && _commonLists.Any())
                {
                    // Copies each item's current Status into ShadowStatus and sets Status to
                    // Standby. DealMobileCrownListAfterUpload later sets ShadowStatus again from
                    // the server's reply under the same condition.
                    for (int i = 0; i < _commonLists.Count; i++)
                    {
                        _commonLists[i].ShadowStatus = _commonLists[i].Status;//校对影子
                        _commonLists[i].Status = StatusAll.Standby;//修改本身为待审核
                    }
                }

                // Removes the local shadow rows only for the Ids of items that succeeded. Failed
                // items keep their shadows for a later upload.
                IoC.Get<RENNOTIA.Bll.Interfaces.ICrownListPcBusiness>().DeleteShadowsByIds(DbKey, _commonLists.Select(r => r.Id).ToArray());//上传成功之后，删除影子，并将原表状态校对

                //手机在本地已经存好的皇冠部分更新的词，add和update之后进行处理
                DealMobileCrownListAfterUpload(crownhead);
                // Raised last, after the shadows are deleted and the local rows are updated.
                OnCompleted(this, RetArgs);
            }
            catch (WebException webEx)
            {
                Log.Error("更新计算机皇冠列表失败:" + webEx.ToString());
                for (int i = 0; i < _commonLists.Count; i++)
                {
                    RetArgs.Failedlist.Add(new MUploadFailedResult
                    {
                        itemName = "",
                        itemUUID = _commonLists[i].UUID.ToString(),
                        itemResult = "校验不通过",
                        itemReason = "网络异常",
                        cpcType = "计算机皇冠列表",
                        itemCode = -1
                    });
                }
                RetArgs.CpcType = "计算机皇冠列表";
                RetArgs.FailedCount = _commonLists.Count;
                RetArgs.SuccessCount = 0;
                RetArgs.TotalCount = RetArgs.FailedCount + RetArgs.SuccessCount;
                OnCompleted(this, RetArgs);
            }
            catch (Exception ex)
            {
                Log.Error("更新计算机皇冠列表异常", ex);
                OnRunTimeFailed(this, new RuntimeFailedEventArgs
                {
                    CpcType = "计算机皇冠列表",
                    ErrMessage = ex.Message.ToString()
                });
            }
        }

        /// <summary>
        /// 更新成功后的处理(计算机皇冠词需要将本地创建状态设置为启用暂停状态)
        /// </summary>
        private void DealMobileCrownListAfterUpload(CrownListType[] crownListUpdate)
        {
            // Same guard as after an add: nothing is written when the server returned no array or
            // no item succeeded.
            if (crownListUpdate != null && _commonLists.Any())
            {
                for (int i = 0; i < _commonLists.Count; i++)
                {
                    // Like the add write-back, this relies on the i-th returned entry belonging to
                    // the i-th remaining item.
                    _commonLists[i].ShadowStatus = (StatusAll)crownListUpdate[i].status;
                    // The server's isPause value is turned into the local Pause flag with
                    // Convert.ToBoolean.
                    _commonLists[i].Pause = Convert.ToBoolean(crownListUpdate[i].isPause);
                }
                MyUploadService.UpdateMobileCrownListAfterUpload(DbKey, _commonLists, false, DeviceType.FFT_PC);
            }
        }

        /// <summary>
        /// 检查返回的头
        /// </summary>
        /// <param name="ResHeader"></param>
        /// <returns></returns>
        private static bool CheckResHeader(Response<UpdateCrownListResponse> ResHeader)
        {
            // Only the first failure's code is read. The method returns true only for a business
            // failure whose first code is below 30.
            return ResHeader.IsBizFailure && Convert.ToInt32(ResHeader.failures[0].code) < 30;
        }

        /// <summary>
        /// 生成失败列表
        /// </summary>
        /// <param name="args"></param>
        /// <param name="ResHeader"></param>
        private void AddFailedList(UploadCompleteEventArgs args, Response<UpdateCrownListResponse> ResHeader)
        {
            if (ResHeader.failures != null && ResHeader.failures.Count > 0)
            {
                Log.Error("更新计算机皇冠列表失败:" + MyJson.SerializeObject(ResHeader.failures));
                for (int i = 0; i < ResHeader.failures.Count; i++)
                {
                    // Same position parsing as the add overload: "items[2]" gives j = 2, an index
                    // into the batch as it was sent.
                    int j = Convert.ToInt32(ResHeader.failures[i].position.Split(new char[] { '[' })[1].Split(new char[] { ']' })[0]);
                    if (_commonLists[j] != null)
                    {
                        args.Failedlist.Add(new MUploadFailedResult
                        {
                            itemName = _commonLists[j].SubchainList[0].Name,
                            itemUUID = _commonLists[j].UUID.ToString(),
                            itemResult = "校验不通过",
                            itemReason = ResHeader.failures[i].message,
                            cpcType = "计算机皇冠列表",
                            itemCode = ResHeader.failures[i].code
                        });

                        _commonLists[j] = null;
                    }
                }
            }
        }

        /// <summary>
        /// 删除
        /// </summary>
        public void Delete()
        {
            // Delete sends only the server Ids, not the full entities. The order of Ids matches
            // _commonLists, so failure positions index both.
            List<long> Ids = _commonLists.Select(r => r.Id).ToList();
            UploadCompleteEventArgs RetArgs = new UploadCompleteEventArgs();
            SortedSet<int> errIndexs = new SortedSet<int>();//失败批量获取数组下标列表
            try
            {                
                Log.Info("删除计算机皇冠列表：开始删除");
                // One delete request for all Ids. The failure handling below mirrors Add and
                // Update.
                var ResHeader = _commonListsAPI.DeleteCrownList(AuthHeader, Ids.ToArray(), DeviceType.FFT_PC);
                Log.Info("删除计算机皇冠列表：完成删除");

                if (ResHeader.IsSystemFailure)
                {
                    Log.Error("删除计算机皇冠列表:" + ResHeader.desc);
                    for (int i = 0; i < _commonLists.Count; i++)
                    {
                        RetArgs.Failedlist.Add(new MUploadFailedResult
                        {
                            itemName = _commonLists[i].Name,
                            itemUUID = _commonLists[i].UUID.ToString(),
                            itemResult = "网络或系统错误",
                            itemReason = ResHeader.desc,
                            cpcType = "计算机皇冠列表",
                            itemCode = ResHeader.status
                        });
                    }
                    RetArgs.CpcType = "计算机皇冠列表";
                    RetArgs.FailedCount = _commonLists.Count;
                    RetArgs.SuccessCount = 0;
                    RetArgs.TotalCount = RetArgs.FailedCount + RetArgs.SuccessCount;
                    OnCompleted(this, RetArgs);
                    return;
                }
                // A biz failure with code below 30 fails the whole batch.
                if (ResHeader.IsBizFailure && Convert.ToInt32(ResHeader.failures[0].code) < 30)
                {
                    Log.Error("删除计算机皇冠列表失败:" + MyJson.SerializeObject(ResHeader.failures));
                    for (int i = 0; i < _commonLists.Count; i++)
                    {
                        RetArgs.Failedlist.Add(new MUploadFailedResult
                        {
                            itemName = "",
                            itemUUID = _commonLists[i].UUID.ToString(),
                            itemResult = "校验不通过",
                            itemReason = ResHeader.failures[0].message,
                            cpcType = "计算机皇冠列表",
                            itemCode = ResHeader.failures[0].code
                        });
                    }
                    RetArgs.CpcType = "计算机皇冠列表";
                    RetArgs.FailedCount = _commonLists.Count;
                    RetArgs.SuccessCount = 0;
                    RetArgs.TotalCount = RetArgs.FailedCount + RetArgs.SuccessCount;
                    OnCompleted(this, RetArgs);
                    return;
                }

                // Per-item failures are handled here, because AddFailedLists itself does not check
                // for null or an empty list.
                if (ResHeader.failures != null && ResHeader.failures.Count > 0)
                {
                    Log.Error("删除计算机皇冠列表失败:" + MyJson.SerializeObject(ResHeader.failures));
                    AddFailedLists(RetArgs, ResHeader);
                }
                // Example: deleting 4 items with a failure at [0] leaves 3 items, so FailedCount
                // 1, SuccessCount 3, DeleteCount 3.
                _commonLists = _commonLists.FindAll(r => r != null).ToList();
                RetArgs.CpcType = "计算机皇冠列表";
                RetArgs.FailedCount = RetArgs.Failedlist.Count;
                RetArgs.SuccessCount = _commonLists.Count;
                RetArgs.DeleteCount = _commonLists.Count;
                RetArgs.TotalCount = RetArgs.FailedCount + RetArgs.SuccessCount;

                var businesss = IoC.Get<RENNOTIA.Bll.Interfaces.ICrownListPcBusiness>();
                // Deletes local rows by UUID only for the items the server deleted. Failed items
                // stay in the local store.
                businesss.DeleteByUUIDs(DbKey, _commonLists.Select(r => r.UUID).ToArray()); OnCompleted(this, RetArgs);
            }
            catch (WebException webEx)
            {
                Log.Error("删除计算机皇冠列表失败:" + webEx.ToString());
                for (int i = 0; i < _commonLists.Count; i++)
                {
                    RetArgs.Failedlist.Add(new MUploadFailedResult
                    {
                        itemName = "",
                        itemUUID = _commonLists[i].UUID.ToString(),
                        itemResult = "校验不通过",
                        itemReason = "网络异常",
                        cpcType = "计算机皇冠列表",
                        itemCode = -1
                    });
                }
                RetArgs.CpcType = "计算机皇冠列表";
                RetArgs.FailedCount = _commonLists.Count;
                RetArgs.SuccessCount = 0;
                RetArgs.TotalCount = RetArgs.FailedCount + RetArgs.SuccessCount;
                OnCompleted(this, RetArgs);
            }
            catch (Exception ex)
            {
                Log.Error("删除计算机皇冠列表异常", ex);
                OnRunTimeFailed(this, new RuntimeFailedEventArgs
                {
                    CpcType = "计算机皇冠列表",
                    ErrMessage = ex.Message.ToString()
                });
            }
        }

        /// <summary>
        /// 生成删除失败列表
        /// </summary>
        /// <param name="args"></param>
        /// <param name="ResHeader"></param>
        private void AddFailedLists(UploadCompleteEventArgs args, Response<DeleteCrownListResponse> ResHeader)
        {
            // Relies on the caller having already checked that failures is neither null nor empty.
            for (int i = 0; i < ResHeader.failures.Count; i++)
            {
                int j = Convert.ToInt32(ResHeader.failures[i].position.Split(new char[] { '[' })[1].Split(new char[] { ']' })[0]);
                if (_commonLists[j] != null)
                {
                    args.Failedlist.Add(new MUploadFailedResult
                    {
                        itemName = _commonLists[j].SubchainList[0].Name,
                        itemUUID = _commonLists[j].UUID.ToString(),
                        itemResult = "校验不通过",
                        itemReason = ResHeader.failures[i].message,
                        cpcType = "计算机皇冠列表",
                        itemCode = ResHeader.failures[i].code
                    });
                    // Nulled so that a second failure at the same position is skipped, and so the
                    // FindAll in Delete drops this item.
                    _commonLists[j] = null;
                }
            }
        }
    }
}
