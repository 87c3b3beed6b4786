/*
 * Reads and writes input styles in two SQLite tables: InputStyle holds one row per style, and
 * InputStylePic holds zero or more picture rows linked to a style by Styleuuid. Each query builds
 * a SELECT from an optional column list plus the where, group, sort and limit helpers in DbTools,
 * runs it through ManagerSqlite, and copies only the selected columns into MInputStyle or
 * MInputStylePic models. GetList makes a second query for the pictures of every style it returned
 * and attaches them, and GetTableALL flattens that result, plus the status of each style's shadow
 * row, into a DataTable. Insert, Update and both deletes run inside a transaction on the
 * connection returned for the DBKey, and report their final state through an optional
 * AsyncCallback. A write failure is rolled back and logged rather than thrown, except an Insert
 * whose error message reports a full database or disk.
 */
namespace RENNOTIA.DalSqlite.Interface
{
    using RENNOTIA.Common;
    using RENNOTIA.DalSqlite.Common;
    using RENNOTIA.Log;
    using RENNOTIA.Model;
    using RENNOTIA.Model.Common;
    using RENNOTIA.Model.ColumnName;
    using RENNOTIA.Model.MelrorixEnum;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.Common;
    using System.Data.SQLite;
    using System.Linq;
    using System.Text;

    /// <summary>
    /// 输入法风格
    /// </summary>
    public class DInputStyle : Interface.IInputStyle
    {
        /// <summary>
        /// 获取输入风格个数
        /// </summary>
        public int GetInputStyleCount(DBKey key)
        {
            // Starting at 0 means a null reader or a result with no row returns 0 rather than
            // failing.
            int count = 0;
            MyLog.DalSqlite.Print.Debug("Begin GetAlreadyStylesCount");
            // Only rows with IsShadow = 0 and a Tag other than 3 are counted, so shadow rows never
            // add to the total.
            StringBuilder sb = new StringBuilder(@"SELECT COUNT(*) FROM [InputStyle] where IsShadow = 0 and Tag != 3");
            using (SQLiteDataReader dr = ManagerSqlite.GetSQLiteDataReader(key, sb.ToString(), null))
            {
                // COUNT(*) yields exactly one row, so the loop runs once; the null check covers
                // ManagerSqlite handing back no reader.
                while (dr != null && dr.Read())
                {
                    // Without an alias, SQLite names an aggregate result column after its
                    // expression text, so the value is read under the key "COUNT(*)". It is turned
                    // into a string first and then parsed by MyConvert.ToInt.
                    count = MyConvert.ToInt(dr["COUNT(*)"].ToString());
                }
            }
            MyLog.DalSqlite.Print.Debug("End GetAlreadyStylesCount");
            return count;
        }

        /// <summary>
        /// 根据sql获取styleUUid
        /// </summary>
        public List<string> GetCustomQuery(DBKey key, string sqlstring, System.Data.SQLite.SQLiteParameter[] parameters = null)
        {
            // The caller's SQL must return a column whose name is the text of
            // EInputStyle.Styleuuid, because that is the only column read from each row.
            return GetCustomQueryByColumnName(key, sqlstring, EInputStyle.Styleuuid.ToString(), parameters);
        }

        /// <summary>
        /// Runs any SQL the caller supplies, with optional parameters, and returns one named column
        /// from every row as strings, in the order the reader yields them. Duplicates are kept. A
        /// DBNull value becomes an empty string through ToString.
        /// </summary>
        public List<string> GetCustomQueryByColumnName(DBKey key, string sqlstring, string columnName, System.Data.SQLite.SQLiteParameter[] parameters = null)
        {
            var styleIds = new List<string>();
            using (SQLiteDataReader dr = ManagerSqlite.GetSQLiteDataReader(key, sqlstring, parameters))
            {
                while (dr.Read())
                {
                    // The column is looked up by name on every row. A name the query does not
                    // return makes the indexer throw, and nothing in this method catches it, so
                    // the exception reaches the caller.
                    styleIds.Add(dr[columnName].ToString());
                }
            }
            return styleIds;
        }

        /// <summary>
        /// 解析当前风格本地的状态
        /// </summary>
        public HashSet<int> GetCustomQueryLocalState(DBKey dBKey, string sql)
        {
            // A set, so repeated states collapse into one entry: rows with LocalState 0, 2 and 0
            // give {0, 2}. The order of the entries is not the row order.
            var localStates = new HashSet<int>();
            using (SQLiteDataReader dr = ManagerSqlite.GetSQLiteDataReader(dBKey, sql, null))
            {
                while (dr.Read())
                {
                    // The query must return a LocalState column. Each value goes through
                    // MyConvert.ToInt before it is added.
                    localStates.Add(MyConvert.ToInt(dr[EInputStyle.LocalState.ToString()]));
                }
            }
            return localStates;
        }

        /// <summary>
        /// Limits the style columns while reading every picture field. The null picColumns makes
        /// the main overload treat pictures as unrestricted.
        /// </summary>
        public List<MInputStyle> GetList(DBKey key, List<SqlWhere> wheres, List<SqlSort> sorts, SqlGroup group, SqlLimit limit, params EInputStyle[] styleColumns)
        {
            return GetList(key, wheres, sorts, group, limit, null, styleColumns);
        }

        /// <summary>
        /// Reads every style column and every picture column. Both column arrays are passed as
        /// null, which the main overload treats the same as empty arrays.
        /// </summary>
        public List<MInputStyle> GetList(DBKey key, List<SqlWhere> wheres, List<SqlSort> sorts, SqlGroup group, SqlLimit limit)
        {
            return GetList(key, wheres, sorts, group, limit, null, null);
        }

        /// <summary>
        /// Loads styles and their pictures with two queries. The first selects the requested style
        /// columns under the caller's conditions. The second fetches every InputStylePic row whose
        /// Styleuuid belongs to one of those styles, and each style gets its pictures as PicList.
        /// Any exception is logged and swallowed. The method then returns the list built so far,
        /// which stays empty unless the failure happens after the final assembly loop has started.
        /// </summary>
        public List<MInputStyle> GetList(DBKey key, List<SqlWhere> wheres, List<SqlSort> sorts, SqlGroup group, SqlLimit limit, EInputStylePic[] picColumns, params EInputStyle[] styleColumns)
        {
            List<MInputStyle> t_inputstyleList = new List<MInputStyle>();
            // Maps Styleuuid to its model so that pictures can be attached to the right style.
            // styleUUIDList keeps the reader's row order, which the dictionary does not promise to
            // keep.
            Dictionary<string, MInputStyle> inputstyleDic = new Dictionary<string, MInputStyle>();
            List<string> styleUUIDList = new List<string>();
            Dictionary<string, List<MInputStylePic>> inputStylePicDic = new Dictionary<string, List<MInputStylePic>>();
            try
            {
                MyLog.DalSqlite.Print.Debug("Begin GetList");


                StringBuilder sb = new StringBuilder();
                List<SQLiteParameter> soLiteParameterList = new List<SQLiteParameter>();
                sb.Append("SELECT ");
                // With a null or empty column list the query selects every column with *.
                if (styleColumns == null || styleColumns.Length == 0)
                {
                    sb.Append(@"*");
                }
                else
                {
                    foreach (EInputStyle column in styleColumns)
                    {
                        // Enum member names are used directly as column names, so each EInputStyle
                        // member passed in must match a column in InputStyle. For example, StyleId
                        // and MainTitle give "SELECT StyleId,MainTitle" once the trailing comma is
                        // removed.
                        sb.Append(column.ToString() + ",");
                    }
                    // Drops the comma left after the last column name.
                    if (sb.ToString().EndsWith(","))
                    {
                        sb.Remove(sb.Length - 1, 1);
                    }
                }
                sb.Append(" FROM [InputStyle] ");
                // DbTools appends the WHERE clause and collects its parameters in
                // soLiteParameterList. Group, sort and limit follow in that order, which is the
                // order SQL requires for these clauses.
                DbTools.GetWhere(wheres, ref sb, ref soLiteParameterList);
                sb.Append(DbTools.GroupToString(group));
                sb.Append(DbTools.SortToString(sorts));
                sb.Append(DbTools.LimitToString(limit));


                // Each model field has one flag that decides whether it is read from the row. With
                // no column list every flag starts true. Otherwise every flag starts false and the
                // switch below turns on only the listed columns, so the reader is never asked for
                // a column the SELECT did not return. Asking for such a column would make the
                // reader throw.
                bool IsEnabled_StyleUUID = styleColumns == null || styleColumns.Length == 0, IsEnabled_StyleId = IsEnabled_StyleUUID,
                    IsEnabled_MainTitle = IsEnabled_StyleUUID, IsEnabled_MainTitleTag = IsEnabled_StyleUUID,
                    IsEnabled_MainTitleBackup = IsEnabled_StyleUUID, IsEnabled_Subtitle = IsEnabled_StyleUUID,
                    IsEnabled_SubtitleTag = IsEnabled_StyleUUID, IsEnabled_SubtitltBackup = IsEnabled_StyleUUID,
                    IsEnabled_IsShadow = IsEnabled_StyleUUID, IsEnabled_Status = IsEnabled_StyleUUID,
                    IsEnabled_Tag = IsEnabled_StyleUUID, IsEnabled_LocalState = IsEnabled_StyleUUID,
                    IsEnabled_Createtime = IsEnabled_StyleUUID, IsEnabled_Updatetime = IsEnabled_StyleUUID,
                    IsEnabled_PlanCount = IsEnabled_StyleUUID, IsEnabled_GroupCount = IsEnabled_StyleUUID,
                    IsEnabled_AuditFailedReason = IsEnabled_StyleUUID;
                if (styleColumns != null && styleColumns.Length != 0)
                {
                    foreach (EInputStyle column in styleColumns)
                    {
                        switch (column)
                        {
                            case EInputStyle.Styleuuid: IsEnabled_StyleUUID = true; break;
                            case EInputStyle.StyleId: IsEnabled_StyleId = true; break;
                            case EInputStyle.MainTitle: IsEnabled_MainTitle = true; break;
                            case EInputStyle.MainTitleTag: IsEnabled_MainTitleTag = true; break;
                            case EInputStyle.MainTitleBackup: IsEnabled_MainTitleBackup = true; break;
                            case EInputStyle.SubTitle: IsEnabled_Subtitle = true; break;
                            case EInputStyle.SubTitleTag: IsEnabled_SubtitleTag = true; break;
                            case EInputStyle.SubTitleBackup: IsEnabled_SubtitltBackup = true; break;
                            case EInputStyle.IsShadow: IsEnabled_IsShadow = true; break;
                            case EInputStyle.Tag: IsEnabled_Tag = true; break;
                            case EInputStyle.LocalState: IsEnabled_LocalState = true; break;
                            case EInputStyle.Status: IsEnabled_Status = true; break;
                            case EInputStyle.PlanCount: IsEnabled_PlanCount = true; break;
                            case EInputStyle.GroupCount: IsEnabled_GroupCount = true; break;
                            case EInputStyle.CreateTime: IsEnabled_Createtime = true; break;
                            case EInputStyle.UpdateTime: IsEnabled_Updatetime = true; break;
                            case EInputStyle.AuditFailedReason: IsEnabled_AuditFailedReason = true; break;
                        }
                    }
                }


                SQLiteConnection conn = ManagerConnection.GetSQLiteConnection(key);
                using (SQLiteDataReader dr = ManagerSqlite.GetSQLiteDataReader(key, sb.ToString(), soLiteParameterList.ToArray()))
                {
                    // Rows arrive in the order the query returns them, which follows the caller's
                    // sorts when any are given.
                    while (dr != null && dr.Read())
                    {
                        MInputStyle inputStyle = new MInputStyle();
                        // Each guarded block below copies one column through MyConvert into the
                        // matching model field, and only when that column was selected.
                        if (IsEnabled_StyleUUID)
                        {
                            inputStyle.Styleuuid = MyConvert.ToString(dr[EInputStyle.Styleuuid.ToString()]);
                        }
                        if (IsEnabled_StyleId)
                        {
                            inputStyle.StyleId = MyConvert.ToLong(dr[EInputStyle.StyleId.ToString()]);
                        }
                        if (IsEnabled_MainTitle)
                        {
                            inputStyle.MainTitle = MyConvert.ToString(dr[EInputStyle.MainTitle.ToString()]);
                        }
                        if (IsEnabled_MainTitleTag)
                        {
                            // The stored integer is cast to ColumnState without a range check, so
                            // any stored number, named or not, is carried through unchanged. The
                            // same holds for Tag, Status and LocalState below.
                            inputStyle.MainTitleTag = (ColumnState)MyConvert.ToInt(dr[EInputStyle.MainTitleTag.ToString()]);
                        }
                        if (IsEnabled_MainTitleBackup)
                        {
                            inputStyle.MainTitleBackup = MyConvert.ToString(dr[EInputStyle.MainTitleBackup.ToString()]);
                        }
                        if (IsEnabled_Subtitle)
                        {
                            inputStyle.SubTitle = MyConvert.ToString(dr[EInputStyle.SubTitle.ToString()]);
                        }
                        if (IsEnabled_SubtitleTag)
                        {
                            inputStyle.SubTitleTag = (ColumnState)MyConvert.ToInt(dr[EInputStyle.SubTitleTag.ToString()]);
                        }
                        if (IsEnabled_SubtitltBackup)
                        {
                            inputStyle.SubTitleBackup = MyConvert.ToString(dr[EInputStyle.SubTitleBackup.ToString()]);
                        }
                        if (IsEnabled_IsShadow)
                        {
                            // IsShadow stays a plain int on the model. It is not converted to a
                            // bool.
                            inputStyle.IsShadow = MyConvert.ToInt(dr[EInputStyle.IsShadow.ToString()]);
                        }
                        if (IsEnabled_Tag)
                        {
                            inputStyle.Tag = (OnlineType)MyConvert.ToInt(dr[EInputStyle.Tag.ToString()]);
                        }
                        if (IsEnabled_Status)
                        {
                            inputStyle.Status = (StatusAll)MyConvert.ToInt(dr[EInputStyle.Status.ToString()]);
                        }
                        if (IsEnabled_LocalState)
                        {
                            inputStyle.LocalState = (ErrorCode)MyConvert.ToInt(dr[EInputStyle.LocalState.ToString()]);
                        }
                        if (IsEnabled_Createtime)
                        {
                            // Both timestamps are converted with MyConvert.ToDateTime, whatever
                            // form SQLite stored them in.
                            inputStyle.CreateTime = MyConvert.ToDateTime(dr[EInputStyle.CreateTime.ToString()]);
                        }
                        if (IsEnabled_Updatetime)
                        {
                            inputStyle.UpdateTime = MyConvert.ToDateTime(dr[EInputStyle.UpdateTime.ToString()]);
                        }
                        if (IsEnabled_PlanCount)
                        {
                            inputStyle.PlanCount = MyConvert.ToInt(dr[EInputStyle.PlanCount.ToString()]);
                        }
                        if (IsEnabled_GroupCount)
                        {
                            inputStyle.GroupCount = MyConvert.ToInt(dr[EInputStyle.GroupCount.ToString()]);
                        }
                        if (IsEnabled_AuditFailedReason)
                        {
                            inputStyle.AuditFailedReason = MyConvert.ToString(dr[EInputStyle.AuditFailedReason.ToString()]);
                        }
                        // Rows are keyed by Styleuuid, so the column list must include Styleuuid
                        // and each value must be unique. A null or repeated key makes Add throw,
                        // the catch logs it, and the call returns an empty list.
                        inputstyleDic.Add(inputStyle.Styleuuid, inputStyle);
                        // Keeps the first query's order for the final assembly loop.
                        styleUUIDList.Add(inputStyle.Styleuuid);
                    }
                }
                // The second query takes no caller conditions and returns every picture that
                // belongs to the styles just read.
                sb = new StringBuilder("SELECT InputStylePic.* FROM [InputStylePic] ");
                // The IN list is built as text. Each Styleuuid has its single quotes doubled, and
                // a null key becomes an empty string. For example, keys abc and x'y give "WHERE
                // Styleuuid in ('abc','x''y')". When no style matched, the clause becomes in ('').
                sb.Append("WHERE Styleuuid in ('" + string.Join("','", styleUUIDList.Select(u => (u ?? string.Empty).Replace("'", "''")).ToArray()) + "')");


                // Uses the same flag scheme as the style columns, driven here by picColumns. The
                // SQL always selects InputStylePic.*, so every flagged column is present in the
                // reader.
                bool IsEnabled_51_Styleuuid = picColumns == null || picColumns.Length == 0, IsEnabled_51_Picuuid = IsEnabled_51_Styleuuid,
                    IsEnabled_51_Pic = IsEnabled_51_Styleuuid, IsEnabled_51_PicTag = IsEnabled_51_Styleuuid,
                    IsEnabled_51_PicBackup = IsEnabled_51_Styleuuid, IsEnabled_51_PicCdnUrl = IsEnabled_51_Styleuuid;
                if (picColumns != null && picColumns.Length != 0)
                {
                    foreach (var column in picColumns)
                    {
                        switch (column)
                        {
                            case EInputStylePic.Styleuuid: IsEnabled_51_Styleuuid = true; break;
                            case EInputStylePic.Picuuid: IsEnabled_51_Picuuid = true; break;
                            case EInputStylePic.Pic: IsEnabled_51_Pic = true; break;
                            case EInputStylePic.PicBackup: IsEnabled_51_PicBackup = true; break;
                            case EInputStylePic.PicTag: IsEnabled_51_PicTag = true; break;
                            case EInputStylePic.PicCdnUrl: IsEnabled_51_PicCdnUrl = true; break;
                        }
                    }
                }

                inputStylePicDic = new Dictionary<string, List<MInputStylePic>>();
                // No parameters are needed because the keys are written into the SQL text above.
                using (SQLiteDataReader dr = ManagerSqlite.GetSQLiteDataReader(key, sb.ToString(), null))
                {
                    while (dr != null && dr.Read())
                    {
                        MInputStylePic inputStylePic = new MInputStylePic();
                        if (IsEnabled_51_Styleuuid)
                        {
                            inputStylePic.Styleuuid = MyConvert.ToString(dr[EInputStylePic.Styleuuid.ToString()]);
                        }
                        if (IsEnabled_51_Picuuid)
                        {
                            inputStylePic.Picuuid = MyConvert.ToString(dr[EInputStylePic.Picuuid.ToString()]);
                        }
                        if (IsEnabled_51_Pic)
                        {
                            inputStylePic.Pic = MyConvert.ToString(dr[EInputStylePic.Pic.ToString()]);
                        }
                        if (IsEnabled_51_PicBackup)
                        {
                            inputStylePic.PicBackup = MyConvert.ToString(dr[EInputStylePic.PicBackup.ToString()]);
                        }
                        if (IsEnabled_51_PicTag)
                        {
                            inputStylePic.PicTag = (ColumnState)MyConvert.ToInt(dr[EInputStylePic.PicTag.ToString()]);
                        }
                        if (IsEnabled_51_PicCdnUrl)
                        {
                            inputStylePic.PicCdnUrl = MyConvert.ToString(dr[EInputStylePic.PicCdnUrl.ToString()]);
                        }
                        // Groups pictures by their owning Styleuuid, and the first picture of a
                        // style creates that style's list. A non-empty picColumns must therefore
                        // include Styleuuid: otherwise the key is null, ContainsKey throws, and
                        // the whole call ends in the catch with an empty result.
                        if (inputStylePicDic.ContainsKey(inputStylePic.Styleuuid))
                        {
                            inputStylePicDic[inputStylePic.Styleuuid].Add(inputStylePic);
                        }
                        else
                        {
                            List<MInputStylePic> plist = new List<MInputStylePic>();
                            plist.Add(inputStylePic);
                            inputStylePicDic.Add(inputStylePic.Styleuuid, plist);
                        }
                    }
                }

                // Assembles the result in the first query's order. A style with no picture rows
                // keeps the PicList value the model was created with.
                foreach (string styleUUID in styleUUIDList)
                {
                    if (inputStylePicDic.ContainsKey(styleUUID))
                    {
                        // Every picture key came from styleUUIDList, so the style is always
                        // present in the dictionary.
                        inputstyleDic[styleUUID].PicList = inputStylePicDic[styleUUID];
                    }
                    t_inputstyleList.Add(inputstyleDic[styleUUID]);
                }
            }
            catch (Exception e)
            {
                // Only the message is logged. A caller cannot tell a failed query from one that
                // found no rows.
                MyLog.DalSqlite.Print.Error(e.Message);
            }
            finally
            {
                inputStylePicDic = null;
                inputstyleDic = null;
                styleUUIDList = null;
            }
            return t_inputstyleList;
        }

        /// <summary>
        /// 获取风格图片列表
        /// </summary>
        public List<MInputStylePic> GetListPic(DBKey key, List<SqlWhere> wheres, List<SqlSort> sorts,SqlGroup group, SqlLimit limit,params EInputStylePic[] columns)
        {
            // Reads picture rows directly under the caller's conditions, while GetList fetches
            // them by style key. On an exception the message is logged and the rows read before
            // the failure are returned.
            List<MInputStylePic> inputStylePicList = new List<MInputStylePic>();
            try
            {
                MyLog.DalSqlite.Print.Debug("Begin GetPICList");
                StringBuilder sb = new StringBuilder();
                List<SQLiteParameter> soLiteParameterList = new List<SQLiteParameter>();
                sb.Append("SELECT ");
                if (columns == null || columns.Length == 0)
                {
                    sb.Append(@"*");
                }
                else
                {
                    foreach (EInputStylePic column in columns)
                    {
                        // Column names come from the enum names. For example, Pic and PicCdnUrl
                        // give "SELECT Pic,PicCdnUrl FROM [InputStylePic] " before the where
                        // clause is added.
                        sb.Append(column.ToString() + ",");
                    }
                    if (sb.ToString().EndsWith(","))
                    {
                        sb.Remove(sb.Length - 1, 1);
                    }
                }
                sb.Append(" FROM [InputStylePic] ");
                // Where, group, sort and limit are appended in SQL clause order, with the where
                // parameters collected for the reader.
                DbTools.GetWhere(wheres, ref sb, ref soLiteParameterList);
                sb.Append(DbTools.GroupToString(group));
                sb.Append(DbTools.SortToString(sorts));
                sb.Append(DbTools.LimitToString(limit));


                // Same flag scheme as in GetList. Rows are not grouped here, so Styleuuid is not
                // required in the column list.
                bool IsEnabled_51_Styleuuid = columns == null || columns.Length == 0, IsEnabled_51_Picuuid = IsEnabled_51_Styleuuid,
                    IsEnabled_51_Pic = IsEnabled_51_Styleuuid, IsEnabled_51_PicTag = IsEnabled_51_Styleuuid,
                    IsEnabled_51_PicBackup = IsEnabled_51_Styleuuid, IsEnabled_51_PicCdnUrl = IsEnabled_51_Styleuuid;
                if (columns != null && columns.Length != 0)
                {
                    foreach (var column in columns)
                    {
                        switch (column)
                        {
                            case EInputStylePic.Styleuuid: IsEnabled_51_Styleuuid = true; break;
                            case EInputStylePic.Picuuid: IsEnabled_51_Picuuid = true; break;
                            case EInputStylePic.Pic: IsEnabled_51_Pic = true; break;
                            case EInputStylePic.PicBackup: IsEnabled_51_PicBackup = true; break;
                            case EInputStylePic.PicTag: IsEnabled_51_PicTag = true; break;
                            case EInputStylePic.PicCdnUrl: IsEnabled_51_PicCdnUrl = true; break;
                        }
                    }
                }

                // The caller's where parameters are passed to the reader; a null reader simply
                // yields no rows.
                using (SQLiteDataReader dr = ManagerSqlite.GetSQLiteDataReader(key, sb.ToString(), soLiteParameterList.ToArray()))
                {
                    while (dr != null && dr.Read())
                    {
                        MInputStylePic inputStylePic = new MInputStylePic();
                        if (IsEnabled_51_Styleuuid)
                        {
                            inputStylePic.Styleuuid = MyConvert.ToString(dr[EInputStylePic.Styleuuid.ToString()]);
                        }
                        if (IsEnabled_51_Picuuid)
                        {
                            inputStylePic.Picuuid = MyConvert.ToString(dr[EInputStylePic.Picuuid.ToString()]);
                        }
                        if (IsEnabled_51_Pic)
                        {
                            inputStylePic.Pic = MyConvert.ToString(dr[EInputStylePic.Pic.ToString()]);
                        }
                        if (IsEnabled_51_PicBackup)
                        {
                            inputStylePic.PicBackup = MyConvert.ToString(dr[EInputStylePic.PicBackup.ToString()]);
                        }
                        if (IsEnabled_51_PicTag)
                        {
                            inputStylePic.PicTag = (ColumnState)MyConvert.ToInt(dr[EInputStylePic.PicTag.ToString()]);
                        }
                        if (IsEnabled_51_PicCdnUrl)
                        {
                            inputStylePic.PicCdnUrl = MyConvert.ToString(dr[EInputStylePic.PicCdnUrl.ToString()]);
                        }
                        // Pictures are appended in reader order, one model for each row.
                        inputStylePicList.Add(inputStylePic);
                    }
                }
            }
            catch (Exception e)
            {
                // The error is swallowed. Whatever was read before it is still returned.
                MyLog.DalSqlite.Print.Error(e.Message);
            }
            return inputStylePicList;
        }

        /// <summary>
        /// 根据查询结果 创建对应表格数据
        /// </summary>
        public DataTable GetTableALL(DBKey key, List<SqlWhere> wheres, List<SqlSort> sorts, SqlGroup group, SqlLimit limit)
        {
            // Every call adds a filter that keeps only non-shadow rows (IsShadow = 0) in the main
            // list.
            var shadowWhere = new SqlWhere()
            {
                ColumnName = EInputStyle.IsShadow.ToString(),
                Search = SearchSign.Equal,
                Value = 0,
            };
            // The And connector is set only when the filter follows caller conditions. Otherwise
            // the filter is the first and only condition and gets no connector here.
            if (wheres != null && wheres.Count > 0)
            {
                shadowWhere.Connection = ConnectionSign.And;
            }
            else
            {
                wheres = new List<SqlWhere>();
            }
            // The filter is appended to the caller's own list. A list passed in still holds the
            // extra IsShadow condition after the call, and passing the same list again adds the
            // condition a second time.
            wheres.Add(shadowWhere);
            // The cast to EInputStylePic[] selects the main GetList overload. The style columns
            // arrive as an empty params array, so every style and picture column is read.
            List<MInputStyle> inputstyleList = GetList(key, wheres, sorts, group, limit, (EInputStylePic[])null);

            StringBuilder sb = new StringBuilder();
            // Looks up the shadow rows (IsShadow = 1) that share a StyleId with a returned style.
            // Their Status and Tag are renamed ShadowStatus and ShadowTag so they do not clash
            // with the main row's columns.
            sb = new StringBuilder("SELECT StyleId, Status as ShadowStatus, Tag as ShadowTag from [InputStyle] ");
            // StyleIds are joined as quoted text. For example, ids 7 and 9 give "WHERE StyleId in
            // ('7','9')".
            sb.Append(" WHERE StyleId in ('" + String.Join("','", inputstyleList.Select(s => s.StyleId)) + "')");
            sb.Append(" AND IsShadow = 1 ");
            // Each entry is a three-element string array holding StyleId, ShadowStatus and
            // ShadowTag, all as text.
            System.Collections.IList styleShadows = new List<string[]>();
            using (SQLiteDataReader dr = ManagerSqlite.GetSQLiteDataReader(key, sb.ToString(), null))
            {
                while (dr != null && dr.Read())
                {
                    string[] s = new string[3];
                    s[0] = dr["StyleId"].ToString();
                    s[1] = dr["ShadowStatus"].ToString();
                    s[2] = dr["ShadowTag"].ToString();
                    styleShadows.Add(s);
                }
            }


            // Every column is a string except CreateTime and UpdateTime, which are DateTime.
            // ShadowStatus, ShadowTag and Pic exist only in this table and are filled from the
            // shadow query and the picture list.
            DataTable dt = new DataTable();
            dt.Columns.Add(EInputStyle.Styleuuid.ToString(), typeof(string));
            dt.Columns.Add(EInputStyle.StyleId.ToString(), typeof(string));
            dt.Columns.Add(EInputStyle.MainTitle.ToString(), typeof(string));
            dt.Columns.Add(EInputStyle.MainTitleTag.ToString(), typeof(string));
            dt.Columns.Add(EInputStyle.MainTitleBackup.ToString(), typeof(string));
            dt.Columns.Add(EInputStyle.SubTitle.ToString(), typeof(string));
            dt.Columns.Add(EInputStyle.SubTitleTag.ToString(), typeof(string));
            dt.Columns.Add(EInputStyle.SubTitleBackup.ToString(), typeof(string));
            dt.Columns.Add(EInputStyle.Status.ToString(), typeof(string));
            dt.Columns.Add(EInputStyle.Tag.ToString(), typeof(string));
            dt.Columns.Add(EInputStyle.LocalState.ToString(), typeof(string));
            dt.Columns.Add(EInputStyle.IsShadow.ToString(), typeof(string));
            dt.Columns.Add("ShadowStatus", typeof(string));
            dt.Columns.Add("ShadowTag", typeof(string));

            dt.Columns.Add(EInputStyle.PlanCount.ToString(), typeof(string));
            dt.Columns.Add(EInputStyle.GroupCount.ToString(), typeof(string));
            dt.Columns.Add(EInputStyle.CreateTime.ToString(), typeof(DateTime));
            dt.Columns.Add(EInputStyle.UpdateTime.ToString(), typeof(DateTime));
            dt.Columns.Add(EInputStyle.AuditFailedReason.ToString(), typeof(string));

            // Holds at most one picture per style, taken from the style's PicList below.
            dt.Columns.Add(EInputStylePic.Pic.ToString(), typeof(string));

            foreach (MInputStyle inputstyle in inputstyleList)
            {
                // One table row per style, in the order GetList returned them.
                DataRow dataRow = dt.NewRow();
                dataRow[EInputStyle.Styleuuid.ToString()] = inputstyle.Styleuuid;
                dataRow[EInputStyle.StyleId.ToString()] = inputstyle.StyleId;
                dataRow[EInputStyle.MainTitle.ToString()] = inputstyle.MainTitle;
                dataRow[EInputStyle.MainTitleTag.ToString()] = inputstyle.MainTitleTag;
                dataRow[EInputStyle.MainTitleBackup.ToString()] = inputstyle.MainTitleBackup;
                dataRow[EInputStyle.SubTitle.ToString()] = inputstyle.SubTitle;
                dataRow[EInputStyle.SubTitleTag.ToString()] = inputstyle.SubTitleTag;
                dataRow[EInputStyle.SubTitleBackup.ToString()] = inputstyle.SubTitleBackup;
                dataRow[EInputStyle.IsShadow.ToString()] = inputstyle.IsShadow;

                // The enum values are cast to int so that these string columns hold the number,
                // for example "2", rather than the enum name.
                dataRow[EInputStyle.Status.ToString()] = (int)inputstyle.Status;
                dataRow[EInputStyle.Tag.ToString()] = (int)inputstyle.Tag;
                dataRow[EInputStyle.LocalState.ToString()] = (int)inputstyle.LocalState;

                dataRow[EInputStyle.PlanCount.ToString()] = inputstyle.PlanCount;
                dataRow[EInputStyle.GroupCount.ToString()] = inputstyle.GroupCount;
                dataRow[EInputStyle.CreateTime.ToString()] = inputstyle.CreateTime;
                dataRow[EInputStyle.UpdateTime.ToString()] = inputstyle.UpdateTime;
                dataRow[EInputStyle.AuditFailedReason.ToString()] = inputstyle.AuditFailedReason;

                // Searches the shadow list linearly for each style, and the first match wins. With
                // no match, ShadowStatus and ShadowTag stay DBNull. The total work grows with the
                // number of styles times the number of shadow rows.
                foreach (string[] temp in styleShadows)
                {
                    // StyleIds are compared as strings, so a stored StyleId of 42 matches the text
                    // "42".
                    if (temp[0].ToString() == inputstyle.StyleId.ToString())
                    {
                        dataRow["ShadowStatus"] = temp[1].ToString();
                        dataRow["ShadowTag"] = temp[2].ToString();
                        break;
                    }
                }

                // A style with no pictures leaves Pic as DBNull in its row.
                if (inputstyle.PicList != null && inputstyle.PicList.Count > 0)
                {
                    // Takes the first picture whose Styleuuid equals the style's. GetList attaches
                    // only pictures with that key, so this is normally the first picture in the
                    // list.
                    MInputStylePic inputStylePic = inputstyle.PicList.Find((MInputStylePic p) =>
                    {
                        return p.Styleuuid == inputstyle.Styleuuid;
                    });
                    if (inputStylePic != null)
                    {
                        // A null or empty picture path is stored as an empty string rather than
                        // DBNull.
                        dataRow[EInputStylePic.Pic.ToString()] = (!string.IsNullOrEmpty(inputStylePic.Pic)) ? inputStylePic.Pic : string.Empty;
                    }
                }
                dt.Rows.Add(dataRow);
            }
            // When no style matched, the table still carries every column and has no rows.
            return dt;
        }

        /// <summary>
        /// 数据批量插入
        /// </summary>
        public List<MInputStyle> Insert(DBKey key, List<MInputStyle> list, AsyncCallback InsertAsyncCallbackEvent)
        {
            // A null or empty list returns a new empty list at once, without opening a transaction
            // or invoking the callback.
            if (list == null || list.Count < 1)
            {
                return new List<MInputStyle>();
            }
            MyLog.DalSqlite.Print.Debug("Begin Insert InputStyle");
            // Totality counts styles, not picture rows. The state starts as PrepareInsert until
            // the commit or the rollback changes it.
            InsertAsyncCallbackEventResult result = new InsertAsyncCallbackEventResult();
            result.State = MyAsyncCallbackModel.StateType.PrepareInsert;
            result.Totality = list.Count;
            SQLiteConnection conn = ManagerConnection.GetSQLiteConnection(key);
            // Insert, Update and Delete lock the same connection object, so those writes do not
            // overlap within this process.
            lock (conn)
            {
            using (DbTransaction dbTrans = conn.BeginTransaction())
            {
                try
                {
                    List<string> t_insertStyleuuidList = new List<string>();
                    // One Styleuuid per style, shared by its pictures and its style row.
                    Queue<string> t_styleuuidQueue = new Queue<string>();


                    // Each column name comes from an enum name and serves both in the column list
                    // and, with an "@" prefix, as the parameter name.
                    string style_styleUUID = EInputStyle.Styleuuid.ToString();
                    string style_styleID = EInputStyle.StyleId.ToString();
                    string style_mainTitle = EInputStyle.MainTitle.ToString();
                    string style_mainTitletag = EInputStyle.MainTitleTag.ToString();
                    string style_mainTitlebackup = EInputStyle.MainTitleBackup.ToString();
                    string style_subTitle = EInputStyle.SubTitle.ToString();
                    string style_subTitletag = EInputStyle.SubTitleTag.ToString();
                    string style_subTitlebackup = EInputStyle.SubTitleBackup.ToString();
                    string style_shadow = EInputStyle.IsShadow.ToString();
                    string style_oltype = EInputStyle.Tag.ToString();
                    string style_localstate = EInputStyle.LocalState.ToString();
                    string style_oltaus = EInputStyle.Status.ToString();
                    string style_createtime = EInputStyle.CreateTime.ToString();
                    string style_updatetime = EInputStyle.UpdateTime.ToString();
                    string style_plancount = EInputStyle.PlanCount.ToString();
                    string style_groupcount = EInputStyle.GroupCount.ToString();
                    string style_failedreason = EInputStyle.AuditFailedReason.ToString();

                    string pic_picuuid = EInputStylePic.Picuuid.ToString();
                    string pic_pic = EInputStylePic.Pic.ToString();
                    string pic_picbackup = EInputStylePic.PicBackup.ToString();
                    string pic_pictag = EInputStylePic.PicTag.ToString();
                    string pic_piccdnurl = EInputStylePic.PicCdnUrl.ToString();

                    StringBuilder sqlStr = new StringBuilder();

                    #region styleup消息插入
                    // Pictures are inserted before styles. This first pass also settles each
                    // style's key and queues it for the style pass.
                    sqlStr.Append("INSERT INTO [InputStylePic] (");
                    sqlStr.Append(style_styleUUID + ",");

                    sqlStr.Append(pic_picuuid + ",");
                    sqlStr.Append(pic_pic + ",");
                    sqlStr.Append(pic_picbackup + ",");
                    sqlStr.Append(pic_pictag + ",");
                    sqlStr.Append(pic_piccdnurl);
                    sqlStr.Append(") VALUES (");
                    // Each value placeholder is the column name with "@" in front. For example,
                    // the column Pic is paired with @Pic.
                    sqlStr.Append("@" + style_styleUUID + ",");

                    sqlStr.Append("@" + pic_picuuid + ",");
                    sqlStr.Append("@" + pic_pic + ",");
                    sqlStr.Append("@" + pic_picbackup + ",");
                    sqlStr.Append("@" + pic_pictag + ",");
                    sqlStr.Append("@" + pic_piccdnurl);
                    sqlStr.Append(");");
                    using (SQLiteCommand cmd = new SQLiteCommand())
                    {
                        cmd.Connection = conn;
                        cmd.CommandText = sqlStr.ToString();
                        // The parameters are added once. Their values are rebound for each picture
                        // and the same command runs again.
                        cmd.Parameters.Add(new SQLiteParameter(style_styleUUID));

                        cmd.Parameters.Add(new SQLiteParameter(pic_picuuid));
                        cmd.Parameters.Add(new SQLiteParameter(pic_pic));
                        cmd.Parameters.Add(new SQLiteParameter(pic_picbackup));
                        cmd.Parameters.Add(new SQLiteParameter(pic_pictag));
                        cmd.Parameters.Add(new SQLiteParameter(pic_piccdnurl));
                        foreach (MInputStyle inputstyle in list)
                        {
                            //空的StyleUUID，从uuidgenarate中获取
                            string t_styleuuid = string.IsNullOrEmpty(inputstyle.Styleuuid) ?
                                UUIDGenerator.NewUUID(key, UUIDGeneratorType.InputStyle) : inputstyle.Styleuuid;
                            // One key is queued per style, even for a style without pictures, so
                            // the queue length equals list.Count and the style pass dequeues in
                            // step. For example, style A with key u1 followed by style B with an
                            // empty key that is generated as g1 gives a queue of u1, g1, and B's
                            // style row is written with g1.
                            t_styleuuidQueue.Enqueue(t_styleuuid);
                            // PicList is enumerated directly, so it must not be null. A null list
                            // throws, the catch below rolls back every row of the batch, and the
                            // callback reports ExceptionAll.
                            foreach (MInputStylePic inputstylepic in inputstyle.PicList)
                            {
                                cmd.Parameters[style_styleUUID].Value = t_styleuuid;

                                // An empty Picuuid gets a new value from DbTools.NewGuid. That
                                // value is not written back to the picture model.
                                cmd.Parameters[pic_picuuid].Value = string.IsNullOrEmpty(inputstylepic.Picuuid) ? DbTools.NewGuid() : inputstylepic.Picuuid;
                                cmd.Parameters[pic_pic].Value = inputstylepic.Pic;
                                cmd.Parameters[pic_picbackup].Value = inputstylepic.PicBackup;
                                // PicTag is stored as its int value.
                                cmd.Parameters[pic_pictag].Value = (int)inputstylepic.PicTag;
                                cmd.Parameters[pic_piccdnurl].Value = inputstylepic.PicCdnUrl;
                                cmd.ExecuteNonQuery();
                            }
                        }
                    }

                    // The builder is reused for the InputStyle insert statement.
                    sqlStr.Clear();
                    sqlStr.Append("INSERT INTO [InputStyle] (");
                    sqlStr.Append(style_styleUUID + ",");
                    sqlStr.Append(style_styleID + ",");
                    sqlStr.Append(style_mainTitle + ",");
                    sqlStr.Append(style_mainTitletag + ",");
                    sqlStr.Append(style_mainTitlebackup + ",");
                    sqlStr.Append(style_subTitle + ",");
                    sqlStr.Append(style_subTitletag + ",");
                    sqlStr.Append(style_subTitlebackup + ",");
                    sqlStr.Append(style_shadow + ",");
                    sqlStr.Append(style_plancount + ",");
                    sqlStr.Append(style_groupcount + ",");
                    sqlStr.Append(style_oltype + ",");
                    sqlStr.Append(style_localstate + ",");
                    sqlStr.Append(style_oltaus + ",");
                    sqlStr.Append(style_createtime + ",");
                    sqlStr.Append(style_updatetime + ",");
                    sqlStr.Append(style_failedreason);
                    sqlStr.Append(") VALUES (");
                    sqlStr.Append("@" + style_styleUUID + ",");
                    sqlStr.Append("@" + style_styleID + ",");
                    sqlStr.Append("@" + style_mainTitle + ",");
                    sqlStr.Append("@" + style_mainTitletag + ",");
                    sqlStr.Append("@" + style_mainTitlebackup + ",");
                    sqlStr.Append("@" + style_subTitle + ",");
                    sqlStr.Append("@" + style_subTitletag + ",");
                    sqlStr.Append("@" + style_subTitlebackup + ",");
                    sqlStr.Append("@" + style_shadow + ",");
                    sqlStr.Append("@" + style_plancount + ",");
                    sqlStr.Append("@" + style_groupcount + ",");
                    sqlStr.Append("@" + style_oltype + ",");
                    sqlStr.Append("@" + style_localstate + ",");
                    sqlStr.Append("@" + style_oltaus + ",");
                    sqlStr.Append("@" + style_createtime + ",");
                    sqlStr.Append("@" + style_updatetime + ",");
                    sqlStr.Append("@" + style_failedreason);
                    sqlStr.Append(");");
                    using (SQLiteCommand cmd = new SQLiteCommand())
                    {
                        cmd.Connection = conn;
                        cmd.CommandText = sqlStr.ToString();
                        cmd.Parameters.Add(new SQLiteParameter(style_styleUUID));
                        cmd.Parameters.Add(new SQLiteParameter(style_styleID));
                        cmd.Parameters.Add(new SQLiteParameter(style_mainTitle));
                        cmd.Parameters.Add(new SQLiteParameter(style_mainTitletag));
                        cmd.Parameters.Add(new SQLiteParameter(style_mainTitlebackup));
                        cmd.Parameters.Add(new SQLiteParameter(style_subTitle));
                        cmd.Parameters.Add(new SQLiteParameter(style_subTitletag));
                        cmd.Parameters.Add(new SQLiteParameter(style_subTitlebackup));
                        cmd.Parameters.Add(new SQLiteParameter(style_shadow));
                        cmd.Parameters.Add(new SQLiteParameter(style_plancount));
                        cmd.Parameters.Add(new SQLiteParameter(style_groupcount));
                        cmd.Parameters.Add(new SQLiteParameter(style_oltype));
                        cmd.Parameters.Add(new SQLiteParameter(style_localstate));
                        cmd.Parameters.Add(new SQLiteParameter(style_oltaus));
                        cmd.Parameters.Add(new SQLiteParameter(style_createtime));
                        cmd.Parameters.Add(new SQLiteParameter(style_updatetime));
                        cmd.Parameters.Add(new SQLiteParameter(style_failedreason));

                        // Prepared once before the loop, since only the parameter values change
                        // for each style.
                        cmd.Prepare();
                        foreach (MInputStyle inputstyle in list)
                        {
                            // An empty Styleuuid uses the value generated for it in the picture
                            // loop. The model is not updated with it.
                            cmd.Parameters[style_styleUUID].Value = t_styleuuidQueue.Dequeue();

                            cmd.Parameters[style_styleID].Value = inputstyle.StyleId;
                            cmd.Parameters[style_mainTitle].Value = inputstyle.MainTitle;
                            cmd.Parameters[style_mainTitletag].Value = (int)inputstyle.MainTitleTag;
                            cmd.Parameters[style_mainTitlebackup].Value = inputstyle.MainTitleBackup;
                            cmd.Parameters[style_subTitle].Value = inputstyle.SubTitle;
                            cmd.Parameters[style_subTitletag].Value = (int)inputstyle.SubTitleTag;
                            cmd.Parameters[style_subTitlebackup].Value = inputstyle.SubTitleBackup;
                            // IsShadow is written as the number held on the model.
                            cmd.Parameters[style_shadow].Value = inputstyle.IsShadow;
                            cmd.Parameters[style_oltype].Value = (int)inputstyle.Tag;
                            cmd.Parameters[style_localstate].Value = (int)inputstyle.LocalState;
                            cmd.Parameters[style_oltaus].Value = (int)inputstyle.Status;
                            cmd.Parameters[style_plancount].Value = inputstyle.PlanCount;
                            cmd.Parameters[style_groupcount].Value = inputstyle.GroupCount;
                            // Both timestamps are bound as the DateTime values on the model.
                            cmd.Parameters[style_createtime].Value = inputstyle.CreateTime;
                            cmd.Parameters[style_updatetime].Value = inputstyle.UpdateTime;
                            cmd.Parameters[style_failedreason].Value = inputstyle.AuditFailedReason;
                            cmd.ExecuteNonQuery();
                            if (InsertAsyncCallbackEvent != null)
                            {
                                // The counter advances only when a callback exists, and a progress
                                // callback fires every 5000 styles. For example, 12000 styles give
                                // callbacks at 5000 and 10000 and then the final SuccessAll call.
                                if (++result.CurrentNumber % 5000 == 0)
                                {
                                    InsertAsyncCallbackEvent.Invoke(new MyAsyncResult(result));
                                }
                            }
                            if (!t_insertStyleuuidList.Contains(inputstyle.Styleuuid))
                            {
                                t_insertStyleuuidList.Add(inputstyle.Styleuuid);
                            }
                        }
                    }
                    #endregion
                    MyLog.DalSqlite.Print.Debug("Commit Insert InputStyle");
                    // Both passes commit together, so neither the pictures nor the styles of this
                    // batch take effect before this point.
                    dbTrans.Commit();
                    MyLog.DalSqlite.Print.Debug("End Insert InputStyle");
                    result.State = MyAsyncCallbackModel.StateType.SuccessAll;
                    // CurrentNumber is forced to Totality because the counter above only advances
                    // when a callback exists.
                    result.CurrentNumber = result.Totality;
                    if (InsertAsyncCallbackEvent != null)
                    {
                        InsertAsyncCallbackEvent.Invoke(new MyAsyncResult(result));
                    }
                }
                catch (Exception ex)
                {
                    // The rollback undoes both passes. The exception goes to the log at debug
                    // level.
                    MyLog.DalSqlite.Print.Debug("Rollback Insert inputStyle", ex);
                    dbTrans.Rollback();
                    result.State = MyAsyncCallbackModel.StateType.ExceptionAll;
                    if (InsertAsyncCallbackEvent != null)
                    {
                        InsertAsyncCallbackEvent.Invoke(new MyAsyncResult(result));
                    }
                    // Only an error whose message contains this text is rethrown. Any other
                    // failure is swallowed, and the method goes on to return the list.
                    if (ex.Message.Contains("database or disk is full"))
                    {
                        throw ex;
                    }
                }
            }
            }
            // Returns the same list the caller passed in, with generated keys not applied. Whether
            // the rows were committed shows only through the callback state.
            return list;
        }

        /// <summary>
        /// 数据批量修改
        /// </summary>
        public void Update(DBKey key, List<MInputStyle> list, AsyncCallback UpdateAsyncCallbackEvent)
        {
            // A null or empty list returns at once, with no transaction and no callback.
            if (list == null || list.Count < 1)
            {
                return;
            }
            // Begin, commit and end are logged at Warn level here, while Insert logs them at
            // Debug.
            MyLog.DalSqlite.Print.Warn("Begin Update InputStyle");
            // The State is not set here, so it keeps its initial value until success or failure
            // assigns one.
            UpdateAsyncCallbackEvnetResult result = new UpdateAsyncCallbackEvnetResult();

            result.Totality = list.Count;
            SQLiteConnection conn = ManagerConnection.GetSQLiteConnection(key);
            // Takes the same connection lock as Insert and Delete for the whole update.
            lock (conn)
            {
            using (DbTransaction dbTrans = conn.BeginTransaction())
            {
                try
                {
                    string style_styleUUID = EInputStyle.Styleuuid.ToString();
                    string style_styleID = EInputStyle.StyleId.ToString();
                    string style_mainTitle = EInputStyle.MainTitle.ToString();
                    string style_mainTitletag = EInputStyle.MainTitleTag.ToString();
                    string style_mainTitlebackup = EInputStyle.MainTitleBackup.ToString();
                    string style_subTitle = EInputStyle.SubTitle.ToString();
                    string style_subTitletag = EInputStyle.SubTitleTag.ToString();
                    string style_subTitlebackup = EInputStyle.SubTitleBackup.ToString();
                    string style_shadow = EInputStyle.IsShadow.ToString();
                    string style_oltype = EInputStyle.Tag.ToString();
                    string style_localstate = EInputStyle.LocalState.ToString();
                    string style_oltaus = EInputStyle.Status.ToString();
                    string style_createtime = EInputStyle.CreateTime.ToString();
                    string style_updatetime = EInputStyle.UpdateTime.ToString();
                    string style_plancount = EInputStyle.PlanCount.ToString();
                    string style_groupcount = EInputStyle.GroupCount.ToString();
                    string style_failedreason = EInputStyle.AuditFailedReason.ToString();

                    string pic_picuuid = EInputStylePic.Picuuid.ToString();
                    string pic_pic = EInputStylePic.Pic.ToString();
                    string pic_picbackup = EInputStylePic.PicBackup.ToString();
                    string pic_pictag = EInputStylePic.PicTag.ToString();
                    string pic_piccdnurl = EInputStylePic.PicCdnUrl.ToString();
                    #region InputStylePic修改消息
                    StringBuilder sqlStr = new StringBuilder();
                    // Each picture column is written only when the picture's flag for it is on.
                    sqlStr.Append("UPDATE [InputStylePic] SET ");
                    // Adds one fragment per optional picture column, produced by
                    // DbTools.EnabledColumnSet and ending in a comma; the last comma is trimmed
                    // below.
                    sqlStr.Append(DbTools.EnabledColumnSet(pic_pic));
                    sqlStr.Append(DbTools.EnabledColumnSet(pic_picbackup));
                    sqlStr.Append(DbTools.EnabledColumnSet(pic_pictag));
                    sqlStr.Append(DbTools.EnabledColumnSet(pic_piccdnurl));
                    if (sqlStr.ToString().EndsWith(","))
                    {
                        sqlStr.Remove(sqlStr.Length - 1, 1);
                    }
                    // A picture row is matched by both its Styleuuid and its Picuuid.
                    sqlStr.Append(" WHERE " + style_styleUUID + "=@" + style_styleUUID);
                    sqlStr.Append(" AND " + pic_picuuid + "=@" + pic_picuuid);
                    using (SQLiteCommand cmd = new SQLiteCommand())
                    {
                        cmd.Connection = conn;
                        cmd.CommandText = sqlStr.ToString();
                        cmd.Parameters.Add(new SQLiteParameter(style_styleUUID));
                        cmd.Parameters.Add(new SQLiteParameter(pic_picuuid));

                        cmd.Parameters.Add(new SQLiteParameter(pic_pic));
                        cmd.Parameters.Add(new SQLiteParameter(pic_picbackup));
                        cmd.Parameters.Add(new SQLiteParameter(pic_pictag));
                        cmd.Parameters.Add(new SQLiteParameter(pic_piccdnurl));
                        // Adds one extra parameter per optional picture column, named after the
                        // column with "_Enabled" appended, and binds it to that picture's flag on
                        // every row.
                        foreach (string name in new[] { pic_pic, pic_picbackup, pic_pictag, pic_piccdnurl })
                        {
                            cmd.Parameters.Add(new SQLiteParameter(name + "_Enabled"));
                        }
                        // Prepared once and then executed for every picture of every style.
                        cmd.Prepare();
                        foreach (MInputStyle inputstyle in list)
                        {
                            // Styles without pictures skip the picture pass entirely.
                            if (inputstyle.PicList != null && inputstyle.PicList.Count > 0)
                            {
                                foreach (MInputStylePic inputstylepic in inputstyle.PicList)
                                {
                                    // The command is shared by every picture. A picture column
                                    // whose flag is off keeps its stored value, whatever value is
                                    // still bound for it.
                                    if (inputstylepic.IsEnabled_Styleuuid)
                                    {
                                        // With the Styleuuid flag on and the value empty, a
                                        // freshly generated key is bound as the WHERE key.
                                        cmd.Parameters[style_styleUUID].Value = string.IsNullOrEmpty(inputstylepic.Styleuuid) ? UUIDGenerator.NewUUID(key, UUIDGeneratorType.InputStyle) : inputstylepic.Styleuuid;
                                    }
                                    if (inputstylepic.IsEnabled_Picuuid)
                                    {
                                        cmd.Parameters[pic_picuuid].Value = inputstylepic.Picuuid;
                                    }
                                    if (inputstylepic.IsEnabled_Pic)
                                    {
                                        cmd.Parameters[pic_pic].Value = inputstylepic.Pic;
                                    }
                                    if (inputstylepic.IsEnabled_PicBackup)
                                    {
                                        cmd.Parameters[pic_picbackup].Value = inputstylepic.PicBackup;
                                    }
                                    if (inputstylepic.IsEnabled_PicTag)
                                    {
                                        cmd.Parameters[pic_pictag].Value = inputstylepic.PicTag;
                                    }
                                    if (inputstylepic.IsEnabled_PicCdnUrl)
                                    {
                                        cmd.Parameters[pic_piccdnurl].Value = inputstylepic.PicCdnUrl;
                                    }
                                    // The four flag parameters are rebound for every picture,
                                    // whatever the previous picture set.
                                    cmd.Parameters[pic_pic + "_Enabled"].Value = inputstylepic.IsEnabled_Pic;
                                    cmd.Parameters[pic_picbackup + "_Enabled"].Value = inputstylepic.IsEnabled_PicBackup;
                                    cmd.Parameters[pic_pictag + "_Enabled"].Value = inputstylepic.IsEnabled_PicTag;
                                    cmd.Parameters[pic_piccdnurl + "_Enabled"].Value = inputstylepic.IsEnabled_PicCdnUrl;
                                    cmd.ExecuteNonQuery();
                                }
                            }
                        }
                    }
                    #endregion
                    #region StyleUp修改消息
                    // Runs one UPDATE per style, built from that style's own flags, so each style
                    // can change a different set of columns.
                    foreach (MInputStyle inputstyle in list)
                    {
                        #region SQLStr
                        StringBuilder sqlStr2 = new StringBuilder();
                        List<SQLiteParameter> soLiteParameterList = new List<SQLiteParameter>();
                        sqlStr2.Append("UPDATE [InputStyle] SET ");

                        #region Get SQLParameter
                        // The Styleuuid parameter is always added because it keys the WHERE
                        // clause. Styleuuid itself is never in the SET list.
                        soLiteParameterList.Add(new SQLiteParameter() { ParameterName = style_styleUUID, Value = inputstyle.Styleuuid });
                        // Each enabled flag adds a "Column=@Column," fragment and a matching
                        // parameter. For example, if only MainTitle and Status are enabled, the
                        // statement becomes "UPDATE [InputStyle] SET
                        // MainTitle=@MainTitle,Status=@Status WHERE Styleuuid=@Styleuuid;".
                        if (inputstyle.IsEnabled_StyleId)
                        {
                            sqlStr2.Append(style_styleID + "=@" + style_styleID + ",");
                            soLiteParameterList.Add(new SQLiteParameter() { ParameterName = style_styleID, Value = inputstyle.StyleId });
                        }
                        if (inputstyle.IsEnabled_MainTitle)
                        {
                            sqlStr2.Append(style_mainTitle + "=@" + style_mainTitle + ",");
                            soLiteParameterList.Add(new SQLiteParameter() { ParameterName = style_mainTitle, Value = inputstyle.MainTitle });
                        }
                        if (inputstyle.IsEnabled_MainTitleTag)
                        {
                            sqlStr2.Append(style_mainTitletag + "=@" + style_mainTitletag + ",");
                            soLiteParameterList.Add(new SQLiteParameter() { ParameterName = style_mainTitletag, Value = (int)inputstyle.MainTitleTag });
                        }
                        if (inputstyle.IsEnabled_MainTitltBackup)
                        {
                            sqlStr2.Append(style_mainTitlebackup + "=@" + style_mainTitlebackup + ",");
                            soLiteParameterList.Add(new SQLiteParameter() { ParameterName = style_mainTitlebackup, Value = inputstyle.MainTitleBackup });
                        }
                        if (inputstyle.IsEnabled_Subtitle)
                        {
                            sqlStr2.Append(style_subTitle + "=@" + style_subTitle + ",");
                            soLiteParameterList.Add(new SQLiteParameter() { ParameterName = style_subTitle, Value = inputstyle.SubTitle });
                        }
                        if (inputstyle.IsEnabled_SubtitleTag)
                        {
                            sqlStr2.Append(style_subTitletag + "=@" + style_subTitletag + ",");
                            soLiteParameterList.Add(new SQLiteParameter() { ParameterName = style_subTitletag, Value = (int)inputstyle.SubTitleTag });
                        }
                        if (inputstyle.IsEnabled_SubtitltBackup)
                        {
                            sqlStr2.Append(style_subTitlebackup + "=@" + style_subTitlebackup + ",");
                            soLiteParameterList.Add(new SQLiteParameter() { ParameterName = style_subTitlebackup, Value = inputstyle.SubTitleBackup });
                        }
                        if (inputstyle.IsEnabled_IsShadow)
                        {
                            sqlStr2.Append(style_shadow + "=@" + style_shadow + ",");
                            soLiteParameterList.Add(new SQLiteParameter() { ParameterName = style_shadow, Value = inputstyle.IsShadow });
                        }
                        if (inputstyle.IsEnabled_Tag)
                        {
                            sqlStr2.Append(style_oltype + "=@" + style_oltype + ",");
                            soLiteParameterList.Add(new SQLiteParameter() { ParameterName = style_oltype, Value = (int)inputstyle.Tag });
                        }
                        if (inputstyle.IsEnabled_LocalState)
                        {
                            sqlStr2.Append(style_localstate + "=@" + style_localstate + ",");
                            soLiteParameterList.Add(new SQLiteParameter() { ParameterName = style_localstate, Value = (int)inputstyle.LocalState });
                        }
                        if (inputstyle.IsEnabled_Status)
                        {
                            sqlStr2.Append(style_oltaus + "=@" + style_oltaus + ",");
                            soLiteParameterList.Add(new SQLiteParameter() { ParameterName = style_oltaus, Value = (int)inputstyle.Status });
                        }
                        if (inputstyle.IsEnabled_PlanCount)
                        {
                            sqlStr2.Append(style_plancount + "=@" + style_plancount + ",");
                            soLiteParameterList.Add(new SQLiteParameter() { ParameterName = style_plancount, Value = inputstyle.PlanCount });
                        }
                        if (inputstyle.IsEnabled_GroupCount)
                        {
                            sqlStr2.Append(style_groupcount + "=@" + style_groupcount + ",");
                            soLiteParameterList.Add(new SQLiteParameter() { ParameterName = style_groupcount, Value = inputstyle.GroupCount });
                        }
                        if (inputstyle.IsEnabled_Createtime)
                        {
                            sqlStr2.Append(style_createtime + "=@" + style_createtime + ",");
                            soLiteParameterList.Add(new SQLiteParameter() { ParameterName = style_createtime, Value = inputstyle.CreateTime });
                        }
                        if (inputstyle.IsEnabled_Updatetime)
                        {
                            sqlStr2.Append(style_updatetime + "=@" + style_updatetime + ",");
                            soLiteParameterList.Add(new SQLiteParameter() { ParameterName = style_updatetime, Value = inputstyle.UpdateTime });
                        }
                        if (inputstyle.IsEnabled_AuditFailedReason)
                        {
                            sqlStr2.Append(style_failedreason + "=@" + style_failedreason + ",");
                            soLiteParameterList.Add(new SQLiteParameter() { ParameterName = style_failedreason, Value = inputstyle.AuditFailedReason });
                        }
                        #endregion Get SQLParameter

                        // Drops the comma after the last SET fragment.
                        if (sqlStr2.ToString().EndsWith(","))
                        {
                            sqlStr2.Remove(sqlStr2.Length - 1, 1);
                        }
                        sqlStr2.Append(" WHERE " + style_styleUUID + "=@" + style_styleUUID);
                        sqlStr2.Append(";");
                        #endregion SQLStr
                        // Executed through ManagerSqlite.ExecuteNonQuery with the DBKey, not on
                        // conn directly like the picture command above.
                        ManagerSqlite.ExecuteNonQuery(key, sqlStr2.ToString(), soLiteParameterList.ToArray());
                        #region InputStyle xinxigenxin
                        if (UpdateAsyncCallbackEvent != null)
                        {
                            // A progress callback fires every 1000 styles. For example, 2500
                            // styles give callbacks at 1000 and 2000 and then the final SuccessAll
                            // call.
                            if (++result.CurrentNumber % 1000 == 0)
                            {
                                UpdateAsyncCallbackEvent.Invoke(new MyAsyncResult(result));
                            }
                        }
                        #endregion InputStyle xinxigenxin
                    }
                    #endregion StyleUp修改消息
                    MyLog.DalSqlite.Print.Warn("Commit Update InputStyle");
                    // Commits the picture updates and the style updates together.
                    dbTrans.Commit();
                    MyLog.DalSqlite.Print.Warn("End Update InputStyle");
                    result.State = MyAsyncCallbackModel.StateType.SuccessAll;
                    // Reports full completion regardless of how far the counter advanced without a
                    // callback.
                    result.CurrentNumber = result.Totality;
                    if (UpdateAsyncCallbackEvent != null)
                    {
                        UpdateAsyncCallbackEvent.Invoke(new MyAsyncResult(result));
                    }
                }
                catch (Exception ex)
                {
                    MyLog.DalSqlite.Print.Debug("Rollback Update InputStyle", ex);
                    // A failure is rolled back and logged, and the callback reports the failure.
                    dbTrans.Rollback();
                    // Nothing is rethrown here, so the caller learns of a failure only through the
                    // callback state.
                    result.State = MyAsyncCallbackModel.StateType.ExceptionAll;
                    if (UpdateAsyncCallbackEvent != null)
                    {
                        UpdateAsyncCallbackEvent.Invoke(new MyAsyncResult(result));
                    }
                }
            }
            }
        }

        /// <summary>
        /// 删除InputStylePic
        /// </summary>
        public void DeletePic(DBKey key, List<SqlWhere> wheres, AsyncCallback DeleteAsyncCallbackEvnet)
        {
            // Deletes every picture row that matches the conditions with one statement inside a
            // transaction. A failure is rolled back, logged with the SQL text, and reported only
            // through the callback.
            MyLog.DalSqlite.Print.Debug("Begin Delete InputStylePic");
            DeleteAsyncCallbackEvnetResult result = new DeleteAsyncCallbackEvnetResult();
            // The state starts as PrepareInsert, the same initial value Insert uses, until success
            // or failure replaces it.
            result.State = MyAsyncCallbackModel.StateType.PrepareInsert;
            SQLiteConnection conn = ManagerConnection.GetSQLiteConnection(key);
            using (DbTransaction dbTrans = conn.BeginTransaction())
            {
                StringBuilder sb = new StringBuilder();
                List<SQLiteParameter> soLiteParameterList = new List<SQLiteParameter>();
                sb.Append("DELETE FROM [InputStylePic] ");
                // DbTools appends the WHERE clause and collects its parameters.
                DbTools.GetWhere(wheres, ref sb, ref soLiteParameterList);
                try
                {
                    // One statement removes every matching row, and the number of removed rows is
                    // not reported.
                    ManagerSqlite.ExecuteNonQuery(key, sb.ToString(), soLiteParameterList.ToArray());
                    dbTrans.Commit();
                    MyLog.DalSqlite.Print.Debug("End Delete InputStylePic");
                    result.State = MyAsyncCallbackModel.StateType.SuccessAll;
                    result.CurrentNumber = result.Totality;
                    if (DeleteAsyncCallbackEvnet != null)
                    {
                        DeleteAsyncCallbackEvnet.Invoke(new MyAsyncResult(result));
                    }
                }
                catch (Exception ex)
                {
                    // The log line includes the SQL text but not the parameter values.
                    MyLog.DalSqlite.Print.Debug("Rollback Delete InputStylePic " + sb.ToString(), ex);
                    dbTrans.Rollback();
                    result.State = MyAsyncCallbackModel.StateType.ExceptionAll;
                    if (DeleteAsyncCallbackEvnet != null)
                    {
                        DeleteAsyncCallbackEvnet.Invoke(new MyAsyncResult(result));
                    }
                }
            }
        }

        /// <summary>
        /// 删除InputStyle
        /// </summary>
        public void Delete(DBKey key, List<SqlWhere> wheres, AsyncCallback DeleteAsyncCallbackEvnet)
        {
            // Deletes InputStyle rows that match the conditions. InputStylePic rows are not
            // touched here, so the pictures of deleted styles remain until DeletePic removes them.
            MyLog.DalSqlite.Print.Debug("Begin Delete InputStyle");
            DeleteAsyncCallbackEvnetResult result = new DeleteAsyncCallbackEvnetResult();
            result.State = MyAsyncCallbackModel.StateType.PrepareInsert;
            SQLiteConnection conn = ManagerConnection.GetSQLiteConnection(key);
            // Takes the same connection lock as Insert and Update before the transaction starts.
            lock (conn)
            {
            using (DbTransaction dbTrans = conn.BeginTransaction())
            {
                StringBuilder sb = new StringBuilder();
                List<SQLiteParameter> soLiteParameterList = new List<SQLiteParameter>();
                sb.Append("DELETE FROM [InputStyle] ");
                // DbTools appends the WHERE clause and collects its parameters.
                DbTools.GetWhere(wheres, ref sb, ref soLiteParameterList);
                try
                {
                    // One statement removes every matching style row; the number of removed rows
                    // is not reported.
                    ManagerSqlite.ExecuteNonQuery(key, sb.ToString(), soLiteParameterList.ToArray());
                    dbTrans.Commit();
                    MyLog.DalSqlite.Print.Debug("End Delete InputStyle");
                    result.State = MyAsyncCallbackModel.StateType.SuccessAll;
                    result.CurrentNumber = result.Totality;
                    if (DeleteAsyncCallbackEvnet != null)
                    {
                        DeleteAsyncCallbackEvnet.Invoke(new MyAsyncResult(result));
                    }
                }
                catch (Exception ex)
                {
                    // The failure is logged with the SQL text, rolled back, and reported through
                    // the callback, not thrown.
                    MyLog.DalSqlite.Print.Debug("Rollback Delete InputStyle " + sb.ToString(), ex);
                    dbTrans.Rollback();
                    result.State = MyAsyncCallbackModel.StateType.ExceptionAll;
                    if (DeleteAsyncCallbackEvnet != null)
                    {
                        DeleteAsyncCallbackEvnet.Invoke(new MyAsyncResult(result));
                    }
                }
            }
            }
        }
    }
}
