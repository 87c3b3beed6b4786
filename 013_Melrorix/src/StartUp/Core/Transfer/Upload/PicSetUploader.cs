/*
 * Sends local picture sets to the remote material-style API for add, update and delete, then
 * writes the results back to the local store. Add and Update first call UploadPicSetImgs, which
 * uploads new or modified local pictures, stores the returned URLs on the items and removes sets
 * whose pictures failed. Each operation then calls the API and passes _picSets by ref to
 * CheckUploadIsFailed. It keeps only non-null sets and pairs the survivors by index with
 * response.data. Update also rebuilds server-side shadow copies, downloading their pictures, and
 * replaces the stored shadows.
 */
namespace Melrorix.StartUp.Core.Transfer.Upload
{
    using Caliburn.Micro;
    using Melrorix.Core;
    using RENNOTIA.API.Melrorix;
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
    using System.Net;
    using System.Windows;
    using System.Windows.Forms;

    public class PicSetUploader : BaseUploader, IUploader
    {
        /// <summary>
        /// Local store for picture sets, resolved from the IoC container. It is used for shadow
        /// replacement, deletion and the post-upload update.
        /// </summary>
        private IPicSetBusiness _business;
        /// <summary>
        /// Raised without a null check outside the constructor's forwarder, so a handler must be
        /// attached before Add, Update or Delete runs. One Add or Update can raise it twice when
        /// some pictures fail.
        /// </summary>
        public event EventHandler<UploadCompleteEventArgs> OnCompleted;
        public event EventHandler<RuntimeFailedEventArgs> OnRunTimeFailed;
        /// <summary>
        /// Working list. UploadPicSetImgs nulls and removes sets whose pictures fail, and each
        /// operation drops null entries after CheckUploadIsFailed, so indexes line up with the API
        /// results.
        /// </summary>
        private List<PicSetEntity> _picSets;
        private IMaterialStyleAPI _materialStyleAPI;

        public PicSetUploader(MAccountState accountState, List<PicSetEntity> materialStyles, bool isFirst)
            : base(accountState)
        {
            _picSets = materialStyles;
            _materialStyleAPI = IoC.Get<IMaterialStyleAPI>();
            // Forwards completions raised by the base class to this class's OnCompleted
            // subscribers, and does nothing when none are attached.
            BaseOnCompleted += (sender, e) =>
             {
                 if (OnCompleted != null)
                     OnCompleted(sender, e);
             };
            // MaterialType and TypeName configure the base helpers. TypeName also labels the log
            // messages and the CpcType of the API-step reports built here.
            MaterialType = MaterialType.PicSet;
            _business = IoC.Get<IPicSetBusiness>();
            TypeName = "图集";
        }

        public void Add()
        {
            // Returns early when the picture upload threw, because the failure has already been
            // reported. Sets that lost a picture are already gone from _picSets at this point.
            if (!UploadPicSetImgs())
                return;
            foreach (var style in _picSets)
            {
                style.TransToDTOContent();
            }
            List<AddMaterialStyleForm> forms = Melrorix.Core.ApiModelConvert.ModelMaterialStyleToAddType<PicSetEntity>(_picSets);
            string msg = $"添加{TypeName}";
            UploadCompleteEventArgs args;

            try
            {
                Log.Info($"{msg}：开始添加");
                var response = _materialStyleAPI.AddMaterialStyle(AuthHeader, forms);
                Log.Info($"{msg}：完成添加");
                // On failure the method returns with no local write. Otherwise args carries the
                // failed list, and _picSets may hold null entries for the failed sets.
                if (CheckUploadIsFailed(msg, ref _picSets, response, out args))
                {
                    return;
                }
                var materialVos = response.data;
                // Example: 4 sets with one rejected leave 3, giving FailedCount 1, SuccessCount 3,
                // AddCount 3 and TotalCount 4.
                _picSets = _picSets.FindAll(r => r != null).ToList();
                args.CpcType = TypeName;
                args.FailedCount = args.Failedlist.Count;
                args.SuccessCount = _picSets.Count;
                args.AddCount = _picSets.Count;
                args.TotalCount = args.FailedCount + args.SuccessCount;
                // Results are matched by index, so response.data must list one entry per surviving
                // set in the same order.
                if (materialVos != null && _picSets.Any())
                {
                    for (int i = 0; i < _picSets.Count; i++)
                    {
                        //键值返填
                        _picSets[i].Id = materialVos[i].materialId;
                        _picSets[i].Status = materialVos[i].status;

                        foreach (PicSetPictureItem item in _picSets[i].PicArray)
                        {
                            if (item != null)
                            {
                                // With the tags cleared, a later UploadPicSetImgs skips these
                                // pictures unless the set's Id is still 0 or an item is marked
                                // Modified again.
                                item.PicTag = ColumnState.None;
                            }
                        }
                        _picSets[i].TransToContent();
                    }
                    // The true flag marks the add path; Update passes false.
                    MyUploadService.UpdateMaterialStyleAfterUpload(DbKey, _business, _picSets, true);
                }
                OnCompleted(this, args);
            }
            catch (WebException ex)
            {
                Log.Error(msg + "失败[WebException]:" + ex.ToString());
                args = GetUploadFailedArgs(_picSets, "校验不通过", -1, "网络异常:" + ex.Message);
                OnCompleted(this, args);
            }
            catch (Exception ex)
            {
                // Any other exception, such as response.data holding fewer entries than the
                // surviving sets, is reported through OnRunTimeFailed.
                Log.Error(msg + "异常[Exception]", ex);
                OnRunTimeFailed(this, new RuntimeFailedEventArgs
                {
                    CpcType = TypeName,
                    ErrMessage = ex.Message.ToString()
                });
            }
        }

        public void Update()
        {
            // Same picture pass as in Add; sets with failed pictures are removed before the update
            // forms are built.
            if (!UploadPicSetImgs())
                return;
            foreach (PicSetEntity item in _picSets)
            {
                item.TransToDTOContent();
            }
            List<UpdateMaterialStyleForm> forms = Melrorix.Core.ApiModelConvert.ModelMaterialStyleToUpdateType<PicSetEntity>(_picSets).ToList();
            string msg = $"更新{TypeName}";
            UploadCompleteEventArgs args;

            try
            {
                Log.Info($"{msg}：开始更新");
                var response = _materialStyleAPI.UpdateMaterialStyle(AuthHeader, forms);
                Log.Info($"{msg}：完成更新");
                if (CheckUploadIsFailed(msg, ref _picSets, response, out args))
                {
                    return;
                }
                var materialVos = response.data;
                _picSets = _picSets.FindAll(r => r != null).ToList();
                args.CpcType = TypeName;
                args.FailedCount = args.Failedlist.Count;
                args.SuccessCount = _picSets.Count;
                args.UpdateCount = _picSets.Count;
                args.TotalCount = args.FailedCount + args.SuccessCount;
                if (materialVos != null && _picSets.Any())
                {
                    var shadows = new List<PicSetEntity>();
                    var accountBusiness = IoC.Get<IAccountBusiness>();
                    for (int i = 0; i < _picSets.Count(); i++)
                    {
                        // Source and pause state always follow the server. Status follows only
                        // when it is not AUDIT_NOT_PASS, so that value leaves the local status as
                        // it was.
                        _picSets[i].Source = materialVos[i].source;
                        _picSets[i].Pause = Convert.ToBoolean(materialVos[i].ispause);
                        if (materialVos[i].status != StatusAll.AUDIT_NOT_PASS)
                        {
                            _picSets[i].Status = materialVos[i].status;
                        }
                        // 有影子
                        if (materialVos[i].materialStyleModify != null)
                        {
                            // Clearing the picture tags on the server content means a later
                            // UploadPicSetImgs will not upload this set's pictures again.
                            if (materialVos[i].content != null)
                            {
                                _picSets[i].Content = materialVos[i].content;
                                _picSets[i].TransFromContent();

                                foreach (PicSetPictureItem item in _picSets[i].PicArray)
                                {
                                    if (item != null)
                                    {
                                        item.PicTag = ColumnState.None;
                                    }
                                }
                                _picSets[i].TransToContent();
                            }
                            // The shadow is a new local record built from materialStyleModify.
                            // Content and ContentBackup both hold the server content, the tags are
                            // None and IsShadow is true.
                            var v = materialVos[i].materialStyleModify;
                            var cpc = new PicSetEntity
                            {
                                Id = v.materialId,
                                AccountId = v.accountid,
                                DeviceType = (DeviceType)v.deviceType,
                                MaterialType = (MaterialType)v.materialType,
                                Content = v.content,
                                ContentBackup = v.content,
                                ContentTag = ColumnState.None,
                                Source = v.source,
                                Status = v.status,
                                Tag = OnlineType.None,
                                LocalState = ErrorCode.Normal,
                                CreateTime = DateTime.Now,
                                IsShadow = true
                            };
                            cpc.TransFromContent();

                            //影子图集的图片
                            foreach (var item in cpc.PicArray)
                            {
                                // Each shadow picture with a CDN url is fetched through
                                // ShowCdnImage and saved under a local path taken from the url's
                                // file name. Pic is set only when bytes come back.
                                var picurl = item?.PicUrl;
                                if (!string.IsNullOrEmpty(picurl))
                                {
                                    var fileName = MyPicUtils.GetNameFromCdnurl(picurl);
                                    var picurlPath = accountBusiness.GetLocalPath(DbKey, fileName);
                                    // Any exception while fetching or saving leaves that item's
                                    // Pic unchanged, and the shadow is still stored.
                                    try
                                    {
                                        var uploadApi = IoC.Get<RENNOTIA.API.Melrorix.Interfaces.IUploadAPI>();
                                        Melrorix.Framework.Response<ShowCdnImageResponseType> picResponse = uploadApi.ShowCdnImage(AuthHeader, picurl);
                                        if (picResponse.data != null && picResponse.data.picbytes != null)
                                        {
                                            MyPicUtils.SavePicFromCdnUrl(picResponse.data.picbytes, picurlPath);
                                            item.Pic = picurlPath;
                                        }
                                    }
                                    catch (Exception)
                                    {

                                    }
                                }
                            }
                            shadows.Add(cpc);
                            // The main set records the shadow's status and sets HasShadow. Sets
                            // without materialStyleModify get HasShadow false.
                            _picSets[i].ShadowStatus = cpc.Status;
                            _picSets[i].HasShadow = true;
                        }
                        else
                        {
                            _picSets[i].HasShadow = false;
                        }
                    }
                    // Shadows for every updated id are deleted before the new ones are inserted. A
                    // set returned without materialStyleModify therefore loses its stored shadow,
                    // and no shadow is stored twice.
                    _business.DeleteShadowsByIds(DbKey, _picSets.Select(r => r.Id));
                    _business.InsertList(DbKey, shadows, true);
                    MyUploadService.UpdateMaterialStyleAfterUpload(DbKey, _business, _picSets, false);
                }
                OnCompleted(this, args);
            }
            catch (WebException ex)
            {
                Log.Error(msg + "失败[WebException]:" + ex.ToString());
                args = GetUploadFailedArgs(_picSets, "校验不通过", -1, "网络异常:" + ex.Message);
                OnCompleted(this, args);
            }
            catch (Exception ex)
            {
                Log.Error(msg + "异常[Exception]", ex);
                OnRunTimeFailed(this, new RuntimeFailedEventArgs
                {
                    CpcType = TypeName,
                    ErrMessage = ex.Message.ToString()
                });
            }
        }

        public void Delete()
        {
            UploadCompleteEventArgs args;
            // Ids are taken before the call, in list order. The local deletion below uses the
            // UUIDs of the surviving sets instead.
            List<long> ids = _picSets.Select(r => Convert.ToInt64(r.Id)).ToList();
            string msg = $"删除{TypeName}";

            try
            {
                Log.Info($"{msg}：开始删除");
                var response = _materialStyleAPI.DeleteMaterialStyle(AuthHeader, ids.ToArray());
                Log.Info($"{msg}：完成删除");
                if (CheckUploadIsFailed(msg, ref _picSets, response, out args))
                {
                    return;
                }
                _picSets = _picSets.FindAll(r => r != null).ToList();
                args.CpcType = TypeName;
                args.FailedCount = args.Failedlist.Count;
                args.SuccessCount = _picSets.Count;
                args.DeleteCount = _picSets.Count;
                args.TotalCount = args.FailedCount + args.SuccessCount;
                // Only sets still non-null after CheckUploadIsFailed are removed locally, by UUID.
                // Sets the server failed to delete stay in the store.
                _business.DeleteByUUIDs(DbKey, _picSets.Select(r => r.UUID));
                OnCompleted(this, args);
            }
            catch (WebException ex)
            {
                Log.Error(msg + "失败[WebException]:" + ex.ToString());
                args = GetUploadFailedArgs(_picSets, "校验不通过", -1, "网络异常:" + ex.Message);
                OnCompleted(this, args);
            }
            catch (Exception ex)
            {
                Log.Error(msg + "异常[Exception]", ex);
                OnRunTimeFailed(this, new RuntimeFailedEventArgs
                {
                    CpcType = TypeName,
                    ErrMessage = ex.Message.ToString()
                });
            }
        }

        /// <summary>
        /// Uploads the local picture files the sets need and writes each returned URL into its
        /// item. Returns false only when the upload throws or returns nothing, after raising the
        /// matching event. Otherwise it returns true even when sets were dropped, so the caller
        /// carries on with the rest.
        /// </summary>
        private bool UploadPicSetImgs()
        {
            // Keyed by local file path, so a file shared by several items or sets is read and
            // uploaded once.
            var imgs = new Dictionary<string, byte[]>(); //imgCdnUrl,bytes
            // A new list in the same order as _picSets, so index i names the same set in both when
            // failures are nulled below.
            var validPicSets = _picSets.Cast<PicSetEntity>().ToList();
            foreach (var picSet in validPicSets)
            {
                foreach (var picItem in picSet.PicArray)
                {
                    if (picItem == null || string.IsNullOrEmpty(picItem.Pic))
                        continue;
                    //本地有路径，且云端无Id或该位置被修改：则上传
                    if ((picSet.Id == 0 || picItem.PicTag == ColumnState.Modified) && !imgs.ContainsKey(picItem.Pic))
                    {
                        byte[] imgbyte = MyPicUtils.GetImageByte(picItem.Pic);
                        imgs.Add(picItem.Pic, imgbyte);
                    }
                }
            }
            List<MUploadFailedResult> failedList = new List<MUploadFailedResult>();
            var dict = new Dictionary<string, UploadCdnResponseType>();
            // When nothing needs uploading, the method skips to the end and returns true without
            // raising any event.
            if (imgs.Count > 0)
            {
                try
                {
                    dict = UploadImages(imgs);
                    // An empty or null result is turned into an exception, so the general handler
                    // below reports it as a runtime failure.
                    if (dict == null || !dict.Any())
                    {
                        throw new Exception("上传图片失败");
                    }
                }
                catch (WebException ex)
                {
                    Log.Error("上传图集图片失败[WebException]:" + ex.ToString());
                    // A network error fails every set with code -1 and stops Add or Update before
                    // any API call.
                    UploadCompleteEventArgs args = GetUploadFailedArgs(_picSets, "校验不通过", -1, "网络异常:" + ex.Message);
                    OnCompleted(this, args);
                    return false;
                }
                catch (Exception ex)
                {
                    Log.Error("上传图集图片异常[Exception]", ex);
                    OnRunTimeFailed(this, new RuntimeFailedEventArgs
                    {
                        CpcType = TypeName,
                        ErrMessage = ex.Message.ToString()
                    });
                    return false;
                }
                // The second pass repeats the selection test, so only items whose files were
                // uploaded look up a result.
                for (int i = 0; i < validPicSets.Count; i++)
                {
                    var item = validPicSets[i];
                    if (item == null)
                        continue;
                    foreach (var picitem in item.PicArray)
                    {
                        if (picitem == null || string.IsNullOrEmpty(picitem.Pic))
                            continue;
                        if ((item.Id == 0 || picitem.PicTag == ColumnState.Modified) && imgs.ContainsKey(picitem.Pic))
                        {
                            var uploadRet = dict[picitem.Pic];
                            if (string.IsNullOrEmpty(uploadRet.errmsg))
                            {
                                picitem.PicUrl = uploadRet.picUrl;
                            }
                            else
                            {
                                failedList.Add(new MUploadFailedResult
                                {
                                    itemName = item.Name,
                                    itemUUID = item.UUID,
                                    itemResult = "上传图片失败",
                                    itemReason = uploadRet.errmsg,
                                    cpcType = TypeName,
                                    itemCode = -1
                                });
                                // The first failed picture drops the whole set from both lists and
                                // stops checking its other pictures. Pictures processed before it
                                // keep their new URLs on the dropped set.
                                validPicSets[i] = null;
                                _picSets[i] = null;
                                break;
                            }
                        }
                    }
                }
            }
            _picSets = _picSets.Where(m => m != null).ToList();
            validPicSets = validPicSets.Where(m => m != null).ToList();
            // Example: three sets where the one at index 1 has a failed picture leave two,
            // reported as FailedCount 1, SuccessCount 2 and TotalCount 3. The method still returns
            // true, so the caller's API step raises OnCompleted again for the remaining two.
            if (failedList.Any())
            {
                var failedResult = new UploadCompleteEventArgs();
                failedResult.Failedlist.AddRange(failedList);
                failedResult.CpcType = Materials.PicSetChName;
                failedResult.FailedCount = failedResult.Failedlist.Count;
                failedResult.SuccessCount = _picSets.Count;
                failedResult.UpdateCount = _picSets.Count;
                failedResult.TotalCount = failedResult.FailedCount + failedResult.SuccessCount;
                OnCompleted(this, failedResult);
            }
            return true;
        }

        private static object updatedatalock = new object();


    }
}
