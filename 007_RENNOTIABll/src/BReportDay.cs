/*
 * Provides business-layer access to ReportDay rows and builds text exports from them. The CRUD and
 * select methods wrap Setting.iReportDay and turn uuids, date ranges, devices and plan IDs into
 * SqlWhere lists. Each of the three public Write methods first sets the shared WriteType field. It
 * then writes a title line and a header row through getValue, walks the plans returned by
 * BPlan.GetPlanByIDs, loads each plan's groups, keywords and ideas, and writes one delimited line
 * per report row to the caller's StreamWriter. The summary exports aggregate in SQLite with raw
 * SQL grouped by the account, plan, group, keyword and idea IDs. UpdateReportDay rolls ReportDay
 * totals into the report columns of the Account, Plan, Group, KeyWord and Idea tables after
 * zeroing those columns.
 */
using MyTools = RENNOTIA.Common.MyTools;
using RENNOTIA.Common;
using RENNOTIA.DalSqlite.Common;
using RENNOTIA.Model;
using RENNOTIA.Model.Common;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using EnumWriteType = RENNOTIA.Model.MelrorixEnum.EnumWriteType;
using ItemType = RENNOTIA.Model.MelrorixEnum.ItemType;
using ReportDevice = RENNOTIA.Model.MelrorixEnum.ReportDevice;
using UUIDGeneratorType = RENNOTIA.Model.MelrorixEnum.UUIDGeneratorType;

namespace RENNOTIA.Bll
{
    /// <summary>
    /// Every member is static, so the only state kept between calls is WriteType; each data-layer
    /// call receives the DBKey passed in by the caller.
    /// </summary>
    public class BReportDay
    {
        /// <summary>
        /// Holds the delimiter mode that getValue reads. Each public Write method assigns it before
        /// any cell is formatted, so every cell of a file uses the mode of the call writing it; the
        /// value stays set after that call returns.
        /// </summary>
        private static EnumWriteType WriteType;

        #region ReportDay CRUD

        /// <summary>
        /// Wraps the single model in a one-element list, so both Insert overloads go through the
        /// same list-based data-layer call.
        /// </summary>
        public static void Insert(DBKey key, MReportDay model, AsyncCallback InsertAsyncCallbackEvent)
        {
            List<MReportDay> list = new List<MReportDay>() { model };
            Setting.iReportDay.Insert(key, list, InsertAsyncCallbackEvent);
        }

        public static void Insert(DBKey key, List<MReportDay> list, AsyncCallback InsertAsyncCallbackEvent)
        {
            Setting.iReportDay.Insert(key, list, InsertAsyncCallbackEvent);
        }

        /// <summary>
        /// Returns true when iReportDay.Insert comes back without throwing and false when it
        /// throws. The exception is discarded. The callback defaults to null.
        /// </summary>
        public static bool InsertBoolean(DBKey key, List<MReportDay> list, AsyncCallback InsertAsyncCallbackEvent = null)
        {
            try
            {
                Setting.iReportDay.Insert(key, list, InsertAsyncCallbackEvent);
            }
            catch
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Like the single-model Insert, this wraps the model in a one-element list for the
        /// list-based Update.
        /// </summary>
        public static void Update(DBKey key, MReportDay model, AsyncCallback UpdateAsyncCallbackEvnet)
        {
            Setting.iReportDay.Update(key, new List<MReportDay>() { model }, UpdateAsyncCallbackEvnet);
        }

        public static void Update(DBKey key, List<MReportDay> list, AsyncCallback UpdateAsyncCallbackEvnet)
        {
            Setting.iReportDay.Update(key, list, UpdateAsyncCallbackEvnet);
        }

        public static void Delete(DBKey key, string[] indexs, AsyncCallback DeleteAsyncCallbackEvnet)
        {
            // This deletes every report row whose ReportDayuuid is among indexs.
            SqlWhere wheres = new SqlWhere
            {
                ColumnName = EReportDay.ReportDayuuid.ToString(),
                Search = SearchSign.Contains,
                Value = indexs
            };
            // The Contains condition with an array value is the same uuid filter that
            // GetTableByIndex and GetTable build for reading.
            Setting.iReportDay.Delete(key, new List<SqlWhere>() { wheres }, DeleteAsyncCallbackEvnet);
        }

        public static void Delete(DBKey key, List<SqlWhere> wheres, AsyncCallback DeleteAsyncCallbackEvnet)
        {
            Setting.iReportDay.Delete(key, wheres, DeleteAsyncCallbackEvnet);
        }

        /// <summary>
        /// Hands iReportDay.Delete a null condition list rather than an empty one; the key and the
        /// optional callback are the only other inputs.
        /// </summary>
        public static void DeleteAll(DBKey key, AsyncCallback DeleteAsyncCallbackEvnet = null)
        {
            Setting.iReportDay.Delete(key, null, DeleteAsyncCallbackEvnet);
        }

        #endregion

        #region Select

        /// <summary>
        /// Returns one account's report rows for one device within a date range. Four conditions
        /// are chained with AND: RDateTime from beginDate, RDateTime up to endDate, RDevice equal
        /// to device, and AccountID equal to key.Key converted with Convert.ToInt64. If that
        /// conversion fails, it throws before any query runs.
        /// </summary>
        public static List<MReportDay> GetReportByDate(DBKey key, DateTime beginDate, DateTime endDate,
            ReportDevice device)
        {
            List<SqlWhere> wheres = new List<SqlWhere>();
            // Both ends are inclusive, as the raw SQL exports' BETWEEN and GetReportByDatePlan.
            SqlWhere where1 = new SqlWhere()
            {
                ColumnName = EReportDay.RDateTime.ToString(),
                Search = SearchSign.GreaterThanOrEqual,
                Value = beginDate,
            };
            wheres.Add(where1);
            SqlWhere where2 = new SqlWhere()
            {
                Connection = ConnectionSign.AND,
                ColumnName = EReportDay.RDateTime.ToString(),
                Search = SearchSign.LessOrEqual,
                Value = endDate,
            };
            wheres.Add(where2);
            SqlWhere where3 = new SqlWhere()
            {
                Connection = ConnectionSign.AND,
                ColumnName = EReportDay.RDevice.ToString(),
                Search = SearchSign.Equal,
                Value = device,
            };
            wheres.Add(where3);
            // The AccountID condition is what separates this method from GetReportByDatePlan,
            // which restricts by plan instead and has no account condition.
            SqlWhere where5 = new SqlWhere()
            {
                Connection = ConnectionSign.AND,
                ColumnName = EReportDay.AccountID.ToString(),
                Search = SearchSign.Equal,
                Value = Convert.ToInt64(key.Key),
            };
            wheres.Add(where5);
            return Setting.iReportDay.GetList(key, wheres, null, null, null);

        }

        /// <summary>
        /// Uses the same date and device conditions as GetReportByDate, but the fourth condition
        /// matches PlanID against the given IDs instead of the account. The IDs are turned into
        /// strings and matched with Contains. A one-element array returns one plan's rows, which is
        /// how WriteTypeDay calls it. A null PlanId makes Array.ForEach throw
        /// ArgumentNullException.
        /// </summary>
        public static List<MReportDay> GetReportByDatePlan(DBKey key, DateTime beginDate, DateTime endDate,
            ReportDevice device, long[] PlanId)
        {
            List<SqlWhere> wheres = new List<SqlWhere>();
            SqlWhere where1 = new SqlWhere()
            {
                ColumnName = EReportDay.RDateTime.ToString(),
                Search = SearchSign.GreaterThanOrEqual,
                Value = beginDate,
            };
            wheres.Add(where1);
            SqlWhere where2 = new SqlWhere()
            {
                Connection = ConnectionSign.AND,
                ColumnName = EReportDay.RDateTime.ToString(),
                Search = SearchSign.LessOrEqual,
                Value = endDate,
            };
            wheres.Add(where2);
            SqlWhere where3 = new SqlWhere()
            {
                Connection = ConnectionSign.AND,
                ColumnName = EReportDay.RDevice.ToString(),
                Search = SearchSign.Equal,
                Value = device,
            };
            wheres.Add(where3);
            SqlWhere where5 = new SqlWhere()
            {
                Connection = ConnectionSign.AND,
                ColumnName = EReportDay.PlanID.ToString()
            };
            List<string> PlanIDsStr = new List<string>();
            Array.ForEach(PlanId, planid => PlanIDsStr.Add(planid.ToString()));
            where5.Search = SearchSign.Contains;
            where5.Value = PlanIDsStr.ToArray();
            wheres.Add(where5);
            return Setting.iReportDay.GetList(key, wheres, null, null, null);

        }

        /// <summary>
        /// Passes caller-built conditions and sorts straight through; the trailing nulls are the
        /// same arguments the other GetList calls here leave empty.
        /// </summary>
        public static List<MReportDay> GetSearchReport(DBKey key, List<SqlWhere> wheres, List<SqlSort> sorts)
        {
            return Setting.iReportDay.GetList(key, wheres, sorts,null, null);
        }

        /// <summary>
        /// Runs the given SQL text through GetUuidCustomQuery exactly as passed in and returns the
        /// strings it yields.
        /// </summary>
        public static List<string> GetIndexList(DBKey key, string sql)
        {
            return Setting.iReportDay.GetUuidCustomQuery(key, sql);
        }

        /// <summary>
        /// Loads ReportDay rows as a DataTable by uuid, using the same Contains filter as Delete.
        /// GetTable below differs only in forwarding the sort order and the EReportDay column list.
        /// </summary>
        public static DataTable GetTableByIndex(DBKey key, string[] indexs)
        {
            SqlWhere wheres = new SqlWhere
            {
                ColumnName = EReportDay.ReportDayuuid.ToString(),
                Search = SearchSign.Contains,
                Value = indexs
            };
            return Setting.iReportDay.GetTable(key, new List<SqlWhere>() { wheres }, null, null, null, null);
        }

        public static DataTable GetTable(DBKey key, List<SqlSort> sorts, string[] indexs, EReportDay[] reportDay)
        {
            SqlWhere wheres = new SqlWhere
            {
                ColumnName = EReportDay.ReportDayuuid.ToString(),
                Search = SearchSign.Contains,
                Value = indexs
            };
            return Setting.iReportDay.GetTable(key, new List<SqlWhere>() { wheres }, sorts, null, null, reportDay);
        }

        #endregion

        #region Write日常用
        /// <summary>
        /// 写入  TypeDay
        /// </summary>
        public static void WriteTypeDay(DBKey key, DateTime aBeginDatetime, DateTime aEndDatetime, 
            ReportDevice device, List<string> aPlanIDs, StreamWriter aStreamWriter, EnumWriteType aWriteType)
        {
            // Must be set before the header row below, because every header label and data cell
            // goes through getValue.
            WriteType = aWriteType;
            //state
            Dictionary<long, string> PlanIDState = new Dictionary<long, string>();
            Dictionary<long, string> GroupIDState = new Dictionary<long, string>();
            Dictionary<long, string> KeywordIDState = new Dictionary<long, string>();
            Dictionary<long, string> IdeaIDState = new Dictionary<long, string>();

            string strPlanIDs = MyTools.StringJoin(",", aPlanIDs);
            //headr标头
            aStreamWriter.WriteLine(string.Format("显示以下时间范围内的{0}:{1:yyyy/MM/dd} - {2:yyyy/MM/dd}", string.Format("{0}报告", RENNOTIA.Model.ModelService.GetValue.DeviceTypeValue(device)), aBeginDatetime, aEndDatetime));
            // This header row has 17 labels. The private WriteTypeDay appends its 17 cells in the
            // same order, so a column added here needs a matching cell there.
            StringBuilder builder = new StringBuilder(128);
            builder.Append(getValue("日期"));
            builder.Append(getValue("账号"));
            builder.Append(getValue("推广计划"));
            builder.Append(getValue("推广组"));
            builder.Append(getValue("创意标题"));
            builder.Append(getValue("创意描述1"));
            builder.Append(getValue("创意描述2"));
            builder.Append(getValue("访问url"));
            builder.Append(getValue("展示url"));
            builder.Append(getValue("移动访问url"));
            builder.Append(getValue("移动展示url"));
            builder.Append(getValue("关键词"));
            builder.Append(getValue("消耗"));
            builder.Append(getValue("点击价格"));
            builder.Append(getValue("点击数"));
            builder.Append(getValue("展示数"));
            builder.Append(getValue("点击率"));
            aStreamWriter.WriteLine(builder.ToString());
            // Each plan with a nonzero CpcPlanId gets its own report query. Rows therefore come
            // out grouped plan by plan, in the order GetPlanByIDs returns the plans.
            List<MPlan> plans = BPlan.GetPlanByIDs(key, aPlanIDs);
            // AllGroups accumulates the groups of every plan that had report rows so far. The
            // group check in the row writer searches this whole list, so a group ID belonging to
            // an earlier plan also counts as existing.
            List<MGroup> AllGroups = new List<MGroup>();
            List<MKeyWord> AllKeyWords = new List<MKeyWord>();
            List<MIdea> AllIdeas = new List<MIdea>();
            foreach (MPlan plan in plans)
            {
                // A plan whose CpcPlanId is zero is skipped and contributes no rows.
                if (plan.CpcPlanId != 0)
                {
                    List<MReportDay> reportdays = GetReportByDatePlan(key, aBeginDatetime, aEndDatetime, device, new long[] { plan.CpcPlanId });
                    // Groups, keywords and ideas are loaded only for plans that returned at least
                    // one row.
                    if (reportdays != null && reportdays.Count >= 1)
                    {
                        AllGroups.AddRange(BGroup.GetGroupByPlanuuid(key, plan.Planuuid));
                        AllKeyWords.AddRange(BKeyWord.GetKeywordsByPlan(key, plan));
                        AllIdeas.AddRange(BIdea.GetIdeaByPlanuuid(key, plan.Planuuid));
                        foreach (MReportDay reportday in reportdays)
                        {
                            // isRemove is passed as false here, so every fetched row is written.
                            WriteTypeDay(reportday, aStreamWriter, plan, AllGroups, false);
                        }

                    }
                }
            }
        }

        /// <summary>
        /// 获取删除标记
        /// </summary>
        private static string GetDeleteStr(bool IsExist)
        {
            // Produces the deleted marker only when IsExist is false. An existing item gets an
            // empty string, so nothing is added to its name.
            string IsExistStr = string.Empty;
            if (IsExist == false)
            {
                IsExistStr = "[已删除]";
            }
            return IsExistStr;
        }

        private static void WriteTypeDay(MReportDay reportDay, StreamWriter aStreamWriter, MPlan aPlan, List<MGroup> groups, bool isRemove)
        {
            // A true isRemove writes nothing and leaves the stream untouched.
            if (isRemove) return;
            bool IsPlanExist = false;    //推广计划
            bool IsGroupExist = false;   //推广组

            // An ID of 0 counts as existing, so rows not tied to a plan or group get no deleted
            // marker. Otherwise the plan ID must equal the exported plan's CpcPlanId, and the
            // group ID must be in the accumulated list. Example: GroupID 55 with no group 55
            // loaded gets the marker after its group name.
            long PlanId = Convert.ToInt64(reportDay.PlanID);
            if (0L.Equals(PlanId) || aPlan.CpcPlanId.Equals(PlanId))
            {
                IsPlanExist = true;
            }

            long GroupId = Convert.ToInt64(reportDay.GroupID);
            if (0L.Equals(GroupId) || groups.Exists(g => g.GroupID.Equals(GroupId)))
            {
                IsGroupExist = true;
            }
            StringBuilder builder = new StringBuilder(128);
            // The date cell uses the yyyy/MM/dd pattern, the same pattern as the title line's
            // range.
            string Date = reportDay.RDateTime.ToString("yyyy/MM/dd");
            builder.Append(getValue(Date));
            builder.Append(getValue(reportDay.AccountName));
            builder.Append(getValue(reportDay.PlanName) + GetDeleteStr(IsPlanExist));
            builder.Append(getValue(reportDay.GroupName + GetDeleteStr(IsGroupExist)));
            builder.Append(getValue(reportDay.IdeaTitle));
            builder.Append(getValue(reportDay.IdeaDes1));
            builder.Append(getValue(reportDay.IdeaDes2));
            builder.Append(getValue(reportDay.IdeaVisitUrl));
            builder.Append(getValue(reportDay.IdeaShowUrl));
            builder.Append(getValue(reportDay.IdeaMobileVisitUrl));
            builder.Append(getValue(reportDay.IdeaMobileShowUrl));
            builder.Append(getValue(reportDay.KeywordName));

            double cost = Convert.ToDouble(reportDay.RCost);
            builder.Append(getValue(cost.ToString("0.00")));

            double cpc = Convert.ToDouble(reportDay.RCpc);
            builder.Append(getValue(cpc.ToString("0.00")));

            double clicks = Convert.ToDouble(reportDay.RClick);
            builder.Append(getValue(clicks.ToString("0.00")));

            double impressions = Convert.ToDouble(reportDay.RImpression);
            builder.Append(getValue(impressions.ToString("0.00")));

            // The stored RCtr is divided by 1000000 before formatting; for example, a stored
            // 2500000 is written as 2.50%. The summary writers instead divide the RCtr computed by
            // their own query by 10000.
            double ctr = Convert.ToDouble(reportDay.RCtr);
            builder.Append(getValue((ctr / 1000000).ToString("0.00") + "%"));
            aStreamWriter.WriteLine(builder.ToString());
        }


        /// <summary>
        /// Sumarize
        /// </summary>
        public static void WriteTypeSumarize(DBKey key, string aAccountName, DateTime StarDatetime, DateTime EndDatetime, ReportDevice device, List<string> PlanIDs, StreamWriter aStreamWriter, EnumWriteType aWriteType)
        {
            // Sets the shared delimiter mode before any cell is formatted.
            WriteType = aWriteType;
            Dictionary<long, string> PlanIDState = new Dictionary<long, string>();
            Dictionary<long, string> GroupIDState = new Dictionary<long, string>();
            Dictionary<long, string> KeywordIDState = new Dictionary<long, string>();
            Dictionary<long, string> IdeaIDState = new Dictionary<long, string>();
            // intflags decides whether the plan filter and the GROUP BY clause are added at all.
            // With no plan IDs the query has neither, so SQLite folds every matching row into a
            // single aggregate row.
            bool intflags = PlanIDs != null && PlanIDs.Count > 0;
            // Only IDs that long.TryParse accepts reach the SQL text, and GetNumericIDs rewrites
            // them in canonical form, so 007 becomes 7.
            string strPlanIDs = MyTools.StringJoin(",", GetNumericIDs(PlanIDs));
            StringBuilder builders = new StringBuilder();
            // The template has two placeholders: {0} receives the grouping columns and {1} the Num
            // expression. SQLite's total() yields 0.0 rather than NULL when nothing is summed.
            // RCpc is total cost times 1000000 over total clicks, and RCtr is total clicks times
            // 1000000 over total impressions. SQLite returns NULL for either ratio when the
            // divisor is zero.
            builders.Append("select {0} total(RCost) as RCost,total(RCost) * 1000000 / total(RClick) as RCpc,total(RClick) as RClick,total(RImpression) as RImpression,total(RClick) * 1000000 / total(RImpression) as RCtr,total(RAvgRank)/count(1) as RAvgRank,total(RKeyCount) as RKeyCount,total(RTs)/count(1) as RTs,{1} as Num ");
            // AppendFormat fills only its own {0} to {2} with the dates and device. The template
            // placeholders came in through plain Append, so they survive until the string.Format
            // below.
            builders.AppendFormat("from ReportDay where  RDateTime BETWEEN {0} and {1} and RDevice={2}", getDatetimeToString(StarDatetime), getDatetimeToString(EndDatetime), (int)device);
            if (intflags)
            {
                // The SQL filter admits PlanID 0, but the per-plan FindAll below drops rows with
                // PlanID 0, so they never reach the file.
                builders.AppendFormat(" and PlanID in (0,{0}) GROUP BY AccountID,PlanID,GroupID,KeywordID,IdeaID", strPlanIDs);
            }
            // Fills {0} with the five ID columns plus a trailing comma, so they come before the
            // aggregates in the select list, and fills {1} with count(PlanID) as Num.
            string sql = string.Format(builders.ToString(), "AccountID,PlanID,GroupID,KeywordID,IdeaID,", "count(PlanID)");
            // One query serves all plans; its rows are split per plan in memory rather than
            // queried per plan as in the daily export.
            List<MyReportall> tmodel = Setting.iReportDay.GetModelReportAll(key, sql);

            //Header标题
            aStreamWriter.WriteLine(string.Format("显示以下时间范围内的{0}:{1:yyyy/MM/dd} - {2:yyyy/MM/dd}", RENNOTIA.Model.ModelService.GetValue.DeviceTypeValue(device), StarDatetime, EndDatetime));

            // These ten header labels match the ten cells the private WriteTypeSumarize writes for
            // each row.
            StringBuilder builder = new StringBuilder(128);
            builder.Append(getValue("账号"));
            builder.Append(getValue("推广计划"));
            builder.Append(getValue("推广组"));
            builder.Append(getValue("关键词"));
            builder.Append(getValue("创意标题"));
            builder.Append(getValue("消耗"));
            builder.Append(getValue("点击价格"));
            builder.Append(getValue("点击数"));
            builder.Append(getValue("展示数"));
            builder.Append(getValue("点击率"));
            aStreamWriter.WriteLine(builder.ToString());


            //获取计划
            List<MPlan> plans = BPlan.GetPlanByIDs(key, PlanIDs);
            //遍历计划
            foreach (MPlan plan in plans)
            {
                List<MyReportall> reportdays = new List<MyReportall>();
                // A null or empty query result leaves reportdays empty, and the plan is then
                // skipped.
                if (tmodel != null && tmodel.Count > 0)
                {
                    reportdays = tmodel.FindAll(m => m.PlanID != 0 && m.PlanID.Equals(plan.CpcPlanId));
                }

                if (reportdays != null && reportdays.Count >= 1)
                {
                    // The lookup lists are loaded per plan, and only when that plan has aggregate
                    // rows.
                    List<MGroup> groups = BGroup.GetGroupByPlanuuid(key, plan.Planuuid);
                    List<MKeyWord> keywords = BKeyWord.GetKeywordsByPlan(key, plan);
                    List<MIdea> ideas = BIdea.GetIdeaByPlanuuid(key, plan.Planuuid);
                    foreach (MyReportall reportday in reportdays)
                    {
                        WriteTypeSumarize(reportday, aStreamWriter, aAccountName, plan, groups, keywords, ideas);
                    }
                }
            }
        }

        /// <summary>
        /// Sumarize
        /// </summary>
        private static void WriteTypeSumarize(MyReportall reportday, StreamWriter aStreamWriter, string aAccountName, MPlan plan, List<MGroup> groups, List<MKeyWord> keywords, List<MIdea> ideas)
        {
            // Resolves each ID to a display name. For the group, keyword and idea, an ID of 0
            // gives an empty cell and a known ID gives its name. An ID not found in the plan's
            // loaded list makes the method return without writing, so that aggregate row is left
            // out of the file.
            long GroupID = reportday.GroupID;
            long CpcID = reportday.KeywordID;
            long IdeaID = reportday.IdeaID;

            #region 是否存在判断

            // The plan name comes from the plan object, because the caller has already matched the
            // row's PlanID to this plan.
            string PlanName = plan.CpcPlanName;

            string GroupName = string.Empty;
            if (!0L.Equals(GroupID) && groups.Exists(group => group.GroupID.Equals(GroupID)))
            {
                // Find cannot return null here, because Exists has just matched the same
                // predicate.
                GroupName = groups.Find(group => group.GroupID.Equals(GroupID)).GroupName;
            }
            else if (0L.Equals(GroupID))
            {
                GroupName = string.Empty;
            }
            else
            {
                return;
            }

            string Keyword = string.Empty;
            // Keywords are matched on CpcId against the row's KeywordID, and the cell shows the
            // keyword's Cpc text.
            if (!0L.Equals(CpcID) && keywords.Exists(key => key.CpcId.Equals(CpcID)))
            {
                Keyword = keywords.Find(key => key.CpcId.Equals(CpcID)).Cpc;
            }
            else if (0L.Equals(CpcID))
            {
                Keyword = string.Empty;
            }
            else
            {
                return;
            }

            string IdeaTitle = string.Empty;
            if (!0L.Equals(IdeaID) && ideas.Exists(idea => idea.IdeaID.Equals(IdeaID)))
            {
                IdeaTitle = ideas.Find(idea => idea.IdeaID.Equals(IdeaID)).Title;
            }
            else if (0L.Equals(IdeaID))
            {
                IdeaTitle = string.Empty;
            }
            else
            {
                return;
            }
            #endregion

            StringBuilder builder = new StringBuilder(128);
            builder.Append(getValue(aAccountName));
            builder.Append(getValue(PlanName));
            builder.Append(getValue(GroupName));
            builder.Append(getValue(Keyword));
            builder.Append(getValue(IdeaTitle));

            double cost = reportday.RCost;
            string costText = cost.ToString("0.00");
            builder.Append(getValue(costText));

            double cpc = reportday.RCpc;
            // The query's RCpc is cost times 1000000 divided by clicks, so dividing by 1000000
            // gives the cost per click. Example: cost 12.5 over 5 clicks gives 2500000, which is
            // written as 2.50.
            string cpcText = (cpc / 1000000).ToString("0.00");
            builder.Append(getValue(cpcText));

            double clicks = reportday.RClick;
            string clicksText = clicks.ToString("0.00");
            builder.Append(getValue(clicksText));

            double impressions = reportday.RImpression;
            string impressionsText = impressions.ToString("0.00");
            builder.Append(getValue(impressionsText));

            double ctr = reportday.RCtr;
            // The query's RCtr is clicks times 1000000 divided by impressions, and dividing by
            // 10000 turns it into a percentage. Example: 5 clicks over 200 impressions gives
            // 25000, which is written as 2.50%.
            string ctrText = (ctr / 10000).ToString("0.00");
            builder.Append(getValue(ctrText + "%"));
            aStreamWriter.WriteLine(builder.ToString());

        }


        /// <summary>
        /// Sumarize Others All
        /// </summary>
        public static void WriteTypeSumarizeAll(
            DBKey key,
            string aAccountName,
            DateTime aBeginDatetime,
            DateTime aEndDatetime,
            ReportDevice device,
            List<string> aPlanIDs,
            StreamWriter aStreamWriter,
            EnumWriteType aWriteType)
        {
            // Sets the shared delimiter mode, as the other writers do, before the header row is
            // formatted.
            WriteType = aWriteType;

            #region 数据库操作

            // Unlike WriteTypeSumarize, the plan filter here leaves out PlanID 0. Rows with PlanID
            // 0 would be dropped by the per-plan FindAll in any case.
            bool intflags = aPlanIDs != null && aPlanIDs.Count > 0;
            string strPlanIDs = MyTools.StringJoin(",", GetNumericIDs(aPlanIDs));
            StringBuilder builders = new StringBuilder();
            builders.Append("select {0} total(RCost) as RCost,total(RCost) * 1000000 / total(RClick) as RCpc,total(RClick) as RClick,total(RImpression) as RImpression,total(RClick) * 1000000 / total(RImpression) as RCtr,total(RAvgRank)/count(1) as RAvgRank,total(RKeyCount) as RKeyCount,total(RTs)/count(1) as RTs,{1} as Num ");
            builders.AppendFormat("from ReportDay where  RDateTime BETWEEN {0} and {1} and RDevice={2}", getDatetimeToString(aBeginDatetime), getDatetimeToString(aEndDatetime), (int)device);
            if (intflags)
            {
                builders.AppendFormat(" and PlanID in ({0}) GROUP BY AccountID,PlanID,GroupID,KeywordID,IdeaID", strPlanIDs);
            }
            // This is the same substitution as in WriteTypeSumarize: the five ID columns go into
            // {0} and count(PlanID) into {1}.
            string sql = string.Format(builders.ToString(), "AccountID,PlanID,GroupID,KeywordID,IdeaID,", "count(PlanID)");
            List<MyReportall> tmodel = Setting.iReportDay.GetModelReportAll(key, sql);


            #endregion


            //Header标题
            aStreamWriter.WriteLine(string.Format("显示以下时间范围内的{0}:{1:yyyy/MM/dd} - {2:yyyy/MM/dd}", RENNOTIA.Model.ModelService.GetValue.DeviceTypeValue(device), aBeginDatetime, aEndDatetime));

            #region 写入 标题

            // The header has 34 labels: the account, five plan columns, four group columns, ten
            // keyword columns, nine idea columns and five metrics. The row writer pads missing
            // parts with these same counts, so every line stays aligned with this header.
            StringBuilder builder = new StringBuilder(128);
            builder.Append(getValue("账号"));
            builder.Append(getValue("推广计划"));
            builder.Append(getValue("推广计划状态"));
            builder.Append(getValue("推广计划启用/暂停"));
            builder.Append(getValue("推广计划每日预算"));
            builder.Append(getValue("内容关联"));
            builder.Append(getValue("推广组"));
            builder.Append(getValue("推广组出价"));
            builder.Append(getValue("推广组启用/暂停"));
            builder.Append(getValue("推广组状态"));
            builder.Append(getValue("关键词"));
            builder.Append(getValue("关键词状态"));
            builder.Append(getValue("关键词启用/暂停"));
            builder.Append(getValue("关键词质量度"));
            builder.Append(getValue("关键词移动质量度"));
            builder.Append(getValue("关键词匹配方式"));
            builder.Append(getValue("关键词出价"));
            builder.Append(getValue("关键词访问URL"));
            builder.Append(getValue("关键词移动访问URL"));
            builder.Append(getValue("能否展现"));
            builder.Append(getValue("创意标题"));
            builder.Append(getValue("创意描述1"));
            builder.Append(getValue("创意描述2"));
            builder.Append(getValue("创意启用/暂停"));
            builder.Append(getValue("创意显示URL"));
            builder.Append(getValue("创意访问URL"));
            builder.Append(getValue("创意移动显示URL"));
            builder.Append(getValue("创意移动访问URL"));
            builder.Append(getValue("创意状态"));
            builder.Append(getValue("消耗"));
            builder.Append(getValue("点击价格"));
            builder.Append(getValue("点击数"));
            builder.Append(getValue("展示数"));
            builder.Append(getValue("点击率"));
            aStreamWriter.WriteLine(builder.ToString());

            #endregion

            #region 写入 记录

            //获取计划
            List<MPlan> plans = BPlan.GetPlanByIDs(key, aPlanIDs);
            //遍历计划
            foreach (MPlan plan in plans)
            {
                List<MyReportall> reportdays = new List<MyReportall>();
                // Rows are assigned to a plan by CpcPlanId, and nonzero PlanIDs only.
                reportdays = tmodel.FindAll(r => r.PlanID != 0 && r.PlanID.Equals(plan.CpcPlanId));
                if (reportdays != null && reportdays.Count >= 1)
                {
                    List<MGroup> groups = BGroup.GetGroupByPlanuuid(key, plan.Planuuid);
                    List<MKeyWord> keywords = BKeyWord.GetKeywordsByPlan(key, plan);
                    List<MIdea> ideas = BIdea.GetIdeaByPlanuuid(key, plan.Planuuid);
                    foreach (MyReportall reportday in reportdays)
                    {
                        // Unlike WriteTypeSumarize, this overload never skips a row: unknown or
                        // zero IDs become blank cells.
                        WriteTypeSumarizeAll(reportday, aStreamWriter, aAccountName, plan, groups, keywords, ideas);
                    }
                }
            }

            #endregion
        }

        /// <summary>
        /// write里边用
        /// </summary>
        private static void WriteTypeSumarizeAll(MyReportall reportday, StreamWriter aStreamWriter, string aAccountName, MPlan plan, List<MGroup> groups, List<MKeyWord> keywords, List<MIdea> ideas)
        {
            long GroupID = reportday.GroupID;
            long CpcID = reportday.KeywordID;
            long IdeaID = reportday.IdeaID;
            StringBuilder builder = new StringBuilder(128);
            builder.Append(getValue(aAccountName));

            #region 附加

            // AppendStr writes the five plan cells, or five blanks when the plan has no Planuuid.
            AppendStr(plan, builder);

            // A zero GroupID, or one not among the plan's groups, yields four empty cells, the
            // same count the else branch writes.
            if (0L.Equals(GroupID) || !groups.Exists(g => g.GroupID.Equals(GroupID)))
            {
                for (int i = 0; i < 4; i++)
                {
                    builder.Append(getValue(string.Empty));
                }
            }
            else
            {
                MGroup group = groups.Find(g => g.GroupID.Equals(GroupID));
                builder.Append(getValue(group.GroupName));
                builder.Append(getValue(ModelService.GroupValue.MaxPriceStr(group.MaxPrice)));
                builder.Append(getValue(ModelService.GroupValue.PauseStr(group.Pause)));
                builder.Append(getValue(ModelService.GroupValue.StatusStr(group.Tag, Convert.ToInt32(group.Status))));
            }

            // Ten blanks stand in for the ten keyword cells: text, status, pause, quality, mobile
            // quality, match type, price, visit URL, mobile visit URL and show flag.
            if (0L.Equals(CpcID) || !keywords.Exists(k => k.CpcId.Equals(CpcID)))
            {
                for (int i = 0; i < 10; i++)
                {
                    builder.Append(getValue(string.Empty));
                }
            }
            else
            {
                MKeyWord keyword = keywords.Find(k => k.CpcId.Equals(CpcID));
                builder.Append(getValue(keyword.Cpc));
                builder.Append(getValue(ModelService.KeywordValue.StatusStr(keyword.Tag, Convert.ToInt32(keyword.Status))));
                builder.Append(getValue(ModelService.KeywordValue.PauseValue(keyword.Pause)));
                // Quality scores are written with one decimal, while money and counts use two.
                builder.Append(getValue(keyword.CpcQuality.ToString("0.0")));
                builder.Append(getValue(keyword.CpcMobileQuality.ToString("0.0")));
                builder.Append(getValue(ModelService.KeywordValue.MatchTypeValue(keyword.MatchType)));

                #region 出价

                string Price = string.Empty;
                // A keyword that follows its group's price shows that group's MaxPrice in angle
                // brackets, for example <1.50>. The group is found by Groupuuid rather than
                // GroupID, and if none matches, the price cell stays empty. Otherwise the
                // keyword's own Price is written with two decimals.
                if (keyword.IsGroupPrice)
                {
                    var group = groups.Find(g => g.Groupuuid.Equals(keyword.Groupuuid));
                    if (group != null)
                    {
                        Price = string.Format("<{0:0.00}>", group.MaxPrice);
                    }
                }
                else
                {
                    Price = keyword.Price.ToString("0.00");
                }

                #endregion
                builder.Append(getValue(Price));
                builder.Append(getValue(keyword.VisitUrl));
                builder.Append(getValue(keyword.MobileVisitUrl));
                builder.Append(getValue(ModelService.KeywordValue.IsShowValue(keyword.IsShow)));
            }

            // Nine blanks stand in for the nine idea cells written in the else branch.
            if (0L.Equals(IdeaID) || !ideas.Exists(i => i.IdeaID.Equals(IdeaID)))
            {
                for (int i = 0; i < 9; i++)
                {
                    builder.Append(getValue(string.Empty));
                }
            }
            else
            {
                MIdea idea = ideas.Find(i => i.IdeaID.Equals(IdeaID));
                builder.Append(getValue(idea.Title));
                builder.Append(getValue(idea.Description1));
                builder.Append(getValue(idea.Description2));
                builder.Append(getValue(ModelService.IdeaValue.PauseStr(idea.Pause)));
                builder.Append(getValue(idea.ShowUrl));
                builder.Append(getValue(idea.VisitUrl));
                builder.Append(getValue(idea.MobileShowUrl));
                builder.Append(getValue(idea.MobileVisitUrl));
                builder.Append(getValue(ModelService.IdeaValue.StatusStr(idea.Tag, Convert.ToInt32(idea.Status))));
            }

            #endregion

            double cost = reportday.RCost;

            builder.Append(getValue(cost.ToString("0.00")));

            double cpc = reportday.RCpc;
            // Uses the same scaling as WriteTypeSumarize: RCpc is divided by 1000000, and RCtr is
            // divided by 10000 to give a percentage.
            builder.Append(getValue((cpc / 1000000).ToString("0.00")));

            double clicks = reportday.RClick;
            builder.Append(getValue(clicks.ToString("0.00")));

            double impressions = reportday.RImpression;
            builder.Append(getValue(impressions.ToString("0.00")));

            builder.Append(getValue((reportday.RCtr / 10000).ToString("0.00") + "%"));
            aStreamWriter.WriteLine(builder.ToString());
        }

        private static void AppendStr(MPlan plan, StringBuilder str)
        {
            // Planuuid is the test for a usable plan. When it is null or empty, five blanks keep
            // the column count equal to that of a full plan.
            if (string.IsNullOrEmpty(plan.Planuuid))
            {
                for (int i = 0; i < 5; i++)
                {
                    str.Append(getValue(string.Empty));
                }
                return;
            }

            str.Append(getValue(plan.CpcPlanName));
            // PlanValue.StatusStr takes Status before Tag, which is the reverse of the group,
            // keyword and idea StatusStr calls; those take Tag first.
            str.Append(getValue(ModelService.PlanValue.StatusStr(plan.Status, plan.Tag)));
            str.Append(getValue(ModelService.PlanValue.PauseStr(plan.Pause)));
            str.Append(getValue(ModelService.PlanValue.BudgetValue(Convert.ToInt64(plan.Budget))));
            str.Append(getValue(ModelService.PlanValue.JoinUnionStr(plan.JoinUnion)));
        }

        /// <summary>
        /// 分隔符
        /// </summary>
        private static string getValue(string value)
        {
            // Csv wraps the value in double quotes and adds a comma, and Txt adds a tab. Any other
            // mode falls back to the Csv form. Every cell, including the last on a line, carries
            // its separator, so Csv turns abc into "abc", with the comma attached.
            switch (WriteType)
            {
                case EnumWriteType.Csv:
                    return string.Format("\"{0}\",", value);
                case EnumWriteType.Txt:
                    return value + "\t";
                default:
                    return string.Format("\"{0}\",", value);
            }
        }

        /// <summary>
        /// Returns null for null input. Otherwise it returns a new list of only the entries
        /// long.TryParse accepts, each rewritten in canonical form, and silently drops entries that
        /// do not parse. Example: 12, x and 007 give 12 and 7.
        /// </summary>
        private static List<string> GetNumericIDs(List<string> ids)
        {
            if (ids == null) return null;
            List<string> result = new List<string>();
            foreach (string id in ids)
            {
                long value;
                if (long.TryParse(id, out value))
                {
                    result.Add(value.ToString());
                }
            }
            return result;
        }

        #endregion

        #region 升级用
        /// <summary>
        /// Rolls ReportDay totals for one date range and device into the report columns of the
        /// Account, Plan, Group, KeyWord and Idea tables. All five aggregate queries run first.
        /// Then every report column in those tables is zeroed, the range is recorded on the current
        /// account, and one UPDATE per aggregated ID writes the new totals. Because the zeroing
        /// comes after reading but before writing, an item with no rows in the range ends up with
        /// zeros.
        /// </summary>
        public static void UpdateReportDay(DBKey key, DateTime beginDate, DateTime endDate, ReportDevice device)
        {
            #region Sql Command
            //Account
            StringBuilder aSqlCommand = new StringBuilder();
            aSqlCommand.Append("select {0} total(RCost) as RCost,total(RCost) * 1000000 / total(RClick) as RCpc,total(RClick) as RClick,total(RImpression) as RImpression,total(RClick) * 1000000 / total(RImpression) as RCtr,total(RAvgRank)/count(1) as RAvgRank,total(RKeyCount) as RKeyCount,total(RTs)/count(1) as RTs,{1} as Num ");
            // The doubled braces survive this AppendFormat as {2}, {3} and {4}. The template
            // therefore keeps three more placeholders, which each level's string.Format fills: the
            // RType value, an extra condition and the GROUP BY clause.
            aSqlCommand.AppendFormat("from ReportDay where  RDateTime BETWEEN {0} and {1} and RDevice={2} and RType={{2}} {{3}} {{4}};",
                getDatetimeToString(beginDate), getDatetimeToString(endDate), (int)device);

            #region 账户
            // The account level adds no nonzero-ID condition and groups by AccountID. As at every
            // level, the ID is aliased MyID, and RType must equal this level's item type.
            string ASQLCommand = string.Format(
                aSqlCommand.ToString(),
                "AccountID as MyID,",
                "count(AccountID)",
                MyTools.MyToInt32(ItemType.Account),
                string.Empty,
                "GROUP BY AccountID"
                );
            #endregion

            #region 计划
            // Each remaining level filters out ID 0 and groups by its own ID column. For example,
            // the plan query yields one row per nonzero PlanID whose RType is the Plan item type.
            string PSQLCommand = string.Format(
                aSqlCommand.ToString(),
                "PlanID as MyID,",
                "count(PlanID)",
                MyTools.MyToInt32(ItemType.Plan),
                "and PlanID!=0",
                "GROUP BY PlanID"
                );
            #endregion

            #region 组
            string GSQLCommand = string.Format(
                aSqlCommand.ToString(),
                "GroupID as MyID,",
                "count(GroupID)",
                MyTools.MyToInt32(ItemType.Group),
                "and GroupID!=0",
                "GROUP BY GroupID"
                );
            #endregion

            #region 关键词
            string KSQLCommand = string.Format(
                aSqlCommand.ToString(),
                "KeywordID as MyID,",
                "count(KeywordID)",
                MyTools.MyToInt32(ItemType.Keyword),
                "and KeywordID!=0",
                "GROUP BY KeywordID"
                );
            #endregion

            #region 创意
            string SSQLCommand = string.Format(
                aSqlCommand.ToString(),
                "IdeaID as MyID,",
                "count(IdeaID)",
                MyTools.MyToInt32(ItemType.Idea),
                "and IdeaID!=0",
                "GROUP BY IdeaID"
                );
            #endregion
            #endregion

            //有些不存在的ID 也统计
            List<MyReportModel> reportaccount = Setting.iReportDay.GetModelReportOther(key, ASQLCommand);
            List<MyReportModel> reportplan = Setting.iReportDay.GetModelReportOther(key, PSQLCommand);
            List<MyReportModel> reportgroup = Setting.iReportDay.GetModelReportOther(key, GSQLCommand);
            List<MyReportModel> reportkeyword = Setting.iReportDay.GetModelReportOther(key, KSQLCommand);
            List<MyReportModel> reportidea = Setting.iReportDay.GetModelReportOther(key, SSQLCommand);

            //报告项 初始化
            Setting.iReportDay.ExecuteCustomNonQuery(key, new List<string>() { GetReportInitSql(ItemType.Account) });
            // None of the reset statements has a WHERE clause, so every row of each table is
            // zeroed, not only the rows present in the range.
            Setting.iReportDay.ExecuteCustomNonQuery(key, new List<string>() { GetReportInitSql(ItemType.Plan) });
            Setting.iReportDay.ExecuteCustomNonQuery(key, new List<string>() { GetReportInitSql(ItemType.Group) });
            Setting.iReportDay.ExecuteCustomNonQuery(key, new List<string>() { GetReportInitSql(ItemType.Keyword) });
            Setting.iReportDay.ExecuteCustomNonQuery(key, new List<string>() { GetReportInitSql(ItemType.Idea) });


            //账户 设置时间跨度
            string asql = string.Format("UPDATE Account SET RBeginDate ={0},REndDate={1},RDevice={2} WHERE AccountID={3}",
                getDatetimeToString(beginDate), getDatetimeToString(endDate), (int)device, BAccount.CurrentAccount.AccountID);
            // Stores the range and device on BAccount.CurrentAccount by its AccountID. This runs
            // after the Account reset, which does not touch these three columns.
            Setting.iReportDay.ExecuteCustomNonQuery(key, new List<string>() { asql });

            // Account, plan and group updates go in one batch; keywords and ideas each get a
            // separate batch that reuses the cleared list.
            List<string> sqls = new List<string>();
            foreach (var accounts in reportaccount)
            {
                sqls.Add(GetModelReportOther(ItemType.Account, accounts));
            }
            foreach (var plans in reportplan)
            {
                sqls.Add(GetModelReportOther(ItemType.Plan, plans));
            }
            foreach (var groups in reportgroup)
            {
                sqls.Add(GetModelReportOther(ItemType.Group, groups));
            }
            Setting.iReportDay.ExecuteCustomNonQuery(key, sqls);

            // The list is cleared after each ExecuteCustomNonQuery, so no statement is sent twice.
            sqls.Clear();
            foreach (var keywords in reportkeyword)
            {
                sqls.Add(GetModelReportOther(ItemType.Keyword, keywords));
            }
            Setting.iReportDay.ExecuteCustomNonQuery(key, sqls);

            sqls.Clear();
            foreach (var ideas in reportidea)
            {
                sqls.Add(GetModelReportOther(ItemType.Idea, ideas));
            }
            Setting.iReportDay.ExecuteCustomNonQuery(key, sqls);
            sqls.Clear();
        }


        /// <summary>
        /// Formats the value as yyyy-MM-dd HH:mm:ss and passes it through
        /// MyTools.SqlStringGetValue. Every date placed in this class's raw SQL comes from here,
        /// including the Account range columns.
        /// </summary>
        private static string getDatetimeToString(DateTime aDateTime)
        {
            return MyTools.SqlStringGetValue(aDateTime.ToString("yyyy-MM-dd HH:mm:ss"));
        }

        /// <summary>
        /// Builds one UPDATE that sets all eight report columns to zero in the table named after
        /// the item type. The brackets quote that name, which matters for Group, an SQL keyword.
        /// </summary>
        private static string GetReportInitSql(ItemType aItemType)
        {
            StringBuilder aSQLCommand = new StringBuilder();
            aSQLCommand.AppendFormat("UPDATE [{0}] SET ", aItemType.ToString());
            aSQLCommand.Append("RCost = 0.0, ");
            aSQLCommand.Append("RClick = 0, ");
            aSQLCommand.Append("RCpc = 0.0, ");
            aSQLCommand.Append("RImpression = 0, ");
            aSQLCommand.Append("RCtr = 0.0, ");
            aSQLCommand.Append("RAvgRank = 0.0, ");
            aSQLCommand.Append("RKeyCount = 0, ");
            aSQLCommand.Append("RTs = 0.0 ");
            return aSQLCommand.ToString();
        }

        /// <summary>
        /// Maps the item type to its table and key column: Account to AccountID, Plan to CpcPlanId,
        /// Group to GroupID, Keyword to CpcId in KeyWord, and Idea to IdeaID. Any other item type
        /// leaves both the table name and the WHERE clause empty.
        /// </summary>
        private static string GetModelReportOther(ItemType aItemType, MyReportModel model)
        {
            string tableName = string.Empty;
            string where = string.Empty;
            switch (aItemType)
            {
                case ItemType.Plan:
                    tableName = "Plan";
                    where = "where CpcPlanId=" + MyTools.SqlIntGetValue(model.MyID);
                    break;
                case ItemType.Group:
                    tableName = "Group";
                    where = "where GroupID=" + MyTools.SqlIntGetValue(model.MyID);
                    break;
                case ItemType.Keyword:
                    tableName = "KeyWord";
                    where = "where CpcId=" + MyTools.SqlIntGetValue(model.MyID);
                    break;
                case ItemType.Idea:
                    tableName = "Idea";
                    where = "where IdeaID=" + MyTools.SqlIntGetValue(model.MyID);
                    break;
                case ItemType.Account:
                    tableName = "Account";
                    where = "where AccountID=" + MyTools.SqlIntGetValue(model.MyID);
                    break;
            }
            StringBuilder aSQLCommand = new StringBuilder();
            aSQLCommand.Append(string.Format("UPDATE [{0}] SET ", tableName) + " ");
            aSQLCommand.AppendFormat("RCost={0},", MyTools.SqlDoubleGetValue(model.RCost));
            // RClick and RImpression arrive from total() as doubles and are cast to long, which
            // drops any fractional part. The other six columns are written as doubles, RKeyCount
            // included.
            aSQLCommand.AppendFormat("RClick={0},", MyTools.SqlIntGetValue((long)model.RClick));
            aSQLCommand.AppendFormat("RCpc={0},", MyTools.SqlDoubleGetValue(model.RCpc));
            aSQLCommand.AppendFormat("RImpression={0},", MyTools.SqlIntGetValue((long)model.RImpression));
            aSQLCommand.AppendFormat("RCtr={0},", MyTools.SqlDoubleGetValue(model.RCtr));
            aSQLCommand.AppendFormat("RAvgRank={0},", MyTools.SqlDoubleGetValue(model.RAvgRank));
            aSQLCommand.AppendFormat("RKeyCount={0},", MyTools.SqlDoubleGetValue(model.RKeyCount));
            aSQLCommand.AppendFormat("RTs={0} ", MyTools.SqlDoubleGetValue(model.RTs));
            aSQLCommand.Append(where + ";");
            return aSQLCommand.ToString();
        }
        #endregion

        /// <summary>
        /// Returns a new ID from UUIDGenerator for the ReportDay generator type.
        /// </summary>
        public static string NewUUID(DBKey key)
        {
            return UUIDGenerator.NewUUID(key, UUIDGeneratorType.ReportDay);
        }
    }
}
