/*
 * Holds an integer isGenerated status and an accountFilePath string.
 */
using System;



namespace RENNOTIA.API.Melrorix.Request.AccountSplitDownload{
	[Serializable]
	public class GetAccountSplitFileStatusResponse
	{
	    public Int32 isGenerated { set;get; }
	    public string accountFilePath { set;get; }
	}
}
