/*
 * Holds materialCount as a string, so any numeric use needs parsing.
 */
using System;



namespace RENNOTIA.API.Melrorix.Request.AccountSplitDownload{
	[Serializable]
	public class GetMaterialCountResponse
	{
	    public string materialCount { set;get; }
	}
}
