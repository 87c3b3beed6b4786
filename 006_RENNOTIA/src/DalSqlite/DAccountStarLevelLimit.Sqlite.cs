/*
 * Reads and replaces the rows of the AccountStarLevelLimit table, each holding an ad style, its
 * description, a star level and a count limit. ClearAndUpdateAllLimits swaps the whole table for a
 * new list inside one transaction on the shared SQLite connection for the given DBKey, and locks
 * that connection while it runs. GetAllLimits builds a SELECT from the requested columns, the
 * filters and the grouping, and fills each model with only the columns it selected. Column and
 * parameter names come from the EAccountStarLevelLimit member names, so those names must match the
 * table's columns.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using RENNOTIA.Common;
using RENNOTIA.DalInterface;
using RENNOTIA.DalSqlite.Common;
using RENNOTIA.Log;
using RENNOTIA.Model;
using System.Data.SQLite;
using System.Text;
using MyTools = RENNOTIA.DalSqlite.Common.MyTools;

namespace RENNOTIA.DalSqlite
{
    /// <summary>
    /// 数据访问类:AccountStarLevelLimit
    /// </summary>
    public class DAccountStarLevelLimit : IAccountStarLevelLimit
    {
        #region ================方法==================

        /// <summary>
        ///     更新Limits
        /// </summary>
        /// <param name="key"></param>
        /// <param name="list"></param>
        public void ClearAndUpdateAllLimits(DBKey key, List<MAccountStarLevelLimit> list)
        {
            // A null or empty list returns before the delete, so it leaves the existing rows in
            // place rather than emptying the table.
            if (list == null || list.Count < 1)
            {
                return;
            }

            // The delete and the inserts commit or roll back together, so a failure keeps the old
            // limits. This runs on a pool thread after each download; the transaction holds the shared
            // connection's monitor, as a DbContext's does, so it neither joins nor ends a transaction
            // that holds it on another thread.
            var connection = ManagerConnection.GetSQLiteConnection(key);
            MyLog.DalSqlite.Print.Debug("Begin Insert AccountStarLevelLimit");
            lock (connection)
            {
            using (var trans = connection.BeginTransaction())
            {
                try
                {
                    // The delete runs first and the inserts below rebuild the table from the list,
                    // so after a commit the table holds the list's rows and no earlier ones.
                    using (var del = new SQLiteCommand("DELETE FROM [AccountStarLevelLimit]", connection))
                    {
                        del.ExecuteNonQuery();
                    }
                    var strSql = new StringBuilder();
                    var colAdStyle = EAccountStarLevelLimit.AdStyle.ToString();
                    var colAdDescription = EAccountStarLevelLimit.AdDescription.ToString();
                    var colCountLimit = EAccountStarLevelLimit.CountLimit.ToString();
                    var colStarLevel = EAccountStarLevelLimit.StarLevel.ToString();

                    strSql.Append("INSERT INTO [AccountStarLevelLimit] (");
                    strSql.Append(colAdStyle + ",");
                    strSql.Append(colAdDescription + ",");
                    strSql.Append(colStarLevel + ",");
                    strSql.Append(colCountLimit);
                    strSql.Append(") VALUES (");
                    strSql.Append("@" + colAdStyle + ",");
                    strSql.Append("@" + colAdDescription + ",");
                    strSql.Append("@" + colStarLevel + ",");
                    strSql.Append("@" + colCountLimit);
                    strSql.Append(")");
                    // One prepared command is reused for every row, and only the four parameter
                    // values change per model. For a list of three models, it executes the same
                    // statement three times.
                    using (var cmd = new SQLiteCommand())
                    {
                        cmd.Connection = connection;
                        cmd.CommandText = strSql.ToString();
                        cmd.Parameters.Add(new SQLiteParameter(colAdStyle));
                        cmd.Parameters.Add(new SQLiteParameter(colAdDescription));
                        cmd.Parameters.Add(new SQLiteParameter(colStarLevel));
                        cmd.Parameters.Add(new SQLiteParameter(colCountLimit));
                        cmd.Prepare();
                        foreach (var model in list)
                        {
                            // Each parameter was created under the column's name, and the SQL
                            // refers to it as @ plus that name, so renaming an enum member changes
                            // both together.
                            cmd.Parameters[colAdStyle].Value = model.AdStyle;
                            cmd.Parameters[colAdDescription].Value = model.AdDescription;
                            cmd.Parameters[colStarLevel].Value = model.StarLevel;
                            cmd.Parameters[colCountLimit].Value = model.CountLimit;
                            cmd.ExecuteNonQuery();
                        }
                    }
                    MyLog.DalSqlite.Print.Debug("Commit Insert AccountStarLevelLimit");
                    // All rows commit together. An exception rolls back the delete and every insert
                    // made by this call, and the exception is only logged.
                    trans.Commit();
                    MyLog.DalSqlite.Print.Debug("End Insert AccountStarLevelLimit");
                }
                catch (Exception err)
                {
                    MyLog.DalSqlite.Print.Debug("Rollback Insert AccountStarLevelLimit",err);
                    trans.Rollback();
                }
                finally
                {
                    // This clears only the local parameter; the caller's list is not changed.
                    list = null;
                }
            }
            }
        }


        /// <summary>
        ///     查询多条数据
        /// </summary>
        public List<MAccountStarLevelLimit> GetAllLimits(DBKey key, List<SqlWhere> wheres, SqlGroup group,
            params EAccountStarLevelLimit[] columns)
        {
            var strSql = new StringBuilder();
            var parameters = new List<SQLiteParameter>();
            strSql.Append("SELECT ");
            // With no columns given, the query selects * and every model field is read below.
            if (columns == null || columns.Length == 0)
            {
                strSql.Append("*");
            }
            else
            {
                foreach (var column in columns)
                {
                    strSql.Append(column.ToString() + ",");
                }
                // Each name is written with a trailing comma. For columns StarLevel and
                // CountLimit, removing the last comma gives SELECT StarLevel,CountLimit FROM
                // [AccountStarLevelLimit].
                if (strSql.ToString().EndsWith(","))
                {
                    strSql.Remove(strSql.Length - 1, 1);
                }
            }
            strSql.Append(" FROM [AccountStarLevelLimit] ");
            // The builder and the parameter list are passed by ref, so the filter text and any
            // values GetWhere adds go into the query and the parameters given to the reader. The
            // grouping is appended after the filter.
            MyTools.GetWhere(wheres, ref strSql, ref parameters);
            strSql.Append(MyTools.GroupToString(group));
            // The flags record which columns the SELECT returns, so the loop reads only those. A
            // field whose column was not selected keeps the model's default. Listing a column
            // twice only sets its flag again.
            var isAll = columns == null || columns.Length == 0;
            var hasAdStyle = isAll;
            var hasAdDescription = isAll;
            var hasCountLimit = isAll;
            var hasStarLevel = isAll;

            if (columns != null && columns.Length > 0)
            {
                foreach (var column in columns)
                {
                    switch (column)
                    {
                        case EAccountStarLevelLimit.AdStyle:
                            hasAdStyle = true;
                            break;
                        case EAccountStarLevelLimit.AdDescription:
                            hasAdDescription = true;
                            break;
                        case EAccountStarLevelLimit.CountLimit:
                            hasCountLimit = true;
                            break;
                        case EAccountStarLevelLimit.StarLevel:
                            hasStarLevel = true;
                            break;
                    }
                }
            }

            var results = new List<MAccountStarLevelLimit>();
            using (var reader = ManagerSqlite.GetSQLiteDataReader(key, strSql.ToString(), parameters.ToArray()))
            {
                while (reader.Read())
                {
                    var model = new MAccountStarLevelLimit();
                    if (hasAdStyle)
                    {
                        // AdStyle is converted from its string form, while the other integer
                        // columns are passed to MyConvert.ToInt directly.
                        model.AdStyle = MyConvert.ToInt(reader["AdStyle"].ToString());
                    }
                    if (hasAdDescription)
                    {
                        model.AdDescription = MyConvert.ToString(reader["AdDescription"]);
                    }
                    if (hasCountLimit)
                    {
                        model.CountLimit = MyConvert.ToInt(reader["CountLimit"]);
                    }
                    if (hasStarLevel)
                    {
                        model.StarLevel = MyConvert.ToInt(reader["StarLevel"]);
                    }

                    results.Add(model);
                }
            }

            // An empty result gives an empty list, not null. The reader is closed when the using
            // block ends.
            return results;
        }

        #endregion
    }
}
