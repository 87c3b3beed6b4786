/*
 * Reads and writes the SQLite [Plan] table for the MPlan model. Names of EPlan members serve as
 * column names, placeholder names and parameter names throughout, so renaming an EPlan member
 * changes the SQL text. Reads build a SELECT from an optional column projection plus MyTools
 * where, group, sort and limit helpers, then either hand it to ManagerSqlite.GetTable or walk a
 * reader and copy each selected column into a new MPlan, parsing list-valued columns from JSON
 * with MyJson. Insert binds every row to one prepared INSERT, Update writes only the fields a
 * model flags through its IsEnabled_ properties, and Delete removes rows matched by a where list,
 * each inside a transaction on the connection ManagerConnection returns for the DBKey. Writes
 * report to an optional AsyncCallback whose result State moves from Start to StopSuccess or
 * StopError, and the remaining methods run data-correction SQL on Tag and LocalState, scalar reads
 * and small lookups keyed by plan uuid.
 */
using RENNOTIA.DalInterface;
using RENNOTIA.DalSqlite.Common;
using RENNOTIA.Log;
using RENNOTIA.Model;
using RENNOTIA.Model.Common;
using RENNOTIA.Common;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.Common;
using System.Data.SQLite;
using System.Linq;
using System.Text;

namespace RENNOTIA.DalSqlite
{
    /// <summary>
    /// 推广计划
    /// </summary>
    public class DPlan : IPlan
    {

        /// <summary>
        /// 返回table
        /// </summary>
        /// <param name="key">操作对象</param>
        /// <param name="wheres">操作选项</param>
        /// <param name="sorts">排序</param>
        /// <param name="limit">页码</param>
        /// <param name="columns">更新全部列</param>
        public DataTable GetTable(DBKey key, List<SqlWhere> wheres, List<SqlSort> sorts, SqlGroup group, SqlLimit limit, params EPlan[] columns)
        {
            // Builds one SELECT over [Plan] and returns whatever ManagerSqlite.GetTable yields for
            // it, so no row mapping happens here and the column types are left as the provider
            // reports them. The statement is assembled in the order projection, table, where,
            // group, sort, limit, and the parameter list is filled only by the where step.
            StringBuilder strSql = new StringBuilder();
            List<SQLiteParameter> paras = new List<SQLiteParameter>();
            strSql.Append("SELECT ");
            // With no requested columns this method selects every column with an asterisk, unlike
            // GetList and GetBindingList, which spell the column names out. For example, columns
            // {Planuuid, Budget} instead produce "SELECT Planuuid,Budget" after the trailing comma
            // below is removed.
            if (columns == null || columns.Length == 0)
            {
                strSql.Append("*");
            }
            else
            {
                // Each EPlan value is written by its enum name, so the enum names must equal the
                // column names of the table; a member whose name is not a column makes the
                // statement fail when it is run.
                foreach (EPlan item in columns)
                {
                    strSql.Append(item.ToString() + ",");
                }
                // Every requested column is appended with a comma after it, so the text ends in
                // one comma here; removing it turns "SELECT Planuuid,Budget," into "SELECT
                // Planuuid,Budget" before the FROM part is added.
                if (strSql.ToString().EndsWith(","))
                {
                    strSql.Remove(strSql.Length - 1, 1);
                }
            }
            // The brackets quote the table name as an identifier, and the surrounding spaces keep
            // the projection and whatever MyTools appends next from running together.
            strSql.Append(" FROM [Plan] ");

            // The builder and the parameter list are passed by ref so that MyTools.GetWhere can
            // extend both; any placeholders it writes into the text must be matched by parameters
            // it adds to paras, since only paras is passed on at execution.
            MyTools.GetWhere(wheres, ref strSql, ref paras);

            // Grouping, sorting and limit text are appended after the where part and in this fixed
            // order; moving any of them would change the statement's clause order and therefore
            // its meaning or validity.
            strSql.Append(MyTools.GroupToString(group));
            strSql.Append(MyTools.SortToString(sorts));
            strSql.Append(MyTools.LimitToString(limit));

            // The parameters collected above are handed over as an array together with the key,
            // which selects the database the statement runs against.
            return ManagerSqlite.GetTable(key, strSql.ToString(), paras.ToArray());
        }

        /// <summary>
        /// 返回list
        /// </summary>
        /// <param name="key">操作对象</param>
        /// <param name="wheres">操作选项</param>
        /// <param name="sorts">排序</param>
        /// <param name="limit">页码</param>
        /// <param name="columns">更新全部列</param>
        public List<MPlan> GetList(DBKey key, List<SqlWhere> wheres, List<SqlSort> sorts, SqlGroup group, SqlLimit limit, params EPlan[] columns)
        {
            // Builds the same kind of SELECT as GetTable, then reads the rows itself and turns
            // each into an MPlan. A Sign flag per field records which columns the statement
            // selected, so the reader is only asked, by name, for columns that are part of the
            // result; fields not selected keep the MPlan defaults.
            StringBuilder strSql = new StringBuilder();
            List<SQLiteParameter> paras = new List<SQLiteParameter>();
            strSql.Append("SELECT ");
            // An empty projection is treated like a full load: instead of an asterisk, the full
            // column list is written out, and every Sign flag further down starts as true for the
            // same condition.
            if (columns == null || columns.Length == 0)
            {
                // Names every column explicitly. Any column added to the table and to EPlan has to
                // be added here, to the Sign flags, to the switch and to the mapping block, or
                // GetList will not load it by default.
                strSql.Append("Planuuid,Accountuuid,AccountID,CpcPlanId,IsNew,LocalState,Tag,RepeatTag,BudgetTag,ExcludeIpsTag,RegionsTag,NegativeWordsTag,ExactNegativeWordsTag,ShowProbTag,PauseTag,JoinUnionTag,CpcPlanNameTag,OfflineTimeTag,ScheduleTag,CpcPlanName,Budget,ShowProb,Pause,JoinUnion,UntionPrice,Status,Regions,MobilePriceRate,ExcludeIps,NegativeWords,ExactNegativeWords,OfflineTime,Schedule,IsAccountRegions,CreateTime,UpdateTime,RCost,RCpc,RClick,RImpression,RCtr,TagBackup,BudgetBackup,ShowProbBackup,PauseBackup,JoinUnionBackup,RegionsBackup,ExcludeIpsBackup,NegativeWordsBackup,ExactNegativeWordsBackup,CpcPlanNameBackup,OfflineTimeBackup,ScheduleBackup,MobilePriceRateBackup,MobilePriceRateTag");
            }
            else
            {
                // Same projection building as in GetTable: each requested EPlan name followed by a
                // comma, with the last comma removed afterwards.
                foreach (EPlan item in columns)
                {
                    strSql.Append(item.ToString() + ",");
                }
                if (strSql.ToString().EndsWith(","))
                {
                    strSql.Remove(strSql.Length - 1, 1);
                }
            }
            strSql.Append(" FROM [Plan] ");

            // MyTools.GetWhere may add both text and parameters; they reach the reader together
            // through paras below.
            MyTools.GetWhere(wheres, ref strSql, ref paras);

            strSql.Append(MyTools.GroupToString(group));
            strSql.Append(MyTools.SortToString(sorts));
            strSql.Append(MyTools.LimitToString(limit));

            // Sign flags start true when the caller asked for everything and false when a
            // projection was given; the switch below then turns on only the requested ones. For
            // columns {Planuuid, Budget}, only PlanuuidSign and BudgetSign end up true, so only
            // those two properties are read from each row.
            bool PlanuuidSign = columns == null || columns.Length == 0;
            bool AccountuuidSign = columns == null || columns.Length == 0;
            bool AccountIDSign = columns == null || columns.Length == 0;
            bool CpcPlanIdSign = columns == null || columns.Length == 0;
            bool IsNewSign = columns == null || columns.Length == 0;
            bool LocalStateSign = columns == null || columns.Length == 0;
            bool TagSign = columns == null || columns.Length == 0;
            bool RepeatTagSign = columns == null || columns.Length == 0;
            bool BudgetTagSign = columns == null || columns.Length == 0;
            bool ExcludeIpsTagSign = columns == null || columns.Length == 0;
            bool RegionsTagSign = columns == null || columns.Length == 0;
            bool MobilePriceRateTagSign = columns == null || columns.Length == 0;
            bool NegativeWordsTagSign = columns == null || columns.Length == 0;
            bool ExactNegativeWordsTagSign = columns == null || columns.Length == 0;
            bool ShowProbTagSign = columns == null || columns.Length == 0;
            bool PauseTagSign = columns == null || columns.Length == 0;
            bool JoinUnionTagSign = columns == null || columns.Length == 0;
            bool CpcPlanNameTagSign = columns == null || columns.Length == 0;
            bool OfflineTimeTagSign = columns == null || columns.Length == 0;
            bool ScheduleTagSign = columns == null || columns.Length == 0;
            bool CpcPlanNameSign = columns == null || columns.Length == 0;
            bool BudgetSign = columns == null || columns.Length == 0;
            bool ShowProbSign = columns == null || columns.Length == 0;
            bool PauseSign = columns == null || columns.Length == 0;
            bool JoinUnionSign = columns == null || columns.Length == 0;
            bool UntionPriceSign = columns == null || columns.Length == 0;
            bool StatusSign = columns == null || columns.Length == 0;
            bool RegionsSign = columns == null || columns.Length == 0;
            bool MobilePriceRateSign = columns == null || columns.Length == 0;
            bool ExcludeIpsSign = columns == null || columns.Length == 0;
            bool NegativeWordsSign = columns == null || columns.Length == 0;
            bool ExactNegativeWordsSign = columns == null || columns.Length == 0;
            bool OfflineTimeSign = columns == null || columns.Length == 0;
            bool ScheduleSign = columns == null || columns.Length == 0;
            bool IsAccountRegionsSign = columns == null || columns.Length == 0;
            bool CreateTimeSign = columns == null || columns.Length == 0;
            bool UpdateTimeSign = columns == null || columns.Length == 0;
            bool RCostSign = columns == null || columns.Length == 0;
            bool RCpcSign = columns == null || columns.Length == 0;
            bool RClickSign = columns == null || columns.Length == 0;
            bool RImpressionSign = columns == null || columns.Length == 0;
            bool RCtrSign = columns == null || columns.Length == 0;
            bool TagBackupSign = columns == null || columns.Length == 0;
            bool BudgetBackupSign = columns == null || columns.Length == 0;
            bool ShowProbBackupSign = columns == null || columns.Length == 0;
            bool PauseBackupSign = columns == null || columns.Length == 0;
            bool JoinUnionBackupSign = columns == null || columns.Length == 0;
            bool RegionsBackupSign = columns == null || columns.Length == 0;
            // This flag is turned on by the EPlan.MobilePriceBackup case in the switch and guards
            // the read of model.MobilePriceRateBackUp further down.
            bool MobilePriceRateBackUpSign = columns == null || columns.Length == 0;
            bool ExcludeIpsBackupSign = columns == null || columns.Length == 0;
            bool NegativeWordsBackupSign = columns == null || columns.Length == 0;
            bool ExactNegativeWordsBackupSign = columns == null || columns.Length == 0;
            bool CpcPlanNameBackupSign = columns == null || columns.Length == 0;
            bool OfflineTimeBackupSign = columns == null || columns.Length == 0;
            bool ScheduleBackupSign = columns == null || columns.Length == 0;
            // A null projection skips the loop because all flags already started true; an empty
            // array also starts all flags true and the loop then runs zero times.
            if (columns != null)
            {
                foreach (EPlan item in columns)
                {
                    // Listing a column twice just sets its flag twice, which has no further
                    // effect; the projection text above would still name the column twice.
                    switch (item)
                    {
                        case EPlan.Planuuid:
                            PlanuuidSign = true;
                            break;
                        case EPlan.Accountuuid:
                            AccountuuidSign = true;
                            break;
                        case EPlan.AccountID:
                            AccountIDSign = true;
                            break;
                        case EPlan.CpcPlanId:
                            CpcPlanIdSign = true;
                            break;
                        case EPlan.IsNew:
                            IsNewSign = true;
                            break;
                        case EPlan.LocalState:
                            LocalStateSign = true;
                            break;
                        case EPlan.Tag:
                            TagSign = true;
                            break;
                        case EPlan.RepeatTag:
                            RepeatTagSign = true;
                            break;
                        case EPlan.BudgetTag:
                            BudgetTagSign = true;
                            break;
                        case EPlan.ExcludeIpsTag:
                            ExcludeIpsTagSign = true;
                            break;
                        case EPlan.RegionsTag:
                            RegionsTagSign = true;
                            break;
                        case EPlan.MobilePriceRateTag:
                            MobilePriceRateTagSign = true;
                            break;
                        case EPlan.NegativeWordsTag:
                            NegativeWordsTagSign = true;
                            break;
                        case EPlan.ExactNegativeWordsTag:
                            ExactNegativeWordsTagSign = true;
                            break;
                        case EPlan.ShowProbTag:
                            ShowProbTagSign = true;
                            break;
                        case EPlan.PauseTag:
                            PauseTagSign = true;
                            break;
                        case EPlan.JoinUnionTag:
                            JoinUnionTagSign = true;
                            break;
                        case EPlan.CpcPlanNameTag:
                            CpcPlanNameTagSign = true;
                            break;
                        case EPlan.OfflineTimeTag:
                            OfflineTimeTagSign = true;
                            break;
                        case EPlan.ScheduleTag:
                            ScheduleTagSign = true;
                            break;
                        case EPlan.CpcPlanName:
                            CpcPlanNameSign = true;
                            break;
                        case EPlan.Budget:
                            BudgetSign = true;
                            break;
                        case EPlan.ShowProb:
                            ShowProbSign = true;
                            break;
                        case EPlan.Pause:
                            PauseSign = true;
                            break;
                        case EPlan.JoinUnion:
                            JoinUnionSign = true;
                            break;
                        case EPlan.UntionPrice:
                            UntionPriceSign = true;
                            break;
                        case EPlan.Status:
                            StatusSign = true;
                            break;
                        case EPlan.Regions:
                            RegionsSign = true;
                            break;
                        case EPlan.MobilePriceRate:
                            MobilePriceRateSign = true;
                            break;
                        case EPlan.ExcludeIps:
                            ExcludeIpsSign = true;
                            break;
                        case EPlan.NegativeWords:
                            NegativeWordsSign = true;
                            break;
                        case EPlan.ExactNegativeWords:
                            ExactNegativeWordsSign = true;
                            break;
                        case EPlan.OfflineTime:
                            OfflineTimeSign = true;
                            break;
                        case EPlan.Schedule:
                            ScheduleSign = true;
                            break;
                        case EPlan.IsAccountRegions:
                            IsAccountRegionsSign = true;
                            break;
                        case EPlan.CreateTime:
                            CreateTimeSign = true;
                            break;
                        case EPlan.UpdateTime:
                            UpdateTimeSign = true;
                            break;
                        case EPlan.RCost:
                            RCostSign = true;
                            break;
                        case EPlan.RCpc:
                            RCpcSign = true;
                            break;
                        case EPlan.RClick:
                            RClickSign = true;
                            break;
                        case EPlan.RImpression:
                            RImpressionSign = true;
                            break;
                        case EPlan.RCtr:
                            RCtrSign = true;
                            break;
                        case EPlan.TagBackup:
                            TagBackupSign = true;
                            break;
                        case EPlan.BudgetBackup:
                            BudgetBackupSign = true;
                            break;
                        case EPlan.ShowProbBackup:
                            ShowProbBackupSign = true;
                            break;
                        case EPlan.PauseBackup:
                            PauseBackupSign = true;
                            break;
                        case EPlan.JoinUnionBackup:
                            JoinUnionBackupSign = true;
                            break;
                        case EPlan.RegionsBackup:
                            RegionsBackupSign = true;
                            break;
                        // The enum member here is MobilePriceBackup, while the flag and the model
                        // property carry Rate in their names; the three have to be kept in step by
                        // hand.
                        case EPlan.MobilePriceBackup:
                            MobilePriceRateBackUpSign = true;
                            break;
                        case EPlan.ExcludeIpsBackup:
                            ExcludeIpsBackupSign = true;
                            break;
                        case EPlan.NegativeWordsBackup:
                            NegativeWordsBackupSign = true;
                            break;
                        case EPlan.ExactNegativeWordsBackup:
                            ExactNegativeWordsBackupSign = true;
                            break;
                        case EPlan.CpcPlanNameBackup:
                            CpcPlanNameBackupSign = true;
                            break;
                        case EPlan.OfflineTimeBackup:
                            OfflineTimeBackupSign = true;
                            break;
                        case EPlan.ScheduleBackup:
                            ScheduleBackupSign = true;
                            break;
                        // An EPlan member with no case here is still written into the SELECT by
                        // the loop above but is never copied into the model.
                        default:
                            break;
                    }
                }
            }
            // The list is returned empty when the query yields no rows.
            List<MPlan> list = new List<MPlan>();
            // The using block disposes the reader when the loop ends or when a conversion inside
            // it throws; exceptions are not caught in this method and reach the caller.
            using (SQLiteDataReader reader = ManagerSqlite.GetSQLiteDataReader(key, strSql.ToString(), paras.ToArray()))
            {
                // A null reader is treated like an empty result, so the method returns an empty
                // list instead of throwing in that case.
                while (reader != null && reader.Read())
                {
                    // A fresh model is created per row, so properties whose Sign flag is false
                    // keep whatever default MPlan gives them.
                    MPlan model = new MPlan();
                    if (PlanuuidSign)
                    {
                        // Text columns go through MyConvert.ToString rather than a direct cast, so
                        // the value read from the reader, including a database NULL, is handed to
                        // that helper to convert.
                        model.Planuuid = MyConvert.ToString(reader[EPlan.Planuuid.ToString()]);
                    }
                    if (AccountuuidSign)
                    {
                        model.Accountuuid = MyConvert.ToString(reader[EPlan.Accountuuid.ToString()]);
                    }
                    if (AccountIDSign)
                    {
                        // AccountID and CpcPlanId are read as long, matching the long values
                        // Insert binds for them.
                        model.AccountID = MyConvert.ToLong(reader[EPlan.AccountID.ToString()]);
                    }
                    if (CpcPlanIdSign)
                    {
                        model.CpcPlanId = MyConvert.ToLong(reader[EPlan.CpcPlanId.ToString()]);
                    }
                    if (IsNewSign)
                    {
                        model.IsNew = MyConvert.ToShort(reader[EPlan.IsNew.ToString()]);
                    }
                    if (LocalStateSign)
                    {
                        // LocalState is stored as an integer and cast back to
                        // MelrorixEnum.ErrorCode; a C# enum cast accepts any integer, so a number
                        // with no matching member becomes an unnamed enum value rather than an
                        // error.
                        model.LocalState = (MelrorixEnum.ErrorCode)MyConvert.ToInt(reader[EPlan.LocalState.ToString()]);
                    }
                    if (TagSign)
                    {
                        // Tag is stored as the integer of MelrorixEnum.OnlineType, the same
                        // integer Insert and Update write with (int)model.Tag.
                        model.Tag = (MelrorixEnum.OnlineType)MyConvert.ToInt(reader[EPlan.Tag.ToString()]);
                    }
                    if (RepeatTagSign)
                    {
                        // RepeatTag is a plain integer; DataValidation groups rows by this column
                        // to find duplicates.
                        model.RepeatTag = MyConvert.ToInt(reader[EPlan.RepeatTag.ToString()]);
                    }
                    if (BudgetTagSign)
                    {
                        // Each per-field tag column is read through ToShort and cast to
                        // MelrorixEnum.ColumnState, while Insert and Update write it as an int;
                        // the stored number is the same either way.
                        model.BudgetTag = (MelrorixEnum.ColumnState)MyConvert.ToShort((reader[EPlan.BudgetTag.ToString()]));
                    }
                    if (ExcludeIpsTagSign)
                    {
                        model.ExcludeIpsTag = (MelrorixEnum.ColumnState)MyConvert.ToShort((reader[EPlan.ExcludeIpsTag.ToString()]));
                    }
                    if (RegionsTagSign)
                    {
                        model.RegionsTag = (MelrorixEnum.ColumnState)MyConvert.ToShort((reader[EPlan.RegionsTag.ToString()]));
                    }
                    if (MobilePriceRateTagSign)
                    {
                        model.MobilePriceRateTag = (MelrorixEnum.ColumnState)MyConvert.ToShort((reader[EPlan.MobilePriceRateTag.ToString()]));
                    }
                    if (NegativeWordsTagSign)
                    {
                        model.NegativeWordsTag = (MelrorixEnum.ColumnState)MyConvert.ToShort((reader[EPlan.NegativeWordsTag.ToString()]));
                    }
                    if (ExactNegativeWordsTagSign)
                    {
                        model.ExactNegativeWordsTag = (MelrorixEnum.ColumnState)MyConvert.ToShort((reader[EPlan.ExactNegativeWordsTag.ToString()]));
                    }
                    if (ShowProbTagSign)
                    {
                        model.ShowProbTag = (MelrorixEnum.ColumnState)MyConvert.ToShort((reader[EPlan.ShowProbTag.ToString()]));
                    }
                    if (PauseTagSign)
                    {
                        model.PauseTag = (MelrorixEnum.ColumnState)MyConvert.ToShort((reader[EPlan.PauseTag.ToString()]));
                    }
                    if (JoinUnionTagSign)
                    {
                        model.JoinUnionTag = (MelrorixEnum.ColumnState)MyConvert.ToShort((reader[EPlan.JoinUnionTag.ToString()]));
                    }
                    if (CpcPlanNameTagSign)
                    {
                        model.CpcPlanNameTag = (MelrorixEnum.ColumnState)MyConvert.ToShort((reader[EPlan.CpcPlanNameTag.ToString()]));
                    }
                    if (OfflineTimeTagSign)
                    {
                        model.OfflineTimeTag = (MelrorixEnum.ColumnState)MyConvert.ToShort((reader[EPlan.OfflineTimeTag.ToString()]));
                    }
                    if (ScheduleTagSign)
                    {
                        model.ScheduleTag = (MelrorixEnum.ColumnState)MyConvert.ToShort((reader[EPlan.ScheduleTag.ToString()]));
                    }
                    if (CpcPlanNameSign)
                    {
                        model.CpcPlanName = MyConvert.ToString(reader[EPlan.CpcPlanName.ToString()]);
                    }
                    if (BudgetSign)
                    {
                        // Money and rate values such as Budget are read as double, matching the
                        // double values bound on insert and update.
                        model.Budget = MyConvert.ToDouble(reader[EPlan.Budget.ToString()]);
                    }
                    if (ShowProbSign)
                    {
                        model.ShowProb = MyConvert.ToShort(reader[EPlan.ShowProb.ToString()]);
                    }
                    if (PauseSign)
                    {
                        // Pause and JoinUnion are written as bool parameter values on insert and
                        // update and converted back here through MyConvert.ToBool.
                        model.Pause = MyConvert.ToBool(reader[EPlan.Pause.ToString()]);
                    }
                    if (JoinUnionSign)
                    {
                        model.JoinUnion = MyConvert.ToBool(reader[EPlan.JoinUnion.ToString()]);
                    }
                    if (UntionPriceSign)
                    {
                        model.UntionPrice = MyConvert.ToDouble(reader[EPlan.UntionPrice.ToString()]);
                    }
                    if (StatusSign)
                    {
                        // Status is read through ToShort before the enum cast, while Update writes
                        // (int)model.Status.
                        model.Status = (MelrorixEnum.StatusAll)MyConvert.ToShort(reader[EPlan.Status.ToString()]);
                    }
                    if (RegionsSign)
                    {
                        // Regions is held as JSON text, written with MyJson.SerializeObject by
                        // Insert and Update and parsed back here as an int array.
                        model.Regions = MyJson.Deserialize<int[]>(MyConvert.ToString(reader[EPlan.Regions.ToString()]));
                    }
                    if (MobilePriceRateSign)
                    {
                        model.MobilePriceRate = MyConvert.ToDouble(reader[EPlan.MobilePriceRate.ToString()]);
                    }
                    if (ExcludeIpsSign)
                    {
                        // ExcludeIps, NegativeWords and ExactNegativeWords are JSON arrays of
                        // strings. A value stored by Update for an empty list is the text [""],
                        // which parses back as an array holding one empty string rather than an
                        // empty array.
                        model.ExcludeIps = MyJson.Deserialize<string[]>(MyConvert.ToString(reader[EPlan.ExcludeIps.ToString()]));
                    }
                    if (NegativeWordsSign)
                    {
                        model.NegativeWords = MyJson.Deserialize<string[]>(MyConvert.ToString(reader[EPlan.NegativeWords.ToString()]));
                    }
                    if (ExactNegativeWordsSign)
                    {
                        model.ExactNegativeWords = MyJson.Deserialize<string[]>(MyConvert.ToString(reader[EPlan.ExactNegativeWords.ToString()]));
                    }
                    if (OfflineTimeSign)
                    {
                        // OfflineTime and Schedule are JSON lists of the nested MPlan.MOfflineTime
                        // and MPlan.MSchedule types, so changing those nested types changes how
                        // existing stored text parses.
                        model.OfflineTime = MyJson.Deserialize<List<MPlan.MOfflineTime>>(MyConvert.ToString(reader[EPlan.OfflineTime.ToString()]));
                    }
                    if (ScheduleSign)
                    {
                        model.Schedule = MyJson.Deserialize<List<MPlan.MSchedule>>(MyConvert.ToString(reader[EPlan.Schedule.ToString()]));
                    }
                    if (IsAccountRegionsSign)
                    {
                        model.IsAccountRegions = MyConvert.ToShort(reader[EPlan.IsAccountRegions.ToString()]);
                    }
                    if (CreateTimeSign)
                    {
                        // CreateTime and UpdateTime are bound as DateTime values on insert and
                        // update and converted back here with MyConvert.ToDateTime.
                        model.CreateTime = MyConvert.ToDateTime(reader[EPlan.CreateTime.ToString()]);
                    }
                    if (UpdateTimeSign)
                    {
                        model.UpdateTime = MyConvert.ToDateTime(reader[EPlan.UpdateTime.ToString()]);
                    }
                    if (RCostSign)
                    {
                        // The R-prefixed report values are numbers: cost, per-click value and rate
                        // as double, click and impression counts as long.
                        model.RCost = MyConvert.ToDouble(reader[EPlan.RCost.ToString()]);
                    }
                    if (RCpcSign)
                    {
                        model.RCpc = MyConvert.ToDouble(reader[EPlan.RCpc.ToString()]);
                    }
                    if (RClickSign)
                    {
                        model.RClick = MyConvert.ToLong(reader[EPlan.RClick.ToString()]);
                    }
                    if (RImpressionSign)
                    {
                        model.RImpression = MyConvert.ToLong(reader[EPlan.RImpression.ToString()]);
                    }
                    if (RCtrSign)
                    {
                        model.RCtr = MyConvert.ToDouble(reader[EPlan.RCtr.ToString()]);
                    }
                    if (TagBackupSign)
                    {
                        // TagBackup uses the same integer encoding of MelrorixEnum.OnlineType as
                        // Tag.
                        model.TagBackup = (MelrorixEnum.OnlineType)MyConvert.ToInt(reader[EPlan.TagBackup.ToString()]);
                    }
                    if (BudgetBackupSign)
                    {
                        model.BudgetBackup = MyConvert.ToDouble(reader[EPlan.BudgetBackup.ToString()]);
                    }
                    if (ShowProbBackupSign)
                    {
                        // ShowProbBackup is read as int, while ShowProb above is read as short.
                        model.ShowProbBackup = MyConvert.ToInt(reader[EPlan.ShowProbBackup.ToString()]);
                    }
                    if (PauseBackupSign)
                    {
                        model.PauseBackup = MyConvert.ToBool(reader[EPlan.PauseBackup.ToString()]);
                    }
                    if (JoinUnionBackupSign)
                    {
                        model.JoinUnionBackup = MyConvert.ToBool(reader[EPlan.JoinUnionBackup.ToString()]);
                    }
                    if (RegionsBackupSign)
                    {
                        // The backup copies of list-valued fields use the same JSON encoding as
                        // their current-value columns.
                        model.RegionsBackup = MyJson.Deserialize<int[]>(MyConvert.ToString(reader[EPlan.RegionsBackup.ToString()]));
                    }
                    if (MobilePriceRateBackUpSign)
                    {
                        model.MobilePriceRateBackUp = MyJson.Deserialize<double>(MyConvert.ToString(reader[EPlan.MobilePriceBackup.ToString()]));
                    }
                    if (ExcludeIpsBackupSign)
                    {
                        model.ExcludeIpsBackup = MyJson.Deserialize<string[]>(MyConvert.ToString(reader[EPlan.ExcludeIpsBackup.ToString()]));
                    }
                    if (NegativeWordsBackupSign)
                    {
                        model.NegativeWordsBackup = MyJson.Deserialize<string[]>(MyConvert.ToString(reader[EPlan.NegativeWordsBackup.ToString()]));
                    }
                    if (ExactNegativeWordsBackupSign)
                    {
                        model.ExactNegativeWordsBackup = MyJson.Deserialize<string[]>(MyConvert.ToString(reader[EPlan.ExactNegativeWordsBackup.ToString()]));
                    }
                    if (CpcPlanNameBackupSign)
                    {
                        model.CpcPlanNameBackup = MyConvert.ToString(reader[EPlan.CpcPlanNameBackup.ToString()]);
                    }
                    if (OfflineTimeBackupSign)
                    {
                        model.OfflineTimeBackup = MyJson.Deserialize<List<MPlan.MOfflineTime>>(MyConvert.ToString(reader[EPlan.OfflineTimeBackup.ToString()]));
                    }
                    if (ScheduleBackupSign)
                    {
                        model.ScheduleBackup = MyJson.Deserialize<List<MPlan.MSchedule>>(MyConvert.ToString(reader[EPlan.ScheduleBackup.ToString()]));
                    }
                    // The model is added only after every selected field has been read, so a
                    // conversion that throws leaves no half-filled model in the list; the
                    // exception propagates out of the method.
                    list.Add(model);
                }
            }
            MyLog.DalSqlite.Print.Debug("End GetList");
            return list;
        }

        /// <summary>
        /// 返回BindingList
        /// </summary>
        /// <param name="key">操作对象</param>
        /// <param name="wheres">操作选项</param>
        /// <param name="sorts">排序</param>
        /// <param name="limit">页码</param>
        /// <param name="columns">更新全部列</param>
        public BindingList<MPlan> GetBindingList(DBKey key, List<SqlWhere> wheres, List<SqlSort> sorts, SqlGroup group, SqlLimit limit, params EPlan[] columns)
        {
            // Same query building, flag setup and row mapping as GetList, with the result
            // collected in a BindingList from System.ComponentModel, which raises ListChanged
            // events for data-bound controls. Changes to the column set must be made in both
            // methods.
            MyLog.DalSqlite.Print.Debug("Begin GetBindingList");

            StringBuilder strSql = new StringBuilder();
            List<SQLiteParameter> paras = new List<SQLiteParameter>();
            strSql.Append("SELECT ");
            // As in GetList, an empty projection means the full explicit column list and all Sign
            // flags true.
            if (columns == null || columns.Length == 0)
            {
                strSql.Append("Planuuid,Accountuuid,AccountID,CpcPlanId,IsNew,LocalState,Tag,RepeatTag,BudgetTag,ExcludeIpsTag,RegionsTag,NegativeWordsTag,ExactNegativeWordsTag,ShowProbTag,PauseTag,JoinUnionTag,CpcPlanNameTag,OfflineTimeTag,ScheduleTag,CpcPlanName,Budget,ShowProb,Pause,JoinUnion,UntionPrice,Status,Regions,MobilePriceRate,ExcludeIps,NegativeWords,ExactNegativeWords,OfflineTime,Schedule,IsAccountRegions,CreateTime,UpdateTime,RCost,RCpc,RClick,RImpression,RCtr,TagBackup,BudgetBackup,ShowProbBackup,PauseBackup,JoinUnionBackup,RegionsBackup,ExcludeIpsBackup,NegativeWordsBackup,ExactNegativeWordsBackup,CpcPlanNameBackup,OfflineTimeBackup,ScheduleBackup,MobilePriceRateBackup,MobilePriceRateTag");
            }
            else
            {
                foreach (EPlan item in columns)
                {
                    strSql.Append(item.ToString() + ",");
                }
                if (strSql.ToString().EndsWith(","))
                {
                    strSql.Remove(strSql.Length - 1, 1);
                }
            }
            strSql.Append(" FROM [Plan] ");

            // Where, group, sort and limit are appended exactly as in the other two readers.
            MyTools.GetWhere(wheres, ref strSql, ref paras);

            strSql.Append(MyTools.GroupToString(group));
            strSql.Append(MyTools.SortToString(sorts));
            strSql.Append(MyTools.LimitToString(limit));

            // Flag scheme identical to GetList: all true for a full load, otherwise only the
            // columns named in the projection.
            bool PlanuuidSign = columns == null || columns.Length == 0;
            bool AccountuuidSign = columns == null || columns.Length == 0;
            bool AccountIDSign = columns == null || columns.Length == 0;
            bool CpcPlanIdSign = columns == null || columns.Length == 0;
            bool IsNewSign = columns == null || columns.Length == 0;
            bool LocalStateSign = columns == null || columns.Length == 0;
            bool TagSign = columns == null || columns.Length == 0;
            bool RepeatTagSign = columns == null || columns.Length == 0;
            bool BudgetTagSign = columns == null || columns.Length == 0;
            bool ExcludeIpsTagSign = columns == null || columns.Length == 0;
            bool RegionsTagSign = columns == null || columns.Length == 0;
            bool MobilePriceRateTagSign = columns == null || columns.Length == 0;
            bool NegativeWordsTagSign = columns == null || columns.Length == 0;
            bool ExactNegativeWordsTagSign = columns == null || columns.Length == 0;
            bool ShowProbTagSign = columns == null || columns.Length == 0;
            bool PauseTagSign = columns == null || columns.Length == 0;
            bool JoinUnionTagSign = columns == null || columns.Length == 0;
            bool CpcPlanNameTagSign = columns == null || columns.Length == 0;
            bool OfflineTimeTagSign = columns == null || columns.Length == 0;
            bool ScheduleTagSign = columns == null || columns.Length == 0;
            bool CpcPlanNameSign = columns == null || columns.Length == 0;
            bool BudgetSign = columns == null || columns.Length == 0;
            bool ShowProbSign = columns == null || columns.Length == 0;
            bool PauseSign = columns == null || columns.Length == 0;
            bool JoinUnionSign = columns == null || columns.Length == 0;
            bool UntionPriceSign = columns == null || columns.Length == 0;
            bool StatusSign = columns == null || columns.Length == 0;
            bool RegionsSign = columns == null || columns.Length == 0;
            bool MobilePriceRateSign = columns == null || columns.Length == 0;
            bool ExcludeIpsSign = columns == null || columns.Length == 0;
            bool NegativeWordsSign = columns == null || columns.Length == 0;
            bool ExactNegativeWordsSign = columns == null || columns.Length == 0;
            bool OfflineTimeSign = columns == null || columns.Length == 0;
            bool ScheduleSign = columns == null || columns.Length == 0;
            bool IsAccountRegionsSign = columns == null || columns.Length == 0;
            bool CreateTimeSign = columns == null || columns.Length == 0;
            bool UpdateTimeSign = columns == null || columns.Length == 0;
            bool RCostSign = columns == null || columns.Length == 0;
            bool RCpcSign = columns == null || columns.Length == 0;
            bool RClickSign = columns == null || columns.Length == 0;
            bool RImpressionSign = columns == null || columns.Length == 0;
            bool RCtrSign = columns == null || columns.Length == 0;
            bool TagBackupSign = columns == null || columns.Length == 0;
            bool BudgetBackupSign = columns == null || columns.Length == 0;
            bool ShowProbBackupSign = columns == null || columns.Length == 0;
            bool PauseBackupSign = columns == null || columns.Length == 0;
            bool JoinUnionBackupSign = columns == null || columns.Length == 0;
            bool RegionsBackupSign = columns == null || columns.Length == 0;
            bool MobilePriceRateBackUpSign = columns == null || columns.Length == 0;
            bool ExcludeIpsBackupSign = columns == null || columns.Length == 0;
            bool NegativeWordsBackupSign = columns == null || columns.Length == 0;
            bool ExactNegativeWordsBackupSign = columns == null || columns.Length == 0;
            bool CpcPlanNameBackupSign = columns == null || columns.Length == 0;
            bool OfflineTimeBackupSign = columns == null || columns.Length == 0;
            bool ScheduleBackupSign = columns == null || columns.Length == 0;
            // The switch mirrors the one in GetList case for case.
            if (columns != null)
            {
                foreach (EPlan item in columns)
                {
                    switch (item)
                    {
                        case EPlan.Planuuid:
                            PlanuuidSign = true;
                            break;
                        case EPlan.Accountuuid:
                            AccountuuidSign = true;
                            break;
                        case EPlan.AccountID:
                            AccountIDSign = true;
                            break;
                        case EPlan.CpcPlanId:
                            CpcPlanIdSign = true;
                            break;
                        case EPlan.IsNew:
                            IsNewSign = true;
                            break;
                        case EPlan.LocalState:
                            LocalStateSign = true;
                            break;
                        case EPlan.Tag:
                            TagSign = true;
                            break;
                        case EPlan.RepeatTag:
                            RepeatTagSign = true;
                            break;
                        case EPlan.BudgetTag:
                            BudgetTagSign = true;
                            break;
                        case EPlan.ExcludeIpsTag:
                            ExcludeIpsTagSign = true;
                            break;
                        case EPlan.RegionsTag:
                            RegionsTagSign = true;
                            break;
                        case EPlan.MobilePriceRateTag:
                            MobilePriceRateTagSign = true;
                            break;
                        case EPlan.NegativeWordsTag:
                            NegativeWordsTagSign = true;
                            break;
                        case EPlan.ExactNegativeWordsTag:
                            ExactNegativeWordsTagSign = true;
                            break;
                        case EPlan.ShowProbTag:
                            ShowProbTagSign = true;
                            break;
                        case EPlan.PauseTag:
                            PauseTagSign = true;
                            break;
                        case EPlan.JoinUnionTag:
                            JoinUnionTagSign = true;
                            break;
                        case EPlan.CpcPlanNameTag:
                            CpcPlanNameTagSign = true;
                            break;
                        case EPlan.OfflineTimeTag:
                            OfflineTimeTagSign = true;
                            break;
                        case EPlan.ScheduleTag:
                            ScheduleTagSign = true;
                            break;
                        case EPlan.CpcPlanName:
                            CpcPlanNameSign = true;
                            break;
                        case EPlan.Budget:
                            BudgetSign = true;
                            break;
                        case EPlan.ShowProb:
                            ShowProbSign = true;
                            break;
                        case EPlan.Pause:
                            PauseSign = true;
                            break;
                        case EPlan.JoinUnion:
                            JoinUnionSign = true;
                            break;
                        case EPlan.UntionPrice:
                            UntionPriceSign = true;
                            break;
                        case EPlan.Status:
                            StatusSign = true;
                            break;
                        case EPlan.Regions:
                            RegionsSign = true;
                            break;
                        case EPlan.MobilePriceRate:
                            MobilePriceRateSign = true;
                            break;
                        case EPlan.ExcludeIps:
                            ExcludeIpsSign = true;
                            break;
                        case EPlan.NegativeWords:
                            NegativeWordsSign = true;
                            break;
                        case EPlan.ExactNegativeWords:
                            ExactNegativeWordsSign = true;
                            break;
                        case EPlan.OfflineTime:
                            OfflineTimeSign = true;
                            break;
                        case EPlan.Schedule:
                            ScheduleSign = true;
                            break;
                        case EPlan.IsAccountRegions:
                            IsAccountRegionsSign = true;
                            break;
                        case EPlan.CreateTime:
                            CreateTimeSign = true;
                            break;
                        case EPlan.UpdateTime:
                            UpdateTimeSign = true;
                            break;
                        case EPlan.RCost:
                            RCostSign = true;
                            break;
                        case EPlan.RCpc:
                            RCpcSign = true;
                            break;
                        case EPlan.RClick:
                            RClickSign = true;
                            break;
                        case EPlan.RImpression:
                            RImpressionSign = true;
                            break;
                        case EPlan.RCtr:
                            RCtrSign = true;
                            break;
                        case EPlan.TagBackup:
                            TagBackupSign = true;
                            break;
                        case EPlan.BudgetBackup:
                            BudgetBackupSign = true;
                            break;
                        case EPlan.ShowProbBackup:
                            ShowProbBackupSign = true;
                            break;
                        case EPlan.PauseBackup:
                            PauseBackupSign = true;
                            break;
                        case EPlan.JoinUnionBackup:
                            JoinUnionBackupSign = true;
                            break;
                        case EPlan.RegionsBackup:
                            RegionsBackupSign = true;
                            break;
                        // MobilePriceBackup again switches on the flag that has Rate in its name.
                        case EPlan.MobilePriceBackup:
                            MobilePriceRateBackUpSign = true;
                            break;
                        case EPlan.ExcludeIpsBackup:
                            ExcludeIpsBackupSign = true;
                            break;
                        case EPlan.NegativeWordsBackup:
                            NegativeWordsBackupSign = true;
                            break;
                        case EPlan.ExactNegativeWordsBackup:
                            ExactNegativeWordsBackupSign = true;
                            break;
                        case EPlan.CpcPlanNameBackup:
                            CpcPlanNameBackupSign = true;
                            break;
                        case EPlan.OfflineTimeBackup:
                            OfflineTimeBackupSign = true;
                            break;
                        case EPlan.ScheduleBackup:
                            ScheduleBackupSign = true;
                            break;
                        default:
                            break;
                    }
                }
            }
            // Filled as rows are read; an empty result returns an empty BindingList.
            BindingList<MPlan> list = new BindingList<MPlan>();
            // The reader is disposed when the using block ends, including when a conversion
            // throws.
            using (SQLiteDataReader reader = ManagerSqlite.GetSQLiteDataReader(key, strSql.ToString(), paras.ToArray()))
            {
                while (reader.Read())
                {
                    MPlan model = new MPlan();
                    if (PlanuuidSign)
                    {
                        // Planuuid is taken with the object's own ToString here instead of
                        // MyConvert.ToString; a database NULL arrives as DBNull, whose ToString is
                        // an empty string.
                        model.Planuuid = reader[EPlan.Planuuid.ToString()].ToString();
                    }
                    if (AccountuuidSign)
                    {
                        model.Accountuuid = MyConvert.ToString(reader[EPlan.Accountuuid.ToString()]);
                    }
                    if (AccountIDSign)
                    {
                        model.AccountID = MyConvert.ToLong(reader[EPlan.AccountID.ToString()]);
                    }
                    if (CpcPlanIdSign)
                    {
                        model.CpcPlanId = MyConvert.ToLong(reader[EPlan.CpcPlanId.ToString()]);
                    }
                    if (IsNewSign)
                    {
                        model.IsNew = MyConvert.ToShort(reader[EPlan.IsNew.ToString()]);
                    }
                    // LocalState and Tag are cast from integers to their MelrorixEnum types in the
                    // same way as in GetList.
                    if (LocalStateSign)
                    {
                        model.LocalState = (MelrorixEnum.ErrorCode)MyConvert.ToInt(reader[EPlan.LocalState.ToString()]);
                    }
                    if (TagSign)
                    {
                        model.Tag = (MelrorixEnum.OnlineType)MyConvert.ToInt(reader[EPlan.Tag.ToString()]);
                    }
                    if (RepeatTagSign)
                    {
                        model.RepeatTag = MyConvert.ToInt(reader[EPlan.RepeatTag.ToString()]);
                    }
                    if (BudgetTagSign)
                    {
                        model.BudgetTag = (MelrorixEnum.ColumnState)MyConvert.ToShort((reader[EPlan.BudgetTag.ToString()]));
                    }
                    if (ExcludeIpsTagSign)
                    {
                        model.ExcludeIpsTag = (MelrorixEnum.ColumnState)MyConvert.ToShort((reader[EPlan.ExcludeIpsTag.ToString()]));
                    }
                    if (RegionsTagSign)
                    {
                        model.RegionsTag = (MelrorixEnum.ColumnState)MyConvert.ToShort((reader[EPlan.RegionsTag.ToString()]));
                    }
                    if (MobilePriceRateTagSign)
                    {
                        model.MobilePriceRateTag = (MelrorixEnum.ColumnState)MyConvert.ToShort((reader[EPlan.MobilePriceRateTag.ToString()]));
                    }
                    if (NegativeWordsTagSign)
                    {
                        model.NegativeWordsTag = (MelrorixEnum.ColumnState)MyConvert.ToShort((reader[EPlan.NegativeWordsTag.ToString()]));
                    }
                    if (ExactNegativeWordsTagSign)
                    {
                        model.ExactNegativeWordsTag = (MelrorixEnum.ColumnState)MyConvert.ToShort((reader[EPlan.ExactNegativeWordsTag.ToString()]));
                    }
                    if (ShowProbTagSign)
                    {
                        model.ShowProbTag = (MelrorixEnum.ColumnState)MyConvert.ToShort((reader[EPlan.ShowProbTag.ToString()]));
                    }
                    if (PauseTagSign)
                    {
                        model.PauseTag = (MelrorixEnum.ColumnState)MyConvert.ToShort((reader[EPlan.PauseTag.ToString()]));
                    }
                    if (JoinUnionTagSign)
                    {
                        model.JoinUnionTag = (MelrorixEnum.ColumnState)MyConvert.ToShort((reader[EPlan.JoinUnionTag.ToString()]));
                    }
                    if (CpcPlanNameTagSign)
                    {
                        model.CpcPlanNameTag = (MelrorixEnum.ColumnState)MyConvert.ToShort((reader[EPlan.CpcPlanNameTag.ToString()]));
                    }
                    if (OfflineTimeTagSign)
                    {
                        model.OfflineTimeTag = (MelrorixEnum.ColumnState)MyConvert.ToShort((reader[EPlan.OfflineTimeTag.ToString()]));
                    }
                    if (ScheduleTagSign)
                    {
                        model.ScheduleTag = (MelrorixEnum.ColumnState)MyConvert.ToShort((reader[EPlan.ScheduleTag.ToString()]));
                    }
                    if (CpcPlanNameSign)
                    {
                        model.CpcPlanName = MyConvert.ToString(reader[EPlan.CpcPlanName.ToString()]);
                    }
                    if (BudgetSign)
                    {
                        model.Budget = MyConvert.ToDouble(reader[EPlan.Budget.ToString()]);
                    }
                    if (ShowProbSign)
                    {
                        model.ShowProb = MyConvert.ToShort(reader[EPlan.ShowProb.ToString()]);
                    }
                    if (PauseSign)
                    {
                        model.Pause = MyConvert.ToBool(reader[EPlan.Pause.ToString()]);
                    }
                    if (JoinUnionSign)
                    {
                        model.JoinUnion = MyConvert.ToBool(reader[EPlan.JoinUnion.ToString()]);
                    }
                    if (UntionPriceSign)
                    {
                        model.UntionPrice = MyConvert.ToDouble(reader[EPlan.UntionPrice.ToString()]);
                    }
                    if (StatusSign)
                    {
                        model.Status = (MelrorixEnum.StatusAll)MyConvert.ToShort(reader[EPlan.Status.ToString()]);
                    }
                    // JSON columns are parsed with MyJson exactly as in GetList.
                    if (RegionsSign)
                    {
                        model.Regions = MyJson.Deserialize<int[]>(MyConvert.ToString(reader[EPlan.Regions.ToString()]));
                    }
                    if (MobilePriceRateSign)
                    {
                        model.MobilePriceRate = MyConvert.ToDouble(reader[EPlan.MobilePriceRate.ToString()]);
                    }
                    if (ExcludeIpsSign)
                    {
                        model.ExcludeIps = MyJson.Deserialize<string[]>(MyConvert.ToString(reader[EPlan.ExcludeIps.ToString()]));
                    }
                    if (NegativeWordsSign)
                    {
                        model.NegativeWords = MyJson.Deserialize<string[]>(MyConvert.ToString(reader[EPlan.NegativeWords.ToString()]));
                    }
                    if (ExactNegativeWordsSign)
                    {
                        model.ExactNegativeWords = MyJson.Deserialize<string[]>(MyConvert.ToString(reader[EPlan.ExactNegativeWords.ToString()]));
                    }
                    if (OfflineTimeSign)
                    {
                        model.OfflineTime = MyJson.Deserialize<List<MPlan.MOfflineTime>>(MyConvert.ToString(reader[EPlan.OfflineTime.ToString()]));
                    }
                    if (ScheduleSign)
                    {
                        model.Schedule = MyJson.Deserialize<List<MPlan.MSchedule>>(MyConvert.ToString(reader[EPlan.Schedule.ToString()]));
                    }
                    if (IsAccountRegionsSign)
                    {
                        model.IsAccountRegions = MyConvert.ToShort(reader[EPlan.IsAccountRegions.ToString()]);
                    }
                    if (CreateTimeSign)
                    {
                        model.CreateTime = MyConvert.ToDateTime(reader[EPlan.CreateTime.ToString()]);
                    }
                    if (UpdateTimeSign)
                    {
                        model.UpdateTime = MyConvert.ToDateTime(reader[EPlan.UpdateTime.ToString()]);
                    }
                    if (RCostSign)
                    {
                        model.RCost = MyConvert.ToDouble(reader[EPlan.RCost.ToString()]);
                    }
                    if (RCpcSign)
                    {
                        model.RCpc = MyConvert.ToDouble(reader[EPlan.RCpc.ToString()]);
                    }
                    if (RClickSign)
                    {
                        model.RClick = MyConvert.ToLong(reader[EPlan.RClick.ToString()]);
                    }
                    if (RImpressionSign)
                    {
                        model.RImpression = MyConvert.ToLong(reader[EPlan.RImpression.ToString()]);
                    }
                    if (RCtrSign)
                    {
                        model.RCtr = MyConvert.ToDouble(reader[EPlan.RCtr.ToString()]);
                    }
                    if (TagBackupSign)
                    {
                        model.TagBackup = (MelrorixEnum.OnlineType)MyConvert.ToInt(reader[EPlan.TagBackup.ToString()]);
                    }
                    if (BudgetBackupSign)
                    {
                        model.BudgetBackup = MyConvert.ToDouble(reader[EPlan.BudgetBackup.ToString()]);
                    }
                    if (ShowProbBackupSign)
                    {
                        model.ShowProbBackup = MyConvert.ToInt(reader[EPlan.ShowProbBackup.ToString()]);
                    }
                    if (PauseBackupSign)
                    {
                        model.PauseBackup = MyConvert.ToBool(reader[EPlan.PauseBackup.ToString()]);
                    }
                    if (JoinUnionBackupSign)
                    {
                        model.JoinUnionBackup = MyConvert.ToBool(reader[EPlan.JoinUnionBackup.ToString()]);
                    }
                    if (RegionsBackupSign)
                    {
                        model.RegionsBackup = MyJson.Deserialize<int[]>(MyConvert.ToString(reader[EPlan.RegionsBackup.ToString()]));
                    }
                    // The MobilePriceBackup column is parsed as a JSON double, as in GetList.
                    if (MobilePriceRateBackUpSign)
                    {
                        model.MobilePriceRateBackUp = MyJson.Deserialize<double>(MyConvert.ToString(reader[EPlan.MobilePriceBackup.ToString()]));
                    }
                    if (ExcludeIpsBackupSign)
                    {
                        model.ExcludeIpsBackup = MyJson.Deserialize<string[]>(MyConvert.ToString(reader[EPlan.ExcludeIpsBackup.ToString()]));
                    }
                    if (NegativeWordsBackupSign)
                    {
                        model.NegativeWordsBackup = MyJson.Deserialize<string[]>(MyConvert.ToString(reader[EPlan.NegativeWordsBackup.ToString()]));
                    }
                    if (ExactNegativeWordsBackupSign)
                    {
                        model.ExactNegativeWordsBackup = MyJson.Deserialize<string[]>(MyConvert.ToString(reader[EPlan.ExactNegativeWordsBackup.ToString()]));
                    }
                    if (CpcPlanNameBackupSign)
                    {
                        model.CpcPlanNameBackup = MyConvert.ToString(reader[EPlan.CpcPlanNameBackup.ToString()]);
                    }
                    if (OfflineTimeBackupSign)
                    {
                        model.OfflineTimeBackup = MyJson.Deserialize<List<MPlan.MOfflineTime>>(MyConvert.ToString(reader[EPlan.OfflineTimeBackup.ToString()]));
                    }
                    if (ScheduleBackupSign)
                    {
                        model.ScheduleBackup = MyJson.Deserialize<List<MPlan.MSchedule>>(MyConvert.ToString(reader[EPlan.ScheduleBackup.ToString()]));
                    }
                    list.Add(model);
                }
            }
            // Only the successful path logs the end message; an exception during reading leaves
            // this method before it.
            MyLog.DalSqlite.Print.Debug("End GetBindingList");
            return list;
        }

        /// <summary>
        /// 插入所有项
        /// 不建议批量插入大数据量，会造成内存大量占用，在列表插入
        /// </summary>
        /// <param name="key">操作对象</param>
        /// <param name="list">推广计划列表</param>
        public void Insert(DBKey key, List<MPlan> list, AsyncCallback InsertAsyncCallbackEvent)
        {
            // A null or empty list returns at once, before any log, connection, transaction or
            // callback, so the caller gets no Start or Stop notification in that case.
            if (list == null || list.Count < 1)
            {
                return;
            }
            MyLog.DalSqlite.Print.Debug("Begin Inser Plan");
            // The state object is shared by every callback invocation. State stays Start for the
            // periodic progress calls and changes only to StopSuccess after the commit or
            // StopError after a rollback.
            InsertAsyncCallbackEventResult callBackResult = new InsertAsyncCallbackEventResult();
            callBackResult.State = MyAsyncCallbackModel.StateType.Start;
            callBackResult.Totality = list.Count;

            // The transaction is opened on the connection the key maps to, and the insert command
            // is attached to that same connection; since SQLite transactions belong to a
            // connection, every row written in the loop commits or rolls back together.
            SQLiteConnection sqliteConn = ManagerConnection.GetSQLiteConnection(key);
            using (DbTransaction trans = sqliteConn.BeginTransaction())
            {
                try
                {
                    // Each EPlan name is turned into a string once here. The same string serves as
                    // column name, as the placeholder after an @ and as the parameter name, so a
                    // column added to the INSERT must appear in all three places and get a value
                    // in the loop.
                    StringBuilder sbsql = new StringBuilder(2048);
                    string Planuuid = EPlan.Planuuid.ToString();
                    string Accountuuid = EPlan.Accountuuid.ToString();
                    string AccountID = EPlan.AccountID.ToString();
                    string CpcPlanId = EPlan.CpcPlanId.ToString();
                    string IsNew = EPlan.IsNew.ToString();
                    string LocalState = EPlan.LocalState.ToString();
                    string Tag = EPlan.Tag.ToString();
                    string RepeatTag = EPlan.RepeatTag.ToString();
                    string BudgetTag = EPlan.BudgetTag.ToString();
                    string ExcludeIpsTag = EPlan.ExcludeIpsTag.ToString();
                    string RegionsTag = EPlan.RegionsTag.ToString();
                    string MobilePriceRateTag = EPlan.MobilePriceRateTag.ToString();
                    string NegativeWordsTag = EPlan.NegativeWordsTag.ToString();
                    string ExactNegativeWordsTag = EPlan.ExactNegativeWordsTag.ToString();
                    string ShowProbTag = EPlan.ShowProbTag.ToString();
                    string PauseTag = EPlan.PauseTag.ToString();
                    string JoinUnionTag = EPlan.JoinUnionTag.ToString();
                    string CpcPlanNameTag = EPlan.CpcPlanNameTag.ToString();
                    string OfflineTimeTag = EPlan.OfflineTimeTag.ToString();
                    string ScheduleTag = EPlan.ScheduleTag.ToString();
                    string CpcPlanName = EPlan.CpcPlanName.ToString();
                    string Budget = EPlan.Budget.ToString();
                    string ShowProb = EPlan.ShowProb.ToString();
                    string Pause = EPlan.Pause.ToString();
                    string JoinUnion = EPlan.JoinUnion.ToString();
                    string UntionPrice = EPlan.UntionPrice.ToString();
                    string Status = EPlan.Status.ToString();
                    string Regions = EPlan.Regions.ToString();
                    string MobilePriceRate = EPlan.MobilePriceRate.ToString();
                    string ExcludeIps = EPlan.ExcludeIps.ToString();
                    string NegativeWords = EPlan.NegativeWords.ToString();
                    string ExactNegativeWords = EPlan.ExactNegativeWords.ToString();
                    string OfflineTime = EPlan.OfflineTime.ToString();
                    string Schedule = EPlan.Schedule.ToString();
                    string IsAccountRegions = EPlan.IsAccountRegions.ToString();
                    string CreateTime = EPlan.CreateTime.ToString();
                    string UpdateTime = EPlan.UpdateTime.ToString();
                    string RCost = EPlan.RCost.ToString();
                    string RCpc = EPlan.RCpc.ToString();
                    string RClick = EPlan.RClick.ToString();
                    string RImpression = EPlan.RImpression.ToString();
                    string RCtr = EPlan.RCtr.ToString();
                    string TagBackup = EPlan.TagBackup.ToString();
                    string BudgetBackup = EPlan.BudgetBackup.ToString();
                    string ShowProbBackup = EPlan.ShowProbBackup.ToString();
                    string PauseBackup = EPlan.PauseBackup.ToString();
                    string JoinUnionBackup = EPlan.JoinUnionBackup.ToString();
                    string RegionsBackup = EPlan.RegionsBackup.ToString();
                    // This local is named with Rate but holds the name of EPlan.MobilePriceBackup,
                    // so that is the column written from model.MobilePriceRateBackUp.
                    string MobilePriceRateBackup = EPlan.MobilePriceBackup.ToString();
                    string ExcludeIpsBackup = EPlan.ExcludeIpsBackup.ToString();
                    string NegativeWordsBackup = EPlan.NegativeWordsBackup.ToString();
                    string ExactNegativeWordsBackup = EPlan.ExactNegativeWordsBackup.ToString();
                    string CpcPlanNameBackup = EPlan.CpcPlanNameBackup.ToString();
                    string OfflineTimeBackup = EPlan.OfflineTimeBackup.ToString();
                    string ScheduleBackup = EPlan.ScheduleBackup.ToString();

                    // The column list and the VALUES list are built in the same order, one
                    // placeholder per column; the last entry of each is appended without a
                    // trailing comma.
                    sbsql.Append("INSERT INTO [Plan] (");
                    sbsql.Append(Planuuid + ",");
                    sbsql.Append(Accountuuid + ",");
                    sbsql.Append(AccountID + ",");
                    sbsql.Append(CpcPlanId + ",");
                    sbsql.Append(IsNew + ",");
                    sbsql.Append(LocalState + ",");
                    sbsql.Append(Tag + ",");
                    sbsql.Append(RepeatTag + ",");
                    sbsql.Append(BudgetTag + ",");
                    sbsql.Append(ExcludeIpsTag + ",");
                    sbsql.Append(RegionsTag + ",");
                    sbsql.Append(MobilePriceRateTag + ",");
                    sbsql.Append(NegativeWordsTag + ",");
                    sbsql.Append(ExactNegativeWordsTag + ",");
                    sbsql.Append(ShowProbTag + ",");
                    sbsql.Append(PauseTag + ",");
                    sbsql.Append(JoinUnionTag + ",");
                    sbsql.Append(CpcPlanNameTag + ",");
                    sbsql.Append(OfflineTimeTag + ",");
                    sbsql.Append(ScheduleTag + ",");
                    sbsql.Append(CpcPlanName + ",");
                    sbsql.Append(Budget + ",");
                    sbsql.Append(ShowProb + ",");
                    sbsql.Append(Pause + ",");
                    sbsql.Append(JoinUnion + ",");
                    sbsql.Append(UntionPrice + ",");
                    sbsql.Append(Status + ",");
                    sbsql.Append(Regions + ",");
                    sbsql.Append(MobilePriceRate + ",");
                    sbsql.Append(ExcludeIps + ",");
                    sbsql.Append(NegativeWords + ",");
                    sbsql.Append(ExactNegativeWords + ",");
                    sbsql.Append(OfflineTime + ",");
                    sbsql.Append(Schedule + ",");
                    sbsql.Append(IsAccountRegions + ",");
                    sbsql.Append(CreateTime + ",");
                    sbsql.Append(UpdateTime + ",");
                    sbsql.Append(RCost + ",");
                    sbsql.Append(RCpc + ",");
                    sbsql.Append(RClick + ",");
                    sbsql.Append(RImpression + ",");
                    sbsql.Append(RCtr + ",");
                    sbsql.Append(TagBackup + ",");
                    sbsql.Append(BudgetBackup + ",");
                    sbsql.Append(ShowProbBackup + ",");
                    sbsql.Append(PauseBackup + ",");
                    sbsql.Append(JoinUnionBackup + ",");
                    sbsql.Append(RegionsBackup + ",");
                    sbsql.Append(MobilePriceRateBackup + ",");
                    sbsql.Append(ExcludeIpsBackup + ",");
                    sbsql.Append(NegativeWordsBackup + ",");
                    sbsql.Append(ExactNegativeWordsBackup + ",");
                    sbsql.Append(CpcPlanNameBackup + ",");
                    sbsql.Append(OfflineTimeBackup + ",");
                    sbsql.Append(ScheduleBackup);
                    // Every placeholder is the column name with @ in front, for example @Budget
                    // for the Budget column.
                    sbsql.Append(") VALUES (");
                    sbsql.Append("@" + Planuuid + ",");
                    sbsql.Append("@" + Accountuuid + ",");
                    sbsql.Append("@" + AccountID + ",");
                    sbsql.Append("@" + CpcPlanId + ",");
                    sbsql.Append("@" + IsNew + ",");
                    sbsql.Append("@" + LocalState + ",");
                    sbsql.Append("@" + Tag + ",");
                    sbsql.Append("@" + RepeatTag + ",");
                    sbsql.Append("@" + BudgetTag + ",");
                    sbsql.Append("@" + ExcludeIpsTag + ",");
                    sbsql.Append("@" + RegionsTag + ",");
                    sbsql.Append("@" + MobilePriceRateTag + ",");
                    sbsql.Append("@" + NegativeWordsTag + ",");
                    sbsql.Append("@" + ExactNegativeWordsTag + ",");
                    sbsql.Append("@" + ShowProbTag + ",");
                    sbsql.Append("@" + PauseTag + ",");
                    sbsql.Append("@" + JoinUnionTag + ",");
                    sbsql.Append("@" + CpcPlanNameTag + ",");
                    sbsql.Append("@" + OfflineTimeTag + ",");
                    sbsql.Append("@" + ScheduleTag + ",");
                    sbsql.Append("@" + CpcPlanName + ",");
                    sbsql.Append("@" + Budget + ",");
                    sbsql.Append("@" + ShowProb + ",");
                    sbsql.Append("@" + Pause + ",");
                    sbsql.Append("@" + JoinUnion + ",");
                    sbsql.Append("@" + UntionPrice + ",");
                    sbsql.Append("@" + Status + ",");
                    sbsql.Append("@" + Regions + ",");
                    sbsql.Append("@" + MobilePriceRate + ",");
                    sbsql.Append("@" + ExcludeIps + ",");
                    sbsql.Append("@" + NegativeWords + ",");
                    sbsql.Append("@" + ExactNegativeWords + ",");
                    sbsql.Append("@" + OfflineTime + ",");
                    sbsql.Append("@" + Schedule + ",");
                    sbsql.Append("@" + IsAccountRegions + ",");
                    sbsql.Append("@" + CreateTime + ",");
                    sbsql.Append("@" + UpdateTime + ",");
                    sbsql.Append("@" + RCost + ",");
                    sbsql.Append("@" + RCpc + ",");
                    sbsql.Append("@" + RClick + ",");
                    sbsql.Append("@" + RImpression + ",");
                    sbsql.Append("@" + RCtr + ",");
                    sbsql.Append("@" + TagBackup + ",");
                    sbsql.Append("@" + BudgetBackup + ",");
                    sbsql.Append("@" + ShowProbBackup + ",");
                    sbsql.Append("@" + PauseBackup + ",");
                    sbsql.Append("@" + JoinUnionBackup + ",");
                    sbsql.Append("@" + RegionsBackup + ",");
                    sbsql.Append("@" + MobilePriceRateBackup + ",");
                    sbsql.Append("@" + ExcludeIpsBackup + ",");
                    sbsql.Append("@" + NegativeWordsBackup + ",");
                    sbsql.Append("@" + ExactNegativeWordsBackup + ",");
                    sbsql.Append("@" + CpcPlanNameBackup + ",");
                    sbsql.Append("@" + OfflineTimeBackup + ",");
                    sbsql.Append("@" + ScheduleBackup);
                    sbsql.Append(")");

                    // A single command is created for the whole list and re-executed per row, with
                    // only parameter values changing; the using block disposes it before the
                    // commit below.
                    using (SQLiteCommand insertCmd = new SQLiteCommand())
                    {
                        insertCmd.Connection = sqliteConn;
                        insertCmd.CommandText = sbsql.ToString();
                        // Parameters are created by name only; their values are assigned per model
                        // inside the loop and looked up by the same names.
                        insertCmd.Parameters.Add(new SQLiteParameter(Planuuid));
                        insertCmd.Parameters.Add(new SQLiteParameter(Accountuuid));
                        insertCmd.Parameters.Add(new SQLiteParameter(AccountID));
                        insertCmd.Parameters.Add(new SQLiteParameter(CpcPlanId));
                        insertCmd.Parameters.Add(new SQLiteParameter(IsNew));
                        insertCmd.Parameters.Add(new SQLiteParameter(LocalState));
                        insertCmd.Parameters.Add(new SQLiteParameter(Tag));
                        insertCmd.Parameters.Add(new SQLiteParameter(RepeatTag));
                        insertCmd.Parameters.Add(new SQLiteParameter(BudgetTag));
                        insertCmd.Parameters.Add(new SQLiteParameter(ExcludeIpsTag));
                        insertCmd.Parameters.Add(new SQLiteParameter(RegionsTag));
                        insertCmd.Parameters.Add(new SQLiteParameter(MobilePriceRateTag));
                        insertCmd.Parameters.Add(new SQLiteParameter(NegativeWordsTag));
                        insertCmd.Parameters.Add(new SQLiteParameter(ExactNegativeWordsTag));
                        insertCmd.Parameters.Add(new SQLiteParameter(ShowProbTag));
                        insertCmd.Parameters.Add(new SQLiteParameter(PauseTag));
                        insertCmd.Parameters.Add(new SQLiteParameter(JoinUnionTag));
                        insertCmd.Parameters.Add(new SQLiteParameter(CpcPlanNameTag));
                        insertCmd.Parameters.Add(new SQLiteParameter(OfflineTimeTag));
                        insertCmd.Parameters.Add(new SQLiteParameter(ScheduleTag));
                        insertCmd.Parameters.Add(new SQLiteParameter(CpcPlanName));
                        insertCmd.Parameters.Add(new SQLiteParameter(Budget));
                        insertCmd.Parameters.Add(new SQLiteParameter(ShowProb));
                        insertCmd.Parameters.Add(new SQLiteParameter(Pause));
                        insertCmd.Parameters.Add(new SQLiteParameter(JoinUnion));
                        insertCmd.Parameters.Add(new SQLiteParameter(UntionPrice));
                        insertCmd.Parameters.Add(new SQLiteParameter(Status));
                        insertCmd.Parameters.Add(new SQLiteParameter(Regions));
                        insertCmd.Parameters.Add(new SQLiteParameter(MobilePriceRate));
                        insertCmd.Parameters.Add(new SQLiteParameter(ExcludeIps));
                        insertCmd.Parameters.Add(new SQLiteParameter(NegativeWords));
                        insertCmd.Parameters.Add(new SQLiteParameter(ExactNegativeWords));
                        insertCmd.Parameters.Add(new SQLiteParameter(OfflineTime));
                        insertCmd.Parameters.Add(new SQLiteParameter(Schedule));
                        insertCmd.Parameters.Add(new SQLiteParameter(IsAccountRegions));
                        insertCmd.Parameters.Add(new SQLiteParameter(CreateTime));
                        insertCmd.Parameters.Add(new SQLiteParameter(UpdateTime));
                        insertCmd.Parameters.Add(new SQLiteParameter(RCost));
                        insertCmd.Parameters.Add(new SQLiteParameter(RCpc));
                        insertCmd.Parameters.Add(new SQLiteParameter(RClick));
                        insertCmd.Parameters.Add(new SQLiteParameter(RImpression));
                        insertCmd.Parameters.Add(new SQLiteParameter(RCtr));
                        insertCmd.Parameters.Add(new SQLiteParameter(TagBackup));
                        insertCmd.Parameters.Add(new SQLiteParameter(BudgetBackup));
                        insertCmd.Parameters.Add(new SQLiteParameter(ShowProbBackup));
                        insertCmd.Parameters.Add(new SQLiteParameter(PauseBackup));
                        insertCmd.Parameters.Add(new SQLiteParameter(JoinUnionBackup));
                        insertCmd.Parameters.Add(new SQLiteParameter(RegionsBackup));
                        insertCmd.Parameters.Add(new SQLiteParameter(MobilePriceRateBackup));
                        insertCmd.Parameters.Add(new SQLiteParameter(ExcludeIpsBackup));
                        insertCmd.Parameters.Add(new SQLiteParameter(NegativeWordsBackup));
                        insertCmd.Parameters.Add(new SQLiteParameter(ExactNegativeWordsBackup));
                        insertCmd.Parameters.Add(new SQLiteParameter(CpcPlanNameBackup));
                        insertCmd.Parameters.Add(new SQLiteParameter(OfflineTimeBackup));
                        insertCmd.Parameters.Add(new SQLiteParameter(ScheduleBackup));
                        // Prepare is called once after all parameters exist, so the statement text
                        // is compiled before the first row instead of on every execution.
                        insertCmd.Prepare();
                        foreach (MPlan model in list)
                        {
                            // A model with a null or empty Planuuid gets a new value from
                            // UUIDGenerator.NewUUID for the Plan type. That value is only bound to
                            // the parameter; model.Planuuid itself is left unchanged, so the
                            // caller's object does not learn the stored uuid.
                            insertCmd.Parameters[Planuuid].Value = string.IsNullOrEmpty(model.Planuuid) ? UUIDGenerator.NewUUID(key, MelrorixEnum.UUIDGeneratorType.Plan) : model.Planuuid;
                            insertCmd.Parameters[Accountuuid].Value = model.Accountuuid;
                            insertCmd.Parameters[AccountID].Value = model.AccountID;
                            insertCmd.Parameters[CpcPlanId].Value = model.CpcPlanId;
                            // IsNew is not taken from the model but derived from Tag: 1 when Tag
                            // is AddLocal or Copy, otherwise 0. A model with Tag AddLocal and
                            // IsNew 0 is therefore stored with IsNew 1.
                            insertCmd.Parameters[IsNew].Value = (model.Tag == MelrorixEnum.OnlineType.AddLocal || model.Tag == MelrorixEnum.OnlineType.Copy) ? 1 : 0;
                            // Enum-typed values are bound as their integer value, which is what
                            // the readers cast back to the enums.
                            insertCmd.Parameters[LocalState].Value = (int)model.LocalState;
                            insertCmd.Parameters[Tag].Value = (int)model.Tag;
                            insertCmd.Parameters[RepeatTag].Value = model.RepeatTag;
                            insertCmd.Parameters[BudgetTag].Value = (int)model.BudgetTag;
                            insertCmd.Parameters[ExcludeIpsTag].Value = (int)model.ExcludeIpsTag;
                            insertCmd.Parameters[RegionsTag].Value = (int)model.RegionsTag;
                            insertCmd.Parameters[MobilePriceRateTag].Value = (int)model.MobilePriceRateTag;
                            insertCmd.Parameters[NegativeWordsTag].Value = (int)model.NegativeWordsTag;
                            insertCmd.Parameters[ExactNegativeWordsTag].Value = (int)model.ExactNegativeWordsTag;
                            insertCmd.Parameters[ShowProbTag].Value = (int)model.ShowProbTag;
                            insertCmd.Parameters[PauseTag].Value = (int)model.PauseTag;
                            insertCmd.Parameters[JoinUnionTag].Value = (int)model.JoinUnionTag;
                            insertCmd.Parameters[CpcPlanNameTag].Value = (int)model.CpcPlanNameTag;
                            insertCmd.Parameters[OfflineTimeTag].Value = (int)model.OfflineTimeTag;
                            insertCmd.Parameters[ScheduleTag].Value = (int)model.ScheduleTag;
                            // The name and the plain numeric and boolean fields are bound as they
                            // are, without conversion.
                            insertCmd.Parameters[CpcPlanName].Value = model.CpcPlanName;
                            insertCmd.Parameters[Budget].Value = model.Budget;
                            insertCmd.Parameters[ShowProb].Value = model.ShowProb;
                            insertCmd.Parameters[Pause].Value = model.Pause;
                            insertCmd.Parameters[JoinUnion].Value = model.JoinUnion;
                            insertCmd.Parameters[UntionPrice].Value = model.UntionPrice;
                            insertCmd.Parameters[Status].Value = (int)model.Status;
                            // List-valued fields are stored as JSON text produced by
                            // MyJson.SerializeObject, unlike Update, which replaces an empty
                            // negative-word list with the text [""].
                            insertCmd.Parameters[Regions].Value = MyJson.SerializeObject(model.Regions);
                            insertCmd.Parameters[MobilePriceRate].Value = model.MobilePriceRate;
                            insertCmd.Parameters[ExcludeIps].Value = MyJson.SerializeObject(model.ExcludeIps);
                            insertCmd.Parameters[NegativeWords].Value = MyJson.SerializeObject(model.NegativeWords);
                            insertCmd.Parameters[ExactNegativeWords].Value = MyJson.SerializeObject(model.ExactNegativeWords);
                            insertCmd.Parameters[OfflineTime].Value = MyJson.SerializeObject(model.OfflineTime);
                            insertCmd.Parameters[Schedule].Value = MyJson.SerializeObject(model.Schedule);
                            insertCmd.Parameters[IsAccountRegions].Value = model.IsAccountRegions;
                            // CreateTime and UpdateTime are stored exactly as the model holds
                            // them; this method does not stamp either one.
                            insertCmd.Parameters[CreateTime].Value = model.CreateTime;
                            insertCmd.Parameters[UpdateTime].Value = model.UpdateTime;
                            insertCmd.Parameters[RCost].Value = model.RCost;
                            insertCmd.Parameters[RCpc].Value = model.RCpc;
                            insertCmd.Parameters[RClick].Value = model.RClick;
                            insertCmd.Parameters[RImpression].Value = model.RImpression;
                            insertCmd.Parameters[RCtr].Value = model.RCtr;
                            insertCmd.Parameters[TagBackup].Value = (int)model.TagBackup;
                            insertCmd.Parameters[BudgetBackup].Value = model.BudgetBackup;
                            insertCmd.Parameters[ShowProbBackup].Value = model.ShowProbBackup;
                            insertCmd.Parameters[PauseBackup].Value = model.PauseBackup;
                            insertCmd.Parameters[JoinUnionBackup].Value = model.JoinUnionBackup;
                            insertCmd.Parameters[RegionsBackup].Value = MyJson.SerializeObject(model.RegionsBackup);
                            // The backup of the mobile price rate is bound as the double itself,
                            // into the column named by EPlan.MobilePriceBackup.
                            insertCmd.Parameters[MobilePriceRateBackup].Value = model.MobilePriceRateBackUp;
                            insertCmd.Parameters[ExcludeIpsBackup].Value = MyJson.SerializeObject(model.ExcludeIpsBackup);
                            insertCmd.Parameters[NegativeWordsBackup].Value = MyJson.SerializeObject(model.NegativeWordsBackup);
                            insertCmd.Parameters[ExactNegativeWordsBackup].Value = MyJson.SerializeObject(model.ExactNegativeWordsBackup);
                            insertCmd.Parameters[CpcPlanNameBackup].Value = model.CpcPlanNameBackup;
                            insertCmd.Parameters[OfflineTimeBackup].Value = MyJson.SerializeObject(model.OfflineTimeBackup);
                            insertCmd.Parameters[ScheduleBackup].Value = MyJson.SerializeObject(model.ScheduleBackup);
                            // One execution per model, all inside the transaction opened above; a
                            // failure on any row jumps to the catch block and rolls back every row
                            // written so far.
                            insertCmd.ExecuteNonQuery();
                            // The counter only advances when a callback exists, and a progress
                            // call fires on every 5000th row. With 12000 rows the callback sees
                            // 5000 and 10000 with State still Start, then the final call after the
                            // commit.
                            if (InsertAsyncCallbackEvent != null)
                            {
                                callBackResult.CurrentNumber++;
                                if (callBackResult.CurrentNumber % 5000 == 0)
                                {
                                    InsertAsyncCallbackEvent.Invoke(new RENNOTIA.Model.Common.MyAsyncResult(callBackResult));
                                }
                            }
                        }
                    }
                    MyLog.DalSqlite.Print.Debug("Commit Insert Plan");
                    // The commit happens before StopSuccess is reported, so a callback that sees
                    // StopSuccess can rely on the rows being stored.
                    trans.Commit();
                    MyLog.DalSqlite.Print.Debug("End Insert Plan");
                    callBackResult.State = MyAsyncCallbackModel.StateType.StopSuccess;
                    // CurrentNumber is forced to the total for the final report, so it reads
                    // complete even when no callback counted the rows.
                    callBackResult.CurrentNumber = callBackResult.Totality;
                    if (InsertAsyncCallbackEvent != null)
                    {
                        InsertAsyncCallbackEvent.Invoke(new RENNOTIA.Model.Common.MyAsyncResult(callBackResult));
                    }
                }
                catch (Exception exp)
                {
                    MyLog.DalSqlite.Print.Debug("Rollback Insert Plan", exp);
                    trans.Rollback();
                    callBackResult.State = MyAsyncCallbackModel.StateType.StopError;
                    if (InsertAsyncCallbackEvent != null)
                    {
                        InsertAsyncCallbackEvent.Invoke(new RENNOTIA.Model.Common.MyAsyncResult(callBackResult));
                    }
                    // Only an error whose message contains "database or disk is full" is rethrown
                    // to the caller; every other failure is known to the caller only through the
                    // StopError callback and the debug log.
                    if (exp.Message.Contains("database or disk is full"))
                    {
                        throw exp;
                    }
                }
                finally
                {
                    // Setting the parameter to null only clears this method's own reference; the
                    // caller's list and its models are unchanged.
                    list = null;
                }
            }
        }

        /// <summary>
        /// 更新所有列,更新状态凡是本地的不能更新
        /// 建议批量更新少量数据,大量数据过大内存
        /// </summary>
        /// <param name="key">操作对象</param>
        /// <param name="list">推广计划列表</param>
        public void Update(DBKey key, List<MPlan> list, AsyncCallback UpdateAsyncCallbackEvnet)
        {
            // A null or empty list returns without opening a transaction or calling the callback.
            if (list == null || list.Count < 1)
            {
                return;
            }
            MyLog.DalSqlite.Print.Debug("Begin Update Plan");

            // Same reporting scheme as Insert, with Tag set to EnumUpdateQualityProgressType.Plan
            // to identify what kind of items the progress refers to.
            UpdateAsyncCallbackEvnetResult callBackResult = new UpdateAsyncCallbackEvnetResult();
            callBackResult.State = MyAsyncCallbackModel.StateType.Start;
            callBackResult.Totality = list.Count;
            callBackResult.Tag = EnumUpdateQualityProgressType.Plan;

            SQLiteConnection sqliteConn = ManagerConnection.GetSQLiteConnection(key);
            // One transaction covers the whole list. On any exception it is rolled back and StopError
            // is reported; with no callback to report it to, the exception is rethrown.
            DbTransaction trans = sqliteConn.BeginTransaction();
            try
            {
                // Each model gets its own UPDATE statement and parameter list, because the set of
                // columns written depends on that model's IsEnabled_ flags.
                foreach (MPlan model in list)
                {
                    StringBuilder sbsql = new StringBuilder(2048);
                    List<SQLiteParameter> paras = new List<SQLiteParameter>();
                    sbsql.Append("UPDATE [Plan] SET ");

                    // The Planuuid parameter is always added, even though Planuuid never appears
                    // in the SET part; it is consumed by the WHERE clause appended after the
                    // flags.
                    paras.Add(new SQLiteParameter() { ParameterName = EPlan.Planuuid.ToString(), Value = model.Planuuid });
                    // Each IsEnabled_ flag on the model decides whether that column is written.
                    // With only IsEnabled_Budget and IsEnabled_Pause set, the statement becomes
                    // "UPDATE [Plan] SET Budget=@Budget,Pause=@Pause WHERE Planuuid=@Planuuid".
                    if (model.IsEnabled_Accountuuid)
                    {
                        sbsql.Append(EPlan.Accountuuid.ToString() + "=@" + EPlan.Accountuuid.ToString() + ",");
                        paras.Add(new SQLiteParameter() { ParameterName = EPlan.Accountuuid.ToString(), Value = model.Accountuuid });
                    }
                    if (model.IsEnabled_AccountID)
                    {
                        sbsql.Append(EPlan.AccountID.ToString() + "=@" + EPlan.AccountID.ToString() + ",");
                        paras.Add(new SQLiteParameter() { ParameterName = EPlan.AccountID.ToString(), Value = model.AccountID });
                    }
                    if (model.IsEnabled_CpcPlanId)
                    {
                        sbsql.Append(EPlan.CpcPlanId.ToString() + "=@" + EPlan.CpcPlanId.ToString() + ",");
                        paras.Add(new SQLiteParameter() { ParameterName = EPlan.CpcPlanId.ToString(), Value = model.CpcPlanId });
                    }
                    if (model.IsEnabled_IsNew)
                    {
                        sbsql.Append(EPlan.IsNew.ToString() + "=@" + EPlan.IsNew.ToString() + ",");
                        // IsNew is taken from the model here, whereas Insert derives it from Tag.
                        paras.Add(new SQLiteParameter() { ParameterName = EPlan.IsNew.ToString(), Value = model.IsNew });
                    }
                    if (model.IsEnabled_LocalState)
                    {
                        sbsql.Append(EPlan.LocalState.ToString() + "=@" + EPlan.LocalState.ToString() + ",");
                        // Enum-typed columns are written as their integer values, in the same
                        // encoding as Insert.
                        paras.Add(new SQLiteParameter() { ParameterName = EPlan.LocalState.ToString(), Value = (int)model.LocalState });
                    }
                    if (model.IsEnabled_Tag)
                    {
                        sbsql.Append(EPlan.Tag.ToString() + "=@" + EPlan.Tag.ToString() + ",");
                        paras.Add(new SQLiteParameter() { ParameterName = EPlan.Tag.ToString(), Value = (int)model.Tag });
                    }
                    if (model.IsEnabled_RepeatTag)
                    {
                        sbsql.Append(EPlan.RepeatTag.ToString() + "=@" + EPlan.RepeatTag.ToString() + ",");
                        paras.Add(new SQLiteParameter() { ParameterName = EPlan.RepeatTag.ToString(), Value = model.RepeatTag });
                    }
                    if (model.IsEnabled_BudgetTag)
                    {
                        sbsql.Append(EPlan.BudgetTag.ToString() + "=@" + EPlan.BudgetTag.ToString() + ",");
                        paras.Add(new SQLiteParameter() { ParameterName = EPlan.BudgetTag.ToString(), Value = (int)model.BudgetTag });
                    }
                    if (model.IsEnabled_ExcludeIpsTag)
                    {
                        sbsql.Append(EPlan.ExcludeIpsTag.ToString() + "=@" + EPlan.ExcludeIpsTag.ToString() + ",");
                        paras.Add(new SQLiteParameter() { ParameterName = EPlan.ExcludeIpsTag.ToString(), Value = (int)model.ExcludeIpsTag });
                    }
                    if (model.IsEnabled_RegionsTag)
                    {
                        sbsql.Append(EPlan.RegionsTag.ToString() + "=@" + EPlan.RegionsTag.ToString() + ",");
                        paras.Add(new SQLiteParameter() { ParameterName = EPlan.RegionsTag.ToString(), Value = (int)model.RegionsTag });
                    }
                    if (model.IsEnabled_MobilePriceRateTag)
                    {
                        sbsql.Append(EPlan.MobilePriceRateTag.ToString() + "=@" + EPlan.MobilePriceRateTag.ToString() + ",");
                        paras.Add(new SQLiteParameter() { ParameterName = EPlan.MobilePriceRateTag.ToString(), Value = (int)model.MobilePriceRateTag });
                    }
                    if (model.IsEnabled_NegativeWordsTag)
                    {
                        sbsql.Append(EPlan.NegativeWordsTag.ToString() + "=@" + EPlan.NegativeWordsTag.ToString() + ",");
                        paras.Add(new SQLiteParameter() { ParameterName = EPlan.NegativeWordsTag.ToString(), Value = (int)model.NegativeWordsTag });
                    }
                    if (model.IsEnabled_ExactNegativeWordsTag)
                    {
                        sbsql.Append(EPlan.ExactNegativeWordsTag.ToString() + "=@" + EPlan.ExactNegativeWordsTag.ToString() + ",");
                        paras.Add(new SQLiteParameter() { ParameterName = EPlan.ExactNegativeWordsTag.ToString(), Value = (int)model.ExactNegativeWordsTag });
                    }
                    if (model.IsEnabled_ShowProbTag)
                    {
                        sbsql.Append(EPlan.ShowProbTag.ToString() + "=@" + EPlan.ShowProbTag.ToString() + ",");
                        paras.Add(new SQLiteParameter() { ParameterName = EPlan.ShowProbTag.ToString(), Value = (int)model.ShowProbTag });
                    }
                    if (model.IsEnabled_PauseTag)
                    {
                        sbsql.Append(EPlan.PauseTag.ToString() + "=@" + EPlan.PauseTag.ToString() + ",");
                        paras.Add(new SQLiteParameter() { ParameterName = EPlan.PauseTag.ToString(), Value = (int)model.PauseTag });
                    }
                    if (model.IsEnabled_JoinUnionTag)
                    {
                        sbsql.Append(EPlan.JoinUnionTag.ToString() + "=@" + EPlan.JoinUnionTag.ToString() + ",");
                        paras.Add(new SQLiteParameter() { ParameterName = EPlan.JoinUnionTag.ToString(), Value = (int)model.JoinUnionTag });
                    }
                    if (model.IsEnabled_CpcPlanNameTag)
                    {
                        sbsql.Append(EPlan.CpcPlanNameTag.ToString() + "=@" + EPlan.CpcPlanNameTag.ToString() + ",");
                        paras.Add(new SQLiteParameter() { ParameterName = EPlan.CpcPlanNameTag.ToString(), Value = (int)model.CpcPlanNameTag });
                    }
                    if (model.IsEnabled_OfflineTimeTag)
                    {
                        sbsql.Append(EPlan.OfflineTimeTag.ToString() + "=@" + EPlan.OfflineTimeTag.ToString() + ",");
                        paras.Add(new SQLiteParameter() { ParameterName = EPlan.OfflineTimeTag.ToString(), Value = (int)model.OfflineTimeTag });
                    }
                    if (model.IsEnabled_ScheduleTag)
                    {
                        sbsql.Append(EPlan.ScheduleTag.ToString() + "=@" + EPlan.ScheduleTag.ToString() + ",");
                        paras.Add(new SQLiteParameter() { ParameterName = EPlan.ScheduleTag.ToString(), Value = (int)model.ScheduleTag });
                    }
                    if (model.IsEnabled_CpcPlanName)
                    {
                        sbsql.Append(EPlan.CpcPlanName.ToString() + "=@" + EPlan.CpcPlanName.ToString() + ",");
                        paras.Add(new SQLiteParameter() { ParameterName = EPlan.CpcPlanName.ToString(), Value = model.CpcPlanName });
                    }
                    if (model.IsEnabled_Budget)
                    {
                        sbsql.Append(EPlan.Budget.ToString() + "=@" + EPlan.Budget.ToString() + ",");
                        paras.Add(new SQLiteParameter() { ParameterName = EPlan.Budget.ToString(), Value = model.Budget });
                    }
                    if (model.IsEnabled_ShowProb)
                    {
                        sbsql.Append(EPlan.ShowProb.ToString() + "=@" + EPlan.ShowProb.ToString() + ",");
                        paras.Add(new SQLiteParameter() { ParameterName = EPlan.ShowProb.ToString(), Value = model.ShowProb });
                    }
                    if (model.IsEnabled_Pause)
                    {
                        sbsql.Append(EPlan.Pause.ToString() + "=@" + EPlan.Pause.ToString() + ",");
                        paras.Add(new SQLiteParameter() { ParameterName = EPlan.Pause.ToString(), Value = model.Pause });
                    }
                    if (model.IsEnabled_JoinUnion)
                    {
                        sbsql.Append(EPlan.JoinUnion.ToString() + "=@" + EPlan.JoinUnion.ToString() + ",");
                        paras.Add(new SQLiteParameter() { ParameterName = EPlan.JoinUnion.ToString(), Value = model.JoinUnion });
                    }
                    if (model.IsEnabled_UntionPrice)
                    {
                        sbsql.Append(EPlan.UntionPrice.ToString() + "=@" + EPlan.UntionPrice.ToString() + ",");
                        paras.Add(new SQLiteParameter() { ParameterName = EPlan.UntionPrice.ToString(), Value = model.UntionPrice });
                    }
                    if (model.IsEnabled_Status)
                    {
                        sbsql.Append(EPlan.Status.ToString() + "=@" + EPlan.Status.ToString() + ",");
                        paras.Add(new SQLiteParameter() { ParameterName = EPlan.Status.ToString(), Value = (int)model.Status });
                    }
                    if (model.IsEnabled_Regions)
                    {
                        sbsql.Append(EPlan.Regions.ToString() + "=@" + EPlan.Regions.ToString() + ",");
                        // Regions and the other list fields are serialized to JSON with MyJson
                        // before being bound.
                        paras.Add(new SQLiteParameter() { ParameterName = EPlan.Regions.ToString(), Value = MyJson.SerializeObject(model.Regions) });
                    }
                    if (model.IsEnabled_MobilePriceRate)
                    {
                        sbsql.Append(EPlan.MobilePriceRate.ToString() + "=@" + EPlan.MobilePriceRate.ToString() + ",");
                        paras.Add(new SQLiteParameter() { ParameterName = EPlan.MobilePriceRate.ToString(), Value = model.MobilePriceRate });
                    }
                    if (model.IsEnabled_ExcludeIps)
                    {
                        sbsql.Append(EPlan.ExcludeIps.ToString() + "=@" + EPlan.ExcludeIps.ToString() + ",");
                        paras.Add(new SQLiteParameter() { ParameterName = EPlan.ExcludeIps.ToString(), Value = MyJson.SerializeObject(model.ExcludeIps) });
                    }
                    if (model.IsEnabled_NegativeWords)
                    {
                        sbsql.Append(EPlan.NegativeWords.ToString() + "=@" + EPlan.NegativeWords.ToString() + ",");
                        // An empty or null NegativeWords array is stored as the literal JSON text
                        // [""], an array holding one empty string, instead of whatever MyJson
                        // would produce for null or an empty array.
                        paras.Add(new SQLiteParameter() { ParameterName = EPlan.NegativeWords.ToString(), Value = model.NegativeWords == null || model.NegativeWords.Length == 0 ? "[\"\"]" : MyJson.SerializeObject(model.NegativeWords) });
                    }
                    if (model.IsEnabled_ExactNegativeWords)
                    {
                        sbsql.Append(EPlan.ExactNegativeWords.ToString() + "=@" + EPlan.ExactNegativeWords.ToString() + ",");
                        // ExactNegativeWords gets the same substitution: null or empty becomes the
                        // text [""].
                        paras.Add(new SQLiteParameter() { ParameterName = EPlan.ExactNegativeWords.ToString(), Value = model.ExactNegativeWords == null || model.ExactNegativeWords.Length == 0 ? "[\"\"]" : MyJson.SerializeObject(model.ExactNegativeWords) });
                    }
                    if (model.IsEnabled_OfflineTime)
                    {
                        sbsql.Append(EPlan.OfflineTime.ToString() + "=@" + EPlan.OfflineTime.ToString() + ",");
                        paras.Add(new SQLiteParameter() { ParameterName = EPlan.OfflineTime.ToString(), Value = MyJson.SerializeObject(model.OfflineTime) });
                    }
                    if (model.IsEnabled_Schedule)
                    {
                        sbsql.Append(EPlan.Schedule.ToString() + "=@" + EPlan.Schedule.ToString() + ",");
                        paras.Add(new SQLiteParameter() { ParameterName = EPlan.Schedule.ToString(), Value = MyJson.SerializeObject(model.Schedule) });
                    }
                    if (model.IsEnabled_IsAccountRegions)
                    {
                        sbsql.Append(EPlan.IsAccountRegions.ToString() + "=@" + EPlan.IsAccountRegions.ToString() + ",");
                        paras.Add(new SQLiteParameter() { ParameterName = EPlan.IsAccountRegions.ToString(), Value = model.IsAccountRegions });
                    }
                    if (model.IsEnabled_CreateTime)
                    {
                        sbsql.Append(EPlan.CreateTime.ToString() + "=@" + EPlan.CreateTime.ToString() + ",");
                        // Timestamps are written only when their flag is set, so an update does
                        // not touch UpdateTime unless the caller enabled it.
                        paras.Add(new SQLiteParameter() { ParameterName = EPlan.CreateTime.ToString(), Value = model.CreateTime });
                    }
                    if (model.IsEnabled_UpdateTime)
                    {
                        sbsql.Append(EPlan.UpdateTime.ToString() + "=@" + EPlan.UpdateTime.ToString() + ",");
                        paras.Add(new SQLiteParameter() { ParameterName = EPlan.UpdateTime.ToString(), Value = model.UpdateTime });
                    }
                    if (model.IsEnabled_RCost)
                    {
                        sbsql.Append(EPlan.RCost.ToString() + "=@" + EPlan.RCost.ToString() + ",");
                        paras.Add(new SQLiteParameter() { ParameterName = EPlan.RCost.ToString(), Value = model.RCost });
                    }
                    if (model.IsEnabled_RCpc)
                    {
                        sbsql.Append(EPlan.RCpc.ToString() + "=@" + EPlan.RCpc.ToString() + ",");
                        paras.Add(new SQLiteParameter() { ParameterName = EPlan.RCpc.ToString(), Value = model.RCpc });
                    }
                    if (model.IsEnabled_RClick)
                    {
                        sbsql.Append(EPlan.RClick.ToString() + "=@" + EPlan.RClick.ToString() + ",");
                        paras.Add(new SQLiteParameter() { ParameterName = EPlan.RClick.ToString(), Value = model.RClick });
                    }
                    if (model.IsEnabled_RImpression)
                    {
                        sbsql.Append(EPlan.RImpression.ToString() + "=@" + EPlan.RImpression.ToString() + ",");
                        paras.Add(new SQLiteParameter() { ParameterName = EPlan.RImpression.ToString(), Value = model.RImpression });
                    }
                    if (model.IsEnabled_RCtr)
                    {
                        sbsql.Append(EPlan.RCtr.ToString() + "=@" + EPlan.RCtr.ToString() + ",");
                        paras.Add(new SQLiteParameter() { ParameterName = EPlan.RCtr.ToString(), Value = model.RCtr });
                    }
                    if (model.IsEnabled_TagBackup)
                    {
                        sbsql.Append(EPlan.TagBackup.ToString() + "=@" + EPlan.TagBackup.ToString() + ",");
                        paras.Add(new SQLiteParameter() { ParameterName = EPlan.TagBackup.ToString(), Value = (int)model.TagBackup });
                    }
                    if (model.IsEnabled_BudgetBackup)
                    {
                        sbsql.Append(EPlan.BudgetBackup.ToString() + "=@" + EPlan.BudgetBackup.ToString() + ",");
                        paras.Add(new SQLiteParameter() { ParameterName = EPlan.BudgetBackup.ToString(), Value = model.BudgetBackup });
                    }
                    if (model.IsEnabled_ShowProbBackup)
                    {
                        sbsql.Append(EPlan.ShowProbBackup.ToString() + "=@" + EPlan.ShowProbBackup.ToString() + ",");
                        paras.Add(new SQLiteParameter() { ParameterName = EPlan.ShowProbBackup.ToString(), Value = model.ShowProbBackup });
                    }
                    if (model.IsEnabled_PauseBackup)
                    {
                        sbsql.Append(EPlan.PauseBackup.ToString() + "=@" + EPlan.PauseBackup.ToString() + ",");
                        paras.Add(new SQLiteParameter() { ParameterName = EPlan.PauseBackup.ToString(), Value = model.PauseBackup });
                    }
                    if (model.IsEnabled_JoinUnionBackup)
                    {
                        sbsql.Append(EPlan.JoinUnionBackup.ToString() + "=@" + EPlan.JoinUnionBackup.ToString() + ",");
                        paras.Add(new SQLiteParameter() { ParameterName = EPlan.JoinUnionBackup.ToString(), Value = model.JoinUnionBackup });
                    }
                    if (model.IsEnabled_RegionsBackup)
                    {
                        sbsql.Append(EPlan.RegionsBackup.ToString() + "=@" + EPlan.RegionsBackup.ToString() + ",");
                        paras.Add(new SQLiteParameter() { ParameterName = EPlan.RegionsBackup.ToString(), Value = MyJson.SerializeObject(model.RegionsBackup) });
                    }
                    // The model flag IsEnabled_MobilePriceBackup writes
                    // model.MobilePriceRateBackUp into the column named by
                    // EPlan.MobilePriceBackup.
                    if (model.IsEnabled_MobilePriceBackup)
                    {
                        sbsql.Append(EPlan.MobilePriceBackup.ToString() + "=@" + EPlan.MobilePriceBackup.ToString() + ",");
                        paras.Add(new SQLiteParameter() { ParameterName = EPlan.MobilePriceBackup.ToString(), Value = model.MobilePriceRateBackUp });
                    }
                    if (model.IsEnabled_ExcludeIpsBackup)
                    {
                        sbsql.Append(EPlan.ExcludeIpsBackup.ToString() + "=@" + EPlan.ExcludeIpsBackup.ToString() + ",");
                        paras.Add(new SQLiteParameter() { ParameterName = EPlan.ExcludeIpsBackup.ToString(), Value = MyJson.SerializeObject(model.ExcludeIpsBackup) });
                    }
                    if (model.IsEnabled_NegativeWordsBackup)
                    {
                        sbsql.Append(EPlan.NegativeWordsBackup.ToString() + "=@" + EPlan.NegativeWordsBackup.ToString() + ",");
                        paras.Add(new SQLiteParameter() { ParameterName = EPlan.NegativeWordsBackup.ToString(), Value = MyJson.SerializeObject(model.NegativeWordsBackup) });
                    }
                    if (model.IsEnabled_ExactNegativeWordsBackup)
                    {
                        sbsql.Append(EPlan.ExactNegativeWordsBackup.ToString() + "=@" + EPlan.ExactNegativeWordsBackup.ToString() + ",");
                        paras.Add(new SQLiteParameter() { ParameterName = EPlan.ExactNegativeWordsBackup.ToString(), Value = MyJson.SerializeObject(model.ExactNegativeWordsBackup) });
                    }
                    if (model.IsEnabled_CpcPlanNameBackup)
                    {
                        sbsql.Append(EPlan.CpcPlanNameBackup.ToString() + "=@" + EPlan.CpcPlanNameBackup.ToString() + ",");
                        paras.Add(new SQLiteParameter() { ParameterName = EPlan.CpcPlanNameBackup.ToString(), Value = model.CpcPlanNameBackup });
                    }
                    if (model.IsEnabled_OfflineTimeBackup)
                    {
                        sbsql.Append(EPlan.OfflineTimeBackup.ToString() + "=@" + EPlan.OfflineTimeBackup.ToString() + ",");
                        paras.Add(new SQLiteParameter() { ParameterName = EPlan.OfflineTimeBackup.ToString(), Value = MyJson.SerializeObject(model.OfflineTimeBackup) });
                    }
                    if (model.IsEnabled_ScheduleBackup)
                    {
                        sbsql.Append(EPlan.ScheduleBackup.ToString() + "=@" + EPlan.ScheduleBackup.ToString() + ",");
                        paras.Add(new SQLiteParameter() { ParameterName = EPlan.ScheduleBackup.ToString(), Value = MyJson.SerializeObject(model.ScheduleBackup) });
                    }
                    // Drops the comma left after the last SET entry. A model with no IsEnabled_ flag
                    // set has nothing to write and runs no statement.
                    bool hasSet = sbsql.ToString().EndsWith(",");
                    if (hasSet)
                    {
                        sbsql.Remove(sbsql.Length - 1, 1);
                    }
                    // The WHERE text is appended whether or not anything was set; when hasSet is
                    // false the finished text is simply not run. A model whose Planuuid is null
                    // binds NULL, which the equality test matches against no row.
                    sbsql.Append(" WHERE " + EPlan.Planuuid.ToString() + "=@" + EPlan.Planuuid.ToString());
                    if (hasSet)
                        ManagerSqlite.ExecuteNonQuery(key, sbsql.ToString(), paras.ToArray());
                    // Progress is counted per model, including models that ran no statement, and
                    // reported on every 30th one: 95 models give calls at 30, 60 and 90, then the
                    // final call with CurrentNumber 95.
                    if (UpdateAsyncCallbackEvnet != null)
                    {
                        callBackResult.CurrentNumber++;
                        if (callBackResult.CurrentNumber % 30 == 0 && UpdateAsyncCallbackEvnet != null)
                        {
                            UpdateAsyncCallbackEvnet.Invoke(new RENNOTIA.Model.Common.MyAsyncResult(callBackResult));
                        }
                    }
                }
                MyLog.DalSqlite.Print.Debug("Commit Update Plan");
                // All per-model statements are committed together after the loop; the final
                // callback follows the commit.
                trans.Commit();
                MyLog.DalSqlite.Print.Debug("End Update Plan");
                callBackResult.State = MyAsyncCallbackModel.StateType.StopSuccess;
                callBackResult.CurrentNumber = callBackResult.Totality;
                if (UpdateAsyncCallbackEvnet != null)
                {
                    UpdateAsyncCallbackEvnet.Invoke(new RENNOTIA.Model.Common.MyAsyncResult(callBackResult));
                }
            }
            catch (Exception exp)
            {
                MyLog.DalSqlite.Print.Debug("Rollback Update Plan", exp);
                trans.Rollback();
                callBackResult.State = MyAsyncCallbackModel.StateType.StopError;
                if (UpdateAsyncCallbackEvnet != null)
                {
                    UpdateAsyncCallbackEvnet.Invoke(new RENNOTIA.Model.Common.MyAsyncResult(callBackResult));
                }
                else
                {
                    // A bare throw keeps the original exception and its stack trace for the
                    // caller.
                    throw;
                }
            }
            finally
            {
                // Clears only the local reference; the caller's list is untouched.
                list = null;
            }
        }

        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="key">操作对象</param>
        /// <param name="wheres">操作标记</param>
        public void Delete(DBKey key, List<SqlWhere> wheres, AsyncCallback DeleteAsyncCallbackEvnet)
        {
            // There is no guard on wheres; what gets deleted is decided entirely by the text
            // MyTools.GetWhere appends, and if it appends no condition the statement applies to
            // every row of [Plan].
            MyLog.DalSqlite.Print.Debug("Begin Delete Plan");
            // Totality is not set in this method, and the callback is only called once, with
            // StopSuccess or StopError; there is no progress call.
            DeleteAsyncCallbackEvnetResult callBackResult = new DeleteAsyncCallbackEvnetResult();
            callBackResult.State = MyAsyncCallbackModel.StateType.Start;
            SQLiteConnection sqliteConn = ManagerConnection.GetSQLiteConnection(key);
            // The transaction is taken on the key's connection before the statement runs, so the
            // delete commits or rolls back as one unit on that connection.
            DbTransaction trans = sqliteConn.BeginTransaction();
            StringBuilder sbsql = new StringBuilder();
            List<SQLiteParameter> paras = new List<SQLiteParameter>();
            try
            {
                sbsql.Append("DELETE FROM [Plan] ");
                // The where builder fills both the text and the parameters, which are passed
                // together to ManagerSqlite below.
                MyTools.GetWhere(wheres, ref sbsql, ref paras);
                ManagerSqlite.ExecuteNonQuery(key, sbsql.ToString(), paras.ToArray());
                MyLog.DalSqlite.Print.Debug("Commit Delete Plan");
                trans.Commit();
                MyLog.DalSqlite.Print.Debug("End Delete Plan");
                callBackResult.State = MyAsyncCallbackModel.StateType.StopSuccess;
                callBackResult.CurrentNumber = callBackResult.Totality;
                if (DeleteAsyncCallbackEvnet != null)
                {
                    DeleteAsyncCallbackEvnet.Invoke(new RENNOTIA.Model.Common.MyAsyncResult(callBackResult));
                }
            }
            catch (Exception exp)
            {
                MyLog.DalSqlite.Print.Debug("Rollback Delete Plan " + sbsql.ToString(), exp);
                trans.Rollback();
                callBackResult.State = MyAsyncCallbackModel.StateType.StopError;
                if (DeleteAsyncCallbackEvnet != null)
                {
                    DeleteAsyncCallbackEvnet.Invoke(new RENNOTIA.Model.Common.MyAsyncResult(callBackResult));
                }
            }
            finally
            {
                // These assignments only drop local references; the caller's wheres list is not
                // changed.
                sbsql = null;
                paras = null;
                wheres = null;
            }
        }

        /// <summary>
        /// 取Sum(column) from Plan 
        /// </summary>
        public object ExecuteScalar(DBKey key, string column, List<SqlWhere> wheres, List<SqlSort> sorts, SqlGroup group, SqlLimit limit)
        {
            // Runs "SELECT column FROM [Plan]" plus the where part and returns the first value
            // ManagerSqlite reports. The column argument is pasted into the text unchanged, so it
            // can be any expression, for example SUM(Budget) or COUNT(1).
            MyLog.DalSqlite.Print.Debug("Begin ExecuteScalar Plan");
            StringBuilder strSql = new StringBuilder();
            List<SQLiteParameter> paras = new List<SQLiteParameter>();
            try
            {
                // No space follows the table name here, so the text produced by MyTools.GetWhere
                // is placed directly after [Plan].
                strSql.Append("SELECT " + column + " FROM [Plan]");
                MyTools.GetWhere(wheres, ref strSql, ref paras);

                return ManagerSqlite.ExecuteScalar(key, strSql.ToString(), paras.ToArray());
            }
            catch (Exception e)
            {
                MyLog.DalSqlite.Print.Debug("ExecuteScalar Plan " + strSql.ToString(), e);
                return null;
            }
            finally
            {
                strSql = null;
                paras = null;
                wheres = null;
                // Because this log sits in finally, the end message is written after both a normal
                // return and a failure.
                MyLog.DalSqlite.Print.Debug("End ExecuteScalar Plan");
            }
        }

        /// <summary>
        /// 数据修正
        /// </summary>
        /// <param name="columns">操作列</param>
        public void DataValidation(DBKey key, params EValidationcolumn[] columns)
        {
            // A null array returns without touching the database. Each requested validation
            // appends one or more complete statements ending in semicolons, and the whole batch
            // later runs as one call inside one transaction.
            if (columns == null)
            {
                return;
            }
            StringBuilder sbsql = new StringBuilder(512);
            foreach (EValidationcolumn item in columns)
            {
                switch (item)
                {
                    // Both Tag statements depend on their order. The first sets tag to 2 on rows
                    // with tag 0 where any per-field tag column is 1; the second sets tag to 0 on
                    // rows whose tag is none of 1, 6, 3 or 7 and whose per-field tags are all 0. A
                    // row with tag 0 and BudgetTag 1 becomes 2 and stays 2, while a row with tag 2
                    // and every field tag 0 goes back to 0.
                    case EValidationcolumn.Tag:
                        //微调
                        sbsql.AppendLine("update plan set tag=2 where  tag=0 and (BudgetTag=1 or ExcludeIpsTag=1 or RegionsTag=1 or NegativeWordsTag=1 or ExactNegativeWordsTag=1 or ShowProbTag=1 or PauseTag=1 or JoinUnionTag=1 or CpcPlanNameTag=1 or OfflineTimeTag=1 or ScheduleTag=1);");
                        //修正
                        sbsql.AppendLine("update plan set tag=0 where  tag!=1 and tag !=6 and  tag !=3 and tag !=7 and BudgetTag=0 and ExcludeIpsTag=0 and RegionsTag=0 and NegativeWordsTag=0 and ExactNegativeWordsTag=0 and ShowProbTag=0 and PauseTag=0 and JoinUnionTag=0 and CpcPlanNameTag=0 and OfflineTimeTag=0 and ScheduleTag=0;");
                        break;
                    // RepTag first clears SystemRepTag back to None on every row, then marks as
                    // SystemRepTag each row still at None whose repeattag occurs on more than one
                    // row of the table. For repeattag values 5, 5 and 7 on rows that are all None,
                    // the two rows with 5 are marked and the row with 7 is not.
                    case EValidationcolumn.RepTag:
                        sbsql.AppendLine("update plan set localstate=" + (int)MelrorixEnum.ErrorCode.None + "  where localstate =" + (int)MelrorixEnum.ErrorCode.SystemRepTag + ";");
                        // The duplicate count covers every row regardless of its localstate, but
                        // only rows at None are marked, so a duplicated row holding another error
                        // state keeps that state.
                        sbsql.AppendLine("update plan set localstate=" + (int)MelrorixEnum.ErrorCode.SystemRepTag + "  where localstate =" + (int)MelrorixEnum.ErrorCode.None + " and repeattag in (select repeattag from(select repeattag,count(1) as num from plan  group by repeattag) as t where t.num>1);");
                        break;
                    default:
                        break;
                }
            }
            // The transaction is opened on the key's connection and the batch is passed to
            // ManagerSqlite with no parameters, since every value in these statements is written
            // into the text.
            SQLiteConnection Conn = ManagerConnection.GetSQLiteConnection(key);
            DbTransaction trans = Conn.BeginTransaction();
            try
            {
                ManagerSqlite.ExecuteNonQuery(key, sbsql.ToString(), null);
                trans.Commit();
            }
            catch (Exception exp)
            {

                // Errors are logged with the full batch text and rolled back, and are not
                // rethrown; the caller cannot tell from the return whether the correction
                // happened.
                MyLog.DalSqlite.Print.Error("DataValidation KeyWord " + sbsql.ToString(), exp);
                trans.Rollback();
            }
        }

        /// <summary>
        /// 数据修正
        /// </summary>
        /// <param name="key"></param>
        /// <param name="planuuids">推广计划uuid</param>
        /// <param name="aRepTags">需要验证不重发的推广计划id</param>
        /// <param name="bRepTags">需要验证重发的推广计划id</param>
        /// <param name="columns">验证列</param>
        public void DataValidation(DBKey key, string[] planuuids, string[] aRepTags, string[] bRepTags, params EValidationcolumn[] columns)
        {
            // Restricts the repeat-tag correction to a given set of plans, binding every uuid and
            // tag as a parameter instead of writing values into the text. The Tag case does
            // nothing in this overload.
            if (columns == null)
            {
                return;
            }
            StringBuilder sb = new StringBuilder(512);
            List<SQLiteParameter> paras = new List<SQLiteParameter>();
            // The three placeholder lists are built once, with distinct prefixes, and all of their
            // parameters go into the one paras list. The statements below can use each list twice
            // because a named parameter may appear several times in one statement.
            string planuuidNames = ToParameterNames("planuuid", planuuids, paras);
            string aRepTagNames = ToParameterNames("aRepTag", aRepTags, paras);
            string bRepTagNames = ToParameterNames("bRepTag", bRepTags, paras);
            foreach (EValidationcolumn item in columns)
            {
                switch (item)
                {
                    case EValidationcolumn.Tag:
                        break;
                    case EValidationcolumn.RepTag:
                        // Nothing is generated when planuuids is null, so a call without uuids
                        // never corrects anything.
                        if (planuuids != null)
                        {
                            if (aRepTags != null && aRepTags.Length > 0)
                            {
                                // aRepTags statement: for rows among the given plans whose
                                // repeattag is one of aRepTags, localstate is set to None when
                                // that repeattag occurs at most once within those plans. The count
                                // looks only at the given plans, not the whole table, and the
                                // statement does not check the row's current localstate.
                                sb.Append("update [plan] set localstate=" + (int)MelrorixEnum.ErrorCode.None + " where repeattag in (" + aRepTagNames + ") and planuuid in (" + planuuidNames + ") and repeattag in (select repeattag from (select repeattag,count(1) as num from [plan] where repeattag in (" + aRepTagNames + ") and planuuid in (" + planuuidNames + ") group by repeattag) as t where t.num<=1);");
                            }
                            if (bRepTags != null && bRepTags.Length > 0)
                            {
                                // bRepTags statement: among the given plans, rows whose repeattag
                                // is in bRepTags and occurs more than once within those plans get
                                // SystemRepTag. With plans p1, p2 and p3 where p1 and p2 share the
                                // listed repeattag 9, p1 and p2 are marked and p3 is untouched.
                                sb.Append("update [plan] set localstate=" + (int)MelrorixEnum.ErrorCode.SystemRepTag + " where repeattag in (" + bRepTagNames + ") and planuuid in (" + planuuidNames + ") and repeattag in (select repeattag from (select repeattag,count(1) as num from [plan] where repeattag in (" + bRepTagNames + ") and planuuid in (" + planuuidNames + ") group by repeattag) as t where t.num>1);");
                            }
                        }
                        break;
                    default:
                        break;
                }
            }
            // When no statement was generated, the method returns before taking a connection or
            // opening a transaction.
            if (sb.Length == 0)
            {
                return;
            }
            SQLiteConnection Conn = ManagerConnection.GetSQLiteConnection(key);
            DbTransaction trans = Conn.BeginTransaction();
            try
            {
                // The batch runs with the parameters built above; failures are logged with the
                // batch text, rolled back and not rethrown.
                ManagerSqlite.ExecuteNonQuery(key, sb.ToString(), paras.ToArray());
                trans.Commit();
            }
            catch (Exception exp)
            {
                MyLog.DalSqlite.Print.Error("DataValidation Plan " + sb.ToString(), exp);
                trans.Rollback();
            }
        }

        /// <summary>
        /// 生成参数名列表并加入参数
        /// </summary>
        /// <param name="prefix">参数名前缀</param>
        /// <param name="values">参数值</param>
        /// <param name="paras">参数列表</param>
        /// <returns>以逗号分隔的参数名</returns>
        private static string ToParameterNames(string prefix, string[] values, List<SQLiteParameter> paras)
        {
            // A null array yields an empty string and adds no parameters. Otherwise it returns a
            // comma-separated placeholder list and adds a parameter per value: prefix "aRepTag"
            // with values {"x","y"} adds aRepTag0="x" and aRepTag1="y" and returns
            // "@aRepTag0,@aRepTag1".
            if (values == null)
            {
                return string.Empty;
            }
            StringBuilder names = new StringBuilder();
            for (int i = 0; i < values.Length; i++)
            {
                // Names are unique only within one prefix, since the index restarts at 0 on each
                // call; callers sharing one paras list have to use different prefixes.
                string name = prefix + i;
                paras.Add(new SQLiteParameter() { ParameterName = name, Value = values[i] });
                // The comma goes before every name except the first, so the result has no leading
                // or trailing comma; an empty array returns an empty string.
                if (i > 0)
                {
                    names.Append(",");
                }
                names.Append("@" + name);
            }
            return names.ToString();
        }

        /// <summary>
        /// 自定义操作
        /// </summary>
        /// <param name="key"></param>
        /// <param name="sqlString"></param>
        public void ExecuteNonQuery(DBKey key, string sqlString)
        {
            // Runs caller-supplied SQL text as it is, with no parameters, inside a transaction on
            // the key's connection. Any failure is logged with the SQL text and swallowed, so the
            // caller gets no signal that the statement did not run.
            MyLog.DalSqlite.Print.Debug("Begin ExecuteNonQuery Plan");
            try
            {
                SQLiteConnection Conn = ManagerConnection.GetSQLiteConnection(key);
                // The using block disposes the transaction after the commit, and also when
                // ManagerSqlite throws before the commit is reached.
                using (DbTransaction trans = Conn.BeginTransaction())
                {
                    ManagerSqlite.ExecuteNonQuery(key, sqlString, null);
                    trans.Commit();
                }
            }
            catch (Exception exp)
            {
                MyLog.DalSqlite.Print.Error("ExecuteNonQuery Plan " + sqlString, exp);
            }
            finally
            {
                MyLog.DalSqlite.Print.Debug("End ExecuteNonQuery Plan");
            }
        }

        /// <summary>
        /// 自定义查询
        /// </summary>
        /// <param name="sqlstring"></param>
        /// <returns></returns>
        public List<string> GetCustomQuery(DBKey key, string sqlstring)
        {
            // Runs caller-supplied SQL and collects the Planuuid column of every row as a string,
            // so the query must return a column with that name. A NULL value arrives as DBNull and
            // becomes an empty string; errors are not caught here.
            List<string> list = new List<string>();
            using (SQLiteDataReader reader = ManagerSqlite.GetSQLiteDataReader(key, sqlstring, null))
            {
                while (reader.Read())
                {
                    list.Add(reader[EPlan.Planuuid.ToString()].ToString());
                }
            }
            return list;
        }

        /// <summary>
        /// 根据planUuid和column取不重复的列值
        /// </summary>
        /// <param name="planUuids"></param>
        /// <param name="column"></param>
        /// <returns></returns>
        public HashSet<int> GetDistinctColumnValuesByUuids(DBKey key, List<string> planUuids, EPlan column)
        {
            // Returns the distinct values of one column for the given plans, each converted to
            // int, with duplicates removed by the HashSet. Failures are logged and end the read,
            // so the caller then receives whatever values were added before the error, possibly
            // none.
            HashSet<int> listPlan = new HashSet<int>();
            SQLiteConnection Conn = ManagerConnection.GetSQLiteConnection(key);
            using (DbTransaction trans = Conn.BeginTransaction())
            {
                try
                {
                    using (SQLiteCommand command = new SQLiteCommand())
                    {

                        List<SQLiteParameter> paras = new List<SQLiteParameter>();
                        // Each uuid becomes its own bound parameter. A null planUuids list throws
                        // inside the try, which is caught, so the method then returns an empty
                        // set.
                        string cpcPlanUuids = ToParameterNames("planuuid", planUuids.ToArray(), paras);
                        StringBuilder strSql = new StringBuilder();
                        // The column enum is concatenated by its name, giving text such as "select
                        // distinct RepeatTag from [plan] where Planuuid in
                        // (@planuuid0,@planuuid1)".
                        strSql.Append(string.Format("select distinct " + column + " from [plan] where Planuuid in ({0})", cpcPlanUuids));

                        command.Connection = Conn;
                        command.CommandText = strSql.ToString();
                        command.Parameters.AddRange(paras.ToArray());
                        // The parameters built by ToParameterNames are added before Prepare, so
                        // the prepared text and the bound values match.
                        command.Prepare();
                        using (SQLiteDataReader reader = command.ExecuteReader())
                        {
                            trans.Commit();
                            while (reader.Read())
                            {
                                // Values are read back by the same enum name used in the query and
                                // converted with MyConvert.ToInt, so two values that convert to
                                // the same int count once.
                                listPlan.Add(MyConvert.ToInt(reader[column.ToString()]));
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    MyLog.DalSqlite.Print.Error("GetCustomQuery" + column.ToString() + " Plan ", ex);
                }
            }
            return listPlan;
        }

        /// <summary>
        /// 获取上传失败推广计划model
        /// </summary>
        /// <param name="dbkey"></param>
        /// <returns></returns>
        public List<MPlan> GetUploadPlans(DBKey dbkey)
        {
            // Lists the plans that still have something to upload: plans whose own Tag is not 0,
            // plus plans that own any row in [group] whose tagcount or tag is not 0. Only Planuuid
            // and CpcPlanName are filled in each model; no parameters are used and exceptions
            // reach the caller.
            List<MPlan> planlist = new List<MPlan>();
            string strSql = @"select planuuid,cpcplanname
                           from plan 
                           where Tag<>0 or  planuuid in(select distinct(planuuid) from [group] where tagcount<>0 or tag<>0) ";
            SQLiteConnection sqlConnection = ManagerConnection.GetSQLiteConnection(dbkey);
            SQLiteCommand sqlCommand = new SQLiteCommand();
            sqlCommand.Connection = sqlConnection;
            sqlCommand.CommandText = strSql;
            // The first using statement disposes the command created above, and the second
            // disposes the reader, both when the loop ends.
            using (sqlCommand)
            using (SQLiteDataReader reader = sqlCommand.ExecuteReader())
            {
                while (reader.Read())
                {
                    MPlan oplan = new MPlan();
                    // Values are read with the object's own ToString, so a NULL arrives as DBNull
                    // and becomes an empty string.
                    oplan.Planuuid = reader["planuuid"].ToString();
                    oplan.CpcPlanName = reader["cpcplanname"].ToString();
                    planlist.Add(oplan);
                }

            }
            return planlist;
        }

        /// <summary>
        /// 获取失败列表
        /// </summary>
        /// <param name="dbkey"></param>
        /// <param name="planuuids"></param>
        /// <returns></returns>
        public List<MCheckFailedModel> getFailedlist(DBKey dbkey, List<string> planuuids)
        {
            // Builds one MCheckFailedModel per plan in the given list whose localstate is not None
            // and whose tag is not None. A null list gives an empty IN list, which SQLite accepts
            // as matching nothing, so the result is then empty.
            List<MCheckFailedModel> queryresultlist = new List<MCheckFailedModel>();
            SQLiteConnection sqlConnection = ManagerConnection.GetSQLiteConnection(dbkey);
            SQLiteCommand sqlCommand = new SQLiteCommand(sqlConnection);
            List<SQLiteParameter> paras = new List<SQLiteParameter>();
            string cpcPlanUuids = ToParameterNames("planuuid", planuuids == null ? null : planuuids.ToArray(), paras);
            // The two enum integers are written into the text, while the uuids go in as parameters
            // named planuuid0, planuuid1 and so on.
            sqlCommand.CommandText = @"select cpcplanname,localstate
                                                    from plan
                                                    where localstate<>" + (int)MelrorixEnum.ErrorCode.None
                                                    + " and tag <>" + (int)MelrorixEnum.OnlineType.None
                                                    + " and  Planuuid in (" + cpcPlanUuids + ")";
            sqlCommand.Parameters.AddRange(paras.ToArray());
            using (sqlCommand)
            using (SQLiteDataReader reader = sqlCommand.ExecuteReader())
            {
                while (reader.Read())
                {
                    MCheckFailedModel model = new MCheckFailedModel();
                    // The type is a fixed label, the same text as the class summary, marking these
                    // entries as plan-level failures.
                    model.type = "推广计划";
                    // The plan name is copied into both planname and name.
                    model.planname = reader["cpcplanname"].ToString();
                    // Rows with a NULL localstate are excluded by the <> comparison in the query,
                    // so Convert.ToInt32 never receives DBNull here.
                    model.Failcode = Convert.ToInt32(reader["localstate"]);
                    model.name = reader["cpcplanname"].ToString();
                    queryresultlist.Add(model);
                }

            }
            return queryresultlist;
        }
    }
}
