/*
 * Helpers for a user control that lists mobile crown common keys. Static editors and picture-slot
 * predicates are shared by every instance. Small nested classes hold values captured by their
 * caller and later write them onto the owner's controls, reading the owner's selectedUuids at the
 * moment they run. The delete routine sorts the selected keys into drafts and published keys,
 * handles each group differently, and then refreshes every affected group through
 * NodesGroupUpdate.
 */
namespace Melrorix.Windows.MyControl
{
    using Melrorix.Present.ViewInterface;
    using RENNOTIA.API.Melrorix;
    using RENNOTIA.Bll;
    using RENNOTIA.Bll.ModelService;
    using RENNOTIA.BizConstants;
    using Melrorix.Language;
    using RENNOTIA.Log;
    using RENNOTIA.Model;
    using RENNOTIA.Model.SaveSetting;
    using RENNOTIA.Model.MelrorixEnum;
    using System;
    using System.Collections.Generic;
    using System.Windows.Forms;
    using log4net;
    using RENNOTIA.Common;
    using Melrorix.MyControl;

    public partial class MyMobileCrownCommonKeyword : UserControl, IMobileCrownCommonKeyListView
    {
        /// <summary>
        /// Static, so one lock object is shared by all instances of the control; the string literal
        /// is used only as a reference to lock on.
        /// </summary>
        private static object tableLoadingLock = "MyCrownCommonKeyword.tableLoadingLock";

        /// <summary>
        /// The text-replace, add-fix and advanced-URL editors are built once for the CrownCommonKey
        /// material type and shared across instances.
        /// </summary>
        private static MTextReplace crownCommonKeyTextReplace = new MTextReplace(AdvancedEditMaterialType.CrownCommonKey);

        private static MAddFix crownCommonKeyAddFix = new MAddFix(AdvancedEditMaterialType.CrownCommonKey);

        private static MAdvanceUrl crownCommonKeyAdvanceUrl = new MAdvanceUrl(AdvancedEditMaterialType.CrownCommonKey);

        /// <summary>
        /// Each predicate matches a picture by its slot type, so a key's PicList can be searched
        /// for its Pic1, Pic2 or Pic3 entry.
        /// </summary>
        private static bool IsPic1(MCrownCommonKeyPic p)
        {
            return (p.PicType == CrownCommonKeyPicType.Pic1);
        }

        private static bool IsPic2(MCrownCommonKeyPic p)
        {
            return (p.PicType == CrownCommonKeyPicType.Pic2);
        }

        private static bool IsPic3(MCrownCommonKeyPic p)
        {
            return (p.PicType == CrownCommonKeyPicType.Pic3);
        }

        /// <summary>
        /// The caller fills these fields, then calls the Show methods. isPauseDifferent means the
        /// selected keys disagree on their pause value, and pic1 to pic3 may be null when a slot
        /// has no picture.
        /// </summary>
        sealed class DetailRefresher
        {
            public bool isPauseDifferent;
            public string page1Pic;
            public string page2Pic;
            public string page3Pic;
            public bool pause;
            public MCrownCommonKeyPic pic1;
            public MCrownCommonKeyPic pic2;
            public MCrownCommonKeyPic pic3;
            public MCrownCommonKey crownCommonKey;
            public MyMobileCrownCommonKeyword owner;

            public void ShowPic1()
            {
                // With several keys selected, no single image applies, so the label shows the
                // shared "different" text and deletion is hidden.
                if (this.owner.selectedUuids.Count > 1)
                {
                    this.owner.lbPic1.BackgroundImage = null;
                    this.owner.lbPic1.Text = this.owner.iDifferent;
                    this.owner.btDeletePic1.Visible = false;
                }
                else
                {
                    // With nothing selected, the previous image is left in place; only the text is
                    // cleared.
                    if (this.owner.selectedUuids.Count == 1)
                    {
                        this.owner.lbPic1.BackgroundImage = MyPicUtils.GetImage(BAccount.GetLocalPath(this.page1Pic));
                    }
                    this.owner.lbPic1.Text = string.Empty;
                    // Shown only for exactly one selected key that has a non-empty PicList and a
                    // non-empty path in slot 1. Because && short-circuits, crownCommonKey is never
                    // read when the selection count is not 1, so it may be null then.
                    this.owner.btDeletePic1.Visible = ((this.owner.selectedUuids.Count == 1) && (this.crownCommonKey.PicList != null)) && ((this.crownCommonKey.PicList.Count > 0) && ((this.pic1 != null) && !string.IsNullOrEmpty(this.pic1.Pic)));
                }
            }

            /// <summary>
            /// Same logic as ShowPic1, applied to slot 2's label, delete button and picture.
            /// </summary>
            public void ShowPic2()
            {
                if (this.owner.selectedUuids.Count > 1)
                {
                    this.owner.lbPic2.BackgroundImage = null;
                    this.owner.lbPic2.Text = this.owner.iDifferent;
                    this.owner.btDeletePic2.Visible = false;
                }
                else
                {
                    if (this.owner.selectedUuids.Count == 1)
                    {
                        this.owner.lbPic2.BackgroundImage = MyPicUtils.GetImage(BAccount.GetLocalPath(this.page2Pic));
                    }
                    this.owner.lbPic2.Text = string.Empty;
                    this.owner.btDeletePic2.Visible = ((this.owner.selectedUuids.Count == 1) && (this.crownCommonKey.PicList != null)) && ((this.crownCommonKey.PicList.Count > 0) && ((this.pic2 != null) && !string.IsNullOrEmpty(this.pic2.Pic)));
                }
            }

            /// <summary>
            /// Same logic as ShowPic1, applied to slot 3.
            /// </summary>
            public void ShowPic3()
            {
                if (this.owner.selectedUuids.Count > 1)
                {
                    this.owner.lbPic3.BackgroundImage = null;
                    this.owner.lbPic3.Text = this.owner.iDifferent;
                    this.owner.btDeletePic3.Visible = false;
                }
                else
                {
                    if (this.owner.selectedUuids.Count == 1)
                    {
                        this.owner.lbPic3.BackgroundImage = MyPicUtils.GetImage(BAccount.GetLocalPath(this.page3Pic));
                    }
                    this.owner.lbPic3.Text = string.Empty;
                    this.owner.btDeletePic3.Visible = ((this.owner.selectedUuids.Count == 1) && (this.crownCommonKey.PicList != null)) && ((this.crownCommonKey.PicList.Count > 0) && ((this.pic3 != null) && !string.IsNullOrEmpty(this.pic3.Pic)));
                }
            }

            public void ShowPause()
            {
                int index;
                MyItem item;
                // The combo normally holds two pause choices. A third "different" entry is
                // appended only when values are mixed, and the Count < 3 check stops it being
                // added twice on repeated refreshes.
                if (this.isPauseDifferent && (this.owner.cbPause.Items.Count < 3))
                {
                    this.owner.cbPause.Items.Add(new MyItem { Value = null, Text = this.owner.iDifferent });
                }
                else if (!this.isPauseDifferent && (this.owner.cbPause.Items.Count == 3))
                {
                    for (index = 0; index < this.owner.cbPause.Items.Count; index++)
                    {
                        item = this.owner.cbPause.Items[index] as MyItem;
                        if (item.Text == this.owner.iDifferent)
                        {
                            this.owner.cbPause.Items.RemoveAt(index);
                            break;
                        }
                    }
                }
                // Shows either the "different" text or the text for the single shared pause value.
                MyControlDelegate.Control_Text(this.owner.cbPause, this.isPauseDifferent ? this.owner.iDifferent : ExtraideaValue.PauseStr(this.pause));
            }
        }

        sealed class ButtonStateUpdater
        {
            public bool aDel;
            public bool aRecover;
            public MyMobileCrownCommonKeyword owner;

            /// <summary>
            /// Delete and restore enablement come from flags the caller computed. Preview needs
            /// exactly one selected key, so it is disabled for zero or several.
            /// </summary>
            public void Apply()
            {
                this.owner.button_delete.Enabled = this.aDel;
                this.owner.button_restore.Enabled = this.aRecover;
                this.owner.btn_preview.Enabled = this.owner.selectedUuids.Count == 1;
                this.owner.myErrorMessagecs_content.RefreshErrorMessage();
            }
        }

        sealed class GroupUpdater
        {
            public HashSet<string> grpUuids;
            public MyMobileCrownCommonKeyword owner;

            public void Update()
            {
                // The group set is copied into a new list before being passed to NodesGroupUpdate.
                MyApplication.C_Account.NodesGroupUpdate(this.owner.aDbkey, BAccount.CurrentAccount.Accountuuid, new List<string>(this.grpUuids));
            }
        }

        /// <summary>
        /// Keys that were never published (Unknown or New) are deleted outright. Published keys
        /// (Online or EditedOnline) are only marked ToDelete and dropped from the shared binding
        /// cache. Keys with any other tag go into neither list, but their groups are still
        /// refreshed.
        /// </summary>
        private void DeleteSelectedKeys()
        {
            List<MCrownCommonKey> publishedKeys = new List<MCrownCommonKey>();
            List<string> publishedUuids = new List<string>();
            List<string> draftUuids = new List<string>();
            IList<MCrownCommonKey> extraideaByIDs = BMobileCrownCommonKey.GetExtraideaByIDs(this.aDbkey, this.selectedUuids);
            // The HashSet collapses duplicates, so each affected group is refreshed once even if
            // several of its keys were selected.
            HashSet<string> grpUuids = new HashSet<string>();
            foreach (MCrownCommonKey key in extraideaByIDs)
            {
                grpUuids.Add(key.Groupuuid);
            }
            List<string> draftGroupUuids = new List<string>();
            List<DeviceType> draftDeviceTypes = new List<DeviceType>();
            foreach (MCrownCommonKey fetchedKey in extraideaByIDs)
            {
                switch (fetchedKey.Tag)
                {
                    case OnlineType.Unknown:
                    case OnlineType.New:
                        draftUuids.Add(fetchedKey.Extraideauuid);
                        draftGroupUuids.Add(fetchedKey.Groupuuid);
                        // Device types are kept unique, but draftGroupUuids may repeat a group.
                        if (!draftDeviceTypes.Contains((DeviceType)fetchedKey.DeviceType))
                        {
                            draftDeviceTypes.Add((DeviceType)fetchedKey.DeviceType);
                        }
                        // IsDeleteLoading is overwritten for every key, so it ends up reflecting
                        // the last draft or published key in fetch order; for example, a New key
                        // followed by an Online key leaves it false.
                        this.IsDeleteLoading = true;
                        break;

                    case OnlineType.Online:
                    case OnlineType.EditedOnline:
                        publishedUuids.Add(fetchedKey.Extraideauuid);
                        publishedKeys.Add(fetchedKey);
                        fetchedKey.Tag = OnlineType.ToDelete;
                        // The binding cache is static and shared, so removal happens under its own
                        // lock.
                        lock (BMobileCrownCommonKey.bindingDataKey)
                        {
                            BMobileCrownCommonKey.bindingDataKey.Remove(fetchedKey.Extraideauuid);
                        }
                        this.IsDeleteLoading = false;
                        break;
                }
            }
            // IsRecovLoading is only ever set to true here, never reset.
            if (draftUuids.Count > 0)
            {
                this.IsRecovLoading = true;
            }
            // These calls run even when a list is empty, in which case an empty array or list is
            // passed. Drafts are deleted before validation runs on the groups they belonged to.
            BMobileCrownCommonKey.DeleteById(this.aDbkey, draftUuids.ToArray());
            BMobileCrownCommonKey.UpdateStateByIDs(this.aDbkey, publishedKeys, OnlineType.ToDelete);
            BMobileCrownCommonKey.DataValidation(this.aDbkey, draftGroupUuids.ToArray(), draftDeviceTypes.ToArray());
            MyApplication.C_Account.NodesGroupUpdate(this.aDbkey, BAccount.CurrentAccount.Accountuuid, new List<string>(grpUuids));
        }
    }
}
