/*
 * Serializable settings and totals for one account, held by the get and update account responses
 * and the update request; opt carries extra key-value entries.
 */
using System;

namespace RENNOTIA.API.Melrorix.Request.Account
{
[Serializable]
    public class AccountInfoType
    {
        public long accountid{ set; get; }
        public double balance{ set; get; }
        public double totalCost{ set; get; }
        public double totalPay{ set; get; }
        /// <summary>
        /// Nullable, so budget can be absent, unlike the plain double totals above it.
        /// </summary>
        public Nullable<double> budget{ set; get; }
        public Int32 type{ set; get; }
        public Int32[] regions{ set; get; }
        public string[] excludeIps{ set; get; }
        public string[] domains{ set; get; }
        public budgetOfflineTime[] budgetOfflineTime{ set; get; }
        public Int32 accountLevel{ set; get; }
        public OptType opt{ set; get; }
        
    }
}
