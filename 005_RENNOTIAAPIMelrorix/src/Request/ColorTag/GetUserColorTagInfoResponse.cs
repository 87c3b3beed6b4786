/*
 * Holds an array of ColorTagType entries.
 */
using System;



namespace RENNOTIA.API.Melrorix.Request.ColorTag{
	[Serializable]
	public class GetUserColorTagInfoResponse
	{
	    public ColorTagType[] colorTagType { set;get; }
	}
}
