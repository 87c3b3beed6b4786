/*
 * Turns a downloaded plan CSV file into plan rows in the local store for one account, reading it
 * line by line and writing in batches of 5000 rows. DoSave first loads the account, then treats
 * the first non-empty line as the header, mapping column captions to PlanEntity properties. Each
 * later row becomes a delete id, a full replacement or a backup-only update in a shared
 * PlanDownloaderContext, and InsertIncrementList flushes and clears those lists at each batch
 * boundary. TransToEntity parses the packed multi-value columns (regions, schedules, price
 * factors, offline times, stores) through the helper methods below, setting each value's Backup
 * copy equal to it and its Tag to NoChange.
 */
using Caliburn.Micro;
using Melrorix.StartUp.Core.Transfer.Download;
using Melrorix.StartUp.Core.Transfer.DownIncrement.Downloader;
using RENNOTIA.Bll;
using RENNOTIA.Bll.Interfaces;
using RENNOTIA.Common;
using RENNOTIA.Model;
using RENNOTIA.Model.Entity;
using static RENNOTIA.Model.MPlan;
using Melrorix.Windows.MyClass;
using Melrorix.Windows;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using System.Text.RegularExpressions;
using MelrorixEnum = RENNOTIA.Model.MelrorixEnum;

namespace Melrorix.StartUp.Core.Transfer.DownIncrement.Downloader
{
    public class PlanDownloader : BaseDownloader, IDownloader
    {
        /// <summary>
        /// Rows buffered before each flush to the store; progress and the callback also advance in
        /// steps of this size.
        /// </summary>
        private const int BATCH_COUNT = 5000;

        /// <summary>
        /// Holds two placeholders: successful rows first, then the total.
        /// </summary>
        private string _resultLblTextTemplate;
        /// <summary>
        /// Loaded at the start of DoSave and read while parsing every row, for the account ids,
        /// uuid and region comparison.
        /// </summary>
        private Account _account;

        /// <summary>
        /// Fixes the download type and display label and keeps the context, whose user and
        /// arguments DoSave and TransToEntity read later.
        /// </summary>
        public PlanDownloader(DownloadContext context)
        {
            DownType = MelrorixEnum.DownType.Plan;
            DownloadTypeDisplay = "计划";
            _resultLblTextTemplate = "更新推广计划 数量:  {0}/{1}";
            DownloadContext = context;
        }
        /// <summary>
        /// Returns the number of data rows read, excluding the header; rows marked for deletion
        /// count too, since count rises after every TransDtoItem call.
        /// </summary>
        public override int DoSave(string aPath, DownloadSaveCallback callback)
        {
            // Must run before any row is parsed, because TransToEntity and GetRegionsArray read
            // _account for every row.
            _account = IoC.Get<IAccountBusiness>().GetAccountByAccountId(CurrentDBKey,DownloadContext.DownArgs.User.AccountID);

            var isHeader = true;
            var count = 0;
            // One context serves the whole file: the header map built from the first row is reused
            // for every later row, and the three buffers are refilled between flushes.
            var downloaderData = new PlanDownloaderContext();
            using (var reader = new System.IO.StreamReader(aPath,EnCoding))
            {
                while (!reader.EndOfStream)
                {
                    var item = ReadCSVBase.GetReadLine(reader.ReadLine());
                    // Blank or unparsable lines are skipped before the header check, so leading
                    // blank lines never become the header.
                    if (CheckItem(item))
                        continue;
                    if (isHeader)
                    {
                        InitHeaderMap(downloaderData, item);
                        isHeader = false;
                        continue;
                    }
                    TransDtoItem(downloaderData,item);
                    // Pre-increment makes the flush happen on the 5000th, 10000th… row; for 12345
                    // rows the loop flushes twice and the final block below handles the remaining
                    // 2345.
                    if ((++count) % BATCH_COUNT == 0)
                    {
                        InsertIncrementList(downloaderData);
                        SuccessCount += BATCH_COUNT;
                        if (callback != null)
                            callback(this,BATCH_COUNT);
                    }
                }
                // Writes the partial last batch; when count is an exact multiple of 5000 the
                // remainder is 0 and nothing is left to flush.
                if (count % BATCH_COUNT > 0)
                {
                    InsertIncrementList(downloaderData);
                    SuccessCount += count % BATCH_COUNT;
                    if (callback != null)
                        callback(this, count % BATCH_COUNT);
                }
            }
            return count;
        }

        /// <summary>
        /// Sorts one data row into a buffer: a delete marker adds the id to DeleteIds; otherwise
        /// the row becomes an entity that goes to Updates when the stored plan's tag is NoChange or
        /// no tag is found, and to UpdateBackups when the stored plan carries any other tag.
        /// </summary>
        private void TransDtoItem(PlanDownloaderContext downloadData, string[] item)
        {
            var id = MyConvert.ToLong(downloadData.GetCellValue<PlanEntity>(item, m => m.CpcPlanId));

            var onlineState = IoC.Get<IPlanBusiness>().GetTagById(CurrentDBKey, id);
            if (downloadData.CheckIsDeleteOpt(item))
            {
                downloadData.DeleteIds.Add(id);
                return;
            }

            var model = TransToEntity(downloadData, CurrentDBKey, item);
            // A null tag here means no stored state came back for this id, so the row is treated
            // like an unchanged plan and fully replaced.
            if (onlineState == MelrorixEnum.OnlineType.NoChange || onlineState == null)
            {
                downloadData.Updates.Add(model);
            }
            else
            {
                // For these plans only the Backup columns and IsMerged are written later, so their
                // other stored columns stay as they are.
                downloadData.UpdateBackups.Add(model);
            }
        }

        /// <summary>
        /// Clamps the success figure to Total, e.g. SuccessCount 5200 and Total 5000 show as
        /// 5000/5000, since SuccessCount moves in batch-sized steps.
        /// </summary>
        public string GetResultLblText()
        {
            return string.Format(_resultLblTextTemplate, SuccessCount > Total ? Total : SuccessCount, Total);
        }
        /// <summary>
        /// Indexes the header row by caption, then binds each PlanEntity property to its caption,
        /// so GetCellValue can locate a column by property regardless of its position in the file.
        /// </summary>
        private void InitHeaderMap(PlanDownloaderContext downloaderData, string[] item)
        {
            downloaderData.InitHeaderNameIndexsDic(item);
            downloaderData.AddHeaderPropertyNameMap<PlanEntity>(m => m.CpcPlanId, "推广计划ID");
            downloaderData.AddHeaderPropertyNameMap<PlanEntity>(m => m.CpcPlanName, "推广计划名称");
            downloaderData.AddHeaderPropertyNameMap<PlanEntity>(m => m.Budget, "推广计划每日预算");
            downloaderData.AddHeaderPropertyNameMap<PlanEntity>(m => m.Regions, "投放地区代码");
            downloaderData.AddHeaderPropertyNameMap<PlanEntity>(m => m.RegionsBackup, "投放地区名称");
            downloaderData.AddHeaderPropertyNameMap<PlanEntity>(m => m.ExcludeIps, "IP排除列表");
            downloaderData.AddHeaderPropertyNameMap<PlanEntity>(m => m.NegativeWords, "否定关键词列表");
            downloaderData.AddHeaderPropertyNameMap<PlanEntity>(m => m.ExactNegativeWords, "精确否定关键词列表");
            downloaderData.AddHeaderPropertyNameMap<PlanEntity>(m => m.Schedule, "推广暂停时段");
            downloaderData.AddHeaderPropertyNameMap<PlanEntity>(m => m.SchedulePriceFactors, "分时段出价系数");
            downloaderData.AddHeaderPropertyNameMap<PlanEntity>(m => m.OfflineTime, "到达预算下线时段");
            downloaderData.AddHeaderPropertyNameMap<PlanEntity>(m => m.ShowProb, "创意展现方式");
            downloaderData.AddHeaderPropertyNameMap<PlanEntity>(m => m.Pause, "暂停/启用推广计划");
            downloaderData.AddHeaderPropertyNameMap<PlanEntity>(m => m.JoinUnion, "是否内容关联");
            downloaderData.AddHeaderPropertyNameMap<PlanEntity>(m => m.UntionPrice, "内容关联出价");
            downloaderData.AddHeaderPropertyNameMap<PlanEntity>(m => m.Status, "推广计划状态");
            downloaderData.AddHeaderPropertyNameMap<PlanEntity>(m => m.MobilePriceRate, "移动出价比例");
            downloaderData.AddHeaderPropertyNameMap<PlanEntity>(m => m.PlanType, "推广目标");
            downloaderData.AddHeaderPropertyNameMap<PlanEntity>(m => m.Store, "绑定门店");
        }

        private bool CheckItem(string[] item)
        {
            return item == null || item.Length == 0;
        }

        /// <summary>
        /// Builds a fresh entity from one row; every column whose pair is set here gets Backup
        /// equal to the value and Tag NoChange, so the downloaded state becomes the baseline for
        /// later local edits. Any exception is logged and rethrown, which ends the whole DoSave.
        /// </summary>
        private PlanEntity TransToEntity(PlanDownloaderContext downloaderData, DBKey DBKey, string[] item)
        {
            try
            {
                PlanEntity model = new PlanEntity();
                model.AccountID = _account.AccountID;
                model.Accountuuid = _account.UUID;
                model.CreateTime = model.UpdateTime = DateTime.Now;
                // A downloaded plan starts as unchanged both in its current tag and in the backup
                // tag.
                model.Tag = MelrorixEnum.OnlineType.NoChange;
                model.TagBackup = model.Tag;
                model.LocalState = MelrorixEnum.ErrorCode.OK;
                model.IsNew = 0;
                model.CpcPlanId = MyConvert.ToLong(downloaderData.GetCellValue<PlanEntity>(item, m => m.CpcPlanId));
                // The uuid is resolved through the download context from the plan id, so the
                // CpcPlanId must be parsed first.
                model.UUID = DownloadContext.GetPlanUUid(model.CpcPlanId, DBKey);
                model.CpcPlanName = downloaderData.GetCellValue<PlanEntity>(item, m => m.CpcPlanName);
                model.CpcPlanNameBackup = model.CpcPlanName;
                model.CpcPlanNameTag = MelrorixEnum.ColumnState.NoChange;
                model.Budget = MyConvert.ToDouble(downloaderData.GetCellValue<PlanEntity>(item, m => m.Budget));
                model.BudgetBackup = model.Budget;
                model.BudgetTag = MelrorixEnum.ColumnState.NoChange;
                //==============地区=============//
                int isAccountRegions;
                int[] regionsArr = GetRegionsArray(downloaderData, item, out isAccountRegions);
                model.IsAccountRegions = isAccountRegions;
                model.RegionsArray = regionsArr;
                // Each Backup is assigned only after its value or array property is set, so it is
                // copied from the model in its downloaded state.
                model.RegionsBackup = model.Regions;
                model.RegionsTag = MelrorixEnum.ColumnState.NoChange;

                //==============IP排除列表=============//

                model.ExcludeIpsArray = Regex.Split(downloaderData.GetCellValue<PlanEntity>(item, m => m.ExcludeIps), "\\|\\|");
                model.ExcludeIpsBackup = model.ExcludeIps;
                model.ExcludeIpsTag = MelrorixEnum.ColumnState.NoChange;
                //==============否定关键词列表=============//
                model.NegativeWordsArray = Regex.Split(downloaderData.GetCellValue<PlanEntity>(item, m => m.NegativeWords), "\\|\\|");
                model.NegativeWordsBackup = model.NegativeWords;
                model.NegativeWordsTag = MelrorixEnum.ColumnState.NoChange;
                //==============精确否定关键词列表=============//
                model.ExactNegativeWordsArray = Regex.Split(downloaderData.GetCellValue<PlanEntity>(item, m => m.ExactNegativeWords), "\\|\\|");
                model.ExactNegativeWordsBackup = model.ExactNegativeWords;
                model.ExactNegativeWordsTag = MelrorixEnum.ColumnState.NoChange;
                //==============推广暂停时段=============//
                List<MSchedule> scheduleArray = GetScheduleArray(downloaderData, item);
                model.ScheduleArray = scheduleArray;
                model.ScheduleBackup = model.Schedule;
                model.ScheduleTag = MelrorixEnum.ColumnState.NoChange;
                //==============分时段出价系数  小/全账户下载=============//
                if (BAccount.IsSmallAccountOrFullAccount(DownloadContext.User.AccountID, "plantime_sample") && BAccount.CurrentAdType == MelrorixAdTypes.Cpc)
                {
                    List<MSchedulePriceFactors> scheduleFactorArray = GetPriceFactors(downloaderData, item);
                    model.SchedulePriceFactorsArray = scheduleFactorArray;
                    model.SchedulePriceFactorsBackup = model.SchedulePriceFactors;
                    model.SchedulePriceFactorsTag = MelrorixEnum.ColumnState.NoChange;
                }
                //==============到达预算下线时段=============//
                List<MOfflineTime> offlineTimeArray = GetOfflineTimeArray(downloaderData, item);
                model.OfflineTimeArray = offlineTimeArray;
                model.OfflineTimeBackup = model.OfflineTime;
                model.OfflineTimeTag = MelrorixEnum.ColumnState.NoChange;
                //==============创意展现方式=============//
                model.ShowProb = MyConvert.ToInt(downloaderData.GetCellValue<PlanEntity>(item, m => m.ShowProb));
                model.ShowProbBackup = model.ShowProb;
                model.ShowProbTag = MelrorixEnum.ColumnState.NoChange;
                //==============暂停启用推广计划=============//
                model.Pause = MyConvert.ToBool(downloaderData.GetCellValue<PlanEntity>(item, m => m.Pause));
                model.PauseBackup = model.Pause;
                model.PauseTag = MelrorixEnum.ColumnState.NoChange;

                //==============是否内容关联=============//
                model.JoinUnion = MyConvert.ToBool(downloaderData.GetCellValue<PlanEntity>(item, m => m.JoinUnion));
                model.JoinUnionBackup = model.JoinUnion;
                model.JoinUnionTag = MelrorixEnum.ColumnState.NoChange;
                //==============是否内容关联出价=============//
                model.UntionPrice = MyConvert.ToDouble(downloaderData.GetCellValue<PlanEntity>(item, m => m.UntionPrice));

                //==============Status=============//
                model.Status = (MelrorixEnum.StatusAll)MyConvert.ToInt(downloaderData.GetCellValue<PlanEntity>(item, m => m.Status));

                //==============移动出价比例=============//
                model.MobilePriceRate = MyConvert.ToDouble(downloaderData.GetCellValue<PlanEntity>(item, m => m.MobilePriceRate));
                model.MobilePriceRateBackup = model.MobilePriceRate;
                model.MobilePriceRateTag = MelrorixEnum.ColumnState.NoChange;
                //==============设置推广目标,PlanType=============//
                var planType = GetPlanType(downloaderData, item);
                model.PlanType = planType;
                model.PlanTypeBackup = model.PlanType;
                model.PlanTypeTag = MelrorixEnum.ColumnState.NoChange;
                //==============绑定门店=============//
                var storeArray = GetStoreArray(downloaderData, item);
                model.StoreArray = storeArray;
                model.StoreBackupArray = model.StoreArray;
                // StoreCount comes from the parsed list, which GetStoreArray returns empty, not
                // null, for an empty cell.
                model.StoreCount = storeArray.Count;
                //UI显示 重复标签列表
                model.RepeatTag = MyTools.GetRepeatTag(new[] { model.CpcPlanName });
                //如果硬盘中，数据已经被删除了，需要重新更新，
                model.IsMerged = true;
                return model;
            }
            catch (Exception ex)
            {
                Log.Error("Parse Plan Errors: ", ex);
                throw ex;
            }
        }

        /// <summary>
        /// Flushes the buffers in a fixed order: deletions with their related data, then full
        /// replacements done as delete-then-insert by id, then backup-only updates; each list is
        /// cleared after its write so the next batch starts empty.
        /// </summary>
        private void InsertIncrementList(PlanDownloaderContext downloaderData)
        {
            var planBll = IoC.Get<IPlanBusiness>();
            if (downloaderData.DeleteIds.Any())
            {
                planBll.DeleteWithOthersByIds(CurrentDBKey, downloaderData.DeleteIds);
                downloaderData.DeleteIds.Clear();
            }
            if (downloaderData.Updates.Any())
            {
                // Deleting by id before InsertList turns the insert into a replace for plans
                // already stored.
                var ids = downloaderData.Updates.Select(model => model.Id);
                planBll.DeleteByIds(CurrentDBKey, ids);
                planBll.InsertList(CurrentDBKey, downloaderData.Updates);
                downloaderData.Updates.Clear();
            }
            if (downloaderData.UpdateBackups.Any())
            {
                // Only the listed Backup columns and IsMerged are written, so the current values
                // and tags of plans that carry a non-NoChange tag are left as stored.
                planBll.UpdateList(CurrentDBKey, downloaderData.UpdateBackups, m => new
                {
                    m.BudgetBackup,
                    m.CpcPlanNameBackup,
                    m.ExactNegativeWordsBackup,
                    m.ExcludeIpsBackup,
                    m.JoinUnionBackup,
                    m.MobilePriceRateBackup,
                    m.NegativeWordsBackup,
                    m.OfflineTimeBackup,
                    m.PauseBackup,
                    m.RegionsBackup,
                    m.ScheduleBackup,
                    m.SchedulePriceFactorsBackup,
                    m.ShowProbBackup,
                    m.StoreBackup,
                    m.PlanTypeBackup,
                    m.IsMerged
                });
                downloaderData.UpdateBackups.Clear();
            }
        }

        #region 地区
        /// <summary>
        /// Returns the plan's region codes and reports through isAccountRegions (0 or 1) whether
        /// the plan inherits the account's regions; an inheriting plan gets an empty array. An
        /// empty cell also means inheritance.
        /// </summary>
        private int[] GetRegionsArray(PlanDownloaderContext downloadData, string[] item, out int isAccountRegions)
        {
            int[] regionsArr = null;
            isAccountRegions = 0;
            List<int> regionsList = new List<int>();
            //==============地区=============//
            string regionsStr = downloadData.GetCellValue<PlanEntity>(item, m => m.Regions);

            int[] regionsArrNew = new int[0];
            if (!string.IsNullOrEmpty(regionsStr))
            {
                // Parts are separated by "||"; "1||2" gives [1, 2], and an empty part stays 0 in
                // the array.
                var regionsStrArr = Regex.Split(regionsStr, "\\|\\|");
                regionsArrNew = new int[regionsStrArr.Length];
                for (int i = 0; i < regionsArrNew.Length; i++)
                {
                    if (!string.IsNullOrEmpty(regionsStrArr[i]))
                    {
                        regionsArrNew[i] = MyConvert.ToInt(regionsStrArr[i]);
                    }
                }
                //小/全账户
                if (BAccount.IsSmallAccountOrFullAccount(Convert.ToInt64(_account.AccountID), "region_city"))
                {
                    if (_account != null)
                    {
                        //该推广计划时继承账户的
                        if (MyTools.ArrayCompare(regionsArrNew, _account.RegionsArray))
                        {
                            // Convert.ToInt16(true) is 1, the inheritance flag.
                            isAccountRegions = Convert.ToInt16(true);
                            regionsArr = new int[0];
                        }
                        else
                        {

                            //3/11，小全账户，客户端自动转换为全城市
                            Dictionary<int, List<int>> provinceCodeCityIdDic = RegionService.getProviceCodeCityCodeDic();
                            for (int i = 0; i < regionsArrNew.Length; i++)
                            {

                                // A province found in the dictionary with cities is replaced by
                                // them, one with an empty city list is kept as itself, and a
                                // province code absent from the dictionary adds nothing.
                                if (RegionService.IsProvince(regionsArrNew[i]))
                                {
                                    if (provinceCodeCityIdDic.ContainsKey(regionsArrNew[i]))
                                    {
                                        if (provinceCodeCityIdDic[regionsArrNew[i]].Count != 0)
                                        {
                                            regionsList.AddRange(provinceCodeCityIdDic[regionsArrNew[i]]);
                                        }
                                        else
                                        {
                                            //只有一个北京或上海地区
                                            regionsList.Add(regionsArrNew[i]);
                                        }
                                    }

                                }
                                else
                                {
                                    regionsList.Add(regionsArrNew[i]);
                                }
                            }

                            // Sorting gives a stable order for the stored result, e.g. [30, 10,
                            // 20] becomes [10, 20, 30].
                            regionsList.Sort();
                            regionsArr = regionsList.ToArray();
                        }

                    }
                }
                else
                {
                    if (_account != null)
                    {
                        //如果计划与账户相同，则变为继承账户(IsAccountRegions设为1)
                        var newArrNewList = new List<int>(regionsArrNew);
                        // Here the codes are sorted before the comparison, so the same set in a
                        // different order in the file still counts as the account's regions.
                        newArrNewList.Sort();
                        regionsArrNew = newArrNewList.ToArray();
                        if (MyTools.ArrayCompare(regionsArrNew, _account.RegionsArray))
                        {
                            isAccountRegions = Convert.ToInt16(true);
                            regionsArr = new int[0];
                        }
                        else
                        {
                            regionsArr = regionsArrNew;
                        }
                    }
                }

            }
            else
            {
                // An empty regions cell is read as inheriting the account's regions.
                isAccountRegions = Convert.ToInt16(true);
                regionsArr = new int[0];
            }
            return regionsArr;
        }
        #endregion
        #region 门店信息

        /// <summary>
        /// Each "||"-separated entry is "id|page", e.g. "12|page" gives StoreId 12 and
        /// LandingPageUrl "page".
        /// </summary>
        private List<PlanStore> GetStoreArray(PlanDownloaderContext downloadData, string[] item)
        {
            var storeArray = new List<PlanStore>();
            var storeStr = MyConvert.ToString(downloadData.GetCellValue<PlanEntity>(item, m => m.Store));
            if (!string.IsNullOrEmpty(storeStr))
            {
                var storeIdArr = Regex.Split(storeStr, "\\|\\|");
                foreach (var store in storeIdArr)
                {
                    var storeArr = Regex.Split(store, "\\|");
                    storeArray.Add(new PlanStore { StoreId = long.Parse(storeArr[0]), LandingPageUrl = storeArr[1] });
                }
            }
            return storeArray;
        }
        #endregion

        #region PlanType 推广目标

        /// <summary>
        /// Maps the target column: a value of 1 becomes Promotion, and any other integer is cast
        /// straight to PlanType.
        /// </summary>
        private MelrorixEnum.PlanType GetPlanType(PlanDownloaderContext downloadData, string[] item)
        {
            MelrorixEnum.PlanType planType;
            var iplanType = MyConvert.ToInt(downloadData.GetCellValue<PlanEntity>(item, m => m.PlanType));
            if (iplanType == 1)//1.1版本没有推广目标，默认为营销推广
            {
                planType = MelrorixEnum.PlanType.Promotion;
            }
            else
            {
                planType = (MelrorixEnum.PlanType)iplanType;
            }
            return planType;
        }
        #endregion

        #region 下线时段
        /// <summary>
        /// Returns null for an empty cell rather than an empty list; otherwise "||" separates
        /// entries and each entry needs at least two "**" parts to be kept.
        /// </summary>
        private List<MOfflineTime> GetOfflineTimeArray(PlanDownloaderContext downloadData, string[] item)
        {
            List<MOfflineTime> offlineTimeArray = null;
            //==============到达预算下线时段=============//
            string offlineTimeStr = downloadData.GetCellValue<PlanEntity>(item, m => m.OfflineTime);
            if (!string.IsNullOrEmpty(offlineTimeStr))
            {
                offlineTimeArray = new List<MOfflineTime>();
                var offlineTimeStrArr = Regex.Split(offlineTimeStr, "\\|\\|");//|| 分割两个时间
                //OfflineTimeInfo
                foreach (var offlineTimeJsonStr in offlineTimeStrArr)
                {
                    if (!string.IsNullOrEmpty(offlineTimeJsonStr))
                    {
                        var offlineTimeJsonArr = Regex.Split(offlineTimeJsonStr, "\\*\\*");  //**分割少、多开始时间

                        if (offlineTimeJsonArr.Length >= 2)
                        {
                            // Flag comes from the first "**" part, e.g. an entry starting "1**"
                            // gives Flag 1.
                            MOfflineTime mOff = new MOfflineTime { Flag = MyConvert.ToInt(offlineTimeJsonArr[0]) };
                            // The time is parsed from the whole entry rather than one part, and is
                            // left at its default when no value comes back.
                            DateTime? time = MyConvert.ToDateTimeFlag(offlineTimeJsonStr);
                            if (time.HasValue)
                            {
                                mOff.Time = time.Value;
                            }
                            offlineTimeArray.Add(mOff);
                        }
                    }
                }
            }
            return offlineTimeArray;
        }

        #endregion

        #region 时段折扣
        /// <summary>
        /// Entries are "||"-separated "TimeId**factor" pairs, e.g. "5**0.8" gives TimeId 5 and
        /// PriceFactor 0.8; entries with fewer than two parts are dropped.
        /// </summary>
        private List<MSchedulePriceFactors> GetPriceFactors(PlanDownloaderContext downloadData, string[] item)
        {
            List<MSchedulePriceFactors> schedulefactorArray = null;

            //==============分时段出价系数=============//
            string schedulefactorStr = downloadData.GetCellValue<PlanEntity>(item, m => m.SchedulePriceFactors);
            List<MSchedulePriceFactors> schedulefactorArrNew = new List<MSchedulePriceFactors>();
            if (!string.IsNullOrEmpty(schedulefactorStr))
            {
                var schedulefactorStrArr = Regex.Split(schedulefactorStr, "\\|\\|");
                foreach (var schedulefactorJsonStr in schedulefactorStrArr)
                {
                    if (!string.IsNullOrEmpty(schedulefactorJsonStr))
                    {
                        var schedulefactorJsonArr = Regex.Split(schedulefactorJsonStr, "\\*\\*");
                        if (schedulefactorJsonArr.Length >= 2)
                        {
                            MSchedulePriceFactors scheduFactor = new MSchedulePriceFactors { TimeId = MyConvert.ToInt(schedulefactorJsonArr[0]), PriceFactor = MyConvert.ToDouble(schedulefactorJsonArr[1]) };
                            schedulefactorArrNew.Add(scheduFactor);
                        }
                    }
                }
                // The parsed pairs are passed through ConvertDownloadSchedule and that call's
                // result is returned.
                schedulefactorArray = Melrorix.Core.ApiModelConvert.ConvertDownloadSchedule(schedulefactorArrNew);
            }
            else
            {
                // An empty cell yields the list from GetAllPriceFactorsIsZero instead of an empty
                // list.
                schedulefactorArray = MSchedulePriceFactors.GetAllPriceFactorsIsZero();
            }
            return schedulefactorArray;
        }
        #endregion

        #region 暂停时段
        /// <summary>
        /// Entries are "||"-separated "weekday**start**end" triples, e.g. "1**9**12" gives WeekDay
        /// 1, StartHour 9 and EndHour 12; entries with fewer than three parts are dropped and an
        /// empty cell gives an empty list.
        /// </summary>
        private List<MSchedule> GetScheduleArray(PlanDownloaderContext downloadData, string[] item)
        {
            var scheduleArray = new List<MSchedule>();
            //==============推广暂停时段=============//
            string pauseScheduleJsonStr = downloadData.GetCellValue<PlanEntity>(item, m => m.Schedule);
            List<MSchedule> scheduleArrayNew = new List<MSchedule>();
            if (!string.IsNullOrEmpty(pauseScheduleJsonStr))
            {
                var pauseScheduleJsonStrArr = Regex.Split(pauseScheduleJsonStr, "\\|\\|");
                foreach (var pauseScheduleJson in pauseScheduleJsonStrArr)
                {
                    if (!string.IsNullOrEmpty(pauseScheduleJson))
                    {
                        var pauseScheduleJsonArr = Regex.Split(pauseScheduleJson, "\\*\\*");
                        if (pauseScheduleJsonArr.Length >= 3)
                        {
                            MSchedule mPauseScheduleInfo = new MSchedule()
                            {
                                WeekDay = MyConvert.ToInt(pauseScheduleJsonArr[0]),
                                StartHour = MyConvert.ToLong(pauseScheduleJsonArr[1]),
                                EndHour = MyConvert.ToLong(pauseScheduleJsonArr[2])
                            };

                            scheduleArrayNew.Add(mPauseScheduleInfo);
                        }
                    }
                }
                scheduleArray = scheduleArrayNew;
            }
            return scheduleArray;
        }
        #endregion

        #region PlanDownloaderContext
        /// <summary>
        /// Per-file parsing state: header mapping, row lookup and delete detection come from
        /// BaseDownloaderContext, and these three lists buffer one batch between flushes.
        /// </summary>
        public class PlanDownloaderContext : BaseDownloaderContext
        {
            /// <summary>
            /// Rows that InsertIncrementList deletes and then inserts again in full.
            /// </summary>
            public List<PlanEntity> Updates = new List<PlanEntity>();
            /// <summary>
            /// Rows that only get their Backup columns and IsMerged updated.
            /// </summary>
            public List<PlanEntity> UpdateBackups = new List<PlanEntity>();
            /// <summary>
            /// Plan ids removed together with their related data, before any insert of the same
            /// batch.
            /// </summary>
            public List<long> DeleteIds = new List<long>();
        }
        #endregion
    }
}
