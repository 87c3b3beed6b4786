/*
 * Holds the accountFileId string that the file request returns.
 */
using System;



namespace RENNOTIA.API.Melrorix.Request.AccountSplitDownload{
	[Serializable]
	public class GetAccountFileIdResponse
	{
	    public string accountFileId { set;get; }
	}
}
