/*
 * Maps super crown keyword fields to display text. A keyword id plus a device type become a repeat
 * tag from MyTools. A value converted by MyConvert.ToBool selects one of two configured strings,
 * and a device type becomes a label. Validate always returns Success.
 */
using MelrorixEnum = RENNOTIA.Model.MelrorixEnum;
using Melrorix.Language;
using RENNOTIA.Common;
using RENNOTIA.Model;

namespace RENNOTIA.Bll.ModelService
{
    public class SuperCrownKeywordValue
    {
        #region　方法
        public static int GetKeywordRepeatTag(string keywordId, int devicetype)
        {
            // The device type is part of the input, so the same keyword id on two device types
            // passes two different arrays to GetRepeatTag.
            return MyTools.GetRepeatTag(new string[] { keywordId, devicetype.ToString() });
        }

        public static string NeedRaisePrice(object value)
        {
            bool t = MyConvert.ToBool(value);
            if (t == false)
            {
                return AppSetting.SuperCrownKeywordNeedRaiseFalseString;
            }
            return AppSetting.SuperCrownKeywordNeedRaiseTrueString;
        }

        public static string DeviceTypeStr(int deviceType)
        {
            int t = deviceType;
            switch (t)
            {
                case (int)MelrorixEnum.SupercrownideaDeviceType.Mobile:
                     return "移动";
                default:
                     return "计算机";
            }
        }
        #endregion

        #region　校验
        public static MelrorixEnum.ErrorCode Validate()
        {
           return MelrorixEnum.ErrorCode.Success;
        }
        #endregion

    }

}
