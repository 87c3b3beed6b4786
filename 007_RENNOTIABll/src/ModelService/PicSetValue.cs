/*
 * Validates a picture-set entity and maps its review status to a display label. Validate sends
 * each picture to ValidatePicItem, which reaches ValidatePic only when validePic is true, and then
 * checks the themes. Every step returns the first failing ErrorCode, so callers see one error at a
 * time.
 */
using RENNOTIA.BizConst.Constants;
using RENNOTIA.Common;
using RENNOTIA.Model.MelrorixEnum;
using Melrorix.Language;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;

namespace RENNOTIA.Bll.ModelService
{
    public class PicSetValue
    {
		private const int Max_Theme_Byte_Length = 40;
		private const int Max_URL_Length = 1024;
		/// <summary>
		/// In kilobytes: ValidatePic allows at most 220 * 1024 = 225280 bytes.
		/// </summary>
		private const int Max_File_Size = 220;
		private const int Img_Width = 330;
		private const int Img_Height = 330;

		public const int PicSetBindAccountMaxCount = 30;
		public const int PicSetBindPlanMaxCount = 10;
		public const int PicSetBindGroupMaxCount = 5;

		/// <summary>
		/// Pictures are checked before themes, so an entity with a bad picture and no themes
		/// reports the picture error. An empty PicArray goes straight to the theme checks.
		/// </summary>
		public static Model.MelrorixEnum.ErrorCode Validate(RENNOTIA.Model.Entity.PicSetEntity entity, string[] domainUrls, bool validePic = false)
		{
			HashSet<string> picMds = new HashSet<string>();
			foreach (var item in entity.PicArray)
			{
				var errorCode = ValidatePicItem(item, domainUrls, validePic);
				if (errorCode != ErrorCode.OK)
					return errorCode;

				// The duplicate test on PicMd5 runs only after the item has passed its own checks,
				// so that item's own error wins over a duplicate.
				if (picMds.Contains(item.PicMd5))
					return ErrorCode.PicSet_Pictures_Same;

				picMds.Add(item.PicMd5);
			}

			//主题
			string[] themes = entity.Themes;
			if (themes == null || !themes.Any())
				return ErrorCode.PicSet_Themes_Null;

			// Five themes pass and a sixth fails. Each theme's byte length is tested before its
			// characters, so an over-long theme with bad characters reports the length error.
			if (themes.Length > 5)
				return ErrorCode.PicSet_Themes_Count_Outof_Range;

			foreach (var theme in themes)
			{
				if (MyTools.GetBytesLength(theme) > Max_Theme_Byte_Length)
					return ErrorCode.PicSet_Theme_Outof_Range;

				if (!MyTools.ValidateNumEnChCharacter(theme))
					return ErrorCode.PicSet_Theme_Incorrect;
			}

			return ErrorCode.OK;
		}

		private static ErrorCode ValidatePicItem(RENNOTIA.Model.Entity.PicSetPictureItem picItem, string[] domainUrls, bool validePic = false)
		{
			if (!string.IsNullOrEmpty(picItem.PicVisitUrl))
			{
				if (picItem.PicVisitUrl.Length > Max_URL_Length)
					return ErrorCode.PicSet_VisitUrl_Length_Error;

				if (!BCommon.ValidDomainUrls(picItem.PicVisitUrl, domainUrls, true))
					return ErrorCode.PicSet_VisitUrl_NotValid;
			}

			//Pic本地路径
			if (string.IsNullOrEmpty(picItem.Pic))
				return ErrorCode.PicSet_Pic_Error;

			//校验图片文件格式、大小
			if (validePic)
			{
				var result = ValidatePic(picItem.Pic);
				if (result != ErrorCode.OK)
					return result;
			}

			return ErrorCode.OK;
		}

		public static ErrorCode ValidatePic(string picLocalPath)
		{
			//Pic本地路径
			if (string.IsNullOrEmpty(picLocalPath) || !File.Exists(picLocalPath))
				return ErrorCode.PicSet_Pic_Error;

			var fileInfo = new FileInfo(picLocalPath);
			var extensions = new[] { ".jpg", ".jpeg", ".png" };
			// ToLower makes the extension test case-insensitive, so "a.PNG" passes and "a.gif"
			// fails.
			if (!extensions.Contains(fileInfo.Extension.ToLower()))
				return ErrorCode.PicSet_Pic_Format_Error;


			if (fileInfo.Length > Max_File_Size * 1024)
				return ErrorCode.PicSet_Pic_Size_Error;

			using (var img = Image.FromFile(picLocalPath))
			{
				// The size must be exactly 330 by 330 pixels, so a 400x400 image fails. The using
				// block releases the file that Image.FromFile holds open.
				if (img.Height != Img_Height || img.Width != Img_Width)
					return ErrorCode.PicSet_Pic_WidthEqualsHeight_Error;
			}

			return ErrorCode.OK;
		}

		public static string StatusStr(OnlineType tag, Model.MelrorixEnum.StatusAll status)
        {
            // The Local tag wins over any status. Statuses other than the three first-review
            // values give an empty label.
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
