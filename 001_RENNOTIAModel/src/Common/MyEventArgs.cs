/*
 * Declares data carriers for events. Ten classes derive from EventArgs and give a handler the
 * affected account, plan, group or item, and the edit classes add a current/total progress pair.
 * The classes hold only auto-properties with no validation or defaults, so the code raising an
 * event must fill every field its handlers read. MyEventArgs stands apart because it is internal,
 * empty and not an EventArgs.
 */
using System;
using System.Collections.Generic;

namespace RENNOTIA.Model.Common
{
    class MyEventArgs
    {

        public MyEventArgs() { }

    }

    /// <summary>
    /// 核心账户组的编辑（删除/添加）进度
    /// </summary>
    public class MyGroupEditProgressArgs : EventArgs
    {
        public string AccountUuid { get; set; }
        public MPlan Plan { get; set; }
        public MGroup Group { get; set; }
        /// <summary>
        /// Progress is a plain pair with no checks. For 3 of 10, a handler computes 3 * 100 / 10 =
        /// 30 percent, and it must guard against a TotalProgress of 0 itself, since nothing here
        /// prevents one.
        /// </summary>
        public int CurrentProgress { get; set; }
        public int TotalProgress { get; set; }

    }

    /// <summary>
    /// 账户的诊断创意的编辑（删除/添加）进度
    /// </summary>
    public class MyIdeaEditProgressArgs : EventArgs
    {
        public string AccountUuid { get; set; }
        public MPlan Plan { get; set; }
        public MGroup Group { get; set; }
        /// <summary>
        /// Ideas are identified by a string uuid here, while the super crown keyword class
        /// identifies its item by a numeric id.
        /// </summary>
        public string IdeaUuid { get; set; }
        public int CurrentProgress { get; set; }
        public int TotalProgress { get; set; }
    }
    /// <summary>
    /// 账户的精选创意的编辑（删除/添加）进度
    /// </summary>
    public class MyExtraideaEditProgressArgs : EventArgs
    {
        public string AccountUuid { get; set; }
        public MPlan Plan { get; set; }
        public MGroup Group { get; set; }
        public string IdeaUuid { get; set; }
        public int CurrentProgress { get; set; }
        public int TotalProgress { get; set; }
    }

    /// <summary>
    /// 账户的皇冠通用词的编辑（删除/添加）进度
    /// </summary>
    public class MyCrownCommonKeyEditProgressArgs : EventArgs
    {
        public string AccountUuid { get; set; }
        public MPlan Plan { get; set; }
        public MGroup Group { get; set; }
        public string IdeaUuid { get; set; }
        public int CurrentProgress { get; set; }
        public int TotalProgress { get; set; }
    }
    
    /// <summary>
    /// 账户的皇冠推广的编辑（删除/添加）进度
    /// </summary>
    public class MySuperCrownkeywordEditProgressArgs : EventArgs
    {
        public string AccountUuid { get; set; }
        public MPlan Plan { get; set; }
        public MGroup Group { get; set; }

        public long KeywordId { get; set; }

        public int CurrentProgress { get; set; }
        public int TotalProgress { get; set; }
    }

    /// <summary>
    /// 某个单元被更新了
    /// </summary>
    public class MySingleGroupUpdateArgs : EventArgs
    {

       /// <summary>
       /// Property names differ across the update classes (UpdatedGroup here, UpdateGroup in the
       /// idea and keyword classes), so handlers must use each class's own names.
       /// </summary>
       public MPlan UpdatePlan { get; set; }
       public MGroup UpdatedGroup { get; set; }           
    }

    /// <summary>
    /// 某个创意被更新了
    /// </summary>
    public class MySingleIdeaUpdateArgs : EventArgs
    {
        public MPlan UpdatePlan { get; set; }
        public MGroup UpdateGroup { get; set; }
        public MIdea UpdatedIdea { get; set; }
    }

    /// <summary>
    /// 某个关键词被更新了
    /// </summary>
    public class MySingleKeywordUpdateArgs : EventArgs
    {
        public MPlan UpdatePlan { get; set; }
        public MGroup UpdateGroup { get; set; }
        public MKeyWord UpdateKeyword { get; set; }
    }

    /// <summary>
    /// 户计划被删除
    /// </summary>
    public class MyPlanDeleteArgs : EventArgs
    {
        public string Accountuuid { get; set; }
        /// <summary>
        /// Both lists stay null until the raiser assigns them, because auto-properties get no
        /// default, so a handler sees a null list and an empty list as different cases.
        /// </summary>
        public List<string> UpdatePlanuuids { get; set; }
        public List<string> DeletePlanuuids { get; set; }
    }


    #region 账户下载完成,所有核心账户都下载完后才下载完
    public class MyAccountDownloadArgs : EventArgs
    {
        /// <summary>
        /// 下载成功完成后的MUser类
        /// </summary>
        public MUser UpdateUser { get; set; }

    }
    #endregion

}
