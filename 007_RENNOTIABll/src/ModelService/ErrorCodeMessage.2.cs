/*
 * Maps each ErrorCode value to the Chinese text shown to the user for that error, using one
 * dictionary shared by the whole process and built once by the static constructor. GetMessage
 * reads that table and returns string.Empty for any code without an entry. SetMessage overwrites
 * or adds an entry at run time, and every later read anywhere in the process sees the change. The
 * runtime fills the table before the first static call, so callers need no setup step. Many codes
 * share identical text, and two texts hold composite-format placeholders that the caller must fill
 * in.
 */
namespace RENNOTIA.Bll.ModelService
{
    using RENNOTIA.Model.MelrorixEnum;
    using System.Collections.Generic;

    /// <summary>
    /// All members are static, so an instance gives no extra access; callers use
    /// ErrorCodeMessage.GetMessage and ErrorCodeMessage.SetMessage directly.
    /// </summary>
    public class ErrorCodeMessage
    {
        /// <summary>
        /// The single lookup table for the process, keyed by enum value, so lookups compare the
        /// underlying numbers of ErrorCode members. It is assigned once, at the end of the static
        /// constructor. After that SetMessage edits the same instance in place and nothing replaces
        /// it. Values can be string.Empty, as some entries below show, and SetMessage can also
        /// store null.
        /// </summary>
        private static Dictionary<ErrorCode, string> _dicErrMsgs;

        /// <summary>
        /// The runtime runs this once, before the first GetMessage or SetMessage call.
        /// Dictionary.Add throws ArgumentException when a key is already present. If two lines here
        /// add the same ErrorCode, or two enum names share one underlying number, this constructor
        /// fails, and every later use of the class throws TypeInitializationException.
        /// </summary>
        static ErrorCodeMessage()
        {
            // The table is built in a local and stored in the field only as the last step. The
            // order of the Add calls has no effect on lookups, because a Dictionary keyed by enum
            // keeps no ordering that GetMessage relies on.
            Dictionary<ErrorCode, string> dictionary = new Dictionary<ErrorCode, string>();
            // The success code maps to an empty string. GetMessage therefore returns the same ""
            // for success as for a code with no entry, and a caller cannot tell the two cases
            // apart from the returned text alone.
            dictionary.Add(ErrorCode.请求成功, string.Empty);
            dictionary.Add(ErrorCode.预算取值不能小于50元或者大于1000万元, "预算取值不能小于50元或者大于1000万元");
            dictionary.Add(ErrorCode.预算每天修改次数不能超过10次, "预算每天修改次数不能超过10次");
            dictionary.Add(ErrorCode.推广计划名未填写, "推广计划名未填写");
            dictionary.Add(ErrorCode.推广计划数目超过限制, "推广计划数目超过限制");
            dictionary.Add(ErrorCode.推广计划名称重复, "推广计划名称重复");
            dictionary.Add(ErrorCode.推广计划名称长度超过36字节, "推广计划名称长度超过36字节");
            // This format-error code reuses the exact text of the range entry above it, so the
            // user sees the same message for both codes. Equal values under different keys are
            // allowed; only equal keys make Add throw.
            dictionary.Add(ErrorCode.推广计划预算格式填写错误, "预算取值不能小于50元或者大于1000万元");
            dictionary.Add(ErrorCode.推广出价格式填写错误, "推广出价格式填写错误");
            dictionary.Add(ErrorCode.推广计划名称包含非法字节, "推广计划名称包含非法字节");
            dictionary.Add(ErrorCode.推广计划移动抬价比例格式错误, "移动出价比例需在0.10~10.00之间");
            dictionary.Add(ErrorCode.移动抬价比例小数位不正确, "移动出价比例小数位不正确");
            dictionary.Add(ErrorCode.否词数量不合法,"否词长度不正确");
            dictionary.Add(ErrorCode.门店数为0, "门店数为0");
            dictionary.Add(ErrorCode.推广组名称未填写, "请填写推广组名称");
            dictionary.Add(ErrorCode.推广组名称重复, "同一推广计划推广组名称重复");
            dictionary.Add(ErrorCode.推广组名称长度不合法, "推广组名称长度不对");
            dictionary.Add(ErrorCode.推广组出价范围错误, "推广组最大值出价范围错误");
            dictionary.Add(ErrorCode.推广组名称包含非法字节, "推广组名称包含非法字节");
            dictionary.Add(ErrorCode.通配符下deeplink未填写,"仅填写通配符deeplink链接无效");
            dictionary.Add(ErrorCode.通配符下deeplinkOverOne, "仅限一个通配符");
            dictionary.Add(ErrorCode.推广创意标题未填写, "推广创意标题不能为空");
            dictionary.Add(ErrorCode.推广计划名称包含非法字符或者,"推广计划中有非法字符「或者」");
            dictionary.Add(ErrorCode.推广创意标题重复, "推广创意同组内已有创意重复");
            dictionary.Add(ErrorCode.推广创意标题长度不合法, "推广创意标题长度不符合要求");
            dictionary.Add(ErrorCode.推广创意标题包含非法字节, "推广创意标题包含非法字节");
            dictionary.Add(ErrorCode.推广创意描述1未填写, "推广创意描述1不能为空");
            dictionary.Add(ErrorCode.推广创意描述1长度不合法, "推广创意描述1长度不对");
            dictionary.Add(ErrorCode.推广创意描述2内容长度不合法, "推广创意描述2内容长度不对");
            dictionary.Add(ErrorCode.推广创意访问Url未填写, "推广创意访问Url不能为空");
            dictionary.Add(ErrorCode.推广创意访问Url长度不合法, "推广创意访问Url长度不对");
            dictionary.Add(ErrorCode.推广创意访问Url无法与主域名匹配, "推广创意访问Url与主域名不匹配");
            dictionary.Add(ErrorCode.推广创意显示URL长度不合法, "推广创意显示URL长度不对");
            dictionary.Add(ErrorCode.推广创意显示URL无法主域名匹配, "推广创意显示URL与主域名不匹配");
            dictionary.Add(ErrorCode.推广创意移动访问Url未填写, "推广创意移动访问Url不能为空");
            dictionary.Add(ErrorCode.推广创意移动访问Url长度不合法, "推广创意移动访问Url长度不对");
            dictionary.Add(ErrorCode.推广创意移动访问Url无法与主域名匹配, "推广创意移动访问Url与主域名不匹配");
            dictionary.Add(ErrorCode.推广创意移动显示Url未填写, "推广创意移动显示Url不能为空");
            dictionary.Add(ErrorCode.推广创意移动显示URL长度不合法, "推广创意移动显示URL长度不对");
            dictionary.Add(ErrorCode.推广创意移动显示URL无法主域名匹配, "推广创意移动显示URL与主域名不匹配");
            dictionary.Add(ErrorCode.移动访问url非法, "推广创意移动访问URL无效");
            dictionary.Add(ErrorCode.移动显示url非法, "推广创意移动显示URL无效");
            dictionary.Add(ErrorCode.默认显示URL含有汉字, "推广创意默认显示URL出现汉字");
            dictionary.Add(ErrorCode.移动显示URL含有汉字, "推广创意移动显示URL出现汉字");
            dictionary.Add(ErrorCode.推广创意描述1包含非法字符, "推广创意描述1包含非法字符");
            dictionary.Add(ErrorCode.推广创意描述2包含非法字符, "推广创意描述2包含非法字符");
            dictionary.Add(ErrorCode.推广创意显示Url未填写, "推广创意显示Url不能为空");
            dictionary.Add(ErrorCode.无通配符填写但是默认关键词未填写, "请在通配符中填写默认关键词！");
            dictionary.Add(ErrorCode.推广关键词未填写, "关键词不能为空");
            dictionary.Add(ErrorCode.推广关键词重复, "同一推广组关键词相同");
            dictionary.Add(ErrorCode.推广关键词长度不合法, "关键词长度不对");
            dictionary.Add(ErrorCode.推广关键词出价错误, "关键词出价错误");
            dictionary.Add(ErrorCode.推广关键词包含非法字符, "关键词中包含非法字符");
            dictionary.Add(ErrorCode.推广关键词访问Url无法与主域名匹配, "关键词访问Url与主域名不匹配");
            dictionary.Add(ErrorCode.推广关键词移动访问Url无法与主域名匹配, "关键词移动访问Url与主域名不匹配");
            dictionary.Add(ErrorCode.推广关键词为否定关键词, "关键词为否定关键词");
            dictionary.Add(ErrorCode.推广关键词访问Url非法, "关键词访问Url无效");
            dictionary.Add(ErrorCode.关键词中添加的移动deeplink链接非法,"关键词移动访问Url无效");
            dictionary.Add(ErrorCode.推广关键词访问Url长度不合法, "关键词访问Url长度不对");
            dictionary.Add(ErrorCode.关键词中的移动deeplink链接为空, "关键词移动访问Url不能为空");
            dictionary.Add(ErrorCode.关键词中的移动deeplink链接长度不合法, "关键词移动访问Url长度不对");
            dictionary.Add(ErrorCode.推广关键词中AppUrl长度不合法, "APPURL长度不能超过1024字节");
            dictionary.Add(ErrorCode.AppUrl中包含关键字android, "APPURL需包含:");
            dictionary.Add(ErrorCode.推广关键词中AppPackage字段包含非法字符,"APP包名仅支持英文、数字、小数点");
            dictionary.Add(ErrorCode.推广关键词中AppPackage长度不合法, "APP包名长度不能超过60字节");
            dictionary.Add(ErrorCode.推广关键词AppUrl字段不为空下AppPackage字段为空, "APPURL字段填写时，APP包名字段内容不能为空");
            dictionary.Add(ErrorCode.推广关键词AppPackage字段不为空下AppUrl字段为空, "APP包名字段填写时，APPURL字段内容不能为空");
            dictionary.Add(ErrorCode.关键词通配符出现错误, "创意标题通配符必须成对出现，且不能嵌套。");
            dictionary.Add(ErrorCode.创意描述1通配符错误, "创意描述1通配符必须成对出现，且不能嵌套。");
            dictionary.Add(ErrorCode.创意描述2通配符错误, "创意描述2通配符必须成对出现，且不能嵌套。");
            dictionary.Add(ErrorCode.创意访问URL中含有特殊字符, "创意访问URL中含有特殊字符");
            dictionary.Add(ErrorCode.创意显示URL中含有特殊字符, "创意显示URL中含有特殊字符");
            dictionary.Add(ErrorCode.创意访问URL可能无效, "创意访问URL无效");
            dictionary.Add(ErrorCode.创意显示URL非法, "创意显示URL无效");
            dictionary.Add(ErrorCode.创意标题中包含手机号码, "创意标题包含电话号码");
            dictionary.Add(ErrorCode.创意描述1中包含手机号码, "创意描述1包含电话号码");
            dictionary.Add(ErrorCode.创意描述2中包含手机号码, "创意描述2包含电话号码");
            dictionary.Add(ErrorCode.有通配符题填写但是标题默认关键词长度不合法,"标题默认关键词超长");
            dictionary.Add(ErrorCode.有通配符描述1填写但是描述1默认关键词长度不合法, "描述1默认关键词超长");
            dictionary.Add(ErrorCode.有通配符描述2填写但是描述2默认关键词长度不合法, "描述2默认关键词超长");
            dictionary.Add(ErrorCode.无通配符题填写但是标题默认关键词含有特殊字符, "标题默认关键词含有特殊字符");
            dictionary.Add(ErrorCode.无通配符描述1填写但是描述1默认关键词含有特殊字符, "描述1默认关键词含有特殊字符");
            dictionary.Add(ErrorCode.无通配符描述2填写但是描述2默认关键词含有特殊字符, "描述2默认关键词含有特殊字符");
            dictionary.Add(ErrorCode.每个推广组下最多只能有1条计算机皇冠, "每个推广组下最多只能有1条计算机皇冠");
            dictionary.Add(ErrorCode.每个推广组下最多只能有1条移动皇冠, "每个推广组下最多只能有1条移动皇冠");
            dictionary.Add(ErrorCode.移动附加创意子链和图片为空, "移动附加创意的子链和图片请至少添加1个");
            dictionary.Add(ErrorCode.计算机附加创意子链名称为空, "计算机附加创意的子链一、二、三、四名称均不能为空");
            dictionary.Add(ErrorCode.最多添加一条子链和一条短语子链和一条中文金字塔子链, "每一个推广组下最多添加一个计算机附加创意和一个移动附加创意");
            dictionary.Add(ErrorCode.多个子链数量不对, "计算机附加创意请至少输入3条子链");
            dictionary.Add(ErrorCode.移动附加创意子链数量不足, "移动附加创意请至少输入1条子链");
            dictionary.Add(ErrorCode.子链信息不完整, "请将子链补充完整");
            dictionary.Add(ErrorCode.图片访问url未填写, "您已填写图片，请补充图片访问URL");
            dictionary.Add(ErrorCode.图片未填写, "您已填写了图片访问URL，请补充图片");
            dictionary.Add(ErrorCode.短子链名称长度不对, "附加创意子链名称不能为空");
            dictionary.Add(ErrorCode.子链子链地址重复, "子链名称相同");
            dictionary.Add(ErrorCode.子链rank为空, "附加创意子链rank字段为空");
            dictionary.Add(ErrorCode.子链rank顺序错误, "附加创意子链rank顺序错误");
            dictionary.Add(ErrorCode.短子链url长度不对, "附加创意子链访问URL为空");
            dictionary.Add(ErrorCode.短子链url含有特殊字符, "子链的URL中含有特殊字符");
            dictionary.Add(ErrorCode.短子链url超长, "子链访问URL超长");
            dictionary.Add(ErrorCode.短子链url非法, "子链访问URL无效");
            dictionary.Add(ErrorCode.子链url主域名和推广不一致, "子链访问url的主域名与推广主域名不一致");
            dictionary.Add(ErrorCode.图片url和推广主域名不一致, "图片访问url和推广主域名不一致");
            dictionary.Add(ErrorCode.图片url含有特殊字符, "附加创意图片访问URL有特殊字符");
            dictionary.Add(ErrorCode.图片url超长, "附加创意图片访问URL超长");
            dictionary.Add(ErrorCode.图片url非法, "附加创意图片访问URL无效");
            dictionary.Add(ErrorCode.子链下移动支持度过小, "移动附加创意子链只填一个时长度不能小于8个字节");
            dictionary.Add(ErrorCode.附加创意单个子链名称长度不对, "附加创意单个子链名称长度不能大于16个字节");
            dictionary.Add(ErrorCode.FC_Err_SDLink_Length_Invalid, "单个子链名称长度需要在6-16字节之间");
            dictionary.Add(ErrorCode.附加创意子链名称无法解析, "附加创意子链名称存在非法字符");
            dictionary.Add(ErrorCode.附加创意计算机子链名称总长度不对, "计算机文字子链名称的总字节数超过最大限制42个字节");
            dictionary.Add(ErrorCode.子链下移动支持度不为1的话总长度不对, "移动附加创意文字子链名称的总字节数超过最大限制32个字节");
            dictionary.Add(ErrorCode.图片格式不对, "图片格式错误");
            dictionary.Add(ErrorCode.图片大小过大, "图片大小超过55k");
            dictionary.Add(ErrorCode.移动传入图片大小过大, "图片大小超过220k");
            dictionary.Add(ErrorCode.图片尺寸不对, "图片尺寸不等于128*128像素");
            dictionary.Add(ErrorCode.移动传入图片大小不对, "移动图片尺寸不等于160*160像素");
            dictionary.Add(ErrorCode.移动传入图片尺寸不对, "移动图片尺寸不等于330*330像素");
            dictionary.Add(ErrorCode.图片url不可达, "输入的图片地址不正确");
            dictionary.Add(ErrorCode.附加创意c端和M端存在不能并存的附加创意样式, "无法导入，移动皇冠样式已迁移至子链和单图");
            dictionary.Add(ErrorCode.该元素图片为空验证,"请添加图片");
            dictionary.Add(ErrorCode.UED元素描述为空验证, "描述不能为空，请填写");
            dictionary.Add(ErrorCode.UED元素描述低于字节数验证, "描述不能少于72字节，请修改");
            // The same text is registered again for several later codes. Each Add holds its own
            // literal, so editing this one string leaves the messages for the other codes
            // unchanged.
            dictionary.Add(ErrorCode.横版多文字标签必须填写前4行文字, "以下文字链填写不完整，请填写。");
            dictionary.Add(ErrorCode.横版多文字文本长度小于验证, "文字链不能少于4个字节，请修改。");
            dictionary.Add(ErrorCode.横版多文字文本重复验证, "文字链内容不能重复，请修改。");
            dictionary.Add(ErrorCode.横版多文字访问URL缺少主域名验证, "文字链的访问URL主域名与推广主域名不一致，请修改。");
            dictionary.Add(ErrorCode.横版多文字图片的url为空验证, "请补充图片的访问URL。");
            dictionary.Add(ErrorCode.横版多文字图片的url与主域名不匹配验证, "图片的访问URL主域名与推广主域名不一致，请修改。");
            dictionary.Add(ErrorCode.横版多文字活动描述为空验证, "活动描述不能为空，请填写。");
            dictionary.Add(ErrorCode.横版多文字页签名长度低于最小限制, "页签名不能少于16个字节，请修改。");
            dictionary.Add(ErrorCode.横版多文字活动Url为空验证, "活动url不能为空，请填写。");
            dictionary.Add(ErrorCode.横版多文字活动描述重复验证, "活动描述不能重复，请修改。");
            dictionary.Add(ErrorCode.横版多文字活动url与主域名不匹配验证, "活动URL主域名与推广主域名不一致，请修改。");
            dictionary.Add(ErrorCode.横版多文字列表文本为空验证, "列表文字不能为空，请填写。");
            // Same text as the preceding entry under a different code. Callers that compare
            // message strings, rather than codes, cannot tell these two errors apart.
            dictionary.Add(ErrorCode.SuperCrownideaValidateColNullError, "列表文字不能为空，请填写。");
            dictionary.Add(ErrorCode.横版多文字列表文本长度小于验证, "文字不能少于4个字节，请修改。");
            dictionary.Add(ErrorCode.横版多文字列表Url为空验证, "请将列表URL补充完整。");
            dictionary.Add(ErrorCode.横版多文字列表文字链的访问URL缺少主域名验证, "列表文字链的访问URL主域名与推广主域名不一致，请修改。");
            dictionary.Add(ErrorCode.超级皇冠创意描述1通配符错误, "超级皇冠创意描述1通配符必须成对出现，且不能嵌套。");
            dictionary.Add(ErrorCode.超级皇冠创意通配符中没有默认关键词, "超级皇冠创意通配符中没有关键词");
            dictionary.Add(ErrorCode.超级皇冠创意描述默认关键词含非法字符, "超级皇冠创意描述默认关键词含有特殊字符");
            dictionary.Add(ErrorCode.横版多文字活动描述长度小于验证, "活动描述不能少于12个字节，请修改。");
            dictionary.Add(ErrorCode.横版多文字活动URL为空验证, "活动URL不能为空，请填写。");
            dictionary.Add(ErrorCode.横版多文字活动URL与主域名不匹配验证, "活动URL主域名与推广主域名不一致，请修改。");
            dictionary.Add(ErrorCode.横版多文字帖子示例标签重复验证, "活动描述不能重复，请修改。");
            dictionary.Add(ErrorCode.横版多文字图片活动关联图片验证, "图片不能为空。");
            dictionary.Add(ErrorCode.横版多文字图片的url为空验证X, "图片访问URL不能为空。");
            dictionary.Add(ErrorCode.横版多文字图片的url与主域名不匹配验证X, "图片的访问URL主域名与推广主域名不一致。");
            dictionary.Add(ErrorCode.横版多文字当填写超过4条文字链时必须填写前8行文字, "以下文字链填写不完整，请填写。");
            dictionary.Add(ErrorCode.横版多文字当填写超过4条文字链且子链长度小于等于3时文本长度小于等于顺位乘以4空间加2, "当填写3条文字链时，长度不能超过12个字节字符，请修改。");
            dictionary.Add(ErrorCode.横版多文字当填写超过5条文字链且子链长度大于等于4时文本长度小于等于顺位乘以3空间加5, "当填写4条文字链时，长度不能超过8个字符字节，请修改。");
            dictionary.Add(ErrorCode.横版多文字文本重复验证X, "文字链内容不能重复，请修改。");
            dictionary.Add(ErrorCode.横版多文字访问URL缺少主域名验证X, "文字链的访问URL主域名与推广主域名不一致，请修改。");
            dictionary.Add(ErrorCode.横版多文字当填写超过5条文字链且子链长度小于等于4时文本长度小于4, "文字链不能少于4个字节，请修改。");
            dictionary.Add(ErrorCode.横版多文字活动描述长度大于验证X, "活动描述不能多于30个字节，请修改。");
            dictionary.Add(ErrorCode.横版多文字活动子链长度大于验证X, "活动子链不能多于8个字节，请修改。");
            dictionary.Add(ErrorCode.横版多文字帖子示例标签完整性验证, "以下活动子链填写不完整，请填写。");
            dictionary.Add(ErrorCode.横版多文字帖子示例标签重复验证X, "同一活动内的活动子链内容不能有重复，请修改。");
            dictionary.Add(ErrorCode.横版多文字帖子示例中子链长度小于等于3时文本和子链字节和小于9, "同一活动内的活动子链内容不能有重复，请修改。");
            dictionary.Add(ErrorCode.横版多文字帖子示例中子链长度大于等于4时文本和子链字节和小于12, "活动子链URL主域名与推广主域名不一致，请修改。");
            dictionary.Add(ErrorCode.横版多文字列表长度大于验证X, "文字链不能多于8个字节，请修改。");
            dictionary.Add(ErrorCode.横版多文字活动为空, "活动不能为空，请修改。");
            dictionary.Add(ErrorCode.模版单图计算机端关键词不能重复, "超级皇冠计算机关键词重复");
            dictionary.Add(ErrorCode.模版单图移动端关键词不能重复, "超级皇冠移动关键词重复");
            dictionary.Add(ErrorCode.移动端皇冠样式附加创意中通用关键词超限, "每个推广组下最多只能有1条移动皇冠通用关键词");
            dictionary.Add(ErrorCode.目录页签名为空验证, "页签名不能为空，请填写。");
            dictionary.Add(ErrorCode.推荐分享页签名长度低于最小限制, "页签名不能少于4个字节，请修改。");
            dictionary.Add(ErrorCode.目录页签名重复验证, "页签名不能有重复，请修改。");
            dictionary.Add(ErrorCode.目录图片URL为空验证, "请补充图片的访问URL。");
            dictionary.Add(ErrorCode.横版多标迁移显示差异补充, "您已经填写图片访问URL，请补充图片。");
            dictionary.Add(ErrorCode.目录图片的URL域名不匹配验证, "图片的访问URL主域名与推广主域名不一致，请修改。");
            dictionary.Add(ErrorCode.目录列表文本行必填验证, "以下文字链填写不完整，请填写。");
            dictionary.Add(ErrorCode.目录列表文本行中前8行必填验证, "以下文字链填写不完整，请填写。");
            dictionary.Add(ErrorCode.目录列表文本内容长度小于限制长度, "文字链不能少于4个字节，请修改。");
            dictionary.Add(ErrorCode.目录页签中列表文本重复验证, "同页签内的文字内容不能有重复，请修改。");
            dictionary.Add(ErrorCode.目录列表文本URL域名不匹配验证, "文字链的访问URL主域名与推广主域名不一致，请修改。");
            dictionary.Add(ErrorCode.目录列表有图片时不允许填写第6第7行文本, "有图片时不可填写第6、7个文字链，请修改。");
            dictionary.Add(ErrorCode.目录列表文本包含更多验证, "文字链中不能包含“更多”字样，请修改。");
            dictionary.Add(ErrorCode.每个推广组下最多只能有1条计算机皇冠通用关键词, "每个推广组下最多只能有1条计算机皇冠通用关键词");
            dictionary.Add(ErrorCode.评论列表标题为空验证, "行名称不能为空，请填写。");
            dictionary.Add(ErrorCode.帖子示例中评论列表标题长度小于限制长度, "行名称不能少于4个字节，请修改。");
            dictionary.Add(ErrorCode.帖子示例中评论列表标题重复验证, "行名称之间不能有重复，请修改。");
            dictionary.Add(ErrorCode.评论列表每行前3行内容必填验证, "每行的前3条文字内容不能为空，请填写。");
            dictionary.Add(ErrorCode.评论列表前3行url必填验证, "每行的前3条文字访问URL不能为空，请填写。");
            // The text contains the composite-format item {0}, and GetMessage returns it
            // unformatted, so the caller must apply string.Format. For example,
            // string.Format(text, 2) yields text starting 第2行. Shown without formatting, the
            // braces appear literally.
            dictionary.Add(ErrorCode.评论列表行中文本字节和小于限制长度, "第{0}行的文字字节数之和不在30~48个之间，请修改。");
            dictionary.Add(ErrorCode.评论列表文本必填验证, "以下文字链填写不完整，请填写。");
            dictionary.Add(ErrorCode.评论列表中文本内容在行中重复验证, "一行内的文字内容不能有重复，请修改。");
            dictionary.Add(ErrorCode.评论列表url填写完整性验证, "请将文字链的访问URL补充完整。");
            dictionary.Add(ErrorCode.评论列表url填写完整性验证X, "请将文字链的内容补充完整。");
            dictionary.Add(ErrorCode.评论列表带URL的文本的URL域名不匹配验证, "文字链的访问URL主域名与推广主域名不一致，请修改。");
            dictionary.Add(ErrorCode.评论列表为空验证, "文字链不能为空，请修改。");
            dictionary.Add(ErrorCode.评论列表图片为空验证, "请添加图片。");
            dictionary.Add(ErrorCode.评论列表图片url为空验证, "请补充图片的访问URL。");
            dictionary.Add(ErrorCode.评论列表图片的url域名不匹配验证, "图片的访问URL主域名与推广主域名不一致，请修改。");
            dictionary.Add(ErrorCode.帖子示例评论带url的文本URL为空验证, "当前最多只能选择1列带有URL信息");
            dictionary.Add(ErrorCode.帖子示例评论带url的文本的url填写为空验证, "当前最多只能选择2列带有URL信息");
            dictionary.Add(ErrorCode.评论列表文本为空验证, "请填写文字部分");
            dictionary.Add(ErrorCode.评论列表每行总文本长度小于6验证, "文字内容长度不能小于3字节");
            dictionary.Add(ErrorCode.评论列表文本长度小于EP验证, "每一行文字内容长度不能小于20字节，或者大于40字节");
            dictionary.Add(ErrorCode.评论列表带URL的文本的URL域名不匹配验证X, "文字链的访问URL主域名与推广主域名不一致，请修改。");
            dictionary.Add(ErrorCode.评论列表带URL的列出现url缺失验证, "请填写URL部分");
            // The text has two format items: {0} is the permitted column count and {1} is the
            // current count. For example, string.Format(text, 1, 3) fills in 1 and 3. Formatting
            // with only one argument throws FormatException, because {1} has no value.
            dictionary.Add(ErrorCode.帖子示例评论多文字模版带有URL的文本的URL域名超过限制, "当前最多只能选择{0}列带有URL信息，目前有{1}列，请检查！");
            dictionary.Add(ErrorCode.评论列表行中文本字节和小于限制长度X, "在同一列中，最短行字节数不能小于最长行字节数的一半，请修改。");
            dictionary.Add(ErrorCode.评论列表文本长度小于EP验证X, "每一行文字内容长度不能小于40字节，或者大于60字节");
            // This code also maps to string.Empty, so GetMessage returns "" for it, exactly as it
            // does for the success code and for unmapped codes.
            dictionary.Add(ErrorCode.无线联盟Banner省会城市广州验证, string.Empty);
            dictionary.Add(ErrorCode.无线联盟Banner主标题为空验证, "主标题不能为空");
            dictionary.Add(ErrorCode.横版多标题字节长度小于限制长度, "需要在4-24字节之间");
            dictionary.Add(ErrorCode.无线联盟Banner主标题URL填写的判断, "主标题包含非法字符");
            dictionary.Add(ErrorCode.无线联盟Banner主标题URL带通配符默认关键词填写, "请在通配符中填写默认关键词");
            dictionary.Add(ErrorCode.无线联盟Banner副标题为空验证, "副标题不能为空");
            dictionary.Add(ErrorCode.横版多副标题字节长度小于副标题字节长度, "需要在4-34字节之间");
            dictionary.Add(ErrorCode.无线联盟Banner副标题URL填写的判断, "副标题包含非法字符");
            dictionary.Add(ErrorCode.无线联盟Banner副标题URL带通配符默认关键词填写, "请在通配符中填写默认关键词");
            dictionary.Add(ErrorCode.横版多图片为空验证, "图片不能为空");
            dictionary.Add(ErrorCode.横版多图片大小大于220K, "图片大小不能超过220k");
            dictionary.Add(ErrorCode.横版多横版多图片尺寸小于330, "图片尺寸需要大于330*330");
            dictionary.Add(ErrorCode.横版多图片尺寸不等于330_330, "图片尺寸不等于330*330");
            // The asterisk is plain text, not a composite-format item. string.Format leaves it
            // unchanged, so any replacement of it by a number must be done by the caller's own
            // string handling.
            dictionary.Add(ErrorCode.横版多子链长度字节小于8大于16, "子链*名称大于16字节/子链名称小于8字节");
            dictionary.Add(ErrorCode.横版多子链包含特殊字符, "子链*名称存在特殊字符");
            dictionary.Add(ErrorCode.横版多子链一子连名称未填写, "子链一名称不能为空");
            dictionary.Add(ErrorCode.横版多子链二子连名称未填写, "子链二名称不能为空");
            dictionary.Add(ErrorCode.横版多子链名称重复, "短子链名称重复");
            dictionary.Add(ErrorCode.横版多子链URL字节长度超过1024字节, "子链*URL不能超过1024字节");
            dictionary.Add(ErrorCode.横版多子一URL连没有填写, "子链一URL不能为空");
            dictionary.Add(ErrorCode.横版多子二URL连没有填写, "子链二URL不能为空");
            dictionary.Add(ErrorCode.横版多子链URL主域名匹配, "访问子链*URL的主域名与推广主域名不一致");
            dictionary.Add(ErrorCode.横版多子链重复, "存在重复子链");
            dictionary.Add(ErrorCode.横版多多余两个子链, "短子链不能超过100条");
            dictionary.Add(ErrorCode.横版多两个子链名称或URL未填写, "子链*信息不完整");
            dictionary.Add(ErrorCode.无线联盟Banner子链名称长度判断, "子链名称总长超过32字节");
            dictionary.Add(ErrorCode.无线联盟Banner子链名称特殊字符, "长子链名称仅支持填写2个汉字");
            dictionary.Add(ErrorCode.无线联盟Banner子链名称判断, "长子链名称存在特殊字符");
            dictionary.Add(ErrorCode.匹配主域名错误, "长子链名称不能为空");
            dictionary.Add(ErrorCode.无线联盟Banner长子链文本描述字节长度小于限制长度, "请输入12-40个字节的子链内容");
            dictionary.Add(ErrorCode.无线联盟Banner长子链文本描述重复性, "长子链内容重复");
            dictionary.Add(ErrorCode.无线联盟Banner长子链文本描述的判断, "内容不能为空");
            dictionary.Add(ErrorCode.横版多长子链url的小于字节验证, "URL不能超过1024字节");
            dictionary.Add(ErrorCode.无线联盟Banner长子链url匹配主域名错误, "访问URL的主域名与推广主域名不一致");
            dictionary.Add(ErrorCode.无线联盟Banner长子链url判断子链url为空, "URL不能为空");
            dictionary.Add(ErrorCode.无线联盟Banner长子链文本描述数量, "添加失败，该账户只能添加100条长子链");
            dictionary.Add(ErrorCode.无线联盟Banner长子链名称重复, "长子链名称重复");
            dictionary.Add(ErrorCode.单图文字标签错误, "单图标签仅限汉字、数字、英文");
            dictionary.Add(ErrorCode.单图标签文字长度限制错误, "单图标签不能超过40个字节");
            dictionary.Add(ErrorCode.单图标签数量错误, "每个单图仅限5个标签");
            dictionary.Add(ErrorCode.单图文字url错误, "单图访问URL必填");
            dictionary.Add(ErrorCode.单图文字标签长度限制被错误, "单图访问URL限制1-1024个字节");
            dictionary.Add(ErrorCode.单图图片URL与推广主域名不匹配, "访问URL的主域名与推广主域名不一致");
            dictionary.Add(ErrorCode.单图图片长宽比例限制错误, "图片比例有误，请重新导入");
            dictionary.Add(ErrorCode.单图图片其他错误, "图片小于330*330，请重新导入");
            dictionary.Add(ErrorCode.单图图片格式错误, "图片格式错误，请重新导入");
            dictionary.Add(ErrorCode.单图图片大小错误, "图片大于220K,请重新导入");
            dictionary.Add(ErrorCode.单图没有图片, "请导入图片");
            dictionary.Add(ErrorCode.单图文字标签为空, "标签不能为空");
            // The 图集 and 组图 entries in this block repeat identical texts, such as the three-image,
            // size, format and URL-length messages. The user therefore sees the same wording for
            // both feature families.
            dictionary.Add(ErrorCode.图集未添加3张, "请上传3张图片");
            dictionary.Add(ErrorCode.图集图片尺寸不符合, "图片尺寸仅支持添加330*330，请重新添加");
            dictionary.Add(ErrorCode.图集图片格式错误, "图片格式错误，请重新导入");
            dictionary.Add(ErrorCode.图集图片大小不符合, "图片大小仅支持添加220K，请重新添加");
            dictionary.Add(ErrorCode.图集URL超长限制, "URL不能超过1024字节");
            dictionary.Add(ErrorCode.图集主域名与推广主域名不匹配, "访问URL的主域名与推广主域名不一致");
            dictionary.Add(ErrorCode.图集说明写法会, "请填写产品说明");
            dictionary.Add(ErrorCode.图集说明超限, "仅限4-16个字节");
            dictionary.Add(ErrorCode.图集图片不重复验证, "图片不能重复");
            dictionary.Add(ErrorCode.组图图片数量不符合, "请上传3张图片");
            dictionary.Add(ErrorCode.组图图片不重复验证, "图集图片不能重复");
            dictionary.Add(ErrorCode.组图图片尺寸不符合, "图片尺寸仅支持添加330*330，请重新添加");
            dictionary.Add(ErrorCode.组图图片格式错误, "图片格式错误，请重新导入");
            dictionary.Add(ErrorCode.组图图片大小不符合, "图片大小仅支持添加220K，请重新添加");
            dictionary.Add(ErrorCode.组图URL超长限制, "URL不能超过1024字节");
            dictionary.Add(ErrorCode.组图主域名和推广域名不匹配, "访问URL的主域名与推广主域名不一致");
            dictionary.Add(ErrorCode.单图标签缺少标签字段, "请填写标签");
            dictionary.Add(ErrorCode.单图切换器类型错误, "仅允许输入英文、数字、汉字");
            dictionary.Add(ErrorCode.单图标签数量限制错误, "仅支持输入5个图集标签");
            dictionary.Add(ErrorCode.单图标签长度限制错误, "标签长度不能超过40字节");
            dictionary.Add(ErrorCode.单图组图图片长宽比例限制错误, "图片小于860*267，请重新导入");
            dictionary.Add(ErrorCode.单图组图图片大小错误, "图片大小仅支持添加660K，请重新添加");
            dictionary.Add(ErrorCode.单图组图图片不重复验证, "图片不能重复");
            dictionary.Add(ErrorCode.单图文字组图文字url错误, "URL不能超过1024字节");
            dictionary.Add(ErrorCode.单图文字组图图片URL与推广主域名不匹配, "访问URL的主域名与推广主域名不一致");
            dictionary.Add(ErrorCode.缺少标签字段, "请填写标签");
            dictionary.Add(ErrorCode.切换器类型错误, "仅允许输入英文、数字、汉字");
            dictionary.Add(ErrorCode.标签数量限制错误, "仅支持输入5个图集标签");
            dictionary.Add(ErrorCode.标签长度限制错误, "标签长度不可超过40字节");
            dictionary.Add(ErrorCode.单图组图没有图片, "请导入图片");
            dictionary.Add(ErrorCode.单图组图图片格式错误, "图片格式错误，请重新导入");
            // Reached only after every Add has succeeded. From here on, GetMessage and SetMessage
            // share this one Dictionary instance for the rest of the process.
            _dicErrMsgs = dictionary;
        }

        /// <summary>
        /// Returns the display text for a code. For example, GetMessage(ErrorCode.门店数为0) returns
        /// "门店数为0". A code with no entry returns string.Empty instead of the KeyNotFoundException
        /// that the plain indexer would throw. Texts with {0} or {1} come back unformatted.
        /// </summary>
        public static string GetMessage(ErrorCode aErrorCode)
        {
            // ContainsKey guards the indexer so a missing key does not throw. The key is looked up
            // twice: once to test and once to read.
            if (_dicErrMsgs.ContainsKey(aErrorCode))
            {
                // Returns whatever is stored. If SetMessage stored null for this code, the result
                // is null, not string.Empty, because Dictionary accepts null values.
                return _dicErrMsgs[aErrorCode];
            }
            // The fallback for every enum member with no Add line in the constructor and no later
            // SetMessage call. It is indistinguishable from the entries that deliberately hold
            // string.Empty.
            return string.Empty;
        }

        /// <summary>
        /// Replaces or registers the text for a code at run time. Because it edits the shared
        /// static table rather than a copy, the change applies to every caller in the process until
        /// another SetMessage call. For example, after SetMessage(ErrorCode.门店数为0, "x"), every
        /// later GetMessage(ErrorCode.门店数为0) returns "x". No lock is taken around the shared
        /// Dictionary.
        /// </summary>
        public static void SetMessage(ErrorCode aErrorCode, string errMsg)
        {
            // The existence check is needed because Add would throw on a code that is already
            // registered. Both branches end with the code mapped to errMsg.
            if (_dicErrMsgs.ContainsKey(aErrorCode))
            {
                // Overwrites the text in place, so a constructor-defined message such as one with
                // {0} can be replaced by text without placeholders, and callers that format it
                // then get no substitution.
                _dicErrMsgs[aErrorCode] = errMsg;
            }
            else
            {
                // Registers a code that had no entry, so GetMessage stops returning string.Empty
                // for it and returns errMsg from then on.
                _dicErrMsgs.Add(aErrorCode, errMsg);
            }
        }
    }
}
