/*
 * Reads and writes crown rows in the SQLite CrownList table, together with their CrownListSubchain
 * children, keyed by Extraideauuid. GetList loads matching CrownList rows into MCrownList models.
 * It then attaches subchains and a MaterialStyleGrp count through two further IN queries over the
 * uuids it collected. GetTableALL flattens those models, with plan, group and shadow data, into
 * one wide DataTable. Insert, Update and Delete each run in one transaction on the connection
 * ManagerConnection gives for the key, report their state through an optional AsyncCallback, and
 * after commit pass the touched group uuids to DOther.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data.SQLite;
using System.Data;
using System.Data.Common;
using System.Collections;
using Dapper;
using RENNOTIA.Common;
using RENNOTIA.DalInterface;
using RENNOTIA.DalSqlite.Common;
using RENNOTIA.Model;
using RENNOTIA.Model.Common;
using RENNOTIA.Log;
using ColumnState = RENNOTIA.Model.MelrorixEnum.ColumnState;
using DeviceType = RENNOTIA.Model.MelrorixEnum.DeviceType;
using ErrorCode = RENNOTIA.Model.MelrorixEnum.ErrorCode;
using OnlineType = RENNOTIA.Model.MelrorixEnum.OnlineType;
using StatusAll = RENNOTIA.Model.MelrorixEnum.StatusAll;
using UUIDGeneratorType = RENNOTIA.Model.MelrorixEnum.UUIDGeneratorType;
using ColumnName = RENNOTIA.Model.ColumnName;
using MyTools = RENNOTIA.Common.MyTools;

namespace RENNOTIA.DalSqlite
{
    /// <summary>
    /// 数据访问类-皇冠表 【CrownList】
    /// </summary>
    public class DCrownList : ICrownList
    {
        /// <summary>
        /// 获取所有列表信息-内含关联表数据
        /// </summary>
        /// <param name="key">数据的唯一标识,数据库文件路径</param>
        /// <param name="wheres">查询条件</param>
        /// <param name="sorts">排序</param>
        /// <param name="group">分组，数量限制</param>
        /// <param name="limit">页大小，页索引</param>
        /// <returns>列表</returns>
        public DataTable GetTableALL(DBKey key, string wheres, List<SqlSort> sorts, SqlGroup group, SqlLimit limit)
        {
            // A non-empty wheres must start with WHERE, because " AND IsShadow = 0 " is appended
            // directly to it; with none, IsShadow = 0 is the whole filter. Only non-shadow rows
            // become rows of the returned table.
            List<MCrownList> list = this.GetList(key, string.IsNullOrEmpty(wheres) ? " WHERE IsShadow = 0 " : wheres + " AND IsShadow = 0 ", sorts, group, limit);

            // 获取影子皇冠的计划，组，事务信息
            Dictionary<string, string> shadowUuidDic = new Dictionary<string, string>();
            // The table is built from four reads on the same key: the model list above, the
            // ExtraideaId map, the plan and group names, and the shadow rows. The last three use
            // plain readers and are merged in memory by crown uuid, so each output row costs a
            // linear scan of infoList and of shadowList. With 1000 crowns and 1000 shadows the
            // shadow merge alone can take up to a million string comparisons.
            StringBuilder sb = new StringBuilder();
            // This maps ExtraideaId to Extraideauuid for every row that matches wheres, shadow or
            // not. The map lets shadow rows found below be matched to a crown uuid. A shadow shares
            // its crown's ExtraideaId; main rows are read first and only the first uuid seen for an
            // ExtraideaId is kept, so a matched shadow does not replace its crown.
            sb = new StringBuilder("SELECT Extraideauuid,ExtraideaId");
            sb.Append(" FROM [CrownList] ");
            // Here wheres is used without the IsShadow filter that was added for the model list,
            // so the map sees main and shadow rows alike. It must be empty or a full WHERE clause,
            // because ORDER BY is appended straight after it.
            sb.Append(wheres);
            sb.Append(" ORDER BY IsShadow ");
            // The loop test dr != null lets a null reader from ManagerSqlite pass silently. The
            // map then stays empty, no shadow can be matched below, and ShadowStatus and ShadowTag
            // stay empty in every row.
            using (SQLiteDataReader dr = ManagerSqlite.GetSQLiteDataReader(key, sb.ToString(), null))
            {
                while (dr != null && dr.Read())
                {
                    // Worked case: rows (ExtraideaId 7, uuid A, IsShadow 0) then (7, B, 1) leave
                    // the map holding 7 to A, because the second row hits ContainsKey and is
                    // skipped. Keys are the string form of ExtraideaId, which is the same form the
                    // shadow query looks up below.
                    if (!shadowUuidDic.ContainsKey(dr["ExtraideaId"].ToString()))
                    {
                        shadowUuidDic.Add(dr["ExtraideaId"].ToString(), dr["Extraideauuid"].ToString());
                    }
                }
            }

            // Reads plan and group names for every row matching wheres. LEFT JOIN keeps crowns
            // whose plan or group row is missing; such names come back as DBNull, and
            // DBNull.ToString gives an empty string, so these crowns get empty text rather than
            // null.
            sb = new StringBuilder("SELECT Extraideauuid,ExtraideaId,CpcPlanName,GroupName ");
            sb.Append(" FROM [CrownList] ");
            sb.Append("LEFT JOIN [Plan] as p ");
            sb.Append("ON [CrownList].[Planuuid] = p.[planuuid] ");
            sb.Append("LEFT JOIN [Group]  as g ");
            // The group join needs both Planuuid and Groupuuid to agree. A crown whose group uuid
            // exists only under another plan gets no group name but still gets its plan name.
            sb.Append("ON [CrownList].[Planuuid] = g.[planuuid] and CrownList.[Groupuuid] = g.[Groupuuid] ");
            // wheres follows the joins unqualified, so any column it names must be unambiguous
            // across CrownList, Plan and Group. SQLite rejects a column name that two of those
            // tables share.
            sb.Append(wheres);
            List<string[]> infoList = new List<string[]>();
            using (SQLiteDataReader dr = ManagerSqlite.GetSQLiteDataReader(key, sb.ToString(), null))
            {
                while (dr != null && dr.Read())
                {
                    // Slot 0 holds the crown uuid that the merge below matches on. Slots 1 and 2
                    // supply CpcPlanName and GroupName for that crown's row.
                    string[] s = new string[4];
                    s[0] = dr["Extraideauuid"].ToString();
                    s[1] = dr["CpcPlanName"].ToString();
                    s[2] = dr["GroupName"].ToString();
                    s[3] = dr["CpcPlanName"].ToString();
                    infoList.Add(s);
                }
            }


            // The aliases ShadowStatus and ShadowTag keep a shadow's Status and Tag apart from the
            // crown's own Status and Tag. They also match the output columns of the same names.
            sb = new StringBuilder("SELECT ExtraideaId, Status as ShadowStatus, Tag as ShadowTag from [CrownList] ");
            // With no wheres, every shadow row in the table is read. Otherwise the subquery
            // gathers the ExtraideaIds of rows matching wheres and reads the shadows that carry
            // those ids. A shadow is therefore picked through its crown's id even when wheres
            // would not match the shadow row itself.
            if (string.IsNullOrEmpty(wheres))
            {
                sb.Append(" WHERE IsShadow = 1 ");
            }
            else
            {
                sb.Append(" WHERE ExtraideaId in (SELECT DISTINCT ExtraideaId FROM [CrownList] ");
                sb.Append(wheres);
                sb.Append(" ) AND IsShadow = 1 ");
            }
            // Each entry is a string[3]: the crown uuid the shadow maps to, then the shadow's
            // status and tag as text.
            IList shadowList = new List<string[]>();
            using (SQLiteDataReader dr = ManagerSqlite.GetSQLiteDataReader(key, sb.ToString(), null))
            {
                while (dr != null && dr.Read())
                {
                    string[] s = new string[3];
                    // A shadow whose ExtraideaId never showed up in the map is dropped. One that
                    // did show up takes the uuid stored for that id. For a crown read before its
                    // shadow, that is the crown's own uuid, which is the key the row merge
                    // compares with item.Extraideauuid.
                    if (shadowUuidDic.ContainsKey(dr["ExtraideaId"].ToString()))
                    {
                        s[0] = shadowUuidDic[dr["ExtraideaId"].ToString()];
                        s[1] = dr["ShadowStatus"].ToString();
                        s[2] = dr["ShadowTag"].ToString();
                        shadowList.Add(s);
                    }
                }
            }


            //数据表的字段要和目标类公开的属性一致
            DataTable dt = new DataTable();
            // Columns are created in this order, and a consumer of the returned table sees them in
            // this order. Almost all are typed string; only CreateTime and UpdateTime are
            // DateTime, so the numeric, bool and enum values assigned below are stored as text.
            dt.Columns.Add("Extraideauuid", typeof(string));
            dt.Columns.Add("ExtraideaId", typeof(string));
            dt.Columns.Add("Planuuid", typeof(string));
            dt.Columns.Add("CpcPlanId", typeof(string));
            dt.Columns.Add("Groupuuid", typeof(string));
            dt.Columns.Add("GroupId", typeof(string));
            dt.Columns.Add("IsNew", typeof(string));
            dt.Columns.Add("IsShadow", typeof(string));
            dt.Columns.Add("Status", typeof(string));
            dt.Columns.Add("Tag", typeof(string));
            dt.Columns.Add("LocalState", typeof(string));
            dt.Columns.Add("DeviceType", typeof(string));
            dt.Columns.Add("Pause", typeof(string));
            dt.Columns.Add("PauseTag", typeof(string));
            dt.Columns.Add("PauseBackup", typeof(string));
            dt.Columns.Add("CreateTime", typeof(DateTime));
            dt.Columns.Add("UpdateTime", typeof(DateTime));
            dt.Columns.Add("CpcPlanName", typeof(string));
            dt.Columns.Add("GroupName", typeof(string));
            // The Row{r}Subchain{c} Name and Url pairs form a six by six grid of 72 columns, one
            // pair for each rank value that the switch below handles.
            dt.Columns.Add("Row1Subchain1Name", typeof(string));
            dt.Columns.Add("Row1Subchain1Url", typeof(string));
            dt.Columns.Add("Row1Subchain2Name", typeof(string));
            dt.Columns.Add("Row1Subchain2Url", typeof(string));
            dt.Columns.Add("Row1Subchain3Name", typeof(string));
            dt.Columns.Add("Row1Subchain3Url", typeof(string));
            dt.Columns.Add("Row1Subchain4Name", typeof(string));
            dt.Columns.Add("Row1Subchain4Url", typeof(string));
            dt.Columns.Add("Row1Subchain5Name", typeof(string));
            dt.Columns.Add("Row1Subchain5Url", typeof(string));
            dt.Columns.Add("Row1Subchain6Name", typeof(string));
            dt.Columns.Add("Row1Subchain6Url", typeof(string));
            dt.Columns.Add("Row2Subchain1Name", typeof(string));
            dt.Columns.Add("Row2Subchain1Url", typeof(string));
            dt.Columns.Add("Row2Subchain2Name", typeof(string));
            dt.Columns.Add("Row2Subchain2Url", typeof(string));
            dt.Columns.Add("Row2Subchain3Name", typeof(string));
            dt.Columns.Add("Row2Subchain3Url", typeof(string));
            dt.Columns.Add("Row2Subchain4Name", typeof(string));
            dt.Columns.Add("Row2Subchain4Url", typeof(string));
            dt.Columns.Add("Row2Subchain5Name", typeof(string));
            dt.Columns.Add("Row2Subchain5Url", typeof(string));
            dt.Columns.Add("Row2Subchain6Name", typeof(string));
            dt.Columns.Add("Row2Subchain6Url", typeof(string));
            dt.Columns.Add("Row3Subchain1Name", typeof(string));
            dt.Columns.Add("Row3Subchain1Url", typeof(string));
            dt.Columns.Add("Row3Subchain2Name", typeof(string));
            dt.Columns.Add("Row3Subchain2Url", typeof(string));
            dt.Columns.Add("Row3Subchain3Name", typeof(string));
            dt.Columns.Add("Row3Subchain3Url", typeof(string));
            dt.Columns.Add("Row3Subchain4Name", typeof(string));
            dt.Columns.Add("Row3Subchain4Url", typeof(string));
            dt.Columns.Add("Row3Subchain5Name", typeof(string));
            dt.Columns.Add("Row3Subchain5Url", typeof(string));
            dt.Columns.Add("Row3Subchain6Name", typeof(string));
            dt.Columns.Add("Row3Subchain6Url", typeof(string));
            dt.Columns.Add("Row4Subchain1Name", typeof(string));
            dt.Columns.Add("Row4Subchain1Url", typeof(string));
            dt.Columns.Add("Row4Subchain2Name", typeof(string));
            dt.Columns.Add("Row4Subchain2Url", typeof(string));
            dt.Columns.Add("Row4Subchain3Name", typeof(string));
            dt.Columns.Add("Row4Subchain3Url", typeof(string));
            dt.Columns.Add("Row4Subchain4Name", typeof(string));
            dt.Columns.Add("Row4Subchain4Url", typeof(string));
            dt.Columns.Add("Row4Subchain5Name", typeof(string));
            dt.Columns.Add("Row4Subchain5Url", typeof(string));
            dt.Columns.Add("Row4Subchain6Name", typeof(string));
            dt.Columns.Add("Row4Subchain6Url", typeof(string));
            dt.Columns.Add("Row5Subchain1Name", typeof(string));
            dt.Columns.Add("Row5Subchain1Url", typeof(string));
            dt.Columns.Add("Row5Subchain2Name", typeof(string));
            dt.Columns.Add("Row5Subchain2Url", typeof(string));
            dt.Columns.Add("Row5Subchain3Name", typeof(string));
            dt.Columns.Add("Row5Subchain3Url", typeof(string));
            dt.Columns.Add("Row5Subchain4Name", typeof(string));
            dt.Columns.Add("Row5Subchain4Url", typeof(string));
            dt.Columns.Add("Row5Subchain5Name", typeof(string));
            dt.Columns.Add("Row5Subchain5Url", typeof(string));
            dt.Columns.Add("Row5Subchain6Name", typeof(string));
            dt.Columns.Add("Row5Subchain6Url", typeof(string));
            dt.Columns.Add("Row6Subchain1Name", typeof(string));
            dt.Columns.Add("Row6Subchain1Url", typeof(string));
            dt.Columns.Add("Row6Subchain2Name", typeof(string));
            dt.Columns.Add("Row6Subchain2Url", typeof(string));
            dt.Columns.Add("Row6Subchain3Name", typeof(string));
            dt.Columns.Add("Row6Subchain3Url", typeof(string));
            dt.Columns.Add("Row6Subchain4Name", typeof(string));
            dt.Columns.Add("Row6Subchain4Url", typeof(string));
            dt.Columns.Add("Row6Subchain5Name", typeof(string));
            dt.Columns.Add("Row6Subchain5Url", typeof(string));
            dt.Columns.Add("Row6Subchain6Name", typeof(string));
            dt.Columns.Add("Row6Subchain6Url", typeof(string));
            dt.Columns.Add("AuditFailedReason", typeof(string));
            // ShadowStatus and ShadowTag stay DBNull for crowns with no matched shadow.
            // CpcPlanName, GroupName and every subchain column likewise stay DBNull when nothing
            // fills them.
            dt.Columns.Add("ShadowStatus", typeof(string));
            dt.Columns.Add("ShadowTag", typeof(string));
            // GroupCount carries the per-crown MaterialStyleGrp count that GetList attached. When
            // the count query returned no row for a crown, it holds the model's default.
            dt.Columns.Add("GroupCount", typeof(string));          

            // The list was read with IsShadow = 0, so every output row is a main crown. Shadow
            // data arrives only through the ShadowStatus and ShadowTag columns.
            foreach (MCrownList item in list)
            {
                DataRow newRow = dt.NewRow();
                newRow["Extraideauuid"] = item.Extraideauuid;
                newRow["ExtraideaId"] = item.ExtraideaId;
                newRow["Planuuid"] = item.Planuuid;
                newRow["CpcPlanId"] = item.CpcPlanId;
                newRow["Groupuuid"] = item.Groupuuid;
                newRow["GroupId"] = item.GroupId;
                newRow["IsNew"] = item.IsNew;
                newRow["IsShadow"] = item.IsShadow;
                // Status, Tag and LocalState are cast to int before assignment, so these string
                // columns hold digits such as "2" rather than enum member names. Anyone reading
                // the table must parse them back.
                newRow["Status"] = (int)item.Status;
                newRow["Tag"] = (int)item.Tag;
                newRow["LocalState"] = (int)item.LocalState;
                newRow["Pause"] = item.Pause;
                newRow["PauseTag"] = item.PauseTag;
                newRow["PauseBackup"] = item.PauseBackup;
                newRow["CreateTime"] = item.CreateTime;
                newRow["UpdateTime"] = item.UpdateTime;
                // DeviceType and IsShadow are stored as the text of the model's number and bool.
                // IsShadow therefore reads back as "False" in every row here, since only
                // non-shadow rows were loaded.
                newRow["DeviceType"] = item.DeviceType;
                newRow["AuditFailedReason"] = item.AuditFailedReason;
                newRow["GroupCount"] = item.GroupCount;
                // Takes the first infoList entry for this uuid. The joins can yield more than one
                // row per crown when Plan or Group rows repeat a matching uuid, and break keeps
                // the earliest of them.
                foreach (object[] infoArr in infoList)
                {
                    if (infoArr[0].ToString() == item.Extraideauuid)
                    {
                        newRow["CpcPlanName"] = infoArr[1].ToString();
                        newRow["GroupName"] = infoArr[2].ToString();
                        break;
                    }
                }

                // The same first-match rule applies to shadows. If several shadows share one
                // ExtraideaId, they all map to the same crown uuid, and only the first one read
                // fills ShadowStatus and ShadowTag.
                foreach (object[] shadowInfo in shadowList)
                {
                    if (shadowInfo[0].ToString() == item.Extraideauuid)
                    {
                        newRow["ShadowStatus"] = shadowInfo[1].ToString();
                        newRow["ShadowTag"] = shadowInfo[2].ToString();
                        break;
                    }
                }

                // A crown without subchains leaves all 72 subchain cells DBNull.
                if (item.SubchainList != null)
                {
                    foreach (MCrownListSubchain model in item.SubchainList)
                    {
                        // Rank picks the cell pair. Ranks outside the 36 named cases fall into
                        // default and are dropped. When two subchains share a rank, the later one
                        // in SubchainList overwrites the earlier one's Name and Url.
                        switch (model.Rank)
                        {
                            case CrownListSubchainRank.Row1Subchain1:
                                newRow["Row1Subchain1Name"] = model.Name;
                                newRow["Row1Subchain1Url"] = model.Url;
                                break;
                            case CrownListSubchainRank.Row1Subchain2:
                                newRow["Row1Subchain2Name"] = model.Name;
                                newRow["Row1Subchain2Url"] = model.Url;
                                break;
                            case CrownListSubchainRank.Row1Subchain3:
                                newRow["Row1Subchain3Name"] = model.Name;
                                newRow["Row1Subchain3Url"] = model.Url;
                                break;
                            case CrownListSubchainRank.Row1Subchain4:
                                newRow["Row1Subchain4Name"] = model.Name;
                                newRow["Row1Subchain4Url"] = model.Url;
                                break;
                            case CrownListSubchainRank.Row1Subchain5:
                                newRow["Row1Subchain5Name"] = model.Name;
                                newRow["Row1Subchain5Url"] = model.Url;
                                break;
                            case CrownListSubchainRank.Row1Subchain6:
                                newRow["Row1Subchain6Name"] = model.Name;
                                newRow["Row1Subchain6Url"] = model.Url;
                                break;
                            case CrownListSubchainRank.Row2Subchain1:
                                newRow["Row2Subchain1Name"] = model.Name;
                                newRow["Row2Subchain1Url"] = model.Url;
                                break;
                            case CrownListSubchainRank.Row2Subchain2:
                                newRow["Row2Subchain2Name"] = model.Name;
                                newRow["Row2Subchain2Url"] = model.Url;
                                break;
                            case CrownListSubchainRank.Row2Subchain3:
                                newRow["Row2Subchain3Name"] = model.Name;
                                newRow["Row2Subchain3Url"] = model.Url;
                                break;
                            case CrownListSubchainRank.Row2Subchain4:
                                newRow["Row2Subchain4Name"] = model.Name;
                                newRow["Row2Subchain4Url"] = model.Url;
                                break;
                            case CrownListSubchainRank.Row2Subchain5:
                                newRow["Row2Subchain5Name"] = model.Name;
                                newRow["Row2Subchain5Url"] = model.Url;
                                break;
                            case CrownListSubchainRank.Row2Subchain6:
                                newRow["Row2Subchain6Name"] = model.Name;
                                newRow["Row2Subchain6Url"] = model.Url;
                                break;
                            case CrownListSubchainRank.Row3Subchain1:
                                newRow["Row3Subchain1Name"] = model.Name;
                                newRow["Row3Subchain1Url"] = model.Url;
                                break;
                            case CrownListSubchainRank.Row3Subchain2:
                                newRow["Row3Subchain2Name"] = model.Name;
                                newRow["Row3Subchain2Url"] = model.Url;
                                break;
                            case CrownListSubchainRank.Row3Subchain3:
                                newRow["Row3Subchain3Name"] = model.Name;
                                newRow["Row3Subchain3Url"] = model.Url;
                                break;
                            case CrownListSubchainRank.Row3Subchain4:
                                newRow["Row3Subchain4Name"] = model.Name;
                                newRow["Row3Subchain4Url"] = model.Url;
                                break;
                            case CrownListSubchainRank.Row3Subchain5:
                                newRow["Row3Subchain5Name"] = model.Name;
                                newRow["Row3Subchain5Url"] = model.Url;
                                break;
                            case CrownListSubchainRank.Row3Subchain6:
                                newRow["Row3Subchain6Name"] = model.Name;
                                newRow["Row3Subchain6Url"] = model.Url;
                                break;
                            case CrownListSubchainRank.Row4Subchain1:
                                newRow["Row4Subchain1Name"] = model.Name;
                                newRow["Row4Subchain1Url"] = model.Url;
                                break;
                            case CrownListSubchainRank.Row4Subchain2:
                                newRow["Row4Subchain2Name"] = model.Name;
                                newRow["Row4Subchain2Url"] = model.Url;
                                break;
                            case CrownListSubchainRank.Row4Subchain3:
                                newRow["Row4Subchain3Name"] = model.Name;
                                newRow["Row4Subchain3Url"] = model.Url;
                                break;
                            case CrownListSubchainRank.Row4Subchain4:
                                newRow["Row4Subchain4Name"] = model.Name;
                                newRow["Row4Subchain4Url"] = model.Url;
                                break;
                            case CrownListSubchainRank.Row4Subchain5:
                                newRow["Row4Subchain5Name"] = model.Name;
                                newRow["Row4Subchain5Url"] = model.Url;
                                break;
                            case CrownListSubchainRank.Row4Subchain6:
                                newRow["Row4Subchain6Name"] = model.Name;
                                newRow["Row4Subchain6Url"] = model.Url;
                                break;
                            case CrownListSubchainRank.Row5Subchain1:
                                newRow["Row5Subchain1Name"] = model.Name;
                                newRow["Row5Subchain1Url"] = model.Url;
                                break;
                            case CrownListSubchainRank.Row5Subchain2:
                                newRow["Row5Subchain2Name"] = model.Name;
                                newRow["Row5Subchain2Url"] = model.Url;
                                break;
                            case CrownListSubchainRank.Row5Subchain3:
                                newRow["Row5Subchain3Name"] = model.Name;
                                newRow["Row5Subchain3Url"] = model.Url;
                                break;
                            case CrownListSubchainRank.Row5Subchain4:
                                newRow["Row5Subchain4Name"] = model.Name;
                                newRow["Row5Subchain4Url"] = model.Url;
                                break;
                            case CrownListSubchainRank.Row5Subchain5:
                                newRow["Row5Subchain5Name"] = model.Name;
                                newRow["Row5Subchain5Url"] = model.Url;
                                break;
                            case CrownListSubchainRank.Row5Subchain6:
                                newRow["Row5Subchain6Name"] = model.Name;
                                newRow["Row5Subchain6Url"] = model.Url;
                                break;
                            case CrownListSubchainRank.Row6Subchain1:
                                newRow["Row6Subchain1Name"] = model.Name;
                                newRow["Row6Subchain1Url"] = model.Url;
                                break;
                            case CrownListSubchainRank.Row6Subchain2:
                                newRow["Row6Subchain2Name"] = model.Name;
                                newRow["Row6Subchain2Url"] = model.Url;
                                break;
                            case CrownListSubchainRank.Row6Subchain3:
                                newRow["Row6Subchain3Name"] = model.Name;
                                newRow["Row6Subchain3Url"] = model.Url;
                                break;
                            case CrownListSubchainRank.Row6Subchain4:
                                newRow["Row6Subchain4Name"] = model.Name;
                                newRow["Row6Subchain4Url"] = model.Url;
                                break;
                            case CrownListSubchainRank.Row6Subchain5:
                                newRow["Row6Subchain5Name"] = model.Name;
                                newRow["Row6Subchain5Url"] = model.Url;
                                break;
                            case CrownListSubchainRank.Row6Subchain6:
                                newRow["Row6Subchain6Name"] = model.Name;
                                newRow["Row6Subchain6Url"] = model.Url;
                                break;
                            default:
                                break;
                        }
                    }
                }
                // Rows are appended in list order, which is the order GetList returned, so any
                // sort passed in carries through to the table.
                dt.Rows.Add(newRow);
            }
            // If GetList hit an error, it logged it and returned what it had, usually an empty
            // list. The table then has every column and no rows, which a caller cannot tell apart
            // from an empty result.
            return dt;
        }

        /// <summary>
        /// 获取所有列表信息-内含关联表数据
        /// </summary>
        /// <param name="key">数据的唯一标识,数据库文件路径</param>
        /// <param name="wheres">查询条件</param>
        /// <param name="sorts">排序</param>
        /// <param name="group">分组，数量限制</param>
        /// <param name="limit">页大小，页索引</param>
        /// <returns>列表</returns>
        public List<MCrownList> GetList(DBKey key, string wheres, List<SqlSort> sorts, SqlGroup group, SqlLimit limit)
        {
            // Loads crowns in three reads. The first gets the CrownList rows selected by the
            // clauses; the next two get all CrownListSubchain rows and a MaterialStyleGrp count
            // for the uuids collected, merged back onto the models through modelDic. Any exception
            // is logged and the list built so far is returned, so callers get no error signal.
            StringBuilder queryString = new StringBuilder();
            List<MCrownList> list = new List<MCrownList>();
            // modelDic finds a model by Extraideauuid during the merge. uuids keeps the order the
            // reader produced, so the returned list follows the SQL sort and limit.
            Dictionary<string, MCrownList> modelDic = new Dictionary<string, MCrownList>();
            List<string> uuids = new List<string>();
            Dictionary<string, List<MCrownListSubchain>> subchainDic = new Dictionary<string, List<MCrownListSubchain>>();

            try
            {
                MyLog.DalSqlite.Print.Debug("Begin GetList");

                // The group, sort and limit clauses follow wheres.
                queryString = new StringBuilder("SELECT * FROM [CrownList] ").Append(wheres).Append(DbTools.GroupToString(group)).Append(DbTools.SortToString(sorts)).Append(DbTools.LimitToString(limit));

                SQLiteConnection connection = ManagerConnection.GetSQLiteConnection(key);
                using (SQLiteDataReader dr = ManagerSqlite.GetSQLiteDataReader(key, queryString.ToString()))
                {
                    while (dr != null && dr.Read())
                    {
                        MCrownList model = new MCrownList();
                        // MyConvert maps each column to the model's type. Tag, LocalState,
                        // PauseTag and Status are read as short and cast to their enums; a C# enum
                        // cast accepts any number, so a stored value with no matching member
                        // passes through unchanged.
                        model.Extraideauuid = MyConvert.ToString(dr["Extraideauuid"]);
                        model.ExtraideaId = MyConvert.ToLong(dr["ExtraideaId"]);
                        model.Planuuid = MyConvert.ToString(dr["Planuuid"]);
                        model.CpcPlanId = MyConvert.ToLong(dr["CpcPlanId"]);
                        model.Groupuuid = MyConvert.ToString(dr["Groupuuid"]);
                        model.GroupId = MyConvert.ToLong(dr["GroupId"]);
                        model.IsNew = MyConvert.ToShort(dr["IsNew"]);
                        model.Tag = (OnlineType)MyConvert.ToShort(dr["Tag"]);
                        model.LocalState = (ErrorCode)MyConvert.ToShort(dr["LocalState"]);
                        model.Pause = MyConvert.ToBool(dr["Pause"]);
                        model.PauseTag = (ColumnState)MyConvert.ToShort(dr["PauseTag"]);
                        model.PauseBackup = MyConvert.ToBool(dr["PauseBackup"]);
                        model.Status = (StatusAll)MyConvert.ToShort(dr["Status"]);
                        model.CreateTime = MyConvert.ToDateTime(dr["CreateTime"]);
                        model.UpdateTime = MyConvert.ToDateTime(dr["UpdateTime"]);
                        model.DeviceType = MyConvert.ToShort(dr["DeviceType"]);
                        model.IsShadow = MyConvert.ToBool(dr["IsShadow"]);
                        model.AuditFailedReason = MyConvert.ToString(dr["AuditFailedReason"]);
                        // Dictionary.Add throws on a repeated Extraideauuid, and the catch then
                        // logs it. Because list is only filled in the final loop, the method then
                        // returns an empty list.
                        modelDic.Add(model.Extraideauuid, model);
                        uuids.Add(model.Extraideauuid);
                    }
                }

                queryString = new StringBuilder("SELECT CrownListSubchain.* FROM [CrownListSubchain] ");
                // The collected uuids go between quotes in an IN list. Worked case: uuids a and b
                // give IN ('a','b'). With no crowns read, the list becomes IN (''), which matches
                // no subchain, so the loop below adds nothing.
                queryString.Append("WHERE Extraideauuid in ('" + string.Join("','", uuids.ToArray()) + "')");

                subchainDic = new Dictionary<string, List<MCrownListSubchain>>();
                using (SQLiteDataReader dr = ManagerSqlite.GetSQLiteDataReader(key, queryString.ToString()))
                {
                    while (dr != null && dr.Read())
                    {
                        MCrownListSubchain model = new MCrownListSubchain();
                        model.Extraideauuid = MyConvert.ToString(dr["Extraideauuid"]);
                        model.Subchainuuid = MyConvert.ToString(dr["Subchainuuid"]);
                        model.SubchainId = MyConvert.ToLong(dr["SubchainId"]);
                        model.Name = MyConvert.ToString(dr["Name"]);
                        model.NameBackup = MyConvert.ToString(dr["NameBackup"]);
                        model.NameTag = (ColumnState)MyConvert.ToShort(dr["NameTag"]);
                        model.Url = MyConvert.ToString(dr["Url"]);
                        model.UrlBackup = MyConvert.ToString(dr["UrlBackup"]);
                        model.UrlTag = (ColumnState)MyConvert.ToShort(dr["UrlTag"]);
                        model.Rank = (CrownListSubchainRank)MyConvert.ToInt(dr["Rank"]);
                        // Subchains are grouped per crown uuid in reader order. The query has no
                        // ORDER BY, so the order within one crown's list is whatever SQLite
                        // returns; GetTableALL places cells by Rank, not by this order.
                        if (subchainDic.ContainsKey(model.Extraideauuid))
                        {
                            subchainDic[model.Extraideauuid].Add(model);
                        }
                        else
                        {
                            List<MCrownListSubchain> subList = new List<MCrownListSubchain>();
                            subList.Add(model);
                            subchainDic.Add(model.Extraideauuid, subList);
                        }
                    }
                }

                // Counts MaterialStyleGrp rows per MaterialUUID for the same uuids, limited to a
                // single MaterialType value. A crown with no such rows gets no entry and keeps the
                // model's default GroupCount.
                queryString = new StringBuilder("SELECT MaterialUUID uuid, COUNT(1) count FROM [MaterialStyleGrp] ");
                queryString.Append(" WHERE MaterialType IN (" + 19 + ") ");
                queryString.Append(" AND MaterialUUID in ('" + string.Join("','", uuids.ToArray()) + "')");
                // GROUP BY yields one row per uuid, so the Add below never meets a repeated key.
                queryString.Append(" GROUP BY MaterialUUID");
                Dictionary<string, int> groupCountDic = new Dictionary<string, int>();
                using (SQLiteDataReader dr = ManagerSqlite.GetSQLiteDataReader(key, queryString.ToString()))
                {
                    while (dr != null && dr.Read())
                    {
                        string uuid = MyConvert.ToString(dr["uuid"]);
                        int count = MyConvert.ToInt(dr["count"]);
                        groupCountDic.Add(uuid, count);
                    }
                }

                // Walking uuids rather than modelDic keeps the output in the first query's order.
                // Every uuid has a model, since both were filled together.
                foreach (string item in uuids)
                {
                    if (subchainDic.ContainsKey(item))
                    {
                        modelDic[item].SubchainList = subchainDic[item];
                        // SetRowCol is called only after SubchainList is assigned, and only for
                        // crowns that have subchains. Crowns without any keep whatever
                        // SubchainList a new model starts with.
                        modelDic[item].SetRowCol();//装配subchain起止行列
                    }

                    if (groupCountDic.ContainsKey(item))
                    {
                        modelDic[item].GroupCount = groupCountDic[item];
                    }

                    list.Add(modelDic[item]);
                }
            }
            catch (Exception ex)
            {
                // Only the message is logged, without the statement text, and the exception is not
                // rethrown.
                MyLog.DalSqlite.Print.Error(ex.Message);
            }
            finally
            {
                subchainDic = null;
                modelDic = null;
                uuids = null;
                queryString = null;
            }
            return list;
        }

        /// <summary>
        /// 获取所有列表信息-内含关联表数据
        /// </summary>
        /// <param name="key">数据的唯一标识,数据库文件路径</param>
        /// <param name="wheres">查询条件</param>
        /// <param name="sorts">排序</param>
        /// <param name="group">分组，数量限制</param>
        /// <param name="limit">页大小，页索引</param>
        /// <param name="columns">列名</param>
        /// <param name="subchainColumns">列名</param>
        /// <returns>列表</returns>
        public List<MCrownList> GetList(DBKey key, string wheres, List<SqlSort> sorts, SqlGroup group, SqlLimit limit, ColumnName.ECrownList[] columns, ColumnName.ECrownListSubchain[] subchainColumns)
        {
            // Follows the same three-read flow as the overload above, with two projections.
            // columns limits both the CrownList SELECT list and the fields copied into each model.
            // subchainColumns limits which subchain properties are copied, although the subchain
            // query still selects every column.
            StringBuilder queryString = new StringBuilder();
            List<MCrownList> list = new List<MCrownList>();
            Dictionary<string, MCrownList> modelDic = new Dictionary<string, MCrownList>();
            List<string> uuids = new List<string>();
            Dictionary<string, List<MCrownListSubchain>> subchainDic = new Dictionary<string, List<MCrownListSubchain>>();

            try
            {
                MyLog.DalSqlite.Print.Debug("Begin GetList");

                queryString.Append("SELECT ");
                // Null or empty columns selects every column with *, and the flags below then
                // enable every field.
                if (columns == null || columns.Length == 0)
                {
                    queryString.Append("*");
                }
                else
                {
                    foreach (ColumnName.ECrownList item in columns)
                    {
                        // Each enum member's name is used as the column name as it stands,
                        // followed by a comma that is trimmed below. Worked case: {Extraideauuid,
                        // Status} gives SELECT Extraideauuid,Status FROM [CrownList], followed by
                        // wheres and the other clauses.
                        queryString.Append(item.ToString() + ",");
                    }
                    if (queryString.ToString().EndsWith(","))
                    {
                        queryString.Remove(queryString.Length - 1, 1);
                    }
                }
                queryString.Append(" FROM [CrownList] ");
                queryString.Append(wheres);
                // Group, sort and limit text come from DbTools and are appended in that order
                // after wheres. wheres must therefore be empty, or a WHERE clause with no sort or
                // limit of its own.
                queryString.Append(DbTools.GroupToString(group));
                queryString.Append(DbTools.SortToString(sorts));
                queryString.Append(DbTools.LimitToString(limit));


                // Each flag is true when no column list was given and false otherwise; the switch
                // then turns on the requested ones. These flags must mirror the SELECT list,
                // because reading a column that was not selected throws from the reader.
                bool ExtraideauuidEnabled = columns == null || columns.Length == 0;
                bool ExtraideaIdEnabled = columns == null || columns.Length == 0;
                bool PlanuuidEnabled = columns == null || columns.Length == 0;
                bool CpcPlanIdEnabled = columns == null || columns.Length == 0;
                bool GroupuuidEnabled = columns == null || columns.Length == 0;
                bool GroupIdEnabled = columns == null || columns.Length == 0;
                bool IsNewEnabled = columns == null || columns.Length == 0;
                bool TagEnabled = columns == null || columns.Length == 0;
                bool LocalStateEnabled = columns == null || columns.Length == 0;
                bool PauseEnabled = columns == null || columns.Length == 0;
                bool PauseTagEnabled = columns == null || columns.Length == 0;
                bool PauseBackupEnabled = columns == null || columns.Length == 0;
                bool StatusEnabled = columns == null || columns.Length == 0;
                bool CreateTimeEnabled = columns == null || columns.Length == 0;
                bool UpdateTimeEnabled = columns == null || columns.Length == 0;
                bool DeviceTypeEnabled = columns == null || columns.Length == 0;
                bool AuditFailedReasonEnabled = columns == null || columns.Length == 0;
                bool IsShadowEnabled = columns == null || columns.Length == 0;
                // With an empty array the loop has nothing to do, because every flag already
                // started true.
                if (columns != null)
                {
                    foreach (var item in columns)
                    {
                        switch (item)
                        {
                            case ColumnName.ECrownList.Extraideauuid:
                                ExtraideauuidEnabled = true;
                                break;
                            case ColumnName.ECrownList.ExtraideaId:
                                ExtraideaIdEnabled = true;
                                break;
                            case ColumnName.ECrownList.Planuuid:
                                PlanuuidEnabled = true;
                                break;
                            case ColumnName.ECrownList.CpcPlanId:
                                CpcPlanIdEnabled = true;
                                break;
                            case ColumnName.ECrownList.Groupuuid:
                                GroupuuidEnabled = true;
                                break;
                            case ColumnName.ECrownList.GroupId:
                                GroupIdEnabled = true;
                                break;
                            case ColumnName.ECrownList.IsNew:
                                IsNewEnabled = true;
                                break;
                            case ColumnName.ECrownList.Tag:
                                TagEnabled = true;
                                break;
                            case ColumnName.ECrownList.LocalState:
                                LocalStateEnabled = true;
                                break;
                            case ColumnName.ECrownList.Pause:
                                PauseEnabled = true;
                                break;
                            case ColumnName.ECrownList.PauseTag:
                                PauseTagEnabled = true;
                                break;
                            case ColumnName.ECrownList.PauseBackup:
                                PauseBackupEnabled = true;
                                break;
                            case ColumnName.ECrownList.Status:
                                StatusEnabled = true;
                                break;
                            case ColumnName.ECrownList.CreateTime:
                                CreateTimeEnabled = true;
                                break;
                            case ColumnName.ECrownList.UpdateTime:
                                UpdateTimeEnabled = true;
                                break;
                            case ColumnName.ECrownList.DeviceType:
                                DeviceTypeEnabled = true;
                                break;
                            case ColumnName.ECrownList.AuditFailedReason:
                                AuditFailedReasonEnabled = true;
                                break;
                            case ColumnName.ECrownList.IsShadow:
                                IsShadowEnabled = true;
                                break;
                            // A member of ECrownList with no case here is still selected, but it
                            // is never copied into the model.
                            default:
                                break;
                        }
                    }
                }


                SQLiteConnection connection = ManagerConnection.GetSQLiteConnection(key);
                using (SQLiteDataReader dr = ManagerSqlite.GetSQLiteDataReader(key, queryString.ToString()))
                {
                    while (dr != null && dr.Read())
                    {
                        MCrownList model = new MCrownList();
                        // Fields whose flag is off keep whatever value a new MCrownList holds.
                        if (ExtraideauuidEnabled)
                        {
                            model.Extraideauuid = MyConvert.ToString(dr["Extraideauuid"]);
                        }
                        if (ExtraideaIdEnabled)
                        {
                            model.ExtraideaId = MyConvert.ToLong(dr["ExtraideaId"]);
                        }
                        if (PlanuuidEnabled)
                        {
                            model.Planuuid = MyConvert.ToString(dr["Planuuid"]);
                        }
                        if (CpcPlanIdEnabled)
                        {
                            model.CpcPlanId = MyConvert.ToLong(dr["CpcPlanId"]);
                        }
                        if (GroupuuidEnabled)
                        {
                            model.Groupuuid = MyConvert.ToString(dr["Groupuuid"]);
                        }
                        if (GroupIdEnabled)
                        {
                            model.GroupId = MyConvert.ToLong(dr["GroupId"]);
                        }
                        if (IsNewEnabled)
                        {
                            model.IsNew = MyConvert.ToShort(dr["IsNew"]);
                        }
                        if (TagEnabled)
                        {
                            model.Tag = (OnlineType)MyConvert.ToShort(dr["Tag"]);
                        }
                        if (LocalStateEnabled)
                        {
                            model.LocalState = (ErrorCode)MyConvert.ToShort(dr["LocalState"]);
                        }
                        if (PauseEnabled)
                        {
                            model.Pause = MyConvert.ToBool(dr["Pause"]);
                        }
                        if (PauseTagEnabled)
                        {
                            model.PauseTag = (ColumnState)MyConvert.ToShort(dr["PauseTag"]);
                        }
                        if (PauseBackupEnabled)
                        {
                            model.PauseBackup = MyConvert.ToBool(dr["PauseBackup"]);
                        }
                        if (StatusEnabled)
                        {
                            model.Status = (StatusAll)MyConvert.ToShort(dr["Status"]);
                        }
                        if (CreateTimeEnabled)
                        {
                            model.CreateTime = MyConvert.ToDateTime(dr["CreateTime"]);
                        }
                        if (UpdateTimeEnabled)
                        {
                            model.UpdateTime = MyConvert.ToDateTime(dr["UpdateTime"]);
                        }
                        if (DeviceTypeEnabled)
                        {
                            model.DeviceType = MyConvert.ToShort(dr["DeviceType"]);
                        }
                        if (AuditFailedReasonEnabled)
                        {
                            model.AuditFailedReason = MyConvert.ToString(dr["AuditFailedReason"]);
                        }
                        if (IsShadowEnabled)
                        {
                            model.IsShadow = MyConvert.ToBool(dr["IsShadow"]);
                        }
                        // Extraideauuid must be among the requested columns. Otherwise every model
                        // reaches Add with the same default key, a null or repeated key throws,
                        // and the catch turns that into an empty result.
                        modelDic.Add(model.Extraideauuid, model);
                        uuids.Add(model.Extraideauuid);
                    }
                }

                // Uses the same quoted IN list as the other overload. With no crowns read it
                // becomes IN ('') and matches nothing.
                queryString = new StringBuilder("SELECT CrownListSubchain.* FROM [CrownListSubchain] ");
                queryString.Append("WHERE Extraideauuid in ('" + string.Join("','", uuids.ToArray()) + "')");

                subchainDic = new Dictionary<string, List<MCrownListSubchain>>();
                // One test sets the default for all ten flags: true when subchainColumns is null
                // or empty. When a list is given, all flags start false and the loop enables only
                // those named.
                bool SubchainExtraideauuidEnabled = subchainColumns == null || subchainColumns.Length == 0;
                bool SubchainSubchainuuidEnabled = SubchainExtraideauuidEnabled;
                bool SubchainSubchainIdEnabled = SubchainExtraideauuidEnabled;
                bool SubchainNameEnabled = SubchainExtraideauuidEnabled;
                bool SubchainNameBackupEnabled = SubchainExtraideauuidEnabled;
                bool SubchainNameTagEnabled = SubchainExtraideauuidEnabled;
                bool SubchainUrlEnabled = SubchainExtraideauuidEnabled;
                bool SubchainUrlBackupEnabled = SubchainExtraideauuidEnabled;
                bool SubchainUrlTagEnabled = SubchainExtraideauuidEnabled;
                bool SubchainRankEnabled = SubchainExtraideauuidEnabled;
                // Subchain Extraideauuid should be among the named columns, because grouping below
                // is by that property. If it is left off, every subchain groups under the
                // property's default, and a null key makes ContainsKey throw into the catch.
                if (!SubchainExtraideauuidEnabled)
                {
                    foreach (var item in subchainColumns)
                    {
                        switch (item)
                        {
                            case ColumnName.ECrownListSubchain.Extraideauuid:
                                SubchainExtraideauuidEnabled = true;
                                break;
                            case ColumnName.ECrownListSubchain.Subchainuuid:
                                SubchainSubchainuuidEnabled = true;
                                break;
                            case ColumnName.ECrownListSubchain.SubchainId:
                                SubchainSubchainIdEnabled = true;
                                break;
                            case ColumnName.ECrownListSubchain.Name:
                                SubchainNameEnabled = true;
                                break;
                            case ColumnName.ECrownListSubchain.NameBackup:
                                SubchainNameBackupEnabled = true;
                                break;
                            case ColumnName.ECrownListSubchain.NameTag:
                                SubchainNameTagEnabled = true;
                                break;
                            case ColumnName.ECrownListSubchain.Url:
                                SubchainUrlEnabled = true;
                                break;
                            case ColumnName.ECrownListSubchain.UrlBackup:
                                SubchainUrlBackupEnabled = true;
                                break;
                            case ColumnName.ECrownListSubchain.UrlTag:
                                SubchainUrlTagEnabled = true;
                                break;
                            case ColumnName.ECrownListSubchain.Rank:
                                SubchainRankEnabled = true;
                                break;
                            default:
                                break;
                        }
                    }
                }
                // This query always selects CrownListSubchain.*, so the flags here only skip
                // conversions. No flag combination can cause a missing-column read.
                using (SQLiteDataReader dr = ManagerSqlite.GetSQLiteDataReader(key, queryString.ToString()))
                {
                    while (dr != null && dr.Read())
                    {
                        MCrownListSubchain model = new MCrownListSubchain();
                        if (SubchainExtraideauuidEnabled)
                        {
                            model.Extraideauuid = MyConvert.ToString(dr["Extraideauuid"]);
                        }
                        if (SubchainSubchainuuidEnabled)
                        {
                            model.Subchainuuid = MyConvert.ToString(dr["Subchainuuid"]);
                        }
                        if (SubchainSubchainIdEnabled)
                        {
                            model.SubchainId = MyConvert.ToLong(dr["SubchainId"]);
                        }
                        if (SubchainNameEnabled)
                        {
                            model.Name = MyConvert.ToString(dr["Name"]);
                        }
                        if (SubchainNameBackupEnabled)
                        {
                            model.NameBackup = MyConvert.ToString(dr["NameBackup"]);
                        }
                        if (SubchainNameTagEnabled)
                        {
                            model.NameTag = (ColumnState)MyConvert.ToShort(dr["NameTag"]);
                        }
                        if (SubchainUrlEnabled)
                        {
                            model.Url = MyConvert.ToString(dr["Url"]);
                        }
                        if (SubchainUrlBackupEnabled)
                        {
                            model.UrlBackup = MyConvert.ToString(dr["UrlBackup"]);
                        }
                        if (SubchainUrlTagEnabled)
                        {
                            model.UrlTag = (ColumnState)MyConvert.ToShort(dr["UrlTag"]);
                        }
                        if (SubchainRankEnabled)
                        {
                            model.Rank = (CrownListSubchainRank)MyConvert.ToInt(dr["Rank"]);
                        }
                        if (subchainDic.ContainsKey(model.Extraideauuid))
                        {
                            subchainDic[model.Extraideauuid].Add(model);
                        }
                        else
                        {
                            List<MCrownListSubchain> subList = new List<MCrownListSubchain>();
                            subList.Add(model);
                            subchainDic.Add(model.Extraideauuid, subList);
                        }
                    }
                }
                // Group counts are computed as in the other overload, for the same uuid list.
                queryString = new StringBuilder("SELECT MaterialUUID uuid, COUNT(1) count FROM [MaterialStyleGrp] ");
                queryString.Append(" WHERE MaterialType IN (" + 19 + ") ");
                queryString.Append(" AND MaterialUUID in ('" + string.Join("','", uuids.ToArray()) + "')");
                queryString.Append(" GROUP BY MaterialUUID");
                Dictionary<string, int> groupCountDic = new Dictionary<string, int>();
                using (SQLiteDataReader dr = ManagerSqlite.GetSQLiteDataReader(key, queryString.ToString()))
                {
                    while (dr != null && dr.Read())
                    {
                        string uuid = MyConvert.ToString(dr["uuid"]);
                        int count = MyConvert.ToInt(dr["count"]);
                        groupCountDic.Add(uuid, count);
                    }
                }

                // The merge works as in the other overload: subchains and counts are attached by
                // uuid, and the list keeps the reader's order.
                foreach (string item in uuids)
                {
                    if (subchainDic.ContainsKey(item))
                    {
                        modelDic[item].SubchainList = subchainDic[item];
                        modelDic[item].SetRowCol();//装配subchain起止行列
                    }

                    if (groupCountDic.ContainsKey(item))
                    {
                        modelDic[item].GroupCount = groupCountDic[item];
                    }

                    list.Add(modelDic[item]);
                }
            }
            catch (Exception ex)
            {
                MyLog.DalSqlite.Print.Error(ex.Message);
            }
            finally
            {
                subchainDic = null;
                modelDic = null;
                uuids = null;
                queryString = null;
            }
            return list;
        }

        /// <summary>
        /// 插入-皇冠表【CrownList】，内含创意关联表
        /// </summary>
        /// <param name="key">数据的唯一标识,数据库文件路径</param>
        /// <param name="list">插入的数据列表-内含关联表数据</param>
        /// <param name="InsertAsyncCallbackEvent">插入-内含关联表数据 数据插入异步事件</param>
        /// <returns>实体集合</returns>
        public List<MCrownList> Insert(DBKey key, List<MCrownList> list, AsyncCallback InsertAsyncCallbackEvent)
        {
            // Writes every subchain first and every crown second, each through one prepared
            // command, inside a single transaction on the key's connection. Crowns lacking an
            // Extraideauuid get one generated and written back to the item, so the returned list
            // carries the stored keys.
            int rows = 0;

            // A null or empty list returns a new empty list without opening a transaction or
            // calling the callback.
            if (list == null || list.Count < 1)
            {
                return new List<MCrownList>();
            }

            MyLog.DalSqlite.Print.Debug("Begin Insert CrownList");

            // result drives the callback. Totality is the crown count, and CurrentNumber counts
            // crowns inserted, but only while a callback is present.
            InsertAsyncCallbackEventResult result = new InsertAsyncCallbackEventResult();
            result.State = MyAsyncCallbackModel.StateType.Started;
            result.Totality = list.Count;

            SQLiteConnection connection = ManagerConnection.GetSQLiteConnection(key);
            // Both commands below are bound to this same connection, so their rows belong to this
            // transaction and are committed or rolled back together.
            using (DbTransaction transaction = connection.BeginTransaction())
            {
                try
                {
                    // Holds the distinct group uuids of inserted crowns, gathered for the counter
                    // refresh after commit.
                    List<string> groupuuids = new List<string>();

                    StringBuilder CrownList_SQLInsertString = new StringBuilder();
                    StringBuilder CrownListSubchain_SQLInsertString = new StringBuilder();

                    // Column and parameter names are the enum member names. Renaming an ECrownList
                    // or ECrownListSubchain member therefore changes the SQL column these
                    // statements write.
                    string CrownList_Extraideauuid = ColumnName.ECrownList.Extraideauuid.ToString();
                    string CrownList_Groupuuid = ColumnName.ECrownList.Groupuuid.ToString();
                    string CrownList_Planuuid = ColumnName.ECrownList.Planuuid.ToString();
                    string CrownList_CpcPlanId = ColumnName.ECrownList.CpcPlanId.ToString();
                    string CrownList_ExtraideaId = ColumnName.ECrownList.ExtraideaId.ToString();
                    string CrownList_GroupId = ColumnName.ECrownList.GroupId.ToString();
                    string CrownList_IsNew = ColumnName.ECrownList.IsNew.ToString();
                    string CrownList_Tag = ColumnName.ECrownList.Tag.ToString();
                    string CrownList_LocalState = ColumnName.ECrownList.LocalState.ToString();
                    string CrownList_Pause = ColumnName.ECrownList.Pause.ToString();
                    string CrownList_PauseTag = ColumnName.ECrownList.PauseTag.ToString();
                    string CrownList_PauseBackup = ColumnName.ECrownList.PauseBackup.ToString();
                    string CrownList_Status = ColumnName.ECrownList.Status.ToString();
                    string CrownList_CreateTime = ColumnName.ECrownList.CreateTime.ToString();
                    string CrownList_UpdateTime = ColumnName.ECrownList.UpdateTime.ToString();
                    string CrownList_DeviceType = ColumnName.ECrownList.DeviceType.ToString();
                    string CrownList_AuditFailedReason = ColumnName.ECrownList.AuditFailedReason.ToString();
                    string CrownList_IsShadow = ColumnName.ECrownList.IsShadow.ToString();

                    string CrownListSubchain_SubchainId = ColumnName.ECrownListSubchain.SubchainId.ToString();
                    string CrownListSubchain_Subchainuuid = ColumnName.ECrownListSubchain.Subchainuuid.ToString();
                    string CrownListSubchain_Name = ColumnName.ECrownListSubchain.Name.ToString();
                    string CrownListSubchain_NameBackup = ColumnName.ECrownListSubchain.NameBackup.ToString();
                    string CrownListSubchain_NameTag = ColumnName.ECrownListSubchain.NameTag.ToString();
                    string CrownListSubchain_Url = ColumnName.ECrownListSubchain.Url.ToString();
                    string CrownListSubchain_UrlBackup = ColumnName.ECrownListSubchain.UrlBackup.ToString();
                    string CrownListSubchain_UrlTag = ColumnName.ECrownListSubchain.UrlTag.ToString();
                    string CrownListSubchain_Rank = ColumnName.ECrownListSubchain.Rank.ToString();


                    CrownListSubchain_SQLInsertString.Append("INSERT INTO [CrownListSubchain] (");
                    // The subchain's parent key is written under the CrownList column name
                    // Extraideauuid, so the subchain table's column must carry that same name.
                    CrownListSubchain_SQLInsertString.Append(CrownList_Extraideauuid + ",");
                    CrownListSubchain_SQLInsertString.Append(CrownListSubchain_SubchainId + ",");
                    CrownListSubchain_SQLInsertString.Append(CrownListSubchain_Subchainuuid + ",");
                    CrownListSubchain_SQLInsertString.Append(CrownListSubchain_Name + ",");
                    CrownListSubchain_SQLInsertString.Append(CrownListSubchain_NameBackup + ",");
                    CrownListSubchain_SQLInsertString.Append(CrownListSubchain_NameTag + ",");
                    CrownListSubchain_SQLInsertString.Append(CrownListSubchain_Url + ",");
                    CrownListSubchain_SQLInsertString.Append(CrownListSubchain_UrlBackup + ",");
                    CrownListSubchain_SQLInsertString.Append(CrownListSubchain_UrlTag + ",");
                    CrownListSubchain_SQLInsertString.Append(CrownListSubchain_Rank);
                    CrownListSubchain_SQLInsertString.Append(") VALUES (");
                    CrownListSubchain_SQLInsertString.Append("@" + CrownList_Extraideauuid + ",");
                    CrownListSubchain_SQLInsertString.Append("@" + CrownListSubchain_SubchainId + ",");
                    CrownListSubchain_SQLInsertString.Append("@" + CrownListSubchain_Subchainuuid + ",");
                    CrownListSubchain_SQLInsertString.Append("@" + CrownListSubchain_Name + ",");
                    CrownListSubchain_SQLInsertString.Append("@" + CrownListSubchain_NameBackup + ",");
                    CrownListSubchain_SQLInsertString.Append("@" + CrownListSubchain_NameTag + ",");
                    CrownListSubchain_SQLInsertString.Append("@" + CrownListSubchain_Url + ",");
                    CrownListSubchain_SQLInsertString.Append("@" + CrownListSubchain_UrlBackup + ",");
                    CrownListSubchain_SQLInsertString.Append("@" + CrownListSubchain_UrlTag + ",");
                    CrownListSubchain_SQLInsertString.Append("@" + CrownListSubchain_Rank);
                    CrownListSubchain_SQLInsertString.Append(");");

                    // Parameters are created once and the command is prepared. Each pass of the
                    // loop only sets values and executes, which keeps the per-row cost to one
                    // bound execution.
                    using (SQLiteCommand CrownListSubchain_SQLiteCommand = new SQLiteCommand())
                    {
                        CrownListSubchain_SQLiteCommand.Connection = connection;
                        CrownListSubchain_SQLiteCommand.CommandText = CrownListSubchain_SQLInsertString.ToString();

                        CrownListSubchain_SQLiteCommand.Parameters.Add(new SQLiteParameter(CrownList_Extraideauuid));
                        CrownListSubchain_SQLiteCommand.Parameters.Add(new SQLiteParameter(CrownListSubchain_SubchainId));
                        CrownListSubchain_SQLiteCommand.Parameters.Add(new SQLiteParameter(CrownListSubchain_Subchainuuid));
                        CrownListSubchain_SQLiteCommand.Parameters.Add(new SQLiteParameter(CrownListSubchain_Name));
                        CrownListSubchain_SQLiteCommand.Parameters.Add(new SQLiteParameter(CrownListSubchain_NameBackup));
                        CrownListSubchain_SQLiteCommand.Parameters.Add(new SQLiteParameter(CrownListSubchain_NameTag));
                        CrownListSubchain_SQLiteCommand.Parameters.Add(new SQLiteParameter(CrownListSubchain_Url));
                        CrownListSubchain_SQLiteCommand.Parameters.Add(new SQLiteParameter(CrownListSubchain_UrlBackup));
                        CrownListSubchain_SQLiteCommand.Parameters.Add(new SQLiteParameter(CrownListSubchain_UrlTag));
                        CrownListSubchain_SQLiteCommand.Parameters.Add(new SQLiteParameter(CrownListSubchain_Rank));
                        CrownListSubchain_SQLiteCommand.Prepare();

                        foreach (MCrownList item in list)
                        {
                            // SubchainList is enumerated with no null check, so every crown must
                            // carry a list, possibly empty. A null one throws into the catch,
                            // which rolls back the whole batch.
                            foreach (MCrownListSubchain subItem in item.SubchainList)
                            {
                                // The uuid is generated on first use and stored back into
                                // item.Extraideauuid, so the crown's later subchains and its
                                // CrownList row reuse it. Worked case: a crown with an empty uuid
                                // and three subchains calls NewUUID once, on its first subchain.
                                CrownListSubchain_SQLiteCommand.Parameters[CrownList_Extraideauuid].Value = item.Extraideauuid = (string.IsNullOrEmpty(item.Extraideauuid) ? UUIDGenerator.NewUUID(key, UUIDGeneratorType.Crown) : item.Extraideauuid);
                                CrownListSubchain_SQLiteCommand.Parameters[CrownListSubchain_SubchainId].Value = subItem.SubchainId;
                                // A missing Subchainuuid gets a fresh GUID for this row only.
                                // Unlike the crown uuid above, subItem is not updated.
                                CrownListSubchain_SQLiteCommand.Parameters[CrownListSubchain_Subchainuuid].Value = string.IsNullOrEmpty(subItem.Subchainuuid) ? DbTools.NewGuid() : subItem.Subchainuuid;
                                CrownListSubchain_SQLiteCommand.Parameters[CrownListSubchain_Name].Value = subItem.Name;
                                CrownListSubchain_SQLiteCommand.Parameters[CrownListSubchain_NameBackup].Value = subItem.NameBackup;
                                // NameTag and UrlTag are stored as the int values of their enums.
                                // Url passes through MyTools.GetFormatUrl before storage, while
                                // UrlBackup is stored exactly as given.
                                CrownListSubchain_SQLiteCommand.Parameters[CrownListSubchain_NameTag].Value = (int)subItem.NameTag;
                                CrownListSubchain_SQLiteCommand.Parameters[CrownListSubchain_Url].Value = MyTools.GetFormatUrl(subItem.Url);
                                CrownListSubchain_SQLiteCommand.Parameters[CrownListSubchain_UrlBackup].Value = subItem.UrlBackup;
                                CrownListSubchain_SQLiteCommand.Parameters[CrownListSubchain_UrlTag].Value = (int)subItem.UrlTag;
                                CrownListSubchain_SQLiteCommand.Parameters[CrownListSubchain_Rank].Value = subItem.Rank;
                                CrownListSubchain_SQLiteCommand.ExecuteNonQuery();
                            }
                        }
                    }

                    CrownList_SQLInsertString.Append("INSERT INTO [CrownList] (");
                    CrownList_SQLInsertString.Append(CrownList_Extraideauuid + ",");
                    CrownList_SQLInsertString.Append(CrownList_ExtraideaId + ",");
                    CrownList_SQLInsertString.Append(CrownList_Planuuid + ",");
                    CrownList_SQLInsertString.Append(CrownList_CpcPlanId + ",");
                    CrownList_SQLInsertString.Append(CrownList_Groupuuid + ",");
                    CrownList_SQLInsertString.Append(CrownList_GroupId + ",");
                    CrownList_SQLInsertString.Append(CrownList_IsNew + ",");
                    CrownList_SQLInsertString.Append(CrownList_Tag + ",");
                    CrownList_SQLInsertString.Append(CrownList_Pause + ",");
                    CrownList_SQLInsertString.Append(CrownList_PauseTag + ",");
                    CrownList_SQLInsertString.Append(CrownList_PauseBackup + ",");
                    CrownList_SQLInsertString.Append(CrownList_Status + ",");
                    CrownList_SQLInsertString.Append(CrownList_CreateTime + ",");
                    CrownList_SQLInsertString.Append(CrownList_UpdateTime + ",");
                    CrownList_SQLInsertString.Append(CrownList_DeviceType + ",");
                    CrownList_SQLInsertString.Append(CrownList_LocalState + ",");
                    CrownList_SQLInsertString.Append(CrownList_AuditFailedReason + ",");
                    CrownList_SQLInsertString.Append(CrownList_IsShadow);
                    CrownList_SQLInsertString.Append(") VALUES (");
                    CrownList_SQLInsertString.Append("@" + CrownList_Extraideauuid + ",");
                    CrownList_SQLInsertString.Append("@" + CrownList_ExtraideaId + ",");
                    CrownList_SQLInsertString.Append("@" + CrownList_Planuuid + ",");
                    CrownList_SQLInsertString.Append("@" + CrownList_CpcPlanId + ",");
                    CrownList_SQLInsertString.Append("@" + CrownList_Groupuuid + ",");
                    CrownList_SQLInsertString.Append("@" + CrownList_GroupId + ",");
                    CrownList_SQLInsertString.Append("@" + CrownList_IsNew + ",");
                    CrownList_SQLInsertString.Append("@" + CrownList_Tag + ",");
                    CrownList_SQLInsertString.Append("@" + CrownList_Pause + ",");
                    CrownList_SQLInsertString.Append("@" + CrownList_PauseTag + ",");
                    CrownList_SQLInsertString.Append("@" + CrownList_PauseBackup + ",");
                    CrownList_SQLInsertString.Append("@" + CrownList_Status + ",");
                    CrownList_SQLInsertString.Append("@" + CrownList_CreateTime + ",");
                    CrownList_SQLInsertString.Append("@" + CrownList_UpdateTime + ",");
                    CrownList_SQLInsertString.Append("@" + CrownList_DeviceType + ",");
                    CrownList_SQLInsertString.Append("@" + CrownList_LocalState + ",");
                    CrownList_SQLInsertString.Append("@" + CrownList_AuditFailedReason + ",");
                    CrownList_SQLInsertString.Append("@" + CrownList_IsShadow);
                    CrownList_SQLInsertString.Append(");");

                    using (SQLiteCommand CrownList_SQLiteCommand = new SQLiteCommand())
                    {
                        CrownList_SQLiteCommand.Connection = connection;
                        CrownList_SQLiteCommand.CommandText = CrownList_SQLInsertString.ToString();

                        CrownList_SQLiteCommand.Parameters.Add(new SQLiteParameter(CrownList_Extraideauuid));
                        CrownList_SQLiteCommand.Parameters.Add(new SQLiteParameter(CrownList_ExtraideaId));
                        CrownList_SQLiteCommand.Parameters.Add(new SQLiteParameter(CrownList_Planuuid));
                        CrownList_SQLiteCommand.Parameters.Add(new SQLiteParameter(CrownList_CpcPlanId));
                        CrownList_SQLiteCommand.Parameters.Add(new SQLiteParameter(CrownList_Groupuuid));
                        CrownList_SQLiteCommand.Parameters.Add(new SQLiteParameter(CrownList_GroupId));
                        CrownList_SQLiteCommand.Parameters.Add(new SQLiteParameter(CrownList_IsNew));
                        CrownList_SQLiteCommand.Parameters.Add(new SQLiteParameter(CrownList_Tag));
                        CrownList_SQLiteCommand.Parameters.Add(new SQLiteParameter(CrownList_Pause));
                        CrownList_SQLiteCommand.Parameters.Add(new SQLiteParameter(CrownList_PauseTag));
                        CrownList_SQLiteCommand.Parameters.Add(new SQLiteParameter(CrownList_PauseBackup));
                        CrownList_SQLiteCommand.Parameters.Add(new SQLiteParameter(CrownList_Status));
                        CrownList_SQLiteCommand.Parameters.Add(new SQLiteParameter(CrownList_CreateTime));
                        CrownList_SQLiteCommand.Parameters.Add(new SQLiteParameter(CrownList_UpdateTime));
                        CrownList_SQLiteCommand.Parameters.Add(new SQLiteParameter(CrownList_DeviceType));
                        CrownList_SQLiteCommand.Parameters.Add(new SQLiteParameter(CrownList_LocalState));
                        CrownList_SQLiteCommand.Parameters.Add(new SQLiteParameter(CrownList_AuditFailedReason));
                        CrownList_SQLiteCommand.Parameters.Add(new SQLiteParameter(CrownList_IsShadow));
                        CrownList_SQLiteCommand.Prepare();

                        foreach (MCrownList item in list)
                        {
                            // A crown with no subchains reaches here with its uuid still empty and
                            // gets it generated now. Every other crown reuses the uuid set in the
                            // subchain pass, so parent and children agree.
                            CrownList_SQLiteCommand.Parameters[CrownList_Extraideauuid].Value = item.Extraideauuid = (string.IsNullOrEmpty(item.Extraideauuid) ? UUIDGenerator.NewUUID(key, UUIDGeneratorType.Crown) : item.Extraideauuid);
                            CrownList_SQLiteCommand.Parameters[CrownList_Groupuuid].Value = item.Groupuuid;
                            CrownList_SQLiteCommand.Parameters[CrownList_Planuuid].Value = item.Planuuid;
                            CrownList_SQLiteCommand.Parameters[CrownList_CpcPlanId].Value = item.CpcPlanId;
                            CrownList_SQLiteCommand.Parameters[CrownList_GroupId].Value = item.GroupId;
                            CrownList_SQLiteCommand.Parameters[CrownList_ExtraideaId].Value = item.ExtraideaId;
                            // IsNew is derived from Tag rather than copied from the item: 1 when
                            // Tag is WaitCheck or WaitOnline, else 0. Worked case: Tag WaitOnline
                            // stores IsNew 1, whatever item.IsNew holds.
                            CrownList_SQLiteCommand.Parameters[CrownList_IsNew].Value = (item.Tag == OnlineType.WaitCheck || item.Tag == OnlineType.WaitOnline) ? 1 : 0;
                            CrownList_SQLiteCommand.Parameters[CrownList_Tag].Value = (int)item.Tag;
                            CrownList_SQLiteCommand.Parameters[CrownList_LocalState].Value = (int)item.LocalState;
                            CrownList_SQLiteCommand.Parameters[CrownList_Pause].Value = item.Pause;
                            CrownList_SQLiteCommand.Parameters[CrownList_PauseTag].Value = (int)item.PauseTag;
                            CrownList_SQLiteCommand.Parameters[CrownList_PauseBackup].Value = item.PauseBackup;
                            CrownList_SQLiteCommand.Parameters[CrownList_Status].Value = (int)item.Status;
                            CrownList_SQLiteCommand.Parameters[CrownList_CreateTime].Value = item.CreateTime;
                            CrownList_SQLiteCommand.Parameters[CrownList_UpdateTime].Value = item.UpdateTime;
                            CrownList_SQLiteCommand.Parameters[CrownList_DeviceType].Value = item.DeviceType;
                            CrownList_SQLiteCommand.Parameters[CrownList_AuditFailedReason].Value = item.AuditFailedReason;
                            CrownList_SQLiteCommand.Parameters[CrownList_IsShadow].Value = item.IsShadow;
                            rows += CrownList_SQLiteCommand.ExecuteNonQuery();
                            if (InsertAsyncCallbackEvent != null)
                            {
                                // The counter advances only when a callback is given, and every
                                // 5000th crown triggers a report. Worked case: 12000 crowns report
                                // at 5000 and 10000, then once more as Completed after commit.
                                if (++result.CurrentNumber % 5000 == 0)
                                {
                                    InsertAsyncCallbackEvent(new MyAsyncResult(result));
                                }
                            }
                            // List.Contains keeps groupuuids distinct at the cost of a linear scan
                            // per crown. A null Groupuuid is added once, like any other value.
                            if (!groupuuids.Contains(item.Groupuuid))
                            {
                                groupuuids.Add(item.Groupuuid);
                            }
                        }
                    }

                    MyLog.DalSqlite.Print.Debug("Commit Insert CrownList");
                    transaction.Commit();
                    MyLog.DalSqlite.Print.Debug("End Insert CrownList");

                    // DOther.UpdateLocalStateCount and UpdateTagCount get the touched group uuids
                    // after commit, so they work against the committed crown rows.
                    if (groupuuids != null && groupuuids.Count > 0)
                    {
                        DOther.UpdateLocalStateCount(key, groupuuids);
                        DOther.UpdateTagCount(key, groupuuids);
                    }

                    result.State = MyAsyncCallbackModel.StateType.Completed;
                    // CurrentNumber is set to Totality so the final report reads complete, even
                    // when no earlier callback ran.
                    result.CurrentNumber = result.Totality;
                    if (InsertAsyncCallbackEvent != null)
                    {
                        InsertAsyncCallbackEvent(new MyAsyncResult(result));
                    }
                }
                catch (Exception ex)
                {
                    // Any failure rolls back both tables and reports Error. Only an exception
                    // whose message contains the disk-full text is rethrown; all others end here
                    // and the list is still returned. Crown uuids generated before the failure
                    // stay set on the items, although nothing was stored.
                    MyLog.DalSqlite.Print.Debug("Rollback Insert CrownList", ex);
                    transaction.Rollback();
                    result.State = MyAsyncCallbackModel.StateType.Error;
                    if (InsertAsyncCallbackEvent != null)
                    {
                        InsertAsyncCallbackEvent(new MyAsyncResult(result));
                    }
                    if (ex.Message.Contains("database or disk is full"))
                    {
                        throw ex;
                    }
                }
            }

            // Returns the list instance that was passed in, now carrying any generated
            // Extraideauuid values.
            return list;
        }

        /// <summary>
        /// 更新-内含关联表数据
        /// </summary>
        /// <param name="key">数据的唯一标识,数据库文件路径</param>
        /// <param name="list">用于更新的数据列表</param>
        /// <param name="deviceType">设备类型</param>
        /// <param name="UpdateAsyncCallbackEvent">更新-内含关联表数据 数据更新异步事件</param>
        public void Update(DBKey key, List<MCrownList> list, DeviceType deviceType, AsyncCallback UpdateAsyncCallbackEvent)
        {
            // Null or empty input returns at once, with no callback and no transaction.
            if (list == null || list.Count < 1)
            {
                return;
            }
            MyLog.DalSqlite.Print.Warn("Begin Update CrownList");

            UpdateAsyncCallbackEvnetResult result = new UpdateAsyncCallbackEvnetResult();

            // isshadow is true when any item is a shadow. Together with deviceType, it picks one
            // of four EnumUpdateQualityProgressType values for result.Tag. DeviceType.Mobile takes
            // the first pair, any other device type takes the second, and within each pair
            // isshadow chooses the first member.
            bool isshadow = list.Find(p => p.IsShadow) != null;
            if (deviceType == DeviceType.Mobile)
            {
                result.Tag = isshadow ? EnumUpdateQualityProgressType.移动计划出价 : EnumUpdateQualityProgressType.移动皇冠;
            }
            else
            {
                result.Tag = isshadow ? EnumUpdateQualityProgressType.计算机计划出价 : EnumUpdateQualityProgressType.计算机皇冠;
            }
            result.State = MyAsyncCallbackModel.StateType.Started;
            result.Totality = list.Count;
            SQLiteConnection connection = ManagerConnection.GetSQLiteConnection(key);
            // Locking the connection object serialises this method with Delete, the other method
            // here that locks it, for callers sharing the connection. The transaction is opened
            // inside the lock.
            lock (connection)
            {
            using (DbTransaction transaction = connection.BeginTransaction())
            {
                try
                {
                    List<string> groupuuids = new List<string>();
                    string CrownList_Extraideauuid = ColumnName.ECrownList.Extraideauuid.ToString();
                    string CrownList_ExtraideaId = ColumnName.ECrownList.ExtraideaId.ToString();
                    string CrownList_Planuuid = ColumnName.ECrownList.Planuuid.ToString();
                    string CrownList_CpcPlanId = ColumnName.ECrownList.CpcPlanId.ToString();
                    string CrownList_Groupuuid = ColumnName.ECrownList.Groupuuid.ToString();
                    string CrownList_GroupId = ColumnName.ECrownList.GroupId.ToString();
                    string CrownList_IsNew = ColumnName.ECrownList.IsNew.ToString();
                    string CrownList_Pause = ColumnName.ECrownList.Pause.ToString();
                    string CrownList_PauseTag = ColumnName.ECrownList.PauseTag.ToString();
                    string CrownList_PauseBackup = ColumnName.ECrownList.PauseBackup.ToString();
                    string CrownList_LocalState = ColumnName.ECrownList.LocalState.ToString();
                    string CrownList_Status = ColumnName.ECrownList.Status.ToString();
                    string CrownList_CreateTime = ColumnName.ECrownList.CreateTime.ToString();
                    string CrownList_UpdateTime = ColumnName.ECrownList.UpdateTime.ToString();
                    string CrownList_DeviceType = ColumnName.ECrownList.DeviceType.ToString();
                    string CrownList_AuditFailedReason = ColumnName.ECrownList.AuditFailedReason.ToString();
                    string CrownList_IsShadow = ColumnName.ECrownList.IsShadow.ToString();
                    string CrownList_Tag = ColumnName.ECrownList.Tag.ToString();

                    string CrownListSubchain_SubchainId = ColumnName.ECrownListSubchain.SubchainId.ToString();
                    string CrownListSubchain_Subchainuuid = ColumnName.ECrownListSubchain.Subchainuuid.ToString();
                    string CrownListSubchain_Name = ColumnName.ECrownListSubchain.Name.ToString();
                    string CrownListSubchain_NameBackup = ColumnName.ECrownListSubchain.NameBackup.ToString();
                    string CrownListSubchain_NameTag = ColumnName.ECrownListSubchain.NameTag.ToString();
                    string CrownListSubchain_Url = ColumnName.ECrownListSubchain.Url.ToString();
                    string CrownListSubchain_UrlBackup = ColumnName.ECrownListSubchain.UrlBackup.ToString();
                    string CrownListSubchain_UrlTag = ColumnName.ECrownListSubchain.UrlTag.ToString();
                    string CrownListSubchain_Rank = ColumnName.ECrownListSubchain.Rank.ToString();

                    // One prepared statement serves every subchain: a column is written only when its
                    // _Enabled parameter is 1, otherwise it keeps its stored value.
                    StringBuilder CrownListSubchain_SqlUpdateString = new StringBuilder();
                    CrownListSubchain_SqlUpdateString.Append("UPDATE [CrownListSubchain] SET ");
                    // Only the eight value columns are passed to EnabledColumnSet. Extraideauuid
                    // and Subchainuuid are not in the SET list and serve only to find the row.
                    CrownListSubchain_SqlUpdateString.Append(DbTools.EnabledColumnSet(CrownListSubchain_SubchainId));
                    CrownListSubchain_SqlUpdateString.Append(DbTools.EnabledColumnSet(CrownListSubchain_Name));
                    CrownListSubchain_SqlUpdateString.Append(DbTools.EnabledColumnSet(CrownListSubchain_NameBackup));
                    CrownListSubchain_SqlUpdateString.Append(DbTools.EnabledColumnSet(CrownListSubchain_NameTag));
                    CrownListSubchain_SqlUpdateString.Append(DbTools.EnabledColumnSet(CrownListSubchain_Url));
                    CrownListSubchain_SqlUpdateString.Append(DbTools.EnabledColumnSet(CrownListSubchain_UrlBackup));
                    CrownListSubchain_SqlUpdateString.Append(DbTools.EnabledColumnSet(CrownListSubchain_UrlTag));
                    CrownListSubchain_SqlUpdateString.Append(DbTools.EnabledColumnSet(CrownListSubchain_Rank));
                    if (CrownListSubchain_SqlUpdateString.ToString().EndsWith(","))
                    {
                        CrownListSubchain_SqlUpdateString.Remove(CrownListSubchain_SqlUpdateString.Length - 1, 1);
                    }
                    // A subchain is found by its crown uuid and its own uuid together. When no row
                    // matches, the UPDATE changes nothing and raises no error, so a stale key goes
                    // unnoticed.
                    CrownListSubchain_SqlUpdateString.Append(" WHERE " + CrownList_Extraideauuid + "=@" + CrownList_Extraideauuid);
                    CrownListSubchain_SqlUpdateString.Append(" AND " + CrownListSubchain_Subchainuuid + "=@" + CrownListSubchain_Subchainuuid);

                    using (SQLiteCommand CrownListSubchain_SQLiteCommand = new SQLiteCommand())
                    {
                        CrownListSubchain_SQLiteCommand.Connection = connection;
                        CrownListSubchain_SQLiteCommand.CommandText = CrownListSubchain_SqlUpdateString.ToString();

                        CrownListSubchain_SQLiteCommand.Parameters.Add(new SQLiteParameter(CrownList_Extraideauuid));
                        CrownListSubchain_SQLiteCommand.Parameters.Add(new SQLiteParameter(CrownListSubchain_Subchainuuid));
                        CrownListSubchain_SQLiteCommand.Parameters.Add(new SQLiteParameter(CrownListSubchain_SubchainId));
                        CrownListSubchain_SQLiteCommand.Parameters.Add(new SQLiteParameter(CrownListSubchain_Name));
                        CrownListSubchain_SQLiteCommand.Parameters.Add(new SQLiteParameter(CrownListSubchain_NameBackup));
                        CrownListSubchain_SQLiteCommand.Parameters.Add(new SQLiteParameter(CrownListSubchain_NameTag));
                        CrownListSubchain_SQLiteCommand.Parameters.Add(new SQLiteParameter(CrownListSubchain_Url));
                        CrownListSubchain_SQLiteCommand.Parameters.Add(new SQLiteParameter(CrownListSubchain_UrlBackup));
                        CrownListSubchain_SQLiteCommand.Parameters.Add(new SQLiteParameter(CrownListSubchain_UrlTag));
                        CrownListSubchain_SQLiteCommand.Parameters.Add(new SQLiteParameter(CrownListSubchain_Rank));
                        // One _Enabled parameter is added per settable column, eight in all, each
                        // named as the column plus the suffix.
                        foreach (string name in new string[] { CrownListSubchain_SubchainId, CrownListSubchain_Name, CrownListSubchain_NameBackup, CrownListSubchain_NameTag, CrownListSubchain_Url, CrownListSubchain_UrlBackup, CrownListSubchain_UrlTag, CrownListSubchain_Rank })
                        {
                            CrownListSubchain_SQLiteCommand.Parameters.Add(new SQLiteParameter(name + "_Enabled"));
                        }
                        // Prepared once, the command is reused for every subchain of every crown.
                        CrownListSubchain_SQLiteCommand.Prepare();

                        foreach (MCrownList item in list)
                        {
                            // Crowns with a null or empty SubchainList skip the subchain
                            // statement.
                            if (item.SubchainList != null && item.SubchainList.Count > 0)
                            {
                                foreach (MCrownListSubchain subItem in item.SubchainList)
                                {
                                    // All eight flags are set afresh for each subchain, so one
                                    // subchain's choices never carry over to the next.
                                    CrownListSubchain_SQLiteCommand.Parameters[CrownListSubchain_SubchainId + "_Enabled"].Value = subItem.IsEnabled_SubchainId ? 1 : 0;
                                    CrownListSubchain_SQLiteCommand.Parameters[CrownListSubchain_Name + "_Enabled"].Value = subItem.IsEnabled_Name ? 1 : 0;
                                    CrownListSubchain_SQLiteCommand.Parameters[CrownListSubchain_NameBackup + "_Enabled"].Value = subItem.IsEnabled_NameBackup ? 1 : 0;
                                    CrownListSubchain_SQLiteCommand.Parameters[CrownListSubchain_NameTag + "_Enabled"].Value = subItem.IsEnabled_NameTag ? 1 : 0;
                                    CrownListSubchain_SQLiteCommand.Parameters[CrownListSubchain_Url + "_Enabled"].Value = subItem.IsEnabled_Url ? 1 : 0;
                                    CrownListSubchain_SQLiteCommand.Parameters[CrownListSubchain_UrlBackup + "_Enabled"].Value = subItem.IsEnabled_UrlBackup ? 1 : 0;
                                    CrownListSubchain_SQLiteCommand.Parameters[CrownListSubchain_UrlTag + "_Enabled"].Value = subItem.IsEnabled_UrlTag ? 1 : 0;
                                    CrownListSubchain_SQLiteCommand.Parameters[CrownListSubchain_Rank + "_Enabled"].Value = subItem.IsEnabled_Rank ? 1 : 0;
                                    // A value parameter is set only when its field is enabled.
                                    // Otherwise it keeps the value bound for the previous
                                    // subchain, or its initial value before the first.
                                    if (subItem.IsEnabled_Extraideauuid)
                                    {
                                        // An empty subchain Extraideauuid is replaced by a newly
                                        // generated uuid for this statement only; subItem is not
                                        // updated.
                                        CrownListSubchain_SQLiteCommand.Parameters[CrownList_Extraideauuid].Value = string.IsNullOrEmpty(subItem.Extraideauuid) ? UUIDGenerator.NewUUID(key, UUIDGeneratorType.Crown) : subItem.Extraideauuid;
                                    }
                                    if (subItem.IsEnabled_Subchainuuid)
                                    {
                                        CrownListSubchain_SQLiteCommand.Parameters[CrownListSubchain_Subchainuuid].Value = subItem.Subchainuuid;
                                    }
                                    if (subItem.IsEnabled_SubchainId)
                                    {
                                        CrownListSubchain_SQLiteCommand.Parameters[CrownListSubchain_SubchainId].Value = subItem.SubchainId;
                                    }
                                    if (subItem.IsEnabled_Name)
                                    {
                                        CrownListSubchain_SQLiteCommand.Parameters[CrownListSubchain_Name].Value = subItem.Name;
                                    }
                                    if (subItem.IsEnabled_NameBackup)
                                    {
                                        CrownListSubchain_SQLiteCommand.Parameters[CrownListSubchain_NameBackup].Value = subItem.NameBackup;
                                    }
                                    if (subItem.IsEnabled_NameTag)
                                    {
                                        // NameTag and UrlTag are bound here as enum values,
                                        // whereas Insert casts them to int first.
                                        CrownListSubchain_SQLiteCommand.Parameters[CrownListSubchain_NameTag].Value = subItem.NameTag;
                                    }
                                    if (subItem.IsEnabled_Url)
                                    {
                                        // Url goes through MyTools.GetFormatUrl, as in Insert.
                                        CrownListSubchain_SQLiteCommand.Parameters[CrownListSubchain_Url].Value = MyTools.GetFormatUrl(subItem.Url);
                                    }
                                    if (subItem.IsEnabled_UrlBackup)
                                    {
                                        CrownListSubchain_SQLiteCommand.Parameters[CrownListSubchain_UrlBackup].Value = subItem.UrlBackup;
                                    }
                                    if (subItem.IsEnabled_UrlTag)
                                    {
                                        CrownListSubchain_SQLiteCommand.Parameters[CrownListSubchain_UrlTag].Value = subItem.UrlTag;
                                    }
                                    if (subItem.IsEnabled_Rank)
                                    {
                                        CrownListSubchain_SQLiteCommand.Parameters[CrownListSubchain_Rank].Value = subItem.Rank;
                                    }
                                    CrownListSubchain_SQLiteCommand.ExecuteNonQuery();
                                }
                            }
                        }
                    }

                    // Crowns are updated one statement each, built from only the fields the item
                    // marks as enabled. Each statement is sent through
                    // ManagerSqlite.ExecuteNonQuery with the key instead of through a prepared
                    // command.
                    foreach (MCrownList item in list)
                    {
                        StringBuilder CrownList_SqlUpdateString = new StringBuilder();
                        List<SQLiteParameter> _SQLiteParameterList = new List<SQLiteParameter>();
                        CrownList_SqlUpdateString.Append("UPDATE [CrownList] SET ");
                        // The key parameter is always added because the WHERE clause needs it,
                        // even when no SET item follows.
                        _SQLiteParameterList.Add(new SQLiteParameter() { ParameterName = CrownList_Extraideauuid, Value = item.Extraideauuid });

                        // Worked case: an item with only IsEnabled_Status and IsEnabled_UpdateTime
                        // set produces UPDATE [CrownList] SET
                        // Status=@Status,UpdateTime=@UpdateTime WHERE
                        // Extraideauuid=@Extraideauuid; with three parameters bound.
                        if (item.IsEnabled_ExtraideaId)
                        {
                            CrownList_SqlUpdateString.Append(CrownList_ExtraideaId + "=@" + CrownList_ExtraideaId + ",");
                            _SQLiteParameterList.Add(new SQLiteParameter() { ParameterName = CrownList_ExtraideaId, Value = item.ExtraideaId });
                        }
                        if (item.IsEnabled_Planuuid)
                        {
                            CrownList_SqlUpdateString.Append(CrownList_Planuuid + "=@" + CrownList_Planuuid + ",");
                            _SQLiteParameterList.Add(new SQLiteParameter() { ParameterName = CrownList_Planuuid, Value = item.Planuuid });
                        }
                        if (item.IsEnabled_CpcPlanId)
                        {
                            CrownList_SqlUpdateString.Append(CrownList_CpcPlanId + "=@" + CrownList_CpcPlanId + ",");
                            _SQLiteParameterList.Add(new SQLiteParameter() { ParameterName = CrownList_CpcPlanId, Value = item.CpcPlanId });
                        }
                        if (item.IsEnabled_Groupuuid)
                        {
                            CrownList_SqlUpdateString.Append(CrownList_Groupuuid + "=@" + CrownList_Groupuuid + ",");
                            _SQLiteParameterList.Add(new SQLiteParameter() { ParameterName = CrownList_Groupuuid, Value = item.Groupuuid });
                        }
                        if (item.IsEnabled_GroupId)
                        {
                            CrownList_SqlUpdateString.Append(CrownList_GroupId + "=@" + CrownList_GroupId + ",");
                            _SQLiteParameterList.Add(new SQLiteParameter() { ParameterName = CrownList_GroupId, Value = item.GroupId });
                        }
                        if (item.IsEnabled_IsNew)
                        {
                            // IsNew is written as the item holds it; unlike Insert, nothing here
                            // derives it from Tag.
                            CrownList_SqlUpdateString.Append(CrownList_IsNew + "=@" + CrownList_IsNew + ",");
                            _SQLiteParameterList.Add(new SQLiteParameter() { ParameterName = CrownList_IsNew, Value = item.IsNew });
                        }
                        if (item.IsEnabled_Tag)
                        {
                            CrownList_SqlUpdateString.Append(CrownList_Tag + "=@" + CrownList_Tag + ",");
                            _SQLiteParameterList.Add(new SQLiteParameter() { ParameterName = CrownList_Tag, Value = (int)item.Tag });
                        }
                        if (item.IsEnabled_LocalState)
                        {
                            CrownList_SqlUpdateString.Append(CrownList_LocalState + "=@" + CrownList_LocalState + ",");
                            _SQLiteParameterList.Add(new SQLiteParameter() { ParameterName = CrownList_LocalState, Value = (int)item.LocalState });
                        }
                        if (item.IsEnabled_Pause)
                        {
                            CrownList_SqlUpdateString.Append(CrownList_Pause + "=@" + CrownList_Pause + ",");
                            _SQLiteParameterList.Add(new SQLiteParameter() { ParameterName = CrownList_Pause, Value = item.Pause });
                        }
                        if (item.IsEnabled_PauseTag)
                        {
                            CrownList_SqlUpdateString.Append(CrownList_PauseTag + "=@" + CrownList_PauseTag + ",");
                            _SQLiteParameterList.Add(new SQLiteParameter() { ParameterName = CrownList_PauseTag, Value = (int)item.PauseTag });
                        }
                        if (item.IsEnabled_PauseBackup)
                        {
                            CrownList_SqlUpdateString.Append(CrownList_PauseBackup + "=@" + CrownList_PauseBackup + ",");
                            _SQLiteParameterList.Add(new SQLiteParameter() { ParameterName = CrownList_PauseBackup, Value = item.PauseBackup });
                        }
                        if (item.IsEnabled_Status)
                        {
                            CrownList_SqlUpdateString.Append(CrownList_Status + "=@" + CrownList_Status + ",");
                            _SQLiteParameterList.Add(new SQLiteParameter() { ParameterName = CrownList_Status, Value = (int)item.Status });
                        }
                        if (item.IsEnabled_CreateTime)
                        {
                            CrownList_SqlUpdateString.Append(CrownList_CreateTime + "=@" + CrownList_CreateTime + ",");
                            _SQLiteParameterList.Add(new SQLiteParameter() { ParameterName = CrownList_CreateTime, Value = item.CreateTime });
                        }
                        if (item.IsEnabled_UpdateTime)
                        {
                            CrownList_SqlUpdateString.Append(CrownList_UpdateTime + "=@" + CrownList_UpdateTime + ",");
                            _SQLiteParameterList.Add(new SQLiteParameter() { ParameterName = CrownList_UpdateTime, Value = item.UpdateTime });
                        }
                        if (item.IsEnabled_DeviceType)
                        {
                            CrownList_SqlUpdateString.Append(CrownList_DeviceType + "=@" + CrownList_DeviceType + ",");
                            _SQLiteParameterList.Add(new SQLiteParameter() { ParameterName = CrownList_DeviceType, Value = item.DeviceType });
                        }
                        if (item.IsEnabled_AuditFailedReason)
                        {
                            CrownList_SqlUpdateString.Append(CrownList_AuditFailedReason + "=@" + CrownList_AuditFailedReason + ",");
                            _SQLiteParameterList.Add(new SQLiteParameter() { ParameterName = CrownList_AuditFailedReason, Value = item.AuditFailedReason });
                        }
                        if (item.IsEnabled_IsShadow)
                        {
                            CrownList_SqlUpdateString.Append(CrownList_IsShadow + "=@" + CrownList_IsShadow + ",");
                            _SQLiteParameterList.Add(new SQLiteParameter() { ParameterName = CrownList_IsShadow, Value = item.IsShadow });
                        }
                        // A crown with no field enabled (only its subchains edited) has nothing
                        // to write and runs no statement.
                        bool hasSet = CrownList_SqlUpdateString.ToString().EndsWith(",");
                        // hasSet also guards the comma trim. With nothing enabled, the text stays
                        // as UPDATE [CrownList] SET followed directly by the WHERE clause, and it
                        // is never run.
                        if (hasSet)
                        {
                            CrownList_SqlUpdateString.Remove(CrownList_SqlUpdateString.Length - 1, 1);
                        }
                        CrownList_SqlUpdateString.Append(" WHERE " + CrownList_Extraideauuid + "=@" + CrownList_Extraideauuid);
                        CrownList_SqlUpdateString.Append(";");

                        if (hasSet)
                        {
                            ManagerSqlite.ExecuteNonQuery(key, CrownList_SqlUpdateString.ToString(), _SQLiteParameterList.ToArray());
                        }
                        if (UpdateAsyncCallbackEvent != null)
                        {
                            // Progress counts every crown, whether or not it needed a statement,
                            // and reports every 1000th. Worked case: 2500 crowns report at 1000
                            // and 2000, then once more as Completed after commit.
                            if (++result.CurrentNumber % 1000 == 0)
                            {
                                UpdateAsyncCallbackEvent(new MyAsyncResult(result));
                            }
                        }
                        // item.Groupuuid is collected even when IsEnabled_Groupuuid is false, so
                        // it is whatever the item holds, and every listed group is recounted after
                        // commit.
                        if (!groupuuids.Contains(item.Groupuuid))
                        {
                            groupuuids.Add(item.Groupuuid);
                        }
                    }

                    MyLog.DalSqlite.Print.Warn("Commit Update CrownList");
                    transaction.Commit();
                    MyLog.DalSqlite.Print.Warn("End Update CrownList");
                    // Unlike Insert, Completed is reported before the DOther refresh runs.
                    result.State = MyAsyncCallbackModel.StateType.Completed;
                    result.CurrentNumber = result.Totality;
                    if (UpdateAsyncCallbackEvent != null)
                    {
                        UpdateAsyncCallbackEvent(new MyAsyncResult(result));
                    }

                    if (groupuuids != null && groupuuids.Count > 0)
                    {
                        DOther.UpdateLocalStateCount(key, groupuuids);
                        DOther.UpdateTagCount(key, groupuuids);
                    }
                }
                catch (Exception ex)
                {
                    // Any failure rolls back both tables and reports Error. The exception is not
                    // rethrown, so the caller learns of it only through the callback or the log.
                    MyLog.DalSqlite.Print.Debug("Rollback Update CrownList", ex);
                    transaction.Rollback();
                    result.State = MyAsyncCallbackModel.StateType.Error;
                    if (UpdateAsyncCallbackEvent != null)
                    {
                        UpdateAsyncCallbackEvent(new MyAsyncResult(result));
                    }
                }
                finally
                {
                    // Nulling the parameter clears only the local reference; the caller's list is
                    // untouched.
                    list = null;
                }
            }
            }
        }

        /// <summary>
        /// 删除-内含关联表数据
        /// </summary>
        /// <param name="key">数据的唯一标识,数据库文件路径</param>
        /// <param name="wheres">查询条件</param>
        /// <param name="DeleteAsyncCallbackEvnet">删除-内含关联表数据 数据删除异步事件</param>
        public void Delete(DBKey key, string wheres, AsyncCallback DeleteAsyncCallbackEvnet)
        {
            // Deletes crowns matching wheres, together with their subchains, in one locked
            // transaction. Subchains go first because their filter selects parents through a
            // subquery on CrownList, which must still hold those rows when it runs.
            MyLog.DalSqlite.Print.Debug("Begin Delete CrownList");
            DeleteAsyncCallbackEvnetResult result = new DeleteAsyncCallbackEvnetResult();
            // Totality is never assigned here, so the Completed report carries its default as both
            // the total and the current count.
            result.State = MyAsyncCallbackModel.StateType.Started;

            SQLiteConnection connection = ManagerConnection.GetSQLiteConnection(key);
            lock (connection)
            {
            using (DbTransaction transaction = connection.BeginTransaction())
            {
                StringBuilder CrownList_SQLDeleteString = new StringBuilder();
                StringBuilder CrownListSubchain_SQLDeleteString = new StringBuilder();
                try
                {
                    // wheres must be empty or a full WHERE clause. An empty wheres deletes every
                    // CrownList row.
                    CrownList_SQLDeleteString.Append("DELETE FROM CrownList ").Append(wheres);
                    CrownListSubchain_SQLDeleteString.Append("DELETE FROM CrownListSubchain ");
                    // With no wheres, the subchain delete has no filter either and empties
                    // CrownListSubchain.
                    if (!string.IsNullOrEmpty(wheres))
                    {
                        // Worked case: wheres " WHERE Groupuuid='g1'" gives DELETE FROM
                        // CrownListSubchain WHERE Extraideauuid IN (SELECT Extraideauuid FROM
                        // CrownList WHERE Groupuuid='g1').
                        CrownListSubchain_SQLDeleteString.Append(" WHERE Extraideauuid IN (SELECT Extraideauuid FROM CrownList ").Append(wheres).Append(")");
                    }

                    List<string> groupuuids = new List<string>();
                    // Group uuids are read before the rows go, so the refresh knows which groups
                    // lost crowns. A null wheres skips the lookup, while an empty string still
                    // lists every group. A failed lookup returns null, which the Count check below
                    // tolerates.
                    if (wheres != null)
                    {
                        groupuuids = GetDistinctGroupUuids(key, wheres);
                    }
                    ManagerSqlite.ExecuteNonQuery(key, CrownListSubchain_SQLDeleteString.ToString());
                    ManagerSqlite.ExecuteNonQuery(key, CrownList_SQLDeleteString.ToString());

                    MyLog.DalSqlite.Print.Debug("Commit Delete CrownList");
                    transaction.Commit();
                    MyLog.DalSqlite.Print.Debug("End Delete CrownList");
                    result.State = MyAsyncCallbackModel.StateType.Completed;
                    result.CurrentNumber = result.Totality;
                    // The counter refresh runs after commit and before the callback.
                    if (groupuuids != null && groupuuids.Count > 0)
                    {
                        DOther.UpdateLocalStateCount(key, groupuuids);
                        DOther.UpdateTagCount(key, groupuuids);
                    }
                    if (DeleteAsyncCallbackEvnet != null)
                    {
                        DeleteAsyncCallbackEvnet(new MyAsyncResult(result));
                    }
                }
                catch (Exception ex)
                {
                    // The log includes the CrownList delete text, so the failing filter is
                    // visible.
                    MyLog.DalSqlite.Print.Debug("Rollback Delete CrownList " + CrownList_SQLDeleteString.ToString(), ex);
                    transaction.Rollback();
                    result.State = MyAsyncCallbackModel.StateType.Error;
                    if (DeleteAsyncCallbackEvnet != null)
                    {
                        DeleteAsyncCallbackEvnet(new MyAsyncResult(result));
                    }
                }
                finally
                {
                    CrownList_SQLDeleteString = null;
                    CrownListSubchain_SQLDeleteString = null;
                    wheres = null;
                }
            }
            }
        }

        #region 数据库语句

        /// <summary>
        /// 数据库join 语句返回不重复的分组id
        /// </summary>
        public List<string> GetDistinctGroupUuids(DBKey key, string wheres)
        {
            // Returns each distinct group uuid among CrownList rows matching the raw wheres text,
            // or null when the query fails. An empty list means no row matched.
            List<string> results = new List<string>();
            List<SQLiteParameter> parameters = new List<SQLiteParameter>();
            StringBuilder queryString = new StringBuilder();

            queryString.Append("select DISTINCT groupuuid from [CrownList] " + wheres);

            try
            {
                using (SQLiteDataReader dataSqlite = ManagerSqlite.GetSQLiteDataReader(key, queryString.ToString()))
                {
                    // The reader is used without a null check. A null reader throws into the
                    // catch, and the method returns null.
                    while (dataSqlite.Read())
                    {
                        results.Add(dataSqlite["Groupuuid"].ToString());
                    }
                }
            }
            catch (Exception ex)
            {
                MyLog.DalSqlite.Print.Error("ExecuteScalar CrownList " + queryString.ToString(), ex);
                return null;
            }
            finally
            {
                // The End line is logged on both the success and the failure path.
                MyLog.DalSqlite.Print.Debug("End ExecuteScalar CrownList");
            }
            return results;
        }

        /// <summary>
        /// 数据库join 语句返回不重复的分组id
        /// </summary>
        public List<string> GetDistinctGroupUuids(DBKey key, List<SqlWhere> wheres)
        {
            List<string> results = new List<string>();
            List<SQLiteParameter> parameters = new List<SQLiteParameter>();
            StringBuilder queryString = new StringBuilder();

            queryString.Append("select DISTINCT groupuuid from [CrownList] ");
            // DbTools.GetWhere appends the WHERE text to queryString and fills parameters, which
            // the reader then binds. Unlike the string overload, no caller text is spliced into
            // the SQL.
            DbTools.GetWhere(wheres, ref queryString, ref parameters);

            try
            {
                using (SQLiteDataReader dataSqlite = ManagerSqlite.GetSQLiteDataReader(key, queryString.ToString(), parameters.ToArray()))
                {
                    while (dataSqlite.Read())
                    {
                        results.Add(dataSqlite["Groupuuid"].ToString());
                    }
                }
            }
            catch (Exception ex)
            {
                MyLog.DalSqlite.Print.Error("ExecuteScalar CrownList " + queryString.ToString(), ex);
                return null;
            }
            finally
            {
                MyLog.DalSqlite.Print.Debug("End ExecuteScalar CrownList");
            }
            return results;
        }

        /// <summary>
        /// 执行查询语句，返回首行首列的值，查询条件为key+wheres
        /// </summary>
        /// <param name="key">数据的唯一标识,数据库文件路径</param>
        /// <param name="column">列名，如果为空，则使用约定名称</param>
        /// <param name="wheres">查询条件</param>
        /// <param name="sorts">排序</param>
        /// <param name="group">分组，数量限制</param>
        /// <param name="limit">页大小，页索引</param>
        public object ExecuteScalar(DBKey key, string column, List<SqlWhere> wheres, List<SqlSort> sorts, SqlGroup group, SqlLimit limit)
        {
            MyLog.DalSqlite.Print.Debug("Begin ExecuteScalar CrownList");
            StringBuilder queryString = new StringBuilder();
            List<SQLiteParameter> parameters = new List<SQLiteParameter>();

            try
            {
                // column goes straight into the SELECT list, and the WHERE text comes from
                // GetWhere with bound parameters. Errors are logged at Debug level and return
                // null.
                queryString.Append("SELECT " + column + " FROM [CrownList]");
                DbTools.GetWhere(wheres, ref queryString, ref parameters);
                return ManagerSqlite.ExecuteScalar(key, queryString.ToString(), parameters.ToArray());
            }
            catch (Exception ex)
            {
                MyLog.DalSqlite.Print.Debug("ExecuteScalar CrownList " + queryString.ToString(), ex);
                return null;
            }
            finally
            {
                queryString = null;
                parameters = null;
                wheres = null;
                MyLog.DalSqlite.Print.Debug("End ExecuteScalar CrownList");
            }
        }

        /// <summary>
        /// 执行查询语句，返回首行首列的值，查询条件为key+wheres
        /// </summary>
        /// <param name="key">数据的唯一标识,数据库文件路径</param>
        /// <param name="queryString">sql查询语句</param>
        public object ExecuteScalarCustom(DBKey key, string queryString)
        {
            MyLog.DalSqlite.Print.Debug("Begin ExecuteScalar CrownList");

            try
            {
                // Runs caller SQL exactly as given. Errors are logged at Debug level with the
                // statement and turned into null.
                return ManagerSqlite.ExecuteScalar(key, queryString);
            }
            catch (Exception ex)
            {
                MyLog.DalSqlite.Print.Debug("ExecuteScalar CrownList " + queryString, ex);
                return null;
            }
            finally
            {
                MyLog.DalSqlite.Print.Debug("End ExecuteScalar CrownList");
            }
        }

        /// <summary>
        /// 在事务中执行sql语句
        /// </summary>
        /// <param name="key">数据的唯一标识,数据库文件路径</param>
        /// <param name="sqlString">sql语句</param>
        public void ExecuteNonQuery(DBKey key, string sqlString)
        {
            MyLog.DalSqlite.Print.Debug("Begin ExecuteNonQuery CrownList");

            try
            {
                // Wraps one statement in a transaction on the key's connection. Errors are logged
                // and swallowed, and disposing an uncommitted transaction at the end of the using
                // block rolls it back.
                SQLiteConnection connection = ManagerConnection.GetSQLiteConnection(key);
                using (DbTransaction transaction = connection.BeginTransaction())
                {
                    ManagerSqlite.ExecuteNonQuery(key, sqlString);
                    transaction.Commit();
                }
            }
            catch (Exception ex)
            {
                MyLog.DalSqlite.Print.Error("ExecuteNonQuery CrownList " + sqlString, ex);
            }
            finally
            {
                MyLog.DalSqlite.Print.Debug("End ExecuteNonQuery CrownList");
            }
        }

        #endregion

        #region 业务语句

        /// <summary>
        /// 数据验证
        /// </summary>
        /// <param name="key">数据的唯一标识,数据库文件路径</param>
        /// <param name="groupuuids">推广组uuid</param>
        /// <param name="deviceTypes">DeviceType</param>
        public void DataValidation(DBKey key, string[] groupuuids, params DeviceType[] deviceTypes)
        {
        }

        /// <summary>
        /// 获取自定义查询结果中的皇冠LocalState
        /// </summary>
        /// <param name="key">数据的唯一标识,数据库文件路径</param>
        /// <param name="sqlstring">sql查询语句</param>
        /// <returns>LocalState集合</returns>
        public HashSet<int> GetCustomQueryLocalState(DBKey key, string sqlstring)
        {
            // Collects the distinct LocalState values of any query whose result has a LocalState
            // column. Worked case: rows with states 0, 0, 3 and 7 give {0, 3, 7}. There is no
            // catch, so errors reach the caller.
            HashSet<int> results = new HashSet<int>();
            using (SQLiteDataReader dataSqlite = ManagerSqlite.GetSQLiteDataReader(key, sqlstring))
            {
                while (dataSqlite.Read())
                {
                    results.Add(MyConvert.ToInt(dataSqlite[ColumnName.ECrownList.LocalState.ToString()]));
                }
            }
            return results;
        }

        #endregion


        /// <summary>
        /// Runs caller SQL with optional parameters and returns the Extraideauuid column of every
        /// row in reader order. The result set must include that column, and errors are not caught.
        /// </summary>
        public List<string> GetCustomQuery(DBKey key, string sqlstring, System.Data.SQLite.SQLiteParameter[] parameters = null)
        {
            List<string> results = new List<string>();
            using (SQLiteDataReader dataSqlite = ManagerSqlite.GetSQLiteDataReader(key, sqlstring, parameters))
            {
                while (dataSqlite.Read())
                {
                    results.Add(dataSqlite[ColumnName.ECrownList.Extraideauuid.ToString()].ToString());
                }
            }
            return results;
        }

        /// <summary>
        /// Lists failure entries for crowns of one device type within the given plans whose
        /// LocalState and Tag are both non-zero, with plan and group names from LEFT JOINs. Each
        /// entry's type label is one of two fixed strings, chosen by whether type is PC.
        /// </summary>
        public List<MCheckFailedModel> getFailedlist(DBKey dbkey, List<String> planuuids, DeviceType type)
        {
            string strtype = type == DeviceType.PC ? "计算机皇冠列表" : "移动皇冠列表";
            var list = new List<MCheckFailedModel>();
            SQLiteConnection conn = ManagerConnection.GetSQLiteConnection(dbkey);
            SQLiteCommand comm = new SQLiteCommand(conn);
            // planuuids are joined with commas but no quotes, so each entry must already carry its
            // own SQL quoting. Worked case: 'p1' and 'p2' give IN ('p1','p2'). The device filter
            // is the enum's int value.
            comm.CommandText = @"select p.CpcPlanName,g.GroupName,c.LocalState
                                                    from [crownlist] c
                                                    left join [group] g on c.groupuuid= g.Groupuuid 
                                                    left join [plan] p on c.Planuuid=p.Planuuid
                                                    where c.localstate<>0 and c.tag<>0 and c.DeviceType=" + ((int)(type)).ToString() + " and c.planuuid in  (" + string.Join(",", planuuids) + ")";
            using (SQLiteDataReader reader = comm.ExecuteReader())
            {
                while (reader.Read())
                {
                    var m = new MCheckFailedModel();
                    m.type = strtype;
                    // A missing plan or group row gives DBNull, which ToString turns into an empty
                    // name. name is always blank.
                    m.planname = reader["CpcPlanName"].ToString();
                    m.GroupName = reader["GroupName"].ToString();
                    m.name = "";
                    // Failcode is the raw LocalState number.
                    m.Failcode = Convert.ToInt32(reader["localstate"]);
                    list.Add(m);
                }
            }
            return list;
        }
    }
}
