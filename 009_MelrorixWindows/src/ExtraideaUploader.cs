/*
 * Sends a batch of MExtraidea items to a remote service through ServiceCpcExtraIdea to add, update
 * or delete them, then reports the per-item outcome to subscribers. Each operation converts or
 * projects the batch and calls the service with the auth header built in the constructor. It then
 * sorts the response into three cases: a whole-batch rejection, per-item failures located by an
 * index parsed from each failure's position, or success. Surviving items are updated from the
 * response and written back through MyUploadService or the B* data classes under one sync-log
 * DBKey. Each operation replaces _extraideas with the survivors, so a later call on the same
 * instance sees only those.
 */
using RENNOTIA.Common;
using RENNOTIA.Model;
using System;
using System.Collections.Generic;
using System.Linq;
using RENNOTIA.API.Melrorix;
using RENNOTIA.Model;
using RENNOTIA.API.Melrorix.Servers;
using System.Net;
using RENNOTIA.API.Melrorix.CpcExtraIdeaService;

using System.Data;
using System.Data.SqlClient;

using RENNOTIA.Common;
using RENNOTIA.Bll;
using RENNOTIA.Log;
namespace Melrorix.Windows
{
    /// <summary>
    /// Results go out only through the two events, which are invoked without a null check, so
    /// handlers should be attached before Add, Update or Delete is called.
    /// </summary>
    public class ExtraideaUploader:IUploader
    {
        /// <summary>
        /// 完成事件
        /// </summary>
        public event EventHandler<UploadCompleteEventArgs> OnCompleted;
        /// <summary>
        /// 异常事件
        /// </summary>
        public event EventHandler<RuntimeFailedEventArgs> OnRunTimeFailed;
        /// <summary>
        /// The list is stored by reference, so until an operation filters it, failure handling sets
        /// entries of the caller's own list to null.
        /// </summary>
        public ExtraideaUploader(List<MExtraidea> extraideas, bool isFirst)
        {
            _extraideas = extraideas;
            // Built once from the current user's login data and reused for every service call, so
            // BUser.CurrentUser must already be set.
            _authHeader = new MyAuthHeader(BUser.LoginUserDicsGet(BUser.CurrentUser));
            _extraideaService = new ServiceCpcExtraIdea();
            // Every persistence call in this class uses this key, which selects the sync-log store
            // for the current account.
            aDbkey = new DBKey() { Type = DBType.SyncLog, Key = BUser.CurrentUser.AccountID.ToString() };
        }
        /// <summary>
        /// 皇冠样式生料列表
        /// </summary>
        public List<MExtraidea> _extraideas;
        /// <summary>
        /// 皇冠样式操作接口服务
        /// </summary>
        ServiceCpcExtraIdea _extraideaService;
        /// <summary>
        /// 登录授权信息
        /// </summary>
        MyAuthHeader _authHeader;
        /// <summary>
        /// 返回信息
        /// </summary>
        MyResHeader _resHeader;
          
        /// <summary>
        /// Shared by the add, update and delete write-backs, so all of them hit the same account's
        /// sync-log store.
        /// </summary>
        DBKey aDbkey;

        #region 添加
       /// <summary>
        /// 添加
        /// </summary>
        public void Add()
        {
            UploadCompleteEventArgs dat = new UploadCompleteEventArgs();
            
            CpcExIdeaType[] resData;

            // The false flag selects the add form of the conversion, where Update passes true.
            // resData goes by ref, so the service can fill it in and the filled array is read
            // after the call.
            resData = MyModelConvert.ModelExtraideaToCpcExIdeaType(_extraideas, false).ToArray();
            try
            {
                MyLog.APIMelrorix.Print.Info("添加皇冠样式：开始添加");
                _resHeader = _extraideaService.AddIdea(_authHeader, ref resData);
                MyLog.APIMelrorix.Print.Info("添加皇冠样式：完成添加");
                // A failing header whose first code is below 30 rejects the whole batch, and every
                // item gets that first message. For example, a first code of 25 marks all items
                // failed, while a code of 30 or more falls through to per-item handling below.
                if (_resHeader.IsFail && Convert.ToInt32(_resHeader.failures[0].code) < 30)
                {
                    MyLog.APIMelrorix.Print.Error("添加皇冠样式失败:" + MyJson.SerializeObject(_resHeader.failures));
                    for (int i = 0; i < _extraideas.Count; i++)
                    {
                        dat.Failedlist.Add(new MUploadFailedResult
                        {
                            itemName = "",
                            itemUUID = _extraideas[i].Extraideauuid.ToString(),
                            itemResult = "校验不通过",
                            itemReason = _resHeader.failures[0].message,
                            cpcType = "皇冠样式",
                            itemCode = _resHeader.failures[0].code
                        });
                    }
                    dat.CpcType = "皇冠样式";
                    dat.FailedCount = _extraideas.Count;
                    dat.SuccessCount = 0;
                    dat.TotalCount = dat.FailedCount + dat.SuccessCount;
                    OnCompleted(this, dat);
                    return;
                }

                // Here each failure names one item, and the remaining items are still treated as
                // accepted.
                if (_resHeader.failures != null && _resHeader.failures.Count > 0)
                {
                    MyLog.APIMelrorix.Print.Error("添加皇冠样式失败:" + MyJson.SerializeObject(_resHeader.failures));
                    for (int i = 0; i < _resHeader.failures.Count; i++)
                    {
                        // The index is the text between the first '[' and the next ']', so a
                        // position like "x[3].y" yields 3, which is an index into the batch as
                        // sent. A position with no '[' throws, and that lands in the general
                        // catch.
                        string sindex = _resHeader.failures[i].position.Split('[')[1];
                        int index = Convert.ToInt32(sindex.Split(']')[0]); ;
                        // A second failure for an item already nulled is skipped here, so
                        // FailedCount below counts distinct items, not failure entries.
                        if (_extraideas[index] != null)
                        {
                            dat.Failedlist.Add(new MUploadFailedResult
                            {
                                itemName = _extraideas[index].SubchainList[0].Name,
                                itemUUID = _extraideas[index].Extraideauuid.ToString(),
                                itemResult = "校验不通过",
                                itemReason = _resHeader.failures[i].message,
                                cpcType = "皇冠样式",
                                itemCode = _resHeader.failures[i].code
                            });
                        }
                        // Entries are nulled rather than removed, so the indices of later failures
                        // still point at the same items until the list is compacted below.
                        _extraideas[index] = null;
                    }
                }
                // Compaction keeps the original order, and the loop below pairs resData[i] with
                // the i-th survivor, so the response must list the accepted items in that same
                // order.
                _extraideas = _extraideas.FindAll(r => r != null).ToList();
                if (resData != null)
                {
                    for (int i = 0; i < resData.Length; i++)
                    {
                        _extraideas[i].ExtraideaId = resData[i].cpcExtraIdeaId;
                        // When the response carries no picture, the local picture id is kept.
                        _extraideas[i].PicList[0].PicId = resData[i].exIdeaPic == null ? _extraideas[i].PicList[0].PicId : resData[i].exIdeaPic.exIdeaPicId;
                        _extraideas[i].PicStatus = (MelrorixEnum.StatusAll)resData[i].picCheckStatus;
                        // Unlike Update, a missing picture here sets the CDN url to a single
                        // space.
                        _extraideas[i].PicList[0].PicCdnUrl = resData[i].exIdeaPic==null?" ":resData[i].exIdeaPic.picUploadUrl;
                        _extraideas[i].SubchainStatus = (MelrorixEnum.StatusAll)resData[i].subChainCheckStatus;
                        ExIdeaSubChainType[] iSubchainList = resData[i].exIdeaSubChains;
                        MExtraideaSubchain m;
                        // Sub-chain ids are matched by Rank, not by position, and a returned rank
                        // with no local match is skipped.
                        for(int k=0;k<iSubchainList.Length;k++)
                            {
                                m = _extraideas[i].SubchainList.Find(r => r.Rank == iSubchainList[k].rank);
                                if (m != null)
                                {
                                    m.SubchainId = iSubchainList[k].exIdeaSubChainId;
                                }
                            }

                    }
                }

                dat.CpcType = "皇冠样式";
                // Total is failed items plus survivors, each item counted once.
                dat.FailedCount = dat.Failedlist.Count;
                dat.SuccessCount = _extraideas.Count;
                dat.TotalCount = dat.FailedCount + dat.SuccessCount;
                // Only the survivors are persisted, with the true flag for the add case. Failed
                // items keep their previous local state.
                MyUploadService.UpdateExtraIdeaAfterUpload(aDbkey,_extraideas,true);
                OnCompleted(this, dat);
            }
            catch (WebException ex)
            {
                MyLog.APIMelrorix.Print.Error("添加皇冠样式失败:" + ex.ToString());
                for (int i = 0; i < _extraideas.Count; i++)
                {
                    dat.Failedlist.Add(new MUploadFailedResult
                    {
                        itemName = "",
                        itemUUID = _extraideas[i].Extraideauuid.ToString(),
                        itemResult = "校验不通过",
                        itemReason = "网络异常",
                        cpcType = "皇冠样式",
                        itemCode = -1
                    });
                }
                dat.CpcType = "皇冠样式";
                dat.FailedCount = _extraideas.Count;
                dat.SuccessCount = 0;
                dat.TotalCount = dat.FailedCount + dat.SuccessCount;
                OnCompleted(this, dat);
            }
            catch(Exception ex)
            {
                MyLog.APIMelrorix.Print.Error("添加皇冠样式异常", ex);
                // Any other error produces no per-item results, and OnCompleted is not raised for
                // this run.
                OnRunTimeFailed(this, new RuntimeFailedEventArgs
                {
                    CpcType="皇冠样式",
                    ErrMessage=ex.Message.ToString()
                });
            }
            
        }
        #endregion
        #region 更新
        /// <summary>
        /// 更新
        /// </summary>
        public void Update()
        {
            // The true flag selects the update form of the conversion. The same index-and-order
            // pairing as in Add applies to the response.
            CpcExIdeaType[] resData = MyModelConvert.ModelExtraideaToCpcExIdeaType(_extraideas, true).ToArray();
            UploadCompleteEventArgs dat = new UploadCompleteEventArgs();
            try
            {
                MyLog.APIMelrorix.Print.Info("更新皇冠样式：开始更新");
                _resHeader = _extraideaService.UpdateIdea(_authHeader, ref resData);
                MyLog.APIMelrorix.Print.Info("更新皇冠样式：完成更新");
                // Same whole-batch rule as Add: a failing header whose first code is below 30
                // fails every item with that first message.
                if (_resHeader.IsFail && Convert.ToInt32(_resHeader.failures[0].code) < 30)
                {
                    MyLog.APIMelrorix.Print.Error("添加皇冠样式失败:" + MyJson.SerializeObject(_resHeader.failures));
                    for (int i = 0; i < _extraideas.Count; i++)
                    {
                        dat.Failedlist.Add(new MUploadFailedResult
                        {
                            itemName = "",
                            itemUUID = _extraideas[i].Extraideauuid.ToString(),
                            itemResult = "校验不通过",
                            itemReason = _resHeader.failures[0].message,
                            cpcType = "皇冠样式",
                            itemCode = _resHeader.failures[0].code
                        });
                    }
                    dat.CpcType = "皇冠样式";
                    dat.FailedCount = _extraideas.Count;
                    dat.SuccessCount = 0;
                    dat.TotalCount = dat.FailedCount + dat.SuccessCount;
                    OnCompleted(this, dat);
                    return;
                }

                if (_resHeader.failures != null && _resHeader.failures.Count > 0)
                {
                    MyLog.APIMelrorix.Print.Error("添加皇冠样式失败:" + MyJson.SerializeObject(_resHeader.failures));
                    for (int i = 0; i < _resHeader.failures.Count; i++)
                    {
                        // Same position parsing as Add, so "x[3].y" maps to the fourth item that
                        // was sent.
                        string sindex = _resHeader.failures[i].position.Split('[')[1];
                        int index = Convert.ToInt32(sindex.Split(']')[0]); ;
                        if (_extraideas[index] != null)
                        {
                            dat.Failedlist.Add(new MUploadFailedResult
                            {
                                itemName = _extraideas[index].SubchainList[0].Name,
                                itemUUID = _extraideas[index].Extraideauuid.ToString(),
                                itemResult = "校验不通过",
                                itemReason = _resHeader.failures[i].message,
                                cpcType = "皇冠样式",
                                itemCode = _resHeader.failures[i].code
                            });
                        }
                        _extraideas[index] = null;
                    }
                }
                // Compaction keeps order, and the loop below pairs resData[i] with the i-th
                // survivor.
                _extraideas = _extraideas.FindAll(r => r != null).ToList();
                if (resData != null)
                {
                    for (int i = 0; i < resData.Length; i++)
                    {
                        // The check statuses go into the Shadow fields, not the main PicStatus and
                        // SubchainStatus that Add sets.
                        _extraideas[i].Pause = resData[i].pause;
                        // A missing picture in the response keeps the current CDN url.
                        _extraideas[i].PicList[0].PicCdnUrl = resData[i].exIdeaPic==null?_extraideas[i].PicList[0].PicCdnUrl:resData[i].exIdeaPic.picUploadUrl;
                        _extraideas[i].ShadowPicStatus = (MelrorixEnum.StatusAll)resData[i].picCheckStatus;
                        _extraideas[i].ShadowSubchainStatus = (MelrorixEnum.StatusAll)resData[i].subChainCheckStatus;

                    }
                }

                dat.CpcType = "皇冠样式";
                dat.FailedCount = dat.Failedlist.Count;
                dat.SuccessCount = _extraideas.Count;
                dat.TotalCount = dat.FailedCount + dat.SuccessCount;
                // The false flag selects the update form of the write-back.
                MyUploadService.UpdateExtraIdeaAfterUpload(aDbkey, _extraideas, false);  
                // After the survivors are saved, their shadow rows are removed by uuid. Items that
                // failed keep their shadow rows.
                BExtraShadowIdea.DeleteById(aDbkey, _extraideas.Select(r => r.Extraideauuid).ToArray());
                OnCompleted(this, dat);
            }
            catch (WebException ex)
            {
                MyLog.APIMelrorix.Print.Error("添加皇冠样式失败:" + ex.ToString());
                for (int i = 0; i < _extraideas.Count; i++)
                {
                    dat.Failedlist.Add(new MUploadFailedResult
                    {
                        itemName = "",
                        itemUUID = _extraideas[i].Extraideauuid.ToString(),
                        itemResult = "校验不通过",
                        itemReason = "网络异常",
                        cpcType = "皇冠样式",
                        itemCode = -1
                    });
                }
                dat.CpcType = "皇冠样式";
                dat.FailedCount = _extraideas.Count;
                dat.SuccessCount = 0;
                dat.TotalCount = dat.FailedCount + dat.SuccessCount;
                OnCompleted(this, dat);
            }
            catch (Exception ex)
            {
                // A non-network error skips per-item reporting and raises OnRunTimeFailed only.
                MyLog.APIMelrorix.Print.Error("更新皇冠样式异常", ex);
                OnRunTimeFailed(this, new RuntimeFailedEventArgs
                {
                    CpcType = "皇冠样式",
                    ErrMessage = ex.Message.ToString()
                });
            }
        }
        #endregion

        #region 删除
        /// <summary>
        /// 删除
        /// </summary>
        public void Delete()
        {
            // Deletion goes by server id, so the failure positions in the response index this
            // list, which has the same order as _extraideas.
            List<long> iIDs = _extraideas.Select(r => r.ExtraideaId).ToList();
            UploadCompleteEventArgs dat = new UploadCompleteEventArgs();
            try
            {
                MyLog.APIMelrorix.Print.Info("删除皇冠样式：开始删除");
                _resHeader = _extraideaService.DeleteIdea(_authHeader, iIDs.ToArray());
                MyLog.APIMelrorix.Print.Info("删除皇冠样式：完成删除");
                // Same whole-batch rule: a failing header whose first code is below 30 means
                // nothing is deleted locally.
                if (_resHeader.IsFail && Convert.ToInt32(_resHeader.failures[0].code) < 30)
                {
                    MyLog.APIMelrorix.Print.Error("添加皇冠样式失败:" + MyJson.SerializeObject(_resHeader.failures));
                    for (int i = 0; i < _extraideas.Count; i++)
                    {
                        dat.Failedlist.Add(new MUploadFailedResult
                        {
                            itemName = "",
                            itemUUID = _extraideas[i].Extraideauuid.ToString(),
                            itemResult = "校验不通过",
                            itemReason = _resHeader.failures[0].message,
                            cpcType = "皇冠样式",
                            itemCode = _resHeader.failures[0].code
                        });
                    }
                    dat.CpcType = "皇冠样式";
                    dat.FailedCount = _extraideas.Count;
                    dat.SuccessCount = 0;
                    dat.TotalCount = dat.FailedCount + dat.SuccessCount;
                    OnCompleted(this, dat);
                    return;
                }

                if (_resHeader.failures != null && _resHeader.failures.Count > 0)
                {
                    MyLog.APIMelrorix.Print.Error("添加皇冠样式失败:" + MyJson.SerializeObject(_resHeader.failures));
                    for (int i = 0; i < _resHeader.failures.Count; i++)
                    {
                        // Same position parsing as Add, for example "x[2]" maps to the third id
                        // that was sent.
                        string sindex = _resHeader.failures[i].position.Split('[')[1];
                        int index = Convert.ToInt32(sindex.Split(']')[0]); ;
                        if (_extraideas[index] != null)
                        {
                            dat.Failedlist.Add(new MUploadFailedResult
                            {
                                itemName = _extraideas[index].SubchainList[0].Name,
                                itemUUID = _extraideas[index].Extraideauuid.ToString(),
                                itemResult = "校验不通过",
                                itemReason = _resHeader.failures[i].message,
                                cpcType = "皇冠样式",
                                itemCode = _resHeader.failures[i].code
                            });
                        }
                        _extraideas[index] = null;
                    }
                }
                // After compaction only the items the server accepted for deletion remain, and
                // only those are removed locally below.
                _extraideas = _extraideas.FindAll(r => r != null).ToList();

                dat.CpcType = "皇冠样式";
                // Here the success count is the number of items the server accepted for deletion.
                dat.FailedCount = dat.Failedlist.Count;
                dat.SuccessCount = _extraideas.Count;
                dat.TotalCount = dat.FailedCount + dat.SuccessCount;
                // Shadow rows are removed by server id, the creative rows below by uuid. Failed
                // deletions keep both.
                BExtraShadowIdea.DeleteById(aDbkey, _extraideas.Select(r => r.ExtraideaId.ToString()).ToArray());
                BExtraidea.DeleteById(aDbkey, _extraideas.Select(r => r.Extraideauuid.ToString()).ToArray());              
                OnCompleted(this, dat);
            }
            catch (WebException ex)
            {
                MyLog.APIMelrorix.Print.Error("添加皇冠样式失败:" + ex.ToString());
                for (int i = 0; i < _extraideas.Count; i++)
                {
                    dat.Failedlist.Add(new MUploadFailedResult
                    {
                        itemName = "",
                        itemUUID = _extraideas[i].Extraideauuid.ToString(),
                        itemResult = "校验不通过",
                        itemReason = "网络异常",
                        cpcType = "皇冠样式",
                        itemCode = -1
                    });
                }
                dat.CpcType = "皇冠样式";
                dat.FailedCount = _extraideas.Count;
                dat.SuccessCount = 0;
                dat.TotalCount = dat.FailedCount + dat.SuccessCount;
                OnCompleted(this, dat);
            }
            catch (Exception ex)
            {
                // A non-network error raises OnRunTimeFailed only, and no local rows are deleted.
                MyLog.APIMelrorix.Print.Error("删除皇冠样式异常", ex);
                OnRunTimeFailed(this, new RuntimeFailedEventArgs
                {
                    CpcType = "皇冠样式",
                    ErrMessage = ex.Message.ToString()
                });
            }
        }

        #endregion

        
        private static object updatedatalock = new object();
    }
}
