/*
 * Maps each ErrorCode value to a user-facing Chinese message for advertising validation errors,
 * covering campaigns, ad groups, creatives, keywords, add-on creatives, images and tables.
 * GetMessage first looks in a static override dictionary that SetMessage fills. Only when no
 * override exists does it fall back to a fixed switch of built-in texts. The two methods share
 * only that dictionary, so one SetMessage call changes what every later GetMessage call in the
 * process returns for that code. Success, the unknown table code and any code without a built-in
 * text all yield an empty string.
 */
using System.Collections.Generic;
using RENNOTIA.Model.MelrorixEnum;

namespace RENNOTIA.Bll.ModelService
{
    /// <summary>
    /// Has no instance members. Both methods are static and work through _dicErrMsgs, so the class
    /// acts as one message table shared by the whole process, whether or not an instance is ever
    /// created.
    /// </summary>
    public class ErrorCodeMessage
    {
        /// <summary>
        /// The override table, keyed by ErrorCode. It starts empty, so until SetMessage runs every
        /// lookup falls through to the switch. Being private and static, it is changed only by
        /// SetMessage, which adds or replaces entries. Nothing in this class removes one, so an
        /// override lasts for the life of the application domain.
        /// </summary>
        private static Dictionary<ErrorCode, string> _dicErrMsgs = new Dictionary<ErrorCode, string>();
        /// <summary>
        /// 根据错误代码获取错误信息
        /// </summary>
        /// <param name="aErrorCode"></param>
        /// <returns></returns>
        public static string GetMessage(ErrorCode aErrorCode)
        {
            // Overrides are checked before the switch, so they win even for ET_SUCCESS or for
            // codes the switch already handles. For example, after
            // SetMessage(ET_KEYWORD_PRICE_ERROR, "x"), this call returns "x" instead of the
            // built-in keyword-bid text. A stored null is returned as null, because Dictionary
            // permits null string values.
            if (_dicErrMsgs.ContainsKey(aErrorCode))
            {
                return _dicErrMsgs[aErrorCode];
            }

            // Built-in fallback. Each case returns at once, so the order of cases does not matter
            // and no case falls through. C# rejects two case labels with the same constant value,
            // so adding a case for an enum name that shares a value with a listed one will not
            // compile.
            switch (aErrorCode)
            {
                // Success maps to an empty string, just like the default branch. Callers therefore
                // cannot tell success from an unmapped code by the text alone; they must compare
                // the code itself.
                case ErrorCode.ET_SUCCESS:
                    return string.Empty;
                // This text is identical to the ET_CAMPAIGN_BUDGET_ERROR text below: a budget
                // below 50 yuan or above 10 million yuan. The two are separate literals, so
                // editing one leaves the other unchanged.
                case ErrorCode.ET_CAMPAIGN_BUDGET_RANGE_ERROR:
                    return "预算取值不能小于50元或者大于1000万元";
                case ErrorCode.ET_CAMPAIGN_BUDGET_MODIFY_NUMBER_MORE_THEN_10:
                    return "预算每天修改次数不能超过10次";
                case ErrorCode.ET_CAMPAIGN_NAME_EMPTY:
                    return "推广计划名未填写";
                case ErrorCode.ET_CAMPAIGN_COUNT_REACH_UPPER_LIMIT:
                    return "推广计划数目超过限制";
                case ErrorCode.ET_CAMPAIGN_NAME_REPEAT:
                    return "推广计划名称重复";
                // The limits quoted in these texts, such as 36 bytes here, are plain text only.
                // Nothing in this class checks them, so if a limit changes, its message must be
                // edited here by hand to keep the wording accurate.
                case ErrorCode.ET_CAMPAIGN_NAME_TOO_LONG:
                    return "推广计划名称长度超过36字节";
                case ErrorCode.ET_CAMPAIGN_BUDGET_ERROR:
                    return "预算取值不能小于50元或者大于1000万元";
                case ErrorCode.ET_CAMPAIGN_PRICE_ERROR:
                    return "推广出价格式填写错误";
                case ErrorCode.ET_CAMPAIGN_NAME_LEGAL:
                    return "推广计划名称包含非法字节";
                // The quoted range is 0.10 to 10.00. The separate decimal-places code below covers
                // ratios inside that range with too many decimal digits.
                case ErrorCode.ET_CAMPAIGN_MOBILE_PRICE_RATIO_RANGE_ERROR:
                    return "移动出价比例需在0.10~10.00之间";
                case ErrorCode.ET_CAMPAIGN_MOBILE_PRICE_RATIO_DECIMAL_ERROR:
                    return "移动出价比例小数位不正确";
                case ErrorCode.ET_ADGROUP_NAME_EMPTY:
                    return "请填写推广组名称";
                case ErrorCode.ET_ADGROUP_NAME_REPEAT:
                    return "同一推广计划推广组名称重复";
                case ErrorCode.ET_ADGROUP_NAME_LENGTH_ERROR:
                    return "推广组名称长度不对";
                case ErrorCode.ET_ADGROUP_MAX_PRICE_RANGE_ERROR:
                    return "推广组最大值出价范围错误";
                case ErrorCode.ET_ADGROUP_NAME_LEGAL:
                    return "推广组名称包含非法字节";
                case ErrorCode.ET_AD_TITLE_EMPTY:
                    return "推广创意标题不能为空";
                case ErrorCode.ET_CAMPAIGN_NAME_ILLEGAL_CHARACTER:
                    return "推广计划中有非法字符「或者」";
                case ErrorCode.ET_ADGROUP_CREATIVITY_REPEAT:
                    return "推广创意同组内已有创意重复";
                case ErrorCode.ET_AD_TITLE_LENGTH_ERROR:
                    return "推广创意标题长度不符合要求";
                case ErrorCode.ET_AD_TITLE_LEGAL:
                    return "推广创意标题包含非法字节";
                case ErrorCode.ET_AD_DESCRIPTION1_EMPTY:
                    return "推广创意描述1不能为空";
                case ErrorCode.ET_AD_DESCRIPTION1_LENGTH_ERROR:
                    return "推广创意描述1长度不对";
                case ErrorCode.ET_AD_DESCRIPTION2_LENGTH_ERROR:
                    return "推广创意描述2内容长度不对";
                case ErrorCode.ET_AD_ACCESS_URL_EMPTY:
                    return "推广创意访问Url不能为空";
                case ErrorCode.ET_AD_ACCESS_URL_LENGTH_ERROR:
                    return "推广创意访问Url长度不对";
                case ErrorCode.ET_AD_ACCESS_URL_NOT_MATCH_DOMAIN:
                    return "推广创意访问Url与主域名不匹配";
                case ErrorCode.ET_AD_SHOW_URL_LENGTH_ERROR:
                    return "推广创意显示URL长度不对";
                case ErrorCode.ET_AD_SHOW_URL_NOT_MATCH_DOMAIN:
                    return "推广创意显示URL与主域名不匹配";
                case ErrorCode.ET_AD_MOBILE_ACCESS_URL_LENGTH_ERROR:
                    return "推广创意移动访问Url长度不对";
                case ErrorCode.ET_AD_MOBILE_ACCESS_URL_NOT_MATCH_DOMAIN:
                    return "推广创意移动访问Url与主域名不匹配";
                case ErrorCode.ET_AD_MOBILE_SHOW_URL_LENGTH_ERROR:
                    return "推广创意移动显示URL长度不对";
                case ErrorCode.ET_AD_MOBILE_SHOW_URL_NOT_MATCH_DOMAIN:
                    return "推广创意移动显示URL与主域名不匹配";
                case ErrorCode.ET_AD_MOBILE_ACCESS_URL_INVALID:
                    return "推广创意移动访问URL无效";
                case ErrorCode.ET_AD_MOBILE_SHOW_URL_INVALID:
                    return "推广创意移动显示URL无效";
                // This text says the default display URL contains Chinese characters. A general
                // invalid display URL has its own code, ET_AD_SHOW_URL_INVALID_INVALID, further
                // down.
                case ErrorCode.ET_AD_SHOW_URL_INVALID:
                    return "推广创意默认显示URL出现汉字";
                case ErrorCode.ET_AD_MOBILE_SHOW_URL_INVALID_CHAR:
                    return "推广创意移动显示URL出现汉字";
                case ErrorCode.ET_AD_DESCRIPTION1_ILLEGAL_CHARACTER:
                    return "推广创意描述1包含非法字符";
                case ErrorCode.ET_AD_DESCRIPTION2_ILLEGAL_CHARACTER:
                    return "推广创意描述2包含非法字符";
                case ErrorCode.ET_AD_SHOW_URL_EMPTY:
                    return "推广创意显示Url不能为空";
                case ErrorCode.ET_AD_DEFAULT_KEYWORD_EMPTY:
                    return "请在通配符中填写默认关键词！";
                case ErrorCode.ET_KW_TEXT_NOT_EMPTY:
                    return "关键词不能为空";
                case ErrorCode.ET_KEYWORD_CONTENT_REPEAT:
                    return "同一推广组关键词相同";
                case ErrorCode.ET_KEYWORD_LENGTH_ERROR:
                    return "关键词长度不对";
                case ErrorCode.ET_KEYWORD_PRICE_ERROR:
                    return "关键词出价错误";
                case ErrorCode.ET_KEYWORD_HAS_ILLEGAL_CHARACTER:
                    return "关键词中包含非法字符";
                case ErrorCode.ET_KEYWORD_ACCESS_URL_NOT_MATCH_DOMAIN:
                    return "关键词访问Url与主域名不匹配";
                case ErrorCode.ET_KEYWORD_MOBILE_ACCESS_URL_NOT_MATCH_DOMAIN:
                    return "关键词移动访问Url与主域名不匹配";
                case ErrorCode.ET_KEYWORD_KEYWORD_IS_NEGATIVE:
                    return "关键词为否定关键词";
                case ErrorCode.ET_KW_CONTAIN_ILLEGAL_URL:
                    return "关键词访问Url无效";
                case ErrorCode.ET_KW_CONTAIN_ILLEGAL_MOBILE_URL:
                    return "关键词移动访问Url无效";
                case ErrorCode.ET_KW_URL_TOO_LONG:
                    return "关键词访问Url长度不对";
                case ErrorCode.ET_KW_MOBILE_URL_EMPTY:
                    return "关键词移动访问Url不能为空";
                case ErrorCode.ET_KW_MOBILE_URL_TOO_LONG:
                    return "关键词移动访问Url长度不对";
                // These three wildcard texts share one rule: wildcards must come in pairs and must
                // not be nested. Only the field named differs: title, description 1 or description
                // 2.
                case ErrorCode.ET_AD_TITLE_WILDCARD_ERROR:
                    return "创意标题通配符必须成对出现，且不能嵌套。";
                case ErrorCode.ET_AD_DESCRIPTION1_WILDCARD_ERROR:
                    return "创意描述1通配符必须成对出现，且不能嵌套。";
                case ErrorCode.ET_AD_DESCRIPTION2_WILDCARD_ERROR:
                    return "创意描述2通配符必须成对出现，且不能嵌套。";
                case ErrorCode.ET_AD_SHOW_URL_INVALID_CHAR:
                    return "创意显示URL中含有特殊字符";
                case ErrorCode.ET_AD_ACCESS_URL_INVALID_CHAR:
                    return "创意访问URL中含有特殊字符";
                case ErrorCode.ET_AD_ACCESS_URL_INVALID:
                    return "创意访问URL无效";
                case ErrorCode.ET_AD_SHOW_URL_INVALID_INVALID:
                    return "创意显示URL无效";
                case ErrorCode.ET_AD_TITLE_CONTAIN_TEL:
                    return "创意标题包含电话号码";
                case ErrorCode.ET_AD_DESCRIPTION1_CONTAIN_TEL:
                    return "创意描述1包含电话号码";
                case ErrorCode.ET_AD_DESCRIPTION2_CONTAIN_TEL:
                    return "创意描述2包含电话号码";
                case ErrorCode.ET_AD_TITLE_DEFAULT_KEYWORD_TOO_LONG:
                    return "标题默认关键词超长";
                case ErrorCode.ET_AD_DESCRIPTION1_DEFAULT_KEYWORD_TOO_LONG:
                    return "描述1默认关键词超长";
                case ErrorCode.ET_AD_DESCRIPTION2_DEFAULT_KEYWORD_TOO_LONG:
                    return "描述2默认关键词超长";
                case ErrorCode.ET_AD_TITLE_DEFAULT_KEYWORD_INVALID_CHAR:
                    return "标题默认关键词含有特殊字符";
                case ErrorCode.ET_AD_DESCRIPTION1_DEFAULT_KEYWORD_INVALID_CHAR:
                    return "描述1默认关键词含有特殊字符";
                case ErrorCode.ET_AD_DESCRIPTION2_DEFAULT_KEYWORD_INVALID_CHAR:
                    return "描述2默认关键词含有特殊字符";
                // Each of these two texts caps an ad group at one crown, one for computer and one
                // for mobile. The "2" variants further down say the same for generic keywords.
                case ErrorCode.ET_AD_COMPUTER_CUT_WORDS_CREATIVITY_COUNT_LIMIT:
                    return "每个推广组下最多只能有1条计算机皇冠";
                case ErrorCode.ET_AD_MOBILE_CUT_WORDS_CREATIVITY_COUNT_LIMIT:
                    return "每个推广组下最多只能有1条移动皇冠";
                case ErrorCode.ET_AD_MOBILE_CUT_WORDS_CHILD_LINKS_IMAGES_MUST_BE_INPUT:
                    return "移动附加创意的子链和图片请至少添加1个";
                case ErrorCode.ET_AD_COMPUTER_CUT_WORDS_CHILD_LINKS_NOT_EMPTY:
                    return "计算机附加创意的子链一、二、三名称均不能为空";
                case ErrorCode.ET_AD_CUT_WORDS_CREATIVITY_ONLY_COMPUTER_AND_MOBILE_ONE_FOR_EVERY_ADGROUP:
                    return "每一个推广组下最多添加一个计算机附加创意和一个移动附加创意";
                case ErrorCode.ET_AD_COMPUTER_CUT_WORDS_MUST_BE_SETTED_ALL_THREE_CHILD_LINKS:
                    return "计算机附加创意请至少输入3条子链";
                case ErrorCode.ET_AD_MOBILE_CUT_WORDS_MUST_BE_SETTED_ONE_MORE_THAN_CHILD_LINKS_AND_IMAGES:
                    return "移动附加创意请至少输入1条子链";
                case ErrorCode.ET_AD_CUT_WORDS_CREATIVITY_MUST_BE_SETTED_TWO_BOTH_CHILD_LINKS_AND_IMAGES:
                    return "请将子链补充完整";
                case ErrorCode.ET_AD_CUT_WORDS_CREATIVITY_URL_EMPTY:
                    return "您已填写图片，请补充图片访问URL";
                case ErrorCode.ET_AD_CUT_WORDS_CREATIVITY_IMAGE_URL_EMPTY:
                    return "您已填写了图片访问URL，请补充图片";
                case ErrorCode.ET_AD_CUT_WORDS_CHILD_LINKS_NAME_EMPTY:
                    return "附加创意子链名称不能为空";
                case ErrorCode.ET_AD_CUT_WORDS_CHILD_LINKS_NAME_SAME:
                    return "子链名称相同";
                case ErrorCode.ET_AD_CUT_WORDS_CHILD_LINKS_RANK_EMPTY:
                    return "附加创意子链rank字段为空";
                case ErrorCode.ET_AD_CUT_WORDS_CHILD_LINKS_RANK_SEQUENCE_ERROR:
                    return "附加创意子链rank顺序错误";
                case ErrorCode.ET_AD_CUT_WORDS_CHILD_LINKS_URL_EMPTY:
                    return "附加创意子链访问URL为空";
                case ErrorCode.ET_AD_CUT_WORDS_CHILD_LINKS_URL_HAS_INVALID_CHAR:
                    return "子链的URL中含有特殊字符";
                case ErrorCode.ET_AD_CUT_WORDS_CHILD_LINKS_URL_TOO_LONG:
                    return "子链访问URL超长";
                case ErrorCode.ET_AD_CUT_WORDS_CHILD_LINKS_URL_INVALID:
                    return "子链访问URL无效";
                case ErrorCode.ET_AD_CUT_WORDS_CHILD_LINKS_URL_NOT_MATCH_DOMAIN:
                    return "子链访问url的主域名与推广主域名不一致";
                case ErrorCode.ET_AD_CUT_WORDS_CREATIVITY_IMAGE_NOT_MATCH_DOMAIN:
                    return "图片访问url和推广主域名不一致";
                case ErrorCode.ET_AD_CUT_WORDS_CREATIVITY_IMAGE_URL_HAS_INVALID_CHAR:
                    return "附加创意图片访问URL有特殊字符";
                case ErrorCode.ET_AD_CUT_WORDS_CREATIVITY_IMAGE_URL_TOO_LONG:
                    return "附加创意图片访问URL超长";
                case ErrorCode.ET_AD_CUT_WORDS_CREATIVITY_IMAGE_URL_INVALID:
                    return "附加创意图片访问URL无效";
                // This text puts the minimum at 8 bytes when only one mobile sub-link is filled
                // in. The next text caps a single sub-link name at 16 bytes.
                case ErrorCode.ET_AD_MOBILE_CUT_WORDS_CHILD_LINKS_COUNT_ONE_MORE_THAN_TWICE_MUST_MORE_THAN_EIGHT_BYTES:
                    return "移动附加创意子链只填一个时长度不能小于8个字节";
                case ErrorCode.ET_AD_CUT_WORDS_CHILD_LINKS_NAME_ONE_MORE_THAN_EIGHT_BYTES_MUST_LESS_THAN_SIXTEEN:
                    return "附加创意单个子链名称长度不能大于16个字节";
                case ErrorCode.ET_AD_CUT_WORDS_CHILD_LINKS_NAME_INVALID_CHARACTER:
                    return "附加创意子链名称存在非法字符";
                // The total byte limits for sub-link names are 42 for computer and 32 for mobile
                // add-on creatives. Each is quoted as a separate literal.
                case ErrorCode.ET_AD_COMPUTER_CUT_WORDS_CHILD_LINKS_NAMES_TOTAL_BYTE_TOO_LONG:
                    return "计算机文字子链名称的总字节数超过最大限制42个字节";
                case ErrorCode.ET_AD_MOBILE_CUT_WORDS_CHILD_LINKS_NAMES_TOTAL_BYTE_TOO_LONG:
                    return "移动附加创意文字子链名称的总字节数超过最大限制32个字节";
                case ErrorCode.ET_AD_IMAGE_UNKNOWN_ERROR:
                    return "图片格式错误";
                // The image limits quoted here are 55k for computer and 220k in general. For
                // dimensions, computer images must be exactly 128*128 and the two mobile variants
                // 160*160 and 330*330.
                case ErrorCode.ET_AD_COMPUTER_IMAGE_MAX_SIZE_55K:
                    return "图片大小超过55k";
                case ErrorCode.ET_AD_IMAGE_MAX_SIZE_220K:
                    return "图片大小超过220k";
                case ErrorCode.ET_AD_COMPUTER_IMAGE_MAX_WIDTH_HEIGHT_128:
                    return "图片尺寸不等于128*128像素";
                case ErrorCode.ET_AD_IMAGE_480_MAX_SIZE_PIXEL:
                    return "移动图片尺寸不等于160*160像素";
                case ErrorCode.ET_AD_IMAGE_640_MAX_SIZE_PIXEL:
                    return "移动图片尺寸不等于330*330像素";
                case ErrorCode.ET_AD_IMAGE_URL_INVALID:
                    return "输入的图片地址不正确";
                case ErrorCode.ET_AD_CUT_WORDS_CREATIVITY_IMG_URL_IS_NULL:
                    return "请添加图片";
                case ErrorCode.ET_AD_TITLE_NOT_GOOD:
                    return "描述不能为空，请填写";
                // The text gives a minimum of 72 bytes for the description.
                case ErrorCode.ET_AD_TITLE_NEARLY72BYTES:
                    return "描述不能少于72字节，请修改";
                case ErrorCode.ET_AD_CUT_WORDS_CREATIVITY_CHILD_LINKS_IS_NULL:
                    return "以下文字链填写不完整，请填写。";
                case ErrorCode.ET_AD_CUT_WORDS_CREATIVITY_LENGTH_MIN4BYTES:
                    return "文字链不能少于4个字节，请修改。";
                case ErrorCode.ET_AD_CUT_WORDS_CREATIVITY_REPEAT:
                    return "文字链内容不能重复，请修改。";
                case ErrorCode.ET_AD_CUT_WORDS_CREATIVITY_URL_IS_NOT_MATCH_DOMAIN:
                    return "文字链的访问URL主域名与推广主域名不一致，请修改。";
                case ErrorCode.ET_AD_CUT_WORDS_CREATIVITY_IMG_DISPLAY_URL_IS_NULL:
                    return "请补充图片的访问URL。";
                case ErrorCode.ET_AD_CUT_WORDS_CREATIVITY_IMG_URL_IS_NOT_MATCH_DOMAIN:
                    return "图片的访问URL主域名与推广主域名不一致，请修改。";
                // The activity and list codes start here. Several codes with a 2 or 3 suffix
                // return text equal to, or differing only in letter case from, an earlier code's
                // text. For example, ET_AD_ACTIVITY_URL_IS_NULL2 differs from
                // ET_AD_ACTIVITY_URL_IS_NULL only in writing "URL" instead of "url".
                case ErrorCode.ET_AD_ACTIVITY_DESCRIPTION_IS_NULL:
                    return "活动描述不能为空，请填写。";
                // The text sets a minimum of 16 bytes for the tab name. A separate code further
                // down gives 4 bytes, so the two codes carry different minimums.
                case ErrorCode.ET_AD_PAGE_TAB_NAME_LENGTH_MIN16:
                    return "页签名不能少于16个字节，请修改。";
                case ErrorCode.ET_AD_ACTIVITY_URL_IS_NULL:
                    return "活动url不能为空，请填写。";
                case ErrorCode.ET_AD_ACTIVITY_DESCRIPTION_REPEAT:
                    return "活动描述不能重复，请修改。";
                case ErrorCode.ET_AD_ACTIVITY_URL_IS_NOT_MATCH_DOMAIN:
                    return "活动URL主域名与推广主域名不一致，请修改。";
                case ErrorCode.ET_AD_ACTIVITY_LIST_DESCRIPTION_IS_NULL:
                    return "列表文字不能为空，请填写。";
                case ErrorCode.ET_AD_ACTIVITY_LIST_LENGTH_MIN4BYTES:
                    return "文字不能少于4个字节，请修改。";
                case ErrorCode.ET_AD_CUT_WORDS_CREATIVITY_URL_IS_NULL:
                    return "请将列表URL补充完整。";
                case ErrorCode.ET_AD_ACTIVITY_LIST_URL_IS_NOT_MATCH_DOMAIN:
                    return "列表文字链的访问URL主域名与推广主域名不一致，请修改。";
                case ErrorCode.ET_AD_DESCRIPTION1_WILDCARD_ERROR_SUPERCREATIVE:
                    return "超级皇冠创意描述1通配符必须成对出现，且不能嵌套。";
                case ErrorCode.ET_AD_DEFAULT_KEYWORD_EMPTY_SUPERCREATIVE:
                    return "超级皇冠创意通配符中没有关键词";
                case ErrorCode.ET_AD_DESCRIPTION1_DEFAULT_KEYWORD_INVALID_CHAR_SUPERCREATIVE:
                    return "超级皇冠创意描述默认关键词含有特殊字符";
                // The text's minimum for an activity description is 12 bytes.
                // ET_AD_ACTIVITY_DESCRIPTION_LENGTH_MAX30BYTES below caps it at 30, giving a
                // quoted range of 12 to 30 bytes.
                case ErrorCode.ET_AD_ACTIVITY_DESCRIPTION_LENGTH_MIN12BYTES:
                    return "活动描述不能少于12个字节，请修改。";
                case ErrorCode.ET_AD_ACTIVITY_URL_IS_NULL2:
                    return "活动URL不能为空，请填写。";
                case ErrorCode.ET_AD_ACTIVITY_URL_IS_NOT_MATCH_DOMAIN2:
                    return "活动URL主域名与推广主域名不一致，请修改。";
                case ErrorCode.ET_AD_ACTIVITY_DESCRIPTION_REPEAT2:
                    return "活动描述不能重复，请修改。";
                case ErrorCode.ET_AD_IMAGE_URL_IS_NULL:
                    return "图片不能为空。";
                case ErrorCode.ET_AD_IMAGE_DISPLAY_URL_IS_NULL:
                    return "图片访问URL不能为空。";
                case ErrorCode.ET_AD_IMAGE_URL_IS_NOT_MATCH_DOMAIN:
                    return "图片的访问URL主域名与推广主域名不一致。";
                // This text is shared word for word by several child-link-incomplete codes:
                // CREATIVITY2 NULL, NULL2 and NULL3, and the row child-links code.
                case ErrorCode.ET_AD_CUT_WORDS_CREATIVITY2_CHILD_LINKS_IS_NULL:
                    return "以下文字链填写不完整，请填写。";
                // These two texts cap each link at 12 bytes when 3 text links are filled in, and
                // at 8 bytes when there are 4. So the allowed length per link shrinks as the
                // number of links grows.
                case ErrorCode.ET_AD_CUT_WORDS_CREATIVITY2_CHILD_LINKS_TOTAL_LENGTH_NOT_SUIT_MIN12BYTES:
                    return "当填写3条文字链时，长度不能超过12个字节字符，请修改。";
                case ErrorCode.ET_AD_CUT_WORDS_CREATIVITY2_CHILD_LINKS_TOTAL_LENGTH_NOT_SUIT_MIN8BYTES:
                    return "当填写4条文字链时，长度不能超过8个字符字节，请修改。";
                case ErrorCode.ET_AD_CUT_WORDS_CREATIVITY_REPEAT2:
                    return "文字链内容不能重复，请修改。";
                case ErrorCode.ET_AD_CUT_WORDS_CREATIVITY_URL_IS_NOT_MATCH_DOMAIN2:
                    return "文字链的访问URL主域名与推广主域名不一致，请修改。";
                case ErrorCode.ET_AD_CUT_WORDS_CREATIVITY_PER_CHILD_LINKS_LENGTH_MIN4BYTES:
                    return "文字链不能少于4个字节，请修改。";
                case ErrorCode.ET_AD_ACTIVITY_DESCRIPTION_LENGTH_MAX30BYTES:
                    return "活动描述不能多于30个字节，请修改。";
                case ErrorCode.ET_AD_CUT_WORDS_CREATIVITY2_CHILD_LINKS_LENGTH_MAX8BYTES:
                    return "活动子链不能多于8个字节，请修改。";
                case ErrorCode.ET_AD_ACTIVITY_LIST_CHILD_LINKS_IS_NULL:
                    return "以下活动子链填写不完整，请填写。";
                case ErrorCode.ET_AD_ACTIVITY_CHILD_LINKS_REPEAT:
                    return "同一活动内的活动子链内容不能有重复，请修改。";
                case ErrorCode.ET_AD_ACTIVITY_CHILD_LINKS_REPEAT2:
                    return "同一活动内的活动子链内容不能有重复，请修改。";
                case ErrorCode.ET_AD_IMAGE_URL_IS_NOT_MATCH_DOMAIN2:
                    return "活动子链URL主域名与推广主域名不一致，请修改。";
                case ErrorCode.ET_AD_CUT_WORDS_CREATIVITY_PER_CHILD_LINKS_LENGTH_MAX8BYTES:
                    return "文字链不能多于8个字节，请修改。";
                case ErrorCode.ET_AD_ACTIVITY_LIST_TITLE_IS_NULL:
                    return "活动不能为空，请修改。";
                case ErrorCode.ET_KEYWORD_COMPUTER_SUPERCROWN_KEY_IS_EXISTS:
                    return "超级皇冠计算机关键词重复";
                case ErrorCode.ET_KEYWORD_MOBILE_SUPERCROWN_KEY_IS_EXISTS:
                    return "超级皇冠移动关键词重复";
                case ErrorCode.ET_AD_MOBILE_CUT_WORDS_CREATIVITY_COUNT_LIMIT2:
                    return "每个推广组下最多只能有1条移动皇冠通用关键词";
                case ErrorCode.ET_AD_PAGE_TAB_NAME_IS_NULL2:
                    return "页签名不能为空，请填写。";
                case ErrorCode.ET_AD_PAGE_TAB_NAME_LENGTH_MIN4BYTES:
                    return "页签名不能少于4个字节，请修改。";
                case ErrorCode.ET_AD_ACTIVITY_LIST_TAB_NAME_IS_NULL:
                    return "页签名不能有重复，请修改。";
                case ErrorCode.ET_AD_IMAGE_URL_IS_NULL2:
                    return "请补充图片的访问URL。";
                case ErrorCode.ET_AD_CUT_WORDS_CREATIVITY_IMG_URL_IS_NULL2:
                    return "您已经填写图片访问URL，请补充图片。";
                case ErrorCode.ET_AD_IMAGE_URL_IS_NOT_MATCH_DOMAIN3:
                    return "图片的访问URL主域名与推广主域名不一致，请修改。";
                case ErrorCode.ET_AD_CUT_WORDS_CREATIVITY2_CHILD_LINKS_IS_NULL2:
                    return "以下文字链填写不完整，请填写。";
                case ErrorCode.ET_AD_CUT_WORDS_CREATIVITY2_CHILD_LINKS_IS_NULL3:
                    return "以下文字链填写不完整，请填写。";
                case ErrorCode.ET_AD_CUT_WORDS_CREATIVITY_PER_CHILD_LINKS_LENGTH_MIN4BYTES2:
                    return "文字链不能少于4个字节，请修改。";
                case ErrorCode.ET_AD_ACTIVITY_LIST_TAB_NAME_LENGTH_MIN4BYTES2:
                    return "同页签内的文字内容不能有重复，请修改。";
                case ErrorCode.ET_AD_CUT_WORDS_CREATIVITY_PER_CHILD_LINKS_URL_IS_NOT_MATCH_DOMAIN2:
                    return "文字链的访问URL主域名与推广主域名不一致，请修改。";
                // The text says the 6th and 7th text links may not be filled in when an image is
                // present.
                case ErrorCode.ET_AD_ACTIVITY_LIST_CHILD_LINKS_LENGTH_MIN4BYTES:
                    return "有图片时不可填写第6、7个文字链，请修改。";
                // The text forbids the word for "more" from appearing in a text link.
                case ErrorCode.ET_AD_CHILD_LINKS_MUST_NOT_CONTAIN_MORE_WORD:
                    return "文字链中不能包含“更多”字样，请修改。";
                case ErrorCode.ET_AD_COMPUTER_CUT_WORDS_CREATIVITY_COUNT_LIMIT2:
                    return "每个推广组下最多只能有1条计算机皇冠通用关键词";
                case ErrorCode.ET_AD_ROW_NAME_IS_NULL:
                    return "行名称不能为空，请填写。";
                case ErrorCode.ET_AD_ROW_NAME_LENGTH_MIN4BYTES:
                    return "行名称不能少于4个字节，请修改。";
                case ErrorCode.ET_AD_ROW_NAME_REPEAT:
                    return "行名称之间不能有重复，请修改。";
                // These two texts require the first 3 text items of each row, and their access
                // URLs, to be filled in.
                case ErrorCode.ET_AD_ROW_FIRST_THREE_TEXT_IS_NULL:
                    return "每行的前3条文字内容不能为空，请填写。";
                case ErrorCode.ET_AD_ROW_FIRST_THREE_URL_IS_NULL:
                    return "每行的前3条文字访问URL不能为空，请填写。";
                case ErrorCode.ET_AD_ROW_TEXT_TOTAL_LENGTH_NOT_SUIT:
                    // The text holds a {0} placeholder for the row number and is returned
                    // unformatted. A caller would typically run it through string.Format, e.g.
                    // string.Format(msg, 2), to produce text about row 2 with a required total of
                    // 30 to 48 bytes. Calling string.Format with no argument for {0} throws
                    // FormatException, and an override set via SetMessage must keep the
                    // placeholder if callers format it.
                    return "第{0}行的文字字节数之和不在30~48个之间，请修改。";
                case ErrorCode.ET_AD_ROW_CHILD_LINKS_IS_NULL:
                    return "以下文字链填写不完整，请填写。";
                case ErrorCode.ET_AD_ROW_TEXT_REPEAT:
                    return "一行内的文字内容不能有重复，请修改。";
                case ErrorCode.ET_AD_ROW_CHILD_LINKS_URL_IS_NULL:
                    return "请将文字链的访问URL补充完整。";
                case ErrorCode.ET_AD_ROW_CHILD_LINKS_TEXT_IS_NULL:
                    return "请将文字链的内容补充完整。";
                case ErrorCode.ET_AD_ROW_CHILD_LINKS_URL_IS_NOT_MATCH_DOMAIN:
                    return "文字链的访问URL主域名与推广主域名不一致，请修改。";
                case ErrorCode.ET_AD_ROW_CHILD_LINKS_EMPTY:
                    return "文字链不能为空，请修改。";
                case ErrorCode.ET_AD_ROW_IMAGE_IS_NULL:
                    return "请添加图片。";
                case ErrorCode.ET_AD_ROW_IMAGE_URL_IS_NULL:
                    return "请补充图片的访问URL。";
                case ErrorCode.ET_AD_ROW_IMAGE_URL_IS_NOT_MATCH_DOMAIN:
                    return "图片的访问URL主域名与推广主域名不一致，请修改。";
                // The MAX1 and MAX2 texts hard-code one and two URL columns.
                // ET_AD_TABLE_URL_COLUMN_COUNT_EXCEEDED below carries the limit as a placeholder
                // instead.
                case ErrorCode.ET_AD_TABLE_URL_COLUMN_MAX1:
                    return "当前最多只能选择1列带有URL信息";
                case ErrorCode.ET_AD_TABLE_URL_COLUMN_MAX2:
                    return "当前最多只能选择2列带有URL信息";
                case ErrorCode.ET_AD_TABLE_TEXT_IS_NULL:
                    return "请填写文字部分";
                case ErrorCode.ET_AD_TABLE_TEXT_LENGTH_MIN3BYTES:
                    return "文字内容长度不能小于3字节";
                // The table row length ranges are 20 to 40 bytes here and 40 to 60 bytes in
                // ET_AD_TABLE_ROW_LENGTH_40_TO_60BYTES below. Each has its own code.
                case ErrorCode.ET_AD_TABLE_ROW_LENGTH_20_TO_40BYTES:
                    return "每一行文字内容长度不能小于20字节，或者大于40字节";
                case ErrorCode.ET_AD_TABLE_URL_IS_NOT_MATCH_DOMAIN:
                    return "文字链的访问URL主域名与推广主域名不一致，请修改。";
                case ErrorCode.ET_AD_TABLE_URL_IS_NULL:
                    return "请填写URL部分";
                case ErrorCode.ET_AD_TABLE_URL_COLUMN_COUNT_EXCEEDED:
                    // This text has two placeholders: {0} is the allowed number of URL columns and
                    // {1} the current number. For example, string.Format(msg, 2, 3) reads as at
                    // most 2 columns allowed with 3 present. Supplying only one argument throws
                    // FormatException.
                    return "当前最多只能选择{0}列带有URL信息，目前有{1}列，请检查！";
                case ErrorCode.ET_AD_TABLE_COLUMN_SHORTEST_ROW_TOO_SHORT:
                    // The rule quoted is that within a column, the shortest row must be at least
                    // half the byte length of the longest. For example, with a longest row of 40
                    // bytes, a row of 19 bytes breaks it and one of 20 bytes does not.
                    return "在同一列中，最短行字节数不能小于最长行字节数的一半，请修改。";
                case ErrorCode.ET_AD_TABLE_ROW_LENGTH_40_TO_60BYTES:
                    return "每一行文字内容长度不能小于40字节，或者大于60字节";
                // The unknown table code deliberately maps to an empty string, the same result as
                // success and the default branch.
                case ErrorCode.ET_AD_TABLE_UNKNOWN:
                    return string.Empty;
                case ErrorCode.ET_AD_MAIN_TITLE_IS_NULL:
                    return "主标题不能为空";
                // These texts give only the byte range, 4 to 24 for the main title here and 4 to
                // 34 for the subtitle below. They do not name the field.
                case ErrorCode.ET_AD_MAIN_TITLE_LENGTH_ERROR:
                    return "需要在4-24字节之间";
                case ErrorCode.ET_AD_MAIN_TITLE_ILLEGAL_CHARACTER:
                    return "主标题包含非法字符";
                case ErrorCode.ET_AD_MAIN_TITLE_DEFAULT_KEYWORD_EMPTY:
                    // The main-title and subtitle wildcard texts are identical to each other. They
                    // differ from ET_AD_DEFAULT_KEYWORD_EMPTY only by that text's trailing
                    // exclamation mark.
                    return "请在通配符中填写默认关键词";
                case ErrorCode.ET_AD_SUB_TITLE_IS_NULL:
                    return "副标题不能为空";
                case ErrorCode.ET_AD_SUB_TITLE_LENGTH_ERROR:
                    return "需要在4-34字节之间";
                case ErrorCode.ET_AD_SUB_TITLE_ILLEGAL_CHARACTER:
                    return "副标题包含非法字符";
                case ErrorCode.ET_AD_SUB_TITLE_DEFAULT_KEYWORD_EMPTY:
                    return "请在通配符中填写默认关键词";
                case ErrorCode.ET_AD_TITLE_IMAGE_IS_NULL:
                    return "图片不能为空";
                case ErrorCode.ET_AD_TITLE_IMAGE_MAX_SIZE_220K:
                    return "图片大小不能超过220k";
                // There are two distinct image size texts: one asks for an image larger than 330 *
                // 330 and the next for exactly 330 * 330. Either code can be reported, each with
                // its own wording.
                case ErrorCode.ET_AD_TITLE_IMAGE_MIN_SIZE_330:
                    return "图片尺寸需要大于330 * 330";
                case ErrorCode.ET_AD_TITLE_IMAGE_SIZE_NOT_330:
                    return "图片尺寸不等于330 * 330";
                // This branch catches every value not listed above, including integers cast to
                // ErrorCode that match no named member. Those get an empty string rather than an
                // exception.
                default://其它，返回空字符串
                    return string.Empty;
            }
        }

        /// <summary>
        /// 设置特定错误代码的错误信息
        /// </summary>
        /// <param name="aErrorCode"></param>
        /// <param name="errMsg"></param>
        public static void SetMessage(ErrorCode aErrorCode, string errMsg)
        {
            // Works as an insert-or-replace, so a later call for the same code overwrites an
            // earlier one. The Add branch runs only when the key is absent, so it never hits
            // Dictionary's ArgumentException for duplicate keys. A null or empty errMsg is stored
            // as given, and GetMessage will then return that value in place of the built-in text.
            if (_dicErrMsgs.ContainsKey(aErrorCode))
            {
                _dicErrMsgs[aErrorCode] = errMsg;
            }
            else
            {
                // The first override for a code goes here. From then on, GetMessage for that code
                // no longer reaches the switch.
                _dicErrMsgs.Add(aErrorCode, errMsg);
            }
        }
    }
}
