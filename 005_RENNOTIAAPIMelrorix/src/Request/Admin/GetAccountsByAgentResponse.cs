/*
 * One page of AccountType results, together with totalCount, pageSize and pageNo for paging.
 */
using System;



namespace RENNOTIA.API.Melrorix.Request.Admin{
	[Serializable]
	public class GetAccountsByAgentResponse
	{
	    public AccountType[] accountTypeVos { set;get; }
	    public Int32 totalCount { set;get; }
	    public Int32 pageSize { set;get; }
	    public Int32 pageNo { set;get; }
	}
}
