/*
 * Body holding the accountFileId string whose queue position is asked for.
 */
using System;

namespace RENNOTIA.API.Melrorix.Request.AccountSplitDownload
{
[Serializable]
    public class GetWaitingCountRequestType
    {
        public string accountFileId{ set; get; }
        
    }
}
