/*
 * Validates promoted-idea ads (MExtraidea and Extraidea) before they are saved or uploaded, and
 * supplies display strings, list padding and change tracking for them. Each Validate overload runs
 * a fixed chain of checks on the subchain titles and URLs, the first picture, the account domains
 * and the image file, and returns the first ErrorCode that fails, or Success. ValidateExcelOrBatch
 * sets the shared static flag isExcelOrBatch around the MExtraidea Validate call, which changes
 * how mobile picture sizes are judged. CompleteChainAndPic pads and sorts the lists that GetTag
 * and Validate index by rank and by PicList[0]. UpdateTag compares each column with its Backup
 * value and sets the column tags and the ad-level Tag.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using RENNOTIA.BizConst.utils.charprocess;
using RENNOTIA.Model;
using RENNOTIA.Model.Entity;
using RENNOTIA.Model.MelrorixEnum;
using Melrorix.Language;

namespace RENNOTIA.Bll.ModelService
{
    /// <summary>
    /// 推广想法应用层校验类
    /// </summary>
    public class ExtraideaValue
    {
        /// <summary>
        /// Shared by every caller of the class. Only ValidateExcelOrBatch sets it, and its finally
        /// block resets it. Both Validate overloads read it in the picture-size step.
        /// </summary>
        static bool isExcelOrBatch;

        /// <summary>
        /// 针对内存对象的validate
        /// </summary>
        /// <param name="extraidea"></param>
        /// <param name="domainUrls">账户的域名列表，计算机端子链及图片链接须属于其中</param>
        /// <param name="picIsAbsolutePath">default:false,true为绝对路径</param>
        /// <returns></returns>
        public static ErrorCode Validate(MExtraidea extraidea, string[] domainUrls, params bool[] picIsAbsolutePath)
        {
            // Checks run in a fixed order and the first failure decides the ErrorCode returned, so
            // reordering them changes which error a user sees for an ad with several problems.
            // DeviceType 1 is treated as PC and 2 as mobile throughout.
            if (extraidea.DeviceType == 1 && extraidea.SubchainList == null)
                return ErrorCode.TitleUrlIsNull;
            //PC端第1-4子链标题及url必须项，第5项及后续标题，url均为非必须项
            string nameRank1 = extraidea.SubchainList.Cast<MExtraideaSubchain>().SingleOrDefault(sc => sc.Rank == 1).Name;
            string nameRank2 = extraidea.SubchainList.Cast<MExtraideaSubchain>().SingleOrDefault(sc => sc.Rank == 2).Name;
            string nameRank3 = extraidea.SubchainList.Cast<MExtraideaSubchain>().SingleOrDefault(sc => sc.Rank == 3).Name;
            string nameRank4 = extraidea.SubchainList.Cast<MExtraideaSubchain>().SingleOrDefault(sc => sc.Rank == 4).Name;
            string nameRank5 = extraidea.SubchainList.Cast<MExtraideaSubchain>().SingleOrDefault(sc => sc.Rank == 5).Name;
            // On PC the titles of ranks 1 to 4 are required. Rank 5 is optional and is only
            // length-checked further down when it is not empty.
            if (extraidea.DeviceType == 1)
            {
                if (string.IsNullOrEmpty(nameRank1) || string.IsNullOrEmpty(nameRank2) || string.IsNullOrEmpty(nameRank3) || string.IsNullOrEmpty(nameRank4))
                    return ErrorCode.TitleUrlIsNull;
            }

            //M	5.40		有图片必须配子链
            if (extraidea.DeviceType == 2)
            {
                // On mobile an ad with neither a rank-1 title nor a first picture is rejected. A
                // picture alone or a title alone passes this step.
                if (string.IsNullOrEmpty(extraidea.SubchainList.Cast<MExtraideaSubchain>().SingleOrDefault(sc => sc.Rank == 1).Name) && string.IsNullOrEmpty(extraidea.PicList[0].Pic))
                    return ErrorCode.PicTitleIsNull;
            }

            //	下面new old两个判断用于保证校验通过的多个url 标题的个数也就相等
            if (extraidea.SubchainList.Count(m => !string.IsNullOrEmpty(m.Name)) != extraidea.SubchainList.Count(m => !string.IsNullOrEmpty(m.Url)))
                return ErrorCode.ChainTitleMismatchOldNew;

            //.02.16 验证上传的图片和url
            if (extraidea.PicList.Count > 0)
            {
                // Only PicList[0] is examined. A picture file without a target URL gives
                // PicMatchLackUrl, and a URL without a picture gives UrlMatchLackPic.
                if (!string.IsNullOrEmpty(extraidea.PicList[0].Pic) && string.IsNullOrEmpty(extraidea.PicList[0].PicUrl))
                    return ErrorCode.PicMatchLackUrl;
            }
            if (extraidea.PicList.Count > 0)
            {
                if (string.IsNullOrEmpty(extraidea.PicList[0].Pic) && !string.IsNullOrEmpty(extraidea.PicList[0].PicUrl))
                    return ErrorCode.UrlMatchLackPic;
            }

            //子链标题不可重复（不区分大小写）
            int distinctNameCount = extraidea.SubchainList.Select(m => m.Name == null ? "" : m.Name.ToLower()).Where(name => !string.IsNullOrEmpty(name)).Distinct().Count();
            // Empty titles count as distinct slots, and the sum is compared with 5. Example with
            // five subchains "Home", "home", "News", "", "": the lowercase distinct non-empty
            // names are {home, news} = 2, plus 2 empty gives 4 < 5, so the result is
            // ChainTitleRepeated.
            if (distinctNameCount + extraidea.SubchainList.Count(m => string.IsNullOrEmpty(m.Name)) < 5)
                return ErrorCode.ChainTitleRepeated;
            // With five subchains, any repeated Rank leaves fewer than 5 distinct values. Example:
            // ranks 1, 2, 3, 3, 5 give 4 distinct values, so the result is ChainRankRepeated.
            if (extraidea.SubchainList.Select(m => m.Rank).Distinct().Count() < 5)
                return ErrorCode.ChainRankRepeated;
            // The length is measured in Encoding.Default bytes of the raw URL, so how many bytes a
            // character takes depends on that encoding. A null URL counts as 0 bytes.
            if (extraidea.SubchainList.Count(m => Encoding.Default.GetBytes(m.Url ?? "").Length > 1024) > 0)
                return ErrorCode.ChainUrlTooLong;

            int titleCount = extraidea.SubchainList.Count(m => !string.IsNullOrEmpty(m.Name));
            // A titled subchain counts only when BizUrlUtils.validateDomain returns a non-empty
            // result for its URL. One titled subchain whose URL fails that test makes the counts
            // differ and yields ChainUrlInvalid.
            int validUrlCount = extraidea.SubchainList.Count(m => !string.IsNullOrEmpty(m.Name) && !string.IsNullOrEmpty(BizUrlUtils.validateDomain(m.Url)));
            if (titleCount != validUrlCount)
                return ErrorCode.ChainUrlInvalid;
            // The picture URL is tested only when a picture is set, which matches the pairing rule
            // enforced above.
            if (extraidea.PicList.Count > 0 && !string.IsNullOrEmpty(extraidea.PicList[0].Pic) && string.IsNullOrEmpty(BizUrlUtils.validateDomain(extraidea.PicList[0].PicUrl)))
                return ErrorCode.PicUrlInvalid;

            if (extraidea.DeviceType == 1)
            {
                // On PC the account's domain list is first expanded by BCommon.GetExtDomainUrls,
                // and every non-empty subchain and picture URL must then match an entry.
                string[] domainUrlsExt = BCommon.GetExtDomainUrls(domainUrls, true);
                // A URL matches when BizUrlUtils.getMainDomain gives it a non-empty main domain
                // and that text occurs inside at least one expanded entry. This is a plain
                // substring test, not an equality test. A URL whose main domain comes back empty
                // never matches and fails.
                if (extraidea.SubchainList.Count(m => !string.IsNullOrEmpty(m.Url) && domainUrlsExt.ToList().Count(url => !string.IsNullOrEmpty(BizUrlUtils.getMainDomain(m.Url)) && url.Contains(BizUrlUtils.getMainDomain(m.Url))) == 0) > 0)
                    return ErrorCode.ChainUrlDomainMismatch;
                if (extraidea.PicList.Count(m => !string.IsNullOrEmpty(m.PicUrl) && domainUrlsExt.ToList().Count(url => !string.IsNullOrEmpty(BizUrlUtils.getMainDomain(m.PicUrl)) && url.Contains(BizUrlUtils.getMainDomain(m.PicUrl))) == 0) > 0)
                    return ErrorCode.PicUrlDomainMismatch;
            }
            else
            {
                // Mobile ads ignore domainUrls. Every subchain URL and every picture URL, empty
                // ones included, is passed to BCommon.ValidDomainUrls instead.
                if (extraidea.SubchainList.Any(m => !BCommon.ValidDomainUrls(m.Url, true)))
                    return ErrorCode.ChainUrlDomainMismatch;
                if (extraidea.PicList.Any(m => !BCommon.ValidDomainUrls(m.PicUrl, true)))
                    return ErrorCode.PicUrlDomainMismatch;
            }

            if (extraidea.PicList.Count > 0)
            {
                // The 1024-byte limit applies to the output of validateDomain for the first
                // picture URL, not to the raw URL. A null result counts as 0 bytes.
                if (Encoding.Default.GetBytes(BizUrlUtils.validateDomain(extraidea.PicList[0].PicUrl ?? "") ?? "").Length > 1024)
                    return ErrorCode.PicUrlTooLong;
            }

            if (extraidea.DeviceType == 2)
            {
                // A mobile ad with exactly one title needs some subchain whose title is at least 8
                // bytes. Because only one title is non-empty, that is in effect the lone title.
                if (extraidea.SubchainList.Count(m => !string.IsNullOrEmpty(m.Name)) == 1)
                {
                    if (extraidea.SubchainList.Count(m => Encoding.Default.GetBytes(m.Name ?? "").Length >= 8) == 0)
                        return ErrorCode.MobileChainTitleTooShort;
                }
            }

            if (extraidea.DeviceType == 1)
            {
                // ValidateSubchainStrLength returns true when a title is out of range, that is
                // under 6 or over 16 bytes. Example: "News" (4 bytes) fails and "Products" (8
                // bytes) passes. An empty rank-5 title is exempt.
                if (ValidateSubchainStrLength(nameRank1) || ValidateSubchainStrLength(nameRank2) || ValidateSubchainStrLength(nameRank3) || ValidateSubchainStrLength(nameRank4)
                    || !string.IsNullOrEmpty(nameRank5) && ValidateSubchainStrLength(nameRank5))
                    return ErrorCode.ChainTitleLengthWrong;
            }

            // Applies to every subchain on both device types, including PC ranks beyond 5 and
            // mobile titles that had no minimum check.
            if (extraidea.SubchainList.Count(m => Encoding.Default.GetBytes(m.Name ?? "").Length > 16) > 0)
                return ErrorCode.ChainTitleTooLong;

            if (extraidea.DeviceType == 1)
            {
                // Sums the title bytes of all subchains on PC. Example: five 9-byte titles give 45
                // > 42, so the result is ChainTitleTotalTooLongForPc, even though each title is
                // within 6 to 16.
                if (extraidea.SubchainList.Select(m => Encoding.Default.GetBytes(m.Name ?? "").Length).Sum() > 42)
                    return ErrorCode.ChainTitleTotalTooLongForPc;
            }

            if (extraidea.DeviceType == 2)
            {
                // On mobile the 32-byte total is enforced only when more than one title is
                // non-empty. A single title is bounded by the 8-byte minimum and the 16-byte
                // maximum instead.
                if (extraidea.SubchainList.Count(m => Encoding.Default.GetBytes(m.Name ?? "").Length != 0) > 1)
                {
                    if (extraidea.SubchainList.Select(m => Encoding.Default.GetBytes(m.Name ?? "").Length).Sum() > 32)
                        return ErrorCode.ChainTitleTotalTooLong;
                }
            }

            // The image file checks come last, so they run only after all text and URL rules have
            // passed. Only PicList[0] is read from disk.
            if (extraidea.PicList != null && extraidea.PicList.Count > 0)
            {
                if (!string.IsNullOrEmpty(extraidea.PicList[0].Pic))
                {
                    Image img = null;
                    try
                    {
                        // picIsAbsolutePath is a params array and only its first element is read.
                        // When no flag is passed, or the flag is false, the Pic value is resolved
                        // through BAccount.GetLocalPath and its existence is not checked first.
                        if (picIsAbsolutePath.Length > 0 && picIsAbsolutePath[0])
                        {
                            if (!File.Exists(extraidea.PicList[0].Pic))
                                return ErrorCode.PicIsNoExist;
                        }
                        string path = picIsAbsolutePath.Length > 0 && picIsAbsolutePath[0] ?
                            extraidea.PicList[0].Pic
                            : BAccount.GetLocalPath(extraidea.PicList[0].Pic);
                        // FileInfo.Length throws for a file that does not exist, and the catch
                        // below turns that into PicReadFailed. That is why a missing relative path
                        // reports a read failure rather than PicIsNoExist.
                        FileInfo f = new FileInfo(path);
                        // The limit is 220 × 1024 = 225,280 bytes. A file of exactly 225,280 bytes
                        // passes and 225,281 fails.
                        if (f.Length > 220 * 1024)
                            return ErrorCode.PicFileTooLarge;

                        img = Image.FromFile(path);
                        // In Excel or batch mode a mobile picture is size-checked regardless of
                        // its PicTag. The exception is the shortcut below.
                        if (isExcelOrBatch && extraidea.DeviceType == 2)
                        {
                            // A changed picture on an ad already tagged SecondaryOnlineType
                            // returns Success without a size check. The picture block is the last
                            // step, so no other rule is skipped by this early return.
                            if (extraidea.PicList[0].PicTag != ColumnState.Unchanged && extraidea.Tag == OnlineType.SecondaryOnlineType)
                                return ErrorCode.Success;
                            if (img.Height != 330 || img.Width != 330)
                                return ErrorCode.PicSizeWrong;
                        }
                        else if (extraidea.PicList[0].PicTag != ColumnState.Unchanged)
                        {
                            // Outside batch-mobile mode, dimensions are enforced only when the
                            // picture column is not Unchanged: PC needs exactly 128×128 and mobile
                            // exactly 330×330. An unchanged picture passes with any size.
                            if (extraidea.DeviceType == 1 && (img.Height != 128 || img.Width != 128))
                                return ErrorCode.PicSizeWrongForPc;

                            if (extraidea.DeviceType == 2 && (img.Height != 330 || img.Width != 330))
                                return ErrorCode.PicSizeWrong;
                        }
                    }
                    catch (Exception)
                    {
                        // Any exception in the block, such as a missing file from FileInfo.Length
                        // or an image format Image.FromFile cannot read, becomes PicReadFailed.
                        return ErrorCode.PicReadFailed;
                    }
                    finally
                    {
                        // This runs on every exit from the try, including the early returns, so
                        // the Image is always disposed and the file handle Image.FromFile holds
                        // open is released.
                        if (img != null)
                            img.Dispose();
                    }
                }
            }
            // Reached only when every applicable check passed, or when there is no first picture,
            // or when its Pic is empty.
            return ErrorCode.Success;
        }

        /// <summary>
        /// Applies the same checks, in the same order and with the same limits, to the Extraidea
        /// model. It also reads isExcelOrBatch, but the only wrapper in this class that sets the
        /// flag calls the MExtraidea overload.
        /// </summary>
        public static ErrorCode Validate(Extraidea extraidea, string[] domainUrls, params bool[] picIsAbsolutePath)
        {
            if (extraidea.DeviceType == 1 && extraidea.SubchainList == null)
                return ErrorCode.TitleUrlIsNull;
            //PC端第1-4子链标题及url必须项，第5项及后续标题，url均为非必须项
            string nameRank1 = extraidea.SubchainList.Cast<ExtraideaSubchain>().SingleOrDefault(sc => sc.Rank == 1).Name;
            string nameRank2 = extraidea.SubchainList.Cast<ExtraideaSubchain>().SingleOrDefault(sc => sc.Rank == 2).Name;
            string nameRank3 = extraidea.SubchainList.Cast<ExtraideaSubchain>().SingleOrDefault(sc => sc.Rank == 3).Name;
            string nameRank4 = extraidea.SubchainList.Cast<ExtraideaSubchain>().SingleOrDefault(sc => sc.Rank == 4).Name;
            string nameRank5 = extraidea.SubchainList.Cast<ExtraideaSubchain>().SingleOrDefault(sc => sc.Rank == 5).Name;
            if (extraidea.DeviceType == 1)
            {
                if (string.IsNullOrEmpty(nameRank1) || string.IsNullOrEmpty(nameRank2) || string.IsNullOrEmpty(nameRank3) || string.IsNullOrEmpty(nameRank4))
                    return ErrorCode.TitleUrlIsNull;
            }

            //M	5.40		有图片必须配子链
            if (extraidea.DeviceType == 2)
            {
                if (string.IsNullOrEmpty(extraidea.SubchainList.Cast<ExtraideaSubchain>().SingleOrDefault(sc => sc.Rank == 1).Name) && string.IsNullOrEmpty(extraidea.PicList[0].Pic))
                    return ErrorCode.PicTitleIsNull;
            }

            //	下面new old两个判断用于保证校验通过的多个url 标题的个数也就相等
            if (extraidea.SubchainList.Count(m => !string.IsNullOrEmpty(m.Name)) != extraidea.SubchainList.Count(m => !string.IsNullOrEmpty(m.Url)))
                return ErrorCode.ChainTitleMismatchOldNew;

            //.02.16 验证上传的图片和url
            if (extraidea.PicList.Count > 0)
            {
                if (!string.IsNullOrEmpty(extraidea.PicList[0].Pic) && string.IsNullOrEmpty(extraidea.PicList[0].PicUrl))
                    return ErrorCode.PicMatchLackUrl;
            }
            if (extraidea.PicList.Count > 0)
            {
                if (string.IsNullOrEmpty(extraidea.PicList[0].Pic) && !string.IsNullOrEmpty(extraidea.PicList[0].PicUrl))
                    return ErrorCode.UrlMatchLackPic;
            }

            //子链标题不可重复（不区分大小写）
            int distinctNameCount = extraidea.SubchainList.Select(m => m.Name == null ? "" : m.Name.ToLower()).Where(name => !string.IsNullOrEmpty(name)).Distinct().Count();
            if (distinctNameCount + extraidea.SubchainList.Count(m => string.IsNullOrEmpty(m.Name)) < 5)
                return ErrorCode.ChainTitleRepeated;
            if (extraidea.SubchainList.Select(m => m.Rank).Distinct().Count() < 5)
                return ErrorCode.ChainRankRepeated;
            if (extraidea.SubchainList.Count(m => Encoding.Default.GetBytes(m.Url ?? "").Length > 1024) > 0)
                return ErrorCode.ChainUrlTooLong;

            int titleCount = extraidea.SubchainList.Count(m => !string.IsNullOrEmpty(m.Name));
            int validUrlCount = extraidea.SubchainList.Count(m => !string.IsNullOrEmpty(m.Name) && !string.IsNullOrEmpty(BizUrlUtils.validateDomain(m.Url)));
            if (titleCount != validUrlCount)
                return ErrorCode.ChainUrlInvalid;
            if (extraidea.PicList.Count > 0 && !string.IsNullOrEmpty(extraidea.PicList[0].Pic) && string.IsNullOrEmpty(BizUrlUtils.validateDomain(extraidea.PicList[0].PicUrl)))
                return ErrorCode.PicUrlInvalid;

            if (extraidea.DeviceType == 1)
            {
                string[] domainUrlsExt = BCommon.GetExtDomainUrls(domainUrls, true);
                if (extraidea.SubchainList.Count(m => !string.IsNullOrEmpty(m.Url) && domainUrlsExt.ToList().Count(url => !string.IsNullOrEmpty(BizUrlUtils.getMainDomain(m.Url)) && url.Contains(BizUrlUtils.getMainDomain(m.Url))) == 0) > 0)
                    return ErrorCode.ChainUrlDomainMismatch;
                if (extraidea.PicList.Count(m => !string.IsNullOrEmpty(m.PicUrl) && domainUrlsExt.ToList().Count(url => !string.IsNullOrEmpty(BizUrlUtils.getMainDomain(m.PicUrl)) && url.Contains(BizUrlUtils.getMainDomain(m.PicUrl))) == 0) > 0)
                    return ErrorCode.PicUrlDomainMismatch;
            }
            else
            {
                if (extraidea.SubchainList.Any(m => !BCommon.ValidDomainUrls(m.Url, true)))
                    return ErrorCode.ChainUrlDomainMismatch;
                if (extraidea.PicList.Any(m => !BCommon.ValidDomainUrls(m.PicUrl, true)))
                    return ErrorCode.PicUrlDomainMismatch;
            }

            if (extraidea.PicList.Count > 0)
            {
                if (Encoding.Default.GetBytes(BizUrlUtils.validateDomain(extraidea.PicList[0].PicUrl ?? "") ?? "").Length > 1024)
                    return ErrorCode.PicUrlTooLong;
            }

            if (extraidea.DeviceType == 2)
            {
                if (extraidea.SubchainList.Count(m => !string.IsNullOrEmpty(m.Name)) == 1)
                {
                    if (extraidea.SubchainList.Count(m => Encoding.Default.GetBytes(m.Name ?? "").Length >= 8) == 0)
                        return ErrorCode.MobileChainTitleTooShort;
                }
            }

            if (extraidea.DeviceType == 1)
            {
                if (ValidateSubchainStrLength(nameRank1) || ValidateSubchainStrLength(nameRank2) || ValidateSubchainStrLength(nameRank3) || ValidateSubchainStrLength(nameRank4)
                    || !string.IsNullOrEmpty(nameRank5) && ValidateSubchainStrLength(nameRank5))
                    return ErrorCode.ChainTitleLengthWrong;
            }

            if (extraidea.SubchainList.Count(m => Encoding.Default.GetBytes(m.Name ?? "").Length > 16) > 0)
                return ErrorCode.ChainTitleTooLong;

            if (extraidea.DeviceType == 1)
            {
                if (extraidea.SubchainList.Select(m => Encoding.Default.GetBytes(m.Name ?? "").Length).Sum() > 42)
                    return ErrorCode.ChainTitleTotalTooLongForPc;
            }

            if (extraidea.DeviceType == 2)
            {
                if (extraidea.SubchainList.Count(m => Encoding.Default.GetBytes(m.Name ?? "").Length != 0) > 1)
                {
                    if (extraidea.SubchainList.Select(m => Encoding.Default.GetBytes(m.Name ?? "").Length).Sum() > 32)
                        return ErrorCode.ChainTitleTotalTooLong;
                }
            }

            if (extraidea.PicList != null && extraidea.PicList.Count > 0)
            {
                if (!string.IsNullOrEmpty(extraidea.PicList[0].Pic))
                {
                    Image img = null;
                    try
                    {
                        if (picIsAbsolutePath.Length > 0 && picIsAbsolutePath[0])
                        {
                            if (!File.Exists(extraidea.PicList[0].Pic))
                                return ErrorCode.PicIsNoExist;
                        }
                        string path = picIsAbsolutePath.Length > 0 && picIsAbsolutePath[0] ?
                            extraidea.PicList[0].Pic
                            : BAccount.GetLocalPath(extraidea.PicList[0].Pic);
                        FileInfo f = new FileInfo(path);
                        if (f.Length > 220 * 1024)
                            return ErrorCode.PicFileTooLarge;

                        img = Image.FromFile(path);
                        // Here isExcelOrBatch is true only if this call happens while
                        // ValidateExcelOrBatch is running on the same static field.
                        if (isExcelOrBatch && extraidea.DeviceType == 2)
                        {
                            if (extraidea.PicList[0].PicTag != ColumnState.Unchanged && extraidea.Tag == OnlineType.SecondaryOnlineType)
                                return ErrorCode.Success;
                            if (img.Height != 330 || img.Width != 330)
                                return ErrorCode.PicSizeWrong;
                        }
                        else if (extraidea.PicList[0].PicTag != ColumnState.Unchanged)
                        {
                            if (extraidea.DeviceType == 1 && (img.Height != 128 || img.Width != 128))
                                return ErrorCode.PicSizeWrongForPc;

                            if (extraidea.DeviceType == 2 && (img.Height != 330 || img.Width != 330))
                                return ErrorCode.PicSizeWrong;
                        }
                    }
                    catch (Exception)
                    {
                        return ErrorCode.PicReadFailed;
                    }
                    finally
                    {
                        if (img != null)
                            img.Dispose();
                    }
                }
            }
            return ErrorCode.Success;
        }

        /// <summary>
        /// Excel批量导入专用校验，区别在于移动端img尺寸只接受330*330的图片
        /// </summary>
        /// <param name="extraidea"></param>
        /// <param name="domainUrls"></param>
        /// <param name="picIsAbsolutePath"></param>
        /// <returns></returns>
        public static ErrorCode ValidateExcelOrBatch(MExtraidea extraidea, string[] domainUrls, params bool[] picIsAbsolutePath)
        {
            // This is the batch entry point. It sets the flag for the duration of one MExtraidea
            // validation so that mobile pictures must be 330×330 whatever their PicTag.
            isExcelOrBatch = true;
            try
            {
                return Validate(extraidea, domainUrls, picIsAbsolutePath);
            }
            finally
            {
                // Resets the flag even when Validate throws, so later ordinary Validate calls do
                // not inherit batch behaviour.
                isExcelOrBatch = false;
            }
        }

        /// <summary>
        /// LocalNewOnlineType takes precedence over status, so a locally created ad shows
        /// AppSetting.LocalNew whatever its status number. Other tags map only the six listed
        /// status codes, and any other value gives an empty string.
        /// </summary>
        public static string StatusStr(OnlineType tag, int status)
        {
            if (OnlineType.LocalNewOnlineType == tag)
                return AppSetting.LocalNew;
            switch (status)
            {
                case 51:
                    return AppSetting.Status51String;
                case 52:
                    return AppSetting.Status52String;
                case 53:
                    return AppSetting.Status53String;
                case 61:
                    return AppSetting.Status61String;
                case 62:
                    return AppSetting.Status62String;
                case 63:
                    return AppSetting.Status63String;
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Same mapping as StatusStr but without the local-new override. It is used where no
        /// OnlineType tag applies.
        /// </summary>
        public static string ShadowStatusStr(int status)
        {
            switch (status)
            {
                case 51:
                    return AppSetting.Status51String;
                case 52:
                    return AppSetting.Status52String;
                case 53:
                    return AppSetting.Status53String;
                case 61:
                    return AppSetting.Status61String;
                case 62:
                    return AppSetting.Status62String;
                case 63:
                    return AppSetting.Status63String;
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Only 2 gives the mobile label. Every other value, including 0 and unknown codes, gives
        /// the computer label.
        /// </summary>
        public static string DeviceTypeStr(int deviceType)
        {
            return deviceType == 2 ? "移动" : "计算机";
        }

        /// <summary>
        /// Codes 2, 3 and 4 have specific labels. Any other value, including 1, 0 and out-of-range
        /// numbers, gives the "全部有效" label.
        /// </summary>
        public static string ExtraideaValidityStr(int validity)
        {
            switch (validity)
            {
                case 2:
                    return "仅文字子链有效";
                case 3:
                    return "全部无效";
                case 4:
                    return "仅图片有效";
                default:
                    return "全部有效";
            }
        }

        /// <summary>
        /// The labels come from AppSetting, so their wording is configured outside this method.
        /// </summary>
        public static string PauseStr(bool pause)
        {
            return pause ? AppSetting.IdeaPauseTrueString : AppSetting.IdeaPauseFalseString;
        }

        /// <summary>
        /// 标记离线列表推广想法的状态信息为绿色或者黄色，绿色=本地修改但未上传成功（tag=2），黄色=总体上传成功，但是其中有图片或者链接操作失败（tag=3）
        /// </summary>
        /// <param name="extraidea"></param>
        public static void GetTag(MExtraidea extraidea)
        {
            // Locally created ads and ads tagged UploadFailOnlineType keep their Tag. Otherwise
            // the first column tag found Changed sets SecondaryOnlineType, and if none is changed
            // the Tag becomes UnchangedOnlineType. It reads PicList[0] and the subchains of ranks
            // 1 to 4 (and 5 on PC) directly, so those entries must exist before the call.
            if ((int)extraidea.Tag == (int)OnlineType.LocalNewOnlineType) return;
            //data层尚未确定tag的精确定义，先尝试在运行时跳过tag=3的情况
            if (extraidea.Tag == OnlineType.UploadFailOnlineType) return;

            //如果Tag不为1，那就说明已经操作过，那么只要检查图片是否有Tag=1或子链是否有Tag=1即可
            if (extraidea.PauseTag == ColumnState.Changed ||
                extraidea.PicList[0].PicTag == ColumnState.Changed)
            {
                extraidea.Tag = OnlineType.SecondaryOnlineType;
                return;
            }

            if (extraidea.PicList[0].PicUrlTag == ColumnState.Changed ||
                extraidea.SubchainList.Cast<MExtraideaSubchain>().SingleOrDefault(sc => sc.Rank == 1).NameTag == ColumnState.Changed)
            {
                extraidea.Tag = OnlineType.SecondaryOnlineType;
                return;
            }

            // The checks walk the columns in display order: pause and picture, picture URL and
            // rank-1 title, then URL/title pairs of neighbouring ranks. The order only affects
            // which test fires first, because each hit sets the same value.
            if (extraidea.SubchainList.Cast<MExtraideaSubchain>().SingleOrDefault(sc => sc.Rank == 1).UrlTag == ColumnState.Changed ||
                extraidea.SubchainList.Cast<MExtraideaSubchain>().SingleOrDefault(sc => sc.Rank == 2).NameTag == ColumnState.Changed)
            {
                extraidea.Tag = OnlineType.SecondaryOnlineType;
                return;
            }

            if (extraidea.SubchainList.Cast<MExtraideaSubchain>().SingleOrDefault(sc => sc.Rank == 2).UrlTag == ColumnState.Changed ||
                extraidea.SubchainList.Cast<MExtraideaSubchain>().SingleOrDefault(sc => sc.Rank == 3).NameTag == ColumnState.Changed)
            {
                extraidea.Tag = OnlineType.SecondaryOnlineType;
                return;
            }

            if (extraidea.SubchainList.Cast<MExtraideaSubchain>().SingleOrDefault(sc => sc.Rank == 3).UrlTag == ColumnState.Changed ||
                extraidea.SubchainList.Cast<MExtraideaSubchain>().SingleOrDefault(sc => sc.Rank == 4).NameTag == ColumnState.Changed)
            {
                extraidea.Tag = OnlineType.SecondaryOnlineType;
                return;
            }

            if (extraidea.SubchainList.Cast<MExtraideaSubchain>().SingleOrDefault(sc => sc.Rank == 4).UrlTag == ColumnState.Changed)
            {
                extraidea.Tag = OnlineType.SecondaryOnlineType;
                return;
            }

            // && binds tighter than ||, so both rank-5 tests apply only when DeviceType is 1. On
            // mobile the rank-5 lookup is never evaluated, and an ad with no other change falls
            // through to Unchanged.
            if (extraidea.DeviceType == 1 && extraidea.SubchainList.Cast<MExtraideaSubchain>().SingleOrDefault(sc => sc.Rank == 5).NameTag == ColumnState.Changed ||
                extraidea.DeviceType == 1 && extraidea.SubchainList.Cast<MExtraideaSubchain>().SingleOrDefault(sc => sc.Rank == 5).UrlTag == ColumnState.Changed)
            {
                extraidea.Tag = OnlineType.SecondaryOnlineType;
                return;
            }
            //以上都为false，则无需认为本列是Tag=2的离线推广想法，恢复为初始状态
            extraidea.Tag = OnlineType.UnchangedOnlineType;
        }

        /// <summary>
        /// Mutates the given ad in place and returns the same instance. A null input returns null.
        /// Afterwards both lists exist and are at least as long as the PC constants.
        /// </summary>
        public static MExtraidea CompleteChainAndPic(MExtraidea extraidea)
        {
            if (extraidea == null)
                return null;

            if (extraidea.SubchainList == null)
                extraidea.SubchainList = new List<MExtraideaSubchain>();

            // New entries get Rank = position + 1, so existing entries are expected to hold ranks
            // 1 through Count. Example: with three entries ranked 1 to 3 and a target count of 5,
            // blanks with ranks 4 and 5 are appended.
            for (int i = extraidea.SubchainList.Count; i < MExtraidea.PC_CHAIN_COUNT; i++)
                extraidea.SubchainList.Add(new MExtraideaSubchain
                {
                    Extraideauuid = extraidea.Extraideauuid,
                    Rank = i + 1,
                    Name = "",
                    Url = ""
                });

            //让子链按秩排序
            var chains = new List<MExtraideaSubchain>();
            foreach (var subchain in extraidea.SubchainList)
                chains.Add(subchain);

            // The list is sorted ascending by Rank, so rank-ordered callers and display see rank 1
            // first. List.Sort is not stable, so entries with equal Rank may change relative
            // order.
            chains.Sort((x, y) => x.Rank - y.Rank);
            extraidea.SubchainList = chains;

            if (extraidea.PicList == null)
                extraidea.PicList = new List<MExtraideaPic>();

            // The blank pictures use empty strings rather than null, so the string.IsNullOrEmpty
            // tests in Validate treat them as "no picture".
            for (int i = extraidea.PicList.Count; i < MExtraidea.PC_PIC_COUNT; i++)
                extraidea.PicList.Add(new MExtraideaPic
                {
                    Extraideauuid = extraidea.Extraideauuid,
                    Pic = "",
                    PicUrl = "",
                    PicCdnUrl = ""
                });
            return extraidea;
        }

        /// <summary>
        /// Same padding and sorting for the Extraidea model. The chain target comes from
        /// MExtraidea.PC_CHAIN_COUNT and the picture target from Extraidea.PC_PIC_COUNT.
        /// </summary>
        public static Extraidea CompleteChainAndPic(Extraidea extraidea)
        {
            if (extraidea == null)
                return null;

            if (extraidea.SubchainList == null)
                extraidea.SubchainList = new List<ExtraideaSubchain>();

            for (int i = extraidea.SubchainList.Count; i < MExtraidea.PC_CHAIN_COUNT; i++)
                extraidea.SubchainList.Add(new ExtraideaSubchain
                {
                    Extraideauuid = extraidea.Extraideauuid,
                    Rank = i + 1,
                    Name = "",
                    Url = ""
                });

            //让子链按秩排序
            var chains = new List<ExtraideaSubchain>();
            foreach (ExtraideaSubchain subchain in extraidea.SubchainList)
                chains.Add(subchain);

            chains.Sort((x, y) => x.Rank - y.Rank);
            extraidea.SubchainList = chains;

            if (extraidea.PicList == null)
                extraidea.PicList = new List<ExtraideaPic>();

            // Pictures are appended but not sorted, so existing picture entries keep their order.
            for (int i = extraidea.PicList.Count; i < Extraidea.PC_PIC_COUNT; i++)
                extraidea.PicList.Add(new ExtraideaPic
                {
                    Extraideauuid = extraidea.Extraideauuid,
                    Pic = "",
                    PicUrl = "",
                    PicCdnUrl = ""
                });
            return extraidea;
        }

        /// <summary> 以C#反射机制将源对象的属性值动态赋予目标对象中的同名属性。
        /// which can handle inner data object.
        /// </summary>
        /// <param name="source">提供目标对象所需属性值的源对象</param>
        /// <param name="destination">需要获取新属性值的目标对象</param>
        public static void CopyPropertiesRecursive(object source, object destination)
        {
            // Walks the destination's public properties and gives each the value of the source
            // property with the same name. When the source is null or has no such property, the
            // value falls back to a default.
            Type objType = destination.GetType();
            Type objType1 = null;
            if (source != null)
            {
                objType1 = source.GetType();
            }
            //1.1 采用枚举遍历，以采用反射机制获取所有属性名称和属性类型
            foreach (PropertyInfo propertyInfo in objType.GetProperties())
            {
                Type type = propertyInfo.PropertyType;
                // The default is a zero-initialised instance for value types and null for
                // reference types. It is kept when source is null or lacks the property.
                object value = type.IsValueType ? Activator.CreateInstance(type) : null;
                PropertyInfo propertyInfo1 = null;
                if (source != null)
                {
                    // Properties are matched by name only, and the source value is passed to
                    // SetValue unchanged, so both properties must hold compatible types.
                    propertyInfo1 = objType1.GetProperty(propertyInfo.Name);
                    //2.2 判断源对象中是否存在对应的属性名称
                    if (propertyInfo1 != null)
                    {
                        //3.1 确定获取源对象中的属性值
                        value = propertyInfo1.GetValue(source, null);
                    }
                }
                // Only types outside System and the MelrorixEnum namespace, and not arrays, are
                // copied into a newly created instance, one level at a time. Such types must have
                // a public parameterless constructor.
                if (!(type.ToString().StartsWith("System") || type.ToString().StartsWith("SG.Model.MelrorixEnum")) && !type.IsArray)
                {
                    // Always replaces the destination's current value with a fresh instance.
                    // Recursing with a null value leaves that instance filled with defaults, so a
                    // null source property still produces a non-null nested object.
                    var o = type.GetConstructor(Type.EmptyTypes).Invoke(null);
                    propertyInfo.SetValue(destination, o, null);
                    CopyPropertiesRecursive(value, o);
                }
                else
                {
                    // String, primitive and System generic types such as List<T>, and arrays, are
                    // assigned as is. Collections and arrays therefore end up as the same
                    // instances in source and destination.
                    propertyInfo.SetValue(destination, value, null);
                    propertyInfo.GetValue(destination, null);
                }
            }
        }

        /// <summary>
        /// 根据有变化的列更新Tag状态，注意带有cdn转换属性的列不要跳过
        /// </summary>
        /// <param name="m"></param>
        public static void UpdateTag(ref Extraidea m)
        {
            // Each column tag is recomputed by ordinal string comparison with its Backup value, so
            // a case-only edit counts as Changed and a null Backup makes any non-null value
            // Changed.
            bool unchanged = true;
            foreach (ExtraideaSubchain extraidea in m.SubchainList)
            {
                // A null Name or Url leaves its existing tag untouched, but that old tag still
                // takes part in the overall result below.
                if (extraidea.Name != null)
                    extraidea.NameTag = extraidea.Name.Equals(extraidea.NameBackup) ? ColumnState.Unchanged : ColumnState.Changed;
                if (extraidea.Url != null)
                    extraidea.UrlTag = extraidea.Url.Equals(extraidea.UrlBackup) ? ColumnState.Unchanged : ColumnState.Changed;
                // The tag assignment happens before the && accumulation, so every subchain is
                // re-tagged even after one has been found changed.
                unchanged = unchanged && extraidea.NameTag == ColumnState.Unchanged && extraidea.UrlTag == ColumnState.Unchanged;
            }
            // Picture tags are recomputed in CheckExtraideaPic, which also receives the subchain
            // result and returns it combined with the picture results.
            unchanged = CheckExtraideaPic(m, unchanged);
            if (unchanged)
                m.Tag = OnlineType.UnchangedOnlineType;
            else
                m.Tag = OnlineType.SecondaryOnlineType;
        }

        /// <summary>
        /// 同上，用于客户端模型
        /// </summary>
        public static void UpdateTag(ref MExtraidea m)
        {
            // Same logic for MExtraidea, with the picture loop written inline. Unlike GetTag, it
            // overwrites any Tag, including local-new and upload-failed ones.
            bool unchanged = true;
            foreach (MExtraideaSubchain extraidea in m.SubchainList)
            {
                if (extraidea.Name != null)
                    extraidea.NameTag = extraidea.Name.Equals(extraidea.NameBackup) ? ColumnState.Unchanged : ColumnState.Changed;
                if (extraidea.Url != null)
                    extraidea.UrlTag = extraidea.Url.Equals(extraidea.UrlBackup) ? ColumnState.Unchanged : ColumnState.Changed;
                unchanged = unchanged && extraidea.NameTag == ColumnState.Unchanged && extraidea.UrlTag == ColumnState.Unchanged;
            }
            // Every picture entry is compared, not only PicList[0], so a padded blank entry whose
            // Backup differs from "" marks the ad as changed.
            foreach (MExtraideaPic extraideaPic in m.PicList)
            {
                if (extraideaPic.Pic != null)
                    extraideaPic.PicTag = extraideaPic.Pic.Equals(extraideaPic.PicBackup) ? ColumnState.Unchanged : ColumnState.Changed;
                if (extraideaPic.PicUrl != null)
                    extraideaPic.PicUrlTag = extraideaPic.PicUrl.Equals(extraideaPic.PicUrlBackup) ? ColumnState.Unchanged : ColumnState.Changed;
                unchanged = unchanged && extraideaPic.PicTag == ColumnState.Unchanged && extraideaPic.PicUrlTag == ColumnState.Unchanged;
            }
            m.Tag = unchanged ? OnlineType.UnchangedOnlineType : OnlineType.SecondaryOnlineType;
        }

        /// <summary>
        /// Sets PicTag and PicUrlTag for every picture and returns true only if the incoming value
        /// was true and all pictures are unchanged.
        /// </summary>
        static bool CheckExtraideaPic(Extraidea m, bool unchanged)
        {
            foreach (ExtraideaPic extraideaPic in m.PicList)
            {
                if (extraideaPic.Pic != null)
                    extraideaPic.PicTag = extraideaPic.Pic.Equals(extraideaPic.PicBackup) ? ColumnState.Unchanged : ColumnState.Changed;
                if (extraideaPic.PicUrl != null)
                    extraideaPic.PicUrlTag = extraideaPic.PicUrl.Equals(extraideaPic.PicUrlBackup) ? ColumnState.Unchanged : ColumnState.Changed;
                unchanged = unchanged && extraideaPic.PicTag == ColumnState.Unchanged && extraideaPic.PicUrlTag == ColumnState.Unchanged;
            }
            return unchanged;
        }

        /// <summary>
        /// Returns true when the title is invalid, meaning outside 6 to 16 Encoding.Default bytes.
        /// Null counts as 0 bytes and returns true, while "abcdef" (6 bytes) and a 16-byte title
        /// return false.
        /// </summary>
        public static bool ValidateSubchainStrLength(string text)
        {
            return Encoding.Default.GetBytes(text ?? "").Length < 6 || Encoding.Default.GetBytes(text ?? "").Length > 16;
        }
    }
}
