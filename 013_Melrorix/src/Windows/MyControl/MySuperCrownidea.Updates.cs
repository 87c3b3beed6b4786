/*
 * Edits and displays a grid of MSuperCrownidea records for the rows whose ids are in
 * selectedUuids: bulk changes to pause state, first picture URL and description, byte-length
 * limits on text boxes, sorting from header clicks, subchain tooltips and row loading as the grid
 * scrolls. Each bulk edit loads the selected records through BSuperCrownidea and sets the new
 * value. It marks the column Normal or IsModify against its backup field, re-validates, collects
 * the distinct group uuids and passes the list to UpdateSupercrownidea. That method saves under a
 * progress dialog, refreshes the group nodes and removes the selected ids from the shared
 * BSuperCrownidea.bindingDataKey dictionary, which the scroll handler refills.
 */
#region

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using RENNOTIA.BizConst.Validator.Businessvalidator;
using RENNOTIA.Bll;
using RENNOTIA.Bll.ModelService;
using RENNOTIA.BizConst.Constants;
using RENNOTIA.Model;
using RENNOTIA.Model.MelrorixEnum;
using Melrorix.MyControl;
using Melrorix.MyControl.MyControl;
using Melrorix.Present.ViewInterface;
using RENNOTIA.Log;
using RENNOTIA.Common;
using RENNOTIA.BizConst;

#endregion

namespace Melrorix.Windows.MyControl
{
    /// <summary>
    ///     超级通天塔控件类
    /// </summary>
    public partial class MySuperCrownidea : UserControl, ISuperCrownideaListView, ISuperCrownideaUpdateView
    {
        /// <summary>
        /// Sets Pause on every record that GetListPauseByIndex returns for the selected ids.
        /// PauseTag becomes Normal when the new value equals PauseBackup, so switching a record
        /// back to its saved state clears its modified mark.
        /// </summary>
        private void UpdatePause(bool pause)
        {
            IList<MSuperCrownidea> supercrownideas = BSuperCrownidea.GetListPauseByIndex(aDbkey, selectedUuids.ToArray(), pause);
            List<MSuperCrownidea> up = new List<MSuperCrownidea>();
            // Groups are gathered once each, so NodesGroupUpdate receives each affected group uuid
            // only one time even when many selected records share a group.
            HashSet<string> groupuuids = new HashSet<string>(); 
            foreach (MSuperCrownidea sup in supercrownideas)
            {
                sup.Pause = pause;
                sup.PauseTag = sup.Pause == sup.PauseBackup ? ColumnState.Normal : ColumnState.IsModify;
                sup.LocalState = SuperCrownideaValue.ValidatePC(sup, BAccount.CurrentAccount.domains);
                SuperCrownideaValue.GetTag(sup);
                up.Add(sup);
                if (!groupuuids.Contains(sup.Groupuuid))
                {
                    groupuuids.Add(sup.Groupuuid);
                }
            }
            UpdateSupercrownidea(up, new List<string>(groupuuids));
        }

        /// <summary>
        /// Derives the label name from the text box name: TrimStart with the characters 't' and 'b'
        /// strips any leading run of those letters, so "tbPicUrl" becomes "lbPicUrl". The search is
        /// recursive through all child controls, and the first match is cast to Label. Returns null
        /// when parent is null or nothing matches.
        /// </summary>
        private Label findLb(MyBaseTextBox tb, Control parent)
        {
            if (parent != null)
            {
                Control[] findItems = parent.Controls.Find("lb" + (tb.Name.TrimStart("tb".ToArray())), true);
                if (findItems != null && findItems.Length > 0)
                {
                    return (Label)findItems[0];
                }
            }
            return null;
        }

        /// <summary>
        /// Limits text by byte count for boxes whose names contain "Name" or "Description", and for
        /// "Url" boxes applies the URL helper with a 1024 limit. It writes the result back into the
        /// box and updates the matching label if one exists. Boxes with other names only get their
        /// caret restored.
        /// </summary>
        public void ShowLengthHint(MyBaseTextBox tb, Control parent)
        {
            // Assigning tb.Text moves the caret, so its position is saved here and put back at the
            // end.
            int enteredSelectionStart = tb.SelectionStart;
            Label lb = findLb(tb, parent);
            string text = tb.Text;
            if (tb.Name.IndexOf("Name") != -1 || tb.Name.IndexOf("Description") != -1)
            {
                text = MyConvert.ConvertCHTToCHS(CpcSuperChownValidator.changeSuperCrownChainName(text));
                // Length is measured in Encoding.Default bytes, not characters, so one character
                // can count as more than one unit toward MaxLength.
                byte[] sendBytes = Encoding.Default.GetBytes(text);
                int nWordsLength = sendBytes.Length;
                if (nWordsLength > tb.MaxLength)
                {
                    int deleteString = 0;
                    // Walks backward from the last character, subtracting each character's byte
                    // count until the total fits. Example: MaxLength 10 and six 2-byte characters
                    // (12 bytes): at i=5 the total drops to 10, deleteString is 5, and Remove
                    // keeps five characters, 10 bytes. If the loop never finds a fit, deleteString
                    // stays 0 and the box is emptied.
                    for (int i = text.Length - 1; i >= 0; i--)
                    {
                        byte[] char_bytes = Encoding.Default.GetBytes(text.Substring(i, 1));
                        nWordsLength = nWordsLength - char_bytes.Length;
                        if (nWordsLength <= tb.MaxLength)
                        {
                            deleteString = i;
                            break;
                        }
                    }
                    tb.Text = text.Remove(deleteString);
                }
                else
                {
                    tb.Text = text;
                }
                if (lb != null)
                {
                    // Shows the byte count of the final text against the limit, for example
                    // "10/10" after the truncation above.
                    lb.Text = string.Format("{0}/{1}", Encoding.Default.GetBytes(tb.Text).Length, tb.MaxLength);
                }

            }
            else if (tb.Name.IndexOf("Url") != -1)
            {
                text = CpcSuperChownValidator.changeSuperCrownChainUrl(text);
                // Text is passed by ref so the helper can replace it; its return value is used as
                // the label text.
                string label = MyTools.AddHttpHeaderByByteLength(ref text, 1024);
                tb.Text = text;
                if (lb != null)
                {
                    lb.Text = label;
                }
            }
            tb.SelectionStart = enteredSelectionStart;
        }


        /// <summary>
        ///     更新超级通天塔创意
        /// </summary>
        /// <param name="supercrownideas">创意列表</param>
        /// <param name="groupuuids">所属组的uuid列表</param>
        private void UpdateSupercrownidea(List<MSuperCrownidea> supercrownideas, List<string> groupuuids)
        {
            // An empty or null list returns at once: nothing is saved, no dialog opens, and button
            // and error state are left as they were.
            if (supercrownideas == null || supercrownideas.Count == 0)
            {
                return;
            }
            // Every record is validated again here, so LocalState and tags match the final values
            // no matter how the caller prepared them.
            foreach (MSuperCrownidea superidea in supercrownideas)
            {
                superidea.LocalState = ErrorCode.Pass;
                superidea.LocalState = SuperCrownideaValue.ValidatePC(superidea, BAccount.CurrentAccount.domains);
                SuperCrownideaValue.GetTag(superidea);
            }
            // The save runs inside the progress dialog's action. The grid work inside it goes
            // through Invoke, so any code added to this action must not touch controls directly.
            iShowStateProgress = new ShowStateProgress("数据更新中...", () =>
            {
                BSuperCrownidea.Update(aDbkey, supercrownideas);
                // The group uuids gathered by each caller are used here to refresh those groups'
                // nodes for the current account.
                MyApplication.C_Account.NodesGroupUpdate(aDbkey, BAccount.CurrentAccount.Accountuuid, groupuuids);

                Invoke(new MyControlDelegate.DisplayHandler(() =>
                    {
                        // Removes the entries for every id in selectedUuids from bindingDataKey,
                        // including records the caller skipped as unchanged, before the grid
                        // repaints. The removal runs under a lock on the dictionary.
                        lock (BSuperCrownidea.bindingDataKey)
                        {
                            foreach (string id in selectedUuids)
                            {
                                BSuperCrownidea.bindingDataKey.Remove(id);
                            }
                        }
                        myDGV_superCrownidea.Refresh();
                    }));
            });
            // ShowDialog is modal, so the button and tab updates below run only after the dialog
            // has closed.
            iShowStateProgress.ShowDialog();

            UpdateButtonState();
            UpdateTabErrorInfo();
        }

        /// <summary>
        /// A non-empty URL that starts with neither protocol constant gets the HTTP prefix, for
        /// example "a.com/x.jpg" becomes HTTP_URL_PROTOCOL + "a.com/x.jpg". Only the first picture
        /// of each record changes, and records with no pictures are skipped.
        /// </summary>
        private void UpdatePicUrl(string picUrl)
        {
            if (!string.IsNullOrEmpty(picUrl) &&
                !picUrl.StartsWith(CpcConstants.HTTP_URL_PROTOCOL) &&
                !picUrl.StartsWith(CpcConstants.HTTPS_URL_PROTOCOL))
            {
                picUrl = CpcConstants.HTTP_URL_PROTOCOL + picUrl;
            }
            IList<MSuperCrownidea> supercrownideas = BSuperCrownidea.GetExtraideaByIDs(aDbkey, selectedUuids);
            List<MSuperCrownidea> up = new List<MSuperCrownidea>();
            HashSet<string> groupuuids = new HashSet<string>(); 
            foreach (MSuperCrownidea superidea in supercrownideas)
            {
                if (superidea.PicList == null || superidea.PicList.Count == 0)
                {
                    continue;
                }
                // The comparison uses the prefixed URL before changeSuperCrownChainUrl is applied,
                // while the stored value is the converted one.
                if (superidea.PicList[0].PicUrl == picUrl)
                {
                    continue;
                }
                superidea.PicList[0].PicUrl = CpcSuperChownValidator.changeSuperCrownChainUrl(picUrl);
                // The tag uses MyTools.UrlEqual rather than plain string equality to decide
                // whether the URL differs from PicUrlBackup.
                superidea.PicList[0].PicUrlTag = MyTools.UrlEqual(superidea.PicList[0].PicUrl, superidea.PicList[0].PicUrlBackup) ? ColumnState.Normal : ColumnState.IsModify;
                superidea.LocalState = SuperCrownideaValue.ValidatePC(superidea, BAccount.CurrentAccount.domains);
                SuperCrownideaValue.GetTag(superidea);
                if (!groupuuids.Contains(superidea.Groupuuid))
                {
                    groupuuids.Add(superidea.Groupuuid);
                }
                up.Add(superidea);
            }
            UpdateSupercrownidea(up, new List<string>(groupuuids));
        }

        /// <summary>
        /// Sets the description on each selected record whose current value differs from the input.
        /// It stores the result of changeSuperCrownChainName and marks the tag against
        /// DescriptionBackup.
        /// </summary>
        private void UpdateDes(string Description)
        {
            IList<MSuperCrownidea> supercrownideas = BSuperCrownidea.GetExtraideaByIDs(aDbkey, selectedUuids);
            List<MSuperCrownidea> up = new List<MSuperCrownidea>();
            HashSet<string> groupuuids = new HashSet<string>(); 
            foreach (MSuperCrownidea superidea in supercrownideas)
            {
                if (superidea.Description == Description)
                {
                    continue;
                }
                superidea.Description = CpcSuperChownValidator.changeSuperCrownChainName(Description);
                superidea.DescriptionTag = superidea.DescriptionBackup == superidea.Description ? ColumnState.Normal : ColumnState.IsModify;
                superidea.LocalState = SuperCrownideaValue.ValidatePC(superidea, BAccount.CurrentAccount.domains);
                SuperCrownideaValue.GetTag(superidea);
                if (!groupuuids.Contains(superidea.Groupuuid))
                {
                    groupuuids.Add(superidea.Groupuuid);
                }
                up.Add(superidea);
            }
            UpdateSupercrownidea(up,new List<string>(groupuuids));
        }

        /// <summary>
        /// On leaving a text box, the trimmed, space-replaced value is compared with iDifferent.
        /// Only when they differ is the edit dispatched by box name and the edit area reset. An
        /// unnamed box with several rows selected returns early and skips recoverDispalyAfterEdit.
        /// </summary>
        private void textBox_Leave(object sender, EventArgs e)
        {
            TextBox text = sender as TextBox;
            if (string.IsNullOrEmpty(text.Name))
            {
                if (selectedUuids.Count > 1)
                    return;
            }
            TextBox texttablelist = (TextBox)sender;
            string writeVal = texttablelist.Text.Trim();
            writeVal = writeVal.ReplaceSpace();
            if (iDifferent != writeVal)
            {
                // Only tbPicUrl and tbDescription write data. For any other name, a changed value
                // still runs SetTableEditAreaAfterSelectChange.
                switch (text.Name)
                {
                    case ("tbPicUrl"):
                        UpdatePicUrl(writeVal);
                        break;
                    case ("tbDescription"):
                        UpdateDes(writeVal);
                        break;
                    default:
                        break;
                }
                SetTableEditAreaAfterSelectChange();
            }
            recoverDispalyAfterEdit();
        }

        public TabSearchListControl SearchControl
        {
            get
            {
                return tabSearchListControl1;
            }
        }

        public void ClearUi()
        {
            tabSearchListControl1.ClearUi();
        }

        /// <summary>
        /// Keeps bottomCollapsed1 in step with panel_info: hiding the panel sets Retract and
        /// showing it sets Expand.
        /// </summary>
        private void button_zoom_Click(object sender, EventArgs e)
        {
            if (panel_info.Visible)
            {
                panel_info.Visible = false;
                bottomCollapsed1.State = CollaspedState.Retract;
            }
            else
            {
                panel_info.Visible = true;
                bottomCollapsed1.State = CollaspedState.Expand;
            }
           
        }

        /// <summary>
        /// Clicking a new column starts ascending order, and clicking the same column again flips
        /// the direction. Example: Status, Status, Pause gives ASC, DESC, then ASC. sqlSorts is
        /// cleared first, so only the newly clicked column's sort applies.
        /// </summary>
        private void myDGV_superCrownidea_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (lastOrderColumnName != myDGV_superCrownidea.Columns[e.ColumnIndex].DataPropertyName)
            {
                tempOrder = Order.ASC;
            }
            else
            {
                tempOrder = tempOrder.Equals(Order.DESC) ? Order.ASC : Order.DESC;
            }
            lastOrderColumnName = myDGV_superCrownidea.Columns[e.ColumnIndex].DataPropertyName;
            sqlSorts.Clear();
            switch (myDGV_superCrownidea.Columns[e.ColumnIndex].DataPropertyName)
            {
                case ("Description"):
                    sqlSorts.Add(new SqlSort
                        {
                            ColumnName = ColumnName.ESuperCrownidea.Description.ToString(),
                            Order = tempOrder
                        });
                    break;
                case ("Status"):
                    sqlSorts.Add(new SqlSort
                    {
                        ColumnName = ColumnName.ESuperCrownidea.Status.ToString(),
                        Order = tempOrder
                    });
                    break;
                case ("Pause"):
                    sqlSorts.Add(new SqlSort
                    {
                        ColumnName = ColumnName.ESuperCrownidea.Pause.ToString(),
                        Order = tempOrder
                    });
                    break;
                // Any column other than Description, Status or Pause sorts by Groupuuid and then
                // Extraideauuid, both in the same direction.
                default:
                    sqlSorts.Add(new SqlSort
                        {
                            ColumnName = ColumnName.ESuperCrownidea.Groupuuid.ToString(),
                            Order = tempOrder
                        });
                    sqlSorts.Add(new SqlSort
                    {
                        ColumnName = ColumnName.ESuperCrownidea.Extraideauuid.ToString(),
                        Order = tempOrder
                    });
                    break;
            }
            // Change(0, -1) fires the timer once at once with no repeat, so the list reloads with
            // the new sort.
            runWorkerAsyncTimer.Change(0, -1);
        }

        /// <summary>
        /// Header and row-header cells have negative indexes and are ignored. The plan and group
        /// are expanded in the account tree only when the row's C_ID is a key in bindingDataKey and
        /// the record can be loaded.
        /// </summary>
        private void myDGV_superCrownidea_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.ColumnIndex < 0 || e.RowIndex < 0)
            {
                return;
            }
            string key = myDGV_superCrownidea["C_ID", e.RowIndex].Value.ToString();
            if (BSuperCrownidea.bindingDataKey.ContainsKey(key))
            {
                MSuperCrownidea msuper = BSuperCrownidea.GetExtraideaByID(aDbkey, key);
                if (msuper != null)
                {
                    MyApplication.C_Account.ExpandPlan(BAccount.CurrentAccount.Accountuuid, msuper.Planuuid, msuper.Groupuuid);
                }
            }
        }

        /// <summary>
        /// Builds a tooltip listing the name and URL of the subchains tied to the hovered column.
        /// Each of the five numbered columns maps to four X ranks five apart; for example,
        /// C_Column3Name maps to X3, X8, X13 and X18. C_SubchainName maps to C1 to C4,
        /// C_ActivityName to A1 and A2, and any other column to no tooltip.
        /// </summary>
        private void myDGV_superCrownidea_CellMouseEnter(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0 || e.ColumnIndex < 0)
            {
                return;
            }
            // The grid can have rows past the end of superCrownIdeaIndexList, and those rows get
            // no tooltip instead of an index error.
            if (e.RowIndex > BSuperCrownidea.superCrownIdeaIndexList.Count - 1)
            {
                return;
            }
            string key = BSuperCrownidea.superCrownIdeaIndexList[e.RowIndex];
            List<SupercrownideaSubchainRank> subchainranks = new List<SupercrownideaSubchainRank>();
            switch (myDGV_superCrownidea.Columns[e.ColumnIndex].Name)
            {
                case "C_Column1Name":
                    subchainranks.Add(SupercrownideaSubchainRank.X1);
                    subchainranks.Add(SupercrownideaSubchainRank.X6);
                    subchainranks.Add(SupercrownideaSubchainRank.X11);
                    subchainranks.Add(SupercrownideaSubchainRank.X16);
                    break;
                case "C_Column2Name":
                    subchainranks.Add(SupercrownideaSubchainRank.X2);
                    subchainranks.Add(SupercrownideaSubchainRank.X7);
                    subchainranks.Add(SupercrownideaSubchainRank.X12);
                    subchainranks.Add(SupercrownideaSubchainRank.X17);
                    break;
                case "C_Column3Name":
                    subchainranks.Add(SupercrownideaSubchainRank.X3);
                    subchainranks.Add(SupercrownideaSubchainRank.X8);
                    subchainranks.Add(SupercrownideaSubchainRank.X13);
                    subchainranks.Add(SupercrownideaSubchainRank.X18);
                    break;
                case "C_Column4Name":
                    subchainranks.Add(SupercrownideaSubchainRank.X4);
                    subchainranks.Add(SupercrownideaSubchainRank.X9);
                    subchainranks.Add(SupercrownideaSubchainRank.X14);
                    subchainranks.Add(SupercrownideaSubchainRank.X19);
                    break;
                case "C_Column5Name":
                    subchainranks.Add(SupercrownideaSubchainRank.X5);
                    subchainranks.Add(SupercrownideaSubchainRank.X10);
                    subchainranks.Add(SupercrownideaSubchainRank.X15);
                    subchainranks.Add(SupercrownideaSubchainRank.X20);
                    break;
                case "C_SubchainName":
                    subchainranks.Add(SupercrownideaSubchainRank.C1);
                    subchainranks.Add(SupercrownideaSubchainRank.C2);
                    subchainranks.Add(SupercrownideaSubchainRank.C3);
                    subchainranks.Add(SupercrownideaSubchainRank.C4);
                    break;
                case "C_ActivityName":
                    subchainranks.Add(SupercrownideaSubchainRank.A1);
                    subchainranks.Add(SupercrownideaSubchainRank.A2);
                    break;
                default:
                    break;
            }
            if (subchainranks.Count <= 0)
            {
                return;
            }
            // Subchains are loaded only for the hovered row's uuid and then filtered to the chosen
            // ranks, each on its own "Name Url" line.
            List<MSuperCrownidea> supers = BSuperCrownidea.GetSubchainsByUuids(aDbkey, new List<string>() { key });
            if (supers == null || supers.Count <= 0 || supers[0].SubchainList == null)
            {
                return;
            }
            List<MSuperCrownideaSubchain> subchains = (from r in supers[0].SubchainList
                                                       where subchainranks.Contains(r.Rank)
                                                       select r).ToList();
            if (subchains == null || subchains.Count <= 0)
            {
                return;
            }
            string tollTipText = string.Empty;
            foreach (MSuperCrownideaSubchain su in subchains)
            {
                tollTipText = tollTipText + su.Name + " " + su.Url + "\r\n";
            }
            MyDataGridViewTextAndImageCell cell = myDGV_superCrownidea[e.ColumnIndex, e.RowIndex] as MyDataGridViewTextAndImageCell;
            cell.ToolTipText = tollTipText;

        }

        /// <summary>
        /// On vertical scrolling, the new scroll value is used as an index into
        /// superCrownIdeaIndexList, and up to 50 uuids from there are loaded into bindingDataKey.
        /// Example: value 980 with 1000 ids gives addInt 1000, so 20 rows load.
        /// </summary>
        private void myDGV_superCrownidea_Scroll(object sender, ScrollEventArgs e)
        {
            if (e.ScrollOrientation != ScrollOrientation.VerticalScroll)
            {
                return;
            }
            try
            {
                int want = 50;
                int addInt = e.NewValue + want > BSuperCrownidea.superCrownIdeaIndexList.Count ? BSuperCrownidea.superCrownIdeaIndexList.Count : e.NewValue + want;
                List<string> uuids = new List<string>();
                for (int i = e.NewValue; i < addInt; i++)
                {
                    uuids.Add(BSuperCrownidea.superCrownIdeaIndexList[i]);
                }
                DataTable dt = BSuperCrownidea.GetTableALL(aDbkey, null, uuids.ToArray());
                foreach (DataRow dr in dt.Rows)
                {
                    // If Remove fails, the key was absent and is added. If Remove succeeds, the
                    // indexer puts the key back. Either way the key ends up mapped to the newly
                    // loaded row.
                    if (!BSuperCrownidea.bindingDataKey.Remove(dr["Extraideauuid"].ToString()))
                    {
                        BSuperCrownidea.bindingDataKey.Add(dr["Extraideauuid"].ToString(), dr);
                    }
                    else
                    {
                        BSuperCrownidea.bindingDataKey[dr["Extraideauuid"].ToString()] = dr;
                    }
                }
            }
            catch (Exception ex)
            {
                MyLog.Windows.Print.Error("myDGV_superCrownidea_Scroll", ex);
            }
        }

        private void TSMI_All_Click(object sender, EventArgs e)
        {
            ExtraideaSelectAll();
        }

        /// <summary>
        /// MultiSelected is set before SelectAll, so it is already true when the grid raises its
        /// selection events.
        /// </summary>
        public void ExtraideaSelectAll()
        {
            MultiSelected = true;
            myDGV_superCrownidea.SelectAll();
        }

        /// <summary>
        /// Disposes the components container only when called with disposing true, then lets the
        /// base class release the control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

    }
}
