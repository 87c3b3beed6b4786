/*
 * Request whose APIMetadata attribute names the getChangedCampaignId path, with a
 * GetChangedCpcPlanIdRequestType body.
 */
using System;
using Melrorix.Framework;


namespace RENNOTIA.API.Melrorix.Request.Account{
	[APIMetadata("/api/v2/account/getChangedCampaignId")]
	[Serializable]
	public class GetChangedCpcPlanIdRequest : RequestBase
	{
		public GetChangedCpcPlanIdRequestType body { set;get; }
	}
}
