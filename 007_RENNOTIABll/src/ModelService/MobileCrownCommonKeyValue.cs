/*
 * Validates an MCrownCommonKey made of tab-name entries, per-tab sub-link entries and tab
 * pictures, and maps its pause, status and device values to display strings. Validate is the entry
 * point: PreProcess first trims trailing blank sub-links of each tab and drops blank pictures.
 * Then ValidatePageName, ValidatePics and ValidateSubchain run in that order, each only for the
 * validate types that need it, and the first error code returned ends the call. Checks that fail
 * on named items write those items' descriptions to the thread-static errDetail, which Validate
 * clears on entry and callers read through ErrorDetail afterwards on the same thread.
 * CompleteChainAndPic pads a key with blank sub-links and pictures for every slot, while GetTag
 * and ValidateTag decide whether the key counts as changed, from column tags or from backup
 * values.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using RENNOTIA.Common;
using RENNOTIA.Model;
using Melrorix.Language;

namespace RENNOTIA.Bll.ModelService
{
    /// <summary>
    /// 移动公共超级皇冠位请求参数验证类
    /// </summary>
    public class MobileCrownCommonKeyValue
    {
        /// <summary>
        /// Kept separately for each thread. It holds the names behind the most recent
        /// error code, and callers read it through ErrorDetail.
        /// </summary>
        [ThreadStatic]
        private static string errDetail = string.Empty;

        #region 请求参数验证类型枚举

        /// <summary>
        /// 请求参数验证类型枚举
        /// 包含 验证皇冠位名称、验证皇冠位图片、验证所有参数
        /// </summary>
        public enum ValidateType { All, PageName, Pic, Page1, Page2, Page3 };

        #endregion

        #region 验证业务逻辑部分代码
        /// <summary>
        /// 指定是否暂停推广
        /// </summary>
        /// <param name="pause"></param>
        /// <returns></returns>
        public static string PauseStr(bool pause)
        {
            string str;
            // There are only two outcomes: false selects the configured "false" string from
            // AppSetting, and true falls through to the "true" string below.
            if (!pause)
            {
                str = AppSetting.SuperCrownideaPauseFalseString;
                return str;
            }
            str = AppSetting.SuperCrownideaPauseTrueString;
            return str;
        }

        /// <summary>
        /// 获取皇冠状态
        /// </summary>
        /// <param name="status"></param>
        /// <returns></returns>
        public static string StatusStr(MelrorixEnum.OnlineType tag, int status)
        {
            // The Edited tag takes precedence, so such a key shows AppSetting.LocalNew whatever
            // its status value is.
            if (MelrorixEnum.OnlineType.Edited == tag)
                return AppSetting.LocalNew;
            // Only the codes 91, 92, 93 and 94 have a configured label; any other status,
            // including 0 or negative values, falls through to the empty string at the end.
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
                    break;
            }
            return string.Empty;
        }

        /// <summary>
        /// 获取投放设备
        /// </summary>
        /// <param name="status"></param>
        /// <returns></returns>
        public static string DeviceTypeStr(int deviceType)
        {
            // Only the value 2 is reported as mobile; every other value, including 0 and unknown
            // codes, is labelled as computer.
            switch (deviceType)
            {
                case 2:
                    return "移动";
                default:
                    return "计算机";
            }
        }

        #region 验证组合并添加未填写的子词条

        /// <summary>
        /// 验证组合并添加未填写的子词条
        /// </summary>
        /// <param name="crownCommonKey"></param>
        /// <returns></returns>
        public static MCrownCommonKey CompleteChainAndPic(MCrownCommonKey crownCommonKey)
        {
            // A null key is returned as is, so callers get null back rather than an exception.
            if (crownCommonKey == null)
                return crownCommonKey;

            // Missing lists are created so the padding below can add to them. The key passed in is
            // changed in place, and the same instance is returned.
            if (crownCommonKey.SubchainList == null)
                crownCommonKey.SubchainList = new List<MCrownCommonKeySubchain>();
            // Maps each expected rank, from 1 through MOBILE_CHAIN_COUNT inclusive, to whether the
            // key already has an entry for it.
            Dictionary<int, bool> chainRankDictionary = new Dictionary<int, bool>();
            for (int i = 1; i <= MCrownCommonKey.MOBILE_CHAIN_COUNT; i++)
            {
                chainRankDictionary.Add(i, false);
            }

            foreach (var chainPair in crownCommonKey.SubchainList)
            {
                // Ranks outside the expected range are left in the list untouched. A rank present
                // twice only sets its flag twice, so duplicates are neither removed nor doubled.
                int rank = (int)chainPair.Rank;
                if (chainRankDictionary.ContainsKey(rank))
                    chainRankDictionary[rank] = true;
            }

            foreach (var chainPair in chainRankDictionary)
            {
                // Each unused rank gets a blank entry tied to the same Extraideauuid, with empty
                // strings rather than null in Name and Url. For example, with ranks 1 and 3
                // present and a count of 3, only a blank rank 2 is added.
                if (!chainPair.Value)
                {
                    MCrownCommonKeySubchain chain = new MCrownCommonKeySubchain()
                    {
                        Extraideauuid = crownCommonKey.Extraideauuid,
                        Rank = (CrownCommonKeySubchainRank)chainPair.Key,
                        Name = "",
                        Url = ""
                    };
                    crownCommonKey.SubchainList.Add(chain);
                }
            }

            // Orders entries by their rank values so the added blanks sit in slot order. List.Sort
            // is not stable, so two entries that share a rank may swap places.
            crownCommonKey.SubchainList.Sort((x, y) => x.Rank - y.Rank);

            if (crownCommonKey.PicList == null)
                crownCommonKey.PicList = new List<MCrownCommonKeyPic>();
            Dictionary<int, bool> picTypeDic = new Dictionary<int, bool>();

            // Picture types are counted from 0 up to MOBILE_PIC_COUNT - 1, unlike sub-link ranks,
            // which start at 1.
            for (int i = 0; i < MCrownCommonKey.MOBILE_PIC_COUNT; i++)
            {
                picTypeDic.Add(i, false);
            }

            foreach (var picPair in crownCommonKey.PicList)
            {
                int picType = (int)picPair.PicType;
                if (picTypeDic.ContainsKey(picType))
                    picTypeDic[picType] = true;
            }

            foreach (var picTypePair in picTypeDic)
            {
                if (!picTypePair.Value)
                {
                    // A missing picture type gets an entry whose Pic, PicUrl and PicCdnUrl are all
                    // empty strings. PreProcess later treats such an entry as no picture at all.
                    MCrownCommonKeyPic pic = new MCrownCommonKeyPic()
                    {
                        Extraideauuid = crownCommonKey.Extraideauuid,
                        PicType = (CrownCommonKeyPicType)picTypePair.Key,
                        Pic = "",
                        PicUrl = "",
                        PicCdnUrl = ""
                    };
                    crownCommonKey.PicList.Add(pic);
                }
            }
            // Pictures are ordered by type value in the same way as the sub-links above.
            crownCommonKey.PicList.Sort((x, y) => x.PicType - y.PicType);

            return crownCommonKey;
        }

        #endregion

        #region 验证字段流程

        /// <summary>
        /// 验证参数
        /// </summary>
        /// <param name="validateType"></param>
        /// <returns></returns>
        public static MelrorixEnum.ErrorCode Validate(MCrownCommonKey crownKeyword,string[] domainUrls, ValidateType validateType)
        {
            var errDisplayNames = new List<string>();
            // Clears the previous detail for this thread, so ErrorDetail only reflects this call.
            // Checks that fail without naming items, such as the repeated tab-name check, leave it
            // empty.
            errDetail = string.Empty;

            MelrorixEnum.ErrorCode validateResult;
            List<MCrownCommonKeySubchain> targetSubchainList = new List<MCrownCommonKeySubchain>();
            List<MCrownCommonKeyPic> targetPics = new List<MCrownCommonKeyPic>();
            // targetSubchainList feeds the tab-name check and pageSubchains feeds the sub-link
            // checks; pageSubchains stays empty unless a case fills it.
            List<MCrownCommonKeySubchain> pageSubchains = new List<MCrownCommonKeySubchain>();

            //预处理——>删除无效的，即未添加图片或词条连续为空，并去除空白的图片url
            List<MCrownCommonKeySubchain> deleteSubchains = PreProcess(crownKeyword,out targetPics);

            // deleteSubchains actually holds the entries PreProcess kept after trimming, and
            // targetPics holds only the pictures that have a Pic or PicUrl. The switch chooses
            // which of them each mode checks. Pic has no case of its own and takes the default
            // branch, but the later guards skip both the tab-name and sub-link checks for Pic, so
            // only ValidatePics runs for it.
            switch (validateType)
            {
                // 验证所有
                case ValidateType.All:
                    // 取得作为页签的词条
                    targetSubchainList = crownKeyword.SubchainList.Where(r => MCrownCommonKeySubchain.IsMbPageName(r.Rank)).ToList();
                    // All passes every kept entry on. ValidateSubchain then assigns each entry to
                    // a tab through its rank predicates.
                    pageSubchains = deleteSubchains;
                    break;
                // 验证页签
                case ValidateType.PageName:
                    // 取得作为页签的词条
                    targetSubchainList = crownKeyword.SubchainList.Where(r => MCrownCommonKeySubchain.IsMbPageName(r.Rank)).ToList();
                    // PageName leaves pageSubchains empty, which is harmless because PageName
                    // never reaches the sub-link block below.
                    break;
                // 验证页签1
                case ValidateType.Page1:
                    // 取得作为页签1的词条
                    targetSubchainList = crownKeyword.SubchainList.Where(r => r.Rank == CrownCommonKeySubchainRank.Mobile_field1).ToList();
                    // 取得【页签及子词条参数验证】中对“页签1子词条”的验证所需词条
                    pageSubchains = deleteSubchains.Where(r => MCrownCommonKeySubchain.IsMbPage1Subchain(r.Rank)).ToList();
                    // Page1 checks only tab 1's name entry, plus the kept entries that fall in tab
                    // 1's sub-link range.
                    break;
                // 验证页签2
                case ValidateType.Page2:
                    // 取得作为页签2的词条
                    targetSubchainList = crownKeyword.SubchainList.Where(r => r.Rank == CrownCommonKeySubchainRank.Mobile_field2).ToList();
                    // Tab 2 is selected the same way as tab 1, through its own rank predicate.
                    pageSubchains = deleteSubchains.Where(r => MCrownCommonKeySubchain.IsMbPage2Subchain(r.Rank)).ToList();
                    break;
                // 验证页签3
                case ValidateType.Page3:
                    // 取得作为页签3的词条
                    targetSubchainList = crownKeyword.SubchainList.Where(r => r.Rank == CrownCommonKeySubchainRank.Mobile_field3).ToList();
                    // Tab 3 is selected the same way as tab 1, through its own rank predicate.
                    pageSubchains = deleteSubchains.Where(r => MCrownCommonKeySubchain.IsMbPage3Subchain(r.Rank)).ToList();
                    break;
                default:
                    targetSubchainList = crownKeyword.SubchainList.Where(r => MCrownCommonKeySubchain.IsMbPageName(r.Rank)).ToList();
                    pageSubchains = deleteSubchains;
                    break;
            }
            
            // Every mode except Pic checks its selected tab-name entries first, so a bad tab name
            // is reported before any picture or sub-link problem.
            if(validateType != ValidateType.Pic)
            {
                //验证词条
                validateResult = ValidatePageName(targetSubchainList, validateType);
                if (validateResult != MelrorixEnum.ErrorCode.Success)
                    return validateResult;
            }
            

            //验证图片
            if (validateType == ValidateType.All || validateType == ValidateType.Pic)
            {
                // Only the pictures PreProcess kept are checked, so a picture with both Pic and
                // PicUrl blank never raises an error.
                validateResult = ValidatePics(targetPics, domainUrls);
                if (validateResult != MelrorixEnum.ErrorCode.Success)
                    return validateResult;
            }

            #region 词条和图片三者为空时不能添加皇冠
            // This block runs for All and for Page1 to Page3.
            if (validateType != ValidateType.Pic && validateType != ValidateType.PageName)
            {

                var pic1 = crownKeyword.PicList.Find(r => r.PicType == CrownCommonKeyPicType.Mobile_pic1);
                var pic2 = crownKeyword.PicList.Find(r => r.PicType == CrownCommonKeyPicType.Mobile_pic2);
                var pic3 = crownKeyword.PicList.Find(r => r.PicType == CrownCommonKeyPicType.Mobile_pic3);

                // Here a tab counts as having a picture only when Pic is non-empty. PreProcess
                // counted a picture when either Pic or PicUrl was set, so the two flags differ
                // when only PicUrl is filled.
                bool page1HasPic = pic1 != null && !string.IsNullOrEmpty(pic1.Pic);
                bool page2HasPic = pic2 != null && !string.IsNullOrEmpty(pic2.Pic);
                bool page3HasPic = pic3 != null && !string.IsNullOrEmpty(pic3.Pic);

                var hasPic = new List<bool>();
                // The order matters: ValidateSubchain reads indexes 0, 1 and 2 as tabs 1, 2 and 3.
                hasPic.Add(page1HasPic); hasPic.Add(page2HasPic); hasPic.Add(page3HasPic);


                // If no sub-link is left for the selected tabs after trimming, the call reports
                // the all-empty error before any per-field check runs.
                if (pageSubchains == null || pageSubchains.Count == 0)
                    return MelrorixEnum.ErrorCode.McrownMobileAllEmpty;

                //验证页签子词条
                validateResult = ValidateSubchain(pageSubchains, domainUrls,
                                    hasPic.ToArray()
                    );
                    if (validateResult != MelrorixEnum.ErrorCode.Success)
                        return validateResult;
            }
            #endregion
            return MelrorixEnum.ErrorCode.Success;
        }

        /// <summary>
        /// This is shorthand for a full check of tab names, pictures and sub-links.
        /// </summary>
        public static MelrorixEnum.ErrorCode Validate(MCrownCommonKey crownKeyword, string[] domainUrls)
        {
            return Validate(crownKeyword, domainUrls, ValidateType.All);
        }

        /// <summary>
        /// 验证页签
        /// </summary>
        /// <param name="pageNames"></param>
        /// <returns></returns>
        private static MelrorixEnum.ErrorCode ValidatePageName(List<MCrownCommonKeySubchain> subchains, ValidateType validateType)
        {
            #region 判空

            // Both passes below add to this list, but the first pass returns as soon as the list
            // holds anything, so the second pass always starts with it empty.
            var errDisplayName = new List<string>();
            subchains.ForEach(r =>
                {
                    // Only entries whose rank is a tab-name rank are tested, even if the list
                    // holds other entries. A null or empty Name fails.
                    if ((MCrownCommonKeySubchain.IsMbPageName(r.Rank)) && string.IsNullOrEmpty(r.Name))
                        errDisplayName.Add(MCrownCommonKeySubchain.GetRankDes(r.Rank));
                });
            if (errDisplayName.Count > 0)
            {
                // The detail lists the rank description of every failing tab, joined by commas;
                // two blank tabs give two names.
                errDetail = string.Join(",", errDisplayName.ToArray());
                return MelrorixEnum.ErrorCode.PageNameValidateFailNullErr;
            }

            #endregion



            #region 长度不足4字符

            subchains.ForEach(r =>
                {
                    if (MCrownCommonKeySubchain.IsMbPageName(r.Rank))
                    {
                        // Length is measured in bytes of Encoding.Default, not in characters, so
                        // the result depends on the platform encoding: "abc" gives 3 bytes and
                        // fails, while "abcd" gives 4 and passes. The empty check above has
                        // already returned if any tab name was null, so Name is non-null here.
                        int length = Encoding.Default.GetByteCount(r.Name);
                        if (length < 4)
                        {
                            errDisplayName.Add(MCrownCommonKeySubchain.GetRankDes(r.Rank));
                        }
                    }
                });
            if (errDisplayName.Count > 0)
            {
                errDetail = string.Join(",", errDisplayName.ToArray());
                return MelrorixEnum.ErrorCode.PageNameValidateFailLenErr;
            }


            #endregion

            #region 重复

            // The repeat check runs only when all tab names are present. It counts distinct names
            // over every entry passed in, so "A", "B", "A" gives 2 and fails, and a list with
            // fewer than three entries also fails. This error sets no detail.
            if (validateType == ValidateType.PageName || validateType == ValidateType.All)
            {
                var distNum = subchains.Select(r => r.Name).Distinct().ToList().Count;
                if (distNum < 3)
                    return MelrorixEnum.ErrorCode.McrownMobileRepeatPageName;
            }

            #endregion

            return MelrorixEnum.ErrorCode.Success;
        }

        /// <summary>
        /// 验证图片
        /// </summary>
        /// <param name="crownKeyword"></param>
        /// <returns></returns>
        private static MelrorixEnum.ErrorCode ValidatePics(List<MCrownCommonKeyPic> pics, string[] domainUrls)
        {
            // 验证图片获取外链，获取到外链存在图片名称为空情况
            List<string> errDisplayName = new List<string>();

            //图片及访问Url都不为空时

            const string PAGE1PICSTR = "页签1图片";
            const string PAGE2PICSTR = "页签2图片";
            const string PAGE3PICSTR = "页签3图片";
            // Maps each of the three mobile picture types to its label. Every picture passed in
            // must have one of these types, because the indexer has no fallback.
            Dictionary<CrownCommonKeyPicType, string> picStrDic = new Dictionary<CrownCommonKeyPicType, string>();
            picStrDic.Add(CrownCommonKeyPicType.Mobile_pic1, PAGE1PICSTR);
            picStrDic.Add(CrownCommonKeyPicType.Mobile_pic2, PAGE2PICSTR);
            picStrDic.Add(CrownCommonKeyPicType.Mobile_pic3, PAGE3PICSTR);

            pics.ForEach(r =>
            {
                // A picture with exactly one of Pic and PicUrl filled is only half complete. This
                // first pass reports those missing PicUrl; pictures with both fields filled pass
                // both passes.
                if (string.IsNullOrEmpty(r.Pic) != string.IsNullOrEmpty(r.PicUrl))
                {
                    if (string.IsNullOrEmpty(r.PicUrl))
                        errDisplayName.Add(picStrDic[r.PicType]);
                }
            });
            if (errDisplayName.Count > 0)
            {
                errDetail = string.Join(",", errDisplayName.ToArray());
                return MelrorixEnum.ErrorCode.PicValidateFailNull;
            }

            // The second pass reports pictures with a URL but no Pic name. It runs only if the
            // first pass found nothing, so the list is still empty at this point.
            pics.ForEach(r =>
            {
                if (string.IsNullOrEmpty(r.Pic) != string.IsNullOrEmpty(r.PicUrl))
                {
                    if (string.IsNullOrEmpty(r.Pic))
                        errDisplayName.Add(picStrDic[r.PicType]);
                }
            });
            if (errDisplayName.Count > 0)
            {
                errDetail = string.Join(",", errDisplayName.ToArray());
                return MelrorixEnum.ErrorCode.PicValidateFailNameNull;
            }



            //外链域名校验
            pics.ForEach(r =>
            {
                // Each non-empty PicUrl is checked with MyTools.ValidateDomains against
                // domainUrls. The label gets a 访问Url suffix so the detail names the URL field
                // rather than the picture itself.
                if (!string.IsNullOrEmpty(r.PicUrl) && !MyTools.ValidateDomains(domainUrls, r.PicUrl, false))
                {
                    errDisplayName.Add(picStrDic[r.PicType] + "访问Url");
                }
            });
            if (errDisplayName.Count > 0)
            {
                errDetail = string.Join(",", errDisplayName.ToArray());
                return MelrorixEnum.ErrorCode.InvalidDomainUrl;
            }

            return MelrorixEnum.ErrorCode.Success;
        }

        /// <summary>
        /// Returns the sub-links left after trimming, and through pics returns the pictures that
        /// have a Pic or PicUrl value. It returns null when the key has no SubchainList, and it
        /// never changes the key itself.
        /// </summary>
        private static List<MCrownCommonKeySubchain> PreProcess(MCrownCommonKey commonKey, out List<MCrownCommonKeyPic> pics)
        {
            pics = new List<MCrownCommonKeyPic>();
            // These flags set how far trimming may go: a tab with a picture can be trimmed one
            // rank lower than a tab without one.
            bool page1HasPic = false, page2HasPic = false, page3HasPic = false;

            if (commonKey.PicList != null && commonKey.PicList.Count > 0)
            {
                //筛选有效图片
                foreach (MCrownCommonKeyPic pic in commonKey.PicList)
                {
                    // A picture is kept if Pic or PicUrl is non-empty; only pictures with both
                    // fields blank are dropped.
                    if (!(string.IsNullOrEmpty(pic.Pic) && string.IsNullOrEmpty(pic.PicUrl)))
                        pics.Add(pic);
                }

                var pic1 = pics.Find(r => r.PicType == CrownCommonKeyPicType.Mobile_pic1);
                var pic2 = pics.Find(r => r.PicType == CrownCommonKeyPicType.Mobile_pic2);
                var pic3 = pics.Find(r => r.PicType == CrownCommonKeyPicType.Mobile_pic3);

                // A tab has a picture here when any kept picture of its type exists, whichever of
                // its two fields is set.
                page1HasPic = pic1 != null;
                page2HasPic = pic2 != null;
                page3HasPic = pic3 != null;
            }

            //删除无效的词条
            List<MCrownCommonKeySubchain> subchains = commonKey.SubchainList;
            if (subchains == null)
            {
                return null;
            }

            // Each tab's walk starts at that tab's last sub-link rank.
            var rank1 = CrownCommonKeySubchainRank.Mobile_field1_subchain8;
            var rank2 = CrownCommonKeySubchainRank.Mobile_field2_subchain14;
            var rank3 = CrownCommonKeySubchainRank.Mobile_field3_subchain20;

            // This is the floor of the walk for tab 1: Mobile_field1_subchain5 with a picture, or
            // Mobile_field1_subchain6 without one. Ranks at or below the floor are never trimmed.
            CrownCommonKeySubchainRank minRank1;
            if (page1HasPic)
                minRank1 = CrownCommonKeySubchainRank.Mobile_field1_subchain5;
            else
                minRank1 = CrownCommonKeySubchainRank.Mobile_field1_subchain6;

            CrownCommonKeySubchainRank minRank2;
            if (page2HasPic)
                minRank2 = CrownCommonKeySubchainRank.Mobile_field2_subchain11;
            else
                minRank2 = CrownCommonKeySubchainRank.Mobile_field2_subchain12;

            CrownCommonKeySubchainRank minRank3;
            if (page3HasPic)
                minRank3 = CrownCommonKeySubchainRank.Mobile_field3_subchain17;
            else
                minRank3 = CrownCommonKeySubchainRank.Mobile_field3_subchain18;

            // The walk steps down one rank value at a time while the rank is still in tab 1's
            // sub-link range. It stops at the floor or at the first entry that has a Name or Url,
            // and a rank with no entry counts as blank. For example, with no tab 1 picture and
            // every entry above Mobile_field1_subchain6 blank, rank1 stops at
            // Mobile_field1_subchain6.
            while (MCrownCommonKeySubchain.IsMbPage1Subchain(rank1))
            {
                if (rank1 <= minRank1) break;
                var _sc = subchains.Find(r => r.Rank == rank1);
                if (_sc != null)
                {
                    if (!(string.IsNullOrEmpty(_sc.Name) && string.IsNullOrEmpty(_sc.Url)))
                        break;
                }
                rank1 = rank1 - 1;

            }

            // Tab 2 uses the same walk, from Mobile_field2_subchain14 down to its own floor.
            while (MCrownCommonKeySubchain.IsMbPage2Subchain(rank2))
            {
                if (rank2 <= minRank2) break;

                var _sc = subchains.Find(r => r.Rank == rank2);
                if (_sc != null)
                {
                    if (!(string.IsNullOrEmpty(_sc.Name) && string.IsNullOrEmpty(_sc.Url)))
                        break;
                }
                rank2 = rank2 - 1;

            }

            // Tab 3 uses the same walk, from Mobile_field3_subchain20 down to its own floor.
            while (MCrownCommonKeySubchain.IsMbPage3Subchain(rank3))
            {
                if (rank3 <= minRank3) break;

                var _sc = subchains.Find(r => r.Rank == rank3);
                if (_sc != null)
                {
                    if (!(string.IsNullOrEmpty(_sc.Name) && string.IsNullOrEmpty(_sc.Url)))
                        break;
                }
                rank3 = rank3 - 1;

            }
            //小于最后添加词条，且无任何内容的都带走
            List<MCrownCommonKeySubchain> rslt = new List<MCrownCommonKeySubchain>();
            // An entry is dropped only when it lies above its tab's stopping rank and inside that
            // tab's no-more range. Every other entry is kept in its original list order.
            subchains.ForEach(sc => {

                if (sc.Rank > rank1 && MCrownCommonKeySubchain.IsMbPage1NoMoreSubchain(sc.Rank))
                    return;
                if (sc.Rank > rank2 && MCrownCommonKeySubchain.IsMbPage2NoMoreSubchain(sc.Rank))
                    return;
                if (sc.Rank > rank3 && MCrownCommonKeySubchain.IsMbPage3NoMoreSubchain(sc.Rank))
                    return;

                rslt.Add(sc);
               
            });
            return rslt;
        }

        /// <summary>
        /// Runs six checks in order and returns at the first one that fails. All four name lists
        /// are shared across the checks; because every check returns as soon as any list holds
        /// something, each later check starts with the lists empty.
        /// </summary>
        private static MelrorixEnum.ErrorCode ValidateSubchain(List<MCrownCommonKeySubchain> crownCommonKeySubchains, string[] domainUrls, bool[] hasPic)
        {
            List<string> errDisplayName1 = new List<string>();
            List<string> errDisplayName2 = new List<string>();
            List<string> errDisplayName3 = new List<string>();
            List<string> displayName = new List<string>();

            // hasPic must hold at least three flags, which are read as tabs 1 to 3.
            bool page1HasPic = hasPic[0];
            bool page2HasPic = hasPic[1];
            bool page3HasPic = hasPic[2];

            #region 该填写而未填写

            crownCommonKeySubchains.ForEach(r =>
            {
                // An entry in a tab's no-more range fails when either Name or Url is empty. The
                // else-if chain files each entry under the first matching tab only.
                if (string.IsNullOrEmpty(r.Name) || string.IsNullOrEmpty(r.Url))
                {
                    if (MCrownCommonKeySubchain.IsMbPage1NoMoreSubchain(r.Rank))
                        errDisplayName1.Add(MCrownCommonKeySubchain.GetRankDes(r.Rank));
                    else if (MCrownCommonKeySubchain.IsMbPage2NoMoreSubchain(r.Rank))
                        errDisplayName2.Add(MCrownCommonKeySubchain.GetRankDes(r.Rank));
                    else if (MCrownCommonKeySubchain.IsMbPage3NoMoreSubchain(r.Rank))
                        errDisplayName3.Add(MCrownCommonKeySubchain.GetRankDes(r.Rank));
                }
            });

            // The detail joins names within a tab with 、 and joins tabs with commas. For example,
            // X and Y missing in tab 1 and Z missing in tab 3 give X、Y,Z.
            if (errDisplayName1.Count + errDisplayName2.Count + errDisplayName3.Count > 0)
            {
                string s1 = string.Join("、", errDisplayName1.ToArray());
                if (!string.IsNullOrEmpty(s1))
                    displayName.Add(s1);
                string s2 = string.Join("、", errDisplayName2.ToArray());
                if (!string.IsNullOrEmpty(s2))
                    displayName.Add(s2);
                string s3 = string.Join("、", errDisplayName3.ToArray());
                if (!string.IsNullOrEmpty(s3))
                    displayName.Add(s3);
                errDetail = string.Join(",", displayName.ToArray());

                return MelrorixEnum.ErrorCode.McrownAllSubchainFilled;
            }
            #endregion


            #region 长度不足
            crownCommonKeySubchains.ForEach(r =>
                {
                    if (!string.IsNullOrEmpty(r.Name))
                    {
                        // Length is counted in Encoding.Default bytes, as for tab names, and only
                        // non-empty names are measured. Separate ifs mean a rank that matches
                        // several tab predicates is listed under each of them.
                        int length = Encoding.Default.GetByteCount(r.Name);
                        if (length < 4)
                        {
                            if (MCrownCommonKeySubchain.IsMbPage1Subchain(r.Rank))
                                errDisplayName1.Add(MCrownCommonKeySubchain.GetRankDes(r.Rank));
                            if (MCrownCommonKeySubchain.IsMbPage2Subchain(r.Rank))
                                errDisplayName2.Add(MCrownCommonKeySubchain.GetRankDes(r.Rank));
                            if (MCrownCommonKeySubchain.IsMbPage3Subchain(r.Rank))
                                errDisplayName3.Add(MCrownCommonKeySubchain.GetRankDes(r.Rank));
                        }
                    }
                });
            if (errDisplayName1.Count + errDisplayName2.Count + errDisplayName3.Count > 0)
            {
                string s1 = string.Join("、", errDisplayName1.ToArray());
                if (!string.IsNullOrEmpty(s1))
                    displayName.Add(s1);
                string s2 = string.Join("、", errDisplayName2.ToArray());
                if (!string.IsNullOrEmpty(s2))
                    displayName.Add(s2);
                string s3 = string.Join("、", errDisplayName3.ToArray());
                if (!string.IsNullOrEmpty(s3))
                    displayName.Add(s3);
                errDetail = string.Join(",", displayName.ToArray());
                return MelrorixEnum.ErrorCode.McrownMobileSubchainLenErr;
            }


            #endregion

            #region 有图片的页签不能在前两词条有实际内容
            crownCommonKeySubchains.ForEach(r =>
            {
                // When a tab has a picture, only ranks accepted by that tab's HasPic predicate may
                // carry a name. Any named entry in the tab's other sub-link ranks fails, and tabs
                // without a picture skip this check.
                if (page1HasPic && !MCrownCommonKeySubchain.IsMbPage1SubchainHasPic(r.Rank) && MCrownCommonKeySubchain.IsMbPage1Subchain(r.Rank))
                {
                    if (!string.IsNullOrEmpty(r.Name))
                        errDisplayName1.Add(MCrownCommonKeySubchain.GetRankDes(r.Rank));
                }
                else if (page2HasPic && !MCrownCommonKeySubchain.IsMbPage2SubchainHasPic(r.Rank) && MCrownCommonKeySubchain.IsMbPage2Subchain(r.Rank))
                {
                    if (!string.IsNullOrEmpty(r.Name))
                        errDisplayName2.Add(MCrownCommonKeySubchain.GetRankDes(r.Rank));
                }
                else if (page3HasPic && !MCrownCommonKeySubchain.IsMbPage3SubchainHasPic(r.Rank) && MCrownCommonKeySubchain.IsMbPage3Subchain(r.Rank))
                {
                    if (!string.IsNullOrEmpty(r.Name))
                        errDisplayName3.Add(MCrownCommonKeySubchain.GetRankDes(r.Rank));
                }
            });
            if (errDisplayName1.Count + errDisplayName2.Count + errDisplayName3.Count > 0)
            {
                string s1 = string.Join("、", errDisplayName1.ToArray());
                if (!string.IsNullOrEmpty(s1))
                    displayName.Add(s1);
                string s2 = string.Join("、", errDisplayName2.ToArray());
                if (!string.IsNullOrEmpty(s2))
                    displayName.Add(s2);
                string s3 = string.Join("、", errDisplayName3.ToArray());
                if (!string.IsNullOrEmpty(s3))
                    displayName.Add(s3);
                errDetail = string.Join(",", displayName.ToArray());
                return MelrorixEnum.ErrorCode.McrownMobileSubchainHasPic;
            }
            #endregion

            #region 特殊词条不能填写更多且有页签
            crownCommonKeySubchains.ForEach(r =>
                {
                    // Names in a tab's no-more range may not contain 更多. The fill check above
                    // already requires a non-empty Name for those ranks.
                    if (r.Name.Contains("更多"))
                    {
                        if (MCrownCommonKeySubchain.IsMbPage1NoMoreSubchain(r.Rank))
                            errDisplayName1.Add(MCrownCommonKeySubchain.GetRankDes(r.Rank));
                        if (MCrownCommonKeySubchain.IsMbPage2NoMoreSubchain(r.Rank))
                            errDisplayName2.Add(MCrownCommonKeySubchain.GetRankDes(r.Rank));
                        if (MCrownCommonKeySubchain.IsMbPage3NoMoreSubchain(r.Rank))
                            errDisplayName3.Add(MCrownCommonKeySubchain.GetRankDes(r.Rank));
                    }
                });
            if (errDisplayName1.Count + errDisplayName2.Count + errDisplayName3.Count > 0)
            {
                string s1 = string.Join("、", errDisplayName1.ToArray());
                if (!string.IsNullOrEmpty(s1))
                    displayName.Add(s1);
                string s2 = string.Join("、", errDisplayName2.ToArray());
                if (!string.IsNullOrEmpty(s2))
                    displayName.Add(s2);
                string s3 = string.Join("、", errDisplayName3.ToArray());
                if (!string.IsNullOrEmpty(s3))
                    displayName.Add(s3);
                errDetail = string.Join(",", displayName.ToArray());
                return MelrorixEnum.ErrorCode.McrownMobileSubchainMoreErr;
            }
            #endregion

            #region 子词条重复
            // Counts the non-empty names in each tab, to compare with the distinct counts below.
            int page1Chain = crownCommonKeySubchains.Where(r => MCrownCommonKeySubchain.IsMbPage1Subchain(r.Rank) && !string.IsNullOrEmpty(r.Name)).Count();
            int page2Chain = crownCommonKeySubchains.Where(r => MCrownCommonKeySubchain.IsMbPage2Subchain(r.Rank) && !string.IsNullOrEmpty(r.Name)).Count();
            int page3Chain = crownCommonKeySubchains.Where(r => MCrownCommonKeySubchain.IsMbPage3Subchain(r.Rank) && !string.IsNullOrEmpty(r.Name)).Count();


            // Any non-empty name that appears twice within one tab fails. Blank sub-links are not
            // counted, so they never count as a repeat.
            int page1ChainName = crownCommonKeySubchains.Where(r => MCrownCommonKeySubchain.IsMbPage1Subchain(r.Rank) && !string.IsNullOrEmpty(r.Name))
                                                        .Select(m => m.Name).Distinct().ToList().Count();
            int page2ChainName = crownCommonKeySubchains.Where(r => MCrownCommonKeySubchain.IsMbPage2Subchain(r.Rank) && !string.IsNullOrEmpty(r.Name))
                                                        .Select(m => m.Name).Distinct().ToList().Count();
            int page3ChainName = crownCommonKeySubchains.Where(r => MCrownCommonKeySubchain.IsMbPage3Subchain(r.Rank) && !string.IsNullOrEmpty(r.Name))
                                                        .Select(m => m.Name).Distinct().ToList().Count();

            // The detail names only the tabs, not the entries. For example, tab 2 with names "a",
            // "b", "a" has 3 names but 2 distinct ones, which adds 页签2.
            if (page1Chain > page1ChainName || page2Chain > page2ChainName || page3Chain > page3ChainName)
            {
                if (page1Chain > page1ChainName)
                    displayName.Add("页签1");
                if (page2Chain > page2ChainName)
                    displayName.Add("页签2");
                if (page3Chain > page3ChainName)
                    displayName.Add("页签3");
                errDetail = string.Join(",", displayName.ToArray());
                return MelrorixEnum.ErrorCode.McrownMobileSubchainRepeatErr;
            }
            #endregion

            #region 页签子词条验证外链域名
            //外链域名校验
            crownCommonKeySubchains.ForEach(r =>
            {
                // Only entries in a tab's sub-link range with a non-empty Url go to
                // MyTools.ValidateDomains. A false result lists the entry under its tab.
                if (MCrownCommonKeySubchain.IsMbPageSubchain(r.Rank) && !string.IsNullOrEmpty(r.Url) && !MyTools.ValidateDomains(domainUrls, r.Url, false))
                {
                    if (MCrownCommonKeySubchain.IsMbPage1Subchain(r.Rank))
                        errDisplayName1.Add(MCrownCommonKeySubchain.GetRankDes(r.Rank));
                    if (MCrownCommonKeySubchain.IsMbPage2Subchain(r.Rank))
                        errDisplayName2.Add(MCrownCommonKeySubchain.GetRankDes(r.Rank));
                    if (MCrownCommonKeySubchain.IsMbPage3Subchain(r.Rank))
                        errDisplayName3.Add(MCrownCommonKeySubchain.GetRankDes(r.Rank));
                }
            });

            if (errDisplayName1.Count + errDisplayName2.Count + errDisplayName3.Count > 0)
            {
                string s1 = string.Join("、", errDisplayName1.ToArray());
                if (!string.IsNullOrEmpty(s1))
                    displayName.Add(s1);
                string s2 = string.Join("、", errDisplayName2.ToArray());
                if (!string.IsNullOrEmpty(s2))
                    displayName.Add(s2);
                string s3 = string.Join("、", errDisplayName3.ToArray());
                if (!string.IsNullOrEmpty(s3))
                    displayName.Add(s3);
                errDetail = string.Join(",", displayName.ToArray());
                return MelrorixEnum.ErrorCode.McrownMobileSubchainDomainErr;
            }
            #endregion

            return MelrorixEnum.ErrorCode.Success;
        }

        #endregion

        #endregion

        /// <summary>
        /// Reads this thread's detail from the last Validate call. The null fallback matters
        /// because a [ThreadStatic] field's initializer runs only once, so on other threads the
        /// field starts as null until Validate assigns it.
        /// </summary>
        public static string ErrorDetail
        {
            get
            {
                return errDetail ?? string.Empty;
            }
        }

        /// <summary>
        /// Sets the key's Tag in place from the column-state tags: Online if the pause or any
        /// sub-link or picture field is marked Deleted, otherwise NULL. Keys already tagged Extra
        /// or Edited are left unchanged.
        /// </summary>
        public static void GetTag(MCrownCommonKey mbCrownCommonKey)
        {
            if (mbCrownCommonKey.Tag == MelrorixEnum.OnlineType.Extra || mbCrownCommonKey.Tag == MelrorixEnum.OnlineType.Edited)
                return;

            bool isChanged = false;
            //暂停修改
            if (mbCrownCommonKey.PauseTag == MelrorixEnum.ColumnState.Deleted)
            {
                // A deleted pause marker decides the result at once, without looking at sub-links
                // or pictures.
                mbCrownCommonKey.Tag = MelrorixEnum.OnlineType.Online;
                isChanged = true;
                return;
            }

            //词条修改
            mbCrownCommonKey.SubchainList.ForEach(r =>
            {
                // The return inside the lambda ends only this item's callback, not GetTag, so the
                // loop goes on; isChanged carries the result out of the loop.
                if (r.UrlTag == MelrorixEnum.ColumnState.Deleted || r.NameTag == MelrorixEnum.ColumnState.Deleted)
                {
                    mbCrownCommonKey.Tag = MelrorixEnum.OnlineType.Online;
                    isChanged = true;
                    return;
                }
            });

            // Pictures are checked the same way, and both loops always run in full.
            mbCrownCommonKey.PicList.ForEach(r =>
            {
                if (r.PicUrlTag == MelrorixEnum.ColumnState.Deleted || r.PicTag == MelrorixEnum.ColumnState.Deleted)
                {
                    mbCrownCommonKey.Tag = MelrorixEnum.OnlineType.Online;
                    isChanged = true;
                    return;
                }
            });

            // The final assignment decides the tag, so a key with no Deleted marks is reset to
            // NULL even if it was Online before.
            if (isChanged)
                mbCrownCommonKey.Tag = MelrorixEnum.OnlineType.Online;
            else
                mbCrownCommonKey.Tag = MelrorixEnum.OnlineType.NULL;
        }

        /// <summary>
        /// Unlike GetTag, this changes nothing: it compares current values with their backup
        /// copies. Any difference in Pause, in a sub-link's Name or Url, or in a picture's Pic or
        /// PicUrl gives Online, and no difference gives NULL. Extra and Edited are passed through
        /// unchanged.
        /// </summary>
        public static MelrorixEnum.OnlineType ValidateTag(MCrownCommonKey commonKey)
        {
            if (commonKey.Tag == MelrorixEnum.OnlineType.Extra || commonKey.Tag == MelrorixEnum.OnlineType.Edited)
                return commonKey.Tag;

            if (commonKey.Pause != commonKey.PauseBackup)
                return MelrorixEnum.OnlineType.Online;

            foreach (var s in commonKey.SubchainList)
            {
                // This is a plain string comparison, so null and the empty string count as
                // different values.
                if (s.Name != s.NameBackup)
                    return MelrorixEnum.OnlineType.Online;
                if (s.Url != s.UrlBackup)
                    return MelrorixEnum.OnlineType.Online;
            }

            // A null picture list is treated as unchanged.
            if (commonKey.PicList != null)
            {
                foreach (var s in commonKey.PicList)
                {
                    if (s.Pic != s.PicBackup)
                        return MelrorixEnum.OnlineType.Online;
                    if (s.PicUrl != s.PicUrlBackup)
                        return MelrorixEnum.OnlineType.Online;
                }
            }

            return MelrorixEnum.OnlineType.NULL;
        }

    }
}
