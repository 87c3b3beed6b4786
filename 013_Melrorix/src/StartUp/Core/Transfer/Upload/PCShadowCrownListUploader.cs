/*
 * Deletes shadow crown-list rows on the server by Id, then deletes the matching local shadows for
 * the Ids that succeeded. It then reloads the main records with those Ids and resets the Tag to
 * NoChange where CrownListValue.ValidateTag reports NoChange. Failed positions in the response are
 * marked with -1 in the Id list and filtered out. The result counts go through OnCompleted, and
 * any exception goes through OnRunTimeFailed.
 */
using RENNOTIA.API.Melrorix.Interfaces;
using RENNOTIA.API.Melrorix.Request.CrownList;
using RENNOTIA.Bll.Interfaces;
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

namespace Melrorix.StartUp.Core.Transfer.Upload
{
    /// <summary>
    /// Only Delete does any work. Add and Update are empty, so calling them never raises an event.
    /// </summary>
    public class PCShadowCrownListUploader : BaseUploader, IUploader
    {
        public List<CrownList> _commonLists_OnlyDltShadows;

        /// <summary>
        /// The shadow rows to delete. Only their Id values are sent and used.
        /// </summary>
        public List<CrownList> _shadows;

        private ICrownListAPI _commonListsAPI;

        private static object updatedatalock = new object();

        public event EventHandler<UploadCompleteEventArgs> OnCompleted;

        public event EventHandler<RuntimeFailedEventArgs> OnRunTimeFailed;

        public PCShadowCrownListUploader(MAccountState accountState, List<CrownList> shadows, bool isFirst)
            : base(accountState)
        {
            _shadows = shadows;
            _commonListsAPI = IoC.Get<ICrownListAPI>();
        }

        public void Add() { }

        public void Update() { }
        
        /// <summary>
        /// 删除
        /// </summary>
        public void Delete()
        {
            // A mutable copy of the Ids. Failed positions are overwritten in place, so indexes
            // from the response still match the request order.
            var Ids = _shadows.Select(r => r.Id).ToList();
            UploadCompleteEventArgs RetArgs = new UploadCompleteEventArgs();
            try
            {
                Log.Info("删除影子计算机皇冠列表：开始删除");
                var ResHeader = _commonListsAPI.DeleteShadowCrownList(AuthHeader, Ids.ToArray(), DeviceType.FFT_PC);
                Log.Info("删除影子计算机皇冠列表：完成删除");
                // On a system failure every Id counts as failed. No Failedlist entries are added
                // and SuccessCount is left at its default.
                if (ResHeader.IsSystemFailure)
                {
                    Log.Error("删除影子计算机皇冠列表:" + ResHeader.desc);
                    RetArgs.CpcType = "计算机皇冠列表";
                    RetArgs.FailedCount = Ids.Count;
                    RetArgs.TotalCount = RetArgs.FailedCount;
                    OnCompleted(this, RetArgs);
                    return;
                }

                // 处理失败的
                if (ResHeader.failures != null && ResHeader.failures.Count > 0)
                {
                    Log.Error("删除影子计算机皇冠列表失败:" + MyJson.SerializeObject(ResHeader.failures));
                    for (int i = 0; i < ResHeader.failures.Count; i++)
                    {
                        // Extracts the index from the position string, for example "ids[2]" gives
                        // j = 2.
                        int j = Convert.ToInt32(ResHeader.failures[i].position.Split(new char[] { '[' })[1].Split(new char[] { ']' })[0]);
                        // Each position is marked only once. A repeat failure at the same index
                        // finds -1 and leaves it as it is.
                        if (Ids[j] != -1)
                        {
                            Ids[j] = -1;
                        }
                    }
                }

                // 只留下成功的
                Ids = Ids.FindAll(r => r > -1).ToList();
                RetArgs.CpcType = "计算机皇冠列表";
                // FailedCount is the number of failure entries, not the number of distinct marked
                // positions. Example: 4 Ids with a failure at [2] leaves 3 Ids, so TotalCount is
                // 4.
                RetArgs.FailedCount = ResHeader.failures == null ? 0 : ResHeader.failures.Count;
                RetArgs.SuccessCount = Ids.Count;
                RetArgs.DeleteCount = Ids.Count;
                RetArgs.TotalCount = RetArgs.FailedCount + RetArgs.SuccessCount;
                // 删除成功的
                IoC.Get<ICrownListPcBusiness>().DeleteShadowsByIds(DbKey, Ids);

                // 删除后如果有同系列的需要改变tag
                var datas = IoC.Get<ICrownListPcBusiness>().GetListByIds(DbKey, Ids.ToArray()).Cast<CrownList>();
                // Only the main records tagged Add are checked. A record is set to NoChange when
                // ValidateTag reports NoChange after its shadow is gone.
                if (datas.Any())
                {
                    foreach (var item in datas)
                    {
                        if (item.Tag == OnlineType.Add)
                        {
                            var sameSeriesValues = CrownListValue.ValidateTag(item);
                            if (sameSeriesValues == OnlineType.NoChange)
                            {
                                item.Tag = OnlineType.NoChange;
                            }
                        }
                    }

                    // Saves the re-tagged records in one call. The batch includes records whose
                    // Tag was not changed.
                    IoC.Get<ICrownListPcBusiness>().UpdateList(DbKey, datas, null, true);
                }

                OnCompleted(this, RetArgs);
            }
            catch (Exception ex)
            {
                // The failure is labelled with the shadow category, while OnCompleted reports the
                // plain crown-list category.
                Log.Error("删除影子计算机皇冠列表异常", ex);
                OnRunTimeFailed(this, new RuntimeFailedEventArgs
                {
                    CpcType = "影子计算机皇冠列表",
                    ErrMessage = ex.Message.ToString()
                });
            }
        }


    }
}
