/*
 * Request for the getAccountsByAdmin path; its body is a PageType.
 */
using System;
using Melrorix.Framework;


namespace RENNOTIA.API.Melrorix.Request.Admin{
	[APIMetadata("/api/v2/admin/getAccountsByAdmin")]
	[Serializable]
	public class GetAccountsByAdminRequest : RequestBase
	{
		public PageType body { set;get; }
	}
}
