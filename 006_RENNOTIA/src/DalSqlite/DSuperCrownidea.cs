/*
 * Stores super crown idea records in three SQLite tables: main rows in SuperCrownidea, and picture
 * and subchain child rows in SuperCrownideaPic and SuperCrownideaSubchain, linked by
 * Extraideauuid. The read methods run one main query, collect the Extraideauuid keys in read
 * order, then run two child queries whose IN lists come from ToSqlInList, and attach the children
 * to their main row by key. Insert, Update and Delete each run inside a transaction on the
 * connection ManagerConnection returns for the DBKey. They report progress through an optional
 * AsyncCallback and, after commit, pass the affected group uuids to DOther for recounting. Many
 * methods paste a raw wheres string straight into the SQL text, so callers supply it empty or as a
 * complete WHERE clause. DataValidation marks groups that hold more than one row of one device
 * type and clears the mark from groups that no longer do.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SQLite;
using System.Text;
using RENNOTIA.Common;
using RENNOTIA.DalInterface;
using RENNOTIA.DalSqlite.Common;
using RENNOTIA.Log;
using RENNOTIA.Model;
using RENNOTIA.Model.ColumnName;
using RENNOTIA.Model.Common;
using RENNOTIA.Model.MelrorixEnum;
using MyTools = RENNOTIA.Common.MyTools;

namespace RENNOTIA.DalSqlite
{
    /// <summary>
    /// 超级皇冠创意数据访问
    /// </summary>
    public class DSuperCrownidea : ISuperCrownidea
    {
        /// <summary>
        /// 获取所有超级皇冠创意数据。
        /// <para>若没有任何查询条件则取回全部数据。</para>
        /// </summary>
        /// <param name="key"></param>
        /// <param name="wheres">查询条件</param>
        /// <param name="sorts">排序方式</param>
        /// <param name="group">分组方式</param>
        /// <param name="limit">读取数量</param>
        /// <returns></returns>
        public DataTable GetTableALL(DBKey key, string wheres, List<SqlSort> sorts, SqlGroup group,
                                     SqlLimit limit)
        {
            // Only non-shadow rows (IsShadow = 0) become table rows. The filter is appended after
            // the caller's text, so a non-empty wheres must already start with WHERE and must end
            // where an AND can follow. Shadow rows are read by a separate query further down and
            // merged into each row as ShadowStatus and ShadowTag.
            var superCrownideas = GetList(key,
                string.IsNullOrEmpty(wheres) ? " WHERE IsShadow = 0 " : wheres + " AND IsShadow = 0 ",
                sorts, group, limit);

            //主表记录
            var extraideas = new Dictionary<string, string>();
            //主表及关联表字段记录
            var sb = new StringBuilder();
            // Second query: joins each main row to its plan and group to fetch CpcPlanName and
            // GroupName, and also returns ExtraideaId so shadow rows can be tied back to a uuid
            // later. Replacing the StringBuilder discards the empty one created just above.
            sb =
                new StringBuilder(
                    "SELECT Extraideauuid,ExtraideaId,CpcPlanName,GroupName ");
            sb.Append(" FROM [SuperCrownidea] ");
            // INNER JOIN drops any main row whose plan or group row is missing, so such rows come
            // out of GetTableALL with blank plan and group names rather than being left out.
            sb.Append("INNER JOIN [Plan] as p ");
            sb.Append("ON [SuperCrownidea].[Planuuid] = p.[planuuid] ");
            sb.Append("INNER JOIN [Group]  as g ");
            // The group join matches on both plan uuid and group uuid, so a group only counts when
            // it belongs to the same plan as the idea.
            sb.Append("ON [SuperCrownidea].[Planuuid] = g.[planuuid] and SuperCrownidea.[Groupuuid] = g.[Groupuuid] ");
            // The caller's wheres is appended unchanged, without the IsShadow = 0 filter, so this
            // query can also return shadow rows. An empty wheres reads every joined row in the
            // table.
            sb.Append(wheres);
            //主表记录
            var cpcNameAndGroupNames = new List<string[]>();

            // The reader is disposed by the using block. The loop below tests it for null before
            // Read, so a null reader leaves the name list and the id map empty, and every row
            // keeps blank plan and group names.
            using (SQLiteDataReader reader =
                ManagerSqlite.GetSQLiteDataReader(key, sb.ToString(), null)
                )
            {
                while (reader != null && reader.Read())
                {
                    // Each entry holds the main row's uuid in slot 0 and its plan and group names
                    // in slots 1 and 2. The row loop further down compares slot 0 with
                    // Extraideauuid and copies slots 1 and 2.
                    string[] cpcNameAndGroupName = new string[4];
                    cpcNameAndGroupName[0] = reader["Extraideauuid"].ToString();
                    cpcNameAndGroupName[1] = reader["CpcPlanName"].ToString();
                    cpcNameAndGroupName[2] = reader["GroupName"].ToString();
                    cpcNameAndGroupName[3] = reader["CpcPlanName"].ToString();
                    // extraideas maps ExtraideaId to Extraideauuid and keeps the first uuid read
                    // for each id. It is what lets a shadow row, which carries the same
                    // ExtraideaId, be attached to a main row by uuid in the third query.
                    if (!extraideas.ContainsKey(reader["ExtraideaId"].ToString()))
                    {
                        extraideas.Add(reader["ExtraideaId"].ToString(), reader["Extraideauuid"].ToString());
                    }
                    // Every joined row is kept, so the list can hold more than one entry per uuid;
                    // the lookup later stops at the first match.
                    cpcNameAndGroupNames.Add(cpcNameAndGroupName);
                }
            }


            // Third query: reads the shadow rows (IsShadow = 1), returning only their id, status
            // and tag under the aliases ShadowStatus and ShadowTag that the result table uses.
            sb =
                new StringBuilder(
                    "SELECT ExtraideaId, Status as ShadowStatus, Tag as ShadowTag from [SuperCrownidea] ");
            // With no wheres every shadow row is read. Otherwise the caller's filter selects
            // shadows indirectly: a shadow is read when its ExtraideaId occurs among the rows that
            // wheres matches.
            if (string.IsNullOrEmpty(wheres))
            {
                sb.Append(" WHERE IsShadow = 1 ");
            }
            else
            {
                // The subquery pastes wheres after FROM [SuperCrownidea] without the Plan and
                // Group joins, so in this query wheres may only name SuperCrownidea columns.
                sb.Append(" WHERE ExtraideaId in (SELECT DISTINCT ExtraideaId FROM [SuperCrownidea] ");
                sb.Append(wheres);
                sb.Append(" ) AND IsShadow = 1 ");
            }
            //立即出价
            var shadows = new List<string[]>();
            using (SQLiteDataReader reader =
                ManagerSqlite.GetSQLiteDataReader(key, sb.ToString(), null)
                )
            {
                // Same null-tolerant read loop as above; a null reader leaves the shadow list
                // empty and no row gets shadow values.
                while (reader != null && reader.Read())
                {
                    // A shadow is kept only if its ExtraideaId was seen by the join query; slot 0
                    // then holds the uuid that id maps to. Example: a main row with uuid U and
                    // ExtraideaId 42, plus a shadow with ExtraideaId 42, status 1 and tag 2, gives
                    // the entry {U, "1", "2"}.
                    var shadow = new string[3];
                    if (extraideas.ContainsKey(reader["ExtraideaId"].ToString()))
                    {
                        shadow[0] = extraideas[reader["ExtraideaId"].ToString()];
                        shadow[1] = reader["ShadowStatus"].ToString();
                        shadow[2] = reader["ShadowTag"].ToString();
                        shadows.Add(shadow);
                    }
                }
            }

            // The result table is built column by column. Every column is a string except
            // CreateTime and UpdateTime, which are DateTime. Enum values written later are cast to
            // int and stored in these string columns as their numeric text.
            var tableResult = new DataTable();
            // Column names here must match the names used in the row loop below exactly; an
            // unknown name in a row indexer would throw.
            tableResult.Columns.Add("Extraideauuid", typeof (string));
            tableResult.Columns.Add("ExtraideaId", typeof (string));
            tableResult.Columns.Add("Planuuid", typeof (string));
            tableResult.Columns.Add("CpcPlanId", typeof (string));
            tableResult.Columns.Add("Groupuuid", typeof (string));
            tableResult.Columns.Add("GroupId", typeof (string));
            tableResult.Columns.Add("IsNew", typeof (string));
            tableResult.Columns.Add("IsShadow", typeof (string));
            tableResult.Columns.Add("Status", typeof (string));
            tableResult.Columns.Add("Tag", typeof (string));
            tableResult.Columns.Add("LocalState", typeof (string));
            tableResult.Columns.Add("DeviceType", typeof (string));
            tableResult.Columns.Add("Description", typeof (string));
            tableResult.Columns.Add("DescriptionTag", typeof (string));
            tableResult.Columns.Add("DescriptionBackup", typeof (string));
            tableResult.Columns.Add("Pause", typeof (string));
            tableResult.Columns.Add("PauseTag", typeof (string));
            tableResult.Columns.Add("PauseBackup", typeof (string));
            tableResult.Columns.Add("CreateTime", typeof (DateTime));
            tableResult.Columns.Add("UpdateTime", typeof (DateTime));
            tableResult.Columns.Add("CpcPlanName", typeof (string));
            tableResult.Columns.Add("GroupName", typeof (string));

            // The subchain and activity columns are filled from SubchainList by Rank in the switch
            // below. A column with no subchain of that rank stays DBNull.
            tableResult.Columns.Add("Subchain1Name", typeof (string));
            tableResult.Columns.Add("Subchain1Url", typeof (string));
            tableResult.Columns.Add("Subchain2Name", typeof (string));
            tableResult.Columns.Add("Subchain2Url", typeof (string));
            tableResult.Columns.Add("Subchain3Name", typeof (string));
            tableResult.Columns.Add("Subchain3Url", typeof (string));
            tableResult.Columns.Add("Subchain4Name", typeof (string));
            tableResult.Columns.Add("Subchain4Url", typeof (string));
            tableResult.Columns.Add("Activity1Name", typeof (string));
            tableResult.Columns.Add("Activity1Url", typeof (string));
            tableResult.Columns.Add("Activity2Name", typeof (string));
            tableResult.Columns.Add("Activity2Url", typeof (string));

            // A 4 by 5 grid of name and url pairs, one pair for each rank from 推广链接1_1 to 推广链接4_5.
            tableResult.Columns.Add("Row1Column1Name", typeof (string));
            tableResult.Columns.Add("Row1Column1Url", typeof (string));
            tableResult.Columns.Add("Row1Column2Name", typeof (string));
            tableResult.Columns.Add("Row1Column2Url", typeof (string));
            tableResult.Columns.Add("Row1Column3Name", typeof (string));
            tableResult.Columns.Add("Row1Column3Url", typeof (string));
            tableResult.Columns.Add("Row1Column4Name", typeof (string));
            tableResult.Columns.Add("Row1Column4Url", typeof (string));
            tableResult.Columns.Add("Row1Column5Name", typeof (string));
            tableResult.Columns.Add("Row1Column5Url", typeof (string));
            tableResult.Columns.Add("Row2Column1Name", typeof (string));
            tableResult.Columns.Add("Row2Column1Url", typeof (string));
            tableResult.Columns.Add("Row2Column2Name", typeof (string));
            tableResult.Columns.Add("Row2Column2Url", typeof (string));
            tableResult.Columns.Add("Row2Column3Name", typeof (string));
            tableResult.Columns.Add("Row2Column3Url", typeof (string));
            tableResult.Columns.Add("Row2Column4Name", typeof (string));
            tableResult.Columns.Add("Row2Column4Url", typeof (string));
            tableResult.Columns.Add("Row2Column5Name", typeof (string));
            tableResult.Columns.Add("Row2Column5Url", typeof (string));
            tableResult.Columns.Add("Row3Column1Name", typeof (string));
            tableResult.Columns.Add("Row3Column1Url", typeof (string));
            tableResult.Columns.Add("Row3Column2Name", typeof (string));
            tableResult.Columns.Add("Row3Column2Url", typeof (string));
            tableResult.Columns.Add("Row3Column3Name", typeof (string));
            tableResult.Columns.Add("Row3Column3Url", typeof (string));
            tableResult.Columns.Add("Row3Column4Name", typeof (string));
            tableResult.Columns.Add("Row3Column4Url", typeof (string));
            tableResult.Columns.Add("Row3Column5Name", typeof (string));
            tableResult.Columns.Add("Row3Column5Url", typeof (string));
            tableResult.Columns.Add("Row4Column1Name", typeof (string));
            tableResult.Columns.Add("Row4Column1Url", typeof (string));
            tableResult.Columns.Add("Row4Column2Name", typeof (string));
            tableResult.Columns.Add("Row4Column2Url", typeof (string));
            tableResult.Columns.Add("Row4Column3Name", typeof (string));
            tableResult.Columns.Add("Row4Column3Url", typeof (string));
            tableResult.Columns.Add("Row4Column4Name", typeof (string));
            tableResult.Columns.Add("Row4Column4Url", typeof (string));
            tableResult.Columns.Add("Row4Column5Name", typeof (string));
            tableResult.Columns.Add("Row4Column5Url", typeof (string));

            // Pic and PicUrl come from the first picture whose PicType is the main picture type.
            // AuditFailedReason is copied straight from the model.
            tableResult.Columns.Add("Pic", typeof (string));
            tableResult.Columns.Add("PicUrl", typeof (string));
            tableResult.Columns.Add("AuditFailedReason", typeof (string));

            // Filled only when a shadow row maps to the same Extraideauuid; otherwise both stay
            // DBNull.
            tableResult.Columns.Add("ShadowStatus", typeof (string));
            tableResult.Columns.Add("ShadowTag", typeof (string));

            // Mobile activity subchains, three per activity, filled from the 移动行动号召 ranks.
            tableResult.Columns.Add("MobileActivity1Subchain1", typeof (string));
            tableResult.Columns.Add("MobileActivity1Subchain1Url", typeof (string));
            tableResult.Columns.Add("MobileActivity1Subchain2", typeof (string));
            tableResult.Columns.Add("MobileActivity1Subchain2Url", typeof (string));
            tableResult.Columns.Add("MobileActivity1Subchain3", typeof (string));
            tableResult.Columns.Add("MobileActivity1Subchain3Url", typeof (string));

            tableResult.Columns.Add("MobileActivity2Subchain1", typeof (string));
            tableResult.Columns.Add("MobileActivity2Subchain1Url", typeof (string));
            tableResult.Columns.Add("MobileActivity2Subchain2", typeof (string));
            tableResult.Columns.Add("MobileActivity2Subchain2Url", typeof (string));
            tableResult.Columns.Add("MobileActivity2Subchain3", typeof (string));
            tableResult.Columns.Add("MobileActivity2Subchain3Url", typeof (string));

            // The two mobile activity pictures, chosen from PicList by their own PicType values.
            tableResult.Columns.Add("MobileActivity1Pic", typeof (string));
            tableResult.Columns.Add("MobileActivity1PicUrl", typeof (string));

            tableResult.Columns.Add("MobileActivity2Pic", typeof (string));
            tableResult.Columns.Add("MobileActivity2PicUrl", typeof (string));

            // MobileStyle receives the model's Style enum as a number.
            tableResult.Columns.Add("MobileStyle", typeof (string));


            // One output row per non-shadow model, in the order GetList returned them. Plan and
            // group names and shadow values are found by scanning the lists built above for each
            // row.
            foreach (MSuperCrownidea listBean in superCrownideas)
            {
                // NewRow creates a row with this table's columns; any column not assigned below
                // stays DBNull.
                var row = tableResult.NewRow();
                row["Extraideauuid"] = listBean.Extraideauuid;
                row["ExtraideaId"] = listBean.ExtraideaId;
                row["Planuuid"] = listBean.Planuuid;
                row["CpcPlanId"] = listBean.CpcPlanId;
                row["Groupuuid"] = listBean.Groupuuid;
                row["GroupId"] = listBean.GroupId;
                // IsNew and IsShadow are numbers in the model and land in string columns as their
                // text, e.g. "0" or "1".
                row["IsNew"] = listBean.IsNew;
                row["IsShadow"] = listBean.IsShadow;
                // Style is written to MobileStyle, not to a Style column. Style, Status, Tag and
                // LocalState are cast to int, so the table holds their numeric values rather than
                // enum names.
                row["MobileStyle"] = (int) listBean.Style;
                row["Status"] = (int) listBean.Status;
                row["Tag"] = (int) listBean.Tag;
                row["LocalState"] = (int) listBean.LocalState;
                row["Description"] = listBean.Description;
                row["DescriptionTag"] = listBean.DescriptionTag;
                row["DescriptionBackup"] = listBean.DescriptionBackup;
                row["Pause"] = listBean.Pause;
                row["PauseTag"] = listBean.PauseTag;
                row["PauseBackup"] = listBean.PauseBackup;
                // CreateTime and UpdateTime go into the two DateTime columns unchanged.
                row["CreateTime"] = listBean.CreateTime;
                row["UpdateTime"] = listBean.UpdateTime;
                row["DeviceType"] = listBean.DeviceType;
                row["AuditFailedReason"] = listBean.AuditFailedReason;

                // The scan stops at the first entry with this uuid. If none matches, for instance
                // because the join found no plan or group, CpcPlanName and GroupName stay DBNull.
                foreach (var cpcNameAndGroupName in cpcNameAndGroupNames)
                {
                    if (cpcNameAndGroupName[0] == listBean.Extraideauuid)
                    {
                        row["CpcPlanName"] = cpcNameAndGroupName[1];
                        row["GroupName"] = cpcNameAndGroupName[2];
                        break;
                    }
                }

                // The first shadow mapped to this uuid wins; with none, ShadowStatus and ShadowTag
                // stay DBNull.
                foreach (var shadow in shadows)
                {
                    if (shadow[0] == listBean.Extraideauuid)
                    {
                        row["ShadowStatus"] = shadow[1];
                        row["ShadowTag"] = shadow[2];
                        break;
                    }
                }

                //遍历子链接
                if (listBean.SubchainList != null)
                {
                    // Each subchain writes into the column pair for its Rank. A rank with no case
                    // leaves nothing, and if two subchains share a rank, the later one in
                    // SubchainList overwrites the earlier.
                    foreach (var items in listBean.SubchainList)
                    {
                        switch (items.Rank)
                        {
                            // Ranks 子推广1 to 子推广4 fill Subchain1 to Subchain4; 行动号召1 and 行动号召2 fill
                            // Activity1 and Activity2.
                            case SupercrownideaSubchainRank.子推广1:
                                row["Subchain1Name"] = items.Name;
                                row["Subchain1Url"] = items.Url;
                                break;
                            case SupercrownideaSubchainRank.子推广2:
                                row["Subchain2Name"] = items.Name;
                                row["Subchain2Url"] = items.Url;
                                break;
                            case SupercrownideaSubchainRank.子推广3:
                                row["Subchain3Name"] = items.Name;
                                row["Subchain3Url"] = items.Url;
                                break;
                            case SupercrownideaSubchainRank.子推广4:
                                row["Subchain4Name"] = items.Name;
                                row["Subchain4Url"] = items.Url;
                                break;
                            case SupercrownideaSubchainRank.行动号召1:
                                row["Activity1Name"] = items.Name;
                                row["Activity1Url"] = items.Url;
                                break;
                            case SupercrownideaSubchainRank.行动号召2:
                                row["Activity2Name"] = items.Name;
                                row["Activity2Url"] = items.Url;
                                break;
                            // 推广链接r_c goes to Row r Column c; e.g. 推广链接2_3 fills Row2Column3Name
                            // and Row2Column3Url.
                            case SupercrownideaSubchainRank.推广链接1_1:
                                row["Row1Column1Name"] = items.Name;
                                row["Row1Column1Url"] = items.Url;
                                break;
                            case SupercrownideaSubchainRank.推广链接1_2:
                                row["Row1Column2Name"] = items.Name;
                                row["Row1Column2Url"] = items.Url;
                                break;
                            case SupercrownideaSubchainRank.推广链接1_3:
                                row["Row1Column3Name"] = items.Name;
                                row["Row1Column3Url"] = items.Url;
                                break;
                            case SupercrownideaSubchainRank.推广链接1_4:
                                row["Row1Column4Name"] = items.Name;
                                row["Row1Column4Url"] = items.Url;
                                break;
                            case SupercrownideaSubchainRank.推广链接1_5:
                                row["Row1Column5Name"] = items.Name;
                                row["Row1Column5Url"] = items.Url;
                                break;
                            case SupercrownideaSubchainRank.推广链接2_1:
                                row["Row2Column1Name"] = items.Name;
                                row["Row2Column1Url"] = items.Url;
                                break;
                            case SupercrownideaSubchainRank.推广链接2_2:
                                row["Row2Column2Name"] = items.Name;
                                row["Row2Column2Url"] = items.Url;
                                break;
                            case SupercrownideaSubchainRank.推广链接2_3:
                                row["Row2Column3Name"] = items.Name;
                                row["Row2Column3Url"] = items.Url;
                                break;
                            case SupercrownideaSubchainRank.推广链接2_4:
                                row["Row2Column4Name"] = items.Name;
                                row["Row2Column4Url"] = items.Url;
                                break;
                            case SupercrownideaSubchainRank.推广链接2_5:
                                row["Row2Column5Name"] = items.Name;
                                row["Row2Column5Url"] = items.Url;
                                break;
                            case SupercrownideaSubchainRank.推广链接3_1:
                                row["Row3Column1Name"] = items.Name;
                                row["Row3Column1Url"] = items.Url;
                                break;
                            case SupercrownideaSubchainRank.推广链接3_2:
                                row["Row3Column2Name"] = items.Name;
                                row["Row3Column2Url"] = items.Url;
                                break;
                            case SupercrownideaSubchainRank.推广链接3_3:
                                row["Row3Column3Name"] = items.Name;
                                row["Row3Column3Url"] = items.Url;
                                break;
                            case SupercrownideaSubchainRank.推广链接3_4:
                                row["Row3Column4Name"] = items.Name;
                                row["Row3Column4Url"] = items.Url;
                                break;
                            case SupercrownideaSubchainRank.推广链接3_5:
                                row["Row3Column5Name"] = items.Name;
                                row["Row3Column5Url"] = items.Url;
                                break;
                            case SupercrownideaSubchainRank.推广链接4_1:
                                row["Row4Column1Name"] = items.Name;
                                row["Row4Column1Url"] = items.Url;
                                break;
                            case SupercrownideaSubchainRank.推广链接4_2:
                                row["Row4Column2Name"] = items.Name;
                                row["Row4Column2Url"] = items.Url;
                                break;
                            case SupercrownideaSubchainRank.推广链接4_3:
                                row["Row4Column3Name"] = items.Name;
                                row["Row4Column3Url"] = items.Url;
                                break;
                            case SupercrownideaSubchainRank.推广链接4_4:
                                row["Row4Column4Name"] = items.Name;
                                row["Row4Column4Url"] = items.Url;
                                break;
                            case SupercrownideaSubchainRank.推广链接4_5:
                                row["Row4Column5Name"] = items.Name;
                                row["Row4Column5Url"] = items.Url;
                                break;

                            // 移动行动号召a_s fills MobileActivity a Subchain s; e.g. 移动行动号召2_1 fills
                            // MobileActivity2Subchain1 and its Url.
                            case SupercrownideaSubchainRank.移动行动号召1_1:
                                row["MobileActivity1Subchain1"] = items.Name;
                                row["MobileActivity1Subchain1Url"] = items.Url;
                                break;
                            case SupercrownideaSubchainRank.移动行动号召1_2:
                                row["MobileActivity1Subchain2"] = items.Name;
                                row["MobileActivity1Subchain2Url"] = items.Url;
                                break;
                            case SupercrownideaSubchainRank.移动行动号召1_3:
                                row["MobileActivity1Subchain3"] = items.Name;
                                row["MobileActivity1Subchain3Url"] = items.Url;
                                break;

                            case SupercrownideaSubchainRank.移动行动号召2_1:
                                row["MobileActivity2Subchain1"] = items.Name;
                                row["MobileActivity2Subchain1Url"] = items.Url;
                                break;
                            case SupercrownideaSubchainRank.移动行动号召2_2:
                                row["MobileActivity2Subchain2"] = items.Name;
                                row["MobileActivity2Subchain2Url"] = items.Url;
                                break;
                            case SupercrownideaSubchainRank.移动行动号召2_3:
                                row["MobileActivity2Subchain3"] = items.Name;
                                row["MobileActivity2Subchain3Url"] = items.Url;
                                break;
                        }
                    }
                }

                //遍历图片
                if (listBean.PicList != null && listBean.PicList.Count > 0)
                {
                    // List.Find returns the first picture of the requested PicType, or null. With
                    // null the pair stays DBNull. A null or empty Pic is stored as string.Empty,
                    // while PicUrl is copied as is, including null.
                    var mainPic = listBean.PicList.Find(p => p.PicType == (int) SuperCrownideaPicType.Pic);
                    if (mainPic != null)
                    {
                        row["Pic"] = !string.IsNullOrEmpty(mainPic.Pic) ? mainPic.Pic : string.Empty;
                        row["PicUrl"] =
                            mainPic.PicUrl;
                    }

                    // The first activity picture follows the same first-match rule with its own
                    // PicType.
                    var activity1Pic = listBean.PicList.Find(p => p.PicType == (int) SuperCrownideaPicType.Activity1Pic);
                    if (activity1Pic != null)
                    {
                        row["MobileActivity1Pic"] = !string.IsNullOrEmpty(activity1Pic.Pic) ? activity1Pic.Pic : string.Empty;
                        row["MobileActivity1PicUrl"] =
                            activity1Pic.PicUrl;
                    }

                    // The second activity picture uses the same rule; a model may carry any mix of
                    // the three picture types.
                    var activity2Pic = listBean.PicList.Find(p => p.PicType == (int) SuperCrownideaPicType.Activity2Pic);
                    if (activity2Pic != null)
                    {
                        row["MobileActivity2Pic"] = !string.IsNullOrEmpty(activity2Pic.Pic) ? activity2Pic.Pic : string.Empty;
                        row["MobileActivity2PicUrl"] =
                            activity2Pic.PicUrl;
                    }
                }
                // The row is added even when the model had no pictures, subchains, names or
                // shadow, with those columns left blank.
                tableResult.Rows.Add(row);
            }

            return tableResult;
        }

        /// <summary>
        /// 获取超级皇冠创意数据
        /// <para>格式范例：根据【计划名称】，按【最近修改时间】降序排序，读取【前13条】数据</para>
        /// <code>
        /// "SELECT * FROM [SuperCrownidea] " +
        /// "INNER JOIN [Plan] " +
        /// "ON [SuperCrownidea].[planuuid] = [Plan].[planuuid] " +
        /// "AND [Plan].[Name] = '示例计划' " +
        /// "ORDER BY [SuperCrownidea].[updatetime] DESC LIMIT 13 OFFSET 0 "
        /// </code>
        /// </summary>
        /// <param name="key"></param>
        /// <param name="wheres">查询条件</param>
        /// <param name="sorts">排序方式</param>
        /// <param name="group">分组方式</param>
        /// <param name="limit">读取数量</param>
        /// <returns></returns>
        public List<MSuperCrownidea> GetList(DBKey key, string wheres, List<SqlSort> sorts, SqlGroup group,
                                             SqlLimit limit)
        {
            // The public string overload binds no parameters, so wheres must carry literal values.
            // The SqlWhere overload further down builds the clause with bound parameters and calls
            // the same private method.
            return GetList(key, wheres, sorts, group, limit, (SQLiteParameter[]) null);
        }

        /// <summary>
        /// Loads main rows with SELECT * plus the caller's clauses, then loads every picture and
        /// subchain for those rows in two more queries and attaches them. The returned list follows
        /// the main query's order. Any exception is logged and swallowed.
        /// </summary>
        private List<MSuperCrownidea> GetList(DBKey key, string wheres, List<SqlSort> sorts, SqlGroup group,
                                              SqlLimit limit, SQLiteParameter[] paras)
        {
            // Each lookup structure is created fresh per call, so concurrent calls share no state
            // here.
            StringBuilder queryString = new StringBuilder();
            var superCrownideas = new List<MSuperCrownidea>();
            var extraideas = new Dictionary<string, MSuperCrownidea>();
            var extraideauuids = new List<string>();
            var picsDict = new Dictionary<string, List<MSuperCrownideaPic>>();
            var subchainDict = new Dictionary<string, List<MSuperCrownideaSubchain>>();

            try
            {
                MyLog.DalSqlite.Print.Debug("Begin GetList");
                // Clauses are appended in SQL order: WHERE, then GROUP BY, ORDER BY and LIMIT from
                // the DbTools helpers. wheres must therefore hold only a WHERE clause or be empty,
                // and must not itself contain ordering or a limit.
                queryString.Append("SELECT * FROM [SuperCrownidea] ").Append(wheres).Append(DbTools.GroupToString(group))
                        .Append(DbTools.SortToString(sorts)).Append(DbTools.LimitToString(limit));

                var conn = ManagerConnection.GetSQLiteConnection(key);

                using (SQLiteDataReader reader =
                    ManagerSqlite.GetSQLiteDataReader(key, queryString.ToString(), paras)
                    )
                {
                    // Every column is read by name, so the table must have all of them. MyConvert
                    // turns each database value into the model's type, and enums are cast from the
                    // short value.
                    while (reader != null && reader.Read())
                    {
                        MSuperCrownidea md = new MSuperCrownidea();

                        md.Extraideauuid = MyConvert.ToString(reader["Extraideauuid"]);
                        // The numeric ids are read as long and the flags IsNew and IsShadow as
                        // short.
                        md.ExtraideaId = MyConvert.ToLong(reader["ExtraideaId"]);
                        md.Planuuid = MyConvert.ToString(reader["Planuuid"]);
                        md.CpcPlanId = MyConvert.ToLong(reader["CpcPlanId"]);
                        md.Groupuuid = MyConvert.ToString(reader["Groupuuid"]);
                        md.GroupId = MyConvert.ToLong(reader["GroupId"]);
                        md.IsNew = MyConvert.ToShort(reader["IsNew"]);
                        md.IsShadow = MyConvert.ToShort(reader["IsShadow"]);
                        // Status, Style, Tag and LocalState are stored as numbers and cast back to
                        // their enums; a number with no matching member still casts without error.
                        md.Status = (StatusAll) MyConvert.ToShort(reader["Status"]);
                        md.Style = (SuperCrownideaStyle) MyConvert.ToShort(reader["Style"]);
                        md.Tag = (OnlineType) MyConvert.ToShort(reader["Tag"]);
                        md.LocalState = (ErrorCode) MyConvert.ToShort(reader["LocalState"]);
                        md.DeviceType = MyConvert.ToShort(reader["DeviceType"]);
                        md.Description = MyConvert.ToString(reader["Description"]);
                        md.DescriptionTag = (ColumnState) MyConvert.ToShort(reader["DescriptionTag"]);
                        md.DescriptionBackup = MyConvert.ToString(reader["DescriptionBackup"]);
                        // Pause and PauseBackup are booleans; their tags are ColumnState values.
                        md.Pause = MyConvert.ToBool(reader["Pause"]);
                        md.PauseTag = (ColumnState) MyConvert.ToShort(reader["PauseTag"]);
                        md.PauseBackup = MyConvert.ToBool(reader["PauseBackup"]);
                        md.CreateTime = MyConvert.ToDateTime(reader["CreateTime"]);
                        md.UpdateTime = MyConvert.ToDateTime(reader["UpdateTime"]);
                        md.AuditFailedReason = MyConvert.ToString(reader["AuditFailedReason"]);

                        // Dictionary.Add throws on a repeated Extraideauuid, for example when a
                        // wheres that joins other tables repeats a main row. The exception goes to
                        // the catch below, and the method returns an empty list, since results are
                        // only collected after all three queries.
                        extraideas.Add(md.Extraideauuid, md);
                        // extraideauuids records the uuids in read order so the assembly loop can
                        // reproduce the main query's order.
                        extraideauuids.Add(md.Extraideauuid);
                    }
                }

                // Child rows are fetched for exactly the uuids just read, quoted inline by
                // ToSqlInList. With no main rows the list holds a single empty literal, so the SQL
                // stays valid.
                queryString = new StringBuilder("SELECT SuperCrownideaPic.* FROM [SuperCrownideaPic] ");
                queryString.Append("WHERE Extraideauuid in (" + ToSqlInList(extraideauuids) + ")");


                picsDict = new Dictionary<string, List<MSuperCrownideaPic>>();
                using (SQLiteDataReader reader =
                    ManagerSqlite.GetSQLiteDataReader(key, queryString.ToString(), null)
                    )
                {
                    while (reader != null && reader.Read())
                    {
                        MSuperCrownideaPic md = new MSuperCrownideaPic();

                        md.Extraideauuid = MyConvert.ToString(reader["Extraideauuid"]);
                        md.Picuuid = MyConvert.ToString(reader["Picuuid"]);
                        md.PicId = MyConvert.ToLong(reader["PicId"]);
                        md.Pic = MyConvert.ToString(reader["Pic"]);
                        md.PicBackup = MyConvert.ToString(reader["PicBackup"]);
                        md.PicTag = (ColumnState) MyConvert.ToShort(reader["PicTag"]);
                        md.PicUrl = MyConvert.ToString(reader["PicUrl"]);
                        md.PicUrlBackup = MyConvert.ToString(reader["PicUrlBackup"]);
                        md.PicUrlTag = (ColumnState) MyConvert.ToShort(reader["PicUrlTag"]);
                        md.PicCdnUrl = MyConvert.ToString(reader["PicCdnUrl"]);
                        md.PicType = MyConvert.ToInt(reader["PicType"]);

                        // Pictures are grouped by Extraideauuid in read order. The IN list limits
                        // the query to uuids among the main rows.
                        if (!picsDict.ContainsKey(md.Extraideauuid))
                        {
                            picsDict.Add(md.Extraideauuid, new List<MSuperCrownideaPic>());
                        }
                        picsDict[md.Extraideauuid].Add(md);
                    }
                }

                queryString = new StringBuilder("SELECT SuperCrownideaSubchain.* FROM [SuperCrownideaSubchain] ");
                queryString.Append("WHERE Extraideauuid in (" + ToSqlInList(extraideauuids) + ")");


                subchainDict = new Dictionary<string, List<MSuperCrownideaSubchain>>();
                using (SQLiteDataReader reader =
                    ManagerSqlite.GetSQLiteDataReader(key, queryString.ToString(), null)
                    )
                {
                    while (reader != null && reader.Read())
                    {
                        MSuperCrownideaSubchain innerMd = new MSuperCrownideaSubchain();
                        innerMd.Extraideauuid = MyConvert.ToString(reader["Extraideauuid"]);
                        innerMd.Subchainuuid = MyConvert.ToString(reader["Subchainuuid"]);
                        innerMd.SubchainId = MyConvert.ToLong(reader["SubchainId"]);
                        innerMd.Name = MyConvert.ToString(reader["Name"]);
                        innerMd.NameBackup = MyConvert.ToString(reader["NameBackup"]);
                        innerMd.NameTag = (ColumnState) MyConvert.ToShort(reader["NameTag"]);
                        innerMd.Url = MyConvert.ToString(reader["Url"]);
                        innerMd.UrlBackup = MyConvert.ToString(reader["UrlBackup"]);
                        innerMd.UrlTag = (ColumnState) MyConvert.ToShort(reader["UrlTag"]);
                        // Rank is cast from int to SupercrownideaSubchainRank, the value
                        // GetTableALL later switches on.
                        innerMd.Rank = (SupercrownideaSubchainRank) (MyConvert.ToInt(reader["Rank"]));
                        // Subchains are grouped by Extraideauuid the same way pictures are, with a
                        // new list created on the first subchain seen for each uuid.
                        if (subchainDict.ContainsKey(innerMd.Extraideauuid))
                        {
                            subchainDict[innerMd.Extraideauuid].Add(innerMd);
                        }
                        else
                        {
                            var subchainTemp = new List<MSuperCrownideaSubchain>();
                            subchainTemp.Add(innerMd);
                            subchainDict.Add(innerMd.Extraideauuid, subchainTemp);
                        }
                    }
                }

                //循环组装数据
                foreach (var keys in extraideauuids)
                {
                    if (picsDict.ContainsKey(keys))
                    {
                        extraideas[keys].PicList = picsDict[keys];
                    }

                    if (subchainDict.ContainsKey(keys))
                    {
                        extraideas[keys].SubchainList = subchainDict[keys];
                    }

                    // Each model is added once, whether or not children were found.
                    superCrownideas.Add(extraideas[keys]);
                }
            }
            catch (Exception ex)
            {
                // Only the exception message is logged; the caller receives the list as assembled
                // so far, which is empty for any failure during the three queries.
                MyLog.DalSqlite.Print.Error(ex.Message);
            }
            finally
            {
                // The finally block only clears local references; the returned list is unaffected.
                picsDict = null;
                subchainDict = null;
                extraideas = null;
                extraideauuids = null;
                queryString = null;
            }
            return superCrownideas;
        }

        /// <summary>
        /// 获取超级皇冠创意数据
        /// <para>格式范例：根据【计划名称】，按【最近修改时间】降序排序，读取【前13条】数据</para>
        /// <code>
        /// "SELECT [SuperCrownidea].* FROM [SuperCrownidea] " +
        /// "INNER JOIN [Plan] " +
        /// "ON [SuperCrownidea].[planuuid] = [Plan].[planuuid] " +
        /// "AND [Plan].[Name] = '示例计划' " +
        /// "ORDER BY [SuperCrownidea].[updatetime] DESC LIMIT 13 OFFSET 0 "
        /// </code>
        /// </summary>
        /// <param name="key"></param>
        /// <param name="select">查询列及条件</param>
        /// <param name="sorts">排序方式</param>
        /// <param name="group">分组方式</param>
        /// <param name="limit">读取数量</param>
        /// <returns></returns>
        public List<MSuperCrownidea> GetSelectList(DBKey key, SqlSelect select, List<SqlSort> sorts, SqlGroup group,
                                                   SqlLimit limit)
        {
            #region Columns

            // Column flags decide which model properties are read from each result row.
            // Extraideauuid starts true, and its read below does not check the flag, because it
            // keys the child lookups and the output order.
            bool col_Extraideauuid = true;
            bool col_ExtraideaId = false;
            bool col_Planuuid = false;
            bool col_CpcPlanId = false;
            bool col_Groupuuid = false;
            bool col_GroupId = false;
            bool col_IsNew = false;
            bool col_IsShadow = false;
            bool col_Tag = false;
            bool col_Pause = false;
            bool col_LocalState = false;
            bool col_PauseBackup = false;
            bool col_PauseTag = false;
            bool col_Description = false;
            bool col_DescriptionBackup = false;
            bool col_DescriptionTag = false;
            bool col_Status = false;
            bool col_Style = false;
            bool col_UpdateTime = false;
            bool col_CreateTime = false;
            bool col_DeviceType = false;

            // A null Columns maps every column. Otherwise only names the switch matches exactly,
            // case-sensitively, are set, and any other name is ignored.
            if (select.Columns == null)
            {
                col_Extraideauuid = true;
                col_ExtraideaId = true;
                col_Planuuid = true;
                col_CpcPlanId = true;
                col_Groupuuid = true;
                col_GroupId = true;
                col_IsNew = true;
                col_IsShadow = true;
                col_Tag = true;
                col_Pause = true;
                col_LocalState = true;
                col_PauseBackup = true;
                col_PauseTag = true;
                col_Description = true;
                col_DescriptionBackup = true;
                col_DescriptionTag = true;
                col_Status = true;
                col_Style = true;
                col_UpdateTime = true;
                col_CreateTime = true;
                col_DeviceType = true;
            }
            else
            {
                foreach (string column in select.Columns)
                {
                    switch (column)
                    {
                        case "Extraideauuid":
                            col_Extraideauuid = true;
                            break;
                        case "ExtraideaId":
                            col_ExtraideaId = true;
                            break;
                        case "Planuuid":
                            col_Planuuid = true;
                            break;
                        case "CpcPlanId":
                            col_CpcPlanId = true;
                            break;
                        case "Groupuuid":
                            col_Groupuuid = true;
                            break;
                        case "GroupId":
                            col_GroupId = true;
                            break;
                        case "IsNew":
                            col_IsNew = true;
                            break;
                        case "IsShadow":
                            col_IsShadow = true;
                            break;
                        case "Pause":
                            col_Pause = true;
                            break;
                        case "LocalState":
                            col_LocalState = true;
                            break;
                        case "PauseBackup":
                            col_PauseBackup = true;
                            break;
                        case "PauseTag":
                            col_PauseTag = true;
                            break;
                        case "Description":
                            col_Description = true;
                            break;
                        case "DescriptionBackup":
                            col_DescriptionBackup = true;
                            break;
                        case "DescriptionTag":
                            col_DescriptionTag = true;
                            break;
                        case "Status":
                            col_Status = true;
                            break;
                        case "Style":
                            col_Style = true;
                            break;
                        case "UpdateTime":
                            col_UpdateTime = true;
                            break;
                        case "CreateTime":
                            col_CreateTime = true;
                            break;
                        case "DeviceType":
                            col_DeviceType = true;
                            break;
                    }
                }
            }

            #endregion

            // GetSelect is given the SqlSelect and fills paraList with the parameters that belong
            // to the query text it returns.
            List<SQLiteParameter> paraList = new List<SQLiteParameter>();
            string queryString = DbTools.GetSelect(select, ref paraList);
            StringBuilder childQuery = new StringBuilder();

            var superCrownideas = new List<MSuperCrownidea>();
            var extraideas = new Dictionary<string, MSuperCrownidea>();
            var extraideauuids = new List<string>();
            var picsDict = new Dictionary<string, List<MSuperCrownideaPic>>();
            var subchainDict = new Dictionary<string, List<MSuperCrownideaSubchain>>();

            try
            {
                MyLog.DalSqlite.Print.Debug("Begin GetList");
                var conn = ManagerConnection.GetSQLiteConnection(key);

                // The parameters built by GetSelect are bound here, so values in the select's
                // conditions are not pasted into the SQL.
                using (SQLiteDataReader reader =
                    ManagerSqlite.GetSQLiteDataReader(key, queryString, paraList.ToArray())
                    )
                {
                    // The flags must agree with the columns the query actually returns: a flag set
                    // for a column the query did not select makes the reader's indexer throw, and
                    // the catch then returns an empty list.
                    while (reader != null && reader.Read())
                    {
                        MSuperCrownidea md = new MSuperCrownidea();

                        // Read without a flag test, so the query produced by GetSelect must always
                        // return Extraideauuid.
                        md.Extraideauuid = MyConvert.ToString(reader["Extraideauuid"]);

                        if (col_ExtraideaId)
                        {
                            md.ExtraideaId = MyConvert.ToLong(reader["ExtraideaId"]);
                        }

                        if (col_Planuuid)
                        {
                            md.Planuuid = MyConvert.ToString(reader["Planuuid"]);
                        }

                        if (col_CpcPlanId)
                        {
                            md.CpcPlanId = MyConvert.ToLong(reader["CpcPlanId"]);
                        }

                        if (col_Groupuuid)
                        {
                            md.Groupuuid = MyConvert.ToString(reader["Groupuuid"]);
                        }

                        if (col_GroupId)
                        {
                            md.GroupId = MyConvert.ToLong(reader["GroupId"]);
                        }

                        if (col_IsNew)
                        {
                            md.IsNew = MyConvert.ToShort(reader["IsNew"]);
                        }

                        if (col_IsShadow)
                        {
                            md.IsShadow = MyConvert.ToShort(reader["IsShadow"]);
                        }

                        if (col_Status)
                        {
                            // Enum fields are cast from their stored short value, as in GetList.
                            md.Status = (StatusAll) MyConvert.ToShort(reader["Status"]);
                        }

                        if (col_Style)
                        {
                            md.Style = (SuperCrownideaStyle) MyConvert.ToShort(reader["Style"]);
                        }

                        if (col_Tag)
                        {
                            md.Tag = (OnlineType) MyConvert.ToShort(reader["Tag"]);
                        }

                        if (col_LocalState)
                        {
                            md.LocalState = (ErrorCode) MyConvert.ToShort(reader["LocalState"]);
                        }

                        if (col_DeviceType)
                        {
                            md.DeviceType = MyConvert.ToShort(reader["DeviceType"]);
                        }

                        if (col_Description)
                        {
                            md.Description = MyConvert.ToString(reader["Description"]);
                        }

                        if (col_DescriptionTag)
                        {
                            md.DescriptionTag = (ColumnState) MyConvert.ToShort(reader["DescriptionTag"]);
                        }

                        if (col_DescriptionBackup)
                        {
                            md.DescriptionBackup = MyConvert.ToString(reader["DescriptionBackup"]);
                        }

                        if (col_Pause)
                        {
                            // Pause and PauseBackup are read as booleans through MyConvert.ToBool.
                            md.Pause = MyConvert.ToBool(reader["Pause"]);
                        }

                        if (col_PauseTag)
                        {
                            md.PauseTag = (ColumnState) MyConvert.ToShort(reader["PauseTag"]);
                        }

                        if (col_PauseBackup)
                        {
                            md.PauseBackup = MyConvert.ToBool(reader["PauseBackup"]);
                        }

                        if (col_CreateTime)
                        {
                            md.CreateTime = MyConvert.ToDateTime(reader["CreateTime"]);
                        }

                        if (col_UpdateTime)
                        {
                            md.UpdateTime = MyConvert.ToDateTime(reader["UpdateTime"]);
                        }

                        // Unlike GetList, a repeated Extraideauuid is skipped here, so the first
                        // row read wins and a join that repeats rows does not abort the load.
                        if (!extraideas.ContainsKey(md.Extraideauuid))
                        {
                            extraideas.Add(md.Extraideauuid, md);
                            extraideauuids.Add(md.Extraideauuid);
                        }
                    }
                }

                // Children are loaded in full, with every column, whatever main columns were
                // selected.
                childQuery = new StringBuilder("SELECT SuperCrownideaPic.* FROM [SuperCrownideaPic] ");
                childQuery.Append("WHERE Extraideauuid in (" + ToSqlInList(extraideauuids) + ")");


                // Pictures are grouped per Extraideauuid in read order.
                picsDict = new Dictionary<string, List<MSuperCrownideaPic>>();
                using (SQLiteDataReader reader =
                    ManagerSqlite.GetSQLiteDataReader(key, childQuery.ToString(), null)
                    )
                {
                    while (reader != null && reader.Read())
                    {
                        MSuperCrownideaPic md = new MSuperCrownideaPic();

                        md.Extraideauuid = MyConvert.ToString(reader["Extraideauuid"]);
                        md.Picuuid = MyConvert.ToString(reader["Picuuid"]);
                        md.PicId = MyConvert.ToLong(reader["PicId"]);
                        md.Pic = MyConvert.ToString(reader["Pic"]);
                        md.PicBackup = MyConvert.ToString(reader["PicBackup"]);
                        md.PicTag = (ColumnState) MyConvert.ToShort(reader["PicTag"]);
                        md.PicUrl = MyConvert.ToString(reader["PicUrl"]);
                        md.PicUrlBackup = MyConvert.ToString(reader["PicUrlBackup"]);
                        md.PicUrlTag = (ColumnState) MyConvert.ToShort(reader["PicUrlTag"]);
                        md.PicCdnUrl = MyConvert.ToString(reader["PicCdnUrl"]);
                        md.PicType = MyConvert.ToInt(reader["PicType"]);

                        if (!picsDict.ContainsKey(md.Extraideauuid))
                        {
                            picsDict.Add(md.Extraideauuid, new List<MSuperCrownideaPic>());
                        }
                        picsDict[md.Extraideauuid].Add(md);
                    }
                }

                childQuery = new StringBuilder("SELECT SuperCrownideaSubchain.* FROM [SuperCrownideaSubchain] ");
                childQuery.Append("WHERE Extraideauuid in (" + ToSqlInList(extraideauuids) + ")");


                subchainDict = new Dictionary<string, List<MSuperCrownideaSubchain>>();
                using (
                    SQLiteDataReader reader =
                        ManagerSqlite.GetSQLiteDataReader(key, childQuery.ToString(), null)
                    )
                {
                    while (reader != null && reader.Read())
                    {
                        MSuperCrownideaSubchain innerMd = new MSuperCrownideaSubchain();
                        innerMd.Extraideauuid = MyConvert.ToString(reader["Extraideauuid"]);
                        innerMd.Subchainuuid = MyConvert.ToString(reader["Subchainuuid"]);
                        innerMd.SubchainId = MyConvert.ToLong(reader["SubchainId"]);
                        innerMd.Name = MyConvert.ToString(reader["Name"]);
                        innerMd.NameBackup = MyConvert.ToString(reader["NameBackup"]);
                        innerMd.NameTag = (ColumnState) MyConvert.ToShort(reader["NameTag"]);
                        innerMd.Url = MyConvert.ToString(reader["Url"]);
                        innerMd.UrlBackup = MyConvert.ToString(reader["UrlBackup"]);
                        innerMd.UrlTag = (ColumnState) MyConvert.ToShort(reader["UrlTag"]);
                        // Rank is cast to SupercrownideaSubchainRank as in GetList.
                        innerMd.Rank = (SupercrownideaSubchainRank) MyConvert.ToInt(reader["Rank"]);

                        if (subchainDict.ContainsKey(innerMd.Extraideauuid))
                        {
                            subchainDict[innerMd.Extraideauuid].Add(innerMd);
                        }
                        else
                        {
                            var subchainTemp = new List<MSuperCrownideaSubchain>();
                            subchainTemp.Add(innerMd);
                            subchainDict.Add(innerMd.Extraideauuid, subchainTemp);
                        }
                    }
                }

                //循环组装数据
                foreach (var keys in extraideauuids)
                {
                    if (picsDict.ContainsKey(keys))
                    {
                        extraideas[keys].PicList = picsDict[keys];
                    }

                    if (subchainDict.ContainsKey(keys))
                    {
                        extraideas[keys].SubchainList = subchainDict[keys];
                    }

                    superCrownideas.Add(extraideas[keys]);
                }
            }
            catch (Exception ex)
            {
                // Any failure is logged and swallowed, returning whatever has been assembled so
                // far.
                MyLog.DalSqlite.Print.Error(ex.Message);
            }
            finally
            {
                picsDict = null;
                subchainDict = null;
                extraideas = null;
                extraideauuids = null;
                childQuery = null;
            }
            return superCrownideas;
        }

        /// <summary>
        /// 获取超级皇冠创意数据
        /// <para>格式范例：根据【计划名称】，按【最近修改时间】降序排序，读取【前13条】数据</para>
        /// <code>
        /// "SELECT [SuperCrownidea].* FROM [SuperCrownidea] " +
        /// "INNER JOIN [Plan] " +
        /// "ON [SuperCrownidea].[planuuid] = [Plan].[planuuid] " +
        /// "AND [Plan].[Name] = '示例计划' " +
        /// "ORDER BY [SuperCrownidea].[updatetime] DESC LIMIT 13 OFFSET 0 "
        /// </code>
        /// </summary>
        /// <param name="key"></param>
        /// <param name="wheres">查询条件</param>
        /// <param name="sorts">排序方式</param>
        /// <param name="group">分组方式</param>
        /// <param name="limit">读取数量</param>
        /// <returns></returns>
        public List<MSuperCrownidea> GetList(DBKey key, List<SqlWhere> wheres, List<SqlSort> sorts, SqlGroup group,
                                             SqlLimit limit)
        {
            // Builds a WHERE clause with bound parameters from the SqlWhere list through
            // DbTools.GetWhere, then shares the private GetList, so values are bound rather than
            // pasted.
            StringBuilder sb = new StringBuilder();
            var paras = new List<SQLiteParameter>();
            DbTools.GetWhere(wheres, ref sb, ref paras);
            return GetList(key, sb.ToString(), sorts, group, limit, paras.ToArray());
        }

        /// <summary>
        /// 按所选列获取超级皇冠创意数据
        /// </summary>
        /// <param name="key"></param>
        /// <param name="select">查询列及条件</param>
        /// <param name="sorts">排序方式</param>
        /// <param name="group">分组方式</param>
        /// <param name="limit">读取数量</param>
        /// <returns></returns>
        public List<MSuperCrownidea> GetList(DBKey key, SqlSelect select, List<SqlSort> sorts, SqlGroup group,
                                             SqlLimit limit)
        {
            // The SqlSelect overload runs the same path as GetSelectList.
            return GetSelectList(key, select, sorts, group, limit);
        }

        /// <summary>
        /// 获取某个列的超级皇冠创意数据
        /// <para>格式范例：根据【计划名称】，按【最近修改时间】降序排序，读取【前13条】数据</para>
        /// <code>
        /// "SELECT [SuperCrownidea].* FROM [SuperCrownidea] " +
        /// "INNER JOIN [Plan] " +
        /// "ON [SuperCrownidea].[planuuid] = [Plan].[planuuid] " +
        /// "AND [Plan].[Name] = '示例计划' " +
        /// "ORDER BY [SuperCrownidea].[updatetime] DESC LIMIT 13 OFFSET 0 "
        /// </code>
        /// </summary>
        /// <param name="key"></param>
        /// <param name="wheres">查询条件</param>
        /// <param name="sorts">排序方式</param>
        /// <param name="group">分组方式</param>
        /// <param name="limit">读取数量</param>
        /// <param name="columns">所需列</param>
        /// <param name="subchainColumns">子链接 关联表 所需列</param>
        /// <param name="picColumns">图片 关联表 所需列</param>
        /// <returns></returns>
        public List<MSuperCrownidea> GetList(DBKey key, string wheres, List<SqlSort> sorts, SqlGroup group,
                                             SqlLimit limit, ESuperCrownidea[] columns,
                                             ESuperCrownideaSubchain[] subchainColumns,
                                             ESuperCrownideaPic[] picColumns)
        {
            // Selects only the requested main columns, or * when none are given, and copies only
            // those into each model. Children are always selected with *, but picColumns and
            // subchainColumns limit which of their fields are copied.
            StringBuilder queryString = new StringBuilder();
            var superCrownideas = new List<MSuperCrownidea>();
            var extraideas = new Dictionary<string, MSuperCrownidea>();
            var extraideauuids = new List<string>();
            var picsDict = new Dictionary<string, List<MSuperCrownideaPic>>();
            var subchainDict = new Dictionary<string, List<MSuperCrownideaSubchain>>();

            try
            {
                MyLog.DalSqlite.Print.Debug("Begin GetList");
                queryString.Append("SELECT ");
                bool col_Extraideauuid = false;
                bool col_ExtraideaId = false;
                bool col_Planuuid = false;
                bool col_CpcPlanId = false;
                bool col_Groupuuid = false;
                bool col_GroupId = false;
                bool col_IsNew = false;
                bool col_IsShadow = false;
                bool col_Tag = false;
                bool col_Status = false;
                bool col_Style = false;
                bool col_LocalState = false;
                bool col_Description = false;
                bool col_DescriptionTag = false;
                bool col_DescriptionBackup = false;
                bool col_Pause = false;
                bool col_PauseTag = false;
                bool col_PauseBackup = false;
                bool col_CreateTime = false;
                bool col_UpdateTime = false;
                bool col_DeviceType = false;
                if (columns == null || columns.Length == 0)
                {
                    // With no columns requested, every column is selected and every flag below is
                    // set.
                    queryString.Append("*");
                }
                else
                {
                    foreach (var column in columns)
                    {
                        // Each enum value becomes a column name through its string form; e.g.
                        // {ExtraideaId, Status} gives SELECT ExtraideaId,Status once the trailing
                        // comma is removed.
                        queryString.Append(column + ",");
                    }

                    if (queryString.ToString().EndsWith(","))
                        queryString.Remove(queryString.Length - 1, 1);
                }
                // Written [SuperCrownIdea] here; SQLite compares table names without regard to
                // case, so this is the same table the other queries read.
                queryString.Append(" FROM [SuperCrownIdea] ");
                // wheres follows FROM directly, so it must be empty or start with WHERE, and the
                // GROUP BY, ORDER BY and LIMIT strings come after it.
                queryString.Append(wheres);
                queryString.Append(DbTools.GroupToString(group)).Append(DbTools.SortToString(sorts)).Append(
                    DbTools.LimitToString(limit));

                #region Columns

                // The flags mirror the SELECT list. A requested value the switch does not list,
                // such as AuditFailedReason, is selected but never copied into the model.
                if ((columns == null) || columns.Length == 0)
                {
                    col_Extraideauuid = true;
                    col_ExtraideaId = true;
                    col_Planuuid = true;
                    col_CpcPlanId = true;
                    col_Groupuuid = true;
                    col_GroupId = true;
                    col_IsNew = true;
                    col_IsShadow = true;
                    col_Tag = true;
                    col_Status = true;
                    col_Style = true;
                    col_LocalState = true;
                    col_Description = true;
                    col_DescriptionTag = true;
                    col_DescriptionBackup = true;
                    col_Pause = true;
                    col_PauseTag = true;
                    col_PauseBackup = true;
                    col_CreateTime = true;
                    col_UpdateTime = true;
                    col_DeviceType = true;
                }
                else
                {
                    foreach (ESuperCrownidea column in columns)
                    {
                        switch (column)
                        {
                            case ESuperCrownidea.Extraideauuid:
                                col_Extraideauuid = true;
                                break;
                            case ESuperCrownidea.ExtraideaId:
                                col_ExtraideaId = true;
                                break;
                            case ESuperCrownidea.Planuuid:
                                col_Planuuid = true;
                                break;
                            case ESuperCrownidea.CpcPlanId:
                                col_CpcPlanId = true;
                                break;
                            case ESuperCrownidea.Groupuuid:
                                col_Groupuuid = true;
                                break;
                            case ESuperCrownidea.GroupId:
                                col_GroupId = true;
                                break;
                            case ESuperCrownidea.IsNew:
                                col_IsNew = true;
                                break;
                            case ESuperCrownidea.IsShadow:
                                col_IsShadow = true;
                                break;
                            case ESuperCrownidea.Tag:
                                col_Tag = true;
                                break;
                            case ESuperCrownidea.Status:
                                col_Status = true;
                                break;
                            case ESuperCrownidea.Style:
                                col_Style = true;
                                break;
                            case ESuperCrownidea.LocalState:
                                col_LocalState = true;
                                break;
                            case ESuperCrownidea.Description:
                                col_Description = true;
                                break;
                            case ESuperCrownidea.DescriptionTag:
                                col_DescriptionTag = true;
                                break;
                            case ESuperCrownidea.DescriptionBackup:
                                col_DescriptionBackup = true;
                                break;
                            case ESuperCrownidea.Pause:
                                col_Pause = true;
                                break;
                            case ESuperCrownidea.PauseTag:
                                col_PauseTag = true;
                                break;
                            case ESuperCrownidea.PauseBackup:
                                col_PauseBackup = true;
                                break;
                            case ESuperCrownidea.CreateTime:
                                col_CreateTime = true;
                                break;
                            case ESuperCrownidea.UpdateTime:
                                col_UpdateTime = true;
                                break;
                            case ESuperCrownidea.DeviceType:
                                col_DeviceType = true;
                                break;
                        }
                    }
                }

                #endregion

                var conn = ManagerConnection.GetSQLiteConnection(key);

                using (SQLiteDataReader reader =
                    ManagerSqlite.GetSQLiteDataReader(key, queryString.ToString(), null)
                    )
                {
                    while (reader != null && reader.Read())
                    {
                        MSuperCrownidea md = new MSuperCrownidea();

                        // Extraideauuid is read only when requested, yet it keys the dictionary at
                        // the end of the loop. A caller passing a column list must include it,
                        // because Dictionary.Add rejects a null key and the catch then returns an
                        // empty list.
                        if (col_Extraideauuid)
                        {
                            md.Extraideauuid = MyConvert.ToString(reader["Extraideauuid"]);
                        }

                        if (col_ExtraideaId)
                        {
                            md.ExtraideaId = MyConvert.ToLong(reader["ExtraideaId"]);
                        }

                        if (col_Planuuid)
                        {
                            md.Planuuid = MyConvert.ToString(reader["Planuuid"]);
                        }

                        if (col_CpcPlanId)
                        {
                            md.CpcPlanId = MyConvert.ToLong(reader["CpcPlanId"]);
                        }
                        if (col_Groupuuid)
                        {
                            md.Groupuuid = MyConvert.ToString(reader["Groupuuid"]);
                        }

                        if (col_GroupId)
                        {
                            md.GroupId = MyConvert.ToLong(reader["GroupId"]);
                        }

                        if (col_IsNew)
                        {
                            md.IsNew = MyConvert.ToShort(reader["IsNew"]);
                        }

                        if (col_IsShadow)
                        {
                            md.IsShadow = MyConvert.ToShort(reader["IsShadow"]);
                        }

                        if (col_Tag)
                        {
                            // The enum and boolean fields are converted exactly as in GetList;
                            // only the flag tests differ.
                            md.Tag = (OnlineType) MyConvert.ToShort(reader["Tag"]);
                        }

                        if (col_Status)
                        {
                            md.Status = (StatusAll) MyConvert.ToShort(reader["Status"]);
                        }

                        if (col_Style)
                        {
                            md.Style = (SuperCrownideaStyle) MyConvert.ToShort(reader["Style"]);
                        }

                        if (col_LocalState)
                        {
                            md.LocalState = (ErrorCode) MyConvert.ToShort(reader["LocalState"]);
                        }

                        if (col_Description)
                        {
                            md.Description = MyConvert.ToString(reader["Description"]);
                        }

                        if (col_DescriptionTag)
                        {
                            md.DescriptionTag = (ColumnState) MyConvert.ToShort(reader["DescriptionTag"]);
                        }

                        if (col_DescriptionBackup)
                        {
                            md.DescriptionBackup = MyConvert.ToString(reader["DescriptionBackup"]);
                        }

                        if (col_Pause)
                        {
                            md.Pause = MyConvert.ToBool(reader["Pause"]);
                        }
                        if (col_PauseTag)
                        {
                            md.PauseTag = (ColumnState) MyConvert.ToShort(reader["PauseTag"]);
                        }
                        if (col_PauseBackup)
                        {
                            md.PauseBackup = MyConvert.ToBool(reader["PauseBackup"]);
                        }

                        if (col_CreateTime)
                        {
                            md.CreateTime = MyConvert.ToDateTime(reader["CreateTime"]);
                        }
                        if (col_UpdateTime)
                        {
                            md.UpdateTime = MyConvert.ToDateTime(reader["UpdateTime"]);
                        }

                        if (col_DeviceType)
                        {
                            md.DeviceType = MyConvert.ToShort(reader["DeviceType"]);
                        }

                        // Add throws on a repeated uuid, which ends the load in the catch as in
                        // GetList.
                        extraideas.Add(md.Extraideauuid, md);
                        extraideauuids.Add(md.Extraideauuid);
                    }
                }
                //关联图片属性

                queryString = new StringBuilder("SELECT SuperCrownideaPic.* FROM [SuperCrownideaPic] ");
                queryString.Append("WHERE Extraideauuid in (" + ToSqlInList(extraideauuids) + ")");
                // Pictures are always selected with *; the flags only limit which properties are
                // copied. With no picColumns every flag starts true. With a list, every flag
                // starts false and the loop turns on each named one.
                bool allPicColumns = picColumns == null || picColumns.Length == 0;
                bool col_picuuid = allPicColumns;
                bool col_extraideauuid = allPicColumns;
                bool col_picId = allPicColumns;
                bool col_pic = allPicColumns;
                bool col_picbackup = allPicColumns;
                bool col_pictag = allPicColumns;
                bool col_picurl = allPicColumns;
                bool col_picurlbackup = allPicColumns;
                bool col_picurltag = allPicColumns;
                bool col_piccdnurl = allPicColumns;
                bool col_picType = allPicColumns;
                {
                    // The ?? guard lets the loop run over an empty array when picColumns is null,
                    // in which case every flag is already true.
                    foreach (var column in picColumns ?? new ESuperCrownideaPic[0])
                    {
                        switch (column)
                        {
                            case ESuperCrownideaPic.Picuuid:
                                col_picuuid = true;
                                break;
                            case ESuperCrownideaPic.Extraideauuid:
                                col_extraideauuid = true;
                                break;
                            case ESuperCrownideaPic.PicId:
                                col_picId = true;
                                break;
                            case ESuperCrownideaPic.Pic:
                                col_pic = true;
                                break;
                            case ESuperCrownideaPic.PicBackup:
                                col_picbackup = true;
                                break;
                            case ESuperCrownideaPic.PicTag:
                                col_pictag = true;
                                break;
                            case ESuperCrownideaPic.PicUrl:
                                col_picurl = true;
                                break;
                            case ESuperCrownideaPic.PicUrlBackup:
                                col_picurlbackup = true;
                                break;
                            case ESuperCrownideaPic.PicUrlTag:
                                col_picurltag = true;
                                break;
                            case ESuperCrownideaPic.PicCdnUrl:
                                col_piccdnurl = true;
                                break;
                            case ESuperCrownideaPic.PicType:
                                col_picType = true;
                                break;
                        }
                    }

                    picsDict = new Dictionary<string, List<MSuperCrownideaPic>>();
                    using (SQLiteDataReader reader =
                        ManagerSqlite.GetSQLiteDataReader(key, queryString.ToString(), null)
                        )
                    {
                        while (reader != null && reader.Read())
                        {
                            MSuperCrownideaPic md = new MSuperCrownideaPic();
                            // Extraideauuid is the grouping key for picsDict. If picColumns is
                            // given without it, the key stays null and the dictionary lookup
                            // throws, ending the load in the catch.
                            if (col_extraideauuid)
                            {
                                md.Extraideauuid = MyConvert.ToString(reader["Extraideauuid"]);
                            }
                            if (col_picuuid)
                            {
                                md.Picuuid = MyConvert.ToString(reader["Picuuid"]);
                            }
                            if (col_picId)
                            {
                                md.PicId = MyConvert.ToLong(reader["PicId"]);
                            }
                            if (col_pic)
                            {
                                md.Pic = MyConvert.ToString(reader["Pic"]);
                            }

                            if (col_picbackup)
                            {
                                md.PicBackup = MyConvert.ToString(reader["PicBackup"]);
                            }

                            if (col_pictag)
                            {
                                md.PicTag = (ColumnState) MyConvert.ToShort(reader["PicTag"]);
                            }

                            if (col_picurl)
                            {
                                md.PicUrl = MyConvert.ToString(reader["PicUrl"]);
                            }

                            if (col_picurlbackup)
                            {
                                md.PicUrlBackup = MyConvert.ToString(reader["PicUrlBackup"]);
                            }

                            if (col_picurltag)
                            {
                                md.PicUrlTag = (ColumnState) MyConvert.ToShort(reader["PicUrlTag"]);
                            }

                            if (col_piccdnurl)
                            {
                                md.PicCdnUrl = MyConvert.ToString(reader["PicCdnUrl"]);
                            }

                            if (col_picType)
                            {
                                md.PicType = MyConvert.ToInt(reader["PicType"]);
                            }

                            // Grouping by uuid mirrors the other overloads; only the set of copied
                            // fields differs.
                            if (picsDict.ContainsKey(md.Extraideauuid))
                            {
                                picsDict[md.Extraideauuid].Add(md);
                            }
                            else
                            {
                                var picsDictTemp = new List<MSuperCrownideaPic>();
                                picsDictTemp.Add(md);
                                picsDict.Add(md.Extraideauuid, picsDictTemp);
                            }
                        }
                    }
                }

                queryString = new StringBuilder("SELECT SuperCrownideaSubchain.* FROM [SuperCrownideaSubchain] ");
                queryString.Append("WHERE Extraideauuid in (" + ToSqlInList(extraideauuids) + ")");

                subchainDict = new Dictionary<string, List<MSuperCrownideaSubchain>>();
                // Subchains follow the same scheme as pictures: no list means every field, a list
                // means only the named ones, and Extraideauuid must be among them because it keys
                // subchainDict.
                bool allSubchainColumns = subchainColumns == null || subchainColumns.Length == 0;
                bool col2_Extraideauuid = allSubchainColumns;
                bool col2_Subchainuuid = allSubchainColumns;
                bool col2_Name = allSubchainColumns;
                bool col2_NameBackup = allSubchainColumns;
                bool col2_NameTag = allSubchainColumns;
                bool col2_Url = allSubchainColumns;
                bool col2_UrlBackup = allSubchainColumns;
                bool col2_UrlTag = allSubchainColumns;
                bool col2_SubchainId = allSubchainColumns;
                bool col2_Rank = allSubchainColumns;

                if ((subchainColumns != null) && subchainColumns.Length > 0)
                {
                    foreach (var column in subchainColumns)
                    {
                        switch (column)
                        {
                            case ESuperCrownideaSubchain.Extraideauuid:
                                col2_Extraideauuid = true;
                                break;
                            case ESuperCrownideaSubchain.Subchainuuid:
                                col2_Subchainuuid = true;
                                break;
                            case ESuperCrownideaSubchain.SubchainId:
                                col2_SubchainId = true;
                                break;
                            case ESuperCrownideaSubchain.Name:
                                col2_Name = true;
                                break;
                            case ESuperCrownideaSubchain.NameBackup:
                                col2_NameBackup = true;
                                break;
                            case ESuperCrownideaSubchain.NameTag:
                                col2_NameTag = true;
                                break;
                            case ESuperCrownideaSubchain.Url:
                                col2_Url = true;
                                break;
                            case ESuperCrownideaSubchain.UrlBackup:
                                col2_UrlBackup = true;
                                break;
                            case ESuperCrownideaSubchain.UrlTag:
                                col2_UrlTag = true;
                                break;
                            case ESuperCrownideaSubchain.Rank:
                                col2_Rank = true;
                                break;
                        }
                    }
                }
                using (
                    SQLiteDataReader reader =
                        ManagerSqlite.GetSQLiteDataReader(key, queryString.ToString(), null)
                    )
                {
                    while (reader != null && reader.Read())
                    {
                        MSuperCrownideaSubchain innerMd = new MSuperCrownideaSubchain();
                        if (col2_Extraideauuid)
                        {
                            innerMd.Extraideauuid = MyConvert.ToString(reader["Extraideauuid"]);
                        }

                        if (col2_Subchainuuid)
                        {
                            innerMd.Subchainuuid = MyConvert.ToString(reader["Subchainuuid"]);
                        }

                        if (col2_SubchainId)
                        {
                            innerMd.SubchainId = MyConvert.ToLong(reader["SubchainId"]);
                        }

                        if (col2_Name)
                        {
                            innerMd.Name = MyConvert.ToString(reader["Name"]);
                        }

                        if (col2_NameBackup)
                        {
                            innerMd.NameBackup = MyConvert.ToString(reader["NameBackup"]);
                        }

                        if (col2_NameTag)
                        {
                            innerMd.NameTag = (ColumnState) MyConvert.ToShort(reader["NameTag"]);
                        }

                        if (col2_Url)
                        {
                            innerMd.Url = MyConvert.ToString(reader["Url"]);
                        }

                        if (col2_UrlBackup)
                        {
                            innerMd.UrlBackup = MyConvert.ToString(reader["UrlBackup"]);
                        }

                        if (col2_UrlTag)
                        {
                            innerMd.UrlTag = (ColumnState) MyConvert.ToShort(reader["UrlTag"]);
                        }

                        if (col2_Rank)
                        {
                            // Rank is only copied when flagged; without it the model keeps its
                            // default rank value.
                            innerMd.Rank = (SupercrownideaSubchainRank) (MyConvert.ToInt(reader["Rank"]));
                        }

                        if (subchainDict.ContainsKey(innerMd.Extraideauuid))
                        {
                            subchainDict[innerMd.Extraideauuid].Add(innerMd);
                        }
                        else
                        {
                            var subchainTemp = new List<MSuperCrownideaSubchain>();
                            subchainTemp.Add(innerMd);
                            subchainDict.Add(innerMd.Extraideauuid, subchainTemp);
                        }
                    }
                }


                //循环组装数据
                foreach (var keys in extraideauuids)
                {
                    // Assembly keeps the main query's order and attaches child lists by uuid, as
                    // in the other overloads.
                    if (picsDict.ContainsKey(keys))
                    {
                        extraideas[keys].PicList = picsDict[keys];
                    }

                    if (subchainDict.ContainsKey(keys))
                    {
                        extraideas[keys].SubchainList = subchainDict[keys];
                    }

                    superCrownideas.Add(extraideas[keys]);
                }
            }
            catch (Exception ex)
            {
                // Failures are logged by message only and the partial list is returned.
                MyLog.DalSqlite.Print.Error(ex.Message);
            }
            finally
            {
                picsDict = null;
                subchainDict = null;
                extraideas = null;
                extraideauuids = null;
                queryString = null;
            }
            return superCrownideas;
        }

        /// <summary>
        /// 添加多条超级皇冠创意数据
        /// </summary>
        public List<MSuperCrownidea> Insert(DBKey key, List<MSuperCrownidea> list,
                                            AsyncCallback InsertAsyncCallbackEvent)
        {
            #region 无数据则返回

            // A null or empty list returns a new empty list without touching the database or
            // calling the callback.
            if (list == null || list.Count < 1)
            {
                return new List<MSuperCrownidea>();
            }

            #endregion

            MyLog.DalSqlite.Print.Debug("Begin Insert SuperCrownidea");

            // progress is reused for every callback: CurrentNumber counts inserted main rows and
            // Totality is the list size.
            var progress = new InsertAsyncCallbackEventResult
            {
                State = MyAsyncCallbackModel.StateType.开始统计,
                Totality = list.Count
            };

            //获取连接
            var conn = ManagerConnection.GetSQLiteConnection(key);

            // One transaction covers all three tables, and every command below runs on this same
            // connection. On failure the catch rolls it back, so an error on any row leaves none
            // of the batch stored.
            using (DbTransaction transaction = conn.BeginTransaction())
            {
                try
                {
                    // Collects each distinct group uuid touched by the batch for the recount after
                    // commit.
                    var groupuuids = new List<string>();
                    var superCrownideasqueryString = new StringBuilder();
                    var superCrownideaPicsqueryString = new StringBuilder();
                    var superCrownideasubchainqueryString = new StringBuilder();
                    // Column and parameter names come from enum member names, so renaming an enum
                    // member changes the SQL column it targets.
                    string __supercrownidea_extraideauuid = ESuperCrownidea.Extraideauuid.ToString();
                    string __supercrownidea_extraideaid = ESuperCrownidea.ExtraideaId.ToString();
                    string __supercrownidea_planuuid = ESuperCrownidea.Planuuid.ToString();
                    string __supercrownidea_cpcplanid = ESuperCrownidea.CpcPlanId.ToString();
                    string __supercrownidea_groupuuid = ESuperCrownidea.Groupuuid.ToString();
                    string __supercrownidea_groupid = ESuperCrownidea.GroupId.ToString();
                    string __supercrownidea_isnew = ESuperCrownidea.IsNew.ToString();
                    string __supercrownidea_isshadow = ESuperCrownidea.IsShadow.ToString();
                    string __supercrownidea_tag = ESuperCrownidea.Tag.ToString();
                    string __supercrownidea_localstate = ESuperCrownidea.LocalState.ToString();
                    string __supercrownidea_status = ESuperCrownidea.Status.ToString();
                    string __supercrownidea_style = ESuperCrownidea.Style.ToString();
                    string __supercrownidea_createtime = ESuperCrownidea.CreateTime.ToString();
                    string __supercrownidea_updatetime = ESuperCrownidea.UpdateTime.ToString();
                    string __supercrownidea_description = ESuperCrownidea.Description.ToString();
                    string __supercrownidea_descriptiontag = ESuperCrownidea.DescriptionTag.ToString();
                    string __supercrownidea_descriptionbackup = ESuperCrownidea.DescriptionBackup.ToString();
                    string __supercrownidea_pause = ESuperCrownidea.Pause.ToString();
                    string __supercrownidea_pausetag = ESuperCrownidea.PauseTag.ToString();
                    string __supercrownidea_pausebackup = ESuperCrownidea.PauseBackup.ToString();
                    string __supercrownidea_devicetype = ESuperCrownidea.DeviceType.ToString();
                    string __supercrownidea_auditfailedreason = ESuperCrownidea.AuditFailedReason.ToString();

                    // Picture column names come from ESuperCrownideaPic; the link column reuses
                    // the main table's Extraideauuid name.
                    string __supercrownideapic_picuuid = ESuperCrownideaPic.Picuuid.ToString();
                    string __supercrownideapic_picId = ESuperCrownideaPic.PicId.ToString();
                    string __supercrownideapic_pic = ESuperCrownideaPic.Pic.ToString();
                    string __supercrownideapic_picbackup = ESuperCrownideaPic.PicBackup.ToString();
                    string __supercrownideapic_pictag = ESuperCrownideaPic.PicTag.ToString();
                    string __supercrownideapic_picUrl = ESuperCrownideaPic.PicUrl.ToString();
                    string __supercrownideapic_picurlbackup = ESuperCrownideaPic.PicUrlBackup.ToString();
                    string __supercrownideapic_picurltag = ESuperCrownideaPic.PicUrlTag.ToString();
                    string __supercrownideapic_piccdnurl = ESuperCrownideaPic.PicCdnUrl.ToString();
                    string __supercrownideapic_picType = ESuperCrownideaPic.PicType.ToString();


                    // Subchain column names come from ESuperCrownideaSubchain.
                    string __supercrownideasubchain_subchainid = ESuperCrownideaSubchain.SubchainId.ToString();
                    string __supercrownideasubchain_subchainuuid = ESuperCrownideaSubchain.Subchainuuid.ToString();
                    string __supercrownideasubchain_name = ESuperCrownideaSubchain.Name.ToString();
                    string __supercrownideasubchain_namebackup = ESuperCrownideaSubchain.NameBackup.ToString();
                    string __supercrownideasubchain_nametag = ESuperCrownideaSubchain.NameTag.ToString();
                    string __supercrownideasubchain_url = ESuperCrownideaSubchain.Url.ToString();
                    string __supercrownideasubchain_urlbackup = ESuperCrownideaSubchain.UrlBackup.ToString();
                    string __supercrownideasubchain_urltag = ESuperCrownideaSubchain.UrlTag.ToString();
                    string __supercrownideasubchain_rank = ESuperCrownideaSubchain.Rank.ToString();

                    //supercrownideasubchain表
                    superCrownideasubchainqueryString.Append("INSERT INTO [SuperCrownideaSubchain] (");
                    // The subchain insert has one named parameter per column; the column list and
                    // the VALUES list must stay in the same order.
                    superCrownideasubchainqueryString.Append(__supercrownidea_extraideauuid + ",");
                    superCrownideasubchainqueryString.Append(__supercrownideasubchain_subchainid + ",");
                    superCrownideasubchainqueryString.Append(__supercrownideasubchain_subchainuuid + ",");
                    superCrownideasubchainqueryString.Append(__supercrownideasubchain_name + ",");
                    superCrownideasubchainqueryString.Append(__supercrownideasubchain_namebackup + ",");
                    superCrownideasubchainqueryString.Append(__supercrownideasubchain_nametag + ",");
                    superCrownideasubchainqueryString.Append(__supercrownideasubchain_url + ",");
                    superCrownideasubchainqueryString.Append(__supercrownideasubchain_urlbackup + ",");
                    superCrownideasubchainqueryString.Append(__supercrownideasubchain_urltag + ",");
                    superCrownideasubchainqueryString.Append(__supercrownideasubchain_rank);
                    superCrownideasubchainqueryString.Append(") VALUES (");
                    superCrownideasubchainqueryString.Append("@" + __supercrownidea_extraideauuid + ",");
                    superCrownideasubchainqueryString.Append("@" + __supercrownideasubchain_subchainid + ",");
                    superCrownideasubchainqueryString.Append("@" + __supercrownideasubchain_subchainuuid + ",");
                    superCrownideasubchainqueryString.Append("@" + __supercrownideasubchain_name + ",");
                    superCrownideasubchainqueryString.Append("@" + __supercrownideasubchain_namebackup + ",");
                    superCrownideasubchainqueryString.Append("@" + __supercrownideasubchain_nametag + ",");
                    superCrownideasubchainqueryString.Append("@" + __supercrownideasubchain_url + ",");
                    superCrownideasubchainqueryString.Append("@" + __supercrownideasubchain_urlbackup + ",");
                    superCrownideasubchainqueryString.Append("@" + __supercrownideasubchain_urltag + ",");
                    superCrownideasubchainqueryString.Append("@" + __supercrownideasubchain_rank);
                    superCrownideasubchainqueryString.Append(");");

                    // One prepared command is reused for every subchain of every model; only
                    // parameter values change between executions.
                    using (SQLiteCommand cmd = new SQLiteCommand())
                    {
                        cmd.Connection = conn;
                        cmd.CommandText = superCrownideasubchainqueryString.ToString();
                        cmd.Parameters.Add(new SQLiteParameter(__supercrownidea_extraideauuid));
                        cmd.Parameters.Add(new SQLiteParameter(__supercrownideasubchain_subchainid));
                        cmd.Parameters.Add(new SQLiteParameter(__supercrownideasubchain_subchainuuid));
                        cmd.Parameters.Add(new SQLiteParameter(__supercrownideasubchain_name));
                        cmd.Parameters.Add(new SQLiteParameter(__supercrownideasubchain_namebackup));
                        cmd.Parameters.Add(new SQLiteParameter(__supercrownideasubchain_nametag));
                        cmd.Parameters.Add(new SQLiteParameter(__supercrownideasubchain_url));
                        cmd.Parameters.Add(new SQLiteParameter(__supercrownideasubchain_urlbackup));
                        cmd.Parameters.Add(new SQLiteParameter(__supercrownideasubchain_urltag));
                        cmd.Parameters.Add(new SQLiteParameter(__supercrownideasubchain_rank));
                        cmd.Prepare();
                        // This pass visits every main model, even those without subchains, and
                        // gives a new Extraideauuid to any that lack one before the null check.
                        // The picture and main-row inserts run later and read the same uuid, so
                        // all three tables share one key per model.
                        foreach (var listBean in list)
                        {
                            if (string.IsNullOrEmpty(listBean.Extraideauuid))
                            {
                                listBean.Extraideauuid = UUIDGenerator.NewUUID(key, UUIDGeneratorType.SuperCrownidea);
                            }
                            // A model with no SubchainList keeps the uuid just assigned but
                            // inserts no subchain rows.
                            if (listBean.SubchainList == null) continue;
                            foreach (var innerBean in listBean.SubchainList)
                            {
                                // listBean.Extraideauuid was filled just above, so the model's own
                                // uuid is bound, linking the subchain to its main row.
                                cmd.Parameters[__supercrownidea_extraideauuid].Value = string.IsNullOrEmpty(listBean.Extraideauuid)
                                        ? UUIDGenerator.NewUUID(key, UUIDGeneratorType.SuperCrownidea)
                                        : listBean.Extraideauuid;
                                cmd.Parameters[__supercrownideasubchain_subchainid].Value = innerBean.SubchainId;
                                // A subchain without Subchainuuid gets a fresh DbTools.NewGuid
                                // value for the stored row only; the model is not updated, so
                                // callers do not see that generated uuid.
                                cmd.Parameters[__supercrownideasubchain_subchainuuid].Value = string.IsNullOrEmpty(innerBean.Subchainuuid)
                                        ? DbTools.NewGuid()
                                        : innerBean.Subchainuuid;
                                cmd.Parameters[__supercrownideasubchain_name].Value = innerBean.Name;
                                cmd.Parameters[__supercrownideasubchain_namebackup].Value = innerBean.NameBackup;
                                cmd.Parameters[__supercrownideasubchain_nametag].Value = (int) innerBean.NameTag;
                                // Url passes through MyTools.GetFormatUrl before storing, while
                                // UrlBackup is stored unchanged. NameTag, UrlTag and Rank are
                                // stored as ints.
                                cmd.Parameters[__supercrownideasubchain_url].Value = MyTools.GetFormatUrl(innerBean.Url);
                                cmd.Parameters[__supercrownideasubchain_urlbackup].Value = innerBean.UrlBackup;
                                cmd.Parameters[__supercrownideasubchain_urltag].Value = (int) innerBean.UrlTag;
                                cmd.Parameters[__supercrownideasubchain_rank].Value = (int) innerBean.Rank;
                                cmd.ExecuteNonQuery();
                            }
                        }
                    }

                    //supercrownideapic表
                    superCrownideaPicsqueryString.Append("INSERT INTO [SuperCrownideaPic] (");
                    // The picture insert follows the same pattern, with column and VALUES lists in
                    // matching order.
                    superCrownideaPicsqueryString.Append(__supercrownidea_extraideauuid + ",");
                    superCrownideaPicsqueryString.Append(__supercrownideapic_picId + ",");
                    superCrownideaPicsqueryString.Append(__supercrownideapic_picuuid + ",");
                    superCrownideaPicsqueryString.Append(__supercrownideapic_pic + ",");
                    superCrownideaPicsqueryString.Append(__supercrownideapic_picbackup + ",");
                    superCrownideaPicsqueryString.Append(__supercrownideapic_pictag + ",");
                    superCrownideaPicsqueryString.Append(__supercrownideapic_picUrl + ",");
                    superCrownideaPicsqueryString.Append(__supercrownideapic_picurlbackup + ",");
                    superCrownideaPicsqueryString.Append(__supercrownideapic_picurltag + ",");
                    superCrownideaPicsqueryString.Append(__supercrownideapic_piccdnurl + ",");
                    superCrownideaPicsqueryString.Append(__supercrownideapic_picType);
                    superCrownideaPicsqueryString.Append(") VALUES (");
                    superCrownideaPicsqueryString.Append("@" + __supercrownidea_extraideauuid + ",");
                    superCrownideaPicsqueryString.Append("@" + __supercrownideapic_picId + ",");
                    superCrownideaPicsqueryString.Append("@" + __supercrownideapic_picuuid + ",");
                    superCrownideaPicsqueryString.Append("@" + __supercrownideapic_pic + ",");
                    superCrownideaPicsqueryString.Append("@" + __supercrownideapic_picbackup + ",");
                    superCrownideaPicsqueryString.Append("@" + __supercrownideapic_pictag + ",");
                    superCrownideaPicsqueryString.Append("@" + __supercrownideapic_picUrl + ",");
                    superCrownideaPicsqueryString.Append("@" + __supercrownideapic_picurlbackup + ",");
                    superCrownideaPicsqueryString.Append("@" + __supercrownideapic_picurltag + ",");
                    superCrownideaPicsqueryString.Append("@" + __supercrownideapic_piccdnurl + ",");
                    superCrownideaPicsqueryString.Append("@" + __supercrownideapic_picType);
                    superCrownideaPicsqueryString.Append(");");
                    // A separate command runs once per picture of every model; models without a
                    // PicList are skipped.
                    using (SQLiteCommand cmd = new SQLiteCommand())
                    {
                        cmd.Connection = conn;
                        cmd.CommandText = superCrownideaPicsqueryString.ToString();
                        cmd.Parameters.Add(new SQLiteParameter(__supercrownidea_extraideauuid));
                        cmd.Parameters.Add(new SQLiteParameter(__supercrownideapic_picId));
                        cmd.Parameters.Add(new SQLiteParameter(__supercrownideapic_picuuid));
                        cmd.Parameters.Add(new SQLiteParameter(__supercrownideapic_pic));
                        cmd.Parameters.Add(new SQLiteParameter(__supercrownideapic_picbackup));
                        cmd.Parameters.Add(new SQLiteParameter(__supercrownideapic_pictag));
                        cmd.Parameters.Add(new SQLiteParameter(__supercrownideapic_picUrl));
                        cmd.Parameters.Add(new SQLiteParameter(__supercrownideapic_picurlbackup));
                        cmd.Parameters.Add(new SQLiteParameter(__supercrownideapic_picurltag));
                        cmd.Parameters.Add(new SQLiteParameter(__supercrownideapic_piccdnurl));
                        cmd.Parameters.Add(new SQLiteParameter(__supercrownideapic_picType));
                        foreach (var listBean in list)
                        {
                            if (listBean.PicList == null) continue;
                            foreach (var innerBean in listBean.PicList)
                            {
                                // By this pass every model already has an Extraideauuid from the
                                // subchain pass, so pictures link to the same main row.
                                cmd.Parameters[__supercrownidea_extraideauuid].Value = string.IsNullOrEmpty(listBean.Extraideauuid)
                                        ? UUIDGenerator.NewUUID(key, UUIDGeneratorType.SuperCrownidea)
                                        : listBean.Extraideauuid;
                                cmd.Parameters[__supercrownideapic_picId].Value = innerBean.PicId;
                                // A missing Picuuid gets a new DbTools.NewGuid value for the
                                // stored row only; the model keeps its empty value.
                                cmd.Parameters[__supercrownideapic_picuuid].Value = string.IsNullOrEmpty(innerBean.Picuuid)
                                        ? DbTools.NewGuid()
                                        : innerBean.Picuuid;
                                cmd.Parameters[__supercrownideapic_pic].Value = innerBean.Pic;
                                cmd.Parameters[__supercrownideapic_picbackup].Value = innerBean.PicBackup;
                                cmd.Parameters[__supercrownideapic_pictag].Value = (int) innerBean.PicTag;
                                // PicUrl is formatted with GetFormatUrl; PicUrlBackup and
                                // PicCdnUrl are stored as given, and the tags are stored as ints.
                                cmd.Parameters[__supercrownideapic_picUrl].Value =
                                        MyTools.GetFormatUrl(innerBean.PicUrl);
                                cmd.Parameters[__supercrownideapic_picurlbackup].Value = innerBean.PicUrlBackup;
                                cmd.Parameters[__supercrownideapic_picurltag].Value = (int) innerBean.PicUrlTag;
                                cmd.Parameters[__supercrownideapic_piccdnurl].Value = innerBean.PicCdnUrl;
                                cmd.Parameters[__supercrownideapic_picType].Value = innerBean.PicType;
                                cmd.ExecuteNonQuery();
                            }
                        }
                    }

                    //supercrownidea表
                    superCrownideasqueryString.Append("INSERT INTO [SuperCrownidea] (");
                    // The main-row insert comes last. Its column list and VALUES list must stay in
                    // the same order, while the parameter collection below is looked up by name,
                    // so its order does not matter.
                    superCrownideasqueryString.Append(__supercrownidea_extraideauuid + ",");
                    superCrownideasqueryString.Append(__supercrownidea_extraideaid + ",");
                    superCrownideasqueryString.Append(__supercrownidea_planuuid + ",");
                    superCrownideasqueryString.Append(__supercrownidea_cpcplanid + ",");
                    superCrownideasqueryString.Append(__supercrownidea_groupuuid + ",");
                    superCrownideasqueryString.Append(__supercrownidea_groupid + ",");
                    superCrownideasqueryString.Append(__supercrownidea_isnew + ",");
                    superCrownideasqueryString.Append(__supercrownidea_isshadow + ",");
                    superCrownideasqueryString.Append(__supercrownidea_tag + ",");
                    superCrownideasqueryString.Append(__supercrownidea_localstate + ",");
                    superCrownideasqueryString.Append(__supercrownidea_status + ",");
                    superCrownideasqueryString.Append(__supercrownidea_style + ",");
                    superCrownideasqueryString.Append(__supercrownidea_description + ",");
                    superCrownideasqueryString.Append(__supercrownidea_descriptiontag + ",");
                    superCrownideasqueryString.Append(__supercrownidea_descriptionbackup + ",");
                    superCrownideasqueryString.Append(__supercrownidea_pause + ",");
                    superCrownideasqueryString.Append(__supercrownidea_pausetag + ",");
                    superCrownideasqueryString.Append(__supercrownidea_pausebackup + ",");
                    superCrownideasqueryString.Append(__supercrownidea_createtime + ",");
                    superCrownideasqueryString.Append(__supercrownidea_updatetime + ",");
                    superCrownideasqueryString.Append(__supercrownidea_auditfailedreason + ",");
                    superCrownideasqueryString.Append(__supercrownidea_devicetype);
                    superCrownideasqueryString.Append(") VALUES (");
                    superCrownideasqueryString.Append("@" + __supercrownidea_extraideauuid + ",");
                    superCrownideasqueryString.Append("@" + __supercrownidea_extraideaid + ",");
                    superCrownideasqueryString.Append("@" + __supercrownidea_planuuid + ",");
                    superCrownideasqueryString.Append("@" + __supercrownidea_cpcplanid + ",");
                    superCrownideasqueryString.Append("@" + __supercrownidea_groupuuid + ",");
                    superCrownideasqueryString.Append("@" + __supercrownidea_groupid + ",");
                    superCrownideasqueryString.Append("@" + __supercrownidea_isnew + ",");
                    superCrownideasqueryString.Append("@" + __supercrownidea_isshadow + ",");
                    superCrownideasqueryString.Append("@" + __supercrownidea_tag + ",");
                    superCrownideasqueryString.Append("@" + __supercrownidea_localstate + ",");
                    superCrownideasqueryString.Append("@" + __supercrownidea_status + ",");
                    superCrownideasqueryString.Append("@" + __supercrownidea_style + ",");
                    superCrownideasqueryString.Append("@" + __supercrownidea_description + ",");
                    superCrownideasqueryString.Append("@" + __supercrownidea_descriptiontag + ",");
                    superCrownideasqueryString.Append("@" + __supercrownidea_descriptionbackup + ",");
                    superCrownideasqueryString.Append("@" + __supercrownidea_pause + ",");
                    superCrownideasqueryString.Append("@" + __supercrownidea_pausetag + ",");
                    superCrownideasqueryString.Append("@" + __supercrownidea_pausebackup + ",");
                    superCrownideasqueryString.Append("@" + __supercrownidea_createtime + ",");
                    superCrownideasqueryString.Append("@" + __supercrownidea_updatetime + ",");
                    superCrownideasqueryString.Append("@" + __supercrownidea_auditfailedreason + ",");
                    superCrownideasqueryString.Append("@" + __supercrownidea_devicetype);
                    superCrownideasqueryString.Append(");");

                    using (SQLiteCommand cmd = new SQLiteCommand())
                    {
                        cmd.Connection = conn;
                        cmd.CommandText = superCrownideasqueryString.ToString();
                        cmd.Parameters.Add(new SQLiteParameter(__supercrownidea_extraideauuid));
                        cmd.Parameters.Add(new SQLiteParameter(__supercrownidea_groupuuid));
                        cmd.Parameters.Add(new SQLiteParameter(__supercrownidea_planuuid));
                        cmd.Parameters.Add(new SQLiteParameter(__supercrownidea_cpcplanid));
                        cmd.Parameters.Add(new SQLiteParameter(__supercrownidea_groupid));
                        cmd.Parameters.Add(new SQLiteParameter(__supercrownidea_extraideaid));
                        cmd.Parameters.Add(new SQLiteParameter(__supercrownidea_isnew));
                        cmd.Parameters.Add(new SQLiteParameter(__supercrownidea_isshadow));
                        cmd.Parameters.Add(new SQLiteParameter(__supercrownidea_tag));
                        cmd.Parameters.Add(new SQLiteParameter(__supercrownidea_localstate));
                        cmd.Parameters.Add(new SQLiteParameter(__supercrownidea_status));
                        cmd.Parameters.Add(new SQLiteParameter(__supercrownidea_style));
                        cmd.Parameters.Add(new SQLiteParameter(__supercrownidea_description));
                        cmd.Parameters.Add(new SQLiteParameter(__supercrownidea_descriptiontag));
                        cmd.Parameters.Add(new SQLiteParameter(__supercrownidea_descriptionbackup));
                        cmd.Parameters.Add(new SQLiteParameter(__supercrownidea_pause));
                        cmd.Parameters.Add(new SQLiteParameter(__supercrownidea_pausetag));
                        cmd.Parameters.Add(new SQLiteParameter(__supercrownidea_pausebackup));
                        cmd.Parameters.Add(new SQLiteParameter(__supercrownidea_createtime));
                        cmd.Parameters.Add(new SQLiteParameter(__supercrownidea_updatetime));
                        cmd.Parameters.Add(new SQLiteParameter(__supercrownidea_auditfailedreason));
                        cmd.Parameters.Add(new SQLiteParameter(__supercrownidea_devicetype));
                        // One prepared command is reused for each main row.
                        cmd.Prepare();
                        foreach (var listBean in list)
                        {
                            // Every model already carries its uuid from the subchain pass, so the
                            // main row gets the same key as its children.
                            cmd.Parameters[__supercrownidea_extraideauuid].Value =
                                    string.IsNullOrEmpty(listBean.Extraideauuid)
                                            ? UUIDGenerator.NewUUID(key, UUIDGeneratorType.SuperCrownidea)
                                            : listBean.Extraideauuid;
                            cmd.Parameters[__supercrownidea_groupuuid].Value = listBean.Groupuuid;
                            cmd.Parameters[__supercrownidea_planuuid].Value = listBean.Planuuid;
                            cmd.Parameters[__supercrownidea_cpcplanid].Value = listBean.CpcPlanId;
                            cmd.Parameters[__supercrownidea_groupid].Value = listBean.GroupId;
                            cmd.Parameters[__supercrownidea_extraideaid].Value = listBean.ExtraideaId;
                            // IsNew is derived from Tag and the model's own IsNew is ignored: it
                            // is 1 when Tag is 新增待上线 or 修改待上线, else 0. Example: a model with Tag
                            // 修改待上线 and IsNew 0 is stored with IsNew 1.
                            cmd.Parameters[__supercrownidea_isnew].Value =
                                ((listBean.Tag == OnlineType.新增待上线 || listBean.Tag == OnlineType.修改待上线) ? 1 : 0);
                            // The enum and numeric fields are stored as ints; Pause and
                            // PauseBackup are bound as booleans.
                            cmd.Parameters[__supercrownidea_isshadow].Value = (int) listBean.IsShadow;
                            cmd.Parameters[__supercrownidea_tag].Value = (int) listBean.Tag;
                            cmd.Parameters[__supercrownidea_localstate].Value = (int) listBean.LocalState;
                            cmd.Parameters[__supercrownidea_status].Value = (int) listBean.Status;
                            cmd.Parameters[__supercrownidea_style].Value = (int) listBean.Style;
                            cmd.Parameters[__supercrownidea_description].Value = listBean.Description;
                            cmd.Parameters[__supercrownidea_descriptiontag].Value = (int) listBean.DescriptionTag;
                            cmd.Parameters[__supercrownidea_descriptionbackup].Value = listBean.DescriptionBackup;
                            cmd.Parameters[__supercrownidea_pause].Value = listBean.Pause;
                            cmd.Parameters[__supercrownidea_pausetag].Value = (int) listBean.PauseTag;
                            cmd.Parameters[__supercrownidea_pausebackup].Value = listBean.PauseBackup;
                            // Timestamps are bound as the model holds them; nothing here sets
                            // CreateTime or UpdateTime.
                            cmd.Parameters[__supercrownidea_createtime].Value = listBean.CreateTime;
                            cmd.Parameters[__supercrownidea_updatetime].Value = listBean.UpdateTime;
                            cmd.Parameters[__supercrownidea_auditfailedreason].Value = listBean.AuditFailedReason;
                            cmd.Parameters[__supercrownidea_devicetype].Value = listBean.DeviceType;
                            cmd.ExecuteNonQuery();
                            if (InsertAsyncCallbackEvent != null)
                            {
                                // A callback fires every 5000 inserted main rows: with 12000 rows
                                // it fires at 5000 and 10000, and the completion callback after
                                // commit reports 12000. Without a callback CurrentNumber stays
                                // unchanged until it is set to Totality at the end.
                                if (++progress.CurrentNumber%5000 == 0)
                                {
                                    InsertAsyncCallbackEvent(new MyAsyncResult(progress));
                                }
                            }
                            // List.Contains keeps each group uuid once, e.g. 3 models in groups A,
                            // A, B give [A, B].
                            if (!groupuuids.Contains(listBean.Groupuuid))
                            {
                                groupuuids.Add(listBean.Groupuuid);
                            }
                        }
                    }

                    MyLog.DalSqlite.Print.Debug("Commit Insert SuperCrownidea");
                    // Commit comes before the recounts so DOther sees the new rows; the recounts
                    // and the completion callback run only after the data is stored.
                    transaction.Commit();
                    MyLog.DalSqlite.Print.Debug("End Insert SuperCrownidea");

                    #region 更新

                    if ((groupuuids != null) && groupuuids.Count > 0)
                    {
                        //更新本项中的 LocalState_state tag_state
                        DOther.UpdateLocalStateCount(key, groupuuids);
                        // Both recounts get the same distinct group list; what they write is up to
                        // DOther.
                        DOther.UpdateTagCount(key, groupuuids);
                    }

                    #endregion

                    #region 事件通知

                    progress.State = MyAsyncCallbackModel.StateType.完成;
                    // On completion the count is forced to Totality, so the final callback always
                    // reports the full list size.
                    progress.CurrentNumber = progress.Totality;

                    if (InsertAsyncCallbackEvent != null)
                    {
                        InsertAsyncCallbackEvent(new MyAsyncResult(progress));
                    }

                    #endregion
                }
                catch (Exception ex)
                {
                    MyLog.DalSqlite.Print.Debug("Rollback Insert SuperCrownidea", ex);
                    // On failure the batch is rolled back and the callback gets an error state.
                    // Only a message containing "database or disk is full" is rethrown. Any other
                    // error is swallowed and the method still returns list, whose models may now
                    // carry generated Extraideauuid values that were never stored.
                    transaction.Rollback();

                    #region 事件通知

                    progress.State = MyAsyncCallbackModel.StateType.出现错误;
                    if (InsertAsyncCallbackEvent != null)
                    {
                        InsertAsyncCallbackEvent(new MyAsyncResult(progress));
                    }
                    if (ex.Message.Contains("database or disk is full"))
                    {
                        throw ex;
                    }

                    #endregion
                }

            }
            // The input list is returned, so callers can read the Extraideauuid values assigned
            // during the subchain pass.
            return list;
        }

        /// <summary>
        /// 批量更新超级皇冠创意
        /// </summary>
        public void Update(DBKey key, List<MSuperCrownidea> list, DeviceType devicetype,
                           AsyncCallback UpdateAsyncCallbackEvent)
        {
            #region 无数据则返回

            // A null or empty list returns at once, with no callback and no transaction.
            if (list == null || list.Count < 1)
            {
                return;
            }

            #endregion
            MyLog.DalSqlite.Print.Warn("Begin Update SuperCrownidea");

            var progress = new UpdateAsyncCallbackEvnetResult();

            var msuperCrownidea = list.Find(r => r.IsShadow == 0);
            // The progress kind comes from the first model only: its IsShadow picks the plain or
            // immediately variant, and devicetype picks pc or mobile. Convert.ToBoolean maps 0 to
            // false and any other value to true, so a mixed list is reported under the first
            // model's kind.
            var isShadow = Convert.ToBoolean(list[0].IsShadow);
            if (!isShadow)
            {
                progress.Tag = devicetype == DeviceType.计算机
                    ? EnumUpdateQualityProgressType.update_supercrownidea_pc
                    : EnumUpdateQualityProgressType.update_supercrownidea_mobile;
            }
            else
            {
                progress.Tag = devicetype == DeviceType.计算机
                    ? EnumUpdateQualityProgressType.update_supercrownidea_pc_immediately
                    : EnumUpdateQualityProgressType.update_supercrownidea_mobile_immediately;
            }
            progress.State = MyAsyncCallbackModel.StateType.开始统计;
            // Totality is the number of main models; child rows are not counted.
            progress.Totality = list.Count;

            var conn = ManagerConnection.GetSQLiteConnection(key);

            // Locking the connection object serialises this method with Delete, which locks the
            // same object, so their transactions on one connection do not interleave.
            lock (conn)
            {
            using (DbTransaction transaction = conn.BeginTransaction())
            {
                try
                {
                    // Distinct group uuids of the batch, used for the recounts after commit.
                    var groupuuids = new List<string>();

                    string __supercrownidea_extraideauuid = ESuperCrownidea.Extraideauuid.ToString();
                    string __supercrownidea_extraideaid = ESuperCrownidea.ExtraideaId.ToString();
                    string __supercrownidea_planuuid = ESuperCrownidea.Planuuid.ToString();
                    string __supercrownidea_cpcplanid = ESuperCrownidea.CpcPlanId.ToString();
                    string __supercrownidea_groupuuid = ESuperCrownidea.Groupuuid.ToString();
                    string __supercrownidea_groupid = ESuperCrownidea.GroupId.ToString();
                    string __supercrownidea_isnew = ESuperCrownidea.IsNew.ToString();
                    string __supercrownidea_isshadow = ESuperCrownidea.IsShadow.ToString();
                    string __supercrownidea_tag = ESuperCrownidea.Tag.ToString();
                    string __supercrownidea_localstate = ESuperCrownidea.LocalState.ToString();
                    string __supercrownidea_status = ESuperCrownidea.Status.ToString();
                    string __supercrownidea_style = ESuperCrownidea.Style.ToString();
                    string __supercrownidea_createtime = ESuperCrownidea.CreateTime.ToString();
                    string __supercrownidea_updatetime = ESuperCrownidea.UpdateTime.ToString();
                    string __supercrownidea_description = ESuperCrownidea.Description.ToString();
                    string __supercrownidea_descriptiontag = ESuperCrownidea.DescriptionTag.ToString();
                    string __supercrownidea_descriptionbackup = ESuperCrownidea.DescriptionBackup.ToString();
                    string __supercrownidea_pause = ESuperCrownidea.Pause.ToString();
                    string __supercrownidea_pausetag = ESuperCrownidea.PauseTag.ToString();
                    string __supercrownidea_pausebackup = ESuperCrownidea.PauseBackup.ToString();
                    string __supercrownidea_devicetype = ESuperCrownidea.DeviceType.ToString();
                    string __supercrownidea_auditfailedreason = ESuperCrownidea.AuditFailedReason.ToString();

                    string __supercrownideapic_picuuid = ESuperCrownideaPic.Picuuid.ToString();
                    string __supercrownideapic_picId = ESuperCrownideaPic.PicId.ToString();
                    string __supercrownideapic_pic = ESuperCrownideaPic.Pic.ToString();
                    string __supercrownideapic_picbackup = ESuperCrownideaPic.PicBackup.ToString();
                    string __supercrownideapic_pictag = ESuperCrownideaPic.PicTag.ToString();
                    string __supercrownideapic_picUrl = ESuperCrownideaPic.PicUrl.ToString();
                    string __supercrownideapic_picurlbackup = ESuperCrownideaPic.PicUrlBackup.ToString();
                    string __supercrownideapic_picurltag = ESuperCrownideaPic.PicUrlTag.ToString();
                    string __supercrownideapic_piccdnurl = ESuperCrownideaPic.PicCdnUrl.ToString();
                    string __supercrownideapic_picType = ESuperCrownideaPic.PicType.ToString();


                    string __supercrownideasubchain_subchainid =
                        ESuperCrownideaSubchain.SubchainId.ToString();
                    string __supercrownideasubchain_subchainuuid =
                        ESuperCrownideaSubchain.Subchainuuid.ToString();
                    string __supercrownideasubchain_name = ESuperCrownideaSubchain.Name.ToString();
                    string __supercrownideasubchain_namebackup =
                        ESuperCrownideaSubchain.NameBackup.ToString();
                    string __supercrownideasubchain_nametag =
                        ESuperCrownideaSubchain.NameTag.ToString();
                    string __supercrownideasubchain_url = ESuperCrownideaSubchain.Url.ToString();
                    string __supercrownideasubchain_urlbackup =
                        ESuperCrownideaSubchain.UrlBackup.ToString();
                    string __supercrownideasubchain_urltag =
                        ESuperCrownideaSubchain.UrlTag.ToString();
                    string __supercrownideasubchain_rank = ESuperCrownideaSubchain.Rank.ToString();
                    //supercrownideasubchain表
                    var superCrownideaSubchainqueryString = new StringBuilder();
                    // Subchain update: EnabledColumnSet supplies one SET fragment per column. Each
                    // column also gets a name_Enabled parameter below, carrying the model's
                    // IsEnabled flag for that column. A trailing comma left by the fragments is
                    // trimmed before WHERE.
                    superCrownideaSubchainqueryString.Append("UPDATE [SuperCrownideaSubchain] SET ");
                    superCrownideaSubchainqueryString.Append(DbTools.EnabledColumnSet(__supercrownideasubchain_subchainid));
                    superCrownideaSubchainqueryString.Append(DbTools.EnabledColumnSet(__supercrownideasubchain_name));
                    superCrownideaSubchainqueryString.Append(DbTools.EnabledColumnSet(__supercrownideasubchain_namebackup));
                    superCrownideaSubchainqueryString.Append(DbTools.EnabledColumnSet(__supercrownideasubchain_nametag));
                    superCrownideaSubchainqueryString.Append(DbTools.EnabledColumnSet(__supercrownideasubchain_url));
                    superCrownideaSubchainqueryString.Append(DbTools.EnabledColumnSet(__supercrownideasubchain_urlbackup));
                    superCrownideaSubchainqueryString.Append(DbTools.EnabledColumnSet(__supercrownideasubchain_urltag));
                    superCrownideaSubchainqueryString.Append(DbTools.EnabledColumnSet(__supercrownideasubchain_rank));
                    if (
                        superCrownideaSubchainqueryString.ToString()
                                                         .EndsWith(","))
                        superCrownideaSubchainqueryString.Remove(superCrownideaSubchainqueryString.Length - 1, 1);
                    // A subchain row is matched on both Extraideauuid and Subchainuuid, so both
                    // must identify an existing row.
                    superCrownideaSubchainqueryString.Append(" WHERE " + __supercrownidea_extraideauuid + "=@" +
                                                             __supercrownidea_extraideauuid);
                    superCrownideaSubchainqueryString.Append(" AND " + __supercrownideasubchain_subchainuuid + "=@" +
                                                             __supercrownideasubchain_subchainuuid);

                    var superCrownideaPicqueryString = new StringBuilder();
                    // The picture update is built the same way and matched on Extraideauuid and
                    // Picuuid.
                    superCrownideaPicqueryString.Append("UPDATE [SuperCrownideaPic] SET ");
                    superCrownideaPicqueryString.Append(DbTools.EnabledColumnSet(__supercrownideapic_picId));
                    superCrownideaPicqueryString.Append(DbTools.EnabledColumnSet(__supercrownideapic_pic));
                    superCrownideaPicqueryString.Append(DbTools.EnabledColumnSet(__supercrownideapic_picbackup));
                    superCrownideaPicqueryString.Append(DbTools.EnabledColumnSet(__supercrownideapic_pictag));
                    superCrownideaPicqueryString.Append(DbTools.EnabledColumnSet(__supercrownideapic_picUrl));
                    superCrownideaPicqueryString.Append(DbTools.EnabledColumnSet(__supercrownideapic_picurlbackup));
                    superCrownideaPicqueryString.Append(DbTools.EnabledColumnSet(__supercrownideapic_picurltag));
                    superCrownideaPicqueryString.Append(DbTools.EnabledColumnSet(__supercrownideapic_piccdnurl));
                    superCrownideaPicqueryString.Append(DbTools.EnabledColumnSet(__supercrownideapic_picType));
                    if (
                        superCrownideaPicqueryString.ToString()
                                                    .EndsWith(","))
                        superCrownideaPicqueryString.Remove(superCrownideaPicqueryString.Length - 1, 1);
                    superCrownideaPicqueryString.Append(" WHERE " + __supercrownidea_extraideauuid + "=@" +
                                                        __supercrownidea_extraideauuid);
                    superCrownideaPicqueryString.Append(" AND " + __supercrownideapic_picuuid + "=@" +
                                                        __supercrownideapic_picuuid);


                    using (SQLiteCommand cmd = new SQLiteCommand())
                    {
                        cmd.Connection = conn;
                        cmd.CommandText = superCrownideaSubchainqueryString.ToString();
                        // The value parameters come first and the _Enabled parameters after them;
                        // values are later set by name, so this order is not relied on.
                        cmd.Parameters.Add(new SQLiteParameter(__supercrownidea_extraideauuid));
                        cmd.Parameters.Add(new SQLiteParameter(__supercrownideasubchain_subchainuuid));
                        cmd.Parameters.Add(new SQLiteParameter(__supercrownideasubchain_subchainid));
                        cmd.Parameters.Add(new SQLiteParameter(__supercrownideasubchain_name));
                        cmd.Parameters.Add(new SQLiteParameter(__supercrownideasubchain_namebackup));
                        cmd.Parameters.Add(new SQLiteParameter(__supercrownideasubchain_nametag));
                        cmd.Parameters.Add(new SQLiteParameter(__supercrownideasubchain_url));
                        cmd.Parameters.Add(new SQLiteParameter(__supercrownideasubchain_urlbackup));
                        cmd.Parameters.Add(new SQLiteParameter(__supercrownideasubchain_urltag));
                        cmd.Parameters.Add(new SQLiteParameter(__supercrownideasubchain_rank));
                        // The subchain key columns Extraideauuid and Subchainuuid get no _Enabled
                        // parameter, since they appear only in the WHERE clause.
                        foreach (string name in new string[] { __supercrownideasubchain_subchainid, __supercrownideasubchain_name, __supercrownideasubchain_namebackup, __supercrownideasubchain_nametag, __supercrownideasubchain_url, __supercrownideasubchain_urlbackup, __supercrownideasubchain_urltag, __supercrownideasubchain_rank })
                        {
                            cmd.Parameters.Add(new SQLiteParameter(name + "_Enabled"));
                        }
                        // The command is prepared once and reused for every subchain of every
                        // model.
                        cmd.Prepare();

                        foreach (var listBean in list) //superCrownideaSubchain表
                        {
                            // Models with no subchains cause no subchain statement.
                            if ((listBean.SubchainList != null) && listBean.SubchainList.Count > 0)
                            {
                                foreach (var innerBean in listBean.SubchainList)
                                {
                                    // All parameters are reset to null before each row, so no
                                    // value carries over from the previous subchain. A key whose
                                    // IsEnabled flag is false stays null, and a comparison with
                                    // NULL is never true in SQL, so the WHERE then matches no row
                                    // and that subchain is left untouched.
                                    foreach (SQLiteParameter p in cmd.Parameters) p.Value = null;
                                    if (innerBean.IsEnabled_Extraideauuid)
                                    {
                                        cmd.Parameters[__supercrownidea_extraideauuid].Value =
                                            string.IsNullOrEmpty(innerBean.Extraideauuid)
                                                ? UUIDGenerator.NewUUID(key, UUIDGeneratorType.SuperCrownidea)
                                                : innerBean.Extraideauuid;
                                    }
                                    // Subchainuuid is bound as given, without generating a new
                                    // one, because it must name an existing row.
                                    if (innerBean.IsEnabled_Subchainuuid)
                                    {
                                        cmd.Parameters[__supercrownideasubchain_subchainuuid].Value =
                                            innerBean.Subchainuuid;
                                    }
                                    if (innerBean.IsEnabled_SubchainId)
                                    {
                                        cmd.Parameters[__supercrownideasubchain_subchainid].Value =
                                            innerBean.SubchainId;
                                    }
                                    if (innerBean.IsEnabled_Name)
                                    {
                                        cmd.Parameters[__supercrownideasubchain_name].Value = innerBean.Name;
                                    }
                                    if (innerBean.IsEnabled_NameBackup)
                                    {
                                        cmd.Parameters[__supercrownideasubchain_namebackup].Value =
                                            innerBean.NameBackup;
                                    }
                                    if (innerBean.IsEnabled_NameTag)
                                    {
                                        cmd.Parameters[__supercrownideasubchain_nametag].Value = innerBean.NameTag;
                                    }
                                    if (innerBean.IsEnabled_Url)
                                    {
                                        // Url is formatted with GetFormatUrl, as in Insert.
                                        cmd.Parameters[__supercrownideasubchain_url].Value =
                                            MyTools.GetFormatUrl(innerBean.Url);
                                    }
                                    if (innerBean.IsEnabled_UrlBackup)
                                    {
                                        cmd.Parameters[__supercrownideasubchain_urlbackup].Value =
                                            innerBean.UrlBackup;
                                    }
                                    if (innerBean.IsEnabled_UrlTag)
                                    {
                                        cmd.Parameters[__supercrownideasubchain_urltag].Value = innerBean.UrlTag;
                                    }
                                    if (innerBean.IsEnabled_Rank)
                                    {
                                        cmd.Parameters[__supercrownideasubchain_rank].Value = innerBean.Rank;
                                    }
                                    // Each _Enabled parameter receives the bool flag for its
                                    // column, set after the values, so it applies to this row
                                    // only.
                                    cmd.Parameters[__supercrownideasubchain_subchainid + "_Enabled"].Value = innerBean.IsEnabled_SubchainId;
                                    cmd.Parameters[__supercrownideasubchain_name + "_Enabled"].Value = innerBean.IsEnabled_Name;
                                    cmd.Parameters[__supercrownideasubchain_namebackup + "_Enabled"].Value = innerBean.IsEnabled_NameBackup;
                                    cmd.Parameters[__supercrownideasubchain_nametag + "_Enabled"].Value = innerBean.IsEnabled_NameTag;
                                    cmd.Parameters[__supercrownideasubchain_url + "_Enabled"].Value = innerBean.IsEnabled_Url;
                                    cmd.Parameters[__supercrownideasubchain_urlbackup + "_Enabled"].Value = innerBean.IsEnabled_UrlBackup;
                                    cmd.Parameters[__supercrownideasubchain_urltag + "_Enabled"].Value = innerBean.IsEnabled_UrlTag;
                                    cmd.Parameters[__supercrownideasubchain_rank + "_Enabled"].Value = innerBean.IsEnabled_Rank;
                                    // One execution per subchain; the number of affected rows is
                                    // not checked.
                                    cmd.ExecuteNonQuery();
                                }
                            }
                        }
                    }
                    //superCrownideaPic表
                    using (SQLiteCommand cmd = new SQLiteCommand())
                    {
                        cmd.Connection = conn;
                        cmd.CommandText = superCrownideaPicqueryString.ToString();
                        // The picture command follows the subchain pattern with its own key pair.
                        cmd.Parameters.Add(new SQLiteParameter(__supercrownidea_extraideauuid));
                        cmd.Parameters.Add(new SQLiteParameter(__supercrownideapic_picuuid));
                        cmd.Parameters.Add(new SQLiteParameter(__supercrownideapic_picId));
                        cmd.Parameters.Add(new SQLiteParameter(__supercrownideapic_pic));
                        cmd.Parameters.Add(new SQLiteParameter(__supercrownideapic_picbackup));
                        cmd.Parameters.Add(new SQLiteParameter(__supercrownideapic_pictag));
                        cmd.Parameters.Add(new SQLiteParameter(__supercrownideapic_picUrl));
                        cmd.Parameters.Add(new SQLiteParameter(__supercrownideapic_picurlbackup));
                        cmd.Parameters.Add(new SQLiteParameter(__supercrownideapic_picurltag));
                        cmd.Parameters.Add(new SQLiteParameter(__supercrownideapic_piccdnurl));
                        cmd.Parameters.Add(new SQLiteParameter(__supercrownideapic_picType));
                        foreach (string name in new string[] { __supercrownideapic_picId, __supercrownideapic_pic, __supercrownideapic_picbackup, __supercrownideapic_pictag, __supercrownideapic_picUrl, __supercrownideapic_picurlbackup, __supercrownideapic_picurltag, __supercrownideapic_piccdnurl, __supercrownideapic_picType })
                        {
                            cmd.Parameters.Add(new SQLiteParameter(name + "_Enabled"));
                        }
                        cmd.Prepare();
                        foreach (var listBean in list)
                        {
                            if ((listBean.PicList != null) && listBean.PicList.Count > 0)
                            {
                                foreach (var innerBean in listBean.PicList)
                                {
                                    // Same per-row reset and key rule as for subchains: a picture
                                    // whose Extraideauuid or Picuuid flag is off matches no row.
                                    foreach (SQLiteParameter p in cmd.Parameters) p.Value = null;
                                    if (innerBean.IsEnabled_Extraideauuid)
                                    {
                                        cmd.Parameters[__supercrownidea_extraideauuid].Value =
                                            string.IsNullOrEmpty(innerBean.Extraideauuid)
                                                ? UUIDGenerator.NewUUID(key, UUIDGeneratorType.SuperCrownidea)
                                                : innerBean.Extraideauuid;
                                    }
                                    // Picuuid is bound as given and must name an existing picture
                                    // row.
                                    if (innerBean.IsEnabled_Picuuid)
                                    {
                                        cmd.Parameters[__supercrownideapic_picuuid].Value = innerBean.Picuuid;
                                    }
                                    if (innerBean.IsEnabled_PicId)
                                    {
                                        cmd.Parameters[__supercrownideapic_picId].Value = innerBean.PicId;
                                    }
                                    if (innerBean.IsEnabled_Pic)
                                    {
                                        cmd.Parameters[__supercrownideapic_pic].Value = innerBean.Pic;
                                    }
                                    if (innerBean.IsEnabled_PicBackup)
                                    {
                                        cmd.Parameters[__supercrownideapic_picbackup].Value = innerBean.PicBackup;
                                    }
                                    if (innerBean.IsEnabled_PicTag)
                                    {
                                        cmd.Parameters[__supercrownideapic_pictag].Value = innerBean.PicTag;
                                    }
                                    if (innerBean.IsEnabled_PicUrl)
                                    {
                                        // PicUrl is formatted with GetFormatUrl as in Insert; the
                                        // other picture fields are bound as the model holds them.
                                        cmd.Parameters[__supercrownideapic_picUrl].Value =
                                            MyTools.GetFormatUrl(innerBean.PicUrl);
                                    }
                                    if (innerBean.IsEnabled_PicUrlBackup)
                                    {
                                        cmd.Parameters[__supercrownideapic_picurlbackup].Value =
                                            innerBean.PicUrlBackup;
                                    }
                                    if (innerBean.IsEnabled_PicUrlTag)
                                    {
                                        cmd.Parameters[__supercrownideapic_picurltag].Value = innerBean.PicUrlTag;
                                    }
                                    if (innerBean.IsEnabled_PicCdnUrl)
                                    {
                                        cmd.Parameters[__supercrownideapic_piccdnurl].Value = innerBean.PicCdnUrl;
                                    }
                                    if (innerBean.IsEnabled_PicType)
                                    {
                                        cmd.Parameters[__supercrownideapic_picType].Value = innerBean.PicType;
                                    }
                                    // The _Enabled values mirror the model's IsEnabled flags for
                                    // the non-key picture columns.
                                    cmd.Parameters[__supercrownideapic_picId + "_Enabled"].Value = innerBean.IsEnabled_PicId;
                                    cmd.Parameters[__supercrownideapic_pic + "_Enabled"].Value = innerBean.IsEnabled_Pic;
                                    cmd.Parameters[__supercrownideapic_picbackup + "_Enabled"].Value = innerBean.IsEnabled_PicBackup;
                                    cmd.Parameters[__supercrownideapic_pictag + "_Enabled"].Value = innerBean.IsEnabled_PicTag;
                                    cmd.Parameters[__supercrownideapic_picUrl + "_Enabled"].Value = innerBean.IsEnabled_PicUrl;
                                    cmd.Parameters[__supercrownideapic_picurlbackup + "_Enabled"].Value = innerBean.IsEnabled_PicUrlBackup;
                                    cmd.Parameters[__supercrownideapic_picurltag + "_Enabled"].Value = innerBean.IsEnabled_PicUrlTag;
                                    cmd.Parameters[__supercrownideapic_piccdnurl + "_Enabled"].Value = innerBean.IsEnabled_PicCdnUrl;
                                    cmd.Parameters[__supercrownideapic_picType + "_Enabled"].Value = innerBean.IsEnabled_PicType;
                                    cmd.ExecuteNonQuery();
                                }
                            }
                        }
                    }
                    //supercrownidea表  
                    foreach (var listBean in list)
                    {
                        // Each main row gets its own statement, built from only the columns whose
                        // IsEnabled flag is set, so the SQL text can differ per row. Example: with
                        // only IsEnabled_Tag and IsEnabled_UpdateTime set it reads UPDATE
                        // [SuperCrownidea] SET Tag=@Tag,UpdateTime=@UpdateTime WHERE
                        // Extraideauuid=@Extraideauuid;
                        var sb = new StringBuilder();
                        var paras = new List<SQLiteParameter>();
                        sb.Append("UPDATE [SuperCrownidea] SET ");
                        // Extraideauuid is always bound for the WHERE, whatever its IsEnabled
                        // flag, and never appears in SET.
                        paras.Add(new SQLiteParameter
                        {
                            ParameterName = __supercrownidea_extraideauuid,
                            Value = listBean.Extraideauuid
                        });
                        // Each enabled column appends "name=@name," and adds a parameter with the
                        // same name; the last comma is trimmed after all columns.
                        if (listBean.IsEnabled_ExtraideaId)
                        {
                            sb.Append(__supercrownidea_extraideaid + "=@" + __supercrownidea_extraideaid + ",");
                            paras.Add(new SQLiteParameter
                            {
                                ParameterName = __supercrownidea_extraideaid,
                                Value = listBean.ExtraideaId
                            });
                        }

                        if (listBean.IsEnabled_Planuuid)
                        {
                            sb.Append(__supercrownidea_planuuid + "=@" + __supercrownidea_planuuid + ",");
                            paras.Add(new SQLiteParameter
                            {
                                ParameterName = __supercrownidea_planuuid,
                                Value = listBean.Planuuid
                            });
                        }
                        if (listBean.IsEnabled_CpcPlanId)
                        {
                            sb.Append(__supercrownidea_cpcplanid + "=@" + __supercrownidea_cpcplanid + ",");
                            paras.Add(new SQLiteParameter
                            {
                                ParameterName = __supercrownidea_cpcplanid,
                                Value = listBean.CpcPlanId
                            });
                        }
                        if (listBean.IsEnabled_Groupuuid)
                        {
                            sb.Append(__supercrownidea_groupuuid + "=@" + __supercrownidea_groupuuid + ",");
                            paras.Add(new SQLiteParameter
                            {
                                ParameterName = __supercrownidea_groupuuid,
                                Value = listBean.Groupuuid
                            });
                        }
                        if (listBean.IsEnabled_GroupId)
                        {
                            sb.Append(__supercrownidea_groupid + "=@" + __supercrownidea_groupid + ",");
                            paras.Add(new SQLiteParameter
                            {
                                ParameterName = __supercrownidea_groupid,
                                Value = listBean.GroupId
                            });
                        }
                        if (listBean.IsEnabled_IsNew)
                        {
                            sb.Append(__supercrownidea_isnew + "=@" + __supercrownidea_isnew + ",");
                            paras.Add(new SQLiteParameter
                            {
                                ParameterName = __supercrownidea_isnew,
                                Value = listBean.IsNew
                            });
                        }
                        if (listBean.IsEnabled_IsShadow)
                        {
                            sb.Append(__supercrownidea_isshadow + "=@" + __supercrownidea_isshadow + ",");
                            paras.Add(new SQLiteParameter
                            {
                                ParameterName = __supercrownidea_isshadow,
                                Value = listBean.IsShadow
                            });
                        }
                        if (listBean.IsEnabled_Tag)
                        {
                            sb.Append(__supercrownidea_tag + "=@" + __supercrownidea_tag + ",");
                            // Enum columns are cast to int before binding, matching how Insert
                            // stores them.
                            paras.Add(new SQLiteParameter
                            {
                                ParameterName = __supercrownidea_tag,
                                Value = (int) listBean.Tag
                            });
                        }

                        if (listBean.IsEnabled_LocalState)
                        {
                            sb.Append(__supercrownidea_localstate + "=@" + __supercrownidea_localstate + ",");
                            paras.Add(new SQLiteParameter
                            {
                                ParameterName = __supercrownidea_localstate,
                                Value = (int) listBean.LocalState
                            });
                        }
                        if (listBean.IsEnabled_Status)
                        {
                            sb.Append(__supercrownidea_status + "=@" + __supercrownidea_status + ",");
                            paras.Add(new SQLiteParameter
                            {
                                ParameterName = __supercrownidea_status,
                                Value = (int) listBean.Status
                            });
                        }
                        if (listBean.IsEnabled_Style)
                        {
                            sb.Append(__supercrownidea_style + "=@" + __supercrownidea_style + ",");
                            paras.Add(new SQLiteParameter
                            {
                                ParameterName = __supercrownidea_style,
                                Value = (int) listBean.Style
                            });
                        }
                        // AuditFailedReason can be updated here, though Insert is the only other
                        // place in this class that writes it.
                        if (listBean.IsEnabled_AuditFailedReason)
                        {
                            sb.Append(__supercrownidea_auditfailedreason + "=@" + __supercrownidea_auditfailedreason + ",");
                            paras.Add(new SQLiteParameter
                            {
                                ParameterName = __supercrownidea_auditfailedreason,
                                Value = listBean.AuditFailedReason
                            });
                        }
                        if (listBean.IsEnabled_Description)
                        {
                            sb.Append(__supercrownidea_description + "=@" + __supercrownidea_description + ",");
                            paras.Add(new SQLiteParameter
                            {
                                ParameterName = __supercrownidea_description,
                                Value = listBean.Description
                            });
                        }
                        if (listBean.IsEnabled_DescriptionTag)
                        {
                            sb.Append(__supercrownidea_descriptiontag + "=@" + __supercrownidea_descriptiontag + ",");
                            paras.Add(new SQLiteParameter
                            {
                                ParameterName = __supercrownidea_descriptiontag,
                                Value = (int) listBean.DescriptionTag
                            });
                        }
                        if (listBean.IsEnabled_DescriptionBackup)
                        {
                            sb.Append(__supercrownidea_descriptionbackup + "=@" + __supercrownidea_descriptionbackup +
                                      ",");
                            paras.Add(new SQLiteParameter
                            {
                                ParameterName = __supercrownidea_descriptionbackup,
                                Value = listBean.DescriptionBackup
                            });
                        }
                        if (listBean.IsEnabled_Pause)
                        {
                            sb.Append(__supercrownidea_pause + "=@" + __supercrownidea_pause + ",");
                            paras.Add(new SQLiteParameter
                            {
                                ParameterName = __supercrownidea_pause,
                                Value = listBean.Pause
                            });
                        }
                        if (listBean.IsEnabled_PauseTag)
                        {
                            sb.Append(__supercrownidea_pausetag + "=@" + __supercrownidea_pausetag + ",");
                            paras.Add(new SQLiteParameter
                            {
                                ParameterName = __supercrownidea_pausetag,
                                Value = (int) listBean.PauseTag
                            });
                        }
                        if (listBean.IsEnabled_PauseBackup)
                        {
                            sb.Append(__supercrownidea_pausebackup + "=@" + __supercrownidea_pausebackup + ",");
                            paras.Add(new SQLiteParameter
                            {
                                ParameterName = __supercrownidea_pausebackup,
                                Value = listBean.PauseBackup
                            });
                        }
                        if (listBean.IsEnabled_CreateTime)
                        {
                            sb.Append(__supercrownidea_createtime + "=@" + __supercrownidea_createtime + ",");
                            paras.Add(new SQLiteParameter
                            {
                                ParameterName = __supercrownidea_createtime,
                                Value = listBean.CreateTime
                            });
                        }
                        if (listBean.IsEnabled_UpdateTime)
                        {
                            sb.Append(__supercrownidea_updatetime + "=@" + __supercrownidea_updatetime + ",");
                            paras.Add(new SQLiteParameter
                            {
                                ParameterName = __supercrownidea_updatetime,
                                Value = listBean.UpdateTime
                            });
                        }
                        if (listBean.IsEnabled_DeviceType)
                        {
                            sb.Append(__supercrownidea_devicetype + "=@" + __supercrownidea_devicetype + ",");
                            paras.Add(new SQLiteParameter
                            {
                                ParameterName = __supercrownidea_devicetype,
                                Value = listBean.DeviceType
                            });
                        }
                        // hasSet is true when at least one column was appended. A model with no
                        // enabled main column skips the statement but still counts toward progress
                        // and still adds its group uuid.
                        bool hasSet = sb.ToString().EndsWith(",");
                        if (hasSet)
                            sb.Remove(sb.Length - 1, 1);
                        // The WHERE is appended after the trim, so the SET list never ends in a
                        // comma.
                        sb.Append(" WHERE " + __supercrownidea_extraideauuid + "=@" + __supercrownidea_extraideauuid);
                        sb.Append(";");
                        if (hasSet)
                            ManagerSqlite.ExecuteNonQuery(key, sb.ToString(), paras.ToArray());
                        if (UpdateAsyncCallbackEvent != null)
                        {
                            // A callback fires every 1000 main rows here, versus every 5000 in
                            // Insert; e.g. 2500 rows fire at 1000 and 2000 before the completion
                            // callback.
                            if (++progress.CurrentNumber%1000 == 0)
                            {
                                UpdateAsyncCallbackEvent(new MyAsyncResult(progress));
                            }
                        }
                        // listBean.Groupuuid is read even when IsEnabled_Groupuuid is false, so
                        // the model must still carry its group uuid for the recount.
                        if (!groupuuids.Contains(listBean.Groupuuid))
                        {
                            groupuuids.Add(listBean.Groupuuid);
                        }
                    }
                    MyLog.DalSqlite.Print.Warn("Commit Update SuperCrownidea");
                    // Commit comes after all three tables are written; the recounts run after it.
                    transaction.Commit();
                    MyLog.DalSqlite.Print.Warn("End Update SuperCrownidea");

                    #region 事件通知

                    progress.State = MyAsyncCallbackModel.StateType.完成;
                    progress.CurrentNumber = progress.Totality;

                    // The completion callback runs before the recounts here, the reverse of
                    // Insert.
                    if (UpdateAsyncCallbackEvent != null)
                    {
                        UpdateAsyncCallbackEvent(new MyAsyncResult(progress));
                    }

                    #endregion
                    #region 更新

                    // groupuuids holds one entry per distinct group among the updated models.
                    if ((groupuuids != null) && groupuuids.Count > 0)
                    {
                        //更新本项中的 localState tag
                        DOther.UpdateLocalStateCount(key, groupuuids);
                        DOther.UpdateTagCount(key, groupuuids);
                    }

                    #endregion
                }
                catch (Exception ex)
                {
                    MyLog.DalSqlite.Print.Debug("Rollback Update SuperCrownidea", ex);
                    // Rollback is called on this transaction and the error is not rethrown, so
                    // callers learn of the failure only through the callback's error state.
                    transaction.Rollback();

                    progress.State = MyAsyncCallbackModel.StateType.出现错误;
                    if (UpdateAsyncCallbackEvent != null)
                    {
                        UpdateAsyncCallbackEvent(new MyAsyncResult(progress));
                    }
                }
                finally
                {
                    // Clearing list only drops the local reference; the caller's list is
                    // unchanged.
                    list = null;
                }
            }
            }

        }

        /// <summary>
        /// 根据条件删除超级皇冠创意，以及关联的 子链接，图片 数据
        /// </summary>
        /// <param name="key"></param>
        /// <param name="wheres">条件</param>
        public void Delete(DBKey key, string wheres, AsyncCallback DeleteAsyncCallbackEvnet)
        {
            MyLog.DalSqlite.Print.Debug("Begin Delete SuperCrownidea");
            // Totality is never assigned in this method, so the completion callback reports
            // whatever the result type starts with.
            var progress = new DeleteAsyncCallbackEvnetResult();

            var conn = ManagerConnection.GetSQLiteConnection(key);

            progress.State = MyAsyncCallbackModel.StateType.开始统计;

            // Locks the same connection object as Update, so a delete never interleaves with an
            // update batch on this connection.
            lock (conn)
            {
            using (DbTransaction transaction = conn.BeginTransaction())
            {
                StringBuilder sb = new StringBuilder();
                StringBuilder sbSubchain = new StringBuilder();
                StringBuilder sbPic = new StringBuilder();

                try
                {
                    // wheres is pasted after DELETE FROM SuperCrownidea. When it is null or empty,
                    // the main and both child deletes have no WHERE and clear all three tables.
                    sb.Append("DELETE FROM SuperCrownidea ").Append(wheres);
                    sbSubchain.Append("DELETE FROM SuperCrownideaSubchain ");
                    sbPic.Append("DELETE FROM SuperCrownideaPic ");
                    if (!string.IsNullOrEmpty(wheres))
                    {
                        // Child rows are chosen by a subquery on SuperCrownidea with the same
                        // wheres, so they must be deleted while the main rows still exist. That is
                        // why pictures and subchains are deleted first and the main rows last.
                        sbSubchain.Append(" WHERE Extraideauuid IN (SELECT Extraideauuid FROM SuperCrownidea ").Append(
                            wheres).Append(")");
                        sbPic.Append(" WHERE Extraideauuid IN (SELECT Extraideauuid FROM SuperCrownidea ").Append(
                            wheres).Append(")");
                    }
                    var groupuuids = new List<string>(); //将要更新的 localState、 tag 的广告组id
                    // Group uuids are read before the deletes for the same reason: afterwards no
                    // main row remains to report them. A null wheres skips this and no recount
                    // runs; an empty string reads every group. GetDistinctGroupUuids returns null
                    // on error, which the null check below tolerates.
                    if (wheres != null)
                    {
                        groupuuids = GetDistinctGroupUuids(key, wheres); //先获取要更新的组id
                    }
                    //删除图片
                    ManagerSqlite.ExecuteNonQuery(key, sbPic.ToString(), null);
                    //删除子链接
                    ManagerSqlite.ExecuteNonQuery(key, sbSubchain.ToString(), null);
                    //删除超级皇冠创意
                    ManagerSqlite.ExecuteNonQuery(key, sb.ToString(), null);
                    MyLog.DalSqlite.Print.Debug("Commit Delete SuperCrownidea");
                    // Commit follows the three deletes; the recounts then see the rows already
                    // gone.
                    transaction.Commit();
                    MyLog.DalSqlite.Print.Debug("End Delete SuperCrownidea");
                    #region 事件通知

                    progress.State = MyAsyncCallbackModel.StateType.完成;
                    // CurrentNumber is set to Totality so the completion report shows a finished
                    // count.
                    progress.CurrentNumber = progress.Totality;
                    // Recounts run only for groups that had rows matching wheres.
                    if ((groupuuids != null) && groupuuids.Count > 0)
                    {
                        //更新本项中的 localState、 tag
                        DOther.UpdateLocalStateCount(key, groupuuids);
                        DOther.UpdateTagCount(key, groupuuids);
                    }
                    if (DeleteAsyncCallbackEvnet != null)
                    {
                        DeleteAsyncCallbackEvnet(new MyAsyncResult(progress));
                    }

                    #endregion
                }
                catch (Exception ex)
                {
                    // The logged text is the main DELETE statement. The error is not rethrown; the
                    // callback reports it as an error state.
                    MyLog.DalSqlite.Print.Debug("Rollback Delete SuperCrownidea " + sb.ToString(), ex);
                    transaction.Rollback();

                    #region 事件通知

                    progress.State = MyAsyncCallbackModel.StateType.出现错误;
                    if (DeleteAsyncCallbackEvnet != null)
                    {
                        DeleteAsyncCallbackEvnet(new MyAsyncResult(progress));
                    }

                    #endregion
                }
                finally
                {
                    sb = null;
                    sbSubchain = null;
                    sbPic = null;
                    // Clearing wheres and the builders only drops local references.
                    wheres = null;
                }

            }
            }

        }

        /// <summary>
        /// Returns each distinct group uuid among rows matching wheres, which must be empty or a
        /// complete WHERE clause. Returns null rather than an empty list when the query fails, so
        /// callers must test for null.
        /// </summary>
        public List<string> GetDistinctGroupUuids(DBKey key, string wheres)
        {
            var result = new List<string>();
            var paras = new List<SQLiteParameter>();
            var cmdTxt = new StringBuilder();
            // wheres is pasted as given, so any literal values in it must already be quoted.
            cmdTxt.Append("select DISTINCT groupuuid from [SuperCrownidea] " + wheres);
            try
            {
                using (
                    SQLiteDataReader reader =
                        ManagerSqlite.GetSQLiteDataReader(key, cmdTxt.ToString(), null)
                    )
                {
                    while (reader.Read())
                    {
                        // DISTINCT keeps the list free of repeats; e.g. rows in groups A, A, B
                        // give [A, B].
                        result.Add(reader["Groupuuid"].ToString());
                    }
                }
            }
            catch (Exception ex)
            {
                //记录错误日志
                MyLog.DalSqlite.Print.Error("ExecuteScalar SuperCrownidea " + cmdTxt.ToString(), ex);
                // On failure the statement text is logged and null is returned.
                return null;
            }
            finally
            {
                // The End message is logged on success and on failure alike.
                MyLog.DalSqlite.Print.Debug("End ExecuteScalar SuperCrownidea");
            }
            return result;
        }

        /// <summary>
        /// Same as the string overload, but builds the WHERE clause and its bound parameters from
        /// the SqlWhere list through DbTools.GetWhere.
        /// </summary>
        public List<string> GetDistinctGroupUuids(DBKey key, List<SqlWhere> wheres)
        {
            var result = new List<string>();
            var paras = new List<SQLiteParameter>();
            var cmdTxt = new StringBuilder();
            cmdTxt.Append("select DISTINCT groupuuid from [SuperCrownidea] ");
            DbTools.GetWhere(wheres, ref cmdTxt, ref paras);
            try
            {
                using (
                    SQLiteDataReader reader =
                        ManagerSqlite.GetSQLiteDataReader(key, cmdTxt.ToString(), paras.ToArray())
                    )
                {
                    while (reader.Read())
                    {
                        result.Add(reader["Groupuuid"].ToString());
                    }
                }
            }
            catch (Exception ex)
            {
                //记录错误日志
                MyLog.DalSqlite.Print.Error("ExecuteScalar SuperCrownidea " + cmdTxt.ToString(), ex);
                return null;
            }
            finally
            {
                MyLog.DalSqlite.Print.Debug("End ExecuteScalar SuperCrownidea");
            }
            return result;
        }


        /// <summary>
        /// 查询某一列（单值）
        /// </summary>
        /// <param name="key"></param>
        /// <param name="column">列名</param>
        /// <param name="wheres">条件</param>
        /// <param name="sorts">排序</param>
        /// <param name="limit">分页条件</param>
        /// <returns></returns>
        public object ExecuteScalar(DBKey key, string column, List<SqlWhere> wheres, List<SqlSort> sorts,
                                    SqlGroup group, SqlLimit limit)
        {
            MyLog.DalSqlite.Print.Debug("Begin ExecuteScalar SuperCrownidea");
            var sb = new StringBuilder();
            var paras = new List<SQLiteParameter>();
            try
            {
                // column is pasted into the SELECT as given, so it may be an expression such as
                // COUNT(*). The WHERE and its bound parameters come from the SqlWhere list.
                sb.Append("SELECT " + column + " FROM [SuperCrownidea]");
                DbTools.GetWhere(wheres, ref sb, ref paras);
                // The scalar from ManagerSqlite is returned as a plain object; callers convert it
                // themselves.
                return ManagerSqlite.ExecuteScalar(key, sb.ToString(), paras.ToArray());
            }
            catch (Exception ex)
            {
                //记录错误日志
                MyLog.DalSqlite.Print.Debug("ExecuteScalar SuperCrownidea " + sb.ToString(), ex);
                // Any error is logged at debug level and null is returned instead of an exception.
                return null;
            }
            finally
            {
                // The finally block only clears locals; it runs after the return value has been
                // computed.
                sb = null;
                paras = null;
                wheres = null;
                MyLog.DalSqlite.Print.Debug("End ExecuteScalar SuperCrownidea");
            }
        }

        /// <summary>
        /// 查询某一列（单值）,自定义sql查询方式
        /// </summary>
        /// <param name="key"></param>
        /// <param name="queryString">自定义查询方式</param>
        /// <returns></returns>
        public object ExecuteScalarCustom(DBKey key, string queryString)
        {
            MyLog.DalSqlite.Print.Debug("Begin ExecuteScalar SuperCrownidea");
            try
            {
                // queryString runs verbatim with no parameters, so any values in it must already
                // be quoted.
                return ManagerSqlite.ExecuteScalar(key, queryString, (SQLiteParameter[]) null);
            }
            catch (Exception ex)
            {
                //记录错误日志
                MyLog.DalSqlite.Print.Debug("ExecuteScalar SuperCrownidea " + queryString, ex);
                // Failures are logged at debug level and return null.
                return null;
            }
            finally
            {
                MyLog.DalSqlite.Print.Debug("End ExecuteScalar SuperCrownidea");
            }
        }

        /// <summary>
        /// 执行 增删该 语句
        /// </summary>
        /// <param name="key"></param>
        /// <param name="sqlString">执行语句</param>
        public void ExecuteNonQuery(DBKey key, string sqlString)
        {
            MyLog.DalSqlite.Print.Debug("Begin ExecuteNonQuery SuperCrownidea");
            try
            {
                // Wraps the statement in a transaction on the key's connection and commits it. If
                // the statement throws, the using block disposes the transaction without Commit,
                // which rolls it back.
                var conn = ManagerConnection.GetSQLiteConnection(key);
                using (DbTransaction transaction = conn.BeginTransaction())
                {
                    ManagerSqlite.ExecuteNonQuery(key, sqlString, null);
                    transaction.Commit();
                }
            }
            catch (Exception ex)
            {
                MyLog.DalSqlite.Print.Error("ExecuteNonQuery SuperCrownidea " + sqlString, ex);
                // Unlike most methods here, the error is logged and rethrown to the caller.
                throw;
            }
            finally
            {
                MyLog.DalSqlite.Print.Debug("End ExecuteNonQuery SuperCrownidea");
            }
        }

        /// <summary>
        /// 数据验证，广告组下的 超级皇冠创意必须满足设备类型数量要求
        /// </summary>
        /// <param name="key"></param>
        /// <param name="groupuuids">如果为空则不指定</param>
        public void DataValidation(DBKey key, string[] groupuuids, params DeviceType[] deviceTypes)
        {
            // Builds up to two UPDATE statements per requested device type and sends them all as
            // one batch. Each pair first clears the count error from groups that now hold at most
            // one row of that device type, then sets the error on every row of that type in groups
            // holding more than one.
            StringBuilder queryString = new StringBuilder(512);
            foreach (var deviceType in deviceTypes)
            {
                // Only 计算机 and 移动设备 add statements; any other device type is ignored.
                switch (deviceType)
                {
                    case DeviceType.计算机:
                        // With null or empty groupuuids nothing is appended, so the method returns
                        // at the length check below without opening a transaction. This also keeps
                        // the later new List<string>(groupuuids) calls from receiving null.
                        if (groupuuids != null && groupuuids.Length > 0)
                        {
                            // Example: group A has two 计算机 rows and group B has one. This first
                            // statement leaves A alone and, if B's row carries 账户超级皇冠创意数量, resets
                            // it to 无. Rows holding any other localstate are not touched by the
                            // reset.
                            queryString.Append("update SuperCrownidea set localstate=" +
                                               (int) ErrorCode.无 +
                                               " where groupuuid in (select groupuuid from (select groupuuid,count(1) as num from SuperCrownidea where groupuuid in (" +
                                               ToSqlInList(groupuuids) + ") " +
                                               " and devicetype =" + (int) DeviceType.计算机 +
                                               " group by groupuuid) as t where t.num<=1) " +
                                               "and devicetype =" + (int) DeviceType.计算机 + " and localstate =" +
                                               (int) ErrorCode.账户超级皇冠创意数量 + ";");
                            // The second statement sets 账户超级皇冠创意数量 on every 计算机 row of a group
                            // with more than one, overwriting whatever localstate those rows held;
                            // in the example both of A's rows get it.
                            queryString.Append("update SuperCrownidea set localstate=" +
                                               (int) ErrorCode.账户超级皇冠创意数量 +
                                               " where groupuuid in (select groupuuid from (select groupuuid,count(1) as num from SuperCrownidea where groupuuid in (" +
                                               ToSqlInList(groupuuids) + ") " +
                                               "and devicetype =" + (int) DeviceType.计算机 +
                                               " group by groupuuid) as t where t.num>1) " +
                                               "and devicetype =" + (int) DeviceType.计算机 + ";");
                        }
                        break;
                    case DeviceType.移动设备:
                        if (groupuuids != null && groupuuids.Length > 0)
                        {
                            // The mobile pair applies the same two steps to 移动设备 rows, using the
                            // 账户超级皇冠创意数量_移动 code.
                            queryString.Append("update SuperCrownidea set localstate=" +
                                               (int) ErrorCode.无 +
                                               " where groupuuid in (select groupuuid from (select groupuuid,count(1) as num from SuperCrownidea where groupuuid in (" +
                                               ToSqlInList(groupuuids) + ") " +
                                               " and devicetype =" + (int) DeviceType.移动设备 +
                                               " group by groupuuid) as t where t.num<=1) " +
                                               "and devicetype =" + (int) DeviceType.移动设备 + " and localstate =" +
                                               (int) ErrorCode.账户超级皇冠创意数量_移动 + ";");
                            // Groups with more than one mobile row get the mobile count error on
                            // all their mobile rows.
                            queryString.Append("update SuperCrownidea set localstate=" +
                                               (int) ErrorCode.账户超级皇冠创意数量_移动 +
                                               " where groupuuid in (select groupuuid from (select groupuuid,count(1) as num from SuperCrownidea where groupuuid in (" +
                                               ToSqlInList(groupuuids) + ") " +
                                               "and devicetype =" + (int) DeviceType.移动设备 +
                                               " group by groupuuid) as t where t.num>1) " +
                                               "and devicetype =" + (int) DeviceType.移动设备 + ";");
                        }
                        break;
                }
            }
            // An empty builder means no statement was added, so nothing is run and no recount
            // happens.
            if (queryString.Length == 0)
            {
                return;
            }
            var conn = ManagerConnection.GetSQLiteConnection(key);
            // The transaction is not in a using block; the catch rolls it back, and the error is
            // logged but not rethrown.
            DbTransaction transaction = conn.BeginTransaction();
            try
            {
                // All appended statements run as one batch, so the reset of a device type always
                // precedes its set step.
                ManagerSqlite.ExecuteNonQuery(key, queryString.ToString(), null);
                transaction.Commit();
                //更新本项中的 localState、 tag
                DOther.UpdateLocalStateCount(key, new List<string>(groupuuids));
                DOther.UpdateTagCount(key, new List<string>(groupuuids));
            }
            catch (Exception ex)
            {
                MyLog.DalSqlite.Print.Error("DataValidation SuperCrownidea " + queryString.ToString(), ex);
                transaction.Rollback();
            }

        }

        /// <summary>
        /// 自定义查询，检查本地状态
        /// 若有特殊查询要求则使用此方法。
        /// </summary>
        /// <param name="key"></param>
        /// <param name="sqlstring"></param>
        /// <returns></returns>
        public HashSet<int> GetCustomQueryLocalState(DBKey key, string sqlstring)
        {
            // Runs caller SQL that must return a LocalState column and collects the distinct
            // values as ints; e.g. rows with 0, 3 and 3 give {0, 3}. Errors are not caught here.
            HashSet<int> localState = new HashSet<int>();
            using (SQLiteDataReader reader = ManagerSqlite.GetSQLiteDataReader(key, sqlstring, null)
                )
            {
                while (reader.Read())
                {
                    localState.Add(MyConvert.ToInt(reader[ESuperCrownidea.LocalState.ToString()]));
                }
            }
            return localState;
        }

        /// <summary>
        /// Runs caller SQL with optional bound parameters and returns the Extraideauuid column of
        /// each row in read order, repeats included; the query must return that column.
        /// </summary>
        public List<string> GetCustomQuery(DBKey key, string sqlstring, System.Data.SQLite.SQLiteParameter[] parameters = null)
        {
            List<string> extraideauuid = new List<string>();
            using (SQLiteDataReader reader = ManagerSqlite.GetSQLiteDataReader(key, sqlstring, parameters)
                )
            {
                while (reader.Read())
                {
                    extraideauuid.Add(reader[ESuperCrownidea.Extraideauuid.ToString()].ToString());
                }
            }
            return extraideauuid;
        }

        public List<MCheckFailedModel> getFailedlist(DBKey dbkey, List<string> planuuids, DeviceType type)
        {
            // typestr is the label written into each result: 计算机 gets the first label and every
            // other device type the second.
            string typestr = type == DeviceType.计算机 ? "计算机超级皇冠创意" : "移动超级皇冠创意";
            List<MCheckFailedModel> failedlist = new List<MCheckFailedModel>();
            var conn = ManagerConnection.GetSQLiteConnection(dbkey);
            // The command is built on the key's connection directly and disposed with the using
            // block.
            using (SQLiteCommand cmd = new SQLiteCommand(conn))
            {
            var planParams = new List<string>();
            // Each plan uuid gets its own bound parameter, @planuuid0, @planuuid1 and so on, and
            // the names are joined into the IN list. Example: two plans give in
            // (@planuuid0,@planuuid1).
            for (int i = 0; i < planuuids.Count; i++)
            {
                planParams.Add("@planuuid" + i);
                cmd.Parameters.AddWithValue("@planuuid" + i, planuuids[i]);
            }
            // Left joins keep rows whose plan or group is missing; such names read as DBNull and
            // become empty strings through ToString. Only rows of the given device type with
            // nonzero localstate and nonzero tag are returned, and the device type is pasted in as
            // its int value.
            cmd.CommandText = @"select p.CpcPlanName,g.GroupName,c.LocalState
                                                    from [supercrownidea] c
                                                    left join [group] g on c.groupuuid= g.Groupuuid 
                                                    left join [plan] p on c.Planuuid=p.Planuuid
                                                    where c.localstate<>0 and c.tag<>0 and c.DeviceType=" + ((int)type) + @" and c.planuuid in  ("
                              + string.Join(",", planParams.ToArray()) + ")";
            using (SQLiteDataReader reader = cmd.ExecuteReader())
            {
                while (reader.Read())
                {
                    MCheckFailedModel m = new MCheckFailedModel();
                    m.type = typestr;
                    m.planname = reader["CpcPlanName"].ToString();
                    m.GroupName = reader["GroupName"].ToString();
                    // name is always left empty; the other fields come from the joined row.
                    m.name = "";
                    // Failcode holds the raw localstate integer of the row.
                    m.Failcode = Convert.ToInt32(reader["localstate"]);
                    failedlist.Add(m);
                }
            }
            }
            return failedlist;
        }

        /// <summary>
        /// Turns values into a comma-separated list of SQL string literals for inline IN clauses.
        /// Each value is wrapped in single quotes with embedded quotes doubled, and null becomes an
        /// empty literal. Example: ["a", "b'c", null] gives 'a','b''c',''.
        /// </summary>
        private static string ToSqlInList(IEnumerable<string> values)
        {
            var quoted = new List<string>();
            foreach (var value in values)
            {
                quoted.Add("'" + (value ?? string.Empty).Replace("'", "''") + "'");
            }
            // An empty input yields a single empty literal, so callers never produce the text IN
            // ().
            return quoted.Count == 0 ? "''" : string.Join(",", quoted.ToArray());
        }
    }
}
