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
        Page1 = 3,
        Page2 = 4,
        Page3 = 5,
        BackgroundPic = 6,
        LogoPic = 7,
        ThumbnailPic = 8,
        Subtitle1 = 9,
        Subtitle2 = 10,
        Subtitle3 = 11,
        MyrgPic = 12,
        UserPic = 13,
        PlatformPic = 14,
        Pic1 = 15,
        Pic2 = 16,
        Pic3 = 17,
        Mobile_pic1 = 18,
        Mobile_pic2 = 19,
        Mobile_pic3 = 20,
        AboutUsPic1 = 21,
        AboutUsPic2 = 22,
        AboutUsPic3 = 23,
        Tab1 = 24,
        Tab2 = 25,
        Tab3 = 26,
        页签1 = 27,
        页签2 = 28,
        页签3 = 29,
        Common = 30,
        ChainOne = 31,
        ChainTwo = 32,
        ChainThree = 33,
        Normal = 34,
        RedirectWord = 35,
        RedirectPic = 36,
        MOBILE_PICTURE1 = 37,
        MOBILE_PICTURE2 = 38,
        MOBILE_PICTURE3 = 39,
        Hot_Img1 = 40,
        Hot_Img2 = 41,
        Hot_Img3 = 42,
        Cover = 43,
        Avator = 44,
        UrlPic = 45,
        MB_Middle_Pic = 46,
        MB_Event_Small_Pic = 47,
        MB_Right_Pic = 48
    }
}
