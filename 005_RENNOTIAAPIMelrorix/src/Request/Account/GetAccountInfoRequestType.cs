/*
 * Empty serializable body type used by GetAccountInfoRequest; it declares no fields.
 */
using System;



namespace RENNOTIA.API.Melrorix.Request.Account{
	[Serializable]
	public class GetAccountInfoRequestType
	{
	}
}
