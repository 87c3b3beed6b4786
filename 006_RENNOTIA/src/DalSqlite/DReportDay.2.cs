/*
 * Reads and writes rows of the SQLite [ReportDay] table for the IReportDay data interface. Query
 * methods build a SELECT text from an optional column list plus DbTools where, group, sort and
 * limit clauses. They run it through ManagerSqlite and map each reader row by column name onto
 * MReportDay, MyReportModel, MyReportall or a uuid string. Insert, Update, Delete and
 * ExecuteCustomNonQuery begin a transaction on the connection ManagerConnection gives for the
 * DBKey, commit after their last statement and roll back on an exception. Insert, Update and
 * Delete report their state through an optional AsyncCallback that carries a shared result object.
 */
using Dapper;
using RENNOTIA.Common;
using RENNOTIA.DalInterface;
using RENNOTIA.DalSqlite.Common;
using RENNOTIA.Log;
using RENNOTIA.Model;
using RENNOTIA.Model.Common;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.Common;
using System.Data.SQLite;
using System.Linq;
using System.Text;
using MyTools = RENNOTIA.Common.MyTools;

namespace RENNOTIA.DalSqlite
{
    /// <summary>
    /// 数据层代码
    /// </summary>
    public class DReportDay : IReportDay
    {
        /// <summary>
        /// 取指定列
        /// </summary>
        public System.Data.DataTable GetTable(DBKey key, List<SqlWhere> wheres, List<SqlSort> sorts, SqlGroup group, SqlLimit limit, params EReportDay[] columns)
        {
            #region 链接字符串

            // GetTable builds the same SELECT text as GetList and GetBindingList, but returns the
            // raw DataTable from ManagerSqlite. Selected columns that the list methods skip, such
            // as RDevice, therefore still reach the caller here. There is no logging and no try
            // block, so any error from building or running the query passes straight to the
            // caller.
            StringBuilder strSql = new StringBuilder();
            List<SQLiteParameter> listParameters = new List<SQLiteParameter>();
            strSql.Append("SELECT ");
            // A null or empty column list selects every column with *. Otherwise each enum value
            // is written by its ToString name, so the enum member names must match the table's
            // column names exactly.
            if (columns == null || columns.Length == 0)
            {
                strSql.Append("*");
            }
            else
            {
                foreach (EReportDay item in columns)
                {
                    // Every name gets a trailing comma. With columns {RCost, RClick} the text is
                    // "SELECT RCost,RClick," at the end of this loop.
                    strSql.Append(item.ToString() + ",");
                }

                // Drops the single trailing comma, so the example becomes "SELECT RCost,RClick".
                // The check passes whenever at least one column was written.
                if (strSql.ToString().EndsWith(","))
                {
                    strSql.Remove(strSql.Length - 1, 1);
                }
            }
            // The spaces on both sides keep FROM apart from the select list and from whatever
            // clause DbTools appends next.
            strSql.Append(" FROM [ReportDay] ");

            // The clauses are appended in the order where, group, sort, limit. DbTools adds the
            // where parameters to listParameters through the ref arguments.
            DbTools.GetWhere(wheres, ref strSql, ref listParameters);
            strSql.Append(DbTools.GroupToString(group));
            strSql.Append(DbTools.SortToString(sorts));
            strSql.Append(DbTools.LimitToString(limit));

            #endregion

            // The parameters that GetWhere collected are passed along with the text, so the
            // placeholders in the where clause get their values.
            return ManagerSqlite.GetTable(key, strSql.ToString(), listParameters.ToArray());
        }

        /// <summary>
        /// 查询数据列表
        /// </summary>
        public List<MReportDay> GetList(DBKey key, List<SqlWhere> wheres, List<SqlSort> sorts, SqlGroup group, SqlLimit limit, params EReportDay[] columns)
        {
            // GetList works in two passes. It builds the query text, then turns the same column
            // list into one flag per mapped property, so each row reads only the columns that were
            // selected. Reading a column by name that is not in the result would fail, which is
            // why the flags must follow exactly the list used for the SELECT.
            MyLog.DalSqlite.Print.Debug("Begin GetList");

            #region 链接字符串

            // Same select-list construction as GetTable. A duplicated enum value is simply written
            // twice into the list.
            StringBuilder strSql = new StringBuilder();
            List<SQLiteParameter> listParameters = new List<SQLiteParameter>();
            strSql.Append("SELECT ");
            if (columns == null || columns.Length == 0)
            {
                strSql.Append("*");
            }
            else
            {
                foreach (EReportDay item in columns)
                {
                    strSql.Append(item.ToString() + ",");
                }

                if (strSql.ToString().EndsWith(","))
                {
                    strSql.Remove(strSql.Length - 1, 1);
                }
            }
            strSql.Append(" FROM [ReportDay] ");

            DbTools.GetWhere(wheres, ref strSql, ref listParameters);
            strSql.Append(DbTools.GroupToString(group));
            strSql.Append(DbTools.SortToString(sorts));
            strSql.Append(DbTools.LimitToString(limit));

            #endregion

            #region 确定属性是否存在

            // One flag for each MReportDay property this method can fill. RDevice and the two
            // mobile URL columns have no flag, so they are never read here, even when they are
            // selected.
            bool isenabledreportdayuuid = false;
            bool isenabledaccountuuid = false;
            bool isenabledrtype = false;
            bool isenabledrdatetime = false;
            bool isenabledaccountid = false;
            bool isenabledplanid = false;
            bool isenabledgroupid = false;
            bool isenabledkeywordid = false;
            bool isenabledideaid = false;
            bool isenabledrcost = false;
            bool isenabledrcpc = false;
            bool isenabledrclick = false;
            bool isenabledrimpression = false;
            bool isenabledavgrank = false;
            bool isenabledkeycount = false;
            bool isenabledrts = false;
            bool isenabledrctr = false;
            bool isenabledAccountName = false;
            bool isenabledPlanName = false;
            bool isenabledGroupName = false;
            bool isenabledKeywordName = false;
            bool isenabledSearchKey = false;
            bool isenabledIdeaTitle = false;
            bool isenabledIdeaDes1 = false;
            bool isenabledIdeaDes2 = false;
            bool isenabledIdeaVisitUrl = false;
            bool isenabledIdeaShowUrl = false;


            // With no column list the query used *, so all 27 flags are turned on and each row
            // reads all of those columns by name. The table must therefore contain every one of
            // them.
            if (columns == null || columns.Length == 0)
            {
                isenabledreportdayuuid = true;
                isenabledaccountuuid = true;
                isenabledrtype = true;
                isenabledrdatetime = true;
                isenabledaccountid = true;
                isenabledplanid = true;
                isenabledgroupid = true;
                isenabledkeywordid = true;
                isenabledideaid = true;
                isenabledrcost = true;
                isenabledrcpc = true;
                isenabledrclick = true;
                isenabledrimpression = true;
                isenabledrctr = true;
                isenabledAccountName = true;
                isenabledPlanName = true;
                isenabledGroupName = true;
                isenabledKeywordName = true;
                isenabledSearchKey = true;
                isenabledIdeaTitle = true;
                isenabledIdeaDes1 = true;
                isenabledIdeaDes2 = true;
                isenabledIdeaVisitUrl = true;
                isenabledIdeaShowUrl = true;

                isenabledavgrank = true;
                isenabledkeycount = true;
                isenabledrts = true;
            }
            else
            {
                // Each requested column turns on its flag, and setting a flag twice for a
                // duplicate does no harm. Values with no case, such as RDevice, fall to default:
                // they are selected by the query but not copied into the model.
                foreach (EReportDay item in columns)
                {
                    switch (item)
                    {
                        case EReportDay.ReportDayuuid:
                            isenabledreportdayuuid = true;
                            break;
                        case EReportDay.Accountuuid:
                            isenabledaccountuuid = true;
                            break;
                        case EReportDay.RType:
                            isenabledrtype = true;
                            break;
                        case EReportDay.RDateTime:
                            isenabledrdatetime = true;
                            break;
                        case EReportDay.AccountID:
                            isenabledaccountid = true;
                            break;
                        case EReportDay.PlanID:
                            isenabledplanid = true;
                            break;
                        case EReportDay.GroupID:
                            isenabledgroupid = true;
                            break;
                        case EReportDay.KeywordID:
                            isenabledkeywordid = true;
                            break;
                        case EReportDay.IdeaID:
                            isenabledideaid = true;
                            break;
                        case EReportDay.RCost:
                            isenabledrcost = true;
                            break;
                        case EReportDay.RCpc:
                            isenabledrcpc = true;
                            break;
                        case EReportDay.RClick:
                            isenabledrclick = true;
                            break;
                        case EReportDay.RImpression:
                            isenabledrimpression = true;
                            break;
                        case EReportDay.RAvgRank:
                            isenabledavgrank = true;
                            break;
                        case EReportDay.RKeyCount:
                            isenabledkeycount = true;
                            break;
                        case EReportDay.RTs:
                            isenabledrts = true;
                            break;
                        case EReportDay.RCtr:
                            isenabledrctr = true;
                            break;
                        case EReportDay.AccountName:
                            isenabledAccountName = true;
                            break;
                        case EReportDay.PlanName:
                            isenabledPlanName = true;
                            break;
                        case EReportDay.GroupName:
                            isenabledGroupName = true;
                            break;
                        case EReportDay.KeywordName:
                            isenabledKeywordName = true;
                            break;
                        case EReportDay.SearchKey:
                            isenabledSearchKey = true;
                            break;
                        case EReportDay.IdeaTitle:
                            isenabledIdeaTitle = true;
                            break;
                        case EReportDay.IdeaDes1:
                            isenabledIdeaDes1 = true;
                            break;
                        case EReportDay.IdeaDes2:
                            isenabledIdeaDes2 = true;
                            break;
                        case EReportDay.IdeaVisitUrl:
                            isenabledIdeaVisitUrl = true;
                            break;
                        case EReportDay.IdeaShowUrl:
                            isenabledIdeaShowUrl = true;
                            break;
                        default:
                            break;
                    }
                }
            }

            #endregion

            // The using block disposes the reader once the rows are read, and also when a
            // conversion throws partway. In that case the exception leaves the method, and the
            // rows already built are dropped with the local list.
            List<MReportDay> list = new List<MReportDay>();
            // GetSQLiteDataReader runs the text with the where parameters. The reader has to stay
            // open while the loop reads, which the using scope provides until the last row.
            using (SQLiteDataReader reader = ManagerSqlite.GetSQLiteDataReader(key, strSql.ToString(), listParameters.ToArray()))
            {
                // One MReportDay is built per row. Properties whose flag is off keep the value a
                // new MReportDay starts with.
                while (reader.Read())
                {
                    #region 赋值

                    MReportDay model = new MReportDay();
                    if (isenabledreportdayuuid)
                    {
                        // Only this column calls the value's own ToString instead of MyConvert. A
                        // database NULL arrives as DBNull, and its ToString gives an empty string.
                        model.ReportDayuuid = reader[EReportDay.ReportDayuuid.ToString()].ToString();
                    }
                    if (isenabledaccountuuid)
                    {
                        model.Accountuuid = MyConvert.ToString(reader[EReportDay.Accountuuid.ToString()]);
                    }
                    if (isenabledrtype)
                    {
                        model.RType = MyConvert.ToLong(reader[EReportDay.RType.ToString()]);
                    }
                    if (isenabledrdatetime)
                    {
                        model.RDateTime = MyConvert.ToDateTime(reader[EReportDay.RDateTime.ToString()]);
                    }
                    if (isenabledaccountid)
                    {
                        model.AccountID = MyConvert.ToLong(reader[EReportDay.AccountID.ToString()]);
                    }
                    if (isenabledplanid)
                    {
                        model.PlanID = MyConvert.ToLong(reader[EReportDay.PlanID.ToString()]);
                    }
                    if (isenabledgroupid)
                    {
                        model.GroupID = MyConvert.ToLong(reader[EReportDay.GroupID.ToString()]);
                    }
                    if (isenabledkeywordid)
                    {
                        model.KeywordID = MyConvert.ToLong(reader[EReportDay.KeywordID.ToString()]);
                    }
                    if (isenabledideaid)
                    {
                        model.IdeaID = MyConvert.ToLong(reader[EReportDay.IdeaID.ToString()]);
                    }
                    if (isenabledrcost)
                    {
                        model.RCost = MyConvert.ToDouble(reader[EReportDay.RCost.ToString()]);
                    }
                    if (isenabledrcpc)
                    {
                        model.RCpc = MyConvert.ToDouble(reader[EReportDay.RCpc.ToString()]);
                    }
                    if (isenabledrclick)
                    {
                        model.RClick = MyConvert.ToLong(reader[EReportDay.RClick.ToString()]);
                    }
                    if (isenabledrimpression)
                    {
                        model.RImpression = MyConvert.ToLong(reader[EReportDay.RImpression.ToString()]);
                    }
                    if (isenabledrctr)
                    {
                        // RCtr is read with ToLong here. GetModelReportOther and GetModelReportAll
                        // read the same column name with MyToDouble.
                        model.RCtr = MyConvert.ToLong(reader[EReportDay.RCtr.ToString()]);
                    }
                    if (isenabledAccountName)
                    {
                        model.AccountName = MyConvert.ToString(reader[EReportDay.AccountName.ToString()]);
                    }
                    if (isenabledPlanName)
                    {
                        model.PlanName = MyConvert.ToString(reader[EReportDay.PlanName.ToString()]);
                    }
                    if (isenabledGroupName)
                    {
                        model.GroupName = MyConvert.ToString(reader[EReportDay.GroupName.ToString()]);
                    }
                    if (isenabledKeywordName)
                    {
                        model.KeywordName = MyConvert.ToString(reader[EReportDay.KeywordName.ToString()]);
                    }
                    if (isenabledSearchKey)
                    {
                        model.SearchKey = MyConvert.ToString(reader[EReportDay.SearchKey.ToString()]);
                    }
                    if (isenabledIdeaTitle)
                    {
                        model.IdeaTitle = MyConvert.ToString(reader[EReportDay.IdeaTitle.ToString()]);
                    }
                    if (isenabledIdeaDes1)
                    {
                        model.IdeaDes1 = MyConvert.ToString(reader[EReportDay.IdeaDes1.ToString()]);
                    }
                    if (isenabledIdeaDes2)
                    {
                        model.IdeaDes2 = MyConvert.ToString(reader[EReportDay.IdeaDes2.ToString()]);
                    }
                    if (isenabledIdeaVisitUrl)
                    {
                        model.IdeaVisitUrl = MyConvert.ToString(reader[EReportDay.IdeaVisitUrl.ToString()]);
                    }
                    if (isenabledIdeaShowUrl)
                    {
                        model.IdeaShowUrl = MyConvert.ToString(reader[EReportDay.IdeaShowUrl.ToString()]);
                    }
                    // RAvgRank, RKeyCount and RTs are read last. The order of the reads has no
                    // effect because each access is by column name.
                    if (isenabledavgrank)
                    {
                        model.RAvgRank = MyConvert.ToDouble(reader[EReportDay.RAvgRank.ToString()]);
                    }
                    if (isenabledkeycount)
                    {
                        model.RKeyCount = MyConvert.ToLong(reader[EReportDay.RKeyCount.ToString()]);
                    }
                    if (isenabledrts)
                    {
                        model.RTs = MyConvert.ToLong(reader[EReportDay.RTs.ToString()]);
                    }
                    list.Add(model);

                    #endregion   
                }

            }
            // The end message is logged only when every row was read. An exception from the query
            // or a conversion skips this line.
            MyLog.DalSqlite.Print.Debug("End GetList");

            return list;
        }

        /// <summary>
        /// 获取数据库数据
        /// </summary>
        public BindingList<MReportDay> GetBindingList(DBKey key, List<SqlWhere> wheres, List<SqlSort> sorts, SqlGroup group, SqlLimit limit, params EReportDay[] columns)
        {
            // Uses the same query and mapping as GetList, but collects the rows in a BindingList,
            // which raises list-change notifications for data-bound controls.
            MyLog.DalSqlite.Print.Debug("Begin GetBindingList");

            #region 链接字符串

            // The select text is built exactly as in GetTable and GetList. For the same arguments
            // and data, the three methods select the same rows.
            StringBuilder strSql = new StringBuilder();
            List<SQLiteParameter> listParameters = new List<SQLiteParameter>();
            strSql.Append("SELECT ");
            if (columns == null || columns.Length == 0)
            {
                strSql.Append("*");
            }
            else
            {
                foreach (EReportDay item in columns)
                {
                    strSql.Append(item.ToString() + ",");
                }

                if (strSql.ToString().EndsWith(","))
                {
                    strSql.Remove(strSql.Length - 1, 1);
                }
            }
            strSql.Append(" FROM [ReportDay] ");

            DbTools.GetWhere(wheres, ref strSql, ref listParameters);
            strSql.Append(DbTools.GroupToString(group));
            strSql.Append(DbTools.SortToString(sorts));
            strSql.Append(DbTools.LimitToString(limit));

            #endregion

            #region 确定属性是否存在

            // These flags mirror the ones in GetList. A selected column that has no flag is never
            // read into the model.
            bool isenabledreportdayuuid = false;
            bool isenabledaccountuuid = false;
            bool isenabledrtype = false;
            bool isenabledrdatetime = false;
            bool isenabledaccountid = false;
            bool isenabledplanid = false;
            bool isenabledgroupid = false;
            bool isenabledkeywordid = false;
            bool isenabledideaid = false;
            bool isenabledrcost = false;
            bool isenabledrcpc = false;
            bool isenabledrclick = false;
            bool isenabledrimpression = false;
            bool isenabledavgrank = false;
            bool isenabledkeycount = false;
            bool isenabledrts = false;
            bool isenabledrctr = false;
            bool isenabledAccountName = false;
            bool isenabledPlanName = false;
            bool isenabledGroupName = false;
            bool isenabledKeywordName = false;
            bool isenabledSearchKey = false;
            bool isenabledIdeaTitle = false;
            bool isenabledIdeaDes1 = false;
            bool isenabledIdeaDes2 = false;
            bool isenabledIdeaVisitUrl = false;
            bool isenabledIdeaShowUrl = false;


            // No column list means * was selected, so all 27 flags are turned on.
            if (columns == null || columns.Length == 0)
            {
                isenabledreportdayuuid = true;
                isenabledaccountuuid = true;
                isenabledrtype = true;
                isenabledrdatetime = true;
                isenabledaccountid = true;
                isenabledplanid = true;
                isenabledgroupid = true;
                isenabledkeywordid = true;
                isenabledideaid = true;
                isenabledrcost = true;
                isenabledrcpc = true;
                isenabledrclick = true;
                isenabledrimpression = true;
                isenabledrctr = true;
                isenabledAccountName = true;
                isenabledPlanName = true;
                isenabledGroupName = true;
                isenabledKeywordName = true;
                isenabledSearchKey = true;
                isenabledIdeaTitle = true;
                isenabledIdeaDes1 = true;
                isenabledIdeaDes2 = true;
                isenabledIdeaVisitUrl = true;
                isenabledIdeaShowUrl = true;

                isenabledavgrank = true;
                isenabledkeycount = true;
                isenabledrts = true;
            }
            else
            {
                // An if chain with continue takes the place of the switch used in GetList, with
                // the same effect. A value that matches none of the tests, such as RDevice, just
                // ends that iteration.
                foreach (EReportDay item in columns)
                {
                    if (item == EReportDay.ReportDayuuid)
                    {
                        isenabledreportdayuuid = true;
                        continue;
                    }
                    if (item == EReportDay.Accountuuid)
                    {
                        isenabledaccountuuid = true;
                        continue;
                    }
                    if (item == EReportDay.RType)
                    {
                        isenabledrtype = true;
                        continue;
                    }
                    if (item == EReportDay.RDateTime)
                    {
                        isenabledrdatetime = true;
                        continue;
                    }
                    if (item == EReportDay.AccountID)
                    {
                        isenabledaccountid = true;
                        continue;
                    }
                    if (item == EReportDay.PlanID)
                    {
                        isenabledplanid = true;
                        continue;
                    }
                    if (item == EReportDay.GroupID)
                    {
                        isenabledgroupid = true;
                        continue;
                    }
                    if (item == EReportDay.KeywordID)
                    {
                        isenabledkeywordid = true;
                        continue;
                    }
                    if (item == EReportDay.IdeaID)
                    {
                        isenabledideaid = true;
                        continue;
                    }
                    if (item == EReportDay.RCost)
                    {
                        isenabledrcost = true;
                        continue;
                    }
                    if (item == EReportDay.RCpc)
                    {
                        isenabledrcpc = true;
                        continue;
                    }
                    if (item == EReportDay.RClick)
                    {
                        isenabledrclick = true;
                        continue;
                    }
                    if (item == EReportDay.RImpression)
                    {
                        isenabledrimpression = true;
                        continue;
                    }
                    if (item == EReportDay.RAvgRank)
                    {
                        isenabledavgrank = true;
                        continue;
                    }
                    if (item == EReportDay.RKeyCount)
                    {
                        isenabledkeycount = true;
                        continue;
                    }
                    if (item == EReportDay.RTs)
                    {
                        isenabledrts = true;
                        continue;
                    }
                    if (item == EReportDay.RCtr)
                    {
                        isenabledrctr = true;
                        continue;
                    }
                    if (item == EReportDay.AccountName)
                    {
                        isenabledAccountName = true;
                        continue;
                    }
                    if (item == EReportDay.PlanName)
                    {
                        isenabledPlanName = true;
                        continue;
                    }
                    if (item == EReportDay.GroupName)
                    {
                        isenabledGroupName = true;
                        continue;
                    }
                    if (item == EReportDay.KeywordName)
                    {
                        isenabledKeywordName = true;
                        continue;
                    }
                    if (item == EReportDay.SearchKey)
                    {
                        isenabledSearchKey = true;
                        continue;
                    }
                    if (item == EReportDay.IdeaTitle)
                    {
                        isenabledIdeaTitle = true;
                        continue;
                    }
                    if (item == EReportDay.IdeaDes1)
                    {
                        isenabledIdeaDes1 = true;
                        continue;
                    }
                    if (item == EReportDay.IdeaDes2)
                    {
                        isenabledIdeaDes2 = true;
                        continue;
                    }
                    if (item == EReportDay.IdeaVisitUrl)
                    {
                        isenabledIdeaVisitUrl = true;
                        continue;
                    }
                    if (item == EReportDay.IdeaShowUrl)
                    {
                        isenabledIdeaShowUrl = true;
                        continue;
                    }
                }
            }

            #endregion

            // Rows are added one at a time. Each Add raises a change notification, but no handler
            // is attached to this new list until it is returned.
            BindingList<MReportDay> list = new BindingList<MReportDay>();
            using (SQLiteDataReader reader = ManagerSqlite.GetSQLiteDataReader(key, strSql.ToString(), listParameters.ToArray()))
            {
                while (reader.Read())
                {
                    #region 赋值

                    MReportDay model = new MReportDay();
                    if (isenabledreportdayuuid)
                    {
                        // A NULL uuid arrives as DBNull and becomes an empty string through its
                        // ToString. The other columns go through MyConvert instead.
                        model.ReportDayuuid = reader[EReportDay.ReportDayuuid.ToString()].ToString();
                    }
                    if (isenabledaccountuuid)
                    {
                        model.Accountuuid = MyConvert.ToString(reader[EReportDay.Accountuuid.ToString()]);
                    }
                    if (isenabledrtype)
                    {
                        model.RType = MyConvert.ToLong(reader[EReportDay.RType.ToString()]);
                    }
                    if (isenabledrdatetime)
                    {
                        model.RDateTime = MyConvert.ToDateTime(reader[EReportDay.RDateTime.ToString()]);
                    }
                    if (isenabledaccountid)
                    {
                        model.AccountID = MyConvert.ToLong(reader[EReportDay.AccountID.ToString()]);
                    }
                    if (isenabledplanid)
                    {
                        model.PlanID = MyConvert.ToLong(reader[EReportDay.PlanID.ToString()]);
                    }
                    if (isenabledgroupid)
                    {
                        model.GroupID = MyConvert.ToLong(reader[EReportDay.GroupID.ToString()]);
                    }
                    if (isenabledkeywordid)
                    {
                        model.KeywordID = MyConvert.ToLong(reader[EReportDay.KeywordID.ToString()]);
                    }
                    if (isenabledideaid)
                    {
                        model.IdeaID = MyConvert.ToLong(reader[EReportDay.IdeaID.ToString()]);
                    }
                    if (isenabledrcost)
                    {
                        model.RCost = MyConvert.ToDouble(reader[EReportDay.RCost.ToString()]);
                    }
                    if (isenabledrcpc)
                    {
                        model.RCpc = MyConvert.ToDouble(reader[EReportDay.RCpc.ToString()]);
                    }
                    if (isenabledrclick)
                    {
                        model.RClick = MyConvert.ToLong(reader[EReportDay.RClick.ToString()]);
                    }
                    if (isenabledrimpression)
                    {
                        model.RImpression = MyConvert.ToLong(reader[EReportDay.RImpression.ToString()]);
                    }
                    if (isenabledrctr)
                    {
                        model.RCtr = MyConvert.ToLong(reader[EReportDay.RCtr.ToString()]);
                    }
                    if (isenabledAccountName)
                    {
                        model.AccountName = MyConvert.ToString(reader[EReportDay.AccountName.ToString()]);
                    }
                    if (isenabledPlanName)
                    {
                        model.PlanName = MyConvert.ToString(reader[EReportDay.PlanName.ToString()]);
                    }
                    if (isenabledGroupName)
                    {
                        model.GroupName = MyConvert.ToString(reader[EReportDay.GroupName.ToString()]);
                    }
                    if (isenabledKeywordName)
                    {
                        model.KeywordName = MyConvert.ToString(reader[EReportDay.KeywordName.ToString()]);
                    }
                    if (isenabledSearchKey)
                    {
                        model.SearchKey = MyConvert.ToString(reader[EReportDay.SearchKey.ToString()]);
                    }
                    if (isenabledIdeaTitle)
                    {
                        model.IdeaTitle = MyConvert.ToString(reader[EReportDay.IdeaTitle.ToString()]);
                    }
                    if (isenabledIdeaDes1)
                    {
                        model.IdeaDes1 = MyConvert.ToString(reader[EReportDay.IdeaDes1.ToString()]);
                    }
                    if (isenabledIdeaDes2)
                    {
                        model.IdeaDes2 = MyConvert.ToString(reader[EReportDay.IdeaDes2.ToString()]);
                    }
                    if (isenabledIdeaVisitUrl)
                    {
                        model.IdeaVisitUrl = MyConvert.ToString(reader[EReportDay.IdeaVisitUrl.ToString()]);
                    }
                    if (isenabledIdeaShowUrl)
                    {
                        model.IdeaShowUrl = MyConvert.ToString(reader[EReportDay.IdeaShowUrl.ToString()]);
                    }
                    // RTs, RAvgRank and RKeyCount are read in a different order than in GetList.
                    // Reads are by name, so the resulting model is the same.
                    if (isenabledrts)
                    {
                        model.RTs = MyConvert.ToLong(reader[EReportDay.RTs.ToString()]);
                    }
                    if (isenabledavgrank)
                    {
                        model.RAvgRank = MyConvert.ToDouble(reader[EReportDay.RAvgRank.ToString()]);
                    }
                    if (isenabledkeycount)
                    {
                        model.RKeyCount = MyConvert.ToLong(reader[EReportDay.RKeyCount.ToString()]);
                    }
                    list.Add(model);

                    #endregion   
                }

            }
            MyLog.DalSqlite.Print.Debug("End GetBindingList");

            return list;
        }



        /// <summary>
        /// 添加数据(SQLite方式)
        /// </summary>
        public void Insert(DBKey key, List<MReportDay> list, AsyncCallback InsertAsyncCallbackEvent)
        {
            // A null or empty list returns at once, before any logging, transaction or callback,
            // so the callback is never invoked in that case.
            if (list == null || list.Count < 1)
            {
                return;
            }
            MyLog.DalSqlite.Print.Debug("Begin Inser ReportDay");

            //回传状态
            InsertAsyncCallbackEventResult result = new InsertAsyncCallbackEventResult();
            // One result object is shared by every callback this call makes. It starts in the 正在计算
            // state with Totality set to the number of rows, and its CurrentNumber rises by one
            // per row when a callback is given.
            result.State = MyAsyncCallbackModel.StateType.正在计算;
            result.Totality = list.Count;

            // The transaction is begun outside the try block, so a failure to get the connection
            // or to start the transaction goes to the caller instead of the rollback path. The
            // statements themselves run through ManagerSqlite with the same DBKey.
            SQLiteConnection connection = ManagerConnection.GetSQLiteConnection(key);
            DbTransaction dbTransaction = connection.BeginTransaction();
            try
            {
                #region 操作

                // Each row gets its own INSERT text and parameter list. The text is identical for
                // every row; only the bound values differ.
                foreach (MReportDay model in list)
                {
                    // The statement is about 600 characters long, well under the starting capacity
                    // of 2048, so the builder does not need to grow.
                    StringBuilder strSql = new StringBuilder(2048);
                    List<SQLiteParameter> listParameters = new List<SQLiteParameter>();

                    // The column list and the VALUES list are written in the same order, 28 names
                    // each. Each placeholder is the column name with an @ in front.
                    strSql.Append("INSERT INTO [ReportDay] (");
                    strSql.Append(EReportDay.ReportDayuuid.ToString() + ",");
                    strSql.Append(EReportDay.Accountuuid.ToString() + ",");
                    strSql.Append(EReportDay.RType.ToString() + ",");
                    strSql.Append(EReportDay.RDateTime.ToString() + ",");
                    strSql.Append(EReportDay.RDevice.ToString() + ",");
                    strSql.Append(EReportDay.AccountID.ToString() + ",");
                    strSql.Append(EReportDay.PlanID.ToString() + ",");
                    strSql.Append(EReportDay.GroupID.ToString() + ",");
                    strSql.Append(EReportDay.KeywordID.ToString() + ",");
                    strSql.Append(EReportDay.IdeaID.ToString() + ",");
                    strSql.Append(EReportDay.RCost.ToString() + ",");
                    strSql.Append(EReportDay.RCpc.ToString() + ",");
                    strSql.Append(EReportDay.RClick.ToString() + ",");
                    strSql.Append(EReportDay.RImpression.ToString() + ",");
                    strSql.Append(EReportDay.RCtr.ToString() + ",");
                    strSql.Append(EReportDay.AccountName.ToString() + ",");
                    strSql.Append(EReportDay.PlanName.ToString() + ",");
                    strSql.Append(EReportDay.GroupName.ToString() + ",");
                    strSql.Append(EReportDay.KeywordName.ToString() + ",");
                    strSql.Append(EReportDay.SearchKey.ToString() + ",");
                    strSql.Append(EReportDay.IdeaTitle.ToString() + ",");
                    strSql.Append(EReportDay.IdeaDes1.ToString() + ",");
                    strSql.Append(EReportDay.IdeaDes2.ToString() + ",");
                    strSql.Append(EReportDay.IdeaVisitUrl.ToString() + ",");
                    strSql.Append(EReportDay.IdeaShowUrl.ToString() + ",");
                    strSql.Append(EReportDay.RAvgRank.ToString() + ",");
                    strSql.Append(EReportDay.RKeyCount.ToString() + ",");
                    strSql.Append(EReportDay.RTs.ToString());
                    strSql.Append(") VALUES (");
                    strSql.Append("@" + EReportDay.ReportDayuuid.ToString() + ",");
                    strSql.Append("@" + EReportDay.Accountuuid.ToString() + ",");
                    strSql.Append("@" + EReportDay.RType.ToString() + ",");
                    strSql.Append("@" + EReportDay.RDateTime.ToString() + ",");
                    strSql.Append("@" + EReportDay.RDevice.ToString() + ",");
                    strSql.Append("@" + EReportDay.AccountID.ToString() + ",");
                    strSql.Append("@" + EReportDay.PlanID.ToString() + ",");
                    strSql.Append("@" + EReportDay.GroupID.ToString() + ",");
                    strSql.Append("@" + EReportDay.KeywordID.ToString() + ",");
                    strSql.Append("@" + EReportDay.IdeaID.ToString() + ",");
                    strSql.Append("@" + EReportDay.RCost.ToString() + ",");
                    strSql.Append("@" + EReportDay.RCpc.ToString() + ",");
                    strSql.Append("@" + EReportDay.RClick.ToString() + ",");
                    strSql.Append("@" + EReportDay.RImpression.ToString() + ",");
                    strSql.Append("@" + EReportDay.RCtr.ToString() + ",");
                    strSql.Append("@" + EReportDay.AccountName.ToString() + ",");
                    strSql.Append("@" + EReportDay.PlanName.ToString() + ",");
                    strSql.Append("@" + EReportDay.GroupName.ToString() + ",");
                    strSql.Append("@" + EReportDay.KeywordName.ToString() + ",");
                    strSql.Append("@" + EReportDay.SearchKey.ToString() + ",");
                    strSql.Append("@" + EReportDay.IdeaTitle.ToString() + ",");
                    strSql.Append("@" + EReportDay.IdeaDes1.ToString() + ",");
                    strSql.Append("@" + EReportDay.IdeaDes2.ToString() + ",");
                    strSql.Append("@" + EReportDay.IdeaVisitUrl.ToString() + ",");
                    strSql.Append("@" + EReportDay.IdeaShowUrl.ToString() + ",");
                    strSql.Append("@" + EReportDay.RAvgRank.ToString() + ",");
                    strSql.Append("@" + EReportDay.RKeyCount.ToString() + ",");
                    strSql.Append("@" + EReportDay.RTs.ToString());
                    strSql.Append(")");

                    // Each value comes from the model property of the same name. The SQL text
                    // carries only placeholders, so strings such as names and URLs are not written
                    // into the statement itself.
                    listParameters.Add(new SQLiteParameter() { ParameterName = EReportDay.ReportDayuuid.ToString(), Value = model.ReportDayuuid });
                    listParameters.Add(new SQLiteParameter() { ParameterName = EReportDay.Accountuuid.ToString(), Value = model.Accountuuid });
                    listParameters.Add(new SQLiteParameter() { ParameterName = EReportDay.RType.ToString(), Value = model.RType });
                    listParameters.Add(new SQLiteParameter() { ParameterName = EReportDay.RDateTime.ToString(), Value = model.RDateTime });
                    // RDevice is cast to int, so the column receives the enum's numeric value
                    // rather than its name.
                    listParameters.Add(new SQLiteParameter() { ParameterName = EReportDay.RDevice.ToString(), Value = (int)model.RDevice });
                    listParameters.Add(new SQLiteParameter() { ParameterName = EReportDay.AccountID.ToString(), Value = model.AccountID });
                    listParameters.Add(new SQLiteParameter() { ParameterName = EReportDay.PlanID.ToString(), Value = model.PlanID });
                    listParameters.Add(new SQLiteParameter() { ParameterName = EReportDay.GroupID.ToString(), Value = model.GroupID });
                    listParameters.Add(new SQLiteParameter() { ParameterName = EReportDay.KeywordID.ToString(), Value = model.KeywordID });
                    listParameters.Add(new SQLiteParameter() { ParameterName = EReportDay.IdeaID.ToString(), Value = model.IdeaID });
                    listParameters.Add(new SQLiteParameter() { ParameterName = EReportDay.RCost.ToString(), Value = model.RCost });
                    listParameters.Add(new SQLiteParameter() { ParameterName = EReportDay.RCpc.ToString(), Value = model.RCpc });
                    listParameters.Add(new SQLiteParameter() { ParameterName = EReportDay.RClick.ToString(), Value = model.RClick });
                    listParameters.Add(new SQLiteParameter() { ParameterName = EReportDay.RImpression.ToString(), Value = model.RImpression });
                    listParameters.Add(new SQLiteParameter() { ParameterName = EReportDay.RCtr.ToString(), Value = model.RCtr });
                    listParameters.Add(new SQLiteParameter() { ParameterName = EReportDay.AccountName.ToString(), Value = model.AccountName });
                    listParameters.Add(new SQLiteParameter() { ParameterName = EReportDay.PlanName.ToString(), Value = model.PlanName });
                    listParameters.Add(new SQLiteParameter() { ParameterName = EReportDay.GroupName.ToString(), Value = model.GroupName });
                    listParameters.Add(new SQLiteParameter() { ParameterName = EReportDay.KeywordName.ToString(), Value = model.KeywordName });
                    listParameters.Add(new SQLiteParameter() { ParameterName = EReportDay.SearchKey.ToString(), Value = model.SearchKey });
                    listParameters.Add(new SQLiteParameter() { ParameterName = EReportDay.IdeaTitle.ToString(), Value = model.IdeaTitle });
                    listParameters.Add(new SQLiteParameter() { ParameterName = EReportDay.IdeaDes1.ToString(), Value = model.IdeaDes1 });
                    listParameters.Add(new SQLiteParameter() { ParameterName = EReportDay.IdeaDes2.ToString(), Value = model.IdeaDes2 });
                    listParameters.Add(new SQLiteParameter() { ParameterName = EReportDay.IdeaVisitUrl.ToString(), Value = model.IdeaVisitUrl });
                    listParameters.Add(new SQLiteParameter() { ParameterName = EReportDay.IdeaShowUrl4Mobile.ToString(), Value = model.IdeaMobileShowUrl });
                    listParameters.Add(new SQLiteParameter() { ParameterName = EReportDay.IdeaVisitUrl4Mobile.ToString(), Value = model.IdeaMobileVisitUrl });
                    listParameters.Add(new SQLiteParameter() { ParameterName = EReportDay.IdeaShowUrl.ToString(), Value = model.IdeaShowUrl });
                    listParameters.Add(new SQLiteParameter() { ParameterName = EReportDay.RAvgRank.ToString(), Value = model.RAvgRank });
                    listParameters.Add(new SQLiteParameter() { ParameterName = EReportDay.RKeyCount.ToString(), Value = model.RKeyCount });
                    listParameters.Add(new SQLiteParameter() { ParameterName = EReportDay.RTs.ToString(), Value = model.RTs });

                    // Runs the INSERT for this one row through ManagerSqlite with the same key.
                    // Rows are written in list order.
                    ManagerSqlite.ExecuteNonQuery(key, strSql.ToString(), listParameters.ToArray());

                    // The callback fires once per row after that row's statement has run. With 3
                    // rows it sees CurrentNumber 1, 2 and 3, then the completion report.
                    if (InsertAsyncCallbackEvent != null)
                    {
                        result.CurrentNumber++;
                        InsertAsyncCallbackEvent(new MyAsyncResult(result));
                    }
                }
                MyLog.DalSqlite.Print.Debug("Commit Insert ReportDay");
                // Commit is reached only after every row's statement ran. An exception on any row
                // jumps to the catch before this line, and the catch rolls the transaction back
                // instead.
                dbTransaction.Commit();

                #endregion  
                MyLog.DalSqlite.Print.Debug("End Insert ReportDay");
                // After the commit the state becomes 計算已完成 and CurrentNumber is set to Totality,
                // so the final report reads complete even when no per-row counting took place.
                result.State = MyAsyncCallbackModel.StateType.计算已完成;
                result.CurrentNumber = result.Totality;

                if (InsertAsyncCallbackEvent != null)
                {
                    InsertAsyncCallbackEvent(new MyAsyncResult(result));
                }
            }
            catch (Exception ex)
            {
                // Any exception is logged and the transaction rolled back. The callback then gets
                // the 計算异常 state, with CurrentNumber left at the last counted row. The exception
                // is not rethrown, so with no callback the debug log is the only trace of the
                // failure.
                MyLog.DalSqlite.Print.Debug("Rollback Insert ReportDay", ex);
                dbTransaction.Rollback();
                result.State = MyAsyncCallbackModel.StateType.计算异常;
                if (InsertAsyncCallbackEvent != null)
                {
                    InsertAsyncCallbackEvent(new MyAsyncResult(result));
                }
            } 
            finally
            {
                // Setting the parameter to null clears only this method's local reference. The
                // caller's list and its models are untouched.
                list = null;
            }
        }

        /// <summary>
        /// 更新一条数据(SQLite方式)
        /// </summary>
        public void Update(DBKey key, List<MReportDay> list, AsyncCallback UpdateAsyncCallbackEvnet)
        {
            // A null or empty list returns before any transaction or callback, as in Insert.
            if (list == null || list.Count < 1)
            {
                return;
            }
            MyLog.DalSqlite.Print.Debug("Begin Update ReportDay");

            //回传状态
            UpdateAsyncCallbackEvnetResult result = new UpdateAsyncCallbackEvnetResult();
            // The result object works as in Insert: Totality is the model count, and CurrentNumber
            // advances per model when a callback is given.
            result.State = MyAsyncCallbackModel.StateType.正在计算;
            result.Totality = list.Count;

            // The transaction begins outside the try, so errors in opening it reach the caller.
            // Errors inside the try roll it back.
            SQLiteConnection connection = ManagerConnection.GetSQLiteConnection(key);
            DbTransaction dbTransaction = connection.BeginTransaction();
            try
            {
                #region 操作

                // Each model becomes its own UPDATE keyed by ReportDayuuid. Only properties whose
                // IsEnabled_ flag is true are written, so columns the caller did not mark keep
                // their stored values.
                foreach (MReportDay model in list)
                {
                    StringBuilder strSql = new StringBuilder(2048);
                    List<SQLiteParameter> listParameters = new List<SQLiteParameter>();
                    strSql.Append("UPDATE [ReportDay] SET ");

                    // The uuid parameter is always added because the WHERE clause below uses it,
                    // even when no SET column is written.
                    listParameters.Add(new SQLiteParameter() { ParameterName = EReportDay.ReportDayuuid.ToString(), Value = model.ReportDayuuid });

                    // Each enabled property appends "Name=@Name," to the SET list and adds a
                    // matching parameter. With only RCost enabled, the text is "UPDATE [ReportDay]
                    // SET RCost=@RCost," at the end of this chain.
                    if (model.IsEnabled_Accountuuid)
                    {
                        strSql.Append(EReportDay.Accountuuid.ToString() + "=@" + EReportDay.Accountuuid.ToString() + ",");
                        listParameters.Add(new SQLiteParameter() { ParameterName = EReportDay.Accountuuid.ToString(), Value = model.Accountuuid });
                    }
                    if (model.IsEnabled_RType)
                    {
                        strSql.Append(EReportDay.RType.ToString() + "=@" + EReportDay.RType.ToString() + ",");
                        listParameters.Add(new SQLiteParameter() { ParameterName = EReportDay.RType.ToString(), Value = model.RType });
                    }
                    if (model.IsEnabled_RDateTime)
                    {
                        strSql.Append(EReportDay.RDateTime.ToString() + "=@" + EReportDay.RDateTime.ToString() + ",");
                        listParameters.Add(new SQLiteParameter() { ParameterName = EReportDay.RDateTime.ToString(), Value = model.RDateTime });
                    }
                    // RDevice is passed here as the enum value itself, while Insert casts it to
                    // int first.
                    if (model.IsEnabled_RDevice)
                    {
                        strSql.Append(EReportDay.RDevice.ToString() + "=@" + EReportDay.RDevice.ToString() + ",");
                        listParameters.Add(new SQLiteParameter() { ParameterName = EReportDay.RDevice.ToString(), Value = model.RDevice });
                    }
                    if (model.IsEnabled_AccountID)
                    {
                        strSql.Append(EReportDay.AccountID.ToString() + "=@" + EReportDay.AccountID.ToString() + ",");
                        listParameters.Add(new SQLiteParameter() { ParameterName = EReportDay.AccountID.ToString(), Value = model.AccountID });
                    }
                    if (model.IsEnabled_PlanID)
                    {
                        strSql.Append(EReportDay.PlanID.ToString() + "=@" + EReportDay.PlanID.ToString() + ",");
                        listParameters.Add(new SQLiteParameter() { ParameterName = EReportDay.PlanID.ToString(), Value = model.PlanID });
                    }
                    if (model.IsEnabled_GroupID)
                    {
                        strSql.Append(EReportDay.GroupID.ToString() + "=@" + EReportDay.GroupID.ToString() + ",");
                        listParameters.Add(new SQLiteParameter() { ParameterName = EReportDay.GroupID.ToString(), Value = model.GroupID });
                    }
                    if (model.IsEnabled_KeywordID)
                    {
                        strSql.Append(EReportDay.KeywordID.ToString() + "=@" + EReportDay.KeywordID.ToString() + ",");
                        listParameters.Add(new SQLiteParameter() { ParameterName = EReportDay.KeywordID.ToString(), Value = model.KeywordID });
                    }
                    if (model.IsEnabled_IdeaID)
                    {
                        strSql.Append(EReportDay.IdeaID.ToString() + "=@" + EReportDay.IdeaID.ToString() + ",");
                        listParameters.Add(new SQLiteParameter() { ParameterName = EReportDay.IdeaID.ToString(), Value = model.IdeaID });
                    }
                    if (model.IsEnabled_RCost)
                    {
                        strSql.Append(EReportDay.RCost.ToString() + "=@" + EReportDay.RCost.ToString() + ",");
                        listParameters.Add(new SQLiteParameter() { ParameterName = EReportDay.RCost.ToString(), Value = model.RCost });
                    }
                    if (model.IsEnabled_RCpc)
                    {
                        strSql.Append(EReportDay.RCpc.ToString() + "=@" + EReportDay.RCpc.ToString() + ",");
                        listParameters.Add(new SQLiteParameter() { ParameterName = EReportDay.RCpc.ToString(), Value = model.RCpc });
                    }
                    if (model.IsEnabled_RClick)
                    {
                        strSql.Append(EReportDay.RClick.ToString() + "=@" + EReportDay.RClick.ToString() + ",");
                        listParameters.Add(new SQLiteParameter() { ParameterName = EReportDay.RClick.ToString(), Value = model.RClick });
                    }
                    if (model.IsEnabled_RImpression)
                    {
                        strSql.Append(EReportDay.RImpression.ToString() + "=@" + EReportDay.RImpression.ToString() + ",");
                        listParameters.Add(new SQLiteParameter() { ParameterName = EReportDay.RImpression.ToString(), Value = model.RImpression });
                    }
                    if (model.IsEnabled_RAvgRank)
                    {
                        strSql.Append(EReportDay.RAvgRank.ToString() + "=@" + EReportDay.RAvgRank.ToString() + ",");
                        listParameters.Add(new SQLiteParameter() { ParameterName = EReportDay.RAvgRank.ToString(), Value = model.RAvgRank });
                    }
                    if (model.IsEnabled_RKeyCount)
                    {
                        strSql.Append(EReportDay.RKeyCount.ToString() + "=@" + EReportDay.RKeyCount.ToString() + ",");
                        listParameters.Add(new SQLiteParameter() { ParameterName = EReportDay.RKeyCount.ToString(), Value = model.RKeyCount });
                    }
                    if (model.IsEnabled_RTs)
                    {
                        strSql.Append(EReportDay.RTs.ToString() + "=@" + EReportDay.RTs.ToString() + ",");
                        listParameters.Add(new SQLiteParameter() { ParameterName = EReportDay.RTs.ToString(), Value = model.RTs });
                    }
                    if (model.IsEnabled_RCtr)
                    {
                        strSql.Append(EReportDay.RCtr.ToString() + "=@" + EReportDay.RCtr.ToString() + ",");
                        listParameters.Add(new SQLiteParameter() { ParameterName = EReportDay.RCtr.ToString(), Value = model.RCtr });
                    }
                    if (model.IsEnabled_AccountName)
                    {
                        strSql.Append(EReportDay.AccountName.ToString() + "=@" + EReportDay.AccountName.ToString() + ",");
                        listParameters.Add(new SQLiteParameter() { ParameterName = EReportDay.AccountName.ToString(), Value = model.AccountName });
                    }
                    if (model.IsEnabled_PlanName)
                    {
                        strSql.Append(EReportDay.PlanName.ToString() + "=@" + EReportDay.PlanName.ToString() + ",");
                        listParameters.Add(new SQLiteParameter() { ParameterName = EReportDay.PlanName.ToString(), Value = model.PlanName });
                    }
                    if (model.IsEnabled_GroupName)
                    {
                        strSql.Append(EReportDay.GroupName.ToString() + "=@" + EReportDay.GroupName.ToString() + ",");
                        listParameters.Add(new SQLiteParameter() { ParameterName = EReportDay.GroupName.ToString(), Value = model.GroupName });
                    }
                    if (model.IsEnabled_KeywordName)
                    {
                        strSql.Append(EReportDay.KeywordName.ToString() + "=@" + EReportDay.KeywordName.ToString() + ",");
                        listParameters.Add(new SQLiteParameter() { ParameterName = EReportDay.KeywordName.ToString(), Value = model.KeywordName });
                    }
                    if (model.IsEnabled_SearchKey)
                    {
                        strSql.Append(EReportDay.SearchKey.ToString() + "=@" + EReportDay.SearchKey.ToString() + ",");
                        listParameters.Add(new SQLiteParameter() { ParameterName = EReportDay.SearchKey.ToString(), Value = model.SearchKey });
                    }
                    if (model.IsEnabled_IdeaTitle)
                    {
                        strSql.Append(EReportDay.IdeaTitle.ToString() + "=@" + EReportDay.IdeaTitle.ToString() + ",");
                        listParameters.Add(new SQLiteParameter() { ParameterName = EReportDay.IdeaTitle.ToString(), Value = model.IdeaTitle });
                    }
                    if (model.IsEnabled_IdeaDes1)
                    {
                        strSql.Append(EReportDay.IdeaDes1.ToString() + "=@" + EReportDay.IdeaDes1.ToString() + ",");
                        listParameters.Add(new SQLiteParameter() { ParameterName = EReportDay.IdeaDes1.ToString(), Value = model.IdeaDes1 });
                    }
                    if (model.IsEnabled_IdeaDes2)
                    {
                        strSql.Append(EReportDay.IdeaDes2.ToString() + "=@" + EReportDay.IdeaDes2.ToString() + ",");
                        listParameters.Add(new SQLiteParameter() { ParameterName = EReportDay.IdeaDes2.ToString(), Value = model.IdeaDes2 });
                    }
                    if (model.IsEnabled_IdeaVisitUrl)
                    {
                        strSql.Append(EReportDay.IdeaVisitUrl.ToString() + "=@" + EReportDay.IdeaVisitUrl.ToString() + ",");
                        listParameters.Add(new SQLiteParameter() { ParameterName = EReportDay.IdeaVisitUrl.ToString(), Value = model.IdeaVisitUrl });
                    }
                    // The mobile URL columns and ReportDayuuid have no flag in this chain, so
                    // Update never changes them.
                    if (model.IsEnabled_IdeaShowUrl)
                    {
                        strSql.Append(EReportDay.IdeaShowUrl.ToString() + "=@" + EReportDay.IdeaShowUrl.ToString() + ",");
                        listParameters.Add(new SQLiteParameter() { ParameterName = EReportDay.IdeaShowUrl.ToString(), Value = model.IdeaShowUrl });
                    }


                    // A trailing comma means at least one SET column was added, and removing it
                    // ends the list cleanly. In the RCost example the full text becomes "UPDATE
                    // [ReportDay] SET RCost=@RCost WHERE ReportDayuuid=@ReportDayuuid".
                    bool hasSet = strSql.ToString().EndsWith(",");
                    if (hasSet)
                    {
                        strSql.Remove(strSql.Length - 1, 1);
                    }

                    // The WHERE clause is appended even when nothing was set, but in that case the
                    // text is not run.
                    strSql.Append(" WHERE " + EReportDay.ReportDayuuid.ToString() + "=@" + EReportDay.ReportDayuuid.ToString());

                    // With no enabled property the text would be "UPDATE [ReportDay] SET  WHERE
                    // ReportDayuuid=@ReportDayuuid", which SQLite cannot parse. Such a model is
                    // therefore skipped, though it still counts toward progress below.
                    if (hasSet)
                    {
                        ManagerSqlite.ExecuteNonQuery(key, strSql.ToString(), listParameters.ToArray());
                    }

                    // Progress counts every model, whether it was updated or skipped.
                    if (UpdateAsyncCallbackEvnet != null)
                    {
                        result.CurrentNumber++;
                        UpdateAsyncCallbackEvnet(new MyAsyncResult(result));
                    }
                }
                MyLog.DalSqlite.Print.Debug("Commit Update ReportDay");
                // The commit follows the last model. A failure in any earlier statement lands in
                // the catch, which rolls back instead.
                dbTransaction.Commit();

                #endregion

                MyLog.DalSqlite.Print.Debug("End Update ReportDay");
                // The final report works as in Insert: the completed state, with CurrentNumber set
                // to Totality.
                result.State = MyAsyncCallbackModel.StateType.计算已完成;
                result.CurrentNumber = result.Totality;
                if (UpdateAsyncCallbackEvnet != null)
                {
                    UpdateAsyncCallbackEvnet(new MyAsyncResult(result));
                }
            }
            catch (Exception ex)
            {
                // Failures are logged, rolled back and reported with the 計算异常 state through the
                // callback. As in Insert, the exception is not rethrown.
                MyLog.DalSqlite.Print.Debug("Rollback Update ReportDay", ex);
                dbTransaction.Rollback();
                result.State = MyAsyncCallbackModel.StateType.计算异常;
                if (UpdateAsyncCallbackEvnet != null)
                {
                    UpdateAsyncCallbackEvnet(new MyAsyncResult(result));
                }
            }
            finally
            {
                // Clears only the local reference; the caller's list is unchanged.
                list = null;
            }
        }

        /// <summary>
        /// 删除一条或多条数据
        /// </summary>
        public void Delete(DBKey key, List<SqlWhere> wheres, AsyncCallback DeleteAsyncCallbackEvnet)
        {
            // Delete removes every row matching the where list with one statement inside its own
            // transaction. It reports only a final state, never per-row progress.
            MyLog.DalSqlite.Print.Debug("Begin Delete ReportDay");

            // Totality is not assigned in this method. On success, CurrentNumber copies whatever
            // value Totality starts with, not a count of deleted rows.
            DeleteAsyncCallbackEvnetResult result = new DeleteAsyncCallbackEvnetResult();
            result.State = MyAsyncCallbackModel.StateType.正在计算;

            SQLiteConnection connection = ManagerConnection.GetSQLiteConnection(key);
            DbTransaction dbTransaction = connection.BeginTransaction();
            // The builder and the parameter list are declared before the try, so the catch can log
            // the statement text that failed.
            StringBuilder strSql = new StringBuilder();
            List<SQLiteParameter> listParameters = new List<SQLiteParameter>();
            try
            {
                strSql.Append("DELETE FROM [ReportDay] ");
                // GetWhere appends the condition text and adds its parameters. What it writes for
                // a null or empty where list decides which rows this statement removes.
                DbTools.GetWhere(wheres, ref strSql, ref listParameters);

                // The whole delete is a single statement, so the transaction wraps only this one
                // call.
                ManagerSqlite.ExecuteNonQuery(key, strSql.ToString(), listParameters.ToArray());
                MyLog.DalSqlite.Print.Debug("Commit Delete ReportDay");
                dbTransaction.Commit();
                MyLog.DalSqlite.Print.Debug("End Delete ReportDay");

                result.State = MyAsyncCallbackModel.StateType.计算已完成;
                result.CurrentNumber = result.Totality;
                if (DeleteAsyncCallbackEvnet != null)
                {
                    DeleteAsyncCallbackEvnet(new MyAsyncResult(result));
                }
            }
            catch (Exception ex)
            {
                // The failing SQL is included in the log message. After the rollback the exception
                // is swallowed, and only the callback learns of the failure.
                MyLog.DalSqlite.Print.Debug("Rollback Delete ReportDay " + strSql.ToString(), ex);
                dbTransaction.Rollback();
                result.State = MyAsyncCallbackModel.StateType.计算异常;
                if (DeleteAsyncCallbackEvnet != null)
                {
                    DeleteAsyncCallbackEvnet(new MyAsyncResult(result));
                }
            }
            finally
            {
                // These assignments drop only local references; the caller's where list is not
                // cleared.
                strSql = null;
                listParameters = null;
                wheres = null;
            }
        }

        /// <summary>
        /// 返回结果集第一行的第一列,忽略其他行列
        /// </summary>
        public object ExecuteScalar(DBKey key, string column, List<SqlWhere> wheres, List<SqlSort> sorts, SqlGroup group, SqlLimit limit)
        {
            // ExecuteScalar builds a SELECT for one column or expression with the usual DbTools
            // clauses and returns the single value from ManagerSqlite. Every exception becomes a
            // null return.
            MyLog.DalSqlite.Print.Debug("Begin ExecuteScalar ReportDay");

            // Declared outside the try so the catch can log the text built so far.
            StringBuilder strSql = new StringBuilder();
            List<SQLiteParameter> listParameters = new List<SQLiteParameter>();
            try
            {
                // The column argument goes into the SELECT as written, so it can be a single
                // column name or an expression such as COUNT(*) or SUM(RCost).
                strSql.Append("SELECT " + column + " FROM [ReportDay]");
                DbTools.GetWhere(wheres, ref strSql, ref listParameters);
                strSql.Append(DbTools.GroupToString(group));
                strSql.Append(DbTools.SortToString(sorts));
                strSql.Append(DbTools.LimitToString(limit));

                // Returns whatever ManagerSqlite.ExecuteScalar yields for the text. The finally
                // block still runs, and logs the end message after this value is taken.
                return ManagerSqlite.ExecuteScalar(key, strSql.ToString(), listParameters.ToArray());
            }
            catch (Exception ex)
            {

                // Any error is logged with its SQL and turned into null, so from the value alone a
                // caller cannot tell a failure from any other null return.
                MyLog.DalSqlite.Print.Debug("ExecuteScalar ReportDay " + strSql.ToString(), ex);
                return null;
            }
            finally
            {
                // Clearing these locals has no effect on the caller's where list.
                strSql = null;
                listParameters = null;
                wheres = null;
                MyLog.DalSqlite.Print.Debug("End ExecuteScalar ReportDay");
            }
        }

        /// <summary>
        /// 自定义查询
        /// </summary>
        public List<MReportDay> GetCustomQuery(DBKey key, string sqlstring)
        {
            // Runs the given SQL text with no parameters and maps every row in full. Unlike
            // GetList there are no flags, so the result must contain all 29 columns read below, or
            // the lookup by name fails.
            List<MReportDay> list = new List<MReportDay>();
            using (SQLiteDataReader reader = ManagerSqlite.GetSQLiteDataReader(key, sqlstring, null))
            {
                while (reader.Read())
                {
                    #region 赋值

                    MReportDay model = new MReportDay();
                    // The uuid is read with ToString, so a NULL becomes an empty string. The other
                    // columns go through MyConvert.
                    model.ReportDayuuid = reader[EReportDay.ReportDayuuid.ToString()].ToString();
                    model.Accountuuid = MyConvert.ToString(reader[EReportDay.Accountuuid.ToString()]);
                    model.RType = MyConvert.ToLong(reader[EReportDay.RType.ToString()]);
                    model.RDateTime = MyConvert.ToDateTime(reader[EReportDay.RDateTime.ToString()]);
                    model.AccountID = MyConvert.ToLong(reader[EReportDay.AccountID.ToString()]);
                    model.PlanID = MyConvert.ToLong(reader[EReportDay.PlanID.ToString()]);
                    model.GroupID = MyConvert.ToLong(reader[EReportDay.GroupID.ToString()]);
                    model.KeywordID = MyConvert.ToLong(reader[EReportDay.KeywordID.ToString()]);
                    model.IdeaID = MyConvert.ToLong(reader[EReportDay.IdeaID.ToString()]);
                    model.RCost = MyConvert.ToDouble(reader[EReportDay.RCost.ToString()]);
                    model.RCpc = MyConvert.ToDouble(reader[EReportDay.RCpc.ToString()]);
                    model.RClick = MyConvert.ToLong(reader[EReportDay.RClick.ToString()]);
                    model.RImpression = MyConvert.ToLong(reader[EReportDay.RImpression.ToString()]);
                    model.RAvgRank = MyConvert.ToDouble(reader[EReportDay.RAvgRank.ToString()]);
                    model.RKeyCount = MyConvert.ToLong(reader[EReportDay.RKeyCount.ToString()]);
                    model.RTs = MyConvert.ToLong(reader[EReportDay.RTs.ToString()]);
                    model.RCtr = MyConvert.ToLong(reader[EReportDay.RCtr.ToString()]);
                    model.AccountName = MyConvert.ToString(reader[EReportDay.AccountName.ToString()]);
                    model.PlanName = MyConvert.ToString(reader[EReportDay.PlanName.ToString()]);
                    model.GroupName = MyConvert.ToString(reader[EReportDay.GroupName.ToString()]);
                    model.KeywordName = MyConvert.ToString(reader[EReportDay.KeywordName.ToString()]);
                    model.SearchKey = MyConvert.ToString(reader[EReportDay.SearchKey.ToString()]);
                    model.IdeaTitle = MyConvert.ToString(reader[EReportDay.IdeaTitle.ToString()]);
                    model.IdeaDes1 = MyConvert.ToString(reader[EReportDay.IdeaDes1.ToString()]);
                    model.IdeaDes2 = MyConvert.ToString(reader[EReportDay.IdeaDes2.ToString()]);
                    model.IdeaVisitUrl = MyConvert.ToString(reader[EReportDay.IdeaVisitUrl.ToString()]);
                    model.IdeaShowUrl = MyConvert.ToString(reader[EReportDay.IdeaShowUrl.ToString()]);
                    // Among the model readers, only this one fills the mobile URL properties:
                    // IdeaVisitUrl4Mobile goes into IdeaMobileVisitUrl and IdeaShowUrl4Mobile into
                    // IdeaMobileShowUrl.
                    model.IdeaMobileVisitUrl = MyConvert.ToString(reader[EReportDay.IdeaVisitUrl4Mobile.ToString()]);
                    model.IdeaMobileShowUrl = MyConvert.ToString(reader[EReportDay.IdeaShowUrl4Mobile.ToString()]);

                    list.Add(model);

                    #endregion   
                }
            }
            return list;
        }

        /// <summary>
        /// 通用报告查询
        /// </summary>
        public List<MyReportModel> GetModelReportOther(DBKey key, string sqlString)
        {
            // Maps the rows of a report query written by the caller onto MyReportModel. The SQL
            // must return columns with exactly the names read below, MyID plus eight measures, so
            // an aggregate query needs aliases such as SUM(RCost) AS RCost.
            List<MyReportModel> list = new List<MyReportModel>();
            using (SQLiteDataReader reader = ManagerSqlite.GetSQLiteDataReader(key, sqlString, null))
            {
                while (reader.Read())
                {
                    #region 赋值

                    MyReportModel report = new MyReportModel();
                    // MyTools converters are used here instead of MyConvert. Clicks and
                    // impressions become Int32, while cost, CPC, CTR, rank, key count and RTs
                    // become doubles.
                    report.MyID = MyTools.MyToInt64(reader["MyID"]);
                    report.RCost = MyTools.MyToDouble(reader["RCost"]);
                    report.RCpc = MyTools.MyToDouble(reader["RCpc"]);
                    report.RClick = MyTools.MyToInt32(reader["RClick"]);
                    report.RImpression = MyTools.MyToInt32(reader["RImpression"]);
                    report.RCtr = MyTools.MyToDouble(reader["RCtr"]);
                    report.RAvgRank = MyTools.MyToDouble(reader["RAvgRank"]);
                    report.RKeyCount = MyTools.MyToDouble(reader["RKeyCount"]);
                    report.RTs = MyTools.MyToDouble(reader["RTs"]);
                    list.Add(report);

                    #endregion
                }
            }
            return list;
        }

        /// <summary>
        /// 通用报告查询-
        /// </summary>
        public List<MyReportall> GetModelReportAll(DBKey key, string sqlString)
        {
            // Works like GetModelReportOther, but is keyed by five ID columns instead of MyID. The
            // query must return AccountID, PlanID, GroupID, KeywordID and IdeaID along with the
            // measures, under those exact names.
            List<MyReportall> list = new List<MyReportall>();
            using (SQLiteDataReader reader = ManagerSqlite.GetSQLiteDataReader(key, sqlString, null))
            {
                while (reader.Read())
                {
                    #region 赋值

                    MyReportall report = new MyReportall();
                    report.AccountID = MyTools.MyToInt64(reader["AccountID"]);
                    report.PlanID = MyTools.MyToInt64(reader["PlanID"]);
                    report.GroupID = MyTools.MyToInt64(reader["GroupID"]);
                    report.KeywordID = MyTools.MyToInt64(reader["KeywordID"]);
                    report.IdeaID = MyTools.MyToInt64(reader["IdeaID"]);
                    report.RCost = MyTools.MyToDouble(reader["RCost"]);
                    report.RCpc = MyTools.MyToDouble(reader["RCpc"]);
                    report.RClick = MyTools.MyToInt32(reader["RClick"]);
                    report.RImpression = MyTools.MyToInt32(reader["RImpression"]);
                    report.RCtr = MyTools.MyToDouble(reader["RCtr"]);
                    // RAvgRank and RKeyCount are converted with MyToInt32 here, while
                    // GetModelReportOther reads them as doubles.
                    report.RAvgRank = MyTools.MyToInt32(reader["RAvgRank"]);
                    report.RKeyCount = MyTools.MyToInt32(reader["RKeyCount"]);
                    report.RTs = MyTools.MyToDouble(reader["RTs"]);
                    list.Add(report);

                    #endregion
                }
            }
            return list;
        }

        /// <summary>
        /// 自定义执行Sql(SQLite方式)
        /// </summary>
        public void ExecuteCustomNonQuery(DBKey key, List<string> strSqlList)
        {
            // Runs a batch of statements written by the caller, without parameters, in one
            // transaction and in list order. Unlike Insert, Update and Delete, a failure here is
            // rethrown to the caller.
            MyLog.DalSqlite.Print.Debug("Begin ExecuteCustomNonQuery ReportDay");

            SQLiteConnection connection = ManagerConnection.GetSQLiteConnection(key);
            DbTransaction dbTransaction = connection.BeginTransaction();
            // Holds the statement being run, so the catch can log which one failed. It stays empty
            // if the failure comes before the first statement.
            string strSql = "";
            try
            {
                #region 操作

                foreach (string item in strSqlList)
                {
                    strSql = item;
                    // Each statement goes through ManagerSqlite with the same key. A failure stops
                    // the loop, so the statements after it are not run.
                    ManagerSqlite.ExecuteNonQuery(key, item, null);
                }

                #endregion

                MyLog.DalSqlite.Print.Debug("Commit ExecuteCustomNonQuery ReportDay");
                dbTransaction.Commit();
                // An error is logged, rolled back and rethrown, so the caller sees the batch fail.
                return;
            }
            catch (Exception ex)
            {
                MyLog.DalSqlite.Print.Debug("ExecuteCustomNonQuery ReportDay " + strSql, ex);
                dbTransaction.Rollback();
                throw;
            }
            finally
            {
                // Clear empties the caller's own list object, so after this call, committed or
                // failed, the list passed in has no items. The null assignment after it affects
                // only the local.
                strSqlList.Clear();
                strSqlList = null;
                MyLog.DalSqlite.Print.Debug("End ExecuteCustomNonQuery ReportDay");
            }
        }

        /// <summary>
        /// 用于获取数据库数据生成UUID列表
        /// </summary>
        public List<string> GetUuidCustomQuery(DBKey key, string sqlstring)
        {
            // Reads only the ReportDayuuid column, so the query may select just that column. A
            // NULL uuid becomes an empty string through DBNull's ToString, and uuids come back in
            // the order the query returns them.
            List<string> list = new List<string>();
            using (SQLiteDataReader reader = ManagerSqlite.GetSQLiteDataReader(key, sqlstring, null))
            {
                while (reader.Read())
                {
                    list.Add(reader[EReportDay.ReportDayuuid.ToString()].ToString());
                }
            }
            return list;
        }
    }
}
