namespace RENNOTIA.Model
{
    /// <summary>
    /// 皇冠通投创意所有类型
    /// </summary>
    public enum CrownCommonKeyPicType
    {
        /// <summary>
        /// Zero-based, so the value is one less than the page number.
        /// </summary>
        Page1Pic = 0,
        Page2Pic = 1,
        Page3Pic = 2,
        /// <summary>
        /// The names below stand for the picture of page 1, 2 or 3 of a mobile crown common key in their callers (the
        /// wizards, the edit screens, the downloads, the uploads and their after-upload, the grids, checks and previews;
        /// Common is a PC key's one picture, which its downloads store as page 1's) and share that page's value above, as
        /// the downloads and the edit's picture buttons store 0, 1 and 2.
        /// </summary>
        Page1 = Page1Pic,
        Page2 = Page2Pic,
        Page3 = Page3Pic,
        BackgroundPic = Page1Pic,
        LogoPic = Page2Pic,
        ThumbnailPic = Page3Pic,
        Subtitle1 = Page1Pic,
        Subtitle2 = Page2Pic,
        Subtitle3 = Page3Pic,
        MyrgPic = Page1Pic,
        UserPic = Page2Pic,
        PlatformPic = Page3Pic,
        Pic1 = Page1Pic,
        Pic2 = Page2Pic,
        Pic3 = Page3Pic,
        Mobile_pic1 = Page1Pic,
        Mobile_pic2 = Page2Pic,
        Mobile_pic3 = Page3Pic,
        AboutUsPic1 = Page1Pic,
        AboutUsPic2 = Page2Pic,
        AboutUsPic3 = Page3Pic,
        Tab1 = Page1Pic,
        Tab2 = Page2Pic,
        Tab3 = Page3Pic,
        页签1 = Page1Pic,
        页签2 = Page2Pic,
        页签3 = Page3Pic,
        Common = Page1Pic,
        ChainOne = Page1Pic,
        ChainTwo = Page2Pic,
        ChainThree = Page3Pic,
        Normal = Page1Pic,
        RedirectWord = Page2Pic,
        RedirectPic = Page3Pic,
        MOBILE_PICTURE1 = Page1Pic,
        MOBILE_PICTURE2 = Page2Pic,
        MOBILE_PICTURE3 = Page3Pic,
        Hot_Img1 = Page1Pic,
        Hot_Img2 = Page2Pic,
        Hot_Img3 = Page3Pic,
        Cover = Page1Pic,
        Avator = Page2Pic,
        UrlPic = Page3Pic,
        MB_Middle_Pic = Page1Pic,
        MB_Event_Small_Pic = Page2Pic,
        MB_Right_Pic = Page3Pic
    }
}
