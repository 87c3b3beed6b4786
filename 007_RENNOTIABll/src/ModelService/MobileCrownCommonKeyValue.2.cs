/*
 * Validates mobile crown keyword data (page names, pictures and link subchains) for both the
 * MCrownCommonKey type and the Entity CrownCommonKey type, and adds helpers for display strings,
 * padding and change tagging. Validate clears the per-thread errDetail and runs PreProcess to
 * collect filled pictures and drop each page's trailing empty links. It then picks the lists a
 * ValidateType needs and runs ValidatePageName, ValidatePics and ValidateSubchain in that order,
 * returning the first non-Success code. Most failing checks write the descriptions of the
 * offending items into errDetail, which callers read through ErrorDetail on the same thread.
 * CompleteChainAndPic pads a keyword with blank links and pictures, and GetTag and ValidateTag
 * decide whether a keyword counts as added, deleted, updated or unchanged.
 */
using MelrorixEnum = RENNOTIA.Model.MelrorixEnum;
using Melrorix.Language;
using RENNOTIA.Model;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using RENNOTIA.Model.Entity;

namespace RENNOTIA.Bll.ModelService
{
    /// <summary>
    /// 移动冠名关键词下达验证工具
    /// </summary>
    public class MobileCrownCommonKeyValue
    {
        /// <summary>
        /// 操作记录错误详情. Kept separately for each thread.
        /// </summary>
        [ThreadStatic]
        private static string errDetail = string.Empty;

        /// <summary>
        /// 操作记录错误详情
        /// </summary>
        public static string ErrorDetail
        {
            // A [ThreadStatic] field initializer runs only on the thread that first touches the
            // class, so on every other thread errDetail starts out null; the ?? turns that into an
            // empty string so callers never receive null.
            get { return errDetail ?? string.Empty; }
        }

        /// <summary>
        /// 创建创意支持的最大创建数量
        /// </summary>
        public const Int32 CommonKeyBindGroupMaxCount = 1;

        /// <summary>
        /// 生成暂停状态字符串
        /// </summary>   
        public static string PauseStr(bool pause)
        {
            // Picks one of two configured display strings from AppSetting, so the text shown for
            // either pause state comes from configuration, not from this class.
            return pause ? AppSetting.SuperCrownideaPauseTrueString : AppSetting.SuperCrownideaPauseFalseString;
        }
        
        /// <summary>
        /// 生成状态字符串
        /// </summary>
        public static string StatusStr(MelrorixEnum.OnlineType tag, int status)
        {
            // A locally added keyword reports LocalNew whatever its status, so the status switch
            // below is reached only for other tags such as Update, None or Delete.
            if (MelrorixEnum.OnlineType.Add == tag)
                return AppSetting.LocalNew;

            // Two status codes share each display string; for example status 105 falls into the
            // first group and returns Status91String, the same as 91 does. Any code not listed,
            // including 0, returns an empty string.
            switch (status)
            {
                case 91:
                case 105://审核中服务端-91显示
                    return AppSetting.Status91String;
                case 92:
                case 108://审核中服务端-92显示
                    return AppSetting.Status92String;
                case 93:
                case 106://审核未出服务端-93显示
                    return AppSetting.Status93String;
                case 94:
                case 107://审核未通过服务端-94显示
                    return AppSetting.Status94String;
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// 获取设备类型
        /// </summary>
        /// <param name="deviceType">0：全部，1：计算机，2：移动</param>
        public static string DeviceTypeStr(int deviceType)
        {
            // Only 2 maps to the mobile label; 0, 1 and any other value, out-of-range ones
            // included, yield the computer label, so the documented value 0 has no label of its
            // own.
            return deviceType == 2 ? "移动" : "计算机";
        }

        /// <summary>
        /// 补全关键词链和图片链
        /// 原则上不用再调用方法，只为了适应现在的中间层、工具商的不同情况，后期逐步淘汰该方法
        /// </summary>
        public static MCrownCommonKey CompleteChainAndPic(MCrownCommonKey crownCommonKey)
        {
            // A null keyword is returned as is; otherwise the same object is changed in place and
            // returned, so the caller's instance gains the padding entries.
            if (null == crownCommonKey)
                return crownCommonKey;

            // A missing link list is created first, so the ForEach and Add calls below always have
            // a list to work on.
            if (null == crownCommonKey.SubchainList)
                crownCommonKey.SubchainList = new List<MCrownCommonKeySubchain>();

            // dict records which link ranks from 1 through MOBILE_CHAIN_COUNT are already present;
            // link ranks start at 1 here, while picture types below start at 0.
            Dictionary<int, bool> dict = new Dictionary<int, bool>();
            for (int i = 1; i <= MCrownCommonKey.MOBILE_CHAIN_COUNT; i++)
            {
                dict.Add(i, false);
            }
            // Marks each existing rank. Entries whose rank falls outside 1..MOBILE_CHAIN_COUNT are
            // left untouched and kept, and duplicate ranks mark the same key twice, so neither
            // kind is removed.
            crownCommonKey.SubchainList.ForEach(r =>
            {
                int key = (int)r.Rank;
                if (dict.ContainsKey(key))
                {
                    dict[key] = true;
                }
            });
            // Every rank still marked false gets a blank link carrying the keyword's
            // Extraideauuid, so after this loop each rank in range has at least one entry.
            foreach (var item in dict)
            {
                if (!item.Value)
                {
                    MCrownCommonKeySubchain subchain = new MCrownCommonKeySubchain()
                    {
                        Extraideauuid = crownCommonKey.Extraideauuid,
                        Rank = (CrownCommonKeySubchainRank)item.Key,
                        Name = "",
                        Url = ""
                    };
                    crownCommonKey.SubchainList.Add(subchain);
                }
            }
            // Sorts by numeric rank, using the difference of the two values as the comparison
            // result. For example, with a chain count of 3, a list holding ranks 3 and 1 gains a
            // blank rank 2 and ends up ordered 1, 2, 3.
            crownCommonKey.SubchainList.Sort((x, y) => (int)x.Rank - (int)y.Rank);

            // Pictures are padded the same way, over the types 0 to MOBILE_PIC_COUNT - 1.
            if (null == crownCommonKey.PicList)
                crownCommonKey.PicList = new List<MCrownCommonKeyPic>();

            Dictionary<int, bool> picDict = new Dictionary<int, bool>();
            for (int i = 0; i < MCrownCommonKey.MOBILE_PIC_COUNT; i++)
            {
                picDict.Add(i, false);
            }
            crownCommonKey.PicList.ForEach(r =>
            {
                int key = (int)r.PicType;
                if (picDict.ContainsKey(key))
                {
                    picDict[key] = true;
                }
            });
            // A missing picture type gets an entry with empty Pic, PicUrl and PicCdnUrl.
            // PreProcess later ignores such entries because both Pic and PicUrl are empty.
            foreach (var item in picDict)
            {
                if (!item.Value)
                {
                    MCrownCommonKeyPic pic = new MCrownCommonKeyPic()
                    {
                        Extraideauuid = crownCommonKey.Extraideauuid,
                        PicType = (CrownCommonKeyPicType)item.Key,
                        Pic = "",
                        PicUrl = "",
                        PicCdnUrl = ""
                    };
                    crownCommonKey.PicList.Add(pic);
                }
            }
            // Orders pictures by numeric PicType so the padded entries sit in type order among the
            // existing ones.
            crownCommonKey.PicList.Sort((x, y) => (int)x.PicType - (int)y.PicType);

            return crownCommonKey;
        }

        /// <summary>
        /// 补全实体关键词链和图片链
        /// 原则上不用再调用方法，只为了适应现在的中间层、工具商的不同情况，后期逐步淘汰该方法
        /// </summary>
        public static RENNOTIA.Model.Entity.CrownCommonKey CompleteChainAndPic(RENNOTIA.Model.Entity.CrownCommonKey crownCommonKey)
        {
            // Same padding as the MCrownCommonKey overload, applied to the Entity CrownCommonKey.
            // The new links and pictures take their Extraideauuid from the keyword's UUID instead.
            if (null == crownCommonKey)
                return crownCommonKey;

            if (null == crownCommonKey.SubchainList)
                crownCommonKey.SubchainList = new List<CrownCommonKeySubchain>();

            Dictionary<int, bool> dict = new Dictionary<int, bool>();
            // Uses the Entity type's own MOBILE_CHAIN_COUNT and MOBILE_PIC_COUNT, so each overload
            // pads to the counts its own type declares.
            for (int i = 1; i <= CrownCommonKey.MOBILE_CHAIN_COUNT; i++)
            {
                dict.Add(i, false);
            }
            crownCommonKey.SubchainList.ForEach(r =>
            {
                int key = (int)r.Rank;
                if (dict.ContainsKey(key))
                {
                    dict[key] = true;
                }
            });
            foreach (var item in dict)
            {
                if (!item.Value)
                {
                    CrownCommonKeySubchain subchain = new CrownCommonKeySubchain()
                    {
                        Extraideauuid = crownCommonKey.UUID,
                        Rank = (CrownCommonKeySubchainRank)item.Key,
                        Name = "",
                        Url = ""
                    };
                    // Padded links have empty Name and Url, so PreProcess treats them as empty
                    // when it trims the tail of each page.
                    crownCommonKey.SubchainList.Add(subchain);
                }
            }
            crownCommonKey.SubchainList.Sort((x, y) => (int)x.Rank - (int)y.Rank);

            if (null == crownCommonKey.PicList)
                crownCommonKey.PicList = new List<CrownCommonKeyPic>();

            Dictionary<int, bool> picDict = new Dictionary<int, bool>();
            for (int i = 0; i < CrownCommonKey.MOBILE_PIC_COUNT; i++)
            {
                picDict.Add(i, false);
            }
            crownCommonKey.PicList.ForEach(r =>
            {
                int key = (int)r.PicType;
                if (picDict.ContainsKey(key))
                {
                    picDict[key] = true;
                }
            });
            foreach (var item in picDict)
            {
                if (!item.Value)
                {
                    CrownCommonKeyPic pic = new CrownCommonKeyPic()
                    {
                        Extraideauuid = crownCommonKey.UUID,
                        PicType = (CrownCommonKeyPicType)item.Key,
                        Pic = "",
                        PicUrl = "",
                        PicCdnUrl = ""
                    };
                    crownCommonKey.PicList.Add(pic);
                }
            }
            // Returns the same entity instance that was passed in, now padded and sorted.
            crownCommonKey.PicList.Sort((x, y) => (int)x.PicType - (int)y.PicType);

            return crownCommonKey;
        }

        /// <summary>
        /// 移动关键词下达验证
        /// </summary>
        public static MelrorixEnum.ErrorCode Validate(MCrownCommonKey crownKeyword, string[] domainUrls, ValidateType validateType)
        {
            List<string> errDisplayName = new List<string>();
            // errDetail is kept per thread and cleared here. A caller must read ErrorDetail right
            // after this call returns, on the same thread, before its next validation overwrites
            // it.
            errDetail = string.Empty;
            // errcode holds the result of the last stage run. Each stage returns early on failure,
            // so only Success reaches the final return.
            MelrorixEnum.ErrorCode errcode = MelrorixEnum.ErrorCode.Success;

            // Three lists feed the three stages: names go to ValidatePageName, pictures to
            // ValidatePics and links to ValidateSubchain. A list the switch leaves empty belongs
            // to a stage that validateType skips.
            List<MCrownCommonKeySubchain> nameCrosslist = new List<MCrownCommonKeySubchain>();//名称独立验证
            List<MCrownCommonKeyPic> picCrosslist = new List<MCrownCommonKeyPic>();//图片独立验证
            List<MCrownCommonKeySubchain> compCrosslist = new List<MCrownCommonKeySubchain>();//综合验证

            //预处理
            var crosslist = PreProcess(crownKeyword, ref picCrosslist);

            // PreProcess has already filled picCrosslist through the ref parameter with pictures
            // that have a Pic or a PicUrl. It returned crosslist, the links left after each page's
            // trailing empty ones are removed. The switch now picks, per validateType, which
            // page-name ranks and which links the later stages see.
            switch (validateType)
            {
                // All checks every page-name rank and every kept link.
                case MobileCrownCommonKeyValue.ValidateType.All:
                    nameCrosslist = crownKeyword.SubchainList.Where(r => MCrownCommonKeySubchain.IsMbPageName(r.Rank)).ToList();
                    compCrosslist = crosslist;
                    break;
                // PageName fills only the name list; compCrosslist stays empty, which does not
                // matter because the link stage is skipped for PageName.
                case MobileCrownCommonKeyValue.ValidateType.PageName:
                    nameCrosslist = crownKeyword.SubchainList.Where(r => MCrownCommonKeySubchain.IsMbPageName(r.Rank)).ToList();
                    break;
                // Page1 narrows both lists to the first page: its single page-name rank and the
                // kept links that the IsMbPage1Subchain test accepts. Page2 and Page3 below follow
                // the same pattern for their pages.
                case MobileCrownCommonKeyValue.ValidateType.Page1:
                    nameCrosslist = crownKeyword.SubchainList.Where(r => r.Rank == CrownCommonKeySubchainRank.RankMobilePageName1).ToList();
                    compCrosslist = crosslist.Where(r => MCrownCommonKeySubchain.IsMbPage1Subchain(r.Rank)).ToList();
                    break;
                case MobileCrownCommonKeyValue.ValidateType.Page2:
                    nameCrosslist = crownKeyword.SubchainList.Where(r => r.Rank == CrownCommonKeySubchainRank.RankMobilePageName2).ToList();
                    compCrosslist = crosslist.Where(r => MCrownCommonKeySubchain.IsMbPage2Subchain(r.Rank)).ToList();
                    break;
                case MobileCrownCommonKeyValue.ValidateType.Page3:
                    nameCrosslist = crownKeyword.SubchainList.Where(r => r.Rank == CrownCommonKeySubchainRank.RankMobilePageName3).ToList();
                    compCrosslist = crosslist.Where(r => MCrownCommonKeySubchain.IsMbPage3Subchain(r.Rank)).ToList();
                    break;
                // Pic has no case of its own and lands here, as does any undefined value. For Pic
                // the lists filled here go unused because the name and link stages are skipped.
                default:
                    nameCrosslist = crownKeyword.SubchainList.Where(r => MCrownCommonKeySubchain.IsMbPageName(r.Rank)).ToList();
                    compCrosslist = crosslist;
                    break;
            }

            #region 页签名称验证
            // The page-name stage runs for every type except Pic. A failing code is returned at
            // once and later stages do not run, so errDetail describes only that stage.
            if (MobileCrownCommonKeyValue.ValidateType.Pic != validateType)
            {
                //是否完整性必填验证、名称有效性验证
                errcode = ValidatePageName(nameCrosslist, validateType);
                if (errcode != MelrorixEnum.ErrorCode.Success)
                {
                    return errcode;
                }
            }
            #endregion

            #region 图片验证
            // Only All and Pic validate pictures; Page1 to Page3 skip this stage, even though
            // their link check below uses picture presence.
            if (MobileCrownCommonKeyValue.ValidateType.All == validateType ||
                MobileCrownCommonKeyValue.ValidateType.Pic == validateType)
            {
                errcode = ValidatePics(picCrosslist, domainUrls);
                if (errcode != MelrorixEnum.ErrorCode.Success)
                {
                    return errcode;
                }
            }
            #endregion

            #region 链接验证
            // The link stage runs for All, Page1, Page2, Page3 and any undefined value, but not
            // for Pic or PageName.
            if (MobileCrownCommonKeyValue.ValidateType.Pic != validateType &&
                MobileCrownCommonKeyValue.ValidateType.PageName != validateType)
            {
                //图片是否存在
                var pic1 = crownKeyword.PicList.Find(r => r.PicType == CrownCommonKeyPicType.Pic1);
                var pic2 = crownKeyword.PicList.Find(r => r.PicType == CrownCommonKeyPicType.Pic2);
                var pic3 = crownKeyword.PicList.Find(r => r.PicType == CrownCommonKeyPicType.Pic3);
                // Here a page counts as having a picture only when its Pic value is non-empty.
                // PreProcess counted a picture when either Pic or PicUrl was set, so the two
                // results differ when only PicUrl is filled.
                var pic1Exists = pic1 != null && !string.IsNullOrEmpty(pic1.Pic);
                var pic2Exists = pic2 != null && !string.IsNullOrEmpty(pic2.Pic);
                var pic3Exists = pic3 != null && !string.IsNullOrEmpty(pic3.Pic);
                // picExists is ordered page 1, 2, 3, matching the hasPic[0], hasPic[1] and
                // hasPic[2] reads in ValidateSubchain.
                List<bool> picExists = new List<bool>();
                picExists.Add(pic1Exists);
                picExists.Add(pic2Exists);
                picExists.Add(pic3Exists);

                //是否完整性必填验证、名称是否合法验证
                if (null == compCrosslist || compCrosslist.Count == 0)
                {
                    // An empty link list, for example Page2 when no page-2 link survives
                    // PreProcess, fails with MOBILE_CHAIN_EMPTY and leaves errDetail empty.
                    return MelrorixEnum.ErrorCode.MOBILE_CHAIN_EMPTY;
                }

                // Passes the kept links and the three picture flags; ValidateSubchain reports the
                // first failing rule and writes its details to errDetail.
                errcode = ValidateSubchain(compCrosslist, domainUrls, picExists.ToArray());
                if (errcode != MelrorixEnum.ErrorCode.Success)
                {
                    return errcode;
                }
            }
            #endregion

            // Reached only when every stage that validateType selects has returned Success.
            return MelrorixEnum.ErrorCode.Success;
        }

        /// <summary>
        /// 移动关键词下达验证
        /// </summary>
        public static MelrorixEnum.ErrorCode Validate(RENNOTIA.Model.Entity.CrownCommonKey crownKeyword, string[] domainUrls, ValidateType validateType)
        {
            // Same flow as the model overload, run on the entity type. The ordering, the early
            // returns and the per-thread errDetail behave the same way.
            List<string> errDisplayName = new List<string>();
            errDetail = string.Empty;
            MelrorixEnum.ErrorCode errcode = MelrorixEnum.ErrorCode.Success;

            List<CrownCommonKeySubchain> nameCrosslist = new List<CrownCommonKeySubchain>();//名称独立验证
            List<CrownCommonKeyPic> picCrosslist = new List<CrownCommonKeyPic>();//图片独立验证
            List<CrownCommonKeySubchain> compCrosslist = new List<CrownCommonKeySubchain>();//综合验证

            //预处理
            var crosslist = PreProcess(crownKeyword, ref picCrosslist);

            // The selection rules match the model overload, including Pic falling into default.
            // The rank tests come from MCrownCommonKeySubchain even though the items are entity
            // links.
            switch (validateType)
            {
                case ValidateType.All:
                    nameCrosslist = crownKeyword.SubchainList.Where(r => MCrownCommonKeySubchain.IsMbPageName(r.Rank)).ToList();
                    compCrosslist = crosslist;
                    break;
                case ValidateType.PageName:
                    nameCrosslist = crownKeyword.SubchainList.Where(r => MCrownCommonKeySubchain.IsMbPageName(r.Rank)).ToList();
                    break;
                case ValidateType.Page1:
                    nameCrosslist = crownKeyword.SubchainList.Where(r => r.Rank == CrownCommonKeySubchainRank.RankMobilePageName1).ToList();
                    compCrosslist = crosslist.Where(r => MCrownCommonKeySubchain.IsMbPage1Subchain(r.Rank)).ToList();
                    break;
                case ValidateType.Page2:
                    nameCrosslist = crownKeyword.SubchainList.Where(r => r.Rank == CrownCommonKeySubchainRank.RankMobilePageName2).ToList();
                    compCrosslist = crosslist.Where(r => MCrownCommonKeySubchain.IsMbPage2Subchain(r.Rank)).ToList();
                    break;
                case ValidateType.Page3:
                    nameCrosslist = crownKeyword.SubchainList.Where(r => r.Rank == CrownCommonKeySubchainRank.RankMobilePageName3).ToList();
                    compCrosslist = crosslist.Where(r => MCrownCommonKeySubchain.IsMbPage3Subchain(r.Rank)).ToList();
                    break;
                default:
                    nameCrosslist = crownKeyword.SubchainList.Where(r => MCrownCommonKeySubchain.IsMbPageName(r.Rank)).ToList();
                    compCrosslist = crosslist;
                    break;
            }

            #region 页签名称验证
            // As in the model overload, only Pic skips page-name validation, and a failure here
            // stops the whole call.
            if (MobileCrownCommonKeyValue.ValidateType.Pic != validateType)
            {
                //是否完整性必填验证、名称有效性验证
                errcode = ValidatePageName(nameCrosslist, validateType);
                if (errcode != MelrorixEnum.ErrorCode.Success)
                {
                    return errcode;
                }
            }
            #endregion

            #region 图片验证
            if (MobileCrownCommonKeyValue.ValidateType.All == validateType ||
                MobileCrownCommonKeyValue.ValidateType.Pic == validateType)
            {
                errcode = ValidatePics(picCrosslist, domainUrls);
                if (errcode != MelrorixEnum.ErrorCode.Success)
                {
                    return errcode;
                }
            }
            #endregion

            #region 链接验证
            // The entity overload uses the same picture-presence rule: a page counts as having a
            // picture only when its Pic is non-empty.
            if (MobileCrownCommonKeyValue.ValidateType.Pic != validateType &&
                MobileCrownCommonKeyValue.ValidateType.PageName != validateType)
            {
                //图片是否存在
                var pic1 = crownKeyword.PicList.Find(r => r.PicType == CrownCommonKeyPicType.Pic1);
                var pic2 = crownKeyword.PicList.Find(r => r.PicType == CrownCommonKeyPicType.Pic2);
                var pic3 = crownKeyword.PicList.Find(r => r.PicType == CrownCommonKeyPicType.Pic3);
                var pic1Exists = pic1 != null && !string.IsNullOrEmpty(pic1.Pic);
                var pic2Exists = pic2 != null && !string.IsNullOrEmpty(pic2.Pic);
                var pic3Exists = pic3 != null && !string.IsNullOrEmpty(pic3.Pic);
                List<bool> picExists = new List<bool>();
                picExists.Add(pic1Exists);
                picExists.Add(pic2Exists);
                picExists.Add(pic3Exists);

                //是否完整性必填验证、名称是否合法验证
                if (null == compCrosslist || compCrosslist.Count == 0)
                {
                    // Same empty-list result as the model overload, with errDetail left empty.
                    return MelrorixEnum.ErrorCode.MOBILE_CHAIN_EMPTY;
                }

                errcode = ValidateSubchain(compCrosslist, domainUrls, picExists.ToArray());
                if (errcode != MelrorixEnum.ErrorCode.Success)
                {
                    return errcode;
                }
            }
            #endregion

            return MelrorixEnum.ErrorCode.Success;
        }

        /// <summary>
        /// 移动关键词下达验证
        /// </summary>
        public static MelrorixEnum.ErrorCode Validate(MCrownCommonKey crownKeyword, string[] domainUrls)
        {
            // Validating without a type is the same as ValidateType.All: names, pictures and
            // links, in that order.
            return Validate(crownKeyword, domainUrls, MobileCrownCommonKeyValue.ValidateType.All);
        }

        /// <summary>
        /// 实体移动关键词下达验证
        /// </summary>
        public static MelrorixEnum.ErrorCode Validate(RENNOTIA.Model.Entity.CrownCommonKey crownKeyword, string[] domainUrls)
        {
            // Entity shortcut for ValidateType.All; callers read ErrorDetail afterwards to get the
            // failing items.
            return Validate(crownKeyword, domainUrls, MobileCrownCommonKeyValue.ValidateType.All);
        }

        /// <summary>
        /// 是否完整性必填验证、名称有效性验证
        /// </summary>
        private static MelrorixEnum.ErrorCode ValidatePageName(List<MCrownCommonKeySubchain> subchains, ValidateType validateType)
        {
            // errDisplayName collects rank descriptions from GetRankDes. One list serves both
            // loops below because the first loop returns whenever it added anything, so the second
            // starts with an empty list.
            List<string> errDisplayName = new List<string>();

            //是否完整性必填验证
            subchains.ForEach(r =>
            {
                // Only page-name ranks are checked and other ranks in the list are ignored. With
                // Page1 to Page3 the list holds just that page's name rank.
                if (MCrownCommonKeySubchain.IsMbPageName(r.Rank))
                {
                    if (string.IsNullOrEmpty(r.Name))
                        errDisplayName.Add(MCrownCommonKeySubchain.GetRankDes(r.Rank));
                }
            });
            // All missing names are reported together, joined with commas, so two empty names give
            // two descriptions separated by one comma and the code MOBILE_PAGENAME_NOT_ALL.
            if (errDisplayName.Count > 0)
            {
                errDetail = string.Join(",", errDisplayName.ToArray());
                return MelrorixEnum.ErrorCode.MOBILE_PAGENAME_NOT_ALL;
            }

            //名称是否合法验证（受计数法影响不再采用Regex方法）
            subchains.ForEach(r =>
            {
                if (MCrownCommonKeySubchain.IsMbPageName(r.Rank))
                {
                    // Length is measured in bytes under Encoding.Default, not in characters, and
                    // anything under 4 bytes fails: "abc" is 3 bytes and fails, while "abcd"
                    // passes. Characters outside ASCII can count for more than one byte depending
                    // on that encoding. Empty names never get here, because the first loop already
                    // returned.
                    if (Encoding.Default.GetByteCount(r.Name) < 4)
                        errDisplayName.Add(MCrownCommonKeySubchain.GetRankDes(r.Rank));
                }
            });

            if (errDisplayName.Count > 0)
            {
                errDetail = string.Join(",", errDisplayName.ToArray());
                return MelrorixEnum.ErrorCode.LINK_NAME_INVALID;
            }

            // The distinct-name check runs only for PageName and All, where the list holds every
            // page-name rank. A single-page type carries one name, which could never reach three
            // distinct values.
            if (validateType == MobileCrownCommonKeyValue.ValidateType.PageName ||
                validateType == MobileCrownCommonKeyValue.ValidateType.All)
            {
                //名称去重
                var nameList = subchains.Select(r => r.Name).Distinct().ToList();
                // Fewer than three distinct names fails; for example the names "A", "B", "A" give
                // two distinct values and return MOBILE_PAGENAME_DISTINCT. This branch does not
                // set errDetail, so ErrorDetail stays as Validate cleared it.
                if (nameList.Count < 3)
                {
                    return MelrorixEnum.ErrorCode.MOBILE_PAGENAME_DISTINCT;
                }
            }

            return MelrorixEnum.ErrorCode.Success;
        }

        /// <summary>
        /// 是否完整性必填验证、名称有效性验证
        /// </summary>
        private static MelrorixEnum.ErrorCode ValidatePageName(List<RENNOTIA.Model.Entity.CrownCommonKeySubchain> subchains, ValidateType validateType)
        {
            // Entity counterpart of the method above, with the same checks, order and error codes.
            List<string> errDisplayName = new List<string>();

            //是否完整性必填验证
            subchains.ForEach(r =>
            {
                if (MCrownCommonKeySubchain.IsMbPageName(r.Rank))
                {
                    if (string.IsNullOrEmpty(r.Name))
                        errDisplayName.Add(MCrownCommonKeySubchain.GetRankDes(r.Rank));
                }
            });
            if (errDisplayName.Count > 0)
            {
                errDetail = string.Join(",", errDisplayName.ToArray());
                return MelrorixEnum.ErrorCode.MOBILE_PAGENAME_NOT_ALL;
            }

            //名称是否合法验证（受计数法影响不再采用Regex方法）
            subchains.ForEach(r =>
            {
                if (MCrownCommonKeySubchain.IsMbPageName(r.Rank))
                {
                    // Same byte-length rule as the model version, so a two-letter ASCII name such
                    // as "ab" (2 bytes) fails with LINK_NAME_INVALID.
                    if (Encoding.Default.GetByteCount(r.Name) < 4)
                        errDisplayName.Add(MCrownCommonKeySubchain.GetRankDes(r.Rank));
                }
            });

            if (errDisplayName.Count > 0)
            {
                errDetail = string.Join(",", errDisplayName.ToArray());
                return MelrorixEnum.ErrorCode.LINK_NAME_INVALID;
            }

            if (validateType == MobileCrownCommonKeyValue.ValidateType.PageName ||
                validateType == MobileCrownCommonKeyValue.ValidateType.All)
            {
                //名称去重
                var nameList = subchains.Select(r => r.Name).Distinct().ToList();
                // Same rule of three distinct names: two links with the same name out of three
                // give MOBILE_PAGENAME_DISTINCT with an empty errDetail.
                if (nameList.Count < 3)
                {
                    return MelrorixEnum.ErrorCode.MOBILE_PAGENAME_DISTINCT;
                }
            }

            return MelrorixEnum.ErrorCode.Success;
        }

        /// <summary>
        /// 图片是否完整性验证、图片链接格式验证
        /// </summary>
        private static MelrorixEnum.ErrorCode ValidatePics(List<MCrownCommonKeyPic> pics, string[] domainUrls)
        {
            List<string> errDisplayName = new List<string>();
            // picStrDic gives the label used in errDetail for each picture type. Each picture's
            // PicType must be one of these three keys, since the lookups below use the indexer,
            // which throws KeyNotFoundException for any other key.
            Dictionary<CrownCommonKeyPicType, string> picStrDic = new Dictionary<CrownCommonKeyPicType, string>();
            picStrDic.Add(CrownCommonKeyPicType.Pic1, "页签1图片");
            picStrDic.Add(CrownCommonKeyPicType.Pic2, "页签2图片");
            picStrDic.Add(CrownCommonKeyPicType.Pic3, "页签3图片");

            //是否完整性必填验证
            pics.ForEach(r =>
            {
                // The two emptiness tests differ only when exactly one of Pic and PicUrl is set.
                // This first pass flags pictures that have a Pic but no PicUrl; pictures with both
                // set, or with neither, pass.
                if (string.IsNullOrEmpty(r.Pic) != string.IsNullOrEmpty(r.PicUrl))
                {
                    if (string.IsNullOrEmpty(r.PicUrl))
                        errDisplayName.Add(picStrDic[r.PicType]);
                }
            });
            // For example a page-1 picture with Pic set and PicUrl empty puts the page-1 label
            // into errDetail and returns MOBILE_PICURL_NOT_ALL.
            if (errDisplayName.Count > 0)
            {
                errDetail = string.Join(",", errDisplayName.ToArray());
                return MelrorixEnum.ErrorCode.MOBILE_PICURL_NOT_ALL;
            }

            // The second pass flags the opposite half-filled case, a PicUrl without a Pic, and
            // reports MOBILE_PIC_NOT_ALL. It runs only when the first pass found nothing, so
            // errDisplayName starts empty.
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
                return MelrorixEnum.ErrorCode.MOBILE_PIC_NOT_ALL;
            }

            //图片链接格式验证
            pics.ForEach(r =>
            {
                // Only non-empty PicUrl values are format-checked with
                // BCommon.ValidDomainUrls(url, true). Each failure is labelled with its picture
                // label plus a suffix, and all failures are joined with commas.
                if (!string.IsNullOrEmpty(r.PicUrl))
                {
                    if (!BCommon.ValidDomainUrls(r.PicUrl, true))
                        errDisplayName.Add(picStrDic[r.PicType] + "访问Url");
                }
            });

            if (errDisplayName.Count > 0)
            {
                errDetail = string.Join(",", errDisplayName.ToArray());
                return MelrorixEnum.ErrorCode.MOBILE_PICURL_INVALID;
            }

            // Success means every picture had both Pic and PicUrl set, or neither, and each PicUrl
            // passed the format check.
            return MelrorixEnum.ErrorCode.Success;
        }

        /// <summary>
        /// 图片是否完整性验证、图片链接格式验证
        /// </summary>
        private static MelrorixEnum.ErrorCode ValidatePics(List<CrownCommonKeyPic> pics, string[] domainUrls)
        {
            // Entity counterpart of the picture check above, with the same three passes, labels
            // and error codes in the same order.
            List<string> errDisplayName = new List<string>();
            Dictionary<CrownCommonKeyPicType, string> picStrDic = new Dictionary<CrownCommonKeyPicType, string>();
            picStrDic.Add(CrownCommonKeyPicType.Pic1, "页签1图片");
            picStrDic.Add(CrownCommonKeyPicType.Pic2, "页签2图片");
            picStrDic.Add(CrownCommonKeyPicType.Pic3, "页签3图片");

            //是否完整性必填验证
            pics.ForEach(r =>
            {
                // As above, a picture with Pic set and PicUrl empty fails this pass with
                // MOBILE_PICURL_NOT_ALL.
                if (string.IsNullOrEmpty(r.Pic) != string.IsNullOrEmpty(r.PicUrl))
                {
                    if (string.IsNullOrEmpty(r.PicUrl))
                        errDisplayName.Add(picStrDic[r.PicType]);
                }
            });
            if (errDisplayName.Count > 0)
            {
                errDetail = string.Join(",", errDisplayName.ToArray());
                return MelrorixEnum.ErrorCode.MOBILE_PICURL_NOT_ALL;
            }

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
                return MelrorixEnum.ErrorCode.MOBILE_PIC_NOT_ALL;
            }

            //图片链接格式验证
            pics.ForEach(r =>
            {
                if (!string.IsNullOrEmpty(r.PicUrl))
                {
                    // The same format check as the model version; only non-empty PicUrl values
                    // reach it.
                    if (!BCommon.ValidDomainUrls(r.PicUrl, true))
                        errDisplayName.Add(picStrDic[r.PicType] + "访问Url");
                }
            });

            if (errDisplayName.Count > 0)
            {
                errDetail = string.Join(",", errDisplayName.ToArray());
                return MelrorixEnum.ErrorCode.MOBILE_PICURL_INVALID;
            }

            return MelrorixEnum.ErrorCode.Success;
        }

        /// <summary>
        /// 预处理
        /// </summary>
        private static List<CrownCommonKeySubchain> PreProcess(CrownCommonKey commonKey, ref List<CrownCommonKeyPic> pics)
        {
            // Collects filled pictures into the caller's list and trims trailing empty links from
            // each of the three pages. The three pageNHasPic flags start false and stay false when
            // PicList is null or empty.
            bool page1HasPic = false;
            bool page2HasPic = false;
            bool page3HasPic = false;
            if (null != commonKey.PicList && commonKey.PicList.Count > 0)
            {
                foreach (CrownCommonKeyPic pic in commonKey.PicList)
                {
                    // A picture is kept when either Pic or PicUrl is non-empty, so pictures with
                    // both empty, such as the blanks CompleteChainAndPic adds, are dropped. Items
                    // are appended to pics, so anything the caller's list already held stays in
                    // front.
                    if (!string.IsNullOrEmpty(pic.Pic) || !string.IsNullOrEmpty(pic.PicUrl))
                        pics.Add(pic);
                }

                var pic1 = pics.Find(r => r.PicType == CrownCommonKeyPicType.Pic1);
                var pic2 = pics.Find(r => r.PicType == CrownCommonKeyPicType.Pic2);
                var pic3 = pics.Find(r => r.PicType == CrownCommonKeyPicType.Pic3);

                // A page counts as having a picture when any kept picture has its type, even one
                // with only a PicUrl.
                page1HasPic = pic1 != null ? true : false;
                page2HasPic = pic2 != null ? true : false;
                page3HasPic = pic3 != null ? true : false;
            }

            var subchains = commonKey.SubchainList;
            // With no link list there is nothing to trim, and the method returns null rather than
            // an empty list.
            if (subchains == null) return null;
            // Each page's walk starts at its LastChain rank and moves down toward the page name.
            CrownCommonKeySubchainRank rank1 = CrownCommonKeySubchainRank.RankMobilePage1LastChain;
            CrownCommonKeySubchainRank rank2 = CrownCommonKeySubchainRank.RankMobilePage2LastChain;
            CrownCommonKeySubchainRank rank3 = CrownCommonKeySubchainRank.RankMobilePage3LastChain;
            // The lowest rank the walk may reach depends on the page's picture: with one it stops
            // at the WithPic page-name rank, without one at the NoPic rank, so the two cases can
            // keep different links.
            var rank_stepToFind1 = page1HasPic ? CrownCommonKeySubchainRank.RankMobilePageName1WithPic : CrownCommonKeySubchainRank.RankMobilePageName1NoPic;//最后可以转换到的页签1名称
            var rank_stepToFind2 = page2HasPic ? CrownCommonKeySubchainRank.RankMobilePageName2WithPic : CrownCommonKeySubchainRank.RankMobilePageName2NoPic;//最后可以转换到的页签2名称
            var rank_stepToFind3 = page3HasPic ? CrownCommonKeySubchainRank.RankMobilePageName3WithPic : CrownCommonKeySubchainRank.RankMobilePageName3NoPic;//最后可以转换到的页签3名称
            //如果名称和链接均为空，起始位网前转 
            while (MCrownCommonKeySubchain.IsMbPage1Subchain(rank1))
            {
                // Stops once the rank is at or below the page-name limit, so links at or under
                // that limit are never trimmed.
                if (rank1 <= rank_stepToFind1)
                    break;
                // Finds the link at the current rank. A missing link counts as empty, the same as
                // one whose Name and Url are both empty.
                var subchain = subchains.Find(r => r.Rank == rank1);
                // The first link with a Name or a Url ends the walk, and rank1 then marks the last
                // page-1 link to keep. For example, if the last two page-1 links are empty and the
                // one before them has a name, rank1 ends on that named link.
                if (subchain != null && !(string.IsNullOrEmpty(subchain.Name) && string.IsNullOrEmpty(subchain.Url)))
                    break;
                // Steps to the next lower enum value. The loop condition ends the walk if the rank
                // leaves the page-1 link range.
                rank1 = --rank1;
            }

            // Page 2 is trimmed the same way, independently of page 1, using its own
            // picture-dependent limit.
            while (MCrownCommonKeySubchain.IsMbPage2Subchain(rank2))
            {
                if (rank2 <= rank_stepToFind2)
                    break;
                var subchain = subchains.Find(r => r.Rank == rank2);
                if (subchain != null && !(string.IsNullOrEmpty(subchain.Name) && string.IsNullOrEmpty(subchain.Url)))
                    break;
                rank2 = --rank2;
            }

            // Page 3 likewise, stopping at its own WithPic or NoPic page-name rank.
            while (MCrownCommonKeySubchain.IsMbPage3Subchain(rank3))
            {
                if (rank3 <= rank_stepToFind3)
                    break;
                var subchain = subchains.Find(r => r.Rank == rank3);
                if (subchain != null && !(string.IsNullOrEmpty(subchain.Name) && string.IsNullOrEmpty(subchain.Url)))
                    break;
                rank3 = --rank3;
            }

            List<CrownCommonKeySubchain> res = new List<CrownCommonKeySubchain>();
            // A link is dropped only when it lies above its page's final rank and that page's
            // NoMore test accepts its rank. All other links, page names and ranks the NoMore tests
            // reject included, are kept in their original order; in the example above, the two
            // empty trailing page-1 links are removed.
            subchains.ForEach(sc =>
            {
                if ((sc.Rank > rank1 && MCrownCommonKeySubchain.IsMbPage1NoMoreSubchain(sc.Rank))
                    || (sc.Rank > rank2 && MCrownCommonKeySubchain.IsMbPage2NoMoreSubchain(sc.Rank))
                    || (sc.Rank > rank3 && MCrownCommonKeySubchain.IsMbPage3NoMoreSubchain(sc.Rank)))
                {
                }
                else
                {
                    res.Add(sc);
                }
            });

            // The result is a new list, and commonKey.SubchainList itself is not changed.
            return res;
        }

        /// <summary>
        /// 预处理
        /// </summary>
        private static List<MCrownCommonKeySubchain> PreProcess(MCrownCommonKey commonKey, ref List<MCrownCommonKeyPic> pics)
        {
            // Model counterpart of the entity PreProcess above; the picture collection, the three
            // downward walks and the final filter are the same.
            bool page1HasPic = false;
            bool page2HasPic = false;
            bool page3HasPic = false;
            if (null != commonKey.PicList && commonKey.PicList.Count > 0)
            {
                foreach (MCrownCommonKeyPic pic in commonKey.PicList)
                {
                    // Pictures with a Pic or a PicUrl are appended to the caller's picCrosslist,
                    // which ValidatePics later checks.
                    if (!string.IsNullOrEmpty(pic.Pic) || !string.IsNullOrEmpty(pic.PicUrl))
                        pics.Add(pic);
                }

                var pic1 = pics.Find(r => r.PicType == CrownCommonKeyPicType.Pic1);
                var pic2 = pics.Find(r => r.PicType == CrownCommonKeyPicType.Pic2);
                var pic3 = pics.Find(r => r.PicType == CrownCommonKeyPicType.Pic3);

                page1HasPic = pic1 != null ? true : false;
                page2HasPic = pic2 != null ? true : false;
                page3HasPic = pic3 != null ? true : false;
            }

            var subchains = commonKey.SubchainList;
            // A null SubchainList makes this return null, which Validate then stores as crosslist.
            if (subchains == null) return null;
            CrownCommonKeySubchainRank rank1 = CrownCommonKeySubchainRank.RankMobilePage1LastChain;
            CrownCommonKeySubchainRank rank2 = CrownCommonKeySubchainRank.RankMobilePage2LastChain;
            CrownCommonKeySubchainRank rank3 = CrownCommonKeySubchainRank.RankMobilePage3LastChain;
            var rank_stepToFind1 = page1HasPic ? CrownCommonKeySubchainRank.RankMobilePageName1WithPic : CrownCommonKeySubchainRank.RankMobilePageName1NoPic;//最后可以转换到的页签1名称
            var rank_stepToFind2 = page2HasPic ? CrownCommonKeySubchainRank.RankMobilePageName2WithPic : CrownCommonKeySubchainRank.RankMobilePageName2NoPic;//最后可以转换到的页签2名称
            var rank_stepToFind3 = page3HasPic ? CrownCommonKeySubchainRank.RankMobilePageName3WithPic : CrownCommonKeySubchainRank.RankMobilePageName3NoPic;//最后可以转换到的页签3名称
            //如果名称和链接均为空，起始位网前转 
            while (MCrownCommonKeySubchain.IsMbPage1Subchain(rank1))
            {
                // For example, if only the page-1 name is filled, the walk runs all the way down
                // to the limit, so every page-1 NoMore link above the limit is dropped.
                if (rank1 <= rank_stepToFind1)
                    break;
                var subchain = subchains.Find(r => r.Rank == rank1);
                if (subchain != null && !(string.IsNullOrEmpty(subchain.Name) && string.IsNullOrEmpty(subchain.Url)))
                    break;
                rank1 = --rank1;
            }

            while (MCrownCommonKeySubchain.IsMbPage2Subchain(rank2))
            {
                if (rank2 <= rank_stepToFind2)
                    break;
                var subchain = subchains.Find(r => r.Rank == rank2);
                if (subchain != null && !(string.IsNullOrEmpty(subchain.Name) && string.IsNullOrEmpty(subchain.Url)))
                    break;
                rank2 = --rank2;
            }

            while (MCrownCommonKeySubchain.IsMbPage3Subchain(rank3))
            {
                if (rank3 <= rank_stepToFind3)
                    break;
                var subchain = subchains.Find(r => r.Rank == rank3);
                // A link with only a Url, and no Name, still stops the walk and is kept.
                if (subchain != null && !(string.IsNullOrEmpty(subchain.Name) && string.IsNullOrEmpty(subchain.Url)))
                    break;
                rank3 = --rank3;
            }

            List<MCrownCommonKeySubchain> res = new List<MCrownCommonKeySubchain>();
            // Same filter as the entity version: links in a page's NoMore range that lie above
            // that page's final rank are left out.
            subchains.ForEach(sc =>
            {
                if ((sc.Rank > rank1 && MCrownCommonKeySubchain.IsMbPage1NoMoreSubchain(sc.Rank))
                    || (sc.Rank > rank2 && MCrownCommonKeySubchain.IsMbPage2NoMoreSubchain(sc.Rank))
                    || (sc.Rank > rank3 && MCrownCommonKeySubchain.IsMbPage3NoMoreSubchain(sc.Rank)))
                {
                }
                else
                {
                    res.Add(sc);
                }
            });

            return res;
        }

        /// <summary>
        /// 所有连接中，若有任意一个为空，则所有均为空；若链接全部为空，则未真正上传关键词；（V2.0调整）
        /// 页签1-3链接　若同一分页内，其中一个链接为空，其余链接不允许有值；
        /// 验证链接/图片全部必填
        /// 1.0黄页名称、链接全部必填
        /// </summary>
        /// <param name="crownCommonKeySubchains">一组链接添加、修改实体</param>
        /// <returns>成功或相应错误编码</returns>
        private static MelrorixEnum.ErrorCode ValidateSubchain(List<MCrownCommonKeySubchain> crownCommonKeySubchains, string[] domainUrls, bool[] hasPic)
        {
            // One name list per page groups the failing rank descriptions, and errDetailList
            // builds the final text. The same lists are reused stage after stage; each stage
            // returns as soon as any list is non-empty, so every later stage starts with all of
            // them empty.
            List<string> errDisplayName1 = new List<string>();
            List<string> errDisplayName2 = new List<string>();
            List<string> errDisplayName3 = new List<string>();
            List<string> errDetailList = new List<string>();
            // hasPic must hold at least three entries, page 1 to page 3 in that order; Validate
            // passes exactly three.
            bool page1HasPic = hasPic[0];
            bool page2HasPic = hasPic[1];
            bool page3HasPic = hasPic[2];

            //是否完整性必填验证
            crownCommonKeySubchains.ForEach(r =>
            {
                // Completeness: a link missing its Name or its Url fails when one of the three
                // NoMore tests accepts its rank, and the else-if chain puts it in the first page
                // list whose test matches. Links of other ranks may be half filled without failing
                // here.
                if (string.IsNullOrEmpty(r.Name) || string.IsNullOrEmpty(r.Url))
                {
                    if (MCrownCommonKeySubchain.IsMbPage1NoMoreSubchain(r.Rank))
                    {
                        errDisplayName1.Add(MCrownCommonKeySubchain.GetRankDes(r.Rank));
                    }
                    else if (MCrownCommonKeySubchain.IsMbPage2NoMoreSubchain(r.Rank))
                    {
                        errDisplayName2.Add(MCrownCommonKeySubchain.GetRankDes(r.Rank));
                    }
                    else if (MCrownCommonKeySubchain.IsMbPage3NoMoreSubchain(r.Rank))
                    {
                        errDisplayName3.Add(MCrownCommonKeySubchain.GetRankDes(r.Rank));
                    }
                }
            });

            // The detail text joins names within a page with "、" and pages with ",". For example
            // missing links A and B on page 1 and C on page 3 give "A、B,C", and the empty page-2
            // part is skipped.
            if (errDisplayName1.Count + errDisplayName2.Count + errDisplayName3.Count > 0)
            {
                var err1 = string.Join("、", errDisplayName1.ToArray());
                if (!string.IsNullOrEmpty(err1)) errDetailList.Add(err1);
                var err2 = string.Join("、", errDisplayName2.ToArray());
                if (!string.IsNullOrEmpty(err2)) errDetailList.Add(err2);
                var err3 = string.Join("、", errDisplayName3.ToArray());
                if (!string.IsNullOrEmpty(err3)) errDetailList.Add(err3);
                errDetail = string.Join(",", errDetailList.ToArray());
                return MelrorixEnum.ErrorCode.MOBILE_KEYWORD_NOT_ALL;
            }

            //限制4个字节
            crownCommonKeySubchains.ForEach(r =>
            {
                // Byte-length rule for link names, measured with Encoding.Default as for page
                // names, with empty names skipped. The three ifs are independent, so a rank
                // accepted by more than one page test is listed under each.
                if (!string.IsNullOrEmpty(r.Name))
                {
                    if (Encoding.Default.GetByteCount(r.Name) < 4)
                    {
                        if (MCrownCommonKeySubchain.IsMbPage1Subchain(r.Rank))
                        {
                            errDisplayName1.Add(MCrownCommonKeySubchain.GetRankDes(r.Rank));
                        }
                        if (MCrownCommonKeySubchain.IsMbPage2Subchain(r.Rank))
                        {
                            errDisplayName2.Add(MCrownCommonKeySubchain.GetRankDes(r.Rank));
                        }
                        if (MCrownCommonKeySubchain.IsMbPage3Subchain(r.Rank))
                        {
                            errDisplayName3.Add(MCrownCommonKeySubchain.GetRankDes(r.Rank));
                        }
                    }
                }
            });

            if (errDisplayName1.Count + errDisplayName2.Count + errDisplayName3.Count > 0)
            {
                var err1 = string.Join("、", errDisplayName1.ToArray());
                if (!string.IsNullOrEmpty(err1)) errDetailList.Add(err1);
                var err2 = string.Join("、", errDisplayName2.ToArray());
                if (!string.IsNullOrEmpty(err2)) errDetailList.Add(err2);
                var err3 = string.Join("、", errDisplayName3.ToArray());
                if (!string.IsNullOrEmpty(err3)) errDetailList.Add(err3);
                errDetail = string.Join(",", errDetailList.ToArray());
                // Short names are reported with MOBILE_KEYWORD_LEN, using the same page grouping
                // as the completeness stage.
                return MelrorixEnum.ErrorCode.MOBILE_KEYWORD_LEN;
            }

            //页签1-3链接 若同一分页内无图片但名称有值报错
            crownCommonKeySubchains.ForEach(r =>
            {
                // If a page has a picture, any link of that page whose rank the HasPic test
                // rejects must have no name. The else-if chain checks page 1 first, so a rank
                // taken by the page-1 branch is not tested again for pages 2 or 3.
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

            // Named links that conflict with a picture produce MOBILE_KEYWORD_PIC_EMPTY, joined
            // with "、" within a page and "," across pages.
            if (errDisplayName1.Count + errDisplayName2.Count + errDisplayName3.Count > 0)
            {
                var err1 = string.Join("、", errDisplayName1.ToArray());
                if (!string.IsNullOrEmpty(err1)) errDetailList.Add(err1);
                var err2 = string.Join("、", errDisplayName2.ToArray());
                if (!string.IsNullOrEmpty(err2)) errDetailList.Add(err2);
                var err3 = string.Join("、", errDisplayName3.ToArray());
                if (!string.IsNullOrEmpty(err3)) errDetailList.Add(err3);
                errDetail = string.Join(",", errDetailList.ToArray());
                return MelrorixEnum.ErrorCode.MOBILE_KEYWORD_PIC_EMPTY;
            }

            //1.0（黄页）需求广告主自定义“更多”等链名称
            crownCommonKeySubchains.ForEach(r =>
            {
                // Name is checked for null first. Earlier stages leave only links with
                // non-empty names for the NoMore ranks, but other ranks in the list can still
                // reach this line.
                if (!string.IsNullOrEmpty(r.Name) && r.Name.Contains("更多"))
                {
                    // A NoMore link whose name contains the literal "更多" is rejected with
                    // MOBILE_KEYWORD_MORE_EMPTY; links of other ranks may use that text.
                    if (MCrownCommonKeySubchain.IsMbPage1NoMoreSubchain(r.Rank))
                    {
                        errDisplayName1.Add(MCrownCommonKeySubchain.GetRankDes(r.Rank));
                    }
                    if (MCrownCommonKeySubchain.IsMbPage2NoMoreSubchain(r.Rank))
                    {
                        errDisplayName2.Add(MCrownCommonKeySubchain.GetRankDes(r.Rank));
                    }
                    if (MCrownCommonKeySubchain.IsMbPage3NoMoreSubchain(r.Rank))
                    {
                        errDisplayName3.Add(MCrownCommonKeySubchain.GetRankDes(r.Rank));
                    }
                }
            });

            if (errDisplayName1.Count + errDisplayName2.Count + errDisplayName3.Count > 0)
            {
                var err1 = string.Join("、", errDisplayName1.ToArray());
                if (!string.IsNullOrEmpty(err1)) errDetailList.Add(err1);
                var err2 = string.Join("、", errDisplayName2.ToArray());
                if (!string.IsNullOrEmpty(err2)) errDetailList.Add(err2);
                var err3 = string.Join("、", errDisplayName3.ToArray());
                if (!string.IsNullOrEmpty(err3)) errDetailList.Add(err3);
                errDetail = string.Join(",", errDetailList.ToArray());
                return MelrorixEnum.ErrorCode.MOBILE_KEYWORD_MORE_EMPTY;
            }


            //页签1-3链接 链接名称不允许同一分页内重复
            int page1NameCount1 = crownCommonKeySubchains
                .Where(r => MCrownCommonKeySubchain.IsMbPage1Subchain(r.Rank))
                .Count();
            int page2NameCount1 = crownCommonKeySubchains
                .Where(r => MCrownCommonKeySubchain.IsMbPage2Subchain(r.Rank))
                .Count();
            int page3NameCount1 = crownCommonKeySubchains
                .Where(r => MCrownCommonKeySubchain.IsMbPage3Subchain(r.Rank))
                .Count();
            // Duplicate names within a page show up as a gap between the link count and the
            // distinct-name count. For example the page-2 names "X", "Y", "X" give 3 against 2 and
            // add the page-2 label to errDetail. Empty names compare equal too, so two nameless
            // links on one page count as a duplicate.
            int page1NameCount2 = crownCommonKeySubchains
                .Where(r => MCrownCommonKeySubchain.IsMbPage1Subchain(r.Rank))
                .Select(m => m.Name).Distinct()
                .Count();
            int page2NameCount2 = crownCommonKeySubchains
                .Where(r => MCrownCommonKeySubchain.IsMbPage2Subchain(r.Rank))
                .Select(m => m.Name).Distinct()
                .Count();
            int page3NameCount2 = crownCommonKeySubchains
                .Where(r => MCrownCommonKeySubchain.IsMbPage3Subchain(r.Rank))
                .Select(m => m.Name).Distinct()
                .Count();

            // Every page with a duplicate is listed, joined with commas. errDetailList is empty at
            // this point because each earlier stage returned once it added to it.
            if (page1NameCount1 > page1NameCount2 ||
                page2NameCount1 > page2NameCount2 ||
                page3NameCount1 > page3NameCount2)
            {
                if (page1NameCount1 > page1NameCount2)
                {
                    errDetailList.Add("页签1");
                }
                if (page2NameCount1 > page2NameCount2)
                {
                    errDetailList.Add("页签2");
                }
                if (page3NameCount1 > page3NameCount2)
                {
                    errDetailList.Add("页签3");
                }

                errDetail = string.Join(",", errDetailList.ToArray());
                return MelrorixEnum.ErrorCode.MOBILE_DUPLICATE_NAME_SAME_PAGE;
            }

            //页签1-3链接 链接格式验证
            crownCommonKeySubchains.ForEach(r =>
            {
                // Only links that the IsMbPageSubchain test accepts and whose Url is non-empty are
                // checked with BCommon.ValidDomainUrls(url, true).
                if (MCrownCommonKeySubchain.IsMbPageSubchain(r.Rank) &&
                    !string.IsNullOrEmpty(r.Url) && !BCommon.ValidDomainUrls(r.Url, true))
                {
                    if (MCrownCommonKeySubchain.IsMbPage1Subchain(r.Rank))
                    {
                        errDisplayName1.Add(MCrownCommonKeySubchain.GetRankDes(r.Rank));
                    }
                    if (MCrownCommonKeySubchain.IsMbPage2Subchain(r.Rank))
                    {
                        errDisplayName2.Add(MCrownCommonKeySubchain.GetRankDes(r.Rank));
                    }
                    if (MCrownCommonKeySubchain.IsMbPage3Subchain(r.Rank))
                    {
                        errDisplayName3.Add(MCrownCommonKeySubchain.GetRankDes(r.Rank));
                    }
                }
            });

            // Invalid URLs give MOBILE_CHAIN_INVALID, with the usual grouping by page.
            if (errDisplayName1.Count + errDisplayName2.Count + errDisplayName3.Count > 0)
            {
                var err1 = string.Join("、", errDisplayName1.ToArray());
                if (!string.IsNullOrEmpty(err1)) errDetailList.Add(err1);
                var err2 = string.Join("、", errDisplayName2.ToArray());
                if (!string.IsNullOrEmpty(err2)) errDetailList.Add(err2);
                var err3 = string.Join("、", errDisplayName3.ToArray());
                if (!string.IsNullOrEmpty(err3)) errDetailList.Add(err3);
                errDetail = string.Join(",", errDetailList.ToArray());
                return MelrorixEnum.ErrorCode.MOBILE_CHAIN_INVALID;
            }

            // Success means the links passed all six checks in order: completeness, name length,
            // picture conflict, the "更多" rule, duplicates and URL format.
            return MelrorixEnum.ErrorCode.Success;
        }

        /// <summary>
        /// 所有连接中，若有任意一个为空，则所有均为空；若链接全部为空，则未真正上传关键词；（V2.0调整）
        /// 页签1-3链接　若同一分页内，其中一个链接为空，其余链接不允许有值；
        /// 验证链接/图片全部必填
        /// 1.0黄页名称、链接全部必填
        /// </summary>
        /// <param name="crownCommonKeySubchains">一组链接添加、修改实体</param>
        /// <returns>成功或相应错误编码</returns>
        private static MelrorixEnum.ErrorCode ValidateSubchain(List<CrownCommonKeySubchain> crownCommonKeySubchains, string[] domainUrls, bool[] hasPic)
        {
            // Entity counterpart of the link validation above: the same six checks in the same
            // order, with the same error codes and detail format, using MCrownCommonKeySubchain's
            // rank tests on entity ranks.
            List<string> errDisplayName1 = new List<string>();
            List<string> errDisplayName2 = new List<string>();
            List<string> errDisplayName3 = new List<string>();
            List<string> errDetailList = new List<string>();
            bool page1HasPic = hasPic[0];
            bool page2HasPic = hasPic[1];
            bool page3HasPic = hasPic[2];

            //是否完整性必填验证
            crownCommonKeySubchains.ForEach(r =>
            {
                // Completeness again covers only NoMore ranks; a NoMore link with a Name but no
                // Url is enough to fail.
                if (string.IsNullOrEmpty(r.Name) || string.IsNullOrEmpty(r.Url))
                {
                    if (MCrownCommonKeySubchain.IsMbPage1NoMoreSubchain(r.Rank))
                    {
                        errDisplayName1.Add(MCrownCommonKeySubchain.GetRankDes(r.Rank));
                    }
                    else if (MCrownCommonKeySubchain.IsMbPage2NoMoreSubchain(r.Rank))
                    {
                        errDisplayName2.Add(MCrownCommonKeySubchain.GetRankDes(r.Rank));
                    }
                    else if (MCrownCommonKeySubchain.IsMbPage3NoMoreSubchain(r.Rank))
                    {
                        errDisplayName3.Add(MCrownCommonKeySubchain.GetRankDes(r.Rank));
                    }
                }
            });

            if (errDisplayName1.Count + errDisplayName2.Count + errDisplayName3.Count > 0)
            {
                var err1 = string.Join("、", errDisplayName1.ToArray());
                if (!string.IsNullOrEmpty(err1)) errDetailList.Add(err1);
                var err2 = string.Join("、", errDisplayName2.ToArray());
                if (!string.IsNullOrEmpty(err2)) errDetailList.Add(err2);
                var err3 = string.Join("、", errDisplayName3.ToArray());
                if (!string.IsNullOrEmpty(err3)) errDetailList.Add(err3);
                errDetail = string.Join(",", errDetailList.ToArray());
                return MelrorixEnum.ErrorCode.MOBILE_KEYWORD_NOT_ALL;
            }

            //限制4个字节
            crownCommonKeySubchains.ForEach(r =>
            {
                if (!string.IsNullOrEmpty(r.Name))
                {
                    // Same threshold of 4 bytes under Encoding.Default; a name of "abc" fails with
                    // MOBILE_KEYWORD_LEN.
                    if (Encoding.Default.GetByteCount(r.Name) < 4)
                    {
                        if (MCrownCommonKeySubchain.IsMbPage1Subchain(r.Rank))
                        {
                            errDisplayName1.Add(MCrownCommonKeySubchain.GetRankDes(r.Rank));
                        }
                        if (MCrownCommonKeySubchain.IsMbPage2Subchain(r.Rank))
                        {
                            errDisplayName2.Add(MCrownCommonKeySubchain.GetRankDes(r.Rank));
                        }
                        if (MCrownCommonKeySubchain.IsMbPage3Subchain(r.Rank))
                        {
                            errDisplayName3.Add(MCrownCommonKeySubchain.GetRankDes(r.Rank));
                        }
                    }
                }
            });

            if (errDisplayName1.Count + errDisplayName2.Count + errDisplayName3.Count > 0)
            {
                var err1 = string.Join("、", errDisplayName1.ToArray());
                if (!string.IsNullOrEmpty(err1)) errDetailList.Add(err1);
                var err2 = string.Join("、", errDisplayName2.ToArray());
                if (!string.IsNullOrEmpty(err2)) errDetailList.Add(err2);
                var err3 = string.Join("、", errDisplayName3.ToArray());
                if (!string.IsNullOrEmpty(err3)) errDetailList.Add(err3);
                errDetail = string.Join(",", errDetailList.ToArray());
                return MelrorixEnum.ErrorCode.MOBILE_KEYWORD_LEN;
            }

            //页签1-3链接 若同一分页内无图片但名称有值报错
            crownCommonKeySubchains.ForEach(r =>
            {
                // Same picture-conflict rule, with the first matching page branch taking each
                // link.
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
                var err1 = string.Join("、", errDisplayName1.ToArray());
                if (!string.IsNullOrEmpty(err1)) errDetailList.Add(err1);
                var err2 = string.Join("、", errDisplayName2.ToArray());
                if (!string.IsNullOrEmpty(err2)) errDetailList.Add(err2);
                var err3 = string.Join("、", errDisplayName3.ToArray());
                if (!string.IsNullOrEmpty(err3)) errDetailList.Add(err3);
                errDetail = string.Join(",", errDetailList.ToArray());
                return MelrorixEnum.ErrorCode.MOBILE_KEYWORD_PIC_EMPTY;
            }

            //1.0（黄页）需求广告主自定义“更多”等链名称
            crownCommonKeySubchains.ForEach(r =>
            {
                // Name is checked for null first, because links of other ranks may still
                // arrive here without a name.
                if (!string.IsNullOrEmpty(r.Name) && r.Name.Contains("更多"))
                {
                    // As in the model version, only NoMore ranks are barred from the "更多" text.
                    if (MCrownCommonKeySubchain.IsMbPage1NoMoreSubchain(r.Rank))
                    {
                        errDisplayName1.Add(MCrownCommonKeySubchain.GetRankDes(r.Rank));
                    }
                    if (MCrownCommonKeySubchain.IsMbPage2NoMoreSubchain(r.Rank))
                    {
                        errDisplayName2.Add(MCrownCommonKeySubchain.GetRankDes(r.Rank));
                    }
                    if (MCrownCommonKeySubchain.IsMbPage3NoMoreSubchain(r.Rank))
                    {
                        errDisplayName3.Add(MCrownCommonKeySubchain.GetRankDes(r.Rank));
                    }
                }
            });

            if (errDisplayName1.Count + errDisplayName2.Count + errDisplayName3.Count > 0)
            {
                var err1 = string.Join("、", errDisplayName1.ToArray());
                if (!string.IsNullOrEmpty(err1)) errDetailList.Add(err1);
                var err2 = string.Join("、", errDisplayName2.ToArray());
                if (!string.IsNullOrEmpty(err2)) errDetailList.Add(err2);
                var err3 = string.Join("、", errDisplayName3.ToArray());
                if (!string.IsNullOrEmpty(err3)) errDetailList.Add(err3);
                errDetail = string.Join(",", errDetailList.ToArray());
                return MelrorixEnum.ErrorCode.MOBILE_KEYWORD_MORE_EMPTY;
            }


            //页签1-3链接 链接名称不允许同一分页内重复
            int page1NameCount1 = crownCommonKeySubchains
                .Where(r => MCrownCommonKeySubchain.IsMbPage1Subchain(r.Rank))
                .Count();
            int page2NameCount1 = crownCommonKeySubchains
                .Where(r => MCrownCommonKeySubchain.IsMbPage2Subchain(r.Rank))
                .Count();
            int page3NameCount1 = crownCommonKeySubchains
                .Where(r => MCrownCommonKeySubchain.IsMbPage3Subchain(r.Rank))
                .Count();
            // Same duplicate test: the link count per page against the count of distinct names on
            // that page.
            int page1NameCount2 = crownCommonKeySubchains
                .Where(r => MCrownCommonKeySubchain.IsMbPage1Subchain(r.Rank))
                .Select(m => m.Name).Distinct()
                .Count();
            int page2NameCount2 = crownCommonKeySubchains
                .Where(r => MCrownCommonKeySubchain.IsMbPage2Subchain(r.Rank))
                .Select(m => m.Name).Distinct()
                .Count();
            int page3NameCount2 = crownCommonKeySubchains
                .Where(r => MCrownCommonKeySubchain.IsMbPage3Subchain(r.Rank))
                .Select(m => m.Name).Distinct()
                .Count();

            if (page1NameCount1 > page1NameCount2 ||
                page2NameCount1 > page2NameCount2 ||
                page3NameCount1 > page3NameCount2)
            {
                if (page1NameCount1 > page1NameCount2)
                {
                    errDetailList.Add("页签1");
                }
                if (page2NameCount1 > page2NameCount2)
                {
                    errDetailList.Add("页签2");
                }
                if (page3NameCount1 > page3NameCount2)
                {
                    errDetailList.Add("页签3");
                }

                errDetail = string.Join(",", errDetailList.ToArray());
                return MelrorixEnum.ErrorCode.MOBILE_DUPLICATE_NAME_SAME_PAGE;
            }

            //页签1-3链接 链接格式验证
            crownCommonKeySubchains.ForEach(r =>
            {
                // URL format is checked only for page links with a non-empty Url, as in the model
                // version.
                if (MCrownCommonKeySubchain.IsMbPageSubchain(r.Rank) &&
                    !string.IsNullOrEmpty(r.Url) && !BCommon.ValidDomainUrls(r.Url, true))
                {
                    if (MCrownCommonKeySubchain.IsMbPage1Subchain(r.Rank))
                    {
                        errDisplayName1.Add(MCrownCommonKeySubchain.GetRankDes(r.Rank));
                    }
                    if (MCrownCommonKeySubchain.IsMbPage2Subchain(r.Rank))
                    {
                        errDisplayName2.Add(MCrownCommonKeySubchain.GetRankDes(r.Rank));
                    }
                    if (MCrownCommonKeySubchain.IsMbPage3Subchain(r.Rank))
                    {
                        errDisplayName3.Add(MCrownCommonKeySubchain.GetRankDes(r.Rank));
                    }
                }
            });

            if (errDisplayName1.Count + errDisplayName2.Count + errDisplayName3.Count > 0)
            {
                var err1 = string.Join("、", errDisplayName1.ToArray());
                if (!string.IsNullOrEmpty(err1)) errDetailList.Add(err1);
                var err2 = string.Join("、", errDisplayName2.ToArray());
                if (!string.IsNullOrEmpty(err2)) errDetailList.Add(err2);
                var err3 = string.Join("、", errDisplayName3.ToArray());
                if (!string.IsNullOrEmpty(err3)) errDetailList.Add(err3);
                errDetail = string.Join(",", errDetailList.ToArray());
                return MelrorixEnum.ErrorCode.MOBILE_CHAIN_INVALID;
            }

            return MelrorixEnum.ErrorCode.Success;
        }

        /// <summary>
        /// 获取关键词操作类型（本地新增、本地修改）
        /// </summary>
        public static void GetTag(MCrownCommonKey mbCrownCommonKey)
        {
            // Sets Tag in place and returns nothing. Add and Delete tags are left as they are; any
            // other tag is recomputed from the per-field edit markers.
            if (mbCrownCommonKey.Tag != MelrorixEnum.OnlineType.Add && mbCrownCommonKey.Tag != MelrorixEnum.OnlineType.Delete)
            {
                #region 验证
                bool isChanged = false;
                //推广时段
                if (mbCrownCommonKey.PauseTag == MelrorixEnum.ColumnState.edited)
                {
                    // An edited pause marker decides the result at once, and the method returns
                    // before looking at links and pictures.
                    mbCrownCommonKey.Tag = MelrorixEnum.OnlineType.Update;
                    isChanged = true;
                    return;
                }
                //名称链接
                mbCrownCommonKey.SubchainList.ForEach(r =>
                {
                    // A link counts as changed when its Url or Name marker is edited. The return
                    // inside the lambda ends only this element's callback, so ForEach moves on and
                    // isChanged carries the outcome.
                    if (r.UrlTag == MelrorixEnum.ColumnState.edited || r.NameTag == MelrorixEnum.ColumnState.edited)
                    {
                        mbCrownCommonKey.Tag = MelrorixEnum.OnlineType.Update;
                        isChanged = true;
                        return;
                    }
                });
                //图片
                mbCrownCommonKey.PicList.ForEach(r =>
                {
                    // A picture counts as changed when its PicUrlTag or PicTag is edited, in the
                    // same way as links.
                    if (r.PicUrlTag == MelrorixEnum.ColumnState.edited || r.PicTag == MelrorixEnum.ColumnState.edited)
                    {
                        mbCrownCommonKey.Tag = MelrorixEnum.OnlineType.Update;
                        isChanged = true;
                        return;
                    }
                });

                // Any edited link or picture ends with Update; only a keyword with no edited
                // marker falls through to None.
                if (isChanged)
                {
                    mbCrownCommonKey.Tag = MelrorixEnum.OnlineType.Update;
                    return;
                }
                #endregion
                // Reached only when no marker was edited, so a keyword previously tagged Update is
                // reset to None here.
                mbCrownCommonKey.Tag = MelrorixEnum.OnlineType.None;
            }
        }

        /// <summary>
        /// 关键词验证
        /// 本地新增返回，本地修改，无任何修改返回正常
        /// </summary>
        public static MelrorixEnum.OnlineType ValidateTag(MCrownCommonKey commonKey)
        {
            // Unlike GetTag, this reads Tag without changing it and compares current values with
            // their Backup copies instead of edit markers. Add and Delete are returned unchanged.
            if (commonKey.Tag == MelrorixEnum.OnlineType.Add || commonKey.Tag == MelrorixEnum.OnlineType.Delete)
                return commonKey.Tag;

            // A changed pause value is enough for Update; checking stops at the first difference
            // found.
            if (commonKey.Pause != commonKey.PauseBackup)
            {
                return MelrorixEnum.OnlineType.Update;
            }
            // Name and Url are compared with string !=, which compares contents, so a null value
            // differs from an empty one. For example Name "A" against NameBackup "A" counts as
            // equal, while null against "" returns Update.
            foreach (MCrownCommonKeySubchain subchain in commonKey.SubchainList)
            {
                if (subchain.Name != subchain.NameBackup)
                {
                    return MelrorixEnum.OnlineType.Update;
                }
                if (subchain.Url != subchain.UrlBackup)
                {
                    return MelrorixEnum.OnlineType.Update;
                }
            }
            // A null PicList is skipped, and then only the pause value and the links decide the
            // result.
            if (commonKey.PicList != null)
            {
                foreach (MCrownCommonKeyPic keyPic in commonKey.PicList)
                {
                    if (keyPic.Pic != keyPic.PicBackup)
                    {
                        return MelrorixEnum.OnlineType.Update;
                    }
                    if (keyPic.PicUrl != keyPic.PicUrlBackup)
                    {
                        return MelrorixEnum.OnlineType.Update;
                    }
                }
            }
            // None means the pause value, every link and every picture all match their backups.
            return MelrorixEnum.OnlineType.None;
        }

        /// <summary>
        /// 验证类型
        /// </summary>
        public enum ValidateType
        {
            //所有
            All = 0,
            //验证页签名称
            PageName = 1,
            //验证图片
            Pic = 2,
            //验证色块1
            Page1 = 3,
            //验证色块2
            Page2 = 4,
            //验证色块3
            Page3 = 5
        }
    }
}
