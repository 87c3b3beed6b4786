/*
 * Sends one local plan to the remote plan service and, when the call succeeds, brings the local
 * database in line with the result. Add, Update and Delete each call the service once for the
 * PlanEntity given to the constructor. Each then checks the response in a fixed order: system
 * failure, business failure with a low code, any other listed failure, and finally success. The
 * outcome goes out through OnCompleted, or through OnRunTimeFailed for an unexpected exception.
 * Local writes happen only after the remote call lists no failure.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melrorix.Core;
using RENNOTIA.Model;
using RENNOTIA.Model.MelrorixEnum;
using RENNOTIA.API.Melrorix.Request.CpcPlan;
using RENNOTIA.API.Melrorix.Interfaces;
using Caliburn.Micro;
using Melrorix.Framework;
using RENNOTIA.Common;
using RENNOTIA.Bll.Interfaces;
using RENNOTIA.Model.Entity;

namespace Melrorix.StartUp.Core.Transfer.Upload
{
    public class PlanUploader : BaseUploader, IUploader
    {
        /// <summary>
        /// Resolved from the IoC container once in the constructor and shared by all three
        /// operations.
        /// </summary>
        ICpcPlanAPI _planAPI;
        public event EventHandler<RENNOTIA.Model.UploadCompleteEventArgs> OnCompleted;
        public event EventHandler<RENNOTIA.Model.RuntimeFailedEventArgs> OnRunTimeFailed;

        /// <summary>
        /// The plan every operation sends. After a successful Add or Update, the values the service
        /// returned are written into it.
        /// </summary>
        PlanEntity plan = new PlanEntity();
        /// <summary>
        /// Keeps the caller's entity by reference, so the id and status that Add and Update write
        /// back are visible to the caller too.
        /// </summary>
        public PlanUploader(MAccountState accountState,PlanEntity _plans, bool isFirst)
            : base(accountState)
        {
            plan = _plans;

            _planAPI = IoC.Get<ICpcPlanAPI>();
        }



        /// <summary>
        /// Creates the plan remotely. On success it copies the server-assigned plan id and status
        /// into the entity and saves it through MyUploadService with the third argument true, where
        /// Update passes false.
        /// </summary>
        public void Add()
        {
            // Converted before the try block, so an exception during conversion reaches the caller
            // instead of raising OnRunTimeFailed.
            CpcPlanType[] planTypes = ApiModelConvert.ModelPlanToCpcPlanType(new List<PlanEntity>() { plan }, true).ToArray();

            // A single event-args object collects the outcome. Every branch below fills it and
            // raises OnCompleted with it.
            RENNOTIA.Model.UploadCompleteEventArgs e = new UploadCompleteEventArgs();
            try
            {
                Log.Info("添加计划:开始添加");
                var res = _planAPI.AddPlan(AuthHeader, planTypes);
                Log.Info("添加计划:完成添加");

                //系统级错误
                if (res.IsSystemFailure)
                {
                    // On a system failure, the response's desc and status, not its failures list,
                    // become the reason and code of the one failed entry. The counts become one
                    // failed and zero succeeded.
                    Log.Error("添加计划:" + res.desc);
                    e.Failedlist.Add(new MUploadFailedResult()
                    {
                        itemName = plan.CpcPlanName,
                        itemUUID = plan.UUID,
                        itemResult = "网络或系统错误",
                        itemReason = res.desc,
                        cpcType = "计划",
                        itemCode = res.status
                    });
                    e.CpcType = "计划";
                    e.FailedCount = 1;
                    e.SuccessCount = 0;
                    e.TotalCount = e.FailedCount + e.SuccessCount;
                    OnCompleted(this, e);
                    return;
                }
                // Only the first failure is read, and its code is converted to an int. A code of
                // 12 takes this branch. A code of 45 falls through to the next check, which
                // reports it with the same fields and only a different log text. A code that does
                // not parse as an integer throws, and the call ends in OnRunTimeFailed.
                if (res.IsBizFailure && Convert.ToInt32(res.failures[0].code) < 30)
                {
                    Log.Error("添加推广计划失败:" + MyJson.SerializeObject(res.failures));
                    e.Failedlist.Add(new MUploadFailedResult()
                    {
                        itemName = plan.CpcPlanName,
                        itemUUID = plan.UUID,
                        itemResult = "校验不通过",
                        itemReason = res.failures[0].message,
                        cpcType = "推广计划",
                        itemCode = res.failures[0].code
                    });
                    e.CpcType = "推广计划";
                    e.FailedCount = 1;
                    e.SuccessCount = 0;
                    e.TotalCount = e.FailedCount + e.SuccessCount;
                    OnCompleted(this, e);
                    return;
                }
                // Catches anything the two checks above let through, including a response that
                // lists failures without being flagged as a business failure.
                if (res.failures != null && res.failures.Count != 0)
                {
                    e.CpcType = "推广计划";
                    Log.Error("添加计划失败:" + MyJson.SerializeObject(res.failures));
                    e.Failedlist.Add(new MUploadFailedResult()
                    {
                        itemName = plan.CpcPlanName,
                        itemUUID = plan.UUID,
                        itemResult = "校验不通过",
                        itemReason = res.failures[0].message,
                        cpcType = "推广计划",
                        itemCode = res.failures[0].code
                    });
                    e.TotalCount = 1;
                    e.FailedCount = 1;
                    e.SuccessCount = 0;
                    OnCompleted(this, e);
                    return;
                }


                // Reached only when no failure was listed. The returned plan types replace the
                // ones that were sent, so the server's values can be read back.
                planTypes= res.data.cpcPlanTypes;

                e.CpcType = "推广计划";
                e.TotalCount = 1;
                e.FailedCount = 0;
                e.SuccessCount = 1;
                e.AddCount = 1;
                // If the response carries no plan types, success is still reported but nothing is
                // written locally.
                if(planTypes!=null)
                {
                    // Index 0 matches the single plan that was sent. Delete later identifies the
                    // plan remotely by this CpcPlanId.
                    plan.CpcPlanId = planTypes[0].cpcPlanId;
                    // The numeric status is cast straight to StatusAll. C# allows this cast even
                    // for a value the enum does not define.
                    plan.Status = (StatusAll)planTypes[0].status;

                    // The local save happens only after the remote add succeeded, so the stored
                    // row always carries the server id.
                    MyUploadService.UploadPlan(DbKey, plan, true);
                }

                OnCompleted(this, e);
            }
            catch (System.Net.WebException webexp)
            {
                // A network error is reported as an ordinary failed item with code -1 through
                // OnCompleted. This catch must stay ahead of the general one, because C# rejects a
                // specific catch placed after catch (Exception).
                Log.Error("添加推广计划失败:" + webexp.ToString());
                e.Failedlist.Add(new MUploadFailedResult()
                {
                    itemName = plan.CpcPlanName,
                    itemUUID = plan.UUID,
                    itemResult = "校验不通过",
                    itemReason = "网络异常",
                    cpcType = "推广计划",
                    itemCode = -1
                });
                e.CpcType = "推广计划";
                e.FailedCount = 1;
                e.SuccessCount = 0;
                e.TotalCount = e.FailedCount + e.SuccessCount;
                OnCompleted(this, e);
            }
            catch (Exception Err)
            {
                // Any other exception, including one thrown by the local save, is reported through
                // OnRunTimeFailed with only its message and no counts.
                Log.Error("添加计划异常", Err);
                OnRunTimeFailed(this,
                       new RuntimeFailedEventArgs
                       {
                           CpcType = "推广计划",
                           ErrMessage = Err.Message.ToString()
                       });
            }
        }



        /// <summary>
        /// Sends the plan's current fields to the service. Unlike Add, the conversion is called
        /// without the true argument, and only the returned status is copied back before the plan
        /// is saved with false.
        /// </summary>
        public void Update()
        {
            CpcPlanType[] planTypes = ApiModelConvert.ModelPlanToCpcPlanType(new List<PlanEntity>() { plan}).ToArray();
            RENNOTIA.Model.UploadCompleteEventArgs e = new UploadCompleteEventArgs();

            try
            {
                Log.Info("更新计划:开始更新");
                // The failure checks below follow the same order and produce the same entries as
                // in Add.
                var res = _planAPI.UpdatePlan(AuthHeader, planTypes);
                Log.Info("更新计划:完成更新");

                if (res.IsSystemFailure)
                {
                    Log.Error("更新计划:" + res.desc);
                    e.Failedlist.Add(new MUploadFailedResult()
                    {
                        itemName = plan.CpcPlanName,
                        itemUUID = plan.UUID,
                        itemResult = "网络或系统错误",
                        itemReason = res.desc,
                        cpcType = "计划",
                        itemCode = res.status
                    });
                    e.CpcType = "计划";
                    e.FailedCount = 1;
                    e.SuccessCount = 0;
                    e.TotalCount = e.FailedCount + e.SuccessCount;
                    OnCompleted(this, e);
                    return;
                }
                // Like Add, this reads the first failure's code, and a non-numeric code throws
                // into the general catch.
                if (res.IsBizFailure && Convert.ToInt32(res.failures[0].code) < 30)
                {
                    Log.Error("更新计划失败:" + MyJson.SerializeObject(res.failures));
                    e.Failedlist.Add(new MUploadFailedResult()
                    {
                        itemName = plan.CpcPlanName,
                        itemUUID = plan.UUID,
                        itemResult = "校验不通过",
                        itemReason = res.failures[0].message,
                        cpcType = "推广计划",
                        itemCode = res.failures[0].code
                    });
                    e.CpcType = "推广计划";
                    e.FailedCount =1;
                    e.SuccessCount = 0;
                    e.TotalCount = e.FailedCount + e.SuccessCount;
                    OnCompleted(this, e);
                    return;
                }
                if (res.failures != null && res.failures.Count > 0)
                {
                    e.CpcType = "推广计划";
                    Log.Error("更新计划失败:" + MyJson.SerializeObject(res.failures));
                    e.Failedlist.Add(new MUploadFailedResult()
                    {
                        itemName = plan.CpcPlanName,
                        itemUUID = plan.UUID,
                        itemResult = "校验不通过",
                        itemReason = res.failures[0].message,
                        cpcType = "推广计划",
                        itemCode = res.failures[0].code
                    });
                    e.TotalCount = 1;
                    e.FailedCount = 1;
                    e.SuccessCount = 0;
                    OnCompleted(this, e);
                    return;
                }

                // Reached only on success. UpdateCount, rather than AddCount, records the kind of
                // change.
                planTypes = res.data.cpcPlanTypes;
                e.CpcType = "推广计划";
                e.TotalCount = 1;
                e.FailedCount = 0;
                e.SuccessCount = 1;
                e.UpdateCount = 1;
                // The plan id is not copied back here; only the status changes locally.
                if(planTypes!=null)
                {
                    plan.Status = (StatusAll)planTypes[0].status;
                    MyUploadService.UploadPlan(DbKey,plan,false);
                }
                OnCompleted(this, e);
            }
            catch (System.Net.WebException webexp)
            {
                // As in Add, a network error counts as one failed item with code -1.
                Log.Error("更新推广计划失败:" + webexp.ToString());
                e.Failedlist.Add(new MUploadFailedResult()
                {
                    itemName = plan.CpcPlanName,
                    itemUUID = plan.UUID,
                    itemResult = "校验不通过",
                    itemReason = "网络异常",
                    cpcType = "推广计划",
                    itemCode = -1
                });
                e.CpcType = "推广计划";
                e.FailedCount = 1;
                e.SuccessCount = 0;
                e.TotalCount = e.FailedCount + e.SuccessCount;
                OnCompleted(this, e);
            }
            catch (Exception Err)
            {
                Log.Error("更新计划异常", Err);
                OnRunTimeFailed(this,
                       new RuntimeFailedEventArgs
                       {
                           CpcType = "推广计划",
                           ErrMessage = Err.Message.ToString()
                       });
            }
        }



        /// <summary>
        /// Deletes the plan remotely by its CpcPlanId. Only if no failure is listed does it remove
        /// the plan and every local record filed under its UUID.
        /// </summary>
        public void Delete()
        {
            RENNOTIA.Model.UploadCompleteEventArgs e = new UploadCompleteEventArgs();
            try
            {
                Log.Info("删除计划:开始删除");
                // A system failure is reported as a failure here, as in Add and Update.
                var res = _planAPI.DeletePlan(AuthHeader,new long[] { plan.CpcPlanId });
                Log.Info("删除计划:完成删除");

                if (res.IsSystemFailure)
                {
                    Log.Error("删除计划:" + res.desc);
                    e.Failedlist.Add(new MUploadFailedResult()
                    {
                        itemName = plan.CpcPlanName,
                        itemUUID = plan.UUID,
                        itemResult = "网络或系统错误",
                        itemReason = res.desc,
                        cpcType = "计划",
                        itemCode = res.status
                    });
                    e.CpcType = "计划";
                    e.FailedCount = 1;
                    e.SuccessCount = 0;
                    e.TotalCount = e.FailedCount + e.SuccessCount;
                    OnCompleted(this, e);
                    return;
                }

                // The same first-failure code test as in Add and Update.
                if (res.IsBizFailure && Convert.ToInt32(res.failures[0].code) < 30)
                {
                    Log.Error("删除计划失败:" + MyJson.SerializeObject(res.failures));
                    e.Failedlist.Add(new MUploadFailedResult()
                    {
                        itemName = plan.CpcPlanName,
                        itemUUID = plan.UUID,
                        itemResult = "校验不通过",
                        itemReason = res.failures[0].message,
                        cpcType = "推广计划",
                        itemCode = res.failures[0].code
                    });
                    e.CpcType = "推广计划";
                    e.FailedCount = 1;
                    e.SuccessCount = 0;
                    e.TotalCount = e.FailedCount + e.SuccessCount;
                    OnCompleted(this, e);
                    return;
                }
                if (res.failures != null && res.failures.Count > 0)
                {
                    e.CpcType = "推广计划";
                    Log.Error("删除计划失败:" + MyJson.SerializeObject(res.failures));
                    e.Failedlist.Add(new MUploadFailedResult()
                    {
                        itemName = plan.CpcPlanName,
                        itemUUID = plan.UUID,
                        itemResult = "校验不通过",
                        itemReason = res.failures[0].message,
                        cpcType = "推广计划",
                        itemCode = res.failures[0].code
                    });
                    e.TotalCount = 1;
                    e.FailedCount = 1;
                    e.SuccessCount = 0;
                    OnCompleted(this, e);
                    return;
                }
                // Local cleanup keyed by the plan's UUID. Ideas, shadow ideas, extra ideas,
                // keywords and the crown records for PC and mobile are removed first. If any of
                // these calls throws, the general catch reports a runtime failure, even though the
                // remote delete and the earlier local deletes have already taken effect.
                IoC.Get<IIdeaBusiness>().DeleteByCpcPlanuuid(DbKey,new List<string>() { plan.UUID });
                IoC.Get<IIdeaShadowBusiness>().DeleteByCpcPlanuuid(DbKey, new List<string>() { plan.UUID });
                IoC.Get<IExtraideaBusiness>().DeleteByCpcPlanuuid(DbKey, new List<string>() { plan.UUID });
                IoC.Get<IExtraShadowIdeaBusiness>().DeleteByCpcPlanuuid(DbKey, new List<string>() { plan.UUID });
                IoC.Get<IKeyWordBusiness>().DeleteByCpcPlanuuid(DbKey, new List<string>() { plan.UUID });
                IoC.Get<ISuperCrownideaPcBusiness>().DeleteByCpcPlanuuid(DbKey, new List<string>() { plan.UUID });
                IoC.Get<ISuperCrownideaMobileBusiness>().DeleteByCpcPlanuuid(DbKey, new List<string>() { plan.UUID });
                IoC.Get<ISuperCrownkeywordPcBusiness>().DeleteByCpcPlanuuid(DbKey, new List<string>() { plan.UUID });
                IoC.Get<ISuperCrownkeywordMobileBusiness>().DeleteByCpcPlanuuid(DbKey, new List<string>() { plan.UUID });
                IoC.Get<ICrownCommonKeyPcBusiness>().DeleteByCpcPlanuuid(DbKey, new List<string>() { plan.UUID });
                IoC.Get<ICrownCommonKeyMobileBusiness>().DeleteByCpcPlanuuid(DbKey, new List<string>() { plan.UUID });

                // Style bindings and material style groups go next, then groups. The plan row
                // itself is removed last, after every record filed under it.
                IoC.Get<IInputStyleBindBusiness>().DeleteByCpcPlanuuid(DbKey, new List<string>() { plan.UUID });
                IoC.Get<IMaterialStyleBusiness>().DeleteGrpByPlanuuid(DbKey,new List<string>() { plan.UUID });
                IoC.Get<IGroupBusiness>().DeleteByCpcPlanuuid(DbKey, new List<string>() { plan.UUID });
                IoC.Get<IPlanBusiness>().DeleteByUUIDs(DbKey, new List<string>() { plan.UUID });


                // Success is reported only after every local delete has returned.
                e.CpcType = "推广计划";
                e.TotalCount = 1;
                e.FailedCount = 0;
                e.SuccessCount = 1;
                e.DeleteCount = 1;
                OnCompleted(this, e);
            }
            catch (System.Net.WebException webexp)
            {
                // A network error becomes a failed item with code -1, as in the other two
                // operations.
                Log.Error("删除推广计划失败:" + webexp.ToString());
                e.Failedlist.Add(new MUploadFailedResult()
                {
                    itemName = plan.CpcPlanName,
                    itemUUID = plan.UUID,
                    itemResult = "校验不通过",
                    itemReason = "网络异常",
                    cpcType = "推广计划",
                    itemCode = -1
                });
                e.CpcType = "推广计划";
                e.FailedCount = 1;
                e.SuccessCount = 0;
                e.TotalCount = e.FailedCount + e.SuccessCount;
                OnCompleted(this, e);
            }
            catch (Exception Err)
            {
                // Other exceptions, including those from the local deletes, end here.
                Log.Error("删除计划异常", Err);
                OnRunTimeFailed(this,
                       new RuntimeFailedEventArgs
                       {
                           CpcType = "推广计划",
                           ErrMessage = Err.Message.ToString()
                       });
            }
        }
    }
}
