/*
 * Maps the SQLite Account table to and from MAccount objects for the IAccount interface. The three
 * read methods build the same SELECT text from an optional list of EAccount columns, then let
 * DbTools append the where, group, sort and limit clauses. GetTable returns the raw DataTable,
 * while GetList and GetBindingList walk a data reader and fill only the properties whose columns
 * were selected. Insert and Update run one statement per model inside a transaction and report
 * progress through an optional AsyncCallback. Delete empties the Account table and several related
 * tables in one batch, and ExecuteScalar returns a single value.
 */
#region

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.Common;
using System.Data.SQLite;
using System.Text;
using RENNOTIA.Common;
using RENNOTIA.DalInterface;
using RENNOTIA.DalSqlite.Common;
using RENNOTIA.Log;
using RENNOTIA.Model;
using RENNOTIA.Model.Common;
using MelrorixEnum = RENNOTIA.Model.MelrorixEnum;

#endregion

namespace RENNOTIA.DalSqlite
{
    /// <summary>
    /// Keeps no state of its own here. Every method builds its SQL and parameter list in locals and
    /// passes the DBKey to ManagerSqlite or ManagerConnection, so one instance can serve several
    /// databases.
    /// </summary>
    public class DAccount : IAccount
    {
        /// <summary>
        /// Builds "SELECT &lt;columns&gt; FROM [Account]" plus the optional clauses and returns
        /// ManagerSqlite.GetTable's result unchanged. No model mapping is done, so the table's
        /// columns are exactly the requested EAccount names, or every table column when none are
        /// given.
        /// </summary>
        public DataTable GetTable(DBKey key, List<SqlWhere> wheres, List<SqlSort> sorts, SqlGroup group, SqlLimit limit, params EAccount[] columns)
        {
            // Both the SQL text and the parameter list are passed by ref to DbTools.GetWhere
            // below, which appends the filter text and its matching parameters to these same
            // objects.
            StringBuilder sqlbuild = new StringBuilder();
            List<SQLiteParameter> ps = new List<SQLiteParameter>();

            sqlbuild.Append("SELECT ");

            // A null or empty column array selects every column. This is the same test that later
            // decides, in GetList and GetBindingList, whether every mapped property is filled.
            if (columns == null || columns.Length == 0)
            {
                sqlbuild.Append("*");
            }
            else
            {
                // An enum value concatenated with a string yields its member name, so each
                // EAccount name is used verbatim as a column name. For example, { AccountID,
                // Balance } produces "SELECT AccountID,Balance," before the trailing comma is
                // trimmed.
                foreach (EAccount item in columns)
                {
                    sqlbuild.Append(item + ",");
                }

                // Every requested column adds a trailing comma, so in this branch the check always
                // holds. Removing the last character turns "SELECT AccountID,Balance," into
                // "SELECT AccountID,Balance".
                if (sqlbuild.ToString().EndsWith(","))
                {
                    sqlbuild.Remove(sqlbuild.Length - 1, 1);
                }
            }
            // The leading and trailing spaces keep the table name apart from the column list and
            // from whatever text GetWhere appends next.
            sqlbuild.Append(" FROM [Account] ");

            // GetWhere appends the WHERE text, if any, and adds the parameters that text refers
            // to. Passing null or an empty list is left to DbTools to handle.
            DbTools.GetWhere(wheres, ref sqlbuild, ref ps);
            // Clauses are appended in the order the helpers return them: filter, then group, then
            // sort, then limit.
            sqlbuild.Append(DbTools.GroupToString(group));
            sqlbuild.Append(DbTools.SortToString(sorts));
            sqlbuild.Append(DbTools.LimitToString(limit));

            // The parameters collected by GetWhere go along with the text, so filter values are
            // bound rather than pasted into the SQL.
            return ManagerSqlite.GetTable(key, sqlbuild.ToString(), ps.ToArray());
        }

        /// <summary>
        /// Runs the same SELECT as GetTable but returns MAccount objects. Each property is filled
        /// only when its column is part of the result, and properties that were not selected keep
        /// the defaults of a new MAccount.
        /// </summary>
        public List<MAccount> GetList(DBKey key, List<SqlWhere> wheres, List<SqlSort> sorts, SqlGroup group, SqlLimit limit, params EAccount[] columns)
        {
            // The Begin and End debug lines bracket the whole query and mapping. An exception from
            // the reader skips the End line.
            MyLog.DalSqlite.Print.Debug("Begin GetList");

            StringBuilder sqlbuild = new StringBuilder();
            List<SQLiteParameter> ps = new List<SQLiteParameter>();

            // This query text is built exactly as in GetTable. A change to one of them should be
            // made to the other two read methods as well.
            sqlbuild.Append("SELECT ");
            if (columns == null || columns.Length == 0)
            {
                sqlbuild.Append("*");
            }
            else
            {
                foreach (EAccount item in columns)
                {
                    sqlbuild.Append(item + ",");
                }

                if (sqlbuild.ToString().EndsWith(","))
                {
                    sqlbuild.Remove(sqlbuild.Length - 1, 1);
                }
            }
            sqlbuild.Append(" FROM [Account] ");

            // The optional clauses are added in the same order as in GetTable.
            DbTools.GetWhere(wheres, ref sqlbuild, ref ps);
            sqlbuild.Append(DbTools.GroupToString(group));
            sqlbuild.Append(DbTools.SortToString(sorts));
            sqlbuild.Append(DbTools.LimitToString(limit));

            // All flags start true when every column is selected, and all start false when a
            // column list is given. The loop below then turns on only the requested ones.
            bool IsEnabled_Accountuuid = (columns == null || columns.Length == 0);
            bool IsEnabled_AccountSID = IsEnabled_Accountuuid;
            bool IsEnabled_AccountID = IsEnabled_Accountuuid;
            bool IsEnabled_LocalState = IsEnabled_Accountuuid;
            bool IsEnabled_BudgetTag = IsEnabled_Accountuuid;
            bool IsEnabled_RegionsTag = IsEnabled_Accountuuid;
            bool IsEnabled_ExcludeIpsTag = IsEnabled_Accountuuid;
            bool IsEnabled_Tag = IsEnabled_Accountuuid;
            bool IsEnabled_Type = IsEnabled_Accountuuid;
            bool IsEnabled_AccountName = IsEnabled_Accountuuid;
            bool IsEnabled_StarLevel = IsEnabled_Accountuuid;
            bool IsEnabled_Balance = IsEnabled_Accountuuid;
            bool IsEnabled_TotalCost = IsEnabled_Accountuuid;
            bool IsEnabled_TotalPay = IsEnabled_Accountuuid;
            bool IsEnabled_Budget = IsEnabled_Accountuuid;
            bool IsEnabled_Regions = IsEnabled_Accountuuid;
            bool IsEnabled_ExcludeIps = IsEnabled_Accountuuid;
            bool IsEnabled_domains = IsEnabled_Accountuuid;
            bool IsEnabled_CreateTime = IsEnabled_Accountuuid;
            bool IsEnabled_UpdateTime = IsEnabled_Accountuuid;
            bool IsEnabled_DailyPriceModTimes = IsEnabled_Accountuuid;
            bool IsEnabled_TagBackup = IsEnabled_Accountuuid;
            bool IsEnabled_BudgetBackup = IsEnabled_Accountuuid;
            bool IsEnabled_RegionsBackup = IsEnabled_Accountuuid;
            bool IsEnabled_ExcludeIpsBackup = IsEnabled_Accountuuid;
            bool IsEnabled_RCost = IsEnabled_Accountuuid;
            bool IsEnabled_RCpc = IsEnabled_Accountuuid;
            bool IsEnabled_RClick = IsEnabled_Accountuuid;
            bool IsEnabled_RCtr = IsEnabled_Accountuuid;
            bool IsEnabled_RImpression = IsEnabled_Accountuuid;
            bool IsEnabled_RAvgRank = IsEnabled_Accountuuid;
            bool IsEnabled_RKeyCount = IsEnabled_Accountuuid;
            bool IsEnabled_RTs = IsEnabled_Accountuuid;
            bool IsEnabled_RBeginDate = IsEnabled_Accountuuid;
            bool IsEnabled_REndDate = IsEnabled_Accountuuid;
            bool IsEnabled_RDevice = IsEnabled_Accountuuid;
            bool IsEnabled_Company = IsEnabled_Accountuuid;
            bool IsEnabled_SmallAccount = IsEnabled_Accountuuid;
            bool IsEnabled_CostCurrent = IsEnabled_Accountuuid;
            bool IsEnabled_CostYestoday = IsEnabled_Accountuuid;
            bool IsEnabled_CostBeforeYesterday = IsEnabled_Accountuuid;
            bool IsEnabled_CostUpdateTime = IsEnabled_Accountuuid;
            bool Isenabled_ReportDateType = IsEnabled_Accountuuid;
            bool Isenabled_CostToday2Before = IsEnabled_Accountuuid;
            bool Isenabled_CostYesterday2Before = IsEnabled_Accountuuid;
            bool Isenabled_ClickToday2Before = IsEnabled_Accountuuid;
            bool Isenabled_ClickYesterday2Before = IsEnabled_Accountuuid;
            bool Isenabled_XAxisCost = IsEnabled_Accountuuid;
            bool Isenabled_YAxisCost = IsEnabled_Accountuuid;
            bool Isenabled_XAxisClick = IsEnabled_Accountuuid;
            bool Isenabled_YAxisClick = IsEnabled_Accountuuid;

            // Each requested column switches its own flag on. A repeated column just sets the same
            // flag again. An EAccount value with no case here is still selected in the SQL but
            // never copied into the model. When columns is null the empty array skips the loop and
            // all flags stay true.
            foreach (EAccount item in columns ?? new EAccount[0])
            {
                switch (item)
                {
                    case EAccount.Accountuuid:
                        IsEnabled_Accountuuid = true;
                        break;
                    case EAccount.AccountSID:
                        IsEnabled_AccountSID = true;
                        break;
                    case EAccount.AccountID:
                        IsEnabled_AccountID = true;
                        break;
                    case EAccount.LocalState:
                        IsEnabled_LocalState = true;
                        break;
                    case EAccount.BudgetTag:
                        IsEnabled_BudgetTag = true;
                        break;
                    case EAccount.RegionsTag:
                        IsEnabled_RegionsTag = true;
                        break;
                    case EAccount.ExcludeIpsTag:
                        IsEnabled_ExcludeIpsTag = true;
                        break;
                    case EAccount.Tag:
                        IsEnabled_Tag = true;
                        break;
                    case EAccount.Type:
                        IsEnabled_Type = true;
                        break;
                    case EAccount.AccountName:
                        IsEnabled_AccountName = true;
                        break;
                    case EAccount.StarLevel:
                        IsEnabled_StarLevel = true;
                        break;
                    case EAccount.Balance:
                        IsEnabled_Balance = true;
                        break;
                    case EAccount.TotalCost:
                        IsEnabled_TotalCost = true;
                        break;
                    case EAccount.TotalPay:
                        IsEnabled_TotalPay = true;
                        break;
                    case EAccount.Budget:
                        IsEnabled_Budget = true;
                        break;
                    case EAccount.Regions:
                        IsEnabled_Regions = true;
                        break;
                    case EAccount.ExcludeIps:
                        IsEnabled_ExcludeIps = true;
                        break;
                    case EAccount.domains:
                        IsEnabled_domains = true;
                        break;
                    case EAccount.CreateTime:
                        IsEnabled_CreateTime = true;
                        break;
                    case EAccount.UpdateTime:
                        IsEnabled_UpdateTime = true;
                        break;
                    case EAccount.DailyPriceModTimes:
                        IsEnabled_DailyPriceModTimes = true;
                        break;
                    case EAccount.TagBackup:
                        IsEnabled_TagBackup = true;
                        break;
                    case EAccount.BudgetBackup:
                        IsEnabled_BudgetBackup = true;
                        break;
                    case EAccount.RegionsBackup:
                        IsEnabled_RegionsBackup = true;
                        break;
                    case EAccount.ExcludeIpsBackup:
                        IsEnabled_ExcludeIpsBackup = true;
                        break;
                    case EAccount.RCost:
                        IsEnabled_RCost = true;
                        break;
                    case EAccount.RCpc:
                        IsEnabled_RCpc = true;
                        break;
                    case EAccount.RClick:
                        IsEnabled_RClick = true;
                        break;
                    case EAccount.RCtr:
                        IsEnabled_RCtr = true;
                        break;
                    case EAccount.RImpression:
                        IsEnabled_RImpression = true;
                        break;
                    case EAccount.RAvgRank:
                        IsEnabled_RAvgRank = true;
                        break;
                    case EAccount.RKeyCount:
                        IsEnabled_RKeyCount = true;
                        break;
                    case EAccount.RTs:
                        IsEnabled_RTs = true;
                        break;
                    case EAccount.RBeginDate:
                        IsEnabled_RBeginDate = true;
                        break;
                    case EAccount.REndDate:
                        IsEnabled_REndDate = true;
                        break;
                    case EAccount.RDevice:
                        IsEnabled_RDevice = true;
                        break;
                    case EAccount.Company:
                        IsEnabled_Company = true;
                        break;
                    case EAccount.SmallAccount:
                        IsEnabled_SmallAccount = true;
                        break;
                    case EAccount.CostCurrent:
                        IsEnabled_CostCurrent = true;
                        break;
                    case EAccount.CostYestoday:
                        IsEnabled_CostYestoday = true;
                        break;
                    case EAccount.CostBeforeYesterday:
                        IsEnabled_CostBeforeYesterday = true;
                        break;
                    case EAccount.CostUpdateTime:
                        IsEnabled_CostUpdateTime = true;
                        break;
                    case EAccount.ReportDateType:
                        Isenabled_ReportDateType = true;
                        break;
                    case EAccount.CostToday2Before:
                        Isenabled_CostToday2Before = true;
                        break;
                    case EAccount.CostYesterday2Before:
                        Isenabled_CostYesterday2Before = true;
                        break;
                    case EAccount.ClickToday2Before:
                        Isenabled_ClickToday2Before = true;
                        break;
                    case EAccount.ClickYesterday2Before:
                        Isenabled_ClickYesterday2Before = true;
                        break;
                    case EAccount.XAxisCost:
                        Isenabled_XAxisCost = true;
                        break;
                    case EAccount.YAxisCost:
                        Isenabled_YAxisCost = true;
                        break;
                    case EAccount.XAxisClick:
                        Isenabled_XAxisClick = true;
                        break;
                    case EAccount.YAxisClick:
                        Isenabled_YAxisClick = true;
                        break;
                }
            }

            // Rows are added in the order the reader returns them, so any ORDER BY from the sort
            // list carries over to the list.
            List<MAccount> list = new List<MAccount>();

            // The reader is disposed when the block ends, including when mapping a row throws
            // partway through, and the exception then leaves the method without a returned list.
            using (SQLiteDataReader dr = ManagerSqlite.GetSQLiteDataReader(key, sqlbuild.ToString(), ps.ToArray()))
            {
                // The column names are turned into strings once, before the row loop, rather than
                // on every row. Each name must match a column of the result set, or the reader's
                // name lookup throws.
                string Accountuuid = EAccount.Accountuuid.ToString();
                string AccountSID = EAccount.AccountSID.ToString();
                string AccountID = EAccount.AccountID.ToString();
                string LocalState = EAccount.LocalState.ToString();
                string BudgetTag = EAccount.BudgetTag.ToString();
                string RegionsTag = EAccount.RegionsTag.ToString();
                string ExcludeIpsTag = EAccount.ExcludeIpsTag.ToString();
                string Tag = EAccount.Tag.ToString();
                string Type = EAccount.Type.ToString();
                string AccountName = EAccount.AccountName.ToString();
                string StarLevel = EAccount.StarLevel.ToString();
                string Balance = EAccount.Balance.ToString();
                string TotalCost = EAccount.TotalCost.ToString();
                string TotalPay = EAccount.TotalPay.ToString();
                string Budget = EAccount.Budget.ToString();
                string Regions = EAccount.Regions.ToString();
                string ExcludeIps = EAccount.ExcludeIps.ToString();
                string domains = EAccount.domains.ToString();
                string CreateTime = EAccount.CreateTime.ToString();
                string UpdateTime = EAccount.UpdateTime.ToString();
                string DailyPriceModTimes = EAccount.DailyPriceModTimes.ToString();
                string TagBackup = EAccount.TagBackup.ToString();
                string BudgetBackup = EAccount.BudgetBackup.ToString();
                string RegionsBackup = EAccount.RegionsBackup.ToString();
                string ExcludeIpsBackup = EAccount.ExcludeIpsBackup.ToString();
                string RCost = EAccount.RCost.ToString();
                string RCpc = EAccount.RCpc.ToString();
                string RClick = EAccount.RClick.ToString();
                string RCtr = EAccount.RCtr.ToString();
                string RImpression = EAccount.RImpression.ToString();
                string RAvgRank = EAccount.RAvgRank.ToString();
                string RKeyCount = EAccount.RKeyCount.ToString();
                string RTs = EAccount.RTs.ToString();
                string RBeginDate = EAccount.RBeginDate.ToString();
                string REndDate = EAccount.REndDate.ToString();
                string RDevice = EAccount.RDevice.ToString();
                string Company = EAccount.Company.ToString();
                string SmallAccount = EAccount.SmallAccount.ToString();
                string CostCurrent = EAccount.CostCurrent.ToString();
                string CostYestoday = EAccount.CostYestoday.ToString();
                string CostBeforeYesterday = EAccount.CostBeforeYesterday.ToString();
                string CostUpdateTime = EAccount.CostUpdateTime.ToString();
                string ReportDateType = EAccount.ReportDateType.ToString();
                string CostToday2Before = EAccount.CostToday2Before.ToString();
                string CostYesterday2Before = EAccount.CostYesterday2Before.ToString();
                string ClickToday2Before = EAccount.ClickToday2Before.ToString();
                string ClickYesterday2Before = EAccount.ClickYesterday2Before.ToString();
                string XAxisCost = EAccount.XAxisCost.ToString();
                string YAxisCost = EAccount.YAxisCost.ToString();
                string XAxisClick = EAccount.XAxisClick.ToString();
                string YAxisClick = EAccount.YAxisClick.ToString();
                // A new model is created for each row, and only flagged properties are assigned.
                // With columns { AccountName }, every item has AccountName set and all other
                // properties at MAccount defaults.
                while (dr.Read())
                {
                    MAccount item = new MAccount();
                    if (IsEnabled_Accountuuid)
                    {
                        // Unlike the other columns, the key is converted with the value's own
                        // ToString instead of MyConvert.
                        item.Accountuuid = dr[Accountuuid].ToString();
                    }
                    if (IsEnabled_AccountSID)
                    {
                        item.AccountSID = MyConvert.ToString(dr[AccountSID]);
                    }
                    if (IsEnabled_AccountID)
                    {
                        item.AccountID = MyConvert.ToLong(dr[AccountID]);
                    }
                    if (IsEnabled_LocalState)
                    {
                        // The stored value is read as a short and cast to the enum type. A C# cast
                        // does not check that the number is a defined enum member, so unknown
                        // numbers pass through unchanged.
                        item.LocalState = (MelrorixEnum.ErrorCode)MyConvert.ToShort(dr[LocalState]);
                    }
                    if (IsEnabled_BudgetTag)
                    {
                        item.BudgetTag = (MelrorixEnum.ColumnState)MyConvert.ToShort(dr[BudgetTag]);
                    }
                    if (IsEnabled_RegionsTag)
                    {
                        item.RegionsTag = (MelrorixEnum.ColumnState)MyConvert.ToShort(dr[RegionsTag]);
                    }
                    if (IsEnabled_ExcludeIpsTag)
                    {
                        item.ExcludeIpsTag = (MelrorixEnum.ColumnState)MyConvert.ToShort(dr[ExcludeIpsTag]);
                    }
                    if (IsEnabled_Tag)
                    {
                        item.Tag = (MelrorixEnum.OnlineType)MyConvert.ToShort(dr[Tag]);
                    }
                    if (IsEnabled_Type)
                    {
                        item.Type = MyConvert.ToShort(dr[Type]);
                    }
                    if (IsEnabled_AccountName)
                    {
                        item.AccountName = MyConvert.ToString(dr[AccountName]);
                    }
                    if (IsEnabled_StarLevel)
                    {
                        item.StarLevel = MyConvert.ToInt(dr[StarLevel]);
                    }
                    if (IsEnabled_Balance)
                    {
                        item.Balance = MyConvert.ToDouble(dr[Balance]);
                    }
                    if (IsEnabled_TotalCost)
                    {
                        item.TotalCost = MyConvert.ToDouble(dr[TotalCost]);
                    }
                    if (IsEnabled_TotalPay)
                    {
                        item.TotalPay = MyConvert.ToDouble(dr[TotalPay]);
                    }
                    if (IsEnabled_Budget)
                    {
                        item.Budget = MyConvert.ToDouble(dr[Budget]);
                    }
                    // Array properties are stored as JSON text. The value is read as a string and
                    // deserialized here, matching the MyJson.SerializeObject calls in Insert and
                    // Update.
                    if (IsEnabled_Regions)
                    {
                        item.Regions = MyJson.Deserialize<int[]>(MyConvert.ToString(dr[Regions]));
                    }
                    if (IsEnabled_ExcludeIps)
                    {
                        item.ExcludeIps = MyJson.Deserialize<string[]>(MyConvert.ToString(dr[ExcludeIps]));
                    }
                    if (IsEnabled_domains)
                    {
                        item.domains = MyJson.Deserialize<string[]>(MyConvert.ToString(dr[domains]));
                    }
                    if (IsEnabled_CreateTime)
                    {
                        item.CreateTime = MyConvert.ToDateTime(dr[CreateTime]);
                    }
                    if (IsEnabled_UpdateTime)
                    {
                        item.UpdateTime = MyConvert.ToDateTime(dr[UpdateTime]);
                    }
                    if (IsEnabled_DailyPriceModTimes)
                    {
                        item.DailyPriceModTimes = MyConvert.ToLong(dr[DailyPriceModTimes]);
                    }
                    if (IsEnabled_TagBackup)
                    {
                        item.TagBackup = (MelrorixEnum.OnlineType)MyConvert.ToShort(dr[TagBackup]);
                    }
                    if (IsEnabled_BudgetBackup)
                    {
                        item.BudgetBackup = MyConvert.ToDouble(dr[BudgetBackup]);
                    }
                    if (IsEnabled_RegionsBackup)
                    {
                        item.RegionsBackup = MyJson.Deserialize<int[]>(MyConvert.ToString(dr[RegionsBackup]));
                    }
                    if (IsEnabled_ExcludeIpsBackup)
                    {
                        item.ExcludeIpsBackup = MyJson.Deserialize<string[]>(MyConvert.ToString(dr[ExcludeIpsBackup]));
                    }
                    if (IsEnabled_RCost)
                    {
                        item.RCost = MyConvert.ToDouble(dr[RCost]);
                    }
                    if (IsEnabled_RCpc)
                    {
                        item.RCpc = MyConvert.ToDouble(dr[RCpc]);
                    }
                    if (IsEnabled_RClick)
                    {
                        item.RClick = MyConvert.ToLong(dr[RClick]);
                    }
                    if (IsEnabled_RCtr)
                    {
                        // Only this column is read by ordinal through DbTools.ReadDouble instead
                        // of MyConvert on a named value.
                        item.RCtr = DbTools.ReadDouble(dr, dr.GetOrdinal(RCtr));
                    }
                    if (IsEnabled_RImpression)
                    {
                        item.RImpression = MyConvert.ToLong(dr[RImpression]);
                    }
                    if (IsEnabled_RAvgRank)
                    {
                        item.RAvgRank = MyConvert.ToLong(dr[RAvgRank]);
                    }
                    if (IsEnabled_RKeyCount)
                    {
                        item.RKeyCount = MyConvert.ToLong(dr[RKeyCount]);
                    }
                    if (IsEnabled_RTs)
                    {
                        item.RTs = MyConvert.ToLong(dr[RTs]);
                    }
                    if (IsEnabled_RBeginDate)
                    {
                        item.RBeginDate = MyConvert.ToDateTime(dr[RBeginDate]);
                    }
                    if (IsEnabled_REndDate)
                    {
                        item.REndDate = MyConvert.ToDateTime(dr[REndDate]);
                    }
                    // RDevice is read as an int before the enum cast, while the ColumnState and
                    // OnlineType columns above are read as shorts.
                    if (IsEnabled_RDevice)
                    {
                        item.RDevice = (MelrorixEnum.ReportDevice)MyConvert.ToInt(dr[RDevice]);
                    }
                    if (IsEnabled_Company)
                    {
                        item.Company = MyConvert.ToString(dr[Company]);
                    }
                    if (IsEnabled_SmallAccount)
                    {
                        item.SmallAccount = MyConvert.ToString(dr[SmallAccount]);
                    }
                    if (IsEnabled_CostCurrent)
                    {
                        item.CostCurrent = MyConvert.ToDouble(dr[CostCurrent]);
                    }
                    if (IsEnabled_CostYestoday)
                    {
                        item.CostYestoday = MyConvert.ToDouble(dr[CostYestoday]);
                    }
                    if (IsEnabled_CostBeforeYesterday) 
                    {
                        item.CostBeforeYesterday = MyConvert.ToDouble(dr[CostBeforeYesterday]);
                    }
                    if (IsEnabled_CostUpdateTime)
                    {
                        item.CostUpdateTime = MyConvert.ToDateTime(dr[CostUpdateTime]);
                    }
                    if (IsEnabled_StarLevel)
                    {
                        item.StarLevel = MyConvert.ToInt(dr[StarLevel]);
                    }
                    // ReportDateType stays a plain int on the model and is not cast to an enum.
                    if (Isenabled_ReportDateType)
                    {
                        item.ReportDateType = MyConvert.ToInt(dr[ReportDateType]);
                    }
                    if (Isenabled_CostToday2Before)
                    {
                        item.CostToday2Before = MyConvert.ToDouble(dr[CostToday2Before]);
                    }
                    if (Isenabled_CostYesterday2Before)
                    {
                        item.CostYesterday2Before = MyConvert.ToDouble(dr[CostYesterday2Before]);
                    }
                    if (Isenabled_ClickToday2Before)
                    {
                        item.ClickToday2Before = MyConvert.ToDouble(dr[ClickToday2Before]);
                    }
                    if (Isenabled_ClickYesterday2Before)
                    {
                        item.ClickYesterday2Before = MyConvert.ToDouble(dr[ClickYesterday2Before]);
                    }
                    // The chart columns are JSON arrays as well: the axis labels deserialize to
                    // string arrays and the axis values to double arrays.
                    if (Isenabled_XAxisCost)
                    {
                        item.XAxisCost = MyJson.Deserialize<string[]>(MyConvert.ToString(dr[XAxisCost]));
                    }
                    if (Isenabled_YAxisCost)
                    {
                        item.YAxisCost = MyJson.Deserialize<double[]>(MyConvert.ToString(dr[YAxisCost]));
                    }
                    if (Isenabled_XAxisClick)
                    {
                        item.XAxisClick = MyJson.Deserialize<string[]>(MyConvert.ToString(dr[XAxisClick]));
                    }
                    if (Isenabled_YAxisClick)
                    {
                        item.YAxisClick = MyJson.Deserialize<double[]>(MyConvert.ToString(dr[YAxisClick]));
                    }
                    list.Add(item);
                }
            }
            // Logged only when the whole reader was consumed without an exception.
            MyLog.DalSqlite.Print.Debug("End GetList");
            return list;
        }

        /// <summary>
        /// Same query and mapping as GetList, but the result is a BindingList that can be bound to
        /// a UI list and raises change events. Only the properties that have a flag below are
        /// filled; any other MAccount property keeps its default even when every column is
        /// selected.
        /// </summary>
        public BindingList<MAccount> GetBindingList(DBKey key, List<SqlWhere> wheres, List<SqlSort> sorts, SqlGroup group, SqlLimit limit, params EAccount[] columns)
        {
            // Debug lines mark the start and, on success, the end of the read.
            MyLog.DalSqlite.Print.Debug("Begin GetBindingList");

            StringBuilder sqlbuild = new StringBuilder();
            List<SQLiteParameter> ps = new List<SQLiteParameter>();

            // This SELECT text must stay the same as in GetTable and GetList.
            sqlbuild.Append("SELECT ");
            if (columns == null || columns.Length == 0)
            {
                sqlbuild.Append("*");
            }
            else
            {
                foreach (EAccount item in columns)
                {
                    sqlbuild.Append(item + ",");
                }

                if (sqlbuild.ToString().EndsWith(","))
                {
                    sqlbuild.Remove(sqlbuild.Length - 1, 1);
                }
            }
            sqlbuild.Append(" FROM [Account] ");

            DbTools.GetWhere(wheres, ref sqlbuild, ref ps);
            sqlbuild.Append(DbTools.GroupToString(group));
            sqlbuild.Append(DbTools.SortToString(sorts));
            sqlbuild.Append(DbTools.LimitToString(limit));

            // Same rule as in GetList: all flags are true for a full select and false otherwise,
            // until the switch below enables requested columns.
            bool IsEnabled_Accountuuid = (columns == null || columns.Length == 0);
            bool IsEnabled_AccountSID = IsEnabled_Accountuuid;
            bool IsEnabled_AccountID = IsEnabled_Accountuuid;
            bool IsEnabled_LocalState = IsEnabled_Accountuuid;
            bool IsEnabled_BudgetTag = IsEnabled_Accountuuid;
            bool IsEnabled_RegionsTag = IsEnabled_Accountuuid;
            bool IsEnabled_ExcludeIpsTag = IsEnabled_Accountuuid;
            bool IsEnabled_Tag = IsEnabled_Accountuuid;
            bool IsEnabled_Type = IsEnabled_Accountuuid;
            bool IsEnabled_AccountName = IsEnabled_Accountuuid;
            bool IsEnabled_StarLevel = IsEnabled_Accountuuid;
            bool IsEnabled_Balance = IsEnabled_Accountuuid;
            bool IsEnabled_TotalCost = IsEnabled_Accountuuid;
            bool IsEnabled_TotalPay = IsEnabled_Accountuuid;
            bool IsEnabled_Budget = IsEnabled_Accountuuid;
            bool IsEnabled_Regions = IsEnabled_Accountuuid;
            bool IsEnabled_ExcludeIps = IsEnabled_Accountuuid;
            bool IsEnabled_domains = IsEnabled_Accountuuid;
            bool IsEnabled_CreateTime = IsEnabled_Accountuuid;
            bool IsEnabled_UpdateTime = IsEnabled_Accountuuid;
            bool IsEnabled_DailyPriceModTimes = IsEnabled_Accountuuid;
            bool IsEnabled_TagBackup = IsEnabled_Accountuuid;
            bool IsEnabled_BudgetBackup = IsEnabled_Accountuuid;
            bool IsEnabled_RegionsBackup = IsEnabled_Accountuuid;
            bool IsEnabled_ExcludeIpsBackup = IsEnabled_Accountuuid;
            bool IsEnabled_RCost = IsEnabled_Accountuuid;
            bool IsEnabled_RCpc = IsEnabled_Accountuuid;
            bool IsEnabled_RClick = IsEnabled_Accountuuid;
            bool IsEnabled_RCtr = IsEnabled_Accountuuid;
            bool IsEnabled_RImpression = IsEnabled_Accountuuid;
            bool IsEnabled_RAvgRank = IsEnabled_Accountuuid;
            bool IsEnabled_RKeyCount = IsEnabled_Accountuuid;
            bool IsEnabled_RTs = IsEnabled_Accountuuid;
            bool IsEnabled_Company = IsEnabled_Accountuuid;
            bool Isenabled_ReportDateType = IsEnabled_Accountuuid;
            bool Isenabled_CostToday2Before = IsEnabled_Accountuuid;
            bool Isenabled_CostYesterday2Before = IsEnabled_Accountuuid;
            bool Isenabled_ClickToday2Before = IsEnabled_Accountuuid;
            bool Isenabled_ClickYesterday2Before = IsEnabled_Accountuuid;
            bool Isenabled_XAxisCost = IsEnabled_Accountuuid;
            bool Isenabled_YAxisCost = IsEnabled_Accountuuid;
            bool Isenabled_XAxisClick = IsEnabled_Accountuuid;
            bool Isenabled_YAxisClick = IsEnabled_Accountuuid;

            // Requested columns without a case here are still part of the SELECT but are not
            // copied into the model.
            foreach (EAccount item in columns ?? new EAccount[0])
            {
                switch (item)
                {
                    case EAccount.Accountuuid:
                        IsEnabled_Accountuuid = true;
                        break;
                    case EAccount.AccountSID:
                        IsEnabled_AccountSID = true;
                        break;
                    case EAccount.AccountID:
                        IsEnabled_AccountID = true;
                        break;
                    case EAccount.LocalState:
                        IsEnabled_LocalState = true;
                        break;
                    case EAccount.BudgetTag:
                        IsEnabled_BudgetTag = true;
                        break;
                    case EAccount.RegionsTag:
                        IsEnabled_RegionsTag = true;
                        break;
                    case EAccount.ExcludeIpsTag:
                        IsEnabled_ExcludeIpsTag = true;
                        break;
                    case EAccount.Tag:
                        IsEnabled_Tag = true;
                        break;
                    case EAccount.Type:
                        IsEnabled_Type = true;
                        break;
                    case EAccount.AccountName:
                        IsEnabled_AccountName = true;
                        break;
                    case EAccount.StarLevel:
                        IsEnabled_StarLevel = true;
                        break;
                    case EAccount.Balance:
                        IsEnabled_Balance = true;
                        break;
                    case EAccount.TotalCost:
                        IsEnabled_TotalCost = true;
                        break;
                    case EAccount.TotalPay:
                        IsEnabled_TotalPay = true;
                        break;
                    case EAccount.Budget:
                        IsEnabled_Budget = true;
                        break;
                    case EAccount.Regions:
                        IsEnabled_Regions = true;
                        break;
                    case EAccount.ExcludeIps:
                        IsEnabled_ExcludeIps = true;
                        break;
                    case EAccount.domains:
                        IsEnabled_domains = true;
                        break;
                    case EAccount.CreateTime:
                        IsEnabled_CreateTime = true;
                        break;
                    case EAccount.UpdateTime:
                        IsEnabled_UpdateTime = true;
                        break;
                    case EAccount.DailyPriceModTimes:
                        IsEnabled_DailyPriceModTimes = true;
                        break;
                    case EAccount.TagBackup:
                        IsEnabled_TagBackup = true;
                        break;
                    case EAccount.BudgetBackup:
                        IsEnabled_BudgetBackup = true;
                        break;
                    case EAccount.RegionsBackup:
                        IsEnabled_RegionsBackup = true;
                        break;
                    case EAccount.ExcludeIpsBackup:
                        IsEnabled_ExcludeIpsBackup = true;
                        break;
                    case EAccount.RCost:
                        IsEnabled_RCost = true;
                        break;
                    case EAccount.RCpc:
                        IsEnabled_RCpc = true;
                        break;
                    case EAccount.RClick:
                        IsEnabled_RClick = true;
                        break;
                    case EAccount.RCtr:
                        IsEnabled_RCtr = true;
                        break;
                    case EAccount.RImpression:
                        IsEnabled_RImpression = true;
                        break;
                    case EAccount.RAvgRank:
                        IsEnabled_RAvgRank = true;
                        break;
                    case EAccount.RKeyCount:
                        IsEnabled_RKeyCount = true;
                        break;
                    case EAccount.RTs:
                        IsEnabled_RTs = true;
                        break;
                    case EAccount.Company:
                        IsEnabled_Company = true;
                        break;
                    case EAccount.ReportDateType:
                        Isenabled_ReportDateType = true;
                        break;
                    case EAccount.CostToday2Before:
                        Isenabled_CostToday2Before = true;
                        break;
                    case EAccount.CostYesterday2Before:
                        Isenabled_CostYesterday2Before = true;
                        break;
                    case EAccount.ClickToday2Before:
                        Isenabled_ClickToday2Before = true;
                        break;
                    case EAccount.ClickYesterday2Before:
                        Isenabled_ClickYesterday2Before = true;
                        break;
                    case EAccount.XAxisCost:
                        Isenabled_XAxisCost = true;
                        break;
                    case EAccount.YAxisCost:
                        Isenabled_YAxisCost = true;
                        break;
                    case EAccount.XAxisClick:
                        Isenabled_XAxisClick = true;
                        break;
                    case EAccount.YAxisClick:
                        Isenabled_YAxisClick = true;
                        break;
                }
            }

            // Items are added while the reader is open; the list is returned only after the reader
            // is disposed.
            BindingList<MAccount> list = new BindingList<MAccount>();

            // The reader and its SQL text are built exactly as in GetList.
            using (SQLiteDataReader dr = ManagerSqlite.GetSQLiteDataReader(key, sqlbuild.ToString(), ps.ToArray()))
            {
                // Column name strings are created once and reused for every row.
                string Accountuuid = EAccount.Accountuuid.ToString();
                string AccountSID = EAccount.AccountSID.ToString();
                string AccountID = EAccount.AccountID.ToString();
                string LocalState = EAccount.LocalState.ToString();
                string BudgetTag = EAccount.BudgetTag.ToString();
                string RegionsTag = EAccount.RegionsTag.ToString();
                string ExcludeIpsTag = EAccount.ExcludeIpsTag.ToString();
                string Tag = EAccount.Tag.ToString();
                string Type = EAccount.Type.ToString();
                string AccountName = EAccount.AccountName.ToString();
                string StarLevel = EAccount.StarLevel.ToString();
                string Balance = EAccount.Balance.ToString();
                string TotalCost = EAccount.TotalCost.ToString();
                string TotalPay = EAccount.TotalPay.ToString();
                string Budget = EAccount.Budget.ToString();
                string Regions = EAccount.Regions.ToString();
                string ExcludeIps = EAccount.ExcludeIps.ToString();
                string domains = EAccount.domains.ToString();
                string CreateTime = EAccount.CreateTime.ToString();
                string UpdateTime = EAccount.UpdateTime.ToString();
                string DailyPriceModTimes = EAccount.DailyPriceModTimes.ToString();
                string TagBackup = EAccount.TagBackup.ToString();
                string BudgetBackup = EAccount.BudgetBackup.ToString();
                string RegionsBackup = EAccount.RegionsBackup.ToString();
                string ExcludeIpsBackup = EAccount.ExcludeIpsBackup.ToString();
                string RCost = EAccount.RCost.ToString();
                string RCpc = EAccount.RCpc.ToString();
                string RClick = EAccount.RClick.ToString();
                string RCtr = EAccount.RCtr.ToString();
                string RImpression = EAccount.RImpression.ToString();
                string RAvgRank = EAccount.RAvgRank.ToString();
                string RKeyCount = EAccount.RKeyCount.ToString();
                string RTs = EAccount.RTs.ToString();
                string Company = EAccount.Company.ToString();
                string ReportDateType = EAccount.ReportDateType.ToString();
                string CostToday2Before = EAccount.CostToday2Before.ToString();
                string CostYesterday2Before = EAccount.CostYesterday2Before.ToString();
                string ClickToday2Before = EAccount.ClickToday2Before.ToString();
                string ClickYesterday2Before = EAccount.ClickYesterday2Before.ToString();
                string XAxisCost = EAccount.XAxisCost.ToString();
                string YAxisCost = EAccount.YAxisCost.ToString();
                string XAxisClick = EAccount.XAxisClick.ToString();
                string YAxisClick = EAccount.YAxisClick.ToString();
                while (dr.Read())
                {
                    // Each row becomes a fresh model. Properties not covered by a set flag keep
                    // their default values.
                    MAccount item = new MAccount();
                    if (IsEnabled_Accountuuid)
                    {
                        item.Accountuuid = dr[Accountuuid].ToString();
                    }
                    if (IsEnabled_AccountSID)
                    {
                        item.AccountSID = MyConvert.ToString(dr[AccountSID]);
                    }
                    if (IsEnabled_AccountID)
                    {
                        item.AccountID = MyConvert.ToLong(dr[AccountID]);
                    }
                    if (IsEnabled_LocalState)
                    {
                        // The short read from the table is cast to the enum with no range check.
                        item.LocalState = (MelrorixEnum.ErrorCode)MyConvert.ToShort(dr[LocalState]);
                    }
                    if (IsEnabled_BudgetTag)
                    {
                        item.BudgetTag = (MelrorixEnum.ColumnState)MyConvert.ToShort(dr[BudgetTag]);
                    }
                    if (IsEnabled_RegionsTag)
                    {
                        item.RegionsTag = (MelrorixEnum.ColumnState)MyConvert.ToShort(dr[RegionsTag]);
                    }
                    if (IsEnabled_ExcludeIpsTag)
                    {
                        item.ExcludeIpsTag = (MelrorixEnum.ColumnState)MyConvert.ToShort(dr[ExcludeIpsTag]);
                    }
                    if (IsEnabled_Tag)
                    {
                        item.Tag = (MelrorixEnum.OnlineType)MyConvert.ToShort(dr[Tag]);
                    }
                    if (IsEnabled_Type)
                    {
                        item.Type = MyConvert.ToShort(dr[Type]);
                    }
                    if (IsEnabled_AccountName)
                    {
                        item.AccountName = MyConvert.ToString(dr[AccountName]);
                    }
                    if (IsEnabled_StarLevel)
                    {
                        item.StarLevel = MyConvert.ToInt(dr[StarLevel]);
                    }
                    if (IsEnabled_Balance)
                    {
                        item.Balance = MyConvert.ToDouble(dr[Balance]);
                    }
                    if (IsEnabled_TotalCost)
                    {
                        item.TotalCost = MyConvert.ToDouble(dr[TotalCost]);
                    }
                    if (IsEnabled_TotalPay)
                    {
                        item.TotalPay = MyConvert.ToDouble(dr[TotalPay]);
                    }
                    if (IsEnabled_Budget)
                    {
                        item.Budget = MyConvert.ToDouble(dr[Budget]);
                    }
                    // JSON text in the table becomes an array on the model; the write side uses
                    // MyJson.SerializeObject.
                    if (IsEnabled_Regions)
                    {
                        item.Regions = MyJson.Deserialize<int[]>(MyConvert.ToString(dr[Regions]));
                    }
                    if (IsEnabled_ExcludeIps)
                    {
                        item.ExcludeIps = MyJson.Deserialize<string[]>(MyConvert.ToString(dr[ExcludeIps]));
                    }
                    if (IsEnabled_domains)
                    {
                        item.domains = MyJson.Deserialize<string[]>(MyConvert.ToString(dr[domains]));
                    }
                    if (IsEnabled_CreateTime)
                    {
                        item.CreateTime = MyConvert.ToDateTime(dr[CreateTime]);
                    }
                    if (IsEnabled_UpdateTime)
                    {
                        item.UpdateTime = MyConvert.ToDateTime(dr[UpdateTime]);
                    }
                    if (IsEnabled_DailyPriceModTimes)
                    {
                        item.DailyPriceModTimes = MyConvert.ToLong(dr[DailyPriceModTimes]);
                    }
                    if (IsEnabled_TagBackup)
                    {
                        item.TagBackup = (MelrorixEnum.OnlineType)MyConvert.ToShort(dr[TagBackup]);
                    }
                    if (IsEnabled_BudgetBackup)
                    {
                        item.BudgetBackup = MyConvert.ToDouble(dr[BudgetBackup]);
                    }
                    if (IsEnabled_RegionsBackup)
                    {
                        item.RegionsBackup = MyJson.Deserialize<int[]>(MyConvert.ToString(dr[RegionsBackup]));
                    }
                    if (IsEnabled_ExcludeIpsBackup)
                    {
                        item.ExcludeIpsBackup = MyJson.Deserialize<string[]>(MyConvert.ToString(dr[ExcludeIpsBackup]));
                    }
                    if (IsEnabled_RCost)
                    {
                        item.RCost = MyConvert.ToDouble(dr[RCost]);
                    }
                    if (IsEnabled_RCpc)
                    {
                        item.RCpc = MyConvert.ToDouble(dr[RCpc]);
                    }
                    if (IsEnabled_RClick)
                    {
                        item.RClick = MyConvert.ToLong(dr[RClick]);
                    }
                    if (IsEnabled_RCtr)
                    {
                        // As in GetList, only RCtr is read by ordinal through DbTools.ReadDouble.
                        item.RCtr = DbTools.ReadDouble(dr, dr.GetOrdinal(RCtr));
                    }
                    if (IsEnabled_RImpression)
                    {
                        item.RImpression = MyConvert.ToLong(dr[RImpression]);
                    }
                    if (IsEnabled_RAvgRank)
                    {
                        item.RAvgRank = MyConvert.ToLong(dr[RAvgRank]);
                    }
                    if (IsEnabled_RKeyCount)
                    {
                        item.RKeyCount = MyConvert.ToLong(dr[RKeyCount]);
                    }
                    if (IsEnabled_RTs)
                    {
                        item.RTs = MyConvert.ToLong(dr[RTs]);
                    }
                    if (IsEnabled_Company)
                    {
                        item.Company = MyConvert.ToString(dr[Company]);
                    }
                    if (Isenabled_ReportDateType)
                    {
                        item.ReportDateType = MyConvert.ToInt(dr[ReportDateType]);
                    }
                    if (Isenabled_CostToday2Before)
                    {
                        item.CostToday2Before = MyConvert.ToDouble(dr[CostToday2Before]);
                    }
                    if (Isenabled_CostYesterday2Before)
                    {
                        item.CostYesterday2Before = MyConvert.ToDouble(dr[CostYesterday2Before]);
                    }
                    if (Isenabled_ClickToday2Before)
                    {
                        item.ClickToday2Before = MyConvert.ToDouble(dr[ClickToday2Before]);
                    }
                    if (Isenabled_ClickYesterday2Before)
                    {
                        item.ClickYesterday2Before = MyConvert.ToDouble(dr[ClickYesterday2Before]);
                    }
                    if (Isenabled_XAxisCost)
                    {
                        item.XAxisCost = MyJson.Deserialize<string[]>(MyConvert.ToString(dr[XAxisCost]));
                    }
                    if (Isenabled_YAxisCost)
                    {
                        item.YAxisCost = MyJson.Deserialize<double[]>(MyConvert.ToString(dr[YAxisCost]));
                    }
                    if (Isenabled_XAxisClick)
                    {
                        item.XAxisClick = MyJson.Deserialize<string[]>(MyConvert.ToString(dr[XAxisClick]));
                    }
                    if (Isenabled_YAxisClick)
                    {
                        item.YAxisClick = MyJson.Deserialize<double[]>(MyConvert.ToString(dr[YAxisClick]));
                    }
                    // Added in reader order, so the sort passed in is kept.
                    list.Add(item);
                }
            }
            MyLog.DalSqlite.Print.Debug("End GetBindingList");
            return list;
        }

        /// <summary>
        /// Inserts each model as a new Account row, one INSERT per item, inside a transaction
        /// opened on the connection for this key. Progress is sent through the optional callback
        /// after each row, once more after the commit, and once on rollback.
        /// </summary>
        public void Insert(DBKey key, List<MAccount> list, AsyncCallback InsertAsyncCallbackEvent)
        {
            // A null or empty list returns at once, with no log line, no transaction and no
            // callback.
            if (list == null || list.Count < 1)
            {
                return;
            }
            MyLog.DalSqlite.Print.Debug("Begin Inser Account");


            // One result object carries the state, the total and the running count. Each callback
            // receives it wrapped in a new MyAsyncResult.
            InsertAsyncCallbackEventResult result = new InsertAsyncCallbackEventResult();
            result.State = MyAsyncCallbackModel.StateType.Runing;
            result.Totality = list.Count;

            // The transaction is begun on the connection that ManagerConnection returns for the
            // key. The later statements go through ManagerSqlite with the same key, and the commit
            // happens only after every row.
            SQLiteConnection conn = ManagerConnection.GetSQLiteConnection(key);
            DbTransaction tran = conn.BeginTransaction();
            try
            {
                // Column names come from the enum names, and the same strings are used for the
                // column list, the placeholders and the parameter names, so the three always
                // agree.
                string Accountuuid = EAccount.Accountuuid.ToString();
                string AccountSID = EAccount.AccountSID.ToString();
                string AccountID = EAccount.AccountID.ToString();
                string LocalState = EAccount.LocalState.ToString();
                string BudgetTag = EAccount.BudgetTag.ToString();
                string RegionsTag = EAccount.RegionsTag.ToString();
                string ExcludeIpsTag = EAccount.ExcludeIpsTag.ToString();
                string Tag = EAccount.Tag.ToString();
                string Type = EAccount.Type.ToString();
                string AccountName = EAccount.AccountName.ToString();
                string StarLevel = EAccount.StarLevel.ToString();
                string Balance = EAccount.Balance.ToString();
                string TotalCost = EAccount.TotalCost.ToString();
                string TotalPay = EAccount.TotalPay.ToString();
                string Budget = EAccount.Budget.ToString();
                string Regions = EAccount.Regions.ToString();
                string ExcludeIps = EAccount.ExcludeIps.ToString();
                string domains = EAccount.domains.ToString();
                string CreateTime = EAccount.CreateTime.ToString();
                string UpdateTime = EAccount.UpdateTime.ToString();
                string DailyPriceModTimes = EAccount.DailyPriceModTimes.ToString();
                string TagBackup = EAccount.TagBackup.ToString();
                string BudgetBackup = EAccount.BudgetBackup.ToString();
                string RegionsBackup = EAccount.RegionsBackup.ToString();
                string ExcludeIpsBackup = EAccount.ExcludeIpsBackup.ToString();
                string RCost = EAccount.RCost.ToString();
                string RCpc = EAccount.RCpc.ToString();
                string RClick = EAccount.RClick.ToString();
                string RCtr = EAccount.RCtr.ToString();
                string RImpression = EAccount.RImpression.ToString();
                string RAvgRank = EAccount.RAvgRank.ToString();
                string RKeyCount = EAccount.RKeyCount.ToString();
                string RTs = EAccount.RTs.ToString();
                string RBeginDate = EAccount.RBeginDate.ToString();
                string REndDate = EAccount.REndDate.ToString();
                string RDevice = EAccount.RDevice.ToString();
                string Company = EAccount.Company.ToString();

                // A new statement text and parameter list are built for each item, so no
                // parameters carry over from one row to the next.
                foreach (MAccount item in list)
                {

                    StringBuilder sql = new StringBuilder();
                    List<SQLiteParameter> ps = new List<SQLiteParameter>();

                    // The column list and the VALUES list below must name the same columns in the
                    // same order. RImpression is placed last in both, after Company.
                    sql.Append("INSERT INTO [Account] (");
                    sql.Append(Accountuuid + ",");
                    sql.Append(AccountSID + ",");
                    sql.Append(AccountID + ",");
                    sql.Append(LocalState + ",");
                    sql.Append(BudgetTag + ",");
                    sql.Append(RegionsTag + ",");
                    sql.Append(ExcludeIpsTag + ",");
                    sql.Append(Tag + ",");
                    sql.Append(Type + ",");
                    sql.Append(AccountName + ",");
                    sql.Append(StarLevel + ",");
                    sql.Append(Balance + ",");
                    sql.Append(TotalCost + ",");
                    sql.Append(TotalPay + ",");
                    sql.Append(Budget + ",");
                    sql.Append(Regions + ",");
                    sql.Append(ExcludeIps + ",");
                    sql.Append(domains + ",");
                    sql.Append(CreateTime + ",");
                    sql.Append(UpdateTime + ",");
                    sql.Append(DailyPriceModTimes + ",");
                    sql.Append(TagBackup + ",");
                    sql.Append(BudgetBackup + ",");
                    sql.Append(RegionsBackup + ",");
                    sql.Append(ExcludeIpsBackup + ",");
                    sql.Append(RCost + ",");
                    sql.Append(RCpc + ",");
                    sql.Append(RClick + ",");
                    sql.Append(RCtr + ",");
                    sql.Append(RAvgRank + ",");
                    sql.Append(RKeyCount + ",");
                    sql.Append(RTs + ",");
                    sql.Append(RBeginDate + ",");
                    sql.Append(REndDate + ",");
                    sql.Append(RDevice + ",");
                    sql.Append(Company);
                    sql.Append(",");
                    sql.Append(RImpression);
                    sql.Append(") VALUES (");

                    // Each placeholder is the column name prefixed with "@", in the same order as
                    // the column list above.
                    sql.Append("@" + Accountuuid + ",");
                    sql.Append("@" + AccountSID + ",");
                    sql.Append("@" + AccountID + ",");
                    sql.Append("@" + LocalState + ",");
                    sql.Append("@" + BudgetTag + ",");
                    sql.Append("@" + RegionsTag + ",");
                    sql.Append("@" + ExcludeIpsTag + ",");
                    sql.Append("@" + Tag + ",");
                    sql.Append("@" + Type + ",");
                    sql.Append("@" + AccountName + ",");
                    sql.Append("@" + StarLevel + ",");
                    sql.Append("@" + Balance + ",");
                    sql.Append("@" + TotalCost + ",");
                    sql.Append("@" + TotalPay + ",");
                    sql.Append("@" + Budget + ",");
                    sql.Append("@" + Regions + ",");
                    sql.Append("@" + ExcludeIps + ",");
                    sql.Append("@" + domains + ",");
                    sql.Append("@" + CreateTime + ",");
                    sql.Append("@" + UpdateTime + ",");
                    sql.Append("@" + DailyPriceModTimes + ",");
                    sql.Append("@" + TagBackup + ",");
                    sql.Append("@" + BudgetBackup + ",");
                    sql.Append("@" + RegionsBackup + ",");
                    sql.Append("@" + ExcludeIpsBackup + ",");
                    sql.Append("@" + RCost + ",");
                    sql.Append("@" + RCpc + ",");
                    sql.Append("@" + RClick + ",");
                    sql.Append("@" + RCtr + ",");
                    sql.Append("@" + RAvgRank + ",");
                    sql.Append("@" + RKeyCount + ",");
                    sql.Append("@" + RTs + ",");
                    sql.Append("@" + RBeginDate + ",");
                    sql.Append("@" + REndDate + ",");
                    sql.Append("@" + RDevice + ",");
                    sql.Append("@" + Company);
                    sql.Append(",");
                    sql.Append("@" + RImpression);
                    sql.Append(")");

                    // One parameter is added per placeholder. Enum properties are cast to int so
                    // the table stores their numbers, which the read methods cast back to the
                    // enums.
                    ps.Add(new SQLiteParameter() { ParameterName = Accountuuid, Value = item.Accountuuid, });
                    ps.Add(new SQLiteParameter() { ParameterName = AccountSID, Value = item.AccountSID, });
                    ps.Add(new SQLiteParameter() { ParameterName = AccountID, Value = item.AccountID, });
                    ps.Add(new SQLiteParameter() { ParameterName = LocalState, Value = (int)item.LocalState, });
                    ps.Add(new SQLiteParameter() { ParameterName = BudgetTag, Value = (int)item.BudgetTag, });
                    ps.Add(new SQLiteParameter() { ParameterName = RegionsTag, Value = (int)item.RegionsTag, });
                    ps.Add(new SQLiteParameter() { ParameterName = ExcludeIpsTag, Value = (int)item.ExcludeIpsTag, });
                    ps.Add(new SQLiteParameter() { ParameterName = Tag, Value = (int)item.Tag, });
                    ps.Add(new SQLiteParameter() { ParameterName = Type, Value = item.Type, });
                    ps.Add(new SQLiteParameter() { ParameterName = AccountName, Value = item.AccountName, });
                    ps.Add(new SQLiteParameter() { ParameterName = StarLevel, Value = item.StarLevel, });
                    ps.Add(new SQLiteParameter() { ParameterName = Balance, Value = item.Balance, });
                    ps.Add(new SQLiteParameter() { ParameterName = TotalCost, Value = item.TotalCost, });
                    ps.Add(new SQLiteParameter() { ParameterName = TotalPay, Value = item.TotalPay, });
                    ps.Add(new SQLiteParameter() { ParameterName = Budget, Value = item.Budget, });
                    // Array properties are written as JSON text, which GetList and GetBindingList
                    // later deserialize to the same array types.
                    ps.Add(new SQLiteParameter() { ParameterName = Regions, Value = MyJson.SerializeObject(item.Regions), });
                    ps.Add(new SQLiteParameter() { ParameterName = ExcludeIps, Value = MyJson.SerializeObject(item.ExcludeIps), });
                    ps.Add(new SQLiteParameter() { ParameterName = domains, Value = MyJson.SerializeObject(item.domains), });

                    // Dates are passed as DateTime values, and the provider chooses how to store
                    // them.
                    ps.Add(new SQLiteParameter() { ParameterName = CreateTime, Value = item.CreateTime, });
                    ps.Add(new SQLiteParameter() { ParameterName = UpdateTime, Value = item.UpdateTime, });
                    ps.Add(new SQLiteParameter() { ParameterName = DailyPriceModTimes, Value = item.DailyPriceModTimes, });
                    ps.Add(new SQLiteParameter() { ParameterName = TagBackup, Value = (int)item.TagBackup, });
                    ps.Add(new SQLiteParameter() { ParameterName = BudgetBackup, Value = item.BudgetBackup, });
                    ps.Add(new SQLiteParameter() { ParameterName = RegionsBackup, Value = MyJson.SerializeObject(item.RegionsBackup), });
                    ps.Add(new SQLiteParameter() { ParameterName = ExcludeIpsBackup, Value = MyJson.SerializeObject(item.ExcludeIpsBackup), });
                    ps.Add(new SQLiteParameter() { ParameterName = RCost, Value = item.RCost, });
                    ps.Add(new SQLiteParameter() { ParameterName = RCpc, Value = item.RCpc, });
                    ps.Add(new SQLiteParameter() { ParameterName = RClick, Value = item.RClick, });
                    ps.Add(new SQLiteParameter() { ParameterName = RCtr, Value = item.RCtr, });
                    ps.Add(new SQLiteParameter() { ParameterName = RAvgRank, Value = item.RAvgRank, });
                    ps.Add(new SQLiteParameter() { ParameterName = RKeyCount, Value = item.RKeyCount, });
                    ps.Add(new SQLiteParameter() { ParameterName = RTs, Value = item.RTs, });
                    ps.Add(new SQLiteParameter() { ParameterName = RBeginDate, Value = item.RBeginDate, });
                    ps.Add(new SQLiteParameter() { ParameterName = REndDate, Value = item.REndDate, });
                    ps.Add(new SQLiteParameter() { ParameterName = RDevice, Value = item.RDevice, });
                    ps.Add(new SQLiteParameter() { ParameterName = Company, Value = item.Company, });
                    ps.Add(new SQLiteParameter() { ParameterName = RImpression, Value = item.RImpression, });

                    // Runs the statement for this one item before the next item is built. A
                    // failure here leaves the loop and goes to the catch block.
                    ManagerSqlite.ExecuteNonQuery(key, sql.ToString(), ps.ToArray());

                    // The count only advances when a callback is given. For three items the
                    // callback sees counts 1, 2 and 3 in the Runing state, then one more call with
                    // Finish and 3.
                    if (InsertAsyncCallbackEvent != null)
                    {
                        result.CurrentNumber++;
                        InsertAsyncCallbackEvent(new MyAsyncResult(result));
                    }
                }

                // Nothing is committed until every item has been inserted, so a failure on any row
                // rolls back all earlier rows of the same call.
                MyLog.DalSqlite.Print.Debug("Commit Insert Account");
                tran.Commit();
                MyLog.DalSqlite.Print.Debug("End Insert Account");
                // After the commit, the count is set to the total whether or not it was
                // incremented in the loop, so the Finish callback always reports Totality.
                result.State = MyAsyncCallbackModel.StateType.Finish;
                result.CurrentNumber = result.Totality;
                if (InsertAsyncCallbackEvent != null)
                {
                    InsertAsyncCallbackEvent(new MyAsyncResult(result));
                }
            }
            catch (Exception ex)
            {
                // The exception is logged before the rollback.
                MyLog.DalSqlite.Print.Debug("Rollback Insert Account", ex);
                tran.Rollback();
                result.State = MyAsyncCallbackModel.StateType.Rollback;
                if (InsertAsyncCallbackEvent != null)
                {
                    InsertAsyncCallbackEvent(new MyAsyncResult(result));
                }

                // Only a full database or disk is rethrown to the caller. Any other failure is
                // reported solely through the Rollback state in the callback, and the method
                // returns normally: a first login inserts the account into both platforms'
                // databases, and the insert into one that already holds it fails.
                if (ex.Message.Contains("database or disk is full"))
                {
                    throw ex;
                }
            }
            finally
            {
                list = null;
            }
        }
        /// <summary>
        /// Updates existing Account rows, one UPDATE per model, matched by Accountuuid. Each
        /// model's IsEnabled flags choose which columns go into SET. Runs under a lock on the
        /// connection and inside one transaction, with the same progress callbacks as Insert.
        /// </summary>
        public void Update(DBKey key, List<MAccount> list, AsyncCallback UpdateAsyncCallbackEvnet)
        {
            // A null or empty list returns at once, with no transaction and no callback.
            if (list == null || list.Count < 1)
            {
                return;
            }
            MyLog.DalSqlite.Print.Debug("Begin Update Account");
            // One result object is updated across the loop and wrapped in a new MyAsyncResult for
            // each callback.
            UpdateAsyncCallbackEvnetResult result = new UpdateAsyncCallbackEvnetResult();
            result.State = MyAsyncCallbackModel.StateType.Runing;
            result.Totality = list.Count;

            SQLiteConnection conn = ManagerConnection.GetSQLiteConnection(key);
            // Update calls that get the same connection object from ManagerConnection run one at a
            // time, from beginning the transaction to commit or rollback.
            lock (conn)
            {
            // Every per-item UPDATE below is committed or rolled back together.
            DbTransaction tran = conn.BeginTransaction();
            try
            {
                // Enum names serve as column names, placeholder names and parameter names alike,
                // so each SET pair and its parameter always match.
                string Accountuuid = EAccount.Accountuuid.ToString();
                string AccountSID = EAccount.AccountSID.ToString();
                string AccountID = EAccount.AccountID.ToString();
                string LocalState = EAccount.LocalState.ToString();
                string BudgetTag = EAccount.BudgetTag.ToString();
                string RegionsTag = EAccount.RegionsTag.ToString();
                string ExcludeIpsTag = EAccount.ExcludeIpsTag.ToString();
                string Tag = EAccount.Tag.ToString();
                string Type = EAccount.Type.ToString();
                string AccountName = EAccount.AccountName.ToString();
                string StarLevel = EAccount.StarLevel.ToString();
                string Balance = EAccount.Balance.ToString();
                string TotalCost = EAccount.TotalCost.ToString();
                string TotalPay = EAccount.TotalPay.ToString();
                string Budget = EAccount.Budget.ToString();
                string Regions = EAccount.Regions.ToString();
                string ExcludeIps = EAccount.ExcludeIps.ToString();
                string domains = EAccount.domains.ToString();
                string CreateTime = EAccount.CreateTime.ToString();
                string UpdateTime = EAccount.UpdateTime.ToString();
                string DailyPriceModTimes = EAccount.DailyPriceModTimes.ToString();
                string TagBackup = EAccount.TagBackup.ToString();
                string BudgetBackup = EAccount.BudgetBackup.ToString();
                string RegionsBackup = EAccount.RegionsBackup.ToString();
                string ExcludeIpsBackup = EAccount.ExcludeIpsBackup.ToString();
                string RCost = EAccount.RCost.ToString();
                string RCpc = EAccount.RCpc.ToString();
                string RClick = EAccount.RClick.ToString();
                string RCtr = EAccount.RCtr.ToString();
                string RImpression = EAccount.RImpression.ToString();
                string RAvgRank = EAccount.RAvgRank.ToString();
                string RKeyCount = EAccount.RKeyCount.ToString();
                string RTs = EAccount.RTs.ToString();
                string RBeginDate = EAccount.RBeginDate.ToString();
                string REndDate = EAccount.REndDate.ToString();
                string RDevice = EAccount.RDevice.ToString();
                string Company = EAccount.Company.ToString();
                string SmallAccount = EAccount.SmallAccount.ToString();
                string CostCurrent = EAccount.CostCurrent.ToString();
                string CostYestoday = EAccount.CostYestoday.ToString();
                string CostBeforeYesterday = EAccount.CostBeforeYesterday.ToString();
                string CostUpdateTime = EAccount.CostUpdateTime.ToString();
                string ReportDateType = EAccount.ReportDateType.ToString();
                string CostToday2Before = EAccount.CostToday2Before.ToString();
                string CostYesterday2Before = EAccount.CostYesterday2Before.ToString();
                string ClickToday2Before = EAccount.ClickToday2Before.ToString();
                string ClickYesterday2Before = EAccount.ClickYesterday2Before.ToString();
                string XAxisCost = EAccount.XAxisCost.ToString();
                string YAxisCost = EAccount.YAxisCost.ToString();
                string XAxisClick = EAccount.XAxisClick.ToString();
                string YAxisClick = EAccount.YAxisClick.ToString();
                // Each item gets its own statement and parameter list. An item whose key matches
                // no row changes nothing and raises no error.
                foreach (MAccount item in list)
                {

                    StringBuilder sql = new StringBuilder();
                    List<SQLiteParameter> ps = new List<SQLiteParameter>();

                    sql.Append("UPDATE [Account] SET ");
                    // The key parameter is added first and is used only by the WHERE clause. It is
                    // never written to a column.
                    ps.Add(new SQLiteParameter() { ParameterName = Accountuuid, Value = item.Accountuuid, });
                    // Each IsEnabled flag on the model decides whether this column is written.
                    // Flags that are false leave the stored value untouched.
                    if (item.IsEnabled_AccountSID)
                    {
                        sql.Append(AccountSID + "=@" + AccountSID + ",");
                        ps.Add(new SQLiteParameter() { ParameterName = AccountSID, Value = item.AccountSID, });
                    }
                    if (item.IsEnabled_AccountID)
                    {
                        sql.Append(AccountID + "=@" + AccountID + ",");
                        ps.Add(new SQLiteParameter() { ParameterName = AccountID, Value = item.AccountID, });
                    }
                    if (item.IsEnabled_LocalState)
                    {
                        sql.Append(LocalState + "=@" + LocalState + ",");
                        // Enum properties are stored as their int values, matching the casts in
                        // Insert.
                        ps.Add(new SQLiteParameter() { ParameterName = LocalState, Value = (int)item.LocalState, });
                    }
                    if (item.IsEnabled_BudgetTag)
                    {
                        sql.Append(BudgetTag + "=@" + BudgetTag + ",");
                        ps.Add(new SQLiteParameter() { ParameterName = BudgetTag, Value = (int)item.BudgetTag, });
                    }
                    if (item.IsEnabled_RegionsTag)
                    {
                        sql.Append(RegionsTag + "=@" + RegionsTag + ",");
                        ps.Add(new SQLiteParameter() { ParameterName = RegionsTag, Value = (int)item.RegionsTag, });
                    }
                    if (item.IsEnabled_ExcludeIpsTag)
                    {
                        sql.Append(ExcludeIpsTag + "=@" + ExcludeIpsTag + ",");
                        ps.Add(new SQLiteParameter() { ParameterName = ExcludeIpsTag, Value = (int)item.ExcludeIpsTag, });
                    }
                    if (item.IsEnabled_Tag)
                    {
                        sql.Append(Tag + "=@" + Tag + ",");
                        ps.Add(new SQLiteParameter() { ParameterName = Tag, Value = (int)item.Tag, });

                    }
                    if (item.IsEnabled_Type)
                    {
                        sql.Append(Type + "=@" + Type + ",");
                        ps.Add(new SQLiteParameter() { ParameterName = Type, Value = item.Type, });
                    }
                    if (item.IsEnabled_AccountName)
                    {
                        sql.Append(AccountName + "=@" + AccountName + ",");
                        ps.Add(new SQLiteParameter() { ParameterName = AccountName, Value = item.AccountName, });
                    }
                    if (item.IsEnabled_StarLevel)
                    {
                        sql.Append(StarLevel + "=@" + StarLevel + ",");
                        ps.Add(new SQLiteParameter() { ParameterName = StarLevel, Value = item.StarLevel, });
                    }
                    if (item.IsEnabled_Balance)
                    {
                        sql.Append(Balance + "=@" + Balance + ",");
                        ps.Add(new SQLiteParameter() { ParameterName = Balance, Value = item.Balance, });
                    }
                    if (item.IsEnabled_TotalCost)
                    {
                        sql.Append(TotalCost + "=@" + TotalCost + ",");
                        ps.Add(new SQLiteParameter() { ParameterName = TotalCost, Value = item.TotalCost, });
                    }
                    if (item.IsEnabled_TotalPay)
                    {
                        sql.Append(TotalPay + "=@" + TotalPay + ",");
                        ps.Add(new SQLiteParameter() { ParameterName = TotalPay, Value = item.TotalPay, });
                    }
                    if (item.IsEnabled_Budget)
                    {
                        sql.Append(Budget + "=@" + Budget + ",");
                        ps.Add(new SQLiteParameter() { ParameterName = Budget, Value = item.Budget, });
                    }
                    // Array columns are written as JSON text, as in Insert.
                    if (item.IsEnabled_Regions)
                    {
                        sql.Append(Regions + "=@" + Regions + ",");
                        ps.Add(new SQLiteParameter() { ParameterName = Regions, Value = MyJson.SerializeObject(item.Regions), });
                    }
                    if (item.IsEnabled_ExcludeIps)
                    {
                        sql.Append(ExcludeIps + "=@" + ExcludeIps + ",");
                        ps.Add(new SQLiteParameter() { ParameterName = ExcludeIps, Value = MyJson.SerializeObject(item.ExcludeIps), });
                    }
                    if (item.IsEnabled_domains)
                    {
                        sql.Append(domains + "=@" + domains + ",");
                        ps.Add(new SQLiteParameter() { ParameterName = domains, Value = MyJson.SerializeObject(item.domains), });
                    }
                    if (item.IsEnabled_CreateTime)
                    {
                        sql.Append(CreateTime + "=@" + CreateTime + ",");
                        ps.Add(new SQLiteParameter() { ParameterName = CreateTime, Value = item.CreateTime, });
                    }
                    if (item.IsEnabled_UpdateTime)
                    {
                        sql.Append(UpdateTime + "=@" + UpdateTime + ",");
                        ps.Add(new SQLiteParameter() { ParameterName = UpdateTime, Value = item.UpdateTime, });
                    }
                    if (item.IsEnabled_DailyPriceModTimes)
                    {
                        sql.Append(DailyPriceModTimes + "=@" + DailyPriceModTimes + ",");
                        ps.Add(new SQLiteParameter() { ParameterName = DailyPriceModTimes, Value = item.DailyPriceModTimes, });
                    }
                    if (item.IsEnabled_TagBackup)
                    {
                        sql.Append(TagBackup + "=@" + TagBackup + ",");
                        ps.Add(new SQLiteParameter() { ParameterName = TagBackup, Value = (int)item.TagBackup, });

                    }
                    if (item.IsEnabled_BudgetBackup)
                    {
                        sql.Append(BudgetBackup + "=@" + BudgetBackup + ",");
                        ps.Add(new SQLiteParameter() { ParameterName = BudgetBackup, Value = item.BudgetBackup, });
                    }
                    if (item.IsEnabled_RegionsBackup)
                    {
                        sql.Append(RegionsBackup + "=@" + RegionsBackup + ",");
                        ps.Add(new SQLiteParameter() { ParameterName = RegionsBackup, Value = MyJson.SerializeObject(item.RegionsBackup), });
                    }
                    if (item.IsEnabled_ExcludeIpsBackup)
                    {
                        sql.Append(ExcludeIpsBackup + "=@" + ExcludeIpsBackup + ",");
                        ps.Add(new SQLiteParameter() { ParameterName = ExcludeIpsBackup, Value = MyJson.SerializeObject(item.ExcludeIpsBackup), });
                    }
                    if (item.IsEnabled_RCost)
                    {
                        sql.Append(RCost + "=@" + RCost + ",");
                        ps.Add(new SQLiteParameter() { ParameterName = RCost, Value = item.RCost, });
                    }
                    if (item.IsEnabled_RCpc)
                    {
                        sql.Append(RCpc + "=@" + RCpc + ",");
                        ps.Add(new SQLiteParameter() { ParameterName = RCpc, Value = item.RCpc, });
                    }
                    if (item.IsEnabled_RClick)
                    {
                        sql.Append(RClick + "=@" + RClick + ",");
                        ps.Add(new SQLiteParameter() { ParameterName = RClick, Value = item.RClick, });
                    }
                    if (item.IsEnabled_RCtr)
                    {
                        sql.Append(RCtr + "=@" + RCtr + ",");
                        ps.Add(new SQLiteParameter() { ParameterName = RCtr, Value = item.RCtr, });
                    }
                    if (item.IsEnabled_RImpression)
                    {
                        sql.Append(RImpression + "=@" + RImpression + ",");
                        ps.Add(new SQLiteParameter() { ParameterName = RImpression, Value = item.RImpression, });
                    }
                    if (item.IsEnabled_RAvgRank)
                    {
                        sql.Append(RAvgRank + "=@" + RAvgRank + ",");
                        ps.Add(new SQLiteParameter() { ParameterName = RAvgRank, Value = item.RAvgRank, });
                    }
                    if (item.IsEnabled_RKeyCount)
                    {
                        sql.Append(RKeyCount + "=@" + RKeyCount + ",");
                        ps.Add(new SQLiteParameter() { ParameterName = RKeyCount, Value = item.RKeyCount, });
                    }
                    if (item.IsEnabled_RTs)
                    {
                        sql.Append(RTs + "=@" + RTs + ",");
                        ps.Add(new SQLiteParameter() { ParameterName = RTs, Value = item.RTs, });
                    }
                    if (item.IsEnabled_RBeginDate)
                    {
                        sql.Append(RBeginDate + "=@" + RBeginDate + ",");
                        ps.Add(new SQLiteParameter() { ParameterName = RBeginDate, Value = item.RBeginDate, });
                    }
                    if (item.IsEnabled_REndDate)
                    {
                        sql.Append(REndDate + "=@" + REndDate + ",");
                        ps.Add(new SQLiteParameter() { ParameterName = REndDate, Value = item.REndDate, });
                    }
                    if (item.IsEnabled_RDevice)
                    {
                        sql.Append(RDevice + "=@" + RDevice + ",");
                        ps.Add(new SQLiteParameter() { ParameterName = RDevice, Value = item.RDevice, });
                    }
                    if (item.IsEnabled_Company)
                    {
                        sql.Append(Company + "=@" + Company + ",");
                        ps.Add(new SQLiteParameter() { ParameterName = Company, Value = item.Company, });
                    }
                    // These cost, report and chart columns can be written here even though Insert
                    // does not include them in its column list.
                    if (item.IsEnabled_SmallAccount)
                    {
                        sql.Append(SmallAccount + "=@" + SmallAccount + ",");
                        ps.Add(new SQLiteParameter() { ParameterName = SmallAccount, Value = item.SmallAccount, });
                    }
                    if (item.IsEnabled_CostCurrent)
                    {
                        sql.Append(CostCurrent + "=@" + CostCurrent + ",");
                        ps.Add(new SQLiteParameter() { ParameterName = CostCurrent, Value = item.CostCurrent, });
                    }
                    if (item.IsEnabled_CostYestoday)
                    {
                        sql.Append(CostYestoday + "=@" + CostYestoday + ",");
                        ps.Add(new SQLiteParameter() { ParameterName = CostYestoday, Value = item.CostYestoday, });
                    }
                    if (item.IsEnabled_CostBeforeYesterday)
                    {
                        sql.Append(CostBeforeYesterday + "=@" + CostBeforeYesterday + ",");
                        ps.Add(new SQLiteParameter() { ParameterName = CostBeforeYesterday, Value = item.CostBeforeYesterday, });
                    }
                    if (item.IsEnabled_CostUpdateTime)
                    {
                        sql.Append(CostUpdateTime + "=@" + CostUpdateTime + ",");
                        ps.Add(new SQLiteParameter() { ParameterName = CostUpdateTime, Value = item.CostUpdateTime, });
                    }
                    // The chart and comparison flags follow the same pattern as the IsEnabled
                    // ones, under the Isenabled spelling the model uses.
                    if (item.Isenabled_ReportDateType)
                    {
                        sql.Append(ReportDateType + "=@" + ReportDateType + ",");
                        ps.Add(new SQLiteParameter() { ParameterName = ReportDateType, Value = item.ReportDateType, });
                    }
                    if (item.Isenabled_CostToday2Before)
                    {
                        sql.Append(CostToday2Before + "=@" + CostToday2Before + ",");
                        ps.Add(new SQLiteParameter() { ParameterName = CostToday2Before, Value = item.CostToday2Before, });
                    }
                    if (item.Isenabled_CostYesterday2Before)
                    {
                        sql.Append(CostYesterday2Before + "=@" + CostYesterday2Before + ",");
                        ps.Add(new SQLiteParameter() { ParameterName = CostYesterday2Before, Value = item.CostYesterday2Before, });
                    }
                    if (item.Isenabled_ClickToday2Before)
                    {
                        sql.Append(ClickToday2Before + "=@" + ClickToday2Before + ",");
                        ps.Add(new SQLiteParameter() { ParameterName = ClickToday2Before, Value = item.ClickToday2Before, });
                    }
                    if (item.Isenabled_ClickYesterday2Before)
                    {
                        sql.Append(ClickYesterday2Before + "=@" + ClickYesterday2Before + ",");
                        ps.Add(new SQLiteParameter() { ParameterName = ClickYesterday2Before, Value = item.ClickYesterday2Before, });
                    }
                    if (item.Isenabled_XAxisCost)
                    {
                        sql.Append(XAxisCost + "=@" + XAxisCost + ",");
                        ps.Add(new SQLiteParameter() { ParameterName = XAxisCost, Value = MyJson.SerializeObject(item.XAxisCost), });
                    }
                    if (item.Isenabled_YAxisCost)
                    {
                        sql.Append(YAxisCost + "=@" + YAxisCost + ",");
                        ps.Add(new SQLiteParameter() { ParameterName = YAxisCost, Value = MyJson.SerializeObject(item.YAxisCost), });
                    }
                    if (item.Isenabled_XAxisClick)
                    {
                        sql.Append(XAxisClick + "=@" + XAxisClick + ",");
                        ps.Add(new SQLiteParameter() { ParameterName = XAxisClick, Value = MyJson.SerializeObject(item.XAxisClick), });
                    }
                    if (item.Isenabled_YAxisClick)
                    {
                        sql.Append(YAxisClick + "=@" + YAxisClick + ",");
                        ps.Add(new SQLiteParameter() { ParameterName = YAxisClick, Value = MyJson.SerializeObject(item.YAxisClick), });
                    }

                    // Each SET pair ends with a comma, so only the last one is removed. With no
                    // flags set, the text ends with "SET " and nothing is removed.
                    if (sql.ToString().EndsWith(","))
                    {
                        sql.Remove(sql.Length - 1, 1);
                    }
                    // The WHERE clause always uses the key parameter added at the start of the
                    // item.
                    sql.Append(" WHERE " + Accountuuid + "=@" + Accountuuid);

                    // The key parameter alone gives a count of 1, meaning no column was flagged,
                    // and that statement is skipped. An item with only Balance flagged has two
                    // parameters and runs "UPDATE [Account] SET Balance=@Balance WHERE
                    // Accountuuid=@Accountuuid".
                    if (ps.Count > 1)
                    {
                        ManagerSqlite.ExecuteNonQuery(key, sql.ToString(), ps.ToArray());
                    }

                    // Skipped items are still counted, so the running count reaches the list size
                    // whenever the loop finishes.
                    if (UpdateAsyncCallbackEvnet != null)
                    {
                        result.CurrentNumber++;
                        UpdateAsyncCallbackEvnet(new MyAsyncResult(result));
                    }
                }

                // The commit follows the last item, so one failing UPDATE rolls back every earlier
                // one in this call.
                MyLog.DalSqlite.Print.Debug("Commit Update Account");
                tran.Commit();
                MyLog.DalSqlite.Print.Debug("End Update Account");
                // The Finish callback always reports CurrentNumber equal to Totality.
                result.State = MyAsyncCallbackModel.StateType.Finish;
                result.CurrentNumber = result.Totality;
                if (UpdateAsyncCallbackEvnet != null)
                {
                    UpdateAsyncCallbackEvnet(new MyAsyncResult(result));
                }
            }
            catch (Exception ex)
            {
                // Callers with a callback see failure as the Rollback state; without one, the
                // exception is rethrown.
                MyLog.DalSqlite.Print.Debug("Rollback Update Account", ex);
                // The rollback comes before the callback, so a receiver that sees Rollback can
                // rely on no update of this call being kept.
                tran.Rollback();
                result.State = MyAsyncCallbackModel.StateType.Rollback;
                if (UpdateAsyncCallbackEvnet != null)
                {
                    UpdateAsyncCallbackEvnet(new MyAsyncResult(result));
                }
                else
                {
                    // A bare throw rethrows the original exception with its original stack trace.
                    throw;
                }
            }
            finally
            {
                list = null;
            }
            }
        }
        /// <summary>
        /// Empties the Account table and the related tables in one transaction and reports the
        /// result through the optional callback.
        /// </summary>
        public void Delete(DBKey key, List<SqlWhere> wheres, AsyncCallback DeleteAsyncCallbackEvnet)
        {
            // The log text speaks of the database because the batch clears several tables, not
            // only Account.
            MyLog.DalSqlite.Print.Debug("Begin Delete DataBase");
            DeleteAsyncCallbackEvnetResult result = new DeleteAsyncCallbackEvnetResult();
            result.State = MyAsyncCallbackModel.StateType.Runing;

            // The transaction is begun on the connection that ManagerConnection returns for this
            // key. The batch then runs through ManagerSqlite with the same key.
            SQLiteConnection conn = ManagerConnection.GetSQLiteConnection(key);
            DbTransaction tran = conn.BeginTransaction();
            StringBuilder sql = new StringBuilder();
            List<SQLiteParameter> ps = new List<SQLiteParameter>();

            try
            {
                // The statements run in this order, and the Account table is cleared last. Each
                // DELETE has no WHERE clause, so every row of that table is removed.
                sql.Append("DELETE FROM [Keyword];");
                sql.Append("DELETE FROM [Idea]; ");
                sql.Append("DELETE FROM [Group]; ");
                sql.Append("DELETE FROM [Plan]; ");
                sql.Append("DELETE FROM [ReportDay]; ");
                sql.Append("DELETE FROM [Report]; ");
                sql.Append("DELETE FROM [ReportDay]; ");
                sql.Append("DELETE FROM [AdvanceSearch]; ");
                sql.Append("DELETE FROM [Account]; ");

                // The whole batch goes out as one command text with an empty parameter array,
                // since none of the statements uses a parameter.
                ManagerSqlite.ExecuteNonQuery(key, sql.ToString(), ps.ToArray());

                MyLog.DalSqlite.Print.Debug("Commit Delete DataBase");
                // The commit comes only after the whole batch has run, so the tables are cleared
                // together.
                tran.Commit();
                MyLog.DalSqlite.Print.Debug("End Delete DataBase");
                // Finish is reported only after the commit has succeeded.
                result.State = MyAsyncCallbackModel.StateType.Finish;
                result.CurrentNumber = result.Totality;
                if (DeleteAsyncCallbackEvnet != null)
                {
                    DeleteAsyncCallbackEvnet(new MyAsyncResult(result));
                }
            }
            catch (Exception ex)
            {
                MyLog.DalSqlite.Print.Debug("Rollback Delete DataBase " + sql.ToString(), ex);
                // On failure nothing is deleted. The error is logged with the batch text and
                // reported through the callback, or thrown when no callback is given.
                tran.Rollback();
                result.State = MyAsyncCallbackModel.StateType.Rollback;
                if (DeleteAsyncCallbackEvnet != null)
                {
                    DeleteAsyncCallbackEvnet(new MyAsyncResult(result));
                }
                else
                {
                    throw;
                }
            }
            finally
            {
                sql = null;
                ps = null;
                wheres = null;
            }
        }

        /// <summary>
        /// Returns the first value of the first row for the given column or expression on Account,
        /// after the where, group, sort and limit clauses.
        /// </summary>
        public object ExecuteScalar(DBKey key, string column, List<SqlWhere> wheres, List<SqlSort> sorts, SqlGroup group, SqlLimit limit)
        {
            // Builds the query the same way as the read methods, but returns a single value
            // instead of rows.
            MyLog.DalSqlite.Print.Debug("Begin ExecuteScalar Account");
            StringBuilder sqlbuild = new StringBuilder();
            List<SQLiteParameter> ps = new List<SQLiteParameter>();
            try
            {
                // The column text is inserted verbatim, so an expression works too: "COUNT(*)"
                // with no filter gives "SELECT COUNT(*) FROM [Account]" plus whatever the helpers
                // append.
                sqlbuild.Append("SELECT " + column + " FROM [Account]");
                // Filter values are bound through the parameters GetWhere adds. Only the column
                // text is pasted into the SQL as given.
                DbTools.GetWhere(wheres, ref sqlbuild, ref ps);
                sqlbuild.Append(DbTools.GroupToString(group));
                sqlbuild.Append(DbTools.SortToString(sorts));
                sqlbuild.Append(DbTools.LimitToString(limit));
                // Returns whatever ManagerSqlite.ExecuteScalar returns for this text and these
                // parameters.
                return ManagerSqlite.ExecuteScalar(key, sqlbuild.ToString(), ps.ToArray());
            }
            catch (Exception ex)
            {
                // The failing SQL text is logged with the exception, which is then swallowed.
                MyLog.DalSqlite.Print.Debug("ExecuteScalar Account " + sqlbuild.ToString(), ex);
                // Callers see a failure only as a null return, so the log has to be checked to
                // tell a failed query apart from a query that returned nothing.
                return null;
            }
            finally
            {
                sqlbuild = null;
                ps = null;
                wheres = null;
                // The finally block writes the End line on success and on failure alike.
                MyLog.DalSqlite.Print.Debug("End ExecuteScalar Account");
            }
        }
    }
}
