/*
 * Body holding an array of CpcExIdeaType records to add.
 */
using System;



namespace RENNOTIA.API.Melrorix.Request.CpcExtraIdea{
	[Serializable]
	public class AddExtraIdeaRequestType
	{
	    public CpcExIdeaType[] extraIdeas { set;get; }
	}
}
