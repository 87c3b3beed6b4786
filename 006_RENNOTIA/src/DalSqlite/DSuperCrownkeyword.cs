/*
 * Reads and writes the SuperCrownKeyword table of the SQLite database chosen by a DBKey, and maps
 * its rows to and from MSuperCrownkeyword models. Most SQL is built as text: caller where clauses
 * are either appended as given or built from SqlWhere lists by MyTools.GetWhere. Statements run
 * through ManagerSqlite, or through a SQLiteCommand on the connection that ManagerConnection
 * returns for the key. Insert, Update, Delete and DataValidation run their statements inside a
 * transaction on that connection. After committing, they pass the affected group uuids to
 * DOther.UpdateLocalStateCount and DOther.UpdateTagCount so per-group counts follow the keyword
 * changes. Bulk writes report Running, Finish or Error progress through an AsyncCallback, and many
 * methods log exceptions and return an empty list, null or nothing instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.SQLite;
using System.Text;

using RENNOTIA.DalSqlite.Common;
using RENNOTIA.DalInterface;

using RENNOTIA.Log;
using RENNOTIA.Common;
using RENNOTIA.Model;
using RENNOTIA.Model.ColumnName;
using RENNOTIA.Model.Common;
using System.Data;
using System.Linq;
namespace RENNOTIA.DalSqlite
{
    /// <summary>
    /// 表SuperCrownKeyword的数据访问层
    /// </summary>
    public class DSuperCrownkeyword : ISuperCrownkeyword
    {
        /// <summary>
        /// 使用默认值的ADO.Rerfence连接获取Table表
        /// </summary>
        public DataTable GetTableALL(DBKey key, string wheres, List<SqlSort> sorts, SqlGroup group, SqlLimit limit)
        {
            // Model rows come from the single-table GetList; the joined query below only supplies
            // plan and group names. The same wheres text is appended to both queries, so its
            // column references have to resolve in each of them.
            List<MSuperCrownkeyword> keywords = GetList(key, wheres, sorts, group, limit);

            // Each entry is {Keyworduuid, CpcPlanName, GroupName, CpcPlanName}; only indexes 0 to
            // 2 are read when rows are filled.
            List<string[]> planinfos = new List<string[]>();
            // Maps KeywordId text to Keyworduuid; a later row with the same KeywordId overwrites
            // the earlier entry.
            Dictionary<string, string> groupUUIDdictionaries = new Dictionary<string, string>();
            StringBuilder sb = new StringBuilder();
            // The inner joins drop keywords whose plan or group row is missing, so such keywords
            // get no names below. The group join matches on both Planuuid and Groupuuid.
            sb = new StringBuilder("SELECT Keyworduuid,KeywordId,CpcPlanName,GroupName ");
            sb.Append(" FROM [SuperCrownKeyword] ");
            sb.Append("INNER JOIN [Plan] as p ");
            sb.Append("ON [SuperCrownKeyword].[Planuuid] = p.[planuuid] ");
            sb.Append("INNER JOIN [Group]  as g ");
            sb.Append("ON [SuperCrownKeyword].[Planuuid] = g.[planuuid] and SuperCrownKeyword.[Groupuuid] = g.[Groupuuid] ");
            sb.Append(wheres);
            // A null reader is tolerated by the loop condition and simply yields no name entries.
            using (SQLiteDataReader sqlite = ManagerSqlite.GetSQLiteDataReader(key, sb.ToString()))
            {
                // Each joined row adds one entry, even when the same keyword appears more than
                // once in the join.
                while (sqlite != null && sqlite.Read())
                {
                    string[] info = new string[4];
                    info[0] = sqlite["Keyworduuid"].ToString();
                    info[1] = sqlite["CpcPlanName"].ToString();
                    info[2] = sqlite["GroupName"].ToString();
                    info[3] = sqlite["CpcPlanName"].ToString();
                    groupUUIDdictionaries[sqlite["KeywordId"].ToString()] = sqlite["Keyworduuid"].ToString();
                    planinfos.Add(info);
                }

            }
            // Columns mirror the model fields, plus CpcPlanName and GroupName for display.
            DataTable dt = new DataTable();

            // Only IsShow, Price, CreateTime and UpdateTime get non-string types; the integer and
            // numeric values assigned below to the other columns are held as text.
            dt.Columns.Add("Keyworduuid", typeof(string));
            dt.Columns.Add("Cpc", typeof(string));
            dt.Columns.Add("KeywordId", typeof(string));
            dt.Columns.Add("Planuuid", typeof(string));
            dt.Columns.Add("CpcPlanId", typeof(string));
            dt.Columns.Add("Groupuuid", typeof(string));
            dt.Columns.Add("GroupId", typeof(string));
            dt.Columns.Add("IsNew", typeof(string));
            dt.Columns.Add("IsShow", typeof(long));
            dt.Columns.Add("Status", typeof(string));
            dt.Columns.Add("Tag", typeof(string));
            dt.Columns.Add("LocalState", typeof(string));
            dt.Columns.Add("DeviceType", typeof(string));
            dt.Columns.Add("Price", typeof(double));
            dt.Columns.Add("PriceTag", typeof(string));
            dt.Columns.Add("PriceBackup", typeof(string));
            dt.Columns.Add("Pause", typeof(string));
            dt.Columns.Add("PauseTag", typeof(string));
            dt.Columns.Add("PauseBackup", typeof(string));
            dt.Columns.Add("CreateTime", typeof(DateTime));
            dt.Columns.Add("UpdateTime", typeof(DateTime));
            dt.Columns.Add("CpcPlanName", typeof(string));
            dt.Columns.Add("GroupName", typeof(string));
            dt.Columns.Add("CpcQuality", typeof(string));
            dt.Columns.Add("AuditFailedReason", typeof(string));
            dt.Columns.Add("NotShowReason", typeof(string));

            DataRow dr;
            // One row per model, in GetList order. Example: if GetList returns two keywords and
            // only the first has a join match, the second row keeps DBNull in CpcPlanName and
            // GroupName.
            foreach (var m in keywords)
            {
                dr = dt.NewRow();
                dr["Keyworduuid"] = m.Keyworduuid;
                dr["Cpc"] = m.Cpc;
                dr["KeywordId"] = m.KeywordId;
                dr["Planuuid"] = m.Planuuid;
                dr["CpcPlanId"] = m.CpcPlanId;
                dr["Groupuuid"] = m.Groupuuid;
                dr["GroupId"] = m.GroupId;
                dr["IsNew"] = m.IsNew;
                dr["IsShow"] = m.IsShow;
                // Status, Tag and LocalState go in as their integer values, not as enum names.
                dr["Status"] = (int)m.Status;
                dr["Tag"] = (int)m.Tag;
                dr["LocalState"] = (int)m.LocalState;
                dr["Price"] = m.Price;
                dr["PriceTag"] = m.PriceTag;
                dr["PriceBackup"] = m.PriceBackup;
                dr["Pause"] = m.Pause;
                dr["PauseTag"] = m.PauseTag;
                dr["PauseBackup"] = m.PauseBackup;
                dr["CreateTime"] = m.CreateTime;
                dr["UpdateTime"] = m.UpdateTime;
                dr["DeviceType"] = m.DeviceType;
                dr["CpcQuality"] = m.CpcQuality;
                dr["AuditFailedReason"] = m.AuditFailedReason;
                dr["NotShowReason"] = m.NotShowReason;
                //下面是填补UI界面所需的计划和推广组的关联字段
                foreach (var item in planinfos)
                {
                    // Linear scan in which the first entry with a matching uuid supplies the
                    // names, so the cost grows with keywords times join rows.
                    if (item[0].ToString() == m.Keyworduuid)
                    {
                        dr["CpcPlanName"] = item[1].ToString();
                        dr["GroupName"] = item[2].ToString();
                        break;
                    }

                }
                dt.Rows.Add(dr);

            }
            return dt;
        }


        /// <summary>
        /// 使用默认值的ADO.Rerfence连接获取集合对象
        /// </summary>
        public List<MSuperCrownkeyword> GetList(DBKey key, string wheres, List<SqlSort> sorts, SqlGroup group, SqlLimit limit)
        {
            // Builds SELECT * with the raw wheres text followed by MyTools' group, sort and limit
            // fragments, in that order. No WHERE keyword is added here, so wheres must be a
            // complete clause or empty.
            StringBuilder queryString = new StringBuilder();
            var result = new List<MSuperCrownkeyword>();
            // dic keys the models by Keyworduuid and banUUIDs keeps read order; models move to
            // result only after the whole read succeeds.
            var dic = new Dictionary<string, MSuperCrownkeyword>();
            var banUUIDs = new List<string>();
            try
            {
                MyLog.DalSqlite.Print.Debug("Begin GetList");
                queryString = new StringBuilder("SELECT * FROM [SuperCrownKeyword] ");
                queryString.Append(wheres);
                queryString.Append(MyTools.GroupToString(group));
                queryString.Append(MyTools.SortToString(sorts));
                queryString.Append(MyTools.LimitToString(limit));
                SQLiteConnection conn = ManagerConnection.GetSQLiteConnection(key);
                using (SQLiteDataReader sqlite = ManagerSqlite.GetSQLiteDataReader(key, queryString.ToString()))
                {
                    // Every column read below has to exist in the query result; a missing one
                    // makes the indexer throw, and the catch then leaves an empty list.
                    while (sqlite != null && sqlite.Read())
                    {
                        var m = new MSuperCrownkeyword();
                        m.Keyworduuid = MyConvert.ToString(sqlite["Keyworduuid"]);
                        m.Cpc = MyConvert.ToString(sqlite["Cpc"]);
                        m.KeywordId = MyConvert.ToLong(sqlite["KeywordId"]);
                        m.Planuuid = MyConvert.ToString(sqlite["Planuuid"]);
                        m.CpcPlanId = MyConvert.ToLong(sqlite["CpcPlanId"]);
                        m.Groupuuid = MyConvert.ToString(sqlite["Groupuuid"]);
                        m.GroupId = MyConvert.ToLong(sqlite["GroupId"]);
                        m.IsNew = MyConvert.ToShort(sqlite["IsNew"]);
                        m.IsShow = MyConvert.ToLong(sqlite["IsShow"]);
                        // Stored small integers are cast straight to the enum types; a value with
                        // no named member keeps its number.
                        m.Status = (MelrorixEnum.StatusAll)MyConvert.ToShort(sqlite["Status"]);
                        m.Tag = (MelrorixEnum.OnlineType)MyConvert.ToShort(sqlite["Tag"]);
                        m.LocalState = (MelrorixEnum.ErrorCode)MyConvert.ToShort(sqlite["LocalState"]);
                        m.DeviceType = MyConvert.ToShort(sqlite["DeviceType"]);
                        m.Price = MyConvert.ToDouble(sqlite["Price"]);
                        m.PriceTag = (MelrorixEnum.ColumnState)MyConvert.ToShort(sqlite["PriceTag"]);
                        m.PriceBackup = MyConvert.ToDouble(sqlite["PriceBackup"]);
                        m.Pause = MyConvert.ToBool(sqlite["Pause"]);
                        m.PauseTag = (MelrorixEnum.ColumnState)MyConvert.ToShort(sqlite["PauseTag"]);
                        m.PauseBackup = MyConvert.ToBool(sqlite["PauseBackup"]);
                        m.CreateTime = MyConvert.ToDateTime(sqlite["CreateTime"]);
                        m.UpdateTime = MyConvert.ToDateTime(sqlite["UpdateTime"]);
                        m.CpcQuality = MyConvert.ToLong(sqlite["CpcQuality"]);
                        m.AuditFailedReason = MyConvert.ToString(sqlite["AuditFailedReason"]);
                        m.NotShowReason = MyConvert.ToString(sqlite["NotShowReason"]);
                        m.RepeatTag = MyConvert.ToInt(sqlite["RepeatTag"]);
                        // A repeated Keyworduuid makes Add throw. The catch then logs it, and
                        // because result is filled only after the loop, the caller gets an empty
                        // list.
                        dic.Add(m.Keyworduuid, m);
                        banUUIDs.Add(m.Keyworduuid);
                    }
                }

                // Rebuilding result from banUUIDs keeps the order in which the database returned
                // the rows.
                foreach (string uuid in banUUIDs)
                    result.Add(dic[uuid]);

            }
            catch (Exception ex)
            {
                // Only the message is logged; the exception is not passed on to the caller.
                MyLog.DalSqlite.Print.Error(ex.Message);
            }
            finally
            {
                dic = null;
                banUUIDs = null;
                queryString = null;
            }

            return result;
        }

        /// <summary>
        /// Turns the SqlWhere list into clause text with MyTools.GetWhere and delegates to the
        /// string overload with the same sort, group and limit.
        /// </summary>
        public List<MSuperCrownkeyword> GetList(DBKey key, List<SqlWhere> wheres, List<SqlSort> sorts, SqlGroup group, SqlLimit limit)
        {
            StringBuilder whereString = new StringBuilder();
            List<SQLiteParameter> parameters = new List<SQLiteParameter>();
            MyTools.GetWhere(wheres, ref whereString, ref parameters);
            return GetList(key, whereString.ToString(), sorts, group, limit);
        }

        /// <summary>
        /// 使用默认值的ADO.Rerfence连接获取集合对象
        /// </summary>
        public List<MSuperCrownkeyword> GetList(DBKey key, string wheres, List<SqlSort> sorts, SqlGroup group, SqlLimit limit, ESuperCrownkeyword[] columns)
        {
            // Same flow as the string GetList, but when columns is non-empty only the requested
            // columns are selected and mapped.
            StringBuilder queryString = new StringBuilder();
            var result = new List<MSuperCrownkeyword>();
            var dic = new Dictionary<string, MSuperCrownkeyword>();
            var banUUIDs = new List<string>();
            try
            {
                MyLog.DalSqlite.Print.Debug("Begin GetList");
                queryString.Append("SELECT ");
                // Null or empty columns means SELECT *; otherwise the enum names are joined with
                // commas. Example: {Cpc, Price} gives "SELECT Cpc,Price FROM [SuperCrownKeyword] "
                // followed by the clauses.
                if (columns == null || columns.Length == 0)
                    queryString.Append("*");
                else
                {
                    foreach (var item in columns)
                        queryString.Append(item.ToString() + ",");
                    if (queryString.ToString().EndsWith(","))
                        queryString.Remove(queryString.Length - 1, 1);
                }
                // wheres is appended as given right after the table name, exactly as in the other
                // overload.
                queryString.Append(" FROM [SuperCrownKeyword] ");
                queryString.Append(wheres);
                queryString.Append(MyTools.GroupToString(group));
                queryString.Append(MyTools.SortToString(sorts));
                queryString.Append(MyTools.LimitToString(limit));

                // Every flag starts true when all columns are selected and false otherwise.
                // Keyworduuid is read in both cases because it keys the dictionary below.
                bool IsEnabled = (columns == null) || (columns.Length == 0);
                bool IsEnabled_keyworduuid = true;
                bool IsEnabled_Cpc = IsEnabled;
                bool IsEnabled_KeywordId = IsEnabled;
                bool IsEnabled_Planuuid = IsEnabled;
                bool IsEnabled_CpcPlanId = IsEnabled;
                bool IsEnabled_Groupuuid = IsEnabled;
                bool IsEnabled_GroupId = IsEnabled;
                bool IsEnabled_IsNew = IsEnabled;
                bool IsEnabled_IsShow = IsEnabled;
                bool IsEnabled_Tag = IsEnabled;
                bool IsEnabled_Status = IsEnabled;
                bool IsEnabled_LocalState = IsEnabled;
                bool IsEnabled_DeviceType = IsEnabled;
                bool IsEnabled_Price = IsEnabled;
                bool IsEnabled_PriceTag = IsEnabled;
                bool IsEnabled_PriceBackup = IsEnabled;
                bool IsEnabled_Pause = IsEnabled;
                bool IsEnabled_PauseTag = IsEnabled;
                bool IsEnabled_PauseBackup = IsEnabled;
                bool IsEnabled_CreateTime = IsEnabled;
                bool IsEnabled_UpdateTime = IsEnabled;
                bool IsEnabled_RepeatTag = IsEnabled;
                bool IsEnabled_CpcQuality = IsEnabled;
                bool IsEnabled_AuditFailedReason = IsEnabled;
                bool IsEnabled_NotShowReason = IsEnabled;

                if (columns != null && columns.Length > 0)
                {
                    // Only the listed columns are read back.
                    foreach (var item in columns)
                    {
                        // Members with no case here, such as Keyworduuid and TagBackup, change no
                        // flag, and a member listed twice just sets its flag again.
                        switch (item)
                        {
                            case ESuperCrownkeyword.KeywordId:
                                IsEnabled_KeywordId = true;
                                break;
                            case ESuperCrownkeyword.IsNew:
                                IsEnabled_IsNew = true;
                                break;
                            case ESuperCrownkeyword.IsShow:
                                IsEnabled_IsShow = true;
                                break;
                            case ESuperCrownkeyword.Status:
                                IsEnabled_Status = true;
                                break;
                            case ESuperCrownkeyword.LocalState:
                                IsEnabled_LocalState = true;
                                break;
                            case ESuperCrownkeyword.Price:
                                IsEnabled_Price = true;
                                break;
                            case ESuperCrownkeyword.CreateTime:
                                IsEnabled_CreateTime = true;
                                break;
                            case ESuperCrownkeyword.UpdateTime:
                                IsEnabled_UpdateTime = true;
                                break;
                            case ESuperCrownkeyword.DeviceType:
                                IsEnabled_DeviceType = true;
                                break;
                            case ESuperCrownkeyword.Cpc:
                                IsEnabled_Cpc = true;
                                break;
                            case ESuperCrownkeyword.Groupuuid:
                                IsEnabled_Groupuuid = true;
                                break;
                            case ESuperCrownkeyword.Tag:
                                IsEnabled_Tag = true;
                                break;
                            case ESuperCrownkeyword.Planuuid:
                                IsEnabled_Planuuid = true;
                                break;
                            case ESuperCrownkeyword.GroupId:
                                IsEnabled_GroupId = true;
                                break;
                            case ESuperCrownkeyword.CpcPlanId:
                                IsEnabled_CpcPlanId = true;
                                break;
                            case ESuperCrownkeyword.PriceTag:
                                IsEnabled_PriceTag = true;
                                break;
                            case ESuperCrownkeyword.PriceBackup:
                                IsEnabled_PriceBackup = true;
                                break;
                            case ESuperCrownkeyword.Pause:
                                IsEnabled_Pause = true;
                                break;
                            case ESuperCrownkeyword.PauseTag:
                                IsEnabled_PauseTag = true;
                                break;
                            case ESuperCrownkeyword.PauseBackup:
                                IsEnabled_PauseBackup = true;
                                break;
                            case ESuperCrownkeyword.RepeatTag:
                                IsEnabled_RepeatTag = true;
                                break;
                            case ESuperCrownkeyword.CpcQuality:
                                IsEnabled_CpcQuality = true;
                                break;
                            case ESuperCrownkeyword.AuditFailedReason:
                                IsEnabled_AuditFailedReason = true;
                                break;
                            case ESuperCrownkeyword.NotShowReason:
                                IsEnabled_NotShowReason = true;
                                break;
                        }
                    }
                }

                SQLiteConnection conn = ManagerConnection.GetSQLiteConnection(key);
                using (SQLiteDataReader sqlite = ManagerSqlite.GetSQLiteDataReader(key, queryString.ToString()))
                {
                    while (sqlite != null && sqlite.Read())
                    {
                        var m = new MSuperCrownkeyword();

                        // Fields whose flag is false keep the model's defaults, so callers cannot
                        // rely on properties they did not request.
                        if (IsEnabled_keyworduuid)
                            m.Keyworduuid = MyConvert.ToString(sqlite["Keyworduuid"]);
                        if (IsEnabled_Cpc)
                            m.Cpc = MyConvert.ToString(sqlite["Cpc"]);
                        if (IsEnabled_KeywordId)
                            m.KeywordId = MyConvert.ToLong(sqlite["KeywordId"]);
                        if (IsEnabled_Planuuid)
                            m.Planuuid = MyConvert.ToString(sqlite["Planuuid"]);
                        if (IsEnabled_CpcPlanId)
                            m.CpcPlanId = MyConvert.ToLong(sqlite["CpcPlanId"]);
                        if (IsEnabled_Groupuuid)
                            m.Groupuuid = MyConvert.ToString(sqlite["Groupuuid"]);
                        if (IsEnabled_GroupId)
                            m.GroupId = MyConvert.ToLong(sqlite["GroupId"]);
                        if (IsEnabled_IsNew)
                            m.IsNew = MyConvert.ToShort(sqlite["IsNew"]);
                        if (IsEnabled_IsShow)
                            m.IsShow = MyConvert.ToShort(sqlite["IsShow"]);
                        if (IsEnabled_Tag)
                            m.Tag = (MelrorixEnum.OnlineType)MyConvert.ToShort(sqlite["Tag"]);
                        if (IsEnabled_Status)
                            m.Status = (MelrorixEnum.StatusAll)MyConvert.ToShort(sqlite["Status"]);
                        if (IsEnabled_LocalState)
                            m.LocalState = (MelrorixEnum.ErrorCode)MyConvert.ToShort(sqlite["LocalState"]);
                        if (IsEnabled_Price)
                            m.Price = MyConvert.ToDouble(sqlite["Price"]);
                        if (IsEnabled_PriceTag)
                            m.PriceTag = (MelrorixEnum.ColumnState)MyConvert.ToShort(sqlite["PriceTag"]);
                        if (IsEnabled_PriceBackup)
                            m.PriceBackup = MyConvert.ToDouble(sqlite["PriceBackup"]);
                        if (IsEnabled_Pause)
                            m.Pause = MyConvert.ToBool(sqlite["Pause"]);
                        if (IsEnabled_PauseTag)
                            m.PauseTag = (MelrorixEnum.ColumnState)MyConvert.ToShort(sqlite["PauseTag"]);
                        if (IsEnabled_PauseBackup)
                            m.PauseBackup = MyConvert.ToBool(sqlite["PauseBackup"]);
                        if (IsEnabled_CreateTime)
                            m.CreateTime = MyConvert.ToDateTime(sqlite["CreateTime"]);
                        if (IsEnabled_UpdateTime)
                            m.UpdateTime = MyConvert.ToDateTime(sqlite["UpdateTime"]);
                        if (IsEnabled_DeviceType)
                            m.DeviceType = MyConvert.ToShort(sqlite["DeviceType"]);
                        if (IsEnabled_RepeatTag)
                            m.RepeatTag = MyConvert.ToInt(sqlite["RepeatTag"]);
                        if (IsEnabled_CpcQuality)
                            m.CpcQuality = MyConvert.ToLong(sqlite["CpcQuality"]);
                        if (IsEnabled_AuditFailedReason)
                            m.AuditFailedReason = MyConvert.ToString(sqlite["AuditFailedReason"]);
                        if (IsEnabled_NotShowReason)
                            m.NotShowReason = MyConvert.ToString(sqlite["NotShowReason"]);

                        // As in the other overload, a duplicate Keyworduuid aborts the read and
                        // yields an empty list.
                        dic.Add(m.Keyworduuid, m);
                        banUUIDs.Add(m.Keyworduuid);
                    }
                }
                foreach (string uuid in banUUIDs)
                    result.Add(dic[uuid]);

            }
            catch (Exception ex)
            {
                MyLog.DalSqlite.Print.Error(ex.Message);
            }
            finally
            {
                dic = null;
                banUUIDs = null;
                queryString = null;
            }

            return result;
        }

        #region 插入

        /// <summary>
        /// Inserts every model in one transaction using one prepared command whose parameter values
        /// are reset for each row, then returns the same list instance. Null or empty input returns
        /// a new empty list without touching the database.
        /// </summary>
        public List<MSuperCrownkeyword> Insert(DBKey key, List<MSuperCrownkeyword> list, AsyncCallback InsertAsyncCallbackEvent)
        {
            if (list == null || list.Count < 1)
                return new List<MSuperCrownkeyword>();
            MyLog.DalSqlite.Print.Debug("Begin Insert SuperCrownKeyword");
            // Totality is the list size; CurrentNumber advances per row only when a callback is
            // supplied.
            InsertAsyncCallbackEventResult result = new InsertAsyncCallbackEventResult();
            result.State = MyAsyncCallbackModel.StateType.Running;
            result.Totality = list.Count;

            SQLiteConnection conn = ManagerConnection.GetSQLiteConnection(key);
            // Rows written here are committed only by Commit at the end of the try; an exception
            // before that point leads to Rollback in the catch.
            using (DbTransaction trans = conn.BeginTransaction())
            {
                try
                {
                    // Holds each distinct Groupuuid seen in the loop.
                    var repeatTags = new List<string>();
                    StringBuilder columnString = new StringBuilder();
                    StringBuilder parameterString = new StringBuilder();
                    StringBuilder workValue = new StringBuilder();
                    // Column and parameter names are the enum member names, so those names must
                    // match the table's column names.
                    string Keyworduuid = ESuperCrownkeyword.Keyworduuid.ToString();
                    string Cpc = ESuperCrownkeyword.Cpc.ToString();
                    string KeywordId = ESuperCrownkeyword.KeywordId.ToString();
                    string Planuuid = ESuperCrownkeyword.Planuuid.ToString();
                    string CpcPlanId = ESuperCrownkeyword.CpcPlanId.ToString();
                    string Groupuuid = ESuperCrownkeyword.Groupuuid.ToString();
                    string GroupId = ESuperCrownkeyword.GroupId.ToString();
                    string IsNew = ESuperCrownkeyword.IsNew.ToString();
                    string IsShow = ESuperCrownkeyword.IsShow.ToString();
                    string Tag = ESuperCrownkeyword.Tag.ToString();
                    string Status = ESuperCrownkeyword.Status.ToString();
                    string LocalState = ESuperCrownkeyword.LocalState.ToString();
                    string Price = ESuperCrownkeyword.Price.ToString();
                    string PriceTag = ESuperCrownkeyword.PriceTag.ToString();
                    string PriceBackup = ESuperCrownkeyword.PriceBackup.ToString();
                    string Pause = ESuperCrownkeyword.Pause.ToString();
                    string PauseTag = ESuperCrownkeyword.PauseTag.ToString();
                    string PauseBackup = ESuperCrownkeyword.PauseBackup.ToString();
                    string CreateTime = ESuperCrownkeyword.CreateTime.ToString();
                    string UpdateTime = ESuperCrownkeyword.UpdateTime.ToString();
                    string AuditFailedReason = ESuperCrownkeyword.AuditFailedReason.ToString();
                    string NotShowReason = ESuperCrownkeyword.NotShowReason.ToString();
                    string DeviceType = ESuperCrownkeyword.DeviceType.ToString();
                    string CpcQuality = ESuperCrownkeyword.CpcQuality.ToString();
                    string RepeatTag = ESuperCrownkeyword.RepeatTag.ToString();

                    // Column list and VALUES placeholders are written in the same order, and each
                    // placeholder is its column name with @ in front.
                    columnString.Append("INSERT INTO [SuperCrownKeyword] (");
                    columnString.Append(Keyworduuid + ",");
                    columnString.Append(Cpc + ",");
                    columnString.Append(KeywordId + ",");
                    columnString.Append(Planuuid + ",");
                    columnString.Append(CpcPlanId + ",");
                    columnString.Append(Groupuuid + ",");
                    columnString.Append(GroupId + ",");
                    columnString.Append(IsNew + ",");
                    columnString.Append(IsShow + ",");
                    columnString.Append(Tag + ",");
                    columnString.Append(LocalState + ",");
                    columnString.Append(Status + ",");
                    columnString.Append(Price + ",");
                    columnString.Append(PriceTag + ",");
                    columnString.Append(PriceBackup + ",");
                    columnString.Append(Pause + ",");
                    columnString.Append(PauseTag + ",");
                    columnString.Append(PauseBackup + ",");
                    columnString.Append(CreateTime + ",");
                    columnString.Append(UpdateTime + ",");
                    columnString.Append(AuditFailedReason + ",");
                    columnString.Append(NotShowReason + ",");
                    columnString.Append(DeviceType + ",");
                    columnString.Append(CpcQuality + ",");
                    columnString.Append(RepeatTag);
                    columnString.Append(") VALUES (");
                    columnString.Append("@" + Keyworduuid + ",");
                    columnString.Append("@" + Cpc + ",");
                    columnString.Append("@" + KeywordId + ",");
                    columnString.Append("@" + Planuuid + ",");
                    columnString.Append("@" + CpcPlanId + ",");
                    columnString.Append("@" + Groupuuid + ",");
                    columnString.Append("@" + GroupId + ",");
                    columnString.Append("@" + IsNew + ",");
                    columnString.Append("@" + IsShow + ",");
                    columnString.Append("@" + Tag + ",");
                    columnString.Append("@" + LocalState + ",");
                    columnString.Append("@" + Status + ",");
                    columnString.Append("@" + Price + ",");
                    columnString.Append("@" + PriceTag + ",");
                    columnString.Append("@" + PriceBackup + ",");
                    columnString.Append("@" + Pause + ",");
                    columnString.Append("@" + PauseTag + ",");
                    columnString.Append("@" + PauseBackup + ",");
                    columnString.Append("@" + CreateTime + ",");
                    columnString.Append("@" + UpdateTime + ",");
                    columnString.Append("@" + AuditFailedReason + ",");
                    columnString.Append("@" + NotShowReason + ",");
                    columnString.Append("@" + DeviceType + ",");
                    columnString.Append("@" + CpcQuality + ",");
                    columnString.Append("@" + RepeatTag);
                    columnString.Append(");");

                    // The command is bound to the same connection the transaction was begun on.
                    using (var cmd = new SQLiteCommand())
                    {
                        cmd.Connection = conn;
                        cmd.CommandText = columnString.ToString();
                        cmd.Parameters.Add(new SQLiteParameter(Keyworduuid));
                        cmd.Parameters.Add(new SQLiteParameter(Cpc));
                        cmd.Parameters.Add(new SQLiteParameter(KeywordId));
                        cmd.Parameters.Add(new SQLiteParameter(Groupuuid));
                        cmd.Parameters.Add(new SQLiteParameter(Planuuid));
                        cmd.Parameters.Add(new SQLiteParameter(CpcPlanId));
                        cmd.Parameters.Add(new SQLiteParameter(GroupId));
                        cmd.Parameters.Add(new SQLiteParameter(Tag));
                        cmd.Parameters.Add(new SQLiteParameter(IsShow));
                        cmd.Parameters.Add(new SQLiteParameter(IsNew));
                        cmd.Parameters.Add(new SQLiteParameter(LocalState));
                        cmd.Parameters.Add(new SQLiteParameter(Status));
                        cmd.Parameters.Add(new SQLiteParameter(Price));
                        cmd.Parameters.Add(new SQLiteParameter(PriceTag));
                        cmd.Parameters.Add(new SQLiteParameter(PriceBackup));
                        cmd.Parameters.Add(new SQLiteParameter(Pause));
                        cmd.Parameters.Add(new SQLiteParameter(PauseTag));
                        cmd.Parameters.Add(new SQLiteParameter(PauseBackup));
                        cmd.Parameters.Add(new SQLiteParameter(CreateTime));
                        cmd.Parameters.Add(new SQLiteParameter(UpdateTime));
                        cmd.Parameters.Add(new SQLiteParameter(AuditFailedReason));
                        cmd.Parameters.Add(new SQLiteParameter(NotShowReason));
                        cmd.Parameters.Add(new SQLiteParameter(DeviceType));
                        cmd.Parameters.Add(new SQLiteParameter(CpcQuality));
                        cmd.Parameters.Add(new SQLiteParameter(RepeatTag));
                        // Prepare is called once; after that the loop only sets parameter values
                        // and executes again.
                        cmd.Prepare();

                        foreach (var m in list)
                        {
                            // A missing Keyworduuid is generated and stored on the model, so the
                            // returned list carries the new uuid.
                            if (string.IsNullOrEmpty(m.Keyworduuid))
                                m.Keyworduuid = UUIDGenerator.NewUUID(key, MelrorixEnum.UUIDGeneratorType.SuperCrownKeyword);
                            // Values are set by parameter name; enum fields are bound as int and
                            // the others as their model types.
                            cmd.Parameters[Keyworduuid].Value = m.Keyworduuid;
                            cmd.Parameters[Cpc].Value = m.Cpc;
                            cmd.Parameters[KeywordId].Value = m.KeywordId;
                            cmd.Parameters[Groupuuid].Value = m.Groupuuid;
                            cmd.Parameters[Planuuid].Value = m.Planuuid;
                            cmd.Parameters[CpcPlanId].Value = m.CpcPlanId;
                            cmd.Parameters[GroupId].Value = m.GroupId;
                            cmd.Parameters[Tag].Value = (int)m.Tag;
                            cmd.Parameters[IsShow].Value = m.IsShow;
                            // IsNew comes from Tag, not from the model: 1 for add or addOffline
                            // and 0 for every other tag.
                            cmd.Parameters[IsNew].Value = m.Tag == MelrorixEnum.OnlineType.add || m.Tag == MelrorixEnum.OnlineType.addOffline ? 1 : 0;
                            cmd.Parameters[LocalState].Value = (int)m.LocalState;
                            cmd.Parameters[Status].Value = (int)m.Status;
                            cmd.Parameters[Price].Value = m.Price;
                            cmd.Parameters[PriceTag].Value = (int)m.PriceTag;
                            cmd.Parameters[PriceBackup].Value = m.PriceBackup;
                            cmd.Parameters[Pause].Value = m.Pause;
                            cmd.Parameters[PauseTag].Value = (int)m.PauseTag;
                            cmd.Parameters[PauseBackup].Value = m.PauseBackup;
                            cmd.Parameters[CreateTime].Value = m.CreateTime;
                            cmd.Parameters[UpdateTime].Value = m.UpdateTime;
                            cmd.Parameters[AuditFailedReason].Value = m.AuditFailedReason;
                            cmd.Parameters[NotShowReason].Value = m.NotShowReason;
                            cmd.Parameters[DeviceType].Value = m.DeviceType;
                            cmd.Parameters[CpcQuality].Value = m.CpcQuality;
                            cmd.Parameters[RepeatTag].Value = m.RepeatTag;

                            // One ExecuteNonQuery per model; a failure on any row sends the whole
                            // batch to the catch.
                            cmd.ExecuteNonQuery();
                            // Progress is reported every 5000 rows. Example: 12000 rows trigger
                            // callbacks at 5000 and 10000, then the Finish callback reports 12000.
                            if (InsertAsyncCallbackEvent != null)
                            {
                                result.CurrentNumber += 1;
                                if ((result.CurrentNumber % 5000) == 0)
                                    InsertAsyncCallbackEvent(new Model.Common.MyAsyncResult(result));
                            }

                            // Each group is recorded once, so the counters are refreshed once per
                            // group after the commit.
                            if (!repeatTags.Contains(m.Groupuuid))
                                repeatTags.Add(m.Groupuuid);
                        }
                    }
                    MyLog.DalSqlite.Print.Debug("Commit Insert SuperCrownKeyword");
                    trans.Commit();
                    MyLog.DalSqlite.Print.Debug("End Insert SuperCrownKeyword");

                    // The counter refresh runs after Commit and before the Finish callback.
                    if (repeatTags != null && repeatTags.Count > 0)
                    {
                        DOther.UpdateLocalStateCount(key, repeatTags);
                        DOther.UpdateTagCount(key, repeatTags);
                    }

                    result.State = MyAsyncCallbackModel.StateType.Finish;
                    // CurrentNumber is set to Totality so the final report shows completion, even
                    // though intermediate counts were only sent at multiples of 5000.
                    result.CurrentNumber = result.Totality;
                    if (InsertAsyncCallbackEvent != null)
                        InsertAsyncCallbackEvent(new Model.Common.MyAsyncResult(result));
                }
                catch (Exception ex)
                {
                    MyLog.DalSqlite.Print.Error("Rollback Insert SuperCrownKeyword", ex);
                    // After Rollback the Error state is reported. The exception reaches the caller
                    // only when its message contains the disk-full text; otherwise the list is
                    // returned.
                    trans.Rollback();
                    result.State = MyAsyncCallbackModel.StateType.Error;
                    if (InsertAsyncCallbackEvent != null)
                        InsertAsyncCallbackEvent(new Model.Common.MyAsyncResult(result));
                    if (ex.Message.Contains("database or disk is full"))
                        throw ex;
                }
            }
            return list;
        }

        #endregion

        #region 修改

        /// <summary>
        /// Runs one UPDATE per model inside one transaction, setting only the columns whose
        /// IsEnabled_ flag is true on that model and matching rows by Keyworduuid. Null or empty
        /// input returns at once.
        /// </summary>
        public void Update(DBKey key, List<MSuperCrownkeyword> list, MelrorixEnum.DeviceType devicetype, AsyncCallback UpdateAsyncCallbackEvent)
        {
            if (list == null || list.Count < 1)
                return;
            MyLog.DalSqlite.Print.Warn("Begin Update SuperCrownKeyword");
            UpdateAsyncCallbackEvnetResult result = new UpdateAsyncCallbackEvnetResult();
            // Computer selects the PC progress type; every other device type is reported as the
            // mobile one.
            result.Tag = (devicetype == MelrorixEnum.DeviceType.Computer ? EnumUpdateQualityProgressType.PCSUPERCROWN : EnumUpdateQualityProgressType.MOBILESUPERCROWN);
            result.State = MyAsyncCallbackModel.StateType.Running;
            result.Totality = list.Count;

            SQLiteConnection conn = ManagerConnection.GetSQLiteConnection(key);
            using (DbTransaction trans = conn.BeginTransaction())
            {
                try
                {
                    // Collects each distinct Groupuuid for the counter refresh after the commit.
                    var repeatTags = new List<string>();
                    string Keyworduuid = ESuperCrownkeyword.Keyworduuid.ToString();
                    string Cpc = ESuperCrownkeyword.Cpc.ToString();
                    string KeywordId = ESuperCrownkeyword.KeywordId.ToString();
                    string Planuuid = ESuperCrownkeyword.Planuuid.ToString();
                    string CpcPlanId = ESuperCrownkeyword.CpcPlanId.ToString();
                    string Groupuuid = ESuperCrownkeyword.Groupuuid.ToString();
                    string GroupId = ESuperCrownkeyword.GroupId.ToString();
                    string IsNew = ESuperCrownkeyword.IsNew.ToString();
                    string IsShow = ESuperCrownkeyword.IsShow.ToString();
                    string Tag = ESuperCrownkeyword.Tag.ToString();
                    string TagBackup = ESuperCrownkeyword.TagBackup.ToString();
                    string LocalState = ESuperCrownkeyword.LocalState.ToString();
                    string Status = ESuperCrownkeyword.Status.ToString();
                    string AuditFailedReason = ESuperCrownkeyword.AuditFailedReason.ToString();
                    string RepeatTag = ESuperCrownkeyword.RepeatTag.ToString();
                    string Price = ESuperCrownkeyword.Price.ToString();
                    string PriceTag = ESuperCrownkeyword.PriceTag.ToString();
                    string PriceBackup = ESuperCrownkeyword.PriceBackup.ToString();
                    string Pause = ESuperCrownkeyword.Pause.ToString();
                    string PauseTag = ESuperCrownkeyword.PauseTag.ToString();
                    string PauseBackup = ESuperCrownkeyword.PauseBackup.ToString();
                    string CreateTime = ESuperCrownkeyword.CreateTime.ToString();
                    string UpdateTime = ESuperCrownkeyword.UpdateTime.ToString();
                    string DeviceType = ESuperCrownkeyword.DeviceType.ToString();
                    string CpcQuality = ESuperCrownkeyword.CpcQuality.ToString();
                    string NotShowReason = ESuperCrownkeyword.NotShowReason.ToString();

                    foreach (var m in list)
                    {

                        // The statement and its parameters are rebuilt for each model because each
                        // model can enable a different set of columns.
                        StringBuilder sb = new StringBuilder();
                        List<SQLiteParameter> parameters = new List<SQLiteParameter>();
                        sb.Append("UPDATE [SuperCrownKeyword] SET ");

                        //更改第一个，防止没有修改内容导致异常
                        sb.Append(Keyworduuid + "=@" + Keyworduuid + ",");
                        // The same @Keyworduuid parameter serves both the SET assignment and the
                        // WHERE match.
                        parameters.Add(new SQLiteParameter() { ParameterName = Keyworduuid, Value = m.Keyworduuid });

                        //修改内容
                        if (m.IsEnabled_Cpc)
                        {
                            sb.Append(Cpc + "=@" + Cpc + ",");
                            parameters.Add(new SQLiteParameter() { ParameterName = Cpc, Value = m.Cpc });
                        }
                        if (m.IsEnabled_KeywordId)
                        {
                            sb.Append(KeywordId + "=@" + KeywordId + ",");
                            parameters.Add(new SQLiteParameter() { ParameterName = KeywordId, Value = m.KeywordId });
                        }
                        if (m.IsEnabled_Planuuid)
                        {
                            sb.Append(Planuuid + "=@" + Planuuid + ",");
                            parameters.Add(new SQLiteParameter() { ParameterName = Planuuid, Value = m.Planuuid });
                        }
                        if (m.IsEnabled_CpcPlanId)
                        {
                            sb.Append(CpcPlanId + "=@" + CpcPlanId + ",");
                            parameters.Add(new SQLiteParameter() { ParameterName = CpcPlanId, Value = m.CpcPlanId });
                        }
                        if (m.IsEnabled_Groupuuid)
                        {
                            sb.Append(Groupuuid + "=@" + Groupuuid + ",");
                            parameters.Add(new SQLiteParameter() { ParameterName = Groupuuid, Value = m.Groupuuid });
                        }
                        if (m.IsEnabled_GroupId)
                        {
                            sb.Append(GroupId + "=@" + GroupId + ",");
                            parameters.Add(new SQLiteParameter() { ParameterName = GroupId, Value = m.GroupId });
                        }
                        if (m.IsEnabled_IsNew)
                        {
                            sb.Append(IsNew + "=@" + IsNew + ",");
                            parameters.Add(new SQLiteParameter() { ParameterName = IsNew, Value = m.IsNew });
                        }
                        if (m.IsEnabled_IsShow)
                        {
                            sb.Append(IsShow + "=@" + IsShow + ",");
                            parameters.Add(new SQLiteParameter() { ParameterName = IsShow, Value = m.IsShow });
                        }
                        if (m.IsEnabled_Tag)
                        {
                            sb.Append(Tag + "=@" + Tag + ",");
                            parameters.Add(new SQLiteParameter() { ParameterName = Tag, Value = (int)m.Tag });
                        }
                        // TagBackup can be written here although neither GetList overload reads it
                        // back.
                        if (m.IsEnabled_TagBackup)
                        {
                            sb.Append(TagBackup + "=@" + TagBackup + ",");
                            parameters.Add(new SQLiteParameter() { ParameterName = TagBackup, Value = (int)m.TagBackup });
                        }
                        if (m.IsEnabled_LocalState)
                        {
                            sb.Append(LocalState + "=@" + LocalState + ",");
                            parameters.Add(new SQLiteParameter() { ParameterName = LocalState, Value = (int)m.LocalState });
                        }
                        if (m.IsEnabled_Status)
                        {
                            sb.Append(Status + "=@" + Status + ",");
                            parameters.Add(new SQLiteParameter() { ParameterName = Status, Value = (int)m.Status });
                        }
                        if (m.IsEnabled_AuditFailedReason)
                        {
                            sb.Append(AuditFailedReason + "=@" + AuditFailedReason + ",");
                            parameters.Add(new SQLiteParameter() { ParameterName = AuditFailedReason, Value = m.AuditFailedReason });
                        }
                        if (m.IsEnabled_RepeatTag)
                        {
                            sb.Append(RepeatTag + "=@" + RepeatTag + ",");
                            parameters.Add(new SQLiteParameter() { ParameterName = RepeatTag, Value = m.RepeatTag });
                        }
                        if (m.IsEnabled_Price)
                        {
                            sb.Append(Price + "=@" + Price + ",");
                            parameters.Add(new SQLiteParameter() { ParameterName = Price, Value = m.Price });
                        }
                        if (m.IsEnabled_PriceTag)
                        {
                            sb.Append(PriceTag + "=@" + PriceTag + ",");
                            parameters.Add(new SQLiteParameter() { ParameterName = PriceTag, Value = (int)m.PriceTag });
                        }
                        if (m.IsEnabled_PriceBackup)
                        {
                            sb.Append(PriceBackup + "=@" + PriceBackup + ",");
                            parameters.Add(new SQLiteParameter() { ParameterName = PriceBackup, Value = m.PriceBackup });
                        }
                        if (m.IsEnabled_Pause)
                        {
                            sb.Append(Pause + "=@" + Pause + ",");
                            parameters.Add(new SQLiteParameter() { ParameterName = Pause, Value = m.Pause });
                        }
                        if (m.IsEnabled_PauseTag)
                        {
                            sb.Append(PauseTag + "=@" + PauseTag + ",");
                            parameters.Add(new SQLiteParameter() { ParameterName = PauseTag, Value = (int)m.PauseTag });
                        }
                        if (m.IsEnabled_PauseBackup)
                        {
                            sb.Append(PauseBackup + "=@" + PauseBackup + ",");
                            parameters.Add(new SQLiteParameter() { ParameterName = PauseBackup, Value = m.PauseBackup });
                        }

                        if (m.IsEnabled_CreateTime)
                        {
                            sb.Append(CreateTime + "=@" + CreateTime + ",");
                            parameters.Add(new SQLiteParameter() { ParameterName = CreateTime, Value = m.CreateTime });
                        }
                        if (m.IsEnabled_UpdateTime)
                        {
                            sb.Append(UpdateTime + "=@" + UpdateTime + ",");
                            parameters.Add(new SQLiteParameter() { ParameterName = UpdateTime, Value = m.UpdateTime });
                        }
                        if (m.IsEnabled_DeviceType)
                        {
                            sb.Append(DeviceType + "=@" + DeviceType + ",");
                            parameters.Add(new SQLiteParameter() { ParameterName = DeviceType, Value = m.DeviceType });
                        }
                        if (m.IsEnabled_CpcQuality)
                        {
                            sb.Append(CpcQuality + "=@" + CpcQuality + ",");
                            parameters.Add(new SQLiteParameter() { ParameterName = CpcQuality, Value = m.CpcQuality });
                        }
                        if (m.IsEnabled_NotShowReason)
                        {
                            sb.Append(NotShowReason + "=@" + NotShowReason + ",");
                            parameters.Add(new SQLiteParameter() { ParameterName = NotShowReason, Value = m.NotShowReason });
                        }
                        // The Keyworduuid assignment is always present, so hasSet is true for
                        // every model. Example: with only IsEnabled_Price set, the text becomes
                        // "UPDATE [SuperCrownKeyword] SET Keyworduuid=@Keyworduuid,Price=@Price
                        // WHERE Keyworduuid=@Keyworduuid;".
                        bool hasSet = sb.ToString().EndsWith(",");
                        if (hasSet)
                            sb.Remove(sb.Length - 1, 1);
                        sb.Append(" WHERE " + Keyworduuid + "=@" + Keyworduuid);
                        sb.Append(";");

                        // The statement goes through ManagerSqlite with the same key while the
                        // transaction begun on that key's connection is open.
                        if (hasSet)
                            ManagerSqlite.ExecuteNonQuery(key, sb.ToString(), parameters.ToArray());
                        // Progress is sent every 1000 models, a finer step than Insert's 5000.
                        if (UpdateAsyncCallbackEvent != null)
                        {
                            result.CurrentNumber += 1;
                            if ((result.CurrentNumber % 1000) == 0)
                                UpdateAsyncCallbackEvent(new Model.Common.MyAsyncResult(result));
                        }


                        // Groupuuid is collected even when IsEnabled_Groupuuid is false, so the
                        // model has to carry the keyword's group for the right counters to be
                        // refreshed.
                        if (!repeatTags.Contains(m.Groupuuid))
                            repeatTags.Add(m.Groupuuid);
                    }
                    MyLog.DalSqlite.Print.Warn("Commit Update SuperCrownKeyword");
                    trans.Commit();
                    MyLog.DalSqlite.Print.Warn("End Update SuperCrownKeyword");

                    // Unlike Insert, the Finish callback fires before the group counters are
                    // refreshed.
                    result.State = MyAsyncCallbackModel.StateType.Finish;
                    result.CurrentNumber = result.Totality;
                    if (UpdateAsyncCallbackEvent != null)
                        UpdateAsyncCallbackEvent(new Model.Common.MyAsyncResult(result));

                    if (repeatTags != null && repeatTags.Count > 0)
                    {
                        DOther.UpdateLocalStateCount(key, repeatTags);
                        DOther.UpdateTagCount(key, repeatTags);
                    }

                }
                catch (Exception ex)
                {
                    // Failures are logged and reported as Error through the callback, and the
                    // exception does not reach the caller.
                    MyLog.DalSqlite.Print.Error("Rollback Update SuperCrownKeyword", ex);
                    // The transaction is left uncommitted and is disposed by the using block.
                    result.State = MyAsyncCallbackModel.StateType.Error;
                    if (UpdateAsyncCallbackEvent != null)
                        UpdateAsyncCallbackEvent(new Model.Common.MyAsyncResult(result));
                }
                finally
                {
                    // Clearing the parameter only drops this method's reference; the caller's list
                    // is untouched.
                    list = null;
                }
            }
        }

        #endregion


        #region 删除

        /// <summary>
        /// Deletes the rows matching the raw wheres text in one transaction and refreshes the
        /// counters of the groups those rows belonged to.
        /// </summary>
        public void Delete(DBKey key, string wheres, AsyncCallback DeleteAsyncCallbackEvnet)
        {
            MyLog.DalSqlite.Print.Debug("Begin Delete SuperCrownKeyword");
            DeleteAsyncCallbackEvnetResult result = new DeleteAsyncCallbackEvnetResult();
            result.State = MyAsyncCallbackModel.StateType.Running;
            // All the work, including the group lookup, happens while this transaction is open.
            SQLiteConnection conn = ManagerConnection.GetSQLiteConnection(key);
            using (DbTransaction trans = conn.BeginTransaction())
            {

                StringBuilder sb = new StringBuilder();
                StringBuilder exeQuery = new StringBuilder();
                try
                {
                    // A null wheres appends nothing, which gives a DELETE with no condition that
                    // removes every row.
                    sb.Append("DELETE FROM SuperCrownKeyword ").Append(wheres);

                    var repeatTags = new List<string>();

                    // Group uuids are read before the delete because the rows are gone afterwards.
                    // With a null wheres no groups are gathered, so no counters are refreshed.
                    if (wheres != null)
                    {
                        // GetDistinctGroupUuids returns null on a query error, and the null check
                        // below treats that as no groups.
                        repeatTags = GetDistinctGroupUuids(key, wheres);
                    }

                    // The delete runs through ManagerSqlite with the same key, and Commit follows
                    // only if it did not throw.
                    ManagerSqlite.ExecuteNonQuery(key, sb.ToString());
                    MyLog.DalSqlite.Print.Debug("Commit Delete SuperCrownKeyword");
                    trans.Commit();
                    MyLog.DalSqlite.Print.Debug("End Delete SuperCrownKeyword");
                    result.State = MyAsyncCallbackModel.StateType.Finish;
                    result.CurrentNumber = result.Totality;

                    // Counters are refreshed after Commit and before the Finish callback, as in
                    // Insert.
                    if (repeatTags != null && repeatTags.Count > 0)
                    {
                        DOther.UpdateLocalStateCount(key, repeatTags);
                        DOther.UpdateTagCount(key, repeatTags);
                    }


                    if (DeleteAsyncCallbackEvnet != null)
                        DeleteAsyncCallbackEvnet(new Model.Common.MyAsyncResult(result));
                }
                catch (Exception ex)
                {
                    // The failure is logged at debug level together with the statement text, then
                    // rolled back and reported as Error; the exception is not rethrown.
                    MyLog.DalSqlite.Print.Debug("Rollback Delete SuperCrownKeyword " + sb.ToString(), ex);
                    trans.Rollback();

                    result.State = MyAsyncCallbackModel.StateType.Error;
                    if (DeleteAsyncCallbackEvnet != null)
                        DeleteAsyncCallbackEvnet(new Model.Common.MyAsyncResult(result));
                }
                finally
                {
                    sb = null;
                    wheres = null;
                }
            }
        }

        #endregion


        #region 执行明令

        /// <summary>
        /// 获取所有uuid条件下的groupuuid数组
        /// </summary>
        public List<string> GetDistinctGroupUuids(DBKey key, string wheres)
        {
            // Returns the distinct group uuids of rows matching the raw wheres text. An empty list
            // means no match, and null means the query failed.
            List<string> arrUuids = new List<string>();
            List<SQLiteParameter> arePatameters = new List<SQLiteParameter>();

            StringBuilder queryString = new StringBuilder();
            // wheres is appended as given; a null or empty value selects the group uuids of the
            // whole table.
            queryString.Append("select DISTINCT groupuuid from [SuperCrownKeyword] " + wheres);

            try
            {
                using (SQLiteDataReader sqlite = ManagerSqlite.GetSQLiteDataReader(key, queryString.ToString()))
                {
                    while (sqlite.Read())
                    {
                        arrUuids.Add(sqlite["Groupuuid"].ToString());
                    }
                }
            }
            catch (Exception ex)
            {
                // The error is logged with the full query text, and null is returned instead of a
                // partial list.
                MyLog.DalSqlite.Print.Error("ExecuteScalar SuperCrownKeyword " + queryString.ToString(), ex);
                return null;
            }
            finally
            {
                // The end message is logged on both success and failure.
                MyLog.DalSqlite.Print.Debug("End ExecuteScalar SuperCrownKeyword");
            }
            return arrUuids;
        }

        //根据条件获取不重复的groupUUid
        public List<string> GetDistinctGroupUuids(DBKey key, List<SqlWhere> wheres)
        {
            // Same as the string overload, except that the clause and its bound values come from
            // MyTools.GetWhere and are passed to the reader.
            List<string> arrUuids = new List<string>();
            List<SQLiteParameter> arePatameters = new List<SQLiteParameter>();

            StringBuilder queryString = new StringBuilder();
            queryString.Append("select DISTINCT groupuuid from [SuperCrownKeyword] ");
            // GetWhere appends the clause to queryString and collects the values it binds in
            // arePatameters.
            MyTools.GetWhere(wheres, ref queryString, ref arePatameters);

            try
            {
                using (SQLiteDataReader sqlite = ManagerSqlite.GetSQLiteDataReader(key, queryString.ToString(), arePatameters.ToArray()))
                {
                    while (sqlite.Read())
                    {
                        arrUuids.Add(sqlite["Groupuuid"].ToString());
                    }
                }
            }
            catch (Exception ex)
            {
                MyLog.DalSqlite.Print.Error("ExecuteScalar SuperCrownKeyword " + queryString.ToString(), ex);
                return null;
            }
            finally
            {
                MyLog.DalSqlite.Print.Debug("End ExecuteScalar SuperCrownKeyword");
            }
            return arrUuids;
        }


        /// <summary>
        /// 运行指定字段值
        /// </summary>
        public object ExecuteScalar(DBKey key, string column, List<SqlWhere> wheres, List<SqlSort> sorts, SqlGroup group, SqlLimit limit)
        {
            // Selects one column expression under a condition built by MyTools.GetWhere and
            // returns ManagerSqlite's scalar result. Errors are logged at debug level and turn
            // into null.
            MyLog.DalSqlite.Print.Debug("Begin ExecuteScalar SuperCrownKeyword");
            StringBuilder queryString = new StringBuilder();
            List<SQLiteParameter> pars = new List<SQLiteParameter>();
            try
            {
                // column is inserted as SQL text, so any expression valid in a SELECT list is
                // accepted, for example COUNT(*).
                queryString.Append("SELECT " + column + " FROM [SuperCrownKeyword]");
                MyTools.GetWhere(wheres, ref queryString, ref pars);
                // The GetWhere parameters are passed along, so the condition values are bound
                // rather than pasted into the text.
                return ManagerSqlite.ExecuteScalar(key, queryString.ToString(), pars.ToArray());
            }
            catch (Exception ex)
            {
                MyLog.DalSqlite.Print.Debug("ExecuteScalar SuperCrownKeyword " + queryString.ToString(), ex);
                return null;
            }
            finally
            {
                queryString = null;
                pars = null;
                wheres = null;
                MyLog.DalSqlite.Print.Debug("End ExecuteScalar SuperCrownKeyword");
            }
        }

        /// <summary>
        /// 自定义执行指令运行且无锁
        /// </summary>
        public object ExecuteScalarCustom(DBKey key, string queryString)
        {
            // Runs the caller's complete SQL text as a scalar query with no parameters; exceptions
            // are logged at debug level and give null.
            MyLog.DalSqlite.Print.Debug("Begin ExecuteScalar SuperCrownKeyword");
            try
            {
                return ManagerSqlite.ExecuteScalar(key, queryString);
            }
            catch (Exception ex)
            {
                MyLog.DalSqlite.Print.Debug("ExecuteScalar SuperCrownKeyword " + queryString.ToString(), ex);
                return null;
            }
            finally
            {
                MyLog.DalSqlite.Print.Debug("End ExecuteScalar SuperCrownKeyword");
            }
        }

        /// <summary>
        /// 无参执行指令运行且无锁
        /// </summary>
        public void ExecuteNonQuery(DBKey key, string sqlString)
        {
            // Runs the caller's SQL text inside a transaction on the key's connection and commits
            // it. Failures are only logged, so the caller cannot tell whether the statement ran.
            MyLog.DalSqlite.Print.Debug("Begin ExecuteNonQuery SuperCrownKeyword");
            try
            {
                SQLiteConnection conn = ManagerConnection.GetSQLiteConnection(key);
                using (DbTransaction trans = conn.BeginTransaction())
                {
                    ManagerSqlite.ExecuteNonQuery(key, sqlString);
                    trans.Commit();
                }
            }
            catch (Exception ex)
            {
                MyLog.DalSqlite.Print.Error("ExecuteNonQuery SuperCrownKeyword " + sqlString, ex);
            }
            finally
            {
                MyLog.DalSqlite.Print.Debug("End ExecuteNonQuery SuperCrownKeyword");
            }
        }

        /// <summary>
        /// 参数执行指令运行且无锁
        /// </summary>
        public void ExecuteNonQuery(DBKey key, string startSql, List<SqlWhere> wheres)
        {
            // startSql is extended with the clause and parameters that MyTools.GetWhere builds
            // from the SqlWhere list, so it has to be a statement that can end with that clause.
            MyLog.DalSqlite.Print.Debug("Begin ExecuteNonQuery KeyWord");
            try
            {
                SQLiteConnection conn = ManagerConnection.GetSQLiteConnection(key);
                using (DbTransaction trans = conn.BeginTransaction())
                {
                    StringBuilder startSqlString = new StringBuilder(startSql);
                    List<SQLiteParameter> startpars = new List<SQLiteParameter>();
                    MyTools.GetWhere(wheres, ref startSqlString, ref startpars);
                    ManagerSqlite.ExecuteNonQuery(key, startSqlString.ToString(), startpars.ToArray());
                    trans.Commit();
                }
            }
            catch (Exception ex)
            {
                MyLog.DalSqlite.Print.Error("ExecuteNonQuery SuperCrownKeyword " + startSql, ex);
            }
            finally
            {
                MyLog.DalSqlite.Print.Debug("End ExecuteNonQuery SuperCrownKeyword");
            }
        }

        #endregion
        /// <summary>
        /// 批量获取推广组下的关键词的某个列属性值
        /// </summary>
        /// <param name="keywordUuids">keywordUuids</param>
        /// <param name="column">column</param>
        /// <returns>result</returns>
        public HashSet<int> GetDistinctColumnValuesByUuids(DBKey key, List<string> keywordUuids, ESuperCrownkeyword column)
        {
            // Returns the distinct integer values of one column for the keywords with the given
            // uuids. On error, whatever was already added to the set is returned and the error is
            // only logged.
            HashSet<int> result = new HashSet<int>();
            SQLiteConnection conn = ManagerConnection.GetSQLiteConnection(key);
            // The read runs inside a transaction begun on the key's connection, and the command is
            // bound to that same connection.
            using (DbTransaction trans = conn.BeginTransaction())
            {
                try
                {
                    using (var cmd = new SQLiteCommand())
                    {
                        StringBuilder queryString = new StringBuilder();
                        // One numbered placeholder per uuid. Example: three uuids give
                        // "Keyworduuid in (@uuid0,@uuid1,@uuid2)" once TrimEnd drops the trailing
                        // comma.
                        for (int i = 0; i < keywordUuids.Count; i++)
                        {
                            queryString.Append("@uuid" + i + ",");
                            cmd.Parameters.Add(new SQLiteParameter() { ParameterName = "@uuid" + i, Value = keywordUuids[i] });
                        }
                        StringBuilder sqlString = new StringBuilder();

                        // The column name is taken as text from the enum, and the values are read
                        // back under that same name.
                        sqlString.Append(string.Format("select distinct " + column.ToString() + " from SuperCrownKeyword where Keyworduuid in ({0})", queryString.ToString().TrimEnd(new char[] { ',' })));

                        cmd.Connection = conn;
                        cmd.CommandText = sqlString.ToString();
                        cmd.Prepare();
                        using (System.Data.SQLite.SQLiteDataReader sql = cmd.ExecuteReader())
                        {
                            trans.Commit();
                            while (sql.Read())
                            {
                                // Values pass through MyConvert.ToInt and the HashSet drops
                                // repeats, so the result carries no order.
                                result.Add(MyConvert.ToInt(sql[column.ToString()]));
                            }
                        }
                    }
                }
                catch (Exception sqlexc)
                {
                    // The error is logged with the column name; nothing is rethrown.
                    MyLog.DalSqlite.Print.Error(string.Format("GetCustomQuery{0} Keyword ", column.ToString()), sqlexc);
                }
            }
            return result;
        }

        /// <summary>
        /// 根据重复标记校验关键词是否重复并更新本地状态
        /// </summary>
        public void DataValidation(DBKey key, string[] groupuuids, string[] repeatTags, MelrorixEnum.DeviceType deviceType)
        {
            // Sets LocalState for one device type by repeat tag: a listed tag held by at most one
            // row of that device type gets 0, and one held by more gets 801. Afterwards the
            // counters of the given groups are refreshed.
            var tagParameters = new List<SQLiteParameter>();
            // One parameter per tag, named @tag0, @tag1 and so on. The joined name list appears
            // twice in each statement, while each name is bound only once.
            for (int i = 0; i < repeatTags.Length; i++)
                tagParameters.Add(new SQLiteParameter() { ParameterName = "@tag" + i, Value = ToRepeatTagValue(repeatTags[i]) });
            // Example: three tags give tagList "@tag0,@tag1,@tag2".
            string tagList = string.Join(",", tagParameters.Select(x => x.ParameterName));
            StringBuilder queryString = new StringBuilder(512);
            // The Computer case counts rows with devicetype 1 and the Mobile case counts rows with
            // devicetype 2. Any other device type leaves the query empty, and the method returns
            // without touching the database.
            switch (deviceType)
            {
                case MelrorixEnum.DeviceType.Computer:
                    // The subquery counts each listed tag within the device type, but the outer
                    // WHERE filters on repeattag only. Every row carrying a qualifying tag is
                    // therefore updated, whatever its devicetype.
                    queryString.Append("update SuperCrownKeyword set localstate=" + 0 + " where repeattag in (" + tagList + ")  and repeattag in (select repeattag from (select repeattag,count(1) as num from SuperCrownKeyword where repeattag in (" + tagList + ") and devicetype =" + 1 + " group by repeattag) as t where t.num <= 1);");
                    // Example: tag 123 held by two devicetype 1 rows gives num 2, so this
                    // statement sets localstate 801 on all rows with tag 123. A listed tag with no
                    // row of the device type is touched by neither statement.
                    queryString.Append("update SuperCrownKeyword set localstate=" + 801 + " where repeattag in (" + tagList + ")  and repeattag in (select repeattag from (select repeattag,count(1) as num from SuperCrownKeyword where repeattag in (" + tagList + ") and devicetype =" + 1 + " group by repeattag) as t where t.num > 1);");
                    break;
                case MelrorixEnum.DeviceType.Mobile:
                    queryString.Append("update SuperCrownKeyword set localstate=" + 0 + " where repeattag in (" + tagList + ")  and repeattag in (select repeattag from (select repeattag,count(1) as num from SuperCrownKeyword where repeattag in (" + tagList + ") and devicetype =" + 2 + " group by repeattag) as t where t.num <= 1);");
                    queryString.Append("update SuperCrownKeyword set localstate=" + 801 + " where repeattag in (" + tagList + ")  and repeattag in (select repeattag from (select repeattag,count(1) as num from SuperCrownKeyword where repeattag in (" + tagList + ") and devicetype =" + 2 + " group by repeattag) as t where t.num > 1);");
                    break;
            }
            // The builder is empty only for a device type other than Computer or Mobile.
            if (queryString.Length == 0)
            {
                return;
            }
            SQLiteConnection conn = ManagerConnection.GetSQLiteConnection(key);
            // The transaction is begun directly rather than in a using block; it is ended by
            // Commit or by the Rollback in the catch.
            DbTransaction trans = conn.BeginTransaction();
            try
            {
                // Both UPDATE statements run in one ExecuteNonQuery call with the tag parameters.
                ManagerSqlite.ExecuteNonQuery(key, queryString.ToString(), tagParameters.ToArray());
                trans.Commit();

                // Counters are refreshed only for the groups passed in. Groups of other rows
                // changed by the tag match are refreshed only if the caller includes them.
                if (groupuuids.Length > 0)
                {
                    DOther.UpdateLocalStateCount(key, new List<string>(groupuuids));
                    DOther.UpdateTagCount(key, new List<string>(groupuuids));
                }

            }
            catch (Exception ex)
            {
                // On failure the full statement text is logged and the transaction rolled back;
                // nothing is rethrown.
                MyLog.DalSqlite.Print.Error("DataValidation SuperCrownKeyword " + queryString.ToString(), ex);
                trans.Rollback();
            }
        }

        /// <summary>
        /// Numeric text is bound as a long and anything else as the original string. Example: "123"
        /// becomes 123, while "12a" stays "12a".
        /// </summary>
        private static object ToRepeatTagValue(string repeatTag)
        {
            long number;
            if (long.TryParse(repeatTag, out number))
                return number;
            return repeatTag;
        }

        /// <summary>
        /// Runs caller-supplied SQL whose result must include a LocalState column and collects its
        /// distinct integer values; exceptions are not caught here.
        /// </summary>
        public HashSet<int> GetCustomQueryLocalState(DBKey key, string sqlstring)
        {
            HashSet<int> result = new HashSet<int>();
            using (SQLiteDataReader sqlite = ManagerSqlite.GetSQLiteDataReader(key, sqlstring))
            {
                while (sqlite.Read())
                {
                    result.Add(MyConvert.ToInt(sqlite[ESuperCrownkeyword.LocalState.ToString()]));
                }
            }
            return result;
        }
        /// <summary>
        /// Runs caller-supplied SQL and returns the Keyworduuid column of each row in reader order,
        /// keeping duplicates. The result must include that column, and errors propagate.
        /// </summary>
        public List<string> GetCustomQuery(DBKey key, string sqlstring)
        {
            List<string> result = new List<string>();
            using (SQLiteDataReader sqlite = ManagerSqlite.GetSQLiteDataReader(key, sqlstring))
            {
                while (sqlite.Read())
                {
                    result.Add(sqlite[ESuperCrownkeyword.Keyworduuid.ToString()].ToString());
                }
            }
            return result;
        }
        /// <summary>
        /// Reads the Keyworduuid column exactly as GetCustomQuery does.
        /// </summary>
        public List<string> GetUuidCustomQuery(DBKey key, string sqlstring)
        {
            List<string> result = new List<string>();
            using (SQLiteDataReader sqlite = ManagerSqlite.GetSQLiteDataReader(key, sqlstring))
            {
                while (sqlite.Read())
                {
                    result.Add(sqlite[ESuperCrownkeyword.Keyworduuid.ToString()].ToString());
                }
            }
            return result;
        }

        //根据计划获取非空重复词
        public List<MCheckFailedModel> getFailedlist(DBKey key, List<string> planuuids, MelrorixEnum.DeviceType type)
        {
            // Lists the keywords of the given plans and device type whose localstate is non-zero
            // and whose tag is non-zero. Each one is labelled with a fixed Chinese type name: one
            // for Computer and another for every other device type.
            string name = type == MelrorixEnum.DeviceType.Computer ? "计算机超级皇冠关键词" : "移动超级皇冠关键词";
            var list = new List<MCheckFailedModel>();
            var planParameters = new List<SQLiteParameter>();
            // Plan uuids are bound as @plan0, @plan1 and so on, while the device type is written
            // into the text as its integer value.
            for (int i = 0; i < planuuids.Count; i++)
                planParameters.Add(new SQLiteParameter() { ParameterName = "@plan" + i, Value = planuuids[i] });
            SQLiteConnection conn = ManagerConnection.GetSQLiteConnection(key);
            // Left joins keep keywords whose group or plan row is missing; those names come back
            // as DBNull, whose ToString gives an empty string.
            using (SQLiteCommand sqlite = new SQLiteCommand(conn) { CommandText = @"select p.CpcPlanName,g.GroupName,c.LocalState ,c.Cpc
                                                    from [supercrownkeyword] c
                                                    left join [group] g on c.groupuuid= g.Groupuuid 
                                                    left join [plan] p on c.Planuuid=p.Planuuid
                                                    where c.localstate<>" + 0 + " and c.tag<>0 and c.DeviceType=" + (int)type + " and c.planuuid in  (" + string.Join(",", planParameters.Select(x => x.ParameterName)) + ")" })
            {
            // The parameter names added here match the placeholders that were built from the same
            // planParameters list.
            sqlite.Parameters.AddRange(planParameters.ToArray());
            // Each returned row becomes one MCheckFailedModel in reader order; the query requests
            // no ordering.
            using (var reader = sqlite.ExecuteReader())
            {
                while (reader.Read())
                {
                    // planname and GroupName come from the joins, and name comes from the
                    // keyword's Cpc column.
                    var model = new MCheckFailedModel();
                    model.type = name;
                    model.planname = reader["CpcPlanName"].ToString();
                    model.GroupName = reader["GroupName"].ToString();
                    model.name = reader["Cpc"].ToString();
                    // Failcode is the raw localstate value, for example the 801 that
                    // DataValidation writes for repeated tags.
                    model.Failcode = Convert.ToInt32(reader["localstate"]);
                    list.Add(model);
                }
            }
            }
            return list;
        }
    }
}
