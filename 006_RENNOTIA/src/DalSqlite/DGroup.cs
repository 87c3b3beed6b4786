/*
 * Reads and writes rows of the SQLite [Group] table behind the IGroup interface. Query methods
 * build SQL text in a StringBuilder, let MyTools append filter, grouping, sort and limit clauses
 * with their parameters, and pass the result to ManagerSqlite for a DataTable, a data reader or a
 * scalar. Reader methods map columns into MGroup objects: values go through MyConvert, small
 * integers are cast to enums, and word lists are parsed from JSON. Write methods begin a
 * transaction on the connection ManagerConnection returns for the DBKey, then commit or roll back.
 * They report progress through an optional AsyncCallback that carries a result object whose State
 * moves from Run to Completed or Error.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.ComponentModel;
using System.Data.SQLite;
using RENNOTIA.Model;
using RENNOTIA.DalSqlite.Common;
using RENNOTIA.Log;
using RENNOTIA.Model.Common;
using RENNOTIA.Model.MelrorixEnum;
using RENNOTIA.Common;
using RENNOTIA.DalInterface;

namespace RENNOTIA.DalSqlite
{
    /// <summary>
    /// The class has no fields. Every method receives the DBKey that selects the database and
    /// builds its SQL from scratch, so one call never depends on an earlier call on the same
    /// instance.
    /// </summary>
    public class DGroup : IGroup
    {
        /// <summary>
        /// Forwards everything to the next overload and adds the name "Group" for SortToString. The
        /// columns and the other clause arguments pass through unchanged.
        /// </summary>
        public DataTable GetTable(DBKey key, List<SqlWhere> wheres, List<SqlSort> sorts, SqlGroup group, SqlLimit limit, params EGroup[] columns)
        {
            return GetTable(key, wheres, sorts, group, limit, "Group", columns);
        }

        /// <summary>
        /// Produces SELECT &lt;columns&gt; FROM [Group], then the filter, grouping, sort and limit
        /// text in that order, which is the clause order SQLite requires. The parameters collected
        /// while the filter is built are sent with the text. gname is used only by SortToString.
        /// </summary>
        public DataTable GetTable(DBKey key, List<SqlWhere> wheres, List<SqlSort> sorts, SqlGroup group, SqlLimit limit, string gname, params EGroup[] columns)
        {
            // The SQL text and its parameter list are built together. Every placeholder that
            // GetWhere writes into sbsql needs its matching entry in sqlparme, or the statement
            // cannot bind.
            StringBuilder sbsql = new StringBuilder();
            List<SQLiteParameter> sqlparme = new List<SQLiteParameter>();
            //初始化语句
            sbsql.Append("SELECT ");
            // A null or empty column array selects every column with *. Otherwise each EGroup
            // member name is written as a column name, so enum member names must match the table's
            // column names exactly.
            if (columns == null || columns.Length == 0)
            {
                sbsql.Append("*");
            }
            else
            {
                foreach (EGroup item in columns)
                {
                    // Each name is followed by a comma and the last comma is removed below. For
                    // columns {GroupID, GroupName} the select list becomes "SELECT
                    // GroupID,GroupName". In this branch the array is non-empty, so the EndsWith
                    // test always finds a comma.
                    sbsql.Append(item.ToString() + ",");
                }
                if (sbsql.ToString().EndsWith(","))
                    sbsql.Remove(sbsql.Length - 1, 1);
            }
            sbsql.Append(" FROM [Group] ");
            // GetWhere takes the builder and the parameter list by ref so it can append the filter
            // text and add the matching parameters. It must run before the grouping, sort and
            // limit text is appended, because SQLite expects WHERE first.
            MyTools.GetWhere(wheres, ref sbsql, ref sqlparme);
            sbsql.Append(MyTools.GroupToString(group));
            sbsql.Append(MyTools.SortToString(gname, sorts));
            sbsql.Append(MyTools.LimitToString(limit));
            // The built text and the parameters become an array here. Nothing is cached, so every
            // call runs a fresh query.
            return ManagerSqlite.GetTable(key, sbsql.ToString(), sqlparme.ToArray());
        }


        /// <summary>
        /// Forwards to the next overload with "p" as the name for SortToString. "p" is the alias
        /// that overload gives the joined [Plan] table.
        /// </summary>
        public DataTable GetTableALL(DBKey key, List<SqlWhere> wheres, List<SqlSort> sorts, SqlGroup group, SqlLimit limit, params EKeyWord[] columns)
        {
            return GetTableALL(key, wheres, sorts, group, limit, "p", columns);
        }

        /// <summary>
        /// Joins each group row to its plan on Planuuid and adds the plan's CpcPlanName and the
        /// plan's Status under the alias PStatus, so it does not collide with the group's own
        /// Status column. Because the join is INNER, a group whose Planuuid has no plan row is left
        /// out of the result.
        /// </summary>
        public DataTable GetTableALL(DBKey key, List<SqlWhere> wheres, List<SqlSort> sorts, SqlGroup group, SqlLimit limit, string gname, params EKeyWord[] columns)
        {
            StringBuilder sbsql = new StringBuilder();
            List<SQLiteParameter> sqlparme = new List<SQLiteParameter>();
            //初始化语句
            sbsql.Append("SELECT ");
            // Neither branch trims a trailing comma, because the two plan columns are always
            // appended next. With columns {GroupName} the select list reads
            // "[Group].GroupName,p.[CpcPlanName],p.[Status] as PStatus". The columns here are
            // typed EKeyWord, not EGroup, and each name is prefixed with [Group].
            if (columns == null || columns.Length == 0)
            {
                sbsql.Append("[group].*,");
            }
            else
            {
                foreach (EKeyWord item in columns)
                {
                    sbsql.Append("[Group]." + item.ToString() + ",");
                }
            }
            // The space at the end of this piece and the space at the start of " FROM" keep the
            // clauses apart in the final text.
            sbsql.Append("p.[CpcPlanName],p.[Status] as PStatus ");
            sbsql.Append(" FROM [Group] ");
            sbsql.Append("INNER JOIN [Plan] as p ");
            sbsql.Append("ON [Group].[Planuuid] = p.[planuuid] ");
            // This GetWhere overload also receives the table name "Group". After the join, a bare
            // Status or Planuuid exists in both [Group] and [Plan].
            MyTools.GetWhere("Group", wheres, ref sbsql, ref sqlparme);
            sbsql.Append(MyTools.GroupToString(group));
            sbsql.Append(MyTools.SortToString(gname, sorts));
            sbsql.Append(MyTools.LimitToString(limit));
            return ManagerSqlite.GetTable(key, sbsql.ToString(), sqlparme.ToArray());
        }

        /// <summary>
        /// Runs the same SELECT as GetTable but streams the rows through a data reader into MGroup
        /// objects. A column that was not requested keeps the default value of the new MGroup, so
        /// callers should only rely on the fields they asked for.
        /// </summary>
        public List<MGroup> GetList(DBKey key, List<SqlWhere> wheres, List<SqlSort> sorts, SqlGroup group, SqlLimit limit, params EGroup[] columns)
        {
            StringBuilder sbsql = new StringBuilder();
            List<SQLiteParameter> sqlparme = new List<SQLiteParameter>();
            //初始化语句
            sbsql.Append("SELECT ");
            if (columns == null || columns.Length == 0)
            {
                sbsql.Append("*");
            }
            else
            {
                foreach (EGroup item in columns)
                {
                    sbsql.Append(item.ToString() + ",");
                }
                if (sbsql.ToString().EndsWith(","))
                    sbsql.Remove(sbsql.Length - 1, 1);
            }
            sbsql.Append(" FROM [Group] ");
            // Filter, grouping and limit are built exactly as in GetTable. The only difference is
            // that SortToString gets no table name here.
            MyTools.GetWhere(wheres, ref sbsql, ref sqlparme);
            sbsql.Append(MyTools.GroupToString(group));
            sbsql.Append(MyTools.SortToString(sorts));
            sbsql.Append(MyTools.LimitToString(limit));
            {
                // Each flag records whether its column is in the result set. With no requested
                // columns the query used *, so every flag starts true; otherwise every flag starts
                // false until the switch below turns on the requested ones. Reading a column that
                // was not selected, by name from the reader, would throw, which is why every
                // mapping below is guarded.
                bool IsEnabled_Groupuuid = columns == null || columns.Length == 0;
                bool IsEnabled_Planuuid = columns == null || columns.Length == 0;
                bool IsEnabled_CpcPlanId = columns == null || columns.Length == 0;
                bool IsEnabled_GroupID = columns == null || columns.Length == 0;
                bool IsEnabled_IsNew = columns == null || columns.Length == 0;
                bool IsEnabled_LocalState = columns == null || columns.Length == 0;
                bool IsEnabled_Tag = columns == null || columns.Length == 0;
                bool IsEnabled_RepeatTag = columns == null || columns.Length == 0;
                bool IsEnabled_GroupNameTag = columns == null || columns.Length == 0;
                bool IsEnabled_MaxPriceTag = columns == null || columns.Length == 0;
                bool IsEnabled_PauseTag = columns == null || columns.Length == 0;
                bool IsEnabled_NegativeWordsTag = columns == null || columns.Length == 0;
                bool IsEnabled_ExactNegativeWordsTag = columns == null || columns.Length == 0;
                bool IsEnabled_GroupName = columns == null || columns.Length == 0;
                bool IsEnabled_MaxPrice = columns == null || columns.Length == 0;
                bool IsEnabled_NegativeWords = columns == null || columns.Length == 0;
                bool IsEnabled_ExactNegativeWords = columns == null || columns.Length == 0;
                bool IsEnabled_Status = columns == null || columns.Length == 0;
                bool IsEnabled_Pause = columns == null || columns.Length == 0;
                bool IsEnabled_CreateTime = columns == null || columns.Length == 0;
                bool IsEnabled_UpdateTime = columns == null || columns.Length == 0;
                bool IsEnabled_RCost = columns == null || columns.Length == 0;
                bool IsEnabled_RCpc = columns == null || columns.Length == 0;
                bool IsEnabled_RClick = columns == null || columns.Length == 0;
                bool IsEnabled_RImpression = columns == null || columns.Length == 0;
                bool IsEnabled_RCtr = columns == null || columns.Length == 0;
                bool IsEnabled_GroupNameBackup = columns == null || columns.Length == 0;
                bool IsEnabled_TagBackup = columns == null || columns.Length == 0;
                bool IsEnabled_NegativeWordsBackup = columns == null || columns.Length == 0;
                bool IsEnabled_ExactNegativeWordsBackup = columns == null || columns.Length == 0;
                bool IsEnabled_MaxPriceBackup = columns == null || columns.Length == 0;
                bool IsEnabled_PauseBackup = columns == null || columns.Length == 0;
                // The ?? turns a null array into an empty one, so the loop simply does nothing. An
                // EGroup member without a case here, such as TagCount, is still selected in the
                // SQL but is not copied into MGroup.
                foreach (EGroup item in columns ?? new EGroup[0])
                {
                    switch (item)
                    {
                        case EGroup.Groupuuid:
                            IsEnabled_Groupuuid = true;
                            break;
                        case EGroup.Planuuid:
                            IsEnabled_Planuuid = true;
                            break;
                        case EGroup.CpcPlanId:
                            IsEnabled_CpcPlanId = true;
                            break;
                        case EGroup.GroupID:
                            IsEnabled_GroupID = true;
                            break;
                        case EGroup.IsNew:
                            IsEnabled_IsNew = true;
                            break;
                        case EGroup.LocalState:
                            IsEnabled_LocalState = true;
                            break;
                        case EGroup.Tag:
                            IsEnabled_Tag = true;
                            break;
                        case EGroup.RepeatTag:
                            IsEnabled_RepeatTag = true;
                            break;
                        case EGroup.GroupNameTag:
                            IsEnabled_GroupNameTag = true;
                            break;
                        case EGroup.MaxPriceTag:
                            IsEnabled_MaxPriceTag = true;
                            break;
                        case EGroup.PauseTag:
                            IsEnabled_PauseTag = true;
                            break;
                        case EGroup.NegativeWordsTag:
                            IsEnabled_NegativeWordsTag = true;
                            break;
                        case EGroup.ExactNegativeWordsTag:
                            IsEnabled_ExactNegativeWordsTag = true;
                            break;
                        case EGroup.GroupName:
                            IsEnabled_GroupName = true;
                            break;
                        case EGroup.MaxPrice:
                            IsEnabled_MaxPrice = true;
                            break;
                        case EGroup.NegativeWords:
                            IsEnabled_NegativeWords = true;
                            break;
                        case EGroup.ExactNegativeWords:
                            IsEnabled_ExactNegativeWords = true;
                            break;
                        case EGroup.Status:
                            IsEnabled_Status = true;
                            break;
                        case EGroup.Pause:
                            IsEnabled_Pause = true;
                            break;
                        case EGroup.CreateTime:
                            IsEnabled_CreateTime = true;
                            break;
                        case EGroup.UpdateTime:
                            IsEnabled_UpdateTime = true;
                            break;
                        case EGroup.RCost:
                            IsEnabled_RCost = true;
                            break;
                        case EGroup.RCpc:
                            IsEnabled_RCpc = true;
                            break;
                        case EGroup.RClick:
                            IsEnabled_RClick = true;
                            break;
                        case EGroup.RImpression:
                            IsEnabled_RImpression = true;
                            break;
                        case EGroup.RCtr:
                            IsEnabled_RCtr = true;
                            break;
                        case EGroup.GroupNameBackup:
                            IsEnabled_GroupNameBackup = true;
                            break;
                        case EGroup.TagBackup:
                            IsEnabled_TagBackup = true;
                            break;
                        case EGroup.NegativeWordsBackup:
                            IsEnabled_NegativeWordsBackup = true;
                            break;
                        case EGroup.ExactNegativeWordsBackup:
                            IsEnabled_ExactNegativeWordsBackup = true;
                            break;
                        case EGroup.MaxPriceBackup:
                            IsEnabled_MaxPriceBackup = true;
                            break;
                        case EGroup.PauseBackup:
                            IsEnabled_PauseBackup = true;
                            break;
                    }
                }
                // Rows are added in the order the query returns them, one MGroup per row.
                List<MGroup> Result = new List<MGroup>();
                // The using block disposes the reader even if a conversion throws. The exception
                // then propagates, and rows mapped before it are lost along with the list.
                using (SQLiteDataReader read = ManagerSqlite.GetSQLiteDataReader(key, sbsql.ToString(), sqlparme.ToArray()))
                {
                    while (read.Read())
                    {
                        MGroup info = new MGroup();
                        // Groupuuid is read with a plain ToString rather than MyConvert, so a NULL
                        // value becomes the empty text of DBNull.
                        if (IsEnabled_Groupuuid) info.Groupuuid = read[EGroup.Groupuuid.ToString()].ToString();
                        if (IsEnabled_Planuuid) info.Planuuid = MyConvert.ToString(read[EGroup.Planuuid.ToString()]);
                        // Identifiers and counters are read as long and prices as double. The
                        // widths used here have to stay in step with the values Insert and Update
                        // write.
                        if (IsEnabled_CpcPlanId) info.CpcPlanId = MyConvert.ToLong(read[EGroup.CpcPlanId.ToString()]);
                        if (IsEnabled_GroupID) info.GroupID = MyConvert.ToLong(read[EGroup.GroupID.ToString()]);
                        if (IsEnabled_IsNew) info.IsNew = MyConvert.ToShort(read[EGroup.IsNew.ToString()]);
                        // Enum columns are read as short and cast to the enum. A C# cast does not
                        // check the value, so a stored number that is not a defined member still
                        // reaches the object.
                        if (IsEnabled_LocalState) info.LocalState = (ErrorCode)MyConvert.ToShort(read[EGroup.LocalState.ToString()]);
                        if (IsEnabled_Tag) info.Tag = (OnlineType)MyConvert.ToShort(read[EGroup.Tag.ToString()]);
                        if (IsEnabled_RepeatTag) info.RepeatTag = MyConvert.ToInt(read[EGroup.RepeatTag.ToString()]);
                        if (IsEnabled_GroupNameTag) info.GroupNameTag = (ColumnState)MyConvert.ToShort(read[EGroup.GroupNameTag.ToString()]);
                        if (IsEnabled_MaxPriceTag) info.MaxPriceTag = (ColumnState)MyConvert.ToShort(read[EGroup.MaxPriceTag.ToString()]);
                        if (IsEnabled_PauseTag) info.PauseTag = (ColumnState)MyConvert.ToShort(read[EGroup.PauseTag.ToString()]);
                        if (IsEnabled_NegativeWordsTag) info.NegativeWordsTag = (ColumnState)MyConvert.ToShort(read[EGroup.NegativeWordsTag.ToString()]);
                        if (IsEnabled_ExactNegativeWordsTag) info.ExactNegativeWordsTag = (ColumnState)MyConvert.ToShort(read[EGroup.ExactNegativeWordsTag.ToString()]);
                        if (IsEnabled_GroupName) info.GroupName = MyConvert.ToString(read[EGroup.GroupName.ToString()]);
                        if (IsEnabled_MaxPrice) info.MaxPrice = MyConvert.ToDouble(read[EGroup.MaxPrice.ToString()]);
                        // Word lists are stored as JSON array text. The column is first converted
                        // to a string and then deserialized into a string array, which reverses
                        // MyJson.SerializeObject in Insert and Update.
                        if (IsEnabled_NegativeWords) info.NegativeWords = MyJson.Deserialize<String[]>(MyConvert.ToString(read[EGroup.NegativeWords.ToString()]));
                        if (IsEnabled_ExactNegativeWords) info.ExactNegativeWords = MyJson.Deserialize<String[]>(MyConvert.ToString(read[EGroup.ExactNegativeWords.ToString()]));
                        if (IsEnabled_Status) info.Status = (StatusAll)MyConvert.ToShort(read[EGroup.Status.ToString()]);
                        // Pause and PauseBackup are converted with MyConvert.ToBool, matching the
                        // bool values Insert and Update bind for them.
                        if (IsEnabled_Pause) info.Pause = MyConvert.ToBool(read[EGroup.Pause.ToString()]);
                        if (IsEnabled_CreateTime) info.CreateTime = MyConvert.ToDateTime(read[EGroup.CreateTime.ToString()]);
                        if (IsEnabled_UpdateTime) info.UpdateTime = MyConvert.ToDateTime(read[EGroup.UpdateTime.ToString()]);
                        if (IsEnabled_RCost) info.RCost = MyConvert.ToDouble(read[EGroup.RCost.ToString()]);
                        if (IsEnabled_RCpc) info.RCpc = MyConvert.ToDouble(read[EGroup.RCpc.ToString()]);
                        if (IsEnabled_RClick) info.RClick = MyConvert.ToLong(read[EGroup.RClick.ToString()]);
                        if (IsEnabled_RImpression) info.RImpression = MyConvert.ToLong(read[EGroup.RImpression.ToString()]);
                        // RCtr is read by ordinal through DbTools.ReadDouble instead of through
                        // the name indexer. GetOrdinal throws if the column is absent, and the
                        // flag above prevents that from happening.
                        if (IsEnabled_RCtr) info.RCtr = DbTools.ReadDouble(read, read.GetOrdinal(EGroup.RCtr.ToString()));
                        if (IsEnabled_GroupNameBackup) info.GroupNameBackup = MyConvert.ToString(read[EGroup.GroupNameBackup.ToString()]);
                        if (IsEnabled_TagBackup) info.TagBackup = (OnlineType)MyConvert.ToShort(read[EGroup.TagBackup.ToString()]);
                        if (IsEnabled_NegativeWordsBackup) info.NegativeWordsBackup = MyJson.Deserialize<String[]>(MyConvert.ToString(read[EGroup.NegativeWordsBackup.ToString()]));
                        if (IsEnabled_ExactNegativeWordsBackup) info.ExactNegativeWordsBackup = MyJson.Deserialize<String[]>(MyConvert.ToString(read[EGroup.ExactNegativeWordsBackup.ToString()]));
                        if (IsEnabled_MaxPriceBackup) info.MaxPriceBackup = MyConvert.ToDouble(read[EGroup.MaxPriceBackup.ToString()]);
                        if (IsEnabled_PauseBackup) info.PauseBackup = MyConvert.ToBool(read[EGroup.PauseBackup.ToString()]);

                        Result.Add(info);
                    }
                }
                return Result;
            }
        }

        /// <summary>
        /// Runs the same query and mapping as GetList, but fills a BindingList, which raises
        /// list-changed notifications for bound controls, and writes debug lines at start and end.
        /// The flags and the mapping repeat GetList line for line, so a new column has to be added
        /// here, in GetList and in ExecuteQueryGroup.
        /// </summary>
        public BindingList<MGroup> GetBindingList(DBKey key, List<SqlWhere> wheres, List<SqlSort> sorts, SqlGroup group, SqlLimit limit, params EGroup[] columns)
        {
            MyLog.DalSqlite.Print.Debug("Begin GetBindingList");
            StringBuilder sbsql = new StringBuilder();
            List<SQLiteParameter> sqlparme = new List<SQLiteParameter>();
            //初始化语句
            sbsql.Append("SELECT ");
            // Builds the same select list as GetList: * when no columns are given, otherwise the
            // requested names with the last comma removed.
            if (columns == null || columns.Length == 0)
            {
                sbsql.Append("*");
            }
            else
            {
                foreach (EGroup item in columns)
                {
                    sbsql.Append(item.ToString() + ",");
                }
                if (sbsql.ToString().EndsWith(","))
                    sbsql.Remove(sbsql.Length - 1, 1);
            }
            sbsql.Append(" FROM [Group] ");
            MyTools.GetWhere(wheres, ref sbsql, ref sqlparme);
            sbsql.Append(MyTools.GroupToString(group));
            // As in GetList, SortToString is called without a table name.
            sbsql.Append(MyTools.SortToString(sorts));
            sbsql.Append(MyTools.LimitToString(limit));
            {
                // Same flag rules as in GetList: all true for a * query, otherwise only the
                // columns the switch below finds in the array.
                bool IsEnabled_Groupuuid = columns == null || columns.Length == 0;
                bool IsEnabled_Planuuid = columns == null || columns.Length == 0;
                bool IsEnabled_CpcPlanId = columns == null || columns.Length == 0;
                bool IsEnabled_GroupID = columns == null || columns.Length == 0;
                bool IsEnabled_IsNew = columns == null || columns.Length == 0;
                bool IsEnabled_LocalState = columns == null || columns.Length == 0;
                bool IsEnabled_Tag = columns == null || columns.Length == 0;
                bool IsEnabled_RepeatTag = columns == null || columns.Length == 0;
                bool IsEnabled_GroupNameTag = columns == null || columns.Length == 0;
                bool IsEnabled_MaxPriceTag = columns == null || columns.Length == 0;
                bool IsEnabled_PauseTag = columns == null || columns.Length == 0;
                bool IsEnabled_NegativeWordsTag = columns == null || columns.Length == 0;
                bool IsEnabled_ExactNegativeWordsTag = columns == null || columns.Length == 0;
                bool IsEnabled_GroupName = columns == null || columns.Length == 0;
                bool IsEnabled_MaxPrice = columns == null || columns.Length == 0;
                bool IsEnabled_NegativeWords = columns == null || columns.Length == 0;
                bool IsEnabled_ExactNegativeWords = columns == null || columns.Length == 0;
                bool IsEnabled_Status = columns == null || columns.Length == 0;
                bool IsEnabled_Pause = columns == null || columns.Length == 0;
                bool IsEnabled_CreateTime = columns == null || columns.Length == 0;
                bool IsEnabled_UpdateTime = columns == null || columns.Length == 0;
                bool IsEnabled_RCost = columns == null || columns.Length == 0;
                bool IsEnabled_RCpc = columns == null || columns.Length == 0;
                bool IsEnabled_RClick = columns == null || columns.Length == 0;
                bool IsEnabled_RImpression = columns == null || columns.Length == 0;
                bool IsEnabled_RCtr = columns == null || columns.Length == 0;
                bool IsEnabled_GroupNameBackup = columns == null || columns.Length == 0;
                bool IsEnabled_TagBackup = columns == null || columns.Length == 0;
                bool IsEnabled_NegativeWordsBackup = columns == null || columns.Length == 0;
                bool IsEnabled_ExactNegativeWordsBackup = columns == null || columns.Length == 0;
                bool IsEnabled_MaxPriceBackup = columns == null || columns.Length == 0;
                bool IsEnabled_PauseBackup = columns == null || columns.Length == 0;
                // A null array is swapped for an empty one, and members without a case here are
                // selected but not mapped.
                foreach (EGroup item in columns ?? new EGroup[0])
                {
                    switch (item)
                    {
                        case EGroup.Groupuuid:
                            IsEnabled_Groupuuid = true;
                            break;
                        case EGroup.Planuuid:
                            IsEnabled_Planuuid = true;
                            break;
                        case EGroup.CpcPlanId:
                            IsEnabled_CpcPlanId = true;
                            break;
                        case EGroup.GroupID:
                            IsEnabled_GroupID = true;
                            break;
                        case EGroup.IsNew:
                            IsEnabled_IsNew = true;
                            break;
                        case EGroup.LocalState:
                            IsEnabled_LocalState = true;
                            break;
                        case EGroup.Tag:
                            IsEnabled_Tag = true;
                            break;
                        case EGroup.RepeatTag:
                            IsEnabled_RepeatTag = true;
                            break;
                        case EGroup.GroupNameTag:
                            IsEnabled_GroupNameTag = true;
                            break;
                        case EGroup.MaxPriceTag:
                            IsEnabled_MaxPriceTag = true;
                            break;
                        case EGroup.PauseTag:
                            IsEnabled_PauseTag = true;
                            break;
                        case EGroup.NegativeWordsTag:
                            IsEnabled_NegativeWordsTag = true;
                            break;
                        case EGroup.ExactNegativeWordsTag:
                            IsEnabled_ExactNegativeWordsTag = true;
                            break;
                        case EGroup.GroupName:
                            IsEnabled_GroupName = true;
                            break;
                        case EGroup.MaxPrice:
                            IsEnabled_MaxPrice = true;
                            break;
                        case EGroup.NegativeWords:
                            IsEnabled_NegativeWords = true;
                            break;
                        case EGroup.ExactNegativeWords:
                            IsEnabled_ExactNegativeWords = true;
                            break;
                        case EGroup.Status:
                            IsEnabled_Status = true;
                            break;
                        case EGroup.Pause:
                            IsEnabled_Pause = true;
                            break;
                        case EGroup.CreateTime:
                            IsEnabled_CreateTime = true;
                            break;
                        case EGroup.UpdateTime:
                            IsEnabled_UpdateTime = true;
                            break;
                        case EGroup.RCost:
                            IsEnabled_RCost = true;
                            break;
                        case EGroup.RCpc:
                            IsEnabled_RCpc = true;
                            break;
                        case EGroup.RClick:
                            IsEnabled_RClick = true;
                            break;
                        case EGroup.RImpression:
                            IsEnabled_RImpression = true;
                            break;
                        case EGroup.RCtr:
                            IsEnabled_RCtr = true;
                            break;
                        case EGroup.GroupNameBackup:
                            IsEnabled_GroupNameBackup = true;
                            break;
                        case EGroup.TagBackup:
                            IsEnabled_TagBackup = true;
                            break;
                        case EGroup.NegativeWordsBackup:
                            IsEnabled_NegativeWordsBackup = true;
                            break;
                        case EGroup.ExactNegativeWordsBackup:
                            IsEnabled_ExactNegativeWordsBackup = true;
                            break;
                        case EGroup.MaxPriceBackup:
                            IsEnabled_MaxPriceBackup = true;
                            break;
                        case EGroup.PauseBackup:
                            IsEnabled_PauseBackup = true;
                            break;
                    }
                }
                var Result = new BindingList<MGroup>();
                // The reader is disposed at the end of the using block. An exception while mapping
                // leaves the method with no End log line and no partial list.
                using (SQLiteDataReader read = ManagerSqlite.GetSQLiteDataReader(key, sbsql.ToString(), sqlparme.ToArray()))
                {
                    while (read.Read())
                    {
                        MGroup info = new MGroup();
                        // Each guarded assignment reads its column only when its flag is set, in
                        // the same order as in GetList.
                        if (IsEnabled_Groupuuid)
                            info.Groupuuid = read[EGroup.Groupuuid.ToString()].ToString();
                        if (IsEnabled_Planuuid)
                            info.Planuuid = MyConvert.ToString(read[EGroup.Planuuid.ToString()]);
                        if (IsEnabled_CpcPlanId)
                            info.CpcPlanId = MyConvert.ToLong(read[EGroup.CpcPlanId.ToString()]);
                        if (IsEnabled_GroupID)
                            info.GroupID = MyConvert.ToLong(read[EGroup.GroupID.ToString()]);
                        if (IsEnabled_IsNew)
                            info.IsNew = MyConvert.ToShort(read[EGroup.IsNew.ToString()]);
                        if (IsEnabled_LocalState)
                            info.LocalState = (ErrorCode)MyConvert.ToShort(read[EGroup.LocalState.ToString()]);
                        if (IsEnabled_Tag)
                            info.Tag = (OnlineType)MyConvert.ToShort(read[EGroup.Tag.ToString()]);
                        if (IsEnabled_RepeatTag)
                            info.RepeatTag = MyConvert.ToInt(read[EGroup.RepeatTag.ToString()]);
                        if (IsEnabled_GroupNameTag)
                            info.GroupNameTag = (ColumnState)MyConvert.ToShort(read[EGroup.GroupNameTag.ToString()]);
                        if (IsEnabled_MaxPriceTag)
                            info.MaxPriceTag = (ColumnState)MyConvert.ToShort(read[EGroup.MaxPriceTag.ToString()]);
                        if (IsEnabled_PauseTag)
                            info.PauseTag = (ColumnState)MyConvert.ToShort(read[EGroup.PauseTag.ToString()]);
                        if (IsEnabled_NegativeWordsTag)
                            info.NegativeWordsTag = (ColumnState)MyConvert.ToShort(read[EGroup.NegativeWordsTag.ToString()]);
                        if (IsEnabled_ExactNegativeWordsTag)
                            info.ExactNegativeWordsTag = (ColumnState)MyConvert.ToShort(read[EGroup.ExactNegativeWordsTag.ToString()]);
                        if (IsEnabled_GroupName)
                            info.GroupName = MyConvert.ToString(read[EGroup.GroupName.ToString()]);
                        if (IsEnabled_MaxPrice)
                            info.MaxPrice = MyConvert.ToDouble(read[EGroup.MaxPrice.ToString()]);
                        if (IsEnabled_NegativeWords)
                            info.NegativeWords = MyJson.Deserialize<String[]>(MyConvert.ToString(read[EGroup.NegativeWords.ToString()]));
                        if (IsEnabled_ExactNegativeWords)
                            info.ExactNegativeWords = MyJson.Deserialize<String[]>(MyConvert.ToString(read[EGroup.ExactNegativeWords.ToString()]));
                        if (IsEnabled_Status)
                            info.Status = (StatusAll)MyConvert.ToShort(read[EGroup.Status.ToString()]);
                        if (IsEnabled_Pause)
                            info.Pause = MyConvert.ToBool(read[EGroup.Pause.ToString()]);
                        if (IsEnabled_CreateTime)
                            info.CreateTime = MyConvert.ToDateTime(read[EGroup.CreateTime.ToString()]);
                        if (IsEnabled_UpdateTime)
                            info.UpdateTime = MyConvert.ToDateTime(read[EGroup.UpdateTime.ToString()]);
                        if (IsEnabled_RCost)
                            info.RCost = MyConvert.ToDouble(read[EGroup.RCost.ToString()]);
                        if (IsEnabled_RCpc)
                            info.RCpc = MyConvert.ToDouble(read[EGroup.RCpc.ToString()]);
                        if (IsEnabled_RClick)
                            info.RClick = MyConvert.ToLong(read[EGroup.RClick.ToString()]);
                        if (IsEnabled_RImpression)
                            info.RImpression = MyConvert.ToLong(read[EGroup.RImpression.ToString()]);
                        // RCtr is again read by ordinal through DbTools.ReadDouble, while every
                        // other column is read through the name indexer.
                        if (IsEnabled_RCtr)
                            info.RCtr = DbTools.ReadDouble(read, read.GetOrdinal(EGroup.RCtr.ToString()));
                        if (IsEnabled_GroupNameBackup)
                            info.GroupNameBackup = MyConvert.ToString(read[EGroup.GroupNameBackup.ToString()]);
                        if (IsEnabled_TagBackup)
                            info.TagBackup = (OnlineType)MyConvert.ToShort(read[EGroup.TagBackup.ToString()]);
                        if (IsEnabled_NegativeWordsBackup)
                            info.NegativeWordsBackup = MyJson.Deserialize<String[]>(MyConvert.ToString(read[EGroup.NegativeWordsBackup.ToString()]));
                        if (IsEnabled_ExactNegativeWordsBackup)
                            info.ExactNegativeWordsBackup = MyJson.Deserialize<String[]>(MyConvert.ToString(read[EGroup.ExactNegativeWordsBackup.ToString()]));
                        if (IsEnabled_MaxPriceBackup)
                            info.MaxPriceBackup = MyConvert.ToDouble(read[EGroup.MaxPriceBackup.ToString()]);
                        if (IsEnabled_PauseBackup)
                            info.PauseBackup = MyConvert.ToBool(read[EGroup.PauseBackup.ToString()]);

                        Result.Add(info);
                    }
                }
                // This line is reached only when every row mapped successfully.
                MyLog.DalSqlite.Print.Debug("End GetBindingList");
                return Result;
            }
        }

        /// <summary>
        /// Inserts every MGroup as a new row inside one transaction, reusing a single prepared
        /// command whose 32 parameters get new values for each row. A null or empty list returns at
        /// once and no callback fires. On failure the transaction is rolled back, an Error callback
        /// is sent, and the exception is swallowed unless its message reports a full database or
        /// disk.
        /// </summary>
        public void Insert(DBKey key, List<MGroup> list, AsyncCallback InsertAsyncCallbackEvent)
        {
            if (list == null || list.Count < 1)
                return;
            MyLog.DalSqlite.Print.Debug("Begin Inser Group");
            InsertAsyncCallbackEventResult ret = new InsertAsyncCallbackEventResult();
            // Totality is fixed to the list size before any row is written, so every callback can
            // report CurrentNumber out of Totality.
            ret.State = MyAsyncCallbackModel.StateType.Run;
            ret.Totality = list.Count;

            // The transaction is begun on the connection for this key, and the command below is
            // bound to that same connection, so every row of the call commits or rolls back
            // together.
            SQLiteConnection conn = ManagerConnection.GetSQLiteConnection(key);
            using (SQLiteTransaction tran = conn.BeginTransaction())
            {
                try
                {
                    try
                    {
                        // Each column name comes from an EGroup member name and is used three
                        // times: in the column list, as an @ placeholder, and as the parameter
                        // name used to set values for each row. Renaming an enum member therefore
                        // renames the column in the SQL.
                        string Groupuuid = EGroup.Groupuuid.ToString();
                        string Planuuid = EGroup.Planuuid.ToString();
                        string CpcPlanId = EGroup.CpcPlanId.ToString();
                        string GroupID = EGroup.GroupID.ToString();
                        string IsNew = EGroup.IsNew.ToString();
                        string LocalState = EGroup.LocalState.ToString();
                        string Tag = EGroup.Tag.ToString();
                        string RepeatTag = EGroup.RepeatTag.ToString();
                        string GroupNameTag = EGroup.GroupNameTag.ToString();
                        string MaxPriceTag = EGroup.MaxPriceTag.ToString();
                        string PauseTag = EGroup.PauseTag.ToString();
                        string NegativeWordsTag = EGroup.NegativeWordsTag.ToString();
                        string ExactNegativeWordsTag = EGroup.ExactNegativeWordsTag.ToString();
                        string GroupName = EGroup.GroupName.ToString();
                        string MaxPrice = EGroup.MaxPrice.ToString();
                        string NegativeWords = EGroup.NegativeWords.ToString();
                        string ExactNegativeWords = EGroup.ExactNegativeWords.ToString();
                        string Status = EGroup.Status.ToString();
                        string Pause = EGroup.Pause.ToString();
                        string CreateTime = EGroup.CreateTime.ToString();
                        string UpdateTime = EGroup.UpdateTime.ToString();
                        string RCost = EGroup.RCost.ToString();
                        string RCpc = EGroup.RCpc.ToString();
                        string RClick = EGroup.RClick.ToString();
                        string RImpression = EGroup.RImpression.ToString();
                        string RCtr = EGroup.RCtr.ToString();
                        string TagBackup = EGroup.TagBackup.ToString();
                        string GroupNameBackup = EGroup.GroupNameBackup.ToString();
                        string NegativeWordsBackup = EGroup.NegativeWordsBackup.ToString();
                        string ExactNegativeWordsBackup = EGroup.ExactNegativeWordsBackup.ToString();
                        string MaxPriceBackup = EGroup.MaxPriceBackup.ToString();
                        string PauseBackup = EGroup.PauseBackup.ToString();

                        // The column list and the placeholder list must keep the same order. The
                        // order of Parameters.Add below does not matter, because values are
                        // assigned by name.
                        StringBuilder sb = new StringBuilder(2048);
                        sb.Append("INSERT INTO [Group] (");
                        sb.Append(Groupuuid + ",");
                        sb.Append(Planuuid + ",");
                        sb.Append(CpcPlanId + ",");
                        sb.Append(GroupID + ",");
                        sb.Append(IsNew + ",");
                        sb.Append(LocalState + ",");
                        sb.Append(Tag + ",");
                        sb.Append(RepeatTag + ",");
                        sb.Append(GroupNameTag + ",");
                        sb.Append(MaxPriceTag + ",");
                        sb.Append(PauseTag + ",");
                        sb.Append(NegativeWordsTag + ",");
                        sb.Append(ExactNegativeWordsTag + ",");
                        sb.Append(GroupName + ",");
                        sb.Append(MaxPrice + ",");
                        sb.Append(NegativeWords + ",");
                        sb.Append(ExactNegativeWords + ",");
                        sb.Append(Status + ",");
                        sb.Append(Pause + ",");
                        sb.Append(CreateTime + ",");
                        sb.Append(UpdateTime + ",");
                        sb.Append(RCost + ",");
                        sb.Append(RCpc + ",");
                        sb.Append(RClick + ",");
                        sb.Append(RImpression + ",");
                        sb.Append(RCtr + ",");
                        sb.Append(GroupNameBackup + ",");
                        sb.Append(TagBackup + ",");
                        sb.Append(NegativeWordsBackup + ",");
                        sb.Append(ExactNegativeWordsBackup + ",");
                        sb.Append(MaxPriceBackup + ",");
                        // The last column and the last placeholder get no trailing comma, so no
                        // trimming is needed here.
                        sb.Append(PauseBackup);
                        sb.Append(") VALUES (");
                        sb.Append("@" + Groupuuid + ",");
                        sb.Append("@" + Planuuid + ",");
                        sb.Append("@" + CpcPlanId + ",");
                        sb.Append("@" + GroupID + ",");
                        sb.Append("@" + IsNew + ",");
                        sb.Append("@" + LocalState + ",");
                        sb.Append("@" + Tag + ",");
                        sb.Append("@" + RepeatTag + ",");
                        sb.Append("@" + GroupNameTag + ",");
                        sb.Append("@" + MaxPriceTag + ",");
                        sb.Append("@" + PauseTag + ",");
                        sb.Append("@" + NegativeWordsTag + ",");
                        sb.Append("@" + ExactNegativeWordsTag + ",");
                        sb.Append("@" + GroupName + ",");
                        sb.Append("@" + MaxPrice + ",");
                        sb.Append("@" + NegativeWords + ",");
                        sb.Append("@" + ExactNegativeWords + ",");
                        sb.Append("@" + Status + ",");
                        sb.Append("@" + Pause + ",");
                        sb.Append("@" + CreateTime + ",");
                        sb.Append("@" + UpdateTime + ",");
                        sb.Append("@" + RCost + ",");
                        sb.Append("@" + RCpc + ",");
                        sb.Append("@" + RClick + ",");
                        sb.Append("@" + RImpression + ",");
                        sb.Append("@" + RCtr + ",");
                        sb.Append("@" + GroupNameBackup + ",");
                        sb.Append("@" + TagBackup + ",");
                        sb.Append("@" + NegativeWordsBackup + ",");
                        sb.Append("@" + ExactNegativeWordsBackup + ",");
                        sb.Append("@" + MaxPriceBackup + ",");
                        sb.Append("@" + PauseBackup);
                        sb.Append(")");
                        using (SQLiteCommand sqlCmd = new SQLiteCommand())
                        {
                            sqlCmd.Connection = conn;
                            sqlCmd.CommandText = sb.ToString();
                            // Each parameter is created with only a name, equal to its column
                            // name. It receives its value for each row through Parameters[name] in
                            // the loop.
                            sqlCmd.Parameters.Add(new SQLiteParameter(Groupuuid));
                            sqlCmd.Parameters.Add(new SQLiteParameter(Planuuid));
                            sqlCmd.Parameters.Add(new SQLiteParameter(CpcPlanId));
                            sqlCmd.Parameters.Add(new SQLiteParameter(GroupID));
                            sqlCmd.Parameters.Add(new SQLiteParameter(IsNew));
                            sqlCmd.Parameters.Add(new SQLiteParameter(LocalState));
                            sqlCmd.Parameters.Add(new SQLiteParameter(Tag));
                            sqlCmd.Parameters.Add(new SQLiteParameter(RepeatTag));
                            sqlCmd.Parameters.Add(new SQLiteParameter(GroupNameTag));
                            sqlCmd.Parameters.Add(new SQLiteParameter(MaxPriceTag));
                            sqlCmd.Parameters.Add(new SQLiteParameter(PauseTag));
                            sqlCmd.Parameters.Add(new SQLiteParameter(NegativeWordsTag));
                            sqlCmd.Parameters.Add(new SQLiteParameter(ExactNegativeWordsTag));
                            sqlCmd.Parameters.Add(new SQLiteParameter(GroupName));
                            sqlCmd.Parameters.Add(new SQLiteParameter(MaxPrice));
                            sqlCmd.Parameters.Add(new SQLiteParameter(NegativeWords));
                            sqlCmd.Parameters.Add(new SQLiteParameter(ExactNegativeWords));
                            sqlCmd.Parameters.Add(new SQLiteParameter(Status));
                            sqlCmd.Parameters.Add(new SQLiteParameter(Pause));
                            sqlCmd.Parameters.Add(new SQLiteParameter(CreateTime));
                            sqlCmd.Parameters.Add(new SQLiteParameter(UpdateTime));
                            sqlCmd.Parameters.Add(new SQLiteParameter(RCost));
                            sqlCmd.Parameters.Add(new SQLiteParameter(RCpc));
                            sqlCmd.Parameters.Add(new SQLiteParameter(RClick));
                            sqlCmd.Parameters.Add(new SQLiteParameter(RImpression));
                            sqlCmd.Parameters.Add(new SQLiteParameter(RCtr));
                            sqlCmd.Parameters.Add(new SQLiteParameter(GroupNameBackup));
                            sqlCmd.Parameters.Add(new SQLiteParameter(TagBackup));
                            sqlCmd.Parameters.Add(new SQLiteParameter(NegativeWordsBackup));
                            sqlCmd.Parameters.Add(new SQLiteParameter(ExactNegativeWordsBackup));
                            sqlCmd.Parameters.Add(new SQLiteParameter(MaxPriceBackup));
                            sqlCmd.Parameters.Add(new SQLiteParameter(PauseBackup));
                            // Prepare runs once before the loop. Each iteration only replaces
                            // parameter values and executes the same statement again.
                            sqlCmd.Prepare();
                            foreach (MGroup info in list)
                            {
                                // A null or empty Groupuuid gets a new id from UUIDGenerator of
                                // type PromotionGroup. The new id goes only into the parameter,
                                // not back into info, so the caller's object still has no id
                                // afterwards.
                                sqlCmd.Parameters[Groupuuid].Value = string.IsNullOrEmpty(info.Groupuuid) ? UUIDGenerator.NewUUID(key, UUIDGeneratorType.PromotionGroup) : info.Groupuuid;
                                sqlCmd.Parameters[Planuuid].Value = info.Planuuid;
                                sqlCmd.Parameters[CpcPlanId].Value = info.CpcPlanId;
                                sqlCmd.Parameters[GroupID].Value = info.GroupID;
                                // IsNew is not copied from info.IsNew but derived from Tag: 1 when
                                // Tag is OnlineType.NEW or NewArea, otherwise 0. A group with Tag
                                // NEW is stored with IsNew 1 even if info.IsNew is 0.
                                sqlCmd.Parameters[IsNew].Value = (info.Tag == OnlineType.NEW || info.Tag == OnlineType.NewArea) ? 1 : 0;
                                // Enum values are bound as ints, the counterpart of the short
                                // casts used when rows are read back.
                                sqlCmd.Parameters[LocalState].Value = (int)info.LocalState;
                                sqlCmd.Parameters[Tag].Value = (int)info.Tag;
                                sqlCmd.Parameters[RepeatTag].Value = info.RepeatTag;
                                sqlCmd.Parameters[GroupNameTag].Value = (int)info.GroupNameTag;
                                sqlCmd.Parameters[MaxPriceTag].Value = (int)info.MaxPriceTag;
                                sqlCmd.Parameters[PauseTag].Value = (int)info.PauseTag;
                                sqlCmd.Parameters[NegativeWordsTag].Value = (int)info.NegativeWordsTag;
                                sqlCmd.Parameters[ExactNegativeWordsTag].Value = (int)info.ExactNegativeWordsTag;
                                sqlCmd.Parameters[GroupName].Value = info.GroupName;
                                sqlCmd.Parameters[MaxPrice].Value = info.MaxPrice;
                                // The word arrays are serialized as they are, with no special case
                                // for null or empty arrays. Update, by contrast, stores a fixed
                                // one-element array for those cases.
                                sqlCmd.Parameters[NegativeWords].Value = MyJson.SerializeObject(info.NegativeWords);
                                sqlCmd.Parameters[ExactNegativeWords].Value = MyJson.SerializeObject(info.ExactNegativeWords);
                                sqlCmd.Parameters[Status].Value = (int)info.Status;
                                sqlCmd.Parameters[Pause].Value = info.Pause;
                                sqlCmd.Parameters[CreateTime].Value = info.CreateTime;
                                sqlCmd.Parameters[UpdateTime].Value = info.UpdateTime;
                                sqlCmd.Parameters[RCost].Value = info.RCost;
                                sqlCmd.Parameters[RCpc].Value = info.RCpc;
                                sqlCmd.Parameters[RClick].Value = info.RClick;
                                sqlCmd.Parameters[RImpression].Value = info.RImpression;
                                sqlCmd.Parameters[RCtr].Value = info.RCtr;
                                sqlCmd.Parameters[GroupNameBackup].Value = info.GroupNameBackup;
                                sqlCmd.Parameters[TagBackup].Value = (int)info.TagBackup;
                                sqlCmd.Parameters[NegativeWordsBackup].Value = MyJson.SerializeObject(info.NegativeWordsBackup);
                                sqlCmd.Parameters[ExactNegativeWordsBackup].Value = MyJson.SerializeObject(info.ExactNegativeWordsBackup);
                                sqlCmd.Parameters[MaxPriceBackup].Value = info.MaxPriceBackup;
                                sqlCmd.Parameters[PauseBackup].Value = info.PauseBackup;
                                // One ExecuteNonQuery per object. A failure on any row jumps to
                                // the catch, and every row before it is rolled back with the
                                // transaction.
                                sqlCmd.ExecuteNonQuery();
                                // The counter advances only when a callback was supplied. With
                                // 12000 rows, progress callbacks fire after rows 5000 and 10000,
                                // and the Completed callback after the commit reports 12000 of
                                // 12000.
                                if (InsertAsyncCallbackEvent != null)
                                {
                                    ret.CurrentNumber += 1;
                                    if (ret.CurrentNumber % 5000 == 0)
                                        InsertAsyncCallbackEvent(new MyAsyncResult(ret));
                                }
                            }
                        }
                        MyLog.DalSqlite.Print.Debug("Commit Insert Group");
                        // The commit runs only after every row has executed, and the Completed
                        // state and full count are published only after the commit returns.
                        tran.Commit();
                        MyLog.DalSqlite.Print.Debug("End Insert Group");
                        ret.State = MyAsyncCallbackModel.StateType.Completed;
                        ret.CurrentNumber = ret.Totality;
                        if (InsertAsyncCallbackEvent != null)
                            InsertAsyncCallbackEvent(new MyAsyncResult(ret));
                    }
                    catch (Exception ex)
                    {
                        // Reached for an exception from building, executing or committing. The
                        // rollback discards every row of this call, and the callback receives the
                        // Error state with the count reached so far.
                        MyLog.DalSqlite.Print.Debug("Rollback Insert Group", ex);
                        tran.Rollback();
                        ret.State = MyAsyncCallbackModel.StateType.Error;
                        if (InsertAsyncCallbackEvent != null)
                            InsertAsyncCallbackEvent(new MyAsyncResult(ret));
                        //外部需要判断是否存在该错误提示
                        if (ex.Message.Contains("database or disk is full"))
                        {
                            // This is the only path by which an exception leaves Insert; the check
                            // matches on the message text. A caller that passes no callback learns
                            // of any other failure only from the debug log.
                            throw ex;
                        }
                    }
                }
                finally { list = null; }
            }
        }

        /// <summary>
        /// Updates each MGroup row by Groupuuid inside one transaction. Only the columns whose
        /// IsEnabled_ flag is set on that object are written, so every object can produce its own
        /// SET list. After the commit it reports completion and, when needUpdateTagCount is true,
        /// asks DOther once to recompute local-state and tag counts for all touched groups. A
        /// failure rolls back, sends an Error callback and is not rethrown.
        /// </summary>
        public void Update(DBKey key, List<MGroup> list, AsyncCallback UpdateAsyncCallbackEvnet, bool needUpdateTagCount = true)
        {
            if (list == null || list.Count < 1)
                return;
            MyLog.DalSqlite.Print.Debug("Begin Update Group");
            UpdateAsyncCallbackEvnetResult ret = new UpdateAsyncCallbackEvnetResult();
            ret.State = MyAsyncCallbackModel.StateType.Run;
            ret.Totality = list.Count;
            // Tag tells whoever receives the callback which kind of update is reporting progress.
            ret.Tag = EnumUpdateQualityProgressType.UpdateGroup;

            SQLiteConnection conn = ManagerConnection.GetSQLiteConnection(key);
            using (SQLiteTransaction tran = conn.BeginTransaction())
                try
                {
                    // Filled during the loop and read only after the commit, so the count refresh
                    // runs against the committed rows.
                    List<string> planuuids = new List<string>();
                    foreach (MGroup info in list)
                    {
                        // A fresh builder and parameter list for each object, since each object
                        // may enable a different set of columns.
                        StringBuilder sb = new StringBuilder(2048);
                        List<SQLiteParameter> parameters = new List<SQLiteParameter>();
                        sb.Append("UPDATE [Group] SET ");
                        // The Groupuuid parameter is always added because the WHERE clause needs
                        // it, although Groupuuid itself is never in the SET list. A null Groupuuid
                        // matches no row, since a comparison with NULL is never true in SQLite.
                        parameters.Add(new SQLiteParameter()
                        {
                            ParameterName = EGroup.Groupuuid.ToString(),
                            Value = info.Groupuuid
                        });
                        // Each enabled column appends "Name=@Name," plus a parameter of the same
                        // name. The same pattern repeats for every column below, and the trailing
                        // comma is removed after the last one.
                        if (info.IsEnabled_Planuuid)
                        {
                            sb.Append(EGroup.Planuuid.ToString() + "=@" + EGroup.Planuuid.ToString() + ",");
                            parameters.Add(new SQLiteParameter()
                            {
                                ParameterName = EGroup.Planuuid.ToString(),
                                Value = info.Planuuid
                            });
                        }
                        if (info.IsEnabled_CpcPlanId)
                        {
                            sb.Append(EGroup.CpcPlanId.ToString() + "=@" + EGroup.CpcPlanId.ToString() + ",");
                            parameters.Add(new SQLiteParameter()
                            {
                                ParameterName = EGroup.CpcPlanId.ToString(),
                                Value = info.CpcPlanId
                            });
                        }
                        if (info.IsEnabled_GroupID)
                        {
                            sb.Append(EGroup.GroupID.ToString() + "=@" + EGroup.GroupID.ToString() + ",");
                            parameters.Add(new SQLiteParameter()
                            {
                                ParameterName = EGroup.GroupID.ToString(),
                                Value = info.GroupID
                            });
                        }
                        // IsNew is written exactly as the object holds it, whereas Insert derives
                        // IsNew from Tag.
                        if (info.IsEnabled_IsNew)
                        {
                            sb.Append(EGroup.IsNew.ToString() + "=@" + EGroup.IsNew.ToString() + ",");
                            parameters.Add(new SQLiteParameter()
                            {
                                ParameterName = EGroup.IsNew.ToString(),
                                Value = info.IsNew
                            });
                        }
                        if (info.IsEnabled_LocalState)
                        {//本地状态
                            sb.Append(EGroup.LocalState.ToString() + "=@" + EGroup.LocalState.ToString() + ",");
                            parameters.Add(new SQLiteParameter()
                            {
                                ParameterName = EGroup.LocalState.ToString(),
                                Value = (int)info.LocalState
                            });
                        }
                        if (info.IsEnabled_Tag)
                        {
                            sb.Append(EGroup.Tag.ToString() + "=@" + EGroup.Tag.ToString() + ",");
                            parameters.Add(new SQLiteParameter()
                            {
                                ParameterName = EGroup.Tag.ToString(),
                                Value = (int)info.Tag
                            });
                        }
                        if (info.IsEnabled_RepeatTag)
                        {
                            sb.Append(EGroup.RepeatTag.ToString() + "=@" + EGroup.RepeatTag.ToString() + ",");
                            parameters.Add(new SQLiteParameter()
                            {
                                ParameterName = EGroup.RepeatTag.ToString(),
                                Value = info.RepeatTag
                            });
                        }
                        if (info.IsEnabled_GroupNameTag)
                        {
                            sb.Append(EGroup.GroupNameTag.ToString() + "=@" + EGroup.GroupNameTag.ToString() + ",");
                            parameters.Add(new SQLiteParameter()
                            {
                                ParameterName = EGroup.GroupNameTag.ToString(),
                                Value = (int)info.GroupNameTag
                            });
                        }
                        if (info.IsEnabled_MaxPriceTag)
                        {
                            sb.Append(EGroup.MaxPriceTag.ToString() + "=@" + EGroup.MaxPriceTag.ToString() + ",");
                            parameters.Add(new SQLiteParameter()
                            {
                                ParameterName = EGroup.MaxPriceTag.ToString(),
                                Value = (int)info.MaxPriceTag
                            });
                        }
                        if (info.IsEnabled_PauseTag)
                        {
                            sb.Append(EGroup.PauseTag.ToString() + "=@" + EGroup.PauseTag.ToString() + ",");
                            parameters.Add(new SQLiteParameter()
                            {
                                ParameterName = EGroup.PauseTag.ToString(),
                                Value = (int)info.PauseTag
                            });
                        }
                        if (info.IsEnabled_NegativeWordsTag)
                        {//否定关键词的本地状态
                            sb.Append(EGroup.NegativeWordsTag.ToString() + "=@" + EGroup.NegativeWordsTag.ToString() + ",");
                            parameters.Add(new SQLiteParameter()
                            {
                                ParameterName = EGroup.NegativeWordsTag.ToString(),
                                Value = (int)info.NegativeWordsTag
                            });
                        }
                        if (info.IsEnabled_ExactNegativeWordsTag)
                        {//精准否定关键词的本地状态
                            sb.Append(EGroup.ExactNegativeWordsTag.ToString() + "=@" + EGroup.ExactNegativeWordsTag.ToString() + ",");
                            parameters.Add(new SQLiteParameter()
                            {
                                ParameterName = EGroup.ExactNegativeWordsTag.ToString(),
                                Value = (int)info.ExactNegativeWordsTag
                            });
                        }
                        if (info.IsEnabled_GroupName)
                        {
                            sb.Append(EGroup.GroupName.ToString() + "=@" + EGroup.GroupName.ToString() + ",");
                            parameters.Add(new SQLiteParameter()
                            {
                                ParameterName = EGroup.GroupName.ToString(),
                                Value = info.GroupName
                            });
                        }
                        if (info.IsEnabled_MaxPrice)
                        {
                            sb.Append(EGroup.MaxPrice.ToString() + "=@" + EGroup.MaxPrice.ToString() + ",");
                            parameters.Add(new SQLiteParameter()
                            {
                                ParameterName = EGroup.MaxPrice.ToString(),
                                Value = info.MaxPrice
                            });
                        }
                        if (info.IsEnabled_NegativeWords)
                        {//否定关键词
                            sb.Append(EGroup.NegativeWords.ToString() + "=@" + EGroup.NegativeWords.ToString() + ",");
                            // A null or empty array is replaced by the JSON text of a one-element
                            // array holding an empty string instead of being serialized. The same
                            // substitution is made for ExactNegativeWords below.
                            parameters.Add(new SQLiteParameter()
                            {
                                ParameterName = EGroup.NegativeWords.ToString(),
                                Value = (info.NegativeWords != null && info.NegativeWords.Length != 0) ? MyJson.SerializeObject(info.NegativeWords) : "[\"\"]"
                            });
                        }
                        if (info.IsEnabled_ExactNegativeWords)
                        {//精准否定关键词
                            sb.Append(EGroup.ExactNegativeWords.ToString() + "=@" + EGroup.ExactNegativeWords.ToString() + ",");
                            parameters.Add(new SQLiteParameter()
                            {
                                ParameterName = EGroup.ExactNegativeWords.ToString(),
                                Value = (info.ExactNegativeWords != null && info.ExactNegativeWords.Length != 0) ? MyJson.SerializeObject(info.ExactNegativeWords) : "[\"\"]"
                            });
                        }
                        if (info.IsEnabled_Status)
                        {
                            sb.Append(EGroup.Status.ToString() + "=@" + EGroup.Status.ToString() + ",");
                            parameters.Add(new SQLiteParameter()
                            {
                                ParameterName = EGroup.Status.ToString(),
                                Value = (int)info.Status
                            });
                        }
                        if (info.IsEnabled_Pause)
                        {
                            sb.Append(EGroup.Pause.ToString() + "=@" + EGroup.Pause.ToString() + ",");
                            parameters.Add(new SQLiteParameter()
                            {
                                ParameterName = EGroup.Pause.ToString(),
                                Value = info.Pause
                            });
                        }
                        if (info.IsEnabled_CreateTime)
                        {
                            sb.Append(EGroup.CreateTime.ToString() + "=@" + EGroup.CreateTime.ToString() + ",");
                            parameters.Add(new SQLiteParameter()
                            {
                                ParameterName = EGroup.CreateTime.ToString(),
                                Value = info.CreateTime
                            });
                        }
                        if (info.IsEnabled_UpdateTime)
                        {
                            sb.Append(EGroup.UpdateTime.ToString() + "=@" + EGroup.UpdateTime.ToString() + ",");
                            parameters.Add(new SQLiteParameter()
                            {
                                ParameterName = EGroup.UpdateTime.ToString(),
                                Value = info.UpdateTime
                            });
                        }
                        if (info.IsEnabled_RCost)
                        {
                            sb.Append(EGroup.RCost.ToString() + "=@" + EGroup.RCost.ToString() + ",");
                            parameters.Add(new SQLiteParameter()
                            {
                                ParameterName = EGroup.RCost.ToString(),
                                Value = info.RCost
                            });
                        }
                        if (info.IsEnabled_RCpc)
                        {
                            sb.Append(EGroup.RCpc.ToString() + "=@" + EGroup.RCpc.ToString() + ",");
                            parameters.Add(new SQLiteParameter()
                            {
                                ParameterName = EGroup.RCpc.ToString(),
                                Value = info.RCpc
                            });
                        }
                        if (info.IsEnabled_RClick)
                        {
                            sb.Append(EGroup.RClick.ToString() + "=@" + EGroup.RClick.ToString() + ",");
                            parameters.Add(new SQLiteParameter()
                            {
                                ParameterName = EGroup.RClick.ToString(),
                                Value = info.RClick
                            });
                        }
                        if (info.IsEnabled_RImpression)
                        {
                            sb.Append(EGroup.RImpression.ToString() + "=@" + EGroup.RImpression.ToString() + ",");
                            parameters.Add(new SQLiteParameter()
                            {
                                ParameterName = EGroup.RImpression.ToString(),
                                Value = info.RImpression
                            });
                        }
                        if (info.IsEnabled_RCtr)
                        {
                            sb.Append(EGroup.RCtr.ToString() + "=@" + EGroup.RCtr.ToString() + ",");
                            parameters.Add(new SQLiteParameter()
                            {
                                ParameterName = EGroup.RCtr.ToString(),
                                Value = info.RCtr
                            });
                        }
                        if (info.IsEnabled_GroupNameBackup)
                        {
                            sb.Append(EGroup.GroupNameBackup.ToString() + "=@" + EGroup.GroupNameBackup.ToString() + ",");
                            parameters.Add(new SQLiteParameter()
                            {
                                ParameterName = EGroup.GroupNameBackup.ToString(),
                                Value = info.GroupNameBackup
                            });
                        }
                        if (info.IsEnabled_TagBackup)
                        {
                            sb.Append(EGroup.TagBackup.ToString() + "=@" + EGroup.TagBackup.ToString() + ",");
                            parameters.Add(new SQLiteParameter()
                            {
                                ParameterName = EGroup.TagBackup.ToString(),
                                Value = (int)info.TagBackup
                            });
                        }
                        // The backup word lists are serialized as they are, without the
                        // substitution used for NegativeWords and ExactNegativeWords.
                        if (info.IsEnabled_NegativeWordsBackup)
                        {//否定关键词的备份
                            sb.Append(EGroup.NegativeWordsBackup.ToString() + "=@" + EGroup.NegativeWordsBackup.ToString() + ",");
                            parameters.Add(new SQLiteParameter()
                            {
                                ParameterName = EGroup.NegativeWordsBackup.ToString(),
                                Value = MyJson.SerializeObject(info.NegativeWordsBackup)
                            });
                        }
                        if (info.IsEnabled_ExactNegativeWordsBackup)
                        {//精准否定关键词的备份
                            sb.Append(EGroup.ExactNegativeWordsBackup.ToString() + "=@" + EGroup.ExactNegativeWordsBackup.ToString() + ",");
                            parameters.Add(new SQLiteParameter()
                            {
                                ParameterName = EGroup.ExactNegativeWordsBackup.ToString(),
                                Value = MyJson.SerializeObject(info.ExactNegativeWordsBackup)
                            });
                        }
                        if (info.IsEnabled_MaxPriceBackup)
                        {
                            sb.Append(EGroup.MaxPriceBackup.ToString() + "=@" + EGroup.MaxPriceBackup.ToString() + ",");
                            parameters.Add(new SQLiteParameter()
                            {
                                ParameterName = EGroup.MaxPriceBackup.ToString(),
                                Value = info.MaxPriceBackup
                            });
                        }
                        if (info.IsEnabled_PauseBackup)
                        {
                            sb.Append(EGroup.PauseBackup.ToString() + "=@" + EGroup.PauseBackup.ToString() + ",");
                            parameters.Add(new SQLiteParameter()
                            {
                                ParameterName = EGroup.PauseBackup.ToString(),
                                Value = info.PauseBackup
                            });
                        }
                        // TagCount can be written here even though none of the readers in this
                        // class map it into MGroup.
                        if (info.IsEnabled_TagCount)
                        {
                            sb.Append(EGroup.TagCount.ToString() + "=@" + EGroup.TagCount.ToString() + ",");
                            parameters.Add(new SQLiteParameter()
                            {
                                ParameterName = EGroup.TagCount.ToString(),
                                Value = info.TagCount
                            });
                        }
                        // hasSet is true only when at least one column was enabled; the trailing
                        // comma is then removed. With no enabled column the text would read
                        // "UPDATE [Group] SET  WHERE ...", so it is not run. That object still
                        // counts toward progress and its uuid still joins the refresh list.
                        bool hasSet = sb.ToString().EndsWith(",");
                        if (hasSet)
                            sb.Remove(sb.Length - 1, 1);
                        // With only GroupName and MaxPrice enabled, the final text is "UPDATE
                        // [Group] SET GroupName=@GroupName,MaxPrice=@MaxPrice WHERE
                        // Groupuuid=@Groupuuid".
                        sb.Append(" WHERE " + EGroup.Groupuuid.ToString() + "=@" + EGroup.Groupuuid.ToString());
                        if (hasSet)
                            ManagerSqlite.ExecuteNonQuery(key, sb.ToString(), parameters.ToArray());
                        // Unlike Insert, the callback fires after every object. A three-object
                        // list sends three Run-state callbacks and then the final Completed one.
                        if (UpdateAsyncCallbackEvnet != null)
                        {
                            ret.CurrentNumber += 1;
                            UpdateAsyncCallbackEvnet(new MyAsyncResult(ret));
                        }
                        // The list holds group uuids despite its name: DOther's count refresh
                        // below takes group uuids. Each is added once, so it gets no duplicates.
                        if (!planuuids.Contains(info.Groupuuid))
                        {
                            planuuids.Add(info.Groupuuid);
                        }
                    }
                    MyLog.DalSqlite.Print.Debug("Commit Update Group");
                    tran.Commit();
                    MyLog.DalSqlite.Print.Debug("End Update Group");
                    // The state is set to Completed only after the commit. CurrentNumber is then
                    // forced to Totality, even for objects whose statement was skipped.
                    ret.State = MyAsyncCallbackModel.StateType.Completed;
                    ret.CurrentNumber = ret.Totality;
                    if (UpdateAsyncCallbackEvnet != null)
                        UpdateAsyncCallbackEvnet(new MyAsyncResult(ret));
                    if (planuuids != null && planuuids.Count > 0)
                    {
                        // The local-state counts are refreshed before the tag counts. Passing
                        // false skips both calls, so a caller can batch several Update calls and
                        // refresh once itself.
                        if (needUpdateTagCount)//需要更新，统一最后更新
                        {
                            DOther.UpdateLocalStateCount(key, planuuids);
                            DOther.UpdateTagCount(key, planuuids);
                        }
                    }
                }
                catch (Exception ex)
                {
                    // A failure in any object's statement rolls back the updates of every earlier
                    // object in this call. The exception is logged and reported through the
                    // callback only.
                    MyLog.DalSqlite.Print.Debug("Rollback Update Group", ex);
                    tran.Rollback();
                    ret.State = MyAsyncCallbackModel.StateType.Error;
                    if (UpdateAsyncCallbackEvnet != null)
                        UpdateAsyncCallbackEvnet(new MyAsyncResult(ret));
                }
                finally
                {
                    list = null;
                }
        }

        /// <summary>
        /// Deletes the rows selected by wheres inside a transaction on the key's connection and
        /// reports Completed or Error through the optional callback. If GetWhere appends no
        /// condition, the statement is a plain DELETE FROM [Group], which removes every row.
        /// </summary>
        public void Delete(DBKey key, List<SqlWhere> wheres, AsyncCallback DeleteAsyncCallbackEvnet)
        {
            MyLog.DalSqlite.Print.Debug("Begin Delete Group");
            DeleteAsyncCallbackEvnetResult ret = new DeleteAsyncCallbackEvnetResult();
            ret.State = MyAsyncCallbackModel.StateType.Run;

            SQLiteConnection conn = ManagerConnection.GetSQLiteConnection(key);
            // This transaction is not in a using block; each path ends it through Commit or
            // Rollback.
            SQLiteTransaction tran = conn.BeginTransaction();
            StringBuilder sb = new StringBuilder();
            List<SQLiteParameter> sqlparme = new List<SQLiteParameter>();
            try
            {
                sb.Append("DELETE FROM [Group] ");
                MyTools.GetWhere(wheres, ref sb, ref sqlparme);
                ManagerSqlite.ExecuteNonQuery(key, sb.ToString(), sqlparme.ToArray());
                MyLog.DalSqlite.Print.Debug("Commit Delete Group");
                tran.Commit();
                MyLog.DalSqlite.Print.Debug("End Delete Group");
                ret.State = MyAsyncCallbackModel.StateType.Completed;
                // Totality is not assigned in this method, so CurrentNumber gets whatever default
                // the result type gives it rather than a row count.
                ret.CurrentNumber = ret.Totality;
                if (DeleteAsyncCallbackEvnet != null)
                    DeleteAsyncCallbackEvnet(new MyAsyncResult(ret));
            }
            catch (Exception ex)
            {
                // The failed SQL text is logged along with the exception, the transaction is
                // rolled back and an Error callback is sent. The exception does not propagate.
                MyLog.DalSqlite.Print.Debug("Rollback Delete Group " + sb.ToString(), ex);
                tran.Rollback();
                ret.State = MyAsyncCallbackModel.StateType.Error;
                if (DeleteAsyncCallbackEvnet != null)
                    DeleteAsyncCallbackEvnet(new MyAsyncResult(ret));
            }
            finally
            {
                sb = null;
                sqlparme = null;
                wheres = null;
            }
        }


        /// <summary>
        /// Sends SELECT &lt;column&gt; FROM [Group] with optional filter, grouping, sort and limit
        /// to ManagerSqlite.ExecuteScalar and returns its result. column is inserted as raw SQL
        /// text, so it may be an expression such as COUNT(*). Any exception is logged at debug
        /// level and turns into a null return, so a null may mean failure.
        /// </summary>
        public object ExecuteScalar(DBKey key, String column, List<SqlWhere> wheres, List<SqlSort> sorts, SqlGroup group, SqlLimit limit)
        {
            MyLog.DalSqlite.Print.Debug("Begin ExecuteScalar Group");
            StringBuilder sbsql = new StringBuilder();
            List<SQLiteParameter> sqlparme = new List<SQLiteParameter>();
            try
            {
                // The column text is concatenated directly, and only the filter values are bound
                // as parameters.
                sbsql.Append("SELECT " + column + " FROM [Group]");
                MyTools.GetWhere(wheres, ref sbsql, ref sqlparme);
                sbsql.Append(MyTools.GroupToString(group));
                sbsql.Append(MyTools.SortToString(sorts));
                sbsql.Append(MyTools.LimitToString(limit));
                return ManagerSqlite.ExecuteScalar(key, sbsql.ToString(), sqlparme.ToArray());
            }
            catch (Exception ex)
            {
                MyLog.DalSqlite.Print.Debug("ExecuteScalar Group " + sbsql.ToString(), ex);
                return null;
            }
            finally
            {
                sbsql = null;
                sqlparme = null;
                wheres = null;
                // The End debug line is written whether the query succeeded or failed.
                MyLog.DalSqlite.Print.Debug("End ExecuteScalar Group");
            }
        }

        /// <summary>
        /// Runs caller-supplied SQL with no parameters inside a transaction that is committed on
        /// success. If ManagerSqlite throws, the using block disposes the transaction without a
        /// commit, which rolls it back. The error and the SQL are then logged at error level and
        /// swallowed.
        /// </summary>
        public void ExecuteNonQuery(DBKey key, String sqlString)
        {
            MyLog.DalSqlite.Print.Debug("Begin ExecuteNonQuery Group");
            try
            {
                SQLiteConnection conn = ManagerConnection.GetSQLiteConnection(key);
                using (SQLiteTransaction tran = conn.BeginTransaction())
                {
                    ManagerSqlite.ExecuteNonQuery(key, sqlString, null);
                    tran.Commit();
                }
            }
            catch (Exception ex)
            {
                MyLog.DalSqlite.Print.Error("ExecuteNonQuery Group " + sqlString, ex);
            }
            finally
            {
                MyLog.DalSqlite.Print.Debug("End ExecuteNonQuery Group");
            }
        }

        private static string ToParameterList(string prefix, string[] values, List<SQLiteParameter> parameters)
        {
            StringBuilder names = new StringBuilder();
            for (int i = 0; i < values.Length; i++)
            {
                string name = "@" + prefix + i;
                if (names.Length > 0)
                    names.Append(",");
                names.Append(name);
                parameters.Add(new SQLiteParameter(name, values[i]));
            }
            return names.ToString();
        }

        /// <summary>
        /// 执行数据检验
        /// </summary>
        /// <param name="key"></param>
        /// <param name="planuuids">计划id</param>
        /// <param name="aRepTags">A组重复标识</param>
        /// <param name="bRepTags">B组重复标识</param>
        /// <param name="columns"></param>
        public void DataValidation(DBKey key, string[] planuuids, string[] aRepTags, string[] bRepTags, params EValidationcolumn[] columns)
        {
            // A null column array returns at once, and an empty one builds no SQL and returns at
            // the length check below. Only EValidationcolumn.Duplicate produces statements, and
            // only when planuuids is not null.
            if (columns == null)
            {
                return;
            }
            StringBuilder sqlbuilder = new StringBuilder(512);
            List<SQLiteParameter> sqlparme = new List<SQLiteParameter>();
            // All three lists share one parameter collection, so their prefixes keep the names
            // apart. planuuids {"p1"} and aRepTags {"x","y"} give @plan0 and @atag0,@atag1. The
            // same placeholder text appears in both the outer UPDATE and its subquery, so the same
            // values are bound in both places.
            string planList = planuuids != null ? ToParameterList("plan", planuuids, sqlparme) : null;
            string aTagList = aRepTags != null ? ToParameterList("atag", aRepTags, sqlparme) : null;
            string bTagList = bRepTags != null ? ToParameterList("btag", bRepTags, sqlparme) : null;
            foreach (EValidationcolumn col in columns)
            {
                switch (col)
                {
                    //执行数据校验
                    case EValidationcolumn.Duplicate:
                        //需要根据计划ID确定，由于A\B需要确定
                        if (planuuids != null)
                        {
                            if (aRepTags != null && aRepTags.Length > 0)
                            {
                                // For the A tags, rows in the given plans whose repeattag occurs
                                // at most once among those plans and tags get Normal_ACompletion,
                                // embedded as an integer literal. Example: tags 5,5,7 in one plan
                                // give counts 5→2 and 7→1, so only the row tagged 7 changes.
                                sqlbuilder.Append("update [group] set localstate=" + (int)ErrorCode.Normal_ACompletion + " where repeattag in (" + aTagList + ") and planuuid in (" + planList + ") and repeattag in (select repeattag from (select repeattag,count(1) as num from [group] where repeattag in (" + aTagList + ") and planuuid in (" + planList + ") group by repeattag) as t where t.num<=1);");
                            }
                            if (bRepTags != null && bRepTags.Length > 0)
                            {
                                // For the B tags the test is reversed: rows whose repeattag occurs
                                // more than once among the given plans get Posted_BCompletion.
                                // With tags 5,5,7, both rows tagged 5 change and the row tagged 7
                                // stays.
                                sqlbuilder.Append("update [group] set localstate=" + (int)ErrorCode.Posted_BCompletion + " where repeattag in (" + bTagList + ") and planuuid in (" + planList + ") and repeattag in (select repeattag from (select repeattag,count(1) as num from [group] where repeattag in (" + bTagList + ") and planuuid in (" + planList + ") group by repeattag) as t where t.num>1);");
                            }
                        }
                        break;
                }
            }
            // Nothing was built (no Duplicate column, no plans, or empty tag arrays), so no
            // transaction is opened.
            if (sqlbuilder.Length == 0)
            {
                return;
            }
            SQLiteConnection conn = ManagerConnection.GetSQLiteConnection(key);
            using (SQLiteTransaction tran = conn.BeginTransaction())
            {
                try
                {
                    // The A and B statements go to ManagerSqlite as one semicolon-separated text.
                    // A failure is logged with that text at error level and rolled back, and it is
                    // not rethrown.
                    ManagerSqlite.ExecuteNonQuery(key, sqlbuilder.ToString(), sqlparme.ToArray());
                    tran.Commit();
                }
                catch (Exception ex)
                {
                    MyLog.DalSqlite.Print.Error("DataValidation Group " + sqlbuilder.ToString(), ex);
                    tran.Rollback();
                }
            }
        }

        /// <summary>
        /// Counts rows for each distinct value of column, optionally filtered, and returns the
        /// value text mapped to its count. COUNT(column) skips NULLs, so the group of rows where
        /// the column is NULL is reported with a count of 0.
        /// </summary>
        public Dictionary<String, Int32> GetCountGroupByColumn(DBKey key, EGroup column, List<SqlWhere> wheres)
        {
            MyLog.DalSqlite.Print.Debug("Begin GetBindingList");
            StringBuilder sbsql = new StringBuilder();
            List<SQLiteParameter> sqlparme = new List<SQLiteParameter>();
            //初始化语句
            sbsql.Append("SELECT ");
            sbsql.Append(column.ToString());
            // The count is aliased Number, the name the reader looks up below.
            sbsql.Append(",COUNT(" + column.ToString() + ") AS Number");
            sbsql.Append(" FROM [Group] ");
            MyTools.GetWhere(wheres, ref sbsql, ref sqlparme);
            // Grouping by the same column that is selected gives one result row per distinct
            // value.
            sbsql.Append("GROUP BY " + column.ToString() + "");

            Dictionary<String, Int32> Results = new Dictionary<string, int>();
            using (SQLiteDataReader read = ManagerSqlite.GetSQLiteDataReader(key, sbsql.ToString(), sqlparme.ToArray()))
            {
                while (read.Read())
                {
                    // Keys are the value's text. With column Status and rows holding Status 1,1,2,
                    // the result is {"1":2,"2":1}.
                    Results.Add(read[column.ToString()].ToString(), Convert.ToInt32(read["Number"]));
                }
            }
            return Results;
        }
        /// <summary>
        /// 执行本地标记检验
        /// </summary>
        /// <param name="key"></param>
        /// <param name="planuuid"></param>
        /// <param name="columns"></param>
        public void DataValidation(DBKey key, string[] planuuid, params EValidationcolumn[] columns)
        {
            // Unlike the overload above, this one always opens a transaction and runs the built
            // text, even when no statement was added.
            if (columns == null)
            {
                return;
            }
            StringBuilder sqlbuilder = new StringBuilder(512);
            List<SQLiteParameter> sqlparme = new List<SQLiteParameter>();
            // index numbers the @plan parameters across the whole call, so listing Duplicate twice
            // in columns still gives unique names.
            int index = 0;
            foreach (EValidationcolumn col in columns)
            {
                switch (col)
                {
                    //执行数据校验
                    case EValidationcolumn.NONE:
                        // NONE runs two table-wide updates with no plan filter. The first moves
                        // rows from tag 0 to tag 2 when any of the five column-state tags equals
                        // 1. The second sets tag 0 on rows whose five column tags are all 0,
                        // except rows whose tag is 1, 3, 6 or 7. Order matters: a row the first
                        // statement moves to tag 2 has a flagged column, so the second statement
                        // leaves it alone.
                        sqlbuilder.AppendLine("update [group] set tag=2 where  tag=0 and (GroupNameTag=1 or MaxPriceTag=1 or PauseTag=1 or NegativeWordsTag=1 or ExactNegativeWordsTag=1);");
                        sqlbuilder.AppendLine("update [group] set tag=0 where  tag!=1 and tag !=6 and  tag !=3 and tag !=7 and GroupNameTag=0 and MaxPriceTag=0 and PauseTag=0 and NegativeWordsTag=0 and ExactNegativeWordsTag=0;");
                        break;
                    case EValidationcolumn.Duplicate:
                        if (planuuid != null)
                        {
                            foreach (var item in planuuid)
                            {
                                string name = "@plan" + index++;
                                sqlparme.Add(new SQLiteParameter(name, item));
                                // For each plan, the first statement resets that plan's
                                // Posted_BCompletion rows to Normal_ACompletion. The second marks
                                // them Posted_BCompletion again when their repeattag occurs more
                                // than once anywhere in [group], because its subquery counts
                                // across all plans. Example: a row tagged 9 whose only twin sits
                                // in another plan still ends as Posted_BCompletion.
                                sqlbuilder.AppendLine("update [group] set localstate=" + (int)ErrorCode.Normal_ACompletion + "  where localstate =" + (int)ErrorCode.Posted_BCompletion + " and Planuuid=" + name + ";");
                                sqlbuilder.AppendLine("update [group] set localstate=" + (int)ErrorCode.Posted_BCompletion + "  where localstate =" + (int)ErrorCode.Normal_ACompletion + " and Planuuid=" + name + " and repeattag in (select repeattag from(select repeattag,count(1) as num from [group]  group by repeattag) as t where t.num>1);");
                            }
                        }
                        break;
                }
            }
            SQLiteConnection conn = ManagerConnection.GetSQLiteConnection(key);
            using (SQLiteTransaction tran = conn.BeginTransaction())
            {
                try
                {
                    // A failure rolls back every statement of the call, including NONE's
                    // table-wide changes, and is logged but not rethrown.
                    ManagerSqlite.ExecuteNonQuery(key, sqlbuilder.ToString(), sqlparme.ToArray());
                    tran.Commit();
                }
                catch (Exception ex)
                {
                    MyLog.DalSqlite.Print.Error("DataValidation KeyWord " + sqlbuilder.ToString(), ex);
                    tran.Rollback();
                }
            }

        }


        /// <summary>
        /// Runs caller-supplied SQL and maps every row into a complete MGroup, reading all 32
        /// columns without flags. The query must return each of those columns by name, or the first
        /// missing one throws. On any error the rows mapped so far are returned and the error is
        /// logged, so the result can be partial.
        /// </summary>
        public List<MGroup> ExecuteQueryGroup(DBKey key, String sql)
        {
            MyLog.DalSqlite.Print.Debug("Begin ExecuteQueryGroup Group");
            List<MGroup> list = new List<MGroup>();
            try
            {
                // No parameters are bound, so any values must already be part of the SQL text.
                List<SQLiteParameter> sqlparme = new List<SQLiteParameter>();
                using (SQLiteDataReader read = ManagerSqlite.GetSQLiteDataReader(key, sql, sqlparme.ToArray()))
                {
                    while (read.Read())
                    {
                        MGroup info = new MGroup();
                        info.Groupuuid = read[EGroup.Groupuuid.ToString()].ToString();
                        info.Planuuid = MyConvert.ToString(read[EGroup.Planuuid.ToString()]);
                        info.CpcPlanId = MyConvert.ToLong(read[EGroup.CpcPlanId.ToString()]);
                        info.GroupID = MyConvert.ToLong(read[EGroup.GroupID.ToString()]);
                        info.IsNew = MyConvert.ToShort(read[EGroup.IsNew.ToString()]);
                        info.LocalState = (ErrorCode)MyConvert.ToShort(read[EGroup.LocalState.ToString()]);
                        // The column conversions match GetList, but here every column is required
                        // rather than guarded by a flag.
                        info.Tag = (OnlineType)MyConvert.ToShort(read[EGroup.Tag.ToString()]);
                        info.RepeatTag = MyConvert.ToInt(read[EGroup.RepeatTag.ToString()]);
                        info.GroupNameTag = (ColumnState)MyConvert.ToShort(read[EGroup.GroupNameTag.ToString()]);
                        info.MaxPriceTag = (ColumnState)MyConvert.ToShort(read[EGroup.MaxPriceTag.ToString()]);
                        info.PauseTag = (ColumnState)MyConvert.ToShort(read[EGroup.PauseTag.ToString()]);
                        info.NegativeWordsTag = (ColumnState)MyConvert.ToShort(read[EGroup.NegativeWordsTag.ToString()]);
                        info.ExactNegativeWordsTag = (ColumnState)MyConvert.ToShort(read[EGroup.ExactNegativeWordsTag.ToString()]);
                        info.GroupName = MyConvert.ToString(read[EGroup.GroupName.ToString()]);
                        info.MaxPrice = MyConvert.ToDouble(read[EGroup.MaxPrice.ToString()]);
                        info.NegativeWords = MyJson.Deserialize<String[]>(MyConvert.ToString(read[EGroup.NegativeWords.ToString()]));
                        info.ExactNegativeWords = MyJson.Deserialize<String[]>(MyConvert.ToString(read[EGroup.ExactNegativeWords.ToString()]));
                        info.Status = (StatusAll)MyConvert.ToShort(read[EGroup.Status.ToString()]);
                        info.Pause = MyConvert.ToBool(read[EGroup.Pause.ToString()]);
                        info.CreateTime = MyConvert.ToDateTime(read[EGroup.CreateTime.ToString()]);
                        info.UpdateTime = MyConvert.ToDateTime(read[EGroup.UpdateTime.ToString()]);
                        info.RCost = MyConvert.ToDouble(read[EGroup.RCost.ToString()]);
                        info.RCpc = MyConvert.ToDouble(read[EGroup.RCpc.ToString()]);
                        info.RClick = MyConvert.ToLong(read[EGroup.RClick.ToString()]);
                        info.RImpression = MyConvert.ToLong(read[EGroup.RImpression.ToString()]);
                        info.RCtr = DbTools.ReadDouble(read, read.GetOrdinal(EGroup.RCtr.ToString()));
                        info.GroupNameBackup = MyConvert.ToString(read[EGroup.GroupNameBackup.ToString()]);
                        info.TagBackup = (OnlineType)MyConvert.ToShort(read[EGroup.TagBackup.ToString()]);
                        info.NegativeWordsBackup = MyJson.Deserialize<String[]>(MyConvert.ToString(read[EGroup.NegativeWordsBackup.ToString()]));
                        info.ExactNegativeWordsBackup = MyJson.Deserialize<String[]>(MyConvert.ToString(read[EGroup.ExactNegativeWordsBackup.ToString()]));
                        info.MaxPriceBackup = MyConvert.ToDouble(read[EGroup.MaxPriceBackup.ToString()]);
                        info.PauseBackup = MyConvert.ToBool(read[EGroup.PauseBackup.ToString()]);
                        list.Add(info);
                    }
                }
            }
            catch (Exception ex)
            {
                MyLog.DalSqlite.Print.Error("ExecuteQueryGroup Group " + sql, ex);
            }
            finally
            {
                MyLog.DalSqlite.Print.Debug("End ExecuteQueryGroup Group");
            }
            return list;
        }
        /// <summary>
        /// 执行自定义sql语句
        /// </summary>
        /// <param name="key"></param>
        /// <param name="sqlstring"></param>
        /// <returns></returns>
        public List<string> GetCustomQuery(DBKey key, String sqlstring)
        {
            // Runs caller-supplied SQL with no parameters and collects the Groupuuid column of
            // each row as text. The query must return a column named Groupuuid, and errors are not
            // caught here.
            List<string> list = new List<string>();
            using (SQLiteDataReader read = ManagerSqlite.GetSQLiteDataReader(key, sqlstring, null))
            {
                while (read.Read())
                {
                    list.Add(read[EGroup.Groupuuid.ToString()].ToString());
                }
            }
            return list;
        }

        /// <summary>
        /// 获得本地计划ID返回去重后值
        /// </summary>
        /// <param name="key"></param>
        /// <param name="wheres"></param>
        /// <returns></returns>
        public List<String> GetDistinctPlanUuids(DBKey key, List<SqlWhere> wheres)
        {
            // Returns each distinct Planuuid among the rows the filter selects, as text. A failure
            // is logged and returns null rather than an empty list, so callers must check for
            // null.
            List<String> list = new List<String>();
            List<SQLiteParameter> sqlparme = new List<SQLiteParameter>();
            StringBuilder sbsql = new StringBuilder();
            sbsql.Append("select DISTINCT Planuuid from [Group]");
            MyTools.GetWhere(wheres, ref sbsql, ref sqlparme);
            try
            {
                using (SQLiteDataReader read = ManagerSqlite.GetSQLiteDataReader(key, sbsql.ToString(), sqlparme.ToArray()))
                {
                    while (read.Read())
                    {
                        // A NULL Planuuid becomes the empty text of DBNull rather than being
                        // skipped.
                        list.Add(read["Planuuid"].ToString());
                    }
                }
            }
            catch (Exception ex)
            {
                MyLog.DalSqlite.Print.Error("ExecuteScalar Group " + sbsql.ToString(), ex);
                return null;
            }
            finally
            {
                MyLog.DalSqlite.Print.Debug("End ExecuteScalar Group");
            }
            return list;
        }

        /// <summary>
        /// 通过UUID找出相关字段的集合
        /// </summary>
        /// <param name="key"></param>
        /// <param name="groupUuids"></param>
        /// <param name="column"></param>
        /// <returns></returns>
        public HashSet<int> GetDistinctColumnValuesByUuids(DBKey key, List<string> groupUuids, EGroup column)
        {
            // Collects the distinct values of one column for the given group uuids, each converted
            // with MyConvert.ToInt, so the column has to hold values that convert to int. Values
            // that differ in SQL but convert to the same int appear once in the set. A null
            // groupUuids throws inside the try, is logged like any other error, and yields an
            // empty set.
            HashSet<int> list = new HashSet<int>();
            var conn = ManagerConnection.GetSQLiteConnection(key);
            // The transaction wraps a read only. It is committed after reading, and on error the
            // using block disposes it uncommitted.
            using (SQLiteTransaction tran = conn.BeginTransaction())
            {

                try
                {
                    using (SQLiteCommand sqlCmd = new SQLiteCommand())
                    {
                        List<SQLiteParameter> sqlparme = new List<SQLiteParameter>();
                        string uuids = ToParameterList("group", groupUuids.ToArray(), sqlparme);
                        var builder = new StringBuilder();
                        // The column name goes into the text directly, while the uuids go through
                        // parameters. For three uuids and column Status the text is "select
                        // distinct Status from [group] where Groupuuid in
                        // (@group0,@group1,@group2)".
                        builder.Append(string.Format("select distinct " + column.ToString() + " from [group] where Groupuuid in ({0})", uuids));

                        sqlCmd.Connection = conn;
                        sqlCmd.CommandText = builder.ToString();
                        // The parameters are copied one by one because ToParameterList collects
                        // them in a separate list.
                        foreach (SQLiteParameter p in sqlparme)
                        {
                            sqlCmd.Parameters.Add(p);
                        }
                        sqlCmd.Prepare();
                        using (var sdr = sqlCmd.ExecuteReader())
                        {
                            while (sdr.Read())
                            {
                                list.Add(MyConvert.ToInt(sdr[column.ToString()]));
                            }
                        }
                        tran.Commit();
                    }
                }
                catch (Exception ex)
                {
                    MyLog.DalSqlite.Print.Error(string.Format("GetCustomQuery{0} Group ", column.ToString()), ex);
                }
            }
            return list;
        }

        /// <summary>
        /// 得到所有检查失败的
        /// </summary>
        /// <returns></returns>
        public List<MCheckFailedModel> getFailedCheck(DBKey dbkey, List<string> planuuids)
        {
            // Lists the groups in the given plans whose localstate is not 0 and whose tag is not
            // 0, together with their plan names. A NULL localstate or tag fails those tests, since
            // comparisons with NULL are not true. A null planuuids throws, and no exception is
            // caught here.
            List<MCheckFailedModel> lst = new List<MCheckFailedModel>();
            var conn = ManagerConnection.GetSQLiteConnection(dbkey);
            using (SQLiteCommand cmd = new SQLiteCommand(conn))
            {
            List<SQLiteParameter> sqlparme = new List<SQLiteParameter>();
            string planList = ToParameterList("plan", planuuids.ToArray(), sqlparme);
            // Because the join is LEFT, a group whose plan row is missing is still listed; its
            // CpcPlanName is NULL and becomes empty text below.
            cmd.CommandText = @" select p.CpcPlanName,g.GroupName,g.localstate
                                                    from [group] g
                                                    left join [plan] p on g.Planuuid=p.Planuuid
                                                    where g.localstate<>0 and g.tag<>0 and  g.planuuid in ( " + planList + ")";
            foreach (SQLiteParameter p in sqlparme)
            {
                cmd.Parameters.Add(p);
            }
            using (var read = cmd.ExecuteReader())
            {
                while (read.Read())
                {
                    MCheckFailedModel model = new MCheckFailedModel();
                    // type gets the fixed label shown in the code, and both name and GroupName
                    // receive the group name.
                    model.type = "推广组";
                    model.planname = read["CpcPlanName"].ToString();
                    model.GroupName = read["GroupName"].ToString();
                    // Failcode is the raw localstate integer. Convert.ToInt32 cannot meet a NULL
                    // here, because the WHERE clause already excludes NULL localstate.
                    model.Failcode = Convert.ToInt32(read["localstate"]);
                    model.name = read["GroupName"].ToString();
                    lst.Add(model);
                }
            }
            }
            return lst;
        }

        /// <summary>
        /// Returns the groupuuid of each row that is in one of the given plans, is not in
        /// notgroupuuids and has the given tag, with the highest GroupID first. tag is an int
        /// concatenated into the text, while both uuid lists are bound as parameters. SQLite
        /// accepts an empty list after IN, so an empty notgroupuuids excludes nothing and an empty
        /// planuuids matches nothing.
        /// </summary>
        public List<string> GetuploadGroupUUid(DBKey key, List<string> planuuids, List<string> notgroupuuids, int tag)
        {
            List<string> ints = new List<string>();
            var conn = ManagerConnection.GetSQLiteConnection(key);
            using (SQLiteCommand cmd = new SQLiteCommand(conn))
            {
            List<SQLiteParameter> sqlparme = new List<SQLiteParameter>();
            // The distinct prefixes keep names unique in the shared list: two plans and one
            // excluded group give @plan0,@plan1 and @ngroup0.
            string sbinplan = ToParameterList("plan", planuuids.ToArray(), sqlparme);
            string sbungroup = ToParameterList("ngroup", notgroupuuids.ToArray(), sqlparme);
            cmd.CommandText = @"select groupuuid 
                                                    from [group]
                                                    where Planuuid in ("
                                                                    + sbinplan
                                                    + ") and groupuuid not in ("
                                                    + sbungroup
                                                    + ") and  tag=" + tag + "  order by GroupID desc";
            foreach (SQLiteParameter p in sqlparme)
            {
                cmd.Parameters.Add(p);
            }
            using (var read = cmd.ExecuteReader())
            {
                while (read.Read())
                {
                    // The uuids are added in GroupID-descending order, as the ORDER BY returns
                    // them.
                    ints.Add(read["groupuuid"].ToString());
                }
            }
            }
            return ints;
        }
    }
}
