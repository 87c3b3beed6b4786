/*
 * Deletes the server-side shadow copies of mobile crown list components and then cleans up the
 * matching local rows. The constructor resolves the style API through IoC and relays the base
 * completion event to OnCompleted. Add and Update are empty, so Delete is the only working path: a
 * server delete, sorting by CheckUploadIsFailed, local shadow deletion, and a tag reset on the
 * rows left behind. The outcome goes out as a single OnCompleted event, or as OnRunTimeFailed for
 * non-network exceptions.
 */
using Caliburn.Micro;
using RENNOTIA.API.Melrorix.Interfaces;
using RENNOTIA.API.Melrorix.Request;
using RENNOTIA.Bll;
using RENNOTIA.Bll.Interfaces;
using RENNOTIA.Bll.ModelService;
using RENNOTIA.Model;
using RENNOTIA.Model.Entity;
using RENNOTIA.Model.MelrorixEnum;
using Melrorix.Core;
using Melrorix.Framework;
using System;
using System.Net;
using System.Collections.Generic;
using System.Linq;

namespace Melrorix.StartUp.Core.Transfer.Upload
{
    public class ListComponentShadowUploader : BaseUploader, IUploader
    {
        /// <summary>
        /// Shadows to delete. CheckUploadIsFailed gets this list by ref, and only its non-null
        /// entries afterwards are treated as deleted.
        /// </summary>
        public List<CrownList> _shadows;
        IMaterialStyleAPI _materialStyleAPI;
        public event EventHandler<UploadCompleteEventArgs> OnCompleted;
        public event EventHandler<RuntimeFailedEventArgs> OnRunTimeFailed;

        public ListComponentShadowUploader(MAccountState accountState, List<CrownList> shadows, bool isFirst) : base(accountState)
        {
            this._shadows = shadows;
            this._materialStyleAPI = IoC.Get<IMaterialStyleAPI>();
            this.MaterialType = MaterialType.移动皇冠列表组件;
            // Relays completion raised by the base class to this class's subscribers, when any
            // exist.
            this.BaseOnCompleted += (object sender, UploadCompleteEventArgs e) =>
            {
                if (OnCompleted != null)
                {
                    OnCompleted(sender, e);
                }
            };
        }

        /// <summary>
        /// 影子不用传添加
        /// </summary>
        public void Add()
        {
        }
        /// <summary>
        /// 影子不用传更新
        /// </summary>
        public void Update()
        {
        }

        public void Delete()
        {
            // Shadows are identified to the server by Id. The local cleanup below uses the same
            // ids.
            var uuids = this._shadows.Select(r => r.Id).ToList();
            var eventArgs = new UploadCompleteEventArgs();
            var opType = "删除影子" + this.TypeName;

            try
            {
                Log.Info("删除影子移动皇冠列表：开始删除");
                var response = this._materialStyleAPI.DeleteShadowMaterialStyle(this.AuthHeader, uuids.ToArray());
                Log.Info("删除影子移动皇冠列表：完成删除");
                // A failed check ends Delete here, and no OnCompleted is raised from this method.
                if (this.CheckUploadIsFailed(opType, ref _shadows, response, out eventArgs))
                {
                    return;
                }

                // Counts come from the non-null survivors. For example, 4 sent with 1 failed and 3
                // left gives SuccessCount 3 and TotalCount 4.
                uuids = _shadows.FindAll(r => r != null).ToList().Select(m => m.Id).ToList();

                eventArgs.CpcType = Materials.ListComponentChName;
                eventArgs.FailedCount = eventArgs.Failedlist.Count;
                eventArgs.SuccessCount = uuids.Count;
                eventArgs.DeleteCount = uuids.Count;
                eventArgs.TotalCount = eventArgs.FailedCount + eventArgs.SuccessCount;
                // This step runs even when no ids remain, unlike the common-key variant, which
                // guards it with Any().
                IoC.Get<ICrownListMobileBusiness>().DeleteShadowsByIds(this.DbKey, uuids);
                // Read after the shadow deletion, so only rows that still exist under these ids
                // come back for tag correction.
                var shadownLists = ((IMaterialBusiness)IoC.Get<ICrownListMobileBusiness>()).GetListByIds(this.DbKey, uuids.ToArray()).Cast<CrownList>();
                //从原本表中取出要备份的Tag和全局状态给替换掉
                if (shadownLists.Any())
                {
                    foreach (var s in shadownLists)
                    {
                        //至于影子里其他字段影响，因为要忽略影子，所以无需考虑
                        if (s.Tag == OnlineType.LOCAL_EDITED && CrownListValue.ValidateTag(s) == OnlineType.NONE)
                        {
                            s.Tag = OnlineType.NONE;
                        }
                    }

                    // The fetched rows are saved back in one call, whether or not their tag
                    // changed.
                    IoC.Get<ICrownListMobileBusiness>().UpdateList(this.DbKey, shadownLists, null);
                }

                this.OnCompleted(this, eventArgs);
            }
            catch (WebException ex)
            {
                Log.Error(opType + "失败[WebException]:" + ex.ToString());
                // On a network error, every shadow in the batch is reported as failed with code -1
                // through the normal completion event.
                eventArgs = this.GetUploadFailedArgs(this._shadows, "校验不通过", -1, "网络异常:" + ex.Message);
                this.OnCompleted(this, eventArgs);
            }
            catch (Exception ex)
            {
                Log.Error(opType + "异常[Exception]", ex);
                // Other exceptions go to OnRunTimeFailed, and OnCompleted is not raised.
                OnRunTimeFailed(this, new RuntimeFailedEventArgs { CpcType = this.TypeName, ErrMessage = ex.Message.ToString() });
            }
        }

        private static object updatedatalock = new object();
    }
}
