/*
 * Reads, inserts, updates and deletes rows of the SQLite User table, turning each row into an
 * MUser and each MUser back into a row. The two read methods build a SELECT from an optional
 * column list, let DbTools append the WHERE, group, sort and limit text with its parameters, and
 * copy each returned column onto a new MUser through MyConvert. Insert and Update open a
 * transaction on the connection ManagerConnection returns for the key, run one parameterized
 * statement per list item through ManagerSqlite, and report progress through an optional
 * AsyncCallback. Passwords are written through MySecurity.Encrypt and read back through
 * MySecurity.Decrypt.
 */
#region

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.Common;
using System.Data.SQLite;
using System.Text;
using RENNOTIA.Common;
using RENNOTIA.DalInterface;
using RENNOTIA.DalSqlite.Common;
using RENNOTIA.Log;
using RENNOTIA.Model;
using RENNOTIA.Model.Common;
using RENNOTIA.Model.MelrorixEnum;

#endregion

namespace RENNOTIA.DalSqlite
{

    /// <summary>
    /// 数据访问类User。
    /// </summary>
    public class DUser : IUser
    {
        /// <summary>
        /// 获得数据列表。
        /// </summary>
        public List<MUser> GetList(DBKey key, List<SqlWhere> wheres, List<SqlSort> sorts, SqlGroup group, SqlLimit limit, params EUser[] columns)
        {
            // Returns one MUser per row read. Only the fields whose column was requested are
            // filled; every other field keeps the value a new MUser starts with. When the reader
            // yields no rows, the result is an empty list rather than null.
            MyLog.DalSqlite.Print.Debug("Begin GetList");
            StringBuilder strSql = new StringBuilder();
            List<SQLiteParameter> parameters = new List<SQLiteParameter>();
            strSql.Append("SELECT ");
            // A null or empty columns array means every column: the query selects * and all
            // fourteen flags below start true. For example, columns {Name, Role} first gives
            // "SELECT Name,Role," and then, once the comma is trimmed and the table is added,
            // "SELECT Name,Role FROM [User] ".
            if (columns == null || columns.Length == 0)
            {
                strSql.Append(" * ");
            }
            else
            {
                foreach (EUser c in columns)
                {
                    // Concatenating the enum writes its member name, so each EUser member name
                    // must match a column name of the table exactly. Listing the same member twice
                    // repeats that column in the SELECT.
                    strSql.Append(c + ",");
                }
                // Drops the comma left after the last listed column. The check is true whenever
                // the loop appended at least one column.
                if (strSql.ToString().EndsWith(","))
                {
                    strSql.Remove(strSql.Length - 1, 1);
                }
            }
            // The square brackets quote the table name as an identifier in SQLite.
            strSql.Append(" FROM [User] ");
            // The clauses are appended in a fixed order: WHERE, then group, then sort, then limit.
            // GetWhere also adds the parameters that its placeholders refer to.
            DbTools.GetWhere(wheres, ref strSql, ref parameters);
            strSql.Append(DbTools.GroupToString(group));
            strSql.Append(DbTools.SortToString(sorts));
            strSql.Append(DbTools.LimitToString(limit));
            // Each flag records whether its column is in the result set, so the mapping loop reads
            // only the columns the SELECT returned. With no columns every flag is already true;
            // otherwise each flag stays false until the switch below finds its member.
            bool isUseruuid = columns == null || columns.Length == 0;
            bool isPlatformType = columns == null || columns.Length == 0;
            bool isUserType = columns == null || columns.Length == 0;
            bool isRole = columns == null || columns.Length == 0;
            bool isUse = columns == null || columns.Length == 0;
            bool isAccountID = columns == null || columns.Length == 0;
            bool isAgentName = columns == null || columns.Length == 0;
            bool isName = columns == null || columns.Length == 0;
            bool isLoginNumber = columns == null || columns.Length == 0;
            bool isLoginTime = columns == null || columns.Length == 0;
            bool isCreateTime = columns == null || columns.Length == 0;
            bool isCompany = columns == null || columns.Length == 0;
            bool isRememberPassword = columns == null || columns.Length == 0;
            bool isPassword = columns == null || columns.Length == 0;
            // A member listed more than once just sets the same flag again. A value that matches
            // none of the cases still goes into the SELECT text but is never copied onto the
            // model.
            foreach (EUser c in columns)
            {
                switch (c)
                {
                    case EUser.Useruuid:
                        isUseruuid = true;
                        break;
                    case EUser.PlatformType:
                        isPlatformType = true;
                        break;
                    case EUser.UserType:
                        isUserType = true;
                        break;
                    case EUser.Role:
                        isRole = true;
                        break;
                    case EUser.Use:
                        isUse = true;
                        break;
                    case EUser.AccountID:
                        isAccountID = true;
                        break;
                    case EUser.AgentName:
                        isAgentName = true;
                        break;
                    case EUser.Name:
                        isName = true;
                        break;
                    case EUser.LoginNumber:
                        isLoginNumber = true;
                        break;
                    case EUser.LoginTime:
                        isLoginTime = true;
                        break;
                    case EUser.CreateTime:
                        isCreateTime = true;
                        break;
                    case EUser.Company:
                        isCompany = true;
                        break;
                    case EUser.RememberPassword:
                        isRememberPassword = true;
                        break;
                    case EUser.Password:
                        isPassword = true;
                        break;
                }
            }
            List<MUser> result = new List<MUser>();
            // The reader is disposed when the using block ends, after every row has been mapped.
            // Because of the null check in the loop condition, a null reader gives an empty list.
            using (SQLiteDataReader dr = ManagerSqlite.GetSQLiteDataReader(key, strSql.ToString(), parameters.ToArray()))
            {
                while (dr != null && dr.Read())
                {
                    // A new MUser is made for each row. Every field is read by the column name
                    // that its EUser member's name supplies.
                    MUser m = new MUser();
                    if (isUseruuid)
                    {
                        // Useruuid is taken with plain ToString instead of MyConvert, so a DBNull
                        // value becomes an empty string.
                        m.Useruuid = (dr[EUser.Useruuid.ToString()]).ToString();
                    }
                    if (isPlatformType)
                    {
                        m.PlatformType = MyConvert.ToShort((dr[EUser.PlatformType.ToString()]));
                    }
                    if (isUserType)
                    {
                        m.UserType = MyConvert.ToShort((dr[EUser.UserType.ToString()]));
                    }
                    if (isRole)
                    {
                        // The stored number is read as a short and cast to MyRole. C# does not
                        // check the cast, so a number with no matching member is kept as it is.
                        m.Role = (MyRole)(MyConvert.ToShort((dr[EUser.Role.ToString()])));
                    }
                    if (isUse)
                    {
                        // Handled like Role: read as a short, then cast to UseType without
                        // checking that a matching member exists.
                        m.Use = (UseType)(MyConvert.ToShort((dr[EUser.Use.ToString()])));
                    }
                    if (isAccountID)
                    {
                        m.AccountID = MyConvert.ToLong((dr[EUser.AccountID.ToString()]));
                    }
                    if (isAgentName)
                    {
                        m.AgentName = MyConvert.ToString((dr[EUser.AgentName.ToString()]));
                    }
                    if (isName)
                    {
                        m.Name = MyConvert.ToString((dr[EUser.Name.ToString()]));
                    }
                    if (isLoginNumber)
                    {
                        m.LoginNumber = MyConvert.ToLong((dr[EUser.LoginNumber.ToString()]));
                    }
                    if (isLoginTime)
                    {
                        m.LoginTime = MyConvert.ToDateTime((dr[EUser.LoginTime.ToString()]));
                    }
                    if (isCreateTime)
                    {
                        m.CreateTime = MyConvert.ToDateTime((dr[EUser.CreateTime.ToString()]));
                    }
                    if (isCompany)
                    {
                        m.Company = MyConvert.ToString((dr[EUser.Company.ToString()]));
                    }
                    if (isRememberPassword)
                    {
                        // RememberPassword is stored as a value that MyConvert.ToBool turns back
                        // into a bool.
                        m.RememberPassword = MyConvert.ToBool((dr[EUser.RememberPassword.ToString()]));
                    }
                    if (isPassword)
                    {
                        // Password is the one field that is not copied as stored. Its text goes
                        // through MySecurity.Decrypt, while Insert and Update write it through
                        // MySecurity.Encrypt.
                        m.Password = MySecurity.Decrypt((dr[EUser.Password.ToString()]).ToString());
                    }
                    result.Add(m);
                }
            }
            MyLog.DalSqlite.Print.Debug("End GetList");
            return result;
        }

        /// <summary>
        /// 获得BindingList遍历。
        /// </summary>
        public BindingList<MUser> GetBindingList(DBKey key, List<SqlWhere> wheres, List<SqlSort> sorts, SqlGroup group, SqlLimit limit, params EUser[] columns)
        {
            // Builds its query the way GetList does and maps each row by the same column flags. It
            // fills a BindingList, which raises ListChanged events as items are added, so the
            // result can feed data binding.
            MyLog.DalSqlite.Print.Debug("Begin GetBindingList");
            StringBuilder strSql = new StringBuilder();
            List<SQLiteParameter> parameters = new List<SQLiteParameter>();
            strSql.Append("SELECT ");
            // The column rule is the same as in GetList: null or empty selects * and turns on
            // every flag below. Otherwise the listed member names are joined with commas and the
            // trailing comma is trimmed.
            if (columns == null || columns.Length == 0)
            {
                strSql.Append(" * ");
            }
            else
            {
                foreach (EUser c in columns)
                {
                    strSql.Append(c + ",");
                }
                if (strSql.ToString().EndsWith(","))
                {
                    strSql.Remove(strSql.Length - 1, 1);
                }
            }
            strSql.Append(" FROM [User] ");
            DbTools.GetWhere(wheres, ref strSql, ref parameters);
            strSql.Append(DbTools.GroupToString(group));
            strSql.Append(DbTools.SortToString(sorts));
            strSql.Append(DbTools.LimitToString(limit));
            // Each flag marks a column that is present in the result set, so the mapping loop
            // never asks the reader for a column the SELECT left out.
            bool isUseruuid = columns == null || columns.Length == 0;
            bool isPlatformType = columns == null || columns.Length == 0;
            bool isUserType = columns == null || columns.Length == 0;
            bool isRole = columns == null || columns.Length == 0;
            bool isUse = columns == null || columns.Length == 0;
            bool isAccountID = columns == null || columns.Length == 0;
            bool isAgentName = columns == null || columns.Length == 0;
            bool isName = columns == null || columns.Length == 0;
            bool isLoginNumber = columns == null || columns.Length == 0;
            bool isLoginTime = columns == null || columns.Length == 0;
            bool isCreateTime = columns == null || columns.Length == 0;
            bool isCompany = columns == null || columns.Length == 0;
            bool isRememberPassword = columns == null || columns.Length == 0;
            bool isPassword = columns == null || columns.Length == 0;
            // Each listed member switches on its own flag. A duplicate has no further effect.
            foreach (EUser c in columns)
            {
                switch (c)
                {
                    case EUser.Useruuid:
                        isUseruuid = true;
                        break;
                    case EUser.PlatformType:
                        isPlatformType = true;
                        break;
                    case EUser.UserType:
                        isUserType = true;
                        break;
                    case EUser.Role:
                        isRole = true;
                        break;
                    case EUser.Use:
                        isUse = true;
                        break;
                    case EUser.AccountID:
                        isAccountID = true;
                        break;
                    case EUser.AgentName:
                        isAgentName = true;
                        break;
                    case EUser.Name:
                        isName = true;
                        break;
                    case EUser.LoginNumber:
                        isLoginNumber = true;
                        break;
                    case EUser.LoginTime:
                        isLoginTime = true;
                        break;
                    case EUser.CreateTime:
                        isCreateTime = true;
                        break;
                    case EUser.Company:
                        isCompany = true;
                        break;
                    case EUser.RememberPassword:
                        isRememberPassword = true;
                        break;
                    case EUser.Password:
                        isPassword = true;
                        break;
                }
            }
            BindingList<MUser> result = new BindingList<MUser>();
            // ManagerSqlite supplies the reader for this key, and the using block disposes it
            // after the last row.
            using (SQLiteDataReader dr = ManagerSqlite.GetSQLiteDataReader(key, strSql.ToString(), parameters.ToArray()))
            {
                while (dr.Read())
                {
                    MUser m = new MUser();
                    if (isUseruuid)
                    {
                        m.Useruuid = (dr[EUser.Useruuid.ToString()]).ToString();
                    }
                    if (isPlatformType)
                    {
                        m.PlatformType = MyConvert.ToShort((dr[EUser.PlatformType.ToString()]));
                    }
                    if (isUserType)
                    {
                        m.UserType = MyConvert.ToShort((dr[EUser.UserType.ToString()]));
                    }
                    if (isRole)
                    {
                        // The short read from the row is cast to MyRole without any range check.
                        m.Role = (MyRole)(MyConvert.ToShort((dr[EUser.Role.ToString()])));
                    }
                    if (isUse)
                    {
                        m.Use = (UseType)(MyConvert.ToShort((dr[EUser.Use.ToString()])));
                    }
                    if (isAccountID)
                    {
                        m.AccountID = MyConvert.ToLong((dr[EUser.AccountID.ToString()]));
                    }
                    if (isAgentName)
                    {
                        m.AgentName = MyConvert.ToString((dr[EUser.AgentName.ToString()]));
                    }
                    if (isName)
                    {
                        m.Name = MyConvert.ToString((dr[EUser.Name.ToString()]));
                    }
                    if (isLoginNumber)
                    {
                        m.LoginNumber = MyConvert.ToLong((dr[EUser.LoginNumber.ToString()]));
                    }
                    if (isLoginTime)
                    {
                        m.LoginTime = MyConvert.ToDateTime((dr[EUser.LoginTime.ToString()]));
                    }
                    if (isCreateTime)
                    {
                        m.CreateTime = MyConvert.ToDateTime((dr[EUser.CreateTime.ToString()]));
                    }
                    if (isCompany)
                    {
                        m.Company = MyConvert.ToString((dr[EUser.Company.ToString()]));
                    }
                    if (isRememberPassword)
                    {
                        m.RememberPassword = MyConvert.ToBool((dr[EUser.RememberPassword.ToString()]));
                    }
                    if (isPassword)
                    {
                        // Applies the same MySecurity.Decrypt step to the stored password text as
                        // GetList does.
                        m.Password = MySecurity.Decrypt((dr[EUser.Password.ToString()]).ToString());
                    }
                    result.Add(m);
                }
            }
            MyLog.DalSqlite.Print.Debug("End GetBindingList");
            return result;
        }

        /// <summary>
        /// 插入数据。
        /// </summary>
        public void Insert(DBKey key, List<MUser> list, AsyncCallback InsertAsyncCallbackEvent)
        {
            // A null or empty list returns at once. No transaction is opened and no callback is
            // made, not even START or OK.
            if (list == null || list.Count < 1) { return; }
            MyLog.DalSqlite.Print.Debug("Begin Inser User");
            // cer holds the progress that every callback of this call shares. State starts as
            // START, Totality is set to the item count, and CurrentNumber counts up as rows are
            // written.
            InsertAsyncCallbackEventResult cer = new InsertAsyncCallbackEventResult();
            cer.State = MyAsyncCallbackModel.StateType.START;
            cer.Totality = list.Count;
            // The transaction is begun on the connection ManagerConnection returns for key. Each
            // row's statement is then run through ManagerSqlite with the same key.
            SQLiteConnection conn = ManagerConnection.GetSQLiteConnection(key);
            DbTransaction trans = conn.BeginTransaction();
            try
            {
                // One INSERT is run per item, each with its own StringBuilder and parameter list.
                // All fourteen columns are written every time, whatever the model's IsEnabled
                // flags hold.
                foreach (var m in list)
                {
                    StringBuilder strSql = new StringBuilder();
                    List<SQLiteParameter> parameters = new List<SQLiteParameter>();
                    // The column list and the placeholder list use the same order, giving "INSERT
                    // INTO [User] (Useruuid,PlatformType,…,Password) VALUES
                    // (@Useruuid,@PlatformType,…,@Password)". Adding a column means changing both
                    // lists and adding a parameter.
                    strSql.Append("INSERT INTO [User] (");
                    strSql.Append(EUser.Useruuid.ToString() + ",");
                    strSql.Append(EUser.PlatformType.ToString() + ",");
                    strSql.Append(EUser.UserType.ToString() + ",");
                    strSql.Append(EUser.Role.ToString() + ",");
                    strSql.Append(EUser.Use.ToString() + ",");
                    strSql.Append(EUser.AccountID.ToString() + ",");
                    strSql.Append(EUser.AgentName.ToString() + ",");
                    strSql.Append(EUser.Name.ToString() + ",");
                    strSql.Append(EUser.LoginNumber.ToString() + ",");
                    strSql.Append(EUser.LoginTime.ToString() + ",");
                    strSql.Append(EUser.CreateTime.ToString() + ",");
                    strSql.Append(EUser.Company.ToString() + ",");
                    strSql.Append(EUser.RememberPassword.ToString() + ",");
                    strSql.Append(EUser.Password.ToString());
                    strSql.Append(") VALUES (");
                    strSql.Append("@" + EUser.Useruuid.ToString() + ",");
                    strSql.Append("@" + EUser.PlatformType.ToString() + ",");
                    strSql.Append("@" + EUser.UserType.ToString() + ",");
                    strSql.Append("@" + EUser.Role.ToString() + ",");
                    strSql.Append("@" + EUser.Use.ToString() + ",");
                    strSql.Append("@" + EUser.AccountID.ToString() + ",");
                    strSql.Append("@" + EUser.AgentName.ToString() + ",");
                    strSql.Append("@" + EUser.Name.ToString() + ",");
                    strSql.Append("@" + EUser.LoginNumber.ToString() + ",");
                    strSql.Append("@" + EUser.LoginTime.ToString() + ",");
                    strSql.Append("@" + EUser.CreateTime.ToString() + ",");
                    strSql.Append("@" + EUser.Company.ToString() + ",");
                    strSql.Append("@" + EUser.RememberPassword.ToString() + ",");
                    strSql.Append("@" + EUser.Password.ToString());
                    strSql.Append(")");
                    // Each placeholder gets one parameter named after the same EUser member. The
                    // "@" appears only in the SQL text, not in the ParameterName.
                    parameters.Add(new SQLiteParameter
                        {
                            ParameterName = EUser.Useruuid.ToString(),
                            Value = m.Useruuid
                        });
                    parameters.Add(new SQLiteParameter
                        {
                            ParameterName = EUser.PlatformType.ToString(),
                            Value = m.PlatformType
                        });
                    parameters.Add(new SQLiteParameter
                        {
                            ParameterName = EUser.UserType.ToString(),
                            Value = m.UserType
                        });
                    // Role and Use are stored as their integer values, which the read methods load
                    // as short and cast back to the enums.
                    parameters.Add(new SQLiteParameter
                        {
                            ParameterName = EUser.Role.ToString(),
                            Value = (int)m.Role
                        });
                    parameters.Add(new SQLiteParameter
                        {
                            ParameterName = EUser.Use.ToString(),
                            Value = (int)m.Use
                        });
                    parameters.Add(new SQLiteParameter
                        {
                            ParameterName = EUser.AccountID.ToString(),
                            Value = m.AccountID
                        });
                    parameters.Add(new SQLiteParameter
                        {
                            ParameterName = EUser.AgentName.ToString(),
                            Value = m.AgentName
                        });
                    parameters.Add(new SQLiteParameter
                        {
                            ParameterName = EUser.Name.ToString(),
                            Value = m.Name
                        });
                    parameters.Add(new SQLiteParameter
                        {
                            ParameterName = EUser.LoginNumber.ToString(),
                            Value = m.LoginNumber
                        });
                    // LoginTime and CreateTime are passed as DateTime values. The read side turns
                    // them back with MyConvert.ToDateTime.
                    parameters.Add(new SQLiteParameter
                        {
                            ParameterName = EUser.LoginTime.ToString(),
                            Value = m.LoginTime
                        });
                    parameters.Add(new SQLiteParameter
                        {
                            ParameterName = EUser.CreateTime.ToString(),
                            Value = m.CreateTime
                        });
                    parameters.Add(new SQLiteParameter
                        {
                            ParameterName = EUser.Company.ToString(),
                            Value = m.Company
                        });
                    parameters.Add(new SQLiteParameter
                        {
                            ParameterName = EUser.RememberPassword.ToString(),
                            Value = m.RememberPassword
                        });
                    // Password is the only value changed before it is stored: the column receives
                    // the output of MySecurity.Encrypt, not the plain text on the model.
                    parameters.Add(new SQLiteParameter
                        {
                            ParameterName = EUser.Password.ToString(),
                            Value = MySecurity.Encrypt(m.Password)
                        });
                    // Runs this row's statement. An exception here leaves the loop and goes to the
                    // catch below, so the remaining items are not attempted.
                    ManagerSqlite.ExecuteNonQuery(key, strSql.ToString(), parameters.ToArray());
                    // Progress is reported after each row's statement returns. CurrentNumber rises
                    // by one each time while State stays START, so three items give three START
                    // calls with CurrentNumber going up by one each time, followed by one OK call.
                    if (InsertAsyncCallbackEvent != null)
                    {
                        cer.CurrentNumber++;
                        InsertAsyncCallbackEvent(new MyAsyncResult(cer));
                    }
                }
                MyLog.DalSqlite.Print.Debug("Commit Insert User");
                // The commit runs only after every item's statement has run without throwing. The
                // log line before it marks that point.
                trans.Commit();
                MyLog.DalSqlite.Print.Debug("End Insert User");
                cer.State = MyAsyncCallbackModel.StateType.OK;
                // CurrentNumber is set to Totality so that the final OK callback always shows the
                // full count. This matters when no callback was counting during the loop.
                cer.CurrentNumber = cer.Totality;
                if (InsertAsyncCallbackEvent != null)
                {
                    InsertAsyncCallbackEvent(new MyAsyncResult(cer));
                }
            }
            catch (Exception ex)
            {
                // The exception is logged and not rethrown. The caller learns of the failure only
                // through the ERROR callback, so a caller that passes no callback gets no signal
                // at all.
                MyLog.DalSqlite.Print.Debug("Rollback Insert User", ex);
                // Rolls back the transaction begun above, then marks the shared progress result as
                // ERROR before the final callback.
                trans.Rollback();
                cer.State = MyAsyncCallbackModel.StateType.ERROR;
                if (InsertAsyncCallbackEvent != null)
                {
                    InsertAsyncCallbackEvent(new MyAsyncResult(cer));
                }
            }
            finally
            {
                // Setting the parameter to null clears only this method's copy of the reference.
                // The caller's list and its items are untouched.
                list = null;
            }
        }

        /// <summary>
        /// 批量修改一条数据。
        /// </summary>
        public void Update(DBKey key, List<MUser> list, AsyncCallback UpdateAsyncCallbackEvnet)
        {
            // A null or empty list returns at once, with no transaction and no callback.
            if (list == null || list.Count < 1) { return; }
            MyLog.DalSqlite.Print.Debug("Begin Update User");
            // Progress is shared across the callbacks: State starts as START, Totality is the
            // number of items, and CurrentNumber counts the models handled.
            UpdateAsyncCallbackEvnetResult cer = new UpdateAsyncCallbackEvnetResult();
            cer.State = MyAsyncCallbackModel.StateType.START;
            cer.Totality = list.Count;
            SQLiteConnection conn = ManagerConnection.GetSQLiteConnection(key);
            DbTransaction trans = conn.BeginTransaction();
            try
            {
                // One UPDATE is built per model, matched on Useruuid. Only fields whose IsEnabled_
                // flag is set on that model go into the SET clause, so models in the same list can
                // change different columns.
                foreach (var m in list)
                {
                    StringBuilder strSql = new StringBuilder();
                    List<SQLiteParameter> parameters = new List<SQLiteParameter>();
                    strSql.Append("UPDATE [User] SET ");
                    // The Useruuid parameter is added first because the WHERE clause always refers
                    // to it. Useruuid never appears in SET, so this method cannot change a row's
                    // key.
                    parameters.Add(new SQLiteParameter
                        {
                            ParameterName = EUser.Useruuid.ToString(),
                            Value = m.Useruuid
                        });
                    // Each enabled field appends "Column=@Column," together with a parameter of
                    // the same name, keeping the SQL text and the parameter list in step.
                    if (m.IsEnabled_PlatformType)
                    {
                        strSql.Append(EUser.PlatformType.ToString() + "=@" + EUser.PlatformType.ToString() + ",");
                        parameters.Add(new SQLiteParameter
                            {
                                ParameterName = EUser.PlatformType.ToString(),
                                Value = m.PlatformType
                            });
                    }
                    if (m.IsEnabled_UserType)
                    {
                        strSql.Append(EUser.UserType.ToString() + "=@" + EUser.UserType.ToString() + ",");
                        parameters.Add(new SQLiteParameter
                            {
                                ParameterName = EUser.UserType.ToString(),
                                Value = m.UserType
                            });
                    }
                    if (m.IsEnabled_Role)
                    {
                        strSql.Append(EUser.Role.ToString() + "=@" + EUser.Role.ToString() + ",");
                        // Role is written as its integer value, the same way Insert stores it.
                        parameters.Add(new SQLiteParameter
                            {
                                ParameterName = EUser.Role.ToString(),
                                Value = (int)m.Role
                            });
                    }
                    if (m.IsEnabled_Use)
                    {
                        strSql.Append(EUser.Use.ToString() + "=@" + EUser.Use.ToString() + ",");
                        parameters.Add(new SQLiteParameter
                            {
                                ParameterName = EUser.Use.ToString(),
                                Value = (int)m.Use
                            });
                    }
                    if (m.IsEnabled_AccountID)
                    {
                        strSql.Append(EUser.AccountID.ToString() + "=@" + EUser.AccountID.ToString() + ",");
                        parameters.Add(new SQLiteParameter
                            {
                                ParameterName = EUser.AccountID.ToString(),
                                Value = m.AccountID
                            });
                    }
                    if (m.IsEnabled_AgentName)
                    {
                        strSql.Append(EUser.AgentName.ToString() + "=@" + EUser.AgentName.ToString() + ",");
                        parameters.Add(new SQLiteParameter
                            {
                                ParameterName = EUser.AgentName.ToString(),
                                Value = m.AgentName
                            });
                    }
                    if (m.IsEnabled_Name)
                    {
                        strSql.Append(EUser.Name.ToString() + "=@" + EUser.Name.ToString() + ",");
                        parameters.Add(new SQLiteParameter
                            {
                                ParameterName = EUser.Name.ToString(),
                                Value = m.Name
                            });
                    }
                    if (m.IsEnabled_LoginNumber)
                    {
                        strSql.Append(EUser.LoginNumber.ToString() + "=@" + EUser.LoginNumber.ToString() + ",");
                        parameters.Add(new SQLiteParameter
                            {
                                ParameterName = EUser.LoginNumber.ToString(),
                                Value = m.LoginNumber
                            });
                    }
                    if (m.IsEnabled_LoginTime)
                    {
                        strSql.Append(EUser.LoginTime.ToString() + "=@" + EUser.LoginTime.ToString() + ",");
                        parameters.Add(new SQLiteParameter
                            {
                                ParameterName = EUser.LoginTime.ToString(),
                                Value = m.LoginTime
                            });
                    }
                    if (m.IsEnabled_CreateTime)
                    {
                        strSql.Append(EUser.CreateTime.ToString() + "=@" + EUser.CreateTime.ToString() + ",");
                        parameters.Add(new SQLiteParameter
                            {
                                ParameterName = EUser.CreateTime.ToString(),
                                Value = m.CreateTime
                            });
                    }
                    if (m.IsEnabled_Company)
                    {
                        strSql.Append(EUser.Company.ToString() + "=@" + EUser.Company.ToString() + ",");
                        parameters.Add(new SQLiteParameter
                            {
                                ParameterName = EUser.Company.ToString(),
                                Value = m.Company
                            });
                    }
                    if (m.IsEnabled_RememberPassword)
                    {
                        strSql.Append(EUser.RememberPassword.ToString() + "=@" + EUser.RememberPassword.ToString() + ",");
                        parameters.Add(new SQLiteParameter
                            {
                                ParameterName = EUser.RememberPassword.ToString(),
                                Value = m.RememberPassword
                            });
                    }
                    if (m.IsEnabled_Password)
                    {
                        strSql.Append(EUser.Password.ToString() + "=@" + EUser.Password.ToString() + ",");
                        // As in Insert, a changed password is stored as the output of
                        // MySecurity.Encrypt.
                        parameters.Add(new SQLiteParameter
                            {
                                ParameterName = EUser.Password.ToString(),
                                Value = MySecurity.Encrypt(m.Password)
                            });
                    }
                    // The trailing comma is removed after the last SET item. For example, with
                    // Role and Name enabled the statement becomes "UPDATE [User] SET
                    // Role=@Role,Name=@Name WHERE Useruuid=@Useruuid". A row with nothing enabled
                    // runs no statement.
                    bool hasSet = strSql.ToString().EndsWith(",");
                    if (hasSet)
                    {
                        strSql.Remove(strSql.Length - 1, 1);
                    }
                    strSql.Append(" WHERE " + EUser.Useruuid.ToString() + "=@" + EUser.Useruuid.ToString());
                    // A model with nothing enabled runs no statement, yet it still counts toward
                    // progress in the callback below.
                    if (hasSet)
                        ManagerSqlite.ExecuteNonQuery(key, strSql.ToString(), parameters.ToArray());
                    // The callback fires once per model, after its statement, or after skipping
                    // it, with State still START.
                    if (UpdateAsyncCallbackEvnet != null)
                    {
                        cer.CurrentNumber++;
                        UpdateAsyncCallbackEvnet(new MyAsyncResult(cer));
                    }
                }
                MyLog.DalSqlite.Print.Debug("Commit Update User");
                // The commit runs only once every model has been handled without an exception.
                trans.Commit();
                MyLog.DalSqlite.Print.Debug("End Update User");
                cer.State = MyAsyncCallbackModel.StateType.OK;
                // Forces the final count to the list size before the OK callback.
                cer.CurrentNumber = cer.Totality;
                if (UpdateAsyncCallbackEvnet != null)
                {
                    UpdateAsyncCallbackEvnet(new MyAsyncResult(cer));
                }
            }
            catch (Exception ex)
            {
                // The failure is logged, rolled back and reported only as an ERROR callback; the
                // exception does not reach the caller.
                MyLog.DalSqlite.Print.Debug("Rollback Update User",ex);
                trans.Rollback();
                cer.State = MyAsyncCallbackModel.StateType.ERROR;
                if (UpdateAsyncCallbackEvnet != null)
                {
                    UpdateAsyncCallbackEvnet(new MyAsyncResult(cer));
                }
            }
            finally
            {
                // Clears only the local reference. The caller's list is unaffected.
                list = null;
            }
        }

        /// <summary>
        /// 删除一条数据
        /// </summary>
        public void Delete(DBKey key, List<SqlWhere> wheres, AsyncCallback DeleteAsyncCallbackEvnet)
        {
            // Runs a single DELETE whose WHERE text and parameters come from DbTools.GetWhere,
            // inside a transaction. Unlike Insert and Update, no START callback is sent: the
            // callback fires once, with OK or ERROR.
            MyLog.DalSqlite.Print.Debug("Begin Delete User");
            // Totality is not set in this method, so the value copied into CurrentNumber on
            // success is whatever the result object holds from the start.
            DeleteAsyncCallbackEvnetResult cer = new DeleteAsyncCallbackEvnetResult();
            cer.State = MyAsyncCallbackModel.StateType.START;
            SQLiteConnection conn = ManagerConnection.GetSQLiteConnection(key);
            DbTransaction trans = conn.BeginTransaction();
            // strSql and parameters are declared before the try block so that the catch can log
            // the statement text built so far.
            StringBuilder strSql = new StringBuilder();
            List<SQLiteParameter> parameters = new List<SQLiteParameter>();
            try
            {
                strSql.Append("DELETE FROM [User] ");
                // The statement ends up as "DELETE FROM [User] " followed by whatever GetWhere
                // appends for the given conditions.
                DbTools.GetWhere(wheres, ref strSql, ref parameters);
                ManagerSqlite.ExecuteNonQuery(key, strSql.ToString(), parameters.ToArray());
                MyLog.DalSqlite.Print.Debug("Commit Delete User");
                // The commit follows the single statement. Any exception from building or running
                // it goes to the catch instead.
                trans.Commit();
                MyLog.DalSqlite.Print.Debug("End Delete User");
                cer.State = MyAsyncCallbackModel.StateType.OK;
                cer.CurrentNumber = cer.Totality;
                if (DeleteAsyncCallbackEvnet != null)
                {
                    DeleteAsyncCallbackEvnet(new MyAsyncResult(cer));
                }
            }
            catch (Exception ex)
            {
                // The failing SQL text is logged together with the exception before the
                // transaction is rolled back. The exception is then swallowed.
                MyLog.DalSqlite.Print.Debug("Rollback Delete User " + strSql.ToString(), ex);
                trans.Rollback();
                cer.State = MyAsyncCallbackModel.StateType.ERROR;
                if (DeleteAsyncCallbackEvnet != null)
                {
                    DeleteAsyncCallbackEvnet(new MyAsyncResult(cer));
                }
            }
            finally
            {
                // These assignments clear only local references. The caller's wheres list is
                // unchanged.
                strSql = null;
                parameters = null;
                wheres = null;
            }
        }
        /// <summary>
        /// 获得ExecuteScalar 。
        /// </summary>
        public object ExecuteScalar(DBKey key, string column, List<SqlWhere> wheres, List<SqlSort> sorts, SqlGroup group, SqlLimit limit)
        {
            // Returns the result that ManagerSqlite.ExecuteScalar gives for a SELECT on [User], or
            // null if anything throws. For example, column "COUNT(*)" with no conditions builds
            // "SELECT COUNT(*) FROM [User] " followed by whatever the DbTools helpers add.
            MyLog.DalSqlite.Print.Debug("Begin ExecuteScalar User");
            StringBuilder strSql = new StringBuilder();
            List<SQLiteParameter> parameters = new List<SQLiteParameter>();
            try
            {
                // column is copied into the SQL text as given rather than bound as a parameter, so
                // it may be a column name or an expression such as COUNT(*).
                strSql.Append("SELECT " + column + " FROM [User] ");
                // The clauses follow the same order as in the read methods: WHERE with its
                // parameters, then group, sort and limit.
                DbTools.GetWhere(wheres, ref strSql, ref parameters);
                strSql.Append(DbTools.GroupToString(group));
                strSql.Append(DbTools.SortToString(sorts));
                strSql.Append(DbTools.LimitToString(limit));
                // A return inside try still runs the finally block before the value reaches the
                // caller, so the End log line is written on every call.
                return ManagerSqlite.ExecuteScalar(key, strSql.ToString(), parameters.ToArray());
            }
            catch (Exception ex)
            {
                // Any exception is logged with the SQL built so far and turned into a null return
                // value.
                MyLog.DalSqlite.Print.Debug("ExecuteScalar User " + strSql.ToString(),ex);
                return null;
            }
            finally
            {
                strSql = null;
                parameters = null;
                wheres = null;
                // Runs on both the success path and the failure path, after the return value has
                // already been decided.
                MyLog.DalSqlite.Print.Debug("End ExecuteScalar User");
            }
        }
    }
}
