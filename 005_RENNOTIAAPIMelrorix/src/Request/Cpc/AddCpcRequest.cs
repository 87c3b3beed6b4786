/*
 * Declares the request and response shapes for six cpc endpoints under /api/v2/cpc. Each request
 * class derives from RequestBase, names its endpoint path in an APIMetadata attribute and carries
 * its payload in a body property typed as a matching RequestType class; the response classes hold
 * what comes back. Add and update send and return CpcType arrays, and delete sends cpcIds and gets
 * a string. The three reads take group or cpc ids and return CpcType records or cpcId lists,
 * either flat or grouped by cpcGrpId. Every member is an auto-property, so an unset value keeps
 * its C# default of 0, false or null.
 */
using Melrorix.Framework;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml.Serialization;
namespace RENNOTIA.API.Melrorix.Request.Cpc
{
    /// <summary>
    /// Nothing here creates body, so a newly constructed AddCpcRequest has a null body until the
    /// caller assigns one. The same holds for every request wrapper in this file.
    /// </summary>
    [System.Serializable()]
    [APIMetadata("/api/v2/cpc/addCpc")]
    public class AddCpcRequest:RequestBase
    {
        public AddCpcRequestType body
        {
            get;set;
        }
    }

    [System.Serializable()]
    public class AddCpcRequestType
    {
        /// <summary>
        /// The array is taken as given: this type accepts a null array, an empty array or repeated
        /// CpcType entries without complaint.
        /// </summary>
        public CpcType[] cpcTypes
        {
            get;
            set;
        }
    }

    [System.Serializable()]
    public class AddCpcResponse
    {
        /// <summary>
        /// Holds CpcType, the same record type the add request sends, so results are read with the
        /// same fields as the input.
        /// </summary>
        public CpcType[] cpcTypes
        {
            get;
            set;
        }
    }

    [System.Serializable()]
    public class AuthHeader
    {
        public string agentusername
        {
            get; set;
        }

        public string agentpassword
        {
            get;
            set;
        }

        public string username
        {
            get;
            set;
        }

        public string password
        {
            get; set;
        }

        public string token
        {
            get; set;
        }

        public string apiusertype
        {
            get; set;
        }

        /// <summary>
        /// Nullable, so an unset adType reads null, which stays distinct from an explicit 0.
        /// </summary>
        public int? adType
        {
            get;
            set;
        }


        /// <summary>
        /// These header members are independent auto-properties. Setting MustUnderstand leaves
        /// EncodedMustUnderstand and EncodedMustUnderstand12 unchanged, and setting Relay leaves
        /// EncodedRelay unchanged.
        /// </summary>
        public string EncodedMustUnderstand
        {
            get;
            set;
        }

        public string EncodedMustUnderstand12
        {
            get;
            set;
        }

        public bool MustUnderstand
        {
            get;
            set;
        }

        public string Actor
        {
            get;
            set;
        }

        public string Role
        {get;set;}

        public bool DidUnderstand
        {get;set;}
        

        public string EncodedRelay
        {
            get;set;
        }

        public bool Relay
        {
            get;set;
        }
    }

    [System.Serializable()]
    public class CpcGrpCpc
    {
        public long cpcGrpId
        {
            get;
            set;
        }

        public CpcType[] cpcTypes
        {
            get;set;
        }
    }

    [System.Serializable()]
    public class CpcGrpCpcId
    {
        public long cpcGrpId
        {
            get;
            set;
        }

        public long[] cpcIds
        {
            get;
            set;
        }
    }

    [System.SerializableAttribute()]
    public class CpcType
    {
        /// <summary>
        /// A long with no initializer, so a CpcType built for addCpc reads cpcId 0 until a value is
        /// assigned.
        /// </summary>
        public long cpcId
        {
            get;
            set;
        }

        public long cpcGrpId
        {
            get;
            set;
        }

        public string cpc
        {
            get;
            set;
        }

        /// <summary>
        /// Nullable: an unset price reads null, while price = 0 reads 0.0, so the two cases stay
        /// separate.
        /// </summary>
        public double? price
        {
            get;
            set;
        }

        public string visitUrl
        {
            get;
            set;
        }

        public int? matchType
        {
            get;
            set;
        }

        /// <summary>
        /// Not nullable, unlike price: an unset cpcQuality reads 0.0 and cannot be told apart from
        /// a real 0.0.
        /// </summary>
        public double cpcQuality
        {
            get;
            set;
        }

        /// <summary>
        /// Has three states: null when unset, then true or false. Compare the int isPause on
        /// CrownListType and CrownCommonKeyType.
        /// </summary>
        public bool? pause
        {
            get;
            set;
        }

        /// <summary>
        /// status and isShow are plain ints with no range check, so both read 0 when left unset.
        /// </summary>
        public int status
        {
            get;
            set;
        }

        public int isShow
        {
            get;
            set;
        }

        public string mobileVisitUrl
        {
            get;
            set;
        }

        /// <summary>
        /// Stays null unless assigned. When set, it carries extra typed key/value entries for this
        /// cpc.
        /// </summary>
        public OptType opt
        {
            get;set;
        }
    }

    [System.Serializable()]
    [APIMetadata("/api/v2/cpc/deleteCpc")]
    public class DeleteCpcRequest:RequestBase
    {
        public DeleteCpcRequestType body
        {
            get;
            set;
        }
    }

    [System.SerializableAttribute()]
    public class DeleteCpcRequestType
    {
        /// <summary>
        /// Delete sends ids only, and DeleteCpcResponse brings back a single string rather than
        /// records.
        /// </summary>
        public long[] cpcIds
        {
            get;
            set;
        }
    }

    [System.SerializableAttribute()]
    public class DeleteCpcResponse
    {
        public string response
        {
            get;
            set;
        }
    }

    [System.Serializable()]
    public class DoubleMapItemType
    {
        /// <summary>
        /// Holds one string key with a double value. The Float, Int, Long and String MapItemType
        /// classes below follow the same two-property shape with their own value type.
        /// </summary>
        public string key
        {
            get;
            set;
        }

        public double value
        {
            get;
            set;
        }
    }

    [System.Serializable()]
    public class Failure
    {
        public int code
        {
            get;
            set;
        }

        public string message
        {
            get;
            set;
        }

        public string position
        {
            get;
            set;
        }

        public string content
        {
            get;
            set;
        }
    }
    
    [System.Serializable()]
    public class FloatMapItemType
    {
        public string key
        {
            get;
            set;
        }

        public float value
        {
            get;
            set;
        }
    }

    [System.Serializable()]
    [APIMetadata("/api/v2/cpc/getCpcByCpcGrpId")]
    public class GetCpcByCpcGrpIdRequest:RequestBase
    {

        public GetCpcByCpcGrpIdRequestType body
        {
            get;
            set;
        }
    }

    [System.SerializableAttribute()]
    public class GetCpcByCpcGrpIdRequestType
    {
        /// <summary>
        /// Takes several group ids in one body. getTemp is an int that reads 0 when left unset.
        /// </summary>
        public long[] cpcGrpIds
        {
            get;
            set;
        }

        public int getTemp
        {
            get;
            set;
        }
    }

    [System.SerializableAttribute()]
    public class GetCpcByCpcGrpIdResponse
    {
        public CpcGrpCpc[] cpcGrpCpcs
        {
            get;
            set;
        }
    }

    [System.Serializable()]
    [APIMetadata("/api/v2/cpc/getCpcByCpcId")]
    public class GetCpcByCpcIdRequest:RequestBase
    {        

        public GetCpcByCpcIdRequestType body
        {
            get;
            set;
        }
    }

    [System.SerializableAttribute()]
    public class GetCpcByCpcIdRequestType
    {
        public long[] cpcIds
        {
            get;
            set;
        }

        public int getTemp
        {
            get;
            set;
        }
    }

    [System.SerializableAttribute()]
    public class GetCpcByCpcIdResponse
    {
        /// <summary>
        /// Named cpcType in the singular, although it holds an array. Code reading this response
        /// must use that name, not the cpcTypes of the add and update responses.
        /// </summary>
        public CpcType[] cpcType
        {
            get;
            set;
        }
    }

    [System.Serializable()]
    public class GetCpcIdByCpcGrpIdRequestType
    {
        public long[] cpcGrpIds
        {
            get;
            set;
        }

        public int getTemp
        {
            get;
            set;
        }
    }

    [System.Serializable()]
    public class GetCpcIdByCpcGrpIdResponse
    {
        public CpcGrpCpcId[] cpcGrpCpcId
        {
            get;
            set;
        }
    }

    [System.Serializable()]
    public class IntMapItemType
    {
        public string key
        {
            get;
            set;
        }

        public int value
        {
            get;
            set;
        }
    }

    [System.SerializableAttribute()]
    public class LongMapItemType
    {
        public string key
        {
            get;
            set;
        }

        public long value
        {
            get;
            set;
        }
    }

    [System.Serializable()]
    public class OptType
    {
        public StringMapItemType[] optString
        {
            get;
            set;
        }

        public IntMapItemType[] optInt
        {
            get;
            set;
        }

        public LongMapItemType[] optLong
        {
            get;
            set;
        }

        public FloatMapItemType[] optFloat
        {
            get;
            set;
        }

        public DoubleMapItemType[] optDouble {
            get;
            set;
        }
    }

    [System.Serializable()]
    public class StringMapItemType
    {
        public string key
        {
            get;
            set;
        }

        public string value
        {
            get;
            set;
        }
    }

    [System.Serializable()]
    [APIMetadata("/api/v2/cpc/updateCpc")]
    public class UpdateCpcRequest:RequestBase
    {
        /// <summary>
        /// Update sends whole CpcType records, the same shape add uses, and UpdateCpcResponse
        /// returns CpcType records.
        /// </summary>
        public UpdateCpcRequestType body
        {
            get;
            set;
        }
    }

    [System.SerializableAttribute()]
    public class UpdateCpcRequestType
    {
        public CpcType[] cpcTypes
        {
            get;
            set;
        }
    }

    [System.SerializableAttribute()]
    public class UpdateCpcResponse
    {
        public CpcType[] cpcTypes
        {
            get;
            set;
        }
    }

    /// <summary>
    /// Wraps GetCpcIdByCpcGrpIdRequestType, which is declared earlier in the file; declaration
    /// order has no effect in C#.
    /// </summary>
    [System.Serializable()]
    [APIMetadata("/api/v2/cpc/getCpcIdByCpcGrpId")]
    public class GetCpcIdByCpcGrpIdRequest:RequestBase
    {
        public GetCpcIdByCpcGrpIdRequestType body
        {
            get;
            set;
        }
    }
}
