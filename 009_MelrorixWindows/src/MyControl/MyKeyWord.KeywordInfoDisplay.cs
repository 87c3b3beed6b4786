/*
 * Holds nested helper types for the MyKeyWord keyword control. KeywordInfoDisplay carries one set
 * of raw keyword values plus per-field "different" flags. When more than one uuid is selected,
 * each Show method asks BKeyWord.IsHaveOtherValue about each chunk of ids in subLists and stops at
 * the first chunk that reports another value. It then writes either that value or the iDifferent
 * text into the owner's detail controls. GroupUpdateState and GroupRefreshState hold group uuids
 * for the account controller's NodesGroupUpdate, and MenuState holds menu flags that it applies to
 * menu items and buttons; every one of these objects needs owner set before its method runs.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using RENNOTIA.API.Melrorix;
using RENNOTIA.Bll;
using RENNOTIA.BizConstants;
using RENNOTIA.Common;
using RENNOTIA.Model;
using RENNOTIA.Model.SaveSetting;
using RENNOTIA.Model.MelrorixEnum;
using Melrorix.Present.ViewInterface;
using Melrorix.Windows;
using Melrorix.Windows.MyClass;

namespace Melrorix.Windows.MyControl
{
    public partial class MyKeyWord : UserControl, IKeywordListView
    {

        #region 类——更新值类
        /// <summary>
        /// Pairs a Hashtable of keyword IDs with the kind of field being changed and the new value;
        /// Value is an untyped object, so whoever reads it must cast it according to Type.
        /// </summary>
        public class UpdateValue
        {
            public Hashtable KeywordIDs { get; set; }
            public UpdateValue.EType Type { get; set; }
            public Object Value { get; set; }

            /// <summary>
            /// Ten field kinds, from CPC and the URL fields through price, pause, match type,
            /// group-price flag and color tag.
            /// </summary>
            public enum EType
            {
                Cpc,
                Url,
                MobileVisitUrl,
                AppInvokeUrl,
                AppPackage,
                Price,
                Pause,
                MatchType,
                IsGroupPrice,
                Color
            }
        }
        #endregion

        #region 类-列名类及设置修改列

        /// <summary>
        /// Static, so a single instance of each of these four editors is shared by every MyKeyWord
        /// control in the process, each built for the Keyword material type.
        /// </summary>
        private static MAddFix kwdAddFix = new MAddFix(AdvancedEditMaterialType.Keyword);

        private static MAdvancePrice kwdAdvancePrice = new MAdvancePrice(AdvancedEditMaterialType.Keyword);

        private static MAdvanceUrl kwdAdvanceUrl = new MAdvanceUrl(AdvancedEditMaterialType.Keyword);

        private static MTextReplace kwdTextReplace = new MTextReplace(AdvancedEditMaterialType.Keyword);
        #endregion

        #region 类——系统使用变量

        /// <summary>
        /// A parameterless void delegate, the same shape as the Show, UpdateGroups,
        /// UpdateGroupsAndRefresh and ApplyMenu methods below.
        /// </summary>
        private delegate void DisplayHandler();
        #endregion

        #region 类——控件更新
        /// <summary>
        /// Each Show method reads owner.SelectedUuids, owner.aDbkey and the owner's controls
        /// directly, so owner must be set before any of them is called.
        /// </summary>
        private sealed class KeywordInfoDisplay
        {
            /// <summary>
            /// The flags start false and are only ever set to true here; nothing in this class
            /// resets them, so a flag already true skips its database check and forces the
            /// iDifferent text.
            /// </summary>
            public bool iscpcDifferent = false;
            public bool ispriceDifferent = false;
            public bool isvisitDifferent = false;
            public bool ismobilevisitDifferent = false;
            public bool isstatusDifferent = false;
            public bool ispauseDifferent = false;
            public bool ismatchDifferent = false;
            public bool isqualityDifferent = false;
            /// <summary>
            /// Without initializers these two still default to false as fields.
            /// </summary>
            public bool ismbqualityDifferent;
            public bool isColorDifferent;
            /// <summary>
            /// Raw string values shown when the matching flag is false; matchType must hold an
            /// integer string for int.Parse, and colorValue goes through MyTools.MyToInt32.
            /// </summary>
            public string cpc = null;
            public string status = null;
            public string price = null;
            public string visiturl = null;
            public string mobilevisiturl = null;
            public string pause = null;
            public string matchType = null;
            public string cpcQuality = null;
            public string cpcMbQuality = null;
            public string colorValue = null;
            /// <summary>
            /// Used only by ShowPrice, and only when isgrpprice is true, to load the group whose
            /// MaxPrice is shown.
            /// </summary>
            public string groupuuid;
            public bool isgrpprice;
            /// <summary>
            /// Only OnlineType.TagOnline leaves the CPC box editable; any other tag makes it
            /// read-only.
            /// </summary>
            public OnlineType tag;
            /// <summary>
            /// Chunks of keyword ids passed one at a time to IsHaveOtherValue; it must be non-null
            /// whenever more than one uuid is selected, since the loops enumerate it.
            /// </summary>
            public List<List<int>> subLists = null;
            public MyKeyWord owner;
            /// <summary>
            /// Unlike the other fields, CPC gets no database comparison: any selection of two or
            /// more keywords sets iscpcDifferent, so iDifferent is shown even if every CPC is
            /// equal.
            /// </summary>
            public void ShowCpc()
            {
                if (owner.SelectedUuids.Count > 1)
                {
                    iscpcDifferent = true;
                }

                owner.textBox_cpc.Text = iscpcDifferent ? iDifferent : cpc;
                owner.textBox_cpc.ReadOnly = tag != OnlineType.TagOnline;
            }
            /// <summary>
            /// The price box is disabled for group-priced keywords, and Format is cleared before
            /// Text is assigned.
            /// </summary>
            public void ShowPrice()
            {
                owner.textBox_price.Format = "";
                owner.textBox_price.Enabled = !isgrpprice;
                if (owner.SelectedUuids.Count > 1)
                {
                    // Each chunk costs one query, and the loop exits at the first hit. For
                    // example, with subLists [[1,2],[3]] and a hit on [1,2], chunk [3] is never
                    // queried.
                    foreach (List<int> subList in this.subLists)
                    {
                        // This check lets a flag that was already true leave the loop before any
                        // query is made.
                        if (ispriceDifferent)
                        {
                            break;
                        }
                        else if (BKeyWord.IsHaveOtherValue(owner.aDbkey, "Price", price, subList))
                        {
                            ispriceDifferent = true;
                            break;
                        }
                    }
                }
                // For group pricing the group's MaxPrice is shown with two decimals in angle
                // brackets, e.g. 1.5 becomes "<1.50>". If GetGroupByID returns null, the box keeps
                // its previous text.
                if (isgrpprice)
                {
                    MGroup g = BGroup.GetGroupByID(owner.aDbkey, groupuuid);
                    if (g != null)
                    {
                        owner.textBox_price.Text = ispriceDifferent ? iDifferent : String.Format("<{0:f2}>", g.MaxPrice);
                    }
                }
                else
                {
                    owner.textBox_price.Text = ispriceDifferent ? iDifferent : price;
                }
            }
            /// <summary>
            /// Compares the "color" column across the selection and stores both a numeric tag and a
            /// display text on lbl_colorTag.
            /// </summary>
            public void ShowColor()
            {
                if (owner.SelectedUuids.Count > 1)
                {
                    foreach (List<int> subList in this.subLists)
                    {
                        if (isColorDifferent)
                        {
                            break;
                        }
                        else if (BKeyWord.IsHaveOtherValue(owner.aDbkey, "color", colorValue, subList))
                        {
                            isColorDifferent = true;
                            break;
                        }
                    }
                }

                // Tag is -1 for a mixed selection; otherwise it holds the integer color value,
                // which is also used to look up the description through BAccount.GetColorTag with
                // 1 as its second argument.
                owner.lbl_colorTag.Tag = isColorDifferent ? -1 : MyTools.MyToInt32(colorValue);
                owner.lbl_colorTag.Text = isColorDifferent ? iDifferent : BAccount.GetColorTag(owner.aDbkey, 1, MyTools.MyToInt32(colorValue)).tagValueDesc;

            }
            /// <summary>
            /// Same chunked check as price, on the "VisitUrl" column, with the result written to
            /// the destination URL box.
            /// </summary>
            public void ShowVisitUrl()
            {
                if (owner.SelectedUuids.Count > 1)
                {
                    foreach (List<int> subList in this.subLists)
                    {
                        if (isvisitDifferent)
                        {
                            break;
                        }
                        else if (BKeyWord.IsHaveOtherValue(owner.aDbkey, "VisitUrl", visiturl, subList))
                        {
                            isvisitDifferent = true;
                            break;
                        }
                    }
                }
                owner.textBox_destinationUrl.Text = isvisitDifferent ? iDifferent : visiturl;

            }
            /// <summary>
            /// Same chunked check on "MobileVisitUrl", with the result written to the mobile URL
            /// box.
            /// </summary>
            public void ShowMobileVisitUrl()
            {
                if (owner.SelectedUuids.Count > 1)
                {
                    foreach (List<int> subList in this.subLists)
                    {
                        if (ismobilevisitDifferent)
                        {
                            break;
                        }
                        else if (BKeyWord.IsHaveOtherValue(owner.aDbkey, "MobileVisitUrl", mobilevisiturl, subList))
                        {
                            ismobilevisitDifferent = true;
                            break;
                        }
                    }
                }
                owner.textBox_MobileVisitUrl.Text = ismobilevisitDifferent ? iDifferent : mobilevisiturl;
            }

            /// <summary>
            /// The status string is turned into display text by GetValue.StatusValue unless the
            /// selection is mixed.
            /// </summary>
            public void ShowStatus()
            {
                if (owner.SelectedUuids.Count > 1)
                {
                    foreach (List<int> subList in this.subLists)
                    {
                        if (isstatusDifferent)
                        {
                            break;
                        }
                        else if (BKeyWord.IsHaveOtherValue(owner.aDbkey, "Status", status, subList))
                        {
                            isstatusDifferent = true;
                            break;
                        }
                    }
                }
                owner.label_status.Text = isstatusDifferent ? iDifferent : RENNOTIA.Model.ModelService.GetValue.StatusValue(status);
            }
            /// <summary>
            /// The pause combo box is treated as having two normal items. The shared diffentItem is
            /// appended as a third when values differ and removed again when they don't.
            /// </summary>
            public void ShowPause()
            {
                if (owner.SelectedUuids.Count > 1)
                {
                    foreach (List<int> subList in this.subLists)
                    {
                        if (this.ispauseDifferent)
                        {
                            break;
                        }
                        else if (BKeyWord.IsHaveOtherValue(owner.aDbkey, "Pause", this.pause, subList))
                        {
                            this.ispauseDifferent = true;
                            break;
                        }
                    }
                }

                // Adding and removing items happens under owner.cbLock. The Count < 3 test keeps
                // the extra item from being added twice, and the == 3 test removes it only when
                // present.
                lock (owner.cbLock)
                {
                    if (this.ispauseDifferent && owner.comboBox_pause.Items.Count < 3)
                    {
                        owner.comboBox_pause.Items.Add(owner.diffentItem);
                    }
                    else if (!this.ispauseDifferent && owner.comboBox_pause.Items.Count == 3)
                    {
                        // The item to remove is found by comparing each MyItem's Text with
                        // iDifferent, and only the first match is removed.
                        for (int i = 0; i < owner.comboBox_pause.Items.Count; i++)
                        {
                            MyItem e = owner.comboBox_pause.Items[i] as MyItem;
                            if (e.Text == iDifferent)
                            {
                                owner.comboBox_pause.Items.RemoveAt(i);
                                break;
                            }
                        }
                    }
                }

                // Setting Text selects the matching entry: either the iDifferent item added above
                // or the label from PauseValue.
                owner.comboBox_pause.Text = this.ispauseDifferent ? iDifferent : RENNOTIA.Bll.ModelService.KeywordValue.PauseValue(this.pause);
            }
            /// <summary>
            /// Mirrors ShowPause, but the normal item count comes from owner.matchTypeCount, so the
            /// iDifferent item is present exactly when Count equals matchTypeCount + 1.
            /// </summary>
            public void ShowMatchType()
            {
                if (owner.SelectedUuids.Count > 1)
                {
                    foreach (List<int> subList in this.subLists)
                    {
                        if (this.ismatchDifferent)
                        {
                            break;
                        }
                        else if (BKeyWord.IsHaveOtherValue(owner.aDbkey, "MatchType", matchType, subList))
                        {
                            this.ismatchDifferent = true;
                            break;
                        }
                    }
                }
                lock (owner.cbLock)
                {
                    if (this.ismatchDifferent && owner.comboBox_matchType.Items.Count < owner.matchTypeCount + 1)
                    {
                        owner.comboBox_matchType.Items.Add(owner.diffentItem);
                    }
                    else if (!this.ismatchDifferent && owner.comboBox_matchType.Items.Count == owner.matchTypeCount + 1)
                    {
                        for (int i = 0; i < owner.comboBox_matchType.Items.Count; i++)
                        {
                            MyItem e = owner.comboBox_matchType.Items[i] as MyItem;
                            if (e.Text == iDifferent)
                            {
                                owner.comboBox_matchType.Items.RemoveAt(i);
                                break;
                            }
                        }
                    }
                }

                // Because of the conditional, int.Parse runs only when values are not mixed; a
                // non-integer matchType then throws before any text is set.
                owner.comboBox_matchType.Text = this.ismatchDifferent ? iDifferent : RENNOTIA.Bll.ModelService.KeywordValue.MatchTypeValue((MatchType)int.Parse(this.matchType));

            }
            /// <summary>
            /// Mixed quality shows the iDifferent label and hides the picture; otherwise the
            /// picture shows a quality image. Either visible element appears only when the current
            /// ad type is ADGROUP.
            /// </summary>
            public void ShowQuality()
            {
                if (owner.SelectedUuids.Count > 1)
                {
                    foreach (List<int> subList in this.subLists)
                    {
                        if (this.isqualityDifferent)
                        {
                            break;
                        }
                        else if (BKeyWord.IsHaveOtherValue(owner.aDbkey, "CpcQuality", this.cpcQuality, subList))
                        {
                            this.isqualityDifferent = true;
                            break;
                        }
                    }
                }
                var isAdGroup = BAccount.CurrentAdType == MelrorixAdTypes.ADGROUP;
                if (this.isqualityDifferent)
                {
                    owner.label_cpcQuality.Text = iDifferent;
                    owner.label_cpcQuality.Visible = isAdGroup;
                    owner.pbCpcQuality.Visible = false;
                }
                else
                {
                    owner.pbCpcQuality.Image = Melrorix.Windows.MyClass.Common.GetDetailQualityImage(this.cpcQuality);
                    owner.pbCpcQuality.Visible = isAdGroup;
                    owner.label_cpcQuality.Visible = false;
                }
            }
            /// <summary>
            /// Same as ShowQuality for the mobile quality column, except that the label or picture
            /// is made visible without any ad-type check.
            /// </summary>
            public void ShowMobileQuality()
            {
                if (owner.SelectedUuids.Count > 1)
                {
                    foreach (List<int> subList in this.subLists)
                    {
                        if (this.ismbqualityDifferent)
                        {
                            break;
                        }
                        else if (BKeyWord.IsHaveOtherValue(owner.aDbkey, "CpcMobileQuality", this.cpcMbQuality, subList))
                        {
                            this.ismbqualityDifferent = true;
                            break;
                        }
                    }
                }
                if (this.ismbqualityDifferent)
                {
                    owner.label_CpcMBQuality.Text = iDifferent;
                    owner.label_CpcMBQuality.Visible = true;
                    owner.pbCpcMBQuality.Visible = false;
                }
                else
                {
                    owner.pbCpcMBQuality.Image = Melrorix.Windows.MyClass.Common.GetDetailQualityImage(this.cpcMbQuality);
                    owner.pbCpcMBQuality.Visible = true;
                    owner.label_CpcMBQuality.Visible = false;
                }
            }
        }
        #endregion
        #region 类-控件操作
        /// <summary>
        /// Holds a set of group uuids, so each group appears once.
        /// </summary>
        private sealed class GroupUpdateState
        {
            public System.Collections.Generic.HashSet<string> groupUuidSet;
            public MyKeyWord owner;
            
            /// <summary>
            /// Passes a new List copy of the set, together with the current account's uuid, to
            /// NodesGroupUpdate.
            /// </summary>
            public void UpdateGroups()
            {
                MyApplication.C_Account.NodesGroupUpdate(owner.aDbkey, BAccount.CurrentAccount.Accountuuid, new List<string>(groupUuidSet));
            }
        }
        /// <summary>
        /// Holds a list of group uuids; unlike the set in GroupUpdateState, it can contain
        /// duplicates.
        /// </summary>
        private sealed class GroupRefreshState
        {
            public System.Collections.Generic.List<string> groupset;
            public MyKeyWord owner;

            /// <summary>
            /// The group nodes are updated first. Then the keyword detail controls, the button
            /// states and the tab error info are refreshed, in that order.
            /// </summary>
            public void UpdateGroupsAndRefresh()
            {
                MyApplication.C_Account.NodesGroupUpdate(owner.aDbkey, BAccount.CurrentAccount.Accountuuid, new List<string>(groupset));
                owner.SetKeyWordControlInfo();
                owner.UpdateButtonState();

                owner.UpdateTabErrorInfo();
            }
        }
        #endregion
        #region 界面——菜单设置

        /// <summary>
        /// Every flag defaults to false, so any menu item not explicitly enabled is hidden.
        /// </summary>
        private sealed class MenuState
        {
            public bool aDel = false;
            public bool aSelectAll = false;
            public bool aCopy = false;
            public bool aCut = false;
            public bool aRecover = false;
            public bool aExport = false;
            public bool aReport = false;
            public bool aUrlTrace = false;
            public bool aPaste = false;
            public MyKeyWord owner;
            
            /// <summary>
            /// The Add item is always shown. The select-all item is inverted: it is hidden when
            /// aSelectAll is true.
            /// </summary>
            public void ApplyMenu()
            {
                owner.TSMI_Add.Visible = true;
                owner.TSMI_All.Visible = !aSelectAll;
                owner.TSMI_Copy.Visible = aCopy;
                owner.TSMI_Cut.Visible = aCut;
                owner.TSMI_Paste.Visible = aPaste;
                owner.TSMI_Del.Visible = aDel;
                // aDel drives both the delete menu item and the delete button, and aRecover does
                // the same for restore.
                owner.button_delete.Enabled = aDel;
                owner.TSMI_Recover.Visible = aRecover;
                owner.button_restore.Enabled = aRecover;
                owner.TSMI_ExportALL.Visible = aExport;
                owner.TSMI_SearchReport.Visible = aReport;
                owner.TSMI_TraceUrl.Visible = aUrlTrace;
                // aUrlTrace is also stored on the owner's UrlTrace, alongside the trace-URL menu
                // item's visibility.
                owner.UrlTrace = aUrlTrace;
                // The error message panel is refreshed last, after every menu item and button has
                // been updated.
                owner.myErrorMessagecs_content.RefreshErrorMessage();
            }
        }
        #endregion
    }
}
