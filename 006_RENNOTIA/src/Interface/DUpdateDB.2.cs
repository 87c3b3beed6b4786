/*
 * Runs maintenance SQL against a SQLite database for a DBKey. UpdateDB executes a batch of
 * statements inside one transaction and reports progress through a callback. The other static
 * helpers read a scalar count, a group-to-plan map and a table's column names. The two readers log
 * any error and return null instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.SQLite;
using System.Data;
using System.Data.Common;
using RENNOTIA.Model;
using RENNOTIA.DalSqlite.Common;

using RENNOTIA.Log;

namespace RENNOTIA.DalSqlite.Interface
{
    public class DUpdateDB
    {
        /// <summary>
        /// An empty or null list returns without any callback. Failures are not rethrown, so a Fail
        /// state passed to the callback is the only signal.
        /// </summary>
        public static void UpdateDB(DBKey key, List<string> listSql, AsyncCallback UpdateAsyncCallbackEvent)
        {
            if (listSql == null || listSql.Count < 1)
                return;

            UpdateAsyncCallbackEvnetResult updateResult = new UpdateAsyncCallbackEvnetResult();
            updateResult.State = MyAsyncCallbackModel.StateType.Start;
            updateResult.Totality = listSql.Count;
            // result and updateResult are the same object, so every callback sees the progress
            // counter as it changes.
            UpdateAsyncCallbackEvnetResult result = updateResult;

            SQLiteConnection conn = ManagerConnection.GetSQLiteConnection(key);
            DbTransaction ts = conn.BeginTransaction();
            try
            {
                foreach (string sql in listSql)
                {
                    ManagerSqlite.ExecuteNonQuery(key, sql);
                    // CurrentNumber advances only when a callback exists. For example, with three
                    // statements the callbacks report 1, 2 and 3 with State still Start.
                    if (UpdateAsyncCallbackEvent != null)
                    {
                        result.CurrentNumber++;
                        UpdateAsyncCallbackEvent(new RENNOTIA.Model.Common.MyAsyncResult(result));
                    }
                }
                ts.Commit();
                result.State = MyAsyncCallbackModel.StateType.Success;
                // After the commit, CurrentNumber is set to Totality so the final Success report
                // is complete even when no callback has been counting.
                result.CurrentNumber = result.Totality;
                if (UpdateAsyncCallbackEvent != null)
                    UpdateAsyncCallbackEvent(new RENNOTIA.Model.Common.MyAsyncResult(result));
            }
            catch (Exception ex)
            {                
                // The log holds every statement joined by ";". The Fail callback keeps
                // CurrentNumber at the number of statements that had succeeded.
                MyLog.DalSqlite.Print.Error("Rollback Update Database, sql:" + string.Join(";", listSql), ex);
                ts.Rollback();                
                result.State = MyAsyncCallbackModel.StateType.Fail;
                if (UpdateAsyncCallbackEvent != null)
                    UpdateAsyncCallbackEvent(new RENNOTIA.Model.Common.MyAsyncResult(result));
            }
        }

        public static int SelectCount(DBKey key, string sql)
        {
            Object result = ManagerSqlite.ExecuteScalar(key, sql);
            // Convert.ToInt32 turns a null scalar into 0. A DBNull or a value beyond int range
            // makes it throw.
            return Convert.ToInt32(result);
        }

        public static Dictionary<string, string> GetDistinctPlanuuidAndGrpuuid(DBKey key)
        {
            Dictionary<string, string> dictGrp = new Dictionary<string, string>();
            string sql = "select DISTINCT Planuuid,Groupuuid from [Group]";
            try
            {
                using (SQLiteDataReader reader = ManagerSqlite.GetSQLiteDataReader(key, sql))
                {
                    while (reader.Read())
                    {
                        // Keys are Groupuuid and values are Planuuid. A group listed under two
                        // plans repeats a key, Add throws, and the method returns null.
                        dictGrp.Add(reader["Groupuuid"].ToString(), reader["Planuuid"].ToString());
                    }
                }
            }
            catch (Exception ex)
            {
                MyLog.DalSqlite.Print.Error("ExecuteScalar UpdateDB " + sql, ex);
                return null;
            }
            finally
            {
                MyLog.DalSqlite.Print.Debug("End ExecuteScalar UpdateDB");
            }
            return dictGrp;
        }

        public static List<string> GetTableColumns(DBKey key, string tableName)
        {
            List<string> cols = new List<string>();

            SQLiteConnection conn = ManagerConnection.GetSQLiteConnection(key);

            // A null name becomes empty, and any "]" is doubled. For example, a]b becomes [a]]b].
            string sql = "PRAGMA table_info([" + (tableName ?? string.Empty).Replace("]", "]]") + "]);";
            SQLiteCommand cmd = new SQLiteCommand(sql);
            cmd.Connection = conn;
            DataTable dt = new DataTable();

            try
            {
                using (SQLiteDataAdapter adpt = new SQLiteDataAdapter(cmd))
                    adpt.Fill(dt);
                // table_info returns one row per column, and "name" holds the column name. A table
                // that does not exist gives no rows and an empty list.
                foreach (DataRow dr in dt.Rows)
                {
                    cols.Add(dr["name"].ToString());
                }
            }
            catch (Exception ex)
            {
                MyLog.DalSqlite.Print.Error("GetTableColumns Error: " + sql, ex);
                return null;
            }
            finally
            {
                cmd.Dispose();
                MyLog.DalSqlite.Print.Debug("End GetTableColumns");
            }

            return cols;
        }
    }
}
