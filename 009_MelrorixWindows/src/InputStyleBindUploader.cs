/*
 * Sends a list of input-style bindings to the remote input-style service through
 * ServiceInputStyle. The auth header and the per-account local database key are built once in the
 * constructor from the current user. Add batches the bindings by StyleId and Update batches them
 * by their Pause flag, with one service call per batch. Both turn rejections into failure records,
 * copy the returned bind ids and pause flags onto the accepted bindings, store those locally
 * through MyUploadService and report counts through OnCompleted. Delete sends the whole list in
 * one call and then removes the local rows with BInputStyleBind.Delete. A WebException still ends
 * in OnCompleted with network failures, while any other exception raises OnRunTimeFailed instead.
 */
using System.Collections.Generic;

using System;
using System.Linq;
using RENNOTIA.Bll;
using RENNOTIA.Model;
using RENNOTIA.Common;
using RENNOTIA.API.Melrorix;
using RENNOTIA.API.Melrorix.Servers;
using RENNOTIA.Bll.ModelService;
using RENNOTIA.Log;
using RENNOTIA.BizConstants;

namespace Melrorix.Windows
{
    /// <summary>
    /// Works on the caller's binding objects and list: Add and Update set BindId and Pause on the
    /// accepted objects, and Delete writes nulls into the list that was passed in.
    /// </summary>
    public class InputStyleBindUploader : IUploader
    {
        /// <summary>
        /// Holds the caller's list itself, not a copy, and Delete rebinds this field to the
        /// filtered list of accepted items.
        /// </summary>
        List<MInputStyleBind> _inputStyleBinds;
        bool isFirst = false;
        ServiceInputStyle serviceInputStyle;
        MyAuthHeader _authHeader;
        DBKey dbkey;
        public InputStyleBindUploader(List<MInputStyleBind> inputStyleBinds,bool isFirst)
        {
            _inputStyleBinds = inputStyleBinds;
            this.isFirst = isFirst;
            serviceInputStyle = new ServiceInputStyle();
            // The header and the database key are taken from BUser.CurrentUser at construction, so
            // an uploader keeps the login and account it was built under.
            _authHeader = new MyAuthHeader(BUser.LoginUserDicsGet(BUser.CurrentUser));
            dbkey = new DBKey() { Type = DBType.DB_Melrorix_TongYong_Xuanci_Shuju, Key = BUser.CurrentUser.AccountID.ToString() };
        }

        /// <summary>
        /// Raised for finished runs, including partly rejected batches and network errors; it is
        /// invoked without a null check, so a handler must be attached before Add, Update or Delete
        /// is called.
        /// </summary>
        public event EventHandler<UploadCompleteEventArgs> OnCompleted;

        /// <summary>
        /// Raised only for exceptions other than WebException, and it carries just the exception
        /// message.
        /// </summary>
        public event EventHandler<RuntimeFailedEventArgs> OnRunTimeFailed;

        public void Add()
        {
            
            UploadCompleteEventArgs args = new UploadCompleteEventArgs();
            // Taken before batching, this count is the base for FailedCount, so every binding not
            // accepted counts as failed whatever the reason.
            int totalCount = _inputStyleBinds.Count;
            // Collects the accepted bindings of every batch. The local database is written once
            // from it after the loop, or in the network error handler for the batches done before.
            List<MInputStyleBind> param = new List<MInputStyleBind>();
            // The style ids of the batches the platform answered.
            List<long> answered = new List<long>();
            try
            {
                //根据StyleId分批添加
                Dictionary<long, List<MInputStyleBind>> styleBindDic = new Dictionary<long, List<MInputStyleBind>>();
                // Groups the bindings by StyleId, keeping input order within each group, because
                // each service call takes one style id; for example, StyleIds 7, 9, 7 give batch 7
                // with the first and third bindings and batch 9 with the second.
                foreach(MInputStyleBind model in _inputStyleBinds)
                {
                    if(!styleBindDic.ContainsKey(model.StyleId))
                    {
                        styleBindDic[model.StyleId] = new List<MInputStyleBind>();
                    }
                    styleBindDic[model.StyleId].Add(model);
                }
                foreach(KeyValuePair<long,List<MInputStyleBind>> kv in styleBindDic)
                {
                    var addParam = MyModelConvert.MInputStyleBindToAInputStyleBind(kv.Value,true);
                    var response = serviceInputStyle.AddInputStylesBinds(_authHeader,kv.Key,addParam);
                    // Recorded only after the call returns, so a batch whose call throws a
                    // WebException stays out of this list and its bindings are reported by the
                    // network handler.
                    answered.Add(kv.Key);
                    // A first failure code below 30 rejects the whole batch: every binding in it
                    // gets the first failure's message and code, and none of them reaches param.
                    // Other failing responses go through the per-item path below.
                    if (response.IsFail && Convert.ToInt32(response.failures[0].code) < 30) //参数级别的错误处理
                    {
                        MyLog.APIMelrorix.Print.Error("添加高级样式绑定失败:" + MyJson.SerializeObject(response.failures));
                        for (int j = 0; j < kv.Value.Count; j++)
                        {
                            args.Failedlist.Add(new MUploadFailedResult()
                            {
                                itemName = "高级样式绑定",
                                itemUUID = kv.Value[j].Styleuuid.ToString(),
                                itemResult = "校验不通过",
                                itemReason = response.failures[0].message,
                                cpcType = "高级样式绑定",
                                itemCode = response.failures[0].code
                            });
                        }
                    }
                    else
                    {
                        if (response.failures != null && response.failures.Count > 0)
                        {
                            MyLog.APIMelrorix.Print.Error("添加高级样式绑定失败:" + MyJson.SerializeObject(response.failures));
                            for (int j = 0; j < response.failures.Count; j++)
                            {
                                // The position names the rejected item by its index in this batch;
                                // for example, "list[2].groupId" split on '[' gives "2].groupId",
                                // and splitting that on ']' gives "2". A position without '['
                                // makes the [1] access throw, which ends in the general catch.
                                string positionStr = response.failures[j].position.Split(new char[] { '[' })[1];
                                int index = Convert.ToInt32(positionStr.Split(new char[] { ']' })[0]);
                                if (kv.Value[index] != null)
                                {
                                    args.Failedlist.Add(new MUploadFailedResult()
                                    {
                                        itemName = string.Format("高级样式绑定{0}:{1}",kv.Value[index].StyleId,kv.Value[index].GroupId),
                                        itemUUID = kv.Value[index].Styleuuid.ToString(),
                                        itemResult = "校验不通过",
                                        itemReason = response.failures[j].message,
                                        cpcType = "高级样式绑定",
                                        itemCode = response.failures[j].code
                                    });
                                    // Nulling the item reports it once even when several failures
                                    // name the same index. It also keeps every other item at its
                                    // position for the failures still to be read.
                                    kv.Value[index] = null;
                                }
                            }
                        }
                        // The surviving bindings keep their order, and the returned data is
                        // matched to them by position. For example, with four bindings and index 1
                        // rejected, data[0], data[1] and data[2] go to original items 0, 2 and 3,
                        // and a null id becomes 0.
                        var temp = kv.Value.FindAll(r => r != null).ToList();
                        var items = response.data;
                        if (items != null && items.Count > 0)
                        {
                            for (int j = 0; j < items.Count; j++)
                            {
                                temp[j].BindId = items[j].id ?? 0;
                                temp[j].Pause = Convert.ToBoolean(items[j].isPause);
                            }
                        }
                        // Accepted bindings are kept even when data is empty; in that case BindId
                        // and Pause stay as they were.
                        param.AddRange(temp);
                    }
                }
                
                // The local write happens once after all batches, so any exception thrown in the
                // loop other than WebException leaves nothing stored.
                MyUploadService.UpdateInputStyleBindAfterUpload(dbkey, param);

                args.CpcType = "高级样式绑定";
                // For example, with 10 bindings, one rejected batch of 3 and one item rejected in
                // another batch give FailedCount 4 and SuccessCount 6.
                args.FailedCount = totalCount - param.Count;
                args.SuccessCount = param.Count;
                args.TotalCount = totalCount;
                OnCompleted(this, args);
            }
            catch (System.Net.WebException ex)
            {
                // On a network error every binding of the batches not answered is reported failed
                // with code -1, while the bindings accepted before the exception are stored.
                MyLog.APIMelrorix.Print.Error("添加高级样式绑定失败:" + ex.ToString());
                // Bindings of batches that were answered but rejected are already in Failedlist
                // from the loop, so only the unanswered StyleIds are added here.
                for (int j = 0; j < _inputStyleBinds.Count; j++)
                {
                    if (answered.Contains(_inputStyleBinds[j].StyleId))
                        continue;
                    args.Failedlist.Add(new MUploadFailedResult()
                    {
                        itemName = string.Format("高级样式绑定{0}:{1}",_inputStyleBinds[j].StyleId,_inputStyleBinds[j].GroupId),
                        itemUUID = _inputStyleBinds[j].Styleuuid.ToString(),
                        itemResult = "校验不通过",
                        itemReason = "网络异常",
                        cpcType = "高级样式绑定",
                        itemCode = -1
                    });
                }
                if (param.Count > 0)
                    MyUploadService.UpdateInputStyleBindAfterUpload(dbkey, param);
                args.CpcType = "高级样式绑定";
                args.FailedCount = totalCount - param.Count;
                args.SuccessCount = param.Count;
                args.TotalCount = totalCount;
                OnCompleted(this, args);
            }
            catch (Exception ex)
            {
                MyLog.APIMelrorix.Print.Error("添加高级样式绑定异常", ex);
                OnRunTimeFailed(this, new RuntimeFailedEventArgs()
                {
                    CpcType = "高级样式绑定",
                    ErrMessage = ex.Message.ToString()
                });
            }
        }

        /// <summary>
        /// Follows the same flow as Add, but batches by the Pause flag, so there are at most two
        /// service calls, and each call gets its batch's flag.
        /// </summary>
        public void Update()
        {
            UploadCompleteEventArgs args = new UploadCompleteEventArgs();
            ApiResponse<InputStyleBindResp> response = null;
            int totalCount = _inputStyleBinds.Count;
            try
            {
                //分两批进行上传
                Dictionary<bool, List<MInputStyleBind>> pauseDic = new Dictionary<bool, List<MInputStyleBind>>();
                // For example, Pause values true, false, true give a true batch with the first and
                // third bindings and a false batch with the second.
                foreach(MInputStyleBind model in _inputStyleBinds)
                {
                    if (!pauseDic.ContainsKey(model.Pause))
                    {
                        pauseDic[model.Pause] = new List<MInputStyleBind>();
                    }
                    pauseDic[model.Pause].Add(model);
                }
                List<MInputStyleBind> param = new List<MInputStyleBind>();
                foreach(KeyValuePair<bool, List<MInputStyleBind>> kv in pauseDic)
                {
                    var updateParam = MyModelConvert.MInputStyleBindToAInputStyleBind(kv.Value, false);
                    response = serviceInputStyle.UpdateInputStyleBinds(_authHeader, updateParam,kv.Key);
                    if (response.IsFail && Convert.ToInt32(response.failures[0].code) < 30) //参数级别的错误处理
                    {
                        MyLog.APIMelrorix.Print.Error("添加高级样式绑定失败:" + MyJson.SerializeObject(response.failures));
                        for (int j = 0; j < kv.Value.Count; j++)
                        {
                            args.Failedlist.Add(new MUploadFailedResult()
                            {
                                itemName = "高级样式绑定",
                                itemUUID = kv.Value[j].Styleuuid.ToString(),
                                itemResult = "校验不通过",
                                itemReason = response.failures[0].message,
                                cpcType = "高级样式绑定",
                                itemCode = response.failures[0].code
                            });
                        }
                    }
                    else
                    {
                        if (response.failures != null && response.failures.Count > 0)
                        {
                            MyLog.APIMelrorix.Print.Error("添加高级样式绑定失败:" + MyJson.SerializeObject(response.failures));
                            for (int j = 0; j < response.failures.Count; j++)
                            {
                                string positionStr = response.failures[j].position.Split(new char[] { '[' })[1];
                                // The index counts within the current Pause batch; index 0 of the
                                // true batch is the first binding with Pause true, in input order.
                                int index = Convert.ToInt32(positionStr.Split(new char[] { ']' })[0]);
                                if (kv.Value[index] != null)
                                {
                                    args.Failedlist.Add(new MUploadFailedResult()
                                    {
                                        itemName = string.Format("高级样式绑定{0}:{1}",kv.Value[index].StyleId,kv.Value[index].GroupId),
                                        itemUUID = kv.Value[index].Styleuuid.ToString(),
                                        itemResult = "校验不通过",
                                        itemReason = response.failures[j].message,
                                        cpcType = "高级样式绑定",
                                        itemCode = response.failures[j].code
                                    });
                                    kv.Value[index] = null;
                                }
                            }
                        }
                        var temp = kv.Value.FindAll(r => r != null).ToList();
                        var items = response.data;
                        if (items != null && items.Count > 0)
                        {
                            for (int j = 0; j < items.Count; j++)
                            {
                                temp[j].BindId = items[j].id ?? 0;
                                // Writing Pause back does not move the binding to another batch,
                                // because the grouping was finished before the loop.
                                temp[j].Pause = Convert.ToBoolean(items[j].isPause);
                            }
                        }
                        param.AddRange(temp);
                    }
                }
                
                // Every accepted binding from both batches is written in one call after the loop.
                MyUploadService.UpdateInputStyleBindAfterUpload(dbkey, param);

                args.CpcType = "高级样式绑定";
                args.FailedCount = totalCount - param.Count;
                args.SuccessCount = param.Count;
                args.TotalCount = totalCount;
                OnCompleted(this, args);
            }
            catch (System.Net.WebException ex)
            {
                MyLog.APIMelrorix.Print.Error("添加高级样式绑定失败:" + ex.ToString());
                // Unlike Add, no batch is tracked as answered: every binding is reported as a
                // network failure and nothing is stored locally, even for a batch the service
                // accepted before the exception.
                for (int j = 0; j < _inputStyleBinds.Count; j++)
                {
                    args.Failedlist.Add(new MUploadFailedResult()
                    {
                        itemName = string.Format("高级样式绑定{0}:{1}",_inputStyleBinds[j].StyleId,_inputStyleBinds[j].GroupId),
                        itemUUID = _inputStyleBinds[j].Styleuuid.ToString(),
                        itemResult = "校验不通过",
                        itemReason = "网络异常",
                        cpcType = "高级样式绑定",
                        itemCode = -1
                    });
                }
                args.CpcType = "高级样式绑定";
                args.FailedCount = totalCount;
                args.SuccessCount = 0;
                args.TotalCount = totalCount;
                OnCompleted(this, args);
            }
            catch (Exception ex)
            {
                MyLog.APIMelrorix.Print.Error("添加高级样式绑定异常", ex);
                OnRunTimeFailed(this, new RuntimeFailedEventArgs()
                {
                    CpcType = "高级样式绑定",
                    ErrMessage = ex.Message.ToString()
                });
            }
        }

        /// <summary>
        /// Sends every binding in one DeleteInputStyleBinds call, so the positions in the failures
        /// index _inputStyleBinds directly.
        /// </summary>
        public void Delete()
        {
            UploadCompleteEventArgs args = new UploadCompleteEventArgs();
            ApiResponse<InputStyleBindResp> response = null;
            try
            {
                // temp is the same list object, not a copy, so it keeps the original count after
                // the filter below rebinds the field.
                var temp = _inputStyleBinds;
                var param = MyModelConvert.MInputStyleBindToAInputStyleBind(_inputStyleBinds, false);
                response = serviceInputStyle.DeleteInputStyleBinds(_authHeader, param);
                // A whole-call rejection marks every binding as failed and returns before
                // BInputStyleBind.Delete, so no local row is removed.
                if (response.IsFail && Convert.ToInt32(response.failures[0].code) < 30) //参数级别的错误处理
                {
                    MyLog.APIMelrorix.Print.Error("添加高级样式绑定失败:" + MyJson.SerializeObject(response.failures));
                    for (int j = 0; j < _inputStyleBinds.Count; j++)
                    {
                        args.Failedlist.Add(new MUploadFailedResult()
                        {
                            itemName = "",
                            itemUUID = _inputStyleBinds[j].Styleuuid.ToString(),
                            itemResult = "校验不通过",
                            itemReason = response.failures[0].message,
                            cpcType = "高级样式绑定",
                            itemCode = response.failures[0].code
                        });
                    }
                    args.CpcType = "高级样式绑定";
                    args.FailedCount = _inputStyleBinds.Count;
                    args.SuccessCount = 0;
                    args.TotalCount = args.FailedCount + args.SuccessCount;
                    OnCompleted(this, args);
                    return;
                }
                else
                {
                    if (response.failures != null && response.failures.Count > 0)
                    {
                        MyLog.APIMelrorix.Print.Error("添加高级样式绑定失败:" + MyJson.SerializeObject(response.failures));
                        for (int j = 0; j < response.failures.Count; j++)
                        {
                            string positionStr = response.failures[j].position.Split(new char[] { '[' })[1];
                            int index = Convert.ToInt32(positionStr.Split(new char[] { ']' })[0]);
                            if (_inputStyleBinds[index] != null)
                            {
                                args.Failedlist.Add(new MUploadFailedResult()
                                {
                                    itemName = string.Format("高级样式绑定{0}:{1}",_inputStyleBinds[index].StyleId,_inputStyleBinds[index].GroupId),
                                    itemUUID = _inputStyleBinds[index].Styleuuid.ToString(),
                                    itemResult = "校验不通过",
                                    itemReason = response.failures[j].message,
                                    cpcType = "高级样式绑定",
                                    itemCode = response.failures[j].code
                                });
                                // Nulling the entry keeps a binding from being reported twice when
                                // several failures name the same index.
                                _inputStyleBinds[index] = null;
                            }
                        }
                    }
                    
                    // Rebinds the field to a new list of the accepted items, while the list held
                    // by temp and by the caller keeps its original length.
                    _inputStyleBinds = _inputStyleBinds.FindAll(r => r != null).ToList();
                    BInputStyleBind.Delete(dbkey, temp);
                    args.CpcType = "高级样式绑定";
                    // This counts distinct rejected items, so two failures on one index count once.
                    args.FailedCount = temp.Count - _inputStyleBinds.Count;
                    args.SuccessCount = _inputStyleBinds.Count;
                    args.TotalCount = args.FailedCount + args.SuccessCount;
                    OnCompleted(this, args);
                }
            }
            catch (System.Net.WebException ex)
            {
                MyLog.APIMelrorix.Print.Error("添加高级样式绑定失败:" + ex.ToString());
                // The field is still the full list here because it is only rebound after a
                // response arrives, so every binding is reported as a network failure.
                for (int j = 0; j < _inputStyleBinds.Count; j++)
                {
                    args.Failedlist.Add(new MUploadFailedResult()
                    {
                        itemName = string.Format("高级样式绑定{0}:{1}",_inputStyleBinds[j].StyleId,_inputStyleBinds[j].GroupId),
                        itemUUID = _inputStyleBinds[j].Styleuuid.ToString(),
                        itemResult = "校验不通过",
                        itemReason = "网络异常",
                        cpcType = "高级样式绑定",
                        itemCode = -1
                    });
                }
                args.CpcType = "高级样式绑定";
                args.FailedCount = _inputStyleBinds.Count;
                args.SuccessCount = 0;
                args.TotalCount =args.FailedCount + args.SuccessCount;
                OnCompleted(this, args);
            }
            catch (Exception ex)
            {
                MyLog.APIMelrorix.Print.Error("添加高级样式绑定异常", ex);
                OnRunTimeFailed(this, new RuntimeFailedEventArgs()
                {
                    CpcType = "高级样式绑定",
                    ErrMessage = ex.Message.ToString()
                });
            }
        }
    }
}
