/*
 * Validates a single-image entity's themes, visit URL and, optionally, its large picture, and maps
 * its review status to a display label. Validate checks the themes first and then the URL, and
 * passes BigPic to ValidatePic only when validePic is true. The first failing ErrorCode is
 * returned.
 */
using RENNOTIA.Common;
using RENNOTIA.Model.MelrorixEnum;
using Melrorix.Language;
using System;
using System.Drawing;
using System.IO;
using System.Linq;

namespace RENNOTIA.Bll.ModelService
{
    public class SingleImageValue
    {
		public const int SingleImageBindAccountMaxCount = 30;
		public const int SingleImageBindPlanMaxCount = 10;
		public const int SingleImageBindGroupMaxCount = 5;

		public static Model.MelrorixEnum.ErrorCode Validate(RENNOTIA.Model.Entity.SingleImageEntity entity, string[] domainUrls, bool validePic = false)
        {
            //主题个数
            const int maxTopicsCount = 5;
            //主题字符个数
            const int maxTopicBytesLength = 40;
            const int maxVisitUrlLength = 1024;
            var themes = entity.Themes;
            // Between one and five themes pass. Each is then held to 40 bytes by GetBytesLength
            // before its characters are checked, so an over-long theme reports the length error.
            if (themes == null || themes.Count() == 0)
                return ErrorCode.SingleImage__Topic_IsNull;
            if (themes.Count() > maxTopicsCount)
                return ErrorCode.SingleImage_Topic_Count_ErrorFormat;

            foreach (var theme in themes)
            {
                if (MyTools.GetBytesLength(theme) > maxTopicBytesLength)
                    return ErrorCode.SingleImage_Topic_Length_ErrorFormat;
                //主题和文字校验规则一样，禁止一切特殊字符，仅支持中文、英文、数字，及全角半角空格。
                if (!MyTools.ValidateWords(theme))
                    return ErrorCode.SingleImage_Topic_Incorrect;
            }

            //落地页
            if (!string.IsNullOrEmpty(entity.VisitUrl))
            {
                // The visit URL is optional; a non-empty one must be at most 1024 characters and
                // must pass the domain check.
                if (entity.VisitUrl.Length > maxVisitUrlLength)
                    return ErrorCode.SingleImage_VisitUrl_Length_ErrorFormat;

                if (!BCommon.ValidDomainUrls(entity.VisitUrl, domainUrls, true))
                    return ErrorCode.SingleImage_VisitUrl_NotValid;
            }

            if (validePic)
            {
                // Only BigPic is checked, and its result is returned directly. With validePic
                // false, an empty BigPic still passes.
                return ValidatePic(entity.BigPic);
            }

            return ErrorCode.OK;
        }

        public static ErrorCode ValidatePic(string picLocalPath)
        {
            var maxFileSize = 220; //单位：kb 
            var minWith = 330;
            var minHeight = 330;

            if (string.IsNullOrEmpty(picLocalPath) || !File.Exists(picLocalPath))
                return ErrorCode.SingleImage_PicPath_IsNull_ErrorFormat;

            var fileInfo = new FileInfo(picLocalPath);
            var extensions = new[] { ".jpg", ".jpeg", ".png" };
            if (!extensions.Contains(fileInfo.Extension.ToLower()))
                return ErrorCode.SingleImage_PicFormat_ErrorFormat;

            // maxFileSize is in kilobytes, so the limit is 225280 bytes. The extension test above
            // is case-insensitive through ToLower.
            if (fileInfo.Length > maxFileSize * 1024)
                return ErrorCode.SingleImage_PicSize_ErrorFormat;

            using (var img = Image.FromFile(picLocalPath))
            {
                // Unlike the picture-set and picture-text checks, any square of at least 330
                // pixels passes. The square test runs first, so 300x400 reports the
                // width-equals-height error. A 300x300 image reports PicSize_ErrorFormat, the same
                // code as an oversized file.
                if (img.Height != img.Width)
                    return ErrorCode.SingleImage_Pic_WidthEqualsHeight_ErrorFormat;

                if (img.Height < minHeight || img.Width < minWith)
                    return ErrorCode.SingleImage_PicSize_ErrorFormat;
            }

            return ErrorCode.OK;
        }

        public static string StatusStr(OnlineType tag, Model.MelrorixEnum.StatusAll status)
        {
            // A Local tag returns AppSetting.LocalNew whatever the status. Statuses other than the
            // three first-review values give an empty string.
            if (OnlineType.Local == tag)
                return AppSetting.LocalNew;

            switch (status)
            {
                case StatusAll.一审失败:
                    return "审核未通过";
                case StatusAll.一审中:
                    return "审核中";
                case StatusAll.一审通过:
                    return "正常";
                default:
                    return string.Empty;
            }
        }
    }
}
