/*
 * Uploads a batch of mobile super crown keywords to a remote service as an add, an update or a
 * delete, and reports the outcome through two events. Each operation sends the list to the service
 * with the login header and the mobile device type, then reads the response header. A failed
 * header whose first failure code is below 30 fails the whole batch; otherwise per-item failures
 * are found by their position index and dropped from the list, and the rest count as successes.
 * The survivors are then written to, or removed from, the local store under the DBKey built in the
 * constructor, and OnCompleted is raised. A WebException marks every item failed and still raises
 * OnCompleted, while any other exception raises OnRunTimeFailed instead; each operation also
 * leaves _superCrownkeywords holding only its survivors, so a later call on the same instance
 * works on that reduced list.
 */
using RENNOTIA.API.Melrorix;
using RENNOTIA.API.Melrorix.Servers;
using RENNOTIA.API.Melrorix.SuperCrownKeyService;
using RENNOTIA.Bll;
using RENNOTIA.Common;
using RENNOTIA.Model;
using RENNOTIA.Model.MelrorixEnum;
using RENNOTIA.Log;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Melrorix.Windows.MyClass.Upload_Logic.Uploader
{
    /// <summary>
    /// Holds one batch for its whole life: the constructor captures the items, the login header and
    /// the store key, and Add, Update or Delete act on that batch.
    /// </summary>
    public class MobileSuperCrownkeywordUploader : IUploader
    {
        #region EventHandler
        /// <summary>
        /// Raised on a result, including partial failure and network errors; it is invoked without
        /// a null check, so a subscriber must be attached before any operation runs.
        /// </summary>
        public event EventHandler<UploadCompleteEventArgs> OnCompleted;
        /// <summary>
        /// Raised only for exceptions other than WebException thrown inside the try blocks; as with
        /// OnCompleted, it is invoked directly and needs a subscriber.
        /// </summary>
        public event EventHandler<RuntimeFailedEventArgs> OnRunTimeFailed;
        
        #endregion

        #region 实例变量
        /// <summary>
        /// Replaced by a compacted copy after each call, so it ends up holding only the items the
        /// service accepted.
        /// </summary>
        public List<MSuperCrownkeyword> _superCrownkeywords;        //物料列表
        ServiceSuperCrownKeywords _supercrownkeywordService;      //SuperCrownkeyword服务
        MyAuthHeader _authHeader;                             //登录信息
        /// <summary>
        /// Shared by the three operations and overwritten by each service call; only the latest
        /// response is kept.
        /// </summary>
        MyResHeader _resHeader = null;                        //响应头
        /// <summary>
        /// Targets the mobile store of the current account; Add and Update write through it and
        /// Delete removes through it.
        /// </summary>
        DBKey aDbkey = null;
        #endregion

        #region 构造函数
        /// <summary>
        /// 添加移动关键词构造函数
        /// </summary>
        /// <param name="superCrownkeywords">关键词物料</param>
        public MobileSuperCrownkeywordUploader(List<MSuperCrownkeyword> superCrownkeywords)
        {

            this._superCrownkeywords = superCrownkeywords;

            // Built from the current user's login data once, so every call on this instance uses
            // the same credentials.
            this._authHeader = new MyAuthHeader(BUser.LoginUserDicsGet(BUser.CurrentUser));
            this._supercrownkeywordService = new ServiceSuperCrownKeywords();
            // The key is the account id of the user current at construction, not at call time.
            aDbkey = new DBKey { Type = DBType.mobile, Key = BUser.CurrentUser.AccountID.ToString() };

        }
        #endregion

        /// <summary>
        /// 添加操作
        /// </summary>
        public void Add()
        {
            // Collects failures and counts; one instance per call, so results never mix between
            // calls.
            UploadCompleteEventArgs eveArgs = new UploadCompleteEventArgs();
            
            // The conversion runs before the try, so an exception here reaches the caller directly
            // and does not raise OnRunTimeFailed.
            SuperCrownKeyService.CpcSuperCrownKeyType[] cpcrownkeywords = MyModelConvert.ModelSuperCrownkeywordToCpcSuperCrownkeywordType(this._superCrownkeywords).ToArray();
            try
            {
                #region 执行上传请求

                MyLog.APIMelrorix.Print.Info("添加移动超级皇冠关键词：开始添加");
                // The array is passed by ref, and the write-back further down reads cpcId and
                // status from it after the call.
                _resHeader = _supercrownkeywordService.AddSuperCrownKeywords(this._authHeader, ref cpcrownkeywords, (int)DeviceType.mobile);
                MyLog.APIMelrorix.Print.Info("添加移动超级皇冠关键词：完成添加");

                #endregion

                #region 解析上传结果

                // Whole-batch rejection: when the header reports failure and the first failure
                // code parses below 30, every item is reported with that first failure's message
                // and code. Convert.ToInt32 throws on a non-numeric code, which ends in
                // OnRunTimeFailed.
                if (_resHeader.IsFail && Convert.ToInt32(_resHeader.failures[0].code) < 30)
                {
                    MyLog.APIMelrorix.Print.Error("添加移动超级皇冠关键词失败:" + MyJson.SerializeObject(_resHeader.failures));
                    for (int i = 0; i < this._superCrownkeywords.Count; i++)
                    {
                        eveArgs.Failedlist.Add(new MUploadFailedResult
                        {
                            itemName = this._superCrownkeywords[i].Cpc, //关键词

                            itemUUID = this._superCrownkeywords[i].Keyworduuid.ToString(),

                            itemResult = "校验不通过",

                            itemReason = _resHeader.failures[0].message,

                            cpcType = "移动超级皇冠关键词",

                            itemCode = _resHeader.failures[0].code,
                        });
                    }

                    eveArgs.CpcType = "移动超级皇冠关键词";
                    eveArgs.FailedCount = this._superCrownkeywords.Count;
                    eveArgs.SuccessCount = 0;
                    // With three items this gives FailedCount 3, SuccessCount 0, TotalCount 3.
                    eveArgs.TotalCount = eveArgs.FailedCount + eveArgs.SuccessCount;

                    OnCompleted(this, eveArgs);
                    // Returns before the store update, so a rejected batch leaves the local
                    // records untouched.
                    return;
                }

                // Per-item failures; this branch also runs when the header is not marked failed or
                // its first code is 30 or more.
                if (_resHeader.failures != null && _resHeader.failures.Count > 0)
                {
                    MyLog.APIMelrorix.Print.Error("添加移动超级皇冠关键词失败:" + MyJson.SerializeObject(_resHeader.failures));

                    for (int i = 0; i < _resHeader.failures.Count; i++)
                    {
                        // The position carries the item index in brackets: for a value such as
                        // "x[3]", splitting on '[' gives "3]", then splitting on ']' gives "3", so
                        // index is 3. A position without '[' throws and the call ends in
                        // OnRunTimeFailed.
                        string positionStr = _resHeader.failures[i].position.Split('[')[1];
                        int index = Convert.ToInt32(positionStr.Split(']')[0]);
                        // Clearing the slot below makes this check skip later failures for the
                        // same index, so each item is reported once and its first failure message
                        // wins.
                        if (this._superCrownkeywords[index] != null)
                        {
                            eveArgs.Failedlist.Add(new MUploadFailedResult
                            {
                                itemName = this._superCrownkeywords[index].Cpc,         //关键词

                                itemUUID = this._superCrownkeywords[index].Keyworduuid.ToString(),

                                itemResult = "校验不通过",

                                itemReason = _resHeader.failures[i].message,

                                cpcType = "移动超级皇冠关键词",

                                itemCode = _resHeader.failures[i].code,
                            });

                            // Nulled rather than removed, so the indexes of the remaining failures
                            // still line up with the original list.
                            this._superCrownkeywords[index] = null;
                        }
                    }
                }

                // Compacts the list to the items that had no failure; these are the successes
                // counted below and saved to the store.
                this._superCrownkeywords = this._superCrownkeywords.FindAll(r => r != null).ToList();

                eveArgs.CpcType = "移动超级皇冠关键词";
                // FailedCount counts failed items: an item with two failures has one row in
                // Failedlist and counts once.
                eveArgs.FailedCount = eveArgs.Failedlist.Count;
                // For 5 items where failures point at indexes 1 and 3, Failedlist has 2 rows, 3
                // items survive, and TotalCount is 5.
                eveArgs.SuccessCount = this._superCrownkeywords.Count;
                eveArgs.TotalCount = eveArgs.FailedCount + eveArgs.SuccessCount;

                //回写cpc_keyword_id
                if (cpcrownkeywords != null)
                {
                    for (int i = 0; i < cpcrownkeywords.Length; i++)
                    {
                        // Copies the service-assigned id onto the local item, which Delete later
                        // relies on since it sends KeywordId values.
                        this._superCrownkeywords[i].KeywordId = cpcrownkeywords[i].cpcId;

                        // The service status number is cast straight to StatusAll, so both must
                        // use the same numbering.
                        this._superCrownkeywords[i].Status = (StatusAll)cpcrownkeywords[i].status;
                    }                    
                }

                //添加成功后，更新DB记录ID
                MyUploadService.UpdateSuperCrownKeywordUploader(aDbkey, this._superCrownkeywords, DeviceType.mobile);

                // Raised only after the store update; if that update throws, the call ends in the
                // catch blocks instead.
                OnCompleted(this, eveArgs);

                #endregion
            }
            catch (System.Net.WebException we)
            {
                // Network failure: no per-item result can be known, so the whole current list is
                // reported as failed with code -1.
                MyLog.APIMelrorix.Print.Error("添加移动超级皇冠关键词失败:" + we.ToString());

                for (int i = 0; i < this._superCrownkeywords.Count; i++)
                {
                    eveArgs.Failedlist.Add(new MUploadFailedResult
                    {
                        itemName = this._superCrownkeywords[i].Cpc, //关键词

                        itemUUID = this._superCrownkeywords[i].Keyworduuid.ToString(),

                        itemResult = "校验不通过",

                        itemReason = "网络异常",

                        cpcType = "移动超级皇冠关键词",

                        itemCode = -1,
                    });
                }

                eveArgs.CpcType = "移动超级皇冠关键词";
                eveArgs.FailedCount = this._superCrownkeywords.Count;
                eveArgs.SuccessCount = 0;
                eveArgs.TotalCount = eveArgs.FailedCount + eveArgs.SuccessCount;

                // Raised even on network failure, so callers see a completed result with zero
                // successes rather than a runtime failure.
                OnCompleted(this, eveArgs);

            }
            catch (Exception e)
            {
                MyLog.APIMelrorix.Print.Error("添加移动超级皇冠关键词异常", e);

                // Only the message is passed on; the full exception goes to the log above.
                OnRunTimeFailed(this, new RuntimeFailedEventArgs { CpcType = "移动超级皇冠关键词", ErrMessage = e.Message.ToString() });
            }
        }

        /// <summary>
        /// 更新移动关键词列表
        /// </summary>
        public void Update()
        {
            // As in Add, the conversion runs outside the try, so its exceptions are not turned
            // into OnRunTimeFailed.
            SuperCrownKeyService.CpcSuperCrownKeyType[] cpcSuperCrownkeywords = MyModelConvert.ModelSuperCrownkeywordToCpcSuperCrownkeywordType(this._superCrownkeywords).ToArray();

            UploadCompleteEventArgs eveArgs = new UploadCompleteEventArgs();
            try
            {
                #region 执行上传请求

                MyLog.APIMelrorix.Print.Info("更新移动超级皇冠关键词：开始更新");

                // Same ref array pattern as Add; only the returned status is read back below, ids
                // are not rewritten.
                _resHeader = _supercrownkeywordService.UpdateSuperCrownKeywords(this._authHeader, ref cpcSuperCrownkeywords, (int)DeviceType.mobile);

                MyLog.APIMelrorix.Print.Info("更新移动超级皇冠关键词：完成更新");

                #endregion

                #region 解析上传结果
                // Same whole-batch rule as Add: a failed header with first code below 30 fails
                // every item with that first message and code.
                if (_resHeader.IsFail && Convert.ToInt32(_resHeader.failures[0].code) < 30)
                {
                    MyLog.APIMelrorix.Print.Error("添加移动超级皇冠关键词失败:" + MyJson.SerializeObject(_resHeader.failures));
                    for (int i = 0; i < this._superCrownkeywords.Count; i++)
                    {
                        eveArgs.Failedlist.Add(new MUploadFailedResult
                        {
                            itemName = this._superCrownkeywords[i].Cpc, //关键词

                            itemUUID = this._superCrownkeywords[i].Keyworduuid.ToString(),

                            itemResult = "校验不通过",

                            itemReason = _resHeader.failures[0].message,

                            cpcType = "移动超级皇冠关键词",

                            itemCode = _resHeader.failures[0].code,
                        });
                    }

                    eveArgs.CpcType = "移动超级皇冠关键词";
                    eveArgs.FailedCount = this._superCrownkeywords.Count;
                    eveArgs.SuccessCount = 0;
                    eveArgs.TotalCount = eveArgs.FailedCount + eveArgs.SuccessCount;

                    OnCompleted(this, eveArgs);
                    // Leaves both the list and the store untouched for a rejected batch.
                    return;
                }

                if (_resHeader.failures != null && _resHeader.failures.Count > 0)
                {
                    MyLog.APIMelrorix.Print.Error("添加移动超级皇冠关键词失败:" + MyJson.SerializeObject(_resHeader.failures));

                    for (int i = 0; i < _resHeader.failures.Count; i++)
                    {
                        // Same bracket parsing as in Add: the number inside the brackets is the
                        // item's index in the list.
                        string positionStr = _resHeader.failures[i].position.Split('[')[1];
                        int index = Convert.ToInt32(positionStr.Split(']')[0]);
                        // A null slot means this item was already reported, so repeated failures
                        // for one index add no extra row.
                        if (this._superCrownkeywords[index] != null)
                        {
                            eveArgs.Failedlist.Add(new MUploadFailedResult
                            {
                                itemName = this._superCrownkeywords[index].Cpc,      //关键词

                                itemUUID = this._superCrownkeywords[index].Keyworduuid.ToString(),

                                itemResult = "校验不通过",

                                itemReason = _resHeader.failures[i].message,

                                cpcType = "移动超级皇冠关键词",

                                itemCode = _resHeader.failures[i].code,
                            });

                            this._superCrownkeywords[index] = null;
                        }
                    }
                }

                // Keeps only the updated items, which are the ones counted as successes and
                // written back.
                this._superCrownkeywords = this._superCrownkeywords.FindAll(r => r != null).ToList();

                eveArgs.CpcType = "移动超级皇冠关键词";
                eveArgs.FailedCount = eveArgs.Failedlist.Count;
                eveArgs.SuccessCount = this._superCrownkeywords.Count;
                eveArgs.TotalCount = eveArgs.FailedCount + eveArgs.SuccessCount;

                //更新上传结束后的状态
                if (cpcSuperCrownkeywords != null)
                {
                    for (int i = 0; i < cpcSuperCrownkeywords.Length; i++)
                    {
                        // Updates only the status; the keyword id is expected to be set already
                        // from an earlier add.
                        this._superCrownkeywords[i].Status = (StatusAll)cpcSuperCrownkeywords[i].status;
                    }
                }
                
                //调用更新DB操作
                MyUploadService.UpdateSuperCrownKeywordUploader(aDbkey, this._superCrownkeywords, DeviceType.mobile);

                // Raised after the store update, so a subscriber sees stored records already in
                // their new state.
                OnCompleted(this, eveArgs);

                #endregion
            }
            catch (System.Net.WebException we)
            {
                MyLog.APIMelrorix.Print.Error("添加移动超级皇冠关键词失败:" + we.ToString());

                // Every item in the current list is reported as a network failure with code -1.
                for (int i = 0; i < this._superCrownkeywords.Count; i++)
                {
                    eveArgs.Failedlist.Add(new MUploadFailedResult
                    {
                        itemName = this._superCrownkeywords[i].Cpc, //关键词

                        itemUUID = this._superCrownkeywords[i].Keyworduuid.ToString(),

                        itemResult = "校验不通过",

                        itemReason = "网络异常",

                        cpcType = "移动超级皇冠关键词",

                        itemCode = -1,
                    });
                }

                eveArgs.CpcType = "移动超级皇冠关键词";
                eveArgs.FailedCount = this._superCrownkeywords.Count;
                eveArgs.SuccessCount = 0;
                eveArgs.TotalCount = eveArgs.FailedCount + eveArgs.SuccessCount;

                OnCompleted(this, eveArgs);
            }
            catch (Exception e)
            {
                MyLog.APIMelrorix.Print.Error("更新移动超级皇冠关键词异常", e);

                // Non-network errors skip the counts entirely and only pass the message on.
                OnRunTimeFailed(this, new RuntimeFailedEventArgs { CpcType = "移动超级皇冠关键词", ErrMessage = e.Message.ToString() });
            }

        }

        /// <summary>
        /// 移动关键词列表删除
        /// </summary>
        public void Delete()
        {
            UploadCompleteEventArgs eveArgs = new UploadCompleteEventArgs();
            // Built before the try from KeywordId, so items must carry the ids written back by
            // Add; a null item here throws to the caller.
            List<long> _keywordIdlist = this._superCrownkeywords.Select(r => r.KeywordId).ToList();
            try
            {
                #region 执行上传请求

                MyLog.APIMelrorix.Print.Info("删除移动超级皇冠关键词：开始删除");

                // Delete sends only ids, so failure positions below index into the same order as
                // this id list and the item list.
                this._resHeader = _supercrownkeywordService.DeleteSuperCrownKeywords(this._authHeader, _keywordIdlist.ToArray(), (int)DeviceType.mobile);

                MyLog.APIMelrorix.Print.Info("删除移动超级皇冠关键词：完成删除");

                #endregion

                #region 解析上传结果

                // Same whole-batch rule: every item is reported failed and nothing is removed from
                // the store.
                if (_resHeader.IsFail && Convert.ToInt32(_resHeader.failures[0].code) < 30)
                {
                    MyLog.APIMelrorix.Print.Error("添加移动超级皇冠关键词失败:" + MyJson.SerializeObject(_resHeader.failures));
                    for (int i = 0; i < this._superCrownkeywords.Count; i++)
                    {
                        eveArgs.Failedlist.Add(new MUploadFailedResult
                        {
                            itemName = this._superCrownkeywords[i].Cpc, //关键词

                            itemUUID = this._superCrownkeywords[i].Keyworduuid.ToString(),

                            itemResult = "校验不通过",

                            itemReason = _resHeader.failures[0].message,

                            cpcType = "移动超级皇冠关键词",

                            itemCode = _resHeader.failures[0].code,
                        });
                    }

                    eveArgs.CpcType = "移动超级皇冠关键词";
                    eveArgs.FailedCount = this._superCrownkeywords.Count;
                    eveArgs.SuccessCount = 0;
                    eveArgs.TotalCount = eveArgs.FailedCount + eveArgs.SuccessCount;

                    OnCompleted(this, eveArgs);
                    return;
                }

                if (_resHeader.failures != null && _resHeader.failures.Count > 0)
                {
                    MyLog.APIMelrorix.Print.Error("添加移动超级皇冠关键词失败:" + MyJson.SerializeObject(_resHeader.failures));

                    for (int i = 0; i < _resHeader.failures.Count; i++)
                    {
                        // The bracketed number maps the failure back to the item at that index.
                        string positionStr = _resHeader.failures[i].position.Split('[')[1];
                        int index = Convert.ToInt32(positionStr.Split(']')[0]);
                        if (this._superCrownkeywords[index] != null)
                        {
                            eveArgs.Failedlist.Add(new MUploadFailedResult
                            {
                                itemName = this._superCrownkeywords[index].Cpc,     //关键词名称

                                itemUUID = this._superCrownkeywords[index].Keyworduuid.ToString(),

                                itemResult = "校验不通过",

                                itemReason = _resHeader.failures[i].message,

                                cpcType = "移动超级皇冠关键词",                             //关键词类型

                                itemCode = _resHeader.failures[i].code,
                            });

                            // Nulling the slot keeps it out of both the duplicate check and the
                            // later removal from the store.
                            this._superCrownkeywords[index] = null;
                        }
                    }
                }

                // What remains are the items the service deleted; failed ones stay in the local
                // store.
                this._superCrownkeywords = this._superCrownkeywords.FindAll(r => r != null).ToList();

                eveArgs.CpcType = "移动超级皇冠关键词";
                eveArgs.FailedCount = eveArgs.Failedlist.Count;
                eveArgs.SuccessCount = this._superCrownkeywords.Count;
                // Same sum as in Add and Update, written in the other order.
                eveArgs.TotalCount = eveArgs.SuccessCount + eveArgs.FailedCount;

                //调用更新DB操作
                BMobileSuperCrownkeyword.DeleteByUuids(aDbkey, this._superCrownkeywords.Select(r => r.Keyworduuid.ToString()).ToArray());

                // Raised after the local rows for deleted items are removed by uuid.
                OnCompleted(this, eveArgs);
                #endregion
            }
            catch (System.Net.WebException we)
            {
                // On a network failure nothing is removed locally, and every item is reported with
                // code -1.
                MyLog.APIMelrorix.Print.Error("添加移动超级皇冠关键词失败:" + we.ToString());

                for (int i = 0; i < this._superCrownkeywords.Count; i++)
                {
                    eveArgs.Failedlist.Add(new MUploadFailedResult
                    {
                        itemName = this._superCrownkeywords[i].Cpc, //关键词

                        itemUUID = this._superCrownkeywords[i].Keyworduuid.ToString(),

                        itemResult = "校验不通过",

                        itemReason = "网络异常",

                        cpcType = "移动超级皇冠关键词",

                        itemCode = -1,
                    });
                }

                eveArgs.CpcType = "移动超级皇冠关键词";
                eveArgs.FailedCount = this._superCrownkeywords.Count;
                eveArgs.SuccessCount = 0;
                eveArgs.TotalCount = eveArgs.FailedCount + eveArgs.SuccessCount;

                OnCompleted(this, eveArgs);
            }
            catch (Exception e)
            {
                MyLog.APIMelrorix.Print.Error("删除移动超级皇冠关键词异常", e);

                // As in the other operations, the store is not changed when this event is raised.
                OnRunTimeFailed(this, new RuntimeFailedEventArgs { CpcType = "移动超级皇冠关键词", ErrMessage = e.Message.ToString() });
            }

        }

        private static object updatedatalock = new object();
    }
}
