/*
 * Sends one plan to the plan service as an add, update or delete, keeps the local database in
 * step, and reports the result as a single-item count. The constructor fixes the plan, the current
 * user's auth header, the service client and a user-scoped database key, so each operation works
 * on that one plan. Add, Update and Delete follow the same shape. Each calls the service and turns
 * a reported failure into one failed entry, or else writes the server's answer locally and reports
 * one success, raising OnCompleted either way. A WebException counts as an item failure; any other
 * exception goes to OnRunTimeFailed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RENNOTIA.API.Melrorix.Servers;
using RENNOTIA.Model;
using RENNOTIA.Model.MelrorixEnum;
using RENNOTIA.API.Melrorix.CpcPlanService;
using RENNOTIA.API.Melrorix;
using RENNOTIA.Bll;
using RENNOTIA.Log;
using RENNOTIA.Bll.ModelService;
using RENNOTIA.Common;


namespace Melrorix.Windows
{
    /// <summary>
    /// 推广计划
    /// </summary>
    public class PlanUploader : IUploader
    {
        /// <summary>
        /// Selects the current account's local database; it is set once in the constructor and
        /// passed to every local write and delete.
        /// </summary>
        private DBKey aDbkey;
        public event EventHandler<UploadCompleteEventArgs> OnCompleted;
        public event EventHandler<RuntimeFailedEventArgs> OnRunTimeFailed;

        
        public PlanUploader(MPlan _plans, bool isFirst)
        {
            plan = _plans;
            _authHeader = new MyAuthHeader(BUser.LoginUserDicsGet(BUser.CurrentUser));
            _planService = new ServiceCpcPlan();
            aDbkey = new DBKey() { Type = DBType.USER, Key = BUser.CurrentUser.AccountID.ToString() };
        }

        private ServiceCpcPlan _planService;
        private MyAuthHeader _authHeader;
        private MyResHeader _resHeader;
        /// <summary>
        /// The initializer is replaced in the constructor; every operation reads this instance and,
        /// on success, updates it.
        /// </summary>
        MPlan plan = new MPlan();
        public void Add()
        {
                // Wraps the single plan into the service's array type; Add passes true to the
                // converter, while Update calls it with the plan list alone.
                CpcPlanType[] cpcPlans = MyModelConvert.ModelPlanToCpcPlanType(new List<MPlan>() { plan },true).ToArray();
                UploadCompleteEventArgs args = new UploadCompleteEventArgs();
                try
                {
                    MyLog.APIMelrorix.Print.Info("添加计划:开始添加");
                    // The array is passed by ref, so after the call it holds what the service
                    // returned, and the success branch reads the new id and status from its first
                    // element.
                    _resHeader = _planService.AddPlan(_authHeader, ref cpcPlans);
                    MyLog.APIMelrorix.Print.Info("添加计划:完成添加");
                    // This reads failures[0] whenever IsFail is set. If that list is null or
                    // empty, the read throws and the general catch raises OnRunTimeFailed instead
                    // of OnCompleted. A code below 30 and any other listed failure both end in the
                    // same single failed entry with the first failure's message and code.
                    if (_resHeader.IsFail && Convert.ToInt32(_resHeader.failures[0].code) < 30)
                    {
                        MyLog.APIMelrorix.Print.Error("添加推广组失败:" + MyJson.SerializeObject(_resHeader.failures));
                        args.Failedlist.Add(new MUploadFailedResult() { itemName = plan.CpcPlanName, itemUUID = plan.Planuuid, itemResult = "校验不通过", itemReason = _resHeader.failures[0].message, cpcType = "推广计划", itemCode = _resHeader.failures[0].code });
                        args.CpcType = "推广计划";
                        args.FailedCount = 1;
                        args.SuccessCount = 0;
                        args.TotalCount = args.FailedCount + args.SuccessCount;
                        OnCompleted(this, args);
                        return;
                    }
                    // Reached when IsFail is false or the first code is 30 or more; any listed
                    // failure still counts the plan as failed and skips the local write.
                    if (_resHeader.failures != null && _resHeader.failures.Count > 0)
                    {
                        args.CpcType = "推广计划";
                        MyLog.APIMelrorix.Print.Error("添加计划失败:" + MyJson.SerializeObject(_resHeader.failures));
                        args.Failedlist.Add(new MUploadFailedResult() { itemName = plan.CpcPlanName, itemUUID = plan.Planuuid, itemResult = "校验不通过", itemReason = _resHeader.failures[0].message, cpcType = "推广计划", itemCode = _resHeader.failures[0].code });
                        args.TotalCount = 1;
                        args.FailedCount = 1;
                        args.SuccessCount = 0;
                        OnCompleted(this, args);
                        return;
                    }
                    else
                    {
                        args.CpcType = "推广计划";
                        args.TotalCount = 1;
                        args.FailedCount = 0;
                        args.SuccessCount = 1;
                        if (cpcPlans != null)
                        {
                            // Delete sends plan.CpcPlanId to the service, so the id returned here
                            // is copied onto the plan before it is saved locally. UploadPlan gets
                            // true on this add path and false from Update.
                            plan.CpcPlanId = cpcPlans[0].cpcPlanId;
                            plan.Status = (StatusAll)cpcPlans[0].status;
                            MyUploadService.UploadPlan(aDbkey, plan, true);
                        }

                        OnCompleted(this, args);
                    }

                }
                catch (System.Net.WebException ex)
                { 
                    MyLog.APIMelrorix.Print.Error("添加推广计划失败:" + ex.ToString());
                    // A WebException becomes an item failure with code -1 and a fixed network
                    // reason, so the run still ends in OnCompleted with FailedCount 1,
                    // SuccessCount 0 and TotalCount 1.
                    args.Failedlist.Add(new MUploadFailedResult() { itemName = plan.CpcPlanName, itemUUID = plan.Planuuid, itemResult = "校验不通过", itemReason = "网络异常", cpcType = "推广计划", itemCode = -1 });
                    args.CpcType = "推广计划";
                    args.FailedCount = 1;
                    args.SuccessCount = 0;
                    args.TotalCount = args.FailedCount + args.SuccessCount;
                    OnCompleted(this, args);
                
                }
                catch (Exception x)
                {
                    MyLog.APIMelrorix.Print.Error("添加计划异常", x);
                    // Other exceptions produce no counts; only the error message reaches
                    // OnRunTimeFailed.
                    OnRunTimeFailed(this, new RuntimeFailedEventArgs() { CpcType = "推广计划", ErrMessage = x.Message.ToString() });
                    return;
                }
        }

        public void Update()
        {
            CpcPlanType[] cpcPlans = MyModelConvert.ModelPlanToCpcPlanType(new List<MPlan>() { plan }).ToArray();
            UploadCompleteEventArgs args = new UploadCompleteEventArgs();
                try
                {
                    MyLog.APIMelrorix.Print.Info("更新计划:开始更新");
                    // Same ref contract as AddPlan. On success only the returned status is copied
                    // back, and the plan keeps its existing server id.
                    _resHeader = _planService.UpdatePlan(_authHeader, ref cpcPlans);
                    MyLog.APIMelrorix.Print.Info("更新计划:完成更新");
                    // As in Add, a null or empty failures list with IsFail set throws here and
                    // ends in OnRunTimeFailed.
                    if (_resHeader.IsFail && Convert.ToInt32(_resHeader.failures[0].code) < 30)
                    {
                        MyLog.APIMelrorix.Print.Error("添加推广组失败:" + MyJson.SerializeObject(_resHeader.failures));
                        args.Failedlist.Add(new MUploadFailedResult() { itemName = plan.CpcPlanName, itemUUID = plan.Planuuid, itemResult = "校验不通过", itemReason = _resHeader.failures[0].message, cpcType = "推广计划", itemCode = _resHeader.failures[0].code });
                        args.CpcType = "推广计划";
                        args.FailedCount = 1;
                        args.SuccessCount = 0;
                        args.TotalCount = args.FailedCount + args.SuccessCount;
                        OnCompleted(this, args);
                        return;
                    }
                    if (_resHeader.failures != null && _resHeader.failures.Count > 0)
                    {
                        args.CpcType = "推广计划";
                        MyLog.APIMelrorix.Print.Error("添加计划失败:" + MyJson.SerializeObject(_resHeader.failures));
                        args.Failedlist.Add(new MUploadFailedResult() { itemName = plan.CpcPlanName, itemUUID = plan.Planuuid, itemResult = "校验不通过", itemReason = _resHeader.failures[0].message, cpcType = "推广计划", itemCode = _resHeader.failures[0].code });
                        args.TotalCount = 1;
                        args.FailedCount = 1;
                        args.SuccessCount = 0;
                        OnCompleted(this, args);
                        return;
                    }
                    else
                    {
                        args.CpcType = "推广计划";
                        args.TotalCount = 1;
                        args.FailedCount = 0;
                        args.SuccessCount = 1;
                        if (cpcPlans != null)
                        {
                            plan.Status = (StatusAll)cpcPlans[0].status;
                            // The local save happens only on a response with no listed failures;
                            // any failure leaves the stored plan as it was.
                            MyUploadService.UploadPlan(aDbkey, plan, false);
                        }

                        OnCompleted(this, args);
                    }

                }
                catch (System.Net.WebException ex)
                {
                    MyLog.APIMelrorix.Print.Error("添加推广计划失败:" + ex.ToString());
                    args.Failedlist.Add(new MUploadFailedResult() { itemName = plan.CpcPlanName, itemUUID = plan.Planuuid, itemResult = "校验不通过", itemReason = "网络异常", cpcType = "推广计划", itemCode = -1 });
                    args.CpcType = "推广计划";
                    args.FailedCount = 1;
                    args.SuccessCount = 0;
                    args.TotalCount = args.FailedCount + args.SuccessCount;
                    OnCompleted(this, args);

                }
                catch (Exception x)
                {
                    MyLog.APIMelrorix.Print.Error("更新计划异常", x);
                    OnRunTimeFailed(this, new RuntimeFailedEventArgs() { CpcType = "推广计划", ErrMessage = x.Message.ToString() });
            
                }
        }

        public void Delete()
        {
          
            // One args object per call. Each branch fills it and raises OnCompleted exactly once,
            // except the general catch, which raises OnRunTimeFailed.
            UploadCompleteEventArgs args = new UploadCompleteEventArgs();
            try
            {
                MyLog.APIMelrorix.Print.Info("删除计划:开始删除");
                // Only the plan's server id is sent; the uuid is used solely for the local cleanup
                // below.
                _resHeader = _planService.DeletePlan(this._authHeader, new long[1] { plan.CpcPlanId });
                MyLog.APIMelrorix.Print.Info("删除计划:完成删除");
                // A failed delete leaves all local data untouched, and the failed entry carries
                // the plan's name and uuid.
                if (_resHeader.IsFail && Convert.ToInt32(_resHeader.failures[0].code) < 30)
                {
                    MyLog.APIMelrorix.Print.Error("添加推广组失败:" + MyJson.SerializeObject(_resHeader.failures));
                    args.Failedlist.Add(new MUploadFailedResult() { itemName = plan.CpcPlanName, itemUUID = plan.Planuuid, itemResult = "校验不通过", itemReason = _resHeader.failures[0].message, cpcType = "推广计划", itemCode = _resHeader.failures[0].code });
                    args.CpcType = "推广计划";
                    args.FailedCount = 1;
                    args.SuccessCount = 0;
                    args.TotalCount = args.FailedCount + args.SuccessCount;
                    OnCompleted(this, args);
                    return;
                }
                if (_resHeader.failures != null && _resHeader.failures.Count > 0)
                {
                    args.CpcType = "推广计划";
                    MyLog.APIMelrorix.Print.Error("添加计划失败:" + MyJson.SerializeObject(_resHeader.failures));
                    args.Failedlist.Add(new MUploadFailedResult() { itemName = plan.CpcPlanName, itemUUID = plan.Planuuid, itemResult = "校验不通过", itemReason = _resHeader.failures[0].message, cpcType = "推广计划", itemCode = _resHeader.failures[0].code });
                    args.TotalCount = 1;
                    args.FailedCount = 1;
                    args.SuccessCount = 0;
                    OnCompleted(this, args);
                    return;
                }
                else
                {
                    // Local rows are removed only after the server reports no failure. Every table
                    // tied to the plan's uuid is cleared first: ideas, shadow and extra ideas,
                    // keywords, crown ideas and keywords for both devices, common keys,
                    // input-style bindings and groups. The plan row itself is deleted last.
                    String[] planuuid = { plan.Planuuid };
                    BIdea.DeleteByCpcPlanuuid(aDbkey, planuuid, null);
                    BShadowIdea.DeleteByCpcPlanuuid(aDbkey, planuuid, null);
                    BExtraidea.DeleteByCpcPlanuuid(aDbkey, planuuid, null);
                    BExtraShadowIdea.DeleteByCpcPlanuuid(aDbkey, planuuid, null);
                    BKeyWord.DeleteByCpcPlanuuid(aDbkey, planuuid, null);
                    BSuperCrownidea.DeleteByCpcPlanuuid(aDbkey, planuuid, null);
                    BMobileSuperCrownidea.DeleteByCpcPlanuuid(aDbkey, planuuid, null);
                    BSuperCrownkeyword.DeleteByCpcPlanuuid(aDbkey, planuuid, null);
                    BMobileSuperCrownkeyword.DeleteByCpcPlanuuid(aDbkey, planuuid, null);
                    BMobileCrownCommonKey.DeleteByCpcPlanuuid(aDbkey, planuuid, null);
                    BCrownCommonKey.DeleteByCpcPlanuuid(aDbkey, planuuid, null);
                    BInputStyleBind.DeleteByPlanuids(aDbkey, new String[] { plan.Planuuid });
                    BGroup.DeleteByCpcPlanuuid(aDbkey, planuuid, null);
                    BPlan.DeleteByPlanuuids(aDbkey, planuuid, null);
                    args.CpcType = "推广计划";
                    args.TotalCount = 1;
                    args.FailedCount = 0;
                    args.SuccessCount = 1;
                    OnCompleted(this, args);
                }

            }
            catch (System.Net.WebException ex)
            {
                MyLog.APIMelrorix.Print.Error("添加推广计划失败:" + ex.ToString());
                args.Failedlist.Add(new MUploadFailedResult() { itemName = plan.CpcPlanName, itemUUID = plan.Planuuid, itemResult = "校验不通过", itemReason = "网络异常", cpcType = "推广计划", itemCode = -1 });
                args.CpcType = "推广计划";
                args.FailedCount = 1;
                args.SuccessCount = 0;
                args.TotalCount = args.FailedCount + args.SuccessCount;
                OnCompleted(this, args);

            }
            catch (Exception x)
            {
                MyLog.APIMelrorix.Print.Error("删除计划异常", x);
                OnRunTimeFailed(this, new RuntimeFailedEventArgs() { CpcType = "推广计划", ErrMessage = x.Message.ToString() });
    
            }
        }
    }
}
