/*
 * Body wrapping the AccountInfoType that UpdateAccountInfoRequest carries.
 */
using System;



namespace RENNOTIA.API.Melrorix.Request.Account{
	[Serializable]
	public class UpdateAccountInfoRequestType
	{
	    public AccountInfoType accountInfoType { set;get; }
	}
}
