/*
 * Turns an account CSV into one Account entity, stores it once for each MelrorixAdTypes value, and
 * then links the matching user record to the parsed account ID. Save drives the flow. GetAccounts
 * maps the header row to column positions and builds the entity from the data row, calling
 * SetStores to group the store cell by province. After the inserts, Save updates the user, loads
 * the plan/group dictionary for the passed key and sets IsAccountDownFinished on the shared
 * DownloadContext. It also sets that flag when any step inside its try block throws.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.IO;
using Melrorix.Windows.MyClass;
using RENNOTIA.Common;
using RENNOTIA.Model.Entity;
using Melrorix.StartUp.Core.Transfer.Download;
using Caliburn.Micro;
using RENNOTIA.Bll;
using RENNOTIA.Bll.Interfaces;
using RENNOTIA.Bll.ModelService;
using RENNOTIA.Model;
using RENNOTIA.BizConstants;
using RENNOTIA.API.Melrorix;
using RENNOTIA.Model.MelrorixEnum;


namespace Melrorix.StartUp.Core.Transfer.DownIncrement.Downloader
{

    /// <summary>
    /// Work goes only through Save; the inherited DoSave path throws NotSupportedException.
    /// </summary>
    public class AccountDownloader: BaseDownloader, IDownloader
    {
        private string _resultLblTextTemplate;
        /// <summary>
        /// Resolved once in the constructor from the Caliburn.Micro IoC container and reused for
        /// every per-ad-type insert.
        /// </summary>
        private IAccountBusiness accountBusiness;

        public AccountDownloader(DownloadContext context)
        {
            DownType =  DownType.Account;
            DownloadTypeDisplay = "账户";
            
            accountBusiness = IoC.Get<IAccountBusiness>();

            DownloadContext = context;
        }

        /// <summary>
        /// Returns -1 when GetAccounts produces no account, which happens for an empty file or a
        /// header-only file. Returns 1 after the inserts and the user update. Any failure is
        /// rethrown rather than returned, and model.url is used only in the log line.
        /// </summary>
        public int Save(DBKey dbkey, SGmodel model, DownloadSaveCallback callback)
        {
            try
            {
                var watch = new System.Diagnostics.Stopwatch();
                watch.Start();
                Console.WriteLine(GetHashCode());
                var userBus = IoC.Get<IUserBusiness>();

                var account = GetAccounts(DownloadContext.User.Name, model.csvPath, EnCoding);
                if (account == null)
                {                    
                    Log.Info("读取CSV文件 获取账户信息失败 " + model.url);
                    return -1;
                }
                // The parsed row carries no UUID or company, so both come from the context user; a
                // null or empty company is stored as an empty string.
                account.UUID = DownloadContext.User.Useruuid;
                account.Company = string.IsNullOrEmpty(DownloadContext.User.Company) ? "" : DownloadContext.User.Company;

                // The same account entity is inserted under a separate DBKey for every
                // MelrorixAdTypes value; only AdType differs between the keys.
                foreach (int adType in Enum.GetValues(typeof(MelrorixAdTypes)))
                {
                    // A fresh key is built for each ad type, so the caller's dbkey is never
                    // modified and stays usable for LoadPlanGroupDic below.
                    var newDBKey=new DBKey();
                    newDBKey.Type = dbkey.Type;
                    newDBKey.Key = dbkey.Key;
                    newDBKey.AdType = (MelrorixAdTypes)adType;
                    accountBusiness.Insert(newDBKey, account);
                }
                watch.Stop();
                Log.Info(string.Format("插入账户信息：{0}毫秒", watch.ElapsedMilliseconds));
                // Reset followed by Start makes the second timing cover only the user update and
                // the dictionary load, not the inserts.
                watch.Reset();
                //本地存起来要对应一个账户才可以的。
                watch.Start();
                // The UUID was just copied from the context user, so the user is first looked up
                // by that; if none is found, the lookup falls back to the parsed account ID.
                var user = userBus.GetModelByUseruuid(account.UUID);
                if (user == null)
                {
                    user = userBus.GetUserByAccountId(account.AccountID);
                }
                user.AccountID = account.AccountID;
                user.Use = UseType.Current;
                userBus.Update(user);

                // Uses the original dbkey, not the per-ad-type copies created in the loop.
                DownloadContext.LoadPlanGroupDic(dbkey);

                DownloadContext.IsAccountDownFinished = true;

                watch.Stop();
                Log.Info(string.Format("插入用户信息：{0}毫秒", watch.ElapsedMilliseconds));
                return 1;
            }
            catch (Exception ex)
            {
                DownloadContext.IsAccountDownFinished = true;
                Log.Error("获取账户信息异常:",ex);
                // Every exception, including the disk-space message raised by GetAccounts, reaches
                // the caller as this one generic message; the underlying cause appears only in the
                // log.
                throw new Exception("下载物料失败，请稍后重试!");
            }

        }
        /// <summary>
        /// 解析ACCOUNT
        /// </summary>
        /// <param name="aPath"></param>
        /// <param name="aEncoding"></param>
        /// <returns></returns>
        private RENNOTIA.Model.Entity.Account GetAccounts(string aAccountName, string aPath, Encoding aEncoding)
        {
            // Stays null when the file has no data row after the header, which Save reports as -1.
            RENNOTIA.Model.Entity.Account account = null;
            using (StreamReader sreader = new StreamReader(aPath, aEncoding))
            {
                string readLine = string.Empty;
                bool colNamesFlag = true;
                string[] arrline = null;
                // Slots 0 to 10 hold the column positions of the eleven recognised headers. A
                // header that is absent leaves its slot at 0, so that field is read from column 0.
                int[] arrcol = new int[11];
                int intColLength = 0;
                while (!sreader.EndOfStream)
                {
                    //eg: item[0]= "1"  item[1]= "2012-09-07 11:30:50.0"
                    readLine = sreader.ReadLine();
                    if (readLine == null) { break; }//跳出循环
                    arrline = ReadCSVBase.GetReadLine(readLine);
                    // Blank or unparseable lines are skipped, so the header is the first line that
                    // parses to at least one cell.
                    if (arrline == null || arrline.Length == 0) continue;

                    int item0length = 0;

                    if (colNamesFlag)
                    {
                        item0length = arrline.Length;//11
                        for (int j = 0; j < item0length; j++)
                        {
                            switch (arrline[j])
                            {
                                case "账户ID":
                                    arrcol[0] = j;
                                    break;
                                case "账户余额":
                                    arrcol[1] = j;
                                    break;
                                case "账户累积消费":
                                    arrcol[2] = j;
                                    break;
                                case "账户投资":
                                    arrcol[3] = j;
                                    break;
                                case "账户预算":
                                    arrcol[4] = j;
                                    break;
                                case "投放地区代码":
                                    arrcol[5] = j;
                                    break;
                                case "投放地区名称":
                                    arrcol[6] = j;
                                    break;
                                case "IP排除列表":
                                    arrcol[7] = j;
                                    break;
                                case "账户开放域名列表":
                                    arrcol[8] = j;
                                    break;
                                case "用户星级":
                                    arrcol[9] = j;
                                    break;
                                case "账户门店":
                                    arrcol[10] = j;
                                    break;
                            }
                        }
                        // Only the first parsed line is treated as the header; every later line is
                        // treated as data.
                        colNamesFlag = false;
                    }
                    else
                    {
                        try
                        {
                            // Each data row builds a new Account that replaces the previous one,
                            // so the value returned is the last data row. For example, a header
                            // plus three rows yields the third row's account.
                            account = new RENNOTIA.Model.Entity.Account();

                            account.AccountName = aAccountName;

                            DateTime createTime = DateTime.Now;
                            account.CreateTime = createTime;

                            DateTime updateTime = DateTime.Now; ;
                            account.UpdateTime = updateTime;

                            account.Tag = OnlineType.Normal;
                            account.TagBackup = account.Tag;

                            account.LocalState = ErrorCode.Success;

                            intColLength = arrline.Length;

                            // Each field is read only when the row has a cell at its mapped
                            // position. For example, in a 5-cell row with StarLevel mapped to
                            // column 9, StarLevel is skipped and keeps its default.
                            if (intColLength > arrcol[0]) account.AccountID = MyConvert.ToLong(arrline[arrcol[0]]);

                            if (intColLength > arrcol[1]) account.Balance = MyConvert.ToDouble(arrline[arrcol[1]]);

                            if (intColLength > arrcol[2]) account.TotalCost = MyConvert.ToDouble(arrline[arrcol[2]]);

                            if (intColLength > arrcol[3]) account.TotalPay = MyConvert.ToDouble(arrline[arrcol[3]]);

                            if (intColLength > arrcol[4])
                            {
                                account.Budget = MyConvert.ToDouble(arrline[arrcol[4]]);
                                account.BudgetBackup = account.Budget;
                                account.BudgetTag = ColumnState.Normal;
                            }

                            if (intColLength > arrcol[5])
                            {
                                string regions = arrline[arrcol[5]];

                                int[] arrayRegions = new int[] { };


                                // An empty regions cell leaves RegionsArray unassigned, but the
                                // backup and tag below are still set.
                                if (!string.IsNullOrEmpty(regions))
                                {
                                    // The escaped pattern splits on the literal "||", so "3||1||"
                                    // gives "3", "1" and a trailing empty segment.
                                    var regionsstr = Regex.Split(regions, "\\|\\|");
                                    arrayRegions = new int[regionsstr.Length];

                                    for (int i = 0; i < arrayRegions.Length; i++)
                                    {
                                        // Empty segments leave 0 in their slot, so the example
                                        // above becomes 3, 1, 0 and, after sorting, 0, 1, 3.
                                        if (string.IsNullOrEmpty(regionsstr[i])) continue;
                                        arrayRegions[i] = MyConvert.ToInt(regionsstr[i]);

                                    }

                                    //根据账户Id是否为 有市的账户进行调整数据
                                    var regionsFromFile = new List<int>(arrayRegions);
                                    //找省的Code
                                    var provinceCodes = new List<int>();
                                    regionsFromFile.Sort();
                                    // Whether codes are expanded depends on this account-type
                                    // check for "region_city"; otherwise the sorted file codes are
                                    // stored unchanged.
                                    if (BAccount.IsSmallAccountOrFullAccount(Convert.ToInt64(account.AccountID), "region_city"))
                                    {
                                        //get from reginon
                                        var provinceCodeCityCodeMap = RegionService.getProviceCodeCityCodeDic();
                                        foreach (var region in regionsFromFile)
                                        {
                                            //是省市一体账户需要，把文件中的省Code替换为市Code
                                            if (provinceCodeCityCodeMap.ContainsKey(region))
                                            {

                                                // A code that has an empty entry in the map, or no
                                                // entry at all, is kept as it is; otherwise it is
                                                // replaced by its mapped list. For example, if
                                                // sorted codes 1 and 2 arrive, 1 maps to 11 and 12,
                                                // and 2 is absent, the stored array is 11, 12, 2.
                                                if (provinceCodeCityCodeMap[region].Count == 0)
                                                {
                                                    provinceCodes.Add(region);

                                                }
                                                else
                                                {
                                                    provinceCodes.AddRange(provinceCodeCityCodeMap[region]);
                                                }
                                            }
                                            else
                                            {
                                                provinceCodes.Add(region);
                                            }
                                        }

                                        account.RegionsArray = provinceCodes.ToArray();
                                    }
                                    else
                                    {
                                        account.RegionsArray = regionsFromFile.ToArray();
                                    }


                                }

                                account.RegionsBackup = account.Regions;
                                account.RegionsTag = ColumnState.Normal;
                            }

                            if (intColLength > arrcol[7])
                            {
                                // Regex.Split on an empty cell returns one empty string, so an
                                // empty exclusion cell still yields a one-element array.
                                account.ExcludeIpsArray = Regex.Split(arrline[arrcol[7]], "\\|\\|");
                                account.ExcludeIpsBackup = account.ExcludeIps;
                                account.ExcludeIpsTag = ColumnState.Normal;
                            }

                            if (intColLength > arrcol[8])
                            {
                                account.domainsArray = Regex.Split(arrline[arrcol[8]], "\\|\\|");
                            }

                            if (intColLength > arrcol[9])
                            {
                                account.StarLevel = MyConvert.ToInt(arrline[arrcol[9]]);
                            }
                            if (intColLength > arrcol[10])
                            {
                                // Any error raised inside SetStores is caught below and rethrown
                                // with the generic message.
                                SetStores(account, arrline[arrcol[10]]);
                            }
                        }
                        catch (Exception ex)
                        {
                            Log.Error("Parse Account Errors: ",ex);
                            // The message text is the only thing that separates a disk-space
                            // failure from any other parse failure.
                            if (ex.Message.ToString().Contains("disk is full"))
                            {
                                throw new Exception("磁盘空间已满,请清理磁盘空间后重试!");
                            }
                            else
                            {
                                throw new Exception("下载物料失败，请稍后重试!");
                            }
                        }
                    }
                }
            }
            return account;
        }

        /// <summary>
        /// 组装accountStore实体存在accout的stores属性中'存储时组装成'city||province
        /// </summary>
        /// <param name="account"></param>
        /// <param name="strStores"></param>
        private void SetStores(RENNOTIA.Model.Entity.Account account, string strStores)
        {
            // The cell holds store groups separated by "||", and each group holds four
            // "**"-separated parts: id, name, branch name and province. For example,
            // "7**A**B**P||8**C**D**P" gives one province P containing two stores.
            try
            {

                List<StoreDTO> storeList = new List<StoreDTO>();
                //准备worker中  account的区域信息  regionixis  ，北京市->1||总参医院门店
                foreach (var storesGroup in Regex.Split(strStores, "\\|\\|"))
                {
                    if (string.IsNullOrEmpty(storesGroup)) continue;
                    // A group with fewer than four parts, or with a non-numeric id, throws here;
                    // the exception is logged and rethrown, and GetAccounts then replaces it with
                    // its generic message.
                    var storeParts = Regex.Split(storesGroup, "\\*\\*");
                    storeList.Add(new StoreDTO()
                    {
                        Id = long.Parse(storeParts[0]),
                        Name = storeParts[1],
                        BranchName = storeParts[2],
                        Province = storeParts[3]
                    });
                }
                var accountStores = new AccountStores() { StoreProvinces = new List<AccountStoreProvince>() };
                // Creates one entry per distinct province name, sorted by name. Within each
                // province, stores keep the order in which they appear in the file.
                foreach (var provinceInfo in storeList.Select(m => m.Province).Distinct().OrderBy(m => m))
                {
                    var accountStoreProvince = new AccountStoreProvince()
                    {
                        Name = provinceInfo,
                        Stores = new List<AccountStore>()
                    };

                    foreach (var store in storeList.Where(m => m.Province == provinceInfo))
                    {
                        var accountStore = new AccountStore()
                        {
                            Id = store.Id,
                            Name = store.Name,
                            BranchName = store.BranchName
                        };
                        accountStoreProvince.Stores.Add(accountStore);
                    }

                    accountStores.StoreProvinces.Add(accountStoreProvince);
                }

                account.AccountStores = accountStores;
            }
            catch (Exception ex)
            {
                Log.Error("AccountDonwloader SetStores Error", ex);
                throw ex;
            }
        }

        public string GetResultLblText()
        {
            return null;
        }

        #region not implemented

        public override int DoSave(string aPath, DownloadSaveCallback callback)
        {
            throw new NotSupportedException();
        }

        #endregion

        #region Internal Struct

        /// <summary>
        /// Holds one parsed store group until the groups are regrouped by province.
        /// </summary>
        private struct StoreDTO
        {
            public long Id;
            public string Name;
            public string BranchName;
            public string Province;
        }

        #endregion
    }
}
