/*
 * Reads and writes the Idea table of a SQLite database chosen by a DBKey, turning rows into MIdea
 * objects and MIdea objects back into rows. Queries are built as SQL text in a StringBuilder.
 * DbTools helpers append the filters, grouping, sorting and limits and collect the matching
 * SQLiteParameter objects. The text then runs through ManagerSqlite, or directly on the connection
 * that ManagerConnection returns for the key. Insert, Update and Delete each run inside one
 * transaction, report progress through an AsyncCallback, and after committing ask DOther to
 * recount the groups they touched. Update, Delete, ExecuteNonQuery and UpdateShadowStatus lock on
 * that shared connection object, and ToSqlList turns string lists into quoted IN-clause literals.
 */
namespace RENNOTIA.DalSqlite
{
    using RENNOTIA.Common;
    using RENNOTIA.Log;
    using RENNOTIA.Model;
    using RENNOTIA.Model.Common;
    using RENNOTIA.DalSqlite.Common;
    using RENNOTIA.DalInterface;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Text;
    using System.Data.SQLite;
    using System.Data;
    using MelrorixEnum = RENNOTIA.Model.MelrorixEnum;
    using MyTools = RENNOTIA.Common.MyTools;
    /// <summary>
    /// Idea表在SQLite中的操作类,实现接口IIdea
    /// 作用：提供功能函数方便对SQLite中Idea表进行增删改查命令的具体操作执行
    /// </summary>
    public class DIdea : IIdea
    {
        #region 获取数据 默认是所有列
        /// <summary>
        /// Returns a DataTable of ideas joined with their plan, their group and an optional shadow
        /// row. The SELECT list starts with Idea columns: either all of them, or only those named
        /// in columns. The fixed set of aliased plan, group and shadow columns follows, then the
        /// filters, grouping, sorting and limit in that SQL order. Example: columns {Title}
        /// produces "SELECT [Idea].Title, p.[CpcPlanName],… FROM [Idea] INNER JOIN [Plan] as p …",
        /// with one Idea column before the joined ones.
        /// </summary>
        public DataTable GetTableALL(DBKey key, List<SqlWhere> wheres, List<SqlSort> sorts, SqlGroup group, SqlLimit limit, params EKeyWord[] columns)
        {
            // sql collects the statement text, while ps receives whatever parameters the filter
            // helper creates for the WHERE clause.
            StringBuilder sql = new StringBuilder();
            List<SQLiteParameter> ps = new List<SQLiteParameter>();
            sql.Append("SELECT ");
            if (columns == null || columns.Length == 0)
            {
                // The trailing comma is deliberate, because the joined columns appended next
                // continue the same SELECT list. No trimming is needed here, unlike in GetList,
                // where FROM follows the column names directly.
                sql.Append("[Idea].*,");
            }
            else
            {
                foreach (EKeyWord item in columns)
                {
                    // Each name is the EKeyWord member name prefixed with [Idea]., so it is not
                    // confused with columns of the same name in the joined tables. Every entry
                    // ends with a comma, and the joined column list that follows absorbs the last
                    // one.
                    sql.Append("[Idea]." + item.ToString() + ",");
                }
            }
            // Joined columns whose names Idea also has, such as Status, Title, Tag, the
            // descriptions and the URLs, get aliases (PStatus, GStatus, the ShIdea… names,
            // ShadowTag, shadowFailedReason). This gives each result column a name of its own in
            // the returned DataTable.
            sql.Append(" p.[CpcPlanName],p.[Status] as PStatus,g.[GroupName],g.[Status] as GStatus, s.[Status] as ShIdeaStatus, s.[Title] as ShIdeaTitle, s.[Description1] as ShIdeaDes1, s.[Description2] as ShIdeaDes2, s.[VisitUrl] as ShIdeaVisitUrl, s.[ShowUrl] as ShIdeaShowUrl, s.[MobileVisitUrl] as ShIdeaMobileVisitUrl, s.[MobileShowUrl] as ShIdeaMobileShowUrl,s.[Tag] as ShadowTag , s.auditFailedReason as shadowFailedReason ");
            // Idea is the driving table, so every result row stands for one idea, extended with
            // data from the tables joined below.
            sql.Append(" FROM [Idea] ");
            // The inner joins drop any idea whose plan row or group row is missing, so such ideas
            // never reach the DataTable.
            sql.Append(" INNER JOIN [Plan] as p ");
            sql.Append("ON [Idea].[Planuuid] = p.[planuuid] ");
            sql.Append("INNER JOIN [Group]  as g ");
            // The group must match on both the plan uuid and the group uuid, so a group uuid that
            // appears under another plan does not pair with this idea.
            sql.Append("ON [Idea].[Planuuid] = g.[planuuid] and Idea.[Groupuuid] = g.[Groupuuid] ");
            // The left join keeps ideas that have no shadow row; for those ideas, every aliased
            // shadow column comes back as DBNull.
            sql.Append("LEFT JOIN [IdeaShadow] as s ");
            sql.Append("ON [Idea].Ideauuid = s.[Ideauuid] ");
            // Uses the overload that takes the table name "Idea", as the sort below does. With
            // three joined tables sharing names such as Status, an unqualified filter column could
            // be ambiguous to SQLite.
            DbTools.GetWhere("Idea", wheres, ref sql, ref ps);
            // The pieces are appended in the order SQLite's grammar requires: GROUP BY after
            // WHERE, then ORDER BY, then LIMIT. Moving a line would produce invalid SQL.
            sql.Append(DbTools.GroupToString(group));
            sql.Append(DbTools.SortToString("Idea", sorts));
            sql.Append(DbTools.LimitToString(limit));
            // ManagerSqlite runs the finished text with the collected parameters against the
            // database that the key selects, and fills the DataTable from the result.
            return ManagerSqlite.GetTable(key, sql.ToString(), ps.ToArray());
        }
        #endregion

        #region 获取数据 根据过滤条件
        /// <summary>
        /// 根据过滤条件获取表中的数据
        /// </summary>
        /// <param name="key">主库或者工作库</param>
        /// <param name="wheres">过滤条件</param>
        /// <param name="sorts">排序</param>
        /// <param name="group">分组</param>
        /// <param name="columns">需要返回的列</param>
        /// <returns>表Idea中数据</returns>
        public List<MIdea> GetList(DBKey key, List<SqlWhere> wheres, List<SqlSort> sorts, SqlGroup group, SqlLimit limit, params EIdea[] columns)
        {
            // Returns MIdea objects read from the Idea table alone, filling only the requested
            // columns. With no columns it selects "*" and fills every field read below. Otherwise
            // it selects just the named columns and turns on one read flag per column, because
            // indexing the reader by a column missing from the result would fail. Example: columns
            // {Title, Status} builds "SELECT Title,Status FROM [Idea] …", sets isEnabled_Title and
            // isEnabled_Status, and leaves every other MIdea field at its default.
            MyLog.DalSqlite.Print.Debug("Begin GetList");
            // 组装sql命令
            StringBuilder sb = new StringBuilder();
            // ps collects the parameters that GetWhere creates, so filter values are bound rather
            // than written into the SQL text.
            List<System.Data.SQLite.SQLiteParameter> ps = new List<SQLiteParameter>();
            sb.Append("SELECT ");
            if (columns == null || columns.Length == 0)
            {
                // "*" pairs with the read flags below, which all start true in this case, so every
                // known column is copied into the model.
                sb.Append("*");
            }
            else
            {
                foreach (EIdea item in columns)
                {
                    // Column names are the EIdea member names and are written without a table
                    // prefix, because only Idea is queried here.
                    sb.Append(item.ToString() + ",");
                }
                // Removes the last comma so that the column list ends cleanly before " FROM".
                if (sb.ToString().EndsWith(","))
                {
                    sb.Remove(sb.Length - 1, 1);
                }
            }
            sb.Append(" FROM [Idea] ");
            // The unqualified GetWhere overload is enough here, because no other table shares the
            // query.
            DbTools.GetWhere(wheres, ref sb, ref ps);
            // Grouping, sorting and limit follow the WHERE clause in the order SQLite requires, as
            // in GetTableALL.
            sb.Append(DbTools.GroupToString(group));
            sb.Append(DbTools.SortToString(sorts));
            sb.Append(DbTools.LimitToString(limit));
            // Every flag starts true when no columns were requested, matching SELECT *, and false
            // otherwise. The switch below then turns on only the requested ones, so each flag
            // tells the loop whether its column exists in the result.
            bool isEnabled_Ideauuid = (columns == null || columns.Length == 0);
            bool isEnabled_Groupuuid = (columns == null || columns.Length == 0);
            bool isEnabled_Planuuid = (columns == null || columns.Length == 0);
            bool isEnabled_CpcPlanId = (columns == null || columns.Length == 0);
            bool isEnabled_GroupID = (columns == null || columns.Length == 0);
            bool isEnabled_IdeaID = (columns == null || columns.Length == 0);
            bool isEnabled_IsNew = (columns == null || columns.Length == 0);
            bool isEnabled_Tag = (columns == null || columns.Length == 0);
            bool isEnabled_LocalState = (columns == null || columns.Length == 0);
            bool isEnabled_RepeatTag = (columns == null || columns.Length == 0);
            bool isEnabled_TitleTag = (columns == null || columns.Length == 0);
            bool isEnabled_Description1Tag = (columns == null || columns.Length == 0);
            bool isEnabled_Description2Tag = (columns == null || columns.Length == 0);
            bool isEnabled_VisitUrlTag = (columns == null || columns.Length == 0);
            bool isEnabled_ShowUrlTag = (columns == null || columns.Length == 0);
            bool isEnabled_MobileVisitUrlTag = (columns == null || columns.Length == 0);
            bool isEnabled_MobileShowUrlTag = (columns == null || columns.Length == 0);
            bool isEnabled_PauseTag = (columns == null || columns.Length == 0);
            bool isEnabled_Pause = (columns == null || columns.Length == 0);
            bool isEnabled_Status = (columns == null || columns.Length == 0);
            bool isEnabled_Title = (columns == null || columns.Length == 0);
            bool isEnabled_Description1 = (columns == null || columns.Length == 0);
            bool isEnabled_Description2 = (columns == null || columns.Length == 0);
            bool isEnabled_VisitUrl = (columns == null || columns.Length == 0);
            bool isEnabled_ShowUrl = (columns == null || columns.Length == 0);
            bool isEnabled_MobileVisitUrl = (columns == null || columns.Length == 0);
            bool isEnabled_MobileShowUrl = (columns == null || columns.Length == 0);
            bool isEnabled_CreateTime = (columns == null || columns.Length == 0);
            bool isEnabled_UpdateTime = (columns == null || columns.Length == 0);
            bool isEnabled_TagBackup = (columns == null || columns.Length == 0);
            bool isEnabled_TitleBackup = (columns == null || columns.Length == 0);
            bool isEnabled_Description1Backup = (columns == null || columns.Length == 0);
            bool isEnabled_Description2Backup = (columns == null || columns.Length == 0);
            bool isEnabled_VisitUrlBackup = (columns == null || columns.Length == 0);
            bool isEnabled_ShowUrlBackup = (columns == null || columns.Length == 0);
            bool isEnabled_MobileVisitUrlBackup = (columns == null || columns.Length == 0);
            bool isEnabled_MobileShowUrlBackup = (columns == null || columns.Length == 0);
            bool isEnabled_PauseBackup = (columns == null || columns.Length == 0);
            bool isEnabled_RCost = (columns == null || columns.Length == 0);
            bool isEnabled_RCpc = (columns == null || columns.Length == 0);
            bool isEnabled_RClick = (columns == null || columns.Length == 0);
            bool isEnabled_RImpression = (columns == null || columns.Length == 0);
            bool isEnabled_RCtr = (columns == null || columns.Length == 0);
            bool isEnabled_ShadowStatus = (columns == null || columns.Length == 0);
            bool isEnabled_AuditFailedReason = (columns == null || columns.Length == 0);
            bool isEnabled_Quality = (columns == null || columns.Length == 0);
            bool isEnabled_Preference = (columns == null || columns.Length == 0);
            bool isEnabled_PreferenceBackup = (columns == null || columns.Length == 0);
            bool isEnabled_PreferenceTag = (columns == null || columns.Length == 0);
            bool isEnabled_Color = (columns == null || columns.Length == 0);
            bool isEnabled_ColorBackup = (columns == null || columns.Length == 0);
            bool isEnabled_ColorTag = (columns == null || columns.Length == 0);
            bool isEnabled_ClickValue = (columns == null || columns.Length == 0);

            // Marks each requested column as readable. A member listed twice simply sets its flag
            // twice, although its name then appears twice in the SELECT list.
            if (columns != null && columns.Length > 0)
            {
                foreach (EIdea column in columns)
                {
                    switch (column)
                    {
                        case EIdea.Ideauuid:
                            isEnabled_Ideauuid = true;
                            break;
                        case EIdea.Groupuuid:
                            isEnabled_Groupuuid = true;
                            break;
                        case EIdea.Planuuid:
                            isEnabled_Planuuid = true;
                            break;
                        case EIdea.CpcPlanId:
                            isEnabled_CpcPlanId = true;
                            break;
                        case EIdea.GroupID:
                            isEnabled_GroupID = true;
                            break;
                        case EIdea.IdeaID:
                            isEnabled_IdeaID = true;
                            break;
                        case EIdea.IsNew:
                            isEnabled_IsNew = true;
                            break;
                        case EIdea.Tag:
                            isEnabled_Tag = true;
                            break;
                        case EIdea.LocalState:
                            isEnabled_LocalState = true;
                            break;
                        case EIdea.RepeatTag:
                            isEnabled_RepeatTag = true;
                            break;
                        case EIdea.TitleTag:
                            isEnabled_TitleTag = true;
                            break;
                        case EIdea.Description1Tag:
                            isEnabled_Description1Tag = true;
                            break;
                        case EIdea.Description2Tag:
                            isEnabled_Description2Tag = true;
                            break;
                        case EIdea.VisitUrlTag:
                            isEnabled_VisitUrlTag = true;
                            break;
                        case EIdea.ShowUrlTag:
                            isEnabled_ShowUrlTag = true;
                            break;
                        case EIdea.MobileVisitUrlTag:
                            isEnabled_MobileVisitUrlTag = true;
                            break;
                        case EIdea.MobileShowUrlTag:
                            isEnabled_MobileShowUrlTag = true;
                            break;
                        case EIdea.PauseTag:
                            isEnabled_PauseTag = true;
                            break;
                        case EIdea.Pause:
                            isEnabled_Pause = true;
                            break;
                        case EIdea.Status:
                            isEnabled_Status = true;
                            break;
                        case EIdea.Title:
                            isEnabled_Title = true;
                            break;
                        case EIdea.Description1:
                            isEnabled_Description1 = true;
                            break;
                        case EIdea.Description2:
                            isEnabled_Description2 = true;
                            break;
                        case EIdea.VisitUrl:
                            isEnabled_VisitUrl = true;
                            break;
                        case EIdea.ShowUrl:
                            isEnabled_ShowUrl = true;
                            break;
                        case EIdea.MobileVisitUrl:
                            isEnabled_MobileVisitUrl = true;
                            break;
                        case EIdea.MobileShowUrl:
                            isEnabled_MobileShowUrl = true;
                            break;
                        case EIdea.CreateTime:
                            isEnabled_CreateTime = true;
                            break;
                        case EIdea.UpdateTime:
                            isEnabled_UpdateTime = true;
                            break;
                        case EIdea.TagBackup:
                            isEnabled_TagBackup = true;
                            break;
                        case EIdea.TitleBackup:
                            isEnabled_TitleBackup = true;
                            break;
                        case EIdea.Description1Backup:
                            isEnabled_Description1Backup = true;
                            break;
                        case EIdea.Description2Backup:
                            isEnabled_Description2Backup = true;
                            break;
                        case EIdea.VisitUrlBackup:
                            isEnabled_VisitUrlBackup = true;
                            break;
                        case EIdea.ShowUrlBackup:
                            isEnabled_ShowUrlBackup = true;
                            break;
                        case EIdea.MobileVisitUrlBackup:
                            isEnabled_MobileVisitUrlBackup = true;
                            break;
                        case EIdea.MobileShowUrlBackup:
                            isEnabled_MobileShowUrlBackup = true;
                            break;
                        case EIdea.PauseBackup:
                            isEnabled_PauseBackup = true;
                            break;
                        case EIdea.RCost:
                            isEnabled_RCost = true;
                            break;
                        case EIdea.RCpc:
                            isEnabled_RCpc = true;
                            break;
                        case EIdea.RClick:
                            isEnabled_RClick = true;
                            break;
                        case EIdea.RImpression:
                            isEnabled_RImpression = true;
                            break;
                        case EIdea.RCtr:
                            isEnabled_RCtr = true;
                            break;
                        case EIdea.ShadowStatus:
                            isEnabled_ShadowStatus = true;
                            break;
                        case EIdea.AuditFailedReason:
                            isEnabled_AuditFailedReason = true;
                            break;
                        case EIdea.Quality:
                            isEnabled_Quality = true;
                            break;
                        case EIdea.Preference:
                            isEnabled_Preference = true;
                            break;
                        case EIdea.PreferenceBackup:
                            isEnabled_PreferenceBackup = true;
                            break;
                        case EIdea.PreferenceTag:
                            isEnabled_PreferenceTag = true;
                            break;
                        case EIdea.Color:
                            isEnabled_Color = true;
                            break;
                        case EIdea.ColorBackup:
                            isEnabled_ColorBackup = true;
                            break;
                        case EIdea.ColorTag:
                            isEnabled_ColorTag = true;
                            break;
                        case EIdea.ClickValue:
                            isEnabled_ClickValue = true;
                            break;
                        // An EIdea member without a flag of its own is still selected, but its
                        // value is not copied into the model.
                        default:
                            break;
                    }
                }
            }
            // The list stays empty when no row matches, so callers get an empty list rather than
            // null.
            List<MIdea> list = new List<MIdea>();
            // The reader is disposed at the end of the using block, and C# accepts a null value
            // there. The loop's null check then turns a null reader into an empty list.
            using (SQLiteDataReader reader = ManagerSqlite.GetSQLiteDataReader(key, sb.ToString(), ps.ToArray()))
            {
                while (reader != null && reader.Read())
                {
                    // A fresh model per row means fields whose flag is off keep the MIdea
                    // defaults, not values from an earlier row.
                    MIdea model = new MIdea();
                    if (isEnabled_Ideauuid)
                    {
                        // Ideauuid uses plain ToString, so a DBNull value becomes an empty string.
                        // The other columns go through MyConvert helpers chosen to match each
                        // model property's type.
                        model.Ideauuid = reader["Ideauuid"].ToString();
                    }
                    if (isEnabled_Groupuuid)
                    {
                        model.Groupuuid = MyConvert.ToString(reader["Groupuuid"]);
                    }
                    if (isEnabled_Planuuid)
                    {
                        model.Planuuid = MyConvert.ToString(reader["Planuuid"]);
                    }
                    if (isEnabled_CpcPlanId)
                    {
                        // The numeric ids become longs through MyConvert.ToLong, so values outside
                        // the int range survive.
                        model.CpcPlanId = MyConvert.ToLong(reader["CpcPlanId"]);
                    }
                    if (isEnabled_GroupID)
                    {
                        model.GroupID = MyConvert.ToLong(reader["GroupID"]);
                    }
                    if (isEnabled_IdeaID)
                    {
                        model.IdeaID = MyConvert.ToLong(reader["IdeaID"]);
                    }
                    if (isEnabled_IsNew)
                    {
                        // IsNew is kept as a short, with no enum cast, unlike the tag columns that
                        // follow.
                        model.IsNew = MyConvert.ToShort(reader["IsNew"]);
                    }
                    if (isEnabled_Tag)
                    {
                        // Stored numbers are cast directly to MelrorixEnum types. A number that
                        // has no matching enum member is kept as that number, because C# enum
                        // casts do not validate.
                        model.Tag = (MelrorixEnum.OnlineType)MyConvert.ToShort(reader["Tag"]);
                    }
                    if (isEnabled_LocalState)
                    {
                        model.LocalState = (MelrorixEnum.ErrorCode)MyConvert.ToShort(reader["LocalState"]);
                    }
                    if (isEnabled_RepeatTag)
                    {
                        model.RepeatTag = MyConvert.ToInt(reader["RepeatTag"]);
                    }
                    if (isEnabled_TitleTag)
                    {
                        // Each per-field tag column, from TitleTag to PauseTag, maps to a
                        // ColumnState value in the same way.
                        model.TitleTag = (MelrorixEnum.ColumnState)MyConvert.ToShort(reader["TitleTag"]);
                    }
                    if (isEnabled_Description1Tag)
                    {
                        model.Description1Tag = (MelrorixEnum.ColumnState)MyConvert.ToShort(reader["Description1Tag"]);
                    }
                    if (isEnabled_Description2Tag)
                    {
                        model.Description2Tag = (MelrorixEnum.ColumnState)MyConvert.ToShort(reader["Description2Tag"]);
                    }
                    if (isEnabled_VisitUrlTag)
                    {
                        model.VisitUrlTag = (MelrorixEnum.ColumnState)MyConvert.ToShort(reader["VisitUrlTag"]);
                    }
                    if (isEnabled_ShowUrlTag)
                    {
                        model.ShowUrlTag = (MelrorixEnum.ColumnState)MyConvert.ToShort(reader["ShowUrlTag"]);
                    }
                    if (isEnabled_MobileVisitUrlTag)
                    {
                        model.MobileVisitUrlTag = (MelrorixEnum.ColumnState)MyConvert.ToShort(reader["MobileVisitUrlTag"]);
                    }
                    if (isEnabled_MobileShowUrlTag)
                    {
                        model.MobileShowUrlTag = (MelrorixEnum.ColumnState)MyConvert.ToShort(reader["MobileShowUrlTag"]);
                    }
                    if (isEnabled_PauseTag)
                    {
                        model.PauseTag = (MelrorixEnum.ColumnState)MyConvert.ToShort(reader["PauseTag"]);
                    }
                    if (isEnabled_Pause)
                    {
                        // Pause goes through MyConvert.ToBool, not through the short-to-enum path
                        // used by the tag columns; PauseBackup below does the same.
                        model.Pause = MyConvert.ToBool(reader["Pause"]);
                    }
                    if (isEnabled_Status)
                    {
                        // Status and ShadowStatus both map to StatusAll, so the two can be
                        // compared directly by callers.
                        model.Status = (MelrorixEnum.StatusAll)MyConvert.ToShort(reader["Status"]);
                    }
                    if (isEnabled_Title)
                    {
                        model.Title = MyConvert.ToString(reader["Title"]);
                    }
                    if (isEnabled_Description1)
                    {
                        model.Description1 = MyConvert.ToString(reader["Description1"]);
                    }
                    if (isEnabled_Description2)
                    {
                        model.Description2 = MyConvert.ToString(reader["Description2"]);
                    }
                    if (isEnabled_VisitUrl)
                    {
                        model.VisitUrl = MyConvert.ToString(reader["VisitUrl"]);
                    }
                    if (isEnabled_ShowUrl)
                    {
                        model.ShowUrl = MyConvert.ToString(reader["ShowUrl"]);
                    }
                    if (isEnabled_MobileVisitUrl)
                    {
                        model.MobileVisitUrl = MyConvert.ToString(reader["MobileVisitUrl"]);
                    }
                    if (isEnabled_MobileShowUrl)
                    {
                        model.MobileShowUrl = MyConvert.ToString(reader["MobileShowUrl"]);
                    }
                    if (isEnabled_CreateTime)
                    {
                        // CreateTime and UpdateTime are converted by MyConvert.ToDateTime; how an
                        // empty value is represented is left to that helper.
                        model.CreateTime = MyConvert.ToDateTime(reader["CreateTime"]);
                    }
                    if (isEnabled_UpdateTime)
                    {
                        model.UpdateTime = MyConvert.ToDateTime(reader["UpdateTime"]);
                    }
                    if (isEnabled_TagBackup)
                    {
                        // TagBackup uses the same OnlineType enum as Tag, so a saved tag can be
                        // restored without conversion.
                        model.TagBackup = (MelrorixEnum.OnlineType)MyConvert.ToShort(reader["TagBackup"]);
                    }
                    if (isEnabled_TitleBackup)
                    {
                        model.TitleBackup = MyConvert.ToString(reader["TitleBackup"]);
                    }
                    if (isEnabled_Description1Backup)
                    {
                        model.Description1Backup = MyConvert.ToString(reader["Description1Backup"]);
                    }
                    if (isEnabled_Description2Backup)
                    {
                        model.Description2Backup = MyConvert.ToString(reader["Description2Backup"]);
                    }
                    if (isEnabled_VisitUrlBackup)
                    {
                        model.VisitUrlBackup = MyConvert.ToString(reader["VisitUrlBackup"]);
                    }
                    if (isEnabled_ShowUrlBackup)
                    {
                        model.ShowUrlBackup = MyConvert.ToString(reader["ShowUrlBackup"]);
                    }
                    if (isEnabled_MobileVisitUrlBackup)
                    {
                        model.MobileVisitUrlBackup = MyConvert.ToString(reader["MobileVisitUrlBackup"]);
                    }
                    if (isEnabled_MobileShowUrlBackup)
                    {
                        model.MobileShowUrlBackup = MyConvert.ToString(reader["MobileShowUrlBackup"]);
                    }
                    if (isEnabled_PauseBackup)
                    {
                        model.PauseBackup = MyConvert.ToBool(reader["PauseBackup"]);
                    }
                    if (isEnabled_RCost)
                    {
                        // RCost and RCpc are read as doubles, while RClick and RImpression below
                        // are read as longs.
                        model.RCost = MyConvert.ToDouble(reader["RCost"]);
                    }
                    if (isEnabled_RCpc)
                    {
                        model.RCpc = MyConvert.ToDouble(reader["RCpc"]);
                    }
                    if (isEnabled_RClick)
                    {
                        model.RClick = MyConvert.ToLong(reader["RClick"]);
                    }
                    if (isEnabled_RImpression)
                    {
                        model.RImpression = MyConvert.ToLong(reader["RImpression"]);
                    }
                    if (isEnabled_RCtr)
                    {
                        model.RCtr = DbTools.ReadDouble(reader, reader.GetOrdinal("RCtr"));
                    }
                    if (isEnabled_ShadowStatus)
                    {
                        model.ShadowStatus = (MelrorixEnum.StatusAll)MyConvert.ToShort(reader["ShadowStatus"]);
                    }
                    if (isEnabled_AuditFailedReason)
                    {
                        model.AuditFailedReason = MyConvert.ToString(reader["AuditFailedReason"]);
                    }
                    if (isEnabled_Quality)
                    {
                        model.Quality = MyConvert.ToInt(reader["Quality"]);
                    }
                    if (isEnabled_Preference)
                    {
                        // Preference and PreferenceBackup map to IdeaPreferenceType, while
                        // PreferenceTag maps to the ColumnState enum shared by the other tags.
                        model.Preference = (MelrorixEnum.IdeaPreferenceType)MyConvert.ToShort(reader["Preference"]);
                    }
                    if (isEnabled_PreferenceBackup)
                    {
                        model.PreferenceBackup = (MelrorixEnum.IdeaPreferenceType)MyConvert.ToShort(reader["PreferenceBackup"]);
                    }
                    if (isEnabled_PreferenceTag)
                    {
                        model.PreferenceTag = (MelrorixEnum.ColumnState)MyConvert.ToShort(reader["PreferenceTag"]);
                    }
                    if (isEnabled_Color)
                    {
                        // Color, ColorBackup and ClickValue are plain ints, while ColorTag is cast
                        // to ColumnState.
                        model.Color = MyConvert.ToInt(reader["Color"]);
                    }
                    if (isEnabled_ColorBackup)
                    {
                        model.ColorBackup = MyConvert.ToInt(reader["ColorBackup"]);
                    }
                    if (isEnabled_ColorTag)
                    {
                        model.ColorTag = (MelrorixEnum.ColumnState)MyConvert.ToShort(reader["ColorTag"]);
                    }
                    if (isEnabled_ClickValue)
                    {
                        model.ClickValue = MyConvert.ToInt(reader["ClickValue"]);
                    }
                    // Models are added in reader order, so the list follows any ORDER BY built
                    // from sorts.
                    list.Add(model);
                }
            }
            MyLog.DalSqlite.Print.Debug("End GetList");
            return list;
        }

        /// <summary>
        ///  获取数据，用于文件导出功能
        /// </summary>
        /// <param name="key"></param>
        /// <param name="uuids"></param>
        /// <returns></returns>
        public List<MIdea> GetEportIdeas(DBKey key, List<string> uuids)
        {
            // Loads the ideas named in uuids for export, together with the audit-failure reason
            // and tag of their shadow row. It returns null rather than an empty list when uuids is
            // null or empty, so callers need a null check. The uuids are written into the SQL as
            // quoted literals instead of being bound as parameters.
            if (uuids == null || uuids.Count == 0)
            {
                return null;
            }
            // Here the shadow row is joined on IdeaID, while GetTableALL joins it on Ideauuid. a.*
            // brings every Idea column, and the two shadow columns get aliases so they do not
            // clash with Idea's own Tag and AuditFailedReason.
            string sql ="select a.* ,shadow.auditFailedReason as shadowFailedReason,shadow.tag as shadowTag from idea a" +
                " left join ideashadow shadow on a.IdeaID=shadow.IdeaID where a.ideauuid in ({0})";
            // builder accumulates the quoted list that replaces {0} in the query text.
            StringBuilder builder = new StringBuilder();
            foreach (string uuid in uuids)
            {
                // Each uuid is wrapped in single quotes, and any inner quote is doubled, which is
                // how SQL escapes a quote inside a literal. Example: ["a1","b'2"] builds
                // "'a1','b''2',", and the TrimEnd below leaves "'a1','b''2'".
                builder.Append("'" + uuid.Replace("'", "''") + "',");
            }
            // string.Format places the list inside "in (...)", in place of {0}.
            sql = string.Format(sql, builder.ToString().TrimEnd(','));
            var list = new List<MIdea>();

            // Runs on the key's connection directly instead of through ManagerSqlite. No
            // parameters are needed, because the values are already in the text.
            var conn = ManagerConnection.GetSQLiteConnection(key);
            SQLiteCommand cmd = new SQLiteCommand(conn);
            cmd.CommandText = sql;
            // The reader is disposed when the block ends; the command object itself is not wrapped
            // in using.
            using (SQLiteDataReader reader = cmd.ExecuteReader())
            {
                while (reader != null && reader.Read())
                {
                    MIdea model = new MIdea();
                    // Only the fields needed for export are copied. CpcPlanId, GroupID, RepeatTag,
                    // the per-field tags, the backups, CreateTime and UpdateTime stay at their
                    // defaults.
                    model.Ideauuid = reader["Ideauuid"].ToString();
                    model.Groupuuid = MyConvert.ToString(reader["Groupuuid"]);
                    model.Planuuid = MyConvert.ToString(reader["Planuuid"]);
                    model.IdeaID = MyConvert.ToLong(reader["IdeaID"]);
                    model.IsNew = MyConvert.ToShort(reader["IsNew"]);
                    model.Tag = (MelrorixEnum.OnlineType)MyConvert.ToShort(reader["Tag"]);
                    model.LocalState = (MelrorixEnum.ErrorCode)MyConvert.ToShort(reader["LocalState"]);
                    model.Pause = MyConvert.ToBool(reader["Pause"]);
                    model.Status = (MelrorixEnum.StatusAll)MyConvert.ToShort(reader["Status"]);
                    model.Title = MyConvert.ToString(reader["Title"]);
                    model.Description1 = MyConvert.ToString(reader["Description1"]);
                    model.Description2 = MyConvert.ToString(reader["Description2"]);
                    model.VisitUrl = MyConvert.ToString(reader["VisitUrl"]);
                    model.ShowUrl = MyConvert.ToString(reader["ShowUrl"]);
                    model.MobileVisitUrl= MyConvert.ToString(reader["MobileVisitUrl"]);
                    model.MobileShowUrl = MyConvert.ToString(reader["MobileShowUrl"]);
                    model.RCost = MyConvert.ToDouble(reader["RCost"]);
                    model.RCpc = MyConvert.ToDouble(reader["RCpc"]);
                    model.RClick = MyConvert.ToLong(reader["RClick"]);
                    model.RImpression = MyConvert.ToLong(reader["RImpression"]);
                    // RCtr is read with DbTools.ReadDouble by ordinal, as in the other readers.
                    model.RCtr = DbTools.ReadDouble(reader, reader.GetOrdinal("RCtr"));
                    model.ShadowStatus = (MelrorixEnum.StatusAll)MyConvert.ToShort(reader["ShadowStatus"]);
                    // ShadowLocalStatus is -1 when the idea has no shadow row or the shadow tag is
                    // empty; with no row, the left join leaves shadowTag as DBNull, whose text is
                    // empty. Otherwise the tag is converted to an int. Example: a shadow tag of 2
                    // gives 2, and no shadow row gives -1.
                    model.ShadowLocalStatus = String.IsNullOrEmpty(reader["shadowTag"].ToString()) ? -1 : Convert.ToInt32(reader["shadowTag"]);
                    model.AuditFailedReason = MyConvert.ToString(reader["AuditFailedReason"]);
                    // Plain ToString turns the DBNull of a missing shadow row into an empty
                    // string, never null.
                    model.ShadowFailedReason = reader["shadowFailedReason"].ToString();
                    model.Quality = MyConvert.ToInt(reader["Quality"]);
                    model.Preference = (MelrorixEnum.IdeaPreferenceType)MyConvert.ToShort(reader["Preference"]);
                    model.Color = MyConvert.ToInt(reader["Color"]);
                    model.ClickValue = MyConvert.ToInt(reader["ClickValue"]);

                    // Rows are added in reader order; no ORDER BY is given, so the order is
                    // whatever SQLite returns.
                    list.Add(model);
                }
            }
            MyLog.DalSqlite.Print.Debug("End GetList");

            return list;
        }
        /// <summary>
        /// 自定义查询
        /// </summary>
        /// <param name="key"></param>
        /// <param name="sql"></param>
        /// <param name="wheres"></param>
        /// <param name="pageNo"></param>
        /// <param name="pageSize"></param>
        /// <returns></returns>
        public List<MIdea> GetListCustom(DBKey key, string sql, List<SqlWhere> wheres, int pageNo, int pageSize)
        {
            // Runs SQL written by the caller, adds filters and optional paging, and maps every row
            // through GetModelBySQL. The query must therefore return all the Idea columns that
            // method reads.
            MyLog.DalSqlite.Print.Debug("Begin GetListCustom");
            // The builder starts with the caller's text, so any filters and the limit are appended
            // after it.
            StringBuilder sb = new StringBuilder(sql);
            List<SQLiteParameter> ps = new List<SQLiteParameter>();
            // Filters are appended to the caller's text through the And-prefixed helper, and their
            // parameters are collected in ps.
            DbTools.GetWhereWithAndPrefix(wheres, ref sb, ref ps);
            // Paging applies only when both values are positive, and pageNo counts from 1.
            // Example: pageNo 3 with pageSize 50 appends " limit 100,50", which skips 100 rows and
            // returns the next 50. pageNo 0 returns every matching row.
            if (pageNo > 0 && pageSize > 0)
            {
                sb.Append(string.Format(" limit {0},{1}", (pageNo - 1) * pageSize, (pageSize))); // 分页参数
            }
            // The mapping method looks up its column ordinals before reading any row, so a query
            // missing one of those columns fails at once.
            List<MIdea> list = GetModelBySQL(key, sb.ToString(), ps);
            MyLog.DalSqlite.Print.Debug("End GetListCustom");
            return list;
        }
        #endregion

        #region 根据指定的sql 获得Model
        /// <summary>
        /// 根据指定的sql 获得Model
        /// </summary>
        /// <param name="key">主库或者工作库</param>
        /// <param name="sql">sql</param>
        /// <param name="ps">ps</param>
        /// <returns>返回Model</returns>
        private List<MIdea> GetModelBySQL(DBKey key, string sql, List<SQLiteParameter> ps)
        {
            // Maps each row of any query into a fully populated MIdea. A null parameter list is
            // replaced with an empty one so that ToArray below works.
            ps = ps == null ? new List<SQLiteParameter>() : ps;
            List<MIdea> list = new List<MIdea>();
            // The reader is disposed when the block ends, after all rows have been turned into
            // models.
            using (SQLiteDataReader reader = ManagerSqlite.GetSQLiteDataReader(key, sql, ps.ToArray()))
            {
                // Column positions are looked up once, before the row loop, and reused for every
                // row. The query must return each of these names, because GetOrdinal throws for a
                // name that is absent.
                int fIdeauuid = reader.GetOrdinal("Ideauuid");
                int fGroupuuid = reader.GetOrdinal("Groupuuid");
                int fPlanuuid = reader.GetOrdinal("Planuuid");
                int fCpcPlanId = reader.GetOrdinal("CpcPlanId");
                int fGroupID = reader.GetOrdinal("GroupID");
                int fIdeaID = reader.GetOrdinal("IdeaID");
                int fIsNew = reader.GetOrdinal("IsNew");
                int fTag = reader.GetOrdinal("Tag");
                int fLocalState = reader.GetOrdinal("LocalState");
                int fRepeatTag = reader.GetOrdinal("RepeatTag");
                int fTitleTag = reader.GetOrdinal("TitleTag");
                int fDescription1Tag = reader.GetOrdinal("Description1Tag");
                int fDescription2Tag = reader.GetOrdinal("Description2Tag");
                int fVisitUrlTag = reader.GetOrdinal("VisitUrlTag");
                int fShowUrlTag = reader.GetOrdinal("ShowUrlTag");
                int fMobileVisitUrlTag = reader.GetOrdinal("MobileVisitUrlTag");
                int fMobileShowUrlTag = reader.GetOrdinal("MobileShowUrlTag");
                int fPauseTag = reader.GetOrdinal("PauseTag");
                int fPause = reader.GetOrdinal("Pause");
                int fStatus = reader.GetOrdinal("Status");
                int fTitle = reader.GetOrdinal("Title");
                int fDescription1 = reader.GetOrdinal("Description1");
                int fDescription2 = reader.GetOrdinal("Description2");
                int fVisitUrl = reader.GetOrdinal("VisitUrl");
                int fShowUrl = reader.GetOrdinal("ShowUrl");
                int fMobileVisitUrl = reader.GetOrdinal("MobileVisitUrl");
                int fMobileShowUrl = reader.GetOrdinal("MobileShowUrl");
                int fCreateTime = reader.GetOrdinal("CreateTime");
                int fUpdateTime = reader.GetOrdinal("UpdateTime");
                int fTagBackup = reader.GetOrdinal("TagBackup");
                int fTitleBackup = reader.GetOrdinal("TitleBackup");
                int fDescription1Backup = reader.GetOrdinal("Description1Backup");
                int fDescription2Backup = reader.GetOrdinal("Description2Backup");
                int fVisitUrlBackup = reader.GetOrdinal("VisitUrlBackup");
                int fShowUrlBackup = reader.GetOrdinal("ShowUrlBackup");
                int fMobileVisitUrlBackup = reader.GetOrdinal("MobileVisitUrlBackup");
                int fMobileShowUrlBackup = reader.GetOrdinal("MobileShowUrlBackup");
                int fPauseBackup = reader.GetOrdinal("PauseBackup");
                int fRCost = reader.GetOrdinal("RCost");
                int fRCpc = reader.GetOrdinal("RCpc");
                int fRClick = reader.GetOrdinal("RClick");
                int fRImpression = reader.GetOrdinal("RImpression");
                int fRCtr = reader.GetOrdinal("RCtr");
                int fShadowStatus = reader.GetOrdinal("ShadowStatus");
                int fAuditFailedReason = reader.GetOrdinal("AuditFailedReason");
                int fQuality = reader.GetOrdinal("Quality");
                int fPreference = reader.GetOrdinal("Preference");
                int fPreferenceBackup = reader.GetOrdinal("PreferenceBackup");
                int fPreferenceTag = reader.GetOrdinal("PreferenceTag");
                int fColor = reader.GetOrdinal("Color");
                int fColorBackup = reader.GetOrdinal("ColorBackup");
                int fColorTag = reader.GetOrdinal("ColorTag");


                // ClickValue has no ordinal above and is not copied here, so models built this way
                // keep its default.
                while (reader != null && reader.Read())
                {
                    MIdea model = new MIdea();
                    // Reading by ordinal avoids a name lookup per field per row; the conversions
                    // match those in GetList.
                    model.Ideauuid = reader[fIdeauuid].ToString();
                    model.Groupuuid = MyConvert.ToString(reader[fGroupuuid]);
                    model.Planuuid = MyConvert.ToString(reader[fPlanuuid]);
                    model.CpcPlanId = MyConvert.ToLong(reader[fCpcPlanId]);
                    model.GroupID = MyConvert.ToLong(reader[fGroupID]);
                    model.IdeaID = MyConvert.ToLong(reader[fIdeaID]);
                    model.IsNew = MyConvert.ToShort(reader[fIsNew]);
                    model.Tag = (MelrorixEnum.OnlineType)MyConvert.ToShort(reader[fTag]);
                    model.LocalState = (MelrorixEnum.ErrorCode)MyConvert.ToShort(reader[fLocalState]);
                    model.RepeatTag = MyConvert.ToInt(reader[fRepeatTag]);
                    model.TitleTag = (MelrorixEnum.ColumnState)MyConvert.ToShort(reader[fTitleTag]);
                    model.Description1Tag = (MelrorixEnum.ColumnState)MyConvert.ToShort(reader[fDescription1Tag]);
                    model.Description2Tag = (MelrorixEnum.ColumnState)MyConvert.ToShort(reader[fDescription2Tag]);
                    model.VisitUrlTag = (MelrorixEnum.ColumnState)MyConvert.ToShort(reader[fVisitUrlTag]);
                    model.ShowUrlTag = (MelrorixEnum.ColumnState)MyConvert.ToShort(reader[fShowUrlTag]);
                    model.MobileVisitUrlTag = (MelrorixEnum.ColumnState)MyConvert.ToShort(reader[fMobileVisitUrlTag]);
                    model.MobileShowUrlTag = (MelrorixEnum.ColumnState)MyConvert.ToShort(reader[fMobileShowUrlTag]);
                    model.PauseTag = (MelrorixEnum.ColumnState)MyConvert.ToShort(reader[fPauseTag]);
                    model.Pause = MyConvert.ToBool(reader[fPause]);
                    model.Status = (MelrorixEnum.StatusAll)MyConvert.ToShort(reader[fStatus]);
                    model.Title = MyConvert.ToString(reader[fTitle]);
                    model.Description1 = MyConvert.ToString(reader[fDescription1]);
                    model.Description2 = MyConvert.ToString(reader[fDescription2]);
                    model.VisitUrl = MyConvert.ToString(reader[fVisitUrl]);
                    model.ShowUrl = MyConvert.ToString(reader[fShowUrl]);
                    model.MobileVisitUrl = MyConvert.ToString(reader[fMobileVisitUrl]);
                    model.MobileShowUrl = MyConvert.ToString(reader[fMobileShowUrl]);
                    model.CreateTime = MyConvert.ToDateTime(reader[fCreateTime]);
                    model.UpdateTime = MyConvert.ToDateTime(reader[fUpdateTime]);
                    model.TagBackup = (MelrorixEnum.OnlineType)MyConvert.ToShort(reader[fTagBackup]);
                    model.TitleBackup = MyConvert.ToString(reader[fTitleBackup]);
                    model.Description1Backup = MyConvert.ToString(reader[fDescription1Backup]);
                    model.Description2Backup = MyConvert.ToString(reader[fDescription2Backup]);
                    model.VisitUrlBackup = MyConvert.ToString(reader[fVisitUrlBackup]);
                    model.ShowUrlBackup = MyConvert.ToString(reader[fShowUrlBackup]);
                    model.MobileVisitUrlBackup = MyConvert.ToString(reader[fMobileVisitUrlBackup]);
                    model.MobileShowUrlBackup = MyConvert.ToString(reader[fMobileShowUrlBackup]);
                    model.PauseBackup = MyConvert.ToBool(reader[fPauseBackup]);
                    model.RCost = MyConvert.ToDouble(reader[fRCost]);
                    model.RCpc = MyConvert.ToDouble(reader[fRCpc]);
                    model.RClick = MyConvert.ToLong(reader[fRClick]);
                    model.RImpression = MyConvert.ToLong(reader[fRImpression]);
                    // RCtr again goes through DbTools.ReadDouble, using the ordinal found earlier.
                    model.RCtr = DbTools.ReadDouble(reader, fRCtr);
                    model.ShadowStatus = (MelrorixEnum.StatusAll)MyConvert.ToShort(reader[fShadowStatus]);
                    model.AuditFailedReason = MyConvert.ToString(reader[fAuditFailedReason]);
                    model.Quality = MyConvert.ToInt(reader[fQuality]);
                    model.Preference = (MelrorixEnum.IdeaPreferenceType)MyConvert.ToShort(reader[fPreference]);
                    model.PreferenceBackup = (MelrorixEnum.IdeaPreferenceType)MyConvert.ToShort(reader[fPreferenceBackup]);
                    model.PreferenceTag = (MelrorixEnum.ColumnState)MyConvert.ToShort(reader[fPreferenceTag]);
                    model.Color = MyConvert.ToInt(reader[fColor]);
                    model.ColorBackup = MyConvert.ToInt(reader[fColorBackup]);
                    model.ColorTag = (MelrorixEnum.ColumnState)MyConvert.ToShort(reader[fColorTag]);
                    list.Add(model);
                }
            }
            // The list may be empty but is not null when the query succeeds.
            return list;
        }
        #endregion
        #region 向Idea表中插入批量数据 Insert
        /// <summary>
        /// 向Idea表中插入批量数据
        /// </summary>
        /// <param name="key">主库或者工作库</param>
        /// <param name="list">待插入的列表</param>
        /// <param name="InsertAsyncCallbackEvent">回调事件</param>
        public void Insert(DBKey key, List<MIdea> list, AsyncCallback InsertAsyncCallbackEvent, bool ifCountStatus = true)
        {
            // Inserts every model in list as a new Idea row within one transaction on the key's
            // connection. One prepared command is reused, with its parameter values replaced for
            // each row. An empty or null list returns at once, with no callback. On success it
            // commits, sends END and, when ifCountStatus is true, recounts the groups of the
            // inserted rows. On failure it rolls back and sends ERROR, rethrowing only a disk-full
            // error.
            if (list == null || list.Count < 1)
            {
                return;
            }
            // The callback result tracks progress: Totality holds the row count, and CurrentNumber
            // rises as rows are written.
            InsertAsyncCallbackEventResult callbackResult = new InsertAsyncCallbackEventResult();
            callbackResult.State = MyAsyncCallbackModel.StateType.BEGIN;
            callbackResult.Totality = list.Count;
            // The connection belongs to the key and is not disposed here; the finally block only
            // asks it to release memory.
            var conn = ManagerConnection.GetSQLiteConnection(key);
            // The using block disposes the transaction whether it was committed, rolled back or
            // left open by an exception.
            using (SQLiteTransaction trans = conn.BeginTransaction())
            {
                try
                {
                    // The HashSet keeps each touched group once, however many of its ideas are
                    // inserted.
                    HashSet<string> groupUuids = new HashSet<string>();
                    // 组装sql命令
                    StringBuilder sb = new StringBuilder(2048);

                    // Column names and parameter names are both the EIdea member names, so the
                    // enum must match the table's column names exactly.
                    string fIdeauuid = EIdea.Ideauuid.ToString();
                    string fGroupuuid = EIdea.Groupuuid.ToString();
                    string fPlanuuid = EIdea.Planuuid.ToString();
                    string fCpcPlanId = EIdea.CpcPlanId.ToString();
                    string fGroupID = EIdea.GroupID.ToString();
                    string fIdeaID = EIdea.IdeaID.ToString();
                    string fIsNew = EIdea.IsNew.ToString();
                    string fTag = EIdea.Tag.ToString();
                    string fLocalState = EIdea.LocalState.ToString();
                    string fRepeatTag = EIdea.RepeatTag.ToString();
                    string fTitleTag = EIdea.TitleTag.ToString();
                    string fDescription1Tag = EIdea.Description1Tag.ToString();
                    string fDescription2Tag = EIdea.Description2Tag.ToString();
                    string fVisitUrlTag = EIdea.VisitUrlTag.ToString();
                    string fShowUrlTag = EIdea.ShowUrlTag.ToString();
                    string fPauseTag = EIdea.PauseTag.ToString();
                    string fPause = EIdea.Pause.ToString();
                    string fStatus = EIdea.Status.ToString();
                    string fTitle = EIdea.Title.ToString();
                    string fDescription1 = EIdea.Description1.ToString();
                    string fDescription2 = EIdea.Description2.ToString();
                    string fVisitUrl = EIdea.VisitUrl.ToString();
                    string fShowUrl = EIdea.ShowUrl.ToString();
                    string fCreateTime = EIdea.CreateTime.ToString();
                    string fUpdateTime = EIdea.UpdateTime.ToString();
                    string fTagBackup = EIdea.TagBackup.ToString();
                    string fTitleBackup = EIdea.TitleBackup.ToString();
                    string fDescription1Backup = EIdea.Description1Backup.ToString();
                    string fDescription2Backup = EIdea.Description2Backup.ToString();
                    string fVisitUrlBackup = EIdea.VisitUrlBackup.ToString();
                    string fShowUrlBackup = EIdea.ShowUrlBackup.ToString();
                    string fPauseBackup = EIdea.PauseBackup.ToString();
                    string fRCost = EIdea.RCost.ToString();
                    string fRCpc = EIdea.RCpc.ToString();
                    string fRClick = EIdea.RClick.ToString();
                    string fRImpression = EIdea.RImpression.ToString();
                    string fRCtr = EIdea.RCtr.ToString();
                    string fMobileShowUrl = EIdea.MobileShowUrl.ToString();
                    string fMobileShowUrlTag = EIdea.MobileShowUrlTag.ToString();
                    string fMobileShowUrlBackup = EIdea.MobileShowUrlBackup.ToString();
                    string fMobileVisitUrl = EIdea.MobileVisitUrl.ToString();
                    string fMobileVisitUrlTag = EIdea.MobileVisitUrlTag.ToString();
                    string fMobileVisitUrlBackup = EIdea.MobileVisitUrlBackup.ToString();
                    string fAuditFailedReason = EIdea.AuditFailedReason.ToString();
                    string fQuality = EIdea.Quality.ToString();
                    string fPreference = EIdea.Preference.ToString();
                    string fPreferenceBackup = EIdea.PreferenceBackup.ToString();
                    string fPreferenceTag = EIdea.PreferenceTag.ToString();
                    string fColor = EIdea.Color.ToString();
                    string fColorBackup = EIdea.ColorBackup.ToString();
                    string fColorTag = EIdea.ColorTag.ToString();
                    string fClickValue = EIdea.ClickValue.ToString();
                    // The column list below and the VALUES list after it must stay in the same
                    // order, because INSERT pairs them by position. ShadowStatus is not part of
                    // the insert.
                    sb.Append("INSERT INTO [Idea] (");
                    sb.Append(fIdeauuid + ",");
                    sb.Append(fGroupuuid + ",");
                    sb.Append(fPlanuuid + ",");
                    sb.Append(fCpcPlanId + ",");
                    sb.Append(fGroupID + ",");
                    sb.Append(fIdeaID + ",");
                    sb.Append(fIsNew + ",");
                    sb.Append(fTag + ",");
                    sb.Append(fLocalState + ",");
                    sb.Append(fRepeatTag + ",");
                    sb.Append(fTitleTag + ",");
                    sb.Append(fDescription1Tag + ",");
                    sb.Append(fDescription2Tag + ",");
                    sb.Append(fVisitUrlTag + ",");
                    sb.Append(fShowUrlTag + ",");
                    sb.Append(fPauseTag + ",");
                    sb.Append(fPause + ",");
                    sb.Append(fStatus + ",");
                    sb.Append(fTitle + ",");
                    sb.Append(fDescription1 + ",");
                    sb.Append(fDescription2 + ",");
                    sb.Append(fVisitUrl + ",");
                    sb.Append(fShowUrl + ",");
                    sb.Append(fCreateTime + ",");
                    sb.Append(fUpdateTime + ",");
                    sb.Append(fTagBackup + ",");
                    sb.Append(fTitleBackup + ",");
                    sb.Append(fDescription1Backup + ",");
                    sb.Append(fDescription2Backup + ",");
                    sb.Append(fVisitUrlBackup + ",");
                    sb.Append(fShowUrlBackup + ",");
                    sb.Append(fPauseBackup + ",");
                    sb.Append(fRCost + ",");
                    sb.Append(fRCpc + ",");
                    sb.Append(fRClick + ",");
                    sb.Append(fRImpression + ",");
                    sb.Append(fRCtr + ",");
                    sb.Append(fMobileShowUrl + ",");
                    sb.Append(fMobileShowUrlTag + ",");
                    sb.Append(fMobileShowUrlBackup + ",");
                    sb.Append(fMobileVisitUrl + ",");
                    sb.Append(fMobileVisitUrlTag + ",");
                    sb.Append(fMobileVisitUrlBackup + ",");
                    sb.Append(fAuditFailedReason + ",");
                    sb.Append(fQuality + ",");
                    sb.Append(fPreference + ",");
                    sb.Append(fPreferenceBackup + ",");
                    sb.Append(fPreferenceTag + ",");
                    sb.Append(fColor + ",");
                    sb.Append(fColorBackup + ",");
                    sb.Append(fColorTag + ",");
                    // ClickValue is the last column, so it carries no trailing comma.
                    sb.Append(fClickValue);



                    // The placeholders are named "@" plus the column name, which are the same
                    // names the parameters below are created with.
                    sb.Append(") VALUES (");
                    sb.Append("@" + fIdeauuid + ",");
                    sb.Append("@" + fGroupuuid + ",");
                    sb.Append("@" + fPlanuuid + ",");
                    sb.Append("@" + fCpcPlanId + ",");
                    sb.Append("@" + fGroupID + ",");
                    sb.Append("@" + fIdeaID + ",");
                    sb.Append("@" + fIsNew + ",");
                    sb.Append("@" + fTag + ",");
                    sb.Append("@" + fLocalState + ",");
                    sb.Append("@" + fRepeatTag + ",");
                    sb.Append("@" + fTitleTag + ",");
                    sb.Append("@" + fDescription1Tag + ",");
                    sb.Append("@" + fDescription2Tag + ",");
                    sb.Append("@" + fVisitUrlTag + ",");
                    sb.Append("@" + fShowUrlTag + ",");
                    sb.Append("@" + fPauseTag + ",");
                    sb.Append("@" + fPause + ",");
                    sb.Append("@" + fStatus + ",");
                    sb.Append("@" + fTitle + ",");
                    sb.Append("@" + fDescription1 + ",");
                    sb.Append("@" + fDescription2 + ",");
                    sb.Append("@" + fVisitUrl + ",");
                    sb.Append("@" + fShowUrl + ",");
                    sb.Append("@" + fCreateTime + ",");
                    sb.Append("@" + fUpdateTime + ",");
                    sb.Append("@" + fTagBackup + ",");
                    sb.Append("@" + fTitleBackup + ",");
                    sb.Append("@" + fDescription1Backup + ",");
                    sb.Append("@" + fDescription2Backup + ",");
                    sb.Append("@" + fVisitUrlBackup + ",");
                    sb.Append("@" + fShowUrlBackup + ",");
                    sb.Append("@" + fPauseBackup + ",");
                    sb.Append("@" + fRCost + ",");
                    sb.Append("@" + fRCpc + ",");
                    sb.Append("@" + fRClick + ",");
                    sb.Append("@" + fRImpression + ",");
                    sb.Append("@" + fRCtr + ",");
                    sb.Append("@" + fMobileShowUrl + ",");
                    sb.Append("@" + fMobileShowUrlTag + ",");
                    sb.Append("@" + fMobileShowUrlBackup + ",");
                    sb.Append("@" + fMobileVisitUrl + ",");
                    sb.Append("@" + fMobileVisitUrlTag + ",");
                    sb.Append("@" + fMobileVisitUrlBackup + ",");
                    sb.Append("@" + fAuditFailedReason + ",");
                    sb.Append("@" + fQuality + ",");
                    sb.Append("@" + fPreference + ",");
                    sb.Append("@" + fPreferenceBackup + ",");
                    sb.Append("@" + fPreferenceTag + ",");
                    sb.Append("@" + fColor + ",");
                    sb.Append("@" + fColorBackup + ",");
                    sb.Append("@" + fColorTag + ",");
                    sb.Append("@" + fClickValue);

                    // Both lists hold the same 52 names; adding a column means adding it to the
                    // column list, the VALUES list, the parameter list and the per-row loop.
                    sb.Append(")");
                    // The command is prepared once and executed again for each model with new
                    // values, so the statement text is compiled only once for the whole batch.
                    using (SQLiteCommand cmd = new SQLiteCommand())
                    {
                        // The command runs on the same connection that opened the transaction, so
                        // its inserts belong to that transaction.
                        cmd.Connection = conn;
                        cmd.CommandText = sb.ToString();
                        // Parameters are created by name, without values; the per-row loop later
                        // looks them up by those same names.
                        cmd.Parameters.Add(new SQLiteParameter(fIdeauuid));
                        cmd.Parameters.Add(new SQLiteParameter(fGroupuuid));
                        cmd.Parameters.Add(new SQLiteParameter(fPlanuuid));
                        cmd.Parameters.Add(new SQLiteParameter(fCpcPlanId));
                        cmd.Parameters.Add(new SQLiteParameter(fGroupID));
                        cmd.Parameters.Add(new SQLiteParameter(fIdeaID));
                        cmd.Parameters.Add(new SQLiteParameter(fIsNew));
                        cmd.Parameters.Add(new SQLiteParameter(fTag));
                        cmd.Parameters.Add(new SQLiteParameter(fLocalState));
                        cmd.Parameters.Add(new SQLiteParameter(fRepeatTag));
                        cmd.Parameters.Add(new SQLiteParameter(fTitleTag));
                        cmd.Parameters.Add(new SQLiteParameter(fDescription1Tag));
                        cmd.Parameters.Add(new SQLiteParameter(fDescription2Tag));
                        cmd.Parameters.Add(new SQLiteParameter(fVisitUrlTag));
                        cmd.Parameters.Add(new SQLiteParameter(fShowUrlTag));
                        cmd.Parameters.Add(new SQLiteParameter(fPauseTag));
                        cmd.Parameters.Add(new SQLiteParameter(fPause));
                        cmd.Parameters.Add(new SQLiteParameter(fStatus));
                        cmd.Parameters.Add(new SQLiteParameter(fTitle));
                        cmd.Parameters.Add(new SQLiteParameter(fDescription1));
                        cmd.Parameters.Add(new SQLiteParameter(fDescription2));
                        cmd.Parameters.Add(new SQLiteParameter(fVisitUrl));
                        cmd.Parameters.Add(new SQLiteParameter(fShowUrl));
                        cmd.Parameters.Add(new SQLiteParameter(fCreateTime));
                        cmd.Parameters.Add(new SQLiteParameter(fUpdateTime));
                        cmd.Parameters.Add(new SQLiteParameter(fTagBackup));
                        cmd.Parameters.Add(new SQLiteParameter(fTitleBackup));
                        cmd.Parameters.Add(new SQLiteParameter(fDescription1Backup));
                        cmd.Parameters.Add(new SQLiteParameter(fDescription2Backup));
                        cmd.Parameters.Add(new SQLiteParameter(fVisitUrlBackup));
                        cmd.Parameters.Add(new SQLiteParameter(fShowUrlBackup));
                        cmd.Parameters.Add(new SQLiteParameter(fPauseBackup));
                        cmd.Parameters.Add(new SQLiteParameter(fRCost));
                        cmd.Parameters.Add(new SQLiteParameter(fRCpc));
                        cmd.Parameters.Add(new SQLiteParameter(fRClick));
                        cmd.Parameters.Add(new SQLiteParameter(fRImpression));
                        cmd.Parameters.Add(new SQLiteParameter(fRCtr));
                        cmd.Parameters.Add(new SQLiteParameter(fMobileShowUrl));
                        cmd.Parameters.Add(new SQLiteParameter(fMobileShowUrlTag));
                        cmd.Parameters.Add(new SQLiteParameter(fMobileShowUrlBackup));
                        cmd.Parameters.Add(new SQLiteParameter(fMobileVisitUrl));
                        cmd.Parameters.Add(new SQLiteParameter(fMobileVisitUrlTag));
                        cmd.Parameters.Add(new SQLiteParameter(fMobileVisitUrlBackup));
                        cmd.Parameters.Add(new SQLiteParameter(fAuditFailedReason));
                        cmd.Parameters.Add(new SQLiteParameter(fQuality));
                        cmd.Parameters.Add(new SQLiteParameter(fPreference));
                        cmd.Parameters.Add(new SQLiteParameter(fPreferenceBackup));
                        cmd.Parameters.Add(new SQLiteParameter(fPreferenceTag));
                        cmd.Parameters.Add(new SQLiteParameter(fColor));
                        cmd.Parameters.Add(new SQLiteParameter(fColorBackup));
                        cmd.Parameters.Add(new SQLiteParameter(fColorTag));
                        cmd.Parameters.Add(new SQLiteParameter(fClickValue));
                        cmd.Prepare();
                        // Rows are inserted in list order, and every one is written before the
                        // single commit below.
                        foreach (MIdea model in list)
                        {
                            // A model with no Ideauuid gets a new one from UUIDGenerator for the
                            // Idea type. The generated value is bound to the row but not written
                            // back to the model.
                            cmd.Parameters[fIdeauuid].Value = string.IsNullOrEmpty(model.Ideauuid) ? UUIDGenerator.NewUUID(key, MelrorixEnum.UUIDGeneratorType.Idea) : model.Ideauuid;
                            cmd.Parameters[fGroupuuid].Value = model.Groupuuid;
                            cmd.Parameters[fPlanuuid].Value = model.Planuuid;
                            cmd.Parameters[fCpcPlanId].Value = model.CpcPlanId;
                            cmd.Parameters[fGroupID].Value = model.GroupID;
                            cmd.Parameters[fIdeaID].Value = model.IdeaID;
                            // IsNew is derived from Tag, and model.IsNew is ignored. It is 1 when
                            // Tag is Deleted or Paused and 0 otherwise. Example: a model tagged
                            // Paused is stored with IsNew 1.
                            cmd.Parameters[fIsNew].Value = model.Tag == MelrorixEnum.OnlineType.Deleted || model.Tag == MelrorixEnum.OnlineType.Paused ? 1 : 0;
                            // Enums are bound as their int values, so the columns hold numbers
                            // that the readers cast back.
                            cmd.Parameters[fTag].Value = (int)model.Tag;
                            cmd.Parameters[fLocalState].Value = (int)model.LocalState;
                            cmd.Parameters[fRepeatTag].Value = model.RepeatTag;
                            cmd.Parameters[fTitleTag].Value = (int)model.TitleTag;
                            cmd.Parameters[fDescription1Tag].Value = (int)model.Description1Tag;
                            cmd.Parameters[fDescription2Tag].Value = (int)model.Description2Tag;
                            cmd.Parameters[fVisitUrlTag].Value = (int)model.VisitUrlTag;
                            cmd.Parameters[fShowUrlTag].Value = (int)model.ShowUrlTag;
                            cmd.Parameters[fPauseTag].Value = (int)model.PauseTag;
                            cmd.Parameters[fPause].Value = model.Pause;
                            cmd.Parameters[fStatus].Value = (int)model.Status;
                            cmd.Parameters[fTitle].Value = model.Title;
                            cmd.Parameters[fDescription1].Value = model.Description1;
                            cmd.Parameters[fDescription2].Value = model.Description2;
                            // Current URLs are normalised by MyTools.GetFormatUrl before they are
                            // stored, while the backup URLs are stored exactly as given.
                            cmd.Parameters[fVisitUrl].Value = MyTools.GetFormatUrl(model.VisitUrl);
                            cmd.Parameters[fShowUrl].Value = MyTools.GetFormatUrl(model.ShowUrl);
                            // The timestamps are stored as given; no time is filled in here.
                            cmd.Parameters[fCreateTime].Value = model.CreateTime;
                            cmd.Parameters[fUpdateTime].Value = model.UpdateTime;
                            cmd.Parameters[fTagBackup].Value = (int)model.TagBackup;
                            cmd.Parameters[fTitleBackup].Value = model.TitleBackup;
                            cmd.Parameters[fDescription1Backup].Value = model.Description1Backup;
                            cmd.Parameters[fDescription2Backup].Value = model.Description2Backup;
                            cmd.Parameters[fVisitUrlBackup].Value = model.VisitUrlBackup;
                            cmd.Parameters[fShowUrlBackup].Value = model.ShowUrlBackup;
                            cmd.Parameters[fPauseBackup].Value = model.PauseBackup;
                            cmd.Parameters[fRCost].Value = model.RCost;
                            cmd.Parameters[fRCpc].Value = model.RCpc;
                            cmd.Parameters[fRClick].Value = model.RClick;
                            cmd.Parameters[fRImpression].Value = model.RImpression;
                            cmd.Parameters[fRCtr].Value = model.RCtr;
                            cmd.Parameters[fMobileVisitUrl].Value = MyTools.GetFormatUrl(model.MobileVisitUrl);
                            cmd.Parameters[fMobileVisitUrlTag].Value = model.MobileVisitUrlTag;
                            cmd.Parameters[fMobileVisitUrlBackup].Value = model.MobileVisitUrlBackup;
                            cmd.Parameters[fMobileShowUrl].Value = MyTools.GetFormatUrl(model.MobileShowUrl);
                            cmd.Parameters[fMobileShowUrlTag].Value = model.MobileShowUrlTag;
                            cmd.Parameters[fMobileShowUrlBackup].Value = model.MobileShowUrlBackup;
                            cmd.Parameters[fAuditFailedReason].Value = model.AuditFailedReason;
                            cmd.Parameters[fQuality].Value = (int)model.Quality;
                            cmd.Parameters[fPreference].Value = (int)model.Preference;
                            cmd.Parameters[fPreferenceBackup].Value = (int)model.PreferenceBackup;
                            cmd.Parameters[fPreferenceTag].Value = (int)model.PreferenceTag;
                            cmd.Parameters[fColor].Value = model.Color;
                            cmd.Parameters[fColorBackup].Value = model.ColorBackup;
                            cmd.Parameters[fColorTag].Value = (int)model.ColorTag;
                            cmd.Parameters[fClickValue].Value = model.ClickValue;
                            // Any exception here jumps to the catch, which rolls back every row
                            // inserted so far in this call.
                            cmd.ExecuteNonQuery();
                            if (InsertAsyncCallbackEvent != null)
                            {
                                // CurrentNumber advances only when a callback exists, and a report
                                // is sent at each multiple of 5000. Example: 12000 rows produce
                                // reports at 5000 and 10000, then END with 12000.
                                if ((++callbackResult.CurrentNumber) % 5000 == 0)
                                {
                                    InsertAsyncCallbackEvent(new MyAsyncResult(callbackResult));
                                }
                            }
                            if (ifCountStatus)
                            {
                                // Group uuids are collected only when a recount was requested.
                                groupUuids.Add(model.Groupuuid);
                            }
                        }
                    }
                    MyLog.DalSqlite.Print.Debug("Commit Insert Idea");
                    // The commit happens before the END callback and the group recount, so both
                    // see the committed rows.
                    trans.Commit();
                    MyLog.DalSqlite.Print.Debug("End Insert Idea");

                    callbackResult.State = MyAsyncCallbackModel.StateType.END;
                    // CurrentNumber is set to Totality so that the END report reads as complete,
                    // even when no callback was counting rows.
                    callbackResult.CurrentNumber = callbackResult.Totality;
                    if (InsertAsyncCallbackEvent != null)
                    {
                        // The listener receives END exactly once per successful call, after any
                        // 5000-row reports.
                        InsertAsyncCallbackEvent(new MyAsyncResult(callbackResult));
                    }

                    //update groupuuid status
                    if (ifCountStatus && groupUuids != null && groupUuids.Count > 0)
                    {
                        var groupUuidstemp = groupUuids.ToList();
                        DOther.UpdateLocalStateCount(key, groupUuidstemp);
                        DOther.UpdateTagCount(key, groupUuidstemp);
                    }
                }
                catch (Exception ex)
                {
                    // Rolling back undoes every insert from this call, and ERROR is then reported
                    // to the callback.
                    MyLog.DalSqlite.Print.Debug("Rollback Insert Idea", ex);
                    trans.Rollback();

                    callbackResult.State = MyAsyncCallbackModel.StateType.ERROR;
                    if (InsertAsyncCallbackEvent != null)
                    {
                        InsertAsyncCallbackEvent(new MyAsyncResult(callbackResult));
                    }
                    // Only a message containing "database or disk is full" is rethrown. Any other
                    // failure ends the call quietly, after the log entry, the rollback and the
                    // ERROR callback.
                    if (ex.Message.Contains("database or disk is full"))
                    {
                        throw ex;
                    }
                }
                finally
                {
                    // Setting the parameter to null drops only this method's reference; the
                    // caller's list is unchanged.
                    list = null;
                    // ReleaseMemory asks SQLite to free memory held by this connection after the
                    // batch, whether the batch succeeded or failed.
                    conn.ReleaseMemory();
                }
            }

        }
        #endregion

        #region 更新表中数据（按IDEAUUID）
        /// <summary>
        /// 更新表中数据（按IDEAUUID）
        /// </summary>
        /// <param name="key">主库或者工作库</param>
        /// <param name="list">待修改的列表信息</param>
        /// <param name="UpdateAsyncCallbackEvnet">回调事件</param>
        public void Update(DBKey key, List<MIdea> list, AsyncCallback UpdateAsyncCallbackEvnet, bool ifCountStatus = true)
        {
            // Updates existing Idea rows matched by Ideauuid, writing only the fields whose
            // IsEnabled flag is set. The SET clause and the parameter order come from list[0], and
            // each later item fills the parameters by position from its own flags, so all items
            // must enable the same fields. The work runs under a lock on the shared connection, in
            // one transaction. Failures are rolled back, reported as ERROR and not rethrown.
            int updateCount = 0;
            if (list == null || list.Count < 1)
            {
                return;
            }
            MyLog.DalSqlite.Print.Debug("Begin Update Idea");
            UpdateAsyncCallbackEvnetResult callbackResult = new UpdateAsyncCallbackEvnetResult();
            // The first report is BEGIN; Totality is the number of items, which is also the final
            // CurrentNumber in the END report.
            callbackResult.State = MyAsyncCallbackModel.StateType.BEGIN;
            callbackResult.Totality = list.Count;
            // Tag marks this progress report as an idea update for listeners that handle several
            // kinds.
            callbackResult.Tag = EnumUpdateQualityProgressType.IDEA;
            var conn = ManagerConnection.GetSQLiteConnection(key);
            // The command is created from the connection itself, so it runs on the same connection
            // as the transaction started below.
            var cmd = conn.CreateCommand();
            // Locking the connection object serialises this update with Delete, ExecuteNonQuery,
            // UpdateShadowStatus and any other code that locks the same object.
            lock (conn)
            {
            // The transaction starts inside the lock and is ended by Commit or Rollback below
            // rather than by a using block.
            var trans = conn.BeginTransaction();
            try
            {
                // The HashSet keeps each group uuid once for the recount after commit.
                HashSet<string> groupUuids = new HashSet<string>();
                // Field names again come from the EIdea member names, and the same strings serve
                // as parameter names.
                string fIdeauuid = EIdea.Ideauuid.ToString();
                string fGroupuuid = EIdea.Groupuuid.ToString();
                string fPlanuuid = EIdea.Planuuid.ToString();
                string fCpcPlanId = EIdea.CpcPlanId.ToString();
                string fGroupID = EIdea.GroupID.ToString();
                string fIdeaID = EIdea.IdeaID.ToString();
                string fIsNew = EIdea.IsNew.ToString();
                string fTag = EIdea.Tag.ToString();
                string fLocalState = EIdea.LocalState.ToString();
                string fRepeatTag = EIdea.RepeatTag.ToString();
                string fTitleTag = EIdea.TitleTag.ToString();
                string fDescription1Tag = EIdea.Description1Tag.ToString();
                string fDescription2Tag = EIdea.Description2Tag.ToString();
                string fVisitUrlTag = EIdea.VisitUrlTag.ToString();
                string fShowUrlTag = EIdea.ShowUrlTag.ToString();
                string fMobileVisitUrlTag = EIdea.MobileVisitUrlTag.ToString();
                string fMobileShowUrlTag = EIdea.MobileShowUrlTag.ToString();
                string fPauseTag = EIdea.PauseTag.ToString();
                string fPause = EIdea.Pause.ToString();
                string fStatus = EIdea.Status.ToString();
                string fTitle = EIdea.Title.ToString();
                string fDescription1 = EIdea.Description1.ToString();
                string fDescription2 = EIdea.Description2.ToString();
                string fVisitUrl = EIdea.VisitUrl.ToString();
                string fShowUrl = EIdea.ShowUrl.ToString();
                string fMobileVisitUrl = EIdea.MobileVisitUrl.ToString();
                string fMobileShowUrl = EIdea.MobileShowUrl.ToString();
                string fCreateTime = EIdea.CreateTime.ToString();
                string fUpdateTime = EIdea.UpdateTime.ToString();
                string fTagBackup = EIdea.TagBackup.ToString();
                string fTitleBackup = EIdea.TitleBackup.ToString();
                string fDescription1Backup = EIdea.Description1Backup.ToString();
                string fDescription2Backup = EIdea.Description2Backup.ToString();
                string fVisitUrlBackup = EIdea.VisitUrlBackup.ToString();
                string fShowUrlBackup = EIdea.ShowUrlBackup.ToString();
                string fMobileVisitUrlBackup = EIdea.MobileVisitUrlBackup.ToString();
                string fMobileShowUrlBackup = EIdea.MobileShowUrlBackup.ToString();
                string fPauseBackup = EIdea.PauseBackup.ToString();
                string fRCost = EIdea.RCost.ToString();
                string fRCpc = EIdea.RCpc.ToString();
                string fRClick = EIdea.RClick.ToString();
                string fRImpression = EIdea.RImpression.ToString();
                string fAuditFailedReason = EIdea.AuditFailedReason.ToString();
                string fRCtr = EIdea.RCtr.ToString();
                string fPreference = EIdea.Preference.ToString();
                string fPreferenceBackup = EIdea.PreferenceBackup.ToString();
                string fPreferenceTag = EIdea.PreferenceTag.ToString();
                string fShadowStatus = EIdea.ShadowStatus.ToString();
                string fIdeaQuality = EIdea.Quality.ToString();
                string fColor = EIdea.Color.ToString();
                string fColorBackup = EIdea.ColorBackup.ToString();
                string fColorTag = EIdea.ColorTag.ToString();
                string fClickValue = EIdea.ClickValue.ToString();
                // 组装sql命令
                StringBuilder sb = new StringBuilder(2048);
                // ps receives the parameters in the same order the SET fragments are written,
                // which is the order the item loop fills them.
                List<SQLiteParameter> ps = new List<SQLiteParameter>();

                sb.Append("UPDATE [Idea] SET ");
                // The first model alone decides which columns appear in SET. Example: if list[0]
                // enables only Status and Title, the command becomes "UPDATE [Idea] SET
                // Status=@Status,Title=@Title WHERE Ideauuid=@Ideauuid".
                MIdea model = list[0];
                // The Ideauuid parameter is added first, so it sits at index 0, which is the index
                // the item loop fills first. Its placeholder still comes last, in the WHERE
                // clause, because names in the text bind to parameters by name.
                ps.Add(new SQLiteParameter(fIdeauuid));
                // Each enabled field adds a "col=@col," fragment and a matching parameter. The
                // if-sequence here and the one in the item loop must list the fields identically,
                // or values land in the wrong columns.
                if (model.IsEnabled_Groupuuid)
                {
                    sb.Append(fGroupuuid + "=@" + fGroupuuid + ",");
                    ps.Add(new SQLiteParameter(fGroupuuid));
                }
                if (model.IsEnabled_Planuuid)
                {
                    sb.Append(fPlanuuid + "=@" + fPlanuuid + ",");
                    ps.Add(new SQLiteParameter(fPlanuuid));
                }
                if (model.IsEnabled_CpcPlanId)
                {
                    sb.Append(fCpcPlanId + "=@" + fCpcPlanId + ",");
                    ps.Add(new SQLiteParameter(fCpcPlanId));
                }
                if (model.IsEnabled_GroupID)
                {
                    sb.Append(fGroupID + "=@" + fGroupID + ",");
                    ps.Add(new SQLiteParameter(fGroupID));
                }
                if (model.IsEnabled_IdeaID)
                {
                    sb.Append(fIdeaID + "=@" + fIdeaID + ",");
                    ps.Add(new SQLiteParameter(fIdeaID));
                }
                if (model.IsEnabled_IsNew)
                {
                    sb.Append(fIsNew + "=@" + fIsNew + ",");
                    ps.Add(new SQLiteParameter(fIsNew));
                }
                if (model.IsEnabled_Tag)
                {
                    sb.Append(fTag + "=@" + fTag + ",");
                    ps.Add(new SQLiteParameter(fTag));
                }
                if (model.IsEnabled_LocalState)
                {
                    sb.Append(fLocalState + "=@" + fLocalState + ",");
                    ps.Add(new SQLiteParameter(fLocalState));
                }
                if (model.IsEnabled_RepeatTag)
                {
                    sb.Append(fRepeatTag + "=@" + fRepeatTag + ",");
                    ps.Add(new SQLiteParameter(fRepeatTag));
                }
                if (model.IsEnabled_TitleTag)
                {
                    sb.Append(fTitleTag + "=@" + fTitleTag + ",");
                    ps.Add(new SQLiteParameter(fTitleTag));
                }
                if (model.IsEnabled_Description1Tag)
                {
                    sb.Append(fDescription1Tag + "=@" + fDescription1Tag + ",");
                    ps.Add(new SQLiteParameter(fDescription1Tag));
                }
                if (model.IsEnabled_Description2Tag)
                {
                    sb.Append(fDescription2Tag + "=@" + fDescription2Tag + ",");
                    ps.Add(new SQLiteParameter(fDescription2Tag));
                }
                if (model.IsEnabled_VisitUrlTag)
                {
                    sb.Append(fVisitUrlTag + "=@" + fVisitUrlTag + ",");
                    ps.Add(new SQLiteParameter(fVisitUrlTag));
                }
                if (model.IsEnabled_ShowUrlTag)
                {
                    sb.Append(fShowUrlTag + "=@" + fShowUrlTag + ",");
                    ps.Add(new SQLiteParameter(fShowUrlTag));
                }
                if (model.IsEnabled_MobileVisitUrlTag)
                {
                    sb.Append(fMobileVisitUrlTag + "=@" + fMobileVisitUrlTag + ",");
                    ps.Add(new SQLiteParameter(fMobileVisitUrlTag));
                }
                if (model.IsEnabled_MobileShowUrlTag)
                {
                    sb.Append(fMobileShowUrlTag + "=@" + fMobileShowUrlTag + ",");
                    ps.Add(new SQLiteParameter(fMobileShowUrlTag));
                }
                if (model.IsEnabled_PauseTag)
                {
                    sb.Append(fPauseTag + "=@" + fPauseTag + ",");
                    ps.Add(new SQLiteParameter(fPauseTag));
                }
                if (model.IsEnabled_Pause)
                {
                    sb.Append(fPause + "=@" + fPause + ",");
                    ps.Add(new SQLiteParameter(fPause));
                }
                if (model.IsEnabled_Status)
                {
                    sb.Append(fStatus + "=@" + fStatus + ",");
                    ps.Add(new SQLiteParameter(fStatus));
                }
                if (model.IsEnabled_Title)
                {
                    sb.Append(fTitle + "=@" + fTitle + ",");
                    ps.Add(new SQLiteParameter(fTitle));
                }
                if (model.IsEnabled_Description1)
                {
                    sb.Append(fDescription1 + "=@" + fDescription1 + ",");
                    ps.Add(new SQLiteParameter(fDescription1));
                }
                if (model.IsEnabled_Description2)
                {
                    sb.Append(fDescription2 + "=@" + fDescription2 + ",");
                    ps.Add(new SQLiteParameter(fDescription2));
                }
                if (model.IsEnabled_VisitUrl)
                {
                    sb.Append(fVisitUrl + "=@" + fVisitUrl + ",");
                    ps.Add(new SQLiteParameter(fVisitUrl));
                }
                if (model.IsEnabled_ShowUrl)
                {
                    sb.Append(fShowUrl + "=@" + fShowUrl + ",");
                    ps.Add(new SQLiteParameter(fShowUrl));
                }
                if (model.IsEnabled_MobileVisitUrl)
                {
                    sb.Append(fMobileVisitUrl + "=@" + fMobileVisitUrl + ",");
                    ps.Add(new SQLiteParameter(fMobileVisitUrl));
                }
                if (model.IsEnabled_MobileShowUrl)
                {
                    sb.Append(fMobileShowUrl + "=@" + fMobileShowUrl + ",");
                    ps.Add(new SQLiteParameter(fMobileShowUrl));
                }
                if (model.IsEnabled_CreateTime)
                {
                    sb.Append(fCreateTime + "=@" + fCreateTime + ",");
                    ps.Add(new SQLiteParameter(fCreateTime));
                }
                if (model.IsEnabled_UpdateTime)
                {
                    sb.Append(fUpdateTime + "=@" + fUpdateTime + ",");
                    ps.Add(new SQLiteParameter(fUpdateTime));
                }
                if (model.IsEnabled_TagBackup)
                {
                    sb.Append(fTagBackup + "=@" + fTagBackup + ",");
                    ps.Add(new SQLiteParameter(fTagBackup));
                }
                if (model.IsEnabled_TitleBackup)
                {
                    sb.Append(fTitleBackup + "=@" + fTitleBackup + ",");
                    ps.Add(new SQLiteParameter(fTitleBackup));
                }
                if (model.IsEnabled_Description1Backup)
                {
                    sb.Append(fDescription1Backup + "=@" + fDescription1Backup + ",");
                    ps.Add(new SQLiteParameter(fDescription1Backup));
                }
                if (model.IsEnabled_Description2Backup)
                {
                    sb.Append(fDescription2Backup + "=@" + fDescription2Backup + ",");
                    ps.Add(new SQLiteParameter(fDescription2Backup));
                }
                if (model.IsEnabled_VisitUrlBackup)
                {
                    sb.Append(fVisitUrlBackup + "=@" + fVisitUrlBackup + ",");
                    ps.Add(new SQLiteParameter(fVisitUrlBackup));
                }
                if (model.IsEnabled_ShowUrlBackup)
                {
                    sb.Append(fShowUrlBackup + "=@" + fShowUrlBackup + ",");
                    ps.Add(new SQLiteParameter(fShowUrlBackup));
                }
                if (model.IsEnabled_MobileVisitUrlBackup)
                {
                    sb.Append(fMobileVisitUrlBackup + "=@" + fMobileVisitUrlBackup + ",");
                    ps.Add(new SQLiteParameter(fMobileVisitUrlBackup));
                }
                if (model.IsEnabled_MobileShowUrlBackup)
                {
                    sb.Append(fMobileShowUrlBackup + "=@" + fMobileShowUrlBackup + ",");
                    ps.Add(new SQLiteParameter(fMobileShowUrlBackup));
                }
                if (model.IsEnabled_PauseBackup)
                {
                    sb.Append(fPauseBackup + "=@" + fPauseBackup + ",");
                    ps.Add(new SQLiteParameter(fPauseBackup));
                }
                if (model.IsEnabled_RCost)
                {
                    sb.Append(fRCost + "=@" + fRCost + ",");
                    ps.Add(new SQLiteParameter(fRCost));
                }
                if (model.IsEnabled_RCpc)
                {
                    sb.Append(fRCpc + "=@" + fRCpc + ",");
                    ps.Add(new SQLiteParameter(fRCpc));
                }
                if (model.IsEnabled_RClick)
                {
                    sb.Append(fRClick + "=@" + fRClick + ",");
                    ps.Add(new SQLiteParameter(fRClick));
                }
                if (model.IsEnabled_RImpression)
                {
                    sb.Append(fRImpression + "=@" + fRImpression + ",");
                    ps.Add(new SQLiteParameter(fRImpression));
                }
                if (model.IsEnabled_RCtr)
                {
                    sb.Append(fRCtr + "=@" + fRCtr + ",");
                    ps.Add(new SQLiteParameter(fRCtr));
                }
                if (model.IsEnabled_AuditFailedReason)
                {
                    sb.Append(fAuditFailedReason + "=@" + fAuditFailedReason + ",");
                    ps.Add(new SQLiteParameter(fAuditFailedReason));
                }
                if (model.IsEnabled_Preference)
                {
                    sb.Append(fPreference + "=@" + fPreference + ",");
                    ps.Add(new SQLiteParameter(fPreference));
                }
                if (model.IsEnabled_PreferenceBackup)
                {
                    sb.Append(fPreferenceBackup + "=@" + fPreferenceBackup + ",");
                    ps.Add(new SQLiteParameter(fPreferenceBackup));
                }
                if (model.IsEnabled_PreferenceTag)
                {
                    sb.Append(fPreferenceTag + "=@" + fPreferenceTag + ",");
                    ps.Add(new SQLiteParameter(fPreferenceTag));
                }
                if (model.IsEnabled_ShadowStatus)
                {
                    sb.Append(fShadowStatus + "=@" + fShadowStatus + ",");
                    ps.Add(new SQLiteParameter(fShadowStatus));
                }
                // The Quality column is controlled by the IsEnabled_IdeaQuality flag, which is
                // named differently from the column.
                if (model.IsEnabled_IdeaQuality)
                {
                    sb.Append(fIdeaQuality + "=@" + fIdeaQuality + ",");
                    ps.Add(new SQLiteParameter(fIdeaQuality));
                }
                if (model.IsEnabled_Color)
                {
                    sb.Append(fColor + "=@" + fColor + ",");
                    ps.Add(new SQLiteParameter(fColor));
                }
                if (model.IsEnabled_ColorBackup)
                {
                    sb.Append(fColorBackup + "=@" + fColorBackup + ",");
                    ps.Add(new SQLiteParameter(fColorBackup));
                }
                if (model.IsEnabled_ColorTag)
                {
                    sb.Append(fColorTag + "=@" + fColorTag + ",");
                    ps.Add(new SQLiteParameter(fColorTag));
                }
                if (model.IsEnabled_ClickValue)
                {
                    sb.Append(fClickValue + "=@" + fClickValue + ",");
                    ps.Add(new SQLiteParameter(fClickValue));
                }

                // Removes the comma left by the last fragment. At least one field must be enabled
                // on list[0], or the SET clause has no assignment.
                if (sb.ToString().EndsWith(","))
                {
                    sb.Remove(sb.Length - 1, 1);
                }
                // Rows are matched by Ideauuid alone, so each item updates at most the row with
                // that uuid.
                sb.Append(" WHERE " + EIdea.Ideauuid.ToString() + "=@" + EIdea.Ideauuid.ToString());
                cmd.CommandText = sb.ToString();
                // The parameters are attached in the order they were built, which makes
                // index-based access in the loop line up with them.
                cmd.Parameters.AddRange(ps.ToArray());
                // The statement is prepared once and reused for every item.
                cmd.Prepare();
                foreach (MIdea item in list)
                {
                    // index walks the parameters in the order they were added: Ideauuid first,
                    // then each enabled field. In the example above, index 0 is Ideauuid, 1 is
                    // Status and 2 is Title.
                    int index = 0;
                    cmd.Parameters[index++].Value = item.Ideauuid;
                    if (item.IsEnabled_Groupuuid)
                    {
                        cmd.Parameters[index++].Value = item.Groupuuid;
                    }
                    if (item.IsEnabled_Planuuid)
                    {
                        cmd.Parameters[index++].Value = item.Planuuid;
                    }
                    if (item.IsEnabled_CpcPlanId)
                    {
                        cmd.Parameters[index++].Value = item.CpcPlanId;
                    }
                    if (item.IsEnabled_GroupID)
                    {
                        cmd.Parameters[index++].Value = item.GroupID;
                    }
                    if (item.IsEnabled_IdeaID)
                    {
                        cmd.Parameters[index++].Value = item.IdeaID;
                    }
                    if (item.IsEnabled_IsNew)
                    {
                        cmd.Parameters[index++].Value = item.IsNew;
                    }
                    if (item.IsEnabled_Tag)
                    {
                        cmd.Parameters[index++].Value = (int)item.Tag;
                    }
                    if (item.IsEnabled_LocalState)
                    {
                        cmd.Parameters[index++].Value = (int)item.LocalState;
                    }
                    if (item.IsEnabled_RepeatTag)
                    {
                        cmd.Parameters[index++].Value = item.RepeatTag;
                    }
                    if (item.IsEnabled_TitleTag)
                    {
                        cmd.Parameters[index++].Value = (int)item.TitleTag;
                    }
                    if (item.IsEnabled_Description1Tag)
                    {
                        cmd.Parameters[index++].Value = (int)item.Description1Tag;
                    }
                    if (item.IsEnabled_Description2Tag)
                    {
                        cmd.Parameters[index++].Value = (int)item.Description2Tag;
                    }
                    if (item.IsEnabled_VisitUrlTag)
                    {
                        cmd.Parameters[index++].Value = (int)item.VisitUrlTag;
                    }
                    if (item.IsEnabled_ShowUrlTag)
                    {
                        cmd.Parameters[index++].Value = (int)item.ShowUrlTag;
                    }
                    if (item.IsEnabled_MobileVisitUrlTag)
                    {
                        cmd.Parameters[index++].Value = (int)item.MobileVisitUrlTag;
                    }
                    if (item.IsEnabled_MobileShowUrlTag)
                    {
                        cmd.Parameters[index++].Value = (int)item.MobileShowUrlTag;
                    }
                    if (item.IsEnabled_PauseTag)
                    {
                        cmd.Parameters[index++].Value = (int)item.PauseTag;
                    }
                    if (item.IsEnabled_Pause)
                    {
                        cmd.Parameters[index++].Value = item.Pause;
                    }
                    if (item.IsEnabled_Status)
                    {
                        cmd.Parameters[index++].Value = (int)item.Status;
                    }
                    if (item.IsEnabled_Title)
                    {
                        cmd.Parameters[index++].Value = item.Title;
                    }
                    if (item.IsEnabled_Description1)
                    {
                        cmd.Parameters[index++].Value = item.Description1;
                    }
                    if (item.IsEnabled_Description2)
                    {
                        cmd.Parameters[index++].Value = item.Description2;
                    }
                    if (item.IsEnabled_VisitUrl)
                    {
                        // URLs are normalised with MyTools.GetFormatUrl, as in Insert; backup URLs
                        // are written as given.
                        cmd.Parameters[index++].Value = MyTools.GetFormatUrl(item.VisitUrl);
                    }
                    if (item.IsEnabled_ShowUrl)
                    {
                        cmd.Parameters[index++].Value = MyTools.GetFormatUrl(item.ShowUrl);
                    }
                    if (item.IsEnabled_MobileVisitUrl)
                    {
                        cmd.Parameters[index++].Value = MyTools.GetFormatUrl(item.MobileVisitUrl);
                    }
                    if (item.IsEnabled_MobileShowUrl)
                    {
                        cmd.Parameters[index++].Value = MyTools.GetFormatUrl(item.MobileShowUrl);
                    }
                    if (item.IsEnabled_CreateTime)
                    {
                        cmd.Parameters[index++].Value = item.CreateTime;
                    }
                    if (item.IsEnabled_UpdateTime)
                    {
                        cmd.Parameters[index++].Value = item.UpdateTime;
                    }
                    if (item.IsEnabled_TagBackup)
                    {
                        cmd.Parameters[index++].Value = (int)item.TagBackup;
                    }
                    if (item.IsEnabled_TitleBackup)
                    {
                        cmd.Parameters[index++].Value = item.TitleBackup;
                    }
                    if (item.IsEnabled_Description1Backup)
                    {
                        cmd.Parameters[index++].Value = item.Description1Backup;
                    }
                    if (item.IsEnabled_Description2Backup)
                    {
                        cmd.Parameters[index++].Value = item.Description2Backup;
                    }
                    if (item.IsEnabled_VisitUrlBackup)
                    {
                        cmd.Parameters[index++].Value = item.VisitUrlBackup;
                    }
                    if (item.IsEnabled_ShowUrlBackup)
                    {
                        cmd.Parameters[index++].Value = item.ShowUrlBackup;
                    }
                    if (item.IsEnabled_MobileVisitUrlBackup)
                    {
                        cmd.Parameters[index++].Value = item.MobileVisitUrlBackup;
                    }
                    if (item.IsEnabled_MobileShowUrlBackup)
                    {
                        cmd.Parameters[index++].Value = item.MobileShowUrlBackup;
                    }
                    if (item.IsEnabled_PauseBackup)
                    {
                        cmd.Parameters[index++].Value = item.PauseBackup;
                    }
                    if (item.IsEnabled_RCost)
                    {
                        cmd.Parameters[index++].Value = item.RCost;
                    }
                    if (item.IsEnabled_RCpc)
                    {
                        cmd.Parameters[index++].Value = item.RCpc;
                    }
                    if (item.IsEnabled_RClick)
                    {
                        cmd.Parameters[index++].Value = item.RClick;
                    }
                    if (item.IsEnabled_RImpression)
                    {
                        cmd.Parameters[index++].Value = item.RImpression;
                    }
                    if (item.IsEnabled_RCtr)
                    {
                        cmd.Parameters[index++].Value = item.RCtr;
                    }
                    if (item.IsEnabled_AuditFailedReason)
                    {
                        cmd.Parameters[index++].Value = item.AuditFailedReason;
                    }
                    if (item.IsEnabled_Preference)
                    {
                        cmd.Parameters[index++].Value = (int)item.Preference;
                    }
                    if (item.IsEnabled_PreferenceBackup)
                    {
                        cmd.Parameters[index++].Value = (int)item.PreferenceBackup;
                    }
                    if (item.IsEnabled_PreferenceTag)
                    {
                        cmd.Parameters[index++].Value = (int)item.PreferenceTag;
                    }
                    if (item.IsEnabled_ShadowStatus)
                    {
                        cmd.Parameters[index++].Value = item.ShadowStatus;
                    }
                    if (item.IsEnabled_IdeaQuality)
                    {
                        cmd.Parameters[index++].Value = (int)item.Quality;
                    }
                    if (item.IsEnabled_Color)
                    {
                        cmd.Parameters[index++].Value = item.Color;
                    }
                    if (item.IsEnabled_ColorBackup)
                    {
                        cmd.Parameters[index++].Value = item.ColorBackup;
                    }
                    if (item.IsEnabled_ColorTag)
                    {
                        cmd.Parameters[index++].Value = (int)item.ColorTag;
                    }
                    if (item.IsEnabled_ClickValue)
                    {
                        cmd.Parameters[index++].Value = item.ClickValue;
                    }
                    // The return value counts the rows changed. An Ideauuid that is not in the
                    // table changes nothing and raises no error. updateCount adds these counts
                    // together but is not returned.
                    updateCount += cmd.ExecuteNonQuery();
                    if (UpdateAsyncCallbackEvnet != null)
                    {
                        // Progress is reported every 5000 items, as in Insert, and only when a
                        // callback was given.
                        if ((++callbackResult.CurrentNumber) % 5000 == 0)
                        {
                            UpdateAsyncCallbackEvnet(new MyAsyncResult(callbackResult));
                        }
                    }
                    if (ifCountStatus)
                    {
                        // Group uuids are taken from the items as passed in, not read back from
                        // the table.
                        groupUuids.Add(item.Groupuuid);
                    }
                }

                MyLog.DalSqlite.Print.Debug("Commit Update Idea");
                // The commit happens before the END callback and the recount.
                trans.Commit();
                MyLog.DalSqlite.Print.Debug("End Update Idea");

                callbackResult.State = MyAsyncCallbackModel.StateType.END;
                callbackResult.CurrentNumber = callbackResult.Totality;
                if (UpdateAsyncCallbackEvnet != null)
                {
                    UpdateAsyncCallbackEvnet(new MyAsyncResult(callbackResult));
                }

                //update table [group] localstate and tag 
                if (ifCountStatus)
                {
                    // The recount runs in a second transaction on the same connection, which
                    // starts only after the first one has committed.
                    var countTransaction = conn.BeginTransaction();

                    if (groupUuids != null && groupUuids.Count > 0)
                    {
                        var groupUuidstemp = groupUuids.ToList();
                        DOther.UpdateLocalStateCount(key, groupUuidstemp);
                        DOther.UpdateTagCount(key, groupUuidstemp);
                    }
                    // The count transaction is committed even when no group was collected.
                    countTransaction.Commit();
                }
            }
            catch (Exception ex)
            {
                // Failures are logged, rolled back and reported as ERROR. Unlike Insert, no
                // exception is rethrown, so callers learn of a failure only through the callback
                // or the log.
                MyLog.DalSqlite.Print.Debug("Rollback Update Idea", ex);
                trans.Rollback();

                callbackResult.State = MyAsyncCallbackModel.StateType.ERROR;
                if (UpdateAsyncCallbackEvnet != null)
                {
                    UpdateAsyncCallbackEvnet(new MyAsyncResult(callbackResult));
                }
            }
            finally
            {
                // Clears only the local reference to the list; the caller still holds it.
                list = null;
            }
            }
        }
        #endregion

        #region 从Idea表中删除数据 Delete
        /// <summary>
        /// 从Idea表中删除数据
        /// </summary>
        /// <param name="key">主库或者工作库</param>
        /// <param name="wheres">过滤条件</param>
        /// <param name="DeleteAsyncCallbackEvnet">回调事件</param>
        public void Delete(DBKey key, List<SqlWhere> wheres, AsyncCallback DeleteAsyncCallbackEvnet)
        {
            // Deletes the Idea rows matching wheres within a transaction, under the connection
            // lock, then recounts the groups those rows belonged to. Group uuids are read before
            // the delete, because the rows that carry them are gone afterwards. Failures are
            // logged together with the SQL text, rolled back and reported as ERROR; they are not
            // rethrown.
            MyLog.DalSqlite.Print.Debug("Begin Delete Idea");
            DeleteAsyncCallbackEvnetResult callbackResult = new DeleteAsyncCallbackEvnetResult();
            callbackResult.State = MyAsyncCallbackModel.StateType.BEGIN;
            // The same per-key connection object serves as the lock, so deletes do not interleave
            // with updates on this connection.
            var conn = ManagerConnection.GetSQLiteConnection(key);
            lock (conn)
            {
            // The transaction begins inside the lock and is closed by Commit or Rollback below.
            var trans = conn.BeginTransaction();
            StringBuilder sb = new StringBuilder();
            List<SQLiteParameter> ps = new List<SQLiteParameter>();
            try
            {
                // The DELETE text gets its WHERE clause and parameters from the same filters used
                // for the group lookup below, so both address the same rows.
                sb.Append("DELETE FROM [Idea] ");
                DbTools.GetWhere(wheres, ref sb, ref ps);

                List<string> distinctGroupUuids = new List<string>();
                // A null filter list skips the group lookup, so no group is recounted after such a
                // delete.
                if (wheres!=null)
                {
                    distinctGroupUuids = GetDistinctGroupUuids(key, wheres);
                }
                // Runs through ManagerSqlite with the key, inside the transaction started on that
                // key's connection.
                ManagerSqlite.ExecuteNonQuery(key, sb.ToString(), ps.ToArray());

                MyLog.DalSqlite.Print.Debug("Commit Delete Idea");
                trans.Commit();
                MyLog.DalSqlite.Print.Debug("End Delete Idea");
                // The recount follows the commit and uses the uuids gathered before the rows were
                // deleted.
                if (distinctGroupUuids != null && distinctGroupUuids.Count > 0)
                {
                    DOther.UpdateLocalStateCount(key, distinctGroupUuids);
                    DOther.UpdateTagCount(key, distinctGroupUuids);
                }

                // Delete sends no BEGIN report; listeners receive only END or ERROR.
                callbackResult.State = MyAsyncCallbackModel.StateType.END;
                callbackResult.CurrentNumber = callbackResult.Totality;
                if (DeleteAsyncCallbackEvnet != null)
                {
                    DeleteAsyncCallbackEvnet(new MyAsyncResult(callbackResult));
                }
            }
            catch (Exception ex)
            {
                // The logged message includes the DELETE text, which shows which filter failed.
                MyLog.DalSqlite.Print.Debug("Rollback Delete Idea " + sb.ToString(), ex);
                trans.Rollback();

                callbackResult.State = MyAsyncCallbackModel.StateType.ERROR;
                if (DeleteAsyncCallbackEvnet != null)
                {
                    DeleteAsyncCallbackEvnet(new MyAsyncResult(callbackResult));

                }
            }
            finally
            {
                // Clears only local references; the caller's filter list is unchanged.
                sb = null;
                ps = null;
                wheres = null;
            }
            }
        }
        #endregion
        #region ExecuteScalar
        /// <summary>
        /// Returns the first column of the first row from "SELECT column FROM [Idea]" with the
        /// filters applied. column is placed into the SQL as given, so it may be an expression such
        /// as "count(1)". On any error, the exception is logged and null is returned.
        /// </summary>
        public object ExecuteScalar(DBKey key, string column, List<SqlWhere> wheres, List<SqlSort> sorts, SqlGroup group, SqlLimit limit)
        {
            MyLog.DalSqlite.Print.Debug("Begin ExecuteScalar Idea");
            StringBuilder sb = new StringBuilder();
            List<SQLiteParameter> ps = new List<SQLiteParameter>();
            try
            {
                // There is no space after [Idea]; the WHERE clause starts on whatever text
                // GetWhere appends.
                sb.Append("SELECT " + column + " FROM [Idea]");
                DbTools.GetWhere(wheres, ref sb, ref ps);
                // The return happens inside try, so the finally block still runs and writes the
                // End log entry.
                return ManagerSqlite.ExecuteScalar(key, sb.ToString(), ps.ToArray());
            }
            catch (Exception ex)
            {
                // Logging the text helps trace a bad column expression or filter; null then goes
                // back to the caller.
                MyLog.DalSqlite.Print.Debug("ExecuteScalar Idea " + sb.ToString(), ex);
                return null;
            }
            finally
            {
                sb = null;
                ps = null;
                wheres = null;
                MyLog.DalSqlite.Print.Debug("End ExecuteScalar Idea");
            }
        }
        #endregion
        #region ExecuteScalarCustom 自定义sql执行
        /// <summary>
        /// Runs caller-supplied SQL without parameters and returns its scalar result. Errors are
        /// logged at Debug level and produce null.
        /// </summary>
        public object ExecuteScalarCustom(DBKey key, string queryString)
        {
            MyLog.DalSqlite.Print.Debug("Begin ExecuteScalar Idea");
            try
            {
                return ManagerSqlite.ExecuteScalar(key, queryString, null);
            }
            catch (Exception ex)
            {
                MyLog.DalSqlite.Print.Debug("ExecuteScalar Idea " + queryString, ex);
                return null;
            }
            finally
            {
                MyLog.DalSqlite.Print.Debug("End ExecuteScalar Idea");
            }
        }
        #endregion
        #region ExecuteNonQuery 自定义sql执行
        /// <summary>
        /// Runs caller-supplied SQL inside a transaction, under the connection lock. Errors are
        /// logged at Error level and swallowed, so the caller cannot tell success from failure.
        /// </summary>
        public void ExecuteNonQuery(DBKey key, string sqlString)
        {
            MyLog.DalSqlite.Print.Debug("Begin ExecuteNonQuery Idea");
            try
            {
                var conn = ManagerConnection.GetSQLiteConnection(key);
                // Taking the lock before starting the transaction keeps other locked callers from
                // starting one on this connection at the same time.
                lock (conn)
                {
                // The using block disposes the transaction; if ExecuteNonQuery throws before
                // Commit, the uncommitted work is rolled back on dispose.
                using (var trans = conn.BeginTransaction())
                {
                    // The statement goes through ManagerSqlite with the key and no parameters, so
                    // every value must already be in the text.
                    ManagerSqlite.ExecuteNonQuery(key, sqlString, null);
                    trans.Commit();
                }
                }
            }
            catch (Exception ex)
            {
                MyLog.DalSqlite.Print.Error("ExecuteNonQuery Idea " + sqlString, ex);
            }
            finally
            {
                MyLog.DalSqlite.Print.Debug("End ExecuteNonQuery Idea");
            }
        }
        #endregion
        #region DataValidation
        /// <summary>
        /// Recomputes the duplicate-code state of ideas in the given groups. For each Text entry in
        /// columns, and only when the group list is not null, two passes run in one transaction.
        /// Ideas whose repeat tag from aRepTags occurs at most once within those groups are set to
        /// NORMAL. Ideas whose tag from bRepTags occurs more than once are set to IDEA_REPEATTAGS.
        /// The groups are recounted afterwards, whatever columns held.
        /// </summary>
        public void DataValidation(DBKey key ,string [] groupuuids, string[] aRepTags, string[] bRepTags, params EValidationcolumn[] columns)
        {
            if (columns == null)
            {
                return;
            }
            // A null group list is allowed: the Text pass below skips it, and no group is recounted.
            string groupkeys = groupuuids == null ? null : ToSqlList(groupuuids);
            // One builder holds each statement in turn and is cleared after that statement runs.
            StringBuilder sb = new StringBuilder(2048);
            foreach (EValidationcolumn column in columns)
            {
                switch (column)
                {
                    // A Reptag entry does nothing here.
                    case EValidationcolumn.Reptag:
                        break;
                    case EValidationcolumn.Text:
                        if (groupuuids != null)
                        {
                            // A connection lookup and a transaction happen for each Text entry, so
                            // listing Text twice runs both passes twice.
                            var conn = ManagerConnection.GetSQLiteConnection(key);
                            var trans = conn.BeginTransaction();
                            try
                            {
                                // Each pass runs only when its tag list has entries, so a null or
                                // empty list skips that statement.
                                if (aRepTags != null && aRepTags.Length>0)
                                {
                                    // The inner query counts each listed tag among ideas of the
                                    // given groups and keeps the tags seen at most once. The outer
                                    // UPDATE then sets NORMAL on the ideas whose repeattag is
                                    // among them, matching on repeattag alone. Example: tag 7 on a
                                    // single idea within the groups gives num 1, so that idea
                                    // becomes NORMAL.
                                    sb.Append("update idea set localstate="+((int)MelrorixEnum.ErrorCode.NORMAL).ToString() +" where repeattag in (select repeattag from (select repeattag,count(1) as num from idea where repeattag in ("+ToSqlList(aRepTags)+") and groupuuid in ("+ groupkeys +") group by repeattag) as t where t.num<=1);");
                                    ManagerSqlite.ExecuteNonQuery(key, sb.ToString(), null);
                                    sb.Clear();
                                }
                                if (bRepTags!=null && bRepTags.Length>0)
                                {
                                    // Same shape as the first pass, with the opposite test: tags
                                    // counted more than once within the groups get
                                    // IDEA_REPEATTAGS. Example: tag 9 on three ideas in the groups
                                    // gives num 3, so those ideas get that state.
                                    sb.Append("update idea set localstate=" + ((int)MelrorixEnum.ErrorCode.IDEA_REPEATTAGS).ToString() + " where repeattag in (select repeattag from (select repeattag,count(1) as num from idea where repeattag in (" + ToSqlList(bRepTags) + ") and groupuuid in (" + groupkeys + ") group by repeattag) as t where t.num>1);");
                                    ManagerSqlite.ExecuteNonQuery(key, sb.ToString(), null);
                                    sb.Clear();
                                }
                                // One commit covers both passes, so they take effect together.
                                trans.Commit();
                            }
                            catch (Exception ex)
                            {
                                // On failure, both passes are rolled back and the error is logged,
                                // and the method still goes on to the recount below.
                                MyLog.DalSqlite.Print.Error("DataValidation Idea Error", ex);
                                trans.Rollback();
                            }
                        }
                        break;
                }
            }
            // The recount runs for every given group, even when columns held no Text entry.
            if (groupuuids != null)
            {
                DOther.UpdateLocalStateCount(key,new List<string>(groupuuids));
                DOther.UpdateTagCount(key, new List<string>(groupuuids));
            }
        }
        #endregion
        #region 获得本地状态
        /// <summary>
        /// Runs caller SQL and returns the distinct LocalState values it produces. The query must
        /// return a column named LocalState. Example: rows holding 0, 3 and 3 give the set {0, 3}.
        /// </summary>
        public HashSet<int> GetCustomQueryLocalState(DBKey key, string sqlstring)
        {
            HashSet<int> list = new HashSet<int>();
            string fLocalState = EIdea.LocalState.ToString();
            using (SQLiteDataReader reader = ManagerSqlite.GetSQLiteDataReader(key, sqlstring, null))
            {
                // A null reader from ManagerSqlite is not checked here, unlike in GetList.
                while (reader.Read())
                {
                    list.Add(MyConvert.ToInt(reader[fLocalState]));
                }
            }
            return list;
        }
        #endregion
        #region 获得所有代码
        /// <summary>
        /// 获得所有代码
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public List<int> GetAllRepeatTags(DBKey key)
        {
            // Returns the RepeatTag of every Idea row, duplicates included, in the order SQLite
            // returns them.
            List<int> list = new List<int>();
            string queryprefix = "select RepeatTag from Idea";
            using (SQLiteDataReader reader = ManagerSqlite.GetSQLiteDataReader(key, queryprefix, null))
            {
                while (reader.Read())
                {
                    list.Add(MyConvert.ToInt(reader[EIdea.RepeatTag.ToString()]));
                }
            }
            return list;
        }

        /// <summary>
        /// Runs caller SQL, with optional parameters, and returns the Ideauuid column of each row
        /// as text. The query must return a column named Ideauuid.
        /// </summary>
        public List<string> GetCustomQuery(DBKey key, string sqlstring, System.Data.SQLite.SQLiteParameter[] parameters = null)
        {
            List<string> list = new List<string>();
            using (SQLiteDataReader reader = ManagerSqlite.GetSQLiteDataReader(key, sqlstring, parameters))
            {
                while (reader.Read())
                {
                    // Plain ToString turns a DBNull uuid into an empty string rather than null.
                    list.Add(reader[EIdea.Ideauuid.ToString()].ToString());
                }
            }
            return list;
        }
        #endregion

        #region for cheat打标
        /// <summary>
        /// 根据感知, 更新Idea
        /// </summary>
        /// <param name="dbkey"></param>
        /// <param name="ideas"></param>
        public void InsertAndUpdate(DBKey dbkey, List<MIdea> ideas)
        {
            // Sets ShadowStatus on Idea rows matched by IdeaID, one statement per idea, all within
            // one transaction; no row is inserted. Any failure rolls the whole batch back and is
            // logged, not rethrown.
            string sqlupydate = "UPDATE [Idea] SET ShadowStatus=@ShadowStatus WHERE IdeaID=@IdeaID ";
            SQLiteConnection conn = ManagerConnection.GetSQLiteConnection(dbkey);
            SQLiteCommand cmd = new SQLiteCommand(conn);
            try
            {
                // The transaction is stored on the command, so both Commit and Rollback reach it
                // through cmd.Transaction.
                cmd.Transaction = conn.BeginTransaction();
                cmd.CommandText = sqlupydate;
                foreach (var idea in ideas)
                {
                    // The parameters are added for one idea and cleared after it runs, so the
                    // command carries one pair at a time.
                    cmd.Parameters.Add(new SQLiteParameter("IdeaID", idea.IdeaID));
                    cmd.Parameters.Add(new SQLiteParameter("ShadowStatus", idea.ShadowStatus));
                    // An IdeaID that is not in the table changes no row and raises no error.
                    var count = cmd.ExecuteNonQuery();
                    cmd.Parameters.Clear();
                }
                cmd.Transaction.Commit();
            }
            catch (Exception ex)
            {
                // The full exception text goes to the Error log before the rollback.
                MyLog.DalSqlite.Print.Error("使用影子创意更新创意状态时失败:" + ex.ToString());
                cmd.Transaction.Rollback();
            }

        }


        /// <summary>
        /// Returns the distinct Planuuid values of the Idea rows that match the filters. The list
        /// is empty when nothing matches, and null after logging when the query fails.
        /// </summary>
        public List<string> GetDistinctPlanUuids(DBKey key, List<SqlWhere> wheres)
        {
            List<System.Data.SQLite.SQLiteParameter> ps = new List<SQLiteParameter>();
            List<string> list = new List<string>();
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            sb.Append("select DISTINCT Planuuid from [Idea]");
            // The filters and their parameters come from the same helper the other Idea queries
            // use.
            DbTools.GetWhere(wheres, ref sb, ref ps);
            string query = sb.ToString();
            try
            {
                using (System.Data.SQLite.SQLiteDataReader reader = ManagerSqlite.GetSQLiteDataReader(key, query, ps.ToArray()))
                {
                    while (reader.Read())
                    {
                        // Plain ToString turns a DBNull plan uuid into an empty string.
                        list.Add(reader["Planuuid"].ToString());
                    }
                }
            }
            catch (Exception ex)
            {
                MyLog.DalSqlite.Print.Error("ExecuteScalar Idea " + sb.ToString(), ex);
                return null;
            }
            finally
            {
                MyLog.DalSqlite.Print.Debug("End ExecuteScalar Idea");
            }
            return list;
        }


        /// <summary>
        /// probe需要使用
        /// </summary>
        /// <param name="key"></param>
        /// <param name="wheres"></param>
        /// <returns></returns>
        public List<string> GetDistinctGroupUuids(DBKey key, List<SqlWhere> wheres)
        {
            // Works like GetDistinctPlanUuids, but for Groupuuid. Delete calls it before deleting
            // so that it can recount the affected groups; a null result there skips the recount.
            List<string> list = new List<string>();
            List<System.Data.SQLite.SQLiteParameter> ps = new List<SQLiteParameter>();
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            sb.Append("select DISTINCT Groupuuid from [Idea]");
            DbTools.GetWhere(wheres, ref sb, ref ps);
            string query = sb.ToString();
            try
            {
                using (System.Data.SQLite.SQLiteDataReader reader = ManagerSqlite.GetSQLiteDataReader(key, query, ps.ToArray()))
                {
                    while (reader.Read())
                    {
                        // DISTINCT makes each group uuid appear once in the list.
                        list.Add(reader["Groupuuid"].ToString());
                    }
                }
            }
            catch (Exception ex)
            {
                MyLog.DalSqlite.Print.Error("ExecuteScalar Idea " + sb.ToString(), ex);
                return null;
            }
            finally
            {
                MyLog.DalSqlite.Print.Debug("End ExecuteScalar Idea");
            }
            return list;
        }


        /// <summary>
        /// Lists the ideas in the given plans that have a nonzero local state and a nonzero tag,
        /// along with their plan and group names, for a failed-check report. The left joins keep
        /// ideas whose plan or group row is missing; their names then come back empty.
        /// </summary>
        public List<MCheckFailedModel> GetFailedCheck(DBKey dbkey, List<string> planuuids)
        {
            List<MCheckFailedModel> result = new List<MCheckFailedModel>();
            SQLiteConnection conn = ManagerConnection.GetSQLiteConnection(dbkey);
            // The command runs directly on the key's connection, without parameters and outside
            // any lock.
            SQLiteCommand cmd = new SQLiteCommand(conn);
            // planuuids are quoted by ToSqlList and placed in the IN list. An empty list gives "in
            // ()", which SQLite accepts and which matches no row.
            cmd.CommandText = "select p.CpcPlanName,g.GroupName,i.Title,i.localstate\r\n" +
                                                    "from [idea] i\r\n" +
                                                    "left join [group] g on i.groupuuid= g.Groupuuid \r\n" +
                                                    "left join [plan] p on i.Planuuid=p.Planuuid\r\n" +
                                                    "where i.localstate<>0 and i.tag<>0  and i.Planuuid in (" + ToSqlList(planuuids) + ")";
            using (SQLiteDataReader reader = cmd.ExecuteReader())
            {
                while (reader.Read())
                {
                    MCheckFailedModel temp = new MCheckFailedModel();
                    // type is the fixed label that marks idea rows in the report.
                    temp.type = "创意";
                    temp.planname = reader["CpcPlanName"].ToString();
                    temp.GroupName = reader["GroupName"].ToString();
                    temp.name = reader["Title"].ToString();
                    // localstate becomes Failcode. A DBNull cannot reach this conversion, because
                    // the WHERE clause requires localstate<>0, and that test excludes NULL.
                    temp.Failcode = Convert.ToInt32(reader["localstate"]);
                    result.Add(temp);
                }
            }
            return result;
        }

        /// <summary>
        /// For each idea id, clears ShadowStatus and resets tag to 0 when every current field
        /// equals its backup. The work runs under the connection lock, in one transaction.
        /// </summary>
        public void UpdateShadowStatus(DBKey dbkey, List<long> ideaids)
        {
            SQLiteConnection conn = ManagerConnection.GetSQLiteConnection(dbkey);
            lock (conn)
            {
            using (SQLiteCommand cmd = new SQLiteCommand())
            {
                // One transaction, stored on the command, covers the statements for all ids.
                cmd.Transaction = conn.BeginTransaction();
                foreach (var i in ideaids)
                {
                    cmd.Parameters.Add(new SQLiteParameter("ideaid", i));
                    // Two statements run for each id, both bound to @ideaid. The CASE keeps the
                    // old tag unless all nine pairs match: Description1, Description2, Title,
                    // Preference, Pause, ShowUrl, VisitUrl, MobileVisitUrl and MobileShowUrl. A
                    // NULL on either side of a pair makes "=" yield NULL, so that pair counts as
                    // unequal and the tag stays. Example: if Title equals TitleBackup but Pause
                    // differs from PauseBackup, the tag is unchanged.
                    cmd.CommandText = "update idea set ShadowStatus='' where ideaid=@ideaid;\r\n" +
                                                         "update idea\r\n" +
                                                         "set  tag =(case when Description1=Description1Backup and Description2=Description2Backup and title=TitleBackup and " +
                                                         "Preference=PreferenceBackup and PauseBackup=  Pause  and ShowUrl=ShowUrlBackup and  VisitUrlBackup=VisitUrl and " +
                                                         " MobileVisitUrl=MobileVisitUrlBackup and MobileShowUrl=MobileShowUrlBackup then 0 \r\n" +
                                                         "else   tag end)\r\n" +
                                                         "where ideaid=@ideaid ";
                    cmd.ExecuteNonQuery();
                }
                // One commit covers every id in the list.
                cmd.Transaction.Commit();
            }
            }
        }
        #endregion

        #region 获得创意状态统计状态
        /// <summary>
        /// Counts the ideas with each of the given status values and returns a map from status text
        /// to count text. Statuses with no rows are absent from the dictionary. Example: statusList
        /// ["1","2"], with three ideas of status 1 and none of status 2, gives {"1": "3"}.
        /// </summary>
        public Dictionary<string, string> GetStatusCount(DBKey dbkey, List<string> statusList)
        {
            Dictionary<string, string> result = new Dictionary<string, string>();
            SQLiteConnection conn = ManagerConnection.GetSQLiteConnection(dbkey);
            SQLiteCommand cmd = new SQLiteCommand(conn);
            // The statuses are quoted by ToSqlList, so they are compared as text literals inside
            // the IN list.
            cmd.CommandText = "select status, count(1) as sc from idea where status in (" + ToSqlList(statusList) + ") group by status";
            using (SQLiteDataReader reader = cmd.ExecuteReader())
            {
                while (reader.Read())
                {
                    string key = reader["status"].ToString();
                    string value = reader["sc"].ToString();
                    // GROUP BY makes each status appear once, so the indexer sets each key a
                    // single time.
                    result[key] = value;
                }
            }
            return result;
        }
        #endregion

        /// <summary>
        /// Builds the inside of an SQL IN list: each value in single quotes, inner quotes doubled,
        /// and null treated as an empty string. Example: ["ab", "o'k", null] gives
        /// "'ab','o''k',''", and an empty sequence gives an empty string.
        /// </summary>
        private static string ToSqlList(IEnumerable<string> values)
        {
            return string.Join(",", values.Select(v => "'" + (v ?? string.Empty).Replace("'", "''") + "'"));
        }
    }
}
