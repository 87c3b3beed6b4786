/*
 * Request whose APIMetadata attribute names the updateAccountInfo path, with an
 * UpdateAccountInfoRequestType body.
 */
using System;
using Melrorix.Framework;


namespace RENNOTIA.API.Melrorix.Request.Account{
	[APIMetadata("/api/v2/account/updateAccountInfo")]
	[Serializable]
	public class UpdateAccountInfoRequest : RequestBase
	{
		public UpdateAccountInfoRequestType body { set;get; }
	}
}
