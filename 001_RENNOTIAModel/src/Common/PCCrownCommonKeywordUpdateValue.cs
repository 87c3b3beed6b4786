/*
 * Carries one pending edit to a PC crown common keyword. Type names the field and Value holds the
 * new value untyped, so the receiver must cast it. The layout mirrors the mobile version, with
 * rows in place of pages and a single picture URL.
 */
using System;

namespace RENNOTIA.Model.Common
{
    public class PCCrownCommonKeywordUpdateValue
    {
        public EType Type { get; set; }
        public object Value { get; set; }
        /// <summary>
        /// Members take implicit values from 0: Pause is 0, Row1Name 1, Row2Name 18, Row3Name 35
        /// and PicUrl 52. Inserting or reordering a member changes every later number.
        /// </summary>
        public enum EType
        {
            //推广/暂停
            Pause,
            //第1行1列
            Row1Name,
            /// <summary>
            /// Each row lists its name, then subchain names one to eight, then subchain URLs one to
            /// eight, so Row1Subchain1Url is 10.
            /// </summary>
            Row1Subchain1Name,
            Row1Subchain2Name,
            Row1Subchain3Name,
            Row1Subchain4Name,
            Row1Subchain5Name,
            Row1Subchain6Name,
            Row1Subchain7Name,
            Row1Subchain8Name,
            Row1Subchain1Url,
            Row1Subchain2Url,
            Row1Subchain3Url,
            Row1Subchain4Url,
            Row1Subchain5Url,
            Row1Subchain6Url,
            Row1Subchain7Url,
            Row1Subchain8Url,
            //第2行1列
            Row2Name,
            Row2Subchain1Name,
            Row2Subchain2Name,
            Row2Subchain3Name,
            Row2Subchain4Name,
            Row2Subchain5Name,
            Row2Subchain6Name,
            Row2Subchain7Name,
            Row2Subchain8Name,
            Row2Subchain1Url,
            Row2Subchain2Url,
            Row2Subchain3Url,
            Row2Subchain4Url,
            Row2Subchain5Url,
            Row2Subchain6Url,
            Row2Subchain7Url,
            Row2Subchain8Url,
            //第3行1列
            Row3Name,
            Row3Subchain1Name,
            Row3Subchain2Name,
            Row3Subchain3Name,
            Row3Subchain4Name,
            Row3Subchain5Name,
            Row3Subchain6Name,
            Row3Subchain7Name,
            Row3Subchain8Name,
            Row3Subchain1Url,
            Row3Subchain2Url,
            Row3Subchain3Url,
            Row3Subchain4Url,
            Row3Subchain5Url,
            Row3Subchain6Url,
            Row3Subchain7Url,
            Row3Subchain8Url,

            /// <summary>
            /// Unlike the mobile keyword, which has one picture URL per page, the whole keyword has
            /// only this one picture URL.
            /// </summary>
            PicUrl
        }
    }
}
