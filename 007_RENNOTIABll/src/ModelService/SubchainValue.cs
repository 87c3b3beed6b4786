/*
 * Checks a subchain entity's items (name, content and URL) against rules that depend on its
 * material type, returning the first error code found or NONE; it also turns an online tag and
 * status into a display label. Validate picks one of four private checkers by MaterialType. Each
 * checker tests in a fixed order and returns at the first failure, so that order decides which
 * error the caller sees. All length limits count bytes from Encoding.Default, not characters.
 * Every URL must also pass BCommon.ValidDomainUrls against the domain list the caller supplies.
 */
using RENNOTIA.Common;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace RENNOTIA.Bll.ModelService
{
    /// <summary>
    /// 子链对象参数合法性验证
    /// </summary>
    public  class SubchainValue
    {
        /// <summary>
        /// 短链单词项长度合法长度,6-16位英文
        /// </summary>
        const int ShortChainItemMinLength = 6;
        /// <summary>
        /// Both short-chain limits are inclusive and apply to each name separately; a group of
        /// short chains also has a combined limit of 32 bytes, written inline in
        /// ValidateGroupShortChain.
        /// </summary>
        const int ShortChainItemMaxLength = 16;
        /// <summary>
        /// URL limit in bytes, inclusive: a URL that encodes to exactly 1024 bytes passes and one
        /// of 1025 fails. All four checkers use it.
        /// </summary>
        const int UrlMaxLength = 1024;
        /// <summary>
        /// A long-chain name must encode to exactly this many bytes, not at most. Four ASCII
        /// letters give 4 bytes; a character that Encoding.Default writes as more than one byte
        /// uses up more of the count.
        /// </summary>
        const int LongChainItemNameCharactorLength = 4;
        /// <summary>
        /// Long-chain content must encode to 12 to 40 bytes, both ends allowed;
        /// CheckSubchainItemContentLength and the group check both use these two limits.
        /// </summary>
        const int LongChainItemContentMinLenght = 12;
        const int LongChainItemContentMaxLenght = 40;

        /// <summary>
        /// 长链最大绑定账户数量
        /// </summary>
        public const int LongChainBindAccountMaxCount = 50;
        /// <summary>
        /// 计划最大绑定计划数量
        /// </summary>
        public const int LongChainBindPlanMaxCount = 10;
        /// <summary>
        /// 计划最大绑定单元数量
        /// </summary>
        public const int LongChainBindGroupMaxCount = 10;
        /// <summary>
        /// 短链最大绑定账户数量
        /// </summary>
        public const int ShortChainBindAccountMaxCount = 50;
        /// <summary>
        /// 短链最大绑定计划数量
        /// </summary>
        public const int ShortChainBindPlanMaxCount = 10;
        /// <summary>
        /// 短链最大绑定单元数量
        /// </summary>
        public const int ShortChainBindGroupMaxCount = 10;

        /// <summary>
        /// 静态验证  子链对象合法性
        /// </summary>
        /// <param name="subchain"></param>
        /// <param name="domainUrls"></param>
        public static RENNOTIA.Model.MelrorixEnum.ErrorCode Validate(RENNOTIA.Model.Entity.SubchainEntity subchain, string[] domainUrls)
        {
            // Only the four material types listed here are handled; any other value falls through
            // to the NotSupportedException below rather than returning an error code.
            if (subchain.MaterialType == Model.MelrorixEnum.MaterialType.SINGLELONGCHAIN)
                return ValidateSingleLongChain(subchain,domainUrls);
            else if (subchain.MaterialType == Model.MelrorixEnum.MaterialType.SINGLESHORTCHAIN)
                return ValidateSingleShortChain(subchain, domainUrls);
            else if (subchain.MaterialType == Model.MelrorixEnum.MaterialType.GROUPLONGCHAIN)
                return ValidateGroupLongChain(subchain, domainUrls);
            else if (subchain.MaterialType == Model.MelrorixEnum.MaterialType.GROUPSHORTCHAIN)
                return ValidateGroupShortChain(subchain, domainUrls);
            throw new NotSupportedException("不支持物料类型：" + subchain.MaterialType.ToString());
        }

        /// <summary>
        /// 判断内容和创意的标识，如果标识为0，认为没有重复字
        /// </summary>
        /// <param name="name"></param>
        /// <param name="content"></param>
        /// <returns></returns>
        public static int GetRepeatTag(string name, string content)
        {
            // Wraps name and content in a two-element array so the shared MyTools helper checks
            // them together, and returns its result unchanged.
            return MyTools.GetRepeatTag(new string[] { name, content });
        }

        #region 私有方法
        /// <summary>
        /// 静态验证短链单条
        /// </summary>
        /// <param name="subchain"></param>
        private static RENNOTIA.Model.MelrorixEnum.ErrorCode ValidateSingleShortChain(RENNOTIA.Model.Entity.SubchainEntity subchain, string[] domainUrls)
        {
            // An empty list is reported as a missing name, like any user input error, but more
            // than one item throws, because a single short chain must hold exactly one item.
            int count = subchain.SubchainItemList.Count();
            if (count == 0)
                return RENNOTIA.Model.MelrorixEnum.ErrorCode.MATERIALNAME_NULL;

            if (count > 1)
            {
                throw new System.ArgumentException("subchain.SubchainItemList.Count必须为1");
            }

            // Name and URL are trimmed first, so leading and trailing spaces neither satisfy the
            // required check nor count toward the byte limits.
            string name = subchain.SubchainItemList[0].Name.Trim();
            string url = subchain.SubchainItemList[0].URL.Trim();
            if (string.IsNullOrEmpty(name))
            {
                return RENNOTIA.Model.MelrorixEnum.ErrorCode.MATERIALNAME_NULL;
            }

            // A true result from ValidateSubchainSymbols means the name is rejected.
            if (MyTools.ValidateSubchainSymbols(name))
            {
                return RENNOTIA.Model.MelrorixEnum.ErrorCode.MATERIALNAME_INVALID;
            }

            // Example: "abcde" encodes to 5 bytes and fails, "abcdef" gives 6 and passes, and a
            // 17-byte name fails.
            if (Encoding.Default.GetBytes(name).Length < ShortChainItemMinLength || Encoding.Default.GetBytes(name).Length > ShortChainItemMaxLength)
            {
                return RENNOTIA.Model.MelrorixEnum.ErrorCode.MATERIALNAME_LENGTH_ERROR;
            }

            if (string.IsNullOrEmpty(url))
            {
                return RENNOTIA.Model.MelrorixEnum.ErrorCode.MATERIALURL_NULL;
            }

            if (Encoding.Default.GetBytes(url).Length > UrlMaxLength)
            {
                return RENNOTIA.Model.MelrorixEnum.ErrorCode.MATERIALURL_TOO_LONG;
            }

            // The URL goes to the domain check only after it is known to be non-empty and within
            // 1024 bytes.
            if (!BCommon.ValidDomainUrls(url, domainUrls, true))
            {
                return RENNOTIA.Model.MelrorixEnum.ErrorCode.MATERIALURL_INVALID_HOME;
            }

            return RENNOTIA.Model.MelrorixEnum.ErrorCode.NONE;
        }

        /// <summary>
        /// 静态验证短链分组
        /// </summary>
        /// <param name="subchain"></param>
        private static RENNOTIA.Model.MelrorixEnum.ErrorCode ValidateGroupShortChain(RENNOTIA.Model.Entity.SubchainEntity subchain, string[] domainUrls)
        {
            //验证子链合法性
            string name1 = string.Empty;
            // One name and one URL slot for each of up to four items; slots for missing items stay
            // empty, which is what the required checks below test.
            string name2 = string.Empty;
            string name3 = string.Empty;
            string name4 = string.Empty;
            string url1 = string.Empty;
            string url2 = string.Empty;
            string url3 = string.Empty;
            string url4 = string.Empty;

            // Only the first four items are copied into locals, but the Any and foreach checks
            // below walk the whole list, so any extra items are still checked for symbols, length,
            // repeats and domain.
            int count = subchain.SubchainItemList.Count();
            if (count > 0)
            {
                name1 = subchain.SubchainItemList[0].Name.Trim();
                url1 = subchain.SubchainItemList[0].URL.Trim();

            }
            if (count > 1)
            {
                name2 = subchain.SubchainItemList[1].Name.Trim();
                url2 = subchain.SubchainItemList[1].URL.Trim();
            }
            if (count > 2)
            {
                name3 = subchain.SubchainItemList[2].Name.Trim();
                url3 = subchain.SubchainItemList[2].URL.Trim();
            }
            if (count > 3)
            {
                name4 = subchain.SubchainItemList[3].Name.Trim();
                url4 = subchain.SubchainItemList[3].URL.Trim();
            }

            //第一组必填
            if (string.IsNullOrEmpty(name1))
            {
                // Items one and two are required and each has its own error code; items three and
                // four are optional.
                return RENNOTIA.Model.MelrorixEnum.ErrorCode.MATERIALNAME_NULL;
            }
            if (string.IsNullOrEmpty(name2))
            {
                return RENNOTIA.Model.MelrorixEnum.ErrorCode.MATERIALNAME2_NULL;
            }

            // This check and the per-item length check below read the untrimmed Name and skip
            // empty ones, so an optional empty item is not flagged here.
            if (subchain.SubchainItemList.Any(m => !string.IsNullOrEmpty(m.Name) && MyTools.ValidateSubchainSymbols(m.Name)))
            {
                return RENNOTIA.Model.MelrorixEnum.ErrorCode.MATERIALNAME_INVALID;
            }

            if (subchain.SubchainItemList.Any(m => !string.IsNullOrEmpty(m.Name) && (Encoding.Default.GetBytes(m.Name ?? "").Length < ShortChainItemMinLength || Encoding.Default.GetBytes(m.Name ?? "").Length > ShortChainItemMaxLength)))
            {
                return RENNOTIA.Model.MelrorixEnum.ErrorCode.MATERIALNAME_LENGTH_ERROR;
            }
            // Combined limit on the trimmed names. Example: two 16-byte names total 32 and pass,
            // but three 11-byte names each pass the 6 to 16 rule yet total 33 and fail.
            if (Encoding.Default.GetBytes(name1 + name2 + name3 + name4).Length > 32)
            {
                return RENNOTIA.Model.MelrorixEnum.ErrorCode.MATERIALNAME_TOTAL_LENGTH_ERROR;
            }
            //验证子链名称是否重复
            HashSet<string> hashName = new HashSet<string>();
            // Names are compared exactly as stored, using the HashSet default comparer, so names
            // that differ only in case or surrounding spaces count as different.
            foreach (var item in subchain.SubchainItemList)
            {
                if (!string.IsNullOrEmpty(item.Name))
                {
                    if (hashName.Contains(item.Name))
                    {
                        return RENNOTIA.Model.MelrorixEnum.ErrorCode.MATERIALNAME_REPEAT;
                    }
                    else
                    {
                        hashName.Add(item.Name);
                    }
                }
            }
            // The set is used only for this loop; the check below builds its own set.
            hashName.Clear();

            if (string.IsNullOrEmpty(url1))
            {
                return RENNOTIA.Model.MelrorixEnum.ErrorCode.MATERIALURL_NULL;
            }
            if (string.IsNullOrEmpty(url2))
            {
                return RENNOTIA.Model.MelrorixEnum.ErrorCode.MATERIALURL2_NULL;
            }

            // Counts URLs over 1024 bytes and skips empty ones, so an optional empty item does not
            // trip the limit.
            if (subchain.SubchainItemList.Count(m => !string.IsNullOrEmpty(m.URL) && Encoding.Default.GetBytes(m.URL ?? "").Length > UrlMaxLength) > 0)
            {
                return RENNOTIA.Model.MelrorixEnum.ErrorCode.MATERIALURL_TOO_LONG;
            }

            // Unlike the checks above, this loop does not skip empty URLs, so an optional item
            // with no URL is still passed to ValidDomainUrls and that helper's result decides.
            foreach (var item in subchain.SubchainItemList)
            {
                if (!BCommon.ValidDomainUrls(item.URL, domainUrls, true))
                {
                    return RENNOTIA.Model.MelrorixEnum.ErrorCode.MATERIALURL_INVALID_HOME;
                }
            }

            // Every item must have a name and a URL together or neither; this runs after the
            // domain check, so a half-filled item whose URL fails the domain check gets
            // MATERIALURL_INVALID_HOME instead.
            if (subchain.SubchainItemList.Any(m => (string.IsNullOrEmpty(m.Name) && !string.IsNullOrEmpty(m.URL)) || (!string.IsNullOrEmpty(m.Name) && string.IsNullOrEmpty(m.URL))))
            {
                return RENNOTIA.Model.MelrorixEnum.ErrorCode.WORD_URL_PARA_NULL;
            }

            //验证子链是否重复
            HashSet<string> hashTask = new HashSet<string>();
            foreach (var item in subchain.SubchainItemList)
            {
                if (!string.IsNullOrEmpty(item.Name) || !string.IsNullOrEmpty(item.URL))
                {
                    // ?? only replaces null, not an empty string, so the key is the Name whenever
                    // Name is non-null.
                    string key = item.Name ?? item.URL ?? "";
                    if (hashTask.Contains(key))
                    {
                        return RENNOTIA.Model.MelrorixEnum.ErrorCode.WORD_URL_PARA_REPEAT;
                    }
                    else
                    {
                        hashTask.Add(key);
                    }
                }
            }
            hashTask.Clear();
            return RENNOTIA.Model.MelrorixEnum.ErrorCode.NONE;
        }

        /// <summary>
        /// 静态验证长链分组
        /// </summary>
        /// <param name="subchain"></param>
        private static RENNOTIA.Model.MelrorixEnum.ErrorCode ValidateGroupLongChain(RENNOTIA.Model.Entity.SubchainEntity subchain, string[] domainUrls)
        {
            //验证子链合法性
            if (subchain.SubchainItemList.Count < 3 || subchain.SubchainItemList.Any(m => string.IsNullOrEmpty(m.Name)))
            {
                // A group of long chains needs at least three items, and every one must have a
                // name; both failures share one error code.
                return RENNOTIA.Model.MelrorixEnum.ErrorCode.MATERIALNAMEPARAMETER_ERROR;
            }

            if (subchain.SubchainItemList.Any(m => MyTools.ValidateSubchainSymbols(m.Name)))
            {
                return RENNOTIA.Model.MelrorixEnum.ErrorCode.LONGCHAIN_MATERIALNAME_INVALID;
            }

            // Each name must pass ValidateLongSubchainName and encode to exactly 4 bytes; either
            // failure gives the same error.
            if (subchain.SubchainItemList.Any(m => !MyTools.ValidateLongSubchainName(m.Name) || Encoding.Default.GetBytes(m.Name).Length != LongChainItemNameCharactorLength))
            {
                return RENNOTIA.Model.MelrorixEnum.ErrorCode.MATERIALNAME_WRONG_CHARACTORLENGTH;
            }

            // The same set is used twice: first for name repeats, then, after Clear, for the
            // combined name, content and URL keys below.
            HashSet<string> hash = new HashSet<string>();
            foreach (var item in subchain.SubchainItemList)
            {
                if (hash.Contains(item.Name))
                {
                    return RENNOTIA.Model.MelrorixEnum.ErrorCode.LONGCHAIN_MATERIALNAME_REPEAT;
                }
                hash.Add(item.Name);
            }
            hash.Clear();

            // The remaining checks cover every item in turn: content present, content 12 to 40
            // bytes, URL present, URL within 1024 bytes, then the domain check. The first rule any
            // item breaks decides the error.
            if (subchain.SubchainItemList.Any(m => string.IsNullOrEmpty(m.Content)))
            {
                return RENNOTIA.Model.MelrorixEnum.ErrorCode.MATERIALCONTENT_NULL;
            }
            if (subchain.SubchainItemList.Any(m => Encoding.Default.GetBytes(m.Content ?? "").Length < LongChainItemContentMinLenght || Encoding.Default.GetBytes(m.Content ?? "").Length > LongChainItemContentMaxLenght))
            {
                return RENNOTIA.Model.MelrorixEnum.ErrorCode.MATERIALCONTENT_WRONG_LENGTH;
            }

            if (subchain.SubchainItemList.Any(m => string.IsNullOrEmpty(m.URL)))
            {
                return RENNOTIA.Model.MelrorixEnum.ErrorCode.LONGCHAIN_MATERIALURL_NULL;
            }

            if (subchain.SubchainItemList.Any(m => Encoding.Default.GetBytes(m.URL).Length > UrlMaxLength))
            {
                return RENNOTIA.Model.MelrorixEnum.ErrorCode.LONGCHAIN_MATERIALURL_TOO_LONG;
            }

            if (subchain.SubchainItemList.Any(m => !(BCommon.ValidDomainUrls(m.URL, domainUrls, true))))
            {
                return RENNOTIA.Model.MelrorixEnum.ErrorCode.LONGCHAIN_MATERIALURL_INVALID_HOME;
            }

            //验证子链是否重复
            foreach (var item in subchain.SubchainItemList)
            {
                // The key joins name, content and URL with no separator, so two items count as
                // repeats only when the joined strings are equal.
                string str = item.Name + item.Content + item.URL;
                if (hash.Contains(str))
                {
                    return RENNOTIA.Model.MelrorixEnum.ErrorCode.WORD_AND_CONSUCT_AND_URL_ALL_REPEAT;
                }
                hash.Add(str);
            }
            hash.Clear();

            return RENNOTIA.Model.MelrorixEnum.ErrorCode.NONE;
        }


        /// <summary>
        /// 静态验证长链单条
        /// </summary>
        /// <param name="subchain"></param>
        private static RENNOTIA.Model.MelrorixEnum.ErrorCode ValidateSingleLongChain(RENNOTIA.Model.Entity.SubchainEntity subchain, string[] domainUrls)
        {
            #region 检查合法性

            // Requires at least one item; only the first is checked and any others are ignored.
            // Unlike the short-chain checks, these values are not trimmed, so spaces count toward
            // the 4-byte name rule and the content limits.
            string chainitem_word = subchain.SubchainItemList[0].Name;
            string chainitem_content = subchain.SubchainItemList[0].Content;
            string chainitem_url = subchain.SubchainItemList[0].URL;

            if (string.IsNullOrEmpty(chainitem_word))
            {
                return RENNOTIA.Model.MelrorixEnum.ErrorCode.MATERIALNAMEPARAMETER_ERROR;
            }

            //验证word
            if (MyTools.ValidateSubchainSymbols(chainitem_word))
            {
                return RENNOTIA.Model.MelrorixEnum.ErrorCode.LONGCHAIN_MATERIALNAME_INVALID;
            }
            // The name must pass ValidateLongSubchainName and also encode to exactly 4 bytes; both
            // failures share MATERIALNAME_WRONG_CHARACTORLENGTH.
            if (!MyTools.ValidateLongSubchainName(chainitem_word))
            {
                return RENNOTIA.Model.MelrorixEnum.ErrorCode.MATERIALNAME_WRONG_CHARACTORLENGTH;
            }
            if (Encoding.Default.GetBytes(chainitem_word).Length != LongChainItemNameCharactorLength)
            {
                return RENNOTIA.Model.MelrorixEnum.ErrorCode.MATERIALNAME_WRONG_CHARACTORLENGTH;
            }

            //验证creative
            if (string.IsNullOrEmpty(chainitem_content))
            {
                return RENNOTIA.Model.MelrorixEnum.ErrorCode.MATERIALCONTENT_NULL;
            }

            // The helper returns true when the length is out of range, so true here means the
            // check failed.
            if (CheckSubchainItemContentLength(chainitem_content))
            {
                return RENNOTIA.Model.MelrorixEnum.ErrorCode.MATERIALCONTENT_WRONG_LENGTH;
            }

            //验证url
            if (string.IsNullOrEmpty(chainitem_url))
            {
                return RENNOTIA.Model.MelrorixEnum.ErrorCode.LONGCHAIN_MATERIALURL_NULL;
            }

            if (Encoding.Default.GetBytes(chainitem_url).Length > UrlMaxLength)
            {
                return RENNOTIA.Model.MelrorixEnum.ErrorCode.LONGCHAIN_MATERIALURL_TOO_LONG;
            }

            // Same domain rule as the other checkers, but reported with the long-chain error code.
            if (!BCommon.ValidDomainUrls(chainitem_url, domainUrls, true))
            {
                return RENNOTIA.Model.MelrorixEnum.ErrorCode.LONGCHAIN_MATERIALURL_INVALID_HOME;
            }
            #endregion

            return RENNOTIA.Model.MelrorixEnum.ErrorCode.NONE;
        }

        /// <summary>
        /// 检查长链subchain的Content长度是否无效
        /// </summary>
        /// <param name="content">Content</param>
        /// <returns>长度是否超出范围</returns>
        private static bool CheckSubchainItemContentLength(string content)
        {
            // The range is inclusive: content of 11 bytes returns true (invalid), and content of
            // 12 or 40 bytes returns false. Content must be non-null, which
            // ValidateSingleLongChain checks before calling.
            return Encoding.Default.GetBytes(content).Length < LongChainItemContentMinLenght || Encoding.Default.GetBytes(content).Length > LongChainItemContentMaxLenght;
        }
        #endregion


        /// <summary>
        /// Builds the status label shown for a subchain from its online tag and its status.
        /// </summary>
        public static string StatusStr(RENNOTIA.Model.MelrorixEnum.OnlineType tag, RENNOTIA.Model.MelrorixEnum.StatusAll status)
        {
            // A LOCAL tag always gives the localized "local new" label, whatever the status.
            if (RENNOTIA.Model.MelrorixEnum.OnlineType.LOCAL == tag) return Melrorix.Language.AppSetting.LocalNew;
            // Only three statuses have a label (audit not passed, in audit, normal); any other
            // status returns an empty string.
            switch (status)
            {
                case RENNOTIA.Model.MelrorixEnum.StatusAll.AUDIT_NOT_PASS:
                    return "审核未通过";
                case RENNOTIA.Model.MelrorixEnum.StatusAll.IN_AUDITING:
                    return "审核中";
                case RENNOTIA.Model.MelrorixEnum.StatusAll.NORMAL:
                    return "正常";
				default:
                    return string.Empty;
            }
        }
        
    }
}
