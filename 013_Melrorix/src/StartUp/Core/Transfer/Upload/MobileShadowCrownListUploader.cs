/*
 * Deletes mobile shadow crown lists on the remote API and reconciles local data; Add and Update do
 * nothing. Delete sends the lists' Ids, marks ids at failed positions with -1, and deletes local
 * shadows for the rest. It then reloads those lists, resets a DEL tag to SYNC where
 * CrownListValue.ValidateTag returns SYNC, and saves them. Results go through OnCompleted, and any
 * exception raises OnRunTimeFailed.
 */
using Caliburn.Micro;
using RENNOTIA.API.Melrorix.Interfaces;
using RENNOTIA.API.Melrorix.Request.CrownCommonKey;
using RENNOTIA.API.Melrorix.Request.CrownList;
using RENNOTIA.Bll.Interfaces;
using RENNOTIA.Bll.ModelService;
using RENNOTIA.Common;
using RENNOTIA.Model;
using RENNOTIA.Model.Entity;
using RENNOTIA.Model.MelrorixEnum;
using Melrorix.Core;
using Melrorix.Framework;
using Melrorix.StartUp.Core.Transfer.Upload;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using MelrorixEnum = RENNOTIA.Model.MelrorixEnum;


namespace Melrorix.StartUp.Core.Transfer.Upload
{
    public class MobileShadowCrownListUploader : BaseUploader, IUploader
    {
        private static object updatedatalock = new object();
        /// <summary>
        /// 要上传的列表
        /// </summary>
        public List<CrownList> _shadows;
        /// <summary>
        /// 接口调用
        /// </summary>
        private ICrownListAPI _commonListsAPI;
        /// <summary>
        /// 更新完成事件
        /// </summary>
        public event EventHandler<UploadCompleteEventArgs> OnCompleted;
        /// <summary>
        /// 运行时失败
        /// </summary>
        public event EventHandler<RuntimeFailedEventArgs> OnRunTimeFailed;
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="accountState">账户状态</param>
        /// <param name="shadows">要上传的影子列表</param>
        /// <param name="isFirst">是否是初始化上传时</param>
        public MobileShadowCrownListUploader(MAccountState accountState, List<CrownList> shadows, bool isFirst) : base(accountState)
        {
            _shadows = shadows;
            _commonListsAPI = IoC.Get<ICrownListAPI>();
        }

        //添加影子
        public void Add()
        {
            //do nothing
        }
        //更新影子
        public void Update()
        {
            //do nothing
        }
        //删除影子
        public void Delete()
        {
            // The id order matches _shadows, so a failure position indexes into ids.
            List<long> ids = _shadows.Select(r => r.Id).ToList();

            UploadCompleteEventArgs args = new UploadCompleteEventArgs();
            try
            {
                Log.Info($"删除影子移动皇冠列表：开始删除");
                var ResHeader = this._commonListsAPI.DeleteShadowCrownList(AuthHeader, ids.ToArray(), MelrorixEnum.DeviceType.Mobile);
                Log.Info($"删除影子移动皇冠列表：完成删除");
                if (ResHeader.IsSystemFailure)
                {
                    Log.Error("删除影子移动皇冠列表:" + ResHeader.desc);
                    args.CpcType = "移动皇冠列表";
                    // A system failure counts every id as failed but adds no Failedlist entries
                    // and leaves SuccessCount unset.
                    args.FailedCount = ids.Count;
                    args.TotalCount = args.FailedCount;
                    OnCompleted(this, args);
                    return;
                }
                if (ResHeader.failures != null && ResHeader.failures.Count > 0)
                {
                    Log.Error("删除影子移动皇冠列表失败:" + MyJson.SerializeObject(ResHeader.failures));
                    for (int j = 0; j < ResHeader.failures.Count; j++)
                    {
                        int errorindex = Convert.ToInt32(ResHeader.failures[j].position.Split('[')[1].Split(']')[0]);
                        // -1 marks a failed id; the filter r > -1 below then drops it, and the
                        // check avoids re-marking a repeated position.
                        if (ids[errorindex]!=-1)
                        {
                            ids[errorindex] = -1;
                        }
                    }
                }
                ids = ids.FindAll(r => r > -1).ToList();
                args.CpcType = "移动皇冠列表";
                // FailedCount is the raw number of failure entries, not distinct positions. For
                // example, 5 ids with two failures at [1] give FailedCount 2, SuccessCount 4 and
                // TotalCount 6.
                args.FailedCount = ResHeader.failures == null ? 0 : ResHeader.failures.Count;
                args.SuccessCount = ids.Count;
                args.DeleteCount = ids.Count;
                args.TotalCount = args.FailedCount + args.SuccessCount;
                //要删除
                IoC.Get<ICrownListMobileBusiness>().DeleteShadowsByIds(DbKey,ids);

                // Reloads the lists whose shadows were just deleted so their tags can be checked.
                var list=IoC.Get<ICrownListMobileBusiness>().GetListByIds(DbKey, ids.ToArray()).Cast<CrownList>();
                if (list.Any())
                {
                    foreach (var item in list)
                    {
                        // Only lists tagged DEL are re-validated, and they are set to SYNC only
                        // when ValidateTag returns SYNC.
                        if (item.Tag == MelrorixEnum.OnlineType.DEL)
                        {
                            if (CrownListValue.ValidateTag(item) == MelrorixEnum.OnlineType.SYNC)
                            {
                                item.Tag = MelrorixEnum.OnlineType.SYNC;
                            }
                        }
                    }
                    // Saves the whole reloaded set, including lists whose tag did not change.
                    IoC.Get<ICrownListMobileBusiness>().UpdateList(DbKey, list, null, true);
                }

                OnCompleted(this, args);

            }
            catch (Exception ex)
            {
                Log.Error("删除影子移动皇冠列表异常", ex);
                this.OnRunTimeFailed(this, new RuntimeFailedEventArgs { CpcType = "影子移动皇冠列表", ErrMessage = ex.Message.ToString() });
            }
        }
    }
}
