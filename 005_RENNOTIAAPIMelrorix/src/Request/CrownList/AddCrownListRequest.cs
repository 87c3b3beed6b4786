/*
 * Declares request and response shapes for five crown list endpoints under /api/v2/crownlist. Each
 * request is a RequestBase subclass with an APIMetadata path and a body typed as a matching
 * RequestType. CrownListType ties a crownListId to a cpcGrpId and a cpcPlanId and holds
 * CrownListRowType rows, each with six name/url column pairs. Add, update and read-by-id move
 * arrays of these records, read-by-group returns them grouped by cpcGrpId, and delete sends ids
 * only. Every request body carries an int deviceType, and each record carries its own deviceType
 * as well.
 */
using Melrorix.Framework;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml.Serialization;
namespace RENNOTIA.API.Melrorix.Request.CrownList
{
    /// <summary>
    /// body is null on a new request until the caller assigns an AddCrownListRequestType.
    /// </summary>
    [System.Serializable()]
    [APIMetadata("/api/v2/crownlist/addCrownList")]
    public class AddCrownListRequest:RequestBase
    {
        public AddCrownListRequestType body
        {
            get;
            set;
        }
    }

    [System.Serializable()]
    public class AddCrownListRequestType
    {
        /// <summary>
        /// The property name repeats "List" (crownListList), and the response types use the same
        /// name. Code that copies between them must match it exactly.
        /// </summary>
        public CrownListType[] crownListList
        {
            get;
            set;
        }

        /// <summary>
        /// An int that reads 0 when unset. Nothing here compares it with the deviceType inside each
        /// CrownListType.
        /// </summary>
        public int deviceType
        {
            get;
            set;
        }
    }

    [System.Serializable()]
    public class AddCrownListResponse
    {
        public CrownListType[] crownListList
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

        public int? adType
        {
            get;
            set;
        }


        /// <summary>
        /// These string and bool header members are separate auto-properties. Changing one never
        /// updates another.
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
    public class CrownListRowType
    {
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

        /// <summary>
        /// Row-level extras, independent of the opt on the enclosing CrownListType.
        /// </summary>
        public OptType opt
        {
            get;set;
        }
    }

    [System.SerializableAttribute()]
    public class CrownListType
    {
        public long crownListId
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
        /// An int that reads 0 when unset, with no check that it stays within any range.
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
        /// Null unless it is filled in; it is a plain string with no length limit here.
        /// </summary>
        public string refuseReason
        {
            get;
            set;
        }

        /// <summary>
        /// The rows keep the caller's order and may be null or empty.
        /// </summary>
        public CrownListRowType[] crownListRowList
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
    [APIMetadata("/api/v2/crownlist/deleteCrownList")]
    public class DeleteCrownListRequest:RequestBase
    {
        public DeleteCrownListRequestType body
        {
            get;
            set;
        }
    }

    [System.SerializableAttribute()]
    public class DeleteCrownListRequestType
    {
        public long[] crownListIds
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
    public class DeleteCrownListResponse
    {
        /// <summary>
        /// Delete answers with one string rather than with records.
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
    public class GetCrownListByGrpIdRequestType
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
    public class GetCrownListByGrpIdResponse
    {
        public GrpCrownListType[] grpCrownListType
        {
            get;
            set;
        }
    }

    [System.Serializable()]
    [APIMetadata("/api/v2/crownlist/getCrownListById")]
    public class GetCrownListByIdRequest:RequestBase
    {        

        public GetCrownListByIdRequestType body
        {
            get;
            set;
        }
    }

    [System.SerializableAttribute()]
    public class GetCrownListByIdRequestType
    {
        public long[] crownListIds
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
    public class GetCrownListByIdResponse
    {
        public CrownListType[] crownListList
        {
            get;
            set;
        }
    }

    [System.Serializable()]
    public class GrpCrownListType
    {
        public long cpcGrpId
        {
            get;
            set;
        }

        public CrownListType[] crownListList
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
    [APIMetadata("/api/v2/crownlist/updateCrownList")]
    public class UpdateCrownListRequest:RequestBase
    {
        public UpdateCrownListRequestType body
        {
            get;
            set;
        }
    }

    [System.SerializableAttribute()]
    public class UpdateCrownListRequestType
    {
        public CrownListType[] crownListList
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

    /// <summary>
    /// Returns CrownListType records under the same crownListList name as the request.
    /// </summary>
    [System.SerializableAttribute()]
    public class UpdateCrownListResponse
    {
        public CrownListType[] crownListList
        {
            get;
            set;
        }
    }
    /// <summary>
    /// Wraps GetCrownListByGrpIdRequestType, which is declared earlier in the file; declaration
    /// order does not matter in C#.
    /// </summary>
    [System.Serializable()]
    [APIMetadata("/api/v2/crownlist/getCrownListByGrpId")]
    public class GetCrownListByGrpIdRequest:RequestBase
    {       

        public GetCrownListByGrpIdRequestType body
        {
            get;
            set;
        }
    }
}
