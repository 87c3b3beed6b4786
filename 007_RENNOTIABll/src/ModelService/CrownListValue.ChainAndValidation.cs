/*
 * Validates and completes crown lists, each made of ranked subchains laid out in a grid of rows
 * and columns. CompleteChain fills in a blank subchain for every missing rank up to
 * MCrownList.MOBILE_CHAIN_COUNT and sorts by rank. PreValidate depends on that full, rank-sorted
 * list, because it reaches cells by position as row times
 * MCrownListSubchain.SUBCHAIN_COUNT_ONE_ROW plus column. It returns the first failing ErrorCode
 * and writes the offending positions into errDetail. ValidateTag compares live values with their
 * backups to decide whether an online crown has changed.
 */
using MelrorixEnum = RENNOTIA.Model.MelrorixEnum;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using RENNOTIA.API.Melrorix;
using RENNOTIA.Model;
using RENNOTIA.Model.Entity;
using RENNOTIA.Model.MelrorixEnum;

using Caliburn.Micro;

using Melrorix.Language;
using RENNOTIA.Common;

using log4net;

using RENNOTIA.BizConstants;
namespace RENNOTIA.Bll.ModelService
{
    public partial class CrownListValue
    {
        public const int ListComponentBindGroupMaxCount = 1;

        /// <summary>
        /// Returns null for null input. Existing subchains are kept as they are, including ranks
        /// outside 1..MOBILE_CHAIN_COUNT and duplicate ranks, so the list can end up longer than
        /// the chain count.
        /// </summary>
        public static Model.Entity.CrownList CompleteChain(Model.Entity.CrownList crownList)
        {
            if (crownList == null)
                return crownList;
            if (crownList.SubchainList == null)
                crownList.SubchainList = new List<CrownListSubchain>();
            // Maps each expected rank, starting at 1, to whether a subchain already holds it.
            Dictionary<int, bool> existsDict = new Dictionary<int, bool>();
            for (int i = 0; i < MCrownList.MOBILE_CHAIN_COUNT; i++)
            {
                existsDict.Add(i + 1, false);
            }
            foreach (var item in crownList.SubchainList)
            {
                int key = (int)item.Rank;
                if (existsDict.ContainsKey(key))
                    existsDict[key] = true;
            }
            foreach (var item in existsDict)
            {
                if (!item.Value)
                {
                    // Missing ranks get a blank subchain with an empty Name and Url, so the name
                    // checks in PreValidate report them rather than the code running past the end
                    // of the list.
                    CrownListSubchain subchain = new CrownListSubchain()
                    {
                        Extraideauuid = crownList.UUID,
                        Rank = (CrownListSubchainRank)item.Key,
                        Name = "",
                        Url = ""
                    };
                    crownList.SubchainList.Add(subchain);
                }
            }
            crownList.SubchainList.Sort((sc1, sc2) => (int)sc1.Rank - (int)sc2.Rank);
            return crownList;
        }


        /// <summary>
        /// 创建或修改王冠列表预验证
        /// </summary>
        /// <param name="isContainsUrl">每列是否包含Url</param>
        public static ErrorCode PreValidate(Model.Entity.CrownList crownList, string[] domainUrls, bool[] isContainsUrl)
        {
            // Sorting puts rank order and list position in line. Every index expression below
            // depends on it and on the list already being complete.
            crownList.SubchainList.Sort((sc1, sc2) => (int)sc1.Rank - (int)sc2.Rank);

            List<string> emptyPos = new List<string>();
            // The grid scanned is never smaller than the mobile minimum, even if RowCount or
            // ColCount is lower.
            for (int i = 0; i < Math.Max(crownList.RowCount, Model.Entity.CrownList.MOBILE_MIN_NEED_ROW_COUNT); i++)
            {
                for (int j = 0; j < Math.Max(crownList.ColCount, Model.Entity.CrownList.MOBILE_MIN_NEED_COL_COUNT); j++)
                {
                    if (string.IsNullOrEmpty(crownList.SubchainList[i * MCrownListSubchain.SUBCHAIN_COUNT_ONE_ROW + j].Name))
                        emptyPos.Add(MCrownListSubchain.GetRankDes(crownList.SubchainList[i * MCrownListSubchain.SUBCHAIN_COUNT_ONE_ROW + j].Rank));
                }
            }
            if (emptyPos.Count > 0)
            {
                errDetail = string.Join(",", emptyPos.ToArray());
                return ErrorCode.Col1;
            }
            emptyPos = new List<string>();
            // Bytes are counted with Encoding.Default, so the limits depend on that encoding.
            // Every cell in at least a 2x2 area needs 3 or more bytes.
            for (int i = 0; i < Math.Max(crownList.RowCount, 2); i++)//与服务器要求一致，链词长度下限需要预验证
            {
                for (int j = 0; j < Math.Max(crownList.ColCount, 2); j++)
                {
                    if (Encoding.Default.GetByteCount(crownList.SubchainList[i * MCrownListSubchain.SUBCHAIN_COUNT_ONE_ROW + j].Name) < 3)
                        emptyPos.Add(MCrownListSubchain.GetRankDes(crownList.SubchainList[i * MCrownListSubchain.SUBCHAIN_COUNT_ONE_ROW + j].Rank));
                }
            }
            if (emptyPos.Count > 0)
            {
                errDetail = string.Join(",", emptyPos.ToArray());
                return ErrorCode.Col1_CHAIN_RANGE;
            }


            emptyPos = new List<string>();
            // RowIndex is 1-based here. Rows with names of 8, 8 and 6 bytes sum to 22 and pass,
            // while a total of 19 or 41 is rejected.
            for (int i = 1; i <= crownList.RowCount; i++)
            {
                int sum = 0;
                foreach (var r in crownList.SubchainList.FindAll(r => r.RowIndex == i))
                {
                    sum = sum + Encoding.Default.GetByteCount(r.Name);
                }
                if (sum < 20 || sum > 40)
                {
                    emptyPos.Add(string.Format("第{0}行", i));
                }
            }
            if (emptyPos.Count > 0)
            {
                errDetail = string.Join(",", emptyPos.ToArray());
                return ErrorCode.Col1_LINE_LEN;
            }

            //验证每一列长度不超过2倍
            for (int i = 0; i < crownList.ColCount; i++)
            {
                // Each column starts from its first-row cell at index i, and the inner loop adds
                // the cells of the later rows.
                int min = Encoding.Default.GetByteCount(crownList.SubchainList[i].Name);
                int max = Encoding.Default.GetByteCount(crownList.SubchainList[i].Name);
                for (int j = 1; j < crownList.RowCount; j++)
                {
                    var subchain = crownList.SubchainList[i + j * MCrownListSubchain.SUBCHAIN_COUNT_ONE_ROW];
                    if (!string.IsNullOrEmpty(subchain.Name))//这行肯定不会为空，但还是加了这个判断
                    {
                        int length = Encoding.Default.GetByteCount(subchain.Name);
                        if (min > length)
                            min = length;
                        if (max < length)
                            max = length;
                    }
                }
                // Max may be at most twice min. With a min of 4 and a max of 8 the column passes,
                // and with a max of 9 it fails, because 8 < 9.
                if (min * 2 < max)
                    emptyPos.Add(string.Format("第{0}列", i + 1));
            }
            if (emptyPos != null && emptyPos.Count > 0)
            {
                errDetail = string.Join(",", emptyPos.ToArray());
                return ErrorCode.Col1_CHAIN_NOT_EXCEL_TWICE;
            }

            List<string> ghostUrlPos = new List<string>();

            for (int colIndex = 0; colIndex < crownList.ColCount; colIndex++)
            {
                // isContainsUrl must hold at least ColCount entries. In a column flagged as
                // carrying URLs, every cell within RowCount needs a non-empty Url.
                ghostUrlPos = crownList.SubchainList.Where(sc => isContainsUrl[colIndex] && sc.RowIndex <= crownList.RowCount && sc.ColIndex == colIndex + 1 && string.IsNullOrEmpty(sc.Url)).Select(r => MCrownListSubchain.GetRankDes(r.Rank)).ToList();
                if (ghostUrlPos != null && ghostUrlPos.Count > 0)
                {
                    errDetail = string.Join(",", ghostUrlPos.ToArray());
                    return ErrorCode.ColUrl_SHOULD_BE_EPMTY;
                }
            }

            for (int colIndex = 0; colIndex < crownList.ColCount; colIndex++)
            {
                if (isContainsUrl[colIndex])
                {
                    // The same flagged columns then have each Url checked by
                    // BCommon.ValidDomainUrls with true as its second argument. This runs only
                    // after the empty-Url check has passed for every column.
                    ghostUrlPos = crownList.SubchainList.Where(r => r.RowIndex <= crownList.RowCount && r.ColIndex == colIndex + 1 && !BCommon.ValidDomainUrls(r.Url, true)).Select(r => MCrownListSubchain.GetRankDes(r.Rank)).ToList();


                    if (ghostUrlPos != null && ghostUrlPos.Count > 0)
                    {
                        errDetail = string.Join(",", ghostUrlPos.ToArray());
                        return ErrorCode.ColUrl_NOT_IS_INVALID;
                    }
                }
            }


            // Caps the number of URL columns: with three or more columns at most two may carry
            // URLs, and with one or two columns at most one may.
            if (crownList.ColCount >= 3)
            {
                int containUrlColCount = 0;
                for (int i = 0; i < crownList.ColCount; i++)
                {
                    if (isContainsUrl[i])
                        containUrlColCount++;
                }
                if (containUrlColCount > 2)
                {
                    errDetail = string.Format("目前有{0}列，请检查！", containUrlColCount);
                    return ErrorCode.MANY_COL_NOT_GIVEN_URL;
                }
            }
            if (crownList.ColCount <= 2)
            {
                int containUrlColCount = 0;
                for (int i = 0; i < crownList.ColCount; i++)
                {
                    if (isContainsUrl[i])
                        containUrlColCount++;
                }
                if (containUrlColCount > 1)
                {
                    errDetail = string.Format("目前有{0}列，请检查！", containUrlColCount);
                    return ErrorCode.MANY_COL_NOT_GIVEN_URL2;
                }
            }

            // Reached only when every check above has passed.
            return ErrorCode.Zero;
        }

        /// <summary>
        /// 验证王冠表单是否被修改，包括名称和Tag标识是否存在修改
        /// 计算机王冠检查链词名称有无被修改
        /// 移动王冠是否暂停、链词名称和url有无被修改。
        /// </summary>
        public static MelrorixEnum.OnlineType ValidateTag(Model.Entity.CrownList crown)
        {
            // Invalid and LocalNew are returned unchanged, since those states are not compared
            // against backups.
            if (crown.Tag == MelrorixEnum.OnlineType.Invalid || crown.Tag == MelrorixEnum.OnlineType.LocalNew)
                return crown.Tag;

            // Any difference in pause state, or in any subchain's Name or Url against its backup,
            // marks the crown Changed. The first mismatch ends the scan.
            if (crown.Pause != crown.PauseBackup)//王冠组是否暂停被修改
                return MelrorixEnum.OnlineType.Changed;

            foreach (var subchain in crown.SubchainList)
            {
                if (subchain.Name != subchain.NameBackup)//链词名称是否被修改
                    return MelrorixEnum.OnlineType.Changed;
                if (subchain.Url != subchain.UrlBackup)//链词Url被修改
                    return MelrorixEnum.OnlineType.Changed;
            }
            // Success means the crown matches what was stored, with no edits found.
            return MelrorixEnum.OnlineType.Success;
        }
    }
}
