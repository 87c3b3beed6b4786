/*
 * Reads and writes creative records kept in the SQLite table CrownCommonKey, together with their
 * child rows in CrownCommonKeyPic and CrownCommonKeySubchain, all joined on Extraideauuid. Main
 * and shadow rows share ExtraideaId and are told apart by IsShadow. GetList loads the main rows
 * first, then fetches pictures, sub-links and a MaterialStyleGrp count for those uuids and
 * attaches them. GetTableALL builds on GetList to turn each first-version creative into one wide
 * DataTable row. Insert, Update and Delete each run inside one transaction on the key's
 * connection, then refresh per-group counters through DOther. Every wheres string is appended to
 * the SQL verbatim.
 */
using System;
using System.Data;
using System.Data.SQLite;
using System.Text;
using System.Data.Common;
using System.Collections.Generic;
using RENNOTIA.DalInterface;
using RENNOTIA.Model;
using RENNOTIA.Model.Common;
using RENNOTIA.DalSqlite.Common;
using RENNOTIA.Common;
using System.Linq;
using RENNOTIA.Log;
using MelrorixEnum = RENNOTIA.Model.MelrorixEnum;
using ColumnName = RENNOTIA.Model.ColumnName;
using MyTools = RENNOTIA.Common.MyTools;

namespace RENNOTIA.DalSqlite
{
	/// <summary>
	/// 数据访问CrownCommonKey
	/// </summary>
	public class DCrownCommonKey : ICrownCommonKey
	{
        /// <summary>
        /// 通过看到到得List列表再从联合到全部
        /// </summary>
        /// <param name="key"></param>
        /// <param name="wheres"></param>
        /// <param name="sorts"></param>
        /// <param name="group"></param>
        /// <param name="limit"></param>
        /// <returns></returns>
        public DataTable GetTableALL(DBKey key, string wheres, List<SqlSort> sorts, SqlGroup group, SqlLimit limit)
        {
            // The grid is built from first-version rows only: IsShadow = 0 is appended to the
            // caller's filter, or used as the whole filter when none is given. A non-empty filter
            // must therefore start with WHERE.
            List<MCrownCommonKey> List = GetList(key, string.IsNullOrEmpty(wheres) ? " WHERE IsShadow = 0 " : wheres + " AND IsShadow = 0 ", sorts, group, limit);//这样就保证到得list是第一版本的
            // sbSql is rebuilt for each of the three extra reads below: the ExtraideaId-to-uuid
            // map, the plan and group names, and the shadow values. Those reads use the raw filter
            // without the IsShadow = 0 term, so they also see shadow rows. Only the list loaded
            // above decides which creatives become table rows.
            StringBuilder sbSql;


            #region 主版本

            // Maps ExtraideaId to the Extraideauuid of each row matched by the raw filter. Shadow
            // rows share their main row's ExtraideaId, so a shadow row can be traced back to its
            // main row's uuid. Main rows are read first and only the first uuid seen for an
            // ExtraideaId is kept, so a matched shadow does not replace its main row.
            Dictionary<string, string> dicMainVersionCreativity = new Dictionary<string, string>();
            // Example: the filter matches main row A (ExtraideaId 7, IsShadow 0) and its shadow B
            // (ExtraideaId 7, IsShadow 1). ORDER BY IsShadow returns A first, so the map stores 7
            // → A, and B is skipped by the ContainsKey test in the loop.
            sbSql = new StringBuilder("SELECT Extraideauuid,ExtraideaId");
            sbSql.Append(@" FROM [CrownCommonKey] ");
            sbSql.Append(wheres);
            sbSql.Append(" ORDER BY IsShadow ");
            using (SQLiteDataReader objReader = ManagerSqlite.GetSQLiteDataReader(key, sbSql.ToString(), null))
            {
                // A null reader is treated as having no rows. The map then stays empty, and later
                // every ShadowStatus and ShadowTag cell is left blank, because shadow entries are
                // kept only for mapped ExtraideaIds.
                while (objReader != null && objReader.Read())
                {
                    if (!dicMainVersionCreativity.ContainsKey(objReader["ExtraideaId"].ToString()))
                    {
                        dicMainVersionCreativity.Add(objReader["ExtraideaId"].ToString(), objReader["Extraideauuid"].ToString());
                    }
                }
            }

            #endregion 主版本

            #region 计划、组

            // Plan and group names come from inner joins, on Planuuid for the plan and on Planuuid
            // plus Groupuuid for the group. A creative whose plan or group row is missing produces
            // no entry, so its CpcPlanName and GroupName cells stay unset. The raw filter follows
            // the joins, so its column names are resolved against all three joined tables.
            sbSql = new StringBuilder("SELECT Extraideauuid,ExtraideaId,CpcPlanName,GroupName ");
            sbSql.Append(@" FROM [CrownCommonKey] ");
            sbSql.Append(@"INNER JOIN [Plan] as p ");
            sbSql.Append(@"ON [CrownCommonKey].[Planuuid] = p.[planuuid] ");
            sbSql.Append(@"INNER JOIN [Group]  as g ");
            sbSql.Append(@"ON [CrownCommonKey].[Planuuid] = g.[planuuid] and CrownCommonKey.[Groupuuid] = g.[Groupuuid] ");
            sbSql.Append(wheres);
            List<string[]> lGroup = new List<string[]>();
            using (SQLiteDataReader objReader = ManagerSqlite.GetSQLiteDataReader(key, sbSql.ToString(), null))
            {
                while (objReader != null && objReader.Read())
                {
                    // Entries are positional. Index 0 is the creative uuid used for matching,
                    // index 1 the plan name and index 2 the group name. Only those three positions
                    // are read when the rows are filled below.
                    string[] temp = new string[4];
                    temp[0] = objReader["Extraideauuid"].ToString();
                    temp[1] = objReader["CpcPlanName"].ToString();
                    temp[2] = objReader["GroupName"].ToString();
                    temp[3] = objReader["CpcPlanName"].ToString();
                    lGroup.Add(temp);
                }
            }

            #endregion 计划

            // Status and Tag are aliased to ShadowStatus and ShadowTag so that shadow values can
            // be placed next to the main row's own Status and Tag columns in the output table.
            sbSql = new StringBuilder("SELECT ExtraideaId, Status as ShadowStatus, Tag as ShadowTag from [CrownCommonKey] ");
            // With no filter, every shadow row in the table is read. With a filter, the subquery
            // collects the ExtraideaIds of all rows the filter matches, and only shadows with one
            // of those ids are read. A filter that selects only main rows therefore still brings
            // in their shadows.
            if (string.IsNullOrEmpty(wheres))
            {
                sbSql.Append(" WHERE IsShadow = 1 ");
            }
            else
            {
                sbSql.Append(" WHERE ExtraideaId in (SELECT DISTINCT ExtraideaId FROM [CrownCommonKey] ").Append(wheres).Append(" ) AND IsShadow = 1 ");
            }
            List<string[]> lShadow = new List<string[]>();
            using (SQLiteDataReader objReader = ManagerSqlite.GetSQLiteDataReader(key, sbSql.ToString(), null))
            {
                while (objReader != null && objReader.Read())
                {
                    string[] temp = new string[3];
                    // A shadow is kept only when its ExtraideaId is in the map, and it is then
                    // tagged with the main row's uuid instead of its own. The row-filling loop can
                    // then match it against a first-version creative by uuid. Shadows whose
                    // ExtraideaId was not mapped are dropped.
                    if (dicMainVersionCreativity.ContainsKey(objReader["ExtraideaId"].ToString()))
                    {
                        temp[0] = dicMainVersionCreativity[objReader["ExtraideaId"].ToString()];
                        temp[1] = objReader["ShadowStatus"].ToString();
                        temp[2] = objReader["ShadowTag"].ToString();
                        lShadow.Add(temp);
                    }                    
                }
            }
            
            #region 表

            // Every column except CreateTime and UpdateTime is typed string, so the enum values
            // written below as ints are stored as their decimal text. The column set is fixed: it
            // does not depend on which sub-links or pictures a creative actually has.
            DataTable Table = new DataTable();
            Table.Columns.Add("Extraideauuid", typeof(string));
            Table.Columns.Add("ExtraideaId", typeof(string));
            Table.Columns.Add("Planuuid", typeof(string));
            Table.Columns.Add("CpcPlanId", typeof(string));
            Table.Columns.Add("Groupuuid", typeof(string));
            Table.Columns.Add("GroupId", typeof(string));
            Table.Columns.Add("IsNew", typeof(string));
            Table.Columns.Add("IsShadow", typeof(string));
            Table.Columns.Add("Status", typeof(string));
            Table.Columns.Add("Tag", typeof(string));
            Table.Columns.Add("LocalState", typeof(string));
            Table.Columns.Add("DeviceType", typeof(string));
            Table.Columns.Add("Description", typeof(string));
            Table.Columns.Add("DescriptionTag", typeof(string));
            Table.Columns.Add("DescriptionBackup", typeof(string));
            Table.Columns.Add("Pause", typeof(string));
            Table.Columns.Add("PauseTag", typeof(string));
            Table.Columns.Add("PauseBackup", typeof(string));
            Table.Columns.Add("CreateTime", typeof(DateTime));
            Table.Columns.Add("UpdateTime", typeof(DateTime));
            Table.Columns.Add("CpcPlanName", typeof(string));
            Table.Columns.Add("GroupName", typeof(string));

            // The Page1 to Page3 and Row1 to Row4 blocks follow one pattern: a block Name column
            // and then eight sub-link Name and Url pairs. The Rank switch below fills them.
            Table.Columns.Add("Page1Name", typeof(string));
            Table.Columns.Add("Page1Subchain1Name", typeof(string));
            Table.Columns.Add("Page1Subchain1Url", typeof(string));
            Table.Columns.Add("Page1Subchain2Name", typeof(string));
            Table.Columns.Add("Page1Subchain2Url", typeof(string));
            Table.Columns.Add("Page1Subchain3Name", typeof(string));
            Table.Columns.Add("Page1Subchain3Url", typeof(string));
            Table.Columns.Add("Page1Subchain4Name", typeof(string));
            Table.Columns.Add("Page1Subchain4Url", typeof(string));
            Table.Columns.Add("Page1Subchain5Name", typeof(string));
            Table.Columns.Add("Page1Subchain5Url", typeof(string));
            Table.Columns.Add("Page1Subchain6Name", typeof(string));
            Table.Columns.Add("Page1Subchain6Url", typeof(string));
            Table.Columns.Add("Page1Subchain7Name", typeof(string));
            Table.Columns.Add("Page1Subchain7Url", typeof(string));
            Table.Columns.Add("Page1Subchain8Name", typeof(string));
            Table.Columns.Add("Page1Subchain8Url", typeof(string));

            Table.Columns.Add("Page2Name", typeof(string));
            Table.Columns.Add("Page2Subchain1Name", typeof(string));
            Table.Columns.Add("Page2Subchain1Url", typeof(string));
            Table.Columns.Add("Page2Subchain2Name", typeof(string));
            Table.Columns.Add("Page2Subchain2Url", typeof(string));
            Table.Columns.Add("Page2Subchain3Name", typeof(string));
            Table.Columns.Add("Page2Subchain3Url", typeof(string));
            Table.Columns.Add("Page2Subchain4Name", typeof(string));
            Table.Columns.Add("Page2Subchain4Url", typeof(string));
            Table.Columns.Add("Page2Subchain5Name", typeof(string));
            Table.Columns.Add("Page2Subchain5Url", typeof(string));
            Table.Columns.Add("Page2Subchain6Name", typeof(string));
            Table.Columns.Add("Page2Subchain6Url", typeof(string));
            Table.Columns.Add("Page2Subchain7Name", typeof(string));
            Table.Columns.Add("Page2Subchain7Url", typeof(string));
            Table.Columns.Add("Page2Subchain8Name", typeof(string));
            Table.Columns.Add("Page2Subchain8Url", typeof(string));

            Table.Columns.Add("Page3Name", typeof(string));
            Table.Columns.Add("Page3Subchain1Name", typeof(string));
            Table.Columns.Add("Page3Subchain1Url", typeof(string));
            Table.Columns.Add("Page3Subchain2Name", typeof(string));
            Table.Columns.Add("Page3Subchain2Url", typeof(string));
            Table.Columns.Add("Page3Subchain3Name", typeof(string));
            Table.Columns.Add("Page3Subchain3Url", typeof(string));
            Table.Columns.Add("Page3Subchain4Name", typeof(string));
            Table.Columns.Add("Page3Subchain4Url", typeof(string));
            Table.Columns.Add("Page3Subchain5Name", typeof(string));
            Table.Columns.Add("Page3Subchain5Url", typeof(string));
            Table.Columns.Add("Page3Subchain6Name", typeof(string));
            Table.Columns.Add("Page3Subchain6Url", typeof(string));
            Table.Columns.Add("Page3Subchain7Name", typeof(string));
            Table.Columns.Add("Page3Subchain7Url", typeof(string));
            Table.Columns.Add("Page3Subchain8Name", typeof(string));
            Table.Columns.Add("Page3Subchain8Url", typeof(string));

            Table.Columns.Add("Row1Name", typeof(string));
            Table.Columns.Add("Row1Subchain1Name", typeof(string));
            Table.Columns.Add("Row1Subchain1Url", typeof(string));
            Table.Columns.Add("Row1Subchain2Name", typeof(string));
            Table.Columns.Add("Row1Subchain2Url", typeof(string));
            Table.Columns.Add("Row1Subchain3Name", typeof(string));
            Table.Columns.Add("Row1Subchain3Url", typeof(string));
            Table.Columns.Add("Row1Subchain4Name", typeof(string));
            Table.Columns.Add("Row1Subchain4Url", typeof(string));
            Table.Columns.Add("Row1Subchain5Name", typeof(string));
            Table.Columns.Add("Row1Subchain5Url", typeof(string));
            Table.Columns.Add("Row1Subchain6Name", typeof(string));
            Table.Columns.Add("Row1Subchain6Url", typeof(string));
            Table.Columns.Add("Row1Subchain7Name", typeof(string));
            Table.Columns.Add("Row1Subchain7Url", typeof(string));
            Table.Columns.Add("Row1Subchain8Name", typeof(string));
            Table.Columns.Add("Row1Subchain8Url", typeof(string));

            Table.Columns.Add("Row2Name", typeof(string));
            Table.Columns.Add("Row2Subchain1Name", typeof(string));
            Table.Columns.Add("Row2Subchain1Url", typeof(string));
            Table.Columns.Add("Row2Subchain2Name", typeof(string));
            Table.Columns.Add("Row2Subchain2Url", typeof(string));
            Table.Columns.Add("Row2Subchain3Name", typeof(string));
            Table.Columns.Add("Row2Subchain3Url", typeof(string));
            Table.Columns.Add("Row2Subchain4Name", typeof(string));
            Table.Columns.Add("Row2Subchain4Url", typeof(string));
            Table.Columns.Add("Row2Subchain5Name", typeof(string));
            Table.Columns.Add("Row2Subchain5Url", typeof(string));
            Table.Columns.Add("Row2Subchain6Name", typeof(string));
            Table.Columns.Add("Row2Subchain6Url", typeof(string));
            Table.Columns.Add("Row2Subchain7Name", typeof(string));
            Table.Columns.Add("Row2Subchain7Url", typeof(string));
            Table.Columns.Add("Row2Subchain8Name", typeof(string));
            Table.Columns.Add("Row2Subchain8Url", typeof(string));

            Table.Columns.Add("Row3Name", typeof(string));
            Table.Columns.Add("Row3Subchain1Name", typeof(string));
            Table.Columns.Add("Row3Subchain1Url", typeof(string));
            Table.Columns.Add("Row3Subchain2Name", typeof(string));
            Table.Columns.Add("Row3Subchain2Url", typeof(string));
            Table.Columns.Add("Row3Subchain3Name", typeof(string));
            Table.Columns.Add("Row3Subchain3Url", typeof(string));
            Table.Columns.Add("Row3Subchain4Name", typeof(string));
            Table.Columns.Add("Row3Subchain4Url", typeof(string));
            Table.Columns.Add("Row3Subchain5Name", typeof(string));
            Table.Columns.Add("Row3Subchain5Url", typeof(string));
            Table.Columns.Add("Row3Subchain6Name", typeof(string));
            Table.Columns.Add("Row3Subchain6Url", typeof(string));
            Table.Columns.Add("Row3Subchain7Name", typeof(string));
            Table.Columns.Add("Row3Subchain7Url", typeof(string));
            Table.Columns.Add("Row3Subchain8Name", typeof(string));
            Table.Columns.Add("Row3Subchain8Url", typeof(string));

            Table.Columns.Add("Row4Name", typeof(string));
            Table.Columns.Add("Row4Subchain1Name", typeof(string));
            Table.Columns.Add("Row4Subchain1Url", typeof(string));
            Table.Columns.Add("Row4Subchain2Name", typeof(string));
            Table.Columns.Add("Row4Subchain2Url", typeof(string));
            Table.Columns.Add("Row4Subchain3Name", typeof(string));
            Table.Columns.Add("Row4Subchain3Url", typeof(string));
            Table.Columns.Add("Row4Subchain4Name", typeof(string));
            Table.Columns.Add("Row4Subchain4Url", typeof(string));
            Table.Columns.Add("Row4Subchain5Name", typeof(string));
            Table.Columns.Add("Row4Subchain5Url", typeof(string));
            Table.Columns.Add("Row4Subchain6Name", typeof(string));
            Table.Columns.Add("Row4Subchain6Url", typeof(string));
            Table.Columns.Add("Row4Subchain7Name", typeof(string));
            Table.Columns.Add("Row4Subchain7Url", typeof(string));
            Table.Columns.Add("Row4Subchain8Name", typeof(string));
            Table.Columns.Add("Row4Subchain8Url", typeof(string));

            // Page1Pic to Page3Pic hold pictures chosen by type for creatives whose DeviceType is
            // not 1. Pic and PicUrl hold the first picture when DeviceType is 1. A row fills only
            // one of these two groups.
            Table.Columns.Add("Page1Pic", typeof(string));
            Table.Columns.Add("Page1PicUrl", typeof(string));
            Table.Columns.Add("Page2Pic", typeof(string));
            Table.Columns.Add("Page2PicUrl", typeof(string));
            Table.Columns.Add("Page3Pic", typeof(string));
            Table.Columns.Add("Page3PicUrl", typeof(string));
            Table.Columns.Add("Pic", typeof(string));
            Table.Columns.Add("PicUrl", typeof(string));

            // AuditFailedReason is copied from the model. ShadowStatus and ShadowTag come from the
            // shadow list built above. GroupCount comes from the MaterialStyleGrp count that
            // GetList attaches.
            Table.Columns.Add("AuditFailedReason", typeof(string));
            Table.Columns.Add("ShadowStatus", typeof(string));
            Table.Columns.Add("ShadowTag", typeof(string));
            Table.Columns.Add("GroupCount", typeof(string));


            #endregion 表

            

            // Each first-version creative becomes one DataRow, in the order GetList returned them,
            // which follows the caller's sorts and limit. Any cell that receives no value stays
            // DBNull.
            foreach (MCrownCommonKey item in List)
            {
                DataRow row = Table.NewRow();
                row["Extraideauuid"] = item.Extraideauuid;
                row["ExtraideaId"] = item.ExtraideaId;
                row["Planuuid"] = item.Planuuid;
                row["CpcPlanId"] = item.CpcPlanId;
                row["Groupuuid"] = item.Groupuuid;
                row["GroupId"] = item.GroupId;
                row["IsNew"] = item.IsNew;
                row["IsShadow"] = item.IsShadow;
                // Status, Tag and LocalState are cast to int before they are stored, so the string
                // column holds the numeric value rather than the enum member's name.
                row["Status"] = (int)item.Status;
                row["Tag"] = (int)item.Tag;
                row["LocalState"] = (int)item.LocalState;
                row["Pause"] = item.Pause;
                row["PauseTag"] = item.PauseTag;
                row["PauseBackup"] = item.PauseBackup;
                row["CreateTime"] = item.CreateTime;
                row["UpdateTime"] = item.UpdateTime;
                row["DeviceType"] = item.DeviceType;
                row["AuditFailedReason"] = item.AuditFailedReason;
                // GroupCount keeps whatever the model held when GetList found no MaterialStyleGrp
                // rows for this creative.
                row["GroupCount"] = item.GroupCount;

                #region 计划、组

                // Both lookup lists are scanned from the start for every creative, so the work
                // grows with creatives times entries. The break keeps the first matching entry
                // when a uuid appears more than once.
                foreach (string[] arr in lGroup)
                {
                    if (arr[0].ToString() == item.Extraideauuid)
                    {
                        row["CpcPlanName"] = arr[1].ToString();
                        row["GroupName"] = arr[2].ToString();
                        break;
                    }
                }

                #endregion 计划

                #region 副版本

                // Shadow entries carry the main row's uuid, so comparing with item.Extraideauuid
                // finds the shadow that belongs to this creative. A creative with no shadow keeps
                // blank ShadowStatus and ShadowTag cells.
                foreach (string[] arr in lShadow)
                {
                    if (arr[0].ToString() == item.Extraideauuid)
                    {
                        row["ShadowStatus"] = arr[1].ToString();
                        row["ShadowTag"] = arr[2].ToString();
                        break;
                    }
                }

                #endregion 副版本

                // SubchainList is left unassigned when GetList found no sub-link rows for the
                // creative. The null test keeps the loop from running, and all sub-link cells then
                // stay DBNull.
                if (item.SubchainList != null)
                {
                    foreach (MCrownCommonKeySubchain itemSubchain in item.SubchainList)
                    {
                        // Rank chooses the target cells. Header ranks (Page1 to Page3, Row1 to
                        // Row4) set only the block's Name column, while SubchainN ranks set both
                        // Name and Url. A Rank outside the listed cases writes nothing. If two
                        // sub-links share a Rank, the later one in the list overwrites the
                        // earlier.
                        switch (itemSubchain.Rank)
                        {
                            case CrownCommonKeySubchainRank.Page1:
                                row["Page1Name"] = itemSubchain.Name;
                                break;
                            case CrownCommonKeySubchainRank.Page1Subchain1:
                                row["Page1Subchain1Name"] = itemSubchain.Name;
                                row["Page1Subchain1Url"] = itemSubchain.Url;
                                break;
                            case CrownCommonKeySubchainRank.Page1Subchain2:
                                row["Page1Subchain2Name"] = itemSubchain.Name;
                                row["Page1Subchain2Url"] = itemSubchain.Url;
                                break;
                            case CrownCommonKeySubchainRank.Page1Subchain3:
                                row["Page1Subchain3Name"] = itemSubchain.Name;
                                row["Page1Subchain3Url"] = itemSubchain.Url;
                                break;
                            case CrownCommonKeySubchainRank.Page1Subchain4:
                                row["Page1Subchain4Name"] = itemSubchain.Name;
                                row["Page1Subchain4Url"] = itemSubchain.Url;
                                break;
                            case CrownCommonKeySubchainRank.Page1Subchain5:
                                row["Page1Subchain5Name"] = itemSubchain.Name;
                                row["Page1Subchain5Url"] = itemSubchain.Url;
                                break;
                            case CrownCommonKeySubchainRank.Page1Subchain6:
                                row["Page1Subchain6Name"] = itemSubchain.Name;
                                row["Page1Subchain6Url"] = itemSubchain.Url;
                                break;
                            case CrownCommonKeySubchainRank.Page1Subchain7:
                                row["Page1Subchain7Name"] = itemSubchain.Name;
                                row["Page1Subchain7Url"] = itemSubchain.Url;
                                break;
                            case CrownCommonKeySubchainRank.Page1Subchain8:
                                row["Page1Subchain8Name"] = itemSubchain.Name;
                                row["Page1Subchain8Url"] = itemSubchain.Url;
                                break;
                            case CrownCommonKeySubchainRank.Page2:
                                row["Page2Name"] = itemSubchain.Name;
                                break;
                            case CrownCommonKeySubchainRank.Page2Subchain1:
                                row["Page2Subchain1Name"] = itemSubchain.Name;
                                row["Page2Subchain1Url"] = itemSubchain.Url;
                                break;
                            case CrownCommonKeySubchainRank.Page2Subchain2:
                                row["Page2Subchain2Name"] = itemSubchain.Name;
                                row["Page2Subchain2Url"] = itemSubchain.Url;
                                break;
                            case CrownCommonKeySubchainRank.Page2Subchain3:
                                row["Page2Subchain3Name"] = itemSubchain.Name;
                                row["Page2Subchain3Url"] = itemSubchain.Url;
                                break;
                            case CrownCommonKeySubchainRank.Page2Subchain4:
                                row["Page2Subchain4Name"] = itemSubchain.Name;
                                row["Page2Subchain4Url"] = itemSubchain.Url;
                                break;
                            case CrownCommonKeySubchainRank.Page2Subchain5:
                                row["Page2Subchain5Name"] = itemSubchain.Name;
                                row["Page2Subchain5Url"] = itemSubchain.Url;
                                break;
                            case CrownCommonKeySubchainRank.Page2Subchain6:
                                row["Page2Subchain6Name"] = itemSubchain.Name;
                                row["Page2Subchain6Url"] = itemSubchain.Url;
                                break;
                            case CrownCommonKeySubchainRank.Page2Subchain7:
                                row["Page2Subchain7Name"] = itemSubchain.Name;
                                row["Page2Subchain7Url"] = itemSubchain.Url;
                                break;
                            case CrownCommonKeySubchainRank.Page2Subchain8:
                                row["Page2Subchain8Name"] = itemSubchain.Name;
                                row["Page2Subchain8Url"] = itemSubchain.Url;
                                break;
                            case CrownCommonKeySubchainRank.Page3:
                                row["Page3Name"] = itemSubchain.Name;
                                break;
                            case CrownCommonKeySubchainRank.Page3Subchain1:
                                row["Page3Subchain1Name"] = itemSubchain.Name;
                                row["Page3Subchain1Url"] = itemSubchain.Url;
                                break;
                            case CrownCommonKeySubchainRank.Page3Subchain2:
                                row["Page3Subchain2Name"] = itemSubchain.Name;
                                row["Page3Subchain2Url"] = itemSubchain.Url;
                                break;
                            case CrownCommonKeySubchainRank.Page3Subchain3:
                                row["Page3Subchain3Name"] = itemSubchain.Name;
                                row["Page3Subchain3Url"] = itemSubchain.Url;
                                break;
                            case CrownCommonKeySubchainRank.Page3Subchain4:
                                row["Page3Subchain4Name"] = itemSubchain.Name;
                                row["Page3Subchain4Url"] = itemSubchain.Url;
                                break;
                            case CrownCommonKeySubchainRank.Page3Subchain5:
                                row["Page3Subchain5Name"] = itemSubchain.Name;
                                row["Page3Subchain5Url"] = itemSubchain.Url;
                                break;
                            case CrownCommonKeySubchainRank.Page3Subchain6:
                                row["Page3Subchain6Name"] = itemSubchain.Name;
                                row["Page3Subchain6Url"] = itemSubchain.Url;
                                break;
                            case CrownCommonKeySubchainRank.Page3Subchain7:
                                row["Page3Subchain7Name"] = itemSubchain.Name;
                                row["Page3Subchain7Url"] = itemSubchain.Url;
                                break;
                            case CrownCommonKeySubchainRank.Page3Subchain8:
                                row["Page3Subchain8Name"] = itemSubchain.Name;
                                row["Page3Subchain8Url"] = itemSubchain.Url;
                                break;
                            case CrownCommonKeySubchainRank.Row1:
                                row["Row1Name"] = itemSubchain.Name;
                                break;
                            case CrownCommonKeySubchainRank.Row1Subchain1:
                                row["Row1Subchain1Name"] = itemSubchain.Name;
                                row["Row1Subchain1Url"] = itemSubchain.Url;
                                break;
                            case CrownCommonKeySubchainRank.Row1Subchain2:
                                row["Row1Subchain2Name"] = itemSubchain.Name;
                                row["Row1Subchain2Url"] = itemSubchain.Url;
                                break;
                            case CrownCommonKeySubchainRank.Row1Subchain3:
                                row["Row1Subchain3Name"] = itemSubchain.Name;
                                row["Row1Subchain3Url"] = itemSubchain.Url;
                                break;
                            case CrownCommonKeySubchainRank.Row1Subchain4:
                                row["Row1Subchain4Name"] = itemSubchain.Name;
                                row["Row1Subchain4Url"] = itemSubchain.Url;
                                break;
                            case CrownCommonKeySubchainRank.Row1Subchain5:
                                row["Row1Subchain5Name"] = itemSubchain.Name;
                                row["Row1Subchain5Url"] = itemSubchain.Url;
                                break;
                            case CrownCommonKeySubchainRank.Row1Subchain6:
                                row["Row1Subchain6Name"] = itemSubchain.Name;
                                row["Row1Subchain6Url"] = itemSubchain.Url;
                                break;
                            case CrownCommonKeySubchainRank.Row1Subchain7:
                                row["Row1Subchain7Name"] = itemSubchain.Name;
                                row["Row1Subchain7Url"] = itemSubchain.Url;
                                break;
                            case CrownCommonKeySubchainRank.Row1Subchain8:
                                row["Row1Subchain8Name"] = itemSubchain.Name;
                                row["Row1Subchain8Url"] = itemSubchain.Url;
                                break;
                            case CrownCommonKeySubchainRank.Row2:
                                row["Row2Name"] = itemSubchain.Name;
                                break;
                            case CrownCommonKeySubchainRank.Row2Subchain1:
                                row["Row2Subchain1Name"] = itemSubchain.Name;
                                row["Row2Subchain1Url"] = itemSubchain.Url;
                                break;
                            case CrownCommonKeySubchainRank.Row2Subchain2:
                                row["Row2Subchain2Name"] = itemSubchain.Name;
                                row["Row2Subchain2Url"] = itemSubchain.Url;
                                break;
                            case CrownCommonKeySubchainRank.Row2Subchain3:
                                row["Row2Subchain3Name"] = itemSubchain.Name;
                                row["Row2Subchain3Url"] = itemSubchain.Url;
                                break;
                            case CrownCommonKeySubchainRank.Row2Subchain4:
                                row["Row2Subchain4Name"] = itemSubchain.Name;
                                row["Row2Subchain4Url"] = itemSubchain.Url;
                                break;
                            case CrownCommonKeySubchainRank.Row2Subchain5:
                                row["Row2Subchain5Name"] = itemSubchain.Name;
                                row["Row2Subchain5Url"] = itemSubchain.Url;
                                break;
                            case CrownCommonKeySubchainRank.Row2Subchain6:
                                row["Row2Subchain6Name"] = itemSubchain.Name;
                                row["Row2Subchain6Url"] = itemSubchain.Url;
                                break;
                            case CrownCommonKeySubchainRank.Row2Subchain7:
                                row["Row2Subchain7Name"] = itemSubchain.Name;
                                row["Row2Subchain7Url"] = itemSubchain.Url;
                                break;
                            case CrownCommonKeySubchainRank.Row2Subchain8:
                                row["Row2Subchain8Name"] = itemSubchain.Name;
                                row["Row2Subchain8Url"] = itemSubchain.Url;
                                break;
                            case CrownCommonKeySubchainRank.Row3:
                                row["Row3Name"] = itemSubchain.Name;
                                break;
                            case CrownCommonKeySubchainRank.Row3Subchain1:
                                row["Row3Subchain1Name"] = itemSubchain.Name;
                                row["Row3Subchain1Url"] = itemSubchain.Url;
                                break;
                            case CrownCommonKeySubchainRank.Row3Subchain2:
                                row["Row3Subchain2Name"] = itemSubchain.Name;
                                row["Row3Subchain2Url"] = itemSubchain.Url;
                                break;
                            case CrownCommonKeySubchainRank.Row3Subchain3:
                                row["Row3Subchain3Name"] = itemSubchain.Name;
                                row["Row3Subchain3Url"] = itemSubchain.Url;
                                break;
                            case CrownCommonKeySubchainRank.Row3Subchain4:
                                row["Row3Subchain4Name"] = itemSubchain.Name;
                                row["Row3Subchain4Url"] = itemSubchain.Url;
                                break;
                            case CrownCommonKeySubchainRank.Row3Subchain5:
                                row["Row3Subchain5Name"] = itemSubchain.Name;
                                row["Row3Subchain5Url"] = itemSubchain.Url;
                                break;
                            case CrownCommonKeySubchainRank.Row3Subchain6:
                                row["Row3Subchain6Name"] = itemSubchain.Name;
                                row["Row3Subchain6Url"] = itemSubchain.Url;
                                break;
                            case CrownCommonKeySubchainRank.Row3Subchain7:
                                row["Row3Subchain7Name"] = itemSubchain.Name;
                                row["Row3Subchain7Url"] = itemSubchain.Url;
                                break;
                            case CrownCommonKeySubchainRank.Row3Subchain8:
                                row["Row3Subchain8Name"] = itemSubchain.Name;
                                row["Row3Subchain8Url"] = itemSubchain.Url;
                                break;
                            case CrownCommonKeySubchainRank.Row4:
                                row["Row4Name"] = itemSubchain.Name;
                                break;
                            case CrownCommonKeySubchainRank.Row4Subchain1:
                                row["Row4Subchain1Name"] = itemSubchain.Name;
                                row["Row4Subchain1Url"] = itemSubchain.Url;
                                break;
                            case CrownCommonKeySubchainRank.Row4Subchain2:
                                row["Row4Subchain2Name"] = itemSubchain.Name;
                                row["Row4Subchain2Url"] = itemSubchain.Url;
                                break;
                            case CrownCommonKeySubchainRank.Row4Subchain3:
                                row["Row4Subchain3Name"] = itemSubchain.Name;
                                row["Row4Subchain3Url"] = itemSubchain.Url;
                                break;
                            case CrownCommonKeySubchainRank.Row4Subchain4:
                                row["Row4Subchain4Name"] = itemSubchain.Name;
                                row["Row4Subchain4Url"] = itemSubchain.Url;
                                break;
                            case CrownCommonKeySubchainRank.Row4Subchain5:
                                row["Row4Subchain5Name"] = itemSubchain.Name;
                                row["Row4Subchain5Url"] = itemSubchain.Url;
                                break;
                            case CrownCommonKeySubchainRank.Row4Subchain6:
                                row["Row4Subchain6Name"] = itemSubchain.Name;
                                row["Row4Subchain6Url"] = itemSubchain.Url;
                                break;
                            case CrownCommonKeySubchainRank.Row4Subchain7:
                                row["Row4Subchain7Name"] = itemSubchain.Name;
                                row["Row4Subchain7Url"] = itemSubchain.Url;
                                break;
                            case CrownCommonKeySubchainRank.Row4Subchain8:
                                row["Row4Subchain8Name"] = itemSubchain.Name;
                                row["Row4Subchain8Url"] = itemSubchain.Url;
                                break;
                        }
                    }
                }

                // DeviceType 1 uses one picture slot and takes the first entry of PicList in load
                // order, whatever its type. Any other DeviceType places up to three pictures
                // according to their type.
                if (item.DeviceType == 1)
                {
                    if (item.PicList != null && item.PicList.Count > 0)
                    {
                        MCrownCommonKeyPic pic = item.PicList[0];
                        // A null or empty Pic is written as an empty string, so this cell is never
                        // DBNull once a picture exists. PicUrl is copied as it is.
                        row["Pic"] = !string.IsNullOrEmpty(pic.Pic) ? pic.Pic : string.Empty;
                        row["PicUrl"] = pic.PicUrl;
                    }
                }
                else
                {
                    if (item.PicList != null && item.PicList.Count > 0)
                    {
                        // List.Find returns the first picture of the requested type, so with two
                        // BackgroundPic entries only the first reaches Page1Pic. BackgroundPic
                        // goes to Page1, LogoPic to Page2 and ThumbnailPic to Page3. A missing
                        // type leaves its pair of cells unset.
                        MCrownCommonKeyPic pic = item.PicList.Find(p => p.PicType == CrownCommonKeyPicType.BackgroundPic);
                        if (pic != null)
                        {
                            row["Page1Pic"] = !string.IsNullOrEmpty(pic.Pic) ? pic.Pic : string.Empty;
                            row["Page1PicUrl"] = pic.PicUrl;
                        }
                        pic = item.PicList.Find(p => p.PicType == CrownCommonKeyPicType.LogoPic);
                        if (pic != null)
                        {
                            row["Page2Pic"] = !string.IsNullOrEmpty(pic.Pic) ? pic.Pic : string.Empty;
                            row["Page2PicUrl"] = pic.PicUrl;
                        }
                        pic = item.PicList.Find(p => p.PicType == CrownCommonKeyPicType.ThumbnailPic);
                        if (pic != null)
                        {
                            row["Page3Pic"] = !string.IsNullOrEmpty(pic.Pic) ? pic.Pic : string.Empty;
                            row["Page3PicUrl"] = pic.PicUrl;
                        }
                    }
                }

                Table.Rows.Add(row);
            }
            // An empty first-version list still returns a table with the full column set and no
            // rows.
            return Table;
        }

		/// <summary>
		/// 无数据不创建
		/// </summary>
		/// <param name="key"></param>
		/// <param name="wheres"></param>
		/// <param name="sorts"></param>
		/// <param name="group"></param>
		/// <returns></returns>
        public List<MCrownCommonKey> GetList(DBKey key, string wheres, List<SqlSort> sorts, SqlGroup group, SqlLimit limit)
		{
            // Loads creatives and attaches their pictures, sub-links and group counts, returning
            // them in query order. Any exception is logged and rethrown to the caller.
            StringBuilder sbSql = new StringBuilder();
            // reval is filled only in the final attach step, with one entry per uuid in lstUUID,
            // so its order matches the main query's sort and limit.
            List<MCrownCommonKey> reval = new List<MCrownCommonKey>();
            // dicModel and lstUUID hold the same uuids. dicModel looks up a model by uuid when
            // children are attached, and lstUUID keeps the order in which the rows were read,
            // which the result follows.
            Dictionary<string, MCrownCommonKey> dicModel = new Dictionary<string, MCrownCommonKey>();
            List<string> lstUUID = new List<string>();
            // dicPic and dicSubchain group child rows by creative uuid. A creative with no child
            // rows never gets a key, so its PicList or SubchainList is not assigned.
            Dictionary<string, List<MCrownCommonKeyPic>> dicPic = new Dictionary<string, List<MCrownCommonKeyPic>>();
            Dictionary<string, List<MCrownCommonKeySubchain>> dicSubchain = new Dictionary<string, List<MCrownCommonKeySubchain>>();

            try
            {
                #region 开始获取M_CrownCommonKey

                MyLog.DalSqlite.Print.Debug("Begin GetList");
                // The filter is appended verbatim, so it must be empty or begin with WHERE. Group,
                // sort and limit clauses follow it.
                sbSql = new StringBuilder(@"SELECT * FROM [CrownCommonKey] ")
                .Append(wheres)
                .Append(DbTools.GroupToString(group))
                .Append(DbTools.SortToString(sorts))
                .Append(DbTools.LimitToString(limit));

                SQLiteConnection connection = ManagerConnection.GetSQLiteConnection(key);
                using (SQLiteDataReader objReader = ManagerSqlite.GetSQLiteDataReader(key, sbSql.ToString()))
                {
                    while (objReader != null && objReader.Read())
                    {
                        MCrownCommonKey model = new MCrownCommonKey();
                        model.Extraideauuid = MyConvert.ToString(objReader["Extraideauuid"]);
                        model.ExtraideaId = MyConvert.ToLong(objReader["ExtraideaId"]);
                        model.Planuuid = MyConvert.ToString(objReader["Planuuid"]);
                        model.CpcPlanId = MyConvert.ToLong(objReader["CpcPlanId"]);
                        model.Groupuuid = MyConvert.ToString(objReader["Groupuuid"]);
                        model.GroupId = MyConvert.ToLong(objReader["GroupId"]);
                        // Every column passes through MyConvert before it is assigned. Enum fields
                        // are read as a short and cast through int into their enum types, so a
                        // stored number with no matching member still becomes that enum value
                        // without an error.
                        model.IsNew = MyConvert.ToShort(objReader["IsNew"]);
                        model.Tag = (MelrorixEnum.OnlineType)(int)MyConvert.ToShort(objReader["Tag"]);
                        model.LocalState = (MelrorixEnum.ErrorCode)(int)MyConvert.ToShort(objReader["LocalState"]);
                        model.Pause = MyConvert.ToBool(objReader["Pause"]);
                        model.PauseTag = (MelrorixEnum.ColumnState)(int)MyConvert.ToShort(objReader["PauseTag"]);
                        model.PauseBackup = MyConvert.ToBool(objReader["PauseBackup"]);
                        model.Status = (MelrorixEnum.StatusAll)(int)MyConvert.ToShort(objReader["Status"]);
                        model.CreateTime = MyConvert.ToDateTime(objReader["CreateTime"]);
                        model.UpdateTime = MyConvert.ToDateTime(objReader["UpdateTime"]);
                        model.DeviceType = (int)MyConvert.ToShort(objReader["DeviceType"]);
                        // GetTableALL depends on IsShadow being 0 for a first-version row and 1
                        // for a shadow, and it filters on those values in SQL.
                        model.IsShadow = MyConvert.ToBool(objReader["IsShadow"]) ? true : false;
                        model.AuditFailedReason = MyConvert.ToString(objReader["AuditFailedReason"]);
                        // Extraideauuid is the dictionary key. A duplicate uuid throws, and the
                        // catch below logs and rethrows the error.
                        dicModel.Add(model.Extraideauuid, model);
                        lstUUID.Add(model.Extraideauuid);
                    }
                }

                #endregion 开始获取M_CrownCommonKey

                #region 获取Pic

                // One query fetches the pictures of all loaded creatives through an IN list built
                // by JoinSqlValues. If the main query returned no rows, the clause becomes IN ('')
                // and matches only rows with an empty Extraideauuid.
                sbSql = new StringBuilder(@"SELECT CrownCommonKeyPic.* FROM [CrownCommonKeyPic] ");
                sbSql.Append("WHERE Extraideauuid in ('" + JoinSqlValues(lstUUID) + "')");

                dicPic = new Dictionary<string, List<MCrownCommonKeyPic>>();
                using (SQLiteDataReader objReader = ManagerSqlite.GetSQLiteDataReader(key, sbSql.ToString()))
                {
                    while (objReader != null && objReader.Read())
                    {
                        MCrownCommonKeyPic pic = new MCrownCommonKeyPic();
                        pic.Extraideauuid = MyConvert.ToString(objReader["Extraideauuid"]);
                        pic.Picuuid = MyConvert.ToString(objReader["Picuuid"]);
                        pic.PicId = MyConvert.ToLong(objReader["PicId"]);
                        pic.Pic = MyConvert.ToString(objReader["Pic"]);
                        pic.PicBackup = MyConvert.ToString(objReader["PicBackup"]);
                        pic.PicTag = (MelrorixEnum.ColumnState)(int)MyConvert.ToShort(objReader["PicTag"]);
                        pic.PicUrl = MyConvert.ToString(objReader["PicUrl"]);
                        pic.PicUrlBackup = MyConvert.ToString(objReader["PicUrlBackup"]);
                        pic.PicUrlTag = (MelrorixEnum.ColumnState)(int)MyConvert.ToShort(objReader["PicUrlTag"]);
                        pic.PicCdnUrl = MyConvert.ToString(objReader["PicCdnUrl"]);
                        pic.PicType = (CrownCommonKeyPicType)(int)MyConvert.ToShort(objReader["PicType"]);

                        // Pictures are appended in the order the reader returns them, and no ORDER
                        // BY is given. GetTableALL's DeviceType 1 branch takes PicList[0], which
                        // is the first picture row read here for that creative.
                        if (!dicPic.ContainsKey(pic.Extraideauuid))
                        {
                            dicPic.Add(pic.Extraideauuid, new List<MCrownCommonKeyPic>());
                        }
                        dicPic[pic.Extraideauuid].Add(pic);
                    }
                }

                #endregion 获取Pic

                #region 获取SubChain

                // Sub-links are fetched with the same uuid IN list as the pictures, so both child
                // queries cover exactly the creatives loaded above.
                sbSql = new StringBuilder(@"SELECT CrownCommonKeySubchain.* FROM [CrownCommonKeySubchain] ");
                sbSql.Append("WHERE Extraideauuid in ('" + JoinSqlValues(lstUUID) + "')");

                dicSubchain = new Dictionary<string, List<MCrownCommonKeySubchain>>();
                using (SQLiteDataReader objReader = ManagerSqlite.GetSQLiteDataReader(key, sbSql.ToString()))
                {
                    while (objReader != null && objReader.Read())
                    {
                        MCrownCommonKeySubchain subchain = new MCrownCommonKeySubchain();
                        subchain.Extraideauuid = MyConvert.ToString(objReader["Extraideauuid"]);
                        subchain.Subchainuuid = MyConvert.ToString(objReader["Subchainuuid"]);
                        subchain.SubchainId = MyConvert.ToLong(objReader["SubchainId"]);
                        subchain.Name = MyConvert.ToString(objReader["Name"]);
                        subchain.NameBackup = MyConvert.ToString(objReader["NameBackup"]);
                        subchain.NameTag = (MelrorixEnum.ColumnState)(int)MyConvert.ToShort(objReader["NameTag"]);
                        subchain.Url = MyConvert.ToString(objReader["Url"]);
                        subchain.UrlBackup = MyConvert.ToString(objReader["UrlBackup"]);
                        subchain.UrlTag = (MelrorixEnum.ColumnState)(int)MyConvert.ToShort(objReader["UrlTag"]);
                        // Rank is read as an int and cast to CrownCommonKeySubchainRank.
                        // GetTableALL maps each rank value to a fixed Name and Url column pair.
                        subchain.Rank = (CrownCommonKeySubchainRank)MyConvert.ToInt(objReader["Rank"]);
                        if (dicSubchain.ContainsKey(subchain.Extraideauuid))
                        {
                            dicSubchain[subchain.Extraideauuid].Add(subchain);
                        }
                        else
                        {
                            List<MCrownCommonKeySubchain> lstModel = new List<MCrownCommonKeySubchain>();
                            lstModel.Add(subchain);
                            dicSubchain.Add(subchain.Extraideauuid, lstModel);
                        }
                    }
                }

                #endregion 获取SubChain

                #region 获取GroupCount

                // The count covers MaterialStyleGrp rows whose MaterialType is 20 and whose
                // MaterialUUID is one of the creatives just loaded, grouped per uuid. Example:
                // three matching rows for uuid A give dicGroupCount[A] = 3, while a creative with
                // no matching rows gets no entry.
                sbSql = new StringBuilder("SELECT MaterialUUID uuid, COUNT(1) count FROM [MaterialStyleGrp] ");
                sbSql.Append(" WHERE MaterialType IN (20) ");
                sbSql.Append(" AND MaterialUUID in ('" + JoinSqlValues(lstUUID) + "')");
                sbSql.Append(" GROUP BY MaterialUUID");

                Dictionary<string, int> dicGroupCount = new Dictionary<string, int>();
                using (SQLiteDataReader objReader = ManagerSqlite.GetSQLiteDataReader(key, sbSql.ToString()))
                {
                    while (objReader != null && objReader.Read())
                    {
                        string uuid = objReader["uuid"].ToString();
                        int count = MyConvert.ToInt(objReader["count"]);
                        // GROUP BY MaterialUUID returns one row per uuid, so Add never meets the
                        // same key twice in this loop.
                        dicGroupCount.Add(uuid, count);
                    }
                }

                #endregion

                #region 放到对象里

                // The attach step walks lstUUID, so each loaded creative is added to reval exactly
                // once, with its pictures, sub-links and count wherever a dictionary holds an
                // entry for it.
                foreach (string uuid in lstUUID)
                {
                    if (dicPic.ContainsKey(uuid))
                    {
                        dicModel[uuid].PicList = dicPic[uuid];
                    }
                    if (dicSubchain.ContainsKey(uuid))
                    {
                        dicModel[uuid].SubchainList = dicSubchain[uuid];
                    }
                    if (dicGroupCount.ContainsKey(uuid))
                    {
                        dicModel[uuid].GroupCount = dicGroupCount[uuid];
                    }
                    reval.Add(dicModel[uuid]);
                }

                #endregion
            }
            catch (Exception ex)
            {
                MyLog.DalSqlite.Print.Error(ex.Message);
                throw;
            }
            finally
            {
                dicPic = null;
                dicSubchain = null;
                dicModel = null;
                lstUUID = null;
                sbSql = null;
            }
            return reval;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="key"></param>
        /// <param name="wheres"></param>
        /// <param name="sorts"></param>
        /// <param name="group"></param>
        /// <param name="limit"></param>
        /// <param name="columns">需要查询的列</param>
        /// <param name="subchainColumns">需要查询的列</param>
        /// <param name="picColumns">需要查询的列</param>
        /// <returns></returns>
        public List<MCrownCommonKey> GetList(DBKey key, string wheres, List<SqlSort> sorts, SqlGroup group, SqlLimit limit, ColumnName.ECrownCommonKey[] columns, ColumnName.ECrownCommonKeySubchain[] subchainColumns, ColumnName.ECrownCommonKeyPic[] picColumns)
        {
            // Follows the same flow as the other GetList overload, but columns, subchainColumns
            // and picColumns limit which fields are copied into the models. A failure is logged
            // and not rethrown. The method then returns reval as it stands, which is empty unless
            // the error happens during the final attach loop.
            StringBuilder sbSql = new StringBuilder();
            List<MCrownCommonKey> reval = new List<MCrownCommonKey>();
            Dictionary<string, MCrownCommonKey> dicModel = new Dictionary<string, MCrownCommonKey>();
            List<string> lstUUID = new List<string>();
            Dictionary<string, List<MCrownCommonKeyPic>> dicPic = new Dictionary<string, List<MCrownCommonKeyPic>>();
            Dictionary<string, List<MCrownCommonKeySubchain>> dicSubchain = new Dictionary<string, List<MCrownCommonKeySubchain>>();

            try
            {
                #region 开始获取M_CrownCommonKey

                MyLog.DalSqlite.Print.Debug("Begin GetList");
                sbSql.Append(@"SELECT ");
                // A non-empty columns array becomes a comma-separated SELECT list built from the
                // enum names, and the trailing comma is removed. Example: Extraideauuid and Status
                // give SELECT Extraideauuid,Status FROM [CrownCommonKey]. A null or empty array
                // selects every column.
                if (columns != null && columns.Length >= 1)
                {
                    foreach (ColumnName.ECrownCommonKey itemEnum in columns)
                    {
                        sbSql.Append(itemEnum.ToString() + ",");
                    }
                    if (sbSql.ToString().EndsWith(","))
                    {
                        sbSql.Remove(sbSql.Length - 1, 1);
                    }
                }
                else
                {
                    sbSql.Append("*");
                }
                sbSql.Append(" FROM [CrownCommonKey] ");

                // A null or empty filter is skipped. A non-empty filter is appended verbatim and
                // must start with WHERE.
                if (!string.IsNullOrEmpty(wheres))
                {
                    sbSql.Append(wheres);
                }
                sbSql.Append(DbTools.GroupToString(group));
                sbSql.Append(DbTools.SortToString(sorts));
                sbSql.Append(DbTools.LimitToString(limit));

                // Every flag starts true when no column list is given and false otherwise. The
                // switch then turns on only the flags for listed columns, so the reader never asks
                // for a column the SELECT left out. Reading a missing column by name from the
                // reader would throw.
                bool isGetExtraideauuid = (columns == null || columns.Length == 0);
                bool isGetExtraideaId = isGetExtraideauuid;
                bool isGetPlanuuid = isGetExtraideauuid;
                bool isGetCpcPlanId = isGetExtraideauuid;
                bool isGetGroupuuid = isGetExtraideauuid;
                bool isGetGroupId = isGetExtraideauuid;
                bool isGetIsNew = isGetExtraideauuid;
                bool isGetTag = isGetExtraideauuid;
                bool isGetLocalState = isGetExtraideauuid;
                bool isGetPause = isGetExtraideauuid;
                bool isGetPauseTag = isGetExtraideauuid;
                bool isGetPauseBackup = isGetExtraideauuid;
                bool isGetStatus = isGetExtraideauuid;
                bool isGetCreateTime = isGetExtraideauuid;
                bool isGetUpdateTime = isGetExtraideauuid;
                bool isGetDeviceType = isGetExtraideauuid;
                bool isGetAuditFailedReason = isGetExtraideauuid;
                bool isGetIsShadow = isGetExtraideauuid;
                if (columns != null)
                {
                    foreach (ColumnName.ECrownCommonKey itemColumn in columns)
                    {
                        // Each listed column sets only its own flag, so naming a column twice
                        // changes nothing.
                        switch (itemColumn)
                        {
                            case ColumnName.ECrownCommonKey.Extraideauuid:
                                isGetExtraideauuid = true;
                                break;
                            case ColumnName.ECrownCommonKey.ExtraideaId:
                                isGetExtraideaId = true;
                                break;
                            case ColumnName.ECrownCommonKey.Groupuuid:
                                isGetGroupuuid = true;
                                break;
                            case ColumnName.ECrownCommonKey.GroupId:
                                isGetGroupId = true;
                                break;
                            case ColumnName.ECrownCommonKey.Tag:
                                isGetTag = true;
                                break;
                            case ColumnName.ECrownCommonKey.LocalState:
                                isGetLocalState = true;
                                break;
                            case ColumnName.ECrownCommonKey.Pause:
                                isGetPause = true;
                                break;
                            case ColumnName.ECrownCommonKey.PauseTag:
                                isGetPauseTag = true;
                                break;
                            case ColumnName.ECrownCommonKey.PauseBackup:
                                isGetPauseBackup = true;
                                break;
                            case ColumnName.ECrownCommonKey.Status:
                                isGetStatus = true;
                                break;
                            case ColumnName.ECrownCommonKey.CreateTime:
                                isGetCreateTime = true;
                                break;
                            case ColumnName.ECrownCommonKey.UpdateTime:
                                isGetUpdateTime = true;
                                break;
                            case ColumnName.ECrownCommonKey.DeviceType:
                                isGetDeviceType = true;
                                break;
                            case ColumnName.ECrownCommonKey.AuditFailedReason:
                                isGetAuditFailedReason = true;
                                break;
                            case ColumnName.ECrownCommonKey.Planuuid:
                                isGetPlanuuid = true;
                                break;
                            case ColumnName.ECrownCommonKey.CpcPlanId:
                                isGetCpcPlanId = true;
                                break;
                            case ColumnName.ECrownCommonKey.IsNew:
                                isGetIsNew = true;
                                break;
                            case ColumnName.ECrownCommonKey.IsShadow:
                                isGetIsShadow = true;
                                break;
                        }
                    }
                }

                SQLiteConnection connection = ManagerConnection.GetSQLiteConnection(key);
                using (SQLiteDataReader objReader = ManagerSqlite.GetSQLiteDataReader(key, sbSql.ToString()))
                {
                    while (objReader != null && objReader.Read())
                    {
                        // Fields whose flag is off keep the values a new MCrownCommonKey has, not
                        // values from the row.
                        MCrownCommonKey model = new MCrownCommonKey();
                        if (isGetExtraideauuid)
                        {
                            model.Extraideauuid = MyConvert.ToString(objReader["Extraideauuid"]);
                        }
                        if (isGetExtraideaId)
                        {
                            model.ExtraideaId = MyConvert.ToLong(objReader["ExtraideaId"]);
                        }
                        if (isGetPlanuuid)
                        {
                            model.Planuuid = MyConvert.ToString(objReader["Planuuid"]);
                        }
                        if (isGetCpcPlanId)
                        {
                            model.CpcPlanId = MyConvert.ToLong(objReader["CpcPlanId"]);
                        }
                        if (isGetGroupuuid)
                        {
                            model.Groupuuid = MyConvert.ToString(objReader["Groupuuid"]);
                        }
                        if (isGetGroupId)
                        {
                            model.GroupId = MyConvert.ToLong(objReader["GroupId"]);
                        }
                        if (isGetIsNew)
                        {
                            model.IsNew = MyConvert.ToShort(objReader["IsNew"]);
                        }
                        if (isGetTag)
                        {
                            model.Tag = (MelrorixEnum.OnlineType)(int)MyConvert.ToShort(objReader["Tag"]);
                        }
                        if (isGetLocalState)
                        {
                            model.LocalState = (MelrorixEnum.ErrorCode)(int)MyConvert.ToShort(objReader["LocalState"]);
                        }
                        if (isGetPause)
                        {
                            model.Pause = MyConvert.ToBool(objReader["Pause"]);
                        }
                        if (isGetPauseTag)
                        {
                            model.PauseTag = (MelrorixEnum.ColumnState)(int)MyConvert.ToShort(objReader["PauseTag"]);
                        }
                        if (isGetPauseBackup)
                        {
                            model.PauseBackup = MyConvert.ToBool(objReader["PauseBackup"]);
                        }
                        if (isGetStatus)
                        {
                            model.Status = (MelrorixEnum.StatusAll)(int)MyConvert.ToShort(objReader["Status"]);
                        }
                        if (isGetCreateTime)
                        {
                            model.CreateTime = MyConvert.ToDateTime(objReader["CreateTime"]);
                        }
                        if (isGetUpdateTime)
                        {
                            model.UpdateTime = MyConvert.ToDateTime(objReader["UpdateTime"]);
                        }
                        if (isGetDeviceType)
                        {
                            model.DeviceType = (int)MyConvert.ToShort(objReader["DeviceType"]);
                        }
                        if (isGetAuditFailedReason)
                        {
                            model.AuditFailedReason = MyConvert.ToString(objReader["AuditFailedReason"]);
                        }
                        if (isGetIsShadow)
                        {
                            model.IsShadow = MyConvert.ToBool(objReader["IsShadow"]);
                        }
                        // Extraideauuid is the key for dicModel and for matching child rows, so a
                        // column list should include it. If it is not read, the key is not taken
                        // from the row. Dictionary.Add throws on a null or repeated key, and
                        // control then ends in the catch.
                        dicModel.Add(model.Extraideauuid, model);
                        lstUUID.Add(model.Extraideauuid);
                    }
                }

                #endregion 开始获取M_CrownCommonKey

                #region 获取Pic

                // The picture SQL always selects every column. picColumns only decides which of
                // those columns are copied into each MCrownCommonKeyPic.
                sbSql = new StringBuilder(@"SELECT CrownCommonKeyPic.* FROM [CrownCommonKeyPic] ");
                sbSql.Append("WHERE Extraideauuid in ('" + JoinSqlValues(lstUUID) + "')");

                // Picture flags follow the same rule as the main-row flags: all true when no
                // picture column list is given, otherwise true only for listed columns.
                bool isGetPicExtraideauuid = (picColumns == null || picColumns.Length == 0);
                bool isGetPicuuid = isGetPicExtraideauuid;
                bool isGetPicId = isGetPicExtraideauuid;
                bool isGetPic = isGetPicExtraideauuid;
                bool isGetPicBackup = isGetPicExtraideauuid;
                bool isGetPicTag = isGetPicExtraideauuid;
                bool isGetPicUrl = isGetPicExtraideauuid;
                bool isGetPicUrlBackup = isGetPicExtraideauuid;
                bool isGetPicUrlTag = isGetPicExtraideauuid;
                bool isGetPicCdnUrl = isGetPicExtraideauuid;
                bool isGetPicType = isGetPicExtraideauuid;
                // A null picColumns is treated as an empty list, so pictures are loaded with all
                // pic flags true.
                if (picColumns == null)
                {
                    picColumns = new ColumnName.ECrownCommonKeyPic[0];
                }
                if (picColumns != null)
                {
                    foreach (ColumnName.ECrownCommonKeyPic itemColumn in picColumns)
                    {
                        switch (itemColumn)
                        {
                            case ColumnName.ECrownCommonKeyPic.Extraideauuid:
                                isGetPicExtraideauuid = true;
                                break;
                            case ColumnName.ECrownCommonKeyPic.Picuuid:
                                isGetPicuuid = true;
                                break;
                            case ColumnName.ECrownCommonKeyPic.PicId:
                                isGetPicId = true;
                                break;
                            case ColumnName.ECrownCommonKeyPic.Pic:
                                isGetPic = true;
                                break;
                            case ColumnName.ECrownCommonKeyPic.PicBackup:
                                isGetPicBackup = true;
                                break;
                            case ColumnName.ECrownCommonKeyPic.PicTag:
                                isGetPicTag = true;
                                break;
                            case ColumnName.ECrownCommonKeyPic.PicUrl:
                                isGetPicUrl = true;
                                break;
                            case ColumnName.ECrownCommonKeyPic.PicUrlBackup:
                                isGetPicUrlBackup = true;
                                break;
                            case ColumnName.ECrownCommonKeyPic.PicUrlTag:
                                isGetPicUrlTag = true;
                                break;
                            case ColumnName.ECrownCommonKeyPic.PicCdnUrl:
                                isGetPicCdnUrl = true;
                                break;
                            case ColumnName.ECrownCommonKeyPic.PicType:
                                isGetPicType = true;
                                break;
                        }
                    }

                    // Pictures are grouped by pic.Extraideauuid. If picColumns is given without
                    // Extraideauuid, that field is not read from the row, so the grouping key does
                    // not come from the data.
                    dicPic = new Dictionary<string, List<MCrownCommonKeyPic>>();
                    using (SQLiteDataReader objReader = ManagerSqlite.GetSQLiteDataReader(key, sbSql.ToString()))
                    {
                        while (objReader != null && objReader.Read())
                        {
                            MCrownCommonKeyPic pic = new MCrownCommonKeyPic();
                            if (isGetPicExtraideauuid)
                            {
                                pic.Extraideauuid = MyConvert.ToString(objReader["Extraideauuid"]);
                            }
                            if (isGetPicuuid)
                            {
                                pic.Picuuid = MyConvert.ToString(objReader["Picuuid"]);
                            }
                            if (isGetPicId)
                            {
                                pic.PicId = MyConvert.ToLong(objReader["PicId"]);
                            }
                            if (isGetPic)
                            {
                                pic.Pic = MyConvert.ToString(objReader["Pic"]);
                            }
                            if (isGetPicBackup)
                            {
                                pic.PicBackup = MyConvert.ToString(objReader["PicBackup"]);
                            }
                            if (isGetPicTag)
                            {
                                pic.PicTag = (MelrorixEnum.ColumnState)(int)MyConvert.ToShort(objReader["PicTag"]);
                            }
                            if (isGetPicUrl)
                            {
                                pic.PicUrl = MyConvert.ToString(objReader["PicUrl"]);
                            }
                            if (isGetPicUrlBackup)
                            {
                                pic.PicUrlBackup = MyConvert.ToString(objReader["PicUrlBackup"]);
                            }
                            if (isGetPicUrlTag)
                            {
                                pic.PicUrlTag = (MelrorixEnum.ColumnState)(int)MyConvert.ToShort(objReader["PicUrlTag"]);
                            }
                            if (isGetPicCdnUrl)
                            {
                                pic.PicCdnUrl = MyConvert.ToString(objReader["PicCdnUrl"]);
                            }
                            if (isGetPicType)
                            {
                                // PicType is read as an int here, where the other overload reads a
                                // short. Both results are cast to CrownCommonKeyPicType.
                                pic.PicType = (CrownCommonKeyPicType)MyConvert.ToInt(objReader["PicType"]);
                            }
                            if (dicPic.ContainsKey(pic.Extraideauuid))
                            {
                                dicPic[pic.Extraideauuid].Add(pic);
                            }
                            else
                            {
                                List<MCrownCommonKeyPic> lstModel = new List<MCrownCommonKeyPic>();
                                lstModel.Add(pic);
                                dicPic.Add(pic.Extraideauuid, lstModel);
                            }
                        }
                    }
                }

                #endregion 获取Pic

                #region 获取SubChain

                // The sub-link query uses the same uuid IN list. subchainColumns limits only the
                // fields that are copied, not the SQL.
                sbSql = new StringBuilder(@"SELECT CrownCommonKeySubchain.* FROM [CrownCommonKeySubchain] ");
                sbSql.Append("WHERE Extraideauuid in ('" + JoinSqlValues(lstUUID) + "')");

                dicSubchain = new Dictionary<string, List<MCrownCommonKeySubchain>>();
                bool isGetSubchainExtraideauuid = (subchainColumns == null || subchainColumns.Length == 0);
                bool isGetSubchainuuid = isGetSubchainExtraideauuid;
                bool isGetSubchainId = isGetSubchainExtraideauuid;
                bool isGetName = isGetSubchainExtraideauuid;
                bool isGetNameTag = isGetSubchainExtraideauuid;
                bool isGetUrl = isGetSubchainExtraideauuid;
                bool isGetUrlTag = isGetSubchainExtraideauuid;
                bool isGetRank = isGetSubchainExtraideauuid;
                bool isGetNameBackup = isGetSubchainExtraideauuid;
                bool isGetUrlBackup = isGetSubchainExtraideauuid;
                // The switch runs only when a non-empty subchainColumns array was given. Otherwise
                // every sub-link flag is already true.
                if (!isGetSubchainExtraideauuid)
                {
                    foreach (ColumnName.ECrownCommonKeySubchain itemColumn in subchainColumns)
                    {
                        switch (itemColumn)
                        {
                            case ColumnName.ECrownCommonKeySubchain.Extraideauuid:
                                isGetSubchainExtraideauuid = true;
                                break;
                            case ColumnName.ECrownCommonKeySubchain.Subchainuuid:
                                isGetSubchainuuid = true;
                                break;
                            case ColumnName.ECrownCommonKeySubchain.SubchainId:
                                isGetSubchainId = true;
                                break;
                            case ColumnName.ECrownCommonKeySubchain.Name:
                                isGetName = true;
                                break;
                            case ColumnName.ECrownCommonKeySubchain.NameTag:
                                isGetNameTag = true;
                                break;
                            case ColumnName.ECrownCommonKeySubchain.Url:
                                isGetUrl = true;
                                break;
                            case ColumnName.ECrownCommonKeySubchain.UrlTag:
                                isGetUrlTag = true;
                                break;
                            case ColumnName.ECrownCommonKeySubchain.Rank:
                                isGetRank = true;
                                break;
                            case ColumnName.ECrownCommonKeySubchain.NameBackup:
                                isGetNameBackup = true;
                                break;
                            case ColumnName.ECrownCommonKeySubchain.UrlBackup:
                                isGetUrlBackup = true;
                                break;
                        }
                    }
                }

                using (SQLiteDataReader objReader = ManagerSqlite.GetSQLiteDataReader(key, sbSql.ToString()))
                {
                    while (objReader != null && objReader.Read())
                    {
                        MCrownCommonKeySubchain subchain = new MCrownCommonKeySubchain();
                        if (isGetSubchainExtraideauuid)
                        {
                            subchain.Extraideauuid = MyConvert.ToString(objReader["Extraideauuid"]);
                        }
                        if (isGetSubchainuuid)
                        {
                            subchain.Subchainuuid = MyConvert.ToString(objReader["Subchainuuid"]);
                        }
                        if (isGetSubchainId)
                        {
                            subchain.SubchainId = MyConvert.ToLong(objReader["SubchainId"]);
                        }
                        if (isGetName)
                        {
                            subchain.Name = MyConvert.ToString(objReader["Name"]);
                        }
                        if (isGetNameBackup)
                        {
                            subchain.NameBackup = MyConvert.ToString(objReader["NameBackup"]);
                        }
                        if (isGetNameTag)
                        {
                            subchain.NameTag = (MelrorixEnum.ColumnState)(int)MyConvert.ToShort(objReader["NameTag"]);
                        }
                        if (isGetUrl)
                        {
                            subchain.Url = MyConvert.ToString(objReader["Url"]);
                        }
                        if (isGetUrlBackup)
                        {
                            subchain.UrlBackup = MyConvert.ToString(objReader["UrlBackup"]);
                        }
                        if (isGetUrlTag)
                        {
                            subchain.UrlTag = (MelrorixEnum.ColumnState)(int)MyConvert.ToShort(objReader["UrlTag"]);
                        }
                        if (isGetRank)
                        {
                            subchain.Rank = (CrownCommonKeySubchainRank)MyConvert.ToInt(objReader["Rank"]);
                        }
                        // Grouping works as in the other overload: the first sub-link for a uuid
                        // creates its list, and later ones for the same uuid are appended to it.
                        if (dicSubchain.ContainsKey(subchain.Extraideauuid))
                        {
                            dicSubchain[subchain.Extraideauuid].Add(subchain);
                        }
                        else
                        {
                            List<MCrownCommonKeySubchain> lstModel = new List<MCrownCommonKeySubchain>();
                            lstModel.Add(subchain);
                            dicSubchain.Add(subchain.Extraideauuid, lstModel);
                        }
                    }
                }

                #endregion 获取SubChain

                #region 获取GroupCount

                // Group counts load the same way as in the other overload and are not affected by
                // any of the three column arrays.
                sbSql = new StringBuilder("SELECT MaterialUUID uuid, COUNT(1) count FROM [MaterialStyleGrp] ");
                sbSql.Append(" WHERE MaterialType IN (20) ");
                sbSql.Append(" AND MaterialUUID in ('" + JoinSqlValues(lstUUID) + "')");
                sbSql.Append(" GROUP BY MaterialUUID");

                Dictionary<string, int> dicGroupCount = new Dictionary<string, int>();
                using (SQLiteDataReader objReader = ManagerSqlite.GetSQLiteDataReader(key, sbSql.ToString()))
                {
                    while (objReader != null && objReader.Read())
                    {
                        string uuid = MyConvert.ToString(objReader["uuid"]);
                        int count = MyConvert.ToInt(objReader["count"]);
                        dicGroupCount.Add(uuid, count);
                    }
                }

                #endregion

                #region 放到对象里

                // The attach step matches the other overload. reval follows the main query's row
                // order, and creatives without child rows keep unassigned lists.
                foreach (string uuid in lstUUID)
                {
                    if (dicPic.ContainsKey(uuid))
                    {
                        dicModel[uuid].PicList = dicPic[uuid];
                    }
                    if (dicSubchain.ContainsKey(uuid))
                    {
                        dicModel[uuid].SubchainList = dicSubchain[uuid];
                    }
                    if (dicGroupCount.ContainsKey(uuid))
                    {
                        dicModel[uuid].GroupCount = dicGroupCount[uuid];
                    }
                    reval.Add(dicModel[uuid]);
                }

                #endregion
            }
            catch (Exception ex)
            {
                MyLog.DalSqlite.Print.Error(ex.Message);
            }
            finally
            {
                dicPic = null;
                dicSubchain = null;
                dicModel = null;
                lstUUID = null;
                sbSql = null;
            }
            return reval;
        }

        /// <param name="key">连接数据库标识</param>
        /// <param name="list">要操作的根节点对象</param>
        /// <param name="InsertAsyncCallbackEvent">异步操作的回调方法</param>
        /// <returns>返回被操作的根节点对象</returns>
        public List<MCrownCommonKey> Insert(DBKey key, List<MCrownCommonKey> list, AsyncCallback InsertAsyncCallbackEvent)
        {
            // A null or empty list returns a new empty list before any transaction or callback, so
            // the caller receives no progress report at all.
            if (list == null || list.Count < 1)
            {
                #region 当传入对象为 null 或大小为 0 时取消操作直接返回

                return new List<MCrownCommonKey>();

                #endregion 当传入对象为 null 或大小为 0 时取消操作直接返回
            }

            MyLog.DalSqlite.Print.Debug("Begin Insert CrownCommonKey");

            #region 异步回调必备参数

            // One asyncResult is reused for every report. Totality is the number of creatives, and
            // CurrentNumber counts main rows inserted.
            InsertAsyncCallbackEventResult asyncResult = new InsertAsyncCallbackEventResult();
            asyncResult.State = MyAsyncCallbackModel.StateType.Start;
            asyncResult.Totality = list.Count;

            #endregion 异步回调必备参数

            // All three tables are written in one transaction on the key's connection. A failure
            // in any INSERT rolls back the whole batch, including child rows that were already
            // written.
            SQLiteConnection connection = ManagerConnection.GetSQLiteConnection(key);
            using (DbTransaction transaction = connection.BeginTransaction())
            {
                try
                {
                    // Collects each distinct Groupuuid of the inserted creatives. After the
                    // commit, the per-group counters are refreshed for these groups.
                    List<string> lstGrupUiid = new List<string>();

                    StringBuilder sbSql = new StringBuilder();
                    StringBuilder sbSqlSubchain = new StringBuilder();
                    StringBuilder sbSqlPic = new StringBuilder();

                    #region 列名

                    // Column names come from ColumnName enum ToString values. Each SQL column, its
                    // @ placeholder and the SQLiteParameter lookup key therefore share one
                    // spelling, and renaming an enum member changes all three together.
                    string Extraideauuid = ColumnName.ECrownCommonKey.Extraideauuid.ToString();
                    string ExtraideaId = ColumnName.ECrownCommonKey.ExtraideaId.ToString();
                    string CpcPlanId = ColumnName.ECrownCommonKey.CpcPlanId.ToString();
                    string GroupId = ColumnName.ECrownCommonKey.GroupId.ToString();
                    string Groupuuid = ColumnName.ECrownCommonKey.Groupuuid.ToString();
                    string Planuuid = ColumnName.ECrownCommonKey.Planuuid.ToString();
                    string AuditFailedReason = ColumnName.ECrownCommonKey.AuditFailedReason.ToString();
                    string Tag = ColumnName.ECrownCommonKey.Tag.ToString();
                    string PauseTag = ColumnName.ECrownCommonKey.PauseTag.ToString();
                    string LocalState = ColumnName.ECrownCommonKey.LocalState.ToString();
                    string Pause = ColumnName.ECrownCommonKey.Pause.ToString();
                    string PauseBackup = ColumnName.ECrownCommonKey.PauseBackup.ToString();
                    string Status = ColumnName.ECrownCommonKey.Status.ToString();
                    string IsNew = ColumnName.ECrownCommonKey.IsNew.ToString();
                    string CreateTime = ColumnName.ECrownCommonKey.CreateTime.ToString();
                    string UpdateTime = ColumnName.ECrownCommonKey.UpdateTime.ToString();
                    string DeviceType = ColumnName.ECrownCommonKey.DeviceType.ToString();
                    string IsShadow = ColumnName.ECrownCommonKey.IsShadow.ToString();

                    string Picuuid = ColumnName.ECrownCommonKeyPic.Picuuid.ToString();
                    string PicId = ColumnName.ECrownCommonKeyPic.PicId.ToString();
                    string Pic = ColumnName.ECrownCommonKeyPic.Pic.ToString();
                    string PicBackup = ColumnName.ECrownCommonKeyPic.PicBackup.ToString();
                    string PicTag = ColumnName.ECrownCommonKeyPic.PicTag.ToString();
                    string PicUrl = ColumnName.ECrownCommonKeyPic.PicUrl.ToString();
                    string PicUrlBackup = ColumnName.ECrownCommonKeyPic.PicUrlBackup.ToString();
                    string PicUrlTag = ColumnName.ECrownCommonKeyPic.PicUrlTag.ToString();
                    string PicCdnUrl = ColumnName.ECrownCommonKeyPic.PicCdnUrl.ToString();
                    string PicType = ColumnName.ECrownCommonKeyPic.PicType.ToString();

                    string Subchainuuid = ColumnName.ECrownCommonKeySubchain.Subchainuuid.ToString();
                    string SubchainId = ColumnName.ECrownCommonKeySubchain.SubchainId.ToString();
                    string Name = ColumnName.ECrownCommonKeySubchain.Name.ToString();
                    string NameBackup = ColumnName.ECrownCommonKeySubchain.NameBackup.ToString();
                    string NameTag = ColumnName.ECrownCommonKeySubchain.NameTag.ToString();
                    string Url = ColumnName.ECrownCommonKeySubchain.Url.ToString();
                    string UrlBackup = ColumnName.ECrownCommonKeySubchain.UrlBackup.ToString();
                    string UrlTag = ColumnName.ECrownCommonKeySubchain.UrlTag.ToString();
                    string Rank = ColumnName.ECrownCommonKeySubchain.Rank.ToString();

                    #endregion 列名

                    #region 创建sql

                    #region CrownCommonKeySubchain

                    // Rows go in as sub-links, then pictures, then main rows. Each statement text
                    // is built once per table and then executed once per row, with only the
                    // parameter values changing.
                    sbSqlSubchain.Append(@"INSERT INTO [CrownCommonKeySubchain] (");
                    sbSqlSubchain.Append(Extraideauuid + ",");
                    sbSqlSubchain.Append(SubchainId + ",");
                    sbSqlSubchain.Append(Subchainuuid + ",");
                    sbSqlSubchain.Append(Name + ",");
                    sbSqlSubchain.Append(NameBackup + ",");
                    sbSqlSubchain.Append(NameTag + ",");
                    sbSqlSubchain.Append(Url + ",");
                    sbSqlSubchain.Append(UrlBackup + ",");
                    sbSqlSubchain.Append(UrlTag + ",");
                    sbSqlSubchain.Append(Rank);
                    sbSqlSubchain.Append(") VALUES (");
                    sbSqlSubchain.Append("@" + Extraideauuid + ",");
                    sbSqlSubchain.Append("@" + SubchainId + ",");
                    sbSqlSubchain.Append("@" + Subchainuuid + ",");
                    sbSqlSubchain.Append("@" + Name + ",");
                    sbSqlSubchain.Append("@" + NameBackup + ",");
                    sbSqlSubchain.Append("@" + NameTag + ",");
                    sbSqlSubchain.Append("@" + Url + ",");
                    sbSqlSubchain.Append("@" + UrlBackup + ",");
                    sbSqlSubchain.Append("@" + UrlTag + ",");
                    sbSqlSubchain.Append("@" + Rank);
                    sbSqlSubchain.Append(");");
                    #region 新版本

                    // One prepared command serves every sub-link row. Its parameters are created
                    // once and their values are overwritten for each execution.
                    using (SQLiteCommand dbcommand = new SQLiteCommand())
                    {
                        dbcommand.Connection = connection;
                        dbcommand.CommandText = sbSqlSubchain.ToString();
                        dbcommand.Parameters.Add(new SQLiteParameter(Extraideauuid));
                        dbcommand.Parameters.Add(new SQLiteParameter(SubchainId));
                        dbcommand.Parameters.Add(new SQLiteParameter(Subchainuuid));
                        dbcommand.Parameters.Add(new SQLiteParameter(Name));
                        dbcommand.Parameters.Add(new SQLiteParameter(NameBackup));
                        dbcommand.Parameters.Add(new SQLiteParameter(NameTag));
                        dbcommand.Parameters.Add(new SQLiteParameter(Url));
                        dbcommand.Parameters.Add(new SQLiteParameter(UrlBackup));
                        dbcommand.Parameters.Add(new SQLiteParameter(UrlTag));
                        dbcommand.Parameters.Add(new SQLiteParameter(Rank));
                        dbcommand.Prepare();
                        // Every creative must have a non-null SubchainList here, and a non-null
                        // PicList in the picture loop. Iterating a null list throws, which sends
                        // control to the catch and rolls back the batch.
                        foreach (MCrownCommonKey item in list)
                        {
                            foreach (MCrownCommonKeySubchain itemSubchain in item.SubchainList)
                            {
                                // If a creative has no uuid, the first row that needs one
                                // generates it and stores it on the creative, so its sub-links,
                                // pictures and main row all share the same key.
                                dbcommand.Parameters[Extraideauuid].Value = !string.IsNullOrEmpty(item.Extraideauuid) ? item.Extraideauuid : (item.Extraideauuid = UUIDGenerator.NewUUID(key, MelrorixEnum.UUIDGeneratorType.CrownCommonKeyExtraideauuid));
                                dbcommand.Parameters[SubchainId].Value = itemSubchain.SubchainId;
                                // A missing Subchainuuid is replaced by DbTools.NewGuid for the
                                // stored row only. Unlike Extraideauuid, the generated value is
                                // not written back to itemSubchain.
                                dbcommand.Parameters[Subchainuuid].Value = !string.IsNullOrEmpty(itemSubchain.Subchainuuid) ? itemSubchain.Subchainuuid : DbTools.NewGuid();
                                dbcommand.Parameters[Name].Value = itemSubchain.Name;
                                dbcommand.Parameters[NameBackup].Value = itemSubchain.NameBackup;
                                dbcommand.Parameters[NameTag].Value = (int)itemSubchain.NameTag;
                                // Url is stored after MyTools.GetFormatUrl, while UrlBackup is
                                // stored exactly as given.
                                dbcommand.Parameters[Url].Value = MyTools.GetFormatUrl(itemSubchain.Url);
                                dbcommand.Parameters[UrlBackup].Value = itemSubchain.UrlBackup;
                                dbcommand.Parameters[UrlTag].Value = (int)itemSubchain.UrlTag;
                                dbcommand.Parameters[Rank].Value = itemSubchain.Rank;
                                dbcommand.ExecuteNonQuery();
                            }
                        }
                    }

                    #endregion 新版本

                    #endregion CrownCommonKeySubchain

                    #region CrownCommonKeyPic

                    // The picture insert mirrors the sub-link insert. An empty Picuuid is filled
                    // from DbTools.NewGuid and is not written back to the picture object.
                    sbSqlPic.Append("INSERT INTO [CrownCommonKeyPic] (");
                    sbSqlPic.Append(Extraideauuid + ",");
                    sbSqlPic.Append(PicId + ",");
                    sbSqlPic.Append(Picuuid + ",");
                    sbSqlPic.Append(Pic + ",");
                    sbSqlPic.Append(PicBackup + ",");
                    sbSqlPic.Append(PicTag + ",");
                    sbSqlPic.Append(PicUrl + ",");
                    sbSqlPic.Append(PicUrlBackup + ",");
                    sbSqlPic.Append(PicUrlTag + ",");
                    sbSqlPic.Append(PicCdnUrl + ",");
                    sbSqlPic.Append(PicType);
                    sbSqlPic.Append(") VALUES (");
                    sbSqlPic.Append("@" + Extraideauuid + ",");
                    sbSqlPic.Append("@" + PicId + ",");
                    sbSqlPic.Append("@" + Picuuid + ",");
                    sbSqlPic.Append("@" + Pic + ",");
                    sbSqlPic.Append("@" + PicBackup + ",");
                    sbSqlPic.Append("@" + PicTag + ",");
                    sbSqlPic.Append("@" + PicUrl + ",");
                    sbSqlPic.Append("@" + PicUrlBackup + ",");
                    sbSqlPic.Append("@" + PicUrlTag + ",");
                    sbSqlPic.Append("@" + PicCdnUrl + ",");
                    sbSqlPic.Append("@" + PicType);
                    sbSqlPic.Append(");");
                    using (SQLiteCommand dbcommand = new SQLiteCommand())
                    {
                        dbcommand.Connection = connection;
                        dbcommand.CommandText = sbSqlPic.ToString();
                        dbcommand.Parameters.Add(new SQLiteParameter(Extraideauuid));
                        dbcommand.Parameters.Add(new SQLiteParameter(PicId));
                        dbcommand.Parameters.Add(new SQLiteParameter(Picuuid));
                        dbcommand.Parameters.Add(new SQLiteParameter(Pic));
                        dbcommand.Parameters.Add(new SQLiteParameter(PicBackup));
                        dbcommand.Parameters.Add(new SQLiteParameter(PicTag));
                        dbcommand.Parameters.Add(new SQLiteParameter(PicUrl));
                        dbcommand.Parameters.Add(new SQLiteParameter(PicUrlBackup));
                        dbcommand.Parameters.Add(new SQLiteParameter(PicUrlTag));
                        dbcommand.Parameters.Add(new SQLiteParameter(PicCdnUrl));
                        dbcommand.Parameters.Add(new SQLiteParameter(PicType));
                        // The creatives are walked again in the same order. A creative whose uuid
                        // was generated during the sub-link pass reuses it here, so its pictures
                        // share that key.
                        foreach (MCrownCommonKey item in list)
                        {
                            foreach (MCrownCommonKeyPic itemPic in item.PicList)
                            {
                                dbcommand.Parameters[Extraideauuid].Value = !string.IsNullOrEmpty(item.Extraideauuid) ? item.Extraideauuid : (item.Extraideauuid = UUIDGenerator.NewUUID(key, MelrorixEnum.UUIDGeneratorType.CrownCommonKeyExtraideauuid));
                                dbcommand.Parameters[PicId].Value = itemPic.PicId;
                                dbcommand.Parameters[Picuuid].Value = !string.IsNullOrEmpty(itemPic.Picuuid) ? itemPic.Picuuid : DbTools.NewGuid();
                                dbcommand.Parameters[Pic].Value = itemPic.Pic;
                                dbcommand.Parameters[PicBackup].Value = itemPic.PicBackup;
                                dbcommand.Parameters[PicTag].Value = (int)itemPic.PicTag;
                                // PicUrl is normalised with MyTools.GetFormatUrl. PicCdnUrl and
                                // PicUrlBackup are stored unchanged.
                                dbcommand.Parameters[PicUrl].Value = MyTools.GetFormatUrl(itemPic.PicUrl);
                                dbcommand.Parameters[PicUrlBackup].Value = itemPic.PicUrlBackup;
                                dbcommand.Parameters[PicUrlTag].Value = (int)itemPic.PicUrlTag;
                                dbcommand.Parameters[PicCdnUrl].Value = itemPic.PicCdnUrl;
                                dbcommand.Parameters[PicType].Value = (int)itemPic.PicType;
                                dbcommand.ExecuteNonQuery();
                            }
                        }
                    }

                    #endregion CrownCommonKeyPic

                    #region CrownCommonKey

                    // Main rows are inserted last. The parameters below are added in a different
                    // order from the column list, which works because each placeholder is bound by
                    // name, not by position.
                    sbSql.Append(@"INSERT INTO [CrownCommonKey] (");
                    sbSql.Append(Extraideauuid + ",");
                    sbSql.Append(ExtraideaId + ",");
                    sbSql.Append(CpcPlanId + ",");
                    sbSql.Append(GroupId + ",");
                    sbSql.Append(Groupuuid + ",");
                    sbSql.Append(Planuuid + ",");
                    sbSql.Append(AuditFailedReason + ",");
                    sbSql.Append(Tag + ",");
                    sbSql.Append(LocalState + ",");
                    sbSql.Append(Pause + ",");
                    sbSql.Append(PauseTag + ",");
                    sbSql.Append(PauseBackup + ",");
                    sbSql.Append(Status + ",");
                    sbSql.Append(IsNew + ",");
                    sbSql.Append(CreateTime + ",");
                    sbSql.Append(UpdateTime + ",");
                    sbSql.Append(DeviceType + ",");
                    sbSql.Append(IsShadow);
                    sbSql.Append(") VALUES (");
                    sbSql.Append("@" + Extraideauuid + ",");
                    sbSql.Append("@" + ExtraideaId + ",");
                    sbSql.Append("@" + CpcPlanId + ",");
                    sbSql.Append("@" + GroupId + ",");
                    sbSql.Append("@" + Groupuuid + ",");
                    sbSql.Append("@" + Planuuid + ",");
                    sbSql.Append("@" + AuditFailedReason + ",");
                    sbSql.Append("@" + Tag + ",");
                    sbSql.Append("@" + LocalState + ",");
                    sbSql.Append("@" + Pause + ",");
                    sbSql.Append("@" + PauseTag + ",");
                    sbSql.Append("@" + PauseBackup + ",");
                    sbSql.Append("@" + Status + ",");
                    sbSql.Append("@" + IsNew + ",");
                    sbSql.Append("@" + CreateTime + ",");
                    sbSql.Append("@" + UpdateTime + ",");
                    sbSql.Append("@" + DeviceType + ",");
                    sbSql.Append("@" + IsShadow);
                    sbSql.Append(");");
                    using (SQLiteCommand dbcommand = new SQLiteCommand())
                    {
                        dbcommand.Connection = connection;
                        dbcommand.CommandText = sbSql.ToString();
                        dbcommand.Parameters.Add(new SQLiteParameter(Extraideauuid));
                        dbcommand.Parameters.Add(new SQLiteParameter(ExtraideaId));
                        dbcommand.Parameters.Add(new SQLiteParameter(CpcPlanId));
                        dbcommand.Parameters.Add(new SQLiteParameter(GroupId));
                        dbcommand.Parameters.Add(new SQLiteParameter(Groupuuid));
                        dbcommand.Parameters.Add(new SQLiteParameter(Planuuid));
                        dbcommand.Parameters.Add(new SQLiteParameter(IsNew));
                        dbcommand.Parameters.Add(new SQLiteParameter(Tag));
                        dbcommand.Parameters.Add(new SQLiteParameter(LocalState));
                        dbcommand.Parameters.Add(new SQLiteParameter(Pause));
                        dbcommand.Parameters.Add(new SQLiteParameter(PauseTag));
                        dbcommand.Parameters.Add(new SQLiteParameter(PauseBackup));
                        dbcommand.Parameters.Add(new SQLiteParameter(Status));
                        dbcommand.Parameters.Add(new SQLiteParameter(CreateTime));
                        dbcommand.Parameters.Add(new SQLiteParameter(UpdateTime));
                        dbcommand.Parameters.Add(new SQLiteParameter(DeviceType));
                        dbcommand.Parameters.Add(new SQLiteParameter(AuditFailedReason));
                        dbcommand.Parameters.Add(new SQLiteParameter(IsShadow));
                        dbcommand.Prepare();
                        foreach (MCrownCommonKey item in list)
                        {
                            // A creative with no sub-links and no pictures has its uuid generated
                            // here, when its main row is inserted.
                            dbcommand.Parameters[Extraideauuid].Value = !string.IsNullOrEmpty(item.Extraideauuid) ? item.Extraideauuid : (item.Extraideauuid = UUIDGenerator.NewUUID(key, MelrorixEnum.UUIDGeneratorType.CrownCommonKeyExtraideauuid));
                            dbcommand.Parameters[Groupuuid].Value = item.Groupuuid;
                            dbcommand.Parameters[Planuuid].Value = item.Planuuid;
                            dbcommand.Parameters[CpcPlanId].Value = item.CpcPlanId;
                            dbcommand.Parameters[GroupId].Value = item.GroupId;
                            dbcommand.Parameters[ExtraideaId].Value = item.ExtraideaId;
                            // IsNew is not taken from item.IsNew. It is 1 when Tag is NewAdd or
                            // New and 0 for any other Tag, so the stored flag matches Tag at
                            // insert time.
                            dbcommand.Parameters[IsNew].Value = item.Tag == MelrorixEnum.OnlineType.NewAdd || item.Tag == MelrorixEnum.OnlineType.New ? 1 : 0;
                            dbcommand.Parameters[Tag].Value = (int)item.Tag;
                            dbcommand.Parameters[LocalState].Value = (int)item.LocalState;
                            dbcommand.Parameters[Pause].Value = item.Pause;
                            dbcommand.Parameters[PauseTag].Value = (int)item.PauseTag;
                            dbcommand.Parameters[PauseBackup].Value = item.PauseBackup;
                            dbcommand.Parameters[Status].Value = (int)item.Status;
                            dbcommand.Parameters[CreateTime].Value = item.CreateTime;
                            dbcommand.Parameters[UpdateTime].Value = item.UpdateTime;
                            dbcommand.Parameters[DeviceType].Value = item.DeviceType;
                            dbcommand.Parameters[AuditFailedReason].Value = item.AuditFailedReason;
                            dbcommand.Parameters[IsShadow].Value = item.IsShadow;
                            dbcommand.ExecuteNonQuery();

                            #region 更新进度

                            if (InsertAsyncCallbackEvent != null)
                            {
                                // CurrentNumber rises once per main row, but only when a callback
                                // was supplied, and a report fires at each multiple of 5000.
                                // Example: 12000 creatives give reports at 5000 and 10000, then
                                // the final Success report with CurrentNumber set to 12000.
                                if (++asyncResult.CurrentNumber % 5000 == 0)
                                {
                                    InsertAsyncCallbackEvent(new MyAsyncResult(asyncResult));
                                }
                            }

                            #endregion 更新进度

                            // List.Contains keeps each group uuid only once, however many
                            // creatives share the group.
                            if (!lstGrupUiid.Contains(item.Groupuuid))
                            {
                                lstGrupUiid.Add(item.Groupuuid);
                            }
                        }
                    }

                    #endregion CrownCommonKey

                    #endregion 创建sql

                    MyLog.DalSqlite.Print.Debug("Commit Insert CrownCommonKey");
                    // The commit comes before the counter refresh, so DOther sees the newly
                    // inserted rows.
                    transaction.Commit();
                    MyLog.DalSqlite.Print.Debug("End Insert CrownCommonKey");

                    // Both counter updates are called once with all affected groups rather than
                    // once per creative.
                    if (lstGrupUiid != null && lstGrupUiid.Count > 0)
                    {
                        DOther.UpdateLocalStateCount(key, lstGrupUiid);
                        DOther.UpdateTagCount(key, lstGrupUiid);
                    }

                    #region 更新完成

                    // The final report sets CurrentNumber to Totality, so the caller sees
                    // completion even when the count is not a multiple of 5000.
                    asyncResult.State = MyAsyncCallbackModel.StateType.Success;
                    asyncResult.CurrentNumber = asyncResult.Totality;
                    if (InsertAsyncCallbackEvent != null)
                    {
                        InsertAsyncCallbackEvent(new MyAsyncResult(asyncResult));
                    }

                    #endregion 更新完成
                }
                catch (Exception ex)
                {
                    MyLog.DalSqlite.Print.Debug("Rollback Insert CrownCommonKey", ex);
                    // After the rollback the caller is told through an Error report. Only an
                    // exception whose message contains "database or disk is full" is rethrown. Any
                    // other failure returns normally.
                    transaction.Rollback();

                    #region 有异常的时候

                    asyncResult.State = MyAsyncCallbackModel.StateType.Error;
                    if (InsertAsyncCallbackEvent != null)
                    {
                        InsertAsyncCallbackEvent(new MyAsyncResult(asyncResult));
                    }
                    if (ex.Message.Contains("database or disk is full"))
                    {
                        throw ex;
                    }

                    #endregion 有异常的时候
                }
            }

            // The caller's list is returned, and any Extraideauuid generated during the call is
            // already written into its items. After a rollback those uuids stay on the objects
            // even though no rows were kept.
            return list;
        }

		/// <summary>
		/// 
		/// </summary>
		/// <param name="key"></param>
		/// <param name="list"></param>
        /// <param name="deviceType"></param>
		/// <param name="UpdateAsyncCallbackEvent"></param>
        public void Update(DBKey key, List<MCrownCommonKey> list, MelrorixEnum.DeviceType deviceType, AsyncCallback UpdateAsyncCallbackEvent)
		{
			// A null or empty list returns at once, with no transaction and no callback.
			if (list == null || list.Count < 1)
			{
				#region 当传入对象为 null 或大小为 0 时取消操作直接返回
				return;
				#endregion
			}

			MyLog.DalSqlite.Print.Warn("Begin Update CrownCommonKey");

            #region 异步回调必备参数
            UpdateAsyncCallbackEvnetResult asyncResult = new UpdateAsyncCallbackEvnetResult();
            // The progress Tag depends on whether any item is a main row, and one non-shadow item
            // is enough. Example: three shadows and one main row on Computer give PcMainVersion,
            // while all shadows on Mobile give MobileShadowVersion.
            if (list.Find(r => r.IsShadow == false) != null)
            {
                asyncResult.Tag = deviceType == MelrorixEnum.DeviceType.Computer ? EnumUpdateQualityProgressType.PcMainVersion : EnumUpdateQualityProgressType.MobileMainVersion;
            }
            else
            {
                asyncResult.Tag = deviceType == MelrorixEnum.DeviceType.Computer ? EnumUpdateQualityProgressType.SubVersion : EnumUpdateQualityProgressType.MobileShadowVersion;
            }           
			asyncResult.State = MyAsyncCallbackModel.StateType.Start;
			asyncResult.Totality = list.Count;
			#endregion 异步回调必备参数


			// Child rows and creatives are updated inside one transaction. Each child statement
			// writes only the columns whose IsEnabled flag is on.
			SQLiteConnection connection = ManagerConnection.GetSQLiteConnection(key);
			// The connection object stays locked for the whole update. Delete locks the same
			// object, so when both get the same connection, an update and a delete do not run
			// their transactions at once.
			lock (connection)
			{
			using (DbTransaction transaction = connection.BeginTransaction())
			{
				try
				{
					// Collects each distinct Groupuuid in the list, main or shadow, for the
					// counter refresh after the commit.
					List<string> lstGroupuuid = new List<string>();


                    #region 列名

                    string Extraideauuid = ColumnName.ECrownCommonKey.Extraideauuid.ToString();
                    string ExtraideaId = ColumnName.ECrownCommonKey.ExtraideaId.ToString();
                    string CpcPlanId = ColumnName.ECrownCommonKey.CpcPlanId.ToString();
                    string GroupId = ColumnName.ECrownCommonKey.GroupId.ToString();
                    string Groupuuid = ColumnName.ECrownCommonKey.Groupuuid.ToString();
                    string Planuuid = ColumnName.ECrownCommonKey.Planuuid.ToString();
                    string AuditFailedReason = ColumnName.ECrownCommonKey.AuditFailedReason.ToString();
                    string Tag = ColumnName.ECrownCommonKey.Tag.ToString();
                    string LocalState = ColumnName.ECrownCommonKey.LocalState.ToString();
                    string Pause = ColumnName.ECrownCommonKey.Pause.ToString();
                    string PauseTag = ColumnName.ECrownCommonKey.PauseTag.ToString();
                    string PauseBackup = ColumnName.ECrownCommonKey.PauseBackup.ToString();
                    string Status = ColumnName.ECrownCommonKey.Status.ToString();
                    string IsNew = ColumnName.ECrownCommonKey.IsNew.ToString();
                    string CreateTime = ColumnName.ECrownCommonKey.CreateTime.ToString();
                    string UpdateTime = ColumnName.ECrownCommonKey.UpdateTime.ToString();
                    string DeviceType = ColumnName.ECrownCommonKey.DeviceType.ToString();
                    string IsShadow = ColumnName.ECrownCommonKey.IsShadow.ToString();

                    string Picuuid = ColumnName.ECrownCommonKeyPic.Picuuid.ToString();
                    string PicId = ColumnName.ECrownCommonKeyPic.PicId.ToString();
                    string Pic = ColumnName.ECrownCommonKeyPic.Pic.ToString();
                    string PicBackup = ColumnName.ECrownCommonKeyPic.PicBackup.ToString();
                    string PicTag = ColumnName.ECrownCommonKeyPic.PicTag.ToString();
                    string PicUrl = ColumnName.ECrownCommonKeyPic.PicUrl.ToString();
                    string PicUrlBackup = ColumnName.ECrownCommonKeyPic.PicUrlBackup.ToString();
                    string PicUrlTag = ColumnName.ECrownCommonKeyPic.PicUrlTag.ToString();
                    string PicCdnUrl = ColumnName.ECrownCommonKeyPic.PicCdnUrl.ToString();
                    string PicType = ColumnName.ECrownCommonKeyPic.PicType.ToString();

                    string Subchainuuid = ColumnName.ECrownCommonKeySubchain.Subchainuuid.ToString();
                    string SubchainId = ColumnName.ECrownCommonKeySubchain.SubchainId.ToString();
                    string Name = ColumnName.ECrownCommonKeySubchain.Name.ToString();
                    string NameBackup = ColumnName.ECrownCommonKeySubchain.NameBackup.ToString();
                    string NameTag = ColumnName.ECrownCommonKeySubchain.NameTag.ToString();
                    string Url = ColumnName.ECrownCommonKeySubchain.Url.ToString();
                    string UrlBackup = ColumnName.ECrownCommonKeySubchain.UrlBackup.ToString();
                    string UrlTag = ColumnName.ECrownCommonKeySubchain.UrlTag.ToString();
                    string Rank = ColumnName.ECrownCommonKeySubchain.Rank.ToString();
                    #endregion 列名

                    #region 更新SubChain

                    #region CrownCommonKeySubchain

                    // The sub-link UPDATE text is the same for the whole batch. Every updatable
                    // column appears once through DbTools.EnabledColumnSet, and rows are matched
                    // on both Extraideauuid and Subchainuuid.
                    StringBuilder sbSqlSubChain = new StringBuilder();
                    sbSqlSubChain.Append("UPDATE [CrownCommonKeySubchain] SET ");
                    sbSqlSubChain.Append(DbTools.EnabledColumnSet(SubchainId));
                    sbSqlSubChain.Append(DbTools.EnabledColumnSet(Name));
                    sbSqlSubChain.Append(DbTools.EnabledColumnSet(NameBackup));
                    sbSqlSubChain.Append(DbTools.EnabledColumnSet(NameTag));
                    sbSqlSubChain.Append(DbTools.EnabledColumnSet(Url));
                    sbSqlSubChain.Append(DbTools.EnabledColumnSet(UrlBackup));
                    sbSqlSubChain.Append(DbTools.EnabledColumnSet(UrlTag));
                    sbSqlSubChain.Append(DbTools.EnabledColumnSet(Rank));
                    // If the assignment list ends with a comma, the comma is removed so that the
                    // WHERE clause follows a complete SET list.
                    if (sbSqlSubChain.ToString().EndsWith(","))
                    {
                        sbSqlSubChain.Remove(sbSqlSubChain.Length - 1, 1);
                    }
                    sbSqlSubChain.Append(" WHERE " + Extraideauuid + "=@" + Extraideauuid);
                    sbSqlSubChain.Append(" AND " + Subchainuuid + "=@" + Subchainuuid);
                    #region 新版本

                    using (SQLiteCommand dbcommand = new SQLiteCommand())
                    {
                        dbcommand.Connection = connection;
                        dbcommand.CommandText = sbSqlSubChain.ToString();
                        dbcommand.Parameters.Add(new SQLiteParameter(Extraideauuid));
                        dbcommand.Parameters.Add(new SQLiteParameter(Subchainuuid));
                        dbcommand.Parameters.Add(new SQLiteParameter(SubchainId));
                        dbcommand.Parameters.Add(new SQLiteParameter(Name));
                        dbcommand.Parameters.Add(new SQLiteParameter(NameBackup));
                        dbcommand.Parameters.Add(new SQLiteParameter(NameTag));
                        dbcommand.Parameters.Add(new SQLiteParameter(Url));
                        dbcommand.Parameters.Add(new SQLiteParameter(UrlBackup));
                        dbcommand.Parameters.Add(new SQLiteParameter(UrlTag));
                        dbcommand.Parameters.Add(new SQLiteParameter(Rank));
                        // Each updatable column also gets a parameter with the _Enabled suffix.
                        // Its per-row value, 1 or 0, comes from the matching IsEnabled_ flag set
                        // in the loop below.
                        foreach (string name in new string[] { SubchainId, Name, NameBackup, NameTag, Url, UrlBackup, UrlTag, Rank })
                        {
                            dbcommand.Parameters.Add(new SQLiteParameter(name + "_Enabled"));
                        }
                        dbcommand.Prepare();
                        foreach (MCrownCommonKey item in list)
                        {
                            // Items with a null or empty SubchainList are skipped. These
                            // statements only change existing rows, so a sub-link whose uuid pair
                            // matches no row changes nothing.
                            if (item.SubchainList != null && item.SubchainList.Count > 0)
                            {
                                foreach (MCrownCommonKeySubchain itemSubchain in item.SubchainList)
                                {
                                    // Parameters are reused across rows. When a field's IsEnabled
                                    // flag is off, its _Enabled parameter is 0 and the SET list
                                    // keeps the stored column value.
                                    dbcommand.Parameters[SubchainId + "_Enabled"].Value = itemSubchain.IsEnabled_SubchainId ? 1 : 0;
                                    dbcommand.Parameters[Name + "_Enabled"].Value = itemSubchain.IsEnabled_Name ? 1 : 0;
                                    dbcommand.Parameters[NameBackup + "_Enabled"].Value = itemSubchain.IsEnabled_NameBackup ? 1 : 0;
                                    dbcommand.Parameters[NameTag + "_Enabled"].Value = itemSubchain.IsEnabled_NameTag ? 1 : 0;
                                    dbcommand.Parameters[Url + "_Enabled"].Value = itemSubchain.IsEnabled_Url ? 1 : 0;
                                    dbcommand.Parameters[UrlBackup + "_Enabled"].Value = itemSubchain.IsEnabled_UrlBackup ? 1 : 0;
                                    dbcommand.Parameters[UrlTag + "_Enabled"].Value = itemSubchain.IsEnabled_UrlTag ? 1 : 0;
                                    dbcommand.Parameters[Rank + "_Enabled"].Value = itemSubchain.IsEnabled_Rank ? 1 : 0;
                                    if (itemSubchain.IsEnabled_Extraideauuid)
                                    {
                                        // An enabled but empty Extraideauuid is replaced by a
                                        // generated uuid for the WHERE match. The generated value
                                        // is not stored on the sub-link.
                                        dbcommand.Parameters[Extraideauuid].Value = !string.IsNullOrEmpty(itemSubchain.Extraideauuid) ? itemSubchain.Extraideauuid : UUIDGenerator.NewUUID(key, MelrorixEnum.UUIDGeneratorType.CrownCommonKeyExtraideauuid);
                                    }
                                    if (itemSubchain.IsEnabled_Subchainuuid)
                                    {
                                        dbcommand.Parameters[Subchainuuid].Value = itemSubchain.Subchainuuid;
                                    }
                                    if (itemSubchain.IsEnabled_SubchainId)
                                    {
                                        dbcommand.Parameters[SubchainId].Value = itemSubchain.SubchainId;
                                    }
                                    if (itemSubchain.IsEnabled_Name)
                                    {
                                        dbcommand.Parameters[Name].Value = itemSubchain.Name;
                                    }
                                    if (itemSubchain.IsEnabled_NameBackup)
                                    {
                                        dbcommand.Parameters[NameBackup].Value = itemSubchain.NameBackup;
                                    }
                                    if (itemSubchain.IsEnabled_NameTag)
                                    {
                                        dbcommand.Parameters[NameTag].Value = itemSubchain.NameTag;
                                    }
                                    if (itemSubchain.IsEnabled_Url)
                                    {
                                        // Url is normalised with MyTools.GetFormatUrl, the same
                                        // way as on insert.
                                        dbcommand.Parameters[Url].Value = MyTools.GetFormatUrl(itemSubchain.Url);
                                    }
                                    if (itemSubchain.IsEnabled_UrlBackup)
                                    {
                                        dbcommand.Parameters[UrlBackup].Value = itemSubchain.UrlBackup;
                                    }
                                    if (itemSubchain.IsEnabled_UrlTag)
                                    {
                                        dbcommand.Parameters[UrlTag].Value = itemSubchain.UrlTag;
                                    }
                                    if (itemSubchain.IsEnabled_Rank)
                                    {
                                        dbcommand.Parameters[Rank].Value = itemSubchain.Rank;
                                    }
                                    dbcommand.ExecuteNonQuery();
                                }
                            }
                        }
                    }

                    #endregion 新版本

                    #endregion CrownCommonKeySubchain

                    #endregion 更新SubChain

                    #region CrownCommonKeyPic

                    // Picture rows are updated the same way as sub-links: one fixed UPDATE with
                    // _Enabled companions, matched on Extraideauuid and Picuuid.
                    StringBuilder sbSqlPic = new StringBuilder();
                    sbSqlPic.Append("UPDATE [CrownCommonKeyPic] SET ");
                    sbSqlPic.Append(DbTools.EnabledColumnSet(PicId));
                    sbSqlPic.Append(DbTools.EnabledColumnSet(Pic));
                    sbSqlPic.Append(DbTools.EnabledColumnSet(PicBackup));
                    sbSqlPic.Append(DbTools.EnabledColumnSet(PicTag));
                    sbSqlPic.Append(DbTools.EnabledColumnSet(PicUrl));
                    sbSqlPic.Append(DbTools.EnabledColumnSet(PicUrlBackup));
                    sbSqlPic.Append(DbTools.EnabledColumnSet(PicUrlTag));
                    sbSqlPic.Append(DbTools.EnabledColumnSet(PicCdnUrl));
                    sbSqlPic.Append(DbTools.EnabledColumnSet(PicType));
                    if (sbSqlPic.ToString().EndsWith(","))
                    {
                        sbSqlPic.Remove(sbSqlPic.Length - 1, 1);
                    }
                    sbSqlPic.Append(" WHERE " + Extraideauuid + "=@" + Extraideauuid);
                    sbSqlPic.Append(" AND " + Picuuid + "=@" + Picuuid);
                    using (SQLiteCommand dbcommand = new SQLiteCommand())
                    {
                        dbcommand.Connection = connection;
                        dbcommand.CommandText = sbSqlPic.ToString();
                        dbcommand.Parameters.Add(new SQLiteParameter(Extraideauuid));
                        dbcommand.Parameters.Add(new SQLiteParameter(Picuuid));
                        dbcommand.Parameters.Add(new SQLiteParameter(PicId));
                        dbcommand.Parameters.Add(new SQLiteParameter(Pic));
                        dbcommand.Parameters.Add(new SQLiteParameter(PicBackup));
                        dbcommand.Parameters.Add(new SQLiteParameter(PicTag));
                        dbcommand.Parameters.Add(new SQLiteParameter(PicUrl));
                        dbcommand.Parameters.Add(new SQLiteParameter(PicUrlBackup));
                        dbcommand.Parameters.Add(new SQLiteParameter(PicUrlTag));
                        dbcommand.Parameters.Add(new SQLiteParameter(PicCdnUrl));
                        dbcommand.Parameters.Add(new SQLiteParameter(PicType));
                        foreach (string name in new string[] { PicId, Pic, PicBackup, PicTag, PicUrl, PicUrlBackup, PicUrlTag, PicCdnUrl, PicType })
                        {
                            dbcommand.Parameters.Add(new SQLiteParameter(name + "_Enabled"));
                        }
                        dbcommand.Prepare();
                        foreach (MCrownCommonKey item in list)
                        {
                            // Items with a null or empty PicList are skipped, so they add no
                            // picture statements.
                            if (item.PicList != null && item.PicList.Count > 0)
                            {
                                foreach (MCrownCommonKeyPic itemPic in item.PicList)
                                {
                                    dbcommand.Parameters[PicId + "_Enabled"].Value = itemPic.IsEnabled_PicId ? 1 : 0;
                                    dbcommand.Parameters[Pic + "_Enabled"].Value = itemPic.IsEnabled_Pic ? 1 : 0;
                                    dbcommand.Parameters[PicBackup + "_Enabled"].Value = itemPic.IsEnabled_PicBackup ? 1 : 0;
                                    dbcommand.Parameters[PicTag + "_Enabled"].Value = itemPic.IsEnabled_PicTag ? 1 : 0;
                                    dbcommand.Parameters[PicUrl + "_Enabled"].Value = itemPic.IsEnabled_PicUrl ? 1 : 0;
                                    dbcommand.Parameters[PicUrlBackup + "_Enabled"].Value = itemPic.IsEnabled_PicUrlBackup ? 1 : 0;
                                    dbcommand.Parameters[PicUrlTag + "_Enabled"].Value = itemPic.IsEnabled_PicUrlTag ? 1 : 0;
                                    dbcommand.Parameters[PicCdnUrl + "_Enabled"].Value = itemPic.IsEnabled_PicCdnUrl ? 1 : 0;
                                    dbcommand.Parameters[PicType + "_Enabled"].Value = itemPic.IsEnabled_PicType ? 1 : 0;
                                    if (itemPic.IsEnabled_Extraideauuid)
                                    {
                                        dbcommand.Parameters[Extraideauuid].Value = !string.IsNullOrEmpty(itemPic.Extraideauuid) ? itemPic.Extraideauuid : UUIDGenerator.NewUUID(key, MelrorixEnum.UUIDGeneratorType.CrownCommonKeyExtraideauuid);
                                    }
                                    if (itemPic.IsEnabled_Picuuid)
                                    {
                                        dbcommand.Parameters[Picuuid].Value = itemPic.Picuuid;
                                    }
                                    if (itemPic.IsEnabled_PicId)
                                    {
                                        dbcommand.Parameters[PicId].Value = itemPic.PicId;
                                    }
                                    if (itemPic.IsEnabled_Pic)
                                    {
                                        dbcommand.Parameters[Pic].Value = itemPic.Pic;
                                    }
                                    if (itemPic.IsEnabled_PicBackup)
                                    {
                                        dbcommand.Parameters[PicBackup].Value = itemPic.PicBackup;
                                    }
                                    if (itemPic.IsEnabled_PicTag)
                                    {
                                        dbcommand.Parameters[PicTag].Value = itemPic.PicTag;
                                    }
                                    if (itemPic.IsEnabled_PicUrl)
                                    {
                                        dbcommand.Parameters[PicUrl].Value = MyTools.GetFormatUrl(itemPic.PicUrl);
                                    }
                                    if (itemPic.IsEnabled_PicUrlBackup)
                                    {
                                        dbcommand.Parameters[PicUrlBackup].Value = itemPic.PicUrlBackup;
                                    }
                                    if (itemPic.IsEnabled_PicUrlTag)
                                    {
                                        dbcommand.Parameters[PicUrlTag].Value = itemPic.PicUrlTag;
                                    }
                                    if (itemPic.IsEnabled_PicCdnUrl)
                                    {
                                        dbcommand.Parameters[PicCdnUrl].Value = itemPic.PicCdnUrl;
                                    }
                                    if (itemPic.IsEnabled_PicType)
                                    {
                                        dbcommand.Parameters[PicType].Value = itemPic.PicType;
                                    }
                                    dbcommand.ExecuteNonQuery();
                                }
                            }
                        }
                    }

                    #endregion CrownCommonKeyPic

                    #region CrownCommonKey

                    // The main-row UPDATE is rebuilt for each item, so only enabled columns appear
                    // in SET. An item with no flag enabled has nothing to write and runs no statement.
                    foreach (MCrownCommonKey item in list)
                    {
                        // sbSql and parameters are created anew for each item, so one item's
                        // enabled columns never carry over into the next item's statement.
                        StringBuilder sbSql = new StringBuilder();
                        List<SQLiteParameter> parameters = new List<SQLiteParameter>();
                        sbSql.Append("UPDATE [CrownCommonKey] SET ");
                        // Extraideauuid is always bound for the WHERE clause. This loop never adds
                        // it to the SET list, so a creative's key is not changed here.
                        parameters.Add(new SQLiteParameter() { ParameterName = Extraideauuid, Value = item.Extraideauuid });
                        if (item.IsEnabled_ExtraideaId)
                        {
                            sbSql.Append(ExtraideaId + "=@" + ExtraideaId + ",");
                            parameters.Add(new SQLiteParameter() { ParameterName = ExtraideaId, Value = item.ExtraideaId });
                        }
                        if (item.IsEnabled_Planuuid)
                        {
                            sbSql.Append(Planuuid + "=@" + Planuuid + ",");
                            parameters.Add(new SQLiteParameter() { ParameterName = Planuuid, Value = item.Planuuid });
                        }
                        if (item.IsEnabled_CpcPlanId)
                        {
                            sbSql.Append(CpcPlanId + "=@" + CpcPlanId + ",");
                            parameters.Add(new SQLiteParameter() { ParameterName = CpcPlanId, Value = item.CpcPlanId });
                        }
                        if (item.IsEnabled_Groupuuid)
                        {
                            sbSql.Append(Groupuuid + "=@" + Groupuuid + ",");
                            parameters.Add(new SQLiteParameter() { ParameterName = Groupuuid, Value = item.Groupuuid });
                        }
                        if (item.IsEnabled_GroupId)
                        {
                            sbSql.Append(GroupId + "=@" + GroupId + ",");
                            parameters.Add(new SQLiteParameter() { ParameterName = GroupId, Value = item.GroupId });
                        }
                        if (item.IsEnabled_IsNew)
                        {
                            sbSql.Append(IsNew + "=@" + IsNew + ",");
                            // Unlike Insert, IsNew is written from item.IsNew as given and is not
                            // derived from Tag.
                            parameters.Add(new SQLiteParameter() { ParameterName = IsNew, Value = item.IsNew });
                        }
                        if (item.IsEnabled_Tag)
                        {
                            sbSql.Append(Tag + "=@" + Tag + ",");
                            parameters.Add(new SQLiteParameter() { ParameterName = Tag, Value = (int)item.Tag });
                        }
                        if (item.IsEnabled_LocalState)
                        {
                            sbSql.Append(LocalState + "=@" + LocalState + ",");
                            parameters.Add(new SQLiteParameter() { ParameterName = LocalState, Value = (int)item.LocalState });
                        }
                        if (item.IsEnabled_Pause)
                        {
                            sbSql.Append(Pause + "=@" + Pause + ",");
                            parameters.Add(new SQLiteParameter() { ParameterName = Pause, Value = item.Pause });
                        }
                        if (item.IsEnabled_PauseTag)
                        {
                            sbSql.Append(PauseTag + "=@" + PauseTag + ",");
                            parameters.Add(new SQLiteParameter() { ParameterName = PauseTag, Value = (int)item.PauseTag });
                        }
                        if (item.IsEnabled_PauseBackup)
                        {
                            sbSql.Append(PauseBackup + "=@" + PauseBackup + ",");
                            parameters.Add(new SQLiteParameter() { ParameterName = PauseBackup, Value = item.PauseBackup });
                        }
                        if (item.IsEnabled_Status)
                        {
                            sbSql.Append(Status + "=@" + Status + ",");
                            parameters.Add(new SQLiteParameter() { ParameterName = Status, Value = (int)item.Status });
                        }
                        if (item.IsEnabled_CreateTime)
                        {
                            sbSql.Append(CreateTime + "=@" + CreateTime + ",");
                            parameters.Add(new SQLiteParameter() { ParameterName = CreateTime, Value = item.CreateTime });
                        }
                        if (item.IsEnabled_UpdateTime)
                        {
                            sbSql.Append(UpdateTime + "=@" + UpdateTime + ",");
                            parameters.Add(new SQLiteParameter() { ParameterName = UpdateTime, Value = item.UpdateTime });
                        }
                        if (item.IsEnabled_DeviceType)
                        {
                            sbSql.Append(DeviceType + "=@" + DeviceType + ",");
                            parameters.Add(new SQLiteParameter() { ParameterName = DeviceType, Value = item.DeviceType });
                        }
                        if (item.IsEnabled_AuditFailedReason)
                        {
                            sbSql.Append(AuditFailedReason + "=@" + AuditFailedReason + ",");
                            parameters.Add(new SQLiteParameter() { ParameterName = AuditFailedReason, Value = item.AuditFailedReason });
                        }
                        if (item.IsEnabled_IsShadow)
                        {
                            sbSql.Append(IsShadow + "=@" + IsShadow + ",");
                            parameters.Add(new SQLiteParameter() { ParameterName = IsShadow, Value = item.IsShadow });
                        }

                        // hasSet is true when at least one enabled column added an assignment.
                        // Example: with only IsEnabled_Status and IsEnabled_UpdateTime on, the
                        // result is UPDATE [CrownCommonKey] SET
                        // Status=@Status,UpdateTime=@UpdateTime WHERE
                        // Extraideauuid=@Extraideauuid;
                        bool hasSet = sbSql.ToString().EndsWith(",");
                        if (hasSet)
                        {
                            sbSql.Remove(sbSql.Length - 1, 1);
                        }
                        sbSql.Append(" WHERE " + Extraideauuid + "=@" + Extraideauuid);
                        sbSql.Append(";");

                        if (hasSet)
                            ManagerSqlite.ExecuteNonQuery(key, sbSql.ToString(), parameters.ToArray());

                        #region 更新进度

                        // Progress counts every item, including items that ran no statement, and
                        // reports at each multiple of 1000. CurrentNumber only advances when a
                        // callback was supplied.
                        if (UpdateAsyncCallbackEvent != null)
						{
							if (++asyncResult.CurrentNumber % 1000 == 0)
							{
								UpdateAsyncCallbackEvent(new MyAsyncResult(asyncResult));
							}
						}

						#endregion 更新进度

						if (!lstGroupuuid.Contains(item.Groupuuid))
						{
							lstGroupuuid.Add(item.Groupuuid);
						}
					}

                    #endregion CrownCommonKey
                    MyLog.DalSqlite.Print.Warn("Commit Update CrownCommonKey");
					transaction.Commit();
					MyLog.DalSqlite.Print.Warn("End Update CrownCommonKey");

					#region 更新完成
					// Success is reported before the group counters are refreshed. Insert does it
					// the other way round and refreshes before its final report.
					asyncResult.State = MyAsyncCallbackModel.StateType.Success;
					asyncResult.CurrentNumber = asyncResult.Totality;
					if (UpdateAsyncCallbackEvent != null)
					{
						UpdateAsyncCallbackEvent(new MyAsyncResult(asyncResult));
					}
					#endregion 更新完成

					if (lstGroupuuid != null && lstGroupuuid.Count > 0)
					{
						DOther.UpdateLocalStateCount(key, lstGroupuuid);
						DOther.UpdateTagCount(key, lstGroupuuid);
					}
				}
				catch (Exception ex)
				{
					MyLog.DalSqlite.Print.Debug("Rollback Update CrownCommonKey", ex);
					// Any failure rolls back the child and main updates together and reports
					// Error. Nothing is rethrown, so callers learn of the failure only through the
					// callback or the log.
					transaction.Rollback();
					asyncResult.State = MyAsyncCallbackModel.StateType.Error;
					if (UpdateAsyncCallbackEvent != null)
					{
						UpdateAsyncCallbackEvent(new MyAsyncResult(asyncResult));
					}
				}
				finally
				{
					list = null;
				}
			}
			}
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="key"></param>
		/// <param name="wheres"></param>
        /// <param name="DeleteAsyncCallbackEvnet"></param>
		public void Delete(DBKey key, string wheres, AsyncCallback DeleteAsyncCallbackEvnet)
		{
            MyLog.DalSqlite.Print.Debug("Begin Delete CrownCommonKey");

            #region 异步回调必备参数
            DeleteAsyncCallbackEvnetResult asyncResult = new DeleteAsyncCallbackEvnetResult();
			asyncResult.State = MyAsyncCallbackModel.StateType.Start;
			#endregion 异步回调必备参数

			SQLiteConnection connection = ManagerConnection.GetSQLiteConnection(key);
			lock (connection)
			{
			using (DbTransaction transaction = connection.BeginTransaction())
			{
				StringBuilder sbSqlMain = new StringBuilder();
				StringBuilder sbSqlSubchain = new StringBuilder();
				StringBuilder sbSqlPic = new StringBuilder();
				try
				{
					// wheres is used verbatim on the main table, so it must be null, empty or
					// start with WHERE. A null or empty filter deletes every creative.
					sbSqlMain.Append("DELETE FROM CrownCommonKey ").Append(wheres);

					sbSqlSubchain.Append("DELETE FROM CrownCommonKeySubchain ");
					sbSqlPic.Append("DELETE FROM CrownCommonKeyPic ");
					// Child rows are selected through a subquery on CrownCommonKey with the same
					// filter. Without a filter, both child DELETEs have no WHERE and empty their
					// tables.
					if (!string.IsNullOrEmpty(wheres))
					{
						sbSqlSubchain.Append(" WHERE Extraideauuid IN (SELECT Extraideauuid FROM CrownCommonKey ")
							.Append(wheres)
							.Append(")");
						sbSqlPic.Append(" WHERE Extraideauuid IN (SELECT Extraideauuid FROM CrownCommonKey ")
							.Append(wheres)
							.Append(")");
					}

					#region 统计要删除节点的groupuuid

					List<string> lstGroupuuid = new List<string>();
					// The affected group uuids are read before any row is deleted, while the
					// filter can still match them. A null filter skips this step, so no counters
					// are refreshed. An empty string still queries every group.
					if (wheres != null)
					{
						lstGroupuuid = GetDistinctGroupUuids(key, wheres);
					}

					#endregion
					// Pictures and sub-links are deleted before main rows because their subquery
					// reads CrownCommonKey. If the main rows went first, the subquery would find
					// nothing and the child rows would remain.
					ManagerSqlite.ExecuteNonQuery(key, sbSqlPic.ToString());
					ManagerSqlite.ExecuteNonQuery(key, sbSqlSubchain.ToString());
					ManagerSqlite.ExecuteNonQuery(key, sbSqlMain.ToString());
					
					MyLog.DalSqlite.Print.Debug("Commit Delete CrownCommonKey");
					transaction.Commit();

					MyLog.DalSqlite.Print.Debug("End Delete CrownCommonKey");

					#region 更新完成
					asyncResult.State = MyAsyncCallbackModel.StateType.Success;
					asyncResult.CurrentNumber = asyncResult.Totality;

					// Counters are refreshed after the commit and before the Success callback, so
					// a callback sees the updated counts.
					if (lstGroupuuid != null && lstGroupuuid.Count > 0)
					{
						DOther.UpdateLocalStateCount(key, lstGroupuuid);
						DOther.UpdateTagCount(key, lstGroupuuid);
					}

					if (DeleteAsyncCallbackEvnet != null)
					{
						DeleteAsyncCallbackEvnet(new MyAsyncResult(asyncResult));
					}
					#endregion 更新完成
				}
				catch (Exception ex)
				{
					MyLog.DalSqlite.Print.Debug("Rollback Delete CrownCommonKey " + sbSqlMain.ToString(), ex);
					// A failure rolls back all three deletes, logs the main DELETE text and
					// reports Error without rethrowing.
					transaction.Rollback();

					#region 失败
					asyncResult.State = MyAsyncCallbackModel.StateType.Error;
					if (DeleteAsyncCallbackEvnet != null)
					{
						DeleteAsyncCallbackEvnet(new MyAsyncResult(asyncResult));
					}
					#endregion 失败
				}
				finally
				{
					sbSqlMain = null;
					sbSqlSubchain = null;
					sbSqlPic = null;
					wheres = null;
				}
			}
			}
		}

		/// <summary>
		/// 查询列表_CrownCommonKey
		/// </summary>
		/// <param name="key"></param>
		/// <param name="wheres"></param>
		/// <returns></returns>
		public List<string> GetDistinctGroupUuids(DBKey key, string wheres)
		{
			List<string> reval = new List<string>();
			List<SQLiteParameter> parameters = new List<SQLiteParameter>();
			StringBuilder sbSql = new StringBuilder();

			// The filter is appended verbatim and must be empty or start with WHERE. Any error is
			// logged and returns null rather than an empty list, which is why Delete checks for
			// null.
			sbSql.Append("select DISTINCT groupuuid from [CrownCommonKey] " + wheres);
			try
			{
				using (SQLiteDataReader objReader = ManagerSqlite.GetSQLiteDataReader(key, sbSql.ToString()))
				{
					while (objReader.Read())
					{
						// Each row holds one distinct group uuid. A NULL groupuuid reaches the
						// list as an empty string through ToString.
						reval.Add(objReader["Groupuuid"].ToString());
					}
				}
				return reval;
			}
			catch (Exception ex)
			{
				MyLog.DalSqlite.Print.Error("ExecuteScalar CrownCommonKey " + sbSql.ToString(), ex);
				return null;
			}
			finally
			{
				MyLog.DalSqlite.Print.Debug("End ExecuteScalar CrownCommonKey");
			}
		}

		/// <summary>
		/// 查询列表_CrownCommonKey
		/// </summary>
		/// <param name="key"></param>
		/// <param name="wheres"></param>
		/// <returns></returns>
		public List<string> GetDistinctGroupUuids(DBKey key, List<SqlWhere> wheres)
		{
			List<string> reval = new List<string>();
			List<SQLiteParameter> parameters = new List<SQLiteParameter>();
			StringBuilder sbSql = new StringBuilder();

			sbSql.Append("select DISTINCT groupuuid from [CrownCommonKey] ");
			// DbTools.GetWhere appends the condition to sbSql and fills parameters, which are then
			// passed to the reader with the query. As in the string overload, any error returns
			// null.
			DbTools.GetWhere(wheres, ref sbSql, ref parameters);
			try
			{
				using (SQLiteDataReader objReader = ManagerSqlite.GetSQLiteDataReader(key, sbSql.ToString(), parameters.ToArray()))
				{
					while (objReader.Read())
					{
						reval.Add(objReader["Groupuuid"].ToString());
					}
				}
				return reval;
			}
			catch (Exception ex)
			{
				MyLog.DalSqlite.Print.Error("ExecuteScalar CrownCommonKey " + sbSql.ToString(), ex);
				return null;
			}
			finally
			{
				MyLog.DalSqlite.Print.Debug("End ExecuteScalar CrownCommonKey");
			}
		}

		/// <summary>
		/// 获取某个列符合条件的最大值
		/// </summary>
		/// <param name="key"></param>
		/// <param name="column"></param>
		/// <param name="wheres"></param>
        /// <param name="sorts"></param>
		/// <param name="group"></param>
        /// <param name="limit"></param>
		/// <returns></returns>
		public object ExecuteScalar(DBKey key, string column, List<SqlWhere> wheres, List<SqlSort> sorts, SqlGroup group, SqlLimit limit)
		{
			MyLog.DalSqlite.Print.Debug("Begin ExecuteScalar CrownCommonKey");
			StringBuilder sbSql = new StringBuilder();
			List<SQLiteParameter> parameters = new List<SQLiteParameter>();
			try
			{
				// column goes into the SELECT list verbatim, so an expression such as
				// MAX(ExtraideaId) can be passed to get the largest value among the filtered rows.
				// The result is whatever ManagerSqlite.ExecuteScalar returns, or null on any
				// error.
				sbSql.Append("SELECT " + column + " FROM [CrownCommonKey]");
				DbTools.GetWhere(wheres, ref sbSql, ref parameters);
				return ManagerSqlite.ExecuteScalar(key, sbSql.ToString(), parameters.ToArray());
			}
			catch (Exception ex)
			{
				MyLog.DalSqlite.Print.Debug("ExecuteScalar CrownCommonKey " + sbSql.ToString(), ex);
				return null;
			}
			finally
			{
				sbSql = null;
				parameters = null;
				wheres = null;
				MyLog.DalSqlite.Print.Debug("End ExecuteScalar CrownCommonKey");
			}
		}

		/// <summary>
		/// 获取符合查询语句的某一列的值
		/// </summary>
		/// <param name="key"></param>
		/// <param name="queryString"></param>
		/// <returns></returns>
		public object ExecuteScalarCustom(DBKey key, string queryString)
		{
			MyLog.DalSqlite.Print.Debug("Begin ExecuteScalar CrownCommonKey");

			try
			{
				// The query runs as given against the key's database. An exception is logged at
				// debug level and becomes null, so a null result can mean either no value or a
				// failure.
				return ManagerSqlite.ExecuteScalar(key, queryString);
			}
			catch (Exception ex)
			{
				MyLog.DalSqlite.Print.Debug("ExecuteScalar CrownCommonKey " + queryString, ex);
				return null;
			}
			finally
			{
				MyLog.DalSqlite.Print.Debug("End ExecuteScalar CrownCommonKey");
			}
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="key"></param>
		/// <param name="sqlString"></param>
		public void ExecuteNonQuery(DBKey key, string sqlString)
		{
			MyLog.DalSqlite.Print.Debug("Begin ExecuteNonQuery CrownCommonKey");

			try
			{
				SQLiteConnection connection = ManagerConnection.GetSQLiteConnection(key);
				// The statement runs inside a transaction begun on the key's connection. On an
				// exception, the using block disposes the uncommitted transaction, which rolls it
				// back, and the error is logged without being rethrown.
				using (DbTransaction transaction = connection.BeginTransaction())
				{
					ManagerSqlite.ExecuteNonQuery(key, sqlString);
					transaction.Commit();
				}
			}
			catch (Exception ex)
			{
				MyLog.DalSqlite.Print.Error("ExecuteNonQuery CrownCommonKey " + sqlString, ex);
			}
			finally
			{
				MyLog.DalSqlite.Print.Debug("End ExecuteNonQuery CrownCommonKey");
			}
		}

		/// <summary>
		/// 当出现同一个组只有取消状态或只有删除状态时，还原到一个正常一个取消的状态，每次更新cpc后执行一下
		/// </summary>
		/// <param name="key"></param>
		/// <param name="groupuuids">组uuid,开启协同时UpdateCpcGroup不会传groupuuid，此时用受影响的点击链uuid等信息反查出groupuuid</param>
		/// <param name="deviceTypes">要验证的设备类型</param>
		public void DataValidation(DBKey key, string[] groupuuids, params MelrorixEnum.DeviceType[] deviceTypes)
		{
			StringBuilder sbSql = new StringBuilder(512);
			// Builds one SQL batch. For each listed device type it adds two UPDATE statements over
			// the given groups, and the batch then runs in a single transaction. An empty
			// deviceTypes array adds nothing.
			foreach (MelrorixEnum.DeviceType item in deviceTypes)
			{
				switch (item)
				{
					case MelrorixEnum.DeviceType.Computer:
						// continue moves on to the next device type, so Computer adds nothing when
						// no group uuids are given. Mobile gets the same result from its if test.
						if (groupuuids == null || groupuuids.Length == 0)
						{
							continue;
						}
                        // The first statement sets localstate to 0 for a Computer row holding 1001
                        // in any listed group with at most one Computer row. The second sets every
                        // Computer row to 1001 in groups with more than one. Example: G1 with one
                        // row at 1001 ends at 0, and G2 with three rows ends with all at 1001.
                        sbSql.Append("update CrownCommonKey set localstate=0 where groupuuid in (select groupuuid from (select groupuuid,count(1) as num from CrownCommonKey where groupuuid in ('" + JoinSqlValues(groupuuids) + "')  and devicetype =" + ((int)MelrorixEnum.DeviceType.Computer).ToString() + " group by groupuuid) as t where t.num<=1) and devicetype =" + ((int)MelrorixEnum.DeviceType.Computer).ToString() + " and localstate =1001;");
						sbSql.Append("update CrownCommonKey set localstate=1001 where groupuuid in (select groupuuid from (select groupuuid,count(1) as num from CrownCommonKey where groupuuid in ('" + JoinSqlValues(groupuuids) + "') and devicetype =" + ((int)MelrorixEnum.DeviceType.Computer).ToString() + " group by groupuuid) as t where t.num>1) and devicetype =" + ((int)MelrorixEnum.DeviceType.Computer).ToString() + ";");

						break;
					case MelrorixEnum.DeviceType.Mobile:
						if (groupuuids != null && groupuuids.Length > 0)
						{
                            // Mobile follows the same two steps, using 902 instead of 1001 and
                            // DeviceType Mobile in every count and filter.
                            sbSql.Append("update CrownCommonKey set localstate=0 where groupuuid in (select groupuuid from (select groupuuid,count(1) as num from CrownCommonKey where groupuuid in ('" + JoinSqlValues(groupuuids) + "')  and devicetype =" + ((int)MelrorixEnum.DeviceType.Mobile).ToString() + " group by groupuuid) as t where t.num<=1) and devicetype =" + ((int)MelrorixEnum.DeviceType.Mobile).ToString() + " and localstate =902;");
                            sbSql.Append("update CrownCommonKey set localstate=902 where groupuuid in (select groupuuid from (select groupuuid,count(1) as num from CrownCommonKey where groupuuid in ('" + JoinSqlValues(groupuuids) + "') and devicetype =" + ((int)MelrorixEnum.DeviceType.Mobile).ToString() + " group by groupuuid) as t where t.num>1) and devicetype =" + ((int)MelrorixEnum.DeviceType.Mobile).ToString() + ";");
						}
						break;
				}
			}
			// An empty batch means no device type had group uuids to work on, so there is nothing
			// to run and no counter to refresh.
			if (sbSql.Length == 0)
			{
				return;
			}
			SQLiteConnection connection = ManagerConnection.GetSQLiteConnection(key);
			// The transaction is not in a using block. It is committed on success and rolled back
			// explicitly in the catch.
			DbTransaction transaction = connection.BeginTransaction();
			try
			{
				ManagerSqlite.ExecuteNonQuery(key, sbSql.ToString());
				transaction.Commit();

				// groupuuids is non-null and non-empty here, because statements are only added
				// when it is. The counters are refreshed for exactly those groups, after the
				// commit.
				DOther.UpdateLocalStateCount(key, new List<string>(groupuuids));
				DOther.UpdateTagCount(key, new List<string>(groupuuids));
			}
			catch (Exception ex)
			{
				MyLog.DalSqlite.Print.Error("DataValidation CrownCommonKey " + sbSql.ToString(), ex);
				// A failure is logged with the full batch text and rolled back, without
				// rethrowing.
				transaction.Rollback();
			}
		}

		/// <summary>
		/// 自定义查询根据查询语句得到实体类
		/// </summary>
		/// <param name="key"></param>
		/// <param name="sqlstring"></param>
		/// <returns></returns>
		public HashSet<int> GetCustomQueryLocalState(DBKey key, string sqlstring)
		{
			HashSet<int> list = new HashSet<int>();
			using (SQLiteDataReader objReader = ManagerSqlite.GetSQLiteDataReader(key, sqlstring))
			{
				while (objReader.Read())
				{
					// The query must return a column named LocalState. Values go into a HashSet,
					// so repeated values collapse. Example: rows with LocalState 0, 902 and 0 give
					// the set {0, 902}.
					list.Add(MyConvert.ToInt(objReader[ColumnName.ECrownCommonKey.LocalState.ToString()]));
				}
			}
			return list;
		}

		/// <summary>
		/// 自定义查询
		/// </summary>
		/// <param name="key"></param>
		/// <param name="sqlstring"></param>
		/// <returns></returns>
		public List<string> GetCustomQuery(DBKey key, string sqlstring, System.Data.SQLite.SQLiteParameter[] parameters = null)
		{
			List<string> list = new List<string>();
			using(SQLiteDataReader objReader = ManagerSqlite.GetSQLiteDataReader(key, sqlstring, parameters))
			{
				while(objReader.Read())
				{
					// The query must return an Extraideauuid column. Values are listed in reader
					// order and repeats are kept. The optional parameters are passed to the reader
					// along with the query text.
					list.Add(objReader[ColumnName.ECrownCommonKey.Extraideauuid.ToString()].ToString());
				}
			}
			return list;
		}

		/// <summary>
		/// 获取审核失败的Crowndata
		/// </summary>
		/// <param name="dbkey"></param>
		/// <param name="planuuids"></param>
		/// <param name="type"></param>
		/// <returns></returns>
		public List<MCheckFailedModel> getFailedlist(DBKey dbkey, List<string> planuuids, MelrorixEnum.DeviceType type)
		{
			// The type label is one of two fixed strings chosen by device type. Any type other
			// than Computer gets the second string.
			string cppname = type==MelrorixEnum.DeviceType.Computer?"计算机皇冠通用词":"移动皇冠通用词";
			List<MCheckFailedModel> list = new List<MCheckFailedModel>();
			SQLiteConnection connection=ManagerConnection.GetSQLiteConnection(dbkey);
			SQLiteCommand command=new SQLiteCommand(connection);
			// Selects creatives of the given device type whose localstate and tag are both
			// non-zero and whose plan is in planuuids. Left joins keep a creative even when its
			// group or plan row is missing, and those names then read as empty strings.
			command.CommandText= @"select p.CpcPlanName,g.GroupName,c.LocalState
                                                    from [crowncommonkey] c
                                                    left join [group] g on c.groupuuid= g.Groupuuid 
                                                    left join [plan] p on c.Planuuid=p.Planuuid
                                                    where c.localstate<>0 and c.tag<>0 and c.DeviceType=" + (int)type + " and c.planuuid in  (" + string.Join(",", planuuids.Select((v, i) => "@planuuid" + i).ToArray()) + ")";
			// Each plan uuid is bound to its own numbered parameter, matching the placeholders
			// built above. Example: two uuids give in (@planuuid0,@planuuid1), with @planuuid0
			// bound to planuuids[0].
			for (int i = 0; i < planuuids.Count; i++)
			{
				command.Parameters.AddWithValue("@planuuid" + i, planuuids[i]);
			}
			// The using blocks dispose the command and the reader. The connection itself is not
			// closed here.
			using (command)
			using(SQLiteDataReader reader=command.ExecuteReader())
			{
				while(reader.Read())
				{
					MCheckFailedModel model=new MCheckFailedModel();
					model.type=cppname;
					model.planname=reader["CpcPlanName"].ToString();
					model.GroupName=reader["GroupName"].ToString();
					model.name="";
					// Failcode holds the raw localstate value, and name is always empty for these
					// records.
					model.Failcode=Convert.ToInt32(reader["localstate"]);
					list.Add(model);
				}
			}
			return list;
		}

		/// <summary>
		/// 拼接IN条件中的字符串值，单引号转义
		/// </summary>
		/// <param name="values"></param>
		/// <returns></returns>
		private static string JoinSqlValues(IEnumerable<string> values)
		{
			// Doubles each single quote and joins the values with ',' between them, and callers
			// add the outer quotes and parentheses. Example: a and b'c give a','b''c, which
			// becomes ('a','b''c'). A null value joins as an empty string, and an empty sequence
			// gives an empty string, so the clause reads ('').
			return string.Join("','", values.Select(v => v == null ? null : v.Replace("'", "''")));
		}
	}
}
