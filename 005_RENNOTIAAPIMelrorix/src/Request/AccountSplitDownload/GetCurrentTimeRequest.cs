/*
 * Request whose APIMetadata attribute names the getCurrentTime path; it declares no body property.
 */
using System;
using Melrorix.Framework;


namespace RENNOTIA.API.Melrorix.Request.AccountSplitDownload{
	[APIMetadata("/api/v2/accountsplitdownload/getCurrentTime")]
	[Serializable]
	public class GetCurrentTimeRequest : RequestBase
	{
	}
}
