/*
 * Sends a batch of mobile crown common keys to the remote API as an add, an update or a delete,
 * and reports the per-item outcome. Each operation builds its request from _commonkeys and then
 * sorts the response into one of three cases. A system failure, or a business failure whose first
 * code is below 30, marks the whole batch failed. Otherwise each failure is located by the index
 * inside its position string, recorded, and its entry in _commonkeys is set to null. The nulls are
 * then filtered out, so _commonkeys is replaced by the successful subset, and only that subset is
 * written back to the local store or deleted locally. Results go out through OnCompleted, or
 * through OnRunTimeFailed for exceptions other than WebException.
 */
using Caliburn.Micro;
using RENNOTIA.API.Melrorix.Interfaces;
using RENNOTIA.API.Melrorix.Request.CrownCommonKey;
using RENNOTIA.Bll.Interfaces;
using RENNOTIA.Common;
using RENNOTIA.Model;
using RENNOTIA.Model.Entity;
using RENNOTIA.Model.MelrorixEnum;
using Melrorix.Core;
using Melrorix.Framework;
using Melrorix.StartUp.Core.Transfer.Upload;
using System.Net;
using System;
using System.Collections.Generic;
using System.Linq;
using MelrorixEnum = RENNOTIA.Model.MelrorixEnum;


namespace Melrorix.StartUp.Core.Transfer.Upload
{
    /// <summary>
    /// Add, Update and Delete each make one API call for the whole list, and each raises exactly
    /// one event per call.
    /// </summary>
    public class MobileCrownCommonkeyUploader : BaseUploader, IUploader
    {
        private static object updatedatalock = new object();
        /// <summary>
        /// 要上传的列表
        /// </summary>
        public List<CrownCommonKey> _commonkeys;
        /// <summary>
        /// 接口调用
        /// </summary>
        private ICrownCommonKeyAPI _commonkeysAPI;
        /// <summary>
        /// 更新完成事件
        /// </summary>
        public event EventHandler<UploadCompleteEventArgs> OnCompleted;
        /// <summary>
        /// 运行时失败
        /// </summary>
        public event EventHandler<RuntimeFailedEventArgs> OnRunTimeFailed;
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="accountState">账户状态</param>
        /// <param name="commonkeys">要上传的通用词</param>
        /// <param name="isFirst">是否是初始化上传时</param>
        public MobileCrownCommonkeyUploader(MAccountState accountState, List<CrownCommonKey> commonkeys, bool isFirst) : base(accountState)
        {
            // The caller's list is kept by reference, so failed entries nulled later in an
            // operation are visible to the caller until FindAll swaps in a new list.
            _commonkeys = commonkeys;
            // Resolved once per instance from the Caliburn.Micro IoC container and reused by all
            // three operations.
            _commonkeysAPI = IoC.Get<ICrownCommonKeyAPI>();

        }

        //添加
        public void Add()
        {
            // Collects failed items and counts; every path that finishes without an unexpected
            // exception passes it to OnCompleted.
            UploadCompleteEventArgs args = new UploadCompleteEventArgs();

            // The conversion runs outside the try, so an exception here reaches the caller instead
            // of raising OnRunTimeFailed; Add passes false where Update passes true to the same
            // converter.
            CrownCommonKeyType[] CrownCommonKeytypelist = ApiModelConvert.ModelMobileCrownCommonkeyToCrownCommonkeyType(_commonkeys,false).ToArray();

            try
            {
                Log.Info($"添加移动皇冠通用词：开始添加");
                var ResHeader = this._commonkeysAPI.AddIdea(AuthHeader, CrownCommonKeytypelist, MelrorixEnum.DeviceType.Mobile);
                Log.Info($"添加移动皇冠通用词：完成添加");
                // A system-level failure fails every item with the header's desc and status and
                // returns before any local data is touched.
                if (ResHeader.IsSystemFailure)
                {
                    //API接口返回Header系统级报错，停止同步并结束
                    Log.Error("添加移动皇冠通用词:" + ResHeader.desc);
                    for (int i = 0; i < _commonkeys.Count; i++)
                    {
                        args.Failedlist.Add(new MUploadFailedResult
                        {
                            itemName = _commonkeys[i].Name,
                            itemUUID = _commonkeys[i].UUID.ToString(),
                            itemResult = "网络或系统错误",
                            itemReason = ResHeader.desc,
                            cpcType = "移动皇冠通用词",
                            itemCode = ResHeader.status
                        });
                    }
                    //失败原因
                    args.CpcType = "移动皇冠通用词";
                    args.FailedCount = _commonkeys.Count;
                    args.SuccessCount = 0;
                    args.TotalCount = args.FailedCount + args.SuccessCount;
                    OnCompleted(this, args);
                    return;
                }
                else if (ResHeader.IsBizFailure && Convert.ToInt32(ResHeader.failures[0].code) < 30)
                {
                    Log.Error("添加移动皇冠通用词失败:" + MyJson.SerializeObject(ResHeader.failures));
                    for (int i = 0; i < _commonkeys.Count; i++)
                    {
                        args.Failedlist.Add(new MUploadFailedResult
                        {
                            itemName = "",
                            itemUUID = _commonkeys[i].UUID.ToString(),
                            itemResult = "校验不通过",
                            itemReason = ResHeader.failures[0].message,
                            cpcType = "移动皇冠通用词",
                            itemCode = ResHeader.failures[0].code
                        });
                    }
                    args.CpcType = "移动皇冠通用词";
                    args.FailedCount = _commonkeys.Count;
                    args.SuccessCount = 0;
                    args.TotalCount = args.FailedCount + args.SuccessCount;
                    OnCompleted(this, args);
                    return;
                }
                else if (ResHeader.failures != null && ResHeader.failures.Count > 0)
                {
                    Log.Error("添加移动皇冠通用词失败:" + MyJson.SerializeObject(ResHeader.failures));
                    for (int j = 0; j < ResHeader.failures.Count; j++)
                    {
                        // The text between the first '[' and the next ']' of the position is
                        // parsed as an index into _commonkeys, so a position such as "items[3]"
                        // marks the fourth key.
                        int errorindex = Convert.ToInt32(ResHeader.failures[j].position.Split('[')[1].Split(']')[0]);
                        // A second failure at an already nulled position is skipped, so each key
                        // is reported at most once.
                        if (_commonkeys[errorindex] != null)
                        {
                            args.Failedlist.Add(new MUploadFailedResult
                            {
                                itemName = _commonkeys[errorindex].SubchainList[0].Name,
                                itemUUID = _commonkeys[errorindex].UUID.ToString(),
                                itemResult = "校验不通过",
                                itemReason = ResHeader.failures[j].message,
                                cpcType = "移动皇冠通用词",
                                itemCode = ResHeader.failures[j].code
                            });
                            // Nulling instead of removing keeps the indices of later failures
                            // pointing at the right keys; FindAll drops the nulls afterwards.
                            _commonkeys[errorindex] = null;
                        }
                    }
                }
                // The returned list is paired with the surviving keys by index in the loop below,
                // so the i-th returned entry updates the i-th successful key.
                CrownCommonKeytypelist = ResHeader.data.crownCommonKeyList;
                // Replaces _commonkeys with a new list holding only the successful keys.
                _commonkeys = _commonkeys.FindAll(r => r != null).ToList();
                args.CpcType = "移动皇冠通用词";
                // Counts come from Failedlist, one entry per failed item. With 5 sent and 2
                // distinct failed positions, FailedCount is 2, SuccessCount is 3 and TotalCount is
                // 5.
                args.FailedCount = args.Failedlist.Count;
                args.SuccessCount = _commonkeys.Count;
                // AddCount always equals SuccessCount for this operation.
                args.AddCount = _commonkeys.Count;
                args.TotalCount = args.FailedCount + args.SuccessCount;
                // Writes back only when the response carries a list and at least one key survived;
                // with every key failed, only the event is raised.
                if (CrownCommonKeytypelist != null && _commonkeys.Any())
                {
                    for (int i = 0;i< _commonkeys.Count;i++)
                    {
                        // The server's picture URL from the first row goes into the first PicList
                        // entry, the status is cast to StatusAll, and the server Id is stored,
                        // which Delete later sends.
                        _commonkeys[i].PicList[0].PicCdnUrl = CrownCommonKeytypelist[i].crownCommonKeyRowList[0].picUrl;
                        _commonkeys[i].Status = (RENNOTIA.Model.MelrorixEnum.StatusAll)CrownCommonKeytypelist[i].status;
                        _commonkeys[i].Id = CrownCommonKeytypelist[i].crownCommonKeyId;
                    }
                    
                    // Persists the updated keys for the mobile device type; Add passes true, while
                    // the update path passes false.
                    MyUploadService.UpdateCrownCommonKeywordAfterUpload(DbKey,_commonkeys, DeviceType.Mobile, true);
                }
                OnCompleted(this, args);

            }
            catch (WebException ex)
            {
                // Network failure: every key is failed with code -1, with no local write.
                Log.Error("添加移动皇冠通用词失败:"  + ex.ToString());
                for (int i = 0; i < _commonkeys.Count; i++)
                {
                    args.Failedlist.Add(new MUploadFailedResult
                    {
                        itemName = "",
                        itemUUID = _commonkeys[i].UUID.ToString(),
                        itemResult = "校验不通过",
                        itemReason = "网络异常",
                        cpcType = "移动皇冠通用词",
                        itemCode = -1
                    });
                }
                args.CpcType = "移动皇冠通用词";
                args.FailedCount = _commonkeys.Count;
                args.SuccessCount = 0;
                args.TotalCount = args.FailedCount + args.SuccessCount;
                OnCompleted(this, args);
            }
            catch (Exception ex)
            {
                // Any other exception, including one from the database write after the counts are
                // set, raises OnRunTimeFailed instead of OnCompleted, and the collected args are
                // discarded.
                Log.Error("添加移动皇冠通用词异常", ex);
                this.OnRunTimeFailed(this, new RuntimeFailedEventArgs { CpcType = "移动皇冠通用词", ErrMessage = ex.Message.ToString() });
            }
        }
        //更新
        public void Update()
        {
            // Mirrors Add, except that per-item failures and the write-back are delegated to
            // helpers.
            UploadCompleteEventArgs args = new UploadCompleteEventArgs();

            // The true flag to the converter is the only difference from how Add builds its
            // request.
            CrownCommonKeyType[] CrownCommonKeytypelist = ApiModelConvert.ModelMobileCrownCommonkeyToCrownCommonkeyType(_commonkeys, true).ToArray();

            try
            {
                Log.Info($"更新移动皇冠通用词：开始更新");
                var ResHeader = this._commonkeysAPI.UpdateIdea(AuthHeader, CrownCommonKeytypelist, MelrorixEnum.DeviceType.Mobile);
                Log.Info($"更新移动皇冠通用词：完成更新");
                if (ResHeader.IsSystemFailure)
                {
                    //API接口返回Header系统级报错，停止同步并结束
                    Log.Error("更新移动皇冠通用词:" + ResHeader.desc);
                    for (int i = 0; i < _commonkeys.Count; i++)
                    {
                        args.Failedlist.Add(new MUploadFailedResult
                        {
                            itemName = _commonkeys[i].Name,
                            itemUUID = _commonkeys[i].UUID.ToString(),
                            itemResult = "网络或系统错误",
                            itemReason = ResHeader.desc,
                            cpcType = "移动皇冠通用词",
                            itemCode = ResHeader.status
                        });
                    }
                    //失败原因
                    args.CpcType = "移动皇冠通用词";
                    args.FailedCount = _commonkeys.Count;
                    args.SuccessCount = 0;
                    args.TotalCount = args.FailedCount + args.SuccessCount;
                    OnCompleted(this, args);
                    return;
                }
                else if (ResHeader.IsBizFailure && Convert.ToInt32(ResHeader.failures[0].code) < 30)
                {
                    Log.Error("更新移动皇冠通用词失败:" + MyJson.SerializeObject(ResHeader.failures));
                    for (int i = 0; i < _commonkeys.Count; i++)
                    {
                        args.Failedlist.Add(new MUploadFailedResult
                        {
                            itemName = "",
                            itemUUID = _commonkeys[i].UUID.ToString(),
                            itemResult = "校验不通过",
                            itemReason = ResHeader.failures[0].message,
                            cpcType = "移动皇冠通用词",
                            itemCode = ResHeader.failures[0].code
                        });
                    }
                    args.CpcType = "移动皇冠通用词";
                    args.FailedCount = _commonkeys.Count;
                    args.SuccessCount = 0;
                    args.TotalCount = args.FailedCount + args.SuccessCount;
                    OnCompleted(this, args);
                    return;
                }
                else
                {
                    // Records per-position failures and nulls their keys; it does nothing when
                    // failures is null or empty.
                    AddFailedList(args, ResHeader);
                    CrownCommonKeytypelist = ResHeader.data.crownCommonKeyList;
                    _commonkeys = _commonkeys.FindAll(r => r != null).ToList();
                    args.CpcType = "移动皇冠通用词";
                    args.FailedCount = args.Failedlist.Count;
                    args.SuccessCount = _commonkeys.Count;
                    // UpdateCount always equals SuccessCount here.
                    args.UpdateCount = _commonkeys.Count;
                    args.TotalCount = args.FailedCount + args.SuccessCount;
                    // Must run after the FindAll above, because it pairs the response list with
                    // the surviving keys by index.
                    DealUpdateCrownCommonKeywordAfterUpload(CrownCommonKeytypelist);
                    OnCompleted(this, args);
                }

            }
            catch (WebException ex)
            {
                Log.Error("更新移动皇冠通用词失败:"  + ex.ToString());
                for (int i = 0; i < _commonkeys.Count; i++)
                {
                    args.Failedlist.Add(new MUploadFailedResult
                    {
                        itemName = "",
                        itemUUID = _commonkeys[i].UUID.ToString(),
                        itemResult = "校验不通过",
                        itemReason = "网络异常",
                        cpcType = "移动皇冠通用词",
                        itemCode = -1
                    });
                }
                args.CpcType = "移动皇冠通用词";
                args.FailedCount = _commonkeys.Count;
                args.SuccessCount = 0;
                args.TotalCount = args.FailedCount + args.SuccessCount;
                OnCompleted(this, args);
            }
            catch (Exception ex)
            {
                Log.Error("更新移动皇冠通用词异常", ex);
                this.OnRunTimeFailed(this, new RuntimeFailedEventArgs { CpcType = "移动皇冠通用词", ErrMessage = ex.Message.ToString() });
            }
        }

        /// <summary>
        /// Writes update results back to the surviving keys, pairing by index: the picture URL from
        /// the first row, the status into ShadowStatus instead of Status, and isPause into Pause.
        /// Unlike Add, it does not set Id, and it persists with false.
        /// </summary>
        private void DealUpdateCrownCommonKeywordAfterUpload( CrownCommonKeyType[] crownCommonUpdate)
        {
            if (crownCommonUpdate != null && _commonkeys.Any())
            {
                for (int i = 0; i < _commonkeys.Count; i++)
                {
                    _commonkeys[i].PicList[0].PicCdnUrl = crownCommonUpdate[i].crownCommonKeyRowList[0].picUrl;
                    _commonkeys[i].ShadowStatus = (RENNOTIA.Model.MelrorixEnum.StatusAll)crownCommonUpdate[i].status;
                    _commonkeys[i].Pause = Convert.ToBoolean(crownCommonUpdate[i].isPause);
                }
                MyUploadService.UpdateCrownCommonKeywordAfterUpload(DbKey, _commonkeys, DeviceType.Mobile, false);
            }
        }

        /// <summary>
        /// 将失败数据写入EventArgs信息
        /// </summary>
        /// <param name="args">返回给前台的结果</param>
        /// <param name="ResHeader">回复头</param>
        private void AddFailedList(UploadCompleteEventArgs args, Response<UpdateCrownCommonKeyResponse> ResHeader)
        {
            // Null or empty failures leave every key counted as a success.
            if (ResHeader.failures != null && ResHeader.failures.Count > 0)
            {
                Log.Error("更新移动皇冠通用词失败:" + MyJson.SerializeObject(ResHeader.failures));
                for (int j = 0; j < ResHeader.failures.Count; j++)
                {
                    // Uses the same bracket parsing as Add to locate the failed key.
                    int errorindex = Convert.ToInt32(ResHeader.failures[j].position.Split('[')[1].Split(']')[0]);
                    if (_commonkeys[errorindex] != null)
                    {
                        args.Failedlist.Add(new MUploadFailedResult
                        {
                            itemName = _commonkeys[errorindex].SubchainList[0].Name,
                            itemUUID = _commonkeys[errorindex].UUID.ToString(),
                            itemResult = "校验不通过",
                            itemReason = ResHeader.failures[j].message,
                            cpcType = "移动皇冠通用词",
                            itemCode = ResHeader.failures[j].code
                        });
                        // The key is nulled so Update's FindAll removes it from the successful
                        // subset.
                        _commonkeys[errorindex] = null;
                    }

                }
            }
        }
        //删除
        public void Delete()
        {
            UploadCompleteEventArgs args = new UploadCompleteEventArgs();

            // Ids come from the Id field that Add filled from the server. They keep the order of
            // _commonkeys, so a failure position indexes both lists.
            List<long> ids = _commonkeys.Select(r => r.Id).ToList();

            try
            {
                Log.Info($"删除移动皇冠通用词：开始删除");
                var ResHeader = this._commonkeysAPI.DeleteIdea(AuthHeader, ids.ToArray(), MelrorixEnum.DeviceType.Mobile);
                Log.Info($"删除移动皇冠通用词：完成删除");
                if (ResHeader.IsSystemFailure)
                {
                    //API接口返回Header系统级报错，停止同步并结束
                    Log.Error("删除移动皇冠通用词:" + ResHeader.desc);
                    for (int i = 0; i < _commonkeys.Count; i++)
                    {
                        args.Failedlist.Add(new MUploadFailedResult
                        {
                            itemName = _commonkeys[i].Name,
                            itemUUID = _commonkeys[i].UUID.ToString(),
                            itemResult = "网络或系统错误",
                            itemReason = ResHeader.desc,
                            cpcType = "移动皇冠通用词",
                            itemCode = ResHeader.status
                        });
                    }
                    args.CpcType = "移动皇冠通用词";
                    args.FailedCount = _commonkeys.Count;
                    args.SuccessCount = 0;
                    args.TotalCount = args.FailedCount + args.SuccessCount;
                    OnCompleted(this, args);
                    return;
                }
                else if (ResHeader.IsBizFailure && Convert.ToInt32(ResHeader.failures[0].code) < 30)
                {
                    Log.Error("删除移动皇冠通用词失败:" + MyJson.SerializeObject(ResHeader.failures));
                    for (int i = 0; i < _commonkeys.Count; i++)
                    {
                        args.Failedlist.Add(new MUploadFailedResult
                        {
                            itemName = "",
                            itemUUID = _commonkeys[i].UUID.ToString(),
                            itemResult = "校验不通过",
                            itemReason = ResHeader.failures[0].message,
                            cpcType = "移动皇冠通用词",
                            itemCode = ResHeader.failures[0].code
                        });
                    }
                    args.CpcType = "移动皇冠通用词";
                    args.FailedCount = _commonkeys.Count;
                    args.SuccessCount = 0;
                    args.TotalCount = args.FailedCount + args.SuccessCount;
                    OnCompleted(this, args);
                    return;
                }
                else if (ResHeader.failures != null && ResHeader.failures.Count > 0)
                {
                    Log.Error("删除移动皇冠通用词失败:" + MyJson.SerializeObject(ResHeader.failures));
                    // Nulls each failed key so that only successfully deleted keys are removed
                    // locally below.
                    AddMUploadFailedResult(args, ResHeader);
                }
                _commonkeys = _commonkeys.FindAll(r => r != null).ToList();
                args.CpcType = "移动皇冠通用词";
                args.FailedCount = args.Failedlist.Count;
                args.SuccessCount = _commonkeys.Count;
                args.DeleteCount = _commonkeys.Count;
                args.TotalCount = args.FailedCount + args.SuccessCount;

                //直接删除本地的
                IoC.Get<ICrownCommonKeyMobileBusiness>().DeleteByUUIDs(DbKey,_commonkeys.Select(r => r.UUID.ToString()).ToArray());
                OnCompleted(this, args);
            }
            catch (WebException ex)
            {
                Log.Error("删除移动皇冠通用词失败:"  + ex.ToString());
                for (int i = 0; i < _commonkeys.Count; i++)
                {
                    args.Failedlist.Add(new MUploadFailedResult
                    {
                        itemName = "",
                        itemUUID = _commonkeys[i].UUID.ToString(),
                        itemResult = "校验不通过",
                        itemReason = "网络异常",
                        cpcType = "移动皇冠通用词",
                        itemCode = -1
                    });
                }
                args.CpcType = "移动皇冠通用词";
                args.FailedCount = _commonkeys.Count;
                args.SuccessCount = 0;
                args.TotalCount = args.FailedCount + args.SuccessCount;
                OnCompleted(this, args);
            }
            catch (Exception ex)
            {
                Log.Error("删除移动皇冠通用词异常", ex);
                this.OnRunTimeFailed(this, new RuntimeFailedEventArgs { CpcType = "移动皇冠通用词", ErrMessage = ex.Message.ToString() });
            }
        }
        /// <summary>
        /// Called only after Delete has checked that failures is non-empty; the helper itself does
        /// not check for null.
        /// </summary>
        private void AddMUploadFailedResult(UploadCompleteEventArgs args, Response<DeleteCrownCommonKeyResponse> ResHeader)
        {
            for (int j = 0; j < ResHeader.failures.Count; j++)
            {
                int errorindex = Convert.ToInt32(ResHeader.failures[j].position.Split('[')[1].Split(']')[0]);
                if (_commonkeys[errorindex] != null)
                {
                    args.Failedlist.Add(new MUploadFailedResult
                    {
                        itemName = _commonkeys[errorindex].SubchainList[0].Name,
                        itemUUID = _commonkeys[errorindex].UUID.ToString(),
                        itemResult = "校验不通过",
                        itemReason = ResHeader.failures[j].message,
                        cpcType = "移动皇冠通用词",
                        itemCode = ResHeader.failures[j].code
                    });
                    // Nulling keeps the indices of the remaining failures valid until Delete
                    // filters the list.
                    _commonkeys[errorindex] = null;
                }
            }
        }

    }
}
