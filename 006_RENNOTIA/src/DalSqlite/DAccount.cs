/*
 * Maps rows of the SQLite Account table to MAccount objects and back, and clears the account data.
 * The three read methods build a SELECT from an optional column list plus where, group, sort and
 * limit fragments from MyTools. GetTable returns the raw DataTable, while GetList and
 * GetBindingList walk a data reader and fill only the properties whose columns were selected.
 * Insert and Update begin a transaction on the connection for the given DBKey and run one
 * parameterized statement per model through ManagerSqlite. They report progress to an optional
 * callback, then commit, or roll back and report an Exception state. Enum properties are stored as
 * integers and array properties as JSON text.
 */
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

namespace RENNOTIA.DalSqlite
{
    /// <summary>
    /// Has no fields, so nothing carries over between calls; every method takes a DBKey that picks
    /// the database and connection through ManagerSqlite and ManagerConnection.
    /// </summary>
    public class DAccount : IAccount
    {
        #region IAccount 成员

        /// <summary>
        /// Returns the query result as an untyped DataTable, without converting any values. Passing
        /// null or an empty column array selects every column with *. Otherwise only the listed
        /// columns are selected, in the order given.
        /// </summary>
        public System.Data.DataTable GetTable(DBKey key, List<SqlWhere> wheres, List<SqlSort> sorts, SqlGroup group, SqlLimit limit, params EAccount[] columns)
        {
            // The SQL text and its parameter list are built side by side, so every placeholder
            // MyTools adds for the where clause gets a matching SQLiteParameter in p.
            StringBuilder sb_sql = new StringBuilder();
            List<SQLiteParameter> p = new List<SQLiteParameter>();

            #region 构造语法

            // Example with columns {AccountSID, Balance}: the text becomes "SELECT
            // AccountSID,Balance FROM [Account] ", followed by whatever the where, group, sort and
            // limit helpers append.
            sb_sql.Append("SELECT ");
            //列设置
            if (columns == null || columns.Length == 0)
                sb_sql.Append("*");
            else
            {
                // Each enum member's name is used as the column name, so the EAccount member names
                // must match the Account table's column names exactly.
                foreach (EAccount item in columns)
                    sb_sql.Append(item.ToString() + ",");
                // A non-empty column list always leaves one trailing comma; removing it turns
                // "SELECT AccountSID," into "SELECT AccountSID".
                if (sb_sql.ToString().EndsWith(","))
                    sb_sql.Remove(sb_sql.Length - 1, 1);
            }

            // The trailing space separates the table name from the where text that MyTools appends
            // next.
            sb_sql.Append(" FROM [Account] ");

            // GetWhere takes the builder and parameter list by ref. It appends the condition text
            // to sb_sql and adds the values it binds to p.
            MyTools.GetWhere(wheres, ref sb_sql, ref p);

            //添加分组语法
            sb_sql.Append(MyTools.GroupToString(group));
            //添加排序语法
            sb_sql.Append(MyTools.SortToString(sorts));
            //添加分页语法
            sb_sql.Append(MyTools.LimitToString(limit));

            #endregion 构造语法

            // p is turned into an array here, so any parameter added to the list after this call
            // would not reach the query.
            return ManagerSqlite.GetTable(key, sb_sql.ToString(), p.ToArray());
        }

        /// <summary>
        /// Same SELECT building as GetTable, but the rows are turned into MAccount objects. A
        /// property is read from the reader only when its column is part of the result. Properties
        /// whose columns were not selected keep the value a new MAccount gives them.
        /// </summary>
        public List<MAccount> GetList(DBKey key, List<SqlWhere> wheres, List<SqlSort> sorts, SqlGroup group, SqlLimit limit,
                                     params EAccount[] columns)
        {
            // The Begin and End debug lines bracket the whole query and the row conversion.
            MyLog.DalSqlite.Print.Debug("Begin GetList");

            // The query text built below matches GetTable's text for the same arguments.
            StringBuilder sb_sql = new StringBuilder();
            List<SQLiteParameter> p = new List<SQLiteParameter>();

            #region 构造语法

            sb_sql.Append("SELECT ");
            //列设置
            if (columns == null || columns.Length == 0)
                sb_sql.Append("*");
            else
            {
                // Appending the enum directly gives the same text as item.ToString() in GetTable:
                // the member name followed by a comma.
                foreach (EAccount item in columns)
                    sb_sql.Append(item + ",");
                // Trims the one trailing comma left by the loop above, as in GetTable.
                if (sb_sql.ToString().EndsWith(","))
                    sb_sql.Remove(sb_sql.Length - 1, 1);
            }

            // The spacing around the table name matches GetTable, so the where text lands after a
            // space.
            sb_sql.Append(" FROM [Account] ");

            // The where conditions and their parameters are added here, before group, sort and
            // limit, because SQL expects that clause order.
            MyTools.GetWhere(wheres, ref sb_sql, ref p);

            //添加分组语法
            sb_sql.Append(MyTools.GroupToString(group));
            //添加排序语法
            sb_sql.Append(MyTools.SortToString(sorts));
            //添加分页语法
            sb_sql.Append(MyTools.LimitToString(limit));

            #endregion 构造语法

            #region 哪些列被赋值

            // All flags start from this one value. When no columns are given the query is SELECT
            // *, so every flag starts true and every property is read. When columns are given
            // every flag starts false, and the switch below turns on only the listed ones.
            bool is_AccountSid = columns == null || columns.Length == 0;
            bool is_Accountuuid = is_AccountSid;
            bool is_AccountId = is_AccountSid;
            bool is_LocalState = is_AccountSid;
            bool is_BudgetTag = is_AccountSid;
            bool is_RegionsTag = is_AccountSid;
            bool is_ExcludeIpsTag = is_AccountSid;
            bool is_Tag = is_AccountSid;
            bool is_Type = is_AccountSid;
            bool is_AccountName = is_AccountSid;
            bool is_StarLevel = is_AccountSid;
            bool is_Balance = is_AccountSid;
            bool is_TotalCost = is_AccountSid;
            bool is_TotalPay = is_AccountSid;
            bool is_Budget = is_AccountSid;
            bool is_Regions = is_AccountSid;
            bool is_ExcludeIps = is_AccountSid;
            bool is_domains = is_AccountSid;
            bool is_CreateTime = is_AccountSid;
            bool is_UpdateTime = is_AccountSid;
            bool is_DailyPriceModTimes = is_AccountSid;
            bool is_TagBackup = is_AccountSid;
            bool is_BudgetBackup = is_AccountSid;
            bool is_RegionsBackup = is_AccountSid;
            bool is_ExcludeIpsBackup = is_AccountSid;
            bool is_RCost = is_AccountSid;
            bool is_RCpc = is_AccountSid;
            bool is_RClick = is_AccountSid;
            bool is_RCtr = is_AccountSid;
            bool is_RImpression = is_AccountSid;
            bool is_RAvgRank = is_AccountSid;
            bool is_RKeyCount = is_AccountSid;
            bool is_RTs = is_AccountSid;
            bool is_RBeginDate = is_AccountSid;
            bool is_REndDate = is_AccountSid;
            bool is_RDevice = is_AccountSid;
            bool is_Company = is_AccountSid;
            bool is_SmallAccount = is_AccountSid;
            bool is_CostCurrent = is_AccountSid;
            bool is_CostYestoday = is_AccountSid;
            bool is_CostBeforeYesterday = is_AccountSid;
            bool is_CostUpdateTime = is_AccountSid;

            // With columns null the flags are already all true, so the loop is skipped. The null
            // check keeps foreach from running over a null array.
            if (columns != null)
            foreach (EAccount item in columns)
            {
                // Example: columns {AccountSID, Balance} sets only is_AccountSid and is_Balance.
                // The row loop then reads just those two columns, and reading any other name would
                // fail because it is not in the result.
                switch (item)
                {
                    case EAccount.Accountuuid:
                        is_Accountuuid = true;
                        break;

                    case EAccount.AccountSID:
                        is_AccountSid = true;
                        break;

                    case EAccount.AccountID:
                        is_AccountId = true;
                        break;

                    case EAccount.LocalState:
                        is_LocalState = true;
                        break;

                    case EAccount.BudgetTag:
                        is_BudgetTag = true;
                        break;

                    case EAccount.RegionsTag:
                        is_RegionsTag = true;
                        break;

                    case EAccount.ExcludeIpsTag:
                        is_ExcludeIpsTag = true;
                        break;

                    case EAccount.Tag:
                        is_Tag = true;
                        break;

                    case EAccount.Type:
                        is_Type = true;
                        break;

                    case EAccount.AccountName:
                        is_AccountName = true;
                        break;

                    case EAccount.StarLevel:
                        is_StarLevel = true;
                        break;

                    case EAccount.Balance:
                        is_Balance = true;
                        break;

                    case EAccount.TotalCost:
                        is_TotalCost = true;
                        break;

                    case EAccount.TotalPay:
                        is_TotalPay = true;
                        break;

                    case EAccount.Budget:
                        is_Budget = true;
                        break;

                    case EAccount.Regions:
                        is_Regions = true;
                        break;

                    case EAccount.ExcludeIps:
                        is_ExcludeIps = true;
                        break;

                    case EAccount.domains:
                        is_domains = true;
                        break;

                    case EAccount.CreateTime:
                        is_CreateTime = true;
                        break;

                    case EAccount.UpdateTime:
                        is_UpdateTime = true;
                        break;

                    case EAccount.DailyPriceModTimes:
                        is_DailyPriceModTimes = true;
                        break;

                    case EAccount.TagBackup:
                        is_TagBackup = true;
                        break;

                    case EAccount.BudgetBackup:
                        is_BudgetBackup = true;
                        break;

                    case EAccount.RegionsBackup:
                        is_RegionsBackup = true;
                        break;

                    case EAccount.ExcludeIpsBackup:
                        is_ExcludeIpsBackup = true;
                        break;

                    case EAccount.RCost:
                        is_RCost = true;
                        break;

                    case EAccount.RCpc:
                        is_RCpc = true;
                        break;

                    case EAccount.RClick:
                        is_RClick = true;
                        break;

                    case EAccount.RCtr:
                        is_RCtr = true;
                        break;

                    case EAccount.RImpression:
                        is_RImpression = true;
                        break;

                    case EAccount.RAvgRank:
                        is_RAvgRank = true;
                        break;

                    case EAccount.RKeyCount:
                        is_RKeyCount = true;
                        break;

                    case EAccount.RTs:
                        is_RTs = true;
                        break;

                    case EAccount.RBeginDate:
                        is_RBeginDate = true;
                        break;

                    case EAccount.REndDate:
                        is_REndDate = true;
                        break;

                    case EAccount.RDevice:
                        is_RDevice = true;
                        break;

                    case EAccount.Company:
                        is_Company = true;
                        break;

                    case EAccount.SmallAccount:
                        is_SmallAccount = true;
                        break;

                    case EAccount.CostCurrent:
                        is_CostCurrent = true;
                        break;

                    case EAccount.CostYestoday:
                        is_CostYestoday = true;
                        break;

                    case EAccount.CostBeforeYesterday:
                        is_CostBeforeYesterday = true;
                        break;

                    case EAccount.CostUpdateTime:
                        is_CostUpdateTime = true;
                        break;

                    // Enum values without a case here set no flag, so their columns are selected
                    // but never copied into the model.
                    default:
                        break;
                }
            }


            #endregion

            // Column names are computed once, before the row loop, instead of calling ToString for
            // every row and field.
            string field_Accountuuid = EAccount.Accountuuid.ToString();
            string field_AccountSID = EAccount.AccountSID.ToString();
            string field_AccountID = EAccount.AccountID.ToString();
            string field_LocalState = EAccount.LocalState.ToString();
            string field_BudgetTag = EAccount.BudgetTag.ToString();
            string field_RegionsTag = EAccount.RegionsTag.ToString();
            string field_ExcludeIpsTag = EAccount.ExcludeIpsTag.ToString();
            string field_Tag = EAccount.Tag.ToString();
            string field_Type = EAccount.Type.ToString();
            string field_AccountName = EAccount.AccountName.ToString();
            string field_StarLevel = EAccount.StarLevel.ToString();
            string field_Balance = EAccount.Balance.ToString();
            string field_TotalCost = EAccount.TotalCost.ToString();
            string field_TotalPay = EAccount.TotalPay.ToString();
            string field_Budget = EAccount.Budget.ToString();
            string field_Regions = EAccount.Regions.ToString();
            string field_ExcludeIps = EAccount.ExcludeIps.ToString();
            string field_domains = EAccount.domains.ToString();
            string field_CreateTime = EAccount.CreateTime.ToString();
            string field_UpdateTime = EAccount.UpdateTime.ToString();
            string field_DailyPriceModTimes = EAccount.DailyPriceModTimes.ToString();
            string field_TagBackup = EAccount.TagBackup.ToString();
            string field_BudgetBackup = EAccount.BudgetBackup.ToString();
            string field_RegionsBackup = EAccount.RegionsBackup.ToString();
            string field_ExcludeIpsBackup = EAccount.ExcludeIpsBackup.ToString();
            string field_RCost = EAccount.RCost.ToString();
            string field_RCpc = EAccount.RCpc.ToString();
            string field_RClick = EAccount.RClick.ToString();
            string field_RCtr = EAccount.RCtr.ToString();
            string field_RImpression = EAccount.RImpression.ToString();
            string field_RAvgRank = EAccount.RAvgRank.ToString();
            string field_RKeyCount = EAccount.RKeyCount.ToString();
            string field_RTs = EAccount.RTs.ToString();
            string field_RBeginDate = EAccount.RBeginDate.ToString();
            string field_REndDate = EAccount.REndDate.ToString();
            string field_RDevice = EAccount.RDevice.ToString();
            string field_Company = EAccount.Company.ToString();
            string field_SmallAccount = EAccount.SmallAccount.ToString();
            string field_CostCurrent = EAccount.CostCurrent.ToString();
            string field_CostYestoday = EAccount.CostYestoday.ToString();
            string field_CostBeforeYesterday = EAccount.CostBeforeYesterday.ToString();
            string field_CostUpdateTime = EAccount.CostUpdateTime.ToString();

            // The list stays empty when no row matches.
            List<MAccount> list = new List<MAccount>();
            // The using block disposes the reader once all rows are read, even if a conversion
            // throws partway. The exception then leaves the method and returns no partial list.
            using (SQLiteDataReader reader = ManagerSqlite.GetSQLiteDataReader(key, sb_sql.ToString(), p.ToArray()))
            {
                // Each Read moves to the next row and returns false after the last one, which ends
                // the loop.
                while (reader.Read())
                {
                    // A new model per row, so rows never share property values.
                    MAccount m = new MAccount();

                    // Accountuuid is the key that Update's WHERE clause matches on. Unlike the
                    // other text columns it goes through the value's own ToString rather than
                    // MyConvert.
                    if (is_Accountuuid)
                        m.Accountuuid = reader[field_Accountuuid].ToString();
                    if (is_AccountSid)
                        m.AccountSID = MyConvert.ToString(reader[field_AccountSID]);
                    if (is_AccountId)
                        m.AccountID = MyConvert.ToLong(reader[field_AccountID]);
                    // The database holds these enum columns as integers. They are read as short
                    // and cast back to the enum type, matching the (int) casts used when Insert
                    // and Update write them.
                    if (is_LocalState)
                        m.LocalState = (MelrorixEnum.ErrorCode)MyConvert.ToShort(reader[field_LocalState]);
                    if (is_BudgetTag)
                        m.BudgetTag = (MelrorixEnum.ColumnState)MyConvert.ToShort(reader[field_BudgetTag]);
                    if (is_RegionsTag)
                        m.RegionsTag = (MelrorixEnum.ColumnState)MyConvert.ToShort(reader[field_RegionsTag]);
                    if (is_ExcludeIpsTag)
                        m.ExcludeIpsTag = (MelrorixEnum.ColumnState)MyConvert.ToShort(reader[field_ExcludeIpsTag]);
                    // Tag and TagBackup are both read into the OnlineType enum, from separate
                    // columns.
                    if (is_Tag)
                        m.Tag = (MelrorixEnum.OnlineType)MyConvert.ToShort(reader[field_Tag]);
                    if (is_Type)
                        m.Type = MyConvert.ToShort(reader[field_Type]);
                    if (is_AccountName)
                        m.AccountName = MyConvert.ToString(reader[field_AccountName]);
                    if (is_StarLevel)
                        m.StarLevel = MyConvert.ToInt(reader[field_StarLevel]);
                    if (is_Balance)
                        m.Balance = MyConvert.ToDouble(reader[field_Balance]);
                    if (is_TotalCost)
                        m.TotalCost = MyConvert.ToDouble(reader[field_TotalCost]);
                    if (is_TotalPay)
                        m.TotalPay = MyConvert.ToDouble(reader[field_TotalPay]);
                    if (is_Budget)
                        m.Budget = MyConvert.ToDouble(reader[field_Budget]);
                    // Regions, ExcludeIps, domains and the backup arrays are stored as JSON text.
                    // MyJson rebuilds the typed array from the string that MyConvert produces.
                    if (is_Regions)
                        m.Regions = MyJson.Deserialize<int[]>(MyConvert.ToString(reader[field_Regions]));
                    if (is_ExcludeIps)
                        m.ExcludeIps = MyJson.Deserialize<string[]>(MyConvert.ToString(reader[field_ExcludeIps]));
                    if (is_domains)
                        m.domains = MyJson.Deserialize<string[]>(MyConvert.ToString(reader[field_domains]));
                    // Date columns go through MyConvert.ToDateTime, in the form Insert and Update
                    // write them as DateTime parameters.
                    if (is_CreateTime)
                        m.CreateTime = MyConvert.ToDateTime(reader[field_CreateTime]);
                    if (is_UpdateTime)
                        m.UpdateTime = MyConvert.ToDateTime(reader[field_UpdateTime]);
                    if (is_DailyPriceModTimes)
                        m.DailyPriceModTimes = MyConvert.ToLong(reader[field_DailyPriceModTimes]);
                    if (is_TagBackup)
                        m.TagBackup = (MelrorixEnum.OnlineType)MyConvert.ToShort(reader[field_TagBackup]);
                    if (is_BudgetBackup)
                        m.BudgetBackup = MyConvert.ToDouble(reader[field_BudgetBackup]);
                    if (is_RegionsBackup)
                        m.RegionsBackup = MyJson.Deserialize<int[]>(MyConvert.ToString(reader[field_RegionsBackup]));
                    if (is_ExcludeIpsBackup)
                        m.ExcludeIpsBackup = MyJson.Deserialize<string[]>(MyConvert.ToString(reader[field_ExcludeIpsBackup]));
                    if (is_RCost)
                        m.RCost = MyConvert.ToDouble(reader[field_RCost]);
                    if (is_RCpc)
                        m.RCpc = MyConvert.ToDouble(reader[field_RCpc]);
                    if (is_RClick)
                        m.RClick = MyConvert.ToLong(reader[field_RClick]);
                    // RCtr is read by position, taking the column's ordinal from its name, through
                    // DbTools.ReadDouble instead of the MyConvert indexer pattern used for the
                    // other numbers.
                    if (is_RCtr)
                        m.RCtr = DbTools.ReadDouble(reader, reader.GetOrdinal(field_RCtr));
                    if (is_RImpression)
                        m.RImpression = MyConvert.ToLong(reader[field_RImpression]);
                    if (is_RAvgRank)
                        m.RAvgRank = MyConvert.ToLong(reader[field_RAvgRank]);
                    if (is_RKeyCount)
                        m.RKeyCount = MyConvert.ToLong(reader[field_RKeyCount]);
                    if (is_RTs)
                        m.RTs = MyConvert.ToLong(reader[field_RTs]);
                    if (is_RBeginDate)
                        m.RBeginDate = MyConvert.ToDateTime(reader[field_RBeginDate]);
                    if (is_REndDate)
                        m.REndDate = MyConvert.ToDateTime(reader[field_REndDate]);
                    // RDevice is read as an int and cast to the ReportDevice enum, unlike the
                    // short reads used for the other enum columns.
                    if (is_RDevice)
                        m.RDevice = (MelrorixEnum.ReportDevice)MyConvert.ToInt(reader[field_RDevice]);
                    if (is_Company)
                        m.Company = MyConvert.ToString(reader[field_Company]);
                    if (is_SmallAccount)
                        m.SmallAccount = MyConvert.ToString(reader[field_SmallAccount]);
                    if (is_CostCurrent)
                        m.CostCurrent = MyConvert.ToDouble(reader[field_CostCurrent]);
                    if (is_CostYestoday)
                        m.CostYestoday = MyConvert.ToDouble(reader[field_CostYestoday]);
                    if (is_CostBeforeYesterday)
                        m.CostBeforeYesterday = MyConvert.ToDouble(reader[field_CostBeforeYesterday]);
                    if (is_CostUpdateTime)
                        m.CostUpdateTime = MyConvert.ToDateTime(reader[field_CostUpdateTime]);
                    if (is_StarLevel)
                        m.StarLevel = MyConvert.ToInt(reader[field_StarLevel]);

                    // The model is added only after all its selected fields are set, so the list
                    // never holds a half-filled row from a completed Read.
                    list.Add(m);
                }
            }

            // Reached only when the reader loop finishes without an exception.
            MyLog.DalSqlite.Print.Debug("End GetList");

            return list;
        }

        /// <summary>
        /// Builds the same SELECT as GetList and returns a BindingList. Its column flags cover
        /// Accountuuid through RTs plus Company. RBeginDate, REndDate, RDevice, SmallAccount and
        /// the Cost columns have no flag, so those properties are never copied here, even with
        /// SELECT *.
        /// </summary>
        public BindingList<MAccount> GetBindingList(DBKey key, List<SqlWhere> wheres, List<SqlSort> sorts, SqlGroup group, SqlLimit limit, params EAccount[] columns)
        {
            MyLog.DalSqlite.Print.Debug("Begin GetBindingList");

            StringBuilder sb_sql = new StringBuilder();
            List<SQLiteParameter> p = new List<SQLiteParameter>();

            #region 构造语法

            sb_sql.Append("SELECT ");
            //列设置
            if (columns == null || columns.Length == 0)
                sb_sql.Append("*");
            else
            {
                foreach (EAccount item in columns)
                    sb_sql.Append(item + ",");
                if (sb_sql.ToString().EndsWith(","))
                    sb_sql.Remove(sb_sql.Length - 1, 1);
            }

            sb_sql.Append(" FROM [Account] ");

            MyTools.GetWhere(wheres, ref sb_sql, ref p);

            //添加分组语法
            sb_sql.Append(MyTools.GroupToString(group));
            //添加排序语法
            sb_sql.Append(MyTools.SortToString(sorts));
            //添加分页语法
            sb_sql.Append(MyTools.LimitToString(limit));

            #endregion 构造语法

            #region 哪些列被赋值

            // As in GetList, no column list means every flag starts true; a column list starts
            // them all false, to be switched on below.
            bool is_AccountSid = columns == null || columns.Length == 0;
            bool is_Accountuuid = is_AccountSid;
            bool is_AccountId = is_AccountSid;
            bool is_LocalState = is_AccountSid;
            bool is_BudgetTag = is_AccountSid;
            bool is_RegionsTag = is_AccountSid;
            bool is_ExcludeIpsTag = is_AccountSid;
            bool is_Tag = is_AccountSid;
            bool is_Type = is_AccountSid;
            bool is_AccountName = is_AccountSid;
            bool is_StarLevel = is_AccountSid;
            bool is_Balance = is_AccountSid;
            bool is_TotalCost = is_AccountSid;
            bool is_TotalPay = is_AccountSid;
            bool is_Budget = is_AccountSid;
            bool is_Regions = is_AccountSid;
            bool is_ExcludeIps = is_AccountSid;
            bool is_domains = is_AccountSid;
            bool is_CreateTime = is_AccountSid;
            bool is_UpdateTime = is_AccountSid;
            bool is_DailyPriceModTimes = is_AccountSid;
            bool is_TagBackup = is_AccountSid;
            bool is_BudgetBackup = is_AccountSid;
            bool is_RegionsBackup = is_AccountSid;
            bool is_ExcludeIpsBackup = is_AccountSid;
            bool is_RCost = is_AccountSid;
            bool is_RCpc = is_AccountSid;
            bool is_RClick = is_AccountSid;
            bool is_RCtr = is_AccountSid;
            bool is_RImpression = is_AccountSid;
            bool is_RAvgRank = is_AccountSid;
            bool is_RKeyCount = is_AccountSid;
            bool is_RTs = is_AccountSid;
            bool is_Company = is_AccountSid;
            string field_Company = EAccount.Company.ToString();

            // The foreach only runs for a non-null array. For an empty array nothing happens and
            // the flags keep their all-true start.
            if (columns != null)
            foreach (EAccount item in columns)
            {
                // Each recognised column sets its own flag. Duplicates in the column list simply
                // set the same flag twice.
                switch (item)
                {
                    case EAccount.Accountuuid:
                        is_Accountuuid = true;
                        break;

                    case EAccount.AccountSID:
                        is_AccountSid = true;
                        break;

                    case EAccount.AccountID:
                        is_AccountId = true;
                        break;

                    case EAccount.LocalState:
                        is_LocalState = true;
                        break;

                    case EAccount.BudgetTag:
                        is_BudgetTag = true;
                        break;

                    case EAccount.RegionsTag:
                        is_RegionsTag = true;
                        break;

                    case EAccount.ExcludeIpsTag:
                        is_ExcludeIpsTag = true;
                        break;

                    case EAccount.Tag:
                        is_Tag = true;
                        break;

                    case EAccount.Type:
                        is_Type = true;
                        break;

                    case EAccount.AccountName:
                        is_AccountName = true;
                        break;

                    case EAccount.StarLevel:
                        is_StarLevel = true;
                        break;

                    case EAccount.Balance:
                        is_Balance = true;
                        break;

                    case EAccount.TotalCost:
                        is_TotalCost = true;
                        break;

                    case EAccount.TotalPay:
                        is_TotalPay = true;
                        break;

                    case EAccount.Budget:
                        is_Budget = true;
                        break;

                    case EAccount.Regions:
                        is_Regions = true;
                        break;

                    case EAccount.ExcludeIps:
                        is_ExcludeIps = true;
                        break;

                    case EAccount.domains:
                        is_domains = true;
                        break;

                    case EAccount.CreateTime:
                        is_CreateTime = true;
                        break;

                    case EAccount.UpdateTime:
                        is_UpdateTime = true;
                        break;

                    case EAccount.DailyPriceModTimes:
                        is_DailyPriceModTimes = true;
                        break;

                    case EAccount.TagBackup:
                        is_TagBackup = true;
                        break;

                    case EAccount.BudgetBackup:
                        is_BudgetBackup = true;
                        break;

                    case EAccount.RegionsBackup:
                        is_RegionsBackup = true;
                        break;

                    case EAccount.ExcludeIpsBackup:
                        is_ExcludeIpsBackup = true;
                        break;

                    case EAccount.RCost:
                        is_RCost = true;
                        break;

                    case EAccount.RCpc:
                        is_RCpc = true;
                        break;

                    case EAccount.RClick:
                        is_RClick = true;
                        break;

                    case EAccount.RCtr:
                        is_RCtr = true;
                        break;

                    case EAccount.RImpression:
                        is_RImpression = true;
                        break;

                    case EAccount.RAvgRank:
                        is_RAvgRank = true;
                        break;

                    case EAccount.RKeyCount:
                        is_RKeyCount = true;
                        break;

                    case EAccount.RTs:
                        is_RTs = true;
                        break;

                    // These cases set no flag, so a caller that asks for RBeginDate, REndDate or
                    // RDevice gets them in the SELECT but not in the models.
                    case EAccount.RBeginDate:
                        break;

                    case EAccount.REndDate:
                        break;

                    case EAccount.RDevice:
                        break;

                    case EAccount.Company:
                        is_Company = true;
                        break;

                    // Same for SmallAccount and the four Cost columns: selected if requested,
                    // never read into the model by this method.
                    case EAccount.SmallAccount:
                        break;

                    case EAccount.CostCurrent:
                        break;

                    case EAccount.CostYestoday:
                        break;

                    case EAccount.CostBeforeYesterday:
                        break;

                    case EAccount.CostUpdateTime:
                        break;

                    // Any other enum value is ignored by the flags but still appears in the SELECT
                    // list built above.
                    default:
                        break;
                }
            }

            #endregion 哪些列被赋值

            // Names for the mapped columns, computed once outside the row loop. field_Company was
            // set up earlier beside its flag.
            string field_Accountuuid = EAccount.Accountuuid.ToString();
            string field_AccountSID = EAccount.AccountSID.ToString();
            string field_AccountID = EAccount.AccountID.ToString();
            string field_LocalState = EAccount.LocalState.ToString();
            string field_BudgetTag = EAccount.BudgetTag.ToString();
            string field_RegionsTag = EAccount.RegionsTag.ToString();
            string field_ExcludeIpsTag = EAccount.ExcludeIpsTag.ToString();
            string field_Tag = EAccount.Tag.ToString();
            string field_Type = EAccount.Type.ToString();
            string field_AccountName = EAccount.AccountName.ToString();
            string field_StarLevel = EAccount.StarLevel.ToString();
            string field_Balance = EAccount.Balance.ToString();
            string field_TotalCost = EAccount.TotalCost.ToString();
            string field_TotalPay = EAccount.TotalPay.ToString();
            string field_Budget = EAccount.Budget.ToString();
            string field_Regions = EAccount.Regions.ToString();
            string field_ExcludeIps = EAccount.ExcludeIps.ToString();
            string field_domains = EAccount.domains.ToString();
            string field_CreateTime = EAccount.CreateTime.ToString();
            string field_UpdateTime = EAccount.UpdateTime.ToString();
            string field_DailyPriceModTimes = EAccount.DailyPriceModTimes.ToString();
            string field_TagBackup = EAccount.TagBackup.ToString();
            string field_BudgetBackup = EAccount.BudgetBackup.ToString();
            string field_RegionsBackup = EAccount.RegionsBackup.ToString();
            string field_ExcludeIpsBackup = EAccount.ExcludeIpsBackup.ToString();
            string field_RCost = EAccount.RCost.ToString();
            string field_RCpc = EAccount.RCpc.ToString();
            string field_RClick = EAccount.RClick.ToString();
            string field_RCtr = EAccount.RCtr.ToString();
            string field_RImpression = EAccount.RImpression.ToString();
            string field_RAvgRank = EAccount.RAvgRank.ToString();
            string field_RKeyCount = EAccount.RKeyCount.ToString();
            string field_RTs = EAccount.RTs.ToString();

            // BindingList is the collection type returned by this method, in place of the List
            // that GetList returns.
            BindingList<MAccount> list = new BindingList<MAccount>();
            // The reader is disposed when the block exits, including when a conversion throws
            // partway through the rows.
            using (SQLiteDataReader reader = ManagerSqlite.GetSQLiteDataReader(key, sb_sql.ToString(), p.ToArray()))
            {
                // One MAccount per row, in the order the query returns them, so any sort from
                // MyTools carries through to the list order.
                while (reader.Read())
                {
                    MAccount m = new MAccount();
                    // The reads below follow GetList's conversions field for field, for the subset
                    // of columns this method maps.
                    if (is_Accountuuid)
                        m.Accountuuid = reader[field_Accountuuid].ToString();
                    if (is_AccountSid)
                        m.AccountSID = MyConvert.ToString(reader[field_AccountSID]);
                    if (is_AccountId)
                        m.AccountID = MyConvert.ToLong(reader[field_AccountID]);
                    if (is_LocalState)
                        m.LocalState = (MelrorixEnum.ErrorCode)MyConvert.ToShort(reader[field_LocalState]);
                    if (is_BudgetTag)
                        m.BudgetTag = (MelrorixEnum.ColumnState)MyConvert.ToShort(reader[field_BudgetTag]);
                    if (is_RegionsTag)
                        m.RegionsTag = (MelrorixEnum.ColumnState)MyConvert.ToShort(reader[field_RegionsTag]);
                    if (is_ExcludeIpsTag)
                        m.ExcludeIpsTag = (MelrorixEnum.ColumnState)MyConvert.ToShort(reader[field_ExcludeIpsTag]);
                    if (is_Tag)
                        m.Tag = (MelrorixEnum.OnlineType)MyConvert.ToShort(reader[field_Tag]);
                    if (is_Type)
                        m.Type = MyConvert.ToShort(reader[field_Type]);
                    if (is_AccountName)
                        m.AccountName = MyConvert.ToString(reader[field_AccountName]);
                    if (is_StarLevel)
                        m.StarLevel = MyConvert.ToInt(reader[field_StarLevel]);
                    if (is_Balance)
                        m.Balance = MyConvert.ToDouble(reader[field_Balance]);
                    if (is_TotalCost)
                        m.TotalCost = MyConvert.ToDouble(reader[field_TotalCost]);
                    if (is_TotalPay)
                        m.TotalPay = MyConvert.ToDouble(reader[field_TotalPay]);
                    if (is_Budget)
                        m.Budget = MyConvert.ToDouble(reader[field_Budget]);
                    if (is_Regions)
                        m.Regions = MyJson.Deserialize<int[]>(MyConvert.ToString(reader[field_Regions]));
                    if (is_ExcludeIps)
                        m.ExcludeIps = MyJson.Deserialize<string[]>(MyConvert.ToString(reader[field_ExcludeIps]));
                    if (is_domains)
                        m.domains = MyJson.Deserialize<string[]>(MyConvert.ToString(reader[field_domains]));
                    if (is_CreateTime)
                        m.CreateTime = MyConvert.ToDateTime(reader[field_CreateTime]);
                    if (is_UpdateTime)
                        m.UpdateTime = MyConvert.ToDateTime(reader[field_UpdateTime]);
                    if (is_DailyPriceModTimes)
                        m.DailyPriceModTimes = MyConvert.ToLong(reader[field_DailyPriceModTimes]);
                    if (is_TagBackup)
                        m.TagBackup = (MelrorixEnum.OnlineType)MyConvert.ToShort(reader[field_TagBackup]);
                    if (is_BudgetBackup)
                        m.BudgetBackup = MyConvert.ToDouble(reader[field_BudgetBackup]);
                    if (is_RegionsBackup)
                        m.RegionsBackup = MyJson.Deserialize<int[]>(MyConvert.ToString(reader[field_RegionsBackup]));
                    if (is_ExcludeIpsBackup)
                        m.ExcludeIpsBackup = MyJson.Deserialize<string[]>(MyConvert.ToString(reader[field_ExcludeIpsBackup]));
                    if (is_RCost)
                        m.RCost = MyConvert.ToDouble(reader[field_RCost]);
                    if (is_RCpc)
                        m.RCpc = MyConvert.ToDouble(reader[field_RCpc]);
                    if (is_RClick)
                        m.RClick = MyConvert.ToLong(reader[field_RClick]);
                    // As in GetList, RCtr is read by ordinal through DbTools.ReadDouble.
                    if (is_RCtr)
                        m.RCtr = DbTools.ReadDouble(reader, reader.GetOrdinal(field_RCtr));
                    if (is_RImpression)
                        m.RImpression = MyConvert.ToLong(reader[field_RImpression]);
                    if (is_RAvgRank)
                        m.RAvgRank = MyConvert.ToLong(reader[field_RAvgRank]);
                    if (is_RKeyCount)
                        m.RKeyCount = MyConvert.ToLong(reader[field_RKeyCount]);
                    if (is_RTs)
                        m.RTs = MyConvert.ToLong(reader[field_RTs]);
                    // Company is the last property this method fills, and the only one after RTs.
                    if (is_Company)
                        m.Company = MyConvert.ToString(reader[field_Company]);

                    // Added only after all of this row's mapped fields are set.
                    list.Add(m);
                }
            }

            MyLog.DalSqlite.Print.Debug("End GetBindingList");
            // Returns the list built above; it is empty when no row matched.
            return list;
        }

        /// <summary>
        /// Inserts every model as a full row: all mapped columns are written, whatever the model's
        /// IsEnabled flags say. The inserts run between BeginTransaction and Commit on the key's
        /// connection. Progress goes to the optional callback with states Start, End or Exception.
        /// </summary>
        public void Insert(DBKey key, List<MAccount> list, AsyncCallback InsertAsyncCallbackEvent)
        {
            // A null or empty list returns before any log line, transaction or callback, so the
            // callback gets no End event in that case.
            if (list == null || list.Count < 1)
                return;

            MyLog.DalSqlite.Print.Debug("Begin Inser Account");

            //事件对象
            InsertAsyncCallbackEventResult result = new InsertAsyncCallbackEventResult();
            // The same result object is reused for every callback of this call; only State and
            // CurrentNumber change as the loop runs.
            result.State = MyAsyncCallbackModel.StateType.Start;
            // Totality is the number of models, which the final End event also copies into
            // CurrentNumber.
            result.Totality = list.Count;

            // The connection comes from ManagerConnection for this key, and the transaction is
            // started on it before any insert runs.
            SQLiteConnection con = ManagerConnection.GetSQLiteConnection(key);
            // The transaction is opened outside the try, so a failure in BeginTransaction leaves
            // the method directly, without the rollback or the Exception callback.
            DbTransaction tran = con.BeginTransaction();
            try
            {
                #region 常用值

                // Column names are computed once for the whole batch and reused for every model's
                // statement.
                string field_Accountuuid = EAccount.Accountuuid.ToString();
                string field_AccountSID = EAccount.AccountSID.ToString();
                string field_AccountID = EAccount.AccountID.ToString();
                string field_LocalState = EAccount.LocalState.ToString();
                string field_BudgetTag = EAccount.BudgetTag.ToString();
                string field_RegionsTag = EAccount.RegionsTag.ToString();
                string field_ExcludeIpsTag = EAccount.ExcludeIpsTag.ToString();
                string field_Tag = EAccount.Tag.ToString();
                string field_Type = EAccount.Type.ToString();
                string field_AccountName = EAccount.AccountName.ToString();
                string field_StarLevel = EAccount.StarLevel.ToString();
                string field_Balance = EAccount.Balance.ToString();
                string field_TotalCost = EAccount.TotalCost.ToString();
                string field_TotalPay = EAccount.TotalPay.ToString();
                string field_Budget = EAccount.Budget.ToString();
                string field_Regions = EAccount.Regions.ToString();
                string field_ExcludeIps = EAccount.ExcludeIps.ToString();
                string field_domains = EAccount.domains.ToString();
                string field_CreateTime = EAccount.CreateTime.ToString();
                string field_UpdateTime = EAccount.UpdateTime.ToString();
                string field_DailyPriceModTimes = EAccount.DailyPriceModTimes.ToString();
                string field_TagBackup = EAccount.TagBackup.ToString();
                string field_BudgetBackup = EAccount.BudgetBackup.ToString();
                string field_RegionsBackup = EAccount.RegionsBackup.ToString();
                string field_ExcludeIpsBackup = EAccount.ExcludeIpsBackup.ToString();
                string field_RCost = EAccount.RCost.ToString();
                string field_RCpc = EAccount.RCpc.ToString();
                string field_RClick = EAccount.RClick.ToString();
                string field_RCtr = EAccount.RCtr.ToString();
                string field_RAvgRank = EAccount.RAvgRank.ToString();
                string field_RKeyCount = EAccount.RKeyCount.ToString();
                string field_RTs = EAccount.RTs.ToString();
                string field_RBeginDate = EAccount.RBeginDate.ToString();
                string field_REndDate = EAccount.REndDate.ToString();
                string field_RDevice = EAccount.RDevice.ToString();
                string field_Company = EAccount.Company.ToString();
                string field_RImpression = EAccount.RImpression.ToString();
                string field_SmallAccount = EAccount.SmallAccount.ToString();
                string field_CostCurrent = EAccount.CostCurrent.ToString();
                string field_CostYestoday = EAccount.CostYestoday.ToString();
                string field_CostBeforeYesterday = EAccount.CostBeforeYesterday.ToString();
                string field_CostUpdateTime = EAccount.CostUpdateTime.ToString();

                #endregion 常用值

                // The builder and parameter list are declared here but replaced with new ones on
                // each pass, so one model's placeholders never leak into the next statement.
                StringBuilder sb_sql;
                List<SQLiteParameter> p;
                foreach (MAccount model in list)
                {
                    sb_sql = new StringBuilder();
                    p = new List<SQLiteParameter>();

                    // The column list and the VALUES list below must name the same columns in the
                    // same order. RImpression is last in both and carries no trailing comma.
                    sb_sql.Append("INSERT INTO [Account] (");
                    sb_sql.Append(field_Accountuuid + ",");
                    sb_sql.Append(field_AccountSID + ",");
                    sb_sql.Append(field_AccountID + ",");
                    sb_sql.Append(field_LocalState + ",");
                    sb_sql.Append(field_BudgetTag + ",");
                    sb_sql.Append(field_RegionsTag + ",");
                    sb_sql.Append(field_ExcludeIpsTag + ",");
                    sb_sql.Append(field_Tag + ",");
                    sb_sql.Append(field_Type + ",");
                    sb_sql.Append(field_AccountName + ",");
                    sb_sql.Append(field_StarLevel + ",");
                    sb_sql.Append(field_Balance + ",");
                    sb_sql.Append(field_TotalCost + ",");
                    sb_sql.Append(field_TotalPay + ",");
                    sb_sql.Append(field_Budget + ",");
                    sb_sql.Append(field_Regions + ",");
                    sb_sql.Append(field_ExcludeIps + ",");
                    sb_sql.Append(field_domains + ",");
                    sb_sql.Append(field_CreateTime + ",");
                    sb_sql.Append(field_UpdateTime + ",");
                    sb_sql.Append(field_DailyPriceModTimes + ",");
                    sb_sql.Append(field_TagBackup + ",");
                    sb_sql.Append(field_BudgetBackup + ",");
                    sb_sql.Append(field_RegionsBackup + ",");
                    sb_sql.Append(field_ExcludeIpsBackup + ",");
                    sb_sql.Append(field_RCost + ",");
                    sb_sql.Append(field_RCpc + ",");
                    sb_sql.Append(field_RClick + ",");
                    sb_sql.Append(field_RCtr + ",");
                    sb_sql.Append(field_RAvgRank + ",");
                    sb_sql.Append(field_RKeyCount + ",");
                    sb_sql.Append(field_RTs + ",");
                    sb_sql.Append(field_RBeginDate + ",");
                    sb_sql.Append(field_REndDate + ",");
                    sb_sql.Append(field_RDevice + ",");
                    sb_sql.Append(field_Company + ",");
                    sb_sql.Append(field_SmallAccount + ",");
                    sb_sql.Append(field_CostCurrent + ",");
                    sb_sql.Append(field_CostYestoday + ",");
                    sb_sql.Append(field_CostBeforeYesterday + ",");
                    sb_sql.Append(field_CostUpdateTime + ",");
                    // RImpression closes the column list without a comma, so no trimming is needed
                    // as it is in the SELECT builders.
                    sb_sql.Append(field_RImpression);
                    // Each placeholder after VALUES is the column name prefixed with @, and it
                    // refers to the parameter of that name added below.
                    sb_sql.Append(") VALUES (");
                    sb_sql.Append("@" + field_Accountuuid + ",");
                    sb_sql.Append("@" + field_AccountSID + ",");
                    sb_sql.Append("@" + field_AccountID + ",");
                    sb_sql.Append("@" + field_LocalState + ",");
                    sb_sql.Append("@" + field_BudgetTag + ",");
                    sb_sql.Append("@" + field_RegionsTag + ",");
                    sb_sql.Append("@" + field_ExcludeIpsTag + ",");
                    sb_sql.Append("@" + field_Tag + ",");
                    sb_sql.Append("@" + field_Type + ",");
                    sb_sql.Append("@" + field_AccountName + ",");
                    sb_sql.Append("@" + field_StarLevel + ",");
                    sb_sql.Append("@" + field_Balance + ",");
                    sb_sql.Append("@" + field_TotalCost + ",");
                    sb_sql.Append("@" + field_TotalPay + ",");
                    sb_sql.Append("@" + field_Budget + ",");
                    sb_sql.Append("@" + field_Regions + ",");
                    sb_sql.Append("@" + field_ExcludeIps + ",");
                    sb_sql.Append("@" + field_domains + ",");
                    sb_sql.Append("@" + field_CreateTime + ",");
                    sb_sql.Append("@" + field_UpdateTime + ",");
                    sb_sql.Append("@" + field_DailyPriceModTimes + ",");
                    sb_sql.Append("@" + field_TagBackup + ",");
                    sb_sql.Append("@" + field_BudgetBackup + ",");
                    sb_sql.Append("@" + field_RegionsBackup + ",");
                    sb_sql.Append("@" + field_ExcludeIpsBackup + ",");
                    sb_sql.Append("@" + field_RCost + ",");
                    sb_sql.Append("@" + field_RCpc + ",");
                    sb_sql.Append("@" + field_RClick + ",");
                    sb_sql.Append("@" + field_RCtr + ",");
                    sb_sql.Append("@" + field_RAvgRank + ",");
                    sb_sql.Append("@" + field_RKeyCount + ",");
                    sb_sql.Append("@" + field_RTs + ",");
                    sb_sql.Append("@" + field_RBeginDate + ",");
                    sb_sql.Append("@" + field_REndDate + ",");
                    sb_sql.Append("@" + field_RDevice + ",");
                    sb_sql.Append("@" + field_Company + ",");
                    sb_sql.Append("@" + field_SmallAccount + ",");
                    sb_sql.Append("@" + field_CostCurrent + ",");
                    sb_sql.Append("@" + field_CostYestoday + ",");
                    sb_sql.Append("@" + field_CostBeforeYesterday + ",");
                    sb_sql.Append("@" + field_CostUpdateTime + ",");
                    // The last placeholder matches the last column, RImpression, keeping the two
                    // lists the same length.
                    sb_sql.Append("@" + field_RImpression);
                    sb_sql.Append(")");
                    
                    // One parameter per placeholder, 42 in all. A name added here without a
                    // matching @placeholder in the text, or the other way round, leaves a column
                    // unbound.
                    p.Add(new SQLiteParameter { ParameterName = field_Accountuuid, Value = model.Accountuuid });
                    p.Add(new SQLiteParameter { ParameterName = field_AccountSID, Value = model.AccountSID });
                    p.Add(new SQLiteParameter { ParameterName = field_AccountID, Value = model.AccountID });
                    // Enum properties are written as their integer value; GetList reads them back
                    // with ToShort and casts them to the enum again.
                    p.Add(new SQLiteParameter { ParameterName = field_LocalState, Value = (int)model.LocalState });
                    p.Add(new SQLiteParameter { ParameterName = field_BudgetTag, Value = (int)model.BudgetTag });
                    p.Add(new SQLiteParameter { ParameterName = field_RegionsTag, Value = (int)model.RegionsTag });
                    p.Add(new SQLiteParameter { ParameterName = field_ExcludeIpsTag, Value = (int)model.ExcludeIpsTag });
                    p.Add(new SQLiteParameter { ParameterName = field_Tag, Value = (int)model.Tag });
                    p.Add(new SQLiteParameter { ParameterName = field_Type, Value = model.Type });
                    p.Add(new SQLiteParameter { ParameterName = field_AccountName, Value = model.AccountName });
                    p.Add(new SQLiteParameter { ParameterName = field_StarLevel, Value = model.StarLevel });
                    p.Add(new SQLiteParameter { ParameterName = field_Balance, Value = model.Balance });
                    p.Add(new SQLiteParameter { ParameterName = field_TotalCost, Value = model.TotalCost });
                    p.Add(new SQLiteParameter { ParameterName = field_TotalPay, Value = model.TotalPay });
                    p.Add(new SQLiteParameter { ParameterName = field_Budget, Value = model.Budget });
                    // Array properties are written as JSON text, which GetList turns back into
                    // arrays with MyJson.Deserialize.
                    p.Add(new SQLiteParameter { ParameterName = field_Regions, Value = MyJson.SerializeObject(model.Regions) });
                    p.Add(new SQLiteParameter { ParameterName = field_ExcludeIps, Value = MyJson.SerializeObject(model.ExcludeIps) });
                    p.Add(new SQLiteParameter { ParameterName = field_domains, Value = MyJson.SerializeObject(model.domains) });
                    // DateTime values are passed as typed parameters and read back with
                    // MyConvert.ToDateTime.
                    p.Add(new SQLiteParameter { ParameterName = field_CreateTime, Value = model.CreateTime });
                    p.Add(new SQLiteParameter { ParameterName = field_UpdateTime, Value = model.UpdateTime });
                    p.Add(new SQLiteParameter { ParameterName = field_DailyPriceModTimes, Value = model.DailyPriceModTimes });
                    p.Add(new SQLiteParameter { ParameterName = field_TagBackup, Value = (int)model.TagBackup });
                    p.Add(new SQLiteParameter { ParameterName = field_BudgetBackup, Value = model.BudgetBackup });
                    p.Add(new SQLiteParameter { ParameterName = field_RegionsBackup, Value = MyJson.SerializeObject(model.RegionsBackup) });
                    p.Add(new SQLiteParameter { ParameterName = field_ExcludeIpsBackup, Value = MyJson.SerializeObject(model.ExcludeIpsBackup) });
                    p.Add(new SQLiteParameter { ParameterName = field_RCost, Value = model.RCost });
                    p.Add(new SQLiteParameter { ParameterName = field_RCpc, Value = model.RCpc });
                    p.Add(new SQLiteParameter { ParameterName = field_RClick, Value = model.RClick });
                    p.Add(new SQLiteParameter { ParameterName = field_RCtr, Value = model.RCtr });
                    p.Add(new SQLiteParameter { ParameterName = field_RAvgRank, Value = model.RAvgRank });
                    p.Add(new SQLiteParameter { ParameterName = field_RKeyCount, Value = model.RKeyCount });
                    p.Add(new SQLiteParameter { ParameterName = field_RTs, Value = model.RTs });
                    p.Add(new SQLiteParameter { ParameterName = field_RBeginDate, Value = model.RBeginDate });
                    p.Add(new SQLiteParameter { ParameterName = field_REndDate, Value = model.REndDate });
                    // RDevice is passed as the enum value itself, without the (int) cast used for
                    // the other enum columns.
                    p.Add(new SQLiteParameter { ParameterName = field_RDevice, Value = model.RDevice });
                    p.Add(new SQLiteParameter { ParameterName = field_Company, Value = model.Company });
                    p.Add(new SQLiteParameter { ParameterName = field_SmallAccount, Value = model.SmallAccount });
                    p.Add(new SQLiteParameter { ParameterName = field_CostCurrent, Value = model.CostCurrent });
                    p.Add(new SQLiteParameter { ParameterName = field_CostYestoday, Value = model.CostYestoday });
                    p.Add(new SQLiteParameter { ParameterName = field_CostBeforeYesterday, Value = model.CostBeforeYesterday });
                    p.Add(new SQLiteParameter { ParameterName = field_CostUpdateTime, Value = model.CostUpdateTime });
                    p.Add(new SQLiteParameter { ParameterName = field_RImpression, Value = model.RImpression });

                    // Each model is inserted with its own command, through ManagerSqlite and the
                    // same key whose connection holds the open transaction.
                    ManagerSqlite.ExecuteNonQuery(key, sb_sql.ToString(), p.ToArray());

                    // The counter moves only when a callback is given. Example with three models:
                    // the callback sees CurrentNumber 1, 2 and 3 while the State is still Start.
                    if (InsertAsyncCallbackEvent != null)
                    {
                        result.CurrentNumber++;
                        InsertAsyncCallbackEvent(new MyAsyncResult(result));
                    }
                }
            
                // Commit runs only after every model has been inserted without an exception; one
                // failing model sends control to the catch and rolls back the whole batch.
                MyLog.DalSqlite.Print.Debug("Commit Insert Account");
                tran.Commit();
                MyLog.DalSqlite.Print.Debug("End Insert Account");

                #region 托管

                // The final event sets State to End and CurrentNumber to Totality, so the caller
                // sees a completed count even though no new rows were added here.
                result.State = MyAsyncCallbackModel.StateType.End;
                result.CurrentNumber = result.Totality;
                if (InsertAsyncCallbackEvent != null)
                    InsertAsyncCallbackEvent(new MyAsyncResult(result));

                #endregion 托管
            }
            catch (Exception e)
            {
                #region 托管
                // The exception is logged before the rollback, so it is recorded even if the
                // rollback itself throws.
                MyLog.DalSqlite.Print.Debug("Rollback Insert Account", e);
                // Rolling back undoes all inserts of this call made inside the transaction,
                // including those that succeeded before the failure.
                tran.Rollback();

                // The Exception state carries the CurrentNumber reached so far, which is how many
                // models were counted before the failure when a callback is set.
                result.State = MyAsyncCallbackModel.StateType.Exception;
                if (InsertAsyncCallbackEvent != null)
                    InsertAsyncCallbackEvent(new MyAsyncResult(result));

                // The exception leaves this method only when its message contains this text. Every
                // other failure ends here after the rollback and the callback, so a caller without
                // a callback gets no sign of it except the debug log.
                if(e.Message.Contains("database or disk is full"))
                    throw e;
                #endregion 托管
            }
            finally
            {
                // Clearing the parameter only drops this method's own reference; the caller's list
                // is not changed.
                list = null;
            }
        }

        /// <summary>
        /// Writes only the properties whose IsEnabled_ flag is set on each model, matching rows by
        /// Accountuuid. All statements share one transaction on the key's connection, and progress
        /// goes to the optional callback as in Insert.
        /// </summary>
        public void Update(DBKey key, List<MAccount> list, AsyncCallback UpdateAsyncCallbackEvnet)
        {
            // Null or empty input returns at once, with no transaction, log line or callback.
            if (list == null || list.Count < 1)
                return;

            MyLog.DalSqlite.Print.Debug("Begin Update Account");

            //事件对象
            UpdateAsyncCallbackEvnetResult result = new UpdateAsyncCallbackEvnetResult();
            // One result object carries the Start state, the running count and finally End or
            // Exception for this call.
            result.State = MyAsyncCallbackModel.StateType.Start;
            result.Totality = list.Count;

            // The transaction is opened on the key's connection before the loop, and the
            // statements run through ManagerSqlite with the same key.
            SQLiteConnection con = ManagerConnection.GetSQLiteConnection(key);
            // Opened before the try, so an error starting the transaction leaves the method
            // without the rollback or the callback.
            DbTransaction tran = con.BeginTransaction();
            try
            {

                #region 常用值

                // Names for every updatable column, built once and used both in the SET text and
                // as parameter names.
                string field_Accountuuid = EAccount.Accountuuid.ToString();
                string field_AccountSID = EAccount.AccountSID.ToString();
                string field_AccountID = EAccount.AccountID.ToString();
                string field_LocalState = EAccount.LocalState.ToString();
                string field_BudgetTag = EAccount.BudgetTag.ToString();
                string field_RegionsTag = EAccount.RegionsTag.ToString();
                string field_ExcludeIpsTag = EAccount.ExcludeIpsTag.ToString();
                string field_Tag = EAccount.Tag.ToString();
                string field_Type = EAccount.Type.ToString();
                string field_AccountName = EAccount.AccountName.ToString();
                string field_StarLevel = EAccount.StarLevel.ToString();
                string field_Balance = EAccount.Balance.ToString();
                string field_TotalCost = EAccount.TotalCost.ToString();
                string field_TotalPay = EAccount.TotalPay.ToString();
                string field_Budget = EAccount.Budget.ToString();
                string field_Regions = EAccount.Regions.ToString();
                string field_ExcludeIps = EAccount.ExcludeIps.ToString();
                string field_domains = EAccount.domains.ToString();
                string field_CreateTime = EAccount.CreateTime.ToString();
                string field_UpdateTime = EAccount.UpdateTime.ToString();
                string field_DailyPriceModTimes = EAccount.DailyPriceModTimes.ToString();
                string field_TagBackup = EAccount.TagBackup.ToString();
                string field_BudgetBackup = EAccount.BudgetBackup.ToString();
                string field_RegionsBackup = EAccount.RegionsBackup.ToString();
                string field_ExcludeIpsBackup = EAccount.ExcludeIpsBackup.ToString();
                string field_RCost = EAccount.RCost.ToString();
                string field_RCpc = EAccount.RCpc.ToString();
                string field_RClick = EAccount.RClick.ToString();
                string field_RCtr = EAccount.RCtr.ToString();
                string field_RImpression = EAccount.RImpression.ToString();
                string field_RAvgRank = EAccount.RAvgRank.ToString();
                string field_RKeyCount = EAccount.RKeyCount.ToString();
                string field_RTs = EAccount.RTs.ToString();
                string field_RBeginDate = EAccount.RBeginDate.ToString();
                string field_REndDate = EAccount.REndDate.ToString();
                string field_RDevice = EAccount.RDevice.ToString();
                string field_Company = EAccount.Company.ToString();
                string field_SmallAccount = EAccount.SmallAccount.ToString();
                string field_CostCurrent = EAccount.CostCurrent.ToString();
                string field_CostYestoday = EAccount.CostYestoday.ToString();
                string field_CostBeforeYesterday = EAccount.CostBeforeYesterday.ToString();
                string field_CostUpdateTime = EAccount.CostUpdateTime.ToString();

                #endregion 常用值

                StringBuilder sb_sql;
                List<SQLiteParameter> p;
                // Each model gets its own UPDATE, so different models in one batch can change
                // different column sets.
                foreach (MAccount model in list)
                {
                    sb_sql = new StringBuilder();
                    p = new List<SQLiteParameter>();

                    // The Accountuuid parameter goes in first, for the WHERE clause added after
                    // the SET list; it is not itself in the SET list, so the key column is never
                    // changed.
                    sb_sql.Append("UPDATE [Account] SET ");
                    //条件Where
                    p.Add(new SQLiteParameter { ParameterName = field_Accountuuid, Value = model.Accountuuid});
                    // Each enabled property adds "Column=@Column," to the SET list and a parameter
                    // with the same name. Properties whose flag is off are left untouched in the
                    // row.
                    if (model.IsEnabled_AccountSID) {    sb_sql.Append(field_AccountSID + "=@" + field_AccountSID + "," );   p.Add(new SQLiteParameter { ParameterName = field_AccountSID, Value = model.AccountSID });}
                    if (model.IsEnabled_AccountID) {    sb_sql.Append(field_AccountID + "=@" + field_AccountID + ",");   p.Add(new SQLiteParameter { ParameterName = field_AccountID, Value = model.AccountID });}
                    // Enum properties are written as integers here, as in Insert, so GetList can
                    // read them back as short values.
                    if (model.IsEnabled_LocalState) {    sb_sql.Append(field_LocalState + "=@" + field_LocalState + ",");   p.Add(new SQLiteParameter { ParameterName =field_LocalState, Value = (int)model.LocalState});}
                    if (model.IsEnabled_BudgetTag) {    sb_sql.Append(field_BudgetTag + "=@" + field_BudgetTag + ",");   p.Add(new SQLiteParameter { ParameterName = field_BudgetTag, Value = (int)model.BudgetTag });}
                    if (model.IsEnabled_RegionsTag) {    sb_sql.Append(field_RegionsTag + "=@" + field_RegionsTag + ",");   p.Add(new SQLiteParameter { ParameterName = field_RegionsTag, Value = (int)model.RegionsTag});}
                    if (model.IsEnabled_ExcludeIpsTag) {    sb_sql.Append(field_ExcludeIpsTag + "=@" + field_ExcludeIpsTag + ",");   p.Add(new SQLiteParameter { ParameterName = field_ExcludeIpsTag, Value = (int)model.ExcludeIpsTag});}
                    if (model.IsEnabled_Tag) {    sb_sql.Append(field_Tag + "=@" + field_Tag + ",");    p.Add(new SQLiteParameter { ParameterName = field_Tag, Value = (int)model.Tag});}
                    if (model.IsEnabled_Type) {    sb_sql.Append(field_Type + "=@" + field_Type + ",");    p.Add(new SQLiteParameter { ParameterName = field_Type, Value = model.Type});}
                    if (model.IsEnabled_AccountName) {    sb_sql.Append(field_AccountName + "=@" + field_AccountName + ",");    p.Add(new SQLiteParameter { ParameterName = field_AccountName, Value = model.AccountName});}
                    if (model.IsEnabled_StarLevel) {    sb_sql.Append(field_StarLevel + "=@" + field_StarLevel + ",");   p.Add(new SQLiteParameter { ParameterName = field_StarLevel, Value = model.StarLevel});}
                    if (model.IsEnabled_Balance) {    sb_sql.Append(field_Balance + "=@" + field_Balance + ",");   p.Add(new SQLiteParameter { ParameterName = field_Balance, Value = model.Balance});}
                    if (model.IsEnabled_TotalCost) {    sb_sql.Append(field_TotalCost + "=@" + field_TotalCost + ",");    p.Add(new SQLiteParameter { ParameterName = field_TotalCost, Value = model.TotalCost});}
                    if (model.IsEnabled_TotalPay) {    sb_sql.Append(field_TotalPay + "=@" + field_TotalPay + ",");    p.Add(new SQLiteParameter { ParameterName = field_TotalPay, Value = model.TotalPay});}
                    if (model.IsEnabled_Budget) {    sb_sql.Append(field_Budget + "=@" + field_Budget + ",");    p.Add(new SQLiteParameter { ParameterName = field_Budget, Value = model.Budget});}
                    // Array properties are written as JSON text, the same form Insert uses.
                    if (model.IsEnabled_Regions) {    sb_sql.Append(field_Regions + "=@" + field_Regions + ",");    p.Add(new SQLiteParameter { ParameterName = field_Regions, Value = MyJson.SerializeObject(model.Regions)});}
                    if (model.IsEnabled_ExcludeIps) {    sb_sql.Append(field_ExcludeIps + "=@" + field_ExcludeIps + ",");    p.Add(new SQLiteParameter { ParameterName = field_ExcludeIps, Value = MyJson.SerializeObject(model.ExcludeIps)});}
                    if (model.IsEnabled_domains) {    sb_sql.Append(field_domains + "=@" + field_domains + ",");    p.Add(new SQLiteParameter { ParameterName = field_domains, Value = MyJson.SerializeObject(model.domains)});}
                    if (model.IsEnabled_CreateTime) {    sb_sql.Append(field_CreateTime + "=@" + field_CreateTime + ",");    p.Add(new SQLiteParameter { ParameterName = field_CreateTime, Value = model.CreateTime});}
                    if (model.IsEnabled_UpdateTime) {    sb_sql.Append(field_UpdateTime + "=@" + field_UpdateTime + ",");    p.Add(new SQLiteParameter { ParameterName = field_UpdateTime, Value = model.UpdateTime});}
                    if (model.IsEnabled_DailyPriceModTimes) {    sb_sql.Append(field_DailyPriceModTimes + "=@" + field_DailyPriceModTimes + ",");    p.Add(new SQLiteParameter { ParameterName = field_DailyPriceModTimes, Value = model.DailyPriceModTimes});}
                    if (model.IsEnabled_TagBackup) {    sb_sql.Append(field_TagBackup + "=@" + field_TagBackup + ",");   p.Add(new SQLiteParameter { ParameterName = field_TagBackup, Value = (int)model.TagBackup });}
                    if (model.IsEnabled_BudgetBackup) {    sb_sql.Append(field_BudgetBackup + "=@" + field_BudgetBackup + ",");   p.Add(new SQLiteParameter { ParameterName = field_BudgetBackup, Value = model.BudgetBackup});}
                    if (model.IsEnabled_RegionsBackup) {    sb_sql.Append(field_RegionsBackup + "=@" + field_RegionsBackup + ",");    p.Add(new SQLiteParameter { ParameterName = field_RegionsBackup, Value = MyJson.SerializeObject(model.RegionsBackup)});}
                    if (model.IsEnabled_ExcludeIpsBackup) {    sb_sql.Append(field_ExcludeIpsBackup + "=@" + field_ExcludeIpsBackup + ",");    p.Add(new SQLiteParameter { ParameterName = field_ExcludeIpsBackup, Value = MyJson.SerializeObject(model.ExcludeIpsBackup)});}
                    if (model.IsEnabled_RCost) {    sb_sql.Append(field_RCost + "=@" + field_RCost + ",");    p.Add(new SQLiteParameter { ParameterName = field_RCost, Value = model.RCost});}
                    if (model.IsEnabled_RCpc) {    sb_sql.Append(field_RCpc + "=@" + field_RCpc + ",");    p.Add(new SQLiteParameter { ParameterName = field_RCpc, Value = model.RCpc});}
                    if (model.IsEnabled_RClick) {    sb_sql.Append(field_RClick + "=@" + field_RClick + ",");    p.Add(new SQLiteParameter { ParameterName = field_RClick, Value = model.RClick});}
                    if (model.IsEnabled_RCtr) {    sb_sql.Append(field_RCtr + "=@" + field_RCtr + ",");    p.Add(new SQLiteParameter { ParameterName = field_RCtr, Value = model.RCtr});}
                    if (model.IsEnabled_RImpression) {    sb_sql.Append(field_RImpression + "=@" + field_RImpression + ",");    p.Add(new SQLiteParameter { ParameterName = field_RImpression, Value = model.RImpression});}
                    if (model.IsEnabled_RAvgRank) {    sb_sql.Append(field_RAvgRank + "=@" + field_RAvgRank + ",");    p.Add(new SQLiteParameter { ParameterName = field_RAvgRank, Value = model.RAvgRank});}
                    if (model.IsEnabled_RKeyCount) {    sb_sql.Append(field_RKeyCount + "=@" + field_RKeyCount + ",");    p.Add(new SQLiteParameter { ParameterName = field_RKeyCount, Value = model.RKeyCount});}
                    if (model.IsEnabled_RTs) {    sb_sql.Append(field_RTs + "=@" + field_RTs + ",");    p.Add(new SQLiteParameter { ParameterName = field_RTs, Value = model.RTs});}
                    if (model.IsEnabled_RBeginDate) {    sb_sql.Append(field_RBeginDate + "=@" + field_RBeginDate + ",");    p.Add(new SQLiteParameter { ParameterName = field_RBeginDate, Value = model.RBeginDate});}
                    if (model.IsEnabled_REndDate) {    sb_sql.Append(field_REndDate + "=@" + field_REndDate + ",");    p.Add(new SQLiteParameter { ParameterName = field_REndDate, Value = model.REndDate});}
                    if (model.IsEnabled_RDevice) {    sb_sql.Append(field_RDevice + "=@" + field_RDevice + ",");    p.Add(new SQLiteParameter { ParameterName = field_RDevice, Value = model.RDevice});}
                    if (model.IsEnabled_Company) {    sb_sql.Append(field_Company + "=@" + field_Company + ",");    p.Add(new SQLiteParameter { ParameterName = field_Company, Value = model.Company});}
                    if (model.IsEnabled_SmallAccount) {    sb_sql.Append(field_SmallAccount + "=@" + field_SmallAccount + ",");    p.Add(new SQLiteParameter { ParameterName = field_SmallAccount, Value = model.SmallAccount });}
                    if (model.IsEnabled_CostCurrent) {    sb_sql.Append(field_CostCurrent + "=@" + field_CostCurrent + ",");    p.Add(new SQLiteParameter { ParameterName = field_CostCurrent, Value = model.CostCurrent });}
                    if (model.IsEnabled_CostYestoday) {    sb_sql.Append(field_CostYestoday + "=@" + field_CostYestoday + ",");    p.Add(new SQLiteParameter { ParameterName = field_CostYestoday, Value = model.CostYestoday });}
                    if (model.IsEnabled_CostBeforeYesterday) {    sb_sql.Append(field_CostBeforeYesterday + "=@" + field_CostBeforeYesterday + ",");    p.Add(new SQLiteParameter { ParameterName = field_CostBeforeYesterday, Value = model.CostBeforeYesterday });}
                    if (model.IsEnabled_CostUpdateTime) {    sb_sql.Append(field_CostUpdateTime + "=@" + field_CostUpdateTime + ",");    p.Add(new SQLiteParameter { ParameterName = field_CostUpdateTime, Value = model.CostUpdateTime });}

                    // With at least one enabled property the text ends in a comma, which is cut
                    // here. With none enabled there is no comma, and the text is left as "UPDATE
                    // [Account] SET ".
                    if (sb_sql.ToString().EndsWith(","))
                        sb_sql.Remove(sb_sql.Length - 1, 1);
                    // Example: only IsEnabled_Balance set gives "UPDATE [Account] SET
                    // Balance=@Balance WHERE Accountuuid=@Accountuuid" with two parameters.
                    sb_sql.Append(" WHERE " + field_Accountuuid + "=@" + field_Accountuuid );

                    // p always holds the Accountuuid parameter, so a count above one means at
                    // least one SET column. A model with no enabled property is skipped, since its
                    // SET list would be empty.
                    if (p.Count > 1)
                        ManagerSqlite.ExecuteNonQuery(key, sb_sql.ToString(), p.ToArray());

                    // The count moves for every model, including those skipped for having no
                    // enabled property, so CurrentNumber counts models handled rather than rows
                    // changed.
                    if (UpdateAsyncCallbackEvnet != null)
                    {
                        result.CurrentNumber++;
                        UpdateAsyncCallbackEvnet(new MyAsyncResult(result));
                    }
                }
            
                // Commit is reached only when no statement threw; a single failing model rolls
                // back the whole batch in the catch.
                MyLog.DalSqlite.Print.Debug("Commit Update Account");
                // Rows matched by no Accountuuid are not an error here; the batch still commits.
                tran.Commit();
                MyLog.DalSqlite.Print.Debug("End Update Account");

                #region 托管

                // As in Insert, the End event reports CurrentNumber equal to Totality.
                result.State = MyAsyncCallbackModel.StateType.End;
                result.CurrentNumber = result.Totality;
                if (UpdateAsyncCallbackEvnet != null)
                    UpdateAsyncCallbackEvnet(new MyAsyncResult(result));

                #endregion 托管
            }
            catch (Exception e)
            {
                #region 托管
                // With a callback, this catch does not rethrow, not even when the disk is full, and
                // callers learn of the failure through the Exception callback and the log. Without
                // a callback the error is rethrown after the rollback.
                MyLog.DalSqlite.Print.Debug("Rollback Update Account", e);
                // The rollback discards every UPDATE of this call made inside the transaction,
                // including those that succeeded before the failure.
                tran.Rollback();

                // The Exception event keeps the count reached before the failure.
                result.State = MyAsyncCallbackModel.StateType.Exception;
                // A bare throw rethrows the caught exception with its original stack trace.
                if (UpdateAsyncCallbackEvnet != null)
                    UpdateAsyncCallbackEvnet(new MyAsyncResult(result));
                else
                    throw;
                #endregion 托管
            }
            finally
            {
                // Only this method's reference is cleared; the caller's list and its models are
                // unchanged.
                list = null;
            }
        }

        /// <summary>
        /// Empties the Account table and the other tables listed below in one transaction. wheres
        /// is not used in the SQL; every row of these tables is removed. Failures are logged,
        /// rolled back and reported to the callback, and never rethrown.
        /// </summary>
        public void Delete(DBKey key, List<SqlWhere> wheres, AsyncCallback DeleteAsyncCallbackEvnet)
        {
            // Unlike Insert and Update there is no early return: the delete runs on every call.
            MyLog.DalSqlite.Print.Debug("Begin Delete DataBase");

            //事件对象
            DeleteAsyncCallbackEvnetResult result = new DeleteAsyncCallbackEvnetResult();
            // Totality is never set in this method, so the End event copies whatever default the
            // result object has into CurrentNumber.
            result.State = MyAsyncCallbackModel.StateType.Start;

            // The connection for this key carries the transaction that the delete runs under.
            SQLiteConnection con = ManagerConnection.GetSQLiteConnection(key);
            // Opened before the try, so an error here leaves the method without the catch's
            // logging or callback.
            DbTransaction tran = con.BeginTransaction();
            StringBuilder sb_sql = new StringBuilder();
            List<SQLiteParameter> p = new List<SQLiteParameter>();
            try
            {
                // All the DELETE statements are joined with semicolons into one command text, so
                // they run in a single ExecuteNonQuery call.
                sb_sql.Append("DELETE FROM [Keyword];");
                sb_sql.Append("DELETE FROM [Idea]; ");
                sb_sql.Append("DELETE FROM [Group]; ");
                sb_sql.Append("DELETE FROM [Plan]; ");
                sb_sql.Append("DELETE FROM [ReportDay]; ");
                sb_sql.Append("DELETE FROM [Report]; ");
                sb_sql.Append("DELETE FROM [ReportDay]; ");
                sb_sql.Append("DELETE FROM [AdvanceSearch]; ");
                // Account is cleared last, after the other listed tables.
                sb_sql.Append("DELETE FROM [Account]; ");

                // The parameter array is empty, since the statements have no placeholders.
                ManagerSqlite.ExecuteNonQuery(key, sb_sql.ToString(), p.ToArray());

                MyLog.DalSqlite.Print.Debug("Commit Delete DataBase");
                // Committed only when the combined command ran without an exception.
                tran.Commit();
                MyLog.DalSqlite.Print.Debug("End Delete DataBase");

                #region 托管
                // Only the End or Exception state is reported; there are no per-table progress
                // events.
                result.State = MyAsyncCallbackModel.StateType.End;
                result.CurrentNumber = result.Totality;
                if (DeleteAsyncCallbackEvnet != null)
                    DeleteAsyncCallbackEvnet(new MyAsyncResult(result));

                #endregion 托管
            }
            catch (Exception e)
            {
                #region 托管
                // The log line includes the full SQL text, so the failing batch can be read from
                // the log.
                MyLog.DalSqlite.Print.Debug("Rollback Delete DataBase " + sb_sql.ToString(), e);
                tran.Rollback();

                // After the rollback the caller learns of the failure only through this state or
                // the log, since nothing is rethrown.
                result.State = MyAsyncCallbackModel.StateType.Exception;
                // With no callback, a failed delete ends silently apart from the debug log.
                if (DeleteAsyncCallbackEvnet != null)
                    DeleteAsyncCallbackEvnet(new MyAsyncResult(result));
                #endregion 托管
            }
            finally
            {
                // These assignments clear only the method's local references; nothing outside the
                // method changes.
                sb_sql = null;
                p = null;
                wheres = null;
            }
        }

        /// <summary>
        /// Returns the first column of the first row for any expression over Account, or null when
        /// the query throws. column is placed into the SQL text as written, so it can be an
        /// aggregate such as COUNT(*). A null return can mean either an error or a query that
        /// yields no value.
        /// </summary>
        public object ExecuteScalar(DBKey key, string column, List<SqlWhere> wheres, List<SqlSort> sorts, SqlGroup group, SqlLimit limit)
        {
            MyLog.DalSqlite.Print.Debug("Begin ExecuteScalar Account");

            // The builder is declared outside the try so the catch can write the SQL text built so
            // far into the log.
            StringBuilder sb_sql = new StringBuilder();
            List<SQLiteParameter> p = new List<SQLiteParameter>();

            try
            {
                // The WHERE, group, sort and limit clauses are added to this SELECT.
                sb_sql.Append("SELECT " + column + " FROM [Account]");

                // Example: column COUNT(*) with no wheres, group, sort or limit gives "SELECT
                // COUNT(*) FROM [Account]" plus whatever text the helpers return for empty input.
                MyTools.GetWhere(wheres, ref sb_sql, ref p);
                sb_sql.Append(MyTools.GroupToString(group));
                sb_sql.Append(MyTools.SortToString(sorts));
                sb_sql.Append(MyTools.LimitToString(limit));

                // ManagerSqlite.ExecuteScalar runs the query for this key; its result is passed
                // back unchanged.
                return ManagerSqlite.ExecuteScalar(key, sb_sql.ToString(), p.ToArray());
            }
            catch (Exception e)
            {
                // The failing SQL is logged with the exception before null is returned.
                MyLog.DalSqlite.Print.Debug("ExecuteScalar Account " + sb_sql.ToString(), e);
                // Callers cannot tell a failed query from a null result except through the log.
                return null;
            }
            finally
            {
                // The finally block runs on both the return and the error path, so the End log
                // line is written either way.
                sb_sql = null;
                p = null;
                wheres = null;
                // Logged after the value has been computed, whether the query succeeded or failed.
                MyLog.DalSqlite.Print.Debug("End ExecuteScalar Account");
            }
        }
        #endregion IAccount 成员
    }
}
