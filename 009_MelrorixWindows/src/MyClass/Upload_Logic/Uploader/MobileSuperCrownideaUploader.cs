/*
 * Sends a batch of mobile super crown ideas to the remote service to be added, updated or deleted,
 * then records the outcome in the current account's upload database. The constructor keeps the
 * batch in _mobileSuperCrownideas, builds the auth header and the DBKey, and all three operations
 * share that list. Each operation calls the service, then sorts failures into two cases: a
 * whole-batch failure, or per-item failures located by index. It compacts the list to the accepted
 * items, writes them locally and raises OnCompleted with counts and a Failedlist. A WebException
 * marks every item failed under code -1; any other exception goes to OnRunTimeFailed.
 */
using Melrorix.Windows.MyControl;
using System;
using System.Collections.Generic;
using System.Linq;
using RENNOTIA.Log;
using RENNOTIA.API.Melrorix.Servers;
using RENNOTIA.Model;
using RENNOTIA.Common;
using RENNOTIA.Bll;
using RENNOTIA.API.Melrorix;

namespace Melrorix.Windows.MyClass.Upload_Logic.Uploader
{
    public class MobileSuperCrownideaUploader : IUploader
    {
        /// <summary>
        /// Each operation nulls the failed entries in this list and then replaces it with a
        /// compacted list, so after a call it holds only the accepted items.
        /// </summary>
        public List<MSuperCrownidea> _mobileSuperCrownideas;
        //完成时的回调函数
        public event EventHandler<UploadCompleteEventArgs> OnCompleted;
        //异常时的回调函数
        public event EventHandler<RuntimeFailedEventArgs> OnRunTimeFailed;

        //声明服务
        private ServiceCpcSuperCrownidea _supercrownideaService;
        //认证SOAP头
        private MyAuthHeader _authHeader;
        //响应SOAP头
        private MyResHeader _resHeader;
        //上传的快捷
        private DBKey aDbkey;

        public MobileSuperCrownideaUploader(List<MSuperCrownidea> mobileSuperCrownideas, bool isFirst)
        {
            _mobileSuperCrownideas = mobileSuperCrownideas;
            _authHeader = new MyAuthHeader(BUser.LoginUserDicsGet(BUser.CurrentUser));
            // The service, auth header and DBKey are created once here, and every later call from
            // Add, Update and Delete uses them.
            _supercrownideaService = new ServiceCpcSuperCrownidea();
            //获取上传库的快捷方式
            aDbkey = new DBKey
            {
                Type = RENNOTIA.Model.DBType.UploadDB,
                Key = BUser.CurrentUser.AccountID.ToString()
            };
        }


        /// <summary>
        /// 添加移动超级皇冠创意发送请求
        /// </summary>
        public void Add()
        {
            UploadCompleteEventArgs e = new UploadCompleteEventArgs();
            // The false flag selects the add form of the conversion; Update passes true. The array
            // is sent by ref, and its returned contents are read later for the ids and statuses
            // the service assigned.
            RENNOTIA.API.Melrorix.SuperCrownService.CpcSuperCrownType[] cpcSuperCrownTypes = MyModelConvert.ModelSuperCrownideaToCpcSuperCrownideaType(_mobileSuperCrownideas, false).ToArray();
            try
            {
                MyLog.APIMelrorix.Print.Info("添加移动超级皇冠创意：开始添加");
                _resHeader = _supercrownideaService.AddIdea(_authHeader, ref cpcSuperCrownTypes);
                MyLog.APIMelrorix.Print.Info("添加移动超级皇冠创意：完成添加");

                #region 添加出错的创意
                // When the response fails and its first failure code is below 30, the whole batch
                // counts as failed: every item gets a Failedlist row with that first failure's
                // message and code, and nothing is written locally. Codes of 30 and above fall
                // through to per-item handling. A failed response whose failures list is empty
                // throws here and ends in OnRunTimeFailed.
                if (_resHeader.IsFail && Convert.ToInt32(_resHeader.failures[0].code) < 30)
                {
                    MyLog.APIMelrorix.Print.Error("添加移动超级皇冠创意失败:" + MyJson.SerializeObject(_resHeader.failures));

                    for (int i = 0; i < _mobileSuperCrownideas.Count; i++)
                    {
                        e.Failedlist.Add(new MUploadFailedResult()
                        {
                            itemName = "",
                            itemUUID = _mobileSuperCrownideas[i].Extraideauuid.ToString(),
                            itemResult = "校验不通过",
                            itemReason = _resHeader.failures[0].message,
                            cpcType = "移动超级皇冠创意",
                            itemCode = _resHeader.failures[0].code
                        });
                    }
                    e.CpcType = "移动超级皇冠创意";
                    e.FailedCount = _mobileSuperCrownideas.Count;
                    e.SuccessCount = 0;
                    e.TotalCount = e.FailedCount + e.SuccessCount;
                    OnCompleted(this, e);
                    return;
                }
                if (_resHeader.failures != null && _resHeader.failures.Count > 0)
                {
                    MyLog.APIMelrorix.Print.Error("添加移动超级皇冠创意失败:" + MyJson.SerializeObject(_resHeader.failures));
                    for (int i = 0; i < _resHeader.failures.Count; i++)
                    {
                        // The failed item's index is the text between the first '[' and the next
                        // ']'. A position such as x[3] gives index 3, so item 3 is reported with
                        // its Description and marked null. A repeated position finds the entry
                        // already null and adds no second row.
                        string positionStr = _resHeader.failures[i].position.Split('[')[1];
                        int fi = Convert.ToInt32(positionStr.Split(']')[0]);
                        if (_mobileSuperCrownideas[fi] != null)
                        {
                            e.Failedlist.Add(new MUploadFailedResult()
                            {
                                itemName = _mobileSuperCrownideas[fi].Description,
                                itemUUID = _mobileSuperCrownideas[fi].Extraideauuid.ToString(),
                                itemResult = "校验不通过",
                                itemReason = _resHeader.failures[i].message,
                                cpcType = "移动超级皇冠创意",
                                itemCode = _resHeader.failures[i].code
                            });
                            _mobileSuperCrownideas[fi] = null;
                        }
                    }
                }
                if (cpcSuperCrownTypes != null)
                    cpcSuperCrownTypes = cpcSuperCrownTypes.Where((t, k) => _mobileSuperCrownideas[k] != null).ToArray();
                _mobileSuperCrownideas = _mobileSuperCrownideas.FindAll(r => r != null).ToList();

                e.CpcType = "移动超级皇冠创意";
                // With 5 items sent and 2 failures, FailedCount is 2, SuccessCount is 3 and
                // TotalCount is 5. FailedCount counts failed items, one row each in Failedlist.
                e.FailedCount = e.Failedlist.Count;
                e.SuccessCount = _mobileSuperCrownideas.Count;
                e.TotalCount = e.FailedCount + e.SuccessCount;
                #endregion

                #region 更新数据库
                // After filtering, entry i of the array and item i of the list describe the same
                // idea. The service's scId and scStatus are copied back before the batch is saved,
                // with true marking this as an add.
                if (cpcSuperCrownTypes != null)
                {
                    for (int i = 0; i < _mobileSuperCrownideas.Count; i++)
                    {
                        _mobileSuperCrownideas[i].ExtraideaId = cpcSuperCrownTypes[i].scId;
                        _mobileSuperCrownideas[i].Status = (MelrorixEnum.StatusAll)cpcSuperCrownTypes[i].scStatus;
                    }
                    MyUploadService.UpdateSuperCrownideaAfterUpload(aDbkey, _mobileSuperCrownideas, true);
                }
                #endregion
                OnCompleted(this, e);
            }
            catch (System.Net.WebException ex)
            {
                MyLog.APIMelrorix.Print.Error("添加移动超级皇冠创意失败:" + ex.ToString());
                // The service call is the only step in the try block that does network I/O, so
                // when this handler runs no entry has been nulled yet and every item of the batch
                // is reported.
                for (int i = 0; i < _mobileSuperCrownideas.Count; i++)
                {
                    e.Failedlist.Add(new MUploadFailedResult()
                    {
                        itemName = "",
                        itemUUID = _mobileSuperCrownideas[i].Extraideauuid.ToString(),
                        itemResult = "校验不通过",
                        itemReason = "网络异常",
                        cpcType = "移动超级皇冠创意",
                        itemCode = -1
                    });
                }
                e.CpcType = "移动超级皇冠创意";
                // A network failure counts the whole batch as failed: with 5 items, FailedCount is
                // 5, SuccessCount is 0 and TotalCount is 5.
                e.FailedCount = _mobileSuperCrownideas.Count;
                e.SuccessCount = 0;
                e.TotalCount = e.FailedCount + e.SuccessCount;
                OnCompleted(this, e);
                return;
            }
            catch (Exception ex)
            {
                MyLog.APIMelrorix.Print.Error("添加移动超级皇冠创意异常", ex);
                OnRunTimeFailed(this, new RuntimeFailedEventArgs() { CpcType = "移动超级皇冠创意", ErrMessage = ex.Message.ToString() });
                return;
            }
        }

        /// <summary>
        /// 更新移动超级皇冠创意发送请求
        /// /// </summary>
        public void Update()
        {
            // Conversion with true builds the update form of the request. It runs before the try
            // block, so a conversion error propagates to the caller instead of reaching
            // OnRunTimeFailed.
            RENNOTIA.API.Melrorix.SuperCrownService.CpcSuperCrownType[] cpcSuperCrownTypes = MyModelConvert.ModelSuperCrownideaToCpcSuperCrownideaType(_mobileSuperCrownideas, true).ToArray();
            UploadCompleteEventArgs e = new UploadCompleteEventArgs();
            try
            {
                MyLog.APIMelrorix.Print.Info("更新移动超级皇冠创意：开始更新");

                _resHeader = _supercrownideaService.UpdateIdea(_authHeader, ref cpcSuperCrownTypes);

                MyLog.APIMelrorix.Print.Info("更新移动超级皇冠创意：完成更新");

                #region 更新出错的创意
                // The whole-batch test and the per-item parsing below match Add. An update that
                // fails as a whole leaves both the list and the local database unchanged.
                if (_resHeader.IsFail && Convert.ToInt32(_resHeader.failures[0].code) < 30)
                {
                    MyLog.APIMelrorix.Print.Error("添加移动超级皇冠创意失败:" + MyJson.SerializeObject(_resHeader.failures));

                    for (int i = 0; i < _mobileSuperCrownideas.Count; i++)
                    {
                        e.Failedlist.Add(new MUploadFailedResult()
                        {
                            itemName = "",
                            itemUUID = _mobileSuperCrownideas[i].Extraideauuid.ToString(),
                            itemResult = "校验不通过",
                            itemReason = _resHeader.failures[0].message,
                            cpcType = "移动超级皇冠创意",
                            itemCode = _resHeader.failures[0].code
                        });
                    }
                    e.CpcType = "移动超级皇冠创意";
                    e.FailedCount = _mobileSuperCrownideas.Count;
                    e.SuccessCount = 0;
                    e.TotalCount = e.FailedCount + e.SuccessCount;
                    OnCompleted(this, e);
                    return;
                }
                if (_resHeader.failures != null && _resHeader.failures.Count > 0)
                {
                    MyLog.APIMelrorix.Print.Error("添加移动超级皇冠创意失败:" + MyJson.SerializeObject(_resHeader.failures));
                    for (int i = 0; i < _resHeader.failures.Count; i++)
                    {
                        string positionStr = _resHeader.failures[i].position.Split('[')[1];
                        int fi = Convert.ToInt32(positionStr.Split(']')[0]);
                        if (_mobileSuperCrownideas[fi] != null)
                        {
                            e.Failedlist.Add(new MUploadFailedResult()
                            {
                                itemName = _mobileSuperCrownideas[fi].Description,
                                itemUUID = _mobileSuperCrownideas[fi].Extraideauuid.ToString(),
                                itemResult = "校验不通过",
                                itemReason = _resHeader.failures[i].message,
                                cpcType = "移动超级皇冠创意",
                                itemCode = _resHeader.failures[i].code
                            });
                            _mobileSuperCrownideas[fi] = null;
                        }
                    }
                }
                if (cpcSuperCrownTypes != null)
                    cpcSuperCrownTypes = cpcSuperCrownTypes.Where((t, k) => _mobileSuperCrownideas[k] != null).ToArray();
                _mobileSuperCrownideas = _mobileSuperCrownideas.FindAll(r => r != null).ToList();

                e.CpcType = "移动超级皇冠创意";
                // FailedCount is the number of Failedlist rows, one for each distinct failed
                // index, so TotalCount can be less than the number of failure entries when
                // positions repeat.
                e.FailedCount = e.Failedlist.Count;
                e.SuccessCount = _mobileSuperCrownideas.Count;
                e.TotalCount = e.FailedCount + e.SuccessCount;
                #endregion

                #region 更新数据库
                if (cpcSuperCrownTypes != null)
                {
                    for (int i = 0; i < _mobileSuperCrownideas.Count; i++)
                    {
                        // Update copies back the pause flag, the id and the status. The status
                        // goes into ShadowStatus rather than Status, and the save passes false to
                        // mark an update.
                        _mobileSuperCrownideas[i].Pause = Convert.ToBoolean(cpcSuperCrownTypes[i].isPause);
                        _mobileSuperCrownideas[i].ExtraideaId = cpcSuperCrownTypes[i].scId;
                        _mobileSuperCrownideas[i].ShadowStatus = (MelrorixEnum.StatusAll)cpcSuperCrownTypes[i].scStatus;
                    }
                    MyUploadService.UpdateSuperCrownideaAfterUpload(aDbkey, _mobileSuperCrownideas, false);
                }
                #endregion
                // OnCompleted is raised only after the local write has finished. If the write
                // throws, the generic handler raises OnRunTimeFailed instead.
                OnCompleted(this, e);
            }
            catch (System.Net.WebException ex)
            {
                MyLog.APIMelrorix.Print.Error("添加移动超级皇冠创意失败:" + ex.ToString());
                for (int i = 0; i < _mobileSuperCrownideas.Count; i++)
                {
                    e.Failedlist.Add(new MUploadFailedResult()
                    {
                        itemName = "",
                        itemUUID = _mobileSuperCrownideas[i].Extraideauuid.ToString(),
                        itemResult = "校验不通过",
                        itemReason = "网络异常",
                        cpcType = "移动超级皇冠创意",
                        itemCode = -1
                    });
                }
                e.CpcType = "移动超级皇冠创意";
                e.FailedCount = _mobileSuperCrownideas.Count;
                e.SuccessCount = 0;
                e.TotalCount = e.FailedCount + e.SuccessCount;
                OnCompleted(this, e);
                return;
            }
            catch (Exception ex)
            {
                MyLog.APIMelrorix.Print.Error("更新移动超级皇冠创意异常", ex);
                OnRunTimeFailed(this, new RuntimeFailedEventArgs() { CpcType = "移动超级皇冠创意", ErrMessage = ex.Message.ToString() });
                return;
            }
        }

        /// <summary>
        /// 删除移动超级皇冠创意发送请求
        /// </summary>
        public void Delete()
        {
            UploadCompleteEventArgs e = new UploadCompleteEventArgs();

            // ExtraideaId values are converted to long in list order, so a failure position
            // indexes both this array and _mobileSuperCrownideas.
            List<long> mobileSuperCrownideaIds = _mobileSuperCrownideas.Select(r => Convert.ToInt64(r.ExtraideaId)).ToList();
            try
            {
                MyLog.APIMelrorix.Print.Info("删除移动超级皇冠创意：开始删除");
                _resHeader = _supercrownideaService.DeleteIdea(_authHeader, mobileSuperCrownideaIds.ToArray());
                MyLog.APIMelrorix.Print.Info("删除移动超级皇冠创意：完成删除");

                #region 删除出错的创意
                // A whole-batch failure reports every item as failed and deletes nothing locally.
                if (_resHeader.IsFail && Convert.ToInt32(_resHeader.failures[0].code) < 30)
                {
                    MyLog.APIMelrorix.Print.Error("添加移动超级皇冠创意失败:" + MyJson.SerializeObject(_resHeader.failures));

                    for (int i = 0; i < _mobileSuperCrownideas.Count; i++)
                    {
                        e.Failedlist.Add(new MUploadFailedResult()
                        {
                            itemName = "",
                            itemUUID = _mobileSuperCrownideas[i].Extraideauuid.ToString(),
                            itemResult = "校验不通过",
                            itemReason = _resHeader.failures[0].message,
                            cpcType = "移动超级皇冠创意",
                            itemCode = _resHeader.failures[0].code
                        });
                    }
                    e.CpcType = "移动超级皇冠创意";
                    e.FailedCount = _mobileSuperCrownideas.Count;
                    e.SuccessCount = 0;
                    e.TotalCount = e.FailedCount + e.SuccessCount;
                    OnCompleted(this, e);
                    return;
                }
                if (_resHeader.failures != null && _resHeader.failures.Count > 0)
                {
                    MyLog.APIMelrorix.Print.Error("添加移动超级皇冠创意失败:" + MyJson.SerializeObject(_resHeader.failures));
                    for (int i = 0; i < _resHeader.failures.Count; i++)
                    {
                        string positionStr = _resHeader.failures[i].position.Split('[')[1];
                        int fi = Convert.ToInt32(positionStr.Split(']')[0]);
                        if (_mobileSuperCrownideas[fi] != null)
                        {
                            e.Failedlist.Add(new MUploadFailedResult()
                            {
                                itemName = _mobileSuperCrownideas[fi].Description,
                                itemUUID = _mobileSuperCrownideas[fi].Extraideauuid.ToString(),
                                itemResult = "校验不通过",
                                itemReason = _resHeader.failures[i].message,
                                cpcType = "移动超级皇冠创意",
                                itemCode = _resHeader.failures[i].code
                            });
                            // Nulling the entry keeps a failed idea out of the local delete below,
                            // so its row stays in the upload database.
                            _mobileSuperCrownideas[fi] = null;
                        }
                    }
                }
                _mobileSuperCrownideas = _mobileSuperCrownideas.FindAll(r => r != null).ToList();

                e.CpcType = "移动超级皇冠创意";
                e.FailedCount = e.Failedlist.Count;
                e.SuccessCount = _mobileSuperCrownideas.Count;
                e.TotalCount = e.FailedCount + e.SuccessCount;
                #endregion

                #region 更新数据库
                // Delete sends plain ids, so no returned array needs filtering. Only the items the
                // service accepted are removed locally, keyed by the string form of Extraideauuid.
                BMobileSuperCrownidea.DeleteById(aDbkey, _mobileSuperCrownideas.Select(r => r.Extraideauuid.ToString()).ToArray());
                #endregion
                OnCompleted(this, e);
            }
            catch (System.Net.WebException ex)
            {
                MyLog.APIMelrorix.Print.Error("添加移动超级皇冠创意失败:" + ex.ToString());
                // On a network error no local row is deleted and every item is listed with code
                // -1.
                for (int i = 0; i < _mobileSuperCrownideas.Count; i++)
                {
                    e.Failedlist.Add(new MUploadFailedResult()
                    {
                        itemName = "",
                        itemUUID = _mobileSuperCrownideas[i].Extraideauuid.ToString(),
                        itemResult = "校验不通过",
                        itemReason = "网络异常",
                        cpcType = "移动超级皇冠创意",
                        itemCode = -1
                    });
                }
                e.CpcType = "移动超级皇冠创意";
                e.FailedCount = _mobileSuperCrownideas.Count;
                e.SuccessCount = 0;
                e.TotalCount = e.FailedCount + e.SuccessCount;
                OnCompleted(this, e);
                return;
            }
            catch (Exception ex)
            {
                // Any exception other than WebException, including one from the local delete, ends
                // here. OnRunTimeFailed then carries only the exception message, without per-item
                // results.
                MyLog.APIMelrorix.Print.Error("删除移动超级皇冠创意异常", ex);
                OnRunTimeFailed(this, new RuntimeFailedEventArgs() { CpcType = "移动超级皇冠创意", ErrMessage = ex.Message.ToString() });
                return;
            }
        }

        static Object updatedatalock = new Object();
    }
}
