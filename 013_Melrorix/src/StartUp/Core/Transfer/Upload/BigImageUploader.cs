/*
 * Uploads big-image materials to the remote material-style API and keeps the local store in step
 * with the results. Add and Update first run UploadBigImageImgs, which sends new or edited local
 * pictures to the CDN, writes the returned URLs onto the entities and drops any whose picture
 * failed. They then convert the remaining entities to API forms, send them, copy the returned ids,
 * status and content back, and persist them through the business layer. Delete sends only ids and
 * removes local rows by UUID. _bigImages is shared by these steps and is reassigned as failed
 * items are removed, and every outcome is reported through OnCompleted or OnRunTimeFailed.
 */
using RENNOTIA.Bll.Interfaces;
using RENNOTIA.Model;
using RENNOTIA.Model.Entity;
using System;
using System.Collections.Generic;
using System.Linq;
using RENNOTIA.API.Melrorix.Request;
using RENNOTIA.API.Melrorix.Interfaces;
using Melrorix.Framework;
using Caliburn.Micro;
using System.Net;
using RENNOTIA.Model.MelrorixEnum;
using Melrorix.Core;
using RENNOTIA.Common;

namespace Melrorix.StartUp.Core.Transfer.Upload
{
	public class BigImageUploader : BaseUploader, IUploader
	{
        // 事件，当队列执行完成后触发 
		public new event EventHandler<UploadCompleteEventArgs> OnCompleted;
		// 当这个执行失败的时候 这里会触发事件
		public new event EventHandler<RuntimeFailedEventArgs> OnRunTimeFailed;
        /// <summary>
        /// Items to send. The picture step nulls failed entries and then reassigns a filtered list,
        /// so this can shrink before the API call.
        /// </summary>
        public List<BigImageEntity> _bigImages;//需要上传的素材列表
        IBigImageBusiness _business;

		#region 接口实例
		IMaterialStyleAPI _materialStyleAPI = null;
		#endregion
        /// <summary>
        /// 类构造函数
        /// </summary>
        /// <param name="accountState">账户状态</param>
        /// <param name="materialStyles">素材列表</param>
        /// <param name="isFirst">是否首次上传</param>
		public BigImageUploader(MAccountState accountState, List<BigImageEntity> materialStyles,bool isFirst) : base(accountState)
		{
			_bigImages = materialStyles;
			_materialStyleAPI = IoC.Get<IMaterialStyleAPI>();
			// The events here are declared with new and hide the base ones, so base completions
			// are relayed through this class's OnCompleted. Add, Update and Delete invoke
			// OnCompleted and OnRunTimeFailed without null checks, so both need subscribers before
			// those calls.
			BaseOnCompleted += (sender, e) => { if (OnCompleted != null) OnCompleted(sender, e); };
			//序列的类型
			this.MaterialType = MaterialType.BigImage;
			_business = IoC.Get<IBigImageBusiness>();
			TypeName = "大图";
		}

		/// <summary>
		/// 添加操作
		/// </summary>
		public void Add()
		{
			//上传大图中所有的图片，图片如果上传失败的话就直接返回
			if (!UploadBigImageImgs())
			{
				// UploadBigImageImgs has already raised OnCompleted or OnRunTimeFailed for this
				// failure, so nothing more is reported here.
				return;
			}
			UploadCompleteEventArgs eventArgs;
			foreach (BigImageEntity bigImageEntity in _bigImages)
			{
				// Each entity prepares its DTO content before the list is converted to add forms.
				bigImageEntity.TransToDTOContent();
			}
			List<AddMaterialStyleForm> materialStyleForms = ApiModelConvert.ModelMaterialStyleToAddType(_bigImages);

			string logTitle = "添加" + TypeName;
			try
			{
				Log.Info(logTitle+"：开始添加");

				var retObj = _materialStyleAPI.AddMaterialStyle(AuthHeader, materialStyleForms);
				Log.Info(logTitle+ "：完成添加");
				// CheckUploadIsFailed can rewrite _bigImages through ref and fills eventArgs. When
				// it returns true, this method stops without raising anything further.
				if (CheckUploadIsFailed(logTitle,ref _bigImages, retObj, out eventArgs))
				{
					return;
				}
				var data = retObj.data;
				//兼容防止数据有空的话，导致id对应不上
				_bigImages = _bigImages.FindAll(r => { return r != null; }).ToList();

				// For example, 2 entries in Failedlist and 5 remaining images give FailedCount 2,
				// SuccessCount and AddCount 5, and TotalCount 7.
				eventArgs.CpcType = TypeName;
				eventArgs.FailedCount = eventArgs.Failedlist.Count;
				eventArgs.SuccessCount = _bigImages.Count;
				eventArgs.AddCount = _bigImages.Count;
				eventArgs.TotalCount = eventArgs.FailedCount + eventArgs.SuccessCount;
				if (data != null && _bigImages.Any())
				{
					// data[i] is paired with _bigImages[i] by index, so the remaining images must
					// match the response in order and count. The null filter above keeps that
					// pairing aligned.
					for (int i = 0; i < _bigImages.Count; i++)
					{
						_bigImages[i].Id = data[i].materialId;
                        _bigImages[i].Status = data[i].status;
						_bigImages[i].BigPicTag = ColumnState.Normal;//为了保存的时候直接保存已经上传过的图片
						_bigImages[i].TransToContent();
					}
                    // Persists the new ids, status and content locally. This add path passes true,
                    // while Update passes false.
                    MyUploadService.UpdateMaterialStyleAfterUpload(DbKey,_business, _bigImages, true);
				}
				OnCompleted(this, eventArgs);
			}
			catch (WebException e)
			{
				Log.Error(logTitle + "失败[WebException]:" + e.ToString());
				// A network failure marks every remaining image as failed and is still reported
				// through OnCompleted rather than OnRunTimeFailed.
				eventArgs = GetUploadFailedArgs(_bigImages, "校验不通过", -1, "网络异常:" + e.Message);
				OnCompleted(this, eventArgs);
			}
			catch (Exception e)
			{
				Log.Error(logTitle + "异常[Exception]", e);
				// Any other exception goes to OnRunTimeFailed with only its message.
				OnRunTimeFailed(this, new RuntimeFailedEventArgs() { CpcType = TypeName, ErrMessage = e.Message.ToString() });
			}
		}

		/// <summary>
		/// 修改操作
		/// </summary>
		public void Update()
		{
			//上传大图中所有的图片，图片如果上传失败的话就直接返回
			if (!UploadBigImageImgs())
			{
				return;
			}
			UploadCompleteEventArgs eventArgs;
			foreach (BigImageEntity bigImageEntity in _bigImages)
			{
				bigImageEntity.TransToDTOContent();
			}
			List<UpdateMaterialStyleForm> materialStyleForms =
				ApiModelConvert.ModelMaterialStyleToUpdateType(_bigImages).ToList();

			string logTitle = "更新" + TypeName;
			try
			{
				Log.Info(logTitle+"：开始更新");

				var retObj = _materialStyleAPI.UpdateMaterialStyle(AuthHeader, materialStyleForms);
				Log.Info(logTitle+ "：完成更新");
				// Same failure contract as in Add: on true, ref may have changed _bigImages and
				// the method stops.
				if (CheckUploadIsFailed(logTitle,ref _bigImages, retObj, out eventArgs))
				{
					return;
				}
				var data = retObj.data;
				//兼容防止数据有空的话，导致id对应不上
				_bigImages = _bigImages.FindAll(r => { return r != null; }).ToList();
				eventArgs.CpcType = TypeName;
				eventArgs.FailedCount = eventArgs.Failedlist.Count;
				eventArgs.SuccessCount = _bigImages.Count;
				eventArgs.UpdateCount = _bigImages.Count;
				eventArgs.TotalCount = eventArgs.FailedCount + eventArgs.SuccessCount;
				if (data != null && _bigImages.Any())
				{
					List<BigImageEntity> shadowList = new List<BigImageEntity>();
					IAccountBusiness acountBusiness = IoC.Get<IAccountBusiness>();
					// Responses are again matched to images by index, as in Add.
					for (int i = 0; i < _bigImages.Count; i++)
					{
						_bigImages[i].Source = data[i].source;
						// The server's ispause value is converted to a bool for the Pause flag.
						_bigImages[i].Pause = Convert.ToBoolean(data[i].ispause);
						if (data[i].status != StatusAll.Expire) //如果审核结果不为过期的话改变审核结果
						{
							_bigImages[i].Status = data[i].status;
						}

						if (data[i].materialStyleModify != null) //如果有变更记录的话就进行变更
						{
							if (data[i].content != null)
							{
								_bigImages[i].Content = data[i].content;
								_bigImages[i].TransFromContent();
								_bigImages[i].BigPicTag = ColumnState.Normal;//为了保存的时候直接保存已经上传过的图片
								_bigImages[i].TransToContent();
							}

							// The modification record becomes a separate entity flagged IsShadow,
							// built from the server's pending content and status and marked with
							// normal tags.
							var Shadow_update = data[i].materialStyleModify;
							BigImageEntity Shadow_Entity = new BigImageEntity()
							{
								Id = Shadow_update.materialId,
								AccountId = Shadow_update.accountid,
								DeviceType = (DeviceType)Shadow_update.deviceType,
								MaterialType = RENNOTIA.Model.MaterialTypeConverter.ConvertMaterialStyleTypeIntToMaterialType(Shadow_update.materialType),
								Content = Shadow_update.content,
								ContentBackup = Shadow_update.content,
								ContentTag = ColumnState.Normal,
								Source = Shadow_update.source,
								Status = Shadow_update.status,
								Tag = OnlineType.Normal,
								LocalState = ErrorCode.Enter,
								CreateTime = DateTime.Now,
								IsShadow = true
							};
							Shadow_Entity.TransFromContent();

							//设置需要的内存对象
							string url = Shadow_Entity.PicUrl;
							// If the shadow has a picture URL, its image is fetched from the CDN
							// and saved under the account's local path. Any failure is swallowed,
							// so the shadow is still saved, only without BigPic.
							if (!string.IsNullOrEmpty(url))
							{
								string fileName = MyPicUtils.GetNameFromCdnurl(url);
								string localpath = acountBusiness.GetLocalPath(DbKey, fileName);
								try
								{
									var picentity = IoC.Get<IUploadAPI>().ShowCdnImage(AuthHeader, url);
									if (picentity.data != null && picentity.data.picbytes != null)
									{
										MyPicUtils.SavePicFromCdnUrl(picentity.data.picbytes, localpath);
										Shadow_Entity.BigPic = localpath;
									}
								}
								catch (Exception)
								{ }
							}
							shadowList.Add(Shadow_Entity);
							// The main image records the shadow's status so its pending state can
							// be read without loading the shadow.
							_bigImages[i].ShadowStatus = Shadow_Entity.Status;
							_bigImages[i].HasShadow = true;
						}
						else
						{
							_bigImages[i].HasShadow = false;
						}
					}
                    // Shadows are deleted by the ids of all updated images, including those with
                    // HasShadow false, before the new shadow list is inserted.
                    _business.DeleteShadowsByIds(DbKey, _bigImages.Select(r => r.Id));
                    _business.InsertList(DbKey, shadowList, true);
                    MyUploadService.UpdateMaterialStyleAfterUpload(DbKey, _business, _bigImages, false);
                }

				OnCompleted(this, eventArgs);
			}
			catch (WebException e)
			{
				Log.Error(logTitle + "失败[WebException]:" + e.ToString());
				eventArgs = GetUploadFailedArgs(_bigImages, "校验不通过", -1, "网络异常:" + e.Message);
				OnCompleted(this, eventArgs);
			}
			catch (Exception e)
			{
				Log.Error(logTitle + "异常[Exception]", e);
				OnRunTimeFailed(this, new RuntimeFailedEventArgs() { CpcType = TypeName, ErrMessage = e.Message.ToString() });
			}
		}

        /// <summary>
        /// 删除操作
        /// </summary>
        public void Delete()
		{
			UploadCompleteEventArgs eventArgs;
			// Deletion sends only ids, and no picture upload happens first.
			List<long> materialIds = _bigImages.Select(r => Convert.ToInt64(r.Id)).ToList();

			string logTitle = "删除" + TypeName;
			try
			{
				Log.Info(logTitle+"：开始删除");

				var retObj = _materialStyleAPI.DeleteMaterialStyle(AuthHeader, materialIds.ToArray());
				Log.Info(logTitle+ "：完成删除");
				if (CheckUploadIsFailed(logTitle,ref _bigImages, retObj, out eventArgs))
				{
					return;
				}
				//兼容防止数据有空的话，导致id对应不上
				_bigImages = _bigImages.FindAll(r => { return r != null; }).ToList();
				eventArgs.CpcType = TypeName;
				eventArgs.FailedCount = eventArgs.Failedlist.Count;
				eventArgs.SuccessCount = _bigImages.Count;
				eventArgs.DeleteCount = _bigImages.Count;
				eventArgs.TotalCount = eventArgs.FailedCount + eventArgs.SuccessCount;

                // Local rows are removed by UUID, not by server id.
                _business.DeleteByUUIDs(DbKey, _bigImages.Select(r => r.UUID));
                OnCompleted(this, eventArgs);
			}
			catch (WebException e)
			{
				Log.Error(logTitle + "失败[WebException]:" + e.ToString());
				eventArgs = GetUploadFailedArgs(_bigImages, "校验不通过", -1, "网络异常:" + e.Message);
				OnCompleted(this, eventArgs);
			}
			catch (Exception e)
			{
				Log.Error(logTitle + "异常[Exception]", e);
				OnRunTimeFailed(this, new RuntimeFailedEventArgs() { CpcType = TypeName, ErrMessage = e.Message.ToString() });
			}
		}

		/// <summary>
		/// 先上传文件，然后才能去上传大图
		/// </summary>
		/// <returns>是否继续上传素材，图片上传出错时返回false</returns>
		private bool UploadBigImageImgs()
		{
            // 用于图片进行上传的字典
            Dictionary<string, byte[]> imgDic = new Dictionary<string, byte[]>();
			// A working copy indexed in step with _bigImages. On failure, both are nulled at the
			// same index.
			List<BigImageEntity> materialStylesList = _bigImages.Cast<BigImageEntity>().ToList();
			foreach (var bigImage in materialStylesList)
			{
				BigImageEntity oneEntity = bigImage;
				AddImgDic(imgDic, oneEntity);
			}

            //上传结果报告所有失败的素材信息
            List<MUploadFailedResult> uploadFailedResultList = new List<MUploadFailedResult>();

			//上传图片获取URL
			Dictionary<string, UploadCdnResponseType> picUrlResponseDic = new Dictionary<string, UploadCdnResponseType>();
			// When no picture needs uploading, the CDN call is skipped and the method returns
			// true.
			if (imgDic.Count > 0)
			{
				try
				{
					picUrlResponseDic = ExceptionImgDic(imgDic);
				}
				catch (WebException e)
				{
					Log.Error("上传大图图片失败[WebException]:" + e.ToString());
					var argss = GetUploadFailedArgs(_bigImages, "校验不通过",
						-1, "网络异常:" + e.Message);
					OnCompleted(this, argss);
					// Returning false makes the caller skip the API call. The whole batch has just
					// been reported as failed.
					return false;
				}
				catch (Exception e)
				{
					Log.Error("上传大图图片异常[Exception]", e);
					OnRunTimeFailed(this, new RuntimeFailedEventArgs() { CpcType = TypeName, ErrMessage = e.Message.ToString() });
					return false;
				}
				for (int i = 0; i < materialStylesList.Count; i++)
				{
					var materialStyle = materialStylesList[i];
					var materialLocalPath = materialStyle.BigPic;
					// Images whose BigPic was not uploaded, because it was unchanged or absent,
					// have no entry and keep their existing URLs.
					if (materialLocalPath != null && picUrlResponseDic.ContainsKey(materialLocalPath))
					{
						var responseType = picUrlResponseDic[materialLocalPath];
						if (String.IsNullOrEmpty(responseType.errmsg))
						{
							//素材上传图片之后的url
							materialStyle.PicUrl = responseType.picUrl;
							materialStyle.SmallPicUrl = responseType.smallPicUrl;
						}
						else
						{
                            uploadFailedResultList.Add(new MUploadFailedResult()
                            {
                                itemName = materialStyle.Name,
                                itemUUID = materialStyle.UUID,
                                itemResult = "上传图片失败",
                                itemReason = responseType.errmsg,
                                cpcType = TypeName,
                                itemCode = -1
                            });
                            // Entries are nulled rather than removed, so indexes stay aligned for
                            // the rest of the loop.
                            materialStylesList[i] = null;
                            _bigImages[i] = null;
						}
					}
				}
			}

            //去除执行失败的素材
			_bigImages = _bigImages.Where(m => m != null).ToList();
            materialStylesList = materialStylesList.Where(m => m != null).ToList();

            //有图片上传失败的素材时，报告失败信息
            if (uploadFailedResultList.Any())
			{
                // Picture failures are reported in their own OnCompleted event, and the caller
                // then continues with the survivors, so OnCompleted can fire twice for one call.
                UploadCompleteEventArgs a = new UploadCompleteEventArgs();
				a.Failedlist.AddRange(uploadFailedResultList);
				a.CpcType = Materials.BigImageChName;
				a.FailedCount = a.Failedlist.Count;
				a.SuccessCount = _bigImages.Count;
				// UpdateCount is set here whichever operation called this method.
				a.UpdateCount = _bigImages.Count;
				a.TotalCount = a.FailedCount + a.SuccessCount;
				OnCompleted(this, a);
			}
			// This returns true even if every image failed, and the caller then proceeds with an
			// empty list.
			return true;
		}
		private Dictionary<string, UploadCdnResponseType> ExceptionImgDic(Dictionary<string, byte[]> imgDic)
		{
			// A null or empty result is turned into an exception, which UploadBigImageImgs reports
			// through OnRunTimeFailed.
			Dictionary<string, UploadCdnResponseType> dic = UploadImages(imgDic);
			if (dic == null || !dic.Any())
			{
				throw new Exception("上传图片失败");
			}
			return dic;
		}
        private static void AddImgDic(Dictionary<string, byte[]> imgDic, BigImageEntity bigImage)
        {
            //有要上传的图片，编辑时候编辑了图片才上传
            if (!String.IsNullOrEmpty(bigImage.BigPic)) {
                // Only new images (Id 0) or images with edited pictures are uploaded. The local
                // path is the key, so two images sharing a path are read and uploaded once and
                // both receive the same URLs.
                if (bigImage.Id == 0 || bigImage.BigPicTag == ColumnState.Edited) {
                    if (!imgDic.ContainsKey(bigImage.BigPic)) {
                        byte[] imagebyte = MyPicUtils.GetImageByte(bigImage.BigPic);
                        imgDic.Add(bigImage.BigPic, imagebyte);
                    }
                }
            }
        }

        #region 上传图片下载图片用的
        /// <summary>
        /// 更新的时候用的
        /// </summary>
        private static object updatedatalock = new object();
		#endregion
	}
}
