/*
 * Restores the ideas picked by selectedUuids in the store keyed by aDbkey. Each idea tagged
 * deleted is removed, and its group is revalidated. Every other idea is reset to OnlineType.None.
 * The account tree nodes for all affected groups are then refreshed. The static fields hold the
 * text-replace, add-fix and advanced-URL settings and a lock object, shared by every instance of
 * the control. Small static predicates pick pictures by PicType and subchains by Rank, and key
 * selectors return an idea's Groupuuid.
 */
#region 引用
using System;
using System.Collections;
using System.Collections.Generic;
using System.Dynamic;
using System.Linq;
using System.Windows.Forms;
using RENNOTIA.Model;
using RENNOTIA.Bll;
using Melrorix.Present.ViewInterface;
using RENNOTIA.Common;
using Melrorix.Windows.MyControl;
using RENNOTIA.Model.SaveSetting;
using RENNOTIA.Model.MelrorixEnum;
using DW = System.Drawing;
using RENNOTIA.Log;
#endregion

namespace Melrorix.Windows.MyControl
{
    /// <summary>
    /// 移动-皇冠推广列表
    /// </summary>
    public partial class MyMobileSuperCrownidea : UserControl , IMobileSuperCrownideaListView , IMobileSuperCrownideaUpdateView
    {
        #region  定义变量
        /// <summary>
        /// 关键词替换参数（一级区分-都是DT的父推广）
        /// </summary>
        private static MTextReplace mobileSupercrownideaTextReplace = new MTextReplace(AdvancedEditMaterialType.MobileSuperCrownidea);
        /// <summary>
        /// 优化修改参数（一级区分-都是DT的父推广）
        /// </summary>
        private static MAddFix mobileSupercrownideaAddFix = new MAddFix(AdvancedEditMaterialType.MobileSuperCrownidea);
        /// <summary>
        /// 高级URL（一级区分-都是DT的父推广）
        /// </summary>
        private static MAdvanceUrl mobileSupercrownideaAdvanceUrl = new MAdvanceUrl(AdvancedEditMaterialType.MobileSuperCrownidea);
        /// <summary>
        /// 列表加载锁
        /// </summary>
        private static object tableLoadingLock = "MyMobileSuperCrownidea.tableLoadingLock";
        #endregion
        #region 内部方法
        #region 恢复上次的删除(同一账户下的移动-皇冠推广不允许重名)
        /// <summary>
        /// 恢复上次的删除
        /// </summary>
        private void Recover()
        {
            List<MSuperCrownidea> needRecovers = new List<MSuperCrownidea>();
            List<string> keyUuids = new List<string>();
            List<string> valueUuids = new List<string>();
            // Loads the selected ideas, and grpUuids gathers the distinct group of every loaded
            // idea, whichever branch it takes, for the tree refresh at the end.
            IList<MSuperCrownidea> ideas = BMobileSuperCrownidea.GetExtraideaByIDs(aDbkey, selectedUuids);
            HashSet<string> grpUuids = new HashSet<string>();
            foreach (MSuperCrownidea idea in ideas) grpUuids.Add(idea.Groupuuid);
            List<string> needValidGroupuuids = new List<string>();
            #region 恢复上次的删除
            List<DeviceType> deviceTypes = new List<DeviceType>();
            foreach (var item in ideas)
            {
                // The switch compares Tag against the single combined Delete|PreDelete value, so
                // only an exact match takes the removal branch.
                switch (item.Tag)//判断是否已经删除
                {
                    // Deleted ideas are removed from the local store; any other tag is restored to None.
                    case (OnlineType.Delete | OnlineType.PreDelete)://已删除+预删除
                        valueUuids.Add(item.Extraideauuid);
                        needValidGroupuuids.Add(item.Groupuuid);
                        // deviceTypes keeps each device type once, however many deleted ideas
                        // share it.
                        if (!deviceTypes.Contains((DeviceType)item.DeviceType)) deviceTypes.Add((DeviceType)item.DeviceType);
                        // IsDeleteLoading is overwritten on every pass, so its final value follows
                        // the last idea. For example, ideas [deleted, restored] leave it false.
                        IsDeleteLoading = true;
                        break;
                    // PreDelete shares Delete's value in OnlineType, so the pre-delete tags reach the case
                    // above; the restore below is left for the other tags.
                    default://预删除
                        keyUuids.Add(item.Extraideauuid);
                        needRecovers.Add(item);
                        // The in-memory Tag is changed before UpdateStateByIDs writes the same
                        // state to the store.
                        item.Tag = OnlineType.None;//更新预设，以免立刻修复时状态不正常
                        // bindingDataKey is a shared static collection, so removals are made under
                        // its own lock.
                        lock (BMobileSuperCrownidea.bindingDataKey)
                        {
                            BMobileSuperCrownidea.bindingDataKey.Remove(item.Extraideauuid);//为了预设数据，以免立刻修复时状态不正常
                        }
                        IsDeleteLoading = false;
                        break;
                }
            }
            #endregion
            // IsRecovLoading is only ever set to true here, when at least one idea is being
            // removed; nothing in this method sets it back to false.
            if (valueUuids.Count > 0)
            {
                IsRecovLoading = true;
            }
            // The order is removal first, then the state update for restored ideas, then group
            // validation, then the tree refresh.
            BMobileSuperCrownidea.DeleteById(aDbkey, valueUuids.ToArray());
            BMobileSuperCrownidea.UpdateStateByIDs(aDbkey, needRecovers, OnlineType.None);
            // needValidGroupuuids holds one entry per deleted idea, so a group can appear more
            // than once.
            BMobileSuperCrownidea.DataValidation(aDbkey, needValidGroupuuids.ToArray());
            MyApplication.C_Account.NodesGroupUpdate(aDbkey, BUser.CurrentUser.Useruuid, new List<string>(grpUuids));
        }
        #endregion

        #region FormatMsInfomation
        /// <summary>
        /// 格式化图片
        /// </summary>
        /// <param name="p"></param>
        /// <returns></returns>
        private static bool FormatPic(MSuperCrownideaPic p)
        {
            // Picks pictures with PicType 0; the sibling predicates below pick types 1 and 2.
            return p.PicType == 0;
        }
        /// <summary>
        /// 格式化链接
        /// </summary>
        /// <param name="ch"></param>
        /// <returns></returns>
        private static bool FormatChain(MSuperCrownideaSubchain ch)
        {
            // Picks the subchain of rank MChainPath1; FormatactivityChain1 picks MChainText1
            // instead.
            return ch.Rank == SupercrownideaSubchainRank.MChainPath1;
        }

        /// <summary>
        /// 格式化图片
        /// </summary>
        /// <param name="p"></param>
        /// <returns></returns>
        private static bool FormatactivityPic1(MSuperCrownideaPic p)
        {
            return p.PicType == 1;
        }
        /// <summary>
        /// 格式化链接
        /// </summary>
        /// <param name="ch"></param>
        /// <returns></returns>
        private static bool FormatactivityChain1(MSuperCrownideaSubchain ch)
        {
            return ch.Rank == SupercrownideaSubchainRank.MChainText1;
        }

        /// <summary>
        /// 格式化图片
        /// </summary>
        /// <param name="p"></param>
        /// <returns></returns>
        private static bool FormatactivityPic2(MSuperCrownideaPic p)
        {
            return p.PicType == 2;
        }
        #endregion
        #region RelationShipOfCrownideaGroup
        /// <summary>
        /// 推广按照推广组分组
        /// </summary>
        /// <param name="r"></param>
        /// <returns></returns>
        private static string RelationShipOfCrownideaGroup(MSuperCrownidea r)
        {
            // Returns the idea's Groupuuid as a grouping key; RelationShip2OfCrownideaGroup
            // returns the same value.
            return r.Groupuuid;
        }
        /// <summary>
        /// 推广按照推广组分组
        /// </summary>
        /// <param name="r"></param>
        /// <returns></returns>
        private static string RelationShip2OfCrownideaGroup(MSuperCrownidea r)
        {
            return r.Groupuuid;
        }
        #endregion
        #endregion 内部方法
    }
}
