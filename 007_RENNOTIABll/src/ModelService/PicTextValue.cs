/*
 * Validates a picture-text entity's pictures and maps its review status to a display label.
 * Validate passes each picture to ValidatePicItem, which checks the URL, the description and the
 * path. Only when validePic is true does it also check the file itself through ValidatePic, and
 * the first failing ErrorCode is returned.
 */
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
    public class PicTextValue
    {
		private const int Min_Text_Byte_Length = 4;
		private const int Max_Text_Byte_Length = 16;
		private const int Max_URL_Length = 1024;
		private const int Max_File_Size = 220;
		private const int Img_Width = 330;
		private const int Img_Height = 330;

		public const int PicTextBindAccountMaxCount = 0;
		public const int PicTextBindPlanMaxCount = 0;
		public const int PicTextBindGroupMaxCount = 1;

		public static Model.MelrorixEnum.ErrorCode Validate(RENNOTIA.Model.Entity.PicTextEntity entity, string[] domainUrls, bool validePic = false)
		{
			//简单校验
			HashSet<string> picMds = new HashSet<string>();
			// Unlike the picture-set checks, there are no themes, so an empty PicArray returns OK.
			// Each item is validated before its PicMd5 is compared, so its own error takes
			// precedence over a duplicate.
			foreach (var item in entity.PicArray)
			{
				var errorCode = ValidatePicItem(item, domainUrls, validePic);
				if (errorCode != ErrorCode.OK)
					return errorCode;

				if (picMds.Contains(item.PicMd5))
					return ErrorCode.PicText_Pictures_Same;

				picMds.Add(item.PicMd5);
			}

			return Model.MelrorixEnum.ErrorCode.OK;
		}

		private static ErrorCode ValidatePicItem(RENNOTIA.Model.Entity.PicTextPictureItem picItem, string[] domainUrls, bool validePic = false)
		{
			// The visit URL is optional: only a non-empty one is limited to 1024 characters and
			// checked against the allowed domains.
			if (!string.IsNullOrEmpty(picItem.PicVisitUrl))
			{
				if (picItem.PicVisitUrl.Length > Max_URL_Length)
					return ErrorCode.PicText_VisitUrl_Length_Error;

				if (!BCommon.ValidDomainUrls(picItem.PicVisitUrl, domainUrls, true))
					return ErrorCode.PicText_VisitUrl_NotValid;
			}

			//描述
			if (string.IsNullOrEmpty(picItem.PicDesc))
				return ErrorCode.PicText_PicDesc_IsNull;

			var descLen = MyTools.GetBytesLength(picItem.PicDesc);
			// Both bounds are inclusive: a GetBytesLength of 3 or 17 fails, and 4 through 16 pass.
			if (descLen < Min_Text_Byte_Length || descLen > Max_Text_Byte_Length)
				return ErrorCode.PicText_PicDesc_LengthError;

			//Pic本地路径
			if (string.IsNullOrEmpty(picItem.Pic))
				return ErrorCode.PicText_Pic_Error;

			//校验图片文件格式、大小
			if (validePic)
			{
				// Above, the path was only checked for emptiness. Its existence, format, file size
				// and pixel size are tested here, and only when validePic is true.
				var result = ValidatePic(picItem.Pic);
				if (result != ErrorCode.OK)
					return result;
			}

			return Model.MelrorixEnum.ErrorCode.OK;
		}

		public static ErrorCode ValidatePic(string picLocalPath)
		{
			//Pic本地路径
			if (string.IsNullOrEmpty(picLocalPath) || !File.Exists(picLocalPath))
				return ErrorCode.PicText_Pic_Error;

			var fileInfo = new FileInfo(picLocalPath);
			var extensions = new[] { ".jpg", ".jpeg", ".png" };
			if (!extensions.Contains(fileInfo.Extension.ToLower()))
				return ErrorCode.PicText_Pic_Format_Error;


			// The largest accepted file is 220 * 1024 = 225280 bytes. The extension test before it
			// is case-insensitive through ToLower.
			if (fileInfo.Length > Max_File_Size * 1024)
				return ErrorCode.PicText_Pic_Size_Error;

			using (var img = Image.FromFile(picLocalPath))
			{
				// Exactly 330 by 330 pixels passes. Disposing the image releases the file that
				// Image.FromFile keeps open.
				if (img.Height != Img_Height || img.Width != Img_Width)
					return ErrorCode.PicText_Pic_WidthEqualsHeight_Error;
			}

			return ErrorCode.OK;
		}

		public static string StatusStr(OnlineType tag, Model.MelrorixEnum.StatusAll status)
        {
            // A Local tag returns AppSetting.LocalNew regardless of status. Statuses that match no
            // case give an empty string.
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
