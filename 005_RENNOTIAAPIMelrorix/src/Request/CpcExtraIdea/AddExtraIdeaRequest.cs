/*
 * Request whose APIMetadata attribute names the addExtraIdea path, with an AddExtraIdeaRequestType
 * body.
 */
using System;
using Melrorix.Framework;


namespace RENNOTIA.API.Melrorix.Request.CpcExtraIdea{
	[APIMetadata("/api/v2/cpcextraidea/addExtraIdea")]
	[Serializable]
	public class AddExtraIdeaRequest : RequestBase
	{
		public AddExtraIdeaRequestType body { set;get; }
	}
}
