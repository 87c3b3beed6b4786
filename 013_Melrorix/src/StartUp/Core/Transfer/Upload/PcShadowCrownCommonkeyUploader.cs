/*
 * Deletes shadow crown common-key rows on the server by Id through ICrownCommonKeyAPI. It then
 * deletes the matching local shadows for the Ids the server accepted. After that it re-tags the
 * main records with those Ids: Add becomes NoChange wherever CrownCommonKeyValue.ValidateTag
 * reports NoChange. Failed positions are marked with -1 in the Id list and removed before any
 * local change is made. The counts are reported through OnCompleted; any exception goes through
 * OnRunTimeFailed.
 */
using RENNOTIA.API.Melrorix.Interfaces;
using RENNOTIA.API.Melrorix.Request.CrownCommonKey;
using RENNOTIA.Bll.ModelService;
using RENNOTIA.Common;
using RENNOTIA.Model;
using Melrorix.Framework;
using RENNOTIA.Model.Entity;
using RENNOTIA.Model.MelrorixEnum;
using Caliburn.Micro;
using Melrorix.Core;
using System;
using System.Collections.Generic;
using System.Linq;
using RENNOTIA.Bll.Interfaces;

namespace Melrorix.StartUp.Core.Transfer.Upload
{
    /// <summary>
    /// Only Delete is implemented. Add and Update are empty and raise no events.
    /// </summary>
    public class PcShadowCrownCommonkeyUploader : BaseUploader, IUploader
    {
        /// <summary>
        /// The shadow common keys to delete. Only their Id values are sent and used.
        /// </summary>
        public List<CrownCommonKey> _shadowCommonkeys;

        private ICrownCommonKeyAPI _commonkeysAPI;

        private static object updatedatalock = new object();

        public event EventHandler<UploadCompleteEventArgs> OnCompleted;

        public event EventHandler<RuntimeFailedEventArgs> OnRunTimeFailed;

        public PcShadowCrownCommonkeyUploader(MAccountState accountState, List<CrownCommonKey> shadowCommonkeys, bool isFirst)
            : base(accountState)
        {
            _shadowCommonkeys = shadowCommonkeys;
            _commonkeysAPI = IoC.Get<ICrownCommonKeyAPI>();
        }

        public void Add() { }

        public void Update() { }
        
        /// <summary>
        /// 删除
        /// </summary>
        public void Delete()
        {
            UploadCompleteEventArgs RetArgs = new UploadCompleteEventArgs();
            // A mutable copy of the Ids in request order, so response positions can be used
            // directly as indexes into it.
            List<long> Ids = _shadowCommonkeys.Select(r => r.Id).ToList();            
            try
            {                
                Log.Info("删除影子计算机皇冠通用词：开始删除");
                // A single request removes every shadow Id. The response reports failures by
                // position in this array.
                var ResHeader = _commonkeysAPI.DeleteShadowIdea(AuthHeader, Ids.ToArray(), DeviceType.FFT_PC);
                Log.Info("删除影子计算机皇冠通用词：完成删除");
                // A system failure counts every Id as failed without adding Failedlist entries,
                // and no local data is touched.
                if (ResHeader.IsSystemFailure)
                {
                    Log.Error("删除影子计算机皇冠通用词:" + ResHeader.desc);
                    RetArgs.CpcType = "计算机皇冠通用词";
                    RetArgs.FailedCount = Ids.Count;
                    RetArgs.TotalCount = RetArgs.FailedCount;
                    OnCompleted(this, RetArgs);
                    return;
                }

                // 处理失败的
                if (ResHeader.failures != null && ResHeader.failures.Count > 0)
                {
                    Log.Error("删除影子计算机皇冠通用词失败:" + MyJson.SerializeObject(ResHeader.failures));
                    for (int i = 0; i < ResHeader.failures.Count; i++)
                    {
                        // The index is the text between the first '[' and the next ']'; for
                        // example "ids[0]" gives j = 0.
                        int j = Convert.ToInt32(ResHeader.failures[i].position.Split(new char[] { '[' })[1].Split(new char[] { ']' })[0]);
                        if (Ids[j] != -1)
                        {
                            // -1 marks the position as failed. The FindAll that follows keeps only
                            // values above -1, so it relies on real Ids being non-negative.
                            Ids[j] = -1;
                        }
                    }
                }

                // 只留下成功的
                Ids = Ids.FindAll(r => r > -1).ToList();

                RetArgs.CpcType = "计算机皇冠通用词";
                // Counts failure entries as reported. Example: 5 Ids with failures at [1] and [4]
                // leaves 3 Ids, FailedCount 2 and TotalCount 5.
                RetArgs.FailedCount = ResHeader.failures == null ? 0 : ResHeader.failures.Count;
                RetArgs.SuccessCount = Ids.Count;
                RetArgs.DeleteCount = Ids.Count;
                RetArgs.TotalCount = RetArgs.FailedCount + RetArgs.SuccessCount;

                // 删除成功的
                IoC.Get<ICrownCommonKeyPcBusiness>().DeleteShadowsByIds(DbKey, Ids);

                // 删除后如果有同系列的需要改变tag
                var datas = IoC.Get<ICrownCommonKeyPcBusiness>().GetListByIds(DbKey, Ids.ToArray()).Cast<CrownCommonKey>();
                // The reload uses the Ids of the deleted shadows, so only main records paired with
                // a removed shadow are checked.
                if (datas.Any())
                {
                    foreach (var item in datas)
                    {
                        if (item.Tag == OnlineType.Add)
                        {
                            // An item tagged Add is reset to NoChange only when ValidateTag
                            // returns NoChange. Any other result leaves the Add tag in place.
                            var sameSeriesValues = CrownCommonKeyValue.ValidateTag(item);
                            if (sameSeriesValues == OnlineType.NoChange)
                            {
                                item.Tag = OnlineType.NoChange;
                            }
                        }
                    }

                    // Writes back all reloaded records in one call, whether or not their Tag
                    // changed.
                    IoC.Get<ICrownCommonKeyPcBusiness>().UpdateList(DbKey, datas, null, true);
                }

                OnCompleted(this, RetArgs);
            }
            catch (Exception ex)
            {
                // The runtime failure uses the shadow category label, unlike the category set on
                // the completion arguments.
                Log.Error("删除影子计算机皇冠通用词异常", ex);
                OnRunTimeFailed(this, new RuntimeFailedEventArgs
                {
                    CpcType = "影子计算机皇冠通用词",
                    ErrMessage = ex.Message.ToString()
                });
            }
        }

    }
}
