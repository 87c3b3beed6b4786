/*
 * Translates a validation error code into the Chinese message shown to the user. The cases are
 * grouped by what was checked: campaigns, groups, creatives and keywords, extension creatives,
 * several landing-page templates, and crown-style creatives. The single static method keeps no
 * state, so it can be called from anywhere in any order. Every handled case returns a literal. Any
 * code not handled here goes to the same-named class in another namespace, so this switch is the
 * first lookup and that class is the fallback.
 */
using RENNOTIA.Model.MelrorixEnum;

namespace Melrorix.Windows
{
    /// <summary>
    /// Stateless holder for the lookup. It has no instance members, and callers use only the static
    /// GetMessage.
    /// </summary>
    public class ErrorCodeMessage
    {
        /// <summary>
        /// 返回错误代码的提示信息
        /// </summary>
        /// <param name="aErrorCode">错误代码</param>
        /// <returns>提示信息</returns>
        public static string GetMessage(ErrorCode aErrorCode)
        {
            // Every branch returns directly and C# rejects duplicate case labels, so each code has
            // exactly one message here and the order of cases has no effect. A new enum member
            // with no case below silently gets the fallback text instead.
            switch (aErrorCode)
            {
                #region 推广计划
                case ErrorCode.None:
                    // A code meaning no error maps to an empty string rather than null, so the
                    // result can be shown or concatenated without a null check.
                    return string.Empty;
                // This code and NotBetween50and10000 return the same text, a budget range of 50
                // yuan to 10 million yuan. The user sees that text, not the numbers in the enum
                // names.
                case ErrorCode.BudgetValueNoMore1000:
                    return "预算取值不能小于50元或者大于1000万元";
                // The limit here is per day: more than 10 budget changes in one day triggers this
                // code.
                case ErrorCode.BudgetModifyNumber:
                    return "预算每天修改次数不能超过10次";
                case ErrorCode.CampNameIsNull:
                    return "推广计划名未填写";
                // Reported when a campaign would go past a count of 100.
                case ErrorCode.CampNumber:
                    return "推广计划数目超过100";
                case ErrorCode.CampNameRepeat:
                    return "推广计划名称重复";
                // The campaign name limit is counted in bytes, 36 of them, not in characters.
                // Later name and text limits are also stated in bytes.
                case ErrorCode.CampNameLenError:
                    return "推广计划名称长度超过36字节";
                case ErrorCode.NotBetween50and10000:
                    return "预算取值不能小于50元或者大于1000万元";
                case ErrorCode.AdOfferPriceFormatError:
                    return "推广出价格式填写错误";
                case ErrorCode.CampIllegalCharacter:
                    return "推广计划名称包含非法字节";
                // The mobile bid ratio has two separate checks: this one for the value range 0.10
                // to 100.00, and the next one for the number of decimal places.
                case ErrorCode.MobileBizWeightInvalid:
                    return "移动出价比例需在0.10~100.00之间";
                case ErrorCode.MobileBizWeightDecimal:
                    return "移动出价比例小数位不正确";
                #endregion

                #region 推广组
                // Group-level checks begin here. They cover a missing name, a repeated name within
                // one campaign, name length, the maximum bid range and illegal characters.
                case ErrorCode.BizNameIsNull:
                    return "请填写推广组名称";
                case ErrorCode.BizNameRepeat:
                    return "同一推广计划推广组名称重复";
                case ErrorCode.BizNameLenError:
                    return "推广组名称长度不对";
                case ErrorCode.BizPriceNoMore5000:
                    return "推广组最大值出价范围错误";
                case ErrorCode.BizIllegalCharacter:
                    return "推广组名称包含非法字节";
                #endregion

                #region 推广创意

                // 推广创意
                case ErrorCode.TitleIsNull:
                    // Title, description 1 and description 2 each have their own length and
                    // character codes. The texts separate the visit URL from the display URL,
                    // which is the Back prefix.
                    return "推广创意标题不能为空";
                case ErrorCode.TitleRepeat:
                    return "推广创意同组内已有创意重复";
                case ErrorCode.TitleLenError:
                    return "推广创意标题长度不符合要求";
                case ErrorCode.TitleIllegalCharacter:
                    return "推广创意标题包含非法字节";
                case ErrorCode.Desc1IsNull:
                    return "推广创意描述1不能为空";
                case ErrorCode.Desc1LenError:
                    return "推广创意描述1长度不对";
                case ErrorCode.Desc2LenError:
                    return "推广创意描述2内容长度不对";
                case ErrorCode.Desc1IllegalCharacter:
                    return "推广创意描述1包含非法字符";
                case ErrorCode.Desc2IllegalCharacter:
                    return "推广创意描述2包含非法字符";
                case ErrorCode.VisitUrlIsNull:
                    return "推广创意访问Url不能为空";
                case ErrorCode.VisitUrlLenError:
                    return "推广创意访问Url长度不对";
                case ErrorCode.VisitUrlNotMatchMainDomain:
                    return "推广创意访问Url与主域名不匹配";
                case ErrorCode.BackUrlIsNull:
                    return "推广创意显示Url不能为空";
                case ErrorCode.BackUrlLenError:
                    return "推广创意显示URL长度不对";
                case ErrorCode.BackUrlNotMatchMainDomain:
                    return "推广创意显示URL与主域名不匹配";
                // Wap-prefixed codes are the mobile versions of the visit and display URL checks.
                // The NotMatchAudit codes are worded to the user as a mismatch with the main
                // domain.
                case ErrorCode.WapVisitUrlLenError:
                    return "推广创意移动访问Url长度不对";
                case ErrorCode.WapVisitUrlNotMatchAudit:
                    return "推广创意移动访问Url与主域名不匹配";
                case ErrorCode.WapBackUrlLenError:
                    return "推广创意移动显示URL长度不对";
                case ErrorCode.WapBackUrlNotMatchAudit:
                    return "推广创意移动显示URL与主域名不匹配";
                case ErrorCode.WapVisitUrlInvalid:
                    return "推广创意移动访问URL无效";
                case ErrorCode.WapBackUrlInvalid:
                    return "推广创意移动显示URL无效";
                // The default and mobile display URLs each have a separate code for containing
                // Chinese characters.
                case ErrorCode.BackUrlWithChinese:
                    return "推广创意默认显示URL出现汉字";
                case ErrorCode.WapBackUrlWithChinese:
                    return "推广创意移动显示URL出现汉字";

                // 关键词
                case ErrorCode.KeyWordIsNull:
                    return "关键词不能为空";
                case ErrorCode.KeyWordRepeat:
                    return "同一推广组关键词相同";
                case ErrorCode.KeyWordLenError:
                    return "关键词长度不对";
                // A maximum bid set below the minimum bid is reported only as a general bid error.
                case ErrorCode.KeyWordMaxPriceLowerMinPrice:
                    return "关键词出价错误";
                case ErrorCode.KeyWordIllegalCharacter:
                    return "关键词中包含非法字符";
                case ErrorCode.KeyWordVisitUrlNotMatchMainDomain:
                    return "关键词访问Url与主域名不匹配";
                case ErrorCode.KeyWordWapVisitUrlNotMatchMainDomain:
                    return "关键词移动访问Url与主域名不匹配";
                // Reported when the entered keyword is a negative keyword.
                case ErrorCode.NegKeyWord:
                    return "关键词为否定关键词";
                case ErrorCode.KeyWordVisitUrlInvalid:
                    return "关键词访问Url无效";
                case ErrorCode.KeyWordWapVisitUrlInvalid:
                    return "关键词移动访问Url无效";
                case ErrorCode.KeyWordVisitUrlLenError:
                    return "关键词访问Url长度不对";
                case ErrorCode.KeyWordWapVisitUrlIsNull:
                    return "关键词移动访问Url不能为空";
                case ErrorCode.KeyWordWapVisitUrlLenError:
                    return "关键词移动访问Url长度不对";

                // 通配符检查
                case ErrorCode.TitleWildcardNotPair:
                    // The wildcard pairing rule is the same for title, description 1 and
                    // description 2. Wildcards must open and close in pairs with no nesting, and
                    // only the field named in the message differs.
                    return "创意标题通配符必须成对出现，且不能嵌套。";
                case ErrorCode.Desc1WildcardNotPair:
                    return "创意描述1通配符必须成对出现，且不能嵌套。";
                case ErrorCode.Desc2WildcardNotPair:
                    return "创意描述2通配符必须成对出现，且不能嵌套。";

                // 展现访问URL
                case ErrorCode.VisitUrlIllegalCharacter:
                    // Illegal characters and channel-invalid URLs are reported separately for the
                    // visit and display URLs.
                    return "创意访问URL中含有特殊字符";
                case ErrorCode.BackUrlIllegalCharacter:
                    return "创意显示URL中含有特殊字符";
                case ErrorCode.ChannelVisitUrlIllegal:
                    return "创意访问URL无效";
                case ErrorCode.ChannelBackUrlIllegal:
                    return "创意显示URL无效";

                // 通配符检查
                case ErrorCode.MacroTitleMoreThan64Chars:
                    // The enum names carry limits of 64, 144 and 200 for the default keyword
                    // inside title, description 1 and description 2 wildcards. The messages only
                    // say the text is too long.
                    return "标题默认关键词超长";
                case ErrorCode.MacroDesc1MoreThan144Chars:
                    return "描述1默认关键词超长";
                case ErrorCode.MacroDesc2MoreThan200Chars:
                    return "描述2默认关键词超长";
                case ErrorCode.MacroTitleIllegalCharacter:
                    return "标题默认关键词含有特殊字符";
                case ErrorCode.MacroDesc1IllegalCharacter:
                    return "描述1默认关键词含有特殊字符";
                case ErrorCode.MacroDesc2IllegalCharacter:
                    return "描述2默认关键词含有特殊字符";
                case ErrorCode.MacroDescDefaultIsNull:
                    // Reported when a wildcard has no default keyword filled in. Unlike the three
                    // codes above, this message does not name a field.
                    return "请在通配符中填写默认关键词！";
                #endregion 

                #region 附加创意
                // 一般错误提示
                case ErrorCode.ExtensionComputerVisitUrlEmpty:
                    // Minimum sub-link counts differ by device: at least 3 for a computer
                    // extension creative and at least 1 for a mobile one.
                    return "计算机附加创意请至少输入3条子链";
                case ErrorCode.ExtensionWapVisitUrlEmpty:
                    return "移动附加创意请至少输入1条子链";
                case ErrorCode.ExtensionWapPicEmpty:
                    return "移动附加创意的子链和图片请至少添加1个";
                case ErrorCode.ExtensionComputerTitleIsNull:
                    return "计算机附加创意的子链一、二、三名称均不能为空";
                case ErrorCode.ExtensionNumberLimit:
                    // Each group may hold at most one computer and one mobile extension creative,
                    // so adding a second of either kind triggers this code.
                    return "每一个推广组下最多添加一个计算机附加创意和一个移动附加创意";
                case ErrorCode.ExtensionSubLinkImperfect:
                    return "请将子链补充完整";
                case ErrorCode.ExtensionMissPic:
                    // A picture and its visit URL must be given together. This code is for a URL
                    // without a picture, and the next is for a picture without a URL.
                    return "您已填写了图片访问URL，请补充图片";
                case ErrorCode.ExtensionMissPicInfo:
                    return "您已填写图片，请补充图片访问URL";

                // 子链信息提示
                case ErrorCode.ExtensionSubLinkNameEmpty:
                    return "附加创意子链名称不能为空";
                case ErrorCode.ExtensionSubLinkNameRepeat:
                    return "子链名称相同";
                case ErrorCode.ExtensionSubLinkRankIsNull:
                    // Sub-links carry a rank field. Its absence and a wrong order are separate
                    // codes.
                    return "附加创意子链rank字段为空";
                case ErrorCode.ExtensionSubLinkRankOrderWrong:
                    return "附加创意子链rank顺序错误";
                case ErrorCode.ExtensionSubLinkVisitUrlEmpty:
                    return "附加创意子链访问URL为空";
                case ErrorCode.ExtensionSubLinkVisitUrlWildcardCheck:
                    return "子链的URL中含有特殊字符";
                case ErrorCode.ExtensionSubLinkVisitUrlIllegalLen:
                    return "子链访问URL超长";
                case ErrorCode.ExtensionSubLinkVisitUrlRegexError:
                    return "子链访问URL无效";
                case ErrorCode.ExtensionSubLinkVisitUrlNotEqualMainDomain:
                    // Sub-link and picture visit URLs must share the campaign's main domain, like
                    // the creative URLs above.
                    return "子链访问url的主域名与推广主域名不一致";
                case ErrorCode.ExtensionPicVisitUrlNotEqualMainDomain:
                    return "图片访问url和推广主域名不一致";

                // 图片信息提示
                case ErrorCode.ExtensionPicVisitUrlWildcardCheck:
                    return "附加创意图片访问URL有特殊字符";
                case ErrorCode.ExtensionPicVisitUrlIllegalLen:
                    return "附加创意图片访问URL超长";
                case ErrorCode.ExtensionPicVisitUrlRegexError:
                    return "附加创意图片访问URL无效";

                // 自定义检查
                case ErrorCode.ExtensionWapOneJustCheck:
                    // Length rules stack: a lone mobile sub-link needs at least 8 bytes, each name
                    // allows at most 16, and the names together allow 44 for computer or 32 for
                    // mobile. For example, three 16-byte computer names pass the per-name check
                    // but total 48 and fail the 44-byte limit.
                    return "移动附加创意子链只填一个时长度不能小于8个字节";
                case ErrorCode.ExtensionSubLinkNameExceed16Length:
                    return "附加创意单个子链名称长度不能大于16个字节";
                case ErrorCode.ExtensionSubLinkNameRegexError:
                    return "附加创意子链名称存在非法字符";
                case ErrorCode.ExtensionComputerTitleExceeed44Length:
                    return "计算机文字子链名称的总字节数超过最大限制44个字节";
                case ErrorCode.ExtensionWapTitleExceeed32Length:
                    return "移动附加创意文字子链名称的总字节数超过最大限制32个字节";

                // 图片具体信息提示
                case ErrorCode.ExtensionPicFormatError:
                    return "图片格式错误";
                // Picture checks cover format, a 55K file-size cap, 128 by 128 pixels, and 160 by
                // 160 for mobile pictures.
                case ErrorCode.ExtensionPicSizeExceeed55K:
                    return "图片大小超过55k";
                case ErrorCode.ExtensionPicSize128:
                    return "图片尺寸不等于128*128像素";
                case ErrorCode.ExtensionPicSize160:
                    return "移动图片尺寸不等于160*160像素";
                case ErrorCode.ExtensionPicSrcError:
                    return "输入的图片地址不正确";

                #endregion
                #region EC落地页
                #region 文字信息产品(海皇)落地页
                // Text-product landing page: a picture is required, and the description must be
                // present and at least 72 bytes.
                case ErrorCode.PageRequireImg:
                    return "请添加图片";
                case ErrorCode.PageRequireDesc:
                    return "描述不能为空，请填写";
                case ErrorCode.PageDescNotBelow72byte:
                    return "描述不能少于72字节，请修改";
                #endregion
                #region 文字图片组合落地页(金皇/上下皇)
                //文字模块
                case ErrorCode.ErrorEcLinkRequired://文字链必填：以下文字链填写不完整，请填写。
                    return "以下文字链填写不完整，请填写。";
                // Text links on this page must be at least 4 bytes, unique, and on the main
                // domain.
                case ErrorCode.ErrorEcLinkNotBelow4Byte:
                    return "文字链不能少于4个字节，请修改。";
                case ErrorCode.ErrorEcLinkRepeat:
                    return "文字链内容不能重复，请修改。";
                case ErrorCode.ErrorEcLinkVisitUrlNotMatchMainDomain:
                    return "文字链的访问URL主域名与推广主域名不一致，请修改。";
                //图片模块
                case ErrorCode.ErrorEcPicRequired:
                    return "请补充图片的访问URL。";
                case ErrorCode.ErrorEcPicUrlNotMatchMainDomain:
                    return "图片的访问URL主域名与推广主域名不一致，请修改。";
                #endregion
                #region 互动落地页（钻皇）
                case ErrorCode.ErrorEcActivityDescRequired:
                    return "活动描述不能为空，请填写。";
                // On this interactive page an activity description needs at least 16 bytes, and
                // activity URLs must match the main domain.
                case ErrorCode.ErrorEcActivityDescNotBelow16Byte:
                    return "活动描述不能少于16个字节，请修改。";
                case ErrorCode.ErrorEcActivityUrlRequired:
                    return "活动url不能为空，请填写。";
                case ErrorCode.ErrorEcActivityDescRepeat:
                    return "活动描述不能重复，请修改。";
                case ErrorCode.ErrorEcActivityUrlNotMatchMainDomain:
                    return "活动URL主域名与推广主域名不一致，请修改。";
                #endregion
                #region 特色产品落地页(生活馆)
                case ErrorCode.ErrorEcTextRequired:
                    return "列表文字不能为空，请填写。";
                // The code spells its prefix Errer and the URL code spells Requied. Matching must
                // use those exact member names.
                case ErrorCode.ErrerEcTextNotBelow4Byte:
                    return "文字不能少于4个字节，请修改。";
                case ErrorCode.ErrorEcVisitUrlRequied:
                    return "请将列表URL补充完整。";
                case ErrorCode.ErrorEcVisitUrlNotMatchMainDomain:
                    return "列表文字链的访问URL主域名与推广主域名不一致，请修改。";

                #endregion

                #region 超级皇冠创意错误类型

                case ErrorCode.ErrorNewSuperwordCodeInvalidCharacter:
                    // This code returns the wildcard-pairing text for description 1, even though
                    // its name refers to an invalid character.
                    return "超级皇冠创意描述1通配符必须成对出现，且不能嵌套。";
                case ErrorCode.ErrorWildcardDefaultKeywordNotExist:
                    return "超级皇冠创意通配符中没有关键词";
                case ErrorCode.ErrorWildcardDefaultKeyword:
                    return "超级皇冠创意描述默认关键词含有特殊字符";
                #endregion

                #region 互动落地页v2


                #region 页签类互动落地页

                // The Plus codes belong to the second version of the interactive pages. Several
                // reuse texts from the earlier codes, so the same message can come from different
                // codes.
                case ErrorCode.ErrorEcActivityDescNotBelow12BytePlus:
                    return "活动描述不能少于12个字节，请修改。";
                case ErrorCode.ErrorEcActivityUrlRequiredPlus:
                    return "活动URL不能为空，请填写。";
                case ErrorCode.ErrorEcActivityUrlNotMatchMainDomainPlus:
                    return "活动URL主域名与推广主域名不一致，请修改。";
                case ErrorCode.ErrorEcActivityDescRepeatPlus:
                    return "活动描述不能重复，请修改。";
                case ErrorCode.ErrorEcPicRequiredPlus:
                    return "图片不能为空。";
                case ErrorCode.ErrorEcPicVisitUrlRequiredPlus:
                    return "图片访问URL不能为空。";
                case ErrorCode.ErrorEcPicUrlNotMatchMainDomainPlus:
                    return "图片的访问URL主域名与推广主域名不一致。";
                case ErrorCode.ErrorEcLinkRequiredPlus:
                    return "以下文字链填写不完整，请填写。";
                // Per the texts, the allowed text-link length depends on how many links are
                // filled: at most 12 bytes with three links, and at most 8 with four.
                case ErrorCode.ErrorEcLinkForThreeNotBelow12ByteStrlenPlus:
                    return "当填写3条文字链时，长度不能超过12个字节字符，请修改。";
                case ErrorCode.ErrorEcLinkForThreeNotBelow8ByteStrlenPlus:
                    return "当填写4条文字链时，长度不能超过8个字符字节，请修改。";
                case ErrorCode.ErrorEcLinkRepeatPlus:
                    return "文字链内容不能重复，请修改。";
                case ErrorCode.ErrorEcLinkVisitUrlNotMatchMainDomainPlus:
                    return "文字链的访问URL主域名与推广主域名不一致，请修改。";
                case ErrorCode.ErrorEcLinkNotBelow4BytePlus:
                    return "文字链不能少于4个字节，请修改。";
                case ErrorCode.ErrorEcPageActivity:
                    return "活动不能为空，请修改。";
                #endregion

                #region 资讯类互动落地页
                case ErrorCode.ErrorEcActivityDescNotBelow30BytePlus:
                    // The limits on news-style interactive pages are maximums: 30 bytes for an
                    // activity description and 8 for a sub-link or text link.
                    return "活动描述不能多于30个字节，请修改。";
                case ErrorCode.ErrorEcTextNotAbove8BytePlus:
                    return "活动子链不能多于8个字节，请修改。";
                case ErrorCode.ErrorEcActivityTextRequiredPlus:
                    return "以下活动子链填写不完整，请填写。";
                case ErrorCode.ErrorEcActivityTextRepeat0Plus:
                    // Both repeat codes, 0 and 1, show identical text about repeated sub-links
                    // within one activity.
                    return "同一活动内的活动子链内容不能有重复，请修改。";
                case ErrorCode.ErrorEcActivityTextRepeat1Plus:
                    return "同一活动内的活动子链内容不能有重复，请修改。";
                case ErrorCode.ErrorEcActivityTextVisitUrlNotMatchMainDomainPlus:
                    return "活动子链URL主域名与推广主域名不一致，请修改。";
                case ErrorCode.ErrorEcTextNotAbove8BytePlus2:
                    return "文字链不能多于8个字节，请修改。";
                #endregion

                #endregion

                #region pc/无线账户落地页检查

                #region PC账户通用落地页的规则
                case ErrorCode.ErrorEcPageNameRequired:
                    // Tab names on general PC landing pages are required, need at least 4 bytes,
                    // and may not repeat.
                    return "页签名不能为空，请填写。";
                case ErrorCode.ErrorEcPageNameNotBelow4Byte:
                    return "页签名不能少于4个字节，请修改。";
                case ErrorCode.ErrorEcPageNotRepeatIfNameRepeat:
                    return "页签名不能有重复，请修改。";
                case ErrorCode.ErrorEcPagePicVisitUrlRequired:
                    return "请补充图片的访问URL。";
                case ErrorCode.ErrorEcPagePicRequired:
                    return "您已经填写图片访问URL，请补充图片。";
                case ErrorCode.ErrorEcPagePicUrlNotMatchMainDomain:
                    return "图片的访问URL主域名与推广主域名不一致，请修改。";
                case ErrorCode.ErrorEcPageLinkRequired:
                    return "以下文字链填写不完整，请填写。";
                // A missing link and a missing link URL both produce the same incomplete-link
                // text.
                case ErrorCode.ErrorEcPageLinkVisitUrlRequired:
                    return "以下文字链填写不完整，请填写。";
                case ErrorCode.ErrorEcActivityTextFormTwoToFourOrFiveNotAbove4Byte:
                    return "文字链不能少于4个字节，请修改。";
                case ErrorCode.ErrorEcPageLinkRepeat:
                    return "同页签内的文字内容不能有重复，请修改。";
                case ErrorCode.ErrorEcPageLinkVisitUrlNotMatchMainDomain:
                    return "文字链的访问URL主域名与推广主域名不一致，请修改。";
                case ErrorCode.ErrorEcPageLinkNotAllowedWithPic:
                    // With a picture present, the sixth and seventh text links must stay empty.
                    return "有图片时不可填写第6、7个文字链，请修改。";
                case ErrorCode.ErrorEcActivityTextFormTwoToFourCanNotHasMoreThanStr:
                    // Text links may not contain the word "更多" (more).
                    return "文字链中不能包含“更多”字样，请修改。";
                #endregion
                #endregion

                case ErrorCode.ErrorSuperWordCalRelatedKeyWordRepeat:
                    // Related keywords of crown creatives may not repeat. This is checked
                    // separately for computer and mobile.
                    return "超级皇冠计算机关键词重复";
                case ErrorCode.ErrorSuperWordMobileRelatedKeyWordRepeat:
                    return "超级皇冠移动关键词重复";

                case ErrorCode.ErrorComputerSuperWordsLimit:
                    // Each group allows at most one computer crown and one mobile crown.
                    return "每个推广组下最多只能有1条计算机皇冠";
                case ErrorCode.ErrorMobileSuperWordsLimit:
                    return "每个推广组下最多只能有1条移动皇冠";

                //皇冠通用词验证错误
                case ErrorCode.ErrorComputerSuperWords_Style_Code2:
                    // The Style_Code2 and Style_Code3 codes limit each group to one
                    // general-keyword crown for computer and one for mobile.
                    return "每个推广组下最多只能有1条计算机皇冠通用关键词";
                case ErrorCode.ErrorMobileSuperWords_Style_Code3:
                    return "每个推广组下最多只能有1条移动皇冠通用关键词";




                #endregion

                // Any code not listed above reads RENNOTIA.Bll.ModelService's table, which gives an
                // empty string for a code it holds no text for either.
                default:
                    // The fallback is in the default branch, so a case added above for a code the
                    // other class also knows takes priority over its text.
                    return RENNOTIA.Bll.ModelService.ErrorCodeMessage.GetMessage(aErrorCode);
            }
        }
    }
}
