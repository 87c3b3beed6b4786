/*
 * Wraps the CPC plan endpoints of the remote API. Six methods post a prepared request through the
 * shared IAPIService and return its Response unchanged. The other methods first build the request
 * from a MyAuthHeader and a body, then call those six. GetAllPlan also turns every returned
 * CpcPlanType into a PlanEntity through the private converter, which fills each field with its
 * value, a Backup copy and a Tag of ColumnState.Nothing. Only GetAllPlan catches exceptions; every
 * other method lets them reach its caller.
 */
using System;
using System.Collections.Generic;
using Melrorix.Framework;
using RENNOTIA.API.Melrorix.Request.CpcPlan;
using RENNOTIA.API.Melrorix.Request;
using RENNOTIA.API.Melrorix.Interfaces;
using RENNOTIA.Model.Entity;
using RENNOTIA.Model.MelrorixEnum;
using static RENNOTIA.Model.MPlan;
using RENNOTIA.Common;
using RENNOTIA.Log;

namespace RENNOTIA.API.Melrorix.Implements
{
    public class CpcPlanAPI : ICpcPlanAPI
    {
        /// <summary>
        /// Shared transport: each wrapper hands its request to Post and returns whatever Post
        /// returns.
        /// </summary>
        private IAPIService api;
        /// <summary>
        /// Receives the exception caught in GetAllPlan and the progress messages written by
        /// DeletePlan.
        /// </summary>
        private ILogService log;

        public CpcPlanAPI(IAPIService api, ILogService log)
        {
            this.api = api;
            this.log = log;
        }


        /// <summary>
        /// The six one-line wrappers differ only in their request and response types, and the
        /// caller must already have set the header and body.
        /// </summary>
        public Response<GetAllCpcPlanIdResponse> GetAllCpcPlanId(GetAllCpcPlanIdRequest request)
        {
            return this.api.Post<GetAllCpcPlanIdResponse>(request);
        }
        public Response<GetCpcPlanByCpcPlanIdResponse> GetCpcPlanByCpcPlanId(GetCpcPlanByCpcPlanIdRequest request)
        {
            return this.api.Post<GetCpcPlanByCpcPlanIdResponse>(request);
        }
        public Response<GetAllCpcPlanResponse> GetAllCpcPlan(GetAllCpcPlanRequest request)
        {
            return this.api.Post<GetAllCpcPlanResponse>(request);
        }


        public Response<AddCpcPlanResponse> AddCpcPlan(AddCpcPlanRequest request)
        {
            return this.api.Post<AddCpcPlanResponse>(request);
        }
        public Response<UpdateCpcPlanResponse> UpdateCpcPlan(UpdateCpcPlanRequest request)
        {
            return this.api.Post<UpdateCpcPlanResponse>(request);
        }
        public Response<DeleteCpcPlanResponse> DeleteCpcPlan(DeleteCpcPlanRequest request)
        {
            return this.api.Post<DeleteCpcPlanResponse>(request);
        }


        /// <summary>
        /// Fetches all plans for the account in the header and returns the raw response, while
        /// APIPlans receives the converted entities. On success the list is empty when the response
        /// has no data or no cpcPlanTypes. On any exception, whether from the request or from the
        /// conversion, the list is null and a new response carrying status 100 and the exception
        /// message is returned instead.
        /// </summary>
        public Response<GetAllCpcPlanResponse> GetAllPlan(MyAuthHeader authHeader, out List<PlanEntity> APIPlans)
        {
            try
            {
                // Set before the request so that a response without data still yields an empty,
                // non-null list.
                APIPlans = new List<PlanEntity>();

                // The body is left empty, so the header alone decides which account's plans come
                // back.
                var getAllPlanResponse = GetAllCpcPlan(new GetAllCpcPlanRequest()
                {
                    header = authHeader.ConvertRequestHeader(),
                    body = new GetAllCpcPlanRequestType() { }
                });

                // When data or its plan array is null, conversion is skipped and the list stays
                // empty.
                if (getAllPlanResponse.data != null && getAllPlanResponse.data.cpcPlanTypes != null)
                {
                    foreach (var item in getAllPlanResponse.data.cpcPlanTypes)
                    {
                        var plan = CpcPlanTypeToMPlan(item);
                        APIPlans.Add(plan);
                    }
                }

                return getAllPlanResponse;
            }
            catch (Exception e)
            {
                this.log.Error(e);
                // Callers can detect the failure path from the null list as well as from the
                // status field.
                APIPlans = null;
                return new Response<GetAllCpcPlanResponse>()
                {
                    status = 100,
                    desc = e.Message,
                };
            }
        }
        /// <summary>
        /// Sends all the given plans in one add request and does not check the array, so an empty
        /// or null array is passed on as is.
        /// </summary>
        public Response<AddCpcPlanResponse> AddPlan(MyAuthHeader authHeader, CpcPlanType[] cpcPlanTypes)
        {
            var result = AddCpcPlan(new AddCpcPlanRequest()
            {
                header = authHeader.ConvertRequestHeader(),
                body = new AddCpcPlanRequestType() { cpcPlanTypes = cpcPlanTypes }
            });

            return result;
        }
        public Response<UpdateCpcPlanResponse> UpdatePlan(MyAuthHeader authHeader, CpcPlanType[] cpcPlanTypes)
        {
            var result = UpdateCpcPlan(new UpdateCpcPlanRequest()
            {
                header = authHeader.ConvertRequestHeader(),
                body = new UpdateCpcPlanRequestType() { cpcPlanTypes = cpcPlanTypes }
            });

            return result;
        }
        /// <summary>
        /// Logs the count and ids, then deletes at most one plan per call. For example, planIds {5}
        /// sends one delete request, while planIds {5, 6} logs the refusal and returns null without
        /// sending anything, so callers must check for null before reading the result. An empty
        /// array passes the check and is sent; a null array throws at the first Length read.
        /// </summary>
        public Response<DeleteCpcPlanResponse> DeletePlan(MyAuthHeader authHeader, Int64[] planIds)
        {
            this.log.Info("删除计划：开始删除 Plan Count:" + planIds.Length.ToString() + " IdeaIDs:" + MyTools.IntsToString(planIds));

            if (planIds.Length > 1)
            {
                this.log.Info("删除计划数目大于1个:" + MyTools.IntsToString(planIds));
                return null;
            }

            var result = DeleteCpcPlan(new DeleteCpcPlanRequest()
            {
                header = authHeader.ConvertRequestHeader(),
                body = new DeleteCpcPlanRequestType() { cpcPlanIds = planIds }
            });

            this.log.Info("删除计划：完成删除");

            return result;
        }

        /// <summary>
        /// Whatever the parameter is called, its ids are sent as cpcPlanIds.
        /// </summary>
        public Response<GetCpcPlanByCpcPlanIdResponse> GetCpcPlanByCpcPlanId(MyAuthHeader authHeader, long[] ideaIds)
        {
            var response = GetCpcPlanByCpcPlanId(new GetCpcPlanByCpcPlanIdRequest()
            {
                header = authHeader.ConvertRequestHeader(),
                body = new GetCpcPlanByCpcPlanIdRequestType() { cpcPlanIds = ideaIds },
            });

            return response;
        }

        /// <summary>
        /// Maps one API plan to a PlanEntity in a single pass; IsNew is always 0 and LocalState is
        /// always ErrorCode.Nothing for converted plans.
        /// </summary>
        private static PlanEntity CpcPlanTypeToMPlan(CpcPlanType item)
        {
            var plan = new PlanEntity();
            // A null budget becomes 0. A budget of 300 gives 300.0, and a null budget gives 0.0 in
            // both Budget and BudgetBackup.
            plan.Budget = item.budget == null ? 0 : (double)item.budget;
            // Each Backup is assigned after its value, so it copies the converted value and not
            // the default.
            plan.BudgetBackup = plan.Budget;
            plan.BudgetTag = ColumnState.Nothing; ;
            // Casts the raw plan type straight to PlanType, and a number the enum does not define
            // is kept without error.
            plan.PlanType = (PlanType)item.cpcPlanType;
            plan.StoreArray = new List<PlanStore>();
            // Null store, offline-time, schedule and price-factor lists from the API become empty
            // lists here, never null.
            if (item.storeList != null)
                foreach (var s in item.storeList)
                    plan.StoreArray.Add(new PlanStore() { StoreId = s.StoreId, LandingPageUrl = s.LandingPageUrl });
            plan.StoreBackup = plan.Store;
            plan.StoreTag = ColumnState.Nothing;
            plan.StoreBackup = plan.Store;
            plan.StoreTag = ColumnState.Nothing;
            plan.CpcPlanId = item.cpcPlanId;
            plan.CpcPlanName = item.cpcPlanName;
            plan.CpcPlanNameBackup = plan.CpcPlanName;
            plan.CpcPlanNameTag = ColumnState.Nothing;
            // CreateTime and UpdateTime come from the local clock at conversion time, not from the
            // API data.
            plan.CreateTime = DateTime.Now;
            // ExactNegativeWordsArray and NegativeWordsArray are both filled from
            // item.negativeWords.
            plan.ExactNegativeWordsArray = item.negativeWords;
            plan.ExactNegativeWordsBackup = plan.ExactNegativeWords;
            plan.ExactNegativeWordsTag = ColumnState.Nothing;
            plan.ExcludeIpsArray = item.excludeIps;
            plan.ExcludeIpsBackup = plan.ExcludeIps;
            plan.ExcludeIpsTag = ColumnState.Nothing;
            plan.IsNew = 0;
            // A null joinUnion counts as false, so only an explicit true sets JoinUnion.
            plan.JoinUnion = item.joinUnion != null && (bool)item.joinUnion ? true : false;
            plan.JoinUnionBackup = plan.JoinUnion;
            plan.JoinUnionTag = ColumnState.Nothing;
            plan.LocalState = ErrorCode.Nothing;
            plan.NegativeWordsArray = item.negativeWords;
            plan.NegativeWordsBackup = plan.NegativeWords;
            plan.NegativeWordsTag = ColumnState.Nothing;
            plan.OfflineTimeArray = new List<MOfflineTime>();
            if (item.budgetOfflineTime != null)
                foreach (var o in item.budgetOfflineTime)
                    plan.OfflineTimeArray.Add(new MOfflineTime() { Flag = o.flag, Time = o.time });
            plan.OfflineTimeBackup = plan.OfflineTime;
            plan.OfflineTimeTag = ColumnState.Nothing;
            // As with JoinUnion, a null pause becomes false.
            plan.Pause = item.pause != null && (bool)item.pause ? true : false;
            plan.PauseBackup = plan.Pause;
            plan.PauseTag = ColumnState.Nothing;
            plan.RegionsArray = item.regions;
            plan.RegionsBackup = plan.Regions;
            // A null mobile price rate becomes 0, just as the budget does.
            plan.MobilePriceRate = item.mobilePriceRate == null ? 0 : (double)item.mobilePriceRate;
            plan.MobilePriceRateBackup = plan.MobilePriceRate;
            plan.RegionsTag = ColumnState.Nothing;
            plan.MobilePriceRateTag = ColumnState.Nothing;
            // Derived from the plan name alone.
            plan.RepeatTag = MyTools.GetRepeatTag(new string[] { plan.CpcPlanName });
            plan.ScheduleArray = new List<MSchedule>();
            if (item.schedule != null)
                foreach (var sc in item.schedule)
                    plan.ScheduleArray.Add(new MSchedule() { StartHour = sc.startHour, EndHour = sc.endHour, WeekDay = sc.weekDay });
            plan.ScheduleBackup = plan.Schedule;
            plan.ScheduleTag = ColumnState.Nothing;
            plan.SchedulePriceFactorsArray = new List<MSchedulePriceFactors>();
            if (item.schedulePriceFactors != null)
                foreach (var spf in item.schedulePriceFactors)
                    plan.SchedulePriceFactorsArray.Add(new MSchedulePriceFactors() { TimeId = spf.timeId, PriceFactor = spf.priceFactor });
            plan.SchedulePriceFactorsBackup = plan.SchedulePriceFactors;
            plan.SchedulePriceFactorsTag = ColumnState.Nothing;
            // ShowProb and UntionPrice are copied as they come, with no default applied.
            plan.ShowProb = item.showProb;
            plan.ShowProbBackup = plan.ShowProb;
            // Status is cast from the raw API value, and Tag starts as OnlineType.Normal with a
            // matching TagBackup.
            plan.Status = (StatusAll)item.status;
            plan.Tag = OnlineType.Normal;
            plan.TagBackup = plan.Tag;
            plan.UntionPrice = item.unionPrice;
            plan.UpdateTime = DateTime.Now;
            return plan;
        }
    }
}
