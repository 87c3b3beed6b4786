/*
 * Carries one pending edit to a mobile crown common keyword. Type names the field being changed,
 * and Value holds the new value as an untyped object, so the receiver must cast it to whatever
 * that field expects.
 */
using System;

namespace RENNOTIA.Model.Common
{
    public class MobileCrownCommonKeywordUpdateValue
    {
        public EType Type { get; set; }
        public object Value { get; set; }
        /// <summary>
        /// Members take implicit values from 0 in declaration order: Pause is 0, Page1Name 1,
        /// Page2Name 18, Page3Name 35 and Page1PicUrl 52. Inserting or reordering a member shifts
        /// every later number.
        /// </summary>
        public enum EType
        {
            /// <summary>
            /// 推广/暂停
            /// </summary>
            Pause,
            /// <summary>
            /// 页签1
            /// </summary>
            Page1Name,
            /// <summary>
            /// Within each page, the name comes first, then subchain names one to eight, then
            /// subchain URLs one to eight, so Page1Subchain1Name is 2 and Page1Subchain1Url is 10.
            /// </summary>
            Page1Subchain1Name,
            Page1Subchain2Name,
            Page1Subchain3Name,
            Page1Subchain4Name,
            Page1Subchain5Name,
            Page1Subchain6Name,
            Page1Subchain7Name,
            Page1Subchain8Name,
            Page1Subchain1Url,
            Page1Subchain2Url,
            Page1Subchain3Url,
            Page1Subchain4Url,
            Page1Subchain5Url,
            Page1Subchain6Url,
            Page1Subchain7Url,
            Page1Subchain8Url,
            /// <summary>
            /// 页签2
            /// </summary>
            Page2Name,
            Page2Subchain1Name,
            Page2Subchain2Name,
            Page2Subchain3Name,
            Page2Subchain4Name,
            Page2Subchain5Name,
            Page2Subchain6Name,
            Page2Subchain7Name,
            Page2Subchain8Name,
            Page2Subchain1Url,
            Page2Subchain2Url,
            Page2Subchain3Url,
            Page2Subchain4Url,
            Page2Subchain5Url,
            Page2Subchain6Url,
            Page2Subchain7Url,
            Page2Subchain8Url,
            /// <summary>
            /// 页签3
            /// </summary>
            Page3Name,
            Page3Subchain1Name,
            Page3Subchain2Name,
            Page3Subchain3Name,
            Page3Subchain4Name,
            Page3Subchain5Name,
            Page3Subchain6Name,
            Page3Subchain7Name,
            Page3Subchain8Name,
            Page3Subchain1Url,
            Page3Subchain2Url,
            Page3Subchain3Url,
            Page3Subchain4Url,
            Page3Subchain5Url,
            Page3Subchain6Url,
            Page3Subchain7Url,
            Page3Subchain8Url,

            /// <summary>
            /// The three picture URLs follow all page entries rather than sitting inside their
            /// page's block.
            /// </summary>
            Page1PicUrl,
            Page2PicUrl,
            Page3PicUrl
        }
    }
}
