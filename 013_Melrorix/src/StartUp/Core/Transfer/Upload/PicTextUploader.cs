/*
 * Sends a batch of picture-text materials for one account to the remote material-style API, then
 * mirrors the result in the local store and the UI. Add, Update and Delete each make one API call
 * for the whole batch. Add and Update first run UploadPicTextImgs, which pushes local picture
 * files to the CDN, writes the returned URLs onto the entities and drops entries whose pictures
 * failed. All three work on the shared _picTexts list, which shrinks as entries fail. They report
 * through OnCompleted for results, including network failures, or through OnRunTimeFailed for
 * other exceptions.
 */
using Caliburn.Micro;
using Melrorix.Core;
using Melrorix.Framework;
using RENNOTIA.API.Melrorix.Interfaces;
using RENNOTIA.API.Melrorix.Request;
using RENNOTIA.Bll.Interfaces;
using RENNOTIA.Common;
using RENNOTIA.Model;
using RENNOTIA.Model.Entity;
using RENNOTIA.Model.MelrorixEnum;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Melrorix.StartUp.Core.Transfer.Upload
{

    /// <summary>
    /// 图文上传util
    /// </summary>
    public class PicTextUploader : BaseUploader, IUploader
    {
        /// <summary>
        /// Business-layer store used after a successful call to save entries, replace shadow rows
        /// and delete rows.
        /// </summary>
        private IPicTextBusiness _business;
        /// <summary>
        /// The working batch. It is replaced rather than edited in place whenever failed or null
        /// entries are filtered out, so after each step it holds only the entries still treated as
        /// successful. Later counts and local writes all read from it.
        /// </summary>
        private List<PicTextEntity> _picTexts;
        private IMaterialStyleAPI _materialStyleAPI;

        /// <summary>
        /// Reports the outcome of an operation and also relays the base class's BaseOnCompleted
        /// notifications. It can fire twice in one Add or Update: once from UploadPicTextImgs for
        /// entries whose pictures failed, and once for the main API call.
        /// </summary>
        public event EventHandler<UploadCompleteEventArgs> OnCompleted;

        /// <summary>
        /// Raised instead of OnCompleted when an exception other than WebException escapes,
        /// carrying only the type name and the message.
        /// </summary>
        public event EventHandler<RuntimeFailedEventArgs> OnRunTimeFailed;

        /// <summary>
        /// 图文上传构造函数
        /// </summary>
        /// <param name="accountState"></param>
        /// <param name="materialStyles"></param>
        /// <param name="isFirst"></param>
        public PicTextUploader(MAccountState accountState, List<PicTextEntity> materialStyles, bool isFirst) : base(accountState)
        {
            _picTexts = materialStyles;
            // Services are resolved from the Caliburn.Micro container during construction, so the
            // container must be configured before an uploader is created.
            _materialStyleAPI = IoC.Get<IMaterialStyleAPI>();
            // The null check inside the handler means base-class notifications are only passed on
            // when someone has subscribed.
            BaseOnCompleted += (sender, e) =>
            {
                if (OnCompleted != null)
                    OnCompleted(sender, e);
            };
            MaterialType = RENNOTIA.Model.MelrorixEnum.MaterialType.pictext;
            _business = IoC.Get<IPicTextBusiness>();
            // TypeName feeds the log prefixes and the CpcType of every notification raised by the
            // three operations.
            TypeName = "图文";
        }

        #region 开始添加，优化后的流程

        /// <summary>
        /// 开始添加（优化后的流程）
        /// </summary>
        public void Add()
        {
            // The picture upload must come first. It fills PicUrl for local pictures and removes
            // failed entries, so the request built below only holds entries whose pictures reached
            // the CDN. A false result means an event has already been raised.
            if (!UploadPicTextImgs())
                return;

            foreach (var r in _picTexts)
                r.TransToDTOContent();
            // The forms are built from the list after picture filtering, so their order follows
            // the current _picTexts.
            List<AddMaterialStyleForm> addList = Melrorix.Core.ApiModelConvert.ModelMaterialStyleToAddType(_picTexts);

            UploadCompleteEventArgs uploadResultNotify;
            string logPrefix = "添加" + TypeName;
            try
            {
                Log.Info($"{logPrefix}：开始添加");
                //调用接口 开始
                var response = _materialStyleAPI.AddMaterialStyle(AuthHeader, addList);
                //调用接口 结束 
                Log.Info($"{logPrefix}：完成添加");

                //解析接口返回 开始
                if (CheckUploadIsFailed<PicTextEntity, MaterialStyleVo[]>(logPrefix, ref _picTexts, response, out uploadResultNotify))
                    return;
                //解析接口返回 结束

                //成功的图文数据 开始
                var data = response.data;
                // CheckUploadIsFailed receives the list by ref, and this method returns at once
                // when it reports failure. Otherwise null entries are filtered out and everything
                // left is counted as successful.
                _picTexts = (_picTexts.FindAll(r => r != null)).ToList();


                //页面通知 开始
                uploadResultNotify.CpcType = TypeName;

                // Example: 5 entries sent and 2 in Failedlist leave 3 entries, giving FailedCount
                // 2, SuccessCount and AddCount 3, and TotalCount 5.
                uploadResultNotify.FailedCount = uploadResultNotify.Failedlist.Count;
                uploadResultNotify.SuccessCount = _picTexts.Count;
                uploadResultNotify.AddCount = _picTexts.Count;
                uploadResultNotify.TotalCount = uploadResultNotify.FailedCount + uploadResultNotify.SuccessCount;

                if (data != null && _picTexts.Any())
                {
                    // Server results are matched to entries by position: data[i] is applied to the
                    // i-th remaining entry.
                    for (int i = 0; i < _picTexts.Count; i++)
                    {
                        // The server id replaces the local one, so later Update and Delete calls
                        // target the server record. It also means UploadPicTextImgs no longer
                        // treats the entry as new, because that check tests for Id 0.
                        _picTexts[i].Id = data[i].materialId;
                        _picTexts[i].Status = data[i].status;

                        // 清空图片同步信息
                        foreach (var pic in _picTexts[i].PicArray)
                        {
                            if (pic != null)
                            {
                                // Once marked synchronized, a picture is skipped by the next
                                // UploadPicTextImgs unless its tag is set back to unsynchronized.
                                pic.PicTag = RENNOTIA.Model.MelrorixEnum.ColumnState.Synchronized;
                            }
                        }

                        // Runs after the tags change and before the entries are saved, so the
                        // stored content is rebuilt with the updated pictures.
                        _picTexts[i].TransToContent();
                    }

                    //存离线账户 开始
                    MyUploadService.UpdateMaterialStyleAfterUpload(DbKey, _business, _picTexts, true);
                    //存离线账户 结束
                }

                // This is raised even when data is null or no entry is left; in that case nothing
                // was saved locally.
                OnCompleted(this, uploadResultNotify);
                //页面通知 结束
            }
            catch (System.Net.WebException e)
            {
                Log.Error($"{logPrefix}失败[WebException]:{e}");
                // A network error marks every entry still in the batch as failed with code -1. It
                // is reported through OnCompleted, so the UI receives a normal failed result
                // rather than a runtime error.
                uploadResultNotify = GetUploadFailedArgs(_picTexts, "校验不通过", -1, "网络异常:" + e.Message);
                OnCompleted(this, uploadResultNotify);
            }
            catch (Exception e)
            {
                Log.Error($"{logPrefix}异常[Exception]", e);

                OnRunTimeFailed(this,
                    new RuntimeFailedEventArgs()
                    {
                        CpcType = TypeName,
                        ErrMessage = e.Message.ToString()
                    });
            }
        }
        #endregion

        #region 开始更新 
        /// <summary>
        /// 开始更新
        /// </summary>
        public void Update()
        {
            // Same order as Add: pictures are uploaded first, then request forms are built from
            // the surviving entries.
            if (!UploadPicTextImgs())
                return;

            foreach (var r in _picTexts)
                r.TransToDTOContent();
            List<UpdateMaterialStyleForm> updateList = Melrorix.Core.ApiModelConvert.ModelMaterialStyleToUpdateType(_picTexts).ToList();

            UploadCompleteEventArgs uploadResultNotify;
            string logPrefix = "更新" + TypeName;
            try
            {
                Log.Info($"{logPrefix}：开始更新");
                //调用接口 开始
                var response = _materialStyleAPI.UpdateMaterialStyle(AuthHeader, updateList);
                //调用接口 结束 
                Log.Info($"{logPrefix}：完成更新");

                //解析接口返回 开始
                if (CheckUploadIsFailed<PicTextEntity, UpdateMaterialStyleVo[]>(logPrefix, ref _picTexts, response, out uploadResultNotify))
                    return;
                //解析接口返回 结束

                //成功的图文数据 开始
                var data = response.data;
                _picTexts = (_picTexts.FindAll(r => r != null)).ToList();


                //页面通知 开始
                uploadResultNotify.CpcType = TypeName;

                // Counting follows Add. For example, 4 sent with 1 in Failedlist leaves 3, giving
                // UpdateCount 3 and TotalCount 4.
                uploadResultNotify.FailedCount = uploadResultNotify.Failedlist.Count;
                uploadResultNotify.SuccessCount = _picTexts.Count;
                uploadResultNotify.UpdateCount = _picTexts.Count;
                uploadResultNotify.TotalCount = uploadResultNotify.FailedCount + uploadResultNotify.SuccessCount;

                if (data != null && _picTexts.Any())
                {
                    // Collects a shadow entity for each entry whose response carries
                    // materialStyleModify. They are all inserted together after the loop.
                    var shadows = new List<PicTextEntity>();
                    var accountBiz = IoC.Get<IAccountBusiness>();

                    for (int i = 0; i < _picTexts.Count; i++)
                    {
                        // As in Add, response rows are paired with the remaining entries by index.
                        _picTexts[i].Source = data[i].source;
                        _picTexts[i].Pause = Convert.ToBoolean(data[i].ispause);

                        // A returned status of 新建 (new) leaves the local status unchanged; any
                        // other value overwrites it.
                        if (data[i].status != RENNOTIA.Model.MelrorixEnum.StatusAll.新建)
                        {
                            _picTexts[i].Status = data[i].status;
                        }

                        // A non-null materialStyleModify means the server returned a separate
                        // shadow version of the material. The entry is flagged HasShadow, and a
                        // shadow row is built from that version.
                        if (data[i].materialStyleModify != null) //影子赋值
                        {
                            // Returned content replaces the local content. The fields are rebuilt
                            // from it, its pictures are marked synchronized, and the content is
                            // rebuilt again so the saved content carries the new tags.
                            if (data[i].content != null)
                            {
                                _picTexts[i].Content = data[i].content;
                                _picTexts[i].TransFromContent();
                                // 清空图片同步信息
                                foreach (var pic in _picTexts[i].PicArray)
                                {
                                    if (pic != null)
                                    {
                                        pic.PicTag = RENNOTIA.Model.MelrorixEnum.ColumnState.Synchronized;
                                    }
                                }
                                _picTexts[i].TransToContent();
                            }

                            var shadow = data[i].materialStyleModify;
                            // The shadow is built as an already synchronized row: ContentBackup
                            // equals Content, ContentTag is Synchronized, LocalState is NONE, and
                            // IsShadow marks it as a shadow.
                            var shadowEntity = new PicTextEntity()
                            {
                                Id = shadow.materialId,
                                AccountId = shadow.accountid,
                                DeviceType = (RENNOTIA.Model.MelrorixEnum.DeviceType)shadow.deviceType,
                                MaterialType = (RENNOTIA.Model.MelrorixEnum.MaterialType)shadow.materialType,
                                Content = shadow.content,
                                ContentBackup = shadow.content,
                                ContentTag = RENNOTIA.Model.MelrorixEnum.ColumnState.Synchronized,
                                Source = shadow.source,
                                Status = shadow.status,
                                Tag = RENNOTIA.Model.MelrorixEnum.OnlineType.Sync,
                                LocalState = RENNOTIA.Model.MelrorixEnum.ErrorCode.NONE,
                                CreateTime = DateTime.Now,
                                IsShadow = true
                            };
                            // Parses the shadow's content into PicArray so its picture URLs can be
                            // downloaded below.
                            shadowEntity.TransFromContent();

                            // Each shadow picture with a CDN URL is downloaded to a local path
                            // derived from the file name in that URL. Pic is then pointed at the
                            // downloaded file.
                            foreach (var pic in shadowEntity.PicArray)
                            {
                                var cdn = pic?.PicUrl;
                                if (!string.IsNullOrEmpty(cdn))
                                {
                                    var name = MyPicUtils.GetNameFromCdnurl(cdn);

                                    var local = accountBiz.GetLocalPath(DbKey, name);

                                    // Download errors are swallowed. That picture keeps the Pic
                                    // value parsed from the content, and the shadow is still
                                    // saved.
                                    try
                                    {
                                        var b = IoC.Get<IUploadAPI>().ShowCdnImage(AuthHeader, cdn);
                                        // The file is only written when the response carries
                                        // picture bytes; otherwise Pic is likewise left as parsed.
                                        if (b.data != null && b.data.picbytes != null)
                                        {
                                            MyPicUtils.SavePicFromCdnUrl(b.data.picbytes, local);
                                            pic.Pic = local;
                                        }
                                    }
                                    catch (Exception)
                                    {
                                    }
                                }
                            }

                            shadows.Add(shadowEntity);

                            // The main entry keeps a copy of the shadow's status alongside its
                            // HasShadow flag.
                            _picTexts[i].ShadowStatus = shadowEntity.Status;
                            _picTexts[i].HasShadow = true;
                        }
                        else
                        {
                            // Entries without a returned shadow are flagged as having none, so a
                            // flag set by an earlier update does not linger.
                            _picTexts[i].HasShadow = false;
                        }
                    } //存离线账户 开始

                    // Shadows for every id in the batch are deleted before the new set is
                    // inserted. This also clears old shadow rows for entries that no longer have
                    // one.
                    _business.DeleteShadowsByIds(DbKey, _picTexts.Select(r => r.Id));
                    _business.InsertList(DbKey, shadows, true);

                    // Unlike Add, the flag passed here is false.
                    MyUploadService.UpdateMaterialStyleAfterUpload(DbKey, _business, _picTexts, false);

                    //存离线账户 结束
                }

                OnCompleted(this, uploadResultNotify);
                //页面通知 结束
            }
            catch (System.Net.WebException e)
            {
                Log.Error($"{logPrefix}失败[WebException]:{e}");
                // As in Add, a network error reports every remaining entry as failed through
                // OnCompleted.
                uploadResultNotify = GetUploadFailedArgs(_picTexts, "校验不通过", -1, "网络异常:" + e.Message);
                OnCompleted(this, uploadResultNotify);
            }
            catch (Exception e)
            {
                Log.Error($"{logPrefix}异常[Exception]", e);

                OnRunTimeFailed(this,
                    new RuntimeFailedEventArgs()
                    {
                        CpcType = TypeName,
                        ErrMessage = e.Message.ToString()
                    });
            }
        }
        #endregion

        #region 开始删除
        /// <summary>
        /// 开始删除
        /// </summary>
        public void Delete()
        {
            // Ids are converted to long for the delete request.
            var list = _picTexts.Select(r => Convert.ToInt64(r.Id)).ToList();

            UploadCompleteEventArgs uploadResultNotify;
            string logPrefix = "删除" + TypeName;
            try
            {
                Log.Info($"{logPrefix}：开始删除");
                //调用接口 开始
                var response = _materialStyleAPI.DeleteMaterialStyle(AuthHeader, list.ToArray());
                //调用接口 结束
                Log.Info($"{logPrefix}：完成删除");

                //解析接口返回 开始
                if (CheckUploadIsFailed<PicTextEntity, MaterialStyleVo[]>(logPrefix, ref _picTexts, response, out uploadResultNotify))
                    return;
                // After the failure check, only the non-null entries left are counted as deleted
                // and removed locally.
                _picTexts = (_picTexts.FindAll(r => r != null)).ToList();

                //解析接口返回 结束 
                uploadResultNotify.CpcType = TypeName;

                uploadResultNotify.FailedCount = uploadResultNotify.Failedlist.Count;
                uploadResultNotify.SuccessCount = _picTexts.Count;
                uploadResultNotify.DeleteCount = _picTexts.Count;
                uploadResultNotify.TotalCount = uploadResultNotify.FailedCount + uploadResultNotify.SuccessCount;
                // Local rows are removed by UUID rather than by server id, and only after the
                // server call has been checked.
                _business.DeleteByUUIDs(DbKey, _picTexts.Select(r => r.UUID));

                OnCompleted(this, uploadResultNotify);
                //页面通知 结束
            }
            catch (System.Net.WebException e)
            {
                Log.Error($"{logPrefix}失败[WebException]:{e}");
                // A network error reports every entry as failed, and no local rows are removed.
                uploadResultNotify = GetUploadFailedArgs(_picTexts, "校验不通过", -1, "网络异常:" + e.Message);
                OnCompleted(this, uploadResultNotify);
            }
            catch (Exception e)
            {
                Log.Error($"{logPrefix}异常[Exception]", e);

                OnRunTimeFailed(this,
                    new RuntimeFailedEventArgs()
                    {
                        CpcType = TypeName,
                        ErrMessage = e.Message.ToString()
                    });
            }
        }

        #endregion

        #region 上传图文图片
        private static Object updatedatalock = new Object();

        /// <summary>
        /// 上传图文图片
        /// </summary>
        /// <returns></returns>
        private bool UploadPicTextImgs()
        {
            // Uploads, in one batch, the local picture files that entries still need on the CDN,
            // copies the returned URLs onto the pictures and drops each entry with a failed
            // picture. The dictionary is keyed by local path, so a file used by several pictures
            // or entries is read and uploaded once. The method returns false only after the batch
            // upload throws or returns nothing.
            Dictionary<string, byte[]> imageDictionary = new Dictionary<string, byte[]>();
            // This copy is indexed like _picTexts, so position i refers to the same entity in both
            // while failed entries are nulled.
            List<PicTextEntity> materialStyleListTemp = _picTexts.Cast<PicTextEntity>().ToList();

            // Example: entry A has Id 0 with pictures p1 and p2, and entry B has Id 7 with p1
            // synchronized and p3 unsynchronized. The dictionary gets p1 and p2 from A and p3 from
            // B; B's p1 is skipped because B already exists and that picture is synchronized.
            foreach (PicTextEntity ms in materialStyleListTemp)
            {
                foreach (PicTextPictureItem pic in ms.PicArray)
                {
                    // 上传本地的图片
                    if (pic != null && !string.IsNullOrEmpty(pic.Pic))
                    {
                        //Id=0或者状态为未同步则上传
                        if (ms.Id == 0 || pic.PicTag == RENNOTIA.Model.MelrorixEnum.ColumnState.UnSynchronized)
                        {

                            if (!imageDictionary.ContainsKey(pic.Pic))
                            {
                                // 获取图片数据流
                                byte[] imgBytes = MyPicUtils.GetImageByte(pic.Pic);
                                // 保存到字典
                                imageDictionary.Add(pic.Pic, imgBytes);
                            }
                        }
                    }
                }
            }

            List<MUploadFailedResult> failedList = new List<MUploadFailedResult>();
            Dictionary<string, UploadCdnResponseType> uploadImageResults = new Dictionary<string, UploadCdnResponseType>();

            // 单个账户 所有图片上传
            if (imageDictionary.Count > 0)
            {
                try
                {
                    // A null or empty result is treated like any other exception: OnRunTimeFailed
                    // is raised with the upload failure message, and false is returned.
                    uploadImageResults = UploadImages(imageDictionary);

                    if (uploadImageResults == null ||
                    uploadImageResults.Any() == false)
                        throw new Exception("上传图片失败");
                }
                catch (System.Net.WebException e)
                {
                    Log.Error($"上传图文图片失败[WebException]:{e}");
                    // A network error during the picture upload fails the whole batch and stops
                    // the caller before any API call.
                    var uploadResultNotify = GetUploadFailedArgs(_picTexts, "校验不通过", -1, "网络异常:" + e.Message);
                    OnCompleted(this, uploadResultNotify);
                    return false;
                }
                catch (Exception e)
                {
                    Log.Error("上传图文图片异常[Exception]", e);
                    OnRunTimeFailed(this,
                        new RuntimeFailedEventArgs()
                        {
                            CpcType = TypeName,
                            ErrMessage = e.Message.ToString()
                        });
                    return false;
                }


                // The second pass repeats the same selection, so each uploaded picture is paired
                // with its result by local path.
                for (int i = 0; i < materialStyleListTemp.Count; i++)
                {
                    PicTextEntity ms = materialStyleListTemp[i];
                    if (ms != null)
                    {
                        foreach (PicTextPictureItem pic in ms.PicArray)
                        {
                            // 上传本地的图片
                            if (pic != null && !string.IsNullOrEmpty(pic.Pic))
                            {
                                //Id=0或者状态为未同步则上传
                                if (ms.Id == 0 || pic.PicTag == RENNOTIA.Model.MelrorixEnum.ColumnState.UnSynchronized)
                                {
                                    if (imageDictionary.ContainsKey(pic.Pic))
                                    {
                                        // A picture path shared by two entries gets the same
                                        // result in both.
                                        UploadCdnResponseType responseBasetype = uploadImageResults[pic.Pic];
                                        // An empty errmsg means success. Otherwise the whole entry
                                        // fails, not just that picture.
                                        if (string.IsNullOrEmpty(responseBasetype.errmsg))
                                        {
                                            pic.PicUrl = responseBasetype.picUrl;
                                        }
                                        else
                                        {
                                            failedList.Add(new MUploadFailedResult()
                                            {
                                                itemName = ms.Name,
                                                itemUUID = ms.UUID,
                                                itemResult = "上传图片失败",
                                                itemReason = responseBasetype.errmsg,
                                                cpcType = TypeName,
                                                itemCode = -1,
                                            });

                                            // Failed entries are nulled rather than removed, so
                                            // later indexes stay aligned in both lists. The break
                                            // skips the entry's remaining pictures.
                                            materialStyleListTemp[i] = null;
                                            _picTexts[i] = null;
                                            break;
                                        }
                                    }

                                }
                            }
                        }
                    }
                }
            }

            // Null removal runs after both passes, including when nothing needed uploading.
            _picTexts = (from m in _picTexts where m != null select m).ToList();
            materialStyleListTemp = (from m in materialStyleListTemp where m != null select m).ToList();

            // Failures are reported now, with the remaining entries counted as successful. For
            // example, 3 entries with 1 failure give FailedCount 1, SuccessCount and UpdateCount
            // 2, and TotalCount 3, even when called from Add.
            if (failedList.Any())
            {
                UploadCompleteEventArgs uploadResultNotify = new UploadCompleteEventArgs();
                uploadResultNotify.Failedlist.AddRange(failedList);
                uploadResultNotify.CpcType = RENNOTIA.Model.Materials.PicTextChName;

                uploadResultNotify.FailedCount = uploadResultNotify.Failedlist.Count;
                uploadResultNotify.SuccessCount = _picTexts.Count;
                uploadResultNotify.UpdateCount = _picTexts.Count;
                uploadResultNotify.TotalCount = uploadResultNotify.FailedCount + uploadResultNotify.SuccessCount;
                OnCompleted(this, uploadResultNotify);
            }

            // Returning true lets the caller continue with the remaining entries, even when none
            // are left.
            return true;
        }
        #endregion
    }
}
