/*
 * Carries one pending edit to a mobile crown idea. Type picks the pause state, an activity name,
 * URL or picture, or the main picture, and Value holds the new value untyped.
 */
using System;

namespace RENNOTIA.Model.Common
{
    public class MobilecrownideaUpdateValue
    {
        public EType Type { get; set; }
        public object Value { get; set; }
        public enum EType
        {
            /// <summary>
            /// 推广/暂停
            /// </summary>
            Pause,
            Activity1DesName,
            Activity2DesName,

            Activity1DesUrl,
            Activity2DesUrl,

            Activity1PicUrl,
            Activity2PicUrl,

            MainPicUrl
        }
    }
}
