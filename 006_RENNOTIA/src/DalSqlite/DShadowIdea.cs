/*
 * Reads and writes rows of the SQLite table IdeaShadow for a database chosen by a DBKey,
 * implementing IShadowIdea. Insert and Update lock the connection that ManagerConnection returns
 * for the key, open one transaction on it, and run one statement per model. Both report progress
 * through an optional AsyncCallback: BEGIN while running, a report every 5000 rows, then END or
 * ERROR. The GetList overloads and GetShadow build SELECT text and map reader rows into IdeaID
 * lists or MShadowIdea models, and Delete builds a DELETE from SqlWhere conditions through
 * DbTools. GetStatusCount counts shadow rows per status and adds, under the key "NULL", the
 * remainder measured against the Idea table.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data.Common;
using System.Data.SQLite;
using RENNOTIA.Log;
using RENNOTIA.Model;
using RENNOTIA.Model.Common;
using RENNOTIA.Common;
using RENNOTIA.Model.ColumnName;
using RENNOTIA.Model.MelrorixEnum;
using RENNOTIA.DalSqlite.Common;
using RENNOTIA.DalInterface;
namespace RENNOTIA.DalSqlite
{
    /// <summary>
    /// Declares no fields. Every method gets its connection or reader from ManagerConnection or
    /// ManagerSqlite for the DBKey it is given, so an instance carries no state between calls.
    /// </summary>
    public class DShadowIdea : IShadowIdea
    {
        #region IShadowIdea 成员
        /// <summary>
        /// Writes every model in list as a new IdeaShadow row. It uses one prepared INSERT whose 27
        /// parameters get new values for each item. A null or empty list returns at once, before
        /// any log, connection or callback. With a callback, progress is reported every 5000 rows
        /// and once more at the end. For 12000 rows the callback sees CurrentNumber 5000 and 10000
        /// with State BEGIN, then 12000 with State END.
        /// </summary>
        public void Insert(RENNOTIA.Model.DBKey key, List<RENNOTIA.Model.MShadowIdea> list, AsyncCallback InsertAsyncCallbackEvent)
        {
            if (list == null || list.Count < 1)
            {
                return;
            }
            MyLog.DalSqlite.Print.Debug("Begin Insert ShadowIdea");
            InsertAsyncCallbackEventResult ICAEResult = new InsertAsyncCallbackEventResult();
            // State stays BEGIN for every periodic report during the loop. Only the final report
            // switches it to END or ERROR.
            ICAEResult.State = MyAsyncCallbackModel.StateType.BEGIN;
            // Totality is fixed to the list size before any row is written. CurrentNumber counts
            // the rows executed so far.
            ICAEResult.Totality = list.Count;
            SQLiteConnection conn = ManagerConnection.GetSQLiteConnection(key);
            // Every row is inserted inside a single transaction, so a failure on any row rolls
            // back the whole batch. Nothing is committed partway through. The transaction holds the
            // shared connection's monitor, as a DbContext's does, so another thread's transaction
            // neither joins it nor ends it.
            lock (conn)
            {
            // Leaving the using block disposes the transaction, whether it ended through Commit or
            // through Rollback in the catch.
            using (DbTransaction tran = conn.BeginTransaction())
            {
                StringBuilder insertsql = new StringBuilder(2048);
                try
                {
                    // Column names are the EShadowIdea member names. Each name serves as the
                    // column in the INSERT and, with '@' in front, as its placeholder. Renaming an
                    // enum member therefore renames both in the generated SQL.
                    string column_Ideauuid = EShadowIdea.Ideauuid.ToString();
                    string column_Groupuuid = EShadowIdea.Groupuuid.ToString();
                    string column_Planuuid = EShadowIdea.Planuuid.ToString();
                    string column_CpcPlanId = EShadowIdea.CpcPlanId.ToString();
                    string column_GroupID = EShadowIdea.GroupID.ToString();
                    string column_IdeaID = EShadowIdea.IdeaID.ToString();
                    string column_IsNew = EShadowIdea.IsNew.ToString();
                    string column_Tag = EShadowIdea.Tag.ToString();
                    string column_LocalState = EShadowIdea.LocalState.ToString();
                    string column_Pause = EShadowIdea.Pause.ToString();
                    string column_Status = EShadowIdea.Status.ToString();
                    string column_Title = EShadowIdea.Title.ToString();
                    string column_Description1 = EShadowIdea.Description1.ToString();
                    string column_Description2 = EShadowIdea.Description2.ToString();
                    string column_VisitUrl = EShadowIdea.VisitUrl.ToString();
                    string column_ShowUrl = EShadowIdea.ShowUrl.ToString();
                    string column_CreateTime = EShadowIdea.CreateTime.ToString();
                    string column_UpdateTime = EShadowIdea.UpdateTime.ToString();
                    string column_RCost = EShadowIdea.RCost.ToString();
                    string column_RCpc = EShadowIdea.RCpc.ToString();
                    string column_RClick = EShadowIdea.RClick.ToString();
                    string column_RImpression = EShadowIdea.RImpression.ToString();
                    string column_RCtr = EShadowIdea.RCtr.ToString();
                    string column_MobileVisitUrl = EShadowIdea.MobileVisitUrl.ToString();
                    string column_MobileShowUrl = EShadowIdea.MobileShowUrl.ToString();
                    string column_Preference = EShadowIdea.Preference.ToString();
                    // The column list and the VALUES list are appended in the same order, and both
                    // end with auditFailedReason, which is written by its literal name rather than
                    // from EShadowIdea. A new column must be added to both lists, to the parameter
                    // block and to the binding block.
                    insertsql.Append("INSERT INTO [IdeaShadow] (");
                    insertsql.Append(column_Ideauuid + ",");
                    insertsql.Append(column_Groupuuid + ",");
                    insertsql.Append(column_Planuuid + ",");
                    insertsql.Append(column_CpcPlanId + ",");
                    insertsql.Append(column_GroupID + ",");
                    insertsql.Append(column_IdeaID + ",");
                    insertsql.Append(column_IsNew + ",");
                    insertsql.Append(column_Tag + ",");
                    insertsql.Append(column_LocalState + ",");
                    insertsql.Append(column_Pause + ",");
                    insertsql.Append(column_Status + ",");
                    insertsql.Append(column_Title + ",");
                    insertsql.Append(column_Description1 + ",");
                    insertsql.Append(column_Description2 + ",");
                    insertsql.Append(column_VisitUrl + ",");
                    insertsql.Append(column_ShowUrl + ",");
                    insertsql.Append(column_CreateTime + ",");
                    insertsql.Append(column_UpdateTime + ",");
                    insertsql.Append(column_RCost + ",");
                    insertsql.Append(column_RCpc + ",");
                    insertsql.Append(column_RClick + ",");
                    insertsql.Append(column_RImpression + ",");
                    insertsql.Append(column_RCtr + ",");
                    insertsql.Append(column_MobileVisitUrl + ",");
                    insertsql.Append(column_MobileShowUrl + ",");
                    insertsql.Append(column_Preference + ",");
                    insertsql.Append("auditFailedReason");
                    insertsql.Append(") VALUES (");
                    insertsql.Append("@" + column_Ideauuid + ",");
                    insertsql.Append("@" + column_Groupuuid + ",");
                    insertsql.Append("@" + column_Planuuid + ",");
                    insertsql.Append("@" + column_CpcPlanId + ",");
                    insertsql.Append("@" + column_GroupID + ",");
                    insertsql.Append("@" + column_IdeaID + ",");
                    insertsql.Append("@" + column_IsNew + ",");
                    insertsql.Append("@" + column_Tag + ",");
                    insertsql.Append("@" + column_LocalState + ",");
                    insertsql.Append("@" + column_Pause + ",");
                    insertsql.Append("@" + column_Status + ",");
                    insertsql.Append("@" + column_Title + ",");
                    insertsql.Append("@" + column_Description1 + ",");
                    insertsql.Append("@" + column_Description2 + ",");
                    insertsql.Append("@" + column_VisitUrl + ",");
                    insertsql.Append("@" + column_ShowUrl + ",");
                    insertsql.Append("@" + column_CreateTime + ",");
                    insertsql.Append("@" + column_UpdateTime + ",");
                    insertsql.Append("@" + column_RCost + ",");
                    insertsql.Append("@" + column_RCpc + ",");
                    insertsql.Append("@" + column_RClick + ",");
                    insertsql.Append("@" + column_RImpression + ",");
                    insertsql.Append("@" + column_RCtr + ",");
                    insertsql.Append("@" + column_MobileVisitUrl + ",");
                    insertsql.Append("@" + column_MobileShowUrl + ",");
                    insertsql.Append("@" + column_Preference + ",");
                    insertsql.Append("@auditFailedReason");
                    insertsql.Append(")");
                    // One command is built and prepared once for the whole batch. Only the
                    // parameter values change from row to row, so the statement text is parsed a
                    // single time.
                    using (SQLiteCommand command = new SQLiteCommand())
                    {
                        command.Connection = conn;
                        command.CommandText = insertsql.ToString();
                        // Parameters are added under the bare column name, and the binding loop
                        // looks them up by that same name. The names here and in the indexers
                        // below must match exactly.
                        command.Parameters.Add(new SQLiteParameter(column_Ideauuid));
                        command.Parameters.Add(new SQLiteParameter(column_Groupuuid));
                        command.Parameters.Add(new SQLiteParameter(column_Planuuid));
                        command.Parameters.Add(new SQLiteParameter(column_CpcPlanId));
                        command.Parameters.Add(new SQLiteParameter(column_GroupID));
                        command.Parameters.Add(new SQLiteParameter(column_IdeaID));
                        command.Parameters.Add(new SQLiteParameter(column_IsNew));
                        command.Parameters.Add(new SQLiteParameter(column_Tag));
                        command.Parameters.Add(new SQLiteParameter(column_LocalState));
                        command.Parameters.Add(new SQLiteParameter(column_Pause));
                        command.Parameters.Add(new SQLiteParameter(column_Status));
                        command.Parameters.Add(new SQLiteParameter(column_Title));
                        command.Parameters.Add(new SQLiteParameter(column_Description1));
                        command.Parameters.Add(new SQLiteParameter(column_Description2));
                        command.Parameters.Add(new SQLiteParameter(column_VisitUrl));
                        command.Parameters.Add(new SQLiteParameter(column_ShowUrl));
                        command.Parameters.Add(new SQLiteParameter(column_CreateTime));
                        command.Parameters.Add(new SQLiteParameter(column_UpdateTime));
                        command.Parameters.Add(new SQLiteParameter(column_RCost));
                        command.Parameters.Add(new SQLiteParameter(column_RCpc));
                        command.Parameters.Add(new SQLiteParameter(column_RClick));
                        command.Parameters.Add(new SQLiteParameter(column_RImpression));
                        command.Parameters.Add(new SQLiteParameter(column_RCtr));
                        command.Parameters.Add(new SQLiteParameter(column_MobileVisitUrl));
                        command.Parameters.Add(new SQLiteParameter(column_MobileShowUrl));
                        command.Parameters.Add(new SQLiteParameter(column_Preference));
                        command.Parameters.Add(new SQLiteParameter("auditFailedReason"));
                        command.Prepare();
                        // Rows run in list order. An exception on any row jumps to the catch,
                        // where the transaction is rolled back, so rows already executed in this
                        // batch are not kept.
                        foreach (var item in list)
                        {
                            // A null or empty Ideauuid gets a fresh UUID from UUIDGenerator for
                            // type IDEA. The new value goes only into the parameter and is not
                            // assigned back to item, so the caller's model keeps its empty
                            // Ideauuid.
                            command.Parameters[column_Ideauuid].Value = string.IsNullOrEmpty(item.Ideauuid) ? UUIDGenerator.NewUUID(key, UUIDGeneratorType.IDEA) : item.Ideauuid;
                            command.Parameters[column_Groupuuid].Value = item.Groupuuid;
                            command.Parameters[column_Planuuid].Value = item.Planuuid;
                            command.Parameters[column_CpcPlanId].Value = item.CpcPlanId;
                            command.Parameters[column_GroupID].Value = item.GroupID;
                            command.Parameters[column_IdeaID].Value = item.IdeaID;
                            // IsNew is derived from Tag, not copied from item.IsNew. It is 1 when
                            // Tag is CPCPlanInvestigate or GroupQualityScoreInvestigate and 0 for
                            // any other Tag.
                            command.Parameters[column_IsNew].Value = item.Tag == OnlineType.CPCPlanInvestigate || item.Tag == OnlineType.GroupQualityScoreInvestigate ? 1 : 0;
                            // Tag, LocalState, Status and Preference are stored as the int values
                            // of their enums. GetList reads them back as short and casts them to
                            // the enums again.
                            command.Parameters[column_Tag].Value = (int)item.Tag;
                            command.Parameters[column_LocalState].Value = (int)item.LocalState;
                            command.Parameters[column_Pause].Value = item.Pause;
                            command.Parameters[column_Status].Value = (int)item.Status;
                            command.Parameters[column_Title].Value = item.Title;
                            command.Parameters[column_Description1].Value = item.Description1;
                            command.Parameters[column_Description2].Value = item.Description2;
                            command.Parameters[column_VisitUrl].Value = item.VisitUrl;
                            command.Parameters[column_ShowUrl].Value = item.ShowUrl;
                            command.Parameters[column_CreateTime].Value = item.CreateTime;
                            command.Parameters[column_UpdateTime].Value = item.UpdateTime;
                            command.Parameters[column_RCost].Value = item.RCost;
                            command.Parameters[column_RCpc].Value = item.RCpc;
                            command.Parameters[column_RClick].Value = item.RClick;
                            command.Parameters[column_RImpression].Value = item.RImpression;
                            command.Parameters[column_RCtr].Value = item.RCtr;
                            command.Parameters[column_MobileVisitUrl].Value = item.MobileVisitUrl;
                            command.Parameters[column_MobileShowUrl].Value = item.MobileShowUrl;
                            command.Parameters[column_Preference].Value = (int)item.Preference;
                            command.Parameters["auditFailedReason"].Value = item.AuditFailedReason;

                            command.ExecuteNonQuery();
                            // CurrentNumber is incremented only inside this condition. Without a
                            // callback it stays 0 during the loop and is set to Totality only
                            // after the commit.
                            if (InsertAsyncCallbackEvent != null)
                            {
                                // The pre-increment counts the row just executed. The 5000th row
                                // gives 5000 % 5000 == 0 and fires a report, the 5001st does not.
                                if ((++ICAEResult.CurrentNumber) % 5000 == 0)
                                {
                                    InsertAsyncCallbackEvent(new MyAsyncResult(ICAEResult));
                                }
                            }
                        }
                    }
                    MyLog.DalSqlite.Print.Debug("Commit Insert ShadowIdea");
                    // Commit runs only after every row has succeeded. The END report comes after
                    // it, so a callback that sees END knows the rows are stored.
                    tran.Commit();
                    MyLog.DalSqlite.Print.Debug("End Insert ShadowIdea");
                    ICAEResult.State = MyAsyncCallbackModel.StateType.END;
                    // CurrentNumber is set to Totality so the final report shows the full count.
                    // This holds when the last block was smaller than 5000 rows and when no
                    // increments happened because there was no callback.
                    ICAEResult.CurrentNumber = ICAEResult.Totality;
                    if (InsertAsyncCallbackEvent != null)
                    {
                        InsertAsyncCallbackEvent(new MyAsyncResult(ICAEResult));
                    }
                }
                catch (Exception ex)
                {
                    MyLog.DalSqlite.Print.Debug("Rollback Insert ShadowIdea", ex);
                    tran.Rollback();
                    // CurrentNumber keeps the count reached before the failure, which tells the
                    // callback how far the batch got. Those rows were rolled back and are not
                    // stored.
                    ICAEResult.State = MyAsyncCallbackModel.StateType.ERROR;
                    if (InsertAsyncCallbackEvent != null)
                    {
                        InsertAsyncCallbackEvent(new MyAsyncResult(ICAEResult));
                    }
                    // Every failure is logged, rolled back and reported through the callback with
                    // State ERROR. A full database or disk is always rethrown, and any other error
                    // is rethrown when no callback is given.
                    if (InsertAsyncCallbackEvent == null || ex.Message.Contains("database or disk is full"))
                    {
                        throw ex;
                    }
                }
                finally
                {
                    // Assigning null to the parameter only clears this method's copy of the
                    // reference. The caller's list and its items are unchanged.
                    list = null;
                }
            }
            }
        }
        /// <summary>
        /// 获取所有影子创意的IdeaID,兼容旧版本
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public List<long> GetList(DBKey key)
        {
            // Delegates to the overload that takes SQL text, using a fixed query. IdeaIDs come
            // back in ascending order, one per IdeaShadow row, duplicates included.
            return GetList(key, "SELECT IdeaID FROM IdeaShadow ORDER BY IdeaID ");
        }

        /// <summary>
        /// 返回影子创意集合中的IdeaID
        /// </summary>
        /// <param name="key"></param>
        /// <param name="sql"></param>
        /// <returns></returns>
        public List<long> GetList(DBKey key, string sql)
        {

            // Runs sql as given, with no parameters, and reads only a column named IdeaID from
            // each row. Any query passed here must return a column with that name.
            MyLog.DalSqlite.Print.Debug("Begin GetList");
            List<long> list = new List<long>();
            // The using block disposes the reader even when a conversion inside the loop throws.
            using (SQLiteDataReader reader = ManagerSqlite.GetSQLiteDataReader(key, sql, null))
            {
                while (reader.Read())
                {
                    // MyConvert.ToLong turns each IdeaID value into a long. The result keeps the
                    // row order of the query.
                    list.Add(MyConvert.ToLong(reader["IdeaID"]));
                }
            }
            MyLog.DalSqlite.Print.Debug("End GetList");
            return list;
        }
        /// <summary>
        /// 通过条件查询影子创意集合
        /// </summary>
        /// <param name="key"></param>
        /// <param name="wheres"></param>
        /// <param name="sorts"></param>
        /// <param name="group"></param>
        /// <param name="limit"></param>
        /// <param name="columns"></param>
        /// <returns></returns>
        public List<MShadowIdea> GetList(DBKey key, List<SqlWhere> wheres, List<SqlSort> sorts, SqlGroup group, SqlLimit limit, params EShadowIdea[] columns)
        {
            MyLog.DalSqlite.Print.Debug("Begin GetList");
            // Builds SELECT, FROM, WHERE, GROUP, ORDER and LIMIT text. Only the where part adds
            // entries to ps, because the group, sort and limit helpers return plain strings.
            StringBuilder sql = new StringBuilder();
            List<SQLiteParameter> ps = new List<SQLiteParameter>();
            //sql语句
            sql.Append("SELECT ");
            // With no columns requested the query selects *, and every read flag below starts
            // true.
            if (columns == null || columns.Length == 0)
            {
                sql.Append("*");
            }
            else
            {
                // Each requested column is appended with a trailing comma, and the last comma is
                // then removed. Columns Title and IdeaID give "SELECT Title,IdeaID FROM
                // [IdeaShadow] ". A column listed twice appears twice in the SELECT.
                foreach (var c in columns)
                {
                    sql.Append(c.ToString() + ",");
                }
                if (sql.ToString().EndsWith(","))
                {
                    sql.Remove(sql.Length - 1, 1);
                }
            }
            sql.Append(" FROM [IdeaShadow] ");
            // The clauses are appended in the order where, group, sort, limit. The pieces come
            // from DbTools, so the SQL order depends on the strings it returns.
            DbTools.GetWhere(wheres, ref sql, ref ps);
            sql.Append(DbTools.GroupToString(group));
            sql.Append(DbTools.SortToString(sorts));
            sql.Append(DbTools.LimitToString(limit));

            //获取哪些列
            bool IsQueryIdeauuid = columns == null || columns.Length == 0;
            bool IsQueryGroupuuid = columns == null || columns.Length == 0;
            bool IsQueryPlanuuid = columns == null || columns.Length == 0;
            bool IsQueryCpcPlanId = columns == null || columns.Length == 0;
            bool IsQueryGroupID = columns == null || columns.Length == 0;
            bool IsQueryIdeaID = columns == null || columns.Length == 0;
            bool IsQueryIsNew = columns == null || columns.Length == 0;
            bool IsQueryTag = columns == null || columns.Length == 0;
            bool IsQueryLocalState = columns == null || columns.Length == 0;
            bool IsQueryPause = columns == null || columns.Length == 0;
            bool IsQueryStatus = columns == null || columns.Length == 0;
            bool IsQueryTitle = columns == null || columns.Length == 0;
            bool IsQueryDescription1 = columns == null || columns.Length == 0;
            bool IsQueryDescription2 = columns == null || columns.Length == 0;
            bool IsQueryVisitUrl = columns == null || columns.Length == 0;
            bool IsQueryShowUrl = columns == null || columns.Length == 0;
            bool IsQueryMobileVisitUrl = columns == null || columns.Length == 0;
            bool IsQueryMobileShowUrl = columns == null || columns.Length == 0;
            bool IsQueryCreateTime = columns == null || columns.Length == 0;
            bool IsQueryUpdateTime = columns == null || columns.Length == 0;
            bool IsQueryRCost = columns == null || columns.Length == 0;
            bool IsQueryRCpc = columns == null || columns.Length == 0;
            bool IsQueryRClick = columns == null || columns.Length == 0;
            bool IsQueryRImpression = columns == null || columns.Length == 0;
            bool IsQueryRCtr = columns == null || columns.Length == 0;
            bool IsQueryPreference = columns == null || columns.Length == 0;
            // Any EShadowIdea member without a case here falls to default: it is selected in the
            // SQL but never copied into the model.
            if (columns != null && columns.Length != 0)
            {
                foreach (var c in columns)
                {
                    switch (c)
                    {
                        case EShadowIdea.Ideauuid:
                            IsQueryIdeauuid = true;
                            break;
                        case EShadowIdea.Groupuuid:
                            IsQueryGroupuuid = true;
                            break;
                        case EShadowIdea.Planuuid:
                            IsQueryPlanuuid = true;
                            break;
                        case EShadowIdea.CpcPlanId:
                            IsQueryCpcPlanId = true;
                            break;
                        case EShadowIdea.GroupID:
                            IsQueryGroupID = true;
                            break;
                        case EShadowIdea.IdeaID:
                            IsQueryIdeaID = true;
                            break;
                        case EShadowIdea.IsNew:
                            IsQueryIsNew = true;
                            break;
                        case EShadowIdea.Tag:
                            IsQueryTag = true;
                            break;
                        case EShadowIdea.LocalState:
                            IsQueryLocalState = true;
                            break;
                        case EShadowIdea.Pause:
                            IsQueryPause = true;
                            break;
                        case EShadowIdea.Status:
                            IsQueryStatus = true;
                            break;
                        case EShadowIdea.Title:
                            IsQueryTitle = true;
                            break;
                        case EShadowIdea.Description1:
                            IsQueryDescription1 = true;
                            break;
                        case EShadowIdea.Description2:
                            IsQueryDescription2 = true;
                            break;
                        case EShadowIdea.VisitUrl:
                            IsQueryVisitUrl = true;
                            break;
                        case EShadowIdea.ShowUrl:
                            IsQueryShowUrl = true;
                            break;
                        case EShadowIdea.CreateTime:
                            IsQueryCreateTime = true;
                            break;
                        case EShadowIdea.UpdateTime:
                            IsQueryUpdateTime = true;
                            break;
                        case EShadowIdea.RCost:
                            IsQueryRCost = true;
                            break;
                        case EShadowIdea.RCpc:
                            IsQueryRCpc = true;
                            break;
                        case EShadowIdea.RClick:
                            IsQueryRClick = true;
                            break;
                        case EShadowIdea.RImpression:
                            IsQueryRImpression = true;
                            break;
                        case EShadowIdea.RCtr:
                            IsQueryRCtr = true;
                            break;
                        case EShadowIdea.MobileVisitUrl:
                            IsQueryMobileVisitUrl = true;
                            break;
                        case EShadowIdea.MobileShowUrl:
                            IsQueryMobileShowUrl = true;
                            break;
                        case EShadowIdea.Preference:
                            IsQueryPreference = true;
                            break;
                        default:
                            break;
                    }
                }
            }

            //读取返回值
            List<MShadowIdea> result = new List<MShadowIdea>();
            // The parameters that DbTools.GetWhere collected in ps are passed along with the final
            // SQL text.
            using (SQLiteDataReader reader = ManagerSqlite.GetSQLiteDataReader(key, sql.ToString(), ps.ToArray()))
            {
                // A null reader is treated as having no rows, so the method then returns an empty
                // list.
                while (reader != null && reader.Read())
                {
                    // Fields whose flag is false keep the defaults of MShadowIdea, so a partial
                    // select yields partly filled models.
                    MShadowIdea set = new MShadowIdea();

                    //获取数据
                    if (IsQueryIdeauuid)
                    {
                        // Ideauuid is read with ToString directly rather than through MyConvert,
                        // so a DBNull value reads as an empty string.
                        set.Ideauuid = reader["Ideauuid"].ToString();
                    }
                    if (IsQueryGroupuuid)
                    {
                        set.Groupuuid = MyConvert.ToString(reader["Groupuuid"]);
                    }
                    if (IsQueryPlanuuid)
                    {
                        set.Planuuid = MyConvert.ToString(reader["Planuuid"]);
                    }
                    if (IsQueryCpcPlanId)
                    {
                        set.CpcPlanId = MyConvert.ToLong(reader["CpcPlanId"]);
                    }
                    if (IsQueryGroupID)
                    {
                        set.GroupID = MyConvert.ToLong(reader["GroupID"]);
                    }
                    if (IsQueryIdeaID)
                    {
                        set.IdeaID = MyConvert.ToLong(reader["IdeaID"]);
                    }
                    if (IsQueryIsNew)
                    {
                        set.IsNew = MyConvert.ToShort(reader["IsNew"]);
                    }
                    if (IsQueryTag)
                    {
                        // The value is read as short and cast to OnlineType. A C# enum cast
                        // accepts any number, so a stored value outside the enum does not throw
                        // here.
                        set.Tag = (OnlineType)MyConvert.ToShort(reader["Tag"]);
                    }
                    if (IsQueryLocalState)
                    {
                        set.LocalState = (ErrorCode)MyConvert.ToShort(reader["LocalState"]);
                    }
                    if (IsQueryPause)
                    {
                        // MyConvert.ToBool reads Pause, which Insert and Update write from the
                        // model's Pause value.
                        set.Pause = MyConvert.ToBool(reader["Pause"]);
                    }
                    if (IsQueryStatus)
                    {
                        set.Status = (StatusAll)MyConvert.ToShort(reader["Status"]);
                    }
                    if (IsQueryTitle)
                    {
                        set.Title = MyConvert.ToString(reader["Title"]);
                    }
                    if (IsQueryDescription1)
                    {
                        set.Description1 = MyConvert.ToString(reader["Description1"]);
                    }
                    if (IsQueryDescription2)
                    {
                        set.Description2 = MyConvert.ToString(reader["Description2"]);
                    }
                    if (IsQueryVisitUrl)
                    {
                        set.VisitUrl = MyConvert.ToString(reader["VisitUrl"]);
                    }
                    if (IsQueryShowUrl)
                    {
                        set.ShowUrl = MyConvert.ToString(reader["ShowUrl"]);
                    }
                    if (IsQueryMobileVisitUrl)
                    {
                        set.MobileVisitUrl = MyConvert.ToString(reader["MobileVisitUrl"]);
                    }
                    if (IsQueryMobileShowUrl)
                    {
                        set.MobileShowUrl = MyConvert.ToString(reader["MobileShowUrl"]);
                    }
                    if (IsQueryPreference)
                    {
                        set.Preference = (IdeaPreferenceType)MyConvert.ToShort(reader["Preference"]);
                    }
                    if (IsQueryCreateTime)
                    {
                        set.CreateTime = MyConvert.ToDateTime(reader["CreateTime"]);
                    }
                    if (IsQueryUpdateTime)
                    {
                        set.UpdateTime = MyConvert.ToDateTime(reader["UpdateTime"]);
                    }
                    if (IsQueryRCost)
                    {
                        set.RCost = MyConvert.ToDouble(reader["RCost"]);
                    }
                    if (IsQueryRCpc)
                    {
                        set.RCpc = MyConvert.ToDouble(reader["RCpc"]);
                    }
                    if (IsQueryRClick)
                    {
                        set.RClick = MyConvert.ToLong(reader["RClick"]);
                    }
                    if (IsQueryRImpression)
                    {
                        set.RImpression = MyConvert.ToLong(reader["RImpression"]);
                    }
                    if (IsQueryRCtr)
                    {
                        // RCtr alone is read through DbTools.ReadDouble by column ordinal. This
                        // line is reached only when RCtr is in the SELECT, because of its flag.
                        set.RCtr = DbTools.ReadDouble(reader, reader.GetOrdinal("RCtr"));
                    }
                    // auditFailedReason, which Insert writes, is not read back into the model
                    // here. GetShadow is the reader that fills AuditFailedReason.
                    result.Add(set);
                }
            }
            MyLog.DalSqlite.Print.Debug("End GetList");
            return result;
        }
        /// <summary>
        /// 通过条件删除影子创意
        /// </summary>
        /// <param name="key"></param>
        /// <param name="wheres"></param>
        /// <param name="DeleteAsyncCallbackEvnet"></param>
        public void Delete(DBKey key, List<SqlWhere> wheres, AsyncCallback DeleteAsyncCallbackEvnet)
        {
            // Deletes the IdeaShadow rows that match wheres, inside a transaction on the locked
            // connection. Only the BEGIN, END and ERROR states are reported; there is no progress
            // count.
            MyLog.DalSqlite.Print.Debug("Begin Delete Shadow Idea");
            DeleteAsyncCallbackEvnetResult DACAEResult = new DeleteAsyncCallbackEvnetResult();
            DACAEResult.State = MyAsyncCallbackModel.StateType.BEGIN;
            SQLiteConnection conn = ManagerConnection.GetSQLiteConnection(key);
            lock (conn)
            {
            // The transaction is not in a using block. It ends only through the Commit or the
            // Rollback below.
            DbTransaction tran = conn.BeginTransaction();
            StringBuilder sql = new StringBuilder();
            List<SQLiteParameter> ps = new List<SQLiteParameter>();
            try
            {
                // The WHERE text and its parameters come entirely from DbTools.GetWhere. The
                // statement runs through ManagerSqlite.ExecuteNonQuery with the same key, not
                // through a command built on conn.
                sql.Append("DELETE FROM [IdeaShadow] ");
                DbTools.GetWhere(wheres, ref sql, ref ps);
                ManagerSqlite.ExecuteNonQuery(key, sql.ToString(), ps.ToArray());
                MyLog.DalSqlite.Print.Debug("Commit Delete Shadow Idea");
                // Commit comes before the END report, so the callback sees END only after the
                // deletion is stored.
                tran.Commit();
                MyLog.DalSqlite.Print.Debug("End Delete Shadow Idea");
                DACAEResult.State = MyAsyncCallbackModel.StateType.END;
                DACAEResult.CurrentNumber = DACAEResult.Totality;
                if (DeleteAsyncCallbackEvnet != null)
                {
                    DeleteAsyncCallbackEvnet(new MyAsyncResult(DACAEResult));
                }
            }
            catch (Exception ex)
            {
                // The log line includes the generated SQL text together with the exception.
                MyLog.DalSqlite.Print.Debug("Rollback Delete Shadow Idea " + sql.ToString(), ex);
                tran.Rollback();
                DACAEResult.State = MyAsyncCallbackModel.StateType.ERROR;
                // With a callback, the failure is reported as ERROR and the exception goes no
                // further. Without one, the bare throw rethrows the original exception with its
                // stack trace.
                if (DeleteAsyncCallbackEvnet != null)
                {
                    DeleteAsyncCallbackEvnet(new MyAsyncResult(DACAEResult));
                }
                else
                {
                    throw;
                }
            }
            finally
            {
                // Nulling sql, ps and wheres only clears local references. The caller's wheres
                // list is not changed.
                sql = null;
                ps = null;
                wheres = null;
            }
            }
        }

        /// <summary>
        /// 获取影子创意
        /// </summary>
        /// <param name="key">数据库连接实体</param>
        /// <param name="list">影子创意</param>
        /// <returns></returns>
        public List<MShadowIdea> GetShadow(DBKey key, List<string> list)
        {
            // Returns display rows for the shadow ideas whose Ideauuid is in list. Idea supplies
            // Color, plan supplies the plan name and id, and group supplies the group name and id.
            List<MShadowIdea> result = new List<MShadowIdea>();
            // The {0} placeholder is later replaced by a comma list of @ideauuid parameters. The
            // DELETED tag value is concatenated as an int literal. Rows are excluded when the
            // shadow row or its Idea row is tagged DELETED. Because b.Tag is tested in WHERE, a
            // shadow row with no matching Idea row is excluded too, since comparing NULL gives no
            // true result.
            string strSql = @"select p.CpcPlanName,p.cpcplanid,g.groupname,g.GroupID,a.IdeaID,a.Title,a.Description1,a.Description2,a.VisitUrl,a.ShowUrl
              ,a.MobileVisitUrl,a.MobileShowUrl,a.Pause,a.Preference,a.status,a.auditFailedReason,b.Color
                                    from ideashadow as a
                                    left join idea b on a.IdeaID=b.ideaid
                                    left join plan as p on a.Planuuid= p.planuuid
                                    left join [group] as g on a.Groupuuid= g.Groupuuid
                                    where a.tag<>" + (int)OnlineType.DELETED +
                                    " and b.Tag<>" + (int)OnlineType.DELETED + " and a.Ideauuid in({0})";
            SQLiteConnection conn = RENNOTIA.DalSqlite.Common.ManagerConnection.GetSQLiteConnection(key);
            SQLiteCommand com = new SQLiteCommand(conn);
            try
            {
            List<string> uuidParams = new List<string>();
            // Each uuid gets one numbered parameter, so two uuids make the clause "a.Ideauuid
            // in(@ideauuid0,@ideauuid1)". Every value passes through UnquoteUuid first, so callers
            // may pass uuids bare or wrapped in single quotes.
            for (int i = 0; i < list.Count; i++)
            {
                string name = "@ideauuid" + i;
                uuidParams.Add(name);
                com.Parameters.AddWithValue(name, UnquoteUuid(list[i]));
            }
            strSql = string.Format(strSql, string.Join(",", uuidParams));
            com.CommandText = strSql;
            // The reader is disposed when this using block closes, before com is disposed in the
            // outer finally.
            using (SQLiteDataReader reader = com.ExecuteReader())
            {
                // NULL plan, group or Color values from the left joins read as 0. Any other
                // conversion error is logged and rethrown to the caller.
                try
                {
                    while (reader.Read())
                    {
                        MShadowIdea item = new MShadowIdea();
                        // IdeaID uses Convert.ToInt64, which throws on DBNull, while the plan and
                        // group ids go through MyConvert.
                        item.IdeaID = Convert.ToInt64(reader["IdeaID"]);
                        // Plan and group names come from left joins and use ToString, so a missing
                        // plan or group gives an empty name.
                        item.planName = reader["CpcPlanName"].ToString();
                        item.CpcPlanId = MyConvert.ToLong(reader["cpcplanid"]);
                        item.GroupName = reader["groupname"].ToString();
                        item.GroupID = MyConvert.ToLong(reader["GroupID"]);
                        item.Title = reader["Title"].ToString();
                        item.Description1 = reader["Description1"].ToString();
                        item.Description2 = reader["Description2"].ToString();
                        item.VisitUrl = reader["VisitUrl"].ToString();
                        item.ShowUrl = reader["ShowUrl"].ToString();
                        item.MobileVisitUrl = reader["MobileVisitUrl"].ToString();
                        item.MobileShowUrl = reader["MobileShowUrl"].ToString();
                        // Pause, Preference and status use Convert and come from the shadow row
                        // itself. They are expected to hold non-null values.
                        item.Pause = Convert.ToBoolean(reader["Pause"]);
                        item.Preference = (IdeaPreferenceType)Convert.ToInt16(reader["Preference"]);
                        item.Status = (StatusAll)Convert.ToInt32(reader["status"]);
                        item.AuditFailedReason = reader["auditFailedReason"].ToString();
                        item.Color = MyConvert.ToInt(reader["Color"]);
                        result.Add(item);
                    }
                }
                catch (Exception ex)
                {
                    MyLog.DalSqlite.Print.Error("获取影子创意时,失败" + ex);
                    throw;
                }
            }
            }
            finally
            {
                com.Dispose();
            }
            return result;
        }

        /// <summary>
        /// Strips one pair of surrounding single quotes and turns each doubled quote inside into a
        /// single one, undoing SQL string-literal quoting. The text 'ab''c', quotes included,
        /// becomes ab'c. A null value, a string shorter than 2, or one that does not both start and
        /// end with a quote is returned unchanged, so a lone ' stays '.
        /// </summary>
        private static string UnquoteUuid(string value)
        {
            if (value != null && value.Length >= 2 && value.StartsWith("'") && value.EndsWith("'"))
            {
                return value.Substring(1, value.Length - 2).Replace("''", "'");
            }
            return value;
        }
        /// <summary>
        /// Updates existing IdeaShadow rows keyed by Ideauuid. For each model it writes only the
        /// columns whose IsEnabled_ flag is set. A null or empty list returns at once. Each model
        /// gets its own statement and parameter list, and all of them run inside one transaction on
        /// the locked connection. Progress is reported as in Insert: every 5000 models, then END.
        /// </summary>
        public void Update(DBKey key, List<MShadowIdea> list, AsyncCallback UpdateAsyncCallbackEvnet)
        {
            if (list == null || list.Count < 1)
            {
                return;
            }
            MyLog.DalSqlite.Print.Debug("Begin Update IdeaShadow");
            UpdateAsyncCallbackEvnetResult UACAEResult = new UpdateAsyncCallbackEvnetResult();
            UACAEResult.State = MyAsyncCallbackModel.StateType.BEGIN;
            UACAEResult.Totality = list.Count;
            UACAEResult.Tag = EnumUpdateQualityProgressType.THREE_UPDATE;
            SQLiteConnection conn = ManagerConnection.GetSQLiteConnection(key);
            lock (conn)
            {
            using (DbTransaction tran = conn.BeginTransaction())
            {
                try
                {
                    // Collects each distinct Groupuuid in first-seen order. Contains scans the
                    // list once for every item.
                    List<string> groupuuidlist = new List<string>();
                    string column_Ideauuid = EShadowIdea.Ideauuid.ToString();
                    string column_Groupuuid = EShadowIdea.Groupuuid.ToString();
                    string column_Planuuid = EShadowIdea.Planuuid.ToString();
                    string column_CpcPlanId = EShadowIdea.CpcPlanId.ToString();
                    string column_GroupID = EShadowIdea.GroupID.ToString();
                    string column_IdeaID = EShadowIdea.IdeaID.ToString();
                    string column_IsNew = EShadowIdea.IsNew.ToString();
                    string column_Tag = EShadowIdea.Tag.ToString();
                    string column_LocalState = EShadowIdea.LocalState.ToString();
                    string column_Pause = EShadowIdea.Pause.ToString();
                    string column_Status = EShadowIdea.Status.ToString();
                    string column_Title = EShadowIdea.Title.ToString();
                    string column_Description1 = EShadowIdea.Description1.ToString();
                    string column_Description2 = EShadowIdea.Description2.ToString();
                    string column_VisitUrl = EShadowIdea.VisitUrl.ToString();
                    string column_ShowUrl = EShadowIdea.ShowUrl.ToString();
                    string column_CreateTime = EShadowIdea.CreateTime.ToString();
                    string column_UpdateTime = EShadowIdea.UpdateTime.ToString();
                    string column_MobileVisitUrl = EShadowIdea.MobileVisitUrl.ToString();
                    string column_MobileShowUrl = EShadowIdea.MobileShowUrl.ToString();
                    string column_Preference = EShadowIdea.Preference.ToString();
                    // A failure on any model leaves the loop, and the catch rolls back every
                    // update made earlier in this batch.
                    foreach (var item in list)
                    {
                        StringBuilder sql = new StringBuilder(2048);
                        List<SQLiteParameter> ps = new List<SQLiteParameter>();
                        sql.Append("UPDATE [IdeaShadow] SET ");
                        // The Ideauuid parameter is always added first because the WHERE clause
                        // needs it, even when no SET pair follows.
                        ps.Add(new SQLiteParameter()
                        {
                            ParameterName = column_Ideauuid,
                            Value = item.Ideauuid
                        });
                        // Each enabled field appends "Column=@Column," and a matching parameter. A
                        // model with only Title and Pause enabled gives "UPDATE [IdeaShadow] SET
                        // Title=@Title,Pause=@Pause WHERE Ideauuid=@Ideauuid".
                        if (item.IsEnabled_Groupuuid)
                        {
                            sql.Append(column_Groupuuid + "=@" + column_Groupuuid + ",");
                            ps.Add(new SQLiteParameter()
                            {
                                ParameterName = column_Groupuuid,
                                Value = item.Groupuuid
                            });
                        }
                        if (item.IsEnabled_Planuuid)
                        {
                            sql.Append(column_Planuuid + "=@" + column_Planuuid + ",");
                            ps.Add(new SQLiteParameter()
                            {
                                ParameterName = column_Planuuid,
                                Value = item.Planuuid
                            });
                        }
                        if (item.IsEnabled_CpcPlanId)
                        {
                            sql.Append(column_CpcPlanId + "=@" + column_CpcPlanId + ",");
                            ps.Add(new SQLiteParameter()
                            {
                                ParameterName = column_CpcPlanId,
                                Value = item.CpcPlanId
                            });
                        }
                        if (item.IsEnabled_GroupID)
                        {
                            sql.Append(column_GroupID + "=@" + column_GroupID + ",");
                            ps.Add(new SQLiteParameter()
                            {
                                ParameterName = column_GroupID,
                                Value = item.GroupID
                            });
                        }
                        if (item.IsEnabled_IdeaID)
                        {
                            sql.Append(column_IdeaID + "=@" + column_IdeaID + ",");
                            ps.Add(new SQLiteParameter()
                            {
                                ParameterName = column_IdeaID,
                                Value = item.IdeaID
                            });
                        }

                        // IsNew is written from item.IsNew here, whereas Insert derives it from
                        // Tag.
                        if (item.IsEnabled_IsNew)
                        {
                            sql.Append(column_IsNew + "=@" + column_IsNew + ",");
                            ps.Add(new SQLiteParameter()
                            {
                                ParameterName = column_IsNew,
                                Value = item.IsNew
                            });
                        }

                        // Tag, LocalState, Status and Preference are written as ints, the same
                        // form Insert uses.
                        if (item.IsEnabled_Tag)
                        {
                            sql.Append(column_Tag + "=@" + column_Tag + ",");
                            ps.Add(new SQLiteParameter()
                            {
                                ParameterName = column_Tag,
                                Value = (int)item.Tag
                            });
                        }
                        if (item.IsEnabled_LocalState)
                        {
                            sql.Append(column_LocalState + "=@" + column_LocalState + ",");
                            ps.Add(new SQLiteParameter()
                            {
                                ParameterName = column_LocalState,
                                Value = (int)item.LocalState
                            });
                        }
                        if (item.IsEnabled_Pause)
                        {
                            sql.Append(column_Pause + "=@" + column_Pause + ",");
                            ps.Add(new SQLiteParameter()
                            {
                                ParameterName = column_Pause,
                                Value = item.Pause
                            });
                        }
                        if (item.IsEnabled_Status)
                        {
                            sql.Append(column_Status + "=@" + column_Status + ",");
                            ps.Add(new SQLiteParameter()
                            {
                                ParameterName = column_Status,
                                Value = (int)item.Status
                            });
                        }
                        if (item.IsEnabled_Title)
                        {
                            sql.Append(column_Title + "=@" + column_Title + ",");
                            ps.Add(new SQLiteParameter()
                            {
                                ParameterName = column_Title,
                                Value = item.Title
                            });
                        }
                        if (item.IsEnabled_Description1)
                        {
                            sql.Append(column_Description1 + "=@" + column_Description1 + ",");
                            ps.Add(new SQLiteParameter()
                            {
                                ParameterName = column_Description1,
                                Value = item.Description1
                            });
                        }
                        if (item.IsEnabled_Description2)
                        {
                            sql.Append(column_Description2 + "=@" + column_Description2 + ",");
                            ps.Add(new SQLiteParameter()
                            {
                                ParameterName = column_Description2,
                                Value = item.Description2
                            });
                        }
                        if (item.IsEnabled_VisitUrl)
                        {
                            sql.Append(column_VisitUrl + "=@" + column_VisitUrl + ",");
                            ps.Add(new SQLiteParameter()
                            {
                                ParameterName = column_VisitUrl,
                                Value = item.VisitUrl
                            });
                        }
                        if (item.IsEnabled_ShowUrl)
                        {
                            sql.Append(column_ShowUrl + "=@" + column_ShowUrl + ",");
                            ps.Add(new SQLiteParameter()
                            {
                                ParameterName = column_ShowUrl,
                                Value = item.ShowUrl
                            });
                        }
                        if (item.IsEnabled_MobileVisitUrl)
                        {
                            sql.Append(column_MobileVisitUrl + "=@" + column_MobileVisitUrl + ",");
                            ps.Add(new SQLiteParameter()
                            {
                                ParameterName = column_MobileVisitUrl,
                                Value = item.MobileVisitUrl
                            });
                        }
                        if (item.IsEnabled_MobileShowUrl)
                        {
                            sql.Append(column_MobileShowUrl + "=@" + column_MobileShowUrl + ",");
                            ps.Add(new SQLiteParameter()
                            {
                                ParameterName = column_MobileShowUrl,
                                Value = item.MobileShowUrl
                            });
                        }
                        if (item.IsEnabled_CreateTime)
                        {
                            sql.Append(column_CreateTime + "=@" + column_CreateTime + ",");
                            ps.Add(new SQLiteParameter()
                            {
                                ParameterName = column_CreateTime,
                                Value = item.CreateTime
                            });
                        }
                        if (item.IsEnabled_UpdateTime)
                        {
                            sql.Append(column_UpdateTime + "=@" + column_UpdateTime + ",");
                            ps.Add(new SQLiteParameter()
                            {
                                ParameterName = column_UpdateTime,
                                Value = item.UpdateTime
                            });
                        }
                        // There is no branch for RCost, RCpc, RClick, RImpression, RCtr or
                        // auditFailedReason, so Update never changes those columns.
                        if (item.IsEnabled_Preference)
                        {
                            sql.Append(column_Preference + "=@" + column_Preference + ",");
                            ps.Add(new SQLiteParameter()
                            {
                                ParameterName = column_Preference,
                                Value = (int)item.Preference
                            });
                        }
                        // Drops the trailing comma from the last SET pair. A row with no field
                        // enabled has nothing to write and runs no statement.
                        bool hasSet = sql.ToString().EndsWith(",");
                        if (hasSet)
                        {
                            sql.Remove(sql.Length - 1, 1);
                        }
                        // The WHERE clause is appended even when hasSet is false, but then the
                        // statement is not run.
                        sql.Append(" WHERE " + EShadowIdea.Ideauuid.ToString() + "=@" + EShadowIdea.Ideauuid.ToString());
                        if (hasSet)
                            ManagerSqlite.ExecuteNonQuery(key, sql.ToString(), ps.ToArray());
                        // CurrentNumber counts every model, including those skipped because no
                        // field was enabled.
                        if (UpdateAsyncCallbackEvnet != null)
                        {
                            if ((++UACAEResult.CurrentNumber) % 5000 == 0)
                            {
                                UpdateAsyncCallbackEvnet(new MyAsyncResult(UACAEResult));
                            }
                        }
                        if (!groupuuidlist.Contains(item.Groupuuid))
                        {
                            groupuuidlist.Add(item.Groupuuid);
                        }
                    }
                    MyLog.DalSqlite.Print.Debug("Commit Update IdeaShadow");
                    // Commit comes after the loop has finished for every model, and the END report
                    // follows it.
                    tran.Commit();
                    MyLog.DalSqlite.Print.Debug("End Update IdeaShadow");
                    UACAEResult.State = MyAsyncCallbackModel.StateType.END;
                    UACAEResult.CurrentNumber = UACAEResult.Totality;
                    if (UpdateAsyncCallbackEvnet != null)
                    {
                        UpdateAsyncCallbackEvnet(new MyAsyncResult(UACAEResult));
                    }
                }
                catch (Exception ex)
                {
                    MyLog.DalSqlite.Print.Debug("Rollback Update IdeaShadow", ex);
                    tran.Rollback();
                    UACAEResult.State = MyAsyncCallbackModel.StateType.ERROR;
                    if (UpdateAsyncCallbackEvnet != null)
                    {
                        UpdateAsyncCallbackEvnet(new MyAsyncResult(UACAEResult));
                    }
                }
                finally
                {
                    list = null;
                }
            }
            }
        }

        /// <summary>
        /// Counts IdeaShadow rows for each status in statusList, and adds under the key "NULL" how
        /// far the Idea table's row count exceeds the sum of those counts. Keys are the status
        /// values as ToString gives them, and values are the counts as strings. A requested status
        /// with no rows gets no key.
        /// </summary>
        public Dictionary<string, string> GetStatusCount(DBKey dbkey, List<string> statusList)
        {
            Dictionary<string, string> dic = new Dictionary<string, string>();
            SQLiteConnection conn = RENNOTIA.DalSqlite.Common.ManagerConnection.GetSQLiteConnection(dbkey);
            SQLiteCommand comAmount = new SQLiteCommand(conn);
            List<string> statusParams = new List<string>();
            // Each status becomes a numbered parameter, so three statuses give "status in
            // (@status0,@status1,@status2)".
            for (int i = 0; i < statusList.Count; i++)
            {
                statusParams.Add("@status" + i);
                comAmount.Parameters.AddWithValue("@status" + i, statusList[i]);
            }
            comAmount.CommandText = "select status, count(1) as sc from IdeaShadow where status in (" + string.Join(",", statusParams) + ") group by status";
            int ideaCountTotal = 0;
            try
            {
            using (SQLiteDataReader reader = comAmount.ExecuteReader())
            {
                while (reader.Read())
                {
                    string status = reader["status"].ToString();
                    string sc = reader["sc"].ToString();
                    // Indexer assignment, unlike Add, overwrites a repeated key instead of
                    // throwing.
                    dic[status] = sc;

                    // int.Parse reads the count text back. The running total covers only the
                    // statuses that were listed.
                    ideaCountTotal += int.Parse(sc);
                }
            }
            }
            finally
            {
                comAmount.Dispose();
            }

            int ideaCountAmout;
            // A second command on the same connection counts all rows of the Idea table, not of
            // IdeaShadow.
            using (SQLiteCommand comAmout = new SQLiteCommand(conn))
            {
                comAmout.CommandText = "select count(1) as sc from Idea";
                ideaCountAmout = Convert.ToInt32(comAmout.ExecuteScalar());
            }

            // For 120 Idea rows and status counts of 30 and 50, NULL is "40". If the status counts
            // add up to 120 or more, NULL is "0" rather than a negative number.
            dic["NULL"] = ideaCountAmout > ideaCountTotal ? (ideaCountAmout - ideaCountTotal).ToString() : "0";


            return dic;
        }

        #endregion
    }
}
