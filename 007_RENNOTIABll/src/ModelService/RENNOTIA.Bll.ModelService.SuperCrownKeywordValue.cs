/*
 * Static helpers for super crown keywords: a repeat-check tag built from keyword id and device
 * type, display text for the raise-price flag taken from AppSetting, and a device label.
 */
using RENNOTIA.Common;
using RENNOTIA.Model;
using RENNOTIA.Model.MelrorixEnum;
using Melrorix.Language;
using System;

namespace RENNOTIA.Bll.ModelService
{
    /// <summary>
    /// 超级皇冠关键词扩展方法
    /// </summary>
    public class SuperCrownKeywordValue
    {
        #region property
        /// <summary>
        /// 重复检查标记
        /// </summary>
        public static int GetKeywordRepeatTag(string keywordId, int devicetype)
        {
            // The pair becomes a string array, e.g. ("k1", 2) gives ["k1", "2"], so the same
            // keyword on another device gets its own tag.
            return MyTools.GetRepeatTag(new String[] { keywordId, devicetype.ToString() });
        }
        /// <summary>
        /// 是否需要调价
        /// </summary>
        public static string NeedRaisePrice(object value)
        {
            // Any value MyConvert.ToBool reads as false gets the false string; every other value
            // gets the true string.
            if (false == MyConvert.ToBool(value))
            {
                return AppSetting.SuperCrownKeywordNeedRaiseFalseString;
            }
            else
            {
                return AppSetting.SuperCrownKeywordNeedRaiseTrueString;
            }
        }
        /// <summary>
        /// 移动或者计算机
        /// </summary>
        public static String DeviceTypeStr(int deviceType)
        {
            // Only 2 maps to the mobile label; every other value, including 0 or negative numbers,
            // shows the computer label.
            switch (deviceType)
            {
                case 2: return "移动";
                default: return "计算机";
            }
        }
        #endregion

        public static ErrorCode Validate()
        {
            return ErrorCode.OK;
        }

    }
}
