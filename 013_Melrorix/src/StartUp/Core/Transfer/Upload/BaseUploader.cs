/*
 * Holds the state and helpers shared by uploaders. The constructor builds the auth header and
 * default database key from the account state, and the MaterialType setter loads the display name
 * that tags every failure record. CheckUploadIsFailed sorts an API response into either a
 * whole-batch failure, raised through BaseOnCompleted, or per-item failures matched to materials
 * by the index in each failure's position. UploadImages sends raw image bytes to the CDN upload
 * API and keys the results by the caller's dictionary keys.
 */
using System;
using Caliburn.Micro;
using RENNOTIA.API.Melrorix;
using RENNOTIA.API.Melrorix.Interfaces;
using RENNOTIA.API.Melrorix.Request;
using RENNOTIA.Bll;
using RENNOTIA.Model;
using RENNOTIA.Model.Entity;
using RENNOTIA.Model.MelrorixEnum;
using Melrorix.Framework;
using System.Collections.Generic;
using System.Linq;

namespace Melrorix.StartUp.Core.Transfer.Upload
{
    public class BaseUploader
    {
        private MaterialType _materialType;//素材类型

        /// <summary>
        /// Setting this also replaces Material and TypeName. The failure records below copy
        /// TypeName into cpcType, so set this before checking responses.
        /// </summary>
        public MaterialType MaterialType
        {
            get
            {
                return _materialType;
            }
            set
            {
                _materialType = value;
                Material = RENNOTIA.Model.Materials.GetMaterial(_materialType);
                TypeName = Material.TypeChName;
            }
        }
        public DBKey DbKey { get; set; }//数据键
        public MAccountState AccountState { get; set; }//账户状态
        public MyAuthHeader AuthHeader { get; set; }
        protected ILogService Log { get; set; }
        protected Material Material { get; set; }
        protected string TypeName { get; set; }
        protected List<IMaterialEntity> MaterialEntitys { get; set; }
        public event EventHandler<UploadCompleteEventArgs> BaseOnCompleted;//硬性错误回调
        /// <summary>
        /// Looks up the account's user to build the auth header. The default full-info DBKey uses
        /// the account id as a string, together with the account's ad type.
        /// </summary>
        public BaseUploader(MAccountState accountState)
        {
            AccountState = accountState;
            MUser user = BUser.GetUserByAccountId(accountState.AccountID);
            AuthHeader = new MyAuthHeader(BUser.LoginUserDicsGet(user), accountState.AdType);//认证头信息
            DbKey = new DBKey
            {
                Type = DBType.FullInfo,
                Key = accountState.AccountID.ToString(),
                AdType = accountState.AdType
            };
            Log = IoC.Get<ILogService>();
        }

        /// <summary>
        /// 判断是否接口返回失败信息中包含索引
        /// </summary>
        /// <param name="isBizFailure"></param>
        /// <param name="failures"></param>
        /// <returns></returns>
        public bool FailuresHasNoIndex(bool isBizFailure, List<ResponseFailure> failures)
        {
            if (isBizFailure && Convert.ToInt32(failures[0].code) < 30)
            {
                return true;
            }

            if (failures[0].position == null || failures[0].position.Split('[', ']').Length < 3)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// 通用检验上传成功与否出口
        /// </summary>
        /// <typeparam name="T1"></typeparam>
        /// <typeparam name="T2"></typeparam>
        /// <param name="optName"></param>
        /// <param name="materials"></param>
        /// <param name="response"></param>
        /// <param name="args"></param>
        /// <returns></returns>
        public bool CheckUploadIsFailed<T1, T2>(string optName, ref List<T1> materials, Response<T2> response,out UploadCompleteEventArgs args) where T1 : class, IMaterialEntity
        {
            args = new UploadCompleteEventArgs();
            if (response.IsSystemFailure)
            {
                Log.Error(optName + "失败:" + response.desc);
                args = GetUploadFailedArgs(materials, "网络或系统错误", response.status, response.desc);
                BaseOnCompleted?.Invoke(this, args);
                return true;
            }

            // Business codes up to 30 count as batch-wide, using the first failure's code and
            // message.
            if (response.IsBizFailure && Convert.ToInt32(response.failures[0].code) <= 30)
            {
                Log.Error(optName + "失败:" + RENNOTIA.Common.MyJson.SerializeObject(response.failures));
                args = GetUploadFailedArgs(materials, "校验不通过", response.failures[0].code,
                    response.failures[0].message);
                BaseOnCompleted?.Invoke(this, args);
                return true;
            }

            if (response.failures != null && response.failures.Count > 0)
            {
                Log.Error(optName + "失败:" + RENNOTIA.Common.MyJson.SerializeObject(response.failures));
                if (FailuresHasNoIndex(response.IsBizFailure, response.failures))
                {
                    args = GetUploadFailedArgs(materials, "校验不通过", response.failures[0].code,
                        response.failures[0].message);
                    BaseOnCompleted?.Invoke(this, args);
                    return true;
                }
                args = GetUploadFailedArgs(ref materials, response.failures);
            }
            return false;
        }

        /// <summary>
        /// 重载，返回硬性错误并转换为回调参数
        /// </summary>
        /// <param name="materials"></param>
        /// <param name="result"></param>
        /// <param name="code"></param>
        /// <param name="reason"></param>
        /// <returns></returns>
        public UploadCompleteEventArgs GetUploadFailedArgs<T>(List<T> materials, string result,int code, string reason) where T : class, IMaterialEntity
        {
            UploadCompleteEventArgs args = new UploadCompleteEventArgs();
            for (int i = 0; i < materials.Count; i++)
            {
                args.Failedlist.Add(new MUploadFailedResult()
                {
                    itemName = materials[i].Name,
                    itemUUID = materials[i].UUID.ToString(),
                    itemResult = result,
                    itemReason = reason,
                    cpcType = TypeName,
                    itemCode = code
                });
            }
            args.CpcType = TypeName;
            args.FailedCount = materials.Count;
            args.SuccessCount = 0;
            args.TotalCount = args.FailedCount + args.SuccessCount;
            return args;
        }
        /// <summary>
        /// 重载  返回错误并转换为回调参数
        /// </summary>
        /// <param name="materials"></param>
        /// <param name="failures"></param>
        /// <returns></returns>
        public UploadCompleteEventArgs GetUploadFailedArgs<T>(ref List<T> materials, List<ResponseFailure> failures) where T : class, IMaterialEntity
        {
            UploadCompleteEventArgs args = new UploadCompleteEventArgs();
            for (int i = 0; i < failures.Count; i++)
            {
                int index = Convert.ToInt32(failures[i].position.Split('[')[1].Split(']')[0]);

                if (materials[index] != null)
                {
                    string reason = failures[i].message;
                    // A {0} placeholder in the message is filled with the item's index.
                    reason = reason.Replace("{0}", index.ToString());
                    args.Failedlist.Add(new MUploadFailedResult()
                    {
                        itemName = materials[index].Name,
                        itemUUID = materials[index].UUID.ToString(),
                        itemResult = "校验不通过",
                        itemReason = reason,
                        cpcType = TypeName,
                        itemCode = failures[i].code
                    });
                    materials[index] = null;
                }
            }
            return args;
        }

        /// <summary>
        /// 通用上传图片方法，不做异常处理,内部抛出异常
        /// </summary>
        /// <param name="imgDic"></param>
        /// <returns>图片Url被压缩后的图片</returns>
        public Dictionary<string, UploadCdnResponseType> UploadImages(Dictionary<string, byte[]> imgDic, DeviceType? deviceType = null)
        {
            var uploadImgs = imgDic.Values.ToList();
            Log.Info("上传图片：开始上传");
            IUploadAPI uploadAPI = IoC.Get<IUploadAPI>();
            var uploadImgRequest = new UploadCdnRequestType
            {
                picbytes = uploadImgs,
                materialType = (int)this.MaterialType,
                deviceType = deviceType is null ? null : (int?)deviceType
            };//设置图片上传参数
            //调用接口
            var response = uploadAPI.UploadCdn(AuthHeader, uploadImgRequest);
            Log.Info("上传图片：完成上传");
            //接口错误状况处理
            if (response.IsSystemFailure)
            {
                return null;
            }

            if (response.IsBizFailure && Convert.ToInt32(response.failures[0].code) <= 30)
            {
                return null;
            }

            List<UploadCdnResponseType> retImgs = response.data;//得到上传图片后的url信息
            string[] urls = imgDic.Keys.ToArray();
            Dictionary<string, UploadCdnResponseType> retDic = new Dictionary<string, UploadCdnResponseType>();
            for (int i = 0; i < retImgs.Count; i++)
            {
                retDic.Add(urls[i], retImgs[i]);
            }
            return retDic;
        }
    }
}
