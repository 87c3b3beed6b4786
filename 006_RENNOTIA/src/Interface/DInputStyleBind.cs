/*
 * Reads and writes rows of the SQLite InputStyleBind table, where each row links a style to a plan
 * and a group and carries pause and tag values. Insert and Update run a whole batch inside one
 * transaction on the connection from ManagerConnection and report progress through an optional
 * AsyncCallback. Afterwards they pass the group uuids they touched to DOther.UpdateTagCountV2.
 * Delete first collects the affected group uuids through GetDistinctGroupUuids, so the same
 * recount can run once the rows are gone. Queries build SQL with MyTools helpers and map rows to
 * MInputStyleBind, a DataTable or per-style counts.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data.SQLite;
using System.Data;
using System.Data.Common;

using RENNOTIA.Common;
using RENNOTIA.Log;
using RENNOTIA.Model;
using RENNOTIA.Model.Common;
using RENNOTIA.DalSqlite;
using RENNOTIA.DalSqlite.Common;

namespace RENNOTIA.DalSqlite.Interface
{
    /// <summary>
    /// Implements IInputStyleBind and holds no fields, so calls share nothing except the connection
    /// and transaction state that ManagerConnection hands out for a DBKey.
    /// </summary>
    public class DInputStyleBind : IInputStyleBind
    {
        #region  基本操作

        #region GetCustomQuery 查询自定义字段
        /// <summary>
        /// Reads the binduuid column from each row, so the caller's SQL must return a column with
        /// that name.
        /// </summary>
        public List<string> GetCustomQuery(RENNOTIA.Model.DBKey key,string sqlstring)
        {
          // Delegates to the general reader below with the binduuid column name fixed.
          return  GetCustomQueryByColumnName(key,sqlstring,ColumnName.EInputStyleBind.binduuid.ToString());
        }
        #endregion

        #region GetCustomQueryByColumnName 查询自定义字段
       
        /// <summary>
        /// Runs sqlstring exactly as given with no parameters, so any values must already be
        /// written into the text. There is no catch, so a bad query or a missing column throws to
        /// the caller.
        /// </summary>
        public List<string> GetCustomQueryByColumnName(RENNOTIA.Model.DBKey key, string sqlstring,string columnName)
        {
            List<string> result = new List<string>();
            // The using block disposes the reader even when reading a row throws.
            using (SQLiteDataReader dr = ManagerSqlite.GetSQLiteDataReader(key, sqlstring, null))
            {
                while (dr.Read())
                {
                    // Each row adds one string. A NULL column becomes an empty string, because
                    // DBNull.ToString returns String.Empty.
                    result.Add(dr[columnName].ToString());
                }
            }
            // An empty list means the query matched no rows.
            return result;
        }
        #endregion
        #region Insert 插入inputStyleBind
        #region Insert
        /// <summary>
        /// Inserts every model in one transaction with a single prepared command that is reused for
        /// each row. It then recounts tags for the touched groups and sends a final success or
        /// failure callback.
        /// </summary>
        public void Insert(DBKey aDbkey, List<MInputStyleBind> inputStyleBindList,
                                       AsyncCallback insertAsyncCallbackEvent)
        {
            // A null or empty list returns at once, without opening a transaction and without any
            // callback.
            if (inputStyleBindList == null || inputStyleBindList.Count < 1) { return; }
            MyLog.DalSqlite.Print.Debug("Begin Insert InputStyleBind");

            // The result object is reused for every callback. Totality gives the progress reports
            // their denominator.
            InsertAsyncCallbackEventResult result = new InsertAsyncCallbackEventResult();
            result.State = MyAsyncCallbackModel.StateType.Exec;
            result.Totality = inputStyleBindList.Count;


            // All inserts go through this connection inside the transaction below, so either the
            // whole batch commits or none of it does.
            SQLiteConnection pSQLiteConnection = ManagerConnection.GetSQLiteConnection(aDbkey);
            using (DbTransaction trans = pSQLiteConnection.BeginTransaction())
            {
                try
                {
                    // Collects each distinct group uuid seen in the batch so its tag count can be
                    // recomputed once after the commit.
                    HashSet<string> groupUuids = new HashSet<string>();
                    StringBuilder strSqlText = new StringBuilder();

                    // The enum member names serve both as column names and as parameter names.
                    // This keeps the column list, the VALUES placeholders and the parameter
                    // lookups in the loop aligned.
                    string bindUuid=ColumnName.EInputStyleBind.binduuid.ToString();
                    string bindId=ColumnName.EInputStyleBind.bindid.ToString();
                    string styleUuid = ColumnName.EInputStyleBind.styleuuid.ToString();
                    string styleId = ColumnName.EInputStyleBind.styleid.ToString();
                    string planUuid = ColumnName.EInputStyleBind.planuuid.ToString();
                    string planId =  ColumnName.EInputStyleBind.planid.ToString();
                    string groupUuid = ColumnName.EInputStyleBind.groupuuid.ToString();
                    string groupId = ColumnName.EInputStyleBind.groupid.ToString();
                    string pause = ColumnName.EInputStyleBind.pause.ToString();
                    string pauseTag = ColumnName.EInputStyleBind.pausetag.ToString();
                    string pauseBackup = ColumnName.EInputStyleBind.pausebackup.ToString();
                    string tag = ColumnName.EInputStyleBind.tag.ToString();

                    #region strSqlText
                    // The column list and the VALUES list must name the same twelve columns in the
                    // same order. Tag sits ninth, after groupid, in both lists, so moving one
                    // entry means moving its partner too.
                    strSqlText.Append("INSERT INTO [InputStyleBind] (");
                    strSqlText.Append("" + bindUuid + "" + ",");
                    strSqlText.Append("" + bindId + "" + ",");
                    strSqlText.Append("" + styleUuid + "" + ",");
                    strSqlText.Append("" + styleId + "" + ",");
                    strSqlText.Append("" + planUuid + "" + ",");
                    strSqlText.Append("" + planId + "" + ",");
                    strSqlText.Append("" + groupUuid + "" + ",");
                    strSqlText.Append("" + groupId + "" + ",");
                    strSqlText.Append("" + tag + "" + ",");
                    strSqlText.Append("" + pause + "" + ",");
                    strSqlText.Append("" + pauseTag + "" + ",");
                    strSqlText.Append("" + pauseBackup + "");
                    strSqlText.Append(") VALUES (");
                    strSqlText.Append("@" + bindUuid + "" + ",");
                    strSqlText.Append("@" + bindId + "" + ",");
                    strSqlText.Append("@" + styleUuid + "" + ",");
                    strSqlText.Append("@" + styleId + "" + ",");
                    strSqlText.Append("@" + planUuid + "" + ",");
                    strSqlText.Append("@" + planId + "" + ",");
                    strSqlText.Append("@" + groupUuid + "" + ",");
                    strSqlText.Append("@" + groupId + "" + ",");
                    strSqlText.Append("@" + tag + "" + ",");
                    strSqlText.Append("@" + pause + "" + ",");
                    strSqlText.Append("@" + pauseTag + "" + ",");
                    strSqlText.Append("@" + pauseBackup + "");
                    strSqlText.Append(");"); 
                    #endregion

                    // The command and its twelve parameters are built once, outside the loop, and
                    // only the values change for each row.
                    using (SQLiteCommand cmd = new SQLiteCommand())
                    {
                        cmd.Connection = pSQLiteConnection;
                        cmd.CommandText = strSqlText.ToString();

                        #region cmd.Parameters.Add();
                        // Parameters are named by the bare column names, matching the @-prefixed
                        // placeholders, and the loop below sets each one by name.
                        cmd.Parameters.Add(new SQLiteParameter(bindUuid)); //1
                        cmd.Parameters.Add(new SQLiteParameter(bindId)); //2
                        cmd.Parameters.Add(new SQLiteParameter(styleUuid)); //3
                        cmd.Parameters.Add(new SQLiteParameter(styleId)); //4
                        cmd.Parameters.Add(new SQLiteParameter(planUuid)); //5
                        cmd.Parameters.Add(new SQLiteParameter(planId)); //6
                        cmd.Parameters.Add(new SQLiteParameter(groupUuid)); //7
                        cmd.Parameters.Add(new SQLiteParameter(groupId)); //8
                        cmd.Parameters.Add(new SQLiteParameter(tag)); //9
                        cmd.Parameters.Add(new SQLiteParameter(pause)); //10
                        cmd.Parameters.Add(new SQLiteParameter(pauseTag)); //11
                        cmd.Parameters.Add(new SQLiteParameter(pauseBackup)); //12 
                        #endregion

                        //预编译
                        cmd.Prepare();
                        foreach (MInputStyleBind inputStyleBind in inputStyleBindList)
                        {
                            // A null or empty Binduuid gets a fresh id from UUIDGenerator. The id
                            // goes only into the parameter and is not written back to the model,
                            // so the caller does not see it.
                            cmd.Parameters[bindUuid].Value = string.IsNullOrEmpty(inputStyleBind.Binduuid) ?
                                    UUIDGenerator.NewUUID(aDbkey, MelrorixEnum.UUIDGeneratorType.InputStyleBind)
                                  : inputStyleBind.Binduuid;//1
                            // The remaining values are copied straight from the model, so a null
                            // uuid string is bound as a null value.
                            cmd.Parameters[bindId].Value = inputStyleBind.BindId;//2
                            cmd.Parameters[styleUuid].Value = inputStyleBind.Styleuuid;//3
                            cmd.Parameters[styleId].Value = inputStyleBind.StyleId;//4
                            cmd.Parameters[planUuid].Value = inputStyleBind.Planuuid;//5
                            cmd.Parameters[planId].Value = inputStyleBind.PlanId;//6
                            cmd.Parameters[groupUuid].Value = inputStyleBind.Groupuuid;//7
                            cmd.Parameters[groupId].Value = inputStyleBind.GroupId;//8
                            // Tag and PauseTag are enums stored as their integer values, which
                            // GetList casts back when reading.
                            cmd.Parameters[tag].Value = (int)inputStyleBind.Tag;//9
                            cmd.Parameters[pause].Value = inputStyleBind.Pause;
                            cmd.Parameters[pauseTag].Value = (int)inputStyleBind.PauseTag;
                            cmd.Parameters[pauseBackup].Value = inputStyleBind.PauseBackup;


                            // One ExecuteNonQuery per model. A failure on any row jumps to the
                            // catch and rolls back the rows already inserted.
                            cmd.ExecuteNonQuery();

                            //执行回调事件
                            if (insertAsyncCallbackEvent != null)
                            {
                                // CurrentNumber only advances when a callback exists. A progress
                                // report fires on every 5000th row: a batch of 12000 gives reports
                                // at 5000 and 10000, then the final one after the commit.
                                result.CurrentNumber++;
                                if (result.CurrentNumber % (5000) == 0)
                                    insertAsyncCallbackEvent.Invoke(new MyAsyncResult(result));
                            }

                            // The HashSet keeps each group uuid once, however many binds in the
                            // batch share it.
                            if (!groupUuids.Contains(inputStyleBind.Groupuuid))
                            {
                                groupUuids.Add(inputStyleBind.Groupuuid);
                            }
                            
                        }
                    }
                    MyLog.DalSqlite.Print.Debug("Commit Insert InputStyleBind");
                    // The commit comes before the tag recount, so UpdateTagCountV2 sees the new
                    // rows.
                    trans.Commit();
                    MyLog.DalSqlite.Print.Debug("End Insert InputStyleBind");
                    if (groupUuids != null && groupUuids.Count > 0)
                    {
                        // Recounts tags for the distinct groups collected in the loop.
                        DOther.UpdateTagCountV2(aDbkey,groupUuids.ToList());
                    }
                    // The final report sets CurrentNumber to Totality, even when no callback was
                    // present to count rows during the loop.
                    result.State = MyAsyncCallbackModel.StateType.Success;
                    result.CurrentNumber = result.Totality;
                    if (insertAsyncCallbackEvent != null)
                    {
                        insertAsyncCallbackEvent.Invoke(new MyAsyncResult(result)); 
                    }
                }
                catch (Exception ex)
                {
                    // Any failure in the block, including one from the recount, is logged here
                    // before the rollback.
                    MyLog.DalSqlite.Print.Debug("Rollback Insert inputStyleBind", ex);
                    trans.Rollback();
                    // The caller learns of the failure through the Fail state in the callback;
                    // without a callback, only the log records it.
                    result.State = MyAsyncCallbackModel.StateType.Fail;
                    if (insertAsyncCallbackEvent != null)
                    {
                        insertAsyncCallbackEvent.Invoke(new MyAsyncResult(result)); 
                    }
                    // Only an exception whose message contains the disk-full text is rethrown.
                    // Every other exception ends here after the Fail callback.
                    if (ex.Message.Contains("database or disk is full")) { throw ex; } // 磁盘空间不足异常

                }
            }
        }
        #endregion 

        #endregion

        #region Delete 批量删除按条件 
        /// <summary>
        /// Deletes the rows matching wheres inside a transaction, then recounts tags for the groups
        /// those rows belonged to. Failures are logged and reported only through the callback.
        /// </summary>
        public void Delete(DBKey key, List<SqlWhere> wheres, AsyncCallback DeleteAsyncCallbackEvnet)
        {
            MyLog.DalSqlite.Print.Debug("Begin Delete InputStyleBind");

            // The state starts as Exec and becomes Success or Fail before the single callback at
            // the end.
            DeleteAsyncCallbackEvnetResult result = new DeleteAsyncCallbackEvnetResult();
            result.State = MyAsyncCallbackModel.StateType.Exec;

            SQLiteConnection pSQLiteConnection = ManagerConnection.GetSQLiteConnection(key);
            using (DbTransaction trans = pSQLiteConnection.BeginTransaction())
            {
                StringBuilder strSqlText = new StringBuilder();
                List<SQLiteParameter> parameters = new List<SQLiteParameter>();

                // MyTools.GetWhere appends the condition text and fills parameters from wheres.
                // The same wheres also drive the group lookup below, so both statements select the
                // same rows.
                strSqlText.Append("DELETE FROM [InputStyleBind] ");
                //条件
                MyTools.GetWhere(wheres, ref strSqlText, ref parameters);

                try
                {
                    //删除前查询受影响的分组
                    List<string> groupUuids = new List<string>();
                    // Group uuids have to be read before the DELETE, because afterwards the rows
                    // that name them are gone. With null wheres, no groups are collected and no
                    // recount runs.
                    if (wheres != null)
                    {
                        // GetDistinctGroupUuids returns null when its query fails, which is why
                        // the check before the recount tests for null.
                        groupUuids = GetDistinctGroupUuids(key, wheres);
                    }

                    // Executes the DELETE with the parameters that GetWhere built, through
                    // ManagerSqlite for the same key.
                    ManagerSqlite.ExecuteNonQuery(key, strSqlText.ToString(), parameters.ToArray());

                    MyLog.DalSqlite.Print.Debug("Commit Delete InputStyleBind");
                    // The commit happens before the recount, so UpdateTagCountV2 counts against
                    // the remaining rows.
                    trans.Commit();
                    MyLog.DalSqlite.Print.Debug("End Delete InputStyleBind");

                    result.State = MyAsyncCallbackModel.StateType.Success;
                    result.CurrentNumber = result.Totality;

                    if (groupUuids != null && groupUuids.Count > 0)
                    {
                        // Recounts tags only for the groups that had matching rows before the
                        // delete.
                        DOther.UpdateTagCountV2(key, groupUuids);
                    }

                    //执行回调事件
                    if (DeleteAsyncCallbackEvnet != null)
                    {
                        DeleteAsyncCallbackEvnet.Invoke(new MyAsyncResult(result));
                    }
                }
                catch (Exception ex)
                {
                    // The log includes the SQL text to help trace which condition failed. The
                    // exception is not rethrown.
                    MyLog.DalSqlite.Print.Debug("Rollback Delete InputStyleBind " + strSqlText.ToString(), ex);
                    trans.Rollback();
                    result.State = MyAsyncCallbackModel.StateType.Fail;
                    if (DeleteAsyncCallbackEvnet != null)
                    {
                        DeleteAsyncCallbackEvnet.Invoke(new MyAsyncResult(result));
                    }
                }
                finally
                {
                    // This only clears the local parameter; the caller's list is untouched.
                    wheres = null;
                }
            }
        }
        #endregion

        #region GetDistinctGroupUuids 获取样式绑定下的所有分组
        /// <summary>
        /// 获取样式绑定下的所有分组
        /// </summary>
        /// <param name="key"></param>
        /// <param name="wheres"></param>
        /// <returns></returns>
        public List<string> GetDistinctGroupUuids(DBKey key, List<SqlWhere> wheres)
        {
            // Returns the distinct group uuids of the rows that match wheres. On a query failure
            // it returns null rather than an empty list, so callers must test for null.
            List<string> result = new List<string>();

            List<SQLiteParameter> parameters = new List<SQLiteParameter>();

            StringBuilder strSqlText = new StringBuilder();
            // DISTINCT makes each group appear once, however many binds it has.
            strSqlText.Append("select DISTINCT groupuuid ");
            strSqlText.Append("from [InputStyleBind] ");

            // 条件 
            MyTools.GetWhere(wheres, ref strSqlText, ref parameters);

            // Errors are caught here, so the reader failing to open or read does not escape this
            // method.
            try
            {
                using (SQLiteDataReader dr = ManagerSqlite.GetSQLiteDataReader(key, strSqlText.ToString(), parameters.ToArray()))
                {
                    while (dr.Read())
                    {
                        // Reads the selected column by the name Groupuuid; a NULL value becomes an
                        // empty string.
                        result.Add(dr["Groupuuid"].ToString());
                    }
                }

            }
            catch (Exception ex)
            {

                MyLog.DalSqlite.Print.Error("ExecuteScalar InputStyleBind " + strSqlText.ToString(), ex);
                // Null signals failure, as distinct from an empty list, which means no matching
                // rows.
                return null;
            }
            finally
            {
                // This debug line is logged on both the success path and the failure path.
                MyLog.DalSqlite.Print.Debug("End ExecuteScalar InputStyleBind");
            }
            // Empty when no row matched wheres.
            return result;
        }
        #endregion

        #region GetList
        /// <summary>
        /// Builds a SELECT * query on InputStyleBind and maps each row to an MInputStyleBind.
        /// Exceptions are logged, and whatever rows were read before the failure are returned.
        /// </summary>
        public List<MInputStyleBind> GetList(DBKey key, List<SqlWhere> wheres, List<SqlSort> sorts, SqlGroup group,
                    SqlLimit limit)
        {
            // Declared outside the try so the finally block can reach it.
            StringBuilder strSqlText = new StringBuilder();
          
            // The list is created before the try, so a failure still returns a list, never null.
            List<MInputStyleBind> inputStyleBindList = new List<MInputStyleBind>();

            // GetWhere fills this list with the values for the placeholders it writes into the
            // condition.
            List<SQLiteParameter> parameters = new List<SQLiteParameter>();
            // Every failure in building, reading or mapping is caught below.
            try
            {
                //执行查询
                MyLog.DalSqlite.Print.Debug("Begin GetList");

                #region strSqlText = "SELECT * FROM [InputStyleBind]";
                // The clauses are appended in SQL order, where then group then sort then limit;
                // changing that order would produce invalid SQL.
                strSqlText = new StringBuilder("SELECT * FROM [InputStyleBind] ");
                //取得where条件
                MyTools.GetWhere(wheres, ref strSqlText, ref parameters);
                
                //分组情况
                strSqlText.Append(MyTools.GroupToString(group));

                //排序情况
                strSqlText.Append(MyTools.SortToString(sorts));
                // 获得Limit部分
                strSqlText.Append(MyTools.LimitToString(limit));

                #endregion

                // Looks up the connection for the key; the reader below is opened through
                // ManagerSqlite with the same key.
                SQLiteConnection aSQLiteConnection = ManagerConnection.GetSQLiteConnection(key);

                #region using(SQLiteDataReader dataReader=ManagerSqlite.GetSQLiteDataReader(key, strSqlText.ToString(), parameters.ToArray()))
                // The using block closes the reader even if mapping a row throws.
                using (SQLiteDataReader dataReader = ManagerSqlite.GetSQLiteDataReader(key, strSqlText.ToString(), parameters.ToArray()))
                {
                    // A null reader is treated as no rows rather than as an error.
                    while (dataReader != null && dataReader.Read())
                    {
                        MInputStyleBind inputStyleBind = new MInputStyleBind();

                        // MyConvert turns each column into the model's type, with uuids as
                        // strings, ids as long and pause flags as bool.
                        inputStyleBind.Binduuid = MyConvert.ToString(dataReader[ColumnName.EInputStyleBind.binduuid.ToString()]);//1
                        inputStyleBind.BindId = MyConvert.ToLong(dataReader[ColumnName.EInputStyleBind.bindid.ToString()]);//2
                        inputStyleBind.Styleuuid = MyConvert.ToString(dataReader[ColumnName.EInputStyleBind.styleuuid.ToString()]);//3
                        inputStyleBind.StyleId = MyConvert.ToLong(dataReader[ColumnName.EInputStyleBind.styleid.ToString()]);//4
                        inputStyleBind.Planuuid = MyConvert.ToString(dataReader[ColumnName.EInputStyleBind.planuuid.ToString()]);//5
                        inputStyleBind.PlanId = MyConvert.ToLong(dataReader[ColumnName.EInputStyleBind.planid.ToString()]);//6
                        inputStyleBind.Groupuuid = MyConvert.ToString(dataReader[ColumnName.EInputStyleBind.groupuuid.ToString()]);//7 
                        inputStyleBind.GroupId = MyConvert.ToLong(dataReader[ColumnName.EInputStyleBind.groupid.ToString()]);//8
                        inputStyleBind.Pause= MyConvert.ToBool(dataReader[ColumnName.EInputStyleBind.pause.ToString()]);
                        // PauseTag and Tag are stored as integers and cast back to their enums
                        // here, mirroring the int casts in Insert.
                        inputStyleBind.PauseTag=(MelrorixEnum.ColumnState)MyConvert.ToInt(dataReader[ColumnName.EInputStyleBind.pausetag.ToString()]);
                        inputStyleBind.PauseBackup=MyConvert.ToBool(dataReader[ColumnName.EInputStyleBind.pausebackup.ToString()]);     
                        inputStyleBind.Tag = (MelrorixEnum.OnlineType)MyConvert.ToInt(dataReader[ColumnName.EInputStyleBind.tag.ToString()]);//22

                        // Rows are added in the order the query returns them, which the sorts
                        // argument controls.
                        inputStyleBindList.Add(inputStyleBind);
                    }
                }
                #endregion
            }
            catch (Exception ex)
            {
                // Only the message is logged. The rows added before the failure stay in the
                // returned list.
                MyLog.DalSqlite.Print.Error(ex.Message);
            }
            finally
            {
                // Clearing the builder has no effect on the result.
                strSqlText = null;
            }
            // Empty when nothing matched or when the query failed before the first row.
            return inputStyleBindList;
        }
        #endregion

        #region GetTabllAll
        /// <summary>
        /// 获文件中中的所有样式绑定信息存入dataTable
        /// </summary>
        /// <param name="key"></param>
        /// <param name="wheres"></param>
        /// <returns></returns>
        public DataTable GetTabllAll(DBKey key, List<SqlWhere> wheres, List<SqlSort> sorts, SqlGroup group,
                    SqlLimit limit)
        {
            // Gets the bind rows with wheres only. The sorts, group and limit arguments of this
            // method are applied nowhere, so the row order is whatever GetList returns with no
            // sort.
            List<MInputStyleBind> inputstylebindlist = GetList(key, wheres, null, null, null);
            // A separate parameter list for the join query, because GetWhere appends to whatever
            // list it is given.
            List<SQLiteParameter> parameters = new List<SQLiteParameter>();
            StringBuilder strSqlText = new StringBuilder();
            // Selects bind fields together with style titles, status, audit reason, picture, plan
            // name and group name from the joined tables.
            strSqlText = new StringBuilder("SELECT [b].[Binduuid],[b].[BindId],[b].[Styleuuid], [s].[MainTitle],[s].[SubTitle],[pic].[Pic],[s].[Status],[s].[AuditFailedReason],[b].[Pause],[p].[CpcPlanName],[g].[GroupName] ");
            // The inner joins drop any bind with no matching plan, group, style or picture row.
            // Such binds still get a table row below, holding only their own columns. A style with
            // several picture rows yields several join rows for the same bind.
            strSqlText.Append(
                        " FROM [InputStyleBind] AS [b]" +
                        "INNER JOIN [Plan] AS [p] " +
                        "ON [b].[Planuuid] = [p].[Planuuid] " +
                        "INNER JOIN [Group] AS [g] " +
                        "ON [b].[Groupuuid] = [g].[Groupuuid] " +
                        "INNER JOIN [InputStyle]  AS [s] " +
                        "ON [b].[Styleuuid] = [s].[Styleuuid] " +
                        "INNER JOIN [InputStylePic]  AS [pic] " +
                        "ON [s].[Styleuuid] = [pic].[Styleuuid] ");
            // The same wheres filter the join query, so it covers the same binds that GetList
            // returned.
            MyTools.GetWhere(wheres, ref strSqlText, ref parameters);
            // Holds one string array per join row until the table rows are built.
            System.Collections.IList valuelist = new List<string[]>();
            // Not wrapped in a try, so a failing join query throws to the caller.
            using (SQLiteDataReader dataReader = ManagerSqlite.GetSQLiteDataReader(key, strSqlText.ToString(), parameters.ToArray()))
            {
                while (dataReader != null && dataReader.Read())
                {
                    // Index map: 0 binduuid, 1 main title, 2 sub title, 3 status, 4 audit failed
                    // reason, 5 plan name, 6 group name, 7 picture. The matching loop below relies
                    // on these positions.
                    string[] ds = new string[8];
                    ds[0] = dataReader[ColumnName.EInputStyleBind.binduuid.ToString()].ToString();
                    ds[1] = dataReader[ColumnName.EInputStyle.mainTitle.ToString()].ToString();
                    ds[2] = dataReader[ColumnName.EInputStyle.subTitle.ToString()].ToString();
                    ds[3] = dataReader[ColumnName.EInputStyle.status.ToString()].ToString();
                    ds[4] = dataReader[ColumnName.EInputStyle.auditFailedReason.ToString()].ToString();
                    ds[5] = dataReader["CpcPlanName"].ToString();
                    ds[6] = dataReader["GroupName"].ToString();
                    ds[7] = dataReader[ColumnName.EInputStylePic.pic.ToString()].ToString();
                    valuelist.Add(ds);
                }
            }
            // The table declares more columns than the loop fills, and any column a row never
            // assigns stays DBNull.
            DataTable aDataTable = new DataTable();
            aDataTable.Columns.Add(ColumnName.EInputStyleBind.binduuid.ToString(), typeof(string));
            aDataTable.Columns.Add(ColumnName.EInputStyleBind.bindid.ToString(), typeof(string));
            aDataTable.Columns.Add(ColumnName.EInputStyleBind.styleuuid.ToString(), typeof(string));
            aDataTable.Columns.Add(ColumnName.EInputStyleBind.styleid.ToString(), typeof(string));
            aDataTable.Columns.Add(ColumnName.EInputStyle.mainTitle.ToString(), typeof(string));
            aDataTable.Columns.Add(ColumnName.EInputStyle.mainTitleUrl.ToString(), typeof(string));
            aDataTable.Columns.Add(ColumnName.EInputStyle.mainTitleMobileUrl.ToString(), typeof(string));
            aDataTable.Columns.Add(ColumnName.EInputStyle.subTitle.ToString(), typeof(string));
            aDataTable.Columns.Add(ColumnName.EInputStyle.subTitleUrl.ToString(), typeof(string));
            aDataTable.Columns.Add(ColumnName.EInputStyle.subTitleMobileUrl.ToString(), typeof(string));
            aDataTable.Columns.Add(ColumnName.EInputStyle.status.ToString(), typeof(string));
            aDataTable.Columns.Add(ColumnName.EInputStyleBind.tag.ToString(), typeof(string));
            aDataTable.Columns.Add(ColumnName.EInputStyle.auditStatus.ToString(), typeof(string));
            aDataTable.Columns.Add(ColumnName.EInputStyleBind.planuuid.ToString(), typeof(DateTime));
            aDataTable.Columns.Add(ColumnName.EInputStyleBind.planid.ToString(), typeof(DateTime));
            aDataTable.Columns.Add(ColumnName.EInputStyleBind.groupuuid.ToString(), typeof(DateTime));
            aDataTable.Columns.Add(ColumnName.EInputStyleBind.groupid.ToString(), typeof(DateTime));
            aDataTable.Columns.Add(ColumnName.EInputStyleBind.pause.ToString(), typeof(string));
            aDataTable.Columns.Add(ColumnName.EInputStyleBind.pausetag.ToString(), typeof(string));
            aDataTable.Columns.Add(ColumnName.EInputStyleBind.pausebackup.ToString(), typeof(string));
            aDataTable.Columns.Add(ColumnName.EInputStyle.auditFailedReason.ToString(), typeof(string));
            aDataTable.Columns.Add(ColumnName.EInputStylePic.pic.ToString(), typeof(string));
            aDataTable.Columns.Add("PlanName", typeof(string));
            aDataTable.Columns.Add("GroupName", typeof(string));
            // Produces one table row per bind from GetList, whether or not the join found details
            // for it.
            foreach (MInputStyleBind inputstylebind in inputstylebindlist)
            {
                DataRow dar = aDataTable.NewRow();
                // The bind's own columns come from the model, so they are filled even when no join
                // row matches.
                dar[ColumnName.EInputStyleBind.binduuid.ToString()] = inputstylebind.Binduuid;
                dar[ColumnName.EInputStyleBind.bindid.ToString()] = inputstylebind.BindId;
                dar[ColumnName.EInputStyleBind.styleuuid.ToString()] = inputstylebind.Styleuuid;
                dar[ColumnName.EInputStyleBind.tag.ToString()] =(int)inputstylebind.Tag;
                dar[ColumnName.EInputStyleBind.pause.ToString()] = inputstylebind.Pause;
                // A linear scan with the first match winning. For example, if bind A appears twice
                // in the join because its style has two pictures, A gets the picture of the first
                // join row and the second is ignored.
                foreach (string[] ds in valuelist)
                {
                    // The join row is matched to the bind by comparing binduuid strings.
                    if (ds[0].ToString() == inputstylebind.Binduuid.ToString())
                    {
                        dar[ColumnName.EInputStyle.mainTitle.ToString()] = ds[1].ToString();
                        dar[ColumnName.EInputStyle.subTitle.ToString()] = ds[2].ToString();
                        dar[ColumnName.EInputStyle.status.ToString()] = ds[3].ToString();
                        dar[ColumnName.EInputStyle.auditFailedReason.ToString()] = ds[4].ToString();
                        dar["PlanName"] = ds[5].ToString();
                        dar["GroupName"] = ds[6].ToString();
                        dar[ColumnName.EInputStylePic.pic.ToString()] = ds[7].ToString();
                        break;
                    }
                }
                // The row is added whether or not a match was found.
                aDataTable.Rows.Add(dar);
            }
            return aDataTable;
        } 
        #endregion

        #region 更新Update
        /// <summary>
        /// Updates each bind by its binduuid, setting only the columns whose IsEnabled_ flag is on.
        /// All statements share one transaction, and tags are recounted afterwards for the groups
        /// in the list.
        /// </summary>
        public void Update(DBKey key, List<MInputStyleBind> list, AsyncCallback UpdateAsyncCallbackEvent)
        {
            // A null or empty list returns without a transaction or a callback.
            if (list == null || list.Count < 1) { return; }

            MyLog.DalSqlite.Print.Warn("Begin Update InputStyleBind");

            //执行回调事件result赋初值
            UpdateAsyncCallbackEvnetResult result = new UpdateAsyncCallbackEvnetResult();

            // Unlike Insert, the state is not set to Exec here; it is set only on success or
            // failure.
            result.Totality = list.Count;


            SQLiteConnection pSQLiteConnection = ManagerConnection.GetSQLiteConnection(key);
            using (DbTransaction trans = pSQLiteConnection.BeginTransaction())
            {
                try
                {
                    // Each distinct group uuid from the list is gathered for the recount after the
                    // commit.
                    HashSet<string> groupUuids = new HashSet<string>();
                    string bindUuidName = ColumnName.EInputStyleBind.binduuid.ToString();
                    string bindIdName = ColumnName.EInputStyleBind.bindid.ToString();
                    string styleUuidName = ColumnName.EInputStyleBind.styleuuid.ToString();
                    string styleIdName = ColumnName.EInputStyleBind.styleid.ToString();
                    string planUuidName = ColumnName.EInputStyleBind.planuuid.ToString();
                    string planIdName = ColumnName.EInputStyleBind.planid.ToString();
                    string groupUuidName = ColumnName.EInputStyleBind.groupuuid.ToString();
                    string groupIdName = ColumnName.EInputStyleBind.groupid.ToString();
                    string pauseName = ColumnName.EInputStyleBind.pause.ToString();
                    string pauseTagName = ColumnName.EInputStyleBind.pausetag.ToString();
                    string pauseBackupName = ColumnName.EInputStyleBind.pausebackup.ToString();
                    string tagName = ColumnName.EInputStyleBind.tag.ToString();

                    // Each element gets its own statement and parameter list, because the set of
                    // enabled columns can differ from one element to the next.
                    foreach (MInputStyleBind element in list)
                    {
                        //Sql语句
                        StringBuilder strSqlText = new StringBuilder();
                        List<SQLiteParameter> parameters = new List<SQLiteParameter>();

                        #region 更新sql语句：UPDATE [InputStyleBind] SET bindid = @bindid, styleuuid = @styleuuid, styleid = @styleid, planuuid = @planuuid, planid = @planid, groupuuid = @groupuuid, groupid = @groupid, pause = @pause, pausetag = @pausetag, pausebackup = @pausebackup, tag = @tag   WHERE [binduuid] = @binduuid
                        strSqlText.Append("UPDATE [InputStyleBind] SET ");
                        // The binduuid parameter is always added, because the WHERE clause always
                        // uses it, whichever columns are enabled.
                        parameters.Add(new SQLiteParameter { ParameterName = bindUuidName, Value = element.Binduuid, });
                        // Each enabled flag appends "column=@column," and its parameter. Disabled
                        // columns keep their stored values.
                        if (element.IsEnabled_BindId)
                        {
                            strSqlText.Append("" + bindIdName + "" + "=@" + bindIdName + ",");
                            parameters.Add(new SQLiteParameter { ParameterName = bindIdName, Value = element.BindId, });
                        }
                        if (element.IsEnabled_Styleuuid) 
                        {
                            strSqlText.Append("" + styleUuidName + "" + "=@" + styleUuidName + ",");
                            parameters.Add(new SQLiteParameter { ParameterName = styleUuidName, Value = element.Styleuuid, });
                        }
                        if (element.IsEnabled_StyleId) 
                        {
                            strSqlText.Append("" + styleIdName + "" + "=@" + styleIdName + ",");
                            parameters.Add(new SQLiteParameter { ParameterName = styleIdName, Value = element.StyleId, });
                        }
                        if (element.IsEnabled_Planuuid) 
                        {
                            strSqlText.Append("" + planUuidName + "" + "=@" + planUuidName + ",");
                            parameters.Add(new SQLiteParameter { ParameterName = planUuidName, Value = element.Planuuid, });
                        }
                        if (element.IsEnabled_PlanId) 
                        {
                            strSqlText.Append("" + planIdName + "" + "=@" + planIdName + ",");
                            parameters.Add(new SQLiteParameter { ParameterName = planIdName, Value = element.PlanId, });
                        }
                        if (element.IsEnabled_Groupuuid) 
                        {
                            strSqlText.Append("" + groupUuidName + "" + "=@" + groupUuidName + ",");
                            parameters.Add(new SQLiteParameter { ParameterName = groupUuidName, Value = element.Groupuuid, });
                        }
                        if (element.IsEnabled_GroupId) 
                        {
                            strSqlText.Append("" + groupIdName + "" + "=@" + groupIdName + ",");
                            parameters.Add(new SQLiteParameter { ParameterName = groupIdName, Value = element.GroupId, });
                        }
                        if (element.IsEnabled_Pause) 
                        {
                            strSqlText.Append("" + pauseName + "" + "=@" + pauseName + ",");
                            parameters.Add(new SQLiteParameter { ParameterName = pauseName, Value = element.Pause, });
                        }
                        if (element.IsEnabled_PauseTag) 
                        {
                            strSqlText.Append("" + pauseTagName + "" + "=@" + pauseTagName + ",");
                            parameters.Add(new SQLiteParameter { ParameterName = pauseTagName, Value = element.PauseTag, });
                        }
                        if (element.IsEnabled_PauseBackup) 
                        {
                            strSqlText.Append("" + pauseBackupName + "" + "=@" + pauseBackupName + ",");
                            parameters.Add(new SQLiteParameter { ParameterName = pauseBackupName, Value = element.PauseBackup, });
                        }
                        if (element.IsEnabled_Tag) 
                        {
                            strSqlText.Append("" + tagName + "" + "=@" + tagName + ",");
                            // Tag is bound as its integer value, matching how Insert stores it.
                            parameters.Add(new SQLiteParameter { ParameterName = tagName, Value =(int)element.Tag, });
                        }
                        // Drops the trailing comma. With only Pause and Tag enabled, the text
                        // becomes "UPDATE [InputStyleBind] SET pause=@pause,tag=@tag WHERE
                        // binduuid=@binduuid;".
                        if (strSqlText.ToString().EndsWith(","))
                        {
                            //移除最后一个字符
                            strSqlText.Remove(strSqlText.Length - 1, 1);
                        }

                        //where
                        strSqlText.Append(" WHERE " + bindUuidName + "=@" + bindUuidName);

                        // Every statement targets only the row whose binduuid equals the element's
                        // Binduuid; an unknown uuid updates nothing and does not fail.
                        strSqlText.Append(";");

                        #endregion

                        //执行更新
                        ManagerSqlite.ExecuteNonQuery(key, strSqlText.ToString(), parameters.ToArray());

                        //执行回调事件
                        if (UpdateAsyncCallbackEvent != null)//当有回调事件发生时
                        {
                            // Progress only counts when a callback exists, and it reports on every
                            // 1000th element.
                            result.CurrentNumber++;
                            if (result.CurrentNumber % (1000) == 0)
                                UpdateAsyncCallbackEvent.Invoke(new MyAsyncResult(result));
                        }

                        // The group added is the element's Groupuuid property, whether or not
                        // IsEnabled_Groupuuid is set.
                        if (!groupUuids.Contains(element.Groupuuid))
                        {
                            groupUuids.Add(element.Groupuuid);
                        }
                    }
                    MyLog.DalSqlite.Print.Warn("Commit Update InputStyleBind");
                    // The commit makes every enabled-column change visible at once; a failure
                    // before it rolls back all elements.
                    trans.Commit();
                    MyLog.DalSqlite.Print.Warn("End Update InputStyleBind");

                    //执行回调事件
                    result.State = MyAsyncCallbackModel.StateType.Success;
                    // The final report shows full progress, as in Insert.
                    result.CurrentNumber = result.Totality;
                    
                    // Here the success callback fires before the tag recount, whereas Insert
                    // recounts first and calls back afterwards.
                    if (UpdateAsyncCallbackEvent != null)
                    {
                        UpdateAsyncCallbackEvent.Invoke(new MyAsyncResult(result));
                    }

                    if (groupUuids != null && groupUuids.Count > 0)
                    {
                        // Recounts tags for the collected groups after the commit.
                        DOther.UpdateTagCountV2(key, groupUuids.ToList());
                    }
                }
                catch (Exception ex)
                {
                    // Failures are logged and rolled back. They are not rethrown, so only the
                    // callback's Fail state tells the caller.
                    MyLog.DalSqlite.Print.Debug("Rollback Update InputStyleBind", ex);
                    trans.Rollback();
                    result.State = MyAsyncCallbackModel.StateType.Fail;
                    if (UpdateAsyncCallbackEvent != null)
                    {
                        UpdateAsyncCallbackEvent.Invoke(new MyAsyncResult(result));
                    }
                }
                finally
                {
                    // Clears the local parameter only; the caller's list is untouched.
                    list = null;
                }
            }
        }
        #endregion


        #region GetNeedUpdateInputListByStyleuuids
        /// <summary>
        /// 获取指定样式对应对应的样式计划和样式分组数量
        /// </summary>
        /// <param name="key"></param>
        /// <param name="styleUuids"></param>
        /// <returns></returns>
        public List<MInputStyle> GetNeedUpdateInputListByStyleuuids(DBKey key, List<string> styleUuids)
        {
            // Returns, for each requested style, the number of distinct plans and groups its binds
            // use, leaving out binds whose Tag is 3. Null or empty input gives an empty list.
            if (styleUuids == null || styleUuids.Count == 0) { return new List<MInputStyle>(); }
            StringBuilder loStringBuilder = new StringBuilder();
            List<SQLiteParameter> parameteres = new List<SQLiteParameter>();
            List<MInputStyle> liststyle = new List<MInputStyle>();
            // COUNT(DISTINCT) counts each plan or group once per style, however many binds repeat
            // it.
            loStringBuilder = new StringBuilder("SELECT [Styleuuid], COUNT(DISTINCT[Planuuid]) AS [PlanCount], COUNT(DISTINCT[Groupuuid]) AS [GroupCount] FROM [InputStyleBind]");
            // This filter runs before grouping, so excluded rows count toward neither total.
            loStringBuilder.Append(" WHERE [Tag] != 3");
            loStringBuilder.Append(" GROUP  BY [Styleuuid]");
            // HAVING keeps only the requested styles. For the input ["a","b"], the clause becomes
            // "IN (@styleuuid0,@styleuuid1)".
            loStringBuilder.Append(" HAVING [Styleuuid] IN (");
            for (int i = 0; i < styleUuids.Count; i++)
            {
                if (i > 0) { loStringBuilder.Append(","); }
                loStringBuilder.Append("@styleuuid" + i);
                // One parameter per requested uuid, with the index in its name to keep the names
                // unique.
                parameteres.Add(new SQLiteParameter { ParameterName = "styleuuid" + i, Value = styleUuids[i], });
            }
            loStringBuilder.Append(")");
            // Not wrapped in a try, so a query failure throws to the caller.
            using (SQLiteDataReader dataReader = ManagerSqlite.GetSQLiteDataReader(key, loStringBuilder.ToString(), parameteres.ToArray()))
            {
                while (dataReader != null && dataReader.Read())
                {
                    MInputStyle temp = new MInputStyle();
                    temp.Styleuuid = MyConvert.ToString(dataReader[ColumnName.EInputStyleBind.styleuuid.ToString()]);
                    temp.PlanCount = MyConvert.ToInt(dataReader[ColumnName.EInputStyle.planCount.ToString()]);
                    temp.GroupCount = MyConvert.ToInt(dataReader[ColumnName.EInputStyle.groupCount.ToString()]);
                    // Removes each style found from the caller's own list, so after the call that
                    // list holds only the styles with no counted binds.
                    styleUuids.Remove(temp.Styleuuid);
                    liststyle.Add(temp);
                }
            }
            // The styles still in the list had no qualifying rows and get zero counts. For
            // ["a","b"], where only a has binds, using plans p1 and p2 in group g1, the result is
            // a with 2 and 1, then b with 0 and 0.
            foreach (string s in styleUuids)
            {
                MInputStyle temp = new MInputStyle();
                temp.Styleuuid = s;
                temp.PlanCount = 0;
                temp.GroupCount = 0;
                liststyle.Add(temp);
            }
            // Styles found by the query come first in reader order, followed by the zero-count
            // styles in their input order.
            return liststyle;
        }
        #endregion 
        #endregion
    }
}
