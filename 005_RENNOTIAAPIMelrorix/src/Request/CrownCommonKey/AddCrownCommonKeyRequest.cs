/*
 * Declares request and response shapes for five crown common key endpoints under
 * /api/v2/crowncommonkey. They follow the cpc pattern: a RequestBase subclass with an APIMetadata
 * path and a body typed as a matching RequestType. The central record is CrownCommonKeyType, which
 * ties a crownCommonKeyId to a cpcGrpId and a cpcPlanId and holds an array of
 * CrownCommonKeyRowType rows, each with eight fixed column slots. Add, update and read-by-id move
 * arrays of these records, read-by-group returns them grouped by cpcGrpId, and delete sends ids
 * only. Every request body also carries an int deviceType.
 */
using Melrorix.Framework;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml.Serialization;
namespace RENNOTIA.API.Melrorix.Request.CrownCommonKey
{
    /// <summary>
    /// body starts null on a new request and must be assigned before the request carries any
    /// records.
    /// </summary>
    [System.Serializable()]
    [APIMetadata("/api/v2/crowncommonkey/addCrownCommonKey")]
    public class AddCrownCommonKeyRequest:RequestBase
    {
        public AddCrownCommonKeyRequestType body
        {
            get;
            set;
        }
    }

    [System.SerializableAttribute()]
    public class AddCrownCommonKeyRequestType
    {
        /// <summary>
        /// The records and deviceType travel side by side. Each CrownCommonKeyType also has its own
        /// deviceType, and nothing here keeps the two values equal.
        /// </summary>
        public CrownCommonKeyType[] crownCommonKeyList
        {
            get;
            set;
        }

        /// <summary>
        /// An int, so deviceType reads 0 when the caller never sets it.
        /// </summary>
        public int deviceType
        {
            get;
            set;
        }
    }

    [System.SerializableAttribute()]
    public class AddCrownCommonKeyResponse
    {
        /// <summary>
        /// Returns the same CrownCommonKeyType records the add body sends, under the same property
        /// name.
        /// </summary>
        public CrownCommonKeyType[] crownCommonKeyList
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
        /// Nullable: null when unset, separate from 0.
        /// </summary>
        public int? adType
        {
            get;
            set;
        }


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

        /// <summary>
        /// MustUnderstand, DidUnderstand and Relay are bools that default to false. None of them is
        /// tied to the encoded string members beside them.
        /// </summary>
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
    public class CrownCommonKeyRowType
    {
        public string title
        {
            get;
            set;
        }

        public long picId
        {
            get;
            set;
        }

        public string picUrl
        {
            get;
            set;
        }

        public string picVisitUrl
        {
            get;
            set;
        }

        /// <summary>
        /// picBytes sits beside picId, picUrl and picVisitUrl. Nothing here requires one over the
        /// others, and the array reads null when unset.
        /// </summary>
        public byte[] picBytes
        {
            get;
            set;
        }

        /// <summary>
        /// Each colNId is a long, so an unused slot reads 0 rather than null.
        /// </summary>
        public long col1Id
        {
            get;
            set;
        }

        public string col1Name
        {
            get;
            set;
        }

        public string col1Url
        {
            get;
            set;
        }

        public long col2Id
        {
            get;
            set;
        }

        public string col2Name
        {
            get;
            set;
        }

        public string col2Url
        {
            get;
            set;
        }

        public long col3Id
        {
            get;
            set;
        }

        public string col3Name
        {
            get;
            set;
        }

        public string col3Url
        {
            get;
            set;
        }

        public long col4Id
        {
            get;
            set;
        }

        public string col4Name
        {
            get;
            set;
        }

        public string col4Url
        {
            get;
            set;
        }

        public long col5Id
        {
            get;
            set;
        }

        public string col5Name
        {
            get;
            set;
        }

        public string col5Url
        {
            get;
            set;
        }

        public long col6Id
        {
            get;
            set;
        }

        public string col6Name
        {
            get;
            set;
        }

        public string col6Url
        {
            get;
            set;
        }

        public long col7Id
        {
            get;
            set;
        }

        public string col7Name
        {
            get;
            set;
        }

        public string col7Url
        {
            get;
            set;
        }

        public long col8Id
        {
            get;
            set;
        }

        public string col8Name
        {
            get;
            set;
        }

        public string col8Url
        {
            get;
            set;
        }

        /// <summary>
        /// Row-level extras, kept separate from the opt on the enclosing CrownCommonKeyType.
        /// </summary>
        public OptType opt
        {
            get;set;
        }
    }

    [System.SerializableAttribute()]
    public class CrownCommonKeyType
    {
        public long crownCommonKeyId
        {
            get;
            set;
        }

        public long cpcGrpId
        {
            get;
            set;
        }

        public long cpcPlanId
        {
            get;
            set;
        }

        /// <summary>
        /// An int rather than the bool? pause used on CpcType. It reads 0 when unset and has no
        /// range check.
        /// </summary>
        public int isPause
        {
            get;
            set;
        }

        public int deviceType
        {
            get;
            set;
        }

        public int status
        {
            get;
            set;
        }

        /// <summary>
        /// A string that reads null unless it is filled in.
        /// </summary>
        public string refuseReason
        {
            get;
            set;
        }

        /// <summary>
        /// May be null or empty. The array keeps the caller's row order.
        /// </summary>
        public CrownCommonKeyRowType[] crownCommonKeyRowList
        {
            get;
            set;
        }

        public OptType opt
        {
            get;set;
        }
    }

    [System.Serializable()]
    [APIMetadata("/api/v2/crowncommonkey/deleteCrownCommonKey")]
    public class DeleteCrownCommonKeyRequest:RequestBase
    {
        public DeleteCrownCommonKeyRequestType body
        {
            get;
            set;
        }
    }

    [System.SerializableAttribute()]
    public class DeleteCrownCommonKeyRequestType
    {
        public long[] crownCommonKeyIds
        {
            get;
            set;
        }
        
        public int deviceType
        {
            get;
            set;
        }

        public int temp
        {
            get;
            set;
        }
    }

    [System.SerializableAttribute()]
    public class DeleteCrownCommonKeyResponse
    {
        /// <summary>
        /// Delete returns a single string, not the deleted records.
        /// </summary>
        public string response
        {
            get;
            set;
        }
    }

    [System.Serializable()]
    public class DoubleMapItemType
    {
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
    public class GetCrownCommonKeyByGrpIdRequestType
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

        public int deviceType
        {
            get;
            set;
        }
    }

    [System.Serializable()]
    public class GetCrownCommonKeyByGrpIdResponse
    {
        public GrpCrownCommonKeyType[] grpCrownCommonKeyType
        {
            get;
            set;
        }
    }

    [System.Serializable()]
    [APIMetadata("/api/v2/crowncommonkey/getCrownCommonKeyById")]
    public class GetCrownCommonKeyByIdRequest:RequestBase
    {
        public GetCrownCommonKeyByIdRequestType body
        {
            get;
            set;
        }
    }

    [System.SerializableAttribute()]
    public class GetCrownCommonKeyByIdRequestType
    {
        public long[] crownCommonKeyIds
        {
            get;
            set;
        }

        public int getTemp
        {
            get;
            set;
        }
        
        public int deviceType
        {
            get;
            set;
        }
    }

    [System.Serializable()]
    public class GetCrownCommonKeyByIdResponse
    {
        public CrownCommonKeyType[] crownCommonKeyList
        {
            get;
            set;
        }
    }

    [System.Serializable()]
    public class GrpCrownCommonKeyType
    {
        public long cpcGrpId
        {
            get;
            set;
        }

        public CrownCommonKeyType[] crownCommonKeyList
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

    [System.Serializable()]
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

        public DoubleMapItemType[] optDouble
        {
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
    [APIMetadata("/api/v2/crowncommonkey/updateCrownCommonKey")]
    public class UpdateCrownCommonKeyRequest:RequestBase
    {
        public UpdateCrownCommonKeyRequestType body
        {
            get;
            set;
        }
    }

    [System.SerializableAttribute()]
    public class UpdateCrownCommonKeyRequestType
    {
        public CrownCommonKeyType[] crownCommonKeyList
        {
            get;
            set;
        }

        /// <summary>
        /// An int rather than a bool, so any int value is accepted; it reads 0 when left unset.
        /// </summary>
        public int isReplace
        {
            get;
            set;
        }

        public int deviceType
        {
            get;
            set;
        }
    }

    [System.SerializableAttribute()]
    public class UpdateCrownCommonKeyResponse
    {
        public CrownCommonKeyType[] crownCommonKeyList
        {
            get;
            set;
        }
    }

    /// <summary>
    /// Wraps GetCrownCommonKeyByGrpIdRequestType, which is declared earlier; declaration order does
    /// not matter in C#.
    /// </summary>
    [System.Serializable()]
    [APIMetadata("/api/v2/crowncommonkey/getCrownCommonKeyByGrpId")]
    public class GetCrownCommonKeyByGrpIdRequest:RequestBase
    {
        public GetCrownCommonKeyByGrpIdRequestType body
        {
            get;
            set;
        }
    }
}
