/*
 * Validates the fields of an input style and derives its online state and display strings.
 * Validate runs the main title, sub title and first picture checks in that order and returns the
 * first ErrorCode that is not None. GetTag and GetBindTag update the Tag of a style or a style
 * binding from its per-column change markers. StatusStr and PauseStr map state values to texts
 * from AppSetting.
 */
using RENNOTIA.Common;
using RENNOTIA.Model;
using RENNOTIA.Model.MelrorixEnum;
using Melrorix.Language;
using System;
using System.Drawing;
using System.IO;

namespace RENNOTIA.Bll.ModelService
{
    public class InputStyleValue
    {
        public static ErrorCode ValidateMainTitle(string mainTitle)
        {
            // Checks run in order and stop at the first failure, so an empty title reports
            // NoMainTitle before any symbol or length check.
            if (string.IsNullOrEmpty(mainTitle))
            {
                return ErrorCode.NoMainTitle;
            }
            if (MyTools.ValidationIdeaSymbols(mainTitle))
            {
                return ErrorCode.MainTitleSymbol;
            }
            if (MyTools.WildcardStrHasNoWord(mainTitle))
            {
                return ErrorCode.MainTitleWildcardNoWord;
            }

            // Braces are removed before measuring, so e.g. {ab}{cd} is measured as abcd; the
            // accepted range is 4 to 24 inclusive.
            string temp = mainTitle.Replace("{", "").Replace("}", "");

            //全角当作两个字符长度
            if (MyValidata.StrLength(temp) < 4 || MyValidata.StrLength(temp) > 24)
            {
                return ErrorCode.MainTitleLength;
            }
            return ErrorCode.None;
        }

        /// <summary>
        /// Same sequence as ValidateMainTitle, with sub title error codes and an upper length limit
        /// of 34 instead of 24.
        /// </summary>
        public static ErrorCode ValidateSubTitle(string subTitle)
        {
            if (string.IsNullOrEmpty(subTitle))
            {
                return ErrorCode.NoSubTitle;
            }
            if (MyTools.ValidationIdeaSymbols(subTitle))
            {
                return ErrorCode.SubTitleSymbol;
            }
            if (MyTools.WildcardStrHasNoWord(subTitle))
            {
                return ErrorCode.SubTitleWildcardNoWord;
            }

            string temp = subTitle.Replace("{", "").Replace("}", "");

            //全角当作两个字符长度
            if (MyValidata.StrLength(temp) < 4 || MyValidata.StrLength(temp) > 34)
            {
                return ErrorCode.SubTitleLength;
            }
            return ErrorCode.None;
        }

        public static ErrorCode ValidatePicPath(string  picPath)
        {
            if (string.IsNullOrEmpty(picPath))
            {
                return ErrorCode.NoPicPath;
            }

            // The file size is checked before the image is loaded; FileInfo.Length throws if the
            // file does not exist.
            FileInfo info = new FileInfo(picPath);

            // The limit is 225,280 bytes (220 × 1024); a file of exactly that size passes.
            if (info.Length > 220 * 1024)
            {
                return ErrorCode.PicPathThan220KB;
            }

            // The using block disposes the image, which releases the file handle taken by
            // Image.FromFile.
            using (Image img = Image.FromFile(picPath))
            {
                if (img.Height != 330 && img.Width!=330)
                {
                    return ErrorCode.PicPathSize;
                }
            }

            return ErrorCode.None; 
        }

        /// <summary>
        /// 组合验证
        /// </summary>
        /// <param name="inputStyle"></param>
        /// <returns></returns>
        public static ErrorCode Validate(MInputStyle inputStyle)
        {
            ErrorCode errorCode = ValidateMainTitle(inputStyle.MainTitle);

            if (errorCode != ErrorCode.None)
            {
                return errorCode;
            }

            errorCode = ValidateSubTitle(inputStyle.SubTitle);

            if (errorCode != ErrorCode.None)
            {
                return errorCode;
            }

            // Only the first entry of PicList is resolved to a local path and checked.
            string localPath = BAccount.GetLocalPath(inputStyle.PicList[0].Pic);

            errorCode = ValidatePicPath(localPath);

            if (errorCode != ErrorCode.None)
            {
                return errorCode;
            }

            return ErrorCode.None;
        }

        public static void GetTag(MInputStyle inputStyle)
        {
            // OffLine and UpdateFail are left unchanged; any other state is replaced below.
            if (inputStyle.Tag == OnlineType.OffLine)
            {
                return; 
            }
            if (inputStyle.Tag == OnlineType.UpdateFail)
            {
                return;
            }
            // A change in the picture, the main title or the sub title marks the style as Update;
            // otherwise it becomes OnLine.
            if (inputStyle.PicList[0].PicTag == ColumnState.Change || inputStyle.MainTitleTag == ColumnState.Change || inputStyle.SubTitleTag == ColumnState.Change)
            {
                inputStyle.Tag = OnlineType.Update;
            }
            else
            {
                inputStyle.Tag = OnlineType.OnLine;
            }
        }
        public static void GetBindTag(MInputStyleBind styleBind)
        {
            if (styleBind.Tag == OnlineType.OffLine)
            {
                return;
            }
            if (styleBind.Tag == OnlineType.UpdateFail)
            {
                return;
            }
            // For a binding, only the pause column decides between Update and OnLine.
            if (styleBind.PauseTag == ColumnState.Change)
            {
                styleBind.Tag = OnlineType.Update;
            }
            else
            {
                styleBind.Tag = OnlineType.OnLine;
            }
        }

        public static string StatusStr(OnlineType tag,int status)
        {
            // An offline style shows LocalNew whatever its status; otherwise any status other than
            // Status71, Status72 and Status73 gives an empty string.
            if (OnlineType.OffLine == tag)
            {
                return AppSetting.LocalNew;
            }
            switch(status)
            {
                case (int)InputStyleStatus.Status71:
                    return AppSetting.Status71String;
                case (int)InputStyleStatus.Status72:
                    return AppSetting.Status72String;
                case (int)InputStyleStatus.Status73:
                    return AppSetting.Status73String;
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Picks one of the two pause texts from AppSetting.
        /// </summary>
        public static string PauseStr(bool pause)
        {
            if (pause)
            {
                return AppSetting.InputStylePauseTrueString;
            }
            return AppSetting.InputStylePauseFalseString;
        }
    }
}
