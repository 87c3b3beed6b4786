/*
 * Builds the catalogue of fields that the advanced search offers. Each SearItem ties a localized
 * label to a table and column, a value type and the comparison operators allowed for that type;
 * boolean, enum and match-type fields also carry the fixed choices a user can pick. The operator
 * lists and choice lists are static and built once. ListItems is an instance field, so its
 * initializer runs at construction, after the statics are filled, and every instance points its
 * Where and Object at the same shared list objects.
 */
using RENNOTIA.Model;
using RENNOTIA.Model.MelrorixEnum;
using System.Collections.Generic;
using Melrorix.Language;
using Melrorix.Windows.MyClass;

namespace Melrorix.Windows
{
    /// <summary>
    /// 高级搜索类
    /// </summary>
    public class AdvanceSearch
    {
        /// <summary>
        /// The tens digit of an item ID gives the table (1x Plan, 2x Group, 3x Idea, 4x KeyWord),
        /// and the units digit numbers fields within it. Status appears under four tables with a
        /// different choice list each, so Table plus Column, not Column alone, identifies the
        /// choices. KeyWord.Cpc is typed TYPE_STRING, so it gets the text operators rather than the
        /// numeric ones.
        /// </summary>
        public List<SearItem> ListItems = new List<SearItem>
        {
            new SearItem{ID=11, Text=AppLanguage.AdvancedSearchPlanName,Table="Plan", Column="CpcPlanName", Type = SearItemType.TYPE_STRING, Where=WhereString},
            new SearItem{ID=12, Text=AppLanguage.AdvancedSearchPlanPause,Table="Plan", Column="Pause", Type = SearItemType.TYPE_BOOL, Where=WhereOther, Object=ItemPause},
            new SearItem{ID=13, Text=AppLanguage.AdvancedSearchPlanBudget,Table="Plan", Column="Budget", Type = SearItemType.TYPE_DOUBLE, Where=WhereDouble},
            new SearItem{ID=14, Text=AppLanguage.AdvancedSearchPlanStatus,Table="Plan", Column="Status", Type = SearItemType.TYPE_ENUM, Where=WhereOther, Object=ItemStatusPlan},
                            
            new SearItem{ID=21, Text=AppLanguage.AdvancedSearchGroupName,Table="Group", Column="GroupName", Type = SearItemType.TYPE_STRING, Where=WhereString},
            new SearItem{ID=22, Text=AppLanguage.AdvancedSearchGroupStatus,Table="Group", Column="Status", Type = SearItemType.TYPE_ENUM, Where=WhereOther, Object=ItemStatusGroup},
            new SearItem{ID=23, Text=AppLanguage.AdvancedSearchGroupMaxprice,Table="Group", Column="Maxprice", Type = SearItemType.TYPE_DOUBLE, Where=WhereDouble},

            new SearItem{ID=31, Text=AppLanguage.AdvancedSearchIdeaTitle,Table="Idea", Column="Title", Type = SearItemType.TYPE_STRING, Where=WhereString},
            new SearItem{ID=32, Text=AppLanguage.AdvancedSearchIdeaStatus,Table="Idea", Column="Status", Type = SearItemType.TYPE_ENUM, Where=WhereOther, Object=ItemStatusIdea},
            new SearItem{ID=33, Text=AppLanguage.AdvancedSearchIdeaDescription1,Table="Idea", Column="Description1", Type = SearItemType.TYPE_STRING, Where=WhereString},
            new SearItem{ID=34, Text=AppLanguage.AdvancedSearchIdeaDescription2,Table="Idea", Column="Description2", Type = SearItemType.TYPE_STRING, Where=WhereString},
            new SearItem{ID=35, Text=AppLanguage.AdvancedSearchIdeaVisitUrl,Table="Idea", Column="VisitUrl", Type = SearItemType.TYPE_STRING, Where=WhereString},
            new SearItem{ID=36, Text=AppLanguage.AdvancedSearchIdeaShowUrl,Table="Idea", Column="ShowUrl", Type = SearItemType.TYPE_STRING, Where=WhereString},

            new SearItem{ID=41, Text=AppLanguage.AdvancedSearchKeyWordCpc,Table="KeyWord", Column="Cpc", Type = SearItemType.TYPE_STRING, Where=WhereString},
            new SearItem{ID=42, Text=AppLanguage.AdvancedSearchKeyWordStatus,Table="KeyWord", Column="Status", Type = SearItemType.TYPE_ENUM, Where=WhereOther, Object=ItemStatusKeyword},
            new SearItem{ID=43, Text=AppLanguage.AdvancedSearchKeyWordPrice,Table="KeyWord", Column="Price", Type = SearItemType.TYPE_DOUBLE, Where=WhereDouble},
            new SearItem{ID=44, Text=AppLanguage.AdvancedSearchKeyWordCpcQuality,Table="KeyWord", Column="CpcQuality", Type = SearItemType.TYPE_DOUBLE, Where=WhereDouble},
            new SearItem{ID=45, Text=AppLanguage.AdvancedSearchKeyWordMatchType,Table="KeyWord", Column="MatchType", Type = SearItemType.TYPE_MATCHTYPE, Where=WhereOther, Object = ItemMatchType},
            new SearItem{ID=46, Text=AppLanguage.AdvancedSearchKeyWordVisitUrl,Table="KeyWord", Column="VisitUrl", Type = SearItemType.TYPE_STRING, Where=WhereString},
        };

        /// <summary>
        /// This is the only operator list with containment tests, and every TYPE_STRING item uses
        /// it.
        /// </summary>
        static List<SearItemWhere> WhereString = new List<SearItemWhere>
        {
            new SearItemWhere(SearItemWhereType.TYPE_EQUAL),
            new SearItemWhere(SearItemWhereType.TYPE_NOTEQUAL),
            new SearItemWhere(SearItemWhereType.TYPE_CONTAIN),
            new SearItemWhere(SearItemWhereType.TYPE_NOTCONTAIN)
        };

        /// <summary>
        /// Every TYPE_DOUBLE item uses this list, which adds greater-than and less-than to the
        /// equality pair.
        /// </summary>
        static List<SearItemWhere> WhereDouble = new List<SearItemWhere>
        {
            new SearItemWhere(SearItemWhereType.TYPE_EQUAL),
            new SearItemWhere(SearItemWhereType.TYPE_NOTEQUAL),
            new SearItemWhere(SearItemWhereType.TYPE_GT),
            new SearItemWhere(SearItemWhereType.TYPE_LT)
        };

        /// <summary>
        /// Bool, enum and match-type items get only equal and not-equal, because their values come
        /// from a fixed choice list rather than free input.
        /// </summary>
        static List<SearItemWhere> WhereOther = new List<SearItemWhere>
        {
            new SearItemWhere(SearItemWhereType.TYPE_EQUAL),
            new SearItemWhere(SearItemWhereType.TYPE_NOTEQUAL)
        };


        /// <summary>
        /// Value 1 is labelled with GetPauseValue(true) and 0 with GetPauseValue(false). In this
        /// list and every choice list below, ID equals Value.
        /// </summary>
        static List<SearItemEnum> ItemPause = new List<SearItemEnum>
        {
            new SearItemEnum{ID=1, Column="Pause", Text=CommonMethod.GetPauseValue(true), Value=1},
            new SearItemEnum{ID=0, Column="Pause", Text=CommonMethod.GetPauseValue(false), Value=0},
        };

        /// <summary>
        /// Plan status codes 11 and 12 are each labelled by the AppLanguage string with the same
        /// number.
        /// </summary>
        static List<SearItemEnum> ItemStatusPlan = new List<SearItemEnum>
        {
            new SearItemEnum{ID=11, Column="Status", Text=AppLanguage.Status11, Value=11},
            new SearItemEnum{ID=12, Column="Status", Text=AppLanguage.Status12, Value=12},
        };

        static List<SearItemEnum> ItemStatusGroup = new List<SearItemEnum>
        {
            new SearItemEnum{ID=21, Column="Status", Text=AppLanguage.Status21, Value=21},
            new SearItemEnum{ID=22, Column="Status", Text=AppLanguage.Status22, Value=22},
            new SearItemEnum{ID=23, Column="Status", Text=AppLanguage.Status23, Value=23},
        };

        /// <summary>
        /// Idea statuses use codes 41 to 44 while KeyWord statuses use 31 to 35, the opposite tens
        /// digits from the 3x/4x item IDs. The lists are wired to items by name, not by number.
        /// </summary>
        static List<SearItemEnum> ItemStatusIdea = new List<SearItemEnum>
        {
            new SearItemEnum{ID=41, Column="Status", Text=AppLanguage.Status41, Value=41},
            new SearItemEnum{ID=42, Column="Status", Text=AppLanguage.Status42, Value=42},
            new SearItemEnum{ID=43, Column="Status", Text=AppLanguage.Status43, Value=43},
            new SearItemEnum{ID=44, Column="Status", Text=AppLanguage.Status44, Value=44},
        };

        static List<SearItemEnum> ItemStatusKeyword = new List<SearItemEnum>
        {
            new SearItemEnum{ID=31, Column="Status", Text=AppLanguage.Status31, Value=31},
            new SearItemEnum{ID=32, Column="Status", Text=AppLanguage.Status32, Value=32},
            new SearItemEnum{ID=33, Column="Status", Text=AppLanguage.Status33, Value=33},
            new SearItemEnum{ID=34, Column="Status", Text=AppLanguage.Status34, Value=34},
            new SearItemEnum{ID=35, Column="Status", Text=AppLanguage.Status35, Value=35},
        };

        /// <summary>
        /// These match-type choices 0 and 1 belong to KeyWord.MatchType, the only TYPE_MATCHTYPE
        /// item.
        /// </summary>
        static List<SearItemEnum> ItemMatchType = new List<SearItemEnum>
        {
            new SearItemEnum{ID=0, Column="MatchType", Text=AppLanguage.MatchType0, Value=0},
            new SearItemEnum{ID=1, Column="MatchType", Text=AppLanguage.MatchType1, Value=1},
        };
    }
}
