/*
 * Response holder with a single AccountInfoType property.
 */
using System;



namespace RENNOTIA.API.Melrorix.Request.Account{
	[Serializable]
	public class UpdateAccountInfoResponse
	{
	    public AccountInfoType accountInfoType { set;get; }
	}
}
