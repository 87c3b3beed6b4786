/*
 * Request whose APIMetadata attribute names the getChangedId path, with a GetChangedIdRequestType
 * body.
 */
using System;
using Melrorix.Framework;


namespace RENNOTIA.API.Melrorix.Request.Account{
	[APIMetadata("/api/v2/account/getChangedId")]
	[Serializable]
	public class GetChangedIdRequest : RequestBase
	{
		public GetChangedIdRequestType body { set;get; }
	}
}
