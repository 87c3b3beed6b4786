using System.Collections.Generic;
using RENNOTIA.Bll;

namespace Melrorix.StartUp
{
    /// <summary>
    /// Quality status update of the WPF side: DoUpdateQualityStatus builds the updaters for the given plans
    /// (null: every plan) as 009's UpdateQualityStatusSubject does for the account, and runs them.
    /// </summary>
    public class UpdateQualityStatusSubject : BackOperationSubject
    {
        UpdateQualityStatusDirector director = new UpdateQualityStatusDirector();

        public void DoUpdateQualityStatus(List<long> planidList)
        {
            // Each updater registers itself with the director in its base constructor.
            new KeywordUpdateQualityStatus(director, planidList);
            new IdeaUpdateQualityStatus(director, planidList);
            if (BAccount.IsSmallAccountOrFullAccount(BUser.CurrentUser.AccountID, "extraidea_industry_sample"))
                new ExtraIdeaUpdateQualityStatus(director, planidList);
            if (BAccount.IsSmallAccountOrFullAccount(BUser.CurrentUser.AccountID, "crown_commonkey_sample"))
            {
                new PcCrownCommonKeyUpdateQualityStatus(director, planidList);
                new MobileCrownCommonKeyUpdateQualityStatus(director, planidList);
            }
            if (BAccount.IsSmallAccountOrFullAccount(BUser.CurrentUser.AccountID, "crown_list_industry_sample"))
            {
                new PcCrownListUpdateQualityStatus(director, planidList);
                new MobileCrownListUpdateQualityStatus(director, planidList);
            }
            if (BAccount.IsSmallAccountOrFullAccount(BUser.CurrentUser.AccountID, "super_crown_industry_sample"))
            {
                new PcSuperCrownKeywordUpdateQualityStatus(director, planidList);
                new MobileSuperCrownKeywordUpdateQualityStatus(director, planidList);
                new PcSuperCrownIdeaUpdateQualityStatus(director, planidList);
                new MobileSuperCrownIdeaUpdateQualityStatus(director, planidList);
            }
            new GroupUpdateQualityStatus(director, planidList);
            new PlanUpdateQualityStatus(director, planidList);
            director.InitNotify += (sender, msg) => Init(msg);
            director.UpdateNotify += (sender, msg) => { this.msg = msg; Update(msg); };
            director.CompleteNotify += (sender, msg) => Complete(msg);
            director.RunAsync();
        }

        public void Close()
        {
            director.Cancel();
        }
    }
}
