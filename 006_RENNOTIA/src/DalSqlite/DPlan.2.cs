/*
 * Reads and writes rows of the SQLite [Plan] table as MPlan objects, implementing IPlan. Read
 * methods build a SELECT in a StringBuilder and let DbTools.GetWhere append the WHERE text and its
 * parameters, then add group, sort and limit text; the result either goes straight to
 * ManagerSqlite or each reader row is mapped onto a new MPlan by column name. Write methods take
 * the shared connection for a DBKey from ManagerConnection, begin a transaction on it, execute,
 * then commit or roll back, and report start, progress, success or failure through an optional
 * AsyncCallback. Column names, parameter names and reader keys all come from EPlan member names
 * through ToString, so those names must match the table's columns exactly. Array and list
 * properties are stored as JSON text through MyJson, and enum properties are stored as integers.
 */
using System.Collections.Generic;
using System.Text;
using System.ComponentModel;
using System;
using RENNOTIA.Model;
using RENNOTIA.DalSqlite.Common;
using RENNOTIA.DalInterface;
using RENNOTIA.Common;
using RENNOTIA.Log;
using System.Data.SQLite;
using MelrorixEnum = RENNOTIA.Model.MelrorixEnum;

namespace RENNOTIA.DalSqlite
{
    /// <summary>
    /// 计划数据库访问辅助类
    /// </summary>
    public class DPlan : IPlan
    {
        /// <summary>
        /// 获得表数据
        /// </summary>
        public System.Data.DataTable GetTable(DBKey key, List<SqlWhere> wheres, List<SqlSort> sorts, SqlGroup group, SqlLimit limit, params EPlan[] columns)
        {
            #region sqlString

            // Builds the SELECT text for a DataTable result. The projection is either * or the
            // EPlan names the caller passes, each written through the enum's ToString so that the
            // member name becomes the column name. Example: columns { Budget, Pause } produce
            // "SELECT Budget,Pause FROM [Plan] " before the WHERE, group, sort and limit text is
            // added.
            StringBuilder sqlString = new StringBuilder();

            // Filled by DbTools.GetWhere as it writes the WHERE text, so that every placeholder it
            // emits has a matching SQLiteParameter when ManagerSqlite runs the statement.
            List<SQLiteParameter> pList = new List<SQLiteParameter>();

            sqlString.Append("SELECT ");

            // A null or empty projection selects with *, so the DataTable's columns follow the
            // table schema rather than EPlan. This differs from GetList and GetBindingList, which
            // name their default columns one by one.
            if (columns == null || columns.Length == 0)
            {
                sqlString.Append("*");
            }
            else
            {
                foreach (EPlan column in columns)
                {
                    // Appending EPlan to a string calls its ToString, which gives the member name.
                    // Every name is followed by a comma, and the trailing comma is trimmed just
                    // below.
                    sqlString.Append(column + ",");
                }

                // In this branch at least one column was appended, so the text always ends with a
                // comma here. Removing the last character leaves a valid comma-separated list such
                // as "SELECT Planuuid,Budget".
                if (sqlString.ToString().EndsWith(","))
                {
                    sqlString.Remove(sqlString.Length - 1, 1);
                }
            }

            // The spaces around the table name keep it apart from the projection before it and
            // from the clause text the helpers append after it.
            sqlString.Append(" FROM [Plan] ");

            // GetWhere receives both the builder and the parameter list by ref and appends to
            // each. Whatever text it writes for null or empty wheres is decided inside DbTools.
            DbTools.GetWhere(wheres, ref sqlString, ref pList);

            // GROUP goes in before sort here; the helpers decide what text each one adds.
            sqlString.Append(DbTools.GroupToString(group));
            sqlString.Append(DbTools.SortToString(sorts));
            sqlString.Append(DbTools.LimitToString(limit));

            #endregion

            // No reader is kept open here. ManagerSqlite.GetTable runs the finished statement for
            // the given key with the collected parameters, and its table is returned unchanged.
            return ManagerSqlite.GetTable(key, sqlString.ToString(), pList.ToArray());
        }

        /// <summary>
        /// 获得对象列表
        /// </summary>
        public List<MPlan> GetList(DBKey key, List<SqlWhere> wheres, List<SqlSort> sorts, SqlGroup group, SqlLimit limit, params EPlan[] columns)
        {
            // This log line pairs with the "End GetList" line near the end of the method. Nothing
            // in between is wrapped in try/finally, so if a query or conversion throws, only the
            // Begin line is logged.
            MyLog.DalSqlite.Print.Debug("Begin GetList");

            #region sqlString

            StringBuilder sqlString = new StringBuilder();

            List<SQLiteParameter> pList = new List<SQLiteParameter>();

            sqlString.Append("SELECT ");

            // With no projection, each mapped column is named explicitly instead of using *. The
            // reader then returns exactly the set of columns that the mapping block below reads by
            // name. The last entry has no trailing comma, so this branch needs no trim.
            if (columns == null || columns.Length == 0)
            {
                sqlString.Append(EPlan.Planuuid + ",");
                sqlString.Append(EPlan.Accountuuid + ",");
                sqlString.Append(EPlan.AccountID + ",");
                sqlString.Append(EPlan.CpcPlanId + ",");
                sqlString.Append(EPlan.IsNew + ",");
                sqlString.Append(EPlan.LocalState + ",");
                sqlString.Append(EPlan.Tag + ",");
                sqlString.Append(EPlan.RepeatTag + ",");
                sqlString.Append(EPlan.BudgetTag + ",");
                sqlString.Append(EPlan.ExcludeIpsTag + ",");
                sqlString.Append(EPlan.RegionsTag + ",");
                sqlString.Append(EPlan.NegativeWordsTag + ",");
                sqlString.Append(EPlan.ExactNegativeWordsTag + ",");
                sqlString.Append(EPlan.ShowProbTag + ",");
                sqlString.Append(EPlan.PauseTag + ",");
                sqlString.Append(EPlan.JoinUnionTag + ",");
                sqlString.Append(EPlan.CpcPlanNameTag + ",");
                sqlString.Append(EPlan.OfflineTimeTag + ",");
                sqlString.Append(EPlan.ScheduleTag + ",");
                sqlString.Append(EPlan.CpcPlanName + ",");
                sqlString.Append(EPlan.Budget + ",");
                sqlString.Append(EPlan.ShowProb + ",");
                sqlString.Append(EPlan.Pause + ",");
                sqlString.Append(EPlan.JoinUnion + ",");
                sqlString.Append(EPlan.UntionPrice + ",");
                sqlString.Append(EPlan.Status + ",");
                sqlString.Append(EPlan.Regions + ",");
                sqlString.Append(EPlan.MobilePriceRate + ",");
                sqlString.Append(EPlan.ExcludeIps + ",");
                sqlString.Append(EPlan.NegativeWords + ",");
                sqlString.Append(EPlan.ExactNegativeWords + ",");
                sqlString.Append(EPlan.OfflineTime + ",");
                sqlString.Append(EPlan.Schedule + ",");
                sqlString.Append(EPlan.IsAccountRegions + ",");
                sqlString.Append(EPlan.CreateTime + ",");
                sqlString.Append(EPlan.UpdateTime + ",");
                sqlString.Append(EPlan.RCost + ",");
                sqlString.Append(EPlan.RCpc + ",");
                sqlString.Append(EPlan.RClick + ",");
                sqlString.Append(EPlan.RImpression + ",");
                sqlString.Append(EPlan.RCtr + ",");
                sqlString.Append(EPlan.TagBackup + ",");
                sqlString.Append(EPlan.BudgetBackup + ",");
                sqlString.Append(EPlan.ShowProbBackup + ",");
                sqlString.Append(EPlan.PauseBackup + ",");
                sqlString.Append(EPlan.JoinUnionBackup + ",");
                sqlString.Append(EPlan.RegionsBackup + ",");
                sqlString.Append(EPlan.ExcludeIpsBackup + ",");
                sqlString.Append(EPlan.NegativeWordsBackup + ",");
                sqlString.Append(EPlan.ExactNegativeWordsBackup + ",");
                sqlString.Append(EPlan.CpcPlanNameBackup + ",");
                sqlString.Append(EPlan.OfflineTimeBackup + ",");
                sqlString.Append(EPlan.ScheduleBackup + ",");
                sqlString.Append(EPlan.MobilePriceRateBackUp + ",");
                sqlString.Append(EPlan.MobilePriceRateTag);
            }
            else
            {
                // Requested columns are appended in the caller's order. Duplicates are not
                // removed, so a column passed twice is selected twice and the flag switch below
                // simply sets the same flag again.
                foreach (EPlan column in columns)
                {
                    sqlString.Append(column.ToString() + ",");
                }

                // Same trim as in GetTable. The loop above always leaves a trailing comma when
                // columns is non-empty.
                if (sqlString.ToString().EndsWith(","))
                {
                    sqlString.Remove(sqlString.Length - 1, 1);
                }
            }

            sqlString.Append(" FROM [Plan] ");

            // The WHERE text and its parameters follow the FROM clause. Grouping, sorting and
            // limiting are appended after it in the same order as in GetTable.
            DbTools.GetWhere(wheres, ref sqlString, ref pList);

            sqlString.Append(DbTools.GroupToString(group));
            sqlString.Append(DbTools.SortToString(sorts));
            sqlString.Append(DbTools.LimitToString(limit));

            #endregion

            #region Find

            // isAll repeats the projection test above. When it is true, every flag below starts as
            // true and the switch is skipped, which matches the explicit column list in that
            // branch.
            bool isAll = columns == null || columns.Length == 0;

            // One flag per mapped property, each telling the mapping loop whether to read that
            // column. A flag must be true only when its column is in the SELECT list, because
            // looking up a reader column by a name missing from the result set fails.
            bool isPlanuuid = isAll, isAccountuuid = isAll, isAccountId = isAll, isCpcPlanId = isAll, isIsNew = isAll, isLocalState = isAll, isTag = isAll, isRepeatTag = isAll,
                isBudgetTag = isAll, isExcludeIpsTag = isAll, isRegionsTag = isAll, isNegativeWordsTag = isAll, isExactNegativeWordsTag = isAll, isShowProbTag = isAll, isPauseTag = isAll, isJoinUnionTag = isAll,

               isCpcPlanNameTag = isAll, isOfflineTimeTag = isAll, isScheduleTag = isAll, isCpcPlanName = isAll,  isBudget = isAll, isShowProb = isAll, isPause = isAll, isJoinUnion = isAll,

                isUntionPrice = isAll, isStatus = isAll, isRegions = isAll, isMobilePriceRate = isAll, isExcludeIps = isAll, isNegativeWords = isAll, isExactNegativeWords = isAll, isOfflineTime = isAll,
                isSchedule = isAll, isIsAccountRegions = isAll, isCreateTime = isAll, isUpdateTime = isAll, isRCost = isAll, isRCpc = isAll, isRClick = isAll, isRImpression = isAll, isRCtr = isAll,

                isTagBackup = isAll, isBudgetBackup = isAll, isShowProbBackup = isAll, isPauseBackup = isAll, isJoinUnionBackup = isAll, 

                isRegionsBackup = isAll, isExcludeIpsBackup = isAll, isNegativeWordsBackup = isAll, isExactNegativeWordsBackup = isAll, isCpcPlanNameBackup = isAll, isOfflineTimeBackup = isAll,
                isScheduleBackup = isAll, isMobilePriceRateBackup = isAll, isMobilePriceRateTag = isAll;
            // Each requested EPlan value turns on its own flag. A value that matches no case is
            // still selected by the SQL above but sets no flag, so it is never copied into the
            // model.
            if (!isAll)
                foreach (EPlan column in columns)
                {
                    // When a new EPlan column is added, it needs a case here, a flag in the
                    // declaration above, a name in the default SELECT list and an assignment in
                    // the mapping block. Otherwise it is silently left out in one of the two
                    // modes.
                    switch (column)
                    {
                        case EPlan.Planuuid:
                            isPlanuuid = true; break;
                        case EPlan.Accountuuid:
                            isAccountuuid = true; break;
                        case EPlan.AccountID:
                            isAccountId = true; break;
                        case EPlan.CpcPlanId:
                            isCpcPlanId = true; break;
                        case EPlan.IsNew:
                            isIsNew = true; break;
                        case EPlan.LocalState:
                            isLocalState = true; break;
                        case EPlan.Tag:
                            isTag = true; break;
                        case EPlan.RepeatTag:
                            isRepeatTag = true; break;
                        case EPlan.BudgetTag:
                            isBudgetTag = true; break;
                        case EPlan.ExcludeIpsTag:
                            isExcludeIpsTag = true; break;
                        case EPlan.RegionsTag:
                            isRegionsTag = true; break;
                        case EPlan.NegativeWordsTag:
                            isNegativeWordsTag = true; break;
                        case EPlan.ExactNegativeWordsTag:
                            isExactNegativeWordsTag = true; break;
                        case EPlan.ShowProbTag:
                            isShowProbTag = true; break;
                        case EPlan.PauseTag:
                            isPauseTag = true; break;
                        case EPlan.JoinUnionTag:
                            isJoinUnionTag = true; break;
                   
                        case EPlan.CpcPlanNameTag:
                            isCpcPlanNameTag = true; break;
                        case EPlan.OfflineTimeTag:
                            isOfflineTimeTag = true; break;
                        case EPlan.ScheduleTag:
                            isScheduleTag = true; break;
                        case EPlan.CpcPlanName:
                            isCpcPlanName = true; break;
                   
                        case EPlan.Budget:
                            isBudget = true; break;
                        case EPlan.ShowProb:
                            isShowProb = true; break;
                        case EPlan.Pause:
                            isPause = true; break;
                        case EPlan.JoinUnion:
                            isJoinUnion = true; break;
                       
                        case EPlan.UntionPrice:
                            isUntionPrice = true; break;
                        case EPlan.Status:
                            isStatus = true; break;
                        case EPlan.Regions:
                            isRegions = true; break;
                        case EPlan.MobilePriceRate:
                            isMobilePriceRate = true; break;
                        case EPlan.ExcludeIps:
                            isExcludeIps = true; break;
                        case EPlan.NegativeWords:
                            isNegativeWords = true; break;
                        case EPlan.ExactNegativeWords:
                            isExactNegativeWords = true; break;
                        case EPlan.OfflineTime:
                            isOfflineTime = true; break;
                        case EPlan.Schedule:
                            isSchedule = true; break;
                        case EPlan.IsAccountRegions:
                            isIsAccountRegions = true; break;
                        case EPlan.CreateTime:
                            isCreateTime = true; break;
                        case EPlan.UpdateTime:
                            isUpdateTime = true; break;
                        case EPlan.RCost:
                            isRCost = true; break;
                        case EPlan.RCpc:
                            isRCpc = true; break;
                        case EPlan.RClick:
                            isRClick = true; break;
                        case EPlan.RImpression:
                            isRImpression = true; break;
                        case EPlan.RCtr:
                            isRCtr = true; break;
                       
                        case EPlan.TagBackup:
                            isTagBackup = true; break;
                        case EPlan.BudgetBackup:
                            isBudgetBackup = true; break;
                        case EPlan.ShowProbBackup:
                            isShowProbBackup = true; break;
                        case EPlan.PauseBackup:
                            isPauseBackup = true; break;
                        case EPlan.JoinUnionBackup:
                            isJoinUnionBackup = true; break;
                       
                        case EPlan.RegionsBackup:
                            isRegionsBackup = true; break;
                        case EPlan.ExcludeIpsBackup:
                            isExcludeIpsBackup = true; break;
                        case EPlan.NegativeWordsBackup:
                            isNegativeWordsBackup = true; break;
                        case EPlan.ExactNegativeWordsBackup:
                            isExactNegativeWordsBackup = true; break;
                        case EPlan.CpcPlanNameBackup:
                            isCpcPlanNameBackup = true; break;
                        case EPlan.OfflineTimeBackup:
                            isOfflineTimeBackup = true; break;
                        case EPlan.ScheduleBackup:
                            isScheduleBackup = true; break;
                        case EPlan.MobilePriceRateBackUp:
                            isMobilePriceRateBackup = true; break;
                   
                        case EPlan.MobilePriceRateTag:
                            isMobilePriceRateTag = true; break;
                    }
                }

            #endregion

            // The result is never null. A query that matches no rows returns an empty list.
            List<MPlan> list = new List<MPlan>();
            // The using disposes the reader once the loop ends or throws. The reader != null test
            // means a null reader from GetSQLiteDataReader gives an empty list instead of an
            // exception.
            using (SQLiteDataReader reader = ManagerSqlite.GetSQLiteDataReader(key, sqlString.ToString(), pList.ToArray()))
                while (reader != null && reader.Read())
                {
                    #region model

                    // Each row gets a fresh MPlan. Only the flagged properties are assigned, so
                    // the others keep whatever values the MPlan constructor gives them.
                    MPlan model = new MPlan();

                    // Columns are fetched by their EPlan name, not by position, so their order in
                    // the SELECT list does not matter. MyConvert turns the raw cell object into
                    // the property's type.
                    if (isPlanuuid)
                        model.Planuuid = MyConvert.ToString(reader[EPlan.Planuuid.ToString()]);
                    if (isAccountuuid)
                        model.Accountuuid = MyConvert.ToString(reader[EPlan.Accountuuid.ToString()]);
                    if (isAccountId)
                        model.AccountID = MyConvert.ToLong(reader[EPlan.AccountID.ToString()]);
                    if (isCpcPlanId)
                        model.CpcPlanId = MyConvert.ToLong(reader[EPlan.CpcPlanId.ToString()]);
                    if (isIsNew)
                        model.IsNew = MyConvert.ToShort(reader[EPlan.IsNew.ToString()]);
                    // Enum-typed columns are read as plain integers and then cast. A C# cast
                    // accepts any integer, so a stored number with no named member still loads as
                    // that numeric enum value.
                    if (isLocalState)
                        model.LocalState = (MelrorixEnum.ErrorCode)MyConvert.ToInt(reader[EPlan.LocalState.ToString()]);
                    if (isTag)
                        model.Tag = (MelrorixEnum.OnlineType)MyConvert.ToInt(reader[EPlan.Tag.ToString()]);
                    if (isRepeatTag)
                        model.RepeatTag = MyConvert.ToInt(reader[EPlan.RepeatTag.ToString()]);
                    // The per-field ColumnState flags are read through ToShort before the cast,
                    // while Insert and Update write them as int. A stored 1 therefore goes int →
                    // column → short → ColumnState 1.
                    if (isBudgetTag)
                        model.BudgetTag = (MelrorixEnum.ColumnState)MyConvert.ToShort(reader[EPlan.BudgetTag.ToString()]);
                    if (isExcludeIpsTag)
                        model.ExcludeIpsTag = (MelrorixEnum.ColumnState)MyConvert.ToShort(reader[EPlan.ExcludeIpsTag.ToString()]);
                    if (isRegionsTag)
                        model.RegionsTag = (MelrorixEnum.ColumnState)MyConvert.ToShort(reader[EPlan.RegionsTag.ToString()]);
                    // MobilePriceRateTag is mapped here although it comes last in the default
                    // SELECT list. This works because the lookup is by name.
                    if (isMobilePriceRateTag)
                        model.MobilePriceRateTag = (MelrorixEnum.ColumnState)MyConvert.ToShort(reader[EPlan.MobilePriceRateTag.ToString()]);
                    if (isNegativeWordsTag)
                        model.NegativeWordsTag = (MelrorixEnum.ColumnState)MyConvert.ToShort(reader[EPlan.NegativeWordsTag.ToString()]);
                    if (isExactNegativeWordsTag)
                        model.ExactNegativeWordsTag = (MelrorixEnum.ColumnState)MyConvert.ToShort(reader[EPlan.ExactNegativeWordsTag.ToString()]);
                    if (isShowProbTag)
                        model.ShowProbTag = (MelrorixEnum.ColumnState)MyConvert.ToShort(reader[EPlan.ShowProbTag.ToString()]);
                    if (isPauseTag)
                        model.PauseTag = (MelrorixEnum.ColumnState)MyConvert.ToShort(reader[EPlan.PauseTag.ToString()]);
                    if (isJoinUnionTag)
                        model.JoinUnionTag = (MelrorixEnum.ColumnState)MyConvert.ToShort(reader[EPlan.JoinUnionTag.ToString()]);
                    if (isCpcPlanNameTag)
                        model.CpcPlanNameTag = (MelrorixEnum.ColumnState)MyConvert.ToShort(reader[EPlan.CpcPlanNameTag.ToString()]);
                    if (isOfflineTimeTag)
                        model.OfflineTimeTag = (MelrorixEnum.ColumnState)MyConvert.ToShort(reader[EPlan.OfflineTimeTag.ToString()]);
                    if (isScheduleTag)
                        model.ScheduleTag = (MelrorixEnum.ColumnState)MyConvert.ToShort(reader[EPlan.ScheduleTag.ToString()]);
                    // CpcPlanName is plain text. The JSON handling used for the array columns
                    // further down does not apply to it.
                    if (isCpcPlanName)
                        model.CpcPlanName = MyConvert.ToString(reader[EPlan.CpcPlanName.ToString()]);
                    if (isBudget)
                        model.Budget = MyConvert.ToDouble(reader[EPlan.Budget.ToString()]);
                    if (isShowProb)
                        model.ShowProb = MyConvert.ToShort(reader[EPlan.ShowProb.ToString()]);
                    // Pause and JoinUnion are written by Insert and Update as bool parameter
                    // values and read back here through MyConvert.ToBool.
                    if (isPause)
                        model.Pause = MyConvert.ToBool(reader[EPlan.Pause.ToString()]);
                    if (isJoinUnion)
                        model.JoinUnion = MyConvert.ToBool(reader[EPlan.JoinUnion.ToString()]);
                    if (isUntionPrice)
                        model.UntionPrice = MyConvert.ToDouble(reader[EPlan.UntionPrice.ToString()]);
                    if (isStatus)
                        model.Status = (MelrorixEnum.StatusAll)MyConvert.ToShort(reader[EPlan.Status.ToString()]);
                    // Array and list properties are stored as JSON text. The cell is first turned
                    // into a string and then deserialized, so a cell holding [3,5] becomes int[] {
                    // 3, 5 }. The result for an empty or null cell depends on MyJson.Deserialize.
                    if (isRegions)
                        model.Regions = MyJson.Deserialize<int[]>(MyConvert.ToString(reader[EPlan.Regions.ToString()]));
                    if (isMobilePriceRate)
                        model.MobilePriceRate = MyConvert.ToDouble(reader[EPlan.MobilePriceRate.ToString()]);
                    if (isExcludeIps)
                        model.ExcludeIps = MyJson.Deserialize<string[]>(MyConvert.ToString(reader[EPlan.ExcludeIps.ToString()]));
                    // When Update is given an empty or null NegativeWords, it stores the text
                    // [""]. Read back here, that gives a one-element string array holding an empty
                    // string, not an empty array.
                    if (isNegativeWords)
                        model.NegativeWords = MyJson.Deserialize<string[]>(MyConvert.ToString(reader[EPlan.NegativeWords.ToString()]));
                    if (isExactNegativeWords)
                        model.ExactNegativeWords = MyJson.Deserialize<string[]>(MyConvert.ToString(reader[EPlan.ExactNegativeWords.ToString()]));
                    // OfflineTime is read as a List<MPlan.MOfflineTime>, the same type that Insert
                    // and Update serialize. The JSON shape written by SerializeObject is therefore
                    // the shape parsed here.
                    if (isOfflineTime)
                        model.OfflineTime = MyJson.Deserialize<List<MPlan.MOfflineTime>>(MyConvert.ToString(reader[EPlan.OfflineTime.ToString()]));
                    if (isSchedule)
                        model.Schedule = MyJson.Deserialize<List<MPlan.MSchedule>>(MyConvert.ToString(reader[EPlan.Schedule.ToString()]));
                    // IsAccountRegions is read as a short, not a bool, so any stored integer value
                    // is preserved.
                    if (isIsAccountRegions)
                        model.IsAccountRegions = MyConvert.ToShort(reader[EPlan.IsAccountRegions.ToString()]);
                    // Timestamps go through MyConvert.ToDateTime, so the stored text or number
                    // must be in a form that converter accepts.
                    if (isCreateTime)
                        model.CreateTime = MyConvert.ToDateTime(reader[EPlan.CreateTime.ToString()]);
                    if (isUpdateTime)
                        model.UpdateTime = MyConvert.ToDateTime(reader[EPlan.UpdateTime.ToString()]);
                    // The R-prefixed figures are read as doubles, except RClick and RImpression,
                    // which are read as longs.
                    if (isRCost)
                        model.RCost = MyConvert.ToDouble(reader[EPlan.RCost.ToString()]);
                    if (isRCpc)
                        model.RCpc = MyConvert.ToDouble(reader[EPlan.RCpc.ToString()]);
                    if (isRClick)
                        model.RClick = MyConvert.ToLong(reader[EPlan.RClick.ToString()]);
                    if (isRImpression)
                        model.RImpression = MyConvert.ToLong(reader[EPlan.RImpression.ToString()]);
                    if (isRCtr)
                        model.RCtr = MyConvert.ToDouble(reader[EPlan.RCtr.ToString()]);
                    // TagBackup is read the same way as Tag: through ToInt and then cast to
                    // OnlineType. ShowProbBackup, by contrast, is read as int while ShowProb is
                    // read as short.
                    if (isTagBackup)
                        model.TagBackup = (MelrorixEnum.OnlineType)MyConvert.ToInt(reader[EPlan.TagBackup.ToString()]);
                    if (isBudgetBackup)
                        model.BudgetBackup = MyConvert.ToDouble(reader[EPlan.BudgetBackup.ToString()]);
                    // Backup columns are mapped independently of their live counterparts.
                    // Selecting Budget does not bring BudgetBackup along unless it is also
                    // requested.
                    if (isShowProbBackup)
                        model.ShowProbBackup = MyConvert.ToInt(reader[EPlan.ShowProbBackup.ToString()]);
                    if (isPauseBackup)
                        model.PauseBackup = MyConvert.ToBool(reader[EPlan.PauseBackup.ToString()]);
                    if (isJoinUnionBackup)
                        model.JoinUnionBackup = MyConvert.ToBool(reader[EPlan.JoinUnionBackup.ToString()]);
                    if (isRegionsBackup)
                        model.RegionsBackup = MyJson.Deserialize<int[]>(MyConvert.ToString(reader[EPlan.RegionsBackup.ToString()]));
                    // The cell is first converted to a string and then parsed as JSON into a
                    // double. A stored numeric 1.5 becomes the text 1.5, which parses back to 1.5.
                    if (isMobilePriceRateBackup)
                        model.MobilePriceRateBackUp = MyJson.Deserialize<double>(MyConvert.ToString(reader[EPlan.MobilePriceRateBackUp.ToString()]));
                    if (isExcludeIpsBackup)
                        model.ExcludeIpsBackup = MyJson.Deserialize<string[]>(MyConvert.ToString(reader[EPlan.ExcludeIpsBackup.ToString()]));
                    if (isNegativeWordsBackup)
                        model.NegativeWordsBackup = MyJson.Deserialize<string[]>(MyConvert.ToString(reader[EPlan.NegativeWordsBackup.ToString()]));
                    if (isExactNegativeWordsBackup)
                        model.ExactNegativeWordsBackup = MyJson.Deserialize<string[]>(MyConvert.ToString(reader[EPlan.ExactNegativeWordsBackup.ToString()]));
                    // The backup name is plain text, just like CpcPlanName.
                    if (isCpcPlanNameBackup)
                        model.CpcPlanNameBackup = MyConvert.ToString(reader[EPlan.CpcPlanNameBackup.ToString()]);
                    if (isOfflineTimeBackup)
                        model.OfflineTimeBackup = MyJson.Deserialize<List<MPlan.MOfflineTime>>(MyConvert.ToString(reader[EPlan.OfflineTimeBackup.ToString()]));
                    if (isScheduleBackup)
                        model.ScheduleBackup = MyJson.Deserialize<List<MPlan.MSchedule>>(MyConvert.ToString(reader[EPlan.ScheduleBackup.ToString()])); 

                    // The model is added only after every flagged field has been converted. A
                    // conversion exception leaves the loop before the Add, and the using still
                    // disposes the reader.
                    list.Add(model);

                    #endregion model
                }

            // Reached only when the whole read loop finished without an exception.
            MyLog.DalSqlite.Print.Debug("End GetList");

            return list;
        }

        /// <summary>
        /// 获得对象列表
        /// </summary>
        public BindingList<MPlan> GetBindingList(DBKey key, List<SqlWhere> wheres, List<SqlSort> sorts, SqlGroup group, SqlLimit limit, params EPlan[] columns)
        {
            // Uses the same query construction and column-flag mapping as GetList, but fills a
            // BindingList<MPlan> for consumers that bind to it. Column lists and mappings in both
            // methods must be changed together.
            MyLog.DalSqlite.Print.Debug("Begin GetBindingList");

            #region sqlstring

            // Query building here matches GetList step for step, including the explicit default
            // column list and the trailing-comma trim.
            StringBuilder sqlString = new StringBuilder();

            List<SQLiteParameter> pList = new List<SQLiteParameter>();

            sqlString.Append("SELECT ");

            // The default column list must stay identical to the flag defaults below. Every flag
            // starts true when no projection is given.
            if (columns == null || columns.Length == 0)
            {
                sqlString.Append(EPlan.Planuuid + ",");
                sqlString.Append(EPlan.Accountuuid + ",");
                sqlString.Append(EPlan.AccountID + ",");
                sqlString.Append(EPlan.CpcPlanId + ",");
                sqlString.Append(EPlan.IsNew + ",");
                sqlString.Append(EPlan.LocalState + ",");
                sqlString.Append(EPlan.Tag + ",");
                sqlString.Append(EPlan.RepeatTag + ",");
                sqlString.Append(EPlan.BudgetTag + ",");
                sqlString.Append(EPlan.ExcludeIpsTag + ",");
                sqlString.Append(EPlan.RegionsTag + ",");
                sqlString.Append(EPlan.NegativeWordsTag + ",");
                sqlString.Append(EPlan.ExactNegativeWordsTag + ",");
                sqlString.Append(EPlan.ShowProbTag + ",");
                sqlString.Append(EPlan.PauseTag + ",");
                sqlString.Append(EPlan.JoinUnionTag + ",");
                sqlString.Append(EPlan.CpcPlanNameTag + ",");
                sqlString.Append(EPlan.OfflineTimeTag + ",");
                sqlString.Append(EPlan.ScheduleTag + ",");
                sqlString.Append(EPlan.CpcPlanName + ",");
                sqlString.Append(EPlan.Budget + ",");
                sqlString.Append(EPlan.ShowProb + ",");
                sqlString.Append(EPlan.Pause + ",");
                sqlString.Append(EPlan.JoinUnion + ",");
                sqlString.Append(EPlan.UntionPrice + ",");
                sqlString.Append(EPlan.Status + ",");
                sqlString.Append(EPlan.Regions + ",");
                sqlString.Append(EPlan.MobilePriceRate + ",");
                sqlString.Append(EPlan.ExcludeIps + ",");
                sqlString.Append(EPlan.NegativeWords + ",");
                sqlString.Append(EPlan.ExactNegativeWords + ",");
                sqlString.Append(EPlan.OfflineTime + ",");
                sqlString.Append(EPlan.Schedule + ",");
                sqlString.Append(EPlan.IsAccountRegions + ",");
                sqlString.Append(EPlan.CreateTime + ",");
                sqlString.Append(EPlan.UpdateTime + ",");
                sqlString.Append(EPlan.RCost + ",");
                sqlString.Append(EPlan.RCpc + ",");
                sqlString.Append(EPlan.RClick + ",");
                sqlString.Append(EPlan.RImpression + ",");
                sqlString.Append(EPlan.RCtr + ",");
                sqlString.Append(EPlan.TagBackup + ",");
                sqlString.Append(EPlan.BudgetBackup + ",");
                sqlString.Append(EPlan.ShowProbBackup + ",");
                sqlString.Append(EPlan.PauseBackup + ",");
                sqlString.Append(EPlan.JoinUnionBackup + ",");
                sqlString.Append(EPlan.RegionsBackup + ",");
                sqlString.Append(EPlan.ExcludeIpsBackup + ",");
                sqlString.Append(EPlan.NegativeWordsBackup + ",");
                sqlString.Append(EPlan.ExactNegativeWordsBackup + ",");
                sqlString.Append(EPlan.CpcPlanNameBackup + ",");
                sqlString.Append(EPlan.OfflineTimeBackup + ",");
                sqlString.Append(EPlan.ScheduleBackup + ",");
                sqlString.Append(EPlan.MobilePriceRateBackUp + ",");
                sqlString.Append(EPlan.MobilePriceRateTag);
            }
            else
            {
                foreach (EPlan column in columns)
                {
                    sqlString.Append(column.ToString() + ",");
                }

                if (sqlString.ToString().EndsWith(","))
                {
                    sqlString.Remove(sqlString.Length - 1, 1);
                }
            }

            sqlString.Append(" FROM [Plan] ");

            DbTools.GetWhere(wheres, ref sqlString, ref pList);

            sqlString.Append(DbTools.GroupToString(group));
            sqlString.Append(DbTools.SortToString(sorts));
            sqlString.Append(DbTools.LimitToString(limit));

            #endregion

            #region Find

            // The flags start from isAll just as in GetList. A column is read only when it was
            // selected.
            bool isAll = columns == null || columns.Length == 0;

            bool isPlanuuid = isAll, isAccountuuid = isAll, isAccountId = isAll, isCpcPlanId = isAll, isIsNew = isAll, isLocalState = isAll, isTag = isAll, isRepeatTag = isAll,
                isBudgetTag = isAll, isExcludeIpsTag = isAll, isRegionsTag = isAll, isNegativeWordsTag = isAll, isExactNegativeWordsTag = isAll, isShowProbTag = isAll, isPauseTag = isAll, isJoinUnionTag = isAll,

               isCpcPlanNameTag = isAll, isOfflineTimeTag = isAll, isScheduleTag = isAll, isCpcPlanName = isAll, isBudget = isAll, isShowProb = isAll, isPause = isAll, isJoinUnion = isAll,

                isUntionPrice = isAll, isStatus = isAll, isRegions = isAll, isMobilePriceRate = isAll, isExcludeIps = isAll, isNegativeWords = isAll, isExactNegativeWords = isAll, isOfflineTime = isAll,
                isSchedule = isAll, isIsAccountRegions = isAll, isCreateTime = isAll, isUpdateTime = isAll, isRCost = isAll, isRCpc = isAll, isRClick = isAll, isRImpression = isAll, isRCtr = isAll,

                isTagBackup = isAll, isBudgetBackup = isAll, isShowProbBackup = isAll, isPauseBackup = isAll, isJoinUnionBackup = isAll,

                isRegionsBackup = isAll, isExcludeIpsBackup = isAll, isNegativeWordsBackup = isAll, isExactNegativeWordsBackup = isAll, isCpcPlanNameBackup = isAll, isOfflineTimeBackup = isAll,
                isScheduleBackup = isAll, isMobilePriceRateBackup = isAll, isMobilePriceRateTag = isAll;
            // An unmatched EPlan value is selected by the SQL but sets no flag here either.
            if (!isAll)
                foreach (EPlan column in columns)
                {
                    switch (column)
                    {
                        case EPlan.Planuuid:
                            isPlanuuid = true; break;
                        case EPlan.Accountuuid:
                            isAccountuuid = true; break;
                        case EPlan.AccountID:
                            isAccountId = true; break;
                        case EPlan.CpcPlanId:
                            isCpcPlanId = true; break;
                        case EPlan.IsNew:
                            isIsNew = true; break;
                        case EPlan.LocalState:
                            isLocalState = true; break;
                        case EPlan.Tag:
                            isTag = true; break;
                        case EPlan.RepeatTag:
                            isRepeatTag = true; break;
                        case EPlan.BudgetTag:
                            isBudgetTag = true; break;
                        case EPlan.ExcludeIpsTag:
                            isExcludeIpsTag = true; break;
                        case EPlan.RegionsTag:
                            isRegionsTag = true; break;
                        case EPlan.NegativeWordsTag:
                            isNegativeWordsTag = true; break;
                        case EPlan.ExactNegativeWordsTag:
                            isExactNegativeWordsTag = true; break;
                        case EPlan.ShowProbTag:
                            isShowProbTag = true; break;
                        case EPlan.PauseTag:
                            isPauseTag = true; break;
                        case EPlan.JoinUnionTag:
                            isJoinUnionTag = true; break;

                        case EPlan.CpcPlanNameTag:
                            isCpcPlanNameTag = true; break;
                        case EPlan.OfflineTimeTag:
                            isOfflineTimeTag = true; break;
                        case EPlan.ScheduleTag:
                            isScheduleTag = true; break;
                        case EPlan.CpcPlanName:
                            isCpcPlanName = true; break;

                        case EPlan.Budget:
                            isBudget = true; break;
                        case EPlan.ShowProb:
                            isShowProb = true; break;
                        case EPlan.Pause:
                            isPause = true; break;
                        case EPlan.JoinUnion:
                            isJoinUnion = true; break;

                        case EPlan.UntionPrice:
                            isUntionPrice = true; break;
                        case EPlan.Status:
                            isStatus = true; break;
                        case EPlan.Regions:
                            isRegions = true; break;
                        case EPlan.MobilePriceRate:
                            isMobilePriceRate = true; break;
                        case EPlan.ExcludeIps:
                            isExcludeIps = true; break;
                        case EPlan.NegativeWords:
                            isNegativeWords = true; break;
                        case EPlan.ExactNegativeWords:
                            isExactNegativeWords = true; break;
                        case EPlan.OfflineTime:
                            isOfflineTime = true; break;
                        case EPlan.Schedule:
                            isSchedule = true; break;
                        case EPlan.IsAccountRegions:
                            isIsAccountRegions = true; break;
                        case EPlan.CreateTime:
                            isCreateTime = true; break;
                        case EPlan.UpdateTime:
                            isUpdateTime = true; break;
                        case EPlan.RCost:
                            isRCost = true; break;
                        case EPlan.RCpc:
                            isRCpc = true; break;
                        case EPlan.RClick:
                            isRClick = true; break;
                        case EPlan.RImpression:
                            isRImpression = true; break;
                        case EPlan.RCtr:
                            isRCtr = true; break;

                        case EPlan.TagBackup:
                            isTagBackup = true; break;
                        case EPlan.BudgetBackup:
                            isBudgetBackup = true; break;
                        case EPlan.ShowProbBackup:
                            isShowProbBackup = true; break;
                        case EPlan.PauseBackup:
                            isPauseBackup = true; break;
                        case EPlan.JoinUnionBackup:
                            isJoinUnionBackup = true; break;

                        case EPlan.RegionsBackup:
                            isRegionsBackup = true; break;
                        case EPlan.ExcludeIpsBackup:
                            isExcludeIpsBackup = true; break;
                        case EPlan.NegativeWordsBackup:
                            isNegativeWordsBackup = true; break;
                        case EPlan.ExactNegativeWordsBackup:
                            isExactNegativeWordsBackup = true; break;
                        case EPlan.CpcPlanNameBackup:
                            isCpcPlanNameBackup = true; break;
                        case EPlan.OfflineTimeBackup:
                            isOfflineTimeBackup = true; break;
                        case EPlan.ScheduleBackup:
                            isScheduleBackup = true; break;
                        case EPlan.MobilePriceRateBackUp:
                            isMobilePriceRateBackup = true; break;

                        case EPlan.MobilePriceRateTag:
                            isMobilePriceRateTag = true; break;
                    }
                }

            #endregion

            // BindingList raises a ListChanged event on every Add. Since the list is local until
            // it is returned, no handlers are attached while it is filled.
            BindingList<MPlan> list = new BindingList<MPlan>();
            // Unlike GetList, the loop calls reader.Read() without first testing the reader for
            // null.
            using (SQLiteDataReader reader = ManagerSqlite.GetSQLiteDataReader(key, sqlString.ToString(), pList.ToArray()))
                while (reader.Read())
                {
                    #region model

                    MPlan model = new MPlan();

                    // Planuuid uses the cell's own ToString rather than MyConvert.ToString. For a
                    // DBNull cell, ToString returns an empty string.
                    if (isPlanuuid)
                        model.Planuuid = reader[EPlan.Planuuid.ToString()].ToString();
                    if (isAccountuuid)
                        model.Accountuuid = MyConvert.ToString(reader[EPlan.Accountuuid.ToString()]);
                    if (isAccountId)
                        model.AccountID = MyConvert.ToLong(reader[EPlan.AccountID.ToString()]);
                    if (isCpcPlanId)
                        model.CpcPlanId = MyConvert.ToLong(reader[EPlan.CpcPlanId.ToString()]);
                    if (isIsNew)
                        model.IsNew = MyConvert.ToShort(reader[EPlan.IsNew.ToString()]);
                    if (isLocalState)
                        model.LocalState = (MelrorixEnum.ErrorCode)MyConvert.ToInt(reader[EPlan.LocalState.ToString()]);
                    if (isTag)
                        model.Tag = (MelrorixEnum.OnlineType)MyConvert.ToInt(reader[EPlan.Tag.ToString()]);
                    if (isRepeatTag)
                        model.RepeatTag = MyConvert.ToInt(reader[EPlan.RepeatTag.ToString()]);
                    if (isBudgetTag)
                        model.BudgetTag = (MelrorixEnum.ColumnState)MyConvert.ToShort(reader[EPlan.BudgetTag.ToString()]);
                    if (isExcludeIpsTag)
                        model.ExcludeIpsTag = (MelrorixEnum.ColumnState)MyConvert.ToShort(reader[EPlan.ExcludeIpsTag.ToString()]);
                    if (isRegionsTag)
                        model.RegionsTag = (MelrorixEnum.ColumnState)MyConvert.ToShort(reader[EPlan.RegionsTag.ToString()]);
                    if (isMobilePriceRateTag)
                        model.MobilePriceRateTag = (MelrorixEnum.ColumnState)MyConvert.ToShort(reader[EPlan.MobilePriceRateTag.ToString()]);
                    if (isNegativeWordsTag)
                        model.NegativeWordsTag = (MelrorixEnum.ColumnState)MyConvert.ToShort(reader[EPlan.NegativeWordsTag.ToString()]);
                    if (isExactNegativeWordsTag)
                        model.ExactNegativeWordsTag = (MelrorixEnum.ColumnState)MyConvert.ToShort(reader[EPlan.ExactNegativeWordsTag.ToString()]);
                    if (isShowProbTag)
                        model.ShowProbTag = (MelrorixEnum.ColumnState)MyConvert.ToShort(reader[EPlan.ShowProbTag.ToString()]);
                    if (isPauseTag)
                        model.PauseTag = (MelrorixEnum.ColumnState)MyConvert.ToShort(reader[EPlan.PauseTag.ToString()]);
                    if (isJoinUnionTag)
                        model.JoinUnionTag = (MelrorixEnum.ColumnState)MyConvert.ToShort(reader[EPlan.JoinUnionTag.ToString()]);
                    if (isCpcPlanNameTag)
                        model.CpcPlanNameTag = (MelrorixEnum.ColumnState)MyConvert.ToShort(reader[EPlan.CpcPlanNameTag.ToString()]);
                    if (isOfflineTimeTag)
                        model.OfflineTimeTag = (MelrorixEnum.ColumnState)MyConvert.ToShort(reader[EPlan.OfflineTimeTag.ToString()]);
                    if (isScheduleTag)
                        model.ScheduleTag = (MelrorixEnum.ColumnState)MyConvert.ToShort(reader[EPlan.ScheduleTag.ToString()]);
                    if (isCpcPlanName)
                        model.CpcPlanName = MyConvert.ToString(reader[EPlan.CpcPlanName.ToString()]);
                    if (isBudget)
                        model.Budget = MyConvert.ToDouble(reader[EPlan.Budget.ToString()]);
                    if (isShowProb)
                        model.ShowProb = MyConvert.ToShort(reader[EPlan.ShowProb.ToString()]);
                    if (isPause)
                        model.Pause = MyConvert.ToBool(reader[EPlan.Pause.ToString()]);
                    if (isJoinUnion)
                        model.JoinUnion = MyConvert.ToBool(reader[EPlan.JoinUnion.ToString()]);
                    if (isUntionPrice)
                        model.UntionPrice = MyConvert.ToDouble(reader[EPlan.UntionPrice.ToString()]);
                    if (isStatus)
                        model.Status = (MelrorixEnum.StatusAll)MyConvert.ToShort(reader[EPlan.Status.ToString()]);
                    if (isRegions)
                        model.Regions = MyJson.Deserialize<int[]>(MyConvert.ToString(reader[EPlan.Regions.ToString()]));
                    if (isMobilePriceRate)
                        model.MobilePriceRate = MyConvert.ToDouble(reader[EPlan.MobilePriceRate.ToString()]);
                    if (isExcludeIps)
                        model.ExcludeIps = MyJson.Deserialize<string[]>(MyConvert.ToString(reader[EPlan.ExcludeIps.ToString()]));
                    if (isNegativeWords)
                        model.NegativeWords = MyJson.Deserialize<string[]>(MyConvert.ToString(reader[EPlan.NegativeWords.ToString()]));
                    if (isExactNegativeWords)
                        model.ExactNegativeWords = MyJson.Deserialize<string[]>(MyConvert.ToString(reader[EPlan.ExactNegativeWords.ToString()]));
                    if (isOfflineTime)
                        model.OfflineTime = MyJson.Deserialize<List<MPlan.MOfflineTime>>(MyConvert.ToString(reader[EPlan.OfflineTime.ToString()]));
                    if (isSchedule)
                        model.Schedule = MyJson.Deserialize<List<MPlan.MSchedule>>(MyConvert.ToString(reader[EPlan.Schedule.ToString()]));
                    if (isIsAccountRegions)
                        model.IsAccountRegions = MyConvert.ToShort(reader[EPlan.IsAccountRegions.ToString()]);
                    if (isCreateTime)
                        model.CreateTime = MyConvert.ToDateTime(reader[EPlan.CreateTime.ToString()]);
                    if (isUpdateTime)
                        model.UpdateTime = MyConvert.ToDateTime(reader[EPlan.UpdateTime.ToString()]);
                    if (isRCost)
                        model.RCost = MyConvert.ToDouble(reader[EPlan.RCost.ToString()]);
                    if (isRCpc)
                        model.RCpc = MyConvert.ToDouble(reader[EPlan.RCpc.ToString()]);
                    if (isRClick)
                        model.RClick = MyConvert.ToLong(reader[EPlan.RClick.ToString()]);
                    if (isRImpression)
                        model.RImpression = MyConvert.ToLong(reader[EPlan.RImpression.ToString()]);
                    if (isRCtr)
                        model.RCtr = MyConvert.ToDouble(reader[EPlan.RCtr.ToString()]);
                    if (isTagBackup)
                        model.TagBackup = (MelrorixEnum.OnlineType)MyConvert.ToInt(reader[EPlan.TagBackup.ToString()]);
                    if (isBudgetBackup)
                        model.BudgetBackup = MyConvert.ToDouble(reader[EPlan.BudgetBackup.ToString()]);
                    if (isShowProbBackup)
                        model.ShowProbBackup = MyConvert.ToInt(reader[EPlan.ShowProbBackup.ToString()]);
                    if (isPauseBackup)
                        model.PauseBackup = MyConvert.ToBool(reader[EPlan.PauseBackup.ToString()]);
                    if (isJoinUnionBackup)
                        model.JoinUnionBackup = MyConvert.ToBool(reader[EPlan.JoinUnionBackup.ToString()]);
                    if (isRegionsBackup)
                        model.RegionsBackup = MyJson.Deserialize<int[]>(MyConvert.ToString(reader[EPlan.RegionsBackup.ToString()]));
                    if (isMobilePriceRateBackup)
                        model.MobilePriceRateBackUp = MyConvert.ToDouble(reader[EPlan.MobilePriceRateBackUp.ToString()]);
                    if (isExcludeIpsBackup)
                        model.ExcludeIpsBackup = MyJson.Deserialize<string[]>(MyConvert.ToString(reader[EPlan.ExcludeIpsBackup.ToString()]));
                    if (isNegativeWordsBackup)
                        model.NegativeWordsBackup = MyJson.Deserialize<string[]>(MyConvert.ToString(reader[EPlan.NegativeWordsBackup.ToString()]));
                    if (isExactNegativeWordsBackup)
                        model.ExactNegativeWordsBackup = MyJson.Deserialize<string[]>(MyConvert.ToString(reader[EPlan.ExactNegativeWordsBackup.ToString()]));
                    if (isCpcPlanNameBackup)
                        model.CpcPlanNameBackup = MyConvert.ToString(reader[EPlan.CpcPlanNameBackup.ToString()]);
                    if (isOfflineTimeBackup)
                        model.OfflineTimeBackup = MyJson.Deserialize<List<MPlan.MOfflineTime>>(MyConvert.ToString(reader[EPlan.OfflineTimeBackup.ToString()]));
                    if (isScheduleBackup)
                        model.ScheduleBackup = MyJson.Deserialize<List<MPlan.MSchedule>>(MyConvert.ToString(reader[EPlan.ScheduleBackup.ToString()]));

                    // As in GetList, a row is added only after every flagged field has been
                    // converted.
                    list.Add(model);

                    #endregion model
                }

            MyLog.DalSqlite.Print.Debug("End GetBindingList");

            // Returned even when empty; the method never returns null.
            return list;
        }

        /// <summary>
        /// 插入对象列表
        /// </summary>
        public void Insert(DBKey key, List<MPlan> list, AsyncCallback InsertAsyncCallbackEvent)
        {
            // A null or empty list returns at once, before any log line, transaction or callback,
            // so the caller receives no progress report at all.
            if (list == null || list.Count < 1)
            {
                return;
            }

            // Marks the start of the batch. The later Commit, End and Rollback lines show how the
            // batch ended.
            MyLog.DalSqlite.Print.Debug("Begin Inser Plan");

            // One result object carries the whole batch. It starts in StateType.开始 with Totality
            // set to the row count, and CurrentNumber is counted up per row below.
            InsertAsyncCallbackEventResult InsertAsyncCallbackEventResult = new InsertAsyncCallbackEventResult();
            InsertAsyncCallbackEventResult.State = MyAsyncCallbackModel.StateType.开始;
            InsertAsyncCallbackEventResult.Totality = list.Count;

            // The same connection object carries the transaction and the insert command, so every
            // row joins that transaction and becomes permanent only at Commit.
            SQLiteConnection conn = ManagerConnection.GetSQLiteConnection(key);

            // Disposing a DbTransaction that was neither committed nor rolled back rolls it back.
            // The using therefore also covers a throw that escapes the catch below.
            using (System.Data.Common.DbTransaction trans = conn.BeginTransaction())
            {
                try
                {
                    #region sqlstring

                    // Pre-sized because the column list and the matching placeholder list together
                    // make a long statement.
                    StringBuilder sqlStringBuilder = new StringBuilder(2048);

                    // Each parameter name equals its column name, so one string serves as the
                    // column, as the @ placeholder and as the key into command.Parameters.
                    // Example: EPlan.Budget gives "Budget", the column Budget and the placeholder
                    // @Budget.
                    string paramPlanuuid = EPlan.Planuuid.ToString();
                    string paramAccountuuid = EPlan.Accountuuid.ToString();
                    string paramAccountId = EPlan.AccountID.ToString();
                    string paramCpcPlanId = EPlan.CpcPlanId.ToString();
                    string paramIsNew = EPlan.IsNew.ToString();
                    string paramLocalState = EPlan.LocalState.ToString();
                    string paramTag = EPlan.Tag.ToString();
                    string paramRepeatTag = EPlan.RepeatTag.ToString();
                    string paramBudgetTag = EPlan.BudgetTag.ToString();
                    string paramExcludeIpsTag = EPlan.ExcludeIpsTag.ToString();
                    string paramRegionsTag = EPlan.RegionsTag.ToString();
                    string paramMobilePriceRateTag = EPlan.MobilePriceRateTag.ToString();
                    string paramNegativeWordsTag = EPlan.NegativeWordsTag.ToString();
                    string paramExactNegativeWordsTag = EPlan.ExactNegativeWordsTag.ToString();
                    string paramShowProbTag = EPlan.ShowProbTag.ToString();
                    string paramPauseTag = EPlan.PauseTag.ToString();
                    string paramJoinUnionTag = EPlan.JoinUnionTag.ToString();
                    string paramCpcPlanNameTag = EPlan.CpcPlanNameTag.ToString();
                    string paramOfflineTimeTag = EPlan.OfflineTimeTag.ToString();
                    string paramScheduleTag = EPlan.ScheduleTag.ToString();
                    string paramCpcPlanName = EPlan.CpcPlanName.ToString();
                    string paramBudget = EPlan.Budget.ToString();
                    string paramShowProb = EPlan.ShowProb.ToString();
                    string paramPause = EPlan.Pause.ToString();
                    string paramJoinUnion = EPlan.JoinUnion.ToString();
                    string paramUntionPrice = EPlan.UntionPrice.ToString();
                    string paramStatus = EPlan.Status.ToString();
                    string paramRegions = EPlan.Regions.ToString();
                    string paramMobilePriceRate = EPlan.MobilePriceRate.ToString();
                    string paramExcludeIps = EPlan.ExcludeIps.ToString();
                    string paramNegativeWords = EPlan.NegativeWords.ToString();
                    string paramExactNegativeWords = EPlan.ExactNegativeWords.ToString();
                    string paramOfflineTime = EPlan.OfflineTime.ToString();
                    string paramSchedule = EPlan.Schedule.ToString();
                    string paramIsAccountRegions = EPlan.IsAccountRegions.ToString();
                    string paramCreateTime = EPlan.CreateTime.ToString();
                    string paramUpdateTime = EPlan.UpdateTime.ToString();
                    string paramRCost = EPlan.RCost.ToString();
                    string paramRCpc = EPlan.RCpc.ToString();
                    string paramRClick = EPlan.RClick.ToString();
                    string paramRImpression = EPlan.RImpression.ToString();
                    string paramRCtr = EPlan.RCtr.ToString();
                    string paramTagBackup = EPlan.TagBackup.ToString();
                    string paramBudgetBackup = EPlan.BudgetBackup.ToString();
                    string paramShowProbBackup = EPlan.ShowProbBackup.ToString();
                    string paramPauseBackup = EPlan.PauseBackup.ToString();
                    string paramJoinUnionBackup = EPlan.JoinUnionBackup.ToString();
                    string paramRegionsBackup = EPlan.RegionsBackup.ToString();
                    string paramMobilePriceRateBackup = EPlan.MobilePriceRateBackUp.ToString();
                    string paramExcludeIpsBackup = EPlan.ExcludeIpsBackup.ToString();
                    string paramNegativeWordsBackup = EPlan.NegativeWordsBackup.ToString();
                    string paramExactNegativeWordsBackup = EPlan.ExactNegativeWordsBackup.ToString();
                    string paramCpcPlanNameBackup = EPlan.CpcPlanNameBackup.ToString();
                    string paramOfflineTimeBackup = EPlan.OfflineTimeBackup.ToString();
                    string paramScheduleBackup = EPlan.ScheduleBackup.ToString();

                    // Columns are written in the same order as the VALUES placeholders below, with
                    // MobilePriceRateTag last in both. A new column must be added to both lists,
                    // to the parameter block and to the per-row value block.
                    sqlStringBuilder.Append("INSERT INTO [Plan] (");
                    sqlStringBuilder.Append(paramPlanuuid + ",");
                    sqlStringBuilder.Append(paramAccountuuid + ",");
                    sqlStringBuilder.Append(paramAccountId + ",");
                    sqlStringBuilder.Append(paramCpcPlanId + ",");
                    sqlStringBuilder.Append(paramIsNew + ",");
                    sqlStringBuilder.Append(paramLocalState + ",");
                    sqlStringBuilder.Append(paramTag + ",");
                    sqlStringBuilder.Append(paramRepeatTag + ",");
                    sqlStringBuilder.Append(paramBudgetTag + ",");
                    sqlStringBuilder.Append(paramExcludeIpsTag + ",");
                    sqlStringBuilder.Append(paramRegionsTag + ",");
                    sqlStringBuilder.Append(paramNegativeWordsTag + ",");
                    sqlStringBuilder.Append(paramExactNegativeWordsTag + ",");
                    sqlStringBuilder.Append(paramShowProbTag + ",");
                    sqlStringBuilder.Append(paramPauseTag + ",");
                    sqlStringBuilder.Append(paramJoinUnionTag + ",");
                    sqlStringBuilder.Append(paramCpcPlanNameTag + ",");
                    sqlStringBuilder.Append(paramOfflineTimeTag + ",");
                    sqlStringBuilder.Append(paramScheduleTag + ",");
                    sqlStringBuilder.Append(paramCpcPlanName + ",");
                    sqlStringBuilder.Append(paramBudget + ",");
                    sqlStringBuilder.Append(paramShowProb + ",");
                    sqlStringBuilder.Append(paramPause + ",");
                    sqlStringBuilder.Append(paramJoinUnion + ",");
                    sqlStringBuilder.Append(paramUntionPrice + ",");
                    sqlStringBuilder.Append(paramStatus + ",");
                    sqlStringBuilder.Append(paramRegions + ",");
                    sqlStringBuilder.Append(paramMobilePriceRate + ",");
                    sqlStringBuilder.Append(paramExcludeIps + ",");
                    sqlStringBuilder.Append(paramNegativeWords + ",");
                    sqlStringBuilder.Append(paramExactNegativeWords + ",");
                    sqlStringBuilder.Append(paramOfflineTime + ",");
                    sqlStringBuilder.Append(paramSchedule + ",");
                    sqlStringBuilder.Append(paramIsAccountRegions + ",");
                    sqlStringBuilder.Append(paramCreateTime + ",");
                    sqlStringBuilder.Append(paramUpdateTime + ",");
                    sqlStringBuilder.Append(paramRCost + ",");
                    sqlStringBuilder.Append(paramRCpc + ",");
                    sqlStringBuilder.Append(paramRClick + ",");
                    sqlStringBuilder.Append(paramRImpression + ",");
                    sqlStringBuilder.Append(paramRCtr + ",");
                    sqlStringBuilder.Append(paramTagBackup + ",");
                    sqlStringBuilder.Append(paramBudgetBackup + ",");
                    sqlStringBuilder.Append(paramShowProbBackup + ",");
                    sqlStringBuilder.Append(paramPauseBackup + ",");
                    sqlStringBuilder.Append(paramJoinUnionBackup + ",");
                    sqlStringBuilder.Append(paramRegionsBackup + ",");
                    sqlStringBuilder.Append(paramMobilePriceRateBackup + ",");
                    sqlStringBuilder.Append(paramExcludeIpsBackup + ",");
                    sqlStringBuilder.Append(paramNegativeWordsBackup + ",");
                    sqlStringBuilder.Append(paramExactNegativeWordsBackup + ",");
                    sqlStringBuilder.Append(paramCpcPlanNameBackup + ",");
                    sqlStringBuilder.Append(paramOfflineTimeBackup + ",");
                    sqlStringBuilder.Append(paramScheduleBackup + ",");
                    sqlStringBuilder.Append(paramMobilePriceRateTag);
                    // Closes the column list. The placeholders that follow must match it one for
                    // one.
                    sqlStringBuilder.Append(") VALUES (");
                    // Each placeholder is "@" plus the column name, so SQLite binds the value of
                    // the same-named parameter registered below.
                    sqlStringBuilder.Append("@" + paramPlanuuid + ",");
                    sqlStringBuilder.Append("@" + paramAccountuuid + ",");
                    sqlStringBuilder.Append("@" + paramAccountId + ",");
                    sqlStringBuilder.Append("@" + paramCpcPlanId + ",");
                    sqlStringBuilder.Append("@" + paramIsNew + ",");
                    sqlStringBuilder.Append("@" + paramLocalState + ",");
                    sqlStringBuilder.Append("@" + paramTag + ",");
                    sqlStringBuilder.Append("@" + paramRepeatTag + ",");
                    sqlStringBuilder.Append("@" + paramBudgetTag + ",");
                    sqlStringBuilder.Append("@" + paramExcludeIpsTag + ",");
                    sqlStringBuilder.Append("@" + paramRegionsTag + ",");
                    sqlStringBuilder.Append("@" + paramNegativeWordsTag + ",");
                    sqlStringBuilder.Append("@" + paramExactNegativeWordsTag + ",");
                    sqlStringBuilder.Append("@" + paramShowProbTag + ",");
                    sqlStringBuilder.Append("@" + paramPauseTag + ",");
                    sqlStringBuilder.Append("@" + paramJoinUnionTag + ",");
                    sqlStringBuilder.Append("@" + paramCpcPlanNameTag + ",");
                    sqlStringBuilder.Append("@" + paramOfflineTimeTag + ",");
                    sqlStringBuilder.Append("@" + paramScheduleTag + ",");
                    sqlStringBuilder.Append("@" + paramCpcPlanName + ",");
                    sqlStringBuilder.Append("@" + paramBudget + ",");
                    sqlStringBuilder.Append("@" + paramShowProb + ",");
                    sqlStringBuilder.Append("@" + paramPause + ",");
                    sqlStringBuilder.Append("@" + paramJoinUnion + ",");
                    sqlStringBuilder.Append("@" + paramUntionPrice + ",");
                    sqlStringBuilder.Append("@" + paramStatus + ",");
                    sqlStringBuilder.Append("@" + paramRegions + ",");
                    sqlStringBuilder.Append("@" + paramMobilePriceRate + ",");
                    sqlStringBuilder.Append("@" + paramExcludeIps + ",");
                    sqlStringBuilder.Append("@" + paramNegativeWords + ",");
                    sqlStringBuilder.Append("@" + paramExactNegativeWords + ",");
                    sqlStringBuilder.Append("@" + paramOfflineTime + ",");
                    sqlStringBuilder.Append("@" + paramSchedule + ",");
                    sqlStringBuilder.Append("@" + paramIsAccountRegions + ",");
                    sqlStringBuilder.Append("@" + paramCreateTime + ",");
                    sqlStringBuilder.Append("@" + paramUpdateTime + ",");
                    sqlStringBuilder.Append("@" + paramRCost + ",");
                    sqlStringBuilder.Append("@" + paramRCpc + ",");
                    sqlStringBuilder.Append("@" + paramRClick + ",");
                    sqlStringBuilder.Append("@" + paramRImpression + ",");
                    sqlStringBuilder.Append("@" + paramRCtr + ",");
                    sqlStringBuilder.Append("@" + paramTagBackup + ",");
                    sqlStringBuilder.Append("@" + paramBudgetBackup + ",");
                    sqlStringBuilder.Append("@" + paramShowProbBackup + ",");
                    sqlStringBuilder.Append("@" + paramPauseBackup + ",");
                    sqlStringBuilder.Append("@" + paramJoinUnionBackup + ",");
                    sqlStringBuilder.Append("@" + paramRegionsBackup + ",");
                    sqlStringBuilder.Append("@" + paramMobilePriceRateBackup + ",");
                    sqlStringBuilder.Append("@" + paramExcludeIpsBackup + ",");
                    sqlStringBuilder.Append("@" + paramNegativeWordsBackup + ",");
                    sqlStringBuilder.Append("@" + paramExactNegativeWordsBackup + ",");
                    sqlStringBuilder.Append("@" + paramCpcPlanNameBackup + ",");
                    sqlStringBuilder.Append("@" + paramOfflineTimeBackup + ",");
                    sqlStringBuilder.Append("@" + paramScheduleBackup + ",");
                    sqlStringBuilder.Append("@" + paramMobilePriceRateTag);
                    sqlStringBuilder.Append(")");

                    #endregion sqlstring

                    // A single command is built once and reused for every row. Only the parameter
                    // values change between executions.
                    using (SQLiteCommand command = new SQLiteCommand())
                    {
                        command.Connection = conn;
                        command.CommandText = sqlStringBuilder.ToString();

                        #region parameters

                        // Parameters are registered by name with no value. Their values are filled
                        // per row below by looking them up with the same name strings.
                        command.Parameters.Add(new SQLiteParameter(paramPlanuuid));
                        command.Parameters.Add(new SQLiteParameter(paramAccountuuid));
                        command.Parameters.Add(new SQLiteParameter(paramAccountId));
                        command.Parameters.Add(new SQLiteParameter(paramCpcPlanId));
                        command.Parameters.Add(new SQLiteParameter(paramIsNew));
                        command.Parameters.Add(new SQLiteParameter(paramLocalState));
                        command.Parameters.Add(new SQLiteParameter(paramTag));
                        command.Parameters.Add(new SQLiteParameter(paramRepeatTag));
                        command.Parameters.Add(new SQLiteParameter(paramBudgetTag));
                        command.Parameters.Add(new SQLiteParameter(paramExcludeIpsTag));
                        command.Parameters.Add(new SQLiteParameter(paramRegionsTag));
                        // MobilePriceRateTag sits earlier here than in the VALUES list. This has
                        // no effect because parameters are bound to placeholders by name, not by
                        // position.
                        command.Parameters.Add(new SQLiteParameter(paramMobilePriceRateTag));
                        command.Parameters.Add(new SQLiteParameter(paramNegativeWordsTag));
                        command.Parameters.Add(new SQLiteParameter(paramExactNegativeWordsTag));
                        command.Parameters.Add(new SQLiteParameter(paramShowProbTag));
                        command.Parameters.Add(new SQLiteParameter(paramPauseTag));
                        command.Parameters.Add(new SQLiteParameter(paramJoinUnionTag));
                        command.Parameters.Add(new SQLiteParameter(paramCpcPlanNameTag));
                        command.Parameters.Add(new SQLiteParameter(paramOfflineTimeTag));
                        command.Parameters.Add(new SQLiteParameter(paramScheduleTag));
                        command.Parameters.Add(new SQLiteParameter(paramCpcPlanName));
                        command.Parameters.Add(new SQLiteParameter(paramBudget));
                        command.Parameters.Add(new SQLiteParameter(paramShowProb));
                        command.Parameters.Add(new SQLiteParameter(paramPause));
                        command.Parameters.Add(new SQLiteParameter(paramJoinUnion));
                        command.Parameters.Add(new SQLiteParameter(paramUntionPrice));
                        command.Parameters.Add(new SQLiteParameter(paramStatus));
                        command.Parameters.Add(new SQLiteParameter(paramRegions));
                        command.Parameters.Add(new SQLiteParameter(paramMobilePriceRate));
                        command.Parameters.Add(new SQLiteParameter(paramExcludeIps));
                        command.Parameters.Add(new SQLiteParameter(paramNegativeWords));
                        command.Parameters.Add(new SQLiteParameter(paramExactNegativeWords));
                        command.Parameters.Add(new SQLiteParameter(paramOfflineTime));
                        command.Parameters.Add(new SQLiteParameter(paramSchedule));
                        command.Parameters.Add(new SQLiteParameter(paramIsAccountRegions));
                        command.Parameters.Add(new SQLiteParameter(paramCreateTime));
                        command.Parameters.Add(new SQLiteParameter(paramUpdateTime));
                        command.Parameters.Add(new SQLiteParameter(paramRCost));
                        command.Parameters.Add(new SQLiteParameter(paramRCpc));
                        command.Parameters.Add(new SQLiteParameter(paramRClick));
                        command.Parameters.Add(new SQLiteParameter(paramRImpression));
                        command.Parameters.Add(new SQLiteParameter(paramRCtr));
                        command.Parameters.Add(new SQLiteParameter(paramTagBackup));
                        command.Parameters.Add(new SQLiteParameter(paramBudgetBackup));
                        command.Parameters.Add(new SQLiteParameter(paramShowProbBackup));
                        command.Parameters.Add(new SQLiteParameter(paramPauseBackup));
                        command.Parameters.Add(new SQLiteParameter(paramJoinUnionBackup));
                        command.Parameters.Add(new SQLiteParameter(paramRegionsBackup));
                        command.Parameters.Add(new SQLiteParameter(paramMobilePriceRateBackup));
                        command.Parameters.Add(new SQLiteParameter(paramExcludeIpsBackup));
                        command.Parameters.Add(new SQLiteParameter(paramNegativeWordsBackup));
                        command.Parameters.Add(new SQLiteParameter(paramExactNegativeWordsBackup));
                        command.Parameters.Add(new SQLiteParameter(paramCpcPlanNameBackup));
                        command.Parameters.Add(new SQLiteParameter(paramOfflineTimeBackup));
                        command.Parameters.Add(new SQLiteParameter(paramScheduleBackup));

                        #endregion parameters

                        // Prepare compiles the INSERT once before the loop. Each row then only
                        // rebinds values and executes.
                        command.Prepare();

                        // Rows are inserted one at a time in list order. The first failing row
                        // sends control to the catch, which rolls back every row inserted so far
                        // in this batch.
                        foreach (MPlan model in list)
                        {
                            #region value

                            // A null or empty Planuuid gets a new id from UUIDGenerator for this
                            // key. The generated id is written only to the parameter, so
                            // model.Planuuid itself stays empty after the insert.
                            command.Parameters[paramPlanuuid].Value = string.IsNullOrEmpty(model.Planuuid) ? UUIDGenerator.NewUUID(key, MelrorixEnum.UUIDGeneratorType.Campaign) : model.Planuuid;
                            command.Parameters[paramAccountuuid].Value = model.Accountuuid;
                            command.Parameters[paramAccountId].Value = model.AccountID;
                            command.Parameters[paramCpcPlanId].Value = model.CpcPlanId;
                            // IsNew is not copied from model.IsNew; it is derived from Tag. It is
                            // 1 when Tag is OnlineType.待添加 or OnlineType.待添加且数据进行过修改, and 0
                            // otherwise. For example, a model with IsNew 1 and any other Tag is
                            // stored with IsNew 0.
                            command.Parameters[paramIsNew].Value = (model.Tag == MelrorixEnum.OnlineType.待添加 || model.Tag == MelrorixEnum.OnlineType.待添加且数据进行过修改) ? 1 : 0;
                            // Enums are written as their int values, which the read methods cast
                            // back to the enum types.
                            command.Parameters[paramLocalState].Value = (int)model.LocalState;
                            command.Parameters[paramTag].Value = (int)model.Tag;
                            command.Parameters[paramRepeatTag].Value = model.RepeatTag;
                            command.Parameters[paramBudgetTag].Value = (int)model.BudgetTag;
                            command.Parameters[paramExcludeIpsTag].Value = (int)model.ExcludeIpsTag;
                            command.Parameters[paramRegionsTag].Value = (int)model.RegionsTag;
                            command.Parameters[paramMobilePriceRateTag].Value = (int)model.MobilePriceRateTag;
                            command.Parameters[paramNegativeWordsTag].Value = (int)model.NegativeWordsTag;
                            command.Parameters[paramExactNegativeWordsTag].Value = (int)model.ExactNegativeWordsTag;
                            command.Parameters[paramShowProbTag].Value = (int)model.ShowProbTag;
                            command.Parameters[paramPauseTag].Value = (int)model.PauseTag;
                            command.Parameters[paramJoinUnionTag].Value = (int)model.JoinUnionTag;
                            command.Parameters[paramCpcPlanNameTag].Value = (int)model.CpcPlanNameTag;
                            command.Parameters[paramOfflineTimeTag].Value = (int)model.OfflineTimeTag;
                            command.Parameters[paramScheduleTag].Value = (int)model.ScheduleTag;
                            // Plain scalar properties are bound as they are. Their SQLite storage
                            // type follows the .NET type of the value.
                            command.Parameters[paramCpcPlanName].Value = model.CpcPlanName;
                            command.Parameters[paramBudget].Value = model.Budget;
                            command.Parameters[paramShowProb].Value = model.ShowProb;
                            command.Parameters[paramPause].Value = model.Pause;
                            command.Parameters[paramJoinUnion].Value = model.JoinUnion;
                            command.Parameters[paramUntionPrice].Value = model.UntionPrice;
                            command.Parameters[paramStatus].Value = (int)model.Status;
                            // Array and list properties are stored as JSON text produced by
                            // MyJson.SerializeObject. Empty or null arrays are written as
                            // SerializeObject gives them; the [""] substitution in Update does not
                            // apply here.
                            command.Parameters[paramRegions].Value = MyJson.SerializeObject(model.Regions);
                            command.Parameters[paramMobilePriceRate].Value = model.MobilePriceRate;
                            command.Parameters[paramExcludeIps].Value = MyJson.SerializeObject(model.ExcludeIps);
                            // The word lists go through the same JSON path as Regions. GetList and
                            // GetBindingList read them back into string arrays.
                            command.Parameters[paramNegativeWords].Value = MyJson.SerializeObject(model.NegativeWords);
                            command.Parameters[paramExactNegativeWords].Value = MyJson.SerializeObject(model.ExactNegativeWords);
                            command.Parameters[paramOfflineTime].Value = MyJson.SerializeObject(model.OfflineTime);
                            command.Parameters[paramSchedule].Value = MyJson.SerializeObject(model.Schedule);
                            command.Parameters[paramIsAccountRegions].Value = model.IsAccountRegions;
                            // Timestamps are bound as DateTime values and read back through
                            // MyConvert.ToDateTime.
                            command.Parameters[paramCreateTime].Value = model.CreateTime;
                            command.Parameters[paramUpdateTime].Value = model.UpdateTime;
                            command.Parameters[paramRCost].Value = model.RCost;
                            command.Parameters[paramRCpc].Value = model.RCpc;
                            command.Parameters[paramRClick].Value = model.RClick;
                            command.Parameters[paramRImpression].Value = model.RImpression;
                            command.Parameters[paramRCtr].Value = model.RCtr;
                            command.Parameters[paramTagBackup].Value = (int)model.TagBackup;
                            command.Parameters[paramBudgetBackup].Value = model.BudgetBackup;
                            command.Parameters[paramShowProbBackup].Value = model.ShowProbBackup;
                            command.Parameters[paramPauseBackup].Value = model.PauseBackup;
                            command.Parameters[paramJoinUnionBackup].Value = model.JoinUnionBackup;
                            command.Parameters[paramRegionsBackup].Value = MyJson.SerializeObject(model.RegionsBackup);
                            command.Parameters[paramMobilePriceRateBackup].Value = model.MobilePriceRateBackUp;
                            command.Parameters[paramExcludeIpsBackup].Value = MyJson.SerializeObject(model.ExcludeIpsBackup);
                            command.Parameters[paramNegativeWordsBackup].Value = MyJson.SerializeObject(model.NegativeWordsBackup);
                            command.Parameters[paramExactNegativeWordsBackup].Value = MyJson.SerializeObject(model.ExactNegativeWordsBackup);
                            command.Parameters[paramCpcPlanNameBackup].Value = model.CpcPlanNameBackup;
                            command.Parameters[paramOfflineTimeBackup].Value = MyJson.SerializeObject(model.OfflineTimeBackup);
                            command.Parameters[paramScheduleBackup].Value = MyJson.SerializeObject(model.ScheduleBackup);

                            #endregion value

                            // Runs one INSERT per model inside the open transaction. A constraint
                            // failure, such as a key clash, surfaces here as an exception.
                            command.ExecuteNonQuery();

                            // Rows are counted only when a callback exists. Without one,
                            // CurrentNumber stays 0 until it is set to Totality after the commit.
                            if (InsertAsyncCallbackEvent != null)
                            {
                                // The pre-increment counts the row just inserted, so intermediate
                                // reports fire after rows 5000, 10000 and so on. With 12000 rows,
                                // the caller sees reports at 5000 and 10000 and then the final
                                // success report.
                                if (++InsertAsyncCallbackEventResult.CurrentNumber % 5000 == 0)
                                {
                                    InsertAsyncCallbackEvent(new RENNOTIA.Model.Common.MyAsyncResult(InsertAsyncCallbackEventResult));
                                }
                            }
                        }
                    }

                    // Reached only when every row executed without an exception.
                    MyLog.DalSqlite.Print.Debug("Commit Insert Plan");

                    // Nothing from this batch is stored until this point. A failure before it
                    // leaves the table as it was.
                    trans.Commit();

                    MyLog.DalSqlite.Print.Debug("End Insert Plan");

                    // 写状态

                    InsertAsyncCallbackEventResult.State = MyAsyncCallbackModel.StateType.成功;
                    // CurrentNumber is set to Totality, so the final report shows a full count
                    // even when the row count is not a multiple of 5000.
                    InsertAsyncCallbackEventResult.CurrentNumber = InsertAsyncCallbackEventResult.Totality;

                    if (InsertAsyncCallbackEvent != null)
                    {
                        // The last report carries StateType.成功 and is issued only after the
                        // commit.
                        InsertAsyncCallbackEvent(new RENNOTIA.Model.Common.MyAsyncResult(InsertAsyncCallbackEventResult));
                    }
                }
                catch (Exception err)
                {
                    // The exception is logged before rolling back, so the log keeps the error even
                    // if Rollback itself throws.
                    MyLog.DalSqlite.Print.Debug("Rollback Insert Plan", err);
                    trans.Rollback();
                    InsertAsyncCallbackEventResult.State = MyAsyncCallbackModel.StateType.失败;
                    if (InsertAsyncCallbackEvent != null)
                    {
                        InsertAsyncCallbackEvent(new RENNOTIA.Model.Common.MyAsyncResult(InsertAsyncCallbackEventResult));
                    }

                    // The exception leaves the method only when its message contains "database or
                    // disk is full". Any other failure ends here after the rollback and the 失败
                    // report, so the caller learns of it only through the callback.
                    if (err.Message.Contains("database or disk is full"))
                    {
                        throw err;
                    }
                }
                finally
                {
                    // Assigning null clears only this method's parameter variable. The caller's
                    // list and its models are unchanged.
                    list = null;
                }
            }
        }

        /// <summary>
        /// 更新对象列表
        /// </summary>
        public void Update(DBKey key, List<MPlan> list, AsyncCallback UpdateAsyncCallbackEvnet)
        {
            // A null or empty list returns before any lock, transaction or callback.
            if (list == null || list.Count < 1)
            {
                return;
            }

            MyLog.DalSqlite.Print.Debug("Begin Update Plan");

            // The progress result starts in StateType.开始 with Totality set to the row count, and
            // its Tag is set to EnumUpdateQualityProgressType.推广计划 for the callback receiver.
            UpdateAsyncCallbackEvnetResult UpdateAsyncCallbackEvnetResult = new UpdateAsyncCallbackEvnetResult();
            UpdateAsyncCallbackEvnetResult.State = MyAsyncCallbackModel.StateType.开始;
            UpdateAsyncCallbackEvnetResult.Totality = list.Count;
            UpdateAsyncCallbackEvnetResult.Tag = EnumUpdateQualityProgressType.推广计划;

            // Gets the shared connection for this key. It serves as both the lock object and the
            // transaction owner below.
            SQLiteConnection conn = ManagerConnection.GetSQLiteConnection(key);

            // The lock serializes this method with any other code that locks the same connection
            // object in this process. In this class, that is Delete. Insert and the DataValidation
            // overloads do not take the lock.
            lock (conn)
            {
            // The transaction is not in a using. It is closed by the Commit or Rollback in the
            // branches below.
            System.Data.Common.DbTransaction trans = conn.BeginTransaction();

            try
            {
                // Every model gets its own UPDATE, built from its own IsEnabled_ flags, so
                // different rows in one call can change different sets of columns.
                foreach (MPlan model in list)
                {
                    #region sqlString

                    // A new builder and parameter list are created per row, so no column or value
                    // from the previous row carries over.
                    StringBuilder sqlString = new StringBuilder(2048);
                    List<SQLiteParameter> values = new List<SQLiteParameter>();

                    sqlString.Append("UPDATE [Plan] SET ");
                    // The Planuuid parameter is always added because the WHERE clause uses it.
                    // Planuuid is never part of the SET list, so Update cannot change a row's key.
                    values.Add(new SQLiteParameter { ParameterName = EPlan.Planuuid.ToString(), Value = model.Planuuid });
                    {
                        // Each enabled flag appends "Column=@Column," and a matching parameter.
                        // Example: a model with only IsEnabled_Budget and IsEnabled_Pause yields
                        // "UPDATE [Plan] SET Budget=@Budget,Pause=@Pause WHERE
                        // Planuuid=@Planuuid".
                        if (model.IsEnabled_Accountuuid)
                        {
                            sqlString.Append(EPlan.Accountuuid + "=@" + EPlan.Accountuuid + ",");
                            values.Add(new SQLiteParameter { ParameterName = EPlan.Accountuuid.ToString(), Value = model.Accountuuid });
                        }
                        if (model.IsEnabled_AccountID)
                        {
                            sqlString.Append(EPlan.AccountID + "=@" + EPlan.AccountID + ",");
                            values.Add(new SQLiteParameter { ParameterName = EPlan.AccountID.ToString(), Value = model.AccountID });
                        }
                        #region other
                        if (model.IsEnabled_CpcPlanId)
                        {
                            sqlString.Append(EPlan.CpcPlanId + "=@" + EPlan.CpcPlanId + ",");
                            values.Add(new SQLiteParameter { ParameterName = EPlan.CpcPlanId.ToString(), Value = model.CpcPlanId });
                        }
                        if (model.IsEnabled_IsNew)
                        {
                            sqlString.Append(EPlan.IsNew + "=@" + EPlan.IsNew + ",");
                            values.Add(new SQLiteParameter { ParameterName = EPlan.IsNew.ToString(), Value = model.IsNew });
                        }
                        if (model.IsEnabled_LocalState)
                        {
                            sqlString.Append(EPlan.LocalState + "=@" + EPlan.LocalState + ",");
                            // Enum values are bound as int, the same form Insert uses and the read
                            // methods expect.
                            values.Add(new SQLiteParameter { ParameterName = EPlan.LocalState.ToString(), Value = (int)model.LocalState });
                        }
                        if (model.IsEnabled_Tag)
                        {
                            sqlString.Append(EPlan.Tag + "=@" + EPlan.Tag + ",");
                            values.Add(new SQLiteParameter { ParameterName = EPlan.Tag.ToString(), Value = (int)model.Tag });
                        }
                        if (model.IsEnabled_RepeatTag)
                        {
                            sqlString.Append(EPlan.RepeatTag + "=@" + EPlan.RepeatTag + ",");
                            values.Add(new SQLiteParameter { ParameterName = EPlan.RepeatTag.ToString(), Value = model.RepeatTag });
                        }
                        if (model.IsEnabled_BudgetTag)
                        {
                            sqlString.Append(EPlan.BudgetTag + "=@" + EPlan.BudgetTag + ",");
                            values.Add(new SQLiteParameter { ParameterName = EPlan.BudgetTag.ToString(), Value = (int)model.BudgetTag });
                        }
                        if (model.IsEnabled_ExcludeIpsTag)
                        {
                            sqlString.Append(EPlan.ExcludeIpsTag + "=@" + EPlan.ExcludeIpsTag + ",");
                            values.Add(new SQLiteParameter { ParameterName = EPlan.ExcludeIpsTag.ToString(), Value = (int)model.ExcludeIpsTag });
                        }
                        if (model.IsEnabled_RegionsTag)
                        {
                            sqlString.Append(EPlan.RegionsTag + "=@" + EPlan.RegionsTag + ",");
                            values.Add(new SQLiteParameter { ParameterName = EPlan.RegionsTag.ToString(), Value = (int)model.RegionsTag });
                        }
                        if (model.IsEnabled_MobilePriceRateTag)
                        {
                            sqlString.Append(EPlan.MobilePriceRateTag + "=@" + EPlan.MobilePriceRateTag + ",");
                            values.Add(new SQLiteParameter { ParameterName = EPlan.MobilePriceRateTag.ToString(), Value = (int)model.MobilePriceRateTag });
                        }
                        if (model.IsEnabled_NegativeWordsTag)
                        {
                            sqlString.Append(EPlan.NegativeWordsTag + "=@" + EPlan.NegativeWordsTag + ",");
                            values.Add(new SQLiteParameter { ParameterName = EPlan.NegativeWordsTag.ToString(), Value = (int)model.NegativeWordsTag });
                        }
                        if (model.IsEnabled_ExactNegativeWordsTag)
                        {
                            sqlString.Append(EPlan.ExactNegativeWordsTag + "=@" + EPlan.ExactNegativeWordsTag + ",");
                            values.Add(new SQLiteParameter { ParameterName = EPlan.ExactNegativeWordsTag.ToString(), Value = (int)model.ExactNegativeWordsTag });
                        }
                        if (model.IsEnabled_ShowProbTag)
                        {
                            sqlString.Append(EPlan.ShowProbTag + "=@" + EPlan.ShowProbTag + ",");
                            values.Add(new SQLiteParameter { ParameterName = EPlan.ShowProbTag.ToString(), Value = (int)model.ShowProbTag });
                        }
                        if (model.IsEnabled_PauseTag)
                        {
                            sqlString.Append(EPlan.PauseTag + "=@" + EPlan.PauseTag + ",");
                            values.Add(new SQLiteParameter { ParameterName = EPlan.PauseTag.ToString(), Value = (int)model.PauseTag });
                        }
                        if (model.IsEnabled_JoinUnionTag)
                        {
                            sqlString.Append(EPlan.JoinUnionTag + "=@" + EPlan.JoinUnionTag + ",");
                            values.Add(new SQLiteParameter { ParameterName = EPlan.JoinUnionTag.ToString(), Value = (int)model.JoinUnionTag });
                        }
                        if (model.IsEnabled_CpcPlanNameTag)
                        {
                            sqlString.Append(EPlan.CpcPlanNameTag + "=@" + EPlan.CpcPlanNameTag + ",");
                            values.Add(new SQLiteParameter { ParameterName = EPlan.CpcPlanNameTag.ToString(), Value = (int)model.CpcPlanNameTag });
                        }
                        if (model.IsEnabled_OfflineTimeTag)
                        {
                            sqlString.Append(EPlan.OfflineTimeTag + "=@" + EPlan.OfflineTimeTag + ",");
                            values.Add(new SQLiteParameter { ParameterName = EPlan.OfflineTimeTag.ToString(), Value = (int)model.OfflineTimeTag });
                        }
                        if (model.IsEnabled_ScheduleTag)
                        {
                            sqlString.Append(EPlan.ScheduleTag + "=@" + EPlan.ScheduleTag + ",");
                            values.Add(new SQLiteParameter { ParameterName = EPlan.ScheduleTag.ToString(), Value = (int)model.ScheduleTag });
                        }
                        if (model.IsEnabled_CpcPlanName)
                        {
                            sqlString.Append(EPlan.CpcPlanName + "=@" + EPlan.CpcPlanName + ",");
                            values.Add(new SQLiteParameter { ParameterName = EPlan.CpcPlanName.ToString(), Value = model.CpcPlanName });
                        }
                        if (model.IsEnabled_Budget)
                        {
                            sqlString.Append(EPlan.Budget + "=@" + EPlan.Budget + ",");
                            values.Add(new SQLiteParameter { ParameterName = EPlan.Budget.ToString(), Value = model.Budget });
                        }
                        if (model.IsEnabled_ShowProb)
                        {
                            sqlString.Append(EPlan.ShowProb + "=@" + EPlan.ShowProb + ",");
                            values.Add(new SQLiteParameter { ParameterName = EPlan.ShowProb.ToString(), Value = model.ShowProb });
                        }
                        if (model.IsEnabled_Pause)
                        {
                            sqlString.Append(EPlan.Pause + "=@" + EPlan.Pause + ",");
                            values.Add(new SQLiteParameter { ParameterName = EPlan.Pause.ToString(), Value = model.Pause });
                        }
                        if (model.IsEnabled_JoinUnion)
                        {
                            sqlString.Append(EPlan.JoinUnion + "=@" + EPlan.JoinUnion + ",");
                            values.Add(new SQLiteParameter { ParameterName = EPlan.JoinUnion.ToString(), Value = model.JoinUnion });
                        }
                        if (model.IsEnabled_UntionPrice)
                        {
                            sqlString.Append(EPlan.UntionPrice + "=@" + EPlan.UntionPrice + ",");
                            values.Add(new SQLiteParameter { ParameterName = EPlan.UntionPrice.ToString(), Value = model.UntionPrice });
                        }
                        if (model.IsEnabled_Status)
                        {
                            sqlString.Append(EPlan.Status + "=@" + EPlan.Status + ",");
                            values.Add(new SQLiteParameter { ParameterName = EPlan.Status.ToString(), Value = (int)model.Status });
                        }
                        if (model.IsEnabled_Regions)
                        {
                            sqlString.Append(EPlan.Regions + "=@" + EPlan.Regions + ",");
                            // Regions is serialized to JSON text, just as in Insert.
                            values.Add(new SQLiteParameter { ParameterName = EPlan.Regions.ToString(), Value = MyJson.SerializeObject(model.Regions) });
                        }
                        if (model.IsEnabled_MobilePriceRate)
                        {
                            sqlString.Append(EPlan.MobilePriceRate + "=@" + EPlan.MobilePriceRate + ",");
                            values.Add(new SQLiteParameter { ParameterName = EPlan.MobilePriceRate.ToString(), Value = model.MobilePriceRate });
                        }
                        if (model.IsEnabled_ExcludeIps)
                        {
                            sqlString.Append(EPlan.ExcludeIps + "=@" + EPlan.ExcludeIps + ",");
                            values.Add(new SQLiteParameter { ParameterName = EPlan.ExcludeIps.ToString(), Value = MyJson.SerializeObject(model.ExcludeIps) });
                        }
                        if (model.IsEnabled_NegativeWords)
                        {
                            sqlString.Append(EPlan.NegativeWords + "=@" + EPlan.NegativeWords + ",");
                            // A null or empty NegativeWords is stored as the literal JSON [""], a
                            // one-element array holding an empty string. A non-empty array is
                            // serialized normally. GetList then reads [""] back as one empty
                            // string.
                            values.Add(new SQLiteParameter { ParameterName = EPlan.NegativeWords.ToString(), Value = model.NegativeWords == null || model.NegativeWords.Length == 0 ? "[\"\"]" : MyJson.SerializeObject(model.NegativeWords) });
                        }
                        if (model.IsEnabled_ExactNegativeWords)
                        {
                            sqlString.Append(EPlan.ExactNegativeWords + "=@" + EPlan.ExactNegativeWords + ",");
                            // ExactNegativeWords gets the same [""] substitution for null or empty
                            // input as NegativeWords above.
                            values.Add(new SQLiteParameter { ParameterName = EPlan.ExactNegativeWords.ToString(), Value = model.ExactNegativeWords == null || model.ExactNegativeWords.Length == 0 ? "[\"\"]" : MyJson.SerializeObject(model.ExactNegativeWords) });
                        }
                        if (model.IsEnabled_OfflineTime)
                        {
                            sqlString.Append(EPlan.OfflineTime + "=@" + EPlan.OfflineTime + ",");
                            values.Add(new SQLiteParameter { ParameterName = EPlan.OfflineTime.ToString(), Value = MyJson.SerializeObject(model.OfflineTime) });
                        }
                        if (model.IsEnabled_Schedule)
                        {
                            sqlString.Append(EPlan.Schedule + "=@" + EPlan.Schedule + ",");
                            values.Add(new SQLiteParameter { ParameterName = EPlan.Schedule.ToString(), Value = MyJson.SerializeObject(model.Schedule) });
                        }
                        if (model.IsEnabled_IsAccountRegions)
                        {
                            sqlString.Append(EPlan.IsAccountRegions + "=@" + EPlan.IsAccountRegions + ",");
                            values.Add(new SQLiteParameter { ParameterName = EPlan.IsAccountRegions.ToString(), Value = model.IsAccountRegions });
                        }
                        if (model.IsEnabled_CreateTime)
                        {
                            sqlString.Append(EPlan.CreateTime + "=@" + EPlan.CreateTime + ",");
                            values.Add(new SQLiteParameter { ParameterName = EPlan.CreateTime.ToString(), Value = model.CreateTime });
                        }
                        if (model.IsEnabled_UpdateTime)
                        {
                            sqlString.Append(EPlan.UpdateTime + "=@" + EPlan.UpdateTime + ",");
                            values.Add(new SQLiteParameter { ParameterName = EPlan.UpdateTime.ToString(), Value = model.UpdateTime });
                        }
                        if (model.IsEnabled_RCost)
                        {
                            sqlString.Append(EPlan.RCost + "=@" + EPlan.RCost + ",");
                            values.Add(new SQLiteParameter { ParameterName = EPlan.RCost.ToString(), Value = model.RCost });
                        }
                        if (model.IsEnabled_RCpc)
                        {
                            sqlString.Append(EPlan.RCpc + "=@" + EPlan.RCpc + ",");
                            values.Add(new SQLiteParameter { ParameterName = EPlan.RCpc.ToString(), Value = model.RCpc });
                        }
                        if (model.IsEnabled_RClick)
                        {
                            sqlString.Append(EPlan.RClick + "=@" + EPlan.RClick + ",");
                            values.Add(new SQLiteParameter { ParameterName = EPlan.RClick.ToString(), Value = model.RClick });
                        }
                        if (model.IsEnabled_RImpression)
                        {
                            sqlString.Append(EPlan.RImpression + "=@" + EPlan.RImpression + ",");
                            values.Add(new SQLiteParameter { ParameterName = EPlan.RImpression.ToString(), Value = model.RImpression });
                        }
                        if (model.IsEnabled_RCtr)
                        {
                            sqlString.Append(EPlan.RCtr + "=@" + EPlan.RCtr + ",");
                            values.Add(new SQLiteParameter { ParameterName = EPlan.RCtr.ToString(), Value = model.RCtr });
                        }
                        if (model.IsEnabled_TagBackup)
                        {
                            sqlString.Append(EPlan.TagBackup + "=@" + EPlan.TagBackup + ",");
                            values.Add(new SQLiteParameter { ParameterName = EPlan.TagBackup.ToString(), Value = (int)model.TagBackup });
                        }
                        if (model.IsEnabled_BudgetBackup)
                        {
                            sqlString.Append(EPlan.BudgetBackup + "=@" + EPlan.BudgetBackup + ",");
                            values.Add(new SQLiteParameter { ParameterName = EPlan.BudgetBackup.ToString(), Value = model.BudgetBackup });
                        }
                        if (model.IsEnabled_ShowProbBackup)
                        {
                            sqlString.Append(EPlan.ShowProbBackup + "=@" + EPlan.ShowProbBackup + ",");
                            values.Add(new SQLiteParameter { ParameterName = EPlan.ShowProbBackup.ToString(), Value = model.ShowProbBackup });
                        }
                        if (model.IsEnabled_PauseBackup)
                        {
                            sqlString.Append(EPlan.PauseBackup + "=@" + EPlan.PauseBackup + ",");
                            values.Add(new SQLiteParameter { ParameterName = EPlan.PauseBackup.ToString(), Value = model.PauseBackup });
                        }
                        if (model.IsEnabled_JoinUnionBackup)
                        {
                            sqlString.Append(EPlan.JoinUnionBackup + "=@" + EPlan.JoinUnionBackup + ",");
                            values.Add(new SQLiteParameter { ParameterName = EPlan.JoinUnionBackup.ToString(), Value = model.JoinUnionBackup });
                        }
                        if (model.IsEnabled_RegionsBackup)
                        {
                            sqlString.Append(EPlan.RegionsBackup + "=@" + EPlan.RegionsBackup + ",");
                            values.Add(new SQLiteParameter { ParameterName = EPlan.RegionsBackup.ToString(), Value = MyJson.SerializeObject(model.RegionsBackup) });
                        }
                        // The MobilePriceRateBackUp column is gated by
                        // IsEnabled_MobilePriceBackup, a flag whose name differs from the
                        // column's. The value is bound as the raw double, not as JSON.
                        if (model.IsEnabled_MobilePriceBackup)
                        {
                            sqlString.Append(EPlan.MobilePriceRateBackUp + "=@" + EPlan.MobilePriceRateBackUp + ",");
                            values.Add(new SQLiteParameter { ParameterName = EPlan.MobilePriceRateBackUp.ToString(), Value = model.MobilePriceRateBackUp });
                        }
                        if (model.IsEnabled_ExcludeIpsBackup)
                        {
                            sqlString.Append(EPlan.ExcludeIpsBackup + "=@" + EPlan.ExcludeIpsBackup + ",");
                            // The backup word lists are serialized as they are. The [""]
                            // substitution applies only to the live NegativeWords and
                            // ExactNegativeWords columns.
                            values.Add(new SQLiteParameter { ParameterName = EPlan.ExcludeIpsBackup.ToString(), Value = MyJson.SerializeObject(model.ExcludeIpsBackup) });
                        }
                        if (model.IsEnabled_NegativeWordsBackup)
                        {
                            sqlString.Append(EPlan.NegativeWordsBackup + "=@" + EPlan.NegativeWordsBackup + ",");
                            values.Add(new SQLiteParameter { ParameterName = EPlan.NegativeWordsBackup.ToString(), Value = MyJson.SerializeObject(model.NegativeWordsBackup) });
                        }
                        if (model.IsEnabled_ExactNegativeWordsBackup)
                        {
                            sqlString.Append(EPlan.ExactNegativeWordsBackup + "=@" + EPlan.ExactNegativeWordsBackup + ",");
                            values.Add(new SQLiteParameter { ParameterName = EPlan.ExactNegativeWordsBackup.ToString(), Value = MyJson.SerializeObject(model.ExactNegativeWordsBackup) });
                        }
                        if (model.IsEnabled_CpcPlanNameBackup)
                        {
                            sqlString.Append(EPlan.CpcPlanNameBackup + "=@" + EPlan.CpcPlanNameBackup + ",");
                            values.Add(new SQLiteParameter { ParameterName = EPlan.CpcPlanNameBackup.ToString(), Value = model.CpcPlanNameBackup });
                        }
                        if (model.IsEnabled_OfflineTimeBackup)
                        {
                            sqlString.Append(EPlan.OfflineTimeBackup + "=@" + EPlan.OfflineTimeBackup + ",");
                            values.Add(new SQLiteParameter { ParameterName = EPlan.OfflineTimeBackup.ToString(), Value = MyJson.SerializeObject(model.OfflineTimeBackup) });
                        }
                        if (model.IsEnabled_ScheduleBackup)
                        {
                            sqlString.Append(EPlan.ScheduleBackup + "=@" + EPlan.ScheduleBackup + ",");
                            values.Add(new SQLiteParameter { ParameterName = EPlan.ScheduleBackup.ToString(), Value = MyJson.SerializeObject(model.ScheduleBackup) });
                        }
                        #endregion
                    }

                    // Drops the trailing comma of the last SET item. A row with no column
                    // enabled has nothing to write and runs no statement.
                    bool hasSet = sqlString.ToString().EndsWith(",");
                    if (hasSet)
                    {
                        sqlString.Remove(sqlString.Length - 1, 1);
                    }

                    // The WHERE clause is appended even when no column was enabled. That text is
                    // simply not executed in that case.
                    sqlString.Append(" WHERE " + EPlan.Planuuid + "=@" + EPlan.Planuuid);

                    #endregion sqlString

                    // The statement is passed to ManagerSqlite with the key and this row's
                    // parameters. A row with every flag off still counts toward progress but
                    // writes nothing.
                    if (hasSet)
                        ManagerSqlite.ExecuteNonQuery(key, sqlString.ToString(), values.ToArray());

                    if (UpdateAsyncCallbackEvnet != null)
                    {
                        // Progress is reported every 30 rows, counted whether or not the row ran
                        // an UPDATE. For 65 rows, the caller gets reports at 30 and 60 and then
                        // the final success report.
                        if (++UpdateAsyncCallbackEvnetResult.CurrentNumber % 30 == 0)
                        {
                            if (UpdateAsyncCallbackEvnet != null)
                            {
                                UpdateAsyncCallbackEvnet(new RENNOTIA.Model.Common.MyAsyncResult(UpdateAsyncCallbackEvnetResult));
                            }
                        }
                    }
                }

                // Reached only when every row's statement ran without an exception.
                MyLog.DalSqlite.Print.Debug("Commit Update Plan");

                trans.Commit();

                MyLog.DalSqlite.Print.Debug("End Update Plan");

                // 写状态

                UpdateAsyncCallbackEvnetResult.State = MyAsyncCallbackModel.StateType.成功;
                // As in Insert, the final count is forced to Totality, so rows that fall between
                // 30-row steps still show as done.
                UpdateAsyncCallbackEvnetResult.CurrentNumber = UpdateAsyncCallbackEvnetResult.Totality;

                if (UpdateAsyncCallbackEvnet != null)
                {
                    UpdateAsyncCallbackEvnet(new RENNOTIA.Model.Common.MyAsyncResult(UpdateAsyncCallbackEvnetResult));
                }
            }
            catch (Exception err)
            {
                // On any exception, the method logs, rolls back, marks the result StateType.失败,
                // and reports through the callback when one was given.
                MyLog.DalSqlite.Print.Debug("Rollback Update Plan", err);
                trans.Rollback();
                UpdateAsyncCallbackEvnetResult.State = MyAsyncCallbackModel.StateType.失败;
                if (UpdateAsyncCallbackEvnet != null)
                {
                    UpdateAsyncCallbackEvnet(new RENNOTIA.Model.Common.MyAsyncResult(UpdateAsyncCallbackEvnetResult));
                }
                else
                {
                    // The exception leaves the method only when no callback exists. The bare throw
                    // keeps the original stack trace.
                    throw;
                }
            }
            finally
            {
                // Clears only the local parameter reference.
                list = null;
            }
            }
        }

        /// <summary>
        /// 删除对象列表
        /// 不更新父对象
        /// </summary>
        public void Delete(DBKey key, List<SqlWhere> wheres, AsyncCallback DeleteAsyncCallbackEvnet)
        {
            // Delete reports no row count. Totality is never set here, so the final CurrentNumber
            // copies whatever Totality held from construction.
            MyLog.DalSqlite.Print.Debug("Begin Delete Plan");

            DeleteAsyncCallbackEvnetResult DeleteAsyncCallbackEvnetResult = new DeleteAsyncCallbackEvnetResult();
            DeleteAsyncCallbackEvnetResult.State = MyAsyncCallbackModel.StateType.开始;

            // Same shared connection as Update, so both methods lock the same object for this key.
            SQLiteConnection conn = ManagerConnection.GetSQLiteConnection(key);

            // Serializes this delete with Update on the same connection object.
            lock (conn)
            {
            System.Data.Common.DbTransaction trans = conn.BeginTransaction();

            StringBuilder sqlString = new StringBuilder();
            List<SQLiteParameter> values = new List<SQLiteParameter>();

            try
            {
                // Rows are chosen only by the WHERE text GetWhere appends. If it adds none, the
                // statement removes every row in [Plan]. Related rows in other tables are not
                // touched.
                sqlString.Append("DELETE FROM [Plan] ");

                DbTools.GetWhere(wheres, ref sqlString, ref values);

                // Runs through ManagerSqlite with the key and the parameters GetWhere produced.
                ManagerSqlite.ExecuteNonQuery(key, sqlString.ToString(), values.ToArray());

                MyLog.DalSqlite.Print.Debug("Commit Delete Plan");

                trans.Commit();

                MyLog.DalSqlite.Print.Debug("End Delete Plan");

                DeleteAsyncCallbackEvnetResult.State = MyAsyncCallbackModel.StateType.成功;
                // Copies Totality into CurrentNumber, matching the final step of Insert and
                // Update.
                DeleteAsyncCallbackEvnetResult.CurrentNumber = DeleteAsyncCallbackEvnetResult.Totality;

                if (DeleteAsyncCallbackEvnet != null)
                {
                    DeleteAsyncCallbackEvnet(new RENNOTIA.Model.Common.MyAsyncResult(DeleteAsyncCallbackEvnetResult));
                }
            }
            catch (Exception err)
            {
                // The log line includes the generated SQL, so the failing WHERE text is visible.
                // The exception is not rethrown; failure reaches the caller only through the
                // callback.
                MyLog.DalSqlite.Print.Debug("Rollback Delete Plan "+sqlString.ToString(), err);
                trans.Rollback();
                DeleteAsyncCallbackEvnetResult.State = MyAsyncCallbackModel.StateType.失败;
                if (DeleteAsyncCallbackEvnet != null)
                {
                    DeleteAsyncCallbackEvnet(new RENNOTIA.Model.Common.MyAsyncResult(DeleteAsyncCallbackEvnetResult));
                }
            }
            finally
            {
                // Clearing these locals and the wheres parameter has no effect on the caller's
                // list.
                sqlString = null;
                values = null;
                wheres = null;
            }
            }
        }

        /// <summary>
        /// Return the first column of the first row in the result set returned by the query
        /// </summary>
        public object ExecuteScalar(DBKey key, string column, List<SqlWhere> wheres, List<SqlSort> sorts, SqlGroup group, SqlLimit limit)
        {
            // Paired with the End log line in the finally block, which runs on both the success
            // path and the error path.
            MyLog.DalSqlite.Print.Debug("Begin ExecuteScalar Plan");

            StringBuilder sqlString = new StringBuilder();
            List<SQLiteParameter> pList = new List<SQLiteParameter>();
            try
            {
                // The column argument is inserted as raw SQL text, so it can be an expression.
                // Example: "count(1)" gives "SELECT count(1) FROM [Plan]" followed by the WHERE
                // text.
                sqlString.Append("SELECT " + column + " FROM [Plan]");

                // Only the WHERE clause is added to the statement.
                DbTools.GetWhere(wheres, ref sqlString, ref pList);

                return ManagerSqlite.ExecuteScalar(key, sqlString.ToString(), pList.ToArray());
            }
            catch (Exception err)
            {
                // Any exception is logged with the SQL and turned into a null return value.
                MyLog.DalSqlite.Print.Debug("ExecuteScalar Plan " + sqlString.ToString(), err);
                return null;
            }
            finally
            {
                // The finally runs after the return value has been computed, so clearing these
                // locals does not affect the result.
                sqlString = null;
                pList = null;
                wheres = null;

                MyLog.DalSqlite.Print.Debug("End ExecuteScalar Plan");
            }
        }

        /// <summary>
        /// 数据验证 tag
        /// </summary>
        public void DataValidation(DBKey key , params EValidationcolumn[] columns)
        {
            // A null array returns at once. An empty array builds no SQL, and the rest of the
            // method runs with empty text.
            if (columns == null)
            {
                return;
            }

            // Statements for all requested columns are collected here and run together as one
            // batch.
            StringBuilder sqlString = new StringBuilder(512);

            // Each requested validation appends its statements in order. Each statement ends with
            // a semicolon and a line break, so a value passed twice runs its statements twice.
            foreach (EValidationcolumn column in columns)
            {
                switch (column)
                {
                    // Runs two UPDATEs in order. First, rows with tag 0 and any per-field flag
                    // equal to 1 become tag 2. Then rows whose tag is not 1, 3, 6 or 7 and whose
                    // listed flags are all 0 become tag 0. Example: tag 0 with PauseTag 1 becomes
                    // 2, and tag 2 with all listed flags 0 becomes 0.
                    case EValidationcolumn.Tag:
                        // 0 -> 2
                        sqlString.AppendLine("update plan set tag=2 where  tag=0 and (BudgetTag=1 or ExcludeIpsTag=1 or RegionsTag=1 or NegativeWordsTag=1 or ExactNegativeWordsTag=1 or ShowProbTag=1 or PauseTag=1 or JoinUnionTag=1 or CpcPlanNameTag=1 or OfflineTimeTag=1 or ScheduleTag=1);");
                        // 不是1 3 6 7 -> 0
                        sqlString.AppendLine("update plan set tag=0 where  tag!=1 and tag !=6 and  tag !=3 and tag !=7 and BudgetTag=0 and ExcludeIpsTag=0 and RegionsTag=0 and NegativeWordsTag=0 and ExactNegativeWordsTag=0 and ShowProbTag=0 and PauseTag=0 and JoinUnionTag=0 and CpcPlanNameTag=0 and OfflineTimeTag=0 and ScheduleTag=0;");
                        break;
                    // First resets every 推广计划名称已存在 local state back to 无, then marks rows still at
                    // 无 whose repeattag occurs more than once in the whole table. Rows in any
                    // other local state are left alone.
                    case EValidationcolumn.RepeatTag:
                        #region 某行重复处理
                        sqlString.AppendLine("update plan set localstate=" + (int)MelrorixEnum.ErrorCode.无 + "  where localstate =" + (int)MelrorixEnum.ErrorCode.推广计划名称已存在 + ";");

                        // Example: three rows at 无 with repeattag values a, a and b. The subquery
                        // counts a twice, so both a rows become 推广计划名称已存在 and the b row stays 无.
                        // The reset just before this means a row that is no longer duplicated
                        // loses its mark.
                        sqlString.AppendLine("update plan set localstate=" + (int)MelrorixEnum.ErrorCode.推广计划名称已存在 + "  where localstate =" + (int)MelrorixEnum.ErrorCode.无 + " and repeattag in (select repeattag from(select repeattag,count(1) as num from plan  group by repeattag) as t where t.num>1);");
                        #endregion
                        break;
                    default:
                        break;
                }
            }

            // Only this method's transaction is begun on the connection here. The statements are
            // handed to ManagerSqlite with the key.
            SQLiteConnection conn = ManagerConnection.GetSQLiteConnection(key);

            System.Data.Common.DbTransaction trans = conn.BeginTransaction();

            try
            {
                // The whole text, which may contain several statements, is passed in one call
                // without parameters. The enum values were written into the SQL as integer
                // literals.
                ManagerSqlite.ExecuteNonQuery(key, sqlString.ToString());

                trans.Commit();
            }
            catch (Exception err)
            {
                // Failures are logged with the full SQL and rolled back. Nothing is rethrown or
                // returned to the caller.
                MyLog.DalSqlite.Print.Error("DataValidation KeyWord " + sqlString.ToString(), err);
                trans.Rollback();
            }
        }

        /// <summary>
        /// 数据验证 tag
        /// </summary>
        /// <param name="aRepTags">本地有重复的</param>
        /// <param name="bRepTags">服务器和本地有重复的</param>
        public void DataValidation(DBKey key, string[] planuuids, string[] aRepTags, string[] bRepTags, params EValidationcolumn[] columns)
        {
            // Restricts duplicate handling to the given plan ids. Rows in aRepTags whose tag is
            // now unique among those ids are cleared, and rows in bRepTags whose tag is still
            // repeated among them are marked 推广计划名称已存在.
            if (columns == null)
            {
                return;
            }

            StringBuilder sqlString = new StringBuilder(512);
            // One list is shared by every ToParameterList call, so the generated names stay
            // unique. Example: two uuids then one atag give @uuid0, @uuid1 and @atag2.
            List<SQLiteParameter> pList = new List<SQLiteParameter>();

            foreach (EValidationcolumn column in columns)
            {
                switch (column)
                {
                    // In this overload the Tag validation is a no-op.
                    case EValidationcolumn.Tag:
                        break;
                    case EValidationcolumn.RepeatTag:
                        #region 某行重复处理
                        // When planuuids is null, nothing is appended for RepeatTag and the method
                        // ends at the empty-text check below.
                        if (planuuids!=null)
                        {
                            // The uuid parameters are created once and referenced twice in each
                            // statement, in the outer WHERE and in the subquery. SQLite binds
                            // every use of a named parameter to the same value.
                            string uuidList = ToParameterList(planuuids, "uuid", pList);
                            // 本地的
                            if (aRepTags!=null&&aRepTags.Length!=0)
                            {
                                // Each local tag becomes one @atag parameter, placed after the
                                // uuid parameters in the shared list.
                                string aTagList = ToParameterList(aRepTags, "atag", pList);
                                // Sets local state to 无 for matching rows whose repeattag occurs
                                // at most once among the given uuids. Example: uuids u1 and u2
                                // both tagged x count x twice, so neither row is cleared. Counting
                                // covers only the given uuids, not the whole table.
                                sqlString.Append("update [plan] set localstate=" + (int)MelrorixEnum.ErrorCode.无 + " where repeattag in (" + aTagList + ") and planuuid in (" + uuidList + ") and repeattag in (select repeattag from (select repeattag,count(1) as num from [plan] where repeattag in (" + aTagList + ") and planuuid in (" + uuidList + ") group by repeattag) as t where t.num<=1);");
                            }
                            // 服务器本地的
                            if (bRepTags != null && bRepTags.Length != 0)
                            {
                                // Server-side tags get their own @btag parameters, numbered on
                                // from the atag ones in the same shared list.
                                string bTagList = ToParameterList(bRepTags, "btag", pList);
                                // Marks 推广计划名称已存在 only where a tag occurs more than once among the
                                // given uuids. A tag listed in both arrays has the same count in
                                // both statements, so at most one of the two changes it.
                                sqlString.Append("update [plan] set localstate=" + (int)MelrorixEnum.ErrorCode.推广计划名称已存在 + " where repeattag in (" + bTagList + ") and planuuid in (" + uuidList + ") and repeattag in (select repeattag from (select repeattag,count(1) as num from [plan] where repeattag in (" + bTagList + ") and planuuid in (" + uuidList + ") group by repeattag) as t where t.num>1);");
                            }
                        }
                        #endregion
                        break;
                    default:
                        break;
                }
            }

            // With nothing to run, the method returns without opening a transaction.
            if (sqlString.Length == 0)
            {
                return;
            }

            // Begins this method's transaction on the shared connection before running the batch.
            SQLiteConnection conn = ManagerConnection.GetSQLiteConnection(key);
            System.Data.Common.DbTransaction trans = conn.BeginTransaction();
            try
            {
                // The statements and the parameters from every ToParameterList call are passed
                // together in one call.
                ManagerSqlite.ExecuteNonQuery(key, sqlString.ToString(), pList.ToArray());

                trans.Commit();
            }
            catch (Exception err)
            {
                // The error is logged with the SQL text and rolled back. The caller is not told.
                MyLog.DalSqlite.Print.Error("DataValidation Plan " + sqlString.ToString(), err);
                trans.Rollback();
            }
        }

        /// <summary>
        /// 执行SQL语句
        /// </summary>
        public void ExecuteNonQuery(DBKey key, string sqlString)
        {
            // Runs caller-supplied SQL inside a transaction on the key's connection. Errors are
            // logged, not rethrown.
            MyLog.DalSqlite.Print.Debug("Begin ExecuteNonQuery Plan");

            try
            {
                SQLiteConnection conn = ManagerConnection.GetSQLiteConnection(key);

                // If ManagerSqlite throws, Commit is skipped, and disposing the uncommitted
                // transaction rolls it back before the catch logs the error.
                using (System.Data.Common.DbTransaction trans = conn.BeginTransaction())
                {
                    ManagerSqlite.ExecuteNonQuery(key, sqlString);

                    trans.Commit();
                }
            }
            catch (Exception err)
            {
                // The failing SQL text is included in the error log.
                MyLog.DalSqlite.Print.Error("ExecuteNonQuery Plan " + sqlString, err);
            }
            finally
            {
                MyLog.DalSqlite.Print.Debug("End ExecuteNonQuery Plan");
            }
        }
        /// <summary>
        /// 执行sql语名（所有字段，所有筛选）
        /// </summary>
        public List<string> GetCustomQuery(DBKey key, string sqlstring, System.Data.SQLite.SQLiteParameter[] parameters = null)
        {
            #region 检测自定义查询

            // Collects the Planuuid cell of each row, despite the variable name plannames. The
            // caller's SQL must return a column named Planuuid, or the lookup by name fails.
            List<string> plannames = new List<string>();

            // The optional parameters are passed through as they are, so a null array means the
            // SQL has no placeholders.
            using (SQLiteDataReader reader = ManagerSqlite.GetSQLiteDataReader(key, sqlstring, parameters))
                while (reader.Read())
                {
                    // The cell's ToString is used, so a DBNull Planuuid is added as an empty
                    // string.
                    plannames.Add(reader[EPlan.Planuuid.ToString()].ToString());
                }
        
            #endregion
            return plannames;

        }

        /// <summary>
        /// 通过uuid查询指定列值（去重）
        /// </summary>
        public HashSet<int> GetDistinctColumnValuesByUuids(DBKey key, List<string> planUuids,EPlan column)
        {
            // Values are converted to int before insertion, so the HashSet removes duplicates
            // among the converted values even when the SQL DISTINCT saw them as different.
            HashSet<int> hashset = new HashSet<int>();

            SQLiteConnection conn = ManagerConnection.GetSQLiteConnection(key);

            // The read runs inside a transaction on the key's connection, which is disposed at the
            // end of the using whether or not it was committed.
            using (System.Data.Common.DbTransaction trans = conn.BeginTransaction())
            {
                try
                {
                    using (SQLiteCommand command = new SQLiteCommand())
                    {
                        List<SQLiteParameter> pList = new List<SQLiteParameter>();
                        // One parameter per uuid. Example: ["p", "q"] becomes the text
                        // "@uuid0,@uuid1" plus two parameters. A null list gives empty text.
                        string uuidList = ToParameterList(planUuids, "uuid", pList);

                        StringBuilder sd = new StringBuilder();
                        // The column comes from the EPlan name and the uuid placeholders fill {0},
                        // e.g. "select distinct Budget from [plan] where Planuuid in
                        // (@uuid0,@uuid1)".
                        sd.Append(string.Format("select distinct " + column.ToString() + " from [plan] where Planuuid in ({0})", uuidList));

                        command.Connection = conn;
                        command.CommandText = sd.ToString();
                        command.Parameters.AddRange(pList.ToArray());
                        // Parameters are attached before Prepare, so the compiled statement binds
                        // them by name.
                        command.Prepare();

                        // The reader is read and disposed before the commit.
                        using (SQLiteDataReader reader = command.ExecuteReader())
                        {
                            while (reader.Read())
                            {
                                // The result column carries the selected column's name, so the
                                // same EPlan string serves as the reader key.
                                hashset.Add(MyConvert.ToInt(reader[column.ToString()]));
                            }
                        }
                        // Commit runs only after every row has been read without an exception.
                        trans.Commit();
                    }
                }
                catch (Exception err)
                {
                    // On failure, the error is logged and the set is returned with whatever values
                    // were read before the exception.
                    MyLog.DalSqlite.Print.Error("GetCustomQuery" + column.ToString() + " Plan ", err);
                }
            }

            return hashset;
        }

        /// <summary>
        /// 通过计划tag判断更新列表
        /// 同时得到关键词tag判断更新列表
        /// </summary>
        public List<MPlan> GetUploadPlans(DBKey dbkey)
        {
            // Returns plans marked for upload: those whose own Tag is non-zero, or that own a
            // [group] row with a non-zero tagcount or tag.
            List<MPlan> planslist = new List<MPlan>();
            // Only planuuid and cpcplanname are selected, so each returned MPlan has just those
            // two properties set and all others at their defaults.
            string sql = @"select planuuid,cpcplanname
                           from plan 
                           where Tag<>0 or  planuuid in(select distinct(planuuid) from [group] where tagcount<>0 or tag<>0) ";
        
            SQLiteConnection conn = ManagerConnection.GetSQLiteConnection(dbkey);

            // The command is created outside the using but disposed by the using below, together
            // with the reader.
            SQLiteCommand command = new SQLiteCommand();
            command.Connection = conn;
            command.CommandText = sql;

            // Both objects are disposed in reverse order when the block ends, including when the
            // read throws.
            using (command)
            using (SQLiteDataReader reader = command.ExecuteReader())
            {
                while (reader.Read())
                {
                    MPlan plansmodel = new MPlan();
                    // DBNull cells become empty strings through ToString.
                    plansmodel.Planuuid = reader["planuuid"].ToString();
                    plansmodel.CpcPlanName = reader["cpcplanname"].ToString();
                    planslist.Add(plansmodel);
                }
            }
            return planslist;
        }

        /// <summary>
        /// 结束上传计划（失败的，显示到界面上）
        /// </summary>
        public List<MCheckFailedModel> GetFailedlist(DBKey dbkey, List<string> planuuids)
        {
            // Builds the list of failed plans for display: among the given uuids, rows whose
            // localstate and tag are both non-zero.
            List<MCheckFailedModel> plans = new List<MCheckFailedModel>();

            SQLiteConnection conn = ManagerConnection.GetSQLiteConnection(dbkey);

            // This constructor binds the command to the connection directly, with no transaction.
            SQLiteCommand command = new SQLiteCommand(conn);
            List<SQLiteParameter> pList = new List<SQLiteParameter>();
            // Adds one @uuidN parameter per id and returns their comma-joined names for the IN
            // list.
            string strs = ToParameterList(planuuids, "uuid", pList);

            // A NULL localstate never passes localstate<>0, because the comparison gives NULL. The
            // Convert.ToInt32 below therefore only sees non-null values.
            command.CommandText = @"select cpcplanname,localstate
                                                    from plan
                                                    where localstate<>0 and tag <>0 and  Planuuid in ("+strs+")";
            command.Parameters.AddRange(pList.ToArray());
            using (command)
            using (SQLiteDataReader reader = command.ExecuteReader())
            {

                while (reader.Read())
                {
                    MCheckFailedModel failmodel = new MCheckFailedModel();
                    // Every entry is labelled with the fixed type text 推广计划.
                    failmodel.type = "推广计划";
                    failmodel.planname = reader["cpcplanname"].ToString();
                    // Failcode holds the raw localstate integer, the same value that enum-typed
                    // reads cast to ErrorCode.
                    failmodel.Failcode = Convert.ToInt32(reader["localstate"]);
                    // Both planname and name hold the plan's cpcplanname.
                    failmodel.name = reader["cpcplanname"].ToString();
                    plans.Add(failmodel);
                }
     
           }

            return plans;
        }

        /// <summary>
        /// 为每个值生成参数，返回以逗号分隔的参数名
        /// </summary>
        private static string ToParameterList(IEnumerable<string> values, string prefix, List<SQLiteParameter> parameters)
        {
            // Each value gets a parameter named "@" + prefix + the current count of the shared
            // list. Example: prefix "uuid" with 2 parameters already present and values { "p", "q"
            // } yields "@uuid2,@uuid3".
            List<string> names = new List<string>();
            if (values != null)
            {
                foreach (string value in values)
                {
                    // Numbering from parameters.Count keeps names unique across calls that share
                    // one list, even with different prefixes.
                    string name = "@" + prefix + parameters.Count;
                    parameters.Add(new SQLiteParameter(name, value));
                    names.Add(name);
                }
            }
            // Null or empty values give an empty string and add no parameters.
            return string.Join(",", names.ToArray());
        }
    }
}
