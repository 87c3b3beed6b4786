/*
 * Defines the abstract filter used by advanced search and the factories that turn an
 * EMAdvanceSearchType into a BaseQuery. A concrete filter implements Exceute to return a set of id
 * strings for a DBKey. Its four Get*Query methods pick the plain, shadow, picture or subchain
 * query for the same search type. Each factory call builds a new query object. Each factory
 * returns null for a type it has no case for, so callers must check the result before calling
 * Exceute on it.
 */
using System.Collections.Generic;
using RENNOTIA.Bll.Filter.Query;
using RENNOTIA.Model;
using RENNOTIA.Model.Interface;

namespace RENNOTIA.Bll.Filter
{
    /// <summary>
    /// 筛选器基类
    /// </summary>
    public abstract class BaseFilter
    {
        /// <summary>
        /// 执行每个筛选条件
        /// </summary>
        /// <param name="aDbkey"></param>
        /// <returns></returns>
        public abstract HashSet<string> Exceute(DBKey aDbkey);
        public abstract string FilterShowText { get; set; }
        /// <summary>
        /// NoneFilter answers this with a new empty list on every read.
        /// </summary>
        public abstract List<string> ScValues { get; } 

        /// <summary>
        /// 获取高级查询的查询器
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        public BaseQuery GetQuery(EMAdvanceSearchType type)
        {
            // Fifteen search types have a normal query. Each case returns a fresh instance, so the
            // condition one call stores through an Exceute overload is never seen by another
            // call's query.
            switch (type)
            {
                case EMAdvanceSearchType.Idea:
                    return new IdeaQuery();
                case EMAdvanceSearchType.ExtraIdea:
                    return new ExtraIdeaQuery();
                case EMAdvanceSearchType.PcCrownList:
                    return new PcCrownListQuery();
                case EMAdvanceSearchType.MobileCrownList:
                    return new MobileCrownListQuery();
                // Pc and Mobile get separate classes here because each appends its own DeviceType
                // condition to the SQL.
                case EMAdvanceSearchType.PcCrownCommonKey:
                    return new PcCrownCommonKeyQuery();
                case EMAdvanceSearchType.MobileCrownCommonKey:
                    return new MobileCrownCommonKeyQuery();
                case EMAdvanceSearchType.Keyword:
                    return new KeywordQuery();
                case EMAdvanceSearchType.PcSuperCrownIdea:
                    return new PcSuperCrownIdeaQuery();
                case EMAdvanceSearchType.MobileSuperCrownIdea:
                    return new MobileSuperCrownIdeaQuery();
                case EMAdvanceSearchType.PcSuperCrownKeyword:
                    return new PcSuperCrownKeywordQuery();
                case EMAdvanceSearchType.MobileSuperCrownKeyword:
                    return new MobileSuperCrownKeywordQuery();                    
                case EMAdvanceSearchType.Style:
                    return new InputStyleQuery();
                case EMAdvanceSearchType.StyleBind:
                    return new InputStyleBindQuery();
                case EMAdvanceSearchType.Group:
                    return new GroupQuery();
                case EMAdvanceSearchType.Plan:
                    return new PlanQuery();
                // A value without a case yields null rather than throwing.
                default:
                    return null;
            }
        }

        /// <summary>
        /// 获取影子查询器
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        public BaseQuery GetShadowQuery(EMAdvanceSearchType type)
        {
            // Only nine types have a shadow query. Keyword, PcSuperCrownKeyword,
            // MobileSuperCrownKeyword, StyleBind, Group and Plan fall to the default and return
            // null.
            switch (type)
            {
                case EMAdvanceSearchType.Idea:
                    return new IdeaShadowQuery();
                case EMAdvanceSearchType.ExtraIdea:
                    return new ExtraIdeaShadowQuery();
                case EMAdvanceSearchType.PcCrownList:
                    return new PcCrownListShadowQuery();
                case EMAdvanceSearchType.MobileCrownList:
                    return new MobileCrownListShadowQuery();
                case EMAdvanceSearchType.PcCrownCommonKey:
                    return new PcCrownCommonKeyShadowQuery();
                case EMAdvanceSearchType.MobileCrownCommonKey:
                    return new MobileCrownCommonKeyShadowQuery();
                case EMAdvanceSearchType.PcSuperCrownIdea:
                    return new PcSuperCrownIdeaShadowQuery();
                case EMAdvanceSearchType.MobileSuperCrownIdea:
                    return new MobileSuperCrownIdeaShadowQuery();
                case EMAdvanceSearchType.Style:
                    return new InputStyleShadowQuery();
                default:
                    return null;
            }
        }

        /// <summary>
        /// 获取图片查询器
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        public BaseQuery GetPicQuery(EMAdvanceSearchType type)
        {
            // Picture queries add no DeviceType condition, so the Pc and Mobile cases fall through
            // to one shared class.
            switch (type)
            {
                case EMAdvanceSearchType.ExtraIdea:
                    return new ExtraIdeaPicQuery();
                case EMAdvanceSearchType.PcSuperCrownIdea:
                case EMAdvanceSearchType.MobileSuperCrownIdea:
                    return new SuperCrownIdeaPicQuery();
                case EMAdvanceSearchType.PcCrownCommonKey:
                case EMAdvanceSearchType.MobileCrownCommonKey:
                    return new CrownCommonKeyPicQuery();
                default:
                    return null;
            }
        }

        /// <summary>
        /// 获取子链查询器
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        public BaseQuery GetSubchainQuery(EMAdvanceSearchType type, bool isShadow)
        {
            // isShadow is read only for ExtraIdea. The crown-list, common-key and super-crown
            // cases return the same class whether or not a shadow query was asked for, and Pc and
            // Mobile share it.
            switch (type)
            {
                case EMAdvanceSearchType.ExtraIdea:
                    return isShadow?new ExtraIdeaShadowSubchainQuery():new ExtraIdeaSubchainQuery();
                case EMAdvanceSearchType.PcCrownList:
                case EMAdvanceSearchType.MobileCrownList:
                    return new CrownListSubchainQuery();
                case EMAdvanceSearchType.PcCrownCommonKey:
                case EMAdvanceSearchType.MobileCrownCommonKey:
                    return new CrownCommonKeySubchainQuery();
                case EMAdvanceSearchType.PcSuperCrownIdea:
                case EMAdvanceSearchType.MobileSuperCrownIdea:
                    return new SuperCrownIdeaSubchainQuery();                    
                // Types without a subchain case, such as Plan or Group, return null.
                default:
                    return null;
            }
        }
    }
}
