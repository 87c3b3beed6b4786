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
    public class GroupValue
    {
        public static int GetGroupRepeatTag(string planuuid, string groupname)
        {
            return RENNOTIA.Common.MyTools.GetRepeatTag(planuuid, groupname);
        }

        /// <summary>
        /// 当前已选择的组的精确否定关键词状态描述
        /// </summary>
        /// <param name="exactNegativeWords"></param>
        /// <returns></returns>
        public static string ExactNegativeWordsStates(string[] exactNegativeWords)
        {
            // Null and zero-length arrays count as not set. Any array with at least one element
            // counts as set, even if that element is an empty string.
            if (exactNegativeWords == null ||exactNegativeWords.Length <= 0)
                return AppSetting.GroupExactNegativeWordsStatesNotSet;
            return AppSetting.GroupExactNegativeWordsStatesSet;
        }

        /// <summary>
        /// 验证推广组名称长度是否小于1或大于30
        /// </summary>
        /// <param name="groupName"></param>
        /// <returns></returns>
        public static bool ValidateGroupNameLengthError(string groupName)
        {
            // A name passes only when StrLength returns 1 to 30 inclusive, so 30 passes and 31
            // fails.
            return (MyValidata.StrLength(groupName) < 1 || MyValidata.StrLength(groupName) > 30);
        }

        /// <summary>
        /// 验证推广组的有效性
        /// </summary>
        /// <param name="group"></param>
        /// <returns></returns>
        public static ErrorCode Validate(MGroup group)
        {
            // Null or empty is caught first, so the length check never gets null and an empty name
            // gets the input prompt rather than the length error.
            if (string.IsNullOrEmpty(group.GroupName))
                return ErrorCode.PLEASE_INPUT_GROUP_NAME;
            else if (GroupValue.ValidateGroupNameLengthError(group.GroupName))
                return ErrorCode.GROUP_NAME_ERROR;
            // The bid must lie in (0, 999.99]: 0.01 and 999.99 pass, while 0 and 1000 fail.
            if (group.MaxPrice <= 0 || group.MaxPrice > 999.99)
                return ErrorCode.SETTING_GROUP_CPC_ERROR;

            return ErrorCode.ERROR_CODE_SUCCESS;
        }   
        /// <summary>
        /// 推广组本地状态的Tag获取
        /// </summary>
        /// <param name="group"></param>
        public static OnlineType ValidateTag(MGroup group)
        {
            // NEW and REMOVED pass through unchanged. For any other tag only the bid is compared
            // with its backup, so a change to the name, pause state or negative words alone still
            // gives NONE here.
            if (group.Tag == OnlineType.REMOVED || group.Tag == OnlineType.NEW)
            {
                return group.Tag;
            }
            //如果推广组不是删除或新建状态，则比较最高出价，确定修改状态
            if (group.MaxPrice != group.MaxPriceBackup)//最高出价
            {
                return OnlineType.MODIFY;
            }
            return OnlineType.NONE;
        }
        /// <summary>
        /// 当前推广组的状态显示字符串
        /// </summary>
        /// <param name="tag"></param>
        /// <param name="status"></param>
        /// <returns></returns>
        public static string StatusStr(OnlineType tag,int status)
        {
            // NEW wins over any status. Statuses other than 21, 22 and 23 give an empty string.
            if (OnlineType.NEW == tag)
                return AppSetting.LocalNew;
            switch (status)
            {
                case 21:
                    return AppSetting.Status21String;
                case 22:
                    return AppSetting.Status22String;
                case 23:
                    return AppSetting.Status23String;
                default:
                    return string.Empty;
            }
        }
        /// <summary>
        /// 最高出价，直接返回带标准小数位数的nnn.dd形式的字符串
        /// </summary>
        /// <param name="maxPrice"></param>
        /// <returns></returns>
        public static string MaxPriceStr(double maxPrice)
        {
            // Always two decimals, using the current culture's separator: 5 gives "5.00" and 0.5
            // gives "0.50".
            return maxPrice.ToString("0.00");
        }
        /// <summary>
        /// 推广组暂停状态
        /// </summary>
        /// <param name="pause"></param>
        /// <returns></returns>
        public static string PauseStr(bool pause)
        {
            if (!pause)
                return AppSetting.GroupPauseFalseString;
            return AppSetting.GroupPauseTrueString;
        }
        /// <summary>
        /// 推广组的Tag
        /// </summary>
        /// <param name="group"></param>
        /// <returns></returns>
        public static void GetTag(MGroup group)
        {
            // NEW is never overwritten and REMOVED is left as it is. Any other tag is recomputed
            // from the column tags, so a MODIFY drops back to NONE once no column is UPDATED.
            if (group.Tag != OnlineType.NEW)
            {
                if (group.Tag == OnlineType.REMOVED)
                {
                    return;
                }
                else if (group.GroupNameTag == ColumnState.UPDATED || group.MaxPriceTag == ColumnState.UPDATED ||
                    group.PauseTag == ColumnState.UPDATED || group.ExactNegativeWordsTag == ColumnState.UPDATED ||
                    group.NegativeWordsTag == ColumnState.UPDATED)
                {
                    group.Tag = OnlineType.MODIFY;
                    return;
                }
                group.Tag = OnlineType.NONE;
            }            
        }
        /// <summary>
        /// 深度拷贝推广组，仅生成对象
        /// </summary>
        /// <param name="originGroup"></param>
        /// <returns></returns>         
        public static MGroup Clone(MGroup originGroup)
        {
            // Copies only public properties that have a public setter. Everything else keeps the
            // value a new MGroup starts with.
            Type t = typeof(MGroup);
            PropertyInfo[] p = t.GetProperties();
            MGroup groupNew = new MGroup();
            foreach (PropertyInfo item in p)
            {
                if (null != item.GetSetMethod(false))
                    item.SetValue(groupNew, item.GetValue(originGroup, null), null);
            }
            return groupNew;
        }
        /// <summary>
        /// 剪切，克隆一个新的对象
        /// </summary>
        /// <param name="originGroup"></param> 
        /// <param name="groupNew"></param> 
        public static void Cut(MGroup originGroup, ref MGroup groupNew)
        {
            // The original is marked REMOVED before cloning, so if Tag is copied the clone also
            // starts as REMOVED until Paste sets it to NEW.
            originGroup.Tag = OnlineType.REMOVED;
            groupNew = GroupValue.Clone(originGroup);
        }
        /// <summary>
        /// 复制，新生成的对象的值属性
        /// </summary>
        /// <param name="originGroup"></param>
        /// <param name="groupNew"></param>
        /// <returns></returns>
        public static void CopyWithNoNegativeWords(MGroup originGroup, ref MGroup groupNew)
        {
            groupNew = Clone(originGroup);
            // A zero ID and a fresh uuid keep the copy from sharing identity with the original.
            groupNew.GroupID = 0;
            groupNew.Groupuuid = BGroup.NewUUID(BUser.CurrentDBKey);

            // Both word lists become a one-element array holding an empty string, and each backup
            // points at that same array. ExactNegativeWordsStates reports such an array as set,
            // because it checks only the length.
            groupNew.NegativeWords = new string[] { "" }; //一级否定关键词
            groupNew.NegativeWordsBackup = groupNew.NegativeWords;
            groupNew.ExactNegativeWords = new string[] { "" }; //二级否定关键词
            groupNew.ExactNegativeWordsBackup = groupNew.ExactNegativeWords;
        }
        /// <summary>
        /// 粘贴，对象的Tag置为新建
        /// </summary>
        /// <param name="groupNew"></param>
        public static void Paste(ref MGroup groupNew)
        {
            groupNew.Tag = OnlineType.NEW;
        }

        /// <summary>
        /// 删除，对象的Tag置为删除
        /// </summary>
        /// <param name="groupOld"></param>
        public static void Delete(ref MGroup groupOld)
        {
            groupOld.Tag = OnlineType.REMOVED;
        }
    }
}
