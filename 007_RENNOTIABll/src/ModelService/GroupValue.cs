/*
 * Makes a copy of an ad group with no negative keywords: the copy comes from Clone, gets GroupID 0
 * and a new UUID from the current database key, and both negative-word lists become a one-element
 * array holding an empty string.
 */
using RENNOTIA.Common;
using RENNOTIA.Model;
using RENNOTIA.Model.MelrorixEnum;
using Melrorix.Language;
using System;
using System.Reflection;

namespace RENNOTIA.Bll.ModelService
{
    /// <summary>
    /// 推广组的值服务类
    /// </summary>
    public partial class GroupValue
    {
        /// <summary>
        /// 复制，新生成的对象的值属性
        /// </summary>
        /// <param name="originGroup"></param>
        /// <param name="groupNew"></param>
        /// <returns></returns>
        public static void CopyWithNoNegativeWords(MGroup originGroup, ref MGroup groupNew)
        {
            groupNew = Clone(originGroup);
            groupNew.GroupID = 0;
            groupNew.Groupuuid = BGroup.NewUUID(BUser.CurrentDBKey);

            groupNew.NegativeWords = new string[] { "" }; //一级否定关键词
            // Each backup field refers to the same array as its live list, so the new group starts
            // with current and backup negative words equal.
            groupNew.NegativeWordsBackup = groupNew.NegativeWords;
            groupNew.ExactNegativeWords = new string[] { "" }; //二级否定关键词
            groupNew.ExactNegativeWordsBackup = groupNew.ExactNegativeWords;
        }
    }
}
