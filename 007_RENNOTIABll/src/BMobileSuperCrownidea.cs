/*
 * Reads, counts, inserts, updates and deletes SuperCrownidea rows through Setting.iSuperCrownidea,
 * nearly always narrowed to the mobile device type. Most methods build a WHERE fragment as text
 * and pass it to GetList, Delete, ExecuteScalar or a custom-query call. Text values are escaped by
 * the private helpers at the end, which double single quotes. Three static members hold shared
 * state: a filter set kept by AddFilters, a list of idea uuids that GetBindingDataIndex rebuilds
 * from a query and the active filters, and a DataRow cache that Update trims.
 */
using ColumnName = RENNOTIA.Model.ColumnName;
using MelrorixEnum = RENNOTIA.Model.MelrorixEnum;
namespace RENNOTIA.Bll
{
    using MyTools = RENNOTIA.Common.MyTools;
    using RENNOTIA.Common;
    using RENNOTIA.DalInterface;
    using RENNOTIA.DalSqlite.Common;
    using RENNOTIA.Log;
    using RENNOTIA.Model;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Linq;
    using System.Text;

    public partial class BMobileSuperCrownidea
    {
        /// <summary>
        /// Cache of DataRows keyed by Extraideauuid; Update removes the entries for rows it writes,
        /// and GetBindingDataIndex empties it before rebuilding the index list.
        /// </summary>
        public static Dictionary<string, DataRow> bindingDataKey = new Dictionary<string, DataRow>();
        private static bool filterEnabled = false;
        /// <summary>
        /// Active filters keyed by a caller-chosen name; AddFilters maintains it and
        /// GetUuidsByFilter intersects their results.
        /// </summary>
        private static Dictionary<string, RENNOTIA.Bll.Filter.BaseFilter> currentFilters = new Dictionary<string, RENNOTIA.Bll.Filter.BaseFilter>();
        /// <summary>
        /// Ordered uuids produced by GetBindingDataIndex; the unfiltered path replaces this list
        /// object rather than refilling it, so a reference taken before that call keeps the old
        /// contents.
        /// </summary>
        public static List<string> superCrownIdeaIndexList = new List<string>();

        /// <summary>
        /// Merges filters by key: a non-null value adds or replaces, a null value removes an
        /// existing key, and a null value for an unknown key is ignored. For example, with {"a":F1}
        /// present, passing {"a":null,"b":F2} leaves {"b":F2}.
        /// </summary>
        public static void AddFilters(Dictionary<string, RENNOTIA.Bll.Filter.BaseFilter> filters)
        {
            foreach (KeyValuePair<string, RENNOTIA.Bll.Filter.BaseFilter> pair in filters)
            {
                if (!currentFilters.ContainsKey(pair.Key))
                {
                    if (pair.Value != null)
                    {
                        currentFilters.Add(pair.Key, pair.Value);
                    }
                }
                else if (pair.Value != null)
                {
                    currentFilters[pair.Key] = pair.Value;
                }
                else
                {
                    currentFilters.Remove(pair.Key);
                }
            }
        }

        public static void DataValidation(DBKey key, string[] groupuuids)
        {
            // Forwards validation with the device list fixed to mobile only.
            Setting.iSuperCrownidea.DataValidation(key, groupuuids, new MelrorixEnum.DeviceType[] { MelrorixEnum.DeviceType.Mobile });
        }

        public static void DeleteByCpcPlanId(DBKey key, string[] cpcPlanIds, AsyncCallback DeleteAsyncCallbackEvnet = null)
        {
            // QuoteSqlTexts wraps each id separately, so ["12","34"] gives "CpcPlanId in
            // ('12','34')" and quotes inside an id are doubled.
            object[] sqlParts = new object[] { " where", " DeviceType=", (int) MelrorixEnum.DeviceType.Mobile, " and CpcPlanId in (", QuoteSqlTexts(cpcPlanIds), ")" };
            string sqlWhere = string.Concat(sqlParts);
            Setting.iSuperCrownidea.Delete(key, sqlWhere, DeleteAsyncCallbackEvnet);
        }

        public static void DeleteByCpcPlanuuid(DBKey key, string[] planuuids, AsyncCallback DeleteAsyncCallbackEvnet = null)
        {
            // Here the outer quotes are written around the joined values instead, so ["a","b"]
            // also gives "in ('a','b')"; both styles produce the same SQL.
            object[] sqlParts = new object[] { " where", " DeviceType=", (int) MelrorixEnum.DeviceType.Mobile, " and Planuuid in ('", string.Join("','", EscapeSqlTexts(planuuids)), "')" };
            string sqlWhere = string.Concat(sqlParts);
            Setting.iSuperCrownidea.Delete(key, sqlWhere, DeleteAsyncCallbackEvnet);
        }

        public static void DeleteById(DBKey key, string[] extraIdeaUuids)
        {
            // Matches both shadow and non-shadow rows with these uuids and passes no completion
            // callback; DeleteShadowById below restricts the match to IsShadow=1.
            object[] sqlParts = new object[] { " where", " DeviceType=", (int) MelrorixEnum.DeviceType.Mobile, " and Extraideauuid in ('", string.Join("','", EscapeSqlTexts(extraIdeaUuids)), "')" };
            string sqlWhere = string.Concat(sqlParts);
            Setting.iSuperCrownidea.Delete(key, sqlWhere, null);
        }

        public static void DeleteByGroupuuids(DBKey key, string[] cpcGroupuuids, AsyncCallback DeleteAsyncCallbackEvnet = null)
        {
            object[] sqlParts = new object[] { " where", " DeviceType=", (int) MelrorixEnum.DeviceType.Mobile, " and Groupuuid in (", QuoteSqlTexts(cpcGroupuuids), ")" };
            string sqlWhere = string.Concat(sqlParts);
            Setting.iSuperCrownidea.Delete(key, sqlWhere, DeleteAsyncCallbackEvnet);
        }

        public static void DeleteShadowById(DBKey key, string[] extraIdeaUuids)
        {
            // Same filter as DeleteById plus IsShadow=1, so the non-shadow row for a uuid is kept.
            object[] sqlParts = new object[] { " where", " DeviceType=", (int) MelrorixEnum.DeviceType.Mobile, " and Extraideauuid in ('", string.Join("','", EscapeSqlTexts(extraIdeaUuids)), "') and IsShadow=1 " };
            string sqlWhere = string.Concat(sqlParts);
            Setting.iSuperCrownidea.Delete(key, sqlWhere, null);
        }

        /// <summary>
        /// Counts mobile rows whose Status column equals 0, combining the two SqlWhere conditions
        /// into one scalar query.
        /// </summary>
        public static int EnabledExtraideaCount(DBKey key)
        {
            List<SqlWhere> where = new List<SqlWhere>();
            where.Add(new SqlWhere { ColumnName = ColumnName.ESuperCrownidea.Status.ToString(), Value = 0, Search = SearchSign.Equal });
            where.Add(new SqlWhere { ColumnName = ColumnName.ESuperCrownidea.DeviceType.ToString(), Value = (int) MelrorixEnum.DeviceType.Mobile, Search = SearchSign.Equal });
            // The scalar comes back as an object, and Convert.ToInt32 turns the count result into
            // an int.
            return Convert.ToInt32(Setting.iSuperCrownidea.ExecuteScalar(key, "count(1)", where, null, null, null));
        }

        public static int ExtraideaCount(DBKey key)
        {
            SqlWhere where = new SqlWhere {
                ColumnName = ColumnName.ESuperCrownidea.DeviceType.ToString(),
                Search = SearchSign.Equal,
                Value = (int) MelrorixEnum.DeviceType.Mobile
            };
            // Counts every mobile row, shadow or not, as a single scalar query.
            return Convert.ToInt32(Setting.iSuperCrownidea.ExecuteScalar(key, "count(1)", new List<SqlWhere> { where }, null, null, null));
        }

        public static Dictionary<string, MSuperCrownidea> GetExtraideaByExtraideaIds(DBKey key, string[] ExtraideaIds)
        {
            // Default overload: all columns and non-shadow rows only.
            return GetExtraideaByExtraideaIds(key, ExtraideaIds, null, false);
        }

        /// <summary>
        /// Looks up rows by numeric ExtraideaId, matched as quoted text, limited to the requested
        /// shadow flag and optional column subset.
        /// </summary>
        public static Dictionary<string, MSuperCrownidea> GetExtraideaByExtraideaIds(DBKey key, string[] ExtraideaIds, ColumnName.ESuperCrownidea[] columns, bool isShadow)
        {
            object[] sqlParts = new object[] { " where", " DeviceType=", (int) MelrorixEnum.DeviceType.Mobile, " and ExtraideaId in (", QuoteSqlTexts(ExtraideaIds), ") AND IsShadow=", isShadow ? 1 : 0, " " };
            string sqlWhere = string.Concat(sqlParts);
            IList<MSuperCrownidea> list = Setting.iSuperCrownidea.GetList(key, sqlWhere, null, null, null, columns, null, null);
            Dictionary<string, MSuperCrownidea> dictionary = new Dictionary<string, MSuperCrownidea>();
            // The result is keyed by ExtraideaId as a string. Rows with ExtraideaId 0 are skipped,
            // and when two rows share an id the first one returned wins, so rows with ids 5, 5 and
            // 0 produce a single entry "5".
            foreach (MSuperCrownidea sc in list)
            {
                if (sc.ExtraideaId != 0L)
                {
                    if (!dictionary.ContainsKey(sc.ExtraideaId.ToString()))
                    {
                        dictionary.Add(sc.ExtraideaId.ToString(), sc);
                    }
                }
            }
            return dictionary;
        }

        public static MSuperCrownidea GetExtraideaByID(DBKey key, string uuid)
        {
            // Returns the first match or null; it relies on GetExtraideaByIDs returning an empty
            // list, not null, when nothing matches.
            List<MSuperCrownidea> extraideaByIDs = GetExtraideaByIDs(key, new List<string> { uuid });
            if (extraideaByIDs.Count != 0)
            {
                return extraideaByIDs[0];
            }
            return null;
        }

        public static List<MSuperCrownidea> GetExtraideaByIDs(DBKey key, List<string> ids)
        {
            // A null or empty list returns a new empty list without a query, so callers can always
            // read Count.
            if ((ids != null) && (ids.Count != 0))
            {
                StringBuilder sqlWhere = new StringBuilder(" where").Append(" DeviceType=").Append((int) MelrorixEnum.DeviceType.Mobile).Append(" and Extraideauuid in ('").Append(string.Join("','", EscapeSqlTexts(ids))).Append("')");
                return Setting.iSuperCrownidea.GetList(key, sqlWhere.ToString(), null, null, null);
            }
            return new List<MSuperCrownidea>();
        }

        public static IList<MSuperCrownidea> GetExtraideaByGroupuuid(DBKey key, string groupuuid)
        {
            // A single group lookup; a null groupuuid is escaped to an empty string and matches
            // only rows whose Groupuuid is ''.
            StringBuilder builder = new StringBuilder(" where").Append(" DeviceType=").Append((int) MelrorixEnum.DeviceType.Mobile).Append(" and Groupuuid ='").Append(EscapeSqlText(groupuuid)).Append("'");
            return Setting.iSuperCrownidea.GetList(key, builder.ToString(), null, null, null);
        }

        public static IList<MSuperCrownidea> GetExtraideaByGroupuuids(DBKey key, string[] groupuuid)
        {
            object[] sqlParts = new object[] { " where", " DeviceType = ", (int) MelrorixEnum.DeviceType.Mobile, " and Groupuuid in ('", string.Join("','", EscapeSqlTexts(groupuuid)), "')" };
            string sqlWhere = string.Concat(sqlParts);
            return Setting.iSuperCrownidea.GetList(key, sqlWhere, null, null, null);
        }

        /// <summary>
        /// Returns the plan's ideas bucketed by Groupuuid, limited to the given groups; an empty or
        /// null planUuid returns an empty dictionary without a query.
        /// </summary>
        public static Dictionary<string, List<MSuperCrownidea>> GetExtraideasByPlanUuid(DBKey key, string planUuid, string[] groupUuids)
        {
            if (string.IsNullOrEmpty(planUuid))
            {
                return new Dictionary<string, List<MSuperCrownidea>>();
            }
            object[] sqlParts = new object[] { " where", " DeviceType=", (int) MelrorixEnum.DeviceType.Mobile, " and Planuuid ='", EscapeSqlText(planUuid), "' and Groupuuid in ('", string.Join("','", EscapeSqlTexts(groupUuids)), "')" };
            string sqlWhere = string.Concat(sqlParts);
            // Grouping by Groupuuid and ExtraideaId means the store returns one row per id within
            // each group.
            SqlGroup group = new SqlGroup {
                ColumnName = new string[] { ColumnName.ESuperCrownidea.Groupuuid.ToString(), ColumnName.ESuperCrownidea.ExtraideaId.ToString() }
            };
            Dictionary<string, List<MSuperCrownidea>> ideasByGroup = new Dictionary<string, List<MSuperCrownidea>>();
            IList<MSuperCrownidea> list = Setting.iSuperCrownidea.GetList(key, sqlWhere, null, group, null);
            foreach (MSuperCrownidea sc in list)
            {
                List<MSuperCrownidea> groupIdeas = null;
                // The first row seen for a group creates its list and registers it; later rows for
                // that group append to the same list object.
                if (ideasByGroup.ContainsKey(sc.Groupuuid))
                {
                    ideasByGroup.TryGetValue(sc.Groupuuid, out groupIdeas);
                }
                else
                {
                    groupIdeas = new List<MSuperCrownidea>();
                    ideasByGroup.Add(sc.Groupuuid, groupIdeas);
                }
                groupIdeas.Add(sc);
            }
            return ideasByGroup;
        }

        public static int GetCurMaxUUID(DBKey key)
        {
            return UUIDGenerator.GetCurMaxUUID(key, MelrorixEnum.UUIDGeneratorType.SuperCrownidea);
        }

        public static int GetTotalExtraideaCount(DBKey key)
        {
            // Uses a hand-written SELECT through ExecuteScalarCustom and MyTools.MyToInt32, unlike
            // ExtraideaCount, which goes through SqlWhere objects.
            object[] sqlParts = new object[] { "SELECT count(1) From SuperCrownidea where DeviceType=", (int) MelrorixEnum.DeviceType.Mobile };
            return MyTools.MyToInt32(Setting.iSuperCrownidea.ExecuteScalarCustom(key, string.Concat(sqlParts)));
        }

        /// <summary>
        /// Collects non-shadow mobile rows to upload. Their plan must be selected and absent from
        /// failedPlan, their group must be absent from failedGroup, and their Tag must be Add,
        /// Update or Delete.
        /// </summary>
        public static List<MSuperCrownidea> GetUploadSuperCrownideas(DBKey key, List<MPlan> planSelect, List<string> failedPlan, List<string> failedGroup)
        {
            List<MSuperCrownidea> collection = new List<MSuperCrownidea>();
            List<string> uuids = new List<string>();
            // Plan uuids listed in failedPlan are dropped here, before the IN list is built.
            foreach (MPlan plan in planSelect)
            {
                if (!failedPlan.Contains(plan.Planuuid))
                {
                    uuids.Add(plan.Planuuid);
                }
            }
            object[] sqlParts = new object[] { " where", " DeviceType=", (int) MelrorixEnum.DeviceType.Mobile, " and Planuuid in ('", string.Join("','", EscapeSqlTexts(uuids)), "') and Groupuuid not in ('", string.Join("','", EscapeSqlTexts(failedGroup)), "') and Tag in (", MyTools.MyToInt32(MelrorixEnum.OnlineType.Add), ",", MyTools.MyToInt32(MelrorixEnum.OnlineType.Update), ",", MyTools.MyToInt32(MelrorixEnum.OnlineType.Delete), ")", " And IsShadow=0 " };
            string sqlWhere = string.Concat(sqlParts);
            collection.AddRange(Setting.iSuperCrownidea.GetList(key, sqlWhere, null, null, null));
            if (collection.Count > 0)
            {
                // Update-tagged rows are removed when
                // ModelService.MobileSuperCrownideaValue.ValidateTag reports None for them. Add
                // and Delete rows stay regardless.
                collection.RemoveAll(delegate (MSuperCrownidea superIdea) {
                    return (superIdea.Tag == MelrorixEnum.OnlineType.Update) && (ModelService.MobileSuperCrownideaValue.ValidateTag(superIdea) == MelrorixEnum.OnlineType.None);
                });
            }
            return collection;
        }

        /// <summary>
        /// Returns a DataTable, not models, for the given uuids, sorted by the caller's sorts.
        /// </summary>
        public static DataTable GetTableALL(DBKey key, List<SqlSort> sorts, string[] indexs)
        {
            StringBuilder sb = new StringBuilder(" where ");
            sb.Append(" DeviceType=" + (int) MelrorixEnum.DeviceType.Mobile);
            sb.Append(" and Extraideauuid in ('").Append(string.Join("','", EscapeSqlTexts(indexs))).Append("')");
            return Setting.iSuperCrownidea.GetTableALL(key, sb.ToString(), sorts, null, null);
        }

        /// <summary>
        /// Finds groups that have no mobile SuperCrownidea row and returns them keyed by Planuuid.
        /// Each group from BGroup is checked with a linear Find over all mobile idea rows.
        /// </summary>
        public static Dictionary<string, List<string>> GetNoSuperCrownPlanAndGroup(DBKey key)
        {
            List<MSuperCrownidea> superCrownGroups = GetGroupUuids(key);
            List<MGroup> list = BGroup.GetList(key, new EGroup[] { EGroup.Groupuuid, EGroup.Planuuid });
            Dictionary<string, List<string>> planGroups = new Dictionary<string, List<string>>();
            foreach (MGroup group in list)
            {
                // Groups present in at least one idea row are skipped; the others go under their
                // plan, and the first group seen for a plan creates the plan's list.
                if (superCrownGroups.Find(r => r.Groupuuid == group.Groupuuid) == null)
                {
                    if (planGroups.ContainsKey(group.Planuuid))
                    {
                        planGroups[group.Planuuid].Add(group.Groupuuid);
                    }
                    else
                    {
                        planGroups.Add(group.Planuuid, new List<string> { group.Groupuuid });
                    }
                }
            }
            List<string> removePlanUuids = new List<string>();
            foreach (KeyValuePair<string, List<string>> pair in planGroups)
            {
                if (pair.Value.Count == 0)
                {
                    removePlanUuids.Add(pair.Key);
                }
            }
            removePlanUuids.ForEach(r => planGroups.Remove(r));
            return planGroups;
        }

        /// <summary>
        /// Passes no WHERE, so rows of every device type come back. Only five main columns are
        /// read, plus the uuid and Rank of subchains and the uuid of pictures.
        /// </summary>
        public static List<MSuperCrownidea> GetListAll(DBKey key)
        {
            ColumnName.ESuperCrownidea[] columns = new ColumnName.ESuperCrownidea[] { ColumnName.ESuperCrownidea.ExtraideaId, ColumnName.ESuperCrownidea.Planuuid, ColumnName.ESuperCrownidea.Groupuuid, ColumnName.ESuperCrownidea.Status, ColumnName.ESuperCrownidea.DeviceType };
            ColumnName.ESuperCrownideaSubchain[] subchainColumns = new ColumnName.ESuperCrownideaSubchain[] { ColumnName.ESuperCrownideaSubchain.Extraideauuid, ColumnName.ESuperCrownideaSubchain.Rank };
            ColumnName.ESuperCrownideaPic[] picColumns = new ColumnName.ESuperCrownideaPic[] { ColumnName.ESuperCrownideaPic.Extraideauuid };
            return Setting.iSuperCrownidea.GetList(key, null, null, null, null, columns, subchainColumns, picColumns);
        }

        public static List<MSuperCrownidea> GetGroupUuids(DBKey key)
        {
            // Reads just the uuid, id and group columns, which is enough for
            // GetNoSuperCrownPlanAndGroup to match groups.
            ColumnName.ESuperCrownidea[] columns = new ColumnName.ESuperCrownidea[] { ColumnName.ESuperCrownidea.Extraideauuid, ColumnName.ESuperCrownidea.ExtraideaId, ColumnName.ESuperCrownidea.Groupuuid };
            object[] sqlParts = new object[] { " Where", " DeviceType=", (int) MelrorixEnum.DeviceType.Mobile };
            return Setting.iSuperCrownidea.GetList(key, string.Concat(sqlParts), null, null, null, columns, null, null);
        }

        /// <summary>
        /// Selects the given rows whose pause column differs from the requested state. For
        /// pause=true the clause is "pause&lt;&gt;1", so rows already paused are left out.
        /// </summary>
        public static IList<MSuperCrownidea> GetListPauseByIndex(DBKey key, string[] indexs, bool pause)
        {
            object[] sqlParts = new object[] { " where", " DeviceType=", (int) MelrorixEnum.DeviceType.Mobile, " and Extraideauuid in ('", string.Join("','", EscapeSqlTexts(indexs)), "') and pause<>", pause ? 1 : 0 };
            string sqlWhere = string.Concat(sqlParts);
            return Setting.iSuperCrownidea.GetList(key, sqlWhere, null, null, null);
        }

        /// <summary>
        /// Shadow counterpart of GetUploadSuperCrownideas: same plan and group exclusions, but only
        /// IsShadow=1 rows tagged Delete, with no ValidateTag pass.
        /// </summary>
        public static List<MSuperCrownidea> GetShadowUploadSuperCrownIdeas(DBKey key, List<MPlan> planSelect, List<string> failedPlan, List<string> failedGroup)
        {
            List<MSuperCrownidea> collection = new List<MSuperCrownidea>();
            List<string> uuids = new List<string>();
            foreach (MPlan plan in planSelect)
            {
                if (!failedPlan.Contains(plan.Planuuid))
                {
                    uuids.Add(plan.Planuuid);
                }
            }
            object[] sqlParts = new object[] { " where", " DeviceType=", (int) MelrorixEnum.DeviceType.Mobile, " and Planuuid in ('", string.Join("','", EscapeSqlTexts(uuids)), "') and Groupuuid not in ('", string.Join("','", EscapeSqlTexts(failedGroup)), "') and Tag =", MyTools.MyToInt32(MelrorixEnum.OnlineType.Delete), " And IsShadow=1 " };
            string sqlWhere = string.Concat(sqlParts);
            collection.AddRange(Setting.iSuperCrownidea.GetList(key, sqlWhere, null, null, null));
            return collection;
        }

        /// <summary>
        /// Returns the Extraideauuid values, as longs, of non-shadow mobile rows with the given tag
        /// in the listed plans, minus any listed groups. A null or empty plan list returns null
        /// rather than an empty list.
        /// </summary>
        public static List<long> GetUploadSuperIdeasCrownuuids(DBKey dbkey, List<string> Planuuids, List<string> notGroupUUids, MelrorixEnum.OnlineType tag)
        {
            if ((Planuuids == null) || (Planuuids.Count == 0))
            {
                return null;
            }
            StringBuilder sqlWhere = new StringBuilder(" where planuuid in (");
            // Each uuid is appended with a trailing comma, and the last comma is cut off below.
            // For example, ["a","b"] gives "'a','b'," and then "('a','b')".
            foreach (string s in Planuuids)
            {
                sqlWhere.Append(QuoteSqlText(s) + ",");
            }
            sqlWhere.Remove(sqlWhere.Length - 1, 1).Append(")");
            if ((notGroupUUids != null) && (notGroupUUids.Count > 0))
            {
                sqlWhere.Append("and groupuuid not in (");
                foreach (string numStr in notGroupUUids)
                {
                    sqlWhere.Append(QuoteSqlText(numStr) + ",");
                }
                sqlWhere.Remove(sqlWhere.Length - 1, 1).Append(")");
            }
            sqlWhere.Append(" and tag =" + (int) tag).Append(" and  isshadow =0").Append(" and DeviceType=" + (int) MelrorixEnum.DeviceType.Mobile);
            List<MSuperCrownidea> list = Setting.iSuperCrownidea.GetList(dbkey, sqlWhere.ToString(), null, null, null);
            // Convert.ToInt64 parses each Extraideauuid, so a non-numeric uuid throws a
            // FormatException here.
            return list.Select(r => Convert.ToInt64(r.Extraideauuid)).ToList();
        }

        /// <summary>
        /// Same construction as GetUploadSuperIdeasCrownuuids but selects shadow rows (isshadow=1);
        /// null or empty Planuuids again returns null.
        /// </summary>
        public static List<long> GetUploadShadowSuperIdeasCrownuuids(DBKey dbkey, List<string> Planuuids, List<string> notGroupUUids, MelrorixEnum.OnlineType tag)
        {
            if ((Planuuids == null) || (Planuuids.Count == 0))
            {
                return null;
            }
            StringBuilder sqlWhere = new StringBuilder(" where planuuid in (");
            foreach (string s in Planuuids)
            {
                sqlWhere.Append(QuoteSqlText(s) + ",");
            }
            sqlWhere.Remove(sqlWhere.Length - 1, 1).Append(")");
            if ((notGroupUUids != null) && (notGroupUUids.Count > 0))
            {
                sqlWhere.Append(" and groupuuid not in (");
                foreach (string numStr in notGroupUUids)
                {
                    sqlWhere.Append(QuoteSqlText(numStr) + ",");
                }
                sqlWhere.Remove(sqlWhere.Length - 1, 1).Append(")");
            }
            sqlWhere.Append(" and tag =" + (int) tag).Append("  and  isshadow =1").Append("  and DeviceType=" + (int) MelrorixEnum.DeviceType.Mobile);
            List<MSuperCrownidea> list = Setting.iSuperCrownidea.GetList(dbkey, sqlWhere.ToString(), null, null, null);
            return list.Select(r => Convert.ToInt64(r.Extraideauuid)).ToList();
        }

        /// <summary>
        /// Reads every row with no filter, so ids from all device types and both shadow states are
        /// included, zeros and duplicates as well.
        /// </summary>
        public static List<long> GetExtraideaIdsServer(DBKey key)
        {
            List<long> extraids = new List<long>();
            foreach (MSuperCrownidea supercrownidea in Setting.iSuperCrownidea.GetList(key, null, null, null, null, null, null, null))
            {
                extraids.Add(supercrownidea.ExtraideaId);
            }
            return extraids;
        }

        public static IList<MSuperCrownidea> GetListRestoreByIndex(DBKey key, string[] indexs)
        {
            // Keeps only the given rows whose Tag is not 0.
            object[] sqlParts = new object[] { " where", " DeviceType=", (int) MelrorixEnum.DeviceType.Mobile, " and Extraideauuid in ('", string.Join("','", EscapeSqlTexts(indexs)), "') and Tag <>", 0 };
            string sqlWhere = string.Concat(sqlParts);
            return Setting.iSuperCrownidea.GetList(key, sqlWhere, null, null, null);
        }

        /// <summary>
        /// Rebuilds superCrownIdeaIndexList from the caller's SQL, optionally narrowed by the
        /// active filters, and empties the bindingDataKey cache first.
        /// </summary>
        public static void GetBindingDataIndex(DBKey key, string sql, System.Data.SQLite.SQLiteParameter[] parameters = null)
        {
            MyLog.Bll.Print.Debug("Begin GetBindingDataIndex MobileSuperCrownidea");
            if ((bindingDataKey != null) && (bindingDataKey.Count > 0))
            {
                bindingDataKey.Clear();
            }
            if ((superCrownIdeaIndexList != null) && (superCrownIdeaIndexList.Count > 0))
            {
                superCrownIdeaIndexList.Clear();
            }
            // With filters active, only uuids returned by both the filters and the query are kept,
            // in the query's order. If either side is empty, the list stays empty. For example,
            // query [u3,u1,u2] with filter set {u1,u3} gives [u3,u1].
            if (CurrentFilters.Count > 0)
            {
                HashSet<string> uuidsByFilter = GetUuidsByFilter(key);
                List<string> customQuery = Setting.iSuperCrownidea.GetCustomQuery(key, sql, parameters);
                if (((customQuery != null) && (customQuery.Count > 0)) && (uuidsByFilter.Count > 0))
                {
                    foreach (string uuid in customQuery)
                    {
                        if (uuidsByFilter.Contains(uuid))
                        {
                            superCrownIdeaIndexList.Add(uuid);
                        }
                    }
                }
            }
            else
            {
                // Without filters, the query result becomes the index list directly.
                superCrownIdeaIndexList = Setting.iSuperCrownidea.GetCustomQuery(key, sql, parameters);
            }
            MyLog.Bll.Print.Debug("End GetBindingDataIndex MobileSuperCrownidea");
        }

        /// <summary>
        /// A two-step match: the subquery finds the ExtraideaId of the row with this uuid, and the
        /// outer query returns a mobile shadow row sharing that id. It returns the first such row,
        /// or null when there is none.
        /// </summary>
        public static MSuperCrownidea GetSuperCrownideaShadowByUuid(DBKey key, string uuid)
        {
            object[] sqlParts = new object[] { " where", " ExtraideaId in (SELECT DISTINCT ExtraideaId FROM [SuperCrownidea] WHERE Extraideauuid = ", QuoteSqlText(uuid), ")", " AND IsShadow = 1", " AND DeviceType=", (int) MelrorixEnum.DeviceType.Mobile };
            List<MSuperCrownidea> list = Setting.iSuperCrownidea.GetList(key, string.Concat(sqlParts), null, null, null);
            if (list.Count <= 0)
            {
                return null;
            }
            return list[0];
        }

        public static List<MSuperCrownidea> GetSuperCrownideaShadowByUuids(DBKey key, string[] uuids)
        {
            // Batch form of the lookup above; rows come back as a flat list with no mapping back
            // to the input uuids.
            object[] sqlParts = new object[] { " where", " ExtraideaId in (SELECT DISTINCT ExtraideaId FROM [SuperCrownidea] WHERE Extraideauuid IN (", QuoteSqlTexts(uuids), "))", " AND IsShadow = 1", " AND DeviceType=", (int) MelrorixEnum.DeviceType.Mobile };
            return Setting.iSuperCrownidea.GetList(key, string.Concat(sqlParts), null, null, null);
        }

        /// <summary>
        /// Takes no ids and returns every mobile shadow row.
        /// </summary>
        public static List<MSuperCrownidea> GetSuperCrownideaShadowByIds(DBKey key)
        {
            object[] sqlParts = new object[] { " where", "  IsShadow = 1", " AND DeviceType=", (int) MelrorixEnum.DeviceType.Mobile };
            return Setting.iSuperCrownidea.GetList(key, string.Concat(sqlParts), null, null, null);
        }

        /// <summary>
        /// Fetches non-shadow mobile rows for numeric uuids, written unquoted into the IN list,
        /// sorted ascending by Extraideauuid.
        /// </summary>
        public static List<MSuperCrownidea> GetUploadSuperCrownideaByuuids(DBKey key, List<long> uuids)
        {
            object[] sqlParts = new object[] { " where", "  IsShadow = 0", " AND DeviceType=", (int) MelrorixEnum.DeviceType.Mobile };
            StringBuilder sqlWhere = new StringBuilder(string.Concat(sqlParts));
            sqlWhere.Append(" and Extraideauuid in (").Append(string.Join(",", (from r in uuids select r.ToString()).ToArray<string>())).Append(")");
            List<SqlSort> orderby = new List<SqlSort>();
            orderby.Add(new SqlSort {
                Order = Order.Asc,
                ColumnName = ColumnName.ESuperCrownidea.Extraideauuid.ToString()
            });
            return Setting.iSuperCrownidea.GetList(key, sqlWhere.ToString(), orderby, null, null);
        }

        public static string NewUUID(DBKey key)
        {
            // Uuids come from the shared UUIDGenerator under the SuperCrownidea type, the same
            // counter that GetCurMaxUUID reads.
            return UUIDGenerator.NewUUID(key, MelrorixEnum.UUIDGeneratorType.SuperCrownidea);
        }

        /// <summary>
        /// Inserts one model through the list overload and returns the first row the store hands
        /// back, or null if it returns none.
        /// </summary>
        public static MSuperCrownidea Insert(DBKey key, MSuperCrownidea model, AsyncCallback InsertAsyncCallbackEvent)
        {
            List<MSuperCrownidea> list = Setting.iSuperCrownidea.Insert(key, new List<MSuperCrownidea> { model }, InsertAsyncCallbackEvent);
            if ((list != null) && (list.Count != 0))
            {
                return list[0];
            }
            return null;
        }

        public static void Insert(DBKey key, List<MSuperCrownidea> list, AsyncCallback InsertAsyncCallbackEvent = null)
        {
            Setting.iSuperCrownidea.Insert(key, list, InsertAsyncCallbackEvent);
        }

        /// <summary>
        /// Reports whether any of the given uuids has a value in column col other than value. The
        /// table is chosen by which column enum defines col: the picture table, the subchain table
        /// at the given rank, or otherwise the main table, which is the only one narrowed to
        /// mobile.
        /// </summary>
        public static bool isHaveOtherValue(DBKey key, string col, string value, int rank, List<string> uuids)
        {
            StringBuilder sqlWhere = new StringBuilder("select Extraideauuid ");
            if (Enum.IsDefined(typeof(ColumnName.ESuperCrownideaPic), col))
            {
                sqlWhere.Append("from [SuperCrownideaPic] where 1=1 ");
            }
            else if (Enum.IsDefined(typeof(ColumnName.ESuperCrownideaSubchain), col))
            {
                sqlWhere.Append("from [SuperCrownideaSubchain] where rank=" + rank);
            }
            else
            {
                sqlWhere.Append("from [SuperCrownidea] where 1=1 ");
                sqlWhere.Append(" and DeviceType=" + (int) MelrorixEnum.DeviceType.Mobile);
            }
            // col is written as a bare column name, while value is quoted with its quotes doubled
            // and a null value is compared as ''.
            sqlWhere.AppendFormat(" and {0} != '{1}' and extraideauuid in ('", col, (value ?? string.Empty).Replace("'", "''"));
            sqlWhere.Append(string.Join("','", EscapeSqlTexts(uuids)));
            // "limit 0,1" caps the result at one row, since only existence matters.
            sqlWhere.Append("') limit 0,1");
            List<string> customQuery = Setting.iSuperCrownidea.GetCustomQuery(key, sqlWhere.ToString());
            return ((customQuery != null) && (customQuery.Count > 0));
        }

        /// <summary>
        /// Classifies the given rows by their pictures: a row with any picture of PicType 1 or more
        /// counts as text, and any other row as icon. The loop stops once both kinds have been
        /// seen.
        /// </summary>
        public static bool isHaveOtherStyle(DBKey dBKey, List<string> extraideaUuids, ref SuperCrownideaStyle style)
        {
            bool hasText = false;
            bool hasIcon = false;
            StringBuilder sqlWhere = new StringBuilder(" where ");
            object[] sqlParts = new object[] { " DeviceType=", (int) MelrorixEnum.DeviceType.Mobile };
            sqlWhere.Append(string.Concat(sqlParts));
            sqlWhere.Append(" and extraideauuid in ('");
            sqlWhere.Append(string.Join("','", EscapeSqlTexts(extraideaUuids)));
            sqlWhere.Append("')");
            List<MSuperCrownidea> list = Setting.iSuperCrownidea.GetList(dBKey, sqlWhere.ToString(), null, null, null);
            if ((list != null) && (list.Count > 0))
            {
                MSuperCrownideaPic pic = null;
                foreach (MSuperCrownidea idea in list)
                {
                    pic = idea.PicList.Find(p => p.PicType >= 1);
                    if (pic != null)
                    {
                        hasText = true;
                    }
                    else
                    {
                        hasIcon = true;
                    }
                    if (hasIcon && hasText)
                    {
                        break;
                    }
                }
            }
            // Returns true only when both kinds occur. When only one kind occurs, it returns false
            // and sets style to the other kind, Text for icon-only and Icon for text-only. With no
            // rows, it returns false and style is left as passed.
            if (hasIcon && hasText)
            {
                return true;
            }
            if (hasIcon)
            {
                style = SuperCrownideaStyle.Text;
                return false;
            }
            if (hasText)
            {
                style = SuperCrownideaStyle.Icon;
                return false;
            }
            return false;
        }

        /// <summary>
        /// Returns the distinct localstate values among the given mobile rows, as a set of ints.
        /// </summary>
        public static HashSet<int> isHaveOtherLocalState(DBKey dBKey, List<string> extraideaUuids)
        {
            StringBuilder sqlWhere = new StringBuilder("select distinct localstate from SuperCrownidea where ");
            object[] sqlParts = new object[] { " DeviceType=", (int) MelrorixEnum.DeviceType.Mobile };
            sqlWhere.Append(string.Concat(sqlParts));
            sqlWhere.Append(" and extraideauuid in ('");
            sqlWhere.Append(string.Join("','", EscapeSqlTexts(extraideaUuids)));
            sqlWhere.Append("')");
            return Setting.iSuperCrownidea.GetCustomQueryLocalState(dBKey, sqlWhere.ToString());
        }

        /// <summary>
        /// True when at least one mobile row has a localstate numerically greater than the
        /// errorCode value; "limit 1" stops at the first match.
        /// </summary>
        public static bool isHaveOtherLocalState(DBKey dBKey, MelrorixEnum.ErrorCode errorCode)
        {
            StringBuilder sqlWhere = new StringBuilder("select localstate from SuperCrownidea where ");
            object[] sqlParts = new object[] { " DeviceType=", (int) MelrorixEnum.DeviceType.Mobile };
            sqlWhere.Append(string.Concat(sqlParts));
            sqlWhere.Append(" and localstate > ");
            sqlWhere.Append((int) errorCode);
            sqlWhere.Append(" limit 1");
            HashSet<int> result = Setting.iSuperCrownidea.GetCustomQueryLocalState(dBKey, sqlWhere.ToString());
            if (result.Count > 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// True when a non-deleted mobile shadow row exists for any given ExtraideaId. The ids are
        /// compared as quoted strings, and EndLine=1 limits the read to one row.
        /// </summary>
        public static bool isHaveShadow(DBKey key, string[] ids)
        {
            SqlLimit sqlLimit = new SqlLimit {
                EndLine = 1
            };
            StringBuilder sqlWhere = new StringBuilder(" where ExtraideaId in ('").Append(string.Join("','", EscapeSqlTexts(ids))).Append("') and IsShadow = 1 ").Append(" And DeviceType=" + (int) MelrorixEnum.DeviceType.Mobile).Append(" and Tag!=" + (int) MelrorixEnum.OnlineType.Delete);
            IList<MSuperCrownidea> list = Setting.iSuperCrownidea.GetList(key, sqlWhere.ToString(), null, null, sqlLimit);
            return ((list != null) && (list.Count > 0));
        }

        public static bool isHaveTag(DBKey key, MelrorixEnum.OnlineType tag, List<string> uuids)
        {
            SqlLimit limit = new SqlLimit {
                EndLine = 1
            };
            // The tag is written as its short value; EndLine=1 again makes this an existence check
            // only.
            StringBuilder sqlWhere = new StringBuilder(" where ").Append(" DeviceType=" + (int) MelrorixEnum.DeviceType.Mobile).Append(" and Extraideauuid in ('").Append(string.Join("','", EscapeSqlTexts(uuids))).Append("') and Tag = ").Append((short) tag);
            IList<MSuperCrownidea> list = Setting.iSuperCrownidea.GetList(key, sqlWhere.ToString(), null, null, limit);
            return ((list != null) && (list.Count > 0));
        }

        /// <summary>
        /// Counts mobile rows in the given plan and group and returns true for a count of 1 or
        /// more; both uuids are escaped before being formatted into the SQL.
        /// </summary>
        public static bool IsHaveSameIdeaInOneGroup(DBKey key, string planuuid, string groupuuid)
        {
            string sql = string.Format("select count(1) from [SuperCrownidea] where Planuuid='{0}' and Groupuuid='{1}' and DeviceType={2}", EscapeSqlText(planuuid), EscapeSqlText(groupuuid), (int) MelrorixEnum.DeviceType.Mobile);
            int ideaCount = Convert.ToInt32(Setting.iSuperCrownidea.ExecuteScalarCustom(key, sql));
            if (ideaCount <= 0)
            {
                return false;
            }
            return true;
        }

        public static List<MCheckFailedModel> getFailedCheck(DBKey dbkey)
        {
            List<MCheckFailedModel> failed = new List<MCheckFailedModel>();
            return failed;
        }

        /// <summary>
        /// Loads non-shadow mobile rows with only uuid and ExtraideaId from the main table, plus
        /// each subchain's rank, name and url, and picture uuids.
        /// </summary>
        public static List<MSuperCrownidea> GetSubchainsByUuids(DBKey key, List<string> uuids)
        {
            object[] sqlParts = new object[] { " WHERE Extraideauuid IN (", QuoteSqlTexts(uuids), ") AND IsShadow=0 ", " AND DeviceType=", (int) MelrorixEnum.DeviceType.Mobile };
            return Setting.iSuperCrownidea.GetList(key, string.Concat(sqlParts), null, null, null, new ColumnName.ESuperCrownidea[] { ColumnName.ESuperCrownidea.Extraideauuid, ColumnName.ESuperCrownidea.ExtraideaId }, new ColumnName.ESuperCrownideaSubchain[] { ColumnName.ESuperCrownideaSubchain.Extraideauuid, ColumnName.ESuperCrownideaSubchain.Rank, ColumnName.ESuperCrownideaSubchain.Name, ColumnName.ESuperCrownideaSubchain.Url }, new ColumnName.ESuperCrownideaPic[] { ColumnName.ESuperCrownideaPic.Extraideauuid });
        }

        /// <summary>
        /// Combines all active filters with AND semantics. The first filter's result seeds the set
        /// and each later one intersects it, so {a,b,c} then {b,c,d} leaves {b,c}. With no filters
        /// the set is empty, so callers check CurrentFilters.Count first, as GetBindingDataIndex
        /// does.
        /// </summary>
        public static HashSet<string> GetUuidsByFilter(DBKey key)
        {
            HashSet<string> selectedUuids = new HashSet<string>();
            if ((currentFilters != null) && (currentFilters.Count > 0))
            {
                bool isFirst = true;
                foreach (RENNOTIA.Bll.Filter.BaseFilter filter in currentFilters.Values)
                {
                    if (isFirst)
                    {
                        isFirst = false;
                        selectedUuids.UnionWith(filter.Exceute(key));
                    }
                    else
                    {
                        selectedUuids.IntersectWith(filter.Exceute(key));
                    }
                }
            }
            return selectedUuids;
        }

        public static List<string> GetDistinctGroupUuids(DBKey key, List<SqlWhere> wheres)
        {
            // Passes the caller's conditions through unchanged; no mobile restriction is added
            // here.
            return Setting.iSuperCrownidea.GetDistinctGroupUuids(key, wheres);
        }

        public static void Update(DBKey key, MSuperCrownidea model, AsyncCallback UpdateAsyncCallbackEvent)
        {
            // This single-model overload writes the row but does not evict it from bindingDataKey,
            // unlike the list overload below.
            Setting.iSuperCrownidea.Update(key, new List<MSuperCrownidea> { model }, MelrorixEnum.DeviceType.Mobile, UpdateAsyncCallbackEvent);
        }

        /// <summary>
        /// Writes the rows as mobile, then drops each written uuid from bindingDataKey, so the
        /// cache no longer holds rows captured before the update.
        /// </summary>
        public static void Update(DBKey key, List<MSuperCrownidea> list, AsyncCallback UpdateAsyncCallbackEvent = null)
        {
            Setting.iSuperCrownidea.Update(key, list, MelrorixEnum.DeviceType.Mobile, UpdateAsyncCallbackEvent);
            // The grids read and fill this cache on the UI thread under its lock.
            lock (bindingDataKey)
            foreach (MSuperCrownidea sc in list)
            {
                if (bindingDataKey.ContainsKey(sc.Extraideauuid))
                {
                    bindingDataKey.Remove(sc.Extraideauuid);
                }
            }
        }

        /// <summary>
        /// Builds one UPDATE statement per group, separated by semicolons, and runs them all in a
        /// single ExecuteNonQuery call. For example, {"g1":7} gives "UPDATE SuperCrownidea SET
        /// GroupId = 7 WHERE Groupuuid = 'g1' and DeviceType=...;".
        /// </summary>
        public static void UpdateExtraideaGroupId(DBKey key, Dictionary<string, long> grpUuidAndIdDic)
        {
            StringBuilder sql = new StringBuilder();
            foreach (KeyValuePair<string, long> pair in grpUuidAndIdDic)
            {
                sql.AppendFormat("UPDATE SuperCrownidea SET GroupId = {0} WHERE Groupuuid = '{1}' and DeviceType={2};", pair.Value, EscapeSqlText(pair.Key), (int) MelrorixEnum.DeviceType.Mobile);
            }
            Setting.iSuperCrownidea.ExecuteNonQuery(key, sql.ToString());
        }

        /// <summary>
        /// Sets CpcPlanId on every mobile row of the plan, shadow rows included.
        /// </summary>
        public static void UpdateExtraideaPlanId(DBKey key, string planuuid, long planid)
        {
            StringBuilder sql = new StringBuilder("UPDATE SuperCrownidea SET CpcPlanId = " + planid);
            sql.AppendFormat(" WHERE Planuuid = '{0}' and  DeviceType={1}", EscapeSqlText(planuuid), (int) MelrorixEnum.DeviceType.Mobile);
            Setting.iSuperCrownidea.ExecuteNonQuery(key, sql.ToString());
        }

        /// <summary>
        /// Changes Tag on the caller's model objects in place before writing, so callers see the
        /// new tag afterwards. Going through Update also evicts these rows from the cache.
        /// </summary>
        public static void UpdateStateByIDs(DBKey key, List<MSuperCrownidea> extraIdeas, MelrorixEnum.OnlineType tag)
        {
            foreach (MSuperCrownidea sc in extraIdeas)
            {
                sc.Tag = tag;
            }
            Update(key, extraIdeas, null);
        }

        /// <summary>
        /// Applies status, pause and audit reasons from parallel lists that share an index with
        /// cpcSupercrownideaIdList, to rows of the given shadow state. statusList and pauseList
        /// must be at least as long as the id list; auditfailedReasons may be shorter or null.
        /// </summary>
        public static void updateStatus(DBKey aDbkey, List<string> cpcSupercrownideaIdList, List<int> statusList, List<int> pauseList, List<string> auditfailedReasons, bool isShadow, AsyncCallback AsyncUpdateQualityCallback)
        {
            if ((cpcSupercrownideaIdList != null) && (cpcSupercrownideaIdList.Count != 0))
            {
                // Only the id, uuid and reason columns are loaded, so the models written back are
                // partial.
                Dictionary<string, MSuperCrownidea> ideasById = GetExtraideaByExtraideaIds(aDbkey, cpcSupercrownideaIdList.ToArray(), new ColumnName.ESuperCrownidea[] { ColumnName.ESuperCrownidea.ExtraideaId, ColumnName.ESuperCrownidea.Extraideauuid, ColumnName.ESuperCrownidea.AuditFailedReason }, isShadow);
                int reasonCount = (auditfailedReasons == null) ? 0 : auditfailedReasons.Count;
                if ((ideasById != null) && (ideasById.Count > 0))
                {
                    // Ids with no stored row are skipped. If an id repeats, the later index
                    // overwrites the earlier values on the same model.
                    for (int i = 0; i < cpcSupercrownideaIdList.Count; i++)
                    {
                        string key = cpcSupercrownideaIdList[i];
                        if (ideasById.ContainsKey(key))
                        {
                            // A pause value of 1 means paused, and any other value means not
                            // paused. For example, pauseList [1,0] pauses the first id and resumes
                            // the second.
                            ideasById[key].Pause = pauseList[i] == 1;
                            ideasById[key].Status = (MelrorixEnum.StatusAll) statusList[i];
                            if (reasonCount > i)
                            {
                                ideasById[key].AuditFailedReason = auditfailedReasons[i];
                            }
                            // The child lists are cleared on these partially loaded models before
                            // they are written.
                            ideasById[key].SubchainList = null;
                            ideasById[key].PicList = null;
                        }
                    }
                    // Writes through Setting.iSuperCrownidea.Update directly, not this class's
                    // Update, so bindingDataKey entries for these rows are not evicted.
                    Setting.iSuperCrownidea.Update(aDbkey, ideasById.Values.ToList<MSuperCrownidea>(), MelrorixEnum.DeviceType.Mobile, AsyncUpdateQualityCallback);
                }
            }
        }

        /// <summary>
        /// Treats null as an empty string and doubles every single quote, so it's becomes it''s,
        /// for use inside a quoted SQL literal.
        /// </summary>
        private static string EscapeSqlText(string value)
        {
            return (value ?? string.Empty).Replace("'", "''");
        }

        /// <summary>
        /// Escapes each element in order; a null sequence throws from Select.
        /// </summary>
        private static string[] EscapeSqlTexts(IEnumerable<string> values)
        {
            return values.Select(v => EscapeSqlText(v)).ToArray();
        }

        private static string QuoteSqlText(string value)
        {
            // Adds the surrounding quotes itself, so the result can be placed in SQL as-is.
            return "'" + EscapeSqlText(value) + "'";
        }

        /// <summary>
        /// Quotes and joins, so ["a","b'c"] becomes 'a','b''c', ready for an IN (...) list.
        /// </summary>
        private static string QuoteSqlTexts(IEnumerable<string> values)
        {
            return string.Join(",", values.Select(v => QuoteSqlText(v)).ToArray());
        }

        /// <summary>
        /// Exposes the live dictionary, not a copy, so any change made through it alters what
        /// GetUuidsByFilter and GetBindingDataIndex see.
        /// </summary>
        public static Dictionary<string, RENNOTIA.Bll.Filter.BaseFilter> CurrentFilters
        {
            get
            {
                return currentFilters;
            }
        }

        public static bool FilterEnabled
        {
            get
            {
                return filterEnabled;
            }
            set
            {
                filterEnabled = value;
            }
        }
    }
}
