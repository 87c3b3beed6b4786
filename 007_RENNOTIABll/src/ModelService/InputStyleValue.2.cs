/*
 * Validates an input style's main title, subtitle and first picture, and recomputes the sync tags
 * and front-end status text for styles and their bindings. Validate chains the three field checks
 * in order and stops at the first failure. GetTag and GetBindTag rewrite Tag from per-column
 * change flags but leave local-only and locally deleted records alone. StatusStr and PauseStr turn
 * state values into AppSetting display strings.
 */
using RENNOTIA.Common;
using RENNOTIA.Model;
using RENNOTIA.Model.MelrorixEnum;
using Melrorix.Language;
using System;
using System.IO;
using System.Drawing;

namespace RENNOTIA.Bll.ModelService
{
    public class InputStyleValue
    {
        public static ErrorCode ValidateMainTitle(string mainTitle)
        {
            if (string.IsNullOrEmpty(mainTitle))
                return ErrorCode.InputStyleMainTitleEmpty;

            if (MyTools.ValidationIdeaSymbols(mainTitle))
                return ErrorCode.InputStyleMainTitleSymbols;
            if (MyTools.WildcardStrHasNoWord(mainTitle))
                return ErrorCode.InputStyleMainTitleMoreWildcards;

            // Braces are stripped before measuring so that wildcard markers don't count toward the
            // length; for example, "{abc}de" is measured as "abcde". The allowed range is 4 to 24
            // inclusive, as counted by MyValidata.StrLength.
            string str = mainTitle.Replace("{", "").Replace("}", "");
            if (MyValidata.StrLength(str) < 4 || MyValidata.StrLength(str) > 24)
                return ErrorCode.InputStyleMainTitleLength;

            return ErrorCode.Success;
        }

        public static ErrorCode ValidateSubTitle(string subTitle)
        {
            if (string.IsNullOrEmpty(subTitle))
                return ErrorCode.InputStyleSubTitleEmpty;
            if (MyTools.ValidationIdeaSymbols(subTitle))
                return ErrorCode.InputStyleSubTitleSymbols;
            if (MyTools.WildcardStrHasNoWord(subTitle))
                return ErrorCode.InputStyleSubTitleMoreWildcards;

            string str = subTitle.Replace("{", "").Replace("}", "");
            // This follows the same rule as the main title, with an upper bound of 34 instead of
            // 24.
            if (MyValidata.StrLength(str) < 4 || MyValidata.StrLength(str) > 34)
                return ErrorCode.InputStyleSubTitleLength;
            return ErrorCode.Success;
        }

        public static ErrorCode ValidatePicPath(string picPath)
        {
            if (string.IsNullOrEmpty(picPath))
                return ErrorCode.InputStylePicEmpty;

            FileInfo file = new FileInfo(picPath);
            // 220 * 1024 = 225,280 bytes; a file of exactly that size passes.
            if (file.Length > 220 * 1024) //= 220KB
                return ErrorCode.InputStylePicVolume;

            // The using block disposes the image so the file is not left locked after validation.
            using (System.Drawing.Image img = System.Drawing.Image.FromFile(picPath))
            {
                if (img.Height != 330 && img.Width != 330)
                    return ErrorCode.InputStylePicError;
            }

            return ErrorCode.Success;
        }

        public static ErrorCode Validate(MInputStyle inputStyle)
        {
            ErrorCode code;
            // Checks run in the order main title, subtitle, picture, and the first non-Success
            // code is returned, so a bad title hides any picture error.
            code = ValidateMainTitle(inputStyle.MainTitle);
            if (code != ErrorCode.Success)
                return code;

            code = ValidateSubTitle(inputStyle.SubTitle);
            if (code != ErrorCode.Success)
                return code;

            // Only the first picture is validated, so PicList must hold at least one entry. Its
            // stored Pic value is converted to a local file path before the check.
            code = ValidatePicPath(BAccount.GetLocalPath(inputStyle.PicList[0].Pic));
            if (code != ErrorCode.Success)
                return code;

            return ErrorCode.Success;
        }

        /// <summary>
        /// 把修改过的产品，改成已修改等状态
        /// </summary>
        /// <param name="inputStyle"></param>
        public static void GetTag(MInputStyle inputStyle)
        {
            // Records that exist only locally or are marked for local deletion keep their tag;
            // recomputing it would replace that state with LocalUpdate or OnlineNoLocal.
            if (inputStyle.Tag == OnlineType.Local)
                return;
            if (inputStyle.Tag == OnlineType.LocalDelete)
                return;

            // Any changed column (the first picture, the main title or the subtitle) marks the
            // record LocalUpdate. Otherwise it returns to OnlineNoLocal, so clearing every change
            // flag cancels a pending update.
            if (inputStyle.PicList[0].PicTag == ColumnState.Change
                || inputStyle.MainTitleTag == ColumnState.Change
                || inputStyle.SubTitleTag == ColumnState.Change)
                inputStyle.Tag = OnlineType.LocalUpdate;
            else
                inputStyle.Tag = OnlineType.OnlineNoLocal;
        }

        /// <summary>
        /// 把修改过的产品，改成已修改等状态
        /// </summary>
        /// <param name="inputStyle"></param>
        public static void GetTag(RENNOTIA.Model.Entity.InputStyle inputStyle)
        {
            // This applies the same rules as the MInputStyle overload to the entity type; a change
            // to one should be mirrored in the other so both types are tagged alike.
            if (inputStyle.Tag == OnlineType.Local)
                return;
            if (inputStyle.Tag == OnlineType.LocalDelete)
                return;

            if (inputStyle.PicList[0].PicTag == ColumnState.Change
                || inputStyle.MainTitleTag == ColumnState.Change
                || inputStyle.SubTitleTag == ColumnState.Change)
                inputStyle.Tag = OnlineType.LocalUpdate;
            else
                inputStyle.Tag = OnlineType.OnlineNoLocal;
        }

        /// <summary>
        /// 把修改过的产品，改成已修改等状态
        /// </summary>
        /// <param name="styleBind"></param>
        public static void GetBindTag(MInputStyleBind styleBind)
        {
            if (styleBind.Tag == OnlineType.Local)
                return;
            if (styleBind.Tag == OnlineType.LocalDelete)
                return;

            // For a binding, only the pause flag counts as a change.
            if (styleBind.PauseTag == ColumnState.Change)
                styleBind.Tag = OnlineType.LocalUpdate;
            else
                styleBind.Tag = OnlineType.OnlineNoLocal;
        }

        /// <summary>
        /// 得到前端状态名称
        /// </summary>
        /// <param name="tag"></param>
        /// <param name="status"></param>
        /// <returns></returns>
        public static string StatusStr(OnlineType tag, int status)
        {
            if (OnlineType.Local == tag)
                return AppSetting.LocalNew;
            // status is an int compared against StatusAdd values. A Local tag takes precedence
            // over any status, and an unrecognized value gives an empty string.
            switch (status)
            {
                case (int)StatusAdd.CheckUnPass:
                    return AppSetting.Status71String;
                case (int)StatusAdd.Check:
                    return AppSetting.Status72String;
                case (int)StatusAdd.Normal:
                    return AppSetting.Status73String;
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// 得到前端状态名称
        /// </summary>
        /// <param name="pause"></param>
        /// <returns></returns>
        public static string PauseStr(bool pause)
        {
            return pause ? AppSetting.InputStylePauseTrueString : AppSetting.InputStylePauseFalseString;
        }
    }
}
