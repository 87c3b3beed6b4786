/*
 * Request for the getAccountsByAgent path; its body is a PageType.
 */
using System;
using Melrorix.Framework;


namespace RENNOTIA.API.Melrorix.Request.Admin{
	[APIMetadata("/api/v2/admin/getAccountsByAgent")]
	[Serializable]
	public class GetAccountsByAgentRequest : RequestBase
	{
		public PageType body { set;get; }
	}
}
