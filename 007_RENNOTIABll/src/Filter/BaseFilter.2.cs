/*
 * Maps each EMAdvanceSearchType to the BaseQuery object that runs a search, and serves as the base
 * class of the filters. Subclasses implement Exceute, which takes a DBKey and returns a set of
 * strings. Most of them call GetQuery with their stored search type and pass it SqlWhere
 * conditions or where text. GetQuery, GetPicQuery and GetSubchainQuery build a new query object on
 * every call. GetShadowQuery instead hands out instances from one static dictionary that all
 * filters share, filled on first use. Each lookup returns null for a type it does not list.
 */
using System.Collections.Generic;
using RENNOTIA.Bll.Filter.Query;
using RENNOTIA.Model;
using RENNOTIA.Model.MelrorixEnum;

namespace RENNOTIA.Bll.Filter
{
    public abstract class BaseFilter : IFilter
    {
        /// <summary>
        /// One map for all instances. It stays null until the first GetShadowQuery call builds it;
        /// after that, the same query object comes back for a given type on every call.
        /// </summary>
        private static Dictionary<EMAdvanceSearchType, BaseQuery> s_shadowQueryDic;

        /// <summary>
        /// Runs the filter for the given DBKey and returns the matching values as a set. NameFilter
        /// and JoinNameFilter then combine such sets with set operations or feed them into a
        /// further condition.
        /// </summary>
        public abstract HashSet<string> Exceute(DBKey aDbkey);
        /// <summary>
        /// Display text; every subclass shown here declares it as a plain auto-property.
        /// </summary>
        public abstract string FilterShowText {get;set;}
        /// <summary>
        /// The values chosen for the filter; subclasses with no value list, such as
        /// MultiFieldsFilter and NoneFilter, return a new empty list.
        /// </summary>
        public abstract List<string> ScValues {get;}

        /// <summary>
        /// 根据工作区选择相应的查询器
        /// </summary>
        public BaseQuery GetQuery(EMAdvanceSearchType type)
        {
            // A fresh query object is built on each call, so setting properties on it, as the
            // material cases do, never affects another filter. A type not listed falls to the
            // default and gets null, and callers that call Exceute straight on the result then
            // throw NullReferenceException.
            switch (type)
            {
                case EMAdvanceSearchType.Creativity:
                    return new IdeaQuery();

                case EMAdvanceSearchType.NewCreativity:
                    return new ExtraIdeaQuery();

                case EMAdvanceSearchType.PcCrownIdea:
                    return new PcCrownListQuery();

                case EMAdvanceSearchType.MobileCrownIdea:
                    return new MobileCrownListQuery();

                case EMAdvanceSearchType.PcCrownKeyWord:
                    return new PcCrownCommonKeyQuery();

                case EMAdvanceSearchType.MobileCrownKeyWord:
                    return new MobileCrownCommonKeyQuery();

                case EMAdvanceSearchType.KeyWord:
                    return new KeywordQuery();

                case EMAdvanceSearchType.PcSuperCrownIdea:
                    return new PcSuperCrownIdeaQuery();

                case EMAdvanceSearchType.MobileSuperCrownIdea:
                    return new MobileSuperCrownIdeaQuery();

                case EMAdvanceSearchType.PCSuperCrownKeyWord:
                    return new PcSuperCrownKeywordQuery();

                case EMAdvanceSearchType.MobileSuperCrownKeyWord:
                    return new MobileSuperCrownKeywordQuery();

                case EMAdvanceSearchType.InputStyle:
                    return new InputStyleQuery();

                case EMAdvanceSearchType.InputStyleBind:
                    return new InputStyleBindQuery();

                case EMAdvanceSearchType.ModalStyle:
                    // All material-style types share MaterialStyleQuery and differ only in the
                    // MaterialTypes they restrict to. ModalStyle covers four kinds; the other four
                    // cases cover one each.
                    return new MaterialStyleQuery() { MaterialTypes = 
                        new[] { MaterialType.PictureModal, 
                                MaterialType.OtherModal, 
                                MaterialType.NormalModal, 
                                MaterialType.CommunityConsultationModal } };

                case EMAdvanceSearchType.StagingStyle:
                    return new MaterialStyleQuery() { MaterialTypes = new[] { MaterialType.StagingModal } };

                case EMAdvanceSearchType.BusinessStyle:
                    return new MaterialStyleQuery() { MaterialTypes = new[] { MaterialType.BusinessModal } };

                case EMAdvanceSearchType.MaterialCenterStyle:
                    return new MaterialStyleQuery() { MaterialTypes = new[] { MaterialType.CommonModal } };

                case EMAdvanceSearchType.CalendarStyle:
                    return new MaterialStyleQuery() { MaterialTypes = new[] { MaterialType.CalendarModal } };

                // GroupInfo and PlanInfo get the same query classes as Group and Plan below, so
                // either name selects the same table.
                case EMAdvanceSearchType.GroupInfo:
                    return new GroupQuery();

                case EMAdvanceSearchType.PlanInfo:
                    return new PlanQuery();

                // The types of the WinForms tabs (the older copy BaseFilter.cs maps them).
                case EMAdvanceSearchType.Plan:
                    return new PlanQuery();
                case EMAdvanceSearchType.Group:
                    return new GroupQuery();
                case EMAdvanceSearchType.Keyword:
                    return new KeywordQuery();
                case EMAdvanceSearchType.Idea:
                    return new IdeaQuery();
                // Paired spellings such as Extraidea and ExtraIdea, and PCCrownList and
                // PcCrownList, fall through to the same case, so both give the same query class.
                case EMAdvanceSearchType.Extraidea:
                case EMAdvanceSearchType.ExtraIdea:
                    return new ExtraIdeaQuery();
                case EMAdvanceSearchType.PCCrownList:
                case EMAdvanceSearchType.PcCrownList:
                    return new PcCrownListQuery();
                case EMAdvanceSearchType.MobileCrownList:
                    return new MobileCrownListQuery();
                case EMAdvanceSearchType.PCCrownCommonKey:
                case EMAdvanceSearchType.PcCrownCommonKey:
                    return new PcCrownCommonKeyQuery();
                case EMAdvanceSearchType.MobileCrownCommonKey:
                    return new MobileCrownCommonKeyQuery();
                case EMAdvanceSearchType.PcSuperCrownKeyword:
                    return new PcSuperCrownKeywordQuery();
                case EMAdvanceSearchType.MobileSuperCrownKeyword:
                    return new MobileSuperCrownKeywordQuery();
                case EMAdvanceSearchType.Style:
                    return new InputStyleQuery();
                case EMAdvanceSearchType.StyleBind:
                    return new InputStyleBindQuery();

                default:
                    return null;
            }
        }

        /// <summary>
        /// Builds the shared map on the first call, then looks the type up. Types with no entry
        /// return null, for example KeyWord, GroupInfo, PlanInfo, InputStyleBind and the
        /// super-crown keyword types.
        /// </summary>
        public BaseQuery GetShadowQuery(EMAdvanceSearchType type)
        {
            if (s_shadowQueryDic == null)
            {
                InitShadowQueryDic();
            }
            if (s_shadowQueryDic.ContainsKey(type))
            {
                return s_shadowQueryDic[type];
            }
            return null;
        }

        /// <summary>
        /// Dictionary.Add throws ArgumentException on a repeated key, so each type may appear only
        /// once, and a new entry needs a type not yet listed. Paired spellings get separate
        /// instances of the same class; for example, Extraidea and ExtraIdea each hold their own
        /// ExtraIdeaShadowQuery.
        /// </summary>
        private void InitShadowQueryDic()
        {
            s_shadowQueryDic = new Dictionary<EMAdvanceSearchType, BaseQuery>();

            s_shadowQueryDic.Add(EMAdvanceSearchType.Creativity, new IdeaShadowQuery());
            s_shadowQueryDic.Add(EMAdvanceSearchType.NewCreativity, new ExtraIdeaShadowQuery());
            s_shadowQueryDic.Add(EMAdvanceSearchType.PcCrownIdea, new PcCrownListShadowQuery());
            s_shadowQueryDic.Add(EMAdvanceSearchType.MobileCrownIdea, new MobileCrownListShadowQuery());
            
            s_shadowQueryDic.Add(EMAdvanceSearchType.PcCrownKeyWord, new PcCrownCommonKeyShadowQuery());
            s_shadowQueryDic.Add(EMAdvanceSearchType.MobileCrownKeyWord, new MobileCrownCommonKeyShadowQuery());
            s_shadowQueryDic.Add(EMAdvanceSearchType.PcSuperCrownIdea, new PcSuperCrownIdeaShadowQuery());
            s_shadowQueryDic.Add(EMAdvanceSearchType.MobileSuperCrownIdea, new MobileSuperCrownIdeaShadowQuery());

            s_shadowQueryDic.Add(EMAdvanceSearchType.InputStyle, new InputStyleShadowQuery());
            // The WinForms tabs' types, as the older copy BaseFilter.cs maps them.
            s_shadowQueryDic.Add(EMAdvanceSearchType.Idea, new IdeaShadowQuery());
            s_shadowQueryDic.Add(EMAdvanceSearchType.Extraidea, new ExtraIdeaShadowQuery());
            s_shadowQueryDic.Add(EMAdvanceSearchType.ExtraIdea, new ExtraIdeaShadowQuery());
            s_shadowQueryDic.Add(EMAdvanceSearchType.PCCrownList, new PcCrownListShadowQuery());
            s_shadowQueryDic.Add(EMAdvanceSearchType.PcCrownList, new PcCrownListShadowQuery());
            s_shadowQueryDic.Add(EMAdvanceSearchType.MobileCrownList, new MobileCrownListShadowQuery());
            s_shadowQueryDic.Add(EMAdvanceSearchType.PCCrownCommonKey, new PcCrownCommonKeyShadowQuery());
            s_shadowQueryDic.Add(EMAdvanceSearchType.PcCrownCommonKey, new PcCrownCommonKeyShadowQuery());
            s_shadowQueryDic.Add(EMAdvanceSearchType.MobileCrownCommonKey, new MobileCrownCommonKeyShadowQuery());
            s_shadowQueryDic.Add(EMAdvanceSearchType.Style, new InputStyleShadowQuery());
            // The material-style entries mirror GetQuery's material cases, with the same
            // MaterialTypes per type but the shadow query class.
            s_shadowQueryDic.Add(EMAdvanceSearchType.ModalStyle, new MaterialStyleShadowQuery()
            {
                MaterialTypes = new[]
                    {
                        MaterialType.PictureModal,
                        MaterialType.OtherModal,
                        MaterialType.NormalModal,
                        MaterialType.CommunityConsultationModal
                    }
            });
            s_shadowQueryDic.Add(EMAdvanceSearchType.StagingStyle, new MaterialStyleShadowQuery() { MaterialTypes = new[] { MaterialType.StagingModal } });
            s_shadowQueryDic.Add(EMAdvanceSearchType.BusinessStyle, new MaterialStyleShadowQuery() { MaterialTypes = new[] { MaterialType.BusinessModal } });
            s_shadowQueryDic.Add(EMAdvanceSearchType.MaterialCenterStyle, new MaterialStyleShadowQuery() { MaterialTypes = new[] { MaterialType.CommonModal } });
            s_shadowQueryDic.Add(EMAdvanceSearchType.CalendarStyle, new MaterialStyleShadowQuery() { MaterialTypes = new[] { MaterialType.CalendarModal } });
        }

        /// <summary>
        /// 根据工作区选择相应的表路径的序列化查询器
        /// </summary>
        public BaseQuery GetPicQuery(EMAdvanceSearchType type)
        {
            // Only seven types have a picture query. Both super-crown idea types share
            // SuperCrownIdeaPicQuery, and both crown keyword types share CrownCommonKeyPicQuery.
            // Everything else returns null, including Creativity and the crown idea types.
            switch (type)
            {
                case EMAdvanceSearchType.NewCreativity:
                    return new ExtraIdeaPicQuery();

                case EMAdvanceSearchType.PcSuperCrownIdea:
                case EMAdvanceSearchType.MobileSuperCrownIdea:
                    return new SuperCrownIdeaPicQuery();

                case EMAdvanceSearchType.PcCrownKeyWord:
                case EMAdvanceSearchType.MobileCrownKeyWord:
                    return new CrownCommonKeyPicQuery();

                default:
                    return null;
            }
        }

        /// <summary>
        /// isShadow matters only for NewCreativity, where it picks the shadow subchain class; the
        /// crown and super-crown types return the same class either way. For example, (PcCrownIdea,
        /// true) gives CrownListSubchainQuery, while (NewCreativity, true) gives
        /// ExtraIdeaShadowSubchainQuery.
        /// </summary>
        public BaseQuery GetSubchainQuery(EMAdvanceSearchType type,bool isShadow)
        {
            switch (type)
            {
                case EMAdvanceSearchType.NewCreativity:
                    if (isShadow)
                    {
                        return new ExtraIdeaShadowSubchainQuery();
                    }
                    return new ExtraIdeaSubchainQuery();

                case EMAdvanceSearchType.PcCrownIdea:
                case EMAdvanceSearchType.MobileCrownIdea:
                    return new CrownListSubchainQuery();

                case EMAdvanceSearchType.PcCrownKeyWord:
                case EMAdvanceSearchType.MobileCrownKeyWord:
                    return new CrownCommonKeySubchainQuery();

                case EMAdvanceSearchType.PcSuperCrownIdea:
                case EMAdvanceSearchType.MobileSuperCrownIdea:
                    return new SuperCrownIdeaSubchainQuery();

                default:
                    return null;
            }
        }
    }
}
