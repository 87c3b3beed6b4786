/*
 * Names the columns of a batch template and of its result sheet as two enums, whose integer values
 * follow declaration order from zero.
 */
namespace Melrorix.Windows.MyClass.BatchLogic
{
    public enum ETempateColumn  
    {
        objId, cpcPlanId, cpcPlanName, cpcPlanPause, budget, regions, mobilePriceRate, schedule, negativeWords,
        exactNegativeWords, excludeIps, budgetOfflineTime, cpcPlanJoinUnion, cpcGrpId, cpcGrpName, maxPrice, cpcGrpPause, cpcId,
        cpc, cpcPause, matchType, price, cpcVisitUrl, cpcMobileVisitUrl, isShow, cpcIdeaId, title, description1, description2, cpcIdeaPause,
        showUrl, cpcIdeaVisitUrl, mobileShowUrl, cpcIdeaMobileVisitUrl
    }

    /// <summary>
    /// The same name can map to a different integer here: schedule is 7 in ETempateColumn, after
    /// mobilePriceRate, but 6 here. This enum drops the four mobile columns, adds four status
    /// columns and ends with errorCode at 34.
    /// </summary>
    public enum ETempateResult
    {
        objId, cpcPlanId, cpcPlanName, cpcPlanPause, budget, regions, schedule, negativeWords, exactNegativeWords, excludeIps,
        budgetOfflineTime, cpcPlanStatus, cpcPlanJoinUnion, cpcGrpId, cpcGrpName, maxPrice, cpcGrpPause, cpcGrpStatus, cpcId,
        cpc, cpcPause, matchType, price, cpcVisitUrl, isShow, cpcStatus, cpcIdeaId, title, description1, description2, cpcIdeaPause,
        showUrl, cpcIdeaVisitUrl, cpcIdeaStatus, errorCode
    }
}
