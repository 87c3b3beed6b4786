/*
 * Sends a batch of mobile crown common-keyword items to the remote service as an add, update or
 * delete, then reports per-item results and syncs the current user's local database. Each
 * operation follows the same path: convert or project the held list, call the service, treat a low
 * first failure code as a whole-batch rejection, otherwise map each positioned failure back to its
 * item, drop failed items, write the survivors locally and raise OnCompleted. Network errors mark
 * every held item failed, and any other exception raises OnRunTimeFailed instead. The list field
 * is shared state that a completed call shrinks, so a later call on the same instance sees only
 * items that passed the earlier one.
 */
using Melrorix.Present;
using RENNOTIA.API.Melrorix;
using RENNOTIA.API.Melrorix.Servers;
using RENNOTIA.Bll;
using RENNOTIA.BizConstants;
using RENNOTIA.Common;
using RENNOTIA.Log;
using RENNOTIA.Model;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;

namespace Melrorix.Windows
{
    public class MobileCrownCommonkeyUploader : IUploader
    {
        private static object updatedatalock = new object();
        /// <summary>
        /// Starts as the same list object the constructor received; failed entries are set to null
        /// in place before the field is reassigned to a new filtered list, so the caller's list
        /// ends up with nulls at the failed positions.
        /// </summary>
        public List<RENNOTIA.Model.MCrownCommonKey> _commonkeys;
        public event EventHandler<RENNOTIA.Model.UploadCompleteEventArgs> OnCompleted;
        public event EventHandler<RENNOTIA.Model.RuntimeFailedEventArgs> OnRunTimeFailed;
        /// <summary>
        /// Client for the remote add, update and delete calls, created once per uploader.
        /// </summary>
        private RENNOTIA.API.Melrorix.Servers.ServiceCrownCommonKey _commonkeysService;
        /// <summary>
        /// Built from the current user's login data in the constructor and passed on every service
        /// call.
        /// </summary>
        private RENNOTIA.API.Melrorix.MyAuthHeader _authHeader;
        /// <summary>
        /// Response header of the latest service call; its IsFail flag and failures list drive all
        /// of the result handling.
        /// </summary>
        private RENNOTIA.API.Melrorix.MyResHeader _resHeader;
        /// <summary>
        /// Keys the local database as the current user's store, by account ID; used for the
        /// post-upload write and for the local delete.
        /// </summary>
        DBKey aDbkey;
        /// <summary>
        /// Reads BUser.CurrentUser once here, so the auth header and database key stay tied to that
        /// user even if the current user changes later.
        /// </summary>
        public MobileCrownCommonkeyUploader(List<RENNOTIA.Model.MCrownCommonKey> commonkeys, bool isFirst)
        {
            this._commonkeys = commonkeys;
            this._authHeader = new RENNOTIA.API.Melrorix.MyAuthHeader(BUser.LoginUserDicsGet(BUser.CurrentUser));
            this._commonkeysService = new RENNOTIA.API.Melrorix.Servers.ServiceCrownCommonKey();
            aDbkey = new DBKey() { Type = DBType.User, Key = BUser.CurrentUser.AccountID.ToString() };
        }

        /// <summary>
        /// Creates the items remotely, then records the server-assigned ids, statuses and picture
        /// URLs locally. Both events are raised without a null check, so handlers must be attached
        /// before calling Add, Update or Delete.
        /// </summary>
        public void Add()
        {
            RENNOTIA.Model.UploadCompleteEventArgs result = new UploadCompleteEventArgs();
            // The false flag selects the add form of the conversion, as opposed to the true that
            // Update passes; the position indexes parsed below are read as indexes into
            // _commonkeys.
            RENNOTIA.API.Melrorix.CrownCommonKeyService.CrownCommonKeyType[] commonkeys = MyModelConvert.ModelMobileCrownCommonkeyToCrownCommonkeyType(_commonkeys, false).ToArray();
            SortedSet<int> faiildIndex = new SortedSet<int>();

            try
            {
                MyLog.APIMelrorix.Print.Info("添加移动皇冠通用词：开始添加");
                // The array goes by ref, so after the call it holds the service's returned rows,
                // which are read back by index further down.
                this._resHeader = this._commonkeysService.AddIdea(this._authHeader, ref commonkeys, MelrorixEnum.DeviceType.Mobile);
                MyLog.APIMelrorix.Print.Info("添加移动皇冠通用词：完成添加");

                // A first failure code below 30 rejects the whole batch: code "12" fails every
                // item with that one message, while code "35" falls through to per-item handling.
                // Only failures[0] is checked.
                if (this._resHeader.IsFail == true && Convert.ToInt32(this._resHeader.failures[0].code) < 30)
                {
                    MyLog.APIMelrorix.Print.Error("添加移动皇冠通用词失败:" + MyJson.SerializeObject(_resHeader.failures));
                    for (int i = 0; i < _commonkeys.Count; i++)
                    {
                        // Whole-batch failures carry no item name, only the UUID plus the reason
                        // and code shared by all items.
                        result.Failedlist.Add(new MUploadFailedResult
                        {
                            itemName = "",
                            itemUUID = _commonkeys[i].Extraideauuid.ToString(),
                            itemResult = "校验不通过",
                            itemReason = _resHeader.failures[0].message,
                            cpcType = "移动皇冠通用词",
                            itemCode = _resHeader.failures[0].code
                        });
                    }
                    result.CpcType = "移动皇冠通用词";
                    result.FailedCount = _commonkeys.Count;
                    result.SuccessCount = 0;
                    result.TotalCount = result.FailedCount + result.SuccessCount;
                    // Raised before returning, so the caller still gets a result even though
                    // nothing is written locally.
                    OnCompleted(this, result);
                    return;
                }
               
                //对校验失败的列表进行处理
                if (this._resHeader.failures != null && this._resHeader.failures.Count > 0)
                {
                    MyLog.APIMelrorix.Print.Error("添加移动皇冠通用词失败:" + MyJson.SerializeObject(_resHeader.failures));
                    for (int i = 0; i < this._resHeader.failures.Count; i++)
                    {
                        // The item index is the number between the first '[' and the following ']'
                        // of the failure position; a position containing "[3]" gives fid 3, which
                        // addresses _commonkeys[3].
                        string positionStr = this._resHeader.failures[i].position.Split(new char[] { '[' })[1];
                        int fid = Convert.ToInt32(positionStr.Split(new char[] { ']' })[0]);
                        // Several failures may point at one item; nulling it after the first
                        // report keeps it listed once, so Failedlist holds one entry per failed
                        // item.
                        if (this._commonkeys[fid] != null)
                        {
                            result.Failedlist.Add(new MUploadFailedResult
                            {
                                itemName = this._commonkeys[fid].SubchainList[0].Name,
                                itemUUID = this._commonkeys[fid].Extraideauuid.ToString(),
                                itemResult = "校验不通过",
                                itemReason = this._resHeader.failures[i].message,
                                cpcType = "移动皇冠通用词",
                                itemCode = this._resHeader.failures[i].code
                            });

                            _commonkeys[fid] = null;
                        }
                    }
                }
               
                // Removes the nulled slots, leaving only items the service accepted; for example 5
                // items with failures at [1], [1] and [3] leave 3, giving FailedCount 2,
                // SuccessCount 3 and TotalCount 5.
                _commonkeys = this._commonkeys.FindAll(r => r != null).ToList();

                result.CpcType = "移动皇冠通用词";
                // FailedCount counts failed items, not failure entries.
                result.FailedCount = result.Failedlist.Count;
                result.SuccessCount = _commonkeys.Count;
                result.TotalCount = result.FailedCount + result.SuccessCount;

                //更新数据库
                if (commonkeys != null)
                {
                    // Copies server values into the surviving models by position i in the returned
                    // array.
                    for (int i = 0; i < _commonkeys.Count; i++)
                    { 
                        // Only the first picture and the first returned row are used, so each item
                        // needs at least one of each.
                        _commonkeys[i].PicList[0].PicCdnUrl = commonkeys[i].crownCommonKeyRowList[0].picUrl;
                        _commonkeys[i].Status = (MelrorixEnum.StatusAll)(commonkeys[i].status);
                        // Stores the id the service assigned; this is the same field Delete sends
                        // to identify the item remotely.
                        _commonkeys[i].ExtraideaId = commonkeys[i].crownCommonKeyId;
                    }
                }

                // The true flag marks this as the add path; Update passes false to the same write.
                MyUploadService.UpdateCrownCommonKeywordAfterUpload(aDbkey, _commonkeys, MelrorixEnum.DeviceType.Mobile, true);
                OnCompleted(this, result);
            }
            catch (System.Net.WebException ex)
            {
                // Every item currently held is reported failed with code -1, and this catch block
                // writes nothing to the local database.
                MyLog.APIMelrorix.Print.Error("添加移动皇冠通用词失败:" + ex.ToString());
                for (int i = 0; i < _commonkeys.Count; i++)
                {
                    result.Failedlist.Add(new MUploadFailedResult
                    {
                        itemName = "",
                        itemUUID = _commonkeys[i].Extraideauuid.ToString(),
                        itemResult = "校验不通过",
                        itemReason = "网络异常",
                        cpcType = "移动皇冠通用词",
                        itemCode = -1
                    });
                }
                result.CpcType = "移动皇冠通用词";
                result.FailedCount = _commonkeys.Count;
                result.SuccessCount = 0;
                result.TotalCount = result.FailedCount + result.SuccessCount;
                OnCompleted(this, result);
            }
            catch (Exception earg)
            {
                // Any other exception skips OnCompleted and reports only the message through
                // OnRunTimeFailed; no per-item results are produced.
                MyLog.APIMelrorix.Print.Error("添加移动皇冠通用词异常", earg);
                OnRunTimeFailed(this, new RuntimeFailedEventArgs
                {
                    CpcType = "移动皇冠通用词",
                    ErrMessage = earg.Message.ToString()
                });
            }
        }
        /// <summary>
        /// Same flow as Add, but sends the items as updates and writes back their shadow status and
        /// pause flag instead of ids.
        /// </summary>
        public void Update()
        {
            RENNOTIA.Model.UploadCompleteEventArgs result = new UploadCompleteEventArgs();
            // The true flag selects the update form of the conversion.
            RENNOTIA.API.Melrorix.CrownCommonKeyService.CrownCommonKeyType[] commonkeys = MyModelConvert.ModelMobileCrownCommonkeyToCrownCommonkeyType(_commonkeys, true).ToArray();
            SortedSet<int> faiildIndex = new SortedSet<int>();

            try
            {
                MyLog.APIMelrorix.Print.Info("更新移动皇冠通用词：开始更新");
                this._resHeader = this._commonkeysService.UpdateIdea(this._authHeader, ref commonkeys, MelrorixEnum.DeviceType.Mobile);
                MyLog.APIMelrorix.Print.Info("更新移动皇冠通用词：完成更新");

                // Same whole-batch rule as in Add: a first failure code below 30 rejects every
                // item.
                if (this._resHeader.IsFail == true && Convert.ToInt32(this._resHeader.failures[0].code) < 30)
                {
                    MyLog.APIMelrorix.Print.Error("添加移动皇冠通用词失败:" + MyJson.SerializeObject(_resHeader.failures));
                    for (int i = 0; i < _commonkeys.Count; i++)
                    {
                        result.Failedlist.Add(new MUploadFailedResult
                        {
                            itemName = "",
                            itemUUID = _commonkeys[i].Extraideauuid.ToString(),
                            itemResult = "校验不通过",
                            itemReason = _resHeader.failures[0].message,
                            cpcType = "移动皇冠通用词",
                            itemCode = _resHeader.failures[0].code
                        });
                    }
                    result.CpcType = "移动皇冠通用词";
                    result.FailedCount = _commonkeys.Count;
                    result.SuccessCount = 0;
                    result.TotalCount = result.FailedCount + result.SuccessCount;
                    OnCompleted(this, result);
                    return;
                }
                //对校验失败的列表进行处理
                if (this._resHeader.failures != null && this._resHeader.failures.Count > 0)
                {
                    MyLog.APIMelrorix.Print.Error("添加移动皇冠通用词失败:" + MyJson.SerializeObject(_resHeader.failures));
                    for (int i = 0; i < this._resHeader.failures.Count; i++)
                    {
                        string positionStr = this._resHeader.failures[i].position.Split(new char[] { '[' })[1];
                        int fid = Convert.ToInt32(positionStr.Split(new char[] { ']' })[0]);
                        if(this._commonkeys[fid] != null)
                        {
                            result.Failedlist.Add(new MUploadFailedResult
                            {
                                itemName = this._commonkeys[fid].SubchainList[0].Name,
                                itemUUID = this._commonkeys[fid].Extraideauuid.ToString(),
                                itemResult = "校验不通过",
                                itemReason = this._resHeader.failures[i].message,
                                cpcType = "移动皇冠通用词",
                                itemCode = this._resHeader.failures[i].code
                            });

                            _commonkeys[fid] = null;
                        }
                    }
                }


                // As in Add, the field is reassigned to the survivors only, so the counts below
                // and the local write see accepted items only.
                _commonkeys = this._commonkeys.FindAll(r => r != null).ToList();

                result.CpcType = "移动皇冠通用词";
                result.FailedCount = result.Failedlist.Count;
                result.SuccessCount = _commonkeys.Count;
                result.TotalCount = result.FailedCount + result.SuccessCount;

                if (commonkeys != null)
                {
                    for (int i = 0; i < _commonkeys.Count; i++)
                    { 
                        _commonkeys[i].PicList[0].PicCdnUrl = commonkeys[i].crownCommonKeyRowList[0].picUrl;
                        // The returned status goes to ShadowStatus rather than Status, isPause is
                        // read into Pause, and ExtraideaId is left as it was.
                        _commonkeys[i].ShadowStatus = (MelrorixEnum.StatusAll)(commonkeys[i].status);
                        _commonkeys[i].Pause = Convert.ToBoolean(commonkeys[i].isPause);
                    }
                }

                // The false flag marks the update path of the shared local write.
                MyUploadService.UpdateCrownCommonKeywordAfterUpload(aDbkey, _commonkeys, MelrorixEnum.DeviceType.Mobile, false);
                OnCompleted(this, result);
            }
            catch (System.Net.WebException ex)
            {
                // Handled as in Add: every held item fails with code -1 and nothing is written
                // locally.
                MyLog.APIMelrorix.Print.Error("添加移动皇冠通用词失败:" + ex.ToString());
                for (int i = 0; i < _commonkeys.Count; i++)
                {
                    result.Failedlist.Add(new MUploadFailedResult
                    {
                        itemName = "",
                        itemUUID = _commonkeys[i].Extraideauuid.ToString(),
                        itemResult = "校验不通过",
                        itemReason = "网络异常",
                        cpcType = "移动皇冠通用词",
                        itemCode = -1
                    });
                }
                result.CpcType = "移动皇冠通用词";
                result.FailedCount = _commonkeys.Count;
                result.SuccessCount = 0;
                result.TotalCount = result.FailedCount + result.SuccessCount;
                OnCompleted(this, result);
            }
            catch (Exception earg)
            {
                MyLog.APIMelrorix.Print.Error("更新移动皇冠通用词异常", earg);
                OnRunTimeFailed(this, new RuntimeFailedEventArgs
                {
                    CpcType = "移动皇冠通用词",
                    ErrMessage = earg.Message.ToString()
                });
            }
        }
        /// <summary>
        /// Removes items remotely by their server ids, then deletes the accepted ones from the
        /// local store by UUID. Items that fail stay in the local database.
        /// </summary>
        public void Delete()
        {
            RENNOTIA.Model.UploadCompleteEventArgs result = new UploadCompleteEventArgs();
            // Deletion needs only the server ids, so no model conversion is done; each item's
            // ExtraideaId is what identifies it remotely.
            List<long> commonkeys = _commonkeys.Select(r => r.ExtraideaId).ToList();
            SortedSet<int> faiildIndex = new SortedSet<int>();

            try
            {
                MyLog.APIMelrorix.Print.Info("删除移动皇冠通用词：开始删除");
                // Unlike Add and Update, the id array is passed by value, so nothing is read back
                // from the service afterwards.
                this._resHeader = this._commonkeysService.DeleteIdea(this._authHeader, commonkeys.ToArray(), MelrorixEnum.DeviceType.Mobile);
                MyLog.APIMelrorix.Print.Info("删除移动皇冠通用词：完成删除");

                // A first code below 30 fails the whole delete and leaves every local row in
                // place.
                if (this._resHeader.IsFail == true && Convert.ToInt32(this._resHeader.failures[0].code) < 30)
                {
                    MyLog.APIMelrorix.Print.Error("添加移动皇冠通用词失败:" + MyJson.SerializeObject(_resHeader.failures));
                    for (int i = 0; i < _commonkeys.Count; i++)
                    {
                        result.Failedlist.Add(new MUploadFailedResult
                        {
                            itemName = "",
                            itemUUID = _commonkeys[i].Extraideauuid.ToString(),
                            itemResult = "校验不通过",
                            itemReason = _resHeader.failures[0].message,
                            cpcType = "移动皇冠通用词",
                            itemCode = _resHeader.failures[0].code
                        });
                    }
                    result.CpcType = "移动皇冠通用词";
                    result.FailedCount = _commonkeys.Count;
                    result.SuccessCount = 0;
                    result.TotalCount = result.FailedCount + result.SuccessCount;
                    OnCompleted(this, result);
                    return;
                }
                //对校验失败的列表进行处理
                if (this._resHeader.failures != null && this._resHeader.failures.Count > 0)
                {
                    MyLog.APIMelrorix.Print.Error("添加移动皇冠通用词失败:" + MyJson.SerializeObject(_resHeader.failures));
                    for (int i = 0; i < this._resHeader.failures.Count; i++)
                    {
                        // Position parsing is the same as in Add; the parsed index is used
                        // directly as an index into _commonkeys.
                        string positionStr = this._resHeader.failures[i].position.Split(new char[] { '[' })[1];
                        int fid = Convert.ToInt32(positionStr.Split(new char[] { ']' })[0]);
                        if (this._commonkeys[fid] != null)
                        {
                            result.Failedlist.Add(new MUploadFailedResult
                            {
                                itemName = this._commonkeys[fid].SubchainList[0].Name,
                                itemUUID = this._commonkeys[fid].Extraideauuid.ToString(),
                                itemResult = "校验不通过",
                                itemReason = this._resHeader.failures[i].message,
                                cpcType = "移动皇冠通用词",
                                itemCode = this._resHeader.failures[i].code
                            });

                            _commonkeys[fid] = null;
                        }
                    }
                }


                // The survivors after filtering are exactly the items removed locally below.
                _commonkeys = this._commonkeys.FindAll(r => r != null).ToList();

                result.CpcType = "移动皇冠通用词";
                result.FailedCount = result.Failedlist.Count;
                result.SuccessCount = _commonkeys.Count;
                result.TotalCount = result.FailedCount + result.SuccessCount;

                // Local rows are matched by Extraideauuid, the local identity, not by the server
                // id sent above.
                BMobileCrownCommonKey.DeleteById(aDbkey, _commonkeys.Select(r => r.Extraideauuid.ToString()).ToArray());
                OnCompleted(this, result);
            }
            catch (System.Net.WebException ex)
            {
                // A network error deletes nothing locally and reports every held item as failed
                // with code -1.
                MyLog.APIMelrorix.Print.Error("添加移动皇冠通用词失败:" + ex.ToString());
                for (int i = 0; i < _commonkeys.Count; i++)
                {
                    result.Failedlist.Add(new MUploadFailedResult
                    {
                        itemName = "",
                        itemUUID = _commonkeys[i].Extraideauuid.ToString(),
                        itemResult = "校验不通过",
                        itemReason = "网络异常",
                        cpcType = "移动皇冠通用词",
                        itemCode = -1
                    });
                }
                result.CpcType = "移动皇冠通用词";
                result.FailedCount = _commonkeys.Count;
                result.SuccessCount = 0;
                result.TotalCount = result.FailedCount + result.SuccessCount;
                OnCompleted(this, result);
            }
            catch (Exception earg)
            {
                // Other errors go to OnRunTimeFailed and the local rows are kept.
                MyLog.APIMelrorix.Print.Error("删除移动皇冠通用词异常", earg);
                OnRunTimeFailed(this, new RuntimeFailedEventArgs
                {
                    CpcType = "移动皇冠通用词",
                    ErrMessage = earg.Message.ToString()
                });
            }
        }

    }
}
