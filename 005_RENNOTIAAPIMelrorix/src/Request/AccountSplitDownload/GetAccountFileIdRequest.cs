/*
 * Request whose APIMetadata attribute names the getAccountFileId path; its body is
 * SplitAccountFileType rather than a dedicated request type.
 */
using System;
using Melrorix.Framework;


namespace RENNOTIA.API.Melrorix.Request.AccountSplitDownload{
	[APIMetadata("/api/v2/accountsplitdownload/getAccountFileId")]
	[Serializable]
	public class GetAccountFileIdRequest : RequestBase
	{
		public SplitAccountFileType body { set;get; }
	}
}
