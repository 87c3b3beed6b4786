/*
 * Holds twelve independent flags, one per kind of URL, picture link or activity column, all false
 * until set.
 */
namespace RENNOTIA.Model.SaveSetting
{
    /// <summary>
    /// Being a struct, assigning or passing it copies the flags, so setting one on a copy leaves
    /// the original unchanged.
    /// </summary>
    public struct UrlType
    {
        public bool hasVisitUrl;
        public bool hasShowUrl;
        public bool hasMobileVisitUrl;
        public bool hasMobileShowUrl;
        public bool hasSubchainUrl;
        public bool hasPicUrl;
        public bool hasActivityUrl;
        public bool hasColumnsActivity;
        public bool hasActivityPicUrl;
        public bool hasActivitySubchainUrl;
        public bool hasMainPicUrl;
        public bool hasActivityDesUrl;
    }
}
