/*
 * Request whose APIMetadata attribute names the getChangedAccountFileId path, with a
 * GetChangedAccountFileIdRequestType body.
 */
using System;
using Melrorix.Framework;


namespace RENNOTIA.API.Melrorix.Request.AccountSplitDownload{
	[APIMetadata("/api/v2/accountsplitdownload/getChangedAccountFileId")]
	[Serializable]
	public class GetChangedAccountFileIdRequest : RequestBase
	{
		public GetChangedAccountFileIdRequestType body { set;get; }
	}
}
