/*
 * Keeps the AccountStarLevelLimit table in SQLite, on the connection that ManagerConnection gives
 * for a DBKey. ClearAndUpdateAllLimits replaces the table's contents inside one transaction: it
 * deletes every row, then inserts each list element through a single prepared INSERT. GetAllLimits
 * builds a SELECT from the requested enum columns and any where and group clauses from DbTools,
 * then fills only the requested fields of each model. Column and parameter names come from the
 * EAccountStarLevelLimit member names, so the enum names must match the table's column names.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using RENNOTIA.Model;

using System.Data.Common;
using System.Data.SQLite;
using RENNOTIA.DalSqlite.Common;

using RENNOTIA.DalInterface;
using RENNOTIA.Log;

using RENNOTIA.Common;

namespace RENNOTIA.DalSqlite
{
    public class DAccountStarLevelLimit : IAccountStarLevelLimit
    {
        private void ClearAllLimits(DBKey key)
        {
            MyLog.DalSqlite.Print.Debug("Begin Delete AccountStarLevelLimit");
            SQLiteConnection con = ManagerConnection.GetSQLiteConnection(key);
            // The delete commits in its own transaction.
            using (SQLiteTransaction t = con.BeginTransaction())
            {
            try
            {
                string sql = @"DELETE FROM [AccountStarLevelLimit]";
                using (SQLiteCommand command = new SQLiteCommand(con))
                {
                // Binding the command to t makes the DELETE part of the transaction that the
                // following Commit or Rollback ends.
                command.Transaction = t;
                command.CommandText = sql;
                command.ExecuteNonQuery();
                }

                t.Commit();

            }
            catch (Exception ex)
            {
                MyLog.DalSqlite.Print.Debug("Rollback Delete Idea: " + ex.ToString());
                // A failed delete is logged at Debug level and rethrown.
                t.Rollback();
                throw;
            }
            }
        }

        /// <summary>
        /// Replacement is atomic: the delete and the inserts commit or roll back together.
        /// </summary>
        public void ClearAndUpdateAllLimits(DBKey key, List<MAccountStarLevelLimit> list)
        {
            // A null or empty list returns before the connection is touched, so the existing rows
            // stay. Passing an empty list cannot be used to empty the table.
            if (list == null || list.Count < 1)
                return;

            MyLog.DalSqlite.Print.Debug("Begin Insert AccountStarLevelLimit");
            SQLiteConnection con = ManagerConnection.GetSQLiteConnection(key);

            using (DbTransaction ts = con.BeginTransaction())
            {

                try
                {
                    // The DELETE runs first, inside the using block of ts, and removes every row
                    // whatever the list holds.
                    using (SQLiteCommand del = new SQLiteCommand(@"DELETE FROM [AccountStarLevelLimit]", con))
                    {
                        del.ExecuteNonQuery();
                    }

                    StringBuilder strSql = new StringBuilder();
                    // Each name is the enum member's ToString, which is its declared name. It
                    // serves both as the column name and, after "@", as the parameter placeholder.
                    var adStyle = EAccountStarLevelLimit.AdStyle.ToString();
                    var adDescription = EAccountStarLevelLimit.AdDescription.ToString();
                    var starLevel = EAccountStarLevelLimit.StarLevel.ToString();
                    var countLimit = EAccountStarLevelLimit.CountLimit.ToString();
                    
                    
                    strSql.Append("INSERT INTO [AccountStarLevelLimit] (");
                    strSql.Append(adStyle + ",");
                    strSql.Append(adDescription + ",");
                    strSql.Append(starLevel + ",");
                    strSql.Append(countLimit);
                    strSql.Append(") VALUES (");
                    strSql.Append("@" + adStyle + ",");
                    strSql.Append("@" + adDescription + ",");
                    strSql.Append("@" + starLevel + ",");
                    strSql.Append("@" + countLimit);
                    // With these four members the text becomes INSERT INTO [AccountStarLevelLimit]
                    // (AdStyle,AdDescription,StarLevel,CountLimit) VALUES
                    // (@AdStyle,@AdDescription,@StarLevel,@CountLimit).
                    strSql.Append(")");


                    using (SQLiteCommand cmd = new SQLiteCommand())
                    {

                        cmd.Connection = con;
                        cmd.CommandText = strSql.ToString();
                        // Parameters are created under the bare names, and the loop below looks
                        // them up by those same strings to set the values.
                        cmd.Parameters.Add(new SQLiteParameter(adStyle));
                        cmd.Parameters.Add(new SQLiteParameter(adDescription));
                        cmd.Parameters.Add(new SQLiteParameter(starLevel));
                        cmd.Parameters.Add(new SQLiteParameter(countLimit));
                        // The statement is prepared once and reused. Each pass of the loop changes
                        // only the four parameter values before executing again.
                        cmd.Prepare();

                        // Each element inserts one row. The method does no duplicate checking of
                        // its own.
                        foreach (MAccountStarLevelLimit limit in list)
                        {
                            cmd.Parameters[adStyle].Value = limit.AdStyle;
                            cmd.Parameters[adDescription].Value = limit.AdDescription;
                            cmd.Parameters[starLevel].Value = limit.StarLevel;
                            cmd.Parameters[countLimit].Value = limit.CountLimit;
                            cmd.ExecuteNonQuery();

                        }
                    }

                    MyLog.DalSqlite.Print.Debug("Commit Insert AccountStarLevelLimit");

                    ts.Commit();

                    MyLog.DalSqlite.Print.Debug("End Insert AccountStarLevelLimit");

                }
                catch (Exception ex)
                {
                    // Insert failures are logged and swallowed, not rethrown, so the caller cannot
                    // tell that the old limits were kept.
                    MyLog.DalSqlite.Print.Debug("Rollback Insert AccountStarLevelLimit", ex);
                    ts.Rollback();
                }
                finally
                {
                    // This reassigns only the local parameter. The caller's list and its contents
                    // are unchanged.
                    list = null;
                }


            }
        }

        /// <summary>
        /// Returns one model per row that the reader yields. Fields whose column was not requested
        /// keep the model's default values.
        /// </summary>
        public List<RENNOTIA.Model.MAccountStarLevelLimit> GetAllLimits(DBKey key, List<SqlWhere> wheres, SqlGroup group,params EAccountStarLevelLimit[] columns)
        {
            StringBuilder strSql = new StringBuilder();
            List<SQLiteParameter> parameters = new List<SQLiteParameter>();

            strSql.Append("SELECT ");
            // Null or empty columns selects every column, and the flags below then read all four
            // fields.
            if (columns == null || columns.Length == 0)
            {
                strSql.Append("*");
            }
            else
            {
                foreach (EAccountStarLevelLimit column in columns)
                {
                    strSql.Append(column.ToString() + ",");
                }
                // The loop leaves a trailing comma. For example, [StarLevel, CountLimit] gives
                // "SELECT StarLevel,CountLimit," and the last character is removed here.
                if (strSql.ToString().EndsWith(","))
                {
                    strSql.Remove(strSql.Length - 1, 1);
                }
            }
            strSql.Append(" FROM [AccountStarLevelLimit] ");

            // GetWhere appends the condition text and adds its parameters to the list, which is
            // then passed to the reader. The group text follows it.
            DbTools.GetWhere(wheres, ref strSql, ref parameters);

            strSql.Append(DbTools.GroupToString(group));



            // Every flag starts true when no columns were named. Otherwise every flag starts
            // false, and only the columns listed in the switch below turn their flag on.
            bool isAdStyle = (columns == null || columns.Length == 0);
            bool isAdDescription = (columns == null || columns.Length == 0);
            bool isCountLimit = (columns == null || columns.Length == 0);
            bool isStarLevel = (columns == null || columns.Length == 0);

            if (columns != null && columns.Length != 0)
            {
                foreach (EAccountStarLevelLimit column in columns)
                {
                    switch (column)
                    {
                        case EAccountStarLevelLimit.AdStyle:
                            isAdStyle = true;
                            break;
                        case EAccountStarLevelLimit.AdDescription:
                            isAdDescription = true;
                            break;
                        case EAccountStarLevelLimit.CountLimit:
                            isCountLimit = true;
                            break;
                        case EAccountStarLevelLimit.StarLevel:
                            isStarLevel = true;
                            break;

                    }
                }
            }

            List<MAccountStarLevelLimit> list = new List<MAccountStarLevelLimit>();
            // The reader is disposed at the end of the block, after the last row has been copied
            // into the list.
            using (SQLiteDataReader reader = ManagerSqlite.GetSQLiteDataReader(key, strSql.ToString(), parameters.ToArray()))
            {
                while (reader.Read())
                {
                    MAccountStarLevelLimit levelLimit = new MAccountStarLevelLimit();

                    if (isAdStyle)
                    {
                        // AdStyle goes through ToString before conversion, while CountLimit and
                        // StarLevel are passed to MyConvert.ToInt as raw values.
                        levelLimit.AdStyle = MyConvert.ToInt(reader["AdStyle"].ToString());
                    }
                    if (isAdDescription)
                    {
                        levelLimit.AdDescription = MyConvert.ToString(reader["AdDescription"]);
                    }
                    if (isCountLimit)
                    {
                        levelLimit.CountLimit = MyConvert.ToInt(reader["CountLimit"]);
                    }
                    if (isStarLevel)
                    {
                        levelLimit.StarLevel = MyConvert.ToInt(reader["StarLevel"]);
                    }

                    list.Add(levelLimit);

                }
            }
            return list;
        }

    }
}
