/*
 * Holds a single boolean isCanceled result.
 */
using System;



namespace RENNOTIA.API.Melrorix.Request.AccountSplitDownload{
	[Serializable]
	public class CancelTaskResponse
	{
	    public bool isCanceled { set;get; }
	}
}
