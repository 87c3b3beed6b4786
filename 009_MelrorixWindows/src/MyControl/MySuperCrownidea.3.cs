/*
 * Handles editing and browsing of the super-crownidea grid. Pause, picture URL and description
 * edits are applied to the items loaded for the selected uuids. Each changed item gets its edit
 * tag and validation state recomputed, and the batch goes with its distinct group uuids to
 * UpdateSupercrownidea, which saves it under a progress dialog and drops the cached rows for the
 * selected uuids. Text boxes are also capped by byte length with a counter label. Header clicks
 * build sqlSorts and fire a timer, vertical scrolling prefetches rows into
 * BSuperCrownidea.bindingDataKey, and hovering shows subchain tooltips, all keyed through aDbkey
 * and BSuperCrownidea.superCrownIdeaIndexList.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Melrorix.Present.ViewInterface;
using RENNOTIA.BizConst;
using RENNOTIA.Common;
using Melrorix.Windows.Present;
using RENNOTIA.Model;
using RENNOTIA.Bll;
using RENNOTIA.Bll.ModelService;
using RENNOTIA.Log;
using Melrorix.MyControl;
using Melrorix.Windows.MyClass;
using Melrorix.Language;
using System.Drawing.Imaging;
using RENNOTIA.BizConst.Constants;
using RENNOTIA.BizConst.Validator;
using Melrorix.Windows.MyControl.MyControl;

namespace Melrorix.Windows.MyControl
{
    public partial class MySuperCrownidea : UserControl, ISuperCrownideaListView, ISuperCrownideaUpdateView
    {
        /// <summary>
        /// Commits a pause choice to every selected item. Picking the iDifferent entry writes
        /// nothing; any other pick first drops that entry from cbPause.
        /// </summary>
        private void cbPause_SelectionChangeCommitted(object sender, EventArgs e)
        {
            ComboBox cb = (ComboBox)sender;
            MyItem item = (MyItem)cb.SelectedItem;

            if (cb.Name == "cbPause")
            {
                if (item.Text == MySuperCrownidea.iDifferent)
                {
                    return;
                }
                // The list is only searched when it holds more than two entries. The loop removes
                // the first iDifferent match and breaks at once, because RemoveAt shifts the later
                // items and the loop index would no longer line up.
                if (cb.Items.Count > 2)
                {
                    for (int i = 0; i < cb.Items.Count; i++)
                    {
                        MyItem itemTemp = cb.Items[i] as MyItem;
                        if (itemTemp.Text == MySuperCrownidea.iDifferent)
                        {
                            cb.Items.RemoveAt(i);
                            break;
                        }
                    }
                }

            }


            if (item == null)
                return;
            
            // Value is cast straight to bool, so every entry except iDifferent must carry a bool
            // value, or this throws InvalidCastException.
            UpdatePause((bool)item.Value);

            // Runs after the save, because UpdateSupercrownidea returns only once its modal
            // progress dialog has closed.
            recoverDispalyAfterEdit();
         }


        /// <summary>
        /// Unlike UpdatePicUrl and UpdateDes, no item is skipped, even if it already holds the
        /// value. The tag compares the new value with PauseBackup, so moving back to the stored
        /// value clears the mark. For example, with PauseBackup false, pause true gives Edited and
        /// a later pause false gives Noraml again.
        /// </summary>
        private void UpdatePause(bool pause)
        {
            IList<MSuperCrownidea> superCrownideas = BSuperCrownidea.GetListPauseByIndex(aDbkey, selectedUuids.ToArray(), pause);

            List<MSuperCrownidea> superCrownideas1 = new List<MSuperCrownidea>();
            // The set keeps each group uuid once, so NodesGroupUpdate receives each affected group
            // a single time however many of its items change.
            HashSet<string> groupuuids = new HashSet<string>();

            foreach (MSuperCrownidea item in superCrownideas)
            {
                item.Pause = pause;
                item.PauseTag = (item.Pause == item.PauseBackup ? RENNOTIA.Model.MelrorixEnum.ColumnState.Noraml : RENNOTIA.Model.MelrorixEnum.ColumnState.Edited);

                // Validation uses the current account's domains and runs before GetTag, so the tag
                // can reflect the fresh LocalState.
                item.LocalState = SuperCrownideaValue.ValidatePC(item, BAccount.CurrentAccount.domains);
                SuperCrownideaValue.GetTag(item);

                superCrownideas1.Add(item);
                if (!groupuuids.Contains(item.Groupuuid))
                {
                    groupuuids.Add(item.Groupuuid);
                }
            }


            UpdateSupercrownidea(superCrownideas1, new List<string>(groupuuids));
        }

        /// <summary>
        /// Builds the label name from the text box name. TrimStart takes a character set, so it
        /// strips every leading 't' or 'b', not just the prefix: "tbDescription" becomes
        /// "lbDescription". The search covers all nested children and returns the first match. A
        /// null parent or no match gives null.
        /// </summary>
        private Label findLb(MyBaseTextBox tb, Control parent)
        {
            if (parent != null)
            {
                Control[] controls = parent.Controls.Find("lb" + tb.Name.TrimStart("tb".ToArray()), true);
                if (controls != null && controls.Length > 0)
                {
                    return (Label)controls[0];
                }
            }

            return null;
        }

        /// <summary>
        /// Normalizes the box text and enforces MaxLength as a byte count rather than a character
        /// count. The caret position is saved first because the Text assignments below move it.
        /// </summary>
        public void ShowLengthHint(MyBaseTextBox tb, Control parent)
        {
            int pos = tb.SelectionStart;

            Label lb = findLb(tb, parent);


            string text = tb.Text;

            // Name and Description fields go through the chain-name rule and then a
            // traditional-to-simplified conversion before their length is measured.
            if (tb.Name.IndexOf("Name") != -1 || tb.Name.IndexOf("Description") != -1)
            {
                //back使用简体
                text = MyConvert.ConvertCHTToCHS(Businessvalidator.CpcSuperChownValidator.changeSuperCrownChainName(text));

                // Length is measured in Encoding.Default bytes, so a character may count as more
                // than one toward MaxLength.
                byte[] ary = Encoding.Default.GetBytes(text);
                int length = ary.Length;
                if (length > tb.MaxLength)
                {
                    // Walks back from the end, subtracting each character's bytes until the total
                    // fits. The first character not kept is at index. For example, with MaxLength
                    // 10 and six 2-byte characters (12 bytes), i = 5 brings the total to 10, so
                    // Remove(5) keeps five characters and 10 bytes.
                    int index = 0;
                    byte[] b;
                    for (int i = text.Length - 1; i >= 0; i--)
                    {
                        b = Encoding.Default.GetBytes(text.Substring(i, 1));
                        length = length - b.Length;
                        if (length <= tb.MaxLength)
                        {
                            index = i;
                            break;
                        }
                    }
                    tb.Text = text.Remove(index);
                }
                else
                {
                    tb.Text = text;
                }


                if (lb != null)
                {
                    // Shows the used and maximum byte counts, for example "10/10".
                    lb.Text = string.Format("{0}/{1}", Encoding.Default.GetBytes(tb.Text).Length, tb.MaxLength);
                }
            }
            else if (tb.Name.IndexOf("Url") != -1)
            {
                // URL fields go through the chain URL rule. AddHttpHeaderByByteLength receives the
                // text by ref with a 1024-byte limit; whatever it leaves in text is written back,
                // and its return value is what the label shows.
                text = Businessvalidator.CpcSuperChownValidator.changeSuperCrownChainUrl(text);
                string showText = MyTools.AddHttpHeaderByByteLength(ref text, 1024);
                
                tb.Text = text;
                if (lb != null)
                {
                    lb.Text = showText;
                }
            }
            // Restores the caret saved before the Text assignments.
            tb.SelectionStart = pos;
        }

        /// <summary>
        /// Exposes the embedded tab search list control to the view interfaces.
        /// </summary>
        public TabSearchListControl SearchControl
        {
            get
            {
                return this.tabSearchListControl1;
            }
        }

        /// <summary>
        /// Saves a batch of edited items. A null or empty list returns before any dialog opens.
        /// Each item is revalidated and retagged here as well, so callers may pass items in any
        /// state.
        /// </summary>
        private void UpdateSupercrownidea(List<MSuperCrownidea> supercrownideas, List<string> groupuuids)
        {
            if (supercrownideas == null || supercrownideas.Count == 0)
                return;
            foreach (MSuperCrownidea item in supercrownideas)
            {
                item.LocalState = RENNOTIA.Model.MelrorixEnum.ErrorCode.NORMAL;
                item.LocalState = SuperCrownideaValue.ValidatePC(item, BAccount.CurrentAccount.domains);

                SuperCrownideaValue.GetTag(item);
            }

            // The progress dialog runs the save, then NodesGroupUpdate for the affected groups.
            // The cache cleanup is wrapped in Invoke, so it runs on this control's UI thread.
            iShowStateProgress = new ShowStateProgress("数据更新中...",
            () =>
            {
                //调用API更新

                BSuperCrownidea.Update(aDbkey, supercrownideas, null);
                MyApplication.C_Account.NodesGroupUpdate(aDbkey, BAccount.CurrentAccount.Accountuuid, groupuuids);

                


                this.Invoke(new MyControlDelegate.DisplayHandler(() =>
                {
                    // Takes the bindingDataKey lock and removes the cached row for every selected
                    // uuid, including items the batch skipped as unchanged, before redrawing the
                    // grid.
                    lock (BSuperCrownidea.bindingDataKey)
                    {
                        foreach (string uuid in selectedUuids)
                        {
                            BSuperCrownidea.bindingDataKey.Remove(uuid);
                        }
                    }
                    this.myDGV_superCrownidea.Refresh();
                }));
            });


            // ShowDialog is modal, so the button and tab error refresh below run only after the
            // dialog closes.
            iShowStateProgress.ShowDialog();

            UpdateButtonState();
            UpdateTabErrorInfo();

        }


        /// <summary>
        /// Applies one picture URL to the first picture of each selected item. A non-empty URL
        /// without an http or https prefix gets the http prefix. An empty URL is left as it is.
        /// </summary>
        private void UpdatePicUrl(string picUrl)
        {
            if (!string.IsNullOrEmpty(picUrl) && (!picUrl.StartsWith(CpcConstants.HTTP_URL_PROTOCOL) && !picUrl.StartsWith(CpcConstants.HTTPS_URL_PROTOCOL)))
            {
                picUrl = CpcConstants.HTTP_URL_PROTOCOL + picUrl;
            }




            IList<MSuperCrownidea> APIItems = BSuperCrownidea.GetExtraideaByIDs(aDbkey, selectedUuids);

            List<MSuperCrownidea> items = new List<MSuperCrownidea>();
            HashSet<string> grops = new HashSet<string>();

            foreach (MSuperCrownidea item in APIItems)
            {
                // Items with no pictures are skipped. So are items whose first picture already
                // equals the prefixed URL; this comparison uses the URL before the chain URL rule
                // is applied.
                if (item.PicList == null || item.PicList.Count == 0 || item.PicList[0].PicUrl == picUrl)
                    continue;

                item.PicList[0].PicUrl = Businessvalidator.CpcSuperChownValidator.changeSuperCrownChainUrl(picUrl);
                // UrlEqual against PicUrlBackup decides between Noraml and Edited, so only the
                // first picture's tag changes.
                item.PicList[0].PicUrlTag = (MyTools.UrlEqual(item.PicList[0].PicUrl, item.PicList[0].PicUrlBackup) ?
                                                                                                    RENNOTIA.Model.MelrorixEnum.ColumnState.Noraml : RENNOTIA.Model.MelrorixEnum.ColumnState.Edited);

                item.LocalState = SuperCrownideaValue.ValidatePC(item, BAccount.CurrentAccount.domains);
                SuperCrownideaValue.GetTag(item);

                if (!grops.Contains(item.Groupuuid))
                {
                    grops.Add(item.Groupuuid);
                }
                    items.Add(item);

            }
            UpdateSupercrownidea(items, new List<string>(grops));
        }

        /// <summary>
        /// Applies one description to the selected items. An item is skipped when its description
        /// already equals the raw input. Otherwise it stores the chain-name-normalized text and is
        /// tagged against DescriptionBackup.
        /// </summary>
        private void UpdateDes(string Description)
        {
            IList<MSuperCrownidea> APIItems = BSuperCrownidea.GetExtraideaByIDs(aDbkey, selectedUuids);

            List<MSuperCrownidea> items = new List<MSuperCrownidea>();
            HashSet<string> grops = new HashSet<string>();

            foreach (MSuperCrownidea item in APIItems)
            {
                if (item.Description == Description)
                    continue;
                    item.Description = Businessvalidator.CpcSuperChownValidator.changeSuperCrownChainName(Description);
                    item.DescriptionTag = (item.DescriptionBackup == item.Description ? RENNOTIA.Model.MelrorixEnum.ColumnState.Noraml : RENNOTIA.Model.MelrorixEnum.ColumnState.Edited);

                item.LocalState = SuperCrownideaValue.ValidatePC(item, BAccount.CurrentAccount.domains);
                SuperCrownideaValue.GetTag(item);

                if (!grops.Contains(item.Groupuuid))
                {
                    grops.Add(item.Groupuuid);
                }

                    items.Add(item);

            }
            UpdateSupercrownidea(items, new List<string>(grops));
        }

        private void textBox_Leave(object sender, EventArgs e)
        {
            TextBox temp = sender as TextBox;
            // An unnamed box under a multi-row selection stops here, before any update or display
            // recovery.
            if (string.IsNullOrEmpty(temp.Name) && selectedUuids.Count > 1)
            {
                return;
            }

            TextBox tb = (TextBox)sender;
            // Trims the text and passes it through ReplaceSpace before comparing. Text equal to
            // iDifferent is the mixed-value placeholder and saves nothing.
            string text = MyTools.ReplaceSpace(tb.Text.Trim());
            if (iDifferent != text)
            {
                // Only tbPicUrl and tbDescription save anything. Any other name still refreshes
                // the edit area below.
                switch (temp.Name)
                {
                    case "tbPicUrl": UpdatePicUrl(text); break;
                    case "tbDescription": UpdateDes(text); break;
                }

                SetTableEditAreaAfterSelectChange();
            }
            recoverDispalyAfterEdit();
        }

        #region 界面代码
        public void ClearUi()
        {
            this.tabSearchListControl1.ClearUi();
        }
        

        /// <summary>
        /// Toggles the info panel. Hiding it sets the collapse control to Maxmum, and showing it
        /// sets it back to Normal.
        /// </summary>
        private void button_zoom_Click(object sender, EventArgs e)
        {
            if (this.panel_info.Visible)
            {   //缩小
                this.panel_info.Visible = false;
                this.bottomCollapsed1.State = Melrorix.MyControl.MyControl.CollaspedState.Maxmum;
            }
            else
            {   //放大
                this.panel_info.Visible = true;
                this.bottomCollapsed1.State = Melrorix.MyControl.MyControl.CollaspedState.Normal;
            }
        }


        /// <summary>
        /// Sorts on the clicked column. A new column starts ascending, and the same column flips
        /// direction. For example, Status gives ASC, Status again gives DESC, and then Pause gives
        /// ASC.
        /// </summary>
        private void myDGV_superCrownidea_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (lastOrderColumnName != this.myDGV_superCrownidea.Columns[e.ColumnIndex].DataPropertyName)
            {
                tempOrder = RENNOTIA.Model.Order.ASC;
            }
            else
            {
                tempOrder = tempOrder.Equals(RENNOTIA.Model.Order.ASC) ? RENNOTIA.Model.Order.DESC : RENNOTIA.Model.Order.ASC;
            }
            lastOrderColumnName = this.myDGV_superCrownidea.Columns[e.ColumnIndex].DataPropertyName;
            // sqlSorts is rebuilt on every click, so only the clicked column's sort remains.
            sqlSorts.Clear();
            switch (this.myDGV_superCrownidea.Columns[e.ColumnIndex].DataPropertyName)
            {
                case "Description":
                    sqlSorts.Add(
                        new SqlSort()
                        {
                            ColumnName = RENNOTIA.Model.ColumnName.ESuperCrownidea.Description.ToString(),
                            Order = tempOrder
                        });
                    break;
                case "Status":
                    sqlSorts.Add(
                        new SqlSort()
                        {
                            ColumnName = RENNOTIA.Model.ColumnName.ESuperCrownidea.Status.ToString(),
                            Order = tempOrder
                        });
                    break;
                case "Pause":
                    sqlSorts.Add(
                        new SqlSort()
                        {
                            ColumnName = RENNOTIA.Model.ColumnName.ESuperCrownidea.Pause.ToString(),
                            Order = tempOrder
                        });
                    break;
                // Any other column sorts by group and then by item uuid, both in the same
                // direction.
                default:
                    sqlSorts.Add(
                        new SqlSort()
                        {
                            ColumnName = RENNOTIA.Model.ColumnName.ESuperCrownidea.Groupuuid.ToString(),
                            Order = tempOrder
                        });


                    sqlSorts.Add(
                        new SqlSort()
                        {
                            ColumnName = RENNOTIA.Model.ColumnName.ESuperCrownidea.Extraideauuid.ToString(),
                            Order = tempOrder
                        });
                    break;
            }
            

            // Due time 0 with period -1 fires the timer once, immediately, with no repeat.
            runWorkerAsyncTimer.Change(0, -1);


        }

       

        /// <summary>
        /// Header cells and row headers are ignored. The uuid is read from the C_ID cell, and only
        /// rows already in the binding cache are looked up before ExpandPlan gets their plan and
        /// group uuids.
        /// </summary>
        private void myDGV_superCrownidea_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.ColumnIndex < 0 || e.RowIndex < 0)
            {
                return;
            }

            string uuid = this.myDGV_superCrownidea["C_ID", e.RowIndex].Value.ToString();
            if (!BSuperCrownidea.bindingDataKey.ContainsKey(uuid))
            {
                return;
            }
            MSuperCrownidea item = BSuperCrownidea.GetExtraideaByID(aDbkey, uuid);
            if (item != null)
            {
                MyApplication.C_Account.ExpandPlan(BAccount.CurrentAccount.Accountuuid, item.Planuuid, item.Groupuuid);
            }
        }

        /// <summary>
        /// Row indexes map to uuids through superCrownIdeaIndexList, so grid row order must match
        /// that list. A row beyond its end gets no tooltip.
        /// </summary>
        private void myDGV_superCrownidea_CellMouseEnter(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0 || e.ColumnIndex < 0)
            {
                return;
            }


            if (e.RowIndex > BSuperCrownidea.superCrownIdeaIndexList.Count - 1)
            {
                return;
            }

            string uuid = BSuperCrownidea.superCrownIdeaIndexList[e.RowIndex];
            List<SupercrownideaSubchainRank> subchainranks = new List<SupercrownideaSubchainRank>();
            string columnName = this.myDGV_superCrownidea.Columns[e.ColumnIndex].Name;
            // Each supported column selects its four subchain ranks; the activity column selects
            // two. Any other column leaves the list empty and returns below.
            switch (columnName)
            {
                case "C_Column1Name":
                    subchainranks.Add(SupercrownideaSubchainRank.Column1Name);
                    subchainranks.Add(SupercrownideaSubchainRank.Column1Name1);
                    subchainranks.Add(SupercrownideaSubchainRank.Column1Name2);
                    subchainranks.Add(SupercrownideaSubchainRank.Column1Name3);
                    break;
                case "C_Column2Name":
                    subchainranks.Add(SupercrownideaSubchainRank.Column2Name);
                    subchainranks.Add(SupercrownideaSubchainRank.Column2Name1);
                    subchainranks.Add(SupercrownideaSubchainRank.Column2Name2);
                    subchainranks.Add(SupercrownideaSubchainRank.Column2Name3);
                    break;
                case "C_Column3Name":
                    subchainranks.Add(SupercrownideaSubchainRank.Column3Name);
                    subchainranks.Add(SupercrownideaSubchainRank.Column3Name1);
                    subchainranks.Add(SupercrownideaSubchainRank.Column3Name2);
                    subchainranks.Add(SupercrownideaSubchainRank.Column3Name3);
                    break;
                case "C_Column4Name":
                    subchainranks.Add(SupercrownideaSubchainRank.Column4Name);
                    subchainranks.Add(SupercrownideaSubchainRank.Column4Name1);
                    subchainranks.Add(SupercrownideaSubchainRank.Column4Name2);
                    subchainranks.Add(SupercrownideaSubchainRank.Column4Name3);
                    break;
                case "C_Column5Name":
                    subchainranks.Add(SupercrownideaSubchainRank.Column5Name);
                    subchainranks.Add(SupercrownideaSubchainRank.Column5Name1);
                    subchainranks.Add(SupercrownideaSubchainRank.Column5Name2);
                    subchainranks.Add(SupercrownideaSubchainRank.Column5Name3);
                    break;
                case "C_SubchainName":
                    subchainranks.Add(SupercrownideaSubchainRank.left_Title);
                    subchainranks.Add(SupercrownideaSubchainRank.left_Description1);
                    subchainranks.Add(SupercrownideaSubchainRank.left_Description2);
                    subchainranks.Add(SupercrownideaSubchainRank.left_Description3);
                    break;
                case "C_ActivityName":
                    subchainranks.Add(SupercrownideaSubchainRank.left_Tags);
                    subchainranks.Add(SupercrownideaSubchainRank.left_PicUrl);
                    break;
                default:
                    break;
            }

            if (subchainranks.Count <= 0)
            {
                return;
            }

            // The subchains are queried from the store each time a cell is entered.
            IList<MSuperCrownidea> superCrownideas = BSuperCrownidea.GetSubchainsByUuids(aDbkey, new List<string>() { uuid });
            if (superCrownideas == null || superCrownideas.Count <= 0 || superCrownideas[0].SubchainList == null)
            {
                return;
            }

            // Keeps the subchains whose rank was selected, in SubchainList order.
            List<MSuperCrownideaSubchain> subchains = superCrownideas[0].SubchainList.Select(r => r).Where(r => subchainranks.Contains(r.Rank)).ToList();
            if (subchains == null || subchains.Count <= 0)
            {
                return;
            }


            string tabToolTipText = string.Empty;
            foreach (MSuperCrownideaSubchain sub in subchains)
            {
                // Each subchain becomes a "name url" line ending in CRLF.
                tabToolTipText += string.Format("{0} {1}\r\n", sub.Name, sub.Url);
            }

            // The cell is cast with as; the tooltip is then set on that cell.
            MyDataGridViewTextAndImageCell dgvCell = this.myDGV_superCrownidea[e.ColumnIndex, e.RowIndex] as MyDataGridViewTextAndImageCell;
            dgvCell.ToolTipText = tabToolTipText;
        }


        /// <summary>
        /// Prefetches rows into the binding cache on vertical scrolling only.
        /// </summary>
        private void myDGV_superCrownidea_Scroll(object sender, ScrollEventArgs e)
        {
            if (e.ScrollOrientation != ScrollOrientation.VerticalScroll)
            {
                return;
            }
            try
            {
                // Loads at most 50 uuids from the new scroll position, capped at the list end. For
                // example, with 120 entries and NewValue 100, end is 120 and 20 uuids are read.
                int end = e.NewValue + 50 > BSuperCrownidea.superCrownIdeaIndexList.Count ? BSuperCrownidea.superCrownIdeaIndexList.Count : e.NewValue + 50;
                List<string> index = new List<string>();
                for (int i = e.NewValue; i < end; i++)
                {
                    index.Add(BSuperCrownidea.superCrownIdeaIndexList[i]);
                }

                DataTable table = BSuperCrownidea.GetTableALL(aDbkey, null, index.ToArray());
                foreach (DataRow item in table.Rows)
                {
                    // Upsert by Extraideauuid. If Remove finds nothing, the row is added; if it
                    // removed an entry, the indexer puts the new row back. Either way, the fresh
                    // row ends up cached.
                    if (!BSuperCrownidea.bindingDataKey.Remove(item["Extraideauuid"].ToString()))
                    {
                        BSuperCrownidea.bindingDataKey.Add(item["Extraideauuid"].ToString(), item);
                    }
                    else
                    {
                        BSuperCrownidea.bindingDataKey[item["Extraideauuid"].ToString()] = item;
                    }
                }

            }
            catch (Exception ex)
            {
                // Failures are logged and swallowed, so rows stored before the error stay cached
                // and scrolling goes on.
                MyLog.Windows.Print.Error("myDGV_superCrownidea_Scroll", ex);
            }
        }



        private void TSMI_All_Click(object sender, EventArgs e)
        {
            ExtraideaSelectAll();
        }
        

        private void lb_PicUrlRedirect_Click(object sender, EventArgs e)
        {
            // Opens the trimmed picture URL text as it stands, without the http prefix
            // UpdatePicUrl would add.
            Common.AccessUrl(this.tbPicUrl.Text.Trim());
        }

        #endregion

        /// <summary>
        /// Description:  全选Extraidea列表
        /// </summary>
        public void ExtraideaSelectAll()
        {
            // MultiSelected is set before SelectAll, so it already holds true when the grid raises
            // its selection events.
            MultiSelected = true;
            myDGV_superCrownidea.SelectAll();
        }

        /// <summary>
        /// Disposes the designer components only on an explicit dispose, then lets the base control
        /// release itself.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }



    }
}
