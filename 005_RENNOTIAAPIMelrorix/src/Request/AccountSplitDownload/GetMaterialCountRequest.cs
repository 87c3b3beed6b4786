/*
 * Request whose APIMetadata attribute names the getMaterialCount path, with a
 * GetMaterialCountRequestType body.
 */
using System;
using Melrorix.Framework;


namespace RENNOTIA.API.Melrorix.Request.AccountSplitDownload{
	[APIMetadata("/api/v2/accountsplitdownload/getMaterialCount")]
	[Serializable]
	public class GetMaterialCountRequest : RequestBase
	{
		public GetMaterialCountRequestType body { set;get; }
	}
}
