/*
 * Declares request and response shapes for four keyword-recommend endpoints under
 * /api/v2/keywordrecommend, plus a seed-words body and response. getKRCustom takes an id, a type
 * and a FilterType and returns KRResultType entries. getKRFileId takes seed words with a
 * FilterType and returns a single string. getKRFilePath and getKRFileStatus each take a string
 * krFileId and return a path string or an int isGenerated. FilterType is shared by the custom,
 * file-id and seed-word bodies, so any change to it reaches all three.
 */
using Melrorix.Framework;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml.Serialization;
namespace RENNOTIA.API.Melrorix.Request.KR
{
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
        /// These bools default to false and are not linked to the encoded string members.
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
    public class FilterType
    {
        public string[] exclusiveWords
        {
            get;
            set;
        }

        public string[] inclusiveWords
        {
            get;
            set;
        }

        /// <summary>
        /// An int array that may be null, empty or hold repeated values. Nothing here checks it.
        /// </summary>
        public int[] flags
        {
            get;
            set;
        }

        public int deviceType
        {
            get;
            set;
        }

        public int pv
        {
            get;
            set;
        }

        public int competition
        {
            get;
            set;
        }

        public int maxNum
        {
            get;
            set;
        }

        public bool regionExtend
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
    public class GetKRBySeedWordsRequestType
    {
        public string[] seedWords
        {
            get;
            set;
        }

        public FilterType filterType
        {
            get;set;
        }
    }

    [System.SerializableAttribute()]
    public class GetKRBySeedWordsResponse
    {
        public SeedWordKRResultType[] seedWordKRResultType
        {
            get;
            set;
        }
    }

    [System.Serializable()]
    [APIMetadata("/api/v2/keywordrecommend/getKRCustom")]
    public class GetKRCustomRequest:RequestBase
    {
        public GetKRCustomRequestType body
        {
            get;
            set;
        }
    }

    [System.Serializable()]
    public class GetKRCustomRequestType
    {
        /// <summary>
        /// id is a long and type an int; both read 0 if never set.
        /// </summary>
        public long id
        {
            get;
            set;
        }

        public int type
        {
            get;
            set;
        }

        public FilterType filterType
        {
            get;set;
        }
    }

    [System.SerializableAttribute()]
    public class GetKRCustomResponse
    {
        /// <summary>
        /// The property name starts with a lowercase k followed by a capital R, and code reading
        /// the response must use it as written.
        /// </summary>
        public KRResultType[] kRResultType
        {
            get;
            set;
        }
    }

    [System.Serializable()]
    [APIMetadata("/api/v2/keywordrecommend/getKRFileId")]
    public class GetKRFileIdRequest:RequestBase
    {
        /// <summary>
        /// Takes the same seedWords and FilterType pair as GetKRBySeedWordsRequestType.
        /// </summary>
        public GetKRFileIdRequestType body
        {
            get;
            set;
        }
    }

    [System.Serializable()]
    public class GetKRFileIdRequestType
    {
        public string[] seedWords
        {
            get;
            set;
        }

        public FilterType filterType
        {
            get;set;
        }
    }

    [System.SerializableAttribute()]
    public class GetKRFileIdResponse
    {
        /// <summary>
        /// The response's only member; it is a string, the same type the krFileId fields below
        /// take.
        /// </summary>
        public string string1
        {
            get;
            set;
        }
    }

    [System.Serializable()]
    [APIMetadata("/api/v2/keywordrecommend/getKRFilePath")]
    public class GetKRFilePathRequest:RequestBase
    {
        public GetKRFilePathRequestType body
        {
            get;
            set;
        }
    }

    [System.SerializableAttribute()]
    public class GetKRFilePathRequestType
    {
        /// <summary>
        /// A string id; null when unset.
        /// </summary>
        public string krFileId
        {
            get;
            set;
        }
    }

    [System.SerializableAttribute()]
    public class GetKRFilePathResponse
    {
        public string krFilePath
        {
            get;
            set;
        }
    }

    [System.Serializable()]
    [APIMetadata("/api/v2/keywordrecommend/getKRFileStatus")]
    public class GetKRFileStatusRequest:RequestBase
    {
        public GetKRFileStatusRequestType body
        {
            get;
            set;
        }
    }

    [System.Serializable()]
    public class GetKRFileStatusRequestType
    {
        public string krFileId
        {
            get;
            set;
        }
    }

    [System.SerializableAttribute()]
    public class GetKRFileStatusResponse
    {
        /// <summary>
        /// An int, not a bool, so it reads 0 when absent.
        /// </summary>
        public int isGenerated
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
    public class KRResultType
    {
        public string word
        {
            get;
            set;
        }

        public int broadPV
        {
            get;
            set;
        }

        public int competition
        {
            get;
            set;
        }

        /// <summary>
        /// The flags array may be null.
        /// </summary>
        public int[] flags
        {
            get;
            set;
        }

        public string cpcPlanName
        {
            get;
            set;
        }

        public string cpcGrpName
        {
            get;
            set;
        }

        /// <summary>
        /// Null unless extra typed entries are attached.
        /// </summary>
        public OptType opt
        {
            get;set;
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
}
