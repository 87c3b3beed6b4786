/*
 * Validates a crown list's grid of subchains and turns its state codes into display strings.
 * Subchains live in one list sorted by Rank, so the slot for 0-based row r and column c is at
 * index r * SUBCHAIN_COUNT_ONE_ROW + c. CompleteChain adds empty entries for missing ranks so that
 * this index arithmetic lands on real slots. ValidateSubchain checks one column. PreValidate and
 * Validate run the same ordered checks over the whole grid and stop at the first failure. Each
 * failing check writes the shared static errDetail, which callers read through ErrorDetail after
 * the call. GetTag and ValidateTag work out the online state, one from per-field change tags and
 * the other from backup values.
 */
using MelrorixEnum = RENNOTIA.Model.MelrorixEnum;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using RENNOTIA.Common;
using RENNOTIA.Model;
using MelrorixLanguage = Melrorix.Language;

namespace RENNOTIA.Bll.ModelService
{
    /// <summary>
    /// 皇冠计划验证及状态
    /// </summary>
    public partial class CrownListValue
    {
        /// <summary>
        /// Holds the text of the most recent failure, such as a comma-joined list of rank
        /// descriptions or a row or column label. Every validator writes it just before returning a
        /// non-Success code, and none of them clears it, so read it right after a failing call.
        /// </summary>
        static string errDetail = string.Empty;
        /// <summary>
        /// Backs ErrPosition; zero means no position and makes the property return an empty string.
        /// </summary>
        static int errPosition = 0;

        /// <summary>
        /// All is 0, and Col1 to Col6 follow as 1 to 6 in declaration order.
        /// </summary>
        public enum ValidateType { All = 0, Col1, Col2, Col3, Col4, Col5, Col6 }

        /// <summary>
        /// 按列验证皇冠计划, 返回错误代码, 前提是数据库已经有数据，不再是无数据初始状态
        /// </summary>
        /// <param name="crownList"></param>
        public static MelrorixEnum.ErrorCode ValidateSubchain(MCrownList crownList, int colIndex, bool isContainUrl)
        {
            // Sorts the caller's list in place by Rank. The index arithmetic below (colIndex - 1
            // plus a row stride) relies on this order, and the filtered column keeps it, so
            // cList[i] is row i of the column.
            crownList.SubchainList.Sort((sc1, sc2) => (int)sc1.Rank - (int)sc2.Rank);
            List<MCrownListSubchain> cList = crownList.SubchainList.Where(r => r.ColIndex == colIndex).Select(r => r).ToList();
            if (cList != null && cList.Count > 0)
            {
                int realRowCount = 0;
                int count = cList.Count;
                // Scans from the bottom for the last row that has a name or a URL; realRowCount is
                // that index plus one, so trailing blank rows are ignored. For example, four rows
                // where only the first three have content give realRowCount 3. An all-blank column
                // gives 0 and skips the name checks.
                for (int i = count - 1; i >= 0; i--)
                {
                    if (!string.IsNullOrEmpty(cList[i].Name) || !string.IsNullOrEmpty(cList[i].Url))
                    {
                        realRowCount = i + 1;
                        break;
                    }
                }
                // Every row above the last filled one must have a name, and each gap is reported
                // by its rank description.
                List<string> errRank = new List<string>();
                for (int i = 0; i < realRowCount; i++)
                {
                    if (string.IsNullOrEmpty(cList[i].Name))
                    {
                        errRank.Add(MCrownListSubchain.GetRankDes(cList[i].Rank));
                    }
                }
                if (errRank.Count > 0)
                {
                    errDetail = string.Join(",", errRank.ToArray());
                    return MelrorixEnum.ErrorCode.CrownListSubchainNameEmptyErr;
                }

                errRank = new List<string>();
                // Counts bytes under Encoding.Default, not characters, and requires at least 3. A
                // two-letter ASCII name such as "ab" (2 bytes) fails, while a name of multibyte
                // characters can pass with fewer characters.
                for (int i = 0; i < realRowCount; i++)
                {
                    if (Encoding.Default.GetByteCount(cList[i].Name) < 3)
                    {
                        errRank.Add(MCrownListSubchain.GetRankDes(cList[i].Rank));
                    }
                }
                if (errRank.Count > 0)
                {
                    errDetail = string.Join(",", errRank.ToArray());
                    return MelrorixEnum.ErrorCode.CrownListSubchainNameStringShortErr;
                }
                // The spread check walks the column through the full sorted list, not cList. It
                // starts at the row-1 slot colIndex - 1 and steps one row of
                // SUBCHAIN_COUNT_ONE_ROW slots at a time for RowCount rows. The first slot seeds
                // both bounds even if its name is empty; later empty names are skipped.
                var minLength = Encoding.Default.GetByteCount(crownList.SubchainList[colIndex - 1].Name);
                var maxLength = Encoding.Default.GetByteCount(crownList.SubchainList[colIndex - 1].Name);

                for (int i = 1; i < crownList.RowCount; i++)
                {
                    var sc = crownList.SubchainList[colIndex - 1 + i * MCrownListSubchain.SUBCHAIN_COUNT_ONE_ROW];
                    if (!string.IsNullOrEmpty(sc.Name))
                    {
                        var leg = Encoding.Default.GetByteCount(sc.Name);
                        if (minLength > leg)
                        {
                            minLength = leg;
                        }
                        if (maxLength < leg)
                        {
                            maxLength = leg;
                        }
                    }
                }
                // Fails when the longest name is more than twice the shortest. With a minimum of 4
                // bytes, a maximum of 8 passes (8 < 8 is false) and 9 fails. errRank is empty at
                // this point, because the previous check would have returned otherwise, so this
                // label is its only entry.
                if (minLength * 2 < maxLength)
                {
                    errRank.Add(string.Format("第{0}列", colIndex));
                }

                if (errRank != null && errRank.Count > 0)
                {
                    errDetail = string.Join(",", errRank.ToArray());
                    return MelrorixEnum.ErrorCode.CrownListSubchainNameLengthDiffErr;
                }
                // URL checks run only when the caller says this column carries links. They cover
                // the rows whose 1-based RowIndex is within realRowCount.
                if (isContainUrl)
                {
                    var empty = cList.Where(sc => sc.RowIndex <= realRowCount && string.IsNullOrEmpty(sc.Url)).ToList();
                    if (empty != null && empty.Count > 0)
                    {
                        errDetail = string.Join(",", empty.Select(r => MCrownListSubchain.GetRankDes(r.Rank)).ToArray());
                        return MelrorixEnum.ErrorCode.CrownListSubchainUrlEmptyErr;
                    }
                    // Checks each URL against the current account's domain list through
                    // MyTools.ValidateDomains, and puts the rank description of every failing row
                    // into errDetail.
                    var domainErr = cList.Where(r => r.RowIndex <= realRowCount && !MyTools.ValidateDomains(BAccount.CurrentAccount.domains, r.Url, false)).ToList();
                    if (domainErr != null && domainErr.Count > 0)
                    {
                        errDetail = string.Join(",", domainErr.Select(r => MCrownListSubchain.GetRankDes(r.Rank)).ToArray());
                        return MelrorixEnum.ErrorCode.CrownListSubchainUrlIllegal;
                    }
                }
            }
            // Also reached when the column has no subchains at all.
            return MelrorixEnum.ErrorCode.Success;
        }

        /// <summary>
        /// 预验证全部
        /// </summary>
        /// <param name="crownList"></param>
        /// <param name="domainUrls"></param>
        /// <param name="isContainsUrl"></param>
        /// <returns></returns>
        public static MelrorixEnum.ErrorCode PreValidate(MCrownList crownList, string[] domainUrls, bool[] isContainsUrl)
        {
            // Takes the per-column URL flags from the caller in isContainsUrl, which must have at
            // least ColCount entries. The regions run in a fixed order, and the first failing one
            // decides the returned code. Sorting first makes the row * SUBCHAIN_COUNT_ONE_ROW +
            // col indexing below match rank order.
            crownList.SubchainList.Sort((sc1, sc2) => (int)sc1.Rank - (int)sc2.Rank);
            #region 验证1102
            List<string> errRank = new List<string>();
            // Checks names across at least the minimum mobile grid, even when RowCount or ColCount
            // is smaller: with RowCount 1 and a minimum of 2, rows 0 and 1 are both checked. The
            // list must therefore already hold a slot at every index reached.
            for (int row = 0; row < Math.Max(crownList.RowCount, MCrownList.MOBILE_MIN_NEED_ROW_COUNT); row++)
            {
                for (int col = 0; col < Math.Max(crownList.ColCount, MCrownList.MOBILE_MIN_NEED_COL_COUNT); col++)
                {
                    if (string.IsNullOrEmpty(crownList.SubchainList[row * MCrownListSubchain.SUBCHAIN_COUNT_ONE_ROW + col].Name))
                    {
                        errRank.Add(MCrownListSubchain.GetRankDes(crownList.SubchainList[row * MCrownListSubchain.SUBCHAIN_COUNT_ONE_ROW + col].Rank));
                    }
                }
            }
            if (errRank.Count > 0)
            {
                errDetail = string.Join(",", errRank.ToArray());
                return MelrorixEnum.ErrorCode.CrownListSubchainNameEmptyErr;
            }
            #endregion
            #region 验证1103
            errRank = new List<string>();
            // Requires a byte length of at least 3 for every name in at least a 2 by 2 block,
            // widened to RowCount by ColCount when those are larger.
            for (int row = 0; row < Math.Max(crownList.RowCount, 2); row++)
            {
                for (int col = 0; col < Math.Max(crownList.ColCount, 2); col++)
                {
                    if (Encoding.Default.GetByteCount(crownList.SubchainList[row * MCrownListSubchain.SUBCHAIN_COUNT_ONE_ROW + col].Name) < 3)
                    {
                        errRank.Add(MCrownListSubchain.GetRankDes(crownList.SubchainList[row * MCrownListSubchain.SUBCHAIN_COUNT_ONE_ROW + col].Rank));
                    }
                }
            }
            if (errRank.Count > 0)
            {
                errDetail = string.Join(",", errRank.ToArray());
                return MelrorixEnum.ErrorCode.CrownListSubchainNameStringShortErr;
            }
            #endregion
            #region 验证1104
            errRank = new List<string>();
            Predicate<MCrownListSubchain> rowPredic;
            // Rows are 1-based here because they are matched against RowIndex. The names in a row,
            // summed in bytes across every slot of that row, must total 20 to 40 inclusive. Four
            // 6-byte names (24) pass; four 11-byte names (44) fail. Empty names add 0.
            for (int row = 1; row <= crownList.RowCount; row++)
            {
                var lengthOneRow = 0;
                // The lambda captures the loop variable row. This works only because FindAll runs
                // the predicate at once, before row changes.
                rowPredic = r => r.RowIndex == row;
                var compOneRow = crownList.SubchainList.FindAll(rowPredic);
                foreach (MCrownListSubchain sc in compOneRow)
                {
                    lengthOneRow += Encoding.Default.GetByteCount(sc.Name);
                }
                if (lengthOneRow < 20 || lengthOneRow > 40)
                {
                    errRank.Add(string.Format("第{0}行", row));
                }
            }
            if (errRank.Count > 0)
            {
                errDetail = string.Join(",", errRank.ToArray());
                return MelrorixEnum.ErrorCode.CrownListSubchainNameStringLengthErr;
            }
            #endregion
            #region 验证1109

            // Applies the same longest-versus-shortest rule as ValidateSubchain to each used
            // column i, whose row-1 slot is index i. All failing columns are reported together
            // with 1-based labels.
            for (int i = 0; i < crownList.ColCount; i++)
            {
                var minLength = Encoding.Default.GetByteCount(crownList.SubchainList[i].Name);
                var maxLength = Encoding.Default.GetByteCount(crownList.SubchainList[i].Name);
                for (int j = 1; j < crownList.RowCount; j++)
                {
                    var sc = crownList.SubchainList[i + j * MCrownListSubchain.SUBCHAIN_COUNT_ONE_ROW];
                    if (!string.IsNullOrEmpty(sc.Name))
                    {
                        var leg = Encoding.Default.GetByteCount(sc.Name);
                        if (minLength > leg)
                        {
                            minLength = leg;
                        }
                        if (maxLength < leg)
                        {
                            maxLength = leg;
                        }
                    }
                }

                if (minLength * 2 < maxLength)
                {
                    errRank.Add(string.Format("第{0}列", i + 1));
                }
            }
            if (errRank != null && errRank.Count > 0)
            {
                errDetail = string.Join(",", errRank.ToArray());
                return MelrorixEnum.ErrorCode.CrownListSubchainNameLengthDiffErr;
            }
            #endregion
            #region 验证1105
            // ToList evaluates namePredic within the same iteration, so the captured i is the
            // current column. The predicate also reads isContainsUrl[i], so unflagged columns
            // match nothing.
            Func<MCrownListSubchain, bool> namePredic = null;
            for (int i = 0; i < crownList.ColCount; i++)
            {
                namePredic = sc => isContainsUrl[i] && sc.RowIndex <= crownList.RowCount && sc.ColIndex == i + 1 && string.IsNullOrEmpty(sc.Url);
                var empty = crownList.SubchainList.Where(namePredic).Select(r => MCrownListSubchain.GetRankDes(r.Rank)).ToList();
                if (empty != null && empty.Count > 0)
                {
                    errDetail = string.Join(",", empty.ToArray());
                    return MelrorixEnum.ErrorCode.CrownListSubchainUrlEmptyErr;
                }
            }
            #endregion
            #region 验证1106
            Func<MCrownListSubchain, bool> urlPredic = null;
            for (int i = 0; i < crownList.ColCount; i++)
            {
                if (isContainsUrl[i])
                {
                    // Checks only flagged columns against the account's domains. The first column
                    // with a failing URL ends validation, with those ranks in errDetail.
                    urlPredic = r => r.RowIndex <= crownList.RowCount && r.ColIndex == i + 1 && !MyTools.ValidateDomains(BAccount.CurrentAccount.domains, r.Url, false);
                    var domainErr = crownList.SubchainList.Where(urlPredic).Select(r => MCrownListSubchain.GetRankDes(r.Rank)).ToList();
                    if (domainErr != null && domainErr.Count > 0)
                    {
                        errDetail = string.Join(",", domainErr.ToArray());
                        return MelrorixEnum.ErrorCode.CrownListSubchainUrlIllegal;
                    }

                }
            }
            #endregion
            #region  验证1101
            // With three or more columns, at most two may carry URLs. Three flags among three
            // columns give trueCount 3, and that count goes into errDetail.
            if (crownList.ColCount >= 3)
            {
                int trueCount = 0;
                for (int i = 0; i < crownList.ColCount; i++)
                {
                    if (isContainsUrl[i])
                    {
                        trueCount++;
                    }
                }
                if (trueCount > 2)
                {
                    errDetail = string.Format("目前有{0}列，请检查！", trueCount);
                    return MelrorixEnum.ErrorCode.CrownListSubchainUrlCol1ValueIllegal;
                }
            }
            #endregion
            #region 验证1108
            // With one or two columns, only one may carry URLs, so two flags give trueCount 2 and
            // fail. The two regions cover separate ColCount ranges, so at most one of them runs.
            if (crownList.ColCount <= 2)
            {
                int trueCount = 0;
                for (int i = 0; i < crownList.ColCount; i++)
                {
                    if (isContainsUrl[i])
                    {
                        trueCount++;
                    }
                }
                if (trueCount > 1)
                {
                    errDetail = string.Format("目前有{0}列，请检查！", trueCount);
                    return MelrorixEnum.ErrorCode.CrownListSubchainUrlCol2ValueIllegal;
                }
            }
            #endregion
            return MelrorixEnum.ErrorCode.Success;
        }

        /// <summary>
        /// 验证全部
        /// </summary>
        /// <param name="crownList"></param>
        /// <param name="domainUrls"></param>
        /// <returns></returns>
        public static MelrorixEnum.ErrorCode Validate(MCrownList crownList, string[] domainUrls)
        {
            // Runs the same checks as PreValidate, but works out which columns carry URLs from the
            // subchains themselves instead of taking flags from the caller.
            crownList.SubchainList.Sort((sc1, sc2) => (int)sc1.Rank - (int)sc2.Rank);
            #region 验证1102
            List<string> errRank = new List<string>();
            for (int row = 0; row < Math.Max(crownList.RowCount, MCrownList.MOBILE_MIN_NEED_ROW_COUNT); row++)
            {
                for (int col = 0; col < Math.Max(crownList.ColCount, MCrownList.MOBILE_MIN_NEED_COL_COUNT); col++)
                {
                    if (string.IsNullOrEmpty(crownList.SubchainList[row * MCrownListSubchain.SUBCHAIN_COUNT_ONE_ROW + col].Name))
                    {
                        errRank.Add(MCrownListSubchain.GetRankDes(crownList.SubchainList[row * MCrownListSubchain.SUBCHAIN_COUNT_ONE_ROW + col].Rank));
                    }
                }
            }
            if (errRank.Count > 0)
            {
                errDetail = string.Join(",", errRank.ToArray());
                return MelrorixEnum.ErrorCode.CrownListSubchainNameEmptyErr;
            }
            #endregion
            #region 验证1103
            errRank = new List<string>();
            for (int row = 0; row < Math.Max(crownList.RowCount, 2); row++)
            {
                for (int col = 0; col < Math.Max(crownList.ColCount, 2); col++)
                {
                    if (Encoding.Default.GetByteCount(crownList.SubchainList[row * MCrownListSubchain.SUBCHAIN_COUNT_ONE_ROW + col].Name) < 3)
                    {
                        errRank.Add(MCrownListSubchain.GetRankDes(crownList.SubchainList[row * MCrownListSubchain.SUBCHAIN_COUNT_ONE_ROW + col].Rank));
                    }
                }
            }
            if (errRank.Count > 0)
            {
                errDetail = string.Join(",", errRank.ToArray());
                return MelrorixEnum.ErrorCode.CrownListSubchainNameStringShortErr;
            }
            #endregion
            #region 验证1104
            errRank = new List<string>();
            Predicate<MCrownListSubchain> rowPredic;
            for (int row = 1; row <= crownList.RowCount; row++)
            {
                var lengthOneRow = 0;
                rowPredic = r => r.RowIndex == row;
                var compOneRow = crownList.SubchainList.FindAll(rowPredic);
                foreach (MCrownListSubchain sc in compOneRow)
                {
                    lengthOneRow += Encoding.Default.GetByteCount(sc.Name);
                }
                if (lengthOneRow < 20 || lengthOneRow > 40)
                {
                    errRank.Add(string.Format("第{0}行", row));
                }
            }
            if (errRank.Count > 0)
            {
                errDetail = string.Join(",", errRank.ToArray());
                return MelrorixEnum.ErrorCode.CrownListSubchainNameStringLengthErr;
            }
            #endregion
            #region 验证1109
            for (int i = 0; i < crownList.ColCount; i++)
            {
                var minLength = Encoding.Default.GetByteCount(crownList.SubchainList[i].Name);
                var maxLength = Encoding.Default.GetByteCount(crownList.SubchainList[i].Name);
                for (int j = 1; j < crownList.RowCount; j++)
                {
                    var sc = crownList.SubchainList[i + j * MCrownListSubchain.SUBCHAIN_COUNT_ONE_ROW];
                    if (!string.IsNullOrEmpty(sc.Name))
                    {
                        var leg = Encoding.Default.GetByteCount(sc.Name);
                        if (minLength > leg)
                        {
                            minLength = leg;
                        }
                        if (maxLength < leg)
                        {
                            maxLength = leg;
                        }
                    }
                }
                if (minLength * 2 < maxLength)
                {
                    errRank.Add(string.Format("第{0}列", i + 1));
                }
            }
            if (errRank != null && errRank.Count > 0)
            {
                errDetail = string.Join(",", errRank.ToArray());
                return MelrorixEnum.ErrorCode.CrownListSubchainNameLengthDiffErr;
            }
            #endregion

            #region 验证1105
            // The flags are sized for four columns, so the loops below that index them by column
            // assume ColCount is at most 4. The starting ranks are the first slot of rows 1 to 4,
            // which is column 1.
            var columnHasUrl = new bool[4];
            var cloumnRanks = new List<CrownListSubchainRank>() { CrownListSubchainRank.Row1Subchain1, CrownListSubchainRank.Row2Subchain1, CrownListSubchainRank.Row3Subchain1, CrownListSubchainRank.Row4Subchain1 };
            for (int i = 0; i < columnHasUrl.Length; i++)
            {
                // Column i counts as carrying URLs when any of its four slots holds one, however
                // many rows are in use. The four ranks start at the first slot of rows 1 to 4
                // (Row1Subchain1 to Row4Subchain1).
                Predicate<MCrownListSubchain> namePredic = r => !string.IsNullOrEmpty(r.Url) && cloumnRanks.Contains(r.Rank);
                var tmp = crownList.SubchainList.Find(namePredic);
                if (tmp != null)
                {
                    columnHasUrl[i] = true;
                }
                // Each rank steps to the next enum value, so the next pass looks at the same four
                // rows one column to the right. After pass 0 the list is Row1Subchain2 to
                // Row4Subchain2.
                for (int j = 0; j < cloumnRanks.Count; j++)
                {
                    cloumnRanks[j] = cloumnRanks[j] + 1;
                }
            }

            // A column that has any URL must have one in every used row, and every URL in it must
            // also pass the domain check in the next region.
            Func<MCrownListSubchain, bool> predicNameEmpty = null;
            for (int i = 0; i < crownList.ColCount; i++)
            {
                if (columnHasUrl[i])
                {
                    predicNameEmpty = sc => sc.RowIndex <= crownList.RowCount && sc.ColIndex == i + 1 && string.IsNullOrEmpty(sc.Url);
                    var empty = crownList.SubchainList.Where(predicNameEmpty).Select(r => MCrownListSubchain.GetRankDes(r.Rank)).ToList();
                    if (empty != null && empty.Count > 0)
                    {
                        errDetail = string.Join(",", empty.ToArray());
                        return MelrorixEnum.ErrorCode.CrownListSubchainUrlEmptyErr;
                    }
                }
            }
            #endregion
            #region 验证1106
            Func<MCrownListSubchain, bool> predicUrl = null;
            for (int i = 0; i < crownList.ColCount; i++)
            {
                if (columnHasUrl[i])
                {
                    predicUrl = r => r.RowIndex <= crownList.RowCount && r.ColIndex == i + 1 && !MyTools.ValidateDomains(BAccount.CurrentAccount.domains, r.Url, false);
                    var empty = crownList.SubchainList.Where(predicUrl).Select(r => MCrownListSubchain.GetRankDes(r.Rank)).ToList();
                    if (empty != null && empty.Count > 0)
                    {
                        errDetail = string.Join(",", empty.ToArray());
                        return MelrorixEnum.ErrorCode.CrownListSubchainUrlIllegal;
                    }
                }
            }
            #endregion
            #region  验证1101
            // Applies the same column-count limits as PreValidate, now counted from the flags
            // derived from the data.
            if (crownList.ColCount >= 3)
            {
                int trueCount = 0;
                for (int i = 0; i < crownList.ColCount; i++)
                {
                    if (columnHasUrl[i])
                    {
                        trueCount++;
                    }
                }
                if (trueCount > 2)
                {
                    errDetail = string.Format("目前有{0}列，请检查！", trueCount);
                    return MelrorixEnum.ErrorCode.CrownListSubchainUrlCol1ValueIllegal;
                }
            }
            #endregion
            #region 验证1108
            if (crownList.ColCount <= 2)
            {
                int trueCount = 0;
                for (int i = 0; i < crownList.ColCount; i++)
                {
                    if (columnHasUrl[i])
                    {
                        trueCount++;
                    }
                }
                if (trueCount > 1)
                {
                    errDetail = string.Format("目前有{0}列，请检查！", trueCount);
                    return MelrorixEnum.ErrorCode.CrownListSubchainUrlCol2ValueIllegal;
                }
            }
            #endregion
            return MelrorixEnum.ErrorCode.Success;
        }

        /// <summary>
        /// 错误详细内容, 不一定有
        /// </summary>
        public static string ErrorDetail
        {
            // Returns the detail of the last failure from any validator, whether or not the latest
            // call failed.
            get { return errDetail; }
        }
        /// <summary>
        /// 错误的位置
        /// </summary>
        public static string ErrPosition
        {
            get 
            {
                // Zero stands for no position and yields an empty string rather than "0".
                if (errPosition != 0)
                {
                    return errPosition.ToString();
                }
                return string.Empty;
            }
        }

        #region 暂停投放
        /// <summary>
        /// 状态11
        /// </summary>
        /// <returns></returns>
        public static string PauseStr(bool pause)
        {
            // Picks one of two localized strings from the application settings, based on the pause
            // flag.
            return pause ? MelrorixLanguage.AppSetting.SuperCrownideaPauseTrueString : MelrorixLanguage.AppSetting.SuperCrownideaPauseFalseString;
        }
        #endregion

        #region 状态
        /// <summary>
        /// 状态7
        /// </summary>
        /// <returns></returns>
        public static string StatusStr(MelrorixEnum.OnlineType tag, int status)
        {
            // A locally created list shows the local-new text whatever its status. Otherwise only
            // status codes 95 to 98 map to text, and any other code gives an empty string.
            if (MelrorixEnum.OnlineType.NewCreate == tag)
            {
                return MelrorixLanguage.AppSetting.LocalNew;
            }
            switch (status)
            {
                case 95://宽限期中
                    return MelrorixLanguage.AppSetting.Status95String;
                case 96://过期关闭
                    return MelrorixLanguage.AppSetting.Status96String;
                case 97://手动关闭
                    return MelrorixLanguage.AppSetting.Status97String;
                case 98://已审核
                    return MelrorixLanguage.AppSetting.Status98String;
                default:
                    return string.Empty;
            }
        }
        #endregion

        #region 设备类型
        /// <summary>
        /// 设备类型0全部设备1PC设备2无线设备
        /// </summary>
        /// <param name="deviceType"></param>
        /// <returns></returns>
        public static string DeviceTypeStr(int deviceType)
        {
            // Only 2 gives the mobile label. 0, 1 and any other value all give the computer label.
            switch (deviceType)
            {
                case 2:
                    return "移动";
                default:
                    return "计算机";
            }
        }
        #endregion

        #region 补全皇冠计划
        /// <summary>
        /// 不足的位置统一成为PName、Url都是空的对象
        /// </summary>
        /// <param name="crownList"></param>
        /// <returns></returns>
        public static MCrownList CompleteChain(MCrownList crownList)
        {
            // A null list is returned as is. A null subchain list is replaced by an empty one so
            // the rank fill below can run.
            if (crownList == null)
            {
                return crownList;
            }
            if (crownList.SubchainList == null)
            {
                crownList.SubchainList = new List<MCrownListSubchain>();
            }
            Dictionary<int, bool> chainDic = new Dictionary<int, bool>();
            // Marks which of ranks 1 to MOBILE_CHAIN_COUNT are present. Ranks outside this range
            // are left in the list untouched, and duplicate ranks stay as they are.
            for (int i = 0; i < MCrownList.MOBILE_CHAIN_COUNT; i++)
            {
                chainDic.Add(i + 1, false);
            }
            foreach (var crownListSubchain in crownList.SubchainList)
            {
                var thisRank = (int)crownListSubchain.Rank;
                if (chainDic.ContainsKey(thisRank))
                {
                    chainDic[thisRank] = true;
                }
            }
            // Every unmarked rank gets a placeholder with an empty name and URL and the parent's
            // Extraideauuid. For example, with ranks 1, 2 and 5 present and a count of 6, ranks 3,
            // 4 and 6 are added.
            foreach (var pair in chainDic)
            {
                if (!pair.Value)
                {
                    var newSubchain = new MCrownListSubchain()
                    {
                        Extraideauuid = crownList.Extraideauuid,
                        Rank = (CrownListSubchainRank)pair.Key,
                        Name = string.Empty,
                        Url = string.Empty
                    };
                    crownList.SubchainList.Add(newSubchain);
                }
            }
            // Placeholders are appended at the end, and dictionary enumeration order is not relied
            // on. The final sort by Rank puts each slot where the validators' index arithmetic
            // expects it.
            crownList.SubchainList.Sort((x, y) => x.Rank - y.Rank);
            return crownList;
        }

        #endregion

        #region 根据crownList得到tag
        /// <summary>
        /// 根据crownList得到tag
        /// </summary>
        /// <param name="crownList"></param>
        public static void GetTag(MCrownList crownList)
        {
            // NewCreate and Offline lists keep their tag. For the others, GetTag sets Tag in place
            // and returns nothing.
            if (crownList.Tag != MelrorixEnum.OnlineType.NewCreate 
                && crownList.Tag != MelrorixEnum.OnlineType.Offline)
            {
                bool isChanged = false;
                // A pause tag marked Updated is enough to make the list Edited, and the subchain
                // scan is skipped.
                if (crownList.PauseTag == MelrorixEnum.ColumnState.Updated)
                {
                    crownList.Tag = MelrorixEnum.OnlineType.Edited;
                    isChanged = true;
                    return;
                }
                // ForEach visits every subchain. Any name or URL tag marked Updated makes the list
                // Edited; otherwise it becomes Online, even if it was Edited before.
                crownList.SubchainList.ForEach(r =>
                {
                    if (r.UrlTag == MelrorixEnum.ColumnState.Updated
                        || r.NameTag == MelrorixEnum.ColumnState.Updated)
                    {
                        crownList.Tag = MelrorixEnum.OnlineType.Edited;
                        isChanged = true;
                    }
                });
                if (isChanged)
                {
                    crownList.Tag = MelrorixEnum.OnlineType.Edited;
                    return;
                }
                crownList.Tag = MelrorixEnum.OnlineType.Online;
            }
        }
        #endregion

        #region 验证tag
        /// <summary>
        /// 验证皇冠计划tag是否需要更新
        /// </summary>
        /// <param name="crown"></param>
        /// <returns></returns>
        public static MelrorixEnum.OnlineType ValidateTag(MCrownList crown)
        {
            // Unlike GetTag, this leaves the list unchanged and compares current values with their
            // backups instead of reading the change tags.
            if (crown.Tag == MelrorixEnum.OnlineType.Offline 
                || crown.Tag == MelrorixEnum.OnlineType.NewCreate)
            {
                return crown.Tag;
            }
            if (crown.Pause != crown.PauseBackup)
            {
                return MelrorixEnum.OnlineType.Edited;
            }
            // Returns Edited at the first subchain whose name or URL differs from its backup.
            // Strings are compared by value, so null and empty count as different.
            foreach (var subchain in crown.SubchainList)
            {
                if (subchain.Name != subchain.NameBackup)
                {
                    return MelrorixEnum.OnlineType.Edited;
                }
                if (subchain.Url != subchain.UrlBackup)
                {
                    return MelrorixEnum.OnlineType.Edited;
                }
            }
            return MelrorixEnum.OnlineType.Online;
        }
        #endregion
    }
}
