/*
 * Stores monitor records in the [Monitor] table of the SQLite database chosen by a DBKey, and
 * reads them back. Insert, Update and Delete each get the connection for the key and open a
 * transaction. They commit on success or roll back on any exception. Each can report through an
 * optional AsyncCallback, passing a result whose State is StartNew after a commit or RollBack
 * after a failure. Insert and Update also send a progress report every 5000 rows while they run.
 * GetList builds a SELECT from optional column, where, group, sort and limit pieces and maps each
 * row to an MMonitor, filling only the requested fields.
 */
using RENNOTIA.DalInterface;
using RENNOTIA.DalSqlite.Common;
using RENNOTIA.Log;
using RENNOTIA.Model;
using RENNOTIA.Model.ColumnName;
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Text;
using RENNOTIA.Common;

namespace RENNOTIA.DalSqlite
{
    /// <summary>
    /// Every statement takes its column names from the EMonitor enum member names, so those members
    /// must match the columns of the [Monitor] table.
    /// </summary>
    public class DMonitor : IMonitor
    {
        #region Insert
        /// <summary>
        /// Monitor插入.
        /// </summary>
        /// <param name="key">数据库文件所对应的键.</param>
        /// <param name="list">值列表.</param>
        /// <param name="InsertAsyncCallbackEvent">异步回调方法.</param>
        public void Insert(DBKey key, List<MMonitor> list, AsyncCallback InsertAsyncCallbackEvent)
        {
            // A null or empty list returns at once, so no transaction is opened and the callback
            // is never invoked.
            if (list == null || list.Count < 1)
            {
                return;
            }
            #region log
            MyLog.DalSqlite.Print.Debug("Begin Insert Monitor");
            #endregion

            #region init
            // The result starts in Commit state with Totality set to the item count. The same
            // object is reused for every progress report and for the final report.
            InsertAsyncCallbackEventResult result = new InsertAsyncCallbackEventResult();
            result.State = MyAsyncCallbackModel.StateType.Commit;
            result.Totality = list.Count;
            SQLiteConnection sqlCon = ManagerConnection.GetSQLiteConnection(key);
            #endregion

            // All rows go through one transaction, so after an exception none of the list is kept.
            using (SQLiteTransaction tran = sqlCon.BeginTransaction())
            {
                try
                {
                    #region insert
                    // Builds INSERT INTO [Monitor] (Operation,Type,Frequency,Message) VALUES
                    // (@Operation,@Type,@Frequency,@Message), with each name taken from the enum.
                    StringBuilder insert = new StringBuilder();
                    string operationName = EMonitor.Operation.ToString();
                    string frequencyName = EMonitor.Frequency.ToString();
                    string typeName = EMonitor.Type.ToString();
                    string messageName = EMonitor.Message.ToString();
                    insert.Append("INSERT INTO [Monitor] (");
                    insert.Append(operationName + ",");
                    insert.Append(typeName + ",");
                    insert.Append(frequencyName + ",");
                    insert.Append(messageName);
                    insert.Append(") VALUES (");
                    insert.Append("@" + operationName + ",");
                    insert.Append("@" + typeName + ",");
                    insert.Append("@" + frequencyName + ",");
                    insert.Append("@" + messageName);
                    insert.Append(")");
                    #endregion

                    using (SQLiteCommand cmd = new SQLiteCommand())
                    {
                        cmd.Connection = sqlCon;
                        cmd.CommandText = insert.ToString();
                        // The four parameters are added once, named by the bare column name. The
                        // loop below looks them up by that same string, so the names used here and
                        // there must stay identical.
                        cmd.Parameters.Add(new SQLiteParameter(operationName));
                        cmd.Parameters.Add(new SQLiteParameter(typeName));
                        cmd.Parameters.Add(new SQLiteParameter(frequencyName));
                        cmd.Parameters.Add(new SQLiteParameter(messageName));
                        // Prepare runs once before the loop, so each row only swaps parameter
                        // values and re-executes the same statement.
                        cmd.Prepare();
                        foreach (var item in list)
                        {
                            cmd.Parameters[operationName].Value = item.Operation;
                            cmd.Parameters[typeName].Value = item.Type;
                            cmd.Parameters[frequencyName].Value = item.Frequency;
                            cmd.Parameters[messageName].Value = item.Message;
                            cmd.ExecuteNonQuery();

                            #region InsertAsyncCallbackEvent
                            if (InsertAsyncCallbackEvent != null)
                            {
                                // The counter only advances when a callback is given. For example,
                                // 12000 rows report at 5000 and 10000 in Commit state, then once
                                // more after the commit with CurrentNumber 12000.
                                result.CurrentNumber++;

                                if (result.CurrentNumber % 5000 == 0)
                                {
                                    InsertAsyncCallbackEvent(new Model.Common.MyAsyncResult(result));
                                }
                            }
                            #endregion
                        }
                    }
                    #region log
                    MyLog.DalSqlite.Print.Debug("Commit Insert Monitor");
                    #endregion
                    // Commit comes only after every row has executed. A failure on any row jumps
                    // to the catch before this point.
                    tran.Commit();
                    #region log
                    MyLog.DalSqlite.Print.Debug("End Insert Monitor");
                    #endregion

                    // After the commit the state becomes StartNew and CurrentNumber is set to
                    // Totality. The final report therefore shows the full count even when no
                    // progress was counted.
                    result.State = MyAsyncCallbackModel.StateType.StartNew;
                    result.CurrentNumber = result.Totality;

                    #region InsertAsyncCallbackEvent
                    if (InsertAsyncCallbackEvent != null)
                    {
                        InsertAsyncCallbackEvent(new Model.Common.MyAsyncResult(result));
                    }
                    #endregion
                }
                catch (Exception e)
                {
                    #region log
                    MyLog.DalSqlite.Print.Debug("Rollback Insert Monitor", e);
                    #endregion

                    // After the rollback, CurrentNumber keeps the count reached before the
                    // failure, so the callback can see how far the loop got. The exception is
                    // logged and not rethrown.
                    tran.Rollback();

                    result.State = MyAsyncCallbackModel.StateType.RollBack;

                    #region InsertAsyncCallbackEvent
                    if (InsertAsyncCallbackEvent != null)
                    {
                        InsertAsyncCallbackEvent(new Model.Common.MyAsyncResult(result));
                    }
                    #endregion
                }
                finally
                {
                    list = null;
                }
            }
        }
        #endregion


        #region Update
        /// <summary>
        /// Monitor更新.
        /// </summary>
        /// <param name="key">数据库文件所对应的键.</param>
        /// <param name="list">值列表.</param>
        /// <param name="UpdateAsyncCallbackEvnet">异步回调方法.</param>
        public void Update(DBKey key, List<MMonitor> list, AsyncCallback UpdateAsyncCallbackEvnet)
        {
            if (list == null || list.Count < 1)
            {
                return;
            }
            #region log
            MyLog.DalSqlite.Print.Debug("Begin Update Monitor");
            #endregion

            #region init
            // Uses the same progress and state scheme as Insert: Commit during the loop, StartNew
            // after the commit, RollBack after an exception.
            UpdateAsyncCallbackEvnetResult result = new UpdateAsyncCallbackEvnetResult();
            result.State = MyAsyncCallbackModel.StateType.Commit;
            result.Totality = list.Count;
            SQLiteConnection sqlCon = ManagerConnection.GetSQLiteConnection(key);
            #endregion

            using (SQLiteTransaction tran = sqlCon.BeginTransaction())
            {
                try
                {
                    #region Update
                    string operationName = EMonitor.Operation.ToString();
                    string frequencyName = EMonitor.Frequency.ToString();
                    string typeName = EMonitor.Type.ToString();
                    string messageName = EMonitor.Message.ToString();
                    foreach (var item in list)
                    {
                        // A new statement and parameter list are built for each item, because the
                        // SET clause depends on which of the item's fields are flagged as enabled.
                        StringBuilder rs = new StringBuilder();
                        List<SQLiteParameter> ps = new List<SQLiteParameter>();
                        rs.Append("UPDATE [Monitor] SET ");
                        // Operation and Type are always bound because the WHERE clause uses them
                        // to find the row. They are only assigned in SET when no other field is
                        // enabled.
                        ps.Add(new SQLiteParameter() { ParameterName = operationName, Value = item.Operation });
                        ps.Add(new SQLiteParameter() { ParameterName = typeName, Value = item.Type });
                        if (item.IsEnabled_Frequency)
                        {
                            rs.Append(frequencyName + "=@" + frequencyName + ",");
                            ps.Add(new SQLiteParameter() { ParameterName = frequencyName, Value = item.Frequency });
                        }
                        if (item.IsEnabled_Message)
                        {
                            rs.Append(messageName + "=@" + messageName + ",");
                            ps.Add(new SQLiteParameter() { ParameterName = messageName, Value = item.Message });
                        }
                        // A trailing comma means at least one field was enabled, and the comma is
                        // trimmed. Otherwise SET would be empty, so Operation is assigned its own
                        // value to keep the statement valid. For example, with only Frequency
                        // enabled the result is UPDATE [Monitor] SET Frequency=@Frequency WHERE
                        // Operation=@Operation AND Type=@Type.
                        if (rs.ToString().EndsWith(","))
                        {
                            rs.Remove(rs.Length - 1, 1);
                        }
                        else
                        {
                            rs.Append(operationName + "=@" + operationName);
                        }
                        // Every row matching both Operation and Type is updated. If no row
                        // matches, nothing changes and this code raises no error.
                        rs.Append(" WHERE " + operationName + "=@" + operationName + " AND " + typeName + "=@" + typeName);
                        // Each item runs through ManagerSqlite with the key, not through a command
                        // built here on sqlCon.
                        ManagerSqlite.ExecuteNonQuery(key, rs.ToString(), ps.ToArray());

                        #region UpdateAsyncCallbackEvnet
                        if (UpdateAsyncCallbackEvnet != null)
                        {
                            result.CurrentNumber++;

                            // Progress is reported every 5000 items, as in Insert, and only when a
                            // callback exists.
                            if (result.CurrentNumber % 5000 == 0)
                            {
                                UpdateAsyncCallbackEvnet(new Model.Common.MyAsyncResult(result));
                            }
                        }
                        #endregion
                    }
                    #endregion

                    #region log
                    MyLog.DalSqlite.Print.Debug("Commit Update Monitor");
                    #endregion
                    tran.Commit();
                    #region log
                    MyLog.DalSqlite.Print.Debug("End Update Monitor");
                    #endregion

                    result.State = MyAsyncCallbackModel.StateType.StartNew;
                    result.CurrentNumber = result.Totality;

                    #region UpdateAsyncCallbackEvnet
                    if (UpdateAsyncCallbackEvnet != null)
                    {
                        UpdateAsyncCallbackEvnet(new Model.Common.MyAsyncResult(result));
                    }
                    #endregion
                }
                catch (Exception e)
                {
                    #region log
                    MyLog.DalSqlite.Print.Debug("Rollback Update Monitor", e);
                    #endregion
                    // The exception is logged and swallowed. The caller learns of the failure only
                    // through the RollBack state passed to the callback.
                    tran.Rollback();

                    result.State = MyAsyncCallbackModel.StateType.RollBack;

                    #region UpdateAsyncCallbackEvnet
                    if (UpdateAsyncCallbackEvnet != null)
                    {
                        UpdateAsyncCallbackEvnet(new Model.Common.MyAsyncResult(result));
                    }
                    #endregion
                }
                finally
                {
                    list = null;
                }
            }
        }
        #endregion


        #region Delete
        /// <summary>
        /// Monitor删除.
        /// </summary>
        /// <param name="key">数据库文件所对应的键.</param>
        /// <param name="wheres">删除所要满足的条件.</param>
        /// <param name="DeleteAsyncCallbackEvnet">异步回调方法.</param>
        public void Delete(DBKey key, List<SqlWhere> wheres, AsyncCallback DeleteAsyncCallbackEvnet)
        {
            #region log
            MyLog.DalSqlite.Print.Debug("Begin Delete Monitor");
            #endregion

            #region init
            // Totality is never assigned here, so the CurrentNumber reported after a commit is
            // whatever Totality holds by default.
            DeleteAsyncCallbackEvnetResult result = new DeleteAsyncCallbackEvnetResult();
            result.State = MyAsyncCallbackModel.StateType.Commit;
            SQLiteConnection sqlCon = ManagerConnection.GetSQLiteConnection(key);
            #endregion

            SQLiteTransaction tran = sqlCon.BeginTransaction();
            StringBuilder sql = new StringBuilder();
            List<SQLiteParameter> parms = new List<SQLiteParameter>();
            try
            {
                #region delete
                sql.Append("DELETE FROM [Monitor] ");
                // DbTools.GetWhere appends the clause to sql and fills parms in place through the
                // ref arguments. The resulting statement runs once for all matching rows.
                DbTools.GetWhere(wheres, ref sql, ref parms);
                ManagerSqlite.ExecuteNonQuery(key, sql.ToString(), parms.ToArray());
                #endregion

                #region log
                MyLog.DalSqlite.Print.Debug("Commit Delete Idea");
                #endregion
                tran.Commit();
                #region log
                MyLog.DalSqlite.Print.Debug("End Delete Idea");
                #endregion

                // Delete sends no progress reports, only one callback after the commit or after
                // the rollback.
                result.State = MyAsyncCallbackModel.StateType.StartNew;
                result.CurrentNumber = result.Totality;

                #region DeleteAsyncCallbackEvnet
                if (DeleteAsyncCallbackEvnet != null)
                {
                    DeleteAsyncCallbackEvnet(new Model.Common.MyAsyncResult(result));
                }
                #endregion
            }
            catch (Exception e)
            {
                #region log
                // The built SQL text is logged with the exception, which shows which conditions
                // were in effect when it failed.
                MyLog.DalSqlite.Print.Debug("Rollback Delete Monitor " + sql.ToString(), e);
                #endregion
                tran.Rollback();

                result.State = MyAsyncCallbackModel.StateType.RollBack;

                #region DeleteAsyncCallbackEvnet
                if (DeleteAsyncCallbackEvnet != null)
                {
                    DeleteAsyncCallbackEvnet(new Model.Common.MyAsyncResult(result));
                }
                #endregion
            }
            finally
            {
                sql = null;
                parms = null;
                wheres = null;
            }
        }
        #endregion


        #region GetList
        /// <summary>
        /// Monitor获取符合制定条件的记录.
        /// </summary>
        /// <param name="key">数据库文件所对应的键.</param>
        /// <param name="wheres">查询所要满足的条件.</param>
        /// <param name="sorts">排序方式.</param>
        /// <param name="group">群组方式.</param>
        /// <param name="limit">记录取指定个数.</param>
        /// <param name="columns">查询的结果集中包含的字段.</param>
        /// <returns>结果集</returns>
        public List<MMonitor> GetList(DBKey key, List<SqlWhere> wheres, List<SqlSort> sorts, SqlGroup group, SqlLimit limit, params EMonitor[] columns)
        {
            #region log
            MyLog.DalSqlite.Print.Debug("Begin GetList Monitor");
            #endregion

            #region 获取数据
            StringBuilder sql = new StringBuilder();
            List<SQLiteParameter> parms = new List<SQLiteParameter>();
            #region select
            sql.Append("SELECT ");
            // A null or empty column array selects every column with *. Otherwise the enum names
            // are joined with commas and the trailing comma is removed. For example, Type and
            // Message give SELECT Type,Message FROM [Monitor].
            if (columns == null || columns.Length == 0)
            {
                sql.Append("*");
            }
            else
            {
                foreach (var column in columns)
                {
                    sql.Append(column.ToString() + ",");
                }
                if (sql.ToString().EndsWith(","))
                {
                    sql.Remove(sql.Length - 1, 1);
                }
            }
            #endregion
            #region From
            sql.Append(" FROM [Monitor] ");
            #endregion
            #region Where
            // Clauses are appended in SQL order: WHERE, then the group, sort and limit text from
            // DbTools. Changing the order of these calls would produce invalid SQL.
            DbTools.GetWhere(wheres, ref sql, ref parms);
            #endregion
            // group
            sql.Append(DbTools.GroupToString(group));
            // sort
            sql.Append(DbTools.SortToString(sorts));
            // limit 
            sql.Append(DbTools.LimitToString(limit));
            #region 获取列
            // The has_ flags mirror the selected columns, so the reader below only accesses
            // columns that are in the result set. With no column list, all four flags are true.
            bool isAll = columns == null || columns.Length == 0;
            bool has_Operation = isAll;
            bool has_Frequency = isAll;
            bool has_Type = isAll;
            bool has_Message = isAll;
            if (columns != null && columns.Length != 0)
            {
                foreach (var column in columns)
                {
                    switch (column)
                    {
                        case EMonitor.Operation:
                            {
                                has_Operation = true;
                                break;
                            }
                        case EMonitor.Frequency:
                            {
                                has_Frequency = true;
                                break;
                            }
                        case EMonitor.Type:
                            {
                                has_Type = true;
                                break;
                            }
                        case EMonitor.Message:
                            {
                                has_Message = true;
                                break;
                            }
                        default:
                            // A value outside the four handled members sets no flag and is skipped
                            // here, though its name is still in the SELECT list.
                            continue;
                    }
                }
            }
            #endregion
            // 多次查询的记录
            List<MMonitor> desResult = new List<MMonitor>();
            // The reader comes from ManagerSqlite for the key, with the bound where parameters. A
            // null reader ends the loop at once and yields an empty list.
            using (SQLiteDataReader reader = ManagerSqlite.GetSQLiteDataReader(key, sql.ToString(), parms.ToArray()))
            {
                #region read
                while (reader != null && reader.Read())
                {
                    // Fields whose column was not selected keep their MMonitor defaults. Type is
                    // read as an integer and cast to MonitorItemType.
                    MMonitor desTemp = new MMonitor();
                    if (has_Operation)
                    {
                        desTemp.Operation = reader["Operation"].ToString();
                    }
                    if (has_Type)
                    {
                        desTemp.Type = (MMonitor.MonitorItemType)MyConvert.ToInt(reader["Type"]);
                    }
                    if (has_Frequency)
                    {
                        desTemp.Frequency = MyConvert.ToInt(reader["Frequency"]);
                    }
                    if (has_Message)
                    {
                        desTemp.Message = MyConvert.ToString(reader["Message"]);
                    }
                    desResult.Add(desTemp);
                }
                #endregion
            }
            #endregion
            #region log
            MyLog.DalSqlite.Print.Debug("End GetList Monitor");
            #endregion
            // When no row matches, the method returns an empty list rather than null.
            return desResult;
        }
        #endregion
    }
}
