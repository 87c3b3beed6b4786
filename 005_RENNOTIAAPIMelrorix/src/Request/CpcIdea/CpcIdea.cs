/*
 * Serializable contracts for ad-idea calls: add, update, delete, lookup by idea id or group id,
 * and an id listing per group, each tagged with its path in APIMetadata. Request classes derive
 * from RequestBase and carry one body property, and the lookup and delete bodies take id arrays
 * plus an extra int. Full lookups return flat CpcIdeaType arrays, and each idea records its own
 * cpcGrpId. The id listing instead nests ids under their group through CpcGrpIdeaId. Helper types
 * such as OptType and AuthHeader are declared again here, separate from their namesakes in other
 * namespaces.
 */
using System;
using Melrorix.Framework;

namespace RENNOTIA.API.Melrorix.Request.CpcIdea
{
    [Serializable]
    [APIMetadata("/api/v2/cpcidea/addCpcIdea")]
    public class AddCpcIdeaRequest : RequestBase
    {
        public AddCpcIdeaRequestType body { get; set; }
    }
    [Serializable]
    public class AddCpcIdeaRequestType
    {
        public CpcIdeaType[] cpcIdeaTypes { get; set; }
    }
    [Serializable]
    public class AddCpcIdeaResponse
    {
        public CpcIdeaType[] cpcIdeaTypes { get; set; }
    }
    /// <summary>
    /// Same property set as the AuthHeader in the group namespace, but a separate type, so values
    /// must be copied field by field to move between them.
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
    /// Full idea records grouped under one group id.
    /// </summary>
    [Serializable]
    public class CpcGrpIdea
    {
        public long cpcGrpId { get; set; }
        public CpcIdeaType[] cpcIdeaTypes { get; set; }
    }
    /// <summary>
    /// Ids only, grouped per group. This is the element type of GetCpcIdeaIdByCpcGrpIdResponse.
    /// </summary>
    [Serializable]
    public class CpcGrpIdeaId
    {
        public long cpcGrpId { get; set; }
        public long[] cpcIdeaIds { get; set; }
    }
    /// <summary>
    /// cpcIdeaId, cpcGrpId and status are plain values that start at 0 on a new instance, while
    /// pause is bool? and starts null.
    /// </summary>
    [Serializable]
    public class CpcIdeaType
    {
        public long cpcIdeaId { get; set; }
        public long cpcGrpId { get; set; }
        public string title { get; set; }
        public string description1 { get; set; }
        public string description2 { get; set; }
        public string visitUrl { get; set; }
        public string showUrl { get; set; }
        public bool? pause { get; set; }
        public int status { get; set; }

        /**-- MOBILE BEGIN --*/
        public string mobileVisitUrl { get; set; }
        /// <summary>
        /// The mobile URLs are independent strings. Nothing in the type links them to visitUrl and
        /// showUrl or requires them to be set together.
        /// </summary>
        public string mobileShowUrl { get; set; }

        public OptType opt { get; set; }
        /**-- MOBILE END --*/
    }
    [Serializable]
    [APIMetadata("/api/v2/cpcidea/deleteCpcIdea")]
    public class DeleteCpcIdeaRequest : RequestBase
    {
        public DeleteCpcIdeaRequestType body { get; set; }
    }
    [Serializable]
    public class DeleteCpcIdeaRequestType
    {
        public long[] cpcIdeaIds { get; set; }
        /// <summary>
        /// temp is a plain int beside the id list, so a new instance holds 0 until it is set.
        /// </summary>
        public int temp { get; set; }
    }
    [Serializable]
    public class DeleteCpcIdeaResponse
    {
        /// <summary>
        /// One string for the whole delete call, not a per-id result.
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
    [APIMetadata("/api/v2/cpcidea/getCpcIdeaByCpcGrpId")]
    public class GetCpcIdeaByCpcGrpIdRequest : RequestBase
    {
        public GetCpcIdeaByCpcGrpIdRequestType body { get; set; }
    }
    [Serializable]
    public class GetCpcIdeaByCpcGrpIdRequestType
    {
        public long[] cpcGrpIds { get; set; }
        public int getTemp { get; set; }
    }
    [Serializable]
    public class GetCpcIdeaByCpcGrpIdResponse
    {
        /// <summary>
        /// Flat array: each CpcIdeaType carries its own cpcGrpId, so a caller who needs results per
        /// group regroups them by that field.
        /// </summary>
        public CpcIdeaType[] cpcIdeaTypes { get; set; }
    }
    [Serializable]
    [APIMetadata("/api/v2/cpcidea/getCpcIdeaByCpcIdeaId")]
    public class GetCpcIdeaByCpcIdeaIdRequest : RequestBase
    {
        public GetCpcIdeaByCpcIdeaIdRequestType body { get; set; }
    }
    [Serializable]
    public class GetCpcIdeaByCpcIdeaIdRequestType
    {
        public long[] cpcIdeaIds { get; set; }
        public int getTemp { get; set; }
    }
    [Serializable]
    public class GetCpcIdeaByCpcIdeaIdResponse
    {
        public CpcIdeaType[] cpcIdeaTypes { get; set; }
    }
    [Serializable]
    public class GetCpcIdeaIdByCpcGrpIdRequestType
    {
        public long[] cpcGrpIds { get; set; }
        public int getTemp { get; set; }
    }
    [Serializable]
    public class GetCpcIdeaIdByCpcGrpIdResponse
    {
        /// <summary>
        /// Unlike GetCpcIdeaByCpcGrpIdResponse, ids come back already grouped per group through
        /// CpcGrpIdeaId.
        /// </summary>
        public CpcGrpIdeaId[] cpcGrpIdeaId { get; set; }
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
    /// Float and double options live in different arrays, so a value put in optFloat is held at
    /// float precision, not double.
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
    [APIMetadata("/api/v2/cpcidea/updateCpcIdea")]
    public class UpdateCpcIdeaRequest : RequestBase
    {
        public UpdateCpcIdeaRequestType body { get; set; }
    }
    [Serializable]
    public class UpdateCpcIdeaRequestType
    {
        /// <summary>
        /// Update sends full CpcIdeaType records, the same shape that add takes and that the
        /// lookups return.
        /// </summary>
        public CpcIdeaType[] cpcIdeaTypes { get; set; }
    }
    [Serializable]
    public class UpdateCpcIdeaResponse
    {
        public CpcIdeaType[] cpcIdeaTypes { get; set; }
    }
    [Serializable]
    [APIMetadata("/api/v2/cpcidea/getCpcIdeaIdByCpcGrpId")]
    public class GetCpcIdeaIdByCpcGrpIdRequest : RequestBase
    {
        public GetCpcIdeaIdByCpcGrpIdRequestType body { get; set; }
    }
}
