/*
 * Builds SQL text for searching and filtering several kinds of stored records: plans, groups,
 * keywords, ideas, the extra-idea and crown variants, input styles and their bindings, and shared
 * material rows. Callers fill the public properties and then call Sqlwhere or ShadowSqlwhere with
 * a record type. That method picks one private builder, and the builder reads the shared
 * properties. Every builder follows the same order: a base statement or fragment, optional plan
 * and group filters, an optional text search, then the clauses for the chosen SearchConType.
 * GetOrderSql separately turns OrderColumnList into the body of an ORDER BY list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using RENNOTIA.Model;
using Melrorix.Framework.Database;
using RENNOTIA.Model.Entity;
using RENNOTIA.Model.MelrorixEnum;
using RENNOTIA.BizConstants;

namespace RENNOTIA.Bll.Filter
{
    /// <summary>
    /// Holds the search state that every builder reads: plan and group scope, search text,
    /// exact-match flag, filter mode and sort columns. An instance has no other state, so the same
    /// object can build SQL for different record types one call after another. A builder reads only
    /// the properties it needs, and none of them is changed by building.
    /// </summary>
    public class SearchCondition
    {
        /// <summary>
        /// 计划Uuid
        /// </summary>
        public string Planuuid { get; set; }
        /// <summary>
        /// 组Uuid
        /// </summary>
        public string Groupuuid { get; set; }
        /// <summary>
        /// 是否完全匹配
        /// </summary>
        public bool IsExactSearch { get; set; }
        /// <summary>
        /// 搜索内容
        /// </summary>
        public string SearchText { get; set; }
        /// <summary>
        /// 搜索列
        /// </summary>
        public string[] SearchColumns { get; set; }
        /// <summary>
        /// 搜索模式
        /// </summary>
        public SearchConType SearchConType { get; set; }
        /// <summary>
        /// 排序列
        /// </summary>
        public List<OrderColumn> OrderColumnList { get; set; }
        /// <summary>
        /// 高级搜索对象
        /// </summary>
        public MAdvanceSearch SearchModel { get; set; }
        /// <summary>
        /// 搜索过滤对象
        /// </summary>
        public SearchFilters SearchFilters { get; set; }
        /// <summary>
        /// 页开始索引
        /// </summary>
        public int StartIndex { get; set; }
        /// <summary>
        /// 页大小
        /// </summary>
        public int PageSize { get; set; }

        //提示内容
        string prompt = "请输入搜索内容";

        /// <summary>
        /// Picks the builder for the given record type and returns its SQL text. The results differ
        /// in shape: most types return a complete SELECT of the uuid column, but Plan and the five
        /// material types return only a condition fragment, such as " 1=1 and ...", which the
        /// caller must place after its own WHERE. Keep that in mind when adding a type or changing
        /// what a builder returns. mergedStatus is passed only to the Plan builder, and key only to
        /// the Keyword builder.
        /// </summary>
        public string Sqlwhere(EMAdvanceSearchType type, DBKey key, IncrementMergeStatus mergedStatus)
        {
            // Each case returns at once, so the order of the cases does not matter, and no type
            // reaches more than one builder.
            switch (type)
            {
                case EMAdvanceSearchType.Plan:
                    // Only this branch uses mergedStatus; every other record type ignores it.
                    return GetPlanWheres(mergedStatus);
                case EMAdvanceSearchType.Group:
                    return GetGroupWheres();
                case EMAdvanceSearchType.Keyword:
                    return GetKeywordWheres(key);
                case EMAdvanceSearchType.Idea:
                    return GetIdeaWheres();
                case EMAdvanceSearchType.Extraidea:
                    return GetExtraideaWheres();
                case EMAdvanceSearchType.SuperCrownidea:
                    return GetSuperCrownideaWheres();
                case EMAdvanceSearchType.MobileSuperCrownidea:
                    return GetMobileSuperCrownideaWheres();
                case EMAdvanceSearchType.SuperCrownkeyword:
                    return GetSuperCrownkeywordWheres();
                case EMAdvanceSearchType.MobileSuperCrownkeyword:
                    return GetMobileSuperCrownkeywordWheres();
                case EMAdvanceSearchType.CrownCommonKeyPC:
                    // The pc and mobile crown types share one builder, with the device passed as
                    // an argument; that builder applies the plan and group scope only for pc.
                    return GetCrownCommonKeyWheres(DeviceType.pc);
                case EMAdvanceSearchType.CrownCommonKeyMobile:
                    return GetCrownCommonKeyWheres(DeviceType.mobile);
                case EMAdvanceSearchType.CrownListPC:
                    return GetCrownListWheres(DeviceType.pc);
                case EMAdvanceSearchType.CrownListMobile:
                    return GetCrownListWheres(DeviceType.mobile);
                case EMAdvanceSearchType.InputStyleList:
                    // Input style lists and input style bindings use two separate builders: the
                    // list queries InputStyle alone, while the binding query joins InputStyleBind
                    // to InputStyle.
                    return GetInputStyleListWheres();
                case EMAdvanceSearchType.InputStyleBindList:
                    return GetInputStyleBindListWheres();
                case EMAdvanceSearchType.Subchain:
                    // Subchain, single image, picture text, picture set and big image all end in
                    // GetMaterialStyleWheres, and differ only in the MaterialType values they
                    // allow.
                    return GetSubchainWheres();
                case EMAdvanceSearchType.SingleImage:
                    return GetSingleImageWheres();
                case EMAdvanceSearchType.PicText:
                    return GetPicTextWheres();
                case EMAdvanceSearchType.PicSet:
                    return GetPicSetWheres();
                case EMAdvanceSearchType.BigImage:
                    return GetBigImageWheres();
            }
            // A type with no case here gets the empty string, so callers must be ready for an
            // empty condition or query.
            return "";
        }

        /// <summary>
        /// Doubles each single quote so that the value can sit inside a quoted SQL literal, and
        /// passes null through as null. It is used on the uuid scopes and on exact-match search
        /// text.
        /// </summary>
        private static string EscapeSql(string value)
        {
            // Example: the input O'Neil becomes O''Neil, which the database reads back as O'Neil
            // inside '...'.
            return value == null ? null : value.Replace("'", "''");
        }

        // 获取背投关系的查询条件
        private string GetInputStyleBindListWheres()
        {
            // The join condition between InputStyleBind (b) and InputStyle (s) is written in the
            // WHERE clause, so every later filter is appended with a leading " and". The binding's
            // Tag is exposed as BindTag, and the state filters below test that alias.
            StringBuilder sbSql = new StringBuilder(
                @"select b.rowid as rowid, Binduuid, b.Tag as BindTag from InputStyleBind As b " +
                @"Inner Join InputStyle As s " +
                @"where s.Styleuuid = b.Styleuuid");

            // Only null skips the scope. An empty Planuuid still adds Planuuid='' and then matches
            // only rows whose Planuuid is empty.
            if (Planuuid != null)
            {
                sbSql.Append(" and Planuuid='" + EscapeSql(Planuuid) + "' ");
            }

            if (Groupuuid != null)
            {
                sbSql.Append(" and Groupuuid='" + EscapeSql(Groupuuid) + "' ");
            }

            // Adds the MainTitle/SubTitle text filter to the binding query; it builds the same
            // text as AppendInputStyleListWheres.
            SetSbByTrimSearchText(sbSql);

            // A SearchConType without a case here adds nothing, so the query returns every binding
            // in the scope. For example, the audit modes that GetInputStyleListWheres handles are
            // ignored here.
            switch(SearchConType)
            {
                case SearchConType.ChildDelete:
                    // ChildDelete keeps every row whose tag is neither 0 nor -1, giving " and
                    // BindTag not in (0,-1) ".
                    sbSql.Append(" and BindTag not in (");
                    sbSql.Append("0,");
                    sbSql.Append("-1) ");
                    break;
                case SearchConType.ChildUpload:
                    sbSql.Append(" and BindTag =1");
                    break;
                case SearchConType.ChildModifyAndYes:
                    sbSql.Append(" and BindTag =2");
                    break;
                case SearchConType.childModifyAndNotYer:
                    sbSql.Append(" and BindTag =3");
                    break;
                case SearchConType.InputStylePauseData:
                   // Convert.ToInt16(true) is 1, so this appends " and Pause =1".
                   sbSql.Append(" and Pause =" + Convert.ToInt16(true).ToString());
                   break;
            }

            return sbSql.ToString();
        }

        /// <summary>
        /// Adds a text match on MainTitle or SubTitle when the trimmed search text is non-empty and
        /// is not the placeholder prompt. The two column tests are wrapped in parentheses so that
        /// the OR cannot escape the surrounding AND chain.
        /// </summary>
        private void SetSbByTrimSearchText(StringBuilder sb)
        {
            // A null SearchText becomes "", and surrounding spaces are dropped, so a text of only
            // spaces adds no filter.
            string searchText = SearchText == null ? "" : SearchText.Trim();

            // A text equal to the prompt field's placeholder is treated as no search. Without this
            // check, the placeholder shown in an empty search box would filter out every row.
            if (!string.IsNullOrEmpty(searchText) && searchText != prompt)
            {
                sb.Append(" and (MainTitle ");
                // Exact mode compares with = against the quote-escaped text. Otherwise the text
                // goes through Common.MyTools.SqlFilter and is wrapped as '%text%', so it matches
                // anywhere in the column. For example, "ab" gives  like '%ab%' .
                sb.Append(IsExactSearch ? "='" + EscapeSql(searchText) + "' " : " like '%" + Common.MyTools.SqlFilter(searchText) + "%' ");
                sb.Append(" or SubTitle ");
                sb.Append(IsExactSearch ? "='" + EscapeSql(searchText) + "' " : " like '%" + Common.MyTools.SqlFilter(searchText) + "%' ");
                // Closes the parenthesis opened before MainTitle, which keeps the two ORed tests
                // grouped.
                sb.Append(")");
            }
        }

        // 获取自定义创意样式的查询条件
        private string GetInputStyleListWheres()
        {
            // Only rows with IsShadow = 0 are listed. The leading "1=1" lets every later clause
            // start with " and" whether or not any filter comes before it.
            StringBuilder sbSql = new StringBuilder("select Styleuuid from InputStyle where 1=1 and IsShadow = 0 ");
            // Adds the same MainTitle/SubTitle search as the binding query.
            AppendInputStyleListWheres(sbSql);

            switch (SearchConType)
            {
                case SearchConType.ChildDelete:
                    sbSql.Append(" and Tag not in (");
                    sbSql.Append("0,");
                    sbSql.Append("-1) ");
                    break;
                case SearchConType.ChildUpload:
                    sbSql.Append(" and Tag =1");
                    break;
                case SearchConType.ChildModifyAndYes:
                    sbSql.Append(" and Tag =2");
                    break;
                case SearchConType.childModifyAndNotYer:
                    sbSql.Append(" and Tag =3");
                    break;
                // isNotFormalData matches any LocalState other than 0.
                case SearchConType.isNotFormalData:
                    sbSql.Append(" and LocalState <>0");
                    break;
                // The three audit modes each pair a Status value (102, 103 or 104) with Tag <> 1,
                // so rows tagged 1 are left out of every audit view.
                case SearchConType.notAuditData:
                    sbSql.Append(" and Tag <>1");
                    sbSql.Append(" and Status =102");
                    break;
                case SearchConType.isNotPassDataa:
                    sbSql.Append(" and Status =103");
                    sbSql.Append(" and Tag <>1");
                    break;
                case SearchConType.auditPassData:
                    sbSql.Append(" and Status =104");
                    sbSql.Append(" and Tag <>1");
                    break;
            }

            return sbSql.ToString();
        }

        /// <summary>
        /// Produces the same MainTitle/SubTitle clause as SetSbByTrimSearchText; a change to one
        /// should be made to both, or the style list and binding searches will differ.
        /// </summary>
        private void AppendInputStyleListWheres(StringBuilder sb)
        {
            string searchText = SearchText == null ? "" : SearchText.Trim();

            if (!string.IsNullOrEmpty(searchText) && searchText != prompt)
            {
                sb.Append(" and (MainTitle ");
                sb.Append(IsExactSearch ? "='" + EscapeSql(searchText) + "' " : " like '%" + Common.MyTools.SqlFilter(searchText) + "%' ");
                sb.Append(" or SubTitle ");
                sb.Append(IsExactSearch ? "='" + EscapeSql(searchText) + "' " : " like '%" + Common.MyTools.SqlFilter(searchText) + "%' ");
                sb.Append(")");
            }
        }

        /// <summary>
        /// Covers only Idea, Extraidea and SuperCrownidea, and calls the same builders Sqlwhere
        /// uses for them, so the SQL is identical for those types. Every other type returns "".
        /// </summary>
        public string ShadowSqlwhere(EMAdvanceSearchType type, DBKey key)
        {
            switch (type)
            {
                case EMAdvanceSearchType.Idea:
                    return GetIdeaWheres();
                case EMAdvanceSearchType.Extraidea:
                    return GetExtraideaWheres();
                case EMAdvanceSearchType.SuperCrownidea:
                    return GetSuperCrownideaWheres();
            }
            // The key argument plays no part in any branch.
            return "";
            
        }

        /// <summary>
        /// Returns a condition fragment for the plan table, not a full SELECT. The caller supplies
        /// the SELECT and the WHERE keyword.
        /// </summary>
        private string GetPlanWheres(IncrementMergeStatus mergedStatus)
        {
            // The fragment starts with " 1=1 " so that every appended clause can begin with "
            // and".
            StringBuilder sbSql = new StringBuilder(" 1=1 ");
            if (Planuuid != null)
            {
                sbSql.Append(" and Planuuid='" + EscapeSql(Planuuid) + "' ");
            }

            // Plans are searched only by CpcPlanName, using the same trim, placeholder and
            // exact/like rules as the other builders.
            string searchText = SearchText == null ? "" : SearchText.Trim();
            if (!string.IsNullOrEmpty(searchText) && searchText != prompt)
            {
                sbSql.Append(" and CpcPlanName ");
                sbSql.Append(IsExactSearch ? "='" + EscapeSql(searchText) + "' " : " like '%" + Common.MyTools.SqlFilter(searchText) + "%' ");
            }

            // The merge-state clauses come before the SearchConType clauses. Both are ANDed
            // together, so a mode such as ChildUpload (Tag = 1) combined with MergedOnesDelete
            // (Tag = 0) can match no rows.
            SetIMergeState(sbSql, mergedStatus);

            // Plan-specific SearchConType handling lives in AppendPlanWheresSb.
            AppendPlanWheresSb(sbSql);
            return sbSql.ToString();
        }

        /// <summary>
        /// Appends the plan table's clauses for SearchConType. The not-audited mode pairs Status =
        /// 11 with Tag &lt;&gt; 1. The pause mode appends " and Pause=1", because
        /// Convert.ToInt16(true) is 1.
        /// </summary>
        void AppendPlanWheresSb(StringBuilder sb)
        {
            switch (SearchConType)
            {
                case SearchConType.ChildDelete:
                    sb.Append(" and Tag not in (");
                    sb.Append("0,");
                    sb.Append("-1) ");
                    break;
                case SearchConType.ChildUpload:
                    sb.Append(" and Tag =1");
                    break;
                case SearchConType.ChildModifyAndYes:
                    sb.Append(" and Tag =2");
                    break;
                case SearchConType.childModifyAndNotYer:
                    sb.Append(" and Tag =3");
                    break;
                case SearchConType.isNotFormalData:
                    sb.Append(" and LocalState <>0");
                    break;
                case SearchConType.notAuditData:
                    sb.Append(" and Tag <>1");
                    sb.Append(" and Status=11");
                    break;
                case SearchConType.PlanPauseData:
                    sb.Append(" and Pause=" + Convert.ToInt16(true).ToString());
                    break;
                case SearchConType.WordEmetyPlan:
                // WordEmetyPlan and IdeaEmetyPlan both select plans that have no group row at all.
                // For example, a plan with one group that has no keywords is still left out.
                case SearchConType.IdeaEmetyPlan:
                    sb.Append(" and Planuuid not in (select [Group].Planuuid from [Group])");
                    break;
            }
        }

        /// <summary>
        /// Adds IsMerged and Tag tests for three merge states; any other IncrementMergeStatus value
        /// adds nothing. MergedOnesDelete wants merged rows with Tag = 0, while the two list states
        /// want Tag != 0, either merged or not.
        /// </summary>
        private void SetIMergeState(StringBuilder sb,IncrementMergeStatus mergedStatus)
        {
            // The true and false in these clauses are SQL literals written into the text. They do
            // not come from C# values.
            switch (mergedStatus)
            {
                case IncrementMergeStatus.MergedOnesDelete:
                    sb.Append(" and IsMerged = true and Tag = 0");
                    break;
                case IncrementMergeStatus.NotMergedList:
                    sb.Append(" and IsMerged = false and Tag != 0");
                    break;
                case IncrementMergeStatus.MergedList:
                    sb.Append(" and IsMerged = true and Tag != 0");
                    break;
            }
        }

        /// <summary>
        /// Returns a full query of group uuids, scoped by plan and group when those are set,
        /// searched by GroupName, and narrowed by SearchConType.
        /// </summary>
        private string GetGroupWheres()
        {
            // The table name [group] is bracketed because GROUP is an SQL keyword.
            StringBuilder sbSql = new StringBuilder("select Groupuuid from [group] where 1=1 ");
            if (Planuuid != null)
            {
                sbSql.Append(" and Planuuid='" + EscapeSql(Planuuid) + "' ");
            }

            if (Groupuuid != null)
            {
                sbSql.Append(" and Groupuuid='" + EscapeSql(Groupuuid) + "' ");
            }

            // Same trim and placeholder rules as the other builders. Only GroupName is searched.
            string searchText = SearchText == null ? "" : SearchText.Trim();
            if (!string.IsNullOrEmpty(searchText) && searchText != prompt)
            {
                sbSql.Append(" and GroupName ");
                sbSql.Append(IsExactSearch ? "='" + EscapeSql(searchText) + "' " : " like '%" + Common.MyTools.SqlFilter(searchText) + "%' ");
            }

            // The audit-pending mode here uses Status=21, and the pause mode appends " and
            // Pause=1".
            switch (SearchConType)
            {
                case SearchConType.ChildDelete:
                    sbSql.Append(" and Tag not in (");
                    sbSql.Append("0,");
                    sbSql.Append("-1) ");
                    break;
                case SearchConType.ChildUpload:
                    sbSql.Append(" and Tag =1");
                    break;
                case SearchConType.ChildModifyAndYes:
                    sbSql.Append(" and Tag =2");
                    break;
                case SearchConType.childModifyAndNotYer:
                    sbSql.Append(" and Tag =3");
                    break;
                case SearchConType.isNotFormalData:
                    sbSql.Append(" and LocalState <>0");
                    break;
                case SearchConType.notAuditData:
                    sbSql.Append(" and Tag <>1");
                    sbSql.Append(" and Status=21");
                    break;                
                case SearchConType.GroupPauseData:
                    sbSql.Append(" and Pause="+Convert.ToInt16(true).ToString());
                    break;
                // Keeps groups that are not in the intersection of groups with ideas and groups
                // with keywords. That is, it keeps a group that lacks ideas or lacks keywords.
                // Example: a group with keywords but no idea is kept, and a group with both is
                // dropped.
                case SearchConType.IdeaKeywodEmetyGroup:
                case SearchConType.IdeaEmetyPlan:
                    sbSql.Append(" and Groupuuid not in (select [Idea].Groupuuid from [Idea] INTERSECT select [Keyword].Groupuuid from [Keyword])");
                    break;
                // These two modes test only one child table each: a group with no keyword row, or
                // a group with no idea row.
                case SearchConType.KeywordEmetyGroup:
                    sbSql.Append(" and Groupuuid not in (select [Keyword].Groupuuid from [Keyword])");
                    break;
                case SearchConType.IdeaEmetyGroup:
                    sbSql.Append(" and Groupuuid not in (select [Idea].Groupuuid from [Idea])");
                    break;
            }

            return sbSql.ToString();

        }

        /// <summary>
        /// Builds the keyword uuid query from two separate builders. The FROM part can gain joins
        /// and the WHERE part gains filters, and they are joined only at the end.
        /// </summary>
        private string GetKeywordWheres(DBKey key)
        {
            StringBuilder selectSql = new StringBuilder("select Keyworduuid from keyword k");
            // The WHERE part starts with "1=1" so that every filter begins with " and". It is
            // appended after any join text added to the FROM part.
            StringBuilder whereSql = new StringBuilder(" where 1=1 ");
            if (Planuuid != null)
            {
                whereSql.Append(" and k.Planuuid='" + EscapeSql(Planuuid) + "' ");
            }

            if (Groupuuid != null)
            {
                whereSql.Append(" and k.Groupuuid='" + EscapeSql(Groupuuid) + "' ");
            }

            // A keyword matches when the text is found in its cpc, VisitUrl or MobileVisitUrl
            // column. The three tests are ORed inside one pair of parentheses.
            string searchText = SearchText == null ? "" : SearchText.Trim();
            if (!string.IsNullOrEmpty(searchText) && searchText != prompt)
            {
                whereSql.Append(" and (k.cpc ");
                whereSql.Append(IsExactSearch ? "='" + EscapeSql(searchText) + "' " : " like '%" + Common.MyTools.SqlFilter(searchText) + "%' ");
                whereSql.Append("or k.VisitUrl ");
                whereSql.Append(IsExactSearch ? "='" + EscapeSql(searchText) + "' " : " like '%" + Common.MyTools.SqlFilter(searchText) + "%' ");
                whereSql.Append("or k.MobileVisitUrl ");
                whereSql.Append(IsExactSearch ? "='" + EscapeSql(searchText) + "' " : " like '%" + Common.MyTools.SqlFilter(searchText) + "%' ");
                whereSql.Append(")");
            }

            // Audit and state modes use their own Status values (35, 33, 31, 34, 37, 36), each
            // with Tag <> 1. ExistRepeatWordData adds nothing.
            switch (SearchConType)
            {
                case SearchConType.ChildDelete:
                    whereSql.Append(" and k.Tag not in (");
                    whereSql.Append("0,");
                    whereSql.Append("-1) ");
                    break;
                case SearchConType.ChildUpload:
                    whereSql.Append(" and Tag =1");
                    break;
                case SearchConType.ChildModifyAndYes:
                    whereSql.Append(" and Tag =2");
                    break;
                case SearchConType.childModifyAndNotYer:
                    whereSql.Append(" and Tag =3");
                    break;
                case SearchConType.isNotFormalData:
                    whereSql.Append(" and k.LocalState <>0");
                    break;
                case SearchConType.isOnlyHaveIdeaGroup:
                    selectSql.Append(" inner join [plan] p on k.planuuid=p.planuuid " +
                                     "inner join [group] g on g.groupuuid=k.groupuuid ");
                    if (SearchModel.Delete)
                    {
                        whereSql.Append(" and p.Tag<>3");
                        whereSql.Append(" and g.Tag<>3");
                    }

                    if (SearchModel.Pause)
                    {
                        whereSql.Append(" and k.Pause<>" + Common.MyTools.MyToInt32(true).ToString());
                        whereSql.Append(" and p.Pause<>" + Common.MyTools.MyToInt32(true).ToString());
                        whereSql.Append(" and g.Pause<>" + Common.MyTools.MyToInt32(true).ToString());
                    }

                    throw new Exception("修改方法");
                case SearchConType.notAuditData:
                    whereSql.Append(" and Tag <>1");
                    whereSql.Append(" and Status=35");
                    break;
                case SearchConType.KeywordPauseData:
                    whereSql.Append(" and Pause=" + Convert.ToInt16(true).ToString());
                    break;
                case SearchConType.AuditNotThroughData:
                    whereSql.Append(" and Status=33");
                    whereSql.Append(" and Tag <>1");
                    break;
                case SearchConType.AuditingData:
                    whereSql.Append(" and Status=31");
                    whereSql.Append(" and Tag <>1");
                    break;
                case SearchConType.notAccounTecnologySubmissionData:
                    whereSql.Append(" and Status=34");
                    whereSql.Append(" and Tag<>1");
                    break;
                case SearchConType.OutBusinessData:
                    whereSql.Append(" and Status=37");
                    whereSql.Append(" and Tag<>1");
                    break;
                case SearchConType.isNotPassDataa:
                    whereSql.Append(" and Status=36");
                    whereSql.Append(" and Tag<>1");
                    break;
                case SearchConType.ExistRepeatWordData:
                    break;
            }

            // The FROM part (with any joins) is followed by the WHERE part, giving for example
            // "select Keyworduuid from keyword k where 1=1  and k.Planuuid='p1' ".
            return selectSql.Append(whereSql.ToString()).ToString();
        }

        /// <summary>
        /// Returns idea uuids in the plan and group scope. The text is searched across the title,
        /// both descriptions, and the pc and mobile visit and show URLs.
        /// </summary>
        private string GetIdeaWheres()
        {
            // As in the other builders, "1=1" lets the optional filters all start with " and".
            StringBuilder sbSql = new StringBuilder("select Ideauuid from idea where 1=1 ");
            
            if (Planuuid != null)
            {
                sbSql.Append(" and Planuuid='" + EscapeSql(Planuuid) + "' ");
            }

            if (Groupuuid != null)
            {

                sbSql.Append(" and Groupuuid='" + EscapeSql(Groupuuid) + "' ");
            }

            // Same trim and placeholder handling as the other builders. In exact mode each of the
            // seven columns is compared with = to the escaped text.
            string searchText = SearchText == null ? "" : SearchText.Trim();
            if (!string.IsNullOrEmpty(searchText) && searchText != prompt)
            {
                // The seven column tests are ORed inside one pair of parentheses, so the search is
                // a single AND term next to the scope filters.
                sbSql.Append(" and (Title ");
                sbSql.Append(IsExactSearch ? "='" + EscapeSql(searchText) + "' " : " like '%" + Common.MyTools.SqlFilter(searchText) + "%' ");
                sbSql.Append(" or Description1 ");
                sbSql.Append(IsExactSearch ? "='" + EscapeSql(searchText) + "' " : " like '%" + Common.MyTools.SqlFilter(searchText) + "%' ");
                sbSql.Append(" or Description2 ");
                sbSql.Append(IsExactSearch ? "='" + EscapeSql(searchText) + "' " : " like '%" + Common.MyTools.SqlFilter(searchText) + "%' ");
                sbSql.Append(" or VisitUrl ");
                sbSql.Append(IsExactSearch ? "='" + EscapeSql(searchText) + "' " : " like '%" + Common.MyTools.SqlFilter(searchText) + "%' ");
                sbSql.Append(" or MobileVisitUrl ");
                sbSql.Append(IsExactSearch ? "='" + EscapeSql(searchText) + "' " : " like '%" + Common.MyTools.SqlFilter(searchText) + "%' ");
                sbSql.Append(" or ShowUrl ");
                sbSql.Append(IsExactSearch ? "='" + EscapeSql(searchText) + "' " : " like '%" + Common.MyTools.SqlFilter(searchText) + "%' ");
                sbSql.Append(" or MobileShowUrl ");
                sbSql.Append(IsExactSearch ? "='" + EscapeSql(searchText) + "' " : " like '%" + Common.MyTools.SqlFilter(searchText) + "%' ");

                sbSql.Append(")");
            }

            switch (SearchConType)
            {
                case SearchConType.ChildDelete:
                    sbSql.Append(" and Tag not in (");
                    sbSql.Append("0,");
                    sbSql.Append("-1) ");
                    break;
                case SearchConType.ChildUpload:
                    sbSql.Append(" and Tag =1");
                    break;
                case SearchConType.ChildModifyAndYes:
                    sbSql.Append(" and Tag =2");
                    break;
                case SearchConType.childModifyAndNotYer:
                    sbSql.Append(" and Tag =3");
                    break;
                case SearchConType.isNotFormalData:
                    sbSql.Append(" and LocalState <>0");
                    break;
                // Keeps ideas where none of the title and two descriptions contains a '{' followed
                // later by a '}'. In LIKE, '%{%}%' matches any text with that pair, such as "Buy
                // {word} now".
                case SearchConType.ideaHasDynamicWord:
                    sbSql.Append(" and title not like '%{%}%' ");
                    sbSql.Append(" and Description1 not like '%{%}%' ");
                    sbSql.Append(" and Description2 not like '%{%}%' ");
                    break;
                case SearchConType.notAuditData:
                    sbSql.Append(" and Tag <>1");
                    sbSql.Append(" and Status=44");
                    break;
                case SearchConType.IdeaPauseData:
                    sbSql.Append(" and Pause=" + Convert.ToInt16(true).ToString());
                    break;
                // The parentheses make Tag <> 1 apply whether Status or ShadowStatus equals 43.
                // Without them, the OR would bind to the rest of the chain.
                case SearchConType.notaccounTecHnologySubmissionData:
                    sbSql.Append(" and (Status=43");
                    sbSql.Append(" or ShadowStatus=43)");
                    sbSql.Append(" and Tag <>1");
                    break;
                // Same shape as the case above, with the value 41 for either status column.
                case SearchConType.notAuditNotThroughData:
                    sbSql.Append(" and (Status=41 or ShadowStatus=41)");
                    sbSql.Append(" and Tag <>1");
                    break;
                // These two modes add no clause, so they return the ideas selected by scope and
                // search alone.
                case SearchConType.notAcconTecnologySubmissionData:
                    break;
                case SearchConType.mobileImasgeSizeError:
                    break;
            }

            return sbSql.ToString();
        }

        /// <summary>
        /// Returns distinct extra-idea uuids. The text search looks into the subchain and picture
        /// child tables rather than into the extra-idea row itself.
        /// </summary>
        private string GetExtraideaWheres()
        {
            // DISTINCT is kept on the outer select, and the subqueries below also use DISTINCT.
            // The result is one uuid per extra idea.
            StringBuilder sbSql = new StringBuilder("SELECT distinct ei.Extraideauuid FROM [Extraidea] ei where 1=1 ");
            if (Planuuid != null)
            {
                sbSql.Append(" and ei.Planuuid='" + EscapeSql(Planuuid) + "' ");
            }

            if (Groupuuid != null)
            {
                sbSql.Append(" and ei.Groupuuid='" + EscapeSql(Groupuuid) + "' ");
            }

            string searchText = SearchText == null ? "" : SearchText.Trim();
            if (!string.IsNullOrEmpty(searchText) && searchText != prompt)
            {
                // An extra idea matches if any of its subchains has the text in its name or url,
                // or any of its pictures has it in picurl. The three IN subqueries are ORed inside
                // one outer parenthesis.
                sbSql.Append(" and (ei.Extraideauuid in (SELECT DISTINCT Extraideauuid FROM ExtraideaSubchain where name ");
                // Both branches close the subquery's parenthesis. Exact mode puts it after the
                // quoted value, as in ='x' ), while like mode puts it after the pattern.
                sbSql.Append(IsExactSearch ? "='" + EscapeSql(searchText) + "' )" : " like '%" + Common.MyTools.SqlFilter(searchText) + "%') ");
                sbSql.Append(" or ei.Extraideauuid in (SELECT DISTINCT Extraideauuid FROM ExtraideaSubchain where url ");
                sbSql.Append(IsExactSearch ? "='" + EscapeSql(searchText) + "' )" : " like '%" + Common.MyTools.SqlFilter(searchText) + "%') ");

                sbSql.Append(" or ei.Extraideauuid in (SELECT DISTINCT Extraideauuid FROM ExtraideaPic where picurl ");
                sbSql.Append(IsExactSearch ? "='" + EscapeSql(searchText) + "' )" : " like '%" + Common.MyTools.SqlFilter(searchText) + "%') ");
                
                sbSql.Append(")");
            }

            // State and pause modes work as in the other builders. The audit modes test the
            // picture and subchain status columns instead of one Status column.
            switch (SearchConType)
            {
                case SearchConType.ChildDelete:
                    sbSql.Append(" and ei.Tag not in (");
                    sbSql.Append("0,");
                    sbSql.Append("-1) ");
                    break;
                case SearchConType.ChildUpload:
                    sbSql.Append(" and Tag =1");
                    break;
                case SearchConType.ChildModifyAndYes:
                    sbSql.Append(" and Tag =2");
                    break;
                case SearchConType.childModifyAndNotYer:
                    sbSql.Append(" and Tag =3");
                    break;
                case SearchConType.isNotFormalData:
                    sbSql.Append(" and ei.LocalState <>0");
                    break;
                // Matches when any of the four status columns (PicStatus or ShadowPicStatus = 62,
                // SubchainStatus or ShadowSubchainStatus = 52) fits. The ORs are grouped so that
                // Tag <> 1 applies to all of them.
                case SearchConType.notAudit_Audit:
                    sbSql.Append(" and (PicStatus=62");
                    sbSql.Append(" or SubchainStatus=52");
                    sbSql.Append(" or ShadowPicStatus=62");
                    sbSql.Append(" or ShadowSubchainStatus=52)");
                    sbSql.Append(" and Tag <>1");
                    break;
                // Same grouping as the case above, with the values 61 and 51.
                case SearchConType.notAditNotPass:
                    sbSql.Append(" and (PicStatus=61");
                    sbSql.Append(" or SubchainStatus=51");
                    sbSql.Append(" or ShadowPicStatus=61");
                    sbSql.Append(" or ShadowSubchainStatus=51)");
                    sbSql.Append(" and Tag <>1");
                    break;
                // Unlike the two modes above, this one needs both PicStatus = 63 and
                // SubchainStatus = 53 at the same time.
                case SearchConType.notAuditNotThrough:
                    sbSql.Append(" and Tag <>1");
                    sbSql.Append(" and PicStatus=63");
                    sbSql.Append(" and SubchainStatus=53");
                    break;
                case SearchConType.ExtraideaPauseData:
                    sbSql.Append(" and Pause=" + Convert.ToInt16(true).ToString());
                    break;
            }

            return sbSql.ToString();
        }

        /// <summary>
        /// Lists pc super-crown ideas that are not shadow rows, with the same scope and the same
        /// subchain/picture text search as extra ideas, but against the SuperCrownidea tables.
        /// </summary>
        private string GetSuperCrownideaWheres()
        {
            // The enum's integer value is concatenated straight into the SQL, so the query
            // compares DeviceType to a number.
            StringBuilder sbSql = new StringBuilder("SELECT distinct ei.Extraideauuid FROM [SuperCrownidea] ei where DeviceType="+(int)DeviceType.pc);
            // IsShadow = 0 is fixed here, which keeps shadow rows out of this query in every mode.
            sbSql.Append(" and  IsShadow = 0 ");
            if (Planuuid != null)
            {
                sbSql.Append(" and ei.Planuuid='" + EscapeSql(Planuuid) + "' ");
            }

            if (Groupuuid != null)
            {
                sbSql.Append(" and ei.Groupuuid='" + EscapeSql(Groupuuid) + "' ");
            }

            string searchText = SearchText == null ? "" : SearchText.Trim();
            if (!string.IsNullOrEmpty(searchText) && searchText != prompt)
            {
                sbSql.Append(" and (ei.Extraideauuid in (SELECT DISTINCT Extraideauuid FROM SuperCrownideaSubchain where name ");
                sbSql.Append(IsExactSearch ? "='" + EscapeSql(searchText) + "' )" : " like '%" + Common.MyTools.SqlFilter(searchText) + "%') ");
                sbSql.Append(" or ei.Extraideauuid in (SELECT DISTINCT Extraideauuid FROM SuperCrownideaSubchain where url ");
                sbSql.Append(IsExactSearch ? "='" + EscapeSql(searchText) + "' )" : " like '%" + Common.MyTools.SqlFilter(searchText) + "%') ");

                sbSql.Append(" or ei.Extraideauuid in (SELECT DISTINCT Extraideauuid FROM SuperCrownideaPic where picurl ");
                sbSql.Append(IsExactSearch ? "='" + EscapeSql(searchText) + "' )" : " like '%" + Common.MyTools.SqlFilter(searchText) + "%') ");

                sbSql.Append(")");
            }

            switch (SearchConType)
            {
                case SearchConType.ChildDelete:
                    sbSql.Append(" and ei.Tag not in (");
                    sbSql.Append("0,");
                    sbSql.Append("-1) ");
                    break;
                case SearchConType.ChildUpload:
                    sbSql.Append(" and Tag =1");
                    break;
                case SearchConType.ChildModifyAndYes:
                    sbSql.Append(" and Tag =2");
                    break;
                case SearchConType.childModifyAndNotYer:
                    sbSql.Append(" and Tag =3");
                    break;
                case SearchConType.isNotFormalData:
                    sbSql.Append(" and ei.LocalState <>0");
                    break;
                // The super-crown audit modes use single Status values 72, 71 and 73, each with
                // Tag <> 1.
                case SearchConType.notAudit_Audit:
                    sbSql.Append(" and (Status=72");
                    sbSql.Append(") and Tag <>1");
                    break;
                case SearchConType.notAdit_NotThrough:
                    sbSql.Append(" and (Status=71");
                    sbSql.Append(") and Tag <>1");
                    break;
                case SearchConType.notAudit_NoAudit:
                    sbSql.Append(" and Tag <>1");
                    sbSql.Append(" and Status=73");
                    break;
                case SearchConType.ExtraideaPauseData:
                    sbSql.Append(" and Pause=" + Convert.ToInt16(true).ToString());
                    break;
            }

            return sbSql.ToString();
        }

        /// <summary>
        /// Builds the same query as the pc builder but with the mobile DeviceType value, and moves
        /// the SearchConType clauses into AppendMobileSuperCrownideaWheres.
        /// </summary>
        private string GetMobileSuperCrownideaWheres()
        {
            StringBuilder sbSql = new StringBuilder("SELECT distinct ei.Extraideauuid FROM [SuperCrownidea] ei where DeviceType=" + (int)DeviceType.mobile);
            sbSql.Append(" and  IsShadow = 0 ");
            if (Planuuid != null)
            {
                sbSql.Append(" and ei.Planuuid='" + EscapeSql(Planuuid) + "' ");
            }

            if (Groupuuid != null)
            {
                sbSql.Append(" and ei.Groupuuid='" + EscapeSql(Groupuuid) + "' ");
            }

            string searchText = SearchText == null ? "" : SearchText.Trim();
            if (!string.IsNullOrEmpty(searchText) && searchText != prompt)
            {
                sbSql.Append(" and (ei.Extraideauuid in (SELECT DISTINCT Extraideauuid FROM SuperCrownideaSubchain where name ");
                sbSql.Append(IsExactSearch ? "='" + EscapeSql(searchText) + "' )" : " like '%" + Common.MyTools.SqlFilter(searchText) + "%') ");
                sbSql.Append(" or ei.Extraideauuid in (SELECT DISTINCT Extraideauuid FROM SuperCrownideaSubchain where url ");
                sbSql.Append(IsExactSearch ? "='" + EscapeSql(searchText) + "' )" : " like '%" + Common.MyTools.SqlFilter(searchText) + "%') ");

                sbSql.Append(" or ei.Extraideauuid in (SELECT DISTINCT Extraideauuid FROM SuperCrownideaPic where picurl ");
                sbSql.Append(IsExactSearch ? "='" + EscapeSql(searchText) + "' )" : " like '%" + Common.MyTools.SqlFilter(searchText) + "%') ");

                sbSql.Append(")");
            }

            // The mode clauses must be appended after the search clause so that they join the same
            // AND chain.
            AppendMobileSuperCrownideaWheres(sbSql);
            return sbSql.ToString();
        }

        /// <summary>
        /// Appends the same clauses as the switch in GetSuperCrownideaWheres. Keep the two in step,
        /// or the pc and mobile results will differ for the same mode.
        /// </summary>
        private void AppendMobileSuperCrownideaWheres(StringBuilder sb)
        {
             switch (SearchConType)
             {
                 case SearchConType.ChildDelete:
                    sb.Append(" and ei.Tag not in (");
                    sb.Append("0,");
                    sb.Append("-1) ");
                    break;
                 case SearchConType.ChildUpload:
                    sb.Append(" and Tag =1");
                    break;
                case SearchConType.ChildModifyAndYes:
                    sb.Append(" and Tag =2");
                    break;
                case SearchConType.childModifyAndNotYer:
                    sb.Append(" and Tag =3");
                    break;
                case SearchConType.isNotFormalData:
                    sb.Append(" and ei.LocalState <>0");
                    break;
                case SearchConType.notAudit_Audit:
                    sb.Append(" and (Status=72");
                    sb.Append(") and Tag <>1");
                    break;
                case SearchConType.notAdit_NotThrough:
                    sb.Append(" and (Status=71");
                    sb.Append(") and Tag <>1");
                    break;
                case SearchConType.notAudit_NoAudit:
                    sb.Append(" and Tag <>1");
                    sb.Append(" and Status=73");
                    break;
                case SearchConType.ExtraideaPauseData:
                    sb.Append(" and Pause=" + Convert.ToInt16(true).ToString());
                    break;
             }
        }

        /// <summary>
        /// Lists pc super-crown keywords in scope. The text is searched only in the cpc column.
        /// </summary>
        private string GetSuperCrownkeywordWheres()
        {
            // All filters are appended to this one builder after "DeviceType=<number>", so each
            // starts with " and".
            StringBuilder selectSql = new StringBuilder("SELECT distinct k.Keyworduuid FROM [SuperCrownKeyword] k where DeviceType=" + (int)DeviceType.pc);
            if (Planuuid != null)
            {
                selectSql.Append(" and k.Planuuid='" + EscapeSql(Planuuid) + "' ");
            }

            if (Groupuuid != null)
            {
                selectSql.Append(" and k.Groupuuid='" + EscapeSql(Groupuuid) + "' ");
            }

            string searchText = SearchText == null ? "" : SearchText.Trim();
            // Same trim and placeholder handling as the other builders, with the single cpc test
            // in parentheses.
            if (!string.IsNullOrEmpty(searchText) && searchText != prompt)
            {
                selectSql.Append(" and (k.cpc ");
                selectSql.Append(IsExactSearch ? "='" + EscapeSql(searchText) + "' " : " like '%" + Common.MyTools.SqlFilter(searchText) + "%' ");
                selectSql.Append(")");
            }

            // The mode clauses come from AppendSuperCrownkeywordWheres.
            AppendSuperCrownkeywordWheres(selectSql);
            return selectSql.ToString();
        }

        /// <summary>
        /// Super-crown keywords use the Status values 83, 84 and 81. The pause mode here is
        /// KeywordPauseData, not ExtraideaPauseData.
        /// </summary>
        private void AppendSuperCrownkeywordWheres(StringBuilder sb)
        {
            switch (SearchConType)
            {
                case SearchConType.ChildDelete:
                    sb.Append(" and k.Tag not in (");
                    sb.Append("0,");
                    sb.Append("-1) ");
                    break;
                case SearchConType.ChildUpload:
                    sb.Append(" and Tag =1");
                    break;
                case SearchConType.ChildModifyAndYes:
                    sb.Append(" and Tag =2");
                    break;
                case SearchConType.childModifyAndNotYer:
                    sb.Append(" and Tag =3");
                    break;
                case SearchConType.isNotFormalData:
                    sb.Append(" and k.LocalState <>0");
                    break;
                // Tag <> 1 is placed outside the parentheses, so it is a separate AND term next to
                // the status test.
                case SearchConType.notAudit_Audit:
                    sb.Append(" and (Status=83");
                    sb.Append(") and Tag <>1");
                    break;
                case SearchConType.notAudit_NotThrough:
                    sb.Append(" and (Status=84");
                    sb.Append(") and Tag <>1");
                    break;
                case SearchConType.notAudit_NoAudit:
                    sb.Append(" and Tag <>1");
                    sb.Append(" and Status=81");
                    break;
                case SearchConType.KeywordPauseData:
                    sb.Append(" and Pause=" + Convert.ToInt16(true).ToString());
                    break;
            }
        }

        /// <summary>
        /// The mobile counterpart of GetSuperCrownkeywordWheres. Only the DeviceType value in the
        /// base text differs.
        /// </summary>
        private string GetMobileSuperCrownkeywordWheres()
        {
            StringBuilder selectSql = new StringBuilder("SELECT distinct k.Keyworduuid FROM [SuperCrownKeyword] k where DeviceType=" + (int)DeviceType.mobile);
            if (Planuuid != null)
            {
                selectSql.Append(" and k.Planuuid='" + EscapeSql(Planuuid) + "' ");
            }

            if (Groupuuid != null)
            {
                selectSql.Append(" and k.Groupuuid='" + EscapeSql(Groupuuid) + "' ");
            }

            string searchText = SearchText == null ? "" : SearchText.Trim();
            if (!string.IsNullOrEmpty(searchText) && searchText != prompt)
            {
                selectSql.Append(" and (k.cpc ");
                selectSql.Append(IsExactSearch ? "='" + EscapeSql(searchText) + "' " : " like '%" + Common.MyTools.SqlFilter(searchText) + "%' ");
                selectSql.Append(")");
            }

            // Appends the same mode clauses as the pc keyword builder.
            AppendMobileSuperCrownkeywordWheres(selectSql);
            return selectSql.ToString();
        }

        /// <summary>
        /// Has the same cases and values as AppendSuperCrownkeywordWheres; changes to one should be
        /// made to both.
        /// </summary>
        private void AppendMobileSuperCrownkeywordWheres(StringBuilder sb)
        {
            switch (SearchConType)
            {
                case SearchConType.ChildDelete:
                    sb.Append(" and k.Tag not in (");
                    sb.Append("0,");
                    sb.Append("-1) ");
                    break;
                case SearchConType.ChildUpload:
                    sb.Append(" and Tag =1");
                    break;
                case SearchConType.ChildModifyAndYes:
                    sb.Append(" and Tag =2");
                    break;
                case SearchConType.childModifyAndNotYer:
                    sb.Append(" and Tag =3");
                    break;
                case SearchConType.isNotFormalData:
                    sb.Append(" and k.LocalState <>0");
                    break;
                case SearchConType.notAudit_Audit:
                    sb.Append(" and (Status=83");
                    sb.Append(") and Tag <>1");
                    break;
                case SearchConType.notAudit_NotThrough:
                    sb.Append(" and (Status=84");
                    sb.Append(") and Tag <>1");
                    break;
                case SearchConType.notAudit_NoAudit:
                    sb.Append(" and Tag <>1");
                    sb.Append(" and Status=81");
                    break;
                case SearchConType.KeywordPauseData:
                    sb.Append(" and Pause=" + Convert.ToInt16(true).ToString());
                    break;
            }
        }

        /// <summary>
        /// Lists non-shadow CrownCommonKey uuids for one device. The text is searched through the
        /// subchain name/url and picture url child tables.
        /// </summary>
        private string GetCrownCommonKeyWheres(DeviceType deviceType)
        {
            StringBuilder sbSql = new StringBuilder("SELECT distinct c.Extraideauuid FROM [CrownCommonKey] c where DeviceType=" + (int)deviceType);
            sbSql.Append(" and  IsShadow = 0 ");
            // The plan and group scope is applied only for pc. With DeviceType.mobile, Planuuid
            // and Groupuuid are ignored even when set, so a mobile query covers every plan and
            // group.
            if (Planuuid != null && deviceType == DeviceType.pc)
            {
                sbSql.Append(" and c.Planuuid='" + EscapeSql(Planuuid) + "' ");
            }

            if (Groupuuid != null && deviceType == DeviceType.pc)
            {
                sbSql.Append(" and c.Groupuuid='" + EscapeSql(Groupuuid) + "' ");
            }

            // The search uses the CrownCommonKeySubchain and CrownCommonKeyPic tables, with the
            // same exact/like rules as the other builders.
            string searchText = SearchText == null ? "" : SearchText.Trim();
            if (!string.IsNullOrEmpty(searchText) && searchText != prompt)
            {
                sbSql.Append(" and (c.Extraideauuid in (SELECT DISTINCT Extraideauuid FROM CrownCommonKeySubchain where name ");
                sbSql.Append(IsExactSearch ? "='" + EscapeSql(searchText) + "' )" : " like '%" + Common.MyTools.SqlFilter(searchText) + "%') ");
                sbSql.Append(" or c.Extraideauuid in (SELECT DISTINCT Extraideauuid FROM CrownCommonKeySubchain where url ");
                sbSql.Append(IsExactSearch ? "='" + EscapeSql(searchText) + "' )" : " like '%" + Common.MyTools.SqlFilter(searchText) + "%') ");

                sbSql.Append(" or c.Extraideauuid in (SELECT DISTINCT Extraideauuid FROM CrownCommonKeyPic where picurl ");
                sbSql.Append(IsExactSearch ? "='" + EscapeSql(searchText) + "' )" : " like '%" + Common.MyTools.SqlFilter(searchText) + "%') ");

                sbSql.Append(")");
            }

            switch (SearchConType)
            {
                case SearchConType.ChildDelete:
                    sbSql.Append(" and c.Tag not in (");
                    sbSql.Append("0,");
                    sbSql.Append("-1) ");
                    break;
                case SearchConType.ChildUpload:
                    sbSql.Append(" and Tag =1");
                    break;
                case SearchConType.ChildModifyAndYes:
                    sbSql.Append(" and Tag =2");
                    break;
                case SearchConType.childModifyAndNotYer:
                    sbSql.Append(" and Tag =3");
                    break;
                case SearchConType.isNotFormalData:
                    sbSql.Append(" and c.LocalState <>0");
                    break;
                case SearchConType.notAudit_Audit:
                    sbSql.Append(" and (Status=93");
                    sbSql.Append(") and Tag <>1");
                    break;
                case SearchConType.notAudit_NotThrough:
                    sbSql.Append(" and (Status=94");
                    sbSql.Append(") and Tag <>1");
                    break;
                case SearchConType.notAudit_NoAudit:
                    sbSql.Append(" and Tag <>1");
                    // The no-audit mode here accepts either of two status values, 91 or 105.
                    sbSql.Append(" and Status in (91,105)");
                    break;
                case SearchConType.ExtraideaPauseData:
                    sbSql.Append(" and Pause=" + Convert.ToInt16(true).ToString());
                    break;
            }

            return sbSql.ToString();
        }

        /// <summary>
        /// Lists non-shadow CrownList uuids for one device. It has the same pc-only scope rule as
        /// GetCrownCommonKeyWheres.
        /// </summary>
        private string GetCrownListWheres(DeviceType deviceType)
        {
            StringBuilder sbSql = new StringBuilder("SELECT distinct c.Extraideauuid FROM [CrownList] c where DeviceType=" + (int)deviceType);
            sbSql.Append(" and  IsShadow = 0 ");
            // For a mobile query this scope is skipped, so the result is not limited to one plan
            // or group.
            if (Planuuid != null && deviceType == DeviceType.pc)
            {
                sbSql.Append(" and c.Planuuid='" + EscapeSql(Planuuid) + "' ");
            }

            if (Groupuuid != null && deviceType == DeviceType.pc)
            {
                sbSql.Append(" and c.Groupuuid='" + EscapeSql(Groupuuid) + "' ");
            }

            string searchText = SearchText == null ? "" : SearchText.Trim();
            if (!string.IsNullOrEmpty(searchText) && searchText != prompt)
            {
                // Unlike the other crown builder, the search here covers only subchain name and
                // url; pictures are not searched.
                sbSql.Append(" and (c.Extraideauuid in (SELECT DISTINCT Extraideauuid FROM CrownListSubchain where name ");
                sbSql.Append(IsExactSearch ? "='" + EscapeSql(searchText) + "' )" : " like '%" + Common.MyTools.SqlFilter(searchText) + "%') ");
                sbSql.Append(" or c.Extraideauuid in (SELECT DISTINCT Extraideauuid FROM CrownListSubchain where url ");
                sbSql.Append(IsExactSearch ? "='" + EscapeSql(searchText) + "' )" : " like '%" + Common.MyTools.SqlFilter(searchText) + "%') ");

                sbSql.Append(")");
            }

            switch (SearchConType)
            {
                case SearchConType.ChildDelete:
                    sbSql.Append(" and c.Tag not in (");
                    sbSql.Append("0,");
                    sbSql.Append("-1) ");
                    break;
                case SearchConType.ChildUpload:
                    sbSql.Append(" and Tag =1");
                    break;
                case SearchConType.ChildModifyAndYes:
                    sbSql.Append(" and Tag =2");
                    break;
                case SearchConType.childModifyAndNotYer:
                    sbSql.Append(" and Tag =3");
                    break;
                case SearchConType.isNotFormalData:
                    sbSql.Append(" and c.LocalState <>0");
                    break;
                case SearchConType.notAudit_Audit:
                    sbSql.Append(" and (Status=93");
                    sbSql.Append(") and Tag <>1");
                    break;
                case SearchConType.notAudit_NotThrough:
                    sbSql.Append(" and (Status=94");
                    sbSql.Append(") and Tag <>1");
                    break;
                case SearchConType.notAudit_NoAudit:
                    sbSql.Append(" and Tag <>1");
                    // The no-audit mode here accepts 95 or 105, where CrownCommonKey uses 91 or
                    // 105.
                    sbSql.Append(" and Status in (95,105)");
                    break;
                case SearchConType.ExtraideaPauseData:
                    sbSql.Append(" and Pause=" + Convert.ToInt16(true).ToString());
                    break;
            }

            return sbSql.ToString();
        }

        /// <summary>
        /// The subchain type combines four material kinds in one IN list, so its results include
        /// the single images that GetSingleImageWheres returns on their own.
        /// </summary>
        private string GetSubchainWheres()
        {
            // Each array value becomes its integer form in the IN list built by
            // GetMaterialStyleWheres.
            return GetMaterialStyleWheres(new MaterialType[]{MaterialType.subchain ,
                    MaterialType.singleImage, MaterialType.marketingCard, MaterialType.mobileVedio});
        }

        /// <summary>
        /// These four builders each pass exactly one material type.
        /// </summary>
        private string GetSingleImageWheres()
        {
            return GetMaterialStyleWheres(new MaterialType[] { MaterialType.singleImage });
        }

        private string GetPicTextWheres()
        {
            return GetMaterialStyleWheres(new MaterialType[] { MaterialType.imgText });
        }

        private string GetPicSetWheres()
        {
            return GetMaterialStyleWheres(new MaterialType[] { MaterialType.imgSet });
        }

        private string GetBigImageWheres()
        {
            return GetMaterialStyleWheres(new MaterialType[] { MaterialType.bigImage });
        }

        // 获取公用物料的查询条件
        private string GetMaterialStyleWheres(MaterialType[] materialTypes)
        {
            // Returns a condition fragment, not a full SELECT, for material rows that are not
            // shadows and whose MaterialType is in the given list. This builder always uses LIKE
            // on Content and ignores IsExactSearch.
            StringBuilder sbSql = new StringBuilder(" IsShadow = 0 ");
            // The enum values are cast to int and joined with commas. For example, two types with
            // the values 3 and 5 give " and MaterialType in (3,5) ". Each caller passes at least
            // one type, so the list is never empty.
            sbSql.Append(string.Format(" and MaterialType in ({0}) ", string.Join(",", materialTypes.Select(m => (int)m))));
            // SearchText is not trimmed here, unlike in the other builders. A text of only spaces
            // passes the IsNullOrEmpty check and becomes a LIKE '%   %' filter.
            if (!string.IsNullOrEmpty(SearchText) && SearchText != prompt)
            {
                // Only the Content column is searched, and the result is wrapped in parentheses
                // like the other builders' search clauses.
                sbSql.Append(" and (Content ");
                sbSql.Append(" like '%" + Common.MyTools.SqlFilter(SearchText) + "%' ");
                sbSql.Append(")");
            }

            // The SearchConType clauses for material rows come from AppendStringBuilder.
            AppendStringBuilder(sbSql);
            return sbSql.ToString();
        }

        /// <summary>
        /// Appends the material-row clauses for SearchConType. The audit modes use Status 106, 107
        /// and 105, each with Tag &lt;&gt; 1.
        /// </summary>
        private void AppendStringBuilder(StringBuilder sb)
        {
            // Modes without a case here, and ExtraideaPauseData, add nothing, so the fragment
            // keeps only the shadow, type and search terms.
            switch (SearchConType)
            {
                case SearchConType.ChildDelete:
                    sb.Append(" and Tag not in (");
                    sb.Append("0,");
                    sb.Append("-1) ");
                    break;
                case SearchConType.ChildUpload:
                    sb.Append(" and Tag =1");
                    break;
                case SearchConType.ChildModifyAndYes:
                    sb.Append(" and Tag =2");
                    break;
                case SearchConType.childModifyAndNotYer:
                    sb.Append(" and Tag =3");
                    break;
                case SearchConType.isNotFormalData:
                    sb.Append(" and LocalState <>0");
                    break;
                // Status and Tag are separate AND terms here; no parentheses are needed, because
                // no OR is involved.
                case SearchConType.notAudit_Audit:
                    sb.Append(" and Status =106");
                    sb.Append(" and Tag <>1");
                    break;
                case SearchConType.notAudit_NotThrough:
                    sb.Append(" and Status =107");
                    sb.Append(" and Tag <>1");
                    break;
                case SearchConType.notAudit_NoAudit:
                    sb.Append(" and Tag <>1");
                    sb.Append(" and Status =105");
                    break;
                case SearchConType.ExtraideaPauseData:// 物料暂无暂停
                    break;
            }
        }

        /// <summary>
        /// 获取排序语句(order by)
        /// </summary>
        /// <returns></returns>
        public string GetOrderSql()
        {
            // Builds only the comma-separated body of an ORDER BY, without the keyword itself. A
            // null or empty OrderColumnList gives "", so the caller must add "order by" only when
            // the result is non-empty.
            StringBuilder sbOrderBy = new StringBuilder();
            // Any() guards against an empty list; the null check must come first, or Any() would
            // throw on null.
            if (OrderColumnList != null && OrderColumnList.Any())
            {
                for (int i = 0; i < OrderColumnList.Count; i++)
                {
                    OrderColumn column = OrderColumnList[i];

                    // The column name and the text of its Order value are appended exactly as they
                    // are, separated by one space.
                    sbOrderBy.Append(column.ColumnName);
                    sbOrderBy.Append(" ");
                    sbOrderBy.Append(column.Order);

                    // A comma goes after every entry except the last. For example, Name asc and
                    // Tag desc give "Name asc,Tag desc".
                    if (i < OrderColumnList.Count - 1)
                    {
                        sbOrderBy.Append(",");
                    }
                }
            }
            // The result keeps the order of OrderColumnList, so the first entry is the main sort
            // key.
            return sbOrderBy.ToString();
        }
    }
}
