/*
 * Sends a batch of local input-style records to a remote service to add, update or delete them,
 * then applies the outcome to the current user's local store and reports it through two events.
 * Each operation calls the service first. If the first failure code is below 30, every item is
 * marked failed and the method stops. Otherwise each per-item failure's position is mapped back to
 * a list index, that entry is nulled out, the list is compacted, and the surviving items are
 * written locally. A WebException marks every item failed through OnCompleted, and any other
 * exception is reported through OnRunTimeFailed. Update also separates items whose title, subtitle
 * or first picture differ from their backups, and replaces their local shadow rows with copies
 * fetched from the server.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RENNOTIA.Bll;
using RENNOTIA.Model;
using System.IO;
using RENNOTIA.Common;
using System.Net;
using RENNOTIA.API.Melrorix;
using log4net;
using Melrorix.MyControl;
using RENNOTIA.Log;
using RENNOTIA.API.Melrorix.Servers;

namespace Melrorix.Windows
{
    public class InputStyleUploader : IUploader
    {
        /// <summary>
        /// The working batch for this instance. The constructor stores the caller's list itself,
        /// not a copy, so failed entries set to null are visible to the caller until the field is
        /// replaced by the compacted list. After a call it holds only the items the service
        /// accepted.
        /// </summary>
        private List<MInputStyle> _inputStyles;
        private bool isFirst;
        private ServiceInputStyle serviceInputStyle;
        private MyAuthHeader _authHeader;
        /// <summary>
        /// User-scoped key built from the current account ID. Every local database read or write in
        /// this class goes through it.
        /// </summary>
        private DBKey dbkey;
        /// <summary>
        /// Temporary folder under local application data. Shadow pictures are downloaded here first
        /// and then copied to the account's picture path.
        /// </summary>
        private string savepath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), @"RalveDor\temp");

        /// <summary>
        /// Captures the logged-in user's auth header and database key at construction time. Later
        /// calls keep using that user even if the current user changes afterwards.
        /// </summary>
        public InputStyleUploader(List<MInputStyle> inputStyles, bool isFirst)
        {
            this._inputStyles = inputStyles;
            this.isFirst = isFirst;
            this.serviceInputStyle = new ServiceInputStyle();
            this._authHeader = new MyAuthHeader(BUser.LoginUserDicsGet(BUser.CurrentUser));
            this.dbkey = new DBKey()
            {
                Type = DBType.User,
                Key = BUser.CurrentUser.AccountID.ToString()
            };
        }

        /// <summary>
        /// Raised once by Add, Update or Delete when the service replied or the network failed. It
        /// carries per-item failure rows plus failed, success and total counts.
        /// </summary>
        public event EventHandler<UploadCompleteEventArgs> OnCompleted;

        /// <summary>
        /// Raised instead of OnCompleted for any exception other than WebException. It carries only
        /// the message and no per-item results.
        /// </summary>
        public event EventHandler<RuntimeFailedEventArgs> OnRunTimeFailed;

        /// <summary>
        /// 添加
        /// </summary>
        public void Add()
        {
            UploadCompleteEventArgs eventargs = new UploadCompleteEventArgs();
            ApiResponse<InputStyleResp> bizResponse = null;

            try
            {
                // The second argument is true here and false in Update; otherwise the conversion
                // is the same.
                List<AInputStyle> ainputstyles = MyModelConvert.MInputStyleToAInputStyle(_inputStyles, true);
                bizResponse = serviceInputStyle.AddInputStyles(_authHeader, ainputstyles);
                // A failure whose first code converts to a number below 30 is treated as rejecting
                // the whole batch. Every item gets the first failure's message and code, and
                // nothing is written locally.
                if (bizResponse.IsFail && Convert.ToInt32(bizResponse.failures[0].code) < 30)
                {
                    MyLog.APIMelrorix.Print.Error("添加高级样式失败:" + MyJson.SerializeObject(bizResponse.failures));

                    for (int i = 0; i < _inputStyles.Count; i++)
                    {
                        eventargs.Failedlist.Add(new MUploadFailedResult()
                        {
                            itemName = "",
                            itemUUID = _inputStyles[i].Styleuuid.ToString(),
                            itemResult = "校验不通过",
                            itemReason = bizResponse.failures[0].message,
                            cpcType = "高级样式",
                            itemCode = bizResponse.failures[0].code
                        });
                    }
                    eventargs.CpcType = "高级样式";
                    eventargs.FailedCount = _inputStyles.Count;
                    eventargs.SuccessCount = 0;
                    eventargs.TotalCount = eventargs.FailedCount + eventargs.SuccessCount;
                    OnCompleted(this, eventargs);
                    return;
                }
                else if (bizResponse.failures != null && bizResponse.failures.Count > 0)
                {
                    MyLog.APIMelrorix.Print.Error("添加高级样式失败:" + MyJson.SerializeObject(bizResponse.failures));
                    for (int i = 0; i < bizResponse.failures.Count; i++)
                    {
                        // Extracts the item index from the failure position. The text after the
                        // first '[' is cut at the next ']', so a position such as "list[2].title"
                        // yields index 2.
                        string strPosition = bizResponse.failures[i].position.Split('[')[1];
                        int index = Convert.ToInt32(strPosition.Split(']')[0]);
                        // If several failures point at the same index, only the first is recorded,
                        // because the entry is already null the second time. Each item therefore
                        // appears at most once in Failedlist.
                        if (_inputStyles[index] != null)
                        {
                            eventargs.Failedlist.Add(new MUploadFailedResult()
                            {
                                itemName = _inputStyles[index].MainTitle,
                                itemUUID = _inputStyles[index].Styleuuid.ToString(),
                                itemResult = "校验不通过",
                                itemReason = bizResponse.failures[i].message,
                                cpcType = "高级样式",
                                itemCode = bizResponse.failures[i].code
                            });
                            // Nulling keeps the other indexes stable while later failures are
                            // still being mapped; the compaction below removes the nulls
                            // afterwards.
                            _inputStyles[index] = null;
                        }
                    }
                }

                // After compaction, positions shift down. With three items where index 1 failed,
                // the list becomes the original items 0 and 2.
                _inputStyles = _inputStyles.FindAll(r => r != null).ToList();
                var rspData = bizResponse.data;
                if (rspData != null && rspData.Count > 0)
                {
                    // Response entries are paired with the remaining items purely by order. Using
                    // the example above, data[0] updates original item 0 and data[1] updates
                    // original item 2. PicList[0] receives the returned picture URL.
                    for (int i = 0; i < rspData.Count; i++)
                    {
                        _inputStyles[i].StyleId = rspData[i].styleId;
                        _inputStyles[i].Status = (MelrorixEnum.StatusAll)rspData[i].checkStatus;
                        _inputStyles[i].AuditFailedReason = rspData[i].refuseReason;
                        _inputStyles[i].PicList[0].PicCdnUrl = rspData[i].picUrl;
                    }
                }
                eventargs.CpcType = "高级样式";
                // This counts the rows in Failedlist, one per failed item.
                eventargs.FailedCount = eventargs.Failedlist.Count;
                // SuccessCount is simply the number of items left after the failed ones are
                // removed.
                eventargs.SuccessCount = _inputStyles.Count;
                eventargs.TotalCount = eventargs.FailedCount + eventargs.SuccessCount;
                // Accepted styles are saved first, and then their bindings are updated from the
                // same list, which now carries the server-assigned StyleIds.
                MyUploadService.UpdateInputStyleAfterUpload(dbkey, _inputStyles, false);
                MyUploadService.UpdateInputStyleBindAfterAddInputStyleUpload(dbkey, _inputStyles);
                OnCompleted(this, eventargs);
            }
            catch (WebException ex)
            {
                // The service could not be reached, so no item can be known to have succeeded.
                // Every item is reported as failed with code -1, and the local store is left
                // unchanged.
                MyLog.APIMelrorix.Print.Error("添加高级样式失败:" + ex.ToString());
                for (int i = 0; i < _inputStyles.Count; i++)
                {
                    eventargs.Failedlist.Add(new MUploadFailedResult()
                    {
                        itemName = "",
                        itemUUID = _inputStyles[i].Styleuuid.ToString(),
                        itemResult = "校验不通过",
                        itemReason = "网络异常",
                        cpcType = "高级样式",
                        itemCode = -1
                    });
                }
                eventargs.CpcType = "高级样式";
                eventargs.FailedCount = _inputStyles.Count;
                eventargs.SuccessCount = 0;
                eventargs.TotalCount = eventargs.FailedCount + eventargs.SuccessCount;
                OnCompleted(this, eventargs);
            }
            catch (Exception ex)
            {
                // Any other error, including a malformed failure position, skips local writes and
                // OnCompleted entirely.
                MyLog.APIMelrorix.Print.Error("添加高级样式异常", ex);
                OnRunTimeFailed(this, new RuntimeFailedEventArgs() { CpcType = "高级样式", ErrMessage = ex.Message.ToString() });
            }
        }

        /// <summary>
        /// 更新
        /// </summary>
        public void Update()
        {
            UploadCompleteEventArgs eventargs = new UploadCompleteEventArgs();
            ApiResponse<InputStyleResp> bizResponse = null;

            try
            {
                List<AInputStyle> ainputstyles = MyModelConvert.MInputStyleToAInputStyle(_inputStyles, false);

                bizResponse = serviceInputStyle.UpdateInputStyles(_authHeader, ainputstyles);

                // Same whole-batch rule as Add: a first failure code below 30 fails every item and
                // returns early.
                if (bizResponse.IsFail && Convert.ToInt32(bizResponse.failures[0].code) < 30)
                {
                    MyLog.APIMelrorix.Print.Error("更新高级样式失败:" + MyJson.SerializeObject(bizResponse.failures));
                    for (int i = 0; i < _inputStyles.Count; i++)
                    {
                        eventargs.Failedlist.Add(new MUploadFailedResult()
                        {
                            itemName = "",
                            itemUUID = _inputStyles[i].Styleuuid.ToString(),
                            itemResult = "校验不通过",
                            itemReason = bizResponse.failures[0].message,
                            cpcType = "高级样式",
                            itemCode = bizResponse.failures[0].code
                        });
                    }
                    eventargs.CpcType = "高级样式";
                    eventargs.FailedCount = _inputStyles.Count;
                    eventargs.SuccessCount = 0;
                    eventargs.TotalCount = eventargs.FailedCount + eventargs.SuccessCount;
                    OnCompleted(this, eventargs);
                    return;
                }
                else if (bizResponse.failures != null && bizResponse.failures.Count > 0)
                {
                    MyLog.APIMelrorix.Print.Error("更新高级样式失败:" + MyJson.SerializeObject(bizResponse.failures));
                    for (int i = 0; i < bizResponse.failures.Count; i++)
                    {
                        // Same position-to-index mapping as Add, e.g. "list[0]" marks the first
                        // item failed.
                        string strPosition = bizResponse.failures[i].position.Split('[')[1];
                        int index = Convert.ToInt32(strPosition.Split(']')[0]);
                        if (_inputStyles[index] != null)
                        {
                            eventargs.Failedlist.Add(new MUploadFailedResult()
                            {
                                itemName = _inputStyles[index].MainTitle,
                                itemUUID = _inputStyles[index].Styleuuid.ToString(),
                                itemResult = "校验不通过",
                                itemReason = bizResponse.failures[i].message,
                                cpcType = "高级样式",
                                itemCode = bizResponse.failures[i].code
                            });
                            _inputStyles[index] = null;
                        }
                    }
                }

                _inputStyles = _inputStyles.FindAll(r => r != null).ToList();

                eventargs.CpcType = "高级样式";
                // Counts are set before the local writes and the shadow fetch, so the reported
                // totals do not depend on whether those later steps succeed.
                eventargs.FailedCount = eventargs.Failedlist.Count;
                eventargs.SuccessCount = _inputStyles.Count;
                eventargs.TotalCount = eventargs.FailedCount + eventargs.SuccessCount;

                var rspData = bizResponse.data;
                if (rspData != null && rspData.Count > 0)
                {
                    List<MInputStyle> inputstyles = new List<MInputStyle>();
                    List<MInputStyle> inputStyleShadows = new List<MInputStyle>();
                    for (int i = 0; i < rspData.Count; i++)
                    {
                        // Items whose edited fields differ from their backups go to the shadow
                        // group. They keep their local status, and only the other items take
                        // status, refuse reason and picture URL from the response, again paired by
                        // order.
                        if (IsShadow(_inputStyles[i]))
                        {
                            inputStyleShadows.Add(_inputStyles[i]);
                        }
                        else
                        {
                            inputstyles.Add(_inputStyles[i]);
                            _inputStyles[i].Status = (MelrorixEnum.StatusAll)rspData[i].checkStatus;
                            _inputStyles[i].AuditFailedReason = rspData[i].refuseReason;
                            if (_inputStyles[i].PicList.Count > 0)
                            {
                                _inputStyles[i].PicList[0].PicCdnUrl = rspData[i].picUrl;
                            }
                        }
                    }
                    // Shadow items are saved with the flag set to true, non-shadow items with it
                    // set to false. This call runs even when the shadow list is empty.
                    MyUploadService.UpdateInputStyleAfterUpload(dbkey, inputStyleShadows, true);
                    if (inputStyleShadows.Count > 0)
                    {
                        // Old local shadow rows are removed only for the StyleIds whose current
                        // copies were fetched, and those copies are then inserted. This leaves
                        // each of those styles with only the freshly fetched set.
                        var styleShadowsLast = GetInputStyleShadows(_authHeader, inputStyleShadows);
                        // An empty fetch result leaves the existing local shadow rows untouched
                        // rather than deleting them.
                        if (styleShadowsLast != null && styleShadowsLast.Count > 0)
                        {
                            BInputStyle.DeleteShadowByIds(dbkey, styleShadowsLast.Select(r => r.StyleId.ToString()).Distinct().ToList());
                            BInputStyle.Insert(dbkey, styleShadowsLast);
                        }
                    }
                    // Non-shadow items are written after the shadow refresh, within the same
                    // response-data branch. If the response has no data, neither group is written
                    // locally.
                    MyUploadService.UpdateInputStyleAfterUpload(dbkey, inputstyles, false);
                }
                OnCompleted(this, eventargs);
            }
            catch (WebException ex)
            {
                MyLog.APIMelrorix.Print.Error("更新高级样式失败:" + ex.ToString());
                for (int i = 0; i < _inputStyles.Count; i++)
                {
                    eventargs.Failedlist.Add(new MUploadFailedResult()
                    {
                        itemName = "",
                        itemUUID = _inputStyles[i].Styleuuid.ToString(),
                        itemResult = "校验不通过",
                        itemReason = "网络异常",
                        cpcType = "高级样式",
                        itemCode = -1
                    });
                }
                eventargs.CpcType = "高级样式";
                eventargs.FailedCount = _inputStyles.Count;
                eventargs.SuccessCount = 0;
                eventargs.TotalCount = eventargs.FailedCount + eventargs.SuccessCount;
                OnCompleted(this, eventargs);
            }
            catch (Exception ex)
            {
                MyLog.APIMelrorix.Print.Error("更新高级样式异常", ex);
                OnRunTimeFailed(this, new RuntimeFailedEventArgs() { CpcType = "高级样式", ErrMessage = ex.Message.ToString() });
            }
        }

        /// <summary>
        /// 删除
        /// </summary>
        public void Delete()
        {
            // The StyleIds are collected from the full batch before the call, so every item is
            // sent for deletion, including ones the server may later reject.
            List<long> idlist = _inputStyles.Select(r => r.StyleId).ToList();
            UploadCompleteEventArgs eventargs = new UploadCompleteEventArgs();
            ApiResponse<int> bizResponse = null;

            try
            {
                bizResponse = serviceInputStyle.DeleteInputStyles(_authHeader, idlist, false);

                // Same whole-batch rule as Add and Update; on early return no local rows are
                // deleted.
                if (bizResponse.IsFail && Convert.ToInt32(bizResponse.failures[0].code) < 30)
                {
                    MyLog.APIMelrorix.Print.Error("删除高级样式失败:" + MyJson.SerializeObject(bizResponse.failures));
                    for (int i = 0; i < _inputStyles.Count; i++)
                    {
                        eventargs.Failedlist.Add(new MUploadFailedResult()
                        {
                            itemName = "",
                            itemUUID = _inputStyles[i].Styleuuid.ToString(),
                            itemResult = "校验不通过",
                            itemReason = bizResponse.failures[0].message,
                            cpcType = "高级样式",
                            itemCode = bizResponse.failures[0].code
                        });
                    }
                    eventargs.CpcType = "高级样式";
                    eventargs.FailedCount = _inputStyles.Count;
                    eventargs.SuccessCount = 0;
                    eventargs.TotalCount = eventargs.FailedCount + eventargs.SuccessCount;
                    OnCompleted(this, eventargs);
                    return;
                }
                else if (bizResponse.failures != null && bizResponse.failures.Count > 0)
                {
                    MyLog.APIMelrorix.Print.Error("删除高级样式失败:" + MyJson.SerializeObject(bizResponse.failures));
                    for (int i = 0; i < bizResponse.failures.Count; i++)
                    {
                        string strPosition = bizResponse.failures[i].position.Split('[')[1];
                        int index = Convert.ToInt32(strPosition.Split(']')[0]);
                        if (_inputStyles[index] != null)
                        {
                            eventargs.Failedlist.Add(new MUploadFailedResult()
                            {
                                itemName = _inputStyles[index].MainTitle,
                                itemUUID = _inputStyles[index].Styleuuid.ToString(),
                                itemResult = "校验不通过",
                                itemReason = bizResponse.failures[i].message,
                                cpcType = "高级样式",
                                itemCode = bizResponse.failures[i].code
                            });
                            _inputStyles[index] = null;
                        }
                    }
                }

                _inputStyles = _inputStyles.FindAll(r => r != null).ToList();

                eventargs.CpcType = "高级样式";
                eventargs.FailedCount = eventargs.Failedlist.Count;
                eventargs.SuccessCount = _inputStyles.Count;
                eventargs.TotalCount = eventargs.FailedCount + eventargs.SuccessCount;
                // Only the items the service accepted are removed locally: the main rows by uuid
                // and the shadow rows by StyleId. Rejected items stay in the store.
                BInputStyle.DeleteByUuids(dbkey, _inputStyles.Select(i => i.Styleuuid).ToArray());
                BInputStyle.DeleteShadowByIds(dbkey, _inputStyles.Select(i => i.StyleId.ToString()).ToList());
                OnCompleted(this, eventargs);
            }
            catch (WebException ex)
            {
                MyLog.APIMelrorix.Print.Error("添加高级样式失败:" + ex.ToString());
                // As in the other operations, a network failure reports every item with code -1
                // and deletes nothing locally.
                for (int i = 0; i < _inputStyles.Count; i++)
                {
                    eventargs.Failedlist.Add(new MUploadFailedResult()
                    {
                        itemName = "",
                        itemUUID = _inputStyles[i].Styleuuid.ToString(),
                        itemResult = "校验不通过",
                        itemReason = "网络异常",
                        cpcType = "高级样式",
                        itemCode = -1
                    });
                }
                eventargs.CpcType = "高级样式";
                eventargs.FailedCount = _inputStyles.Count;
                eventargs.SuccessCount = 0;
                eventargs.TotalCount = eventargs.FailedCount + eventargs.SuccessCount;
                OnCompleted(this, eventargs);
            }
            catch (Exception ex)
            {
                MyLog.APIMelrorix.Print.Error("添加高级样式异常", ex);
                OnRunTimeFailed(this, new RuntimeFailedEventArgs() { CpcType = "高级样式", ErrMessage = ex.Message.ToString() });
            }
        }



        /// <summary>
        /// Fetches the server's shadow copies for the given StyleIds and turns each one into a new
        /// local MInputStyle with one picture entry. Errors are logged and never thrown. If an
        /// exception occurs partway through, the styles built so far are still returned, and a
        /// failed response returns an empty list.
        /// </summary>
        private List<MInputStyle> GetInputStyleShadows(MyAuthHeader header, List<MInputStyle> styleShadow)
        {
            List<MInputStyle> inputStyles = new List<MInputStyle>();
            try
            {
                List<long> styleids = styleShadow.Select(s => s.StyleId).ToList();
                var rsp = serviceInputStyle.GetInputStyleShadows(_authHeader, styleids);
                if (rsp.IsFail)
                {
                    MyLog.APIMelrorix.Print.Error("获取高级样式影子失败" + rsp.desc);
                    return inputStyles;
                }
                else
                {
                    var styleshadow = rsp.data;
                    foreach (var shadow in styleshadow)
                    {
                        MInputStyle inputStyle = new MInputStyle();
                        inputStyle.StyleId = shadow.styleId;
                        // Each fetched copy gets a freshly generated local uuid, so it is stored
                        // as a new row rather than overwriting the edited item it belongs to.
                        inputStyle.Styleuuid = BInputStyle.NewUUID(dbkey);
                        inputStyle.MainTitle = shadow.mainTitle;
                        // Backups are set equal to the current values and IsShadow is set to 1.
                        // Compared field by field against their backups, these rows therefore show
                        // no pending edit.
                        inputStyle.MainTitleBackup = shadow.mainTitle;
                        inputStyle.SubTitle = shadow.subtitle;
                        inputStyle.SubTitleBackup = shadow.subtitle;
                        inputStyle.AuditFailedReason = shadow.refuseReason;
                        inputStyle.Status = (MelrorixEnum.StatusAll)shadow.checkStatus;
                        inputStyle.IsShadow = 1;
                        inputStyle.Tag = MelrorixEnum.OnlineType.Success;
                        inputStyle.LocalState = MelrorixEnum.ErrorCode.Success;

                        MInputStylePic inputStylePi = new MInputStylePic();
                        inputStylePi.Styleuuid = inputStyle.Styleuuid;
                        string url = shadow.picUrl;
                        // A picture entry is added only when the returned URL is not an empty
                        // string; otherwise the style is kept with no pictures.
                        if (url != string.Empty)
                        {
                            try
                            {
                                inputStylePi.PicCdnUrl = url;
                                string picName = MyPicUtils.GetNameFromCdnurl(url);
                                string localPath = BAccount.GetLocalPath(dbkey, picName);
                                string tempPath = Path.Combine(savepath, picName);
                                string dictoryName = Path.GetDirectoryName(tempPath);
                                if (!Directory.Exists(dictoryName))
                                {
                                    Directory.CreateDirectory(dictoryName);
                                }
                                using (WebClient wCli = new WebClient())
                                {
                                    // The file is downloaded into the temp folder first and then
                                    // copied to the account's local picture path under the name
                                    // taken from the URL.
                                    wCli.DownloadFile(inputStylePi.PicCdnUrl, tempPath);
                                }
                                MyPicUtils.CopyPic(tempPath, localPath);
                                inputStylePi.Pic = picName;
                                inputStylePi.PicBackup = inputStylePi.Pic;
                                inputStylePi.PicTag = MelrorixEnum.ColumnState.NoChange;
                            }
                            catch (Exception ex)
                            {
                                // On a download or copy failure, the picture entry is still added
                                // with only its CDN URL set. Its local name, backup and tag stay
                                // unassigned.
                                MyLog.APIMelrorix.Print.Error("下载高级样式影子图片异常", ex);
                            }
                            inputStyle.PicList.Add(inputStylePi);
                        }
                        inputStyles.Add(inputStyle);
                    }
                }
            }
            catch (Exception ex)
            {
                // Covers failures of the service call itself. The caller then gets an empty list
                // and skips deleting any shadow rows.
                MyLog.APIMelrorix.Print.Error("获取高级样式影子异常", ex);
            }
            return inputStyles;
        }

        /// <summary>
        /// 判读高级样式是否是影子
        /// </summary>
        /// <param name="inputStyle"></param>
        /// <returns></returns>
        private bool IsShadow(MInputStyle inputStyle)
        {
            // Removed styles are never treated as shadows, whatever their edited fields are.
            if (inputStyle.Status == MelrorixEnum.StatusAll.Removed)
            {
                return false;
            }
            // When the style has no picture, a blank picture object is compared instead, so only
            // the titles decide the result.
            MInputStylePic inputStylePi = new MInputStylePic();
            if (inputStyle.PicList.Count > 0)
            {
                inputStylePi = inputStyle.PicList[0];
            }
            // A style counts as a shadow as soon as one of main title, subtitle or first picture
            // name differs from its backup. For example, a changed subtitle with an unchanged
            // title and picture returns true.
            if (inputStyle.MainTitle == inputStyle.MainTitleBackup && inputStyle.SubTitle == inputStyle.SubTitleBackup && inputStylePi.Pic == inputStylePi.PicBackup)
            {
                return false;
            }
            return true;
        }
    }
}
