/*
 * Reads and writes rows of the SQLite Monitor table: batch insert, per-row partial update,
 * filtered delete, and a query that maps only the requested columns. Each call takes its
 * connection from ManagerConnection by the DBKey, and Insert, Update and Delete each run inside
 * one transaction begun on that connection. Insert, Update and Delete do not rethrow errors: they
 * roll back, log, and report the outcome through the optional AsyncCallback. Insert and Update
 * also send progress every 5000 rows. Delete and GetList build their WHERE, GROUP, ORDER and LIMIT
 * clauses through MyTools, and Update and Delete execute through ManagerSqlite with the same key.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.SQLite;
using System.Linq;
using System.Text;
using RENNOTIA.Common;
using RENNOTIA.DalInterface;
using RENNOTIA.DalSqlite.Common;
using RENNOTIA.Log;
using RENNOTIA.Model;
using RENNOTIA.Model.Common;

namespace RENNOTIA.DalSqlite
{
    /// <summary>
    /// Holds no fields, so calls share no state beyond whatever ManagerConnection returns for the
    /// key.
    /// </summary>
    public class DMonitor : IMonitor
    {
        /// <summary>
        /// A null or empty list returns before any callback, so the caller never gets a Finished
        /// result for it. Example: 12000 rows give progress callbacks at 5000 and 10000, then a
        /// Finished callback with CurrentNumber 12000.
        /// </summary>
        public void Insert(DBKey key, List<MMonitor> list, AsyncCallback InsertAsyncCallbackEvent)
        {
            if (list == null || list.Count < 1) return;

            MyLog.DalSqlite.Print.Debug("Begin Insert Monitor");

            // One result object is mutated through the whole run, and each callback wraps it in a
            // new MyAsyncResult.
            InsertAsyncCallbackEventResult result = new InsertAsyncCallbackEventResult();
            result.State = MyAsyncCallbackModel.StateType.Starting;
            result.Totality = list.Count;

            SQLiteConnection conn = ManagerConnection.GetSQLiteConnection(key);
            using (DbTransaction tran = conn.BeginTransaction())//using 関数を抜けるときにトランザクションを閉じる
            {
                try
                {
                    StringBuilder sb = new StringBuilder();

                    string Operation = ColumnName.EMonitor.Operation.ToString();
                    string Type = ColumnName.EMonitor.Type.ToString();
                    string Frequency = ColumnName.EMonitor.Frequency.ToString();
                    string Message = ColumnName.EMonitor.Message.ToString();

                    // Column names come from the enum's ToString, and each placeholder is that
                    // same name with "@", so the parameters added below must use the same names to
                    // bind.
                    sb.Append("INSERT INTO [Monitor] (");
                    sb.Append(Operation + ",");
                    sb.Append(Type + ",");
                    sb.Append(Frequency + ",");
                    sb.Append(Message);
                    sb.Append(") VALUES (");
                    sb.Append("@" + Operation + ",");
                    sb.Append("@" + Type + ",");
                    sb.Append("@" + Frequency + ",");
                    sb.Append("@" + Message);
                    sb.Append(")");

                    using (SQLiteCommand cmd = new SQLiteCommand())
                    {
                        cmd.Connection = conn;
                        cmd.CommandText = sb.ToString();
                        // The parameters are created once and the command is prepared before the
                        // loop, so each row only rebinds values and re-executes the same
                        // statement.
                        cmd.Parameters.Add(new SQLiteParameter(Operation));
                        cmd.Parameters.Add(new SQLiteParameter(Type));
                        cmd.Parameters.Add(new SQLiteParameter(Frequency));
                        cmd.Parameters.Add(new SQLiteParameter(Message));
                        cmd.Prepare();

                        foreach (MMonitor model in list)
                        {
                            cmd.Parameters[Operation].Value = model.Operation;
                            cmd.Parameters[Type].Value = model.Type;
                            cmd.Parameters[Frequency].Value = model.Frequency;
                            cmd.Parameters[Message].Value = model.Message;
                            cmd.ExecuteNonQuery();

                            if (InsertAsyncCallbackEvent != null)
                            {
                                // CurrentNumber is only counted when a callback exists, since it
                                // is only ever read through the callback.
                                result.CurrentNumber++;

                                // Progress is sent only on exact multiples of 5000, so a list
                                // shorter than that gets just the final callback.
                                if ((result.CurrentNumber) % 5000 == 0)
                                {
                                    InsertAsyncCallbackEvent.Invoke(new MyAsyncResult(result));
                                }
                            }
                        }
                    }

                    MyLog.DalSqlite.Print.Debug("Commit Insert Monitor");
                    tran.Commit();
                    MyLog.DalSqlite.Print.Debug("End Insert Monitor");

                    result.State = MyAsyncCallbackModel.StateType.Finished;
                    // Forced to Totality so the Finished callback reports the full count.
                    result.CurrentNumber = result.Totality;

                    if (InsertAsyncCallbackEvent != null)
                    {
                        InsertAsyncCallbackEvent.Invoke(new MyAsyncResult(result));
                    }
                }
                catch (Exception ex)
                {
                    // Any failure, even on the last row, rolls back every row inserted so far; the
                    // exception is swallowed, so a caller without a callback sees it only in the
                    // log.
                    MyLog.DalSqlite.Print.Debug("Rollback Insert Monitor", ex);
                    tran.Rollback();

                    result.State = MyAsyncCallbackModel.StateType.Error;

                    if (InsertAsyncCallbackEvent != null)
                    {
                        InsertAsyncCallbackEvent.Invoke(new MyAsyncResult(result));
                    }
                }
                finally
                {
                    // Only clears the local parameter; the caller's list is not modified.
                    list = null;
                }
            }
        }

        public void Update(DBKey key, List<MMonitor> list, AsyncCallback UpdateAsyncCallbackEvnet)
        {
            if (list == null || list.Count < 1) return;

            MyLog.DalSqlite.Print.Debug("Begin Update Monitor");

            UpdateAsyncCallbackEvnetResult result = new UpdateAsyncCallbackEvnetResult();
            result.State = MyAsyncCallbackModel.StateType.Starting;
            result.Totality = list.Count;

            SQLiteConnection conn = ManagerConnection.GetSQLiteConnection(key);
            using (DbTransaction tran = conn.BeginTransaction())
            {
                try
                {
                    string Operation = ColumnName.EMonitor.Operation.ToString();
                    string Type = ColumnName.EMonitor.Type.ToString();
                    string Frequency = ColumnName.EMonitor.Frequency.ToString();
                    string Message = ColumnName.EMonitor.Message.ToString();

                    foreach (MMonitor model in list)
                    {
                        StringBuilder sb = new StringBuilder();
                        List<SQLiteParameter> parameters = new List<SQLiteParameter>();

                        sb.Append("UPDATE [Monitor] SET ");

                        // Operation and Type are always bound because the WHERE clause always uses
                        // them, even though they are never in SET.
                        parameters.Add(new SQLiteParameter() { ParameterName = Operation, Value = model.Operation });
                        parameters.Add(new SQLiteParameter() { ParameterName = Type, Value = model.Type });
                        if (model.IsEnabled_Frequency)
                        {
                            sb.Append(Frequency + "=@" + Frequency + ",");
                            parameters.Add(new SQLiteParameter() { ParameterName = Frequency, Value = model.Frequency });
                        }
                        if (model.IsEnabled_Message)
                        {
                            sb.Append(Message + "=@" + Message + ",");
                            parameters.Add(new SQLiteParameter() { ParameterName = Message, Value = model.Message });
                        }

                        // Drops the trailing comma left by the last appended assignment, e.g. "SET
                        // Frequency=@Frequency," becomes "SET Frequency=@Frequency".
                        if (sb.ToString().EndsWith(",")) sb.Remove(sb.Length - 1, 1);

                        sb.Append(" WHERE " + Operation + "=@" + Operation + " AND " + Type + "=@" + Type);

                        // With neither flag set the SET list would be empty, so the statement is
                        // skipped; the model is still counted toward progress below.
                        if (model.IsEnabled_Frequency || model.IsEnabled_Message)
                            ManagerSqlite.ExecuteNonQuery(key, sb.ToString(), parameters.ToArray());

                        if (UpdateAsyncCallbackEvnet != null)
                        {
                            result.CurrentNumber++;

                            // Same 5000-row progress rule as Insert.
                            if ((result.CurrentNumber) % 5000 == 0)
                            {
                                UpdateAsyncCallbackEvnet.Invoke(new MyAsyncResult(result));
                            }
                        }
                    }

                    MyLog.DalSqlite.Print.Debug("Commit Update Monitor");
                    tran.Commit();
                    MyLog.DalSqlite.Print.Debug("End Update Monitor");

                    result.State = MyAsyncCallbackModel.StateType.Finished;
                    result.CurrentNumber = result.Totality;

                    if (UpdateAsyncCallbackEvnet != null)
                    {
                        UpdateAsyncCallbackEvnet.Invoke(new MyAsyncResult(result));
                    }
                }
                catch (Exception ex)
                {
                    MyLog.DalSqlite.Print.Debug("Rollback Update Monitor", ex);
                    // Rolls back every update made so far in this call, then reports Error rather
                    // than rethrowing.
                    tran.Rollback();

                    result.State = MyAsyncCallbackModel.StateType.Error;

                    if (UpdateAsyncCallbackEvnet != null)
                    {
                        UpdateAsyncCallbackEvnet.Invoke(new MyAsyncResult(result));
                    }
                }
                finally
                {
                    list = null;
                }
            }
        }

        /// <summary>
        /// Runs a single DELETE whose filter comes entirely from wheres; no progress callbacks are
        /// sent, only a Finished or Error result.
        /// </summary>
        public void Delete(DBKey key, List<SqlWhere> wheres, AsyncCallback DeleteAsyncCallbackEvnet)
        {
            MyLog.DalSqlite.Print.Debug("Begin Delete Monitor");

            DeleteAsyncCallbackEvnetResult result = new DeleteAsyncCallbackEvnetResult();
            // Totality is never set here, so the Finished result copies whatever Totality already
            // holds into CurrentNumber.
            result.State = MyAsyncCallbackModel.StateType.Starting;

            SQLiteConnection conn = ManagerConnection.GetSQLiteConnection(key);
            DbTransaction tran = conn.BeginTransaction();

            StringBuilder sb = new StringBuilder();
            List<SQLiteParameter> parameters = new List<SQLiteParameter>();

            try
            {
                sb.Append("DELETE FROM [Monitor] ");

                // Appends the WHERE clause to sb and adds its parameters to the list, both passed
                // by ref.
                MyTools.GetWhere(wheres, ref sb, ref parameters);

                ManagerSqlite.ExecuteNonQuery(key, sb.ToString(), parameters.ToArray());

                MyLog.DalSqlite.Print.Debug("Commit Delete Idea");
                tran.Commit();
                MyLog.DalSqlite.Print.Debug("End Delete Idea");

                result.State = MyAsyncCallbackModel.StateType.Finished;
                result.CurrentNumber = result.Totality;

                if (DeleteAsyncCallbackEvnet != null)
                {
                    DeleteAsyncCallbackEvnet.Invoke(new MyAsyncResult(result));
                }
            }
            catch (Exception ex)
            {
                // The built SQL is logged with the exception so the failing statement can be seen.
                MyLog.DalSqlite.Print.Debug("Rollback Delete Monitor " + sb.ToString(), ex);
                tran.Rollback();

                result.State = MyAsyncCallbackModel.StateType.Error;

                if (DeleteAsyncCallbackEvnet != null)
                {
                    DeleteAsyncCallbackEvnet.Invoke(new MyAsyncResult(result));
                }
            }
            finally
            {
                sb = null;
                parameters = null;
                wheres = null;
            }
        }

        /// <summary>
        /// Builds SELECT, then WHERE, GROUP, ORDER and LIMIT in the order SQL requires, and fills
        /// only the selected fields of each MMonitor. Example: columns Type and Message give
        /// "SELECT Type,Message FROM [Monitor] " followed by the clauses.
        /// </summary>
        public List<MMonitor> GetList(DBKey key, List<SqlWhere> wheres, List<SqlSort> sorts, SqlGroup group, SqlLimit limit, params ColumnName.EMonitor[] columns)
        {
            MyLog.DalSqlite.Print.Debug("Begin GetList Monitor");

            StringBuilder sb = new StringBuilder();
            List<SQLiteParameter> parameters = new List<SQLiteParameter>();

            sb.Append("SELECT ");

            // No columns requested means every column is read and every field is filled.
            if (columns == null || columns.Length == 0)
            {
                sb.Append("*");
            }
            else
            {
                foreach (ColumnName.EMonitor column in columns)
                {
                    sb.Append(column.ToString() + ",");
                }

                // Removes the comma after the last listed column.
                if (sb.ToString().EndsWith(",")) sb.Remove(sb.Length - 1, 1);
            }

            sb.Append(" FROM [Monitor] ");

            MyTools.GetWhere(wheres, ref sb, ref parameters);

            // The append order GROUP, then sort, then limit must stay as is, because SQLite
            // rejects those clauses in any other order.
            sb.Append(MyTools.GroupToString(group));

            sb.Append(MyTools.SortToString(sorts));

            sb.Append(MyTools.LimitToString(limit));

            // These flags mirror the SELECT list, so the reader is only asked for columns the
            // query returned; unselected fields keep the MMonitor defaults.
            bool getAll = (columns == null || columns.Length == 0);
            bool isEnabled_Operation = getAll;
            bool isEnabled_Type = getAll;
            bool isEnabled_Frequency = getAll;
            bool isEnabled_Message = getAll;

            if (columns != null && columns.Length > 0)
            {
                foreach (ColumnName.EMonitor item in columns)
                {
                    switch (item)
                    {
                        case ColumnName.EMonitor.Operation:
                            isEnabled_Operation = true;
                            break;
                        case ColumnName.EMonitor.Type:
                            isEnabled_Type = true;
                            break;
                        case ColumnName.EMonitor.Frequency:
                            isEnabled_Frequency = true;
                            break;
                        case ColumnName.EMonitor.Message:
                            isEnabled_Message = true;
                            break;
                    }
                }
            }

            List<MMonitor> list = new List<MMonitor>();

            using (SQLiteDataReader read = ManagerSqlite.GetSQLiteDataReader(key, sb.ToString(), parameters.ToArray()))
            {
                // A null reader yields an empty list instead of an exception.
                while (read != null && read.Read())
                {
                    MMonitor model = new MMonitor();

                    if (isEnabled_Operation)
                    {
                        // Uses plain ToString, while Message goes through MyConvert.
                        model.Operation = read["Operation"].ToString();
                    }

                    if (isEnabled_Type)
                    {
                        // Type is stored as an integer and cast to MonitorItemType.
                        model.Type = (MMonitor.MonitorItemType)MyConvert.ToInt(read["Type"]);
                    }

                    if (isEnabled_Frequency)
                    {
                        model.Frequency = MyConvert.ToInt(read["Frequency"]);
                    }

                    if (isEnabled_Message)
                    {
                        model.Message = MyConvert.ToString(read["Message"]);
                    }

                    list.Add(model);
                }
            }

            MyLog.DalSqlite.Print.Debug("End GetList Monitor");

            return list;
        }
    }
}
