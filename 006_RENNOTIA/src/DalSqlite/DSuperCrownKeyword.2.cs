/*
 * Reads and writes rows of the SuperCrownKeyword table in the SQLite database selected by a DBKey,
 * converting them to and from MSuperCrownkeyword models. Reads build a SELECT from a WHERE
 * fragment supplied by the caller plus group, sort and limit text from DbTools, and map each
 * reader row by column name. Insert, Update, Delete and DataValidation run their statements inside
 * a transaction on the connection from ManagerConnection. After a successful commit they pass the
 * affected group uuids to DOther.UpdateLocalStateCount and DOther.UpdateTagCount, so per-group
 * counts follow the keyword rows. Batch writes report progress to an optional AsyncCallback
 * through a progress object whose State starts as Warning and ends as Successed or Failced.
 */
using RENNOTIA.Common;
using RENNOTIA.DalInterface;
using RENNOTIA.DalSqlite.Common;
using RENNOTIA.Log;
using RENNOTIA.Model;
using RENNOTIA.Model.ColumnName;
using RENNOTIA.Model.Common;
using RENNOTIA.Model.MelrorixEnum;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Text;
using System.Data.SQLite;

namespace RENNOTIA.DalSqlite
{
    /// <summary>
    /// Implements ISuperCrownkeyword without any instance fields, so each call gets its connection
    /// and database purely from the DBKey it is passed, and calls share no state through this
    /// object.
    /// </summary>
    public class DSuperCrownkeyword : ISuperCrownkeyword
    {
        #region ISuperCrownkeyword 成员
        /// <summary>
        /// 取DataTable  CpcPlanName为展现计划名称,GroupName为展现组名称
        /// </summary>
        /// <param name="wheres"></param>
        /// <param name="sorts"></param>
        /// <param name="group"></param>
        /// <param name="limit"></param>
        /// <returns></returns>
        public DataTable GetTableALL(DBKey key, string wheres, List<SqlSort> sorts, SqlGroup group, SqlLimit limit)
        {
            // Loads the full models first, using the same wheres text that is appended to the join
            // query below. The fragment must therefore be valid both against the bare
            // SuperCrownKeyword table and against the joined query with its p and g aliases.
            List<MSuperCrownkeyword> wordList = this.GetList(key, wheres, sorts, group, limit);
            // Keyed by KeywordId and filled while the join rows are read; if two rows share a
            // KeywordId, the later row's Keyworduuid replaces the earlier one.
            Dictionary<string, string> gid = new Dictionary<string, string>();
            
            var sbr = new StringBuilder();
            // The join supplies plan and group names. The group join matches on both Planuuid and
            // Groupuuid, so a keyword whose group is not found under its own plan produces no join
            // row at all.
            sbr = new StringBuilder("SELECT Keyworduuid,KeywordId,CpcPlanName,GroupName ");
            sbr.Append(" FROM [SuperCrownKeyword] ");
            sbr.Append("INNER JOIN [Plan] as p ");
            sbr.Append("ON [SuperCrownKeyword].[Planuuid] = p.[planuuid] ");
            sbr.Append("INNER JOIN [Group]  as g ");
            sbr.Append("ON [SuperCrownKeyword].[Planuuid] = g.[planuuid] and SuperCrownKeyword.[Groupuuid] = g.[Groupuuid] ");
            // Only the where text is appended here, with no group, sort or limit, so this query
            // can return more rows than the limited GetList call above; join rows for keywords
            // that are not in wordList are never used.
            sbr.Append(wheres);

            List<string[]> CpcLsit = new List<string[]>();
            using (SQLiteDataReader r = ManagerSqlite.GetSQLiteDataReader(key, sbr.ToString(), null))
            {
                // A null reader ends the loop at once and leaves CpcLsit empty, so every row in
                // the table then keeps DBNull in CpcPlanName and GroupName.
                while (r != null && r.Read())
                {
                    // Array layout: index 0 holds the keyword uuid, index 1 the plan name, index 2
                    // the group name and index 3 the plan name again. The matching loop below
                    // reads only indexes 0 to 2.
                    string[] qStrings = new string[4];
                    qStrings[0] = r["Keyworduuid"].ToString();
                    qStrings[1] = r["CpcPlanName"].ToString();
                    qStrings[2] = r["GroupName"].ToString();
                    qStrings[3] = r["CpcPlanName"].ToString();
                    gid[r["KeywordId"].ToString()] = r["Keyworduuid"].ToString();
                    CpcLsit.Add(qStrings);

                }
            }


            // The table columns are declared by hand and need not match the model's types. Enum
            // and short values go into string columns and are converted to text by DataTable on
            // assignment. IsShow is a long, Price a double, and the two times are DateTime.
            DataTable dataTable = new DataTable();
            dataTable.Columns.Add("Keyworduuid", typeof(string));
            dataTable.Columns.Add("Cpc", typeof(string));
            dataTable.Columns.Add("KeywordId", typeof(string));
            dataTable.Columns.Add("Planuuid", typeof(string));
            dataTable.Columns.Add("CpcPlanId", typeof(string));
            dataTable.Columns.Add("Groupuuid", typeof(string));
            dataTable.Columns.Add("GroupId", typeof(string));
            dataTable.Columns.Add("IsNew", typeof(string));
            dataTable.Columns.Add("IsShow", typeof(long));
            dataTable.Columns.Add("Status", typeof(string));
            dataTable.Columns.Add("Tag", typeof(string));
            dataTable.Columns.Add("LocalState", typeof(string));
            dataTable.Columns.Add("DeviceType", typeof(string));
            dataTable.Columns.Add("Price", typeof(double));
            dataTable.Columns.Add("PriceTag", typeof(string));
            dataTable.Columns.Add("PriceBackup", typeof(string));
            dataTable.Columns.Add("Pause", typeof(string));
            dataTable.Columns.Add("PauseTag", typeof(string));
            dataTable.Columns.Add("PauseBackup", typeof(string));
            dataTable.Columns.Add("CreateTime", typeof(DateTime));
            dataTable.Columns.Add("UpdateTime", typeof(DateTime));
            dataTable.Columns.Add("CpcPlanName", typeof(string));
            dataTable.Columns.Add("GroupName", typeof(string));
            dataTable.Columns.Add("CpcQuality", typeof(string));
            dataTable.Columns.Add("AuditFailedReason", typeof(string));
            dataTable.Columns.Add("NotShowReason", typeof(string));

            // Rows are added in wordList order, which is the order of GetList after its sort and
            // limit have been applied.
            foreach (MSuperCrownkeyword item in wordList)
            {
                DataRow dr = dataTable.NewRow();
                dr["Keyworduuid"] = item.Keyworduuid;//关键词uuid
                dr["Cpc"] = item.Cpc;//关键词名称
                dr["KeywordId"] = item.KeywordId;//关键词ID
                dr["Planuuid"] = item.Planuuid;
                dr["CpcPlanId"] = item.CpcPlanId;
                dr["Groupuuid"] = item.Groupuuid;//展现组uuid  
                dr["GroupId"] = item.GroupId;// 展现组ID
                dr["IsNew"] = item.IsNew;
                dr["IsShow"] = item.IsShow;
                // Each enum is cast to its integer value and then stored as text by the string
                // column. A member whose value is 2, for example, is stored as "2".
                dr["Status"] = (int)item.Status;
                dr["Tag"] = (int)item.Tag;
                dr["LocalState"] = (int)item.LocalState;
                dr["Price"] = item.Price;
                dr["PriceTag"] = item.PriceTag;
                dr["PriceBackup"] = item.PriceBackup;
                dr["Pause"] = item.Pause;
                dr["PauseTag"] = item.PauseTag;
                dr["PauseBackup"] = item.PauseBackup;
                dr["CreateTime"] = item.CreateTime;
                dr["UpdateTime"] = item.UpdateTime;
                dr["DeviceType"] = item.DeviceType;
                dr["CpcQuality"] = item.CpcQuality;
                dr["AuditFailedReason"] = item.AuditFailedReason;
                dr["NotShowReason"] = item.NotShowReason;
                // A linear search runs over all join rows for each keyword, and the first row with
                // a matching uuid wins. With 1000 keywords and 1000 join rows this can take up to
                // a million comparisons. Keywords with no match keep DBNull in both name columns.
                foreach (object[] oArr in CpcLsit)
                {
                    if (oArr[0].ToString() == item.Keyworduuid)
                    {
                        dr["CpcPlanName"] = oArr[1].ToString();
                        dr["GroupName"] = oArr[2].ToString();
                        break;
                    }
                }
                dataTable.Rows.Add(dr);
            }
            return dataTable;
        }
        /// <summary>
        /// 取列表
        /// </summary>
        /// <param name="wheres"></param>
        /// <param name="sorts"></param>
        /// <param name="limit"></param>
        /// <returns></returns>
        public List<MSuperCrownkeyword> GetList(DBKey key, string wheres, List<SqlSort> sorts, SqlGroup group, SqlLimit limit)
        {
            // Builds one SELECT *, reads every row into a model, and returns the models in the
            // order the query produced them. Any failure is logged and yields an empty list.
            StringBuilder sbr = new StringBuilder();
            List<MSuperCrownkeyword> lstM = new List<MSuperCrownkeyword>();
            Dictionary<string, MSuperCrownkeyword> dic = new Dictionary<string, MSuperCrownkeyword>();
            List<string> lstId = new List<string>();
            try
            {
                MyLog.DalSqlite.Print.Debug("Begin GetList");
                // The where text is appended exactly as given, so it must carry its own WHERE
                // keyword. DataValidation, for example, passes " Where RepeatTag in (...)". A null
                // or empty fragment selects every row, after which the DbTools group, sort and
                // limit clauses follow.
                sbr = new StringBuilder("SELECT * FROM [SuperCrownKeyword] ").Append(wheres).Append(DbTools.GroupToString(group)).Append(DbTools.SortToString(sorts)).Append(DbTools.LimitToString(limit));
                SQLiteConnection conn = ManagerConnection.GetSQLiteConnection(key);

                using (SQLiteDataReader reader = ManagerSqlite.GetSQLiteDataReader(key, sbr.ToString(), null))
                {
                    // A null reader yields no rows, and the method then returns an empty list.
                    while (reader != null && reader.Read())
                    {
                        // Every column is read by name, so a database whose table lacks any of
                        // these columns makes the indexer throw. That exception is caught below
                        // and the caller receives an empty list.
                        MSuperCrownkeyword model = new MSuperCrownkeyword();
                        model.Keyworduuid = MyConvert.ToString(reader["Keyworduuid"]);
                        model.Cpc = MyConvert.ToString(reader["Cpc"]);
                        model.KeywordId = MyConvert.ToLong(reader["KeywordId"]);
                        model.Planuuid = MyConvert.ToString(reader["Planuuid"]);
                        model.CpcPlanId = MyConvert.ToLong(reader["CpcPlanId"]);
                        model.Groupuuid = MyConvert.ToString(reader["Groupuuid"]);
                        model.GroupId = MyConvert.ToLong(reader["GroupId"]);
                        model.IsNew = MyConvert.ToShort(reader["IsNew"]);
                        model.IsShow = MyConvert.ToLong(reader["IsShow"]);
                        model.Status =(StatusAll) MyConvert.ToShort(reader["Status"]);
                        model.Tag = (OnlineType)MyConvert.ToShort(reader["Tag"]);
                        model.LocalState =(ErrorCode) MyConvert.ToShort(reader["LocalState"]);
                        model.DeviceType = MyConvert.ToShort(reader["DeviceType"]);
                        model.Price = MyConvert.ToDouble(reader["Price"]);
                        model.PriceTag =(ColumnState) MyConvert.ToShort(reader["PriceTag"]);
                        model.PriceBackup = MyConvert.ToDouble(reader["PriceBackup"]);
                        model.Pause = MyConvert.ToBool(reader["Pause"]);
                        model.PauseTag =(ColumnState) MyConvert.ToShort(reader["PauseTag"]);
                        model.PauseBackup = MyConvert.ToBool(reader["PauseBackup"]);
                        model.CreateTime = MyConvert.ToDateTime(reader["CreateTime"]);
                        model.UpdateTime = MyConvert.ToDateTime(reader["UpdateTime"]);
                        model.CpcQuality = MyConvert.ToLong(reader["CpcQuality"]);
                        model.AuditFailedReason = MyConvert.ToString(reader["AuditFailedReason"]);
                        model.NotShowReason = MyConvert.ToString(reader["NotShowReason"]);
                        model.RepeatTag = MyConvert.ToInt(reader["RepeatTag"]);
                        // Dictionary.Add throws on a repeated Keyworduuid. Because lstM is filled
                        // only after the reader loop finishes, one duplicate makes the whole call
                        // return an empty list rather than a partial one.
                        dic.Add(model.Keyworduuid, model);
                        // lstId records the query's row order separately, so the loop below can
                        // rebuild the list in exactly the order set by the SQL sort clause without
                        // relying on dictionary enumeration order.
                        lstId.Add(model.Keyworduuid);
                    }
                }
                foreach (string id in lstId)
                {
                    lstM.Add(dic[id]);
                }
            
            }
            catch (Exception ex)
            {
                // Only the message is logged; callers cannot tell a failed read from a query that
                // matched nothing, because both return an empty list.
                MyLog.DalSqlite.Print.Error(ex.Message);
            }
            finally
            {
                // Clearing the locals here does not affect lstM, which is still returned after the
                // finally block.
                dic = null;
                lstId = null;
                sbr = null;
            }
            return lstM;
        }
        /// <summary>
        /// 取列表
        /// </summary>
        /// <param name="wheres"></param>
        /// <param name="sorts"></param>
        /// <param name="limit"></param>
        /// <returns></returns>
        public List<MSuperCrownkeyword> GetList(DBKey key, List<SqlWhere> wheres, List<SqlSort> sorts, SqlGroup group, SqlLimit limit)
        {
            // Turns the structured conditions into a where fragment with DbTools.GetWhere, then
            // hands the resulting text to the string overload. Mapping, ordering and error
            // handling are therefore the same as in that overload.
            StringBuilder sbr = new StringBuilder();
            List<SQLiteParameter> pars = new List<SQLiteParameter>();
            DbTools.GetWhere(wheres, ref sbr, ref pars);
            return this.GetList(key, sbr.ToString(), sorts, group, limit);
        }
        /// <summary>
        /// 取列表
        /// </summary>
        /// <param name="wheres"></param>
        /// <param name="sorts"></param>
        /// <param name="limit"></param>
        /// <param name="columns"></param>
        /// <returns></returns>
        public List<MSuperCrownkeyword> GetList(DBKey key, string wheres, List<SqlSort> sorts, SqlGroup group, SqlLimit limit, ESuperCrownkeyword[] columns)
        {
            // Works like the string GetList but selects only the requested columns, and copies
            // into each model just the fields whose flags are set below. Fields that are not
            // copied keep their model defaults.
            StringBuilder sbr = new StringBuilder();
            List<MSuperCrownkeyword> lstM = new List<MSuperCrownkeyword>();
            Dictionary<string, MSuperCrownkeyword> dic = new Dictionary<string, MSuperCrownkeyword>();
            List<string> lstId = new List<string>();
            try
            {
                MyLog.DalSqlite.Print.Debug("Begin GetList");
                sbr.Append("SELECT ");
                // A null or empty column array selects every column. Otherwise the enum names are
                // joined by commas, so {Cpc, Price} produces "SELECT Cpc,Price".
                if (columns == null || columns.Length == 0)
                {
                    sbr.Append("*");
                }
                else
                {
                    foreach (ESuperCrownkeyword item in columns)
                    {
                        sbr.Append(item.ToString() + ",");
                    }
                    // Drops the comma left after the last column name, giving for example
                    // "Cpc,Price" instead of "Cpc,Price,".
                    if (sbr.ToString().EndsWith(","))
                    {
                        sbr.Remove(sbr.Length - 1, 1);
                    }
                }
                sbr.Append(" FROM [SuperCrownKeyword] ");
                sbr.Append(wheres);
                sbr.Append(DbTools.GroupToString(group));
                sbr.Append(DbTools.SortToString(sorts));
                sbr.Append(DbTools.LimitToString(limit));

                // One flag per mappable field. _IsValue0 is always true because Keyworduuid is the
                // dictionary key. A column list that leaves out Keyworduuid therefore makes the
                // read at the first mapping step throw, and the call returns an empty list.
                bool _IsValueAll = columns == null || columns.Length == 0;
                bool _IsValue0 = true;
                bool _IsValue1 = _IsValueAll;
                bool _IsValue2 = _IsValueAll;
                bool _IsValue3 = _IsValueAll;
                bool _IsValue4 = _IsValueAll;
                bool _IsValue5 = _IsValueAll;
                bool _IsValue6 = _IsValueAll;
                bool _IsValue7 = _IsValueAll;
                bool _IsValue8 = _IsValueAll;
                bool _IsValue9 = _IsValueAll;
                bool _IsValue12 = _IsValueAll;
                bool _IsValue13 = _IsValueAll;
                bool _IsValue14 = _IsValueAll;
                bool _IsValue15 = _IsValueAll;
                bool _IsValue16 = _IsValueAll;
                bool _IsValue17 = _IsValueAll;
                bool _IsValue18 = _IsValueAll;
                bool _IsValue19 = _IsValueAll;
                bool _IsValue20 = _IsValueAll;
                bool _IsValue21 = _IsValueAll;
                bool _IsValue22 = _IsValueAll;
                bool _IsValue23 = _IsValueAll;

                if (columns != null && columns.Length > 0)
                {
                    foreach (ESuperCrownkeyword item in columns)
                    {
                        // Sets the flag for each requested column. Members not listed here,
                        // including CpcQuality, AuditFailedReason and NotShowReason, fall to
                        // default: they are still selected in SQL but never copied into the model.
                        switch (item)
                        {
                            case ESuperCrownkeyword.KeywordId:
                                _IsValue1 = true;
                                break;
                            case ESuperCrownkeyword.Planuuid:
                                _IsValue2 = true;
                                break;
                            case ESuperCrownkeyword.Tag:
                                _IsValue3 = true;
                                break;
                            case ESuperCrownkeyword.CpcPlanId:
                                _IsValue4 = true;
                                break;
                            case ESuperCrownkeyword.Groupuuid:
                                _IsValue5 = true;
                                break;
                            case ESuperCrownkeyword.GroupId:
                                _IsValue6 = true;
                                break;
                            case ESuperCrownkeyword.IsNew:
                                _IsValue7 = true;
                                break;
                            case ESuperCrownkeyword.IsShow:
                                _IsValue8 = true;
                                break;
                            case ESuperCrownkeyword.RepeatTag:
                                _IsValue12 = true;
                                break;
                            case ESuperCrownkeyword.LocalState:
                                _IsValue13 = true;
                                break;
                            case ESuperCrownkeyword.Status:
                                _IsValue14 = true;
                                break;
                            case ESuperCrownkeyword.Price:
                                _IsValue16 = true;
                                break;
                            case ESuperCrownkeyword.PriceTag:
                                _IsValue17 = true;
                                break;
                            case ESuperCrownkeyword.PriceBackup:
                                _IsValue18 = true;
                                break;
                            case ESuperCrownkeyword.Pause:
                                _IsValue19 = true;
                                break;
                            case ESuperCrownkeyword.PauseTag:
                                _IsValue20 = true;
                                break;
                            case ESuperCrownkeyword.PauseBackup:
                                _IsValue21 = true;
                                break;
                            case ESuperCrownkeyword.CreateTime:
                                _IsValue22 = true;
                                break;
                            case ESuperCrownkeyword.UpdateTime:
                                _IsValue23 = true;
                                break;
                            case ESuperCrownkeyword.DeviceType:
                                _IsValue15 = true;
                                break;

                            case ESuperCrownkeyword.Cpc:
                                _IsValue9 = true;
                                break;
                            default:
                                break;
                        }
                    }
                }
                SQLiteConnection conn = ManagerConnection.GetSQLiteConnection(key);
                using (SQLiteDataReader reader = ManagerSqlite.GetSQLiteDataReader(key, sbr.ToString(), null))
                {
                    while (reader != null && reader.Read())
                    {
                        MSuperCrownkeyword model = new MSuperCrownkeyword();
                        // Each guarded read touches only columns that the SELECT included. Reading
                        // an unselected column by name would throw, so these guards and the column
                        // list must stay in step.
                        if (_IsValue0)
                        {
                            model.Keyworduuid = MyConvert.ToString(reader[ESuperCrownkeyword.Keyworduuid.ToString()]);
                        }
                        if (_IsValue9)
                        {
                            model.Cpc = MyConvert.ToString(reader[ESuperCrownkeyword.Cpc.ToString()]);
                        }
                        if (_IsValue1)
                        {
                            model.KeywordId = MyConvert.ToLong(reader[ESuperCrownkeyword.KeywordId.ToString()]);
                        }
                        if (_IsValue2)
                        {
                            model.Planuuid = MyConvert.ToString(reader[ESuperCrownkeyword.Planuuid.ToString()]);
                        }
                        if (_IsValue4)
                        {
                            model.CpcPlanId = MyConvert.ToLong(reader[ESuperCrownkeyword.CpcPlanId.ToString()]);
                        }
                        if (_IsValue5)
                        {
                            model.Groupuuid = MyConvert.ToString(reader[ESuperCrownkeyword.Groupuuid.ToString()]);
                        }
                        if (_IsValue6)
                        {
                            model.GroupId = MyConvert.ToLong(reader[ESuperCrownkeyword.GroupId.ToString()]);
                        }
                        if (_IsValue7)
                        {
                            model.IsNew = MyConvert.ToShort(reader[ESuperCrownkeyword.IsNew.ToString()]);
                        }
                        if (_IsValue8)
                        {
                            // IsShow is read with ToShort here, whereas the string overload uses
                            // ToLong for the same field.
                            model.IsShow = MyConvert.ToShort(reader[ESuperCrownkeyword.IsShow.ToString()]);
                        }
                        if (_IsValue3)
                        {
                            model.Tag = (OnlineType)MyConvert.ToShort(reader[ESuperCrownkeyword.Tag.ToString()]);
                        }
                        if (_IsValue14)
                        {
                            model.Status = (StatusAll)MyConvert.ToShort(reader[ESuperCrownkeyword.Status.ToString()]);
                        }
                        if (_IsValue13)
                        {
                            model.LocalState = (ErrorCode)MyConvert.ToShort(reader[ESuperCrownkeyword.LocalState.ToString()]);
                        }
                        if (_IsValue16)
                        {
                            model.Price = MyConvert.ToDouble(reader[ESuperCrownkeyword.Price.ToString()]);
                        }
                        if (_IsValue17)
                        {
                            model.PriceTag = (ColumnState)MyConvert.ToShort(reader[ESuperCrownkeyword.PriceTag.ToString()]);
                        }
                        if (_IsValue18)
                        {
                            model.PriceBackup = MyConvert.ToDouble(reader[ESuperCrownkeyword.PriceBackup.ToString()]);
                        }
                        if (_IsValue19)
                        {
                            model.Pause = MyConvert.ToBool(reader[ESuperCrownkeyword.Pause.ToString()]);
                        }
                        if (_IsValue20)
                        {
                            model.PauseTag = (ColumnState)MyConvert.ToShort(reader[ESuperCrownkeyword.PauseTag.ToString()]);
                        }
                        if (_IsValue21)
                        {
                            model.PauseBackup = MyConvert.ToBool(reader[ESuperCrownkeyword.PauseBackup.ToString()]);
                        }
                        if (_IsValue22)
                        {
                            model.CreateTime = MyConvert.ToDateTime(reader[ESuperCrownkeyword.CreateTime.ToString()]);
                        }
                        if (_IsValue23)
                        {
                            model.UpdateTime = MyConvert.ToDateTime(reader[ESuperCrownkeyword.UpdateTime.ToString()]);
                        }
                        if (_IsValue15)
                        {
                            model.DeviceType = MyConvert.ToShort(reader[ESuperCrownkeyword.DeviceType.ToString()]);
                        }
                        if (_IsValue12)
                        {
                            model.RepeatTag = MyConvert.ToInt(reader[ESuperCrownkeyword.RepeatTag.ToString()]);
                        }
                        // Same rule as in the other overload: a repeated Keyworduuid makes Add
                        // throw, and the caught exception leaves the returned list empty.
                        dic.Add(model.Keyworduuid, model);
                        lstId.Add(model.Keyworduuid);
                    }
                }
                // Rebuilds the result in reader order from the dictionary, mirroring the string
                // overload.
                foreach (string id in lstId)
                {
                    lstM.Add(dic[id]);
                }
            }
            catch (Exception ex)
            {
                MyLog.DalSqlite.Print.Error(ex.Message);
            }
            finally
            {
                dic = null;
                lstId = null;
                sbr = null;
            }
            return lstM;
        }
        /// <summary>
        /// 插入
        /// </summary>
        /// <param name="list"></param>
        public List<MSuperCrownkeyword> Insert(DBKey key, List<MSuperCrownkeyword> list, AsyncCallback InsertAsyncCallbackEvent)
        {
            // A null or empty input returns a new empty list rather than the argument, and no
            // callback is raised.
            if (list == null || list.Count < 1)
            {
                return new List<MSuperCrownkeyword>();
            }
            MyLog.DalSqlite.Print.Debug("Begin Insert SuperCrownKeyword");
            // Progress starts in the Warning state with Totality set to the batch size.
            // CurrentNumber is raised only while a callback is supplied.
            InsertAsyncCallbackEventResult progress = new InsertAsyncCallbackEventResult();
            progress.State = MyAsyncCallbackModel.StateType.Warning;
            progress.Totality = list.Count;
            SQLiteConnection conn = ManagerConnection.GetSQLiteConnection(key);
            // The whole batch runs in one transaction: either every row commits together, or the
            // catch below rolls all of them back.
            using (DbTransaction tran = conn.BeginTransaction())
            {
                try
                {
                    List<string> groupuuids = new List<string>();
                    StringBuilder sbrString = new StringBuilder();
                    StringBuilder sbrValues = new StringBuilder();
                    StringBuilder sqlstring = new StringBuilder();

                    // The column names come from the ESuperCrownkeyword enum, so the SQL text, the
                    // parameter names and the values assigned below all stay tied to the same enum
                    // members.
                    string Keyworduuid = ESuperCrownkeyword.Keyworduuid.ToString();
                    string Cpc = ESuperCrownkeyword.Cpc.ToString();
                    string KeywordId = ESuperCrownkeyword.KeywordId.ToString();
                    string Pause = ESuperCrownkeyword.Pause.ToString();
                    string CpcPlanId = ESuperCrownkeyword.CpcPlanId.ToString();
                    string Groupuuid = ESuperCrownkeyword.Groupuuid.ToString();
                    string GroupId = ESuperCrownkeyword.GroupId.ToString();
                    string IsNew = ESuperCrownkeyword.IsNew.ToString();
                    string IsShow = ESuperCrownkeyword.IsShow.ToString();
                    string Status = ESuperCrownkeyword.Status.ToString();
                    string Tag = ESuperCrownkeyword.Tag.ToString();
                    string LocalState = ESuperCrownkeyword.LocalState.ToString();
                    string Price = ESuperCrownkeyword.Price.ToString();
                    string PriceTag = ESuperCrownkeyword.PriceTag.ToString();
                    string PriceBackup = ESuperCrownkeyword.PriceBackup.ToString();
                    string Planuuid = ESuperCrownkeyword.Planuuid.ToString();
                    string PauseTag = ESuperCrownkeyword.PauseTag.ToString();
                    string PauseBackup = ESuperCrownkeyword.PauseBackup.ToString();
                    string CreateTime = ESuperCrownkeyword.CreateTime.ToString();
                    string UpdateTime = ESuperCrownkeyword.UpdateTime.ToString();
                    string AuditFailedReason = ESuperCrownkeyword.AuditFailedReason.ToString();
                    string NotShowReason = ESuperCrownkeyword.NotShowReason.ToString();
                    string DeviceType = ESuperCrownkeyword.DeviceType.ToString();
                    string CpcQuality = ESuperCrownkeyword.CpcQuality.ToString();//质量度
                    string RepeatTag = ESuperCrownkeyword.RepeatTag.ToString();

                    #region ""
                    // The column list and the VALUES list must keep the same 25 entries in the
                    // same order. Each placeholder is "@" plus the column name, matching the
                    // parameters created below.
                    sbrString.Append("INSERT INTO [SuperCrownKeyword] (");
                    sbrString.Append(Keyworduuid + ",");//关键词uuid
                    sbrString.Append(Cpc + ",");//关键词名称
                    sbrString.Append(KeywordId + ",");//关键词ID
                    sbrString.Append(Planuuid + ",");
                    sbrString.Append(CpcPlanId + ",");
                    sbrString.Append(Groupuuid + ",");//展现组uuid  
                    sbrString.Append(GroupId + ",");// 展现组ID
                    sbrString.Append(IsNew + ",");// 是否是新新关键词
                    sbrString.Append(IsShow + ",");
                    sbrString.Append(Tag + ",");
                    sbrString.Append(LocalState + ",");
                    sbrString.Append(Status + ",");
                    sbrString.Append(Price + ",");
                    sbrString.Append(PriceTag + ",");
                    sbrString.Append(PriceBackup + ",");
                    sbrString.Append(Pause + ",");
                    sbrString.Append(PauseTag + ",");
                    sbrString.Append(PauseBackup + ",");
                    sbrString.Append(CreateTime + ",");
                    sbrString.Append(UpdateTime + ",");
                    sbrString.Append(AuditFailedReason + ",");
                    sbrString.Append(NotShowReason + ",");
                    sbrString.Append(DeviceType + ",");//设备类型
                    sbrString.Append(CpcQuality + ",");//质量度
                    sbrString.Append(RepeatTag);

                    sbrString.Append(") VALUES (");
                    sbrString.Append("@" + Keyworduuid + ",");//关键词uuid
                    sbrString.Append("@" + Cpc + ",");//关键词名称
                    sbrString.Append("@" + KeywordId + ",");//关键词ID
                    sbrString.Append("@" + Planuuid + ",");
                    sbrString.Append("@" + CpcPlanId + ",");
                    sbrString.Append("@" + Groupuuid + ",");//展现组uuid
                    sbrString.Append("@" + GroupId + ",");//展现组ID
                    sbrString.Append("@" + IsNew + ",");// 是否是新新关键词
                    sbrString.Append("@" + IsShow + ",");
                    sbrString.Append("@" + Tag + ",");
                    sbrString.Append("@" + LocalState + ",");
                    sbrString.Append("@" + Status + ",");//网关返回审核状态
                    sbrString.Append("@" + Price + ",");
                    sbrString.Append("@" + PriceTag + ",");
                    sbrString.Append("@" + PriceBackup + ",");
                    sbrString.Append("@" + Pause + ",");
                    sbrString.Append("@" + PauseTag + ",");
                    sbrString.Append("@" + PauseBackup + ",");
                    sbrString.Append("@" + CreateTime + ",");
                    sbrString.Append("@" + UpdateTime + ",");
                    sbrString.Append("@" + AuditFailedReason + ",");
                    sbrString.Append("@" + NotShowReason + ",");
                    sbrString.Append("@" + DeviceType + ",");//设备类型
                    sbrString.Append("@" + CpcQuality + ",");//质量度
                    sbrString.Append("@" + RepeatTag);

                    sbrString.Append(");");
                    #endregion

                    using (SQLiteCommand command = new SQLiteCommand())
                    {
                        command.Connection = conn;
                        command.CommandText = sbrString.ToString();
                        // Each parameter is created once, named after its column, and looked up by
                        // that name for every item. Only the Value properties change between rows.
                        command.Parameters.Add(new SQLiteParameter(Keyworduuid));
                        command.Parameters.Add(new SQLiteParameter(Cpc));
                        command.Parameters.Add(new SQLiteParameter(KeywordId));
                        command.Parameters.Add(new SQLiteParameter(Planuuid));
                        command.Parameters.Add(new SQLiteParameter(CpcPlanId));
                        command.Parameters.Add(new SQLiteParameter(Groupuuid));
                        command.Parameters.Add(new SQLiteParameter(GroupId));
                        command.Parameters.Add(new SQLiteParameter(IsNew));
                        command.Parameters.Add(new SQLiteParameter(IsShow));
                        command.Parameters.Add(new SQLiteParameter(Tag));
                        command.Parameters.Add(new SQLiteParameter(LocalState));
                        command.Parameters.Add(new SQLiteParameter(Status));
                        command.Parameters.Add(new SQLiteParameter(Price));
                        command.Parameters.Add(new SQLiteParameter(PriceTag));
                        command.Parameters.Add(new SQLiteParameter(PriceBackup));
                        command.Parameters.Add(new SQLiteParameter(Pause));
                        command.Parameters.Add(new SQLiteParameter(PauseTag));
                        command.Parameters.Add(new SQLiteParameter(PauseBackup));
                        command.Parameters.Add(new SQLiteParameter(CreateTime));
                        command.Parameters.Add(new SQLiteParameter(UpdateTime));
                        command.Parameters.Add(new SQLiteParameter(AuditFailedReason));
                        command.Parameters.Add(new SQLiteParameter(NotShowReason));
                        command.Parameters.Add(new SQLiteParameter(DeviceType));
                        command.Parameters.Add(new SQLiteParameter(CpcQuality));
                        command.Parameters.Add(new SQLiteParameter(RepeatTag));
                        // The statement is prepared once and reused for every item in the list.
                        command.Prepare();
                        foreach (MSuperCrownkeyword item in list)
                        {
                            // A missing uuid is generated and written back onto the caller's
                            // object, so the returned list carries the new uuids.
                            if (string.IsNullOrEmpty(item.Keyworduuid))
                            {
                                item.Keyworduuid = UUIDGenerator.NewUUID(key, UUIDGeneratorType.SuperCrownkeyword);
                            }
                            command.Parameters[Keyworduuid].Value = item.Keyworduuid;
                            command.Parameters[Cpc].Value = item.Cpc;
                            command.Parameters[KeywordId].Value = item.KeywordId;
                            command.Parameters[Groupuuid].Value = item.Groupuuid;
                            command.Parameters[Planuuid].Value = item.Planuuid;
                            command.Parameters[CpcPlanId].Value = item.CpcPlanId;
                            command.Parameters[GroupId].Value = item.GroupId;
                            // IsNew is not taken from item.IsNew. It is derived from Tag: 1 when
                            // Tag is Enabled or AddUpdate, 0 for any other Tag value.
                            command.Parameters[IsNew].Value = item.Tag == OnlineType.Enabled || item.Tag == OnlineType.AddUpdate ? 1 : 0;
                            command.Parameters[IsShow].Value = item.IsShow;
                            command.Parameters[Tag].Value = (int)item.Tag;
                            command.Parameters[LocalState].Value = (int)item.LocalState;
                            command.Parameters[Status].Value = (int)item.Status;

                            command.Parameters[Price].Value = item.Price;
                            command.Parameters[PriceTag].Value = (int)item.PriceTag;
                            command.Parameters[PriceBackup].Value = item.PriceBackup;
                            command.Parameters[Pause].Value = item.Pause;
                            command.Parameters[PauseTag].Value = (int)item.PauseTag;
                            command.Parameters[PauseBackup].Value = item.PauseBackup;
                            command.Parameters[CreateTime].Value = item.CreateTime;
                            command.Parameters[UpdateTime].Value = item.UpdateTime;
                            command.Parameters[AuditFailedReason].Value = item.AuditFailedReason;
                            command.Parameters[NotShowReason].Value = item.NotShowReason;
                            command.Parameters[DeviceType].Value = item.DeviceType;
                            command.Parameters[CpcQuality].Value = item.CpcQuality;
                            command.Parameters[RepeatTag].Value = item.RepeatTag;
                            // If any row fails here, the exception skips the commit and the catch
                            // rolls back every row already inserted in this batch.
                            command.ExecuteNonQuery();
                            if (InsertAsyncCallbackEvent != null)
                            {
                                // The pre-increment counts the current row before the test, so
                                // with 12000 items callbacks fire at 5000 and 10000, followed by
                                // the final Successed callback with CurrentNumber set to 12000.
                                if (++progress.CurrentNumber % 5000 == 0)
                                {
                                    InsertAsyncCallbackEvent.Invoke(new MyAsyncResult(progress));
                                }
                            }

                            // Collects each distinct group uuid with a linear Contains check, so
                            // the count updates after the commit touch every group the batch wrote
                            // to.
                            if (!groupuuids.Contains(item.Groupuuid))
                            {
                                groupuuids.Add(item.Groupuuid);
                            }
                        }
                    }
                    MyLog.DalSqlite.Print.Debug("Commit Insert SuperCrownKeyword");
                    tran.Commit();
                    MyLog.DalSqlite.Print.Debug("End Insert SuperCrownKeyword");
                    // Group counts are refreshed only after the commit, so DOther reads the newly
                    // inserted rows.
                    if (groupuuids != null && groupuuids.Count > 0)
                    {
                        DOther.UpdateLocalStateCount(key, groupuuids);
                        DOther.UpdateTagCount(key, groupuuids);
                    }
                    progress.State = MyAsyncCallbackModel.StateType.Successed;
                    progress.CurrentNumber = progress.Totality;
                    if (InsertAsyncCallbackEvent != null)
                    {
                        InsertAsyncCallbackEvent.Invoke(new MyAsyncResult(progress));
                    }
                }
                catch (Exception ex)
                {
                    // The batch is rolled back and the caller is told Failced through the
                    // callback. The exception is swallowed unless its message contains "database
                    // or disk is full", in which case it is thrown again.
                    MyLog.DalSqlite.Print.Error("Rollback Insert SuperCrownKeyword", ex);
                    tran.Rollback();
                    progress.State = MyAsyncCallbackModel.StateType.Failced;
                    if (InsertAsyncCallbackEvent != null)
                    {
                        InsertAsyncCallbackEvent.Invoke(new MyAsyncResult(progress));
                    }
                    if (ex.Message.Contains("database or disk is full"))
                    {
                        throw ex;
                    }
                }
                // Returns the same list both after success and after a swallowed failure, so only
                // the callback state shows whether the rows were stored.
                return list;
            }
        }


        /// <summary>
        /// 更新
        /// </summary>
        /// <param name="list"></param>
        public void Update(DBKey key, List<MSuperCrownkeyword> list, DeviceType devicetype, AsyncCallback UpdateAsyncCallbackEvent)
        {
            // A null or empty list returns at once, with no transaction and no callback.
            if (list == null || list.Count < 1)
            {
                return;
            }
            MyLog.DalSqlite.Print.Warn("Begin Update SuperCrownKeyword");
            UpdateAsyncCallbackEvnetResult progress = new UpdateAsyncCallbackEvnetResult();
            // The progress Tag selects the PC stage only for DeviceType.PC; every other device
            // type reports the feed stage.
            progress.Tag = devicetype == DeviceType.PC ? EnumUpdateQualityProgressType.pc关键词上传过程 : EnumUpdateQualityProgressType.feed关键词上传过程;
            progress.State = MyAsyncCallbackModel.StateType.Warning;
            progress.Totality = list.Count;
            SQLiteConnection conn = ManagerConnection.GetSQLiteConnection(key);
            // Update and Delete both lock the connection object, so the two are serialized against
            // each other on the same connection within this process.
            lock (conn)
            {
            using (DbTransaction tran = conn.BeginTransaction())
            {
                try
                {
                    List<string> groupuuids = new List<string>();
                    string Keyworduuid = ESuperCrownkeyword.Keyworduuid.ToString();
                    string Cpc = ESuperCrownkeyword.Cpc.ToString();
                    string KeywordId = ESuperCrownkeyword.KeywordId.ToString();
                    string Groupuuid = ESuperCrownkeyword.Groupuuid.ToString();
                    string Pause = ESuperCrownkeyword.Pause.ToString();
                    string PauseTag = ESuperCrownkeyword.PauseTag.ToString();
                    string PauseBackup = ESuperCrownkeyword.PauseBackup.ToString();
                    string CpcPlanId = ESuperCrownkeyword.CpcPlanId.ToString();
                    string GroupId = ESuperCrownkeyword.GroupId.ToString();
                    string IsNew = ESuperCrownkeyword.IsNew.ToString();
                    string IsShow = ESuperCrownkeyword.IsShow.ToString();
                    string Status = ESuperCrownkeyword.Status.ToString();
                    string Tag = ESuperCrownkeyword.Tag.ToString();
                    string TagBackup = ESuperCrownkeyword.TagBackup.ToString();
                    string LocalState = ESuperCrownkeyword.LocalState.ToString();
                    string Price = ESuperCrownkeyword.Price.ToString();
                    string PriceTag = ESuperCrownkeyword.PriceTag.ToString();
                    string PriceBackup = ESuperCrownkeyword.PriceBackup.ToString();
                    string Planuuid = ESuperCrownkeyword.Planuuid.ToString();
                    string CreateTime = ESuperCrownkeyword.CreateTime.ToString();
                    string UpdateTime = ESuperCrownkeyword.UpdateTime.ToString();
                    string DeviceType = ESuperCrownkeyword.DeviceType.ToString();
                    string CpcQuality = ESuperCrownkeyword.CpcQuality.ToString();
                    string NotShowReason = ESuperCrownkeyword.NotShowReason.ToString();
                    string AuditFailedReason = ESuperCrownkeyword.AuditFailedReason.ToString();
                    string RepeatTag = ESuperCrownkeyword.RepeatTag.ToString();

                    foreach (MSuperCrownkeyword item in list)
                    {
                        // Each item gets its own UPDATE. A column is written only when the item's
                        // matching IsEnabled_ flag is set, so fields the caller did not enable
                        // keep their stored values.
                        StringBuilder sbrString = new StringBuilder();
                        List<SQLiteParameter> pars = new List<SQLiteParameter>();
                        sbrString.Append("UPDATE [SuperCrownKeyword] SET ");
                        // Keyworduuid is always written back to itself. This keeps the SET list
                        // non-empty, and the @Keyworduuid parameter also serves the WHERE clause.
                        // An item with only IsEnabled_Price produces "SET
                        // Keyworduuid=@Keyworduuid,Price=@Price WHERE Keyworduuid=@Keyworduuid;".
                        sbrString.Append(Keyworduuid + "=@" + Keyworduuid + ",");
                        pars.Add(new SQLiteParameter() { ParameterName = Keyworduuid, Value = item.Keyworduuid });
                        if (item.IsEnabled_Cpc)
                        {
                            sbrString.Append(Cpc + "=@" + Cpc + ",");//关键词名称
                            pars.Add(new SQLiteParameter() { ParameterName = Cpc, Value = item.Cpc });
                        }
                        if (item.IsEnabled_KeywordId)
                        {
                            sbrString.Append(KeywordId + "=@" + KeywordId + ",");//关键词ID
                            pars.Add(new SQLiteParameter() { ParameterName = KeywordId, Value = item.KeywordId });
                        }
                        if (item.IsEnabled_Planuuid)
                        {
                            sbrString.Append(Planuuid + "=@" + Planuuid + ",");
                            pars.Add(new SQLiteParameter() { ParameterName = Planuuid, Value = item.Planuuid });
                        }
                        if (item.IsEnabled_CpcPlanId)
                        {
                            sbrString.Append(CpcPlanId + "=@" + CpcPlanId + ",");
                            pars.Add(new SQLiteParameter() { ParameterName = CpcPlanId, Value = item.CpcPlanId });
                        }
                        if (item.IsEnabled_Groupuuid)
                        {
                            sbrString.Append(Groupuuid + "=@" + Groupuuid + ",");//展现组uuid
                            pars.Add(new SQLiteParameter() { ParameterName = Groupuuid, Value = item.Groupuuid });
                        }
                        if (item.IsEnabled_GroupId)
                        {
                            sbrString.Append(GroupId + "=@" + GroupId + ",");//展现组ID
                            pars.Add(new SQLiteParameter() { ParameterName = GroupId, Value = item.GroupId });
                        }
                        if (item.IsEnabled_IsNew)
                        {
                            sbrString.Append(IsNew + "=@" + IsNew + ",");//是否新创建
                            pars.Add(new SQLiteParameter() { ParameterName = IsNew, Value = item.IsNew });
                        }
                        if (item.IsEnabled_IsShow)
                        {
                            sbrString.Append(IsShow + "=@" + IsShow + ",");
                            pars.Add(new SQLiteParameter() { ParameterName = IsShow, Value = item.IsShow });
                        }
                        if (item.IsEnabled_Tag)
                        {
                            sbrString.Append(Tag + "=@" + Tag + ",");
                            // Enum-typed fields such as Tag, TagBackup, LocalState, Status,
                            // PriceTag and PauseTag are stored as their integer values.
                            pars.Add(new SQLiteParameter() { ParameterName = Tag, Value = (int)item.Tag });
                        }
                        if (item.IsEnabled_TagBackup)
                        {
                            sbrString.Append(TagBackup + "=@" + TagBackup + ",");
                            pars.Add(new SQLiteParameter() { ParameterName = TagBackup, Value = (int)item.TagBackup });
                        }
                        if (item.IsEnabled_LocalState)
                        {
                            sbrString.Append(LocalState + "=@" + LocalState + ",");//本地操作状态
                            pars.Add(new SQLiteParameter() { ParameterName = LocalState, Value = (int)item.LocalState });
                        }
                        if (item.IsEnabled_Status)
                        {
                            sbrString.Append(Status + "=@" + Status + ",");
                            pars.Add(new SQLiteParameter() { ParameterName = Status, Value = (int)item.Status });
                        }
                        if (item.IsEnabled_AuditFailedReason)
                        {
                            sbrString.Append(AuditFailedReason + "=@" + AuditFailedReason + ",");
                            pars.Add(new SQLiteParameter() { ParameterName = AuditFailedReason, Value = item.AuditFailedReason });
                        }
                        if (item.IsEnabled_RepeatTag)
                        {
                            sbrString.Append(RepeatTag + "=@" + RepeatTag + ",");
                            pars.Add(new SQLiteParameter() { ParameterName = RepeatTag, Value = item.RepeatTag });
                        }
                        if (item.IsEnabled_Price)
                        {
                            sbrString.Append(Price + "=@" + Price + ",");//普通关键词出价
                            pars.Add(new SQLiteParameter() { ParameterName = Price, Value = item.Price });
                        }
                        if (item.IsEnabled_PriceTag)
                        {
                            sbrString.Append(PriceTag + "=@" + PriceTag + ",");//普通关键词出价 状态
                            pars.Add(new SQLiteParameter() { ParameterName = PriceTag, Value = (int)item.PriceTag });
                        }
                        if (item.IsEnabled_PriceBackup)
                        {
                            sbrString.Append(PriceBackup + "=@" + PriceBackup + ",");//普通关键词出价 备份
                            pars.Add(new SQLiteParameter() { ParameterName = PriceBackup, Value = item.PriceBackup });
                        }
                        if (item.IsEnabled_Pause)
                        {
                            sbrString.Append(Pause + "=@" + Pause + ",");//暂停投放状态
                            pars.Add(new SQLiteParameter() { ParameterName = Pause, Value = item.Pause });
                        }
                        if (item.IsEnabled_PauseTag)
                        {
                            sbrString.Append(PauseTag + "=@" + PauseTag + ",");//暂停投放状态 新提交的状态
                            pars.Add(new SQLiteParameter() { ParameterName = PauseTag, Value = (int)item.PauseTag });
                        }
                        if (item.IsEnabled_PauseBackup)
                        {
                            sbrString.Append(PauseBackup + "=@" + PauseBackup + ",");//暂停投放状态 备份
                            pars.Add(new SQLiteParameter() { ParameterName = PauseBackup, Value = item.PauseBackup });
                        }
                        if (item.IsEnabled_CreateTime)
                        {
                            sbrString.Append(CreateTime + "=@" + CreateTime + ",");
                            pars.Add(new SQLiteParameter() { ParameterName = CreateTime, Value = item.CreateTime });
                        }
                        if (item.IsEnabled_UpdateTime)
                        {
                            sbrString.Append(UpdateTime + "=@" + UpdateTime + ",");
                            pars.Add(new SQLiteParameter() { ParameterName = UpdateTime, Value = item.UpdateTime });
                        }
                        if (item.IsEnabled_DeviceType)
                        {
                            sbrString.Append(DeviceType + "=@" + DeviceType + ",");
                            pars.Add(new SQLiteParameter() { ParameterName = DeviceType, Value = item.DeviceType });
                        }
                        if (item.IsEnabled_CpcQuality)
                        {
                            sbrString.Append(CpcQuality + "=@" + CpcQuality + ",");
                            pars.Add(new SQLiteParameter() { ParameterName = CpcQuality, Value = item.CpcQuality });
                        }
                        if (item.IsEnabled_NotShowReason)
                        {
                            sbrString.Append(NotShowReason + "=@" + NotShowReason + ",");
                            pars.Add(new SQLiteParameter() { ParameterName = NotShowReason, Value = item.NotShowReason });
                        }
                        // Because the Keyworduuid entry always ends with a comma, hasSet is true
                        // for every item, so the trailing comma is always trimmed and the
                        // statement always runs.
                        bool hasSet = sbrString.ToString().EndsWith(",");
                        if (hasSet)
                        {
                            sbrString.Remove(sbrString.Length - 1, 1);
                        }
                        sbrString.Append(" WHERE " + Keyworduuid + "=@" + Keyworduuid);
                        sbrString.Append(";");
                        if (hasSet)
                            ManagerSqlite.ExecuteNonQuery(key, sbrString.ToString(), pars.ToArray());
                        if (UpdateAsyncCallbackEvent != null)
                        {
                            // Raises progress every 1000 items, using the same pre-increment
                            // pattern as Insert. CurrentNumber stays at zero when no callback is
                            // given.
                            if (++progress.CurrentNumber % 1000 == 0)
                            {
                                UpdateAsyncCallbackEvent.Invoke(new MyAsyncResult(progress));
                            }
                        }
                        // The group uuid is taken from the model even when IsEnabled_Groupuuid is
                        // false, so the group counts are refreshed for whatever group value the
                        // item carries.
                        if (!groupuuids.Contains(item.Groupuuid))
                        {
                            groupuuids.Add(item.Groupuuid);
                        }
                    }
                    MyLog.DalSqlite.Print.Warn("Commit Update SuperCrownKeyword");
                    tran.Commit();
                    MyLog.DalSqlite.Print.Warn("End Update SuperCrownKeyword");
                    // The success callback fires before the group counts are refreshed, which is
                    // the reverse of the order used in Insert.
                    progress.State = MyAsyncCallbackModel.StateType.Successed;
                    progress.CurrentNumber = progress.Totality;
                    if (UpdateAsyncCallbackEvent != null)
                    {
                        UpdateAsyncCallbackEvent.Invoke(new MyAsyncResult(progress));
                    }
                    if (groupuuids != null && groupuuids.Count > 0)
                    {
                        DOther.UpdateLocalStateCount(key, groupuuids);
                        DOther.UpdateTagCount(key, groupuuids);
                    }
                }
                catch (Exception ex)
                {
                    // On failure this logs the error, reports Failced and returns without
                    // committing. The uncommitted transaction ends when the using block disposes
                    // it, and the exception is not rethrown.
                    MyLog.DalSqlite.Print.Error("Rollback Update SuperCrownKeyword", ex);
                    progress.State = MyAsyncCallbackModel.StateType.Failced;
                    if (UpdateAsyncCallbackEvent != null)
                    {
                        UpdateAsyncCallbackEvent.Invoke(new MyAsyncResult(progress));
                    }
                    return;
                }
                finally
                {
                    // Setting list to null only clears the parameter; the caller's list and its
                    // items are untouched.
                    list = null;
                }
            }
            }
        }
        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="wheres"></param>
        public void Delete(DBKey key, string wheres, AsyncCallback DeleteAsyncCallbackEvnet)
        {
            MyLog.DalSqlite.Print.Debug("Begin Delete SuperCrownKeyword");
            DeleteAsyncCallbackEvnetResult progress = new DeleteAsyncCallbackEvnetResult();
            progress.State = MyAsyncCallbackModel.StateType.Warning;
            SQLiteConnection conn = ManagerConnection.GetSQLiteConnection(key);
            lock (conn)
            {
            using (DbTransaction tran = conn.BeginTransaction())
            {
                StringBuilder sqlstring = new StringBuilder();
                StringBuilder sqlstring_LogDelete = new StringBuilder();
                try
                {
                    // The where text is appended raw and must begin with WHERE. A null fragment
                    // leaves just "DELETE FROM SuperCrownKeyword", which removes every row, and in
                    // that case no group uuids are collected for the count refresh.
                    sqlstring.Append("DELETE FROM SuperCrownKeyword ").Append(wheres);
                    List<string> Planuuids = new List<string>();
                    if (wheres != null)
                    {
                        // Group uuids are read before the delete runs, because the rows naming
                        // them are gone afterwards. The variable holds group uuids despite its
                        // name, and it is null when that lookup fails.
                        Planuuids = this.GetDistinctGroupUuids(key, wheres);
                    }
                    ManagerSqlite.ExecuteNonQuery(key, sqlstring.ToString(), null);
                    MyLog.DalSqlite.Print.Debug("Commit Delete SuperCrownKeyword");
                    tran.Commit();
                    MyLog.DalSqlite.Print.Debug("End Delete SuperCrownKeyword");
                    progress.State = MyAsyncCallbackModel.StateType.Successed;
                    progress.CurrentNumber = progress.Totality;
                    // The null and empty checks cover both a failed lookup and a delete with no
                    // where text. In either case the counts are left unchanged.
                    if (null != Planuuids && Planuuids.Count > 0)
                    {
                        DOther.UpdateLocalStateCount(key, Planuuids);
                        DOther.UpdateTagCount(key, Planuuids);
                    }
                    if (DeleteAsyncCallbackEvnet != null)
                    {
                        DeleteAsyncCallbackEvnet.Invoke(new MyAsyncResult(progress));
                    }
                    return;
                }
                catch (Exception ex)
                {
                    // Failure is logged at Debug level together with the full SQL, then rolled
                    // back and reported as Failced without rethrowing.
                    MyLog.DalSqlite.Print.Debug("Rollback Delete SuperCrownKeyword " + sqlstring.ToString(), ex);
                    tran.Rollback();
                    progress.State = MyAsyncCallbackModel.StateType.Failced;
                    if (DeleteAsyncCallbackEvnet != null)
                    {
                        DeleteAsyncCallbackEvnet.Invoke(new MyAsyncResult(progress));
                    }
                    return;
                }
                finally
                {
                    sqlstring = null;
                    wheres = null;
                }
            }
            }
        }
        /// <summary>
        /// 获取推广组UID
        /// </summary>
        public List<string> GetDistinctGroupUuids(DBKey key, string wheres)
        {
            // Returns the distinct group uuids of the matching rows. The result is an empty list
            // when nothing matches and null when the query fails, so callers must handle both.
            List<string> GroupUuids = new List<string>();
            List<SQLiteParameter> pars = new List<SQLiteParameter>();
            StringBuilder sbr = new StringBuilder();
            // The where text is concatenated as given and must start with WHERE; a null fragment
            // selects the groups of all keywords.
            sbr.Append("select DISTINCT groupuuid from [SuperCrownKeyword] " + wheres);

            try
            {
                using (SQLiteDataReader reader = ManagerSqlite.GetSQLiteDataReader(key, sbr.ToString(), null))
                {
                    while (reader.Read())
                    {
                        // A NULL group uuid becomes an empty string here, because DBNull.ToString
                        // returns "".
                        GroupUuids.Add(reader["Groupuuid"].ToString());
                    }
                }
            }
            catch (Exception ex)
            {
                MyLog.DalSqlite.Print.Error("ExecuteScalar SuperCrownKeyword " + sbr.ToString(), ex);
                return null;
            }
            finally
            {
                MyLog.DalSqlite.Print.Debug("End ExecuteScalar SuperCrownKeyword");
            }
            return GroupUuids;
        }
        /// <summary>
        /// 获取推广组UID
        /// </summary>
        public List<string> GetDistinctGroupUuids(DBKey key, List<SqlWhere> wheres)
        {
            // Same as the string overload, but the condition text and its parameters come from
            // DbTools.GetWhere, and the parameters are passed through to the reader.
            List<string> GroupUuids = new List<string>();
            List<SQLiteParameter> pars = new List<SQLiteParameter>();
            StringBuilder sbr = new StringBuilder();
            sbr.Append("select DISTINCT groupuuid from [SuperCrownKeyword] ");
            DbTools.GetWhere(wheres, ref sbr, ref pars);

            try
            {
                using (SQLiteDataReader reader = ManagerSqlite.GetSQLiteDataReader(key, sbr.ToString(), pars.ToArray()))
                {
                    while (reader.Read())
                    {
                        GroupUuids.Add(reader["Groupuuid"].ToString());
                    }
                }
            }
            catch (Exception ex)
            {
                MyLog.DalSqlite.Print.Error("ExecuteScalar SuperCrownKeyword " + sbr.ToString(), ex);
                // Returns null on failure, which is distinct from the empty list returned when no
                // row matches.
                return null;
            }
            finally
            {
                MyLog.DalSqlite.Print.Debug("End ExecuteScalar SuperCrownKeyword");
            }
            return GroupUuids;
        }
        /// <summary>
        /// 取指定行的值
        /// </summary>
        /// <param name="wheres"></param>
        /// <returns></returns>
        public object ExecuteScalar(DBKey key, string column, List<SqlWhere> wheres, List<SqlSort> sorts, SqlGroup group, SqlLimit limit)
        {
            // Selects the named column, or any expression passed as column, with the structured
            // conditions applied, and returns the single value produced by
            // ManagerSqlite.ExecuteScalar.
            MyLog.DalSqlite.Print.Debug("Begin ExecuteScalar SuperCrownKeyword");
            StringBuilder sqlstring = new StringBuilder();
            List<SQLiteParameter> pars = new List<SQLiteParameter>();
            try
            {
                sqlstring.Append("SELECT " + column + " FROM [SuperCrownKeyword]");
                DbTools.GetWhere(wheres, ref sqlstring, ref pars);
                return ManagerSqlite.ExecuteScalar(key, sqlstring.ToString(), pars.ToArray());
            }
            catch (Exception ex)
            {
                MyLog.DalSqlite.Print.Debug("ExecuteScalar SuperCrownKeyword " + sqlstring.ToString(), ex);
                // Any failure is logged at Debug level and turned into null, so a null result can
                // also mean the query failed.
                return null;
            }
            finally
            {
                sqlstring = null;
                pars = null;
                wheres = null;
                MyLog.DalSqlite.Print.Debug("End ExecuteScalar SuperCrownKeyword");
            }
        }
        /// <summary>
        /// 取指定行的值
        /// </summary>
        /// <param name="wheres"></param>
        /// <returns></returns>
        public object ExecuteScalarCustom(DBKey key, string queryString)
        {
            // Runs the caller's complete query unchanged and returns its scalar result, or null
            // after logging if it throws.
            MyLog.DalSqlite.Print.Debug("Begin ExecuteScalar SuperCrownKeyword");
            try
            {
                return ManagerSqlite.ExecuteScalar(key, queryString);
            }
            catch (Exception ex)
            {
                MyLog.DalSqlite.Print.Debug("ExecuteScalar SuperCrownKeyword " + queryString, ex);
                return null;
            }
            finally
            {
                MyLog.DalSqlite.Print.Debug("End ExecuteScalar SuperCrownKeyword");
            }
        }
        /// <summary>
        /// 执行增删改
        /// </summary>
        public void ExecuteNonQuery(DBKey key, string sqlString)
        {
            // Runs the caller's complete statement inside its own transaction. Unlike the overload
            // below, a failure is logged and rethrown with throw, which keeps the original stack
            // trace.
            MyLog.DalSqlite.Print.Debug("Begin ExecuteNonQuery SuperCrownKeyword");
            try
            {
                SQLiteConnection conn = ManagerConnection.GetSQLiteConnection(key);
                // The commit is reached only if the statement succeeds. On failure the transaction
                // is disposed uncommitted before the exception propagates.
                using (DbTransaction tran = conn.BeginTransaction())
                {
                    ManagerSqlite.ExecuteNonQuery(key, sqlString);
                    tran.Commit();
                }
            }
            catch (Exception ex)
            {
                MyLog.DalSqlite.Print.Error("ExecuteNonQuery SuperCrownKeyword " + sqlString, ex);
                throw;
            }
            finally
            {
                MyLog.DalSqlite.Print.Debug("End ExecuteNonQuery SuperCrownKeyword");
            }
        }
        /// <summary>
        /// 执行增删改
        /// </summary>
        public void ExecuteNonQuery(DBKey key, string startSql, List<SqlWhere> wheres)
        {
            // Appends the structured conditions to a statement prefix, such as "UPDATE
            // SuperCrownKeyword SET Pause=1", and runs the result with the parameters GetWhere
            // produced. Failures are logged and swallowed, not rethrown.
            MyLog.DalSqlite.Print.Debug("Begin ExecuteNonQuery KeyWord");
            try
            {
                SQLiteConnection conn = ManagerConnection.GetSQLiteConnection(key);
                using (DbTransaction tran = conn.BeginTransaction())
                {
                    StringBuilder sbrString = new StringBuilder(startSql);
                    List<SQLiteParameter> pars = new List<SQLiteParameter>();
                    DbTools.GetWhere(wheres, ref sbrString, ref pars);
                    ManagerSqlite.ExecuteNonQuery(key, sbrString.ToString(), pars.ToArray());
                    tran.Commit();
                }
            }
            catch (Exception ex)
            {
                MyLog.DalSqlite.Print.Error("ExecuteNonQuery SuperCrownKeyword " + startSql, ex);
                return;
            }
            finally
            {
                MyLog.DalSqlite.Print.Debug("End ExecuteNonQuery SuperCrownKeyword");
            }
        }

        /// <summary>
        /// 获取符合条件的关键词，根据某个列分组.
        /// </summary>
        /// <param name="key"></param>
        /// <param name="keywordUuids"></param>
        /// <param name="column">分组的列</param>
        /// <returns></returns>
        public HashSet<int> GetDistinctColumnValuesByUuids(DBKey key, List<string> keywordUuids, ESuperCrownkeyword column)
        {
            // Returns the distinct integer values of one column across the given keyword uuids.
            // The HashSet removes duplicates, so three rows holding 1, 1 and 2 give {1, 2}.
            HashSet<int> _result = new HashSet<int>();
            SQLiteConnection conn = ManagerConnection.GetSQLiteConnection(key);
            using (DbTransaction tran = conn.BeginTransaction())
            {
                try
                {
                    using (SQLiteCommand command = new SQLiteCommand())
                    {
                        StringBuilder sbr = new StringBuilder();
                        // The uuids are joined with commas and inserted without quotes, so each
                        // one must already be text SQLite accepts inside an IN list.
                        for (int i = 0; i < keywordUuids.Count; i++)
                        {
                            sbr.Append(keywordUuids[i] + ",");
                        }
                        StringBuilder sbrString = new StringBuilder();
                        sbrString.Append(string.Format(@"select distinct " + column.ToString() + " from SuperCrownKeyword where Keyworduuid in ({0})", sbr.ToString().TrimEnd(',')));
                        command.Connection = conn;
                        command.CommandText = sbrString.ToString();
                        command.Prepare();

                        using (SQLiteDataReader reader = command.ExecuteReader())
                        {
                            // The transaction is committed as soon as the reader opens, since it
                            // wraps only this read; the rows are then read afterwards.
                            tran.Commit();

                            while (reader.Read())
                            {
                                // Each value passes through MyConvert.ToInt, so the chosen column
                                // must hold values that convert to int.
                                _result.Add(MyConvert.ToInt(reader[column.ToString()]));
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // A failure part-way through is logged, and the set is returned with whatever
                    // values were read before it, possibly none.
                    MyLog.DalSqlite.Print.Error(string.Format(@"GetCustomQuery{0} Keyword ", column.ToString()), ex);
                }
            }
            return _result;
        }

        /// <summary>
        /// Marks duplicate RepeatTag groups for one device type: tags that occur once get
        /// LocalState None and tags that occur more than once get KeywordRepeatScName. It then
        /// refreshes the counts for the group uuids the caller passes in.
        /// </summary>
        public void DataValidation(DBKey key, string[] groupuuids, string[] repeatTags, DeviceType deviceType)
        {
            // The repeat tags are joined raw into an IN list, so each one must be a literal SQLite
            // can read as is.
            string wheres = " Where RepeatTag in (" + string.Join(",", repeatTags) + ")";

            List<MSuperCrownkeyword> lstm = GetList(key, wheres, null, null, null);
            StringBuilder sbr = new StringBuilder(512);
            // Occurrences are counted only among rows of the given device type, but the outer
            // UPDATE filters on repeattag alone. With tags {7, 8}, where tag 7 occurs twice among
            // PC rows and tag 8 once, every row tagged 7 gets KeywordRepeatScName and every row
            // tagged 8 gets None, whatever its device type.
            switch (deviceType)
            {
                case DeviceType.PC:
                    // A tag with no rows of this device type appears in neither subquery, so both
                    // statements leave its rows unchanged.
                    sbr.Append("update SuperCrownKeyword set localstate=" + ((int)ErrorCode.None).ToString() + @" where repeattag in (" + string.Join(",", repeatTags) + @")  and repeattag in (select repeattag from (select repeattag,count(1) as num from SuperCrownKeyword where repeattag in (" + string.Join(",", repeatTags) + ") and devicetype =" + ((int)DeviceType.PC).ToString() + @" group by repeattag) as t where t.num <= 1);");
                    sbr.Append("update SuperCrownKeyword set localstate=" + ((int)ErrorCode.KeywordRepeatScName).ToString() + @" where repeattag in (" + string.Join(",", repeatTags) + @")  and repeattag in (select repeattag from (select repeattag,count(1) as num from SuperCrownKeyword where repeattag in (" + string.Join(",", repeatTags) + ") and devicetype =" + ((int)DeviceType.PC).ToString() + @" group by repeattag) as t where t.num > 1);");
                    break;
                case DeviceType.MOBILE:
                    sbr.Append("update SuperCrownKeyword set localstate=" + ((int)ErrorCode.None).ToString() + @" where repeattag in (" + string.Join(",", repeatTags) + @")  and repeattag in (select repeattag from (select repeattag,count(1) as num from SuperCrownKeyword where repeattag in (" + string.Join(",", repeatTags) + ") and devicetype =" + ((int)DeviceType.MOBILE).ToString() + @" group by repeattag) as t where t.num <= 1);");
                    sbr.Append("update SuperCrownKeyword set localstate=" + ((int)ErrorCode.KeywordRepeatScName).ToString() + @" where repeattag in (" + string.Join(",", repeatTags) + @")  and repeattag in (select repeattag from (select repeattag,count(1) as num from SuperCrownKeyword where repeattag in (" + string.Join(",", repeatTags) + ") and devicetype =" + ((int)DeviceType.MOBILE).ToString() + @" group by repeattag) as t where t.num > 1);");
                    break;
            }

            // Any device type other than PC and MOBILE leaves the builder empty, so the method
            // returns without touching the database.
            if (sbr.Length == 0)
            {
                return;
            }
            SQLiteConnection conn = ManagerConnection.GetSQLiteConnection(key);
            // The transaction is not in a using block; it is committed on success or explicitly
            // rolled back in the catch.
            DbTransaction tran = conn.BeginTransaction();
            try
            {
                ManagerSqlite.ExecuteNonQuery(key, sbr.ToString());
                tran.Commit();
                // The groups to refresh come from the caller rather than from the updated rows,
                // and are skipped when the array is empty.
                if (groupuuids.Length != 0)
                {
                    DOther.UpdateLocalStateCount(key, new List<string>(groupuuids));
                    DOther.UpdateTagCount(key, new List<string>(groupuuids));
                }
            }
            catch (Exception ex)
            {
                MyLog.DalSqlite.Print.Error("DataValidation SuperCrownKeyword " + sbr.ToString(), ex);
                tran.Rollback();
            }
        }

        public HashSet<int> GetCustomQueryLocalState(DBKey key, String sqlstring)
        {
            // The caller's query must return a LocalState column. Values are converted to int and
            // collected without duplicates, and exceptions are not caught here.
            HashSet<int> _result = new HashSet<int>();
            using (SQLiteDataReader reader = ManagerSqlite.GetSQLiteDataReader(key, sqlstring, null))
            {
                while (reader.Read())
                {
                    _result.Add(MyConvert.ToInt(reader[ESuperCrownkeyword.LocalState.ToString()]));
                }
            }
            return _result;
        }
        public List<String> GetCustomQuery(DBKey key, String sqlstring, System.Data.SQLite.SQLiteParameter[] parameters = null)
        {
            // The caller's query must return a Keyworduuid column; rows are returned in reader
            // order and may repeat. The optional parameters are passed to the reader unchanged.
            List<String> _result = new List<String>();
            using (SQLiteDataReader reader = ManagerSqlite.GetSQLiteDataReader(key, sqlstring, parameters))
            {
                while (reader.Read())
                {
                    _result.Add(reader[ESuperCrownkeyword.Keyworduuid.ToString()].ToString());
                }
            }
            return _result;
        }
        public List<String> GetUuidCustomQuery(DBKey key, String sqlstring)
        {
            // Same as GetCustomQuery but without parameters: the caller's query must return
            // Keyworduuid, and exceptions propagate.
            List<String> _result = new List<String>();
            using (SQLiteDataReader reader = ManagerSqlite.GetSQLiteDataReader(key, sqlstring, null))
            {
                while (reader.Read())
                {
                    _result.Add(reader[ESuperCrownkeyword.Keyworduuid.ToString()].ToString());
                }
            }
            return _result;
        }
        public List<MCheckFailedModel> getFailedlist(DBKey key,List<string> planuuids,DeviceType type)
        {
            // The label is chosen by device type: the first text for DeviceType.PC, the second for
            // any other value.
            string devicename = type == DeviceType.PC ? "计算机超级皇冠关键词" : "移动超级皇冠关键词";   
            List<MCheckFailedModel> failedlist = new List<MCheckFailedModel>();
            SQLiteConnection conn = ManagerConnection.GetSQLiteConnection(key);
            using (SQLiteCommand command = new SQLiteCommand(conn))
            {
                // The left joins keep keywords whose plan or group is missing; their names then
                // read as empty strings. Only rows with a nonzero LocalState and Tag, the given
                // device type, and a plan uuid in the list, joined in without quotes, are
                // returned.
                command.CommandText = @"select p.CpcPlanName,g.GroupName,c.LocalState ,c.Cpc
                                                    from [supercrownkeyword] c
                                                    left join [group] g on c.groupuuid= g.Groupuuid 
                                                    left join [plan] p on c.Planuuid=p.Planuuid
                                                    where c.localstate<>0 and c.tag<>0 and c.DeviceType=" + (int)type + " and c.planuuid in  (" + string.Join(",", planuuids) + ")";
                using (SQLiteDataReader reader = command.ExecuteReader())
                {
                    
                    while (reader.Read())
                    {
                        var model = new MCheckFailedModel();
                        model.type = devicename;
                        model.planname = reader["CpcPlanName"].ToString();
                        model.GroupName = reader["GroupName"].ToString();
                        model.name = reader["Cpc"].ToString();
                        // The localstate<>0 filter excludes NULL values, so Convert.ToInt32 never
                        // receives DBNull here. Other exceptions from the query are not caught by
                        // this method.
                        model.Failcode = Convert.ToInt32(reader["localstate"]);
                        failedlist.Add(model);
                    }
                }
            }
            return failedlist;
        }
        #endregion
    }
}
