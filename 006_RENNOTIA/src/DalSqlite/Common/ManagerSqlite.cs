/*
 * Runs SQL against the SQLite database chosen by a DBKey, getting a connection from
 * ManagerConnection.GetSQLiteConnection on each call; one ExecuteScalar overload takes a
 * connection directly instead. Reads come back as a DataTable, an open data reader or a single
 * value, and writes come back as a row count. Failures are logged with the SQL text; the read
 * methods then return null, while ExecuteNonQuery passes the exception on. Parameters are added to
 * the command as given, so each SQLiteParameter name must match a placeholder in sql.
 */
using System;
using RENNOTIA.Log;
using RENNOTIA.Model;
using System.Data;
using System.Data.SQLite;

namespace RENNOTIA.DalSqlite.Common
{
    public class ManagerSqlite
    {

        /// <summary>
        /// 获取DataTable
        /// 请勿用SQL语句拼接参数，要防止SQL 注入攻击
        /// 用SQLiteParameter 封装参数
        /// </summary>
        /// <param name="key"></param>
        /// <param name="sql">SQLiteParameter 的参数要在sql语句中出现</param>
        /// <param name="paras">SQLite的参数</param>
        /// <returns></returns>
        public static DataTable GetTable(DBKey key, string sql, SQLiteParameter[] paras)
        {
            // Fills a DataSet through an adapter and returns its first table. Null means the
            // statement produced no result set or something failed; a failure is logged with the
            // SQL.
            try
            {
                SQLiteConnection conn = ManagerConnection.GetSQLiteConnection(key);
                SQLiteCommand cmd = new SQLiteCommand(sql, conn);
                if (paras != null)
                {
                    cmd.Parameters.AddRange(paras);
                }

                using (SQLiteDataAdapter sda = new SQLiteDataAdapter())
                {
                    sda.SelectCommand = cmd;
                    DataSet ds = new DataSet();
                    sda.Fill(ds);
                    if (ds.Tables.Count > 0)
                        return ds.Tables[0];
                    return null;
                }
            }
            catch (Exception ex)
            {
                MyLog.DalSqlite.Print.Error("Exception Get DataTable" + sql, ex);
                return null;
            }
            finally
            {
                sql = null;
                paras = null;
            }

        }


        public static SQLiteDataReader GetSQLiteDataReader(DBKey key, string sql, SQLiteParameter[] paras = null)
        {
            try
            {
                SQLiteConnection conn = ManagerConnection.GetSQLiteConnection(key);
                SQLiteCommand cmd = new SQLiteCommand(sql, conn);
                if (paras != null)
                {
                    cmd.Parameters.AddRange(paras);
                }
                // The reader is returned still open, and the caller reads and disposes it. On
                // error the result is null, so callers check before reading.
                return cmd.ExecuteReader();
            }
            catch (Exception ex)
            {
                MyLog.DalSqlite.Print.Error("Exception Get GetSQLiteDataReader" + sql, ex);
                return null;
            }
            finally
            {
                sql = null;
                paras = null;
            }
        }

        /// <summary>
        /// 执行增删改方法
        /// </summary>
        /// <param name="key"></param>
        /// <param name="sql"></param>
        /// <param name="paras"></param>
        /// <returns></returns>
        public static int ExecuteNonQuery(DBKey key, string sql, SQLiteParameter[] paras = null)
        {
            // Returns the number of rows the statement changed. Failures are logged and then
            // thrown on to the caller, unlike the read methods, which return null.
            int result = int.MaxValue;
            try
            {
                SQLiteConnection conn = ManagerConnection.GetSQLiteConnection(key);
                using (SQLiteCommand cmd = new SQLiteCommand(sql, conn))
                {
                    if (paras != null)
                    {
                        cmd.Parameters.AddRange(paras);
                    }
                    result = cmd.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                MyLog.DalSqlite.Print.Error("Exception ExecuteNonQuery" + sql, ex);
                throw ex;
            }
            finally
            {
                sql = null;
                paras = null;
            }
            return result;
        }

        /// <summary>
        /// 执行获取一行一列数据方法
        /// </summary>
        /// <param name="key"></param>
        /// <param name="sql"></param>
        /// <param name="paras"></param>
        /// <returns></returns>
        public static object ExecuteScalar(DBKey key, string sql, SQLiteParameter[] paras = null)
        {
            try
            {
                SQLiteConnection conn = ManagerConnection.GetSQLiteConnection(key);
                using (SQLiteCommand cmd = new SQLiteCommand(sql, conn))
                {
                    if (paras != null)
                    {
                        cmd.Parameters.AddRange(paras);
                    }
                    // Returns the first column of the first row. ADO.NET gives null when there is
                    // no row and DBNull for a NULL value; a failure also gives null, so null alone
                    // does not show which of these happened.
                    return cmd.ExecuteScalar();
                }
            }
            catch (Exception ex)
            {
                MyLog.DalSqlite.Print.Error("Exception ExecuteNonQuery" + sql, ex);
                return null;
            }
            finally
            {
                sql = null;
                paras = null;
            }
        }

        public static object ExecuteScalar(SQLiteConnection conn, string sql, SQLiteParameter[] paras = null)
        {
            try
            {
                // Runs on a connection that the caller supplies and keeps; only the command is
                // disposed here.
                using (SQLiteCommand cmd = new SQLiteCommand(sql, conn))
                {
                    if (paras != null)
                    {
                        cmd.Parameters.AddRange(paras);
                    }
                    return cmd.ExecuteScalar();
                }
            }
            catch (Exception ex)
            {
                MyLog.DalSqlite.Print.Error("Exception ExecuteNonQuery" + sql, ex);
                return null;
            }
            finally
            {
                sql = null;
                paras = null;
            }
        }
    }
}
