/*
 * Downloads an account's plans and image-text materials from CSV exports into the local store.
 * Each file is read line by line, with its first non-empty row taken as the header. Every later
 * row becomes an entity that starts in the downloaded state, with Backup copies and Current tags
 * on its editable columns. Rows go to IoC-resolved business services in batches, and Refreshlabel
 * gets each batch's count. For plans, InitPlanHeaderMap must fill headerMap and headerIndexs
 * before GetCellValue can find cells. SavePicText and SaveSingleImage time their readers and turn
 * any failure into a generic exception.
 */
using Newtonsoft.Json.Converters;
using Melrorix.Framework;
using Melrorix.StartUp.Core.Transfer.Download;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using System.Runtime.CompilerServices;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows;

namespace Melrorix.StartUp.Core.Transfer
{
    /// <summary>
    /// 账户下载
    /// </summary>
    public partial class AccountDown
    {

        #region 计划下载

        /// <summary>
        /// 下载计划
        /// </summary>
        /// <param name="aAccountID"></param>
        /// <param name="aAccountUUID"></param>
        /// <param name="aPath"></param>
        /// <param name="dbkey"></param>
        /// <param name="aEncoding"></param>
        /// <param name="batchCount"></param>
        /// <returns></returns>
        private int GetPlans(long aAccountID, string aAccountUUID, string aPath, RENNOTIA.Model.DBKey dbkey, Encoding aEncoding, int batchCount)
        {
            // Counts data rows turned into plans; it drives the batch flushes and is the return
            // value.
            int _returnNum = 0;

            Console.WriteLine(this.GetHashCode());
            // The caller chooses the encoding, and the using block closes the file even when a row
            // throws.
            using (var reader = new StreamReader(aPath, aEncoding))
            {
                // 新增 list 用于存储 每次新增的数据  刷新界面使用   2016/03/02
                var plans = new List<RENNOTIA.Model.Entity.PlanEntity>();

                // The first non-empty parsed line is the header; blank lines before it are skipped
                // and do not count.
                bool isHeader = true;
                // Captured once, so every plan in this download gets the same CreateTime and
                // UpdateTime.
                DateTime currentTime = DateTime.Now;
                while (!reader.EndOfStream)
                {
                    var item = Melrorix.Windows.MyClass.ReadCSVBase.GetReadLine(reader.ReadLine());
                    // Rows that parse to null or to no cells are skipped without being counted.
                    if (item == null || item.Length == 0)
                    {
                        continue;
                    }
                    if (isHeader)
                    {
                        // Rebuilds the column lookup for this file, so every GetCellValue call on
                        // later rows depends on this header row.
                        InitPlanHeaderMap(item);
                        isHeader = false;
                    }
                    else
                    {
                        // A failure on any row is logged and rethrown, which ends the whole file;
                        // batches already inserted stay in the store.
                        try
                        {
                            // A new plan starts as an unchanged online copy: Tag Current with the
                            // same TagBackup, LocalState Success and IsNew 0.
                            var plan = new RENNOTIA.Model.Entity.PlanEntity();
                            plan.AccountID = aAccountID;
                            plan.Accountuuid = aAccountUUID;
                            plan.CreateTime = currentTime;
                            plan.UpdateTime = currentTime;
                            plan.Tag = RENNOTIA.Model.MelrorixEnum.OnlineType.Current;
                            plan.TagBackup = plan.Tag;
                            plan.LocalState = RENNOTIA.Model.MelrorixEnum.ErrorCode.Success;
                            plan.IsNew = 0;
                            // The remote plan ID comes from the CSV, and GetPlanUUid turns it into
                            // the local UUID using the same dbkey the rows are inserted with.
                            long cpcId = RENNOTIA.Common.MyConvert.ToLong(GetCellValue(item, m => m.CpcPlanId));
                            plan.CpcPlanId = cpcId;
                            plan.UUID = GetPlanUUid(cpcId, dbkey);
                            plan.CpcPlanName = GetCellValue(item, m => m.CpcPlanName);
                            // Each editable column follows one pattern: the parsed value, a Backup
                            // holding the downloaded value, and a Tag of ColumnState.Current.
                            plan.CpcPlanNameBackup = plan.CpcPlanName;
                            plan.CpcPlanNameTag = RENNOTIA.Model.MelrorixEnum.ColumnState.Current;
                            plan.Budget = RENNOTIA.Common.MyConvert.ToDouble(GetCellValue(item, m => m.Budget));
                            plan.BudgetBackup = plan.Budget;
                            plan.BudgetTag = RENNOTIA.Model.MelrorixEnum.ColumnState.Current;

                            // regionIds collects the expanded region codes used in the region_city
                            // branch; tregions holds the raw codes from the cell.
                            var regionIds = new List<int>();
                            var regionsString = GetCellValue(item, m => m.Regions);
                            var tregions = new int[] { };

                            if (!string.IsNullOrEmpty(regionsString))
                            {
                                // Region codes are separated by "||", so "110||120" gives [110,
                                // 120]; an empty piece leaves its slot at the int default of 0.
                                var regions = Regex.Split(regionsString, @"\|\|");
                                tregions = new int[regions.Length];
                                for (int i = 0; i < tregions.Length; i++)
                                {
                                    if (!string.IsNullOrEmpty(regions[i]))
                                        tregions[i] = RENNOTIA.Common.MyConvert.ToInt(regions[i]);
                                }

                                // The account's own regions are the reference: a plan whose
                                // regions match them is stored as using account regions instead of
                                // its own list.
                                var account = accountBusiness.GetAccountByAccountId(dbkey, plan.AccountID);
                                // Accounts that pass the "region_city" check expand province codes
                                // into cities; other accounts keep the raw codes, sorted.
                                if (RENNOTIA.Bll.BAccount.IsSmallAccountOrFullAccount(Convert.ToInt64(plan.AccountID), "region_city"))
                                {
                                    // When the account is not found, neither IsAccountRegions nor
                                    // RegionsArray is set in either branch.
                                    if (account != null)
                                    {
                                        // In this branch the comparison uses tregions in file
                                        // order, before any expansion or sorting.
                                        if (RENNOTIA.Common.MyTools.ArrayCompare(tregions, account.RegionsArray))
                                        {
                                            plan.IsAccountRegions = Convert.ToInt16(true);
                                            plan.RegionsArray = new int[] { };
                                        }
                                        else
                                        {
                                            // A province code with a non-empty city list is
                                            // replaced by its cities, one with an empty list is
                                            // kept, and one missing from the dictionary is
                                            // dropped. Non-province codes are kept. For example, a
                                            // province mapping to [c1, c2] plus a city C gives
                                            // [c1, c2, C] before sorting.
                                            var provinceCityDic = RENNOTIA.Model.RegionService.getProviceCodeCityCodeDic();
                                            for (int i = 0; i < tregions.Length; i++)
                                            {
                                                if (RENNOTIA.Model.RegionService.IsProvince(tregions[i]))
                                                {
                                                    if (provinceCityDic.ContainsKey(tregions[i]))
                                                    {
                                                        if (provinceCityDic[tregions[i]].Count != 0)
                                                        {
                                                            regionIds.AddRange(provinceCityDic[tregions[i]]);
                                                        }
                                                        else
                                                        {
                                                            regionIds.Add(tregions[i]);
                                                        }
                                                    }
                                                }
                                                else
                                                {
                                                    regionIds.Add(tregions[i]);
                                                }
                                            }
                                            // Sorting puts the expanded list in ascending order.
                                            regionIds.Sort();
                                            plan.RegionsArray = regionIds.ToArray();
                                        }
                                    }
                                }
                                else
                                {
                                    if (account != null)
                                    {
                                        // Sorting before ArrayCompare means the comparison does
                                        // not depend on the order of codes in the CSV.
                                        var tempRegions = new List<int>(tregions);
                                        tempRegions.Sort();
                                        tregions = tempRegions.ToArray();
                                        if (RENNOTIA.Common.MyTools.ArrayCompare(tregions, account.RegionsArray))
                                        {
                                            plan.IsAccountRegions = Convert.ToInt16(true);
                                            plan.RegionsArray = new int[] { };
                                        }
                                        else
                                        {
                                            plan.RegionsArray = tregions;
                                        }
                                    }
                                }

                            }
                            else
                            {
                                // 推广地区为空采用账户地区
                                plan.IsAccountRegions = Convert.ToInt16(true);
                                // An empty region cell marks the plan as using account regions,
                                // with an empty own list.
                                plan.RegionsArray = new int[] { };
                            }

                            // RegionsBackup is read from Regions only after RegionsArray has been
                            // set in every branch above.
                            plan.RegionsBackup = plan.Regions;
                            plan.RegionsTag = RENNOTIA.Model.MelrorixEnum.ColumnState.Current;
                            // GetCellValue returns "" for missing trailing cells, and Regex.Split
                            // of "" returns one empty string. So these three arrays are never
                            // empty, even when the cell is blank.
                            plan.ExcludeIpsArray = Regex.Split(GetCellValue(item, m => m.ExcludeIps), @"\|\|");
                            plan.ExcludeIpsBackup = plan.ExcludeIps;
                            plan.ExcludeIpsTag = RENNOTIA.Model.MelrorixEnum.ColumnState.Current;
                            plan.NegativeWordsArray = Regex.Split(GetCellValue(item, m => m.NegativeWords), @"\|\|");
                            plan.NegativeWordsBackup = plan.NegativeWords;
                            plan.NegativeWordsTag = RENNOTIA.Model.MelrorixEnum.ColumnState.Current;
                            plan.ExactNegativeWordsArray = Regex.Split(GetCellValue(item, m => m.ExactNegativeWords), @"\|\|");
                            plan.ExactNegativeWordsBackup = plan.ExactNegativeWords;
                            plan.ExactNegativeWordsTag = RENNOTIA.Model.MelrorixEnum.ColumnState.Current;

                            // Pause-schedule entries are "||"-separated, and each is
                            // "weekday**start**end"; for example, "1**0**8" becomes WeekDay 1,
                            // StartHour 0, EndHour 8.
                            var scheduleStr = GetCellValue(item, m => m.Schedule);
                            var scheduleArray = new List<RENNOTIA.Model.MPlan.MSchedule>();
                            if (!string.IsNullOrEmpty(scheduleStr))
                            {
                                foreach (string singleSchedulStr in Regex.Split(scheduleStr, @"\|\|"))
                                {
                                    if (!string.IsNullOrEmpty(singleSchedulStr))
                                    {
                                        var tmpSchedules = Regex.Split(singleSchedulStr, @"\*\*");
                                        // Entries with fewer than three parts are dropped, and
                                        // parts after the third are ignored.
                                        if (tmpSchedules.Length >= 3)
                                        {
                                            var tmpPlanschedule = new RENNOTIA.Model.MPlan.MSchedule
                                            {
                                                WeekDay = RENNOTIA.Common.MyConvert.ToInt(tmpSchedules[0]),
                                                StartHour = RENNOTIA.Common.MyConvert.ToLong(tmpSchedules[1]),
                                                EndHour = RENNOTIA.Common.MyConvert.ToLong(tmpSchedules[2])
                                            };

                                            scheduleArray.Add(tmpPlanschedule);
                                        }
                                    }
                                }
                                plan.ScheduleArray = scheduleArray;
                            }
                            else
                            {
                                // A blank schedule cell still gets an empty list, so ScheduleArray
                                // is set for every plan before ScheduleBackup reads Schedule.
                                plan.ScheduleArray = new List<RENNOTIA.Model.MPlan.MSchedule>();
                            }
                            plan.ScheduleBackup = plan.Schedule;
                            plan.ScheduleTag = RENNOTIA.Model.MelrorixEnum.ColumnState.Current;


                            // 分时折算功能开启
                            if (RENNOTIA.Bll.BAccount.IsSmallAccountOrFullAccount(_downloadContext.User.AccountID, "plantime_sample") && RENNOTIA.Bll.BAccount.CurrentAdType == RENNOTIA.Model.MelrorixAdTypes.OTSDK)
                            {
                                // Reached only when the user's account passes the
                                // "plantime_sample" check and the current ad type is OTSDK;
                                // otherwise the price-factor fields keep their initial values and
                                // get no Backup or Tag.
                                var schedulePriceStr = GetCellValue(item, m => m.SchedulePriceFactors);
                                var schedulePriceFactorsArray = new List<RENNOTIA.Model.MPlan.MSchedulePriceFactors>();
                                if (!string.IsNullOrEmpty(schedulePriceStr))
                                {
                                    foreach (string singleSchedulePriceStr in Regex.Split(schedulePriceStr, @"\|\|"))
                                    {
                                        if (!string.IsNullOrEmpty(singleSchedulePriceStr))
                                        {
                                            // Each entry is "timeId**factor"; for example,
                                            // "3**1.2" gives TimeId 3 and PriceFactor 1.2. Entries
                                            // with fewer than two parts are dropped.
                                            var tmpPriceFactors = Regex.Split(singleSchedulePriceStr, @"\*\*");
                                            if (tmpPriceFactors.Length >= 2)
                                            {
                                                var tmpSchedulePriceFactors = new RENNOTIA.Model.MPlan.MSchedulePriceFactors
                                                {
                                                    TimeId = RENNOTIA.Common.MyConvert.ToInt(tmpPriceFactors[0]),
                                                    PriceFactor = RENNOTIA.Common.MyConvert.ToDouble(tmpPriceFactors[1])
                                                };

                                                schedulePriceFactorsArray.Add(tmpSchedulePriceFactors);
                                            }
                                        }
                                    }

                                    // The parsed entries are not stored as they are; they pass
                                    // through ConvertDownloadSchedule first.
                                    plan.SchedulePriceFactorsArray = Melrorix.Core.ApiModelConvert.ConvertDownloadSchedule(schedulePriceFactorsArray);
                                }
                                else
                                {
                                    // A blank cell becomes the list returned by
                                    // GetAllPriceFactorsIsZero, not an empty list.
                                    plan.SchedulePriceFactorsArray = RENNOTIA.Model.MPlan.MSchedulePriceFactors.GetAllPriceFactorsIsZero();
                                }
                                plan.SchedulePriceFactorsBackup = plan.SchedulePriceFactors;
                                plan.SchedulePriceFactorsTag = RENNOTIA.Model.MelrorixEnum.ColumnState.Current;
                            }

                            // Entries for the budget offline period are "||"-separated; each needs
                            // at least two "**" parts.
                            var offlineStr = GetCellValue(item, m => m.OfflineTime);
                            var offlineTimeArray = new List<RENNOTIA.Model.MPlan.MOfflineTime>();
                            if (!string.IsNullOrEmpty(offlineStr))
                            {
                                foreach (string singleOfflineStr in Regex.Split(offlineStr, @"\|\|"))
                                {
                                    if (!string.IsNullOrEmpty(singleOfflineStr))
                                    {
                                        var tmpOffline = Regex.Split(singleOfflineStr, @"\*\*");
                                        if (tmpOffline.Length >= 2)
                                        {
                                            var tmpOfflineTime = new RENNOTIA.Model.MPlan.MOfflineTime
                                            {
                                                Flag = RENNOTIA.Common.MyConvert.ToInt(tmpOffline[0]),
                                            };
                                            // Flag comes from the first part, but the time is
                                            // parsed by ToDateTimeFlag from the whole entry
                                            // string; when that returns null, Time keeps its
                                            // default.
                                            var tmpDate = RENNOTIA.Common.MyConvert.ToDateTimeFlag(singleOfflineStr);
                                            if (tmpDate != null)
                                            {
                                                tmpOfflineTime.Time = tmpDate.Value;
                                            }
                                            offlineTimeArray.Add(tmpOfflineTime);
                                        }
                                    }
                                }
                                // Assigned only when the cell is non-empty. A blank cell leaves
                                // OfflineTimeArray at the entity's initial value, unlike
                                // ScheduleArray.
                                plan.OfflineTimeArray = offlineTimeArray;
                            }
                            plan.OfflineTimeBackup = plan.OfflineTime;
                            plan.OfflineTimeTag = RENNOTIA.Model.MelrorixEnum.ColumnState.Current;

                            plan.ShowProb = RENNOTIA.Common.MyConvert.ToInt(GetCellValue(item, m => m.ShowProb));
                            plan.ShowProbBackup = plan.ShowProb;
                            plan.ShowProbTag = RENNOTIA.Model.MelrorixEnum.ColumnState.Current;

                            plan.Pause = RENNOTIA.Common.MyConvert.ToBool(GetCellValue(item, m => m.Pause));
                            plan.PauseBackup = plan.Pause;
                            plan.PauseTag = RENNOTIA.Model.MelrorixEnum.ColumnState.Current;

                            plan.JoinUnion = RENNOTIA.Common.MyConvert.ToBool(GetCellValue(item, m => m.JoinUnion));
                            plan.JoinUnionBackup = plan.JoinUnion;
                            plan.JoinUnionTag = RENNOTIA.Model.MelrorixEnum.ColumnState.Current;

                            // UntionPrice and Status are stored without Backup or Tag fields.
                            plan.UntionPrice = RENNOTIA.Common.MyConvert.ToDouble(GetCellValue(item, m => m.UntionPrice));
                            // The status integer is cast straight to StatusAll, with no range
                            // check.
                            plan.Status = (RENNOTIA.Model.MelrorixEnum.StatusAll)RENNOTIA.Common.MyConvert.ToInt(GetCellValue(item, m => m.Status));

                            plan.MobilePriceRate = RENNOTIA.Common.MyConvert.ToDouble(GetCellValue(item, m => m.MobilePriceRate));
                            plan.MobilePriceRateBackup = plan.MobilePriceRate;
                            plan.MobilePriceRateTag = RENNOTIA.Model.MelrorixEnum.ColumnState.Current;

                            var planTypeInt = RENNOTIA.Common.MyConvert.ToInt(GetCellValue(item, m => m.PlanType));
                            // The value 1 maps explicitly to PlanType.CpcPlan; any other integer
                            // is cast to PlanType as it is.
                            var planType = planTypeInt == 1 ? RENNOTIA.Model.MelrorixEnum.PlanType.CpcPlan : (RENNOTIA.Model.MelrorixEnum.PlanType)planTypeInt;
                            plan.PlanType = planType;
                            plan.PlanTypeBackup = plan.PlanType;
                            plan.PlanTypeTag = RENNOTIA.Model.MelrorixEnum.ColumnState.Current;

                            var tplanStores = new List<RENNOTIA.Model.Entity.PlanStore>();
                            // Store entries are "||"-separated "id|landingPage" pairs, so
                            // "12|a||34|b" gives two stores. long.Parse and the index 1 need both
                            // parts and a numeric ID; otherwise the row throws into the catch
                            // below.
                            var tstoreStr = RENNOTIA.Common.MyConvert.ToString(GetCellValue(item, m => m.Store));
                            if (!string.IsNullOrEmpty(tstoreStr))
                            {
                                foreach (string str in Regex.Split(tstoreStr, @"\|\|"))
                                {
                                    var strSplit = Regex.Split(str, @"\|");
                                    tplanStores.Add(new RENNOTIA.Model.Entity.PlanStore()
                                    {
                                        StoreId = long.Parse(strSplit[0]),
                                        LandingPageUrl = strSplit[1]
                                    });
                                }
                            }
                            plan.StoreArray = tplanStores;
                            plan.StoreBackupArray = plan.StoreArray;
                            // StoreCount is the number of parsed pairs, 0 when the cell is blank.
                            plan.StoreCount = tplanStores.Count;

                            // 计算重复标记
                            plan.RepeatTag = RENNOTIA.Common.MyTools.GetRepeatTag(plan.CpcPlanName);

                            // Plans build up until the count reaches a multiple of batchCount;
                            // with 5000, flushes happen after rows 5000, 10000 and so on.
                            // batchCount must be positive for the modulo.
                            plans.Add(plan);
                            if (++_returnNum % batchCount == 0)
                            {
                                // The business service is resolved from the Caliburn.Micro IoC
                                // container on each flush.
                                var planBiz = Caliburn.Micro.IoC.Get<RENNOTIA.Bll.Interfaces.IPlanBusiness>();
                                planBiz.InsertList(dbkey, plans);
                                Refreshlabel("plan", batchCount, 0);
                                // Clearing after the insert lets the same list collect the next
                                // batch.
                                plans.Clear();
                            }
                        }
                        catch (Exception ex)
                        {
                            _log.Error("Parse Plan Errors: ", ex);
                            throw ex;
                        }
                    }
                }

                // Flushes the remainder after the last row; for 12345 rows and a batch of 5000,
                // this inserts and reports 2345. An exact multiple gives an empty insert and a
                // count of 0.
                var lastPlanBiz = Caliburn.Micro.IoC.Get<RENNOTIA.Bll.Interfaces.IPlanBusiness>();
                lastPlanBiz.InsertList(dbkey, plans);
                Refreshlabel("plan", _returnNum % batchCount, 0);
                plans.Clear();
            }

            // Returns the number of data rows parsed, whether they were inserted in a full batch
            // or in the final flush.
            return _returnNum;
        }

        /// <summary>
        /// 初始化计划列的映射关系（计划头部名称和映射实例类列名关联）
        /// </summary>
        /// <param name="item"></param>
        private void InitPlanHeaderMap(string[] item)
        {
            // headerMap links an entity property name to the header text expected in the CSV;
            // clearing it keeps entries from an earlier file out of this one.
            headerMap.Clear();
            AddHeaderMap(m => m.CpcPlanId, "推广计划ID");
            AddHeaderMap(m => m.CpcPlanName, "推广计划名称");
            AddHeaderMap(m => m.Budget, "推广计划每日预算");
            AddHeaderMap(m => m.Regions, "投放地区代码");
            // RegionsBackup is keyed to the column of region names, separate from the region-code
            // column mapped to Regions.
            AddHeaderMap(m => m.RegionsBackup, "投放地区名称");
            AddHeaderMap(m => m.ExcludeIps, "IP排除列表");
            AddHeaderMap(m => m.NegativeWords, "否定关键词列表");
            AddHeaderMap(m => m.ExactNegativeWords, "精确否定关键词列表");
            AddHeaderMap(m => m.Schedule, "推广暂停时段");
            AddHeaderMap(m => m.SchedulePriceFactors, "分时段出价系数");
            AddHeaderMap(m => m.OfflineTime, "到达预算下线时段");
            AddHeaderMap(m => m.ShowProb, "创意展现方式");
            AddHeaderMap(m => m.Pause, "暂停/启用推广计划");
            AddHeaderMap(m => m.JoinUnion, "是否内容关联");
            AddHeaderMap(m => m.UntionPrice, "内容关联出价");
            AddHeaderMap(m => m.Status, "推广计划状态");
            AddHeaderMap(m => m.MobilePriceRate, "移动出价比例");
            AddHeaderMap(m => m.PlanType, "推广目标");
            AddHeaderMap(m => m.Store, "绑定门店");

            // headerIndexs links each header text in this file to its column position;
            // GetCellValue combines the two maps.
            headerIndexs.Clear();
            for (int i = 0; i < item.Length; i++)
            {
                headerIndexs.Add(item[i], i);
            }
        }

        /// <summary>
        /// The lambda only names a property: ReflectionHelper.GetMemberInfo pulls out the member,
        /// and its Name becomes the key. The text has to match the CSV header exactly.
        /// </summary>
        private void AddHeaderMap(Expression<Func<RENNOTIA.Model.Entity.PlanEntity, object>> exp, string header)
        {
            headerMap.Add(RENNOTIA.Common.ReflectionHelper.GetMemberInfo(exp).Name, header);
        }

        /// <summary>
        /// Finds a cell by property through two lookups: property name to header text, then header
        /// text to column index. There is no fallback, so every mapped column is expected in the
        /// header row.
        /// </summary>
        private string GetCellValue(string[] item, Expression<Func<RENNOTIA.Model.Entity.PlanEntity, object>> exp)
        {
            string header = headerMap[RENNOTIA.Common.ReflectionHelper.GetMemberInfo(exp).Name];
            int index = headerIndexs[header];
            // Rows shorter than the header return "" for the missing trailing cells; a row with 17
            // cells asking for index 18 gets "".
            if (item.Length <= index)
                return "";
            return item[index];
        }
        #endregion

        #region 图文下载

        /// <summary>
        /// 保存图文
        /// </summary>
        /// <param name="model"></param>
        /// <param name="dbkey"></param>
        /// <returns></returns>
        public int SavePicText(RENNOTIA.Model.SGmodel model, RENNOTIA.Model.DBKey dbkey)
        {
            // Any failure is logged with its details and replaced by a generic message exception
            // that does not carry the original as an inner exception.
            try
            {
                var stopWatch = new Stopwatch();
                stopWatch.Reset(); stopWatch.Start();
                // Uses the instance encoding and batches of 5000.
                var counts = GetPicTextLists(model, dbkey, aEnCoding, 5000);
                stopWatch.Stop();
                _log.Info(string.Format("17.获取并插入图文列表：原{0}个，影子{1}个，{2}毫秒", counts[0], counts[1], stopWatch.ElapsedMilliseconds));
                // Only the count of original materials is returned; the count of shadows is only
                // logged.
                return counts[0];
            }
            catch (Exception ex)
            {
                _log.Error("获取并插入图文列表异常:", ex);
                throw new Exception("下载物料失败，请稍后重试!");
            }
        }

        /// <summary>
        /// Reads the image-text CSV into originals and shadows, which are counted, deduplicated and
        /// batched separately; index 0 of the result is the original count and index 1 the shadow
        /// count.
        /// </summary>
        private int[] GetPicTextLists(RENNOTIA.Model.SGmodel model, RENNOTIA.Model.DBKey dbkey, Encoding aEncoding, int batchCount)
        {
            Stopwatch sw = new Stopwatch();

            var i = 0;
            var j = 0;
            int[] result = new int[2];
            // Images are saved in the CSV's folder, the path up to its last backslash; csvPath
            // must contain a backslash for Substring to succeed.
            string accountPath = model.csvPath.Substring(0, model.csvPath.LastIndexOf(@"\"));
            using (StreamReader reader = new StreamReader(model.csvPath, aEncoding))
            {
                // 新增 list 用于存储 每次新增的数据  刷新界面使用   2016/03/02
                List<RENNOTIA.Model.Entity.PicTextEntity> picTexts = new List<RENNOTIA.Model.Entity.PicTextEntity>();
                List<RENNOTIA.Model.Entity.PicTextEntity> shadowPicTexts = new List<RENNOTIA.Model.Entity.PicTextEntity>();
                // Separate ID sets let one ID appear once as an original and once as a shadow;
                // later rows with a seen ID are skipped.
                HashSet<long> existIds = new HashSet<long>();
                HashSet<long> existShadowIds = new HashSet<long>();
                bool isHeader = true;
                // Slots 0 to 9 hold the column positions of the ten headers matched below. Unknown
                // headers are ignored, and a known header missing from the file leaves its slot at
                // 0.
                int[] pos = new int[10];
                string[] item = null;
                while (!reader.EndOfStream)
                {
                    item = Melrorix.Windows.MyClass.ReadCSVBase.GetReadLine(reader.ReadLine());
                    if (item == null || item.Length == 0)
                    {
                        continue;
                    }
                    if (isHeader)
                    {
                        for (int k = 0; k < item.Length; k++)
                        {
                            switch (item[k])
                            {
                                case "物料ID": pos[0] = k; break;
                                case "物料类型": pos[1] = k; break;
                                case "物料内容": pos[2] = k; break;
                                case "投放设备": pos[3] = k; break;
                                case "绑定关系": pos[4] = k; break;
                                case "TargetIds": pos[5] = k; break;
                                case "取消暂停/暂停": pos[6] = k; break;
                                case "审核状态": pos[7] = k; break;
                                case "审核失败原因": pos[8] = k; break;
                                case "是否为修改未生效物料": pos[9] = k; break;
                            }
                        }
                        isHeader = false;
                    }
                    else
                    {
                        try
                        {
                            // The "是否为修改未生效物料" column decides whether the row is a shadow, and
                            // that choice selects the dedup set, the list and the counter.
                            var isShadow = RENNOTIA.Common.MyConvert.ToBool(item[pos[9]]);
                            RENNOTIA.Model.Entity.PicTextEntity pt = new RENNOTIA.Model.Entity.PicTextEntity();
                            // Unlike plans, each material reads DateTime.Now itself, so the
                            // timestamps can differ between rows.
                            pt.CreateTime = DateTime.Now;
                            pt.UpdateTime = DateTime.Now;
                            pt.Tag = RENNOTIA.Model.MelrorixEnum.OnlineType.Current;
                            pt.LocalState = RENNOTIA.Model.MelrorixEnum.ErrorCode.Success;
                            pt.Id = RENNOTIA.Common.MyConvert.ToLong(item[pos[0]]);
                            if (!isShadow)
                            {
                                // A duplicate is skipped before any conversion or image download
                                // and is not counted; continue here moves straight on to the next
                                // line.
                                if (existIds.Contains(pt.Id)) continue;
                                existIds.Add(pt.Id);
                            }
                            else
                            {
                                if (existShadowIds.Contains(pt.Id)) continue;
                                existShadowIds.Add(pt.Id);
                            }
                            pt.MaterialType = RENNOTIA.Model.MaterialTypeConverter.ConvertMaterialStyleTypeIntToMaterialType(RENNOTIA.Common.MyConvert.ToInt(item[pos[1]]));
                            pt.DeviceType = (RENNOTIA.Model.MelrorixEnum.DeviceType)RENNOTIA.Common.MyConvert.ToInt(item[pos[3]]);
                            pt.Pause = RENNOTIA.Common.MyConvert.ToBool(item[pos[6]]);
                            pt.PauseBackup = pt.Pause;
                            pt.PauseTag = RENNOTIA.Model.MelrorixEnum.ColumnState.Current;
                            pt.Status = (RENNOTIA.Model.MelrorixEnum.StatusAll)RENNOTIA.Common.MyConvert.ToInt(item[pos[7]]);
                            pt.AuditFailedReason = item[pos[8]];
                            pt.IsShadow = isShadow;
                            pt.Content = item[pos[2]];
                            // Content is set before TransFromContent, and PicArray is only
                            // examined after that call.
                            pt.TransFromContent();

                            //downloadImage
                            if (pt.PicArray != null && pt.PicArray.Any())
                            {
                                foreach (var picItem in pt.PicArray)
                                {
                                    if (picItem != null && !string.IsNullOrEmpty(picItem.PicUrl))
                                    {
                                        // Downloads run one by one while the row is parsed; the
                                        // returned file name, the file's MD5 and a Current tag
                                        // replace the picture fields.
                                        var filename = DownloadImgFromCdn(dbkey, accountPath, picItem.PicUrl);
                                        picItem.Pic = filename;
                                        picItem.PicMd5 = RENNOTIA.Common.MyPicUtils.GetMD5HashFromFile(filename);
                                        picItem.PicTag = RENNOTIA.Model.MelrorixEnum.ColumnState.Current;
                                    }
                                }
                            }

                            // 将分组信息保存在实例类中
                            RENNOTIA.Model.MelrorixEnum.MaterialStyleGrpLevel level = (RENNOTIA.Model.MelrorixEnum.MaterialStyleGrpLevel)RENNOTIA.Common.MyConvert.ToInt(item[pos[4]]);
                            // TargetIds is a comma list, and values that convert to zero or less
                            // are dropped; for example, "11,0,22" gives [11, 22].
                            var tmpIds = item[pos[5]].Split(',').Select(t => RENNOTIA.Common.MyConvert.ToLong(t)).Where(m => m > 0).ToArray();

                            var grpList = new List<RENNOTIA.Model.Model.BinderModel>();
                            for (int k = 0; k < tmpIds.Length; k++)
                            {
                                var uuid = "";
                                // The binder UUID depends on the level: Account uses the current
                                // account's UUID for every ID, Plan and Group look up local UUIDs,
                                // and any other level gets "".
                                if (level == RENNOTIA.Model.MelrorixEnum.MaterialStyleGrpLevel.Account)
                                    uuid = RENNOTIA.Bll.BAccount.CurrentAccount.Accountuuid;
                                else if (level == RENNOTIA.Model.MelrorixEnum.MaterialStyleGrpLevel.Plan)
                                    uuid = GetPlanUUid(tmpIds[k], dbkey);
                                else if (level == RENNOTIA.Model.MelrorixEnum.MaterialStyleGrpLevel.Group)
                                    uuid = GetGroupUUid(tmpIds[k], dbkey);

                                grpList.Add(new RENNOTIA.Model.Model.BinderModel() { Level = level, Id = tmpIds[k], UUID = uuid });
                            }
                            // Each material receives its full binder list at once, after all
                            // target IDs are resolved.
                            pt.GetMaterialStyleGrpList(grpList);

                            // Originals flush every batchCount rows and report to Refreshlabel;
                            // shadows flush on their own counter and do not report.
                            if (!isShadow)
                            {
                                picTexts.Add(pt);
                                if (++i % batchCount == 0)
                                {
                                    var pictext = Caliburn.Micro.IoC.Get<RENNOTIA.Bll.Interfaces.IPicTextBusiness>();
                                    pictext.InsertList(dbkey, picTexts, true);
                                    Refreshlabel("picText", batchCount, 0);
                                    picTexts.Clear();
                                }
                            }
                            else
                            {
                                shadowPicTexts.Add(pt);
                                if (++j % batchCount == 0)
                                {
                                    var pictext = Caliburn.Micro.IoC.Get<RENNOTIA.Bll.Interfaces.IPicTextBusiness>();
                                    pictext.InsertList(dbkey, shadowPicTexts, true);
                                    shadowPicTexts.Clear();
                                }
                            }

                        }
                        catch (Exception ex)
                        {
                            _log.Error("Parse PicText Errors: ", ex);
                            throw ex;
                        }
                    }
                }

                // Final flushes go in a fixed order: remaining originals first, then their
                // remainder count to Refreshlabel, then remaining shadows; either list may be
                // empty.
                var biz = Caliburn.Micro.IoC.Get<RENNOTIA.Bll.Interfaces.IPicTextBusiness>();
                biz.InsertList(dbkey, picTexts, true);

                sw.Stop();
                Refreshlabel("picText", i % batchCount, 0);
                picTexts.Clear(); picTexts = null;
                var shadowBiz = Caliburn.Micro.IoC.Get<RENNOTIA.Bll.Interfaces.IPicTextBusiness>();
                shadowBiz.InsertList(dbkey, shadowPicTexts, true);
                shadowPicTexts.Clear(); shadowPicTexts = null;
                pos = null; item = null;
            }
            // i and j count materials added after deduplication, not lines in the file.
            result[0] = i;
            result[1] = j;
            return result;
        }
        #endregion

        #region 单图下载
        /// <summary>
        /// Follows the same pattern as SavePicText for single images: it times GetSingleImageLists
        /// with batches of 5000, logs the original and shadow counts, returns only the original
        /// count and replaces any exception with the same generic message.
        /// </summary>
        public int SaveSingleImage(RENNOTIA.Model.SGmodel model, RENNOTIA.Model.DBKey dbkey)
        {
            try
            {
                var stopWatch = new Stopwatch();
                stopWatch.Reset(); stopWatch.Start();
                var counts = GetSingleImageLists(model, dbkey, aEnCoding, 5000);
                stopWatch.Stop();
                _log.Info(string.Format("17.获取并插入单图列表：原{0}个，影子{1}个，{2}毫秒", counts[0], counts[1], stopWatch.ElapsedMilliseconds));
                return counts[0];
            }
            catch (Exception ex)
            {
                _log.Error("获取并插入单图列表异常:", ex);
                throw new Exception("下载物料失败，请稍后重试!");
            }
        }
        #endregion


    }

}
