/*
 * Builds the form for each upload step from values that callers store on this object beforehand. A
 * caller sets the account, plans and other lists as the steps progress, then asks
 * GetNextStepWindow for a step and receives a new window built from whatever the properties hold
 * at that moment.
 */
using System.Collections.Generic;
using RENNOTIA.Model;
using System.Windows.Forms;

namespace Melrorix.Windows
{
    public class StepFactory
    {

        public MUser User { get; set; }
        /// <summary>
        /// Account feeds the SelectPlan and Check windows; the final upload window reads
        /// PassedAccount instead, so the two are set separately.
        /// </summary>
        public MAccount Account { get; set; }


        /// <summary>
        /// These lists are not copied here; the EndUpload window gets the references set at call
        /// time, or null for any left unset.
        /// </summary>
        public List<MPlan> PassedPlans { get; set; }
        public List<MGroup> PassedGroups { get; set; }
        public List<MKeyWord> PassedKeywords { get; set; }

        public List<MIdea> PassedIdeas { get; set; }
        public List<MShadowIdea> PassedShadowIdeas { get; set; }

        public List<MExtraidea> PassedExtraIdeas { get; set; }

        public List<MSuperCrownidea> PassedSuperCrownideas { get; set; }
        public List<MSuperCrownidea> PassedShadowSuperCrownIdeas { get; set; }

        public List<MSuperCrownidea> PassedMobileSuperCrownideas { get; set; }
        public List<MSuperCrownidea> PassedShadowMobileSuperCrownIdeas { get; set; }

        public List<MSuperCrownkeyword> PassedSuperCrownkeywords { get; set; }

        public List<MSuperCrownkeyword> PassedMobileSuperCrownkeywords { get; set; }

        public List<MCrownCommonKey> PassedPcCrownCommonKeys { get; set; }

        public List<MCrownCommonKey> PassedPcShadowCrownCommonKeys { get; set; }

        public List<MCrownCommonKey> PassedMobileCrownCommonKeys { get; set; }

        public List<MCrownCommonKey> PassedMobileShadowCrownCommonKeys { get; set; }

        public List<MCrownList> PassedPCCrownLists { get; set; }
        public List<MCrownList> PassedPCShadowCrownLists { get; set; }
        public List<MCrownList> PassedMobileCrownLists { get; set; }
        public List<MCrownList> PassedMobileShadowCrownLists { get; set; }


        public MAccount PassedAccount { get; set; }

        /// <summary>
        /// A new form is created on every call and nothing is cached, so calling twice for the same
        /// step gives two separate windows.
        /// </summary>
        public Form GetNextStepWindow(MelrorixEnum.UploadStep step)
        {
            switch (step)
            {
                case MelrorixEnum.UploadStep.SelectAccount:
                    return new MySelectAccount();
                case MelrorixEnum.UploadStep.SelectPlan:
                    return new MySelectPlan(this.Account);
                // Check needs PassedPlans to be filled first, since it is passed as it stands.
                case MelrorixEnum.UploadStep.Check:

                    return new MyCheck(this.PassedPlans, this.Account);
                case MelrorixEnum.UploadStep.EndUpload:
                    // Many of these arguments share a type, so a reordering still compiles but
                    // hands the wrong list to the window.
                    return new MyUpload(this.PassedPlans, this.PassedGroups, this.PassedKeywords, this.PassedIdeas, this.PassedShadowIdeas,this.PassedExtraIdeas, this.PassedSuperCrownideas,this.PassedShadowSuperCrownIdeas, this.PassedMobileSuperCrownideas,this.PassedShadowMobileSuperCrownIdeas,this.PassedSuperCrownkeywords, this.PassedMobileSuperCrownkeywords, this.PassedPcCrownCommonKeys, this.PassedPcShadowCrownCommonKeys, this.PassedMobileCrownCommonKeys, this.PassedMobileShadowCrownCommonKeys, this.PassedPCCrownLists, this.PassedPCShadowCrownLists, this.PassedMobileCrownLists,this.PassedMobileShadowCrownLists,this.PassedAccount);
                // Any step value without its own case restarts at account selection.
                default:
                    return new MySelectAccount();
            }
        }

    }
}
