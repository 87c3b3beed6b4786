/*
 * Request whose APIMetadata attribute names the deleteExtraIdea path, with a
 * DeleteExtraIdeaRequestType body.
 */
using System;
using Melrorix.Framework;


namespace RENNOTIA.API.Melrorix.Request.CpcExtraIdea{
	[APIMetadata("/api/v2/cpcextraidea/deleteExtraIdea")]
	[Serializable]
	public class DeleteExtraIdeaRequest : RequestBase
	{
		public DeleteExtraIdeaRequestType body { set;get; }
	}
}
