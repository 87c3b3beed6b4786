/*
 * Holds a single DateTime currentTime value.
 */
using System;



namespace RENNOTIA.API.Melrorix.Request.AccountSplitDownload{
	[Serializable]
	public class GetCurrentTimeResponse
	{
	    public DateTime currentTime { set;get; }
	}
}
