/*
 * Uploads advanced style binds to the server through ServiceInputStyle and writes the results back
 * under DbKey. Add sends one request per StyleId, Update sends one request per Pause value, and
 * Delete sends every bind in a single request. Each response is read the same way: a failed
 * request whose first failure code is below 30 fails its whole batch; otherwise each failure
 * position names one bind, and the rest count as successes. Every operation ends by raising
 * OnCompleted with counts and a failure list, or OnRunTimeFailed for any exception other than
 * WebException.
 */
using Melrorix.Core;
using RENNOTIA.API;
using RENNOTIA.API.Melrorix;
using RENNOTIA.API.Melrorix.Servers;
using RENNOTIA.Model;
using RENNOTIA.Model.Entity;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Windows;
using RENNOTIA.Bll.Interfaces;
using Caliburn.Micro;

namespace Melrorix.StartUp.Core.Transfer.Upload
{
    /// <summary>
    /// 高级样式绑定数据上传服务
    /// </summary>
    public class InputStyleBindUploader : BaseUploader, IUploader
    {
        /// <summary>
        /// Delete writes null into this list at each failed position, and it is the caller's own
        /// list object. It then points the field at a filtered copy. Add and Update null entries
        /// only in their per-group lists, so they leave this list as it is.
        /// </summary>
        private List<InputStyleBind> _inputStyleBinds;    //要新增或更新的绑定集

        private bool isFirst;

        /// <summary>
        /// 高级样式接口
        /// </summary>
        private ServiceInputStyle serviceInputStyle;
        /// <summary>
        /// 构造函数
        /// </summary>
        public InputStyleBindUploader(MAccountState accountState, List<InputStyleBind> inputStyleBinds, bool isFirst)
            : base(accountState)
        {
            _inputStyleBinds = inputStyleBinds;
            this.isFirst = isFirst;
            // One service client per uploader; all three operations send their requests through it
            // with AuthHeader.
            serviceInputStyle = new ServiceInputStyle();
        }

        /// <summary>
        /// 上传结果通知事件
        /// <remarks>
        /// 当队列全部通知完成后触发
        /// </remarks>
        /// </summary>
        public event EventHandler<UploadCompleteEventArgs> OnCompleted;

        /// <summary>
        /// 客户端发生错误通知
        /// </summary>
        public event EventHandler<RuntimeFailedEventArgs> OnRunTimeFailed;


        #region 接口实现

        /// <summary>
        /// Sends the binds as new and collects the successes of every group, with server id and
        /// pause state filled in. It then writes all of them in one UpdateInputStyleBindAfterUpload
        /// call. Failures of every group go into args.Failedlist, and FailedCount is the total
        /// minus the successes.
        /// </summary>
        public void Add()
        {
            UploadCompleteEventArgs args = new UploadCompleteEventArgs();
            // Taken before grouping, so the counts refer to the whole input: with 5 binds and 3
            // successes, FailedCount is 2.
            int total_count = _inputStyleBinds.Count;
            List<InputStyleBind> inputStyleBindsResults = new List<InputStyleBind>();
            // The style ids of the requests the server answered.
            List<long> answered = new List<long>();
            try
            {
                //批量请求时，根据样式id批量新增
                Dictionary<long, List<InputStyleBind>> dic_styleBindsByStyleId = new Dictionary<long, List<InputStyleBind>>();
                // Each group keeps the input order. Binds with StyleIds 5, 5, 7 give a list of two
                // for 5 and a list of one for 7, so two requests go out. Failure positions index
                // these per-style lists, not _inputStyleBinds.
                foreach (var o in _inputStyleBinds)
                {
                    if (!dic_styleBindsByStyleId.ContainsKey(o.StyleId))
                    {
                        dic_styleBindsByStyleId[o.StyleId] = new List<InputStyleBind>();
                    }
                    dic_styleBindsByStyleId[o.StyleId].Add(o);
                }

                foreach (KeyValuePair<long, List<InputStyleBind>> pair in dic_styleBindsByStyleId)
                {
                    var binds = Melrorix.Core.ApiModelConvert.MInputStyleBindToAInputStyleBind(pair.Value, true);
                    var response = serviceInputStyle.AddInputStylesBinds(AuthHeader, pair.Key, binds);
                    // The key is recorded as soon as the request returns, before the response is
                    // checked. The WebException handler therefore skips this group whether it
                    // failed or succeeded, since its binds are already in Failedlist or in the
                    // success list.
                    answered.Add(pair.Key);
                    // A whole-batch failure is taken only when IsFail is set and the first
                    // failure's code converts to a number below 30. Every bind of the group is
                    // then listed with that first message and code, and none reaches the success
                    // list. IsFail with a code of 30 or more falls through to per-position
                    // handling. IsFail with a null or empty failure list throws and ends in the
                    // general catch.
                    if (response.IsFail && Convert.ToInt32(response.failures[0].code) < 30)
                    {
                        Log.Error("添加高级样式绑定失败:" + RENNOTIA.Common.MyJson.SerializeObject(response.failures));
                        for (int i = 0; i < pair.Value.Count; i++)
                        {
                            args.Failedlist.Add(new MUploadFailedResult()
                            {
                                itemName = "高级样式绑定",
                                itemUUID = pair.Value[i].Styleuuid.ToString(),
                                itemResult = "校验不通过",
                                itemReason = response.failures[0].message,
                                cpcType = "高级样式绑定",
                                itemCode = response.failures[0].code
                            });
                        }
                        continue;
                    }
                    #region 来自其他转换方法
                    InputStyleBind _inputStyleBind = null;
                    // Failures without IsFail, or with a code of 30 or more, reject single binds
                    // while the rest of the group still counts as accepted.
                    if (response.failures != null && response.failures.Count > 0)//批量校验部分不通过
                    {
                        Log.Error("添加高级样式绑定失败:" + RENNOTIA.Common.MyJson.SerializeObject(response.failures));
                        for (int i = 0; i < response.failures.Count; i++)
                        {
                            // The index is the number between the first '[' and the next ']' of
                            // the position, e.g. "list[2].groupId" gives 2, and it indexes
                            // pair.Value, the current group. A position without '[', a non-numeric
                            // index or one past the group's size throws and ends in the general
                            // catch.
                            int uindex = Convert.ToInt32(response.failures[i].position.Split('[')[1].Split(']')[0]);
                            _inputStyleBind = pair.Value[uindex] as InputStyleBind;
                            // A null slot means an earlier failure already named this position, so
                            // a repeated position is listed only once.
                            if (_inputStyleBind != null)//记录失败
                            {
                                args.Failedlist.Add(
                                    new MUploadFailedResult()
                                    {
                                        itemName = string.Format("高级样式绑定{0}:{1}", _inputStyleBind.StyleId, _inputStyleBind.GroupId),
                                        itemUUID = _inputStyleBind.Styleuuid.ToString(),
                                        itemResult = "校验不通过",
                                        itemReason = response.failures[i].message,
                                        cpcType = "高级样式绑定",
                                        itemCode = response.failures[i].code
                                    });
                                // Nulling the slot in the group's own list, not in
                                // _inputStyleBinds, marks the bind as failed for the success
                                // filter below.
                                pair.Value[uindex] = null;
                            }
                        }
                    }
                    //记录成功
                    var result = pair.Value.FindAll(r => r != null).ToList();
                    // Remaining binds are paired with the returned rows by position. With 4 binds
                    // and a failure at index 1, result holds binds 0, 2 and 3, and data[0],
                    // data[1], data[2] are written to them in that order. More rows than remaining
                    // binds throws into the general catch. Fewer rows leave the last binds with
                    // their old BindId and Pause, but they are still counted as successes.
                    var results = response.data;
                    if (results != null && results.Count > 0)
                    {
                        for (int i = 0; i < results.Count; i++)
                        {
                            // A row without an id sets BindId to 0 through GetValueOrDefault.
                            result[i].BindId = results[i].id.GetValueOrDefault();
                            result[i].Pause = Convert.ToBoolean(results[i].isPause);
                        }
                    }
                    inputStyleBindsResults.AddRange(result);
                    #endregion
                }
                // Runs once after all groups are sent, even when no bind succeeded and the list is
                // empty.
                MyUploadService.UpdateInputStyleBindAfterUpload(DbKey, inputStyleBindsResults);

                args.CpcType = "高级样式绑定";
                // Whole-batch and per-position failures both come out of the success list, so with
                // 6 binds where a group of 2 fails whole and one position fails in the other
                // group, successes are 3 and FailedCount is 3.
                args.FailedCount = total_count - inputStyleBindsResults.Count;
                args.SuccessCount = inputStyleBindsResults.Count;
                args.AddCount = inputStyleBindsResults.Count;
                args.TotalCount = total_count;
                OnCompleted(this, args);
            }
            catch (System.Net.WebException exp)
            {
                // A network error fails every bind of the groups not answered, while binds that
                // succeeded before the exception are written to the store (the failed ones of
                // answered groups are already listed).
                Log.Error("添加高级样式绑定失败:" + exp.ToString());

                for (int i = 0; i < _inputStyleBinds.Count; i++)
                {
                    if (answered.Contains(_inputStyleBinds[i].StyleId))
                        continue;
                    args.Failedlist.Add(
                        new MUploadFailedResult()
                        {
                            itemName = string.Format("高级样式绑定{0}:{1}", _inputStyleBinds[i].StyleId, _inputStyleBinds[i].GroupId),
                            itemUUID = _inputStyleBinds[i].Styleuuid.ToString(),
                            itemResult = "校验不通过",
                            itemReason = "网络异常",
                            cpcType = "高级样式绑定",
                            itemCode = -1
                        });
                }
                // Binds from groups that were answered and accepted before the network error are
                // still written; with none, the store call is skipped.
                if (inputStyleBindsResults.Count > 0)
                    MyUploadService.UpdateInputStyleBindAfterUpload(DbKey, inputStyleBindsResults);

                args.CpcType = "高级样式绑定";
                // Still the total minus successes, so it covers both the binds listed here and the
                // failures already recorded for answered groups.
                args.FailedCount = total_count - inputStyleBindsResults.Count;
                args.SuccessCount = inputStyleBindsResults.Count;
                args.AddCount = inputStyleBindsResults.Count;
                args.TotalCount = total_count;
                OnCompleted(this, args);
            }
            catch (Exception exp)
            {
                // Any other exception reports only a message through OnRunTimeFailed: a bad
                // failure position, a short row list or IsFail without failures. No counts or
                // failure list are sent, and successes collected so far are not written.
                Log.Error("添加高级样式绑定异常", exp);
                RuntimeFailedEventArgs e = new RuntimeFailedEventArgs();
                e.CpcType = "高级样式绑定";
                e.ErrMessage = exp.Message.ToString();
                OnRunTimeFailed(this, e);
            }
        }

        /// <summary>
        /// Updates existing binds, sending each Pause group with its own value, and reads each
        /// response as Add does. Returned rows set BindId and Pause again, so a bind's stored Pause
        /// can differ from the group it was sent in. Successes are counted as UpdateCount.
        /// </summary>
        public void Update()
        {
            UploadCompleteEventArgs args = new UploadCompleteEventArgs();
            ApiResponse<InputStyleBindResp> response = null;
            int total_count = _inputStyleBinds.Count;
            try
            {
                //批量请求时，根据状态批量更新
                Dictionary<bool, List<InputStyleBind>> dic_styleBindsByPause = new Dictionary<bool, List<InputStyleBind>>();
                // At most two groups can form, one for true and one for false. Binds with Pause
                // true, false, true give two requests, the first carrying two binds.
                foreach (var o in _inputStyleBinds)
                {
                    if (!dic_styleBindsByPause.ContainsKey(o.Pause))
                    {
                        dic_styleBindsByPause[o.Pause] = new List<InputStyleBind>();
                    }
                    dic_styleBindsByPause[o.Pause].Add(o);
                }

                List<InputStyleBind> inputStyleBindsResults = new List<InputStyleBind>();
                foreach (KeyValuePair<bool, List<InputStyleBind>> pair in dic_styleBindsByPause)
                {
                    var binds = Melrorix.Core.ApiModelConvert.MInputStyleBindToAInputStyleBind(pair.Value, false);
                    response = serviceInputStyle.UpdateInputStyleBinds(AuthHeader, binds, pair.Key);
                    if (response.IsFail && Convert.ToInt32(response.failures[0].code) < 30)
                    {
                        Log.Error("更新高级样式绑定失败:" + RENNOTIA.Common.MyJson.SerializeObject(response.failures));
                        for (int i = 0; i < pair.Value.Count; i++)
                        {
                            args.Failedlist.Add(new MUploadFailedResult()
                            {
                                itemName = "高级样式绑定",
                                itemUUID = pair.Value[i].Styleuuid.ToString(),
                                itemResult = "校验不通过",
                                itemReason = response.failures[0].message,
                                cpcType = "高级样式绑定",
                                itemCode = response.failures[0].code
                            });
                        }
                        continue;
                    }
                    #region 来自其他转换方法
                    if (response.failures != null && response.failures.Count > 0)
                    {
                        Log.Error("更新高级样式绑定失败:" + RENNOTIA.Common.MyJson.SerializeObject(response.failures));
                        for (int i = 0; i < response.failures.Count; i++)
                        {
                            // Same bracket parsing as in Add, indexing this Pause group's list; a
                            // null slot means the position was already listed.
                            int uindex = Convert.ToInt32(response.failures[i].position.Split('[')[1].Split(']')[0]);
                            if (pair.Value[uindex] != null)
                            {
                                args.Failedlist.Add(
                                    new MUploadFailedResult()
                                    {
                                        itemName = string.Format("高级样式绑定{0}:{1}", pair.Value[uindex].StyleId, pair.Value[uindex].GroupId),
                                        itemUUID = pair.Value[uindex].Styleuuid.ToString(),
                                        itemResult = "校验不通过",
                                        itemReason = response.failures[i].message,
                                        cpcType = "高级样式绑定",
                                        itemCode = response.failures[i].code
                                    });
                                pair.Value[uindex] = null;
                            }
                        }
                    }
                    //记录成功
                    var result = pair.Value.FindAll(_inputStyleBind => _inputStyleBind != null).ToList();
                    // Rows are matched to the remaining binds by order, with the same count rules
                    // as in Add.
                    var results = response.data;
                    if (results != null && results.Count > 0)
                    {
                        for (int i = 0; i < results.Count; i++)
                        {
                            result[i].BindId = results[i].id.GetValueOrDefault();
                            result[i].Pause = Convert.ToBoolean(results[i].isPause);
                        }
                    }
                    inputStyleBindsResults.AddRange(result);
                    #endregion
                }
                // One store write for the successes of both groups, after both requests.
                MyUploadService.UpdateInputStyleBindAfterUpload(DbKey, inputStyleBindsResults);
                args.CpcType = "高级样式绑定";
                args.FailedCount = total_count - inputStyleBindsResults.Count;
                args.SuccessCount = inputStyleBindsResults.Count;
                args.UpdateCount = inputStyleBindsResults.Count;
                args.TotalCount = total_count;
                OnCompleted(this, args);
            }
            catch (System.Net.WebException exp)
            {
                Log.Error("更新高级样式绑定失败:" + exp.ToString());

                // A network error at any point lists every bind as failed, including binds of a
                // group already answered and accepted. Nothing is written to the store, and zero
                // successes are reported.
                for (int i = 0; i < _inputStyleBinds.Count; i++)
                {
                    args.Failedlist.Add(
                        new MUploadFailedResult()
                        {
                            itemName = string.Format("高级样式绑定{0}:{1}", _inputStyleBinds[i].StyleId, _inputStyleBinds[i].GroupId),
                            itemUUID = _inputStyleBinds[i].Styleuuid.ToString(),
                            itemResult = "校验不通过",
                            itemReason = "网络异常",
                            cpcType = "高级样式绑定",
                            itemCode = -1
                        });
                }

                args.CpcType = "高级样式绑定";
                args.FailedCount = total_count;
                args.SuccessCount = 0;
                args.TotalCount = total_count;
                OnCompleted(this, args);
            }
            catch (Exception exp)
            {
                // As in Add, other exceptions send only a message, and no successes are written.
                Log.Error("更新高级样式绑定异常", exp);
                RuntimeFailedEventArgs e = new RuntimeFailedEventArgs();
                e.CpcType = "高级样式绑定";
                e.ErrMessage = exp.Message.ToString();
                OnRunTimeFailed(this, e);
            }
        }

        /// <summary>
        /// Deletes every bind with a single request, so failure positions index _inputStyleBinds
        /// itself. After a response it deletes the binds locally through IInputStyleBindBusiness,
        /// resolved from the IoC container.
        /// </summary>
        public void Delete()
        {
            UploadCompleteEventArgs args = new UploadCompleteEventArgs();
            ApiResponse<InputStyleBindResp> response = null;
            try
            {
                // delete_binds is the same list object as the field, not a copy. After
                // SetMUploadFailedResult it holds null at each failed position, and that list,
                // nulls included, is what the local delete receives.
                var delete_binds = _inputStyleBinds;
                //变更请求体对象
                var ainputBinds = Melrorix.Core.ApiModelConvert.MInputStyleBindToAInputStyleBind(_inputStyleBinds, false);

                response = serviceInputStyle.DeleteInputStyleBinds(AuthHeader, ainputBinds);
                // On a whole-request failure every bind is listed with an empty itemName and the
                // first failure's message and code. Nothing is deleted locally, and the method
                // returns after reporting.
                if (response.IsFail && Convert.ToInt32(response.failures[0].code) < 30)
                {
                    Log.Error("删除高级样式绑定失败:" + RENNOTIA.Common.MyJson.SerializeObject(response.failures));
                    for (int i = 0; i < _inputStyleBinds.Count; i++)
                    {
                        args.Failedlist.Add(new MUploadFailedResult()
                        {
                            itemName = "",
                            itemUUID = _inputStyleBinds[i].Styleuuid.ToString(),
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

                if (response.failures != null && response.failures.Count > 0)//删除部分通过
                {
                    Log.Error("删除高级样式绑定失败:" + RENNOTIA.Common.MyJson.SerializeObject(response.failures));
                    SetMUploadFailedResult(args, response);
                }

                // Keeps only the binds the server accepted. This reassigns the field, while
                // delete_binds still refers to the original list.
                _inputStyleBinds = _inputStyleBinds.FindAll(_inputStyleBind => _inputStyleBind != null).ToList();

                IInputStyleBindBusiness inputStyleBindBusiness = IoC.Get<IInputStyleBindBusiness>();
                // The local delete runs only after the server has answered without a whole-request
                // failure.
                inputStyleBindBusiness.DeleteInputStyleBind(DbKey, delete_binds);
                args.CpcType = "高级样式绑定";
                // Failures are counted from the recorded failure list, so a duplicate position
                // counts once.
                args.FailedCount = args.Failedlist.Count;
                args.SuccessCount = _inputStyleBinds.Count;
                args.DeleteCount = _inputStyleBinds.Count;
                args.TotalCount = args.FailedCount + args.SuccessCount;
                OnCompleted(this, args);
            }
            catch (System.Net.WebException exp)
            {
                Log.Error("删除高级样式绑定失败:" + exp.ToString());

                // A network error from the request comes before any slot is nulled, so every bind
                // is listed and counted as failed, and nothing is deleted locally.
                for (int i = 0; i < _inputStyleBinds.Count; i++)
                {
                    args.Failedlist.Add(
                        new MUploadFailedResult()
                        {
                            itemName = string.Format("高级样式绑定{0}:{1}", _inputStyleBinds[i].StyleId, _inputStyleBinds[i].GroupId),
                            itemUUID = _inputStyleBinds[i].Styleuuid.ToString(),
                            itemResult = "校验不通过",
                            itemReason = "网络异常",
                            cpcType = "高级样式绑定",
                            itemCode = -1
                        });
                }

                args.CpcType = "高级样式绑定";
                args.FailedCount = _inputStyleBinds.Count;
                args.SuccessCount = 0;
                args.TotalCount = args.FailedCount + args.SuccessCount;
                OnCompleted(this, args);
            }
            catch (Exception exp)
            {
                // Other exceptions, such as a bad failure position, report only a message and skip
                // the local delete.
                Log.Error("删除高级样式绑定异常", exp);
                RuntimeFailedEventArgs e = new RuntimeFailedEventArgs();
                e.CpcType = "高级样式绑定";
                e.ErrMessage = exp.Message.ToString();
                OnRunTimeFailed(this, e);
            }
        }

        /// <summary>
        /// Set上传失败返回值
        /// </summary>
        /// <param name="args"></param>
        /// <param name="response"></param>
        private void SetMUploadFailedResult(UploadCompleteEventArgs args, ApiResponse<InputStyleBindResp> response)
        {
            // Called only from Delete. It maps each failure position to _inputStyleBinds, lists
            // that bind with the failure's message and code, and nulls its slot. A repeated
            // position is therefore listed once, and Delete's filter drops every failed bind.
            for (int i = 0; i < response.failures.Count; i++)
            {
                // A position such as "list[4]" gives 4. An index outside _inputStyleBinds throws,
                // and the exception reaches Delete's general catch.
                int uindex = Convert.ToInt32(response.failures[i].position.Split('[')[1].Split(']')[0]);
                InputStyleBind _inputStyleBind = _inputStyleBinds[uindex] as InputStyleBind;
                if (_inputStyleBind != null)
                {
                    args.Failedlist.Add(
                            new MUploadFailedResult()
                            {
                                itemName = string.Format("高级样式绑定{0}:{1}", _inputStyleBind.StyleId, _inputStyleBind.GroupId),
                                itemUUID = _inputStyleBinds[uindex].Styleuuid.ToString(),
                                itemResult = "校验不通过",
                                itemReason = response.failures[i].message,
                                cpcType = "高级样式绑定",
                                itemCode = response.failures[i].code
                            });
                    _inputStyleBinds[uindex] = null;
                }
            }
        }

        #endregion
    }
}
