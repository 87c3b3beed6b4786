/*
 * Pairs an account-info request that has no fields with its response, which nests the integer
 * account id in an inner object.
 */
using Melrorix.Framework;

namespace RENNOTIA.API.Melrorix.Request
{
    /// <summary>
    /// The endpoint path comes from this attribute, not from any request field.
    /// </summary>
    [APIMetadata("/api/v2/account/getAccountInfo")]
    public class GetAccountInfoRequest : RequestBase
    {
        public GetAccountInfoRequest()
            : base()
        { 
        }
    }

    public class GetAccountInfoResponse
    {
        public AccountInfoType accountInfoType { get; set; }
    }

    public class AccountInfoType
    {
        public int accountid { get; set; }
    }
}
