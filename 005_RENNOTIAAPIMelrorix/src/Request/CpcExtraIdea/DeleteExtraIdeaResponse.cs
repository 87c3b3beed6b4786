/*
 * Holds one property, named Object, that is typed only as object.
 */
using System;



namespace RENNOTIA.API.Melrorix.Request.CpcExtraIdea{
	[Serializable]
	public class DeleteExtraIdeaResponse
	{
	    public object Object { set;get; }
	}
}
