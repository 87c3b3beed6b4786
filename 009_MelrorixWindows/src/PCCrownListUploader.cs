/*
 * Sends a batch of crown list models to the crown list web service to add, update or delete them,
 * then reports per-item outcomes and syncs the local account database. Add, Update and Delete each
 * follow the same path: build the request from _commonLists, call the service with the auth header
 * built in the constructor, and read the response as either a batch-wide rejection or per-item
 * failures located by index. Each then drops failed items from _commonLists, writes the survivors
 * to the database and raises OnCompleted with counts. Because _commonLists is replaced by the
 * surviving items, a later call on the same instance works only on items that passed earlier.
 * Network errors mark every item as failed, while any other exception goes to OnRunTimeFailed
 * instead.
 */
using Newtonsoft.Json;
using RENNOTIA.API.Melrorix;
using RENNOTIA.API.Melrorix.CrownListService;
using RENNOTIA.API.Melrorix.Servers;
using RENNOTIA.Bll;
using RENNOTIA.Common;
using RENNOTIA.Log;
using RENNOTIA.Model;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using DeviceType = RENNOTIA.Model.MelrorixEnum.DeviceType;
using StatusAll = RENNOTIA.Model.MelrorixEnum.StatusAll;

namespace Melrorix.Windows
{
    /// <summary>
    ///  移动皇冠列表投放
    /// </summary>
    public class PCCrownListUploader : IUploader
    {
        public List<MCrownList> _commonLists;//皇冠列表
        /// <summary>
        /// Service client shared by all three operations; every call to it passes
        /// DeviceType.Mobile.
        /// </summary>
        private ServiceCrownList _commonListsService;
        /// <summary>
        /// Built once in the constructor from the current user's login data, so the instance keeps
        /// the credentials in effect when it was created.
        /// </summary>
        private MyAuthHeader _authHeader;

        /// <summary>
        /// Response header of the most recent service call; each operation overwrites it before
        /// reading its failures.
        /// </summary>
        private MyResHeader _resHeader;

        private DBKey aDbkey;//数据库连接

        /// <summary>
        /// Raised for every outcome that yields counts, including batch rejection and network
        /// errors. It is invoked without a null check, so a handler must be attached before any
        /// operation runs.
        /// </summary>
        public event EventHandler<UploadCompleteEventArgs> OnCompleted;
        /// <summary>
        /// Raised only from the general catch blocks, carrying the exception message, when no
        /// counts are produced.
        /// </summary>
        public event EventHandler<RuntimeFailedEventArgs> OnRunTimeFailed;

        /// <summary>
        /// Keeps the caller's list reference itself, so nulling failed entries during an operation
        /// changes the caller's list before the field is replaced by a filtered copy.
        /// </summary>
        public PCCrownListUploader(List<MCrownList> commonLists, bool isFirst)
        {
            _commonLists = commonLists;
            _authHeader = new MyAuthHeader(BUser.LoginUserDicsGet(BUser.CurrentUser));
            _commonListsService = new ServiceCrownList();
            // Scopes later local database writes to the account of the user who was current at
            // construction.
            aDbkey = new DBKey() { Type = DBType.Account, Key = BUser.CurrentUser.AccountID.ToString() };
        }

        /// <summary>
        /// Adds every item in _commonLists through the service, then stores the returned ids and
        /// statuses locally for the items that were accepted.
        /// </summary>
        public void Add()
        {
            UploadCompleteEventArgs result = new UploadCompleteEventArgs();
            // Converted with the flag false, where Update passes true; the array is passed by ref
            // below so that values the service returns in it can be read back afterwards.
            CrownListType[] uploadObjs = MyModelConvert.ModelCrownListToCrownListType(_commonLists, false).ToArray();
            //错误的账户下标
            SortedSet<int> errorIdxs = new SortedSet<int>();

            try
            {

                MyLog.APIMelrorix.Print.Info("添加计算机皇冠列表：开始添加");
                _resHeader = _commonListsService.AddCrownList(_authHeader, ref uploadObjs, DeviceType.Mobile);
                MyLog.APIMelrorix.Print.Info("添加计算机皇冠列表：完成添加");

                // A failing response whose first failure code is below 30 is treated as a
                // rejection of the whole batch; codes of 30 or above fall through to per-item
                // parsing.
                if (_resHeader.IsFail && Convert.ToInt32(_resHeader.failures[0].code) < 30)
                {
                    MyLog.APIMelrorix.Print.Error("添加计算机皇冠列表失败:" + MyJson.SerializeObject(_resHeader.failures));
                    // Every item is reported with the first failure's message and code and an
                    // empty name, since no single position is blamed.
                    for (int i = 0; i < _commonLists.Count; i++)
                    {
                            result.Failedlist.Add(new MUploadFailedResult
                            {
                                
                                 itemName = "",
                                 itemUUID = _commonLists[i].Extraideauuid.ToString(),
                                 itemResult = "校验不通过",
                                 itemReason = _resHeader.failures[0].message,
                                 cpcType = "计算机皇冠列表",
                                 itemCode = _resHeader.failures[0].code
                             });
                      }

                    

                    result.CpcType = "计算机皇冠列表";
                    result.FailedCount = _commonLists.Count;
                    result.SuccessCount = 0;
                    result.TotalCount = result.FailedCount + result.SuccessCount;
                    OnCompleted(this, result);
                    return;
                }
                else
                {
                    // Each failure carries a position string that identifies the offending item in
                    // the submitted batch.
                    if (_resHeader.failures != null && _resHeader.failures.Count > 0)
                    {
                        //解析失败原因
                        MyLog.APIMelrorix.Print.Error("添加计算机皇冠列表失败:" + MyJson.SerializeObject(_resHeader.failures));
                        for (int i = 0; i < _resHeader.failures.Count; i++)
                        {
                            // Example: position "items[2].name" splits on '[' to "2].name", then
                            // on ']' to "2", giving index 2. A position without '[' or an index
                            // past the list throws here, and the general catch reports it.
                            string pos = _resHeader.failures[i].position.Split('[')[1];
                            int index = Convert.ToInt32(pos.Split(']')[0]);

                            // Several failures for the same item are reported once: the first
                            // message wins and later ones find the slot already null.
                            if (_commonLists[index] != null)
                            {
                                // The name comes from the item's first SubchainList entry, so an
                                // item with an empty SubchainList throws here and the general
                                // catch reports it.
                                result.Failedlist.Add(new MUploadFailedResult
                                {
                                    itemName = _commonLists[index].SubchainList[0].Name,
                                    itemUUID = _commonLists[index].Extraideauuid.ToString(), 
                                    itemResult = "校验不通过",
                                    itemReason = _resHeader.failures[i].message,
                                    cpcType = "计算机皇冠列表",
                                    itemCode=_resHeader.failures[i].code
                                });
                                // Slots are nulled rather than removed so that later positions
                                // still map to the original indexes; compaction waits until the
                                // loop ends.
                                _commonLists[index] = null;
                            }

                        }
                    }
                  
                    // From here the field holds only survivors. Example: 5 items with failures at
                    // positions 1 and 3 leave 3, giving FailedCount 2, SuccessCount 3 and
                    // TotalCount 5.
                    _commonLists = _commonLists.FindAll(r => r != null).ToList();

                    result.CpcType = "计算机皇冠列表";
                    // This counts failed items, not failure entries.
                    result.FailedCount = result.Failedlist.Count;
                    result.SuccessCount = _commonLists.Count;
                    result.TotalCount = result.FailedCount + result.SuccessCount;
                    if (uploadObjs != null)
                    {
                        // Pairs the i-th surviving item with the i-th element of the array the
                        // service returned, by position alone.
                        for (int i = 0; i < _commonLists.Count; i++)
                        {
                            _commonLists[i].ExtraideaId = uploadObjs[i].crownListId;
                            _commonLists[i].Status = (StatusAll)uploadObjs[i].status;
                        }
                        // Passes true for an add; Update calls the same method with false.
                        MyUploadService.UpdateMobileCrownListAfterUpload(aDbkey, _commonLists, true);
                    }
                    OnCompleted(this, result);
                }
            }
            catch (WebException webExc)
            {
                // A network error marks every item that is still in _commonLists as failed, with
                // code -1 and a network reason, and still ends in OnCompleted rather than
                // OnRunTimeFailed.
                MyLog.APIMelrorix.Print.Error("添加计算机皇冠列表失败:" + webExc.ToString());
                for (int i = 0; i < _commonLists.Count; i++)
                {
              
                    result.Failedlist.Add(new MUploadFailedResult
                    {
                        itemName = "",

                        itemUUID = _commonLists[i].Extraideauuid.ToString(),
                        itemResult = "校验不通过",
                        itemReason = "网络异常",
                        cpcType = "计算机皇冠列表",
                        itemCode=-1
                    });

                }
              
                result.CpcType = "计算机皇冠列表";
                result.FailedCount = _commonLists.Count;
                result.SuccessCount = 0;
                result.TotalCount = result.FailedCount + result.SuccessCount;
                OnCompleted(this, result);
            }
            catch (Exception ex)
            {
                // Any other exception, including the parsing and indexing errors above, skips the
                // counts and is reported only through OnRunTimeFailed.
                MyLog.APIMelrorix.Print.Error("添加计算机皇冠列表异常", ex);
                OnRunTimeFailed(this, new RuntimeFailedEventArgs { CpcType = "计算机皇冠列表", ErrMessage = ex.Message.ToString() });
            }
        }
        static object updatedatalock = new object();

        /// <summary>
        /// Sends changes to every item in _commonLists, then clears their local shadow rows and
        /// records the returned shadow status and pause state.
        /// </summary>
        public void Update()
        {
            UploadCompleteEventArgs result = new UploadCompleteEventArgs();
            // Converted with the flag true, where Add passes false; the array again goes by ref so
            // the returned values can be read.
            CrownListType[] uploadObjs = MyModelConvert.ModelCrownListToCrownListType(_commonLists, true).ToArray();
            //错误的账户下标
            SortedSet<int> errorIdxs = new SortedSet<int>();

            try
            {

                MyLog.APIMelrorix.Print.Info("更新计算机皇冠列表：开始更新");
                _resHeader = _commonListsService.UpdateCrownList(_authHeader, ref uploadObjs, DeviceType.Mobile);
                MyLog.APIMelrorix.Print.Info("更新计算机皇冠列表：完成更新");

                // Same rule as Add: a first failure code below 30 rejects the whole batch, with no
                // local changes.
                if (_resHeader.IsFail && Convert.ToInt32(_resHeader.failures[0].code) < 30)
                {

                    MyLog.APIMelrorix.Print.Error("添加计算机皇冠列表失败:" + MyJson.SerializeObject(_resHeader.failures));
                    for (int i = 0; i < _commonLists.Count; i++)
                    {
                        result.Failedlist.Add(new MUploadFailedResult
                       {
                           itemName = "",

                           itemUUID = _commonLists[i].Extraideauuid.ToString(),
                           itemResult = "校验不通过",
                           itemReason = _resHeader.failures[0].message,
                           cpcType = "计算机皇冠列表",
                           itemCode = _resHeader.failures[0].code
                       });
                    }
                     
                   

                    result.CpcType = "计算机皇冠列表";
                    result.FailedCount =_commonLists.Count;
                    result.SuccessCount = 0;
                    result.TotalCount = result.FailedCount + result.SuccessCount;
                    OnCompleted(this, result);
                    return;
                }
                else
                {
                    // Failures are mapped back to items by the bracketed index, as in Add.
                    if (_resHeader.failures != null && _resHeader.failures.Count > 0)
                    {
                        //解析失败原因
                        MyLog.APIMelrorix.Print.Error("添加计算机皇冠列表失败:" + MyJson.SerializeObject(_resHeader.failures));
                        for (int i = 0; i < _resHeader.failures.Count; i++)
                        {
                            string pos = _resHeader.failures[i].position.Split('[')[1];
                            int index = Convert.ToInt32(pos.Split(']')[0]);

                            if (_commonLists[index] != null)
                            {
                                result.Failedlist.Add(new MUploadFailedResult
                                {
                                    itemName = _commonLists[index].SubchainList[0].Name,
                                    itemUUID = _commonLists[index].Extraideauuid.ToString(),
                                    itemResult = "校验不通过",
                                    itemReason = _resHeader.failures[i].message,
                                    cpcType = "计算机皇冠列表",
                                    itemCode = _resHeader.failures[i].code
                                });
                                _commonLists[index] = null;
                            }

                        }
                    }

                    // After filtering, only items the service accepted get their shadows cleared
                    // and their values written.
                    _commonLists = _commonLists.FindAll(r => r != null).ToList();

                    result.CpcType = "计算机皇冠列表";
                    result.FailedCount = result.Failedlist.Count;
                    result.SuccessCount = _commonLists.Count;
                    result.TotalCount = result.FailedCount + result.SuccessCount;

                    // Shadow rows for the survivors are deleted by ExtraideaId before the new
                    // values are stored, and this runs even when the returned array is null.
                    BCrownList.DeleteShadowsByuuid(aDbkey, _commonLists.Select(r => r.ExtraideaId.ToString()).ToList());
                    if (uploadObjs != null)
                    {
                        for (int i = 0; i < _commonLists.Count; i++)
                        {
                            // The returned status goes into ShadowStatus, not Status as in Add,
                            // and the returned pause value is converted to a bool for Pause.
                            _commonLists[i].ShadowStatus = (StatusAll)uploadObjs[i].status;
                            _commonLists[i].Pause = Convert.ToBoolean(uploadObjs[i].isPause);
                        }
                        // false marks this write as an update rather than an add.
                        MyUploadService.UpdateMobileCrownListAfterUpload(aDbkey, _commonLists, false);
                    }
                    OnCompleted(this, result);
                }
            }
            catch (WebException webExc)
            {
                MyLog.APIMelrorix.Print.Error("添加计算机皇冠列表失败:" + webExc.ToString());
                for (int i = 0; i < _commonLists.Count; i++)
                {

                    result.Failedlist.Add(new MUploadFailedResult
                    {
                        itemName = "",

                        itemUUID = _commonLists[i].Extraideauuid.ToString(),
                        itemResult = "校验不通过",
                        itemReason = "网络异常",
                        cpcType = "计算机皇冠列表",
                        itemCode = -1
                    });

                }

                result.CpcType = "计算机皇冠列表";
                result.FailedCount = _commonLists.Count;
                result.SuccessCount = 0;
                result.TotalCount = result.FailedCount + result.SuccessCount;
                OnCompleted(this, result);
            }
            catch (Exception ex)
            {
                MyLog.APIMelrorix.Print.Error("更新计算机皇冠列表异常", ex);
                OnRunTimeFailed(this, new RuntimeFailedEventArgs { CpcType = "计算机皇冠列表", ErrMessage = ex.Message.ToString() });
            }
        }

        /// <summary>
        /// Deletes every item in _commonLists on the server by id, then deletes the accepted items
        /// from the local database.
        /// </summary>
        public void Delete()
        {
            // The server call is keyed by ExtraideaId, while failure reports and the local delete
            // below use Extraideauuid.
            List<long> crownListIdCol = _commonLists.Select(r => r.ExtraideaId).ToList();
            UploadCompleteEventArgs result = new UploadCompleteEventArgs();
            //错误的账户下标
            SortedSet<int> errorIdxs = new SortedSet<int>();

            try
            {

                MyLog.APIMelrorix.Print.Info("删除计算机皇冠列表：开始删除");
                // The ids go by value here, so no data comes back beyond the response header.
                _resHeader = _commonListsService.DeleteCrownList(_authHeader, crownListIdCol.ToArray(), DeviceType.Mobile);
                MyLog.APIMelrorix.Print.Info("删除计算机皇冠列表：完成删除");

                // Same batch-wide rule as Add and Update: a first failure code below 30 deletes
                // nothing locally.
                if (_resHeader.IsFail && Convert.ToInt32(_resHeader.failures[0].code) < 30)
                {

                    MyLog.APIMelrorix.Print.Error("添加计算机皇冠列表失败:" + MyJson.SerializeObject(_resHeader.failures));
                    for (int i = 0; i < _commonLists.Count; i++)
                    {
                        result.Failedlist.Add(new MUploadFailedResult
                        {
                            itemName = "",

                            itemUUID = _commonLists[i].Extraideauuid.ToString(),
                            itemResult = "校验不通过",
                            itemReason = _resHeader.failures[0].message,
                            cpcType = "计算机皇冠列表",
                            itemCode = _resHeader.failures[0].code
                        });
                    }



                    result.CpcType = "计算机皇冠列表";
                    result.FailedCount = _commonLists.Count;
                    result.SuccessCount = 0;
                    result.TotalCount = result.FailedCount + result.SuccessCount;
                    OnCompleted(this, result);
                    return;
                }
                else
                {
                    if (_resHeader.failures != null && _resHeader.failures.Count > 0)
                    {
                        //解析失败原因
                        MyLog.APIMelrorix.Print.Error("添加计算机皇冠列表失败:" + MyJson.SerializeObject(_resHeader.failures));
                        // Positions index into the id array, which was built from _commonLists in
                        // the same order, so they map straight back to items.
                        for (int i = 0; i < _resHeader.failures.Count; i++)
                        {
                            string pos = _resHeader.failures[i].position.Split('[')[1];
                            int index = Convert.ToInt32(pos.Split(']')[0]);

                            if (_commonLists[index] != null)
                            {
                                result.Failedlist.Add(new MUploadFailedResult
                                {
                                    itemName = _commonLists[index].SubchainList[0].Name,
                                    itemUUID = _commonLists[index].Extraideauuid.ToString(),
                                    itemResult = "校验不通过",
                                    itemReason = _resHeader.failures[i].message,
                                    cpcType = "计算机皇冠列表",
                                    itemCode = _resHeader.failures[i].code
                                });
                                _commonLists[index] = null;
                            }

                        }
                    }

                    // Items the server refused to delete are dropped here so their local rows are
                    // kept.
                    _commonLists = _commonLists.FindAll(r => r != null).ToList();

                    result.CpcType = "计算机皇冠列表";
                    result.FailedCount = result.Failedlist.Count;
                    result.SuccessCount = _commonLists.Count;
                    result.TotalCount = result.FailedCount + result.SuccessCount;

                  
                    // Local rows are removed only for the survivors, matched by Extraideauuid,
                    // before the result is raised.
                    BCrownList.DeleteById(aDbkey, _commonLists.Select(r => r.Extraideauuid.ToString()).ToArray());
                    OnCompleted(this, result);
                   
                }
            }
            catch (WebException webExc)
            {
                // As in the other operations, a network error fails every item and deletes nothing
                // locally.
                MyLog.APIMelrorix.Print.Error("添加计算机皇冠列表失败:" + webExc.ToString());
                for (int i = 0; i < _commonLists.Count; i++)
                {

                    result.Failedlist.Add(new MUploadFailedResult
                    {
                        itemName = "",

                        itemUUID = _commonLists[i].Extraideauuid.ToString(),
                        itemResult = "校验不通过",
                        itemReason = "网络异常",
                        cpcType = "计算机皇冠列表",
                        itemCode = -1
                    });

                }

                result.CpcType = "计算机皇冠列表";
                result.FailedCount = _commonLists.Count;
                result.SuccessCount = 0;
                result.TotalCount = result.FailedCount + result.SuccessCount;
                OnCompleted(this, result);
            }
            catch (Exception ex)
            {
                // Unexpected errors end the operation through OnRunTimeFailed without counts, as
                // in Add and Update.
                MyLog.APIMelrorix.Print.Error("删除计算机皇冠列表异常", ex);
                OnRunTimeFailed(this, new RuntimeFailedEventArgs { CpcType = "计算机皇冠列表", ErrMessage = ex.Message.ToString() });
            }
        }
    }
 }
