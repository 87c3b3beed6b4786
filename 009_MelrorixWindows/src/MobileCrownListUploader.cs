/*
 * Sends a batch of mobile crown lists to the remote crown-list service and then updates the local
 * account database to match. A caller builds one instance per batch and calls Add, Update or
 * Delete. Each operation makes a single service call and sorts the reply into a whole-batch
 * failure, per-item failures or success. It then saves or deletes the accepted items locally and
 * reports the counts through OnCompleted. Unexpected exceptions go to OnRunTimeFailed instead,
 * with no counts. _commonLists is shared state: per-item failure handling shrinks it to the
 * accepted items, so later steps and later calls on the same instance see only those.
 */
using RENNOTIA.API.Melrorix;
using RENNOTIA.API.Melrorix.CrownListService;
using RENNOTIA.API.Melrorix.Servers;
using RENNOTIA.Bll;
using RENNOTIA.Bll.ModelService;
using RENNOTIA.Common;
using RENNOTIA.Log;
using RENNOTIA.Model;
using RENNOTIA.Model.ColumnName;
using RENNOTIA.Model.MelrorixEnum;
using Melrorix.Present;
using Melrorix.Windows;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;


namespace Melrorix.Windows
{
    /// <summary>
    /// Implements IUploader for mobile crown lists. Every service call passes DeviceType.Mobile,
    /// and every result is labelled with the same type name.
    /// </summary>
    public class MobileCrownListUploader : IUploader
    {
        /// <summary>
        /// Items in the order they are sent to the service. The service reports failures by index
        /// into this order, so the list must stay in that order until failure handling is done.
        /// Add, Update and Delete replace it with the accepted subset.
        /// </summary>
        public List<MCrownList> _commonLists;
        public event EventHandler<UploadCompleteEventArgs> OnCompleted;
        public event EventHandler<RuntimeFailedEventArgs> OnRunTimeFailed;

        private ServiceCrownList _commonListsService;
        /// <summary>
        /// Built once from the current user's login data, so an existing instance keeps the
        /// credentials it was created with.
        /// </summary>
        private MyAuthHeader _authHeader;
        /// <summary>
        /// Holds the reply of the latest service call; each operation overwrites it.
        /// </summary>
        private MyResHeader _resHeader;
        /// <summary>
        /// Local database key: the common store of the logged-in account, addressed by its
        /// AccountID.
        /// </summary>
        private DBKey aDbkey;
        public MobileCrownListUploader(List<MCrownList> commonLists, bool isFirst)
        {
            _commonLists = commonLists;

            _authHeader = new MyAuthHeader(BUser.LoginUserDicsGet(BUser.CurrentUser));
            _commonListsService = new ServiceCrownList();
            aDbkey = new RENNOTIA.Model.DBKey() { Type = RENNOTIA.Model.DBType.Common, Key = RENNOTIA.Bll.BUser.CurrentUser.AccountID.ToString() };
        }

        /// <summary>
        /// Creates the items on the server. The converted array is passed by ref, and the array
        /// that comes back supplies the crownListId and status values copied onto the surviving
        /// items before they are saved locally.
        /// </summary>
        public void Add()
        {
            UploadCompleteEventArgs arg = new UploadCompleteEventArgs();
            // Conversion runs before the try, so an exception here reaches the caller rather than
            // OnRunTimeFailed. Update converts with the flag set to true instead.
            var model = MyModelConvert.ModelCrownListToCrownListType(_commonLists, false).ToArray();
            try
            {
                MyLog.APIMelrorix.Print.Info("添加移动皇冠列表：开始添加");
                _resHeader = _commonListsService.AddCrownList(_authHeader, ref model, DeviceType.Mobile);
                MyLog.APIMelrorix.Print.Info("添加移动皇冠列表：完成添加");
                // If the first failure code is below 30, the whole batch fails. Every item gets
                // that failure's message and code, SuccessCount is 0, and the method returns
                // without saving anything locally. For example, a first code of 12 marks all 5
                // items failed, while a code of 45 falls through to per-item handling.
                if (_resHeader.IsFail && Convert.ToInt32(_resHeader.failures[0].code) < 30)
                {
                    MyLog.APIMelrorix.Print.Error("添加移动皇冠列表失败:" + MyJson.SerializeObject(_resHeader.failures));
                    for (int i = 0; i < _commonLists.Count; i++)
                    {
                        arg.Failedlist.Add(new MUploadFailedResult()
                        {
                            itemName = "",
                            itemUUID = _commonLists[i].Extraideauuid.ToString(),
                            itemResult = "校验不通过",
                            itemReason = _resHeader.failures[0].message,
                            cpcType = "移动皇冠列表",
                            itemCode = _resHeader.failures[0].code
                        });
                    }
                    arg.CpcType = "移动皇冠列表";
                    arg.FailedCount = _commonLists.Count;
                    arg.SuccessCount = 0;
                    arg.TotalCount = arg.FailedCount + arg.SuccessCount;
                    OnCompleted(this, arg);
                    return;
                }
                //描述： 对错误信息进行处理
                if (_resHeader.failures != null && _resHeader.failures.Count > 0)
                {
                    MyLog.APIMelrorix.Print.Error("添加移动皇冠列表失败:" + MyJson.SerializeObject(_resHeader.failures));
                    for (int i = 0; i < _resHeader.failures.Count; i++)
                    {
                        // The failure position carries the item index in brackets. A position such
                        // as list[3].name splits at the bracket into 3].name, then at the closing
                        // bracket into 3, so pos is 3. A position without a bracket throws here
                        // and ends in OnRunTimeFailed.
                        string posstr = _resHeader.failures[i].position.Split('[')[1];
                        int pos = Convert.ToInt32(posstr.Split(']')[0]);

                        // Failed entries are set to null rather than removed, so indices from
                        // later failures still point at their original positions. The null check
                        // also means an item with several failures is counted once, with the
                        // message of its first failure.
                        if (_commonLists[pos] != null)
                        {
                            arg.Failedlist.Add(new MUploadFailedResult()
                            {
                                itemName = _commonLists[pos].SubchainList[0].Name,
                                itemUUID = _commonLists[pos].Extraideauuid.ToString(),
                                itemResult = "校验不通过",
                                itemReason = _resHeader.failures[i].message,
                                cpcType = "移动皇冠列表",
                                itemCode = _resHeader.failures[i].code
                            });
                            _commonLists[pos] = null;
                        }
                    }
                    // Compacting drops the failed items, so from here on indices in _commonLists
                    // no longer follow the original batch positions.
                    _commonLists = _commonLists.FindAll(r => r != null).ToList();
                }

                arg.CpcType = "移动皇冠列表";
                // This is the number of failed items, not of failure entries.
                arg.FailedCount = arg.Failedlist.Count;
                // The success count is whatever survived compaction. For example, 5 items with
                // failures at positions 1 and 3 give FailedCount 2, SuccessCount 3 and TotalCount
                // 5.
                arg.SuccessCount = _commonLists.Count;
                arg.TotalCount = arg.FailedCount + arg.SuccessCount;

                // The server values are copied onto the items by list index before the local save,
                // so the saved rows carry them.
                if (model != null)
                {
                    //需要更新ExtraideaID，不然在filesplitupload会报错
                    for (int i = 0; i < _commonLists.Count; i++)
                    {
                        _commonLists[i].ExtraideaId = model[i].crownListId;
                        _commonLists[i].Status = (StatusAll)model[i].status;
                    }
                }
                // Only accepted items are passed to the local save; failed items are not written.
                MyUploadService.UpdateMobileCrownListAfterUpload(aDbkey, _commonLists, false);
                OnCompleted(this, arg);//添加成功代理
            }
            catch (System.Net.WebException wex)
            {
                MyLog.APIMelrorix.Print.Error("添加推广组失败:" + wex.ToString());
                for (int i = 0; i < _commonLists.Count; i++)
                {
                    arg.Failedlist.Add(new MUploadFailedResult()
                    {
                        itemName = "",
                        itemUUID = _commonLists[i].Extraideauuid.ToString(),
                        itemResult = "校验不通过",
                        itemReason = "网络异常",
                        cpcType = "移动皇冠列表",
                        itemCode = -1
                    });
                }
                arg.CpcType = "移动皇冠列表";
                arg.FailedCount = _commonLists.Count;
                arg.SuccessCount = 0;
                arg.TotalCount = arg.FailedCount + arg.SuccessCount;
                OnCompleted(this, arg);
            }
            catch (Exception ex)
            { 
                MyLog.APIMelrorix.Print.Error("添加移动皇冠列表异常", ex);
                OnRunTimeFailed(this, new RuntimeFailedEventArgs() { CpcType = "移动皇冠列表", ErrMessage = ex.Message.ToString() });
            }
        }
        /// <summary>
        /// Sends edited items using the same three-way reply handling as Add. On success it copies
        /// the returned status into ShadowStatus and isPause into Pause. It then removes the local
        /// shadow records of the accepted items and saves those items.
        /// </summary>
        public void Update()
        {
            var model = MyModelConvert.ModelCrownListToCrownListType(_commonLists, true).ToArray();
            UploadCompleteEventArgs arg = new UploadCompleteEventArgs();
            try
            {
                MyLog.APIMelrorix.Print.Info("更新移动皇冠列表：开始更新");
                _resHeader = _commonListsService.UpdateCrownList(_authHeader, ref model, DeviceType.Mobile);
                MyLog.APIMelrorix.Print.Info("更新移动皇冠列表：完成更新");
                if (_resHeader.IsFail && Convert.ToInt32(_resHeader.failures[0].code) < 30)
                {
                    MyLog.APIMelrorix.Print.Error("添加推广组失败:" + MyJson.SerializeObject(_resHeader.failures));
                    for (int i = 0; i < _commonLists.Count; i++)
                    {
                        arg.Failedlist.Add(new MUploadFailedResult()
                        {
                            itemName = "",
                            itemUUID = _commonLists[i].Extraideauuid.ToString(),
                            itemResult = "校验不通过",
                            itemReason = _resHeader.failures[0].message,
                            cpcType = "移动皇冠列表",
                            itemCode = _resHeader.failures[0].code
                        });
                    }
                    arg.CpcType = "移动皇冠列表";
                    arg.FailedCount = _commonLists.Count;
                    arg.SuccessCount = 0;
                    arg.TotalCount = arg.FailedCount + arg.SuccessCount;
                    OnCompleted(this, arg);
                    return;
                }
                //描述： 对错误信息进行处理
                if (_resHeader.failures != null && _resHeader.failures.Count > 0)
                {
                    MyLog.APIMelrorix.Print.Error("更新移动皇冠列表失败:" + MyJson.SerializeObject(_resHeader.failures));
                    for (int i = 0; i < _resHeader.failures.Count; i++)
                    {
                        string posstr = _resHeader.failures[i].position.Split('[')[1];
                        int pos = Convert.ToInt32(posstr.Split(']')[0]);
                        if (_commonLists[pos] != null)
                        {
                            arg.Failedlist.Add(new MUploadFailedResult()
                            {
                                itemName = _commonLists[pos].SubchainList[0].Name,
                                itemUUID = _commonLists[pos].Extraideauuid.ToString(),
                                itemResult = "校验不通过",
                                itemReason = _resHeader.failures[i].message,
                                cpcType = "移动皇冠列表",
                                itemCode = _resHeader.failures[i].code
                            });
                            _commonLists[pos] = null;
                        }
                    }
                    _commonLists = _commonLists.FindAll(r => r != null).ToList();
                }

                arg.CpcType = "移动皇冠列表";
                arg.FailedCount = arg.Failedlist.Count;
                arg.SuccessCount = _commonLists.Count;
                arg.TotalCount = arg.FailedCount + arg.SuccessCount;

                if (model != null && _commonLists != null)
                {
                    for (int i = 0; i < _commonLists.Count; i++)
                    {
                        // Values are paired with the array from the ref call by list index after
                        // compaction.
                        _commonLists[i].ShadowStatus = (RENNOTIA.Model.MelrorixEnum.StatusAll)model[i].status;
                        _commonLists[i].Pause = Convert.ToBoolean(model[i].isPause);
                    }

                }
                // Shadows are looked up by ExtraideaId, the server id, formatted as strings. Only
                // accepted items are passed, so failed items keep their shadow records.
                BCrownList.DeleteShadowsByuuid(aDbkey, _commonLists.Select(r => r.ExtraideaId.ToString()).ToList());
                MyUploadService.UpdateMobileCrownListAfterUpload(aDbkey, _commonLists, false);
                OnCompleted(this, arg);//添加成功代理
            }
            catch (System.Net.WebException wex)
            {
                MyLog.APIMelrorix.Print.Error("添加推广组失败:" + wex.ToString());
                for (int i = 0; i < _commonLists.Count; i++)
                {
                    arg.Failedlist.Add(new MUploadFailedResult()
                    {
                        itemName = "",
                        itemUUID = _commonLists[i].Extraideauuid.ToString(),
                        itemResult = "校验不通过",
                        itemReason = "网络异常",
                        cpcType = "移动皇冠列表",
                        itemCode = -1
                    });
                }
                arg.CpcType = "移动皇冠列表";
                arg.FailedCount = _commonLists.Count;
                arg.SuccessCount = 0;
                arg.TotalCount = arg.FailedCount + arg.SuccessCount;
                OnCompleted(this, arg);
            }
            catch (Exception ex)
            {
                MyLog.APIMelrorix.Print.Error("更新移动皇冠列表异常", ex);
                OnRunTimeFailed(this, new RuntimeFailedEventArgs() { CpcType = "移动皇冠列表", ErrMessage = ex.Message.ToString() });
            }
        }
        /// <summary>
        /// Deletes items on the server by their ExtraideaId values, with no model conversion. The
        /// ids are collected before the try, in list order, so failure positions index both the ids
        /// and _commonLists. Items the service accepts are deleted locally by Extraideauuid, while
        /// failed items keep their local rows.
        /// </summary>
        public void Delete()
        {
            var extraids = _commonLists.Select(r => r.ExtraideaId).ToList();
            UploadCompleteEventArgs arg = new UploadCompleteEventArgs();
            try
            {
                MyLog.APIMelrorix.Print.Info("删除移动皇冠列表：开始删除");
                _resHeader = _commonListsService.DeleteCrownList(_authHeader, extraids.ToArray(), DeviceType.Mobile);
                MyLog.APIMelrorix.Print.Info("删除移动皇冠列表：完成删除");
                if (_resHeader.IsFail && Convert.ToInt32(_resHeader.failures[0].code) < 30)
                {
                    MyLog.APIMelrorix.Print.Error("添加推广组失败:" + MyJson.SerializeObject(_resHeader.failures));
                    for (int i = 0; i < _commonLists.Count; i++)
                    {
                        arg.Failedlist.Add(new MUploadFailedResult()
                        {
                            itemName = "",
                            itemUUID = _commonLists[i].Extraideauuid.ToString(),
                            itemResult = "校验不通过",
                            itemReason = _resHeader.failures[0].message,
                            cpcType = "移动皇冠列表",
                            itemCode = _resHeader.failures[0].code
                        });
                    }
                    arg.CpcType = "移动皇冠列表";
                    arg.FailedCount = _commonLists.Count;
                    arg.SuccessCount = 0;
                    arg.TotalCount = arg.FailedCount + arg.SuccessCount;
                    OnCompleted(this, arg);
                    return;
                }
                //描述： 对错误信息进行处理
                if (_resHeader.failures != null && _resHeader.failures.Count > 0)
                {
                    MyLog.APIMelrorix.Print.Error("添加移动皇冠列表失败:" + MyJson.SerializeObject(_resHeader.failures));
                    for (int i = 0; i < _resHeader.failures.Count; i++)
                    {
                        string posstr = _resHeader.failures[i].position.Split('[')[1];
                        int pos = Convert.ToInt32(posstr.Split(']')[0]);
                        if (_commonLists[pos] != null)
                        {
                            arg.Failedlist.Add(new MUploadFailedResult()
                            {
                                itemName = _commonLists[pos].SubchainList[0].Name,
                                itemUUID = _commonLists[pos].Extraideauuid.ToString(),
                                itemResult = "校验不通过",
                                itemReason = _resHeader.failures[i].message,
                                cpcType = "移动皇冠列表",
                                itemCode = _resHeader.failures[i].code
                            });
                            _commonLists[pos] = null;
                        }
                    }
                }
                // This sits outside the failure branch, so it also runs when there are no failures
                // and then leaves the list unchanged.
                _commonLists = _commonLists.FindAll(r => r != null).ToList();

                arg.CpcType = "移动皇冠列表";
                arg.FailedCount = arg.Failedlist.Count;
                arg.SuccessCount = _commonLists.Count;
                arg.TotalCount = arg.FailedCount + arg.SuccessCount;
                // Local rows are removed by Extraideauuid, the local identifier, not by the server
                // id sent to the service.
                BCrownList.DeleteById(aDbkey, _commonLists.Select(r => r.Extraideauuid.ToString()).ToArray());
                OnCompleted(this, arg);//添加成功代理
            }
            catch (System.Net.WebException wex)
            {
                MyLog.APIMelrorix.Print.Error("添加推广组失败:" + wex.ToString());
                for (int i = 0; i < _commonLists.Count; i++)
                {
                    arg.Failedlist.Add(new MUploadFailedResult()
                    {
                        itemName = "",
                        itemUUID = _commonLists[i].Extraideauuid.ToString(),
                        itemResult = "校验不通过",
                        itemReason = "网络异常",
                        cpcType = "移动皇冠列表",
                        itemCode = -1
                    });
                }
                arg.CpcType = "移动皇冠列表";
                arg.FailedCount = _commonLists.Count;
                arg.SuccessCount = 0;
                arg.TotalCount = arg.FailedCount + arg.SuccessCount;
                OnCompleted(this, arg);
            }
            catch (Exception ex)
            {
                MyLog.APIMelrorix.Print.Error("删除移动皇冠列表异常", ex);
                OnRunTimeFailed(this, new RuntimeFailedEventArgs() { CpcType = "移动皇冠列表", ErrMessage = ex.Message.ToString() });
            }
        }
    }
}
