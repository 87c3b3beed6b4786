/*
 * Deletes the selected creatives, choosing for each by its online tag between removing it from the
 * local store and marking it for deletion at upload. It loads the rows for selectedUuids, sorts
 * them in one pass, then calls the store in a fixed order and refreshes the account nodes of each
 * affected group. A second partial part holds static locks and hyperlink edit settings shared by
 * every instance.
 */
using Melrorix.Present.ViewInterface;
using RENNOTIA.Bll;
using RENNOTIA.Model;
using RENNOTIA.Model.MelrorixEnum;
using RENNOTIA.Model.SaveSetting;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Melrorix.Windows.MyControl
{
    public partial class MySuperCrownidea : UserControl, ISuperCrownideaListView, ISuperCrownideaUpdateView
    {
        /// <summary>
        /// Both selectors turn an idea's ExtraideaId into its string form.
        /// </summary>
        static string SelectExtraideaId(MSuperCrownidea idea) { return idea.ExtraideaId.ToString(); }
        static string SelectRowExtraideaId(MSuperCrownidea row) { return row.ExtraideaId.ToString(); }

        void CommitSelectedExtraideas()
        {
            var taggedIdeas = new List<MSuperCrownidea>();
            var taggedUuids = new List<string>();
            var newUuids = new List<string>();
            // Rows come from the store by selectedUuids, so their tags are the stored ones, not
            // what the grid shows.
            var selectedIdeas = BSuperCrownidea.GetExtraideaByIDs(this.aDbkey, this.selectedUuids);
            var groupUuids = new HashSet<string>();
            // The set keeps each group once, so a group with several selected rows is refreshed
            // once at the end.
            foreach (var idea in selectedIdeas) groupUuids.Add(idea.Groupuuid);
            var newIdeaGroupUuids = new List<string>();
            var deviceTypes = new List<DeviceType>();
            foreach (var idea in selectedIdeas)
            {
                var tag = idea.Tag;
                // Rows with any other tag, such as one already marked 删除, match no case and are
                // left unchanged, but their groups are still refreshed.
                switch (tag)
                {
                    // Creatives never uploaded are deleted locally; unchanged and edited ones are tagged
                    // 删除 for the upload (and 还原), as the other tabs' deletes do.
                    case OnlineType.新增:
                        newUuids.Add(idea.Extraideauuid);
                        newIdeaGroupUuids.Add(idea.Groupuuid);
                        if (!deviceTypes.Contains((DeviceType)idea.DeviceType)) deviceTypes.Add((DeviceType)idea.DeviceType);
                        // IsDeleteLoading keeps the value from the last matching row; for rows
                        // [新增, 修改] in that order it ends false.
                        this.IsDeleteLoading = true;
                        break;
                    case OnlineType.无变化:
                    case OnlineType.修改:
                        taggedUuids.Add(idea.Extraideauuid);
                        taggedIdeas.Add(idea);
                        // The tag is set on the in-memory object as well as through
                        // UpdateStateByIDs.
                        idea.Tag = OnlineType.删除;
                        // bindingDataKey is static and shared, so removals happen under its own
                        // lock.
                        lock (BSuperCrownidea.bindingDataKey)
                        {
                            BSuperCrownidea.bindingDataKey.Remove(idea.Extraideauuid);
                        }
                        this.IsDeleteLoading = false;
                        break;
                }
            }
            // New creatives are deleted before the others are tagged 删除 and the deleted ones' groups
            // re-validated, so validation only sees rows that still exist.
            BSuperCrownidea.DeleteById(this.aDbkey, newUuids.ToArray());
            BSuperCrownidea.UpdateStateByIDs(this.aDbkey, taggedIdeas, OnlineType.删除);
            BSuperCrownidea.DataValidation(aDbkey, newIdeaGroupUuids.ToArray());
            // The group refresh runs last, after the deletes, tags and validation have been
            // written.
            MyApplication.C_Account.NodesGroupUpdate(aDbkey, BUser.CurrentUser.Useruuid, new List<string>(groupUuids));
        }
    }
    public partial class MySuperCrownidea
    {
        /// <summary>
        /// Static lock objects are shared by every instance of the control.
        /// </summary>
        static object tableLoadingLock = "MyExtraidea.tableLoadingLock";
        static object reloadLock = "MySuperCrownidea.reloadLock";
        /// <summary>
        /// These hyperlink edit settings are static, so each instance reads and changes the same
        /// objects.
        /// </summary>
        static MTextReplace supercrownideaTextReplace = new MTextReplace(AdvancedEditMaterialType.超链接);
        static MAddFix supercrownideaAddFix = new MAddFix(AdvancedEditMaterialType.超链接);
        static MAdvanceUrl supercrownideaAdvanceUrl = new MAdvanceUrl(AdvancedEditMaterialType.超链接);
    }
}
