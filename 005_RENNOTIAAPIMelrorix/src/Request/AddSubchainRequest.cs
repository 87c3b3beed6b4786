/*
 * Request whose APIMetadata attribute names the materialstyle add path; its body is an array of
 * SubchainType.
 */
using System;
using Melrorix.Framework;


namespace RENNOTIA.API.Melrorix.Request{
	[APIMetadata("/api/v2/materialstyle/add")]
	[Serializable]
	public class AddSubchainRequest : RequestBase
	{
		public SubchainType[] body { set;get; }
	}
}
