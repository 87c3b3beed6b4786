/*
 * Reads and writes rows of the SQLite User table for the MUser model, building each SQL statement
 * as text with named parameters. Both read methods assemble a SELECT from the requested EUser
 * columns plus where, group, sort and limit clauses. They then copy only the selected columns into
 * new MUser objects, decrypting the password. Insert and Update walk a list of users inside one
 * transaction on the connection for the given key, encrypting passwords on the way in. Both report
 * Begin, per-row progress, End or Error through an optional AsyncCallback. Delete and
 * ExecuteScalar each run a single statement built with the same where helper.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.SQLite;
using System.Linq;
using System.Text;
using RENNOTIA.Common;
using RENNOTIA.DalInterface;
using RENNOTIA.DalSqlite.Common;
using RENNOTIA.Model;
using RENNOTIA.Model.Common;
using RENNOTIA.Log;

namespace RENNOTIA.DalSqlite
{
    /// <summary>
    /// Implements IUser against SQLite and holds no fields, so every call builds its own statement
    /// and parameter list and relies on the DBKey to pick the database.
    /// </summary>
    public class DUser : IUser
    {
        #region IUser 成员

        /// <summary>
        /// Returns the users matching the filters as a List. A null or empty columns array selects
        /// every column. Each row becomes a new MUser, and properties outside the selection keep
        /// whatever MUser gives them by default. For example, columns {Name, Role} yields "SELECT
        /// Name,Role FROM [User] " plus the helper clauses, and only Name and Role are filled on
        /// each item.
        /// </summary>
        public List<Model.MUser> GetList(DBKey key, List<SqlWhere> wheres, List<SqlSort> sorts, SqlGroup group, SqlLimit limit, params EUser[] columns)
        {
            MyLog.DalSqlite.Print.Debug("Begin GetList");
            StringBuilder strSqlText = new StringBuilder();
            // Collects the SQLiteParameter objects that the where helper adds for its conditions,
            // so values can be bound by name.
            List<SQLiteParameter> Parameters = new List<SQLiteParameter>();

            strSqlText.Append("SELECT ");
            // A null columns array, as when a caller passes an explicit null to the params
            // argument, is treated the same as an empty one.
            if (columns == null || columns.Length == 0)
            {
                strSqlText.Append("*");
            }
            else
            {
                foreach (EUser column in columns)
                {
                    // Each enum value's name is written as the column name, so EUser member names
                    // must match the table's column names exactly.
                    strSqlText.Append(column.ToString() + ",");
                }

                // The loop leaves a trailing comma after the last column; removing it turns
                // "SELECT Name,Role," into "SELECT Name,Role".
                if (strSqlText.ToString().EndsWith(","))
                {
                    strSqlText.Remove(strSqlText.Length - 1, 1);
                }
            }

            // The table name is written in square brackets, a form SQLite accepts for quoting
            // identifiers. The trailing space separates it from whatever the helpers append next.
            strSqlText.Append(" FROM [User] ");
            // The builder and parameter list go by ref so the helper can append condition text and
            // add the matching parameters together. This must come before the group, sort and
            // limit text, because SQL requires WHERE, GROUP BY, ORDER BY and LIMIT in that order.
            MyTools.GetWhere(wheres, ref strSqlText, ref Parameters);
            strSqlText.Append(MyTools.GroupToString(group));
            strSqlText.Append(MyTools.SortToString(sorts));
            strSqlText.Append(MyTools.LimitToString(limit));

            // Each flag records whether its column is in the result set. The row loop reads a
            // column only when its flag is set, because asking the reader for a column that was
            // not selected would fail.
            bool IsenableUseruuid = false;
            bool IsenablePlatformType = false;
            bool IsenableUserType = false;
            bool IsenableRole = false;
            bool IsenableUse = false;
            bool IsenableAccountID = false;
            bool IsenableAgentName = false;
            bool IsenableName = false;
            bool IsenableLoginNumber = false;
            bool IsenableLoginTime = false;
            bool IsenableCreateTime = false;
            bool IsenableCompany = false;
            bool IsenableRememberPassword = false;
            bool IsenablePassword = false;
            
            // 优化：只进行查询字段的转换
            if (columns == null || columns.Length == 0)
            {
                IsenableUseruuid = true;
                IsenablePlatformType = true;
                IsenableUserType = true;
                IsenableRole = true;
                IsenableUse = true;
                IsenableAccountID = true;
                IsenableAgentName = true;
                IsenableName = true;
                IsenableLoginNumber = true;
                IsenableLoginTime = true;
                IsenableCreateTime = true;
                IsenableCompany = true;
                IsenableRememberPassword = true;
                IsenablePassword = true;
            }
            else
            {
                // 优化：只进行查询字段的转换
                foreach (EUser x  in columns)
                {
                    // A duplicate entry just sets the same flag again. A value matching none of
                    // these cases sets no flag, so its column is selected but never copied into
                    // the item.
                    switch (x)
                    {
                        case EUser.Useruuid:
                            IsenableUseruuid = true;
                            break;
                        case EUser.PlatformType:
                            IsenablePlatformType = true;
                            break;
                        case EUser.UserType:
                            IsenableUserType = true;
                            break;
                        case EUser.Role:
                            IsenableRole = true;
                            break;
                        case EUser.Use:
                            IsenableUse = true;
                            break;
                        case EUser.AccountID:
                            IsenableAccountID = true;
                            break;
                        case EUser.AgentName:
                            IsenableAgentName = true;
                            break;
                        case EUser.Name:
                            IsenableName = true;
                            break;
                        case EUser.LoginNumber:
                            IsenableLoginNumber = true;
                            break;
                        case EUser.LoginTime:
                            IsenableLoginTime = true;
                            break;
                        case EUser.CreateTime:
                            IsenableCreateTime = true;
                            break;
                        case EUser.Company:
                            IsenableCompany = true;
                            break;
                        case EUser.RememberPassword:
                            IsenableRememberPassword = true;
                            break;
                        case EUser.Password:
                            IsenablePassword = true;
                            break;
                    }
                }
            }

            // The list starts empty, so a query with no matching rows returns an empty list rather
            // than null.
            List<MUser> list = new List<MUser>();
            // The reader is disposed when the block ends. Because of the null test in the loop
            // condition, a null reader yields an empty list.
            using (SQLiteDataReader dr = ManagerSqlite.GetSQLiteDataReader(key, strSqlText.ToString(), Parameters.ToArray()))
            {
                while (dr != null && dr.Read())
                {
                    MUser item = new MUser();

                    if (IsenableUseruuid)
                    {
                        item.Useruuid = dr["Useruuid"].ToString();
                    }

                    if (IsenablePlatformType)
                    {
                        // MyConvert turns the raw database value into the property type;
                        // PlatformType and UserType are read as short.
                        item.PlatformType = MyConvert.ToShort(dr["PlatformType"]);
                    }

                    if (IsenableUserType)
                    {
                        item.UserType = MyConvert.ToShort(dr["UserType"]);
                    }

                    if (IsenableRole)
                    {
                        // Role and Use are read as short and cast to their enums. Insert and
                        // Update bind them as int, so the table holds the enums' numeric values.
                        item.Role = (Model.MelrorixEnum.MyRole)MyConvert.ToShort(dr["Role"]);
                    }

                    if (IsenableUse)
                    {
                        item.Use = (Model.MelrorixEnum.UseType)MyConvert.ToShort(dr["Use"]);
                    }

                    if (IsenableAccountID)
                    {
                        // AccountID here and LoginNumber below are read as long.
                        item.AccountID = MyConvert.ToLong(dr["AccountID"]);
                    }

                    if (IsenableAgentName)
                    {
                        item.AgentName = MyConvert.ToString(dr["AgentName"]);
                    }

                    if (IsenableName)
                    {
                        item.Name = MyConvert.ToString(dr["Name"]);
                    }

                    if (IsenableLoginNumber)
                    {
                        item.LoginNumber = MyConvert.ToLong(dr["LoginNumber"]);
                    }

                    if (IsenableLoginTime)
                    {
                        item.LoginTime = MyConvert.ToDateTime(dr["LoginTime"]);
                    }

                    if (IsenableCreateTime)
                    {
                        item.CreateTime = MyConvert.ToDateTime(dr["CreateTime"]);
                    }

                    if (IsenableCompany)
                    {
                        item.Company = MyConvert.ToString(dr["Company"]);
                    }

                    if (IsenableRememberPassword)
                    {
                        // RememberPassword is read through MyConvert.ToBool, while Insert and
                        // Update bind the property value directly.
                        item.RememberPassword = MyConvert.ToBool(dr["RememberPassword"]);
                    }

                    if (IsenablePassword)
                    {
                        // The column holds the output of MySecurity.Encrypt written by Insert and
                        // Update, so it is decrypted here. Changing either side alone would stop
                        // stored values from round-tripping.
                        item.Password = MySecurity.Decrypt(dr["Password"].ToString());
                    }

                    list.Add(item);
                }
            }

            MyLog.DalSqlite.Print.Debug("End GetList");
            return list;
        }

        /// <summary>
        /// Builds the same SELECT and flag set as GetList but returns the rows in a BindingList,
        /// which raises list-change notifications for data binding. Any change to columns,
        /// conversions or query shape must be made in both methods to keep them returning the same
        /// data.
        /// </summary>
        public BindingList<MUser> GetBindingList(DBKey key, List<SqlWhere> wheres, List<SqlSort> sorts, SqlGroup group, SqlLimit limit, params EUser[] columns) 
        {
            MyLog.DalSqlite.Print.Debug("Begin GetBindingList");
            StringBuilder strSqlText = new StringBuilder();
            List<SQLiteParameter> Parameters = new List<SQLiteParameter>();

            strSqlText.Append("SELECT ");
            if (columns == null || columns.Length == 0)
            {
                strSqlText.Append("*");
            }
            else
            {
                foreach (EUser column in columns)
                {
                    strSqlText.Append(column.ToString() + ",");
                }

                // Same trailing-comma trim as in GetList.
                if (strSqlText.ToString().EndsWith(","))
                {
                    strSqlText.Remove(strSqlText.Length - 1, 1);
                }
            }

            strSqlText.Append(" FROM [User] ");
            MyTools.GetWhere(wheres, ref strSqlText, ref Parameters);
            strSqlText.Append(MyTools.GroupToString(group));
            strSqlText.Append(MyTools.SortToString(sorts));
            strSqlText.Append(MyTools.LimitToString(limit));

            bool IsenableUseruuid = false;
            bool IsenablePlatformType = false;
            bool IsenableUserType = false;
            bool IsenableRole = false;
            bool IsenableUse = false;
            bool IsenableAccountID = false;
            bool IsenableAgentName = false;
            bool IsenableName = false;
            bool IsenableLoginNumber = false;
            bool IsenableLoginTime = false;
            bool IsenableCreateTime = false;
            bool IsenableCompany = false;
            bool IsenableRememberPassword = false;
            bool IsenablePassword = false;
            
            // 优化：只进行查询字段的转换
            if (columns == null || columns.Length == 0)
            {
                IsenableUseruuid = true;
                IsenablePlatformType = true;
                IsenableUserType = true;
                IsenableRole = true;
                IsenableUse = true;
                IsenableAccountID = true;
                IsenableAgentName = true;
                IsenableName = true;
                IsenableLoginNumber = true;
                IsenableLoginTime = true;
                IsenableCreateTime = true;
                IsenableCompany = true;
                IsenableRememberPassword = true;
                IsenablePassword = true;
            }
            else
            {
                // 优化：只进行查询字段的转换
                foreach (EUser x in columns)
                {
                    switch (x)
                    {
                        case EUser.Useruuid:
                            IsenableUseruuid = true;
                            break;
                        case EUser.PlatformType:
                            IsenablePlatformType = true;
                            break;
                        case EUser.UserType:
                            IsenableUserType = true;
                            break;
                        case EUser.Role:
                            IsenableRole = true;
                            break;
                        case EUser.Use:
                            IsenableUse = true;
                            break;
                        case EUser.AccountID:
                            IsenableAccountID = true;
                            break;
                        case EUser.AgentName:
                            IsenableAgentName = true;
                            break;
                        case EUser.Name:
                            IsenableName = true;
                            break;
                        case EUser.LoginNumber:
                            IsenableLoginNumber = true;
                            break;
                        case EUser.LoginTime:
                            IsenableLoginTime = true;
                            break;
                        case EUser.CreateTime:
                            IsenableCreateTime = true;
                            break;
                        case EUser.Company:
                            IsenableCompany = true;
                            break;
                        case EUser.RememberPassword:
                            IsenableRememberPassword = true;
                            break;
                        case EUser.Password:
                            IsenablePassword = true;
                            break;
                    }
                }
            }


            BindingList<MUser> list = new BindingList<MUser>();
            // The loop calls Read directly, so this method requires GetSQLiteDataReader to return
            // a reader rather than null.
            using (SQLiteDataReader dr = ManagerSqlite.GetSQLiteDataReader(key, strSqlText.ToString(), Parameters.ToArray()))
            {
                while (dr.Read())
                {
                    MUser item = new MUser();

                    if (IsenableUseruuid)
                    {
                        item.Useruuid = dr["Useruuid"].ToString();
                    }

                    if (IsenablePlatformType)
                    {
                        item.PlatformType = MyConvert.ToShort(dr["PlatformType"]);
                    }

                    if (IsenableUserType)
                    {
                        item.UserType = MyConvert.ToShort(dr["UserType"]);
                    }

                    if (IsenableRole)
                    {
                        item.Role = (Model.MelrorixEnum.MyRole)MyConvert.ToShort(dr["Role"]);
                    }

                    if (IsenableUse)
                    {
                        item.Use = (Model.MelrorixEnum.UseType)MyConvert.ToShort(dr["Use"]);
                    }

                    if (IsenableAccountID)
                    {
                        item.AccountID = MyConvert.ToLong(dr["AccountID"]);
                    }

                    if (IsenableAgentName)
                    {
                        item.AgentName = MyConvert.ToString(dr["AgentName"]);
                    }

                    if (IsenableName)
                    {
                        item.Name = MyConvert.ToString(dr["Name"]);
                    }

                    if (IsenableLoginNumber)
                    {
                        item.LoginNumber = MyConvert.ToLong(dr["LoginNumber"]);
                    }

                    if (IsenableLoginTime)
                    {
                        item.LoginTime = MyConvert.ToDateTime(dr["LoginTime"]);
                    }

                    if (IsenableCreateTime)
                    {
                        item.CreateTime = MyConvert.ToDateTime(dr["CreateTime"]);
                    }

                    if (IsenableCompany)
                    {
                        item.Company = MyConvert.ToString(dr["Company"]);
                    }

                    if (IsenableRememberPassword)
                    {
                        item.RememberPassword = MyConvert.ToBool(dr["RememberPassword"]);
                    }

                    if (IsenablePassword)
                    {
                        // The password is decrypted as in GetList.
                        item.Password = MySecurity.Decrypt(dr["Password"].ToString());
                    }

                    list.Add(item);
                }
            }

            MyLog.DalSqlite.Print.Debug("End GetBindingList");
            return list;
        }

        /// <summary>
        /// Inserts each user in the list as a new row, binding all fourteen columns, inside one
        /// transaction. A null or empty list returns at once, without logging, a transaction or any
        /// callback. With three users and a callback, the callback sees CurrentNumber 1, 2 and 3
        /// (State still Begin) as the rows execute. It then gets a final End report with
        /// CurrentNumber set to Totality, 3.
        /// </summary>
        public void Insert(DBKey key, List<MUser> list, AsyncCallback InsertAsyncCallbackEvent)
        {
            if (list == null || list.Count < 1)
            {
                return;
            }
            MyLog.DalSqlite.Print.Debug("Begin Inser User");
            // One result object is reused for every report, so State, Totality and CurrentNumber
            // accumulate across the run. Each callback gets a new MyAsyncResult built from that
            // same object.
            InsertAsyncCallbackEventResult item = new InsertAsyncCallbackEventResult();
            item.State = MyAsyncCallbackModel.StateType.Begin;
            item.Totality = list.Count;

            // The transaction is started on the connection ManagerConnection returns for this key.
            // Statements then run through ManagerSqlite with the same key, and the commit comes
            // only after every row has been executed.
            SQLiteConnection sqliteConn = ManagerConnection.GetSQLiteConnection(key);
            var sqliteTranation = sqliteConn.BeginTransaction();

            try
            {
                foreach (var o in list)
                {
                    StringBuilder strSqlText = new StringBuilder();
                    List<SQLiteParameter> Parameters = new List<SQLiteParameter>();

                    
                    // The column list and the VALUES placeholders are written in the same order
                    // and must stay in step, from Useruuid with @Useruuid through Password with
                    // @Password. Only the last entry in each part has no trailing comma.
                    strSqlText.Append("INSERT INTO [User] (");
                    strSqlText.Append(EUser.Useruuid.ToString() + ",");
                    strSqlText.Append(EUser.PlatformType.ToString() + ",");
                    strSqlText.Append(EUser.UserType.ToString() + ",");
                    strSqlText.Append(EUser.Role.ToString() + ",");
                    strSqlText.Append(EUser.Use.ToString() + ",");
                    strSqlText.Append(EUser.AccountID.ToString() + ",");
                    strSqlText.Append(EUser.AgentName.ToString() + ",");
                    strSqlText.Append(EUser.Name.ToString() + ",");
                    strSqlText.Append(EUser.LoginNumber.ToString() + ",");
                    strSqlText.Append(EUser.LoginTime.ToString() + ",");
                    strSqlText.Append(EUser.CreateTime.ToString() + ",");
                    strSqlText.Append(EUser.Company.ToString() + ",");
                    strSqlText.Append(EUser.RememberPassword.ToString() + ",");
                    strSqlText.Append(EUser.Password.ToString());
                    strSqlText.Append(") VALUES (");
                    strSqlText.Append("@" + EUser.Useruuid.ToString() + ",");
                    strSqlText.Append("@" + EUser.PlatformType.ToString() + ",");
                    strSqlText.Append("@" + EUser.UserType.ToString() + ",");
                    strSqlText.Append("@" + EUser.Role.ToString() + ",");
                    strSqlText.Append("@" + EUser.Use.ToString() + ",");
                    strSqlText.Append("@" + EUser.AccountID.ToString() + ",");
                    strSqlText.Append("@" + EUser.AgentName.ToString() + ",");
                    strSqlText.Append("@" + EUser.Name.ToString() + ",");
                    strSqlText.Append("@" + EUser.LoginNumber.ToString() + ",");
                    strSqlText.Append("@" + EUser.LoginTime.ToString() + ",");
                    strSqlText.Append("@" + EUser.CreateTime.ToString() + ",");
                    strSqlText.Append("@" + EUser.Company.ToString() + ",");
                    strSqlText.Append("@" + EUser.RememberPassword.ToString() + ",");
                    strSqlText.Append("@" + EUser.Password.ToString());
                    strSqlText.Append(")");

                    // Each parameter takes the bare enum name while the SQL uses the @-prefixed
                    // form. Both come from the same EUser value, so renaming an enum member
                    // renames the column, placeholder and parameter together.
                    Parameters.Add(new SQLiteParameter() { ParameterName = EUser.Useruuid.ToString(), Value = o.Useruuid });
                    Parameters.Add(new SQLiteParameter() { ParameterName = EUser.PlatformType.ToString(), Value = o.PlatformType });
                    Parameters.Add(new SQLiteParameter() { ParameterName = EUser.UserType.ToString(), Value = o.UserType });
                    // Enums are bound as int so the table stores their numeric values, which the
                    // read methods cast back.
                    Parameters.Add(new SQLiteParameter() { ParameterName = EUser.Role.ToString(), Value = (int)o.Role });
                    Parameters.Add(new SQLiteParameter() { ParameterName = EUser.Use.ToString(), Value = (int)o.Use });
                    Parameters.Add(new SQLiteParameter() { ParameterName = EUser.AccountID.ToString(), Value = o.AccountID });
                    Parameters.Add(new SQLiteParameter() { ParameterName = EUser.AgentName.ToString(), Value = o.AgentName });
                    Parameters.Add(new SQLiteParameter() { ParameterName = EUser.Name.ToString(), Value = o.Name });
                    Parameters.Add(new SQLiteParameter() { ParameterName = EUser.LoginNumber.ToString(), Value = o.LoginNumber });
                    Parameters.Add(new SQLiteParameter() { ParameterName = EUser.LoginTime.ToString(), Value = o.LoginTime });
                    Parameters.Add(new SQLiteParameter() { ParameterName = EUser.CreateTime.ToString(), Value = o.CreateTime });
                    Parameters.Add(new SQLiteParameter() { ParameterName = EUser.Company.ToString(), Value = o.Company });
                    Parameters.Add(new SQLiteParameter() { ParameterName = EUser.RememberPassword.ToString(), Value = o.RememberPassword });
                    // The password is encrypted before binding, so the column holds
                    // MySecurity.Encrypt output that the read methods decrypt.
                    Parameters.Add(new SQLiteParameter() { ParameterName = EUser.Password.ToString(), Value = MySecurity.Encrypt(o.Password) });

                    ManagerSqlite.ExecuteNonQuery(key, strSqlText.ToString(), Parameters.ToArray());

                    // Progress is counted only when a callback is supplied. It fires after a row's
                    // statement runs but before the commit, so a row already reported can still be
                    // rolled back.
                    if (InsertAsyncCallbackEvent != null)
                    {
                        item.CurrentNumber++;
                        InsertAsyncCallbackEvent(new MyAsyncResult(item));
                    }
                }

                MyLog.DalSqlite.Print.Debug("Commit Insert User");
                // The single commit covers the whole list. An exception from any row skips it and
                // goes to the catch, which rolls the transaction back.
                sqliteTranation.Commit();
                MyLog.DalSqlite.Print.Debug("End Insert User");

                // The End report sets CurrentNumber to Totality, so it reads as complete.
                item.State = MyAsyncCallbackModel.StateType.End;
                item.CurrentNumber = item.Totality;

                if (InsertAsyncCallbackEvent != null)
                {
                    InsertAsyncCallbackEvent(new MyAsyncResult(item));
                }
            }
            catch (Exception ex)
            {
                // The exception is logged and swallowed, so the method returns normally. The only
                // failure signal is the Error state sent to the callback, so a caller with no
                // callback cannot tell that the insert failed.
                MyLog.DalSqlite.Print.Debug("Rollback Insert User", ex);
                sqliteTranation.Rollback();

                item.State = MyAsyncCallbackModel.StateType.Error;

                if (InsertAsyncCallbackEvent != null)
                {
                    InsertAsyncCallbackEvent(new MyAsyncResult(item));
                }
            }
            finally
            {
                list = null;
            }
        }

        public void Update(DBKey key, List<MUser> list, AsyncCallback UpdateAsyncCallbackEvnet)
        {
            if (list == null || list.Count < 1)
            {
                return;
            }
            MyLog.DalSqlite.Print.Debug("Begin Update User");
            UpdateAsyncCallbackEvnetResult item = new UpdateAsyncCallbackEvnetResult();
            item.State = MyAsyncCallbackModel.StateType.Begin;
            item.Totality = list.Count;

            // Same transaction pattern as Insert: begun on the key's connection and committed only
            // after the whole list.
            SQLiteConnection sqliteConn = ManagerConnection.GetSQLiteConnection(key);
            var sqliteTranation = sqliteConn.BeginTransaction();

            try
            {
                foreach (var o in list)
                {
                    StringBuilder strSqlText = new StringBuilder();
                    List<SQLiteParameter> Parameters = new List<SQLiteParameter>();

                    strSqlText.Append("UPDATE [User] SET ");
                    
                    // 主键
                    Parameters.Add(new SQLiteParameter() { ParameterName = EUser.Useruuid.ToString(), Value = o.Useruuid });
                    // 更新非主键 + 并且合成语句
                    if (o.IsEnabled_PlatformType)
                    {
                        // Each enabled column adds "Col=@Col," and its parameter. Useruuid never
                        // appears in the SET list, so this method cannot change a row's key.
                        strSqlText.Append(EUser.PlatformType.ToString() + "=@" + EUser.PlatformType.ToString() + ",");
                        Parameters.Add(new SQLiteParameter() { ParameterName = EUser.PlatformType.ToString(), Value = o.PlatformType });
                    }
                    if (o.IsEnabled_UserType)
                    {
                        strSqlText.Append(EUser.UserType.ToString() + "=@" + EUser.UserType.ToString() + ",");
                        Parameters.Add(new SQLiteParameter() { ParameterName = EUser.UserType.ToString(), Value = o.UserType });
                    }
                    if (o.IsEnabled_Role)
                    {
                        strSqlText.Append(EUser.Role.ToString() + "=@" + EUser.Role.ToString() + ",");
                        // Enums are bound as int, as in Insert.
                        Parameters.Add(new SQLiteParameter() { ParameterName = EUser.Role.ToString(), Value = (int)o.Role });
                    }
                    if (o.IsEnabled_Use)
                    {
                        strSqlText.Append(EUser.Use.ToString() + "=@" + EUser.Use.ToString() + ",");
                        Parameters.Add(new SQLiteParameter() { ParameterName = EUser.Use.ToString(), Value = (int)o.Use });
                    }
                    if (o.IsEnabled_AccountID)
                    {
                        strSqlText.Append(EUser.AccountID.ToString() + "=@" + EUser.AccountID.ToString() + ",");
                        Parameters.Add(new SQLiteParameter() { ParameterName = EUser.AccountID.ToString(), Value = o.AccountID });
                    }
                    if (o.IsEnabled_AgentName)
                    {
                        strSqlText.Append(EUser.AgentName.ToString() + "=@" + EUser.AgentName.ToString() + ",");
                        Parameters.Add(new SQLiteParameter() { ParameterName = EUser.AgentName.ToString(), Value = o.AgentName });
                    }
                    if (o.IsEnabled_Name)
                    {
                        strSqlText.Append(EUser.Name.ToString() + "=@" + EUser.Name.ToString() + ",");
                        Parameters.Add(new SQLiteParameter() { ParameterName = EUser.Name.ToString(), Value = o.Name });
                    }
                    if (o.IsEnabled_LoginNumber)
                    {
                        strSqlText.Append(EUser.LoginNumber.ToString() + "=@" + EUser.LoginNumber.ToString() + ",");
                        Parameters.Add(new SQLiteParameter() { ParameterName = EUser.LoginNumber.ToString(), Value = o.LoginNumber });
                    }
                    if (o.IsEnabled_LoginTime)
                    {
                        strSqlText.Append(EUser.LoginTime.ToString() + "=@" + EUser.LoginTime.ToString() + ",");
                        Parameters.Add(new SQLiteParameter() { ParameterName = EUser.LoginTime.ToString(), Value = o.LoginTime });
                    }
                    if (o.IsEnabled_CreateTime)
                    {
                        strSqlText.Append(EUser.CreateTime.ToString() + "=@" + EUser.CreateTime.ToString() + ",");
                        Parameters.Add(new SQLiteParameter() { ParameterName = EUser.CreateTime.ToString(), Value = o.CreateTime });
                    }
                    if (o.IsEnabled_Company)
                    {
                        strSqlText.Append(EUser.Company.ToString() + "=@" + EUser.Company.ToString() + ",");
                        Parameters.Add(new SQLiteParameter() { ParameterName = EUser.Company.ToString(), Value = o.Company });
                    }
                    if (o.IsEnabled_RememberPassword)
                    {
                        strSqlText.Append(EUser.RememberPassword.ToString() + "=@" + EUser.RememberPassword.ToString() + ",");
                        Parameters.Add(new SQLiteParameter() { ParameterName = EUser.RememberPassword.ToString(), Value = o.RememberPassword });
                    }
                    if (o.IsEnabled_Password)
                    {
                        strSqlText.Append(EUser.Password.ToString() + "=@" + EUser.Password.ToString() + ",");
                        // As in Insert, the password is encrypted before it is bound.
                        Parameters.Add(new SQLiteParameter() { ParameterName = EUser.Password.ToString(), Value = MySecurity.Encrypt(o.Password) });
                    }

                    // hasSet is true only if at least one column was enabled, since every SET
                    // entry ends in a comma; that trailing comma is then stripped.
                    bool hasSet = strSqlText.ToString().EndsWith(",");
                    if (hasSet)
                    {
                        strSqlText.Remove(strSqlText.Length - 1, 1);
                    }

                    strSqlText.Append(" WHERE " + EUser.Useruuid.ToString() + "=@" + EUser.Useruuid.ToString());

                    // With no enabled columns the text would be "UPDATE [User] SET  WHERE ...",
                    // which SQLite cannot parse, so the statement is skipped. The item still
                    // counts toward progress below.
                    if (hasSet)
                        ManagerSqlite.ExecuteNonQuery(key, strSqlText.ToString(), Parameters.ToArray());

                    // Progress counts every list item, whether its statement ran or was skipped.
                    if (UpdateAsyncCallbackEvnet != null)
                    {
                        item.CurrentNumber++;
                        UpdateAsyncCallbackEvnet(new MyAsyncResult(item));
                    }
                }

                MyLog.DalSqlite.Print.Debug("Commit Update User");
                // The commit comes only after every item; an exception from any statement goes to
                // the catch and rolls back instead.
                sqliteTranation.Commit();
                MyLog.DalSqlite.Print.Debug("End Update User");

                item.State = MyAsyncCallbackModel.StateType.End;
                item.CurrentNumber = item.Totality;

                if (UpdateAsyncCallbackEvnet != null)
                {
                    UpdateAsyncCallbackEvnet(new MyAsyncResult(item));
                }
            }
            catch (Exception ex)
            {
                // As in Insert, the exception is logged and not rethrown; the Error state sent to
                // the callback is the only report.
                MyLog.DalSqlite.Print.Debug("Rollback Update User", ex);
                sqliteTranation.Rollback();

                item.State = MyAsyncCallbackModel.StateType.Error;
                if (UpdateAsyncCallbackEvnet != null)
                {
                    UpdateAsyncCallbackEvnet(new MyAsyncResult(item));
                }
            }
            finally
            {
                list = null;
            }
        }

        /// <summary>
        /// Deletes the User rows matched by the where list with one statement inside a transaction,
        /// reporting End or Error through the optional callback with no per-row progress. Which
        /// rows are removed depends entirely on the condition text the where helper builds from
        /// wheres.
        /// </summary>
        public void Delete(DBKey key, List<SqlWhere> wheres,AsyncCallback DeleteAsyncCallbackEvnet)
        {
            MyLog.DalSqlite.Print.Debug("Begin Delete User");
            DeleteAsyncCallbackEvnetResult item = new DeleteAsyncCallbackEvnetResult();
            item.State = MyAsyncCallbackModel.StateType.Begin;

            SQLiteConnection sqliteConn = ManagerConnection.GetSQLiteConnection(key);
            var sqliteTranation = sqliteConn.BeginTransaction();

            // The builder and parameter list are declared outside the try so the catch can log the
            // statement text that failed.
            StringBuilder strSqlText = new StringBuilder();
            List<SQLiteParameter> Parameters = new List<SQLiteParameter>();
            try
            {
                strSqlText.Append("DELETE FROM [User] ");
                MyTools.GetWhere(wheres, ref strSqlText, ref Parameters);
                // One statement removes every matching row, and the surrounding transaction lets a
                // failure be rolled back.
                ManagerSqlite.ExecuteNonQuery(key, strSqlText.ToString(), Parameters.ToArray());


                MyLog.DalSqlite.Print.Debug("Commit Delete User");
                sqliteTranation.Commit();
                MyLog.DalSqlite.Print.Debug("End Delete User");

                item.State = MyAsyncCallbackModel.StateType.End;
                // CurrentNumber copies Totality, which this method does not set, so Delete's
                // report carries no row count of its own.
                item.CurrentNumber = item.Totality;

                if (DeleteAsyncCallbackEvnet != null)
                {
                    DeleteAsyncCallbackEvnet(new MyAsyncResult(item));
                }
            }
            catch (Exception ex)
            {
                // The log includes the SQL text built so far, which may be partial if the failure
                // came from the where helper.
                MyLog.DalSqlite.Print.Debug("Rollback Delete User " + strSqlText.ToString(), ex);
                sqliteTranation.Rollback();

                item.State = MyAsyncCallbackModel.StateType.Error;
                if (DeleteAsyncCallbackEvnet != null)
                {
                    DeleteAsyncCallbackEvnet(new MyAsyncResult(item));
                }
            }
            finally
            {
                strSqlText = null;
                Parameters = null;
                wheres = null;
            }
        }
        /// <summary>
        /// Runs a SELECT of one expression over the User table and returns
        /// ManagerSqlite.ExecuteScalar's result. The column string goes into the SQL text as given,
        /// so it can be a column name or an expression. For example, column "COUNT(*)" with no
        /// filters gives "SELECT COUNT(*) FROM [User] " plus whatever the helpers append.
        /// </summary>
        public object ExecuteScalar(DBKey key, string column, List<SqlWhere> wheres, List<SqlSort> sorts, SqlGroup group, SqlLimit limit)
        {
            MyLog.DalSqlite.Print.Debug("Begin ExecuteScalar User");
            StringBuilder strSqlText = new StringBuilder();
            List<SQLiteParameter> Parameters = new List<SQLiteParameter>();
            try
            {
                strSqlText.Append("SELECT " + column + " FROM [User] ");
                MyTools.GetWhere(wheres, ref strSqlText, ref Parameters);
                strSqlText.Append(MyTools.GroupToString(group));
                strSqlText.Append(MyTools.SortToString(sorts));
                strSqlText.Append(MyTools.LimitToString(limit));

                // Returning from inside the try still runs the finally block, so the End log line
                // is written on success and on failure.
                return ManagerSqlite.ExecuteScalar(key, strSqlText.ToString(), Parameters.ToArray());
            }
            catch (Exception ex)
            {
                MyLog.DalSqlite.Print.Debug("ExecuteScalar User " + strSqlText.ToString(), ex);
                // Any exception is logged and turned into a null return, so a null result may mean
                // the query failed.
                return null;
            }
            finally
            {
                strSqlText = null;
                Parameters = null;
                wheres = null;
                MyLog.DalSqlite.Print.Debug("End ExecuteScalar User");
            }
        }

        #endregion
    }
}
