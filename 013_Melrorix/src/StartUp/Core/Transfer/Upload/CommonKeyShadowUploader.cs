/*
 * Deletes the server-side shadow copies of mobile crown common-key materials, then brings the
 * local database in line with the result. The constructor takes the style API from the IoC
 * container and relays the base class's completion event to OnCompleted. Add and Update do
 * nothing, so Delete does all the work. Delete calls the server, lets CheckUploadIsFailed sort the
 * batch, removes local shadow rows for the ids that remain, and resets the local-edited tag on
 * matching rows that no longer validate as edited. It reports through OnCompleted, or through
 * OnRunTimeFailed for exceptions other than network ones.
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
using Melrorix.Framework;
using System;
using System.Net;
using System.Collections.Generic;
using System.Linq;

namespace Melrorix.StartUp.Core.Transfer.Upload
{
    public class CommonKeyShadowUploader : BaseUploader, IUploader
    {
        /// <summary>
        /// Batch to delete. It is passed by ref to CheckUploadIsFailed, so later steps use whatever
        /// it holds after that call and skip null entries.
        /// </summary>
        public List<CrownCommonKey> _shadows;
        IMaterialStyleAPI _materialStyleAPI;
        public event EventHandler<UploadCompleteEventArgs> OnCompleted;
        public event EventHandler<RuntimeFailedEventArgs> OnRunTimeFailed;

        public CommonKeyShadowUploader(MAccountState accountState, List<CrownCommonKey> shadows, bool isFirst) : base(accountState)
        {
            this._shadows = shadows;
            this._materialStyleAPI = IoC.Get<IMaterialStyleAPI>();
            this.MaterialType = MaterialType.移动皇冠通用词;
            // Completion raised inside the base class is passed on to this class's subscribers,
            // and nothing happens when there are none.
            this.BaseOnCompleted += (object sender, UploadCompleteEventArgs e) =>
            {
                if (OnCompleted != null)
                {
                    OnCompleted(sender, e);
                }
            };
        }

        /// <summary>
        /// Shadows are never added from this class, so there is no server call here.
        /// </summary>
        public void Add()
        {
        }

        public void Update()
        {
        }

        public void Delete()
        {
            var eventArgs = new UploadCompleteEventArgs();
            // The server is addressed by each shadow's Id, not by its local UUID.
            var uuids = this._shadows.Select(r => r.Id).ToList();
            var opType = "删除影子" + this.TypeName;

            try
            {
                Log.Info("删除影子移动皇冠通用词：开始删除");
                var response = this._materialStyleAPI.DeleteShadowMaterialStyle(this.AuthHeader, uuids.ToArray());
                Log.Info("删除影子移动皇冠通用词：完成删除");

                // When the check reports failure, Delete returns at once without raising
                // OnCompleted itself.
                if (this.CheckUploadIsFailed(opType, ref _shadows, response, out eventArgs))
                {
                    return;
                }

                // Only entries still non-null after the check count as succeeded. For example, 5
                // sent with 2 in Failedlist and 3 non-null left gives SuccessCount 3, DeleteCount
                // 3 and TotalCount 5.
                uuids = _shadows.FindAll(r => r != null).ToList().Select(m => m.Id).ToList();

                eventArgs.CpcType = Materials.CommonKeyChName;
                eventArgs.FailedCount = eventArgs.Failedlist.Count;
                eventArgs.SuccessCount = uuids.Count;
                eventArgs.DeleteCount = uuids.Count;
                eventArgs.TotalCount = eventArgs.FailedCount + eventArgs.SuccessCount;

                if (uuids.Any())
                {
                    // Shadow rows are deleted first, so the fetch by the same ids returns only the
                    // rows still stored, and their tags are corrected below.
                    IoC.Get<ICrownCommonKeyMobileBusiness>().DeleteShadowsByIds(this.DbKey, uuids);
                    var shadownLists = ((IMaterialBusiness)IoC.Get<ICrownCommonKeyMobileBusiness>()).GetListByIds(this.DbKey, uuids.ToArray()).Cast<CrownCommonKey>();
                    //从原本表中取出要备份的Tag和全局状态给替换掉
                    if (shadownLists.Any())
                    {
                        foreach (var s in shadownLists)
                        {

                            //至于影子里其他字段影响，因为要忽略影子，所以无需考虑
                            if (s.Tag == OnlineType.LOCAL_EDITED && CrownCommonKeyValue.ValidateTag(s) == OnlineType.NONE)
                            {
                                s.Tag = OnlineType.NONE;
                            }
                        }

                        // All fetched rows are written in one batch, including those whose tag did
                        // not change.
                        IoC.Get<ICrownCommonKeyMobileBusiness>().UpdateList(this.DbKey, shadownLists, null);
                    }

                }

                this.OnCompleted(this, eventArgs);
            }
            catch (WebException ex)
            {
                // A network failure marks the whole batch as failed with code -1 and the exception
                // message, and still finishes through OnCompleted.
                Log.Error(opType + "失败[WebException]:" + ex.ToString());
                eventArgs = this.GetUploadFailedArgs(this._shadows, "校验不通过", -1, "网络异常:" + ex.Message);
                this.OnCompleted(this, eventArgs);
            }
            catch (Exception ex)
            {
                Log.Error(opType + "异常[Exception]", ex);
                // Any other exception skips OnCompleted and goes to OnRunTimeFailed instead.
                OnRunTimeFailed(this, new RuntimeFailedEventArgs { CpcType = this.TypeName, ErrMessage = ex.Message.ToString() });
            }
        }

        private static object updatedatalock = new object();
    }
}
