/*
 * Request whose APIMetadata attribute names the cancelTask path, with a CancelTaskRequestType
 * body.
 */
using System;
using Melrorix.Framework;


namespace RENNOTIA.API.Melrorix.Request.AccountSplitDownload{
	[APIMetadata("/api/v2/accountsplitdownload/cancelTask")]
	[Serializable]
	public class CancelTaskRequest : RequestBase
	{
		public CancelTaskRequestType body { set;get; }
	}
}
