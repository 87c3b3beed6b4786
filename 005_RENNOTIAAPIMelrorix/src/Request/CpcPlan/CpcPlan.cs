/*
 * Serializable contracts for ad-plan calls: add, update, delete, lookup by plan id, listing all
 * plans, and listing all plan ids, each tagged with its path in APIMetadata. Request classes
 * derive from RequestBase and carry one body property, and the listing bodies declare no members.
 * CpcPlanType is the central record, with budget, regions, IP exclusions, negative words, weekly
 * schedule, per-time price factors and offline times. It also references PlanStore from the
 * imported entity namespace. Helper types such as OptType and AuthHeader are declared again here
 * rather than shared with the other request namespaces.
 */
using System;
using Melrorix.Framework;
using RENNOTIA.Model.Entity;

namespace RENNOTIA.API.Melrorix.Request.CpcPlan
{
    [Serializable]
    [APIMetadata("/api/v2/cpcplan/addCpcPlan")]
    public class AddCpcPlanRequest : RequestBase
    {
        public AddCpcPlanRequestType body { get; set; }
    }
    [Serializable]
    public class AddCpcPlanRequestType
    {
        public CpcPlanType[] cpcPlanTypes { get; set; }
    }
    [Serializable]
    public class AddCpcPlanResponse
    {
        public CpcPlanType[] cpcPlanTypes { get; set; }
    }
    [Serializable]
    public class AuthHeader
    {
        public string agentusername { get; set; }
        public string agentpassword { get; set; }
        public string username { get; set; }
        public string password { get; set; }
        public string token { get; set; }
        public string apiusertype { get; set; }
        public int? adType { get; set; }
        public string EncodedMustUnderstand { get; set; }
        public string EncodedMustUnderstand12 { get; set; }
        public bool MustUnderstand { get; set; }
        public string Actor { get; set; }
        public string Role { get; set; }
        public bool DidUnderstand { get; set; }
        public string EncodedRelay { get; set; }
        public bool Relay { get; set; }
    }
    /// <summary>
    /// Nullable members (budget, pause, joinUnion, mobilePriceRate, isMerged) start null on a new
    /// instance. showProb, status, cpcPlanType, cpcPlanId and unionPrice are plain values that
    /// start at 0.
    /// </summary>
    [Serializable]
    public class CpcPlanType
    {
        public long cpcPlanId { get; set; }
        public string cpcPlanName { get; set; }
        public double? budget { get; set; }
        /// <summary>
        /// An int property inside a class also named CpcPlanType. C# allows this only because the
        /// two names differ in case, since a member may not share its enclosing type's name.
        /// </summary>
        public int cpcPlanType { get; set; }
        /// <summary>
        /// PlanStore comes from RENNOTIA.Model.Entity, so this contract depends on that entity's
        /// shape.
        /// </summary>
        public PlanStore[] storeList { get; set; }
        public int[] regions { get; set; }  // 投放地域id列表
        /// <summary>
        /// excludeIps is a plain string array, and the type applies no address format check.
        /// </summary>
        public string[] excludeIps { get; set; }
        public string[] negativeWords { get; set; }
        public string[] exactNegativeWords { get; set; }
        /// <summary>
        /// schedule and schedulePriceFactors are separate arrays, and nothing here links a price
        /// factor's timeId to any schedule entry.
        /// </summary>
        public ScheduleType[] schedule { get; set; }
        public SchedulePriceFactorsType[] schedulePriceFactors { get; set; }
        public OfflineTimeType[] budgetOfflineTime { get; set; }
        public int showProb { get; set; }
        public bool? pause { get; set; }
        public bool? joinUnion { get; set; }  // 是否加入外部优选
        public double unionPrice { get; set; }  // 联盟出价
        public double? mobilePriceRate { get; set; }
        public int status { get; set; }
        public OptType opt { get; set; }
        public bool? isMerged { get; set; }

    }
    [Serializable]
    [APIMetadata("/api/v2/cpcplan/deleteCpcPlan")]
    public class DeleteCpcPlanRequest : RequestBase
    {
        public DeleteCpcPlanRequestType body { get; set; }
    }
    [Serializable]
    public class DeleteCpcPlanRequestType
    {
        public long[] cpcPlanIds { get; set; }
    }
    /// <summary>
    /// Declares no members, so there is no result field to read after a delete.
    /// </summary>
    [Serializable]
    public class DeleteCpcPlanResponse
    {
    }
    [Serializable]
    public class DoubleMapItemType
    {
        public string key { get; set; }
        public double value { get; set; }
    }
    [Serializable]
    public class Failure
    {
        public int code { get; set; }
        public string message { get; set; }
        public string position { get; set; }
        public string content { get; set; }
    }
    [Serializable]
    public class FloatMapItemType
    {
        public string key { get; set; }
        public float value { get; set; }
    }
    /// <summary>
    /// Empty body: listing all plan ids takes no parameters.
    /// </summary>
    [Serializable]
    public class GetAllCpcPlanIdRequestType
    {
    }
    [Serializable]
    public class GetAllCpcPlanIdResponse
    {
        /// <summary>
        /// Returns one flat id array, unlike the group-level id listing, which nests ids under each
        /// plan.
        /// </summary>
        public long[] cpcPlanIds { get; set; }
    }
    [Serializable]
    [APIMetadata("/api/v2/cpcplan/getAllCpcPlan")]
    public class GetAllCpcPlanRequest : RequestBase
    {
        public GetAllCpcPlanRequestType body { get; set; }
    }
    [Serializable]
    public class GetAllCpcPlanRequestType
    {
    }
    [Serializable]
    public class GetAllCpcPlanResponse
    {
        public CpcPlanType[] cpcPlanTypes { get; set; }
    }
    [Serializable]
    [APIMetadata("/api/v2/cpcplan/getCpcPlanByCpcPlanId")]
    public class GetCpcPlanByCpcPlanIdRequest : RequestBase
    {
        public GetCpcPlanByCpcPlanIdRequestType body { get; set; }
    }
    [Serializable]
    public class GetCpcPlanByCpcPlanIdRequestType
    {
        public long[] cpcPlanIds { get; set; }
    }
    [Serializable]
    public class GetCpcPlanByCpcPlanIdResponse
    {
        public CpcPlanType[] cpcPlanTypes { get; set; }
    }
    [Serializable]
    public class IntMapItemType
    {
        public string key { get; set; }
        public int value { get; set; }
    }
    [Serializable]
    public class LongMapItemType
    {
        public string key { get; set; }
        public long value { get; set; }
    }
    /// <summary>
    /// time is a non-nullable DateTime, so a new instance holds DateTime.MinValue until it is set.
    /// flag is a plain int that starts at 0.
    /// </summary>
    [Serializable]
    public class OfflineTimeType
    {
        public int flag { get; set; }
        public DateTime time { get; set; }
    }
    [Serializable]
    public class OptType
    {
        public StringMapItemType[] optString { get; set; }
        public IntMapItemType[] optInt { get; set; }
        public LongMapItemType[] optLong { get; set; }
        public FloatMapItemType[] optFloat { get; set; }
        public DoubleMapItemType[] optDouble { get; set; }
    }
    /// <summary>
    /// priceFactor is a double with no bounds in the type, and a new instance holds 0.
    /// </summary>
    [Serializable]
    public class SchedulePriceFactorsType
    {
        public int timeId { get; set; }
        public double priceFactor { get; set; }
    }
    /// <summary>
    /// weekDay is an int and the hours are longs. The type enforces no range and no
    /// startHour-before-endHour order.
    /// </summary>
    [Serializable]
    public class ScheduleType
    {
        public int weekDay { get; set; }
        public long startHour { get; set; }
        public long endHour { get; set; }
    }
    [Serializable]
    public class StringMapItemType
    {
        public string key { get; set; }
        public string value { get; set; }
    }
    [Serializable]
    [APIMetadata("/api/v2/cpcplan/updateCpcPlan")]
    public class UpdateCpcPlanRequest : RequestBase
    {
        public UpdateCpcPlanRequestType body { get; set; }
    }
    [Serializable]
    public class UpdateCpcPlanRequestType
    {
        /// <summary>
        /// Update sends full CpcPlanType records, the same shape that add takes and that the
        /// lookups return.
        /// </summary>
        public CpcPlanType[] cpcPlanTypes { get; set; }
    }
    [Serializable]
    public class UpdateCpcPlanResponse
    {
        public CpcPlanType[] cpcPlanTypes { get; set; }
    }
    [Serializable]
    [APIMetadata("/api/v2/cpcplan/getAllCpcPlanId")]
    public class GetAllCpcPlanIdRequest : RequestBase
    {
        /// <summary>
        /// The body is the empty GetAllCpcPlanIdRequestType, so only the APIMetadata path sets this
        /// request apart from GetAllCpcPlanRequest.
        /// </summary>
        public GetAllCpcPlanIdRequestType body { get; set; }
    }
}
