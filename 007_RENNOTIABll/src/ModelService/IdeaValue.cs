/*
 * Checks and describes ad creatives. The Validate* methods each return the first ErrorCode a field
 * fails, or ERROR_CODE_SUCCESS, and Validate runs them in a fixed order over one MIdea.
 * ValidateTag and GetTag work out whether an existing creative counts as modified, either by
 * comparing fields with their Backup copies or by reading per-column tags. The *Str and
 * GetColorValue methods map stored values to display strings from AppSetting and back. Clone is
 * the base of Cut and Copy, while Paste and Delete only set the Tag.
 */
using RENNOTIA.Common;
using RENNOTIA.Model;
using RENNOTIA.Model.ModelService;
using RENNOTIA.Model.MelrorixEnum;
using Melrorix.Language;
using System;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;

namespace RENNOTIA.Bll.ModelService
{
    /// <summary>
    /// 推广创意的值服务类
    /// </summary>
    public class IdeaValue
    {
        public static int GetIdeaRepeatTag(string groupuuid, string title,
            string description1, string description2, string showUrl, string visitUrl)
        {
            // All six fields are passed through unchanged; the tag is computed entirely by
            // MyTools.GetRepeatTag.
            return RENNOTIA.Common.MyTools.GetRepeatTag(
                groupuuid, title, description1, description2, showUrl, visitUrl);
        }

        /// <summary>
        /// 验证创意字段是否包含默认关键词
        /// </summary>
        /// <param name="word"></param>
        /// <returns></returns>
        public static bool DefaultKeyValidate(string word)
        {
            // Splitting on '{' and keeping, in each piece that contains '}', the text before the
            // first '}' yields every braced default key. For example, "买{鲜花}送{礼}" gives the pieces
            // "买", "鲜花}送" and "礼}", so the keys checked are "鲜花" and "礼". One key with a special
            // character is enough to return true. word must not be null, because Contains is
            // called on it.
            if (word.Contains("{") && word.Contains("}"))
            {
                string[] temp = word.Split('{');

                foreach (var item in temp)
                {
                    if (item.Contains("}"))
                    {
                        string defaultKey = item.Substring(0, item.IndexOf("}"));

                        if (KeywordValue.ValidateCpcHasSpecialChar(defaultKey))
                        {
                            return true;
                        }
                    }
                }
            }

            return false;
        }

        public static bool ValidateTitleLengthError(string title)
        {
            // Braces are removed before measuring so the wildcard markers do not count toward the
            // length. Returns true (an error) when the measured length is under 9 or over 50.
            string titleLength = title.Replace("{", "").Replace("}", "");
            return (MyValidata.StrLength(titleLength) < 9 || MyValidata.StrLength(titleLength) > 50);
        }

        public static bool ValidateDescription1Error(string description1)
        {
            string description1Length = description1.Replace("{", "").Replace("}", "");
            // Same measurement as the title, with an allowed range of 9 to 80.
            return (MyValidata.StrLength(description1Length) < 9 || MyValidata.StrLength(description1Length) > 80);
        }

        public static bool ValidateDescription2Error(string description2)
        {
            string description2Length = description2.Replace("{", "").Replace("}", "");
            // Description 2 has only an upper limit of 80, so a short or empty text passes this
            // check.
            return (MyValidata.StrLength(description2Length) > 80);
        }

        public static ErrorCode ValidateTitle(string title)
        {
            // Checks run in this order, and the first failure is returned: empty, wildcard format,
            // text that is only a default word, a first default key over 40, special characters in
            // any key, total length, phone number, symbols.
            if (string.IsNullOrEmpty(title))
            {
                return ErrorCode.PLEASE_INPUT_IDEA_TITLE;
            }
            else if (!MyTools.WildcardStr(title))
            {
                return ErrorCode.IDEA_TITLE_HAVE_WILDCARD;
            }
            else if (MyTools.WildcardStrHasNoWord(title))
            {
                return ErrorCode.IDEA_HAVE_ONLY_DEFAULT;
            }

            // Only the first '{' and the first '}' are used. For "A{abc}B", iIndex is 1 and '}' is
            // at 5, so the length is 5 - 1 - 1 = 3 and the key is "abc"; later braced keys are not
            // length-checked here.
            int iIndex = title.IndexOf('{');
            if (iIndex >= 0)
            {
                string subString = title.Substring(iIndex + 1, title.IndexOf('}') - iIndex - 1);
                if (MyValidata.StrLength(subString) > 40)
                {                    
                    return ErrorCode.DEFAULT_KEY_LENGTH_OVERRUN_TITLE;
                }
            }
            if (DefaultKeyValidate(title))
                return ErrorCode.VERIFY_IDEA_DEFAULT_KEYWORD;

            if (ValidateTitleLengthError(title))
            {
                return ErrorCode.IDEA_TITLE_LENGTH;
            }

            if(ValidateContainPhone(title))
                return ErrorCode.IDEA_CONTAIN_PHONE1;

            if (MyTools.ValidationIdeaSymbols(title))
                return ErrorCode.IDEA_TITLE_SYMBOLS;

            return ErrorCode.ERROR_CODE_SUCCESS;
        }

        public static ErrorCode ValidateDescription1(string description1)
        {
            if (string.IsNullOrEmpty(description1))
            {
                return ErrorCode.PLEASE_INPUT_IDEA_DESCRIPTION1;
            }
            else if (!MyTools.WildcardStr(description1))
            {
                return ErrorCode.IDEA_DESCRIPTION1_HAVE_WILDCARD;
            }
            else if (MyTools.WildcardStrHasNoWord(description1))
            {
                return ErrorCode.IDEA_HAVE_ONLY_DEFAULT;
            }

            // In description 1 the symbol check runs before the default-key checks, while for the
            // title it runs last, so text with both problems gets a different code in each field.
            if (MyTools.ValidationIdeaSymbolsDescription(description1))
                return ErrorCode.IDEA_DESCRIPTION_SYMBOLS;
            int iIndex = description1.IndexOf('{');
            if (iIndex >= 0)
            {
                string subString = description1.Substring(iIndex + 1, description1.IndexOf('}') - iIndex - 1);
                if (MyValidata.StrLength(subString) > 40)
                {
                    return ErrorCode.DEFAULT_KEY_LENGTH_OVERRUN_DESCRIPTION1;
                }
            }
            if (DefaultKeyValidate(description1))
                return ErrorCode.VERIFY_IDEA_DEFAULT_KEYWORD_DESCRIPTION1;
            if(ValidateContainPhone(description1))
                return ErrorCode.IDEA_CONTAIN_PHONE2;
            if (ValidateDescription1Error(description1))
            {
                return ErrorCode.IDEA_DESCRIPTION1_LENGTH;
            }
            return ErrorCode.ERROR_CODE_SUCCESS;
        }

        public static ErrorCode ValidateDescription2(string description2)
        {
            // Description 2 is optional, so there is no empty check. Its order also differs:
            // length comes before the phone check, and the only-default-word check comes near the
            // end.
            if (!MyTools.WildcardStr(description2))
            {
                return ErrorCode.IDEA_DESCRIPTION2_HAVE_WILDCARD;
            }

            int iIndex = description2.IndexOf('{');
            if (iIndex >= 0)
            {
                string subString = description2.Substring(iIndex + 1, description2.IndexOf('}') - iIndex - 1);
                if (MyValidata.StrLength(subString) > 40)
                {                    
                    return ErrorCode.DEFAULT_KEY_LENGTH_OVERRUN_DESCRIPTION2;
                }
            }
            if (DefaultKeyValidate(description2))
                return ErrorCode.VERIFY_IDEA_DEFAULT_KEYWORD_DESCRIPTION2;
            if (ValidateDescription2Error(description2))
            {
                return ErrorCode.IDEA_DESCRIPTION2_LENGTH;
            }
            if(ValidateContainPhone(description2))
                return ErrorCode.IDEA_CONTAIN_PHONE3;
            if (MyTools.WildcardStrHasNoWord(description2))
            {
                return ErrorCode.IDEA_HAVE_ONLY_DEFAULT;
            }
            if (MyTools.ValidationIdeaSymbolsDescription(description2))
                return ErrorCode.IDEA_DESCRIPTION2_SYMBOLS;
            return ErrorCode.ERROR_CODE_SUCCESS;
        }
        /// <summary>
        /// The check applies only when BAccount reports that the current account matches the
        /// "limit_telephone_sample" setting; for any other account no text counts as containing a
        /// phone number.
        /// </summary>
        public static bool ValidateContainPhone(string text)
        {
            //是否检验小额或专业账户
            if (!BAccount.IsSmallAccountOrFullAccount(Convert.ToInt64(BAccount.CurrentAccount.AccountID), "limit_telephone_sample"))
            {
                return false;
            }

            //格式化数据去除数字以外的符号
            string re_text = Regex.Replace(text, @"[^0-9]+", "[");
            string[] arr_text = re_text.Split('[');

            foreach (string str in arr_text)
            {
                if (!string.IsNullOrEmpty(str))
                {
                    // Only runs of exactly 7, 8, 11 or 13 digits match; a 12-digit run or a
                    // 9-digit run does not.
                    if ((str.Length == 8) || (str.Length == 7) || (str.Length == 11) || (str.Length == 13))
                        return true;
                }
            }
            return false;
        }
        public static ErrorCode ValidateVisitUrl(string visitUrl, string[] domainUrls)
        {
            // The visit URL is required. Its length is checked before any domain checks.
            if (string.IsNullOrEmpty(visitUrl))
                return ErrorCode.PLEASE_INPUT_IDEA_VISITURL;
            else if (MyTools.ValidateUrlLengthError(visitUrl))
                return ErrorCode.VISITURL_LENGTH_ERROR;

            // When domainUrls is null, both domain checks are skipped and only the length rule
            // applies. An empty array leaves the first counter at zero, so it returns
            // VISITURL_DOMAIN_ERROR.
            if (domainUrls != null)
            {
                // The counters are only compared with zero, so each one means "at least one domain
                // matched". The domain match is checked first, and the URL structure against any
                // domain is checked second.
                int iVisitUrlUFlag = 0;
                int iVisitUrlNoDFlag = 0;
                foreach (string item in domainUrls)
                {
                    if (MyTools.ValidateShowUrlDomain(visitUrl, item))
                        iVisitUrlNoDFlag++;
                }
                if (iVisitUrlNoDFlag == 0)
                {
                    return ErrorCode.VISITURL_DOMAIN_ERROR;
                }
                foreach (string item in domainUrls)
                {
                    if (MyTools.ValidateVisitUrl(visitUrl, item))
                        iVisitUrlUFlag++;
                }
                if (iVisitUrlUFlag == 0)
                {
                    return ErrorCode.IDEA_VISITURL_ERROR;
                }
            }
            return ErrorCode.ERROR_CODE_SUCCESS;
        }

        public static ErrorCode ValidateMobileVisitUrl(string mobileVisitUrl, string[] domainUrls)
        {
            // The length check runs before the empty check, so it also sees an empty or null
            // value. After that an empty mobile visit URL succeeds, because the field is optional.
            if (MyTools.ValidateUrlLengthError(mobileVisitUrl))
                return ErrorCode.MOBILE_VISITURL_LENGTH;
            if (!string.IsNullOrEmpty(mobileVisitUrl))
            {
                if (domainUrls != null && !string.IsNullOrEmpty(mobileVisitUrl))
                {
                    // Same two passes as ValidateVisitUrl, with the mobile error codes.
                    int iVisitUrlUFlag = 0;
                    int iVisitUrlNoDFlag = 0;
                    foreach (string item in domainUrls)
                    {
                        if (MyTools.ValidateShowUrlDomain(mobileVisitUrl, item))
                            iVisitUrlNoDFlag++;
                    }
                    if (iVisitUrlNoDFlag == 0)
                    {
                        return ErrorCode.MOBILE_VISITURL_DOMAIN_ERROR;
                    }
                    foreach (string item in domainUrls)
                    {
                        if (MyTools.ValidateVisitUrl(mobileVisitUrl, item))
                            iVisitUrlUFlag++;
                    }
                    if (iVisitUrlUFlag == 0)
                    {
                        return ErrorCode.MOBILE_VISITURL_ERROR;
                    }
                }
            }
            return ErrorCode.ERROR_CODE_SUCCESS;
        }

        public static ErrorCode ValidateShowUrl(string showUrl, string[] domainUrls)
        {
            // The show URL is required. Its length rule comes from ValidateShowUrlLengthError, not
            // from the visit-URL rule.
            if (string.IsNullOrEmpty(showUrl))
                return ErrorCode.PLEASE_INPUT_IDEA_SHOWURL;
            else if (MyTools.ValidateShowUrlLengthError(showUrl))
                return ErrorCode.SHOWURL_LENGTH_ERROR;

            if (domainUrls != null)
            {
                // The domain is matched first and the show-URL structure second; either pass fails
                // only when no entry in domainUrls matches.
                int iShowUrlUFlag = 0;
                int iShowUrlNoDFlag = 0;
                foreach (string item in domainUrls)
                {
                    if (MyTools.ValidateShowUrlDomain(showUrl, item))
                        iShowUrlNoDFlag++;
                }

                if (iShowUrlNoDFlag == 0)
                {
                    return ErrorCode.SHOWURL_DOMAIN_ERROR;
                }
                foreach (string item in domainUrls)
                {
                    if (MyTools.ValidateShowUrl(showUrl, item))
                        iShowUrlUFlag++;
                }

                if (iShowUrlUFlag == 0)
                {
                    return ErrorCode.IDEA_SHOWURL_ERROR;
                }
            }
            
            // After the domain checks, which run only when domainUrls is given, any ideograph in
            // ChineseCharRegex's range rejects the show URL.
            Match match = ChineseCharRegex.Match(showUrl);
            if (match.Length > 0)
            {
                return ErrorCode.SHOWURL_CHINESECHAR_NOT_ALLOWED;
            }
  
            return ErrorCode.ERROR_CODE_SUCCESS;
        }

        public static ErrorCode ValidateMobileShowUrl(string mobileShowUrl, string[] domainUrls)
        {
            //手机展现链接为选填
            if (!string.IsNullOrEmpty(mobileShowUrl))
            {
                // Every check sits inside the non-empty branch, so an empty or null mobile show
                // URL always succeeds.
                if (MyTools.ValidateShowUrlLengthError(mobileShowUrl))
                    return ErrorCode.MOBILE_SHOWURL_LENGTH_ERROR;
                if (domainUrls != null && !string.IsNullOrEmpty(mobileShowUrl))
                {
                    int iShowUrlUFlag = 0;
                    int iShowUrlNoDFlag = 0;
                    foreach (string item in domainUrls)
                    {
                        if (MyTools.ValidateShowUrlDomain(mobileShowUrl, item))
                            iShowUrlNoDFlag++;
                    }

                    if (iShowUrlNoDFlag == 0)
                    {
                        return ErrorCode.MOBILE_SHOWURL_DOMAIN_ERROR;
                    }
                    foreach (string item in domainUrls)
                    {
                        if (MyTools.ValidateShowUrl(mobileShowUrl, item))
                            iShowUrlUFlag++;
                    }

                    if (iShowUrlUFlag == 0)
                    {
                        return ErrorCode.MOBILE_SHOWURL_STRUCTURE_ERROR;
                    }

                }
                // The Chinese-character check also runs when domainUrls is null.
                Match match = ChineseCharRegex.Match(mobileShowUrl);
                if (match.Length > 0)
                {
                    return ErrorCode.MOBILE_SHOWURL_CHINESECHAR_NOT_ALLOWED;
                }
            }
            return ErrorCode.ERROR_CODE_SUCCESS;
        }
        /// <summary>
        /// 创意检验
        /// </summary>
        /// <param name="idea"></param>
        /// <param name="domainUrls"></param>
        /// <returns></returns>
        public static ErrorCode Validate(MIdea idea, string[] domainUrls)
        {
            //创意没有浏览地址，直接检验成不合格
            if (idea.LocalState == ErrorCode.IDEA_VISITURL_NONE)
                return idea.LocalState;
            //检验创意标题
            ErrorCode errorCode = ValidateTitle(idea.Title);
            // Every step returns at its first non-success code. A creative already marked
            // IDEA_VISITURL_NONE returns that code before any field is checked.
            if (errorCode != ErrorCode.ERROR_CODE_SUCCESS)
                return errorCode;

            //检验创意描述1
            errorCode = ValidateDescription1(idea.Description1);
            if (errorCode != ErrorCode.ERROR_CODE_SUCCESS)
                return errorCode;

            //检验创意描述2
            errorCode = ValidateDescription2(idea.Description2);
            if (errorCode != ErrorCode.ERROR_CODE_SUCCESS)
                return errorCode;

            // The desktop URLs are checked before the mobile ones, and the visit URL before the
            // show URL. All four share the same domainUrls list.
            errorCode = ValidateVisitUrl(idea.VisitUrl, domainUrls);
            if (errorCode != ErrorCode.ERROR_CODE_SUCCESS)
                return errorCode;

            errorCode = ValidateShowUrl(idea.ShowUrl, domainUrls);
            if (errorCode != ErrorCode.ERROR_CODE_SUCCESS)
                return errorCode;


            errorCode = ValidateMobileVisitUrl(idea.MobileVisitUrl, domainUrls);
            if (errorCode != ErrorCode.ERROR_CODE_SUCCESS)
                return errorCode;

            errorCode = ValidateMobileShowUrl(idea.MobileShowUrl, domainUrls);
            if (errorCode != ErrorCode.ERROR_CODE_SUCCESS)
                return errorCode;
            
            

            return ErrorCode.ERROR_CODE_SUCCESS;
        }
        /// <summary>
        /// 创意有效性状态检验
        /// </summary>
        /// <param name="idea"></param>
        /// <returns></returns>
        public static OnlineType ValidateTag(MIdea idea)
        {
            // REMOVED and NEW are passed through as they are. Any other tag is recomputed from the
            // data, so a creative whose edits were undone back to their Backup values returns
            // NONE.
            if (idea.Tag == OnlineType.REMOVED || idea.Tag == OnlineType.NEW)
            {
                return idea.Tag;
            }
            //如果创意不是删除或新建状态，则逐个属性进行比较，确定修改状态
            if (idea.Title != idea.TitleBackup)    //创意标题
            {
                return OnlineType.MODIFY;
            }
            if (idea.Description1 != idea.Description1Backup)  //创意描述1
            {
                return OnlineType.MODIFY;
            }
            if (idea.Description2 != idea.Description2Backup)  //创意描述2
            {
                return OnlineType.MODIFY;
            }
            if (idea.ShowUrl != idea.ShowUrlBackup)     //创意展现地址
            {
                return OnlineType.MODIFY;
            }
            if (idea.VisitUrl != idea.VisitUrlBackup)    //创意浏览地址
            {
                return OnlineType.MODIFY;
            }
            if (idea.MobileShowUrl != idea.MobileShowUrlBackup)    //创意手机展现地址
            {
                return OnlineType.MODIFY;
            }
            if (idea.MobileVisitUrl != idea.MobileVisitUrlBackup)   //创意手机浏览地址
            {
                return OnlineType.MODIFY;
            }
            if (idea.Preference != idea.PreferenceBackup)   //创意偏好
            {
                return OnlineType.MODIFY;
            }
            if (idea.Pause != idea.PauseBackup)           //创意暂停状态
            {
                return OnlineType.MODIFY;
            }
            return OnlineType.NONE;
        }
       /// <summary>
        /// 创意显示状态
       /// </summary>
       /// <param name="tag"></param>
       /// <param name="status"></param>
       /// <returns></returns>
        public static string StatusStr(OnlineType tag, int status)
        {
            // A NEW creative always shows the local-new text, whatever its status number; every
            // other tag uses the shared status text for that number.
            if (OnlineType.NEW == tag)
                return AppSetting.LocalNew;
            return RENNOTIA.Model.ModelService.GetValue.StatusValue(status);
        }
        /// <summary>
        /// 创意暂停状态
        /// </summary>
        /// <param name="pause"></param>
        /// <returns></returns>
        public static string PauseStr(bool pause)
        {
            if (!pause)
                return AppSetting.IdeaPauseFalseString;
            return AppSetting.IdeaPauseTrueString;
        }
        /// <summary>
        /// 创意偏好
        /// </summary>
        /// <param name="preference"></param>
        /// <returns></returns>
        public static string PreferenceStr(IdeaPreferenceType preference)
        {
            // Only the numeric value 1 maps to the eight-criterion text; every other preference
            // value shows as normal.
            if ((int)preference == 1)
                return AppSetting.IdeaEightCriterionString;
            return AppSetting.IdeaNormalString;
        }
        /// <summary>
        /// 判断创意是非正常词为过滤词还是敏感词
        /// </summary>
        /// <param name="quality"></param>
        /// <returns></returns>
        public static string QualityStr(long quality)
        {
            // Only 1 means non-normal; 0, negative or any other value shows as normal.
            if (quality == 1)
                return AppSetting.IdeaQualityNonNormal;
            return AppSetting.IdeaQualityNormal;
        }
        /// <summary>
        /// 通过创意标记获取对应数值
        /// </summary>
        /// <param name="colorStr"></param>
        /// <returns></returns>
        public static int GetColorValue(string colorStr)
        {
            // Values 1 to 5 mirror ColorStr. An empty string, "无标记", null and any unknown text all
            // give 0, because no case matches them and iColor keeps its start value.
            int iColor = 0;
            switch (colorStr)
            {
                case "":
                    iColor = 0;
                    break;
                case "无标记":
                    iColor = 0;
                    break;
                case "红色标记":
                    iColor = 1;
                    break;
                case "蓝色标记":
                    iColor = 2;
                    break;
                case "黄色标记":
                    iColor = 3;
                    break;
                case "绿色标记":
                    iColor = 4;
                    break;
                case "灰色标记":
                    iColor = 5;
                    break;
            }
            return iColor;
        }
        /// <summary>
        /// 获取对应的创意标记
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static string ColorStr(int value)
        {
            int iIdeaColor = value;
            string str = string.Empty;
            // Values outside 0 to 5 leave str as string.Empty. The texts come from the keyword
            // colour settings, so keywords and creatives use the same colour labels.
            switch (iIdeaColor)
            {
                case 0:
                    str = AppSetting.KeywordColorNoneString;
                    break;
                case 1:
                    str = AppSetting.KeywordColorRedString;
                    break;
                case 2:
                    str = AppSetting.KeywordColorBlueString;
                    break;
                case 3:
                    str = AppSetting.KeywordColorYellowString;
                    break;
                case 4:
                    str = AppSetting.KeywordColorGreenString;
                    break;
                case 5:
                    str = AppSetting.KeywordColorGrayString;
                    break;
            }
            return str;
        }
        /// <summary>
        /// 推广创意的Tag
        /// </summary>
        /// <param name="idea"></param>
        /// <returns></returns>
        public static void GetTag(MIdea idea)
        {
            // NEW and REMOVED creatives keep their tag. Any other tag becomes MODIFY if at least
            // one column tag is UPDATED, including ColorTag, which ValidateTag does not look at;
            // otherwise it becomes NONE.
            if (idea.Tag != OnlineType.NEW)
            {
                if (idea.Tag == OnlineType.REMOVED)
                {
                    return;
                }
                else if (idea.Description1Tag == ColumnState.UPDATED || idea.Description2Tag == ColumnState.UPDATED || 
                    idea.PauseTag == ColumnState.UPDATED || idea.ColorTag == ColumnState.UPDATED || idea.ShowUrlTag == ColumnState.UPDATED ||
                    idea.TitleTag == ColumnState.UPDATED || idea.VisitUrlTag == ColumnState.UPDATED || idea.MobileShowUrlTag == ColumnState.UPDATED ||
                    idea.MobileVisitUrlTag == ColumnState.UPDATED || idea.PreferenceTag == ColumnState.UPDATED)
                {
                    idea.Tag = OnlineType.MODIFY;
                    return;
                }
                idea.Tag = OnlineType.NONE;
            }
             
        }

        /// <summary>
        /// 深度拷贝创意，仅生成对象
        /// </summary>
        /// <param name="originIdea"></param>
        /// <returns></returns>         
        public static MIdea Clone(MIdea originIdea)
        {
            // Reflection copies every public property that has a public setter, assigning the
            // value the getter returns with no further copying here. Properties without a public
            // setter keep whatever new MIdea() gives them.
            MIdea idea = new MIdea();
            Type t = typeof(MIdea);
            PropertyInfo[] p = t.GetProperties();
            foreach (PropertyInfo item in p)
            {
                if (null != item.GetSetMethod(false))
                    item.SetValue(idea, item.GetValue(originIdea, null), null);
            }
            return idea;
        }
        /// <summary>
        /// 剪切，克隆一个新的对象
        /// </summary>
        /// <param name="originIdea"></param>
        /// <param name="Idea"></param>
        public static void Cut(MIdea originIdea, ref MIdea Idea)
        {
            // The original is left unchanged; only the clone is marked REMOVED.
            Idea = IdeaValue.Clone(originIdea);
            Idea.Tag = OnlineType.REMOVED;
        }

        /// <summary>
        /// 复制，新生成的对象数据库UUID为NewUUID()
        /// </summary>
        /// <param name="originIdea"></param>
        /// <param name="Idea"></param>
        public static void Copy(MIdea originIdea, ref MIdea Idea)
        {
            // IdeaID is reset to 0 and Tag is carried over from the original; Paste is the method
            // that marks the copy NEW.
            Idea = IdeaValue.Clone(originIdea);
            Idea.IdeaID = 0;
            // Without a current database key the copy keeps the original's Ideauuid.
            if(null != BUser.CurrentDBKey)
                Idea.Ideauuid = BIdea.NewUUID(BUser.CurrentDBKey);
        }

        /// <summary>
        /// 粘贴，对象的Tag置为新建
        /// </summary>
        /// <param name="newIdea"></param>
        public static void Paste(ref MIdea newIdea)
        {
            // Only Tag is changed; IDs and UUIDs are left as the caller set them.
            newIdea.Tag = OnlineType.NEW;
        }

        /// <summary>
        /// 删除，对象的Tag置为删除
        /// </summary>
        /// <param name="newIdea"></param>
        public static void Delete(ref MIdea newIdea)
        {
            newIdea.Tag = OnlineType.REMOVED;
        }
        /// <summary>
        /// Matches one or more characters in the range U+4E00 to U+9FA5, the main block of CJK
        /// unified ideographs. It is a static field, so it is built once for the class and is ready
        /// before either show-URL check uses it.
        /// </summary>
        private static Regex ChineseCharRegex = new Regex(@"[\u4e00-\u9fa5]+");
    }
}
