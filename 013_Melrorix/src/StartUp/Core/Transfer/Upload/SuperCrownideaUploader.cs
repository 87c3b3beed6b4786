/*
 * Sends a batch of super crown ideas to the remote API for adding, updating or deleting, and
 * reports the per-item outcome through OnCompleted, or through OnRunTimeFailed for unexpected
 * exceptions. Add, Update and Delete each build a request from the list held in _superCrownideas,
 * make one API call, and sort the reply into a system failure, a batch-wide validation failure, or
 * a partial success with failures reported by position. Local data changes only on partial
 * success. Failed slots are nulled and the list is cut down to the survivors. Add and Update then
 * write platform ids and statuses back through MyUploadService, and Delete removes the survivors'
 * local rows. Because that step replaces the field, a later call on the same instance works on the
 * survivors only, and Delete sends the ExtraideaId values that Add stores.
 */
using Caliburn.Micro;
using Newtonsoft.Json;
using Melrorix.Core;
using Melrorix.Framework;
using RENNOTIA.Model;
using RENNOTIA.Model.Entity;
using RENNOTIA.API.Melrorix;
using RENNOTIA.API.Melrorix.Interfaces;
using RENNOTIA.API.Melrorix.Request.SuperCrown;
using RENNOTIA.Bll.Interfaces;
using RENNOTIA.Common;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using MelrorixEnum = RENNOTIA.Model.MelrorixEnum;

namespace Melrorix.StartUp.Core.Transfer.Upload
{
    /// <summary>
    /// One instance serves one batch of ideas for one account; the account state passed to the base
    /// supplies the Log, AuthHeader and DbKey used below.
    /// </summary>
    public class SuperCrownideaUploader : BaseUploader, IUploader
    {
        /// <summary>
        /// The working batch; its order must match the order of the request arrays, since failure
        /// positions and returned results are matched to it by index.
        /// </summary>
        public List<SuperCrownidea> _superCrownideas;
        private ISuperCrownAPI _supercrownideaAPI;

        public SuperCrownideaUploader(MAccountState accountState, List<SuperCrownidea> superCrownideas, bool isFirst)
            : base(accountState)
        {
            this._superCrownideas = superCrownideas;
            // The API client is resolved from the Caliburn.Micro container once, when the uploader
            // is built, and kept for all three operations.
            this._supercrownideaAPI = IoC.Get<ISuperCrownAPI>();
        }

        /// <summary>
        /// Raised in every outcome except an unexpected exception; both events are called without a
        /// null check, so callers must subscribe to both before starting an operation.
        /// </summary>
        public event EventHandler<UploadCompleteEventArgs> OnCompleted;
        public event EventHandler<RuntimeFailedEventArgs> OnRunTimeFailed;

        /// <summary>
        /// Adds the batch on the platform; on partial success the new platform ids are stored on
        /// the surviving ideas and saved locally.
        /// </summary>
        public void Add()
        {
            UploadCompleteEventArgs args = new UploadCompleteEventArgs();
            // The conversion runs before the try, so an exception thrown here reaches the caller
            // directly instead of being reported through the events.
            CpcSuperCrownType[] ideaTypes = this._superCrownideas.ModelSuperCrownideaToCpcSuperCrownideaType(false).ToArray();
            try
            {
                base.Log.Info(@"添加计算机超级皇冠创意：开始添加");
                var response = this._supercrownideaAPI.AddIdea(base.AuthHeader, ideaTypes);
                base.Log.Info(@"添加计算机超级皇冠创意：完成添加");
                // A system failure marks the whole batch failed, identifying items by Name and
                // UUID rather than by Extraideauuid as the other branches do.
                if (response.IsSystemFailure)
                {
                    base.Log.Error("添加计算机超级皇冠创意:" + response.desc);
                    for (int i = 0; i < this._superCrownideas.Count; i++)
                    {
                        args.Failedlist.Add(new MUploadFailedResult
                        {
                            itemName = this._superCrownideas[i].Name,
                            itemUUID = this._superCrownideas[i].UUID.ToString(),
                            itemResult = "网络或系统错误",
                            itemReason = response.desc,
                            cpcType = "计算机超级皇冠创意",
                            itemCode = response.status
                        });
                    }
                    args.CpcType = "计算机超级皇冠创意";
                    args.FailedCount = this._superCrownideas.Count;
                    args.SuccessCount = 0;
                    args.TotalCount = args.FailedCount + args.SuccessCount;
                    // SuccessCount is zero and nothing is saved locally, so the local records stay
                    // as they were.
                    this.OnCompleted(this, args);
                }
                else if (response.IsBizFailure && Convert.ToInt32(response.failures[0].code) < 30)
                {
                    base.Log.Error("添加计算机超级皇冠创意失败:" + MyJson.SerializeObject(response.failures));
                    for (int i = 0; i < this._superCrownideas.Count; i++)
                    {
                        args.Failedlist.Add(new MUploadFailedResult
                        {
                            itemName = "",
                            itemUUID = this._superCrownideas[i].Extraideauuid.ToString(),
                            itemResult = "校验不通过",
                            itemReason = response.failures[0].message,
                            cpcType = "计算机超级皇冠创意",
                            itemCode = response.failures[0].code
                        });
                    }
                    args.CpcType = "计算机超级皇冠创意";
                    args.FailedCount = this._superCrownideas.Count;
                    args.SuccessCount = 0;
                    args.TotalCount = args.FailedCount + args.SuccessCount;
                    this.OnCompleted(this, args);
                }
                else
                {
                    // Partial success: only the positions listed in failures are marked failed;
                    // every other idea counts as added.
                    if (null != response.failures && response.failures.Count > 0)
                    {
                        base.Log.Error("添加计算机超级皇冠创意失败:" + MyJson.SerializeObject(response.failures));
                        for (int i = 0; i < response.failures.Count; i++)
                        {
                            // The index is the text between the first '[' and the following ']'.
                            // For a position such as "x[2].y", splitting on '[' gives "2].y", and
                            // splitting that on ']' gives "2", so index 2. An index outside the
                            // list throws and ends in OnRunTimeFailed.
                            int index = Convert.ToInt32(response.failures[i].position.Split(new char[] { '[' })[1].Split(new char[] { ']' })[0]);
                            // A slot is nulled once reported, so a second failure for the same
                            // position is neither listed nor counted again.
                            if (null != _superCrownideas[index])
                            {
                                args.Failedlist.Add(new MUploadFailedResult
                                {
                                    itemName = this._superCrownideas[index].Description,
                                    itemUUID = this._superCrownideas[index].Extraideauuid.ToString(),
                                    itemResult = "校验不通过",
                                    itemReason = response.failures[i].message,
                                    cpcType = "计算机超级皇冠创意",
                                    itemCode = response.failures[i].code
                                });
                                this._superCrownideas[index] = null;
                            }
                        }
                    }

                    // The reply's array is used from here on; the request array is no longer
                    // needed.
                    ideaTypes = response.data.cpcSuperCrownTypes;
                    // Compaction drops the nulled slots. With 5 ideas and failures at positions 1,
                    // 3 and 3, the list keeps 3 ideas, Failedlist holds 2 and TotalCount is 5.
                    this._superCrownideas = _superCrownideas.FindAll(r => null != r).ToList();

                    args.CpcType = "计算机超级皇冠创意";
                    // FailedCount counts distinct items, so a position reported twice counts once.
                    args.FailedCount = args.Failedlist.Count;
                    args.SuccessCount = this._superCrownideas.Count;
                    args.AddCount = args.SuccessCount;
                    args.TotalCount = args.FailedCount + args.SuccessCount;

                    // Nothing is written back when the reply has no data array or every idea
                    // failed; OnCompleted is still raised with the counts.
                    if (null != ideaTypes && this._superCrownideas.Any())
                    {
                        // Results are paired by position: the k-th surviving idea takes the k-th
                        // returned entry, so the reply is taken to list only the accepted ideas,
                        // in request order.
                        for (int k = 0; k < this._superCrownideas.Count; k++)
                        {
                            // The platform id stored here is what Delete later sends to identify
                            // the idea.
                            this._superCrownideas[k].ExtraideaId = ideaTypes[k].scId;
                            this._superCrownideas[k].Status = (MelrorixEnum.StatusAll)ideaTypes[k].scStatus;
                        }

                        // Local storage is updated only with the survivors, so failed ideas keep
                        // their earlier local state.
                        MyUploadService.UpdateSuperCrownideaAfterUpload(this.DbKey, this._superCrownideas, false);
                    }

                    this.OnCompleted(this, args);
                }
            }
            catch (WebException ex)
            {
                base.Log.Error("添加计算机超级皇冠创意失败:" + ex.ToString());
                for (int i = 0; i < this._superCrownideas.Count; i++)
                {
                    args.Failedlist.Add(new MUploadFailedResult
                    {
                        itemName = "",
                        itemUUID = this._superCrownideas[i].Extraideauuid.ToString(),
                        itemResult = "校验不通过",
                        itemReason = "网络异常",
                        cpcType = "计算机超级皇冠创意",
                        itemCode = -1
                    });
                }
                args.CpcType = "计算机超级皇冠创意";
                args.FailedCount = this._superCrownideas.Count;
                args.SuccessCount = 0;
                args.TotalCount = args.FailedCount + args.SuccessCount;
                this.OnCompleted(this, args);
            }
            catch (Exception e)
            {
                base.Log.Error("添加计算机超级皇冠创意异常", e);
                // Any other exception, including those from parsing positions or a null reply
                // field, ends here, and OnCompleted is not raised.
                this.OnRunTimeFailed(this, new RuntimeFailedEventArgs
                {
                    CpcType = "计算机超级皇冠创意",
                    ErrMessage = e.Message.ToString()
                });
            }
        }

        /// <summary>
        /// Updates the batch on the platform; it classifies the reply exactly as Add does, but sets
        /// UpdateCount instead of AddCount and writes back statuses rather than ids.
        /// </summary>
        public void Update()
        {
            UploadCompleteEventArgs args = new UploadCompleteEventArgs();
            // Passes true instead of Add's false to the same conversion; as in Add, it runs
            // outside the try.
            CpcSuperCrownType[] ideaTypes = this._superCrownideas.ModelSuperCrownideaToCpcSuperCrownideaType(true).ToArray();
            try
            {
                base.Log.Info(@"更新计算机超级皇冠创意：开始更新");
                var response = this._supercrownideaAPI.UpdateIdea(base.AuthHeader, ideaTypes);
                base.Log.Info(@"更新计算机超级皇冠创意：完成更新");
                if (response.IsSystemFailure)
                {
                    base.Log.Error("更新计算机超级皇冠创意:" + response.desc);
                    for (int i = 0; i < this._superCrownideas.Count; i++)
                    {
                        args.Failedlist.Add(new MUploadFailedResult
                        {
                            itemName = this._superCrownideas[i].Name,
                            itemUUID = this._superCrownideas[i].UUID.ToString(),
                            itemResult = "网络或系统错误",
                            itemReason = response.desc,
                            cpcType = "计算机超级皇冠创意",
                            itemCode = response.status
                        });
                    }
                    args.CpcType = "计算机超级皇冠创意";
                    args.FailedCount = this._superCrownideas.Count;
                    args.SuccessCount = 0;
                    args.TotalCount = args.FailedCount + args.SuccessCount;
                    this.OnCompleted(this, args);
                }
                else if (response.IsBizFailure && Convert.ToInt32(response.failures[0].code) < 30)
                {
                    base.Log.Error("更新计算机超级皇冠创意失败:" + MyJson.SerializeObject(response.failures));
                    for (int i = 0; i < this._superCrownideas.Count; i++)
                    {
                        args.Failedlist.Add(new MUploadFailedResult
                        {
                            itemName = "",
                            itemUUID = this._superCrownideas[i].Extraideauuid.ToString(),
                            itemResult = "校验不通过",
                            itemReason = response.failures[0].message,
                            cpcType = "计算机超级皇冠创意",
                            itemCode = response.failures[0].code
                        });
                    }
                    args.CpcType = "计算机超级皇冠创意";
                    args.FailedCount = this._superCrownideas.Count;
                    args.SuccessCount = 0;
                    args.TotalCount = args.FailedCount + args.SuccessCount;
                    this.OnCompleted(this, args);
                }
                else
                {
                    if (null != response.failures && response.failures.Count > 0)
                    {
                        base.Log.Error("更新计算机超级皇冠创意失败:" + MyJson.SerializeObject(response.failures));
                        for (int i = 0; i < response.failures.Count; i++)
                        {
                            // Same position parsing as in Add; a slot that is already null is
                            // skipped, so a repeated position is reported once.
                            int index = Convert.ToInt32(response.failures[i].position.Split(new char[] { '[' })[1].Split(new char[] { ']' })[0]);
                            if (null != _superCrownideas[index])
                            {
                                args.Failedlist.Add(new MUploadFailedResult
                                {
                                    itemName = this._superCrownideas[index].Description,
                                    itemUUID = this._superCrownideas[index].Extraideauuid.ToString(),
                                    itemResult = "校验不通过",
                                    itemReason = response.failures[i].message,
                                    cpcType = "计算机超级皇冠创意",
                                    itemCode = response.failures[i].code
                                });
                                this._superCrownideas[index] = null;
                            }
                        }
                    }

                    ideaTypes = response.data.cpcSuperCrownTypes;
                    this._superCrownideas = _superCrownideas.FindAll(r => null != r).ToList();

                    args.CpcType = "计算机超级皇冠创意";
                    // As in Add, failures are counted by distinct item, and successes are the
                    // ideas that remain after compaction.
                    args.FailedCount = args.Failedlist.Count;
                    args.SuccessCount = this._superCrownideas.Count;
                    args.UpdateCount = args.SuccessCount;
                    args.TotalCount = args.FailedCount + args.SuccessCount;

                    if (null != ideaTypes && this._superCrownideas.Any())
                    {
                        // Pairs the k-th survivor with the k-th returned entry, as Add does.
                        for (int k = 0; k < this._superCrownideas.Count; k++)
                        {
                            // The platform's status goes into ShadowStatus, while Status is set to
                            // NOPUSH on the next lines, so the local record keeps both values.
                            this._superCrownideas[k].ShadowStatus = (MelrorixEnum.StatusAll)ideaTypes[k].scStatus;
                            // The returned pause flag is converted into the local Pause boolean.
                            this._superCrownideas[k].Pause = Convert.ToBoolean(ideaTypes[k].isPause);
                            this._superCrownideas[k].Status = MelrorixEnum.StatusAll.NOPUSH;
                        }

                        // Saves only the updated survivors; failed ideas keep their previous local
                        // values.
                        MyUploadService.UpdateSuperCrownideaAfterUpload(this.DbKey, this._superCrownideas, false);
                    }

                    this.OnCompleted(this, args);
                }
            }
            catch (WebException ex)
            {
                base.Log.Error("更新计算机超级皇冠创意失败:" + ex.ToString());
                for (int i = 0; i < this._superCrownideas.Count; i++)
                {
                    args.Failedlist.Add(new MUploadFailedResult
                    {
                        itemName = "",
                        itemUUID = this._superCrownideas[i].Extraideauuid.ToString(),
                        itemResult = "校验不通过",
                        itemReason = "网络异常",
                        cpcType = "计算机超级皇冠创意",
                        itemCode = -1
                    });
                }
                args.CpcType = "计算机超级皇冠创意";
                args.FailedCount = this._superCrownideas.Count;
                args.SuccessCount = 0;
                args.TotalCount = args.FailedCount + args.SuccessCount;
                this.OnCompleted(this, args);
            }
            catch (Exception e)
            {
                base.Log.Error("更新计算机超级皇冠创意异常", e);
                this.OnRunTimeFailed(this, new RuntimeFailedEventArgs
                {
                    CpcType = "计算机超级皇冠创意",
                    ErrMessage = e.Message.ToString()
                });
            }
        }

        private static object updatedatalock = new Object();

        /// <summary>
        /// Deletes the ideas by their platform ids. As in Add and Update, a system failure fails
        /// every idea and nothing is deleted locally.
        /// </summary>
        public void Delete()
        {
            UploadCompleteEventArgs args = new UploadCompleteEventArgs();
            // Delete identifies ideas by the platform id that Add stored; the projection runs
            // outside the try, so a conversion error reaches the caller.
            List<long> list = this._superCrownideas.Select(r => Convert.ToInt64(r.ExtraideaId)).ToList<long>();
            try
            {
                this.Log.Info("删除计算机超级皇冠创意：开始删除");
                // One call deletes the whole batch, sending the ids in list order so that failure
                // positions index _superCrownideas.
                var Res = this._supercrownideaAPI.DeleteIdea(this.AuthHeader, list.ToArray());
                this.Log.Info("删除计算机超级皇冠创意：完成删除");
                if (Res.IsSystemFailure)
                {
                    this.Log.Error("删除计算机超级皇冠创意:" + Res.desc);
                    for (int i = 0; i < this._superCrownideas.Count; i++)
                    {
                        args.Failedlist.Add(new MUploadFailedResult
                        {
                            itemName = this._superCrownideas[i].Name,
                            itemUUID = this._superCrownideas[i].UUID.ToString(),
                            itemResult = "网络或系统错误",
                            itemReason = Res.desc,
                            cpcType = "计算机超级皇冠创意",
                            itemCode = Res.status
                        });
                    }
                    args.CpcType = "计算机超级皇冠创意";
                    args.FailedCount = this._superCrownideas.Count;
                    args.SuccessCount = 0;
                    args.TotalCount = args.FailedCount + args.SuccessCount;
                    this.OnCompleted(this, args);
                }
                else if (Res.IsBizFailure && Convert.ToInt32(Res.failures[0].code) < 30)
                {
                    this.Log.Error("删除计算机超级皇冠创意失败:" + MyJson.SerializeObject(Res.failures));
                    for (int index = 0; index < this._superCrownideas.Count; index++)
                        args.Failedlist.Add(new MUploadFailedResult()
                        {
                            itemName = "",
                            itemUUID = this._superCrownideas[index].Extraideauuid.ToString(),
                            itemResult = "校验不通过",
                            itemReason = Res.failures[0].message,
                            cpcType = "计算机超级皇冠创意",
                            itemCode = Res.failures[0].code
                        });
                    args.CpcType = "计算机超级皇冠创意";
                    args.FailedCount = this._superCrownideas.Count;
                    args.SuccessCount = 0;
                    args.TotalCount = args.FailedCount + args.SuccessCount;
                    this.OnCompleted(this, args);
                }
                else
                {
                    // Partial success: AddFailedList nulls each failed slot, so the compaction
                    // below keeps only the ideas the platform deleted.
                    if (Res.failures != null && Res.failures.Count > 0)
                    {
                        this.Log.Error("删除计算机超级皇冠创意失败:" + MyJson.SerializeObject(Res.failures));
                        this.AddFailedList(args, Res);
                    }
                    this._superCrownideas = this._superCrownideas.FindAll(r => r != null).ToList<SuperCrownidea>();
                    args.CpcType = "计算机超级皇冠创意";
                    args.FailedCount = args.Failedlist.Count;
                    args.SuccessCount = this._superCrownideas.Count;
                    args.DeleteCount = this._superCrownideas.Count;
                    args.TotalCount = args.FailedCount + args.SuccessCount;
                    // Only the survivors' local rows are removed, by Extraideauuid; failed ideas
                    // stay in local storage.
                    IoC.Get<ISuperCrownideaPcBusiness>().DeleteByUUIDs(this.DbKey, this._superCrownideas.Select<SuperCrownidea, string>(r => r.Extraideauuid.ToString()));
                    this.OnCompleted(this, args);
                }
            }
            catch (WebException ex)
            {
                this.Log.Error("删除计算机超级皇冠创意失败:" + ex.ToString());
                for (int index = 0; index < this._superCrownideas.Count; index++)
                    args.Failedlist.Add(new MUploadFailedResult()
                    {
                        itemName = "",
                        itemUUID = this._superCrownideas[index].Extraideauuid.ToString(),
                        itemResult = "校验不通过",
                        itemReason = "网络异常",
                        cpcType = "计算机超级皇冠创意",
                        itemCode = -1
                    });
                args.CpcType = "计算机超级皇冠创意";
                args.FailedCount = this._superCrownideas.Count;
                args.SuccessCount = 0;
                args.TotalCount = args.FailedCount + args.SuccessCount;
                this.OnCompleted(this, args);
            }
            catch (Exception ex)
            {
                // As in Add and Update, an unexpected exception is reported without raising
                // OnCompleted.
                this.Log.Error("删除计算机超级皇冠异常", ex);
                this.OnRunTimeFailed(this, new RuntimeFailedEventArgs()
                {
                    CpcType = "计算机超级皇冠创意",
                    ErrMessage = ex.Message.ToString()
                });
            }
        }

        /// <summary>
        /// Delete's version of the failure loop that Add and Update write inline, typed to the
        /// delete response. It adds one Failedlist entry per distinct failed position and nulls
        /// that slot, so the caller must compact the list afterwards.
        /// </summary>
        private void AddFailedList(UploadCompleteEventArgs args, Melrorix.Framework.Response<DeleteSuperCrownResponse> ResHeader)
        {
            for (int index = 0; index < ResHeader.failures.Count; ++index)
            {
                // Extracts the index between the first '[' and the next ']'; for example, "x[4]"
                // gives 4. Text without a '[' makes element [1] out of range and throws to
                // Delete's general catch.
                int errIndex = Convert.ToInt32(ResHeader.failures[index].position.Split(new char[1]
                {
                    '['
                })[1].Split(new char[1] { ']' })[0]);
                // This null check lets a position reported twice yield one entry, as in the inline
                // loops.
                if (this._superCrownideas[errIndex] != null)
                {
                    args.Failedlist.Add(new MUploadFailedResult()
                    {
                        itemName = this._superCrownideas[errIndex].Description,
                        itemUUID = this._superCrownideas[errIndex].Extraideauuid.ToString(),
                        itemResult = "校验不通过",
                        itemReason = ResHeader.failures[index].message,
                        cpcType = "计算机超级皇冠创意",
                        itemCode = ResHeader.failures[index].code
                    });
                    // Nulling the slot both marks the idea as failed for the compaction in Delete
                    // and stops it being reported twice.
                    this._superCrownideas[errIndex] = null;
                }
            }
        }
    }
}
