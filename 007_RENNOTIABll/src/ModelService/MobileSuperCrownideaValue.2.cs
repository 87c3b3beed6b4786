using RENNOTIA.Model.MelrorixEnum;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Melrorix.Language;
using RENNOTIA.Model;

namespace RENNOTIA.Bll.ModelService
{
    /// <summary>
    /// 移动皇冠创意服务类
    /// </summary>
    public class MobileSuperCrownideaValue
    {
        #region string格式化
        /// <summary>
        /// 暂停Str
        /// </summary>
        /// <param name="pause"></param>
        /// <returns></returns>
        public static string PauseStr(bool pause)
        {
            // Any label lookup happens at call time, so a changed AppSetting value shows on the
            // next call without a restart.
            if (!pause)
            {
                return AppSetting.SuperCrownideaPauseFalseString;
            }
            else
            {
                return AppSetting.SuperCrownideaPauseTrueString;
            }
        }

        /// <summary>
        /// 状态Str
        /// </summary>
        /// <param name="tag"></param>
        /// <param name="status"></param>
        /// <returns></returns>
        public static string StatusStr(OnlineType tag, int status)
        {
            // A locally created ad has no server status yet, so its local-new label wins over
            // whatever number is in status.
            if (OnlineType.LocalNew == tag)
            {
                return AppSetting.LocalNew;
            }
            else
            {
                switch (status)
                {
                    case 71:
                        return AppSetting.Status71String;
                    case 72:
                        return AppSetting.Status72String;
                    case 73:
                        return AppSetting.Status73String;
                    // Any status other than 71, 72 or 73 shows as an empty label rather than
                    // failing.
                    default:
                        return string.Empty;
                }
            }
        }

        public static string DeviceTypeStr(int deviceType)
        {
            // Only 2 means mobile; every other value, including 0 and negatives, shows as
            // computer.
            if (deviceType == 2)
            {
                return "移动";
            }
            else
            {
                return "计算机";
            }
        }
        #endregion

        #region 补全链接二级指定与推广图片
        /// <summary>
        /// 补全链接二级指定与推广图片（用于：创建页、详细页）
        /// </summary>
        public static MSuperCrownidea CompleteChainAndPic(MSuperCrownidea extraidea)
        {
            // A null ad is handed back as null, so callers still need their own null check
            // afterwards.
            if (extraidea == null)
            {
                return extraidea;
            }
            //补全链接二级指定
            if (extraidea.SubchainList == null)
            {
                extraidea.SubchainList = new List<MSuperCrownideaSubchain>();
            }
            // Padding starts at the current count and gives each new row rank i + 1. For example,
            // with 2 existing rows and a limit of 5, it adds ranks 3, 4 and 5. This assumes the
            // existing rows hold ranks 1 to Count. A list already at or over the limit gets
            // nothing added.
            for (var i = extraidea.SubchainList.Count; i < MSuperCrownidea.PC_CHAIN_COUNT; i++)
            {
                var subchain = new MSuperCrownideaSubchain()
                {
                    Extraideauuid = extraidea.Extraideauuid,
                    Rank = (SupercrownideaSubchainRank)(i + 1),
                    Name = string.Empty,
                    Url = string.Empty
                };
                extraidea.SubchainList.Add(subchain);
            }

            //二级指定按Rank排序
            List<MSuperCrownideaSubchain> sublist = new List<MSuperCrownideaSubchain>();
            foreach (MSuperCrownideaSubchain item in extraidea.SubchainList)
            {
                sublist.Add(item);
            }
            // Ranks are compared by subtracting their enum values, which gives ascending rank
            // order.
            sublist.Sort((x, y) => x.Rank - y.Rank);
            extraidea.SubchainList = sublist;
            //补全推广图片
            if (extraidea.PicList == null)
            {
                extraidea.PicList = new List<MSuperCrownideaPic>();
            }
            // Placeholder pictures carry empty strings rather than null, so later empty checks
            // treat them as not filled in.
            for (var i = extraidea.PicList.Count; i < MSuperCrownidea.PC_PIC_COUNT; i++)
            {
                var pic = new MSuperCrownideaPic()
                {
                    Extraideauuid = extraidea.Extraideauuid,
                    Pic = string.Empty,
                    PicUrl = string.Empty,
                    PicCdnUrl = string.Empty
                };
                extraidea.PicList.Add(pic);
            }
            return extraidea;
        }
        #endregion

        #region 验证
        /// <summary>
        /// 验证数据（保存到数据库之前验证）
        /// </summary>
        /// <returns> 错误码 </returns>
        public static ErrorCode Validate(MSuperCrownidea supercrownidea, string[] domainUrls)
        {
            // Validate runs the activity, picture and link checks in that order and stops at the
            // first failure. Callers read ErrorDetail right after the call to get the names of the
            // fields that failed.
            List<string> errorDisplayName = new List<string>();
            // The shared detail is cleared here, so a successful run leaves it empty instead of
            // showing an earlier failure.
            errDetail = string.Empty;
            ErrorCode result;
            SuperCrownideaStyle style = supercrownidea.Style;
            bool hasActivity = false;
            List<MSuperCrownideaSubchain> activities = new List<MSuperCrownideaSubchain>();
            SetHasActivity(supercrownidea, style, ref hasActivity, ref activities);
            // With no activity 1 or activity 2 row for this style, both activity descriptions are
            // reported as missing together.
            if (!hasActivity)
            {
                errorDisplayName.Add("活动1描述");
                errorDisplayName.Add("活动2描述");
                errDetail = string.Join(",", errorDisplayName.ToArray());
                return ErrorCode.ParticularsHasNotActivityOne;
            }
            #region 三、验证（皇冠创意）模块(活动1、2)
            result = ValidateActivity(activities, domainUrls, style, ValidateActivityStyle.All);
            if (result != ErrorCode.Success)
            {
                return result;
            }
            #endregion

            #region 主图、活动1图和活动2图验证
            var pics = supercrownidea.PicList;
            // An ad with no pictures at all fails here before ValidatePics runs, so ValidatePics
            // only ever sees a non-empty list from this path.
            if (pics == null || pics.Count == 0)
            {
                return ErrorCode.ParticularsHasNotImgUrl;
            }
            result = ValidatePics(pics, domainUrls);
            if (result != ErrorCode.Success)
            {
                return result;
            }
            #endregion

            #region 四、验证（二级指定）(模块一)
            // Only mobile link rows are checked here; activity rows were already checked above.
            var subchains = supercrownidea.SubchainList.Where(r => MSuperCrownideaSubchain.IsMbSubchain(r.Rank)).ToList();
            if (subchains == null || subchains.Count == 0)
            {
                return ErrorCode.ParticularsCompleteChain95Chain97Chain99;
            }
            result = ValidateSubchain(subchains, domainUrls, style);
            if (result != ErrorCode.Success)
            {
                return result;
            }
            #endregion
            return ErrorCode.Success;
        }

        /// <summary>
        /// 取出活动1、活动2的二级指定，并判断是否含有活动
        /// </summary>
        /// <param name="supercrownidea"></param>
        /// <param name="style"></param>
        /// <param name="hasActivity"></param>
        /// <param name="activities"></param>
        private static void SetHasActivity(MSuperCrownidea supercrownidea, SuperCrownideaStyle style, ref bool hasActivity, ref List<MSuperCrownideaSubchain> activities)
        {
            if (supercrownidea.SubchainList != null)
            {
                // Which ranks count as activity 1 or activity 2 depends on the style, so the same
                // rows can count as an activity under one style and not under another.
                activities = supercrownidea.SubchainList.Where(r => MSuperCrownideaSubchain.IsMbActivity1(r.Rank, style) || MSuperCrownideaSubchain.IsMbActivity2(r.Rank, style)).ToList();
                if (activities != null && activities.Count > 0)
                {
                    hasActivity = true;
                }
            }
        }

        /// <summary>
        /// 验证活动
        /// </summary>
        /// <param name="subchains"></param>
        /// <param name="domainUrls"></param>
        /// <param name="style"></param>
        /// <param name="activityStyle"></param>
        /// <returns></returns>
        public static ErrorCode ValidateActivity(List<MSuperCrownideaSubchain> subchains, string[] domainUrls, SuperCrownideaStyle style, ValidateActivityStyle activityStyle)
        {
            // Each check below returns as soon as it adds a name. That means the list is always
            // empty when the next check starts, and each error's detail lists only its own fields.
            List<string> errorDisplayName = new List<string>();
            subchains.ForEach(r =>
            {
                if (MSuperCrownideaSubchain.IsMbActivityDes(r.Rank))
                {
                    if (string.IsNullOrEmpty(r.Name))
                    {
                        errorDisplayName.Add(MSuperCrownideaSubchain.GetRankDes(r.Rank) + " 名称");
                    }
                    if (string.IsNullOrEmpty(r.Url))
                    {
                        errorDisplayName.Add(MSuperCrownideaSubchain.GetRankDes(r.Rank) + " url");
                    }
                }
            });
            if (errorDisplayName.Count > 0)
            {
                errDetail = string.Join(",", errorDisplayName.ToArray());
                return ErrorCode.ParticularsHasNotActivityRow24;
            }

            // Lengths are counted in Encoding.Default bytes, not characters. On a double-byte
            // system code page a Chinese character counts as 2, so 6 Chinese characters give
            // exactly 12 bytes, while "abc" gives 3.
            subchains.ForEach(r =>
            {
                if (MSuperCrownideaSubchain.IsMbActivityDes(r.Rank)
                    && Encoding.Default.GetBytes(r.Name).Length < 12)
                {
                    errorDisplayName.Add(MSuperCrownideaSubchain.GetRankDes(r.Rank) + " 描述");
                }
            });
            if (errorDisplayName.Count > 0)
            {
                errDetail = string.Join(",", errorDisplayName.ToArray());
                return ErrorCode.ParticularsActivityRow24IsTooLowSixBytes;
            }

            // Only the double-click style has an upper limit of 30 bytes on activity descriptions.
            if (style == SuperCrownideaStyle.双击推广)
            {
                subchains.ForEach(r =>
                {
                    if (MSuperCrownideaSubchain.IsMbActivityDes(r.Rank)
                        && Encoding.Default.GetBytes(r.Name).Length > 30)
                    {
                        errorDisplayName.Add(MSuperCrownideaSubchain.GetRankDes(r.Rank) + " 描述");
                    }
                });
                if (errorDisplayName.Count > 0)
                {
                    errDetail = string.Join(",", errorDisplayName.ToArray());
                    return ErrorCode.ParticularsActivityRow24IsTooHigh60Bytes;
                }
            }

            // Activity names are compared without case, so "Sale" and "sale" count as repeated. If
            // neither rank is present, both names stay empty and also match.
            if (activityStyle == ValidateActivityStyle.All)
            {
                string actName1 = string.Empty;
                string actName2 = string.Empty;
                subchains.ForEach(r =>
                {
                    if (r.Rank == SupercrownideaSubchainRank.tymarowone)
                    {
                        actName1 = r.Name.ToLower();
                        return;
                    }
                    if (r.Rank == SupercrownideaSubchainRank.tymarowtwo)
                    {
                        actName2 = r.Name.ToLower();
                        return;
                    }
                });
                if (actName1 == actName2)
                {
                    // The name list is empty at this point, so this error carries an empty detail.
                    errDetail = string.Join(",", errorDisplayName.ToArray());
                    return ErrorCode.Activity1AndActivity2Repeat;
                }
            }

            // The same error code is used for a missing activity link and a missing description
            // link. Only the suffix in the detail tells them apart.
            subchains.ForEach(r =>
            {
                if (MSuperCrownideaSubchain.IsMbActivity2(r.Rank, style) || MSuperCrownideaSubchain.IsMbActivity1(r.Rank, style))
                {
                    if (string.IsNullOrEmpty(r.Url))
                    {
                        errorDisplayName.Add(MSuperCrownideaSubchain.GetRankDes(r.Rank) + " 描述");
                    }
                }
            });
            if (errorDisplayName.Count > 0)
            {
                errDetail = string.Join(",", errorDisplayName.ToArray());
                return ErrorCode.ParticularsActivity1AndActivity2UrlNull;
            }
            subchains.ForEach(r =>
            {
                if (MSuperCrownideaSubchain.IsMbActivityDes(r.Rank)
                    && string.IsNullOrEmpty(r.Url))
                {
                    errorDisplayName.Add(MSuperCrownideaSubchain.GetRankDes(r.Rank) + " Url");
                }
            });
            if (errorDisplayName.Count > 0)
            {
                errDetail = string.Join(",", errorDisplayName.ToArray());
                return ErrorCode.ParticularsActivity1AndActivity2UrlNull;
            }
            subchains.ForEach(r =>
            {
                if (MSuperCrownideaSubchain.IsMbActivityDes(r.Rank)
                    && !BCommon.ValidDomainUrls(r.Url, true))
                {
                    errorDisplayName.Add(MSuperCrownideaSubchain.GetRankDes(r.Rank) + " url");
                }
            });
            if (errorDisplayName.Count > 0)
            {
                errDetail = string.Join(",", errorDisplayName.ToArray());
                return ErrorCode.ParticularsActivity1AndActivity2UrlError;
            }
            // The checks for the links inside each activity apply only to the double-click style.
            // The single-click style skips straight to success.
            if (style == SuperCrownideaStyle.双击推广)
            {
                subchains.ForEach(r =>
                {
                    if (MSuperCrownideaSubchain.IsMbActivitySubchain(r.Rank))
                    {
                        if (string.IsNullOrEmpty(r.Name))
                        {
                            errorDisplayName.Add(MSuperCrownideaSubchain.GetRankDes(r.Rank) + " Name");
                        }
                        if (string.IsNullOrEmpty(r.Url))
                        {
                            errorDisplayName.Add(MSuperCrownideaSubchain.GetRankDes(r.Rank) + " Url");
                        }
                    }
                });
                if (errorDisplayName.Count > 0)
                {
                    errDetail = string.Join(",", errorDisplayName.ToArray());
                    return ErrorCode.ParticularsChainRow3And4IsNull;
                }
                subchains.ForEach(r =>
                {
                    // Each activity link name must be between 4 and 8 bytes. Under a double-byte
                    // code page, that is 2 to 4 Chinese characters.
                    if (MSuperCrownideaSubchain.IsMbActivitySubchain(r.Rank)
                                 && Encoding.Default.GetBytes(r.Name).Length < 4)
                    {
                        errorDisplayName.Add(MSuperCrownideaSubchain.GetRankDes(r.Rank));
                    }
                });
                if (errorDisplayName.Count > 0)
                {
                    errDetail = string.Join(",", errorDisplayName.ToArray());
                    return ErrorCode.ParticularsChainIsTooLowTwoBytes;
                }
                subchains.ForEach(r =>
                {
                    if (MSuperCrownideaSubchain.IsMbActivitySubchain(r.Rank)
                                 && Encoding.Default.GetBytes(r.Name).Length > 8)
                    {
                        errorDisplayName.Add(MSuperCrownideaSubchain.GetRankDes(r.Rank));
                    }
                });
                if (errorDisplayName.Count > 0)
                {
                    errDetail = string.Join(",", errorDisplayName.ToArray());
                    return ErrorCode.ParticularsActivityChainIsTooHighEightBytes;
                }

                // An activity needs at least 3 different link names within that activity, compared
                // without case. Each empty name counts once on its own. For example, names "A",
                // "a" and "B" give 2 and fail, while "A", "B" and an empty name give 3 and pass.
                if (activityStyle == ValidateActivityStyle.Activity1 || activityStyle == ValidateActivityStyle.All)
                {
                    if ((subchains.Where(r => MSuperCrownideaSubchain.IsMbActivity1Subchain(r.Rank))
                                     .Select(m => m.Name == null ? "" : m.Name.ToLower()).Where(name => !string.IsNullOrEmpty(name))
                                     .Distinct().Count() + subchains.Where(r => MSuperCrownideaSubchain.IsMbActivity1Subchain(r.Rank) && string.IsNullOrEmpty(r.Name)).Count()) < 3)
                    {
                        return ErrorCode.ParticularsActivity1ChainIsLowThree;
                    }
                }

                if (activityStyle == ValidateActivityStyle.Activity2 || activityStyle == ValidateActivityStyle.All)
                {
                    if ((subchains.Where(r => MSuperCrownideaSubchain.IsMbActivity2Subchain(r.Rank))
                                     .Select(m => m.Name == null ? "" : m.Name.ToLower()).Where(name => !string.IsNullOrEmpty(name))
                                     .Distinct().Count() + subchains.Where(r => MSuperCrownideaSubchain.IsMbActivity2Subchain(r.Rank) && string.IsNullOrEmpty(r.Name)).Count()) < 3)
                    {
                        return ErrorCode.ParticularsActivity2ChainIsLowThree;
                    }
                }

                // The URL format check runs over all mobile link rows passed in, not just the
                // activity link rows.
                subchains.ForEach(r =>
                {
                    if (MSuperCrownideaSubchain.IsMbSubchain(r.Rank)
                        && !BCommon.ValidDomainUrls(r.Url, true))
                    {
                        errorDisplayName.Add(MSuperCrownideaSubchain.GetRankDes(r.Rank) + " url");
                    }
                });
                if (errorDisplayName.Count > 0)
                {
                    errDetail = string.Join(",", errorDisplayName.ToArray());
                    return ErrorCode.ParticularsActivityChainUrlIsInvalidFormat;
                }
            }
            return ErrorCode.Success;
        }

        /// <summary>
        /// 验证二级指定（模块一中的）
        /// </summary>
        /// <param name="subchains"></param>
        /// <param name="domainUrls"></param>
        /// <param name="style"></param>
        /// <returns></returns>
        public static ErrorCode ValidateSubchain(List<MSuperCrownideaSubchain> subchains, string[] domainUrls, SuperCrownideaStyle style)
        {
            List<string> errorDiaplayName = new List<string>();
            // This stays true when no row-four entry is present, so the stricter 8-byte limit
            // applies by default.
            bool has4Subchain = true;

            subchains.ForEach(r =>
            {
                // In the single-click style, the row-four link is optional. Its name and URL must
                // be both empty or both filled, and only the empty side is reported.
                if (style == SuperCrownideaStyle.单击推广 && r.Rank == SupercrownideaSubchainRank.tymsrowfour)
                {
                    has4Subchain = !string.IsNullOrEmpty(r.Name);
                    if (string.IsNullOrEmpty(r.Name) != string.IsNullOrEmpty(r.Url))
                    {
                        if (string.IsNullOrEmpty(r.Name))
                        {
                            errorDiaplayName.Add(MSuperCrownideaSubchain.GetRankDes(r.Rank) + " 名称");
                        }
                        else
                        {
                            errorDiaplayName.Add(MSuperCrownideaSubchain.GetRankDes(r.Rank) + " url");
                        }
                    }
                }
                else if (MSuperCrownideaSubchain.IsMbSubchain(r.Rank))
                {
                    if (string.IsNullOrEmpty(r.Name))
                    {
                        errorDiaplayName.Add(MSuperCrownideaSubchain.GetRankDes(r.Rank) + " 名称");
                    }
                    if (string.IsNullOrEmpty(r.Url))
                    {
                        errorDiaplayName.Add(MSuperCrownideaSubchain.GetRankDes(r.Rank) + " url");
                    }
                }
            });

            if (errorDiaplayName.Count > 0)
            {
                errDetail = string.Join(",", errorDiaplayName.ToArray());
                return ErrorCode.ParticularsCompleteChain95Chain97Chain99;
            }

            subchains.ForEach(r =>
            {
                if (MSuperCrownideaSubchain.IsMbSubchain(r.Rank))
                {
                    // An empty optional row four skips the minimum length check. Every other row
                    // must have at least 4 bytes.
                    if (r.Rank != SupercrownideaSubchainRank.tymsrowfour || !string.IsNullOrEmpty(r.Name))
                    {
                        if (Encoding.Default.GetBytes(r.Name).Length < 4)
                        {
                            errorDiaplayName.Add(MSuperCrownideaSubchain.GetRankDes(r.Rank));
                        }
                    }
                }
            });
            if (errorDiaplayName.Count > 0)
            {
                errDetail = string.Join(",", errorDiaplayName.ToArray());
                return ErrorCode.ParticularsChainIsTooLowTwoBytes;
            }
            if (style == SuperCrownideaStyle.单击推广)
            {
                subchains.ForEach(r =>
                {
                    if (MSuperCrownideaSubchain.IsMbSubchain(r.Rank))
                    {
                        // When row four is filled in, every name is limited to 8 bytes. When it is
                        // left empty, the remaining names may use up to 12 bytes.
                        if (has4Subchain)
                        {
                            if (Encoding.Default.GetBytes(r.Name).Length > 8)
                            {
                                errorDiaplayName.Add(MSuperCrownideaSubchain.GetRankDes(r.Rank));
                            }
                        }
                        else
                        {
                            if (Encoding.Default.GetBytes(r.Name).Length > 12)
                            {
                                errorDiaplayName.Add(MSuperCrownideaSubchain.GetRankDes(r.Rank));
                            }
                        }
                    }
                });
                if (errorDiaplayName.Count > 0)
                {
                    errDetail = string.Join(",", errorDiaplayName.ToArray());
                    if (has4Subchain)
                    {
                        return ErrorCode.ParticularsChainIsTooHighEightBytes;
                    }
                    return ErrorCode.ParticularsChainIsTooHighTwelveBytes;
                }
            }
            else
            {
                subchains.ForEach(r =>
                {
                    if (MSuperCrownideaSubchain.IsMbSubchain(r.Rank)
                         && Encoding.Default.GetBytes(r.Name).Length > 8)
                    {
                        errorDiaplayName.Add(MSuperCrownideaSubchain.GetRankDes(r.Rank));
                    }
                });
                if (errorDiaplayName.Count > 0)
                {
                    errDetail = string.Join(",", errorDiaplayName.ToArray());
                    return ErrorCode.ParticularsChain99IsTooHighEightBytes;
                }
            }
            // At least 4 different names are needed, compared without case. Each empty name, which
            // can only be the optional row four, counts once.
            if ((subchains.Where(r => MSuperCrownideaSubchain.IsMbSubchain(r.Rank))
                                   .Select(m => m.Name == null ? "" : m.Name.ToLower()).Where(name => !string.IsNullOrEmpty(name))
                                   .Distinct().Count() + subchains.Where(r => MSuperCrownideaSubchain.IsMbSubchain(r.Rank) && string.IsNullOrEmpty(r.Name)).Count()) < 4)
            {
                return ErrorCode.ParticularsChainIsLowFour;
            }

            subchains.ForEach(r =>
            {
                // Empty URLs are skipped so that an empty optional row four does not fail the
                // format check.
                if (MSuperCrownideaSubchain.IsMbSubchain(r.Rank)
                      && !string.IsNullOrEmpty(r.Url)
                      && !BCommon.ValidDomainUrls(r.Url, true))
                {
                    errorDiaplayName.Add(MSuperCrownideaSubchain.GetRankDes(r.Rank));
                }
            });
            if (errorDiaplayName.Count > 0)
            {
                errDetail = string.Join(",", errorDiaplayName.ToArray());
                return ErrorCode.ParticularsChainUrlIsInvalidFormat;
            }
            return ErrorCode.Success;
        }

        /// <summary>
        /// 验证主图、活动1图和活动2图
        /// </summary>
        /// <param name="pics"></param>
        /// <param name="domainUrls"></param>
        /// <returns></returns>
        public static ErrorCode ValidatePics(List<MSuperCrownideaPic> pics, string[] domainUrls)
        {
            List<string> errorDisplayName = new List<string>();

            // Picture types are expected to be 0, 1 or 2, meaning the main image and the images
            // for activity 1 and activity 2. Any other PicType throws KeyNotFoundException when an
            // error name is looked up.
            Dictionary<int, string> picStrDic = new Dictionary<int, string>();
            picStrDic.Add(0, "主图图片");
            picStrDic.Add(1, "活动一图片");
            picStrDic.Add(2, "活动二图片");

            pics.ForEach(r =>
            {
                if (string.IsNullOrEmpty(r.Pic))
                {
                    errorDisplayName.Add(picStrDic[r.PicType]);
                }
            });
            if (errorDisplayName.Count > 0)
            {
                errDetail = string.Join(",", errorDisplayName.ToArray());
                return ErrorCode.ParticularsHasNotImg;
            }

            pics.ForEach(r =>
            {
                if (string.IsNullOrEmpty(r.PicUrl))
                {
                    errorDisplayName.Add(picStrDic[r.PicType] + "访问Url");
                }
            });
            if (errorDisplayName.Count > 0)
            {
                errDetail = string.Join(",", errorDisplayName.ToArray());
                return ErrorCode.ParticularsHasNotImgUrl;
            }

            // This check runs only once every picture has a non-empty URL, so the format check
            // never sees an empty value.
            pics.ForEach(r =>
            {
                if (!BCommon.ValidDomainUrls(r.PicUrl, true))
                {
                    errorDisplayName.Add(picStrDic[r.PicType] + "访问Url");
                }
            });
            if (errorDisplayName.Count > 0)
            {
                errDetail = string.Join(",", errorDisplayName.ToArray());
                return ErrorCode.ParticularsImageUrlIsInvalidFormat;
            }
            return ErrorCode.Success;
        }
        #endregion

        #region 验证错误详细信息
        /// <summary>
        /// This is one static field shared by all the validators. It holds the detail from the most
        /// recent validator that failed.
        /// </summary>
        private static string errDetail = string.Empty;
        /// <summary>
        /// 验证错误详细信息
        /// </summary>
        public static string ErrorDetail
        {
            get { return MobileSuperCrownideaValue.errDetail; }
        }
        #endregion

        #region 预览状态判断
        /// <summary>
        /// 预览状态判断
        /// </summary>
        /// <param name="mobileSupercrownidea"></param>
        public static void GetTag(MSuperCrownidea mobileSupercrownidea)
        {
            bool IsChanged;

            // Locally new and added ads keep their tag. Only ads that already exist online are
            // rechecked.
            if (mobileSupercrownidea.Tag != OnlineType.LocalNew && mobileSupercrownidea.Tag != OnlineType.Add)
            {
                IsChanged = false;
                // A pause change alone is enough to mark the ad as locally changed, and the other
                // checks are skipped.
                if (mobileSupercrownidea.PauseTag == ColumnState.HaveChange)
                {
                    mobileSupercrownidea.Tag = OnlineType.LocalChange;
                    IsChanged = true;
                    return;
                }
                mobileSupercrownidea.SubchainList.ForEach(r =>
                {
                    if (r.UrlTag == ColumnState.HaveChange
                        || r.NameTag == ColumnState.HaveChange)
                    {
                        mobileSupercrownidea.Tag = OnlineType.LocalChange;
                        IsChanged = true;
                        // This return only leaves the lambda, so scanning goes on; IsChanged
                        // records that a change was found.
                        return;
                    }
                });
                mobileSupercrownidea.PicList.ForEach(r =>
                {
                    if (r.PicUrlTag == ColumnState.HaveChange
                        || r.PicTag == ColumnState.HaveChange)
                    {
                        mobileSupercrownidea.Tag = OnlineType.LocalChange;
                        IsChanged = true;
                        return;
                    }
                });
                // If no column is marked as changed, the ad is set back to the frozen, unchanged
                // state.
                if (IsChanged)
                {
                    mobileSupercrownidea.Tag = OnlineType.LocalChange;
                    return;
                }
                mobileSupercrownidea.Tag = OnlineType.Freezed;
            }
        }

        /// <summary>
        /// 暂停备份时验证Tag状态
        /// </summary>
        /// <returns></returns>
        public static OnlineType ValidateTag(MSuperCrownidea superCrownIdea)
        {
            // Added and locally new ads return their own tag without comparing them to the backup
            // copy.
            if (CheckSuperCrownIdeaTag(superCrownIdea))
            {
                return superCrownIdea.Tag;
            }

            // Each field is compared with its backup taken at sync time, and the first difference
            // marks the ad as locally changed.
            if (superCrownIdea.Description != superCrownIdea.DescriptionBackup)
            {
                return OnlineType.LocalChange;
            }

            if (superCrownIdea.Pause != superCrownIdea.PauseBackup)
            {
                return OnlineType.LocalChange;
            }
            // A null or empty picture list is treated as unchanged. The link list, by contrast, is
            // read directly.
            if (superCrownIdea.PicList != null && superCrownIdea.PicList.Count > 0)
            {
                foreach (var item in superCrownIdea.PicList)
                {
                    if (item.Pic != item.PicBackup)
                    {
                        return OnlineType.LocalChange;
                    }
                    if (item.PicUrl != item.PicUrlBackup)
                    {
                        return OnlineType.LocalChange;
                    }
                }
            }
            foreach (var item in superCrownIdea.SubchainList)
            {
                if (item.Url != item.UrlBackup)
                {
                    return OnlineType.LocalChange;
                }
                if (item.Name != item.NameBackup)
                {
                    return OnlineType.LocalChange;
                }
            }
            return OnlineType.Freezed;
        }

        /// <summary>
        /// 验证当前类型状态
        /// </summary>
        /// <param name="superCrownIdea"></param>
        /// <returns></returns>
        private static bool CheckSuperCrownIdeaTag(MSuperCrownidea superCrownIdea)
        {
            if (superCrownIdea.Tag == RENNOTIA.Model.MelrorixEnum.OnlineType.Add
                || superCrownIdea.Tag == RENNOTIA.Model.MelrorixEnum.OnlineType.LocalNew)
            {
                return true;
            }
            return false;
        }
        #endregion

        #region 验证方式
        /// <summary>
        /// 验证方式
        /// </summary>
        public enum ValidateActivityStyle
        {
            /// <summary>
            /// 验证活动1和活动2
            /// </summary>
            All = 0,
            /// <summary>
            /// 验证活动1
            /// </summary>
            Activity1 = 1,
            /// <summary>
            /// 验证活动2
            /// </summary>
            Activity2 = 2
        }
        #endregion
    }
}
