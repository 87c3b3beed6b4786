/*
 * Sends single-image materials to a remote material-style API to add, update or delete them, and
 * mirrors the results into the local store. Add and Update first call UploadSingleImageImgs, which
 * pushes new local pictures to the CDN, writes the returned URLs onto each entity and drops
 * entities whose picture failed. They then convert the survivors to API forms, call the API and
 * let CheckUploadIsFailed decide whether to stop early. Otherwise they fill the counts in
 * UploadCompleteEventArgs, copy response values back onto the entities by position and persist
 * them. _singleImages is the state every step shares, and it is reassigned to filtered copies as
 * items drop out; results go out through OnCompleted, and exceptions other than WebException
 * through OnRunTimeFailed.
 */
using Caliburn.Micro;
using RENNOTIA.API.Melrorix.Interfaces;
using RENNOTIA.API.Melrorix.Request;
using RENNOTIA.Bll;
using RENNOTIA.Bll.Interfaces;
using RENNOTIA.Common;
using RENNOTIA.Model;
using RENNOTIA.Model.Entity;
using RENNOTIA.Model.MelrorixEnum;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using Melrorix.Core;
using Melrorix.Framework;

namespace Melrorix.StartUp.Core.Transfer.Upload
{
    public class SingleImageUploader : BaseUploader, IUploader
    {
        /// <summary>
        /// Working set for every operation: entries are nulled in place when they fail and the
        /// field is then reassigned to a new list without the nulls, so it shrinks as an operation
        /// proceeds.
        /// </summary>
        public List<SingleImageEntity> _singleImages;
        private ISingleImageBusiness _business;
        private IMaterialStyleAPI _materialStyleAPI;
        public event EventHandler<UploadCompleteEventArgs> OnCompleted;  //图片已上传完成

        public event EventHandler<RuntimeFailedEventArgs> OnRunTimeFailed;

        public SingleImageUploader(MAccountState accountState, List<SingleImageEntity> materialStyles, bool isFirst) : base(accountState)
        {
            _singleImages = materialStyles;
            _materialStyleAPI = IoC.Get<IMaterialStyleAPI>();
            // Completion raised by the base class is forwarded unchanged to this class's
            // OnCompleted subscribers.
            BaseOnCompleted += (sender, e) =>
            {
                OnCompleted?.Invoke(sender, e);
            };
            MaterialType = MaterialType.SingleImage;

            _business = IoC.Get<ISingleImageBusiness>();
            TypeName = "单图";
        }

        public void Add()
        {
            // A false result means the image step has already raised OnCompleted or
            // OnRunTimeFailed, so nothing further is reported here.
            if (!UploadSingleImageImgs())
            {
                //有个图片没上传 直接返回
                return;
            }
            List<AddMaterialStyleForm> addVoLists;
            foreach (SingleImageEntity singleImage in _singleImages)
            {
                // Runs after the image step, which has written BigPicUrl and SmallPicUrl onto each
                // entity, so the conversion sees the CDN URLs.
                singleImage.TransToDTOContent();
            }
            addVoLists = ApiModelConvert.ModelMaterialStyleToAddType(_singleImages);

            //失败id集合
            SortedSet<int> failedIds = new SortedSet<int>();
            UploadCompleteEventArgs args;


            string messPrefix = "添加" + TypeName;
            try
            {
                Log.Info(messPrefix + "：开始添加");

                Response<MaterialStyleVo[]> response = _materialStyleAPI.AddMaterialStyle(AuthHeader, addVoLists);
                Log.Info(messPrefix + "：完成添加");

                // On a true result the helper has already reported, so the method just returns;
                // otherwise args arrives filled and _singleImages may have been changed through
                // the ref.
                if (CheckUploadIsFailed(messPrefix, ref _singleImages, response, out args))
                {
                    //包含了消息回调
                    return;
                }
                MaterialStyleVo[] responses = response.data;
                // Nulls left in the list are dropped before counting; e.g. if args.Failedlist
                // holds 2 entries and 3 entities remain, FailedCount 2, SuccessCount 3, AddCount
                // 3, TotalCount 5.
                _singleImages = _singleImages.FindAll(r => (r != null)).ToList();
                args.CpcType = TypeName;
                args.FailedCount = args.Failedlist.Count;
                args.SuccessCount = _singleImages.Count;
                args.AddCount = _singleImages.Count;
                args.TotalCount = args.FailedCount + args.SuccessCount;
                if (responses != null && _singleImages.Any())
                {

                    // Responses are matched to entities purely by index, so the API's array is
                    // taken to be in the same order as the filtered list and at least as long.
                    for (int i = 0; i < _singleImages.Count; i++)
                    {
                        _singleImages[i].Id = responses[i].materialId;
                        _singleImages[i].Status = responses[i].status;
                        // Giving the entity a server Id and marking its picture Old means
                        // GetImgDic will not upload the same picture again on a later Update.
                        _singleImages[i].BigPicTag = ColumnState.Old;
                        _singleImages[i].TransToContent();
                    }

                    MyUploadService.UpdateMaterialStyleAfterUpload(DbKey, _business, _singleImages, true);
                }
                OnCompleted(this, args);
            }
            catch (WebException ex)
            {
                // Network failure marks every item still in the list as failed with code -1 and is
                // reported as a normal completion, not as a runtime failure.
                Log.Error(messPrefix + "失败[WebException]:" + ex.ToString());
                args = GetUploadFailedArgs(_singleImages, "校验不通过", -1, "网络异常:" + ex.Message);
                OnCompleted(this, args);
            }
            catch (Exception ex)
            {
                Log.Error(messPrefix + "异常[Exception]", ex);
                // Any other exception is routed to OnRunTimeFailed with only the message text.
                OnRunTimeFailed(this, new RuntimeFailedEventArgs() { CpcType = TypeName, ErrMessage = ex.Message.ToString() });
            }
        }

        public void Update()
        {
            if (!UploadSingleImageImgs())
            {
                //有个图片没上传 直接返回
                return;
            }
            List<UpdateMaterialStyleForm> updateVoLists;
            foreach (SingleImageEntity singleImage in _singleImages)
            {
                singleImage.TransToDTOContent();
            }
            updateVoLists = ApiModelConvert.ModelMaterialStyleToUpdateType(_singleImages).ToList();

            //失败id集合
            SortedSet<int> failedIds = new SortedSet<int>();
            UploadCompleteEventArgs args;


            string messPrefix = "更新" + TypeName;
            try
            {
                Log.Info(messPrefix + "：开始更新");
                Response<UpdateMaterialStyleVo[]> response = _materialStyleAPI.UpdateMaterialStyle(AuthHeader, updateVoLists);
                Log.Info(messPrefix + "：完成更新");

                // Same early-exit rule as in Add: a true result has already been reported.
                if (CheckUploadIsFailed(messPrefix, ref _singleImages, response, out args))
                {
                    //包含了消息回调
                    return;
                }
                UpdateMaterialStyleVo[] responses = response.data;
                //两个List的保存关系都是一一对应的，所以将没有更新的图片从更新的集合中剔除掉。
                _singleImages = _singleImages.FindAll(r => (r != null)).ToList();
                args.CpcType = TypeName;
                args.FailedCount = args.Failedlist.Count;
                args.SuccessCount = _singleImages.Count;
                args.UpdateCount = _singleImages.Count;
                // Counts follow the same arithmetic as Add, with UpdateCount taking the number of
                // surviving entities.
                args.TotalCount = args.FailedCount + args.SuccessCount;
                //用updatedtos中的结果更新material
                if (responses != null && _singleImages.Any())
                {
                    List<SingleImageEntity> shadow = new List<SingleImageEntity>();
                    // Needed only to resolve a local file path for downloaded shadow pictures.
                    IAccountBusiness accountBussiness = IoC.Get<IAccountBusiness>();
                    for (int i = 0; i < _singleImages.Count; i++)
                    {
                        _singleImages[i].Source = responses[i].source;
                        _singleImages[i].Pause = Convert.ToBoolean(responses[i].ispause);
                        // Source and pause flag are always taken from the response, but status is
                        // only overwritten when it is not PendingAudit, so an item under audit
                        // keeps its previous local status.
                        if (responses[i].status != StatusAll.PendingAudit)
                        {
                            //只有在不是正在审核的状态下，才去更新他的状态。
                            _singleImages[i].Status = responses[i].status;
                        }

                        // A non-null materialStyleModify describes a second version of the
                        // material; it is stored locally as a separate shadow row flagged IsShadow
                        // and linked to the item through HasShadow and ShadowStatus.
                        if (responses[i].materialStyleModify != null)
                        {
                            //由于这里更新的tag，不是tagcontent，所以要在View根据不同的Tag，自己去处理相应ContentTag
                            if (responses[i].content != null)
                            {
                                _singleImages[i].Content = responses[i].content;
                                // Order matters: the new content is parsed into fields, the
                                // picture is marked Old, and the content is rebuilt from those
                                // fields.
                                _singleImages[i].TransFromContent();
                                _singleImages[i].BigPicTag = ColumnState.Old;
                                _singleImages[i].TransToContent();
                            }
                            var vo = responses[i];
                            SingleImageEntity shadowSingleImage = new SingleImageEntity()
                            {
                                Id = vo.materialStyleModify.materialId,
                                AccountId = vo.materialStyleModify.accountid,
                                DeviceType = (DeviceType)vo.materialStyleModify.deviceType,
                                MaterialType = (MaterialType)vo.materialStyleModify.materialType,
                                Content = vo.materialStyleModify.content,
                                ContentBackup = vo.materialStyleModify.content,
                                ContentTag = ColumnState.Old,
                                Source = vo.materialStyleModify.source,
                                Status = vo.materialStyleModify.status,
                                Tag = OnlineType.Old,
                                LocalState = ErrorCode.Other,
                                CreateTime = DateTime.Now,
                                IsShadow = true
                            };
                            // Parsing the shadow's content fills BigPicUrl, which is then used to
                            // fetch the picture.
                            shadowSingleImage.TransFromContent();
                            //把影子图片写入BigPic，而不是Image
                            string tempShadowImage = shadowSingleImage.BigPicUrl;
                            // When the shadow has no picture URL, nothing is downloaded and the
                            // shadow is saved without a local picture.
                            if (!string.IsNullOrEmpty(tempShadowImage))
                            {
                                string tempName = MyPicUtils.GetNameFromCdnurl(tempShadowImage);
                                string tempBigPic = accountBussiness.GetLocalPath(DbKey, tempName);
                                // Any error while downloading the shadow picture is swallowed, so
                                // the shadow is still stored, just without BigPic set.
                                try
                                {
                                    Response<ShowCdnImageResponseType> temp = IoC.Get<IUploadAPI>().ShowCdnImage(AuthHeader, tempShadowImage);
                                    if (temp.data != null && temp.data.picbytes != null)
                                    {
                                        //把影子图片从cdn中下载是为了给用户可以恢复影子图片

                                        MyPicUtils.SavePicFromCdnUrl(temp.data.picbytes, tempBigPic);
                                        // BigPic is set only when bytes were actually returned and
                                        // saved to the local path.
                                        shadowSingleImage.BigPic = tempBigPic;
                                    }

                                }
                                catch (Exception)
                                {
                                }
                            }
                            shadow.Add(shadowSingleImage);

                            _singleImages[i].ShadowStatus = shadowSingleImage.Status;
                            _singleImages[i].HasShadow = true;
                        }
                        else
                        {
                            // Items whose response carries no modification are marked as having no
                            // shadow.
                            _singleImages[i].HasShadow = false;
                        }
                    }
                    // Existing shadows are deleted for every updated Id before the new ones are
                    // inserted, so an item without a modification in this response also loses any
                    // shadow stored earlier.
                    _business.DeleteShadowsByIds(DbKey, _singleImages.Select(r => r.Id));
                    _business.InsertList(DbKey, shadow, true);
                    MyUploadService.UpdateMaterialStyleAfterUpload(DbKey, _business, _singleImages, false);
                }
                // Reached when responses is null or no entity survived, in which case nothing is
                // written locally but the counts are still reported.
                OnCompleted(this, args);
            }
            catch (WebException ex)
            {
                Log.Error(messPrefix + "失败[WebException]:" + ex.ToString());
                args = GetUploadFailedArgs(_singleImages, "校验不通过", -1, "网络异常:" + ex.Message);
                OnCompleted(this, args);
            }
            catch (Exception ex)
            {
                Log.Error(messPrefix + "异常[Exception]", ex);
                OnRunTimeFailed(this, new RuntimeFailedEventArgs() { CpcType = TypeName, ErrMessage = ex.Message.ToString() });
            }
        }

        public void Delete()
        {
            UploadCompleteEventArgs args;

            // The API takes 64-bit ids, so each entity Id is widened before the call.
            List<long> ids = _singleImages.Select(r => Convert.ToInt64(r.Id)).ToList();
            //失败id集合
            SortedSet<int> failedIds = new SortedSet<int>();

            string messPrefix = "删除" + TypeName;
            try
            {
                Log.Info(messPrefix + "：开始删除");
                Response<MaterialStyleVo[]> response = _materialStyleAPI.DeleteMaterialStyle(AuthHeader, ids.ToArray());
                Log.Info(messPrefix + "：完成删除");

                if (CheckUploadIsFailed(messPrefix, ref _singleImages, response, out args))
                {
                    //包含了消息回调
                    return;
                }
                _singleImages = _singleImages.FindAll(r => (r != null)).ToList();
                args.CpcType = TypeName;
                args.FailedCount = args.Failedlist.Count;
                args.SuccessCount = _singleImages.Count;
                args.DeleteCount = _singleImages.Count;
                args.TotalCount = args.FailedCount + args.SuccessCount;
                // Local rows are removed by UUID, and only for entities still in the list after
                // the failure check.
                _business.DeleteByUUIDs(DbKey, _singleImages.Select(r => r.UUID));
                OnCompleted(this, args);
            }
            catch (WebException ex)
            {
                Log.Error(messPrefix + "失败[WebException]:" + ex.ToString());
                args = GetUploadFailedArgs(_singleImages, "校验不通过", -1, "网络异常:" + ex.Message);
                OnCompleted(this, args);
            }
            catch (Exception ex)
            {
                Log.Error(messPrefix + "异常[Exception]", ex);
                OnRunTimeFailed(this, new RuntimeFailedEventArgs() { CpcType = TypeName, ErrMessage = ex.Message.ToString() });
            }
        }

        #region 上传图片文件

        //上传图片返回结果
        private bool UploadSingleImageImgs()
        {
            //因为可能会修改原来集合的关系，故需要单独操作，上传图片和获取状态是强行绑定在一起的
            List<SingleImageEntity> tempList = _singleImages.Cast<SingleImageEntity>().ToList();
            // Only pictures that need uploading appear here; if none do, no CDN call is made and
            // the method returns true with the list unchanged.
            Dictionary<string, byte[]> tempResults = GetImgDic(tempList);
            //失败的集合
            List<MUploadFailedResult> failedresult = new List<MUploadFailedResult>();
            Dictionary<string, UploadCdnResponseType> tempResultImgs = new Dictionary<string, UploadCdnResponseType>();
            if (tempResults.Count > 0)
            {
                try
                {
                    // An empty or null CDN result is turned into an exception by GetImgCdnDic and
                    // handled by the generic catch below.
                    tempResultImgs = GetImgCdnDic(tempResults);
                }
                catch (WebException ex)
                {
                    Log.Error("上传单图图片失败[WebException]:" + ex.ToString());
                    UploadCompleteEventArgs temp = GetUploadFailedArgs(_singleImages, "校验不通过", -1, "网络异常:" + ex.Message);
                    OnCompleted(this, temp);
                    return false;
                }
                catch (Exception ex)
                {
                    Log.Error("上传单图图片异常[Exception]", ex);
                    OnRunTimeFailed(this, new RuntimeFailedEventArgs() { CpcType = TypeName, ErrMessage = ex.Message.ToString() });
                    return false;
                }
                for (int i = 0; i < tempList.Count; i++)
                {
                    SingleImageEntity singleImage = tempList[i];
                    // Entities whose picture was not uploaded (no path, or an existing Id with an
                    // Old picture) find no key and are left untouched.
                    if (singleImage.BigPic != null && tempResultImgs.ContainsKey(singleImage.BigPic))
                    {
                        UploadCdnResponseType value = tempResultImgs[singleImage.BigPic];
                        // An empty errmsg means success; entities sharing one local path get the
                        // same URLs because the dictionary holds that path once.
                        if (string.IsNullOrEmpty(value.errmsg))
                        {
                            singleImage.BigPicUrl = value.picUrl;
                            singleImage.SmallPicUrl = value.smallPicUrl;
                        }
                        else
                        {
                            MUploadFailedResult temp = new MUploadFailedResult()
                            {
                                itemName = singleImage.Name,
                                itemUUID = singleImage.UUID,
                                itemResult = "上传图片失败",
                                itemReason = value.errmsg,
                                cpcType = TypeName,
                                itemCode = -1
                            };
                            failedresult.Add(temp);
                            // tempList is a copy of _singleImages made in the same order, so index
                            // i points to the same entity in both and both entries are nulled.
                            tempList[i] = null;
                            _singleImages[i] = null;
                        }
                    }
                }
            }
            // The filtered lists replace the originals, so the API call that follows only sees
            // entities whose pictures uploaded or needed no upload.
            _singleImages = _singleImages.Where(m => (m != null)).ToList();
            tempList = tempList.Where(m => (m != null)).ToList();
            //失败报告
            if (failedresult.Any())
            {
                // Picture failures are reported at once as a partial completion; since the method
                // still returns true, one Add or Update can raise OnCompleted twice, e.g. 4 items
                // with 1 failed report FailedCount 1, SuccessCount 3, TotalCount 4 here.
                UploadCompleteEventArgs ReportArgs = new UploadCompleteEventArgs();
                ReportArgs.Failedlist.AddRange(failedresult);
                ReportArgs.CpcType = Materials.SingleImageChName;
                ReportArgs.FailedCount = ReportArgs.Failedlist.Count;
                ReportArgs.SuccessCount = _singleImages.Count;
                ReportArgs.UpdateCount = _singleImages.Count;
                ReportArgs.TotalCount = ReportArgs.FailedCount + ReportArgs.SuccessCount;
                OnCompleted(this, ReportArgs);
            }
            return true;
        }

        private Dictionary<string, UploadCdnResponseType> GetImgCdnDic(Dictionary<string, byte[]> imgDic)
        {
            // Keys of the returned dictionary are looked up by the same local paths used as keys
            // in imgDic.
            Dictionary<string, UploadCdnResponseType> result = UploadImages(imgDic);
            if (result == null || !result.Any())
            {
                throw new Exception("上传图片失败");
            }
            return result;
        }

        /// <summary>
        /// 获取key为本地图片路径值为二进制字节码的字典用于上传图片
        /// </summary>
        /// <param name="singleImages"></param>
        /// <returns></returns>
        private static Dictionary<string, byte[]> GetImgDic(List<SingleImageEntity> singleImages)
        {
            // Keyed by local picture path, so each distinct file is read and uploaded only once.
            Dictionary<string, byte[]> dic = new Dictionary<string, byte[]>();
            foreach (SingleImageEntity singleImage in singleImages)
            {
                //如果本地图片路径为空 则不做处理
                if (!string.IsNullOrEmpty(singleImage.BigPic))
                {
                    //如果图片还没上传成功 或者图片为本地新上传的不是从cdn下载到本地的 则需要上传图片
                    if (singleImage.Id == 0 || singleImage.BigPicTag==ColumnState.New)
                    {
                        // The ContainsKey check keeps Add from throwing when two entities point at
                        // the same file.
                        if (!dic.ContainsKey(singleImage.BigPic))
                        {
                            byte[] b = MyPicUtils.GetImageByte(singleImage.BigPic);
                            dic.Add(singleImage.BigPic, b);
                        }
                    }
                }

            }
            return dic;
        }

        #endregion

        private static object updatedatalock = new object();

    }
}
