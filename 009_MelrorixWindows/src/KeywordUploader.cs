/*
 * Sends a batch of keywords to the remote CPC service to add, update or delete them, then sorts
 * the reply into failed and remaining keywords, brings the account's local store in line with the
 * remaining ones, and reports the counts through events. The constructor captures the batch, an
 * auth header built from the current user's login data, a service client and a key for the current
 * account. Add, Update and Delete all follow the same path: call the service, then either reject
 * the whole batch or mark the rejected positions, compact the list, count, write back, and raise
 * OnCompleted. A network failure marks every keyword failed and still raises OnCompleted. Any
 * other exception raises OnRunTimeFailed instead.
 */
#region
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using RENNOTIA.API.Melrorix;
using RENNOTIA.API.Melrorix.CpcService;
using RENNOTIA.API.Melrorix.Servers;
using RENNOTIA.Bll;
using RENNOTIA.BizConstants;
using RENNOTIA.Common;
using RENNOTIA.Log;
using RENNOTIA.Model;
#endregion

namespace Melrorix.Windows
{
    /// <summary>
    /// One instance wraps one keyword batch, and each operation reads and replaces the shared
    /// _keyword list. After an operation that reaches compaction, a later call on the same instance
    /// works only on the keywords that did not fail.
    /// </summary>
    public class KeywordUploader : IUploader

    {
        /// <summary>
        /// The batch, in the order it was sent. Failure positions in the service reply are used as
        /// indexes into this list, so its order must match the request array built from it.
        /// </summary>
        public List<MKeyWord> _keyword;
        private EventHandler<UploadCompleteEventArgs> _onCompleted;
        private EventHandler<RuntimeFailedEventArgs> _onRunTimeFailed;
        /// <summary>
        /// The service client, shared by all three operations.
        /// </summary>
        private ServiceCpc _keywordService;
        private MyAuthHeader _authHeader;
        /// <summary>
        /// Overwritten by every service call and read right after it to classify the reply.
        /// </summary>
        private MyResHeader _resHeader;

        /// <summary>
        /// Chooses the account-scoped local store from the account ID at construction time, so a
        /// later change of current user does not redirect the write-back.
        /// </summary>
        private DBKey aDbkey;
       
        /// <summary>
        /// Explicit accessors over private delegates. Each operation raises these through the
        /// delegate fields directly.
        /// </summary>
        public event EventHandler<UploadCompleteEventArgs> OnCompleted
        {
            add { _onCompleted += value; }
            remove { _onCompleted -= value; }
        }

        public event EventHandler<RuntimeFailedEventArgs> OnRunTimeFailed
        {
            add { _onRunTimeFailed += value; }
            remove { _onRunTimeFailed -= value; }
        }

       
      
        /// <summary>
        /// The login data and account are read from BUser.CurrentUser here, once per instance, not
        /// at upload time.
        /// </summary>
        public KeywordUploader(List<MKeyWord> keyword, bool isFirst)
        {
            _keyword = keyword;
            _authHeader = new MyAuthHeader(BUser.LoginUserDicsGet(BUser.CurrentUser));
            _keywordService = new ServiceCpc();
            aDbkey = new DBKey() {Type = RENNOTIA.Model.DBType.ACCOUNT, Key = BUser.CurrentUser.AccountID.ToString()};
        }

        /// <summary>
        /// 关键词添加
        /// </summary>
        public void Add()
        {
         
            var uploadResult = new UploadCompleteEventArgs();
            // The request array is built from _keyword in the same order. It is passed by ref, so
            // after AddCpc it holds whatever array the service hands back, and the loop further
            // down reads ids and status from it.
            var keywordAddtESend = MyModelConvert.ModelKeywordToAddCpcType(_keyword).ToArray();
            var failedCpcId = new SortedSet<int>();
            try
            {
                MyLog.APIMelrorix.Print.Info("关键词添加:开始添加");
                _resHeader = _keywordService.AddCpc(_authHeader, ref keywordAddtESend);
                MyLog.APIMelrorix.Print.Info("关键词添加:完成添加");
                #region 组包响应
                // Whole-batch rejection: when the reply is a failure and the first failure code is
                // below 30, every keyword gets that first failure's message and code, nothing is
                // written locally, and the method returns early.
                if (_resHeader.IsFail && Convert.ToInt32(_resHeader.failures[0].code) < 30)
                {
                    MyLog.APIMelrorix.Print.Error("添加关键词失败:" + MyJson.SerializeObject(_resHeader.failures));
                    for (var i = 0; i < _keyword.Count; i++)
                    {
                        uploadResult.Failedlist.Add(new MUploadFailedResult()

                        {
                            itemName = _keyword[i].Cpc,
                            itemUUID = _keyword[i].KeyWorduuid.ToString(),
                            itemResult = "校验不通过",
                            itemReason = _resHeader.failures[0].message,
                            cpcType = "关键词",
                            itemCode = _resHeader.failures[0].code
                        });
                    }

                    uploadResult.CpcType = "关键词";
                    uploadResult.FailedCount = _keyword.Count;
                    uploadResult.SuccessCount = 0;
                    uploadResult.TotalCount = uploadResult.FailedCount + uploadResult.SuccessCount;
                    _onCompleted.Invoke(this, uploadResult);
                    return;
                }
                // Partial rejection: each failure names one request position, and only that
                // keyword is marked failed.
                if (_resHeader.failures != null && _resHeader.failures.Count > 0)
                {
                    MyLog.APIMelrorix.Print.Error("添加关键词失败:" + MyJson.SerializeObject(_resHeader.failures));
                    for (var i = 0; i < _resHeader.failures.Count; i++)
                    {
                        // Pulls the index out of the position text. For a position such as
                        // "x[3].y", splitting on '[' and taking element 1 gives "3].y", and
                        // splitting that on ']' and taking element 0 gives "3".
                        var p = _resHeader.failures[i].position.Split(new char[] {'['})[1];
                        var ps = Convert.ToInt32(p.Split(new char[] {']'})[0]);
                        // Several failures can name the same index. Only the first one is
                        // recorded, so each keyword appears at most once in Failedlist.
                        if (_keyword[ps] != null)
                        {
                            uploadResult.Failedlist.Add(new MUploadFailedResult()
                            {
                                itemName = _keyword[ps].Cpc,
                                itemUUID = _keyword[ps].KeyWorduuid.ToString(),
                                itemResult = "校验不通过",
                                itemReason = _resHeader.failures[i].message,
                                cpcType = "关键词",
                                itemCode = _resHeader.failures[i].code
                            });
                            // Nulling the entry, rather than removing it, keeps the indexes of
                            // later failures pointing at the right keywords until the list is
                            // compacted.
                            _keyword[ps] = null;
                        }
                    }
                }
                // Compaction keeps the original order of the keywords that were not rejected.
                _keyword=_keyword.FindAll(r=>r!=null).ToList();
                uploadResult.CpcType = "关键词";
                // FailedCount is the number of failed keywords. SuccessCount is the number of
                // keywords left after compaction.
                uploadResult.FailedCount = uploadResult.Failedlist.Count;
                uploadResult.SuccessCount = _keyword.Count;
                // For example, with 5 keywords and failures at two distinct positions, FailedCount
                // = 2, SuccessCount = 3 and TotalCount = 5.
                uploadResult.TotalCount = uploadResult.FailedCount + uploadResult.SuccessCount;
                #endregion
                if (keywordAddtESend != null)
                {
                    // Copies the service-assigned cpcId, status and pause onto each remaining
                    // keyword, reading the returned array entry at the same position i.
                    for (int i = 0; i < _keyword.Count; i++)
                    {
                        _keyword[i].CpcId = keywordAddtESend[i].cpcId;
                        _keyword[i].Status =
                            (RENNOTIA.Model.MelrorixEnum.StatusAll) keywordAddtESend[i].status;
                        _keyword[i].Pause = keywordAddtESend[i].pause;
                    }
                }
                // Persisted before OnCompleted fires, so handlers already see the updated local
                // records.
                MyUploadService.UpdateKeywordAfterUpload(aDbkey, _keyword);
                _onCompleted.Invoke(this, uploadResult);
            }
            catch (WebException e)
            {
                // The failure happened during the service call, before compaction, so the whole
                // original batch is reported failed with code -1 and a network-error reason.
                MyLog.APIMelrorix.Print.Error("添加关键词失败:" + e.ToString());
                for (int i = 0; i < _keyword.Count; i++)
                {
                    uploadResult.Failedlist.Add(new MUploadFailedResult()
                    {
                        itemName = _keyword[i].Cpc,
                        itemUUID = _keyword[i].KeyWorduuid.ToString(),
                        itemResult = "校验不通过",
                        itemReason ="网络异常",
                        cpcType = "关键词",
                        itemCode = -1
                    });
                }

                uploadResult.CpcType = "关键词";
                uploadResult.FailedCount = _keyword.Count;
                uploadResult.SuccessCount = 0;
                uploadResult.TotalCount = uploadResult.FailedCount + uploadResult.SuccessCount;
                _onCompleted.Invoke(this, uploadResult);
                return;
            }
            catch (Exception e)
            {
                // Any other exception produces no per-keyword result. Subscribers get only the
                // category and the exception message.
                MyLog.APIMelrorix.Print.Error("添加关键词异常",e);
                _onRunTimeFailed.Invoke(this, new RuntimeFailedEventArgs { CpcType = "关键词", ErrMessage = e.Message.ToString() });
            }
        }

        /// <summary>
        /// 关键词修改
        /// </summary>
        public void Update()
        {
            // Built from _keyword in order and passed by ref, so the reply array is read back
            // after UpdateCpc returns.
            var keywordUpdateSend = MyModelConvert.ModelKeywordToUpdateCpcType(_keyword).ToArray();
            var uploadResult = new UploadCompleteEventArgs();
            var failedCpcId = new SortedSet<int>();
            try
            {
                #region 上传响应处理
                MyLog.APIMelrorix.Print.Info("更新关键词：开始更新");
                _resHeader = _keywordService.UpdateCpc(_authHeader, ref keywordUpdateSend);
                MyLog.APIMelrorix.Print.Info("更新关键词：完成更新");
                ////处理返回错误 校验失败直接return
                if (_resHeader.IsFail && Convert.ToInt32(_resHeader.failures[0].code) < 30)
                {
                    MyLog.APIMelrorix.Print.Error("添加关键词失败:" + MyJson.SerializeObject(_resHeader.failures));
                    for (var i = 0; i < _keyword.Count; i++)
                    {
                        uploadResult.Failedlist.Add(new MUploadFailedResult()
                        {
                            itemName = _keyword[i].Cpc,
                            itemUUID = _keyword[i].KeyWorduuid.ToString(),
                            itemResult = "校验不通过",
                            itemReason = _resHeader.failures[0].message,
                            cpcType = "关键词",
                            itemCode = _resHeader.failures[0].code
                        });
                    }
                    uploadResult.CpcType = "关键词";
                    uploadResult.FailedCount = _keyword.Count;
                    uploadResult.SuccessCount = 0;
                    uploadResult.TotalCount = uploadResult.FailedCount + uploadResult.SuccessCount;
                    _onCompleted.Invoke(this, uploadResult);
                    return;
                }
                //处理返回错误 处理失败cpcid
                if (_resHeader.failures != null && _resHeader.failures.Count > 0)
                {
                    MyLog.APIMelrorix.Print.Error("添加关键词失败:" + MyJson.SerializeObject(_resHeader.failures));
                    for (var i = 0; i < _resHeader.failures.Count; i++)
                    {
                        // Same position parsing as in Add, with the same single-entry rule per
                        // index.
                        var p = _resHeader.failures[i].position.Split(new char[] {'['})[1];
                        var ps = Convert.ToInt32(p.Split(new char[] {']'})[0]);

                        if (_keyword[ps] != null)
                        {
                            uploadResult.Failedlist.Add(new MUploadFailedResult()
                            {
                                itemName = _keyword[ps].Cpc,
                                itemUUID = _keyword[ps].KeyWorduuid.ToString(),
                                itemResult = "校验不通过",
                                itemReason = _resHeader.failures[i].message,
                                cpcType = "关键词",
                                itemCode = _resHeader.failures[i].code
                            });
                            _keyword[ps] = null;
                        }
                    }
                }

                _keyword=_keyword.FindAll(r=>r!=null).ToList();
                uploadResult.CpcType = "关键词";
                // As in Add, failed and remaining keywords are counted separately.
                uploadResult.FailedCount = uploadResult.Failedlist.Count;
                uploadResult.SuccessCount = _keyword.Count;
                uploadResult.TotalCount = uploadResult.FailedCount + uploadResult.SuccessCount;

                if (keywordUpdateSend != null)
                {
                    for (int i = 0; i < _keyword.Count; i++)
                    {
                        // Unlike Add, status is matched by cpcId rather than by position. First
                        // throws when no returned entry has that cpcId, which lands in the general
                        // catch and raises OnRunTimeFailed instead of OnCompleted.
                        _keyword[i].Status = (RENNOTIA.Model.MelrorixEnum.StatusAll)keywordUpdateSend.First(r => r.cpcId == _keyword[i].CpcId).status;
                    }
                }
                // Only keywords not rejected by the service are written back.
                MyUploadService.UpdateKeywordAfterUpload(aDbkey, _keyword);

                #endregion
                _onCompleted.Invoke(this, uploadResult);
            }
            catch (WebException e)
            {
                // Reached during the service call, so every keyword in the batch is reported
                // failed with code -1.
                MyLog.APIMelrorix.Print.Error("添加关键词失败:" + e.ToString());
                for (int i = 0; i < _keyword.Count; i++)
                {
                    uploadResult.Failedlist.Add(new MUploadFailedResult()
                    {
                        itemName = _keyword[i].Cpc,
                        itemUUID = _keyword[i].KeyWorduuid.ToString(),
                        itemResult = "校验不通过",
                        itemReason = "网络异常",
                        cpcType = "关键词",
                        itemCode = -1
                    });
                }

                uploadResult.CpcType = "关键词";
                uploadResult.FailedCount = _keyword.Count;
                uploadResult.SuccessCount = 0;
                uploadResult.TotalCount = uploadResult.FailedCount + uploadResult.SuccessCount;
                _onCompleted.Invoke(this, uploadResult);
                return;
            }
            catch (Exception e)
            {
                // Also covers exceptions thrown after the service call, such as from the status
                // lookup or the local write-back.
                MyLog.APIMelrorix.Print.Error("修改关键词异常",e);
                _onRunTimeFailed.Invoke(this,new RuntimeFailedEventArgs { CpcType="关键词", ErrMessage = e.Message.ToString() });
            }
        }

        /// <summary>
        /// 关键词删除
        /// </summary>
        public void Delete()
        {
            // The id array is built in _keyword order, so reply positions index straight back into
            // _keyword.
            var keywordIDs = new List<long>();
            _keyword.ForEach(r => { keywordIDs.Add(r.CpcId); });
            var failedCpcId = new SortedSet<int>();
            var uploadResult = new UploadCompleteEventArgs();
            try
            {
                MyLog.APIMelrorix.Print.Info("删除关键词：开始删除");
                // Unlike Add and Update, only ids are sent and nothing is returned by ref, so
                // there is no reply data to copy back.
                _resHeader = _keywordService.DeleteCpc(_authHeader, keywordIDs.ToArray());
                MyLog.APIMelrorix.Print.Info("删除关键词：完成删除");
                #region 批量处理
                // Same whole-batch rejection rule. Nothing is removed locally when it applies.
                if (_resHeader.IsFail && Convert.ToInt32(_resHeader.failures[0].code) < 30)
                {
                    MyLog.APIMelrorix.Print.Error("删除关键词失败:" + MyJson.SerializeObject(_resHeader.failures));
                    for (var i = 0; i < _keyword.Count; i++)
                    {
                        uploadResult.Failedlist.Add(new MUploadFailedResult()
                        {
                            itemName = _keyword[i].Cpc,
                            itemUUID = _keyword[i].KeyWorduuid.ToString(),
                            itemResult = "校验不通过",
                            itemReason = _resHeader.failures[0].message,
                            cpcType = "关键词",
                            itemCode = _resHeader.failures[0].code
                        });
                    }

                    uploadResult.CpcType = "关键词";
                    uploadResult.FailedCount = _keyword.Count;
                    uploadResult.SuccessCount = 0;
                    uploadResult.TotalCount = uploadResult.FailedCount + uploadResult.SuccessCount;
                    _onCompleted.Invoke(this, uploadResult);
                    return;
                }
                if (_resHeader.failures != null && _resHeader.failures.Count > 0)//处理返回错误 处理失败cpcid
                {
                    MyLog.APIMelrorix.Print.Error("添加关键词失败:" + MyJson.SerializeObject(_resHeader.failures));
                    for (var i = 0; i < _resHeader.failures.Count; i++)
                    {
                        // Same position parsing as in Add. A failed keyword is nulled so it is
                        // left out of the local deletes below.
                        var p = _resHeader.failures[i].position.Split(new char[] {'['})[1];
                        var ps = Convert.ToInt32(p.Split(new char[] {']'})[0]);
                        if (_keyword[ps] != null)
                        {
                            uploadResult.Failedlist.Add(new MUploadFailedResult()
                            {
                                itemName = _keyword[ps].Cpc,
                                itemUUID = _keyword[ps].KeyWorduuid.ToString(),
                                itemResult = "校验不通过",
                                itemReason =_resHeader.failures[i].message,
                                cpcType = "关键词",
                                itemCode = _resHeader.failures[i].code
                            });
                            _keyword[ps] = null;
                        }
                    }
                }
                // Survivors are the keywords the service accepted for deletion.
                _keyword = _keyword.FindAll(r => r != null).ToList();
                uploadResult.CpcType = "关键词";
                uploadResult.FailedCount = uploadResult.Failedlist.Count;
                uploadResult.SuccessCount = _keyword.Count;
                uploadResult.TotalCount = uploadResult.FailedCount + uploadResult.SuccessCount;
                #endregion
                // Local rows are removed from three stores by cpcId, for the accepted keywords
                // only. Keywords the service rejected stay in local storage.
                BKeyWord.DeleteBycpcId(aDbkey,_keyword.Select(r => r.CpcId).ToArray(), null);
                BSuperCrownkeyword.DeleteByIds(aDbkey,_keyword.Select(r => r.CpcId).ToArray());
                BMobileSuperCrownkeyword.DeleteByIds(aDbkey,_keyword.Select(r => r.CpcId).ToArray());

                // Raised only after all three local deletions return, so an exception from any of
                // them goes to the general catch instead.
                _onCompleted.Invoke(this, uploadResult);
            }
            catch (WebException e)
            {
                // Raised during the service call, before any local deletion, so the whole batch is
                // reported failed and local data is untouched.
                MyLog.APIMelrorix.Print.Error("添加关键词失败:" + e.ToString());
                for (int i = 0; i < _keyword.Count; i++)
                {
                    uploadResult.Failedlist.Add(new MUploadFailedResult()
                    {
                        itemName = _keyword[i].Cpc,
                        itemUUID = _keyword[i].KeyWorduuid.ToString(),
                        itemResult = "校验不通过",
                        itemReason = "网络异常",
                        cpcType = "关键词",
                        itemCode = -1
                    });
                }

                uploadResult.CpcType = "关键词";
                uploadResult.FailedCount = _keyword.Count;
                uploadResult.SuccessCount = 0;
                uploadResult.TotalCount = uploadResult.FailedCount + uploadResult.SuccessCount;
                _onCompleted.Invoke(this, uploadResult);
                return;
            }
            catch (Exception e)
            {
                // No per-keyword result is produced. Local deletions that finished before the
                // exception are not undone here.
                MyLog.APIMelrorix.Print.Error("删除关键词异常",e);
                _onRunTimeFailed.Invoke(this, new RuntimeFailedEventArgs { CpcType = "关键词", ErrMessage = e.Message.ToString() });
            }
        }
    }
}
