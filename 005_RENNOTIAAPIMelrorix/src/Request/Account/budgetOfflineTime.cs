/*
 * Entry pairing an integer flag with a DateTime; AccountInfoType holds an array of these.
 */
using System;

namespace RENNOTIA.API.Melrorix.Request.Account
{
[Serializable]
    public class budgetOfflineTime
    {
        public Int32 flag{ set; get; }
        public DateTime time{ set; get; }
        
    }
}
