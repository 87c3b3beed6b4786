/*
 * Builds the set of status-refresh workers for the current account, subscribes to the director's
 * events, and starts the director on a background thread as soon as it is constructed. Init,
 * progress and completion events are forwarded to the base class's Init, Update and Complete, and
 * Close cancels the run.
 */
using RENNOTIA.Bll;
using RENNOTIA.Model;
using RENNOTIA.Common;
using RENNOTIA.Bll;

namespace Melrorix.Windows
{
    public class UpdateQualityStatusSubject : BackOperationSubject
    {
        UpdateQualityStatusDirector director = new UpdateQualityStatusDirector();
        public UpdateQualityStatusSubject()
        {
            // Each worker is constructed with the director and is not stored in this class.
            new KeywordUpdateQualityStatus(director);
            new IdeaUpdateQualityStatus(director);
            // The optional workers depend on a per-feature check for the current account. Each PC
            // worker is created together with its mobile counterpart.
            if (BAccount.IsSmallAccountOrFullAccount(BUser.CurrentUser.AccountID, "extraidea_industry_sample"))
                new ExtraIdeaUpdateQualityStatus(director);
            if (BAccount.IsSmallAccountOrFullAccount(BUser.CurrentUser.AccountID, "crown_commonkey_sample"))
            {
                new PcCrownCommonKeyUpdateQualityStatus(director);
                new MobileCrownCommonKeyUpdateQualityStatus(director);
            }
            if (BAccount.IsSmallAccountOrFullAccount(BUser.CurrentUser.AccountID, "crown_list_industry_sample"))
            {
                new PcCrownListUpdateQualityStatus(director);
                new MobileCrownListUpdateQualityStatus(director);
            }
            if (BAccount.IsSmallAccountOrFullAccount(BUser.CurrentUser.AccountID, "super_crown_industry_sample"))
            {
                new PcSuperCrownKeywordUpdateQualityStatus(director);
                new MobileSuperCrownKeywordUpdateQualityStatus(director);
                new PcSuperCrownIdeaUpdateQualityStatus(director);
                new MobileSuperCrownIdeaUpdateQualityStatus(director);
            }
            new GroupUpdateQualityStatus(director);
            new PlanUpdateQualityStatus(director);
            // Handlers are attached before RunAsync, so the init and first progress messages
            // raised from the background thread are not missed.
            director.InitNotify += new BackOperationDirector.InitHandler(director_InitNotify);
            director.UpdateNotify += new BackOperationDirector.MessageNotifyHandler(director_MessageNotify);
            director.CompleteNotify += new BackOperationDirector.CompleteHandler(director_CompleteOperation);
            director.RunAsync();
        }
        public void Close()
        {
            // Cancel sets the director's flag and aborts its worker threads, so the run ends
            // without a completion notice.
            director.Cancel();
        }

        private void director_InitNotify(object sender, BackOperationMessage msg)
        {
            Init(msg);
        }

        private void director_CompleteOperation(object sender, string msg)
        {
            Complete(msg);
        }

        private void director_MessageNotify(object sender, BackOperationMessage msg)
        {
            // The latest message is kept in msg before being passed on.
            this.msg = msg;
            Update(msg);
        }
    }
}
