/*
 * Reads exported CSV files of an ad account, its plans and its groups, and turns each data row
 * into a model that the business-layer classes write to the local database. Each reader treats the
 * first non-empty parsed line as a header, maps the header texts it knows to column positions, and
 * then fills one model per data row from those positions. Plan and group rows are inserted in
 * batches of 5000, and Refreshlabel reports the progress of each batch. SaveAccount and SavePlan
 * share state: GetPlans polls the isAccountDown flag until SaveAccount has finished on the same
 * instance. The public Save methods time their work, log errors, and rethrow them as a user-facing
 * message, with a separate message when the error text mentions a full disk.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using RENNOTIA.Common;
using RENNOTIA.Model;
using RENNOTIA.Bll;
using RENNOTIA.Bll.ModelService;
using RENNOTIA.Log;
using System.Threading;
using System.Text.RegularExpressions;
using System.Data.SQLite;

namespace Melrorix.Windows.MyClass
{
    public partial class AccountDown
    {
        private readonly object grouplocker = new object();
        /// <summary>
        /// 账户ID : 计划UUID
        /// </summary>
        public static ConcurrentDictionary<long,string> planDic;

        /// <summary>
        /// 下载参数
        /// </summary>
        private static DownLoadInfoEventArgs args { get; set; }
        /// <summary>
        /// Completion flag for SaveAccount. GetPlans polls it on the same instance before it reads
        /// plans. Every exit from SaveAccount sets it to true: the null-account return, the success
        /// path and the catch block.
        /// </summary>
        internal bool isAccountDown = false;
        internal bool isInputDown = false;

        /// <summary>
        /// The CSV exports are decoded as GB2312, so the Chinese header texts in the switch
        /// statements below can match the cells exactly. The same encoding is passed to every
        /// reader in this class.
        /// </summary>
        private Encoding aEnCoding=Encoding.GetEncoding("Gb2312");

        /// <summary>
        /// 分组ID : 分组UUID
        /// </summary>
        public static ConcurrentDictionary<long, string> groupDic;

        /// <summary>
        /// 创意ID : UUID
        /// </summary>
        public static ConcurrentDictionary<long, string> inputDic;

        /// <summary>
        /// Invoked as Refreshlabel(kind, count, 0) after each inserted batch of plans ("plan") or
        /// groups ("group"). It is called without a null check, so it must be assigned before
        /// SavePlan or SaveGroup runs.
        /// </summary>
        public refreshLable Refreshlabel;

        /// <summary>
        /// The arguments go into a static property, so the most recently constructed instance
        /// decides what every instance reads through args.
        /// </summary>
        public AccountDown(DownLoadInfoEventArgs downargs)
        {
            args = downargs;
            // Starts each download with empty ID-to-UUID maps. Because the maps are static, this
            // also clears them for any other instance still in use.
            planDic = new ConcurrentDictionary<long, string>();
            groupDic = new ConcurrentDictionary<long, string>();
            inputDic = new ConcurrentDictionary<long, string>();
        }

        /// <summary>
        /// Returns 1 when an account row was parsed and saved, and -1 when the file gave no data
        /// row. Every failure is rethrown as the generic download-failure message, including the
        /// disk-full message that GetAccounts raises.
        /// </summary>
        public int SaveAccount(SGmodel model, DBKey dbkey)
        {
            try
            {
                //解析并保存账户信息
                Stopwatch swtemp = new Stopwatch();
                swtemp.Start();
                // Prints this instance's hash code. GetPlans prints the same value, so two equal
                // values on the console show that both methods ran on one object, which the
                // isAccountDown wait depends on.
                Console.WriteLine(GetHashCode());
                // GetAccounts returns null when the file holds only a header or only blank lines,
                // because a model is created only for data rows.
                MAccount account = GetAccounts(args.User.Name, model.csvPath, this.aEnCoding);
                if (account == null)
                {
                    MyLog.Bll.Print.Warn("读取CSV文件 获取账户信息失败 " + model.url);
                    // The flag is set even on this failure path, so a GetPlans call waiting on the
                    // same instance does not block forever.
                    this.isAccountDown = true;
                    return -1;
                }
                // The account takes its UUID from the logged-in user rather than from the CSV. A
                // missing company becomes an empty string instead of null.
                account.Accountuuid = args.User.Useruuid;
                account.Company = string.IsNullOrEmpty(args.User.Company) ? "" : args.User.Company;
                // The same account row is written under every value of MelrorixAdTypes, each with
                // its own DBKey.AdType. With three values, that is three inserts.
                foreach (int type in Enum.GetValues(typeof(MelrorixAdTypes)))
                {
                    BAccount.Insert(new DBKey
                    {
                        Type = dbkey.Type,
                        Key = dbkey.Key,
                        AdType = (MelrorixAdTypes)type
                    }, account,null);
                }
                swtemp.Stop();
                MyLog.TimeLog.Print.Info(string.Format("插入账户信息：{0}毫秒", swtemp.ElapsedMilliseconds));
                swtemp.Reset();
                swtemp.Start();
                //修改用户信息
                MUser user = BUser.GetModelByUseruuid(account.Accountuuid);
                if (user == null)
                {
                    user = BUser.GetUserByAccountId(account.AccountID);
                }

                // Links the user to the downloaded account and marks the user as in use. This runs
                // only after all the per-type account inserts have finished.
                user.AccountID = account.AccountID;
                user.Use = MelrorixEnum.UseType.Use;
                BUser.Update(user, null);
                this.isAccountDown = true;
                swtemp.Stop();
                MyLog.TimeLog.Print.Info(string.Format("插入用户信息：{0}毫秒", swtemp.ElapsedMilliseconds));
                this.isAccountDown = true;
                return 1;
            }
            catch (Exception e)
            {
                // Sets the flag before logging and rethrowing, so pollers are released even when
                // parsing or saving fails.
                isAccountDown = true;
                MyLog.APIMelrorix.Print.Error("获取账户信息异常:", e);
                throw new Exception("下载物料失败，请稍后重试!");
            }

        }

        /// <summary>
        /// Builds at most one MAccount. A new model is created for every data row, so with several
        /// data rows the last one is the one returned.
        /// </summary>
        private MAccount GetAccounts(string aAccountName, string aPath, Encoding aEncoding)
        {
            MAccount model = null;
            using (StreamReader sr = new StreamReader(aPath, aEncoding))
            {
                string line = string.Empty;
                bool isFirstLine = true;
                string[] cells = null;
                // Slots start at 0. A header the file lacks leaves its slot at 0, so that field
                // reads column 0 of each row.
                int[] arrIndex = new int[10];
                int count = 0;
                while (!sr.EndOfStream)
                {
                    line = sr.ReadLine();
                    if (line == null) break;

                    // ReadCSVBase.GetReadLine turns the raw line into cells. Lines that yield no
                    // cells are skipped and do not count as the header.
                    cells = ReadCSVBase.GetReadLine(line);
                    if (cells == null || cells.Length == 0) continue;
                    int cellCount = 0;
                    // The first non-empty parsed line is treated as the header. Unknown header
                    // texts are ignored, and a repeated header text keeps its last position.
                    if (isFirstLine)
                    {
                        cellCount = cells.Length;
                        for (int i = 0; i < cellCount; i++)
                        {
                            switch (cells[i])
                            {
                                case "账户ID":
                                    arrIndex[0] = i;
                                    break;
                                case "账户余额":
                                    arrIndex[1] = i;
                                    break;
                                case "账户累积消费":
                                    arrIndex[2] = i;
                                    break;
                                case "账户投资":
                                    arrIndex[3] = i;
                                    break;
                                case "账户预算":
                                    arrIndex[4] = i;
                                    break;
                                case "投放地区代码":
                                    arrIndex[5] = i;
                                    break;
                                case "投放地区名称":
                                    arrIndex[6] = i;
                                    break;
                                case "IP排除列表":
                                    arrIndex[7] = i;
                                    break;
                                case "账户开放域名列表":
                                    arrIndex[8] = i;
                                    break;
                                case "用户星级":
                                    arrIndex[9] = i;
                                    break;
                            }
                        }
                        isFirstLine = false;
                    }
                    else
                    {
                        try
                        {
                            // Fixed defaults are set first, so they hold even for columns the row
                            // lacks: the account name from the caller, the current time, the
                            // Normal online tag and its backup, and the Z local state.
                            model = new MAccount();
                            model.AccountName = aAccountName;
                            model.CreateTime = DateTime.Now;
                            model.UpdateTime = DateTime.Now;
                            model.Tag = MelrorixEnum.OnlineType.Normal;
                            model.TagBackup = model.Tag;
                            model.LocalState = MelrorixEnum.ErrorCode.Z;
                            count = cells.Length;
                            // Each field is read only when the row has more cells than that
                            // column's mapped index. A short row therefore leaves the later fields
                            // at their defaults instead of throwing.
                            if (count > arrIndex[0]) model.AccountID = cells[arrIndex[0]].ToLong();
                            if (count > arrIndex[1]) model.Balance = cells[arrIndex[1]].ToDouble();
                            if (count > arrIndex[2]) model.TotalCost = cells[arrIndex[2]].ToDouble();
                            if (count > arrIndex[3]) model.TotalPay = cells[arrIndex[3]].ToDouble();
                            if (count > arrIndex[4])
                            {
                                model.Budget = cells[arrIndex[4]].ToDouble();
                                model.BudgetBackup = model.Budget;
                                model.BudgetTag = MelrorixEnum.ColumnState.Normal;
                            }
                            if (count > arrIndex[5])
                            {

                                // Region codes are joined by "||". For example, "5||||2" splits
                                // into ["5","","2"] and gives [5,0,2], because an empty piece
                                // leaves 0 in its slot. After sorting this becomes [0,2,5]. An
                                // empty cell leaves Regions unassigned.
                                string regionStr = cells[arrIndex[5]];
                                int[] regions = new int[0];
                                if (!string.IsNullOrEmpty(regionStr))
                                {
                                    var region = Regex.Split(regionStr, "\\|\\|");
                                    regions = new int[region.Length];
                                    for (int i = 0; i < regions.Length; i++)
                                    {
                                        if (!string.IsNullOrEmpty(region[i]))
                                        {
                                            regions[i] = region[i].ToInt();
                                        }
                                    }                                    
                                    List<int> lstRegion = new List<int>(regions);
                                    List<int> lstNewRegion = new List<int>();
                                    lstRegion.Sort();

                                    //如果是小帐户需要特殊处理投放区域
                                    if (BAccount.IsSmallAccountOrFullAccount(Convert.ToInt64(model.AccountID), "region_city"))
                                    {
                                        var ProvinceCodeCityCodeDic = RegionService.getProviceCodeCityCodeDic();
                                        foreach (int r in lstRegion)
                                        {
                                            if (ProvinceCodeCityCodeDic.ContainsKey(r))
                                            {
                                                if (ProvinceCodeCityCodeDic[r].Count == 0)
                                                    lstNewRegion.Add(r);
                                                else
                                                    lstNewRegion.AddRange(ProvinceCodeCityCodeDic[r]);
                                            }
                                            else
                                                lstNewRegion.Add(r);
                                        }
                                        model.Regions = lstNewRegion.ToArray();
                                    }
                                    else
                                    {
                                        model.Regions = lstRegion.ToArray();
                                    }
                                }
                                // The backup copy and the Normal tag are set whether or not the
                                // region cell was empty.
                                model.RegionsBackup = model.Regions;
                                model.RegionsTag = MelrorixEnum.ColumnState.Normal;
                            }
                            if (count > arrIndex[7])
                            {
                                // Regex.Split on an empty cell returns one empty string, so an
                                // empty IP column becomes a one-element array, not an empty one.
                                // The same applies to the domain list below.
                                model.ExcludeIps = Regex.Split(cells[arrIndex[7]], "\\|\\|");
                                model.ExcludeIpsBackup = model.ExcludeIps;
                                model.ExcludeIpsTag = MelrorixEnum.ColumnState.Normal;
                            }
                            if (count > arrIndex[8])
                            {
                                model.domains = Regex.Split(cells[arrIndex[8]], "\\|\\|");
                            }
                            if (count > arrIndex[9])
                            {
                                model.StarLevel = cells[arrIndex[9]].ToInt();
                            }
                        }
                        catch (Exception e)
                        {
                            // Any parse or conversion error is logged and rethrown as one of two
                            // user messages, chosen by whether the original message contains "disk
                            // is full".
                            MyLog.Bll.Print.Error("Parse Account Errors: ", e);
                            if (e.Message.ToString().Contains("disk is full"))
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
            // Returns null when no data row was read.
            return model;
        }

        

        /// <summary>
        /// Returns the number of plan rows parsed and inserted. Errors are logged and rethrown as
        /// the disk-full message or the generic download-failure message.
        /// </summary>
        public int SavePlan(SGmodel model, DBKey dbkey)
        {
            Stopwatch stopwatch = new Stopwatch();
            try
            {
                stopwatch.Reset();
                stopwatch.Start();
                // 获取并插入推广计划
                int plancount = GetPlans(args.User.AccountID, args.User.Useruuid, model.csvPath, dbkey, aEnCoding, 5000);
                stopwatch.Stop();
                MyLog.TimeLog.Print.Info(string.Format("获取并插入推广计划：{0}个,{1}毫秒", plancount, stopwatch.ElapsedMilliseconds));
                return plancount;
            }
            catch (Exception e)
            {
                MyLog.APIMelrorix.Print.Error("获取并插入推广计划异常:", e);
                if (e.Message.ToString().Contains("disk is full"))
                {
                    throw new Exception("磁盘空间已满,请清理磁盘空间后重试!");
                }
                else
                {
                    throw new Exception("下载物料失败，请稍后重试!");
                }
            }
        }

        /// <summary>
        /// Reads the plan CSV, fills one MPlan per data row, and inserts them in batches. The
        /// return value is the count of rows turned into models.
        /// </summary>
        private int GetPlans(long aAccountID, string aAccountUUID, string aPath, DBKey dbkey, Encoding aEncoding, int batchCount)
        {
            // Polls every 500 ms until SaveAccount sets the flag on this same instance. Plans
            // compare their regions against the stored account, so the account must be saved
            // before any plan row is processed. If SaveAccount never runs on this object, the loop
            // ends only if other code sets the flag.
            if (!isAccountDown)
            {
                Thread.Sleep(500);
            }
            int result = 0;
            Console.WriteLine(GetHashCode());
            //确认账户已经下载完
            while (!isAccountDown)
            {
                Thread.Sleep(500);
            }
            using (StreamReader sr = new StreamReader(aPath, aEncoding))
            {
                string line = string.Empty;
                bool isFirstLine = true;
                string[] cells = null;
                List<MPlan> lstModel = new List<MPlan>();
                // Sixteen mapped columns, all starting at index 0. The header "投放地区名称" fills slot
                // 4, which no field below reads.
                int[] arrIndex = new int[16];
                // One timestamp is taken before the loop, so every plan in the file gets the same
                // create and update time.
                DateTime now = DateTime.Now;

                while (true)
                {
                    line = sr.ReadLine();
                    if (line == null) break;

                    cells = ReadCSVBase.GetReadLine(line);
                    if (cells == null || cells.Length == 0) continue;
                     
                    if (isFirstLine)
                    {
                        for (int i = 0; i < cells.Length; i++)
                        {
                            switch (cells[i])
                            {
                                case "推广计划ID":
                                    arrIndex[0] = i;
                                    break;
                                case "推广计划名称":
                                    arrIndex[1] = i;
                                    break;
                                case "推广计划每日预算":
                                    arrIndex[2] = i;
                                    break;
                                case "投放地区代码":
                                    arrIndex[3] = i;
                                    break;
                                case "投放地区名称":
                                    arrIndex[4] = i;
                                    break;
                                case "IP排除列表":
                                    arrIndex[5] = i;
                                    break;
                                case "否定关键词列表":
                                    arrIndex[6] = i;
                                    break;
                                case "精确否定关键词列表":
                                    arrIndex[7] = i;
                                    break;
                                case "推广暂停时段":
                                    arrIndex[8] = i;
                                    break;
                                case "到达预算下线时段":
                                    arrIndex[9] = i;
                                    break;
                                case "创意展现方式":
                                    arrIndex[10] = i;
                                    break;
                                case "暂停/启用推广计划":
                                    arrIndex[11] = i;
                                    break;
                                case "是否内容关联":
                                    arrIndex[12] = i;
                                    break;
                                case "内容关联出价":
                                    arrIndex[13] = i;
                                    break;
                                case "推广计划状态":
                                    arrIndex[14] = i;
                                    break;
                                case "移动出价比例":
                                    arrIndex[15] = i;
                                    break;
                            }
                        }
                        isFirstLine = false;
                    }
                    else
                    {
                        try
                        {
                            MPlan model = new MPlan();
                            model.AccountID = aAccountID;
                            model.Accountuuid = aAccountUUID;
                            model.CreateTime = now;
                            model.UpdateTime = now;
                            model.Tag = MelrorixEnum.OnlineType.Normal; ;
                            model.TagBackup = model.Tag;
                            model.LocalState = MelrorixEnum.ErrorCode.Z;
                            // Downloaded plans are marked as not newly created.
                            model.IsNew = 0; //是否新创建（1：新创建）

                            int cellCount = cells.Length;
                            // Unlike GetAccounts, these guards compare the row's cell count with
                            // the slot number, not with the mapped column index.
                            if (cellCount > 0)
                            {
                                var planID = cells[arrIndex[0]].ToLong();
                                model.CpcPlanId = planID;
                                // The plan UUID comes from GetPlanUUid, using the plan ID and the
                                // database key.
                                model.Planuuid = GetPlanUUid(planID, dbkey);
                            }
                            if (cellCount > 1)
                            {
                                model.CpcPlanName = cells[arrIndex[1]];
                                model.CpcPlanNameBackup = model.CpcPlanName;
                                model.CpcPlanNameTag = MelrorixEnum.ColumnState.Normal;
                            }
                            if (cellCount > 2)
                            {
                                model.Budget = cells[arrIndex[2]].ToDouble();
                                model.BudgetBackup = model.Budget;
                                model.BudgetTag = MelrorixEnum.ColumnState.Normal;
                            }
                            
                            //小账户逻辑修改
                            MAccount account = BAccount.GetAccountByAccountId(dbkey, model.AccountID);
                            if (cellCount > 3)
                            {
                                List<int> lstRegionExt = new List<int>();
                                string regionStr = cells[arrIndex[3]];
                                int[] regions = new int[0];
                                // An empty region cell means the plan uses the account's regions:
                                // IsAccountRegions is set and Regions becomes empty.
                                if (!string.IsNullOrEmpty(regionStr))
                                {
                                    var region = Regex.Split(regionStr, "\\|\\|");
                                    regions = new int[region.Length];
                                    for (int i = 0; i < regions.Length; i++)
                                    {
                                        if (!string.IsNullOrEmpty(region[i]))
                                        {
                                            regions[i] = region[i].ToInt();
                                        }
                                    }
                                    // For "region_city" accounts, the unsorted parsed codes are
                                    // compared with the account's regions. If they match, the plan
                                    // is marked as inheriting the account's regions and stores no
                                    // regions of its own.
                                    if (BAccount.IsSmallAccountOrFullAccount(Convert.ToInt64(model.AccountID), "region_city"))
                                    {
                                        if(account!=null)
                                        {
                                            if(MyTools.ArrayCompare(regions,account.Regions))
                                            {
                                                model.IsAccountRegions = Convert.ToInt16(true);
                                                model.Regions = new int[] { };
                                            }
                                            else
                                            {
                                                // Only codes that RegionService.IsProvince accepts
                                                // are expanded through the province-to-city map. A
                                                // province code whose city list is empty is kept. A
                                                // province code missing from the map adds nothing,
                                                // and non-province codes are kept as they are.
                                                var ProvinceCodeCityCodeDic = RegionService.getProviceCodeCityCodeDic();
                                                for (int i = 0; i < regions.Length; i++)
                                                {
                                                    if (RegionService.IsProvince(regions[i]))
                                                    {
                                                        if (ProvinceCodeCityCodeDic.ContainsKey(regions[i]))
                                                        {
                                                            if (ProvinceCodeCityCodeDic[regions[i]].Count == 0)
                                                            {
                                                                lstRegionExt.Add(regions[i]);
                                                            }
                                                            else
                                                            {
                                                                lstRegionExt.AddRange(ProvinceCodeCityCodeDic[regions[i]]);
                                                            }
                                                        }
                                                    }
                                                    else
                                                    {
                                                        lstRegionExt.Add(regions[i]);
                                                    }
                                                }
                                                // The expanded list is sorted, so for example input
                                                // codes [7,3] that pass through unchanged are stored
                                                // as [3,7].
                                                lstRegionExt.Sort();
                                                model.Regions = lstRegionExt.ToArray();
                                            }
                                        } 
                                    }
                                    else
                                    {  
                                        if(account != null)
                                        {
                                            List<int> lstRegion = new List<int>(regions);
                                            // In the ordinary case the codes are sorted first and
                                            // then compared with the account's regions. For
                                            // example, "2||1" becomes [1,2] and counts as
                                            // inherited when the account holds [1,2].
                                            lstRegion.Sort();
                                            regions = lstRegion.ToArray();
                                            if (MyTools.ArrayCompare(regions, account.Regions))
                                            {
                                                model.IsAccountRegions = Convert.ToInt16(true);
                                                model.Regions = new int[] { };
                                            }
                                            else
                                            {
                                                model.Regions = regions;
                                            }
                                            
                                        }
                                    }
                                }
                                else
                                {
                                    model.IsAccountRegions = Convert.ToInt16(true);
                                    model.Regions = new int[] { };
                                }
                                // The backup and Normal tag are taken from whatever the branches
                                // above left in Regions.
                                model.RegionsBackup = model.Regions;
                                model.RegionsTag = MelrorixEnum.ColumnState.Normal;
                            }
                                
                            
                            if (cellCount > 5)
                            {
                                // Excluded IPs and both negative-word lists are "||"-joined. An
                                // empty cell yields a single empty string.
                                model.ExcludeIps = Regex.Split(cells[arrIndex[5]], "\\|\\|");
                                model.ExcludeIpsBackup = model.ExcludeIps;
                                model.ExcludeIpsTag = MelrorixEnum.ColumnState.Normal;
                            }
                            if (cellCount > 6)
                            {
                                model.NegativeWords = Regex.Split(cells[arrIndex[6]], "\\|\\|");
                                model.NegativeWordsBackup = model.NegativeWords;
                                model.NegativeWordsTag = MelrorixEnum.ColumnState.Normal;
                            }
                            if (cellCount > 7)
                            {
                                model.ExactNegativeWords = Regex.Split(cells[arrIndex[7]], "\\|\\|");
                                model.ExactNegativeWordsBackup = model.ExactNegativeWords;
                                model.ExactNegativeWordsTag = MelrorixEnum.ColumnState.Normal;
                            }
                            if (cellCount > 8)
                            {
                                // Pause periods are "||"-joined entries of the form
                                // weekday**start**end. For example, "1**8**12||2**9**18" gives two
                                // schedules. Entries with fewer than three "**" parts are dropped,
                                // and an empty cell gives an empty list.
                                string scheduler = cells[arrIndex[8]];
                                var newScheduler = new List<MPlan.MSchedule>();
                                if (!string.IsNullOrEmpty(scheduler))
                                {
                                    var sche = Regex.Split(scheduler, "\\|\\|");
                                    foreach (string ss in sche)
                                    {
                                        if (!string.IsNullOrEmpty(ss))
                                        {
                                            var ssArray = Regex.Split(ss, "\\*\\*");
                                            if (ssArray.Length >= 3)
                                            {
                                                MPlan.MSchedule sched = new MPlan.MSchedule
                                                {
                                                    WeekDay = ssArray[0].ToInt(),
                                                    StartHour = ssArray[1].ToLong(),
                                                    EndHour = ssArray[2].ToLong()
                                                };
                                                newScheduler.Add(sched);
                                            }
                                        }   
                                    }
                                    model.Schedule = newScheduler;
                                }
                                else
                                {
                                    model.Schedule = new List<MPlan.MSchedule>();
                                }
                                model.ScheduleBackup = model.Schedule;
                                model.ScheduleTag = MelrorixEnum.ColumnState.Normal;
                            }
                            if (cellCount > 9)
                            {
                                // Offline entries need at least two "**" parts. The first part
                                // becomes Flag. An empty cell leaves OfflineTime unassigned here,
                                // so its backup copies whatever the model already held.
                                string offlineTimeStr = cells[arrIndex[9]];
                                var newOfflineTime = new List<MPlan.MOfflineTime>();
                                if (!string.IsNullOrEmpty(offlineTimeStr))
                                {
                                    var offlineTimes = Regex.Split(offlineTimeStr, "\\|\\|");
                                    foreach (string ot in offlineTimes)
                                    {
                                        if (!string.IsNullOrEmpty(ot))
                                        {
                                            var kt = Regex.Split(ot, "\\*\\*");
                                            if (kt.Length >= 2)
                                            {
                                                MPlan.MOfflineTime offlineTime = new MPlan.MOfflineTime();
                                                offlineTime.Flag = kt[0].ToInt();
                                                // The time is parsed from the whole entry with
                                                // ToDateTimeFlag, not from the second part alone. It
                                                // is kept only when that returns a value, otherwise
                                                // Time keeps its default.
                                                var time = ot.ToDateTimeFlag();
                                                if (time != null)
                                                    offlineTime.Time = time.Value;
                                                newOfflineTime.Add(offlineTime);
                                            }
                                        }
                                    }
                                    model.OfflineTime = newOfflineTime;
                                }
                                model.OfflineTimeBackup = model.OfflineTime;
                                model.OfflineTimeTag = MelrorixEnum.ColumnState.Normal;
                            }
                            if (cellCount > 10)
                            {
                                model.ShowProb = cells[arrIndex[10]].ToInt();
                                model.ShowProbBackup = model.ShowProb;
                                model.ShowProbTag = MelrorixEnum.ColumnState.Normal;
                            }
                            if (cellCount > 11)
                            {
                                // The pause flag and the content-link flag are read with ToBool.
                                // The content-link bid, status and mobile bid ratio are read as
                                // numbers just after.
                                model.Pause = cells[arrIndex[11]].ToBool();
                                model.PauseBackup = model.Pause;
                                model.PauseTag = MelrorixEnum.ColumnState.Normal;

                            }
                            if (cellCount > 12)
                            {
                                model.JoinUnion = cells[arrIndex[12]].ToBool();
                                model.JoinUnionBackup = model.JoinUnion;
                                model.JoinUnionTag = MelrorixEnum.ColumnState.Normal;
                            }
                            if (cellCount > 13)
                            {
                                model.UntionPrice = cells[arrIndex[13]].ToDouble();
                            }
                            if (cellCount > 14)
                            {
                                // The status cell is read as an integer and cast directly to
                                // StatusAll, so numbers outside the enum's defined values are kept
                                // as they are.
                                model.Status = (MelrorixEnum.StatusAll)cells[arrIndex[14]].ToInt();
                            }
                            if (cellCount > 15)
                            {
                                model.MobilePriceRate = cells[arrIndex[15]].ToDouble();
                                model.MobilePriceRateBackUp = model.MobilePriceRate;
                                model.MobilePriceRateTag = MelrorixEnum.ColumnState.Normal;
                            }

                            // RepeatTag is derived from the plan name by MyTools.GetRepeatTag.
                            model.RepeatTag = MyTools.GetRepeatTag(model.CpcPlanName);
                            lstModel.Add(model);
                            // Every batchCount-th row flushes the batch. With 12,345 rows and a
                            // batch of 5000, inserts happen at row 5000 and row 10000, each
                            // reporting 5000, and the final 2345 are written after the loop.
                            if ((++result) % batchCount == 0)
                            {
                                BPlan.Insert(dbkey, lstModel, null);
                                this.Refreshlabel("plan", batchCount, 0);
                                lstModel.Clear();
                            }
                        }
                        catch (Exception e)
                        {
                            MyLog.Bll.Print.Error("Parse Plan Errors: ", e);
                            // Parse errors are logged here and passed on, and SavePlan turns them
                            // into the user message.
                            throw e;
                        }
                    }
                }
                // Writes the leftover rows and reports result % batchCount. When the count is an
                // exact multiple, such as 10000, this inserts an empty list and reports 0.
                BPlan.Insert(dbkey, lstModel, null);
                this.Refreshlabel("plan", result % batchCount, 0);
                lstModel.Clear();
            }
            return result;
        }

        /// <summary>
        /// 下载推广组
        /// </summary>
        /// <param name="model"></param>
        /// <param name="dbkey"></param>
        public int SaveGroup(SGmodel model, DBKey dbkey)
        {
            try
            {
                Stopwatch stopwatch = new Stopwatch();
                stopwatch.Reset();
                stopwatch.Start();
                // 获取并插入推广组
                int count = GetGroups(model.csvPath, dbkey, aEnCoding, 5000);
                stopwatch.Stop();
                MyLog.TimeLog.Print.Info("11.获取并插入推广组：  " + count + 
                    "个, " + stopwatch.ElapsedMilliseconds + " 毫秒");
                return count;
            }
            catch (Exception e)
            {
                MyLog.APIMelrorix.Print.Error("获取并插入推广组异常:", e);
                if (e.Message.ToString().Contains("disk is full"))
                {
                    throw new Exception("磁盘空间已满,请清理磁盘空间后重试!");
                }
                else
                {
                    throw new Exception("下载物料失败，请稍后重试!");
                }
            }
        }

        /// <summary>
        /// 获取并插入推广组
        /// </summary>
        /// <param name="aPath"></param>
        /// <param name="dbkey"></param>
        /// <param name="aEncoding"></param>
        /// <param name="batchCount"></param>
        private int GetGroups(string aPath, DBKey dbkey, Encoding aEncoding, int batchCount)
        {
            // Counts only the groups actually added to a batch.
            int result = 0;

            using (StreamReader sr = new StreamReader(aPath, aEncoding))
            {
                bool isFirstLine = true;
                int[] arrIndex = new int[8];
                DateTime now = DateTime.Now;
                string line = string.Empty;
                string[] cells = null;
                int count = 0;
                List<MGroup> lstModel = new List<MGroup>();
                // Group IDs already taken from this file. A later row with the same ID is skipped,
                // so the first occurrence wins.
                HashSet<long> groupIdSet = new HashSet<long>();
                while (true)
                {
                    line = sr.ReadLine();
                    if (line == null) break;

                    cells = ReadCSVBase.GetReadLine(line);
                    if (cells == null || cells.Length == 0) continue;
                     
                    if (isFirstLine)
                    {
                        for (int i = 0; i < cells.Length; i++)
                        {
                            switch (cells[i])
                            {
                                case "推广计划ID":
                                    arrIndex[0] = i;
                                    break;
                                case "推广组ID":
                                    arrIndex[1] = i;
                                    break;
                                case "推广组名称":
                                    arrIndex[2] = i;
                                    break;
                                case "推广组出价":
                                    arrIndex[3] = i;
                                    break;
                                case "推广组否定关键词":
                                    arrIndex[4] = i;
                                    break;
                                case "推广组精确否定关键词":
                                    arrIndex[5] = i;
                                    break;
                                case "暂停/取消暂停推广组":
                                    arrIndex[6] = i;
                                    break;
                                case "推广组状态":
                                    arrIndex[7] = i;
                                    break;
                            }
                        }
                        isFirstLine = false;
                    }
                    else
                    {
                        try
                        {
                            MGroup model = new MGroup();
                            model.CreateTime = now;
                            model.UpdateTime = now;
                            model.Tag = MelrorixEnum.OnlineType.Normal; ;
                            model.TagBackup = model.Tag;
                            model.LocalState = MelrorixEnum.ErrorCode.Z;
                            model.IsNew = 0; //是否新创建（1：新创建）
                            count = cells.Length;
                            // As in GetPlans, these guards compare the row's cell count with the
                            // slot number, not with the mapped column index.
                            if (count > 0)
                            {
                                var planID = cells[arrIndex[0]].ToLong();
                                model.CpcPlanId = planID;
                                // The plan UUID is resolved before the duplicate check, so a
                                // skipped duplicate row still triggers a plan UUID lookup.
                                model.Planuuid = GetPlanUUid(planID, dbkey);
                            }
                            if (count > 1)
                            {
                                var groupID = cells[arrIndex[1]].ToLong();
                                // The continue statement leaves the row before it is counted,
                                // tagged or batched.
                                if (groupIdSet.Contains(groupID))
                                {
                                    continue;
                                }
                                
                                model.GroupID = groupID;
                                // The group UUID comes from GetGroupUUid, using the group ID and
                                // the database key.
                                model.Groupuuid = GetGroupUUid(groupID, dbkey); ;
                            }
                            if (count > 2)
                            {
                                string groupName = cells[arrIndex[2]];
                                model.GroupName = groupName;
                                model.GroupNameBackup = model.GroupName;
                                model.GroupNameTag = MelrorixEnum.ColumnState.Normal;
                            }
                            if (count > 3)
                            {
                                model.MaxPrice = cells[arrIndex[3]].ToDouble();
                                model.MaxPriceBackup = model.MaxPrice;
                                model.MaxPriceTag = MelrorixEnum.ColumnState.Normal;
                            }
                            if (count > 4)
                            {
                                // The negative-word lists are "||"-joined, and an empty cell
                                // becomes a single empty string.
                                model.NegativeWords = Regex.Split(cells[arrIndex[4]], "\\|\\|");
                                model.NegativeWordsBackup = model.NegativeWords;
                                model.NegativeWordsTag = MelrorixEnum.ColumnState.Normal;
                            }
                            if (count > 5)
                            {
                                model.ExactNegativeWords = Regex.Split(cells[arrIndex[5]], "\\|\\|");
                                model.ExactNegativeWordsBackup = model.ExactNegativeWords;
                                model.ExactNegativeWordsTag = MelrorixEnum.ColumnState.Normal;
                            }
                            if (count > 6)
                            {
                                model.Pause = cells[arrIndex[6]].ToBool();
                                model.PauseBackup = model.Pause;
                                model.PauseTag = MelrorixEnum.ColumnState.Normal;
                            }
                            if (count > 7)
                            {
                                model.Status = (MelrorixEnum.StatusAll)cells[arrIndex[7]].ToInt();
                            }
                            // The group repeat tag depends on both the owning plan's UUID and the
                            // group name, so equal names under different plans are tagged
                            // separately.
                            model.RepeatTag = GroupValue.GetGroupRepeatTag(model.Planuuid, model.GroupName);
                            // The ID is recorded only after the model is fully built, so a row
                            // that throws during parsing never blocks a later row with the same
                            // ID.
                            groupIdSet.Add(model.GroupID);
                            lstModel.Add(model);
                            // Batching matches GetPlans: flush and report every batchCount groups,
                            // then insert the remainder after the loop.
                            if ((++result) % batchCount == 0)
                            {
                                BGroup.Insert(dbkey, lstModel, null);
                                this.Refreshlabel("group",
                                    batchCount, 0);
                                lstModel.Clear();
                            }
                        }
                        catch (Exception e)
                        {
                            MyLog.Bll.Print.Error("Parse Group Errors: ", e);
                            throw e;
                        }
                    }
                }
                // Inserts the remainder, which is an empty list when the group count is an exact
                // multiple of batchCount.
                BGroup.Insert(dbkey, lstModel, null);
                this.Refreshlabel("group",
                    result % batchCount, 0);
                lstModel.Clear();
            }
            return result;
        }

        /// <summary>
        /// 读取创意
        /// </summary>
        /// <param name="model"></param>
        /// <param name="dbkey"></param>
        /// <param name="clickValueDic"></param>
        /// <returns></returns>
        public int[] SaveIdea(SGmodel model, DBKey dbkey, Dictionary<long, int> clickValueDic)
        {
            try
            {
                // Two counts returned from GetIdeas and logged together. When the CSV file is
                // missing, both stay 0 and nothing is read.
                int[] counts = new int[2];
                Stopwatch stopwatch = new Stopwatch();
                if (File.Exists(model.csvPath))
                {
                    stopwatch.Reset();
                    stopwatch.Start();
                    // 插入创意
                    counts = GetIdeas(model, dbkey, aEnCoding,
                        5000, 
                        clickValueDic);
                    stopwatch.Stop();
                    MyLog.TimeLog.Print.Info(string.Format(
                                            "获取并插入创意信息：原{0}个, 影{1}个， {2} 毫秒"
                                            , counts[0], counts[1], stopwatch.ElapsedMilliseconds));
                }
                return counts;
            }
            catch (Exception e)
            {
                // Only the message text is logged here, not the whole exception, before it is
                // mapped to a user message.
                MyLog.DalSqlite.Print.Error("获取并插入创意信息异常:" + e.Message);
                if (e.Message.ToString().Contains("disk is full"))
                {
                    throw new Exception("磁盘空间已满,请清理磁盘空间后重试!");
                }
                else
                {
                    throw new Exception("下载物料失败，请稍后重试!");
                }
            }
        }

        /// <summary>
        /// Inserts style bindings from the CSV in batches of 5000 and logs the count and time. A
        /// missing file is skipped silently, and no count is returned to the caller.
        /// </summary>
        public void SaveInputStyleBind(SGmodel model, DBKey dbkey)
        {
            try
            {
                int count = 0;
                Stopwatch stopwatch = new Stopwatch();
                if (File.Exists(model.csvPath))
                {
                    stopwatch.Reset();
                    stopwatch.Start();
                    // 插入高级样式绑定
                    count = GetInputStyleBind(model, dbkey,
                        aEnCoding,
                        5000);
                    stopwatch.Stop();
                    MyLog.TimeLog.Print.Info(string.Format(
                                            "获取并插入高级样式绑定信息：{0}个， {1} 毫秒"
                                            , count, stopwatch.ElapsedMilliseconds));
                }
            }
            catch (Exception e)
            {
                // Uses the same error mapping as the other Save methods: the disk-full text gives
                // its own message, and anything else becomes the generic download failure.
                MyLog.DalSqlite.Print.Error("获取并插入高级样式绑定信息异常:" + e.Message);
                if (e.Message.ToString().Contains("disk is full"))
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
