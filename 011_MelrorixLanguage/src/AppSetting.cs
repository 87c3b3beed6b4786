/*
 * Exposes a fixed set of display strings as static, get-only properties, each looked up by key in
 * an embedded resource set named Melrorix.Language.zh_CHS_setting. Every property getter passes
 * its own name as a literal key to the private getValue helper. That helper forwards the shared
 * Language resource manager and the key to AppConfig.GetValue and returns the result unchanged.
 * Nothing is cached here, so each property read performs a fresh lookup through the current
 * Language field, and replacing that field redirects all later reads. No member selects, combines
 * or formats values; callers decide which string to use.
 */
using System.Resources;
using System.Reflection;

namespace Melrorix.Language
{
    /// <summary>
    /// All members are static and the class holds no per-instance state, so an instance gives
    /// access to nothing extra; every value comes through the single Language field below.
    /// </summary>
    public class AppSetting
    {
        /// <summary>
        /// Shared by every getter in the class. The base name has the resource form of root
        /// namespace plus resource file name. Assembly.GetExecutingAssembly ties the lookup to the
        /// assembly that contains this class, so the resource set must be embedded there. The field
        /// is public and not readonly, so assigning a different ResourceManager changes what every
        /// property returns from then on, with no other step needed.
        /// </summary>
        public static ResourceManager Language = new ResourceManager("Melrorix.Language.zh_CHS_setting", Assembly.GetExecutingAssembly());
        /// <summary>
        /// The single path from every property to the resource data; it is private, so code outside
        /// the class reaches the strings only through the named properties.
        /// </summary>
        static string getValue(string key)
        {
            // Passes the Language manager as it stands at call time, not a captured copy, so a
            // reassigned field takes effect on the next property read. The result of
            // AppConfig.GetValue is returned without any null or empty check here, and any
            // handling of a missing key is left to that method.
            return AppConfig.GetValue(Language, key);
        }
        #region HtmlRes

        /// <summary>
        /// Each getter repeats its own property name as a string literal, and that literal is the
        /// only link to the resource entry. Renaming a property leaves the key unchanged unless the
        /// literal is edited too, and renaming a resource entry without updating the literal
        /// affects that one property alone.
        /// </summary>
        public static string SetTrue { get { return getValue("SetTrue"); } }
        public static string SetFalse { get { return getValue("SetFalse"); } }
        /// <summary>
        /// SetAllTime and SetAllTimePrice are separate keys; nothing here derives one value from
        /// the other, so each needs its own entry in the resource set.
        /// </summary>
        public static string SetAllTime { get { return getValue("SetAllTime"); } }
        public static string SetAllTimePrice { get { return getValue("SetAllTimePrice"); } }

        /// <summary>
        /// Yes, Can and No are three independent lookups; the class has no method that maps a flag
        /// or number to one of them, so the caller makes that choice.
        /// </summary>
        public static string Yes { get { return getValue("Yes"); } }
        public static string Can { get { return getValue("Can"); } }
        public static string No { get { return getValue("No"); } }


        public static string PartShow { get { return getValue("PartShow"); } }
        public static string LocalNew { get { return getValue("LocalNew"); } }
        /// <summary>
        /// No numeric limit is held in this class; DonotLimitAmount, like its neighbours, returns
        /// only the text stored under its key.
        /// </summary>
        public static string DonotLimitAmount { get { return getValue("DonotLimitAmount"); } }

        /// <summary>
        /// 推广计划中文状态
        /// </summary>      
        public static string Status11String { get { return getValue("Status11String"); } }
        /// <summary>
        /// Status keys carry a two-digit number whose first digit stays the same within a group,
        /// here 11 through 15. No member turns a status code into a key, so any such mapping lives
        /// outside this class. Adding Status16String, for example, needs both a new property and a
        /// new resource entry.
        /// </summary>
        public static string Status12String { get { return getValue("Status12String"); } }
        public static string Status13String { get { return getValue("Status13String"); } }
        public static string Status14String { get { return getValue("Status14String"); } }
        public static string Status15String { get { return getValue("Status15String"); } }

        /// <summary>
        /// True and False variants sit under separate keys; the class never picks between them, so
        /// a caller holding a flag reads one property or the other.
        /// </summary>
        public static string PlanPauseTrueString { get { return getValue("PlanPauseTrueString"); } }
        public static string PlanPauseFalseString { get { return getValue("PlanPauseFalseString"); } }

        /// <summary>
        /// RegionsAll, RegionsNot and UseAccountRegions are plain text lookups; no region data is
        /// read or compared here.
        /// </summary>
        public static string RegionsAll { get { return getValue("RegionsAll"); } }
        public static string RegionsNot { get { return getValue("RegionsNot"); } }
        public static string UseAccountRegions { get { return getValue("UseAccountRegions"); } }
        /// <summary>
        /// The three PlanType properties are independent keys with no order or numeric value
        /// attached in this class.
        /// </summary>
        public static string PlanTypeNormal { get { return getValue("PlanTypeNormal"); } }
        public static string PlanTypeMerchandisePlan { get { return getValue("PlanTypeMerchandisePlan"); } }
        public static string PlanTypeStorePlans { get { return getValue("PlanTypeStorePlans"); } }

        /// <summary>
        /// 推广单元中文状态
        /// </summary>
        public static string GroupPauseTrueString { get { return getValue("GroupPauseTrueString"); } }
        /// <summary>
        /// Completes the pause pair begun by GroupPauseTrueString, following the same
        /// one-property-per-state pattern as the plan pause strings.
        /// </summary>
        public static string GroupPauseFalseString { get { return getValue("GroupPauseFalseString"); } }

        /// <summary>
        /// Negative-word states come as Set and NotSet pairs, with a second pair for the Exact
        /// variant on the next lines, four keys in all.
        /// </summary>
        public static string GroupNegativeWordsStatesSet { get { return getValue("GroupNegativeWordsStatesSet"); } }
        public static string GroupNegativeWordsStatesNotSet { get { return getValue("GroupNegativeWordsStatesNotSet"); } }
        public static string GroupExactNegativeWordsStatesSet { get { return getValue("GroupExactNegativeWordsStatesSet"); } }
        public static string GroupExactNegativeWordsStatesNotSet { get { return getValue("GroupExactNegativeWordsStatesNotSet"); } }

        /// <summary>
        /// The second status group runs 21 through 23, three members, so a code outside that range
        /// has no property here.
        /// </summary>
        public static string Status21String { get { return getValue("Status21String"); } }
        public static string Status22String { get { return getValue("Status22String"); } }
        public static string Status23String { get { return getValue("Status23String"); } }

        public static string KeywordPauseTrueString { get { return getValue("KeywordPauseTrueString"); } }
        public static string KeywordPauseFalseString { get { return getValue("KeywordPauseFalseString"); } }
        
        /// <summary>
        /// Six colour labels, one key each, including a None entry; no member looks a colour up by
        /// value, so the set stays at these six unless properties are added.
        /// </summary>
        public static string KeywordColorRedString { get { return getValue("KeywordColorRedString"); } }
        public static string KeywordColorBlueString { get { return getValue("KeywordColorBlueString"); } }
        public static string KeywordColorYellowString { get { return getValue("KeywordColorYellowString"); } }
        public static string KeywordColorGreenString { get { return getValue("KeywordColorGreenString"); } }
        public static string KeywordColorGrayString { get { return getValue("KeywordColorGrayString"); } }
        public static string KeywordColorNoneString { get { return getValue("KeywordColorNoneString"); } }

        /// <summary>
        /// Match type keys are numbered 0, 1, 2, 4 and 5; there is no KeywordMatchTypeString3
        /// property, so a type value of 3 has no string in this class.
        /// </summary>
        public static string KeywordMatchTypeString0 { get { return getValue("KeywordMatchTypeString0"); } }
        public static string KeywordMatchTypeString1 { get { return getValue("KeywordMatchTypeString1"); } }
        public static string KeywordMatchTypeString2 { get { return getValue("KeywordMatchTypeString2"); } }
        public static string KeywordMatchTypeString4 { get { return getValue("KeywordMatchTypeString4"); } }
        public static string KeywordMatchTypeString5 { get { return getValue("KeywordMatchTypeString5"); } }
        
        /// <summary>
        /// 创意中文状态
        /// </summary>
        public static string Status31String { get { return getValue("Status31String"); } }
        /// <summary>
        /// This status group runs 31 through 37, seven keys, the largest of the groups up to this
        /// point.
        /// </summary>
        public static string Status32String { get { return getValue("Status32String"); } }
        public static string Status33String { get { return getValue("Status33String"); } }
        public static string Status34String { get { return getValue("Status34String"); } }
        public static string Status35String { get { return getValue("Status35String"); } }
        public static string Status36String { get { return getValue("Status36String"); } }
        public static string Status37String { get { return getValue("Status37String"); } }

        public static string IdeaPauseTrueString { get { return getValue("IdeaPauseTrueString"); } }
        public static string IdeaPauseFalseString { get { return getValue("IdeaPauseFalseString"); } }

        /// <summary>
        /// IdeaQualityNormal and IdeaQualityNonNormal form a two-way pair; IdeaNormalString and
        /// IdeaEightCriterionString after them are separate keys, not derived from the pair.
        /// </summary>
        public static string IdeaQualityNormal { get { return getValue("IdeaQualityNormal"); } }
        public static string IdeaQualityNonNormal { get { return getValue("IdeaQualityNonNormal"); } }
        public static string IdeaNormalString { get { return getValue("IdeaNormalString"); } }
        public static string IdeaEightCriterionString { get { return getValue("IdeaEightCriterionString"); } }

        /// <summary>
        /// 报告中文状态
        /// </summary>
        public static string Status41String { get { return getValue("Status41String"); } }
        /// <summary>
        /// This status group runs 41 through 45, five keys read one per access like the rest.
        /// </summary>
        public static string Status42String { get { return getValue("Status42String"); } }
        public static string Status43String { get { return getValue("Status43String"); } }
        public static string Status44String { get { return getValue("Status44String"); } }
        public static string Status45String { get { return getValue("Status45String"); } }

        /// <summary>
        /// Properties with Html, View or Template in their names still return only the stored
        /// string. This class does not build, encode or validate markup, so the resource text
        /// reaches the caller as it is.
        /// </summary>
        public static string IdeaHtml { get { return getValue("IdeaHtml"); } }
        public static string IdeaHtml1 { get { return getValue("IdeaHtml1"); } }
        /// <summary>
        /// The numbers 1 to 4 in the IdeaHtmlView keys are part of the key text only and are never
        /// used as an index anywhere in this class.
        /// </summary>
        public static string IdeaHtmlView1 { get { return getValue("IdeaHtmlView1"); } }
        public static string IdeaHtmlView2 { get { return getValue("IdeaHtmlView2"); } }
        public static string IdeaHtmlView3 { get { return getValue("IdeaHtmlView3"); } }
        public static string IdeaHtmlView4 { get { return getValue("IdeaHtmlView4"); } }

        /// <summary>
        /// 运行状态中文状态
        /// </summary>
        public static string Status51String { get { return getValue("Status51String"); } }
        /// <summary>
        /// This status group runs 51 through 53, three keys.
        /// </summary>
        public static string Status52String { get { return getValue("Status52String"); } }
        public static string Status53String { get { return getValue("Status53String"); } }

        /// <summary>
        /// 审核状态中文状态
        /// </summary>
        public static string Status61String { get { return getValue("Status61String"); } }
        /// <summary>
        /// This status group runs 61 through 63, three keys.
        /// </summary>
        public static string Status62String { get { return getValue("Status62String"); } }
        public static string Status63String { get { return getValue("Status63String"); } }

        /// <summary>
        /// 常用创意
        /// </summary>
        public static string MobileCrownCommonKeywordPreview { get { return getValue("MobileCrownCommonKeywordPreview"); } }
        /// <summary>
        /// The row template and the blank-row string are returned separately; any repetition of the
        /// template or substitution into it is done by the caller with the returned text.
        /// </summary>
        public static string MobileCrownCommonKeyTableRowTemplate { get { return getValue("MobileCrownCommonKeyTableRowTemplate"); } }
        public static string MobileCrownCommonKeyTableRowBlank { get { return getValue("MobileCrownCommonKeyTableRowBlank"); } }
        public static string MobileCrownCommonKeywordTab1Name { get { return getValue("MobileCrownCommonKeywordTab1Name"); } }
        public static string MobileCrownCommonKeywordTab2Name { get { return getValue("MobileCrownCommonKeywordTab2Name"); } }
        public static string MobileCrownCommonKeywordTab3Name { get { return getValue("MobileCrownCommonKeywordTab3Name"); } }
        /// <summary>
        /// Chain1 to Chain8 is a fixed run of eight keys. A ninth entry would need a new property,
        /// since there is no indexer or key-building method here.
        /// </summary>
        public static string MobileCrownCommonKeywordChain1 { get { return getValue("MobileCrownCommonKeywordChain1"); } }
        public static string MobileCrownCommonKeywordChain2 { get { return getValue("MobileCrownCommonKeywordChain2"); } }
        public static string MobileCrownCommonKeywordChain3 { get { return getValue("MobileCrownCommonKeywordChain3"); } }
        public static string MobileCrownCommonKeywordChain4 { get { return getValue("MobileCrownCommonKeywordChain4"); } }
        public static string MobileCrownCommonKeywordChain5 { get { return getValue("MobileCrownCommonKeywordChain5"); } }
        public static string MobileCrownCommonKeywordChain6 { get { return getValue("MobileCrownCommonKeywordChain6"); } }
        public static string MobileCrownCommonKeywordChain7 { get { return getValue("MobileCrownCommonKeywordChain7"); } }
        public static string MobileCrownCommonKeywordChain8 { get { return getValue("MobileCrownCommonKeywordChain8"); } }

        /// <summary>
        /// HasPic and NoPic templates are two separate entries; the choice between them is the
        /// caller's, with no check made in this class.
        /// </summary>
        public static string MobileCrownCommonKeyTabHasPicTemplate { get { return getValue("MobileCrownCommonKeyTabHasPicTemplate"); } }
        public static string MobileCrownCommonKeyTabNoPicTemplate { get { return getValue("MobileCrownCommonKeyTabNoPicTemplate"); } }
        /// <summary>
        /// The PC strings use their own keys alongside the mobile ones, so editing a mobile entry
        /// leaves the PC text unchanged.
        /// </summary>
        public static string PCCrownCommonKeywordPreview { get { return getValue("PCCrownCommonKeywordPreview"); } }
        public static string PCCrownCommonKeyTemplateRow1Name { get { return getValue("PCCrownCommonKeyTemplateRow1Name"); } }
        public static string PCCrownCommonKeyTemplateRow2Name { get { return getValue("PCCrownCommonKeyTemplateRow2Name"); } }
        public static string PCCrownCommonKeyTemplateRow3Name { get { return getValue("PCCrownCommonKeyTemplateRow3Name"); } }
        public static string PCCrownCommonKeyTemplateRow4Name { get { return getValue("PCCrownCommonKeyTemplateRow4Name"); } }
        /// <summary>
        /// PC row chains also run 1 to 8, the same count as the mobile chains, though each is its
        /// own resource entry.
        /// </summary>
        public static string PCCrownCommonKeyTemplateRowChain1 { get { return getValue("PCCrownCommonKeyTemplateRowChain1"); } }
        public static string PCCrownCommonKeyTemplateRowChain2 { get { return getValue("PCCrownCommonKeyTemplateRowChain2"); } }
        public static string PCCrownCommonKeyTemplateRowChain3 { get { return getValue("PCCrownCommonKeyTemplateRowChain3"); } }
        public static string PCCrownCommonKeyTemplateRowChain4 { get { return getValue("PCCrownCommonKeyTemplateRowChain4"); } }
        public static string PCCrownCommonKeyTemplateRowChain5 { get { return getValue("PCCrownCommonKeyTemplateRowChain5"); } }
        public static string PCCrownCommonKeyTemplateRowChain6 { get { return getValue("PCCrownCommonKeyTemplateRowChain6"); } }
        public static string PCCrownCommonKeyTemplateRowChain7 { get { return getValue("PCCrownCommonKeyTemplateRowChain7"); } }
        public static string PCCrownCommonKeyTemplateRowChain8 { get { return getValue("PCCrownCommonKeyTemplateRowChain8"); } }

        public static string SuperCrownideaPauseTrueString { get { return getValue("SuperCrownideaPauseTrueString"); } }
        public static string SuperCrownideaPauseFalseString { get { return getValue("SuperCrownideaPauseFalseString"); } }

        /// <summary>
        /// Normal and Strong style strings are two keys; no style flag is interpreted here.
        /// </summary>
        public static string MobileSuperCrownideaNormalStyleString { get { return getValue("MobileSuperCrownideaNormalStyleString"); } }
        public static string MobileSuperCrownideaStrongStyleString { get { return getValue("MobileSuperCrownideaStrongStyleString"); } }

        /// <summary>
        /// 宝贝状态
        /// </summary>
        public static string Status71String { get { return getValue("Status71String"); } }
        /// <summary>
        /// This status group runs 71 through 73, three keys.
        /// </summary>
        public static string Status72String { get { return getValue("Status72String"); } }
        public static string Status73String { get { return getValue("Status73String"); } }

        /// <summary>
        /// After the preview key, the Extraidea entries give seven variant keys split by name into
        /// Core, Normal and Mobile. Mobile has a HasBoth key beside HasPic and NoPic.
        /// </summary>
        public static string ExtraideaPreview { get { return getValue("ExtraideaPreview"); } }
        public static string ExtraideaCoreHasPic { get { return getValue("ExtraideaCoreHasPic"); } }
        public static string ExtraideaCoreNoPic { get { return getValue("ExtraideaCoreNoPic"); } }
        public static string ExtraideaNormalHasPic { get { return getValue("ExtraideaNormalHasPic"); } }
        public static string ExtraideaNormalNoPic { get { return getValue("ExtraideaNormalNoPic"); } }
        public static string ExtraideaMobileHasPic { get { return getValue("ExtraideaMobileHasPic"); } }
        public static string ExtraideaMobileNoPic { get { return getValue("ExtraideaMobileNoPic"); } }
        public static string ExtraideaMobileHasBoth { get { return getValue("ExtraideaMobileHasBoth"); } }

        public static string SuperExtraideaPreview { get { return getValue("SuperExtraideaPreview"); } }

        public static string SupercrownideaHtml { get { return getValue("SupercrownideaHtml"); } }
        public static string SupercrownideaDescription { get { return getValue("SupercrownideaDescription"); } }

        /// <summary>
        /// Subchain1 to Subchain4 are four independent keys with no shared base value.
        /// </summary>
        public static string SuperCrownideaSubchain1 { get { return getValue("SuperCrownideaSubchain1"); } }
        public static string SuperCrownideaSubchain2 { get { return getValue("SuperCrownideaSubchain2"); } }
        public static string SuperCrownideaSubchain3 { get { return getValue("SuperCrownideaSubchain3"); } }
        public static string SuperCrownideaSubchain4 { get { return getValue("SuperCrownideaSubchain4"); } }

        public static string SuperCrownideaActivity1 { get { return getValue("SuperCrownideaActivity1"); } }
        public static string SuperCrownideaActivity2 { get { return getValue("SuperCrownideaActivity2"); } }

        /// <summary>
        /// The List entries form a grid: List1 to List5, then Row1, Row2 and Row3 keys for each of
        /// those five indices, fifteen row keys in all. Adding a sixth list would mean one List
        /// property, three Row properties and four resource entries.
        /// </summary>
        public static string SuperCrownideaList1 { get { return getValue("SuperCrownideaList1"); } }
        public static string SuperCrownideaList2 { get { return getValue("SuperCrownideaList2"); } }
        public static string SuperCrownideaList3 { get { return getValue("SuperCrownideaList3"); } }
        public static string SuperCrownideaList4 { get { return getValue("SuperCrownideaList4"); } }
        public static string SuperCrownideaList5 { get { return getValue("SuperCrownideaList5"); } }

        public static string SuperCrownideaList1Row1 { get { return getValue("SuperCrownideaList1Row1"); } }
        public static string SuperCrownideaList2Row1 { get { return getValue("SuperCrownideaList2Row1"); } }
        public static string SuperCrownideaList3Row1 { get { return getValue("SuperCrownideaList3Row1"); } }
        public static string SuperCrownideaList4Row1 { get { return getValue("SuperCrownideaList4Row1"); } }
        public static string SuperCrownideaList5Row1 { get { return getValue("SuperCrownideaList5Row1"); } }

        public static string SuperCrownideaList1Row2 { get { return getValue("SuperCrownideaList1Row2"); } }
        public static string SuperCrownideaList2Row2 { get { return getValue("SuperCrownideaList2Row2"); } }
        public static string SuperCrownideaList3Row2 { get { return getValue("SuperCrownideaList3Row2"); } }
        public static string SuperCrownideaList4Row2 { get { return getValue("SuperCrownideaList4Row2"); } }
        public static string SuperCrownideaList5Row2 { get { return getValue("SuperCrownideaList5Row2"); } }

        public static string SuperCrownideaList1Row3 { get { return getValue("SuperCrownideaList1Row3"); } }
        public static string SuperCrownideaList2Row3 { get { return getValue("SuperCrownideaList2Row3"); } }
        public static string SuperCrownideaList3Row3 { get { return getValue("SuperCrownideaList3Row3"); } }
        public static string SuperCrownideaList4Row3 { get { return getValue("SuperCrownideaList4Row3"); } }
        public static string SuperCrownideaList5Row3 { get { return getValue("SuperCrownideaList5Row3"); } }

        /// <summary>
        /// MobileSuperCrownideaPreview and MobileSuperCrownideaPreview1, further down, share a
        /// prefix but are unrelated lookups.
        /// </summary>
        public static string MobileSuperCrownideaPreview { get { return getValue("MobileSuperCrownideaPreview"); } }
        public static string MobileSuperCrownideaNormalHtml { get { return getValue("MobileSuperCrownideaNormalHtml"); } }
        public static string MobileSuperCrownideaStrengthenHtml { get { return getValue("MobileSuperCrownideaStrengthenHtml"); } }
        public static string MobileSuperCrownideaImg { get { return getValue("MobileSuperCrownideaImg"); } }
        public static string MobileSuperCrownideaActivity1 { get { return getValue("MobileSuperCrownideaActivity1"); } }
        public static string MobileSuperCrownideaActivity2 { get { return getValue("MobileSuperCrownideaActivity2"); } }
        public static string MobileSuperCrownideaActivity1Img { get { return getValue("MobileSuperCrownideaActivity1Img"); } }
        public static string MobileSuperCrownideaActivity2Img { get { return getValue("MobileSuperCrownideaActivity2Img"); } }
        /// <summary>
        /// The two-level keys 1_1 to 2_3, six in all, are distinct from the single-level
        /// MobileSuperCrownideaSubchain1 to 4 below. Both sets resolve to different resource
        /// entries even where the numbers overlap.
        /// </summary>
        public static string MobileSuperCrownideaSubchain1_1 { get { return getValue("MobileSuperCrownideaSubchain1_1"); } }
        public static string MobileSuperCrownideaSubchain1_2 { get { return getValue("MobileSuperCrownideaSubchain1_2"); } }
        public static string MobileSuperCrownideaSubchain1_3 { get { return getValue("MobileSuperCrownideaSubchain1_3"); } }
        public static string MobileSuperCrownideaSubchain2_1 { get { return getValue("MobileSuperCrownideaSubchain2_1"); } }
        public static string MobileSuperCrownideaSubchain2_2 { get { return getValue("MobileSuperCrownideaSubchain2_2"); } }
        public static string MobileSuperCrownideaSubchain2_3 { get { return getValue("MobileSuperCrownideaSubchain2_3"); } }
        /// <summary>
        /// These two keys spell Supercrownidea with a lower-case c, unlike their neighbours; the
        /// literal passed to getValue names the entry, so the resource entry for each must use that
        /// same spelling.
        /// </summary>
        public static string MobileSupercrownideaNormalHasBoth { get { return getValue("MobileSupercrownideaNormalHasBoth"); } }
        public static string MobileSupercrownideaStrongHasBoth { get { return getValue("MobileSupercrownideaStrongHasBoth"); } }
        public static string MobileSuperCrownideaPreview1 { get { return getValue("MobileSuperCrownideaPreview1"); } }

        public static string MobileSuperCrownideaSubchain1 { get { return getValue("MobileSuperCrownideaSubchain1"); } }
        public static string MobileSuperCrownideaSubchain2 { get { return getValue("MobileSuperCrownideaSubchain2"); } }
        public static string MobileSuperCrownideaSubchain3 { get { return getValue("MobileSuperCrownideaSubchain3"); } }
        public static string MobileSuperCrownideaSubchain4 { get { return getValue("MobileSuperCrownideaSubchain4"); } }

        /// <summary>
        /// NeedRaise and Pause for super crown keywords are each a True and False pair, four keys,
        /// chosen between by the caller.
        /// </summary>
        public static string SuperCrownKeywordNeedRaiseTrueString { get { return getValue("SuperCrownKeywordNeedRaiseTrueString"); } }
        public static string SuperCrownKeywordNeedRaiseFalseString { get { return getValue("SuperCrownKeywordNeedRaiseFalseString"); } }

        public static string SuperCrownKeywordPauseTrueString { get { return getValue("SuperCrownKeywordPauseTrueString"); } }
        public static string SuperCrownKeywordPauseFalseString { get { return getValue("SuperCrownKeywordPauseFalseString"); } }

        /// <summary>
        /// This status group runs 81 through 85, followed by a larger group of eight keys, 91
        /// through 98.
        /// </summary>
        public static string Status81String { get { return getValue("Status81String"); } }
        public static string Status82String { get { return getValue("Status82String"); } }
        public static string Status83String { get { return getValue("Status83String"); } }
        public static string Status84String { get { return getValue("Status84String"); } }
        public static string Status85String { get { return getValue("Status85String"); } }

        public static string Status91String { get { return getValue("Status91String"); } }
        public static string Status92String { get { return getValue("Status92String"); } }
        public static string Status93String { get { return getValue("Status93String"); } }
        public static string Status94String { get { return getValue("Status94String"); } }
        public static string Status95String { get { return getValue("Status95String"); } }
        public static string Status96String { get { return getValue("Status96String"); } }
        public static string Status97String { get { return getValue("Status97String"); } }
        public static string Status98String { get { return getValue("Status98String"); } }

        /// <summary>
        /// 通栏创意
        /// </summary>
        public static string PCCrownListPreview { get { return getValue("PCCrownListPreview"); } }
        /// <summary>
        /// 手机通栏创意
        /// </summary>
        public static string MobileCrownListPreview { get { return getValue("MobileCrownListPreview"); } }
        /// <summary>
        /// Mobile and PC have separate row column format keys. Nothing here calls string.Format, so
        /// if the stored text holds placeholders, the caller fills them.
        /// </summary>
        public static string MobileCrownListRowColumnFormat { get { return getValue("MobileCrownListRowColumnFormat"); } }
        public static string PcCrownListRowColumnFormat { get { return getValue("PcCrownListRowColumnFormat"); } }

        #endregion HtmlRes

        #region 位置路径图
        /// <summary>
        /// The search term range strings are an All entry and a SelfDefined entry; the surrounding
        /// region markers group code only and have no effect at run time.
        /// </summary>
        public static string SearchTermReportKeywordsRangeAll { get { return getValue("SearchTermReportKeywordsRangeAll"); } }
        public static string SearchTermReportKeywordsRangeSelfDefined { get { return getValue("SearchTermReportKeywordsRangeSelfDefined"); } }
        #endregion 位置路径图
        #region 首位创意
        /// <summary>
        /// Input style pause strings follow the same True and False pair pattern used for plans,
        /// groups, keywords and ideas.
        /// </summary>
        public static string InputStylePauseTrueString { get { return getValue("InputStylePauseTrueString"); } }
        public static string InputStylePauseFalseString { get { return getValue("InputStylePauseFalseString"); } }
        public static string InputStyle { get { return getValue("InputStyle"); } }
        public static string InputStyleTitle1 { get { return getValue("InputStyleTitle1"); } }
        public static string InputStyleTitle2 { get { return getValue("InputStyleTitle2"); } }
        public static string InputStyleSubTitle { get { return getValue("InputStyleSubTitle"); } }
        /// <summary>
        /// NewRange and ModifyRange close the class; like every other member they are single
        /// lookups with no fallback value defined here.
        /// </summary>
        public static string NewRange { get { return getValue("NewRange"); } }
        public static string ModifyRange { get { return getValue("ModifyRange"); } }
        #endregion 首位创意
    }
}
