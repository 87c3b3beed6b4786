/*
 * Validates big-image promotion data (theme texts, an optional click-through URL and, on request,
 * the local picture file) and maps a record's online tag and review status to display text.
 * Validate runs its checks in a fixed order and returns the first failing ErrorCode. It hands off
 * to ValidatePic only when asked to, so callers can skip disk access.
 */
using RENNOTIA.Common;
using RENNOTIA.Model.Entity;
using RENNOTIA.Model.MelrorixEnum;
using Melrorix.Language;
using System;
using System.Linq;
using System.IO;
using System.Drawing;

namespace RENNOTIA.Bll.ModelService
{
    /// <summary>
    /// Stateless helper: every member is static or const, so nothing is shared between calls.
    /// </summary>
    public class BigImageValue
    {
        #region 【业务规则】
        /// <summary>
        /// 大图推广最多绑定账户数
        /// </summary>
        public const int BigImageBindAccountMaxCount = 30;
        /// <summary>
        /// 大图推广最多绑定计划数
        /// </summary>
        public const int BigImageBindPlanMaxCount = 10;
        /// <summary>
        /// 大图推广最多绑定分组数
        /// </summary>
        public const int BigImageBindGroupMaxCount = 5;
        #endregion

        /// <summary>
        /// 验证大图推广信息是否正确
        /// </summary>
        /// <param name="entity"></param>
        /// <param name="domainUrls">工具上的域名</param>
        /// <param name="validePic">验证大图片大小是否正确</param>
        /// <returns></returns>
        public static ErrorCode Validate(BigImageEntity entity, string[] domainUrls, bool validePic = false)
        {
            int maxCountFont = 5;//最大文案字数
            int maxLenFont = 40;//最大文案长度
            int maxLenPicVisitUrl = 1024;//最大图片链接访问URL长度

            #region 文案
            string[] Themes = entity.Themes;
            // A null or empty array is rejected before the count limit is applied; six themes
            // return BigImageThemesVolume even when every text is valid.
            if (Themes == null || Themes.Count() == 0)
            {
                return ErrorCode.BigImageThemeEmpty;        //文案 不能为空
            }
            if (Themes.Count() > maxCountFont)
            {
                return ErrorCode.BigImageThemesVolume;     //文案个数字数不能超过
            }
            // Each theme's length is checked before its wording, and the loop stops at the first
            // bad theme. Length is measured by MyTools.GetBytesLength, not string.Length.
            foreach (string theme in Themes)
            {
                if (MyTools.GetBytesLength(theme) > maxLenFont)
                    return ErrorCode.BigImageThemeLength;       //文案长度不能超过40个字符
                if (!MyTools.ValidateWords(theme))
                    return ErrorCode.BigImageThemeError;        //文案只能由汉字、下划线、{_字母_}、{_数字_}构成
            }

            #endregion

            #region 图片链接访问URL
            // The URL is optional: a null or empty value skips both the length check and the
            // domain check. Its length is counted with string.Length.
            if (!string.IsNullOrEmpty(entity.PicVisitUrl))
            {
                if (entity.PicVisitUrl.Length > maxLenPicVisitUrl)//验证图片链接长度
                    return ErrorCode.BigImagePicVisitUrlLengthMax;
                if (!BCommon.ValidDomainUrls(entity.PicVisitUrl, domainUrls, true))
                    return ErrorCode.BigImagePicVisitUrlDomainError;
            }
            #endregion

            // Picture checks read the file from disk, so they run only when validePic is true, and
            // their result becomes the return value.
            if (validePic)
            {
                return ValidatePic(entity.BigPic);//验证大图大小
            }
            return ErrorCode.Success;
        }

        /// <summary>
        /// 验证图片
        /// </summary>
        /// <param name="picLocalPath">图片路径</param>
        /// <returns></returns>
        public static ErrorCode ValidatePic(string picLocalPath)
        {
            int bigPicMaxSize = 660;//大图片的最大容量
            int bigPicMaxWidth = 800;//大图片的宽度
            int bigPicMaxHeight = 267;//大图片的高度
            if (string.IsNullOrEmpty(picLocalPath) || !File.Exists(picLocalPath))
            {
                return ErrorCode.BigImagePictureNotExists;//图片不存在
            }

            var fi = new FileInfo(picLocalPath);
            // The extension is lower-cased first, so ".PNG" and ".Jpg" pass while ".gif" fails.
            var extentions = new[] { ".jpg", ".jpeg", ".png" };
            if (!extentions.Contains(fi.Extension.ToLower()))
            {
                return ErrorCode.BigImagePictureFormatError;//图片格式不正确
            }
            // 660 * 1024 = 675,840 bytes; a file of exactly that size passes.
            if (fi.Length > bigPicMaxSize * 1024)
            {
                return ErrorCode.BigImagePictureVolume;//图片容量错误
            }

            // Width and height are checked as minimums: 800x267 or larger passes, while 799x267
            // fails. Disposing the image releases the file handle that Image.FromFile opened.
            using (var image = Image.FromFile(picLocalPath))
            {
                if (image.Height < bigPicMaxHeight || image.Width < bigPicMaxWidth)
                {
                    return ErrorCode.BigImagePictureHWError;//图片大小错误
                }
            }

            return ErrorCode.Success;
        }

        public static string StatusStr(OnlineType tag, StatusAll status)
        {
            // A locally created record shows the local-new label whatever its status, and a status
            // outside the three cases yields an empty string.
            if (OnlineType.Local == tag)
                return AppSetting.LocalNew;
            switch (status)
            {
                case StatusAll.CheckUnpass:
                    return "审核未通过";
                case StatusAll.Checking:
                    return "审核中";
                case StatusAll.Normal:
                    return "正常";
                default:
                    return string.Empty;
            }
        }
    }
}
