/*
 * Parses header-led CSV export files into account, plan and group models, and writes plans and
 * groups to the local store in batches while reporting progress. Each reader treats the first
 * non-empty row as a header that maps column names to fixed slots. Each later row becomes one
 * model, and every parsed field gets a backup copy and a NoChange tag. A row that throws is logged
 * and dropped without stopping the file. GetPlans fills a plan-ID-to-UUID map that GetGroups
 * needs, so plans must be read before groups. Both write through the shared aDBKey field and push
 * progress through AsyncDownCallbackMethod, partly via the Insert callback wrappers at the top.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using RENNOTIA.API.Melrorix;
using System.Text.RegularExpressions;
using System.IO;
using RENNOTIA.Log;
using RENNOTIA.BizConstants;
using RENNOTIA.Model.Common;
using RENNOTIA.Model;
using RENNOTIA.API;
using RENNOTIA.Model.MelrorixEnum;
using Melrorix.Language;
using RENNOTIA.Bll.ModelService;
using RENNOTIA.Common;

namespace RENNOTIA.Bll
{
    public partial class BAccountDown
    {
        #region Insert回调函数

        /// <summary>
        /// Plan progress callback. It reads AsyncState as a MyAsyncCallbackModel and forwards it as
        /// a successful dPlan event. Any other state object makes the cast throw
        /// InvalidCastException. GetPlans calls it directly after each batch and once at the end,
        /// passing a MyAsyncResult built around its counting model.
        /// </summary>
        void InsertAsyncCallbackPlan(IAsyncResult result)
        {
            MyAsyncCallbackModel aModel = (MyAsyncCallbackModel)result.AsyncState;
            AsyncDownCallbackMethod(null, EnumState.oSucess, EnumProgressType.dPlan, aModel);
        }

        /// <summary>
        /// Group counterpart of the plan callback, tagged dGroup. GetGroups calls it after each
        /// group batch and once at the end, with the same cast rule on AsyncState.
        /// </summary>
        void InsertAsyncCallbackGroup(IAsyncResult result)
        {
            MyAsyncCallbackModel aModel = (MyAsyncCallbackModel)result.AsyncState;
            AsyncDownCallbackMethod(null, EnumState.oSucess, EnumProgressType.dGroup, aModel);
        }

        /// <summary>
        /// Forwards the model held in AsyncState as a successful dKeyword event. The cast rule is
        /// the same as in the plan callback.
        /// </summary>
        void InsertAsyncCallbackKeyword(IAsyncResult result)
        {
            MyAsyncCallbackModel aModel = (MyAsyncCallbackModel)result.AsyncState;
            AsyncDownCallbackMethod(null, EnumState.oSucess, EnumProgressType.dKeyword, aModel);
        }

        /// <summary>
        /// Same forwarding pattern, tagged dIdea.
        /// </summary>
        void InsertAsyncCallbackIdea(IAsyncResult result)
        {
            MyAsyncCallbackModel aModel = (MyAsyncCallbackModel)result.AsyncState;
            AsyncDownCallbackMethod(null, EnumState.oSucess, EnumProgressType.dIdea, aModel);
        }

        /// <summary>
        /// Same forwarding pattern, tagged dPcExtraIdea; the mobile variant below differs only in
        /// its progress type.
        /// </summary>
        void InsertAsyncCallbackPcExtraIdea(IAsyncResult result)
        {
            MyAsyncCallbackModel aModel = (MyAsyncCallbackModel)result.AsyncState;
            AsyncDownCallbackMethod(null, EnumState.oSucess, EnumProgressType.dPcExtraIdea, aModel);
        }

        void InsertAsyncCallbackMobileExtraIdea(IAsyncResult result)
        {
            MyAsyncCallbackModel aModel = (MyAsyncCallbackModel)result.AsyncState;
            AsyncDownCallbackMethod(null, EnumState.oSucess, EnumProgressType.dMobileExtraIdea, aModel);
        }

        /// <summary>
        /// Same forwarding pattern, tagged dSuperCrownidea. The three wrappers after it differ only
        /// in their progress type.
        /// </summary>
        void InsertAsyncCallbackSuperCrownidea(IAsyncResult result)
        {
            MyAsyncCallbackModel aModel = (MyAsyncCallbackModel)result.AsyncState;
            AsyncDownCallbackMethod(null, EnumState.oSucess, EnumProgressType.dSuperCrownidea, aModel);
        }

        void InsertAsyncCallbackMobileSuperCrownidea(IAsyncResult result)
        {
            MyAsyncCallbackModel aModel = (MyAsyncCallbackModel)result.AsyncState;
            AsyncDownCallbackMethod(null, EnumState.oSucess, EnumProgressType.dSuperMobileCrownidea, aModel);
        }

        void InsertAsyncCallbackSuperCrownkeyword(IAsyncResult result)
        {
            MyAsyncCallbackModel aModel = (MyAsyncCallbackModel)result.AsyncState;
            AsyncDownCallbackMethod(null, EnumState.oSucess, EnumProgressType.dSuperCrownkeyword, aModel);
        }

        void InsertAsyncCallbackMobileSuperCrownkeyword(IAsyncResult result)
        {
            MyAsyncCallbackModel aModel = (MyAsyncCallbackModel)result.AsyncState;
            AsyncDownCallbackMethod(null, EnumState.oSucess, EnumProgressType.dSuperMobileCrownkeyword, aModel);
        }

        /// <summary>
        /// Same forwarding pattern, tagged dPcCommonKey; the mobile and crown-list wrappers below
        /// follow it exactly.
        /// </summary>
        void InsertAsyncCallbackPcCommonKey(IAsyncResult result)
        {
            MyAsyncCallbackModel aModel = (MyAsyncCallbackModel)result.AsyncState;
            AsyncDownCallbackMethod(null, EnumState.oSucess, EnumProgressType.dPcCommonKey, aModel);
        }

        void InsertAsyncCallbackMobileCommonKey(IAsyncResult result)
        {
            MyAsyncCallbackModel aModel = (MyAsyncCallbackModel)result.AsyncState;
            AsyncDownCallbackMethod(null, EnumState.oSucess, EnumProgressType.dMobileCommonKey, aModel);
        }

        void InsertAsyncCallbackMobileCrownList(IAsyncResult result)
        {
            MyAsyncCallbackModel aModel = (MyAsyncCallbackModel)result.AsyncState;
            AsyncDownCallbackMethod(null, EnumState.oSucess, EnumProgressType.dMobileCrownList, aModel);
        }

        void InsertAsyncCallbackPcCrownList(IAsyncResult result)
        {
            MyAsyncCallbackModel aModel = (MyAsyncCallbackModel)result.AsyncState;
            AsyncDownCallbackMethod(null, EnumState.oSucess, EnumProgressType.dPcCrownList, aModel);
        }

        #endregion

        #region  读取账户文件

        /// <summary>
        /// Reads the account export at aPath with the given encoding and returns one MAccount per
        /// data row, each stamped with aAccountName. Rows that throw while being parsed are logged
        /// and left out, so an empty or header-only file yields an empty list. Unlike the plan and
        /// group readers, nothing is written to the store here and no progress is reported.
        /// </summary>
        List<MAccount> GetAccounts(string aAccountName, string aPath, Encoding aEncoding)
        {
            ReadCSV aReader = new ReadCSV();
            List<MAccount> Result = new List<MAccount>();
            using (StreamReader sr = new StreamReader(aPath, aEncoding))
            {
                String line = string.Empty;
                bool first = true;
                string[] cols = null;
                // Ten slots, one per known header. Each slot number is fixed by the switch below,
                // so slot 4 always holds the position of the budget column, whatever order the
                // file uses.
                int[] ColIndex = new int[10];
                int colCount = 0;
                while ((line = sr.ReadLine()) != null)
                {
                    cols = aReader.GetReadLine(line);
                    // Lines for which GetReadLine yields null or no cells are skipped before the
                    // header check. As a result, the first non-empty line is the one taken as the
                    // header.
                    if (cols == null || cols.Length == 0) { continue; }
                    int len = 0;
                    // Header row: records where each known column sits. Unknown headers are
                    // ignored, and if a header appears twice, the later position overwrites the
                    // earlier one.
                    if (first)//初始化列顺序
                    {
                        len = cols.Length;

                        for (int i = 0; i < len; i++)
                        {
                            switch (cols[i])
                            {
                                case "账户ID":
                                    ColIndex[0] = i;
                                    break;
                                case "账户余额":
                                    ColIndex[1] = i;
                                    break;
                                case "账户累积消费":
                                    ColIndex[2] = i;
                                    break;
                                case "账户投资":
                                    ColIndex[3] = i;
                                    break;
                                case "账户预算":
                                    ColIndex[4] = i;
                                    break;
                                case "投放地区代码":
                                    ColIndex[5] = i;
                                    break;
                                case "投放地区名称":
                                    ColIndex[6] = i;
                                    break;
                                case "IP排除列表":
                                    ColIndex[7] = i;
                                    break;
                                case "账户开放域名列表":
                                    ColIndex[8] = i;
                                    break;
                                case "用户星级":
                                    ColIndex[9] = i;
                                    break;
                            }
                        }
                        // After the flag is cleared, every further line goes to the else branch as
                        // a data row. The header itself never reaches the record parsing.
                        first = false;
                    }
                    else
                    {
                        //正式记录处理
                        try
                        {
                            MAccount aModel = new MAccount();
                            aModel.AccountName = aAccountName;
                            // Each row takes its own DateTime.Now, so timestamps can differ
                            // slightly between rows. GetPlans and GetGroups instead stamp every
                            // row of a file with one captured time.
                            aModel.CreateTime = DateTime.Now;
                            aModel.UpdateTime = DateTime.Now;
                            // Every record starts with Tag set to RemoteDelete and TagBackup equal
                            // to it, with LocalState at the normal code.
                            aModel.Tag = OnlineType.RemoteDelete;
                            aModel.TagBackup = aModel.Tag;
                            aModel.LocalState = ErrorCode.EXCE_ERROR_NORMAL;

                            // Each field below is read only when the row reaches the field's
                            // mapped column. A short row leaves the later fields at the model's
                            // defaults. Example: with the IP list mapped to column 7, a row of 6
                            // cells has colCount 6, so ExcludeIps stays unset.
                            colCount = cols.Length;

                            if (colCount > ColIndex[0])
                                aModel.AccountID = MyConvert.ToLong(cols[ColIndex[0]]);
                            if (colCount > ColIndex[1])
                                aModel.Balance = MyConvert.ToDouble(cols[ColIndex[1]]);
                            if (colCount > ColIndex[2])
                                aModel.TotalCost = MyConvert.ToDouble(cols[ColIndex[2]]);
                            if (colCount > ColIndex[3])
                                aModel.TotalPay = MyConvert.ToDouble(cols[ColIndex[3]]);
                            // Budget is copied into BudgetBackup and tagged NoChange. Regions and
                            // excluded IPs below follow the same value, backup and tag pattern.
                            if (colCount > ColIndex[4])
                            {
                                aModel.Budget = MyConvert.ToDouble(cols[ColIndex[4]]);
                                aModel.BudgetBackup = aModel.Budget;
                                aModel.BudgetTag = ColumnState.NoChange;
                            }
                            #region 账户投放地区

                            if (colCount > ColIndex[5])
                            {
                                string _regions = cols[ColIndex[5]];
                                // Starts as an empty array so that the parsing branch below has
                                // something to build on. When the cell is empty, this array is
                                // never stored on the model.
                                int[] _arrRegions = new int[0];
                                if (!string.IsNullOrEmpty(_regions))
                                {
                                    // Codes are separated by a double pipe. The pipes are escaped
                                    // because Regex treats a bare pipe as alternation. Empty
                                    // pieces stay 0 in the int array, so "3||1||" becomes [3, 1,
                                    // 0].
                                    string[] _arrStringRegions = Regex.Split(_regions, "\\|\\|");
                                    _arrRegions = new int[_arrStringRegions.Length];
                                    for (int i = 0; i < _arrRegions.Length; i++)
                                    {
                                        if (!string.IsNullOrEmpty(_arrStringRegions[i]))
                                            _arrRegions[i] = MyConvert.ToInt(_arrStringRegions[i]);
                                    }
                                    //先排序
                                    List<int> _listAccounts = new List<int>(_arrRegions);
                                    List<int> _listResult = new List<int>();
                                    // Sorting puts the codes in ascending order before any
                                    // expansion, so [3, 1, 0] becomes [0, 1, 3]. The expansion
                                    // below walks the codes in that order.
                                    _listAccounts.Sort();
                                    //如果是轻，小账户
                                    if (BAccount.IsSmallAccountOrFullAccount(Convert.ToInt64(aModel.AccountID), "region_city"))
                                    {
                                        // Applies when BAccount reports the account under the
                                        // "region_city" check. Each code that the province-to-city
                                        // map lists with at least one city is replaced by those
                                        // cities. Codes with no entry, or with an empty city list,
                                        // are kept as they are.
                                        Dictionary<int, List<int>> _dic = RegionService.getProviceCodeCityCodeDic();
                                        foreach (int one_region_code in _listAccounts)
                                        {
                                            if (_dic.ContainsKey(one_region_code))
                                            {
                                                if (_dic[one_region_code].Count != 0)
                                                {
                                                    _listResult.AddRange(_dic[one_region_code]);
                                                }
                                                else
                                                {
                                                    _listResult.Add(one_region_code);
                                                }
                                            }
                                            else
                                            {
                                                _listResult.Add(one_region_code);
                                            }
                                        }
                                        // The expanded list is not sorted again, so a province's
                                        // cities sit where the province was. Example: [1, 7] with
                                        // 1 mapped to [101, 102] gives [101, 102, 7].
                                        aModel.Regions = _listResult.ToArray();
                                    }
                                    else
                                    {
                                        // When the account is not under the city check, the sorted
                                        // codes are stored unchanged.
                                        aModel.Regions = _listAccounts.ToArray();
                                    }
                                }

                                // This runs even when the cell was empty and Regions was not
                                // assigned. The backup is the same array reference, not a copy,
                                // because arrays are reference types.
                                aModel.RegionsBackup = aModel.Regions;
                                aModel.RegionsTag = ColumnState.NoChange;
                            }
                            #endregion
                            #region 账户ip排除列表
                            if (colCount > ColIndex[7])
                            {
                                // The split has no empty check, so an empty cell gives a
                                // one-element array holding an empty string rather than an empty
                                // array.
                                aModel.ExcludeIps = Regex.Split(cols[ColIndex[7]], "\\|\\|");
                                aModel.ExcludeIpsBackup = aModel.ExcludeIps;
                                aModel.ExcludeIpsTag = ColumnState.NoChange;
                            }
                            #endregion
                            #region 账户开放域名列表
                            if (colCount > ColIndex[8])
                            {
                                // The domain list gets no backup or change tag, unlike the other
                                // list fields.
                                aModel.domains = Regex.Split(cols[ColIndex[8]], "\\|\\|");
                            }
                            #endregion
                            #region 用户星级
                            if (colCount > ColIndex[9])
                            {
                                // The star level is stored as an integer with no backup or tag.
                                aModel.StarLevel = MyConvert.ToInt(cols[ColIndex[9]]);
                            }
                            #endregion
                            // Only a row that parsed without throwing reaches the result. The
                            // catch below logs the exception and the loop moves on to the next
                            // line.
                            Result.Add(aModel);
                        }
                        catch (Exception ex)
                        {
                            MyLog.Bll.Print.Error("Parse Account Errors: ", ex);
                        }
                    }
                }
            }
            // The reader is disposed by the using block before the list is returned.
            return Result;
        }

        #endregion

        #region 读取计划文件

        /// <summary>
        /// 读取计划文件
        /// </summary>
        /// <param name="aAccountID"></param>
        /// <param name="aAccountUUID"></param>
        /// <param name="aPath"></param>
        /// <param name="aEncoding"></param>
        /// <param name="batchCount"></param>
        /// <param name="DicPlans">key:aCpcPlanId;value:aPlanuuid</param>
        /// <returns>总数</returns>
        int GetPlans(long aAccountID, string aAccountUUID, string aPath, Encoding aEncoding, int batchCount, out Dictionary<long, string> DicPlans)
        {
            // CountPlan counts kept plan rows only. The header, blank lines, repeated plan IDs and
            // rows that throw before being counted are excluded. It drives the batch boundaries
            // and is also the return value.
            int CountPlan = 0;
            using (StreamReader sr = new StreamReader(aPath, aEncoding))
            {
                // Reads the file line by line and builds one MPlan per data row, with the same
                // header-slot scheme as GetAccounts. Each row is assigned a new UUID recorded in
                // DicPlans, and the rows are written through BPlan.Insert in batches of
                // batchCount.
                ReadCSV aReader = new ReadCSV();

                List<MPlan> listPlans = new List<MPlan>();
                // DicPlans maps each CpcPlanId to the UUID generated for that plan. GetGroups uses
                // it to attach groups to their plans, and drops groups whose plan ID is not in it.
                DicPlans = new Dictionary<long, string>();
                HashSet<string> SetRepeatTags = new HashSet<string>();

                //插入计数回调实体
                InsertAsyncCallbackEventResult aResultModel = new InsertAsyncCallbackEventResult();

                bool first = true;
                // Sixteen slots, one per known plan column. The slot numbers are fixed by the
                // switch below.
                int[] ColIndex = new int[16];
                // Captured once, so every plan from this file gets the same CreateTime and
                // UpdateTime.
                DateTime TempTime = DateTime.Now;
                String line = string.Empty;
                string[] cols = null;
                int colCount = 0;

                while ((line = sr.ReadLine()) != null)
                {
                    cols = aReader.GetReadLine(line);
                    if (cols == null || cols.Length == 0) { continue; }
                    #region "颠倒的计划文件"
                    if (first)//初始化列顺序
                    {
                        for (int i = 0; i < cols.Length; i++)
                        {
                            switch (cols[i])
                            {
                                case "推广计划ID":
                                    ColIndex[0] = i;
                                    break;
                                case "推广计划名称":
                                    ColIndex[1] = i;
                                    break;
                                case "推广计划每日预算":
                                    ColIndex[2] = i;
                                    break;
                                case "投放地区代码":

                                    ColIndex[3] = i;
                                    break;
                                case "投放地区名称":
                                    ColIndex[4] = i;
                                    break;
                                case "IP排除列表":
                                    ColIndex[5] = i;
                                    break;
                                case "否定关键词列表":
                                    ColIndex[6] = i;
                                    break;
                                case "精确否定关键词列表":
                                    ColIndex[7] = i;
                                    break;
                                case "推广暂停时段":
                                    ColIndex[8] = i;
                                    break;
                                case "到达预算下线时段":
                                    ColIndex[9] = i;
                                    break;
                                case "创意展现方式":
                                    ColIndex[10] = i;
                                    break;
                                case "暂停/启用推广计划":
                                    ColIndex[11] = i;
                                    break;
                                case "是否内容关联":
                                    ColIndex[12] = i;
                                    break;
                                case "内容关联出价":
                                    ColIndex[13] = i;
                                    break;
                                case "推广计划状态":
                                    ColIndex[14] = i;
                                    break;
                                case "移动出价比例":
                                    ColIndex[15] = i;
                                    break;
                            }
                        }
                        first = false;
                        // The continue keeps the header row out of the record parsing below.
                        continue;
                    }
                    #endregion
                    //正式记录处理
                    try
                    {
                        MPlan aModel = new MPlan();
                        aModel.AccountID = aAccountID;
                        aModel.Accountuuid = aAccountUUID;
                        aModel.CreateTime = TempTime;
                        aModel.UpdateTime = TempTime;
                        aModel.Tag = OnlineType.RemoteDelete;
                        aModel.TagBackup = aModel.Tag;
                        aModel.LocalState = ErrorCode.EXCE_ERROR_NORMAL;
                        aModel.IsNew = 0;

                        // The shared aDBKey takes the account ID as its key when it has none yet,
                        // meaning it is empty or "0". This changes it at most once per call, and
                        // because it is a field, the group reader later uses the same key.
                        if (String.IsNullOrEmpty(aDBKey.Key) || aDBKey.Key == "0")
                        {
                            aDBKey.Key = aModel.AccountID.ToString();
                        }

                        // The account is looked up again for every row. Its Regions are compared
                        // with the plan's regions below. When the lookup gives null, the plan's
                        // regions are left unassigned unless the region cell is empty.
                        Model.MAccount _account = BAccount.GetAccountByAccountId(aDBKey, aModel.AccountID);
                        colCount = cols.Length;
                        // Always true here, because rows with no cells were skipped above. The
                        // plan ID is read from its mapped column.
                        if (colCount > 0)
                        {
                            long aCpcPlanId = MyConvert.ToLong(cols[ColIndex[0]]);
                            // A UUID is generated before the duplicate check. For a repeated plan
                            // ID, the continue drops the whole row, and the first occurrence keeps
                            // its UUID in DicPlans and its place in the batch.
                            string planuuid = BPlan.NewUUID(aDBKey);
                            aModel.CpcPlanId = aCpcPlanId;
                            aModel.Planuuid = planuuid;

                            if (DicPlans.ContainsKey(aCpcPlanId))
                            {
                                continue;
                            }
                            else
                            {
                                DicPlans.Add(aCpcPlanId, planuuid);
                            }

                            SetRepeatTags.Add(aCpcPlanId.ToString());

                        }
                        // From here on, the guards compare the row length with the slot number,
                        // not with the mapped column position. So colCount > 1 only means the row
                        // has at least two cells.
                        if (colCount > 1)
                        {
                            aModel.CpcPlanName = cols[ColIndex[1]];
                            aModel.CpcPlanNameBackup = aModel.CpcPlanName;
                            aModel.CpcPlanNameTag = ColumnState.NoChange;
                        }
                        if (colCount > 2)
                        {
                            aModel.Budget = MyConvert.ToDouble(cols[ColIndex[2]]);
                            aModel.BudgetBackup = aModel.Budget;
                            aModel.BudgetTag = ColumnState.NoChange;
                        }
                        #region 计划投放地区
                        if (colCount > 3)
                        {
                            List<int> _listPlanregion = new List<int>();
                            string _regions = cols[ColIndex[3]];
                            int[] _arrregions = new int[0];
                            // An empty region cell skips straight to the else branch further down,
                            // where the plan is marked as following the account.
                            if (!string.IsNullOrEmpty(_regions))
                            {
                                // Same double-pipe split as for accounts; empty pieces stay 0.
                                string[] _arrStringRegions = Regex.Split(_regions, "\\|\\|");
                                _arrregions = new int[_arrStringRegions.Length];
                                for (int i = 0; i < _arrregions.Length; i++)
                                {
                                    if (!string.IsNullOrEmpty(_arrStringRegions[i]))
                                        _arrregions[i] = MyConvert.ToInt(_arrStringRegions[i]);
                                }
                                //开启城市投放
                                if (BAccount.IsSmallAccountOrFullAccount(Convert.ToInt64(aModel.AccountID), "region_city"))
                                {
                                    //如果为标轻且计划投放地域和账户一样
                                    if(_account != null)
                                    {
                                        // City mode: the plan's codes are compared with the
                                        // account's Regions in their file order, without sorting.
                                        // On a match the plan follows the account:
                                        // IsAccountRegions becomes 1, since Convert.ToInt16(true)
                                        // is 1, and its own list is emptied.
                                        if (MyTools.ArrayCompare(_arrregions,_account.Regions))
                                        {
                                            aModel.IsAccountRegions = Convert.ToInt16(true);
                                            aModel.Regions = new int[] {};
                                        }
                                        else
                                        {
                                            // No match: each province code is expanded to its
                                            // cities and each city code is kept. A province with
                                            // an empty city list is kept as is. A province code
                                            // that the map does not contain is dropped.
                                            Dictionary<int, List<int>> _dic = RegionService.getProviceCodeCityCodeDic();
                                            for (int i = 0; i < _arrregions.Length; i++)
                                            {
                                                //是省份
                                                if (RegionService.IsProvince(_arrregions[i]))
                                                {
                                                    if (_dic.ContainsKey(_arrregions[i]))
                                                    {
                                                        if (_dic[_arrregions[i]].Count != 0)
                                                        {
                                                            _listPlanregion.AddRange(_dic[_arrregions[i]]);
                                                        }
                                                        else
                                                        {
                                                            _listPlanregion.Add(_arrregions[i]);
                                                        }
                                                    }
                                                }
                                                else//是城市
                                                {
                                                    _listPlanregion.Add(_arrregions[i]);
                                                }
                                            }
                                            // The merged list is sorted ascending. Example: codes
                                            // [5, 301], where 5 is a province mapped to [501, 502]
                                            // and 301 is a city, give [301, 501, 502].
                                            _listPlanregion.Sort();
                                            aModel.Regions = _listPlanregion.ToArray();
                                        }
                                    }
                                }
                                else//开启省份投放
                                {
                                    // Province mode also needs the account; with a null account,
                                    // Regions is left unassigned.
                                    if(_account != null)
                                    {
                                        //与账户一致
                                        List<int> _templ = new List<int>(_arrregions);
                                        // The codes are sorted before the comparison, matching how
                                        // GetAccounts stores account codes in ascending order when
                                        // no city expansion applies.
                                        _templ.Sort();
                                        _arrregions = _templ.ToArray();
                                        if (MyTools.ArrayCompare(_arrregions,_account.Regions))
                                        {
                                            aModel.IsAccountRegions = Convert.ToInt16(true);
                                            aModel.Regions = new int[] { };
                                        }
                                        else//与账户不一致
                                        {
                                            aModel.Regions = _arrregions;

                                        }
                                    }
                                }
                            }
                            else
                            {
                                // An empty region cell means the plan follows the account:
                                // IsAccountRegions is 1 and Regions is an empty array.
                                aModel.IsAccountRegions = Convert.ToInt16(true);
                                aModel.Regions = new int[] { };
                            }
                            
                            // Backup and NoChange tag are set in every branch, including those
                            // that left Regions unassigned.
                            aModel.RegionsBackup = aModel.Regions;
                            aModel.RegionsTag = ColumnState.NoChange;
                        }
                        #endregion
                        #region 计划排除ip列表
                        if (colCount > 5)
                        {
                            // Same double-pipe split; an empty cell gives one empty string. The
                            // negative word lists below are parsed the same way.
                            aModel.ExcludeIps = Regex.Split(cols[ColIndex[5]], "\\|\\|");
                            aModel.ExcludeIpsBackup = aModel.ExcludeIps;
                            aModel.ExcludeIpsTag = ColumnState.NoChange;
                        }
                        #endregion
                        #region 否定关键词列表
                        if (colCount > 6)
                        {
                            aModel.NegativeWords = Regex.Split(cols[ColIndex[6]], "\\|\\|");
                            aModel.NegativeWordsBackup = aModel.NegativeWords;
                            aModel.NegativeWordsTag = ColumnState.NoChange;
                        }
                        #endregion
                        #region 精确否定关键词
                        if (colCount > 7)
                        {
                            aModel.ExactNegativeWords = Regex.Split(cols[ColIndex[7]], "\\|\\|");
                            aModel.ExactNegativeWordsBackup = aModel.ExactNegativeWords;
                            aModel.ExactNegativeWordsTag = ColumnState.NoChange;
                        }
                        #endregion
                        #region 推广暂停时段

                        if (colCount > 8)
                        {
                            // Pause periods are a double-pipe list of items.
                            string _schedule = cols[ColIndex[8]];
                            List<MPlan.MSchedule> _listSchedule = new List<MPlan.MSchedule>();
                            if (!string.IsNullOrEmpty(_schedule))
                            {
                                string[] _arrStringSchedule = Regex.Split(_schedule, "\\|\\|");
                                foreach (string one_schedule in _arrStringSchedule)
                                {
                                    if (!string.IsNullOrEmpty(one_schedule))
                                    {
                                        // Each item holds parts joined by a double asterisk:
                                        // weekday, start hour and end hour. For example,
                                        // "1**8**18" gives WeekDay 1, StartHour 8, EndHour 18.
                                        // Items with fewer than three parts are skipped, and any
                                        // extra parts are ignored.
                                        string[] _arrSchedule = Regex.Split(one_schedule, "\\*\\*");
                                        if (_arrSchedule.Length >= 3)
                                        {
                                            MPlan.MSchedule _scheduleModel = new MPlan.MSchedule();
                                            _scheduleModel.WeekDay = MyConvert.ToInt(_arrSchedule[0]);
                                            _scheduleModel.StartHour = MyConvert.ToLong(_arrSchedule[1]);
                                            _scheduleModel.EndHour = MyConvert.ToLong(_arrSchedule[2]);
                                            _listSchedule.Add(_scheduleModel);
                                        }
                                    }
                                }

                                aModel.Schedule = _listSchedule;
                            }
                            else
                            {
                                // An empty cell yields an empty schedule list rather than leaving
                                // the property unset.
                                aModel.Schedule = new List<MPlan.MSchedule>();
                            }

                            aModel.ScheduleBackup = aModel.Schedule;
                            aModel.ScheduleTag = Model.MelrorixEnum.ColumnState.NoChange;
                        }
                        #endregion
                        #region 预算下线时段
                        if (colCount > 9)
                        {
                            // Budget offline times are a double-pipe list of items, each split on
                            // a double asterisk.
                            string _offlineTime = cols[ColIndex[9]];
                            List<MPlan.MOfflineTime> _listOfflineTime = new List<MPlan.MOfflineTime>();
                            if (!string.IsNullOrEmpty(_offlineTime))
                            {
                                string[] _arrStringofflineTime = Regex.Split(_offlineTime, "\\|\\|");
                                foreach (string _one_time in _arrStringofflineTime)
                                {
                                    if (!string.IsNullOrEmpty(_one_time))
                                    {
                                        string[] _arrOfflineTime = Regex.Split(_one_time, "\\*\\*");
                                        // An item needs at least two parts. Flag comes from the
                                        // first part, but the time is parsed by
                                        // MyConvert.ToDateTimeFlag from the whole item string, not
                                        // from the second part alone.
                                        if (_arrOfflineTime.Length >= 2)
                                        {
                                            MPlan.MOfflineTime _offlineTimeModel = new MPlan.MOfflineTime();
                                            _offlineTimeModel.Flag = MyConvert.ToInt(_arrOfflineTime[0]);
                                            DateTime? _sTime = MyConvert.ToDateTimeFlag(_one_time);
                                            // When that parse gives null, Time keeps the model's
                                            // default value and the item is still added.
                                            if (_sTime != null)
                                            {
                                                _offlineTimeModel.Time = _sTime.Value;
                                            }
                                            _listOfflineTime.Add(_offlineTimeModel);
                                        }
                                    }
                                }
                                // For an empty cell, OfflineTime is not assigned here, though the
                                // backup and tag lines below still run.
                                aModel.OfflineTime = _listOfflineTime;
                            }
                            aModel.OfflineTimeBackup = aModel.OfflineTime;
                            aModel.OfflineTimeTag = Model.MelrorixEnum.ColumnState.NoChange;
                        }
                        #endregion
                        #region 展现方式
                        if (colCount > 10)
                        {
                            // Display mode, pause and union flags below each get the value, backup
                            // and NoChange tag pattern.
                            aModel.ShowProb = MyConvert.ToInt(cols[ColIndex[10]]);
                            aModel.ShowProbBackup = aModel.ShowProb;
                            aModel.ShowProbTag = Model.MelrorixEnum.ColumnState.NoChange;
                        }
                        #endregion
                        #region 是否暂停
                        if (colCount > 11)
                        {
                            aModel.Pause = MyConvert.ToBool(cols[ColIndex[11]]);
                            aModel.PauseBackup = aModel.Pause;
                            aModel.PauseTag = Model.MelrorixEnum.ColumnState.NoChange;
                        }
                        #endregion
                        #region 是否联盟
                        if (colCount > 12)
                        {
                            aModel.JoinUnion = MyConvert.ToBool(cols[ColIndex[12]]);
                            aModel.JoinUnionBackup = aModel.JoinUnion;
                            aModel.JoinUnionTag = Model.MelrorixEnum.ColumnState.NoChange;
                        }
                        #endregion
                        #region 联盟出价
                        if (colCount > 13)
                        {
                            // The union bid gets no backup or change tag.
                            aModel.UntionPrice = MyConvert.ToDouble(cols[ColIndex[13]]);
                        }
                        #endregion
                        #region 计划状态
                        if (colCount > 14)
                        {
                            // The integer is cast straight to StatusAll. C# allows a value that no
                            // member of the enum names.
                            aModel.Status = (StatusAll)MyConvert.ToInt(cols[ColIndex[14]]);
                        }
                        #endregion
                        #region 移动出价比例
                        if (colCount > 15)
                        {
                            aModel.MobilePriceRate = MyConvert.ToDouble(cols[ColIndex[15]]);
                            aModel.MobilePriceRateBackUp = aModel.MobilePriceRate;
                            aModel.MobilePriceRateTag = Model.MelrorixEnum.ColumnState.NoChange;
                        }
                        #endregion

                        // The repeat tag is derived from the plan name alone.
                        aModel.RepeatTag = MyTools.GetRepeatTag(aModel.CpcPlanName);

                        // Every batchCount kept rows, the batch is written and the list is
                        // cleared, so at most one batch is held in memory. batchCount must be
                        // positive, since it is the modulo divisor. Example: 1200 plans with
                        // batchCount 500 are written at 500 and 1000, and the last 200 after the
                        // loop.
                        listPlans.Add(aModel);
                        //每batchCount条批量插入一次
                        if ((++CountPlan) % batchCount == 0)
                        {
                            BPlan.Insert(aDBKey, listPlans);

                            // One result object is reused for all progress events; State and
                            // CurrentNumber are overwritten before each callback.
                            aResultModel.State = MyAsyncCallbackModel.StateType.Inserting;
                            aResultModel.CurrentNumber = CountPlan;

                            // Progress goes out twice per batch: an Inserting event through the
                            // plan callback, then the running count as dplanCount.
                            InsertAsyncCallbackPlan(new MyAsyncResult(aResultModel));


                            listPlans.Clear();

                            AsyncDownCallbackMethod(null, EnumState.oSucess, EnumProgressType.dplanCount, CountPlan);
                        }
                    }
                    catch (Exception ex)
                    {
                        // A row that throws is logged and skipped. The loop continues with the
                        // next line.
                        MyLog.Bll.Print.Error("Parse Plan Errors: ", ex);
                    }
                }

                //插入计划总数
                AsyncDownCallbackMethod(null, EnumState.oSucess, EnumProgressType.dplanCount, CountPlan);

                // The total count is reported before this last partial batch is written. The
                // remaining list may be empty when the count is an exact multiple of batchCount.
                BPlan.Insert(aDBKey, listPlans);

                //插入计数事件
                aResultModel.State = MyAsyncCallbackModel.StateType.End;
                // The End event carries the final count, after the last write, so listeners see
                // completion only once everything is inserted.
                aResultModel.CurrentNumber = CountPlan;

                InsertAsyncCallbackPlan(new MyAsyncResult(aResultModel));

                listPlans.Clear();
            }
            // Returns the number of plans kept, the same figure as in the final progress events.
            return CountPlan;
        }

        #endregion

        #region 读取推广组文件

        /// <summary>
        /// Reads the group export and builds one MGroup per data row. Each group is linked to its
        /// plan through the plan-ID map from GetPlans, and the groups are written in batches
        /// through BGroup.Insert with the same progress pattern. DicGroups returns each group ID
        /// with the UUID generated for it.
        /// </summary>
        int GetGroups(string aPath, Encoding aEncoding, Dictionary<long, string> DicPlans, int batchCount, out Dictionary<long, string> DicGroups)
        {
            // Counts only groups whose plan is known and whose group ID is new. It sets the batch
            // boundaries and is returned.
            int CountGroup = 0;
            using (StreamReader sr = new StreamReader(aPath, aEncoding))
            {
                ReadCSV aReader = new ReadCSV();

                // Maps group ID to the newly generated group UUID. As with plans, the first row
                // carrying an ID wins.
                DicGroups = new Dictionary<long, string>();

                List<MGroup> listGroups = new List<MGroup>();
                //插入计数回调实体
                InsertAsyncCallbackEventResult aResultModel = new InsertAsyncCallbackEventResult();

                bool first = true;
                // Eight slots, one per known group column, fixed by the switch below.
                int[] ColIndex = new int[8];
                DateTime TempTime = DateTime.Now;
                String line = string.Empty;
                string[] cols = null;
                int colCount = 0;

                while ((line = sr.ReadLine()) != null)
                {
                    cols = aReader.GetReadLine(line);
                    if (cols == null || cols.Length == 0) { continue; }
                    #region "颠倒的计划文件"
                    if (first)//初始化列顺序
                    {
                        for (int i = 0; i < cols.Length; i++)
                        {
                            switch (cols[i])
                            {
                                case "推广计划ID":
                                    ColIndex[0] = i;
                                    break;
                                case "推广组ID":
                                    ColIndex[1] = i;
                                    break;
                                case "推广组名称":
                                    ColIndex[2] = i;
                                    break;
                                case "推广组出价":
                                    ColIndex[3] = i;
                                    break;
                                case "推广组否定关键词":
                                    ColIndex[4] = i;
                                    break;
                                case "推广组精确否定关键词":
                                    ColIndex[5] = i;
                                    break;
                                case "暂停/取消暂停推广组":
                                    ColIndex[6] = i;
                                    break;
                                case "推广组状态":
                                    ColIndex[7] = i;
                                    break;
                            }
                        }
                        first = false;
                        continue;
                    }
                    #endregion
                    //正式记录处理
                    try
                    {
                        MGroup aModel = new MGroup();
                        aModel.CreateTime = TempTime;
                        aModel.UpdateTime = TempTime;
                        aModel.Tag = OnlineType.RemoteDelete;
                        aModel.TagBackup = aModel.Tag;
                        aModel.LocalState = ErrorCode.EXCE_ERROR_NORMAL;
                        aModel.IsNew = 0;

                        colCount = cols.Length;
                        if (colCount > 0)
                        {
                            long aCpcPlanId = MyConvert.ToLong(cols[ColIndex[0]]);
                            string planuuid = string.Empty;

                            // A group whose plan ID is not in DicPlans, for example one whose plan
                            // was not in the plan file, is dropped before it is counted.
                            if (!DicPlans.TryGetValue(aCpcPlanId, out planuuid))
                            {
                                continue;//找不到当前计划
                            }
                            else
                            {
                                aModel.Planuuid = planuuid;
                                aModel.CpcPlanId = aCpcPlanId;
                            }
                        }
                        if (colCount > 1)
                        {
                            long aGroupid = MyConvert.ToLong(cols[ColIndex[1]]);
                            // The UUID is generated before the duplicate check. A repeated group
                            // ID drops the row, and the first occurrence keeps its UUID.
                            string aGroupuuid = BGroup.NewUUID(aDBKey);
                            if (DicGroups.ContainsKey(aGroupid))
                            {
                                continue;
                            }
                            else
                            {
                                aModel.GroupID = aGroupid;
                                aModel.Groupuuid = aGroupuuid;
                                DicGroups.Add(aGroupid, aGroupuuid);
                            }
                        }
                        // As in GetPlans, these guards compare the cell count with the slot
                        // number, not with the mapped column position.
                        if (colCount > 2)
                        {
                            string aGroupName = cols[ColIndex[2]];
                            aModel.GroupName = aGroupName;
                            aModel.GroupNameBackup = aModel.GroupName;
                            aModel.GroupNameTag = Model.MelrorixEnum.ColumnState.NoChange;
                        }
                        if (colCount > 3)
                        {
                            aModel.MaxPrice = MyConvert.ToDouble(cols[ColIndex[3]]);
                            aModel.MaxPriceBackup = aModel.MaxPrice;
                            aModel.MaxPriceTag = Model.MelrorixEnum.ColumnState.NoChange;
                        }
                        if (colCount > 4)
                        {
                            // Same double-pipe split as the plan lists, so an empty cell yields
                            // one empty string.
                            aModel.NegativeWords = Regex.Split(cols[ColIndex[4]], "\\|\\|");
                            aModel.NegativeWordsBackup = aModel.NegativeWords;
                            aModel.NegativeWordsTag = Model.MelrorixEnum.ColumnState.NoChange;
                        }
                        if (colCount > 5)
                        {
                            aModel.ExactNegativeWords = Regex.Split(cols[ColIndex[5]], "\\|\\|");
                            aModel.ExactNegativeWordsBackup = aModel.ExactNegativeWords;
                            aModel.ExactNegativeWordsTag = Model.MelrorixEnum.ColumnState.NoChange;
                        }
                        if (colCount > 6)
                        {
                            aModel.Pause = MyConvert.ToBool(cols[ColIndex[6]]);
                            aModel.PauseBackup = aModel.Pause;
                            aModel.PauseTag = Model.MelrorixEnum.ColumnState.NoChange;
                        }
                        if (colCount > 7)
                        {
                            // Cast straight to StatusAll, as for plans.
                            aModel.Status = (StatusAll)MyConvert.ToInt(cols[ColIndex[7]]);
                        }

                        // The repeat tag is derived from the plan UUID and the group name.
                        aModel.RepeatTag = Bll.ModelService.GroupValue.GetGroupRepeatTag(aModel.Planuuid, aModel.GroupName);

                        // The batching works as in GetPlans: every batchCount kept groups are
                        // written, reported and cleared, and batchCount must be positive.
                        listGroups.Add(aModel);
                        //每batchCount条批量插入一次
                        if ((++CountGroup) % batchCount == 0)
                        {
                            BGroup.Insert(aDBKey, listGroups);

                            aResultModel.State = MyAsyncCallbackModel.StateType.Inserting;
                            aResultModel.CurrentNumber = CountGroup;

                            // An Inserting event goes through the group callback, followed by the
                            // running count as dgroupCount.
                            InsertAsyncCallbackGroup(new MyAsyncResult(aResultModel));

                            listGroups.Clear();

                            AsyncDownCallbackMethod(null, EnumState.oSucess, EnumProgressType.dgroupCount, CountGroup);
                        }
                    }
                    catch (Exception ex)
                    {
                        MyLog.Bll.Print.Error("Parse Group Errors: ", ex);
                    }
                }

                //插入推广组件总数
                AsyncDownCallbackMethod(null, EnumState.oSucess, EnumProgressType.dgroupCount, CountGroup);

                // Writes the remainder after the total has been reported. The list may be empty
                // when the count is an exact multiple of batchCount.
                BGroup.Insert(aDBKey, listGroups);

                //插入计数事件
                aResultModel.State = MyAsyncCallbackModel.StateType.End;
                aResultModel.CurrentNumber = CountGroup;

                // The End event is sent only after the last write.
                InsertAsyncCallbackGroup(new MyAsyncResult(aResultModel));

                listGroups.Clear();
            }
            return CountGroup;
        }

        #endregion
    }
}
