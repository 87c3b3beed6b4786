/*
 * Holds a single Int32 waitingCount.
 */
using System;



namespace RENNOTIA.API.Melrorix.Request.AccountSplitDownload{
	[Serializable]
	public class GetWaitingCountResponse
	{
	    public Int32 waitingCount { set;get; }
	}
}
