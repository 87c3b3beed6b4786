/*
 * Holds the accountFileId string that the changed-file request returns.
 */
using System;



namespace RENNOTIA.API.Melrorix.Request.AccountSplitDownload{
	[Serializable]
	public class GetChangedAccountFileIdResponse
	{
	    public string accountFileId { set;get; }
	}
}
