/*
 * Body holding the accountFileId string whose status is asked for.
 */
using System;

namespace RENNOTIA.API.Melrorix.Request.AccountSplitDownload
{
[Serializable]
    public class GetAccountSplitFileStatusRequestType
    {
        public string accountFileId{ set; get; }
        
    }
}
