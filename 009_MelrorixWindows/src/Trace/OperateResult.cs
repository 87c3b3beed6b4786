namespace Melrorix.Windows.Trace
{
    /// <summary>
    /// Counts of one import, paste or download, by kind of material, handed to the performance
    /// trace.
    /// </summary>
    public class OperateResult
    {
        public string OperateType { get; set; }
        public int AccountTotal { get; set; }
        public int AccountSuccess { get; set; }
        public int AccountFail { get; set; }
        public int PlanTotal { get; set; }
        public int PlanSuccess { get; set; }
        public int PlanFail { get; set; }
        public int GroupTotal { get; set; }
        public int GroupSuccess { get; set; }
        public int GroupFail { get; set; }
        public int KeywordTotal { get; set; }
        public int KeywordSuccess { get; set; }
        public int KeywordFail { get; set; }
        public int IdeaTotal { get; set; }
        public int IdeaSuccess { get; set; }
        public int IdeaFail { get; set; }
        public int PCExtraideaTotal { get; set; }
        public int PCExtraideaSuccess { get; set; }
        public int PCExtraideaFail { get; set; }
        public int MobileExtraideaTotal { get; set; }
        public int MobileExtraideaSuccess { get; set; }
        public int MobileExtraideaFail { get; set; }
        public int SuperCrownideaSuccess { get; set; }
        public int SuperCrownideaFail { get; set; }
        public int MobileSuperCrownideaSuccess { get; set; }
        public int MobileSuperCrownideaFail { get; set; }
        public int SuperCrownkeywordSuccess { get; set; }
        public int SuperCrownkeywordFail { get; set; }
        public int MobileSuperCrownkeywordSuccess { get; set; }
        public int MobileSuperCrownkeywordFail { get; set; }
        public int PcCrownCommonkeySuccess { get; set; }
        public int PcCrownCommonkeyFail { get; set; }
        public int MobileCrownCommonkeySuccess { get; set; }
        public int MobileCrownCommonkeyFail { get; set; }
        public int PCCrownListSuccess { get; set; }
        public int PCCrownListFail { get; set; }
        public int MobileCrownListSuccess { get; set; }
        public int MobileCrownListFail { get; set; }
    }
}
