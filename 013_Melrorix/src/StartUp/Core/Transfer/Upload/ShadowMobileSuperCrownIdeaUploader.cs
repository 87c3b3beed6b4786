/*
 * Deletes a batch of mobile shadow super crown ideas remotely and then reconciles the local mobile
 * super crown idea store. Add and Update do nothing. Delete sends every shadow's ExtraideaId and
 * removes each reported failure from _shadows, so only successes remain. It deletes those
 * successes locally by UUID, then re-reads the requested ids to restore the NORMAL tag where
 * validation allows. The result goes out through OnCompleted, or through OnRunTimeFailed for any
 * exception.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melrorix.Core;
using RENNOTIA.Model;
using RENNOTIA.Model.MelrorixEnum;
using RENNOTIA.API.Melrorix.Request.SuperCrown;
using RENNOTIA.API.Melrorix.Interfaces;
using Caliburn.Micro;
using Melrorix.Framework;
using RENNOTIA.Common;
using RENNOTIA.Bll;
using RENNOTIA.Bll.Interfaces;
using RENNOTIA.Model.Entity;
using RENNOTIA.BizConstants;
using ModelService = RENNOTIA.Bll.ModelService;

namespace Melrorix.StartUp.Core.Transfer.Upload
{
    public class ShadowMobileSuperCrownIdeaUploader : BaseUploader, IUploader
    {
        public event EventHandler<RENNOTIA.Model.UploadCompleteEventArgs> OnCompleted;
        public event EventHandler<RENNOTIA.Model.RuntimeFailedEventArgs> OnRunTimeFailed;

        /// <summary>
        /// Holds the caller's own list. Delete removes failed entries from it, so afterwards the
        /// caller sees only the shadows that were deleted remotely.
        /// </summary>
        public List<SuperCrownidea> _shadows;
        ISuperCrownAPI _supercrownideaAPI;
        static object updatedatalock = new object();


        public ShadowMobileSuperCrownIdeaUploader(MAccountState accountState, List<SuperCrownidea> shadows, bool isFirst)
            : base(accountState)
        {
            _shadows = shadows;
            _supercrownideaAPI = IoC.Get<ISuperCrownAPI>();
        }



        public void Add()
        {
           
        }



        public void Update()
        {
            
        }


        public void Delete()
        {
            RENNOTIA.Model.UploadCompleteEventArgs e = new UploadCompleteEventArgs();
            // Built before the try block, so a non-numeric ExtraideaId throws to the caller
            // instead of raising OnRunTimeFailed. The ids keep the order of _shadows, which is the
            // order the failure positions refer to.
            List<long> extraideaIDs = _shadows.Select(r => Convert.ToInt64(r.ExtraideaId)).ToList();

            try
            {
                Log.Info("删除影子移动超级皇冠创意：开始删除");
                var res = _supercrownideaAPI.DeleteShadowIdea(AuthHeader, extraideaIDs.ToArray());
                Log.Info("删除影子移动超级皇冠创意：完成删除");
                if (res.IsSystemFailure)
                {
                    Log.Error("删除影子移动超级皇冠创意:" + res.desc);
                    // On a system failure every shadow is reported as failed with the response's
                    // desc and status, and nothing is removed locally.
                    foreach (var shadow in _shadows)
                    {
                        e.Failedlist.Add(new MUploadFailedResult()
                        {
                            itemName = shadow.CpcPlanId.ToString() + ":" + shadow.GroupId.ToString(),
                            itemUUID = shadow.Extraideauuid.ToString(),
                            itemResult = "网络或系统错误",
                            itemReason = res.desc,
                            cpcType = "影子移动皇冠创意",
                            itemCode = res.status
                        });
                    }
                    e.CpcType = "移动超级皇冠创意";
                    e.FailedCount = _shadows.Count;
                    e.TotalCount = e.FailedCount;
                    OnCompleted(this, e);
                    return;
                }

                if (res.failures != null && res.failures.Count != 0)
                {
                    Log.Error("删除影子移动超级皇冠创意失败:" + RENNOTIA.Common.MyJson.SerializeObject(res.failures));
                    // Each position holds the original request index between brackets. Subtracting
                    // i accounts for the earlier removals. With positions [1] and [3] among five
                    // shadows, i=0 removes index 1, then i=1 reads 3-1=2, which is the original
                    // fourth item. This depends on failures arriving in ascending position order.
                    for (int i = 0; i < res.failures.Count; i++)
                    {
                        e.Failedlist.Add(new MUploadFailedResult()
                        {
                            itemName = _shadows[Convert.ToInt32(res.failures[i].
                    position.Split('[')[1].Split(']')[0]) - i].CpcPlanId.ToString() + ":" +
                              _shadows[Convert.ToInt32(res.failures[i].
                              position.Split('[')[1].Split(']')[0]) - i].GroupId.ToString(),
                            itemUUID = _shadows[Convert.ToInt32(res.failures[i].
                            position.Split('[')[1].Split(']')[0]) - i].Extraideauuid.ToString(),
                            itemResult = "校验不通过",
                            itemReason = res.failures[i].message,
                            cpcType = "影子移动皇冠创意",
                            itemCode = res.failures[i].code,
                            addition = res.failures[i].content
                        });
                        _shadows.RemoveAt(Convert.ToInt32(res.failures[i].
                            position.Split('[')[1].Split(']')[0]) - i);
                    }

                }
                e.CpcType = "移动超级皇冠创意";
                // Whatever remains in _shadows was deleted remotely, while the failures are
                // counted from the response.
                e.FailedCount = res.failures == null ? 0 : res.failures.Count;
                e.SuccessCount = _shadows.Count;
                e.DeleteCount = _shadows.Count;
                e.TotalCount = e.FailedCount + e.SuccessCount;
                // Only the successful shadows are deleted from the local mobile store.
                var uuids = _shadows.Select(m => m.UUID);
                IoC.Get<ISuperCrownideaMobileBusiness>().DeleteByUUIDs(DbKey, uuids);

                // Re-reads every requested id, failed ones included. Any record tagged DELETE goes
                // back to NORMAL when ValidateTag returns NORMAL, and then the whole set is
                // written back.
                var bulks=IoC.Get<ISuperCrownideaMobileBusiness>().GetListByIds(DbKey,extraideaIDs.ToArray()).Cast<SuperCrownidea>();
                if(bulks.Any())
                {
                    foreach(var it in bulks)
                    {
                        if(it.Tag==OnlineType.DELETE)
                        {
                            if(ModelService.SuperCrownideaValue.ValidateTag(it)==OnlineType.NORMAL)
                            {
                                it.Tag = OnlineType.NORMAL;
                            }
                        }
                    }

                    IoC.Get<ISuperCrownideaMobileBusiness>().UpdateList(DbKey, bulks,null,true);
                }


                OnCompleted(this, e);
            }
            catch (Exception Err)
            {
                // There is no separate network-error branch, so a WebException also ends here as a
                // runtime failure.
                Log.Error("删除影子移动超级皇冠创意异常", Err);
                OnRunTimeFailed(this,
                       new RuntimeFailedEventArgs
                       {
                           CpcType = "影子移动超级皇冠创意",
                           ErrMessage = Err.Message.ToString()
                       });
            }
        }
    }
}
