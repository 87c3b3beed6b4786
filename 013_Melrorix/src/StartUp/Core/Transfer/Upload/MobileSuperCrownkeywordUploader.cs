/*
 * Uploads a batch of mobile super crown keywords to a remote API (add, update or delete) and
 * reports the outcome to listeners through events. Each operation converts the cached keyword list
 * into a request, calls the API once for the whole batch, and sorts the response into whole-batch
 * failure, per-item failure or success. Items the server rejects individually are nulled out by
 * their position and then dropped, so the list that remains holds only accepted items. Those are
 * written back to local storage, and `OnCompleted` reports the counts. Exceptions that are not
 * `WebException` raise `OnRunTimeFailed` instead.
 */
using Caliburn.Micro;
using Melrorix.Core;
using RENNOTIA.API.Melrorix;
using RENNOTIA.API.Melrorix.Interfaces;
using RENNOTIA.API.Melrorix.Request.SuperCrownKey;
using RENNOTIA.Bll.Interfaces;
using RENNOTIA.BizConstants;
using RENNOTIA.Common;
using Melrorix.Framework;
using RENNOTIA.Model;
using RENNOTIA.Model.Entity;
using RENNOTIA.Model.MelrorixEnum;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
namespace Melrorix.StartUp.Core.Transfer.Upload
{
    /// <summary>
    /// Each public operation works on the list given to the constructor and replaces that list with
    /// a compacted copy. A second call on the same instance therefore sees only the items that the
    /// first call accepted.
    /// </summary>
    public class MobileSuperCrownkeywordUploader : BaseUploader, IUploader
    {
        /// <summary>
        /// Raised on every path that yields per-item results, including network errors. It is
        /// invoked without a null check, so a handler must be attached before any operation runs,
        /// or the call throws and ends in the general catch block.
        /// </summary>
        public event EventHandler<UploadCompleteEventArgs> OnCompleted;
        /// <summary>
        /// Raised only for exceptions other than `WebException`. It is also invoked without a null
        /// check, so it too needs a handler.
        /// </summary>
        public event EventHandler<RuntimeFailedEventArgs> OnRunTimeFailed;
        #region Uploader
        /// <summary>
        /// Positions in this list must line up with positions in the request array, because server
        /// failures point back into it by index. During failure handling, entries are set to null
        /// and then filtered out.
        /// </summary>
        public List<SuperCrownkeyword> _superCrownkeywords;

        private static object updatedatalock = new object();
        /// <summary>
        /// Resolved from the Caliburn.Micro IoC container when the uploader is built, so a
        /// registration for `ISuperCrownKeyAPI` must exist by then.
        /// </summary>
        private ISuperCrownKeyAPI _supercrownkeywordAPI;
        public MobileSuperCrownkeywordUploader(MAccountState accountState, List<SuperCrownkeyword> superCrownkeywords)
            : base(accountState)
        {
            _superCrownkeywords = superCrownkeywords;
            _supercrownkeywordAPI = IoC.Get<ISuperCrownKeyAPI>();
        }
        //添加
        public void Add()
        {
            UploadCompleteEventArgs args = new UploadCompleteEventArgs();
            // The request is built in list order, so request index n is `_superCrownkeywords[n]`.
            // The failure-position parsing below depends on this.
            var request = ApiModelConvert.ModelSuperCrownkeywordToCpcSuperCrownkeywordType(_superCrownkeywords);
            CpcSuperCrownKeyType[] req = request.ToArray();
            try
            {
                Log.Info("添加移动超级皇冠关键词：开始添加");
                // The mobile device type is passed as its integer enum value. The whole batch goes
                // out in a single call.
                var ResHeader = _supercrownkeywordAPI.AddSuperCrownKeywords(AuthHeader, req, (int)RENNOTIA.Model.MelrorixEnum.DeviceType.Mobile);
                Log.Info("添加移动超级皇冠关键词：完成添加");
                // A system failure rejects the whole batch. Each item is reported with its `Name`
                // and `UUID`, the response description and the response status. The method then
                // returns without touching local storage.
                if (ResHeader.IsSystemFailure)
                {
                    Log.Error("添加移动超级皇冠关键词:" + ResHeader.desc);
                    for (int i = 0; i < _superCrownkeywords.Count; i++)
                    {
                        args.Failedlist.Add(new MUploadFailedResult
                        {
                            itemName = _superCrownkeywords[i].Name,
                            itemUUID = _superCrownkeywords[i].UUID.ToString(),
                            itemResult = "网络或系统错误",
                            itemReason = ResHeader.desc,
                            cpcType = "移动超级皇冠关键词",
                            itemCode = ResHeader.status
                        });
                    }

                    args.CpcType = "移动超级皇冠关键词";
                    args.FailedCount = _superCrownkeywords.Count;
                    args.SuccessCount = 0;
                    args.TotalCount = args.FailedCount + args.SuccessCount;
                    OnCompleted(this, args);
                    return;
                }
                else if (ResHeader.IsBizFailure && Convert.ToInt32(ResHeader.failures[0].code) < 30)
                {
                    Log.Error("添加移动超级皇冠关键词失败:" + MyJson.SerializeObject(ResHeader.failures));
                    for (int i = 0; i < _superCrownkeywords.Count; i++)
                    {
                        args.Failedlist.Add(new MUploadFailedResult
                        {
                            itemName = _superCrownkeywords[i].Cpc,
                            itemUUID = _superCrownkeywords[i].Keyworduuid.ToString(),
                            itemResult = "校验不通过",
                            itemReason = ResHeader.failures[0].message,
                            cpcType = "移动超级皇冠关键词",
                            itemCode = ResHeader.failures[0].code
                        });
                    }

                    args.CpcType = "移动超级皇冠关键词";
                    args.FailedCount = _superCrownkeywords.Count;
                    args.SuccessCount = 0;
                    args.TotalCount = args.FailedCount + args.SuccessCount;
                    OnCompleted(this, args);
                    return;
                }
                else if (ResHeader.failures != null && ResHeader.failures.Count > 0)
                {
                    Log.Error("添加移动超级皇冠关键词失败:" + MyJson.SerializeObject(ResHeader.failures));
                    for (int i = 0; i < ResHeader.failures.Count; i++)
                    {
                        // The index comes from the text between the first '[' and the next ']'.
                        // For example, "a[3].b" splits to "3].b", then to "3", giving 3. A
                        // position without '[' throws `IndexOutOfRangeException`, and one outside
                        // the list's range throws when indexed. Both are reported through
                        // `OnRunTimeFailed`.
                        int subscript = Convert.ToInt32(ResHeader.failures[i].position.Split('[')[1].Split(']')[0]);
                        // Several failures can name the same index. Only the first one is
                        // recorded, because recording nulls the slot, so no item is counted twice.
                        if (_superCrownkeywords[subscript] != null)
                        {
                            args.Failedlist.Add(new MUploadFailedResult
                            {
                                itemName = _superCrownkeywords[subscript].Cpc,
                                itemUUID = _superCrownkeywords[subscript].Keyworduuid.ToString(),
                                itemResult = "校验不通过",
                                itemReason = ResHeader.failures[i].message,
                                cpcType = "移动超级皇冠关键词",
                                itemCode = ResHeader.failures[i].code
                            });
                            // The slot is nulled instead of removed so that later indices still
                            // point at the same elements. Removing it would shift every later
                            // position by one.
                            _superCrownkeywords[subscript] = null;
                        }
                    }
                }

                // The server's echo of the accepted items, used below to copy ids and statuses
                // back.
                req = ResHeader.data.cpcSuperCrownKeyTypes;
                // Drops the rejected (nulled) slots. After this, `SuccessCount` counts only
                // accepted items.
                _superCrownkeywords = _superCrownkeywords.FindAll(r => r != null).ToList();

                args.CpcType = "移动超级皇冠关键词";
                // FailedCount is the number of failed items, while SuccessCount is the number of
                // items left after nulling. TotalCount is their sum.
                args.FailedCount = args.Failedlist.Count;
                args.SuccessCount = _superCrownkeywords.Count;
                // `AddCount` is the number of accepted items, the same value as `SuccessCount` on
                // this path.
                args.AddCount = _superCrownkeywords.Count;
                args.TotalCount = args.FailedCount + args.SuccessCount;

                // `req[i]` is paired with the i-th surviving keyword by position, which assumes
                // the server returns accepted items in request order and no more of them than
                // survived. Example: with 3 sent and index 1 rejected, `req[0]` goes to the
                // original item 0 and `req[1]` to the original item 2.
                if (req != null && _superCrownkeywords.Any())
                {
                    for (var i = 0; i < req.Length; i++)
                    {
                        // The server-assigned id is stored as `KeywordId`. `Delete` later sends
                        // this value to identify the keyword.
                        _superCrownkeywords[i].KeywordId = req[i].cpcId;
                        _superCrownkeywords[i].Status = (StatusAll)(req[i].status);
                    }
                    // Persists the new ids and statuses locally, keyed by `DbKey`, only when there
                    // is something to write.
                    MyUploadService.UpdateSuperCrownKeywordUploader(DbKey, _superCrownkeywords, DeviceType.Mobile);
                }
                // On this path `TotalCount` equals failed plus accepted. If no failures were
                // reported, that is the original batch size.
                OnCompleted(this, args);
            }
            catch (WebException ex)
            {
                Log.Error("添加移动超级皇冠关键词失败:" + ex.ToString());
                for (int i = 0; i < _superCrownkeywords.Count; i++)
                {
                    args.Failedlist.Add(new MUploadFailedResult
                    {
                        itemName = _superCrownkeywords[i].Cpc,
                        itemUUID = _superCrownkeywords[i].Keyworduuid.ToString(),
                        itemResult = "校验不通过",
                        itemReason = "网络异常",
                        cpcType = "移动超级皇冠关键词",
                        itemCode = -1
                    });
                }
                args.CpcType = "移动超级皇冠关键词";
                args.FailedCount = _superCrownkeywords.Count;
                args.SuccessCount = 0;
                args.TotalCount = args.FailedCount + args.SuccessCount;
                OnCompleted(this, args);
            }
            catch (Exception ex)
            {
                Log.Error("添加移动超级皇冠关键词异常", ex);
                OnRunTimeFailed(this, new RuntimeFailedEventArgs
                {
                    CpcType = "移动超级皇冠关键词",
                    ErrMessage = ex.Message.ToString()
                });
            }
        }
        //更新
        public void Update()
        {
            var request = ApiModelConvert.ModelSuperCrownkeywordToCpcSuperCrownkeywordType(_superCrownkeywords);
            CpcSuperCrownKeyType[] req = request.ToArray();
            UploadCompleteEventArgs args = new UploadCompleteEventArgs();
            try
            {
                Log.Info("更新移动超级皇冠关键词：开始更新");
                // Sends the full current list. The per-item failure positions below index into it.
                var ResHeader = _supercrownkeywordAPI.UpdateSuperCrownKeywords(AuthHeader, req,(int)RENNOTIA.Model.MelrorixEnum.DeviceType.Mobile);
                Log.Info("更新移动超级皇冠关键词：完成更新");
                if (ResHeader.IsSystemFailure)
                {
                    Log.Error("更新移动超级皇冠关键词:" + ResHeader.desc);
                    for (int i = 0; i < _superCrownkeywords.Count; i++)
                    {
                        args.Failedlist.Add(new MUploadFailedResult
                        {
                            itemName = _superCrownkeywords[i].Name,
                            itemUUID = _superCrownkeywords[i].UUID.ToString(),
                            itemResult = "网络或系统错误",
                            itemReason = ResHeader.desc,
                            cpcType = "移动超级皇冠关键词",
                            itemCode = ResHeader.status
                        });
                    }

                    args.CpcType = "移动超级皇冠关键词";
                    args.FailedCount = _superCrownkeywords.Count;
                    args.SuccessCount = 0;
                    args.TotalCount = args.FailedCount + args.SuccessCount;
                    OnCompleted(this, args);
                    return;
                }
                else if (ResHeader.IsBizFailure && Convert.ToInt32(ResHeader.failures[0].code) < 30)
                {
                    Log.Error("更新移动超级皇冠关键词失败:" + MyJson.SerializeObject(ResHeader.failures));
                    for (int i = 0; i < _superCrownkeywords.Count; i++)
                    {
                        args.Failedlist.Add(new MUploadFailedResult
                        {
                            itemName = _superCrownkeywords[i].Cpc,
                            itemUUID = _superCrownkeywords[i].Keyworduuid.ToString(),
                            itemResult = "校验不通过",
                            itemReason = ResHeader.failures[0].message,
                            cpcType = "移动超级皇冠关键词",
                            itemCode = ResHeader.failures[0].code
                        });
                    }
                    args.CpcType = "移动超级皇冠关键词";
                    args.FailedCount = _superCrownkeywords.Count;
                    args.SuccessCount = 0;
                    args.TotalCount = args.FailedCount + args.SuccessCount;
                    OnCompleted(this, args);
                    return;
                }
                else if (ResHeader.failures != null && ResHeader.failures.Count > 0)
                {
                    Log.Error("更新移动超级皇冠关键词失败:" + MyJson.SerializeObject(ResHeader.failures));
                    for (int i = 0; i < ResHeader.failures.Count; i++)
                    {
                        // Parses the position the same way as in `Add`. For example, "a[0]" gives
                        // index 0.
                        int subscript = Convert.ToInt32(ResHeader.failures[i].position.Split('[')[1].Split(']')[0]);
                        if (_superCrownkeywords[subscript] != null)
                        {
                            args.Failedlist.Add(new MUploadFailedResult
                            {
                                itemName = _superCrownkeywords[subscript].Cpc,
                                itemUUID = _superCrownkeywords[subscript].Keyworduuid.ToString(),
                                itemResult = "校验不通过",
                                itemReason = ResHeader.failures[i].message,
                                cpcType = "移动超级皇冠关键词",
                                itemCode = ResHeader.failures[i].code
                            });
                            _superCrownkeywords[subscript] = null;
                        }
                    }
                }

                // After the compaction on the next line, the returned items must line up with the
                // surviving list by position.
                req = ResHeader.data.cpcSuperCrownKeyTypes;
                _superCrownkeywords = _superCrownkeywords.FindAll(r => r != null).ToList();

                args.CpcType = "移动超级皇冠关键词";
                args.FailedCount = args.Failedlist.Count;
                args.SuccessCount = _superCrownkeywords.Count;
                args.UpdateCount = _superCrownkeywords.Count;
                args.TotalCount = args.FailedCount + args.SuccessCount;

                if (req != null && _superCrownkeywords.Any())
                {
                    for (var i = 0; i < req.Length; i++)
                    {
                        // Only the status is refreshed. `KeywordId` is left as it was, since
                        // updated items already have server ids.
                        _superCrownkeywords[i].Status = (StatusAll)(req[i].status);
                    }
                    MyUploadService.UpdateSuperCrownKeywordUploader(DbKey, _superCrownkeywords, DeviceType.Mobile);
                }
                OnCompleted(this, args);
            }
            catch (WebException ex)
            {
                Log.Error("更新移动超级皇冠关键词失败:" + ex.ToString());
                for (int i = 0; i < _superCrownkeywords.Count; i++)
                {
                    args.Failedlist.Add(new MUploadFailedResult
                    {
                        itemName = _superCrownkeywords[i].Cpc,
                        itemUUID = _superCrownkeywords[i].Keyworduuid.ToString(),
                        itemResult = "校验不通过",
                        itemReason = "网络异常",
                        cpcType = "移动超级皇冠关键词",
                        itemCode = -1
                    });
                }
                args.CpcType = "移动超级皇冠关键词";
                args.FailedCount = _superCrownkeywords.Count;
                args.SuccessCount = 0;
                args.TotalCount = args.FailedCount + args.SuccessCount;
                OnCompleted(this, args);
            }
            catch (Exception ex)
            {
                Log.Error("更新移动超级皇冠关键词异常", ex);
                OnRunTimeFailed(this, new RuntimeFailedEventArgs
                {
                    CpcType = "移动超级皇冠关键词",
                    ErrMessage = ex.Message.ToString()
                });
            }
        }
        //删除
        public void Delete()
        {
            UploadCompleteEventArgs args = new UploadCompleteEventArgs();
            // The ids are collected before the try block, in list order, so failure positions
            // still index `_superCrownkeywords`.
            var ids = _superCrownkeywords.Select(r => r.KeywordId).ToList();
            try
            {
                Log.Info("删除移动超级皇冠关键词：开始删除");
                var ResHeader = _supercrownkeywordAPI.DeleteSuperCrownKeywords(AuthHeader, ids.ToArray(),(int)RENNOTIA.Model.MelrorixEnum.DeviceType.Mobile);
                Log.Info("删除移动超级皇冠关键词：完成删除");
                if (ResHeader.IsSystemFailure)
                {
                    Log.Error("删除移动超级皇冠关键词:" + ResHeader.desc);
                    for (int i = 0; i < _superCrownkeywords.Count; i++)
                    {
                        args.Failedlist.Add(new MUploadFailedResult
                        {
                            itemName = _superCrownkeywords[i].Name,
                            itemUUID = _superCrownkeywords[i].UUID.ToString(),
                            itemResult = "网络或系统错误",
                            itemReason = ResHeader.desc,
                            cpcType = "移动超级皇冠关键词",
                            itemCode = ResHeader.status
                        });
                    }
                    args.CpcType = "移动超级皇冠关键词";
                    args.FailedCount = _superCrownkeywords.Count;
                    args.SuccessCount = 0;
                    args.TotalCount = args.FailedCount + args.SuccessCount;
                    OnCompleted(this, args);
                    return;
                }
                // This is a plain `if` rather than `else if`, but the system-failure branch always
                // returns first, so the logic matches the other operations.
                if (ResHeader.IsBizFailure && Convert.ToInt32(ResHeader.failures[0].code) < 30)
                {
                    Log.Error("删除移动超级皇冠关键词失败:" + MyJson.SerializeObject(ResHeader.failures));
                    for (int i = 0; i < _superCrownkeywords.Count; i++)
                    {
                        args.Failedlist.Add(new MUploadFailedResult
                        {
                            itemName = _superCrownkeywords[i].Cpc,
                            itemUUID = _superCrownkeywords[i].Keyworduuid.ToString(),
                            itemResult = "校验不通过",
                            itemReason = ResHeader.failures[0].message,
                            cpcType = "移动超级皇冠关键词",
                            itemCode = ResHeader.failures[0].code
                        });
                    }
                    args.CpcType = "移动超级皇冠关键词";
                    args.FailedCount = _superCrownkeywords.Count;
                    args.SuccessCount = 0;
                    args.TotalCount = args.FailedCount + args.SuccessCount;
                    OnCompleted(this, args);
                    return;
                }
                else if (ResHeader.failures != null && ResHeader.failures.Count > 0)
                {
                    Log.Error("删除移动超级皇冠关键词失败:" + MyJson.SerializeObject(ResHeader.failures));
                    // Per-item failures are recorded and their slots nulled by the helper, with
                    // the same parsing as the inline loops in `Add` and `Update`.
                    AddFailedList(args, ResHeader);
                }
                // Only the keywords the server accepted for deletion remain after this filter.
                _superCrownkeywords = _superCrownkeywords.FindAll(r => r != null).ToList();

                args.CpcType = "移动超级皇冠关键词";
                args.FailedCount = args.Failedlist.Count;
                args.SuccessCount = _superCrownkeywords.Count;
                // `DeleteCount` mirrors `SuccessCount`, the number of keywords removed on the
                // server.
                args.DeleteCount = _superCrownkeywords.Count;
                args.TotalCount = args.SuccessCount + args.FailedCount;
                // Local rows are deleted by each remaining keyword's `Keyworduuid` string.
                // Rejected keywords keep their local rows, so the local store stays in step with
                // the server.
                var business = IoC.Get<ISuperCrownkeywordMobileBusiness>();
                ((IMaterialBusiness)business).DeleteByUUIDs(DbKey, _superCrownkeywords.Select(r => r.Keyworduuid.ToString()));

                OnCompleted(this, args);
                return;
            }
            catch (WebException ex)
            {
                Log.Error("删除移动超级皇冠关键词失败:" + ex.ToString());
                for (int i = 0; i < _superCrownkeywords.Count; i++)
                {
                    args.Failedlist.Add(new MUploadFailedResult
                    {
                        itemName = _superCrownkeywords[i].Cpc,
                        itemUUID = _superCrownkeywords[i].Keyworduuid.ToString(),
                        itemResult = "校验不通过",
                        itemReason = "网络异常",
                        cpcType = "移动超级皇冠关键词",
                        itemCode = -1
                    });
                }
                args.CpcType = "移动超级皇冠关键词";
                args.FailedCount = _superCrownkeywords.Count;
                args.SuccessCount = 0;
                args.TotalCount = args.FailedCount + args.SuccessCount;
                OnCompleted(this, args);
            }
            catch (Exception ex)
            {
                Log.Error("删除移动超级皇冠关键词异常", ex);
                OnRunTimeFailed(this, new RuntimeFailedEventArgs
                {
                    CpcType = "移动超级皇冠关键词",
                    ErrMessage = ex.Message.ToString()
                });
            }
        }

        /// <summary>
        /// Records each per-item delete failure once and nulls its slot, so the caller's compaction
        /// leaves only accepted keywords. Positions use the "…[n]…" form, for example "x[2]" refers
        /// to `_superCrownkeywords[2]`. A malformed position throws out to `Delete`'s general
        /// catch.
        /// </summary>
        private void AddFailedList(UploadCompleteEventArgs args, Response<DeleteSuperCrownKeyResponse> ResHeader)
        {
            for (int i = 0; i < ResHeader.failures.Count; i++)
            {
                int subscript = Convert.ToInt32(ResHeader.failures[i].position.Split('[')[1].Split(']')[0]);
                // Duplicate failures for one index are skipped once the slot has been nulled.
                if (_superCrownkeywords[subscript] != null)
                {
                    args.Failedlist.Add(new MUploadFailedResult
                    {
                        itemName = _superCrownkeywords[subscript].Cpc,
                        itemUUID = _superCrownkeywords[subscript].Keyworduuid.ToString(),
                        itemResult = "校验不通过",
                        itemReason = ResHeader.failures[i].message,
                        cpcType = "移动超级皇冠关键词",
                        itemCode = ResHeader.failures[i].code
                    });
                    // Nulling instead of removing keeps later positions aligned with the request
                    // array.
                    _superCrownkeywords[subscript] = null;
                }
            }
        }
        #endregion
    }
}
