/*
 * Reads and writes rows of the SQLite table ReportDay and turns them into MReportDay objects, a
 * DataTable, a scalar or report models. The query methods build a SELECT from the names of
 * EReportDay values and then add WHERE, GROUP, ORDER and LIMIT fragments from the DalSqlite helper
 * MyTools. The SQL text and a parameter list then go to ManagerSqlite, keyed by a DBKey. Insert,
 * Update, Delete and ExecuteCustomNonQuery begin a transaction on the connection ManagerConnection
 * returns for the key, run one statement per item, and then commit or roll back. Progress and the
 * final state are reported through an optional AsyncCallback, and no exception reaches the caller.
 * The class has no fields, so every call stands alone and gets everything it uses from its
 * arguments.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.Data.SQLite;
using System.Data.Common;
using System.ComponentModel;
using System.ComponentModel.Design;

using RENNOTIA.Model;
using RENNOTIA.Model.Common;

using RENNOTIA.Common;

using RENNOTIA.Log;

using RENNOTIA.DalInterface;
using RENNOTIA.DalSqlite.Common;

namespace RENNOTIA.DalSqlite
{
    using MyTools = RENNOTIA.DalSqlite.Common.MyTools;

    /// <summary>
    /// Implements IReportDay for SQLite with no instance state, so one instance can serve any
    /// number of DBKeys. Every column name used in the SQL below is the text of an EReportDay
    /// value, so the enum names must match the table's column names exactly.
    /// </summary>
    public class DReportDay : IReportDay
    {
        /// <summary>
        /// Builds the same SELECT as GetList but returns the raw DataTable from ManagerSqlite,
        /// without mapping rows into objects. Because nothing is mapped, any selected column
        /// appears in the table, including columns the object readers below skip.
        /// </summary>
        public DataTable GetTable(DBKey key, List<SqlWhere> wheres, List<SqlSort> sorts, SqlGroup group, SqlLimit limit, params EReportDay[] columns)
        {
            StringBuilder strSql = new StringBuilder();

            // Starts empty and is filled only by GetWhere, which adds one SQLiteParameter for each
            // placeholder it writes. This keeps filter values out of the SQL text.
            List<SQLiteParameter> listPar = new List<SQLiteParameter>();

            strSql.Append("SELECT ");

            // A null or empty column list selects every column with *.
            if (columns == null || columns.Length == 0)
                strSql.Append("*");
            else
            {
                // Each requested value adds its enum name followed by a comma. A value listed
                // twice appears twice in the select list.
                foreach (EReportDay column in columns)
                    strSql.Append(column.ToString() + ",");
                // Removes the one trailing comma the loop always leaves. For example, columns
                // {RCost, RClick} give "SELECT RCost,RClick".
                if (strSql.ToString().EndsWith(","))
                    strSql.Remove(strSql.Length - 1, 1);
            }

            // The spaces around the table name keep it apart from the select list and from
            // whatever fragment is appended next.
            strSql.Append(" FROM [ReportDay] ");
            // GetWhere receives the builder and the parameter list by ref, because it appends the
            // clause text and adds the matching parameters in one step. It must run before the
            // group, sort and limit fragments, because SQLite expects WHERE, GROUP BY, ORDER BY
            // and LIMIT in that order.
            MyTools.GetWhere(wheres, ref strSql, ref listPar);
            strSql.Append(MyTools.GroupToString(group));

            // The sort fragment follows grouping, and the limit goes last, matching SQLite's
            // clause order.
            strSql.Append(MyTools.SortToString(sorts));
            strSql.Append(MyTools.LimitToString(limit));

            // The finished SQL and the parameters go together to ManagerSqlite for the given key.
            // Its DataTable is returned unchanged.
            return ManagerSqlite.GetTable(key, strSql.ToString(), listPar.ToArray());
        }

        /// <summary>
        /// Runs the same SELECT as GetTable and copies each row into a new MReportDay. It reads a
        /// column only when that column was part of the select list, so a partial column list
        /// yields objects with only those properties filled.
        /// </summary>
        public List<MReportDay> GetList(DBKey key, List<SqlWhere> wheres, List<SqlSort> sorts, SqlGroup group, SqlLimit limit, params EReportDay[] columns)
        {
            MyLog.DalSqlite.Print.Debug("Begin GetList");

            StringBuilder strSql = new StringBuilder();

            List<SQLiteParameter> listPar = new List<SQLiteParameter>();

            // The SELECT is built exactly as in GetTable, so the per-column flags below must stay
            // in step with what this list asks for.
            strSql.Append("SELECT ");

            if (columns == null || columns.Length == 0)
                strSql.Append("*");
            else
            {
                foreach (EReportDay column in columns)
                    strSql.Append(column.ToString() + ",");
                if (strSql.ToString().EndsWith(","))
                    strSql.Remove(strSql.Length - 1, 1);
            }
            strSql.Append(" FROM [ReportDay] ");
            MyTools.GetWhere(wheres, ref strSql, ref listPar);
            strSql.Append(MyTools.GroupToString(group));

            strSql.Append(MyTools.SortToString(sorts));
            strSql.Append(MyTools.LimitToString(limit));

            // Each flag says whether its column is in the result. With SELECT * every flag starts
            // true. With an explicit list every flag starts false, and the switch turns on only
            // the requested ones. This matters because the reader looks columns up by name, and
            // asking for a column the SELECT did not return would fail.
            bool blnReportDayuuid = columns == null || columns.Length == 0;
            bool blnAccountuuid = columns == null || columns.Length == 0;
            bool blnRType = columns == null || columns.Length == 0;
            bool blnRDateTime = columns == null || columns.Length == 0;
            bool blnAccountID = columns == null || columns.Length == 0;
            bool blnPlanID = columns == null || columns.Length == 0;
            bool blnGroupID = columns == null || columns.Length == 0;
            bool blnKeywordID = columns == null || columns.Length == 0;
            bool blnIdeaID = columns == null || columns.Length == 0;
            bool blnRCost = columns == null || columns.Length == 0;
            bool blnRCpc = columns == null || columns.Length == 0;
            bool blnRClick = columns == null || columns.Length == 0;
            bool blnRImpression = columns == null || columns.Length == 0;
            bool blnRCtr = columns == null || columns.Length == 0;
            bool blnAccountName = columns == null || columns.Length == 0;
            bool blnPlanName = columns == null || columns.Length == 0;
            bool blnGroupName = columns == null || columns.Length == 0;
            bool blnKeywordName = columns == null || columns.Length == 0;
            bool blnSearchKey = columns == null || columns.Length == 0;
            bool blnIdeaTitle = columns == null || columns.Length == 0;
            bool blnIdeaDes1 = columns == null || columns.Length == 0;
            bool blnIdeaDes2 = columns == null || columns.Length == 0;
            bool blnIdeaVisitUrl = columns == null || columns.Length == 0;
            bool blnIdeaShowUrl = columns == null || columns.Length == 0;
            bool blnRAvgRank = columns == null || columns.Length == 0;
            bool blnRKeyCount = columns == null || columns.Length == 0;
            bool blnRTs = columns == null || columns.Length == 0;
            // Falling back to an empty array lets the loop run when columns is null. With a null
            // or empty list it does no iterations, and all flags stay true from their
            // initializers.
            foreach (EReportDay column in columns ?? new EReportDay[0])
            {
                switch (column)
                {
                    // The two mobile URL values set no flag. Even when a caller selects them,
                    // GetList never copies them into the model.
                    case EReportDay.IdeaMobileVisitUrl: continue;
                    case EReportDay.IdeaMobileShowUrl: continue;
                    case EReportDay.ReportDayuuid: blnReportDayuuid = true; break;
                    case EReportDay.Accountuuid: blnAccountuuid = true; break;
                    case EReportDay.RType: blnRType = true; break;
                    case EReportDay.RDateTime: blnRDateTime = true; break;
                    case EReportDay.AccountID: blnAccountID = true; break;
                    case EReportDay.PlanID: blnPlanID = true; break;
                    case EReportDay.GroupID: blnGroupID = true; break;
                    case EReportDay.KeywordID: blnKeywordID = true; break;
                    case EReportDay.IdeaID: blnIdeaID = true; break;
                    case EReportDay.RCost: blnRCost = true; break;
                    case EReportDay.RCpc: blnRCpc = true; break;
                    case EReportDay.RClick: blnRClick = true; break;
                    case EReportDay.RImpression: blnRImpression = true; break;
                    case EReportDay.RCtr: blnRCtr = true; break;
                    case EReportDay.AccountName: blnAccountName = true; break;
                    case EReportDay.PlanName: blnPlanName = true; break;
                    case EReportDay.GroupName: blnGroupName = true; break;
                    case EReportDay.KeywordName: blnKeywordName = true; break;
                    case EReportDay.SearchKey: blnSearchKey = true; break;
                    case EReportDay.IdeaTitle: blnIdeaTitle = true; break;
                    case EReportDay.IdeaDes1: blnIdeaDes1 = true; break;
                    case EReportDay.IdeaDes2: blnIdeaDes2 = true; break;
                    case EReportDay.IdeaVisitUrl: blnIdeaVisitUrl = true; break;
                    case EReportDay.IdeaShowUrl: blnIdeaShowUrl = true; break;
                    case EReportDay.RAvgRank: blnRAvgRank = true; break;
                    case EReportDay.RKeyCount: blnRKeyCount = true; break;
                    case EReportDay.RTs: blnRTs = true; break;
                    // Any value without a case, RDevice among them, sets no flag. A column
                    // selected this way reaches the SQL but is not read into the object.
                    default: continue;
                }
            }

            List<MReportDay> mLists = new List<MReportDay>();
            // The using block disposes the reader when the loop ends or when a conversion throws.
            // The reader is therefore released on both paths.
            using (SQLiteDataReader sr = ManagerSqlite.GetSQLiteDataReader(key, strSql.ToString(), listPar.ToArray()))
            {
                while (sr.Read())
                {
                    // A fresh object for each row. Properties whose flag is false keep whatever
                    // MReportDay's constructor gives them.
                    MReportDay mReportDay = new MReportDay();
                    // The uuid is taken with a plain ToString on the raw value, while every other
                    // column goes through the MyConvert helpers.
                    if (blnReportDayuuid) mReportDay.ReportDayuuid = sr[EReportDay.ReportDayuuid.ToString()].ToString();
                    if (blnAccountuuid) mReportDay.Accountuuid = MyConvert.ToString(sr[EReportDay.Accountuuid.ToString()]);
                    if (blnRType) mReportDay.RType = MyConvert.ToLong(sr[EReportDay.RType.ToString()]);
                    if (blnRDateTime) mReportDay.RDateTime = MyConvert.ToDateTime(sr[EReportDay.RDateTime.ToString()]);
                    if (blnAccountID) mReportDay.AccountID = MyConvert.ToLong(sr[EReportDay.AccountID.ToString()]);
                    if (blnPlanID) mReportDay.PlanID = MyConvert.ToLong(sr[EReportDay.PlanID.ToString()]);
                    if (blnGroupID) mReportDay.GroupID = MyConvert.ToLong(sr[EReportDay.GroupID.ToString()]);
                    if (blnKeywordID) mReportDay.KeywordID = MyConvert.ToLong(sr[EReportDay.KeywordID.ToString()]);
                    if (blnIdeaID) mReportDay.IdeaID = MyConvert.ToLong(sr[EReportDay.IdeaID.ToString()]);
                    if (blnRCost) mReportDay.RCost = MyConvert.ToDouble(sr[EReportDay.RCost.ToString()]);
                    if (blnRCpc) mReportDay.RCpc = MyConvert.ToDouble(sr[EReportDay.RCpc.ToString()]);
                    if (blnRClick) mReportDay.RClick = MyConvert.ToLong(sr[EReportDay.RClick.ToString()]);
                    if (blnRImpression) mReportDay.RImpression = MyConvert.ToLong(sr[EReportDay.RImpression.ToString()]);
                    if (blnRCtr) mReportDay.RCtr = MyConvert.ToLong(sr[EReportDay.RCtr.ToString()]);
                    if (blnAccountName) mReportDay.AccountName = MyConvert.ToString(sr[EReportDay.AccountName.ToString()]);
                    if (blnPlanName) mReportDay.PlanName = MyConvert.ToString(sr[EReportDay.PlanName.ToString()]);
                    if (blnGroupName) mReportDay.GroupName = MyConvert.ToString(sr[EReportDay.GroupName.ToString()]);
                    if (blnKeywordName) mReportDay.KeywordName = MyConvert.ToString(sr[EReportDay.KeywordName.ToString()]);
                    if (blnSearchKey) mReportDay.SearchKey = MyConvert.ToString(sr[EReportDay.SearchKey.ToString()]);
                    if (blnIdeaTitle) mReportDay.IdeaTitle = MyConvert.ToString(sr[EReportDay.IdeaTitle.ToString()]);
                    if (blnIdeaDes1) mReportDay.IdeaDes1 = MyConvert.ToString(sr[EReportDay.IdeaDes1.ToString()]);
                    if (blnIdeaDes2) mReportDay.IdeaDes2 = MyConvert.ToString(sr[EReportDay.IdeaDes2.ToString()]);
                    if (blnIdeaVisitUrl) mReportDay.IdeaVisitUrl = MyConvert.ToString(sr[EReportDay.IdeaVisitUrl.ToString()]);
                    if (blnIdeaShowUrl) mReportDay.IdeaShowUrl = MyConvert.ToString(sr[EReportDay.IdeaShowUrl.ToString()]);
                    if (blnRAvgRank) mReportDay.RAvgRank = MyConvert.ToDouble(sr[EReportDay.RAvgRank.ToString()]);
                    if (blnRKeyCount) mReportDay.RKeyCount = MyConvert.ToLong(sr[EReportDay.RKeyCount.ToString()]);
                    if (blnRTs) mReportDay.RTs = MyConvert.ToLong(sr[EReportDay.RTs.ToString()]);
                    // Rows are added in the order the reader returns them, which follows the ORDER
                    // BY fragment when sorts were given.
                    mLists.Add(mReportDay);
                }
            }

            MyLog.DalSqlite.Print.Debug("End GetList");
            // An empty result gives an empty list, not null.
            return mLists;
        }

        /// <summary>
        /// Same query and mapping as GetList, but it returns a BindingList so the result can be
        /// bound to UI lists that listen for ListChanged. The two methods must be changed together,
        /// because their flag and read code is duplicated.
        /// </summary>
        public BindingList<MReportDay> GetBindingList(DBKey key, List<SqlWhere> wheres, List<SqlSort> sorts, SqlGroup group, SqlLimit limit, params EReportDay[] columns)
        {
            MyLog.DalSqlite.Print.Debug("Begin GetBindingList");

            StringBuilder strSql = new StringBuilder();

            List<SQLiteParameter> listPar = new List<SQLiteParameter>();

            strSql.Append("SELECT ");

            // The column list is built as in GetTable and GetList.
            if (columns == null || columns.Length == 0)
                strSql.Append("*");
            else
            {
                foreach (EReportDay column in columns)
                    strSql.Append(column.ToString() + ",");
                if (strSql.ToString().EndsWith(","))
                    strSql.Remove(strSql.Length - 1, 1);
            }

            strSql.Append(" FROM [ReportDay] ");
            MyTools.GetWhere(wheres, ref strSql, ref listPar);
            strSql.Append(MyTools.GroupToString(group));

            strSql.Append(MyTools.SortToString(sorts));
            strSql.Append(MyTools.LimitToString(limit));

            // The flags follow the same rule as in GetList: all true for SELECT *, otherwise only
            // the requested ones become true.
            bool blnReportDayuuid = columns == null || columns.Length == 0;
            bool blnAccountuuid = columns == null || columns.Length == 0;
            bool blnRType = columns == null || columns.Length == 0;
            bool blnRDateTime = columns == null || columns.Length == 0;
            bool blnAccountID = columns == null || columns.Length == 0;
            bool blnPlanID = columns == null || columns.Length == 0;
            bool blnGroupID = columns == null || columns.Length == 0;
            bool blnKeywordID = columns == null || columns.Length == 0;
            bool blnIdeaID = columns == null || columns.Length == 0;
            bool blnRCost = columns == null || columns.Length == 0;
            bool blnRCpc = columns == null || columns.Length == 0;
            bool blnRClick = columns == null || columns.Length == 0;
            bool blnRImpression = columns == null || columns.Length == 0;
            bool blnRCtr = columns == null || columns.Length == 0;
            bool blnAccountName = columns == null || columns.Length == 0;
            bool blnPlanName = columns == null || columns.Length == 0;
            bool blnGroupName = columns == null || columns.Length == 0;
            bool blnKeywordName = columns == null || columns.Length == 0;
            bool blnSearchKey = columns == null || columns.Length == 0;
            bool blnIdeaTitle = columns == null || columns.Length == 0;
            bool blnIdeaDes1 = columns == null || columns.Length == 0;
            bool blnIdeaDes2 = columns == null || columns.Length == 0;
            bool blnIdeaVisitUrl = columns == null || columns.Length == 0;
            bool blnIdeaShowUrl = columns == null || columns.Length == 0;
            bool blnRAvgRank = columns == null || columns.Length == 0;
            bool blnRKeyCount = columns == null || columns.Length == 0;
            bool blnRTs = columns == null || columns.Length == 0;
            // A null column list becomes an empty array, so the flags keep their all-true initial
            // values.
            foreach (EReportDay column in columns ?? new EReportDay[0])
            {
                switch (column)
                {
                    case EReportDay.ReportDayuuid: blnReportDayuuid = true; break;
                    case EReportDay.Accountuuid: blnAccountuuid = true; break;
                    case EReportDay.RType: blnRType = true; break;
                    case EReportDay.RDateTime: blnRDateTime = true; break;
                    case EReportDay.AccountID: blnAccountID = true; break;
                    case EReportDay.PlanID: blnPlanID = true; break;
                    case EReportDay.GroupID: blnGroupID = true; break;
                    case EReportDay.KeywordID: blnKeywordID = true; break;
                    case EReportDay.IdeaID: blnIdeaID = true; break;
                    case EReportDay.RCost: blnRCost = true; break;
                    case EReportDay.RCpc: blnRCpc = true; break;
                    case EReportDay.RClick: blnRClick = true; break;
                    case EReportDay.RImpression: blnRImpression = true; break;
                    case EReportDay.RCtr: blnRCtr = true; break;
                    case EReportDay.AccountName: blnAccountName = true; break;
                    case EReportDay.PlanName: blnPlanName = true; break;
                    case EReportDay.GroupName: blnGroupName = true; break;
                    case EReportDay.KeywordName: blnKeywordName = true; break;
                    case EReportDay.SearchKey: blnSearchKey = true; break;
                    case EReportDay.IdeaTitle: blnIdeaTitle = true; break;
                    case EReportDay.IdeaDes1: blnIdeaDes1 = true; break;
                    case EReportDay.IdeaDes2: blnIdeaDes2 = true; break;
                    case EReportDay.IdeaVisitUrl: blnIdeaVisitUrl = true; break;
                    case EReportDay.IdeaShowUrl: blnIdeaShowUrl = true; break;
                    case EReportDay.RAvgRank: blnRAvgRank = true; break;
                    case EReportDay.RKeyCount: blnRKeyCount = true; break;
                    case EReportDay.RTs: blnRTs = true; break;
                    // With no explicit cases for the mobile URLs here, those values and RDevice
                    // fall through to this default. The effect matches GetList: they are never
                    // read.
                    default: continue;
                }
            }

            // BindingList is filled with Add, one call per row.
            BindingList<MReportDay> mLists = new BindingList<MReportDay>();
            using (SQLiteDataReader sr = ManagerSqlite.GetSQLiteDataReader(key, strSql.ToString(), listPar.ToArray()))
            {
                while (sr.Read())
                {
                    MReportDay mReportDay = new MReportDay();
                    // The reads match GetList one for one.
                    if (blnReportDayuuid) mReportDay.ReportDayuuid = sr[EReportDay.ReportDayuuid.ToString()].ToString();
                    if (blnAccountuuid) mReportDay.Accountuuid = MyConvert.ToString(sr[EReportDay.Accountuuid.ToString()]);
                    if (blnRType) mReportDay.RType = MyConvert.ToLong(sr[EReportDay.RType.ToString()]);
                    if (blnRDateTime) mReportDay.RDateTime = MyConvert.ToDateTime(sr[EReportDay.RDateTime.ToString()]);
                    if (blnAccountID) mReportDay.AccountID = MyConvert.ToLong(sr[EReportDay.AccountID.ToString()]);
                    if (blnPlanID) mReportDay.PlanID = MyConvert.ToLong(sr[EReportDay.PlanID.ToString()]);
                    if (blnGroupID) mReportDay.GroupID = MyConvert.ToLong(sr[EReportDay.GroupID.ToString()]);
                    if (blnKeywordID) mReportDay.KeywordID = MyConvert.ToLong(sr[EReportDay.KeywordID.ToString()]);
                    if (blnIdeaID) mReportDay.IdeaID = MyConvert.ToLong(sr[EReportDay.IdeaID.ToString()]);
                    if (blnRCost) mReportDay.RCost = MyConvert.ToDouble(sr[EReportDay.RCost.ToString()]);
                    if (blnRCpc) mReportDay.RCpc = MyConvert.ToDouble(sr[EReportDay.RCpc.ToString()]);
                    if (blnRClick) mReportDay.RClick = MyConvert.ToLong(sr[EReportDay.RClick.ToString()]);
                    if (blnRImpression) mReportDay.RImpression = MyConvert.ToLong(sr[EReportDay.RImpression.ToString()]);
                    if (blnRCtr) mReportDay.RCtr = MyConvert.ToLong(sr[EReportDay.RCtr.ToString()]);
                    if (blnAccountName) mReportDay.AccountName = MyConvert.ToString(sr[EReportDay.AccountName.ToString()]);
                    if (blnPlanName) mReportDay.PlanName = MyConvert.ToString(sr[EReportDay.PlanName.ToString()]);
                    if (blnGroupName) mReportDay.GroupName = MyConvert.ToString(sr[EReportDay.GroupName.ToString()]);
                    if (blnKeywordName) mReportDay.KeywordName = MyConvert.ToString(sr[EReportDay.KeywordName.ToString()]);
                    if (blnSearchKey) mReportDay.SearchKey = MyConvert.ToString(sr[EReportDay.SearchKey.ToString()]);
                    if (blnIdeaTitle) mReportDay.IdeaTitle = MyConvert.ToString(sr[EReportDay.IdeaTitle.ToString()]);
                    if (blnIdeaDes1) mReportDay.IdeaDes1 = MyConvert.ToString(sr[EReportDay.IdeaDes1.ToString()]);
                    if (blnIdeaDes2) mReportDay.IdeaDes2 = MyConvert.ToString(sr[EReportDay.IdeaDes2.ToString()]);
                    if (blnIdeaVisitUrl) mReportDay.IdeaVisitUrl = MyConvert.ToString(sr[EReportDay.IdeaVisitUrl.ToString()]);
                    if (blnIdeaShowUrl) mReportDay.IdeaShowUrl = MyConvert.ToString(sr[EReportDay.IdeaShowUrl.ToString()]);
                    // Here RTs is read before RAvgRank and RKeyCount. Because each read uses the
                    // column name, this order changes nothing.
                    if (blnRTs) mReportDay.RTs = MyConvert.ToLong(sr[EReportDay.RTs.ToString()]);
                    if (blnRAvgRank) mReportDay.RAvgRank = MyConvert.ToDouble(sr[EReportDay.RAvgRank.ToString()]);
                    if (blnRKeyCount) mReportDay.RKeyCount = MyConvert.ToLong(sr[EReportDay.RKeyCount.ToString()]);
                    mLists.Add(mReportDay);
                }
            }

            MyLog.DalSqlite.Print.Debug("End GetBindingList");
            // An empty result still returns an empty BindingList, not null.
            return mLists;
        }

        /// <summary>
        /// Inserts every item of the list as a new row inside one transaction on the key's
        /// connection. It reports each row and the final outcome through the optional callback.
        /// </summary>
        public void Insert(DBKey key, List<MReportDay> list, AsyncCallback InsertAsyncCallbackEvent)
        {
            // A null or empty list returns at once. No transaction is started, and the callback is
            // never invoked, not even with a final state.
            if (list == null || list.Count < 1)
                return;

            MyLog.DalSqlite.Print.Debug("Begin Inser ReportDay");

            // The result object is shared by all callbacks of this call. It carries the state, the
            // total item count and the running CurrentNumber.
            InsertAsyncCallbackEventResult result = new InsertAsyncCallbackEventResult();
            result.State = MyAsyncCallbackModel.StateType.Start;
            result.Totality = list.Count;

            // The transaction is begun on the connection returned for this key. Committing or
            // rolling it back at the end decides the fate of the inserted rows as a group.
            SQLiteConnection conn = ManagerConnection.GetSQLiteConnection(key);

            DbTransaction trans = conn.BeginTransaction();
            try
            {
                // Each item gets its own statement text and parameter list, so parameter names
                // never repeat within one execution.
                foreach (MReportDay mReportDay in list)
                {
                    // 2048 characters is only the starting capacity. The builder grows if the
                    // statement is longer.
                    StringBuilder strSql = new StringBuilder(2048);
                    List<SQLiteParameter> listPar = new List<SQLiteParameter>();

                    strSql.Append("INSERT INTO [ReportDay] (");

                    // The column list and the VALUES list below must name the same 28 columns in
                    // the same order. Adding a column means adding it to both lists and adding a
                    // parameter. RDevice is written here, although none of the readers in this
                    // class read it back.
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
                    // The last column has no comma, so no trailing-comma trimming is needed here.
                    strSql.Append(EReportDay.RTs.ToString());

                    strSql.Append(") VALUES (");

                    // Each placeholder is the column name with @ in front. It pairs with the
                    // parameter of the same name added below, where the name is given without the
                    // @.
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
                    // The enum is concatenated directly. String concatenation calls its ToString,
                    // so this produces the same "@RTs" text as the other lines.
                    strSql.Append("@" + EReportDay.RTs);
                    strSql.Append(")");

                    // Values come straight from the model's properties, with no check for unset or
                    // default values. Whatever the object holds is stored.
                    listPar.Add(new SQLiteParameter { ParameterName = EReportDay.ReportDayuuid.ToString(), Value = mReportDay.ReportDayuuid });
                    listPar.Add(new SQLiteParameter { ParameterName = EReportDay.Accountuuid.ToString(), Value = mReportDay.Accountuuid });
                    listPar.Add(new SQLiteParameter { ParameterName = EReportDay.RType.ToString(), Value = mReportDay.RType });
                    listPar.Add(new SQLiteParameter { ParameterName = EReportDay.RDateTime.ToString(), Value = mReportDay.RDateTime });
                    // The explicit cast stores RDevice as its Int32 numeric value rather than
                    // passing the enum object to the parameter.
                    listPar.Add(new SQLiteParameter { ParameterName = EReportDay.RDevice.ToString(), Value = (Int32)mReportDay.RDevice });
                    listPar.Add(new SQLiteParameter { ParameterName = EReportDay.AccountID.ToString(), Value = mReportDay.AccountID });
                    listPar.Add(new SQLiteParameter { ParameterName = EReportDay.PlanID.ToString(), Value = mReportDay.PlanID });
                    listPar.Add(new SQLiteParameter { ParameterName = EReportDay.GroupID.ToString(), Value = mReportDay.GroupID });
                    listPar.Add(new SQLiteParameter { ParameterName = EReportDay.KeywordID.ToString(), Value = mReportDay.KeywordID });
                    listPar.Add(new SQLiteParameter { ParameterName = EReportDay.IdeaID.ToString(), Value = mReportDay.IdeaID });
                    listPar.Add(new SQLiteParameter { ParameterName = EReportDay.RCost.ToString(), Value = mReportDay.RCost });
                    listPar.Add(new SQLiteParameter { ParameterName = EReportDay.RCpc.ToString(), Value = mReportDay.RCpc });
                    listPar.Add(new SQLiteParameter { ParameterName = EReportDay.RClick.ToString(), Value = mReportDay.RClick });
                    listPar.Add(new SQLiteParameter { ParameterName = EReportDay.RImpression.ToString(), Value = mReportDay.RImpression });
                    listPar.Add(new SQLiteParameter { ParameterName = EReportDay.RCtr.ToString(), Value = mReportDay.RCtr });
                    listPar.Add(new SQLiteParameter { ParameterName = EReportDay.AccountName.ToString(), Value = mReportDay.AccountName });
                    listPar.Add(new SQLiteParameter { ParameterName = EReportDay.PlanName.ToString(), Value = mReportDay.PlanName });
                    listPar.Add(new SQLiteParameter { ParameterName = EReportDay.GroupName.ToString(), Value = mReportDay.GroupName });
                    listPar.Add(new SQLiteParameter { ParameterName = EReportDay.KeywordName.ToString(), Value = mReportDay.KeywordName });
                    listPar.Add(new SQLiteParameter { ParameterName = EReportDay.SearchKey.ToString(), Value = mReportDay.SearchKey });
                    listPar.Add(new SQLiteParameter { ParameterName = EReportDay.IdeaTitle.ToString(), Value = mReportDay.IdeaTitle });
                    listPar.Add(new SQLiteParameter { ParameterName = EReportDay.IdeaDes1.ToString(), Value = mReportDay.IdeaDes1 });
                    listPar.Add(new SQLiteParameter { ParameterName = EReportDay.IdeaDes2.ToString(), Value = mReportDay.IdeaDes2 });
                    listPar.Add(new SQLiteParameter { ParameterName = EReportDay.IdeaVisitUrl.ToString(), Value = mReportDay.IdeaVisitUrl });
                    listPar.Add(new SQLiteParameter { ParameterName = EReportDay.IdeaMobileShowUrl.ToString(), Value = mReportDay.IdeaMobileShowUrl });
                    listPar.Add(new SQLiteParameter { ParameterName = EReportDay.IdeaMobileVisitUrl.ToString(), Value = mReportDay.IdeaMobileVisitUrl });
                    listPar.Add(new SQLiteParameter { ParameterName = EReportDay.IdeaShowUrl.ToString(), Value = mReportDay.IdeaShowUrl });
                    listPar.Add(new SQLiteParameter { ParameterName = EReportDay.RAvgRank.ToString(), Value = mReportDay.RAvgRank });
                    listPar.Add(new SQLiteParameter { ParameterName = EReportDay.RKeyCount.ToString(), Value = mReportDay.RKeyCount });
                    listPar.Add(new SQLiteParameter { ParameterName = EReportDay.RTs.ToString(), Value = mReportDay.RTs });
                    // Each statement runs through ManagerSqlite with the same key whose connection
                    // holds the open transaction.
                    ManagerSqlite.ExecuteNonQuery(key, strSql.ToString(), listPar.ToArray());
                    // CurrentNumber is counted only when a callback exists. With three items the
                    // callback sees 1, 2 and 3 while the state is still Start.
                    if (InsertAsyncCallbackEvent != null)
                    {
                        result.CurrentNumber++;
                        InsertAsyncCallbackEvent(new MyAsyncResult(result));
                    }
                }

                MyLog.DalSqlite.Print.Debug("Commit Insert ReportDay");
                // Commit is reached only after every statement has returned without an exception.
                trans.Commit();

                MyLog.DalSqlite.Print.Debug("End Insert ReportDay");

                // The final callback comes after the commit. It sets CurrentNumber to Totality, so
                // a successful run of three items ends with state Success and 3 of 3.
                result.State = MyAsyncCallbackModel.StateType.Success;
                result.CurrentNumber = result.Totality;
                if (InsertAsyncCallbackEvent != null)
                    InsertAsyncCallbackEvent(new MyAsyncResult(result));
            }
            catch (System.Exception e)
            {
                // Any exception from building, executing or a callback lands here. It is logged,
                // the transaction is rolled back and the callback receives state Error. The
                // exception is not rethrown, so without a callback the failure shows up only in
                // the log.
                MyLog.DalSqlite.Print.Debug("Rollback Insert ReportDay", e);
                trans.Rollback();

                result.State = MyAsyncCallbackModel.StateType.Error;
                if (InsertAsyncCallbackEvent != null)
                    InsertAsyncCallbackEvent(new MyAsyncResult(result));
            }
            finally
            {
                list = null;
            }
        }

        /// <summary>
        /// Updates existing rows one item at a time inside a single transaction. Only the columns
        /// whose IsEnabled_ flag is set on the model are written, and rows are matched by
        /// ReportDayuuid.
        /// </summary>
        public void Update(DBKey key, List<MReportDay> list, AsyncCallback UpdateAsyncCallbackEvnet)
        {
            // As in Insert, a null or empty list returns before any transaction or callback.
            if (list == null || list.Count < 1)
                return;

            MyLog.DalSqlite.Print.Debug("Begin Update ReportDay");

            UpdateAsyncCallbackEvnetResult result = new UpdateAsyncCallbackEvnetResult();
            result.State = MyAsyncCallbackModel.StateType.Start;
            result.Totality = list.Count;

            SQLiteConnection conn = ManagerConnection.GetSQLiteConnection(key);

            DbTransaction trans = conn.BeginTransaction();
            try
            {
                foreach (MReportDay mReportDay in list)
                {
                    StringBuilder strSql = new StringBuilder(2048);
                    List<SQLiteParameter> listPar = new List<SQLiteParameter>();

                    strSql.Append("UPDATE [ReportDay] SET ");

                    // The uuid parameter is always added because the WHERE clause always uses it.
                    // ReportDayuuid itself is never among the SET columns, so updates cannot
                    // change a row's key.
                    listPar.Add(new SQLiteParameter { ParameterName = EReportDay.ReportDayuuid.ToString(), Value = mReportDay.ReportDayuuid });

                    // Each enabled flag appends a "Column=@Column," assignment and its parameter
                    // together. Keeping these two steps side by side keeps every placeholder
                    // paired with a value.
                    if (mReportDay.IsEnabled_Accountuuid)
                    {
                        strSql.Append(EReportDay.Accountuuid.ToString() + "=@" + EReportDay.Accountuuid.ToString() + ",");
                        listPar.Add(new SQLiteParameter { ParameterName = EReportDay.Accountuuid.ToString(), Value = mReportDay.Accountuuid });
                    }
                    if (mReportDay.IsEnabled_RType)
                    {
                        strSql.Append(EReportDay.RType.ToString() + "=@" + EReportDay.RType.ToString() + ",");
                        listPar.Add(new SQLiteParameter { ParameterName = EReportDay.RType.ToString(), Value = mReportDay.RType });
                    }
                    if (mReportDay.IsEnabled_RDateTime)
                    {
                        strSql.Append(EReportDay.RDateTime.ToString() + "=@" + EReportDay.RDateTime.ToString() + ",");
                        listPar.Add(new SQLiteParameter { ParameterName = EReportDay.RDateTime.ToString(), Value = mReportDay.RDateTime });
                    }
                    // RDevice can be changed here, unlike in the readers, which never load it.
                    if (mReportDay.IsEnabled_RDevice)
                    {
                        strSql.Append(EReportDay.RDevice.ToString() + "=@" + EReportDay.RDevice.ToString() + ",");
                        listPar.Add(new SQLiteParameter { ParameterName = EReportDay.RDevice.ToString(), Value = mReportDay.RDevice });
                    }
                    if (mReportDay.IsEnabled_AccountID)
                    {
                        strSql.Append(EReportDay.AccountID.ToString() + "=@" + EReportDay.AccountID.ToString() + ",");
                        listPar.Add(new SQLiteParameter { ParameterName = EReportDay.AccountID.ToString(), Value = mReportDay.AccountID });
                    }
                    if (mReportDay.IsEnabled_PlanID)
                    {
                        strSql.Append(EReportDay.PlanID.ToString() + "=@" + EReportDay.PlanID.ToString() + ",");
                        listPar.Add(new SQLiteParameter { ParameterName = EReportDay.PlanID.ToString(), Value = mReportDay.PlanID });
                    }
                    if (mReportDay.IsEnabled_GroupID)
                    {
                        strSql.Append(EReportDay.GroupID.ToString() + "=@" + EReportDay.GroupID.ToString() + ",");
                        listPar.Add(new SQLiteParameter { ParameterName = EReportDay.GroupID.ToString(), Value = mReportDay.GroupID });
                    }
                    if (mReportDay.IsEnabled_KeywordID)
                    {
                        strSql.Append(EReportDay.KeywordID.ToString() + "=@" + EReportDay.KeywordID.ToString() + ",");
                        listPar.Add(new SQLiteParameter { ParameterName = EReportDay.KeywordID.ToString(), Value = mReportDay.KeywordID });
                    }
                    if (mReportDay.IsEnabled_IdeaID)
                    {
                        strSql.Append(EReportDay.IdeaID.ToString() + "=@" + EReportDay.IdeaID.ToString() + ",");
                        listPar.Add(new SQLiteParameter { ParameterName = EReportDay.IdeaID.ToString(), Value = mReportDay.IdeaID });
                    }
                    if (mReportDay.IsEnabled_RCost)
                    {
                        strSql.Append(EReportDay.RCost.ToString() + "=@" + EReportDay.RCost.ToString() + ",");
                        listPar.Add(new SQLiteParameter { ParameterName = EReportDay.RCost.ToString(), Value = mReportDay.RCost });
                    }
                    if (mReportDay.IsEnabled_RCpc)
                    {
                        strSql.Append(EReportDay.RCpc.ToString() + "=@" + EReportDay.RCpc.ToString() + ",");
                        listPar.Add(new SQLiteParameter { ParameterName = EReportDay.RCpc.ToString(), Value = mReportDay.RCpc });
                    }
                    if (mReportDay.IsEnabled_RClick)
                    {
                        strSql.Append(EReportDay.RClick.ToString() + "=@" + EReportDay.RClick.ToString() + ",");
                        listPar.Add(new SQLiteParameter { ParameterName = EReportDay.RClick.ToString(), Value = mReportDay.RClick });
                    }
                    if (mReportDay.IsEnabled_RImpression)
                    {
                        strSql.Append(EReportDay.RImpression.ToString() + "=@" + EReportDay.RImpression.ToString() + ",");
                        listPar.Add(new SQLiteParameter { ParameterName = EReportDay.RImpression.ToString(), Value = mReportDay.RImpression });
                    }
                    if (mReportDay.IsEnabled_RAvgRank)
                    {
                        strSql.Append(EReportDay.RAvgRank.ToString() + "=@" + EReportDay.RAvgRank.ToString() + ",");
                        listPar.Add(new SQLiteParameter { ParameterName = EReportDay.RAvgRank.ToString(), Value = mReportDay.RAvgRank });
                    }
                    if (mReportDay.IsEnabled_RKeyCount)
                    {
                        strSql.Append(EReportDay.RKeyCount.ToString() + "=@" + EReportDay.RKeyCount.ToString() + ",");
                        listPar.Add(new SQLiteParameter { ParameterName = EReportDay.RKeyCount.ToString(), Value = mReportDay.RKeyCount });
                    }
                    if (mReportDay.IsEnabled_RTs)
                    {
                        strSql.Append(EReportDay.RTs.ToString() + "=@" + EReportDay.RTs.ToString() + ",");
                        listPar.Add(new SQLiteParameter { ParameterName = EReportDay.RTs.ToString(), Value = mReportDay.RTs });
                    }
                    if (mReportDay.IsEnabled_RCtr)
                    {
                        strSql.Append(EReportDay.RCtr.ToString() + "=@" + EReportDay.RCtr.ToString() + ",");
                        listPar.Add(new SQLiteParameter { ParameterName = EReportDay.RCtr.ToString(), Value = mReportDay.RCtr });
                    }
                    if (mReportDay.IsEnabled_AccountName)
                    {
                        strSql.Append(EReportDay.AccountName.ToString() + "=@" + EReportDay.AccountName.ToString() + ",");
                        listPar.Add(new SQLiteParameter { ParameterName = EReportDay.AccountName.ToString(), Value = mReportDay.AccountName });
                    }
                    if (mReportDay.IsEnabled_PlanName)
                    {
                        strSql.Append(EReportDay.PlanName.ToString() + "=@" + EReportDay.PlanName.ToString() + ",");
                        listPar.Add(new SQLiteParameter { ParameterName = EReportDay.PlanName.ToString(), Value = mReportDay.PlanName });
                    }
                    if (mReportDay.IsEnabled_GroupName)
                    {
                        strSql.Append(EReportDay.GroupName.ToString() + "=@" + EReportDay.GroupName.ToString() + ",");
                        listPar.Add(new SQLiteParameter { ParameterName = EReportDay.GroupName.ToString(), Value = mReportDay.GroupName });
                    }
                    if (mReportDay.IsEnabled_KeywordName)
                    {
                        strSql.Append(EReportDay.KeywordName.ToString() + "=@" + EReportDay.KeywordName.ToString() + ",");
                        listPar.Add(new SQLiteParameter { ParameterName = EReportDay.KeywordName.ToString(), Value = mReportDay.KeywordName });
                    }
                    if (mReportDay.IsEnabled_SearchKey)
                    {
                        strSql.Append(EReportDay.SearchKey.ToString() + "=@" + EReportDay.SearchKey.ToString() + ",");
                        listPar.Add(new SQLiteParameter { ParameterName = EReportDay.SearchKey.ToString(), Value = mReportDay.SearchKey });
                    }
                    if (mReportDay.IsEnabled_IdeaTitle)
                    {
                        strSql.Append(EReportDay.IdeaTitle.ToString() + "=@" + EReportDay.IdeaTitle.ToString() + ",");
                        listPar.Add(new SQLiteParameter { ParameterName = EReportDay.IdeaTitle.ToString(), Value = mReportDay.IdeaTitle });
                    }
                    if (mReportDay.IsEnabled_IdeaDes1)
                    {
                        strSql.Append(EReportDay.IdeaDes1.ToString() + "=@" + EReportDay.IdeaDes1.ToString() + ",");
                        listPar.Add(new SQLiteParameter { ParameterName = EReportDay.IdeaDes1.ToString(), Value = mReportDay.IdeaDes1 });
                    }
                    if (mReportDay.IsEnabled_IdeaDes2)
                    {
                        strSql.Append(EReportDay.IdeaDes2.ToString() + "=@" + EReportDay.IdeaDes2.ToString() + ",");
                        listPar.Add(new SQLiteParameter { ParameterName = EReportDay.IdeaDes2.ToString(), Value = mReportDay.IdeaDes2 });
                    }
                    if (mReportDay.IsEnabled_IdeaVisitUrl)
                    {
                        strSql.Append(EReportDay.IdeaVisitUrl.ToString() + "=@" + EReportDay.IdeaVisitUrl.ToString() + ",");
                        listPar.Add(new SQLiteParameter { ParameterName = EReportDay.IdeaVisitUrl.ToString(), Value = mReportDay.IdeaVisitUrl });
                    }
                    if (mReportDay.IsEnabled_IdeaShowUrl)
                    {
                        strSql.Append(EReportDay.IdeaShowUrl.ToString() + "=@" + EReportDay.IdeaShowUrl.ToString() + ",");
                        listPar.Add(new SQLiteParameter { ParameterName = EReportDay.IdeaShowUrl.ToString(), Value = mReportDay.IdeaShowUrl });
                    }

                    // A trailing comma exists only if at least one assignment was appended. With
                    // no enabled flag the text still ends in "SET ", and hasSet is false.
                    bool hasSet = strSql.ToString().EndsWith(",");
                    if (hasSet)
                        strSql.Remove(strSql.Length - 1, 1);

                    // With only RCost and RClick enabled, the statement becomes "UPDATE
                    // [ReportDay] SET RCost=@RCost,RClick=@RClick WHERE
                    // ReportDayuuid=@ReportDayuuid".
                    strSql.Append(" WHERE " + EReportDay.ReportDayuuid.ToString() + "=@" + EReportDay.ReportDayuuid.ToString());

                    // An item with nothing to set is skipped instead of running an UPDATE with an
                    // empty SET list, which SQLite would reject.
                    if (hasSet)
                        ManagerSqlite.ExecuteNonQuery(key, strSql.ToString(), listPar.ToArray());
                    // The progress callback fires for skipped items too, so CurrentNumber still
                    // counts every item in the list.
                    if (UpdateAsyncCallbackEvnet != null)
                    {
                        result.CurrentNumber++;
                        UpdateAsyncCallbackEvnet(new MyAsyncResult(result));
                    }
                }

                MyLog.DalSqlite.Print.Debug("Commit Update ReportDay");
                // Commit happens only after the whole list has been processed without an
                // exception.
                trans.Commit();

                MyLog.DalSqlite.Print.Debug("End Update ReportDay");

                // The final Success callback reports CurrentNumber equal to the list's count.
                result.State = MyAsyncCallbackModel.StateType.Success;
                result.CurrentNumber = result.Totality;
                if (UpdateAsyncCallbackEvnet != null)
                    UpdateAsyncCallbackEvnet(new MyAsyncResult(result));
            }
            catch (System.Exception e)
            {
                // On any failure the transaction is rolled back and Error is reported through the
                // callback. Nothing is rethrown to the caller.
                MyLog.DalSqlite.Print.Debug("Rollback Update ReportDay", e);
                trans.Rollback();

                result.State = MyAsyncCallbackModel.StateType.Error;
                if (UpdateAsyncCallbackEvnet != null)
                    UpdateAsyncCallbackEvnet(new MyAsyncResult(result));
            }
            finally
            {
                list = null;
            }
        }

        /// <summary>
        /// Deletes all rows matching the filters in one statement inside a transaction. Success or
        /// failure is reported only through the optional callback.
        /// </summary>
        public void Delete(DBKey key, List<SqlWhere> wheres, AsyncCallback DeleteAsyncCallbackEvnet)
        {
            MyLog.DalSqlite.Print.Debug("Begin Delete ReportDay");

            DeleteAsyncCallbackEvnetResult result = new DeleteAsyncCallbackEvnetResult();
            // Unlike Insert and Update, this method sets no Totality, because the number of
            // affected rows is not read back.
            result.State = MyAsyncCallbackModel.StateType.Start;

            SQLiteConnection conn = ManagerConnection.GetSQLiteConnection(key);

            DbTransaction trans = conn.BeginTransaction();

            // The builder and the parameter list are declared before the try so the catch block
            // can log the exact SQL that failed.
            StringBuilder strSql = new StringBuilder();
            List<SQLiteParameter> listPar = new List<SQLiteParameter>();
            try
            {
                strSql.Append("DELETE FROM [ReportDay] ");
                // The filters decide which rows go. The statement is exactly "DELETE FROM
                // [ReportDay] " plus whatever GetWhere appends.
                MyTools.GetWhere(wheres, ref strSql, ref listPar);

                // The delete runs with the same key whose connection holds the transaction begun
                // above.
                ManagerSqlite.ExecuteNonQuery(key, strSql.ToString(), listPar.ToArray());

                MyLog.DalSqlite.Print.Debug("Commit Delete ReportDay");
                // Commit follows directly after the single delete statement succeeds.
                trans.Commit();

                MyLog.DalSqlite.Print.Debug("End Delete ReportDay");

                result.State = MyAsyncCallbackModel.StateType.Success;
                result.CurrentNumber = result.Totality;
                if (DeleteAsyncCallbackEvnet != null)
                    DeleteAsyncCallbackEvnet(new MyAsyncResult(result));
            }
            catch (System.Exception e)
            {
                // The failed SQL text is logged with the exception before the rollback, and the
                // error is reported through the callback instead of being thrown.
                MyLog.DalSqlite.Print.Debug("Rollback Delete ReportDay " + strSql.ToString(), e);
                trans.Rollback();
                result.State = MyAsyncCallbackModel.StateType.Error;
                if (DeleteAsyncCallbackEvnet != null)
                    DeleteAsyncCallbackEvnet(new MyAsyncResult(result));
            }
            finally
            {
                strSql = null;
                listPar = null;
                wheres = null;
            }
        }

        /// <summary>
        /// Runs a one-value query against ReportDay and returns whatever ManagerSqlite's
        /// ExecuteScalar returns. On any failure it logs the SQL and returns null.
        /// </summary>
        public object ExecuteScalar(DBKey key, string column, List<SqlWhere> wheres, List<SqlSort> sorts, SqlGroup group, SqlLimit limit)
        {
            MyLog.DalSqlite.Print.Debug("Begin ExecuteScalar ReportDay");
            StringBuilder strSql = new StringBuilder();

            List<SQLiteParameter> listPar = new List<SQLiteParameter>();
            try
            {
                // The column argument is placed verbatim between SELECT and FROM, so it can be an
                // expression as well as a name. For example, "COUNT(*)" gives "SELECT COUNT(*)
                // FROM [ReportDay]" followed by the filter fragments.
                strSql.Append("SELECT " + column + " FROM [ReportDay]");
                // The fragments are added in the same WHERE, GROUP, ORDER, LIMIT order as in the
                // other queries.
                MyTools.GetWhere(wheres, ref strSql, ref listPar);
                strSql.Append(MyTools.GroupToString(group));
                strSql.Append(MyTools.SortToString(sorts));
                strSql.Append(MyTools.LimitToString(limit));

                // The return happens inside the try, but the finally block still runs afterwards
                // and writes the End log line.
                return ManagerSqlite.ExecuteScalar(key, strSql.ToString(), listPar.ToArray());
            }
            catch (System.Exception e)
            {
                MyLog.DalSqlite.Print.Debug("ExecuteScalar ReportDay " + strSql.ToString(), e);

                // Callers receive null on failure, so a null result cannot by itself tell a failed
                // query apart from a query that produced null.
                return null;
            }
            finally
            {
                strSql = null;
                listPar = null;
                wheres = null;
                MyLog.DalSqlite.Print.Debug("End ExecuteScalar ReportDay");
            }
        }

        /// <summary>
        /// Runs caller-supplied SQL with no parameters and maps every row into a full MReportDay.
        /// The query must return each column read below under exactly these names, the two mobile
        /// URL columns included, because every read is by name with no flag check.
        /// </summary>
        public List<MReportDay> GetCustomQuery(DBKey key, string sqlstring)
        {
            List<MReportDay> mlist = new List<MReportDay>();
            // The SQL is used as given. Any values in it must already be part of the text, because
            // no parameters are passed.
            using (SQLiteDataReader sr = ManagerSqlite.GetSQLiteDataReader(key, sqlstring, null))
            {
                while (sr.Read())
                {
                    MReportDay mReportDay = new MReportDay();
                    // All fields are read unconditionally, so a SELECT that omits one of these
                    // names makes the reader's name lookup fail.
                    mReportDay.ReportDayuuid = sr[EReportDay.ReportDayuuid.ToString()].ToString();
                    mReportDay.Accountuuid = MyConvert.ToString(sr[EReportDay.Accountuuid.ToString()]);
                    mReportDay.RType = MyConvert.ToLong(sr[EReportDay.RType.ToString()]);
                    mReportDay.RDateTime = MyConvert.ToDateTime(sr[EReportDay.RDateTime.ToString()]);
                    mReportDay.AccountID = MyConvert.ToLong(sr[EReportDay.AccountID.ToString()]);
                    mReportDay.PlanID = MyConvert.ToLong(sr[EReportDay.PlanID.ToString()]);
                    mReportDay.GroupID = MyConvert.ToLong(sr[EReportDay.GroupID.ToString()]);
                    mReportDay.KeywordID = MyConvert.ToLong(sr[EReportDay.KeywordID.ToString()]);
                    mReportDay.IdeaID = MyConvert.ToLong(sr[EReportDay.IdeaID.ToString()]);
                    mReportDay.RCost = MyConvert.ToDouble(sr[EReportDay.RCost.ToString()]);
                    mReportDay.RCpc = MyConvert.ToDouble(sr[EReportDay.RCpc.ToString()]);
                    mReportDay.RClick = MyConvert.ToLong(sr[EReportDay.RClick.ToString()]);
                    mReportDay.RImpression = MyConvert.ToLong(sr[EReportDay.RImpression.ToString()]);
                    mReportDay.RAvgRank = MyConvert.ToDouble(sr[EReportDay.RAvgRank.ToString()]);
                    mReportDay.RKeyCount = MyConvert.ToLong(sr[EReportDay.RKeyCount.ToString()]);
                    mReportDay.RTs = MyConvert.ToLong(sr[EReportDay.RTs.ToString()]);
                    mReportDay.RCtr = MyConvert.ToLong(sr[EReportDay.RCtr.ToString()]);
                    mReportDay.AccountName = MyConvert.ToString(sr[EReportDay.AccountName.ToString()]);
                    mReportDay.PlanName = MyConvert.ToString(sr[EReportDay.PlanName.ToString()]);
                    mReportDay.GroupName = MyConvert.ToString(sr[EReportDay.GroupName.ToString()]);
                    mReportDay.KeywordName = MyConvert.ToString(sr[EReportDay.KeywordName.ToString()]);
                    mReportDay.SearchKey = MyConvert.ToString(sr[EReportDay.SearchKey.ToString()]);
                    mReportDay.IdeaTitle = MyConvert.ToString(sr[EReportDay.IdeaTitle.ToString()]);
                    mReportDay.IdeaDes1 = MyConvert.ToString(sr[EReportDay.IdeaDes1.ToString()]);
                    mReportDay.IdeaDes2 = MyConvert.ToString(sr[EReportDay.IdeaDes2.ToString()]);
                    mReportDay.IdeaVisitUrl = MyConvert.ToString(sr[EReportDay.IdeaVisitUrl.ToString()]);
                    mReportDay.IdeaShowUrl = MyConvert.ToString(sr[EReportDay.IdeaShowUrl.ToString()]);
                    // This is the only reader in the class that fills the two mobile URL
                    // properties.
                    mReportDay.IdeaMobileVisitUrl = MyConvert.ToString(sr[EReportDay.IdeaMobileVisitUrl.ToString()]);
                    mReportDay.IdeaMobileShowUrl = MyConvert.ToString(sr[EReportDay.IdeaMobileShowUrl.ToString()]);
                    mlist.Add(mReportDay);
                }
            }
            // The list holds one object per returned row, in reader order.
            return mlist;
        }

        /// <summary>
        /// Maps rows of a caller-supplied query into MyReportModel. The query must return columns
        /// named MyID, RCost, RCpc, RClick, RImpression, RCtr, RAvgRank, RKeyCount and RTs, for
        /// example through aliases on aggregate expressions.
        /// </summary>
        public List<MyReportModel> GetModelReportOther(DBKey key, string sqlString)
        {
            List<MyReportModel> ls = new List<MyReportModel>();
            using (SQLiteDataReader sr = ManagerSqlite.GetSQLiteDataReader(key, sqlString, null))
            {
                while (sr.Read())
                {
                    MyReportModel model = new MyReportModel();
                    // The converters are called with the full RENNOTIA.Common name because the
                    // alias at the top makes bare MyTools mean the DalSqlite helper.
                    model.MyID = RENNOTIA.Common.MyTools.MyToInt64(sr["MyID"]);
                    model.RCost = RENNOTIA.Common.MyTools.MyToDouble(sr["RCost"]);
                    model.RCpc = RENNOTIA.Common.MyTools.MyToDouble(sr["RCpc"]);
                    // Click and impression counts become Int32 here, while the cost, rate, rank,
                    // count and RTs values become doubles.
                    model.RClick = RENNOTIA.Common.MyTools.MyToInt32(sr["RClick"]);
                    model.RImpression = RENNOTIA.Common.MyTools.MyToInt32(sr["RImpression"]);
                    model.RCtr = RENNOTIA.Common.MyTools.MyToDouble(sr["RCtr"]);
                    model.RAvgRank = RENNOTIA.Common.MyTools.MyToDouble(sr["RAvgRank"]);
                    model.RKeyCount = RENNOTIA.Common.MyTools.MyToDouble(sr["RKeyCount"]);
                    model.RTs = RENNOTIA.Common.MyTools.MyToDouble(sr["RTs"]);
                    ls.Add(model);
                }
            }
            // An empty result yields an empty list.
            return ls;
        }

        /// <summary>
        /// Maps rows of a caller-supplied query into MyReportall. The query must provide the five
        /// id columns and the nine measure columns by the names read below.
        /// </summary>
        public List<MyReportall> GetModelReportAll(DBKey key, string sqlString)
        {
            List<MyReportall> ls = new List<MyReportall>();
            using (SQLiteDataReader sr = ManagerSqlite.GetSQLiteDataReader(key, sqlString, null))
            {
                while (sr.Read())
                {
                    MyReportall model = new MyReportall();

                    // The ids are read as Int64, matching the long ids used in MReportDay.
                    model.AccountID = RENNOTIA.Common.MyTools.MyToInt64(sr["AccountID"]);
                    model.PlanID = RENNOTIA.Common.MyTools.MyToInt64(sr["PlanID"]);
                    model.GroupID = RENNOTIA.Common.MyTools.MyToInt64(sr["GroupID"]);
                    model.KeywordID = RENNOTIA.Common.MyTools.MyToInt64(sr["KeywordID"]);
                    model.IdeaID = RENNOTIA.Common.MyTools.MyToInt64(sr["IdeaID"]);

                    model.RCost = RENNOTIA.Common.MyTools.MyToDouble(sr["RCost"]);
                    model.RCpc = RENNOTIA.Common.MyTools.MyToDouble(sr["RCpc"]);
                    // Counts and rank are read as Int32 here, while cost, CPC, CTR and RTs are
                    // read as doubles.
                    model.RClick = RENNOTIA.Common.MyTools.MyToInt32(sr["RClick"]);
                    model.RImpression = RENNOTIA.Common.MyTools.MyToInt32(sr["RImpression"]);
                    model.RCtr = RENNOTIA.Common.MyTools.MyToDouble(sr["RCtr"]);
                    model.RAvgRank = RENNOTIA.Common.MyTools.MyToInt32(sr["RAvgRank"]);
                    model.RKeyCount = RENNOTIA.Common.MyTools.MyToInt32(sr["RKeyCount"]);
                    model.RTs = RENNOTIA.Common.MyTools.MyToDouble(sr["RTs"]);
                    ls.Add(model);
                }
            }
            // Rows keep the order the query returns them in.
            return ls;
        }

        /// <summary>
        /// Runs a list of raw SQL statements in order inside one transaction. It returns nothing
        /// and takes no callback, so the caller gets no report of success or failure.
        /// </summary>
        public void ExecuteCustomNonQuery(DBKey key, List<string> strSqlList)
        {
            MyLog.DalSqlite.Print.Debug("Begin ExecuteCustomNonQuery ReportDay");

            SQLiteConnection conn = ManagerConnection.GetSQLiteConnection(key);

            DbTransaction trans = conn.BeginTransaction();

            // Holds the statement being executed so the catch block can log which one failed. It
            // starts empty, so a failure before the first statement logs no SQL text.
            string strSqling = "";
            try
            {
                foreach (string strSql in strSqlList)
                {
                    strSqling = strSql;
                    // Each statement runs with no parameters, through the same key whose
                    // connection holds the transaction.
                    ManagerSqlite.ExecuteNonQuery(key, strSql, null);
                }
                MyLog.DalSqlite.Print.Debug("Commit ExecuteCustomNonQuery ReportDay");
                // Commit is reached only after every statement in the list has run without an
                // exception.
                trans.Commit();
            }
            catch (System.Exception e)
            {
                // The failing statement is logged and the transaction rolled back. The exception
                // is swallowed here.
                MyLog.DalSqlite.Print.Debug("ExecuteCustomNonQuery ReportDay " + strSqling, e);

                trans.Rollback();
            }
            finally
            {
                // Clear empties the caller's own list object, so after this call the list passed
                // in holds no statements, whether the run committed or rolled back.
                strSqlList.Clear();
                strSqlList = null;
                MyLog.DalSqlite.Print.Debug("End ExecuteCustomNonQuery ReportDay");
            }
        }

        /// <summary>
        /// Runs caller-supplied SQL and collects the ReportDayuuid column of each row as a string.
        /// The query must return a column with exactly that name.
        /// </summary>
        public List<string> GetUuidCustomQuery(DBKey key, string sqlstring)
        {
            List<string> list = new List<string>();
            using (SQLiteDataReader sr = ManagerSqlite.GetSQLiteDataReader(key, sqlstring, null))
            {
                while (sr.Read())
                {
                    // Values are added in reader order, and duplicates returned by the query are
                    // kept.
                    list.Add(sr[EReportDay.ReportDayuuid.ToString()].ToString());
                }
            }
            // An empty result gives an empty list.
            return list;
        }
    }
}
