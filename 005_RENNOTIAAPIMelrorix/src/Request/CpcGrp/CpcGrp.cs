/*
 * Serializable contracts for ad-group calls: add, update, delete, lookup by group id or plan id,
 * and id listings, each marked with its path in APIMetadata. Request classes derive from
 * RequestBase and put their parameters in one body property, and add, update and full lookups pass
 * arrays of CpcGrpType. The id-listing calls use CpcPlanGrpId, which groups group ids under their
 * plan id. The key/value item types, OptType, Failure and AuthHeader are declared again in this
 * namespace rather than shared with the sibling request namespaces.
 */
using System;
using Melrorix.Framework;

namespace RENNOTIA.API.Melrorix.Request.CpcGrp
{
    [Serializable]
    [APIMetadata("/api/v2/cpcgrp/addCpcGrp")]
    public class AddCpcGrpRequest : RequestBase
    {
        public AddCpcGrpRequestType body { get; set; }
    }
    [Serializable]
    public class AddCpcGrpRequestType
    {
        public CpcGrpType[] cpcGrpTypes { get; set; }
    }
    [Serializable]
    public class AddCpcGrpResonse 
    {
        public CpcGrpType[] cpcGrpTypes { get; set; }
    }
    /// <summary>
    /// Credential strings plus header flags: adType is int? and starts null, while MustUnderstand,
    /// DidUnderstand and Relay are plain bools that start false. The last eight properties share
    /// their names with the members of .NET's SoapHeader class.
    /// </summary>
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
    /// maxPrice and pause are nullable, so a new instance leaves them null rather than 0 or false.
    /// status, cpcGrpId and cpcPlanId are plain values that start at 0.
    /// </summary>
    [Serializable]
    public class CpcGrpType
    {
        public long cpcGrpId { get; set; }
        public long cpcPlanId { get; set; }
        public string cpcGrpName { get; set; }
        public double? maxPrice { get; set; }
        /// <summary>
        /// negativeWords and exactNegativeWords are separate arrays, and the type does not stop a
        /// word from appearing in both, or twice in one.
        /// </summary>
        public string[] negativeWords { get; set; }
        public string[] exactNegativeWords { get; set; }
        public bool? pause { get; set; }
        public int status { get; set; }
        public OptType opt { get; set; }
        public string deepLink { get; set; }
    }
    /// <summary>
    /// Groups full group records under one plan id, and is the element type of
    /// GetCpcGrpByCpcPlanIdResponse.
    /// </summary>
    [Serializable]
    public class CpcPlanGrp
    {
        public long cpcPlanId { get; set; }
        public CpcGrpType[] cpcGrpTypes { get; set; }
    }
    /// <summary>
    /// Same grouping as CpcPlanGrp but with ids only. Both GetAllCpcGrpIdResponse and
    /// GetCpcGrpIdByCpcPlanIdResponse return arrays of it.
    /// </summary>
    [Serializable]
    public class CpcPlanGrpId
    {
        public long cpcPlanId { get; set; }
        public long[] cpcGrpIds { get; set; }
    }
    [Serializable]
    [APIMetadata("/api/v2/cpcgrp/deleteCpcGrp")]
    public class DeleteCpcGrpRequest : RequestBase
    {
        public DeleteCpcGrpRequestType body { get; set; }
    }
    [Serializable]
    public class DeleteCpcGrpRequestType
    {
        public long[] cpcGrpIds { get; set; }
    }
    [Serializable]
    public class DeleteCpcGrpResponse
    {
        /// <summary>
        /// The delete result is one string for the whole call, not one entry per deleted id.
        /// </summary>
        public string response { get; set; }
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
    [Serializable]
    [APIMetadata("/api/v2/cpcgrp/getAllCpcGrpId")]
    public class GetAllCpcGrpIdRequest : RequestBase
    {
        public GetAllCpcGrpIdRequestType body { get; set; }
    }
    /// <summary>
    /// Declares no members, so this request has no parameter to set beyond its path.
    /// </summary>
    [Serializable]
    public class GetAllCpcGrpIdRequestType
    {
    }
    [Serializable]
    public class GetAllCpcGrpIdResponse
    {
        public CpcPlanGrpId[] cpcPlanGrpId { get; set; }
    }
    [Serializable]
    [APIMetadata("/api/v2/cpcgrp/getCpcGrpByCpcGrpId")]
    public class GetCpcGrpByCpcGrpIdRequest : RequestBase
    {
        public GetCpcGrpByCpcGrpIdRequestType body { get; set; }
    }
    [Serializable]
    public class GetCpcGrpByCpcGrpIdRequestType
    {
        public long[] cpcGrpIds { get; set; }
    }
    [Serializable]
    public class GetCpcGrpByCpcGrpIdResponse
    {
        public CpcGrpType[] cpcGrpType { get; set; }
    }
    [Serializable]
    [APIMetadata("/api/v2/cpcgrp/getCpcGrpByCpcPlanId")]
    public class GetCpcGrpByCpcPlanIdRequest : RequestBase
    {
        public GetCpcGrpByCpcPlanIdRequestType body { get; set; }
    }
    [Serializable]
    public class GetCpcGrpByCpcPlanIdRequestType
    {
        public long[] cpcPlanIds { get; set; }
    }
    [Serializable]
    public class GetCpcGrpByCpcPlanIdResponse
    {
        public CpcPlanGrp[] cpcPlanGrp { get; set; }
    }
    [Serializable]
    public class GetCpcGrpIdByCpcPlanIdRequestType
    {
        public long[] cpcPlanIds { get; set; }
    }
    [Serializable]
    public class GetCpcGrpIdByCpcPlanIdResponse
    {
        public CpcPlanGrpId[] cpcPlanGrpId { get; set; }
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
    /// This OptType is a distinct type from the same-named classes in the sibling namespaces. An
    /// instance from one request namespace cannot be assigned to a property here without copying
    /// its arrays across.
    /// </summary>
    [Serializable]
    public class OptType
    {
        public StringMapItemType[] optString { get; set; }
        public IntMapItemType[] optInt { get; set; }
        public LongMapItemType[] optLong { get; set; }
        public FloatMapItemType[] optFloat { get; set; }
        public DoubleMapItemType[] optDouble { get; set; }
    }
    [Serializable]
    public class StringMapItemType
    {
        public string key { get; set; }
        public string value { get; set; }
    }
    [Serializable]
    [APIMetadata("/api/v2/cpcgrp/updateCpcGrp")]
    public class UpdateCpcGrpRequest : RequestBase
    {
        public UpdateCpcGrpRequestType body { get; set; }
    }
    [Serializable]
    public class UpdateCpcGrpRequestType
    {
        /// <summary>
        /// Update passes full CpcGrpType records, the same shape that add takes and that the
        /// lookups return.
        /// </summary>
        public CpcGrpType[] cpcGrpTypes { get; set; }
    }
    [Serializable]
    public class UpdateCpcGrpResponse
    {
        public CpcGrpType[] cpcGrpTypes { get; set; }
    }
    /// <summary>
    /// Returns only ids grouped per plan, whereas GetCpcGrpByCpcPlanIdRequest asks for full group
    /// records.
    /// </summary>
    [Serializable]
    [APIMetadata("/api/v2/cpcgrp/getCpcGrpIdByCpcPlanId")]
    public class GetCpcGrpIdByCpcPlanIdRequest : RequestBase
    {
        public GetCpcGrpIdByCpcPlanIdRequestType body { get; set; }
    }
}
