/*
 * Sends a batch of Extraidea items to the remote ICpcExtraIdeaAPI to add, update or delete them,
 * then reports the outcome through OnCompleted or OnRunTimeFailed. Add, Update and Delete follow
 * the same path: build the request from _extraideas, call the API, and sort the response into a
 * system failure, a whole-batch business failure, or a partial failure. In a partial failure each
 * failed item is recorded and its slot in _extraideas is set to null. The list is then compacted,
 * the survivors are matched by position to the response data, and local storage is updated for the
 * survivors only. Both events are invoked directly, so each needs a subscriber before an operation
 * runs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Caliburn.Micro;
using RENNOTIA.API.Melrorix.Interfaces;
using RENNOTIA.API.Melrorix.Request.CpcExtraIdea;
using Melrorix.Framework;
using RENNOTIA.Bll.Interfaces;
using RENNOTIA.Common;
using RENNOTIA.Model;
using RENNOTIA.Model.Entity;
using Melrorix.Core;
using MelrorixEnum = RENNOTIA.Model.MelrorixEnum;

namespace Melrorix.StartUp.Core.Transfer.Upload
{
    /// <summary>
    /// Each public operation reports through exactly one event call: OnCompleted with counts and a
    /// failure list, or OnRunTimeFailed when an unexpected exception escapes.
    /// </summary>
    public class ExtraideaUploader : BaseUploader, IUploader
    {
        /// <summary>
        /// 待上传的皇冠样式
        /// </summary>
        public List<Extraidea> _extraideas;
        /// <summary>
        /// Resolved from the Caliburn.Micro IoC container when the uploader is built, not on each
        /// call.
        /// </summary>
        private ICpcExtraIdeaAPI _extraideaAPI;

        /// <summary>
        /// 上传完成返回事件
        /// </summary>
        public event EventHandler<UploadCompleteEventArgs> OnCompleted;
        public event EventHandler<RuntimeFailedEventArgs> OnRunTimeFailed;

        /// <summary>
        /// The list reference itself is stored, not a copy, so nulling failed entries during a
        /// partial failure also changes the caller's list until the field is replaced by the
        /// compacted copy.
        /// </summary>
        public ExtraideaUploader(MAccountState accountState, List<Extraidea> extraideas, bool isFirst)
            : base(accountState)
        {
            _extraideas = extraideas;
            _extraideaAPI = IoC.Get<ICpcExtraIdeaAPI>();
        }

        /// <summary>
        /// 添加皇冠样式
        /// </summary>
        public void Add()
        {
            // Accumulates failed items and counts across every branch below; each branch fills it
            // completely before raising OnCompleted.
            var args = new UploadCompleteEventArgs();

            // Failure positions returned by the API are used directly as indexes into _extraideas,
            // so they are read as positions in this batch's order.
            var requestBody = ApiModelConvert.ModelExtraideaToCpcExIdeaType(_extraideas, false)
                                             .ToArray();

            try
            {
                Log.Info("添加皇冠样式：开始添加");
                Response<CpcExIdeaType[]> ResHeader = _extraideaAPI.AddIdea(AuthHeader, requestBody);
                Log.Info("添加皇冠样式：完成添加");

                // A system failure marks every item in the batch as failed with the response's
                // status and description; nothing is written locally.
                if (ResHeader.IsSystemFailure)//系统错误
                {
                    Log.Error("添加皇冠样式:" + ResHeader.desc);

                    for (int i = 0; i < _extraideas.Count; i++)
                    {
                        args.Failedlist.Add(new MUploadFailedResult
                        {
                            itemName = _extraideas[i].Name,
                            itemUUID = _extraideas[i].UUID.ToString(),
                            itemResult = "网络或系统错误",
                            itemReason = ResHeader.desc,
                            cpcType = "皇冠样式",
                            itemCode = ResHeader.status
                        });
                    }
                    args.CpcType = "皇冠样式";
                    args.FailedCount = _extraideas.Count;
                    args.SuccessCount = 0;
                    args.TotalCount = args.FailedCount + args.SuccessCount;
                    OnCompleted(this, args);
                    return;
                }

                // A business failure reads failures[0], so it relies on the response carrying at
                // least one failure entry. For example, a first code of 12 fails the whole batch,
                // while a first code of 45 falls through to the per-position handling below.
                if (ResHeader.IsBizFailure && Convert.ToInt32(ResHeader.failures[0].code) < 30)//全失败
                {
                    Log.Error("添加皇冠样式失败:" + MyJson.SerializeObject(ResHeader.failures));

                    for (int j = 0; j < _extraideas.Count; j++)
                    {
                        args.Failedlist.Add(new MUploadFailedResult
                        {
                            itemName = "",
                            itemUUID = _extraideas[j].UUID.ToString(),
                            itemResult = "校验不通过",
                            itemReason = ResHeader.failures[0].message,
                            cpcType = "皇冠样式",
                            itemCode = ResHeader.failures[0].code
                        });
                    }
                    args.CpcType = "皇冠样式";
                    args.FailedCount = _extraideas.Count;
                    args.SuccessCount = 0;
                    args.TotalCount = args.FailedCount + args.SuccessCount;
                    OnCompleted(this, args);
                    return;
                }

                // Any failure list that reaches this point is treated as per-item: only the listed
                // positions fail and the remaining items proceed.
                if (ResHeader.failures != null && ResHeader.failures.Count > 0)//部分失败
                {
                    Log.Error("添加皇冠样式失败:" + MyJson.SerializeObject(ResHeader.failures));

                    for (int i = 0; i < ResHeader.failures.Count; i++)
                    {
                        // Takes the text between the first '[' and the next ']' of the failure
                        // position, so a position such as "x[2].name" gives index 2. A position
                        // with no brackets throws, which the general catch turns into
                        // OnRunTimeFailed.
                        var index = Convert.ToInt32(ResHeader.failures[i].position.Split('[')[1].Split(']')[0]);
                        // Only the first failure reported for a position is recorded, because that
                        // first pass sets the slot to null.
                        if (_extraideas[index] != null)
                        {
                            args.Failedlist.Add(new MUploadFailedResult
                            {
                                itemName = _extraideas[index].SubchainList[0].Name,
                                itemUUID = _extraideas[index].Extraideauuid.ToString(),
                                itemResult = "校验不通过",
                                itemReason = ResHeader.failures[i].message,
                                cpcType = "皇冠样式",
                                itemCode = ResHeader.failures[i].code
                            });
                            // The null marks the item for removal by the FindAll below and keeps
                            // it out of the local update.
                            _extraideas[index] = null;
                        }

                    }
                }

                // The variable is reused to hold the server's returned records for the items that
                // succeeded.
                requestBody = ResHeader.data;
                // The loop below pairs data[i] with the i-th surviving item. For example, with
                // items A, B, C and B failed, A takes data[0] and C takes data[1]. The response
                // data therefore has to list results in the survivors' order.
                _extraideas = _extraideas.FindAll(r => r != null).ToList();
                if (requestBody != null)
                {
                    for (int i = 0; i < requestBody.Length; i++)
                    {
                        _extraideas[i].ExtraideaId = requestBody[i].cpcExtraIdeaId;
                        // When the server returns no picture, the existing local picture id is
                        // kept.
                        _extraideas[i].PicList[0].PicId = requestBody[i].exIdeaPic == null ? _extraideas[i].PicList[0].PicId : requestBody[i].exIdeaPic.exIdeaPicId;
                        _extraideas[i].PicStatus = (MelrorixEnum.StatusAll)requestBody[i].picCheckStatus;
                        // When the server returns no picture, the CDN URL is set to a single
                        // space; Update instead keeps the old URL.
                        _extraideas[i].PicList[0].PicCdnUrl = requestBody[i].exIdeaPic == null ? " " : requestBody[i].exIdeaPic.picUploadUrl;
                        _extraideas[i].SubchainStatus = (MelrorixEnum.StatusAll)requestBody[i].subChainCheckStatus;
                        // Subchain ids are matched by Rank rather than by list position; a
                        // returned rank with no local subchain is skipped.
                        foreach (var subChainType in requestBody[i].exIdeaSubChains)
                        {
                            ExtraideaSubchain iideaSubOnline = _extraideas[i].SubchainList.Find(r => r.Rank == subChainType.rank);
                            if (iideaSubOnline != null)
                            {
                                iideaSubOnline.SubchainId = subChainType.exIdeaSubChainId;
                            }
                        }
                    }
                }

                args.CpcType = "皇冠样式";
                // FailedCount is the number of failed items, while SuccessCount is the
                // number of surviving items. If two failures share one position, the item is
                // counted once.
                args.FailedCount = args.Failedlist.Count;
                args.SuccessCount = _extraideas.Count;
                // AddCount is set only here, on the path where the server accepted at least part
                // of the batch.
                args.AddCount = _extraideas.Count;
                args.TotalCount = args.FailedCount + args.SuccessCount;

                // Local records for the surviving items are updated with the server ids and
                // statuses before listeners are notified.
                MyUploadService.UpdateExtraIdeaAfterUpload(DbKey, _extraideas, true);//更新状态和ID
                OnCompleted(this, args);
            }
            catch (System.Net.WebException ex)
            {
                // A network exception reports every entry in the current list with code -1 and no
                // counts of success.
                Log.Error("添加皇冠样式失败:" + ex.ToString());

                for (int i = 0; i < _extraideas.Count; i++)
                {
                    args.Failedlist.Add(new MUploadFailedResult
                    {
                        itemName = "",
                        itemUUID = _extraideas[i].Extraideauuid.ToString(),
                        itemResult = "校验不通过",
                        itemReason = "网络异常",
                        cpcType = "皇冠样式",
                        itemCode = -1
                    });
                }
                args.CpcType = "皇冠样式";
                args.FailedCount = _extraideas.Count;
                args.SuccessCount = 0;
                args.TotalCount = args.FailedCount + args.SuccessCount;
                OnCompleted(this, args);
            }
            catch (Exception ex)
            {
                // Any other exception produces no failure list or counts, only the message passed
                // to OnRunTimeFailed.
                Log.Error("添加皇冠样式异常", ex);
                OnRunTimeFailed(this, new RuntimeFailedEventArgs { CpcType = "皇冠样式", ErrMessage = ex.Message.ToString() });
            }


        }
        static object updatedatalock = new object();//锁
        /// <summary>
        /// 更新皇冠样式
        /// </summary>
        public void Update()
        {
            // Same request conversion as Add, with the flag set to true for an update.
            var requestBody = ApiModelConvert.ModelExtraideaToCpcExIdeaType(_extraideas, true)
                                              .ToArray();
            var args = new UploadCompleteEventArgs();

            try
            {
                Log.Info("更新皇冠样式：开始更新");
                Response<CpcExIdeaType[]> ResHeader = _extraideaAPI.UpdateIdea(AuthHeader, requestBody);

                // Same whole-batch system failure handling as Add, reported per item with the
                // response status.
                if (ResHeader.IsSystemFailure)//系统错误
                {
                    Log.Error("更新皇冠样式:" + ResHeader.desc);

                    for (int i = 0; i < _extraideas.Count; i++)
                    {
                        args.Failedlist.Add(new MUploadFailedResult
                        {
                            itemName = _extraideas[i].Name,
                            itemUUID = _extraideas[i].UUID.ToString(),
                            itemResult = "网络或系统错误",
                            itemReason = ResHeader.desc,
                            cpcType = "皇冠样式",
                            itemCode = ResHeader.status
                        });
                    }
                    args.CpcType = "皇冠样式";
                    args.FailedCount = _extraideas.Count;
                    args.SuccessCount = 0;
                    args.TotalCount = args.FailedCount + args.SuccessCount;
                    OnCompleted(this, args);
                    return;
                }

                Log.Info("更新皇冠样式：完成更新");
                // Same threshold rule as Add: a business failure whose first code is below 30
                // fails every item.
                if (ResHeader.IsBizFailure && Convert.ToInt32(ResHeader.failures[0].code) < 30)//全失败
                {
                    Log.Error("更新皇冠样式失败:" + MyJson.SerializeObject(ResHeader.failures));

                    for (int i = 0; i < _extraideas.Count; i++)
                    {
                        args.Failedlist.Add(new MUploadFailedResult
                        {
                            itemName = "",
                            itemUUID = _extraideas[i].Extraideauuid.ToString(),
                            itemResult = "校验不通过",
                            itemReason = ResHeader.failures[0].message,
                            cpcType = "皇冠样式",
                            itemCode = ResHeader.failures[0].code
                        });
                    }
                    args.CpcType = "皇冠样式";
                    args.FailedCount = _extraideas.Count;
                    args.SuccessCount = 0;
                    args.TotalCount = args.FailedCount + args.SuccessCount;
                    OnCompleted(this, args);
                    return;
                }

                if (ResHeader.failures != null && ResHeader.failures.Count > 0)//部分失败
                {
                    Log.Error("更新皇冠样式失败:" + MyJson.SerializeObject(ResHeader.failures));
                    // Records each failed position and nulls its slot, which must happen before
                    // the compaction below.
                    AddMUploadFailedResult(args, ResHeader);
                }

                requestBody = ResHeader.data;
                // As in Add, data[i] is applied to the i-th surviving item, so the response order
                // must match the survivors' order.
                _extraideas = _extraideas.FindAll(r => r != null).ToList();
                if (requestBody != null)
                {
                    for (int i = 0; i < requestBody.Length; i++)
                    {
                        // The main picture status is set to Pending regardless of the response;
                        // the server's returned check statuses go into the Shadow fields instead.
                        _extraideas[i].PicStatus = MelrorixEnum.StatusAll.Pending;
                        _extraideas[i].Pause = requestBody[i].pause;
                        // Keeps the current CDN URL when the server returns no picture.
                        _extraideas[i].PicList[0].PicCdnUrl = requestBody[i].exIdeaPic == null ? _extraideas[i].PicList[0].PicCdnUrl : requestBody[i].exIdeaPic.picUploadUrl;
                        _extraideas[i].ShadowPicStatus = (MelrorixEnum.StatusAll)requestBody[i].picCheckStatus;
                        _extraideas[i].ShadowSubchainStatus = (MelrorixEnum.StatusAll)requestBody[i].subChainCheckStatus;
                    }
                }

                args.CpcType = "皇冠样式";
                args.FailedCount = args.Failedlist.Count;
                args.SuccessCount = _extraideas.Count;
                // UpdateCount mirrors SuccessCount for this operation.
                args.UpdateCount = _extraideas.Count;
                args.TotalCount = args.FailedCount + args.SuccessCount;

                // The false flag distinguishes this post-update write from Add's, which passes
                // true.
                MyUploadService.UpdateExtraIdeaAfterUpload(DbKey, _extraideas, false);//更新状态和ID
                (IoC.Get<IExtraShadowIdeaBusiness>()).DeleteByIds(DbKey, _extraideas.Select(r => r.Id).ToArray());
                OnCompleted(this, args);
            }
            catch (System.Net.WebException ex)
            {
                // Network failure handling matches Add: every current entry is reported with code
                // -1.
                Log.Error("更新皇冠样式失败:" + ex.ToString());

                for (int i = 0; i < _extraideas.Count; i++)
                {
                    args.Failedlist.Add(new MUploadFailedResult
                    {
                        itemName = "",
                        itemUUID = _extraideas[i].Extraideauuid.ToString(),
                        itemResult = "校验不通过",
                        itemReason = "网络异常",
                        cpcType = "皇冠样式",
                        itemCode = -1
                    });
                }
                args.CpcType = "皇冠样式";
                args.FailedCount = _extraideas.Count;
                args.SuccessCount = 0;
                args.TotalCount = args.FailedCount + args.SuccessCount;
                OnCompleted(this, args);
            }
            catch (Exception ex)
            {
                // Unexpected exceptions skip the counts and go to OnRunTimeFailed.
                Log.Error("更新皇冠样式异常", ex);
                OnRunTimeFailed(this, new RuntimeFailedEventArgs { CpcType = "皇冠样式", ErrMessage = ex.Message.ToString() });
            }
        }

        /// <summary>
        /// Shared by Update for partial failures. It writes to args and nulls entries in
        /// _extraideas, so it must run before the list is compacted.
        /// </summary>
        private void AddMUploadFailedResult(UploadCompleteEventArgs args, Response<CpcExIdeaType[]> ResHeader)
        {
            for (int i = 0; i < ResHeader.failures.Count; i++)
            {
                // Same position parsing as in Add; for example, "x[0].y" selects the first item of
                // the batch.
                var index = Convert.ToInt32(ResHeader.failures[i].position.Split('[')[1].Split(']')[0]);
                // A slot already nulled by an earlier failure at the same position is skipped, so
                // each item appears at most once.
                if (_extraideas[index] != null)
                {
                    args.Failedlist.Add(new MUploadFailedResult
                    {
                        itemName = _extraideas[index].SubchainList[0].Name,
                        itemUUID = _extraideas[index].Extraideauuid.ToString(),
                        itemResult = "校验不通过",
                        itemReason = ResHeader.failures[i].message,
                        cpcType = "皇冠样式",
                        itemCode = ResHeader.failures[i].code
                    });
                    // Nulling removes the item from the later local update and shadow deletion.
                    _extraideas[index] = null;
                }
            }
        }

        /// <summary>
        /// 删除皇冠样式
        /// </summary>
        public void Delete()
        {
            // The delete request carries only the server ids, in the order of _extraideas, which
            // the failure positions index into.
            var requestBody = _extraideas.Select(r => r.ExtraideaId).ToList();
            var deleteArgs = new UploadCompleteEventArgs();

            try
            {
                Log.Info("删除皇冠样式：开始删除");
                Response<DeleteExtraIdeaResponse> ResHeader = _extraideaAPI.DeleteIdea(AuthHeader, requestBody.ToArray());
                Log.Info("删除皇冠样式：完成删除");

                // Same system failure handling as the other operations; no local records are
                // deleted.
                if (ResHeader.IsSystemFailure)//系统错误
                {
                    Log.Error("删除皇冠样式:" + ResHeader.desc);

                    for (int i = 0; i < _extraideas.Count; i++)
                    {
                        deleteArgs.Failedlist.Add(new MUploadFailedResult
                        {
                            itemName = _extraideas[i].Name,
                            itemUUID = _extraideas[i].UUID.ToString(),
                            itemResult = "网络或系统错误",
                            itemReason = ResHeader.desc,
                            cpcType = "皇冠样式",
                            itemCode = ResHeader.status
                        });
                    }
                    deleteArgs.CpcType = "皇冠样式";
                    deleteArgs.FailedCount = _extraideas.Count;
                    deleteArgs.SuccessCount = 0;
                    deleteArgs.TotalCount = deleteArgs.FailedCount + deleteArgs.SuccessCount;
                    OnCompleted(this, deleteArgs);
                    return;
                }

                // A system failure, or a business failure whose first code is below 30, fails the
                // whole batch.
                if (ResHeader.IsBizFailure && Convert.ToInt32(ResHeader.failures[0].code) < 30)//全失败
                {
                    Log.Error("删除皇冠样式失败:" + MyJson.SerializeObject(ResHeader.failures));

                    // Every item is reported with the first failure's message and code.
                    for (int i = 0; i < _extraideas.Count; i++)
                    {
                        deleteArgs.Failedlist.Add(new MUploadFailedResult
                        {
                            itemName = "",
                            itemUUID = _extraideas[i].Extraideauuid.ToString(),
                            itemResult = "校验不通过",
                            itemReason = ResHeader.failures[0].message,
                            cpcType = "皇冠样式",
                            itemCode = ResHeader.failures[0].code
                        });
                    }
                    deleteArgs.CpcType = "皇冠样式";
                    deleteArgs.FailedCount = _extraideas.Count;
                    deleteArgs.SuccessCount = 0;
                    deleteArgs.TotalCount = deleteArgs.FailedCount + deleteArgs.SuccessCount;
                    OnCompleted(this, deleteArgs);
                    return;
                }

                // Per-item failures are recorded and nulled by SetMUploadFailedResult; the
                // response data is not read.
                if (ResHeader.failures != null && ResHeader.failures.Count > 0)//部分失败
                {
                    Log.Error("删除皇冠样式失败:" + MyJson.SerializeObject(ResHeader.failures));
                    SetMUploadFailedResult(deleteArgs, ResHeader);
                }

                // Compaction leaves only the items the server did not report as failed.
                _extraideas = _extraideas.FindAll(r => r != null).ToList();
                deleteArgs.CpcType = "皇冠样式";
                deleteArgs.FailedCount = deleteArgs.Failedlist.Count;
                deleteArgs.SuccessCount = _extraideas.Count;
                // DeleteCount mirrors SuccessCount for this operation.
                deleteArgs.DeleteCount = _extraideas.Count;
                deleteArgs.TotalCount = deleteArgs.FailedCount + deleteArgs.SuccessCount;

                // Shadow records are removed by Id before the main records are removed by UUID;
                // items whose deletion failed stay in local storage.
                IoC.Get<IExtraShadowIdeaBusiness>().DeleteByIds(DbKey, _extraideas.Select(r => r.Id).ToArray());
                IoC.Get<IExtraideaBusiness>().DeleteByUUIDs(DbKey, _extraideas.Select(r => r.UUID).ToArray());
                OnCompleted(this, deleteArgs);
            }
            catch (System.Net.WebException ex)
            {
                // A network exception deletes nothing locally and reports every current entry with
                // code -1.
                Log.Error("删除皇冠样式失败:" + ex.ToString());

                for (int i = 0; i < _extraideas.Count; i++)
                {
                    deleteArgs.Failedlist.Add(new MUploadFailedResult
                    {
                        itemName = "",
                        itemUUID = _extraideas[i].Extraideauuid.ToString(),
                        itemResult = "校验不通过",
                        itemReason = "网络异常",
                        cpcType = "皇冠样式",
                        itemCode = -1
                    });
                }
                deleteArgs.CpcType = "皇冠样式";
                deleteArgs.FailedCount = _extraideas.Count;
                deleteArgs.SuccessCount = 0;
                deleteArgs.TotalCount = deleteArgs.FailedCount + deleteArgs.SuccessCount;
                OnCompleted(this, deleteArgs);
            }
            catch (Exception ex)
            {
                // Unexpected exceptions leave local storage unchanged and raise OnRunTimeFailed
                // with only the message.
                Log.Error("删除皇冠样式异常", ex);
                OnRunTimeFailed(this, new RuntimeFailedEventArgs { CpcType = "皇冠样式", ErrMessage = ex.Message.ToString() });
            }
        }


        /// <summary>
        /// Does the same work as AddMUploadFailedResult for the delete response type: it records
        /// the first failure per position and nulls that slot in _extraideas.
        /// </summary>
        private void SetMUploadFailedResult(UploadCompleteEventArgs args, Response<DeleteExtraIdeaResponse> ResHeader)
        {
            for (int i = 0; i < ResHeader.failures.Count; i++)
            {
                // A position such as "x[3]" gives index 3 into the delete batch.
                var index = Convert.ToInt32(ResHeader.failures[i].position.Split('[')[1].Split(']')[0]);
                if (_extraideas[index] != null)
                {
                    args.Failedlist.Add(new MUploadFailedResult
                    {
                        itemName = _extraideas[index].SubchainList[0].Name,
                        itemUUID = _extraideas[index].Extraideauuid.ToString(),
                        itemResult = "校验不通过",
                        itemReason = ResHeader.failures[i].message,
                        cpcType = "皇冠样式",
                        itemCode = ResHeader.failures[i].code
                    });
                    // The nulled item is excluded from the local deletions that follow.
                    _extraideas[index] = null;
                }
            }

        }
    }
}
