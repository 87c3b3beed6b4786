/*
 * Request whose APIMetadata attribute names the getChangedItemId path, with a
 * GetChangedCpcMaterialIdRequestType body.
 */
using System;
using Melrorix.Framework;


namespace RENNOTIA.API.Melrorix.Request.Account{
	[APIMetadata("/api/v2/account/getChangedItemId")]
	[Serializable]
	public class GetChangedCpcMaterialIdRequest : RequestBase
	{
		public GetChangedCpcMaterialIdRequestType body { set;get; }
	}
}
