/*
 * Declares plain serializable property bags for three endpoints, whose paths are set in
 * APIMetadata attributes: one lookup keyed by group ids, one keyed by extra-idea ids, and one
 * update that takes an array of extra ideas. Each request class derives from RequestBase and holds
 * its parameters in a single body property, and the response classes hold arrays of records.
 * Picture and sub-chain records point back to their parent through cpcExtraIdeaId. Every member is
 * an auto-property with a public setter, so the classes carry no logic.
 */
using System;
using Melrorix.Framework;

namespace RENNOTIA.API.Melrorix.Request.CpcExtraIdea
{
    /// <summary>
    /// Picture record tied to its parent by cpcExtraIdeaId. It can hold both URL strings and the
    /// raw picBytes, and nothing in the type requires any of them to be filled.
    /// </summary>
    [Serializable]
    public class ExIdeaPicType
    {
        public long exIdeaPicId { get; set; }
        public long cpcExtraIdeaId { get; set; }
        public string picUploadUrl { get; set; }
        public string picVisitUrl { get; set; }
        public byte[] picBytes { get; set; }
    }
    [Serializable]
    public class ExIdeaSubChainType
    {
        public long exIdeaSubChainId { get; set; }
        public long cpcExtraIdeaId { get; set; }
        public string name { get; set; }
        public string url { get; set; }
        /// <summary>
        /// rank is a plain int, so a new sub-chain starts at 0. The type sets no range and no
        /// uniqueness among sub-chains of the same parent.
        /// </summary>
        public int rank { get; set; }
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
    public class GetExtraIdeaByCpcGrpIdRequestType
    {
        public long[] cpcGrpIds { get; set; }
        /// <summary>
        /// getTemp is an int rather than a bool, so any value fits, and a new instance holds 0
        /// until it is set.
        /// </summary>
        public int getTemp { get; set; }
    }
    [Serializable]
    public class GetExtraIdeaByCpcGrpIdResponse
    {
        public CpcGrpExIdeaType[] cpcGrpExIdeaType { get; set; }
    }
    [Serializable]
    [APIMetadata("/api/v2/cpcextraidea/getExtraIdeaByExIdeaId")]
    public class GetExtraIdeaByExIdeaIdRequest : RequestBase
    {
        public GetExtraIdeaByExIdeaIdRequestType body { get; set; }
    }
    [Serializable]
    public class GetExtraIdeaByExIdeaIdRequestType
    {
        public long[] exIdeaIds { get; set; }
        public int getTemp { get; set; }
    }
    [Serializable]
    public class GetExtraIdeaByExIdeaIdResponse
    {
        public CpcExIdeaType[] cpcExIdeaType { get; set; }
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
    /// Options are split into five arrays by value type, and an entry's type is fixed by the array
    /// it sits in. Arrays do not stop the same key from appearing twice or in several arrays.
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
    [APIMetadata("/api/v2/cpcextraidea/updateExtraIdea")]
    public class UpdateExtraIdeaRequest : RequestBase
    {
        public UpdateExtraIdeaRequestType body { get; set; }
    }
    [Serializable]
    public class UpdateExtraIdeaRequestType
    {
        public CpcExIdeaType[] extraIdeas { get; set; }
    }
    [Serializable]
    [APIMetadata("/api/v2/cpcextraidea/getExtraIdeaByCpcGrpId")]
    public class GetExtraIdeaByCpcGrpIdRequest : RequestBase
    {
        public GetExtraIdeaByCpcGrpIdRequestType body { get; set; }
    }
}
