/*
 * Builds display strings for crown-list settings and checks a crown list's grid of subchains
 * before it is saved or published. Most validators first sort SubchainList by Rank and then index
 * it as a row-major grid, row i column j at i * SUBCHAIN_COUNT_ONE_ROW + j, so the sort must come
 * before any indexing. Checks run in a fixed order, and the first stage that fails returns its
 * error code. Except for the URL-column count, a failure writes the labels of the offending cells,
 * rows or columns into the static errDetail, which callers read through ErrorDetail after the
 * call. GetTag and ValidateTag decide whether the list has changed since it was loaded.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using RENNOTIA.Model;
using RENNOTIA.Common;
using Melrorix.Language;

namespace RENNOTIA.Bll.ModelService
{
    public class PcCrownListValue
    {
        /// <summary>
        /// Column selector in which All is 0 and Col1 to Col6 carry the matching 1-based column
        /// numbers.
        /// </summary>
        public enum ValidateType
        {
            All = 0,
            Col1 = 1,
            Col2 = 2,
            Col3 = 3,
            Col4 = 4,
            Col5 = 5,
            Col6 = 6,
        }

        /// <summary>
        /// Shared by every validator in the process. It is written only when a check fails and is
        /// not cleared on success, so it keeps the text from the last failing call.
        /// </summary>
        static string errDetail = string.Empty;
        /// <summary>
        /// Zero means no position, which ErrPosition turns into an empty string.
        /// </summary>
        static int errPosition = 0;

        /// <summary>
        /// Maps false to the configured "not paused" text and true to the "paused" text.
        /// </summary>
        public static string PauseStr(bool pause)
        {
            if (pause == false)
            {
                return AppSetting.SuperCrownideaPauseFalseString;
            }
            return AppSetting.SuperCrownideaPauseTrueString;
        }

        /// <summary>
        /// Comma-joined labels set by the most recent failing validation, for example the rank
        /// descriptions of the empty cells.
        /// </summary>
        public static string ErrorDetail
        {
            get { return PcCrownListValue.errDetail; }
        }

        public static string ErrPosition
        {
            get
            {
                if (PcCrownListValue.errPosition != 0)
                {
                    return PcCrownListValue.errPosition.ToString();
                }
                return string.Empty;
            }
        }

        /// <summary>
        /// A locally added row shows LocalNew whatever its status. Otherwise only the status codes
        /// 95 to 98 have a label, and any other code gives an empty string.
        /// </summary>
        public static string StatusStr(MelrorixEnum.OnlineType tag, int status)
        {
            if (MelrorixEnum.OnlineType.Add == tag)
            {
                return AppSetting.LocalNew;
            }

            switch (status)
            {
                case 95:
                    return AppSetting.Status95String;
                case 96:
                    return AppSetting.Status96String;
                case 97:
                    return AppSetting.Status97String;
                case 98:
                    return AppSetting.Status98String;
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Only device type 2 gets the first label. Every other value, including 0 or unknown
        /// codes, falls through to the second label.
        /// </summary>
        public static string DeviceTypeStr(int deviceType)
        {
            switch (deviceType)
            {
                case 2:
                    return "移动";
                default:
                    return "计算机";
            }
        }

        /// <summary>
        /// Pads the list to a full set of ranks 1..MOBILE_CHAIN_COUNT, then sorts it by rank. A
        /// null list comes back as null.
        /// </summary>
        public static MCrownList CompleteChain(MCrownList crownList)
        {
            if (crownList == null)
            {
                return crownList;
            }
            if (crownList.SubchainList == null)
            {
                crownList.SubchainList = new List<MCrownListSubchain>();
            }

            // Marks which ranks in 1..MOBILE_CHAIN_COUNT already exist. Ranks outside that range
            // are left in the list but never flagged.
            Dictionary<int, bool> tempDic = new Dictionary<int, bool>();
            for (int i = 0; i < MCrownList.MOBILE_CHAIN_COUNT; i++)
            {
                tempDic.Add(i + 1, false);
            }
            foreach (MCrownListSubchain sc in crownList.SubchainList)
            {
                int rank = (int)sc.Rank;
                if (tempDic.ContainsKey(rank))
                {
                    tempDic[rank] = true;
                }
            }

            // Each missing rank gets a blank subchain tied to the same Extraideauuid. For example,
            // with a count of 3 and existing ranks 1 and 3, only rank 2 is added.
            foreach (KeyValuePair<int, bool> kvp in tempDic)
            {
                if (kvp.Value == false)
                {
                    MCrownListSubchain sc = new MCrownListSubchain
                    {
                        Extraideauuid = crownList.Extraideauuid,
                        Rank = (CrownListSubchainRank)kvp.Key,
                        Name = "",
                        Url = "",
                    };
                    crownList.SubchainList.Add(sc);
                }
            }
            // Appending leaves the new entries at the end, so the list is sorted by the numeric
            // rank afterwards. Duplicate ranks are kept.
            crownList.SubchainList.Sort(delegate(MCrownListSubchain x, MCrownListSubchain y)
            {
                return (int)(x.Rank) - (int)(y.Rank);
            }

);
            return crownList;
        }  

        /// <summary>
        /// 根据PauseTag或Tag.SubchainTag置Tag
        /// </summary>
        public static void GetTag(MCrownList crownList)
        {
            // Add and OnlineRow tags are never downgraded here. Any other tag is recomputed to
            // OnlineCell or Nothing.
            if (crownList.Tag != MelrorixEnum.OnlineType.Add && crownList.Tag != MelrorixEnum.OnlineType.OnlineRow)
            {
                bool isChanged = false;

                #region SubchainTag

                // A changed pause state alone is enough. The method returns at once and skips the
                // subchain scan and the isChanged block below.
                if (crownList.PauseTag == MelrorixEnum.ColumnState.Change)
                {
                    crownList.Tag = MelrorixEnum.OnlineType.OnlineCell;
                    isChanged = true;
                    return;
                }

                // Requires SubchainList to be non-null. Any subchain whose name or URL is marked
                // Change sets the flag.
                crownList.SubchainList.ForEach(delegate(MCrownListSubchain r)
                {
                    if (r.UrlTag == MelrorixEnum.ColumnState.Change || r.NameTag == MelrorixEnum.ColumnState.Change)
                    {
                        crownList.Tag = MelrorixEnum.OnlineType.OnlineCell;
                        isChanged = true;
                    }
                });

                #endregion

                #region isChanged

                if (isChanged)
                {
                    crownList.Tag = MelrorixEnum.OnlineType.OnlineCell;
                }
                else
                {
                    crownList.Tag = MelrorixEnum.OnlineType.Nothing;
                }
                #endregion
            }
        }

        /// <summary>
        /// 按照Rank排序
        /// 检查指定列的子链名称、子链名称长度
        /// URL不能为空，URL必须在主域名内
        /// </summary>
        public static MelrorixEnum.ErrorCode ValidateSubchain(RENNOTIA.Model.MCrownList crownList, int colIndex, bool isContainUrl)
        {
            crownList.SubchainList.Sort(delegate(MCrownListSubchain sc1, MCrownListSubchain sc2)
            {
                return (int)(sc1.Rank) - (int)(sc2.Rank);
            }
);
            // Keeps only the subchains of the requested column, still in rank order.
            List<MCrownListSubchain> subchains = crownList.SubchainList.Where(r => r.ColIndex == colIndex).Select(r => r).ToList();

            if (subchains != null && subchains.Count > 0)
            {
                //检查空子链名称及已填行数
                int realRowCount = 0;
                // Scans from the end to find the last entry with a name or URL. realRowCount is
                // its position plus one, so trailing blank rows are ignored. For example, with
                // four entries where only the first two are filled, realRowCount is 2. If every
                // entry is blank, it stays 0 and the name checks find nothing.
                int count = subchains.Count;
                for (int i = count - 1; i >= 0; i--)
                {
                    if (!string.IsNullOrEmpty(subchains[i].Name) || !string.IsNullOrEmpty(subchains[i].Url))
                    {
                        realRowCount = i + 1;
                        break;
                    }
                }

                List<string> errlist = new List<string>();
                //检查空子链名称
                for (int i = 0; i < realRowCount; i++)
                {
                    // Inside the filled range a blank name is an error, even when that row has a
                    // URL.
                    if (string.IsNullOrEmpty(subchains[i].Name))
                    {
                        errlist.Add(MCrownListSubchain.GetRankDes(subchains[i].Rank));
                    }
                }
                if (errlist.Count > 0)
                {
                    errDetail = string.Join(",", errlist.ToArray());
                    return MelrorixEnum.ErrorCode.SubchainName_is_UnValid;
                }

                //检查子链名称长度
                errlist = new List<string>();
                for (int i = 0; i < realRowCount; i++)
                {
                    // Encoding.Default counts bytes in the machine's default code page, so the
                    // minimum of 3 depends on that code page. A name that is 2 bytes long fails
                    // this check.
                    if (Encoding.Default.GetByteCount(subchains[i].Name) < 3)
                    {
                        errlist.Add(MCrownListSubchain.GetRankDes(subchains[i].Rank));
                    }
                }
                if (errlist.Count > 0)
                {
                    errDetail = string.Join(",", errlist.ToArray());
                    return MelrorixEnum.ErrorCode.SubchainName_is_Too_Short;
                }

                //检查同列子链名称长度差异
                int cellCharCount = Encoding.Default.GetByteCount(crownList.SubchainList[colIndex - 1].Name);
                int maxCellCharCount = cellCharCount;
                int minCellCharCount = cellCharCount;
                for (int i = 1; i < crownList.RowCount; i++)
                {
                    MCrownListSubchain sc = crownList.SubchainList[colIndex - 1 + i * MCrownListSubchain.SUBCHAIN_COUNT_ONE_ROW];
                    if (!string.IsNullOrEmpty(sc.Name))
                    {
                        int sclength = Encoding.Default.GetByteCount(sc.Name);
                        if (minCellCharCount > sclength)
                        {
                            minCellCharCount = sclength;
                        }
                        if (maxCellCharCount < sclength)
                        {
                            maxCellCharCount = sclength;
                        }
                    }
                }
                // Fails when the longest name is more than twice the shortest. For example, min 4
                // and max 9 gives 8 < 9, which is an error, while max 8 passes.
                if (minCellCharCount << 1 < maxCellCharCount)
                {
                    errlist.Add(string.Format("第{0}列", colIndex));
                }
                if (errlist != null && errlist.Count > 0)
                {
                    errDetail = string.Join(",", errlist.ToArray());
                    return MelrorixEnum.ErrorCode.Setting_is_unValid;
                }

                //检查非空URL
                if (isContainUrl)
                {
                    // Only rows up to realRowCount need a URL. RowIndex is compared directly with
                    // that count.
                    errlist = subchains.Where(sc => sc.RowIndex <= realRowCount && string.IsNullOrEmpty(sc.Url)).Select(sc => MCrownListSubchain.GetRankDes(sc.Rank)).ToList();
                    if (errlist != null && errlist.Count > 0)
                    {
                        errDetail = string.Join(",", errlist.ToArray());
                        return MelrorixEnum.ErrorCode.Domain_Is_Null;
                    }

                    //检查URL与主域名是否匹配
                    errlist = subchains.Where(r => r.RowIndex <= realRowCount && MyTools.ValidateDomains(BAccount.CurrentAccount.domains, r.Url, false) == false).Select(r => MCrownListSubchain.GetRankDes(r.Rank)).ToList();
                    if (errlist != null && errlist.Count > 0)
                    {
                        errDetail = string.Join(",", errlist.ToArray());
                        return MelrorixEnum.ErrorCode.Domain_Is_NotValid;
                    }
                }
            }
            return MelrorixEnum.ErrorCode.Success;
        }

        /// <summary>
        /// 检查空子链名称
        /// 检查中文子链名称长度
        /// 检查子链名称长度
        /// </summary>
        public static MelrorixEnum.ErrorCode PreValidate(MCrownList crownList, string[] domainUrls, bool[] isContainUrl)
        {
            #region 按照Rank排序
            // The grid indexing below relies on this rank sort.
            crownList.SubchainList.Sort(delegate(MCrownListSubchain sc1, MCrownListSubchain sc2)
            {
                return (int)(sc1.Rank) - (int)(sc2.Rank);
            }
    );
            #endregion

            #region 检查空子链名称
            List<string> errlist = new List<string>();
            // Checks at least PC_MIN_NEED_ROW_COUNT by PC_MIN_NEED_COL_COUNT cells, even when the
            // list declares fewer rows or columns. The list must therefore hold entries for that
            // whole area.
            for (int i = 0; i < Math.Max(crownList.RowCount, MCrownList.PC_MIN_NEED_ROW_COUNT); i++)
            {
                for (int j = 0; j < Math.Max(crownList.ColCount, MCrownList.PC_MIN_NEED_COL_COUNT); j++)
                {
                    if (string.IsNullOrEmpty(crownList.SubchainList[i * MCrownListSubchain.SUBCHAIN_COUNT_ONE_ROW + j].Name))
                    {
                        errlist.Add(MCrownListSubchain.GetRankDes(crownList.SubchainList[i * MCrownListSubchain.SUBCHAIN_COUNT_ONE_ROW + j].Rank));
                    }
                }
            }
            if (errlist.Count > 0)
            {
                errDetail = string.Join(",", errlist.ToArray());
                return MelrorixEnum.ErrorCode.SubchainName_is_UnValid;
            }
            #endregion

            #region 检查中文子链名称长度
            errlist = new List<string>();
            for (int i = 0; i < Math.Max(crownList.RowCount, MCrownList.PC_MIN_NEED_ROW_COUNT); i++)
            {
                for (int j = 0; j < Math.Max(crownList.ColCount, MCrownList.PC_MIN_NEED_COL_COUNT); j++)
                {
                    // Same 3-byte minimum per cell as in ValidateSubchain, over the same grid
                    // area.
                    if (Encoding.Default.GetByteCount(crownList.SubchainList[i * MCrownListSubchain.SUBCHAIN_COUNT_ONE_ROW + j].Name) < 3)
                    {
                        errlist.Add(MCrownListSubchain.GetRankDes(crownList.SubchainList[i * MCrownListSubchain.SUBCHAIN_COUNT_ONE_ROW + j].Rank));
                    }
                }
            }
            if (errlist.Count > 0)
            {
                errDetail = string.Join(",", errlist.ToArray());
                return MelrorixEnum.ErrorCode.SubchainName_is_Too_Short;
            }
            #endregion

            #region 检查子链名称长度
            errlist = new List<string>();
            // RowIndex is 1-based here. Only the declared RowCount rows are summed, not the padded
            // minimum.
            for (int i = 1; i <= crownList.RowCount; i++)
            {
                int rowCharCount = 0;
                List<MCrownListSubchain> scs = crownList.SubchainList.FindAll(r => r.RowIndex == i);
                foreach (MCrownListSubchain r in scs)
                {
                    rowCharCount += Encoding.Default.GetByteCount(r.Name);
                }
                // The byte total of a row's names must lie between 40 and 60 inclusive. For
                // example, names of 12, 14 and 12 bytes add up to 38, so that row is reported.
                if (rowCharCount < 40 || rowCharCount > 60)
                {
                    errlist.Add(string.Format("第{0}行", i));
                }
            }
            if (errlist.Count > 0)
            {
                errDetail = string.Join(",", errlist.ToArray());
                return MelrorixEnum.ErrorCode.RowCharCount_is_UnValid;
            }
            #endregion

            #region 检查子链名称长度
            errlist = new List<string>();
            // For each declared column, compares the shortest and longest name byte counts down
            // its rows. The column fails when the longest is more than twice the shortest.
            for (int j = 0; j < crownList.ColCount; j++)
            {
                int cellCharCount = Encoding.Default.GetByteCount(crownList.SubchainList[j].Name);
                int maxCellCharCount = cellCharCount;
                int minCellCharCount = cellCharCount;
                for (int i = 1; i < crownList.RowCount; i++)
                {
                    MCrownListSubchain sc = crownList.SubchainList[j + i * MCrownListSubchain.SUBCHAIN_COUNT_ONE_ROW];
                    if (!string.IsNullOrEmpty(sc.Name))
                    {
                        int sclength = Encoding.Default.GetByteCount(sc.Name);
                        if (minCellCharCount > sclength)
                        {
                            minCellCharCount = sclength;
                        }
                        if (maxCellCharCount < sclength)
                        {
                            maxCellCharCount = sclength;
                        }
                    }
                }
                if (minCellCharCount << 1 < maxCellCharCount)
                {
                    errlist.Add(string.Format("第{0}列", j + 1));
                }
            }
            if (errlist != null && errlist.Count > 0)
            {
                errDetail = string.Join(",", errlist.ToArray());
                return MelrorixEnum.ErrorCode.Setting_is_unValid;
            }
            #endregion

            #region 检查非空URL与URL与主域名是否匹配
            {
                // isContainUrl is indexed per declared column, so it needs at least ColCount
                // entries. Columns marked true must have a URL in every declared row.
                for (int j = 0; j < crownList.ColCount; j++)
                {
                    if (isContainUrl[j])
                    {
                        errlist = crownList.SubchainList.Where(sc => sc.RowIndex <= crownList.RowCount && sc.ColIndex == j + 1 && string.IsNullOrEmpty(sc.Url)).Select(sc => MCrownListSubchain.GetRankDes(sc.Rank)).ToList();
                        if (errlist != null && errlist.Count > 0)
                        {
                            errDetail = string.Join(",", errlist.ToArray());
                            return MelrorixEnum.ErrorCode.Domain_Is_Null;
                        }
                    }
                }
            }
            {
                // Runs only after every selected column has passed the empty-URL check, so an
                // empty URL reports Domain_Is_Null rather than this error.
                for (int j = 0; j < crownList.ColCount; j++)
                {
                    if (isContainUrl[j])
                    {
                        errlist = crownList.SubchainList.Where(r => r.RowIndex <= crownList.RowCount && r.ColIndex == j + 1 && MyTools.ValidateDomains(BAccount.CurrentAccount.domains, r.Url, false) == false).Select(r => MCrownListSubchain.GetRankDes(r.Rank)).ToList();
                        if (errlist != null && errlist.Count > 0)
                        {
                            errDetail = string.Join(",", errlist.ToArray());
                            return MelrorixEnum.ErrorCode.Domain_Is_NotValid;
                        }
                    }
                }
            }
            #endregion

            return MelrorixEnum.ErrorCode.Success;

        }

        /// <summary>
        /// 1.按照Rank排序
        /// 2.检查空子链名称
        /// 3.检查子链名称长度
        /// 4.检查非空URL
        /// 5.URL必须在主域名内
        /// 6.检查含有URL的列数
        /// </summary>
        public static MelrorixEnum.ErrorCode Validate(MCrownList crownList, string[] domainUrls)
        {
            #region 按照Rank排序
            // Follows the same stages as PreValidate. The difference is that the columns needing
            // URLs are worked out from the data rather than passed in.
            crownList.SubchainList.Sort(delegate(MCrownListSubchain sc1, MCrownListSubchain sc2)
            {
                return (int)(sc1.Rank) - (int)(sc2.Rank);
            }
);
            #endregion

            #region 检查空子链名称
            List<string> errlist = new List<string>();
            for (int i = 0; i < Math.Max(crownList.RowCount, MCrownList.PC_MIN_NEED_ROW_COUNT); i++)
            {
                for (int j = 0; j < Math.Max(crownList.ColCount, MCrownList.PC_MIN_NEED_COL_COUNT); j++)
                {
                    if (string.IsNullOrEmpty(crownList.SubchainList[i * MCrownListSubchain.SUBCHAIN_COUNT_ONE_ROW + j].Name))
                    {
                        errlist.Add(MCrownListSubchain.GetRankDes(crownList.SubchainList[i * MCrownListSubchain.SUBCHAIN_COUNT_ONE_ROW + j].Rank));
                    }
                }
            }
            if (errlist.Count > 0)
            {
                errDetail = string.Join(",", errlist.ToArray());
                return MelrorixEnum.ErrorCode.SubchainName_is_UnValid;
            }
            #endregion

            #region 检查中文子链名称长度
            errlist = new List<string>();
            for (int i = 0; i < Math.Max(crownList.RowCount, MCrownList.PC_MIN_NEED_ROW_COUNT); i++)
            {
                for (int j = 0; j < Math.Max(crownList.ColCount, MCrownList.PC_MIN_NEED_COL_COUNT); j++)
                {
                    if (Encoding.Default.GetByteCount(crownList.SubchainList[i * MCrownListSubchain.SUBCHAIN_COUNT_ONE_ROW + j].Name) < 3)
                    {
                        errlist.Add(MCrownListSubchain.GetRankDes(crownList.SubchainList[i * MCrownListSubchain.SUBCHAIN_COUNT_ONE_ROW + j].Rank));
                    }
                }
            }
            if (errlist.Count > 0)
            {
                errDetail = string.Join(",", errlist.ToArray());
                return MelrorixEnum.ErrorCode.SubchainName_is_Too_Short;
            }
            #endregion

            #region 检查子链名称长度
            errlist = new List<string>();
            for (int i = 1; i <= crownList.RowCount; i++)
            {
                int rowCharCount = 0;
                List<MCrownListSubchain> scs = crownList.SubchainList.FindAll(r => r.RowIndex == i);
                foreach (MCrownListSubchain r in scs)
                {
                    rowCharCount += Encoding.Default.GetByteCount(r.Name);
                }
                if (rowCharCount < 40 || rowCharCount > 60)
                {
                    errlist.Add(string.Format("第{0}行", i));
                }
            }
            if (errlist.Count > 0)
            {
                errDetail = string.Join(",", errlist.ToArray());
                return MelrorixEnum.ErrorCode.RowCharCount_is_UnValid;
            }
            #endregion

            #region 检查子链名称长度
            errlist = new List<string>();
            for (int j = 0; j < crownList.ColCount; j++)
            {
                int cellCharCount = Encoding.Default.GetByteCount(crownList.SubchainList[j].Name);
                int maxCellCharCount = cellCharCount;
                int minCellCharCount = cellCharCount;
                for (int i = 1; i < crownList.RowCount; i++)
                {
                    MCrownListSubchain sc = crownList.SubchainList[j + i * MCrownListSubchain.SUBCHAIN_COUNT_ONE_ROW];
                    if (!string.IsNullOrEmpty(sc.Name))
                    {
                        int sclength = Encoding.Default.GetByteCount(sc.Name);
                        if (minCellCharCount > sclength)
                        {
                            minCellCharCount = sclength;
                        }
                        if (maxCellCharCount < sclength)
                        {
                            maxCellCharCount = sclength;
                        }
                    }
                }
                if (minCellCharCount << 1 < maxCellCharCount)
                {
                    errlist.Add(string.Format("第{0}列", j + 1));
                }
            }
            if (errlist != null && errlist.Count > 0)
            {
                errDetail = string.Join(",", errlist.ToArray());
                return MelrorixEnum.ErrorCode.Setting_is_unValid;
            }
            #endregion

            #region 检查非空URL与URL与主域名是否匹配
            // isOk holds six flags, one for each pass of the loop below. A flag becomes true when
            // any of that pass's ranks carries a non-empty URL.
            bool[] isOk = new bool[6];
            // Starts from six ranks that the indexing elsewhere treats as one per row of a single
            // column.
            List<CrownListSubchainRank> cloumnRanks = new List<CrownListSubchainRank> { CrownListSubchainRank.First, CrownListSubchainRank.Seventh, CrownListSubchainRank.Thirteenth, CrownListSubchainRank.Nineteenth, CrownListSubchainRank.TwentyFifth, CrownListSubchainRank.ThirtyFirst };

            for (int i = 0; i < isOk.Length; i++)
            {
                // Finds any subchain with a URL whose rank is in the current set. The result only
                // sets the flag and is not used further.
                MCrownListSubchain sc = crownList.SubchainList.Find(r => string.IsNullOrEmpty(r.Url) == false && cloumnRanks.Contains(r.Rank));
                if (sc != null)
                {
                    isOk[i] = true;
                }
                // Adds one to every rank in the set, so pass i tests the ranks that lie i steps
                // after the six starting ranks.
                for (int j = 0; j < cloumnRanks.Count; j++)
                {
                    cloumnRanks[j]++;
                }
            }

            {
                for (int j = 0; j < crownList.ColCount; j++)
                {
                    // A column counts as a URL column as soon as one of its cells has a URL. After
                    // that, every declared row in it must have one.
                    if (isOk[j])
                    {
                        errlist = crownList.SubchainList.Where(sc => sc.RowIndex <= crownList.RowCount && sc.ColIndex == j + 1 && string.IsNullOrEmpty(sc.Url)).Select(sc => MCrownListSubchain.GetRankDes(sc.Rank)).ToList();
                        if (errlist != null && errlist.Count > 0)
                        {
                            errDetail = string.Join(",", errlist.ToArray());
                            return MelrorixEnum.ErrorCode.Domain_Is_Null;
                        }
                    }
                }
            }
            {
                for (int j = 0; j < crownList.ColCount; j++)
                {
                    if (isOk[j])
                    {
                        errlist = crownList.SubchainList.Where(r => r.RowIndex <= crownList.RowCount && r.ColIndex == j + 1 && MyTools.ValidateDomains(BAccount.CurrentAccount.domains, r.Url, false) == false).Select(r => MCrownListSubchain.GetRankDes(r.Rank)).ToList();
                        if (errlist != null && errlist.Count > 0)
                        {
                            errDetail = string.Join(",", errlist.ToArray());
                            return MelrorixEnum.ErrorCode.Domain_Is_NotValid;
                        }
                    }
                }
            }
            #endregion

            #region 检查含有Url的列数不应超过Max(2,总列数-2)
            {
                
                    // Counts the declared columns flagged as carrying URLs.
                    int containCount = 0;
                    for (int j = 0; j < crownList.ColCount; j++)
                    {
                        if (isOk[j])
                        {
                            containCount++;
                        }
                    }
                    // The limit is Max(2, ColCount - 2). For example, 6 columns allow 4 URL
                    // columns, while 3 columns still allow 2.
                    if (containCount > Math.Max(2, crownList.ColCount - 2))
                    {
                        string error = string.Format("当前最多只能选择{0}列带有URL信息，目前有{1}列，请检查！", Math.Max(2, crownList.ColCount - 2), containCount);
                        // This stage reports through ErrorCodeMessage rather than errDetail, so
                        // ErrorDetail still holds older text after this failure.
                        ErrorCodeMessage.SetMessage(MelrorixEnum.ErrorCode.UrlColumnCount_is_UnValid, error);
                        return MelrorixEnum.ErrorCode.UrlColumnCount_is_UnValid;
                    }
                
            }
            #endregion

            return MelrorixEnum.ErrorCode.Success;
        }

        /// <summary>
        /// Like GetTag but does not modify the list. It compares current values with their Backup
        /// copies instead of the ColumnState tags. It returns OnlineCell at the first difference
        /// and Nothing when all match.
        /// </summary>
        public static MelrorixEnum.OnlineType ValidateTag(MCrownList crown)
        {
            if (crown.Tag == MelrorixEnum.OnlineType.Add || crown.Tag == MelrorixEnum.OnlineType.OnlineRow)
            {
                return crown.Tag;
            }

            #region 暂停

            if (crown.Pause != crown.PauseBackup)
            {
                return MelrorixEnum.OnlineType.OnlineCell;
            }
            #endregion

            #region 子链

            foreach (MCrownListSubchain sc in crown.SubchainList)
            {
                // String inequality compares text, so a null backup against an empty name still
                // counts as a change.
                if (sc.Name != sc.NameBackup)
                {
                    return MelrorixEnum.OnlineType.OnlineCell;
                }
                if (sc.Url != sc.UrlBackup)
                {
                    return MelrorixEnum.OnlineType.OnlineCell;
                }
            }
            #endregion
            return MelrorixEnum.OnlineType.Nothing;
        }
    }
}
