/*
 * Request whose APIMetadata attribute names the getChangedScale path, with a
 * GetChangedScaleRequestType body.
 */
using System;
using Melrorix.Framework;


namespace RENNOTIA.API.Melrorix.Request.AccountSplitDownload{
	[APIMetadata("/api/v2/accountsplitdownload/getChangedScale")]
	[Serializable]
	public class GetChangedScaleRequest : RequestBase
	{
		public GetChangedScaleRequestType body { set;get; }
	}
}
