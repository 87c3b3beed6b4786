/*
 * Sends a batch of PC super crown keywords to the remote API as an add, an update or a delete,
 * writes the accepted results back to the local database, and raises OnCompleted with pass and
 * fail counts. Each operation sorts the response into cases. A system failure or a whole-batch
 * validation failure marks every keyword failed. Per-position failures null out only the keywords
 * named, and the rest count as successes. A WebException also fails the whole batch through
 * OnCompleted, while any other exception raises OnRunTimeFailed instead.
 */
using Caliburn.Micro;
using Melrorix.Core;
using Melrorix.Framework;
using RENNOTIA.API.Melrorix.Interfaces;
using RENNOTIA.API.Melrorix.Request.SuperCrownKey;
using RENNOTIA.Bll;
using RENNOTIA.Bll.Interfaces;
using RENNOTIA.Common;
using RENNOTIA.Model;
using RENNOTIA.Model.Entity;
using RENNOTIA.Model.MelrorixEnum;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;

namespace Melrorix.StartUp.Core.Transfer.Upload
{
    public class SuperCrownkeywordUploader : BaseUploader, IUploader
    {
        /// <summary>
        /// Public and rewritten in place: once a call reaches its success stage, the list holds
        /// only the keywords the server accepted.
        /// </summary>
        public List<SuperCrownkeyword> _superCrownkeywords;
        /// <summary>
        /// Resolved through IoC when the instance is built, so the same API object serves every
        /// call on this uploader.
        /// </summary>
        private ISuperCrownKeyAPI _supercrownkeywordAPI = IoC.Get<ISuperCrownKeyAPI>();
        public SuperCrownkeywordUploader(MAccountState accountState, List<SuperCrownkeyword> superCrownkeywords, bool isFirst)
            : base(accountState)
        {
            _superCrownkeywords = superCrownkeywords;
        }
        /// <summary>
        /// Converts the keywords to API types and adds them all in one request. On success it
        /// copies each returned cpcId and status back onto the matching keyword and then saves the
        /// keywords locally. Each path ends by raising OnCompleted or, for unexpected exceptions,
        /// OnRunTimeFailed.
        /// </summary>
        public void Add()
        {
            //数据
            var cpcSuperCrownKeyTypes = _superCrownkeywords.ModelSuperCrownkeywordToCpcSuperCrownkeywordType().ToArray();

            var args = new UploadCompleteEventArgs();
            //添加
            try
            {
                Log.Info("添加计算机超级皇冠关键词：开始添加");
                var resHeader = _supercrownkeywordAPI.AddSuperCrownKeywords(AuthHeader, cpcSuperCrownKeyTypes, 1);
                Log.Info("添加计算机超级皇冠关键词：完成添加");
                //NetworkException
                if (resHeader.IsSystemFailure)
                {
                    Log.Error("添加计算机超级皇冠关键词:" + resHeader.desc);
                    for (int i = 0; i < _superCrownkeywords.Count; i++)
                    {
                        args.Failedlist.Add(
                            new MUploadFailedResult()
                            {
                                itemName = _superCrownkeywords[i].Name,
                                itemUUID = _superCrownkeywords[i].UUID.ToString(),
                                itemResult = "网络或系统错误",
                                itemReason = resHeader.desc,
                                cpcType = "计算机超级皇冠关键词",
                                itemCode = resHeader.status
                            });
                    }
                    args.CpcType = "计算机超级皇冠关键词";
                    args.FailedCount = _superCrownkeywords.Count;
                    args.SuccessCount = 0;
                    args.TotalCount = args.FailedCount + args.SuccessCount;
                    this.OnCompleted(this, args);
                    return;
                }//业务错误 校验失败
                else if (resHeader.IsBizFailure && Convert.ToInt32(resHeader.failures[0].code) < 30)
                {
                    Log.Error("添加计算机超级皇冠关键词失败:" + resHeader.failures.SerializeObject());
                    for (int i = 0; i < _superCrownkeywords.Count; i++)
                    {
                        args.Failedlist.Add(
                            new MUploadFailedResult()
                            {
                                itemName = _superCrownkeywords[i].Cpc,
                                itemUUID = _superCrownkeywords[i].Keyworduuid.ToString(),
                                itemResult = "校验不通过",
                                itemReason = resHeader.failures[0].message,
                                cpcType = "计算机超级皇冠关键词",
                                itemCode = resHeader.failures[0].code
                            });
                    }
                    args.CpcType = "计算机超级皇冠关键词";
                    args.FailedCount = _superCrownkeywords.Count;
                    args.SuccessCount = 0;
                    args.TotalCount = args.FailedCount + args.SuccessCount;
                    this.OnCompleted(this, args);
                    return;
                }//业务错误 校验成功
                else if (resHeader.failures != null && resHeader.failures.Count > 0)
                {
                    Log.Error("添加计算机超级皇冠关键词失败:" + resHeader.failures.SerializeObject());
                    for (int i = 0; i < resHeader.failures.Count; i++)
                    {
                        // Takes the text between the first '[' and the next ']' of the position.
                        // For a position such as items[3].name, Split('[')[1] gives "3].name" and
                        // Split(']')[0] gives "3", which is slot 3 of the list as sent.
                        var index = Convert.ToInt32(resHeader.failures[i].position.Split('[')[1].Split(']')[0]);
                        if (_superCrownkeywords[index] != null)
                        {
                            args.Failedlist.Add(
                                new MUploadFailedResult()
                                {
                                    itemName = _superCrownkeywords[index].Cpc,
                                    itemUUID = _superCrownkeywords[index].Keyworduuid.ToString(),
                                    itemResult = "校验不通过",
                                    itemReason = resHeader.failures[i].message,
                                    cpcType = "计算机超级皇冠关键词",
                                    itemCode = resHeader.failures[i].code
                                });
                            _superCrownkeywords[index] = null;
                        }
                    }
                }//成功
                // Reached on full success or after per-item failures; the returned API types
                // replace the ones sent, so their ids and statuses can be copied back.
                cpcSuperCrownKeyTypes = resHeader.data.cpcSuperCrownKeyTypes;
                // Compacts the list so that index i now means the i-th accepted keyword, which is
                // the order the copy loop below depends on.
                _superCrownkeywords = _superCrownkeywords.FindAll(r => r != null).ToList<SuperCrownkeyword>();
                args.CpcType = "计算机超级皇冠关键词";
                // FailedCount counts distinct items, so duplicate positions count once.
                args.FailedCount = args.Failedlist.Count;
                args.SuccessCount = _superCrownkeywords.Count;
                args.AddCount = _superCrownkeywords.Count;
                args.TotalCount = args.FailedCount + args.SuccessCount;
                // Pairs returned entry i with accepted keyword i by position. For example, if four
                // keywords were sent and slot 1 failed, returned entries 0, 1 and 2 are written to
                // what were keywords 0, 2 and 3.
                if (cpcSuperCrownKeyTypes != null && _superCrownkeywords.Any())
                {
                    for (int i = 0; i < cpcSuperCrownKeyTypes.Length; i++)
                    {
                        _superCrownkeywords[i].KeywordId = cpcSuperCrownKeyTypes[i].cpcId;
                        _superCrownkeywords[i].Status = (StatusAll)cpcSuperCrownKeyTypes[i].status;
                    }
                    // Saves the new ids and statuses of the accepted keywords to the local
                    // database under the PC device type.
                    MyUploadService.UpdateSuperCrownKeywordUploader(this.DbKey, _superCrownkeywords, DeviceType.PC);
                }
                this.OnCompleted(this, args);
            }
            catch (WebException ex)
            {
                // The request did not complete, so every keyword in the list is reported failed
                // with code -1 and nothing is saved.
                Log.Error("添加计算机超级皇冠关键词失败:" + ex.ToString());
                for (int i = 0; i < _superCrownkeywords.Count; i++)
                {
                    args.Failedlist.Add(
                        new MUploadFailedResult()
                        {
                            itemName = _superCrownkeywords[i].Cpc,
                            itemUUID = _superCrownkeywords[i].Keyworduuid.ToString(),
                            itemResult = "校验不通过",
                            itemReason = "网络异常",
                            cpcType = "计算机超级皇冠关键词",
                            itemCode = -1
                        });
                }
                args.CpcType = "计算机超级皇冠关键词";
                args.FailedCount = _superCrownkeywords.Count;
                args.SuccessCount = 0;
                args.TotalCount = args.FailedCount + args.SuccessCount;
                this.OnCompleted(this, args);
            }
            catch (Exception ex)
            {
                // Any other exception produces no per-item results or counts; only a
                // runtime-failure event carrying the message is raised.
                Log.Error("添加计算机超级皇冠关键词异常", ex);
                this.OnRunTimeFailed(this, new RENNOTIA.Model.RuntimeFailedEventArgs()
                {
                    CpcType = "计算机超级皇冠关键词",
                    ErrMessage = ex.Message.ToString()
                });
            }
        }
        /// <summary>
        /// Same flow as Add, but against the update endpoint. On success only each status is copied
        /// back, KeywordId is left unchanged, and UpdateCount is set in place of AddCount.
        /// </summary>
        public void Update()
        {


            //数据
            var args = new UploadCompleteEventArgs();
            var cpcSuperCrownKeyTypes = _superCrownkeywords.ModelSuperCrownkeywordToCpcSuperCrownkeywordType().ToArray();

            try
            {
                //更新
                Log.Info("更新计算机超级皇冠关键词：开始更新");
                var resHeader = _supercrownkeywordAPI.UpdateSuperCrownKeywords(AuthHeader, cpcSuperCrownKeyTypes, 1);
                Log.Info("更新计算机超级皇冠关键词：完成更新");
                //NetworkException
                if (resHeader.IsSystemFailure)
                {
                    Log.Error("更新计算机超级皇冠关键词:" + resHeader.desc);
                    for (int i = 0; i < _superCrownkeywords.Count; i++)
                    {
                        args.Failedlist.Add(
                            new MUploadFailedResult()
                            {
                                itemName = _superCrownkeywords[i].Name,
                                itemUUID = _superCrownkeywords[i].UUID.ToString(),
                                itemResult = "网络或系统错误",
                                itemReason = resHeader.desc,
                                cpcType = "计算机超级皇冠关键词",
                                itemCode = resHeader.status
                            });
                    }
                    args.CpcType = "计算机超级皇冠关键词";
                    args.FailedCount = _superCrownkeywords.Count;
                    args.SuccessCount = 0;
                    args.TotalCount = args.FailedCount + args.SuccessCount;
                    this.OnCompleted(this, args);
                    return;
                }//业务错误 校验失败
                else if (resHeader.IsBizFailure && Convert.ToInt32(resHeader.failures[0].code) < 30)
                {
                    Log.Error("更新计算机超级皇冠关键词失败:" + resHeader.failures.SerializeObject());
                    for (int i = 0; i < _superCrownkeywords.Count; i++)
                    {
                        args.Failedlist.Add(
                            new MUploadFailedResult()
                            {
                                itemName = _superCrownkeywords[i].Cpc,
                                itemUUID = _superCrownkeywords[i].Keyworduuid.ToString(),
                                itemResult = "校验不通过",
                                itemReason = resHeader.failures[0].message,
                                cpcType = "计算机超级皇冠关键词",
                                itemCode = resHeader.failures[0].code
                            });
                    }
                    args.CpcType = "计算机超级皇冠关键词";
                    args.FailedCount = _superCrownkeywords.Count;
                    args.SuccessCount = 0;
                    args.TotalCount = args.FailedCount + args.SuccessCount;
                    this.OnCompleted(this, args);
                    return;
                }//业务错误 校验成功
                else if (resHeader.failures != null && resHeader.failures.Count > 0)
                {
                    Log.Error("更新计算机超级皇冠关键词失败:" + resHeader.failures.SerializeObject());
                    for (int i = 0; i < resHeader.failures.Count; i++)
                    {
                        // Reads the slot index from the bracketed part of the position, the same
                        // way Add does.
                        var index = Convert.ToInt32(resHeader.failures[i].position.Split('[')[1].Split(']')[0]);
                        if (_superCrownkeywords[index] != null)
                        {
                            args.Failedlist.Add(
                                new MUploadFailedResult()
                                {
                                    itemName = _superCrownkeywords[index].Cpc,
                                    itemUUID = _superCrownkeywords[index].Keyworduuid.ToString(),
                                    itemResult = "校验不通过",
                                    itemReason = resHeader.failures[i].message,
                                    cpcType = "计算机超级皇冠关键词",
                                    itemCode = resHeader.failures[i].code
                                });
                            _superCrownkeywords[index] = null;
                        }
                    }
                }
                //成功
                cpcSuperCrownKeyTypes = resHeader.data.cpcSuperCrownKeyTypes;
                _superCrownkeywords = _superCrownkeywords.FindAll(r => r != null).ToList<SuperCrownkeyword>();
                args.CpcType = "计算机超级皇冠关键词";
                // Each keyword sent is either reported once in Failedlist or kept in the list, so
                // FailedCount plus SuccessCount equals the batch size; for example, 10 sent with 2
                // rejected gives 2 + 8 = 10.
                args.FailedCount = args.Failedlist.Count;
                args.SuccessCount = _superCrownkeywords.Count;
                args.UpdateCount = _superCrownkeywords.Count;
                args.TotalCount = args.FailedCount + args.SuccessCount;
                if (cpcSuperCrownKeyTypes != null && _superCrownkeywords.Any())
                {
                    for (int i = 0; i < cpcSuperCrownKeyTypes.Length; i++)
                    {
                        // Uses the same index pairing as Add: returned entry i goes to the i-th
                        // keyword left after compaction.
                        _superCrownkeywords[i].Status = (StatusAll)cpcSuperCrownKeyTypes[i].status;
                    }
                    MyUploadService.UpdateSuperCrownKeywordUploader(this.DbKey, _superCrownkeywords, DeviceType.PC);
                }
                this.OnCompleted(this, args);
            }
            catch (WebException ex)
            {
                Log.Error("更新计算机超级皇冠关键词失败:" + ex.ToString());
                for (int i = 0; i < _superCrownkeywords.Count; i++)
                {
                    args.Failedlist.Add(
                        new MUploadFailedResult()
                        {
                            itemName = _superCrownkeywords[i].Cpc,
                            itemUUID = _superCrownkeywords[i].Keyworduuid.ToString(),
                            itemResult = "校验不通过",
                            itemReason = "网络异常",
                            cpcType = "计算机超级皇冠关键词",
                            itemCode = -1
                        });
                }
                args.CpcType = "计算机超级皇冠关键词";
                args.FailedCount = _superCrownkeywords.Count;
                args.SuccessCount = 0;
                args.TotalCount = args.FailedCount + args.SuccessCount;
                this.OnCompleted(this, args);
            }
            catch (Exception ex)
            {
                Log.Error("更新计算机超级皇冠关键词异常", ex);
                this.OnRunTimeFailed(this, new RENNOTIA.Model.RuntimeFailedEventArgs()
                {
                    CpcType = "计算机超级皇冠关键词",
                    ErrMessage = ex.Message.ToString()
                });
            }
        }
        /// <summary>
        /// Deletes on the server by KeywordId, then removes the accepted keywords from the local
        /// table by Keyworduuid. No returned data is copied back.
        /// </summary>
        public void Delete()
        {
            var args = new UploadCompleteEventArgs();
            //数据
            var cpcIds = _superCrownkeywords.Select(r => r.KeywordId).ToList<long>();

            try
            {
                Log.Info("删除计算机超级皇冠关键词：开始删除");
                var res = _supercrownkeywordAPI.DeleteSuperCrownKeywords(AuthHeader, cpcIds.ToArray(),1);
                Log.Info("删除计算机超级皇冠关键词：完成删除");
                if (res.IsSystemFailure)
                {
                    Log.Error("删除计算机超级皇冠关键词:" + res.desc);
                    for (int i = 0; i < _superCrownkeywords.Count; i++)
                    {
                        args.Failedlist.Add(new MUploadFailedResult
                        {
                            itemName = _superCrownkeywords[i].Name,
                            itemUUID = _superCrownkeywords[i].UUID.ToString(),
                            itemResult = "网络或系统错误",
                            itemReason = res.desc,
                            cpcType = "计算机超级皇冠关键词",
                            itemCode = res.status
                        });
                    }
                    args.CpcType = "计算机超级皇冠关键词";
                    args.FailedCount = _superCrownkeywords.Count;
                    args.SuccessCount = 0;
                    args.TotalCount = args.FailedCount + args.SuccessCount;
                    this.OnCompleted(this, args);
                    return;
                }
                //业务错误 校验失败
                if (res.IsBizFailure && Convert.ToInt32(res.failures[0].code) < 30)
                {
                    Log.Error("删除计算机超级皇冠关键词失败:" + res.failures.SerializeObject());
                    for (int i = 0; i < _superCrownkeywords.Count; i++)
                    {
                        args.Failedlist.Add(
                            new MUploadFailedResult()
                            {
                                itemName = _superCrownkeywords[i].Cpc,
                                itemUUID = _superCrownkeywords[i].Keyworduuid.ToString(),
                                itemResult = "校验不通过",
                                itemReason = res.failures[0].message,
                                cpcType = "计算机超级皇冠关键词",
                                itemCode = res.failures[0].code
                            });
                    }
                    args.CpcType = "计算机超级皇冠关键词";
                    args.FailedCount = _superCrownkeywords.Count;
                    args.SuccessCount = 0;
                    args.TotalCount = args.FailedCount + args.SuccessCount;
                    this.OnCompleted(this, args);
                    return;
                }//业务错误 校验成功
                else if (res.failures != null && res.failures.Count > 0)
                {
                    Log.Error("删除计算机超级皇冠关键词失败:" + res.failures.SerializeObject());
                    // AddFailedList nulls the failed slots, so those keywords are left out of the
                    // local delete below.
                    AddFailedList(args, res);
                }
                _superCrownkeywords = _superCrownkeywords.FindAll(r => r != null).ToList<SuperCrownkeyword>();
                args.CpcType = "计算机超级皇冠关键词";
                args.FailedCount = args.Failedlist.Count;
                args.SuccessCount = _superCrownkeywords.Count;
                args.DeleteCount = _superCrownkeywords.Count;
                args.TotalCount = args.FailedCount + args.SuccessCount;
                // Only keywords the server accepted are removed locally; keywords that failed are
                // not touched by this call.
                IoC.Get<ISuperCrownkeywordPcBusiness>().DeleteByUUIDs(DbKey, _superCrownkeywords.Select(r => r.Keyworduuid));
                this.OnCompleted(this, args);
            }
            catch (WebException ex)
            {
                Log.Error("删除计算机超级皇冠关键词失败:" + ex.ToString());
                for (int i = 0; i < _superCrownkeywords.Count; i++)
                {
                    args.Failedlist.Add(
                        new MUploadFailedResult()
                        {
                            itemName = _superCrownkeywords[i].Cpc,
                            itemUUID = _superCrownkeywords[i].Keyworduuid.ToString(),
                            itemResult = "校验不通过",
                            itemReason = "网络异常",
                            cpcType = "计算机超级皇冠关键词",
                            itemCode = -1
                        });
                }
                args.CpcType = "计算机超级皇冠关键词";
                args.FailedCount = _superCrownkeywords.Count;
                args.SuccessCount = 0;
                args.TotalCount = args.FailedCount + args.SuccessCount;
                this.OnCompleted(this, args);
            }
            catch (Exception ex)
            {
                Log.Error("删除计算机超级皇冠关键词异常", ex);
                this.OnRunTimeFailed(this, new RENNOTIA.Model.RuntimeFailedEventArgs()
                {
                    CpcType = "计算机超级皇冠关键词",
                    ErrMessage = ex.Message.ToString()
                });
            }
        }
        /// <summary>
        /// Per-position handler for the Delete response. It reads each failure's slot index as Add
        /// does, reports a slot once and nulls it, so the FindAll in Delete drops it.
        /// </summary>
        private void AddFailedList(UploadCompleteEventArgs args, Melrorix.Framework.Response<DeleteSuperCrownKeyResponse> ResHeader)
        {
            for (int i = 0; i < ResHeader.failures.Count; i++)
            {
                var index = Convert.ToInt32(ResHeader.failures[i].position.Split('[')[1].Split(']')[0]);
                if (_superCrownkeywords[index] != null)
                {
                    args.Failedlist.Add(
                        new MUploadFailedResult()
                        {
                            itemName = _superCrownkeywords[index].Cpc,
                            itemUUID = _superCrownkeywords[index].Keyworduuid.ToString(),
                            itemResult = "校验不通过",
                            itemReason = ResHeader.failures[i].message,
                            cpcType = "计算机超级皇冠关键词",
                            itemCode = ResHeader.failures[i].code
                        });
                    _superCrownkeywords[index] = null;
                }
            }
        }

        /// <summary>
        /// Raised once per operation with its counts; a handler should be attached before Add,
        /// Update or Delete is called.
        /// </summary>
        public event EventHandler<UploadCompleteEventArgs> OnCompleted;
        /// <summary>
        /// Raised in place of OnCompleted when an unexpected exception escapes; it carries only the
        /// CpcType and the exception message.
        /// </summary>
        public event EventHandler<RuntimeFailedEventArgs> OnRunTimeFailed;

        private static object updatedatalock = new object();
    }
}
