/*
 * Validates ad ideas field by field and turns each failure into an ErrorCode, derives an idea's
 * operation tag, maps status, pause, preference, quality and colour values to display text, and
 * clones ideas by reflection for cut, copy and paste. Validate chains the title, the two
 * descriptions and the four URL checks in a fixed order and returns the first failure. Each field
 * check is itself an ordered chain of MyTools and local helpers. The phone-number check depends on
 * the current account read through BAccount, and Copy draws a fresh uuid from the current database
 * key in BUser.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RENNOTIA.Model;
using System.Reflection;
using RENNOTIA.Model.MelrorixEnum;
using Melrorix.Language;
using System.Text.RegularExpressions;

namespace RENNOTIA.Bll.ModelService
{
    public class IdeaValue
    {
        /// <summary>
        /// Passes the group uuid and all five text and URL fields to the shared repeat-tag helper.
        /// </summary>
        public static int GetIdeaRepeatTag(string groupuuid, string title, string description1, string description2, string showUrl, string visitUrl)
        {
            return RENNOTIA.Common.MyTools.GetRepeatTag(groupuuid, title, description1, description2, showUrl, visitUrl);
        }

        public static bool DefaultKeyValidate(string word)
        {
            // Returns true when any {...} segment holds a character flagged by
            // KeywordValue.ValidateCpcHasSpecialChar; text with only one kind of brace is not
            // examined. word is dereferenced, so it must not be null.
            if (word.Contains("{") && word.Contains("}"))
            {
                // Splitting on '{' puts each placeholder body at the start of a piece, ending at
                // the first '}'. E.g. 'Buy {red shoes} now' splits into 'Buy ' and 'red shoes}
                // now', and only 'red shoes' is tested; for 'a}b{c' the piece 'a}b' yields 'a'.
                string[] strs = word.Split(new char[] { '{' });

                foreach (string s in strs)
                {
                    if (s.Contains("}"))
                    {
                        string ss = s.Substring(0, s.IndexOf("}"));
                        if (KeywordValue.ValidateCpcHasSpecialChar(ss))
                        {
                            return true;
                        }
                    }
                }

            }
            return false;
        }

        /// <summary>
        /// 标题长度校验
        /// </summary>
        /// <param name="title"></param>
        /// <returns></returns>
        public static bool ValidateTitleLengthError(string title)
        {
            // Braces are stripped before measuring, so placeholder markers do not count: '{abc}'
            // is measured as 'abc'. Titles must measure 9 to 50.
            string tempstr = title.Replace("{", "").Replace("}", "");
            return RENNOTIA.Common.MyValidata.StrLength(tempstr) < 9 || RENNOTIA.Common.MyValidata.StrLength(tempstr) > 50;
        }

        public static bool ValidateDescription1Error(string description1)
        {
            string tempstr = description1.Replace("{", "").Replace("}", "");
            // Description 1 must measure 9 to 80 once the braces are removed.
            return RENNOTIA.Common.MyValidata.StrLength(tempstr) < 9 || RENNOTIA.Common.MyValidata.StrLength(tempstr) > 80;
        }

        public static bool ValidateDescription2Error(string description2)
        {
            string tempstr = description2.Replace("{", "").Replace("}", "");
            // Description 2 has only an upper bound of 80, so a short description 2 passes this
            // check.
            return RENNOTIA.Common.MyValidata.StrLength(tempstr) > 80;
        }

        /// <summary>
        /// Matches runs of characters in U+4E00 to U+9FA5, the common CJK ideograph block; both
        /// show-URL checks share it.
        /// </summary>
        static Regex ChineseCharRegex = new Regex(@"[\u4e00-\u9fa5]+");

        /// <summary>
        /// 创意标题是否正确
        /// </summary>
        /// <param name="title"></param>
        /// <returns></returns>
        public static ErrorCode ValidateTitle(string title)
        {
            // The order is: null or empty, wildcard format, missing word, wildcard length,
            // placeholder content, length bounds, phone numbers, then symbols. Only the first
            // failing check is reported.
            if (string.IsNullOrEmpty(title))
            {
                return ErrorCode.IDEA_TITLE_IS_NULL;
            }
            else if (!RENNOTIA.Common.MyTools.WildcardStr(title))
            {
                return ErrorCode.IDEA_TITLE_IS_INVALID;
            }
            else if (RENNOTIA.Common.MyTools.WildcardStrHasNoWord(title))
            {
                return ErrorCode.IDEA_NO_WORDTITLE;
            }
            else if (!RENNOTIA.Common.MyTools.WildcardStrLength(title))
            {
                return ErrorCode.IDEA_TITLE_LENGTH_LIMIT;
            }
            else if (DefaultKeyValidate(title))
            {
                return ErrorCode.IDEA_TITLE_KEY_ERROR;
            }
            else if (ValidateTitleLengthError(title))
            {
                return ErrorCode.IDEA_TITLE_LENGTH_IS_INVALID;
            }
            else if (ValidateContainPhone(title))
            {
                return ErrorCode.IDEA_TITLE_CONTAINT_PHONE;
            }
            else if (RENNOTIA.Common.MyTools.ValidationIdeaSymbols(title))
            {
                return ErrorCode.IDEA_TITLE_CONTAIN_SYMBOLS;
            }
            return 0;
        }
        /// <summary>
        /// 创意描写1
        /// </summary>
        /// <param name="description1"></param>
        /// <returns></returns>
        public static ErrorCode ValidateDescription1(string description1)
        {
            // Same kind of chain as the title, but the symbol check runs before the wildcard
            // length check and the length bounds run last. So an over-long description that also
            // holds a phone number reports the phone error.
            if (string.IsNullOrEmpty(description1))
            {
                return ErrorCode.IDEA_DESCRIPTION1_IS_NULL;
            }
            else if (!RENNOTIA.Common.MyTools.WildcardStr(description1))
            {
                return ErrorCode.IDEA_DESCRIPTION1_IS_INVALIDE;
            }

            else if (RENNOTIA.Common.MyTools.WildcardStrHasNoWord(description1))
            {
                // Description 1 reuses the title's no-word code rather than a description-specific
                // one.
                return ErrorCode.IDEA_NO_WORDTITLE;
            }
            else if (RENNOTIA.Common.MyTools.ValidationIdeaSymbolsDescription(description1))
            {
                return ErrorCode.IDEA_DESCRIPTION1_CONTAIN_SYMBOLS;
            }
            else if (!RENNOTIA.Common.MyTools.WildcardStrLength(description1))
            {
                return ErrorCode.IDEA_DESCRIPTION1_LENGTH_LIMIT;
            }
            else if (DefaultKeyValidate(description1))
            {
                return ErrorCode.IDEA_DESC1_KEY_ERROR;
            }
            else if (ValidateContainPhone(description1))
            {
                return ErrorCode.IDEA_DESCRIPTION1_CONTAINT_PHONE;
            }
            else if (ValidateDescription1Error(description1))
            {
                return ErrorCode.IDEA_DESCRIPTION1_LENGTH_IS_INVALID;
            }
            return 0;
        }
        /// <summary>
        /// 创意描写2
        /// </summary>
        /// <param name="description2"></param>
        /// <returns></returns>
        public static ErrorCode ValidateDescription2(string description2)
        {
            // Description 2 has no empty check, so an empty value goes straight to the format and
            // length checks. Here the length bound comes before the phone, missing-word and symbol
            // checks.
            if (!RENNOTIA.Common.MyTools.WildcardStr(description2))
            {
                return ErrorCode.IDEA_DESCRIPTION2_IS_INVALIDE;
            }
            else if (!RENNOTIA.Common.MyTools.WildcardStrLength(description2))
            {
                return ErrorCode.IDEA_DESCRIPTION2_LENGTH_LIMIT;
            }
            else if (DefaultKeyValidate(description2))
            {
                return ErrorCode.IDEA_DESC2_KEY_ERROR;
            }
            else if (ValidateDescription2Error(description2))
            {
                return ErrorCode.IDEA_DESCRIPTION2_LENGTH_IS_INVALID;
            }
            else if (ValidateContainPhone(description2))
            {
                return ErrorCode.IDEA_DESCRIPTION2_CONTAINT_PHONE;
            }
            else if (RENNOTIA.Common.MyTools.WildcardStrHasNoWord(description2))
            {
                return ErrorCode.IDEA_NO_WORDTITLE;
            }
            else if (RENNOTIA.Common.MyTools.ValidationIdeaSymbolsDescription(description2))
            {
                return ErrorCode.IDEA_DESCRIPTION2_CONTAIN_SYMBOLS;
            }
            return 0;
        }
        public static bool ValidateContainPhone(string text)
        {
            // Phone numbers are looked for only when BAccount.IsSmallAccountOrFullAccount is true
            // for the current account and the limit_telephone_sample setting; for any other
            // account all text passes. AccountID must convert to long.
            if (!BAccount.IsSmallAccountOrFullAccount(Convert.ToInt64(BAccount.CurrentAccount.AccountID),"limit_telephone_sample"))
            {
                return false;
            }

            // Each run of non-digits becomes '[' and the string is split on it, leaving only the
            // digit runs. E.g. 'Tel 12345678!' becomes '[12345678[' and splits into '',
            // '12345678', '', and the 8-digit run returns true. 'Buy 3 for 99' has runs of 1 and 2
            // digits and returns false.
            string[] strs = Regex.Replace(text, @"[^0-9]+", "[").Split(new char[] { '[' });
            foreach (string str in strs)
            {
                // Empty pieces come from text that starts or ends with non-digits and are skipped;
                // only runs of exactly 7, 8, 11 or 13 digits count.
                if (!string.IsNullOrEmpty(str) && (str.Length == 8 || str.Length == 7 || str.Length == 11 || str.Length == 13))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// 推广URL是否正确
        /// </summary>
        /// <param name="visitUrl"></param>
        /// <returns></returns>
        public static ErrorCode ValidateVisitUrl(string visitUrl, string[] domainUrls)
        {
            // A null or empty visit URL is rejected before any length or domain check.
            if (string.IsNullOrEmpty(visitUrl))
            {
                return ErrorCode.IDEA_VISITURL_IS_NULL;
            }
            else if (RENNOTIA.Common.MyTools.ValidateUrlLengthError(visitUrl))
            {
                return ErrorCode.IDEA_VISITURL_LENGHT_IS_INVALID;
            }
            else
            {
                // The two fixed hosts are added only when domainUrls is not null. With null the
                // list stays empty, both domain and format checks are skipped, and only the empty
                // and length checks apply.
                List<string> urls = new List<string>();
                if (domainUrls != null)
                {
                    urls.AddRange(domainUrls);

                    urls.Add("sitebuilder.example");
                    urls.Add("consult-visitor.example");
                }
                if (urls.Any())
                {
                    int visitUrlValidateCount = 0;
                    int showUrlValidateCount = 0;
                    // The domain test runs over every entry before the format test, so a URL
                    // outside all domains reports the domain error even if its format is also
                    // wrong. One matching entry is enough for each test.
                    foreach (string url in urls)
                    {
                        if (RENNOTIA.Common.MyTools.ValidateShowUrlDomain(visitUrl, url))
                        {
                            showUrlValidateCount += 1;
                        }
                    }
                    if (showUrlValidateCount == 0)
                    {
                        return ErrorCode.IDEA_VISITURL_DOMAIN_INVALID;
                    }
                    foreach (string url in urls)
                    {
                        if (RENNOTIA.Common.MyTools.ValidateVisitUrl(visitUrl, url))
                        {
                            visitUrlValidateCount += 1;
                        }
                    }
                    if (visitUrlValidateCount == 0)
                    {
                        return ErrorCode.IDEA_VISITURL_FORMAT_INVALID;
                    }
                }

                return 0;
            }
        }

        public static ErrorCode ValidateMobileVisitUrl(string mobileVisitUrl, string[] domainUrls)
        {
            // Unlike the desktop visit URL, an empty mobile URL is not rejected up front: it goes
            // through the length check and then skips the domain and format checks.
            if (RENNOTIA.Common.MyTools.ValidateUrlLengthError(mobileVisitUrl))
            {
                return ErrorCode.IDEA_MOBILEVISITURL_LENGHT_IS_INVALID;
            }
            else
            {
                List<string> urls = new List<string>();
                if (domainUrls != null)
                {
                    urls.AddRange(domainUrls);

                    urls.Add("sitebuilder.example");
                    urls.Add("consult-visitor.example");
                }

                // The domain and format checks need both a non-null domain list and a non-empty
                // URL.
                if (urls.Any() && !string.IsNullOrEmpty(mobileVisitUrl))
                {
                    int visitUrlValidateCount = 0;
                    int showUrlValidateCount = 0;
                    foreach (string url in urls)
                    {
                        if (RENNOTIA.Common.MyTools.ValidateShowUrlDomain(mobileVisitUrl, url))
                        {
                            showUrlValidateCount += 1;
                        }
                    }
                    if (showUrlValidateCount == 0)
                    {
                        return ErrorCode.IDEA_MOBILEVISITURL_DOMAIN_INVALID;
                    }
                    foreach (string url in urls)
                    {
                        if (RENNOTIA.Common.MyTools.ValidateVisitUrl(mobileVisitUrl, url))
                        {
                            visitUrlValidateCount += 1;
                        }
                    }
                    if (visitUrlValidateCount == 0)
                    {
                        return ErrorCode.IDEA_MOBILEVISITURL_FORMAT_INVALID;
                    }
                }

                return 0;
            }
        }
        public static ErrorCode ValidateShowUrl(string showUrl, string[] domainUrls)
        {
            if (string.IsNullOrEmpty(showUrl))
            {
                return ErrorCode.IDEA_SHOWURL_IS_NULL;
            }
            else if (RENNOTIA.Common.MyTools.ValidateShowUrlLengthError(showUrl))
            {
                return ErrorCode.IDEA_SHOWURL_LENGHT_IS_INVALID;
            }
            // The show URL is checked only against the caller's domains, without the two fixed
            // hosts that the visit-URL checks add.
            if (domainUrls != null)
            {
                int showUrlValidateCount = 0;
                int visitUrlValidateCount = 0;
                // GetParameterjValue counts domain matches and GetIValue counts format matches.
                // Each adds to the count passed in, which starts at 0, and only a zero total
                // fails.
                visitUrlValidateCount = GetParameterjValue(showUrl, domainUrls, visitUrlValidateCount);
                if (visitUrlValidateCount == 0)
                {
                    return ErrorCode.IDEA_SHOWURL_DOMAIN_INVALID;
                }
                showUrlValidateCount = GetIValue(showUrl, domainUrls, showUrlValidateCount);
                if (showUrlValidateCount == 0)
                {
                    return ErrorCode.IDEA_SHOWURL_FORMAT_INVALID;
                }
            }
            // Runs even when domainUrls is null; a single character in the ideograph range rejects
            // the URL, because Match has length 0 only when nothing matched.
            if (ChineseCharRegex.Match(showUrl).Length != 0)
            {
                return ErrorCode.IDEA_SHOWURL_CONTAIN_1BYTE_CHARACTER;
            }
            return 0;
        }

        /// <summary>
        /// Adds one to j for each domain that ValidateShowUrlDomain accepts for the show URL; an
        /// empty array returns j unchanged.
        /// </summary>
        private static int GetParameterjValue(string showUrl, string[] domainUrls, int j)
        {
            foreach (string url in domainUrls)
            {
                if (RENNOTIA.Common.MyTools.ValidateShowUrlDomain(showUrl, url))
                {
                    j++;
                }
            }
            return j;
        }

        /// <summary>
        /// Adds one to i for each domain whose format rule in MyTools.ValidateShowUrl accepts the
        /// show URL.
        /// </summary>
        private static int GetIValue(string showUrl, string[] domainUrls, int i)
        {
            foreach (string url in domainUrls)
            {
                if (RENNOTIA.Common.MyTools.ValidateShowUrl(showUrl, url))
                {
                    i++;
                }
            }
            return i;
        }
        public static ErrorCode ValidateMobileShowUrl(string mobileShowUrl, string[] domainUrls)
        {
            // The mobile show URL is optional: null or empty skips every check and returns 0.
            if (!string.IsNullOrEmpty(mobileShowUrl))
            {
                if (RENNOTIA.Common.MyTools.ValidateShowUrlLengthError(mobileShowUrl))
                {
                    return ErrorCode.IDEA_MOBILESHOWURL_LENGHT_IS_INVALID;
                }
                if (domainUrls != null)
                {
                    if (!string.IsNullOrEmpty(mobileShowUrl))
                    {
                        int showUrlIntValidateCount = 0;
                        int visitUrlValidateCount = 0;
                        // The same two-stage test as ValidateShowUrl, written inline: domain
                        // first, then format, each needing at least one matching entry.
                        foreach (string url in domainUrls)
                        {
                            if (RENNOTIA.Common.MyTools.ValidateShowUrlDomain(mobileShowUrl, url))
                            {
                                visitUrlValidateCount++;
                            }
                        }
                        if (visitUrlValidateCount == 0)
                        {
                            return ErrorCode.IDEA_MOBILESHOWURL_DOMAIN_INVALID;
                        }
                        foreach (string url in domainUrls)
                        {
                            if (RENNOTIA.Common.MyTools.ValidateShowUrl(mobileShowUrl, url))
                            {
                                showUrlIntValidateCount++;
                            }
                        }
                        if (showUrlIntValidateCount == 0)
                        {
                            return ErrorCode.IDEA_MOBILESHOWURL_FORMAT_INVALID;
                        }
                    }
                }
                if (ChineseCharRegex.Match(mobileShowUrl).Length != 0)
                {
                    return ErrorCode.IDEA_MOBILESHOWURL_CONTAIN_1BYTE_CHARACTER;
                }
            }
            return 0;
        }

        /// <summary>
        /// 创意的校验
        /// </summary>
        /// <param name="idea"></param>
        /// <returns></returns>
        public static ErrorCode Validate(MIdea idea,string[] domainUrls)
        {
            // An idea whose LocalState is 402 returns that state as its result and skips every
            // field check; otherwise the first non-SUCCESS code below wins.
            if (402 == (int)idea.LocalState) return idea.LocalState;
            ErrorCode result;
            result = ValidateTitle(idea.Title);
            if (result != ErrorCode.SUCCESS)
            {
                return result;
            }
            result = ValidateDescription1(idea.Description1);
            if (result != ErrorCode.SUCCESS)
            {
                return result;
            }
            result = ValidateDescription2(idea.Description2);
            if (result != ErrorCode.SUCCESS)
            {
                return result;
            }
            // Desktop URLs are checked before the mobile ones, so a failing visit or show URL
            // hides any mobile URL error.
            result = ValidateVisitUrl(idea.VisitUrl, domainUrls);
            if (result != ErrorCode.SUCCESS)
            {
                return result;
            }
            result = ValidateShowUrl(idea.ShowUrl, domainUrls);
            if (result != ErrorCode.SUCCESS)
            {
                return result;
            }
            result = ValidateMobileVisitUrl(idea.MobileVisitUrl, domainUrls);
            if (result != ErrorCode.SUCCESS)
            {
                return result;
            }
            result = ValidateMobileShowUrl(idea.MobileShowUrl, domainUrls);
            if (result != ErrorCode.SUCCESS)
            {
                return result;
            }
            return ErrorCode.SUCCESS;
        }
        public static ErrorCode Validate(RENNOTIA.Model.Entity.Idea idea, string[] domainUrls)
        {
            // Entity overload: the same sequence, with the entity's Name checked as the title.
            if (402 == (int)idea.LocalState) return idea.LocalState;
            ErrorCode result;
            result = ValidateTitle(idea.Name);
            if (result != ErrorCode.SUCCESS)
            {
                return result;
            }
            result = ValidateDescription1(idea.Description1);
            if (result != ErrorCode.SUCCESS)
            {
                return result;
            }
            result = ValidateDescription2(idea.Description2);
            if (result != ErrorCode.SUCCESS)
            {
                return result;
            }
            result = ValidateVisitUrl(idea.VisitUrl, domainUrls);
            if (result != ErrorCode.SUCCESS)
            {
                return result;
            }
            result = ValidateShowUrl(idea.ShowUrl, domainUrls);
            if (result != ErrorCode.SUCCESS)
            {
                return result;
            }
            result = ValidateMobileVisitUrl(idea.MobileVisitUrl, domainUrls);
            if (result != ErrorCode.SUCCESS)
            {
                return result;
            }
            result = ValidateMobileShowUrl(idea.MobileShowUrl, domainUrls);
            if (result != ErrorCode.SUCCESS)
            {
                return result;
            }
            return ErrorCode.SUCCESS;
        }

        /// <summary>
        /// 创意的标签
        /// </summary>
        /// <param name="idea"></param>
        /// <returns></returns>
        public static OnlineType ValidateTag(MIdea idea)
        {
            // New and Delete tags are kept; otherwise any difference between a current value and
            // its backup makes the idea Update, else Online.
            if (CheckIdeaTag(idea))
            {
                return idea.Tag;
            }
            else if (CheckMIdea(idea))
            {
                return OnlineType.Update;
            }
            else
            {
                return OnlineType.Online;
            }
        }

        private static bool CheckMIdea(MIdea idea)
        {
            // Compares the nine editable values with their backups; strings use value equality, so
            // null against an empty string counts as a change.
            return idea.Title != idea.TitleBackup ||
            idea.Description1 != idea.Description1Backup
                ||
                idea.Description2 != idea.Description2Backup
                ||
                idea.ShowUrl != idea.ShowUrlBackup
                ||
                idea.VisitUrl != idea.VisitUrlBackup
                ||
                idea.MobileShowUrl != idea.MobileShowUrlBackup
                ||
                idea.MobileVisitUrl != idea.MobileVisitUrlBackup
                ||
                idea.Preference != idea.PreferenceBackup
                ||
                idea.Pause != idea.PauseBackup;
        }

        private static bool CheckIdeaTag(MIdea idea)
        {
            return idea.Tag == OnlineType.Delete || idea.Tag == OnlineType.New;
        }

        public static OnlineType ValidateTag(RENNOTIA.Model.Entity.Idea idea)
        {
            if (CheckIdeaTag(idea))
            {
                return idea.Tag;
            }
            else if (CheckIdea(idea))
            {
                return OnlineType.Update;
            }
            else
            {
                return OnlineType.Online;
            }
        }

        private static bool CheckIdea(RENNOTIA.Model.Entity.Idea idea)
        {
            // The same comparison for the entity type, with Name compared against TitleBackup.
            return idea.Name != idea.TitleBackup ||
            idea.Description1 != idea.Description1Backup
                ||
                idea.Description2 != idea.Description2Backup
                ||
                idea.ShowUrl != idea.ShowUrlBackup
                ||
                idea.VisitUrl != idea.VisitUrlBackup
                ||
                idea.MobileShowUrl != idea.MobileShowUrlBackup
                ||
                idea.MobileVisitUrl != idea.MobileVisitUrlBackup
                ||
                idea.Preference != idea.PreferenceBackup
                ||
                idea.Pause != idea.PauseBackup;
        }

        private static bool CheckIdeaTag(RENNOTIA.Model.Entity.Idea idea)
        {
            return idea.Tag == OnlineType.Delete || idea.Tag == OnlineType.New;
        }

        public static string StatusStr(OnlineType tag, int status)
        {
            if (OnlineType.New == tag)
            {
                return AppSetting.LocalNew;
            }

            // Any other tag takes its text from the status code through GetValue.StatusValue.
            return RENNOTIA.Model.ModelService.GetValue.StatusValue(status);
        }

        public static string PauseStr(bool pause)
        {
            if (!pause)
            {
                return AppSetting.IdeaPauseFalseString;
            }
            return AppSetting.IdeaPauseTrueString;
        }

        public static string PreferenceStr(IdeaPreferenceType preference)
        {
            // Only EightCriterion has its own label; every other preference shows as normal.
            switch (preference)
            {
                case IdeaPreferenceType.EightCriterion:
                    return AppSetting.IdeaEightCriterionString;
                default:
                    return AppSetting.IdeaNormalString;
            }
        }

        public static string QualityStr(long quality)
        {
            // A quality of 1 shows as non-normal; every other value, including 0 and negatives,
            // shows as normal.
            switch (quality)
            {
                case 1:
                    return AppSetting.IdeaQualityNonNormal;
                default:
                    return AppSetting.IdeaQualityNormal;
            }
        }

        public static int GetColorValue(string colorStr)
        {
            int value = 0;
            // Maps the Chinese colour labels for none, red, blue, yellow, green and gray to 0 to
            // 5. The empty string, unknown text and null all give 0, since a null string falls to
            // the default branch.
            switch (colorStr)
            {
                case "":
                    value = 0;
                    break;
                case "无标记":
                    value = 0;
                    break;
                case "红色标记":
                    value = 1;
                    break;
                case "蓝色标记":
                    value = 2;
                    break;
                case "黄色标记":
                    value = 3;
                    break;
                case "绿色标记":
                    value = 4;
                    break;
                case "灰色标记":
                    value = 5;
                    break;
                default:
                    value = 0;
                    break;
            }
            return value;
        }
        public static string ColorStr(int value)
        {
            int colorType = value;
            string colorStr = string.Empty;
            // A value with no matching KeywordColorType case leaves the result empty.
            switch (colorType)
            {
                case (int)KeywordColorType.None:
                    colorStr = AppSetting.KeywordColorNoneString;
                    break;
                case (int)KeywordColorType.Red:
                    colorStr = AppSetting.KeywordColorRedString;
                    break;
                case (int)KeywordColorType.Blue:
                    colorStr = AppSetting.KeywordColorBlueString;
                    break;
                case (int)KeywordColorType.Yellow:
                    colorStr = AppSetting.KeywordColorYellowString;
                    break;
                case (int)KeywordColorType.Green:
                    colorStr = AppSetting.KeywordColorGreenString;
                    break;
                case (int)KeywordColorType.Gray:
                    colorStr = AppSetting.KeywordColorGrayString;
                    break;
            }
            return colorStr;
        }
        /// <summary>
        /// 根据新旧属性获得操作类型操作
        /// </summary>
        /// <param name="idea"></param>
        public static void GetTag(MIdea idea)
        {
            // New and Delete are preserved; otherwise the ten column flags decide, and an idea
            // with no flagged column is reset to Online even if it was Update.
            if (idea.Tag == OnlineType.New || idea.Tag == OnlineType.Delete)
            {
                return;
            }
            if (idea.Description1Tag == ColumnState.Update
                ||
                idea.Description2Tag == ColumnState.Update
                ||
                idea.PauseTag == ColumnState.Update
                ||
                idea.ColorTag == ColumnState.Update
                ||
                 idea.ShowUrlTag == ColumnState.Update
                 ||
                 idea.TitleTag == ColumnState.Update
                 ||
                 idea.VisitUrlTag == ColumnState.Update
                 ||
                 idea.MobileShowUrlTag == ColumnState.Update
                 ||
                 idea.MobileVisitUrlTag == ColumnState.Update
                 ||
                 idea.PreferenceTag == ColumnState.Update
                 )
            {
                idea.Tag = OnlineType.Update;
            }
            else
            {
                idea.Tag = OnlineType.Online;
            }

        }

        /// <summary>
        /// 克隆创意
        /// </summary>
        /// <param name="originIdea"></param>
        /// <returns></returns>
        public static MIdea Clone(MIdea originIdea)
        {
            Type type = typeof(MIdea);
            // Copies every public property that has a public setter. Values are assigned directly,
            // so reference-type values are shared with the original, and properties without a
            // public setter keep MIdea's defaults.
            PropertyInfo[] properties = type.GetProperties();
            MIdea o = new MIdea();
            foreach (PropertyInfo p in properties)
            {
                if (null != p.GetSetMethod(false))
                {
                    p.SetValue(o, p.GetValue(originIdea, null), null);
                }
            }
            return o;
        }

        /// <summary>
        /// 剪切创意
        /// </summary>
        /// <param name="originIdea"></param>
        /// <returns></returns>
        public static void Cut(MIdea originIdea, ref MIdea Idea)
        {
            // The original keeps its tag; only the returned clone is marked Delete.
            Idea = IdeaValue.Clone(originIdea);
            Idea.Tag = OnlineType.Delete;
        }

        /// <summary>
        /// 复制创意
        /// </summary>
        /// <param name="originIdea"></param>
        /// <returns></returns>
        public static void Copy(MIdea originIdea, ref MIdea Idea)
        {
            Idea = IdeaValue.Clone(originIdea);
            // The copy gets IdeaID 0 and, when a database key exists, a new uuid; without one it
            // keeps the original's uuid. Its Tag is copied as well, until Paste sets New.
            Idea.IdeaID = 0;
            if (null != BUser.CurrentDBKey)
            {
                Idea.Ideauuid = BIdea.NewUUID(BUser.CurrentDBKey);
            }
        }

        /// <summary>
        /// 粘贴创意
        /// </summary>
        /// <param name="newIdea"></param>
        public static void Paste(ref MIdea newIdea)
        {
            // Marks the idea to be added; the reference itself is not replaced.
            newIdea.Tag = OnlineType.New;
        }

        /// <summary>
        /// 删除创意
        /// </summary>
        /// <param name="newIdea"></param>
        public static void Delete(ref MIdea newIdea)
        {
            // Marks the idea for removal; nothing else on it changes.
            newIdea.Tag = OnlineType.Delete;
        }
    }
}
