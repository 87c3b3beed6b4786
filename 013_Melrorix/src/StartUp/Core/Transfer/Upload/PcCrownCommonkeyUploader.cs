/*
 * Sends a batch of PC crown common keys to a remote API to add, update or delete them, and reports
 * the outcome per item through OnCompleted or, for unexpected exceptions, OnRunTimeFailed. Each
 * operation makes a single API call and checks the response in a fixed order: a system failure
 * fails every item; a business failure whose first code is below 30 fails every item; otherwise
 * only the positions named in the failures fail. Failed positions are nulled in _commonkeys and
 * the list is then compacted, so the field keeps only items the server accepted. The survivors are
 * written back to the local store with server-side values, or removed locally after a delete.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Caliburn.Micro;
using log4net;
using Newtonsoft.Json;
using Melrorix.Core;
using Melrorix.Framework;
using RENNOTIA.API.Melrorix.Interfaces;
using RENNOTIA.API.Melrorix.Request.CrownCommonKey;
using RENNOTIA.BizConstants;
using RENNOTIA.Bll.Interfaces;
using RENNOTIA.Common;
using RENNOTIA.Model;
using RENNOTIA.Model.MelrorixEnum;
using RENNOTIA.Model.Entity;
using ConvertFactory = Melrorix.Core.ApiModelConvert;
using System.Collections.Concurrent;

namespace Melrorix.StartUp.Core.Transfer.Upload
{
    /// <summary>
    ///     计算机皇冠通用词
    /// </summary>
    public class PcCrownCommonkeyUploader : BaseUploader, IUploader
    {
        /// <summary>
        /// Holds the same List object the caller passed in until the first compaction. Nulling a
        /// failed slot therefore also changes the caller's list. After any operation it holds only
        /// the accepted items, so a later call on the same instance works on that smaller list.
        /// </summary>
        public List<CrownCommonKey> _commonkeys;
        /// <summary>
        /// Resolved once from the IoC container in the constructor and shared by all three
        /// operations.
        /// </summary>
        private ICrownCommonKeyAPI _commonkeysAPI;

        /// <summary>
        /// Raised at the end of every handled outcome (success, partial failure, whole-batch
        /// failure, network error) with the counts and failure rows for that call.
        /// </summary>
        public event EventHandler<UploadCompleteEventArgs> OnCompleted;
        /// <summary>
        /// Raised only from the general Exception handlers, with the exception message and no
        /// per-item rows.
        /// </summary>
        public event EventHandler<RuntimeFailedEventArgs> OnRunTimeFailed;

        /// <summary>
        /// Only stores the list and resolves the API. No call is made until Add, Update or Delete
        /// runs.
        /// </summary>
        public PcCrownCommonkeyUploader(MAccountState accountState, List<CrownCommonKey> commonkeys, bool isFirst)
            : base(accountState)
        {
            _commonkeys = commonkeys;
            _commonkeysAPI = IoC.Get<ICrownCommonKeyAPI>();
        }


        /// <summary>
        /// 添加
        /// </summary>
        public void Add()
        {
            var ucca = new UploadCompleteEventArgs();
            // Converts the model items to API request types. Add passes false here and Update
            // passes true.
            var list = ConvertFactory.ModelPcCrownCommonkeyToCrownCommonkeyType(_commonkeys, false).ToArray();
            var faiedIndex = new SortedSet<int>();
            try
            {
                Log.Info("添加计算机皇冠通用词：开始添加");
                // Sends the whole batch in one call. Position indexes in any returned failures
                // refer to this array, which matches the order of _commonkeys.
                var ResHeader = _commonkeysAPI.AddIdea(AuthHeader, list,
                    DeviceType.PC_DEVICE);
                Log.Info("添加计算机皇冠通用词：完成添加");

                // A system failure marks every item failed using the response's desc and status.
                // Nothing is nulled or persisted.
                if (ResHeader.IsSystemFailure)
                {
                    Log.Error("添加计算机皇冠通用词:" + ResHeader.desc);
                    for (var i = 0; i < _commonkeys.Count; i++)
                    {
                        // This path takes itemName from Name, while per-position failures take it
                        // from SubchainList[0].Name.
                        ucca.Failedlist.Add(new MUploadFailedResult
                        {
                            itemName = _commonkeys[i].Name,
                            itemUUID = _commonkeys[i].UUID.ToString(),
                            itemResult = "网络或系统错误",
                            itemReason = ResHeader.desc,
                            cpcType = "计算机皇冠通用词",
                            itemCode = ResHeader.status
                        }
                            );
                    }
                    ucca.CpcType = "计算机皇冠通用词";
                    ucca.FailedCount = _commonkeys.Count;
                    ucca.SuccessCount = 0;
                    ucca.TotalCount = ucca.FailedCount + ucca.SuccessCount;
                    OnCompleted(this, ucca);
                    return;
                }
                // Every item is reported with the first failure's message and code, even if the
                // server listed several failures. Local data is left untouched.
                if (ResHeader.IsBizFailure && Convert.ToInt32(ResHeader.failures[0].code) < 30)
                {
                    Log.Error("添加计算机皇冠通用词失败:" + MyJson.SerializeObject(ResHeader.failures));
                    for (var i = 0; i < _commonkeys.Count; i++)
                    {
                        ucca.Failedlist.Add(new MUploadFailedResult
                        {
                            itemName = "",
                            itemUUID = _commonkeys[i].UUID.ToString(),
                            itemResult = "校验不通过",
                            itemReason = ResHeader.failures[0].message,
                            cpcType = "计算机皇冠通用词",
                            itemCode = ResHeader.failures[0].code
                        }
                            );
                    }
                    ucca.CpcType = "计算机皇冠通用词";
                    ucca.FailedCount = _commonkeys.Count;
                    ucca.SuccessCount = 0;
                    ucca.TotalCount = ucca.FailedCount + ucca.SuccessCount;
                    OnCompleted(this, ucca);
                    return;
                }
                // This must run before the compaction below, because the failure positions index
                // the uncompacted _commonkeys.
                AddFailedList(ucca, ResHeader);
                // From here on, list holds the server's returned items rather than the request
                // array.
                list = ResHeader.data.crownCommonKeyList;
                // A returned list with an entry for every item sent loses the failed ones, as _commonkeys does below.
                if (list != null && list.Length == _commonkeys.Count)
                    list = list.Where((t, idx) => _commonkeys[idx] != null).ToArray();
                // Drops the slots nulled by AddFailedList. For example, with 5 items and failures
                // at positions 1 and 3, three items remain, giving FailedCount 2, SuccessCount 3
                // and TotalCount 5.
                _commonkeys = _commonkeys.FindAll(r => (r != null)).ToList();
                ucca.CpcType = "计算机皇冠通用词";
                // FailedCount counts the nulled slots, not the failures returned.
                ucca.FailedCount = ucca.Failedlist.Count;
                ucca.SuccessCount = _commonkeys.Count;
                // AddCount equals SuccessCount on the Add path. Update sets UpdateCount instead,
                // and Delete sets DeleteCount.
                ucca.AddCount = _commonkeys.Count;
                ucca.TotalCount = ucca.FailedCount + ucca.SuccessCount;

                // Runs after compaction so that index i of the returned list pairs with index i of
                // the surviving items.
                DealUpdateCrownCommonKeywordAfterAdd(list);
                OnCompleted(this, ucca);

            }
            catch (System.Net.WebException ex)
            {
                // WebException is caught before Exception, as C# requires for the more specific
                // type. A network error is reported as a per-item failure, not as a runtime
                // failure.
                Log.Error("添加计算机皇冠通用词失败:" + ex.ToString());
                for (var i = 0; i < _commonkeys.Count; i++)
                {
                    // -1 is the code this class uses for a network error in the failure rows.
                    ucca.Failedlist.Add(new MUploadFailedResult
                    {
                        itemName = "",
                        itemUUID = _commonkeys[i].UUID.ToString(),
                        itemResult = "校验不通过",
                        itemReason = "网络异常",
                        cpcType = "计算机皇冠通用词",
                        itemCode = -1
                    }
                        );
                }
                ucca.CpcType = "计算机皇冠通用词";
                ucca.FailedCount = _commonkeys.Count;
                ucca.SuccessCount = 0;
                ucca.TotalCount = ucca.FailedCount + ucca.SuccessCount;
                OnCompleted(this, ucca);
            }

            catch (Exception ex)
            {
                // Any other exception, including one thrown while reading the response, ends the
                // call without OnCompleted and without per-item rows.
                Log.Error("添加计算机皇冠通用词异常", ex);
                OnRunTimeFailed(this, new RuntimeFailedEventArgs
                {
                    CpcType = "计算机皇冠通用词",
                    ErrMessage = ex.Message.ToString()
                });
            }
        }

        /// <summary>
        /// Copies server values onto the surviving items by index. This requires commonkeyAdd to
        /// hold at least _commonkeys.Count entries in the same order.
        /// </summary>
        private void DealUpdateCrownCommonKeywordAfterAdd(CrownCommonKeyType[] commonkeyAdd)
        {
            // With a null returned list, or when every item failed, nothing is written back to the
            // store.
            if (commonkeyAdd != null && _commonkeys.Any())
            {
                for (var i = 0; i < (_commonkeys.Count); i++)
                {
                    // The status comes from the server's numeric status, cast straight to
                    // StatusAll.
                    _commonkeys[i].Status = (StatusAll)commonkeyAdd[i].status;
                    _commonkeys[i].Id = commonkeyAdd[i].crownCommonKeyId;
                    // Only the first picture of each item receives the visit URL from the first
                    // row returned for it.
                    _commonkeys[i].PicList[0].PicCdnUrl = commonkeyAdd[i].crownCommonKeyRowList[0].picVisitUrl;
                }
                // The Add path passes true as the final argument; the Update path passes false.
                MyUploadService.UpdateCrownCommonKeywordAfterUpload(DbKey, _commonkeys, DeviceType.PC_DEVICE, true);
            }
        }

        //C#无所谓返回类型<T>泛型，类型一致即可。参数用方法名调用，有返回类型才用类型调用
        private void AddFailedList(UploadCompleteEventArgs args, Response<AddCrownCommonKeyResponse> ResHeader)
        {
            // A response with no failures leaves _commonkeys as is, so every item counts as
            // successful.
            if (ResHeader.failures != null && ResHeader.failures.Count > 0)
            {
                Log.Error("添加计算机皇冠通用词失败:" + MyJson.SerializeObject(ResHeader.failures));
                for (var i = 0; i < ResHeader.failures.Count; i++)
                {
                    // The index is the number between the first '[' and the following ']'. For
                    // example, a position "list[3]" splits to "3]" and then to "3", giving index
                    // 3.
                    var index = Convert.ToInt32(ResHeader.failures[i].position.Split('[')[1].Split(']')[0]);
                    // The null check stops a position reported twice from producing two rows or
                    // reading a slot that was already cleared.
                    if (_commonkeys[index] != null)
                    {
                        args.Failedlist.Add(new MUploadFailedResult
                        {
                            itemName = _commonkeys[index].SubchainList[0].Name,
                            itemUUID = _commonkeys[index].UUID.ToString(),
                            itemResult = "校验不通过",
                            itemReason = ResHeader.failures[i].message,
                            cpcType = "计算机皇冠通用词",
                            itemCode = ResHeader.failures[i].code
                        }
                            );
                        // Nulling marks the item as failed. The compaction in Add removes it
                        // afterward.
                        _commonkeys[index] = null;
                    }
                }
            }
        }

        /// <summary>
        /// 更新
        /// </summary>
        public void Update()
        {
            var ucca = new UploadCompleteEventArgs();
            // Same conversion as Add but with true as the flag. The array order still matches
            // _commonkeys for position lookup.
            var list = ConvertFactory.ModelPcCrownCommonkeyToCrownCommonkeyType(_commonkeys, true).ToArray();
            var faiedIndex = new SortedSet<int>();
            try
            {
                Log.Info("更新计算机皇冠通用词：开始更新");
                // One batch call. The response follows the same system, business and per-position
                // pattern as Add.
                var ResHeader = _commonkeysAPI.UpdateIdea(AuthHeader, list,
                    DeviceType.PC_DEVICE);
                Log.Info("更新计算机皇冠通用词：完成更新");

                if (ResHeader.IsSystemFailure)
                {
                    Log.Error("更新计算机皇冠通用词:" + ResHeader.desc);
                    for (var i = 0; i < _commonkeys.Count; i++)
                    {
                        ucca.Failedlist.Add(new MUploadFailedResult
                        {
                            itemName = _commonkeys[i].Name,
                            itemUUID = _commonkeys[i].UUID.ToString(),
                            itemResult = "网络或系统错误",
                            itemReason = ResHeader.desc,
                            cpcType = "计算机皇冠通用词",
                            itemCode = ResHeader.status
                        }
                            );
                    }
                    ucca.CpcType = "计算机皇冠通用词";
                    ucca.FailedCount = _commonkeys.Count;
                    ucca.SuccessCount = 0;
                    ucca.TotalCount = ucca.FailedCount + ucca.SuccessCount;
                    OnCompleted(this, ucca);
                    return;
                }
                // As in Add, every item is failed with the first failure's message and code, and
                // nothing is persisted.
                if (ResHeader.IsBizFailure && Convert.ToInt32(ResHeader.failures[0].code) < 30)
                {
                    Log.Error("更新计算机皇冠通用词失败:" + MyJson.SerializeObject(ResHeader.failures));
                    for (var i = 0; i < _commonkeys.Count; i++)
                    {
                        ucca.Failedlist.Add(new MUploadFailedResult
                        {
                            itemName = "",
                            itemUUID = _commonkeys[i].UUID.ToString(),
                            itemResult = "校验不通过",
                            itemReason = ResHeader.failures[0].message,
                            cpcType = "计算机皇冠通用词",
                            itemCode = ResHeader.failures[0].code
                        }
                            );
                    }
                    ucca.CpcType = "计算机皇冠通用词";
                    ucca.FailedCount = _commonkeys.Count;
                    ucca.SuccessCount = 0;
                    ucca.TotalCount = ucca.FailedCount + ucca.SuccessCount;
                    OnCompleted(this, ucca);
                    return;
                }
                // This calls the overload that takes an update response. It nulls failed positions
                // before compaction in the same way as the add version.
                AddFailedList(ucca, ResHeader);
                list = ResHeader.data.crownCommonKeyList;
                // A returned list with an entry for every item sent loses the failed ones, as _commonkeys does below.
                if (list != null && list.Length == _commonkeys.Count)
                    list = list.Where((t, idx) => _commonkeys[idx] != null).ToArray();
                // After this step the survivors line up by index with the filtered returned list
                // used below.
                _commonkeys = _commonkeys.FindAll(r => (r != null)).ToList();
                ucca.CpcType = "计算机皇冠通用词";
                ucca.FailedCount = ucca.Failedlist.Count;
                ucca.SuccessCount = _commonkeys.Count;
                // UpdateCount mirrors SuccessCount. AddCount and DeleteCount are left at whatever
                // the event args default to.
                ucca.UpdateCount = _commonkeys.Count;
                ucca.TotalCount = ucca.FailedCount + ucca.SuccessCount;

                // Writes back server state for the accepted updates, using index pairing as in the
                // add path.
                DealUpdateCrownCommonKeywordAfterUpload(list);
                OnCompleted(this, ucca);

            }
            catch (System.Net.WebException ex)
            {
                // Network errors fail every item with code -1, matching the Add and Delete
                // handlers.
                Log.Error("更新计算机皇冠通用词失败:" + ex.ToString());
                for (var i = 0; i < _commonkeys.Count; i++)
                {
                    ucca.Failedlist.Add(new MUploadFailedResult
                    {
                        itemName = "",
                        itemUUID = _commonkeys[i].UUID.ToString(),
                        itemResult = "校验不通过",
                        itemReason = "网络异常",
                        cpcType = "计算机皇冠通用词",
                        itemCode = -1
                    }
                        );
                }
                ucca.CpcType = "计算机皇冠通用词";
                ucca.FailedCount = _commonkeys.Count;
                ucca.SuccessCount = 0;
                ucca.TotalCount = ucca.FailedCount + ucca.SuccessCount;
                OnCompleted(this, ucca);
            }

            catch (Exception ex)
            {
                // Unexpected exceptions bypass the counting and go only to OnRunTimeFailed.
                Log.Error("更新计算机皇冠通用词异常", ex);
                OnRunTimeFailed(this, new RuntimeFailedEventArgs
                {
                    CpcType = "计算机皇冠通用词",
                    ErrMessage = ex.Message.ToString()
                });
            }
        }

        /// <summary>
        /// Pairs crownCommonUpdate[i] with _commonkeys[i]. This needs the compacted list and the
        /// returned list in the same order and of sufficient length.
        /// </summary>
        private void DealUpdateCrownCommonKeywordAfterUpload(CrownCommonKeyType[] crownCommonUpdate)
        {
            if (crownCommonUpdate != null && _commonkeys.Any())
            {
                for (var i = 0; i < (_commonkeys.Count); i++)
                {
                    // Status is set locally to UPDATE_SUCCESS whatever the server returns. The
                    // server's status goes into ShadowStatus instead.
                    _commonkeys[i].Status = StatusAll.UPDATE_SUCCESS;
                    // The returned numeric status is cast to StatusAll, as in the add path.
                    _commonkeys[i].ShadowStatus = (StatusAll)crownCommonUpdate[i].status;
                    // isPause is turned into a bool with Convert.ToBoolean.
                    _commonkeys[i].Pause = Convert.ToBoolean(crownCommonUpdate[i].isPause);
                }
                // The false flag distinguishes this write from the Add path's call to the same
                // service method.
                MyUploadService.UpdateCrownCommonKeywordAfterUpload(DbKey, _commonkeys, DeviceType.PC_DEVICE, false);
            }
        }

        //C#无所谓返回类型<T>泛型，类型一致即可。参数用方法名调用，有返回类型才用类型调用
        private void AddFailedList(UploadCompleteEventArgs args,
            Response<UpdateCrownCommonKeyResponse> ResHeader)
        {
            // Handles the update response type in the same way as the add overload. An absent or
            // empty failures list leaves every slot in place.
            if (ResHeader.failures != null && ResHeader.failures.Count > 0)
            {
                Log.Error("更新计算机皇冠通用词失败:" + MyJson.SerializeObject(ResHeader.failures));
                for (var i = 0; i < ResHeader.failures.Count; i++)
                {
                    // Same bracket parsing as the add overload: the digits inside the first [...]
                    // of position select the slot.
                    var index = Convert.ToInt32(ResHeader.failures[i].position.Split('[')[1].Split(']')[0]);
                    // A slot already cleared by an earlier failure entry is skipped.
                    if (_commonkeys[index] != null)
                    {
                        args.Failedlist.Add(new MUploadFailedResult
                        {
                            itemName = _commonkeys[index].SubchainList[0].Name,
                            itemUUID = _commonkeys[index].UUID.ToString(),
                            itemResult = "校验不通过",
                            itemReason = ResHeader.failures[i].message,
                            cpcType = "计算机皇冠通用词",
                            itemCode = ResHeader.failures[i].code
                        }
                            );
                        // Clearing the slot excludes the item from SuccessCount and from the store
                        // write in Update.
                        _commonkeys[index] = null;
                    }
                }
            }
        }

        /// <summary>
        ///     删除
        /// </summary>
        public void Delete()
        {
            // Delete sends server-side Ids, not UUIDs. The Id order matches _commonkeys, so
            // failure positions index straight into it.
            var idlist = _commonkeys.Select(r => r.Id).ToList();
            var ucca = new UploadCompleteEventArgs();
            var faiedIndex = new SortedSet<int>();
            try
            {
                Log.Info("删除计算机皇冠通用词：开始删除");
                // One batch delete call. It is classified with the same system-failure and
                // below-30 checks as Add and Update.
                var ResHeader = _commonkeysAPI.DeleteIdea(AuthHeader, idlist.ToArray(),
                    DeviceType.PC_DEVICE);
                Log.Info("删除计算机皇冠通用词：完成删除");
                if (ResHeader.IsSystemFailure)
                {
                    Log.Error("删除计算机皇冠通用词:" + ResHeader.desc);
                    for (int i = 0; i < _commonkeys.Count; i++)
                    {
                        ucca.Failedlist.Add(new MUploadFailedResult
                        {
                            itemName = _commonkeys[i].Name,
                            itemUUID = _commonkeys[i].UUID.ToString(),
                            itemResult = "网络或系统错误",
                            itemReason = ResHeader.desc,
                            cpcType = "计算机皇冠通用词",
                            itemCode = ResHeader.status
                        });
                    }
                    ucca.CpcType = "计算机皇冠通用词";
                    ucca.FailedCount = _commonkeys.Count;
                    ucca.SuccessCount = 0;
                    ucca.TotalCount = ucca.FailedCount + ucca.SuccessCount;
                    OnCompleted(this, ucca);
                    return;
                }
                // A first failure code below 30 rejects the whole batch.
                if (ResHeader.IsBizFailure && Convert.ToInt32(ResHeader.failures[0].code) < 30)
                {
                    Log.Error("删除计算机皇冠通用词失败:" + MyJson.SerializeObject(ResHeader.failures));
                    for (var i = 0; i < _commonkeys.Count; i++)
                    {
                        ucca.Failedlist.Add(new MUploadFailedResult
                        {
                            itemName = "",
                            itemUUID = _commonkeys[i].UUID.ToString(),
                            itemResult = "校验不通过",
                            itemReason = ResHeader.failures[0].message,
                            cpcType = "计算机皇冠通用词",
                            itemCode = ResHeader.failures[0].code
                        }
                            );
                    }
                    ucca.CpcType = "计算机皇冠通用词";
                    ucca.FailedCount = _commonkeys.Count;
                    ucca.SuccessCount = 0;
                    ucca.TotalCount = ucca.FailedCount + ucca.SuccessCount;
                    OnCompleted(this, ucca);
                    return;
                }
                // Failures that did not reject the whole batch are mapped back to individual
                // slots.
                if (ResHeader.failures != null && ResHeader.failures.Count > 0)
                {
                    Log.Error("删除计算机皇冠通用词失败:" + MyJson.SerializeObject(ResHeader.failures));
                    // Nulls the failed slots so that only confirmed deletions survive the
                    // compaction below.
                    AddMUploadFailedResult(ucca, ResHeader);
                }
                // The items left are the ones the server did not report as failed.
                _commonkeys = _commonkeys.FindAll(r => (r != null)).ToList();
                ucca.CpcType = "计算机皇冠通用词";
                ucca.FailedCount = ucca.Failedlist.Count;
                ucca.SuccessCount = _commonkeys.Count;
                ucca.DeleteCount = _commonkeys.Count;
                ucca.TotalCount = ucca.FailedCount + ucca.SuccessCount;

                // Deletes locally by UUID, and only the items that survived compaction. Failed
                // deletions stay in the local store.
                IoC.Get<ICrownCommonKeyPcBusiness>().DeleteByUUIDs(DbKey, _commonkeys.Select(r => r.UUID.ToString()));
                OnCompleted(this, ucca);
            }
            catch (System.Net.WebException ex)
            {
                // On a network error nothing is removed locally, and every item is reported failed
                // with code -1.
                Log.Error("删除计算机皇冠通用词失败:" + ex.ToString());
                for (var i = 0; i < _commonkeys.Count; i++)
                {
                    ucca.Failedlist.Add(new MUploadFailedResult
                    {
                        itemName = "",
                        itemUUID = _commonkeys[i].UUID.ToString(),
                        itemResult = "校验不通过",
                        itemReason = "网络异常",
                        cpcType = "计算机皇冠通用词",
                        itemCode = -1
                    }
                        );
                }
                ucca.CpcType = "计算机皇冠通用词";
                ucca.FailedCount = _commonkeys.Count;
                ucca.SuccessCount = 0;
                ucca.TotalCount = ucca.FailedCount + ucca.SuccessCount;
                OnCompleted(this, ucca);
            }

            catch (Exception ex)
            {
                // Local data is untouched and only OnRunTimeFailed is raised.
                Log.Error("删除计算机皇冠通用词异常", ex);
                OnRunTimeFailed(this, new RuntimeFailedEventArgs
                {
                    CpcType = "计算机皇冠通用词",
                    ErrMessage = ex.Message.ToString()
                });
            }
        }

        /// <summary>
        /// Unlike the two AddFailedList overloads, this one has no null or empty check of its own.
        /// Delete calls it only after checking that failures has entries.
        /// </summary>
        private void AddMUploadFailedResult(UploadCompleteEventArgs args, Response<DeleteCrownCommonKeyResponse> ResHeader)
        {
            for (var i = 0; i < ResHeader.failures.Count; i++)
            {
                // Extracts the slot index from the text inside the first [...] of position, as in
                // the other failure handlers.
                var index = Convert.ToInt32(ResHeader.failures[i].position.Split('[')[1].Split(']')[0]);
                if (_commonkeys[index] != null)
                {
                    args.Failedlist.Add(new MUploadFailedResult
                    {
                        itemName = _commonkeys[index].SubchainList[0].Name,
                        itemUUID = _commonkeys[index].UUID.ToString(),
                        itemResult = "校验不通过",
                        itemReason = ResHeader.failures[i].message,
                        cpcType = "计算机皇冠通用词",
                        itemCode = ResHeader.failures[i].code
                    }
                        );
                    // The cleared slot keeps this item out of the local delete by UUID.
                    _commonkeys[index] = null;
                }
            }
        }

        /// <summary>
        /// Being static, this single lock object is shared by every instance of the class.
        /// </summary>
        private static object updatedatalock = new object();
    }
}
