/*
 * Reads and writes the SQLite [KeyWord] table for one database chosen by a DBKey. Reads build SQL
 * text in a StringBuilder alongside a SQLiteParameter list, let the MyTools builders add the
 * WHERE, GROUP BY, ORDER BY and LIMIT parts, then run the query through ManagerSqlite. The rows
 * come back as DataTables, MKeyWord lists or plain value lists. Writes (Insert, Update, Delete,
 * Recommit, DataValidation) open a transaction on the connection from ManagerConnection and commit
 * or roll back the whole batch. Insert, Update, Delete and Recommit then pass the touched group
 * uuids to DOther.UpdateLocalStateCount and DOther.UpdateTagCount, and they do so only after the
 * commit. Insert and Update report progress to an optional AsyncCallback every 5000 rows, and all
 * three batch writers report once more on completion or failure.
 */
using RENNOTIA.Common;
using RENNOTIA.DalInterface;
using RENNOTIA.DalSqlite.Common;
using RENNOTIA.Log;
using RENNOTIA.Model;
using RENNOTIA.Model.Common;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SQLite;
using System.Diagnostics;
using System.Linq;
using System.Text;
using static RENNOTIA.Model.MelrorixEnum;
using MyTools = RENNOTIA.DalSqlite.Common.MyTools;


/// <summary>
///关键词查询实现类
/// </summary>
namespace RENNOTIA.DalSqlite.Interface
{
    /// <summary>
    /// The class holds no state of its own. Each call builds its SQL from scratch and looks up its
    /// connection by DBKey. Column names in SQL text and in reader lookups come from EKeyWord
    /// member names through ToString, so renaming an enum member also renames the column this class
    /// reads and writes, and every member used must match a real column of the table.
    /// </summary>
    public class DKeyWord : IKeyWord
    {
        #region 公共方法        

        /// <summary>
        /// Returns a DataTable with the chosen columns, or with every column when none are passed.
        /// The clauses are appended in the order WHERE, GROUP BY, ORDER BY, LIMIT because SQL
        /// accepts them only in that order. Nothing here catches exceptions, so SQL or conversion
        /// errors raised by ManagerSqlite reach the caller directly.
        /// </summary>
        public DataTable GetTable(DBKey key, List<SqlWhere> wheres, List<SqlSort> sorts, SqlGroup group, SqlLimit limit, params EKeyWord[] columns)
        {
            StringBuilder sbSql = new StringBuilder();
            List<SQLiteParameter> ps = new List<SQLiteParameter>();
            sbSql.Append("SELECT ");
            if (columns == null || columns.Length == 0)
            {
                sbSql.Append("*");
            }
            else
            {
                foreach (EKeyWord column in columns)
                {
                    // An enum value formats to its member name, so each entry becomes a bare,
                    // unquoted column name followed by a comma. The text is correct only while
                    // every EKeyWord member passed in names an existing column.
                    sbSql.Append(string.Format("{0},", column));
                }

                // Removes the comma after the last column. For columns {Cpc, Price} the builder
                // holds "SELECT Cpc,Price," and becomes "SELECT Cpc,Price" here. In this branch at
                // least one column was appended, so the check always finds a comma.
                if (sbSql.ToString().EndsWith(","))
                {
                    sbSql.Remove(sbSql.Length - 1, 1);
                }
            }
            sbSql.Append(" FROM [KeyWord] ");
            // The builder and the parameter list are passed by ref so that MyTools.GetWhere can
            // extend the SQL text and add the parameters the text refers to. Both then go together
            // to ManagerSqlite at the end of the method, and keeping them paired is what binds
            // each placeholder.
            MyTools.GetWhere(wheres, ref sbSql, ref ps);
            sbSql.Append(MyTools.GroupToString(group));
            sbSql.Append(MyTools.SortToString(sorts));
            sbSql.Append(MyTools.LimitToString(limit));
            return ManagerSqlite.GetTable(key, sbSql.ToString(), ps.ToArray());
        }
        /// <summary>
        /// Has the same shape as GetTable, but joins each keyword to its Plan and Group rows. It
        /// adds the computed CpcLength, the plan name, the plan status as PStatus, the group name,
        /// the group status as GStatus, and MaxPrice. Both joins are inner joins, so a keyword
        /// drops out of the result when it has no matching plan, or no group matching on both
        /// Planuuid and Groupuuid.
        /// </summary>
        public DataTable GetTableALL(DBKey key, List<SqlWhere> wheres, List<SqlSort> sorts, SqlGroup group, SqlLimit limit, params EKeyWord[] columns)
        {
            StringBuilder sbSql = new StringBuilder();
            List<SQLiteParameter> ps = new List<SQLiteParameter>();
            sbSql.Append("SELECT ");
            if (columns == null || columns.Length == 0)
            {
                // The trailing comma here, and after each listed column below, is kept on purpose.
                // The next append starts with the CpcLength expression, so the select list stays
                // valid without the trimming step that GetTable needs.
                sbSql.Append($"[KeyWord].*,");               
            }
            else
            {
                foreach (EKeyWord column in columns)
                {
                    sbSql.Append($"[KeyWord].{column},");
                }

            }
            // CpcLength is not a built-in SQLite function, so it must be registered on the
            // connection for this key before the query runs. The PStatus and GStatus aliases keep
            // the plan and group Status columns apart from the keyword's own Status in the
            // returned table.
            sbSql.Append($" CpcLength([KeyWord].cpc) as CpcLength, p.[CpcPlanName],p.[Status] as PStatus,g.[GroupName],g.[Status] as GStatus,g.[MaxPrice] ");
            sbSql.Append($" FROM [KeyWord] ");
            sbSql.Append($"INNER JOIN [Plan] as p ");
            sbSql.Append($"ON [KeyWord].[Planuuid] = p.[planuuid] ");
            sbSql.Append($"INNER JOIN [Group]  as g ");
            // SQLite identifiers are case-insensitive, so Keyword and [KeyWord] name the same
            // table here and in the builder calls below. Matching on both uuids joins a group row
            // only when it belongs to the same plan as the keyword.
            sbSql.Append($"ON [Keyword].[Planuuid] = g.[planuuid] and Keyword.[Groupuuid] = g.[Groupuuid] ");
            // The table name is passed to the where builder and the sort builder. Planuuid,
            // Groupuuid and Status exist in more than one of the joined tables, so an unqualified
            // reference to them would be ambiguous in SQL.
            MyTools.GetWhere("Keyword", wheres, ref sbSql, ref ps);

            sbSql.Append(MyTools.GroupToString(group));
            sbSql.Append(MyTools.SortToString("Keyword", sorts));
            sbSql.Append(MyTools.LimitToString(limit));

            return ManagerSqlite.GetTable(key, sbSql.ToString(), ps.ToArray());
        }

        /// <summary>
        /// Builds the same SELECT as GetTable, then turns each row into an MKeyWord. Only the
        /// properties whose columns were requested are filled, and the rest keep whatever MKeyWord
        /// sets on construction. Any exception, including a missing column or a failed conversion,
        /// is caught: free memory and the exception are logged and null is returned. Callers
        /// therefore have to tell null, meaning failure, apart from an empty list, meaning no rows.
        /// </summary>
        public List<MKeyWord> GetList(DBKey key, List<SqlWhere> wheres, List<SqlSort> sorts, SqlGroup group, SqlLimit limit, params EKeyWord[] columns)
        {
            try
            {
                StringBuilder sbSql = new StringBuilder();
                List<SQLiteParameter> ps = new List<SQLiteParameter>();
                sbSql.Append("SELECT ");
                if (columns == null || columns.Length == 0)
                {
                    sbSql.Append("*");
                }
                else
                {
                    foreach (EKeyWord column in columns)
                    {
                        sbSql.Append($"{column},");
                    }

                    if (sbSql.ToString().EndsWith(","))
                    {
                        sbSql.Remove(sbSql.Length - 1, 1);
                    }
                }
                sbSql.Append(" FROM [KeyWord] ");
                MyTools.GetWhere(wheres, ref sbSql, ref ps);
                sbSql.Append(MyTools.GroupToString(group));
                sbSql.Append(MyTools.SortToString(sorts));
                sbSql.Append(MyTools.LimitToString(limit));

                // There is one flag per mapped column, recording whether the row loop may look
                // that column up. Reading a column by name that is absent from the result set
                // throws, so these flags keep the mapping in step with the select list built
                // above.
                bool isKeyWorduuidSelect;
                bool isGroupuuidSelect;
                bool isPlanuuidSelect;
                bool isCpcPlanIdSelect;
                bool isGroupIDSelect;
                bool isCpcIdSelect;
                bool isIsNewSelect;
                bool isTagSelect;
                bool isLocalStateSelect;
                bool isRepeatTagSelect;
                bool isPriceTagSelect;
                bool isVisitUrlTagSelect;
                bool isMobileVisitUrlTagSelect;
                bool isMatchTypeTagSelect;
                bool isPauseTagSelect;
                bool isIsGroupPriceTagSelect;
                bool isCpcSelect;
                bool isPriceSelect;
                bool isVisitUrlSelect;
                bool isMobileVisitUrlSelect;
                bool isMatchTypeSelect;
                bool isPauseSelect;
                bool isStatusSelect;
                bool isIsGroupPriceSelect;
                bool isIsShowSelect;
                bool isIsNotInsertSelect;
                bool isCpcQualitySelect;
                bool isCpcMobileQualitySelect;
                bool isCreateTimeSelect;
                bool isUpdateTimeSelect;
                bool isRCostSelect;
                bool isRCpcSelect;
                bool isRClickSelect;
                bool isRImpressionSelect;
                bool isRCtrSelect;
                bool isTagBackupSelect;
                bool isPriceBackupSelect;
                bool isVisitUrlBackupSelect;
                bool isMobileVisitUrlBackupSelect;
                bool isMatchTypeBackupSelect;
                bool isPauseBackupSelect;
                bool isIsGroupPriceBackupSelect;
                bool isAuditFailedReasonSelect;
                bool isNotShowReasonSelect;
                bool isNotInsertReasonSelect;
                bool isColorSelect;
                bool isColorBackupSelect;
                bool isColorTagSelect;
                bool isClickValueSelect;

                // With no column list the query used SELECT *, so every flag is set and the table
                // must contain every mapped column. A single missing column makes the first row's
                // lookup throw, and the whole call then returns null.
                if (columns == null || columns.Length == 0)
                {
                    isKeyWorduuidSelect = true;
                    isGroupuuidSelect = true;
                    isPlanuuidSelect = true;
                    isCpcPlanIdSelect = true;
                    isGroupIDSelect = true;
                    isCpcIdSelect = true;
                    isIsNewSelect = true;
                    isTagSelect = true;
                    isLocalStateSelect = true;
                    isRepeatTagSelect = true;
                    isPriceTagSelect = true;
                    isVisitUrlTagSelect = true;
                    isMobileVisitUrlTagSelect = true;
                    isMatchTypeTagSelect = true;
                    isPauseTagSelect = true;
                    isIsGroupPriceTagSelect = true;
                    isCpcSelect = true;
                    isPriceSelect = true;
                    isVisitUrlSelect = true;
                    isMobileVisitUrlSelect = true;
                    isMatchTypeSelect = true;
                    isPauseSelect = true;
                    isStatusSelect = true;
                    isIsGroupPriceSelect = true;
                    isIsShowSelect = true;
                    isIsNotInsertSelect = true;
                    isCpcQualitySelect = true;
                    isCpcMobileQualitySelect = true;
                    isCreateTimeSelect = true;
                    isUpdateTimeSelect = true;
                    isRCostSelect = true;
                    isRCpcSelect = true;
                    isRClickSelect = true;
                    isRImpressionSelect = true;
                    isRCtrSelect = true;
                    isTagBackupSelect = true;
                    isPriceBackupSelect = true;
                    isVisitUrlBackupSelect = true;
                    isMobileVisitUrlBackupSelect = true;
                    isMatchTypeBackupSelect = true;
                    isPauseBackupSelect = true;
                    isIsGroupPriceBackupSelect = true;
                    isNotShowReasonSelect = true;
                    isNotInsertReasonSelect = true;
                    isAuditFailedReasonSelect = true;
                    isColorSelect = true;
                    isColorBackupSelect = true;
                    isColorTagSelect = true;
                    isClickValueSelect = true;
                }
                else
                {
                    isKeyWorduuidSelect = false;
                    isGroupuuidSelect = false;
                    isPlanuuidSelect = false;
                    isCpcPlanIdSelect = false;
                    isGroupIDSelect = false;
                    isCpcIdSelect = false;
                    isIsNewSelect = false;
                    isTagSelect = false;
                    isLocalStateSelect = false;
                    isRepeatTagSelect = false;
                    isPriceTagSelect = false;
                    isVisitUrlTagSelect = false;
                    isMobileVisitUrlTagSelect = false;
                    isMatchTypeTagSelect = false;
                    isPauseTagSelect = false;
                    isIsGroupPriceTagSelect = false;
                    isCpcSelect = false;
                    isPriceSelect = false;
                    isVisitUrlSelect = false;
                    isMobileVisitUrlSelect = false;
                    isMatchTypeSelect = false;
                    isPauseSelect = false;
                    isStatusSelect = false;
                    isIsGroupPriceSelect = false;
                    isIsShowSelect = false;
                    isIsNotInsertSelect = false;
                    isCpcQualitySelect = false;
                    isCpcMobileQualitySelect = false;
                    isCreateTimeSelect = false;
                    isUpdateTimeSelect = false;
                    isRCostSelect = false;
                    isRCpcSelect = false;
                    isRClickSelect = false;
                    isRImpressionSelect = false;
                    isRCtrSelect = false;
                    isTagBackupSelect = false;
                    isPriceBackupSelect = false;
                    isVisitUrlBackupSelect = false;
                    isMobileVisitUrlBackupSelect = false;
                    isMatchTypeBackupSelect = false;
                    isPauseBackupSelect = false;
                    isIsGroupPriceBackupSelect = false;
                    isNotShowReasonSelect = false;
                    isNotInsertReasonSelect = false;
                    isAuditFailedReasonSelect = false;
                    isColorSelect = false;
                    isColorBackupSelect = false;
                    isColorTagSelect = false;
                    isClickValueSelect = false;

                    // Each requested column switches its own flag on. A column passed twice just
                    // sets the same flag twice, while the SELECT text above lists it twice.
                    foreach (EKeyWord column in columns)
                    {
                        switch (column)
                        {
                            case EKeyWord.KeyWorduuid:
                                isKeyWorduuidSelect = true;
                                break;
                            case EKeyWord.Groupuuid:
                                isGroupuuidSelect = true;
                                break;
                            case EKeyWord.Planuuid:
                                isPlanuuidSelect = true;
                                break;
                            case EKeyWord.CpcPlanId:
                                isCpcPlanIdSelect = true;
                                break;
                            case EKeyWord.GroupID:
                                isGroupIDSelect = true;
                                break;
                            case EKeyWord.CpcId:
                                isCpcIdSelect = true;
                                break;
                            case EKeyWord.IsNew:
                                isIsNewSelect = true;
                                break;
                            case EKeyWord.Tag:
                                isTagSelect = true;
                                break;
                            case EKeyWord.LocalState:
                                isLocalStateSelect = true;
                                break;
                            case EKeyWord.RepeatTag:
                                isRepeatTagSelect = true;
                                break;
                            case EKeyWord.PriceTag:
                                isPriceTagSelect = true;
                                break;
                            case EKeyWord.VisitUrlTag:
                                isVisitUrlTagSelect = true;
                                break;
                            case EKeyWord.MobileVisitUrlTag:
                                isMobileVisitUrlTagSelect = true;
                                break;
                            case EKeyWord.MatchTypeTag:
                                isMatchTypeTagSelect = true;
                                break;
                            case EKeyWord.PauseTag:
                                isPauseTagSelect = true;
                                break;
                            case EKeyWord.IsGroupPriceTag:
                                isIsGroupPriceTagSelect = true;
                                break;
                            case EKeyWord.Cpc:
                                isCpcSelect = true;
                                break;
                            case EKeyWord.Price:
                                isPriceSelect = true;
                                break;
                            case EKeyWord.VisitUrl:
                                isVisitUrlSelect = true;
                                break;
                            case EKeyWord.MobileVisitUrl:
                                isMobileVisitUrlSelect = true;
                                break;
                            case EKeyWord.MatchType:
                                isMatchTypeSelect = true;
                                break;
                            case EKeyWord.Pause:
                                isPauseSelect = true;
                                break;
                            case EKeyWord.Status:
                                isStatusSelect = true;
                                break;
                            case EKeyWord.IsGroupPrice:
                                isIsGroupPriceSelect = true;
                                break;
                            case EKeyWord.IsShow:
                                isIsShowSelect = true;
                                break;
                            case EKeyWord.IsNotInsert:
                                isIsNotInsertSelect = true;
                                break;
                            case EKeyWord.CpcQuality:
                                isCpcQualitySelect = true;
                                break;
                            case EKeyWord.CpcMobileQuality:
                                isCpcMobileQualitySelect = true;
                                break;
                            case EKeyWord.CreateTime:
                                isCreateTimeSelect = true;
                                break;
                            case EKeyWord.UpdateTime:
                                isUpdateTimeSelect = true;
                                break;
                            case EKeyWord.RCost:
                                isRCostSelect = true;
                                break;
                            case EKeyWord.RCpc:
                                isRCpcSelect = true;
                                break;
                            case EKeyWord.RClick:
                                isRClickSelect = true;
                                break;
                            case EKeyWord.RImpression:
                                isRImpressionSelect = true;
                                break;
                            case EKeyWord.RCtr:
                                isRCtrSelect = true;
                                break;
                            case EKeyWord.TagBackup:
                                isTagBackupSelect = true;
                                break;
                            case EKeyWord.PriceBackup:
                                isPriceBackupSelect = true;
                                break;
                            case EKeyWord.VisitUrlBackup:
                                isVisitUrlBackupSelect = true;
                                break;
                            case EKeyWord.MobileVisitUrlBackup:
                                isMobileVisitUrlBackupSelect = true;
                                break;
                            case EKeyWord.MatchTypeBackup:
                                isMatchTypeBackupSelect = true;
                                break;
                            case EKeyWord.PauseBackup:
                                isPauseBackupSelect = true;
                                break;
                            case EKeyWord.IsGroupPriceBackup:
                                isIsGroupPriceBackupSelect = true;
                                break;
                            case EKeyWord.NotShowReason:
                                isNotShowReasonSelect = true;
                                break;
                            case EKeyWord.NotInsertReason:
                                isNotInsertReasonSelect = true;
                                break;
                            case EKeyWord.AuditFailedReason:
                                isAuditFailedReasonSelect = true;
                                break;
                            case EKeyWord.Color:
                                isColorSelect = true;                                        
                                break;
                            case EKeyWord.ColorBackup:
                                isColorBackupSelect = true;                               
                                break;
                            case EKeyWord.ColorTag:
                                isColorTagSelect = true;                               
                                break;
                            case EKeyWord.ClickValue:
                                isClickValueSelect = true;
                                break;
                        }
                    }
                }
                List<MKeyWord> mKeyWords = new List<MKeyWord>();
                // The reader is disposed when this block ends, including when a conversion throws
                // partway through and control jumps to the catch below. Any rows mapped before the
                // failure are discarded along with the list.
                using (var reader = ManagerSqlite.GetSQLiteDataReader(key, sbSql.ToString(), ps.ToArray()))
                {
                    while (reader.Read())
                    {
                        var mKeyWord = new MKeyWord();

                        // Each block below reads its column by name and converts the value through
                        // MyConvert or Convert. Enum properties are filled either through ToEnum
                        // or through a direct cast of the stored number.
                        if (isKeyWorduuidSelect)
                        {
                            mKeyWord.KeyWorduuid = MyConvert.ToInt(reader[EKeyWord.KeyWorduuid.ToString()]);
                        }

                        if (isPlanuuidSelect)
                        {
                            mKeyWord.Planuuid = MyConvert.ToString(reader[EKeyWord.Planuuid.ToString()]);
                        }

                        if (isGroupuuidSelect)
                        {
                            mKeyWord.Groupuuid = MyConvert.ToString(reader[EKeyWord.Groupuuid.ToString()]);
                        }

                        if (isCpcPlanIdSelect)
                        {
                            mKeyWord.CpcPlanId = MyConvert.ToLong(reader[EKeyWord.CpcPlanId.ToString()]);
                        }

                        if (isGroupIDSelect)
                        {
                            mKeyWord.GroupID = MyConvert.ToLong(reader[EKeyWord.GroupID.ToString()]);
                        }

                        if (isCpcIdSelect)
                        {
                            mKeyWord.CpcId = MyConvert.ToLong(reader[EKeyWord.CpcId.ToString()]);
                        }

                        if (isIsNewSelect)
                        {
                            mKeyWord.IsNew = MyConvert.ToShort(reader[EKeyWord.IsNew.ToString()]);
                        }

                        if (isLocalStateSelect)
                        {
                            mKeyWord.LocalState = MyConvert.ToEnum<ErrorCode>(reader[EKeyWord.LocalState.ToString()]);
                        }

                        if (isTagSelect)
                        {
                            mKeyWord.Tag = MyConvert.ToEnum<OnlineType>(reader[EKeyWord.Tag.ToString()]);
                        }

                        if (isRepeatTagSelect)
                        {
                            mKeyWord.RepeatTag = MyConvert.ToInt(reader[EKeyWord.RepeatTag.ToString()]);
                        }

                        if (isPriceTagSelect)
                        {
                            mKeyWord.PriceTag = MyConvert.ToEnum<ColumnState>(reader[EKeyWord.PriceTag.ToString()]);
                        }

                        if (isVisitUrlTagSelect)
                        {
                            mKeyWord.VisitUrlTag = MyConvert.ToEnum<ColumnState>(reader[EKeyWord.VisitUrlTag.ToString()]);
                        }

                        if (isMobileVisitUrlTagSelect)
                        {
                            mKeyWord.MobileVisitUrlTag = MyConvert.ToEnum<ColumnState>(reader[EKeyWord.MobileVisitUrlTag.ToString()]);
                        }

                        if (isMatchTypeTagSelect)
                        {
                            mKeyWord.MatchTypeTag = MyConvert.ToEnum<ColumnState>(reader[EKeyWord.MatchTypeTag.ToString()]);
                        }

                        if (isPauseTagSelect)
                        {
                            mKeyWord.PauseTag = MyConvert.ToEnum<ColumnState>(reader[EKeyWord.PauseTag.ToString()]);
                        }

                        if (isIsGroupPriceTagSelect)
                        {
                            mKeyWord.IsGroupPriceTag = MyConvert.ToEnum<ColumnState>(reader[EKeyWord.IsGroupPriceTag.ToString()]);
                        }

                        if (isCpcSelect)
                        {
                            mKeyWord.Cpc = MyConvert.ToString(reader[EKeyWord.Cpc.ToString()]);
                        }

                        if (isPriceSelect)
                        {
                            mKeyWord.Price = MyConvert.ToDouble(reader[EKeyWord.Price.ToString()]);
                        }

                        if (isVisitUrlSelect)
                        {
                            mKeyWord.VisitUrl = MyConvert.ToString(reader[EKeyWord.VisitUrl.ToString()]);
                        }

                        if (isMobileVisitUrlSelect)
                        {
                            mKeyWord.MobileVisitUrl = MyConvert.ToString(reader[EKeyWord.MobileVisitUrl.ToString()]);
                        }

                        if (isMatchTypeSelect)
                        {
                            // MatchType here, and TagBackup and MatchTypeBackup further down, are
                            // cast straight from the stored number rather than passed through
                            // ToEnum. A C# enum cast never checks that the number names a member,
                            // so any stored number lands in the property unchanged.
                            mKeyWord.MatchType = (MatchType)MyConvert.ToInt(reader[EKeyWord.MatchType.ToString()]);
                        }

                        if (isPauseSelect)
                        {
                            mKeyWord.Pause = MyConvert.ToBool(reader[EKeyWord.Pause.ToString()]);
                        }

                        if (isStatusSelect)
                        {
                            mKeyWord.Status = MyConvert.ToEnum<StatusAll>(reader[EKeyWord.Status.ToString()]);
                        }

                        if (isIsGroupPriceSelect)
                        {
                            mKeyWord.IsGroupPrice = MyConvert.ToBool(reader[EKeyWord.IsGroupPrice.ToString()]);
                        }

                        if (isIsShowSelect)
                        {
                            // IsShow, IsNotInsert, Color, ColorBackup and ClickValue use
                            // Convert.ToInt32 instead of MyConvert. Convert.ToInt32 throws
                            // InvalidCastException on DBNull, so a NULL in any of these columns
                            // ends the whole call with null.
                            mKeyWord.IsShow = Convert.ToInt32(reader[EKeyWord.IsShow.ToString()]);
                        }

                        if (isIsNotInsertSelect)
                        {
                            mKeyWord.IsNotInsert = Convert.ToInt32(reader[EKeyWord.IsNotInsert.ToString()]);
                        }

                        if (isCpcQualitySelect)
                        {
                            mKeyWord.CpcQuality = MyConvert.ToLong(reader[EKeyWord.CpcQuality.ToString()]);
                        }

                        if (isCpcMobileQualitySelect)
                        {
                            mKeyWord.CpcMobileQuality = MyConvert.ToLong(reader[EKeyWord.CpcMobileQuality.ToString()]);
                        }

                        if (isCreateTimeSelect)
                        {
                            mKeyWord.CreateTime = MyConvert.ToDateTime(reader[EKeyWord.CreateTime.ToString()]);
                        }

                        if (isUpdateTimeSelect)
                        {
                            mKeyWord.UpdateTime = MyConvert.ToDateTime(reader[EKeyWord.UpdateTime.ToString()]);
                        }

                        if (isRCostSelect)
                        {
                            mKeyWord.RCost = MyConvert.ToDouble(reader[EKeyWord.RCost.ToString()]);
                        }

                        if (isRCpcSelect)
                        {
                            mKeyWord.RCpc = MyConvert.ToDouble(reader[EKeyWord.RCpc.ToString()]);
                        }

                        if (isRClickSelect)
                        {
                            mKeyWord.RClick = MyConvert.ToLong(reader[EKeyWord.RClick.ToString()]);
                        }

                        if (isRImpressionSelect)
                        {
                            mKeyWord.RImpression = MyConvert.ToLong(reader[EKeyWord.RImpression.ToString()]);
                        }

                        if (isRCtrSelect)
                        {
                            mKeyWord.RCtr = MyConvert.ToLong(reader[EKeyWord.RCtr.ToString()]);
                        }

                        if (isTagBackupSelect)
                        {
                            // TagBackup is read as a long and then cast, while Tag above goes
                            // through ToEnum. Both end up as OnlineType values.
                            mKeyWord.TagBackup = (OnlineType)MyConvert.ToLong(reader[EKeyWord.TagBackup.ToString()]);
                        }

                        if (isPriceBackupSelect)
                        {
                            mKeyWord.PriceBackup = MyConvert.ToDouble(reader[EKeyWord.PriceBackup.ToString()]);
                        }

                        if (isVisitUrlBackupSelect)
                        {
                            mKeyWord.VisitUrlBackup = MyConvert.ToString(reader[EKeyWord.VisitUrlBackup.ToString()]);
                        }

                        if (isMobileVisitUrlBackupSelect)
                        {
                            mKeyWord.MobileVisitUrlBackup = MyConvert.ToString(reader[EKeyWord.MobileVisitUrlBackup.ToString()]);
                        }

                        if (isMatchTypeBackupSelect)
                        {
                            mKeyWord.MatchTypeBackup = (MatchType)MyConvert.ToLong(reader[EKeyWord.MatchTypeBackup.ToString()]);
                        }

                        if (isPauseBackupSelect)
                        {
                            mKeyWord.PauseBackup = MyConvert.ToBool(reader[EKeyWord.PauseBackup.ToString()]);
                        }

                        if (isIsGroupPriceBackupSelect)
                        {
                            mKeyWord.IsGroupPriceBackup = MyConvert.ToBool(reader[EKeyWord.IsGroupPriceBackup.ToString()]);
                        }

                        if (isAuditFailedReasonSelect)
                        {
                            mKeyWord.AuditFailedReason =  MyConvert.ToString(reader[EKeyWord.AuditFailedReason.ToString()]);
                        }

                        if (isNotShowReasonSelect)
                        {
                            mKeyWord.NotShowReason = MyConvert.ToString(reader[EKeyWord.NotShowReason.ToString()]);
                        }

                        if (isNotInsertReasonSelect)
                        {
                            mKeyWord.NotInsertReason = MyConvert.ToString(reader[EKeyWord.NotInsertReason.ToString()]);
                        }

                        if (isColorSelect)
                        {
                            mKeyWord.Color = Convert.ToInt32(reader[EKeyWord.Color.ToString()]);
                        }

                        if (isColorBackupSelect)
                        {
                            mKeyWord.ColorBackup = Convert.ToInt32(reader[EKeyWord.ColorBackup.ToString()]);
                        }
                        if (isColorTagSelect)
                        {
                            mKeyWord.ColorTag = MyConvert.ToEnum<ColumnState>(reader[EKeyWord.ColorTag.ToString()]);
                        }
                        if (isClickValueSelect)
                        {
                            mKeyWord.ClickValue = Convert.ToInt32(reader[EKeyWord.ClickValue.ToString()]);
                        }

                        // Each row yields exactly one MKeyWord, added in reader order, so the list
                        // keeps the order set by the ORDER BY built above.
                        mKeyWords.Add(mKeyWord);
                    }
                }
                return mKeyWords;
            }
            catch(Exception ex)
            {
                // Reads the Windows performance counter for available physical memory, in
                // megabytes, so the log shows how much memory was free when the read failed. The
                // counter is read before the exception itself is logged.
                PerformanceCounter ramCounter;
                ramCounter = new PerformanceCounter("Memory", "Available MBytes");
                MyLog.DalSqlite.Print.Error(ramCounter.NextValue() + "MB");
                MyLog.DalSqlite.Print.Error($"error:{ex}");
                // Returning null instead of rethrowing means the caller never sees the exception;
                // only the log holds its details.
                return null;
            }
        }

        /// <summary>
        /// Returns the RepeatTag of every keyword row, in the order SQLite yields them, with no
        /// filter and no de-duplication. The null parameter array works because the statement has
        /// no placeholders.
        /// </summary>
        public List<int> GetAllRepeatTags(DBKey key)
        {
            var list = new List<int>();
            string sql = $"select RepeatTag from [KeyWord]";
            using (var reader = ManagerSqlite.GetSQLiteDataReader(key, sql, null))
            {

                while (reader.Read())
                {
                    list.Add(MyConvert.ToInt(reader[EKeyWord.RepeatTag.ToString()]));
                }
            }
            return list;
        }

        /// <summary>
        /// 获取数据个数
        /// </summary>
        public int GetCount(DBKey key, List<SqlWhere> wheres)
        {
            // Counts the rows matching the conditions. Failures are logged and reported as -1, a
            // value no real count can take, so callers should check for a negative result before
            // using the number.
            try
            {
                StringBuilder sbSql = new StringBuilder();
                List<SQLiteParameter> ps = new List<SQLiteParameter>();
                sbSql.Append("SELECT COUNT(*)");
                sbSql.Append(" FROM [KeyWord] ");
                MyTools.GetWhere(wheres, ref sbSql, ref ps);

                // ExecuteScalar returns the COUNT as an object holding a 64-bit integer, which is
                // why Convert.ToInt32 is applied. A count above int.MaxValue would throw
                // OverflowException and come back as -1.
                int count = Convert.ToInt32(ManagerSqlite.ExecuteScalar(key, sbSql.ToString(), ps.ToArray()));

                return count;
            }
            catch (Exception ex)
            {
                MyLog.DalSqlite.Print.Error($"GetCount ERROR:{ex}");
                return -1;
            }
        }

        /// <summary>
        /// 获取设定分页的数据列表CustomPageList
        /// </summary>
        public List<MKeyWord> GetListCustom(DBKey key, string sql, List<SqlWhere> wheres, int pageNo, int pageSize)
        {
            // Runs a SELECT written by the caller, adds extra conditions and an optional page
            // window, and maps the rows with GetModelBySQL. The caller's query must therefore
            // return every column that GetModelBySQL looks up by name, or the call throws.
            MyLog.DalSqlite.Print.Debug($"Begin GetListCustom");

            StringBuilder cacheCommandText = new StringBuilder(sql);
            List<SQLiteParameter> ps = new List<SQLiteParameter>();
            // The conditions go through GetWhereWithAndPrefix, the same builder
            // GetDeleteRepeatKeyword uses after a query that already has a where clause. The
            // caller's sql here should likewise end where further conditions can be joined on.
            MyTools.GetWhereWithAndPrefix(wheres, ref cacheCommandText, ref ps);
            // Paging applies only when both numbers are positive; zero or a negative value in
            // either one returns all rows. SQLite reads LIMIT a,b as offset a and count b. For
            // example, pageNo 3 with pageSize 20 gives " limit 40,20", which returns rows 41 to
            // 60.
            if (pageNo > 0 && pageSize > 0)
            {
                cacheCommandText.Append($" limit {(pageNo - 1) * pageSize},{pageSize}");
            }

            var r = GetModelBySQL(key, cacheCommandText.ToString(), ps);

            return r;
        }

        /// <summary>
        /// Maps every row of an arbitrary query into a full MKeyWord, using column positions looked
        /// up once before the first row. A null parameter list is replaced with an empty one so
        /// that ToArray always has a list to work on.
        /// </summary>
        private List<MKeyWord> GetModelBySQL(DBKey key, string sql, List<SQLiteParameter> ps)
        {
            ps = ps == null ? new List<SQLiteParameter>() : ps;
            var list = new List<MKeyWord>();
            using (var reader = ManagerSqlite.GetSQLiteDataReader(key, sql, ps.ToArray()))
            {
                // GetOrdinal throws when a name is missing from the result set. A query lacking
                // any of these columns therefore fails here, before any row is read, and the
                // exception propagates because this method has no catch.
                int indexKeyWorduuid = reader.GetOrdinal(EKeyWord.KeyWorduuid.ToString());
                int indexGroupuuid = reader.GetOrdinal(EKeyWord.Groupuuid.ToString());
                int indexPlanuuid = reader.GetOrdinal(EKeyWord.Planuuid.ToString());
                int indexCpcPlanId = reader.GetOrdinal(EKeyWord.CpcPlanId.ToString());
                int indexGroupID = reader.GetOrdinal(EKeyWord.GroupID.ToString());
                int indexCpcId = reader.GetOrdinal(EKeyWord.CpcId.ToString());
                int indexIsNew = reader.GetOrdinal(EKeyWord.IsNew.ToString());
                int indexTag = reader.GetOrdinal(EKeyWord.Tag.ToString());
                int indexLocalState = reader.GetOrdinal(EKeyWord.LocalState.ToString());
                int indexRepeatTag = reader.GetOrdinal(EKeyWord.RepeatTag.ToString());
                int indexPriceTag = reader.GetOrdinal(EKeyWord.PriceTag.ToString());
                int indexVisitUrlTag = reader.GetOrdinal(EKeyWord.VisitUrlTag.ToString());
                int indexMobileVisitUrlTag = reader.GetOrdinal(EKeyWord.MobileVisitUrlTag.ToString());
                int indexMatchTypeTag = reader.GetOrdinal(EKeyWord.MatchTypeTag.ToString());
                int indexPauseTag = reader.GetOrdinal(EKeyWord.PauseTag.ToString());
                int indexIsGroupPriceTag = reader.GetOrdinal(EKeyWord.IsGroupPriceTag.ToString());
                int indexCpc = reader.GetOrdinal(EKeyWord.Cpc.ToString());
                int indexPrice = reader.GetOrdinal(EKeyWord.Price.ToString());
                int indexVisitUrl = reader.GetOrdinal(EKeyWord.VisitUrl.ToString());
                int indexMobileVisitUrl = reader.GetOrdinal(EKeyWord.MobileVisitUrl.ToString());
                int indexMatchType = reader.GetOrdinal(EKeyWord.MatchType.ToString());
                int indexPause = reader.GetOrdinal(EKeyWord.Pause.ToString());
                int indexStatus = reader.GetOrdinal(EKeyWord.Status.ToString());
                int indexIsGroupPrice = reader.GetOrdinal(EKeyWord.IsGroupPrice.ToString());
                int indexIsShow = reader.GetOrdinal(EKeyWord.IsShow.ToString());
                int indexCpcQuality = reader.GetOrdinal(EKeyWord.CpcQuality.ToString());
                int indexCpcMobileQuality = reader.GetOrdinal(EKeyWord.CpcMobileQuality.ToString());
                int indexCreateTime = reader.GetOrdinal(EKeyWord.CreateTime.ToString());
                int indexUpdateTime = reader.GetOrdinal(EKeyWord.UpdateTime.ToString());
                int indexRCost = reader.GetOrdinal(EKeyWord.RCost.ToString());
                int indexRCpc = reader.GetOrdinal(EKeyWord.RCpc.ToString());
                int indexRClick = reader.GetOrdinal(EKeyWord.RClick.ToString());
                int indexRImpression = reader.GetOrdinal(EKeyWord.RImpression.ToString());
                int indexRCtr = reader.GetOrdinal(EKeyWord.RCtr.ToString());
                int indexTagBackup = reader.GetOrdinal(EKeyWord.TagBackup.ToString());
                int indexPriceBackup = reader.GetOrdinal(EKeyWord.PriceBackup.ToString());
                int indexVisitUrlBackup = reader.GetOrdinal(EKeyWord.VisitUrlBackup.ToString());
                int indexMobileVisitUrlBackup = reader.GetOrdinal(EKeyWord.MobileVisitUrlBackup.ToString());
                int indexMatchTypeBackup = reader.GetOrdinal(EKeyWord.MatchTypeBackup.ToString());
                int indexPauseBackup = reader.GetOrdinal(EKeyWord.PauseBackup.ToString());
                int indexIsGroupPriceBackup = reader.GetOrdinal(EKeyWord.IsGroupPriceBackup.ToString());

                // Reading by cached position avoids the per-row name lookup that GetList performs.
                // IsNotInsert, the three reason columns, Color, ColorBackup, ColorTag and
                // ClickValue are never looked up, so those properties keep their MKeyWord defaults
                // in lists built here.
                while (reader != null && reader.Read())
                {
                    var mKeyWord = new MKeyWord();
                    mKeyWord.KeyWorduuid = MyConvert.ToInt(reader[indexKeyWorduuid]);
                    mKeyWord.Planuuid = MyConvert.ToString(reader[indexPlanuuid]);
                    mKeyWord.Groupuuid = MyConvert.ToString(reader[indexGroupuuid]);
                    mKeyWord.CpcPlanId = MyConvert.ToLong(reader[indexCpcPlanId]);
                    mKeyWord.GroupID = MyConvert.ToLong(reader[indexGroupID]);
                    mKeyWord.CpcId = MyConvert.ToLong(reader[indexCpcId]);
                    mKeyWord.IsNew = MyConvert.ToShort(reader[indexIsNew]);
                    mKeyWord.LocalState = MyConvert.ToEnum<ErrorCode>(reader[indexLocalState]);
                    mKeyWord.Tag = MyConvert.ToEnum<OnlineType>(reader[indexTag]);
                    mKeyWord.RepeatTag = MyConvert.ToInt(reader[indexRepeatTag]);
                    mKeyWord.PriceTag = MyConvert.ToEnum<ColumnState>(reader[indexPriceTag]);
                    mKeyWord.VisitUrlTag = MyConvert.ToEnum<ColumnState>(reader[indexVisitUrlTag]);
                    mKeyWord.MobileVisitUrlTag = MyConvert.ToEnum<ColumnState>(reader[indexMobileVisitUrlTag]);
                    mKeyWord.MatchTypeTag = MyConvert.ToEnum<ColumnState>(reader[indexMatchTypeTag]);
                    mKeyWord.PauseTag = MyConvert.ToEnum<ColumnState>(reader[indexPauseTag]);
                    mKeyWord.IsGroupPriceTag = MyConvert.ToEnum<ColumnState>(reader[indexIsGroupPriceTag]);
                    mKeyWord.Cpc = MyConvert.ToString(reader[indexCpc]);
                    mKeyWord.Price = MyConvert.ToDouble(reader[indexPrice]);
                    mKeyWord.VisitUrl = MyConvert.ToString(reader[indexVisitUrl]);
                    mKeyWord.MobileVisitUrl = MyConvert.ToString(reader[indexMobileVisitUrl]);
                    mKeyWord.MatchType = (MatchType)MyConvert.ToInt(reader[indexMatchType]);
                    mKeyWord.Pause = MyConvert.ToBool(reader[indexPause]);
                    mKeyWord.Status = MyConvert.ToEnum<StatusAll>(reader[indexStatus]);
                    mKeyWord.IsGroupPrice = MyConvert.ToBool(reader[indexIsGroupPrice]);
                    // Convert.ToInt32 throws on DBNull, so a NULL IsShow in any row aborts the
                    // whole read, and nothing here catches it.
                    mKeyWord.IsShow = Convert.ToInt32(reader[indexIsShow]);
                    mKeyWord.CpcQuality = MyConvert.ToLong(reader[indexCpcQuality]);
                    mKeyWord.CpcMobileQuality = MyConvert.ToLong(reader[indexCpcMobileQuality]);
                    mKeyWord.CreateTime = MyConvert.ToDateTime(reader[indexCreateTime]);
                    mKeyWord.UpdateTime = MyConvert.ToDateTime(reader[indexUpdateTime]);
                    mKeyWord.RCost = MyConvert.ToDouble(reader[indexRCost]);
                    mKeyWord.RCpc = MyConvert.ToDouble(reader[indexRCpc]);
                    mKeyWord.RClick = MyConvert.ToLong(reader[indexRClick]);
                    mKeyWord.RImpression = MyConvert.ToLong(reader[indexRImpression]);
                    mKeyWord.RCtr = MyConvert.ToLong(reader[indexRCtr]);
                    mKeyWord.TagBackup = (OnlineType)MyConvert.ToLong(reader[indexTagBackup]);
                    mKeyWord.PriceBackup = MyConvert.ToDouble(reader[indexPriceBackup]);
                    mKeyWord.VisitUrlBackup = MyConvert.ToString(reader[indexVisitUrlBackup]);
                    mKeyWord.MobileVisitUrlBackup = MyConvert.ToString(reader[indexMobileVisitUrlBackup]);
                    mKeyWord.MatchTypeBackup = (MatchType)MyConvert.ToLong(reader[indexMatchTypeBackup]);
                    mKeyWord.PauseBackup = MyConvert.ToBool(reader[indexPauseBackup]);
                    mKeyWord.IsGroupPriceBackup = MyConvert.ToBool(reader[indexIsGroupPriceBackup]);
                    list.Add(mKeyWord);
                }
            }
            return list;
        }

        /// <summary>
        /// 插入数据
        /// </summary>
        public void Insert(DBKey key, List<MKeyWord> list, AsyncCallback insertAsyncCallbackEvent, bool ifCountStatus = true)
        {
            // Writes every keyword in the list as a new row inside one transaction, using a single
            // prepared INSERT whose parameter values are swapped for each row. On success the
            // group counters are refreshed and a Completed callback fires. On any exception the
            // batch rolls back, a Failed callback fires, and the exception is swallowed unless it
            // reports a full database or disk. A null or empty list returns before any logging or
            // connection work.
            Stopwatch stopwatch = new Stopwatch();
            stopwatch.Reset();
            stopwatch.Start();

            if (list == null || list.Count < 1)
            {
                return;
            }


            MyLog.DalSqlite.Print.Debug($"Begin Inser KeyWord");

            InsertAsyncCallbackEventResult eventArgs = new InsertAsyncCallbackEventResult();
            eventArgs.State = MyAsyncCallbackModel.StateType.Running;
            eventArgs.Totality = list.Count;

            // The transaction is begun on this connection object, and the INSERT command below is
            // given the same object, so every row runs against one connection.
            var sqliteConnection = ManagerConnection.GetSQLiteConnection(key);
            //开启事务
            using (DbTransaction sqliteTransaction = sqliteConnection.BeginTransaction())
            {
                try
                {
                    //创建集合
                    HashSet<string> groupuuids = new HashSet<string>();

                    //创建StringBuilder
                    StringBuilder stringBuilder = new StringBuilder(2048);

                    // Every column name is taken from an EKeyWord member name once and reused.
                    // That way the column list, the @-placeholders and the parameter names all
                    // spell each name the same way, and placeholder @X binds to the parameter
                    // named X.
                    string colKeyWorduuid = EKeyWord.KeyWorduuid.ToString();
                    string colPlanuuid = EKeyWord.Planuuid.ToString();
                    string colGroupuuid = EKeyWord.Groupuuid.ToString();
                    string colCpcPlanId = EKeyWord.CpcPlanId.ToString();
                    string colGroupId = EKeyWord.GroupID.ToString();
                    string colCpcid = EKeyWord.CpcId.ToString();
                    string colIsnew = EKeyWord.IsNew.ToString();
                    string colLocalState = EKeyWord.LocalState.ToString();
                    string colTag = EKeyWord.Tag.ToString();
                    string colRepeatTag = EKeyWord.RepeatTag.ToString();
                    string colPriceTag = EKeyWord.PriceTag.ToString();
                    string colVisitUrlTag = EKeyWord.VisitUrlTag.ToString();
                    string colMobileVisitUrlTag = EKeyWord.MobileVisitUrlTag.ToString();
                    string colMatchTypeTag = EKeyWord.MatchTypeTag.ToString();
                    string colPauseTag = EKeyWord.PauseTag.ToString();
                    string colIsGroupPriceTag = EKeyWord.IsGroupPriceTag.ToString();
                    string colCpc = EKeyWord.Cpc.ToString();
                    string colPrice = EKeyWord.Price.ToString();
                    string colVisitUrl = EKeyWord.VisitUrl.ToString();
                    string colMobileVisitUrl = EKeyWord.MobileVisitUrl.ToString();
                    string colMatchType = EKeyWord.MatchType.ToString();
                    string colPause = EKeyWord.Pause.ToString();
                    string colStatus = EKeyWord.Status.ToString();
                    string colIsGroupPrice = EKeyWord.IsGroupPrice.ToString();
                    string colIsShow = EKeyWord.IsShow.ToString();
                    string colIsNotInsert = EKeyWord.IsNotInsert.ToString();
                    string colCpcQuality = EKeyWord.CpcQuality.ToString();
                    string colSpcMobileQuality = EKeyWord.CpcMobileQuality.ToString();
                    string colCreateTime = EKeyWord.CreateTime.ToString();
                    string colUpdateTime = EKeyWord.UpdateTime.ToString();
                    string colRCost = EKeyWord.RCost.ToString();
                    string colRCpc = EKeyWord.RCpc.ToString();
                    string colRClick = EKeyWord.RClick.ToString();
                    string colRImpression = EKeyWord.RImpression.ToString();
                    string colRCtr = EKeyWord.RCtr.ToString();
                    string colTagBackup = EKeyWord.TagBackup.ToString();
                    string colPriceBackup = EKeyWord.PriceBackup.ToString();
                    string colVisitUrlBackup = EKeyWord.VisitUrlBackup.ToString();
                    string colMobileVisitUrlBackup = EKeyWord.MobileVisitUrlBackup.ToString();
                    string colMatchTypeBackup = EKeyWord.MatchTypeBackup.ToString();
                    string colPauseBackup = EKeyWord.PauseBackup.ToString();
                    string colIsGroupPriceBackup = EKeyWord.IsGroupPriceBackup.ToString();

                    string colNotShowReason = EKeyWord.NotShowReason.ToString();
                    string colNotInsertReason = EKeyWord.NotInsertReason.ToString();
                    string colAuditFailedReason = EKeyWord.AuditFailedReason.ToString();

                    string colColor = EKeyWord.Color.ToString();
                    string colColorBackup = EKeyWord.ColorBackup.ToString();
                    string colColorTag = EKeyWord.ColorTag.ToString();
                    string colClickValue = EKeyWord.ClickValue.ToString();

                    // The INSERT names its columns explicitly. Table columns not listed here get
                    // their defaults, and the order only has to pair each column with its own
                    // placeholder in the VALUES list.
                    stringBuilder.Append("INSERT INTO [KeyWord] (");
                    stringBuilder.Append($"{colKeyWorduuid},");
                    stringBuilder.Append($"{colPlanuuid},");
                    stringBuilder.Append($"{colGroupuuid},");
                    stringBuilder.Append($"{colCpcPlanId},");
                    stringBuilder.Append($"{colGroupId},");
                    stringBuilder.Append($"{colCpcid},");
                    stringBuilder.Append($"{colIsnew},");
                    stringBuilder.Append($"{colLocalState},");
                    stringBuilder.Append($"{colTag},");
                    stringBuilder.Append($"{colRepeatTag},");
                    stringBuilder.Append($"{colPriceTag},");
                    stringBuilder.Append($"{colVisitUrlTag},");
                    stringBuilder.Append($"{colMobileVisitUrlTag},");
                    stringBuilder.Append($"{colMatchTypeTag},");
                    stringBuilder.Append($"{colPauseTag},");
                    stringBuilder.Append($"{colIsGroupPriceTag},");
                    stringBuilder.Append($"{colCpc},");
                    stringBuilder.Append($"{colPrice},");
                    stringBuilder.Append($"{colVisitUrl},");
                    stringBuilder.Append($"{colMobileVisitUrl},");
                    stringBuilder.Append($"{colMatchType},");
                    stringBuilder.Append($"{colPause},");
                    stringBuilder.Append($"{colStatus},");
                    stringBuilder.Append($"{colIsGroupPrice},");
                    stringBuilder.Append($"{colIsShow},");
                    stringBuilder.Append($"{colIsNotInsert},");
                    stringBuilder.Append($"{colCpcQuality},");
                    stringBuilder.Append($"{colSpcMobileQuality},");
                    stringBuilder.Append($"{colCreateTime},");
                    stringBuilder.Append($"{colUpdateTime},");
                    stringBuilder.Append($"{colRCost},");
                    stringBuilder.Append($"{colRCpc},");
                    stringBuilder.Append($"{colRClick},");
                    stringBuilder.Append($"{colRImpression},");
                    stringBuilder.Append($"{colRCtr},");
                    stringBuilder.Append($"{colTagBackup},");
                    stringBuilder.Append($"{colPriceBackup},");
                    stringBuilder.Append($"{colVisitUrlBackup},");
                    stringBuilder.Append($"{colMobileVisitUrlBackup},");
                    stringBuilder.Append($"{colMatchTypeBackup},");
                    stringBuilder.Append($"{colPauseBackup},");
                    stringBuilder.Append($"{colIsGroupPriceBackup},");
                    stringBuilder.Append($"{colNotShowReason},");
                    stringBuilder.Append($"{colNotInsertReason},");
                    stringBuilder.Append($"{colAuditFailedReason},");
                    stringBuilder.Append($"{colColor},");
                    stringBuilder.Append($"{colColorBackup},");
                    stringBuilder.Append($"{colColorTag},");
                    // The last column and the last placeholder carry no comma. A new column has to
                    // be added in four places: the column list, the VALUES list, a parameter below
                    // and a value in the loop.
                    stringBuilder.Append($"{colClickValue}");
                    stringBuilder.Append(") VALUES (");
                    stringBuilder.Append($"@{colKeyWorduuid},");
                    stringBuilder.Append($"@{colPlanuuid},");
                    stringBuilder.Append($"@{colGroupuuid},");
                    stringBuilder.Append($"@{colCpcPlanId},");
                    stringBuilder.Append($"@{colGroupId},");
                    stringBuilder.Append($"@{colCpcid},");
                    stringBuilder.Append($"@{colIsnew},");
                    stringBuilder.Append($"@{colLocalState},");
                    stringBuilder.Append($"@{colTag},");
                    stringBuilder.Append($"@{colRepeatTag},");
                    stringBuilder.Append($"@{colPriceTag},");
                    stringBuilder.Append($"@{colVisitUrlTag},");
                    stringBuilder.Append($"@{colMobileVisitUrlTag},");
                    stringBuilder.Append($"@{colMatchTypeTag},");
                    stringBuilder.Append($"@{colPauseTag},");
                    stringBuilder.Append($"@{colIsGroupPriceTag},");
                    stringBuilder.Append($"@{colCpc},");
                    stringBuilder.Append($"@{colPrice},");
                    stringBuilder.Append($"@{colVisitUrl},");
                    stringBuilder.Append($"@{colMobileVisitUrl},");
                    stringBuilder.Append($"@{colMatchType},");
                    stringBuilder.Append($"@{colPause},");
                    stringBuilder.Append($"@{colStatus},");
                    stringBuilder.Append($"@{colIsGroupPrice},");
                    stringBuilder.Append($"@{colIsShow},");
                    stringBuilder.Append($"@{colIsNotInsert},");
                    stringBuilder.Append($"@{colCpcQuality},");
                    stringBuilder.Append($"@{colSpcMobileQuality},");
                    stringBuilder.Append($"@{colCreateTime},");
                    stringBuilder.Append($"@{colUpdateTime},");
                    stringBuilder.Append($"@{colRCost},");
                    stringBuilder.Append($"@{colRCpc},");
                    stringBuilder.Append($"@{colRClick},");
                    stringBuilder.Append($"@{colRImpression},");
                    stringBuilder.Append($"@{colRCtr},");
                    stringBuilder.Append($"@{colTagBackup},");
                    stringBuilder.Append($"@{colPriceBackup},");
                    stringBuilder.Append($"@{colVisitUrlBackup},");
                    stringBuilder.Append($"@{colMobileVisitUrlBackup},");
                    stringBuilder.Append($"@{colMatchTypeBackup},");
                    stringBuilder.Append($"@{colPauseBackup},");
                    stringBuilder.Append($"@{colIsGroupPriceBackup},");
                    stringBuilder.Append($"@{colNotShowReason},");
                    stringBuilder.Append($"@{colNotInsertReason},");
                    stringBuilder.Append($"@{colAuditFailedReason},");
                    stringBuilder.Append($"@{colColor},");
                    stringBuilder.Append($"@{colColorBackup},");
                    stringBuilder.Append($"@{colColorTag},");
                    stringBuilder.Append($"@{colClickValue}");
                    stringBuilder.Append(")");

                    // One command serves all rows. Parameters are created once with names only,
                    // Prepare compiles the statement once, and the loop only replaces each
                    // parameter's Value before executing. This avoids building and parsing a new
                    // statement for every keyword.
                    using (var command = new SQLiteCommand())
                    {
                        command.Connection = sqliteConnection;
                        command.CommandText = stringBuilder.ToString();
                        command.Parameters.Add(new SQLiteParameter(colKeyWorduuid));
                        command.Parameters.Add(new SQLiteParameter(colPlanuuid));
                        command.Parameters.Add(new SQLiteParameter(colGroupuuid));
                        command.Parameters.Add(new SQLiteParameter(colCpcPlanId));
                        command.Parameters.Add(new SQLiteParameter(colGroupId));
                        command.Parameters.Add(new SQLiteParameter(colCpcid));
                        command.Parameters.Add(new SQLiteParameter(colIsnew));
                        command.Parameters.Add(new SQLiteParameter(colLocalState));
                        command.Parameters.Add(new SQLiteParameter(colTag));
                        command.Parameters.Add(new SQLiteParameter(colRepeatTag));
                        command.Parameters.Add(new SQLiteParameter(colPriceTag));
                        command.Parameters.Add(new SQLiteParameter(colVisitUrlTag));
                        command.Parameters.Add(new SQLiteParameter(colMobileVisitUrlTag));
                        command.Parameters.Add(new SQLiteParameter(colMatchTypeTag));
                        command.Parameters.Add(new SQLiteParameter(colPauseTag));
                        command.Parameters.Add(new SQLiteParameter(colIsGroupPriceTag));
                        command.Parameters.Add(new SQLiteParameter(colCpc));
                        command.Parameters.Add(new SQLiteParameter(colPrice));
                        command.Parameters.Add(new SQLiteParameter(colVisitUrl));
                        command.Parameters.Add(new SQLiteParameter(colMobileVisitUrl));
                        command.Parameters.Add(new SQLiteParameter(colMatchType));
                        command.Parameters.Add(new SQLiteParameter(colPause));
                        command.Parameters.Add(new SQLiteParameter(colStatus));
                        command.Parameters.Add(new SQLiteParameter(colIsGroupPrice));
                        command.Parameters.Add(new SQLiteParameter(colIsShow));
                        command.Parameters.Add(new SQLiteParameter(colIsNotInsert));
                        command.Parameters.Add(new SQLiteParameter(colCpcQuality));
                        command.Parameters.Add(new SQLiteParameter(colSpcMobileQuality));
                        command.Parameters.Add(new SQLiteParameter(colCreateTime));
                        command.Parameters.Add(new SQLiteParameter(colUpdateTime));
                        command.Parameters.Add(new SQLiteParameter(colRCost));
                        command.Parameters.Add(new SQLiteParameter(colRCpc));
                        command.Parameters.Add(new SQLiteParameter(colRClick));
                        command.Parameters.Add(new SQLiteParameter(colRImpression));
                        command.Parameters.Add(new SQLiteParameter(colRCtr));
                        command.Parameters.Add(new SQLiteParameter(colTagBackup));
                        command.Parameters.Add(new SQLiteParameter(colPriceBackup));
                        command.Parameters.Add(new SQLiteParameter(colVisitUrlBackup));
                        command.Parameters.Add(new SQLiteParameter(colMobileVisitUrlBackup));
                        command.Parameters.Add(new SQLiteParameter(colMatchTypeBackup));
                        command.Parameters.Add(new SQLiteParameter(colPauseBackup));
                        command.Parameters.Add(new SQLiteParameter(colIsGroupPriceBackup));
                        command.Parameters.Add(new SQLiteParameter(colNotShowReason));
                        command.Parameters.Add(new SQLiteParameter(colNotInsertReason));
                        command.Parameters.Add(new SQLiteParameter(colAuditFailedReason));
                        command.Parameters.Add(new SQLiteParameter(colColor));
                        command.Parameters.Add(new SQLiteParameter(colColorBackup));
                        command.Parameters.Add(new SQLiteParameter(colColorTag));
                        command.Parameters.Add(new SQLiteParameter(colClickValue));
                        command.Prepare();

                        foreach (MKeyWord mKeyWord in list)
                        {
                            // A KeyWorduuid of 0 is replaced with a fresh id from UUIDGenerator
                            // for this key, parsed as an int. Text that does not parse throws
                            // FormatException, and a value too large throws OverflowException;
                            // either one rolls back the whole batch. The new id only goes into the
                            // parameter, so the MKeyWord object keeps 0. Any non-zero id is
                            // written as given.
                            command.Parameters[colKeyWorduuid].Value = mKeyWord.KeyWorduuid==0? int.Parse(UUIDGenerator.NewUUID(key, UUIDGeneratorType.KeyWord)) : mKeyWord.KeyWorduuid;
                            command.Parameters[colPlanuuid].Value = mKeyWord.Planuuid;
                            command.Parameters[colGroupuuid].Value = mKeyWord.Groupuuid;
                            command.Parameters[colCpcPlanId].Value = mKeyWord.CpcPlanId;
                            command.Parameters[colGroupId].Value = mKeyWord.GroupID;
                            command.Parameters[colCpcid].Value = mKeyWord.CpcId;
                            // IsNew is derived from Tag rather than copied: it is 1 when Tag is
                            // New or NewKeep and 0 otherwise. Whatever IsNew the caller set on the
                            // model is ignored on insert.
                            command.Parameters[colIsnew].Value = (mKeyWord.Tag == OnlineType.New || mKeyWord.Tag == OnlineType.NewKeep) ? 1 : 0;
                            command.Parameters[colLocalState].Value = (int)mKeyWord.LocalState;
                            command.Parameters[colTag].Value = (int)mKeyWord.Tag;
                            command.Parameters[colRepeatTag].Value = mKeyWord.RepeatTag;
                            command.Parameters[colPriceTag].Value = (int)mKeyWord.PriceTag;
                            command.Parameters[colVisitUrlTag].Value = (int)mKeyWord.VisitUrlTag;
                            command.Parameters[colMobileVisitUrlTag].Value = (int)mKeyWord.MobileVisitUrlTag;
                            command.Parameters[colMatchTypeTag].Value = (int)mKeyWord.MatchTypeTag;
                            command.Parameters[colPauseTag].Value = (int)mKeyWord.PauseTag;
                            command.Parameters[colIsGroupPriceTag].Value = (int)mKeyWord.IsGroupPriceTag;
                            command.Parameters[colCpc].Value = mKeyWord.Cpc;
                            command.Parameters[colPrice].Value = mKeyWord.Price;
                            // Only the two live visit URLs are passed through GetFormatUrl. The
                            // backup URLs further down are stored exactly as given.
                            command.Parameters[colVisitUrl].Value = RENNOTIA.Common.MyTools.GetFormatUrl(mKeyWord.VisitUrl);
                            command.Parameters[colMobileVisitUrl].Value = RENNOTIA.Common.MyTools.GetFormatUrl(mKeyWord.MobileVisitUrl);
                            command.Parameters[colMatchType].Value = (int)mKeyWord.MatchType;
                            // Booleans are stored as the integers 1 and 0, enums as their numeric
                            // values, and Status as a short.
                            command.Parameters[colPause].Value = mKeyWord.Pause ? 1 : 0;
                            command.Parameters[colStatus].Value = (short)mKeyWord.Status;
                            command.Parameters[colIsGroupPrice].Value = (mKeyWord.IsGroupPrice ? 1 : 0);
                            command.Parameters[colIsShow].Value = mKeyWord.IsShow;
                            command.Parameters[colIsNotInsert].Value = mKeyWord.IsNotInsert;
                            command.Parameters[colCpcQuality].Value = mKeyWord.CpcQuality;
                            command.Parameters[colSpcMobileQuality].Value = mKeyWord.CpcMobileQuality;
                            // Times are written as text in the sortable "s" pattern
                            // yyyy-MM-ddTHH:mm:ss. This pattern has no fraction of a second and no
                            // time-zone offset, so text comparisons on these columns follow
                            // chronological order.
                            command.Parameters[colCreateTime].Value = mKeyWord.CreateTime.ToString("s");
                            command.Parameters[colUpdateTime].Value = mKeyWord.UpdateTime.ToString("s");
                            command.Parameters[colRCost].Value = mKeyWord.RCost;
                            command.Parameters[colRCpc].Value = mKeyWord.RCpc;
                            command.Parameters[colRClick].Value = mKeyWord.RClick;
                            command.Parameters[colRImpression].Value = mKeyWord.RImpression;
                            command.Parameters[colRCtr].Value = mKeyWord.RCtr;
                            command.Parameters[colTagBackup].Value = (int)mKeyWord.TagBackup;
                            command.Parameters[colPriceBackup].Value = mKeyWord.PriceBackup;
                            command.Parameters[colVisitUrlBackup].Value = mKeyWord.VisitUrlBackup;
                            command.Parameters[colMobileVisitUrlBackup].Value = mKeyWord.MobileVisitUrlBackup;
                            command.Parameters[colMatchTypeBackup].Value = (int)mKeyWord.MatchTypeBackup;
                            command.Parameters[colPauseBackup].Value = mKeyWord.PauseBackup ? 1 : 0;
                            command.Parameters[colIsGroupPriceBackup].Value = (mKeyWord.IsGroupPriceBackup ? 1 : 0);
                            command.Parameters[colNotShowReason].Value = mKeyWord.NotShowReason;
                            command.Parameters[colNotInsertReason].Value = mKeyWord.NotInsertReason;
                            command.Parameters[colAuditFailedReason].Value = mKeyWord.AuditFailedReason;
                            command.Parameters[colColor].Value = mKeyWord.Color;
                            command.Parameters[colColorBackup].Value = mKeyWord.ColorBackup;
                            command.Parameters[colColorTag].Value = (int)mKeyWord.ColorTag;
                            command.Parameters[colClickValue].Value = mKeyWord.ClickValue;

                            // Each keyword is a separate execution, but all of them sit inside the
                            // transaction. Other connections see none of the rows until Commit.
                            command.ExecuteNonQuery();

                            // Group ids are collected only when counting is requested. The HashSet
                            // keeps one entry per group, however many keywords that group
                            // receives.
                            if (ifCountStatus)
                            {
                                groupuuids.Add(mKeyWord.Groupuuid);
                            }

                            // The running count is kept only when a listener exists. With 12,000
                            // rows the callback fires at rows 5,000 and 10,000, and then once more
                            // after commit, with CurrentNumber set to the total.
                            if (insertAsyncCallbackEvent != null)
                            {
                                eventArgs.CurrentNumber++;
                                if (eventArgs.CurrentNumber % 5000 == 0)
                                {
                                    insertAsyncCallbackEvent.Invoke(new MyAsyncResult(eventArgs));
                                }
                            }
                        }
                    }

                    MyLog.DalSqlite.Print.Debug($"Commit Insert KeyWord");
                    // Commit happens before the counter updates, so DOther works on rows that are
                    // already saved.
                    sqliteTransaction.Commit();
                    MyLog.DalSqlite.Print.Debug($"End Insert KeyWord");
                    // groupuuids is never null here. The Count test skips the counter refresh when
                    // counting is off or no group was recorded.
                    if (ifCountStatus && groupuuids != null && groupuuids.Count > 0)
                    {
                        DOther.UpdateLocalStateCount(key, groupuuids.ToList());
                        DOther.UpdateTagCount(key, groupuuids.ToList());
                    }

                    eventArgs.State = MyAsyncCallbackModel.StateType.Completed;
                    eventArgs.CurrentNumber = eventArgs.Totality;
                    if (insertAsyncCallbackEvent != null)
                    {
                        insertAsyncCallbackEvent.Invoke(new MyAsyncResult(eventArgs));
                    }
                }
                catch (Exception ex)
                {
                    // The error is logged first. Rollback then undoes every row inserted in this
                    // call, and listeners are told Failed with CurrentNumber at however many rows
                    // had been counted so far.
                    MyLog.DalSqlite.Print.Error($"Rollback Insert KeyWord", ex);
                    sqliteTransaction.Rollback();

                    eventArgs.State = MyAsyncCallbackModel.StateType.Failed;
                    if (insertAsyncCallbackEvent != null)
                    {
                        insertAsyncCallbackEvent.Invoke(new MyAsyncResult(eventArgs));
                    }

                    // Apart from this case the failure is swallowed, so the caller learns of a
                    // rolled-back insert only through the callback or the log. A full database or
                    // disk is the one failure rethrown, and it is recognised by matching text in
                    // the exception message.
                    if(ex.Message.Contains("database or disk is full"))
                    {
                        throw ex;
                    }
                }
                finally
                {
                    //释放内存
                    sqliteConnection.ReleaseMemory();
                }
            }
            stopwatch.Stop();
        }

        /// <summary>
        /// 修改数据
        /// </summary>
        public void Update(DBKey key, List<MKeyWord> list, AsyncCallback updateAsyncCallbackEvnet, bool ifCountStatus = true)
        {
            // Updates keywords by KeyWorduuid inside one transaction, writing only the columns
            // whose IsEnabled_ or IsEnable_ flags are set. The SET list and the parameter layout
            // are built once from the first item and reused for every row. All items must
            // therefore carry the same set of enabled flags. A null or empty list returns at once.
            if (list == null || list.Count < 1)
            {
                return;
            }

            MyLog.DalSqlite.Print.Debug($"Begin Update KeyWord");

            UpdateAsyncCallbackEvnetResult eventArgs = new UpdateAsyncCallbackEvnetResult();
            eventArgs.State = MyAsyncCallbackModel.StateType.Running;
            eventArgs.Totality = list.Count;
            // Tag identifies this progress report as coming from the keyword update, as opposed to
            // other kinds of update progress.
            eventArgs.Tag = EnumUpdateQualityProgressType.Keyword;

            var sqliteConnection = ManagerConnection.GetSQLiteConnection(key);
            using (var command = sqliteConnection.CreateCommand())
            //开启事务
            using (DbTransaction sqliteTransaction = sqliteConnection.BeginTransaction())
            {
                try
                {
                    //创建集合
                    HashSet<string> groupuuids = new HashSet<string>();

                    string colKeyWorduuid = EKeyWord.KeyWorduuid.ToString();
                    string colPlanuuid = EKeyWord.Planuuid.ToString();
                    string colGroupuuid = EKeyWord.Groupuuid.ToString();
                    string colCpcPlanId = EKeyWord.CpcPlanId.ToString();
                    string colGroupId = EKeyWord.GroupID.ToString();
                    string colCpcid = EKeyWord.CpcId.ToString();
                    string colIsnew = EKeyWord.IsNew.ToString();
                    string colLocalState = EKeyWord.LocalState.ToString();
                    string colTag = EKeyWord.Tag.ToString();
                    string colRepeatTag = EKeyWord.RepeatTag.ToString();
                    string colPriceTag = EKeyWord.PriceTag.ToString();
                    string colVisitUrlTag = EKeyWord.VisitUrlTag.ToString();
                    string colMobileVisitUrlTag = EKeyWord.MobileVisitUrlTag.ToString();
                    string colMatchTypeTag = EKeyWord.MatchTypeTag.ToString();
                    string colPauseTag = EKeyWord.PauseTag.ToString();
                    string colIsGroupPriceTag = EKeyWord.IsGroupPriceTag.ToString();
                    string colCpc = EKeyWord.Cpc.ToString();
                    string colPrice = EKeyWord.Price.ToString();
                    string colVisitUrl = EKeyWord.VisitUrl.ToString();
                    string colMobileVisitUrl = EKeyWord.MobileVisitUrl.ToString();
                    string colMatchType = EKeyWord.MatchType.ToString();
                    string colPause = EKeyWord.Pause.ToString();
                    string colStatus = EKeyWord.Status.ToString();
                    string colIsGroupPrice = EKeyWord.IsGroupPrice.ToString();
                    string colIsShow = EKeyWord.IsShow.ToString();
                    string colIsNotInsert = EKeyWord.IsNotInsert.ToString();
                    string colCpcQuality = EKeyWord.CpcQuality.ToString();
                    string colSpcMobileQuality = EKeyWord.CpcMobileQuality.ToString();
                    string colCreateTime = EKeyWord.CreateTime.ToString();
                    string colUpdateTime = EKeyWord.UpdateTime.ToString();
                    string colRCost = EKeyWord.RCost.ToString();
                    string colRCpc = EKeyWord.RCpc.ToString();
                    string colRClick = EKeyWord.RClick.ToString();
                    string colRImpression = EKeyWord.RImpression.ToString();
                    string colRCtr = EKeyWord.RCtr.ToString();
                    string colTagBackup = EKeyWord.TagBackup.ToString();
                    string colPriceBackup = EKeyWord.PriceBackup.ToString();
                    string colVisitUrlBackup = EKeyWord.VisitUrlBackup.ToString();
                    string colMobileVisitUrlBackup = EKeyWord.MobileVisitUrlBackup.ToString();
                    string colMatchTypeBackup = EKeyWord.MatchTypeBackup.ToString();
                    string colPauseBackup = EKeyWord.PauseBackup.ToString();
                    string colIsGroupPriceBackup = EKeyWord.IsGroupPriceBackup.ToString();
                    string colNotShowReason = EKeyWord.NotShowReason.ToString();
                    string colNotInsertReason = EKeyWord.NotInsertReason.ToString();
                    string colAuditFailedReason = EKeyWord.AuditFailedReason.ToString();

                    string colColor = EKeyWord.Color.ToString();
                    string colColorBackup = EKeyWord.ColorBackup.ToString();
                    string colColorTag = EKeyWord.ColorTag.ToString();
                    string colClickValue = EKeyWord.ClickValue.ToString();

                    // The first item serves only as a template. Its flags choose the columns and
                    // its values seed the parameters, but the loop below rebinds every item, this
                    // one included.
                    MKeyWord mKeyWord = list[0];

                    StringBuilder stringBuilder = new StringBuilder(2048);
                    List<SQLiteParameter> ps = new List<SQLiteParameter>();
                    stringBuilder.Append("UPDATE [KeyWord] SET ");
                    // The key parameter is added first even though its placeholder comes last in
                    // the SQL. Parameters are matched by name, and the loop relies on position 0
                    // holding KeyWorduuid.
                    ps.Add(new SQLiteParameter { ParameterName = colKeyWorduuid, Value = mKeyWord.KeyWorduuid });
                    // Each enabled column adds one SET entry and one parameter, always in this
                    // fixed order, and the per-row loop walks the parameters in the same order.
                    // For example, a template with only Price and Pause enabled produces "UPDATE
                    // [KeyWord] SET Price=@Price,Pause=@Pause WHERE KeyWorduuid=@KeyWorduuid",
                    // with parameters KeyWorduuid, Price and Pause at positions 0, 1 and 2.
                    if (mKeyWord.IsEnabled_Planuuid)
                    {
                        stringBuilder.Append($"{colPlanuuid}=@{colPlanuuid},");
                        ps.Add(new SQLiteParameter { ParameterName = colPlanuuid, Value = mKeyWord.Planuuid });
                    }
                    if (mKeyWord.IsEnabled_Groupuuid)
                    {
                        stringBuilder.Append($"{colGroupuuid}=@{colGroupuuid},");
                        ps.Add(new SQLiteParameter { ParameterName = colGroupuuid, Value = mKeyWord.Groupuuid });
                    }
                    if (mKeyWord.IsEnabled_CpcPlanId)
                    {
                        stringBuilder.Append($"{colCpcPlanId}=@{colCpcPlanId},");
                        ps.Add(new SQLiteParameter { ParameterName = colCpcPlanId, Value = mKeyWord.CpcPlanId });
                    }
                    if (mKeyWord.IsEnabled_GroupID)
                    {
                        stringBuilder.Append($"{colGroupId}=@{colGroupId},");
                        ps.Add(new SQLiteParameter { ParameterName = colGroupId, Value = mKeyWord.GroupID });
                    }
                    if (mKeyWord.IsEnabled_CpcId)
                    {
                        stringBuilder.Append($"{colCpcid}=@{colCpcid},");
                        ps.Add(new SQLiteParameter { ParameterName = colCpcid, Value = mKeyWord.CpcId });
                    }
                    if (mKeyWord.IsEnabled_IsNew)
                    {
                        stringBuilder.Append($"{colIsnew}=@{colIsnew},");
                        ps.Add(new SQLiteParameter { ParameterName = colIsnew, Value = mKeyWord.IsNew });
                    }
                    if (mKeyWord.IsEnabled_LocalState)
                    {
                        stringBuilder.Append($"{colLocalState}=@{colLocalState},");
                        ps.Add(new SQLiteParameter { ParameterName = colLocalState, Value = (int)mKeyWord.LocalState });
                    }
                    if (mKeyWord.IsEnabled_Tag)
                    {
                        stringBuilder.Append($"{colTag}=@{colTag},");
                        ps.Add(new SQLiteParameter { ParameterName = colTag, Value = (int)mKeyWord.Tag });
                    }
                    if (mKeyWord.IsEnabled_RepeatTag)
                    {
                        stringBuilder.Append($"{colRepeatTag}=@{colRepeatTag},");
                        ps.Add(new SQLiteParameter { ParameterName = colRepeatTag, Value = mKeyWord.RepeatTag });
                    }
                    if (mKeyWord.IsEnabled_PriceTag)
                    {
                        stringBuilder.Append($"{colPriceTag}=@{colPriceTag},");
                        ps.Add(new SQLiteParameter { ParameterName = colPriceTag, Value = (int)mKeyWord.PriceTag });
                    }
                    if (mKeyWord.IsEnabled_VisitUrlTag)
                    {
                        stringBuilder.Append($"{colVisitUrlTag}=@{colVisitUrlTag},");
                        ps.Add(new SQLiteParameter { ParameterName = colVisitUrlTag, Value = (int)mKeyWord.VisitUrlTag });
                    }
                    if (mKeyWord.IsEnabled_MobileVisitUrlTag)
                    {
                        stringBuilder.Append($"{colMobileVisitUrlTag}=@{colMobileVisitUrlTag},");
                        ps.Add(new SQLiteParameter { ParameterName = colMobileVisitUrlTag, Value = (int)mKeyWord.MobileVisitUrlTag });
                    }
                    if (mKeyWord.IsEnabled_MatchTypeTag)
                    {
                        stringBuilder.Append($"{colMatchTypeTag}=@{colMatchTypeTag},");
                        ps.Add(new SQLiteParameter { ParameterName = colMatchTypeTag, Value = (int)mKeyWord.MatchTypeTag });
                    }
                    if (mKeyWord.IsEnabled_PauseTag)
                    {
                        stringBuilder.Append($"{colPauseTag}=@{colPauseTag},");
                        ps.Add(new SQLiteParameter { ParameterName = colPauseTag, Value = (int)mKeyWord.PauseTag });
                    }
                    if (mKeyWord.IsEnabled_IsGroupPriceTag)
                    {
                        stringBuilder.Append($"{colIsGroupPriceTag}=@{colIsGroupPriceTag},");
                        ps.Add(new SQLiteParameter { ParameterName = colIsGroupPriceTag, Value = (int)mKeyWord.IsGroupPriceTag });
                    }
                    if (mKeyWord.IsEnabled_Cpc)
                    {
                        stringBuilder.Append($"{colCpc}=@{colCpc},");
                        ps.Add(new SQLiteParameter { ParameterName = colCpc, Value = mKeyWord.Cpc });
                    }
                    if (mKeyWord.IsEnabled_Price)
                    {
                        stringBuilder.Append($"{colPrice}=@{colPrice},");
                        ps.Add(new SQLiteParameter { ParameterName = colPrice, Value = mKeyWord.Price });
                    }
                    if (mKeyWord.IsEnabled_VisitUrl)
                    {
                        stringBuilder.Append($"{colVisitUrl}=@{colVisitUrl},");
                        ps.Add(new SQLiteParameter { ParameterName = colVisitUrl, Value = RENNOTIA.Common.MyTools.GetFormatUrl(mKeyWord.VisitUrl) });
                    }
                    if (mKeyWord.IsEnabled_MobileVisitUrl)
                    {
                        stringBuilder.Append($"{colMobileVisitUrl}=@{colMobileVisitUrl},");
                        ps.Add(new SQLiteParameter { ParameterName = colMobileVisitUrl, Value = RENNOTIA.Common.MyTools.GetFormatUrl(mKeyWord.MobileVisitUrl) });
                    }
                    if (mKeyWord.IsEnabled_MatchType)
                    {
                        stringBuilder.Append($"{colMatchType}=@{colMatchType},");
                        ps.Add(new SQLiteParameter { ParameterName = colMatchType, Value = (int)mKeyWord.MatchType });
                    }
                    if (mKeyWord.IsEnabled_Pause)
                    {
                        stringBuilder.Append($"{colPause}=@{colPause},");
                        // Booleans are bound here as bool values, both in the template and in the
                        // loop, whereas Insert writes explicit 1 and 0.
                        ps.Add(new SQLiteParameter { ParameterName = colPause, Value = mKeyWord.Pause });
                    }
                    if (mKeyWord.IsEnabled_Status)
                    {
                        stringBuilder.Append($"{colStatus}=@{colStatus},");
                        ps.Add(new SQLiteParameter { ParameterName = colStatus, Value = (int)mKeyWord.Status });
                    }
                    if (mKeyWord.IsEnabled_IsGroupPrice)
                    {
                        stringBuilder.Append($"{colIsGroupPrice}=@{colIsGroupPrice},");
                        ps.Add(new SQLiteParameter { ParameterName = colIsGroupPrice, Value = mKeyWord.IsGroupPrice });
                    }
                    if (mKeyWord.IsEnabled_IsShow)
                    {
                        stringBuilder.Append($"{colIsShow}=@{colIsShow},");
                        ps.Add(new SQLiteParameter { ParameterName = colIsShow, Value = mKeyWord.IsShow });
                    }
                    if (mKeyWord.IsEnabled_IsNotInsert)
                    {
                        stringBuilder.Append($"{colIsNotInsert}=@{colIsNotInsert},");
                        ps.Add(new SQLiteParameter { ParameterName = colIsNotInsert, Value = mKeyWord.IsNotInsert });
                    }
                    if (mKeyWord.IsEnabled_CpcQuality)
                    {
                        stringBuilder.Append($"{colCpcQuality}=@{colCpcQuality},");
                        ps.Add(new SQLiteParameter { ParameterName = colCpcQuality, Value = mKeyWord.CpcQuality });
                    }
                    if (mKeyWord.IsEnabled_CpcMobileQuality)
                    {
                        stringBuilder.Append($"{colSpcMobileQuality}=@{colSpcMobileQuality},");
                        ps.Add(new SQLiteParameter { ParameterName = colSpcMobileQuality, Value = mKeyWord.CpcMobileQuality });
                    }
                    if (mKeyWord.IsEnabled_CreateTime)
                    {
                        stringBuilder.Append($"{colCreateTime}=@{colCreateTime},");
                        // The template binds CreateTime and UpdateTime as DateTime values, but the
                        // loop replaces them with "s"-formatted text, the same form Insert writes.
                        ps.Add(new SQLiteParameter { ParameterName = colCreateTime, Value = mKeyWord.CreateTime });
                    }
                    if (mKeyWord.IsEnabled_UpdateTime)
                    {
                        stringBuilder.Append($"{colUpdateTime}=@{colUpdateTime},");
                        ps.Add(new SQLiteParameter { ParameterName = colUpdateTime, Value = mKeyWord.UpdateTime });
                    }
                    if (mKeyWord.IsEnabled_RCost)
                    {
                        stringBuilder.Append($"{colRCost}=@{colRCost},");
                        ps.Add(new SQLiteParameter { ParameterName = colRCost, Value = mKeyWord.RCost });
                    }
                    if (mKeyWord.IsEnabled_RCpc)
                    {
                        stringBuilder.Append($"{colRCpc}=@{colRCpc},");
                        ps.Add(new SQLiteParameter { ParameterName = colRCpc, Value = mKeyWord.RCpc });
                    }
                    if (mKeyWord.IsEnabled_RClick)
                    {
                        stringBuilder.Append($"{colRClick}=@{colRClick},");
                        ps.Add(new SQLiteParameter { ParameterName = colRClick, Value = mKeyWord.RClick });
                    }
                    if (mKeyWord.IsEnabled_RImpression)
                    {
                        stringBuilder.Append($"{colRImpression}=@{colRImpression},");
                        ps.Add(new SQLiteParameter { ParameterName = colRImpression, Value = mKeyWord.RImpression });
                    }
                    if (mKeyWord.IsEnabled_RCtr)
                    {
                        stringBuilder.Append($"{colRCtr}=@{colRCtr},");
                        ps.Add(new SQLiteParameter { ParameterName = colRCtr, Value = mKeyWord.RCtr });
                    }
                    if (mKeyWord.IsEnabled_TagBackup)
                    {
                        stringBuilder.Append($"{colTagBackup}=@{colTagBackup},");
                        ps.Add(new SQLiteParameter { ParameterName = colTagBackup, Value = (int)mKeyWord.TagBackup });
                    }
                    if (mKeyWord.IsEnabled_PriceBackup)
                    {
                        stringBuilder.Append($"{colPriceBackup}=@{colPriceBackup},");
                        ps.Add(new SQLiteParameter { ParameterName = colPriceBackup, Value = mKeyWord.PriceBackup });
                    }
                    if (mKeyWord.IsEnabled_VisitUrlBackup)
                    {
                        stringBuilder.Append($"{colVisitUrlBackup}=@{colVisitUrlBackup},");
                        ps.Add(new SQLiteParameter { ParameterName = colVisitUrlBackup, Value = mKeyWord.VisitUrlBackup });
                    }
                    if (mKeyWord.IsEnabled_MobileVisitUrlBackup)
                    {
                        stringBuilder.Append($"{colMobileVisitUrlBackup}=@{colMobileVisitUrlBackup},");
                        ps.Add(new SQLiteParameter { ParameterName = colMobileVisitUrlBackup, Value = mKeyWord.MobileVisitUrlBackup });
                    }
                    if (mKeyWord.IsEnabled_MatchTypeBackup)
                    {
                        stringBuilder.Append($"{colMatchTypeBackup}=@{colMatchTypeBackup},");
                        ps.Add(new SQLiteParameter { ParameterName = colMatchTypeBackup, Value = (int)mKeyWord.MatchTypeBackup });
                    }
                    if (mKeyWord.IsEnabled_PauseBackup)
                    {
                        stringBuilder.Append($"{colPauseBackup}=@{colPauseBackup},");
                        ps.Add(new SQLiteParameter { ParameterName = colPauseBackup, Value = mKeyWord.PauseBackup });
                    }
                    if (mKeyWord.IsEnabled_IsGroupPriceBackup)
                    {
                        stringBuilder.Append($"{colIsGroupPriceBackup}=@{colIsGroupPriceBackup},");
                        ps.Add(new SQLiteParameter { ParameterName = colIsGroupPriceBackup, Value = mKeyWord.IsGroupPriceBackup });
                    }
                    // The three reason columns use flags spelled IsEnable_ rather than IsEnabled_,
                    // and the loop below checks the same spellings.
                    if (mKeyWord.IsEnable_NotShowReason)
                    {
                        stringBuilder.Append($"{colNotShowReason}=@{colNotShowReason},");
                        ps.Add(new SQLiteParameter { ParameterName = colNotShowReason, Value = mKeyWord.NotShowReason });
                    }
                    if (mKeyWord.IsEnable_NotInsertReason)
                    {
                        stringBuilder.Append($"{colNotInsertReason}=@{colNotInsertReason},");
                        ps.Add(new SQLiteParameter { ParameterName = colNotInsertReason, Value = mKeyWord.NotInsertReason });
                    }
                    if (mKeyWord.IsEnable_AuditFailedReason)
                    {
                        stringBuilder.Append($"{colAuditFailedReason}=@{colAuditFailedReason},");
                        ps.Add(new SQLiteParameter { ParameterName = colAuditFailedReason, Value = mKeyWord.AuditFailedReason });
                    }
                    if (mKeyWord.IsEnabled_Color)
                    {
                        stringBuilder.Append($"{colColor}=@{colColor},");
                        ps.Add(new SQLiteParameter { ParameterName = colColor, Value = mKeyWord.Color });
                    }
                    if (mKeyWord.IsEnabled_ColorBackup)
                    {
                        stringBuilder.Append($"{colColorBackup}=@{colColorBackup},");
                        ps.Add(new SQLiteParameter { ParameterName = colColorBackup, Value = mKeyWord.ColorBackup });
                    }
                    if (mKeyWord.IsEnabled_ColorTag)
                    {
                        stringBuilder.Append($"{colColorTag}=@{colColorTag},");
                        ps.Add(new SQLiteParameter { ParameterName = colColorTag, Value = mKeyWord.ColorTag });
                    }
                    if (mKeyWord.IsEnabled_ClickValue)
                    {
                        stringBuilder.Append($"{colClickValue}=@{colClickValue},");
                        ps.Add(new SQLiteParameter { ParameterName = colClickValue, Value = mKeyWord.ClickValue });
                    }
                    // Removes the comma after the last SET entry. If no flag is enabled on the
                    // template, nothing is removed and the SET list is empty, so at least one
                    // column must be enabled for the statement to be valid.
                    if (stringBuilder.ToString().EndsWith(","))
                    {
                        stringBuilder.Remove(stringBuilder.Length - 1, 1);
                    }
                    stringBuilder.Append($" WHERE {colKeyWorduuid}=@{colKeyWorduuid}");

                    command.CommandText = stringBuilder.ToString();
                    // AddRange keeps the list order, which fixes the positions that the loop below
                    // indexes.
                    command.Parameters.AddRange(ps.ToArray());
                    command.Prepare();

                    foreach (MKeyWord mKeyWord1 in list)
                    {
                        // i walks the parameter collection in the order the template added them
                        // and skips disabled columns the same way. An item whose flags differ from
                        // the first item's would put values into the wrong parameters, or run past
                        // the end of the collection.
                        int i = 0;
                        command.Parameters[i++].Value = mKeyWord1.KeyWorduuid;
                        if (mKeyWord1.IsEnabled_Planuuid)
                        {
                            command.Parameters[i++].Value = mKeyWord1.Planuuid;
                        }
                        if (mKeyWord1.IsEnabled_Groupuuid)
                        {
                            command.Parameters[i++].Value = mKeyWord1.Groupuuid;
                        }
                        if (mKeyWord1.IsEnabled_CpcPlanId)
                        {
                            command.Parameters[i++].Value = mKeyWord1.CpcPlanId;
                        }
                        if (mKeyWord1.IsEnabled_GroupID)
                        {
                            command.Parameters[i++].Value = mKeyWord1.GroupID;
                        }
                        if (mKeyWord1.IsEnabled_CpcId)
                        {
                            command.Parameters[i++].Value = mKeyWord1.CpcId;
                        }
                        if (mKeyWord1.IsEnabled_IsNew)
                        {
                            command.Parameters[i++].Value = mKeyWord1.IsNew;
                        }
                        if (mKeyWord1.IsEnabled_LocalState)
                        {
                            command.Parameters[i++].Value = (int)mKeyWord1.LocalState;
                        }
                        if (mKeyWord1.IsEnabled_Tag)
                        {
                            command.Parameters[i++].Value = (int)mKeyWord1.Tag;
                        }
                        if (mKeyWord1.IsEnabled_RepeatTag)
                        {
                            command.Parameters[i++].Value = mKeyWord1.RepeatTag;
                        }
                        if (mKeyWord1.IsEnabled_PriceTag)
                        {
                            command.Parameters[i++].Value = (int)mKeyWord1.PriceTag;
                        }
                        if (mKeyWord1.IsEnabled_VisitUrlTag)
                        {
                            command.Parameters[i++].Value = (int)mKeyWord1.VisitUrlTag;
                        }
                        if (mKeyWord1.IsEnabled_MobileVisitUrlTag)
                        {
                            command.Parameters[i++].Value = (int)mKeyWord1.MobileVisitUrlTag;
                        }
                        if (mKeyWord1.IsEnabled_MatchTypeTag)
                        {
                            command.Parameters[i++].Value = (int)mKeyWord1.MatchTypeTag;
                        }
                        if (mKeyWord1.IsEnabled_PauseTag)
                        {
                            command.Parameters[i++].Value = (int)mKeyWord1.PauseTag;
                        }
                        if (mKeyWord1.IsEnabled_IsGroupPriceTag)
                        {
                            command.Parameters[i++].Value = (int)mKeyWord1.IsGroupPriceTag;
                        }
                        if (mKeyWord1.IsEnabled_Cpc)
                        {
                            command.Parameters[i++].Value = mKeyWord1.Cpc;
                        }
                        if (mKeyWord1.IsEnabled_Price)
                        {
                            command.Parameters[i++].Value = mKeyWord1.Price;
                        }
                        if (mKeyWord1.IsEnabled_VisitUrl)
                        {
                            command.Parameters[i++].Value = RENNOTIA.Common.MyTools.GetFormatUrl(mKeyWord1.VisitUrl);
                        }
                        if (mKeyWord1.IsEnabled_MobileVisitUrl)
                        {
                            command.Parameters[i++].Value = RENNOTIA.Common.MyTools.GetFormatUrl(mKeyWord1.MobileVisitUrl);
                        }
                        if (mKeyWord1.IsEnabled_MatchType)
                        {
                            command.Parameters[i++].Value = (int)mKeyWord1.MatchType;
                        }
                        if (mKeyWord1.IsEnabled_Pause)
                        {
                            command.Parameters[i++].Value = mKeyWord1.Pause;
                        }
                        if (mKeyWord1.IsEnabled_Status)
                        {
                            command.Parameters[i++].Value = (int)mKeyWord1.Status;
                        }
                        if (mKeyWord1.IsEnabled_IsGroupPrice)
                        {
                            command.Parameters[i++].Value = mKeyWord1.IsGroupPrice;
                        }
                        if (mKeyWord1.IsEnabled_IsShow)
                        {
                            command.Parameters[i++].Value = mKeyWord1.IsShow;
                        }
                        if (mKeyWord1.IsEnabled_IsNotInsert)
                        {
                            command.Parameters[i++].Value = mKeyWord1.IsNotInsert;
                        }
                        if (mKeyWord1.IsEnabled_CpcQuality)
                        {
                            command.Parameters[i++].Value = mKeyWord1.CpcQuality;
                        }
                        if (mKeyWord1.IsEnabled_CpcMobileQuality)
                        {
                            command.Parameters[i++].Value = mKeyWord1.CpcMobileQuality;
                        }
                        if (mKeyWord1.IsEnabled_CreateTime)
                        {
                            command.Parameters[i++].Value = mKeyWord1.CreateTime.ToString("s");
                        }
                        if (mKeyWord1.IsEnabled_UpdateTime)
                        {
                            command.Parameters[i++].Value = mKeyWord1.UpdateTime.ToString("s");
                        }
                        if (mKeyWord1.IsEnabled_RCost)
                        {
                            command.Parameters[i++].Value = mKeyWord1.RCost;
                        }
                        if (mKeyWord1.IsEnabled_RCpc)
                        {
                            command.Parameters[i++].Value = mKeyWord1.RCpc;
                        }
                        if (mKeyWord1.IsEnabled_RClick)
                        {
                            command.Parameters[i++].Value = mKeyWord1.RClick;
                        }
                        if (mKeyWord1.IsEnabled_RImpression)
                        {
                            command.Parameters[i++].Value = mKeyWord1.RImpression;
                        }
                        if (mKeyWord1.IsEnabled_RCtr)
                        {
                            command.Parameters[i++].Value = mKeyWord1.RCtr;
                        }
                        if (mKeyWord1.IsEnabled_TagBackup)
                        {
                            command.Parameters[i++].Value = (int)mKeyWord1.TagBackup;
                        }
                        if (mKeyWord1.IsEnabled_PriceBackup)
                        {
                            command.Parameters[i++].Value = mKeyWord1.PriceBackup;
                        }
                        if (mKeyWord1.IsEnabled_VisitUrlBackup)
                        {
                            command.Parameters[i++].Value = mKeyWord1.VisitUrlBackup;
                        }
                        if (mKeyWord1.IsEnabled_MobileVisitUrlBackup)
                        {
                            command.Parameters[i++].Value = mKeyWord1.MobileVisitUrlBackup;
                        }
                        if (mKeyWord1.IsEnabled_MatchTypeBackup)
                        {
                            command.Parameters[i++].Value = (int)mKeyWord1.MatchTypeBackup;
                        }
                        if (mKeyWord1.IsEnabled_PauseBackup)
                        {
                            command.Parameters[i++].Value = mKeyWord1.PauseBackup;
                        }
                        if (mKeyWord1.IsEnabled_IsGroupPriceBackup)
                        {
                            command.Parameters[i++].Value = mKeyWord1.IsGroupPriceBackup;
                        }
                        if (mKeyWord1.IsEnable_NotShowReason)
                        {
                            command.Parameters[i++].Value = mKeyWord1.NotShowReason;
                        }
                        if (mKeyWord1.IsEnable_NotInsertReason)
                        {
                            command.Parameters[i++].Value = mKeyWord1.NotInsertReason;
                        }
                        if (mKeyWord1.IsEnable_AuditFailedReason)
                        {
                            command.Parameters[i++].Value = mKeyWord1.AuditFailedReason;
                        }
                        if (mKeyWord1.IsEnabled_Color)
                        {
                            command.Parameters[i++].Value = mKeyWord1.Color;
                        }
                        if (mKeyWord1.IsEnabled_ColorBackup)
                        {
                            command.Parameters[i++].Value = mKeyWord1.ColorBackup;
                        }
                        if (mKeyWord1.IsEnabled_ColorTag)
                        {
                            command.Parameters[i++].Value = (int)mKeyWord1.ColorTag;
                        }
                        if (mKeyWord1.IsEnabled_ClickValue)
                        {
                            command.Parameters[i++].Value = mKeyWord1.ClickValue;
                        }

                        // An id that matches no row simply updates nothing; the row count returned
                        // by ExecuteNonQuery is not used.
                        command.ExecuteNonQuery();

                        if (updateAsyncCallbackEvnet != null)
                        {
                            eventArgs.CurrentNumber++;
                            if (eventArgs.CurrentNumber % 5000 == 0)
                            {
                                updateAsyncCallbackEvnet.Invoke(new MyAsyncResult(eventArgs));
                            }
                        }

                        // Only the groups of rows that executed without error are recorded,
                        // because an exception jumps straight to the catch and skips this step.
                        if (ifCountStatus)
                        {
                            groupuuids.Add(mKeyWord1.Groupuuid);
                        }
                    }

                    MyLog.DalSqlite.Print.Debug($"Commit Update KeyWord");
                    // Counters are refreshed only after this commit, and only for the groups
                    // gathered in the loop.
                    sqliteTransaction.Commit();
                    MyLog.DalSqlite.Print.Debug($"End Update KeyWord");

                    if (ifCountStatus && groupuuids.Count > 0)
                    {
                        DOther.UpdateLocalStateCount(key, groupuuids.ToList());
                        DOther.UpdateTagCount(key, groupuuids.ToList());
                    }

                    eventArgs.State = MyAsyncCallbackModel.StateType.Completed;
                    eventArgs.CurrentNumber = eventArgs.Totality;
                    if (updateAsyncCallbackEvnet != null)
                    {
                        updateAsyncCallbackEvnet.Invoke(new MyAsyncResult(eventArgs));
                    }
                }
                catch (Exception ex)
                {
                    // On failure every update in the batch is rolled back and listeners are told
                    // Failed. Unlike Insert, nothing is rethrown here, so even a full disk shows
                    // up only in the log and the callback.
                    MyLog.DalSqlite.Print.Error($"Rollback Update KeyWord", ex);
                    sqliteTransaction.Rollback();

                    eventArgs.State = MyAsyncCallbackModel.StateType.Failed;
                    if (updateAsyncCallbackEvnet != null)
                    {
                        updateAsyncCallbackEvnet.Invoke(new MyAsyncResult(eventArgs));
                    }
                }
            }
        }

        /// <summary>
        /// 删除数据
        /// </summary>
        public void Delete(DBKey key, List<SqlWhere> wheres, AsyncCallback deleteAsyncCallbackEvnet)
        {
            // Deletes the rows matching the conditions, then refreshes the counters for the groups
            // those rows belonged to. A transaction begun on the key's connection surrounds the
            // work. Success commits and reports Completed. Any exception rolls back, logs the SQL
            // text and reports Failed without rethrowing.
            MyLog.DalSqlite.Print.Debug($"Begin Delete KeyWord");

            DeleteAsyncCallbackEvnetResult eventArgs = new DeleteAsyncCallbackEvnetResult();
            eventArgs.State = MyAsyncCallbackModel.StateType.Running;

            var sqliteConnection = ManagerConnection.GetSQLiteConnection(key);
            var sqliteTransaction = sqliteConnection.BeginTransaction();
            StringBuilder sbSql = new StringBuilder();
            List<SQLiteParameter> ps = new List<SQLiteParameter>();
            try
            {
                sbSql.Append("DELETE FROM [KeyWord] ");
                MyTools.GetWhere(wheres, ref sbSql, ref ps);

                //先查询出被删除的keywords的GroupUuids
                List<string> GroupUuids = new List<string>();
                // The affected groups have to be read before the DELETE runs, because afterwards
                // the rows are gone. With null conditions no groups are collected, so no counters
                // are refreshed, whatever the DELETE removes.
                if (wheres != null)
                {
                    GroupUuids = GetDistinctGroupUuids(key, wheres);
                }

                // The delete runs through ManagerSqlite with the same key and the same conditions
                // used for the group lookup above, so the recounted groups are those of the
                // deleted rows.
                ManagerSqlite.ExecuteNonQuery(key, sbSql.ToString(), ps.ToArray());

                MyLog.DalSqlite.Print.Debug($"Commit Delete KeyWord");
                sqliteTransaction.Commit();
                MyLog.DalSqlite.Print.Debug($"End Delete KeyWord");

                eventArgs.State = MyAsyncCallbackModel.StateType.Completed;
                eventArgs.CurrentNumber = eventArgs.Totality;

                //更新统计关键词
                if (GroupUuids != null && GroupUuids.Count > 0)
                {
                    DOther.UpdateLocalStateCount(key, GroupUuids);
                    DOther.UpdateTagCount(key, GroupUuids);
                }
                if (deleteAsyncCallbackEvnet != null)
                {
                    deleteAsyncCallbackEvnet.Invoke(new MyAsyncResult(eventArgs));
                }
            }
            catch (Exception ex)
            {
                MyLog.DalSqlite.Print.Error($"Rollback Delete KeyWord " + sbSql, ex);
                sqliteTransaction.Rollback();

                eventArgs.State = MyAsyncCallbackModel.StateType.Failed;
                if (deleteAsyncCallbackEvnet != null)
                {
                    deleteAsyncCallbackEvnet.Invoke(new MyAsyncResult(eventArgs));
                }
            }
        }

        /// <summary>
        /// Sets Tag to 3 on every existing row that shares a RepeatTag with the given keywords,
        /// then inserts each given keyword as a full row, all in one transaction. It returns the
        /// number of rows inserted. If any insert affects no row it rolls back and returns -1.
        /// Other exceptions propagate, and disposing the uncommitted transaction on the way out
        /// rolls it back.
        /// </summary>
        public int Recommit(DBKey key, List<MKeyWord> mkeyword) {

            int i = 0;
            StringBuilder stringBuilder = new StringBuilder();

            foreach (MKeyWord keyword in mkeyword)
            {
                // RepeatTag values are written straight into the SQL text as numbers. For keywords
                // with RepeatTag 7, 7 and 12 the statement becomes "update [KeyWord] set Tag=3
                // WHERE RepeatTag in (7,7,12)"; duplicates do no harm inside IN.
                stringBuilder.Append($"{keyword.RepeatTag},");
            }
            string sql = "update [KeyWord] set Tag=3 WHERE RepeatTag in ({0})";
            sql = string.Format(sql, stringBuilder.ToString().TrimEnd(','));

            // This column list has no ClickValue, so recommitted rows get the table's default for
            // it. KeyWorduuid, IsNew and both URLs are taken from the model as they are. None of
            // the id generation, Tag-based IsNew or URL formatting that Insert applies happens
            // here.
            string sqlInsert = @"INSERT INTO [KeyWord] (KeyWorduuid,Planuuid,Groupuuid,CpcPlanId
                                                 ,GroupID,CpcId,IsNew,LocalState,Tag
                                                 ,RepeatTag,PriceTag,VisitUrlTag,MobileVisitUrlTag
                                                 ,MatchTypeTag,PauseTag,IsGroupPriceTag,Cpc
                                                 ,Price,VisitUrl,MobileVisitUrl,MatchType,Pause
                                                 ,Status,IsGroupPrice,IsShow,IsNotInsert,CpcQuality
                                                 ,CpcMobileQuality,CreateTime,UpdateTime
                                                 ,RCost,RCpc,RClick,RImpression,RCtr,TagBackup
                                                 ,PriceBackup,VisitUrlBackup,MobileVisitUrlBackup
                                                 ,MatchTypeBackup,PauseBackup,IsGroupPriceBackup
                                                 ,NotShowReason,NotInsertReason,AuditFailedReason,Color,ColorBackup,ColorTag) 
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
                                                ,@PauseBackup,@IsGroupPriceBackup,@NotShowReason,@NotInsertReason,@AuditFailedReason,@Color,@ColorBackup,@ColorTag);";

            var sqliteConnection = ManagerConnection.GetSQLiteConnection(key);
            using (var command = new SQLiteCommand())
            using (command.Transaction = sqliteConnection.BeginTransaction())
            {
                command.Connection = sqliteConnection;
                command.CommandText = sql;
                // The Tag update runs first, inside the same transaction, so it is undone together
                // with the inserts if any of them fails.
                command.ExecuteNonQuery();

                command.CommandText = sqlInsert;
                List<string> groupuuids = new List<string>();


                // Parameters are added fresh for each keyword and cleared after each execution.
                // The statement is rebound per row rather than prepared once as in Insert.
                foreach (MKeyWord keyword in mkeyword)
                {
                    command.Parameters.Add(new SQLiteParameter("KeyWorduuid", keyword.KeyWorduuid));
                    command.Parameters.Add(new SQLiteParameter("Planuuid", keyword.Planuuid));
                    command.Parameters.Add(new SQLiteParameter("Groupuuid", keyword.Groupuuid));
                    command.Parameters.Add(new SQLiteParameter("CpcPlanId", keyword.CpcPlanId));
                    command.Parameters.Add(new SQLiteParameter("GroupID", keyword.GroupID));
                    command.Parameters.Add(new SQLiteParameter("CpcId", keyword.CpcId));
                    command.Parameters.Add(new SQLiteParameter("IsNew", keyword.IsNew));
                    command.Parameters.Add(new SQLiteParameter("LocalState", (int)keyword.LocalState));
                    command.Parameters.Add(new SQLiteParameter("Tag", (int)keyword.Tag));
                    command.Parameters.Add(new SQLiteParameter("RepeatTag", keyword.RepeatTag));
                    command.Parameters.Add(new SQLiteParameter("PriceTag", (int)keyword.PriceTag));
                    command.Parameters.Add(new SQLiteParameter("VisitUrlTag", (int)keyword.VisitUrlTag));
                    command.Parameters.Add(new SQLiteParameter("MobileVisitUrlTag", (int)keyword.MobileVisitUrlTag));
                    command.Parameters.Add(new SQLiteParameter("MatchTypeTag", (int)keyword.MatchTypeTag));
                    command.Parameters.Add(new SQLiteParameter("PauseTag", (int)keyword.PauseTag));
                    command.Parameters.Add(new SQLiteParameter("IsGroupPriceTag", (int)keyword.IsGroupPriceTag));
                    command.Parameters.Add(new SQLiteParameter("Cpc", keyword.Cpc));
                    command.Parameters.Add(new SQLiteParameter("Price", keyword.Price));
                    command.Parameters.Add(new SQLiteParameter("VisitUrl", keyword.VisitUrl));
                    command.Parameters.Add(new SQLiteParameter("MobileVisitUrl", keyword.MobileVisitUrl));
                    command.Parameters.Add(new SQLiteParameter("MatchType", (int)keyword.MatchType));
                    command.Parameters.Add(new SQLiteParameter("Pause", keyword.Pause));
                    command.Parameters.Add(new SQLiteParameter("Status", keyword.Status));
                    command.Parameters.Add(new SQLiteParameter("IsGroupPrice", keyword.IsGroupPrice));
                    command.Parameters.Add(new SQLiteParameter("IsShow", keyword.IsShow));
                    command.Parameters.Add(new SQLiteParameter("IsNotInsert", keyword.IsNotInsert));
                    command.Parameters.Add(new SQLiteParameter("CpcQuality", keyword.CpcQuality));
                    command.Parameters.Add(new SQLiteParameter("CpcMobileQuality", keyword.CpcMobileQuality));
                    command.Parameters.Add(new SQLiteParameter("CreateTime", keyword.CreateTime));
                    command.Parameters.Add(new SQLiteParameter("UpdateTime", keyword.UpdateTime));
                    command.Parameters.Add(new SQLiteParameter("RCost", keyword.RCost));
                    command.Parameters.Add(new SQLiteParameter("RCpc", keyword.RCpc));
                    command.Parameters.Add(new SQLiteParameter("RClick", keyword.RClick));
                    command.Parameters.Add(new SQLiteParameter("RImpression", keyword.RImpression));
                    command.Parameters.Add(new SQLiteParameter("RCtr", keyword.RCtr));
                    command.Parameters.Add(new SQLiteParameter("TagBackup", (int)keyword.TagBackup));
                    command.Parameters.Add(new SQLiteParameter("PriceBackup", keyword.PriceBackup));
                    command.Parameters.Add(new SQLiteParameter("VisitUrlBackup", keyword.VisitUrlBackup));
                    command.Parameters.Add(new SQLiteParameter("MobileVisitUrlBackup", keyword.MobileVisitUrlBackup));
                    command.Parameters.Add(new SQLiteParameter("MatchTypeBackup", (int)keyword.MatchTypeBackup));
                    command.Parameters.Add(new SQLiteParameter("PauseBackup", keyword.PauseBackup));
                    command.Parameters.Add(new SQLiteParameter("IsGroupPriceBackup", keyword.IsGroupPriceBackup));
                    command.Parameters.Add(new SQLiteParameter("NotShowReason", keyword.NotShowReason));
                    command.Parameters.Add(new SQLiteParameter("NotInsertReason", keyword.NotInsertReason));
                    command.Parameters.Add(new SQLiteParameter("AuditFailedReason", keyword.AuditFailedReason));
                    command.Parameters.Add(new SQLiteParameter("Color", keyword.Color));
                    command.Parameters.Add(new SQLiteParameter("ColorBackup", keyword.ColorBackup));
                    command.Parameters.Add(new SQLiteParameter("ColorTag", (int)keyword.ColorTag));      
                    
                    int count = command.ExecuteNonQuery();
                    // The Contains check keeps each group once in the List, in the order first
                    // seen, ready for the counter refresh after commit.
                    if (!groupuuids.Contains(keyword.Groupuuid))
                    {
                        groupuuids.Add(keyword.Groupuuid);
                    }
                    // An insert that affects no row aborts the whole batch. The rollback undoes
                    // the Tag update and all earlier inserts, the counter refresh is skipped, and
                    // -1 tells the caller that nothing was kept.
                    if (count < 1)
                    {
                        command.Transaction.Rollback();
                        return -1;
                    }
                    // Each successful INSERT affects one row, so i ends up equal to the number of
                    // keywords; three keywords return 3.
                    i += count;
                    command.Parameters.Clear();
                }
                command.Transaction.Commit();
                MyLog.DalSqlite.Print.Debug($"Commit Update KeyWord");

                MyLog.DalSqlite.Print.Debug($"End Update KeyWord");
                //统计状态
                if (groupuuids.Count > 0)
                {
                    DOther.UpdateLocalStateCount(key, groupuuids);
                    DOther.UpdateTagCount(key, groupuuids);

                }
            }
            return i;
        }
        /// <summary>
        /// 返回一个值,获取第一行第一列
        /// </summary>
        public object ExecuteScalar(DBKey key, string column, List<SqlWhere> wheres, List<SqlSort> sorts, SqlGroup group, SqlLimit limit)
        {
            // Returns the first column of the first row of a SELECT over [KeyWord] with the
            // conditions applied. column is placed into the SQL text as written, so it can be an
            // expression such as MAX(Price). Errors are logged with the SQL text and turned into
            // null. The finally block writes the end-of-call debug line on every path.
            MyLog.DalSqlite.Print.Debug($"Begin ExecuteScalar KeyWord");

            StringBuilder sbSql = new StringBuilder();
            List<SQLiteParameter> ps = new List<SQLiteParameter>();

            try
            {
                sbSql.Append("SELECT " + column + " FROM [KeyWord]");
                MyTools.GetWhere(wheres, ref sbSql, ref ps);
                return ManagerSqlite.ExecuteScalar(key, sbSql.ToString(), ps.ToArray());
            }
            catch (Exception ex)
            {
                MyLog.DalSqlite.Print.Error($"ExecuteScalar KeyWord " + sbSql, ex);
                return null;
            }
            finally
            {
                MyLog.DalSqlite.Print.Debug($"End ExecuteScalar KeyWord");
            }
        }
        /// <summary>
        /// 返回一个值,获取第一行第一列
        /// </summary>
        public object ExecuteScalarCustom(DBKey key, string queryString)
        {
            // Runs the caller's complete query without parameters and returns its first cell. A
            // failure is logged with the query text and returned as null.
            try
            {
                return ManagerSqlite.ExecuteScalar(key, queryString, null);
            }
            catch (Exception ex)
            {
                MyLog.DalSqlite.Print.Error($"ExecuteScalar KeyWord " + queryString, ex);
                return null;
            }
        }

        /// <summary>
        /// 执行SQL语句，增删改
        /// </summary>
        public void ExecuteNonQuery(DBKey key, string sqlString)
        {
            // Runs a caller-supplied statement, without parameters, between BeginTransaction and
            // Commit on the key's connection. Errors are logged with the statement text and
            // swallowed, so the caller gets no signal of failure. Leaving the using block without
            // a commit rolls the transaction back.
            MyLog.DalSqlite.Print.Debug($"Begin ExecuteNonQuery KeyWord");

            try
            {
                var sqliteConnection = ManagerConnection.GetSQLiteConnection(key);
                //开启事务
                using (DbTransaction sqliteTransaction = sqliteConnection.BeginTransaction())
                {
                    ManagerSqlite.ExecuteNonQuery(key, sqlString, null);
                    sqliteTransaction.Commit();
                }
            }
            catch (Exception ex)
            {
                MyLog.DalSqlite.Print.Error($"ExecuteNonQuery KeyWord " + sqlString, ex);
            }
            finally
            {
                MyLog.DalSqlite.Print.Debug($"End ExecuteNonQuery KeyWord");
            }
        }

        /// <summary>
        /// Counts matching keywords per Groupuuid. It loads Groupuuid and the requested column
        /// through GetList and tallies in memory, and the requested column's values play no part in
        /// the tally. For example, rows from groups A, A and B give {A: 2, B: 1}.
        /// </summary>
        public Dictionary<string, int> GetCountGroupByColumn(DBKey key, EKeyWord column, List<SqlWhere> wheres)
        {
            Dictionary<string, int> dic = new Dictionary<string, int>();
            //获取键组名和键组名包含的字数
            var list = GetList(key, wheres, null, null, null, new EKeyWord[2] { EKeyWord.Groupuuid, column });
            foreach (var item in list)
            {
                if (dic.ContainsKey(item.Groupuuid))
                {
                    dic[item.Groupuuid] = dic[item.Groupuuid] + 1;
                }
                else
                {
                    dic.Add(item.Groupuuid, 1);
                }
            }

            return dic;
        }
        //根据sqlstring查询关键词uuid
        public List<string> GetUuidCustomQuery(DBKey key, string sqlstring)
        {
            // Runs the caller's query and returns each row's KeyWorduuid as text. The query must
            // return a column with that name, and a NULL value becomes an empty string through
            // DBNull's ToString.
            List<string> list = new List<string>();
            using (var reader = ManagerSqlite.GetSQLiteDataReader(key, sqlstring, null))
            {
                while (reader.Read())
                {
                    list.Add((reader[EKeyWord.KeyWorduuid.ToString()]).ToString());
                }
            }
            return list;
        }

        /// <summary>
        /// 根据条件执行语句
        /// </summary>
        public void ExecuteNonQuery(DBKey key, string startSql, List<SqlWhere> wheres)
        {
            // Handles transactions and errors the same way as the single-statement overload, but
            // first extends startSql with the where builder's conditions and binds their
            // parameters. A caller can pass a statement such as "UPDATE [KeyWord] SET Pause=1" and
            // let the conditions choose the rows.
            MyLog.DalSqlite.Print.Debug($"Begin ExecuteNonQuery KeyWord");

            try
            {
                var sqliteConnection = ManagerConnection.GetSQLiteConnection(key);
                //开启事务
                using (DbTransaction sqliteTransaction = sqliteConnection.BeginTransaction())
                {
                    StringBuilder sbSql = new StringBuilder(startSql);
                    List<SQLiteParameter> ps = new List<SQLiteParameter>();

                    MyTools.GetWhere(wheres, ref sbSql, ref ps);

                    ManagerSqlite.ExecuteNonQuery(key, sbSql.ToString(), ps.ToArray());



                    sqliteTransaction.Commit();
                }

            }
            catch (Exception ex)
            {
                MyLog.DalSqlite.Print.Error($"ExecuteNonQuery KeyWord " + startSql, ex);
            }
            finally
            {
                MyLog.DalSqlite.Print.Debug($"End ExecuteNonQuery KeyWord");
            }
        }

        /// <summary>
        /// Recomputes LocalState by RepeatTag. Rows carrying a tag from aRepTags that occurs at
        /// most once among the given groups are set to OK. Rows carrying a tag from bRepTags that
        /// occurs more than once among those groups are set to KeywordRepeat. Only the RepeatTag
        /// entry in columns does any work, the Cpc entry does nothing, and nothing runs when
        /// groupuuids is null.
        /// </summary>
        public void DataValidation(DBKey key, string[] groupuuids, string[] aRepTags, string[] bRepTags, params EValidationcolumn[] columns)
        {
            if (columns == null) return;

            //将groupuuids进行拼装（避免将单引号引入）
            string groupStr = groupuuids == null ? null : string.Join("','", groupuuids.Select(g => g?.Replace("'", "''")));

            StringBuilder stringBuilder = new StringBuilder(2048);
            foreach (EValidationcolumn column in columns)
            {
                switch (column)
                {
                    case EValidationcolumn.Cpc:
                        break;
                    case EValidationcolumn.RepeatTag:
                        #region RepeatTag部分数据校验
                        //2. 对RepeatTag进行处理
                        if (groupuuids != null)
                        {
                            // A new transaction is begun for each RepeatTag entry in columns. On
                            // error it is rolled back and logged, and the loop continues with the
                            // next entry.
                            var sqliteConnection = ManagerConnection.GetSQLiteConnection(key);
                            var sqliteTransaction = sqliteConnection.BeginTransaction();
                            try
                            {
                                //拼接sql，并且执行
                                if (aRepTags != null && aRepTags.Length > 0)
                                {

                                    // The group ids are inlined as quoted text. groupStr joins
                                    // them with ',' after doubling any single quotes, and the
                                    // template wraps the result in (' and '), so ["g1", "o'k"]
                                    // becomes ('g1','o''k'). A null entry joins as an empty
                                    // string. The tags pass through JoinIntegers, so only integer
                                    // text reaches the SQL.
                                    stringBuilder.Append($" update Keyword set localstate={(int)ErrorCode.OK}  where repeattag in (select repeattag from (select repeattag,count(1) as num from Keyword where repeattag in ({JoinIntegers(aRepTags)}) and groupuuid in ('{groupStr}') group by repeattag) as t where t.num<=1);");


                                    // The inner query counts a tag only within the listed groups,
                                    // but the outer UPDATE filters on repeattag alone, so every
                                    // row carrying a qualifying tag changes, in any group. For
                                    // example, with aRepTags ["5"] and exactly one row tagged 5 in
                                    // g1, every row tagged 5 anywhere in the table gets OK.
                                    ManagerSqlite.ExecuteNonQuery(key, stringBuilder.ToString(), null);

                                    // Clearing the builder keeps the next statement from being
                                    // appended after this one and running it a second time.
                                    stringBuilder.Clear();
                                }
                                if (bRepTags != null && bRepTags.Length > 0)
                                {
                                    // Same shape with the opposite test: a tag counted more than
                                    // once within the listed groups marks every row carrying it as
                                    // KeywordRepeat.
                                    stringBuilder.Append($" update Keyword set localstate={(int)ErrorCode.KeywordRepeat}  where repeattag in (select repeattag from (select repeattag,count(1) as num from Keyword where repeattag in ({JoinIntegers(bRepTags)}) and groupuuid in ('{groupStr}') group by repeattag) as t where t.num>1);");
                                    ManagerSqlite.ExecuteNonQuery(key, stringBuilder.ToString(), null);
                                    stringBuilder.Clear();

                                }
                                sqliteTransaction.Commit();
                            }
                            catch (Exception ex)
                            {
                                MyLog.DalSqlite.Print.Error($"DataValidation KeyWord Error", ex);
                                sqliteTransaction.Rollback();
                            }
                        }
                        #endregion
                        break;
                }
            }

        }
        /// <summary>
        /// Returns the KeyWorduuid of every keyword whose Cpc text occurs more than once within the
        /// same plan. Only rows whose Tag is not 3 are counted or returned. With AddMatch,
        /// MatchType joins both the grouping and the join, so only copies that also share a match
        /// type count as repeats.
        /// </summary>
        public List<int> GetPlanRepeateKeywords(DBKey key, SearchMatching matching)
        {
            List<int> list = new List<int>();
            string matchStr = "AND count(MatchType)>1";
            string matchSelectStr = "AND k.MatchType = a.MatchType";
            string matchSelectStr2 = ",a.MatchType";
            string matchStr2 = ",MatchType";
            StringBuilder stringBuilder = new StringBuilder("SELECT a.KeyWorduuid" + (matching == SearchMatching.AddMatch ? matchSelectStr2 : string.Empty) +
                                                            " FROM KeyWord a JOIN ");
            // The derived table groups the rows with Tag != 3 by Cpc and Planuuid, plus MatchType
            // with AddMatch, and keeps groups with more than one row. Joining it back to KeyWord
            // on the same keys returns every member of those groups. The grouping keys are also
            // the join keys, so each keyword matches at most one group row and appears once in the
            // result.
            stringBuilder.Append("(SELECT Cpc,Planuuid" + (matching == SearchMatching.AddMatch ? matchStr2 : string.Empty) + " FROM (SELECT * FROM KeyWord kk WHERE kk.Tag != 3) ");

            // count(Cpc) skips NULLs and the join's equality never matches NULL, so keywords with
            // a NULL Cpc are never reported. For example, if one plan holds "shoes" twice with one
            // match type and once with another, all three rows come back without AddMatch, but
            // only the two same-type rows come back with it.
            stringBuilder.Append("GROUP BY Cpc,Planuuid" + (matching == SearchMatching.AddMatch ? matchStr2 : string.Empty) + " HAVING count(Cpc)>1 " + (matching == SearchMatching.AddMatch ? matchStr : string.Empty) + ") as k ");
            stringBuilder.Append("ON k.Cpc = a.Cpc " + (matching == SearchMatching.AddMatch ? matchSelectStr : string.Empty) + " AND k.Planuuid = a.Planuuid  AND a.Tag != 3 ");

            using (var reader = ManagerSqlite.GetSQLiteDataReader(key, stringBuilder.ToString(), null))
            {
                while (reader.Read())
                {
                    // With AddMatch the query also returns a.MatchType, but only KeyWorduuid is
                    // read here.
                    list.Add(MyConvert.ToInt(reader[EKeyWord.KeyWorduuid.ToString()]));
                }
            };
            return list;
        }
        /// <summary>
        /// Runs the same repeat search as GetPlanRepeateKeywords, scoped to Groupuuid instead of
        /// Planuuid. Groups are compared by Groupuuid alone, and the AddMatch and Tag rules are the
        /// same.
        /// </summary>
        public List<int> GetGroupRepeateKeywords(DBKey key, SearchMatching matching)
        {
            List<int> list = new List<int>();
            string matchStr = "AND count(MatchType)>1";
            string matchSelectStr = "AND k.MatchType = a.MatchType";
            string matchSelectStr2 = ",a.MatchType";
            string matchStr2 = ",MatchType";
            StringBuilder stringBuilder = new StringBuilder("SELECT a.KeyWorduuid" + (matching == SearchMatching.AddMatch ? matchSelectStr2 : string.Empty) +
                                                            " FROM KeyWord a JOIN ");
            stringBuilder.Append("(SELECT Cpc,Groupuuid" + (matching == SearchMatching.AddMatch ? matchStr2 : string.Empty) + " from (SELECT * FROM KeyWord kk WHERE kk.Tag != 3) ");
            stringBuilder.Append("GROUP BY Cpc,Groupuuid" + (matching == SearchMatching.AddMatch ? matchStr2 : string.Empty) + " HAVING count(Cpc)>1 " + (matching == SearchMatching.AddMatch ? matchStr : string.Empty) + ") as k ");
            stringBuilder.Append("ON k.Cpc = a.Cpc " + (matching == SearchMatching.AddMatch ? matchSelectStr : string.Empty) + " AND k.Groupuuid = a.Groupuuid AND a.Tag != 3 ");

            using (var reader = ManagerSqlite.GetSQLiteDataReader(key, stringBuilder.ToString(), null))
            {
                while (reader.Read())
                {
                    list.Add(MyConvert.ToInt(reader[EKeyWord.KeyWorduuid.ToString()]));
                }
            };
            return list;
        }
        /// <summary>
        /// Runs the same search without any scope column. Any Cpc that appears more than once among
        /// all rows with Tag != 3 marks each of those rows, regardless of plan or group.
        /// </summary>
        public List<int> GetAccountRepeateKeywords(DBKey key, SearchMatching matching)
        {
            List<int> list = new List<int>();
            string matchStr = "AND count(MatchType)>1";
            string matchSelectStr = "AND k.MatchType = a.MatchType";
            string matchSelectStr2 = ",a.MatchType";
            string matchStr2 = ",MatchType";

            StringBuilder stringBuilder = new StringBuilder("SELECT a.KeyWorduuid" + (matching == SearchMatching.AddMatch ? matchSelectStr2 : string.Empty) +
                                                            " FROM KeyWord a JOIN ");
            stringBuilder.Append("(SELECT Cpc" + (matching == SearchMatching.AddMatch ? matchStr2 : string.Empty) + " FROM (SELECT * FROM KeyWord kk WHERE kk.Tag != 3) ");
            stringBuilder.Append("GROUP BY Cpc" + (matching == SearchMatching.AddMatch ? matchStr2 : string.Empty) + " HAVING count(Cpc)>1 " + (matching == SearchMatching.AddMatch ? matchStr : string.Empty) + ") as k ");
            stringBuilder.Append("ON k.Cpc = a.Cpc " + (matching == SearchMatching.AddMatch ? matchSelectStr : string.Empty) + " AND a.Tag != 3 ");

            using (var reader = ManagerSqlite.GetSQLiteDataReader(key, stringBuilder.ToString(), null))
            {
                while (reader.Read())
                {
                    list.Add(MyConvert.ToInt(reader[EKeyWord.KeyWorduuid.ToString()]));
                }
            };
            return list;
        }
        /// <summary>
        /// 删除重复词
        /// </summary>
        /// <param name="key"></param>
        /// <param name="wheres"></param>
        /// <param name="columnName"></param>
        /// <param name="add"></param>
        /// <returns></returns>
        public List<int> GetDeleteRepeatKeyword(DBKey key, List<SqlWhere> wheres, string columnName, string add = "")
        {
            // Among keywords that share a Cpc, picks the ones holding the smallest value of
            // columnName. A filtered set built from wheres and the optional add text supplies the
            // min and max of columnName for each repeated Cpc. Rows of the whole table are then
            // matched against those bounds and filtered by the same wheres again.
            StringBuilder stringBuilder0 = new StringBuilder();
            StringBuilder stringBuilder1 = new StringBuilder();
            List<SQLiteParameter> ps = new List<SQLiteParameter>();
            //首先生成wheres表
            stringBuilder1.Append("(SELECT * FROM KeyWord ");
            MyTools.GetWhere(wheres, ref stringBuilder1, ref ps);
            // add is appended as SQL text right after the conditions, inside the parentheses of
            // the derived table, so it has to continue the clause that GetWhere left.
            if (!string.IsNullOrEmpty(add)) stringBuilder1.Append(add);
            stringBuilder1.Append(") ");
            // columnName is placed into the text unquoted and must be a plain column name, because
            // it is also prefixed with a. in the outer query. A row is picked when its value
            // equals its Cpc's min and differs from the max. For values 10, 15 and 20 only the 10
            // row is picked. For 10 and 10, min equals max and nothing is picked. Rows with Tag 3
            // are never picked.
            stringBuilder0.AppendFormat("SELECT a.KeyWorduuid " +
                                        "FROM KeyWord a JOIN (SELECT Cpc, max({0}) as maxp, min({0}) as minp FROM {1} GROUP BY Cpc HAVING count(Cpc)>1) as k " +
                                        "ON k.Cpc = a.Cpc where a.{0} == k.minp and a.{0} != k.maxp and a.Tag != 3 ", columnName, stringBuilder1.ToString());
            // The same conditions are applied again to the outer rows, using the AND form because
            // the template already has a where clause. ps collects the parameters produced by both
            // builder calls.
            MyTools.GetWhereWithAndPrefix(wheres, ref stringBuilder0, ref ps);

            List<int> uuids = new List<int>();
            using (var reader = ManagerSqlite.GetSQLiteDataReader(key, stringBuilder0.ToString(), ps.ToArray()))
            {
                // The query selects only a.KeyWorduuid, which is reported under the name
                // KeyWorduuid. Its position is resolved once, before the loop.
                int index = reader.GetOrdinal(EKeyWord.KeyWorduuid.ToString());
                while (reader.Read())
                {
                    uuids.Add(MyConvert.ToInt(reader[index]));
                }
            };
            return uuids;
        }
        /// <summary>
        /// Lists each Planuuid that occurs among the matching keywords, once each. A failure is
        /// logged and returns null rather than an empty list, so callers must check for null. A
        /// NULL Planuuid appears as an empty string.
        /// </summary>
        public List<string> GetDistinctPlanUuids(DBKey dbKey, List<SqlWhere> wheres)
        {
            var list = new List<string>();
            var ps = new List<SQLiteParameter>();
            var sql = new StringBuilder();
            sql.Append("select DISTINCT Planuuid from [KeyWord]");
            MyTools.GetWhere(wheres, ref sql, ref ps);

            try
            {
                using (var reader = ManagerSqlite.GetSQLiteDataReader(dbKey, sql.ToString(), ps.ToArray()))
                {
                    while (reader.Read())
                    {
                        list.Add(reader[EKeyWord.Planuuid.ToString()].ToString());
                    }
                }

            }
            catch (Exception ex)
            {
                MyLog.DalSqlite.Print.Error($"ExecuteScalar KeyWord " + sql, ex);
                return null;
            }
            finally
            {
                MyLog.DalSqlite.Print.Debug($"End ExecuteScalar KeyWord");
            }

            return list;
        }

        /// <summary>
        /// The group counterpart of GetDistinctPlanUuids, with the same null-on-failure rule.
        /// Delete calls it to learn which groups to recount before it removes the rows.
        /// </summary>
        public List<string> GetDistinctGroupUuids(DBKey key, List<SqlWhere> wheres)
        {
            var list = new List<string>();
            var ps = new List<SQLiteParameter>();
            var sql = new StringBuilder();
            sql.Append("select DISTINCT Groupuuid from [KeyWord]");
            MyTools.GetWhere(wheres, ref sql, ref ps);

            try
            {
                using (var reader = ManagerSqlite.GetSQLiteDataReader(key, sql.ToString(), ps.ToArray()))
                {
                    while (reader.Read())
                    {
                        list.Add(reader[EKeyWord.Groupuuid.ToString()].ToString());
                    }
                }

            }
            catch (Exception ex)
            {
                MyLog.DalSqlite.Print.Error($"ExecuteScalar KeyWord " + sql, ex);
                return null;
            }
            finally
            {
                MyLog.DalSqlite.Print.Debug($"End ExecuteScalar KeyWord");
            }

            return list;
        }

        /// <summary>
        /// Returns the distinct values of one column, converted to int, among keywords with the
        /// given ids. The ids are integers, so writing them into the IN list as text is exact; ids
        /// 4, 9 and 4 give "in (4,9,4)". Errors are logged, and the values collected so far,
        /// possibly none, are returned.
        /// </summary>
        public HashSet<int> GetDistinctColumnValuesByUuids(DBKey key, List<int> keywordUuids, EKeyWord column)
        {
            var list = new HashSet<int>();
            var connection = ManagerConnection.GetSQLiteConnection(key);
            using (var transaction = connection.BeginTransaction())
            {
                try
                {
                    using (var command = new SQLiteCommand())
                    {
                        StringBuilder uuidsB = new StringBuilder();
                        foreach (int ids in keywordUuids)
                        {
                            uuidsB.Append($"{ids},");
                        }

                        StringBuilder sb = new StringBuilder();
                        // The enum formats to its column name both in this SQL and in the reader
                        // lookup below, so the two always agree. The column's values must convert
                        // to int through MyConvert.ToInt.
                        sb.Append(string.Format("select distinct " + column + " from keyword where KeyWorduuid in ({0})",
                                                uuidsB.ToString().TrimEnd(',')));
                        command.Connection = connection;
                        command.CommandText = sb.ToString();
                        command.Prepare();

                        using (var reader = command.ExecuteReader())
                        {
                            transaction.Commit();
                            while (reader.Read())
                            {
                                list.Add(MyConvert.ToInt(reader[column.ToString()]));
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    MyLog.DalSqlite.Print.Error($"GetCustomQuery{column.ToString()} Keyword ", ex);
                }
            }


            return list;
        }
        //根据自定义查询sql语句返回查询结果
        public List<int> GetCustomQueryString(DBKey key, string sqlstring)
        {
            // Runs the caller's query and returns each row's KeyWorduuid as an int. The column
            // position is looked up once; a query without that column throws before any row is
            // read, and nothing here catches it.
            List<int> list = new List<int>();
            using (var reader = ManagerSqlite.GetSQLiteDataReader(key, sqlstring, null))
            {
                int index = reader.GetOrdinal(EKeyWord.KeyWorduuid.ToString());
                while (reader.Read())
                {
                    list.Add(MyConvert.ToInt(reader[index]));
                }
            };
            return list;
        }

        /// <summary>
        /// 获取检查失败列表
        /// </summary>
        /// <param name="dbkey"></param>
        /// <returns></returns>
        public List<MCheckFailedModel> GetFailedCheck(DBKey dbkey, List<string> planuuids)
        {
            // Lists the keywords in the given plans whose localstate and tag are both non-zero,
            // together with the plan and group names. Each plan id gets its own numbered
            // parameter, so two plans produce "in (@planuuid0,@planuuid1)" and the ids never
            // appear in the SQL text.
            List<MCheckFailedModel> resultlist = new List<MCheckFailedModel>();

            var connection = ManagerConnection.GetSQLiteConnection(dbkey);

            var command = new SQLiteCommand(connection);
            List<string> planParams = new List<string>();
            for (int i = 0; i < planuuids.Count; i++)
            {
                string paramName = "@planuuid" + i;
                planParams.Add(paramName);
                command.Parameters.AddWithValue(paramName, planuuids[i]);
            }
            // The left joins keep a keyword even when its plan or group row is missing; the
            // missing name reads as DBNull and becomes an empty string. A NULL localstate or tag
            // fails the <> 0 test, because a comparison with NULL is never true, so
            // Convert.ToInt32 below never meets DBNull in localstate.
            command.CommandText = $@"select p.cpcplanname,g.groupname,k.Cpc,k.LocalState 
                                                  from keyword k
                                                  left join plan p on k.Planuuid=p.planuuid
                                                  left join [group] g on k.Groupuuid= g.Groupuuid
                                                  where k.localstate<>0 and k.tag<>0 and  k.planuuid  in (" + string.Join(",", planParams) + $")";
            using (var reader = command.ExecuteReader())
            {
                while (reader.Read())
                {
                    MCheckFailedModel mCheckFailedModel = new MCheckFailedModel();
                    // type gets the same fixed label for every entry this method returns. Failcode
                    // carries the raw localstate number from the row.
                    mCheckFailedModel.type = "关键词";
                    mCheckFailedModel.planname = reader["cpcplanname"].ToString();
                    mCheckFailedModel.GroupName = reader["groupname"].ToString();
                    mCheckFailedModel.name = reader["Cpc"].ToString();
                    mCheckFailedModel.Failcode = Convert.ToInt32(reader["localstate"]);
                    resultlist.Add(mCheckFailedModel);
                }
            }

            return resultlist;
        }


        /// <summary>
        /// 获取预下线 预暂停数构
        /// </summary>
        /// <param name="dbkey"></param>
        /// <returns></returns>
        public Dictionary<string, string> GetStatusCount(DBKey dbkey, List<string> statusList)
        {
            // Counts keywords per status for the given status values and returns both the status
            // and its count as text, keyed by the status. Statuses with no rows are missing from
            // the dictionary rather than mapped to "0". For example, statusList ["1","4"] with
            // three rows of status 1 returns {"1": "3"}.
            Dictionary<string, string> resultlist = new Dictionary<string, string>();

            var connection = ManagerConnection.GetSQLiteConnection(dbkey);

            var command = new SQLiteCommand(connection);
            // JoinIntegers parses every entry, so a status string that is not an integer throws
            // before the query runs.
            command.CommandText = $@"select status, count(1) as sc from keyword where status in (" + JoinIntegers(statusList) + ") group by status";
            using (var reader = command.ExecuteReader())
            {
                while (reader.Read())
                {
                    string status = reader["status"].ToString();
                    string num = reader["sc"].ToString();
                    // The indexer assignment would overwrite a repeated key, but GROUP BY already
                    // yields one row per status, so each key is written once.
                    resultlist[status] = num;
                }
            }

            return resultlist;
        }

        /// <summary>
        /// Turns a sequence of integer strings into a comma-separated list, so only digits, minus
        /// signs and commas reach the SQL. Each entry is trimmed, parsed as a 64-bit integer in the
        /// invariant culture and written back out. For example, [" 7", "+3", "12"] becomes
        /// "7,3,12". Text such as "1.5" or "abc" throws FormatException, numbers outside the long
        /// range throw OverflowException, and an empty sequence yields an empty string.
        /// </summary>
        private static string JoinIntegers(IEnumerable<string> values)
        {
            return string.Join(",", values.Select(v => long.Parse(v.Trim(), System.Globalization.NumberStyles.Integer, System.Globalization.CultureInfo.InvariantCulture).ToString(System.Globalization.CultureInfo.InvariantCulture)));
        }
        #endregion
    }
}
