/*
 * Runs SQL against a SQLite database chosen by a DBKey. A batch of statements runs under a
 * transaction begun on the key's connection, and a progress callback reports each statement and
 * the final state. Separate read helpers return a scalar count, a map of group ids to plan ids,
 * and a table's column names. The read helpers log any failure and return null, while the batch
 * reports failure through the callback with state Fail.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using RENNOTIA.Log;
using RENNOTIA.Model;
using RENNOTIA.Common;
using RENNOTIA.DalSqlite.Common;

namespace RENNOTIA.DalSqlite.Interface
{
    public class DUpdateDB
    {
        /// <summary>
        /// A null or empty list returns at once with no callback. For three statements the callback
        /// sees CurrentNumber 1, 2 and 3, then a Success report with 3.
        /// </summary>
        public static void UpdateDB(DBKey key, List<String> listSql, AsyncCallback UpdateAsyncCallbackEvent)
        {
            if (listSql == null || listSql.Count < 1)
            {
                return;
            }

            UpdateAsyncCallbackEvnetResult result = new UpdateAsyncCallbackEvnetResult();//异步回访类
            result.State = MyAsyncCallbackModel.StateType.StartExecute;//设置现在正在开始状态
            result.Totality = listSql.Count;//设置总行数

            SQLiteConnection dbConnect = ManagerConnection.GetSQLiteConnection(key);
            System.Data.Common.DbTransaction trans = dbConnect.BeginTransaction();
            try
            {
                foreach (string sqlStr in listSql)
                {
                    // The first statement that throws skips the rest and jumps to the rollback
                    // branch.
                    ManagerSqlite.ExecuteNonQuery(key, sqlStr, null);
                    if (UpdateAsyncCallbackEvent != null) { 
                        result.CurrentNumber++;
                        UpdateAsyncCallbackEvent(new RENNOTIA.Model.Common.MyAsyncResult(result));
                    }
                }
                trans.Commit();
                //设置完成
                result.State = MyAsyncCallbackModel.StateType.Success;
                // The counter only advances when a callback exists, so it is set to the total here
                // to make the final report complete.
                result.CurrentNumber = result.Totality;//把当前设置为总数
                //执行成功
                if (UpdateAsyncCallbackEvent != null)
                {
                    UpdateAsyncCallbackEvent(new RENNOTIA.Model.Common.MyAsyncResult(result));
                }
            }
            catch (Exception ex)
            {
                MyLog.DalSqlite.Print.Error("Rollback Update Database", ex);
                trans.Rollback();
                
                // CurrentNumber still holds how many statements ran before the failure, so the
                // Fail report shows where the batch stopped.
                result.State = MyAsyncCallbackModel.StateType.Fail;
                if (UpdateAsyncCallbackEvent != null)
                {
                    UpdateAsyncCallbackEvent(new RENNOTIA.Model.Common.MyAsyncResult(result));
                }
            }
        }
        /// <summary>
        /// 通过sql语句查询记录数
        /// </summary>
        /// <param name="sql"></param>
        /// <returns></returns>
        public static Int32 SelectCount(DBKey key, String sql)
        {
            Object countObj = ManagerSqlite.ExecuteScalar(key,sql, null);
            // Convert.ToInt32 turns a null scalar into 0.
            return Convert.ToInt32(countObj); 
        }
        /// <summary>
        /// 通过Planuuid与Grpuuid
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public static Dictionary<String, String> GetDistinctPlanuuidAndGrpuuid(DBKey key)
        {
            Dictionary<String, String> result = new Dictionary<string, string>();
            String sql = "select DISTINCT Planuuid,Groupuuid from [Group]";
            try
            {
                using (SQLiteDataReader reader = ManagerSqlite.GetSQLiteDataReader(key, sql, null))
                {
                    while (reader.Read()) {
                        // Keys are group ids and values are plan ids. A group listed under two
                        // plans makes Add throw on the duplicate key, so the whole method returns
                        // null.
                        result.Add(reader["Groupuuid"].ToString() , reader["Planuuid"].ToString());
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
            return result;
        }
       
        public static List<String> GetTableColumns(DBKey key, String tableName)
        {
            List<String> result = new List<string>();
            SQLiteConnection conn = ManagerConnection.GetSQLiteConnection(key);
            // Doubling embedded double quotes keeps the table name a single quoted identifier, and
            // a null name becomes an empty one.
            String strsql = "PRAGMA table_info(\"" + (tableName ?? String.Empty).Replace("\"", "\"\"") + "\");";
            SQLiteCommand command = new SQLiteCommand(strsql) { Connection = conn };
            DataTable tableResult = new DataTable();
            try
            {
                SQLiteDataAdapter dataSql = new SQLiteDataAdapter(command);
                dataSql.Fill(tableResult);
                foreach (DataRow dRow in tableResult.Rows)
                {
                    result.Add(dRow["name"].ToString());
                }
            }
            catch (Exception ex)
            {
                MyLog.DalSqlite.Print.Error("GetTableColumns Error: " + strsql, ex);
                return null;
            }
            finally
            {
                MyLog.DalSqlite.Print.Debug("End GetTableColumns");
            }
            return result;
        }
    }
}
