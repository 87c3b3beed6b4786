/*
 * Reads and writes CrownCommonKey rows in SQLite together with their CrownCommonKeyPic and
 * CrownCommonKeySubchain child rows, which point to a parent through Extraideauuid. Reads run one
 * query for the parent rows and collect their Extraideauuid values. They then fetch each child
 * table with one IN list built by JoinSqlValues and attach the children in memory; GetTableALL
 * flattens these objects into a wide DataTable that also carries plan, group and shadow-status
 * columns. Insert, Update, Delete and DataValidation each run in one transaction on the DBKey's
 * connection and then refresh per-group counts through DOther. Most methods log failures and do
 * not rethrow.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using RENNOTIA.Common;
using RENNOTIA.DalSqlite.Common;
using RENNOTIA.DalInterface;
using RENNOTIA.Model;
using RENNOTIA.Model.Common;
using System.Data.SQLite;
using RENNOTIA.Model.ColumnName;
using System.Data.Common;
using System.Text;
using RENNOTIA.Model.MelrorixEnum;
using RENNOTIA.Log;

namespace RENNOTIA.DalSqlite
{
    /// <summary>
    /// Implements IMobileCrownCommonKey and declares no fields. Every method receives the DBKey
    /// that selects the SQLite connection and builds its SQL text anew on each call, so an instance
    /// carries no state from one call to the next. The only private member is the static
    /// JoinSqlValues helper, which several methods use to build IN lists.
    /// </summary>
    public class DMobileCrownCommonKey : IMobileCrownCommonKey
    {
        #region IMobileCrownCommonKey 成员
        /// <summary>
        /// 搜索列表
        /// </summary>
        public DataTable GetTableALL(DBKey key, string wheres, List<SqlSort> sorts, SqlGroup group, SqlLimit limit)
        {
            //获取所有
            List<MCrownCommonKey> ListCrownCommonKey = this.GetList(key, (string.IsNullOrEmpty(wheres) ? " WHERE IsShadow = 0" : wheres + " AND IsShadow = 0") + " AND DeviceType= " + (int)DeviceType.Cloud, sorts, group, limit);
            //ExtraideaId与Extraideauuid字典
            Dictionary<string, string> cmp_Idea = new Dictionary<string, string>();

            //操作方案、组ID以及名称
            StringBuilder cmp_plan_gourp_idea_str = new StringBuilder();

            //取得你要操作的方案、组ID和名称
            cmp_plan_gourp_idea_str = new StringBuilder("SELECT Extraideauuid,ExtraideaId,CpcPlanName,GroupName ");
            // GetTableALL first loads non-shadow cloud rows through GetList. Because " AND
            // IsShadow = 0" is appended after the caller's text, wheres must be empty or start
            // with WHERE. Example: " WHERE Groupuuid='g1'" becomes " WHERE Groupuuid='g1' AND
            // IsShadow = 0 AND DeviceType= " followed by the integer value of DeviceType.Cloud.
            // This join then reads plan and group names using the caller's wheres alone. It does
            // not add the IsShadow or DeviceType conditions, so it can also return shadow and
            // mobile rows.
            cmp_plan_gourp_idea_str.Append(" FROM [CrownCommonKey] ");
            // Inner joins drop every CrownCommonKey row whose plan or group row is missing. Rows
            // dropped this way get no names in the table built below.
            cmp_plan_gourp_idea_str.Append("INNER JOIN [Plan] as p ");
            cmp_plan_gourp_idea_str.Append("ON [CrownCommonKey].[Planuuid] = p.[planuuid] ");
            cmp_plan_gourp_idea_str.Append("INNER JOIN [Group]  as g ");
            // The group is matched on both plan uuid and group uuid. A group row that carries the
            // same Groupuuid under a different plan therefore does not join.
            cmp_plan_gourp_idea_str.Append("ON [CrownCommonKey].[Planuuid] = g.[planuuid] and CrownCommonKey.[Groupuuid] = g.[Groupuuid] ");
            // wheres is appended after the joins, so any column it names must resolve against the
            // joined tables and not only against CrownCommonKey.
            cmp_plan_gourp_idea_str.Append(wheres);

            //操作方案、组ID及名称的集合
            List<string[]> cmp_plan_gourp_idea = new List<string[]>();
            // Each joined row yields a name record keyed by Extraideauuid. It also feeds cmp_Idea,
            // which translates ExtraideaId values from the shadow query below into an
            // Extraideauuid that the table rows can be matched against.
            using (SQLiteDataReader reader_cmp = DalSqlite.Common.ManagerSqlite.GetSQLiteDataReader(key, cmp_plan_gourp_idea_str.ToString(), null))
            {
                // A null reader is treated the same as a query with no rows, so the loop body
                // never runs.
                while (reader_cmp != null && reader_cmp.Read())
                {
                    // Only indices 0 to 2 (uuid, plan name, group name) are read later. Index 3
                    // repeats the plan name.
                    var str_list = new string[] { 
                        reader_cmp["Extraideauuid"].ToString(), //附加创意ID
                        reader_cmp["CpcPlanName"].ToString(),   //方案名称
                        reader_cmp["GroupName"].ToString(),     //组名称

                        //方案名称
                        reader_cmp["CpcPlanName"].ToString(),
                    };
                    // The first joined row for each ExtraideaId is kept.
                    if (!cmp_Idea.ContainsKey(reader_cmp["ExtraideaId"].ToString()))
                        cmp_Idea.Add(reader_cmp["ExtraideaId"].ToString(), reader_cmp["Extraideauuid"].ToString());
                    // Every joined row is kept, including several rows with the same Extraideauuid
                    // if the join produced them. The lookup further down stops at the first match.
                    cmp_plan_gourp_idea.Add(str_list);
                }
            }

            //取得影子词状态
            StringBuilder shadow_plan_gourp_idea_str = new StringBuilder("SELECT ExtraideaId, Status as ShadowStatus from [CrownCommonKey] ");
            // With no filter, every shadow row in the table is read. With a filter, only shadow
            // rows that share an ExtraideaId with a row matching wheres are read. Shadow rows are
            // therefore found through their ExtraideaId and not through the caller's conditions
            // applied to them directly.
            if (string.IsNullOrEmpty(wheres))
            {
                shadow_plan_gourp_idea_str.Append(" WHERE IsShadow = 1 ");
            }
            else
            {
                // The subquery applies wheres to CrownCommonKey alone, without the Plan and Group
                // joins. The same wheres text therefore has to be valid both here and in the
                // joined query above.
                shadow_plan_gourp_idea_str.Append(" WHERE ExtraideaId in (SELECT DISTINCT ExtraideaId FROM [CrownCommonKey] ");
                shadow_plan_gourp_idea_str.Append(wheres);
                shadow_plan_gourp_idea_str.Append(" ) AND IsShadow = 1 ");
            }

            //操作的影子词ID及状态的集合
            IList shadow_plan_gourp_idea = new List<string[]>();
            // ShadowStatus is the Status column of a shadow row, aliased so that the reader can
            // fetch it by that name.
            using (SQLiteDataReader reader_plan_gourp_idea = DalSqlite.Common.ManagerSqlite.GetSQLiteDataReader(key, shadow_plan_gourp_idea_str.ToString(), null))
            {
                while (reader_plan_gourp_idea != null && reader_plan_gourp_idea.Read())
                {
                    //添加影子词状态,加入判断是因为，有个Extraideaid是删除的计划的关键词，而计划随之也被删除了，这时要避免报错
                    string[] shadow_str = new string[2];
                    if (cmp_Idea.ContainsKey(reader_plan_gourp_idea["ExtraideaId"].ToString()))
                    {
                        // The shadow status is re-keyed from ExtraideaId to the Extraideauuid
                        // stored in cmp_Idea, because the table rows below are matched by
                        // Extraideauuid. Example: a shadow row with ExtraideaId 42, when cmp_Idea
                        // maps 42 to u1, becomes the pair {u1, status}.
                        shadow_str[0] = cmp_Idea[reader_plan_gourp_idea["ExtraideaId"].ToString()];
                        shadow_str[1] = reader_plan_gourp_idea["ShadowStatus"].ToString();
                        shadow_plan_gourp_idea.Add(shadow_str);
                    }
                }
            }

            //实例化一个表
            DataTable dataTable = new DataTable();
            // All columns are created before any row is filled. Rows are assigned by column name,
            // and a DataRow indexer throws for a name that has no column, so every name used in
            // the loop needs a matching column here.
            dataTable.Columns.Add("Extraideauuid", typeof(string));
            dataTable.Columns.Add("ExtraideaId", typeof(string));
            dataTable.Columns.Add("Planuuid", typeof(string));
            dataTable.Columns.Add("CpcPlanId", typeof(string));
            dataTable.Columns.Add("Groupuuid", typeof(string));
            dataTable.Columns.Add("GroupId", typeof(string));
            dataTable.Columns.Add("IsNew", typeof(string));
            dataTable.Columns.Add("IsShadow", typeof(string));
            dataTable.Columns.Add("Status", typeof(string));
            dataTable.Columns.Add("Tag", typeof(string));
            dataTable.Columns.Add("LocalState", typeof(string));
            dataTable.Columns.Add("DeviceType", typeof(string));

            dataTable.Columns.Add("Description", typeof(string));
            dataTable.Columns.Add("DescriptionTag", typeof(string));
            dataTable.Columns.Add("DescriptionBackup", typeof(string));
            dataTable.Columns.Add("Pause", typeof(string));
            dataTable.Columns.Add("PauseTag", typeof(string));
            dataTable.Columns.Add("PauseBackup", typeof(string));

            dataTable.Columns.Add("CreateTime", typeof(DateTime));
            dataTable.Columns.Add("UpdateTime", typeof(DateTime));

            // CpcPlanName and GroupName are filled only when the joined results contain the row's
            // Extraideauuid. Otherwise they stay DBNull.
            dataTable.Columns.Add("CpcPlanName", typeof(string));
            dataTable.Columns.Add("GroupName", typeof(string));

            // Subchains fill three pages. Each page has one name column and eight name/URL pairs,
            // matching one-to-one the CrownCommonKeySubchainRank cases in the switch below.
            dataTable.Columns.Add("Page1Name", typeof(string));
            dataTable.Columns.Add("Page1Subchain1Name", typeof(string));
            dataTable.Columns.Add("Page1Subchain1Url", typeof(string));
            dataTable.Columns.Add("Page1Subchain2Name", typeof(string));
            dataTable.Columns.Add("Page1Subchain2Url", typeof(string));
            dataTable.Columns.Add("Page1Subchain3Name", typeof(string));
            dataTable.Columns.Add("Page1Subchain3Url", typeof(string));
            dataTable.Columns.Add("Page1Subchain4Name", typeof(string));
            dataTable.Columns.Add("Page1Subchain4Url", typeof(string));
            dataTable.Columns.Add("Page1Subchain5Name", typeof(string));
            dataTable.Columns.Add("Page1Subchain5Url", typeof(string));
            dataTable.Columns.Add("Page1Subchain6Name", typeof(string));
            dataTable.Columns.Add("Page1Subchain6Url", typeof(string));
            dataTable.Columns.Add("Page1Subchain7Name", typeof(string));
            dataTable.Columns.Add("Page1Subchain7Url", typeof(string));
            dataTable.Columns.Add("Page1Subchain8Name", typeof(string));
            dataTable.Columns.Add("Page1Subchain8Url", typeof(string));

            dataTable.Columns.Add("Page2Name", typeof(string));
            dataTable.Columns.Add("Page2Subchain1Name", typeof(string));
            dataTable.Columns.Add("Page2Subchain1Url", typeof(string));
            dataTable.Columns.Add("Page2Subchain2Name", typeof(string));
            dataTable.Columns.Add("Page2Subchain2Url", typeof(string));
            dataTable.Columns.Add("Page2Subchain3Name", typeof(string));
            dataTable.Columns.Add("Page2Subchain3Url", typeof(string));
            dataTable.Columns.Add("Page2Subchain4Name", typeof(string));
            dataTable.Columns.Add("Page2Subchain4Url", typeof(string));
            dataTable.Columns.Add("Page2Subchain5Name", typeof(string));
            dataTable.Columns.Add("Page2Subchain5Url", typeof(string));
            dataTable.Columns.Add("Page2Subchain6Name", typeof(string));
            dataTable.Columns.Add("Page2Subchain6Url", typeof(string));
            dataTable.Columns.Add("Page2Subchain7Name", typeof(string));
            dataTable.Columns.Add("Page2Subchain7Url", typeof(string));
            dataTable.Columns.Add("Page2Subchain8Name", typeof(string));
            dataTable.Columns.Add("Page2Subchain8Url", typeof(string));

            dataTable.Columns.Add("Page3Name", typeof(string));
            dataTable.Columns.Add("Page3Subchain1Name", typeof(string));
            dataTable.Columns.Add("Page3Subchain1Url", typeof(string));
            dataTable.Columns.Add("Page3Subchain2Name", typeof(string));
            dataTable.Columns.Add("Page3Subchain2Url", typeof(string));
            dataTable.Columns.Add("Page3Subchain3Name", typeof(string));
            dataTable.Columns.Add("Page3Subchain3Url", typeof(string));
            dataTable.Columns.Add("Page3Subchain4Name", typeof(string));
            dataTable.Columns.Add("Page3Subchain4Url", typeof(string));
            dataTable.Columns.Add("Page3Subchain5Name", typeof(string));
            dataTable.Columns.Add("Page3Subchain5Url", typeof(string));
            dataTable.Columns.Add("Page3Subchain6Name", typeof(string));
            dataTable.Columns.Add("Page3Subchain6Url", typeof(string));
            dataTable.Columns.Add("Page3Subchain7Name", typeof(string));
            dataTable.Columns.Add("Page3Subchain7Url", typeof(string));
            dataTable.Columns.Add("Page3Subchain8Name", typeof(string));
            dataTable.Columns.Add("Page3Subchain8Url", typeof(string));

            // Each page has one Pic and PicUrl pair, filled from the first picture of the matching
            // CrownCommonKeyPicType.
            dataTable.Columns.Add("Page1Pic", typeof(string));
            dataTable.Columns.Add("Page1PicUrl", typeof(string));
            dataTable.Columns.Add("Page2Pic", typeof(string));
            dataTable.Columns.Add("Page2PicUrl", typeof(string));
            dataTable.Columns.Add("Page3Pic", typeof(string));
            dataTable.Columns.Add("Page3PicUrl", typeof(string));

            //审核失败原因
            dataTable.Columns.Add("AuditFailedReason", typeof(string));


            //影子词状态
            dataTable.Columns.Add("ShadowStatus", typeof(string));

            // pic and the row variable are shared across loop iterations. Each iteration assigns
            // them before reading them, so no value carries over from the previous record.
            MCrownCommonKeyPic pic;
            DataRow drCrownCommonKey;
            // Rows follow the order in which GetList returned the records, one row per non-shadow
            // record. An empty list gives a table with every column and no rows.
            foreach (MCrownCommonKey CrownCommonKey in ListCrownCommonKey)
            {
                drCrownCommonKey = dataTable.NewRow();
                drCrownCommonKey["Extraideauuid"] = CrownCommonKey.Extraideauuid;
                drCrownCommonKey["ExtraideaId"] = CrownCommonKey.ExtraideaId;
                drCrownCommonKey["Planuuid"] = CrownCommonKey.Planuuid;
                drCrownCommonKey["CpcPlanId"] = CrownCommonKey.CpcPlanId;
                drCrownCommonKey["Groupuuid"] = CrownCommonKey.Groupuuid;
                drCrownCommonKey["GroupId"] = CrownCommonKey.GroupId;
                drCrownCommonKey["IsNew"] = CrownCommonKey.IsNew;
                drCrownCommonKey["IsShadow"] = CrownCommonKey.IsShadow;
                // Status, Tag and LocalState are cast to int, so these columns hold numeric codes
                // rather than enum names. Readers of the table must compare against the integer
                // values.
                drCrownCommonKey["Status"] = (int)CrownCommonKey.Status;
                drCrownCommonKey["Tag"] = (int)CrownCommonKey.Tag;
                drCrownCommonKey["LocalState"] = (int)CrownCommonKey.LocalState;

                drCrownCommonKey["Pause"] = CrownCommonKey.Pause;
                drCrownCommonKey["PauseTag"] = CrownCommonKey.PauseTag;
                drCrownCommonKey["PauseBackup"] = CrownCommonKey.PauseBackup;

                drCrownCommonKey["CreateTime"] = CrownCommonKey.CreateTime;
                drCrownCommonKey["UpdateTime"] = CrownCommonKey.UpdateTime;
                drCrownCommonKey["DeviceType"] = CrownCommonKey.DeviceType;

                //审核失败原因
                drCrownCommonKey["AuditFailedReason"] = CrownCommonKey.AuditFailedReason;


                //添加方案名称及推广组名称
                foreach (string[] cmp in cmp_plan_gourp_idea)
                {
                    // The first match wins. If no joined row carries this Extraideauuid, both name
                    // columns stay DBNull.
                    if (cmp[0].ToString() == CrownCommonKey.Extraideauuid)
                    {
                        drCrownCommonKey["CpcPlanName"] = cmp[1].ToString();
                        drCrownCommonKey["GroupName"] = cmp[2].ToString();
                        break;
                    }
                }

                //添加影子词状态
                foreach (string[] shadow_cmp in shadow_plan_gourp_idea)
                {
                    // ShadowStatus is set only when a translated shadow entry carries this row's
                    // Extraideauuid. Otherwise the column stays DBNull.
                    if (shadow_cmp[0].ToString() == CrownCommonKey.Extraideauuid)
                    {
                        drCrownCommonKey["ShadowStatus"] = shadow_cmp[1].ToString();
                        break;
                    }
                }

                // A null SubchainList is skipped, and every page name and URL column of the row
                // stays DBNull.
                if (CrownCommonKey.SubchainList != null)
                {
                    foreach (MCrownCommonKeySubchain subchain in CrownCommonKey.SubchainList)
                    {
                        // Each rank writes only its own columns, and a rank without a case leaves
                        // the row unchanged. When two subchains share a rank, the later one in the
                        // list overwrites the earlier one.
                        switch (subchain.Rank)
                        {
                            // Page-level ranks carry only a name. The numbered subchain ranks
                            // below each carry a name and a URL.
                            case CrownCommonKeySubchainRank.Page1:
                                drCrownCommonKey["Page1Name"] = subchain.Name;
                                break;
                            case CrownCommonKeySubchainRank.Page1Subchain1:
                                drCrownCommonKey["Page1Subchain1Name"] = subchain.Name;
                                drCrownCommonKey["Page1Subchain1Url"] = subchain.Url;
                                break;
                            case CrownCommonKeySubchainRank.Page1Subchain2:
                                drCrownCommonKey["Page1Subchain2Name"] = subchain.Name;
                                drCrownCommonKey["Page1Subchain2Url"] = subchain.Url;
                                break;
                            case CrownCommonKeySubchainRank.Page1Subchain3:
                                drCrownCommonKey["Page1Subchain3Name"] = subchain.Name;
                                drCrownCommonKey["Page1Subchain3Url"] = subchain.Url;
                                break;
                            case CrownCommonKeySubchainRank.Page1Subchain4:
                                drCrownCommonKey["Page1Subchain4Name"] = subchain.Name;
                                drCrownCommonKey["Page1Subchain4Url"] = subchain.Url;
                                break;
                            case CrownCommonKeySubchainRank.Page1Subchain5:
                                drCrownCommonKey["Page1Subchain5Name"] = subchain.Name;
                                drCrownCommonKey["Page1Subchain5Url"] = subchain.Url;
                                break;
                            case CrownCommonKeySubchainRank.Page1Subchain6:
                                drCrownCommonKey["Page1Subchain6Name"] = subchain.Name;
                                drCrownCommonKey["Page1Subchain6Url"] = subchain.Url;
                                break;
                            case CrownCommonKeySubchainRank.Page1Subchain7:
                                drCrownCommonKey["Page1Subchain7Name"] = subchain.Name;
                                drCrownCommonKey["Page1Subchain7Url"] = subchain.Url;
                                break;
                            case CrownCommonKeySubchainRank.Page1Subchain8:
                                drCrownCommonKey["Page1Subchain8Name"] = subchain.Name;
                                drCrownCommonKey["Page1Subchain8Url"] = subchain.Url;
                                break;
                            // The Page2 cases follow the Page1 pattern and write the Page2 column
                            // set.
                            case CrownCommonKeySubchainRank.Page2:
                                drCrownCommonKey["Page2Name"] = subchain.Name;
                                break;
                            case CrownCommonKeySubchainRank.Page2Subchain1:
                                drCrownCommonKey["Page2Subchain1Name"] = subchain.Name;
                                drCrownCommonKey["Page2Subchain1Url"] = subchain.Url;
                                break;
                            case CrownCommonKeySubchainRank.Page2Subchain2:
                                drCrownCommonKey["Page2Subchain2Name"] = subchain.Name;
                                drCrownCommonKey["Page2Subchain2Url"] = subchain.Url;
                                break;
                            case CrownCommonKeySubchainRank.Page2Subchain3:
                                drCrownCommonKey["Page2Subchain3Name"] = subchain.Name;
                                drCrownCommonKey["Page2Subchain3Url"] = subchain.Url;
                                break;
                            case CrownCommonKeySubchainRank.Page2Subchain4:
                                drCrownCommonKey["Page2Subchain4Name"] = subchain.Name;
                                drCrownCommonKey["Page2Subchain4Url"] = subchain.Url;
                                break;
                            case CrownCommonKeySubchainRank.Page2Subchain5:
                                drCrownCommonKey["Page2Subchain5Name"] = subchain.Name;
                                drCrownCommonKey["Page2Subchain5Url"] = subchain.Url;
                                break;
                            case CrownCommonKeySubchainRank.Page2Subchain6:
                                drCrownCommonKey["Page2Subchain6Name"] = subchain.Name;
                                drCrownCommonKey["Page2Subchain6Url"] = subchain.Url;
                                break;
                            case CrownCommonKeySubchainRank.Page2Subchain7:
                                drCrownCommonKey["Page2Subchain7Name"] = subchain.Name;
                                drCrownCommonKey["Page2Subchain7Url"] = subchain.Url;
                                break;
                            case CrownCommonKeySubchainRank.Page2Subchain8:
                                drCrownCommonKey["Page2Subchain8Name"] = subchain.Name;
                                drCrownCommonKey["Page2Subchain8Url"] = subchain.Url;
                                break;
                            // The Page3 cases follow the same pattern for the third page.
                            case CrownCommonKeySubchainRank.Page3:
                                drCrownCommonKey["Page3Name"] = subchain.Name;
                                break;
                            case CrownCommonKeySubchainRank.Page3Subchain1:
                                drCrownCommonKey["Page3Subchain1Name"] = subchain.Name;
                                drCrownCommonKey["Page3Subchain1Url"] = subchain.Url;
                                break;
                            case CrownCommonKeySubchainRank.Page3Subchain2:
                                drCrownCommonKey["Page3Subchain2Name"] = subchain.Name;
                                drCrownCommonKey["Page3Subchain2Url"] = subchain.Url;
                                break;
                            case CrownCommonKeySubchainRank.Page3Subchain3:
                                drCrownCommonKey["Page3Subchain3Name"] = subchain.Name;
                                drCrownCommonKey["Page3Subchain3Url"] = subchain.Url;
                                break;
                            case CrownCommonKeySubchainRank.Page3Subchain4:
                                drCrownCommonKey["Page3Subchain4Name"] = subchain.Name;
                                drCrownCommonKey["Page3Subchain4Url"] = subchain.Url;
                                break;
                            case CrownCommonKeySubchainRank.Page3Subchain5:
                                drCrownCommonKey["Page3Subchain5Name"] = subchain.Name;
                                drCrownCommonKey["Page3Subchain5Url"] = subchain.Url;
                                break;
                            case CrownCommonKeySubchainRank.Page3Subchain6:
                                drCrownCommonKey["Page3Subchain6Name"] = subchain.Name;
                                drCrownCommonKey["Page3Subchain6Url"] = subchain.Url;
                                break;
                            case CrownCommonKeySubchainRank.Page3Subchain7:
                                drCrownCommonKey["Page3Subchain7Name"] = subchain.Name;
                                drCrownCommonKey["Page3Subchain7Url"] = subchain.Url;
                                break;
                            case CrownCommonKeySubchainRank.Page3Subchain8:
                                drCrownCommonKey["Page3Subchain8Name"] = subchain.Name;
                                drCrownCommonKey["Page3Subchain8Url"] = subchain.Url;
                                break;
                        }
                    }
                }
                // Pictures are optional. With a null or empty list, all six picture columns stay
                // DBNull.
                if (CrownCommonKey.PicList != null && CrownCommonKey.PicList.Count > 0)
                {
                    // List.Find returns the first picture of the requested type. Any further
                    // pictures of the same type are not shown in the table.
                    pic = CrownCommonKey.PicList.Find(p => p.PicType == CrownCommonKeyPicType.Page1);
                    if (pic != null)
                    {
                        // A null or empty Pic is stored as an empty string. PicUrl is copied
                        // without that substitution.
                        drCrownCommonKey["Page1Pic"] = !string.IsNullOrEmpty(pic.Pic) ? pic.Pic : string.Empty;
                        drCrownCommonKey["Page1PicUrl"] = pic.PicUrl;
                    }
                    pic = CrownCommonKey.PicList.Find(p => p.PicType == CrownCommonKeyPicType.Page2);
                    if (pic != null)
                    {
                        drCrownCommonKey["Page2Pic"] = !string.IsNullOrEmpty(pic.Pic) ? pic.Pic : string.Empty;
                        drCrownCommonKey["Page2PicUrl"] = pic.PicUrl;
                    }
                    pic = CrownCommonKey.PicList.Find(p => p.PicType == CrownCommonKeyPicType.Page3);
                    if (pic != null)
                    {
                        drCrownCommonKey["Page3Pic"] = !string.IsNullOrEmpty(pic.Pic) ? pic.Pic : string.Empty;
                        drCrownCommonKey["Page3PicUrl"] = pic.PicUrl;
                    }
                }
                // The row is added only after all of its columns have been set.
                dataTable.Rows.Add(drCrownCommonKey);
            }

            return dataTable;
        }

        /// <summary>
        /// 取得CrownCommonKey列表
        /// </summary>
        public List<MCrownCommonKey> GetList(DBKey key, string wheres, List<SqlSort> sorts, SqlGroup group, SqlLimit limit)
        {
            // Loads the parent rows with SELECT *, then reads each child table with one IN query
            // and joins the results in memory by Extraideauuid. The returned list keeps the order
            // of the parent query, so sorts and limit apply to parents only. Every child of a
            // listed parent is attached whatever the limit.
            StringBuilder queryString = new StringBuilder();
            List<MCrownCommonKey> ListCrownCommonKey = new List<MCrownCommonKey>();
            // dCrownCommonKey indexes the parents by Extraideauuid so that children can be
            // attached to them. listExtraideauuid keeps the read order, which becomes the order of
            // the result.
            Dictionary<string, MCrownCommonKey> dCrownCommonKey = new Dictionary<string, MCrownCommonKey>();
            List<string> listExtraideauuid = new List<string>();
            Dictionary<string, List<MCrownCommonKeyPic>> dCrownCommonKeyPic = new Dictionary<string, List<MCrownCommonKeyPic>>();
            Dictionary<string, List<MCrownCommonKeySubchain>> dCrownCommonKeySubchain = new Dictionary<string, List<MCrownCommonKeySubchain>>();

            // Any exception is logged and swallowed. The result list is filled only in the final
            // loop, so a failure at any earlier step returns an empty list.
            try
            {
                MyLog.DalSqlite.Print.Debug("Begin GetList");

                #region  Mobile CrownCommonKey

                // wheres is inserted as raw text, so it must be empty or begin with WHERE. The
                // GROUP BY, ORDER BY and LIMIT text from MyTools follows in the order that SQL
                // syntax requires.
                queryString.Append("SELECT * FROM [CrownCommonKey] ");
                queryString.Append(wheres);
                queryString.Append(MyTools.GroupToString(group));
                queryString.Append(MyTools.SortToString(sorts));
                queryString.Append(MyTools.LimitToString(limit));

                // The connection for key is requested before the reader is opened. The object it
                // returns is not kept here.
                DalSqlite.Common.ManagerConnection.GetSQLiteConnection(key);
                using (SQLiteDataReader readerCrownCommonKey = DalSqlite.Common.ManagerSqlite.GetSQLiteDataReader(key, queryString.ToString(), null))
                {
                    while (readerCrownCommonKey != null && readerCrownCommonKey.Read())
                    {
                        MCrownCommonKey CrownCommonKey = new MCrownCommonKey();
                        // Each column is read by the name of its ECrownCommonKey member. The enum
                        // member names must therefore equal the table's column names.
                        CrownCommonKey.Extraideauuid = MyConvert.ToString(readerCrownCommonKey[ECrownCommonKey.Extraideauuid.ToString()]);
                        CrownCommonKey.ExtraideaId = MyConvert.ToLong(readerCrownCommonKey[ECrownCommonKey.ExtraideaId.ToString()]);
                        CrownCommonKey.Planuuid = MyConvert.ToString(readerCrownCommonKey[ECrownCommonKey.Planuuid.ToString()]);
                        CrownCommonKey.CpcPlanId = MyConvert.ToLong(readerCrownCommonKey[ECrownCommonKey.CpcPlanId.ToString()]);
                        CrownCommonKey.Groupuuid = MyConvert.ToString(readerCrownCommonKey[ECrownCommonKey.Groupuuid.ToString()]);
                        CrownCommonKey.GroupId = MyConvert.ToLong(readerCrownCommonKey[ECrownCommonKey.GroupId.ToString()]);
                        CrownCommonKey.IsNew = MyConvert.ToShort(readerCrownCommonKey[ECrownCommonKey.IsNew.ToString()]);

                        // Numeric codes are read as short and cast to their enum types. A value
                        // that matches no enum member is kept as the raw number, because C# enum
                        // casts do not validate.
                        CrownCommonKey.Tag = (OnlineType)MyConvert.ToShort(readerCrownCommonKey[ECrownCommonKey.Tag.ToString()]);
                        CrownCommonKey.LocalState = (ErrorCode)MyConvert.ToShort(readerCrownCommonKey[ECrownCommonKey.LocalState.ToString()]);
                        CrownCommonKey.Pause = MyConvert.ToBool(readerCrownCommonKey[ECrownCommonKey.Pause.ToString()]);
                        CrownCommonKey.PauseTag = (ColumnState)MyConvert.ToShort(readerCrownCommonKey[ECrownCommonKey.PauseTag.ToString()]);
                        CrownCommonKey.PauseBackup = MyConvert.ToBool(readerCrownCommonKey[ECrownCommonKey.PauseBackup.ToString()]);
                        CrownCommonKey.Status = (StatusAll)MyConvert.ToShort(readerCrownCommonKey[ECrownCommonKey.Status.ToString()]);
                        CrownCommonKey.CreateTime = MyConvert.ToDateTime(readerCrownCommonKey[ECrownCommonKey.CreateTime.ToString()]);
                        CrownCommonKey.UpdateTime = MyConvert.ToDateTime(readerCrownCommonKey[ECrownCommonKey.UpdateTime.ToString()]);
                        CrownCommonKey.DeviceType = MyConvert.ToShort(readerCrownCommonKey[ECrownCommonKey.DeviceType.ToString()]);
                        CrownCommonKey.IsShadow = MyConvert.ToBool(readerCrownCommonKey[ECrownCommonKey.IsShadow.ToString()]);

                        // 审核失败原因
                        CrownCommonKey.AuditFailedReason = MyConvert.ToString(readerCrownCommonKey[ECrownCommonKey.AuditFailedReason.ToString()]);

                        // Dictionary.Add throws on a repeated Extraideauuid. That exception ends
                        // the whole read through the catch below, and the result is empty.
                        dCrownCommonKey.Add(CrownCommonKey.Extraideauuid, CrownCommonKey);
                        listExtraideauuid.Add(CrownCommonKey.Extraideauuid);
                    }
                }

                #endregion

                // Child rows for every loaded parent are fetched in one statement. Example: uuids
                // u1 and o'k give WHERE Extraideauuid in ('u1','o''k').
                queryString = new StringBuilder("SELECT CrownCommonKeyPic.* FROM [CrownCommonKeyPic] ");
                queryString.Append("WHERE Extraideauuid in ('" + JoinSqlValues(listExtraideauuid) + "')");

                #region Mobile CrownCommonKeyPic

                // Pictures are grouped into one list per Extraideauuid, in the order the query
                // returns them.
                dCrownCommonKeyPic = new Dictionary<string, List<MCrownCommonKeyPic>>();
                using (SQLiteDataReader readerCrownCommonKeyPic = DalSqlite.Common.ManagerSqlite.GetSQLiteDataReader(key, queryString.ToString(), null))
                {
                    while (readerCrownCommonKeyPic != null && readerCrownCommonKeyPic.Read())
                    {
                        MCrownCommonKeyPic CrownCommonKeyPic = new MCrownCommonKeyPic();
                        CrownCommonKeyPic.Extraideauuid = MyConvert.ToString(readerCrownCommonKeyPic[ECrownCommonKeyPic.Extraideauuid.ToString()]);
                        CrownCommonKeyPic.Picuuid = MyConvert.ToString(readerCrownCommonKeyPic[ECrownCommonKeyPic.Picuuid.ToString()]);
                        CrownCommonKeyPic.PicId = MyConvert.ToLong(readerCrownCommonKeyPic[ECrownCommonKeyPic.PicId.ToString()]);
                        CrownCommonKeyPic.Pic = MyConvert.ToString(readerCrownCommonKeyPic[ECrownCommonKeyPic.Pic.ToString()]);
                        CrownCommonKeyPic.PicBackup = MyConvert.ToString(readerCrownCommonKeyPic[ECrownCommonKeyPic.PicBackup.ToString()]);
                        CrownCommonKeyPic.PicTag = (ColumnState)MyConvert.ToShort(readerCrownCommonKeyPic[ECrownCommonKeyPic.PicTag.ToString()]);
                        CrownCommonKeyPic.PicUrl = MyConvert.ToString(readerCrownCommonKeyPic[ECrownCommonKeyPic.PicUrl.ToString()]);
                        CrownCommonKeyPic.PicUrlBackup = MyConvert.ToString(readerCrownCommonKeyPic[ECrownCommonKeyPic.PicUrlBackup.ToString()]);
                        CrownCommonKeyPic.PicUrlTag = (ColumnState)MyConvert.ToShort(readerCrownCommonKeyPic[ECrownCommonKeyPic.PicUrlTag.ToString()]);
                        CrownCommonKeyPic.PicCdnUrl = MyConvert.ToString(readerCrownCommonKeyPic[ECrownCommonKeyPic.PicCdnUrl.ToString()]);
                        // PicType is the field GetTableALL uses to choose which page's picture
                        // columns a picture fills.
                        CrownCommonKeyPic.PicType = (CrownCommonKeyPicType)MyConvert.ToShort(readerCrownCommonKeyPic[ECrownCommonKeyPic.PicType.ToString()]);

                        // The first picture of a parent creates that parent's list, and later
                        // pictures append to it.
                        if (!dCrownCommonKeyPic.ContainsKey(CrownCommonKeyPic.Extraideauuid))
                        {
                            dCrownCommonKeyPic.Add(CrownCommonKeyPic.Extraideauuid, new List<MCrownCommonKeyPic>());
                        }
                        dCrownCommonKeyPic[CrownCommonKeyPic.Extraideauuid].Add(CrownCommonKeyPic);
                    }
                }

                #endregion

                // Subchains are fetched with the same IN list as the pictures.
                queryString = new StringBuilder("SELECT CrownCommonKeySubchain.* FROM [CrownCommonKeySubchain] ");
                queryString.Append("WHERE Extraideauuid in ('" + JoinSqlValues(listExtraideauuid) + "')");

                #region Mobile CrownCommonKeySubchain

                dCrownCommonKeySubchain = new Dictionary<string, List<MCrownCommonKeySubchain>>();
                using (SQLiteDataReader readerCrownCommonKeySubchain = DalSqlite.Common.ManagerSqlite.GetSQLiteDataReader(key, queryString.ToString(), null))
                {
                    while (readerCrownCommonKeySubchain != null && readerCrownCommonKeySubchain.Read())
                    {
                        MCrownCommonKeySubchain CrownCommonKeySubchain = new MCrownCommonKeySubchain();
                        CrownCommonKeySubchain.Extraideauuid = MyConvert.ToString(readerCrownCommonKeySubchain[ECrownCommonKeySubchain.Extraideauuid.ToString()]);
                        CrownCommonKeySubchain.Subchainuuid = MyConvert.ToString(readerCrownCommonKeySubchain[ECrownCommonKeySubchain.Subchainuuid.ToString()]);
                        CrownCommonKeySubchain.SubchainId = MyConvert.ToLong(readerCrownCommonKeySubchain[ECrownCommonKeySubchain.SubchainId.ToString()]);
                        CrownCommonKeySubchain.Name = MyConvert.ToString(readerCrownCommonKeySubchain[ECrownCommonKeySubchain.Name.ToString()]);
                        CrownCommonKeySubchain.NameBackup = MyConvert.ToString(readerCrownCommonKeySubchain[ECrownCommonKeySubchain.NameBackup.ToString()]);
                        CrownCommonKeySubchain.NameTag = (ColumnState)MyConvert.ToShort(readerCrownCommonKeySubchain[ECrownCommonKeySubchain.NameTag.ToString()]);
                        CrownCommonKeySubchain.Url = MyConvert.ToString(readerCrownCommonKeySubchain[ECrownCommonKeySubchain.Url.ToString()]);
                        CrownCommonKeySubchain.UrlBackup = MyConvert.ToString(readerCrownCommonKeySubchain[ECrownCommonKeySubchain.UrlBackup.ToString()]);
                        CrownCommonKeySubchain.UrlTag = (ColumnState)MyConvert.ToShort(readerCrownCommonKeySubchain[ECrownCommonKeySubchain.UrlTag.ToString()]);
                        // Rank decides which page and slot columns GetTableALL writes this
                        // subchain into.
                        CrownCommonKeySubchain.Rank = (CrownCommonKeySubchainRank)MyConvert.ToInt(readerCrownCommonKeySubchain[ECrownCommonKeySubchain.Rank.ToString()]);
                        // When the parent already has a list, the subchain is appended and
                        // continue skips creating a new list. Each parent therefore ends with one
                        // list holding all of its subchains.
                        if (dCrownCommonKeySubchain.ContainsKey(CrownCommonKeySubchain.Extraideauuid))
                        {
                            dCrownCommonKeySubchain[CrownCommonKeySubchain.Extraideauuid].Add(CrownCommonKeySubchain);
                            continue;
                        }
                        List<MCrownCommonKeySubchain> Subchains = new List<MCrownCommonKeySubchain>(); Subchains.Add(CrownCommonKeySubchain);
                        dCrownCommonKeySubchain.Add(CrownCommonKeySubchain.Extraideauuid, Subchains);
                    }
                }
                #endregion

                // Children are attached in parent read order. A parent with no child rows keeps
                // the PicList or SubchainList it had when it was constructed.
                foreach (string Extraideauuid in listExtraideauuid)
                {
                    if (dCrownCommonKeyPic.ContainsKey(Extraideauuid))
                    {
                        dCrownCommonKey[Extraideauuid].PicList = dCrownCommonKeyPic[Extraideauuid];
                    }
                    if (dCrownCommonKeySubchain.ContainsKey(Extraideauuid))
                    {
                        dCrownCommonKey[Extraideauuid].SubchainList = dCrownCommonKeySubchain[Extraideauuid];
                    }
                    // Every uuid in listExtraideauuid was added to dCrownCommonKey in the same
                    // read step, so this lookup always finds its parent.
                    ListCrownCommonKey.Add(dCrownCommonKey[Extraideauuid]);
                }

            }
            catch (Exception ex)
            {
                MyLog.DalSqlite.Print.Error(ex.Message);
            }
            finally
            {
                // Clearing these locals does not touch the returned list, which holds its own
                // references to the parent objects.
                dCrownCommonKeyPic = null;
                dCrownCommonKeySubchain = null;
                dCrownCommonKey = null;
                listExtraideauuid = null;
                queryString = null;
            }
            return ListCrownCommonKey;
        }

        /// <summary>
        /// 取得CrownCommonKey列表
        /// </summary>
        public List<MCrownCommonKey> GetList(DBKey key, string wheres, List<SqlSort> sorts, SqlGroup group, SqlLimit limit, ECrownCommonKey[] columns, ECrownCommonKeySubchain[] subchainColumns, ECrownCommonKeyPic[] picColumns)
        {
            // Follows the same flow as the other GetList overload. Here the parent query selects
            // only the requested columns, and each table copies only the properties whose flag is
            // set. A null or empty array for any of the three column lists means all of that
            // table's columns.
            StringBuilder queryString = new StringBuilder();
            List<MCrownCommonKey> ListCrownCommonKey = new List<MCrownCommonKey>();

            Dictionary<string, MCrownCommonKey> dCrownCommonKey = new Dictionary<string, MCrownCommonKey>();
            List<string> listExtraideauuid = new List<string>();
            Dictionary<string, List<MCrownCommonKeyPic>> dCrownCommonKeyPic = new Dictionary<string, List<MCrownCommonKeyPic>>();
            Dictionary<string, List<MCrownCommonKeySubchain>> dCrownCommonKeySubchain = new Dictionary<string, List<MCrownCommonKeySubchain>>();

            try
            {
                MyLog.DalSqlite.Print.Debug("Begin GetList");
                #region  Mobile CrownCommonKey
                // Example: columns {Extraideauuid, Status} give SELECT Extraideauuid,Status FROM
                // [CrownCommonKey], followed by wheres and the group, sort and limit text.
                queryString.Append("SELECT ");
                if (columns == null || columns.Length == 0)
                {
                    queryString.Append("*");
                }
                else
                {
                    foreach (ECrownCommonKey item in columns)
                    {
                        queryString.Append(item.ToString() + ",");
                    }
                    // The loop leaves a trailing comma after the last column, and this removes it.
                    if (queryString.ToString().EndsWith(","))
                    {
                        queryString.Remove(queryString.Length - 1, 1);
                    }
                }
                queryString.Append(" FROM [CrownCommonKey] ");
                queryString.Append(wheres);
                queryString.Append(MyTools.GroupToString(group));
                queryString.Append(MyTools.SortToString(sorts));
                queryString.Append(MyTools.LimitToString(limit));

                #region 分析Columns

                // The flags mirror the SELECT list. Reading a column the query did not return
                // would throw from the reader's name lookup, so only selected columns are read.
                bool ExtraideauuidEnabled = false;
                bool ExtraideaIdEnabled = false;
                bool PlanuuidEnabled = false;
                bool CpcPlanIdEnabled = false;
                bool GroupuuidEnabled = false;
                bool GroupIdEnabled = false;
                bool IsNewEnabled = false;
                bool TagEnabled = false;
                bool LocalStateEnabled = false;
                bool PauseEnabled = false;
                bool PauseTagEnabled = false;
                bool PauseBackupEnabled = false;
                bool StatusEnabled = false;
                bool CreateTimeEnabled = false;
                bool UpdateTimeEnabled = false;
                bool DeviceTypeEnabled = false;
                bool IsShadowEnabled = false;

                // 审核失败原因
                bool AuditFailedReasonEnabled = false;

                // With no column list every flag is on, matching the SELECT * built above.
                if (columns == null || columns.Length == 0)
                {
                    ExtraideauuidEnabled = true;
                    ExtraideaIdEnabled = true;
                    PlanuuidEnabled = true;
                    CpcPlanIdEnabled = true;
                    GroupuuidEnabled = true;
                    GroupIdEnabled = true;
                    IsNewEnabled = true;
                    TagEnabled = true;
                    LocalStateEnabled = true;
                    PauseEnabled = true;
                    PauseTagEnabled = true;
                    PauseBackupEnabled = true;
                    StatusEnabled = true;
                    CreateTimeEnabled = true;
                    UpdateTimeEnabled = true;
                    DeviceTypeEnabled = true;
                    IsShadowEnabled = true;

                    // 审核失败原因
                    AuditFailedReasonEnabled = true;
                }
                else
                {
                    // An enum member that has no case here sets no flag. Such a column is selected
                    // but is never copied into the object.
                    foreach (ECrownCommonKey item in columns)
                    {
                        switch (item)
                        {
                            case ECrownCommonKey.Extraideauuid:
                                ExtraideauuidEnabled = true;
                                break;
                            case ECrownCommonKey.ExtraideaId:
                                ExtraideaIdEnabled = true;
                                break;
                            case ECrownCommonKey.Groupuuid:
                                GroupuuidEnabled = true;
                                break;
                            case ECrownCommonKey.Pause:
                                PauseEnabled = true;
                                break;
                            case ECrownCommonKey.PauseTag:
                                PauseTagEnabled = true;
                                break;
                            case ECrownCommonKey.Status:
                                StatusEnabled = true;
                                break;
                            case ECrownCommonKey.Planuuid:
                                PlanuuidEnabled = true;
                                break;
                            case ECrownCommonKey.GroupId:
                                GroupIdEnabled = true;
                                break;
                            case ECrownCommonKey.CpcPlanId:
                                CpcPlanIdEnabled = true;
                                break;
                            case ECrownCommonKey.Tag:
                                TagEnabled = true;
                                break;
                            case ECrownCommonKey.LocalState:
                                LocalStateEnabled = true;
                                break;
                            case ECrownCommonKey.DeviceType:
                                DeviceTypeEnabled = true;
                                break;
                            case ECrownCommonKey.IsNew:
                                IsNewEnabled = true;
                                break;
                            case ECrownCommonKey.PauseBackup:
                                PauseBackupEnabled = true;
                                break;
                            case ECrownCommonKey.CreateTime:
                                CreateTimeEnabled = true;
                                break;
                            case ECrownCommonKey.UpdateTime:
                                UpdateTimeEnabled = true;
                                break;

                            case ECrownCommonKey.AuditFailedReason:
                                AuditFailedReasonEnabled = true;
                                break;

                            case ECrownCommonKey.IsShadow:
                                IsShadowEnabled = true;
                                break;
                        }
                    }
                }
                #endregion

                DalSqlite.Common.ManagerConnection.GetSQLiteConnection(key);
                using (SQLiteDataReader readerCrownCommonKey = DalSqlite.Common.ManagerSqlite.GetSQLiteDataReader(key, queryString.ToString(), null))
                {
                    while (readerCrownCommonKey != null && readerCrownCommonKey.Read())
                    {
                        // Properties whose flag is off keep the model's default value.
                        MCrownCommonKey CrownCommonKey = new MCrownCommonKey();
                        if (ExtraideauuidEnabled)
                        {
                            CrownCommonKey.Extraideauuid = MyConvert.ToString(readerCrownCommonKey[ECrownCommonKey.Extraideauuid.ToString()]);
                        }
                        if (ExtraideaIdEnabled)
                        {
                            CrownCommonKey.ExtraideaId = MyConvert.ToLong(readerCrownCommonKey[ECrownCommonKey.ExtraideaId.ToString()]);
                        }
                        if (PlanuuidEnabled)
                        {
                            CrownCommonKey.Planuuid = MyConvert.ToString(readerCrownCommonKey[ECrownCommonKey.Planuuid.ToString()]);
                        }
                        if (CpcPlanIdEnabled)
                        {
                            CrownCommonKey.CpcPlanId = MyConvert.ToLong(readerCrownCommonKey[ECrownCommonKey.CpcPlanId.ToString()]);
                        }
                        if (GroupuuidEnabled)
                        {
                            CrownCommonKey.Groupuuid = MyConvert.ToString(readerCrownCommonKey[ECrownCommonKey.Groupuuid.ToString()]);
                        }
                        if (GroupIdEnabled)
                        {
                            CrownCommonKey.GroupId = MyConvert.ToLong(readerCrownCommonKey[ECrownCommonKey.GroupId.ToString()]);
                        }
                        if (IsNewEnabled)
                        {
                            CrownCommonKey.IsNew = MyConvert.ToShort(readerCrownCommonKey[ECrownCommonKey.IsNew.ToString()]);
                        }
                        if (TagEnabled)
                        {
                            CrownCommonKey.Tag = (OnlineType)MyConvert.ToShort(readerCrownCommonKey[ECrownCommonKey.Tag.ToString()]);
                        }
                        if (LocalStateEnabled)
                        {
                            CrownCommonKey.LocalState = (ErrorCode)MyConvert.ToShort(readerCrownCommonKey[ECrownCommonKey.LocalState.ToString()]);
                        }
                        if (PauseEnabled)
                        {
                            CrownCommonKey.Pause = MyConvert.ToBool(readerCrownCommonKey[ECrownCommonKey.Pause.ToString()]);
                        }
                        if (PauseTagEnabled)
                        {
                            CrownCommonKey.PauseTag = (ColumnState)MyConvert.ToShort(readerCrownCommonKey[ECrownCommonKey.PauseTag.ToString()]);
                        }
                        if (PauseBackupEnabled)
                        {
                            CrownCommonKey.PauseBackup = MyConvert.ToBool(readerCrownCommonKey[ECrownCommonKey.PauseBackup.ToString()]);
                        }
                        if (StatusEnabled)
                        {
                            CrownCommonKey.Status = (StatusAll)MyConvert.ToShort(readerCrownCommonKey[ECrownCommonKey.Status.ToString()]);
                        }
                        if (CreateTimeEnabled)
                        {
                            CrownCommonKey.CreateTime = MyConvert.ToDateTime(readerCrownCommonKey[ECrownCommonKey.CreateTime.ToString()]);
                        }
                        if (UpdateTimeEnabled)
                        {
                            CrownCommonKey.UpdateTime = MyConvert.ToDateTime(readerCrownCommonKey[ECrownCommonKey.UpdateTime.ToString()]);
                        }
                        if (DeviceTypeEnabled)
                        {
                            CrownCommonKey.DeviceType = MyConvert.ToShort(readerCrownCommonKey[ECrownCommonKey.DeviceType.ToString()]);
                        }

                        if (AuditFailedReasonEnabled)
                        {
                            // 审核失败原因
                            CrownCommonKey.AuditFailedReason = MyConvert.ToString(readerCrownCommonKey[ECrownCommonKey.AuditFailedReason.ToString()]);
                        }

                        if (IsShadowEnabled)
                        {
                            CrownCommonKey.IsShadow = MyConvert.ToBool(readerCrownCommonKey[ECrownCommonKey.IsShadow.ToString()]);
                        }

                        // Rows are keyed by Extraideauuid, so a caller that passes columns needs
                        // to include Extraideauuid. Otherwise every row carries the model's
                        // default value as its key, and Add throws when that value repeats or is
                        // null.
                        dCrownCommonKey.Add(CrownCommonKey.Extraideauuid, CrownCommonKey);
                        listExtraideauuid.Add(CrownCommonKey.Extraideauuid);
                    }
                }
                #endregion

                // Child tables are always read with table.*. The child column lists therefore
                // limit only which properties are copied, not which columns are fetched.
                queryString = new StringBuilder("SELECT CrownCommonKeyPic.* FROM [CrownCommonKeyPic] ");
                queryString.Append("WHERE Extraideauuid in ('" + JoinSqlValues(listExtraideauuid) + "')");

                #region Mobile CrownCommonKeyPic

                #region 分析Columns

                bool ExtraideauuidPicEnabled = false;
                bool PicuuidEnabled = false;
                bool PicIdEnabled = false;
                bool PicEnabled = false;
                bool PicBackupEnabled = false;
                bool PicTagEnabled = false;
                bool PicUrlEnabled = false;
                bool PicUrlBackupEnabled = false;
                bool PicUrlTagEnabled = false;
                bool PicCdnUrlEnabled = false;
                bool PicTypeEnabled = false;

                // A null or empty picColumns enables every picture property.
                if (picColumns == null || picColumns.Length == 0)
                {
                    ExtraideauuidPicEnabled = true;
                    PicuuidEnabled = true;
                    PicIdEnabled = true;
                    PicEnabled = true;
                    PicBackupEnabled = true;
                    PicTagEnabled = true;
                    PicUrlEnabled = true;
                    PicUrlBackupEnabled = true;
                    PicUrlTagEnabled = true;
                    PicCdnUrlEnabled = true;
                    PicTypeEnabled = true;
                }
                else
                {
                    // Each listed member switches on the flag for its own property. Repeating a
                    // member in the array has no further effect.
                    foreach (ECrownCommonKeyPic item in picColumns)
                    {
                        switch (item)
                        {
                            case ECrownCommonKeyPic.Extraideauuid:
                                ExtraideauuidPicEnabled = true;
                                break;
                            case ECrownCommonKeyPic.PicId:
                                PicIdEnabled = true;
                                break;
                            case ECrownCommonKeyPic.Picuuid:
                                PicuuidEnabled = true;
                                break;
                            case ECrownCommonKeyPic.Pic:
                                PicEnabled = true;
                                break;
                            case ECrownCommonKeyPic.PicBackup:
                                PicBackupEnabled = true;
                                break;
                            case ECrownCommonKeyPic.PicTag:
                                PicTagEnabled = true;
                                break;
                            case ECrownCommonKeyPic.PicUrl:
                                PicUrlEnabled = true;
                                break;
                            case ECrownCommonKeyPic.PicUrlBackup:
                                PicUrlBackupEnabled = true;
                                break;
                            case ECrownCommonKeyPic.PicUrlTag:
                                PicUrlTagEnabled = true;
                                break;
                            case ECrownCommonKeyPic.PicCdnUrl:
                                PicCdnUrlEnabled = true;
                                break;
                            case ECrownCommonKeyPic.PicType:
                                PicTypeEnabled = true;
                                break;
                        }
                    }
                }
                #endregion
                dCrownCommonKeyPic = new Dictionary<string, List<MCrownCommonKeyPic>>();
                using (SQLiteDataReader readerCrownCommonKeyPic = DalSqlite.Common.ManagerSqlite.GetSQLiteDataReader(key, queryString.ToString(), null))
                {
                    while (readerCrownCommonKeyPic != null && readerCrownCommonKeyPic.Read())
                    {
                        List<MCrownCommonKeyPic> CrownCommonKeyPics = new List<MCrownCommonKeyPic>();
                        MCrownCommonKeyPic CrownCommonKeyPic = new MCrownCommonKeyPic();
                        if (ExtraideauuidPicEnabled)
                        {
                            CrownCommonKeyPic.Extraideauuid = MyConvert.ToString(readerCrownCommonKeyPic[ECrownCommonKeyPic.Extraideauuid.ToString()]);
                        }
                        if (PicuuidEnabled)
                        {
                            CrownCommonKeyPic.Picuuid = MyConvert.ToString(readerCrownCommonKeyPic[ECrownCommonKeyPic.Picuuid.ToString()]);
                        }
                        if (PicIdEnabled)
                        {
                            CrownCommonKeyPic.PicId = MyConvert.ToLong(readerCrownCommonKeyPic[ECrownCommonKeyPic.PicId.ToString()]);
                        }
                        if (PicEnabled)
                        {
                            CrownCommonKeyPic.Pic = MyConvert.ToString(readerCrownCommonKeyPic[ECrownCommonKeyPic.Pic.ToString()]);
                        }
                        if (PicBackupEnabled)
                        {
                            CrownCommonKeyPic.PicBackup = MyConvert.ToString(readerCrownCommonKeyPic[ECrownCommonKeyPic.PicBackup.ToString()]);
                        }
                        if (PicTagEnabled)
                        {
                            CrownCommonKeyPic.PicTag = (ColumnState)MyConvert.ToShort(readerCrownCommonKeyPic[ECrownCommonKeyPic.PicTag.ToString()]);
                        }
                        if (PicUrlEnabled)
                        {
                            CrownCommonKeyPic.PicUrl = MyConvert.ToString(readerCrownCommonKeyPic[ECrownCommonKeyPic.PicUrl.ToString()]);
                        }
                        if (PicUrlBackupEnabled)
                        {
                            CrownCommonKeyPic.PicUrlBackup = MyConvert.ToString(readerCrownCommonKeyPic[ECrownCommonKeyPic.PicUrlBackup.ToString()]);
                        }
                        if (PicUrlTagEnabled)
                        {
                            CrownCommonKeyPic.PicUrlTag = (ColumnState)MyConvert.ToShort(readerCrownCommonKeyPic[ECrownCommonKeyPic.PicUrlTag.ToString()]);
                        }
                        if (PicCdnUrlEnabled)
                        {
                            CrownCommonKeyPic.PicCdnUrl = MyConvert.ToString(readerCrownCommonKeyPic[ECrownCommonKeyPic.PicCdnUrl.ToString()]);
                        }
                        if (PicTypeEnabled)
                        {
                            CrownCommonKeyPic.PicType = (CrownCommonKeyPicType)MyConvert.ToInt(readerCrownCommonKeyPic[ECrownCommonKeyPic.PicType.ToString()]);
                        }
                        // Pictures are grouped under their own Extraideauuid. When picColumns
                        // omits Extraideauuid, that value is not read and the pictures cannot be
                        // matched to their parents.
                        if (dCrownCommonKeyPic.ContainsKey(CrownCommonKeyPic.Extraideauuid))
                        {
                            dCrownCommonKeyPic[CrownCommonKeyPic.Extraideauuid].Add(CrownCommonKeyPic);
                        }
                        else
                        {
                            CrownCommonKeyPics = new List<MCrownCommonKeyPic>();
                            CrownCommonKeyPics.Add(CrownCommonKeyPic);
                            dCrownCommonKeyPic.Add(CrownCommonKeyPic.Extraideauuid, CrownCommonKeyPics);
                        }
                    }
                }
                #endregion

                queryString = new StringBuilder("SELECT CrownCommonKeySubchain.* FROM [CrownCommonKeySubchain] ");
                queryString.Append("WHERE Extraideauuid in ('" + JoinSqlValues(listExtraideauuid) + "')");

                #region Mobile CrownCommonKeySubchain

                #region 分析Columns

                bool SubchainExtraideauuidEnabled = false;
                bool SubchainuuidEnabled = false;
                bool SubchainIdEnabled = false;
                bool SubchainNameEnabled = false;
                bool SubchainNameBackupEnabled = false;
                bool SubchainNameTagEnabled = false;
                bool SubchainUrlEnabled = false;
                bool SubchainUrlBackupEnabled = false;
                bool SubchainUrlTagEnabled = false;
                bool SubchainRankEnabled = false;

                // A null or empty subchainColumns enables every subchain property.
                if (subchainColumns == null || subchainColumns.Length == 0)
                {
                    SubchainExtraideauuidEnabled = true;
                    SubchainuuidEnabled = true;
                    SubchainIdEnabled = true;
                    SubchainNameEnabled = true;
                    SubchainNameBackupEnabled = true;
                    SubchainNameTagEnabled = true;
                    SubchainUrlEnabled = true;
                    SubchainUrlBackupEnabled = true;
                    SubchainUrlTagEnabled = true;
                    SubchainRankEnabled = true;
                }
                else
                {
                    foreach (ECrownCommonKeySubchain item in subchainColumns)
                    {
                        switch (item)
                        {
                            case ECrownCommonKeySubchain.Extraideauuid:
                                SubchainExtraideauuidEnabled = true;
                                break;
                            case ECrownCommonKeySubchain.SubchainId:
                                SubchainIdEnabled = true;
                                break;
                            case ECrownCommonKeySubchain.Subchainuuid:
                                SubchainuuidEnabled = true;
                                break;
                            case ECrownCommonKeySubchain.Name:
                                SubchainNameEnabled = true;
                                break;
                            case ECrownCommonKeySubchain.NameBackup:
                                SubchainNameBackupEnabled = true;
                                break;
                            case ECrownCommonKeySubchain.NameTag:
                                SubchainNameTagEnabled = true;
                                break;
                            case ECrownCommonKeySubchain.Url:
                                SubchainUrlEnabled = true;
                                break;
                            case ECrownCommonKeySubchain.UrlBackup:
                                SubchainUrlBackupEnabled = true;
                                break;
                            case ECrownCommonKeySubchain.UrlTag:
                                SubchainUrlTagEnabled = true;
                                break;
                            case ECrownCommonKeySubchain.Rank:
                                SubchainRankEnabled = true;
                                break;
                        }
                    }
                }
                #endregion

                dCrownCommonKeySubchain = new Dictionary<string, List<MCrownCommonKeySubchain>>();
                using (SQLiteDataReader readerCrownCommonKeySubchain = DalSqlite.Common.ManagerSqlite.GetSQLiteDataReader(key, queryString.ToString(), null))
                {
                    while (readerCrownCommonKeySubchain != null && readerCrownCommonKeySubchain.Read())
                    {
                        MCrownCommonKeySubchain CrownCommonKeySubchain = new MCrownCommonKeySubchain();
                        if (SubchainExtraideauuidEnabled)
                        {
                            CrownCommonKeySubchain.Extraideauuid = MyConvert.ToString(readerCrownCommonKeySubchain[ECrownCommonKeySubchain.Extraideauuid.ToString()]);
                        }
                        if (SubchainuuidEnabled)
                        {
                            CrownCommonKeySubchain.Subchainuuid = MyConvert.ToString(readerCrownCommonKeySubchain[ECrownCommonKeySubchain.Subchainuuid.ToString()]);
                        }
                        if (SubchainIdEnabled)
                        {
                            CrownCommonKeySubchain.SubchainId = MyConvert.ToLong(readerCrownCommonKeySubchain[ECrownCommonKeySubchain.SubchainId.ToString()]);
                        }
                        if (SubchainNameEnabled)
                        {
                            CrownCommonKeySubchain.Name = MyConvert.ToString(readerCrownCommonKeySubchain[ECrownCommonKeySubchain.Name.ToString()]);
                        }
                        if (SubchainNameBackupEnabled)
                        {
                            CrownCommonKeySubchain.NameBackup = MyConvert.ToString(readerCrownCommonKeySubchain[ECrownCommonKeySubchain.NameBackup.ToString()]);
                        }
                        if (SubchainNameTagEnabled)
                        {
                            CrownCommonKeySubchain.NameTag = (ColumnState)MyConvert.ToShort(readerCrownCommonKeySubchain[ECrownCommonKeySubchain.NameTag.ToString()]);
                        }
                        if (SubchainUrlEnabled)
                        {
                            CrownCommonKeySubchain.Url = MyConvert.ToString(readerCrownCommonKeySubchain[ECrownCommonKeySubchain.Url.ToString()]);
                        }
                        if (SubchainUrlBackupEnabled)
                        {
                            CrownCommonKeySubchain.UrlBackup = MyConvert.ToString(readerCrownCommonKeySubchain[ECrownCommonKeySubchain.UrlBackup.ToString()]);
                        }
                        if (SubchainUrlTagEnabled)
                        {
                            CrownCommonKeySubchain.UrlTag = (ColumnState)MyConvert.ToShort(readerCrownCommonKeySubchain[ECrownCommonKeySubchain.UrlTag.ToString()]);
                        }
                        if (SubchainRankEnabled)
                        {
                            CrownCommonKeySubchain.Rank = (CrownCommonKeySubchainRank)MyConvert.ToInt(readerCrownCommonKeySubchain[ECrownCommonKeySubchain.Rank.ToString()]);
                        }
                        // Subchains are grouped the same way as pictures. Attaching them also
                        // depends on Extraideauuid being among the enabled subchain columns.
                        if (dCrownCommonKeySubchain.ContainsKey(CrownCommonKeySubchain.Extraideauuid))
                        {
                            dCrownCommonKeySubchain[CrownCommonKeySubchain.Extraideauuid].Add(CrownCommonKeySubchain);
                            continue;
                        }
                        List<MCrownCommonKeySubchain> Subchains = new List<MCrownCommonKeySubchain>(); Subchains.Add(CrownCommonKeySubchain);
                        dCrownCommonKeySubchain.Add(CrownCommonKeySubchain.Extraideauuid, Subchains);

                    }
                }
                #endregion

                // Children are attached in parent read order, exactly as in the other overload.
                foreach (string Extraideauuid in listExtraideauuid)
                {
                    if (dCrownCommonKeyPic.ContainsKey(Extraideauuid))
                    {
                        dCrownCommonKey[Extraideauuid].PicList = dCrownCommonKeyPic[Extraideauuid];
                    }
                    if (dCrownCommonKeySubchain.ContainsKey(Extraideauuid))
                    {
                        dCrownCommonKey[Extraideauuid].SubchainList = dCrownCommonKeySubchain[Extraideauuid];
                    }
                    ListCrownCommonKey.Add(dCrownCommonKey[Extraideauuid]);
                }

            }
            catch (Exception ex)
            {
                MyLog.DalSqlite.Print.Error(ex.Message);
            }
            finally
            {
                dCrownCommonKeyPic = null;
                dCrownCommonKeySubchain = null;
                dCrownCommonKey = null;
                listExtraideauuid = null;
                queryString = null;
            }


            return ListCrownCommonKey;

        }

        /// <summary>
        /// 新建CrownCommonKey
        /// </summary>
        public List<MCrownCommonKey> Insert(DBKey key, List<MCrownCommonKey> list, AsyncCallback InsertAsyncCallbackEvent)
        {
            // A null or empty list returns a new empty list before any logging, callback or
            // transaction.
            if (list == null || list.Count < 1)
            {
                return new List<MCrownCommonKey>();
            }
            MyLog.DalSqlite.Print.Debug("Begin Insert CrownCommonKey");

            // _Result carries progress to the callback. Totality is the number of parent items,
            // and CurrentNumber advances once per inserted parent.
            InsertAsyncCallbackEventResult _Result = new InsertAsyncCallbackEventResult();
            _Result.State = MyAsyncCallbackModel.StateType.Processing;
            _Result.Totality = list.Count;

            // Every command below is given this same connection, so each statement runs inside the
            // transaction started on it.
            SQLiteConnection conn = ManagerConnection.GetSQLiteConnection(key);
            // All three tables are written in this one transaction, so a failure in any statement
            // rolls back every row this call inserted.
            using (DbTransaction trans = conn.BeginTransaction())
            {
                try
                {
                    // listgroupuuid collects each distinct group of the inserted items for the
                    // count refresh after the commit.
                    List<string> listgroupuuid = new List<string>();
                    StringBuilder Insert_CrownCommonKey_SQL = new StringBuilder();
                    StringBuilder Insert_CrownCommonKeySubchain_SQL = new StringBuilder();
                    StringBuilder Insert_CrownCommonKeyPic_SQL = new StringBuilder();
                    // Column names come from enum member names and also serve as parameter names.
                    // Each placeholder is therefore @ followed by the column name.
                    string Extraideauuid = ECrownCommonKey.Extraideauuid.ToString();
                    string ExtraideaId = ECrownCommonKey.ExtraideaId.ToString();
                    string Planuuid = ECrownCommonKey.Planuuid.ToString();
                    string CpcPlanId = ECrownCommonKey.CpcPlanId.ToString();
                    string Groupuuid = ECrownCommonKey.Groupuuid.ToString();
                    string GroupId = ECrownCommonKey.GroupId.ToString();
                    string IsNew = ECrownCommonKey.IsNew.ToString();
                    string Tag = ECrownCommonKey.Tag.ToString();
                    string LocalState = ECrownCommonKey.LocalState.ToString();
                    string PauseBackup = ECrownCommonKey.PauseBackup.ToString();
                    string PauseTag = ECrownCommonKey.PauseTag.ToString();
                    string Pause = ECrownCommonKey.Pause.ToString();
                    string Status = ECrownCommonKey.Status.ToString();
                    string IsShadow = ECrownCommonKey.IsShadow.ToString();
                    string CreateTime = ECrownCommonKey.CreateTime.ToString();
                    string UpdateTime = ECrownCommonKey.UpdateTime.ToString();
                    string DeviceType = ECrownCommonKey.DeviceType.ToString();

                    // 审核失败原因
                    string AuditFailedReason = ECrownCommonKey.AuditFailedReason.ToString();

                    string Picuuid = ECrownCommonKeyPic.Picuuid.ToString();
                    string PicId = ECrownCommonKeyPic.PicId.ToString();
                    string Pic = ECrownCommonKeyPic.Pic.ToString();
                    string PicBackup = ECrownCommonKeyPic.PicBackup.ToString();
                    string PicTag = ECrownCommonKeyPic.PicTag.ToString();
                    string PicUrl = ECrownCommonKeyPic.PicUrl.ToString();
                    string PicUrlBackup = ECrownCommonKeyPic.PicUrlBackup.ToString();
                    string PicUrlTag = ECrownCommonKeyPic.PicUrlTag.ToString();
                    string PicCdnUrl = ECrownCommonKeyPic.PicCdnUrl.ToString();
                    string PicType = ECrownCommonKeyPic.PicType.ToString();
                    string Subchainuuid = ECrownCommonKeySubchain.Subchainuuid.ToString();
                    string SubchainId = ECrownCommonKeySubchain.SubchainId.ToString();
                    string SubchainName = ECrownCommonKeySubchain.Name.ToString();
                    string SubchainNameBackup = ECrownCommonKeySubchain.NameBackup.ToString();
                    string SubchainNameTag = ECrownCommonKeySubchain.NameTag.ToString();
                    string SubchainUrl = ECrownCommonKeySubchain.Url.ToString();
                    string SubchainUrlBackup = ECrownCommonKeySubchain.UrlBackup.ToString();
                    string SubchainUrlTag = ECrownCommonKeySubchain.UrlTag.ToString();
                    string SubchainRank = ECrownCommonKeySubchain.Rank.ToString();

                    #region Insert Mobile CrownCommonKeyPic
                    // The picture and subchain INSERT texts are built once and then executed once
                    // per child with new parameter values.
                    Insert_CrownCommonKeyPic_SQL.Append("INSERT INTO [CrownCommonKeyPic] (");
                    Insert_CrownCommonKeyPic_SQL.Append(Extraideauuid + ",");
                    Insert_CrownCommonKeyPic_SQL.Append(PicId + ",");
                    Insert_CrownCommonKeyPic_SQL.Append(Picuuid + ",");
                    Insert_CrownCommonKeyPic_SQL.Append(Pic + ",");
                    Insert_CrownCommonKeyPic_SQL.Append(PicBackup + ",");
                    Insert_CrownCommonKeyPic_SQL.Append(PicTag + ",");
                    Insert_CrownCommonKeyPic_SQL.Append(PicUrl + ",");
                    Insert_CrownCommonKeyPic_SQL.Append(PicUrlBackup + ",");
                    Insert_CrownCommonKeyPic_SQL.Append(PicUrlTag + ",");
                    Insert_CrownCommonKeyPic_SQL.Append(PicCdnUrl + ",");
                    Insert_CrownCommonKeyPic_SQL.Append(PicType);
                    Insert_CrownCommonKeyPic_SQL.Append(") VALUES (");
                    Insert_CrownCommonKeyPic_SQL.Append("@" + Extraideauuid + ",");
                    Insert_CrownCommonKeyPic_SQL.Append("@" + PicId + ",");
                    Insert_CrownCommonKeyPic_SQL.Append("@" + Picuuid + ",");
                    Insert_CrownCommonKeyPic_SQL.Append("@" + Pic + ",");
                    Insert_CrownCommonKeyPic_SQL.Append("@" + PicBackup + ",");
                    Insert_CrownCommonKeyPic_SQL.Append("@" + PicTag + ",");
                    Insert_CrownCommonKeyPic_SQL.Append("@" + PicUrl + ",");
                    Insert_CrownCommonKeyPic_SQL.Append("@" + PicUrlBackup + ",");
                    Insert_CrownCommonKeyPic_SQL.Append("@" + PicUrlTag + ",");
                    Insert_CrownCommonKeyPic_SQL.Append("@" + PicCdnUrl + ",");
                    Insert_CrownCommonKeyPic_SQL.Append("@" + PicType);
                    Insert_CrownCommonKeyPic_SQL.Append(");");

                    Insert_CrownCommonKeySubchain_SQL.Append("INSERT INTO [CrownCommonKeySubchain] (");
                    Insert_CrownCommonKeySubchain_SQL.Append(Extraideauuid + ",");
                    Insert_CrownCommonKeySubchain_SQL.Append(SubchainId + ",");
                    Insert_CrownCommonKeySubchain_SQL.Append(Subchainuuid + ",");
                    Insert_CrownCommonKeySubchain_SQL.Append(SubchainName + ",");
                    Insert_CrownCommonKeySubchain_SQL.Append(SubchainNameBackup + ",");
                    Insert_CrownCommonKeySubchain_SQL.Append(SubchainNameTag + ",");
                    Insert_CrownCommonKeySubchain_SQL.Append(SubchainUrl + ",");
                    Insert_CrownCommonKeySubchain_SQL.Append(SubchainUrlBackup + ",");
                    Insert_CrownCommonKeySubchain_SQL.Append(SubchainUrlTag + ",");
                    Insert_CrownCommonKeySubchain_SQL.Append(SubchainRank);
                    Insert_CrownCommonKeySubchain_SQL.Append(") VALUES (");
                    Insert_CrownCommonKeySubchain_SQL.Append("@" + Extraideauuid + ",");
                    Insert_CrownCommonKeySubchain_SQL.Append("@" + SubchainId + ",");
                    Insert_CrownCommonKeySubchain_SQL.Append("@" + Subchainuuid + ",");
                    Insert_CrownCommonKeySubchain_SQL.Append("@" + SubchainName + ",");
                    Insert_CrownCommonKeySubchain_SQL.Append("@" + SubchainNameBackup + ",");
                    Insert_CrownCommonKeySubchain_SQL.Append("@" + SubchainNameTag + ",");
                    Insert_CrownCommonKeySubchain_SQL.Append("@" + SubchainUrl + ",");
                    Insert_CrownCommonKeySubchain_SQL.Append("@" + SubchainUrlBackup + ",");
                    Insert_CrownCommonKeySubchain_SQL.Append("@" + SubchainUrlTag + ",");
                    Insert_CrownCommonKeySubchain_SQL.Append("@" + SubchainRank);
                    Insert_CrownCommonKeySubchain_SQL.Append(");");

                    // Subchains are inserted first. This pass also assigns any missing
                    // Extraideauuid, and the picture and parent inserts then read the same value.
                    using (SQLiteCommand cmdSubchain = new SQLiteCommand())
                    {
                        cmdSubchain.Connection = conn;
                        cmdSubchain.CommandText = Insert_CrownCommonKeySubchain_SQL.ToString();
                        cmdSubchain.Parameters.Add(new SQLiteParameter(Extraideauuid));
                        cmdSubchain.Parameters.Add(new SQLiteParameter(SubchainId));
                        cmdSubchain.Parameters.Add(new SQLiteParameter(Subchainuuid));
                        cmdSubchain.Parameters.Add(new SQLiteParameter(SubchainName));
                        cmdSubchain.Parameters.Add(new SQLiteParameter(SubchainNameBackup));
                        cmdSubchain.Parameters.Add(new SQLiteParameter(SubchainNameTag));
                        cmdSubchain.Parameters.Add(new SQLiteParameter(SubchainUrl));
                        cmdSubchain.Parameters.Add(new SQLiteParameter(SubchainUrlBackup));
                        cmdSubchain.Parameters.Add(new SQLiteParameter(SubchainUrlTag));
                        cmdSubchain.Parameters.Add(new SQLiteParameter(SubchainRank));
                        // Prepare compiles the statement once, so it can be reused for every
                        // subchain.
                        cmdSubchain.Prepare();
                        foreach (MCrownCommonKey item in list)
                        {
                            // An empty Extraideauuid is replaced here, before any child row is
                            // written. This way every subchain, picture and the parent row of this
                            // item share one value.
                            if (string.IsNullOrEmpty(item.Extraideauuid)) item.Extraideauuid = UUIDGenerator.NewUUID(key, UUIDGeneratorType.CrownCommonKey);
                            // SubchainList is iterated without a null check, so each item must
                            // carry a list, even if that list is empty.
                            item.SubchainList.ForEach(subchain =>
                            {
                                cmdSubchain.Parameters[Extraideauuid].Value = string.IsNullOrEmpty(item.Extraideauuid) ? UUIDGenerator.NewUUID(key, UUIDGeneratorType.CrownCommonKey) : item.Extraideauuid;
                                cmdSubchain.Parameters[SubchainId].Value = subchain.SubchainId;
                                // A missing Subchainuuid gets a new GUID for the stored row. The
                                // generated value is not written back to the subchain object.
                                cmdSubchain.Parameters[Subchainuuid].Value = string.IsNullOrEmpty(subchain.Subchainuuid) ? MyTools.NewGuid() : subchain.Subchainuuid;
                                cmdSubchain.Parameters[SubchainName].Value = subchain.Name;
                                cmdSubchain.Parameters[SubchainNameBackup].Value = subchain.NameBackup;
                                // Tag enums are stored as int codes, matching how the read methods
                                // cast them back.
                                cmdSubchain.Parameters[SubchainNameTag].Value = (int)subchain.NameTag;
                                cmdSubchain.Parameters[SubchainUrl].Value = subchain.Url;
                                cmdSubchain.Parameters[SubchainUrlBackup].Value = subchain.UrlBackup;
                                cmdSubchain.Parameters[SubchainUrlTag].Value = (int)subchain.UrlTag;
                                cmdSubchain.Parameters[SubchainRank].Value = subchain.Rank;
                                cmdSubchain.ExecuteNonQuery();
                            });
                        }
                    }
                    #endregion

                    #region Insert Mobile CrownCommonKey
                    // Pictures are inserted next through a second reusable command, with one
                    // ExecuteNonQuery call per picture.
                    using (SQLiteCommand cmdPic = new SQLiteCommand())
                    {
                        cmdPic.Connection = conn;
                        cmdPic.CommandText = Insert_CrownCommonKeyPic_SQL.ToString();
                        cmdPic.Parameters.Add(new SQLiteParameter(Extraideauuid));
                        cmdPic.Parameters.Add(new SQLiteParameter(PicId));
                        cmdPic.Parameters.Add(new SQLiteParameter(Picuuid));
                        cmdPic.Parameters.Add(new SQLiteParameter(Pic));
                        cmdPic.Parameters.Add(new SQLiteParameter(PicBackup));
                        cmdPic.Parameters.Add(new SQLiteParameter(PicTag));
                        cmdPic.Parameters.Add(new SQLiteParameter(PicUrl));
                        cmdPic.Parameters.Add(new SQLiteParameter(PicUrlBackup));
                        cmdPic.Parameters.Add(new SQLiteParameter(PicUrlTag));
                        cmdPic.Parameters.Add(new SQLiteParameter(PicCdnUrl));
                        cmdPic.Parameters.Add(new SQLiteParameter(PicType));

                        foreach (MCrownCommonKey item in list)
                        {
                            // PicList is likewise iterated without a null check, so every item
                            // needs a list.
                            item.PicList.ForEach(pic =>
                            {
                                // The subchain pass has already filled any empty Extraideauuid on
                                // the item, so the stored value is normally the one written here.
                                cmdPic.Parameters[Extraideauuid].Value = string.IsNullOrEmpty(item.Extraideauuid) ? UUIDGenerator.NewUUID(key, UUIDGeneratorType.CrownCommonKey) : item.Extraideauuid;
                                cmdPic.Parameters[PicId].Value = pic.PicId;
                                // As with subchains, a generated Picuuid reaches only the database
                                // row and not the picture object.
                                cmdPic.Parameters[Picuuid].Value = string.IsNullOrEmpty(pic.Picuuid) ? MyTools.NewGuid() : pic.Picuuid;
                                cmdPic.Parameters[Pic].Value = pic.Pic;
                                cmdPic.Parameters[PicBackup].Value = pic.PicBackup;
                                cmdPic.Parameters[PicTag].Value = (int)pic.PicTag;
                                cmdPic.Parameters[PicUrl].Value = pic.PicUrl;
                                cmdPic.Parameters[PicUrlBackup].Value = pic.PicUrlBackup;
                                cmdPic.Parameters[PicUrlTag].Value = (int)pic.PicUrlTag;
                                cmdPic.Parameters[PicCdnUrl].Value = pic.PicCdnUrl;
                                cmdPic.Parameters[PicType].Value = (int)pic.PicType;
                                cmdPic.ExecuteNonQuery();
                            });
                        }
                    }

                    // The parent row is inserted last, after its children.
                    Insert_CrownCommonKey_SQL.Append("INSERT INTO [CrownCommonKey] (");
                    Insert_CrownCommonKey_SQL.Append(Extraideauuid + ",");
                    Insert_CrownCommonKey_SQL.Append(ExtraideaId + ",");
                    Insert_CrownCommonKey_SQL.Append(Planuuid + ",");
                    Insert_CrownCommonKey_SQL.Append(CpcPlanId + ",");
                    Insert_CrownCommonKey_SQL.Append(Groupuuid + ",");
                    Insert_CrownCommonKey_SQL.Append(GroupId + ",");
                    Insert_CrownCommonKey_SQL.Append(IsNew + ",");
                    Insert_CrownCommonKey_SQL.Append(Tag + ",");
                    Insert_CrownCommonKey_SQL.Append(LocalState + ",");
                    Insert_CrownCommonKey_SQL.Append(Pause + ",");
                    Insert_CrownCommonKey_SQL.Append(PauseTag + ",");
                    Insert_CrownCommonKey_SQL.Append(PauseBackup + ",");
                    Insert_CrownCommonKey_SQL.Append(Status + ",");
                    Insert_CrownCommonKey_SQL.Append(CreateTime + ",");
                    Insert_CrownCommonKey_SQL.Append(UpdateTime + ",");
                    Insert_CrownCommonKey_SQL.Append(DeviceType + ",");
                    Insert_CrownCommonKey_SQL.Append(IsShadow + ",");

                    // 审核失败原因
                    Insert_CrownCommonKey_SQL.Append(AuditFailedReason);

                    Insert_CrownCommonKey_SQL.Append(") VALUES (");
                    Insert_CrownCommonKey_SQL.Append("@" + Extraideauuid + ",");
                    Insert_CrownCommonKey_SQL.Append("@" + ExtraideaId + ",");
                    Insert_CrownCommonKey_SQL.Append("@" + Planuuid + ",");
                    Insert_CrownCommonKey_SQL.Append("@" + CpcPlanId + ",");
                    Insert_CrownCommonKey_SQL.Append("@" + Groupuuid + ",");
                    Insert_CrownCommonKey_SQL.Append("@" + GroupId + ",");
                    Insert_CrownCommonKey_SQL.Append("@" + IsNew + ",");
                    Insert_CrownCommonKey_SQL.Append("@" + Tag + ",");
                    Insert_CrownCommonKey_SQL.Append("@" + LocalState + ",");
                    Insert_CrownCommonKey_SQL.Append("@" + Pause + ",");
                    Insert_CrownCommonKey_SQL.Append("@" + PauseTag + ",");
                    Insert_CrownCommonKey_SQL.Append("@" + PauseBackup + ",");
                    Insert_CrownCommonKey_SQL.Append("@" + Status + ",");
                    Insert_CrownCommonKey_SQL.Append("@" + CreateTime + ",");
                    Insert_CrownCommonKey_SQL.Append("@" + UpdateTime + ",");
                    Insert_CrownCommonKey_SQL.Append("@" + DeviceType + ",");
                    Insert_CrownCommonKey_SQL.Append("@" + IsShadow + ",");

                    // 审核失败原因
                    Insert_CrownCommonKey_SQL.Append("@" + AuditFailedReason);

                    Insert_CrownCommonKey_SQL.Append(");");

                    using (SQLiteCommand cmdCrownCommonKey = new SQLiteCommand())
                    {
                        cmdCrownCommonKey.Connection = conn;
                        cmdCrownCommonKey.CommandText = Insert_CrownCommonKey_SQL.ToString();
                        cmdCrownCommonKey.Parameters.Add(new SQLiteParameter(Extraideauuid));
                        cmdCrownCommonKey.Parameters.Add(new SQLiteParameter(ExtraideaId));
                        cmdCrownCommonKey.Parameters.Add(new SQLiteParameter(Planuuid));
                        cmdCrownCommonKey.Parameters.Add(new SQLiteParameter(CpcPlanId));
                        cmdCrownCommonKey.Parameters.Add(new SQLiteParameter(Groupuuid));
                        cmdCrownCommonKey.Parameters.Add(new SQLiteParameter(GroupId));
                        cmdCrownCommonKey.Parameters.Add(new SQLiteParameter(IsNew));
                        cmdCrownCommonKey.Parameters.Add(new SQLiteParameter(Tag));
                        cmdCrownCommonKey.Parameters.Add(new SQLiteParameter(LocalState));
                        cmdCrownCommonKey.Parameters.Add(new SQLiteParameter(Pause));
                        cmdCrownCommonKey.Parameters.Add(new SQLiteParameter(PauseTag));
                        cmdCrownCommonKey.Parameters.Add(new SQLiteParameter(PauseBackup));
                        cmdCrownCommonKey.Parameters.Add(new SQLiteParameter(Status));
                        cmdCrownCommonKey.Parameters.Add(new SQLiteParameter(CreateTime));
                        cmdCrownCommonKey.Parameters.Add(new SQLiteParameter(UpdateTime));
                        cmdCrownCommonKey.Parameters.Add(new SQLiteParameter(DeviceType));
                        cmdCrownCommonKey.Parameters.Add(new SQLiteParameter(IsShadow));

                        // 审核失败原因
                        cmdCrownCommonKey.Parameters.Add(new SQLiteParameter(AuditFailedReason)); 

                        // The parent statement is prepared once and then executed once for each
                        // item in the list.
                        cmdCrownCommonKey.Prepare();

                        foreach (MCrownCommonKey item in list)
                        {
                            cmdCrownCommonKey.Parameters[Extraideauuid].Value = string.IsNullOrEmpty(item.Extraideauuid) ? UUIDGenerator.NewUUID(key, UUIDGeneratorType.CrownCommonKey) : item.Extraideauuid;
                            cmdCrownCommonKey.Parameters[Groupuuid].Value = item.Groupuuid;
                            cmdCrownCommonKey.Parameters[Planuuid].Value = item.Planuuid;
                            cmdCrownCommonKey.Parameters[CpcPlanId].Value = item.CpcPlanId;
                            cmdCrownCommonKey.Parameters[GroupId].Value = item.GroupId;
                            cmdCrownCommonKey.Parameters[ExtraideaId].Value = item.ExtraideaId;
                            // IsNew is derived from Tag, and item.IsNew is not used. Tag New or
                            // New_Update stores 1; any other tag stores 0.
                            cmdCrownCommonKey.Parameters[IsNew].Value = item.Tag == OnlineType.New || item.Tag == OnlineType.New_Update ? 1 : 0;
                            cmdCrownCommonKey.Parameters[Tag].Value = (int)item.Tag;
                            cmdCrownCommonKey.Parameters[LocalState].Value = (int)item.LocalState;
                            cmdCrownCommonKey.Parameters[Pause].Value = item.Pause;
                            cmdCrownCommonKey.Parameters[PauseTag].Value = (int)item.PauseTag;
                            cmdCrownCommonKey.Parameters[PauseBackup].Value = item.PauseBackup;
                            cmdCrownCommonKey.Parameters[Status].Value = (int)item.Status;
                            // Times are stored exactly as the item holds them. No current time is
                            // substituted.
                            cmdCrownCommonKey.Parameters[CreateTime].Value = item.CreateTime;
                            cmdCrownCommonKey.Parameters[UpdateTime].Value = item.UpdateTime;
                            cmdCrownCommonKey.Parameters[DeviceType].Value = item.DeviceType;

                            // 审核失败原因
                            cmdCrownCommonKey.Parameters[AuditFailedReason].Value = item.AuditFailedReason;

                            cmdCrownCommonKey.Parameters[IsShadow].Value = item.IsShadow;
                            cmdCrownCommonKey.ExecuteNonQuery();

                            // Progress is counted only when a callback is given, and a report
                            // fires every 5000 parents. Example: 12000 items report at 5000 and
                            // 10000, then once more as Complete with CurrentNumber set to 12000.
                            if (InsertAsyncCallbackEvent != null)
                            {
                                _Result.CurrentNumber++;

                                if (_Result.CurrentNumber % 5000 == 0)
                                {
                                    MyAsyncResult _MyAsyncResult = new MyAsyncResult(_Result);
                                    InsertAsyncCallbackEvent(_MyAsyncResult);
                                }
                            }

                            // Each group uuid is recorded only once, whatever the number of items
                            // in that group.
                            if (!listgroupuuid.Contains(item.Groupuuid))
                            {
                                listgroupuuid.Add(item.Groupuuid);
                            }
                        }
                    }

                    #endregion


                    MyLog.DalSqlite.Print.Debug("Commit Insert CrownCommonKey");
                    trans.Commit();
                    MyLog.DalSqlite.Print.Debug("End Insert CrownCommonKey");

                    // Group counts are refreshed only after the commit and only for the groups of
                    // the inserted items.
                    if (listgroupuuid != null && listgroupuuid.Count > 0)
                    {
                        DOther.updateLocalStateCount(key, listgroupuuid);
                        DOther.updateTagCount(key, listgroupuuid);
                    }

                    // The final report always states the full total, even when the last batch was
                    // smaller than 5000.
                    _Result.State = MyAsyncCallbackModel.StateType.Complete;
                    _Result.CurrentNumber = _Result.Totality;
                    if (InsertAsyncCallbackEvent != null)
                    {
                        MyAsyncResult _MyAsyncResult = new MyAsyncResult(_Result);
                        InsertAsyncCallbackEvent(_MyAsyncResult);
                    }
                }
                catch (Exception ex)
                {
                    // The exception is logged and not rethrown. A caller learns of the failure
                    // only through the Thrown state passed to the callback, and the list is still
                    // returned.
                    MyLog.DalSqlite.Print.Debug("Rollback Insert CrownCommonKey", ex);
                    trans.Rollback();
                    _Result.State = MyAsyncCallbackModel.StateType.Thrown;
                    if (InsertAsyncCallbackEvent != null)
                    {
                        MyAsyncResult _MyAsyncResult = new MyAsyncResult(_Result);
                        InsertAsyncCallbackEvent(_MyAsyncResult);
                    }
                }
            }

            // The input list is returned as passed in. Uuids generated during the insert are
            // written back to the items.
            return list;
        }

        /// <summary>
        /// 修改CrownCommonKey
        /// </summary>
        public void Update(DBKey key, List<MCrownCommonKey> list, AsyncCallback UpdateAsyncCallbackEvent)
        {
            try
            {
                // A null or empty list returns before any logging or transaction is started. The
                // outer finally still runs.
                if (list == null || list.Count < 1)
                {
                    return;
                }
                MyLog.DalSqlite.Print.Warn("Begin Update CrownCommonKey");

                // Tag marks this progress as belonging to a CrownCommonKey update.
                UpdateAsyncCallbackEvnetResult _Result = new UpdateAsyncCallbackEvnetResult();
                _Result.Tag = EnumUpdateQualityProgressType.CrownCommonKey;
                _Result.State = MyAsyncCallbackModel.StateType.Processing;
                _Result.Totality = list.Count;

                SQLiteConnection conn = ManagerConnection.GetSQLiteConnection(key);
                // Subchains, pictures and parent rows are all updated inside this one transaction.
                // Any exception rolls back all three.
                using (DbTransaction trans = conn.BeginTransaction())
                {
                    try
                    {
                        List<string> listgroupuuid = new List<string>();
                        string Extraideauuid = ECrownCommonKey.Extraideauuid.ToString();
                        string ExtraideaId = ECrownCommonKey.ExtraideaId.ToString();
                        string Planuuid = ECrownCommonKey.Planuuid.ToString();
                        string CpcPlanId = ECrownCommonKey.CpcPlanId.ToString();
                        string Groupuuid = ECrownCommonKey.Groupuuid.ToString();
                        string GroupId = ECrownCommonKey.GroupId.ToString();
                        string IsNew = ECrownCommonKey.IsNew.ToString();
                        string Tag = ECrownCommonKey.Tag.ToString();
                        string LocalState = ECrownCommonKey.LocalState.ToString();
                        string PauseBackup = ECrownCommonKey.PauseBackup.ToString();
                        string PauseTag = ECrownCommonKey.PauseTag.ToString();
                        string Pause = ECrownCommonKey.Pause.ToString();
                        string Status = ECrownCommonKey.Status.ToString();
                        string IsShadow = ECrownCommonKey.IsShadow.ToString();
                        string CreateTime = ECrownCommonKey.CreateTime.ToString();
                        string UpdateTime = ECrownCommonKey.UpdateTime.ToString();
                        string DeviceType = ECrownCommonKey.DeviceType.ToString();

                        // 审核失败原因
                        string AuditFailedReason = ECrownCommonKey.AuditFailedReason.ToString();

                        string Picuuid = ECrownCommonKeyPic.Picuuid.ToString();
                        string PicId = ECrownCommonKeyPic.PicId.ToString();
                        string Pic = ECrownCommonKeyPic.Pic.ToString();
                        string PicBackup = ECrownCommonKeyPic.PicBackup.ToString();
                        string PicTag = ECrownCommonKeyPic.PicTag.ToString();
                        string PicUrl = ECrownCommonKeyPic.PicUrl.ToString();
                        string PicUrlBackup = ECrownCommonKeyPic.PicUrlBackup.ToString();
                        string PicUrlTag = ECrownCommonKeyPic.PicUrlTag.ToString();
                        string PicCdnUrl = ECrownCommonKeyPic.PicCdnUrl.ToString();
                        string PicType = ECrownCommonKeyPic.PicType.ToString();
                        string Subchainuuid = ECrownCommonKeySubchain.Subchainuuid.ToString();
                        string SubchainId = ECrownCommonKeySubchain.SubchainId.ToString();
                        string SubchainName = ECrownCommonKeySubchain.Name.ToString();
                        string SubchainNameBackup = ECrownCommonKeySubchain.NameBackup.ToString();
                        string SubchainNameTag = ECrownCommonKeySubchain.NameTag.ToString();
                        string SubchainUrl = ECrownCommonKeySubchain.Url.ToString();
                        string SubchainUrlBackup = ECrownCommonKeySubchain.UrlBackup.ToString();
                        string SubchainUrlTag = ECrownCommonKeySubchain.UrlTag.ToString();
                        string SubchainRank = ECrownCommonKeySubchain.Rank.ToString();

                        #region Update Mobile CrownCommonKeySubchain
                        // The subchain SET clause is the same for every row.
                        // DbTools.EnabledColumnSet supplies one fragment per column, and the
                        // trailing comma is trimmed.
                        StringBuilder UPDATE_CrownCommonKeySubchain_SQL = new StringBuilder();
                        UPDATE_CrownCommonKeySubchain_SQL.Append("UPDATE [CrownCommonKeySubchain] SET ");
                        UPDATE_CrownCommonKeySubchain_SQL.Append(DbTools.EnabledColumnSet(SubchainId));
                        UPDATE_CrownCommonKeySubchain_SQL.Append(DbTools.EnabledColumnSet(SubchainName));
                        UPDATE_CrownCommonKeySubchain_SQL.Append(DbTools.EnabledColumnSet(SubchainNameBackup));
                        UPDATE_CrownCommonKeySubchain_SQL.Append(DbTools.EnabledColumnSet(SubchainNameTag));
                        UPDATE_CrownCommonKeySubchain_SQL.Append(DbTools.EnabledColumnSet(SubchainUrl));
                        UPDATE_CrownCommonKeySubchain_SQL.Append(DbTools.EnabledColumnSet(SubchainUrlBackup));
                        UPDATE_CrownCommonKeySubchain_SQL.Append(DbTools.EnabledColumnSet(SubchainUrlTag));
                        UPDATE_CrownCommonKeySubchain_SQL.Append(DbTools.EnabledColumnSet(SubchainRank));
                        if (UPDATE_CrownCommonKeySubchain_SQL.ToString().EndsWith(","))
                        {
                            UPDATE_CrownCommonKeySubchain_SQL.Remove(UPDATE_CrownCommonKeySubchain_SQL.Length - 1, 1);
                        }
                        // Rows are located by both the parent uuid and the subchain uuid, so a
                        // subchain is updated only under its own parent.
                        UPDATE_CrownCommonKeySubchain_SQL.Append(" WHERE " + Extraideauuid + "=@" + Extraideauuid);
                        UPDATE_CrownCommonKeySubchain_SQL.Append(" AND " + Subchainuuid + "=@" + Subchainuuid);

                        using (SQLiteCommand cmdSubchain = new SQLiteCommand())
                        {
                            cmdSubchain.Connection = conn;
                            cmdSubchain.CommandText = UPDATE_CrownCommonKeySubchain_SQL.ToString();
                            cmdSubchain.Parameters.Add(new SQLiteParameter(Extraideauuid));
                            cmdSubchain.Parameters.Add(new SQLiteParameter(Subchainuuid));
                            cmdSubchain.Parameters.Add(new SQLiteParameter(SubchainId));
                            cmdSubchain.Parameters.Add(new SQLiteParameter(SubchainName));
                            cmdSubchain.Parameters.Add(new SQLiteParameter(SubchainNameBackup));
                            cmdSubchain.Parameters.Add(new SQLiteParameter(SubchainNameTag));
                            cmdSubchain.Parameters.Add(new SQLiteParameter(SubchainUrl));
                            cmdSubchain.Parameters.Add(new SQLiteParameter(SubchainUrlBackup));
                            cmdSubchain.Parameters.Add(new SQLiteParameter(SubchainUrlTag));
                            cmdSubchain.Parameters.Add(new SQLiteParameter(SubchainRank));
                            // Each column has a companion parameter named <name>_Enabled, which
                            // carries the model's IsEnabled_ flag for that column.
                            foreach (string name in new string[] { SubchainId, SubchainName, SubchainNameBackup, SubchainNameTag, SubchainUrl, SubchainUrlBackup, SubchainUrlTag, SubchainRank })
                            {
                                cmdSubchain.Parameters.Add(new SQLiteParameter(name + "_Enabled"));
                            }
                            // The statement is prepared once and reused for every subchain of
                            // every item.
                            cmdSubchain.Prepare();
                            foreach (MCrownCommonKey item in list)
                            {
                                // Unlike Insert, this pass skips items whose child list is null or
                                // empty.
                                if (item.SubchainList != null && item.SubchainList.Count > 0)
                                {
                                    item.SubchainList.ForEach(subchain =>
                                    {
                                        // The WHERE value comes from subchain.Extraideauuid, not
                                        // from the parent item. An empty value is replaced by a
                                        // newly generated uuid.
                                        cmdSubchain.Parameters[Extraideauuid].Value = string.IsNullOrEmpty(subchain.Extraideauuid) ? UUIDGenerator.NewUUID(key, UUIDGeneratorType.CrownCommonKey) : subchain.Extraideauuid;

                                        // Subchainuuid is used exactly as given, and no new one is
                                        // generated here.
                                        cmdSubchain.Parameters[Subchainuuid].Value = subchain.Subchainuuid;
                                        // When a flag is false, the value parameter is not
                                        // reassigned and still holds what the previous subchain
                                        // set. Its _Enabled parameter carries false.
                                        if (subchain.IsEnabled_SubchainId) cmdSubchain.Parameters[SubchainId].Value = subchain.SubchainId;
                                        cmdSubchain.Parameters[SubchainId + "_Enabled"].Value = subchain.IsEnabled_SubchainId;
                                        if (subchain.IsEnabled_Name) cmdSubchain.Parameters[SubchainName].Value = subchain.Name;
                                        cmdSubchain.Parameters[SubchainName + "_Enabled"].Value = subchain.IsEnabled_Name;
                                        if (subchain.IsEnabled_NameBackup) cmdSubchain.Parameters[SubchainNameBackup].Value = subchain.NameBackup;
                                        cmdSubchain.Parameters[SubchainNameBackup + "_Enabled"].Value = subchain.IsEnabled_NameBackup;
                                        if (subchain.IsEnabled_NameTag) cmdSubchain.Parameters[SubchainNameTag].Value = subchain.NameTag;
                                        cmdSubchain.Parameters[SubchainNameTag + "_Enabled"].Value = subchain.IsEnabled_NameTag;
                                        if (subchain.IsEnabled_Url) cmdSubchain.Parameters[SubchainUrl].Value = subchain.Url;
                                        cmdSubchain.Parameters[SubchainUrl + "_Enabled"].Value = subchain.IsEnabled_Url;
                                        if (subchain.IsEnabled_UrlBackup) cmdSubchain.Parameters[SubchainUrlBackup].Value = subchain.UrlBackup;
                                        cmdSubchain.Parameters[SubchainUrlBackup + "_Enabled"].Value = subchain.IsEnabled_UrlBackup;
                                        if (subchain.IsEnabled_UrlTag) cmdSubchain.Parameters[SubchainUrlTag].Value = subchain.UrlTag;
                                        cmdSubchain.Parameters[SubchainUrlTag + "_Enabled"].Value = subchain.IsEnabled_UrlTag;
                                        if (subchain.IsEnabled_Rank) cmdSubchain.Parameters[SubchainRank].Value = subchain.Rank;
                                        cmdSubchain.Parameters[SubchainRank + "_Enabled"].Value = subchain.IsEnabled_Rank;
                                        cmdSubchain.ExecuteNonQuery();
                                    });
                                }
                            }
                        }
                        #endregion

                        #region Update Mobile CrownCommonKeyPic
                        // The picture SET clause is built the same way as the subchain one, with
                        // one fragment per column and the last comma removed.
                        StringBuilder UPDATE_CrownCommonKeyPic_SQL = new StringBuilder();
                        UPDATE_CrownCommonKeyPic_SQL.Append("UPDATE [CrownCommonKeyPic] SET ");
                        UPDATE_CrownCommonKeyPic_SQL.Append(DbTools.EnabledColumnSet(PicId));
                        UPDATE_CrownCommonKeyPic_SQL.Append(DbTools.EnabledColumnSet(Pic));
                        UPDATE_CrownCommonKeyPic_SQL.Append(DbTools.EnabledColumnSet(PicBackup));
                        UPDATE_CrownCommonKeyPic_SQL.Append(DbTools.EnabledColumnSet(PicTag));
                        UPDATE_CrownCommonKeyPic_SQL.Append(DbTools.EnabledColumnSet(PicUrl));
                        UPDATE_CrownCommonKeyPic_SQL.Append(DbTools.EnabledColumnSet(PicUrlBackup));
                        UPDATE_CrownCommonKeyPic_SQL.Append(DbTools.EnabledColumnSet(PicUrlTag));
                        UPDATE_CrownCommonKeyPic_SQL.Append(DbTools.EnabledColumnSet(PicType));
                        UPDATE_CrownCommonKeyPic_SQL.Append(DbTools.EnabledColumnSet(PicCdnUrl));
                        if (UPDATE_CrownCommonKeyPic_SQL.ToString().EndsWith(","))
                        {
                            UPDATE_CrownCommonKeyPic_SQL.Remove(UPDATE_CrownCommonKeyPic_SQL.Length - 1, 1);
                        }
                        // Pictures are located by parent uuid plus Picuuid.
                        UPDATE_CrownCommonKeyPic_SQL.Append(" WHERE " + Extraideauuid + "=@" + Extraideauuid);
                        UPDATE_CrownCommonKeyPic_SQL.Append(" AND " + Picuuid + "=@" + Picuuid);

                        using (SQLiteCommand cmdPic = new SQLiteCommand())
                        {
                            cmdPic.Connection = conn;
                            cmdPic.CommandText = UPDATE_CrownCommonKeyPic_SQL.ToString();
                            cmdPic.Parameters.Add(new SQLiteParameter(Extraideauuid));
                            cmdPic.Parameters.Add(new SQLiteParameter(Picuuid));
                            cmdPic.Parameters.Add(new SQLiteParameter(PicId));
                            cmdPic.Parameters.Add(new SQLiteParameter(Pic));
                            cmdPic.Parameters.Add(new SQLiteParameter(PicBackup));
                            cmdPic.Parameters.Add(new SQLiteParameter(PicTag));
                            cmdPic.Parameters.Add(new SQLiteParameter(PicUrl));
                            cmdPic.Parameters.Add(new SQLiteParameter(PicUrlBackup));
                            cmdPic.Parameters.Add(new SQLiteParameter(PicUrlTag));
                            cmdPic.Parameters.Add(new SQLiteParameter(PicCdnUrl));
                            cmdPic.Parameters.Add(new SQLiteParameter(PicType));
                            // Each picture column also gets a <name>_Enabled companion parameter
                            // for its IsEnabled_ flag.
                            foreach (string name in new string[] { PicId, Pic, PicBackup, PicTag, PicUrl, PicUrlBackup, PicUrlTag, PicCdnUrl, PicType })
                            {
                                cmdPic.Parameters.Add(new SQLiteParameter(name + "_Enabled"));
                            }
                            cmdPic.Prepare();

                            foreach (MCrownCommonKey item in list)
                            {
                                if (item.PicList != null && item.PicList.Count > 0)
                                {
                                    item.PicList.ForEach(pic =>
                                    {
                                        // As with subchains, the key comes from the picture's own
                                        // Extraideauuid, and an empty one is replaced by a fresh
                                        // uuid.
                                        cmdPic.Parameters[Extraideauuid].Value = string.IsNullOrEmpty(pic.Extraideauuid) ? UUIDGenerator.NewUUID(key, UUIDGeneratorType.CrownCommonKey) : pic.Extraideauuid;

                                        cmdPic.Parameters[Picuuid].Value = pic.Picuuid;
                                        // A disabled field leaves its value parameter as the
                                        // previous picture set it, and only the _Enabled parameter
                                        // changes.
                                        if (pic.IsEnabled_PicId) cmdPic.Parameters[PicId].Value = pic.PicId;
                                        cmdPic.Parameters[PicId + "_Enabled"].Value = pic.IsEnabled_PicId;
                                        if (pic.IsEnabled_Pic) cmdPic.Parameters[Pic].Value = pic.Pic;
                                        cmdPic.Parameters[Pic + "_Enabled"].Value = pic.IsEnabled_Pic;
                                        if (pic.IsEnabled_PicBackup) cmdPic.Parameters[PicBackup].Value = pic.PicBackup;
                                        cmdPic.Parameters[PicBackup + "_Enabled"].Value = pic.IsEnabled_PicBackup;
                                        if (pic.IsEnabled_PicTag) cmdPic.Parameters[PicTag].Value = pic.PicTag;
                                        cmdPic.Parameters[PicTag + "_Enabled"].Value = pic.IsEnabled_PicTag;
                                        if (pic.IsEnabled_PicUrl) cmdPic.Parameters[PicUrl].Value = pic.PicUrl;
                                        cmdPic.Parameters[PicUrl + "_Enabled"].Value = pic.IsEnabled_PicUrl;
                                        if (pic.IsEnabled_PicUrlBackup) cmdPic.Parameters[PicUrlBackup].Value = pic.PicUrlBackup;
                                        cmdPic.Parameters[PicUrlBackup + "_Enabled"].Value = pic.IsEnabled_PicUrlBackup;
                                        if (pic.IsEnabled_PicUrlTag) cmdPic.Parameters[PicUrlTag].Value = pic.PicUrlTag;
                                        cmdPic.Parameters[PicUrlTag + "_Enabled"].Value = pic.IsEnabled_PicUrlTag;
                                        if (pic.IsEnabled_PicCdnUrl) cmdPic.Parameters[PicCdnUrl].Value = pic.PicCdnUrl;
                                        cmdPic.Parameters[PicCdnUrl + "_Enabled"].Value = pic.IsEnabled_PicCdnUrl;
                                        if (pic.IsEnabled_PicType) cmdPic.Parameters[PicType].Value = pic.PicType;
                                        cmdPic.Parameters[PicType + "_Enabled"].Value = pic.IsEnabled_PicType;
                                        cmdPic.ExecuteNonQuery();
                                    });
                                }
                            }
                        }
                        #endregion

                        #region Update Mobile CrownCommonKey
                        // Parent rows get a statement built for each item, because each item can
                        // enable a different set of columns.
                        foreach (MCrownCommonKey item in list)
                        {
                            StringBuilder UPDATE_CrownCommonKey_SQL = new StringBuilder();
                            List<SQLiteParameter> SQLiteParameters = new List<SQLiteParameter>();
                            UPDATE_CrownCommonKey_SQL.Append("UPDATE [CrownCommonKey] SET ");
                            // The key parameter is always added, even when no column is enabled
                            // and no statement runs.
                            SQLiteParameters.Add(new SQLiteParameter { ParameterName = Extraideauuid, Value = item.Extraideauuid });
                            if (item.IsEnabled_ExtraideaId)
                            {
                                UPDATE_CrownCommonKey_SQL.Append(ExtraideaId + "=@" + ExtraideaId + ",");
                                SQLiteParameters.Add(new SQLiteParameter { ParameterName = ExtraideaId, Value = item.ExtraideaId });
                            }
                            if (item.IsEnabled_Planuuid)
                            {
                                UPDATE_CrownCommonKey_SQL.Append(Planuuid + "=@" + Planuuid + ",");
                                SQLiteParameters.Add(new SQLiteParameter { ParameterName = Planuuid, Value = item.Planuuid });
                            }
                            if (item.IsEnabled_CpcPlanId)
                            {
                                UPDATE_CrownCommonKey_SQL.Append(CpcPlanId + "=@" + CpcPlanId + ",");
                                SQLiteParameters.Add(new SQLiteParameter { ParameterName = CpcPlanId, Value = item.CpcPlanId });
                            }
                            if (item.IsEnabled_Groupuuid)
                            {
                                UPDATE_CrownCommonKey_SQL.Append(Groupuuid + "=@" + Groupuuid + ",");
                                SQLiteParameters.Add(new SQLiteParameter { ParameterName = Groupuuid, Value = item.Groupuuid });
                            }
                            if (item.IsEnabled_GroupId)
                            {
                                UPDATE_CrownCommonKey_SQL.Append(GroupId + "=@" + GroupId + ",");
                                SQLiteParameters.Add(new SQLiteParameter { ParameterName = GroupId, Value = item.GroupId });
                            }
                            // IsNew here is taken straight from the item, whereas Insert derives
                            // it from Tag.
                            if (item.IsEnabled_IsNew)
                            {
                                UPDATE_CrownCommonKey_SQL.Append(IsNew + "=@" + IsNew + ",");
                                SQLiteParameters.Add(new SQLiteParameter { ParameterName = IsNew, Value = item.IsNew });
                            }
                            if (item.IsEnabled_Tag)
                            {
                                UPDATE_CrownCommonKey_SQL.Append(Tag + "=@" + Tag + ",");
                                SQLiteParameters.Add(new SQLiteParameter { ParameterName = Tag, Value = (int)item.Tag });
                            }
                            if (item.IsEnabled_LocalState)
                            {
                                UPDATE_CrownCommonKey_SQL.Append(LocalState + "=@" + LocalState + ",");
                                SQLiteParameters.Add(new SQLiteParameter { ParameterName = LocalState, Value = (int)item.LocalState });
                            }
                            if (item.IsEnabled_Pause)
                            {
                                UPDATE_CrownCommonKey_SQL.Append(Pause + "=@" + Pause + ",");
                                SQLiteParameters.Add(new SQLiteParameter { ParameterName = Pause, Value = item.Pause });
                            }
                            if (item.IsEnabled_PauseTag)
                            {
                                UPDATE_CrownCommonKey_SQL.Append(PauseTag + "=@" + PauseTag + ",");
                                SQLiteParameters.Add(new SQLiteParameter { ParameterName = PauseTag, Value = (int)item.PauseTag });
                            }
                            if (item.IsEnabled_PauseBackup)
                            {
                                UPDATE_CrownCommonKey_SQL.Append(PauseBackup + "=@" + PauseBackup + ",");
                                SQLiteParameters.Add(new SQLiteParameter { ParameterName = PauseBackup, Value = item.PauseBackup });
                            }
                            if (item.IsEnabled_Status)
                            {
                                UPDATE_CrownCommonKey_SQL.Append(Status + "=@" + Status + ",");
                                SQLiteParameters.Add(new SQLiteParameter { ParameterName = Status, Value = (int)item.Status });
                            }
                            if (item.IsEnabled_CreateTime)
                            {
                                UPDATE_CrownCommonKey_SQL.Append(CreateTime + "=@" + CreateTime + ",");
                                SQLiteParameters.Add(new SQLiteParameter { ParameterName = CreateTime, Value = item.CreateTime });
                            }
                            if (item.IsEnabled_UpdateTime)
                            {
                                UPDATE_CrownCommonKey_SQL.Append(UpdateTime + "=@" + UpdateTime + ",");
                                SQLiteParameters.Add(new SQLiteParameter { ParameterName = UpdateTime, Value = item.UpdateTime });
                            }
                            if (item.IsEnabled_DeviceType)
                            {
                                UPDATE_CrownCommonKey_SQL.Append(DeviceType + "=@" + DeviceType + ",");
                                SQLiteParameters.Add(new SQLiteParameter { ParameterName = DeviceType, Value = item.DeviceType });
                            }

                            //审核失败原因
                            if (item.IsEnabled_AuditFailedReason)
                            {
                                UPDATE_CrownCommonKey_SQL.Append(AuditFailedReason + "=@" + AuditFailedReason + ",");
                                SQLiteParameters.Add(new SQLiteParameter { ParameterName = AuditFailedReason, Value = item.AuditFailedReason });
                            }

                            if (item.IsEnabled_IsShadow)
                            {
                                UPDATE_CrownCommonKey_SQL.Append(IsShadow + "=@" + IsShadow + ",");
                                SQLiteParameters.Add(new SQLiteParameter { ParameterName = IsShadow, Value = item.IsShadow });
                            }
                            // Example: with only IsEnabled_Pause and IsEnabled_Status set, the
                            // text is UPDATE [CrownCommonKey] SET Pause=@Pause,Status=@Status
                            // WHERE Extraideauuid=@Extraideauuid;. With no flag set the text ends
                            // in a space, hasSet is false, and nothing is executed.
                            bool hasSet = UPDATE_CrownCommonKey_SQL.ToString().EndsWith(",");
                            if (hasSet)
                            {
                                UPDATE_CrownCommonKey_SQL.Remove(UPDATE_CrownCommonKey_SQL.Length - 1, 1);
                            }
                            UPDATE_CrownCommonKey_SQL.Append(" WHERE " + Extraideauuid + "=@" + Extraideauuid);
                            UPDATE_CrownCommonKey_SQL.Append(";");
                            // This statement runs through ManagerSqlite with the key rather than
                            // through a command on conn. Items with no enabled column still count
                            // toward progress and group refresh.
                            if (hasSet)
                                ManagerSqlite.ExecuteNonQuery(key, UPDATE_CrownCommonKey_SQL.ToString(), SQLiteParameters.ToArray());

                            if (UpdateAsyncCallbackEvent != null)
                            {
                                _Result.CurrentNumber++;

                                // Progress fires every 1000 parents. Example: 2500 items report at
                                // 1000 and 2000, and then once as Complete.
                                if (_Result.CurrentNumber % 1000 == 0)
                                {
                                    MyAsyncResult _MyAsyncResult = new MyAsyncResult(_Result);
                                    UpdateAsyncCallbackEvent(_MyAsyncResult);
                                }
                            }

                            // The group is recorded whether or not any parent column was updated.
                            if (!listgroupuuid.Contains(item.Groupuuid))
                            {
                                listgroupuuid.Add(item.Groupuuid);
                            }
                        }
                        #endregion
                        MyLog.DalSqlite.Print.Warn("Commit Update CrownCommonKey");
                        trans.Commit();
                        MyLog.DalSqlite.Print.Warn("End Update CrownCommonKey");
                        // Here the Complete callback is raised before the group counts are
                        // refreshed, which is the opposite of the order in Insert.
                        _Result.State = MyAsyncCallbackModel.StateType.Complete;
                        _Result.CurrentNumber = _Result.Totality;
                        if (UpdateAsyncCallbackEvent != null)
                        {
                            MyAsyncResult _MyAsyncResult = new MyAsyncResult(_Result);
                            UpdateAsyncCallbackEvent(_MyAsyncResult);
                        }

                        // Counts are refreshed for every group in the update list.
                        if (listgroupuuid != null && listgroupuuid.Count > 0)
                        {
                            DOther.updateLocalStateCount(key, listgroupuuid);
                            DOther.updateTagCount(key, listgroupuuid);
                        }
                    }
                    catch (Exception ex)
                    {
                        // A failure is logged, rolled back and reported as Thrown. Nothing is
                        // rethrown to the caller.
                        MyLog.DalSqlite.Print.Debug("Rollback Update CrownCommonKey", ex);
                        trans.Rollback();
                        _Result.State = MyAsyncCallbackModel.StateType.Thrown;
                        if (UpdateAsyncCallbackEvent != null)
                        {
                            MyAsyncResult _MyAsyncResult = new MyAsyncResult(_Result);
                            UpdateAsyncCallbackEvent(_MyAsyncResult);
                        }
                    }
                }
            }
            finally
            {
                // Clearing the parameter only drops this method's reference. The caller's list
                // object is not changed.
                list = null;
            }
        }


        /// <summary>
        /// 删除CrownCommonKey
        /// </summary>
        public void Delete(DBKey key, string wheres, AsyncCallback DeleteAsyncCallbackEvnet)
        {
            // Deletes matching parents together with their pictures and subchains in one
            // transaction. wheres is raw SQL that begins with WHERE. A null or empty value deletes
            // every row of all three tables.
            MyLog.DalSqlite.Print.Debug("Begin Delete CrownCommonKey");
            DeleteAsyncCallbackEvnetResult _Result = new DeleteAsyncCallbackEvnetResult();
            _Result.State = MyAsyncCallbackModel.StateType.Processing;
            SQLiteConnection conn = ManagerConnection.GetSQLiteConnection(key);
            using (DbTransaction trans = conn.BeginTransaction())
            {
                StringBuilder delete_cmpSQL = new StringBuilder();
                StringBuilder delete_childSQL = new StringBuilder();
                StringBuilder delete_childPicSQL = new StringBuilder();
                try
                {
                    // The caller's wheres is appended unparsed to the parent DELETE.
                    delete_cmpSQL.Append("DELETE FROM CrownCommonKey " + wheres);
                    delete_childSQL.Append("DELETE FROM CrownCommonKeySubchain ");
                    delete_childPicSQL.Append("DELETE FROM CrownCommonKeyPic ");
                    // Child rows are chosen by a subquery that applies the same wheres to
                    // CrownCommonKey, so children are selected through their parents.
                    if (!string.IsNullOrEmpty(wheres))
                    {
                        delete_childSQL.Append(" WHERE Extraideauuid IN (SELECT Extraideauuid FROM CrownCommonKey " + wheres + ")");
                        delete_childPicSQL.Append(" WHERE Extraideauuid IN (SELECT Extraideauuid FROM CrownCommonKey " + wheres + ")");
                    }

                    // Affected groups are read before anything is deleted, because the rows are
                    // gone afterwards. With wheres null no groups are collected; with an empty
                    // string every group in the table is collected.
                    List<string> listgroupuuid = new List<string>();
                    if (wheres != null)
                    {
                        listgroupuuid = GetDistinctGroupUuids(key, wheres);
                    }

                    // Children are deleted first because their subqueries read CrownCommonKey.
                    // Deleting the parents first would empty those subqueries and leave the
                    // children in place.
                    ManagerSqlite.ExecuteNonQuery(key, delete_childPicSQL.ToString(), null);
                    ManagerSqlite.ExecuteNonQuery(key, delete_childSQL.ToString(), null);
                    ManagerSqlite.ExecuteNonQuery(key, delete_cmpSQL.ToString(), null);
                    MyLog.DalSqlite.Print.Debug("Commit Delete CrownCommonKey");
                    // The commit makes all three deletes visible together.
                    trans.Commit();
                    MyLog.DalSqlite.Print.Debug("End Delete CrownCommonKey");
                    _Result.State = MyAsyncCallbackModel.StateType.Complete;
                    _Result.CurrentNumber = _Result.Totality;

                    // GetDistinctGroupUuids returns null on error, and this check treats that the
                    // same as having no groups.
                    if (listgroupuuid != null && listgroupuuid.Count > 0)
                    {
                        DOther.updateLocalStateCount(key, listgroupuuid);
                        DOther.updateTagCount(key, listgroupuuid);
                    }

                    // The callback fires after the group counts are refreshed.
                    if (DeleteAsyncCallbackEvnet != null)
                    {
                        MyAsyncResult _MyAsyncResult = new MyAsyncResult(_Result);
                        DeleteAsyncCallbackEvnet(_MyAsyncResult);
                    }
                }
                catch (Exception ex)
                {
                    // The log includes the parent DELETE text, which shows the filter that was in
                    // use.
                    MyLog.DalSqlite.Print.Debug("Rollback Delete CrownCommonKey " + delete_cmpSQL.ToString(), ex);
                    trans.Rollback();
                    _Result.State = MyAsyncCallbackModel.StateType.Thrown;
                    if (DeleteAsyncCallbackEvnet != null)
                    {
                        MyAsyncResult _MyAsyncResult = new MyAsyncResult(_Result);
                        DeleteAsyncCallbackEvnet(_MyAsyncResult);
                    }
                }
                finally 
                {
                    delete_cmpSQL = null;
                    delete_childSQL = null;
                    delete_childPicSQL = null;
                    wheres = null;
                }
            }
        }

        /// <summary>
        /// Returns each distinct group uuid among rows matching the raw wheres, which must be empty
        /// or begin with WHERE. An error returns null while no matching rows return an empty list,
        /// so the two cases can be told apart.
        /// </summary>
        public List<string> GetDistinctGroupUuids(DBKey key, string wheres)
        {
            List<string> listgroupuuid = new List<string>();
            StringBuilder queryString = new StringBuilder();
            queryString.Append("select DISTINCT groupuuid from [CrownCommonKey] " + wheres);

            try
            {
                using (SQLiteDataReader reader = DalSqlite.Common.ManagerSqlite.GetSQLiteDataReader(key, queryString.ToString(), null))
                {
                    // The reader is used without a null check, unlike the loops in GetList and
                    // GetTableALL.
                    while (reader.Read())
                    {
                        listgroupuuid.Add(reader["Groupuuid"].ToString());
                    }
                }
            }
            catch (Exception ex)
            {
                // The error path logs the query text. The finally below still logs the End message
                // after an error.
                MyLog.DalSqlite.Print.Error("ExecuteScalar CrownCommonKey " + queryString.ToString(), ex);
                return null;
            }
            finally
            {
                MyLog.DalSqlite.Print.Debug("End ExecuteScalar CrownCommonKey");
            }
            return listgroupuuid;
        }

        /// <summary>
        /// Works like the string overload, but the filter comes from SqlWhere items.
        /// MyTools.GetWhere appends the condition text and fills the parameter list through ref.
        /// </summary>
        public List<string> GetDistinctGroupUuids(DBKey key, List<SqlWhere> wheres)
        {
            List<string> listgroupuuid = new List<string>();
            List<SQLiteParameter> ListSQLiteParameter = new List<SQLiteParameter>();
            StringBuilder queryString = new StringBuilder();
            queryString.Append("select DISTINCT groupuuid from [CrownCommonKey] ");
            MyTools.GetWhere(wheres, ref queryString, ref ListSQLiteParameter);

            try
            {
                // The parameters collected by GetWhere are passed with the query, so the filter
                // values are bound rather than written into the text.
                using (SQLiteDataReader reader = DalSqlite.Common.ManagerSqlite.GetSQLiteDataReader(key, queryString.ToString(), ListSQLiteParameter.ToArray()))
                {
                    while (reader.Read())
                    {
                        listgroupuuid.Add(reader["Groupuuid"].ToString());
                    }
                }
            }
            catch (Exception ex)
            {
                MyLog.DalSqlite.Print.Error("ExecuteScalar CrownCommonKey " + queryString.ToString(), ex);
                return null;
            }
            finally
            {
                MyLog.DalSqlite.Print.Debug("End ExecuteScalar CrownCommonKey");
            }
            return listgroupuuid;
        }

        /// <summary>
        /// Builds SELECT column FROM [CrownCommonKey] with the SqlWhere filter and passes it to
        /// ManagerSqlite.ExecuteScalar. column is inserted as raw text, so it can be an expression
        /// such as COUNT(*).
        /// </summary>
        public object ExecuteScalar(DBKey key, string column, List<SqlWhere> wheres, List<SqlSort> sorts, SqlGroup group, SqlLimit limit)
        {
            MyLog.DalSqlite.Print.Debug("Begin ExecuteScalar CrownCommonKey");
            StringBuilder queryString = new StringBuilder();
            List<SQLiteParameter> ListSQLiteParameter = new List<SQLiteParameter>();
            try
            {
                queryString.Append("SELECT " + column + " FROM [CrownCommonKey]");
                MyTools.GetWhere(wheres, ref queryString, ref ListSQLiteParameter);
                return ManagerSqlite.ExecuteScalar(key, queryString.ToString(), ListSQLiteParameter.ToArray());
            }
            catch (Exception ex)
            {
                MyLog.DalSqlite.Print.Debug("ExecuteScalar CrownCommonKey " + queryString.ToString(), ex);
                // A null return means either an error or a null result; the caller cannot tell
                // them apart from the value alone.
                return null;
            }
            finally
            {
                // The finally runs after the return value has been computed, so clearing these
                // locals does not affect it.
                queryString = null;
                ListSQLiteParameter = null;
                wheres = null;
                MyLog.DalSqlite.Print.Debug("End ExecuteScalar CrownCommonKey");
            }
        }

        /// <summary>
        /// Runs caller-supplied SQL exactly as given, with no parameters. Errors are logged and
        /// returned as null.
        /// </summary>
        public object ExecuteScalarCustom(DBKey key, string queryString)
        {
            MyLog.DalSqlite.Print.Debug("Begin ExecuteScalar CrownCommonKey");
            try
            {
                return ManagerSqlite.ExecuteScalar(key, queryString, null);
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
        /// Runs one caller-supplied statement inside its own transaction. Errors are logged and not
        /// rethrown.
        /// </summary>
        public void ExecuteNonQuery(DBKey key, string sqlString)
        {
            MyLog.DalSqlite.Print.Debug("Begin ExecuteNonQuery CrownCommonKey");
            try
            {
                // This method disposes the connection it obtains when the using block ends, while
                // the other methods leave their connection open.
                using (SQLiteConnection conn = ManagerConnection.GetSQLiteConnection(key))
                {
                    using (DbTransaction trans = conn.BeginTransaction())
                    {
                        // If the statement throws, Commit is never reached. Disposing an
                        // uncommitted transaction rolls it back, and the exception is then logged
                        // below.
                        ManagerSqlite.ExecuteNonQuery(key, sqlString, null);
                        trans.Commit();
                    }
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
        /// Recomputes duplicate marks in LocalState for the given groups, separately for each
        /// device type. In a group with more than one row of a type, all of those rows are marked
        /// duplicated. In a group with at most one such row, any row still marked duplicated is
        /// reset to Normal. All statements are batched into one string and run in one transaction.
        /// </summary>
        public void DataValidation(DBKey key, string[] groupuuids, params DeviceType[] deviceTypes)
        {

            StringBuilder queryString = new StringBuilder(512);
            // Each requested device type appends its own statements. A type listed twice repeats
            // them, and types other than Mobile and Cloud add nothing.
            foreach (DeviceType deviceId in deviceTypes)
            {
                switch (deviceId)
                {
                    case DeviceType.Mobile:
                        // Without group uuids nothing is appended for Mobile, and the loop moves
                        // to the next type.
                        if (groupuuids == null || groupuuids.Length <= 0) continue;

                        // Reset step: rows in groups that have at most one mobile row, and that
                        // still carry the mobile duplicate code, are set back to Normal.
                        queryString.Append("update CrownCommonKey set localstate=" + (int)ErrorCode.Normal + " " +
                                           "where groupuuid in (" +
                                           "select groupuuid from (" +
                                           "select groupuuid,count(1) as num from CrownCommonKey where groupuuid in ('" + JoinSqlValues(groupuuids) + "') " +
                                           " and devicetype =" + (int)DeviceType.Mobile + " " +
                                           "group by groupuuid) as t where t.num<=1) " +
                                           "and devicetype =" + (int)DeviceType.Mobile + " " +
                                           "and localstate =" + (int)ErrorCode.DuplicatedMobileCrownCommonKeyOfGroup + ";");

                        // Mark step: every mobile row in a group with two or more mobile rows gets
                        // the duplicate code, whatever state it had before. Example: g1 with three
                        // mobile rows and g2 with one row previously marked end with g1's three
                        // rows marked and g2's row set to Normal.
                        queryString.Append("update CrownCommonKey set localstate=" + (int)ErrorCode.DuplicatedMobileCrownCommonKeyOfGroup + " " +
                                           "where groupuuid in (" +
                                           "select groupuuid from (" +
                                           "select groupuuid,count(1) as num from CrownCommonKey where groupuuid in ('" + JoinSqlValues(groupuuids) + "') " +
                                           "and devicetype =" + (int)DeviceType.Mobile + " " +
                                           "group by groupuuid) as t " +
                                           "where t.num>1) " +
                                           "and devicetype =" + (int)DeviceType.Mobile + ";");
                        // continue skips the Cloud block after the switch, which runs only when
                        // the switch breaks.
                        continue;

                    // Cloud breaks out of the switch so that the shared block after it runs.
                    case DeviceType.Cloud:
                        break;

                    default: continue;
                }

                // Cloud statements also need group uuids, since they are scoped to those groups
                // through the IN list.
                if (groupuuids != null && groupuuids.Length > 0)
                {
                    // Cloud reset step, the same as the mobile one but counting cloud rows and
                    // clearing the cloud duplicate code.
                    queryString.Append("update CrownCommonKey set localstate=" + (int)ErrorCode.Normal + " " +
                                       "where groupuuid in (" +
                                       "select groupuuid from (" +
                                       "select groupuuid,count(1) as num from CrownCommonKey where groupuuid in ('" + JoinSqlValues(groupuuids) + "') " +
                                       " and devicetype =" + (int)DeviceType.Cloud + " " +
                                       "group by groupuuid) as t where t.num<=1) " +
                                       "and devicetype =" + (int)DeviceType.Cloud + " " +
                                       "and localstate =" + (int)ErrorCode.DuplicatedCloudCommonKeyOfGroup + ";");

                    // Cloud mark step: every cloud row in a group with more than one cloud row
                    // receives the cloud duplicate code.
                    queryString.Append("update CrownCommonKey set localstate=" + (int)ErrorCode.DuplicatedCloudCommonKeyOfGroup + " " +
                                       "where groupuuid in (" +
                                       "select groupuuid from (" +
                                       "select groupuuid,count(1) as num from CrownCommonKey where groupuuid in ('" + JoinSqlValues(groupuuids) + "') " +
                                       "and devicetype =" + (int)DeviceType.Cloud + " " +
                                       "group by groupuuid) as t " +
                                       "where t.num>1) " +
                                       "and devicetype =" + (int)DeviceType.Cloud + ";");
                }
            }

            // An empty batch returns early. This covers null or empty groupuuids, so the List
            // constructors below never receive null.
            if (queryString.Length == 0) return; 

            SQLiteConnection conn = ManagerConnection.GetSQLiteConnection(key);
            using (DbTransaction trans = conn.BeginTransaction())
            {
                try
                {
                    // The whole batch goes to SQLite as one multi-statement string.
                    ManagerSqlite.ExecuteNonQuery(key, queryString.ToString(), null);
                    trans.Commit();

                    // Counts are refreshed for all given groups after the commit, not only for
                    // groups whose state changed.
                    DOther.updateLocalStateCount(key, new List<string>(groupuuids));
                    DOther.updateTagCount(key, new List<string>(groupuuids));
                }
                catch (Exception ex)
                {
                    // A failure is logged with the full batch text and rolled back. Nothing is
                    // rethrown.
                    MyLog.DalSqlite.Print.Error("DataValidation CrownCommonKey " + queryString.ToString(), ex);
                    trans.Rollback();
                }
            }
        }

        /// <summary>
        /// Runs caller SQL and collects the distinct integer values of its LocalState column, so
        /// the query must return a column with that name. Errors are not caught here and reach the
        /// caller.
        /// </summary>
        public HashSet<int> GetCustomQueryLocalState(DBKey key, string sqlstring)
        {
            HashSet<int> resultCustomQuery = new HashSet<int>();

            using (SQLiteDataReader reader = ManagerSqlite.GetSQLiteDataReader(key, sqlstring, null))
            {
                while (reader.Read())
                {
                    // HashSet.Add ignores repeats. Example: rows with states 2, 5 and 2 yield {2,
                    // 5}.
                    resultCustomQuery.Add(MyConvert.ToInt(reader[ECrownCommonKey.LocalState.ToString()]));
                }
            }
            return resultCustomQuery;
        }

        /// <summary>
        /// Runs caller SQL and returns its Extraideauuid column in reader order, duplicates
        /// included. Errors reach the caller.
        /// </summary>
        public List<string> GetCustomQuery(DBKey key, string sqlstring)
        {
            List<string> resultCustomQuery = new List<string>();

            using (SQLiteDataReader reader = ManagerSqlite.GetSQLiteDataReader(key, sqlstring, null))
            {
                while (reader.Read())
                {
                    // A DBNull value becomes an empty string through ToString.
                    resultCustomQuery.Add(reader[ECrownCommonKey.Extraideauuid.ToString()].ToString());
                }
            }
            return resultCustomQuery;
        }
        #endregion

        /// <summary>
        /// 拼接IN列表的值，并转义单引号
        /// </summary>
        private static string JoinSqlValues(IEnumerable<string> values)
        {
            // Doubles every single quote and joins the values with ',' so that the caller's
            // surrounding quotes turn the result into a SQL list. Example: a and o'b give
            // a','o''b, which becomes ('a','o''b') inside the caller's parentheses.
            List<string> escaped = new List<string>();
            foreach (string value in values)
            {
                // A null entry stays null, and string.Join writes it as an empty item.
                escaped.Add(value == null ? null : value.Replace("'", "''"));
            }
            return string.Join("','", escaped.ToArray());
        }
    }
}
