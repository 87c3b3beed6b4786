/*
 * Reads and writes the KeyWord table of a SQLite database for the IKeyWord interface. Reads return
 * DataTables, MKeyWord models, counts, id lists, or the results of duplicate-detection and
 * validation queries. Read paths build a SELECT string and pass the StringBuilder and a parameter
 * list by ref to DbTools, which appends filter, grouping, sorting and limit text. Both then go to
 * ManagerSqlite for execution. Insert, Update, Delete and Recommit run inside a transaction on the
 * connection that ManagerConnection returns for the DBKey; after committing, they hand the touched
 * group uuids to DOther for recounting. Column names come from EKeyWord.ToString() throughout, so
 * each enum name must spell a real column.
 */
using RENNOTIA.Log;
using RENNOTIA.Model;
using RENNOTIA.Model.Common;
using RENNOTIA.DalInterface;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.SQLite;
using System.Data.Common;
using System.Diagnostics;
using RENNOTIA.DalSqlite.Common;
using RENNOTIA.Common;
using MelrorixEnum = RENNOTIA.Model.MelrorixEnum;
using MyTools = RENNOTIA.Common.MyTools;

namespace RENNOTIA.DalSqlite.Interface
{
    /// <summary>
    /// Holds no fields. Each method gets its connection, reader or scalar for the DBKey it is
    /// given, so one instance can serve calls against different databases.
    /// </summary>
    public class DKeyWord : IKeyWord
    {


        //增，删，改，查

        /// <summary>
        /// 检索数据库，获取dataTable
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public DataTable GetTable(DBKey key, List<SqlWhere> wheres, List<SqlSort> sorts, SqlGroup group, SqlLimit limit, params EKeyWord[] columns)
        {
            // Builds a single SELECT over [KeyWord] alone and returns the whole result as a
            // DataTable. For columns {Cpc, Price} the text starts "SELECT Cpc,Price FROM [KeyWord]
            // ", and the DbTools calls below add the rest.
            StringBuilder queryString = new StringBuilder();
            List<SQLiteParameter> ps = new List<SQLiteParameter>();
            queryString.Append("SELECT ");
            // A null or empty columns array selects every column with *. Because columns is a
            // params array, a caller can pass nothing to get that case.
            if (columns == null || columns.Length == 0)
            {
                queryString.Append("*");
            }
            else
            {
                foreach (EKeyWord column in columns)
                {
                    // Each name comes from the enum's ToString, so an EKeyWord value must match a
                    // column name exactly. A comma follows every name, and the last one is removed
                    // just below.
                    queryString.Append(column.ToString() + ",");
                }
                // The loop ran at least once here, so the text does end with a comma. Removing it
                // turns "Cpc,Price," into "Cpc,Price" before FROM is added.
                if (queryString.ToString().EndsWith(","))
                {
                    queryString.Remove(queryString.Length - 1, 1);
                }
            }
            // The spaces on both sides keep FROM apart from the column list and from the filter
            // text that DbTools appends next.
            queryString.Append(" FROM [KeyWord] ");
            //WHERE
            DbTools.GetWhere(wheres, ref queryString, ref ps);
            //group by
            queryString.Append(DbTools.GroupToString(group));
            //sql排序
            queryString.Append(DbTools.SortToString(sorts));
            //limit
            queryString.Append(DbTools.LimitToString(limit));
            // The text and the parameter list are handed over together, because the parameters
            // DbTools put into ps belong to the text it appended to queryString.
            return ManagerSqlite.GetTable(key, queryString.ToString(), ps.ToArray());
        }

        /// <summary>
        /// Like GetTable, but joins each keyword to its plan and its group and adds CpcLength of
        /// the keyword's cpc, the plan's name and Status (as PStatus), and the group's name, Status
        /// (as GStatus) and MaxPrice. Both joins are INNER, so a keyword with no matching [Plan]
        /// row, or no [Group] row for its Planuuid and Groupuuid pair, is left out of the result.
        /// </summary>
        public DataTable GetTableALL(DBKey key, List<SqlWhere> wheres, List<SqlSort> sorts, SqlGroup group, SqlLimit limit, params EKeyWord[] columns)
        {
            StringBuilder queryString = new StringBuilder();
            List<SQLiteParameter> ps = new List<SQLiteParameter>();
            queryString.Append("SELECT ");
            if (columns == null || columns.Length == 0)
            {
                // Every selected item keeps a trailing comma, because the fixed extra columns
                // appended next always follow. With no columns given, [KeyWord].* puts all keyword
                // columns first.
                queryString.Append("[KeyWord].*,");
            }
            else
            {
                foreach (EKeyWord column in columns)
                {
                    // Columns are qualified with [KeyWord]. because the joined tables also have
                    // Status and planuuid columns, and an unqualified Status would be ambiguous
                    // after the join.
                    queryString.Append("[KeyWord]." + column.ToString() + ",");
                }
            }
            // CpcLength is not one of SQLite's built-in functions, so this query only runs on a
            // connection that provides a function by that name. The aliases PStatus and GStatus
            // keep the plan and group Status columns apart from the keyword's own Status in the
            // DataTable.
            queryString.Append(" CpcLength([KeyWord].cpc) as CpcLength, p.[CpcPlanName],p.[Status] as PStatus,g.[GroupName],g.[Status] as GStatus,g.[MaxPrice] ");
            queryString.Append(" FROM [KeyWord] ");
            queryString.Append("INNER JOIN [Plan] as p ");
            queryString.Append("ON [KeyWord].[Planuuid] = p.[planuuid] ");
            // Group is a reserved word in SQL, so the table name has to stay in brackets here.
            queryString.Append("INNER JOIN [Group]  as g ");
            // SQLite compares identifiers without regard to case, so [Keyword] and Keyword name
            // the same table as [KeyWord]. The group row must match on both Planuuid and
            // Groupuuid. The filter and sort calls below receive "Keyword" as the table to use,
            // since after the join Status and planuuid exist in more than one table.
            queryString.Append("ON [Keyword].[Planuuid] = g.[planuuid] and Keyword.[Groupuuid] = g.[Groupuuid] ");
            //WHERE
            DbTools.GetWhere("Keyword", wheres, ref queryString, ref ps);
            //group by
            queryString.Append(DbTools.GroupToString(group));
            //sql排序
            queryString.Append(DbTools.SortToString("Keyword", sorts));
            //limit
            queryString.Append(DbTools.LimitToString(limit));
            // The returned DataTable has one row per joined keyword. Besides the keyword columns
            // it carries CpcLength, CpcPlanName, PStatus, GroupName, GStatus and MaxPrice under
            // those names.
            return ManagerSqlite.GetTable(key, queryString.ToString(), ps.ToArray());
        }
        /// <summary>
        /// Runs the same SELECT as GetTable but copies each row into an MKeyWord, setting only the
        /// properties for the requested columns; the others keep whatever a new MKeyWord holds. Any
        /// exception during building, querying or mapping is logged with the machine's available
        /// memory, and the method returns null. Callers must therefore tell null (failure) apart
        /// from an empty list (no matching rows).
        /// </summary>
        public List<MKeyWord> GetList(DBKey key, List<SqlWhere> wheres, List<SqlSort> sorts, SqlGroup group, SqlLimit limit, params EKeyWord[] columns)
        {
            try
            {
                StringBuilder queryString = new StringBuilder();
                List<SQLiteParameter> ps = new List<SQLiteParameter>();
                queryString.Append("SELECT ");
                if (columns == null || columns.Length == 0)
                {
                    queryString.Append("*");
                }
                else
                {
                    foreach (EKeyWord column in columns)
                    {
                        queryString.Append(column.ToString() + ",");
                    }
                    if (queryString.ToString().EndsWith(","))
                    {
                        queryString.Remove(queryString.Length - 1, 1);
                    }
                }
                queryString.Append(" FROM [KeyWord] ");
                //WHERE
                DbTools.GetWhere(wheres, ref queryString, ref ps);
                //group by
                queryString.Append(DbTools.GroupToString(group));
                //sql排序
                queryString.Append(DbTools.SortToString(sorts));
                //limit
                queryString.Append(DbTools.LimitToString(limit));


                //判断需要查询哪些字段
                bool isNull = columns == null || columns.Length == 0;
                // There is one flag per column, and each flag decides whether the reader loop
                // below touches that column. All flags start equal to isNull: with no columns
                // every known column is read, otherwise all start false and the switch turns on
                // the requested ones. Reading a column that is absent from the result throws
                // IndexOutOfRangeException, so the flags must agree with the SELECT list built
                // above.
                bool isKeyWorduuid = isNull;
                bool isGroupuuid = isNull;
                bool isPlanuuid = isNull;
                bool isCpcPlanId = isNull;
                bool isGroupID = isNull;
                bool isCpcId = isNull;
                bool isIsNew = isNull;
                bool isTag = isNull;
                bool isLocalState = isNull;
                bool isRepeatTag = isNull;
                bool isPriceTag = isNull;
                bool isVisitUrlTag = isNull;
                bool isMobileVisitUrlTag = isNull;
                bool isMatchTypeTag = isNull;
                bool isPauseTag = isNull;
                bool isIsGroupPriceTag = isNull;
                bool isCpc = isNull;
                bool isPrice = isNull;
                bool isVisitUrl = isNull;
                bool isMobileVisitUrl = isNull;
                bool isMatchType = isNull;
                bool isPause = isNull;
                bool isStatus = isNull;
                bool isIsGroupPrice = isNull;
                bool isIsShow = isNull;
                bool isIsNotInsert = isNull;
                bool isCpcQuality = isNull;
                bool isCpcMobileQuality = isNull;
                bool isCreateTime = isNull;
                bool isUpdateTime = isNull;
                bool isRCost = isNull;
                bool isRCpc = isNull;
                bool isRClick = isNull;
                bool isRImpression = isNull;
                bool isRCtr = isNull;
                bool isTagBackup = isNull;
                bool isPriceBackup = isNull;
                bool isVisitUrlBackup = isNull;
                bool isMobileVisitUrlBackup = isNull;
                bool isMatchTypeBackup = isNull;
                bool isPauseBackup = isNull;
                bool isIsGroupPriceBackup = isNull;
                bool isAuditFailedReason = isNull;
                bool isNotShowReason = isNull;
                bool isNotInsertReason = isNull;
                bool isColor = isNull;
                bool isColorBackup = isNull;
                bool isColorTag = isNull;
                bool isClickValue = isNull;
                bool isAppInvokeUrl = isNull;
                bool isAppInvokeUrlBackup = isNull;
                bool isAppInvokeUrlTag = isNull;
                bool isAppPackage = isNull;
                bool isAppPackageBackup = isNull;
                bool isAppPackageTag = isNull;
                //读入数据模型
                if (!isNull)
                {
                    // Each requested column sets its own flag, and a duplicate just sets it again.
                    // An EKeyWord value without a case falls into default: it stays in the SELECT
                    // list but is never copied into the model.
                    foreach (EKeyWord column in columns)
                    {
                        switch (column)
                        {
                            case EKeyWord.KeyWorduuid: isKeyWorduuid = true; break;
                            case EKeyWord.Groupuuid: isGroupuuid = true; break;
                            case EKeyWord.Planuuid: isPlanuuid = true; break;
                            case EKeyWord.CpcPlanId: isCpcPlanId = true; break;
                            case EKeyWord.GroupID: isGroupID = true; break;
                            case EKeyWord.CpcId: isCpcId = true; break;
                            case EKeyWord.IsNew: isIsNew = true; break;
                            case EKeyWord.Tag: isTag = true; break;
                            case EKeyWord.LocalState: isLocalState = true; break;
                            case EKeyWord.RepeatTag: isRepeatTag = true; break;
                            case EKeyWord.PriceTag: isPriceTag = true; break;
                            case EKeyWord.VisitUrlTag: isVisitUrlTag = true; break;
                            case EKeyWord.MobileVisitUrlTag: isMobileVisitUrlTag = true; break;
                            case EKeyWord.MatchTypeTag: isMatchTypeTag = true; break;
                            case EKeyWord.PauseTag: isPauseTag = true; break;
                            case EKeyWord.IsGroupPriceTag: isIsGroupPriceTag = true; break;
                            case EKeyWord.Cpc: isCpc = true; break;
                            case EKeyWord.Price: isPrice = true; break;
                            case EKeyWord.VisitUrl: isVisitUrl = true; break;
                            case EKeyWord.MobileVisitUrl: isMobileVisitUrl = true; break;
                            case EKeyWord.MatchType: isMatchType = true; break;
                            case EKeyWord.Pause: isPause = true; break;
                            case EKeyWord.Status: isStatus = true; break;
                            case EKeyWord.IsGroupPrice: isIsGroupPrice = true; break;
                            case EKeyWord.IsShow: isIsShow = true; break;
                            case EKeyWord.IsNotInsert: isIsNotInsert = true; break;
                            case EKeyWord.CpcQuality: isCpcQuality = true; break;
                            case EKeyWord.CpcMobileQuality: isCpcMobileQuality = true; break;
                            case EKeyWord.CreateTime: isCreateTime = true; break;
                            case EKeyWord.UpdateTime: isUpdateTime = true; break;
                            case EKeyWord.RCost: isRCost = true; break;
                            case EKeyWord.RCpc: isRCpc = true; break;
                            case EKeyWord.RClick: isRClick = true; break;
                            case EKeyWord.RImpression: isRImpression = true; break;
                            case EKeyWord.RCtr: isRCtr = true; break;
                            case EKeyWord.TagBackup: isTagBackup = true; break;
                            case EKeyWord.PriceBackup: isPriceBackup = true; break;
                            case EKeyWord.VisitUrlBackup: isVisitUrlBackup = true; break;
                            case EKeyWord.MobileVisitUrlBackup: isMobileVisitUrlBackup = true; break;
                            case EKeyWord.MatchTypeBackup: isMatchTypeBackup = true; break;
                            case EKeyWord.PauseBackup: isPauseBackup = true; break;
                            case EKeyWord.IsGroupPriceBackup: isIsGroupPriceBackup = true; break;
                            case EKeyWord.AuditFailedReason: isAuditFailedReason = true; break;
                            case EKeyWord.NotShowReason: isNotShowReason = true; break;
                            case EKeyWord.NotInsertReason: isNotInsertReason = true; break;
                            case EKeyWord.Color: isColor = true; break;
                            case EKeyWord.ColorBackup: isColorBackup = true; break;
                            case EKeyWord.ColorTag: isColorTag = true; break;
                            case EKeyWord.ClickValue: isClickValue = true; break;
                            case EKeyWord.AppInvokeUrl: isAppInvokeUrl = true; break;
                            case EKeyWord.AppInvokeUrlBackup: isAppInvokeUrlBackup = true; break;
                            case EKeyWord.AppInvokeUrlTag: isAppInvokeUrlTag = true; break;
                            case EKeyWord.AppPackage: isAppPackage = true; break;
                            case EKeyWord.AppPackageBackup: isAppPackageBackup = true; break;
                            case EKeyWord.AppPackageTag: isAppPackageTag = true; break;
                            default:
                                break;
                        }
                    }
                }
                // The using block disposes the reader even when a conversion throws partway
                // through a row. In that case the partly filled list is dropped and the catch
                // returns null.
                List<MKeyWord> list = new List<MKeyWord>();
                using (SQLiteDataReader sdr = ManagerSqlite.GetSQLiteDataReader(key, queryString.ToString(), ps.ToArray()))
                {
                    while (sdr.Read())
                    {
                        MKeyWord model = new MKeyWord();
                        if (isKeyWorduuid)
                        {
                            // The keyword id is read as an int, while the plan and group ids
                            // (Planuuid, Groupuuid) are read as strings. Insert and
                            // GetDistinctColumnValuesByUuids also treat KeyWorduuid as an int.
                            model.KeyWorduuid = MyConvert.ToInt(sdr["KeyWorduuid"]);
                        }
                        if (isPlanuuid)
                        {
                            model.Planuuid = MyConvert.ToString(sdr["Planuuid"]);
                        }
                        if (isGroupuuid)
                        {
                            model.Groupuuid = MyConvert.ToString(sdr["Groupuuid"]);
                        }
                        if (isCpcPlanId)
                        {
                            model.CpcPlanId = MyConvert.ToLong(sdr["CpcPlanId"]);
                        }
                        if (isGroupID)
                        {
                            model.GroupID = MyConvert.ToLong(sdr["GroupID"]);
                        }
                        if (isCpcId)
                        {
                            model.CpcId = MyConvert.ToLong(sdr["CpcId"]);
                        }
                        if (isIsNew)
                        {
                            model.IsNew = MyConvert.ToShort(sdr["IsNew"]);
                        }
                        if (isLocalState)
                        {
                            // Enum properties are stored as numbers and cast back after
                            // conversion. A stored number with no named member still casts without
                            // error and gives an unnamed enum value.
                            model.LocalState = (MelrorixEnum.ErrorCode)MyConvert.ToShort(sdr["LocalState"]);
                        }
                        if (isTag)
                        {
                            model.Tag = (MelrorixEnum.OnlineType)MyConvert.ToShort(sdr["Tag"]);
                        }
                        if (isRepeatTag)
                        {
                            model.RepeatTag = MyConvert.ToInt(sdr["RepeatTag"]);
                        }
                        if (isPriceTag)
                        {
                            model.PriceTag = (MelrorixEnum.ColumnState)MyConvert.ToShort(sdr["PriceTag"]);
                        }
                        if (isVisitUrlTag)
                        {
                            model.VisitUrlTag = (MelrorixEnum.ColumnState)MyConvert.ToShort(sdr["VisitUrlTag"]);
                        }
                        if (isMobileVisitUrlTag)
                        {
                            model.MobileVisitUrlTag = (MelrorixEnum.ColumnState)MyConvert.ToShort(sdr["MobileVisitUrlTag"]);
                        }
                        // These App* blocks are in a different order from the switch above. The
                        // order has no effect, because each block reads its column by name.
                        if (isAppInvokeUrl)
                        {
                            model.AppInvokeUrl = MyConvert.ToString(sdr["AppInvokeUrl"]);
                        }
                        if (isAppInvokeUrlBackup)
                        {
                            model.AppInvokeUrlBackup = MyConvert.ToString(sdr["AppInvokeUrlBackup"]);
                        }
                        if (isAppInvokeUrlTag)
                        {
                            model.AppInvokeUrlTag = (MelrorixEnum.ColumnState)MyConvert.ToShort(sdr["AppInvokeUrlTag"]);
                        }
                        if (isAppPackage)
                        {
                            model.AppPackage = MyConvert.ToString(sdr["AppPackage"]);
                        }
                        if (isAppPackageBackup)
                        {
                         model.AppPackageBackup = MyConvert.ToString(sdr["AppPackageBackup"]);
                        }
                        if (isAppPackageTag)
                        {
                            model.AppPackageTag = (MelrorixEnum.ColumnState)MyConvert.ToShort(sdr["AppPackageTag"]);
                        }

                        if (isMatchTypeTag)
                        {
                            model.MatchTypeTag = (MelrorixEnum.ColumnState)MyConvert.ToShort(sdr["MatchTypeTag"]);
                        }
                        if (isPauseTag)
                        {
                            model.PauseTag = (MelrorixEnum.ColumnState)MyConvert.ToShort(sdr["PauseTag"]);
                        }
                        if (isIsGroupPriceTag)
                        {
                            model.IsGroupPriceTag = (MelrorixEnum.ColumnState)MyConvert.ToShort(sdr["IsGroupPriceTag"]);
                        }
                        if (isCpc)
                        {
                            model.Cpc = MyConvert.ToString(sdr["Cpc"]);
                        }
                        if (isPrice)
                        {
                            model.Price = MyConvert.ToDouble(sdr["Price"]);
                        }
                        if (isVisitUrl)
                        {
                            model.VisitUrl = MyConvert.ToString(sdr["VisitUrl"]);
                        }
                        if (isMobileVisitUrl)
                        {
                            model.MobileVisitUrl = MyConvert.ToString(sdr["MobileVisitUrl"]);
                        }
                        if (isMatchType)
                        {
                            // MatchType goes through ToInt while most enums here use ToShort; in
                            // both cases the number is cast straight to the enum.
                            model.MatchType = (MelrorixEnum.MatchType)MyConvert.ToInt(sdr["MatchType"]);
                        }
                        if (isPause)
                        {
                            // Insert stores Pause as 1 or 0, and MyConvert.ToBool turns that back
                            // into a bool here.
                            model.Pause = MyConvert.ToBool(sdr["Pause"]);
                        }
                        if (isStatus)
                        {
                            model.Status = (MelrorixEnum.StatusAll)MyConvert.ToShort(sdr["Status"]);
                        }
                        if (isIsGroupPrice)
                        {
                            model.IsGroupPrice = MyConvert.ToBool(sdr["IsGroupPrice"]);
                        }
                        if (isIsShow)
                        {
                            // IsShow uses Convert.ToInt32 rather than MyConvert, so a NULL in this
                            // column throws InvalidCastException from DBNull. The catch then makes
                            // the whole call return null. IsNotInsert, Color, ColorBackup and
                            // ClickValue below behave the same way.
                            model.IsShow = Convert.ToInt32(sdr["IsShow"]);
                        }
                        if (isIsNotInsert)
                        {
                            model.IsNotInsert = Convert.ToInt32(sdr["IsNotInsert"]);
                        }
                        if (isCpcQuality)
                        {
                            model.CpcQuality = MyConvert.ToLong(sdr["CpcQuality"]);
                        }
                        if (isCpcMobileQuality)
                        {
                            model.CpcMobileQuality = MyConvert.ToLong(sdr["CpcMobileQuality"]);
                        }
                        if (isCreateTime)
                        {
                            // Insert and Update write CreateTime and UpdateTime as text in the "s"
                            // sortable pattern, and MyConvert.ToDateTime parses them back here.
                            model.CreateTime = MyConvert.ToDateTime(sdr["CreateTime"]);
                        }
                        if (isUpdateTime)
                        {
                            model.UpdateTime = MyConvert.ToDateTime(sdr["UpdateTime"]);
                        }
                        if (isRCost)
                        {
                            model.RCost = MyConvert.ToDouble(sdr["RCost"]);
                        }
                        if (isRCpc)
                        {
                            model.RCpc = MyConvert.ToDouble(sdr["RCpc"]);
                        }
                        if (isRClick)
                        {
                            model.RClick = MyConvert.ToLong(sdr["RClick"]);
                        }
                        if (isRImpression)
                        {
                            model.RImpression = MyConvert.ToLong(sdr["RImpression"]);
                        }
                        if (isRCtr)
                        {
                            model.RCtr = MyConvert.ToLong(sdr["RCtr"]);
                        }
                        if (isTagBackup)
                        {
                            // TagBackup and MatchTypeBackup are read through ToLong before the
                            // enum cast, while Tag uses ToShort and MatchType uses ToInt.
                            model.TagBackup = (MelrorixEnum.OnlineType)MyConvert.ToLong(sdr["TagBackup"]);
                        }
                        if (isPriceBackup)
                        {
                            model.PriceBackup = MyConvert.ToDouble(sdr["PriceBackup"]);
                        }
                        if (isVisitUrlBackup)
                        {
                            model.VisitUrlBackup = MyConvert.ToString(sdr["VisitUrlBackup"]);
                        }
                        if (isMobileVisitUrlBackup)
                        {
                            model.MobileVisitUrlBackup = MyConvert.ToString(sdr["MobileVisitUrlBackup"]);
                        }
                        if (isMatchTypeBackup)
                        {
                            model.MatchTypeBackup = (MelrorixEnum.MatchType)MyConvert.ToLong(sdr["MatchTypeBackup"]);
                        }
                        if (isPauseBackup)
                        {
                            model.PauseBackup = MyConvert.ToBool(sdr["PauseBackup"]);
                        }
                        if (isIsGroupPriceBackup)
                        {
                            model.IsGroupPriceBackup = MyConvert.ToBool(sdr["IsGroupPriceBackup"]);
                        }
                        if (isAuditFailedReason)
                        {
                            model.AuditFailedReason = MyConvert.ToString(sdr["AuditFailedReason"]);
                        }
                        if (isNotShowReason)
                        {
                            model.NotShowReason = MyConvert.ToString(sdr["NotShowReason"]);
                        }
                        if (isNotInsertReason)
                        {
                            model.NotInsertReason = MyConvert.ToString(sdr["NotInsertReason"]);
                        }
                        if (isColor)
                        {
                            model.Color = Convert.ToInt32(sdr["Color"]);
                        }
                        if (isColorBackup)
                        {
                            model.ColorBackup = Convert.ToInt32(sdr["ColorBackup"]);
                        }
                        if (isColorTag)
                        {
                            model.ColorTag = (MelrorixEnum.ColumnState)MyConvert.ToShort(sdr["ColorTag"]);
                        }
                        if (isClickValue)
                        {
                            model.ClickValue = Convert.ToInt32(sdr["ClickValue"]);
                        }

                        // The model is added however few flags were set, so a caller that passes
                        // columns gets partly filled MKeyWord objects.
                        list.Add(model);
                    }
                }
                return list;
            }
            catch (System.Exception e)
            {
                // On failure, the "Available MBytes" value of the Windows "Memory" performance
                // counter category is logged first, then the exception text on a second line.
                PerformanceCounter c = new System.Diagnostics.PerformanceCounter("Memory", "Available MBytes");
                MyLog.DalSqlite.Print.Error(c.NextValue().ToString() + "MB");
                MyLog.DalSqlite.Print.Error(string.Format("error:{0}", e));

                // A failed call gives null. A query that simply matches nothing returns the empty
                // list created above.
                return null;
            }

        }


        /// <summary>
        /// Reads RepeatTag from every keyword with no filter. The list has one entry per row,
        /// duplicates included, in the order SQLite returns them. No parameter array is needed
        /// because the text has no placeholders. Unlike GetList, errors are not caught here and
        /// reach the caller.
        /// </summary>
        public List<int> GetAllRepeatTags(DBKey key)
        {
            List<int> list = new List<int>();
            string queryString = "select RepeatTag from [KeyWord]";
            using (var sdr = ManagerSqlite.GetSQLiteDataReader(key, queryString, null))
            {
                while (sdr.Read())
                {

                    // The column is looked up by the enum name RepeatTag, which must equal the
                    // RepeatTag spelled in the SELECT text.
                    list.Add(MyConvert.ToInt(sdr[EKeyWord.RepeatTag.ToString()]));
                }
            }
            return list;
        }

        //查
        /// <summary>
        /// 查询符合条件的关键词数量
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public int GetCount(DBKey key, List<SqlWhere> wheres)
        {
            // Counts the rows matching wheres with COUNT(*); with no filter that is the table's
            // row count. Any failure is logged and returns -1, which cannot be a real count, so
            // callers can tell it from 0.
            try
            {
                StringBuilder queryString = new StringBuilder();
                List<SQLiteParameter> ps = new List<SQLiteParameter>();
                queryString.Append("SELECT COUNT(*)");
                queryString.Append(" FROM [KeyWord] ");
                //WHERE
                DbTools.GetWhere(wheres, ref queryString, ref ps);

                // Convert.ToInt32 accepts whatever numeric type the scalar arrives as. A count
                // beyond int's range would throw OverflowException here and come back as -1.
                return Convert.ToInt32(ManagerSqlite.ExecuteScalar(key, queryString.ToString(), ps.ToArray()));
            }
            catch (Exception e)
            {
                MyLog.DalSqlite.Print.Error(string.Format("GetCount ERROR:{0}", e));
                return -1;
            }
        }

        /// <summary>
        /// Runs a SELECT written by the caller, adds conditions from wheres and optional paging,
        /// and maps the rows through GetModelBySQL. The sql must therefore return every column
        /// GetModelBySQL looks up by name. Unlike GetList, nothing is caught here, so a query or
        /// mapping error reaches the caller.
        /// </summary>
        public List<MKeyWord> GetListCustom(DBKey key, string sql, List<SqlWhere> wheres, int pageNo, int pageSize)
        {
            MyLog.DalSqlite.Print.Debug("Begin GetListCustom");
            StringBuilder queryString = new StringBuilder(sql);
            List<SQLiteParameter> ps = new List<SQLiteParameter>();
            //WHERE
            DbTools.GetWhereWithAndPrefix(wheres, ref queryString, ref ps);
            //limit
            if (pageNo > 0 && pageSize > 0)
            {
                // pageNo counts from 1. pageNo 3 with pageSize 20 gives " limit 40,20", which
                // SQLite reads as offset 40 and count 20: rows 41 to 60. If either value is 0 or
                // negative, no LIMIT is added and all matching rows come back.
                queryString.Append(string.Format(" limit {0},{1}", (pageNo - 1) * pageSize, pageSize));
            }
            // The parameters collected from wheres are passed on, so any placeholders
            // GetWhereWithAndPrefix writes get their values here.
            return GetModelBySQL(key, queryString.ToString(), ps);
        }
        /// <summary>
        /// Maps every row of a given SELECT into an MKeyWord with a fixed set of properties.
        /// IsNotInsert, the three reason columns, Color, ColorBackup, ColorTag and ClickValue are
        /// not read. Column positions are found once with GetOrdinal before the loop, so each row
        /// reads by index instead of searching by name. GetOrdinal throws when a looked-up column
        /// is absent, so the SQL must return all of them even if a caller needs only some.
        /// </summary>
        private List<MKeyWord> GetModelBySQL(DBKey key, string sql, List<SQLiteParameter> ps)
        {
            // A null list becomes an empty one, so ToArray below has a list to work on.
            ps = ps == null ? new List<SQLiteParameter>() : ps;
            List<MKeyWord> list = new List<MKeyWord>();
            using (SQLiteDataReader sdr = ManagerSqlite.GetSQLiteDataReader(key, sql, ps.ToArray()))
            {
                int ordinalKeyWorduuid = sdr.GetOrdinal(EKeyWord.KeyWorduuid.ToString());
                int ordinalGroupuuid = sdr.GetOrdinal(EKeyWord.Groupuuid.ToString());
                int ordinalPlanuuid = sdr.GetOrdinal(EKeyWord.Planuuid.ToString());
                int ordinalCpcPlanId = sdr.GetOrdinal(EKeyWord.CpcPlanId.ToString());
                int ordinalGroupID = sdr.GetOrdinal(EKeyWord.GroupID.ToString());
                int ordinalCpcId = sdr.GetOrdinal(EKeyWord.CpcId.ToString());
                int ordinalIsNew = sdr.GetOrdinal(EKeyWord.IsNew.ToString());
                int ordinalTag = sdr.GetOrdinal(EKeyWord.Tag.ToString());
                int ordinalLocalState = sdr.GetOrdinal(EKeyWord.LocalState.ToString());
                int ordinalRepeatTag = sdr.GetOrdinal(EKeyWord.RepeatTag.ToString());
                int ordinalPriceTag = sdr.GetOrdinal(EKeyWord.PriceTag.ToString());
                int ordinalVisitUrlTag = sdr.GetOrdinal(EKeyWord.VisitUrlTag.ToString());
                int ordinalMobileVisitUrlTag = sdr.GetOrdinal(EKeyWord.MobileVisitUrlTag.ToString());
                int ordinalMatchTypeTag = sdr.GetOrdinal(EKeyWord.MatchTypeTag.ToString());
                int ordinalPauseTag = sdr.GetOrdinal(EKeyWord.PauseTag.ToString());
                int ordinalIsGroupPriceTag = sdr.GetOrdinal(EKeyWord.IsGroupPriceTag.ToString());
                int ordinalCpc = sdr.GetOrdinal(EKeyWord.Cpc.ToString());
                int ordinalPrice = sdr.GetOrdinal(EKeyWord.Price.ToString());
                int ordinalVisitUrl = sdr.GetOrdinal(EKeyWord.VisitUrl.ToString());
                int ordinalMobileVisitUrl = sdr.GetOrdinal(EKeyWord.MobileVisitUrl.ToString());
                int ordinalMatchType = sdr.GetOrdinal(EKeyWord.MatchType.ToString());
                int ordinalPause = sdr.GetOrdinal(EKeyWord.Pause.ToString());
                int ordinalStatus = sdr.GetOrdinal(EKeyWord.Status.ToString());
                int ordinalIsGroupPrice = sdr.GetOrdinal(EKeyWord.IsGroupPrice.ToString());
                int ordinalIsShow = sdr.GetOrdinal(EKeyWord.IsShow.ToString());
                int ordinalCpcQuality = sdr.GetOrdinal(EKeyWord.CpcQuality.ToString());
                int ordinalCpcMobileQuality = sdr.GetOrdinal(EKeyWord.CpcMobileQuality.ToString());
                int ordinalCreateTime = sdr.GetOrdinal(EKeyWord.CreateTime.ToString());
                int ordinalUpdateTime = sdr.GetOrdinal(EKeyWord.UpdateTime.ToString());
                int ordinalRCost = sdr.GetOrdinal(EKeyWord.RCost.ToString());
                int ordinalRCpc = sdr.GetOrdinal(EKeyWord.RCpc.ToString());
                int ordinalRClick = sdr.GetOrdinal(EKeyWord.RClick.ToString());
                int ordinalRImpression = sdr.GetOrdinal(EKeyWord.RImpression.ToString());
                int ordinalRCtr = sdr.GetOrdinal(EKeyWord.RCtr.ToString());
                int ordinalTagBackup = sdr.GetOrdinal(EKeyWord.TagBackup.ToString());
                int ordinalPriceBackup = sdr.GetOrdinal(EKeyWord.PriceBackup.ToString());
                int ordinalVisitUrlBackup = sdr.GetOrdinal(EKeyWord.VisitUrlBackup.ToString());
                int ordinalMobileVisitUrlBackup = sdr.GetOrdinal(EKeyWord.MobileVisitUrlBackup.ToString());
                int ordinalMatchTypeBackup = sdr.GetOrdinal(EKeyWord.MatchTypeBackup.ToString());
                int ordinalPauseBackup = sdr.GetOrdinal(EKeyWord.PauseBackup.ToString());
                int ordinalIsGroupPriceBackup = sdr.GetOrdinal(EKeyWord.IsGroupPriceBackup.ToString());
                int ordinalAppInvokeUrl = sdr.GetOrdinal(EKeyWord.AppInvokeUrl.ToString());
                int ordinalAppInvokeUrlBackup = sdr.GetOrdinal(EKeyWord.AppInvokeUrlBackup.ToString());
                int ordinalAppInvokeUrlTag = sdr.GetOrdinal(EKeyWord.AppInvokeUrlTag.ToString());
                int ordinalAppPackage = sdr.GetOrdinal(EKeyWord.AppPackage.ToString());
                int ordinalAppPackageBackup = sdr.GetOrdinal(EKeyWord.AppPackageBackup.ToString());
                int ordinalAppPackageTag = sdr.GetOrdinal(EKeyWord.AppPackageTag.ToString());

                // Rows are copied in result order, with no filtering or deduplication, so the
                // returned list mirrors the query exactly.
                while (sdr != null && sdr.Read())
                {
                    MKeyWord model = new MKeyWord();
                    model.KeyWorduuid = MyConvert.ToInt(sdr[ordinalKeyWorduuid]);
                    model.Planuuid = MyConvert.ToString(sdr[ordinalPlanuuid]);
                    model.Groupuuid = MyConvert.ToString(sdr[ordinalGroupuuid]);
                    model.CpcPlanId = MyConvert.ToLong(sdr[ordinalCpcPlanId]);
                    model.GroupID = MyConvert.ToLong(sdr[ordinalGroupID]);
                    model.CpcId = MyConvert.ToLong(sdr[ordinalCpcId]);
                    model.IsNew = MyConvert.ToShort(sdr[ordinalIsNew]);
                    model.LocalState = (MelrorixEnum.ErrorCode)MyConvert.ToShort(sdr[ordinalLocalState]);
                    model.Tag = (MelrorixEnum.OnlineType)MyConvert.ToShort(sdr[ordinalTag]);
                    model.RepeatTag = MyConvert.ToInt(sdr[ordinalRepeatTag]);
                    model.PriceTag = (MelrorixEnum.ColumnState)MyConvert.ToShort(sdr[ordinalPriceTag]);
                    model.VisitUrlTag = (MelrorixEnum.ColumnState)MyConvert.ToShort(sdr[ordinalVisitUrlTag]);
                    model.MobileVisitUrlTag = (MelrorixEnum.ColumnState)MyConvert.ToShort(sdr[ordinalMobileVisitUrlTag]);
                    model.MatchTypeTag = (MelrorixEnum.ColumnState)MyConvert.ToShort(sdr[ordinalMatchTypeTag]);
                    model.PauseTag = (MelrorixEnum.ColumnState)MyConvert.ToShort(sdr[ordinalPauseTag]);
                    model.IsGroupPriceTag = (MelrorixEnum.ColumnState)MyConvert.ToShort(sdr[ordinalIsGroupPriceTag]);
                    model.Cpc = MyConvert.ToString(sdr[ordinalCpc]);
                    model.Price = MyConvert.ToDouble(sdr[ordinalPrice]);
                    model.VisitUrl = MyConvert.ToString(sdr[ordinalVisitUrl]);
                    model.MobileVisitUrl = MyConvert.ToString(sdr[ordinalMobileVisitUrl]);
                    model.MatchType = (MelrorixEnum.MatchType)MyConvert.ToInt(sdr[ordinalMatchType]);
                    model.Pause = MyConvert.ToBool(sdr[ordinalPause]);
                    model.Status = (MelrorixEnum.StatusAll)MyConvert.ToShort(sdr[ordinalStatus]);
                    model.IsGroupPrice = MyConvert.ToBool(sdr[ordinalIsGroupPrice]);
                    // IsShow uses Convert.ToInt32 rather than MyConvert, so a NULL here throws
                    // InvalidCastException. Neither this method nor GetListCustom catches it, so
                    // it reaches the caller.
                    model.IsShow = Convert.ToInt32(sdr[ordinalIsShow]);
                    model.CpcQuality = MyConvert.ToLong(sdr[ordinalCpcQuality]);
                    model.CpcMobileQuality = MyConvert.ToLong(sdr[ordinalCpcMobileQuality]);
                    model.CreateTime = MyConvert.ToDateTime(sdr[ordinalCreateTime]);
                    model.UpdateTime = MyConvert.ToDateTime(sdr[ordinalUpdateTime]);
                    model.RCost = MyConvert.ToDouble(sdr[ordinalRCost]);
                    model.RCpc = MyConvert.ToDouble(sdr[ordinalRCpc]);
                    model.RClick = MyConvert.ToLong(sdr[ordinalRClick]);
                    model.RImpression = MyConvert.ToLong(sdr[ordinalRImpression]);
                    model.RCtr = MyConvert.ToLong(sdr[ordinalRCtr]);
                    model.TagBackup = (MelrorixEnum.OnlineType)MyConvert.ToLong(sdr[ordinalTagBackup]);
                    model.PriceBackup = MyConvert.ToDouble(sdr[ordinalPriceBackup]);
                    model.VisitUrlBackup = MyConvert.ToString(sdr[ordinalVisitUrlBackup]);
                    model.MobileVisitUrlBackup = MyConvert.ToString(sdr[ordinalMobileVisitUrlBackup]);
                    model.MatchTypeBackup = (MelrorixEnum.MatchType)MyConvert.ToLong(sdr[ordinalMatchTypeBackup]);
                    model.PauseBackup = MyConvert.ToBool(sdr[ordinalPauseBackup]);
                    model.IsGroupPriceBackup = MyConvert.ToBool(sdr[ordinalIsGroupPriceBackup]);
                    model.AppInvokeUrl = MyConvert.ToString(sdr[ordinalAppInvokeUrl]);
                    model.AppInvokeUrlBackup = MyConvert.ToString(sdr[ordinalAppInvokeUrlBackup]);
                    model.AppInvokeUrlTag = (MelrorixEnum.ColumnState)MyConvert.ToShort(sdr[ordinalAppInvokeUrlTag]);
                    model.AppPackage = MyConvert.ToString(sdr[ordinalAppPackage]);
                    model.AppPackageBackup = MyConvert.ToString(sdr[ordinalAppPackageBackup]);
                    model.AppPackageTag = (MelrorixEnum.ColumnState)MyConvert.ToShort(sdr[ordinalAppPackageTag]);


                    list.Add(model);
                }
            }
            return list;
        }


        //增
        public void Insert(DBKey key, List<MKeyWord> list, AsyncCallback insertAsyncCallbackEvent, bool ifCountStatus = true)
        {
            // Writes each model as a new row through one prepared INSERT inside a single
            // transaction, so an error on any row rolls back the whole batch. ifCountStatus
            // decides whether the distinct Groupuuids of the inserted rows go to DOther after the
            // commit. insertAsyncCallbackEvent, when given, gets progress reports while rows are
            // written and one final Succeed or Faild report.
            Stopwatch sw = new Stopwatch();
            sw.Reset();
            sw.Start();

            // A null or empty list returns before any logging, connection, transaction or
            // callback, so no Succeed report is sent for it.
            if (list == null || list.Count < 1)
            {
                return;
            }

            MyLog.DalSqlite.Print.Debug("Begin Inser KeyWord");
            // Totality is set to the list size. The same result object is reused for every
            // progress report and for the final one.
            InsertAsyncCallbackEventResult result = new InsertAsyncCallbackEventResult() { State = InsertAsyncCallbackEventResult.StateType.Doing ,Totality=list.Count};
            // The transaction is begun on this connection, and the command below is attached to
            // the same connection, so its inserts run inside that transaction.
            SQLiteConnection conn = ManagerConnection.GetSQLiteConnection(key);
            using (DbTransaction transaction = conn.BeginTransaction())
            {
                try
                {
                    // A set is used so that a group receiving many keywords is recounted only once
                    // after the commit.
                    HashSet<string> hsGroupuuids = new HashSet<string>();
                    // The capacity of 2048 characters only saves regrowth while the long column
                    // and placeholder lists are appended.
                    StringBuilder sb = new StringBuilder(2048);
                    // The column names are taken once from EKeyWord, so the column list, the @
                    // placeholders and the parameter names are all spelled from the same strings.
                    // A new column needs an entry in all three places plus a value in the row
                    // loop.
                    string KeyWorduuid = EKeyWord.KeyWorduuid.ToString(), Groupuuid = EKeyWord.Groupuuid.ToString(), Planuuid = EKeyWord.Planuuid.ToString(), CpcPlanId = EKeyWord.CpcPlanId.ToString(), GroupID = EKeyWord.GroupID.ToString(), CpcId = EKeyWord.CpcId.ToString(),
                    IsNew = EKeyWord.IsNew.ToString(), Tag = EKeyWord.Tag.ToString(), LocalState = EKeyWord.LocalState.ToString(), RepeatTag = EKeyWord.RepeatTag.ToString(), PriceTag = EKeyWord.PriceTag.ToString(), VisitUrlTag = EKeyWord.VisitUrlTag.ToString(),
                    MobileVisitUrlTag = EKeyWord.MobileVisitUrlTag.ToString(), MatchTypeTag = EKeyWord.MatchTypeTag.ToString(), PauseTag = EKeyWord.PauseTag.ToString(), IsGroupPriceTag = EKeyWord.IsGroupPriceTag.ToString(), Cpc = EKeyWord.Cpc.ToString(), Price = EKeyWord.Price.ToString(),
                    VisitUrl = EKeyWord.VisitUrl.ToString(), MobileVisitUrl = EKeyWord.MobileVisitUrl.ToString(), MatchType = EKeyWord.MatchType.ToString(), Pause = EKeyWord.Pause.ToString(), Status = EKeyWord.Status.ToString(), IsGroupPrice = EKeyWord.IsGroupPrice.ToString(),
                    IsShow = EKeyWord.IsShow.ToString(),
                    IsNotInsert = EKeyWord.IsNotInsert.ToString(), CpcQuality = EKeyWord.CpcQuality.ToString(), CpcMobileQuality = EKeyWord.CpcMobileQuality.ToString(), CreateTime = EKeyWord.CreateTime.ToString(), UpdateTime = EKeyWord.UpdateTime.ToString(),
                    RCost = EKeyWord.RCost.ToString(), RCpc = EKeyWord.RCpc.ToString(), RClick = EKeyWord.RClick.ToString(), RImpression = EKeyWord.RImpression.ToString(), RCtr = EKeyWord.RCtr.ToString(), TagBackup = EKeyWord.TagBackup.ToString(),
                    PriceBackup = EKeyWord.PriceBackup.ToString(), VisitUrlBackup = EKeyWord.VisitUrlBackup.ToString(), MobileVisitUrlBackup = EKeyWord.MobileVisitUrlBackup.ToString(),
                    MatchTypeBackup = EKeyWord.MatchTypeBackup.ToString(), PauseBackup = EKeyWord.PauseBackup.ToString(),
                    IsGroupPriceBackup = EKeyWord.IsGroupPriceBackup.ToString(), NotShowReason = EKeyWord.NotShowReason.ToString(), NotInsertReason = EKeyWord.NotInsertReason.ToString(), AuditFailedReason = EKeyWord.AuditFailedReason.ToString(), Color = EKeyWord.Color.ToString(), ColorBackup = EKeyWord.ColorBackup.ToString(), ColorTag = EKeyWord.ColorTag.ToString(), ClickValue = EKeyWord.ClickValue.ToString(),
                    AppInvokeUrl = EKeyWord.AppInvokeUrl.ToString(), AppInvokeUrlBackup = EKeyWord.AppInvokeUrlBackup.ToString(), AppInvokeUrlTag = EKeyWord.AppInvokeUrlTag.ToString(), AppPackage = EKeyWord.AppPackage.ToString(), AppPackageBackup = EKeyWord.AppPackageBackup.ToString(), AppPackageTag = EKeyWord.AppPackageTag.ToString();
                    //sql
                    sb.Append("INSERT INTO [KeyWord] (");
                    // This column order must match the placeholder order after VALUES, because
                    // SQLite pairs columns and values by position; the parameters themselves are
                    // bound by name.
                    sb.Append(KeyWorduuid + ",");
                    sb.Append(Planuuid + ",");
                    sb.Append(Groupuuid + ",");
                    sb.Append(CpcPlanId + ",");
                    sb.Append(GroupID + ",");
                    sb.Append(CpcId + ",");
                    sb.Append(IsNew + ",");
                    sb.Append(LocalState + ",");
                    sb.Append(Tag + ",");
                    sb.Append(RepeatTag + ",");
                    sb.Append(PriceTag + ",");
                    sb.Append(VisitUrlTag + ",");
                    sb.Append(MobileVisitUrlTag + ",");
                    sb.Append(MatchTypeTag + ",");
                    sb.Append(PauseTag + ",");
                    sb.Append(IsGroupPriceTag + ",");
                    sb.Append(Cpc + ",");
                    sb.Append(Price + ",");
                    sb.Append(VisitUrl + ",");
                    sb.Append(MobileVisitUrl + ",");
                    sb.Append(MatchType + ",");
                    sb.Append(Pause + ",");
                    sb.Append(Status + ",");
                    sb.Append(IsGroupPrice + ",");
                    sb.Append(IsShow + ",");
                    sb.Append(IsNotInsert + ",");
                    sb.Append(CpcQuality + ",");
                    sb.Append(CpcMobileQuality + ",");
                    sb.Append(CreateTime + ",");
                    sb.Append(UpdateTime + ",");
                    sb.Append(RCost + ",");
                    sb.Append(RCpc + ",");
                    sb.Append(RClick + ",");
                    sb.Append(RImpression + ",");
                    sb.Append(RCtr + ",");
                    sb.Append(TagBackup + ",");
                    sb.Append(PriceBackup + ",");
                    sb.Append(VisitUrlBackup + ",");
                    sb.Append(MobileVisitUrlBackup + ",");
                    sb.Append(MatchTypeBackup + ",");
                    sb.Append(PauseBackup + ",");
                    sb.Append(IsGroupPriceBackup + ",");
                    sb.Append(NotShowReason + ",");
                    sb.Append(NotInsertReason + ",");
                    sb.Append(AuditFailedReason + ",");
                    sb.Append(Color + ",");
                    sb.Append(ColorBackup + ",");
                    sb.Append(ColorTag + ",");
                    sb.Append(ClickValue + ",");
                    sb.Append(AppInvokeUrl + ",");
                    sb.Append(AppInvokeUrlBackup + ",");
                    sb.Append(AppInvokeUrlTag + ",");
                    sb.Append(AppPackage + ",");
                    sb.Append(AppPackageBackup + ",");
                    sb.Append(AppPackageTag);
                    // Each placeholder is @ followed by the column name, which is the name the
                    // matching parameter is created with below.
                    sb.Append(") VALUES (");
                    sb.Append("@" + KeyWorduuid + ",");
                    sb.Append("@" + Planuuid + ",");
                    sb.Append("@" + Groupuuid + ",");
                    sb.Append("@" + CpcPlanId + ",");
                    sb.Append("@" + GroupID + ",");
                    sb.Append("@" + CpcId + ",");
                    sb.Append("@" + IsNew + ",");
                    sb.Append("@" + LocalState + ",");
                    sb.Append("@" + Tag + ",");
                    sb.Append("@" + RepeatTag + ",");
                    sb.Append("@" + PriceTag + ",");
                    sb.Append("@" + VisitUrlTag + ",");
                    sb.Append("@" + MobileVisitUrlTag + ",");
                    sb.Append("@" + MatchTypeTag + ",");
                    sb.Append("@" + PauseTag + ",");
                    sb.Append("@" + IsGroupPriceTag + ",");
                    sb.Append("@" + Cpc + ",");
                    sb.Append("@" + Price + ",");
                    sb.Append("@" + VisitUrl + ",");
                    sb.Append("@" + MobileVisitUrl + ",");
                    sb.Append("@" + MatchType + ",");
                    sb.Append("@" + Pause + ",");
                    sb.Append("@" + Status + ",");
                    sb.Append("@" + IsGroupPrice + ",");
                    sb.Append("@" + IsShow + ",");
                    sb.Append("@" + IsNotInsert + ",");
                    sb.Append("@" + CpcQuality + ",");
                    sb.Append("@" + CpcMobileQuality + ",");
                    sb.Append("@" + CreateTime + ",");
                    sb.Append("@" + UpdateTime + ",");
                    sb.Append("@" + RCost + ",");
                    sb.Append("@" + RCpc + ",");
                    sb.Append("@" + RClick + ",");
                    sb.Append("@" + RImpression + ",");
                    sb.Append("@" + RCtr + ",");
                    sb.Append("@" + TagBackup + ",");
                    sb.Append("@" + PriceBackup + ",");
                    sb.Append("@" + VisitUrlBackup + ",");
                    sb.Append("@" + MobileVisitUrlBackup + ",");
                    sb.Append("@" + MatchTypeBackup + ",");
                    sb.Append("@" + PauseBackup + ",");
                    sb.Append("@" + IsGroupPriceBackup + ",");
                    sb.Append("@" + NotShowReason + ",");
                    sb.Append("@" + NotInsertReason + ",");
                    sb.Append("@" + AuditFailedReason + ",");
                    sb.Append("@" + Color + ",");
                    sb.Append("@" + ColorBackup + ",");
                    sb.Append("@" + ColorTag + ",");
                    sb.Append("@" + ClickValue + ",");
                    sb.Append("@" + AppInvokeUrl + ",");
                    sb.Append("@" + AppInvokeUrlBackup + ",");
                    sb.Append("@" + AppInvokeUrlTag + ",");
                    sb.Append("@" + AppPackage + ",");
                    sb.Append("@" + AppPackageBackup + ",");
                    sb.Append("@" + AppPackageTag);
                    sb.Append(")");

                    // One command is built and reused for every row; only the parameter values
                    // change between executions.
                    using (SQLiteCommand cmd = new SQLiteCommand())
                    {
                        cmd.Connection = conn;
                        cmd.CommandText = sb.ToString();
                        // Parameters are created with a name and no value. Every one of them gets
                        // a value in the loop before each ExecuteNonQuery, so no row inherits a
                        // value from another by omission.
                        cmd.Parameters.Add(new SQLiteParameter(KeyWorduuid));
                        cmd.Parameters.Add(new SQLiteParameter(Planuuid));
                        cmd.Parameters.Add(new SQLiteParameter(Groupuuid));
                        cmd.Parameters.Add(new SQLiteParameter(CpcPlanId));
                        cmd.Parameters.Add(new SQLiteParameter(GroupID));
                        cmd.Parameters.Add(new SQLiteParameter(CpcId));
                        cmd.Parameters.Add(new SQLiteParameter(IsNew));
                        cmd.Parameters.Add(new SQLiteParameter(LocalState));
                        cmd.Parameters.Add(new SQLiteParameter(Tag));
                        cmd.Parameters.Add(new SQLiteParameter(RepeatTag));
                        cmd.Parameters.Add(new SQLiteParameter(PriceTag));
                        cmd.Parameters.Add(new SQLiteParameter(VisitUrlTag));
                        cmd.Parameters.Add(new SQLiteParameter(MobileVisitUrlTag));
                        cmd.Parameters.Add(new SQLiteParameter(MatchTypeTag));
                        cmd.Parameters.Add(new SQLiteParameter(PauseTag));
                        cmd.Parameters.Add(new SQLiteParameter(IsGroupPriceTag));
                        cmd.Parameters.Add(new SQLiteParameter(Cpc));
                        cmd.Parameters.Add(new SQLiteParameter(Price));
                        cmd.Parameters.Add(new SQLiteParameter(VisitUrl));
                        cmd.Parameters.Add(new SQLiteParameter(MobileVisitUrl));
                        cmd.Parameters.Add(new SQLiteParameter(MatchType));
                        cmd.Parameters.Add(new SQLiteParameter(Pause));
                        cmd.Parameters.Add(new SQLiteParameter(Status));
                        cmd.Parameters.Add(new SQLiteParameter(IsGroupPrice));
                        cmd.Parameters.Add(new SQLiteParameter(IsShow));
                        cmd.Parameters.Add(new SQLiteParameter(IsNotInsert));
                        cmd.Parameters.Add(new SQLiteParameter(CpcQuality));
                        cmd.Parameters.Add(new SQLiteParameter(CpcMobileQuality));
                        cmd.Parameters.Add(new SQLiteParameter(CreateTime));
                        cmd.Parameters.Add(new SQLiteParameter(UpdateTime));
                        cmd.Parameters.Add(new SQLiteParameter(RCost));
                        cmd.Parameters.Add(new SQLiteParameter(RCpc));
                        cmd.Parameters.Add(new SQLiteParameter(RClick));
                        cmd.Parameters.Add(new SQLiteParameter(RImpression));
                        cmd.Parameters.Add(new SQLiteParameter(RCtr));
                        cmd.Parameters.Add(new SQLiteParameter(TagBackup));
                        cmd.Parameters.Add(new SQLiteParameter(PriceBackup));
                        cmd.Parameters.Add(new SQLiteParameter(VisitUrlBackup));
                        cmd.Parameters.Add(new SQLiteParameter(MobileVisitUrlBackup));
                        cmd.Parameters.Add(new SQLiteParameter(MatchTypeBackup));
                        cmd.Parameters.Add(new SQLiteParameter(PauseBackup));
                        cmd.Parameters.Add(new SQLiteParameter(IsGroupPriceBackup));
                        cmd.Parameters.Add(new SQLiteParameter(NotShowReason));
                        cmd.Parameters.Add(new SQLiteParameter(NotInsertReason));
                        cmd.Parameters.Add(new SQLiteParameter(AuditFailedReason));
                        cmd.Parameters.Add(new SQLiteParameter(Color));
                        cmd.Parameters.Add(new SQLiteParameter(ColorBackup));
                        cmd.Parameters.Add(new SQLiteParameter(ColorTag));
                        cmd.Parameters.Add(new SQLiteParameter(ClickValue));
                        cmd.Parameters.Add(new SQLiteParameter(AppInvokeUrl));
                        cmd.Parameters.Add(new SQLiteParameter(AppInvokeUrlBackup));
                        cmd.Parameters.Add(new SQLiteParameter(AppInvokeUrlTag));
                        cmd.Parameters.Add(new SQLiteParameter(AppPackage));
                        cmd.Parameters.Add(new SQLiteParameter(AppPackageBackup));
                        cmd.Parameters.Add(new SQLiteParameter(AppPackageTag));
                        // Prepare compiles the statement once before the loop, so each row only
                        // binds values and executes.
                        cmd.Prepare();//预编译
                        foreach (var mkeyword in list)
                        {

                            // A KeyWorduuid of 0 means the model has no id yet. A new one is taken
                            // from UUIDGenerator for this database and parsed as an int; if that
                            // text is not an integer, int.Parse throws and the whole batch rolls
                            // back. Non-zero ids are inserted as given. The generated id goes only
                            // into the parameter, so the model's own KeyWorduuid stays 0.
                            cmd.Parameters[KeyWorduuid].Value = (mkeyword.KeyWorduuid == 0 ? int.Parse(UUIDGenerator.NewUUID(key, MelrorixEnum.UUIDGeneratorType.Keyword)) : mkeyword.KeyWorduuid);
                            cmd.Parameters[Planuuid].Value = mkeyword.Planuuid;
                            cmd.Parameters[Groupuuid].Value = mkeyword.Groupuuid;
                            cmd.Parameters[CpcPlanId].Value = mkeyword.CpcPlanId;
                            cmd.Parameters[GroupID].Value = mkeyword.GroupID;
                            cmd.Parameters[CpcId].Value = mkeyword.CpcId;
                            // IsNew is derived from Tag rather than taken from the model: 1 when
                            // Tag is NewOnline or HideOnline, 0 for any other Tag. A model with
                            // IsNew 1 and some other Tag is therefore stored with IsNew 0.
                            cmd.Parameters[IsNew].Value = (mkeyword.Tag == MelrorixEnum.OnlineType.NewOnline || mkeyword.Tag == MelrorixEnum.OnlineType.HideOnline ? 1 : 0);
                            // Enums are stored as their integer values. Status alone is cast to
                            // short rather than int.
                            cmd.Parameters[LocalState].Value = (int)mkeyword.LocalState;
                            cmd.Parameters[Tag].Value = (int)mkeyword.Tag;
                            cmd.Parameters[TagBackup].Value = (int)mkeyword.TagBackup;
                            cmd.Parameters[PriceBackup].Value = mkeyword.PriceBackup;
                            cmd.Parameters[VisitUrlBackup].Value = mkeyword.VisitUrlBackup;
                            cmd.Parameters[MobileVisitUrlBackup].Value = mkeyword.MobileVisitUrlBackup;
                            cmd.Parameters[MatchTypeBackup].Value = (int)mkeyword.MatchTypeBackup;
                            // Booleans are written as 1 or 0 rather than as bool values, which
                            // matches the ToBool conversion used when reading.
                            cmd.Parameters[PauseBackup].Value = (mkeyword.PauseBackup ? 1 : 0);
                            cmd.Parameters[IsGroupPriceBackup].Value = (mkeyword.IsGroupPriceBackup ? 1 : 0);
                            cmd.Parameters[RepeatTag].Value = mkeyword.RepeatTag;
                            cmd.Parameters[PriceTag].Value = (int)mkeyword.PriceTag;
                            cmd.Parameters[VisitUrlTag].Value = (int)mkeyword.VisitUrlTag;
                            cmd.Parameters[MobileVisitUrlTag].Value = (int)mkeyword.MobileVisitUrlTag;
                            cmd.Parameters[MatchTypeTag].Value = (int)mkeyword.MatchTypeTag;
                            cmd.Parameters[PauseTag].Value = (int)mkeyword.PauseTag;
                            cmd.Parameters[IsGroupPriceTag].Value = (int)mkeyword.IsGroupPriceTag;
                            cmd.Parameters[Cpc].Value = mkeyword.Cpc;
                            cmd.Parameters[Price].Value = mkeyword.Price;
                            // Both URLs pass through MyTools.GetFormatUrl before they are stored,
                            // while VisitUrlBackup and MobileVisitUrlBackup above are stored
                            // exactly as given.
                            cmd.Parameters[VisitUrl].Value = MyTools.GetFormatUrl(mkeyword.VisitUrl);
                            cmd.Parameters[MobileVisitUrl].Value = MyTools.GetFormatUrl(mkeyword.MobileVisitUrl);
                            cmd.Parameters[MatchType].Value = (int)mkeyword.MatchType;
                            cmd.Parameters[Pause].Value = (mkeyword.Pause ? 1 : 0);
                            cmd.Parameters[Status].Value = (short)mkeyword.Status;
                            cmd.Parameters[IsGroupPrice].Value = (mkeyword.IsGroupPrice ? 1 : 0);
                            cmd.Parameters[IsShow].Value = mkeyword.IsShow;
                            cmd.Parameters[IsNotInsert].Value = (mkeyword.IsNotInsert);
                            cmd.Parameters[CpcQuality].Value = mkeyword.CpcQuality;
                            cmd.Parameters[CpcMobileQuality].Value = mkeyword.CpcMobileQuality;
                            // Times are written as text in the "s" sortable pattern,
                            // yyyy-MM-ddTHH:mm:ss. That pattern has no time zone and no fractions
                            // of a second, so sub-second precision is not stored.
                            cmd.Parameters[CreateTime].Value = mkeyword.CreateTime.ToString("s");
                            cmd.Parameters[UpdateTime].Value = mkeyword.UpdateTime.ToString("s");

                            cmd.Parameters[RCost].Value = mkeyword.RCost;
                            cmd.Parameters[RCpc].Value = mkeyword.RCpc;
                            cmd.Parameters[RClick].Value = mkeyword.RClick;
                            cmd.Parameters[RImpression].Value = mkeyword.RImpression;
                            cmd.Parameters[RCtr].Value = mkeyword.RCtr;
                            cmd.Parameters[NotShowReason].Value = mkeyword.NotShowReason;
                            cmd.Parameters[NotInsertReason].Value = mkeyword.NotInsertReason;
                            cmd.Parameters[AuditFailedReason].Value = mkeyword.AuditFailedReason;
                            cmd.Parameters[Color].Value = mkeyword.Color;
                            cmd.Parameters[ColorBackup].Value = mkeyword.ColorBackup;
                            cmd.Parameters[ColorTag].Value = (int)mkeyword.ColorTag;
                            cmd.Parameters[ClickValue].Value = mkeyword.ClickValue;
                            cmd.Parameters[AppInvokeUrl].Value = mkeyword.AppInvokeUrl;
                            cmd.Parameters[AppInvokeUrlBackup].Value = mkeyword.AppInvokeUrlBackup;
                            cmd.Parameters[AppInvokeUrlTag].Value = (int)mkeyword.AppInvokeUrlTag;
                            cmd.Parameters[AppPackage].Value = mkeyword.AppPackage;
                            cmd.Parameters[AppPackageBackup].Value = mkeyword.AppPackageBackup;
                            cmd.Parameters[AppPackageTag].Value = (int)mkeyword.AppPackageTag;
                            // Each row executes separately inside the open transaction. An error
                            // on any row jumps to the catch, which rolls back every row inserted
                            // so far.
                            cmd.ExecuteNonQuery();
                            // Group uuids are collected only when a recount is wanted; with
                            // ifCountStatus false the set stays empty and no recount runs.
                            if (ifCountStatus)
                            {
                                hsGroupuuids.Add(mkeyword.Groupuuid);
                            }
                            if (insertAsyncCallbackEvent != null)
                            {
                                // CurrentNumber advances only when a callback exists. With 12000
                                // rows, Doing reports go out at 5000 and 10000, and the final
                                // report after the commit sets CurrentNumber to 12000.
                                if (++result.CurrentNumber % 5000 == 0)
                                {
                                    insertAsyncCallbackEvent(new MyAsyncResult(result));
                                }
                            }
                        }
                    }
                    MyLog.DalSqlite.Print.Debug("Commit Insert KeyWord");
                    // The recount below runs only after this commit, so it works on the rows this
                    // call has added.
                    transaction.Commit();
                    MyLog.DalSqlite.Print.Debug("End Insert KeyWord");
                    //重新统计质量度样式和投放样式
                    if (ifCountStatus && hsGroupuuids != null && hsGroupuuids.Count > 0)
                    {
                        List<string> groupuuids = hsGroupuuids.ToList();
                        // Both recounts receive the same list of distinct group uuids gathered in
                        // the loop.
                        DOther.UpdateLocalStateCount(key, groupuuids);
                        DOther.UpdateTagCount(key, groupuuids);
                    }
                    // Success is reported with CurrentNumber forced to Totality, even when no
                    // progress report fired during the loop.
                    result.State = InsertAsyncCallbackEventResult.StateType.Succeed;
                    result.CurrentNumber = result.Totality;
                    if (insertAsyncCallbackEvent != null)
                    {
                        insertAsyncCallbackEvent(new MyAsyncResult(result));
                    }
                }
                catch (System.Exception ex)
                {
                    // Every failure is logged, rolled back and reported as Faild through the
                    // callback. Only an error whose message contains "database or disk is full" is
                    // rethrown, so without a callback the caller sees no sign of any other
                    // failure.
                    MyLog.DalSqlite.Print.Error("Rollback Insert KeyWord", ex);
                    transaction.Rollback();
                    result.State = InsertAsyncCallbackEventResult.StateType.Faild;
                    if (insertAsyncCallbackEvent != null)
                    {
                        insertAsyncCallbackEvent(new MyAsyncResult(result));
                    }
                    if (ex.Message.Contains("database or disk is full"))
                    {
                        throw ex;
                    }
                }
                finally
                {
                    // ReleaseMemory asks SQLite to free the memory it can give back on this
                    // connection, and it runs after success and failure alike.
                    conn.ReleaseMemory();
                }
            }
            sw.Stop();
        }
        //改
        public void Update(DBKey key, List<MKeyWord> list, AsyncCallback updateAsyncCallbackEvnet, bool ifCountStatus = true)
        {
            // Applies one UPDATE statement to every model, built from the IsEnabled_* flags of the
            // first model, and matches rows by KeyWorduuid. Values are bound by position in the
            // loop, so every model must enable exactly the same fields as the first one for them
            // to land in the right columns. A null or empty list returns at once, with no
            // callback.
            if (list == null || list.Count < 1)
            {
                return;
            }
            MyLog.DalSqlite.Print.Debug("Begin Update KeyWord");
            // Tag in the result is EnumUpdateQualityWinnersProgressType on every call of this
            // method, whatever fields are being updated.
            UpdateAsyncCallbackEvnetResult result = new UpdateAsyncCallbackEvnetResult() { State = UpdateAsyncCallbackEvnetResult.StateType.Doing, Totality = list.Count, Tag = EnumUpdateQualityProgressType.EnumUpdateQualityWinnersProgressType };
            // The command is created from the connection before the lock is taken. It is disposed
            // in the finally block inside the lock.
            SQLiteConnection conn = ManagerConnection.GetSQLiteConnection(key);
            SQLiteCommand cmd = conn.CreateCommand();
            // Locking the connection object means that, on this connection, the transaction does
            // not overlap with another Update or with a Delete, which locks the same object.
            lock (conn)
            {
            DbTransaction transaction = conn.BeginTransaction();
            try
            {
                HashSet<string> hsGroupuuids = new HashSet<string>();
                string KeyWorduuid = EKeyWord.KeyWorduuid.ToString(), Groupuuid = EKeyWord.Groupuuid.ToString(), Planuuid = EKeyWord.Planuuid.ToString(), CpcPlanId = EKeyWord.CpcPlanId.ToString(), GroupID = EKeyWord.GroupID.ToString(), CpcId = EKeyWord.CpcId.ToString(),
                IsNew = EKeyWord.IsNew.ToString(), Tag = EKeyWord.Tag.ToString(), LocalState = EKeyWord.LocalState.ToString(), RepeatTag = EKeyWord.RepeatTag.ToString(), PriceTag = EKeyWord.PriceTag.ToString(), VisitUrlTag = EKeyWord.VisitUrlTag.ToString(),
                MobileVisitUrlTag = EKeyWord.MobileVisitUrlTag.ToString(), MatchTypeTag = EKeyWord.MatchTypeTag.ToString(), PauseTag = EKeyWord.PauseTag.ToString(), IsGroupPriceTag = EKeyWord.IsGroupPriceTag.ToString(), Cpc = EKeyWord.Cpc.ToString(), Price = EKeyWord.Price.ToString(),
                VisitUrl = EKeyWord.VisitUrl.ToString(), MobileVisitUrl = EKeyWord.MobileVisitUrl.ToString(), MatchType = EKeyWord.MatchType.ToString(), Pause = EKeyWord.Pause.ToString(), Status = EKeyWord.Status.ToString(), IsGroupPrice = EKeyWord.IsGroupPrice.ToString(),
                IsShow = EKeyWord.IsShow.ToString(), IsNotInsert = EKeyWord.IsNotInsert.ToString(), CpcQuality = EKeyWord.CpcQuality.ToString(), CpcMobileQuality = EKeyWord.CpcMobileQuality.ToString(), CreateTime = EKeyWord.CreateTime.ToString(), UpdateTime = EKeyWord.UpdateTime.ToString(),
                RCost = EKeyWord.RCost.ToString(), RCpc = EKeyWord.RCpc.ToString(), RClick = EKeyWord.RClick.ToString(), RImpression = EKeyWord.RImpression.ToString(), RCtr = EKeyWord.RCtr.ToString(), TagBackup = EKeyWord.TagBackup.ToString(),
                PriceBackup = EKeyWord.PriceBackup.ToString(), VisitUrlBackup = EKeyWord.VisitUrlBackup.ToString(), MobileVisitUrlBackup = EKeyWord.MobileVisitUrlBackup.ToString(),
                MatchTypeBackup = EKeyWord.MatchTypeBackup.ToString(), PauseBackup = EKeyWord.PauseBackup.ToString(),
                IsGroupPriceBackup = EKeyWord.IsGroupPriceBackup.ToString(), NotShowReason = EKeyWord.NotShowReason.ToString(), NotInsertReason = EKeyWord.NotInsertReason.ToString(), AuditFailedReason = EKeyWord.AuditFailedReason.ToString(), Color = EKeyWord.Color.ToString(), ColorBackup = EKeyWord.ColorBackup.ToString(), ColorTag = EKeyWord.ColorTag.ToString(), ClickValue = EKeyWord.ClickValue.ToString(),
                AppInvokeUrl = EKeyWord.AppInvokeUrl.ToString(), AppInvokeUrlBackup = EKeyWord.AppInvokeUrlBackup.ToString(), AppInvokeUrlTag = EKeyWord.AppInvokeUrlTag.ToString(), AppPackage = EKeyWord.AppPackage.ToString(), AppPackageBackup = EKeyWord.AppPackageBackup.ToString(), AppPackageTag = EKeyWord.AppPackageTag.ToString();
                //数据模型
                MKeyWord firstModel = list[0];

                // The statement is built once from the first model. Each enabled field adds
                // name=@name to the text and one parameter to ps, in the same order.
                StringBuilder sql = new StringBuilder(2048);
                List<SQLiteParameter> ps = new List<SQLiteParameter>();
                sql.Append("UPDATE [KeyWord] SET ");

                // KeyWorduuid is the first parameter even though @KeyWorduuid appears last in the
                // text, in the WHERE clause; the row loop relies on it being at index 0.
                ps.Add(new SQLiteParameter() { ParameterName = KeyWorduuid, Value = firstModel.KeyWorduuid });
                // If the first model enables only Price and Pause, the text becomes "UPDATE
                // [KeyWord] SET Price=@Price,Pause=@Pause WHERE KeyWorduuid=@KeyWorduuid", with
                // parameters KeyWorduuid, Price and Pause at indexes 0, 1 and 2.
                if (firstModel.IsEnabled_Planuuid)
                {
                    sql.Append(Planuuid + "=@" + Planuuid + ",");
                    ps.Add(new SQLiteParameter() { ParameterName = Planuuid, Value = firstModel.Planuuid });
                }
                if (firstModel.IsEnabled_Groupuuid)
                {
                    sql.Append(Groupuuid + "=@" + Groupuuid + ",");
                    ps.Add(new SQLiteParameter() { ParameterName = Groupuuid, Value = firstModel.Groupuuid });
                }
                if (firstModel.IsEnabled_CpcPlanId)
                {
                    sql.Append(CpcPlanId + "=@" + CpcPlanId + ",");
                    ps.Add(new SQLiteParameter() { ParameterName = CpcPlanId, Value = firstModel.CpcPlanId });
                }
                if (firstModel.IsEnabled_GroupID)
                {
                    sql.Append(GroupID + "=@" + GroupID + ",");
                    ps.Add(new SQLiteParameter() { ParameterName = GroupID, Value = firstModel.GroupID });
                }
                if (firstModel.IsEnabled_CpcId)
                {
                    sql.Append(CpcId + "=@" + CpcId + ",");
                    ps.Add(new SQLiteParameter() { ParameterName = CpcId, Value = firstModel.CpcId });
                }
                if (firstModel.IsEnabled_IsNew)
                {
                    sql.Append(IsNew + "=@" + IsNew + ",");
                    ps.Add(new SQLiteParameter() { ParameterName = IsNew, Value = firstModel.IsNew });
                }
                if (firstModel.IsEnabled_LocalState)
                {
                    sql.Append(LocalState + "=@" + LocalState + ",");
                    ps.Add(new SQLiteParameter() { ParameterName = LocalState, Value = (int)firstModel.LocalState });
                }
                if (firstModel.IsEnabled_Tag)
                {
                    sql.Append(Tag + "=@" + Tag + ",");
                    ps.Add(new SQLiteParameter() { ParameterName = Tag, Value = (int)firstModel.Tag });
                }
                if (firstModel.IsEnabled_RepeatTag)
                {
                    sql.Append(RepeatTag + "=@" + RepeatTag + ",");
                    ps.Add(new SQLiteParameter() { ParameterName = RepeatTag, Value = firstModel.RepeatTag });
                }
                if (firstModel.IsEnabled_PriceTag)
                {
                    sql.Append(PriceTag + "=@" + PriceTag + ",");
                    ps.Add(new SQLiteParameter() { ParameterName = PriceTag, Value = (int)firstModel.PriceTag });
                }
                if (firstModel.IsEnabled_VisitUrlTag)
                {
                    sql.Append(VisitUrlTag + "=@" + VisitUrlTag + ",");
                    ps.Add(new SQLiteParameter() { ParameterName = VisitUrlTag, Value = (int)firstModel.VisitUrlTag });
                }
                if (firstModel.IsEnabled_MobileVisitUrlTag)
                {
                    sql.Append(MobileVisitUrlTag + "=@" + MobileVisitUrlTag + ",");
                    ps.Add(new SQLiteParameter() { ParameterName = MobileVisitUrlTag, Value = (int)firstModel.MobileVisitUrlTag });
                }
                if (firstModel.IsEnabled_MatchTypeTag)
                {
                    sql.Append(MatchTypeTag + "=@" + MatchTypeTag + ",");
                    ps.Add(new SQLiteParameter() { ParameterName = MatchTypeTag, Value = (int)firstModel.MatchTypeTag });
                }
                if (firstModel.IsEnabled_PauseTag)
                {
                    sql.Append(PauseTag + "=@" + PauseTag + ",");
                    ps.Add(new SQLiteParameter() { ParameterName = PauseTag, Value = (int)firstModel.PauseTag });
                }
                if (firstModel.IsEnabled_IsGroupPriceTag)
                {
                    sql.Append(IsGroupPriceTag + "=@" + IsGroupPriceTag + ",");
                    ps.Add(new SQLiteParameter() { ParameterName = IsGroupPriceTag, Value = (int)firstModel.IsGroupPriceTag });
                }
                if (firstModel.IsEnabled_Cpc)
                {
                    sql.Append(Cpc + "=@" + Cpc + ",");
                    ps.Add(new SQLiteParameter() { ParameterName = Cpc, Value = firstModel.Cpc });
                }
                if (firstModel.IsEnabled_Price)
                {
                    sql.Append(Price + "=@" + Price + ",");
                    ps.Add(new SQLiteParameter() { ParameterName = Price, Value = firstModel.Price });
                }
                if (firstModel.IsEnabled_VisitUrl)
                {
                    sql.Append(VisitUrl + "=@" + VisitUrl + ",");
                    // URLs are normalised with MyTools.GetFormatUrl, as in Insert and again in the
                    // row loop below.
                    ps.Add(new SQLiteParameter() { ParameterName = VisitUrl, Value = MyTools.GetFormatUrl(firstModel.VisitUrl) });
                }
                if (firstModel.IsEnabled_MobileVisitUrl)
                {
                    sql.Append(MobileVisitUrl + "=@" + MobileVisitUrl + ",");
                    ps.Add(new SQLiteParameter() { ParameterName = MobileVisitUrl, Value = MyTools.GetFormatUrl(firstModel.MobileVisitUrl) });
                }
                if (firstModel.IsEnabled_MatchType)
                {
                    sql.Append(MatchType + "=@" + MatchType + ",");
                    ps.Add(new SQLiteParameter() { ParameterName = MatchType, Value = (int)firstModel.MatchType });
                }
                if (firstModel.IsEnabled_Pause)
                {
                    sql.Append(Pause + "=@" + Pause + ",");
                    ps.Add(new SQLiteParameter() { ParameterName = Pause, Value = firstModel.Pause });
                }
                if (firstModel.IsEnabled_Status)
                {
                    sql.Append(Status + "=@" + Status + ",");
                    ps.Add(new SQLiteParameter() { ParameterName = Status, Value = (int)firstModel.Status });
                }
                if (firstModel.IsEnabled_IsGroupPrice)
                {
                    sql.Append(IsGroupPrice + "=@" + IsGroupPrice + ",");
                    ps.Add(new SQLiteParameter() { ParameterName = IsGroupPrice, Value = firstModel.IsGroupPrice });
                }
                if (firstModel.IsEnabled_IsShow)
                {
                    sql.Append(IsShow + "=@" + IsShow + ",");
                    ps.Add(new SQLiteParameter() { ParameterName = IsShow, Value = firstModel.IsShow });
                }
                if (firstModel.IsEnabled_IsNotInsert)
                {
                    sql.Append(IsNotInsert + "=@" + IsNotInsert + ",");
                    ps.Add(new SQLiteParameter() { ParameterName = IsNotInsert, Value = firstModel.IsNotInsert });
                }
                if (firstModel.IsEnabled_CpcQuality)
                {
                    sql.Append(CpcQuality + "=@" + CpcQuality + ",");
                    ps.Add(new SQLiteParameter() { ParameterName = CpcQuality, Value = firstModel.CpcQuality });
                }
                if (firstModel.IsEnabled_CpcMobileQuality)
                {
                    sql.Append(CpcMobileQuality + "=@" + CpcMobileQuality + ",");
                    ps.Add(new SQLiteParameter() { ParameterName = CpcMobileQuality, Value = firstModel.CpcMobileQuality });
                }
                if (firstModel.IsEnabled_CreateTime)
                {
                    sql.Append(CreateTime + "=@" + CreateTime + ",");
                    // The values given here only seed the parameters. The loop overwrites each of
                    // them for every model, including the first, and writes times as "s" pattern
                    // strings.
                    ps.Add(new SQLiteParameter() { ParameterName = CreateTime, Value = firstModel.CreateTime });
                }
                if (firstModel.IsEnabled_UpdateTime)
                {
                    sql.Append(UpdateTime + "=@" + UpdateTime + ",");
                    ps.Add(new SQLiteParameter() { ParameterName = UpdateTime, Value = firstModel.UpdateTime });
                }
                if (firstModel.IsEnabled_RCost)
                {
                    sql.Append(RCost + "=@" + RCost + ",");
                    ps.Add(new SQLiteParameter() { ParameterName = RCost, Value = firstModel.RCost });
                }
                if (firstModel.IsEnabled_RCpc)
                {
                    sql.Append(RCpc + "=@" + RCpc + ",");
                    ps.Add(new SQLiteParameter() { ParameterName = RCpc, Value = firstModel.RCpc });
                }
                if (firstModel.IsEnabled_RClick)
                {
                    sql.Append(RClick + "=@" + RClick + ",");
                    ps.Add(new SQLiteParameter() { ParameterName = RClick, Value = firstModel.RClick });
                }
                if (firstModel.IsEnabled_RImpression)
                {
                    sql.Append(RImpression + "=@" + RImpression + ",");
                    ps.Add(new SQLiteParameter() { ParameterName = RImpression, Value = firstModel.RImpression });
                }
                if (firstModel.IsEnabled_RCtr)
                {
                    sql.Append(RCtr + "=@" + RCtr + ",");
                    ps.Add(new SQLiteParameter() { ParameterName = RCtr, Value = firstModel.RCtr });
                }
                if (firstModel.IsEnabled_TagBackup)
                {
                    sql.Append(TagBackup + "=@" + TagBackup + ",");
                    ps.Add(new SQLiteParameter() { ParameterName = TagBackup, Value = (int)firstModel.TagBackup });
                }
                if (firstModel.IsEnabled_PriceBackup)
                {
                    sql.Append(PriceBackup + "=@" + PriceBackup + ",");
                    ps.Add(new SQLiteParameter() { ParameterName = PriceBackup, Value = firstModel.PriceBackup });
                }
                if (firstModel.IsEnabled_VisitUrlBackup)
                {
                    sql.Append(VisitUrlBackup + "=@" + VisitUrlBackup + ",");
                    ps.Add(new SQLiteParameter() { ParameterName = VisitUrlBackup, Value = firstModel.VisitUrlBackup });
                }
                if (firstModel.IsEnabled_MobileVisitUrlBackup)
                {
                    sql.Append(MobileVisitUrlBackup + "=@" + MobileVisitUrlBackup + ",");
                    ps.Add(new SQLiteParameter() { ParameterName = MobileVisitUrlBackup, Value = firstModel.MobileVisitUrlBackup });
                }
                if (firstModel.IsEnabled_MatchTypeBackup)
                {
                    sql.Append(MatchTypeBackup + "=@" + MatchTypeBackup + ",");
                    ps.Add(new SQLiteParameter() { ParameterName = MatchTypeBackup, Value = (int)firstModel.MatchTypeBackup });
                }
                if (firstModel.IsEnabled_PauseBackup)
                {
                    sql.Append(PauseBackup + "=@" + PauseBackup + ",");
                    ps.Add(new SQLiteParameter() { ParameterName = PauseBackup, Value = firstModel.PauseBackup });
                }
                if (firstModel.IsEnabled_IsGroupPriceBackup)
                {
                    sql.Append(IsGroupPriceBackup + "=@" + IsGroupPriceBackup + ",");
                    ps.Add(new SQLiteParameter() { ParameterName = IsGroupPriceBackup, Value = firstModel.IsGroupPriceBackup });
                }
                if (firstModel.IsEnable_NotShowReason)
                {
                    sql.Append(NotShowReason + "=@" + NotShowReason + ",");
                    ps.Add(new SQLiteParameter() { ParameterName = NotShowReason, Value = firstModel.NotShowReason });
                }
                if (firstModel.IsEnable_NotInsertReason)
                {
                    sql.Append(NotInsertReason + "=@" + NotInsertReason + ",");
                    ps.Add(new SQLiteParameter() { ParameterName = NotInsertReason, Value = firstModel.NotInsertReason });
                }
                if (firstModel.IsEnable_AuditFailedReason)
                {
                    sql.Append(AuditFailedReason + "=@" + AuditFailedReason + ",");
                    ps.Add(new SQLiteParameter() { ParameterName = AuditFailedReason, Value = firstModel.AuditFailedReason });
                }
                if (firstModel.IsEnabled_Color)
                {
                    sql.Append(Color + "=@" + Color + ",");
                    ps.Add(new SQLiteParameter() { ParameterName = Color, Value = firstModel.Color });
                }
                if (firstModel.IsEnabled_ColorBackup)
                {
                    sql.Append(ColorBackup + "=@" + ColorBackup + ",");
                    ps.Add(new SQLiteParameter() { ParameterName = ColorBackup, Value = firstModel.ColorBackup });
                }
                if (firstModel.IsEnabled_ColorTag)
                {
                    sql.Append(ColorTag + "=@" + ColorTag + ",");
                    ps.Add(new SQLiteParameter() { ParameterName = ColorTag, Value = firstModel.ColorTag });
                }
                if (firstModel.IsEnabled_ClickValue)
                {
                    sql.Append(ClickValue + "=@" + ClickValue + ",");
                    ps.Add(new SQLiteParameter() { ParameterName = ClickValue, Value = firstModel.ClickValue });
                }
                if (firstModel.IsEnabled_AppInvokeUrl)
                {
                    sql.Append(AppInvokeUrl + "=@" + AppInvokeUrl + ",");
                    ps.Add(new SQLiteParameter() { ParameterName = AppInvokeUrl, Value = firstModel.AppInvokeUrl });
                }
                if (firstModel.IsEnabled_AppInvokeUrlBackup)
                {
                    sql.Append(AppInvokeUrlBackup + "=@" + AppInvokeUrlBackup + ",");
                    ps.Add(new SQLiteParameter() { ParameterName = AppInvokeUrlBackup, Value = firstModel.AppInvokeUrlBackup });
                }
                if (firstModel.IsEnabled_AppInvokeUrlTag)
                {
                    sql.Append(AppInvokeUrlTag + "=@" + AppInvokeUrlTag + ",");
                    ps.Add(new SQLiteParameter() { ParameterName = AppInvokeUrlTag, Value = (int)firstModel.AppInvokeUrlTag });
                }
                if (firstModel.IsEnabled_AppPackage)
                {
                    sql.Append(AppPackage + "=@" + AppPackage + ",");
                    ps.Add(new SQLiteParameter() { ParameterName = AppPackage, Value = firstModel.AppPackage });
                }
                if (firstModel.IsEnabled_AppPackageBackup)
                {
                    sql.Append(AppPackageBackup + "=@" + AppPackageBackup + ",");
                    ps.Add(new SQLiteParameter() { ParameterName = AppPackageBackup, Value = firstModel.AppPackageBackup });
                }
                if (firstModel.IsEnabled_AppPackageTag)
                {
                    sql.Append(AppPackageTag + "=@" + AppPackageTag + ",");
                    ps.Add(new SQLiteParameter() { ParameterName = AppPackageTag, Value = (int)firstModel.AppPackageTag });
                }
                // If no field is enabled, no comma is removed and WHERE follows SET directly, so
                // the statement fails to prepare. The catch then rolls back and reports Faild.
                if (sql.ToString().EndsWith(","))
                {
                    sql.Remove(sql.Length - 1, 1);
                }

                // The WHERE matches a single keyword id. A model whose KeyWorduuid is not in the
                // table updates no row and raises no error.
                sql.Append(" WHERE " + EKeyWord.KeyWorduuid.ToString() + "=@" + EKeyWord.KeyWorduuid.ToString());
                cmd.CommandText = sql.ToString();
                // AddRange keeps the order of ps, which is what lets the positional indexes in the
                // loop line up with the parameter names.
                cmd.Parameters.AddRange(ps.ToArray());
                cmd.Prepare();
                foreach (var mkeyword in list)
                {
                    // index walks the parameters in the order they were added: 0 for KeyWorduuid,
                    // then one step per enabled field. Each if below must stay in the same order
                    // as its twin in the builder above.
                    int index = 0;
                    cmd.Parameters[index++].Value = mkeyword.KeyWorduuid;
                    if (mkeyword.IsEnabled_Planuuid)
                    {
                        cmd.Parameters[index++].Value = mkeyword.Planuuid;
                    }
                    if (mkeyword.IsEnabled_Groupuuid)
                    {
                        cmd.Parameters[index++].Value = mkeyword.Groupuuid;
                    }
                    if (mkeyword.IsEnabled_CpcPlanId)
                    {
                        cmd.Parameters[index++].Value = mkeyword.CpcPlanId;
                    }
                    if (mkeyword.IsEnabled_GroupID)
                    {
                        cmd.Parameters[index++].Value = mkeyword.GroupID;
                    }
                    if (mkeyword.IsEnabled_CpcId)
                    {
                        cmd.Parameters[index++].Value = mkeyword.CpcId;
                    }
                    if (mkeyword.IsEnabled_IsNew)
                    {
                        cmd.Parameters[index++].Value = mkeyword.IsNew;
                    }
                    if (mkeyword.IsEnabled_LocalState)
                    {
                        cmd.Parameters[index++].Value = (int)mkeyword.LocalState;
                    }
                    if (mkeyword.IsEnabled_Tag)
                    {
                        cmd.Parameters[index++].Value = (int)mkeyword.Tag;
                    }
                    if (mkeyword.IsEnabled_RepeatTag)
                    {
                        cmd.Parameters[index++].Value = mkeyword.RepeatTag;
                    }
                    if (mkeyword.IsEnabled_PriceTag)
                    {
                        cmd.Parameters[index++].Value = (int)mkeyword.PriceTag;
                    }
                    if (mkeyword.IsEnabled_VisitUrlTag)
                    {
                        cmd.Parameters[index++].Value = (int)mkeyword.VisitUrlTag;
                    }
                    if (mkeyword.IsEnabled_MobileVisitUrlTag)
                    {
                        cmd.Parameters[index++].Value = (int)mkeyword.MobileVisitUrlTag;
                    }
                    if (mkeyword.IsEnabled_MatchTypeTag)
                    {
                        cmd.Parameters[index++].Value = (int)mkeyword.MatchTypeTag;
                    }
                    if (mkeyword.IsEnabled_PauseTag)
                    {
                        cmd.Parameters[index++].Value = (int)mkeyword.PauseTag;
                    }
                    if (mkeyword.IsEnabled_IsGroupPriceTag)
                    {
                        cmd.Parameters[index++].Value = (int)mkeyword.IsGroupPriceTag;
                    }
                    if (mkeyword.IsEnabled_Cpc)
                    {
                        cmd.Parameters[index++].Value = mkeyword.Cpc;
                    }
                    if (mkeyword.IsEnabled_Price)
                    {
                        cmd.Parameters[index++].Value = mkeyword.Price;
                    }
                    if (mkeyword.IsEnabled_VisitUrl)
                    {
                        cmd.Parameters[index++].Value = MyTools.GetFormatUrl(mkeyword.VisitUrl);
                    }
                    if (mkeyword.IsEnabled_MobileVisitUrl)
                    {
                        cmd.Parameters[index++].Value = MyTools.GetFormatUrl(mkeyword.MobileVisitUrl);
                    }
                    if (mkeyword.IsEnabled_MatchType)
                    {
                        cmd.Parameters[index++].Value = (int)mkeyword.MatchType;
                    }
                    if (mkeyword.IsEnabled_Pause)
                    {
                        cmd.Parameters[index++].Value = mkeyword.Pause;
                    }
                    if (mkeyword.IsEnabled_Status)
                    {
                        cmd.Parameters[index++].Value = (int)mkeyword.Status;
                    }
                    if (mkeyword.IsEnabled_IsGroupPrice)
                    {
                        cmd.Parameters[index++].Value = mkeyword.IsGroupPrice;
                    }
                    if (mkeyword.IsEnabled_IsShow)
                    {
                        cmd.Parameters[index++].Value = mkeyword.IsShow;
                    }
                    if (mkeyword.IsEnabled_IsNotInsert)
                    {
                        cmd.Parameters[index++].Value = mkeyword.IsNotInsert;
                    }
                    if (mkeyword.IsEnabled_CpcQuality)
                    {
                        cmd.Parameters[index++].Value = mkeyword.CpcQuality;
                    }
                    if (mkeyword.IsEnabled_CpcMobileQuality)
                    {
                        cmd.Parameters[index++].Value = mkeyword.CpcMobileQuality;
                    }
                    if (mkeyword.IsEnabled_CreateTime)
                    {
                        // Times are bound here as "s" pattern strings, the same text form Insert
                        // writes.
                        cmd.Parameters[index++].Value = mkeyword.CreateTime.ToString("s");
                    }
                    if (mkeyword.IsEnabled_UpdateTime)
                    {
                        cmd.Parameters[index++].Value = mkeyword.UpdateTime.ToString("s");
                    }
                    if (mkeyword.IsEnabled_RCost)
                    {
                        cmd.Parameters[index++].Value = mkeyword.RCost;
                    }
                    if (mkeyword.IsEnabled_RCpc)
                    {
                        cmd.Parameters[index++].Value = mkeyword.RCpc;
                    }
                    if (mkeyword.IsEnabled_RClick)
                    {
                        cmd.Parameters[index++].Value = mkeyword.RClick;
                    }
                    if (mkeyword.IsEnabled_RImpression)
                    {
                        cmd.Parameters[index++].Value = mkeyword.RImpression;
                    }
                    if (mkeyword.IsEnabled_RCtr)
                    {
                        cmd.Parameters[index++].Value = mkeyword.RCtr;
                    }
                    if (mkeyword.IsEnabled_TagBackup)
                    {
                        cmd.Parameters[index++].Value = (int)mkeyword.TagBackup;
                    }
                    if (mkeyword.IsEnabled_PriceBackup)
                    {
                        cmd.Parameters[index++].Value = mkeyword.PriceBackup;
                    }
                    if (mkeyword.IsEnabled_VisitUrlBackup)
                    {
                        cmd.Parameters[index++].Value = mkeyword.VisitUrlBackup;
                    }
                    if (mkeyword.IsEnabled_MobileVisitUrlBackup)
                    {
                        cmd.Parameters[index++].Value = mkeyword.MobileVisitUrlBackup;
                    }
                    if (mkeyword.IsEnabled_MatchTypeBackup)
                    {
                        cmd.Parameters[index++].Value = (int)mkeyword.MatchTypeBackup;
                    }
                    if (mkeyword.IsEnabled_PauseBackup)
                    {
                        cmd.Parameters[index++].Value = mkeyword.PauseBackup;
                    }
                    if (mkeyword.IsEnabled_IsGroupPriceBackup)
                    {
                        cmd.Parameters[index++].Value = mkeyword.IsGroupPriceBackup;
                    }
                    if (mkeyword.IsEnable_NotShowReason)
                    {
                        cmd.Parameters[index++].Value = mkeyword.NotShowReason;
                    }
                    if (mkeyword.IsEnable_NotInsertReason)
                    {
                        cmd.Parameters[index++].Value = mkeyword.NotInsertReason;
                    }
                    if (mkeyword.IsEnable_AuditFailedReason)
                    {
                        cmd.Parameters[index++].Value = mkeyword.AuditFailedReason;
                    }
                    if (mkeyword.IsEnabled_Color)
                    {
                        cmd.Parameters[index++].Value = mkeyword.Color;
                    }
                    if (mkeyword.IsEnabled_ColorBackup)
                    {
                        cmd.Parameters[index++].Value = mkeyword.ColorBackup;
                    }
                    if (mkeyword.IsEnabled_ColorTag)
                    {
                        cmd.Parameters[index++].Value = (int)mkeyword.ColorTag;
                    }
                    if (mkeyword.IsEnabled_ClickValue)
                    {
                        cmd.Parameters[index++].Value = (int)mkeyword.ClickValue;
                    }
                    if (mkeyword.IsEnabled_AppInvokeUrl)
                    {
                        cmd.Parameters[index++].Value = mkeyword.AppInvokeUrl;
                    }
                    if (mkeyword.IsEnabled_AppInvokeUrlBackup)
                    {
                        cmd.Parameters[index++].Value = mkeyword.AppInvokeUrlBackup;
                    }
                    if (mkeyword.IsEnabled_AppInvokeUrlTag)
                    {
                        cmd.Parameters[index++].Value = (int)mkeyword.AppInvokeUrlTag;
                    }
                    if (mkeyword.IsEnabled_AppPackage)
                    {
                        cmd.Parameters[index++].Value = mkeyword.AppPackage;
                    }
                    if (mkeyword.IsEnabled_AppPackageBackup)
                    {
                        cmd.Parameters[index++].Value = mkeyword.AppPackageBackup;
                    }
                    if (mkeyword.IsEnabled_AppPackageTag)
                    {
                        cmd.Parameters[index++].Value = (int)mkeyword.AppPackageTag;
                    }
                    cmd.ExecuteNonQuery();
                    if (updateAsyncCallbackEvnet != null)
                    {
                        // Progress counts only when a callback exists, with one Doing report per
                        // 5000 rows, as in Insert.
                        if (++result.CurrentNumber % 5000 == 0)
                        {
                            updateAsyncCallbackEvnet(new MyAsyncResult(result));
                        }
                    }
                    // The model's Groupuuid is recorded even when IsEnabled_Groupuuid is false, so
                    // the recount uses whatever group value the model object holds.
                    if (ifCountStatus)
                    {
                        hsGroupuuids.Add(mkeyword.Groupuuid);
                    }
                }

                MyLog.DalSqlite.Print.Debug("Commit Update KeyWord");
                // The commit comes before the recount, so DOther works on the updated rows.
                transaction.Commit();
                MyLog.DalSqlite.Print.Debug("End Update KeyWord");
                //重新统计质量度样式和投放样式
                if (ifCountStatus && hsGroupuuids != null && hsGroupuuids.Count > 0)
                {
                    List<string> groupuuids = hsGroupuuids.ToList();
                    DOther.UpdateLocalStateCount(key, groupuuids);
                    DOther.UpdateTagCount(key, groupuuids);
                }
                result.State = UpdateAsyncCallbackEvnetResult.StateType.Succeed;
                result.CurrentNumber = result.Totality;
                if (updateAsyncCallbackEvnet != null)
                {
                    updateAsyncCallbackEvnet(new MyAsyncResult(result));
                }
            }
            catch (System.Exception ex)
            {
                // Failures are logged, rolled back and reported as Faild through the callback
                // only. Unlike Insert, nothing is rethrown here, a full disk included.
                MyLog.DalSqlite.Print.Error("Rollback Update KeyWord", ex);
                transaction.Rollback();
                result.State = UpdateAsyncCallbackEvnetResult.StateType.Faild;
                if (updateAsyncCallbackEvnet != null)
                {
                    updateAsyncCallbackEvnet(new MyAsyncResult(result));
                }
            }
            finally
            {
                // Only the command is disposed here. The transaction ended earlier through Commit
                // or Rollback.
                cmd.Dispose();
            }
            }
        }




        //删
        public void Delete(DBKey key, List<SqlWhere> wheres, AsyncCallback deleteAsyncCallbackEvnet)
        {
            // Removes the rows matching wheres in one transaction, under the same connection lock
            // as Update, then recounts the affected groups and reports through the callback. The
            // group uuids are read before the DELETE runs, because afterwards the matching rows,
            // and their Groupuuid values, are gone.
            MyLog.DalSqlite.Print.Debug("Begin Delete KeyWord");
            DeleteAsyncCallbackEvnetResult result = new DeleteAsyncCallbackEvnetResult() { State = DeleteAsyncCallbackEvnetResult.StateType.Doing };
            SQLiteConnection conn = ManagerConnection.GetSQLiteConnection(key);
            // The lock object is the connection that Update also locks, so on this connection the
            // two do not run their transactions at the same time.
            lock (conn)
            {
            // The transaction is begun on the connection, and the DELETE is then issued through
            // ManagerSqlite with the same key.
            DbTransaction transaction = conn.BeginTransaction();
            StringBuilder queryString = new StringBuilder();
            List<SQLiteParameter> ps = new List<SQLiteParameter>();
            try
            {
                queryString.Append("DELETE FROM [KeyWord] ");
                DbTools.GetWhere(wheres, ref queryString, ref ps);

                List<string> groupuuids = new List<string>();
                // With null wheres no group uuids are gathered, so no recount follows that delete.
                if (wheres != null)
                {
                    // GetDistinctGroupUuids builds its filter from the same wheres, so it finds
                    // the groups of the rows this DELETE matches. It returns null on failure,
                    // which the later null check allows for.
                    groupuuids = GetDistinctGroupUuids(key, wheres);
                }

                ManagerSqlite.ExecuteNonQuery(key, queryString.ToString(), ps.ToArray());
                MyLog.DalSqlite.Print.Debug("Commit Delete KeyWord");
                transaction.Commit();
                MyLog.DalSqlite.Print.Debug("End Delete KeyWord");

                // CurrentNumber is copied from Totality, which this method never assigns.
                result.State = DeleteAsyncCallbackEvnetResult.StateType.Succeed;
                result.CurrentNumber = result.Totality;
                // The recount runs after the commit and before the callback, so the callback fires
                // once the counts are rebuilt.
                if (groupuuids != null && groupuuids.Count > 0)
                {
                    DOther.UpdateLocalStateCount(key, groupuuids);
                    DOther.UpdateTagCount(key, groupuuids);
                }
                if (deleteAsyncCallbackEvnet != null)
                {
                    deleteAsyncCallbackEvnet(new MyAsyncResult(result));
                }
            }
            catch (System.Exception ex)
            {
                // The SQL text is logged with the exception, then the transaction is rolled back
                // and Faild is reported; nothing is rethrown.
                MyLog.DalSqlite.Print.Error("Rollback Delete KeyWord " + queryString?.ToString(), ex);
                transaction.Rollback();
                result.State = DeleteAsyncCallbackEvnetResult.StateType.Faild;
                if (deleteAsyncCallbackEvnet != null)
                {
                    deleteAsyncCallbackEvnet(new MyAsyncResult(result));
                }
            }
            }
        }

        /// <summary>
        /// Sets Tag to 3 on the existing keywords that share a RepeatTag with any given model, then
        /// inserts each model as a new row, all in one transaction. Returns the number of inserted
        /// rows, or -1 when an insert affects no row; in that case everything, the Tag update
        /// included, is rolled back. KeyWorduuid values are inserted as given, with no new id for 0
        /// as Insert does.
        /// </summary>
        public int Recommit(DBKey key, List<MKeyWord> mkeyword)
        {
            int result = 0;
            StringBuilder repeatTagList = new StringBuilder();
            // RepeatTag is an int, so only digits, signs and commas reach the SQL text. For tags 7
            // and 9 the builder holds "7,9,", and after the trailing comma is trimmed the
            // statement reads "update [KeyWord] set Tag=3 WHERE RepeatTag in (7,9)".
            foreach (var model in mkeyword)
            {
                repeatTagList.Append(model.RepeatTag + ",");
            }
            string updateSql = @"update [KeyWord] set Tag=3 WHERE RepeatTag in ({0})";
            repeatTagList.ToString().TrimEnd(',');
            updateSql = string.Format(updateSql, repeatTagList.ToString().TrimEnd(','));
            string recommitSql = @"INSERT INTO [KeyWord] (KeyWorduuid,Planuuid,Groupuuid,CpcPlanId
                                                 ,GroupID,CpcId,IsNew,LocalState,Tag
                                                 ,RepeatTag,PriceTag,VisitUrlTag,MobileVisitUrlTag
                                                 ,MatchTypeTag,PauseTag,IsGroupPriceTag,Cpc
                                                 ,Price,VisitUrl,MobileVisitUrl,MatchType,Pause
                                                 ,Status,IsGroupPrice,IsShow,IsNotInsert,CpcQuality
                                                 ,CpcMobileQuality,CreateTime,UpdateTime
                                                 ,RCost,RCpc,RClick,RImpression,RCtr,TagBackup
                                                 ,PriceBackup,VisitUrlBackup,MobileVisitUrlBackup
                                                 ,MatchTypeBackup,PauseBackup,IsGroupPriceBackup
                                                 ,NotShowReason,NotInsertReason,AuditFailedReason,Color,ColorBackup,ColorTag,ClickValue
                                                 ,AppInvokeUrl,AppInvokeUrlBackup,AppInvokeUrlTag,AppPackage,AppPackageBackup,AppPackageTag) 
                                          VALUES (@KeyWorduuid,@Planuuid,@Groupuuid,@CpcPlanId
                                                ,@GroupID,@CpcId,@IsNew,@LocalState
                                                ,@Tag,@RepeatTag,@PriceTag,@VisitUrlTag
                                                ,@MobileVisitUrlTag,@MatchTypeTag,@PauseTag
                                                ,@IsGroupPriceTag,@Cpc,@Price,@VisitUrl
                                                ,@MobileVisitUrl,@MatchType,@Pause,@Status
                                                ,@IsGroupPrice,@IsShow,@IsNotInsert,@CpcQuality,@CpcMobileQuality
                                                ,@CreateTime,@UpdateTime,@RCost,@RCpc,@RClick
                                                ,@RImpression,@RCtr,@TagBackup,@PriceBackup
                                                ,@VisitUrlBackup,@MobileVisitUrlBackup,@MatchTypeBackup
                                                ,@PauseBackup,@IsGroupPriceBackup,@NotShowReason,@NotInsertReason,@AuditFailedReason,@Color,@ColorBackup,@ColorTag,@ClickValue
                                                ,@AppInvokeUrl,@AppInvokeUrlBackup,@AppInvokeUrlTag,@AppPackage,@AppPackageBackup,@AppPackageTag);";
            // The Tag update and all the inserts share one command and one transaction on the
            // connection for this key.
            SQLiteConnection conn = ManagerConnection.GetSQLiteConnection(key);
            List<SQLiteParameter> updatePara = new List<SQLiteParameter>();
            using (SQLiteCommand cmd1 = new SQLiteCommand())//初始化command对象
            using (SQLiteTransaction recommitTransaction = conn.BeginTransaction())
            {
                cmd1.Transaction = recommitTransaction;
                cmd1.Connection = conn;
                cmd1.CommandText = updateSql;
                // The Tag update runs before the inserts, so it only touches rows that existed
                // before this call; the new rows keep the Tag of their model.
                cmd1.ExecuteNonQuery();
                cmd1.CommandText = recommitSql;
                List<string> listGroupuuid = new List<string>();
                // Parameters are created afresh for each model and cleared after its insert, so
                // every row is bound from scratch. The command is not prepared.
                foreach (var m in mkeyword)
                {
                    cmd1.Parameters.Add(new SQLiteParameter("KeyWorduuid", m.KeyWorduuid));
                    cmd1.Parameters.Add(new SQLiteParameter("Planuuid", m.Planuuid));
                    cmd1.Parameters.Add(new SQLiteParameter("Groupuuid", m.Groupuuid));
                    cmd1.Parameters.Add(new SQLiteParameter("CpcPlanId", m.CpcPlanId));
                    cmd1.Parameters.Add(new SQLiteParameter("GroupID", m.GroupID));
                    cmd1.Parameters.Add(new SQLiteParameter("CpcId", m.CpcId));
                    cmd1.Parameters.Add(new SQLiteParameter("IsNew", m.IsNew));
                    cmd1.Parameters.Add(new SQLiteParameter("LocalState", (int)m.LocalState));
                    cmd1.Parameters.Add(new SQLiteParameter("Tag", (int)m.Tag));
                    cmd1.Parameters.Add(new SQLiteParameter("RepeatTag", m.RepeatTag));
                    cmd1.Parameters.Add(new SQLiteParameter("PriceTag", (int)m.PriceTag));
                    cmd1.Parameters.Add(new SQLiteParameter("VisitUrlTag", (int)m.VisitUrlTag));
                    cmd1.Parameters.Add(new SQLiteParameter("MobileVisitUrlTag", (int)m.MobileVisitUrlTag));
                    cmd1.Parameters.Add(new SQLiteParameter("MatchTypeTag", (int)m.MatchTypeTag));
                    cmd1.Parameters.Add(new SQLiteParameter("PauseTag", (int)m.PauseTag));
                    cmd1.Parameters.Add(new SQLiteParameter("IsGroupPriceTag", (int)m.IsGroupPriceTag));
                    cmd1.Parameters.Add(new SQLiteParameter("Cpc", m.Cpc));
                    cmd1.Parameters.Add(new SQLiteParameter("Price", m.Price));
                    cmd1.Parameters.Add(new SQLiteParameter("VisitUrl", m.VisitUrl));
                    cmd1.Parameters.Add(new SQLiteParameter("MobileVisitUrl", m.MobileVisitUrl));
                    cmd1.Parameters.Add(new SQLiteParameter("MatchType", (int)m.MatchType));
                    cmd1.Parameters.Add(new SQLiteParameter("Pause", m.Pause));
                    cmd1.Parameters.Add(new SQLiteParameter("Status", m.Status));
                    cmd1.Parameters.Add(new SQLiteParameter("IsGroupPrice", m.IsGroupPrice));
                    cmd1.Parameters.Add(new SQLiteParameter("IsShow", m.IsShow));
                    cmd1.Parameters.Add(new SQLiteParameter("IsNotInsert", m.IsNotInsert));
                    cmd1.Parameters.Add(new SQLiteParameter("CpcQuality", m.CpcQuality));
                    cmd1.Parameters.Add(new SQLiteParameter("CpcMobileQuality", m.CpcMobileQuality));
                    // CreateTime and UpdateTime are passed as DateTime values here, while Insert
                    // and Update pass "s" pattern strings. The stored text therefore follows the
                    // provider's own DateTime conversion.
                    cmd1.Parameters.Add(new SQLiteParameter("CreateTime", m.CreateTime));
                    cmd1.Parameters.Add(new SQLiteParameter("UpdateTime", m.UpdateTime));
                    cmd1.Parameters.Add(new SQLiteParameter("RCost", m.RCost));
                    cmd1.Parameters.Add(new SQLiteParameter("RCpc", m.RCpc));
                    cmd1.Parameters.Add(new SQLiteParameter("RClick", m.RClick));
                    cmd1.Parameters.Add(new SQLiteParameter("RImpression", m.RImpression));
                    cmd1.Parameters.Add(new SQLiteParameter("RCtr", m.RCtr));
                    cmd1.Parameters.Add(new SQLiteParameter("TagBackup", (int)m.TagBackup));
                    cmd1.Parameters.Add(new SQLiteParameter("PriceBackup", m.PriceBackup));
                    cmd1.Parameters.Add(new SQLiteParameter("VisitUrlBackup", m.VisitUrlBackup));
                    cmd1.Parameters.Add(new SQLiteParameter("MobileVisitUrlBackup", m.MobileVisitUrlBackup));
                    cmd1.Parameters.Add(new SQLiteParameter("MatchTypeBackup", (int)m.MatchTypeBackup));
                    cmd1.Parameters.Add(new SQLiteParameter("PauseBackup", m.PauseBackup));
                    cmd1.Parameters.Add(new SQLiteParameter("IsGroupPriceBackup", m.IsGroupPriceBackup));
                    cmd1.Parameters.Add(new SQLiteParameter("NotShowReason", m.NotShowReason));
                    cmd1.Parameters.Add(new SQLiteParameter("NotInsertReason", m.NotInsertReason));
                    cmd1.Parameters.Add(new SQLiteParameter("AuditFailedReason", m.AuditFailedReason));
                    cmd1.Parameters.Add(new SQLiteParameter("Color", m.Color));
                    cmd1.Parameters.Add(new SQLiteParameter("ColorBackup", m.ColorBackup));
                    cmd1.Parameters.Add(new SQLiteParameter("ColorTag", (int)m.ColorTag));
                    cmd1.Parameters.Add(new SQLiteParameter("ClickValue", m.ClickValue));
                    cmd1.Parameters.Add(new SQLiteParameter("AppInvokeUrl", m.AppInvokeUrl));
                    cmd1.Parameters.Add(new SQLiteParameter("AppInvokeUrlBackup", m.AppInvokeUrlBackup));
                    cmd1.Parameters.Add(new SQLiteParameter("AppInvokeUrlTag", (int)m.AppInvokeUrlTag));
                    cmd1.Parameters.Add(new SQLiteParameter("AppPackage", m.AppPackage));
                    cmd1.Parameters.Add(new SQLiteParameter("AppPackageBackup", m.AppPackageBackup));
                    cmd1.Parameters.Add(new SQLiteParameter("AppPackageTag", (int)m.AppPackageTag));
                    int effect = cmd1.ExecuteNonQuery();
                    // Each group is recorded once. Recording happens before the affected-row
                    // check, but the -1 return skips the recount anyway.
                    if (!listGroupuuid.Contains(m.Groupuuid))
                    {
                        listGroupuuid.Add(m.Groupuuid);
                    }
                    if (effect < 1)
                    {
                        // Rolling back here undoes the Tag update and every earlier insert, and
                        // the method returns -1 without any recount.
                        cmd1.Transaction.Rollback();
                        return -1;
                    }
                    // A single-row INSERT normally affects 1 row, so result ends up equal to the
                    // number of models inserted.
                    result = result + effect;
                    cmd1.Parameters.Clear();
                }
                // After the commit, the distinct group uuids of the inserted models are recounted.
                cmd1.Transaction.Commit();
                MyLog.DalSqlite.Print.Debug("Commit Update KeyWord");
                MyLog.DalSqlite.Print.Debug("End Update KeyWord");
                if (listGroupuuid.Count > 0)
                {
                    DOther.UpdateLocalStateCount(key, listGroupuuid);
                    DOther.UpdateTagCount(key, listGroupuuid);
                }


            }
            return result;
        }


        /// <summary>
        /// 查找当前条件下符合的数量
        /// </summary>
        public object ExecuteScalar(DBKey key, string column, List<SqlWhere> wheres, List<SqlSort> sorts, SqlGroup group, SqlLimit limit)
        {
            // Returns the single value of "SELECT column FROM [KeyWord]" plus the filter from
            // wheres. column is raw SQL text, so it can be an expression such as COUNT(*) or
            // MAX(Price). A failure is logged together with the SQL built so far, and null is
            // returned.
            MyLog.DalSqlite.Print.Debug("Begin ExecuteScalar KeyWord");
            StringBuilder queryString = new StringBuilder();
            List<SQLiteParameter> ps = new List<SQLiteParameter>();
            try
            {
                queryString.Append("SELECT " + column + " FROM [KeyWord]");
                DbTools.GetWhere(wheres, ref queryString, ref ps);
                return ManagerSqlite.ExecuteScalar(key, queryString.ToString(), ps.ToArray());
            }
            catch (System.Exception ex)
            {
                MyLog.DalSqlite.Print.Error("ExecuteScalar KeyWord " + queryString?.ToString(), ex);
                return null;
            }
            finally
            {
                MyLog.DalSqlite.Print.Debug("End ExecuteScalar KeyWord");
            }
        }
        /// <summary>
        /// Runs SQL written by the caller as it is, with no parameters, and returns its single
        /// value. Any failure is logged with the SQL and returns null.
        /// </summary>
        public object ExecuteScalarCustom(DBKey key, string queryString)
        {
            try
            {
                return ManagerSqlite.ExecuteScalar(key, queryString, null);
            }
            catch (System.Exception ex)
            {
                MyLog.DalSqlite.Print.Error("ExecuteScalar KeyWord " + queryString, ex);
                return null;
            }
        }
        /// <summary>
        /// 在事务中执行SQL语句
        /// </summary>
        public void ExecuteNonQuery(DBKey key, string sqlString)
        {
            // Runs SQL written by the caller, with no parameters, inside a transaction begun on
            // the key's connection, and commits on success. On failure the using block disposes
            // the uncommitted transaction, which rolls it back, and the error is only logged: the
            // caller gets neither an exception nor a status.
            MyLog.DalSqlite.Print.Debug("Begin ExecuteNonQuery KeyWord");
            try
            {
                SQLiteConnection conn = ManagerConnection.GetSQLiteConnection(key);
                using (DbTransaction transaction = conn.BeginTransaction())
                {
                    ManagerSqlite.ExecuteNonQuery(key, sqlString, null);
                    transaction.Commit();
                }
            }
            catch (System.Exception ex)
            {
                MyLog.DalSqlite.Print.Error("ExecuteNonQuery KeyWord " + sqlString, ex);
                return;
            }
            finally
            {
                MyLog.DalSqlite.Print.Debug("End ExecuteNonQuery KeyWord");
            }
        }


        /// <summary>
        /// 按column分组统计字段
        /// </summary>
        /// <param name="key"></param>
        public Dictionary<string, int> GetCountGroupByColumn(DBKey key, EKeyWord column, List<SqlWhere> wheres)
        {
            // Fetches the matching keywords through GetList with only KeyWorduuid and column
            // selected, then counts how many models share each Groupuuid value: rows with groups
            // A, A and B give {A: 2, B: 1}. GetList fills only the two selected properties on each
            // model, and it returns null on failure, in which case the foreach throws.
            Dictionary<string, int> result = new Dictionary<string, int>();
            List<MKeyWord> keywordList = GetList(key, wheres, null, null, null, EKeyWord.KeyWorduuid, column);
            foreach (MKeyWord keyword in keywordList)
            {
                if (result.ContainsKey(keyword.Groupuuid))
                {
                    result[keyword.Groupuuid] += 1;
                }
                else
                {
                    result.Add(keyword.Groupuuid, 1);
                }
            }
            return result;

        }
        /// <summary>
        /// Runs SQL written by the caller, with no parameters, and returns the KeyWorduuid of every
        /// row as text, in result order. The query must return a column named KeyWorduuid or the
        /// indexer throws. A NULL id becomes an empty string through DBNull.ToString. Errors are
        /// not caught.
        /// </summary>
        public List<string> GetUuidCustomQuery(DBKey key, string sqlstring)
        {
            List<string> list = new List<string>();
            using (SQLiteDataReader sdr = ManagerSqlite.GetSQLiteDataReader(key, sqlstring, null))
            {
                while (sdr.Read())
                {
                    list.Add(sdr[EKeyWord.KeyWorduuid.ToString()].ToString());
                }
            }
            return list;
        }

        /// <summary>
        /// Appends the filter built from wheres to startSql, so startSql is the statement up to
        /// where its filter belongs, for example "UPDATE [KeyWord] SET Pause=1". It runs in a
        /// transaction on the key's connection. A failure is logged with startSql only, rolled back
        /// when the uncommitted transaction is disposed, and not rethrown.
        /// </summary>
        public void ExecuteNonQuery(DBKey key, string startSql, List<SqlWhere> wheres)
        {
            MyLog.DalSqlite.Print.Debug("Begin ExecuteNonQuery KeyWord");

            try
            {
                SQLiteConnection conn = ManagerConnection.GetSQLiteConnection(key);
                using (DbTransaction transaction = conn.BeginTransaction())
                {
                    StringBuilder queryString = new StringBuilder(startSql);
                    List<SQLiteParameter> ps = new List<SQLiteParameter>();

                    DbTools.GetWhere(wheres, ref queryString, ref ps);
                    ManagerSqlite.ExecuteNonQuery(key, queryString.ToString(), ps.ToArray());
                    transaction.Commit();
                }
            }
            catch (System.Exception ex)
            {
                MyLog.DalSqlite.Print.Error("ExecuteNonQuery KeyWord " + startSql, ex);
                return;
            }
            finally
            {
                MyLog.DalSqlite.Print.Debug("End ExecuteNonQuery KeyWord");
            }
        }

        /// <summary>
        /// 数放校验(修改local字段使默认字段不报错)
        /// </summary>
        /// <param name="groupuuids"></param>
        public void DataValidation(DBKey key, string[] groupuuids, string[] aRepTags, string[] bRepTags, params EValidationcolumn[] columns)
        {
            // Only EValidationcolumn.CpcRepeat does any work. For it, keywords get localstate 0 or
            // 502 depending on how many rows carry their RepeatTag within the given groups, in one
            // transaction. A null columns array returns at once, and null groupuuids skip the
            // work. Each CpcRepeat entry in columns runs both updates again in a new transaction.
            if (columns == null) { return; }

            // Both statements share one builder, which is cleared after each so the second
            // statement does not carry the first.
            StringBuilder queryString = new StringBuilder(2048);
            foreach (var column in columns)
            {
                switch (column)
                {
                    // CpcLen is accepted but changes nothing.
                    case EValidationcolumn.CpcLen:
                        break;
                    case EValidationcolumn.CpcRepeat:
                        if (groupuuids != null)
                        {
                            SQLiteConnection conn = ManagerConnection.GetSQLiteConnection(key);
                            // The transaction is begun on the key's connection, and both
                            // statements then go through ManagerSqlite with the same key.
                            DbTransaction transaction = conn.BeginTransaction();
                            try
                            {

                                //sql
                                //amp为1的关键词(不重复)
                                if (aRepTags != null && aRepTags.Length != 0)
                                {
                                    List<SQLiteParameter> ps = new List<SQLiteParameter>();
                                    // For aRepTags, the inner query counts the rows of each listed
                                    // RepeatTag within the given groups and keeps tags counted
                                    // exactly once. The outer update has no group condition, so
                                    // every row with such a tag gets localstate 0, in any group.
                                    // Example: with tags 4 and 8, where 4 has one row in the
                                    // groups and 8 has two, only the rows with RepeatTag 4 change.
                                    queryString.Append("update Keyword set localstate=0" +
                                        " where repeattag in (select repeattag from (select repeattag,count(1) as num from Keyword where repeattag in (" + ToIntegerList(aRepTags) + ") and groupuuid in (" + ToParameterNames("g", groupuuids, ps) + ") group by repeattag) as t" +
                                        " where t.num<=1);");
                                    // RepeatTag values are inlined after filtering by
                                    // ToIntegerList, while group uuids travel as parameters named
                                    // g0, g1 and so on. Each statement has its own ps list, so
                                    // reusing those names does not clash.
                                    ManagerSqlite.ExecuteNonQuery(key, queryString.ToString(), ps.ToArray());
                                    queryString.Clear();
                                }
                                //bmp不为1的项(众多重复)
                                if (bRepTags != null && bRepTags.Length != 0)
                                {
                                    List<SQLiteParameter> ps = new List<SQLiteParameter>();
                                    // For bRepTags the condition is num>1: a tag with two or more
                                    // rows in the given groups sets localstate 502 on every row
                                    // carrying it. Example: three rows of tag 5 in the groups give
                                    // num 3, so all rows with RepeatTag 5 are updated.
                                    queryString.Append("update Keyword set localstate=502" +
                                        " where repeattag in (select repeattag from (select repeattag,count(1) as num from Keyword where repeattag in (" + ToIntegerList(bRepTags) +

        ") and groupuuid in (" + ToParameterNames("g", groupuuids, ps) + ") group by repeattag) as t" +
                                        " where t.num>1);");
                                    ManagerSqlite.ExecuteNonQuery(key, queryString.ToString(), ps.ToArray());
                                    queryString.Clear();

                                }

                                // Both updates commit together. An error in either rolls back both
                                // and is logged, and nothing is rethrown.
                                transaction.Commit();
                            }
                            catch (Exception ex)
                            {
                                MyLog.DalSqlite.Print.Error("DataValidation KeyWord Error", ex);
                                transaction.Rollback();
                            }


                        }
                        break;
                    default:
                        break;
                }
            }


        }

        private static string ToParameterNames(string prefix, string[] values, List<SQLiteParameter> ps)
        {
            List<string> names = new List<string>();
            if (values != null)
            {
                for (int i = 0; i < values.Length; i++)
                {
                    string name = prefix + i;
                    names.Add("@" + name);
                    ps.Add(new SQLiteParameter(name, values[i]));
                }
            }
            return string.Join(",", names);
        }

        /// <summary>
        /// Keeps only the strings that long.TryParse accepts and joins them with commas, so ["12",
        /// "x", "7"] becomes "12,7". Kept strings are joined as given, not reformatted. A null
        /// array makes Where throw ArgumentNullException; DataValidation checks each array for null
        /// and length before calling.
        /// </summary>
        private static string ToIntegerList(string[] values)
        {
            return string.Join(",", values.Where(t => { long v; return long.TryParse(t, out v); }));
        }

        /// <summary>
        /// 获得重复关键词
        /// </summary>
        /// <param name="key"></param>
        /// <param name="matching">重复类型</param>
        public List<int> GetPlanRepeateKeywords(DBKey key, MelrorixEnum.SearchMatching matching)
        {
            // Returns the ids of keywords whose Cpc occurs more than once within the same plan,
            // counting only rows whose Tag is not 3. Without DifferentMatch, a plan holding
            // "shoes" twice and "hat" once yields both "shoes" ids. With DifferentMatch, MatchType
            // joins the grouping and the join condition, so only keywords sharing Cpc, plan and
            // MatchType are returned. Errors are not caught.
            List<int> list = new List<int>();
            // These four fragments are spliced in only when matching is DifferentMatch; for any
            // other value each spot gets string.Empty.
            string countMatching = "AND count(MatchType)>1";
            string andMatching = "AND k.MatchType = a.MatchType";
            string aMatching = ",a.MatchType";
            string kMatching = ",MatchType";
            StringBuilder sql = new StringBuilder(
                "SELECT a.KeyWorduuid" + (matching == MelrorixEnum.SearchMatching.DifferentMatch ? aMatching : string.Empty) + " FROM KeyWord a JOIN ");
            sql.Append("(SELECT Cpc,Planuuid" + (matching == MelrorixEnum.SearchMatching.DifferentMatch ? kMatching : string.Empty) + " FROM (SELECT * FROM KeyWord kk WHERE kk.Tag != 3) ");
            sql.Append("GROUP BY Cpc,Planuuid" + (matching == MelrorixEnum.SearchMatching.DifferentMatch ? kMatching : string.Empty) + " HAVING count(Cpc)>1 " +
                (matching == MelrorixEnum.SearchMatching.DifferentMatch ? countMatching : string.Empty) + ") as k ");
            // The outer a.Tag != 3 mirrors the inner filter, so rows with Tag 3 neither count
            // toward a duplicate nor appear in the result.
            sql.Append("ON k.Cpc = a.Cpc " + (matching == MelrorixEnum.SearchMatching.DifferentMatch ? andMatching : string.Empty) + " AND k.Planuuid = a.Planuuid  AND a.Tag != 3 ");
            using (SQLiteDataReader sdr = ManagerSqlite.GetSQLiteDataReader(key, sql.ToString(), null))
            {
                while (sdr.Read())
                {
                    // When DifferentMatch adds a.MatchType to the SELECT, that column is not read;
                    // only KeyWorduuid is taken from each row.
                    list.Add(MyConvert.ToInt(sdr[EKeyWord.KeyWorduuid.ToString()]));
                }
            }
            return list;
        }
        public List<int> GetGroupRepeateKeywords(DBKey key, MelrorixEnum.SearchMatching matching)
        {
            // Same query as GetPlanRepeateKeywords with Groupuuid in place of Planuuid, so
            // duplicates are counted within a group. Two groups of one plan can each hold "shoes"
            // once without either keyword being returned.
            List<int> list = new List<int>();
            string countMatching = "AND count(MatchType)>1";
            string andMatching = "AND k.MatchType = a.MatchType";
            string aMatching = ",a.MatchType";
            string kMatching = ",MatchType";
            StringBuilder sql = new StringBuilder(
                "SELECT a.KeyWorduuid" + (matching == MelrorixEnum.SearchMatching.DifferentMatch ? aMatching : string.Empty) + " FROM KeyWord a JOIN ");
            sql.Append("(SELECT Cpc,Groupuuid" + (matching == MelrorixEnum.SearchMatching.DifferentMatch ? kMatching : string.Empty) + " from (SELECT * FROM KeyWord kk WHERE kk.Tag != 3) ");
            sql.Append("GROUP BY Cpc,Groupuuid" + (matching == MelrorixEnum.SearchMatching.DifferentMatch ? kMatching : string.Empty) + " HAVING count(Cpc)>1 " + (matching == MelrorixEnum.SearchMatching.DifferentMatch ? countMatching : string.Empty) + ") as k ");
            sql.Append("ON k.Cpc = a.Cpc " + (matching == MelrorixEnum.SearchMatching.DifferentMatch ? andMatching : string.Empty) + " AND k.Groupuuid = a.Groupuuid AND a.Tag != 3 ");
            using (SQLiteDataReader sdr = ManagerSqlite.GetSQLiteDataReader(key, sql.ToString(), null))
            {
                while (sdr.Read())
                {
                    list.Add(MyConvert.ToInt(sdr[EKeyWord.KeyWorduuid.ToString()]));
                }
            }
            return list;
        }
        public List<int> GetAccountRepeateKeywords(DBKey key, MelrorixEnum.SearchMatching matching)
        {
            // Same query with no plan or group key, so a Cpc counts as duplicated when it occurs
            // twice anywhere in the table among rows whose Tag is not 3.
            List<int> list = new List<int>();
            string countMatching = "AND count(MatchType)>1";
            string andMatching = "AND k.MatchType = a.MatchType";
            string aMatching = ",a.MatchType";
            string kMatching = ",MatchType";
            StringBuilder sql = new StringBuilder(
                "SELECT a.KeyWorduuid" + (matching == MelrorixEnum.SearchMatching.DifferentMatch ? aMatching : string.Empty) + " FROM KeyWord a JOIN ");
            sql.Append("(SELECT Cpc" + (matching == MelrorixEnum.SearchMatching.DifferentMatch ? kMatching : string.Empty) + " FROM (SELECT * FROM KeyWord kk WHERE kk.Tag != 3) ");
            sql.Append("GROUP BY Cpc" + (matching == MelrorixEnum.SearchMatching.DifferentMatch ? kMatching : string.Empty) + " HAVING count(Cpc)>1 " + (matching == MelrorixEnum.SearchMatching.DifferentMatch ? countMatching : string.Empty) + ") as k ");
            sql.Append("ON k.Cpc = a.Cpc " + (matching == MelrorixEnum.SearchMatching.DifferentMatch ? andMatching : string.Empty) + " AND a.Tag != 3 ");
            using (SQLiteDataReader sdr = ManagerSqlite.GetSQLiteDataReader(key, sql.ToString(), null))
            {
                while (sdr.Read())
                {
                    list.Add(MyConvert.ToInt(sdr[EKeyWord.KeyWorduuid.ToString()]));
                }
            }
            return list;
        }


        public List<int> GetDeleteRepeatKeyword(DBKey key, List<SqlWhere> wheres, string columnName, string add = "")
        {
            // Takes the rows matching wheres (and the extra text add), groups them by Cpc, and for
            // each Cpc occurring more than once finds the minimum and maximum of columnName. It
            // returns the ids of keywords that hold the minimum when the minimum differs from the
            // maximum. With columnName "Price", "shoes" rows at 1.0, 2.5 and 2.5 give min 1.0 and
            // max 2.5, so the 1.0 row is returned; if all three were 2.5, none would be.
            StringBuilder sql = new StringBuilder();
            StringBuilder queryString = new StringBuilder();
            List<SQLiteParameter> ps = new List<SQLiteParameter>();
            queryString.Append("(SELECT * FROM KeyWord ");
            DbTools.GetWhere(wheres, ref queryString, ref ps);

            // add is appended raw just before the closing bracket of the subquery, so it must be
            // valid SQL at that position.
            if (!string.IsNullOrEmpty(add))
            {
                queryString.Append(add);
            }
            queryString.Append(") ");
            // columnName is written into the SQL three times, so it must be a plain column name.
            // The outer query reads the whole KeyWord table, so the wheres are applied again below
            // with an AND prefix, and a.Tag != 3 keeps rows with Tag 3 out of the result.
            sql.AppendFormat("SELECT a.KeyWorduuid FROM KeyWord a JOIN (SELECT Cpc, max({0}) as maxp, min({0}) as minp FROM {1} GROUP BY Cpc HAVING count(Cpc)>1) as k ON k.Cpc = a.Cpc where a.{0} == k.minp and a.{0} != k.maxp and a.Tag != 3 ", columnName, queryString.ToString());
            // Parameters from this second filter go into the same ps list as those from the
            // subquery's filter.
            DbTools.GetWhereWithAndPrefix(wheres, ref sql, ref ps);

            List<int> list = new List<int>();
            using (SQLiteDataReader sdr = ManagerSqlite.GetSQLiteDataReader(key, sql.ToString(), ps.ToArray()))
            {
                int ordinal = sdr.GetOrdinal(EKeyWord.KeyWorduuid.ToString());
                while (sdr.Read())
                {
                    list.Add(MyConvert.ToInt(sdr[ordinal]));
                }
            }
            return list;
        }

    /// <summary>
    /// 获取所有能统计质量度和投放状态的计划uuid
    /// </summary>
    /// <returns></returns>
    public List<string> GetDistinctPlanUuids(DBKey dbKey, List<SqlWhere> wheres)
    {
        // Returns each distinct Planuuid, as text, among the keywords matching wheres. A failure
        // while reading is logged and returns null, while no match returns an empty list. The SQL
        // is built before the try, so an exception from DbTools reaches the caller.
        List<string> result = new List<string>();
        List<SQLiteParameter> ps = new List<SQLiteParameter>();
        StringBuilder queryString = new StringBuilder();
        queryString.Append("select DISTINCT Planuuid from [KeyWord]");
        DbTools.GetWhere(wheres, ref queryString, ref ps);
        try
        {
            using (SQLiteDataReader sdr = ManagerSqlite.GetSQLiteDataReader(dbKey, queryString.ToString(), ps.ToArray()))
            {
                while (sdr.Read())
                {
                    // DBNull.ToString gives an empty string, so a NULL Planuuid appears in the
                    // list as "".
                    result.Add(sdr["Planuuid"].ToString());
                }
            }


        }
        catch (Exception ex)
        {
            MyLog.DalSqlite.Print.Error("ExecuteScalar KeyWord " + queryString?.ToString(), ex);
            return null;
        }
        finally
        {
            MyLog.DalSqlite.Print.Debug("End ExecuteScalar KeyWord");
        }

        return result;
    }

    /// <summary>
    /// 获取所有能统计质量度和投放状态的分组uuid
    /// </summary>
    /// <returns></returns>
    public List<string> GetDistinctGroupUuids(DBKey key, List<SqlWhere> wheres)
    {
        // Same as GetDistinctPlanUuids but for Groupuuid. Delete calls it before removing rows to
        // learn which groups to recount, and it checks for the null returned on failure.
        List<string> result = new List<string>();
        List<SQLiteParameter> ps = new List<SQLiteParameter>();
        StringBuilder queryString = new StringBuilder();
        queryString.Append("select DISTINCT Groupuuid from [KeyWord]");
        DbTools.GetWhere(wheres, ref queryString, ref ps);
        try
        {
            using (SQLiteDataReader sdr = ManagerSqlite.GetSQLiteDataReader(key, queryString.ToString(), ps.ToArray()))
            {
                while (sdr.Read())
                {
                    result.Add(sdr["Groupuuid"].ToString());
                }
            }


        }
        catch (Exception ex)
        {
            MyLog.DalSqlite.Print.Error("ExecuteScalar KeyWord " + queryString?.ToString(), ex);
            return null;
        }
        finally
        {
            MyLog.DalSqlite.Print.Debug("End ExecuteScalar KeyWord");
        }

        return result;
    }

    /// <summary>
    /// 通过关键词uuids 查询关键词指定列的不同集合
    /// </summary>
    /// <param name="keywordUuids">关键词uuids</param>
    /// <param name="column">指定列</param>
    /// <returns></returns>
    public HashSet<int> GetDistinctColumnValuesByUuids(DBKey key, List<int> keywordUuids, EKeyWord column)
    {
        // Returns the distinct integer values of one column across the given keyword ids. The ids
        // are written straight into an IN list: [4, 9] gives "where KeyWorduuid in (4,9)". Values
        // go into a HashSet, so values that are equal after the int conversion appear once. Errors
        // are logged, and the values read so far are returned.
        HashSet<int> list = new HashSet<int>();
        SQLiteConnection conn = ManagerConnection.GetSQLiteConnection(key);
        using (DbTransaction transaction = conn.BeginTransaction())
        {
            try
            {
                List<SQLiteParameter> ps = new List<SQLiteParameter>();
                using (SQLiteCommand cmd = new SQLiteCommand())
                {
                    StringBuilder sqlin = new StringBuilder();
                    // keywordUuids holds ints, so only digits and signs reach the SQL text. A null
                    // list throws inside the try, so it is logged and an empty set comes back.
                    foreach (int id in keywordUuids)
                    {
                        sqlin.Append(id.ToString() + ",");
                    }
                    StringBuilder sql = new StringBuilder();
                    // The column name comes from the same enum value in the SELECT and when
                    // reading, so the two spellings agree.
                    sql.Append(string.Format("select distinct " + column.ToString() + " from keyword where KeyWorduuid in ({0})", sqlin.ToString().TrimEnd(',')));
                    cmd.Connection = conn;
                    cmd.CommandText = sql.ToString();
                    cmd.Prepare();
                    // The transaction is committed right after the reader opens, and rows are read
                    // afterwards. The reader is disposed when reading ends.
                    using (SQLiteDataReader sr = cmd.ExecuteReader())
                    {
                        transaction.Commit();
                        while (sr.Read())
                        {
                            list.Add(MyConvert.ToInt(sr[column.ToString()]));
                        }
                    }
                }
            }
            catch (Exception err)
            {
                MyLog.DalSqlite.Print.Error(string.Format("GetCustomQuery{0} Keyword ", column.ToString()), err);
            }
        }
        return list;
    }

    /// <summary>
    /// 获得uuid列表
    /// </summary>
    /// <param name="key"></param>
    /// <param name="sqlstring">sql语句</param>
    /// <returns></returns>
    public List<int> GetCustomQueryString(DBKey key, string sqlstring, SQLiteParameter[] parameters = null)
    {
        // Runs SQL written by the caller, with optional parameters, and returns the KeyWorduuid
        // column as ints. GetOrdinal runs once before the loop and throws if the result has no
        // KeyWorduuid column. Errors are not caught.
        List<int> list = new List<int>();
        using (SQLiteDataReader sdr = ManagerSqlite.GetSQLiteDataReader(key, sqlstring, parameters))
        {
            int ordinal = sdr.GetOrdinal(EKeyWord.KeyWorduuid.ToString());
            while (sdr.Read())
            {
                list.Add(MyConvert.ToInt(sdr[ordinal]));
            }
        }
        return list;
    }

        public List<MCheckFailedModel> GetFailedCheck(DBKey dbkey,List<string> planuuids)
        {
            // Lists the keywords of the given plans whose localstate and tag are both non-zero,
            // with plan and group names for display. The left joins keep a keyword whose plan or
            // group row is missing; its names then read as empty strings through DBNull.ToString.
            List<MCheckFailedModel> list = new List<MCheckFailedModel>();
            SQLiteConnection conn = ManagerConnection.GetSQLiteConnection(dbkey);
            SQLiteCommand cmd = new SQLiteCommand(conn);
            List<SQLiteParameter> ps = new List<SQLiteParameter>();
            // localstate<>0 also drops rows whose localstate is NULL, since a comparison with NULL
            // is not true, so Convert.ToInt32 below never receives DBNull. Plan uuids are bound as
            // parameters p0, p1 and so on.
            cmd.CommandText = @"select p.cpcplanname,g.groupname,k.Cpc,k.LocalState 
                                                  from keyword k
                                                  left join plan p on k.Planuuid=p.planuuid
                                                  left join [group] g on k.Groupuuid= g.Groupuuid
                                                  where k.localstate<>0 and k.tag<>0 and  k.planuuid  in (" + ToParameterNames("p", planuuids == null ? null : planuuids.ToArray(), ps) + ")";
            cmd.Parameters.AddRange(ps.ToArray());
            // The using statements dispose the command and the reader when reading ends; the
            // connection is not disposed here.
            using (cmd)
            using (SQLiteDataReader sdr = cmd.ExecuteReader())
            {

                while (sdr.Read())
                {
                    MCheckFailedModel cfm = new MCheckFailedModel();
                    // type is a fixed label, the Chinese word for keyword, on every entry this
                    // method returns.
                    cfm.type = "关键词";
                    cfm.planname= sdr["cpcplanname"].ToString();
                    cfm.GroupName = sdr["groupname"].ToString();
                    cfm.name = sdr["Cpc"].ToString();
                    // Failcode holds the raw localstate number of the keyword.
                    cfm.Failcode=Convert.ToInt32(sdr["localstate"]);
                    list.Add(cfm);

                }


            }
            return list;
        }

        public Dictionary<string, string> GetStatusCount(DBKey dbkey, List<string> statusList)
        {
            // Counts keywords per status for the given status values and returns both status and
            // count as strings, for example "1" -> "12". A status with no rows is left out of the
            // dictionary rather than mapped to "0". Status values are bound as parameters s0, s1
            // and so on. Errors are not caught.
            Dictionary<string, string> dic = new Dictionary<string, string>();
            SQLiteConnection conn = ManagerConnection.GetSQLiteConnection(dbkey);
            SQLiteCommand cmd = new SQLiteCommand(conn);
            List<SQLiteParameter> ps = new List<SQLiteParameter>();
            cmd.CommandText = "select status, count(1) as sc from keyword where status in (" + ToParameterNames("s", statusList == null ? null : statusList.ToArray(), ps) + ") group by status";
            cmd.Parameters.AddRange(ps.ToArray());
            using (cmd)
            using (SQLiteDataReader sdr = cmd.ExecuteReader())
            {

                while (sdr.Read())
                {
                    string status = sdr["status"].ToString();
                    string count = sdr["sc"].ToString();

                    // GROUP BY yields each status once, so the indexer assignment sets each key a
                    // single time.
                    dic[status] = count;

                }


            }
            return dic;
        }

    }
}
