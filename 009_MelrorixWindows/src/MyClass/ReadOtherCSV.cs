/*
 * Reads a CSV export from another advertising platform and turns each data row into one plan, unit
 * (group), keyword or idea import object. ValidateStruct is meant to run first. It checks that the
 * header holds the four name columns that GetOtherDTO later looks up without a guard. GetOtherDTO
 * takes the first non-blank line as the header and maps known Chinese column titles to fixed
 * dictionary keys. It then sends each later row to GetIdeas, GetKeywords, GetGroups or GetPlans,
 * depending on which name cell is filled first. Those builders share the column dictionary and
 * build the plan name by the same rule, so child rows point at the plan built from the same source
 * name, and progress reaches the caller's callback every 1000 lines and once at the end.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using RENNOTIA.Common;
using System.Linq;
using System.Windows.Forms;
using Melrorix.Present;
using RENNOTIA.Model;
using RENNOTIA.Bll;

namespace Melrorix.Windows.MyClass
{
    /// <summary>
    /// Each instance is bound to one account by the constructor, and GetPlans uses that account to
    /// turn region text into the account's own regions.
    /// </summary>
    public class ReadOtherCSV : ReadCSVBase
    {
        /// <summary>
        /// Account-type key holding the constructor's account id as text, e.g. id 123 gives Key
        /// "123". GetPlans passes it with AccountID to load the account whose regions replace the
        /// "使用账户推广地域" value.
        /// </summary>
        private DBKey aDbkey;
        /// <summary>
        /// 常规计划否词数
        /// </summary>
        const int PLAN_NEGATIVEWORDS_COUNT = 100;
        /// <summary>
        /// 小户推广组否词数
        /// </summary>
        const int SMALL_ACCOUNT_GROUP_NEGATIVEWORDS_COUNT = 50;

        /// <summary>
        /// 否词分割符
        /// </summary>
        private char[] negwordsSpliFlags = new char[] { '|', ',' };

        /// <summary>
        /// Header titles that must all appear in an imported file. ValidateStruct compares the
        /// header against this list, and GetOtherDTO later indexes the plan, unit, keyword and idea
        /// name columns without checking that they exist.
        /// </summary>
        private List<string> otherColumns = new List<string>();

        public ReadOtherCSV(long accid, string accname)
            : base(accid, accname)
        {
            aDbkey = new DBKey() { Type = DBType.account, Key = accid.ToString() };
            otherColumns = new List<string>
            {
                   "推广计划名称",
                   "推广单元名称",
                   "关键词名称", 
                   "创意标题"
            };
        }

        #region 其他平台导入转换

        /// <summary>
        /// 其他平台地域转化为搜狗地域
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        private string RegionTranslate(MAccount account, string input)
        {
            // There are three cases. The account-region marker returns the account's own region
            // list as text. The all-regions marker maps to "所有地区". Any other value is treated as a
            // region list.
            if (input == "使用账户推广地域")
            {
                return RENNOTIA.Model.RegionService.GetAreaToString(account.Regions);
            }
            else if (input == "全部地域")
            {
                return "所有地区";
            }
            else
            {
                // For accounts this check flags on "region_city", the list goes through a separate
                // preprocessing step instead of the plain separator swap below.
                if (RENNOTIA.Bll.BAccount.IsSmallAccountOrFullAccount(Convert.ToInt64(account.AccountID), "region_city"))
                {
                    return RENNOTIA.Bll.BAccount.PreProcessSmallAccountOtherPlatRegions(input);
                }
                // Otherwise only the separator changes, e.g. "A|B|C" becomes "A,B,C".
                return input.Replace('|', ',');
            }
        }

        /// <summary>
        /// Maps a weekday name to 1 for Monday through 6 for Saturday. Every other string,
        /// including Sunday or any unexpected text, falls to 7.
        /// </summary>
        private int WeekdayTranslate(string strWeekday)
        {
            int weekday = 0;
            switch (strWeekday)
            {
                case "星期一":
                    weekday = 1;
                    break;
                case "星期二":
                    weekday = 2;
                    break;
                case "星期三":
                    weekday = 3;
                    break;
                case "星期四":
                    weekday = 4;
                    break;
                case "星期五":
                    weekday = 5;
                    break;
                case "星期六":
                    weekday = 6;
                    break;
                default:
                    weekday = 7;
                    break;
            }
            return weekday;
        }

        /// <summary>
        /// 分时折扣转换时间段
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        private List<MPlan.MSchedule> ScheduleTranslate(string input)
        {
            // An empty input yields an empty list rather than null, while GetPlans sets null only
            // when the schedule column is absent.
            List<MPlan.MSchedule> lstSchedules = new List<MPlan.MSchedule>();
            if (input == string.Empty)
            {
                return lstSchedules;
            }

            // Each '|'-separated part is one weekday. Its first three characters are the weekday
            // name, and the rest, minus its final character, is a ';'-separated list of
            // "start-end" hour ranges.
            string[] columns = input.Split('|');
            string strrTime;
            foreach (var columnItem in columns)
            {
                // For a part made of "星期二", then "9-12;13-15", then one more character, this keeps
                // "9-12;13-15" and yields two schedules on weekday 2: 9 to 12 and 13 to 15. A part
                // shorter than four characters makes Substring throw, and non-numeric hours make
                // Convert.ToInt64 throw; either one ends the import in GetOtherDTO's catch.
                strrTime = columnItem.Substring(3, columnItem.Length - 4);
                foreach (string timerange in strrTime.Split(';'))
                {
                    lstSchedules.Add(new MPlan.MSchedule
                    {
                        EndHour = Convert.ToInt64(timerange.Split('-')[1]),
                        StartHour = Convert.ToInt64(timerange.Split('-')[0]),
                        WeekDay = WeekdayTranslate(columnItem.Substring(0, 3))
                    });
                }
            }
            return lstSchedules;
        }

        private bool PlanPauseTranslate(string input)
        {
            // Only the exact text "暂停" means paused. Any other value, including an empty cell,
            // means running.
            return input == "暂停";
        }

        /// <summary>
        /// 根据列下标和所选文字创建计划 
        /// </summary>
        /// <returns></returns>  
        private ModelImpPlanDTO GetPlans(Dictionary<string, int> dicIndex, string[] input)
        {
            // When a column is missing, the budget defaults to "50" and the plan name to "导入计划". A
            // present name is trimmed, passed through MyTools.ReplaceSpace and given the suffix
            // "_导入". GetGroups, GetKeywords and GetIdeas use the same rule, so their rows name
            // this same plan.
            ModelImpPlanDTO mPlan = new ModelImpPlanDTO()
            {
                FailedReason = string.Empty,
                ImportResult = true,
                JoinUnion = "否",
                PlanBudget = dicIndex.ContainsKey("PlanBudget") ? input[dicIndex["PlanBudget"]] : "50",
                PlanName = dicIndex.ContainsKey("PlanName") ? MyTools.ReplaceSpace(input[dicIndex["PlanName"]].Trim()) + "_导入" : "导入计划"
            };
            var accReg = "";
            if (dicIndex.ContainsKey("PlanRegions"))
            {
                // The account is loaded again for every plan row, using the instance key and
                // AccountID.
                accReg = RegionTranslate(BAccount.GetAccountByAccountId(aDbkey, AccountID), input[dicIndex["PlanRegions"]]);
            }
            // An empty translated region, whether from a missing region column or a translation
            // that returns empty, marks the plan as using the account regions.
            if (string.IsNullOrEmpty(accReg))
            {
                mPlan.IsAccountRegions = true;
            }
            else
            {
                mPlan.IsAccountRegions = false;
            }
            mPlan.PlanRegions = accReg.Trim();
            mPlan.BudgetOfflineTime = new List<MPlan.MOfflineTime>();
            // Splits on both '|' and ','. An empty cell gives a one-element array holding an empty
            // string, not null.
            mPlan.ExactNegativeWords = dicIndex.ContainsKey("PlanExactNegWords") ? input[dicIndex["PlanExactNegWords"]].Split(negwordsSpliFlags) : null;
            // Exact negative words are cut to the first 100 entries, e.g. 130 split items keep
            // items 0 to 99. The plain negative words set below are kept at their split length.
            if (mPlan.ExactNegativeWords != null && mPlan.ExactNegativeWords.Length > PLAN_NEGATIVEWORDS_COUNT)
            {
                string[] exactNegativeWords = new string[PLAN_NEGATIVEWORDS_COUNT];
                Array.Copy(mPlan.ExactNegativeWords, exactNegativeWords, PLAN_NEGATIVEWORDS_COUNT);
                mPlan.ExactNegativeWords = exactNegativeWords;
            }
            mPlan.NegativeWords = dicIndex.ContainsKey("PlanNegWords") ? input[dicIndex["PlanNegWords"]].Split(negwordsSpliFlags) : null;
            // A missing pause column makes the plan paused. Units, keywords and ideas default to
            // running instead.
            mPlan.Pause = dicIndex.ContainsKey("PlanPause") ? PlanPauseTranslate(input[dicIndex["PlanPause"]]) : true;
            mPlan.Schedule = dicIndex.ContainsKey("PlanSchedule") ? ScheduleTranslate(input[dicIndex["PlanSchedule"]]) : null;
            // A missing mobile price rate column gives a rate of 1.
            mPlan.MobilePriceRate = dicIndex.ContainsKey("PlanMobilePriceRate") ? MyConvert.ToDouble(input[dicIndex["PlanMobilePriceRate"]]) : 1;
            return mPlan;
        }

        /// <summary>
        /// 新建组
        /// </summary>
        /// <returns></returns>
        private ModelImpGroupDTO GetGroups(Dictionary<string, int> dicIndexes, string[] input)
        {
            // The unit price falls back to "0" both when the column is missing and when the cell
            // is empty. Pause is true only for the exact text "暂停", and a missing column means
            // running.
            ModelImpGroupDTO mGroup = new ModelImpGroupDTO()
            {
                FailedReason = string.Empty,
                GroupName = dicIndexes.ContainsKey("GroupName") ? MyTools.ReplaceSpace(input[dicIndexes["GroupName"]].Trim()) : "导入组",
                GroupPrice = dicIndexes.ContainsKey("GroupMaxPrice") ? input[dicIndexes["GroupMaxPrice"]] == string.Empty ? "0" : input[dicIndexes["GroupMaxPrice"]] : "0",
                ImportResult = true,
                PlanName = dicIndexes.ContainsKey("PlanName") ? MyTools.ReplaceSpace(input[dicIndexes["PlanName"]].Trim()) + "_导入" : "导入计划",
                Pause = dicIndexes.ContainsKey("GroupPause") ? input[dicIndexes["GroupPause"]] == "暂停" : false
            };
            mGroup.ExactNegativeWords = dicIndexes.ContainsKey("GroupExactNegWords") ? input[dicIndexes["GroupExactNegWords"]].Split(negwordsSpliFlags) : null;
            mGroup.NegativeWords = dicIndexes.ContainsKey("GroupNegWords") ? input[dicIndexes["GroupNegWords"]].Split(negwordsSpliFlags) : null;
            // Both unit negative-word lists are capped at 50 entries, e.g. 60 split items keep the
            // first 50.
            if (mGroup.ExactNegativeWords != null && mGroup.ExactNegativeWords.Length > SMALL_ACCOUNT_GROUP_NEGATIVEWORDS_COUNT)
            {
                string[] exactNegativeWords = new string[SMALL_ACCOUNT_GROUP_NEGATIVEWORDS_COUNT];
                Array.Copy(mGroup.ExactNegativeWords, exactNegativeWords, SMALL_ACCOUNT_GROUP_NEGATIVEWORDS_COUNT);
                mGroup.ExactNegativeWords = exactNegativeWords;
            }
            if (mGroup.NegativeWords != null && mGroup.NegativeWords.Length > SMALL_ACCOUNT_GROUP_NEGATIVEWORDS_COUNT)
            {
                string[] negwords = new string[SMALL_ACCOUNT_GROUP_NEGATIVEWORDS_COUNT];
                Array.Copy(mGroup.NegativeWords, negwords, SMALL_ACCOUNT_GROUP_NEGATIVEWORDS_COUNT);
                mGroup.NegativeWords = negwords;
            }
            return mGroup;
        }

        /// <summary>
        /// 其他平台关键词 
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        private ModelImpKeywordDTO GetKeywords(Dictionary<string, int> dicIndexes, string[] input)
        {
            bool tIsMatch = false;
            string tDstMatchType = string.Empty;
            // The lookup is wrapped in a try because the match-type column may be absent, which
            // makes the dictionary indexer throw. Any exception from the indexer or from
            // Common.GetDstName sets the match type to "广泛".
            try
            {
                tDstMatchType = Common.GetDstName("Keyword", input[dicIndexes["KeywordMathcType"]], out tIsMatch);
            }
            catch
            {
                tDstMatchType = "广泛";
            }
            // Missing columns fall back to "导入组" for the unit and "导入关键词" for the keyword. The
            // price loses '>' and then '<' from its ends, e.g. "<1.5>" becomes "1.5". In URLs the
            // full-width '。' is replaced by '.', and IsUseGroupPrice is always false.
            return new ModelImpKeywordDTO
            {
                FailedReason = string.Empty,
                GroupName = dicIndexes.ContainsKey("GroupName") ? MyTools.ReplaceSpace(input[dicIndexes["GroupName"]].Trim()) : "导入组",
                ImportResult = true,
                IsUseGroupPrice = false,
                Keyword = dicIndexes.ContainsKey("KeywordName") ? MyTools.ReplaceSpace(input[dicIndexes["KeywordName"]].Trim()) : "导入关键词",
                KeywordPrice = dicIndexes.ContainsKey("KeywordPrice") ? input[dicIndexes["KeywordPrice"]].Trim(new char[] { '>' }).Trim(new char[] { '<' }) : "0",
                MatchType = dicIndexes.ContainsKey("KeywordMathcType") ? tDstMatchType : "广泛",
                NavigateUrl = dicIndexes.ContainsKey("KeywordVisitUrl") ? MyTools.ReplaceSpace(input[dicIndexes["KeywordVisitUrl"]].Trim()).Replace('。', '.') : string.Empty,
                MobileNavigateUrl = dicIndexes.ContainsKey("KeywordMobileVisitUrl") ? MyTools.ReplaceSpace(input[dicIndexes["KeywordMobileVisitUrl"]].Trim()).Replace('。', '.') : string.Empty,
                PlanName = dicIndexes.ContainsKey("PlanName") ? MyTools.ReplaceSpace(input[dicIndexes["PlanName"]].Trim()) + "_导入" : "导入计划",
                Pause = dicIndexes.ContainsKey("KeywordPause") ? input[dicIndexes["KeywordPause"]] == "暂停" : false
            };
        }

        /// <summary>
        /// 创建创意 
        /// 每一行创建一个创意
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        private ModelImpIdeaDTO GetIdeas(Dictionary<string, int> dicIndex, string[] input)
        {
            // Unlike the other builders, pause here is true for any value other than "启用", so an
            // empty cell means paused, while a missing column means running. Preference is always
            // "普通创意", and URL cells get the same space handling and '。' replacement as keyword
            // URLs.
            return new ModelImpIdeaDTO()
            {
                DisplayUrl = dicIndex.ContainsKey("IdeaShowUrl") ? MyTools.ReplaceSpace(input[dicIndex["IdeaShowUrl"]].Trim()).Replace('。', '.') : string.Empty,
                MobileDisplayUrl = dicIndex.ContainsKey("IdeaMobileShowUrl") ? MyTools.ReplaceSpace(input[dicIndex["IdeaMobileShowUrl"]].Trim()).Replace('。', '.') : string.Empty,
                FailedReason = string.Empty,
                GroupName = dicIndex.ContainsKey("GroupName") ? MyTools.ReplaceSpace(input[dicIndex["GroupName"]].Trim()) : "导入组",
                IdeaDescp1 = dicIndex.ContainsKey("IdeaDescription1") ? MyTools.ReplaceSpace(input[dicIndex["IdeaDescription1"]].Trim()) : string.Empty,
                IdeaDescp2 = dicIndex.ContainsKey("IdeaDescription2") ? MyTools.ReplaceSpace(input[dicIndex["IdeaDescription2"]].Trim()) : string.Empty,
                IdeaTitle = dicIndex.ContainsKey("IdeaTitle") ? MyTools.ReplaceSpace(input[dicIndex["IdeaTitle"]].Trim()) : string.Empty,
                ImportResult = true,
                NavigateUrl = dicIndex.ContainsKey("IdeaVisitUrl") ? MyTools.ReplaceSpace(input[dicIndex["IdeaVisitUrl"]].Trim()).Replace('。', '.') : string.Empty,
                MobileNavigateUrl = dicIndex.ContainsKey("IdeaMobileVisitUrl") ? MyTools.ReplaceSpace(input[dicIndex["IdeaMobileVisitUrl"]].Trim()).Replace('。', '.') : string.Empty,
                Preference = "普通创意",
                PlanName = dicIndex.ContainsKey("PlanName") ? MyTools.ReplaceSpace(input[dicIndex["PlanName"]].Trim()) + "_导入" : "导入计划",
                Pause = dicIndex.ContainsKey("IdeaPause") ? input[dicIndex["IdeaPause"]] != "启用" : false
            };
        }

        /// <summary>
        /// 取cvs文件的行数
        /// </summary>
        /// <param name="FilePath"></param>
        /// <param name="encoding"></param>
        /// <returns></returns>
        private int GetRowsCount(string FilePath, Encoding encoding)
        {
            // Counts every line, including the header and blank lines, in a separate pass over the
            // file. GetOtherDTO uses this count as the progress total.
            int count = 0;
            using (StreamReader stream = new StreamReader(FilePath, encoding))
            {
                while (stream.ReadLine() != null)
                {
                    count++;
                }
            }
            return count;
        }

        #endregion

        #region 公有:判断模板结构,导入CSV文件数据

        /// <summary>
        /// 3. 判断模板结构
        /// </summary>
        /// <param name="filePath"></param>
        /// <param name="encoding"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        public bool ValidateStruct(string filePath, Encoding encoding, ref string errMsg)
        {
            // Returns false with a message for an empty file, for a header that is empty once tabs
            // are removed, or for a header missing any required title. Any exception is logged and
            // its message is returned in errMsg.
            try
            {
                using (StreamReader col = new StreamReader(filePath, encoding))
                {
                    // Peek returns -1 when there is nothing to read, which happens for a
                    // zero-length file.
                    if (col.Peek() == -1)
                    {
                        errMsg = "模板格式不正确：模板为空";
                        return false;
                    }
                    else
                    {
                        string header = col.ReadLine();
                        // Tabs are stripped before the test, so a header made only of tabs counts
                        // as empty.
                        if (string.IsNullOrEmpty(header.Replace("\t", "")))
                        {
                            errMsg = "模板格式不正确：列为空";
                            return false;
                        }
                        if (header == null)
                        {
                            errMsg = "模板格式不正确：列为空";
                            return false;
                        }

                        var fileColumns = getReadLine(header).ToList();
                        // Intersect yields distinct names, so the count matches only when all four
                        // required titles appear. Extra columns and their order don't matter. For
                        // example, a header with the plan, unit and keyword titles but no idea
                        // title gives 3 and fails.
                        int intersectCount = fileColumns.Intersect(otherColumns).Count();
                        if (intersectCount != otherColumns.Count)
                        {
                            errMsg = "导入文件表头与模板不一致，请检查后重试";
                            return false;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                RENNOTIA.Log.MyLog.Windows.Print.Error("其他平台导入文件格式校验失败:", ex);
                errMsg = ex.Message;
                return false;
            }
            return true;
        }

        /// <summary>
        /// 4.2.9 导入其他平台CSV文件数据（异步）
        /// </summary>
        /// <param name="filePath"></param>
        /// <param name="encoding"></param>
        /// <param name="plans">所有已导入的计划列表</param>
        /// <param name="groups">所有已导入的单元列表</param>
        /// <param name="keywords">所有已导入的关键词列表</param>
        /// <param name="ideas">所有已导入的创意列表</param>
        /// <param name="strResult">导入消息</param>
        /// <returns></returns>
        public bool GetOtherDTO(string filePath, Encoding encoding, ref List<ModelImpPlanDTO> plans, ref List<ModelImpGroupDTO> groups, ref List<ModelImpKeywordDTO> keywords, ref List<ModelImpIdeaDTO> ideas, ref string strResult, AsyncCallback Import_Callback)
        {
            // Stays true unless the catch below runs.
            bool result = true;
            // The file is read twice, once here to count lines for the total and again by the loop
            // below.
            int totalcount = GetRowsCount(filePath, encoding);
            int CurrentNumber = 0;
            ImportAsyncCallbackEvnetResult callback = new ImportAsyncCallbackEvnetResult() { Totality = totalcount };
            using (StreamReader stream = new StreamReader(filePath, encoding))
            {
                // The first non-blank line is taken as the header, and this flag turns off right
                // after it.
                bool headerPending = true;
                Dictionary<string, int> dicIndexes = new Dictionary<string, int>();
                try
                {
                    // Peek returns -1 at the end of the stream, so the loop stops there.
                    while (stream.Peek() > 0)
                    {
                        string line = stream.ReadLine();
                        // Blank or tab-only lines are skipped before counting, so they don't
                        // advance the progress number.
                        if (string.IsNullOrEmpty(line.Replace("\t", "")))
                        {
                            continue;
                        }

                        if (line == null)
                        {
                            break;
                        }
                        //推送导入信息
                        callback.CurrentNumber = ++CurrentNumber;
                        if (CurrentNumber % 1000 == 0)
                        {
                            Import_Callback(new RENNOTIA.Model.Common.MyAsyncResult(callback));
                        }

                        if (headerPending)
                        {
                            string[] headerInfo = getReadLine(line);
                            foreach (var itemValue in headerInfo)
                            {
                                // IndexOf returns the first match, so when a title appears twice,
                                // both passes store the first column's index.
                                int index = Array.IndexOf(headerInfo, itemValue);
                                // Known titles map to the fixed keys the builders look up, and
                                // unknown titles are ignored.
                                switch (itemValue)
                                {
                                    case "推广计划名称":
                                        dicIndexes["PlanName"] = index;
                                        break;
                                    case "推广计划状态":
                                        dicIndexes["PlanStatus"] = index;
                                        break;
                                    case "推广计划启用/暂停信息":
                                        dicIndexes["PlanPause"] = index;
                                        break;
                                    case "推广计划每日预算":
                                        dicIndexes["PlanBudget"] = index;
                                        break;
                                    case "推广计划推广地域":
                                        dicIndexes["PlanRegions"] = index;
                                        break;
                                    case "推广计划暂停推广时段":
                                        dicIndexes["PlanSchedule"] = index;
                                        break;
                                    case "推广计划创意展示方式":
                                        dicIndexes["PlanShowProb"] = index;
                                        break;
                                    case "推广计划否定关键词":
                                        dicIndexes["PlanNegWords"] = index;
                                        break;
                                    case "推广计划精确否定关键词":
                                        dicIndexes["PlanExactNegWords"] = index;
                                        break;
                                    case "推广计划IP排除":
                                        dicIndexes["PlanExcludeIps"] = index;
                                        break;
                                    case "推广计划到达预算下线时间":
                                        dicIndexes["PlanOfflineTime"] = index;
                                        break;
                                    case "推广计划移动出价比例":
                                        dicIndexes["PlanMobilePriceRate"] = index;
                                        break;

                                    case "推广单元名称":
                                        dicIndexes["GroupName"] = index;
                                        break;
                                    case "推广单元出价":
                                        dicIndexes["GroupMaxPrice"] = index;
                                        break;
                                    case "推广单元启用/暂停信息":
                                        dicIndexes["GroupPause"] = index;
                                        break;
                                    case "推广单元否定关键词":
                                        dicIndexes["GroupNegWords"] = index;
                                        break;
                                    case "推广单元精确否定关键词":
                                        dicIndexes["GroupExactNegWords"] = index;
                                        break;

                                    case "关键词名称":
                                        dicIndexes["KeywordName"] = index;
                                        break;
                                    case "关键词状态":
                                        dicIndexes["KeywordStatus"] = index;
                                        break;
                                    case "关键词启用/暂停信息":
                                        dicIndexes["KeywordPause"] = index;
                                        break;
                                    case "关键词质量度":
                                        dicIndexes["KeywordQuality"] = index;
                                        break;
                                    case "优化难度":
                                        dicIndexes["KeywordOptimizeLevel"] = index;
                                        break;
                                    case "关键词匹配模式":
                                        dicIndexes["KeywordMathcType"] = index;
                                        break;
                                    case "关键词出价":
                                        dicIndexes["KeywordPrice"] = index;
                                        break;
                                    case "所属监控文件夹个数":
                                        dicIndexes["KeywordFolders"] = index;
                                        break;
                                    case "关键词访问URL":
                                        dicIndexes["KeywordVisitUrl"] = index;
                                        break;
                                    case "关键词移动访问URL":
                                        dicIndexes["KeywordMobileVisitUrl"] = index;
                                        break;

                                    case "创意标题":
                                        dicIndexes["IdeaTitle"] = index;
                                        break;
                                    case "创意描述1":
                                        dicIndexes["IdeaDescription1"] = index;
                                        break;
                                    case "创意描述2":
                                        dicIndexes["IdeaDescription2"] = index;
                                        break;
                                    case "创意启用/暂停信息":
                                        dicIndexes["IdeaPause"] = index;
                                        break;
                                    case "创意默认显示URL":
                                        dicIndexes["IdeaShowUrl"] = index;
                                        break;
                                    case "创意默认访问URL":
                                        dicIndexes["IdeaVisitUrl"] = index;
                                        break;
                                    case "创意移动访问URL":
                                        dicIndexes["IdeaMobileVisitUrl"] = index;
                                        break;
                                    case "创意移动显示URL":
                                        dicIndexes["IdeaMobileShowUrl"] = index;
                                        break;

                                    default:
                                        break;
                                }
                            }
                            headerPending = false;
                            continue;
                        }
                        // Each data row becomes exactly one object, chosen by the first filled
                        // name cell in the order idea title, keyword, unit, plan. A row whose four
                        // name cells are all empty or beyond its length is dropped.
                        var cells = getReadLine(line);
                        // These four keys are read without ContainsKey, so a header lacking any of
                        // them throws KeyNotFoundException on the first data row; ValidateStruct's
                        // title check covers this. A row shorter than a column's index skips that
                        // test instead of throwing.
                        if (cells.Length > dicIndexes["IdeaTitle"] && cells[dicIndexes["IdeaTitle"]] != string.Empty)
                        {
                            ModelImpIdeaDTO idea = GetIdeas(dicIndexes, cells);
                            // Objects are appended to the caller's lists, which are not cleared
                            // first, so anything already in them remains.
                            ideas.Add(idea);
                        }
                        else if (cells.Length > dicIndexes["KeywordName"] && cells[dicIndexes["KeywordName"]] != string.Empty)
                        {
                            ModelImpKeywordDTO keyword = GetKeywords(dicIndexes, cells);
                            keywords.Add(keyword);
                        }
                        else if (cells.Length > dicIndexes["GroupName"] && cells[dicIndexes["GroupName"]] != string.Empty)
                        {
                            ModelImpGroupDTO group = GetGroups(dicIndexes, cells);
                            groups.Add(group);
                        }
                        else if (cells.Length > dicIndexes["PlanName"] && cells[dicIndexes["PlanName"]] != string.Empty)
                        {
                            ModelImpPlanDTO plan = GetPlans(dicIndexes, cells);
                            plans.Add(plan);
                        }
                    }
                    //推送导入信息
                    Import_Callback(new RENNOTIA.Model.Common.MyAsyncResult(callback));
                }
                catch (Exception exp)
                {
                    // Any exception stops the import of later rows and fails the read with its
                    // message. The lists keep the rows already added, and the final progress push
                    // is skipped.
                    result = false;
                    strResult = "导入文件异常信息:" + exp.Message;
                    RENNOTIA.Log.MyLog.Windows.Print.Error("导入文件异常信息:", exp);
                }
            }
            return result;
        }

        #endregion
    }
}
