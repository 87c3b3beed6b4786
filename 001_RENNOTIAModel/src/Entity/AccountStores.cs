/*
 * Groups stores under provinces. These types are what Account.AccountStores serialises into, and
 * parses back out of, the Account.Stores JSON string.
 */
using Melrorix.Framework.Database;
using RENNOTIA.Common;
using RENNOTIA.Model.MelrorixEnum;
using System.Collections.Generic;

namespace RENNOTIA.Model.Entity
{
    public class AccountStores
    {
        public List<AccountStoreProvince> StoreProvinces { get; set; }
    }

    public class AccountStoreProvince
    {
        public string Name { get; set; }
        public List<AccountStore> Stores { get; set; }
    }

    public class AccountStore
    {
        public long Id { get; set; }
        public string Name { get; set; }
        public string BranchName { get; set; }
    }
}
