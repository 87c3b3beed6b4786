using Melrorix.Language;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using RENNOTIA.Model;
using RENNOTIA.Model.Entity;
using RENNOTIA.Model.MelrorixEnum;
using RENNOTIA.Common;
using BaseType=RENNOTIA.Model.MSuperCrownidea;
using RENNOTIA.BizConst.Constants;
namespace RENNOTIA.Bll.ModelService
{
    /// <summary>
    /// Formatting and validation helpers for premium brand ads. Validators report a code and leave
    /// the offending field names in a single static buffer read through ErrorDetail, so concurrent
    /// validations overwrite each other's detail.
    /// </summary>
    public class SuperCrownideaValue
    {
        #region 
        /// <summary>
        /// Shared by every validator; each run overwrites it, and ErrorDetail only reflects the
        /// most recent call.
        /// </summary>
        private static string errDetail=string.Empty;
        #endregion
        #region property
        public static String PauseStr(bool pause)
        {
            if (false == pause)
            {
                return AppSetting.SuperCrownideaPauseFalseString;
            }
            else
            {
                return AppSetting.SuperCrownideaPauseTrueString;
            }
        }
        public static String MobileStyleStr(int style)
        {
            // Any value other than EM_NORMAL, including numbers outside the enum, maps to the
            // strong style string.
            SuperCrownideaStyle m_style = (SuperCrownideaStyle)style;
            if (SuperCrownideaStyle.EM_NORMAL == m_style)
            {
                return AppSetting.MobileSuperCrownideaNormalStyleString;
            }
            else
            {
                return AppSetting.MobileSuperCrownideaStrongStyleString;
            }
        }
        #endregion
        #region  
        public static string StatusStr(MelrorixEnum.OnlineType tag,int status)
        {
            // Locally added ads show the local-new label whatever their server status; unknown
            // status codes give an empty string.
            if (MelrorixEnum.OnlineType.Adding == tag)
            {
                return AppSetting.LocalNew;
            }
            else
            {
                switch (status)
                {
                    case 71: return AppSetting.Status71String;
                    case 72: return AppSetting.Status72String;
                    case 73: return AppSetting.Status73String;
                    default: return string.Empty;
                }
            }
        }
        public static string DeviceTypeStr(int deviceType)
        {
            switch (deviceType)
            {
                // Only 2 means mobile; every other value, including 0 or negatives, is shown as
                // computer.
                case 2: return "移动";
                default: return "计算机";
            }
        }
        /// <summary>
        /// 补全用于UI数据绑定的6个activity1-6和2个图片pic1-2
        /// 2015.09.01
        /// </summary>
        /// <param name="extraidea"></param>
        /// <returns></returns>
        public static MSuperCrownidea CompleteChainAndPic(MSuperCrownidea extraidea)
        {
            // Null passes straight through so callers can chain without checking.
            if (null == extraidea)
            {
                return extraidea;
            }
            if (null == extraidea.SubchainList)
            {
                extraidea.SubchainList = new List<MSuperCrownideaSubchain>();
            }
            // Pads up to PC_CHAIN_COUNT, giving each new slot the rank after the current count;
            // e.g. 3 existing items get ranks 4, 5, ... An existing list that skips ranks can end
            // with duplicate or missing ranks, since padding goes by count, not by which ranks
            // exist.
            for (int index = extraidea.SubchainList.Count; index < MSuperCrownidea.PC_CHAIN_COUNT; index++)
            {
                var item = new MSuperCrownideaSubchain()
                {
                    Extraideauuid = extraidea.Extraideauuid,
                    Rank = (SupercrownideaSubchainRank)(index + 1),
                    Name = "",
                    Url = ""
                };
                extraidea.SubchainList.Add(item);
            }
            // Copied into a new list and sorted by rank so UI bindings can address slots by
            // position; the list object on the model is replaced, not sorted in place.
            var res = new List<MSuperCrownideaSubchain>();
            foreach (MSuperCrownideaSubchain mscs in extraidea.SubchainList)//按顺排列
            {
                res.Add(mscs);
            }
            res.Sort(delegate(MSuperCrownideaSubchain x, MSuperCrownideaSubchain y)
            {
                return (int)x.Rank - (int)y.Rank;
            });
            extraidea.SubchainList = res;

            if (null == extraidea.PicList)
            {
                extraidea.PicList = new List<MSuperCrownideaPic>();
            }
            // Pictures are only padded to PC_PIC_COUNT, never sorted, so slot order is whatever
            // the list already had.
            for (int index = extraidea.PicList.Count; index < MSuperCrownidea.PC_PIC_COUNT; index++)
            {
                var item = new MSuperCrownideaPic()
                {
                    Extraideauuid = extraidea.Extraideauuid,
                    Pic = "",
                    PicUrl = "",
                    PicCdnUrl = ""
                };
                extraidea.PicList.Add(item);
            }
            return extraidea;
        }

        /// <summary>
        /// 补全用于UI数据绑定的6个activity1-6和2个图片pic1-2
        /// 2015.09.01
        /// </summary>
        /// <param name="extraidea"></param>
        /// <returns></returns>
        public static SuperCrownidea CompleteChainAndPic(SuperCrownidea extraidea)
        {
            if (null == extraidea)
            {
                return extraidea;
            }
            if (null == extraidea.SubchainList)
            {
                extraidea.SubchainList = new List<SuperCrownideaSubchain>();
            }
            // Same padding rule as the overload above: new ranks follow the current count.
            for (int index = extraidea.SubchainList.Count; index < SuperCrownidea.PC_CHAIN_COUNT; index++)
            {
                var item = new SuperCrownideaSubchain()
                {
                    Extraideauuid = extraidea.Extraideauuid,
                    Rank = (SupercrownideaSubchainRank)(index + 1),
                    Name = "",
                    Url = ""
                };
                extraidea.SubchainList.Add(item);
            }

            var res = new List<SuperCrownideaSubchain>();
            foreach (SuperCrownideaSubchain mscs in extraidea.SubchainList)//按顺排列
            {
                res.Add(mscs);
            }
            res.Sort(delegate(SuperCrownideaSubchain x, SuperCrownideaSubchain y)
            {
                return (int)x.Rank - (int)y.Rank;
            });
            extraidea.SubchainList = res;
            if (null == extraidea.PicList)
            {
                extraidea.PicList = new List<SuperCrownideaPic>();
            }
            for (int index = extraidea.PicList.Count; index < SuperCrownidea.PC_PIC_COUNT; index++)
            {
                var item = new SuperCrownideaPic()
                {
                    Extraideauuid = extraidea.Extraideauuid,
                    Pic = "",
                    PicUrl = "",
                    PicCdnUrl = ""
                };
                extraidea.PicList.Add(item);
            }
            return extraidea;
        }
        #endregion


        #region 

        #region 
        /// <summary>
        /// Checks run in a fixed order and stop at the first failure: description, sub-links (ranks
        /// 0-4), activities (5-6), columns (7-26), then the logo in PicList[0]. SubchainList must
        /// be non-null before the sub-link step, since Where is called on it directly.
        /// </summary>
        public static MelrorixEnum.ErrorCode ValidatePC(MSuperCrownidea supercrownidea, string[] domainUrls)
        {
            List<string> errDiaplayName = new List<string>();
            // Cleared up front so a stale detail from an earlier call does not survive an early OK
            // path.
            errDetail = string.Empty;
            //描述
            MelrorixEnum.ErrorCode v1 = ValidateDescription(supercrownidea);
            if (v1 != MelrorixEnum.ErrorCode.OK)
            {
                return v1;
            }
            //1子链
            List<MSuperCrownideaSubchain> subchains = supercrownidea.SubchainList.Where(r => (int)r.Rank <= 4 && (int)r.Rank >= 0).ToList();
            // Where never returns null; only the empty case can trigger here.
            if (subchains == null || subchains.Count == 0)
            {
                return MelrorixEnum.ErrorCode.Errchaindata;
            }
            else
            {
                MelrorixEnum.ErrorCode v2 = ValidateSubchain(subchains, domainUrls);
                if (v2 != MelrorixEnum.ErrorCode.OK)
                {
                    return v2;
                }
            }
            //2活动
            bool activityOk = false;
            List<MSuperCrownideaSubchain> activitys = new List<MSuperCrownideaSubchain>();
            if (supercrownidea.SubchainList != null)
            {
                activitys = supercrownidea.SubchainList.Where(r => (int)r.Rank <= 6 && (int)r.Rank >= 5).ToList();
                if (activitys != null && activitys.Count > 0)
                {
                    activityOk = true;
                }
            }
            if (!activityOk)
            {
                // With no activity rows at all, both activity descriptions are reported as
                // missing.
                errDiaplayName.Add("活动1描述");
                errDiaplayName.Add("活动2描述");
                errDetail = string.Join(",", errDiaplayName.ToArray());
                return MelrorixEnum.ErrorCode.Noactivityname;
            }
            else
            {
                MelrorixEnum.ErrorCode v3 = ValidateActivity(activitys, domainUrls);
                if (v3 != MelrorixEnum.ErrorCode.OK)
                {
                    return v3;
                }
            }
            //3栏目
            List<MSuperCrownideaSubchain> columns = supercrownidea.SubchainList.Where(r => (int)r.Rank <= 26 && (int)r.Rank >= 7).ToList();
            if (columns == null || columns.Count == 0)
            {
                return MelrorixEnum.ErrorCode.Errcolumndata;
            }
            else
            {
                MelrorixEnum.ErrorCode v3 = ValidateColumn(columns, domainUrls);
                if (v3 != MelrorixEnum.ErrorCode.OK)
                {
                    return v3;
                }

            }
            //4图片
            if (supercrownidea.PicList == null || supercrownidea.PicList.Count == 0 || string.IsNullOrEmpty(supercrownidea.PicList[0].Pic))
            {
                return MelrorixEnum.ErrorCode.Nologo;
            }
            if (string.IsNullOrEmpty(supercrownidea.PicList[0].PicUrl))
            {
                return MelrorixEnum.ErrorCode.Nologolink;
            }
            // The logo link must fall under one of the account's domains, as with every other
            // link.
            if (!MyTools.ValidateDomains(BCommon.GetExtDomainUrls(domainUrls, true), supercrownidea.PicList[0].PicUrl, false))
            {
                return MelrorixEnum.ErrorCode.Badlogolink;
            }
            return MelrorixEnum.ErrorCode.OK;
        }
        public static MelrorixEnum.ErrorCode ValidateDescription(MSuperCrownidea supercrownidea)
        {
            // Preset so every failure below reports the description field; cleared only on
            // success.
            errDetail = "描述";
            if (string.IsNullOrEmpty(supercrownidea.Description))
            {
                return MelrorixEnum.ErrorCode.Nodesript;
            }
            // Length is measured in bytes of the system default code page, so on a double-byte
            // code page one CJK character counts as 2; 72 bytes is about 36 such characters.
            if (Encoding.Default.GetBytes(supercrownidea.Description).Length < 72)
            {
                return MelrorixEnum.ErrorCode.Badsumdesscoun;
            }
            if (!MyTools.WildcardStr(supercrownidea.Description))
            {
                return MelrorixEnum.ErrorCode.Desciptinspecialchr;
            }
            if (MyTools.WildcardStrHasNoWord(supercrownidea.Description))
            {
                return MelrorixEnum.ErrorCode.Desciptinsandno;
            }
            if (IdeaValue.DefaultKeyValidate(supercrownidea.Description))
            {
                return MelrorixEnum.ErrorCode.Hotwordtextorurl;
            }
            errDetail = string.Empty;
            return MelrorixEnum.ErrorCode.OK;
        }
        /// <summary>
        /// Activity rows (ranks 5-6) are checked in stages: name present, name length, names
        /// differ, URL present, URL in domain. Each stage returns on the first non-empty error
        /// list.
        /// </summary>
        public static MelrorixEnum.ErrorCode ValidateActivity(List<MSuperCrownideaSubchain> subchains, string[] domainUrls)
        {
            List<string> errDiaplayName = new List<string>();
            subchains.ForEach(r =>
            {
                if ((int)r.Rank >= 5 && (int)r.Rank <= 6 && string.IsNullOrEmpty(r.Name))
                {
                    errDiaplayName.Add(MSuperCrownideaSubchain.GetRankDes(r.Rank) + " 描述");
                }
            });
            if (errDiaplayName.Count > 0)
            {
                errDetail = string.Join(",", errDiaplayName.ToArray());
                return MelrorixEnum.ErrorCode.Noactivityname;
            }
            subchains.ForEach(r =>
            {
                // Byte length in the default code page, as in ValidateDescription; a null Name
                // would throw here, but the earlier empty check already returned.
                if ((int)r.Rank >= 5 && (int)r.Rank <= 6 && Encoding.Default.GetBytes(r.Name).Length < CpcConstants.CPC_SUPER_CROWN_SINGLE_ACTION_NAME_MIN_LEN)
                {
                    errDiaplayName.Add(MSuperCrownideaSubchain.GetRankDes(r.Rank) + " 描述");
                }
            });
            if (errDiaplayName.Count > 0)
            {
                errDetail = string.Join(",", errDiaplayName.ToArray());
                return MelrorixEnum.ErrorCode.Badactionlenth;
            }
            {
                string actName1 = string.Empty;
                string actName2 = string.Empty;
                subchains.ForEach(r =>
                {
                    // Comparison is case-insensitive. If neither rank is present both stay empty
                    // and count as equal, so a list lacking both activities is reported as
                    // repeated.
                    if (r.Rank == SupercrownideaSubchainRank.ActiveDescription1)
                    {
                        actName1 = r.Name.ToLower();
                    }
                    else if (r.Rank == SupercrownideaSubchainRank.ActiveDescription2)
                    {
                        actName2 = r.Name.ToLower();
                    }
                });
                if (actName1 == actName2)
                {
                    // The error list is empty at this point, so the detail becomes an empty
                    // string.
                    errDetail = string.Join(",", errDiaplayName.ToArray());
                    return MelrorixEnum.ErrorCode.Repeatactionname;
                }
            }

            subchains.ForEach(r =>
            {
                if ((int)r.Rank >= 5 && (int)r.Rank <= 6 && string.IsNullOrEmpty(r.Url))
                {
                    errDiaplayName.Add(MSuperCrownideaSubchain.GetRankDes(r.Rank) + " 描述");
                }
            });
            if (errDiaplayName.Count > 0)
            {
                errDetail = string.Join(",", errDiaplayName.ToArray());
                return MelrorixEnum.ErrorCode.Noactionlink;
            }
            subchains.ForEach(r =>
            {
                if ((int)r.Rank >= 5 && (int)r.Rank <= 6 && !MyTools.ValidateDomains(BCommon.GetExtDomainUrls(domainUrls, true), r.Url, false))
                {
                    errDiaplayName.Add(MSuperCrownideaSubchain.GetRankDes(r.Rank) + " url");
                }
            });
            if (errDiaplayName.Count > 0)
            {
                errDetail = string.Join(",", errDiaplayName.ToArray());
                return MelrorixEnum.ErrorCode.Badactionlink;
            }
            return MelrorixEnum.ErrorCode.OK;
        }
        public static MelrorixEnum.ErrorCode ValidateSubchain(List<MSuperCrownideaSubchain> subchains, string[] domainUrls)
        {

            List<string> errDiaplayName = new List<string>();
            subchains.ForEach(r =>
            {
                // Ranks 1-3 need both name and URL; TelChainTel may be fully empty but not half
                // filled.
                if ((int)r.Rank > 0 && (int)r.Rank < 4)
                {
                    if (string.IsNullOrEmpty(r.Name))
                    {
                        errDiaplayName.Add(MSuperCrownideaSubchain.GetRankDes(r.Rank) + " 名称");
                    }
                    if (string.IsNullOrEmpty(r.Url))
                    {
                        errDiaplayName.Add(MSuperCrownideaSubchain.GetRankDes(r.Rank) + " url");
                    }
                }
                else if (r.Rank == SupercrownideaSubchainRank.TelChainTel)
                {
                    if (string.IsNullOrEmpty(r.Name) != string.IsNullOrEmpty(r.Url))
                    {
                        if (string.IsNullOrEmpty(r.Name))
                        {
                            errDiaplayName.Add(MSuperCrownideaSubchain.GetRankDes(r.Rank) + " 名称");
                        }
                        else
                        {
                            errDiaplayName.Add(MSuperCrownideaSubchain.GetRankDes(r.Rank) + " url");
                        }
                    }
                }
            });
            if (errDiaplayName.Count > 0)
            {
                errDetail = string.Join(",", errDiaplayName.ToArray());
                return MelrorixEnum.ErrorCode.Errchaindata;
            }

            subchains.ForEach(r =>
            {
                // Rank 0 and rank 4 (unless it is TelChainTel) are skipped by the length check.
                if (((int)r.Rank > 0 && (int)r.Rank < 4) ||
                    (r.Rank == SupercrownideaSubchainRank.TelChainTel && !string.IsNullOrEmpty(r.Name)))
                {
                    if (Encoding.Default.GetBytes(r.Name).Length < CpcConstants.CPC_SUPER_CROWN_SINGLE_SUBCHAIN_NAME_MIN_LEN)
                    {
                        errDiaplayName.Add(MSuperCrownideaSubchain.GetRankDes(r.Rank));
                    }
                }
            });
            if (errDiaplayName.Count > 0)
            {
                errDetail = string.Join(",", errDiaplayName.ToArray());
                return MelrorixEnum.ErrorCode.Errchainlenth;
            }

            {
                // Ranks 1-4 must carry 4 distinct names, case-insensitive, with each empty name
                // counted as its own entry. E.g. names "A", "a", "", "B" give 2 distinct + 1 empty
                // = 3, which fails as repeated.
                var count = (from r in subchains
                     where (int)r.Rank > 0
                     && (int)r.Rank <= 4
                     select r.Name == null ? "" : r.Name.ToLower() into name
                     where !string.IsNullOrEmpty(name)
                     select name).Distinct().Count() +
                     subchains.Count(r => (int)r.Rank > 0
                     && (int)r.Rank <= 4 && string.IsNullOrEmpty(r.Name));
                if (count < 4)
                {
                    return MelrorixEnum.ErrorCode.Repeatchninhalfname;
                }

            }
            subchains.ForEach(r =>
            {
                if (((int)r.Rank > 0 && (int)r.Rank < 4) ||
                    (r.Rank == SupercrownideaSubchainRank.TelChainTel && !string.IsNullOrEmpty(r.Url)))
                {
                    // Passes r.Url directly; for ranks 1-3 it was already required non-empty
                    // above.
                    if (!MyTools.ValidateDomains(BCommon.GetExtDomainUrls(domainUrls, true), r.Url, false))
                    {
                        errDiaplayName.Add(MSuperCrownideaSubchain.GetRankDes(r.Rank));
                    }
                }
            });
            if (errDiaplayName.Count > 0)
            {
                errDetail = string.Join(",", errDiaplayName.ToArray());
                return MelrorixEnum.ErrorCode.Badchinalename;
            }
            return MelrorixEnum.ErrorCode.OK;
        }
        public static MelrorixEnum.ErrorCode ValidateColumn(List<MSuperCrownideaSubchain> columns, string[] domainUrls)
        {
            List<string> errDiaplayName = new List<string>();
            // Ranks 7-11 only need a name; ranks 12-26 need both name and URL.
            columns.ForEach(r =>
            {
                AddErrDiaplayName(r, errDiaplayName);
            });
            if (errDiaplayName.Count > 0)
            {
                errDetail = string.Join(",", errDiaplayName.ToArray());
                return MelrorixEnum.ErrorCode.Errcolumndata;
            }
            columns.ForEach(r =>
            {
                if ((int)r.Rank <= 26 && (int)r.Rank >= 7)
                {
                    // A null Name cannot reach this call, because AddErrDiaplayName already
                    // rejected empty names for every rank 7-26.
                    if (Encoding.Default.GetBytes(r.Name).Length < CpcConstants.CPC_SUPER_CROWN_SINGLE_SUBCHAIN_NAME_MIN_LEN)
                    {
                        errDiaplayName.Add(MSuperCrownideaSubchain.GetRankDes(r.Rank));
                    }
                }
            });
            if (errDiaplayName.Count > 0)
            {
                errDetail = string.Join(",", errDiaplayName.ToArray());
                return MelrorixEnum.ErrorCode.Errcolumnlenth;
            }
            columns.ForEach(r =>
            {
                // Only columns from rank 12 upward carry a link that must match the domains.
                if ((int)r.Rank >= 12)
                {
                    if (!MyTools.ValidateDomains(BCommon.GetExtDomainUrls(domainUrls, true), r.Url, false))
                    {
                        errDiaplayName.Add(MSuperCrownideaSubchain.GetRankDes(r.Rank));
                    }
                }
            });
            if (errDiaplayName.Count > 0)
            {
                errDetail = string.Join(",", errDiaplayName.ToArray());
                return MelrorixEnum.ErrorCode.Badcoulumnlinkname;
            }
            return MelrorixEnum.ErrorCode.OK;
        }
        private static void AddErrDiaplayName(MSuperCrownideaSubchain r, List<string> errDiaplayName)
        {
            if ((int)r.Rank <= 11 && (int)r.Rank >= 7)
            {
                if (string.IsNullOrEmpty(r.Name))
                {
                    errDiaplayName.Add(MSuperCrownideaSubchain.GetRankDes(r.Rank));
                }
            }
            else if ((int)r.Rank >= 12 && (int)r.Rank <= 26)
            {
                if (string.IsNullOrEmpty(r.Name) || string.IsNullOrEmpty(r.Url))
                {
                    errDiaplayName.Add(MSuperCrownideaSubchain.GetRankDes(r.Rank));
                }
            }
        }
        public static string ErrorDetail
        {
            get
            {
                return errDetail;
            }
        }
        /// <summary>
        /// Sets Tag from per-field change flags; ads still adding or failed to add keep their tag.
        /// PicList[0] must exist, so run CompleteChainAndPic first.
        /// </summary>
        public static void GetTag(MSuperCrownidea supercrownidea)
        {

            if (supercrownidea.Tag != OnlineType.Adding && supercrownidea.Tag != OnlineType.AddFail)
            {
                //抽查
                if (supercrownidea.PauseTag == ColumnState.Updated
                    || supercrownidea.PicList[0].PicTag == ColumnState.Updated
                    || supercrownidea.PicList[0].PicUrlTag == ColumnState.Updated
                    || supercrownidea.DescriptionTag == ColumnState.Updated)
                {
                    supercrownidea.Tag = OnlineType.Modifying;
                }
                else
                {
                    supercrownidea.SubchainList.ForEach(r =>
                    {
                        if (r.UrlTag == ColumnState.Updated || r.NameTag == ColumnState.Updated)
                        {
                            supercrownidea.Tag = OnlineType.Modifying;
                        }
                    });
                    // The ForEach cannot stop early, so the result is checked after the loop
                    // instead.
                    if (supercrownidea.Tag == OnlineType.Modifying)
                    {
                        return;
                    }
                    supercrownidea.Tag = OnlineType.Nomodifying;
                }
            }
        }
        /// <summary>
        /// 比较每行数据
        /// </summary>
        /// <param name="superCrownIdea"></param>
        /// <returns></returns>
        public static MelrorixEnum.OnlineType ValidateTag(SuperCrownidea superCrownIdea)
        {
            // Unlike GetTag this compares current values to their backups rather than change
            // flags, and returns the tag instead of setting it.
            if (CheckSuperCrownIdeaTag(superCrownIdea))
            {
                return superCrownIdea.Tag;
            }
            else
            {
                if (superCrownIdea.Description != superCrownIdea.DescriptionBackup)
                {
                    return OnlineType.Modifying;
                }
                if (superCrownIdea.Pause != superCrownIdea.PauseBackup)
                {
                    return OnlineType.Modifying;
                }
                if (superCrownIdea.PicList != null && superCrownIdea.PicList.Count > 0)
                {
                    foreach (SuperCrownideaPic pic in superCrownIdea.PicList)
                    {
                        if (pic.Pic != pic.PicBackup)
                        {
                            return OnlineType.Modifying;
                        }
                        if (pic.PicUrl != pic.PicUrlBackup)
                        {
                            return OnlineType.Modifying;
                        }
                    }
                }
                // SubchainList is not null-checked, unlike PicList.
                foreach (SuperCrownideaSubchain c in superCrownIdea.SubchainList)
                {
                    if (c.Url != c.UrlBackup)
                    {
                        return OnlineType.Modifying;
                    }
                    if (c.Name != c.NameBackup)
                    {
                        return OnlineType.Modifying;
                    }
                }
                return OnlineType.Nomodifying;
            }

        }

        private static bool CheckSuperCrownIdeaTag(SuperCrownidea superCrownIdea)
        {
            return superCrownIdea.Tag == OnlineType.AddFail
                || superCrownIdea.Tag == OnlineType.Adding;
        }
        #endregion

        #endregion

    }
}
