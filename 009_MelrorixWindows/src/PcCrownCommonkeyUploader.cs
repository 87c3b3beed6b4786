/*
 * Sends a batch of PC crown common keywords to the remote crown common key service as an add,
 * update or delete. It then splits the batch into rejected and accepted items and reports the
 * counts through OnCompleted, or reports an unexpected exception through OnRunTimeFailed. The
 * constructor fixes the batch, an auth header built from the current user and a database key
 * scoped to that user's account. Each operation reads the shared _commonkeys list and, after a
 * partial failure, replaces it with the accepted items only. Those survivors alone are written to,
 * or deleted from, storage under the user key, so stored data follows only what the service
 * accepted.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Web;
using RENNOTIA.API.Melrorix;
using RENNOTIA.API.Melrorix.Servers;
using RENNOTIA.API.Melrorix.CrownCommonKeyService;
using RENNOTIA.Bll;
using RENNOTIA.Common;
using RENNOTIA.Log;
using RENNOTIA.Model;
using RENNOTIA.Model.MelrorixEnum;
using System.Data;

namespace Melrorix.Windows
{
    /// <summary>
    /// 计算机皇冠通用词操作，可新增，修改，删除关键词
    /// </summary>
    public class PcCrownCommonkeyUploader : IUploader
    {
        /// <summary>
        /// The batch being sent. Once an operation gets past its whole-batch failure check, this
        /// field is replaced by the items that were not rejected, so a later call on the same
        /// instance works only on those.
        /// </summary>
        public List<MCrownCommonKey> _commonkeys;
        private static object updatedatalock = new object();

        private ServiceCrownCommonKey _commonkeysService;
        private MyAuthHeader _authHeader;
        private MyResHeader _resHeader;
        private DBKey aDbkey;

        public event EventHandler<UploadCompleteEventArgs> OnCompleted;
        public event EventHandler<RuntimeFailedEventArgs> OnRunTimeFailed;


        /// <summary>
        /// Captures the batch by reference and builds the per-user auth header and storage key
        /// once, so all three operations share the same user context.
        /// </summary>
        public PcCrownCommonkeyUploader(List<MCrownCommonKey> commonkeys, bool isFirst)
        {
            _commonkeys = commonkeys;

            _authHeader = new MyAuthHeader(BUser.LoginUserDicsGet(BUser.CurrentUser));
            _commonkeysService = new ServiceCrownCommonKey();
            // Storage key of user type, keyed by the current account id; every storage write and
            // delete in this class goes through it.
            aDbkey = new DBKey()
            {
                Type = DBType.USER,
                Key = BUser.CurrentUser.AccountID.ToString()
            };

        }

        /// <summary>
        /// 增加皇冠通用词
        /// </summary>
        public void Add()
        {
            UploadCompleteEventArgs completeargs = new UploadCompleteEventArgs();
            // Converted before the try block, so an exception thrown during conversion is not
            // caught here and raises neither event; the array is in the same order as _commonkeys,
            // which the index matching below depends on.
            var commonkeysTypeAdd = MyModelConvert.ModelPcCrownCommonkeyToCrownCommonkeyType(_commonkeys, false).ToArray();

            try
            {
                MyLog.APIMelrorix.Print.Info("添加计算机皇冠通用词：开始添加");
                // Passed by ref, so the service call can hand back a different array; the status,
                // id and picture values read later come from whatever array is there after the
                // call.
                _resHeader = _commonkeysService.AddIdea(_authHeader, ref commonkeysTypeAdd, DeviceType.PC);
                MyLog.APIMelrorix.Print.Info("添加计算机皇冠通用词：完成添加");
                // A failed response whose first failure code is below 30 is treated as a rejection
                // of the whole batch: every item is reported with that first message and code, and
                // nothing is stored.
                if (_resHeader.IsFail && Convert.ToInt32(_resHeader.failures[0].code) < 30)
                {
                    MyLog.APIMelrorix.Print.Error("添加计算机皇冠通用词失败:" + MyJson.SerializeObject(_resHeader.failures));
                    for (int i = 0; i < _commonkeys.Count; i++)
                    {
                        // The item name is left empty here because this failure is not tied to any
                        // one item.
                        completeargs.Failedlist.Add(new MUploadFailedResult
                        {
                            itemName = "",
                            itemUUID = _commonkeys[i].Extraideauuid.ToString(),
                            itemResult = "校验不通过",
                            itemReason = _resHeader.failures[0].message,
                            cpcType = "计算机皇冠通用词",
                            itemCode = _resHeader.failures[0].code
                        });
                    }
                    completeargs.CpcType = "计算机皇冠通用词";
                    completeargs.FailedCount = _commonkeys.Count;
                    completeargs.SuccessCount = 0;
                    completeargs.TotalCount = completeargs.FailedCount + completeargs.SuccessCount;
                    // Returns before any storage update or change to _commonkeys, so a retry on
                    // this instance resends the full batch.
                    OnCompleted(this, completeargs);
                    return;
                }
                else if (_resHeader.failures != null && _resHeader.failures.Count > 0)
                {
                    // Otherwise each failure names one item by position; only those items are
                    // dropped, and the rest of the batch still counts as accepted.
                    MyLog.APIMelrorix.Print.Error("添加计算机皇冠通用词失败:" + MyJson.SerializeObject(_resHeader.failures));
                    for (int i = 0; i < _resHeader.failures.Count; i++)
                    {
                        // The index is the text between the first '[' and the next ']': for a
                        // position of "list[2].name", Split('[')[1] gives "2].name" and
                        // Split(']')[0] gives "2", so item 2 is marked failed.
                        string index = _resHeader.failures[i].position.Split('[')[1];
                        int erroridx = Convert.ToInt32(index.Split(']')[0]);
                        // A second failure for the same item finds it already nulled and is
                        // skipped, so each item is listed once, with the message from its first
                        // failure.
                        if (_commonkeys[erroridx] != null)
                        {
                            completeargs.Failedlist.Add(new MUploadFailedResult
                                {
                                    itemName = _commonkeys[erroridx].SubchainList[0].Name,
                                    itemUUID = _commonkeys[erroridx].Extraideauuid.ToString(),
                                    itemResult = "校验不通过",
                                    itemReason = _resHeader.failures[i].message,
                                    cpcType = "计算机皇冠通用词",
                                    itemCode = _resHeader.failures[i].code
                                });
                            // Nulling rather than removing keeps the later positions valid for the
                            // failures still to be read.
                            _commonkeys[erroridx] = null;
                        }
                    }
                    //移除错误信息的关键词
                }
                // This compacts out the items marked null above. From here on, _commonkeys holds
                // only the items the service did not reject, and they are counted as successes.
                // A returned array that still holds an entry for every item sent loses the failed
                // ones the same way, so the pairing by position below stays with the right items.
                if (commonkeysTypeAdd != null && commonkeysTypeAdd.Length == _commonkeys.Count)
                    commonkeysTypeAdd = commonkeysTypeAdd.Where((t, idx) => _commonkeys[idx] != null).ToArray();
                _commonkeys = _commonkeys.FindAll(r => r != null).ToList();
                completeargs.CpcType = "计算机皇冠通用词";
                // The failed count is the number of distinct items that failed.
                completeargs.FailedCount = completeargs.Failedlist.Count;
                // With 5 items sent and 2 distinct positions rejected, this gives 2 failed, 3
                // succeeded and 5 in total.
                completeargs.SuccessCount = _commonkeys.Count;
                completeargs.TotalCount = completeargs.FailedCount + completeargs.SuccessCount;
                if (commonkeysTypeAdd != null)
                { 
                    // Pairs the survivors with the returned entries by index, so both must be in
                    // the same order and the returned array needs at least as many entries as
                    // there are survivors.
                    for (int i = 0; i < _commonkeys.Count; i++)
                    {
                        _commonkeys[i].Status = (StatusAll)commonkeysTypeAdd[i].status;//状态数据更新
                        _commonkeys[i].ExtraideaId = commonkeysTypeAdd[i].crownCommonKeyId;//提交接口id更新
                        // Replaces the first picture's CDN URL with the URL of the first row
                        // returned for the item.
                        _commonkeys[i].PicList[0].PicCdnUrl = commonkeysTypeAdd[i].crownCommonKeyRowList[0].picVisitUrl;
                    }
                }
                
                // Writes the accepted items, now carrying the service's status and id, to storage
                // under the user key; the last argument is true here and false in Update.
                MyUploadService.UpdateCrownCommonKeywordAfterUpload(aDbkey, _commonkeys, DeviceType.PC, true);
                OnCompleted(this, completeargs);
            }
            catch (WebException e)
            {
                // A network error is reported as a failure of every item, with code -1 and no
                // service message, instead of raising OnRunTimeFailed.
                MyLog.APIMelrorix.Print.Error("添加计算机皇冠通用词失败:" + e.ToString());
                for (int i = 0; i < _commonkeys.Count; i++)
                {
                    completeargs.Failedlist.Add(new MUploadFailedResult
                        {
                            itemName = "",
                            itemUUID = _commonkeys[i].Extraideauuid.ToString(),
                            itemResult = "校验不通过",
                            itemReason = "网络异常",
                            cpcType = "计算机皇冠通用词",
                            itemCode = -1
                        });
                }
                completeargs.CpcType = "计算机皇冠通用词";
                completeargs.FailedCount = _commonkeys.Count;
                completeargs.SuccessCount = 0;
                completeargs.TotalCount = completeargs.FailedCount + completeargs.SuccessCount;
                OnCompleted(this, completeargs);
            }
            catch (Exception ex)
            {
                // Any other exception raises OnRunTimeFailed with only the message and no per-item
                // results, so listeners of OnCompleted hear nothing for this batch.
                MyLog.APIMelrorix.Print.Error("添加计算机皇冠通用词异常", ex);
                OnRunTimeFailed(this, new RuntimeFailedEventArgs { CpcType = "计算机皇冠通用词", ErrMessage = ex.Message.ToString() });
            }
        }

        /// <summary>
        /// 修改皇冠通用词
        /// </summary>
        public void Update()
        {
            UploadCompleteEventArgs completeargs = new UploadCompleteEventArgs();
            // Built the same way as in Add but with the conversion flag set to true.
            var commonkeysTypeAdd = MyModelConvert.ModelPcCrownCommonkeyToCrownCommonkeyType(_commonkeys, true).ToArray();

            try
            {
                MyLog.APIMelrorix.Print.Info("更新计算机皇冠通用词：开始更新");
                _resHeader = _commonkeysService.UpdateIdea(_authHeader, ref commonkeysTypeAdd, DeviceType.PC);
                MyLog.APIMelrorix.Print.Info("更新计算机皇冠通用词：完成更新");
                // Same whole-batch rule as Add: a first failure code below 30 fails every item,
                // and nothing is stored.
                if (_resHeader.IsFail && Convert.ToInt32(_resHeader.failures[0].code) < 30)
                {
                    MyLog.APIMelrorix.Print.Error("添加计算机皇冠通用词失败:" + MyJson.SerializeObject(_resHeader.failures));
                    for (int i = 0; i < _commonkeys.Count; i++)
                    {
                        completeargs.Failedlist.Add(new MUploadFailedResult
                        {
                            itemName = "",
                            itemUUID = _commonkeys[i].Extraideauuid.ToString(),
                            itemResult = "校验不通过",
                            itemReason = _resHeader.failures[0].message,
                            cpcType = "计算机皇冠通用词",
                            itemCode = _resHeader.failures[0].code
                        });
                    }
                    completeargs.CpcType = "计算机皇冠通用词";
                    completeargs.FailedCount = _commonkeys.Count;
                    completeargs.SuccessCount = 0;
                    completeargs.TotalCount = completeargs.FailedCount + completeargs.SuccessCount;
                    OnCompleted(this, completeargs);
                    return;
                }
                else if (_resHeader.failures != null && _resHeader.failures.Count > 0)
                {
                    MyLog.APIMelrorix.Print.Error("添加计算机皇冠通用词失败:" + MyJson.SerializeObject(_resHeader.failures));
                    for (int i = 0; i < _resHeader.failures.Count; i++)
                    {
                        // Same position parsing as Add: the number between the first '[' and the
                        // next ']' selects the item.
                        string index = _resHeader.failures[i].position.Split('[')[1];
                        int erroridx = Convert.ToInt32(index.Split(']')[0]);
                        if (_commonkeys[erroridx] != null)
                        {
                            completeargs.Failedlist.Add(new MUploadFailedResult
                            {
                                itemName = _commonkeys[erroridx].SubchainList[0].Name,
                                itemUUID = _commonkeys[erroridx].Extraideauuid.ToString(),
                                itemResult = "校验不通过",
                                itemReason = _resHeader.failures[i].message,
                                cpcType = "计算机皇冠通用词",
                                itemCode = _resHeader.failures[i].code
                            });
                            _commonkeys[erroridx] = null;
                        }
                    }
                    //移除错误信息的关键词
                }
                // As in Add: a returned array with an entry for every item sent loses the failed ones.
                if (commonkeysTypeAdd != null && commonkeysTypeAdd.Length == _commonkeys.Count)
                    commonkeysTypeAdd = commonkeysTypeAdd.Where((t, idx) => _commonkeys[idx] != null).ToArray();
                _commonkeys = _commonkeys.FindAll(r => r != null).ToList();
                completeargs.CpcType = "计算机皇冠通用词";
                completeargs.FailedCount = completeargs.Failedlist.Count;
                completeargs.SuccessCount = _commonkeys.Count;
                completeargs.TotalCount = completeargs.FailedCount + completeargs.SuccessCount;
                if (commonkeysTypeAdd != null)
                {
                    for (int i = 0; i < _commonkeys.Count; i++)
                    {
                        // Update writes the returned status to ShadowStatus and leaves Status and
                        // ExtraideaId unchanged; the pause flag is taken from the returned isPause
                        // value.
                        _commonkeys[i].ShadowStatus = (StatusAll)commonkeysTypeAdd[i].status; //状态数据更新
                        _commonkeys[i].Pause = Convert.ToBoolean(commonkeysTypeAdd[i].isPause);
                    }
                }

                // Stores the accepted items with the last argument set to false, in contrast to
                // the true that Add passes.
                MyUploadService.UpdateCrownCommonKeywordAfterUpload(aDbkey, _commonkeys, DeviceType.PC, false);
                OnCompleted(this, completeargs);
            }
            catch (WebException e)
            {
                // Network errors fail every item with code -1, as in Add.
                MyLog.APIMelrorix.Print.Error("添加计算机皇冠通用词失败:" + e.ToString());
                for (int i = 0; i < _commonkeys.Count; i++)
                {
                    completeargs.Failedlist.Add(new MUploadFailedResult
                    {
                        itemName = "",
                        itemUUID = _commonkeys[i].Extraideauuid.ToString(),
                        itemResult = "校验不通过",
                        itemReason = "网络异常",
                        cpcType = "计算机皇冠通用词",
                        itemCode = -1
                    });
                }
                completeargs.CpcType = "计算机皇冠通用词";
                completeargs.FailedCount = _commonkeys.Count;
                completeargs.SuccessCount = 0;
                completeargs.TotalCount = completeargs.FailedCount + completeargs.SuccessCount;
                OnCompleted(this, completeargs);
            }
            catch (Exception ex)
            {
                // Unexpected exceptions go to OnRunTimeFailed with no per-item results.
                MyLog.APIMelrorix.Print.Error("更新计算机皇冠通用词异常", ex);
                OnRunTimeFailed(this, new RuntimeFailedEventArgs { CpcType = "计算机皇冠通用词", ErrMessage = ex.Message.ToString() });
            }
        }

        /// <summary>
        /// 删除皇冠通用词
        /// </summary>
        public void Delete()
        {
            // Delete sends only the service ids, in the same order as _commonkeys, so the
            // positions in the failures still index into this list.
            List<long> aids = _commonkeys.Select(r => r.ExtraideaId).ToList();
            UploadCompleteEventArgs completeargs = new UploadCompleteEventArgs();
            try
            {
                MyLog.APIMelrorix.Print.Info("删除计算机皇冠通用词：开始删除");
                // The id array is not passed by ref, and nothing is read back from the service
                // except the response header.
                _resHeader = _commonkeysService.DeleteIdea(_authHeader, aids.ToArray(), DeviceType.PC);
                MyLog.APIMelrorix.Print.Info("删除计算机皇冠通用词：完成删除");
                // Same whole-batch rule as Add: if it applies, nothing is deleted from storage.
                if (_resHeader.IsFail && Convert.ToInt32(_resHeader.failures[0].code) < 30)
                {
                    MyLog.APIMelrorix.Print.Error("添加计算机皇冠通用词失败:" + MyJson.SerializeObject(_resHeader.failures));
                    for (int i = 0; i < _commonkeys.Count; i++)
                    {
                        completeargs.Failedlist.Add(new MUploadFailedResult
                        {
                            itemName = "",
                            itemUUID = _commonkeys[i].Extraideauuid.ToString(),
                            itemResult = "校验不通过",
                            itemReason = _resHeader.failures[0].message,
                            cpcType = "计算机皇冠通用词",
                            itemCode = _resHeader.failures[0].code
                        });
                    }
                    completeargs.CpcType = "计算机皇冠通用词";
                    completeargs.FailedCount = _commonkeys.Count;
                    completeargs.SuccessCount = 0;
                    completeargs.TotalCount = completeargs.FailedCount + completeargs.SuccessCount;
                    OnCompleted(this, completeargs);
                    return;
                }
                else if (_resHeader.failures != null && _resHeader.failures.Count > 0)
                {
                    MyLog.APIMelrorix.Print.Error("添加计算机皇冠通用词失败:" + MyJson.SerializeObject(_resHeader.failures));
                    for (int i = 0; i < _resHeader.failures.Count; i++)
                    {
                        // The same position parsing maps each failure back to an entry of aids and
                        // so to the matching item.
                        string index = _resHeader.failures[i].position.Split('[')[1];
                        int erroridx = Convert.ToInt32(index.Split(']')[0]);
                        if (_commonkeys[erroridx] != null)
                        {
                            completeargs.Failedlist.Add(new MUploadFailedResult
                            {
                                itemName = _commonkeys[erroridx].SubchainList[0].Name,
                                itemUUID = _commonkeys[erroridx].Extraideauuid.ToString(),
                                itemResult = "校验不通过",
                                itemReason = _resHeader.failures[i].message,
                                cpcType = "计算机皇冠通用词",
                                itemCode = _resHeader.failures[i].code
                            });
                            _commonkeys[erroridx] = null;
                        }
                    }
                    //移除错误信息的关键词
                }
                // No returned array needs realigning here, so dropping the rejected items is the
                // only step before counting.
                _commonkeys = _commonkeys.FindAll(r => r != null).ToList();
                completeargs.CpcType = "计算机皇冠通用词";
                completeargs.FailedCount = completeargs.Failedlist.Count;
                completeargs.SuccessCount = _commonkeys.Count;
                completeargs.TotalCount = completeargs.FailedCount + completeargs.SuccessCount;

                #region //数据库删除操作

                // Storage rows are deleted by each item's uuid, not by its service id, and only
                // for items the service did not reject, so rejected items stay stored.
                string[] ids = _commonkeys.Select(r => r.Extraideauuid.ToString()).ToArray();
                BCrownCommonKey.DeleteById(aDbkey, ids);

                #endregion

                OnCompleted(this, completeargs);
            }
            catch (WebException e)
            {
                // Network errors report every item as failed with code -1, and nothing is deleted
                // from storage.
                MyLog.APIMelrorix.Print.Error("添加计算机皇冠通用词失败:" + e.ToString());
                for (int i = 0; i < _commonkeys.Count; i++)
                {
                    completeargs.Failedlist.Add(new MUploadFailedResult
                    {
                        itemName = "",
                        itemUUID = _commonkeys[i].Extraideauuid.ToString(),
                        itemResult = "校验不通过",
                        itemReason = "网络异常",
                        cpcType = "计算机皇冠通用词",
                        itemCode = -1
                    });
                }
                completeargs.CpcType = "计算机皇冠通用词";
                completeargs.FailedCount = _commonkeys.Count;
                completeargs.SuccessCount = 0;
                completeargs.TotalCount = completeargs.FailedCount + completeargs.SuccessCount;
                OnCompleted(this, completeargs);
            }
            catch (Exception ex)
            {
                // Any other exception raises OnRunTimeFailed instead of OnCompleted, and storage
                // is left as it was unless the exception came from the delete call itself.
                MyLog.APIMelrorix.Print.Error("删除计算机皇冠通用词异常", ex);
                OnRunTimeFailed(this, new RuntimeFailedEventArgs { CpcType = "计算机皇冠通用词", ErrMessage = ex.Message.ToString() });
            }
        }
    }
}
