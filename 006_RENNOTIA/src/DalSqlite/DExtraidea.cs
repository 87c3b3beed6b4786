/*
 * Stores and loads ideas in SQLite, where each [Extraidea] row owns picture rows in [ExtraideaPic]
 * and subchain rows in [ExtraideaSubchain], linked by Extraideauuid. Reads run the parent query
 * first and collect the ids in result order. They then fetch both child tables with one quoted IN
 * list and attach the children by id. GetTableALL flattens that result into one DataTable,
 * together with plan and group names and the shadow tables. Insert, Update and Delete lock the
 * key's connection, work inside one transaction and refresh group counts through DOther after
 * commit. Filters arrive as raw SQL text appended right after a table name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data.SQLite;
using System.Data;
using System.Data.Common;
using RENNOTIA.Common;
using RENNOTIA.DalSqlite.Common;
using RENNOTIA.Model;
using RENNOTIA.Model.Common;
using RENNOTIA.Model.MelrorixEnum;
using RENNOTIA.Log;
using MyTools = RENNOTIA.Common.MyTools;

namespace RENNOTIA.DalSqlite
{
    /// <summary>
    /// The class keeps no fields. Every method finds its connection or reader through the DBKey it
    /// is given, so one instance can serve any database that a key names.
    /// </summary>
    public class DExtraidea : RENNOTIA.DalInterface.IExtraidea
    {
        /// <summary>
        /// 查找创意
        /// </summary>
        /// <param name="key"></param>
        /// <param name="wheres"></param>
        /// <param name="sorts"></param>
        /// <param name="group"></param>
        /// <param name="limit"></param>
        /// <returns></returns>
        public DataTable GetTableALL(DBKey key, string wheres, List<SqlSort> sorts, SqlGroup group, SqlLimit limit)
        {
            // GetList supplies the idea rows together with their pictures and subchains. The rows
            // of the returned table follow its order. The queries below only add columns to those
            // rows, so an id that they return and GetList did not is never shown.
            List<MExtraidea> extraideaList = GetList(key, wheres, sorts, group, limit);
            StringBuilder sqlString = new StringBuilder();     

            // Plan and group names come from a join, not from the model. The same wheres text is
            // appended here and to the three shadow queries, so it has to be valid SQL after each
            // of these FROM clauses. In this join, any unqualified column it names must also be
            // unambiguous across Extraidea, Plan and Group, or SQLite rejects the statement.
            sqlString = new StringBuilder("SELECT Extraideauuid,CpcPlanName,GroupName ");
            sqlString.Append(" FROM [Extraidea] ");
            sqlString.Append("INNER JOIN [Plan] as p ");
            sqlString.Append("ON [Extraidea].[Planuuid] = p.[planuuid] ");
            sqlString.Append("INNER JOIN [Group]  as g ");
            sqlString.Append("ON [Extraidea].[Planuuid] = g.[planuuid] and Extraidea.[Groupuuid] = g.[Groupuuid] ");
            sqlString.Append(wheres);
            // Each row is kept as a string array in the order of the SELECT columns: index 0 is
            // the idea id, 1 the plan name and 2 the group name. The matching loops further down
            // compare element 0 with the model's id.
            List<string[]> sonList = new List<string[]>();
            string[] son;
            using (SQLiteDataReader reader = ManagerSqlite.GetSQLiteDataReader(key, sqlString.ToString()))
            { 
                // If no reader comes back, the loop is skipped. The list then stays empty and
                // CpcPlanName and GroupName stay DBNull in every row.
                while(reader != null && reader.Read())
                {
                    son = new string[3];
                    son[0] = reader["Extraideauuid"].ToString();
                    son[1] = reader["CpcPlanName"].ToString();
                    son[2] = reader["GroupName"].ToString();
                    sonList.Add(son);
                }
            }

            // Shadow statuses are read from ExtraShadowIdea and aliased, so the reader columns
            // already carry the names of the table columns they fill. The model's own
            // ShadowSubchainStatus and ShadowPicStatus are not used for this table.
            sqlString = new StringBuilder("SELECT Extraideauuid, SubchainStatus as ShadowSubchainStatus, PicStatus as ShadowPicStatus ");
            sqlString.Append(" FROM [ExtraShadowIdea] ");
            sqlString.Append(wheres);
            List<string[]> shadowSonList = new List<string[]>();
            string[] shadowSon;
            using (SQLiteDataReader reader = ManagerSqlite.GetSQLiteDataReader(key, sqlString.ToString()))
            {
                while (reader != null && reader.Read())
                {
                    shadowSon = new string[3];
                    shadowSon[0] = reader["Extraideauuid"].ToString();
                    shadowSon[1] = reader["ShadowSubchainStatus"].ToString();
                    shadowSon[2] = reader["ShadowPicStatus"].ToString();
                    shadowSonList.Add(shadowSon);
                }
            }

            // Every shadow picture row is read, but the matching loop below stops at the first row
            // for an idea, so only one path per idea reaches the table.
            sqlString = new StringBuilder("SELECT Extraideauuid, Pic as ShadowPic ");
            sqlString.Append(" FROM [ExtraShadowIdeaPic] ");
            sqlString.Append(wheres);
            List<string[]> shadowPicList = new List<string[]>();
            string[] shadowPic;
            using (SQLiteDataReader reader = ManagerSqlite.GetSQLiteDataReader(key, sqlString.ToString()))
            {
                while (reader != null && reader.Read())
                {
                    shadowPic = new string[2];
                    shadowPic[0] = reader["Extraideauuid"].ToString();
                    shadowPic[1] = reader["ShadowPic"].ToString();
                    shadowPicList.Add(shadowPic);
                }
            }

            // Shadow subchains keep the order that the query returns them in. That order alone
            // decides which numbered ShadowSubchainN pair each one fills, since these rows carry
            // no rank.
            sqlString = new StringBuilder("SELECT Extraideauuid, Name as ShadowSubchainName, Url as ShadowSubchainUrl ");
            sqlString.Append(" FROM [ExtraShadowIdeaSubchain] ");
            sqlString.Append(wheres);
            List<string[]> shadowSubchainList = new List<string[]>();
            string[] shadowSubchain;
            using (SQLiteDataReader reader = ManagerSqlite.GetSQLiteDataReader(key, sqlString.ToString()))
            {
                while (reader != null && reader.Read())
                {
                    shadowSubchain = new string[3];
                    shadowSubchain[0] = reader["Extraideauuid"].ToString();
                    shadowSubchain[1] = reader["ShadowSubchainName"].ToString();
                    shadowSubchain[2] = reader["ShadowSubchainUrl"].ToString();
                    shadowSubchainList.Add(shadowSubchain);
                }
            }

            // The column set is fixed. Eighteen columns mirror the idea model, two carry plan and
            // group names, twelve hold five subchain pairs and the first picture, and fifteen
            // carry audit and shadow data. Status columns are typed string, so an enum cast
            // assigned below is stored as number text: a Tag of 2 becomes "2".
            DataTable newTable = new DataTable();
            newTable.Columns.Add("Extraideauuid", typeof(System.String));
            newTable.Columns.Add("ExtraideaId", typeof(System.String));
            newTable.Columns.Add("Planuuid", typeof(System.String));
            newTable.Columns.Add("CpcPlanId", typeof(System.String));
            newTable.Columns.Add("Groupuuid", typeof(System.String));
            newTable.Columns.Add("GroupId", typeof(System.String));
            newTable.Columns.Add("IsNew", typeof(System.String));
            newTable.Columns.Add("Tag", typeof(System.String));
            newTable.Columns.Add("LocalState", typeof(System.String));
            newTable.Columns.Add("Pause", typeof(System.String));
            newTable.Columns.Add("PauseTag", typeof(System.String));
            newTable.Columns.Add("PauseBackup", typeof(System.String));
            newTable.Columns.Add("SubchainStatus", typeof(System.String));
            newTable.Columns.Add("PicStatus", typeof(System.String));
            // CreateTime and UpdateTime are the only DateTime columns. Every other column,
            // including booleans such as Pause, holds text.
            newTable.Columns.Add("CreateTime", typeof(System.DateTime));
            newTable.Columns.Add("UpdateTime", typeof(System.DateTime));
            newTable.Columns.Add("DeviceType", typeof(System.String));
            newTable.Columns.Add("Validity", typeof(System.String));

            newTable.Columns.Add("CpcPlanName", typeof(System.String));
            newTable.Columns.Add("GroupName", typeof(System.String));

            newTable.Columns.Add("Subchain1Name", typeof(System.String));
            newTable.Columns.Add("Subchain1Url", typeof(System.String));
            newTable.Columns.Add("Subchain2Name", typeof(System.String));
            newTable.Columns.Add("Subchain2Url", typeof(System.String));
            newTable.Columns.Add("Subchain3Name", typeof(System.String));
            newTable.Columns.Add("Subchain3Url", typeof(System.String));
            newTable.Columns.Add("Subchain4Name", typeof(System.String));
            newTable.Columns.Add("Subchain4Url", typeof(System.String));
            newTable.Columns.Add("Subchain5Name", typeof(System.String));
            newTable.Columns.Add("Subchain5Url", typeof(System.String));
            newTable.Columns.Add("Pic", typeof(System.String));
            newTable.Columns.Add("PicUrl", typeof(System.String));

            newTable.Columns.Add("ShadowSubchainStatus", typeof(System.String));
            newTable.Columns.Add("ShadowPicStatus", typeof(System.String));
            newTable.Columns.Add("SubchainAuditFailedReason", typeof(System.String));
            newTable.Columns.Add("PicAuditFailedReason", typeof(System.String));
            newTable.Columns.Add("ShadowPic", typeof(System.String));
            newTable.Columns.Add("ShadowSubchain1Name", typeof(System.String));
            newTable.Columns.Add("ShadowSubchain1Url", typeof(System.String));
            newTable.Columns.Add("ShadowSubchain2Name", typeof(System.String));
            newTable.Columns.Add("ShadowSubchain2Url", typeof(System.String));
            newTable.Columns.Add("ShadowSubchain3Name", typeof(System.String));
            newTable.Columns.Add("ShadowSubchain3Url", typeof(System.String));
            newTable.Columns.Add("ShadowSubchain4Name", typeof(System.String));
            newTable.Columns.Add("ShadowSubchain4Url", typeof(System.String));
            newTable.Columns.Add("ShadowSubchain5Name", typeof(System.String));
            newTable.Columns.Add("ShadowSubchain5Url", typeof(System.String));


            DataRow dr;
            // One row is produced for each model, in GetList order. A field that no lookup fills
            // stays DBNull.
            foreach (var mmodel in extraideaList)
            {
                dr = newTable.NewRow();
                dr["Extraideauuid"] = mmodel.Extraideauuid;
                dr["ExtraideaId"] = mmodel.ExtraideaId;
                dr["Planuuid"] = mmodel.Planuuid;
                dr["CpcPlanId"] = mmodel.CpcPlanId;
                dr["Groupuuid"] = mmodel.Groupuuid;
                dr["GroupId"] = mmodel.GroupId;
                dr["IsNew"] = mmodel.IsNew;
                dr["Tag"] = (int)mmodel.Tag;
                dr["LocalState"] = (int)mmodel.LocalState;
                dr["Pause"] = mmodel.Pause;
                dr["PauseTag"] = mmodel.PauseTag;
                dr["PauseBackup"] = mmodel.PauseBackup;
                dr["SubchainStatus"] = (int)mmodel.SubchainStatus;
                dr["PicStatus"] = (int)mmodel.PicStatus;
                dr["CreateTime"] = mmodel.CreateTime;
                dr["UpdateTime"] = mmodel.UpdateTime;
                dr["DeviceType"] = mmodel.DeviceType;
                dr["Validity"] = mmodel.Validity;
                dr["PicAuditFailedReason"] = mmodel.PicAuditFailedReason;
                dr["SubchainAuditFailedReason"] = mmodel.SubchainAuditFailedReason;

                // Each lookup is a linear scan over a list read above, so the cost is about the
                // number of ideas times the rows in each list. The first matching id wins and the
                // later ones are ignored.
                foreach (var sonItem in sonList)
                {
                    if (sonItem[0].ToString() == mmodel.Extraideauuid)
                    {
                        dr["CpcPlanName"] = sonItem[1].ToString();
                        dr["GroupName"] = sonItem[2].ToString();
                        break;
                    }
                }

                foreach (var shadowson in shadowSonList)
                {
                    if (shadowson[0].ToString() == mmodel.Extraideauuid)
                    {
                        dr["ShadowSubchainStatus"] = shadowson[1].ToString();
                        dr["ShadowPicStatus"] = shadowson[2].ToString();
                        break;
                    }
                }

                foreach (var shadowpic in shadowPicList)
                {
                    if (shadowpic[0].ToString() == mmodel.Extraideauuid)
                    {
                        string picpath = shadowpic[1].ToString();
                        // A non-empty shadow path gets a leading backslash, so "img\a.jpg" becomes
                        // "\img\a.jpg". An empty path stays empty and does not turn into a lone
                        // backslash.
                        dr["ShadowPic"] = !string.IsNullOrEmpty(picpath) ? @"\" + picpath : string.Empty;
                        break;
                    }
                }

                // Subchains are placed by their Rank, not by list order. A subchain with Rank 3
                // fills Subchain3Name and Subchain3Url, and a rank outside 1 to 5 is skipped. When
                // two subchains share a rank, the later one's values remain.
                foreach (var subchain in mmodel.SubchainList)
                {
                    switch (subchain.Rank)
                    {
                        case 1: dr["Subchain1Name"] = subchain.Name; dr["Subchain1Url"] = subchain.Url; break;
                        case 2: dr["Subchain2Name"] = subchain.Name; dr["Subchain2Url"] = subchain.Url; break;
                        case 3: dr["Subchain3Name"] = subchain.Name; dr["Subchain3Url"] = subchain.Url; break;
                        case 4: dr["Subchain4Name"] = subchain.Name; dr["Subchain4Url"] = subchain.Url; break;
                        case 5: dr["Subchain5Name"] = subchain.Name; dr["Subchain5Url"] = subchain.Url; break;
                    }
                }
                // Shadow subchains have no rank, so i numbers the matches as they are found: the
                // first row for this idea fills ShadowSubchain1, the second fills ShadowSubchain2,
                // and so on. Only five numbered pairs exist, so a sixth match names a column the
                // table lacks, and DataRow throws.
                int i = 1;
                foreach (var shadowsubchain in shadowSubchainList)
                {
                    if ((shadowsubchain[0].ToString() == mmodel.Extraideauuid) && (shadowsubchain[1] != null) && (shadowsubchain[2] != null))
                    {
                        dr["ShadowSubchain" + i.ToString() + "Name"] = shadowsubchain[1].ToString();
                        dr["ShadowSubchain" + i.ToString() + "Url"] = shadowsubchain[2].ToString();
                        i++;
                    }
                }
                // Only the first picture of the idea feeds Pic and PicUrl. Pic is written as empty
                // text when the picture has none.
                if (mmodel.PicList != null && mmodel.PicList.Count > 0)
                {
                    MExtraideaPic picModel = mmodel.PicList[0];
                    dr["Pic"] = !string.IsNullOrEmpty(picModel.Pic) ? picModel.Pic : string.Empty;
                    
                    dr["PicUrl"] = picModel.PicUrl;
                }
                newTable.Rows.Add(dr);
            }
            return newTable;
        }

        #region 查找
        /// <summary>
        /// 查找创意
        /// </summary>
        /// <param name="key"></param>
        /// <param name="wheres"></param>
        /// <param name="sorts"></param>
        /// <param name="group"></param>
        /// <param name="limit"></param>
        /// <returns></returns>
        public List<MExtraidea> GetList(DBKey key,
            string wheres, List<SqlSort> sorts, SqlGroup group, SqlLimit limit)
        {
            StringBuilder sqlString = new StringBuilder();
            List<MExtraidea> list = new List<MExtraidea>();
            // dic finds a model by id when the children are attached. extraideauuidlist keeps the
            // order in which the parent query returned the rows, and that becomes the order of the
            // result list.
            Dictionary<string, MExtraidea> dic = new Dictionary<string, MExtraidea>();
            List<string> extraideauuidlist = new List<string>();
            Dictionary<string, List<MExtraideaPic>> dicpiclist = new Dictionary<string, List<MExtraideaPic>>();
            Dictionary<string, List<MExtraideaSubchain>> dicsubchainlist = new Dictionary<string, List<MExtraideaSubchain>>();
            try
            {
                MyLog.DalSqlite.Print.Debug("Begin GetList");
                // The parent query is SELECT * followed by wheres and then the GROUP BY, ORDER BY
                // and LIMIT text from DbTools. So wheres must be SQL that can follow the table
                // name and come before those clauses.
                sqlString = new StringBuilder("SELECT * FROM [Extraidea] ")
                    .Append(wheres)
                    .Append(DbTools.GroupToString(group))
                    .Append(DbTools.SortToString(sorts))
                    .Append(DbTools.LimitToString(limit));
                SQLiteConnection conn = ManagerConnection.GetSQLiteConnection(key);
                using (SQLiteDataReader reader = ManagerSqlite.GetSQLiteDataReader(key, sqlString.ToString()))
                {
                    while (reader != null && reader.Read())
                    {
                        MExtraidea model = new MExtraidea();
                        // Each column is read under the name given by its EExtraidea member's
                        // ToString, so the enum member names must match the table's column names.
                        // Values go through MyConvert, and enum fields are cast from the short
                        // that it returns.
                        model.Extraideauuid = MyConvert.ToString(reader[EExtraidea.Extraideauuid.ToString()]);
                        model.ExtraideaId = MyConvert.ToLong(reader[EExtraidea.ExtraideaId.ToString()]);
                        model.Planuuid = MyConvert.ToString(reader[EExtraidea.Planuuid.ToString()]);
                        model.CpcPlanId = MyConvert.ToLong(reader[EExtraidea.CpcPlanId.ToString()]);
                        model.Groupuuid = MyConvert.ToString(reader[EExtraidea.Groupuuid.ToString()]);
                        model.GroupId = MyConvert.ToLong(reader[EExtraidea.GroupId.ToString()]);
                        model.IsNew = MyConvert.ToShort(reader[EExtraidea.IsNew.ToString()]);
                        // Enum fields are cast straight from the stored number. A number that
                        // matches no member still becomes that numeric enum value; it is not
                        // rejected.
                        model.Tag = (OnlineType)MyConvert.ToShort(reader[EExtraidea.Tag.ToString()]);
                        model.LocalState = (ErrorCode)MyConvert.ToShort(reader[EExtraidea.LocalState.ToString()]);
                        model.Pause = MyConvert.ToBool(reader[EExtraidea.Pause.ToString()]);
                        model.PauseTag = (ColumnState)MyConvert.ToShort(reader[EExtraidea.PauseTag.ToString()]);
                        model.PauseBackup = MyConvert.ToBool(reader[EExtraidea.PauseBackup.ToString()]);
                        model.SubchainStatus = (StatusAll)MyConvert.ToShort(reader[EExtraidea.SubchainStatus.ToString()]);
                        model.PicStatus = (StatusAll)MyConvert.ToShort(reader[EExtraidea.PicStatus.ToString()]);
                        model.CreateTime = MyConvert.ToDateTime(reader[EExtraidea.CreateTime.ToString()]);
                        model.UpdateTime = MyConvert.ToDateTime(reader[EExtraidea.UpdateTime.ToString()]);
                        model.DeviceType = MyConvert.ToShort(reader[EExtraidea.DeviceType.ToString()]);
                        model.Validity = MyConvert.ToShort(reader[EExtraidea.Validity.ToString()]);
                        // Shadow statuses here come from the idea row itself, while GetTableALL
                        // shows the values from ExtraShadowIdea instead.
                        model.ShadowPicStatus = (StatusAll)MyConvert.ToShort(reader[EExtraidea.ShadowPicStatus.ToString()]);
                        model.ShadowSubchainStatus = (StatusAll)MyConvert.ToShort(reader[EExtraidea.ShadowSubchainStatus.ToString()]);
                        model.SubchainAuditFailedReason = MyConvert.ToString(reader[EExtraidea.SubchainAuditFailedReason.ToString()]);
                        model.PicAuditFailedReason = MyConvert.ToString(reader[EExtraidea.PicAuditFailedReason.ToString()]);

                        // dic.Add throws on a repeated id. The catch below then logs the error,
                        // and the method returns a list that is still empty, because the list is
                        // filled only after all three queries.
                        dic.Add(model.Extraideauuid, model);
                        extraideauuidlist.Add(model.Extraideauuid);
                    }
                }
                sqlString = new StringBuilder("SELECT ExtraideaPic.* FROM [ExtraideaPic] ");
                // All parent ids go into one IN list built by ToSqlInList. With no parent rows the
                // clause becomes IN (''), which matches only rows with an empty id, so the child
                // queries still run but normally return nothing.
                sqlString.Append(@"WHERE " + EExtraidea.Extraideauuid.ToString() + " in (" + ToSqlInList(extraideauuidlist) + ")");
                dicpiclist = new Dictionary<string, List<MExtraideaPic>>();
                using (SQLiteDataReader reader = ManagerSqlite.GetSQLiteDataReader(key, sqlString.ToString()))
                {
                    while (reader != null && reader.Read())
                    {
                        // Each picture row gets its own one-item list keyed by its idea id, which
                        // assumes one picture per idea. A second row for the same id makes
                        // Dictionary.Add throw, and the whole read ends in the catch with an empty
                        // result.
                        List<MExtraideaPic> piclist = new List<MExtraideaPic>();
                        MExtraideaPic picmodel = new MExtraideaPic();
                        picmodel.Extraideauuid = MyConvert.ToString(reader[EExtraideaPic.Extraideauuid.ToString()]);
                        picmodel.Picuuid = MyConvert.ToString(reader[EExtraideaPic.Picuuid.ToString()]);
                        picmodel.PicId = MyConvert.ToLong(reader[EExtraideaPic.PicId.ToString()]);
                        picmodel.Pic = MyConvert.ToString(reader[EExtraideaPic.Pic.ToString()]);
                        picmodel.PicBackup = MyConvert.ToString(reader[EExtraideaPic.PicBackup.ToString()]);
                        picmodel.PicTag = (ColumnState)MyConvert.ToShort(reader[EExtraideaPic.PicTag.ToString()]);
                        picmodel.PicUrl = MyConvert.ToString(reader[EExtraideaPic.PicUrl.ToString()]);
                        picmodel.PicUrlBackup = MyConvert.ToString(reader[EExtraideaPic.PicUrlBackup.ToString()]);
                        picmodel.PicUrlTag = (ColumnState)MyConvert.ToShort(reader[EExtraideaPic.PicUrlTag.ToString()]);
                        picmodel.PicCdnUrl = MyConvert.ToString(reader[EExtraideaPic.PicCdnUrl.ToString()]);

                        piclist.Add(picmodel);
                        dicpiclist.Add(piclist[0].Extraideauuid, piclist);
                    }
                }
                sqlString = new StringBuilder("SELECT ExtraideaSubchain.* FROM [ExtraideaSubchain] ");
                sqlString.Append(@"WHERE " + EExtraidea.Extraideauuid.ToString() + " in (" + ToSqlInList(extraideauuidlist) + ")");
                dicsubchainlist = new Dictionary<string, List<MExtraideaSubchain>>();
                using (SQLiteDataReader reader = ManagerSqlite.GetSQLiteDataReader(key, sqlString.ToString()))
                {
                    while (reader != null && reader.Read())
                    {
                        MExtraideaSubchain submodel = new MExtraideaSubchain();
                        submodel.Extraideauuid = MyConvert.ToString(reader[EExtraideaSubchain.Extraideauuid.ToString()]);
                        submodel.Subchainuuid = MyConvert.ToString(reader[EExtraideaSubchain.Subchainuuid.ToString()]);
                        submodel.SubchainId = MyConvert.ToLong(reader[EExtraideaSubchain.SubchainId.ToString()]);
                        submodel.Name = MyConvert.ToString(reader[EExtraideaSubchain.Name.ToString()]);
                        submodel.NameBackup = MyConvert.ToString(reader[EExtraideaSubchain.NameBackup.ToString()]);
                        submodel.NameTag = (ColumnState)MyConvert.ToShort(reader[EExtraideaSubchain.NameTag.ToString()]);
                        submodel.Url = MyConvert.ToString(reader[EExtraideaSubchain.Url.ToString()]);
                        submodel.UrlBackup = MyConvert.ToString(reader[EExtraideaSubchain.UrlBackup.ToString()]);
                        submodel.UrlTag = (ColumnState)MyConvert.ToShort(reader[EExtraideaSubchain.UrlTag.ToString()]);
                        submodel.Rank = MyConvert.ToInt(reader[EExtraideaSubchain.Rank.ToString()]);

                        // Subchains, unlike pictures, are grouped. The first row for an idea
                        // creates its list and later rows append to it, in the order the query
                        // returns them.
                        if (dicsubchainlist.ContainsKey(submodel.Extraideauuid))
                        {
                            dicsubchainlist[submodel.Extraideauuid].Add(submodel);
                        }
                        else
                        {
                            List<MExtraideaSubchain> subchainlist = new List<MExtraideaSubchain>();
                            subchainlist.Add(submodel);
                            dicsubchainlist.Add(submodel.Extraideauuid, subchainlist);
                        }
                    }
                }

                // Children are attached in parent order. An idea with no picture or subchain rows
                // keeps the PicList and SubchainList that MExtraidea starts with.
                foreach (string extraideauuid in extraideauuidlist)
                {
                    if (dicpiclist.ContainsKey(extraideauuid))
                    {
                        dic[extraideauuid].PicList = dicpiclist[extraideauuid];
                    }
                    if (dicsubchainlist.ContainsKey(extraideauuid))
                    {
                        dic[extraideauuid].SubchainList = dicsubchainlist[extraideauuid];
                    }
                    list.Add(dic[extraideauuid]);
                }
            }
            catch (Exception ex)
            {
                // A failure is only logged, with its message. The caller still gets the list,
                // which is empty for any failure that happens before the final attaching loop.
                MyLog.DalSqlite.Print.Error(ex.Message);
            }
            finally
            {
                // These lines only clear local references. Readers are closed by their using
                // blocks, and no connection is closed here.
                dicsubchainlist = null;
                dicpiclist = null;
                dic = null;
                extraideauuidlist = null;
                sqlString = null;
            }
            return list;
        }
        /// <summary>
        /// 查找创意
        /// </summary>
        /// <param name="key"></param>
        /// <param name="wheres"></param>
        /// <param name="sorts"></param>
        /// <param name="group"></param>
        /// <param name="limit"></param>
        /// <param name="columns"></param>
        /// <param name="subchainColumns"></param>
        /// <param name="picColumns"></param>
        /// <returns></returns>
        public List<MExtraidea> GetList(DBKey key,
            string wheres, List<SqlSort> sorts, SqlGroup group, SqlLimit limit
            , EExtraidea[] columns, EExtraideaSubchain[] subchainColumns, EExtraideaPic[] picColumns)
        {
            StringBuilder sqlString = new StringBuilder();
            List<MExtraidea> list = new List<MExtraidea>();
            Dictionary<string, MExtraidea> dic = new Dictionary<string, MExtraidea>();
            List<string> extraideauuidlist = new List<string>();
            Dictionary<string, List<MExtraideaPic>> dicpiclist = new Dictionary<string, List<MExtraideaPic>>();
            Dictionary<string, List<MExtraideaSubchain>> dicsubchainlist = new Dictionary<string, List<MExtraideaSubchain>>();
            try
            {
                MyLog.DalSqlite.Print.Debug("Begin GetList");
                // Builds the projection from the listed columns joined by commas, or * when none
                // are given. The trailing comma is trimmed, so {ExtraideaId, Tag} gives "SELECT
                // ExtraideaId,Tag".
                sqlString.Append("SELECT ");
                if (columns == null || columns.Length == 0)
                {
                    sqlString.Append("*");
                }
                else
                {
                    foreach (EExtraidea column in columns)
                    {
                        sqlString.Append(column.ToString() + ",");
                    }
                    if (sqlString.ToString().EndsWith(","))
                    {
                        sqlString.Remove(sqlString.Length - 1, 1);
                    }
                }
                sqlString.Append(" FROM [ExtraIdea] ");
                // A null or empty wheres adds no filter, and the GROUP BY, ORDER BY and LIMIT text
                // follows the table name directly.
                if (!string.IsNullOrEmpty(wheres))
                {
                    sqlString.Append(wheres);
                }
                sqlString.Append(DbTools.GroupToString(group));
                sqlString.Append(DbTools.SortToString(sorts));
                sqlString.Append(DbTools.LimitToString(limit));

                // There is one flag per model field, saying whether that column was selected. All
                // flags start true when no columns are given and false otherwise. Reading a column
                // missing from a projected reader would throw, so each field is read only when its
                // flag is set.
                bool isGetExtraideauuid = (columns == null || columns.Length == 0),
                    isGetExtraideaId = isGetExtraideauuid, isGetPlanuuid = isGetExtraideauuid, isGetCpcPlanId = isGetExtraideauuid, isGetGroupuuid = isGetExtraideauuid, isGetGroupId = isGetExtraideauuid, isGetIsNew = isGetExtraideauuid, isGetTag = isGetExtraideauuid, isGetLocalState = isGetExtraideauuid, isGetPause = isGetExtraideauuid, isGetPauseTag = isGetExtraideauuid,
                    isGetPauseBackup = isGetExtraideauuid, isGetSubchainStatus = isGetExtraideauuid, isGetPicStatus = isGetExtraideauuid, isGetCreateTime = isGetExtraideauuid, isGetUpdateTime = isGetExtraideauuid, isGetDeviceType = isGetExtraideauuid, isGetValidity = isGetExtraideauuid, isGetShadowPicStatus = isGetExtraideauuid, isGetShadowSubchainStatus = isGetExtraideauuid, isGetSubchainAuditFailedReason = isGetExtraideauuid, isGetPicAuditFailedReason = isGetExtraideauuid;
                // Listing a column sets its flag, and duplicates are harmless. Extraideauuid
                // should be among the columns: without it the id is never read, yet dic and the
                // child IN list still use that id as their key.
                if (columns != null && columns.Length > 0)
                {
                    foreach (EExtraidea column in columns)
                    {
                        switch (column)
                        {
                            case EExtraidea.Extraideauuid: isGetExtraideauuid = true; break;
                            case EExtraidea.ExtraideaId: isGetExtraideaId = true; break;
                            case EExtraidea.Planuuid: isGetPlanuuid = true; break;
                            case EExtraidea.CpcPlanId: isGetCpcPlanId = true; break;
                            case EExtraidea.Groupuuid: isGetGroupuuid = true; break;
                            case EExtraidea.GroupId: isGetGroupId = true; break;
                            case EExtraidea.IsNew: isGetIsNew = true; break;
                            case EExtraidea.Tag: isGetTag = true; break;
                            case EExtraidea.LocalState: isGetLocalState = true; break;
                            case EExtraidea.Pause: isGetPause = true; break;
                            case EExtraidea.PauseTag: isGetPauseTag = true; break;
                            case EExtraidea.PauseBackup: isGetPauseBackup = true; break;
                            case EExtraidea.SubchainStatus: isGetSubchainStatus = true; break;
                            case EExtraidea.PicStatus: isGetPicStatus = true; break;
                            case EExtraidea.CreateTime: isGetCreateTime = true; break;
                            case EExtraidea.UpdateTime: isGetUpdateTime = true; break;
                            case EExtraidea.DeviceType: isGetDeviceType = true; break;
                            case EExtraidea.Validity: isGetValidity = true; break;
                            case EExtraidea.ShadowPicStatus: isGetShadowPicStatus = true; break;
                            case EExtraidea.ShadowSubchainStatus: isGetShadowSubchainStatus = true; break;
                            case EExtraidea.SubchainAuditFailedReason: isGetSubchainAuditFailedReason = true; break;
                            case EExtraidea.PicAuditFailedReason: isGetPicAuditFailedReason = true; break;
                        }
                    }
                }
                SQLiteConnection conn = ManagerConnection.GetSQLiteConnection(key);
                using (SQLiteDataReader reader = ManagerSqlite.GetSQLiteDataReader(key, sqlString.ToString()))
                {
                    while (reader != null && reader.Read())
                    {
                        MExtraidea model = new MExtraidea();
                        if (isGetExtraideauuid) model.Extraideauuid = MyConvert.ToString(reader[EExtraidea.Extraideauuid.ToString()]);
                        if (isGetExtraideaId) model.ExtraideaId = MyConvert.ToLong(reader[EExtraidea.ExtraideaId.ToString()]);
                        if (isGetPlanuuid) model.Planuuid = MyConvert.ToString(reader[EExtraidea.Planuuid.ToString()]);
                        if (isGetCpcPlanId) model.CpcPlanId = MyConvert.ToLong(reader[EExtraidea.CpcPlanId.ToString()]);
                        if (isGetGroupuuid) model.Groupuuid = MyConvert.ToString(reader[EExtraidea.Groupuuid.ToString()]);
                        if (isGetGroupId) model.GroupId = MyConvert.ToLong(reader[EExtraidea.GroupId.ToString()]);
                        if (isGetIsNew) model.IsNew = MyConvert.ToShort(reader[EExtraidea.IsNew.ToString()]);
                        if (isGetTag) model.Tag = (OnlineType)MyConvert.ToShort(reader[EExtraidea.Tag.ToString()]);
                        if (isGetLocalState) model.LocalState = (ErrorCode)MyConvert.ToShort(reader[EExtraidea.LocalState.ToString()]);
                        if (isGetPause) model.Pause = MyConvert.ToBool(reader[EExtraidea.Pause.ToString()]);
                        if (isGetPauseTag) model.PauseTag = (ColumnState)MyConvert.ToShort(reader[EExtraidea.PauseTag.ToString()]);
                        if (isGetPauseBackup) model.PauseBackup = MyConvert.ToBool(reader[EExtraidea.PauseBackup.ToString()]);
                        if (isGetSubchainStatus) model.SubchainStatus = (StatusAll)MyConvert.ToShort(reader[EExtraidea.SubchainStatus.ToString()]);
                        if (isGetPicStatus) model.PicStatus = (StatusAll)MyConvert.ToShort(reader[EExtraidea.PicStatus.ToString()]);
                        if (isGetCreateTime) model.CreateTime = MyConvert.ToDateTime(reader[EExtraidea.CreateTime.ToString()]);
                        if (isGetUpdateTime) model.UpdateTime = MyConvert.ToDateTime(reader[EExtraidea.UpdateTime.ToString()]);
                        if (isGetDeviceType) model.DeviceType = MyConvert.ToShort(reader[EExtraidea.DeviceType.ToString()]);
                        if (isGetValidity) model.Validity = MyConvert.ToShort(reader[EExtraidea.Validity.ToString()]);
                        if (isGetShadowPicStatus) model.ShadowPicStatus = (StatusAll)MyConvert.ToShort(reader[EExtraidea.ShadowPicStatus.ToString()]);
                        if (isGetShadowSubchainStatus) model.ShadowSubchainStatus = (StatusAll)MyConvert.ToShort(reader[EExtraidea.ShadowSubchainStatus.ToString()]);
                        if (isGetSubchainAuditFailedReason) model.SubchainAuditFailedReason = MyConvert.ToString(reader[EExtraidea.SubchainAuditFailedReason.ToString()]);
                        if (isGetPicAuditFailedReason) model.PicAuditFailedReason = MyConvert.ToString(reader[EExtraidea.PicAuditFailedReason.ToString()]);

                        dic.Add(model.Extraideauuid, model);
                        extraideauuidlist.Add(model.Extraideauuid);
                    }
                }
                // The child queries always select every column. The column arrays below only
                // decide which values are copied into the models, and the parent ids still form
                // the IN list.
                sqlString = new StringBuilder("SELECT ExtraideaPic.* FROM [ExtraideaPic] ");
                sqlString.Append(@"WHERE " + EExtraidea.Extraideauuid.ToString() + " in (" + ToSqlInList(extraideauuidlist) + ")");
                bool isGetPicExtraideauuid = (picColumns == null || picColumns.Length == 0),
                    isGetPicuuid = isGetPicExtraideauuid, isGetPicId = isGetPicExtraideauuid, isGetPic = isGetPicExtraideauuid, isGetPicBackup = isGetPicExtraideauuid, isGetPicTag = isGetPicExtraideauuid, isGetPicUrl = isGetPicExtraideauuid, isGetPicUrlBackup = isGetPicExtraideauuid, isGetPicUrlTag = isGetPicExtraideauuid, isGetPicCdnUrl = isGetPicExtraideauuid;
                // A null or empty picColumns leaves every picture flag true from the line above. A
                // non-empty array turns on only the fields it lists.
                if (picColumns != null)
                {
                    foreach (EExtraideaPic column in picColumns)
                    {
                        switch (column)
                        {
                            case EExtraideaPic.Extraideauuid: isGetPicExtraideauuid = true; break;
                            case EExtraideaPic.Picuuid: isGetPicuuid = true; break;
                            case EExtraideaPic.PicId: isGetPicId = true; break;
                            case EExtraideaPic.Pic: isGetPic = true; break;
                            case EExtraideaPic.PicBackup: isGetPicBackup = true; break;
                            case EExtraideaPic.PicTag: isGetPicTag = true; break;
                            case EExtraideaPic.PicUrl: isGetPicUrl = true; break;
                            case EExtraideaPic.PicUrlBackup: isGetPicUrlBackup = true; break;
                            case EExtraideaPic.PicUrlTag: isGetPicUrlTag = true; break;
                            case EExtraideaPic.PicCdnUrl: isGetPicCdnUrl = true; break;
                        }
                    }
                }

                dicpiclist = new Dictionary<string, List<MExtraideaPic>>();
                using (SQLiteDataReader reader = ManagerSqlite.GetSQLiteDataReader(key, sqlString.ToString()))
                {
                    while (reader != null && reader.Read())
                    {
                        List<MExtraideaPic> piclist = new List<MExtraideaPic>();
                        MExtraideaPic picmodel = new MExtraideaPic();
                        if (isGetPicExtraideauuid) picmodel.Extraideauuid = MyConvert.ToString(reader[EExtraideaPic.Extraideauuid.ToString()]);
                        if (isGetPicuuid) picmodel.Picuuid = MyConvert.ToString(reader[EExtraideaPic.Picuuid.ToString()]);
                        if (isGetPicId) picmodel.PicId = MyConvert.ToLong(reader[EExtraideaPic.PicId.ToString()]);
                        if (isGetPic) picmodel.Pic = MyConvert.ToString(reader[EExtraideaPic.Pic.ToString()]);
                        if (isGetPicBackup) picmodel.PicBackup = MyConvert.ToString(reader[EExtraideaPic.PicBackup.ToString()]);
                        if (isGetPicTag) picmodel.PicTag = (ColumnState)MyConvert.ToShort(reader[EExtraideaPic.PicTag.ToString()]);
                        if (isGetPicUrl) picmodel.PicUrl = MyConvert.ToString(reader[EExtraideaPic.PicUrl.ToString()]);
                        if (isGetPicUrlBackup) picmodel.PicUrlBackup = MyConvert.ToString(reader[EExtraideaPic.PicUrlBackup.ToString()]);
                        if (isGetPicUrlTag) picmodel.PicUrlTag = (ColumnState)MyConvert.ToShort(reader[EExtraideaPic.PicUrlTag.ToString()]);
                        if (isGetPicCdnUrl) picmodel.PicCdnUrl = MyConvert.ToString(reader[EExtraideaPic.PicCdnUrl.ToString()]);

                        piclist.Add(picmodel);
                        // Pictures are keyed by the copied Extraideauuid, so picColumns should
                        // include it when given. As in the other overload, a second picture for
                        // the same idea makes Add throw, and the method returns an empty list.
                        dicpiclist.Add(piclist[0].Extraideauuid, piclist);
                    }
                }

                sqlString = new StringBuilder("SELECT ExtraideaSubchain.* FROM [ExtraideaSubchain] ");
                sqlString.Append(@"WHERE " + EExtraidea.Extraideauuid.ToString() + " in (" + ToSqlInList(extraideauuidlist) + ")");
                dicsubchainlist = new Dictionary<string, List<MExtraideaSubchain>>();
                bool isGetSubchainExtraideauuid = (subchainColumns == null || subchainColumns.Length == 0),
                    isGetSubchainuuid = isGetSubchainExtraideauuid, isGetSubchainId = isGetSubchainExtraideauuid, isGetName = isGetSubchainExtraideauuid, isGetNameBackup = isGetSubchainExtraideauuid, isGetNameTag = isGetSubchainExtraideauuid, isGetUrl = isGetSubchainExtraideauuid, isGetUrlBackup = isGetSubchainExtraideauuid, isGetUrlTag = isGetSubchainExtraideauuid, isGetRank = isGetSubchainExtraideauuid;
                // The loop runs only when subchainColumns is non-empty, because the flags start
                // false in exactly that case.
                if (!isGetSubchainExtraideauuid)
                {
                    foreach (EExtraideaSubchain column in subchainColumns)
                    {
                        switch (column)
                        {
                            case EExtraideaSubchain.Extraideauuid: isGetSubchainExtraideauuid = true; break;
                            case EExtraideaSubchain.Subchainuuid: isGetSubchainuuid = true; break;
                            case EExtraideaSubchain.SubchainId: isGetSubchainId = true; break;
                            case EExtraideaSubchain.Name: isGetName = true; break;
                            case EExtraideaSubchain.NameBackup: isGetNameBackup = true; break;
                            case EExtraideaSubchain.NameTag: isGetNameTag = true; break;
                            case EExtraideaSubchain.Url: isGetUrl = true; break;
                            case EExtraideaSubchain.UrlBackup: isGetUrlBackup = true; break;
                            case EExtraideaSubchain.UrlTag: isGetUrlTag = true; break;
                            case EExtraideaSubchain.Rank: isGetRank = true; break;
                        }

                    }
                }
                using (SQLiteDataReader reader = ManagerSqlite.GetSQLiteDataReader(key, sqlString.ToString()))
                {
                    while (reader != null && reader.Read())
                    {
                        MExtraideaSubchain submodel = new MExtraideaSubchain();
                        if (isGetSubchainExtraideauuid) submodel.Extraideauuid = MyConvert.ToString(reader[EExtraideaSubchain.Extraideauuid.ToString()]);
                        if (isGetSubchainuuid) submodel.Subchainuuid = MyConvert.ToString(reader[EExtraideaSubchain.Subchainuuid.ToString()]);
                        if (isGetSubchainId) submodel.SubchainId = MyConvert.ToLong(reader[EExtraideaSubchain.SubchainId.ToString()]);
                        if (isGetName) submodel.Name = MyConvert.ToString(reader[EExtraideaSubchain.Name.ToString()]);
                        if (isGetNameBackup) submodel.NameBackup = MyConvert.ToString(reader[EExtraideaSubchain.NameBackup.ToString()]);
                        if (isGetNameTag) submodel.NameTag = (ColumnState)MyConvert.ToShort(reader[EExtraideaSubchain.NameTag.ToString()]);
                        if (isGetUrl) submodel.Url = MyConvert.ToString(reader[EExtraideaSubchain.Url.ToString()]);
                        if (isGetUrlBackup) submodel.UrlBackup = MyConvert.ToString(reader[EExtraideaSubchain.UrlBackup.ToString()]);
                        if (isGetUrlTag) submodel.UrlTag = (ColumnState)MyConvert.ToShort(reader[EExtraideaSubchain.UrlTag.ToString()]);
                        if (isGetRank) submodel.Rank = MyConvert.ToInt(reader[EExtraideaSubchain.Rank.ToString()]);

                        // Subchains are grouped by the copied Extraideauuid, so a non-empty
                        // subchainColumns needs that column too, or no subchain can reach its
                        // idea.
                        if (dicsubchainlist.ContainsKey(submodel.Extraideauuid))
                        {
                            dicsubchainlist[submodel.Extraideauuid].Add(submodel);
                        }
                        else
                        {
                            List<MExtraideaSubchain> subchainlist = new List<MExtraideaSubchain>();
                            subchainlist.Add(submodel);
                            dicsubchainlist.Add(submodel.Extraideauuid, subchainlist);
                        }
                    }
                }

                foreach (string extraideauuid in extraideauuidlist)
                {
                    if (dicpiclist.ContainsKey(extraideauuid))
                    {
                        dic[extraideauuid].PicList = dicpiclist[extraideauuid];
                    }
                    if (dicsubchainlist.ContainsKey(extraideauuid))
                    {
                        dic[extraideauuid].SubchainList = dicsubchainlist[extraideauuid];
                    }
                    list.Add(dic[extraideauuid]);
                }
            }
            catch (Exception ex)
            {
                // As in the other overload, the error is only logged. A partial or empty list is
                // returned instead of an exception.
                MyLog.DalSqlite.Print.Error(ex.Message);
            }
            finally
            {
                dicsubchainlist = null;
                dicpiclist = null;
                dic = null;
                extraideauuidlist = null;
                sqlString = null;
            }
            return list;
        }
        #endregion

        #region 写入
        /// <summary>
        /// 插入创意
        /// </summary>
        /// <param name="key"></param>
        /// <param name="list"></param>
        /// <returns></returns>
        public List<MExtraidea> Insert(DBKey key, List<MExtraidea> list, AsyncCallback InsertAsyncCallbackEvent)
        {
            // Null or empty input returns a new empty list without touching the database or
            // calling the callback.
            if (list == null || list.Count < 1)
            {
                return new List<MExtraidea>();
            }

            MyLog.DalSqlite.Print.Debug("Begin Insert Extraidea");

            //异步事件
            InsertAsyncCallbackEventResult result = new InsertAsyncCallbackEventResult();
            // result tracks progress. Totality is the input count, and CurrentNumber rises once
            // per inserted idea, but only while a callback is given.
            result.State = InsertAsyncCallbackEventResult.StateType.Start;
            result.Totality = list.Count;

            SQLiteConnection conn = ManagerConnection.GetSQLiteConnection(key);
            // The transaction holds the shared connection's monitor, as a DbContext's does, through the
            // group counts that follow its commit, so a transaction that holds it on another thread (the
            // star level limits written after a download) neither joins nor ends them.
            lock (conn)
            {
            // All three tables are written in one transaction, so a failure anywhere rolls back
            // every subchain, picture and idea written by this call.
            using (DbTransaction ts = conn.BeginTransaction())
            {
                try
                {
                    #region 修改相关分组状态
                    // Collects the groups whose ideas were inserted, each once, for the count
                    // refresh after commit.
                    List<string> groupuuids = new List<string>();
                    #endregion
                    #region 字段名
                    StringBuilder sqlExtraidea = new StringBuilder();
                    StringBuilder sqlExtraideaSubchain = new StringBuilder();

                    StringBuilder sqlExtraideaPic = new StringBuilder();

                    // Column names are the enum members' names and also serve as parameter names,
                    // so each "@Column" placeholder in the statements below matches a
                    // SQLiteParameter added later under the same string.
                    string extraideauuid = EExtraidea.Extraideauuid.ToString(),
                        extraideaId = EExtraidea.ExtraideaId.ToString(),
                        planuuid = EExtraidea.Planuuid.ToString(),
                        cpcplanId = EExtraidea.CpcPlanId.ToString(),
                        groupuuid = EExtraidea.Groupuuid.ToString(),
                        groupId = EExtraidea.GroupId.ToString(),
                        isNew = EExtraidea.IsNew.ToString(),
                        tag = EExtraidea.Tag.ToString(),
                        localState = EExtraidea.LocalState.ToString(),
                        pause = EExtraidea.Pause.ToString(),
                        pauseTag = EExtraidea.PauseTag.ToString(),
                        pauseBackup = EExtraidea.PauseBackup.ToString(),
                        subchainStatus = EExtraidea.SubchainStatus.ToString(),
                        picStatus = EExtraidea.PicStatus.ToString(),
                        createTime = EExtraidea.CreateTime.ToString(),
                        updateTime = EExtraidea.UpdateTime.ToString(),
                        deviceType = EExtraidea.DeviceType.ToString(),
                        validity = EExtraidea.Validity.ToString(),
                        shadowPicStatus = EExtraidea.ShadowPicStatus.ToString(),
                        shadowSubchainStatus = EExtraidea.ShadowSubchainStatus.ToString(),
                        subchainAFR = EExtraidea.SubchainAuditFailedReason.ToString(),
                        picAFR = EExtraidea.PicAuditFailedReason.ToString(),
                        extraideaPicPicId = EExtraideaPic.PicId.ToString(),
                        extraideaPicPicuuid = EExtraideaPic.Picuuid.ToString(),
                        extraideaPicPic = EExtraideaPic.Pic.ToString(),
                        extraideaPicPicBackup = EExtraideaPic.PicBackup.ToString(),
                        extraideaPicPicTag = EExtraideaPic.PicTag.ToString(),
                        extraideaPicPicUrl = EExtraideaPic.PicUrl.ToString(),
                        extraideaPicPicUrlBackup = EExtraideaPic.PicUrlBackup.ToString(),
                        extraideaPicPicUrlTag = EExtraideaPic.PicUrlTag.ToString(),
                        extraideaPicPicCdnUrl = EExtraideaPic.PicCdnUrl.ToString(),
                        extraideaSubchainSubchainId = EExtraideaSubchain.SubchainId.ToString(),
                        extraideaSubchainSubchainuuid = EExtraideaSubchain.Subchainuuid.ToString(),
                        extraideaSubchainName = EExtraideaSubchain.Name.ToString(),
                        extraideaSubchainNameBackup = EExtraideaSubchain.NameBackup.ToString(),
                        extraideaSubchainNamenameTag = EExtraideaSubchain.NameTag.ToString(),
                        extraideaSubchainUrl = EExtraideaSubchain.Url.ToString(),
                        extraideaSubchainUrlBackup = EExtraideaSubchain.UrlBackup.ToString(),
                        extraideaSubchainUrlTag = EExtraideaSubchain.UrlTag.ToString(),
                        extraideaSubchainRank = EExtraideaSubchain.Rank.ToString();
                    #endregion




                    #region 创意图片
                    // The picture and subchain INSERTs both write the idea id under
                    // EExtraidea.Extraideauuid's name, so that member's name must also be the id
                    // column of the child tables.
                    sqlExtraideaPic.Append("INSERT INTO [ExtraideaPic] (");
                    sqlExtraideaPic.Append(extraideauuid + ",");
                    sqlExtraideaPic.Append(extraideaPicPicId + ",");
                    sqlExtraideaPic.Append(extraideaPicPicuuid + ",");
                    sqlExtraideaPic.Append(extraideaPicPic + ",");
                    sqlExtraideaPic.Append(extraideaPicPicBackup + ",");
                    sqlExtraideaPic.Append(extraideaPicPicTag + ",");
                    sqlExtraideaPic.Append(extraideaPicPicUrl + ",");
                    sqlExtraideaPic.Append(extraideaPicPicUrlBackup + ",");
                    sqlExtraideaPic.Append(extraideaPicPicUrlTag + ",");
                    sqlExtraideaPic.Append(extraideaPicPicCdnUrl);
                    sqlExtraideaPic.Append(") VALUES (");
                    sqlExtraideaPic.Append("@" + extraideauuid + ",");
                    sqlExtraideaPic.Append("@" + extraideaPicPicId + ",");
                    sqlExtraideaPic.Append("@" + extraideaPicPicuuid + ",");
                    sqlExtraideaPic.Append("@" + extraideaPicPic + ",");
                    sqlExtraideaPic.Append("@" + extraideaPicPicBackup + ",");
                    sqlExtraideaPic.Append("@" + extraideaPicPicTag + ",");
                    sqlExtraideaPic.Append("@" + extraideaPicPicUrl + ",");
                    sqlExtraideaPic.Append("@" + extraideaPicPicUrlBackup + ",");
                    sqlExtraideaPic.Append("@" + extraideaPicPicUrlTag + ",");
                    sqlExtraideaPic.Append("@" + extraideaPicPicCdnUrl);
                    sqlExtraideaPic.Append(");");
                    #endregion

                    #region 创意子链
                    sqlExtraideaSubchain.Append("INSERT INTO [ExtraideaSubchain] (");
                    sqlExtraideaSubchain.Append(extraideauuid + ",");
                    sqlExtraideaSubchain.Append(extraideaSubchainSubchainId + ",");
                    sqlExtraideaSubchain.Append(extraideaSubchainSubchainuuid + ",");
                    sqlExtraideaSubchain.Append(extraideaSubchainName + ",");
                    sqlExtraideaSubchain.Append(extraideaSubchainNameBackup + ",");
                    sqlExtraideaSubchain.Append(extraideaSubchainNamenameTag + ",");
                    sqlExtraideaSubchain.Append(extraideaSubchainUrl + ",");
                    sqlExtraideaSubchain.Append(extraideaSubchainUrlBackup + ",");
                    sqlExtraideaSubchain.Append(extraideaSubchainUrlTag + ",");
                    sqlExtraideaSubchain.Append(extraideaSubchainRank);
                    sqlExtraideaSubchain.Append(") VALUES (");
                    sqlExtraideaSubchain.Append("@" + extraideauuid + ",");
                    sqlExtraideaSubchain.Append("@" + extraideaSubchainSubchainId + ",");
                    sqlExtraideaSubchain.Append("@" + extraideaSubchainSubchainuuid + ",");
                    sqlExtraideaSubchain.Append("@" + extraideaSubchainName + ",");
                    sqlExtraideaSubchain.Append("@" + extraideaSubchainNameBackup + ",");
                    sqlExtraideaSubchain.Append("@" + extraideaSubchainNamenameTag + ",");
                    sqlExtraideaSubchain.Append("@" + extraideaSubchainUrl + ",");
                    sqlExtraideaSubchain.Append("@" + extraideaSubchainUrlBackup + ",");
                    sqlExtraideaSubchain.Append("@" + extraideaSubchainUrlTag + ",");
                    sqlExtraideaSubchain.Append("@" + extraideaSubchainRank);
                    sqlExtraideaSubchain.Append(");");
                    #endregion


                    // Subchains are written first. This pass also gives a new UUIDGenerator id to
                    // any model that lacks one, so the picture and idea passes later find the id
                    // already set and reuse it, and all three tables get the same id.
                    using (SQLiteCommand comm = new SQLiteCommand())
                    {
                        #region 创意子链
                        comm.Connection = conn;
                        comm.CommandText = sqlExtraideaSubchain.ToString();
                        // Parameters are bound by name, so the order they are added in need not
                        // follow the column list. Each placeholder still needs exactly one
                        // parameter.
                        comm.Parameters.Add(new SQLiteParameter(extraideauuid));
                        comm.Parameters.Add(new SQLiteParameter(extraideaSubchainSubchainId));
                        comm.Parameters.Add(new SQLiteParameter(extraideaSubchainSubchainuuid));
                        comm.Parameters.Add(new SQLiteParameter(extraideaSubchainName));
                        comm.Parameters.Add(new SQLiteParameter(extraideaSubchainNameBackup));
                        comm.Parameters.Add(new SQLiteParameter(extraideaSubchainNamenameTag));
                        comm.Parameters.Add(new SQLiteParameter(extraideaSubchainUrl));
                        comm.Parameters.Add(new SQLiteParameter(extraideaSubchainUrlBackup));
                        comm.Parameters.Add(new SQLiteParameter(extraideaSubchainUrlTag));
                        comm.Parameters.Add(new SQLiteParameter(extraideaSubchainRank));
                        // The statement is prepared once. Each subchain after that only rebinds
                        // the values and runs it again.
                        comm.Prepare();
                        #endregion

                        foreach (MExtraidea model in list)
                        {
                            // This line runs for every model, even one without subchains, which is
                            // what sets the id before the other passes. It changes the model in
                            // the caller's list, and the returned list is that same list with
                            // these ids filled in.
                            if (string.IsNullOrEmpty(model.Extraideauuid)) model.Extraideauuid = MyConvert.ToString(UUIDGenerator.NewUUID(key, UUIDGeneratorType.Extraidea));
                            #region 创意子链
                            // SubchainList, and PicList in the next pass, are iterated without a
                            // null check, so each model must carry lists; empty ones are fine. A
                            // null list throws, and the whole insert is rolled back.
                            foreach (var submodel in model.SubchainList)
                            {
                                comm.Parameters[extraideauuid].Value = MyConvert.ToString(string.IsNullOrEmpty(model.Extraideauuid)
                                ? UUIDGenerator.NewUUID(key, UUIDGeneratorType.Extraidea) : model.Extraideauuid);
                                comm.Parameters[extraideaSubchainSubchainId].Value = submodel.SubchainId;
                                // A missing subchain id gets a new GUID from DbTools. The model's
                                // Subchainuuid is not updated, so the caller cannot read that id
                                // back from the model.
                                comm.Parameters[extraideaSubchainSubchainuuid].Value = MyConvert.ToString(string.IsNullOrEmpty(submodel.Subchainuuid)
                                ? DbTools.NewGuid() : submodel.Subchainuuid);
                                comm.Parameters[extraideaSubchainName].Value = submodel.Name;
                                comm.Parameters[extraideaSubchainNameBackup].Value = submodel.NameBackup;
                                comm.Parameters[extraideaSubchainNamenameTag].Value = (int)submodel.NameTag;
                                // Url passes through MyTools.GetFormatUrl before it is stored,
                                // while UrlBackup is stored as given. Tags are stored as their int
                                // values.
                                comm.Parameters[extraideaSubchainUrl].Value = MyTools.GetFormatUrl(submodel.Url);
                                comm.Parameters[extraideaSubchainUrlBackup].Value = submodel.UrlBackup;
                                comm.Parameters[extraideaSubchainUrlTag].Value = (int)submodel.UrlTag;
                                comm.Parameters[extraideaSubchainRank].Value = submodel.Rank;
                                comm.ExecuteNonQuery();
                            }
                            #endregion
                        }
                    }


                    // Pictures use a second command on the same connection, with their own named
                    // parameters, filled for each picture in the same way as the subchains.
                    using (SQLiteCommand comm = new SQLiteCommand())
                    {
                        #region 创意图片
                        comm.Connection = conn;
                        comm.CommandText = sqlExtraideaPic.ToString();
                        comm.Parameters.Add(new SQLiteParameter(extraideauuid));
                        comm.Parameters.Add(new SQLiteParameter(extraideaPicPicuuid));
                        comm.Parameters.Add(new SQLiteParameter(extraideaPicPicId));
                        comm.Parameters.Add(new SQLiteParameter(extraideaPicPic));
                        comm.Parameters.Add(new SQLiteParameter(extraideaPicPicBackup));
                        comm.Parameters.Add(new SQLiteParameter(extraideaPicPicTag));
                        comm.Parameters.Add(new SQLiteParameter(extraideaPicPicUrl));
                        comm.Parameters.Add(new SQLiteParameter(extraideaPicPicUrlBackup));
                        comm.Parameters.Add(new SQLiteParameter(extraideaPicPicUrlTag));
                        comm.Parameters.Add(new SQLiteParameter(extraideaPicPicCdnUrl));
                        foreach (MExtraidea model in list)
                        {
                            foreach (var picmodel in model.PicList)
                            {
                                comm.Parameters[extraideauuid].Value = MyConvert.ToString(string.IsNullOrEmpty(model.Extraideauuid)
                                ? UUIDGenerator.NewUUID(key, UUIDGeneratorType.Extraidea) : model.Extraideauuid);
                                comm.Parameters[extraideaPicPicId].Value = picmodel.PicId;
                                comm.Parameters[extraideaPicPicuuid].Value = MyConvert.ToString(string.IsNullOrEmpty(picmodel.Picuuid)
                                ? DbTools.NewGuid() : picmodel.Picuuid);
                                comm.Parameters[extraideaPicPic].Value = picmodel.Pic;
                                comm.Parameters[extraideaPicPicBackup].Value = picmodel.PicBackup;
                                comm.Parameters[extraideaPicPicTag].Value = (int)picmodel.PicTag;
                                comm.Parameters[extraideaPicPicUrl].Value = MyTools.GetFormatUrl(picmodel.PicUrl);
                                comm.Parameters[extraideaPicPicUrlBackup].Value = picmodel.PicUrlBackup;
                                comm.Parameters[extraideaPicPicUrlTag].Value = (int)picmodel.PicUrlTag;
                                comm.Parameters[extraideaPicPicCdnUrl].Value = picmodel.PicCdnUrl;

                                comm.ExecuteNonQuery();
                            }
                        }
                        #endregion
                    }

                    #region 创意
                    sqlExtraidea.Append("INSERT INTO [Extraidea] (");
                    sqlExtraidea.Append(extraideauuid + ",");
                    sqlExtraidea.Append(extraideaId + ",");
                    sqlExtraidea.Append(planuuid + ",");
                    sqlExtraidea.Append(cpcplanId + ",");
                    sqlExtraidea.Append(groupuuid + ",");
                    sqlExtraidea.Append(groupId + ",");
                    sqlExtraidea.Append(isNew + ",");
                    sqlExtraidea.Append(tag + ",");
                    sqlExtraidea.Append(localState + ",");
                    sqlExtraidea.Append(pause + ",");
                    sqlExtraidea.Append(pauseTag + ",");
                    sqlExtraidea.Append(pauseBackup + ",");
                    sqlExtraidea.Append(subchainStatus + ",");
                    sqlExtraidea.Append(picStatus + ",");
                    sqlExtraidea.Append(createTime + ",");
                    sqlExtraidea.Append(updateTime + ",");
                    sqlExtraidea.Append(deviceType + ",");
                    sqlExtraidea.Append(validity + ",");
                    sqlExtraidea.Append(shadowPicStatus + ",");
                    sqlExtraidea.Append(shadowSubchainStatus + ",");
                    sqlExtraidea.Append(subchainAFR + ",");
                    sqlExtraidea.Append(picAFR);
                    sqlExtraidea.Append(") VALUES (");
                    sqlExtraidea.Append("@" + extraideauuid + ",");
                    sqlExtraidea.Append("@" + extraideaId + ",");
                    sqlExtraidea.Append("@" + planuuid + ",");
                    sqlExtraidea.Append("@" + cpcplanId + ",");
                    sqlExtraidea.Append("@" + groupuuid + ",");
                    sqlExtraidea.Append("@" + groupId + ",");
                    sqlExtraidea.Append("@" + isNew + ",");
                    sqlExtraidea.Append("@" + tag + ",");
                    sqlExtraidea.Append("@" + localState + ",");
                    sqlExtraidea.Append("@" + pause + ",");
                    sqlExtraidea.Append("@" + pauseTag + ",");
                    sqlExtraidea.Append("@" + pauseBackup + ",");
                    sqlExtraidea.Append("@" + subchainStatus + ",");
                    sqlExtraidea.Append("@" + picStatus + ",");
                    sqlExtraidea.Append("@" + createTime + ",");
                    sqlExtraidea.Append("@" + updateTime + ",");
                    sqlExtraidea.Append("@" + deviceType + ",");
                    sqlExtraidea.Append("@" + validity + ",");
                    sqlExtraidea.Append("@" + shadowPicStatus + ",");
                    sqlExtraidea.Append("@" + shadowSubchainStatus + ",");
                    sqlExtraidea.Append("@" + subchainAFR + ",");
                    sqlExtraidea.Append("@" + picAFR);
                    sqlExtraidea.Append(");");
                    #endregion

                    // The idea command is prepared once and run again for each model with new
                    // values, like the subchain command.
                    using (SQLiteCommand comm = new SQLiteCommand())
                    {
                        comm.Connection = conn;
                        comm.CommandText = sqlExtraidea.ToString();
                        comm.Parameters.Add(new SQLiteParameter(extraideauuid));
                        comm.Parameters.Add(new SQLiteParameter(groupuuid));
                        comm.Parameters.Add(new SQLiteParameter(planuuid));
                        comm.Parameters.Add(new SQLiteParameter(cpcplanId));
                        comm.Parameters.Add(new SQLiteParameter(groupId));
                        comm.Parameters.Add(new SQLiteParameter(extraideaId));
                        comm.Parameters.Add(new SQLiteParameter(isNew));
                        comm.Parameters.Add(new SQLiteParameter(tag));
                        comm.Parameters.Add(new SQLiteParameter(localState));
                        comm.Parameters.Add(new SQLiteParameter(pause));
                        comm.Parameters.Add(new SQLiteParameter(pauseTag));
                        comm.Parameters.Add(new SQLiteParameter(pauseBackup));
                        comm.Parameters.Add(new SQLiteParameter(subchainStatus));
                        comm.Parameters.Add(new SQLiteParameter(picStatus));
                        comm.Parameters.Add(new SQLiteParameter(createTime));
                        comm.Parameters.Add(new SQLiteParameter(updateTime));
                        comm.Parameters.Add(new SQLiteParameter(deviceType));
                        comm.Parameters.Add(new SQLiteParameter(validity));
                        comm.Parameters.Add(new SQLiteParameter(shadowPicStatus));
                        comm.Parameters.Add(new SQLiteParameter(shadowSubchainStatus));
                        comm.Parameters.Add(new SQLiteParameter(subchainAFR));
                        comm.Parameters.Add(new SQLiteParameter(picAFR));
                        comm.Prepare();

                        // Ideas are inserted in list order, and progress is counted in that same
                        // order.
                        foreach (MExtraidea model in list)
                        {
                            comm.Parameters[extraideauuid].Value = MyConvert.ToString(string.IsNullOrEmpty(model.Extraideauuid)
                                ? UUIDGenerator.NewUUID(key, UUIDGeneratorType.Extraidea) : model.Extraideauuid);
                            comm.Parameters[groupuuid].Value = model.Groupuuid;
                            comm.Parameters[planuuid].Value = model.Planuuid;
                            comm.Parameters[cpcplanId].Value = model.CpcPlanId;
                            comm.Parameters[groupId].Value = model.GroupId;
                            comm.Parameters[extraideaId].Value = model.ExtraideaId;
                            // IsNew is derived from Tag, not taken from the model: a Tag of
                            // WillAdd or AddFailed stores 1, and any other Tag stores 0.
                            comm.Parameters[isNew].Value = model.Tag == OnlineType.WillAdd || model.Tag == OnlineType.AddFailed ? 1 : 0;
                            comm.Parameters[tag].Value = (int)model.Tag;
                            comm.Parameters[localState].Value = (int)model.LocalState;
                            comm.Parameters[pause].Value = model.Pause;
                            comm.Parameters[pauseTag].Value = (int)model.PauseTag;
                            comm.Parameters[pauseBackup].Value = model.PauseBackup;
                            comm.Parameters[subchainStatus].Value = (int)model.SubchainStatus;
                            comm.Parameters[picStatus].Value = (int)model.PicStatus;
                            comm.Parameters[createTime].Value = model.CreateTime;
                            comm.Parameters[updateTime].Value = model.UpdateTime;
                            comm.Parameters[deviceType].Value = model.DeviceType;
                            comm.Parameters[validity].Value = model.Validity;
                            comm.Parameters[shadowPicStatus].Value = (int)model.ShadowPicStatus;
                            comm.Parameters[shadowSubchainStatus].Value = (int)model.ShadowSubchainStatus;
                            comm.Parameters[subchainAFR].Value = model.SubchainAuditFailedReason;
                            comm.Parameters[picAFR].Value = model.PicAuditFailedReason;
                            comm.ExecuteNonQuery();

                            #region 异步事件回调
                            if (InsertAsyncCallbackEvent != null)
                            {
                                // With a callback, progress is reported on every 5000th idea: the
                                // 5000th, the 10000th and so on. A batch of 4999 ideas gets only
                                // the End report.
                                if (++result.CurrentNumber % 5000 == 0)
                                {
                                    InsertAsyncCallbackEvent(new MyAsyncResult(result));
                                }
                            }
                            #endregion

                            #region 创意修改相关分组状态
                            // The Contains check keeps each group in the list once, however many
                            // of its ideas are inserted.
                            if (!groupuuids.Contains(model.Groupuuid))
                            {
                                groupuuids.Add(model.Groupuuid);
                            }
                            #endregion
                        }

                    }

                    MyLog.DalSqlite.Print.Debug("Commit Insert Extraidea");
                    ts.Commit();
                    MyLog.DalSqlite.Print.Debug("End Insert Extraidea");

                    #region 修改相关分组状态
                    // Group counts are refreshed only after commit, so the DOther queries see the
                    // inserted rows. The refresh still runs inside the lock.
                    if (groupuuids != null && groupuuids.Count > 0)
                    {
                        DOther.UpdateLocalStateCount(key, groupuuids);
                        DOther.UpdateTagCount(key, groupuuids);
                    }
                    #endregion

                    #region 异步事件回调
                    // The End report sets CurrentNumber to Totality, whatever count the periodic
                    // reports reached.
                    result.State = InsertAsyncCallbackEventResult.StateType.End;
                    result.CurrentNumber = result.Totality;
                    if (InsertAsyncCallbackEvent != null)
                    {
                        InsertAsyncCallbackEvent(new MyAsyncResult(result));
                    }
                    #endregion
                }
                catch (Exception ex)
                {
                    // On failure every row of the call is undone, and the callback receives
                    // Exception. The error is then swallowed unless its message says the database
                    // or disk is full, so a caller learns of any other failed insert only through
                    // the callback.
                    MyLog.DalSqlite.Print.Debug("Rollback Insert Extraidea", ex);
                    ts.Rollback();
                    #region 异步事件回调
                    result.State = InsertAsyncCallbackEventResult.StateType.Exception;
                    if (InsertAsyncCallbackEvent != null)
                    {
                        InsertAsyncCallbackEvent(new MyAsyncResult(result));
                    }
                    #endregion

                    //磁盘占满产生的异常继续往外抛出
                    if (ex.Message.Contains("database or disk is full")) throw ex;
                }
            }
            }

            // The input list is returned with any generated idea ids filled in, whenever no error
            // escapes the method.
            return list;
        }
        #endregion

        #region 修改
        /// <summary>
        /// 修改创意
        /// </summary>
        /// <param name="key"></param>
        /// <param name="list"></param>
        /// <param name="UpdateAsyncCallbackEvent"></param>
        public void Update(DBKey key, List<MExtraidea> list, AsyncCallback UpdateAsyncCallbackEvent)
        {
            // Null or empty input returns at once, without a callback.
            if (list == null || list.Count < 1) return;
            MyLog.DalSqlite.Print.Warn("Begin Update Extraidea");

            #region 异步回调事件
            // Progress is counted as in Insert, and the result is tagged as the Extraidea step of
            // an update.
            UpdateAsyncCallbackEvnetResult result = new UpdateAsyncCallbackEvnetResult();
            result.Tag = EnumUpdateQualityProgressType.Extraidea;
            result.State = UpdateAsyncCallbackEvnetResult.StateType.Start;
            result.Totality = list.Count;
            #endregion

            // Update takes the same lock as Insert and Delete, so on one connection their
            // transactions do not overlap.
            SQLiteConnection conn = ManagerConnection.GetSQLiteConnection(key);//连接
            lock (conn)
            {
            using (DbTransaction ts = conn.BeginTransaction())
            {
                try
                {
                    #region groupuuid为修改操作的最后分组状态需要用
                    List<string> groupuuids = new List<string>();
                    #endregion

                    #region 字段名
                    string extraideauuid = EExtraidea.Extraideauuid.ToString(),
                        extraideaId = EExtraidea.ExtraideaId.ToString(),
                        planuuid = EExtraidea.Planuuid.ToString(),
                        cpcPlanId = EExtraidea.CpcPlanId.ToString(),
                        groupuuid = EExtraidea.Groupuuid.ToString(),
                        groupId = EExtraidea.GroupId.ToString(),
                        isNew = EExtraidea.IsNew.ToString(),
                        tag = EExtraidea.Tag.ToString(),
                        localState = EExtraidea.LocalState.ToString(),
                        pause = EExtraidea.Pause.ToString(),
                        pauseTag = EExtraidea.PauseTag.ToString(),
                        pauseBackup = EExtraidea.PauseBackup.ToString(),
                        subchainStatus = EExtraidea.SubchainStatus.ToString(),
                        picStatus = EExtraidea.PicStatus.ToString(),
                        createTime = EExtraidea.CreateTime.ToString(),
                        updateTime = EExtraidea.UpdateTime.ToString(),
                        deviceType = EExtraidea.DeviceType.ToString(),
                        validity = EExtraidea.Validity.ToString(),
                        shadowPicStatus = EExtraidea.ShadowPicStatus.ToString(),
                        shadowSubchainStatus = EExtraidea.ShadowSubchainStatus.ToString(),
                        subchainAFR = EExtraidea.SubchainAuditFailedReason.ToString(),
                        picAFR = EExtraidea.PicAuditFailedReason.ToString(),
                        extraideaPicPicId = EExtraideaPic.PicId.ToString(),
                        extraideaPicPicuuid = EExtraideaPic.Picuuid.ToString(),
                        extraideaPicPic = EExtraideaPic.Pic.ToString(),
                        extraideaPicPicBackup = EExtraideaPic.PicBackup.ToString(),
                        extraideaPicPicTag = EExtraideaPic.PicTag.ToString(),
                        extraideaPicPicUrl = EExtraideaPic.PicUrl.ToString(),
                        extraideaPicPicUrlBackup = EExtraideaPic.PicUrlBackup.ToString(),
                        extraideaPicPicUrlTag = EExtraideaPic.PicUrlTag.ToString(),
                        extraideaPicPicCdnUrl = EExtraideaPic.PicCdnUrl.ToString(),
                        extraideaSubchainSubchainuuid = EExtraideaSubchain.Subchainuuid.ToString(),
                        extraideaSubchainSubchainId = EExtraideaSubchain.SubchainId.ToString(),
                        extraideaSubchainName = EExtraideaSubchain.Name.ToString(),
                        extraideaSubchainNameBackup = EExtraideaSubchain.NameBackup.ToString(),
                        extraideaSubchainNamenameTag = EExtraideaSubchain.NameTag.ToString(),
                        extraideaSubchainUrl = EExtraideaSubchain.Url.ToString(),
                        extraideaSubchainUrlBackup = EExtraideaSubchain.UrlBackup.ToString(),
                        extraideaSubchainUrlTag = EExtraideaSubchain.UrlTag.ToString(),
                        extraideaSubchainRank = EExtraideaSubchain.Rank.ToString();
                    #endregion

                    #region 创意子链更新
                    //创意子链更新
                    StringBuilder sqlExtraideaSubchain = new StringBuilder();//创意子链
                    // One subchain UPDATE is shared by all subchains. Its SET list comes from
                    // DbTools.EnabledColumnSet, one call per column. Each column is paired with a
                    // "<column>_Enabled" parameter added below, which carries that subchain's
                    // IsEnabled flag into the statement.
                    sqlExtraideaSubchain.Append("UPDATE [ExtraideaSubchain] SET ");
                    sqlExtraideaSubchain.Append(DbTools.EnabledColumnSet(extraideaSubchainSubchainId));
                    sqlExtraideaSubchain.Append(DbTools.EnabledColumnSet(extraideaSubchainName));
                    sqlExtraideaSubchain.Append(DbTools.EnabledColumnSet(extraideaSubchainNameBackup));
                    sqlExtraideaSubchain.Append(DbTools.EnabledColumnSet(extraideaSubchainNamenameTag));
                    sqlExtraideaSubchain.Append(DbTools.EnabledColumnSet(extraideaSubchainUrl));
                    sqlExtraideaSubchain.Append(DbTools.EnabledColumnSet(extraideaSubchainUrlBackup));
                    sqlExtraideaSubchain.Append(DbTools.EnabledColumnSet(extraideaSubchainUrlTag));
                    sqlExtraideaSubchain.Append(DbTools.EnabledColumnSet(extraideaSubchainRank));
                    // Drops a trailing comma if the last fragment left one, so that WHERE follows
                    // a valid SET list.
                    if (sqlExtraideaSubchain.ToString().EndsWith(","))
                    {
                        sqlExtraideaSubchain.Remove(sqlExtraideaSubchain.Length - 1, 1);
                    }
                    // A subchain row is found by both its idea id and its own id.
                    sqlExtraideaSubchain.Append(" WHERE " + extraideauuid + "=@" + extraideauuid);
                    sqlExtraideaSubchain.Append(" AND " + extraideaSubchainSubchainuuid + "=@" + extraideaSubchainSubchainuuid);

                    //添加到command
                    using (SQLiteCommand comm = new SQLiteCommand())
                    {
                        comm.Connection = conn;
                        comm.CommandText = sqlExtraideaSubchain.ToString();
                        comm.Parameters.Add(new SQLiteParameter(extraideauuid));
                        comm.Parameters.Add(new SQLiteParameter(extraideaSubchainSubchainuuid));
                        comm.Parameters.Add(new SQLiteParameter(extraideaSubchainSubchainId));
                        comm.Parameters.Add(new SQLiteParameter(extraideaSubchainName));
                        comm.Parameters.Add(new SQLiteParameter(extraideaSubchainNameBackup));
                        comm.Parameters.Add(new SQLiteParameter(extraideaSubchainNamenameTag));
                        comm.Parameters.Add(new SQLiteParameter(extraideaSubchainUrl));
                        comm.Parameters.Add(new SQLiteParameter(extraideaSubchainUrlBackup));
                        comm.Parameters.Add(new SQLiteParameter(extraideaSubchainUrlTag));
                        comm.Parameters.Add(new SQLiteParameter(extraideaSubchainRank));
                        // Each settable column gets a second parameter named with the "_Enabled"
                        // suffix; Name, for example, gets Name_Enabled.
                        foreach (string name in new string[] { extraideaSubchainSubchainId, extraideaSubchainName, extraideaSubchainNameBackup, extraideaSubchainNamenameTag, extraideaSubchainUrl, extraideaSubchainUrlBackup, extraideaSubchainUrlTag, extraideaSubchainRank })
                        {
                            comm.Parameters.Add(new SQLiteParameter(name + "_Enabled"));
                        }
                        comm.Prepare();

                        foreach (MExtraidea model in list)
                        {
                            // Models without subchains skip this command entirely.
                            if (model.SubchainList != null && model.SubchainList.Count > 0)
                            {
                                foreach (var submodel in model.SubchainList)
                                {
                                    // Values are bound only for enabled fields, and parameters are
                                    // not cleared between subchains. A disabled field therefore
                                    // keeps the value bound for the previous subchain, and the
                                    // _Enabled parameters set below for every row are what differ.
                                    if (submodel.IsEnabled_Extraideauuid)
                                    {
                                        comm.Parameters[extraideauuid].Value = MyConvert.ToString(string.IsNullOrEmpty(submodel.Extraideauuid) ?
                                        UUIDGenerator.NewUUID(key, UUIDGeneratorType.Extraidea) : submodel.Extraideauuid);
                                    }
                                    if (submodel.IsEnabled_Subchainuuid)
                                    {
                                        comm.Parameters[extraideaSubchainSubchainuuid].Value = submodel.Subchainuuid;
                                    }
                                    if (submodel.IsEnabled_SubchainId)
                                    {
                                        comm.Parameters[extraideaSubchainSubchainId].Value = submodel.SubchainId;
                                    }
                                    if (submodel.IsEnabled_Name)
                                    {
                                        comm.Parameters[extraideaSubchainName].Value = submodel.Name;
                                    }
                                    if (submodel.IsEnabled_NameBackup)
                                    {
                                        comm.Parameters[extraideaSubchainNameBackup].Value = submodel.NameBackup;
                                    }
                                    if (submodel.IsEnabled_NameTag)
                                    {
                                        comm.Parameters[extraideaSubchainNamenameTag].Value = submodel.NameTag;
                                    }
                                    if (submodel.IsEnabled_Url)
                                    {
                                        comm.Parameters[extraideaSubchainUrl].Value = MyTools.GetFormatUrl(submodel.Url);
                                    }
                                    if (submodel.IsEnabled_UrlBackup)
                                    {
                                        comm.Parameters[extraideaSubchainUrlBackup].Value = submodel.UrlBackup;
                                    }
                                    if (submodel.IsEnabled_UrlTag)
                                    {
                                        comm.Parameters[extraideaSubchainUrlTag].Value = submodel.UrlTag;
                                    }
                                    if (submodel.IsEnabled_Rank)
                                    {
                                        comm.Parameters[extraideaSubchainRank].Value = submodel.Rank;
                                    }
                                    // The eight _Enabled flags are set for every subchain,
                                    // whichever value flags above were set.
                                    comm.Parameters[extraideaSubchainSubchainId + "_Enabled"].Value = submodel.IsEnabled_SubchainId;
                                    comm.Parameters[extraideaSubchainName + "_Enabled"].Value = submodel.IsEnabled_Name;
                                    comm.Parameters[extraideaSubchainNameBackup + "_Enabled"].Value = submodel.IsEnabled_NameBackup;
                                    comm.Parameters[extraideaSubchainNamenameTag + "_Enabled"].Value = submodel.IsEnabled_NameTag;
                                    comm.Parameters[extraideaSubchainUrl + "_Enabled"].Value = submodel.IsEnabled_Url;
                                    comm.Parameters[extraideaSubchainUrlBackup + "_Enabled"].Value = submodel.IsEnabled_UrlBackup;
                                    comm.Parameters[extraideaSubchainUrlTag + "_Enabled"].Value = submodel.IsEnabled_UrlTag;
                                    comm.Parameters[extraideaSubchainRank + "_Enabled"].Value = submodel.IsEnabled_Rank;
                                    // The statement runs once per subchain. An UPDATE that matches
                                    // no row changes nothing and raises no error.
                                    comm.ExecuteNonQuery();
                                }
                            }
                        }
                    }
                    #endregion

                    #region 创意更新
                    //创意更新
                    foreach (MExtraidea model in list)
                    {
                        #region 创意图片更新
                        //创意图片更新
                        StringBuilder sqlExtraideaPic = new StringBuilder();//创意图片
                        List<SQLiteParameter> extraideaPicParams = new List<SQLiteParameter>();
                        // For each idea only the first picture is used, and only its enabled
                        // fields. The statement matches ExtraideaPic rows by the idea id alone, so
                        // every picture row of that idea receives these values.
                        if (model.PicList != null && model.PicList.Count > 0 && model.PicList[0] != null)
                        {
                            sqlExtraideaPic.Append("UPDATE [ExtraideaPic] SET ");
                            if (model.PicList[0].IsEnabled_Picuuid)
                            {
                                sqlExtraideaPic.Append(extraideaPicPicuuid + "=@" + extraideaPicPicuuid + ",");
                                extraideaPicParams.Add(new SQLiteParameter() { ParameterName = extraideaPicPicuuid, Value = model.PicList[0].Picuuid });
                            }
                            if (model.PicList[0].IsEnabled_PicId)
                            {
                                sqlExtraideaPic.Append(extraideaPicPicId + "=@" + extraideaPicPicId + ",");
                                extraideaPicParams.Add(new SQLiteParameter() { ParameterName = extraideaPicPicId, Value = model.PicList[0].PicId });
                            }
                            if (model.PicList[0].IsEnabled_Pic)
                            {
                                sqlExtraideaPic.Append(extraideaPicPic + "=@" + extraideaPicPic + ",");
                                extraideaPicParams.Add(new SQLiteParameter() { ParameterName = extraideaPicPic, Value = model.PicList[0].Pic });
                            }
                            if (model.PicList[0].IsEnabled_PicBackup)
                            {
                                sqlExtraideaPic.Append(extraideaPicPicBackup + "=@" + extraideaPicPicBackup + ",");
                                extraideaPicParams.Add(new SQLiteParameter() { ParameterName = extraideaPicPicBackup, Value = model.PicList[0].PicBackup });
                            }
                            if (model.PicList[0].IsEnabled_PicTag)
                            {
                                sqlExtraideaPic.Append(extraideaPicPicTag + "=@" + extraideaPicPicTag + ",");
                                extraideaPicParams.Add(new SQLiteParameter() { ParameterName = extraideaPicPicTag, Value = (int)model.PicList[0].PicTag });
                            }
                            if (model.PicList[0].IsEnabled_PicUrl)
                            {
                                sqlExtraideaPic.Append(extraideaPicPicUrl + "=@" + extraideaPicPicUrl + ",");
                                extraideaPicParams.Add(new SQLiteParameter() { ParameterName = extraideaPicPicUrl, Value = MyTools.GetFormatUrl(model.PicList[0].PicUrl) });
                            }
                            if (model.PicList[0].IsEnabled_PicUrlBackup)
                            {
                                sqlExtraideaPic.Append(extraideaPicPicUrlBackup + "=@" + extraideaPicPicUrlBackup + ",");
                                extraideaPicParams.Add(new SQLiteParameter() { ParameterName = extraideaPicPicUrlBackup, Value = model.PicList[0].PicUrlBackup });
                            }
                            if (model.PicList[0].IsEnabled_PicUrlTag)
                            {
                                sqlExtraideaPic.Append(extraideaPicPicUrlTag + "=@" + extraideaPicPicUrlTag + ",");
                                extraideaPicParams.Add(new SQLiteParameter() { ParameterName = extraideaPicPicUrlTag, Value = (int)model.PicList[0].PicUrlTag });
                            }
                            if (model.PicList[0].IsEnabled_PicCdnUrl)
                            {
                                sqlExtraideaPic.Append(extraideaPicPicCdnUrl + "=@" + extraideaPicPicCdnUrl + ",");
                                extraideaPicParams.Add(new SQLiteParameter() { ParameterName = extraideaPicPicCdnUrl, Value = model.PicList[0].PicCdnUrl });
                            }
                            if (sqlExtraideaPic.ToString().EndsWith(","))
                            {
                                sqlExtraideaPic.Remove(sqlExtraideaPic.Length - 1, 1);
                            }
                            sqlExtraideaPic.Append(" WHERE " + extraideauuid + "=@" + extraideauuid);
                            // The ';' lets this statement be sent in one batch with the idea
                            // UPDATE below.
                            sqlExtraideaPic.Append(";");
                        }
                        #endregion

                        #region 创意更新
                        // Each idea builds its own statement text and parameter list, because the
                        // SET list depends on which of its fields are enabled. Nothing is prepared
                        // or reused across ideas.
                        StringBuilder sqlExtraidea = new StringBuilder();//创意
                        List<SQLiteParameter> extraideaParams = new List<SQLiteParameter>();
                        sqlExtraidea.Append("UPDATE [Extraidea] SET ");
                        // The id parameter is added whether or not any field is set. The picture
                        // statement's @Extraideauuid is also bound from it, because both
                        // statements run with the two parameter lists joined.
                        extraideaParams.Add(new SQLiteParameter() { ParameterName = extraideauuid, Value = model.Extraideauuid });
                        if (model.IsEnabled_ExtraideaId)
                        {
                            sqlExtraidea.Append(extraideaId + "=@" + extraideaId + ",");
                            extraideaParams.Add(new SQLiteParameter() { ParameterName = extraideaId, Value = model.ExtraideaId });
                        }
                        if (model.IsEnabled_Planuuid)
                        {
                            sqlExtraidea.Append(planuuid + "=@" + planuuid + ",");
                            extraideaParams.Add(new SQLiteParameter() { ParameterName = planuuid, Value = model.Planuuid });
                        }
                        if (model.IsEnabled_CpcPlanId)
                        {
                            sqlExtraidea.Append(cpcPlanId + "=@" + cpcPlanId + ",");
                            extraideaParams.Add(new SQLiteParameter() { ParameterName = cpcPlanId, Value = model.CpcPlanId });
                        }
                        if (model.IsEnabled_Groupuuid)
                        {
                            sqlExtraidea.Append(groupuuid + "=@" + groupuuid + ",");
                            extraideaParams.Add(new SQLiteParameter() { ParameterName = groupuuid, Value = model.Groupuuid });
                        }
                        if (model.IsEnabled_GroupId)
                        {
                            sqlExtraidea.Append(groupId + "=@" + groupId + ",");
                            extraideaParams.Add(new SQLiteParameter() { ParameterName = groupId, Value = model.GroupId });
                        }
                        if (model.IsEnabled_IsNew)
                        {
                            sqlExtraidea.Append(isNew + "=@" + isNew + ",");
                            extraideaParams.Add(new SQLiteParameter() { ParameterName = isNew, Value = model.IsNew });
                        }
                        if (model.IsEnabled_Tag)
                        {
                            sqlExtraidea.Append(tag + "=@" + tag + ",");
                            extraideaParams.Add(new SQLiteParameter() { ParameterName = tag, Value = (int)model.Tag });
                        }
                        if (model.IsEnabled_LocalState)
                        {
                            sqlExtraidea.Append(localState + "=@" + localState + ",");
                            extraideaParams.Add(new SQLiteParameter() { ParameterName = localState, Value = (int)model.LocalState });
                        }
                        if (model.IsEnabled_Pause)
                        {
                            sqlExtraidea.Append(pause + "=@" + pause + ",");
                            extraideaParams.Add(new SQLiteParameter() { ParameterName = pause, Value = model.Pause });
                        }
                        if (model.IsEnabled_PauseTag)
                        {
                            sqlExtraidea.Append(pauseTag + "=@" + pauseTag + ",");
                            extraideaParams.Add(new SQLiteParameter() { ParameterName = pauseTag, Value = (int)model.PauseTag });
                        }
                        if (model.IsEnabled_PauseBackup)
                        {
                            sqlExtraidea.Append(pauseBackup + "=@" + pauseBackup + ",");
                            extraideaParams.Add(new SQLiteParameter() { ParameterName = pauseBackup, Value = model.PauseBackup });
                        }
                        if (model.IsEnabled_SubchainStatus)
                        {
                            sqlExtraidea.Append(subchainStatus + "=@" + subchainStatus + ",");
                            extraideaParams.Add(new SQLiteParameter() { ParameterName = subchainStatus, Value = (int)model.SubchainStatus });
                        }
                        if (model.IsEnabled_PicStatus)
                        {
                            sqlExtraidea.Append(picStatus + "=@" + picStatus + ",");
                            extraideaParams.Add(new SQLiteParameter() { ParameterName = picStatus, Value = (int)model.PicStatus });
                        }
                        if (model.IsEnabled_CreateTime)
                        {
                            sqlExtraidea.Append(createTime + "=@" + createTime + ",");
                            extraideaParams.Add(new SQLiteParameter() { ParameterName = createTime, Value = model.CreateTime });
                        }
                        if (model.IsEnabled_UpdateTime)
                        {
                            sqlExtraidea.Append(updateTime + "=@" + updateTime + ",");
                            extraideaParams.Add(new SQLiteParameter() { ParameterName = updateTime, Value = model.UpdateTime });
                        }
                        if (model.IsEnabled_DeviceType)
                        {
                            sqlExtraidea.Append(deviceType + "=@" + deviceType + ",");
                            extraideaParams.Add(new SQLiteParameter() { ParameterName = deviceType, Value = model.DeviceType });
                        }
                        if (model.IsEnabled_Validity)
                        {
                            sqlExtraidea.Append(validity + "=@" + validity + ",");
                            extraideaParams.Add(new SQLiteParameter() { ParameterName = validity, Value = model.Validity });
                        }
                        if (model.IsEnabled_ShadowPicStatus)
                        {
                            sqlExtraidea.Append(shadowPicStatus + "=@" + shadowPicStatus + ",");
                            extraideaParams.Add(new SQLiteParameter() { ParameterName = shadowPicStatus, Value = (int)model.ShadowPicStatus });
                        }
                        if (model.IsEnabled_ShadowSubchainStatus)
                        {
                            sqlExtraidea.Append(shadowSubchainStatus + "=@" + shadowSubchainStatus + ",");
                            extraideaParams.Add(new SQLiteParameter() { ParameterName = shadowSubchainStatus, Value = (int)model.ShadowSubchainStatus });
                        }
                        if (model.IsEnabled_PicAuditFailedReason)
                        {
                            sqlExtraidea.Append(picAFR + "=@" + picAFR + ",");
                            extraideaParams.Add(new SQLiteParameter() { ParameterName = picAFR, Value = model.PicAuditFailedReason });

                        }
                        if (model.IsEnabled_SubchainAuditFailedReason)
                        {
                            sqlExtraidea.Append(subchainAFR + "=@" + subchainAFR + ",");
                            extraideaParams.Add(new SQLiteParameter() { ParameterName = subchainAFR, Value = model.SubchainAuditFailedReason });
                        }
                        // An idea with no field enabled (only its picture or subchains edited)
                        // runs no statement of its own.
                        bool hasSet = sqlExtraidea.ToString().EndsWith(",");
                        if (hasSet)
                        {
                            sqlExtraidea.Remove(sqlExtraidea.Length - 1, 1);
                        }
                        sqlExtraidea.Append(" WHERE " + extraideauuid + "=@" + extraideauuid);
                        sqlExtraidea.Append(";");
                        #endregion
                        // The picture and idea statements go to ManagerSqlite in one call, picture
                        // first. With only IsEnabled_Tag on the idea and IsEnabled_Pic on its
                        // first picture, the text is "UPDATE [ExtraideaPic] SET Pic=@Pic WHERE
                        // Extraideauuid=@Extraideauuid;UPDATE [Extraidea] SET Tag=@Tag WHERE
                        // Extraideauuid=@Extraideauuid;". It is sent with the parameters Pic,
                        // Extraideauuid and Tag.
                        if (hasSet || sqlExtraideaPic.Length > 0)
                            ManagerSqlite.ExecuteNonQuery(key,
                                sqlExtraideaPic.ToString() + (hasSet ? sqlExtraidea.ToString() : string.Empty),
                                extraideaPicParams.Concat(extraideaParams).ToArray());


                        #region 异步回调事件
                        if (UpdateAsyncCallbackEvent != null)
                        {
                            // Every 1000th idea raises a progress report. The counter advances
                            // only while a callback exists.
                            if (++result.CurrentNumber % 1000 == 0)
                            {
                                UpdateAsyncCallbackEvent(new MyAsyncResult(result));
                            }
                        }
                        #endregion

                        #region 创意修改相关分组状态
                        // Every model's Groupuuid is collected, including models that changed
                        // nothing.
                        if (!groupuuids.Contains(model.Groupuuid))
                        {
                            groupuuids.Add(model.Groupuuid);
                        }
                        #endregion
                    }
                    #endregion

                    MyLog.DalSqlite.Print.Warn("Commit Update Extraidea");
                    ts.Commit();
                    MyLog.DalSqlite.Print.Warn("End Update Extraidea");

                    #region 异步回调事件
                    // Update reports End before it refreshes the group counts, so a listener may
                    // see End while the counts have not yet changed.
                    result.State = UpdateAsyncCallbackEvnetResult.StateType.End;
                    result.CurrentNumber = result.Totality;
                    if (UpdateAsyncCallbackEvent != null)
                    {
                        UpdateAsyncCallbackEvent(new MyAsyncResult(result));
                    }
                    #endregion

                    #region 修改相关分组状态
                    if (groupuuids != null && groupuuids.Count > 0)
                    {
                        DOther.UpdateLocalStateCount(key, groupuuids);
                        DOther.UpdateTagCount(key, groupuuids);
                    }
                    #endregion
                }
                catch (Exception ex)
                {
                    MyLog.DalSqlite.Print.Debug("Rollback Update Extraidea", ex);
                    ts.Rollback();
                    // The callback is told Exception, as Insert and Delete do; without one the
                    // error is thrown.
                    result.State = UpdateAsyncCallbackEvnetResult.StateType.Exception;
                    if (UpdateAsyncCallbackEvent != null)
                    {
                        UpdateAsyncCallbackEvent(new MyAsyncResult(result));
                    }
                    else
                    {
                        throw;
                    }
                }
                finally
                {
                    // Only the local reference is cleared. The caller's list and its models are
                    // left as they are.
                    list = null;
                }
            }
            }
        }
        #endregion

        #region 删除
        /// <summary>
        /// 删除创意
        /// </summary>
        /// <param name="key"></param>
        /// <param name="wheres"></param>
        public void Delete(DBKey key, string wheres, AsyncCallback DeleteAsyncCallbackEvnet)
        {
            // Delete counts no rows. wheres is used verbatim in three statements and in the group
            // lookup.
            MyLog.DalSqlite.Print.Debug("Begin Delete Extraidea");

            #region 异步回调事件
            DeleteAsyncCallbackEvnetResult result = new DeleteAsyncCallbackEvnetResult();
            result.State = DeleteAsyncCallbackEvnetResult.StateType.Start;
            #endregion

            SQLiteConnection conn = ManagerConnection.GetSQLiteConnection(key);
            // Takes the same connection lock as Insert and Update.
            lock (conn)
            {
            using (DbTransaction ts = conn.BeginTransaction())
            {
                StringBuilder sqlExtraidea = new StringBuilder();
                StringBuilder sqlExtraideaSubchain = new StringBuilder();
                StringBuilder sqlExtraideaPic = new StringBuilder();

                try
                {
                    // wheres directly follows the table name, so a null or empty value deletes
                    // every idea. The child deletes reuse wheres inside a subquery on Extraidea,
                    // and with no filter they empty their tables.
                    sqlExtraidea.Append("DELETE FROM Extraidea ").Append(wheres);
                    sqlExtraideaSubchain.Append("DELETE FROM ExtraideaSubchain ");
                    sqlExtraideaPic.Append("DELETE FROM ExtraideaPic ");
                    if (!string.IsNullOrEmpty(wheres))
                    {
                        sqlExtraideaSubchain.Append(" WHERE Extraideauuid IN (SELECT Extraideauuid FROM Extraidea ")
                            .Append(wheres).Append(")");
                        sqlExtraideaPic.Append(" WHERE Extraideauuid IN (SELECT Extraideauuid FROM Extraidea ")
                            .Append(wheres).Append(")");
                    }
                    List<string> list = new List<string>();
                    // Affected groups are read before deleting, while the ideas still exist. A
                    // null wheres skips this step and so skips the count refresh, whereas an empty
                    // string reads every group.
                    if (wheres != null)
                    {
                        list = GetDistinctGroupUuids(key, wheres);
                    }
                    // Pictures and subchains are deleted first because their subqueries select ids
                    // from Extraidea. Deleting the ideas first would leave those subqueries empty
                    // and the children in place.
                    ManagerSqlite.ExecuteNonQuery(key, sqlExtraideaPic.ToString());
                    ManagerSqlite.ExecuteNonQuery(key, sqlExtraideaSubchain.ToString());
                    ManagerSqlite.ExecuteNonQuery(key, sqlExtraidea.ToString());
                    MyLog.DalSqlite.Print.Debug("Commit Delete Extraidea");
                    ts.Commit();
                    MyLog.DalSqlite.Print.Debug("End Delete Extraidea");

                    #region 异步回调事件
                    // Delete reports only End or Exception, with no periodic progress reports in
                    // between.
                    result.State = DeleteAsyncCallbackEvnetResult.StateType.End;
                    result.CurrentNumber = result.Totality;
                    #endregion

                    // If GetDistinctGroupUuids failed, it returned null and the refresh is
                    // skipped.
                    if (list != null && list.Count > 0)
                    {
                        DOther.UpdateLocalStateCount(key, list);
                        DOther.UpdateTagCount(key, list);
                    }
                    #region 异步回调事件
                    if (DeleteAsyncCallbackEvnet != null)
                    {
                        DeleteAsyncCallbackEvnet(new MyAsyncResult(result));
                    }
                    #endregion
                }
                catch (Exception ex)
                {
                    // A failure is logged together with the idea DELETE text, rolled back and
                    // reported to the callback. It is never rethrown.
                    MyLog.DalSqlite.Print.Debug("Rollback Delete Extraidea " + sqlExtraidea.ToString(), ex);
                    ts.Rollback();
                    #region 异步回调事件
                    result.State = DeleteAsyncCallbackEvnetResult.StateType.Exception;
                    if (DeleteAsyncCallbackEvnet != null)
                    {
                        DeleteAsyncCallbackEvnet(new MyAsyncResult(result));
                    }
                    #endregion
                }
                finally
                {
                    sqlExtraidea = null;
                    sqlExtraideaSubchain = null;
                    sqlExtraideaPic = null;
                    wheres = null;
                }
            }
            }
        }
        #region 获取删除创意计划groupuuid
        /// <summary>
        /// 获取创意计划groupuuid
        /// </summary>
        /// <param name="key"></param>
        /// <param name="wheres"></param>
        /// <returns></returns>
        public List<string> GetDistinctGroupUuids(DBKey key, string wheres)
        {
            List<string> groupuuids = new List<string>();
            List<SQLiteParameter> plist = new List<SQLiteParameter>();
            StringBuilder sqlString = new StringBuilder();
            // wheres is appended as raw SQL, as in Delete, so an empty string returns every
            // distinct group.
            sqlString.Append(@"select DISTINCT groupuuid from [Extraidea] " + wheres);
            try
            {
                using (SQLiteDataReader reader = ManagerSqlite.GetSQLiteDataReader(key, sqlString.ToString()))
                {
                    // Errors here, including a missing reader, land in the catch.
                    while (reader.Read())
                    {
                        groupuuids.Add(reader["Groupuuid"].ToString());
                    }
                }
            }
            catch (Exception ex)
            {
                MyLog.DalSqlite.Print.Error("ExecuteScalar Extraidea " + sqlString.ToString(), ex);
                // Returns null on failure. Callers must tell null (the query failed) apart from an
                // empty list (no matching ideas).
                return null;
            }
            finally
            {
                MyLog.DalSqlite.Print.Debug("End ExecuteScalar Extraidea");
            }
            return groupuuids;
        }
        /// <summary>
        /// 获取创意计划groupuuid
        /// </summary>
        /// <param name="key"></param>
        /// <param name="wheres"></param>
        /// <returns></returns>
        public List<string> GetDistinctGroupUuids(DBKey key, List<SqlWhere> wheres)
        {
            List<string> groupuuids = new List<string>();
            List<SQLiteParameter> plist = new List<SQLiteParameter>();
            StringBuilder sqlString = new StringBuilder();
            sqlString.Append(@"select DISTINCT groupuuid from [Extraidea] ");
            // DbTools.GetWhere extends sqlString with the conditions and fills plist with their
            // parameters, both by ref. The reader then binds plist.
            DbTools.GetWhere(wheres, ref sqlString, ref plist);
            try
            {
                using (SQLiteDataReader reader = ManagerSqlite.GetSQLiteDataReader(key, sqlString.ToString(), plist.ToArray()))
                {
                    while (reader.Read())
                    {
                        groupuuids.Add(reader["Groupuuid"].ToString());
                    }
                }
            }
            catch (Exception ex)
            {
                MyLog.DalSqlite.Print.Error("ExecuteScalar Extraidea " + sqlString.ToString(), ex);
                return null;
            }
            finally
            {
                MyLog.DalSqlite.Print.Debug("End ExecuteScalar Extraidea");
            }
            return groupuuids;
        }
        #endregion
        #endregion

        #region 其它
        /// <summary>
        /// 获取创意表某字段的最大值
        /// </summary>
        /// <param name="column"></param>
        /// <param name="wheres"></param>
        /// <param name="sorts"></param>
        /// <param name="group"></param>
        /// <param name="limit"></param>
        /// <returns></returns>
        public object ExecuteScalar(DBKey key, string column, List<SqlWhere> wheres, List<SqlSort> sorts, SqlGroup group, SqlLimit limit)
        {
            MyLog.DalSqlite.Print.Debug("Begin ExecuteScalar Extraidea");
            StringBuilder sqlString = new StringBuilder();
            List<SQLiteParameter> plist = new List<SQLiteParameter>();
            try
            {
                // column goes into the SELECT verbatim, so it can be an expression such as
                // MAX(ExtraideaId). The result is whatever ManagerSqlite.ExecuteScalar returns for
                // this statement.
                sqlString.Append(@"SELECT " + column + " FROM [Extraidea]");
                DbTools.GetWhere(wheres, ref sqlString, ref plist);
                return ManagerSqlite.ExecuteScalar(key, sqlString.ToString(), plist.ToArray());
            }
            catch (Exception ex)
            {
                // A failure is only logged at debug level, and null is returned.
                MyLog.DalSqlite.Print.Debug("ExecuteScalar Extraidea " + sqlString.ToString(), ex);
                return null;
            }
            finally
            {
                sqlString = null;
                plist = null;
                wheres = null;
                MyLog.DalSqlite.Print.Debug("End ExecuteScalar Extraidea");
            }
        }
        /// <summary>
        /// 获取创意表某字段的最大值
        /// </summary>
        /// <param name="key"></param>
        /// <param name="queryString"></param>
        /// <returns></returns>
        public object ExecuteScalarCustom(DBKey key, string queryString)
        {
            MyLog.DalSqlite.Print.Debug("Begin ExecuteScalar Extraidea");
            try
            {
                // queryString runs as given, without parameters, and no lock or transaction is
                // taken.
                return ManagerSqlite.ExecuteScalar(key, queryString, null);
            }
            catch (Exception ex)
            {
                MyLog.DalSqlite.Print.Debug("ExecuteScalar Extraidea " + queryString, ex);
                return null;
            }
            finally
            {
                MyLog.DalSqlite.Print.Debug("End ExecuteScalar Extraidea");
            }
        }
        /// <summary>
        /// ExecuteNonQuery
        /// </summary>
        /// <param name="key"></param>
        /// <param name="sqlString"></param>
        public void ExecuteNonQuery(DBKey key, string sqlString)
        {
            MyLog.DalSqlite.Print.Debug("Begin ExecuteNonQuery Extraidea");
            try
            {
                SQLiteConnection conn = ManagerConnection.GetSQLiteConnection(key);
                // Takes the same connection lock as Insert, Update and Delete. If the statement
                // throws, disposing the uncommitted transaction rolls it back, and the error is
                // logged and rethrown.
                lock (conn)
                {
                using (DbTransaction ts = conn.BeginTransaction())
                {
                    ManagerSqlite.ExecuteNonQuery(key, sqlString);
                    ts.Commit();
                }
                }
            }
            catch (Exception ex)
            {
                MyLog.DalSqlite.Print.Error("ExecuteNonQuery Extraidea " + sqlString, ex);
                throw;
            }
            finally
            {
                MyLog.DalSqlite.Print.Debug("End ExecuteNonQuery Extraidea");
            }
        }
        /// <summary>
        /// DataValidation修正数据
        /// </summary>
        /// <param name="key"></param>
        /// <param name="groupuuids">分组集</param>
        /// <param name="deviceTypes"></param>
        public void DataValidation(DBKey key, string[] groupuuids, params DeviceType[] deviceTypes)
        {
            // 512 is only the starting capacity; the builder grows with the group list.
            StringBuilder sqlString = new StringBuilder(512);

            // Each requested device type adds two UPDATEs. A type other than PC or Mobile adds
            // nothing.
            foreach (DeviceType dt in deviceTypes)
            {
                switch (dt)
                {
                    case DeviceType.PC://PC
                        #region 创意
                        if (groupuuids != null && groupuuids.Length > 0)
                        {
                            // Counts, for each given group, this device's ideas whose tag is not
                            // WillOffline. Where a group has exactly one such idea, this device's
                            // ideas flagged AuditFailedAddFailed are reset to OK. A group with no
                            // counted idea does not appear in the grouped subquery, so its flags
                            // stay as they are.
                            sqlString.Append("update extraidea set localstate=" + (int)ErrorCode.OK + " where groupuuid in (select groupuuid from (select groupuuid,count(1) as num from extraidea where groupuuid in (" + ToSqlInList(groupuuids) + ")  and devicetype =" + (int)DeviceType.PC + " and tag!=" + (int)OnlineType.WillOffline + " group by groupuuid) as t where t.num<=1) and devicetype =" + (int)DeviceType.PC + " and localstate =" + (int)ErrorCode.AuditFailedAddFailed + ";");
                            // In groups with more than one counted idea, every idea of this device
                            // is set to AuditFailedAddFailed, including ideas tagged WillOffline.
                            // So a group with two active PC ideas has both flagged, while a group
                            // with one has its flag cleared by the statement above.
                            sqlString.Append("update extraidea set localstate=" + (int)ErrorCode.AuditFailedAddFailed + " where groupuuid in (select groupuuid from (select groupuuid,count(1) as num from extraidea where groupuuid in (" + ToSqlInList(groupuuids) + ") and devicetype =" + (int)DeviceType.PC + " and tag!=" + (int)OnlineType.WillOffline + " group by groupuuid) as t where t.num>1) and devicetype =" + (int)DeviceType.PC + ";");
                        }
                        #endregion
                        break;
                    case DeviceType.Mobile://移动
                        #region 创意
                        if (groupuuids != null && groupuuids.Length > 0)
                        {
                            // The same two steps are run for Mobile, with AuditFailedAddFailedM as
                            // the flag.
                            sqlString.Append("update extraidea set localstate=" + (int)ErrorCode.OK + " where groupuuid in (select groupuuid from (select groupuuid,count(1) as num from extraidea where groupuuid in (" + ToSqlInList(groupuuids) + ")  and devicetype =" + (int)DeviceType.Mobile + " and tag!=" + (int)OnlineType.WillOffline + " group by groupuuid) as t where t.num<=1) and devicetype =" + (int)DeviceType.Mobile + " and localstate =" + (int)ErrorCode.AuditFailedAddFailedM + ";");
                            sqlString.Append("update extraidea set localstate=" + (int)ErrorCode.AuditFailedAddFailedM + " where groupuuid in (select groupuuid from (select groupuuid,count(1) as num from extraidea where groupuuid in (" + ToSqlInList(groupuuids) + ") and devicetype =" + (int)DeviceType.Mobile + " and tag!=" + (int)OnlineType.WillOffline + " group by groupuuid) as t where t.num>1) and devicetype =" + (int)DeviceType.Mobile + ";");
                        }
                        #endregion
                        break;
                }
            }
            // No SQL means nothing to do: groupuuids is null or empty, or no PC or Mobile type was
            // given. No transaction is opened.
            if (sqlString.Length == 0)
                return;

            SQLiteConnection conn = ManagerConnection.GetSQLiteConnection(key);
            using (DbTransaction ts = conn.BeginTransaction())
            {
                try
                {
                    // All statements run as one batch in one transaction. After commit, the counts
                    // are refreshed for every given group, not just the groups the statements
                    // changed.
                    ManagerSqlite.ExecuteNonQuery(key, sqlString.ToString());

                    ts.Commit();

                    //更新主要状态
                    DOther.UpdateLocalStateCount(key, new List<string>(groupuuids));
                    //更新开关状态
                    DOther.UpdateTagCount(key, new List<string>(groupuuids));
                }
                catch (Exception ex)
                {
                    // A failure is logged and rolled back, but not rethrown.
                    MyLog.DalSqlite.Print.Error("DataValidation Extraidea " + sqlString.ToString(), ex);
                    ts.Rollback();
                }
            }
        }
        /// <summary>
        /// 获取自定义查询
        /// </summary>
        /// <param name="key"></param>
        /// <param name="sqlstring"></param>
        public HashSet<int> GetCustomQueryLocalState(DBKey key, string sqlstring)
        {
            // Collects the distinct LocalState values returned by the caller's query, which must
            // yield a LocalState column. Duplicates collapse, so rows with 0, 5 and 5 give {0, 5}.
            HashSet<int> list = new HashSet<int>();
            // Errors are not caught here; they reach the caller.
            using (SQLiteDataReader reader = ManagerSqlite.GetSQLiteDataReader(key, sqlstring, null))
            {
                while (reader.Read())
                {
                    list.Add(MyConvert.ToInt(reader[EExtraidea.LocalState.ToString()]));
                }
            }
            return list;
        }
        /// <summary>
        /// 获取自定义查询
        /// </summary>
        /// <param name="key"></param>
        /// <param name="sqlstring"></param>
        public List<string> GetCustomQuery(DBKey key, string sqlstring, System.Data.SQLite.SQLiteParameter[] parameters = null)
        {
            // The query must return an Extraideauuid column. Its values come back in reader order
            // with duplicates kept, and any parameters are passed through to ManagerSqlite.
            List<string> list = new List<string>();
            using (SQLiteDataReader reader = ManagerSqlite.GetSQLiteDataReader(key, sqlstring, parameters))
            {
                while (reader.Read())
                {
                    list.Add(reader[EExtraidea.Extraideauuid.ToString()].ToString());
                }
            }
            return list;
        }

        /// <summary>
        /// Builds the body of an SQL IN list: each value is quoted, inner quotes are doubled and
        /// null counts as empty. {"a", "b'c", null} gives 'a','b''c','', and an empty sequence
        /// gives '', so the list is never empty.
        /// </summary>
        private static string ToSqlInList(IEnumerable<string> values)
        {
            return "'" + string.Join("','", values.Select(v => (v ?? string.Empty).Replace("'", "''")).ToArray()) + "'";
        }

        #region 获取审核失败信息
        public List<MCheckFailedModel> getFailedlist(DBKey dbkey, List<string> planuuids)
        {
            List<MCheckFailedModel> planfailedlist = new List<MCheckFailedModel>();
            SQLiteConnection conn = ManagerConnection.GetSQLiteConnection(dbkey);
            SQLiteCommand sqlCommand = new SQLiteCommand(conn);
            // The planuuids are joined with plain commas, not through ToSqlInList, so each entry
            // must already be an SQL literal. Left joins keep an idea whose plan or group row is
            // missing, with an empty name. Rows with a NULL localstate or tag fail the <> tests
            // and are left out.
            sqlCommand.CommandText = @"select p.cpcplanname,g.groupname,e.tag,e.LocalState 
                                                   from Extraidea e
                                                   left join plan p on e.Planuuid=p.planuuid
                                                   left join [group] g on e.Groupuuid= g.Groupuuid
                                                   where e.localstate<>0 and e.tag<>0 and  e.planuuid in (" + string.Join(",", planuuids) + ")";
            // The using statements dispose both the command and the reader. The connection itself
            // is not closed here.
            using (sqlCommand)
            using (SQLiteDataReader sqlliteReader = sqlCommand.ExecuteReader())
            {
                while (sqlliteReader.Read())
                {
                    MCheckFailedModel mdl = new MCheckFailedModel();
                    // Every entry carries the same fixed type label.
                    mdl.type = "皇冠样式";
                    mdl.planname = sqlliteReader["cpcplanname"].ToString();
                    mdl.GroupName = sqlliteReader["groupname"].ToString();
                    // Failcode is the raw LocalState number. Convert.ToInt32 cannot meet a NULL
                    // here because the WHERE excludes it.
                    mdl.Failcode = Convert.ToInt32(sqlliteReader["localstate"]);
                    planfailedlist.Add(mdl);
                }
            }
            return planfailedlist;
        }
        #endregion

        #endregion
    }
}
