/*
 * Request whose APIMetadata attribute names the getWaitingCount path, with a
 * GetWaitingCountRequestType body.
 */
using System;
using Melrorix.Framework;


namespace RENNOTIA.API.Melrorix.Request.AccountSplitDownload{
	[APIMetadata("/api/v2/accountsplitdownload/getWaitingCount")]
	[Serializable]
	public class GetWaitingCountRequest : RequestBase
	{
		public GetWaitingCountRequestType body { set;get; }
	}
}
