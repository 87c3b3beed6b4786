/*
 * A WinForms user control that serves as both the list view and the update view for mobile super
 * crown extended ideas. Its batch delete loads the selected ideas and splits them by tag: draft
 * and added ones are removed outright, while online and modified ones are marked deleted. It then
 * validates the draft ideas' groups and refreshes every affected group node. Small static helpers
 * build row keys and classify pictures by PicType and subchains by Rank.
 */
namespace Melrorix.Windows.MyControl
{
    using RENNOTIA.API.Melrorix;
    using RENNOTIA.Bll;
    using RENNOTIA.BizConstants;
    using RENNOTIA.Common;
    using RENNOTIA.Log;
    using RENNOTIA.Model;
    using RENNOTIA.Model.SaveSetting;
    using RENNOTIA.Model.MelrorixEnum;

    using Melrorix.Present.ViewInterface;

    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Windows.Forms;

    using TraceFramework;

    /// <summary>
    /// 超级皇冠创意管理控件
    /// </summary>
    public partial class MyMobileSuperCrownidea : UserControl, IMobileSuperCrownideaListView, IMobileSuperCrownideaUpdateView
    {
        /// <summary>
        /// 移动超级皇冠的扩展创意标识
        /// </summary>
        /// <param name="r">移动超级皇冠的扩展创意</param>
        /// <returns>扩展创意标识</returns>
        private static string GetSelectionKey(MSuperCrownidea r)
        {
            // The key is the numeric ExtraideaId as text, so two rows share a key only when they
            // share that id. GetExtraideaKey builds the same string.
            return r.ExtraideaId.ToString();
        }

        /// <summary>
        /// 移动超级皇冠的批量恢复、删除操作
        /// </summary>
        private void DelOrRecover()
        {
            // Holds the online or modified ideas whose state is flipped to deleted rather than
            // removed.
            List<MSuperCrownidea> Oldextraideas = new List<MSuperCrownidea>();

            // Gathers the uuids of the ideas that are marked deleted.
            List<string> aOpList = new List<string>();
            // Draft and added ideas never went online, so their uuids go to DeleteById for
            // outright removal.
            List<string> draftUuids = new List<string>();

            // Rows are loaded fresh by the selected uuids, so any uuid with no stored row simply
            // drops out.
            IList<MSuperCrownidea> ideaforupdate = BMobileSuperCrownidea.GetExtraideaByIDs(aDbkey, this.selectedUuids);
            // A set, so a group with several selected ideas is refreshed once. For example, ideas
            // in groups A, A and B yield two group uuids.
            HashSet<string> grpUuids = new HashSet<string>();
            foreach (var extraidea in ideaforupdate)
            {
                grpUuids.Add(extraidea.Groupuuid);
            }

            List<string> aUuids = new List<string>();
            List<DeviceType> otherDeviceTypes = new List<DeviceType>();

            // Tags other than the three handled (an idea already tagged deleted among them) leave a row
            // untouched, though its group is still refreshed below.
            foreach (MSuperCrownidea extraidea in ideaforupdate)
            {
                switch (extraidea.Tag)
                {
                    // 草稿状态
                    case OnlineType.Draft:
                    case OnlineType.Add:
                        draftUuids.Add(extraidea.Extraideauuid);
                        // Group uuids can repeat here, one per draft, and only these groups are
                        // passed to DataValidation.
                        aUuids.Add(extraidea.Groupuuid);
                        if (!otherDeviceTypes.Contains((DeviceType)extraidea.DeviceType))
                        {
                            otherDeviceTypes.Add((DeviceType)extraidea.DeviceType);
                        }

                        // Each matching row overwrites this flag, so IsDeleteLoading ends with the
                        // value set by the last draft or online row in loop order.
                        IsDeleteLoading = true;
                        break;

                    case OnlineType.Online:
                    case OnlineType.Modify:
                        aOpList.Add(extraidea.Extraideauuid);
                        Oldextraideas.Add(extraidea);
                        // The tag is changed on the loaded object before that object is passed to
                        // UpdateStateByIDs.
                        extraidea.Tag = OnlineType.Deleted;
                        // bindingDataKey is a shared static collection, so each removal is made
                        // while holding a lock on it.
                        lock (BMobileSuperCrownidea.bindingDataKey)
                        {
                            BMobileSuperCrownidea.bindingDataKey.Remove(extraidea.Extraideauuid);
                        }

                        IsDeleteLoading = false;
                        break;
                }
            }

            if (draftUuids.Count > 0)
            {
                // Set only when at least one draft is deleted; otherwise the flag keeps its
                // earlier value.
                IsRecovLoading = true;
            }

            // Both calls run even when their lists are empty.
            BMobileSuperCrownidea.DeleteById(aDbkey, draftUuids.ToArray());
            BMobileSuperCrownidea.UpdateStateByIDs(aDbkey, Oldextraideas, OnlineType.Deleted);

            // 做数据校验
            BMobileSuperCrownidea.DataValidation(aDbkey, aUuids.ToArray());
            // Every group touched, including groups of rows with unhandled tags, is refreshed for
            // the current user.
            MyApplication.C_Account.NodesGroupUpdate(aDbkey, BUser.CurrentUser.Useruuid, new List<string>(grpUuids));
        }

        /// <summary>
        /// 扩展创意的标识
        /// </summary>
        /// <param name="idea">皇冠创意</param>
        /// <returns>扩展创意标识</returns>
        private static string GetExtraideaKey(MSuperCrownidea idea)
        {
            return idea.ExtraideaId.ToString();
        }

        /// <summary>
        /// 是否主图片
        /// </summary>
        private static bool IsMainPic(MSuperCrownideaPic p)
        {
            // PicType is stored as an int, so the enum value is cast before comparing.
            return p.PicType == (int)SuperCrownideaPicType.Pic;
        }

        /// <summary>
        /// 是否活动1子链接
        /// </summary>
        private static bool IsActivity1Subchain(MSuperCrownideaSubchain ch)
        {
            // Subchains are matched on Rank, while pictures are matched on PicType.
            return ch.Rank == SupercrownideaSubchainRank.Activity1;
        }

        /// <summary>
        /// 是否活动1图片
        /// </summary>
        private static bool IsActivity1Pic(MSuperCrownideaPic p)
        {
            return p.PicType == (int)SuperCrownideaPicType.Activity1Pic;
        }

        /// <summary>
        /// 是否活动2子链接
        /// </summary>
        private static bool IsActivity2Subchain(MSuperCrownideaSubchain ch)
        {
            return ch.Rank == SupercrownideaSubchainRank.Activity2;
        }

        /// <summary>
        /// 是否活动2图片
        /// </summary>
        private static bool IsActivity2Pic(MSuperCrownideaPic p)
        {
            return p.PicType == (int)SuperCrownideaPicType.Activity2Pic;
        }

        /// <summary>
        /// 皇冠创意所属推广组标识
        /// </summary>
        private static string GetGroupuuid(MSuperCrownidea r)
        {
            return r.Groupuuid;
        }

        /// <summary>
        /// 更新用的推广组标识
        /// </summary>
        private static string GetUpdateGroupuuid(MSuperCrownidea r)
        {
            // Returns the same value as GetGroupuuid.
            return r.Groupuuid;
        }
    }
}
