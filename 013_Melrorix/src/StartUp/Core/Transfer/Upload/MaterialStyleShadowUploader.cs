/*
 * Deletes a batch of material-style shadows on the remote service, then brings the local store
 * into line with the result. Delete sends all shadow ids in one request and lets the base class's
 * CheckUploadIsFailed sort out failures. If the batch is not rejected as a whole, it deletes the
 * surviving shadows locally and re-checks the online tag of the matching material styles. It
 * reports through OnCompleted for results and network errors, and through OnRunTimeFailed for any
 * other exception. Add and Update have empty bodies.
 */
namespace Melrorix.StartUp.Core.Transfer.Upload
{
    using Caliburn.Micro;
    using log4net;
    using Melrorix.Core;
    using Melrorix.Framework;
    using RENNOTIA.API.Melrorix.Interfaces;
    using RENNOTIA.API.Melrorix.Request;
    using RENNOTIA.Bll.ModelService;
    using RENNOTIA.Bll.Interfaces;
    using RENNOTIA.Common;
    using RENNOTIA.Model;
    using RENNOTIA.Model.Entity;
    using RENNOTIA.Model.MelrorixEnum;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Net;

    public class MaterialStyleShadowUploader : BaseUploader, IUploader
    {
        /// <summary>
        /// Passed by ref to CheckUploadIsFailed, so the check may replace it. Null entries are left
        /// out when counting successes and choosing which shadows to delete locally.
        /// </summary>
        public List<MaterialStyleEntity> _shadows;
        protected IMaterialStyleBusiness MaterialStyleBusiness;
        private IMaterialStyleAPI _materialStyleAPI;

        public event EventHandler<UploadCompleteEventArgs> OnCompleted;

        public event EventHandler<RuntimeFailedEventArgs> OnRunTimeFailed;

        public MaterialStyleShadowUploader(MAccountState accountState, List<MaterialStyleEntity> shadows, bool isFirst)
            : base(accountState)
        {
            this._shadows = shadows;
            this._materialStyleAPI = IoC.Get<IMaterialStyleAPI>();
            // Results raised by the base class through BaseOnCompleted reach this class's
            // subscribers too.
            this.BaseOnCompleted += (sender, e) =>
                OnCompleted?.Invoke(sender, e);
        }

        public void Add() { }

        public void Update() { }
        public void Delete()
        {
            // Ids are taken from the full batch before the call, so the request covers every
            // shadow, including any the check later rejects.
            var materialStyleIds = _shadows.Select(r => r.Id).ToList();
            string dealType = "删除" + TypeName + "影子";
            UploadCompleteEventArgs failedArgs;
            try
            {
                Log.Info(dealType + "：开始删除");
                var response = _materialStyleAPI.DeleteShadowMaterialStyle(AuthHeader, materialStyleIds.ToArray());
                Log.Info(dealType + "：完成删除");
                // A true result means the whole batch failed and failedArgs is already complete.
                // Nothing is deleted locally in that case.
                if (CheckUploadIsFailed(dealType, ref _shadows, response, out failedArgs))
                {
                    return;
                }

                // Recomputed from the non-null entries left after the check. Only these count as
                // succeeded and only these are deleted locally.
                materialStyleIds = _shadows.FindAll(r => r != null).Select(m => m.Id).ToList();
                failedArgs.CpcType = TypeName;
                failedArgs.FailedCount = failedArgs.Failedlist.Count;
                failedArgs.SuccessCount = materialStyleIds.Count;
                failedArgs.DeleteCount = materialStyleIds.Count;
                // Example: 5 shadows with 2 failed entries gives FailedCount 2, SuccessCount 3 and
                // TotalCount 5.
                failedArgs.TotalCount = failedArgs.FailedCount + failedArgs.SuccessCount;


                if (materialStyleIds.Any())
                {
                    // The same ids are used to reload the material styles whose shadows were just
                    // removed, so their tags can be re-validated.
                    MaterialStyleBusiness.DeleteShadowsByIds(DbKey, materialStyleIds);
                    var pm_MaterialStyle = MaterialStyleBusiness.GetListByIds(DbKey, materialStyleIds.ToArray()).Cast<MaterialStyleEntity>();
                    if (pm_MaterialStyle.Any()) {
                        foreach (var _p_materialStyle in pm_MaterialStyle) {
                            // Only styles tagged 调控中 are re-validated, and the tag changes only
                            // when ValidateTag returns 已下线. All other tags stay as they are.
                            if (_p_materialStyle.Tag == OnlineType.调控中)
                            {
                                var tag = MaterialStyleValue.ValidateTag(_p_materialStyle);
                                if (tag == OnlineType.已下线)
                                {
                                    _p_materialStyle.Tag = OnlineType.已下线;
                                }
                            }
                        }
                        // The selector limits the write to the Tag column. Every reloaded style is
                        // passed, including those whose tag did not change.
                        MaterialStyleBusiness.UpdateList(DbKey, pm_MaterialStyle, m=> new { Tag = m.Tag });
                    }
                }

                this.OnCompleted(this, failedArgs);
            }
            catch (WebException ex)
            {
                Log.Error(dealType + "失败[WebException]:" + ex.ToString());
                // A network error marks every shadow in the batch as failed with code -1, and the
                // result is still reported through OnCompleted.
                failedArgs = GetUploadFailedArgs(_shadows, "校验不通过", -1, "网络异常:" + ex.Message);
                this.OnCompleted(this, failedArgs);
            }
            catch (Exception ex)
            {
                Log.Error(dealType + "异常[Exception]", ex);
                // Any other exception goes to OnRunTimeFailed instead, and no OnCompleted result
                // is raised.
                this.OnRunTimeFailed(this, new RuntimeFailedEventArgs { CpcType = TypeName, ErrMessage = ex.Message.ToString() });
            }
        }
        private static object updatedatalock = new object();
    }

}
