/*
 * Request whose APIMetadata attribute names the getAccountInfo path; its body is an empty type.
 */
using System;
using Melrorix.Framework;


namespace RENNOTIA.API.Melrorix.Request.Account{
	[APIMetadata("/api/v2/account/getAccountInfo")]
	[Serializable]
	public class GetAccountInfoRequest : RequestBase
	{
		public GetAccountInfoRequestType body { set;get; }
	}
}
