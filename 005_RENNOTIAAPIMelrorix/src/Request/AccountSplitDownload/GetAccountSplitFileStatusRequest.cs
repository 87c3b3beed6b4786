/*
 * Request whose APIMetadata attribute names the getAccountSplitFileStatus path; its body names the
 * accountFileId to check.
 */
using System;
using Melrorix.Framework;


namespace RENNOTIA.API.Melrorix.Request.AccountSplitDownload{
	[APIMetadata("/api/v2/accountsplitdownload/getAccountSplitFileStatus")]
	[Serializable]
	public class GetAccountSplitFileStatusRequest : RequestBase
	{
		public GetAccountSplitFileStatusRequestType body { set;get; }
	}
}
