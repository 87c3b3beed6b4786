using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using RENNOTIA.API.Melrorix;
using RENNOTIA.API.Melrorix.Utilities;
using RENNOTIA.Model;
using RENNOTIA.Model.Entity;
using RENNOTIA.Model.Wrapper;
using RENNOTIA.Model.MelrorixEnum;

using Caliburn.Micro;
using Melrorix.Framework.EventHandle;

using RENNOTIA.API.Melrorix.Request.SuperCrownidea;
using RENNOTIA.API.Melrorix.Response.SuperCrownidea;
using Melrorix.Language;
using RENNOTIA.API.Melrorix.Response.Account;
using RENNOTIA.Common;
using RENNOTIA.Model.MelrorixEnum.Params;

using log4net;
using RENNOTIA.API.Melrorix.Response.Planer;

using RENNOTIA.API.Melrorix.Request.Planner;
using RENNOTIA.Dal;
using RENNOTIA.Bll.ModelService.EventModels;
using RENNOTIA.Model.MelrorixEnum.CrownCservice;
using RENNOTIA.Common.Log;
using RENNOTIA.BizConstants;
namespace RENNOTIA.Bll.ModelService
{
    public class CrownListValue
    {
        public const int ListComponentBindGroupMaxCount = 1;

        /// <summary>
        /// Shared static state: each failed validation overwrites it, and a passing validation
        /// leaves the previous text unchanged. ErrorDetail therefore holds the most recent failure.
        /// </summary>
        private static string errDetail = string.Empty;
        private static int errPosition = 0;

        /// <summary>
        /// 暂停状态字符串显示
        /// </summary>
        public static string PauseStr(bool pause)
        {
            if (!pause)
                return AppSetting.SuperCrownideaPauseFalseString;
            else
                return AppSetting.SuperCrownideaPauseTrueString;
        }
        /// <summary>
        /// 验证时错误的详细信息
        /// </summary>
        public static string ErrorDetail
        {
            get { return errDetail; }
        }
        /// <summary>
        ///验证列表组列时发生错误的BiddingId
        /// </summary>
        public static string ErrPosition
        {
            get
            {
                // An empty string is shown when the position is 0.
                return errPosition == 0 ? string.Empty : errPosition.ToString();
            }
        }
        /// <summary>
        /// LocalNew takes priority over any server status. Each pair of status codes maps to one
        /// label, and codes that are not listed give an empty string.
        /// </summary>
        public static string StatusStr(MelrorixEnum.OnlineType tag, int status)
        {
            if (MelrorixEnum.OnlineType.LocalNew == tag)
                return AppSetting.LocalNew;

            switch (status)
            {
                case 95:
                case 105:
                    return AppSetting.Status95String;
                case 96:
                case 108:
                    return AppSetting.Status96String;
                case 97:
                case 106:
                    return AppSetting.Status97String;
                case 98:
                case 107:
                    return AppSetting.Status98String;
                default:
                    return string.Empty;
            }
        }





        /// <summary>
        /// Only 2 is labelled as mobile. Every other value, including 0 or an unknown value, is
        /// labelled as computer.
        /// </summary>
        public static string DeviceTypeStr(int deviceType)
        {
            if (deviceType == 2)
                return "移动";
            else
                return "计算机";
        }

        /// <summary>
        /// Ensures a mobile crown list has one subchain for every rank from 1 to
        /// MCrownList.MOBILE_CHAIN_COUNT, adding blank ones (empty Name and Url) for missing ranks,
        /// then sorts by rank. A null list is returned as null. Existing subchains whose rank falls
        /// outside that range, and duplicate ranks, are kept as they are.
        /// </summary>
        public static MCrownList CompleteChain(MCrownList crownList)
        {
            if (crownList == null)
                return crownList;
            if (crownList.SubchainList == null)
                crownList.SubchainList = new List<MCrownListSubchain>();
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
                    MCrownListSubchain subchain = new MCrownListSubchain()
                    {
                        Extraideauuid = crownList.Extraideauuid,
                        Rank = (CrownListSubchainRank)item.Key,
                        Name = "",
                        Url = ""
                    };
                    crownList.SubchainList.Add(subchain);
                }
            }
            // The validators index SubchainList by position (row * SUBCHAIN_COUNT_ONE_ROW +
            // column), so this rank order, with no gaps, is what makes a position match a grid
            // cell.
            crownList.SubchainList.Sort((x, y) => (int)x.Rank - (int)y.Rank);
            return crownList;
        }

        /// <summary>
        /// Same completion as the MCrownList overload, for the entity type. New blank subchains
        /// take the list's UUID as their Extraideauuid.
        /// </summary>
        public static Model.Entity.CrownList CompleteChain(Model.Entity.CrownList crownList)
        {
            if (crownList == null)
                return crownList;
            if (crownList.SubchainList == null)
                crownList.SubchainList = new List<CrownListSubchain>();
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
        /// Sets Tag to Changed if the pause state or any subchain's Name or Url is marked modified,
        /// and otherwise to Success, which also clears an earlier Changed. LocalNew and Invalid
        /// lists are left as they are.
        /// </summary>
        public static void GetTag(MCrownList crownList)
        {
            if (crownList.Tag != MelrorixEnum.OnlineType.LocalNew
                && crownList.Tag != MelrorixEnum.OnlineType.Invalid
                )
            {
                bool isChanged = false;//暂停状态或任一链词的名称、Url被修改，则tag标识为Changed
                if (crownList.PauseTag == MelrorixEnum.ColumnState.modified)
                {
                    crownList.Tag = MelrorixEnum.OnlineType.Changed;
                    isChanged = true;
                    return;
                }
                crownList.SubchainList.ForEach(r =>
                {
                    if (r.UrlTag == MelrorixEnum.ColumnState.modified || r.NameTag == MelrorixEnum.ColumnState.modified)
                    {
                        crownList.Tag = MelrorixEnum.OnlineType.Changed;
                        isChanged = true;
                        // This return leaves only the lambda for the current item, so ForEach
                        // still visits the remaining subchains. isChanged carries the result out
                        // of the loop.
                        return;
                    }
                }
                );
                if (isChanged)
                {
                    crownList.Tag = MelrorixEnum.OnlineType.Changed;
                    return;
                }
                else
                    crownList.Tag = MelrorixEnum.OnlineType.Success;
            }
        }




        /// <summary>
        /// 验证一个王冠列表组中的链
        /// </summary>
        public static ErrorCode ValidateSubchain(MCrownList crownList, int colIndex, bool isContainUrl)
        {
            crownList.SubchainList.Sort((sc1, sc2) => (int)sc1.Rank - (int)sc2.Rank);
            // Only this column's subchains are kept, in rank order, so subchains[i] is the
            // column's (i + 1)th row.
            var subchains = crownList.SubchainList.Where(r => r.ColIndex == colIndex).ToList();

            if (subchains != null && subchains.Count > 0)
            {
                int realRowCount = 0;
                // Scans from the end for the last row in this column that has a Name or a Url.
                // Trailing blank rows are left out of every check below, and if the column is
                // entirely blank, realRowCount stays 0 and only the ratio check can fail.
                for (int i = subchains.Count - 1; i >= 0; i--)
                {
                    if (!string.IsNullOrEmpty(subchains[i].Name) || !string.IsNullOrEmpty(subchains[i].Url))
                    {
                        realRowCount = i + 1;
                        break;
                    }
                }

                List<string> emptyPos = new List<string>();
                for (int i = 0; i < realRowCount; i++)
                {
                    if (string.IsNullOrEmpty(subchains[i].Name))
                        emptyPos.Add(MCrownListSubchain.GetRankDes(subchains[i].Rank));
                }
                if (emptyPos.Count > 0)
                {
                    errDetail = string.Join(",", emptyPos.ToArray());
                    return ErrorCode.Col1;
                }
                emptyPos = new List<string>();
                for (int i = 0; i < realRowCount; i++)
                {
                    // Lengths are counted in bytes of the system ANSI code page, not in
                    // characters, so one name can give different counts on machines with different
                    // code pages. A name passes this check only if it is at least 3 bytes long.
                    if (Encoding.Default.GetByteCount(subchains[i].Name) < 3)
                        emptyPos.Add(MCrownListSubchain.GetRankDes(subchains[i].Rank));
                }
                if (emptyPos.Count > 0)
                {
                    errDetail = string.Join(",", emptyPos.ToArray());
                    return ErrorCode.Col1_CHAIN_RANGE;
                }

                //验证该列长度不超过2倍
                int min = Encoding.Default.GetByteCount(crownList.SubchainList[colIndex - 1].Name);
                int max = Encoding.Default.GetByteCount(crownList.SubchainList[colIndex - 1].Name);
                for (int j = 1; j < crownList.RowCount; j++)
                {
                    var subchain = crownList.SubchainList[colIndex - 1 + j * MCrownListSubchain.SUBCHAIN_COUNT_ONE_ROW];
                    if (!string.IsNullOrEmpty(subchain.Name))
                    {
                        int length = Encoding.Default.GetByteCount(subchain.Name);
                        if (min > length)
                            min = length;
                        if (max < length)
                            max = length;
                    }
                }
                // Fails when the longest name is more than twice the shortest one. Example: min 4
                // bytes with max 9 fails, while max 8 passes.
                if (min * 2 < max)
                    emptyPos.Add(string.Format("第{0}列", colIndex));
                if (emptyPos != null && emptyPos.Count > 0)
                {
                    errDetail = string.Join(",", emptyPos.ToArray());
                    return ErrorCode.Col1_CHAIN_NOT_EXCEL_TWICE;
                }

                if (isContainUrl)
                {
                    // Only rows up to the last filled row are included, so a blank trailing row
                    // does not need a URL.
                    List<string> ghostUrlPos = subchains.Where(sc => sc.RowIndex <= realRowCount && string.IsNullOrEmpty(sc.Url)).Select(r => MCrownListSubchain.GetRankDes(r.Rank)).ToList();
                    if (ghostUrlPos != null && ghostUrlPos.Count > 0)
                    {
                        errDetail = string.Join(",", ghostUrlPos.ToArray());
                        return ErrorCode.ColUrl_SHOULD_BE_EPMTY;
                    }

                    ghostUrlPos = subchains.Where(r => r.RowIndex <= realRowCount && !BCommon.ValidDomainUrls(r.Url, true)).Select(r => MCrownListSubchain.GetRankDes(r.Rank)).ToList();
                    if (ghostUrlPos != null && ghostUrlPos.Count > 0)
                    {
                        errDetail = string.Join(",", ghostUrlPos.ToArray());
                        return ErrorCode.ColUrl_NOT_IS_INVALID;
                    }
                }
            }
            return ErrorCode.Zero;
        }


        /// <summary>
        /// 创建或修改王冠列表预验证
        /// </summary>
        /// <param name="isContainsUrl">每列是否包含Url</param>
        public static ErrorCode PreValidate(Model.Entity.CrownList crownList, string[] domainUrls, bool[] isContainsUrl)
        {
            crownList.SubchainList.Sort((sc1, sc2) => (int)sc1.Rank - (int)sc2.Rank);

            List<string> emptyPos = new List<string>();
            // Checks at least the minimum required rows and columns, even when RowCount or
            // ColCount is smaller. Because of this, cells the user has not counted must still be
            // filled.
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
            // Short names are checked over at least a 2 x 2 grid, whatever RowCount and ColCount
            // are.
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
            for (int i = 1; i <= crownList.RowCount; i++)
            {
                int sum = 0;
                foreach (var r in crownList.SubchainList.FindAll(r => r.RowIndex == i))
                {
                    sum = sum + Encoding.Default.GetByteCount(r.Name);
                }
                // The byte total of all names in a row must be from 20 to 40 inclusive. Example:
                // names of 8, 6 and 8 bytes give 22, which passes, while 8 + 6 + 4 = 18 fails.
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
                if (min * 2 < max)
                    emptyPos.Add(string.Format("第{0}列", i + 1));
            }
            if (emptyPos != null && emptyPos.Count > 0)
            {
                errDetail = string.Join(",", emptyPos.ToArray());
                return ErrorCode.Col1_CHAIN_NOT_EXCEL_TWICE;
            }

            List<string> ghostUrlPos = new List<string>();

            // isContainsUrl must hold at least ColCount entries. When a column is marked as
            // containing URLs, every one of its rows up to RowCount needs a URL.
            for (int colIndex = 0; colIndex < crownList.ColCount; colIndex++)
            {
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
                    ghostUrlPos = crownList.SubchainList.Where(r => r.RowIndex <= crownList.RowCount && r.ColIndex == colIndex + 1 && !BCommon.ValidDomainUrls(r.Url, true)).Select(r => MCrownListSubchain.GetRankDes(r.Rank)).ToList();


                    if (ghostUrlPos != null && ghostUrlPos.Count > 0)
                    {
                        errDetail = string.Join(",", ghostUrlPos.ToArray());
                        return ErrorCode.ColUrl_NOT_IS_INVALID;
                    }
                }
            }


            // With three or more columns, at most two may carry URLs. With one or two columns, at
            // most one may.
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

            return ErrorCode.Zero;
        }

        /// <summary>
        /// 创建或修改王冠列表预验证
        /// </summary>
        /// <param name="isContainsUrl">每列是否包含Url</param>
        public static ErrorCode PreValidate(MCrownList crownList, string[] domainUrls, bool[] isContainsUrl)
        {
            crownList.SubchainList.Sort((sc1, sc2) => (int)sc1.Rank - (int)sc2.Rank);

            List<string> emptyPos = new List<string>();
            for (int i = 0; i < Math.Max(crownList.RowCount, MCrownList.MOBILE_MIN_NEED_ROW_COUNT); i++)
            {
                for (int j = 0; j < Math.Max(crownList.ColCount, MCrownList.MOBILE_MIN_NEED_COL_COUNT); j++)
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
                    ghostUrlPos = crownList.SubchainList.Where(r => r.RowIndex <= crownList.RowCount && r.ColIndex == colIndex + 1 && !BCommon.ValidDomainUrls(r.Url, true)).Select(r => MCrownListSubchain.GetRankDes(r.Rank)).ToList();


                    if (ghostUrlPos != null && ghostUrlPos.Count > 0)
                    {
                        errDetail = string.Join(",", ghostUrlPos.ToArray());
                        return ErrorCode.ColUrl_NOT_IS_INVALID;
                    }
                }
            }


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

            return ErrorCode.Zero;
        }

        /// <summary>
        /// 创建或修改王冠列表预验证
        /// </summary>
        public static ErrorCode Validate(MCrownList crownList, string[] domainUrls)
        {
            crownList.SubchainList.Sort((sc1, sc2) => (int)sc1.Rank - (int)sc2.Rank);

            List<string> emptyPos = new List<string>();
            for (int i = 0; i < Math.Max(crownList.RowCount, MCrownList.MOBILE_MIN_NEED_ROW_COUNT); i++)
            {
                for (int j = 0; j < Math.Max(crownList.ColCount, MCrownList.MOBILE_MIN_NEED_COL_COUNT); j++)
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
                if (min * 2 < max)
                    emptyPos.Add(string.Format("第{0}列", i + 1));
            }
            if (emptyPos != null && emptyPos.Count > 0)
            {
                errDetail = string.Join(",", emptyPos.ToArray());
                return ErrorCode.Col1_CHAIN_NOT_EXCEL_TWICE;
            }

            // Works out which columns have URLs, since the caller does not pass this in. Pass i
            // checks the column head ranks R1, R7, R13 and R19, each moved on by i (for example,
            // pass 1 checks R2, R8, R14 and R20). A column counts as having URLs if any of those
            // ranks has a non-empty Url.
            bool[] isContainsUrl = new bool[4];
            List<CrownListSubchainRank> cloumnRanks = new List<CrownListSubchainRank>() { CrownListSubchainRank.R1, CrownListSubchainRank.R7, CrownListSubchainRank.R13, CrownListSubchainRank.R19 };
            for (int i = 0; i < isContainsUrl.Length; i++)
            {
                if (crownList.SubchainList.Find(r => !string.IsNullOrEmpty(r.Url) && cloumnRanks.Contains(r.Rank)) != null)
                    isContainsUrl[i] = true;
                for (int j = 0; j < cloumnRanks.Count; j++)
                {
                    cloumnRanks[j] = (CrownListSubchainRank)((int)cloumnRanks[j] + 1);
                }
            }

            List<string> ghostUrlPos = new List<string>();

            for (int colIndex = 0; colIndex < crownList.ColCount; colIndex++)
            {
                if (isContainsUrl[colIndex])
                {
                    ghostUrlPos = crownList.SubchainList.Where(sc => isContainsUrl[colIndex] && sc.RowIndex <= crownList.RowCount && sc.ColIndex == colIndex + 1 && string.IsNullOrEmpty(sc.Url)).Select(r => MCrownListSubchain.GetRankDes(r.Rank)).ToList();
                    if (ghostUrlPos != null && ghostUrlPos.Count > 0)
                    {
                        errDetail = string.Join(",", ghostUrlPos.ToArray());
                        return ErrorCode.ColUrl_SHOULD_BE_EPMTY;
                    }
                }
            }

            for (int colIndex = 0; colIndex < crownList.ColCount; colIndex++)
            {
                if (isContainsUrl[colIndex])
                {
                    ghostUrlPos = crownList.SubchainList.Where(r => r.RowIndex <= crownList.RowCount && r.ColIndex == colIndex + 1 && !BCommon.ValidDomainUrls(r.Url, true)).Select(r => MCrownListSubchain.GetRankDes(r.Rank)).ToList();

                    if (ghostUrlPos != null && ghostUrlPos.Count > 0)
                    {
                        errDetail = string.Join(",", ghostUrlPos.ToArray());
                        return ErrorCode.ColUrl_NOT_IS_INVALID;
                    }
                }
            }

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


            return ErrorCode.Zero;
        }

        /// <summary>
        /// 验证王冠表单是否被修改，包括名称和Tag标识是否存在修改
        /// 计算机王冠检查链词名称有无被修改
        /// 移动王冠是否暂停、链词名称和url有无被修改。
        /// </summary>
        public static MelrorixEnum.OnlineType ValidateTag(Model.Entity.CrownList crown)
        {
            // Lists that are new locally or invalid keep their tag, because they have no server
            // values to compare against.
            if (crown.Tag == MelrorixEnum.OnlineType.Invalid || crown.Tag == MelrorixEnum.OnlineType.LocalNew)
                return crown.Tag;

            if (crown.Pause != crown.PauseBackup)//王冠组是否暂停被修改
                return MelrorixEnum.OnlineType.Changed;

            foreach (var subchain in crown.SubchainList)
            {
                if (subchain.Name != subchain.NameBackup)//链词名称是否被修改
                    return MelrorixEnum.OnlineType.Changed;
                if (subchain.Url != subchain.UrlBackup)//链词Url被修改
                    return MelrorixEnum.OnlineType.Changed;
            }
            return MelrorixEnum.OnlineType.Success;
        }



        public enum ValidateType
        {
            All = 0,
            Col1 = 1,
            Col2 = 2,
            Col3 = 3,
            Col4 = 4,
            Col5 = 5,
            Col6 = 6
        }
    }
}
