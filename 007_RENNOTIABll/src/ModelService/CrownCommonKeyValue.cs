/*
 * Validates and normalises a crown keyword record (an MCrownCommonKey with title rows, subchain
 * rows and pictures) and maps status values to display strings. CompleteChainAndPic adds
 * placeholder rows and a placeholder picture. Validate runs ValidateRowName on the title rows,
 * ValidateSubchain on the subchain groups chosen by ValidateType, then ValidatePics on the first
 * picture, and stops at the first failure. The error code is returned, while the rank descriptions
 * involved go into the static errDetail and, for a length error, a row number goes into
 * errPosition; ErrorDetail and ErrPosition expose these. GetTag writes an OnlineType from
 * per-column change tags, and ValidateTag returns one by comparing values with their backups.
 */
using MelrorixEnum = RENNOTIA.Model.MelrorixEnum;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using RENNOTIA.Model;
using RENNOTIA.Common;
using Melrorix.Language;
using RENNOTIA.BizConst.Constants;

namespace RENNOTIA.Bll.ModelService
{
    public partial class CrownCommonKeyValue
    {
        /// <summary>
        /// Static, so every caller in the process shares it. Validate clears it at its start. A
        /// failing check that lists rows overwrites it with their rank descriptions joined by
        /// commas; ChainRowCount, ChaintlenError, ChainNotAllowed and picture errors leave it
        /// empty.
        /// </summary>
        private static string errDetail = string.Empty;
        /// <summary>
        /// Set only by ValidateSubchain when a group's name bytes fall outside the allowed total;
        /// zero means no position, which ErrPosition shows as an empty string.
        /// </summary>
        private static int errPosition = 0;

        /// <summary>
        /// Selects which parts Validate checks. All checks the title names, all four subchain
        /// groups and the picture. Row1 to Row4 check the title names of every row plus that one
        /// subchain group. Pic checks only the first picture.
        /// </summary>
        public enum ValidateType : int
        {
            All = 0,
            Pic = 1,
            Row1 = 2,
            Row2 = 3,
            Row3 = 4,
            Row4 = 5,
        }

        /// <summary>
        /// 暂停状态
        /// </summary>
        /// <param name="pause"></param>
        /// <returns></returns>
        public static string PauseStr(bool pause)
        {
            // Maps false and true to the two configured pause labels.
            if (pause == false)
            {
                return AppSetting.SuperCrownideaPauseFalseString;
            }
            else
            {
                return AppSetting.SuperCrownideaPauseTrueString;
            }
        }
        
        /// <summary>
        /// 校验出错详细信息
        /// </summary>
        public static string ErrorDetail
        {
            get { return errDetail; }
        }

        /// <summary>
        /// Returns the row number from the last length error as text, and an empty string while
        /// errPosition is zero.
        /// </summary>
        public static string ErrPosition
        {
            get
            {
                if(errPosition!=0)
                {
                    return errPosition.ToString();
                }
                else
                {
                    return string.Empty;
                }
            }
        }

        /// <summary>
        /// 在线状态描述
        /// </summary>
        /// <param name="tag"></param>
        /// <param name="status"></param>
        /// <returns></returns>
        public static string StatusStr(MelrorixEnum.OnlineType tag, int status)
        {
            // A New record gets the local-new label whatever its status, so status only matters
            // for records already online.
            if (MelrorixEnum.OnlineType.New == tag)
            {
                return AppSetting.LocalNew;
            }
            // Only statuses 91 to 94 have labels; any other value yields an empty string, e.g.
            // status 95 shows as blank.
            switch (status)
            {
                case 91:
                    return AppSetting.Status91String;
                case 92:
                    return AppSetting.Status92String;
                case 93:
                    return AppSetting.Status93String;
                case 94:
                    return AppSetting.Status94String;
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// 设备类型描述
        /// </summary>
        /// <param name="deviceType"></param>
        /// <returns></returns>
        public static string DeviceTypeStr(int deviceType)
        {
            // Only the mobile device type gets the mobile label; every other value, including
            // unknown ones, is shown as a computer.
            switch (deviceType)
            {
                case (int)MelrorixEnum.DeviceType.MobileDevice:
                    return "移动";
                default:
                    return "计算机";
            }
        }

        /// <summary>
        /// 补全皇冠四小行数据
        /// </summary>
        /// <param name="crownCommonKey"></param>
        /// <returns></returns>
        public static MCrownCommonKey CompleteChainAndPic(MCrownCommonKey crownCommonKey)
        {
            // Null is returned as is; otherwise the same object is changed in place and returned.
            if (crownCommonKey == null)
            {
                return crownCommonKey;
            }

            if (crownCommonKey.SubchainList == null)
            {
                crownCommonKey.SubchainList = new List<MCrownCommonKeySubchain>();
            }

            // Maps each expected rank to whether a row with it already exists. The expected ranks
            // are PC_CHAIN_COUNT consecutive values starting at PC_ROW1_TITLE, e.g. a count of 3
            // would give PC_ROW1_TITLE, +1 and +2.
            Dictionary<int, bool> rankDic = new Dictionary<int, bool>();

            for (int i = 0; i < MCrownCommonKey.PC_CHAIN_COUNT; i++)
            {
                rankDic.Add(i + (int)CrownCommonKeySubchainRank.PC_ROW1_TITLE, false);
            }

            foreach (MCrownCommonKeySubchain row in crownCommonKey.SubchainList)
            {
                int rank = (int)row.Rank;
                // Rows whose rank is outside the expected range are kept but ignored here;
                // duplicate ranks just mark the same key twice and are not removed.
                if (rankDic.ContainsKey(rank))
                {
                    rankDic[rank] = true;
                }
            }

            // Every missing rank gets an empty-named, empty-URL row tied to the same
            // Extraideauuid, so later code finds a row at each expected rank.
            foreach (KeyValuePair<int, bool> item in rankDic)
            {
                if (item.Value == false)
                {
                    MCrownCommonKeySubchain temp = new MCrownCommonKeySubchain()
                    {
                        Extraideauuid = crownCommonKey.Extraideauuid,
                        Rank = (CrownCommonKeySubchainRank)item.Key,
                        Name = "",
                        Url = ""
                    };
                    crownCommonKey.SubchainList.Add(temp);
                }
            }
            // Orders rows by ascending rank so the placeholders appended at the end move to their
            // slots; List.Sort is not stable, so rows sharing a rank may swap.
            crownCommonKey.SubchainList.Sort((x, y) => { return (int)x.Rank - (int)y.Rank; });

            // Only a null picture list gets a placeholder picture; an existing empty list stays
            // empty.
            if (crownCommonKey.PicList == null)
            {
                crownCommonKey.PicList = new List<MCrownCommonKeyPic>();
                MCrownCommonKeyPic temp = new MCrownCommonKeyPic()
                {
                    Extraideauuid = crownCommonKey.Extraideauuid,
                    Pic = "",
                    PicUrl = "",
                    PicCdnUrl=""
                };
                crownCommonKey.PicList.Add(temp);
            }
            return crownCommonKey;
        }

        /// <summary>
        /// 校验皇冠关键字
        /// </summary>
        /// <param name="crownKeyword"></param>
        /// <param name="domainUrls"></param>
        /// <returns></returns>
        public static MelrorixEnum.ErrorCode Validate(MCrownCommonKey crownKeyword, string[] domainUrls)
        {
            // Full validation is the ValidateType.All path of the overload below.
            return Validate(crownKeyword, domainUrls, ValidateType.All);
        }

        public static void GetTag(MCrownCommonKey pcCrownCommonKey)
        {
            // New and Deleted records keep their tag; for other records the tag is recomputed from
            // the column change tags.
            if (pcCrownCommonKey.Tag != MelrorixEnum.OnlineType.New && pcCrownCommonKey.Tag != MelrorixEnum.OnlineType.Deleted)
            {
                bool isChanged = false;
                // A changed pause state is enough to mark the record Modified and stop.
                if (pcCrownCommonKey.PauseTag == MelrorixEnum.ColumnState.Modified)
                {
                    pcCrownCommonKey.Tag = MelrorixEnum.OnlineType.Modified;
                    isChanged = true;
                    return;
                }

                // SubchainList must be non-null here. The return inside this lambda ends only the
                // callback for the current row, so every row is visited and GetTag goes on;
                // isChanged carries a hit down to the final assignment.
                pcCrownCommonKey.SubchainList.ForEach(r =>
                {
                    if (r.UrlTag == MelrorixEnum.ColumnState.Modified || r.NameTag == MelrorixEnum.ColumnState.Modified)
                    {
                        pcCrownCommonKey.Tag = MelrorixEnum.OnlineType.Modified;
                        isChanged = true;
                        return;
                    }
                });

                // Only the first picture's tags are checked, and a null or empty list is skipped.
                if (pcCrownCommonKey.PicList != null && pcCrownCommonKey.PicList.Count > 0)
                {
                    if (pcCrownCommonKey.PicList[0].PicUrlTag == MelrorixEnum.ColumnState.Modified || pcCrownCommonKey.PicList[0].PicTag == MelrorixEnum.ColumnState.Modified)
                    {
                        pcCrownCommonKey.Tag = MelrorixEnum.OnlineType.Modified;
                        isChanged = true;
                        return;
                    }
                }

                // Reached when no pause or picture change returned early; isChanged is true here
                // only if a subchain row was modified.
                if (isChanged)
                {
                    pcCrownCommonKey.Tag = MelrorixEnum.OnlineType.Modified;
                }
                else
                {
                    pcCrownCommonKey.Tag = MelrorixEnum.OnlineType.Default;
                }
            }
        }

        /// <summary>
        /// 验证四小行名称
        /// </summary>
        /// <param name="subchains"></param>
        /// <returns></returns>
        private static MelrorixEnum.ErrorCode ValidateRowName(List<MCrownCommonKeySubchain> subchains)
        {
            // Checks the title rows in three passes, each returning at once with its own code:
            // empty names, names under 4 bytes, then names shared by several rows. The list is
            // still empty between passes because a non-empty pass returns, so it can be reused.
            List<string> errDisplayName = new List<string>();
            subchains.ForEach(r =>
            {
                if (string.IsNullOrEmpty(r.Name))
                {
                    errDisplayName.Add(MCrownCommonKeySubchain.GetRankDes(r.Rank));
                }
            });

            if (errDisplayName.Count > 0)
            {
                errDetail = string.Join(",", errDisplayName.ToArray());
                return MelrorixEnum.ErrorCode.CrownCommonKeyword_ChainNameIsEmpty;
            }

            subchains.ForEach(r =>
            {
                // Length is counted in bytes of Encoding.Default, not in characters, so the result
                // depends on the process's default encoding; e.g. "abc" is 3 bytes in any
                // ASCII-compatible encoding and is rejected, while "abcd" passes.
                int length = System.Text.Encoding.Default.GetByteCount(r.Name);
                if (length < 4)
                {
                    errDisplayName.Add(MCrownCommonKeySubchain.GetRankDes(r.Rank));
                }
            });


            if (errDisplayName.Count > 0)
            {
                errDetail = string.Join(",", errDisplayName.ToArray());
                return MelrorixEnum.ErrorCode.CrownCommonKeyword_ChainNameBytesIsLess4;
            }

            // Groups ranks by exact name; the default string comparer is ordinal and
            // case-sensitive, so "Ab" and "ab" are not duplicates.
            Dictionary<string, List<CrownCommonKeySubchainRank>> dic = new Dictionary<string, List<CrownCommonKeySubchainRank>>();
            foreach (MCrownCommonKeySubchain item in subchains)
            {
                if (!dic.ContainsKey(item.Name))
                {
                    dic.Add(item.Name, new List<CrownCommonKeySubchainRank>() { item.Rank });
                }
                else
                {
                    dic[item.Name].Add(item.Rank);
                }
            }

            foreach (KeyValuePair<string, List<CrownCommonKeySubchainRank>> item in dic)
            {
                // Every rank of a repeated name is listed, e.g. three rows with the same name add
                // three entries.
                if (item.Value.Count > 1)
                {
                    foreach (CrownCommonKeySubchainRank rank in item.Value)
                    {
                        errDisplayName.Add(MCrownCommonKeySubchain.GetRankDes(rank));
                    }
                }
            }

            if (errDisplayName.Count > 0)
            {
                errDetail = string.Join(",", errDisplayName.ToArray());
                return MelrorixEnum.ErrorCode.CrownCommonKeyword_ChainNameRepeat;
            }

            return MelrorixEnum.ErrorCode.Success;
        }

        /// <summary>
        /// 验证四小行
        /// </summary>
        /// <param name="dicCrownCommonKeySubchains"></param>
        /// <param name="domainUrls"></param>
        /// <returns></returns>
        private static MelrorixEnum.ErrorCode ValidateSubchain(Dictionary<MCrownCommonKeySubchain, List<MCrownCommonKeySubchain>> dicCrownCommonKeySubchains, string[] domainUrls)
        {
            // Each key is a title row and its value the subchain rows under that title. A group
            // with no rows fails before anything else.
            foreach (KeyValuePair<MCrownCommonKeySubchain, List<MCrownCommonKeySubchain>> item in dicCrownCommonKeySubchains)
            {
                if (item.Value == null || item.Value.Count == 0)
                {
                    return MelrorixEnum.ErrorCode.CrownCommonKeyword_ChainRowCount;
                }
            }

            List<string> errTitleDisplayName = new List<string>();
            List<string> errUrlDisplayName = new List<string>();
            foreach (KeyValuePair<MCrownCommonKeySubchain, List<MCrownCommonKeySubchain>> item in dicCrownCommonKeySubchains)
            {
                // Sorting is in place; Validate passes lists built with ToList, so the record's
                // own SubchainList keeps its order. Index 0 is then the lowest rank of the group.
                item.Value.Sort((x, y) => { return x.Rank.CompareTo(y.Rank); });
                for (int i = 0; i < item.Value.Count; i++)
                {
                    MCrownCommonKeySubchain row = item.Value[i];
                    // The first three rows of each group by rank are required and need both a name
                    // and a URL; name problems across all groups are reported before URL problems.
                    if (i < 3)
                    {
                        //标题为空
                        if (string.IsNullOrEmpty(row.Name))
                        {
                            errTitleDisplayName.Add(MCrownCommonKeySubchain.GetRankDes(row.Rank));
                        }

                        //URL为空
                        if (string.IsNullOrEmpty(row.Url))
                        {
                            errUrlDisplayName.Add(MCrownCommonKeySubchain.GetRankDes(row.Rank));
                        }
                    }
                }
            }

            if (errTitleDisplayName.Count > 0)
            {
                errDetail = string.Join(",", errTitleDisplayName.ToArray());
                return MelrorixEnum.ErrorCode.CrownCommonKeyword_ChainRow1NameIsEmpty;
            }

            if (errUrlDisplayName.Count > 0)
            {
                errDetail = string.Join(",", errUrlDisplayName.ToArray());
                return MelrorixEnum.ErrorCode.CrownCommonKeyword_ChainRow1UrlIsEmpty;
            }

            //验证总字节
            foreach (KeyValuePair<MCrownCommonKeySubchain, List<MCrownCommonKeySubchain>> item in dicCrownCommonKeySubchains)
            {
                // Title name bytes plus all subchain name bytes in the group must lie between the
                // two CpcConstants bounds inclusive; the first group out of range stops
                // validation.
                int totalBytes = 0;
                string title1 = item.Key.Name;
                foreach (MCrownCommonKeySubchain row in item.Value)
                {
                    totalBytes += System.Text.Encoding.Default.GetByteCount(row.Name);
                }
                totalBytes += System.Text.Encoding.Default.GetByteCount(title1);
                if (totalBytes < CpcConstants.PC_CROWN_COMMON_KEYWORD_MIN_TOTAL_BYTECOUNT || totalBytes > CpcConstants.PC_CROWN_COMMON_KEYWORD_MAX_TOTAL_BYTECOUNT)
                {
                    // The row number is the character at index 3 of the title's rank name parsed
                    // as an integer, so that character must be a digit or int.Parse throws.
                    errPosition = int.Parse(MCrownCommonKeySubchain.GetRankName(item.Key.Rank)[3].ToString());
                    return MelrorixEnum.ErrorCode.CrownCommonKeyword_ChaintlenError;
                }
            }

            foreach (KeyValuePair<MCrownCommonKeySubchain, List<MCrownCommonKeySubchain>> item in dicCrownCommonKeySubchains)
            {
                bool hasName = false;
                // Rows at indices 3 to 7 are optional but must be filled without gaps. Scanning
                // downwards, once a named row is seen, an empty row below it flags the empty rows
                // from index 3 up to that point. E.g. with index 4 named and index 3 empty, i=4
                // sets hasName and i=3 adds the rank of index 3. Rows past index 7 are not
                // examined.
                for (int i = 7; i >= 3; i--)
                {
                    if (item.Value.Count > i)
                    {
                        if (!string.IsNullOrEmpty(item.Value[i].Name))
                        {
                            hasName = true;
                        }
                        else if (hasName)
                        {
                            for (int j = 3; j <= i; j++)
                            {
                                if (string.IsNullOrEmpty(item.Value[j].Name))
                                {
                                    errTitleDisplayName.Add(MCrownCommonKeySubchain.GetRankDes(item.Value[j].Rank));
                                }
                            }
                        }
                    }
                }

            }
            // The list was empty when the gap scan began, because a non-empty list returned
            // earlier, so only gap entries are reported here.
            if (errTitleDisplayName.Count > 0)
            {
                errDetail = string.Join(",", errTitleDisplayName.ToArray());
                return MelrorixEnum.ErrorCode.CrownCommonKeyword_ChainRowNotFill;
            }

            //标题重复，不允许
            foreach (KeyValuePair<MCrownCommonKeySubchain, List<MCrownCommonKeySubchain>> item in dicCrownCommonKeySubchains)
            {
                // Duplicate names inside one group are caught by comparing distinct non-empty
                // names with the count of non-empty rows; e.g. names "a","b","a","" give 2
                // distinct against 3 rows. The title's own name is not part of this comparison.
                List<string> nameList = item.Value.Where(r => { return !string.IsNullOrEmpty(r.Name); }).Select<MCrownCommonKeySubchain, string>(r => { return r.Name; }).Distinct().ToList();
                int no = item.Value.Where(r => { return string.IsNullOrEmpty(r.Name); }).Count();

                if (nameList.Count != item.Value.Count - no)
                {
                    return MelrorixEnum.ErrorCode.CrownCommonKeyword_ChainNotAllowed;
                }
            }

            //标题或Url为空
            List<string> errItemRowName = new List<string>();
            List<string> errItemRowUrl = new List<string>();
            // Partly filled rows are checked next. A name without a URL goes to errItemRowName, a
            // URL without a name to errItemRowUrl, and a row with both whose URL fails
            // MyTools.ValidateDomains against domainUrls goes to errTitleDisplayName, which is
            // empty again here. Rows with neither are skipped.
            foreach (KeyValuePair<MCrownCommonKeySubchain, List<MCrownCommonKeySubchain>> item in dicCrownCommonKeySubchains)
            {
                foreach (MCrownCommonKeySubchain row in item.Value)
                {
                    if (!string.IsNullOrEmpty(row.Name) || !string.IsNullOrEmpty(row.Url))
                    {
                        if (!string.IsNullOrEmpty(row.Name))
                        {
                            if (string.IsNullOrEmpty(row.Url))
                            {
                                errItemRowName.Add(MCrownCommonKeySubchain.GetRankDes(row.Rank));
                            }
                            else
                            {
                                if (!MyTools.ValidateDomains(domainUrls, row.Url, false))
                                {
                                    errTitleDisplayName.Add(MCrownCommonKeySubchain.GetRankDes(row.Rank));
                                }
                            }
                        }
                        else
                        {
                            errItemRowUrl.Add(MCrownCommonKeySubchain.GetRankDes(row.Rank));
                        }
                    }
                }
            }

            // The three lists are reported in fixed order: names lacking a URL (with
            // ChainNameIsEmpty), then URLs lacking a name, then URLs failing the domain check.
            if (errItemRowName.Count > 0)
            {
                errDetail = string.Join(",", errItemRowName.ToArray());
                return MelrorixEnum.ErrorCode.CrownCommonKeyword_ChainNameIsEmpty;
            }

            if (errItemRowUrl.Count > 0)
            {
                errDetail = string.Join(",", errItemRowUrl.ToArray());
                return MelrorixEnum.ErrorCode.CrownCommonKeyword_ChainUrlIsEmpty;
            }

            if (errTitleDisplayName.Count > 0)
            {
                errDetail = string.Join(",", errTitleDisplayName.ToArray());
                return MelrorixEnum.ErrorCode.CrownCommonKeyword_ChainUrlInvalid;
            }

            return MelrorixEnum.ErrorCode.Success;
        }

        /// <summary>
        /// 验证图片
        /// </summary>
        /// <param name="pic"></param>
        /// <param name="domainUrls"></param>
        /// <returns></returns>
        private static MelrorixEnum.ErrorCode ValidatePics(MCrownCommonKeyPic pic, string[] domainUrls)
        {
            // Checks stop at the first problem: missing picture, then missing link URL, then a
            // link failing the domain check.
            if (pic == null || string.IsNullOrEmpty(pic.Pic))
            {
                return MelrorixEnum.ErrorCode.CrownCommonKeyword_PicIsEmpty;
            }
            if (string.IsNullOrEmpty(pic.PicUrl))
            {
                return MelrorixEnum.ErrorCode.CrownCommonKeyword_PicUrlIsEmpty;
            }

            if (!MyTools.ValidateDomains(domainUrls, pic.PicUrl, false))
            {
                return MelrorixEnum.ErrorCode.CrownCommonKeyword_PicUrlInvalid;
            }

            return MelrorixEnum.ErrorCode.Success;
        }

        /// <summary>
        /// 部分校验皇冠关键字
        /// </summary>
        /// <param name="crownKeyword"></param>
        /// <param name="domainUrls"></param>
        /// <returns></returns>
        public static MelrorixEnum.ErrorCode Validate(MCrownCommonKey crownKeyword, string[] domainUrls, ValidateType validateType)
        {
            // Cleared so text from an earlier failure is not read alongside this call's result.
            errDetail = string.Empty;
            List<MCrownCommonKeySubchain> chainList = new List<MCrownCommonKeySubchain>();
            List<MCrownCommonKeySubchain> rowTopList = new List<MCrownCommonKeySubchain>();
            List<MCrownCommonKeySubchain> leftList = new List<MCrownCommonKeySubchain>();
            List<MCrownCommonKeySubchain> rightList = new List<MCrownCommonKeySubchain>();
            List<MCrownCommonKeySubchain> rowBottomList = new List<MCrownCommonKeySubchain>();

            // Title rows are picked by IsPCRowName; SubchainList must be non-null or Where throws.
            chainList = crownKeyword.SubchainList.Where(r => { return MCrownCommonKeySubchain.IsPCRowName(r.Rank); }).ToList();
            // Only the subchain groups this validateType needs are filtered; All and Pic fall to
            // default and fill all four, though Pic never uses them.
            switch (validateType)
            {
                case ValidateType.Row1:
                    rowTopList = crownKeyword.SubchainList.Where(r => { return MCrownCommonKeySubchain.IsPCRow1Subchain(r.Rank); }).ToList();
                    break;
                case ValidateType.Row2:
                    leftList = crownKeyword.SubchainList.Where(r => { return MCrownCommonKeySubchain.IsPCRow2Subchain(r.Rank); }).ToList();
                    break;
                case ValidateType.Row3:
                    rightList = crownKeyword.SubchainList.Where(r => { return MCrownCommonKeySubchain.IsPCRow3Subchain(r.Rank); }).ToList();
                    break;
                case ValidateType.Row4:
                    rowBottomList = crownKeyword.SubchainList.Where(r => { return MCrownCommonKeySubchain.IsPCRow4Subchain(r.Rank); }).ToList();
                    break;
                default:
                    rowTopList = crownKeyword.SubchainList.Where(r => { return MCrownCommonKeySubchain.IsPCRow1Subchain(r.Rank); }).ToList();
                    leftList = crownKeyword.SubchainList.Where(r => { return MCrownCommonKeySubchain.IsPCRow2Subchain(r.Rank); }).ToList();
                    rightList = crownKeyword.SubchainList.Where(r => { return MCrownCommonKeySubchain.IsPCRow3Subchain(r.Rank); }).ToList();
                    rowBottomList = crownKeyword.SubchainList.Where(r => { return MCrownCommonKeySubchain.IsPCRow4Subchain(r.Rank); }).ToList();
                    break;
            }

            // Every type except Pic validates rows, and the title names of all rows are checked
            // even when only one row is requested.
            if (validateType == ValidateType.All || validateType == ValidateType.Row1 || validateType == ValidateType.Row2 || validateType == ValidateType.Row3 || validateType == ValidateType.Row4)
            {
                MelrorixEnum.ErrorCode ret = ValidateRowName(chainList);
                if (ret != MelrorixEnum.ErrorCode.Success)
                {
                    return ret;
                }

                Dictionary<MCrownCommonKeySubchain, List<MCrownCommonKeySubchain>> dicCrownCommonKeySubchains = new Dictionary<MCrownCommonKeySubchain, List<MCrownCommonKeySubchain>>();
                if (validateType == ValidateType.All)
                {
                    dicCrownCommonKeySubchains = new Dictionary<MCrownCommonKeySubchain, List<MCrownCommonKeySubchain>>();
                    // Find returns null when a title rank is absent, and Dictionary.Add throws on
                    // a null key, so each title row needed here must be present.
                    MCrownCommonKeySubchain t1 = chainList.Find(chain => { return chain.Rank == CrownCommonKeySubchainRank.PC_ROW1_TITLE; });
                    dicCrownCommonKeySubchains.Add(t1, rowTopList);

                    MCrownCommonKeySubchain t2 = chainList.Find(chain => { return chain.Rank == CrownCommonKeySubchainRank.PC_ROW2_TITLE; });
                    dicCrownCommonKeySubchains.Add(t2, leftList);

                    MCrownCommonKeySubchain t3 = chainList.Find(chain => { return chain.Rank == CrownCommonKeySubchainRank.PC_ROW3_TITLE; });
                    dicCrownCommonKeySubchains.Add(t3, rightList);

                    MCrownCommonKeySubchain t4 = chainList.Find(chain => { return chain.Rank == CrownCommonKeySubchainRank.PC_ROW4_TITLE; });
                    dicCrownCommonKeySubchains.Add(t4, rowBottomList);

                    ret = ValidateSubchain(dicCrownCommonKeySubchains, domainUrls);
                    if (ret != MelrorixEnum.ErrorCode.Success)
                    {
                        return ret;
                    }
                }

                // Row1 to Row4 each wrap a single title and its group, so ValidateSubchain sees
                // one group and errPosition can only point to that row.
                if (validateType == ValidateType.Row1)
                {
                    MCrownCommonKeySubchain t1 = chainList.Find(chain => { return chain.Rank == CrownCommonKeySubchainRank.PC_ROW1_TITLE; });
                    dicCrownCommonKeySubchains = new Dictionary<MCrownCommonKeySubchain, List<MCrownCommonKeySubchain>>();
                    dicCrownCommonKeySubchains.Add(t1, rowTopList);
                    ret = ValidateSubchain(dicCrownCommonKeySubchains, domainUrls);
                    if (ret != MelrorixEnum.ErrorCode.Success)
                    {
                        return ret;
                    }
                }

                if (validateType == ValidateType.Row2)
                {
                    MCrownCommonKeySubchain t2 = chainList.Find(chain => { return chain.Rank == CrownCommonKeySubchainRank.PC_ROW2_TITLE; });
                    dicCrownCommonKeySubchains = new Dictionary<MCrownCommonKeySubchain, List<MCrownCommonKeySubchain>>();
                    dicCrownCommonKeySubchains.Add(t2, leftList);
                    ret = ValidateSubchain(dicCrownCommonKeySubchains, domainUrls);
                    if (ret != MelrorixEnum.ErrorCode.Success)
                    {
                        return ret;
                    }
                }

                if (validateType == ValidateType.Row3)
                {
                    MCrownCommonKeySubchain t3 = chainList.Find(chain => { return chain.Rank == CrownCommonKeySubchainRank.PC_ROW3_TITLE; });
                    dicCrownCommonKeySubchains = new Dictionary<MCrownCommonKeySubchain, List<MCrownCommonKeySubchain>>();
                    dicCrownCommonKeySubchains.Add(t3, rightList);
                    ret = ValidateSubchain(dicCrownCommonKeySubchains, domainUrls);
                    if (ret != MelrorixEnum.ErrorCode.Success)
                    {
                        return ret;
                    }
                }

                if (validateType == ValidateType.Row4)
                {
                    MCrownCommonKeySubchain t4 = chainList.Find(chain => { return chain.Rank == CrownCommonKeySubchainRank.PC_ROW4_TITLE; });
                    dicCrownCommonKeySubchains = new Dictionary<MCrownCommonKeySubchain, List<MCrownCommonKeySubchain>>();
                    dicCrownCommonKeySubchains.Add(t4, rowBottomList);
                    ret = ValidateSubchain(dicCrownCommonKeySubchains, domainUrls);
                    if (ret != MelrorixEnum.ErrorCode.Success)
                    {
                        return ret;
                    }
                }
            }



            if (validateType == ValidateType.All || validateType == ValidateType.Pic)
            {
                // Only the first picture is validated; a null or empty list passes null, which
                // ValidatePics reports as PicIsEmpty.
                MCrownCommonKeyPic crownKeywordPic = crownKeyword.PicList != null && crownKeyword.PicList.Count > 0 ? crownKeyword.PicList[0] : null;
                MelrorixEnum.ErrorCode ret = ValidatePics(crownKeywordPic, domainUrls);
                if (ret != MelrorixEnum.ErrorCode.Success)
                {
                    return ret;
                }
            }

            return MelrorixEnum.ErrorCode.Success;
        }

        /// <summary>
        /// 校验标识
        /// </summary>
        /// <param name="commonKey"></param>
        /// <returns></returns>
        public static MelrorixEnum.OnlineType ValidateTag(MCrownCommonKey commonKey)
        {
            // Returns a tag instead of writing it, comparing current values with their backups
            // rather than reading column change tags as GetTag does. New and Deleted come back
            // unchanged.
            if (commonKey.Tag == MelrorixEnum.OnlineType.New || commonKey.Tag == MelrorixEnum.OnlineType.Deleted)
            {
                return commonKey.Tag;
            }

            if (commonKey.Pause != commonKey.PauseBackup)
            {
                return MelrorixEnum.OnlineType.Modified;
            }

            // Strings compare by value and null differs from "", e.g. Name "" with NameBackup null
            // counts as Modified. SubchainList must be non-null.
            foreach (MCrownCommonKeySubchain chain in commonKey.SubchainList)
            {
                if (chain.Name != chain.NameBackup)
                {
                    return MelrorixEnum.OnlineType.Modified;
                }
                if (chain.Url != chain.UrlBackup)
                {
                    return MelrorixEnum.OnlineType.Modified;
                }
            }

            // Unlike GetTag, every picture is compared and a null list is allowed.
            if (commonKey.PicList != null)
            {
                foreach (MCrownCommonKeyPic pic in commonKey.PicList)
                {
                    if (pic.Pic != pic.PicBackup)
                    {
                        return MelrorixEnum.OnlineType.Modified;
                    }

                    if (pic.PicUrl != pic.PicUrlBackup)
                    {
                        return MelrorixEnum.OnlineType.Modified;
                    }
                }
            }

            // No difference was found, so the record counts as unchanged.
            return MelrorixEnum.OnlineType.Default;
        }
    }
}
