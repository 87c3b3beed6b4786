/*
 * Maps a mobile super crownidea record's flags to display text, pads its subchain and picture
 * lists to fixed sizes, validates the record, and works out its online or unsaved tag. Validate
 * runs three checks in order (ValidateActivity, then ValidatePics, then ValidateSubchain) and
 * returns the first code other than Success. Before most failure returns, each validator stores a
 * comma-joined list of failing field labels in one static errDetail field that all callers share,
 * which ErrorDetail exposes. Read ErrorDetail straight after the validation call it belongs to.
 * GetTag writes Tag from per-column change flags, while ValidateTag computes a tag by comparing
 * values with their backups and leaves the record untouched.
 */
using MelrorixEnum = RENNOTIA.Model.MelrorixEnum;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using RENNOTIA.Model;
using RENNOTIA.Common;
using AppSetting = Melrorix.Language.AppSetting;
using RENNOTIA.BizConstants;

namespace RENNOTIA.Bll.ModelService
{
    public partial class MobileSuperCrownideaValue
    {
        #region property

        /// <summary>
        /// 产品状态
        /// </summary>
        /// <param name="pause"></param>
        /// <returns></returns>
        public static string PauseStr(bool pause)
        {
            // Only two outcomes: false gives the pause-false text and true gives the pause-true
            // text. Both strings come from AppSetting.
            if (pause == false)
            {
                return AppSetting.SuperCrownideaPauseFalseString;
            }
            else
            {
                return AppSetting.SuperCrownideaPauseTrueString;
            }
        }

        /// <summary>
        /// 状态
        /// </summary>
        /// <param name="tag"></param>
        /// <param name="status"></param>
        /// <returns></returns>
        public static string StatusStr(MelrorixEnum.OnlineType tag, int status)
        {
            // A Local tag takes priority over status, so such a record shows the LocalNew text
            // whatever its status value is.
            if (MelrorixEnum.OnlineType.Local == tag)
            {
                return AppSetting.LocalNew;
            }

            // The status int is compared with three StatusColumnValue members cast to int. Any
            // other value falls through to an empty string.
            switch (status)
            {
                case (int)MelrorixEnum.StatusColumnValue.StatusOuided:
                    return AppSetting.Status71String;
                case (int)MelrorixEnum.StatusColumnValue.StatusApproved:
                    return AppSetting.Status72String;
                case (int)MelrorixEnum.StatusColumnValue.StatusDisable:
                    return AppSetting.Status73String;
            }

            return string.Empty;
        }

        /// <summary>
        /// 设备类型
        /// </summary>
        /// <param name="deviceType"></param>
        /// <returns></returns>
        public static string DeviceTypeStr(int deviceType)
        {
            // Only the MB device type gets the mobile label. Every other value, including values
            // outside the enum, gets the computer label.
            switch (deviceType)
            {
                case (int)MelrorixEnum.DeviceType.MB:
                    return "移动";
                default:
                    return "计算机";
            }
        }
        #endregion

        #region common method

        /// <summary>
        /// 转载子链，活动，图片时，需要进行列表补充
        /// </summary>
        /// <param name="extraidea"></param>
        /// <returns></returns>
        public static MSuperCrownidea CompleteChainAndPic(MSuperCrownidea extraidea)
        {
            // A null record is handed straight back, so callers get null rather than an exception.
            if (extraidea == null)
            {
                return extraidea;
            }

            // A null list is replaced with an empty one so the padding loop can count up from
            // zero.
            if (extraidea.SubchainList == null)
            {
                extraidea.SubchainList = new List<MSuperCrownideaSubchain>();
            }

            // Padding starts at the current count, and each new Rank comes from the position (i +
            // 1), not from the ranks already present. For example, with 2 existing entries the
            // loop adds ranks 3, 4 and so on up to PC_CHAIN_COUNT.
            for (int i = extraidea.SubchainList.Count; i < MSuperCrownidea.PC_CHAIN_COUNT; i++)
            {
                // Placeholders carry the owner's Extraideauuid and use empty strings rather than
                // null, so later IsNullOrEmpty checks treat them as blank.
                MSuperCrownideaSubchain extraideaSubchain = new MSuperCrownideaSubchain
                {
                    Extraideauuid = extraidea.Extraideauuid,
                    Rank = (SupercrownideaSubchainRank)(i + 1),
                    Name = "",
                    Url = ""
                };
                extraidea.SubchainList.Add(extraideaSubchain);
            }

            // The entries are copied into a new list and sorted by numeric Rank, and that copy
            // replaces SubchainList. Any other reference to the old list keeps the unsorted order.
            List<MSuperCrownideaSubchain> list = new List<MSuperCrownideaSubchain>();
            foreach (var item in extraidea.SubchainList)
            {
                list.Add(item);
            }
            list.Sort((x, y) => { return (int)x.Rank - (int)y.Rank; });
            extraidea.SubchainList = list;

            // Pictures get the same null handling. They are padded to PC_PIC_COUNT but, unlike
            // subchains, are not sorted.
            if (extraidea.PicList == null)
            {
                extraidea.PicList = new List<MSuperCrownideaPic>();
            }

            for (int i = extraidea.PicList.Count; i < MSuperCrownidea.PC_PIC_COUNT; i++)
            {
                MSuperCrownideaPic superCrownideaPic = new MSuperCrownideaPic
                {
                    Extraideauuid = extraidea.Extraideauuid,
                    Pic = "",
                    PicUrl = "",
                    PicCdnUrl = ""
                };

                extraidea.PicList.Add(superCrownideaPic);
            }

            // The same instance is returned; it was changed in place.
            return extraidea;
        }
        #endregion

        #region validate

        /// <summary>
        /// 错误细节
        /// </summary>
        private static string errDetail = string.Empty;
        /// <summary>
        /// errDetail holds the failing field labels from the latest validation that set it. Some
        /// failure codes return without writing it, and then it keeps its earlier value.
        /// </summary>
        public static string ErrorDetail
        {
            get { return MobileSuperCrownideaValue.errDetail; }
        }

        /// <summary>
        /// 总和验证
        /// </summary>
        /// <param name="supercrownidea"></param>
        /// <param name="domainUrls"></param>
        /// <returns></returns>
        public static MelrorixEnum.ErrorCode Validate(MSuperCrownidea supercrownidea, string[] domainUrls)
        {
            List<string> errDisplayName = new List<string>();
            // Only Validate clears errDetail. Calling a sub-validator directly leaves the previous
            // text until that validator writes a new list.
            errDetail = string.Empty;
            SuperCrownideaStyle style = supercrownidea.Style;

            bool has1and2Activity = false;
            var activityList = new List<MSuperCrownideaSubchain>();
            if (supercrownidea.SubchainList != null)
            {
                // Only entries whose rank counts as mobile activity 1 or 2 for this style reach
                // ValidateActivity. A null SubchainList leaves this list empty.
                activityList = supercrownidea.SubchainList
                                            .Where(r => MSuperCrownideaSubchain.IsMbActivity1(r.Rank, style) || MSuperCrownideaSubchain.IsMbActivity2(r.Rank, style))
                                            .ToList();
                if (activityList != null && activityList.Count > 0)
                {
                    has1and2Activity = true;
                }
            }

            // If no activity entry is found, both activity description labels are reported
            // together.
            if (!has1and2Activity)
            {
                errDisplayName.Add("活动1描述");
                errDisplayName.Add("活动2描述");
                errDetail = string.Join(",", errDisplayName.ToArray());
                return MelrorixEnum.ErrorCode.Miss_Mb_Activity;
            }

            MelrorixEnum.ErrorCode result;
            // Passing All turns on the activity-1 versus activity-2 name comparison and, for Twin
            // style, both activity name-count checks.
            result = ValidateActivity(activityList, domainUrls, style, ValidateActivityStyle.All);
            if (result != MelrorixEnum.ErrorCode.Success)
            {
                return result;
            }

            // A missing or empty picture list fails here before errDetail is written, so errDetail
            // stays empty from the reset above.
            var pics = supercrownidea.PicList;
            if (pics == null || pics.Count == 0)
            {
                return MelrorixEnum.ErrorCode.Miss_Mb_Category_Urls;
            }
            result = ValidatePics(pics, domainUrls);
            if (result != MelrorixEnum.ErrorCode.Success)
            {
                return result;
            }

            // SubchainList cannot be null here, because has1and2Activity could only become true
            // when it was non-null.
            var subchains = supercrownidea.SubchainList.Where(r => MSuperCrownideaSubchain.IsMbSubchain(r.Rank)).ToList();

            // Fails when no entry has a mobile subchain rank.
            if (subchains == null || subchains.Count == 0)
            {
                return MelrorixEnum.ErrorCode.Miss_Mb_Subchain;
            }

            result = ValidateSubchain(subchains, domainUrls, style);
            if (result != MelrorixEnum.ErrorCode.Success)
            {
                return result;
            }

            return MelrorixEnum.ErrorCode.Success;
        }

        /// <summary>
        /// 活动验证
        /// </summary>
        /// <param name="subchains"></param>
        /// <param name="domainUrls"></param>
        /// <returns></returns>
        public static MelrorixEnum.ErrorCode ValidateActivity(List<MSuperCrownideaSubchain> subchains, string[] domainUrls,
                SuperCrownideaStyle style, ValidateActivityStyle activityStyle)
        {
            // One label list is reused by every step below. Each step returns as soon as the list
            // is non-empty, so the list is always empty when the next step starts.
            List<string> errDisplayName = new List<string>();
            //--活动1、活动2验证（达布：活动描述）
            subchains.ForEach(r =>
            {
                // First step: every entry with an activity description rank needs both Name and
                // Url, and each missing field adds its own label.
                if (MSuperCrownideaSubchain.IsMbActivityDes(r.Rank))
                {
                    if (string.IsNullOrEmpty(r.Name))
                    {
                        errDisplayName.Add(MSuperCrownideaSubchain.GetRankDes(r.Rank) + " 名称");
                    }

                    if (string.IsNullOrEmpty(r.Url))
                    {
                        errDisplayName.Add(MSuperCrownideaSubchain.GetRankDes(r.Rank) + " url");
                    }
                }
            });

            if (errDisplayName.Count > 0)
            {
                errDetail = string.Join(",", errDisplayName.ToArray());
                return MelrorixEnum.ErrorCode.MB_Activity_Name_Or_Url_Empty;
            }

            subchains.ForEach(r =>
            {
                // Length is measured in bytes of Encoding.Default, not in characters. Name cannot
                // be null here because the first step already rejected empty names. In UTF-8, four
                // CJK characters make 12 bytes and pass, while 11 ASCII letters fail.
                if (MSuperCrownideaSubchain.IsMbActivityDes(r.Rank) && Encoding.Default.GetBytes(r.Name).Length < 12)
                {
                    errDisplayName.Add(MSuperCrownideaSubchain.GetRankDes(r.Rank) + " 描述");
                }
            });

            if (errDisplayName.Count > 0)
            {
                errDetail = string.Join(",", errDisplayName.ToArray());
                return MelrorixEnum.ErrorCode.Hk_Mb_Activity_Des_LenLeng_Min;
            }

            // Only Twin style sets an upper bound, of 30 bytes, on description names.
            if (style == SuperCrownideaStyle.Twin)
            {
                subchains.ForEach(r =>
                {
                    if (MSuperCrownideaSubchain.IsMbActivityDes(r.Rank) && Encoding.Default.GetBytes(r.Name).Length > 30)
                    {
                        errDisplayName.Add(MSuperCrownideaSubchain.GetRankDes(r.Rank) + " 描述");
                    }
                });

                if (errDisplayName.Count > 0)
                {
                    errDetail = string.Join(",", errDisplayName.ToArray());
                    return MelrorixEnum.ErrorCode.Hk_Mb_Activity_Des_LenLeng_Max;
                }
            }


            // Only for All: the two activity names are compared case-insensitively through
            // ToLower. For example, "Sale" and "SALE" both become "sale" and fail. If neither rank
            // is present, both names stay empty and compare equal, which also fails. errDetail is
            // set from the label list, which is empty at this point.
            if (activityStyle == ValidateActivityStyle.All)
            {
                string actName1 = string.Empty;
                string actName2 = string.Empty;
                subchains.ForEach(r =>
                {
                    if (r.Rank == SupercrownideaSubchainRank.MbActvity1)
                    {
                        actName1 = r.Name.ToLower();
                    }
                    else if (r.Rank == SupercrownideaSubchainRank.MbActvity2)
                    {
                        actName2 = r.Name.ToLower();
                    }
                });

                if (actName1 == actName2)
                {
                    errDetail = string.Join(",", errDisplayName.ToArray());
                    return MelrorixEnum.ErrorCode.Hk_Mb_Activity_Same;
                }
            }

            // Entries that count as activity 1 or 2 for this style must have a Url.
            subchains.ForEach(r =>
            {
                if ((MSuperCrownideaSubchain.IsMbActivity2(r.Rank, style) || MSuperCrownideaSubchain.IsMbActivity1(r.Rank, style)) && string.IsNullOrEmpty(r.Url))
                {
                    errDisplayName.Add(MSuperCrownideaSubchain.GetRankDes(r.Rank) + " 描述");
                }
            });
            if (errDisplayName.Count > 0)
            {
                errDetail = string.Join(",", errDisplayName.ToArray());
                return MelrorixEnum.ErrorCode.Hk_Mb_Activity_HaveText_Not_HaveUrl;
            }

            subchains.ForEach(r =>
            {
                if (MSuperCrownideaSubchain.IsMbActivityDes(r.Rank) && string.IsNullOrEmpty(r.Url))
                {
                    errDisplayName.Add(MSuperCrownideaSubchain.GetRankDes(r.Rank) + " Url");
                }
            });
            if (errDisplayName.Count > 0)
            {
                errDetail = string.Join(",", errDisplayName.ToArray());
                return MelrorixEnum.ErrorCode.Hk_Mb_Activity_HaveText_Not_HaveUrl;
            }

            subchains.ForEach(r =>
            {
                // Each description Url must pass MyTools.ValidateDomains against domainUrls, with
                // false as the third argument.
                if (MSuperCrownideaSubchain.IsMbActivityDes(r.Rank) && !MyTools.ValidateDomains(domainUrls, r.Url, false))
                {
                    errDisplayName.Add(MSuperCrownideaSubchain.GetRankDes(r.Rank) + " url");
                }
            });
            if (errDisplayName.Count > 0)
            {
                errDetail = string.Join(",", errDisplayName.ToArray());
                return MelrorixEnum.ErrorCode.Hk_Mb_Activity_Url_Not_Registered;
            }


            // Twin-only block for activity subchain ranks, checked in order: Name and Url present,
            // name length 4 to 8 bytes, at least 3 different names per selected activity, then
            // registered URLs.
            if (style == SuperCrownideaStyle.Twin)
            {
                subchains.ForEach(r =>
                {
                    if (MSuperCrownideaSubchain.IsMbActivitySubchain(r.Rank))
                    {
                        if (string.IsNullOrEmpty(r.Name))
                        {
                            errDisplayName.Add(MSuperCrownideaSubchain.GetRankDes(r.Rank) + " Name");
                        }

                        if (string.IsNullOrEmpty(r.Url))
                        {
                            errDisplayName.Add(MSuperCrownideaSubchain.GetRankDes(r.Rank) + " Url");
                        }
                    }
                });

                if (errDisplayName.Count > 0)
                {
                    errDetail = string.Join(",", errDisplayName.ToArray());
                    return MelrorixEnum.ErrorCode.MB_Subchain_Name_Or_Url_Empty;
                }

                subchains.ForEach(r =>
                {
                    // Bytes again: in UTF-8, two CJK characters (6 bytes) pass, while three (9
                    // bytes) exceed the 8-byte maximum below.
                    if (MSuperCrownideaSubchain.IsMbActivitySubchain(r.Rank) && Encoding.Default.GetBytes(r.Name).Length < 4)
                    {
                        errDisplayName.Add(MSuperCrownideaSubchain.GetRankDes(r.Rank));
                    }
                });
                if (errDisplayName.Count > 0)
                {
                    errDetail = string.Join(",", errDisplayName.ToArray());
                    return MelrorixEnum.ErrorCode.Hk_Mb_Subchain_Name_Sizemim_Min;
                }
                subchains.ForEach(r =>
                {
                    if (MSuperCrownideaSubchain.IsMbActivitySubchain(r.Rank) && Encoding.Default.GetBytes(r.Name).Length > 8)
                    {
                        errDisplayName.Add(MSuperCrownideaSubchain.GetRankDes(r.Rank));
                    }
                });
                if (errDisplayName.Count > 0)
                {
                    errDetail = string.Join(",", errDisplayName.ToArray());
                    return MelrorixEnum.ErrorCode.Hk_Mb_Subchain_Name_Sizemim_Max;
                }


                if (activityStyle == ValidateActivityStyle.Activity1 || activityStyle == ValidateActivityStyle.All)
                {
                    // The count is the number of distinct non-empty lowercased names plus the
                    // number of empty names. For example, "A", "a", "B" count as 2 and fail, while
                    // "A", "B", "C" count as 3 and pass. This failure does not write errDetail.
                    int nameCount = subchains.Where(r => MSuperCrownideaSubchain.IsMbActivity1Subchain(r.Rank))
                                    .Select(m => (m.Name == null ? "" : m.Name.ToLower()))
                                    .Where(name => !string.IsNullOrEmpty(name))
                                    .Distinct()
                                    .Count() + subchains.Count(r => MSuperCrownideaSubchain.IsMbActivity1Subchain(r.Rank) && string.IsNullOrEmpty(r.Name));
                    if (nameCount < 3)
                    {
                        return MelrorixEnum.ErrorCode.Miss_Mb_ActivitySubchain11_Name;
                    }
                }

                // Same distinct-name rule for activity 2, run when the style argument is Activity2
                // or All.
                if (activityStyle == ValidateActivityStyle.Activity2 || activityStyle == ValidateActivityStyle.All)
                {
                    int nameCount = subchains.Where(r => MSuperCrownideaSubchain.IsMbActivity2Subchain(r.Rank))
                        .Select(m => (m.Name == null ? "" : m.Name.ToLower()))
                                    .Where(name => !string.IsNullOrEmpty(name))
                                    .Distinct()
                                    .Count() + subchains.Count(r => MSuperCrownideaSubchain.IsMbActivity2Subchain(r.Rank) && string.IsNullOrEmpty(r.Name));
                    if (nameCount < 3)
                    {
                        return MelrorixEnum.ErrorCode.Miss_Mb_ActivitySubchain21_Name;
                    }
                }
                subchains.ForEach(r =>
                {
                    // This step checks the Url of every entry with a mobile subchain rank and
                    // reports the result under the activity subchain error code.
                    if (MSuperCrownideaSubchain.IsMbSubchain(r.Rank) && !MyTools.ValidateDomains(domainUrls, r.Url, false))
                    {
                        errDisplayName.Add(MSuperCrownideaSubchain.GetRankDes(r.Rank) + " url");
                    }
                });
                if (errDisplayName.Count > 0)
                {
                    errDetail = string.Join(",", errDisplayName.ToArray());
                    return MelrorixEnum.ErrorCode.Hk_Mb_ActivitySubchain_Url_Not_Registered;
                }
            }

            return MelrorixEnum.ErrorCode.Success;
        }

        /// <summary>
        /// 子链验证
        /// </summary>
        /// <param name="subchains"></param>
        /// <returns></returns>
        public static MelrorixEnum.ErrorCode ValidateSubchain(List<MSuperCrownideaSubchain> subchains, string[] domainUrls,
            SuperCrownideaStyle style)
        {
            List<string> errDiaplayName = new List<string>();

            // has4Subchain starts true and changes only when Ordinary style meets MbSubchain4. It
            // then records whether that entry has a name, and that choice picks the length limit
            // further down.
            var has4Subchain = true;

            subchains.ForEach(r =>
            {
                // In Ordinary style the fourth subchain is optional: Name and Url must be both
                // empty or both set, and a mismatch labels whichever one is missing. The return
                // only ends this entry's lambda; the loop carries on.
                if (style == SuperCrownideaStyle.Ordinary && r.Rank == SupercrownideaSubchainRank.MbSubchain4)
                {
                    has4Subchain = !string.IsNullOrEmpty(r.Name);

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
                        return;
                    }


                }
                else if (MSuperCrownideaSubchain.IsMbSubchain(r.Rank))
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
            });

            if (errDiaplayName.Count > 0)
            {
                errDetail = string.Join(",", errDiaplayName.ToArray());
                return MelrorixEnum.ErrorCode.Miss_Mb_Subchain;
            }

            subchains.ForEach(r =>
            {
                if (MSuperCrownideaSubchain.IsMbSubchain(r.Rank))
                {
                    // An unnamed fourth subchain skips the minimum check. Every other subchain
                    // name must be at least 4 bytes in Encoding.Default.
                    if (SupercrownideaSubchainRank.MbSubchain4 == r.Rank && string.IsNullOrEmpty(r.Name))
                    {
                        return;
                    }
                    if (Encoding.Default.GetBytes(r.Name).Length < 4)
                    {
                        errDiaplayName.Add(MSuperCrownideaSubchain.GetRankDes(r.Rank));
                    }
                }
            });
            if (errDiaplayName.Count > 0)
            {
                errDetail = string.Join(",", errDiaplayName.ToArray());
                return MelrorixEnum.ErrorCode.Hk_Mb_Subchain_Name_Sizemim_Min;
            }

            // In Ordinary style, names may be up to 8 bytes when the fourth subchain is named and
            // up to 12 bytes when it is not. The error code tells which limit applied: in UTF-8, a
            // 3-CJK-character name (9 bytes) fails with four subchains but passes with three.
            if (style == SuperCrownideaStyle.Ordinary)
            {
                subchains.ForEach(r =>
                {
                    if (MSuperCrownideaSubchain.IsMbSubchain(r.Rank))
                    {
                        if (has4Subchain)
                        {
                            if (Encoding.Default.GetBytes(r.Name).Length > 8)
                            {
                                errDiaplayName.Add(MSuperCrownideaSubchain.GetRankDes(r.Rank));
                            }
                        }
                        else if (Encoding.Default.GetBytes(r.Name).Length > 12)
                        {
                            errDiaplayName.Add(MSuperCrownideaSubchain.GetRankDes(r.Rank));
                        }
                    }
                });
                if (errDiaplayName.Count > 0)
                {
                    errDetail = string.Join(",", errDiaplayName.ToArray());
                    if (has4Subchain)
                    {
                        return MelrorixEnum.ErrorCode.MB_Subchain_Size_Limit2;
                    }
                    else
                    {
                        return MelrorixEnum.ErrorCode.MB_Subchain_Size_Limit1;
                    }
                }
            }
            else
            {
                // All other styles use a fixed 8-byte maximum, reported as Limit3.
                subchains.ForEach(r =>
                {
                    if (MSuperCrownideaSubchain.IsMbSubchain(r.Rank) && Encoding.Default.GetBytes(r.Name).Length > 8)
                    {
                        errDiaplayName.Add(MSuperCrownideaSubchain.GetRankDes(r.Rank));
                    }
                });
                if (errDiaplayName.Count > 0)
                {
                    errDetail = string.Join(",", errDiaplayName.ToArray());
                    return MelrorixEnum.ErrorCode.MB_Subchain_Size_Limit3;
                }
            }

            // Needs a count of at least 4: distinct non-empty lowercased names plus one for each
            // empty name. An Ordinary record with three distinct names and an unnamed fourth
            // scores 3 + 1 = 4 and passes. Names "Home", "home", "News", "Help" score 3 and fail
            // without writing errDetail.
            int nameCount = subchains.Where(r => MSuperCrownideaSubchain.IsMbSubchain(r.Rank))
                                    .Select(m => (m.Name == null ? "" : m.Name.ToLower()))
                                    .Where(name => !string.IsNullOrEmpty(name))
                                    .Distinct()
                                    .Count() + subchains.Count(r => MSuperCrownideaSubchain.IsMbSubchain(r.Rank) && string.IsNullOrEmpty(r.Name));
            if (nameCount < 4)
            {
                return MelrorixEnum.ErrorCode.Hk_Mb_Subchain_Name_Same;
            }

            subchains.ForEach(r =>
            {
                // Empty Urls are skipped, so an unnamed, URL-less fourth subchain passes. All
                // other subchains already had Urls checked above.
                if (MSuperCrownideaSubchain.IsMbSubchain(r.Rank) && !string.IsNullOrEmpty(r.Url) && !MyTools.ValidateDomains(domainUrls, r.Url, false))
                {
                    errDiaplayName.Add(MSuperCrownideaSubchain.GetRankDes(r.Rank));
                }
            });
            if (errDiaplayName.Count > 0)
            {
                errDetail = string.Join(",", errDiaplayName.ToArray());
                return MelrorixEnum.ErrorCode.Hk_Mb_Subchain_Url_Not_Registered;
            }



            return MelrorixEnum.ErrorCode.Success;
        }

        /// <summary>
        /// 图片验证
        /// </summary>
        /// <param name="pics"></param>
        /// <param name="domainUrls"></param>
        /// <returns></returns>
        public static MelrorixEnum.ErrorCode ValidatePics(List<MSuperCrownideaPic> pics, string[] domainUrls)
        {
            List<string> errDisplayName = new List<string>();

            //--图片验证
            Dictionary<int, string> picStrDic = new Dictionary<int, string>();
            picStrDic.Add(0, "主图图片");
            picStrDic.Add(1, "活动一图片");
            picStrDic.Add(2, "活动二图片");


            // Three passes in order: Pic, then PicUrl, then domain registration. Each pass
            // collects every failing picture before returning.
            pics.ForEach(r =>
            {
                if (string.IsNullOrEmpty(r.Pic))
                {
                    errDisplayName.Add(picStrDic[r.PicType]);
                }
            });
            if (errDisplayName.Count > 0)
            {
                errDetail = string.Join(",", errDisplayName.ToArray());
                return MelrorixEnum.ErrorCode.Miss_Mb_Category;
            }

            pics.ForEach(r =>
            {
                if (string.IsNullOrEmpty(r.PicUrl))
                {
                    errDisplayName.Add(picStrDic[r.PicType] + "访问Url");
                }
            });

            if (errDisplayName.Count > 0)
            {
                errDetail = string.Join(",", errDisplayName.ToArray());
                return MelrorixEnum.ErrorCode.Miss_Mb_Category_Urls;
            }

            // Every PicUrl is non-empty here, because the previous pass returned otherwise.
            pics.ForEach(r =>
            {
                if (!MyTools.ValidateDomains(domainUrls, r.PicUrl, false))
                {
                    errDisplayName.Add(picStrDic[r.PicType] + "访问Url");
                }
            });

            if (errDisplayName.Count > 0)
            {
                errDetail = string.Join(",", errDisplayName.ToArray());
                return MelrorixEnum.ErrorCode.Hk_Mb_Category_Url_Not_Registered;
            }

            return MelrorixEnum.ErrorCode.Success;
        }
        #endregion
        public static void GetTag(MSuperCrownidea mobileSupercrownidea)
        {
            // Records tagged Local or LocalDeleted keep their tag untouched.
            if (mobileSupercrownidea.Tag != MelrorixEnum.OnlineType.Local && mobileSupercrownidea.Tag != MelrorixEnum.OnlineType.LocalDeleted)
            {
                bool isChanged = false;
                // A changed pause flag marks the record LocalNotSaved and returns at once, without
                // looking at the lists.
                if (mobileSupercrownidea.PauseTag == MelrorixEnum.ColumnState.Changed)
                {
                    mobileSupercrownidea.Tag = MelrorixEnum.OnlineType.LocalNotSaved;
                    isChanged = true;
                    return;
                }

                // Any subchain whose Url or Name flag is Changed marks the record unsaved. Both
                // lists are used without a null check.
                mobileSupercrownidea.SubchainList.ForEach(r =>
                {
                    if (r.UrlTag == MelrorixEnum.ColumnState.Changed || r.NameTag == MelrorixEnum.ColumnState.Changed)
                    {
                        mobileSupercrownidea.Tag = MelrorixEnum.OnlineType.LocalNotSaved;
                        isChanged = true;
                    }
                });

                mobileSupercrownidea.PicList.ForEach(r =>
                {
                    if (r.PicUrlTag == MelrorixEnum.ColumnState.Changed || r.PicTag == MelrorixEnum.ColumnState.Changed)
                    {
                        mobileSupercrownidea.Tag = MelrorixEnum.OnlineType.LocalNotSaved;
                        isChanged = true;
                    }
                });

                // Without any Changed flag the tag becomes Online, even if it was LocalNotSaved
                // before the call.
                if (isChanged)
                {
                    mobileSupercrownidea.Tag = MelrorixEnum.OnlineType.LocalNotSaved;
                }
                else
                {
                    mobileSupercrownidea.Tag = MelrorixEnum.OnlineType.Online;
                }

            }
        }
        public static MelrorixEnum.OnlineType ValidateTag(MSuperCrownidea superCrownIdea)
        {

            // The tag is worked out from value-versus-backup comparisons rather than change flags,
            // and is returned without changing the record. Local and LocalDeleted are passed
            // through as they are.
            if (superCrownIdea.Tag == MelrorixEnum.OnlineType.LocalDeleted || superCrownIdea.Tag == MelrorixEnum.OnlineType.Local)
            {
                return superCrownIdea.Tag;
            }
            else if (superCrownIdea.Description != superCrownIdea.DescriptionBackup)
            {
                return MelrorixEnum.OnlineType.LocalNotSaved;
            }
            else if (superCrownIdea.Pause != superCrownIdea.PauseBackup)
            {
                return MelrorixEnum.OnlineType.LocalNotSaved;
            }
            else
            {
                // Checks run in order: Description, Pause, each picture's Pic and PicUrl, then
                // each subchain's Url and Name. The first difference returns LocalNotSaved. String
                // comparison is by value, so null and empty count as different.
                if (superCrownIdea.PicList != null && superCrownIdea.PicList.Count > 0)
                {
                    foreach (var item in superCrownIdea.PicList)
                    {
                        if (item.Pic != item.PicBackup)
                        {
                            return MelrorixEnum.OnlineType.LocalNotSaved;
                        }
                        else if (item.PicUrl != item.PicUrlBackup)
                        {
                            return MelrorixEnum.OnlineType.LocalNotSaved;
                        }
                    }
                }
                // Unlike PicList, SubchainList is iterated without a null check, so it must be
                // non-null when this point is reached.
                foreach (var item in superCrownIdea.SubchainList)
                {
                    if (item.Url != item.UrlBackup)
                    {
                        return MelrorixEnum.OnlineType.LocalNotSaved;
                    }
                    else if (item.Name != item.NameBackup)
                    {
                        return MelrorixEnum.OnlineType.LocalNotSaved;
                    }
                }


                return MelrorixEnum.OnlineType.Online;
            }
        }

        /// <summary>
        /// Selects which activity subchain name-count checks ValidateActivity runs in Twin style.
        /// All also turns on the check that the two activity names differ.
        /// </summary>
        public enum ValidateActivityStyle
        {
            All = 0,
            Activity1 = 1,
            Activity2 = 2
        }
    }
}
