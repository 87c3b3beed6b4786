/*
 * Reads and writes rows of the SQLite [Group] table for the database chosen by a DBKey, and
 * returns them as DataTables, MGroup objects, counts or uuid lists. Each query is assembled in a
 * StringBuilder: DbTools supplies the WHERE, GROUP BY, ORDER BY and LIMIT fragments and their
 * parameters, and the text runs through ManagerSqlite or through commands on the connection from
 * ManagerConnection. Column names are the names of EGroup values, so those names must match the
 * table's columns. Writes run in a transaction begun on the key's connection and report progress
 * through an AsyncCallback. After commit, Update passes the touched uuids to DOther to refresh
 * counts.
 */
using Dapper;
using RENNOTIA.Common;
using RENNOTIA.DalSqlite.Common;
using RENNOTIA.Log;
using RENNOTIA.Model;
using RENNOTIA.Model.Common;
using RENNOTIA.Model.MelrorixEnum;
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
    /// <summary> Group获取删除等的数据库操作
    ///  </summary>
    public class DGroup : DalInterface.IGroup
    {
        /// <summary>获取Group表中满足条件的表格
        ///
        /// </summary>
        /// <param name="key"></param>
        /// <param name="wheres">筛选条件集合</param>
        /// <param name="sorts">排序条件集合</param>
        /// <param name="group">分组条件</param>
        /// <param name="limit">分页条件</param>
        /// <param name="columns">获取那几列</param>
        /// <returns></returns>
        public DataTable GetTable(DBKey key, List<SqlWhere> wheres, List<SqlSort> sorts, SqlGroup group, SqlLimit limit, params EGroup[] columns)
        {
            // Passes "Group" as the name for the sort builder. Callers that sort on a joined or
            // aliased table use the overload below to pass a different name.
            return GetTable(key, wheres, sorts, group, limit, "Group", columns);
        }

        /// <summary>获取Group表中满足条件的表格
        /// </summary>
        /// <param name="key"></param>
        /// <param name="wheres">筛选条件集合</param>
        /// <param name="sorts">排序条件集合</param>
        /// <param name="group">分组条件</param>
        /// <param name="limit">分页条件</param>
        /// <param name="gname">排序条件所用的表名</param>
        /// <param name="columns">获取那几列</param>
        /// <returns></returns>
        public DataTable GetTable(DBKey key, List<SqlWhere> wheres, List<SqlSort> sorts, SqlGroup group, SqlLimit limit, string gname, params EGroup[] columns)
        {
            // The SQL text and the parameter list grow together. DbTools.GetWhere appends
            // placeholders to the text and matching SQLiteParameter objects to the list, so both
            // must reach ManagerSqlite from the same call.
            StringBuilder commandtext = new StringBuilder();
            List<SQLiteParameter> parameters = new List<SQLiteParameter>();

            commandtext.Append("SELECT ");

            // No requested columns means every column: a null or empty array selects *, and the
            // DataTable gets whatever columns the table has.
            if (columns == null || columns.Length == 0)
            {
                commandtext.Append("*");
            }
            else
            {
                // Each EGroup value is written by its enum name followed by a comma. For example,
                // GroupName and MaxPrice give "GroupName,MaxPrice,", and the next line drops the
                // last comma so the list reads "GroupName,MaxPrice" before FROM.
                foreach (EGroup s in columns) commandtext.Append(s.ToString() + ",");
                if (commandtext.ToString().EndsWith(",")) commandtext.Remove(commandtext.Length - 1, 1);
            }

            // The brackets are needed because GROUP is an SQL keyword; without them the table name
            // would not parse.
            commandtext.Append(" FROM [Group] ");
            // The clauses must be appended in this order (WHERE, GROUP BY, ORDER BY, LIMIT)
            // because SQL accepts them only in that sequence. Each DbTools helper supplies only
            // its own clause.
            DbTools.GetWhere(wheres, ref commandtext, ref parameters);
            commandtext.Append(DbTools.GroupToString(group));
            // Here the sort fragment receives gname along with the sort list. GetList,
            // GetBindingList and ExecuteScalar call SortToString without a table name.
            commandtext.Append(DbTools.SortToString(gname, sorts));
            commandtext.Append(DbTools.LimitToString(limit));
            // ManagerSqlite runs the finished text with the collected parameters and returns the
            // result set as a DataTable.
            return ManagerSqlite.GetTable(key, commandtext.ToString(), parameters.ToArray());
        }

        /// <summary>获取Group的表格,然后包含Plan的一些信息
        ///  </summary>
        /// <param name="key"></param>
        /// <param name="wheres">筛选条件集合</param>
        /// <param name="sorts">排序条件集合</param>
        /// <param name="group">分组条件</param>
        /// <param name="limit">分页条件</param>
        /// <param name="columns">获取那几列</param>
        /// <returns></returns>
        public DataTable GetTableALL(DBKey key, List<SqlWhere> wheres, List<SqlSort> sorts, SqlGroup group, SqlLimit limit, params EKeyWord[] columns)
        {
            // "p" is the alias the overload below gives to the joined [Plan] table. By default,
            // therefore, the sort fragment is built with that alias and not with the Group table
            // name.
            return GetTableALL(key, wheres, sorts, group, limit, "p", columns);
        }

        /// <summary>获取Group的表格,然后包含Plan的一些信息
        /// </summary>
        /// <param name="key"></param>
        /// <param name="wheres">筛选条件集合</param>
        /// <param name="sorts">排序条件集合</param>
        /// <param name="group">分组条件</param>
        /// <param name="limit">分页条件</param>
        /// <param name="gname">排序条件所用的表名</param>
        /// <param name="columns">获取那几列</param>
        /// <returns></returns>
        public DataTable GetTableALL(DBKey key, List<SqlWhere> wheres, List<SqlSort> sorts, SqlGroup group, SqlLimit limit, string gname, params EKeyWord[] columns)
        {
            // Builds a SELECT over [Group] inner-joined with [Plan], so each group row carries two
            // plan columns as well.
            StringBuilder commandtext = new StringBuilder();
            List<SQLiteParameter> parameters = new List<SQLiteParameter>();

            commandtext.Append("SELECT ");

            // Unlike GetTable, the group column list here ends with a comma, because the plan
            // columns appended next must follow it. With no columns requested, the group part is
            // [group].*; SQLite table names are case-insensitive, so this matches [Group].
            if (columns == null || columns.Length == 0)
            {
                commandtext.Append("[group].*,");
            }
            else
            {
                // Each column is qualified with [Group]. so that names shared with [Plan], such as
                // Planuuid, are not ambiguous in the join. The names come from EKeyWord values,
                // not EGroup, and are used as they stand.
                foreach (EKeyWord s in columns) commandtext.Append("[Group]." + s.ToString() + ",");
            }

            // The plan's Status is renamed PStatus so the DataTable does not get two columns named
            // Status when [group].* already supplies one.
            commandtext.Append("p.[CpcPlanName],p.[Status] as PStatus ");

            // The INNER JOIN drops any group whose Planuuid has no matching row in [Plan]. This
            // method can therefore return fewer rows than GetTable with the same filters.
            commandtext.Append(" FROM [Group] ");
            commandtext.Append("INNER JOIN [Plan] as p ");
            commandtext.Append("ON [Group].[Planuuid] = p.[planuuid] ");

            // This GetWhere overload receives the table name "Group", which GetTable does not
            // pass. In this join, Planuuid and Status exist in both tables.
            DbTools.GetWhere("Group", wheres, ref commandtext, ref parameters);

            commandtext.Append(DbTools.GroupToString(group));
            commandtext.Append(DbTools.SortToString(gname, sorts));
            commandtext.Append(DbTools.LimitToString(limit));

            // Each row holds the selected group columns plus CpcPlanName and PStatus.
            return ManagerSqlite.GetTable(key, commandtext.ToString(), parameters.ToArray());
        }

        /// <summary>
        /// 获取Group表中满足条件的集合
        /// </summary>
        /// <param name="key"></param>
        /// <param name="wheres">筛选条件集合</param>
        /// <param name="sorts">排序条件集合</param>
        /// <param name="group">分组条件</param>
        /// <param name="limit">分页条件</param>
        /// <param name="columns">获取那几列</param>
        /// <returns></returns>
        public List<MGroup> GetList(DBKey key, List<SqlWhere> wheres, List<SqlSort> sorts, SqlGroup group, SqlLimit limit, params EGroup[] columns)
        {
            // Returns typed MGroup objects instead of a DataTable. Only the selected columns are
            // copied into each object; the other properties keep MGroup's defaults.
            StringBuilder commandtext = new StringBuilder();
            List<SQLiteParameter> parameters = new List<SQLiteParameter>();

            commandtext.Append("SELECT ");

            if (columns == null || columns.Length == 0)
            {
                commandtext.Append("*");
            }
            else
            {
                foreach (EGroup s in columns) commandtext.Append(s.ToString() + ",");
                if (commandtext.ToString().EndsWith(",")) commandtext.Remove(commandtext.Length - 1, 1);
            }

            commandtext.Append(" FROM [Group] ");
            DbTools.GetWhere(wheres, ref commandtext, ref parameters);
            commandtext.Append(DbTools.GroupToString(group));
            // Sorting here is built without a table name, unlike GetTable.
            commandtext.Append(DbTools.SortToString(sorts));
            commandtext.Append(DbTools.LimitToString(limit));

            // One flag per mapped property decides whether that property is read from the reader.
            // With no columns requested, every flag starts true to match SELECT *. Otherwise all
            // start false and the switch below sets only the requested ones, because reading a
            // column that is not in the result set throws.
            bool Groupuuid = columns == null || columns.Length == 0;
            bool Planuuid = columns == null || columns.Length == 0;
            bool CpcPlanId = columns == null || columns.Length == 0;
            bool GroupID = columns == null || columns.Length == 0;
            bool IsNew = columns == null || columns.Length == 0;
            bool LocalState = columns == null || columns.Length == 0;
            bool Tag = columns == null || columns.Length == 0;
            bool RepeatTag = columns == null || columns.Length == 0;
            bool GroupNameTag = columns == null || columns.Length == 0;
            bool MaxPriceTag = columns == null || columns.Length == 0;
            bool PauseTag = columns == null || columns.Length == 0;
            bool DeepLinkTag = columns == null || columns.Length == 0;
            bool NegativeWordsTag = columns == null || columns.Length == 0;
            bool ExactNegativeWordsTag = columns == null || columns.Length == 0;
            bool GroupName = columns == null || columns.Length == 0;
            bool MaxPrice = columns == null || columns.Length == 0;
            bool NegativeWords = columns == null || columns.Length == 0;
            bool ExactNegativeWords = columns == null || columns.Length == 0;
            bool Status = columns == null || columns.Length == 0;
            bool Pause = columns == null || columns.Length == 0;
            bool DeepLink = columns == null || columns.Length == 0;
            bool CreateTime = columns == null || columns.Length == 0;
            bool UpdateTime = columns == null || columns.Length == 0;
            bool RCost = columns == null || columns.Length == 0;
            bool RCpc = columns == null || columns.Length == 0;
            bool RClick = columns == null || columns.Length == 0;
            bool RImpression = columns == null || columns.Length == 0;
            bool RCtr = columns == null || columns.Length == 0;
            bool GroupNameBackup = columns == null || columns.Length == 0;
            bool TagBackup = columns == null || columns.Length == 0;
            bool NegativeWordsBackup = columns == null || columns.Length == 0;
            bool ExactNegativeWordsBackup = columns == null || columns.Length == 0;
            bool MaxPriceBackup = columns == null || columns.Length == 0;
            bool PauseBackup = columns == null || columns.Length == 0;
            bool DeepLinkBackup = columns == null || columns.Length == 0;

            // A null columns array is replaced by an empty array so the loop can run. An EGroup
            // value with no case here, such as TagCount, is still placed in the SELECT list, but
            // nothing copies it into the item.
            foreach (EGroup eColumn in columns ?? new EGroup[0])
            {
                switch (eColumn)
                {
                    case EGroup.Groupuuid: Groupuuid = true; break;
                    case EGroup.Planuuid: Planuuid = true; break;
                    case EGroup.CpcPlanId: CpcPlanId = true; break;
                    case EGroup.GroupID: GroupID = true; break;
                    case EGroup.IsNew: IsNew = true; break;
                    case EGroup.LocalState: LocalState = true; break;
                    case EGroup.Tag: Tag = true; break;
                    case EGroup.RepeatTag: RepeatTag = true; break;
                    case EGroup.GroupNameTag: GroupNameTag = true; break;
                    case EGroup.MaxPriceTag: MaxPriceTag = true; break;
                    case EGroup.PauseTag: PauseTag = true; break;
                    case EGroup.DeepLinkTag: DeepLinkTag = true; break;
                    case EGroup.NegativeWordsTag: NegativeWordsTag = true; break;
                    case EGroup.ExactNegativeWordsTag: ExactNegativeWordsTag = true; break;
                    case EGroup.GroupName: GroupName = true; break;
                    case EGroup.MaxPrice: MaxPrice = true; break;
                    case EGroup.NegativeWords: NegativeWords = true; break;
                    case EGroup.ExactNegativeWords: ExactNegativeWords = true; break;
                    case EGroup.Status: Status = true; break;
                    case EGroup.Pause: Pause = true; break;
                    case EGroup.DeepLink: DeepLink = true; break;
                    case EGroup.CreateTime: CreateTime = true; break;
                    case EGroup.UpdateTime: UpdateTime = true; break;
                    case EGroup.RCost: RCost = true; break;
                    case EGroup.RCpc: RCpc = true; break;
                    case EGroup.RClick: RClick = true; break;
                    case EGroup.RImpression: RImpression = true; break;
                    case EGroup.RCtr: RCtr = true; break;
                    case EGroup.GroupNameBackup: GroupNameBackup = true; break;
                    case EGroup.TagBackup: TagBackup = true; break;
                    case EGroup.NegativeWordsBackup: NegativeWordsBackup = true; break;
                    case EGroup.ExactNegativeWordsBackup: ExactNegativeWordsBackup = true; break;
                    case EGroup.MaxPriceBackup: MaxPriceBackup = true; break;
                    case EGroup.PauseBackup: PauseBackup = true; break;
                    case EGroup.DeepLinkBackup: DeepLinkBackup = true; break;
                }
            }

            List<MGroup> result = new List<MGroup>();

            // The reader is disposed when the using block ends, including when a conversion below
            // throws partway through a row.
            using (SQLiteDataReader reader = ManagerSqlite.GetSQLiteDataReader(key, commandtext.ToString(), parameters.ToArray()))
            {
                while (reader.Read())
                {
                    MGroup item = new MGroup();

                    // Groupuuid is read with a plain ToString instead of MyConvert. A NULL cell
                    // comes back as DBNull, whose ToString is an empty string.
                    if (Groupuuid) item.Groupuuid = reader[EGroup.Groupuuid.ToString()].ToString();
                    if (Planuuid) item.Planuuid = MyConvert.ToString(reader[EGroup.Planuuid.ToString()]);
                    if (CpcPlanId) item.CpcPlanId = MyConvert.ToLong(reader[EGroup.CpcPlanId.ToString()]);
                    if (GroupID) item.GroupID = MyConvert.ToLong(reader[EGroup.GroupID.ToString()]);
                    if (IsNew) item.IsNew = MyConvert.ToShort(reader[EGroup.IsNew.ToString()]);
                    // Enum-typed properties are read as a short and cast. A stored number with no
                    // matching enum member still yields a value of the enum type rather than an
                    // error.
                    if (LocalState) item.LocalState = (ErrorCode)MyConvert.ToShort(reader[EGroup.LocalState.ToString()]);
                    if (Tag) item.Tag = (OnlineType)MyConvert.ToShort(reader[EGroup.Tag.ToString()]);
                    if (RepeatTag) item.RepeatTag = MyConvert.ToInt(reader[EGroup.RepeatTag.ToString()]);
                    if (GroupNameTag) item.GroupNameTag = (ColumnState)MyConvert.ToShort(reader[EGroup.GroupNameTag.ToString()]);
                    if (MaxPriceTag) item.MaxPriceTag = (ColumnState)MyConvert.ToShort(reader[EGroup.MaxPriceTag.ToString()]);
                    if (PauseTag) item.PauseTag = (ColumnState)MyConvert.ToShort(reader[EGroup.PauseTag.ToString()]);
                    if (DeepLinkTag) item.DeepLinkTag = (ColumnState)MyConvert.ToShort(reader[EGroup.DeepLinkTag.ToString()]);
                    if (NegativeWordsTag) item.NegativeWordsTag = (ColumnState)MyConvert.ToShort(reader[EGroup.NegativeWordsTag.ToString()]);
                    if (ExactNegativeWordsTag) item.ExactNegativeWordsTag = (ColumnState)MyConvert.ToShort(reader[EGroup.ExactNegativeWordsTag.ToString()]);
                    if (GroupName) item.GroupName = MyConvert.ToString(reader[EGroup.GroupName.ToString()]);
                    if (MaxPrice) item.MaxPrice = MyConvert.ToDouble(reader[EGroup.MaxPrice.ToString()]);
                    // Word lists are stored in the column as JSON text and turned back into string
                    // arrays here. Insert and Update write them with MyJson.SerializeObject.
                    if (NegativeWords) item.NegativeWords = MyJson.Deserialize<string[]>(MyConvert.ToString(reader[EGroup.NegativeWords.ToString()]));
                    if (ExactNegativeWords) item.ExactNegativeWords = MyJson.Deserialize<string[]>(MyConvert.ToString(reader[EGroup.ExactNegativeWords.ToString()]));
                    if (Status) item.Status = (StatusAll)MyConvert.ToShort(reader[EGroup.Status.ToString()]);
                    if (Pause) item.Pause = MyConvert.ToBool(reader[EGroup.Pause.ToString()]);
                    if (DeepLink) item.DeepLink = MyConvert.ToString(reader[EGroup.DeepLink.ToString()]);
                    if (CreateTime) item.CreateTime = MyConvert.ToDateTime(reader[EGroup.CreateTime.ToString()]);
                    if (UpdateTime) item.UpdateTime = MyConvert.ToDateTime(reader[EGroup.UpdateTime.ToString()]);
                    if (RCost) item.RCost = MyConvert.ToDouble(reader[EGroup.RCost.ToString()]);
                    if (RCpc) item.RCpc = MyConvert.ToDouble(reader[EGroup.RCpc.ToString()]);
                    if (RClick) item.RClick = MyConvert.ToLong(reader[EGroup.RClick.ToString()]);
                    if (RImpression) item.RImpression = MyConvert.ToLong(reader[EGroup.RImpression.ToString()]);
                    // RCtr is the only property read through DbTools.ReadDouble with the column's
                    // ordinal; the others use MyConvert with the column name.
                    if (RCtr) item.RCtr = DbTools.ReadDouble(reader, reader.GetOrdinal(EGroup.RCtr.ToString()));
                    if (GroupNameBackup) item.GroupNameBackup = MyConvert.ToString(reader[EGroup.GroupNameBackup.ToString()]);
                    if (TagBackup) item.TagBackup = (OnlineType)MyConvert.ToShort(reader[EGroup.TagBackup.ToString()]);
                    if (NegativeWordsBackup) item.NegativeWordsBackup = MyJson.Deserialize<string[]>(MyConvert.ToString(reader[EGroup.NegativeWordsBackup.ToString()]));
                    if (ExactNegativeWordsBackup) item.ExactNegativeWordsBackup = MyJson.Deserialize<string[]>(MyConvert.ToString(reader[EGroup.ExactNegativeWordsBackup.ToString()]));
                    if (MaxPriceBackup) item.MaxPriceBackup = MyConvert.ToDouble(reader[EGroup.MaxPriceBackup.ToString()]);
                    if (PauseBackup) item.PauseBackup = MyConvert.ToBool(reader[EGroup.PauseBackup.ToString()]);
                    if (DeepLinkBackup) item.DeepLinkBackup = MyConvert.ToString(reader[EGroup.DeepLinkBackup.ToString()]);

                    result.Add(item);
                }
                // Returning inside the using block still disposes the reader before the list
                // reaches the caller. An empty result set gives an empty list, not null.
                return result;
            }
        }

        /// <summary>
        /// 获取Group表中满足条件的BindingList
        /// </summary>
        /// <param name="key"></param>
        /// <param name="wheres">筛选条件集合</param>
        /// <param name="sorts">排序条件集合</param>
        /// <param name="group">分组条件</param>
        /// <param name="limit">分页条件</param>
        /// <param name="columns">获取那几列</param>
        /// <returns></returns>
        public BindingList<MGroup> GetBindingList(DBKey key, List<SqlWhere> wheres, List<SqlSort> sorts, SqlGroup group, SqlLimit limit, params EGroup[] columns)
        {
            // Builds the same query and column mapping as GetList, but collects the rows into a
            // BindingList and logs the start and end. A change to the mapping in one of these
            // methods has to be repeated in the other.
            MyLog.DalSqlite.Print.Debug("Begin GetBindingList");
            StringBuilder commandtext = new StringBuilder();
            List<SQLiteParameter> parameters = new List<SQLiteParameter>();

            commandtext.Append("SELECT ");

            if (columns == null || columns.Length == 0)
            {
                commandtext.Append("*");
            }
            else
            {
                foreach (EGroup s in columns) commandtext.Append(s.ToString() + ",");
                if (commandtext.ToString().EndsWith(",")) commandtext.Remove(commandtext.Length - 1, 1);
            }

            commandtext.Append(" FROM [Group] ");
            DbTools.GetWhere(wheres, ref commandtext, ref parameters);
            commandtext.Append(DbTools.GroupToString(group));
            commandtext.Append(DbTools.SortToString(sorts));
            commandtext.Append(DbTools.LimitToString(limit));

            // The flags work as in GetList: all true for SELECT *, otherwise only those the switch
            // below sets.
            bool Groupuuid = columns == null || columns.Length == 0;
            bool Planuuid = columns == null || columns.Length == 0;
            bool CpcPlanId = columns == null || columns.Length == 0;
            bool GroupID = columns == null || columns.Length == 0;
            bool IsNew = columns == null || columns.Length == 0;
            bool LocalState = columns == null || columns.Length == 0;
            bool Tag = columns == null || columns.Length == 0;
            bool RepeatTag = columns == null || columns.Length == 0;
            bool GroupNameTag = columns == null || columns.Length == 0;
            bool MaxPriceTag = columns == null || columns.Length == 0;
            bool PauseTag = columns == null || columns.Length == 0;
            bool DeepLinkTag = columns == null || columns.Length == 0;
            bool NegativeWordsTag = columns == null || columns.Length == 0;
            bool ExactNegativeWordsTag = columns == null || columns.Length == 0;
            bool GroupName = columns == null || columns.Length == 0;
            bool MaxPrice = columns == null || columns.Length == 0;
            bool NegativeWords = columns == null || columns.Length == 0;
            bool ExactNegativeWords = columns == null || columns.Length == 0;
            bool Status = columns == null || columns.Length == 0;
            bool Pause = columns == null || columns.Length == 0;
            bool DeepLink = columns == null || columns.Length == 0;
            bool CreateTime = columns == null || columns.Length == 0;
            bool UpdateTime = columns == null || columns.Length == 0;
            bool RCost = columns == null || columns.Length == 0;
            bool RCpc = columns == null || columns.Length == 0;
            bool RClick = columns == null || columns.Length == 0;
            bool RImpression = columns == null || columns.Length == 0;
            bool RCtr = columns == null || columns.Length == 0;
            bool GroupNameBackup = columns == null || columns.Length == 0;
            bool TagBackup = columns == null || columns.Length == 0;
            bool NegativeWordsBackup = columns == null || columns.Length == 0;
            bool ExactNegativeWordsBackup = columns == null || columns.Length == 0;
            bool MaxPriceBackup = columns == null || columns.Length == 0;
            bool PauseBackup = columns == null || columns.Length == 0;
            bool DeepLinkBackup = columns == null || columns.Length == 0;

            // Values without a case here, such as TagCount, are selected but not mapped, exactly
            // as in GetList.
            foreach (EGroup eColumn in columns ?? new EGroup[0])
            {
                switch (eColumn)
                {
                    case EGroup.Groupuuid: Groupuuid = true; break;
                    case EGroup.Planuuid: Planuuid = true; break;
                    case EGroup.CpcPlanId: CpcPlanId = true; break;
                    case EGroup.GroupID: GroupID = true; break;
                    case EGroup.IsNew: IsNew = true; break;
                    case EGroup.LocalState: LocalState = true; break;
                    case EGroup.Tag: Tag = true; break;
                    case EGroup.RepeatTag: RepeatTag = true; break;
                    case EGroup.GroupNameTag: GroupNameTag = true; break;
                    case EGroup.MaxPriceTag: MaxPriceTag = true; break;
                    case EGroup.PauseTag: PauseTag = true; break;
                    case EGroup.DeepLinkTag: DeepLinkTag = true; break;
                    case EGroup.NegativeWordsTag: NegativeWordsTag = true; break;
                    case EGroup.ExactNegativeWordsTag: ExactNegativeWordsTag = true; break;
                    case EGroup.GroupName: GroupName = true; break;
                    case EGroup.MaxPrice: MaxPrice = true; break;
                    case EGroup.NegativeWords: NegativeWords = true; break;
                    case EGroup.ExactNegativeWords: ExactNegativeWords = true; break;
                    case EGroup.Status: Status = true; break;
                    case EGroup.Pause: Pause = true; break;
                    case EGroup.DeepLink: DeepLink = true; break;
                    case EGroup.CreateTime: CreateTime = true; break;
                    case EGroup.UpdateTime: UpdateTime = true; break;
                    case EGroup.RCost: RCost = true; break;
                    case EGroup.RCpc: RCpc = true; break;
                    case EGroup.RClick: RClick = true; break;
                    case EGroup.RImpression: RImpression = true; break;
                    case EGroup.RCtr: RCtr = true; break;
                    case EGroup.GroupNameBackup: GroupNameBackup = true; break;
                    case EGroup.TagBackup: TagBackup = true; break;
                    case EGroup.NegativeWordsBackup: NegativeWordsBackup = true; break;
                    case EGroup.ExactNegativeWordsBackup: ExactNegativeWordsBackup = true; break;
                    case EGroup.MaxPriceBackup: MaxPriceBackup = true; break;
                    case EGroup.PauseBackup: PauseBackup = true; break;
                    case EGroup.DeepLinkBackup: DeepLinkBackup = true; break;
                }
            }

            BindingList<MGroup> result = new BindingList<MGroup>();

            // Each row becomes a new MGroup. Properties whose flag is false keep their defaults.
            using (SQLiteDataReader reader = ManagerSqlite.GetSQLiteDataReader(key, commandtext.ToString(), parameters.ToArray()))
            {
                while (reader.Read())
                {
                    MGroup item = new MGroup();

                    if (Groupuuid) item.Groupuuid = reader[EGroup.Groupuuid.ToString()].ToString();
                    if (Planuuid) item.Planuuid = MyConvert.ToString(reader[EGroup.Planuuid.ToString()]);
                    if (CpcPlanId) item.CpcPlanId = MyConvert.ToLong(reader[EGroup.CpcPlanId.ToString()]);
                    if (GroupID) item.GroupID = MyConvert.ToLong(reader[EGroup.GroupID.ToString()]);
                    if (IsNew) item.IsNew = MyConvert.ToShort(reader[EGroup.IsNew.ToString()]);
                    if (LocalState) item.LocalState = (ErrorCode)MyConvert.ToShort(reader[EGroup.LocalState.ToString()]);
                    if (Tag) item.Tag = (OnlineType)MyConvert.ToShort(reader[EGroup.Tag.ToString()]);
                    if (RepeatTag) item.RepeatTag = MyConvert.ToInt(reader[EGroup.RepeatTag.ToString()]);
                    if (GroupNameTag) item.GroupNameTag = (ColumnState)MyConvert.ToShort(reader[EGroup.GroupNameTag.ToString()]);
                    if (MaxPriceTag) item.MaxPriceTag = (ColumnState)MyConvert.ToShort(reader[EGroup.MaxPriceTag.ToString()]);
                    if (PauseTag) item.PauseTag = (ColumnState)MyConvert.ToShort(reader[EGroup.PauseTag.ToString()]);
                    if (DeepLinkTag) item.DeepLinkTag = (ColumnState)MyConvert.ToShort(reader[EGroup.DeepLinkTag.ToString()]);
                    if (NegativeWordsTag) item.NegativeWordsTag = (ColumnState)MyConvert.ToShort(reader[EGroup.NegativeWordsTag.ToString()]);
                    if (ExactNegativeWordsTag) item.ExactNegativeWordsTag = (ColumnState)MyConvert.ToShort(reader[EGroup.ExactNegativeWordsTag.ToString()]);
                    if (GroupName) item.GroupName = MyConvert.ToString(reader[EGroup.GroupName.ToString()]);
                    if (MaxPrice) item.MaxPrice = MyConvert.ToDouble(reader[EGroup.MaxPrice.ToString()]);
                    if (NegativeWords) item.NegativeWords = MyJson.Deserialize<string[]>(MyConvert.ToString(reader[EGroup.NegativeWords.ToString()]));
                    if (ExactNegativeWords) item.ExactNegativeWords = MyJson.Deserialize<string[]>(MyConvert.ToString(reader[EGroup.ExactNegativeWords.ToString()]));
                    if (Status) item.Status = (StatusAll)MyConvert.ToShort(reader[EGroup.Status.ToString()]);
                    if (Pause) item.Pause = MyConvert.ToBool(reader[EGroup.Pause.ToString()]);
                    if (DeepLink) item.DeepLink = MyConvert.ToString(reader[EGroup.DeepLink.ToString()]);
                    if (CreateTime) item.CreateTime = MyConvert.ToDateTime(reader[EGroup.CreateTime.ToString()]);
                    if (UpdateTime) item.UpdateTime = MyConvert.ToDateTime(reader[EGroup.UpdateTime.ToString()]);
                    if (RCost) item.RCost = MyConvert.ToDouble(reader[EGroup.RCost.ToString()]);
                    if (RCpc) item.RCpc = MyConvert.ToDouble(reader[EGroup.RCpc.ToString()]);
                    if (RClick) item.RClick = MyConvert.ToLong(reader[EGroup.RClick.ToString()]);
                    if (RImpression) item.RImpression = MyConvert.ToLong(reader[EGroup.RImpression.ToString()]);
                    if (RCtr) item.RCtr = DbTools.ReadDouble(reader, reader.GetOrdinal(EGroup.RCtr.ToString()));
                    if (GroupNameBackup) item.GroupNameBackup = MyConvert.ToString(reader[EGroup.GroupNameBackup.ToString()]);
                    if (TagBackup) item.TagBackup = (OnlineType)MyConvert.ToShort(reader[EGroup.TagBackup.ToString()]);
                    if (NegativeWordsBackup) item.NegativeWordsBackup = MyJson.Deserialize<string[]>(MyConvert.ToString(reader[EGroup.NegativeWordsBackup.ToString()]));
                    if (ExactNegativeWordsBackup) item.ExactNegativeWordsBackup = MyJson.Deserialize<string[]>(MyConvert.ToString(reader[EGroup.ExactNegativeWordsBackup.ToString()]));
                    if (MaxPriceBackup) item.MaxPriceBackup = MyConvert.ToDouble(reader[EGroup.MaxPriceBackup.ToString()]);
                    if (PauseBackup) item.PauseBackup = MyConvert.ToBool(reader[EGroup.PauseBackup.ToString()]);
                    if (DeepLinkBackup) item.DeepLinkBackup = MyConvert.ToString(reader[EGroup.DeepLinkBackup.ToString()]);

                    result.Add(item);
                }
                // The end message is logged only after every row has been read. If a read throws,
                // the message is skipped and the exception propagates to the caller.
                MyLog.DalSqlite.Print.Debug("End GetBindingList"); return result;
            }
        }

        /// <summary>
        /// 插入一个Group集合
        /// </summary>
        /// <param name="key"></param>
        /// <param name="list"></param>
        public void Insert(DBKey key, List<MGroup> list, AsyncCallback InsertAsyncCallbackEvent)
        {
            // A null or empty list returns at once, without opening a transaction or invoking the
            // callback.
            if (list == null || list.Count < 1) { return; }
            MyLog.DalSqlite.Print.Debug("Begin Inser Group");

            // One progress object serves every callback. Totality is fixed at the list size,
            // CurrentNumber advances as rows go in, and State moves from Ongoing to Successful or
            // Failed.
            InsertAsyncCallbackEventResult result = new InsertAsyncCallbackEventResult();
            result.State = MyAsyncCallbackModel.StateType.Ongoing;
            result.Totality = list.Count;

            // All rows go in under one transaction begun on the key's connection. If any row
            // fails, the rollback in the catch discards the rows already inserted.
            SQLiteConnection conn = ManagerConnection.GetSQLiteConnection(key);
            using (DbTransaction transaction = conn.BeginTransaction())
            {
                try
                {
                    #region 准备参数
                    // Column names are taken once from the EGroup names. The variables run from
                    // ___1 to ___38 with ___26 to ___28 absent, giving 35 columns. TagCount is not
                    // among them, so Insert never writes it.
                    string ___1 = EGroup.Groupuuid.ToString();
                    string ___2 = EGroup.Planuuid.ToString();
                    string ___3 = EGroup.CpcPlanId.ToString();
                    string ___4 = EGroup.GroupID.ToString();
                    string ___5 = EGroup.IsNew.ToString();
                    string ___6 = EGroup.LocalState.ToString();
                    string ___7 = EGroup.Tag.ToString();
                    string ___8 = EGroup.RepeatTag.ToString();
                    string ___9 = EGroup.GroupNameTag.ToString();
                    string ___10 = EGroup.MaxPriceTag.ToString();
                    string ___11 = EGroup.PauseTag.ToString();
                    string ___12 = EGroup.DeepLinkTag.ToString();
                    string ___13 = EGroup.NegativeWordsTag.ToString();
                    string ___14 = EGroup.ExactNegativeWordsTag.ToString();
                    string ___15 = EGroup.GroupName.ToString();
                    string ___16 = EGroup.MaxPrice.ToString();
                    string ___17 = EGroup.NegativeWords.ToString();
                    string ___18 = EGroup.ExactNegativeWords.ToString();
                    string ___19 = EGroup.Status.ToString();
                    string ___20 = EGroup.Pause.ToString();
                    string ___21 = EGroup.DeepLink.ToString();
                    string ___22 = EGroup.CreateTime.ToString();
                    string ___23 = EGroup.UpdateTime.ToString();
                    string ___24 = EGroup.RCost.ToString();
                    string ___25 = EGroup.RCpc.ToString();
                    string ___29 = EGroup.RClick.ToString();
                    string ___30 = EGroup.RImpression.ToString();
                    string ___31 = EGroup.RCtr.ToString();
                    string ___32 = EGroup.GroupNameBackup.ToString();
                    string ___33 = EGroup.TagBackup.ToString();
                    string ___34 = EGroup.NegativeWordsBackup.ToString();
                    string ___35 = EGroup.ExactNegativeWordsBackup.ToString();
                    string ___36 = EGroup.MaxPriceBackup.ToString();
                    string ___37 = EGroup.PauseBackup.ToString();
                    string ___38 = EGroup.DeepLinkBackup.ToString();

                    // The INSERT lists the 35 columns, then the same names prefixed with @ in the
                    // same order, so each placeholder lines up with its column. The column part
                    // and the value part must be edited together.
                    StringBuilder commandtext = new StringBuilder(2048);
                    commandtext.Append("INSERT INTO [Group] (");
                    commandtext.Append(___1 + ","); commandtext.Append(___2 + ","); commandtext.Append(___3 + ","); commandtext.Append(___4 + ","); commandtext.Append(___5 + ","); commandtext.Append(___6 + ","); commandtext.Append(___7 + ","); commandtext.Append(___8 + ","); commandtext.Append(___9 + ","); commandtext.Append(___10 + ",");
                    commandtext.Append(___11 + ","); commandtext.Append(___12 + ","); commandtext.Append(___13 + ","); commandtext.Append(___14 + ","); commandtext.Append(___15 + ","); commandtext.Append(___16 + ","); commandtext.Append(___17 + ","); commandtext.Append(___18 + ","); commandtext.Append(___19 + ","); commandtext.Append(___20 + ",");
                    commandtext.Append(___21 + ","); commandtext.Append(___22 + ","); commandtext.Append(___23 + ","); commandtext.Append(___24 + ","); commandtext.Append(___25 + ",");
                    commandtext.Append(___29 + ","); commandtext.Append(___30 + ","); commandtext.Append(___31 + ","); commandtext.Append(___32 + ","); commandtext.Append(___33 + ",");
                    commandtext.Append(___34 + ","); commandtext.Append(___35 + ",");
                    commandtext.Append(___36 + ","); commandtext.Append(___37 + ","); commandtext.Append(___38);
                    commandtext.Append(") VALUES (");
                    commandtext.Append("@" + ___1 + ","); commandtext.Append("@" + ___2 + ","); commandtext.Append("@" + ___3 + ","); commandtext.Append("@" + ___4 + ","); commandtext.Append("@" + ___5 + ","); commandtext.Append("@" + ___6 + ",");
                    commandtext.Append("@" + ___7 + ","); commandtext.Append("@" + ___8 + ","); commandtext.Append("@" + ___9 + ","); commandtext.Append("@" + ___10 + ","); commandtext.Append("@" + ___11 + ",");
                    commandtext.Append("@" + ___12 + ","); commandtext.Append("@" + ___13 + ","); commandtext.Append("@" + ___14 + ","); commandtext.Append("@" + ___15 + ","); commandtext.Append("@" + ___16 + ",");
                    commandtext.Append("@" + ___17 + ","); commandtext.Append("@" + ___18 + ","); commandtext.Append("@" + ___19 + ","); commandtext.Append("@" + ___20 + ","); commandtext.Append("@" + ___21 + ",");
                    commandtext.Append("@" + ___22 + ","); commandtext.Append("@" + ___23 + ","); commandtext.Append("@" + ___24 + ","); commandtext.Append("@" + ___25 + ",");
                    commandtext.Append("@" + ___29 + ","); commandtext.Append("@" + ___30 + ","); commandtext.Append("@" + ___31 + ","); commandtext.Append("@" + ___32 + ","); commandtext.Append("@" + ___33 + ",");
                    commandtext.Append("@" + ___34 + ","); commandtext.Append("@" + ___35 + ",");
                    commandtext.Append("@" + ___36 + ","); commandtext.Append("@" + ___37 + ","); commandtext.Append("@" + ___38);
                    commandtext.Append(")");

                    using (SQLiteCommand sqliteCommand = new SQLiteCommand())
                    {
                        sqliteCommand.Connection = conn;
                        sqliteCommand.CommandText = commandtext.ToString();
                        // Each parameter is registered once, by its bare name without @, and
                        // matched to the @-placeholder of the same name in the text. Only the
                        // Value changes from row to row.
                        sqliteCommand.Parameters.Add(new SQLiteParameter(___1));
                        sqliteCommand.Parameters.Add(new SQLiteParameter(___2));
                        sqliteCommand.Parameters.Add(new SQLiteParameter(___3));
                        sqliteCommand.Parameters.Add(new SQLiteParameter(___4));
                        sqliteCommand.Parameters.Add(new SQLiteParameter(___5));
                        sqliteCommand.Parameters.Add(new SQLiteParameter(___6));
                        sqliteCommand.Parameters.Add(new SQLiteParameter(___7));
                        sqliteCommand.Parameters.Add(new SQLiteParameter(___8));
                        sqliteCommand.Parameters.Add(new SQLiteParameter(___9));
                        sqliteCommand.Parameters.Add(new SQLiteParameter(___10));
                        sqliteCommand.Parameters.Add(new SQLiteParameter(___11));
                        sqliteCommand.Parameters.Add(new SQLiteParameter(___12));
                        sqliteCommand.Parameters.Add(new SQLiteParameter(___13));
                        sqliteCommand.Parameters.Add(new SQLiteParameter(___14));
                        sqliteCommand.Parameters.Add(new SQLiteParameter(___15));
                        sqliteCommand.Parameters.Add(new SQLiteParameter(___16));
                        sqliteCommand.Parameters.Add(new SQLiteParameter(___17));
                        sqliteCommand.Parameters.Add(new SQLiteParameter(___18));
                        sqliteCommand.Parameters.Add(new SQLiteParameter(___19));
                        sqliteCommand.Parameters.Add(new SQLiteParameter(___20));
                        sqliteCommand.Parameters.Add(new SQLiteParameter(___21));
                        sqliteCommand.Parameters.Add(new SQLiteParameter(___22));
                        sqliteCommand.Parameters.Add(new SQLiteParameter(___23));
                        sqliteCommand.Parameters.Add(new SQLiteParameter(___24));
                        sqliteCommand.Parameters.Add(new SQLiteParameter(___25));
                        sqliteCommand.Parameters.Add(new SQLiteParameter(___29));
                        sqliteCommand.Parameters.Add(new SQLiteParameter(___30));
                        sqliteCommand.Parameters.Add(new SQLiteParameter(___31));
                        sqliteCommand.Parameters.Add(new SQLiteParameter(___32));
                        sqliteCommand.Parameters.Add(new SQLiteParameter(___33));
                        sqliteCommand.Parameters.Add(new SQLiteParameter(___34));
                        sqliteCommand.Parameters.Add(new SQLiteParameter(___35));
                        sqliteCommand.Parameters.Add(new SQLiteParameter(___36));
                        sqliteCommand.Parameters.Add(new SQLiteParameter(___37));
                        sqliteCommand.Parameters.Add(new SQLiteParameter(___38));
                        #endregion

                        // Preparing once lets the same compiled statement run for every item in
                        // the loop below.
                        sqliteCommand.Prepare();
                        foreach (MGroup item in list)
                        {
                            // A null or empty Groupuuid gets a new id from UUIDGenerator for the
                            // Group type. The new id goes only into the parameter, so
                            // item.Groupuuid on the caller's object stays empty.
                            sqliteCommand.Parameters[___1].Value = string.IsNullOrEmpty(item.Groupuuid) ? UUIDGenerator.NewUUID(key, UUIDGeneratorType.Group) : item.Groupuuid;
                            sqliteCommand.Parameters[___2].Value = item.Planuuid;
                            sqliteCommand.Parameters[___3].Value = item.CpcPlanId;
                            sqliteCommand.Parameters[___4].Value = item.GroupID;
                            // IsNew is derived from Tag, not taken from the item. A Tag of
                            // OnlineType.Online or OnlineType.NotOnline stores 1; any other Tag
                            // stores 0.
                            sqliteCommand.Parameters[___5].Value = item.Tag == OnlineType.Online || item.Tag == OnlineType.NotOnline ? 1 : 0;
                            // Enum properties are written as their integer values, the same
                            // numbers the readers cast back.
                            sqliteCommand.Parameters[___6].Value = (int)item.LocalState;
                            sqliteCommand.Parameters[___7].Value = (int)item.Tag;
                            sqliteCommand.Parameters[___8].Value = item.RepeatTag;
                            sqliteCommand.Parameters[___9].Value = (int)item.GroupNameTag;
                            sqliteCommand.Parameters[___10].Value = (int)item.MaxPriceTag;
                            sqliteCommand.Parameters[___11].Value = (int)item.PauseTag;
                            sqliteCommand.Parameters[___12].Value = (int)item.DeepLinkTag;
                            sqliteCommand.Parameters[___13].Value = (int)item.NegativeWordsTag;
                            sqliteCommand.Parameters[___14].Value = (int)item.ExactNegativeWordsTag;
                            sqliteCommand.Parameters[___15].Value = item.GroupName;
                            sqliteCommand.Parameters[___16].Value = item.MaxPrice;
                            // The word arrays are written as JSON text. Unlike Update, a null or
                            // empty array is passed to SerializeObject as it is.
                            sqliteCommand.Parameters[___17].Value = MyJson.SerializeObject(item.NegativeWords);
                            sqliteCommand.Parameters[___18].Value = MyJson.SerializeObject(item.ExactNegativeWords);
                            sqliteCommand.Parameters[___19].Value = (int)item.Status;
                            sqliteCommand.Parameters[___20].Value = item.Pause;
                            // A null DeepLink is stored as an empty string. DeepLinkBackup below
                            // is passed as it is.
                            sqliteCommand.Parameters[___21].Value = item.DeepLink == null ? "" : item.DeepLink;
                            sqliteCommand.Parameters[___22].Value = item.CreateTime;
                            sqliteCommand.Parameters[___23].Value = item.UpdateTime;
                            sqliteCommand.Parameters[___24].Value = item.RCost;
                            sqliteCommand.Parameters[___25].Value = item.RCpc;
                            sqliteCommand.Parameters[___29].Value = item.RClick;
                            sqliteCommand.Parameters[___30].Value = item.RImpression;
                            sqliteCommand.Parameters[___31].Value = item.RCtr;
                            sqliteCommand.Parameters[___32].Value = item.GroupNameBackup;
                            sqliteCommand.Parameters[___33].Value = (int)item.TagBackup;
                            sqliteCommand.Parameters[___34].Value = MyJson.SerializeObject(item.NegativeWordsBackup);
                            sqliteCommand.Parameters[___35].Value = MyJson.SerializeObject(item.ExactNegativeWordsBackup);
                            sqliteCommand.Parameters[___36].Value = item.MaxPriceBackup;
                            sqliteCommand.Parameters[___37].Value = item.PauseBackup;
                            sqliteCommand.Parameters[___38].Value = item.DeepLinkBackup;

                            // An exception on any row jumps to the catch, which rolls back every
                            // row already inserted in this call.
                            sqliteCommand.ExecuteNonQuery();

                            // The counter advances only when a callback is supplied, because &&
                            // stops before the ++ otherwise. With a callback, progress fires every
                            // 5000 rows: 12000 items give calls at 5000 and 10000, then the final
                            // call after commit.
                            if (InsertAsyncCallbackEvent != null && ++result.CurrentNumber % 5000 == 0)
                            {
                                InsertAsyncCallbackEvent(new MyAsyncResult(result));
                            }
                        }
                    }
                    MyLog.DalSqlite.Print.Debug("Commit Insert Group");
                    // Commit happens once, after the last row. The success callback below is sent
                    // only after it.
                    transaction.Commit();
                    MyLog.DalSqlite.Print.Debug("End Insert Group");

                    result.State = MyAsyncCallbackModel.StateType.Successful;
                    // CurrentNumber is forced to Totality so the final report reads as complete,
                    // even when no callback was counting the rows.
                    result.CurrentNumber = result.Totality;
                    if (InsertAsyncCallbackEvent != null)
                    {
                        InsertAsyncCallbackEvent(new MyAsyncResult(result));
                    }
                }
                catch (Exception ex)
                {
                    // A failure is logged, rolled back and reported through the callback as
                    // Failed.
                    MyLog.DalSqlite.Print.Debug("Rollback Insert Group", ex);
                    transaction.Rollback();
                    result.State = MyAsyncCallbackModel.StateType.Failed;
                    if (InsertAsyncCallbackEvent != null)
                    {
                        InsertAsyncCallbackEvent(new MyAsyncResult(result));
                    }
                    // Only an exception whose message contains "database or disk is full" reaches
                    // the caller. Every other failure ends here and is known only through the log
                    // and the Failed callback.
                    if (ex.Message.Contains("database or disk is full")) { throw ex; }
                }
                finally
                {
                    // Setting the parameter to null clears only this method's reference; the
                    // caller's list is untouched.
                    list = null;
                }
            }
        }

        /// <summary>更新一个Group集合
        ///  </summary>
        /// <param name="key"></param>
        /// <param name="list">数据源</param>
        public void Update(DBKey key, List<MGroup> list, AsyncCallback UpdateAsyncCallbackEvnet, bool needUpdateTagCount = true)
        {
            // Returns at once for a null or empty list, before any lock, transaction or callback.
            if (list == null || list.Count < 1) { return; }
            MyLog.DalSqlite.Print.Debug("Begin Update Group");

            UpdateAsyncCallbackEvnetResult result = new UpdateAsyncCallbackEvnetResult();
            result.State = MyAsyncCallbackModel.StateType.Ongoing;
            result.Totality = list.Count;
            // Tag marks these progress reports as coming from the Group update.
            result.Tag = EnumUpdateQualityProgressType.Group;

            SQLiteConnection conn = ManagerConnection.GetSQLiteConnection(key);
            // The lock on the connection object serializes this method with Delete, which locks
            // the same object. Methods here that use the connection without locking are not held
            // back by it.
            lock (conn)
            {
            using (DbTransaction transaction = conn.BeginTransaction())
            {
                try
                {
                    // Despite its name, this list collects the distinct Groupuuid of every item
                    // (see the end of the loop). Those values are what DOther receives after
                    // commit.
                    List<string> planuuids = new List<string>();//记录修改过的groupuuid;

                    foreach (MGroup item in list)
                    {
                        #region 准备参数
                        // Each item gets its own statement. Only properties whose IsEnabled_ flag
                        // is set become SET entries, so one call can update different columns on
                        // different rows.
                        StringBuilder commandtext = new StringBuilder(2048);
                        List<SQLiteParameter> parameters = new List<SQLiteParameter>();
                        commandtext.Append("UPDATE [Group] SET ");

                        // The Groupuuid parameter is added for every item because the WHERE clause
                        // appended after the SET list always uses it.
                        parameters.Add(new SQLiteParameter() { ParameterName = EGroup.Groupuuid.ToString(), Value = item.Groupuuid });
                        //---------------------------------------------------------------
                        if (item.IsEnabled_Planuuid)
                        {
                            // Each enabled property adds "Name=@Name," to the text and a parameter
                            // of the same name. The pattern repeats for every property below, with
                            // enums written as ints.
                            commandtext.Append(EGroup.Planuuid.ToString() + "=@" + EGroup.Planuuid.ToString() + ",");

                            parameters.Add(new SQLiteParameter() { ParameterName = EGroup.Planuuid.ToString(), Value = item.Planuuid });
                        }
                        //---------------------------------------------------------------
                        if (item.IsEnabled_CpcPlanId)
                        {
                            commandtext.Append(EGroup.CpcPlanId.ToString() + "=@" + EGroup.CpcPlanId.ToString() + ",");

                            parameters.Add(new SQLiteParameter() { ParameterName = EGroup.CpcPlanId.ToString(), Value = item.CpcPlanId });
                        }
                        //---------------------------------------------------------------
                        if (item.IsEnabled_GroupID)
                        {
                            commandtext.Append(EGroup.GroupID.ToString() + "=@" + EGroup.GroupID.ToString() + ",");

                            parameters.Add(new SQLiteParameter() { ParameterName = EGroup.GroupID.ToString(), Value = item.GroupID });
                        }
                        //-----------------------------------------------------
                        if (item.IsEnabled_IsNew)
                        {
                            commandtext.Append(EGroup.IsNew.ToString() + "=@" + EGroup.IsNew.ToString() + ",");

                            parameters.Add(new SQLiteParameter() { ParameterName = EGroup.IsNew.ToString(), Value = item.IsNew });
                        }
                        //-----------------------------------------------------
                        if (item.IsEnabled_LocalState)
                        {
                            commandtext.Append(EGroup.LocalState.ToString() + "=@" + EGroup.LocalState.ToString() + ",");

                            parameters.Add(new SQLiteParameter() { ParameterName = EGroup.LocalState.ToString(), Value = (int)item.LocalState });
                        }
                        //-----------------------------------------------------
                        if (item.IsEnabled_Tag)
                        {
                            commandtext.Append(EGroup.Tag.ToString() + "=@" + EGroup.Tag.ToString() + ",");

                            parameters.Add(new SQLiteParameter() { ParameterName = EGroup.Tag.ToString(), Value = (int)item.Tag });
                        }
                        //-----------------------------------------------------
                        if (item.IsEnabled_RepeatTag)
                        {
                            commandtext.Append(EGroup.RepeatTag.ToString() + "=@" + EGroup.RepeatTag.ToString() + ",");

                            parameters.Add(new SQLiteParameter() { ParameterName = EGroup.RepeatTag.ToString(), Value = item.RepeatTag });
                        }
                        //-----------------------------------------------------
                        if (item.IsEnabled_GroupNameTag)
                        {
                            commandtext.Append(EGroup.GroupNameTag.ToString() + "=@" + EGroup.GroupNameTag.ToString() + ",");

                            parameters.Add(new SQLiteParameter() { ParameterName = EGroup.GroupNameTag.ToString(), Value = (int)item.GroupNameTag });
                        }
                        //-----------------------------------------------------
                        if (item.IsEnabled_MaxPriceTag)
                        {
                            commandtext.Append(EGroup.MaxPriceTag.ToString() + "=@" + EGroup.MaxPriceTag.ToString() + ",");

                            parameters.Add(new SQLiteParameter() { ParameterName = EGroup.MaxPriceTag.ToString(), Value = (int)item.MaxPriceTag });
                        }
                        //---------------------------------------------------------------
                        if (item.IsEnabled_PauseTag)
                        {
                            commandtext.Append(EGroup.PauseTag.ToString() + "=@" + EGroup.PauseTag.ToString() + ",");

                            parameters.Add(new SQLiteParameter() { ParameterName = EGroup.PauseTag.ToString(), Value = (int)item.PauseTag });
                        }
                        //-----------------------------------------------------
                        if (item.IsEnabled_DeepLinkTag)
                        {
                            commandtext.Append(EGroup.DeepLinkTag.ToString() + "=@" + EGroup.DeepLinkTag.ToString() + ",");

                            parameters.Add(new SQLiteParameter() { ParameterName = EGroup.DeepLinkTag.ToString(), Value = (int)item.DeepLinkTag });
                        }
                        //-----------------------------------------------------
                        if (item.IsEnabled_NegativeWordsTag)
                        {
                            commandtext.Append(EGroup.NegativeWordsTag.ToString() + "=@" + EGroup.NegativeWordsTag.ToString() + ",");

                            parameters.Add(new SQLiteParameter() { ParameterName = EGroup.NegativeWordsTag.ToString(), Value = (int)item.NegativeWordsTag });
                        }
                        //-----------------------------------------------------
                        if (item.IsEnabled_ExactNegativeWordsTag)
                        {
                            commandtext.Append(EGroup.ExactNegativeWordsTag.ToString() + "=@" + EGroup.ExactNegativeWordsTag.ToString() + ",");

                            parameters.Add(new SQLiteParameter() { ParameterName = EGroup.ExactNegativeWordsTag.ToString(), Value = (int)item.ExactNegativeWordsTag });
                        }
                        //-----------------------------------------------------
                        if (item.IsEnabled_GroupName)
                        {
                            commandtext.Append(EGroup.GroupName.ToString() + "=@" + EGroup.GroupName.ToString() + ",");

                            parameters.Add(new SQLiteParameter() { ParameterName = EGroup.GroupName.ToString(), Value = item.GroupName });
                        }
                        //---------------------------------------------------------------
                        if (item.IsEnabled_MaxPrice)
                        {
                            commandtext.Append(EGroup.MaxPrice.ToString() + "=@" + EGroup.MaxPrice.ToString() + ",");

                            parameters.Add(new SQLiteParameter() { ParameterName = EGroup.MaxPrice.ToString(), Value = item.MaxPrice });
                        }
                        //-----------------------------------------------------
                        if (item.IsEnabled_NegativeWords)
                        {
                            commandtext.Append(EGroup.NegativeWords.ToString() + "=@" + EGroup.NegativeWords.ToString() + ",");

                            // A null or empty word list is written as the JSON text of a
                            // one-element array holding an empty string, not as an empty array.
                            // Any other array is serialized by MyJson.
                            parameters.Add(new SQLiteParameter() { ParameterName = EGroup.NegativeWords.ToString(), Value = (item.NegativeWords == null || item.NegativeWords.Length == 0) ? "[\"\"]" : MyJson.SerializeObject(item.NegativeWords) });
                        }
                        //-------------------------------------
                        if (item.IsEnabled_ExactNegativeWords)
                        {
                            commandtext.Append(EGroup.ExactNegativeWords.ToString() + "=@" + EGroup.ExactNegativeWords.ToString() + ",");

                            parameters.Add(new SQLiteParameter() { ParameterName = EGroup.ExactNegativeWords.ToString(), Value = (item.ExactNegativeWords == null || item.ExactNegativeWords.Length == 0) ? "[\"\"]" : MyJson.SerializeObject(item.ExactNegativeWords) });
                        }
                        //-------------------------------------------
                        if (item.IsEnabled_Status)
                        {
                            commandtext.Append(EGroup.Status.ToString() + "=@" + EGroup.Status.ToString() + ",");

                            parameters.Add(new SQLiteParameter() { ParameterName = EGroup.Status.ToString(), Value = (int)item.Status });
                        }
                        //----------------------------------
                        if (item.IsEnabled_Pause)
                        {
                            commandtext.Append(EGroup.Pause.ToString() + "=@" + EGroup.Pause.ToString() + ",");

                            parameters.Add(new SQLiteParameter() { ParameterName = EGroup.Pause.ToString(), Value = item.Pause });
                        }
                        //---------------------------------------------------------------
                        if (item.IsEnabled_DeepLink)
                        {
                            commandtext.Append(EGroup.DeepLink.ToString() + "=@" + EGroup.DeepLink.ToString() + ",");

                            parameters.Add(new SQLiteParameter() { ParameterName = EGroup.DeepLink.ToString(), Value = item.DeepLink });
                        }
                        //---------------------------
                        if (item.IsEnabled_CreateTime)
                        {
                            commandtext.Append(EGroup.CreateTime.ToString() + "=@" + EGroup.CreateTime.ToString() + ",");

                            parameters.Add(new SQLiteParameter() { ParameterName = EGroup.CreateTime.ToString(), Value = item.CreateTime });
                        }
                        //-------------------------------------------
                        if (item.IsEnabled_UpdateTime)
                        {
                            commandtext.Append(EGroup.UpdateTime.ToString() + "=@" + EGroup.UpdateTime.ToString() + ",");

                            parameters.Add(new SQLiteParameter() { ParameterName = EGroup.UpdateTime.ToString(), Value = item.UpdateTime });
                        }
                        //---------------------
                        if (item.IsEnabled_RCost)
                        {
                            commandtext.Append(EGroup.RCost.ToString() + "=@" + EGroup.RCost.ToString() + ",");

                            parameters.Add(new SQLiteParameter() { ParameterName = EGroup.RCost.ToString(), Value = item.RCost });
                        }
                        //-----------------------
                        if (item.IsEnabled_RCpc)
                        {
                            commandtext.Append(EGroup.RCpc.ToString() + "=@" + EGroup.RCpc.ToString() + ",");

                            parameters.Add(new SQLiteParameter() { ParameterName = EGroup.RCpc.ToString(), Value = item.RCpc });
                        }
                        //---------------------------------
                        if (item.IsEnabled_RClick)
                        {
                            commandtext.Append(EGroup.RClick.ToString() + "=@" + EGroup.RClick.ToString() + ",");

                            parameters.Add(new SQLiteParameter() { ParameterName = EGroup.RClick.ToString(), Value = item.RClick });
                        }
                        //-------------------------------------
                        if (item.IsEnabled_RImpression)
                        {
                            commandtext.Append(EGroup.RImpression.ToString() + "=@" + EGroup.RImpression.ToString() + ",");

                            parameters.Add(new SQLiteParameter() { ParameterName = EGroup.RImpression.ToString(), Value = item.RImpression });
                        }
                        //---------------------------------------------------------------
                        if (item.IsEnabled_RCtr)
                        {
                            commandtext.Append(EGroup.RCtr.ToString() + "=@" + EGroup.RCtr.ToString() + ",");

                            parameters.Add(new SQLiteParameter() { ParameterName = EGroup.RCtr.ToString(), Value = item.RCtr });
                        }
                        //-------------------------------------------
                        if (item.IsEnabled_GroupNameBackup)
                        {
                            commandtext.Append(EGroup.GroupNameBackup.ToString() + "=@" + EGroup.GroupNameBackup.ToString() + ",");

                            parameters.Add(new SQLiteParameter() { ParameterName = EGroup.GroupNameBackup.ToString(), Value = item.GroupNameBackup });
                        }
                        //---------------------
                        if (item.IsEnabled_TagBackup)
                        {
                            commandtext.Append(EGroup.TagBackup.ToString() + "=@" + EGroup.TagBackup.ToString() + ",");

                            parameters.Add(new SQLiteParameter() { ParameterName = EGroup.TagBackup.ToString(), Value = (int)item.TagBackup });
                        }
                        //---------------------------------
                        if (item.IsEnabled_NegativeWordsBackup)
                        {
                            commandtext.Append(EGroup.NegativeWordsBackup.ToString() + "=@" + EGroup.NegativeWordsBackup.ToString() + ",");

                            // The backup word lists skip that substitution and are serialized as
                            // they are, including null or empty.
                            parameters.Add(new SQLiteParameter() { ParameterName = EGroup.NegativeWordsBackup.ToString(), Value = MyJson.SerializeObject(item.NegativeWordsBackup) });
                        }
                        //-------------------------------------
                        if (item.IsEnabled_ExactNegativeWordsBackup)
                        {
                            commandtext.Append(EGroup.ExactNegativeWordsBackup.ToString() + "=@" + EGroup.ExactNegativeWordsBackup.ToString() + ",");

                            parameters.Add(new SQLiteParameter() { ParameterName = EGroup.ExactNegativeWordsBackup.ToString(), Value = MyJson.SerializeObject(item.ExactNegativeWordsBackup) });
                        }
                        //---------------------------------------
                        if (item.IsEnabled_MaxPriceBackup)
                        {
                            commandtext.Append(EGroup.MaxPriceBackup.ToString() + "=@" + EGroup.MaxPriceBackup.ToString() + ",");

                            parameters.Add(new SQLiteParameter() { ParameterName = EGroup.MaxPriceBackup.ToString(), Value = item.MaxPriceBackup });
                        }
                        //-----------------------------
                        if (item.IsEnabled_PauseBackup)
                        {
                            commandtext.Append(EGroup.PauseBackup.ToString() + "=@" + EGroup.PauseBackup.ToString() + ",");

                            parameters.Add(new SQLiteParameter() { ParameterName = EGroup.PauseBackup.ToString(), Value = item.PauseBackup });
                        }
                        //-----------------------------
                        if (item.IsEnabled_DeepLinkBackup)
                        {
                            commandtext.Append(EGroup.DeepLinkBackup.ToString() + "=@" + EGroup.DeepLinkBackup.ToString() + ",");

                            parameters.Add(new SQLiteParameter() { ParameterName = EGroup.DeepLinkBackup.ToString(), Value = item.DeepLinkBackup });
                        }
                        //--------------------------------
                        if (item.IsEnabled_TagCount)
                        {
                            // TagCount can be written here, although Insert and the readers in
                            // this class never touch it.
                            commandtext.Append(EGroup.TagCount.ToString() + "=@" + EGroup.TagCount.ToString() + ",");

                            parameters.Add(new SQLiteParameter() { ParameterName = EGroup.TagCount.ToString(), Value = item.TagCount });
                        }

                        // If no flag was enabled, the text ends with "SET " and no comma, hasSet
                        // is false, and the item is skipped instead of running an UPDATE with an
                        // empty SET list. Otherwise the trailing comma goes, giving for example
                        // "UPDATE [Group] SET GroupName=@GroupName WHERE Groupuuid=@Groupuuid".
                        bool hasSet = commandtext.ToString().EndsWith(",");
                        if (hasSet) commandtext.Remove(commandtext.Length - 1, 1);
                        commandtext.Append(" WHERE " + EGroup.Groupuuid.ToString() + "=@" + EGroup.Groupuuid.ToString());
                        #endregion

                        // The statement goes through ManagerSqlite with the key, not through a
                        // command built on conn in this method.
                        if (hasSet)
                            ManagerSqlite.ExecuteNonQuery(key, commandtext.ToString(), parameters.ToArray());

                        // Progress is reported after every item, not every 5000 as in Insert.
                        // Skipped items still advance the count.
                        if (UpdateAsyncCallbackEvnet != null)//进度条提示
                        {
                            result.CurrentNumber++;
                            UpdateAsyncCallbackEvnet(new MyAsyncResult(result));
                        }
                        // Contains scans the list, so each uuid is kept once even if the same
                        // group appears several times in the input.
                        if (!planuuids.Contains(item.Groupuuid))
                            planuuids.Add(item.Groupuuid);
                    }
                    MyLog.DalSqlite.Print.Debug("Commit Update Group");
                    transaction.Commit();
                    MyLog.DalSqlite.Print.Debug("End Update Group");

                    result.State = MyAsyncCallbackModel.StateType.Successful;
                    result.CurrentNumber = result.Totality;
                    if (UpdateAsyncCallbackEvnet != null)
                    {
                        UpdateAsyncCallbackEvnet(new MyAsyncResult(result));
                    }
                    // The count refresh runs only after a successful commit, and is skipped when
                    // needUpdateTagCount is false.
                    if (planuuids != null && planuuids.Count > 0 && needUpdateTagCount)
                    {
                        // Local-state counts are refreshed before tag counts, both for the same
                        // collected uuids.
                        DOther.UpdateLocalStateCount(key, planuuids);
                        DOther.UpdateTagCount(key, planuuids);
                    }
                }
                catch (Exception ex)
                {
                    MyLog.DalSqlite.Print.Debug("Rollback Update Group", ex);
                    transaction.Rollback();
                    result.State = MyAsyncCallbackModel.StateType.Failed;
                    if (UpdateAsyncCallbackEvnet != null)
                    {
                        UpdateAsyncCallbackEvnet(new MyAsyncResult(result));
                    }
                    // With a callback, the failure is reported as Failed and swallowed. Without
                    // one, the exception is rethrown with its stack trace intact.
                    if (UpdateAsyncCallbackEvnet == null) { throw; }
                }
                finally
                {
                    // Clears only the local reference to the list.
                    list = null;
                }
            }
            }
        }

        /// <summary>根据表达式树删除某个集Group合
        ///  </summary>
        /// <param name="key"></param>
        /// <param name="wheres">查询条件集合</param>
        public void Delete(DBKey key, List<SqlWhere> wheres, AsyncCallback DeleteAsyncCallbackEvnet)
        {
            MyLog.DalSqlite.Print.Debug("Begin Delete Group");

            // Totality is never set in this method, so the final report copies the result type's
            // initial value into CurrentNumber.
            DeleteAsyncCallbackEvnetResult result = new DeleteAsyncCallbackEvnetResult();
            result.State = MyAsyncCallbackModel.StateType.Ongoing;

            SQLiteConnection conn = ManagerConnection.GetSQLiteConnection(key);
            lock (conn)
            {
            // The transaction is created outside a using block; the try and catch below are what
            // commit or roll it back.
            DbTransaction transaction = conn.BeginTransaction();

            StringBuilder commandtext = new StringBuilder();
            List<SQLiteParameter> parameters = new List<SQLiteParameter>();

            try
            {
                commandtext.Append("DELETE FROM [Group] ");
                // The WHERE clause comes only from DbTools.GetWhere, so the filter list alone
                // decides which rows the DELETE removes.
                DbTools.GetWhere(wheres, ref commandtext, ref parameters);

                ManagerSqlite.ExecuteNonQuery(key, commandtext.ToString(), parameters.ToArray());

                MyLog.DalSqlite.Print.Debug("Commit Delete Group");
                transaction.Commit();
                MyLog.DalSqlite.Print.Debug("End Delete Group");

                result.State = MyAsyncCallbackModel.StateType.Successful;
                result.CurrentNumber = result.Totality;
                if (DeleteAsyncCallbackEvnet != null)
                {
                    DeleteAsyncCallbackEvnet(new MyAsyncResult(result));
                }
            }
            catch (Exception ex)
            {
                // The failing SQL text is logged with the exception. Nothing is rethrown, so
                // without a callback the caller gets no signal of the failure.
                MyLog.DalSqlite.Print.Debug("Rollback Delete Group " + commandtext.ToString(), ex);
                transaction.Rollback();
                result.State = MyAsyncCallbackModel.StateType.Failed;
                if (DeleteAsyncCallbackEvnet != null)
                {
                    DeleteAsyncCallbackEvnet(new MyAsyncResult(result));
                }
            }
            finally
            {
                commandtext = null;
                parameters = null;
                wheres = null;
            }
            }
        }

        /// <summary>根据查询条件从Group表中获取单个值
        /// </summary>
        /// <param name="key"></param>
        /// <param name="column"></param>
        /// <param name="wheres">查询条件集合</param>
        /// <param name="sorts">排序条件集合</param>
        /// <param name="group">分组条件</param>
        /// <param name="limit">分页条件</param>
        /// <returns></returns>
        public object ExecuteScalar(DBKey key, string column, List<SqlWhere> wheres, List<SqlSort> sorts, SqlGroup group, SqlLimit limit)
        {
            // column is inserted into the SELECT as text, so it can be a column name or an
            // expression such as COUNT(*). The value returned is the first column of the first
            // row.
            MyLog.DalSqlite.Print.Debug("Begin ExecuteScalar Group");

            StringBuilder commandtext = new StringBuilder();
            List<SQLiteParameter> parameters = new List<SQLiteParameter>();

            try
            {
                commandtext.Append("SELECT " + column + " FROM [Group]");
                DbTools.GetWhere(wheres, ref commandtext, ref parameters);
                commandtext.Append(DbTools.GroupToString(group));
                commandtext.Append(DbTools.SortToString(sorts));
                commandtext.Append(DbTools.LimitToString(limit));
                // Any exception is logged and turned into a null return. A caller must treat null
                // as a possible failure, not only as an absent value.
                return ManagerSqlite.ExecuteScalar(key, commandtext.ToString(), parameters.ToArray());
            }
            catch (Exception ex)
            {
                MyLog.DalSqlite.Print.Debug("ExecuteScalar Group " + commandtext.ToString(), ex);
                return null;
            }
            finally
            {
                // The finally block logs the end whether the query returned a value or failed.
                commandtext = null;
                parameters = null;
                wheres = null;
                MyLog.DalSqlite.Print.Debug("End ExecuteScalar Group");
            }
        }

        /// <summary>
        /// Runs caller-supplied SQL with no parameters, inside a transaction on the key's
        /// connection. Unlike Delete and Insert, a failure is logged at Error level and rethrown.
        /// </summary>
        public void ExecuteNonQuery(DBKey key, string sqlString)
        {
            MyLog.DalSqlite.Print.Debug("Begin ExecuteNonQuery Group");

            try
            {
                SQLiteConnection conn = ManagerConnection.GetSQLiteConnection(key);
                using (DbTransaction transaction = conn.BeginTransaction())
                {
                    // If ExecuteNonQuery throws, Commit is skipped and disposing the transaction
                    // in the using block ends it without committing.
                    ManagerSqlite.ExecuteNonQuery(key, sqlString, null);

                    transaction.Commit();
                }
            }
            catch (Exception ex)
            {
                MyLog.DalSqlite.Print.Error("ExecuteNonQuery Group " + sqlString, ex);
                throw;
            }
            finally
            {
                MyLog.DalSqlite.Print.Debug("End ExecuteNonQuery Group");
            }
        }

        /// <summary>
        /// Recomputes localstate for groups in the given plans from how often each repeattag value
        /// occurs. Groups whose tag is in aRepTags and occurs at most once are marked Success.
        /// Groups whose tag is in bRepTags and occurs more than once are marked MultipleNames.
        /// Nothing happens unless columns contains localstate and planuuids is not null.
        /// </summary>
        public void DataValidation(DBKey key, string[] planuuids, string[] aRepTags, string[] bRepTags, params EValidationcolumn[] columns)
        {
            if (columns == null) return;

            StringBuilder commandtext = new StringBuilder(512);
            List<SQLiteParameter> parameters = new List<SQLiteParameter>();
            // All values become parameters named p0, p1, ... in one shared list, so each later
            // list continues the numbering. For example, planuuids {"a","b"} and aRepTags {"x"}
            // give planIn "@p0,@p1" and aRepIn "@p2".
            string planIn = planuuids != null ? AddInParameters(parameters, planuuids) : null;
            // The tag lists become parameters only when planuuids is present, because the
            // statements below also need planIn.
            string aRepIn = planuuids != null && aRepTags != null && aRepTags.Length != 0 ? AddInParameters(parameters, aRepTags) : null;
            string bRepIn = planuuids != null && bRepTags != null && bRepTags.Length != 0 ? AddInParameters(parameters, bRepTags) : null;
            foreach (var eColumns in columns)
            {
                // This overload ignores other EValidationcolumn values. Naming localstate twice
                // would append the statements twice.
                if (eColumns == EValidationcolumn.localstate && planuuids != null)
                {
                    if (aRepTags != null && aRepTags.Length != 0)
                    {
                        // The inner query counts rows per repeattag within the listed tags and
                        // plans. Only tags counted once (num<=1) get localstate set to
                        // ErrorCode.Success. The same @p names appear in both the outer and inner
                        // query, and SQLite binds every occurrence to one value.
                        commandtext.Append("update [group] set localstate=" + ((int)ErrorCode.Success).ToString() + " where repeattag in (" + aRepIn + ") and planuuid in (" + planIn + ") and repeattag in (select repeattag from (select repeattag,count(1) as num from [group] where repeattag in (" + aRepIn + ") and planuuid in (" + planIn + ") group by repeattag) as t where t.num<=1);");
                    }
                    if (bRepTags != null && bRepTags.Length != 0)
                    {
                        // Mirrors the statement above for bRepTags: tags counted more than once
                        // within the listed plans get ErrorCode.MultipleNames.
                        commandtext.Append("update [group] set localstate=" + ((int)ErrorCode.MultipleNames).ToString() + " where repeattag in (" + bRepIn + ") and planuuid in (" + planIn + ") and repeattag in (select repeattag from (select repeattag,count(1) as num from [group] where repeattag in (" + bRepIn + ") and planuuid in (" + planIn + ") group by repeattag) as t where t.num>1);");
                    }
                }
            }
            // With nothing appended there is no statement to run, so the method returns before
            // touching the connection.
            if (commandtext.Length == 0)
                return;//不需要执行
            SQLiteConnection conn = ManagerConnection.GetSQLiteConnection(key);
            DbTransaction transaction = conn.BeginTransaction();
            try
            {
                // Both UPDATE statements, separated by semicolons, are sent in a single call with
                // the shared parameter list.
                ManagerSqlite.ExecuteNonQuery(key, commandtext.ToString(), parameters.ToArray());
                transaction.Commit();
            }
            catch (Exception ex)
            {
                // A failure is logged with the SQL text and rolled back, but not rethrown.
                MyLog.DalSqlite.Print.Error("DataValidation Group " + commandtext.ToString(), ex);
                transaction.Rollback();
            }
        }

        private static string AddInParameters(List<SQLiteParameter> parameters, IEnumerable<string> values)
        {
            List<string> names = new List<string>();
            foreach (string value in values)
            {
                string name = "p" + parameters.Count.ToString();
                parameters.Add(new SQLiteParameter() { ParameterName = name, Value = value });
                names.Add("@" + name);
            }
            return string.Join(",", names.ToArray());
        }

        /// <summary>
        /// 根据where统计某一列的值的个数
        /// </summary>
        /// <param name="key"></param>
        /// <param name="column"></param>
        /// <param name="wheres"></param>
        /// <returns></returns>
        public Dictionary<string, int> GetCountGroupByColumn(DBKey key, EGroup column, List<SqlWhere> wheres)
        {
            // Counts the filtered rows per distinct value of one column and returns a map from
            // each value's text to its count.
            MyLog.DalSqlite.Print.Debug("Begin GetBindingList");
            StringBuilder commandtext = new StringBuilder();
            List<SQLiteParameter> parameters = new List<SQLiteParameter>();

            commandtext.Append("SELECT ");

            commandtext.Append(column.ToString());
            // COUNT(column) skips NULL cells, so a group of NULL values is listed with a count of
            // 0.
            commandtext.Append(",COUNT(" + column.ToString() + ") AS Number");

            commandtext.Append(" FROM [Group] ");
            DbTools.GetWhere(wheres, ref commandtext, ref parameters);

            // Grouping on the same column that is selected gives one row per distinct value.
            commandtext.Append("GROUP BY " + column.ToString());


            BindingList<MGroup> result = new BindingList<MGroup>();
            Dictionary<string, int> res = new Dictionary<string, int>();
            using (SQLiteDataReader reader = ManagerSqlite.GetSQLiteDataReader(key, commandtext.ToString(), parameters.ToArray()))
            {
                while (reader.Read())
                {
                    // Keys are the values' text (a NULL gives an empty string), and counts are
                    // converted with Convert.ToInt32.
                    res.Add(reader[column.ToString()].ToString(), Convert.ToInt32(reader["Number"]));
                }
            }

            return res;
        }

        /// <summary>
        /// Unlike the first overload, this one also handles tag, rewriting each row's tag from the
        /// five per-column state fields. Its localstate pass is limited only by plan, not by
        /// particular repeattag values.
        /// </summary>
        public void DataValidation(DBKey key, string[] planuuid, params EValidationcolumn[] columns)
        {
            if (columns == null) return;

            StringBuilder commandtext = new StringBuilder(512);
            List<SQLiteParameter> parameters = new List<SQLiteParameter>();
            #region 准备参数
            // Statements for each requested column are appended in the order given, each on its
            // own line, and later sent together in one call.
            foreach (var eColumns in columns)
            {
                switch (eColumns)
                {
                    case EValidationcolumn.tag:
                        // Rows with tag 0 where any of GroupNameTag, MaxPriceTag, PauseTag,
                        // NegativeWordsTag or ExactNegativeWordsTag equals 1 become tag 2.
                        // DeepLinkTag is not part of this check, and the statement covers the
                        // whole table, not just the given plans.
                        commandtext.AppendLine("update [group] set tag=2 where  tag=0 and (GroupNameTag=1 or MaxPriceTag=1 or PauseTag=1 or NegativeWordsTag=1 or ExactNegativeWordsTag=1);");
                        // Rows whose tag is not 1, 3, 6 or 7 and whose five state columns are all
                        // 0 go back to tag 0. The two conditions never overlap, since the first
                        // needs a column at 1 and this one needs all at 0.
                        commandtext.AppendLine("update [group] set tag=0 where  tag!=1 and tag !=6 and  tag !=3 and tag !=7 and GroupNameTag=0 and MaxPriceTag=0 and PauseTag=0 and NegativeWordsTag=0 and ExactNegativeWordsTag=0;");
                        // continue ends this switch case and moves on to the next requested
                        // column.
                        continue;
                    case EValidationcolumn.localstate:
                        if (planuuid != null)
                        {
                            foreach (var item in planuuid)
                            {
                                // Each planuuid gets its own parameter, which both statements for
                                // that plan reuse.
                                string itemParam = AddInParameters(parameters, new string[] { item });
                                // First, groups of this plan marked MultipleNames are reset to
                                // Success.
                                commandtext.AppendLine("update [group] set localstate=" + ((int)ErrorCode.Success).ToString() + "  where localstate =" + ((int)ErrorCode.MultipleNames).ToString() + " and Planuuid=" + itemParam + ";");
                                // Then groups of this plan now at Success are set back to
                                // MultipleNames when their repeattag occurs more than once. The
                                // inner count has no plan filter, so duplicates in other plans
                                // also count. Resetting first and re-marking second is what clears
                                // marks that no longer apply.
                                commandtext.AppendLine("update [group] set localstate=" + ((int)ErrorCode.MultipleNames).ToString() + "  where localstate =" + ((int)ErrorCode.Success).ToString() + " and Planuuid=" + itemParam + " and repeattag in (select repeattag from(select repeattag,count(1) as num from [group]  group by repeattag) as t where t.num>1);");
                            }
                        }
                        continue;
                    default: continue;
                }
            }
            #endregion

            // All statements built above go in one ExecuteNonQuery call under a transaction on the
            // key's connection. A failure is logged and rolled back, but not rethrown.
            SQLiteConnection conn = ManagerConnection.GetSQLiteConnection(key);
            DbTransaction transaction = conn.BeginTransaction();
            try
            {
                ManagerSqlite.ExecuteNonQuery(key, commandtext.ToString(), parameters.ToArray());
                transaction.Commit();
            }
            catch (Exception ex)
            {
                MyLog.DalSqlite.Print.Error("DataValidation KeyWord " + commandtext.ToString(), ex);
                transaction.Rollback();
            }
        }

        /// <summary>
        /// Runs caller-supplied SQL and maps every MGroup property without the column flags used in
        /// GetList. The query must therefore return all of these columns by name, or the first read
        /// throws. Errors are logged with the SQL and rethrown.
        /// </summary>
        public List<MGroup> ExecuteQueryGroup(DBKey key, string sql)
        {
            MyLog.DalSqlite.Print.Debug("Begin ExecuteQueryGroup Group");

            List<MGroup> result = new List<MGroup>();
            try
            {
                // An empty parameter array is passed, so the SQL must carry all its values itself.
                List<SQLiteParameter> parameters = new List<SQLiteParameter>();
                using (SQLiteDataReader reader = ManagerSqlite.GetSQLiteDataReader(key, sql, parameters.ToArray()))
                {
                    while (reader.Read())
                    {
                        MGroup item = new MGroup();

                        item.Groupuuid = reader[EGroup.Groupuuid.ToString()].ToString();
                        item.Planuuid = MyConvert.ToString(reader[EGroup.Planuuid.ToString()]);
                        item.CpcPlanId = MyConvert.ToLong(reader[EGroup.CpcPlanId.ToString()]);
                        item.GroupID = MyConvert.ToLong(reader[EGroup.GroupID.ToString()]);
                        item.IsNew = MyConvert.ToShort(reader[EGroup.IsNew.ToString()]);
                        item.LocalState = (ErrorCode)MyConvert.ToShort(reader[EGroup.LocalState.ToString()]);
                        item.Tag = (OnlineType)MyConvert.ToShort(reader[EGroup.Tag.ToString()]);
                        item.RepeatTag = MyConvert.ToInt(reader[EGroup.RepeatTag.ToString()]);
                        item.GroupNameTag = (ColumnState)MyConvert.ToShort(reader[EGroup.GroupNameTag.ToString()]);
                        item.MaxPriceTag = (ColumnState)MyConvert.ToShort(reader[EGroup.MaxPriceTag.ToString()]);
                        item.PauseTag = (ColumnState)MyConvert.ToShort(reader[EGroup.PauseTag.ToString()]);
                        item.DeepLinkTag = (ColumnState)MyConvert.ToShort(reader[EGroup.DeepLinkTag.ToString()]);
                        item.NegativeWordsTag = (ColumnState)MyConvert.ToShort(reader[EGroup.NegativeWordsTag.ToString()]);
                        item.ExactNegativeWordsTag = (ColumnState)MyConvert.ToShort(reader[EGroup.ExactNegativeWordsTag.ToString()]);
                        item.GroupName = MyConvert.ToString(reader[EGroup.GroupName.ToString()]);
                        item.MaxPrice = MyConvert.ToDouble(reader[EGroup.MaxPrice.ToString()]);
                        item.NegativeWords = MyJson.Deserialize<string[]>(MyConvert.ToString(reader[EGroup.NegativeWords.ToString()]));
                        item.ExactNegativeWords = MyJson.Deserialize<string[]>(MyConvert.ToString(reader[EGroup.ExactNegativeWords.ToString()]));
                        item.Status = (StatusAll)MyConvert.ToShort(reader[EGroup.Status.ToString()]);
                        item.Pause = MyConvert.ToBool(reader[EGroup.Pause.ToString()]);
                        item.DeepLink = MyConvert.ToString(reader[EGroup.DeepLink.ToString()]);
                        item.CreateTime = MyConvert.ToDateTime(reader[EGroup.CreateTime.ToString()]);
                        item.UpdateTime = MyConvert.ToDateTime(reader[EGroup.UpdateTime.ToString()]);
                        item.RCost = MyConvert.ToDouble(reader[EGroup.RCost.ToString()]);
                        item.RCpc = MyConvert.ToDouble(reader[EGroup.RCpc.ToString()]);
                        item.RClick = MyConvert.ToLong(reader[EGroup.RClick.ToString()]);
                        item.RImpression = MyConvert.ToLong(reader[EGroup.RImpression.ToString()]);
                        item.RCtr = DbTools.ReadDouble(reader, reader.GetOrdinal(EGroup.RCtr.ToString()));
                        item.GroupNameBackup = MyConvert.ToString(reader[EGroup.GroupNameBackup.ToString()]);
                        item.TagBackup = (OnlineType)MyConvert.ToShort(reader[EGroup.TagBackup.ToString()]);
                        item.NegativeWordsBackup = MyJson.Deserialize<string[]>(MyConvert.ToString(reader[EGroup.NegativeWordsBackup.ToString()]));
                        item.ExactNegativeWordsBackup = MyJson.Deserialize<string[]>(MyConvert.ToString(reader[EGroup.ExactNegativeWordsBackup.ToString()]));
                        item.MaxPriceBackup = MyConvert.ToDouble(reader[EGroup.MaxPriceBackup.ToString()]);
                        item.PauseBackup = MyConvert.ToBool(reader[EGroup.PauseBackup.ToString()]);
                        item.DeepLinkBackup = MyConvert.ToString(reader[EGroup.DeepLinkBackup.ToString()]);

                        result.Add(item);
                    }
                }
            }
            catch (Exception ex)
            {
                MyLog.DalSqlite.Print.Error("ExecuteQueryGroup Group " + sql, ex);
                throw;
            }
            finally
            {
                MyLog.DalSqlite.Print.Debug("End ExecuteQueryGroup Group");
            }
            // An empty result set returns an empty list.
            return result;
        }

        /// <summary>
        /// 按照自定义Sql查询，结果只有一列groupUUid
        /// </summary>
        /// <returns></returns>
        public List<string> GetCustomQuery(DBKey key, string sqlstring, System.Data.SQLite.SQLiteParameter[] parameters = null)
        {
            // The caller's query must return a column named Groupuuid. Each row's value is added
            // as text, and parameters may be left null.
            List<string> res = new List<string>();

            using (SQLiteDataReader reader = ManagerSqlite.GetSQLiteDataReader(key, sqlstring, parameters))
            {
                while (reader.Read())
                {
                    res.Add(reader[EGroup.Groupuuid.ToString()].ToString());
                }
            }

            return res;
        }

        /// <summary>
        /// Returns the distinct Planuuid values of the filtered groups. Errors while building the
        /// filter propagate, because GetWhere runs before the try. Errors while reading are logged
        /// and give null instead of a list.
        /// </summary>
        public List<string> GetDistinctPlanUuids(DBKey key, List<SqlWhere> wheres)
        {
            List<string> res = new List<string>();
            List<SQLiteParameter> parameters = new List<SQLiteParameter>();
            StringBuilder commandtext = new StringBuilder();
            commandtext.Append("select DISTINCT Planuuid from [Group]");
            DbTools.GetWhere(wheres, ref commandtext, ref parameters);
            try
            {

                using (SQLiteDataReader reader = ManagerSqlite.GetSQLiteDataReader(key, commandtext.ToString(), parameters.ToArray()))
                {
                    while (reader.Read())
                    {
                        // A NULL Planuuid comes back as an empty string through DBNull.ToString.
                        res.Add(reader["Planuuid"].ToString());
                    }
                }
            }
            catch (Exception ex)
            {
                MyLog.DalSqlite.Print.Error("ExecuteScalar Group " + commandtext.ToString(), ex);
                return null;
            }
            finally
            {
                MyLog.DalSqlite.Print.Debug("End ExecuteScalar Group");
            }
            return res;
        }

        /// <summary>
        /// 根据推广组uuid集合获取某列去重后的值
        /// </summary>
        /// <param name="key"></param>
        /// <param name="groupUuids"></param>
        /// <param name="column"></param>
        public System.Collections.Generic.HashSet<int> GetDistinctColumnValuesByUuids(DBKey key, List<string> groupUuids, EGroup column)
        {
            // Returns the distinct values of one column, converted to int, for the given group
            // uuids. For example, rows with Tag values 0, 2 and 2 give {0, 2} for column Tag.
            System.Collections.Generic.HashSet<int> res = new System.Collections.Generic.HashSet<int>();
            SQLiteConnection conn = ManagerConnection.GetSQLiteConnection(key);
            using (DbTransaction transaction = conn.BeginTransaction())
            {
                try
                {
                    using (SQLiteCommand sqliteCommand = new SQLiteCommand())
                    {
                        StringBuilder changes = new StringBuilder();

                        //1.修改过的推广组放到一起
                        for (int j = 0; j < groupUuids.Count; j++)
                        {
                            // The uuids are joined by commas as raw text, not as parameters, so
                            // each entry must already be valid SQL literal text. The trailing
                            // comma is trimmed when the statement is formatted.
                            changes.Append(groupUuids[j] + ",");
                        }


                        //2.将修改的推广组放到sql语句中
                        StringBuilder commandtext = new StringBuilder();
                        // The selected column name comes from the EGroup value, and the IN list
                        // from the step above.
                        commandtext.Append(string.Format("select distinct " + column.ToString() + " from [group] where Groupuuid in ({0})", changes.ToString().TrimEnd(new char[] { ',' })));
                        sqliteCommand.Connection = conn;
                        sqliteCommand.CommandText = commandtext.ToString();
                        sqliteCommand.Prepare();

                        //3.执行方法
                        using (SQLiteDataReader reader = sqliteCommand.ExecuteReader())
                        {
                            //4.将从数据库中查询出来的所有值进行”去重“
                            while (reader.Read())
                            {
                                // MyConvert.ToInt turns each value into an int before the HashSet
                                // drops repeats, so values that convert to the same int collapse
                                // into one entry.
                                res.Add(MyConvert.ToInt(reader[column.ToString()]));
                            }
                        }
                        // The transaction is committed once all rows have been read.
                        transaction.Commit();
                    }
                }
                catch (Exception ex)
                {
                    // Errors are logged with the column name and rethrown; the using block then
                    // disposes the transaction.
                    MyLog.DalSqlite.Print.Error(string.Format("GetCustomQuery{0} Group ", column.ToString()), ex);
                    throw;
                }
            }
            return res;
        }

        /// <summary>
        /// 获取审核错误的推广组
        /// </summary>
        /// <returns></returns>
        public List<MCheckFailedModel> getFailedCheck(DBKey dbkey, List<string> planuuids)
        {
            // Lists groups in the given plans whose localstate and tag are both non-zero, each
            // with its plan's name.
            List<MCheckFailedModel> list = new List<MCheckFailedModel>();
            SQLiteConnection conn = ManagerConnection.GetSQLiteConnection(dbkey);
            SQLiteCommand sqliteCommand = new SQLiteCommand(conn);
            // planuuids are joined into the IN list as raw text, so each entry must already be
            // valid SQL literal text. The LEFT JOIN keeps groups with no matching plan, and their
            // CpcPlanName reads as an empty string.
            sqliteCommand.CommandText = @" select p.CpcPlanName,g.GroupName,g.localstate
                                                    from [group] g
                                                    left join [plan] p on g.Planuuid=p.Planuuid
                                                    where g.localstate<>0 and g.tag<>0 and  g.planuuid in ( " + string.Join(",", planuuids) + ")";

            // The first using takes ownership of the command created above, so both command and
            // reader are disposed when reading ends.
            using (sqliteCommand)
            using (SQLiteDataReader reader = sqliteCommand.ExecuteReader())
            {
                while (reader.Read())
                {
                    MCheckFailedModel model = new MCheckFailedModel();
                    // type gets the same fixed label for every row. GroupName is copied into both
                    // GroupName and name, and Failcode holds the raw localstate number.
                    model.type = "推广组";
                    model.planname = reader["CpcPlanName"].ToString();
                    model.GroupName = reader["GroupName"].ToString();
                    model.Failcode = Convert.ToInt32(reader["localstate"]);
                    model.name = reader["GroupName"].ToString();
                    list.Add(model);
                }
            }

            return list;
        }

        /// <summary>
        /// 获取本地可提交的推广组uuid
        /// </summary>
        /// <param name="key"></param>
        /// <param name="planuuids"></param>
        /// <param name="notgroupuuids">需要排除的推广组uuid</param>
        /// <param name="tag"></param>
        /// <returns></returns>
        public List<string> GetuploadGroupUUid(DBKey key, List<string> planuuids, List<string> notgroupuuids, int tag)
        {
            // Returns the groupuuid values in the given plans that carry the given tag, leaving
            // out the excluded uuids, highest GroupID first.
            List<string> list = new List<string>();
            SQLiteConnection conn = ManagerConnection.GetSQLiteConnection(key);
            // The command is built directly on the key's connection, with no transaction around
            // the read.
            SQLiteCommand sqliteCommand = new SQLiteCommand(conn);

            StringBuilder planuuidss = new StringBuilder();
            // Both lists are joined by commas as raw text and their trailing comma trimmed, so
            // every entry must already be valid SQL literal text.
            foreach (string i in planuuids)
            {
                planuuidss.Append(i + ",");
            }

            StringBuilder notgroupuuidss = new StringBuilder();
            foreach (string i in notgroupuuids)
            {
                notgroupuuidss.Append(i + ",");
            }
            // tag is an int and is written into the text as a number. Ordering by GroupID
            // descending puts the highest GroupID first.
            sqliteCommand.CommandText = @"select groupuuid 
                                                    from [group]
                                                    where Planuuid in (" + planuuidss.ToString().TrimEnd(new char[] { ',' }) +
                                                     ") and groupuuid not in (" + notgroupuuidss.ToString().TrimEnd(new char[] { ',' }) +
                                                     ") and  tag=" + tag.ToString() + "  order by GroupID desc";

            using (sqliteCommand)
            using (SQLiteDataReader reader = sqliteCommand.ExecuteReader())
            {
                while (reader.Read())
                {
                    // Each value is added as text; a NULL groupuuid would come back as an empty
                    // string.
                    list.Add(reader["groupuuid"].ToString());
                }
            }

            return list;
        }
    }
}
