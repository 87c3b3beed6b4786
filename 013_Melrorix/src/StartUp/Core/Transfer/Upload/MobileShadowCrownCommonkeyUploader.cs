/*
 * Deletes mobile shadow crown common-key records on the server and mirrors the result in the local
 * store. Only Delete does any work; Add and Update are empty. Delete sends the ids of the shadows
 * given to the constructor, turns the reported failure positions into a list of deleted ids, and
 * removes those shadows locally. It then clears Online tags on matching records that ValidateTag
 * resolves to None. The outcome goes to OnCompleted, and exceptions go to OnRunTimeFailed.
 */
namespace Melrorix.StartUp.Core.Transfer.Upload
{
    using Caliburn.Micro;
    using RENNOTIA.Bll.Interfaces;
    using RENNOTIA.Model;
    using RENNOTIA.Model.Entity;
    using RENNOTIA.Model.MelrorixEnum;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using RENNOTIA.API.Melrorix.Interfaces;
    using RENNOTIA.API.Melrorix.Request.CrownCommonKey;
    using RENNOTIA.Bll.ModelService;
    using RENNOTIA.Common;

    public class MobileShadowCrownCommonkeyUploader : BaseUploader, IUploader
    {
        /// <summary>
        /// Both events are raised directly without a null check, so handlers must be attached
        /// before Delete is called.
        /// </summary>
        public event EventHandler<UploadCompleteEventArgs> OnCompleted;
        public event EventHandler<RuntimeFailedEventArgs> OnRunTimeFailed;
        /// <summary>
        /// Shadow records to delete. Delete reads only their Id values, in list order, and that is
        /// the order the server's failure positions index into.
        /// </summary>
        public List<CrownCommonKey> _shadows;
        private ICrownCommonKeyAPI _commonkeysService;

        public MobileShadowCrownCommonkeyUploader(MAccountState accountState, List<CrownCommonKey> shadows, bool isFirst) : base(accountState)
        {
            _shadows = shadows;
            _commonkeysService = IoC.Get<ICrownCommonKeyAPI>();
        }

        public void Add()
        {

        }

        public void Update()
        {

        }

        public void Delete()
        {
            var args = new UploadCompleteEventArgs();
            var ids = _shadows.Select(r => r.Id).ToList();
            try
            {
                Log.Info("删除影子移动皇冠通用词：开始删除");
                var response = _commonkeysService.DeleteShadowIdea(AuthHeader, ids.ToArray(), DeviceType.Mobile);
                Log.Info("删除影子移动皇冠通用词：完成删除");
                // A system-level failure counts every id as failed and returns before any local
                // record is touched.
                if (response.IsSystemFailure)
                {
                    Log.Error("删除影子移动皇冠通用词:" + response.desc);
                    args.CpcType = "移动皇冠通用词";
                    args.FailedCount = ids.Count;
                    args.TotalCount = args.FailedCount;
                    OnCompleted(this, args);
                    return;
                }
                if (response.failures != null && response.failures.Count > 0)
                {
                    Log.Error("删除影子移动皇冠通用词失败:" + MyJson.SerializeObject(response.failures));
                    for (var i = 0; i < response.failures.Count; i++)
                    {
                        // Takes the text between the first '[' and the next ']' as an index into
                        // ids, so a position such as "ids[2]" marks the third id. A repeated index
                        // leaves the -1 in place.
                        var pos = Convert.ToInt32(response.failures[i].position.Split('[')[1].Split(']')[0]);
                        if (ids[pos] != -1)
                        {
                            ids[pos] = -1;
                        }
                    }
                }
                // -1 marks a failed entry, and the filter keeps only values above -1, so real ids
                // must be non-negative. Example: ids 10, 20, 30 with one failure at index 1 leave
                // 10 and 30, giving FailedCount 1, SuccessCount 2 and TotalCount 3.
                ids = ids.FindAll(r => r > -1).ToList();
                args.CpcType = "移动皇冠通用词";
                args.FailedCount = response.failures == null ? 0 : response.failures.Count;
                args.SuccessCount = ids.Count;
                args.DeleteCount = ids.Count;
                args.TotalCount = args.FailedCount + args.SuccessCount;
                var mobileBusiness = IoC.Get<ICrownCommonKeyMobileBusiness>();
                
                mobileBusiness.DeleteShadowsByIds(DbKey, ids);

                //之前打标的开始投放，
                var shadowsLeft = mobileBusiness.GetListByIds(DbKey, ids.ToArray()).Cast<CrownCommonKey>();
                // Records matching the deleted ids are loaded, and an Online tag that ValidateTag
                // now resolves to None is cleared. The whole loaded list is then written back in
                // one call.
                if (shadowsLeft.Any())
                {
                    foreach (var ck in shadowsLeft)
                    {
                        if (ck.Tag == OnlineType.Online && CrownCommonKeyValue.ValidateTag(ck) == OnlineType.None)
                        {
                            ck.Tag = OnlineType.None;
                        }
                    }
                    IoC.Get<ICrownCommonKeyMobileBusiness>().UpdateList(DbKey, shadowsLeft);
                }

                OnCompleted(this, args);
            }
            catch (Exception ex)
            {
                Log.Error("删除影子移动皇冠通用词异常", ex);
                OnRunTimeFailed(this, new RuntimeFailedEventArgs
                {
                    CpcType = "影子移动皇冠通用词",
                    ErrMessage = ex.Message.ToString()
                });
            }
        }

        private static object updatedatalock = new object();
    }
}
