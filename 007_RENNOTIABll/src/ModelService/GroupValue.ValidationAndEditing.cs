/*
 * Static helpers for ad groups: they validate a group before saving, derive its operation tag
 * (Online, Update, New, Delete), format status, price and pause values as display text, and copy
 * groups by reflection. Cut, Paste and Delete change only Tag, and Cut also clones. ValidateTag
 * and GetTag both leave New and Delete untouched, so the tags those editing calls set survive
 * later re-tagging.
 */
using System;
using RENNOTIA.Model;
using System.Reflection;
using RENNOTIA.Model.MelrorixEnum;
using Melrorix.Language;
using System.Text.RegularExpressions;

namespace RENNOTIA.Bll.ModelService
{
    public partial class GroupValue
    {
        /// <summary>
        /// 获取重复性分组标记
        /// </summary>
        /// <param name="planuuid"></param>
        /// <param name="groupname"></param>
        /// <returns></returns>
        public static int GetGroupRepeatTag(string planuuid, string groupname)
        {
            // Passes the plan uuid and group name to the shared repeat-tag helper; the idea
            // helpers call the same helper with their own fields.
            return RENNOTIA.Common.MyTools.GetRepeatTag(planuuid, groupname);
        }
        public static string ExactNegativeWordsStates(string[] exactNegativeWords)
        {
            // A null array and an empty array both count as not set; any element, even an empty
            // string, counts as set.
            if (exactNegativeWords == null || exactNegativeWords.Length == 0)
            {
                return AppSetting.GroupExactNegativeWordsStatesNotSet;
            }
            return Melrorix.Language.AppSetting.GroupExactNegativeWordsStatesSet;
        }
        /// <summary>
        /// 校验创意组长度错误
        /// </summary>
        /// <param name="groupName"></param>
        /// <returns></returns>
        public static bool ValidateGroupNameLengthError(string groupName)
        {
            // The error is raised when the StrLength measure is below 1 or above 30; 1 and 30
            // themselves pass.
            return RENNOTIA.Common.MyValidata.StrLength(groupName) < 1 || RENNOTIA.Common.MyValidata.StrLength(groupName) > 30;
        }
        public static ErrorCode Validate(RENNOTIA.Model.MGroup group)
        {
            // Checks run in a fixed order and only the first failure is reported, so a null name
            // never reaches the length check.
            if (string.IsNullOrEmpty(group.GroupName))
            {
                return ErrorCode.GROUP_NAME_IS_NULL;
            }
            else if (ValidateGroupNameLengthError(group.GroupName))
            {
                return ErrorCode.GROUP_NAME_LENGHT_IS_INVALID;
            }
            else if (group.MaxPrice <= 0 || group.MaxPrice > 999.99)
            {
                // Reached when MaxPrice lies outside (0, 999.99]: 0 and negatives fail, 0.01 and
                // 999.99 pass, 1000 fails.
                return ErrorCode.GROUP_MAXPRICE_IS_INVALID;
            }
            else if (!string.IsNullOrEmpty(group.DeepLink))
            {
                // The deep link may hold the landing-page placeholder at most once and may not be
                // the placeholder alone; an empty deep link skips both checks.
                string replaceChar = "{landingpage}";
                if (group.DeepLink == replaceChar)
                {
                    return ErrorCode.GROUP_LANDINGPAGE_IS_NOT_ALLOW;
                }
                if (new Regex(replaceChar).Matches(group.DeepLink).Count >= 2)
                {
                    return ErrorCode.GROUP_LANDINGPAGE_ERROR;
                }
            }
            return 0;
        }
        /// <summary>
        /// 分组的标签
        /// </summary>
        /// <param name="group"></param>
        /// <returns></returns>
        public static OnlineType ValidateTag(MGroup group)
        {
            // New and Delete are returned as they are; otherwise only a MaxPrice that differs from
            // MaxPriceBackup yields Update, so edits to other fields still give Online here.
            if (group.Tag == OnlineType.Delete || group.Tag == OnlineType.New)
            {
                return group.Tag;
            }
            else if (group.MaxPrice != group.MaxPriceBackup)
            {
                return OnlineType.Update;
            }
            else
            {
                return OnlineType.Online;
            }
        }

        /// <summary>
        /// Same rule as the MGroup overload, applied to the entity type.
        /// </summary>
        public static OnlineType ValidateTag(RENNOTIA.Model.Entity.Group group)
        {
            if (group.Tag == OnlineType.Delete || group.Tag == OnlineType.New)
            {
                return group.Tag;
            }
            else if (group.MaxPrice != group.MaxPriceBackup)
            {
                return OnlineType.Update;
            }
            else
            {
                return OnlineType.Online;
            }
        }
        public static string StatusStr(OnlineType tag, int status)
        {
            // A locally new group shows the new-item label whatever its status code.
            if (OnlineType.New == tag)
            {
                return AppSetting.LocalNew;
            }
            switch (status)
            {
                case 21:
                    return AppSetting.Status21String;
                case 22:
                    return AppSetting.Status22String;
                case 23:
                    return AppSetting.Status23String;
                // Status codes other than 21, 22 and 23 show as an empty string.
                default:
                    return string.Empty;
            }
        }
        public static string MaxPriceStr(double maxPrice)
        {
            // Always two decimals, e.g. 12.5 becomes 12.50; the decimal separator follows the
            // current culture.
            return maxPrice.ToString("0.00");
        }
        public static string PauseStr(bool pause)
        {
            if (!pause)
            {
                return AppSetting.GroupPauseFalseString;
            }
            return AppSetting.GroupPauseTrueString;
        }
        /// <summary>
        /// 根据新旧属性获得操作类型操作
        /// </summary>
        /// <param name="group"></param>
        public static void GetTag(MGroup group)
        {
            // New and Delete are left alone so pending additions and removals are not turned into
            // updates.
            if (group.Tag == OnlineType.New || group.Tag == OnlineType.Delete)
            {
                return;
            }

            // Any one of the six column flags marks the group Update; with none set the tag falls
            // back to Online, even if it was Update before.
            if (group.GroupNameTag == ColumnState.Update ||
                 group.MaxPriceTag == ColumnState.Update ||
                 group.PauseTag == ColumnState.Update ||
                 group.DeepLinkTag == ColumnState.Update ||
                 group.ExactNegativeWordsTag == ColumnState.Update ||
                 group.NegativeWordsTag == ColumnState.Update
                 )
            {
                group.Tag = OnlineType.Update;
            }
            else
            {
                group.Tag = OnlineType.Online;
            }

        }

        /// <summary>
        /// 复制分组
        /// </summary>
        /// <param name="originGroup"></param>
        /// <returns></returns>
        public static MGroup Clone(MGroup originGroup)
        {
            Type type = typeof(MGroup);
            // Only properties with a public setter are copied, and values are assigned as they
            // are, so reference-type values are shared with the original; anything without a
            // public setter keeps the default of a new MGroup.
            PropertyInfo[] properties = type.GetProperties();
            MGroup o = new MGroup();
            foreach (PropertyInfo p in properties)
            {
                if (null != p.GetSetMethod(false))
                {
                    p.SetValue(o, p.GetValue(originGroup, null), null);
                }
            }
            return o;
        }

        /// <summary>
        /// 剪切分组
        /// </summary>
        /// <param name="originGroup"></param>
        /// <returns></returns>
        public static void Cut(MGroup originGroup, ref MGroup groupNew)
        {
            // The original is tagged before cloning, so the returned copy also carries Delete
            // until Paste sets it to New.
            originGroup.Tag = OnlineType.Delete;
            groupNew = GroupValue.Clone(originGroup);
        }
        /// <summary>
        /// 粘贴分组
        /// </summary>
        /// <param name="groupNew"></param>
        public static void Paste(ref MGroup groupNew)
        {
            // Only the tag changes; the ref parameter is not reassigned.
            groupNew.Tag = OnlineType.New;
        }

        /// <summary>
        /// 删除分组
        /// </summary>
        /// <param name="groupOld"></param>
        public static void Delete(ref MGroup groupOld)
        {
            // Marks the group for removal; the object itself stays in place.
            groupOld.Tag = OnlineType.Delete;
        }
    }
}
