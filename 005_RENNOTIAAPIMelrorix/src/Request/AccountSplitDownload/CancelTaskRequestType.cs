/*
 * Body naming the accountFileId string of the task to cancel.
 */
using System;

namespace RENNOTIA.API.Melrorix.Request.AccountSplitDownload
{
[Serializable]
    public class CancelTaskRequestType
    {
        public string accountFileId{ set; get; }
        
    }
}
