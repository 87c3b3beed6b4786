/*
 * Static helpers for crown lists. They turn pause flags, online tags, status codes and device
 * types into display strings, pad a list's subchains to a full set sorted by rank, derive the
 * list's online tag, and check subchain names and URLs before saving. The validators sort
 * SubchainList by Rank and then index it as a row-major grid of SUBCHAIN_COUNT_ONE_ROW entries per
 * row, so they rely on every rank being present, which CompleteChain provides. On the first
 * failing check a validator returns that check's ErrorCode. Most checks first write the failing
 * ranks, rows or columns into the shared static errDetail, which is read through ErrorDetail.
 */
using MelrorixEnum = RENNOTIA.Model.MelrorixEnum;
using RENNOTIA.Common;
using RENNOTIA.Model;
using RENNOTIA.Model.Entity;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Melrorix.Language;

namespace RENNOTIA.Bll.ModelService
{
    /// <summary>
    /// Stateless apart from two static fields that every validator in the process shares, so
    /// ErrorDetail reflects whichever validation call failed most recently.
    /// </summary>
    public class PcCrownListValue
    {
        /// <summary>
        /// Holds a comma-joined list of failing rank descriptions, rows ("第n行") or columns ("第n列").
        /// It is only written when a check fails and is never cleared on success, so it is
        /// meaningful only right after a non-Success result.
        /// </summary>
        private static string errDetail = string.Empty;
        /// <summary>
        /// Zero means no position; ErrPosition turns zero into an empty string.
        /// </summary>
        private static int errPosition = 0;

        /// <summary>
        /// 获取暂停或启用的字符串
        /// </summary>
        /// <param name="pause"></param>
        /// <returns></returns>
        public static string PauseStr(bool pause)
        {
            // False maps to the configured "not paused" text and true to the "paused" text; both
            // strings come from AppSetting.
            if (!pause)
            {
                return AppSetting.SuperCrownideaPauseFalseString;
            }
            else
            {
                return AppSetting.SuperCrownideaPauseTrueString;
            }
        }

        /// <summary>
        /// 获取错误的详细信息
        /// </summary>
        public static string ErrorDetail
        {
            get { return errDetail; }
        }

        /// <summary>
        /// 获取错误出现的行列号
        /// </summary>
        public static string ErrPosition
        {
            get
            {
                // Maps the zero default to an empty string so that callers can append the position
                // without showing a "0".
                return errPosition == 0 ? string.Empty : errPosition.ToString();
            }
        }

        /// <summary>
        /// 获取皇冠闪投推广状态描述
        /// </summary>
        /// <param name="tag"></param>
        /// <param name="status"></param>
        /// <returns></returns>
        public static string StatusStr(MelrorixEnum.OnlineType tag, int status)
        {
            // A local tag takes priority, so a local item shows the LocalNew text whatever its
            // status code is.
            if (MelrorixEnum.OnlineType.local == tag)
            {
                return AppSetting.LocalNew;
            }

            // Only codes 95 to 98 have configured names. Any other code, including 0, gives an
            // empty string and no status label.
            switch (status)
            {
                case 95: return AppSetting.Status95String;
                case 96: return AppSetting.Status96String;
                case 97: return AppSetting.Status97String;
                case 98: return AppSetting.Status98String;
                default: return string.Empty;//其他情况不显示状态名称
            }
        }

        /// <summary>
        /// 获取设备的当前文字描述
        /// </summary>
        /// <param name="deviceType"></param>
        /// <returns></returns>
        public static string DeviceTypeStr(int deviceType)
        {
            // Only the Mobile enum value gives "移动"; every other integer, including unknown
            // values, falls back to "计算机".
            if (deviceType == (int)MelrorixEnum.DeviceTypeEnum.Mobile)
                return "移动";
            else return "计算机";
        }

        /// <summary>
        /// 补充未定义的子链
        /// </summary>
        /// <param name="crownList"></param>
        /// <returns></returns>
        public static MCrownList CompleteChain(MCrownList crownList)
        {
            // A null list is passed back unchanged. Otherwise the same instance is modified in
            // place and returned.
            if (crownList == null)
            {
                return crownList;
            }
            if (crownList.SubchainList == null)
            {
                crownList.SubchainList = new List<MCrownListSubchain>();
            }

            // One flag per expected rank, keyed 1 to MOBILE_CHAIN_COUNT, because the ranks are
            // one-based. For example, with existing ranks 1 and 3, every key except 1 and 3 stays
            // false and gets an empty subchain.
            Dictionary<int, bool> dicChains = new Dictionary<int, bool>();
            for (int i = 0; i < MCrownList.MOBILE_CHAIN_COUNT; i++)
            {
                dicChains.Add(i + 1, false);
            }
            // Ranks outside 1..MOBILE_CHAIN_COUNT are ignored here and kept in the list. Duplicate
            // ranks just set the same flag again, so duplicates are kept as well.
            foreach (MCrownListSubchain chain in crownList.SubchainList)
            {
                int s = (int)chain.Rank;
                if (dicChains.ContainsKey(s))
                {
                    dicChains[s] = true;
                }
            }

            // New subchains get empty Name and Url and inherit the parent's Extraideauuid, so they
            // link to this list but count as blank in the validators.
            foreach (var item in dicChains)
            {
                //如果不存在，则补上
                if (!item.Value)
                {
                    MCrownListSubchain c = new MCrownListSubchain
                    {
                        Extraideauuid = crownList.Extraideauuid,
                        Rank = (CrownListSubchainRank)item.Key,
                        Name = "",
                        Url = "",
                    };
                    crownList.SubchainList.Add(c);
                }
            }
            // Ascending Rank order is what the validators' index arithmetic relies on. List.Sort
            // is not stable, so entries that share a rank may end up in any order.
            crownList.SubchainList.Sort((x, y) => { return (int)x.Rank - (int)y.Rank; });

            return crownList;
        }

        /// <summary>
        /// 补充未定义的子链
        /// </summary>
        /// <param name="crownList"></param>
        /// <returns></returns>
        public static CrownList CompleteChain(CrownList crownList)
        {
            if (crownList == null)
            {
                return crownList;
            }
            if (crownList.SubchainList == null)
            {
                crownList.SubchainList = new List<CrownListSubchain>();
            }

            Dictionary<int, bool> dicChains = new Dictionary<int, bool>();
            // Same padding as the MCrownList overload, but for the entity type. The expected rank
            // count still comes from MCrownList.MOBILE_CHAIN_COUNT, and the parent id comes from
            // UUID.
            for (int i = 0; i < MCrownList.MOBILE_CHAIN_COUNT; i++)
            {
                dicChains.Add(i + 1, false);
            }
            foreach (CrownListSubchain chain in crownList.SubchainList)
            {
                int s = (int)chain.Rank;
                if (dicChains.ContainsKey(s))
                {
                    dicChains[s] = true;
                }
            }

            foreach (var item in dicChains)
            {
                //如果不存在，则补上
                if (!item.Value)
                {
                    // Placeholder subchains take the list's UUID as their Extraideauuid, with
                    // empty Name and Url.
                    CrownListSubchain c = new CrownListSubchain
                    {
                        Extraideauuid = crownList.UUID,
                        Rank = (CrownListSubchainRank)item.Key,
                        Name = "",
                        Url = "",
                    };
                    crownList.SubchainList.Add(c);
                }
            }
            crownList.SubchainList.Sort((x, y) => { return (int)x.Rank - (int)y.Rank; });

            return crownList;
        }

        /// <summary>
        /// 计算皇冠闪投标签
        /// </summary>
        /// <param name="crownList"></param>
        public static void GetTag(MCrownList crownList)
        {
            // Local and deleted lists keep their tag; only lists that are already online can move
            // between normal and modified.
            if (crownList.Tag == MelrorixEnum.OnlineType.local ||
                crownList.Tag == MelrorixEnum.OnlineType.deleted)
                return;

            bool isChanged = false;
            // A changed pause column marks the list as modified straight away, and the method
            // returns without looking at the subchains.
            if (crownList.PauseTag == MelrorixEnum.ColumnState.changed)
            {
                crownList.Tag = MelrorixEnum.OnlineType.modified;
                isChanged = true;
                return;
            }
            else
            {
                // The return inside this lambda only ends the callback for the current subchain;
                // ForEach goes on. The result comes from isChanged once the loop has finished.
                crownList.SubchainList.ForEach(r =>
                {
                    if (r.UrlTag == MelrorixEnum.ColumnState.changed ||
                        r.NameTag == MelrorixEnum.ColumnState.changed)
                    {
                        crownList.Tag = MelrorixEnum.OnlineType.modified;
                        isChanged = true;
                        return;
                    }
                });
            }

            // With no change marker found, the tag is reset to normal, which clears any earlier
            // modified tag.
            if (isChanged) crownList.Tag = MelrorixEnum.OnlineType.modified;
            else crownList.Tag = MelrorixEnum.OnlineType.normal;
        }

        /// <summary>
        /// Checks one column, colIndex (one-based), as it is edited. The checks, in order, are:
        /// names present, names at least 3 bytes, a bounded width spread in the column, and then,
        /// when isContainUrl is true, URLs present and on an allowed domain.
        /// </summary>
        public static MelrorixEnum.ErrorCode ValidateSubchain(MCrownList crownList, int colIndex,bool isContainUrl)
        {
            // Sorting by Rank keeps the filtered column in row order and makes
            // SubchainList[(colIndex - 1) + i * SUBCHAIN_COUNT_ONE_ROW] address row i of this
            // column further down.
            crownList.SubchainList.Sort((sc1, sc2) => { return ((int)sc1.Rank) - ((int)sc2.Rank); });
            // Select(r => r) does not change the items, and Where never yields null, so the list
            // is empty when no subchain has this ColIndex; in that case the method returns
            // Success.
            List<MCrownListSubchain> list = crownList.SubchainList.Where(r => r.ColIndex == colIndex).Select(r => r).ToList();
            if (list != null && list.Count > 0)
            {
                //根据URL的有无，确定该次操作对应的索引值

                //一旦调用此方法，则判断关键词列表中在显示的行内，关键词不能为空
                int realRowCount = 0;
                // Scanning from the bottom finds the last row holding a name or URL. Rows below it
                // are treated as unused. For example, with rows 1 to 3 filled and rows 4 to 6
                // blank, realRowCount is 3.
                for (int i = list.Count - 1; i >= 0; i--)
                {
                    if (!string.IsNullOrEmpty(list[i].Name) || !string.IsNullOrEmpty(list[i].Url))
                    {
                        realRowCount = i + 1;
                        break;
                    }
                }

                //(0)关键词不能为空
                List<string> ranks = new List<string>();
                // Inside the used rows, any blank name is an error, even when a lower row is
                // filled. Blank rows below realRowCount are not checked.
                for (int i = 0; i < realRowCount; i++)
                {
                    if (string.IsNullOrEmpty(list[i].Name))
                    {
                        ranks.Add(MCrownListSubchain.GetRankDes(list[i].Rank));
                    }
                }
                if (ranks.Count > 0)
                {
                    errDetail = string.Join(",", ranks.ToArray());
                    return MelrorixEnum.ErrorCode.SuperCrownideaValidateColNullError;
                }


                //（1）验证当前操作的列的关键词，不能是1个汉字
                ranks = new List<string>();
                for (int i = 0; i < realRowCount; i++)
                {
                    // Byte counts come from Encoding.Default, so the limit depends on the
                    // runtime's default encoding. A name of 2 bytes fails here, and one of 3 bytes
                    // passes.
                    if (Encoding.Default.GetByteCount(list[i].Name) < 3)
                    {
                        ranks.Add(MCrownListSubchain.GetRankDes(list[i].Rank));
                    }
                }
                if (ranks.Count > 0)
                {
                    errDetail = string.Join(",", ranks.ToArray());
                    return MelrorixEnum.ErrorCode.SuperCrownideaValidateTwowordError;
                }

                //（2）验证名称的宽度要统一，最宽的是最窄的两倍
                int minWidth = Encoding.Default.GetByteCount(crownList.SubchainList[colIndex - 1].Name);
                int maxWidth = Encoding.Default.GetByteCount(crownList.SubchainList[colIndex - 1].Name);

                // Row 0 seeds both min and max, and later rows with empty names are skipped. Rows
                // are counted up to crownList.RowCount, not realRowCount, so the whole grid's
                // column is compared.
                for (int i = 1; i < crownList.RowCount; i++)
                {
                    MCrownListSubchain chain = crownList.SubchainList[(colIndex - 1) + i * MCrownListSubchain.SUBCHAIN_COUNT_ONE_ROW];
                    if (!string.IsNullOrEmpty(chain.Name))
                    {
                        int width = Encoding.Default.GetByteCount(chain.Name);
                        if (minWidth > width) minWidth = width;
                        if (maxWidth < width) maxWidth = width;
                    }
                }

                // Fails when the widest name is more than twice the narrowest. For example, a
                // minimum of 4 and a maximum of 9 fails (8 < 9), while a maximum of 8 passes. The
                // ranks list is still empty from the check above, so the column label is its only
                // entry.
                if (minWidth * 2 < maxWidth)
                {
                    ranks.Add(string.Format("第{0}列", colIndex));
                }
                if (ranks != null && ranks.Count > 0)
                {
                    errDetail = string.Join(",", ranks.ToArray());
                    return MelrorixEnum.ErrorCode.SuperCrownideaValidateWidthgapError;
                }

                // The URL checks apply only when the caller marks this column as carrying links.
                // They filter on RowIndex <= realRowCount.
                if (isContainUrl)
                {
                    //（3）URL不能为空
                    ranks = list.Where(sc => (sc.RowIndex <= realRowCount) && string.IsNullOrEmpty(sc.Url)).Select(r => MCrownListSubchain.GetRankDes(r.Rank)).ToList();
                    if (ranks != null && ranks.Count > 0)
                    {
                        errDetail = string.Join(",", ranks.ToArray());
                        return MelrorixEnum.ErrorCode.SuperCrownideaValidateUrlNullError;
                    }

                    //（4）URL的域名必须是当前账号下域名列表中的一个
                    ranks = list.Where(r =>
                        r.RowIndex <= realRowCount && !MyTools.ValidateDomains(BCommon.GetExtDomainUrls(BAccount.CurrentAccount.domains, true), r.Url)).Select(r => MCrownListSubchain.GetRankDes(r.Rank)).ToList();
                    // The allowed domains are rebuilt from the current account's domains for each
                    // subchain tested, and each URL is checked against them by
                    // MyTools.ValidateDomains.
                    if (ranks != null && ranks.Count > 0)
                    {
                        errDetail = string.Join(",", ranks.ToArray());
                        return MelrorixEnum.ErrorCode.SuperCrownideaValidateDomainError;
                    }
                }
            }
            return MelrorixEnum.ErrorCode.Success;
        }

        /// <summary>
        /// 新增列的预校验方法：1、关键词不能为空且不能是1个汉字2、每行总字节数在40~60之间3、关键词每列宽度统一4、带URL的列URL不能为空且域名合法
        /// </summary>
        /// <param name="crownList"></param>
        /// <param name="domainUrls"></param>
        /// <returns></returns>
        public static MelrorixEnum.ErrorCode PreValidate(MCrownList crownList, string[] domainUrls, bool[] isContainUrl)
        {
            //relative操作前将子链进行排序
            crownList.SubchainList.Sort((sc1, sc2) => { return ((int)sc1.Rank) - ((int)sc2.Rank); });

            //（1）关键词都要有值
            List<string> ranks = new List<string>();
            // Checks at least PC_MIN_NEED_ROW_COUNT rows and PC_MIN_NEED_COL_COUNT columns, even
            // when the list reports fewer. The flat index i * SUBCHAIN_COUNT_ONE_ROW + j must
            // exist, or the indexer throws ArgumentOutOfRangeException.
            for (int i = 0; i < Math.Max(crownList.RowCount, MCrownList.PC_MIN_NEED_ROW_COUNT); i++)
            {
                for (int j = 0; j < Math.Max(crownList.ColCount, MCrownList.PC_MIN_NEED_COL_COUNT); j++)
                {
                    if (string.IsNullOrEmpty(crownList.SubchainList[i * MCrownListSubchain.SUBCHAIN_COUNT_ONE_ROW + j].Name))
                    {
                        ranks.Add(MCrownListSubchain.GetRankDes(crownList.SubchainList[i * MCrownListSubchain.SUBCHAIN_COUNT_ONE_ROW + j].Rank));
                    }
                }
            }
            if (ranks.Count > 0)
            {
                errDetail = string.Join(",", ranks.ToArray());
                return MelrorixEnum.ErrorCode.SuperCrownideaValidateColNullError;
            }

            //（2）验证关键词，不能是1个汉字
            ranks = new List<string>();
            for (int i = 0; i < Math.Max(crownList.RowCount, MCrownList.PC_MIN_NEED_ROW_COUNT); i++)
            {
                for (int j = 0; j < Math.Max(crownList.ColCount, MCrownList.PC_MIN_NEED_COL_COUNT); j++)
                {
                    // Uses the same 3-byte minimum as ValidateSubchain, applied to every cell of
                    // the grid that was checked above.
                    if (Encoding.Default.GetByteCount(crownList.SubchainList[i * MCrownListSubchain.SUBCHAIN_COUNT_ONE_ROW + j].Name) < 3)
                    {
                        ranks.Add(MCrownListSubchain.GetRankDes(crownList.SubchainList[i * MCrownListSubchain.SUBCHAIN_COUNT_ONE_ROW + j].Rank));
                    }
                }
            }
            if (ranks.Count > 0)
            {
                errDetail = string.Join(",", ranks.ToArray());
                return MelrorixEnum.ErrorCode.SuperCrownideaValidateTwowordError;
            }

            //（3）总字节数必须在40~60之间
            ranks = new List<string>();
            // Rows here are one-based RowIndex values, and only rows up to RowCount are summed.
            // For example, names of 12, 14 and 16 bytes give 42, which passes; three names of 10
            // bytes give 30, which fails.
            for (int i = 1; i <= crownList.RowCount; i++)
            {
                int totalByteCounts = 0;
                // Every subchain with this RowIndex counts, including columns beyond ColCount,
                // because the filter uses RowIndex alone.
                foreach (MCrownListSubchain item in crownList.SubchainList.FindAll(r => { return r.RowIndex == i; }))
                {
                    totalByteCounts = totalByteCounts + Encoding.Default.GetByteCount(item.Name);
                }
                // Both 40 and 60 are allowed; only totals outside that inclusive range add the row
                // label "第n行".
                if (totalByteCounts < 40 || totalByteCounts > 60)
                {
                    ranks.Add(string.Format("第{0}行", i));
                }
            }


            if (ranks.Count > 0)
            {
                errDetail = string.Join(",", ranks.ToArray());
                return MelrorixEnum.ErrorCode.TotalByteCountLimitError;
            }


            //（4）验证名称的宽度要统一，最宽的是最窄的两倍
            for (int j = 0; j < crownList.ColCount; j++)
            {
                // Column j of row 0 sits at flat index j, because rows are laid out
                // SUBCHAIN_COUNT_ONE_ROW entries apart after the Rank sort.
                int minWidth = Encoding.Default.GetByteCount(crownList.SubchainList[j].Name);
                int maxWidth = Encoding.Default.GetByteCount(crownList.SubchainList[j].Name);

                // Rows with empty names do not move min or max, but row 0 seeds them even when it
                // is empty, which would give a minimum of 0.
                for (int i = 1; i < crownList.RowCount; i++)
                {
                    MCrownListSubchain chain = crownList.SubchainList[j + i * MCrownListSubchain.SUBCHAIN_COUNT_ONE_ROW];
                    if (!string.IsNullOrEmpty(chain.Name))
                    {
                        int width = Encoding.Default.GetByteCount(chain.Name);
                        if (minWidth > width) minWidth = width;
                        if (maxWidth < width) maxWidth = width;
                    }
                }

                // All failing columns are collected before returning, so errDetail can list
                // several columns, such as "第1列,第3列".
                if (minWidth * 2 < maxWidth)
                {
                    ranks.Add(string.Format("第{0}列", j + 1));
                }
            }
            if (ranks != null && ranks.Count > 0)
            {
                errDetail = string.Join(",", ranks.ToArray());
                return MelrorixEnum.ErrorCode.SuperCrownideaValidateWidthgapError;
            }

            //（5）URL不能为空
            for (int i = 0; i < crownList.ColCount; i++)
            {
                // isContainUrl is indexed by zero-based column and must hold at least ColCount
                // entries. The first column with a missing URL ends the method.
                if (isContainUrl[i])
                {
                    ranks = crownList.SubchainList.Where(r => r.RowIndex <= crownList.RowCount && r.ColIndex == i + 1 && string.IsNullOrEmpty(r.Url)).Select(r => MCrownListSubchain.GetRankDes(r.Rank)).ToList();
                    if (ranks != null && ranks.Count > 0)
                    {
                        errDetail = string.Join(",", ranks.ToArray());
                        return MelrorixEnum.ErrorCode.SuperCrownideaValidateUrlNullError;
                    }
                }
            }


            //（6）URL的域名必须是当前账号下域名列表中的一个
            for (int i = 0; i < crownList.ColCount; i++)
            {
                // Runs only after every flagged column has passed the empty-URL check above, so an
                // empty URL is reported as missing rather than as a bad domain.
                if (isContainUrl[i])
                {
                    ranks = crownList.SubchainList.Where(r =>
                        r.RowIndex <= crownList.RowCount && r.ColIndex == i + 1 && !MyTools.ValidateDomains(BCommon.GetExtDomainUrls(BAccount.CurrentAccount.domains, true), r.Url)).Select(r => MCrownListSubchain.GetRankDes(r.Rank)).ToList();
                    if (ranks != null && ranks.Count > 0)
                    {
                        errDetail = string.Join(",", ranks.ToArray());
                        return MelrorixEnum.ErrorCode.SuperCrownideaValidateDomainError;
                    }
                }
            }

            // Success means every check passed. errDetail keeps whatever an earlier failed call
            // left there.
            return MelrorixEnum.ErrorCode.Success;
        }

        /// <summary>
        /// 验证皇冠上下文的合法性
        /// 由于PC版字节总数限制，仅在保存时进行验证
        /// </summary>
        /// <param name="crownList"></param>
        /// <returns></returns>
        public static MelrorixEnum.ErrorCode Validate(MCrownList crownList, string[] domainUrls)
        {
            //relative操作前将子链进行排序
            crownList.SubchainList.Sort((sc1, sc2) => { return ((int)sc1.Rank) - ((int)sc2.Rank); });

            //（1）关键词都要有值
            List<string> ranks = new List<string>();
            // Uses the same grid walk as PreValidate, so the list must again hold every index up
            // to the larger of the actual and minimum row and column counts.
            for (int i = 0; i < Math.Max(crownList.RowCount, MCrownList.PC_MIN_NEED_ROW_COUNT); i++)
            {
                for (int j = 0; j < Math.Max(crownList.ColCount, MCrownList.PC_MIN_NEED_COL_COUNT); j++)
                {
                    if (string.IsNullOrEmpty(crownList.SubchainList[i * MCrownListSubchain.SUBCHAIN_COUNT_ONE_ROW + j].Name))
                    {
                        ranks.Add(MCrownListSubchain.GetRankDes(crownList.SubchainList[i * MCrownListSubchain.SUBCHAIN_COUNT_ONE_ROW + j].Rank));
                    }
                }
            }
            if (ranks.Count > 0)
            {
                errDetail = string.Join(",", ranks.ToArray());
                return MelrorixEnum.ErrorCode.SuperCrownideaValidateColNullError;
            }

            //（2）验证关键词，不能是1个汉字
            ranks = new List<string>();
            for (int i = 0; i < Math.Max(crownList.RowCount, MCrownList.PC_MIN_NEED_ROW_COUNT); i++)
            {
                for (int j = 0; j < Math.Max(crownList.ColCount, MCrownList.PC_MIN_NEED_COL_COUNT); j++)
                {
                    // A name shorter than 3 bytes under Encoding.Default fails here, just as in
                    // PreValidate.
                    if (Encoding.Default.GetByteCount(crownList.SubchainList[i * MCrownListSubchain.SUBCHAIN_COUNT_ONE_ROW + j].Name) < 3)
                    {
                        ranks.Add(MCrownListSubchain.GetRankDes(crownList.SubchainList[i * MCrownListSubchain.SUBCHAIN_COUNT_ONE_ROW + j].Rank));
                    }
                }
            }
            if (ranks.Count > 0)
            {
                errDetail = string.Join(",", ranks.ToArray());
                return MelrorixEnum.ErrorCode.SuperCrownideaValidateTwowordError;
            }

            //（3）总字节数必须在40~60之间
            ranks = new List<string>();
            // Uses the same inclusive 40 to 60 byte total per row as PreValidate. It is checked at
            // save time because each row's total only settles once all columns are filled.
            for (int i = 1; i <= crownList.RowCount; i++)
            {
                int totalByteCounts = 0;
                foreach (MCrownListSubchain item in crownList.SubchainList.FindAll(r => { return r.RowIndex == i; }))
                {
                    totalByteCounts = totalByteCounts + Encoding.Default.GetByteCount(item.Name);
                }
                if (totalByteCounts < 40 || totalByteCounts > 60)
                {
                    ranks.Add(string.Format("第{0}行", i));
                }
            }


            if (ranks.Count > 0)
            {
                errDetail = string.Join(",", ranks.ToArray());
                return MelrorixEnum.ErrorCode.TotalByteCountLimitError;
            }


            //（4）验证名称的宽度要统一，最宽的是最窄的两倍
            for (int j = 0; j < crownList.ColCount; j++)
            {
                // Column widths are compared in the same way as in PreValidate; only the first
                // ColCount columns are checked.
                int minWidth = Encoding.Default.GetByteCount(crownList.SubchainList[j].Name);
                int maxWidth = Encoding.Default.GetByteCount(crownList.SubchainList[j].Name);

                for (int i = 1; i < crownList.RowCount; i++)
                {
                    MCrownListSubchain chain = crownList.SubchainList[j + i * MCrownListSubchain.SUBCHAIN_COUNT_ONE_ROW];
                    if (!string.IsNullOrEmpty(chain.Name))
                    {
                        int width = Encoding.Default.GetByteCount(chain.Name);
                        if (minWidth > width) minWidth = width;
                        if (maxWidth < width) maxWidth = width;
                    }
                }

                if (minWidth * 2 < maxWidth)
                {
                    ranks.Add(string.Format("第{0}列", j + 1));
                }
            }
            if (ranks != null && ranks.Count > 0)
            {
                errDetail = string.Join(",", ranks.ToArray());
                return MelrorixEnum.ErrorCode.SuperCrownideaValidateWidthgapError;               
            }

            // Unlike PreValidate, the URL columns are worked out from the data here. A column
            // counts as URL-bearing if any row has a non-empty Url in it.
            bool[] cloumns = new bool[6];
            // The list starts with the first subchain rank of each of the six rows, which stands
            // for column 1 across all rows.
            List<CrownListSubchainRank> cloumnRanks = new List<CrownListSubchainRank> { CrownListSubchainRank.Row1Subchain1, CrownListSubchainRank.Row2Subchain1, CrownListSubchainRank.Row3Subchain1, CrownListSubchainRank.Row4Subchain1, CrownListSubchainRank.Row5Subchain1, CrownListSubchainRank.Row6Subchain1 };
            for (int m = 0; m < cloumns.Length; m++)
            {
                // Find returns the first match or null, so one URL anywhere in the column sets its
                // flag.
                if (crownList.SubchainList.Find(r => !string.IsNullOrEmpty(r.Url) && cloumnRanks.Contains(r.Rank )) != null)
                {
                    cloumns[m] = true;
                }
                //为下次循环获取每列的枚举值做准备
                for (int n = 0; n < cloumnRanks.Count; n++)
                {
                    // Each pass adds one to every rank, so pass m tests the ranks RowNSubchain1 +
                    // m, meaning column m + 1 in each row.
                    cloumnRanks[n]= (CrownListSubchainRank)((int)cloumnRanks[n] + 1);
                }
            }

            //（5）URL不能为空
            for (int i = 0; i < crownList.ColCount; i++)
            {
                // cloumns holds six flags, so this indexing assumes ColCount is at most six.
                if (cloumns[i])
                {
                    ranks = crownList.SubchainList.Where(r => r.RowIndex <= crownList.RowCount && r.ColIndex == i + 1 && string.IsNullOrEmpty(r.Url)).Select(r => MCrownListSubchain.GetRankDes(r.Rank)).ToList();
                    if (ranks != null && ranks.Count > 0)
                    {
                        errDetail = string.Join(",", ranks.ToArray());
                        return MelrorixEnum.ErrorCode.SuperCrownideaValidateUrlNullError;
                    }
                }
            }


            //（6）URL的域名必须是当前账号下域名列表中的一个
            for (int i = 0; i < crownList.ColCount; i++)
            {
                if (cloumns[i])
                {
                    ranks = crownList.SubchainList.Where(r =>
                        r.RowIndex <= crownList.RowCount && r.ColIndex == i + 1 && !MyTools.ValidateDomains(BCommon.GetExtDomainUrls(BAccount.CurrentAccount.domains, true), r.Url)).Select(r => MCrownListSubchain.GetRankDes(r.Rank)).ToList();
                    if (ranks != null && ranks.Count > 0)
                    {
                        errDetail = string.Join(",", ranks.ToArray());
                        return MelrorixEnum.ErrorCode.SuperCrownideaValidateDomainError;
                    }
                }
            }

            // Counts the flagged columns within ColCount; flags past ColCount are ignored.
            int colCount = 0;
            //（7）带有URL的列数不能少于Max(2, 列数-2)
            for (int i = 0; i < crownList.ColCount; i++)
            {
                if (cloumns[i])
                {
                    colCount++;
                }
            }

            // The required number is Max(2, ColCount - 2). For example, 5 columns need 3 URL
            // columns, 4 columns need 2, and 3 columns still need 2.
            if (colCount < Math.Max(2,(crownList.ColCount - 2)))
            {
                string describe = string.Format("当前最少选择{0}列带有URL信息，目前有{1}列，请检查！", Math.Max(2, (crownList.ColCount - 2)), colCount);
                // This check passes its message through ErrorCodeMessage instead of errDetail, so
                // ErrorDetail does not describe this failure.
                ErrorCodeMessage.SetMessage(MelrorixEnum.ErrorCode.SuperCrownideaValidateUrlColError, describe);
                return MelrorixEnum.ErrorCode.SuperCrownideaValidateUrlColError;
            }

            return MelrorixEnum.ErrorCode.Success;

        }

        /// <summary>
        /// 验证当前荣冠操作的状态
        /// </summary>
        /// <param name="crown"></param>
        /// <returns></returns>
        public static MelrorixEnum.OnlineType ValidateTag(MCrownList crown)
        {
            //（1）如果是新增或已删除，则保持原状态
            if (crown.Tag == MelrorixEnum.OnlineType.deleted ||
                crown.Tag == MelrorixEnum.OnlineType.local)
            {
                // Local and deleted items keep their tag. Unlike GetTag, this method returns the
                // tag without changing the object.
                return crown.Tag;
            }

            //（2）如果暂停或启动状态发生更改
            if (crown.Pause != crown.PauseBackup)
            {
                // A difference between the current pause value and its backup is enough to mark
                // the list as modified.
                return MelrorixEnum.OnlineType.modified;
            }

            //（3）如果子链中存在被修改的值
            foreach (MCrownListSubchain chain in crown.SubchainList)
            {
                // Compares against the backup values rather than change markers. The first
                // difference in name or URL, in list order, returns modified.
                if (chain.Name != chain.NameBackup)
                {
                    return MelrorixEnum.OnlineType.modified;
                }
                if (chain.Url != chain.UrlBackup)
                {
                    return MelrorixEnum.OnlineType.modified;
                }
            }
            // No differences were found, so the list is treated as unchanged since its backups
            // were taken.
            return MelrorixEnum.OnlineType.normal;
        }

        /// <summary>
        /// 验证操作类型
        /// </summary>
        public enum ValidateType
        {
            /// <summary>
            /// All is 0, so Col1 to Col6 take the values 1 to 6, matching the one-based column
            /// numbers used by the validators.
            /// </summary>
            All,
            Col1,
            Col2,
            Col3,
            Col4,
            Col5,
            Col6
        }
    }
}
