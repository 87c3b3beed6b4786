/*
 * Sends a batch of common-key materials to a remote material-style API to add, update or delete
 * them, then applies the server's answer to local storage and reports the result through events.
 * Add and Update first build each item's content component and collect its pictures. UploadImgs
 * uploads those pictures and drops any item whose picture failed. The component is then serialized
 * into Content and the API is called. The _commonkeys list is the shared state: it is filtered and
 * replaced several times, and server results are matched to it by index, so its order must stay
 * aligned with the request. Outcomes reach OnCompleted (counts and failure lists) or
 * OnRunTimeFailed (unexpected exceptions).
 */
namespace Melrorix.StartUp.Core.Transfer.Upload
{
    using Caliburn.Micro;
    using log4net;
    using Melrorix.Core;
    using Melrorix.Framework;
    using RENNOTIA.API.Melrorix.Interfaces;
    using RENNOTIA.API.Melrorix.Request;
    using RENNOTIA.Bll;
    using ComponentService = RENNOTIA.Bll.ComponentService;
    using RENNOTIA.Bll.Interfaces;
    using RENNOTIA.Bll.ModelService;
    using RENNOTIA.Common;
    using RENNOTIA.Model;
    using RENNOTIA.Model.Entity;
    using RENNOTIA.Model.Entity.MaterialStyleContent;
    using RENNOTIA.Model.MelrorixEnum;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Net;

    /// <summary>
    /// One instance handles one batch; Add, Update and Delete each read and replace the same
    /// _commonkeys list.
    /// </summary>
    public class CommonKeyUploader : BaseUploader, IUploader
    {
        /// <summary>
        /// The batch being processed. Slots can be set to null in place before the list is replaced
        /// by a filtered copy, so index positions only match the request after a null filter has
        /// run.
        /// </summary>
        public List<CrownCommonKey> _commonkeys;
        private IMaterialStyleAPI _materialStyleAPI;
        public event EventHandler<UploadCompleteEventArgs> OnCompleted;
        public event EventHandler<RuntimeFailedEventArgs> OnRunTimeFailed;
        private IUploadAPI _uploadAPI;
        /// <summary>
        /// Resolves the API services from the Caliburn.Micro IoC container and tags the base
        /// uploader with the CommonKey material type, which the base uses for this batch.
        /// </summary>
        public CommonKeyUploader(MAccountState accountState, List<CrownCommonKey> commonkeys, bool isFirst) 
            : base(accountState)
        {
            this._commonkeys = commonkeys;
            this._materialStyleAPI = IoC.Get<IMaterialStyleAPI>();
            _uploadAPI = IoC.Get<IUploadAPI>();
            base.MaterialType = MaterialType.CommonKey;
            // Forwards the base class's completion event to this class's subscribers; the null
            // check lets it run with no subscriber attached.
            base.BaseOnCompleted += (sender, e) =>
            {
                if (this.OnCompleted != null)
                {
                    this.OnCompleted(sender, e);
                }
            };
        }

        /// <summary>
        /// Builds components and uploads pictures, sends the surviving items as new materials, then
        /// writes the returned status and server Id back onto each local item.
        /// </summary>
        public void Add()
        {
            UploadCompleteEventArgs args = new UploadCompleteEventArgs();
            Dictionary<string, byte[]> uploadImgDic = new Dictionary<string, byte[]>();
            List<MUploadFailedResult> uploadImgErrorDic;

            this._commonkeys.ForEach(item =>
            {
                // GetComponent adds picture bytes to uploadImgDic through the ref argument.
                // UploadImgs later matches those keys against each row's PicUrl.
                item.ContentComponent = ComponentService.CommonKeyComponentService.GetComponent(item, ref uploadImgDic);
            });

            uploadImgErrorDic = new List<MUploadFailedResult>();
            // A false result means UploadImgs has already raised OnCompleted or OnRunTimeFailed,
            // so nothing more is reported here.
            if (!this.UploadImgs(uploadImgDic, ref uploadImgErrorDic))
            {
                return;
            }

            this._commonkeys = this._commonkeys.Where(m => m != null).ToList();
            this._commonkeys.ForEach(item =>
            {
                // Serialization happens after the picture upload so that Content carries the CDN
                // URLs UploadImgs wrote into the rows.
                item.Content = JsonUtils.Serialize(item.ContentComponent);
            });
            // The account Id is parsed before the try block, so a FormatException from a
            // non-numeric value reaches the caller instead of the handlers below.
            List<AddMaterialStyleForm> requestData = ApiModelConvert.ModelMobileCrownCommonkeyToAddMaterialStyleType(long.Parse(this.AuthHeader.AccountId), this._commonkeys);

            string itemName = "添加" + this.TypeName;
            try
            {
                Log.Info("添加通用词：开始添加");
                var result = this._materialStyleAPI.AddMaterialStyle(this.AuthHeader, requestData);
                Log.Info("添加通用词：完成添加");
                // _commonkeys is passed by ref so the check can change the list; the null filter
                // that follows removes any null entries left in it.
                if (CheckUploadIsFailed<CrownCommonKey, MaterialStyleVo[] >(itemName, ref _commonkeys, result, out args))
                {
                    return;
                }
                MaterialStyleVo[] data = result.data;
                this._commonkeys = this._commonkeys.FindAll(r => r != null).ToList();
                
                // Picture failures collected earlier are merged into the final report. For
                // example, 5 items with 1 picture failure and no server failures give FailedCount
                // 1, SuccessCount 4 and TotalCount 5.
                if (uploadImgErrorDic.Any())
                {
                    args.Failedlist.AddRange(uploadImgErrorDic);
                }
                args.CpcType = Materials.CommonKeyChName;
                args.FailedCount = args.Failedlist.Count;
                args.SuccessCount = this._commonkeys.Count;
                args.AddCount = this._commonkeys.Count;
                args.TotalCount = args.FailedCount + args.SuccessCount;
                if (data != null && this._commonkeys.Any())
                {
                    // Results are paired by position, so data[i] must describe _commonkeys[i] and
                    // the array must be at least as long as the list.
                    for (int i = 0; i < this._commonkeys.Count; i++)
                    {
                        this._commonkeys[i].Status = data[i].status;
                        this._commonkeys[i].Id = data[i].materialId;
                    }
                    MyUploadService.UpdateCommonKeyAfterUpload(this.DbKey, this._commonkeys, DeviceType.Mobile, true);
                }
                this.OnCompleted(this, args);
            }
            catch (WebException webEx)
            {
                Log.Error(itemName + "失败[WebException]:" + webEx.ToString());
                // A network failure is still reported through OnCompleted, as a failure report
                // built for the items still in the list, with code -1.
                args = GetUploadFailedArgs(this._commonkeys, "校验不通过", -1, "网络异常:" + webEx.Message);
                this.OnCompleted(this, args);
            }
            catch (Exception ex)
            {
                Log.Error(itemName + "异常[Exception]", ex);
                // Any other exception goes to OnRunTimeFailed instead of OnCompleted, carrying
                // only the message text.
                OnRunTimeFailed(this, new RuntimeFailedEventArgs { CpcType = this.TypeName, ErrMessage = ex.Message.ToString() });
            }
        }
        static object updatedatalock = new object();
        /// <summary>
        /// Runs the same steps as Add, and also computes a content tag. Afterwards it refreshes
        /// pause and status flags and replaces the local shadow copies from any pending
        /// modifications the server returns.
        /// </summary>
        public void Update()
        {
            UploadCompleteEventArgs args = new UploadCompleteEventArgs();
            Dictionary<string, byte[]> uploadImgDic = new Dictionary<string, byte[]>();
            List<MUploadFailedResult> uploadImgErrorDic;

            this._commonkeys.ForEach(commonkey =>
            {
                commonkey.ContentComponent = ComponentService.CommonKeyComponentService.GetComponent(commonkey, ref uploadImgDic);
                // The tag is computed from the item before its Content is re-serialized below.
                commonkey.ContentTag = ComponentService.CommonKeyComponentService.GetContentTag(commonkey);
            });

            uploadImgErrorDic = new List<MUploadFailedResult>();
            if (!this.UploadImgs(uploadImgDic, ref uploadImgErrorDic))
            {
                    return;
            }

            this._commonkeys.ForEach(item =>
            {
                item.Content = JsonUtils.Serialize(item.ContentComponent);
            });
            List<UpdateMaterialStyleForm> updateReq = ApiModelConvert.ModelMobileCrownCommonkeyToUpdateType(long.Parse(base.AuthHeader.AccountId), this._commonkeys);

            string itemName = "更新" + base.TypeName;
            try
            {
                Log.Info("更新通用词：开始更新");
                var result = this._materialStyleAPI.UpdateMaterialStyle(base.AuthHeader, updateReq);
                Log.Info("更新通用词：完成更新");
                if (CheckUploadIsFailed<CrownCommonKey, UpdateMaterialStyleVo[]>(itemName, ref _commonkeys, result, out args))
                {
                    return;
                }
                UpdateMaterialStyleVo[] updateRes = result.data;
                // From here the list must again align index by index with updateRes, which
                // DealCrownCommonKeyShadow relies on.
                this._commonkeys = this._commonkeys.FindAll(r => r != null).ToList();
                if (uploadImgErrorDic.Any())
                {
                    args.Failedlist.AddRange(uploadImgErrorDic);
                }
                args.CpcType = Materials.CommonKeyChName;
                args.FailedCount = args.Failedlist.Count;
                args.SuccessCount = this._commonkeys.Count;
                args.UpdateCount = this._commonkeys.Count;
                args.TotalCount = args.FailedCount + args.SuccessCount;
                if (updateRes != null && this._commonkeys.Any())
                {
                    List<CrownCommonKey> shadows = new List<CrownCommonKey>();
                    // Fills shadows and updates each item's status, pause and shadow flags from
                    // the matching result entry.
                    DealCrownCommonKeyShadow(updateRes, shadows);

                    ICrownCommonKeyMobileBusiness business = IoC.Get<ICrownCommonKeyMobileBusiness>();
                    // Old shadows are deleted by the items' Ids before the new ones are inserted.
                    // In the reverse order, any new shadow with a matching Id would be removed
                    // too.
                    business.DeleteShadowsByIds(this.DbKey, this._commonkeys.Select(r => r.Id));
                    business.InsertList(this.DbKey, shadows);
                    MyUploadService.UpdateCommonKeyAfterUpload(this.DbKey, this._commonkeys, DeviceType.Mobile, false);
                }
                this.OnCompleted(this, args);
            }
            catch (WebException webEx)
            {
                Log.Error(itemName + "失败[WebException]:" + webEx.ToString());

                args = GetUploadFailedArgs(this._commonkeys, "校验不通过", -1, "网络异常:" + webEx.Message);
                this.OnCompleted(this, args);
            }
            catch (Exception ex)
            {
                Log.Error(itemName + "异常[Exception]", ex);
                OnRunTimeFailed(this, new RuntimeFailedEventArgs { CpcType = this.TypeName, ErrMessage = ex.Message.ToString() });
            }
        }

        /// <summary>
        /// Walks _commonkeys and updateRes together by index. For each item it copies the pause
        /// flag and takes the server status unless that status is Draft, in which case the local
        /// status stays. For example, an item that is Online locally and gets Draft back stays
        /// Online.
        /// </summary>
        private void DealCrownCommonKeyShadow(UpdateMaterialStyleVo[] updateRes, List<CrownCommonKey> shadows)
        {
            for (int i = 0; i < _commonkeys.Count; i++)
            {
                _commonkeys[i].Pause = Convert.ToBoolean(updateRes[i].ispause);
                if (updateRes[i].status !=  StatusAll.Draft)
                {
                    _commonkeys[i].Status = updateRes[i].status;
                }
                // A non-null materialStyleModify marks a pending server-side modification. It
                // becomes a separate shadow entity, and the item records that shadow's status.
                if (updateRes[i].materialStyleModify != null)
                {
                    MaterialStyleVo modify = updateRes[i].materialStyleModify;
                    CrownCommonKey shadow = GetShadowFromDTO(DbKey, modify);
                    shadows.Add(shadow);
                    _commonkeys[i].ShadowStatus = shadow.Status;
                    _commonkeys[i].HasShadow = true;
                }
                else
                {
                    // Without a modification HasShadow is cleared, so an item that had a shadow
                    // before this update now reports none.
                    _commonkeys[i].HasShadow = false;
                }
            }
        }

        /// <summary>
        /// Deletes by server Id; no pictures are involved. On success it removes the matching local
        /// rows.
        /// </summary>
        public void Delete()
        {
            UploadCompleteEventArgs args = new UploadCompleteEventArgs();
            // Ids are taken before the call, so every item in the batch is sent, including items
            // whose Id may still be the default.
            List<long> ids = this._commonkeys.Select(r => r.Id).ToList();

            string itemName = "删除" + this.TypeName;
            try
            {
                Log.Info("删除通用词：开始删除");
                var result = this._materialStyleAPI.DeleteMaterialStyle(this.AuthHeader, ids.ToArray());
                Log.Info("删除通用词：完成删除");
                if (CheckUploadIsFailed<CrownCommonKey, MaterialStyleVo[]>(itemName, ref _commonkeys, result, out args))
                {
                    return;
                }
                this._commonkeys = this._commonkeys.FindAll(r => r != null).ToList();
                
                args.CpcType = Materials.CommonKeyChName;
                // FailedCount counts the entries in Failedlist, one per failed item.
                args.FailedCount = args.Failedlist.Count;
                args.SuccessCount = this._commonkeys.Count;
                args.DeleteCount = this._commonkeys.Count;
                args.TotalCount = args.FailedCount + args.SuccessCount;
                if (this._commonkeys.Any())
                {
                    // Local rows are removed by UUID rather than by server Id, using only the
                    // items left after the failure check.
                    IoC.Get<ICrownCommonKeyMobileBusiness>().DeleteByUUIDs(this.DbKey,  this._commonkeys.Select(r => r.UUID.ToString()).ToArray());
                    
                }

                this.OnCompleted(this, args);
            }
            catch (WebException webEx)
            {
                Log.Error(itemName + "失败[WebException]:" + webEx.ToString());

                args = GetUploadFailedArgs(this._commonkeys, "校验不通过", -1, "网络异常:" + webEx.Message);
                this.OnCompleted(this, args);
            }
            catch (Exception ex)
            {
                Log.Error(itemName + "异常[Exception]", ex);
                OnRunTimeFailed(this, new RuntimeFailedEventArgs { CpcType = this.TypeName, ErrMessage = ex.Message.ToString() });
            }
        }

        /// <summary>
        /// 上传图片
        /// </summary>
        private bool UploadImgs(Dictionary<string, byte[]> imgDic,
            ref List<MUploadFailedResult> uploadImgErrorDic)
        {
            // Returns false only when the picture upload threw an exception. It returns true
            // otherwise, even when items were dropped. With no pictures to send it skips the
            // upload and only filters null slots.
            Dictionary<string, UploadCdnResponseType> imgCdnDic = new Dictionary<string, UploadCdnResponseType>();
            if (imgDic.Count > 0)
            {
                try
                {
                    imgCdnDic = UploadImages(imgDic);
                    // An empty or null response is turned into an exception. That exception falls
                    // to the generic handler below and is reported through OnRunTimeFailed.
                    DealImgCdnDicException(imgCdnDic);
                }
                catch (WebException wex)
                {
                    Log.Error("上传通用词图片失败[WebException]:" + wex.ToString());
                    UploadCompleteEventArgs args = GetUploadFailedArgs(_commonkeys, "校验不通过", -1, "网络异常:" + wex.Message);
                    this.OnCompleted(this, args);
                    return false;
                }
                catch (Exception ex)
                {
                    Log.Error("上传通用词图片异常[Exception]", ex);
                    OnRunTimeFailed(this, new RuntimeFailedEventArgs { CpcType = this.TypeName, ErrMessage = ex.Message.ToString() });
                    return false;
                }

                // An item can have several rows with pictures. The first failed picture adds one
                // failure entry for the item, nulls its slot and ends the check of that item.
                for (int i = 0; i < _commonkeys.Count; i++)
                {
                    
                    CrownCommonKey item = _commonkeys[i];
                    foreach (CommonKeyItem share in item.ContentComponent.ComponentRowList)
                    {
                        // Rows without a PicUrl, or whose key is not in the response, are left
                        // unchanged.
                        if (share.PicUrl != null && imgCdnDic.ContainsKey(share.PicUrl))
                        {
                            UploadCdnResponseType imgRes = imgCdnDic[share.PicUrl];
                            if (string.IsNullOrEmpty(imgRes.errmsg))
                            {
                                // On success the row's local key is replaced in place with the
                                // returned CDN URL, which later ends up in Content.
                                share.PicUrl = imgRes.picUrl;
                            }
                            else
                            {
                                uploadImgErrorDic.Add(new MUploadFailedResult { itemName = item.Name, itemUUID = item.UUID, itemResult = "上传图片失败", itemReason = imgRes.errmsg, cpcType = this.TypeName, itemCode = -1 });
                                _commonkeys[i] = null;
                                break;
                            }
                        }
                    }
                }
            }
            // Removes dropped items so that later steps and index pairing see only items whose
            // pictures succeeded.
            this._commonkeys = this._commonkeys.Where(m => m != null).ToList();
            // Picture failures raise an interim report while the remaining items carry on. For
            // example, 3 items with 1 failed picture give FailedCount 1, SuccessCount 2 and
            // TotalCount 3.
            if (uploadImgErrorDic.Any())
            {
                UploadCompleteEventArgs args = new UploadCompleteEventArgs();
                args.Failedlist.AddRange(uploadImgErrorDic);
                args.CpcType = Materials.CommonKeyChName;
                args.FailedCount = args.Failedlist.Count;
                args.SuccessCount = this._commonkeys.Count;
                args.UpdateCount = this._commonkeys.Count;
                args.TotalCount = args.FailedCount + args.SuccessCount;
                this.OnCompleted(this, args);
            }
            return true;
        }

        /// <summary>
        /// Treats a null or empty response dictionary as a failed upload by throwing.
        /// </summary>
        private static void DealImgCdnDicException(Dictionary<string, UploadCdnResponseType> imgCdnDic)
        {
            if (imgCdnDic == null || imgCdnDic.Count() == 0)
            {
                throw new Exception("上传图片失败");
            }
        }

        /// <summary>
        /// Builds a local shadow entity from a server modification. It gets a fresh UUID, IsShadow
        /// true and the server's Id, device type and status. The JSON content is turned into
        /// subchains and pictures, one row at a time.
        /// </summary>
        private CrownCommonKey GetShadowFromDTO(DBKey dbkey, MaterialStyleVo modifyDTO)
        {
            CrownCommonKey commonKey = new CrownCommonKey()
            {
                Id = modifyDTO.materialId,
                UUID = BCrownCommonKey.NewUUID(dbkey),
                CreateTime = DateTime.Now,
                UpdateTime = DateTime.Now,
                Tag = OnlineType.Normal,
                LocalState = ErrorCode.Normal,
                IsNew = 0,
                DeviceType = (DeviceType)modifyDTO.deviceType,
                Status = (StatusAll)MyConvert.ToInt(modifyDTO.status),
                IsShadow = true
            };
            CommonKeyContent commonKeyContent = JsonUtils.Deserialize<CommonKeyContent>(modifyDTO.content);

            List<CrownCommonKeySubchain> newSubChains = new List<CrownCommonKeySubchain>();
            List<CrownCommonKeyPic> newPics = new List<CrownCommonKeyPic>();
            CommonKeyItem[] rows = commonKeyContent.ComponentRowList.ToArray();
            for (int rowIndex = 0; rowIndex < rows.Length; rowIndex++)
            {
                CommonKeyItem row = rows[rowIndex];
                int innerIndex = 1;
                int rankIndex = 2;
                int type = 0;
                // The row position selects the base ranks and picture type: row 0 gives title rank
                // 1, columns from 2 and type 0; row 1 gives 10, 11 and 1; row 2 gives 19, 20 and
                // 2. Rows past index 2 keep the row 0 defaults. Each row spans nine ranks: one
                // title and eight columns.
                switch (rowIndex)
                {
                    case 0:
                        innerIndex = 1;
                        rankIndex = 2;
                        type = 0;
                        break;
                    case 1:
                        innerIndex = 10;
                        rankIndex = 11;
                        type = 1;
                        break;
                    case 2:
                        innerIndex = 19;
                        rankIndex = 20;
                        type = 2;
                        break;
                }
                IAccountBusiness business = IoC.Get<IAccountBusiness>();
                // A row with no Title adds nothing, even if its columns or picture are filled.
                if (!string.IsNullOrEmpty(row.Title))
                {
                    newSubChains.Add(GetCrownCommonKeySubchain(commonKey, innerIndex, row.Title, null));
                    CrownCommonKeyPic pic = new CrownCommonKeyPic()
                    {
                        Extraideauuid = commonKey.UUID,
                    };
                    string picUrl = row.PicUrl;
                    if (!string.IsNullOrEmpty(picUrl))
                    {
                        // The picture is fetched from the CDN into a local path named after the
                        // URL. Any exception from fetching or saving is ignored, and the picture
                        // metadata below is still recorded.
                        string picName = MyPicUtils.GetNameFromCdnurl(picUrl);
                        string path = business.GetLocalPath(dbkey, picName);
                        try{
                        Framework.Response<ShowCdnImageResponseType> imgRes = IoC.Get<IUploadAPI>().ShowCdnImage(this.AuthHeader, picUrl);
                        if(imgRes.data!=null && imgRes.data.picbytes != null)
                            MyPicUtils.SavePicFromCdnUrl(imgRes.data.picbytes, path);}
                        catch(Exception)
                        {
                        }
                        pic.PicCdnUrl = picUrl;
                        pic.Pic = picName;
                        pic.PicBackup = pic.Pic;
                        pic.PicTag = ColumnState.Normal;
                        pic.PicUrl = row.PicVisitUrl;
                        pic.PicUrlBackup = pic.PicUrl;
                        // The picture type comes from the row position chosen above, cast to the
                        // picture-type enum.
                        pic.PicType = (CrownCommonKeyPicType)type;
                        pic.PicUrlTag = ColumnState.Normal;
                        newPics.Add(pic);
                    }
                    if (!string.IsNullOrEmpty(row.Col1Name))
                    {
                        // rankIndex only advances for non-empty columns, so gaps close up. For
                        // example, row 1 with only Col1 and Col3 set gives ranks 11 and 12.
                        newSubChains.Add(GetCrownCommonKeySubchain(commonKey, rankIndex++, row.Col1Name, row.Col1Url));
                    }
                    if (!string.IsNullOrEmpty(row.Col2Name))
                    {
                        newSubChains.Add(GetCrownCommonKeySubchain(commonKey, rankIndex++, row.Col2Name, row.Col2Url));
                    }
                    if (!string.IsNullOrEmpty(row.Col3Name))
                    {
                        newSubChains.Add(GetCrownCommonKeySubchain(commonKey, rankIndex++, row.Col3Name, row.Col3Url));
                    }
                    if (!string.IsNullOrEmpty(row.Col4Name))
                    {
                        newSubChains.Add(GetCrownCommonKeySubchain(commonKey, rankIndex++, row.Col4Name, row.Col4Url));
                    }
                    if (!string.IsNullOrEmpty(row.Col5Name))
                    {
                        newSubChains.Add(GetCrownCommonKeySubchain(commonKey, rankIndex++, row.Col5Name, row.Col5Url));
                    }
                    if (!string.IsNullOrEmpty(row.Col6Name))
                    {
                        newSubChains.Add(GetCrownCommonKeySubchain(commonKey, rankIndex++, row.Col6Name, row.Col6Url));
                    }
                    if (!string.IsNullOrEmpty(row.Col7Name))
                    {
                        newSubChains.Add(GetCrownCommonKeySubchain(commonKey, rankIndex++, row.Col7Name, row.Col7Url));
                    }
                    if (!string.IsNullOrEmpty(row.Col8Name))
                    {
                        // The eighth column uses a fixed display name instead of Col8Name;
                        // Col8Name only decides whether the subchain is added.
                        newSubChains.Add(GetCrownCommonKeySubchain(commonKey, rankIndex++, "更多>>", row.Col8Url));
                    }
                }
            }
            commonKey.SubchainList = newSubChains;
            commonKey.PicList = newPics;
            // The returned entity replaces commonKey, so whatever CompleteChainAndPic produces is
            // what gets inserted as the shadow.
            commonKey = MobileCrownCommonKeyValue.CompleteChainAndPic(commonKey);
            return commonKey;
        }

        /// <summary>
        /// Creates a subchain linked to its parent by UUID. The integer rank is cast straight to
        /// the rank enum, and name and URL are copied into their backup fields with tags set to
        /// Normal.
        /// </summary>
        private CrownCommonKeySubchain GetCrownCommonKeySubchain(CrownCommonKey entity, int rank, string name, string url)
        {
            CrownCommonKeySubchain entity0 = new CrownCommonKeySubchain() { Extraideauuid = entity.UUID, Name = name };
            entity0.NameBackup = entity0.Name;
            entity0.NameTag = ColumnState.Normal;
            entity0.Url = url;
            entity0.UrlBackup = entity0.Url;
            entity0.UrlTag = ColumnState.Normal;
            entity0.Rank = (CrownCommonKeySubchainRank)rank;
            return entity0;
        }


    }
}
