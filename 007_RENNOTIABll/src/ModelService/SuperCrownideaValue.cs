/*
 * Turns super crown idea fields into display strings and pads and orders an idea's subchain and
 * picture lists before upload. It validates a PC idea section by section: description, the
 * subchain strip from Description to CN4, activities A1–A2, columns C1–FOUR_W, and then the first
 * picture. Each validator returns the first failing ErrorCode and leaves the offending field
 * labels in the static errDetail, which ErrorDetail exposes, so callers should read ErrorDetail
 * right after the validating call. GetTag assigns an idea's Tag from per-column change states,
 * while ValidateTag only returns a tag computed by comparing values with their backups.
 */
using MelrorixEnum = RENNOTIA.Model.MelrorixEnum;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Melrorix.Language;
using RENNOTIA.Model;
using RENNOTIA.Common;
using RENNOTIA.BizConst.Constants;

namespace RENNOTIA.Bll.ModelService
{
    public partial class SuperCrownideaValue
    {
        #region 方法
        public static string PauseStr(bool pause)
        {
            if (pause == false)
            {
                return AppSetting.SuperCrownideaPauseFalseString;
            }
            return AppSetting.SuperCrownideaPauseTrueString;
        }

        /// <summary>
        /// Any value other than Normal, including an int outside the enum, falls through to the
        /// strong-style string.
        /// </summary>
        public static string MobileStyleStr(int style)
        {
            SuperCrownideaStyle t = (SuperCrownideaStyle)style;
            switch (t)
            {
                case SuperCrownideaStyle.Normal:
                     return AppSetting.MobileSuperCrownideaNormalStyleString;
                default:
                     return AppSetting.MobileSuperCrownideaStrongStyleString;
            }
        }

        /// <summary>
        /// LocalNew takes precedence, so a locally created idea shows the LocalNew text whatever
        /// its status. Only statuses 71, 72 and 73 have text, and any other status, such as 0,
        /// yields an empty string.
        /// </summary>
        public static string StatusStr(MelrorixEnum.OnlineType tag, int status)
        {
            if (MelrorixEnum.OnlineType.LocalNew == tag)
            {
                return AppSetting.LocalNew;
            }
            int t=status;
            switch (t)
            {
                case 71:
                    return AppSetting.Status71String;
                case 72:
                    return AppSetting.Status72String;
                case 73:
                    return AppSetting.Status73String;
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Only the Mobile enum value gets the first label, and every other int, including values
        /// not defined in the enum, gets the second. This is the same mapping as the keyword
        /// class's DeviceTypeStr.
        /// </summary>
        public static string DeviceTypeStr(int deviceType)
        {
            int t = deviceType;
            switch(t)
            {
                case (int)MelrorixEnum.SupercrownideaDeviceType.Mobile:
                     return "移动";
                default:
                     return "计算机";
            }
        }
        #endregion

        #region　验证
        /// <summary>
        /// Because this field is static, it is shared by every validator here and every caller, and
        /// each validating call overwrites it, so it holds only the detail of the most recent
        /// validation run anywhere.
        /// </summary>
        private static string errDetail = string.Empty;
        public static string ErrorDetail
        {
            get
            {
                return errDetail;
            }
        }

        //生成上传数据
        public static MSuperCrownidea CompleteChainAndPic(MSuperCrownidea extraidea)
        {
            // The method mutates and returns the same object, and a null idea is passed back
            // unchanged.
            if (extraidea == null)
            {
                return extraidea;
            }
            if (extraidea.SubchainList == null)
            {
                extraidea.SubchainList = new List<MSuperCrownideaSubchain>();
            }
            // Pads with empty subchains up to PC_CHAIN_COUNT, ranking each one by its list
            // position rather than by the ranks already present. For example, with two existing
            // entries, i starts at 2 and the first added subchain gets rank value 3.
            for (int i = extraidea.SubchainList.Count; i < MSuperCrownidea.PC_CHAIN_COUNT; i++)
            {
                MSuperCrownideaSubchain subchain = new MSuperCrownideaSubchain() { Extraideauuid = extraidea.Extraideauuid, Rank = (SupercrownideaSubchainRank)(i + 1), Name = "", Url = "" };
                extraidea.SubchainList.Add(subchain);
            }
            // Copies into a new list so the sort reorders the copy and not the list instance that
            // was passed in. The copy then replaces SubchainList.
            List<MSuperCrownideaSubchain> mlist = new List<MSuperCrownideaSubchain>();
            foreach (MSuperCrownideaSubchain t in extraidea.SubchainList)
            {
                mlist.Add(t);
            }
            // Orders by enum value ascending. List.Sort is unstable, so entries with equal rank
            // may end up in either order.
            mlist.Sort((x, y) =>
                {
                    return x.Rank - y.Rank;
                });

            extraidea.SubchainList = mlist;

            if (extraidea.PicList == null)
            {
                extraidea.PicList = new List<MSuperCrownideaPic>();
            }
            // Pictures are padded to PC_PIC_COUNT in the same way but carry no rank and are not
            // sorted, so existing pictures keep their positions and PicList[0] stays the first one
            // supplied.
            for (int i = extraidea.PicList.Count; i < MSuperCrownidea.PC_PIC_COUNT; i++)
            {
                MSuperCrownideaPic pic = new MSuperCrownideaPic()
                {
                    Extraideauuid = extraidea.Extraideauuid,
                    Pic = "",
                    PicUrl = "",
                    PicCdnUrl = ""
                };
                extraidea.PicList.Add(pic);
            }

            return extraidea;
        }

        public static MelrorixEnum.ErrorCode ValidatePC(MSuperCrownidea supercrownidea,string[] domainUrls)
        {
            List<string> errDiaplayName = new List<string>();
            // Cleared up front so that a success leaves no detail from an earlier call. The
            // sub-validators overwrite it on failure.
            errDetail = string.Empty;
            MelrorixEnum.ErrorCode errcode = MelrorixEnum.ErrorCode.Success;
            errcode = ValidateDescription(supercrownidea);
            if (errcode != MelrorixEnum.ErrorCode.Success)
            {
                return errcode;
            }
            // Selects ranks Description through CN4 inclusive, so an idea with none of these ranks
            // fails before any per-field check. SubchainList must be non-null at this point.
            List<MSuperCrownideaSubchain> subchainList = supercrownidea.SubchainList.Where(r => r.Rank >= SupercrownideaSubchainRank.Description && r.Rank <= SupercrownideaSubchainRank.CN4).ToList();
            if (subchainList == null || subchainList.Count == 0)
            {
                return MelrorixEnum.ErrorCode.SupercrowniedaPCSubChainNameError;
            }
            errcode = ValidateSubchain(subchainList, domainUrls);
            if (errcode != MelrorixEnum.ErrorCode.Success)
            {
                return errcode;
            }
            bool checkactivity = false;
            List<MSuperCrownideaSubchain> activityList = new List<MSuperCrownideaSubchain>();
            if (supercrownidea.SubchainList!=null)
            {
                // A1 and A2 are the activity ranks. If neither is present, both activity labels
                // are reported together and ValidateActivity is not called.
                activityList = supercrownidea.SubchainList.Where(r => r.Rank <= SupercrownideaSubchainRank.A2 && r.Rank >= SupercrownideaSubchainRank.A1).ToList();
                if (activityList != null&&activityList.Count>0)
                {
                    checkactivity = true;
                }
            }

            if (!checkactivity)
            {
                errDiaplayName.Add("活动1描述");
                errDiaplayName.Add("活动2描述");
                errDetail = string.Join(",", errDiaplayName.ToArray());
                return MelrorixEnum.ErrorCode.SupercrowniedaPCActivityIsNull;
            }
            errcode = ValidateActivity(activityList, domainUrls);
            if (errcode != MelrorixEnum.ErrorCode.Success)
            {
                return errcode;
            }
            // Columns span C1 through FOUR_W, and ValidateColumn treats C1–C4 and EIGHT_W–FOUR_W
            // differently.
            List<MSuperCrownideaSubchain> columnList = supercrownidea.SubchainList.Where(r => r.Rank >= SupercrownideaSubchainRank.C1 && r.Rank <= SupercrownideaSubchainRank.FOUR_W).ToList();
            if (columnList == null || columnList.Count == 0)
            {
                return MelrorixEnum.ErrorCode.SupercrowniedaPCColumnNameIsNull;
            }
            errcode = ValidateColumn(columnList, domainUrls);
            if (errcode != MelrorixEnum.ErrorCode.Success)
            {
                return errcode;
            }
            // Only the first picture is checked: it needs a Pic, a PicUrl, and a URL accepted by
            // ValidateDomains against domainUrls. Pictures padded by CompleteChainAndPic have an
            // empty Pic, so a list holding only padding fails here. errDetail stays empty for the
            // picture codes.
            if (supercrownidea.PicList == null || supercrownidea.PicList.Count == 0 || string.IsNullOrEmpty(supercrownidea.PicList[0].Pic))
            {
                return MelrorixEnum.ErrorCode.SupercrowniedaPCPicIsNull;
            }
            if (string.IsNullOrEmpty(supercrownidea.PicList[0].PicUrl))
            {
                return MelrorixEnum.ErrorCode.SupercrowniedaPCPicColumn3UrlIsNull;
            }
            if (!MyTools.ValidateDomains(domainUrls, supercrownidea.PicList[0].PicUrl, false))
            {
                return MelrorixEnum.ErrorCode.SupercrowniedaPCPicColumn3UrlDomainError;
            }
            return MelrorixEnum.ErrorCode.Success;
        }

        public static MelrorixEnum.ErrorCode ValidateDescription(MSuperCrownidea supercrownidea)
        {
            // The label is set before checking so that every early return below carries it, and it
            // is cleared only on success.
            errDetail = "描述";
            if (string.IsNullOrEmpty(supercrownidea.Description))
            {
                return MelrorixEnum.ErrorCode.SupercrowniedaPCDescriptionIsNull;
            }
            // Length is counted in bytes of Encoding.Default rather than in characters, so under a
            // multibyte code page the 72-byte minimum is reached with fewer characters.
            if (Encoding.Default.GetBytes(supercrownidea.Description).Length < 72)
            {
                return MelrorixEnum.ErrorCode.SupercrowniedaPCDescriptionLenError;
            }
            if (!MyTools.WildcardStr(supercrownidea.Description))
            {
                return MelrorixEnum.ErrorCode.SupercrowniedaPCDescriptionTextError;
            }
            if (MyTools.WildcardStrHasNoWord(supercrownidea.Description))
            {
                return MelrorixEnum.ErrorCode.SupercrowniedaPCDescriptionNoWordError;
            }
            if (IdeaValue.DefaultKeyValidate(supercrownidea.Description))
            {
                return MelrorixEnum.ErrorCode.SupercrowniedaDefaultKeyError;
            }
            errDetail = string.Empty;
            return MelrorixEnum.ErrorCode.Success;
        }

        public static MelrorixEnum.ErrorCode ValidateActivity(List<MSuperCrownideaSubchain> subchains,string[] domainUrls)
        {
            #region a1 or a2 Name is null
            // The label list is reused across stages, but it is empty whenever a stage starts,
            // because any stage that adds to it returns at once.
            List<string> errDiaplayName = new List<string>();
            subchains.ForEach(r =>
            {
                if (r.Rank >= SupercrownideaSubchainRank.A1 && r.Rank <= SupercrownideaSubchainRank.A2)
                {
                    if (string.IsNullOrEmpty(r.Name))
                    {
                        errDiaplayName.Add(MSuperCrownideaSubchain.GetRankDes(r.Rank) + " 描述");
                    }
                }
            });

            if (errDiaplayName.Count > 0)
            {
                errDetail = string.Join(",", errDiaplayName.ToArray());
                return MelrorixEnum.ErrorCode.SupercrowniedaPCActivityIsNull;
            }
            #endregion

            #region active len test
            subchains.ForEach(r =>
            {
                if (r.Rank >= SupercrownideaSubchainRank.A1 && r.Rank <= SupercrownideaSubchainRank.A2)
                {
                    // Names are non-empty here because the previous stage returns otherwise.
                    // Length is a byte count under Encoding.Default compared with the CpcConstants
                    // minimum.
                    if (Encoding.Default.GetBytes(r.Name).Length < CpcConstants.CPC_SUPER_CROWN_SINGLE_ACTION_NAME_MIN_LEN)
                    {
                        errDiaplayName.Add(MSuperCrownideaSubchain.GetRankDes(r.Rank) + " 描述");
                    }
                }
            });

            if (errDiaplayName.Count > 0)
            {
                errDetail = string.Join(",", errDiaplayName.ToArray());
                return MelrorixEnum.ErrorCode.SupercrowniedaPCActivityError;
            }
            #endregion

            #region actname不能相同
            string actName1 = string.Empty;
            string actName2 = string.Empty;
            // Names are compared case-insensitively through ToLower, so 'Sale' and 'sale' count as
            // duplicates. If A2 is absent, its name stays empty and cannot equal a non-empty A1
            // name. errDetail becomes an empty string for this code because the list is empty
            // here.
            subchains.ForEach(r =>
            {
                if (r.Rank == SupercrownideaSubchainRank.A1)
                {
                    actName1 = r.Name.ToLower();
                }
                else if (r.Rank == SupercrownideaSubchainRank.A2)
                {
                    actName2 = r.Name.ToLower();
                }
            });
            if (actName1 == actName2)
            {
                errDetail = string.Join(",", errDiaplayName.ToArray());
                return MelrorixEnum.ErrorCode.SupercrowniedaPCActivityDumplicate;
            }
            #endregion

            #region url check
            // URL presence is checked only after the names pass, so an activity with both a short
            // name and no URL reports just the name error.
            subchains.ForEach(r =>
            {
                if (r.Rank >= SupercrownideaSubchainRank.A1 && r.Rank <= SupercrownideaSubchainRank.A2)
                {
                    if (string.IsNullOrEmpty(r.Url))
                    {
                        errDiaplayName.Add(MSuperCrownideaSubchain.GetRankDes(r.Rank) + " 描述");
                    }
                }
            });

            if (errDiaplayName.Count > 0)
            {
                errDetail = string.Join(",", errDiaplayName.ToArray());
                return MelrorixEnum.ErrorCode.SupercrowniedaPCActivityUrlIsNull;
            }
            // Each activity URL must pass ValidateDomains against domainUrls, and failing entries
            // are labelled with "url".
            subchains.ForEach(r =>
            {
                if (r.Rank >= SupercrownideaSubchainRank.A1 && r.Rank <= SupercrownideaSubchainRank.A2)
                {
                    if (!MyTools.ValidateDomains(domainUrls, r.Url, false))
                    {
                        errDiaplayName.Add(MSuperCrownideaSubchain.GetRankDes(r.Rank) + " url");
                    }
                }
            });

            if (errDiaplayName.Count > 0)
            {
                errDetail = string.Join(",", errDiaplayName.ToArray());
                return MelrorixEnum.ErrorCode.SupercrowniedaPCActivityUrlDomainError;
            }
            #endregion
            return MelrorixEnum.ErrorCode.Success;
        }

        /// <summary>
        /// 验证横条
        /// </summary>
        /// <param name="subchains">Rank为Description-CN4</param>
        public static MelrorixEnum.ErrorCode ValidateSubchain(List<MSuperCrownideaSubchain> subchains,string[] domainUrls)
        {
            List<string> errDiaplayName = new List<string>();
            #region name or url is null
            // Ranks strictly between Description and CN4 require both a name and a URL. The
            // Description rank itself passes through every check in this method untouched.
            subchains.ForEach(r =>
            {
                if (r.Rank > SupercrownideaSubchainRank.Description && r.Rank < SupercrownideaSubchainRank.CN4)
                {
                    if (string.IsNullOrEmpty(r.Name))
                    {
                        errDiaplayName.Add(MSuperCrownideaSubchain.GetRankDes(r.Rank)+" 名称");
                    }
                    if (string.IsNullOrEmpty(r.Url))
                    {
                        errDiaplayName.Add(MSuperCrownideaSubchain.GetRankDes(r.Rank) + " url");
                    }
                }
                else if (r.Rank == SupercrownideaSubchainRank.CN4)
                {
                    // The condition is true when exactly one of Name and Url is set, so CN4 is
                    // optional but must be either complete or fully empty. For example, with Name
                    // 'x' and an empty Url, both IsNullOrEmpty(Name) and !IsNullOrEmpty(Url) are
                    // false, the XOR is false, the negation is true, and the url label is
                    // reported.
                    if (!(string.IsNullOrEmpty(r.Name) ^ !string.IsNullOrEmpty(r.Url)))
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
                return MelrorixEnum.ErrorCode.SupercrowniedaPCSubChainNameError;
            }
            #endregion

            #region  name len
            subchains.ForEach(r =>
            {
                // CN4's name is length-checked only when it has one.
                if ((r.Rank > SupercrownideaSubchainRank.Description && r.Rank < SupercrownideaSubchainRank.CN4)
                    || (r.Rank == SupercrownideaSubchainRank.CN4 && !string.IsNullOrEmpty(r.Name)))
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
                return MelrorixEnum.ErrorCode.SupercrowniedaPCSubChainError;
            }
            #endregion

            #region  name not repeat
            // Counts distinct non-empty names case-insensitively plus every empty name, over ranks
            // after Description through CN4, and treats fewer than 4 as a repeat. For example,
            // names 'Shop', 'shop', 'News' and an empty CN4 give 2 distinct plus 1 empty, which is
            // 3, so the method returns SupercrowniedaPCSubChainRepeat. This stage writes no
            // errDetail.
            int a = subchains.Where(r => r.Rank > SupercrownideaSubchainRank.Description && r.Rank <= SupercrownideaSubchainRank.CN4).Select(m=>m.Name== null?"":m.Name.ToLower()).Where(name=>!string.IsNullOrEmpty(name)).Distinct().Count()
                +
                subchains.Count(r => r.Rank > SupercrownideaSubchainRank.Description && r.Rank <= SupercrownideaSubchainRank.CN4 && string.IsNullOrEmpty(r.Name));
            if (a < 4)
            {
                return MelrorixEnum.ErrorCode.SupercrowniedaPCSubChainRepeat;
            }

            #endregion

            #region url domain
            subchains.ForEach(r =>
            {
                // CN4's URL is domain-checked only when present, which matches the optional CN4
                // rule above.
                if ((r.Rank > SupercrownideaSubchainRank.Description && r.Rank < SupercrownideaSubchainRank.CN4)
                    || (r.Rank == SupercrownideaSubchainRank.CN4 && !string.IsNullOrEmpty(r.Url)))
                {
                    if (!MyTools.ValidateDomains(domainUrls, r.Url, false))
                    {
                        errDiaplayName.Add(MSuperCrownideaSubchain.GetRankDes(r.Rank));
                    }
                }
            });
            if (errDiaplayName.Count > 0)
            {
                errDetail = string.Join(",", errDiaplayName.ToArray());
                return MelrorixEnum.ErrorCode.SupercrowniedaPCSubChainDomainError;
            }
            #endregion
            return MelrorixEnum.ErrorCode.Success;
        }

        /// <param name="columns">Rank为C1-FOUR_W</param>
        public static MelrorixEnum.ErrorCode ValidateColumn(List<MSuperCrownideaSubchain> columns, string[] domainUrls)
        {
            List<string> errDiaplayName = new List<string>();
            // C1–C4 need only a name, while EIGHT_W–FOUR_W need both a name and a URL.
            columns.ForEach(r =>
                {
                    if (r.Rank <= SupercrownideaSubchainRank.C4 && r.Rank >= SupercrownideaSubchainRank.C1)
                    {
                        if (string.IsNullOrEmpty(r.Name))
                        {
                            errDiaplayName.Add(MSuperCrownideaSubchain.GetRankDes(r.Rank));
                        }
                    }
                    else if (r.Rank <= SupercrownideaSubchainRank.FOUR_W && r.Rank >= SupercrownideaSubchainRank.EIGHT_W)
                    {
                        if (string.IsNullOrEmpty(r.Name) || string.IsNullOrEmpty(r.Url))
                        {
                            errDiaplayName.Add(MSuperCrownideaSubchain.GetRankDes(r.Rank));
                        }
                    }
                });
            if (errDiaplayName.Count > 0)
            {
                errDetail = string.Join(",", errDiaplayName.ToArray());
                return MelrorixEnum.ErrorCode.SupercrowniedaPCColumnNameIsNull;
            }
            // Names across the whole C1–FOUR_W range are length-checked as byte counts under
            // Encoding.Default.
            columns.ForEach(r =>
                {
                    if (r.Rank <= SupercrownideaSubchainRank.FOUR_W && r.Rank >= SupercrownideaSubchainRank.C1)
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
                return MelrorixEnum.ErrorCode.SupercrowniedaPCColumnError;
            }
            columns.ForEach(r =>
            {
                // Only ranks from EIGHT_W upward have their URLs domain-checked, and C1–C4 URLs
                // are not validated here.
                if (r.Rank >= SupercrownideaSubchainRank.EIGHT_W )
                {
                    if (!MyTools.ValidateDomains(domainUrls, r.Url, false))
                    {
                        errDiaplayName.Add(MSuperCrownideaSubchain.GetRankDes(r.Rank));
                    }
                }
            });
            if (errDiaplayName.Count > 0)
            {
                errDetail = string.Join(",", errDiaplayName.ToArray());
                return MelrorixEnum.ErrorCode.SupercrowniedaPCColumnUrlDomainError;
            }
            return MelrorixEnum.ErrorCode.Success;
        }
        #endregion

        #region Tag
        /// <summary>
        /// LocalNew and Delete are left as they are. A Change state on the pause, first picture,
        /// its URL or the description, or on any subchain name or URL, gives LocalUpdate, and
        /// otherwise the Tag becomes Normal. PicList needs at least one entry and SubchainList must
        /// be non-null.
        /// </summary>
        public static void GetTag(MSuperCrownidea supercrownidea)
        {
            if (supercrownidea.Tag == MelrorixEnum.OnlineType.LocalNew)
            {
                return;
            }
            else if (supercrownidea.Tag == MelrorixEnum.OnlineType.Delete)
            {
                return;
            }
            //pause,pc_pic,pc_pic_url,description
            if (supercrownidea.PauseTag == MelrorixEnum.ColumnState.Change
                || supercrownidea.PicList[0].PicTag == MelrorixEnum.ColumnState.Change
                || supercrownidea.PicList[0].PicUrlTag == MelrorixEnum.ColumnState.Change
                || supercrownidea.DescriptionTag == MelrorixEnum.ColumnState.Change)
            {
                supercrownidea.Tag = MelrorixEnum.OnlineType.LocalUpdate;
            }
            //chanid
            else
            {
                supercrownidea.SubchainList.ForEach(r =>
                {
                    if (r.UrlTag == MelrorixEnum.ColumnState.Change
                        || r.NameTag == MelrorixEnum.ColumnState.Change)
                    {
                        supercrownidea.Tag = MelrorixEnum.OnlineType.LocalUpdate;
                    }

                });
                // A Tag that was already LocalUpdate before this call also returns here, so this
                // method never moves LocalUpdate back to Normal.
                if (supercrownidea.Tag == MelrorixEnum.OnlineType.LocalUpdate)
                {
                    return;
                }
                supercrownidea.Tag = MelrorixEnum.OnlineType.Normal;
            }
        }
        #endregion

        /// <summary>
        /// Unlike GetTag, this compares current values with their Backup copies and returns a tag
        /// without assigning it. Every picture is compared, not only the first, and the first
        /// difference found returns LocalUpdate. A null or empty PicList is skipped, but
        /// SubchainList must be non-null.
        /// </summary>
        public static MelrorixEnum.OnlineType ValidateTag(MSuperCrownidea superCrownIdea)
        {
            if (superCrownIdea.Tag == MelrorixEnum.OnlineType.Delete
                || superCrownIdea.Tag == MelrorixEnum.OnlineType.LocalNew)
            {
                return superCrownIdea.Tag;
            }
            if (superCrownIdea.Description != superCrownIdea.DescriptionBackup)
            {
                return MelrorixEnum.OnlineType.LocalUpdate;
            }
            
            if (superCrownIdea.Pause != superCrownIdea.PauseBackup)
            {
                return MelrorixEnum.OnlineType.LocalUpdate;
            }
            if(superCrownIdea.PicList!=null && superCrownIdea.PicList.Count>0)
            {
                foreach (var item in superCrownIdea.PicList)
                {
                    if (item.Pic != item.PicBackup)
                    {
                        return MelrorixEnum.OnlineType.LocalUpdate;
                    }
                    if (item.PicUrl != item.PicUrlBackup)
                    {
                        return MelrorixEnum.OnlineType.LocalUpdate;
                    }
                }                
            }
            foreach (var item in superCrownIdea.SubchainList)
            {
                if (item.Url != item.UrlBackup)
                {
                    return MelrorixEnum.OnlineType.LocalUpdate;
                }
                if (item.Name != item.NameBackup)
                {
                    return MelrorixEnum.OnlineType.LocalUpdate;
                }
            }
            return MelrorixEnum.OnlineType.Normal;
        }
    }
}
