/*
 * Body holding one integer tagType to look up.
 */
using System;



namespace RENNOTIA.API.Melrorix.Request.ColorTag{
	[Serializable]
	public class GetUserColorTagInfoRequestType
	{
	    public Int32 tagType { set;get; }
	}
}
