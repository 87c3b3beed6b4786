/*
 * Request whose APIMetadata attribute names the getChangedAdgroupId path, with a
 * GetChangedCpcGrpIdRequestType body.
 */
using System;
using Melrorix.Framework;


namespace RENNOTIA.API.Melrorix.Request.Account{
	[APIMetadata("/api/v2/account/getChangedAdgroupId")]
	[Serializable]
	public class GetChangedCpcGrpIdRequest : RequestBase
	{
		public GetChangedCpcGrpIdRequestType body { set;get; }
	}
}
