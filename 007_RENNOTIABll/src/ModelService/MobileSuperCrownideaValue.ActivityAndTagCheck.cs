/*
 * Two private static helpers for the partial class, sharing no state. One takes the subchains
 * whose rank the subchain type classes as activity 1 or activity 2 for the given style, and flags
 * whether any were found. The other reports whether the idea's Tag marks it as added or locally
 * new.
 */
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
    public partial class MobileSuperCrownideaValue
    {
        #region string格式化

        #endregion
        #region 补全链接二级指定与推广图片

        #endregion
        #region 验证
            #region 三、验证（皇冠创意）模块(活动1、2)
            #endregion
            #region 主图、活动1图和活动2图验证
            #endregion
            #region 四、验证（二级指定）(模块一)
            #endregion


        /// <summary>
        /// 取出活动1、活动2的二级指定，并判断是否含有活动
        /// </summary>
        /// <param name="supercrownidea"></param>
        /// <param name="style"></param>
        /// <param name="hasActivity"></param>
        /// <param name="activities"></param>
        private static void SetHasActivity(MSuperCrownidea supercrownidea, SuperCrownideaStyle style, ref bool hasActivity, ref List<MSuperCrownideaSubchain> activities)
        {
            // A null SubchainList leaves both ref arguments as the caller passed them.
            if (supercrownidea.SubchainList != null)
            {
                // Rank checks are delegated to MSuperCrownideaSubchain for this style, and the
                // caller's list reference is replaced by the matches, kept in their original
                // order.
                activities = supercrownidea.SubchainList.Where(r => MSuperCrownideaSubchain.IsMbActivity1(r.Rank, style) || MSuperCrownideaSubchain.IsMbActivity2(r.Rank, style)).ToList();
                if (activities != null && activities.Count > 0)
                {
                    // The flag is only ever raised here and never cleared, so an empty result
                    // keeps whatever value the caller passed in.
                    hasActivity = true;
                }
            }
        }
        #endregion
        #region 验证错误详细信息

        #endregion
        #region 预览状态判断


        /// <summary>
        /// 验证当前类型状态
        /// </summary>
        /// <param name="superCrownIdea"></param>
        /// <returns></returns>
        private static bool CheckSuperCrownIdeaTag(MSuperCrownidea superCrownIdea)
        {
            // Only Add or LocalNew give true; every other Tag value falls through to false.
            if (superCrownIdea.Tag == RENNOTIA.Model.MelrorixEnum.OnlineType.Add
                || superCrownIdea.Tag == RENNOTIA.Model.MelrorixEnum.OnlineType.LocalNew)
            {
                return true;
            }
            return false;
        }
        #endregion
        #region 验证方式

        #endregion
    }
}
