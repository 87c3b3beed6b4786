namespace RENNOTIA.API.Melrorix
{
    /// <summary>
    /// Which material kinds an account download asks for. DownloadString sends them as one '1'/'0'
    /// digit each, in this order: keyword, idea, extra idea, super crown, crown common key, crown
    /// list, input style, subchain, list, common key, single image, pic text, pic set, big image.
    /// A string set directly is sent as it is.
    /// </summary>
    public class DataDownLoadType
    {
        private string downloadString;

        public bool IsKwdDown { get; set; }
        public bool IsIdeaDown { get; set; }
        public bool IsExtraideaDown { get; set; }
        public bool IsSuperCrownDown { get; set; }
        public bool IsCrownCommonKeyDown { get; set; }
        public bool IsCrownListDown { get; set; }
        public bool IsInputStyleDown { get; set; }
        public bool IsSubchainDown { get; set; }
        public bool IsListDown { get; set; }
        public bool IsCommonKeyDown { get; set; }
        public bool IsSingleImage { get; set; }
        public bool IsPicText { get; set; }
        public bool IsPicSet { get; set; }
        public bool IsBigImage { get; set; }
        public bool IsReportDown { get; set; }

        public string DownloadString
        {
            get
            {
                if (downloadString != null)
                {
                    return downloadString;
                }
                bool[] flags = { IsKwdDown, IsIdeaDown, IsExtraideaDown, IsSuperCrownDown, IsCrownCommonKeyDown, IsCrownListDown, IsInputStyleDown,
                    IsSubchainDown, IsListDown, IsCommonKeyDown, IsSingleImage, IsPicText, IsPicSet, IsBigImage };
                string result = string.Empty;
                foreach (bool flag in flags)
                {
                    result += flag ? "1" : "0";
                }
                return result;
            }
            set { downloadString = value; }
        }
    }
}
