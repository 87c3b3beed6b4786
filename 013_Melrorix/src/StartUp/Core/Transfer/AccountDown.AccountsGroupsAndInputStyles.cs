/*
 * Parses downloaded CSV exports into account, group, input-style and input-style-binding entities
 * and writes them to the local store. Each reader maps header names to column positions using the
 * first non-empty row. It then turns every later row into an entity with Tag set to
 * OnlineType.never and each editable field copied into its Backup field, tagged ColumnState.不标色.
 * Groups, styles and bindings are inserted through IoC-resolved business objects in batches of
 * 5000, and Refreshlabel reports each batch. The public Save methods time the readers and replace
 * any exception with one of two user messages, and GetInputStyleBind blocks until SaveInputStyle
 * has set isInputDown.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using Caliburn.Micro;
using RENNOTIA.Bll;
using RENNOTIA.Bll.Interfaces;
using RENNOTIA.Common;
using RENNOTIA.Model;
using RENNOTIA.Model.Entity;
using RENNOTIA.Model.MelrorixEnum;
using Melrorix.Windows.MyClass;
using Melrorix.Framework;
using Group = RENNOTIA.Model.Entity.Group;

namespace Melrorix.StartUp.Core.Transfer
{
    public partial class AccountDown
    {
        /// <summary>
        /// 解析账户物料 账户ID 账户余额 账户累积消费 账户投资 账户预算 投放地理 IP排除 账户域名列表 用户星级 用户门店列表
        /// </summary>
        private Account GetAccounts(string aAccountName, string aPath, Encoding aEncoding)
        {
            // Reads the whole file and returns the Account built from the last data row, because
            // each data row replaces account with a new object; a file with only a header, or with
            // nothing, yields null. AccountName comes from the caller, not from the file.
            Account account = null;
            using (StreamReader sr = new StreamReader(aPath, aEncoding))
            {
                string readLine = string.Empty;
                bool isHead = true;
                string[] parseResults = null;
                // One slot per known header, in the order of the switch below; a header that is
                // absent leaves its slot at 0, so that field is then read from the first column.
                int[] indexs = new int[11];
                int count = 0;
                while (!sr.EndOfStream)
                {
                    readLine = sr.ReadLine();
                    if (readLine == null) break;
                    parseResults = ReadCSVBase.GetReadLine(readLine);
                    // Rows that the CSV splitter returns as null or empty are skipped before the
                    // header check, so blank leading lines are not taken as the header.
                    if (parseResults == null || parseResults.Length == 0) continue;

                    int length = 0;

                    // The first parsed row is the header; matching is by exact string, so a title
                    // with different spelling or extra spaces is not mapped.
                    if (isHead)
                    {
                        length = parseResults.Length;
                        for (int i = 0; i < length; i++)
                        {
                            switch (parseResults[i])
                            {
                                case "账户ID":
                                    indexs[0] = i;
                                    break;
                                case "账户余额":
                                    indexs[1] = i;
                                    break;
                                case "账户累积消费":
                                    indexs[2] = i;
                                    break;
                                case "账户投资":
                                    indexs[3] = i;
                                    break;
                                case "账户预算":
                                    indexs[4] = i;
                                    break;
                                case "投放地区代码":
                                    indexs[5] = i;
                                    break;
                                case "投放地区名称":
                                    indexs[6] = i;
                                    break;
                                case "IP排除列表":
                                    indexs[7] = i;
                                    break;
                                case "账户开放域名列表":
                                    indexs[8] = i;
                                    break;
                                case "用户星级":
                                    indexs[9] = i;
                                    break;
                                case "账户门店":
                                    indexs[10] = i;
                                    break;
                                default:
                                    break;
                            }
                        }
                        isHead = false;
                        continue;
                    }
                    else
                    {
                        try
                        {
                            // Defaults for a freshly downloaded account: Tag and TagBackup are
                            // both OnlineType.never, and LocalState is ErrorCode.成功.
                            account = new Account();
                            account.AccountName = aAccountName;
                            account.CreateTime = DateTime.Now;
                            account.UpdateTime = DateTime.Now;
                            account.Tag = OnlineType.never;
                            account.TagBackup = account.Tag;
                            account.LocalState = ErrorCode.成功;

                            // Each field is read only when the row has more cells than its mapped
                            // index, so short rows leave those properties at their defaults
                            // instead of throwing.
                            count = parseResults.Length;

                            if (count > indexs[0])
                            {
                                account.AccountID = parseResults[indexs[0]].ToLong();
                            }
                            if (count > indexs[1])
                            {
                                account.Balance = parseResults[indexs[1]].ToDouble();
                            }

                            if (count > indexs[2])
                            {
                                account.TotalCost = parseResults[indexs[2]].ToDouble();
                            }

                            if (count > indexs[3])
                            {
                                account.TotalPay = parseResults[indexs[3]].ToDouble();
                            }
                            if (count > indexs[4])
                            {
                                // Budget is copied to BudgetBackup as soon as it is read, so the
                                // backup holds the downloaded figure.
                                account.Budget = parseResults[indexs[4]].ToDouble();
                                account.BudgetBackup = account.Budget;
                                account.BudgetTag = ColumnState.不标色;
                            }
                            if (count > indexs[5])
                            {
                                // Region codes are joined by '||'. Empty pieces stay 0 in the
                                // array, and the list is sorted ascending before any expansion.
                                string strRegion = parseResults[indexs[5]];
                                int[] aRegions = new int[0];
                                if (!string.IsNullOrEmpty(strRegion))
                                {
                                    string[] strArr = Regex.Split(strRegion, "\\|\\|");
                                    aRegions = new int[strArr.Length];
                                    for (int i = 0; i < aRegions.Length; i++)
                                    {
                                        if (!string.IsNullOrEmpty(strArr[i]))
                                        {
                                            aRegions[i] = strArr[i].ToInt();
                                        }
                                    }
                                    List<int> aRegionsList = new List<int>(aRegions);

                                    List<int> resultlist = new List<int>();
                                    aRegionsList.Sort();
                                    // When this check passes, each code that is a key with a
                                    // non-empty list in the getProviceCodeCityCodeDic dictionary
                                    // is replaced by that list. Codes that are not keys, or whose
                                    // list is empty, are kept as they are. Example: sorted [1, 2],
                                    // with dic[1] = [101, 102] and 2 not a key, gives [101, 102,
                                    // 2].
                                    if (BAccount.IsSmallAccountOrFullAccount(
                                        Convert.ToInt64(account.AccountID),
                                        "region_city"))//账户级别大于等于市级才进行修正
                                    {
                                        var dic = RENNOTIA.Model.RegionService.getProviceCodeCityCodeDic();
                                        foreach (var code in aRegionsList)
                                        {
                                            if (dic.ContainsKey(code))
                                            {
                                                if (dic[code].Count != 0)
                                                {
                                                    resultlist.AddRange(dic[code]);
                                                }
                                                else
                                                {
                                                    resultlist.Add(code);
                                                }
                                            }
                                            else
                                            {
                                                resultlist.Add(code);
                                            }
                                        }
                                        account.RegionsArray = resultlist.ToArray();
                                    }
                                    else
                                    {
                                        // Otherwise the sorted codes are stored without expansion.
                                        account.RegionsArray = aRegionsList.ToArray();
                                    }
                                    
                                }
                                // Runs even when the region cell is empty; in that case
                                // RegionsArray is not assigned in this block.
                                account.RegionsBackup = account.Regions;
                                account.RegionsTag = ColumnState.不标色;
                            }

                            if (count > indexs[7])
                            {
                                // IP exclusions and domains are split on '||' without dropping
                                // empty pieces, so an empty cell produces a one-element array
                                // holding an empty string.
                                account.ExcludeIpsArray = Regex.Split(parseResults[indexs[7]], "\\|\\|");
                                account.ExcludeIpsBackup = account.ExcludeIps;
                                account.ExcludeIpsTag = ColumnState.不标色;
                            }
                            if (count > indexs[8])
                            {
                                account.domainsArray = Regex.Split(parseResults[indexs[8]], "\\|\\|");
                            }

                            if (count > indexs[9])
                            {
                                account.StarLevel = parseResults[indexs[9]].ToInt();
                            }

                            if (count > indexs[10])
                            {
                                // A store-parsing failure propagates to the catch below, which
                                // ends the whole account read.
                                SetStores(account, parseResults[indexs[10]]);
                            }
                        }
                        catch (Exception ex)
                        {
                            // Any failure is logged with its cause and replaced by a new exception
                            // carrying only a user message. Messages containing 'disk is full' get
                            // the disk message; all others get the generic download message.
                            _log.Error("Parse Account Errors: ", ex);
                            if (ex.Message.ToString().Contains("disk is full")) { throw new Exception("磁盘空间已满,请清理磁盘空间后重试!"); }
                            throw new Exception("下载物料失败，请稍后重试!");
                        }
                    }
                }
            }

            return account;
        }
        /// <summary>
        /// 设置门店
        /// </summary>
        private void SetStores(Account account, string strStores)
        {
            // Turns a '||'-separated list of stores into an AccountStores grouped by province.
            // Each store has fields joined by '**' in the order id, name, branch name, province.
            // Example: '1**A**B**P2||2**C**D**P1' gives province P1 with store 2, then P2 with
            // store 1. Blank entries are skipped.
            try
            {
                List<StoreDTO> stores = new List<StoreDTO>();
                string[] storearrs = Regex.Split(strStores, "\\|\\|");
                foreach (var storeStr in storearrs)
                {
                    if (string.IsNullOrEmpty(storeStr)) continue;
                    string[] store = Regex.Split(storeStr, "\\*\\*");
                    // An entry with fewer than four fields, or with a non-numeric id, throws here.
                    // The exception is logged and rethrown.
                    stores.Add(new StoreDTO { Id = long.Parse(store[0]), Name = store[1], BranchName = store[2], Province = store[3] });
                }

                AccountStores accountStoress = new AccountStores();
                accountStoress.StoreProvinces = new List<AccountStoreProvince>();

                // Provinces are deduplicated and sorted with the default string comparer; within
                // each province, stores keep their file order.
                var provinceInfos = stores.Select(i => i.Province).Distinct().OrderBy(i => i);
                foreach (var provinceInfo in provinceInfos)
                {
                    AccountStoreProvince storeProvince = new AccountStoreProvince();
                    storeProvince.Name = provinceInfo;
                    storeProvince.Stores = new List<AccountStore>();

                    var provinceStores = stores.Where(i => i.Province == provinceInfo);
                    foreach (var store in provinceStores)
                    {
                        AccountStore accountStore = new AccountStore();
                        accountStore.Id = store.Id;
                        accountStore.Name = store.Name;
                        accountStore.BranchName = store.BranchName;
                        storeProvince.Stores.Add(accountStore);
                    }

                    accountStoress.StoreProvinces.Add(storeProvince);
                }

                account.AccountStores = accountStoress;
            }
            catch (Exception ex)
            {
                _log.Error("AccountDonwloader SetStores Error", ex);
                throw ex;
            }
        }

        /// <summary>
        /// Imports the group CSV at model.csvPath in batches of 5000 and returns the number of
        /// groups inserted. Unlike the other Save methods it does not check that the file exists,
        /// so a missing file ends in the generic failure message.
        /// </summary>
        public int SaveGroup(SGmodel model, DBKey dbkey)
        {
            try
            {
                Stopwatch watch = new Stopwatch();
                watch.Reset();
                watch.Start();
                // aEnCoding is the instance encoding, shared with the idea and input-style
                // imports.
                int count = GetGroups(model.csvPath, dbkey, aEnCoding, 5000);
                watch.Stop();
                _log.Info(string.Format("11.获取并插入推广组：  {0}个, {1} 毫秒", count, watch.ElapsedMilliseconds));
                return count;
            }
            catch (Exception ex)
            {
                _log.Error("获取并插入推广组异常:", ex);
                if(ex.Message.ToString().Contains("disk is full")) { throw new Exception("磁盘空间已满,请清理磁盘空间后重试!"); }
                throw new Exception("下载物料失败，请稍后重试!");
            }
        }

        /// <summary>
        /// Streams the group CSV and skips any row whose group ID was already seen. It inserts
        /// groups in batches of batchCount and returns the count of groups kept.
        /// </summary>
        private int GetGroups(string aPath, DBKey dbkey, Encoding aEncoding, int batchCount)
        {
            int count = 0;
            using (StreamReader sr = new StreamReader(aPath, aEncoding))
            {
                // Resolved once and reused for every batch insert.
                IGroupBusiness groupBusiness = IoC.Get<IGroupBusiness>();
                bool isHead = true;
                int[] indexs = new int[9];
                // A single timestamp shared by every group in this import.
                DateTime ndt = DateTime.Now;
                string readLine = string.Empty;
                string[] parseResults = null;
                int length = 0;
                List<Group> list = new List<Group>();
                // Group IDs already added; a later row with the same ID is dropped, so the first
                // occurrence wins.
                HashSet<long> hash = new HashSet<long>();
                while ((readLine = sr.ReadLine()) != null)
                {
                    parseResults = ReadCSVBase.GetReadLine(readLine);
                    if (parseResults == null) continue;
                    if (parseResults.Length == 0) continue;

                    if (isHead)
                    {
                        for (int i = 0; i < parseResults.Length; i++)
                        {
                            switch (parseResults[i])
                            {
                                case "推广计划ID":
                                    indexs[0] = i;
                                    break;
                                case "推广组ID":
                                    indexs[1] = i;
                                    break;
                                case "推广组名称":
                                    indexs[2] = i;
                                    break;
                                case "推广组出价":
                                    indexs[3] = i;
                                    break;
                                case "推广组否定关键词":
                                    indexs[4] = i;
                                    break;
                                case "推广组精确否定关键词":
                                    indexs[5] = i;
                                    break;
                                case "暂停/取消暂停推广组":
                                    indexs[6] = i;
                                    break;
                                case "推广组状态":
                                    indexs[7] = i;
                                    break;
                                case "deepLink链接":
                                    indexs[8] = i;
                                    break;
                                default:
                                    break;
                            }
                        }
                        isHead = false;
                        continue;
                    }
                    else
                    {
                        try
                        {
                            Group objGroup = new Group();
                            objGroup.CreateTime = ndt;
                            objGroup.UpdateTime = ndt;
                            objGroup.Tag = OnlineType.never;
                            objGroup.TagBackup = objGroup.Tag;
                            objGroup.LocalState = ErrorCode.成功;
                            objGroup.IsNew = 0;
                            objGroup.IsMerged = false;

                            length = parseResults.Length;
                            if (length > 0)
                            {
                                long planid = parseResults[indexs[0]].ToLong();
                                objGroup.CpcPlanId = planid;
                                // Planuuid must be set before GetGroupRepeatTag below, which reads
                                // it together with GroupName.
                                objGroup.Planuuid = GetPlanUUid(planid, dbkey);
                            }
                            if (length > 1)
                            {
                                long gid = parseResults[indexs[1]].ToLong();
                                if (hash.Contains(gid))
                                {
                                    // Inside the try, continue skips the rest of the row, so a
                                    // duplicate is neither counted nor inserted.
                                    continue;
                                }
                                objGroup.GroupId = gid;
                                objGroup.UUID = GetGroupUUid(gid, dbkey);
                            }
                            if (length > 2)
                            {
                                string gname = parseResults[indexs[2]];
                                objGroup.GroupName = gname;
                                objGroup.GroupNameBackup = objGroup.GroupName;
                                objGroup.GroupNameTag = ColumnState.不标色;
                            }
                            if (length > 3)
                            {
                                objGroup.MaxPrice = parseResults[indexs[3]].ToDouble();
                                objGroup.MaxPriceBackup = objGroup.MaxPrice;
                                objGroup.MaxPriceTag = ColumnState.不标色;
                            }
                            if (length > 4)
                            {
                                objGroup.NegativeWordsArray = Regex.Split(parseResults[indexs[4]], "\\|\\|");
                                objGroup.NegativeWordsBackup = objGroup.NegativeWords;
                                objGroup.NegativeWordsTag = ColumnState.不标色;
                            }
                            if (length > 5)
                            {
                                objGroup.ExactNegativeWordsArray = Regex.Split(parseResults[indexs[5]], "\\|\\|");
                                objGroup.ExactNegativeWordsBackup = objGroup.ExactNegativeWords;
                                objGroup.ExactNegativeWordsTag = ColumnState.不标色;
                            }
                            if (length > 6)
                            {
                                objGroup.Pause = parseResults[indexs[6]].ToBool();
                                objGroup.PauseBackup = objGroup.Pause;
                                objGroup.PauseTag = ColumnState.不标色;
                            }
                            if (length > 7)
                            {
                                // The cell is converted with ToInt and cast to StatusAll; an enum
                                // cast accepts any integer, so no range check happens here.
                                objGroup.Status = (StatusAll)parseResults[indexs[7]].ToInt();

                            }

                            // Computed after the plan UUID and name are filled in; a row that
                            // lacks them passes their defaults.
                            objGroup.RepeatTag = RENNOTIA.Bll.ModelService.GroupValue.GetGroupRepeatTag(objGroup.Planuuid, objGroup.GroupName);
                            string deepLink = null;
                            if (length > 8)
                            {
                                deepLink = parseResults[indexs[8]];
                            }
                            // A missing deepLink column stores an empty string, never null.
                            objGroup.DeepLink = deepLink ?? "";
                            objGroup.DeepLinkBackup = objGroup.DeepLink;
                            objGroup.DeepLinkTag = ColumnState.不标色;

                            hash.Add(objGroup.GroupId);
                            list.Add(objGroup);
                            // count rises only for kept rows, and every batchCount-th kept row
                            // triggers an insert and clears the list. Example with batchCount 5000
                            // and 12,345 kept rows: two inserts of 5000 happen here, then 2,345
                            // after the loop.
                            if (++count % batchCount == 0)
                            {
                                groupBusiness.InsertList(dbkey, list);
                                Refreshlabel("group", batchCount, 0);
                                list.Clear();
                            }
                        }
                        catch (Exception ex)
                        {
                            _log.Error("Parse Group Errors: ", ex);
                            throw ex;
                        }
                    }
                }
                // Flushes the remainder. When count is an exact multiple of batchCount the list is
                // empty and Refreshlabel receives 0.
                groupBusiness.InsertList(dbkey, list);
                Refreshlabel("group", count % batchCount, 0);
                list.Clear();
            }
            return count;
        }
        /// <summary>
        /// Imports ideas through GetIdeas only when the file exists, and returns its two counts, or
        /// [0, 0] when the file is missing. Failures are logged by message only and rethrown as a
        /// user message.
        /// </summary>
        public int[] SaveIdea(SGmodel model, DBKey dbkey, Dictionary<long, int> clickValueDic)
        {
            try
            {
                int[] arr = new int[2];
                Stopwatch watch = new Stopwatch();
                if (File.Exists(model.csvPath))
                {
                    watch.Reset();
                    watch.Start();
                    arr = GetIdeas(model, dbkey, aEnCoding, 5000, clickValueDic);
                    watch.Stop();

                    _log.Info(string.Format("获取并插入创意信息：原{0}个, 影{1}个， {2} 毫秒", arr[0], arr[1], watch.ElapsedMilliseconds));

                }
                return arr;
            }
            catch (Exception ex)
            {
                _log.Error("获取并插入创意信息异常:" + ex.Message);
                if (ex.Message.ToString().Contains("disk is full")) { throw new Exception("磁盘空间已满,请清理磁盘空间后重试!"); }
                throw new Exception("下载物料失败，请稍后重试!");
            }
        }

        /// <summary>
        /// Imports input-style bindings only if the file exists. The call blocks inside
        /// GetInputStyleBind until SaveInputStyle has run on the same instance, so that method must
        /// run first or on another thread.
        /// </summary>
        public void SaveInputStyleBind(SGmodel model, DBKey dbkey)
        {
            try
            {
                int count = 0;
                Stopwatch watch = new Stopwatch();
                if (File.Exists(model.csvPath))
                {
                    watch.Reset();
                    watch.Start();
                    count = GetInputStyleBind(model, dbkey, aEnCoding, 5000);
                    watch.Stop();
                    _log.Info(string.Format("获取并插入高级样式绑定信息：{0}个， {1} 毫秒", count, watch.ElapsedMilliseconds));
                }
            }
            catch (Exception ex)
            {
                _log.Error("获取并插入高级样式绑定信息异常:" + ex.Message);
                if (ex.Message.ToString().Contains("disk is full")) { throw new Exception("磁盘空间已满,请清理磁盘空间后重试!"); }
                throw new Exception("下载物料失败，请稍后重试!");
            }
        }

        private int GetInputStyleBind(SGmodel model, DBKey dbkey, Encoding aEncoding, int batchCount)
        {
            Stopwatch sw = new Stopwatch();
            sw.Start();
            int count = 0;
            // Polls every 500 ms until isInputDown is true; if SaveInputStyle never runs on this
            // instance, the loop never ends.
            while(!isInputDown){Thread.Sleep(500); }


            using (StreamReader sr = new StreamReader(model.csvPath, aEncoding))
            {
                List<InputStyleBind> list = new List<InputStyleBind>();
                bool isHead = true;
                int[] indexs = new int[5];
                string[] parseResults = null;
                while (!sr.EndOfStream)
                {
                    parseResults = ReadCSVBase.GetReadLine(sr.ReadLine());
                    if (parseResults == null || parseResults.Length == 0) continue;

                    if (isHead)
                    {
                        for (int i = 0; i < parseResults.Length; i++)
                        {
                            switch (parseResults[i])
                            {
                                case "推广计划ID":
                                    indexs[0] = i;
                                    break;
                                case "推广组ID":
                                    indexs[1] = i;
                                    break;
                                case "输入流样式ID":
                                    indexs[2] = i;
                                    break;
                                case "输入流样式加密ID":
                                    indexs[3] = i;
                                    break;
                                case "取消暂停/暂停":
                                    indexs[4] = i;
                                    break;
                                default:
                                    break;
                            }
                        }
                        isHead = false;
                        continue;
                    }
                    else
                    {
                        // A new binding is made for each row; rows are not deduplicated.
                        InputStyleBind styleBind = new InputStyleBind();
                        try
                        {

                            int dataLength = parseResults.Length;
                            // Bindings get OnlineType.never here but no timestamps or LocalState.
                            styleBind.Tag = OnlineType.never;
                            if (dataLength > 0)
                            {
                                styleBind.PlanId = parseResults[indexs[0]].ToLong();
                                styleBind.Planuuid = GetPlanUUid(styleBind.PlanId, dbkey);
                            }
                            if (dataLength > 1)
                            {
                                styleBind.GroupId = parseResults[indexs[1]].ToLong();
                                styleBind.Groupuuid = GetGroupUUid(styleBind.GroupId, dbkey);
                            }
                            if (dataLength > 2)
                            {
                                styleBind.StyleId = parseResults[indexs[2]].ToLong();
                                // BindId reuses the style ID, while Binduuid is freshly generated
                                // for every row; Styleuuid is looked up by style ID through
                                // GetInputUUid.
                                styleBind.BindId = styleBind.StyleId;
                                styleBind.Binduuid = BInputStyleBind.NewUUID(dbkey);
                                styleBind.Styleuuid = GetInputUUid(styleBind.StyleId, dbkey);
                            }

                            if (dataLength > 4)
                            {
                                styleBind.Pause = parseResults[indexs[4]].ToBool();
                                styleBind.PauseBackup = styleBind.Pause;
                                styleBind.PauseTag = ColumnState.不标色;
                            }


                            list.Add(styleBind);
                            // Same batching as the group import: every batchCount rows are
                            // inserted and the list is cleared.
                            if (++count % batchCount == 0)
                            {
                                IoC.Get<IInputStyleBindBusiness>().InsertList(dbkey, list);
                                Refreshlabel("inputStyleBind", batchCount, 0);
                                list.Clear();
                            }
                        }
                        catch (Exception ex)
                        {
                            _log.Error("Parse InputStyle Errors: ", ex);
                            throw ex;
                        }
                    }
                }
                // Flushes the remaining bindings; an empty list is passed when count is an exact
                // multiple of batchCount.
                IoC.Get<IInputStyleBindBusiness>().InsertList(dbkey, list);
                sw.Stop();
                Refreshlabel("inputStyleBind", count % batchCount, 0);
                list.Clear();
                list = null;
                indexs = null;
                parseResults = null;
            }
            return count;
        }

        /// <summary>
        /// Imports input styles when the file exists. It sets isInputDown on both the success and
        /// the failure path, which releases any GetInputStyleBind waiting on it.
        /// </summary>
        public void SaveInputStyle(SGmodel model, DBKey dbkey)
        {
            try
            {
                int[] arr=new int[2];
                Stopwatch watch = new Stopwatch();
                if (File.Exists(model.csvPath))
                {
                    watch.Reset();
                    watch.Start();
                    arr = GetInputStyle(model, dbkey, aEnCoding, 5000);
                    watch.Stop();
                    _log.Info(string.Format("获取并插入高级样式信息：原{0}个, 影{1}个， {2} 毫秒", arr[0],arr[1], watch.ElapsedMilliseconds));
                }
                // Reached even when the file does not exist, so a missing style file still
                // unblocks the binding import.
                this.isInputDown = true;
            }
            catch (Exception ex)
            {
                this.isInputDown = true;
                _log.Error("获取并插入高级样式信息异常:" + ex.Message);
                if (ex.Message.ToString().Contains("disk is full")) { throw new Exception("磁盘空间已满,请清理磁盘空间后重试!"); }
                throw new Exception("下载物料失败，请稍后重试!");
            }
        }
        /// <returns>0-原创数量，1-影子数量</returns>
        private int[] GetInputStyle(SGmodel model, DBKey dbkey, Encoding aEncoding, int batchCount)
        {
            Stopwatch sw = new Stopwatch();
            sw.Start();
            int countOrigin = 0;
            int countShadow = 0;
            int sum = 0;
            int[] arr=new int[2];
            // The CSV's directory, used as the source folder for downloaded pictures. csvPath must
            // contain a backslash; otherwise LastIndexOf returns -1 and Substring throws.
            string aPath = model.csvPath.Substring(0, model.csvPath.LastIndexOf("\\"));
            using (StreamReader sr = new StreamReader(model.csvPath, aEncoding))
            {
                List<InputStyle> list = new List<InputStyle>();
                bool isHead = true;
                int[] indexs = new int[8];
                string[] parseResults = null;
                while (!sr.EndOfStream)
                {
                    parseResults = ReadCSVBase.GetReadLine(sr.ReadLine());
                    if (parseResults == null || parseResults.Length == 0) continue;

                    if (isHead)
                    {
                        for (int i = 0; i < parseResults.Length; i++)
                        {
                            switch (parseResults[i])
                            {
                                case "输入流样式ID":
                                    indexs[0] = i;
                                    break;
                                case "输入流加密ID":
                                    indexs[1] = i;
                                    break;
                                case "主标题":
                                    indexs[2] = i;
                                    break;
                                case "副标题":
                                    indexs[3] = i;
                                    break;
                                case "图片":
                                    indexs[4] = i;
                                    break;
                                case "输入流样式状态":
                                    indexs[5] = i;
                                    break;
                                case "是否为修改未生效物料":
                                    indexs[6] = i;
                                    break;
                                case "审核不通过原因":
                                    indexs[7] = i;
                                    break;
                                default:
                                    break;
                            }
                        }
                        isHead = false;
                        continue;
                    }
                    else
                    {
                        // PicList is created before the try, so every style has a list even
                        // without a picture.
                        InputStyle inputStyle = new InputStyle();
                        inputStyle.PicList = new List<InputStylePic>();
                        try
                        {
                            int dataLength = parseResults.Length;
                            var isModified = false;
                            // The cell mapped to slot 6 decides whether the row is a shadow. A
                            // shadow gets IsShadow 1, is counted in countShadow and receives a new
                            // UUID. Other rows count as originals and reuse the UUID found for
                            // their style ID.
                            if (dataLength > 6)
                            {
                                isModified = parseResults[indexs[6]].ToBool();
                            }
                            if (dataLength > 7)
                            {
                                inputStyle.AuditFailedReason = MyConvert.ToString(parseResults[indexs[7]]);
                            }
                            inputStyle.CreateTime = DateTime.Now;
                            inputStyle.UpdateTime = DateTime.Now;
                            inputStyle.Tag = OnlineType.never;
                            inputStyle.LocalState = ErrorCode.成功;
                            inputStyle.IsShadow = isModified == true ? 1 : 0;
                            // Counts are incremented before the remaining cells are read; a later
                            // failure throws out of the method, so partial counts are never
                            // returned.
                            if (isModified)
                            {
                                countShadow++;
                            }
                            else
                            {
                                countOrigin++;
                            }
                            
                            if (dataLength > 0)
                            {
                                inputStyle.StyleId = parseResults[indexs[0]].ToLong();
                                inputStyle.UUID = isModified ? BInputStyle.NewUUID(dbkey) : GetInputUUid(inputStyle.StyleId, dbkey);
                            }
                            if (dataLength > 2)
                            {
                                inputStyle.MainTitle = parseResults[indexs[2]];
                                inputStyle.MainTitleBackup = inputStyle.MainTitle;
                                inputStyle.MainTitleTag = ColumnState.不标色;
                            }
                            if (dataLength > 3)
                            {
                                inputStyle.SubTitle = parseResults[indexs[3]];
                                inputStyle.SubTitleBackup = inputStyle.SubTitle;
                                inputStyle.SubTitleTag = ColumnState.不标色;
                            }
                            if (dataLength > 5)
                            {
                                inputStyle.Status = (StatusAll)parseResults[indexs[5]].ToInt();
                            }
                            // This block runs after the UUID is assigned, because pic.Styleuuid
                            // copies inputStyle.UUID.
                            if (dataLength > 4)
                            {
                                InputStylePic pic = new InputStylePic();
                                pic.Styleuuid = inputStyle.UUID;
                                string cdnUrl = parseResults[indexs[4]];
                                // An empty URL adds no picture, so PicList holds zero or one
                                // entry.
                                if (cdnUrl != string.Empty)
                                {
                                    pic.PicCdnUrl = cdnUrl;
                                    // The picture file found next to the CSV is copied to the
                                    // account's local path from GetLocalPath. Only the file name
                                    // derived from the URL is stored in Pic.
                                    string tempFilename = MyPicUtils.ChangeCdn2Local(aPath, cdnUrl);
                                    string filename = MyPicUtils.GetNameFromCdnurl(cdnUrl);
                                    string fullPath = accountBusiness.GetLocalPath(dbkey, filename);
                                    MyPicUtils.CopyPic(tempFilename, fullPath);
                                    pic.Pic = filename;

                                    pic.PicBackup = pic.Pic;
                                    pic.PicTag = ColumnState.不标色;
                                    inputStyle.PicList.Add(pic);
                                }
                            }

                            list.Add(inputStyle);
                            // sum counts every row for batching, so countOrigin plus countShadow
                            // equals sum at the end.
                            if (++sum % batchCount == 0)
                            {
                                IoC.Get<IInputStyleBusiness>().InsertList(dbkey, list);
                                Refreshlabel("inputStyle", batchCount, 0);
                                list.Clear();
                            }
                        }
                        catch (Exception ex)
                        {
                            _log.Error("Parse InputStyle Errors: ", ex);
                            throw ex;
                        }
                    }
                }
                // Flushes the remaining styles, then reports the size of that last batch.
                IoC.Get<IInputStyleBusiness>().InsertList(dbkey, list);
                sw.Stop();
                Refreshlabel("inputStyle", sum % batchCount, 0);
                list.Clear();
                list = null;
                indexs = null;
                parseResults = null;
            }
            // Slot 0 holds the original count and slot 1 the shadow count, matching the log in
            // SaveInputStyle.
            arr[0] = countOrigin;
            arr[1] = countShadow;
            return arr;
        }
    }
}
