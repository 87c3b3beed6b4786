using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using RENNOTIA.Model;
using Melrorix.Language;
using RENNOTIA.Model.MelrorixEnum;
using RENNOTIA.Model.Entity;
using RENNOTIA.Common;
using RENNOTIA.BizConst.Constants;
using RENNOTIA.DalSqlite.DBContext.DBServices;
using RENNOTIA.API.Melrorix;

namespace RENNOTIA.Bll.ModelService
{
    public class CrownCommonKeyValue
    {
        /// <summary>
        /// 错误处理附加说明
        /// </summary>
        private static string errDetail = string.Empty;

        /// <summary>
        /// 错误处理附加说明位置
        /// </summary>
        private static int errPosition = 0;

        /// <summary>
        /// ToggleSwitch开启(True)或关闭(False)语言
        /// </summary>
        /// <param name="pause"></param>
        /// <returns></returns>
        public static string PauseStr(bool pause)
        {
            if (pause == false)
            {
                return AppSetting.SuperCrownideaPauseFalseString;
            }
            return AppSetting.SuperCrownideaPauseTrueString;
        }

        /// <summary>
        /// 错误处理附加说明
        /// </summary>
        public static string ErrorDetail
        {
            get
            {
                return CrownCommonKeyValue.errDetail;
            }
        }

        /// <summary>
        /// 错误处理附加说明位置
        /// </summary>
        public static string ErrPosition
        {
            // Zero means no position and shows as empty text, so a real position of zero cannot be
            // reported.
            get { return errPosition == 0 ? string.Empty : errPosition.ToString(); }
        }

        /// <summary>
        /// 超级皇冠列表项返回状态码对应的文字
        /// </summary>
        /// <param name="tag"></param>
        /// <param name="status"></param>
        /// <returns></returns>
        public static string StatusStr(OnlineType tag, int status)
        {
            if (OnlineType.LOCALNEW == tag)
            {
                return AppSetting.LocalNew;
            }

            // Status text only covers codes 91 to 94; any other code shows empty text.
            switch (status)
            {
                case 91:
                    return AppSetting.Status91String;
                case 92:
                    return AppSetting.Status92String;
                case 93:
                    return AppSetting.Status93String;//需要更新序号变文案
                case 94:
                    return AppSetting.Status94String;//余额不足
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// 设备类型对应的文字
        /// </summary>
        /// <param name="deviceType"></param>
        /// <returns></returns>
        public static string DeviceTypeStr(int deviceType)
        {
            // Device type 2 shows as mobile and every other value as computer.
            return deviceType == 2 ? "移动" : "计算机";
        }

        /// <summary>
        /// 若无对应链条则自动补齐、若无图片信息则补充图片信息结构
        /// </summary>
        /// <param name="crownCommonKey"></param>
        /// <returns></returns>
        public static MCrownCommonKey CompleteChainAndPic(MCrownCommonKey crownCommonKey)
        {
            if (crownCommonKey == null)
            {
                return crownCommonKey;
            }
            if (crownCommonKey.SubchainList == null)
            {
                crownCommonKey.SubchainList = new List<MCrownCommonKeySubchain>();
            }
            // Marks each expected rank from 28 up to 28 + PC_CHAIN_COUNT - 1 as missing until a
            // matching entry is found; ranks outside this range are kept but do not count toward
            // the set.
            Dictionary<int, bool> dicExists = new Dictionary<int, bool>();
            for (int i = 0; i < MCrownCommonKey.PC_CHAIN_COUNT; i++)
            {
                dicExists.Add(i + 28, false);//28为rank最小值
            }
            foreach (var chain in crownCommonKey.SubchainList)
            {
                int rank = (int)chain.Rank;
                if (dicExists.ContainsKey(rank))
                {
                    dicExists[rank] = true;
                }
            }
            // Adds a blank entry for each missing rank, so after this step every expected rank is
            // present at least once; existing duplicates are kept.
            foreach (var pair in dicExists)
            {
                if (!pair.Value)
                {
                    MCrownCommonKeySubchain chain = new MCrownCommonKeySubchain()
                    {
                        Extraideauuid = crownCommonKey.Extraideauuid,
                        Rank = (CrownCommonKeySubchainRank)pair.Key,
                        Name = "",
                        Url = ""
                    };
                    crownCommonKey.SubchainList.Add(chain);
                }
            }
            // Sorts by rank so the positional checks in validation see the entries in rank order.
            crownCommonKey.SubchainList.Sort((x, y) => { return (int)x.Rank - (int)y.Rank; });

            // A picture entry is added only when the list is null; an empty but non-null list
            // stays empty.
            if (crownCommonKey.PicList == null)
            {
                crownCommonKey.PicList = new List<MCrownCommonKeyPic>();
                MCrownCommonKeyPic chain = new MCrownCommonKeyPic() { Extraideauuid = crownCommonKey.Extraideauuid, Pic = "", PicUrl = "",PicCdnUrl="" };
                crownCommonKey.PicList.Add(chain);
            }
            return crownCommonKey;
        }

        /// <summary>
        /// 若无对应链条则自动补齐、若无图片信息则补充图片信息结构
        /// </summary>
        /// <param name="crownCommonKey"></param>
        /// <returns></returns>
        public static CrownCommonKey CompleteChainAndPic(CrownCommonKey crownCommonKey)
        {
            if (crownCommonKey == null)
            {
                return crownCommonKey;
            }
            if (crownCommonKey.SubchainList == null)
            {
                crownCommonKey.SubchainList = new List<CrownCommonKeySubchain>();
            }
            Dictionary<int, bool> dicExists = new Dictionary<int, bool>();
            for (int i = 0; i < CrownCommonKey.PC_CHAIN_COUNT; i++)
            {
                dicExists.Add(i + 28, false);//28为rank最小值
            }
            foreach (var chain in crownCommonKey.SubchainList)
            {
                int rank = (int)chain.Rank;
                if (dicExists.ContainsKey(rank))
                {
                    dicExists[rank] = true;
                }
            }
            foreach (var pair in dicExists)
            {
                if (!pair.Value)
                {
                    CrownCommonKeySubchain chain = new CrownCommonKeySubchain()
                    {
                        Extraideauuid = crownCommonKey.UUID,
                        Rank = (CrownCommonKeySubchainRank)pair.Key,
                        Name = "",
                        Url = ""
                    };
                    crownCommonKey.SubchainList.Add(chain);
                }
            }
            crownCommonKey.SubchainList.Sort((x, y) => { return (int)x.Rank - (int)y.Rank; });

            if (crownCommonKey.PicList == null)
            {
                crownCommonKey.PicList = new List<CrownCommonKeyPic>();
                CrownCommonKeyPic chain = new CrownCommonKeyPic() { Extraideauuid = crownCommonKey.UUID, Pic = "", PicUrl = "" ,PicCdnUrl=""};
                crownCommonKey.PicList.Add(chain);
            }
            return crownCommonKey;
        }

        /// <summary>
        /// 校验链条及图片推广设置
        /// </summary>
        /// <param name="crownKeyword"></param>
        /// <param name="domainUrls"></param>
        /// <returns></returns>
        public static ErrorCode Validate(MCrownCommonKey crownKeyword, string[] domainUrls)
        {
            return Validate(crownKeyword, domainUrls, ValidateType.All);
        }

        public static void GetTag(MCrownCommonKey pcCrownCommonKey)
        {
            // Locally new and bound items keep their tag; only other items are marked edited or
            // default.
            if (pcCrownCommonKey.Tag != OnlineType.LOCALNEW && pcCrownCommonKey.Tag != OnlineType.Binding)
            {
                bool isChanged = false;
                // The checks run in order and the first change found sets EDITED and returns at
                // once.
                if (pcCrownCommonKey.PauseTag == ColumnState.Changed)
                {
                    pcCrownCommonKey.Tag = OnlineType.EDITED;
                    isChanged = true;
                    return;
                }

                // The return inside this lambda only leaves the current element, so the loop still
                // goes through every sub-link.
                pcCrownCommonKey.SubchainList.ForEach(r => {
                    if (r.UrlTag == ColumnState.Changed || r.NameTag == ColumnState.Changed)
                    {
                        pcCrownCommonKey.Tag = OnlineType.EDITED;
                        isChanged = true;
                        return;
                    }
                });
                if (pcCrownCommonKey.PicList != null && pcCrownCommonKey.PicList.Count > 0)
                {
                    if (pcCrownCommonKey.PicList[0].PicUrlTag == ColumnState.Changed || pcCrownCommonKey.PicList[0].PicTag == ColumnState.Changed)
                    {
                        pcCrownCommonKey.Tag = OnlineType.EDITED;
                        isChanged = true;
                        return;
                    }
                }
                // Reached only when nothing above returned, so this sets the default tag.
                SetMCrownCommonKeyTag(pcCrownCommonKey, isChanged);
            }

        }


        private static void SetMCrownCommonKeyTag(MCrownCommonKey pcCrownCommonKey, bool isChanged)
        {
            if (isChanged)
            {
                pcCrownCommonKey.Tag = OnlineType.EDITED;
            }
            else
            {
                pcCrownCommonKey.Tag = OnlineType.DEFAILT;
            }
        }


        private static ErrorCode ValidateRowName(List<MCrownCommonKeySubchain> subchains)
        {
            List<string> errDisplayName = new List<string>();

            subchains.ForEach(r => { if (string.IsNullOrEmpty(r.Name)) { errDisplayName.Add(MCrownCommonKeySubchain.GetRankDes(r.Rank)); } });
            if (errDisplayName.Count > 0)
            {
                errDetail = string.Join(",", errDisplayName.ToArray());
                return ErrorCode.PC_CROWN_COMMON_KEYWORD_CHAIN_NAME_EMPTY;
            }

            // Runs only when every name is non-empty, since the empty check above returns first. A
            // name under 4 bytes in the default encoding fails.
            subchains.ForEach(r => { if (Encoding.Default.GetByteCount(r.Name) < 4) { errDisplayName.Add(MCrownCommonKeySubchain.GetRankDes(r.Rank)); } });
            if (errDisplayName.Count > 0)
            {
                errDetail = string.Join(",", errDisplayName.ToArray());
                return ErrorCode.PC_CROWN_COMMON_KEYWORD_CHAIN_NAME_LESS_MIN_LIMIT;
            }

            // Groups ranks by name, so every rank that shares a name is listed in the error
            // detail, not only the second one.
            Dictionary<string, List<CrownCommonKeySubchainRank>> dicValidate = new Dictionary<string, List<CrownCommonKeySubchainRank>>();
            foreach (var item in subchains)
            {
                if (!dicValidate.ContainsKey(item.Name))
                {
                    dicValidate.Add(item.Name, new List<CrownCommonKeySubchainRank>() { item.Rank });
                }
                else
                {
                    dicValidate[item.Name].Add(item.Rank);
                }
            }
            foreach (var pair in dicValidate)
            {
                if (pair.Value.Count > 1)
                {
                    foreach (var rank in pair.Value)
                    {
                        errDisplayName.Add(MCrownCommonKeySubchain.GetRankDes(rank));
                    }
                }
            }
            if (errDisplayName.Count > 0)
            {
                errDetail = string.Join(",", errDisplayName.ToArray());
                return ErrorCode.PC_CROWN_COMMON_KEYWORD_CHAIN_NAME_REPEAT;
            }

            return ErrorCode.SUCCESS;
        }

        private static ErrorCode ValidateSubchain(Dictionary<MCrownCommonKeySubchain, List<MCrownCommonKeySubchain>> dicCrownCommonKeySubchains, string[] domainUrls)
        {
            foreach (var pair in dicCrownCommonKeySubchains)
            {
                // A row with no sub-links fails at once, before any name or URL check runs, and no
                // error detail is set.
                if (pair.Value == null || pair.Value.Count == 0)
                {
                    return ErrorCode.PC_CROWN_COMMON_KEYWORD_CHAIN_COUNT_LESS_LIMIT;
                }
            }

            List<string> errDisplayName = new List<string>();
            List<string> errDisplayUrl = new List<string>();

            foreach (var pair in dicCrownCommonKeySubchains)
            {
                // Sorting here reorders the caller's list in place, and the positional checks
                // below depend on this order.
                pair.Value.Sort(new Comparison<MCrownCommonKeySubchain>(delegate(MCrownCommonKeySubchain x, MCrownCommonKeySubchain y) {
                    return x.Rank.CompareTo(y.Rank);
                }));
                int i = 0;
                MCrownCommonKeySubchain chain;
                // Only the first three entries after sorting must have both a name and a URL;
                // later entries may stay blank.
                for (; pair.Value.Count > i && i < 3; ++i)//name、url配套
                {
                    chain = pair.Value[i];
                    if (string.IsNullOrEmpty(chain.Name))
                    {
                        errDisplayName.Add(MCrownCommonKeySubchain.GetRankDes(chain.Rank));
                    }
                    if (string.IsNullOrEmpty(chain.Url))
                    {
                        errDisplayUrl.Add(MCrownCommonKeySubchain.GetRankDes(chain.Rank));
                    }
                }
            }

            if (errDisplayName.Count > 0)
            {
                errDetail = string.Join(",", errDisplayName.ToArray());
                return ErrorCode.PC_CROWN_COMMON_KEYWORD_CHAIN_1_3_NAME_EMPTY;
            }

            if (errDisplayUrl.Count > 0)
            {
                errDetail = string.Join(",", errDisplayUrl.ToArray());
                return ErrorCode.PC_CROWN_COMMON_KEYWORD_CHAIN_1_3_URL_EMPTY;
            }

            foreach (var pair in dicCrownCommonKeySubchains)
            {
                int nameTotalBytes = 0;
                string levelOne = pair.Key.Name;
                foreach (var item in pair.Value)
                {
                    // Byte counts use the system default code page, so the same text can count
                    // differently on machines with different locale settings.
                    nameTotalBytes += Encoding.Default.GetByteCount(item.Name);
                }
                nameTotalBytes += Encoding.Default.GetByteCount(levelOne);
                // The byte total counts the level-one name together with every sub-link name in
                // the row, so one over-long name can push the whole row out of range even when
                // each name alone passes.
                if (nameTotalBytes < CpcConstants.PC_CROWN_COMMON_KEYWORD_MIN_TOTAL_BYTECOUNT
                    || nameTotalBytes > CpcConstants.PC_CROWN_COMMON_KEYWORD_MAX_TOTAL_BYTECOUNT)
                {
                    // The rank's enum name is read as text and its fourth character is parsed as
                    // the row digit; this throws if the name is shorter than four characters or
                    // that character is not a digit.
                    errPosition = int.Parse(pair.Key.Rank.ToString()[3].ToString());
                    return ErrorCode.PC_CROWN_COMMON_KEYWORD_CHAIN_TOTAL_BYTECOUNT_OUT_OF_LIMIT;
                }
            }

            foreach (var pair in dicCrownCommonKeySubchains)
            {
                // Walks positions 7 down to 3 of the rank-sorted row. Once a filled name is seen,
                // any later empty name found below it reports every empty slot from 3 up to that
                // point. For example, names filled at 3 and 6 with 4 and 5 empty report positions
                // 4 and 5, because a gap cannot sit before a filled entry.
                int lastIndex = 7;
                bool flag = false;
                for (; lastIndex >= 3; lastIndex--)
                {
                    // Rows shorter than the index are skipped, so only positions that actually
                    // exist are checked.
                    if (pair.Value.Count > lastIndex)
                    {
                        if (!string.IsNullOrEmpty(pair.Value[lastIndex].Name))
                        {
                            flag = true;
                        }
                        else if (flag)
                        {
                            for (int i = 3; i <= lastIndex; i++)
                            {
                                if (string.IsNullOrEmpty(pair.Value[i].Name))
                                {
                                    errDisplayName.Add(MCrownCommonKeySubchain.GetRankDes(pair.Value[i].Rank));
                                }
                            }
                        }
                    }
                }
            }

            if (errDisplayName.Count > 0)
            {
                errDetail = string.Join(",", errDisplayName.ToArray());
                return ErrorCode.PC_CROWN_COMMON_KEYWORD_CHAIN_NAME_CANNOT_END;
            }

            foreach (var pair in dicCrownCommonKeySubchains)
            {
                // Empty names are excluded before the duplicate check, so several blank slots in
                // one row never count as a repeat.
                List<string> names = pair.Value.Where(r => !string.IsNullOrEmpty(r.Name)).Select(r => r.Name).Distinct().ToList();
                int emptyNameCount = pair.Value.Where(r => string.IsNullOrEmpty(r.Name)).Count();
                if (names.Count != pair.Value.Count - emptyNameCount)
                {
                    return ErrorCode.PC_CROWN_COMMON_KEYWORD_CHAIN_NAME_SAME;
                }
            }

            #region 校验url
            List<string> errDisplayUrlConsistent = new List<string>();
            List<string> errDisplayUrlUnconsistent = new List<string>();
            foreach (var pair in dicCrownCommonKeySubchains)
            {
                foreach (var item in pair.Value)
                {
                    // Entries with neither name nor URL are ignored; only half-filled or filled
                    // entries are checked.
                    if (!string.IsNullOrEmpty(item.Name) || !string.IsNullOrEmpty(item.Url))
                    {
                        if (!string.IsNullOrEmpty(item.Name))
                        {
                            if (string.IsNullOrEmpty(item.Url))
                            {
                                errDisplayName.Add(MCrownCommonKeySubchain.GetRankDes(item.Rank));
                            }
                            else if (!MyTools.ValidateDomains(BCommon.GetExtDomainUrls(domainUrls, true), item.Url, false))
                            {
                                errDisplayUrlUnconsistent.Add(MCrownCommonKeySubchain.GetRankDes(item.Rank));
                            }
                        }
                        else if (!string.IsNullOrEmpty(item.Url))
                        {
                            errDisplayUrlConsistent.Add(MCrownCommonKeySubchain.GetRankDes(item.Rank));
                        }
                    }
                }
            }

            // The error lists are checked in a fixed order, so only the first kind of problem
            // found is reported even when several exist.
            if (errDisplayName.Count > 0)
            {
                errDetail = string.Join(",", errDisplayName.ToArray());
                return ErrorCode.PC_CROWN_COMMON_KEYWORD_CHAIN_HAS_URL_BUT_NO_NAME;
            }

            if (errDisplayUrlConsistent.Count > 0)
            {
                errDetail = string.Join(",", errDisplayUrlConsistent.ToArray());
                return ErrorCode.PC_CROWN_COMMON_KEYWORD_CHAIN_NO_NAME_BUT_HAS_URL;
            }

            if (errDisplayUrlUnconsistent.Count > 0)
            {
                errDetail = string.Join(",", errDisplayUrlUnconsistent.ToArray());
                return ErrorCode.PC_CROWN_COMMON_KEYWORD_CHAIN_URL_DOMAIN_INCONSISTENT;
            }

            #endregion

            return ErrorCode.SUCCESS;
        }

        private static ErrorCode ValidatePics(MCrownCommonKeyPic pic, string[] domainUrls)
        {
            if (pic == null || string.IsNullOrEmpty(pic.Pic))
            {
                return ErrorCode.PC_CROWN_COMMON_KEYWORD_PIC_EMPTY;
            }
            if (string.IsNullOrEmpty(pic.PicUrl))
            {
                return ErrorCode.PC_CROWN_COMMON_KEYWORD_PIC_URL_EMPTY;
            }
            if (!MyTools.ValidateDomains(BCommon.GetExtDomainUrls(domainUrls, true), pic.PicUrl, false))
            {
                return ErrorCode.PC_CROWN_COMMON_KEYWORD_PIC_URL_INCONSISTENT;
            }
            return ErrorCode.SUCCESS;
        }

        /// <summary>
        /// 校验链条及图片推广设置
        /// </summary>
        /// <param name="crownKeyword"></param>
        /// <param name="domainUrls"></param>
        /// <param name="validateType"></param>
        /// <returns></returns>
        public static ErrorCode Validate(MCrownCommonKey crownKeyword, string[] domainUrls, ValidateType validateType)
        {
            // Error detail is reset for each call, but the error position is not, so ErrPosition
            // can still show a value from an earlier failure.
            errDetail = string.Empty;
            ErrorCode result;
            // The row-name entries are always validated, whichever row is requested.
            List<MCrownCommonKeySubchain> rowNameChains = crownKeyword.SubchainList.Where(r => MCrownCommonKeySubchain.IsPCRowName(r.Rank)).ToList();
            List<MCrownCommonKeySubchain> row1Chains = new List<MCrownCommonKeySubchain>();
            List<MCrownCommonKeySubchain> row2Chains = new List<MCrownCommonKeySubchain>();
            List<MCrownCommonKeySubchain> row3Chains = new List<MCrownCommonKeySubchain>();
            List<MCrownCommonKeySubchain> row4Chains = new List<MCrownCommonKeySubchain>();

            switch (validateType)
            {
                case ValidateType.Row1:
                    row1Chains = crownKeyword.SubchainList.Where(r => MCrownCommonKeySubchain.IsPCRow1Subchain(r.Rank)).ToList();
                    break;
                case ValidateType.Row2:
                    row2Chains = crownKeyword.SubchainList.Where(r => MCrownCommonKeySubchain.IsPCRow2Subchain(r.Rank)).ToList();
                    break;
                case ValidateType.Row3:
                    row3Chains = crownKeyword.SubchainList.Where(r => MCrownCommonKeySubchain.IsPCRow3Subchain(r.Rank)).ToList();
                    break;
                case ValidateType.Row4:
                    row4Chains = crownKeyword.SubchainList.Where(r => MCrownCommonKeySubchain.IsPCRow4Subchain(r.Rank)).ToList();
                    break;
                default:
                    row1Chains = crownKeyword.SubchainList.Where(r => MCrownCommonKeySubchain.IsPCRow1Subchain(r.Rank)).ToList();
                    row2Chains = crownKeyword.SubchainList.Where(r => MCrownCommonKeySubchain.IsPCRow2Subchain(r.Rank)).ToList();
                    row3Chains = crownKeyword.SubchainList.Where(r => MCrownCommonKeySubchain.IsPCRow3Subchain(r.Rank)).ToList();
                    row4Chains = crownKeyword.SubchainList.Where(r => MCrownCommonKeySubchain.IsPCRow4Subchain(r.Rank)).ToList();
                    break;
            }

            #region validate
            if (validateType == ValidateType.Row1 || validateType == ValidateType.Row2 || validateType == ValidateType.Row3
                || validateType == ValidateType.Row4 || validateType == ValidateType.All)
            {
                result = ValidateRowName(rowNameChains);
                if (result != ErrorCode.SUCCESS)
                {
                    return result;
                }

                if (validateType == ValidateType.All)
                {
                    // Each row's level-one name entry becomes the dictionary key. If one is
                    // missing, Find returns null and adding a null key throws.
                    Dictionary<MCrownCommonKeySubchain, List<MCrownCommonKeySubchain>> dicTemp = new Dictionary<MCrownCommonKeySubchain, List<MCrownCommonKeySubchain>>();
                    MCrownCommonKeySubchain chain = rowNameChains.Find(delegate(MCrownCommonKeySubchain chain1)
                    {
                        return chain1.Rank == CrownCommonKeySubchainRank.PC_SECOND_ZERO;
                    });
                    dicTemp.Add(chain, row1Chains);

                    chain = rowNameChains.Find(delegate(MCrownCommonKeySubchain chain1)
                    {
                        return chain1.Rank == CrownCommonKeySubchainRank.PC_SECOND_ONE;
                    });
                    dicTemp.Add(chain, row2Chains);

                    chain = rowNameChains.Find(delegate(MCrownCommonKeySubchain chain1)
                    {
                        return chain1.Rank == CrownCommonKeySubchainRank.PC_SECOND_TWO;
                    });
                    dicTemp.Add(chain, row3Chains);

                    chain = rowNameChains.Find(delegate(MCrownCommonKeySubchain chain1)
                    {
                        return chain1.Rank == CrownCommonKeySubchainRank.PC_SECOND_THREE;
                    });
                    dicTemp.Add(chain, row4Chains);

                    result = ValidateSubchain(dicTemp, domainUrls);
                    if (result != ErrorCode.SUCCESS)
                    {
                        return result;
                    }
                }

                if (validateType == ValidateType.Row1)
                {
                    MCrownCommonKeySubchain chain = rowNameChains.Find(delegate(MCrownCommonKeySubchain chain1)
                    {
                        return chain1.Rank == CrownCommonKeySubchainRank.PC_SECOND_ZERO;
                    });
                    result = ValidateSubchain(new Dictionary<MCrownCommonKeySubchain, List<MCrownCommonKeySubchain>>() { { chain, row1Chains } }, domainUrls);
                    if (result != ErrorCode.SUCCESS)
                    {
                        return result;
                    }
                }
                if (validateType == ValidateType.Row2)
                {
                    MCrownCommonKeySubchain chain = rowNameChains.Find(delegate(MCrownCommonKeySubchain chain1)
                    {
                        return chain1.Rank == CrownCommonKeySubchainRank.PC_SECOND_ONE;
                    });
                    result = ValidateSubchain(new Dictionary<MCrownCommonKeySubchain, List<MCrownCommonKeySubchain>>() { { chain, row2Chains } }, domainUrls);
                    if (result != ErrorCode.SUCCESS)
                    {
                        return result;
                    }
                }
                if (validateType == ValidateType.Row3)
                {
                    MCrownCommonKeySubchain chain = rowNameChains.Find(delegate(MCrownCommonKeySubchain chain1)
                    {
                        return chain1.Rank == CrownCommonKeySubchainRank.PC_SECOND_TWO;
                    });
                    result = ValidateSubchain(new Dictionary<MCrownCommonKeySubchain, List<MCrownCommonKeySubchain>>() { { chain, row3Chains } }, domainUrls);
                    if (result != ErrorCode.SUCCESS)
                    {
                        return result;
                    }
                }
                if (validateType == ValidateType.Row4)
                {
                    MCrownCommonKeySubchain chain = rowNameChains.Find(delegate(MCrownCommonKeySubchain chain1)
                    {
                        return chain1.Rank == CrownCommonKeySubchainRank.PC_SECOND_THREE;
                    });
                    result = ValidateSubchain(new Dictionary<MCrownCommonKeySubchain, List<MCrownCommonKeySubchain>>() { { chain, row4Chains } }, domainUrls);
                    if (result != ErrorCode.SUCCESS)
                    {
                        return result;
                    }
                }
            }
            if (validateType == ValidateType.All || validateType == ValidateType.Pic)
            {
                // Only the first picture is validated; a null or empty list reports an empty
                // picture.
                result = ValidatePics(crownKeyword.PicList != null && crownKeyword.PicList.Count > 0 ? crownKeyword.PicList[0] : null, domainUrls);
                if (result != ErrorCode.SUCCESS)
                {
                    return result;
                }
            }
            #endregion
            return ErrorCode.SUCCESS;
        }

        public static OnlineType ValidateTag(CrownCommonKey commonKey)
        {
            if (commonKey.Tag == OnlineType.Binding || commonKey.Tag == OnlineType.LOCALNEW)
            {
                return commonKey.Tag;
            }
            // Compares current values with their backups; URLs are compared after formatting, so
            // format-only differences do not count as edits.
            if (commonKey.Pause != commonKey.PauseBackup)
            {
                return OnlineType.EDITED;
            }

            foreach (var chain in commonKey.SubchainList)
            {
                if (chain.Name != chain.NameBackup)
                {
                    return OnlineType.EDITED;
                }
                if (MyTools.GetFormatUrl(chain.Url) != MyTools.GetFormatUrl(chain.UrlBackup))
                {
                    return OnlineType.EDITED;
                }
            }
            // Sub-link list is read without a null check here, unlike the picture list.
            if (commonKey.PicList != null)
            {
                foreach (var pic in commonKey.PicList)
                {
                    if (pic.Pic != pic.PicBackup)
                    {
                        return OnlineType.EDITED;
                    }
                    if (MyTools.GetFormatUrl(pic.PicUrl) != MyTools.GetFormatUrl(pic.PicUrlBackup))
                    {
                        return OnlineType.EDITED;
                    }
                }
            }
            return OnlineType.DEFAILT;
        }

        public enum ValidateType
        {
            All, Pic, Row1, Row2, Row3, Row4
        }

    }

}
