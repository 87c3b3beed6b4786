/*
 * Sends a batch of keyword entities to the remote CPC API to add, update or delete them, and
 * reports each keyword's outcome through the OnCompleted event, or through OnRunTimeFailed when an
 * unexpected exception occurs. Each operation converts _keyword into request objects, calls
 * _keywordAPI, and matches failures back to keywords by the bracketed index in each failure's
 * position text. Matched entries are set to null in the shared list, and the list is then
 * compacted. Add and Update then send app deep-link data (URL and package) in a second request
 * through ServiceInputStyle, and they record local outcomes through MyUploadService. All helpers
 * add to the single args instance, which is never reset, so a second call on the same instance
 * adds to the earlier Failedlist.
 */
using Caliburn.Micro;
using RENNOTIA.API.Melrorix;
using RENNOTIA.API.Melrorix.Interfaces;
using RENNOTIA.API.Melrorix.Request.Cpc;
using RENNOTIA.API.Melrorix.Servers;
using RENNOTIA.Bll.Interfaces;
using RENNOTIA.Common;
using RENNOTIA.Model;
using RENNOTIA.Model.Entity;
using RENNOTIA.Model.MelrorixEnum;
using Melrorix.Core;
using Melrorix.Framework;
using System;
using System.Collections.Generic;
using System.Linq;
using TraceFramework;
using TraceFramework.Service;
using KeyWordComparer = RENNOTIA.Model.Entity.KeyWordComparer;

namespace Melrorix.StartUp.Core.Transfer.Upload
{
    /// <summary>
    /// 关键词上传
    /// </summary>
    public class KeywordUploader : BaseUploader, IUploader
    {
        /// <summary>
        /// Raised directly with no null check, so a handler must be attached before Add, Update or
        /// Delete is called.
        /// </summary>
        public event EventHandler<UploadCompleteEventArgs> OnCompleted;
        public event EventHandler<RuntimeFailedEventArgs> OnRunTimeFailed;
        /// <summary>
        /// One accumulator shared by every path and helper. Failedlist entries and counts written
        /// by helpers end up in the event that the caller finally raises.
        /// </summary>
        private UploadCompleteEventArgs args = new UploadCompleteEventArgs();
        /// <summary>
        /// Failure handlers set entries to null by response index, and operations later replace the
        /// list with a compacted copy. Between those steps, indexes must still line up with the
        /// request order.
        /// </summary>
        public List<KeyWord> _keyword;
        private ICpcAPI _keywordAPI;

        public KeywordUploader(MAccountState accountState, List<RENNOTIA.Model.Entity.KeyWord> keyword, bool isFirst)
            : base(accountState)
        {
            _keyword = keyword;
            // Resolved from the Caliburn.Micro IoC container when the object is constructed, not
            // on each call.
            _keywordAPI = IoC.Get<ICpcAPI>();
        }

        #region 添加关键词
        /// <summary>
        /// 添加关键词
        /// </summary>
        public void Add()
        {
            // The array is built in _keyword order, and the add response is later paired with the
            // keywords by position, so both must keep this order.
            var cpcs = ApiModelConvert.ModelKeywordToAddCpcType(_keyword).ToArray();
            // Captured before any filtering, so every count reported later is relative to the
            // original batch size.
            var totalcount = _keyword.Count;
            // These two lists are declared outside the try so the WebException handler can use
            // them. A non-null urlKWs means AddCpc already succeeded and the exception came from
            // the later app URL step.
            List<KeyWord> cpcHasUrl = null;
            List<KeyWord> urlKWs = null;
            try
            {
                Log.Info("关键词添加:开始添加");
                var ResHeader = _keywordAPI.AddCpc(AuthHeader, cpcs);
                Log.Info("关键词添加:完成添加");
                // Returns true after it has already raised OnCompleted, for a system failure or a
                // whole-batch business failure. Partial failures only null the matching keywords
                // and return false, so the add continues with the rest.
                if (CheckResponseCompletedFailed("添加", ResHeader))
                {
                    return;
                }
                //整理此次上传的关键词 去除null，和上传是是taguid列表次序一致
                _keyword = _keyword.FindAll(r => r != null).ToList();
                //重新给关键词id赋值
                cpcs = ResHeader.data.cpcTypes;
                // Pairs the compacted list with cpcTypes by position, so it relies on the response
                // listing only the created keywords, in request order. If cpcTypes is shorter,
                // indexing throws and the general catch reports a runtime failure.
                if (cpcs != null)
                {
                    for (int j = 0; j < _keyword.Count; j++)
                    {
                        _keyword[j].Id = cpcs[j].cpcId;
                        _keyword[j].Status = (StatusAll)cpcs[j].status;
                        // A missing pause value in the response is stored as not paused.
                        _keyword[j].Pause = (cpcs[j].pause == null) ? false : (bool)cpcs[j].pause;
                    }
                }

                #region 添加关键词APP URL信息
                // Every keyword failed the add, so all of them are reported failed and the app URL
                // step is skipped. With 5 keywords, FailedCount and TotalCount are both 5.
                if (_keyword.Count == 0)
                {
                    args.CpcType = "关键词";
                    args.FailedCount = totalcount;
                    args.SuccessCount = 0;
                    args.TotalCount = totalcount;
                    OnCompleted(this, args);
                    return;
                }
                // appUrlReqList and urlKWs are filled together, so index i in a failure position
                // refers to urlKWs[i]. cpcHasUrl collects keywords treated as finished.
                List<AInputStyleApp> appUrlReqList = new List<AInputStyleApp>();
                cpcHasUrl = new List<KeyWord>();
                ServiceInputStyle urlServerPlugin = new ServiceInputStyle();
                urlKWs = new List<KeyWord>();
                List<KeyWord> appUrlFailedKWs = new List<KeyWord>();
                foreach (var kw in _keyword)
                {
                    // Both the invoke URL and the package must be non-empty. A keyword missing
                    // either one skips the deep-link request and counts as a success.
                    if (!string.IsNullOrEmpty(kw.AppInvokeUrl) && !string.IsNullOrEmpty(kw.AppPackage))
                    {
                        AInputStyleApp appUrlData = new AInputStyleApp();
                        // Uses the id assigned from the add response above, so this request only
                        // works after that mapping.
                        appUrlData.cpcId = kw.Id;
                        appUrlData.appUrl = kw.AppInvokeUrl;
                        appUrlData.appPackageName = kw.AppPackage;
                        appUrlReqList.Add(appUrlData);
                        urlKWs.Add(kw);
                    }
                    else
                    {
                        cpcHasUrl.Add(kw);
                    }
                }
                if (urlKWs.Count > 0)
                {
                    var resp = urlServerPlugin.UpdateCpcInputApp(AuthHeader, appUrlReqList);

                    // A whole-batch failure, detected from the first failure's code, marks every
                    // deep-link keyword failed with the first message. It then nulls them so the
                    // per-position loop below skips them.
                    if (resp.IsFail && Convert.ToInt32(resp.failures[0].code) < 30)
                    {
                        Log.Error("添加APP URL失败:" + MyJson.SerializeObject(resp.failures));
                        appUrlFailedKWs.AddRange(urlKWs);
                        for (int k = 0; k < urlKWs.Count; k++)
                        {
                            args.Failedlist.Add(new MUploadFailedResult()
                            {
                                itemName = urlKWs[k].Name,
                                itemUUID = urlKWs[k].UUID.ToString(),
                                itemResult = "校验不通过",
                                itemReason = resp.failures[0].message,
                                cpcType = "关键词",
                                itemCode = resp.failures[0].code
                            });
                            urlKWs[k] = null;
                        }
                    }

                    // The index is parsed from the text between the first '[' and the following
                    // ']'. For example, "a[3].appUrl" becomes "3]", then "3", which selects
                    // urlKWs[3]. The null check stops a keyword from being reported twice.
                    if (resp.failures != null && resp.failures.Count > 0)
                    {
                        Log.Error("添加APP URL失败:" + MyJson.SerializeObject(resp.failures));
                        for (int j = 0; j < resp.failures.Count; j++)
                        {
                            int errIndex = Convert.ToInt32(resp.failures[j].position.Split(new char[] { '[' })[1].Split(new char[] { ']' })[0]);
                            if (urlKWs[errIndex] != null)
                            {
                                appUrlFailedKWs.Add(urlKWs[errIndex]);
                                args.Failedlist.Add(new MUploadFailedResult()
                                                        {
                                                            itemName = urlKWs[errIndex].Name,
                                                            itemUUID = urlKWs[errIndex].UUID.ToString(),
                                                            itemResult = "校验不通过",
                                                            itemReason = resp.failures[j].message,
                                                            cpcType = "关键词",
                                                            itemCode = resp.failures[j].code
                                                        });
                                urlKWs[errIndex] = null;
                            }
                        }
                    }
                    //appPackage 或 appUrl修改失败列表里面的为null的去除
                    urlKWs = urlKWs.FindAll(r => r != null).ToList();
                    //成功案列和没有AppUrl的创意数据合并
                    cpcHasUrl.AddRange(urlKWs);
                }
                #endregion

                // FailedCount covers both add failures and deep-link failures. Example: with 10
                // keywords, 2 fail to add; of 3 with deep links, 1 is rejected. cpcHasUrl is then
                // 5 plus 2, which is 7, so FailedCount is 3.
                args.CpcType = "关键词";
                args.FailedCount = totalcount - cpcHasUrl.Count;
                args.SuccessCount = cpcHasUrl.Count;
                args.AddCount = cpcHasUrl.Count;
                args.TotalCount = totalcount;

                // Keywords that were created but whose deep link was rejected are stored through a
                // different update than the fully successful ones.
                MyUploadService.UpdateKeywordCpcAfterUpload(DbKey, appUrlFailedKWs);
                
                MyUploadService.UpdateKeywordAfterUpload(DbKey, cpcHasUrl);
                OnCompleted(this, args);
            }
            catch (System.Net.WebException ex)
            {
                // Logged to the client state monitor before the failure is reported, whichever
                // branch follows.
                ClientStateMonitor.AddException(ClientStateType.Upload, "添加关键词异常，" + ex.Status + ex.Message, ex);
                if (urlKWs != null)
                {
                    // The keywords were already created; only the deep-link request failed.
                    Log.Error("添加APP URL失败:" + ex.Message);
                    // Each deep-link keyword is reported with code 100. The no-link keywords
                    // already in cpcHasUrl still count as successes and are saved.
                    foreach (var kw in urlKWs)
                    {
                        args.Failedlist.Add(new MUploadFailedResult()
                        {
                            itemName = kw.Name,
                            itemUUID = kw.UUID.ToString(),
                            itemResult = "网络异常",
                            itemReason = ex.Message,
                            cpcType = "关键词",
                            itemCode = 100
                        });
                    }
                    args.CpcType = "关键词";
                    args.FailedCount = totalcount - cpcHasUrl.Count;
                    args.SuccessCount = cpcHasUrl.Count;
                    args.AddCount = cpcHasUrl.Count;
                    args.TotalCount = totalcount;
                    // The keywords whose deep-link request did not complete go through the same
                    // update used for rejected deep links in the normal path.
                    MyUploadService.UpdateKeywordCpcAfterUpload(DbKey, urlKWs);
                    MyUploadService.UpdateKeywordAfterUpload(DbKey, cpcHasUrl);
                    OnCompleted(this, args);
                    return;
                }
                // AddCpc itself did not complete, so every keyword in the batch is reported failed
                // with code 100.
                FailCompleted("添加", "网络异常", 100, ex.Message);
                return;
            }
            catch (System.Exception ex)
            {
                Log.Error("添加关键词异常", ex);
                // Any other exception skips OnCompleted and raises only this event, carrying the
                // exception message.
                OnRunTimeFailed(this, new RuntimeFailedEventArgs() { CpcType = "关键词", ErrMessage = ex.Message.ToString() });
               
            }
        }
        #endregion

        #region 修改关键词
        public void Update()
        {
            // A random tag prefixed to every log line of this call, so the entries of one update
            // can be picked out.
            var tmpLogStr = string.Format("[ID:{0}] ", Guid.NewGuid());
            // The converter returns a dictionary, and only its values are sent. Failure positions
            // are still used as indexes into _keyword.
            var tmpCpcTypes = ApiModelConvert.ModelKeywordToUpdateCpcType(_keyword).Values.ToArray();
            var totalcount = _keyword.Count;
            try
            {
                Log.Info(tmpLogStr + "更新关键词：开始更新");
                var ResHeader = _keywordAPI.UpdateCpc(AuthHeader, tmpCpcTypes);
                Log.Info(tmpLogStr + "更新关键词：完成更新");
                // A system-level failure reports every keyword failed with the response status and
                // description, and stops.
                if (ResHeader.IsSystemFailure)
                {
                    FailCompleted("更新", "网络或系统错误", ResHeader.status, ResHeader.desc);
                    return;
                }
                // A whole-batch business failure reports and nulls every keyword. The rest of the
                // method still runs, now on an empty list after compaction.
                if (ResHeader.IsBizFailure && Convert.ToInt32(ResHeader.failures[0].code) < 30)
                {
                    Log.Error(tmpLogStr + "更新关键词失败:" + MyJson.SerializeObject(ResHeader.failures));
                    for (int i = 0; i < _keyword.Count; i++)
                    {
                        args.Failedlist.Add(new MUploadFailedResult()
                        {
                            itemName = _keyword[i].Name,
                            itemUUID = _keyword[i].UUID.ToString(),
                            itemResult = "校验不通过",
                            itemReason = ResHeader.failures[0].message,
                            cpcType = "关键词",
                            itemCode = ResHeader.failures[0].code
                        });
                        _keyword[i] = null;
                    }
                }
                if (ResHeader.failures != null && ResHeader.failures.Count > 0)
                {

                    Log.Error(tmpLogStr + "更新关键词失败:" + MyJson.SerializeObject(ResHeader.failures));
                    for (int i = 0; i < ResHeader.failures.Count; i++)
                    {
                        // The same bracket parse as in Add, here indexing _keyword. The null check
                        // skips keywords already reported by the whole-batch branch.
                        int errIndex = Convert.ToInt32(ResHeader.failures[i].position.Split(new char[] { '[' })[1].Split(new char[] { ']' })[0]);
                        if (_keyword[errIndex] != null)
                        {
                            args.Failedlist.Add(new MUploadFailedResult()
                            {
                                itemName = _keyword[errIndex].Name,
                                itemUUID = _keyword[errIndex].UUID.ToString(),
                                itemResult = "校验不通过",
                                itemReason = ResHeader.failures[i].message,
                                cpcType = "关键词",
                                itemCode = ResHeader.failures[i].code
                            });
                            _keyword[errIndex] = null;
                        }
                    }
                }
                tmpCpcTypes = ResHeader.data.cpcTypes;
                _keyword = _keyword.FindAll(r => r != null).ToList();
                if (tmpCpcTypes != null)
                {
                    // Update results are matched by cpcId rather than by position. A duplicate
                    // cpcId makes Add throw, and a keyword id missing from the map throws, so
                    // either case ends in OnRunTimeFailed.
                    var mapReqIdToResultType = new Dictionary<long, CpcType>();
                    foreach (var cpcType in tmpCpcTypes)
                    {
                        mapReqIdToResultType.Add(cpcType.cpcId, cpcType);
                    }
                    for (int j = 0; j < _keyword.Count; j++)
                    {
                        _keyword[j].Status = (StatusAll)mapReqIdToResultType[_keyword[j].Id].status;
                    }
                }
                #region 修改关键词APP URL信息
                List<AInputStyleApp> appUrlReqList = new List<AInputStyleApp>();
                ServiceInputStyle appUrlServerPlugin = new ServiceInputStyle();
                List<KeyWord> cpcHasUrl = new List<KeyWord>();
                List<KeyWord> inputAppKWs = new List<KeyWord>();
                List<KeyWord> resHasAppUrl = new List<KeyWord>();
                foreach (var kw in _keyword)//循环修改关键词APP URL,将有显请求的修改状态
                {

                    // Only keywords with an edited URL or package field are sent. Unlike Add, the
                    // values are sent even when empty.
                    if (kw.AppInvokeUrlTag == ColumnState.Edited || kw.AppPackageTag == ColumnState.Edited)
                    {
                        AInputStyleApp appUrlData = new AInputStyleApp();
                        appUrlData.cpcId = kw.Id;
                        appUrlData.appUrl = kw.AppInvokeUrl;
                        appUrlData.appPackageName = kw.AppPackage;
                        appUrlReqList.Add(appUrlData);
                        inputAppKWs.Add(kw);
                    }
                    else
                    {
                        cpcHasUrl.Add(kw);
                    }

                }
                if (inputAppKWs.Count > 0)
                {
                    var resp = appUrlServerPlugin.UpdateCpcInputApp(AuthHeader, appUrlReqList);
                    
                    // On a whole-batch deep-link failure, the message is appended to any failure
                    // entry that already has the same UUID, so one keyword keeps one entry.
                    // Otherwise a new entry is added.
                    if (resp.IsFail && Convert.ToInt32(resp.failures[0].code) < 30)
                    {
                        Log.Error(tmpLogStr + "更新APP URL失败:" + MyJson.SerializeObject(resp.failures));
                        for (int i = 0; i < inputAppKWs.Count; i++)
                        {
                            MUploadFailedResult mupRes = args.Failedlist.Find(f => f.itemUUID == inputAppKWs[i].UUID.ToString());
                            if (mupRes != null)
                            {
                                mupRes.itemReason += "APP URL:" + resp.failures[0].message;
                            }
                            else
                            {
                                args.Failedlist.Add(new MUploadFailedResult()
                                                        {
                                                            itemName = inputAppKWs[i].Name,
                                                            itemUUID = inputAppKWs[i].UUID.ToString(),
                                                            itemResult = "校验不通过",
                                                            itemReason = resp.failures[0].message,
                                                            cpcType = "关键词",
                                                            itemCode = resp.failures[0].code
                                                        });
                            }
                            inputAppKWs[i] = null;
                        }
                    }

                    if (resp.failures != null && resp.failures.Count > 0)
                    {
                        Log.Error(tmpLogStr + "更新APP URL失败:" + MyJson.SerializeObject(resp.failures));
                        for (int i = 0; i < resp.failures.Count; i++)
                        {
                            // The position indexes inputAppKWs, which is filled in step with
                            // appUrlReqList.
                            int errIndex = Convert.ToInt32(resp.failures[i].position.Split(new char[] { '[' })[1].Split(new char[] { ']' })[0]);
                            if (inputAppKWs[errIndex] != null)
                            {
                                MUploadFailedResult mupRes = args.Failedlist.Find(f => f.itemUUID == inputAppKWs[errIndex].UUID.ToString());
                                if (mupRes != null)
                                {
                                    mupRes.itemReason += "APP URL:" + resp.failures[i].message;
                                }
                                else
                                {
                                    args.Failedlist.Add(new MUploadFailedResult()
                                                            {
                                                                itemName = inputAppKWs[errIndex].Name,
                                                                itemUUID = inputAppKWs[errIndex].UUID.ToString(),
                                                                itemResult = "校验不通过",
                                                                itemReason = resp.failures[i].message,
                                                                cpcType = "关键词",
                                                                itemCode = resp.failures[i].code
                                                            });
                                }

                                inputAppKWs[errIndex] = null;
                            }
                        }
                    }
                    //appPackage 或 appUrl修改失败列表里面的为null的去除
                    resHasAppUrl = inputAppKWs.FindAll(r => r != null).ToList();

                }

                //所有修改成功的关键词列表。如果resHasAppUrl不为空，则应该为把resHasAppUrl和cpcHasUrl交集后的结果去除，再合并resHasAppUrl 的结果
                var comparer = new KeyWordComparer();
                // The union, ints2, is the set of keywords counted as fully updated, compared with
                // KeyWordComparer. sss is the list entries outside it, which are updated keywords
                // whose deep-link edit was rejected. Example: 10 keywords are sent and 1 fails,
                // leaving 9. Of 4 deep-link edits, 1 is rejected. So 5 plus 3 gives 8 successes,
                // sss holds 1, and FailedCount is 2.
                var ints = cpcHasUrl.Intersect(_keyword, comparer).ToList();  //计算交集
                var ints1 = resHasAppUrl.Intersect(_keyword, comparer).ToList();
                var ints2 = ints.Union(ints1, comparer).ToList();  //计算合集
                var sss = _keyword.Except(ints2, comparer).ToList();//计算差集
                var sss1 = resHasAppUrl.Except(ints2, comparer).ToList();//计算差集
                
                #endregion

                args.CpcType = "关键词";
                args.FailedCount = totalcount - ints2.Count;
                args.SuccessCount = ints2.Count;
                args.UpdateCount = ints2.Count;
                args.TotalCount = totalcount;

                #region  修改关键词成功后更新本地数据
                // Three local writes: sss through the CPC state update, sss1 through the app URL
                // update, and ints2 through the general keyword update.
                MyUploadService.UpdateKeywordCpcAfterUpload(DbKey, sss); //修改状态
                MyUploadService.UpdateKeywordAppUrlAfterUpload(DbKey, sss1);//修改标记
                MyUploadService.UpdateKeywordAfterUpload(DbKey, ints2); 
                #endregion
                OnCompleted(this, args);
            }
            catch (System.Net.WebException ex)
            {
                // A network error marks every keyword still in the list failed with code -1. The
                // counts use the original batch size.
                ClientStateMonitor.AddException(ClientStateType.Upload, "修改关键词异常，" + ex.Status + ex.Message, ex);
                Log.Error(tmpLogStr + "更新关键词失败:" + ex.ToString());
                for (int i = 0; i < _keyword.Count; i++)
                {
                    args.Failedlist.Add(new MUploadFailedResult()
                    {
                        itemName = _keyword[i].Name,
                        itemUUID = _keyword[i].UUID.ToString(),
                        itemResult = "校验不通过",
                        itemReason = "网络异常",
                        cpcType = "关键词",
                        itemCode = -1
                    });
                }
                args.CpcType = "关键词";
                args.FailedCount = totalcount;
                args.SuccessCount = 0;
                args.TotalCount = totalcount;
                OnCompleted(this, args);
                return;
            }
            catch (System.Exception ex)
            {
                // As in Add, unexpected exceptions raise only OnRunTimeFailed, and no counts are
                // reported.
                Log.Error(tmpLogStr + "修改关键词异常", ex);
                OnRunTimeFailed(this, new RuntimeFailedEventArgs() { CpcType = "关键词", ErrMessage = ex.Message.ToString() });
            }
        }
        #endregion

        #region 删除关键词
        /// <summary>
        /// 删除关键词
        /// </summary>
        public void Delete()
        {
            // The ids are collected in _keyword order, so failure positions in the delete response
            // index straight into _keyword.
            List<long> keywordIDs = new List<long>();
            _keyword.ForEach(r => keywordIDs.Add(r.Id));
            try
            {
                Log.Info("删除关键词：开始删除");
                var ResHeader = _keywordAPI.DeleteCpc(AuthHeader, keywordIDs.ToArray());
                Log.Info("删除关键词：完成删除");
                if (ResHeader.IsSystemFailure)
                {
                    FailCompleted("删除", "网络或系统错误", ResHeader.status, ResHeader.desc);
                    return;
                }
                // A whole-batch business failure reports every keyword failed with the first
                // failure's message and code. Nothing is removed from the local store.
                if (CheckResHeader(ResHeader))
                {
                    Log.Error("删除关键词失败:" + MyJson.SerializeObject(ResHeader.failures));
                    for (int i = 0; i < _keyword.Count; i++)
                    {
                        args.Failedlist.Add(new MUploadFailedResult()
                        {
                            itemName = _keyword[i].Name,
                            itemUUID = _keyword[i].UUID.ToString(),
                            itemResult = "校验不通过",
                            itemReason = ResHeader.failures[0].message,
                            cpcType = "关键词",
                            itemCode = ResHeader.failures[0].code
                        });
                    }
                    args.CpcType = "关键词";
                    args.FailedCount = _keyword.Count;
                    args.SuccessCount = 0;
                    args.TotalCount = args.FailedCount + args.SuccessCount;
                    OnCompleted(this, args);
                    return;
                }
                if (ResHeader.failures != null && ResHeader.failures.Count > 0)
                {
                    Log.Error("删除关键词失败:" + MyJson.SerializeObject(ResHeader.failures));
                    // Nulls each keyword named by a failure position. The compaction below then
                    // leaves only the deleted keywords.
                    SetMUploadFailedResult(ResHeader);
                }
                _keyword = _keyword.FindAll(r => r != null).ToList();
                args.CpcType = "关键词";
                // FailedCount is the number of nulled keywords, so a repeated position counts
                // once.
                args.FailedCount = args.Failedlist.Count;
                args.SuccessCount = _keyword.Count;
                args.DeleteCount = _keyword.Count;
                args.TotalCount = args.FailedCount + args.SuccessCount;

                // The local keyword rows are deleted only for ids the server accepted.
                var ids = _keyword.Select(r => r.Id).ToArray();
                IoC.Get<IKeyWordBusiness>().DeleteByIds(DbKey, ids, false);

                // Each group's tag count is reduced by the number of keywords deleted from it. For
                // example, 3 keywords from one Groupuuid give that key the value -3.
                var groups = _keyword.GroupBy(x => x.Groupuuid).ToDictionary(x => x.Key, x => -x.Count());
                IoC.Get<IOtherBusiness>().UpdateTagCount(DbKey, groups);
                // The matching PC and mobile SuperCrown keyword rows are removed by the same ids.
                IoC.Get<ISuperCrownkeywordPcBusiness>().DeleteByIds(DbKey, ids, true);
                IoC.Get<ISuperCrownkeywordMobileBusiness>().DeleteByIds(DbKey, ids, true);
                OnCompleted(this, args);
            }
            catch (System.Net.WebException ex)
            {
                // The network failure is logged both to the client state monitor and to the log
                // before every keyword is reported failed with code -1.
                ClientStateMonitor.AddException(ClientStateType.Upload, "删除关键词异常，" + ex.Status + ex.Message, ex);
                Log.Error("删除关键词失败:" + ex.ToString());
                for (int i = 0; i < _keyword.Count; i++)
                {
                    args.Failedlist.Add(new MUploadFailedResult()
                    {
                        itemName = _keyword[i].Name,
                        itemUUID = _keyword[i].UUID.ToString(),
                        itemResult = "校验不通过",
                        itemReason = "网络异常",
                        cpcType = "关键词",
                        itemCode = -1
                    });
                }
                args.CpcType = "关键词";
                args.FailedCount = _keyword.Count;
                args.SuccessCount = 0;
                args.TotalCount = args.FailedCount + args.SuccessCount;
                OnCompleted(this, args);
                return;
            }
            catch (System.Exception ex)
            {
                Log.Error("删除关键词异常", ex);
                OnRunTimeFailed(this, new RuntimeFailedEventArgs() { CpcType = "关键词", ErrMessage = ex.Message.ToString() });
            }
        }
        #endregion

        /// <summary>
        /// 规划添加失败信息
        /// </summary>
        /// <param name="ResHeader"></param>
        private void SetMUploadFailedResult(Response<DeleteCpcResponse> ResHeader)
        {
            // Parses each failure position the same way as the other loops. A repeated position is
            // reported once, because the entry is already null the second time.
            for (int i = 0; i < ResHeader.failures.Count; i++)
            {
                int errIndex = Convert.ToInt32(ResHeader.failures[i].position.Split(new char[] { '[' })[1].Split(new char[] { ']' })[0]);
                if (_keyword[errIndex] != null)
                {
                    args.Failedlist.Add(new MUploadFailedResult()
                    {
                        itemName = _keyword[errIndex].Name,
                        itemUUID = _keyword[errIndex].UUID.ToString(),
                        itemResult = "校验不通过",
                        itemReason = ResHeader.failures[i].message,
                        cpcType = "关键词",
                        itemCode = ResHeader.failures[i].code
                    });
                    _keyword[errIndex] = null;
                }
            }
        }

        /// <summary>
        /// 判断删除是否整体业务失败
        /// </summary>
        /// <param name="ResHeader"></param>
        /// <returns></returns>
        private static bool CheckResHeader(Response<DeleteCpcResponse> ResHeader)
        {
            // True when the response is a business failure and the first failure's code is below
            // 30. Only this case is treated as rejecting the whole batch.
            return ResHeader.IsBizFailure && Convert.ToInt32(ResHeader.failures[0].code) < 30;
        }


        /// <summary>
        /// Shared by every call that needs the three-way check. It returns true only when it has
        /// already finished the operation by raising OnCompleted.
        /// </summary>
        private bool CheckResponseCompletedFailed<T>(string opt, Response<T> response)
        {
            if (response.IsSystemFailure)
            {
                FailCompleted(opt, "网络或系统错误", response.status, response.desc);
                return true;
            }
            // Applies the same whole-batch rule as CheckResHeader, and reports every keyword with
            // the first failure's message.
            if (response.IsBizFailure && Convert.ToInt32(response.failures[0].code) < 30)
            {
                FailCompleted(opt, response.failures);
                return true;
            }
            if (response.failures != null && response.failures.Count > 0)
            {
                // Partial failures are recorded and matched keywords are nulled, but false is
                // still returned. The caller is then responsible for compacting _keyword.
                PartialFailCompleted(opt, response.failures);
            }
            return false;
        }

        #region 上传失败记录字典
        private void FailCompleted(string opt, string result, int code, string reason)
        {
            Log.Error(opt + "关键词失败:" + reason);
            // Reports every keyword currently in the list with the given result, reason and code,
            // then raises OnCompleted with zero successes.
            for (int i = 0; i < _keyword.Count; i++)
            {
                args.Failedlist.Add(new MUploadFailedResult()
                {
                    itemName = _keyword[i].Name,
                    itemUUID = _keyword[i].UUID.ToString(),
                    itemResult = result,
                    itemReason = reason,
                    cpcType = "关键词",
                    itemCode = code
                });
            }
            args.CpcType = "关键词";
            args.FailedCount = _keyword.Count;
            args.SuccessCount = 0;
            args.TotalCount = args.FailedCount + args.SuccessCount;
            OnCompleted(this, args);

        }

        private void FailCompleted(string opt, List<ResponseFailure> failures)
        {
            Log.Error(opt + "关键词失败:" + MyJson.SerializeObject(failures));
            // Every keyword receives the first failure's message and code, because the batch is
            // treated as failed as a whole.
            for (int i = 0; i < _keyword.Count; i++)
            {
                args.Failedlist.Add(new MUploadFailedResult()
                {
                    itemName = _keyword[i].Name,
                    itemUUID = _keyword[i].UUID.ToString(),
                    itemResult = "校验不通过",
                    itemReason = failures[0].message,
                    cpcType = "关键词",
                    itemCode = failures[0].code
                });
            }
            args.CpcType = "关键词";
            args.FailedCount = _keyword.Count;
            args.SuccessCount = 0;
            args.TotalCount = _keyword.Count;
            OnCompleted(this, args);
        }

        /// <summary>
        /// Records per-position failures and nulls the matched keywords without raising
        /// OnCompleted, so processing continues in the caller.
        /// </summary>
        private void PartialFailCompleted(string opt, List<ResponseFailure> failures)
        {
            Log.Error(opt + "关键词失败:" + MyJson.SerializeObject(failures));
            for (int i = 0; i < failures.Count; i++)
            {
                // The index is the text between the first '[' and the next ']'. A position without
                // a '[' makes the split index throw.
                int errIndex = Convert.ToInt32(failures[i].position.Split(new char[] { '[' })[1].Split(new char[] { ']' })[0]);
                if (_keyword[errIndex] != null)
                {
                    args.Failedlist.Add(new MUploadFailedResult()
                                            {
                                                itemName = _keyword[errIndex].Name,
                                                itemUUID = _keyword[errIndex].UUID.ToString(),
                                                itemResult = "校验不通过",
                                                itemReason = failures[i].message,
                                                cpcType = "关键词",
                                                itemCode = failures[i].code
                                            });
                    _keyword[errIndex] = null;
                }
            }
        }
        #endregion
    }
}
