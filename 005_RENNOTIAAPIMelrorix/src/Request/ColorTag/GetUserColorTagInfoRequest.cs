/*
 * Request whose APIMetadata attribute names the getUserColorTagInfo path, with a
 * GetUserColorTagInfoRequestType body.
 */
using System;
using Melrorix.Framework;


namespace RENNOTIA.API.Melrorix.Request.ColorTag{
	[APIMetadata("/api/v2/colortag/getUserColorTagInfo")]
	[Serializable]
	public class GetUserColorTagInfoRequest : RequestBase
	{
		public GetUserColorTagInfoRequestType body { set;get; }
	}
}
