/*
 * Handles the keyword grid control's batch editing, cell display and detail-panel edits. Grid row
 * selection is mapped through BKeyWord.UuidIndexList into SelectedUuids, and every batch editor
 * (advanced price, prefix/suffix, text replace, URL) and every inline edit works on that list.
 * Batch writes and their follow-up statistics run inside modal ShowStateProgress dialogs that
 * split the uuid list into pages of 50000. CellFormatting turns stored codes into icons and
 * display text and sets row colour and read-only state. Text boxes and combo boxes apply their
 * edit according to the UpdateValue.EType kept in each control's Tag, and iEditOver and _tempTxt
 * decide whether a Leave event writes anything.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Melrorix.MyControl;
using RENNOTIA.Bll;
using RENNOTIA.Common;
using RENNOTIA.Model;
using Melrorix.Language;
using Melrorix.MyControl.MyControl.DataGridView;
using Melrorix.Present.ViewInterface;
using Melrorix.StartUp.Interfaces;
using Melrorix.Windows.MyClass;
using Common = Melrorix.Windows.MyClass.Common;
using OnlineType = RENNOTIA.Model.MelrorixEnum.OnlineType;
using ErrorCode = RENNOTIA.Model.MelrorixEnum.ErrorCode;
using MatchType = RENNOTIA.Model.MelrorixEnum.MatchType;


namespace Melrorix.Windows.MyControl
{
    public partial class MyKeyWord : UserControl, IKeywordListView, IMyKeyWord
    {
        /// <summary>
        /// 高级调价
        /// </summary>
        public void AdvancedPrice()
        {
            // With nothing selected this returns quietly, while the other batch editors show a
            // warning first.
            if (SelectedUuids == null || SelectedUuids.Count == 0)
            {
                return;
            }
            // The dialog gets the uuids as strings and only builds an SQL update statement; no
            // rows change until the pages below are run with that statement.
            MyAdvancedPrice myAdPrice = new MyAdvancedPrice(SelectedUuids.ConvertAll(id => id.ToString()), kwdAdvancePrice);

            if (DialogResult.OK == myAdPrice.ShowDialog())
            {
                // An empty statement means the dialog produced no change, so no progress dialog or
                // refresh follows.
                if (string.IsNullOrEmpty(myAdPrice.UpdateKeywordsSql))
                {
                    return;
                }

                //修改结果
                HashSet<string> groupUuids = new HashSet<string>();

                iShowStateProgress = new ShowStateProgress("数据修改中...",
                                                        () =>
                                                        {
                                                            // Each page holds at most 50000 uuids, so one IN
                                                            // list never holds the whole selection; 120000
                                                            // selected keywords give pages of 50000, 50000 and
                                                            // 20000 and three update statements.
                                                            List<List<int>> lstKwdPage = MyTools.SplitList(SelectedUuids, 50000);
                                                            int iCurrCount = 0;

                                                            // One condition object is reused for every page;
                                                            // only its Value is swapped before each
                                                            // distinct-group query.
                                                            SqlWhere wKwduuids = new SqlWhere() { ColumnName = EKeyWord.KeyWorduuid.ToString(), Search = SearchSign.EqualsIn };

                                                            iShowStateProgress.ReportProgress(0, string.Format(UpdateProgress, iCurrCount, SelectedUuids.Count));
                                                            foreach (var selectIndex in lstKwdPage)
                                                            {
                                                                StringBuilder sqlBuilder = new StringBuilder();
                                                                // The dialog's statement is extended with an extra
                                                                // condition on keyworduuid, so the update is limited
                                                                // to the current page's uuids.
                                                                sqlBuilder.Append(myAdPrice.UpdateKeywordsSql);
                                                                sqlBuilder.Append(" and keyworduuid in ('");
                                                                sqlBuilder.Append(string.Join("','", selectIndex.ToArray()));
                                                                sqlBuilder.Append("')");

                                                                BKeyWord.AdvancedUpdate(aDbkey, sqlBuilder.ToString());

                                                                iCurrCount += selectIndex.Count;
                                                                wKwduuids.Value = selectIndex.ToArray();
                                                                // The groups touched by this page are added to the
                                                                // set, and duplicates collapse across pages so each
                                                                // group is recomputed once later.
                                                                foreach (var groupUuid in BKeyWord.GetDistinctGroupUuids(aDbkey, new List<SqlWhere> { wKwduuids }))
                                                                {
                                                                    groupUuids.Add(groupUuid);
                                                                }
                                                                // Progress text is UpdateProgress filled with the
                                                                // running count and the total, e.g. 50000 of 120000
                                                                // after the first page.
                                                                iShowStateProgress.ReportProgress(0,
                                                                                               string.Format(UpdateProgress,
                                                                                                             iCurrCount, SelectedUuids.Count));
                                                            }

                                                        });
                // Modal, so the code after it runs only after every page is written.
                iShowStateProgress.ShowDialog(this);

                //修改更新
                iShowStateProgress = new ShowStateProgress("账户数据更新中...",
                                                        () =>
                                                        {
                                                            #region 账户数据更新中...
                                                            // Groups are paged with the same 50000 limit, and
                                                            // each page gets local-state, tag and group-status
                                                            // counts recomputed in that order.
                                                            List<List<string>> lstgroup =
                                                                MyTools.SplitList(groupUuids.ToList(), 50000);
                                                            foreach (List<string> subgroup in lstgroup)
                                                            {
                                                                //推广组：本地状态统计
                                                                BOther.UpdateLocalStateCount(aDbkey, subgroup);

                                                                //推广组：标签统计
                                                                BOther.UpdateTagCount(aDbkey, subgroup);

                                                                //推广组：状态区分统计
                                                                MyApplication.C_Account.NodesGroupUpdate(aDbkey, BAccount.CurrentAccount.Accountuuid, subgroup);
                                                            }

                                                            // Removal from BKeyWord.BindingDataKey happens while
                                                            // holding a lock on that same object, so other code
                                                            // that locks it sees either all selected entries or
                                                            // none of them removed.
                                                            lock (BKeyWord.BindingDataKey)
                                                            {
                                                                foreach (int SelectKeyword in SelectedUuids)
                                                                    BKeyWord.BindingDataKey.Remove(SelectKeyword);
                                                            }

                                                            RefreshGridAndUI();
                                                            #endregion

                                                        });
                iShowStateProgress.ShowDialog(this);

                // Emptied once both dialogs have finished with it.
                groupUuids.Clear();

                SetKeyWordControlInfo();
                Refresh();
            }
        }

        //按照前后缀进行编辑
        public void SeniorEditorPreSuffix()
        {
            if (SelectedUuids == null || SelectedUuids.Count == 0)
            {
                new MyMessageDialog(AppErrors.System_Title_Ask, AppErrors.MyPreSuffix_SelContentLocaIsRight_Content,
                                    DialogType.WARNING, MessageBoxButtons.OK).Show(this);
                return;
            }

            // The selected uuids go in as strings, and the current SqlSorts are passed on to the
            // dialog.
            MyPreSuffix myView = new MyPreSuffix(SelectedUuids.ConvertAll(id => id.ToString()), kwdAddFix);
            myView.SqlSorts = SqlSorts;
            if (myView.ShowDialog(MyApplication.C_MainFormOwner) == DialogResult.OK)
            {
                // A copy adds new keywords, so the grid is reloaded; an in-place edit only needs
                // the detail panel, buttons and grid redrawn.
                if (myView.IsCopy)//如果是复制需要刷新出新数据
                {
                    Loading();
                }
                else
                {
                    SetKeyWordControlInfo();
                    UpdateButtonState();
                    Refresh();
                }
                // Runs in both branches, because either kind of edit can change error counts.
                UpdateTabErrorInfo();
            }
        }

        //高级编辑中的文字替换
        public void SeniorEditorReplace()
        {
            if (SelectedUuids == null || SelectedUuids.Count == 0)
            {
                new MyMessageDialog(AppErrors.System_Title_Ask,
                                    AppErrors.MyTextReplace_NotSelChangeKeyword_Content, DialogType.WARNING,
                                    MessageBoxButtons.OK).Show(this);
                return;
            }

            // Same flow as the prefix/suffix editor: IsCopy decides between a full Loading and an
            // in-place refresh.
            MyTextReplace myView = new MyTextReplace(SelectedUuids.ConvertAll(id => id.ToString()), kwdTextReplace);
            myView.SqlSorts = SqlSorts;

            if (myView.ShowDialog(MyApplication.C_MainFormOwner) == DialogResult.OK)
            {
                if (myView.IsCopy)//如果是复制需要刷新出新数据
                {
                    Loading();
                }
                else
                {
                    SetKeyWordControlInfo();
                    UpdateButtonState();
                    Refresh();
                }
                UpdateTabErrorInfo();
            }
        }

        //点击高级编辑地址按钮触发的事件
        public void SeniorEditorUrl()
        {
            if (SelectedUuids == null || SelectedUuids.Count == 0)
            {
                new MyMessageDialog(AppErrors.System_Title_Ask,
                                    AppErrors.MyTextReplace_NotSelChangeKeyword_Content, DialogType.WARNING,
                                    MessageBoxButtons.OK).Show(this);
                return;
            }

            // The URL editor has no copy mode, so a confirmed dialog always ends with an in-place
            // refresh and no reload.
            MyAdvancedUrl myView = new MyAdvancedUrl(SelectedUuids.ConvertAll(id => id.ToString()), kwdAdvanceUrl)
                                       {
                                           SqlSorts = SqlSorts
                                       };
            if (myView.ShowDialog(MyApplication.C_MainFormOwner) == DialogResult.OK)
            {
                SetKeyWordControlInfo();
                UpdateButtonState();
                UpdateTabErrorInfo();
                Refresh();
            }
        }

        //触发前后缀的逻辑
        public void btn_PreSuf_Click(object sender, EventArgs e)
        {
            // The four button handlers only forward to the matching public editor methods, so
            // those methods can also be called without a click.
            SeniorEditorPreSuffix();
        }

        //触发高级调价的逻辑
        public void btn_Price_Click(object sender, EventArgs e)
        {
            AdvancedPrice();
        }

        //触发网址的逻辑
        public void btn_Url_Click(object sender, EventArgs e)
        {
            SeniorEditorUrl();
        }

        public void button_Replace_Click(object sender, EventArgs e)
        {
            SeniorEditorReplace();
        }



        private void myDGV_keywords_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // Null values keep the grid's default formatting; for every named column below, the
            // stored code or number is replaced by an image or text.
            if (e.Value == null)
                return;
            if (myDGV_keywords.Rows.Count < e.RowIndex)
                return;
            string iCName = myDGV_keywords.Columns[e.ColumnIndex].Name;

            switch (iCName)
            {
                // The online-state code picks an icon; None and Delete also recolour the whole row
                // and set its read-only flag, while Add and Update leave row style alone.
                case "C_Img"://备注
                    {
                        // An empty stored value shows the blank icon and skips FormattingApplied.
                        if (string.IsNullOrEmpty(e.Value.ToString()))
                        {
                            e.Value = Melrorix.Windows.Properties.Resources.gridview_none;
                            return;
                        }
                        OnlineType findState = (OnlineType)MyConvert.ToInt(e.Value);
                        switch (findState)
                        {
                            case OnlineType.None:
                                e.Value = Melrorix.Windows.Properties.Resources.gridview_none;
                                foreach (DataGridViewCell cell in myDGV_keywords.Rows[e.RowIndex].Cells)
                                {
                                    cell.Style.ForeColor = Color.Black;
                                }
                                myDGV_keywords.Rows[e.RowIndex].ReadOnly = false;
                                break;
                            case OnlineType.Add:
                                e.Value = Melrorix.Windows.Properties.Resources.gridview_add;
                                break;
                            case OnlineType.Update:
                                e.Value = Melrorix.Windows.Properties.Resources.gridview_update;
                                break;
                            case OnlineType.Delete:
                                e.Value = Melrorix.Windows.Properties.Resources.gridview_delete;
                                // Deleted keywords are greyed and locked against editing; only a
                                // None state makes the row editable again.
                                foreach (DataGridViewCell cell in myDGV_keywords.Rows[e.RowIndex].Cells)
                                {
                                    cell.Style.ForeColor = Color.Gray;
                                }
                                myDGV_keywords.Rows[e.RowIndex].ReadOnly = true;
                                break;
                            default:
                                e.Value = Melrorix.Windows.Properties.Resources.gridview_none;
                                break;
                        }
                        e.FormattingApplied = true;
                        // Records whether the report column C_RCtr is currently visible, taken
                        // each time an online-state cell is formatted.
                        isShowReport = myDGV_keywords.Columns["C_RCtr"].Visible;
                    }
                    break;
                case "C_LocalState":
                    {
                        if (string.IsNullOrEmpty(e.Value.ToString()))
                        {
                            e.Value = Melrorix.Windows.Properties.Resources.gridview_none;
                            return;
                        }

                        ErrorCode findState = (ErrorCode)MyConvert.ToInt(e.Value);
                        // Every local-state cell gets a tooltip with the message for its code,
                        // including Success.
                        this.myDGV_keywords[e.ColumnIndex, e.RowIndex].ToolTipText = RENNOTIA.Bll.ModelService.ErrorCodeMessage.GetMessage(findState);
                        // Success shows no icon and resets the row text colour to WindowText; any
                        // other code shows the error icon and leaves the row colour as it was.
                        if (findState == ErrorCode.Success)
                        {
                            e.Value = Melrorix.Windows.Properties.Resources.gridview_none;
                            myDGV_keywords.Rows[e.RowIndex].DefaultCellStyle.ForeColor = SystemColors.WindowText;
                            return;
                        }
                        e.Value = Melrorix.Windows.Properties.Resources.gridview_error;
                    }
                    break;
                case "C_Status":
                    {
                        bool isMobileSitelink = BAccount.CurrentAdType == MelrorixAdTypes.MobileSitelink;

                        // For the MobileSitelink ad type, status 37 is shown as a fixed text
                        // instead of going through StatusValue.
                        if (MyConvert.ToInt(e.Value) == 37 && isMobileSitelink)
                        {
                            e.Value = "低于起价";
                            return;
                        }
                        e.Value = RENNOTIA.Model.ModelService.GetValue.StatusValue(e.Value);
                    }
                    break;
                case "C_Pause":
                    {
                        // Values that are already one of the two pause display strings are left as
                        // they are, so a cell that already holds display text is not converted a
                        // second time.
                        if (e.Value.ToString() == AppSetting.PlanPauseTrueString ||
                            e.Value.ToString() == AppSetting.PlanPauseFalseString)
                        {
                            return;
                        }
                        e.Value = RENNOTIA.Bll.ModelService.KeywordValue.PauseValue(e.Value);
                    }
                    break;
                case "C_CpcQuality":
                    {
                        e.Value = Common.GetGridQualityImage(e.Value);
                    }
                    break;
                case "C_CpcMobileQuality":
                    {
                        e.Value = Common.GetGridQualityImage(e.Value);
                    }
                    break;
                case "C_Price":
                    {
                        // The price cell is rewritten only when both C_MaxPrice and C_IsGroupPrice
                        // hold values and the group-price flag reads "1" or "True"; otherwise the
                        // keyword's own price is shown.
                        if (myDGV_keywords.Rows[e.RowIndex].Cells["C_MaxPrice"].Value == null)
                        {
                            return;
                        }

                        bool IsGroupPrice = false;

                        if (myDGV_keywords.Rows[e.RowIndex].Cells["C_IsGroupPrice"].Value == null)
                            return;

                        string IsGroupPriceStr = myDGV_keywords.Rows[e.RowIndex].Cells["C_IsGroupPrice"].Value.ToString();
                        if (string.IsNullOrEmpty(IsGroupPriceStr))
                        {
                            return;
                        }
                        if (IsGroupPriceStr == "1" || IsGroupPriceStr == "True")
                        {
                            IsGroupPrice = true;
                        }
                        if (IsGroupPrice)
                        {
                            // With group pricing, the value shown comes from PriceValue applied to
                            // the C_MaxPrice cell rather than from the keyword's own price.
                            e.Value = RENNOTIA.Bll.ModelService.KeywordValue.PriceValue(IsGroupPrice, myDGV_keywords.Rows[e.RowIndex].Cells["C_MaxPrice"].Value);
                        }
                    }
                    break;
                case "C_MatchType":
                    {
                        // Already-formatted match-type strings are skipped; anything else must be
                        // an integer MatchType code, because int.Parse throws on other text.
                        if (e.Value.ToString() == AppSetting.KeywordMatchTypeString0 ||
                            e.Value.ToString() == AppSetting.KeywordMatchTypeString1 ||
                            e.Value.ToString() == AppSetting.KeywordMatchTypeString2 ||
                            e.Value.ToString() == AppSetting.KeywordMatchTypeString4 ||
                            e.Value.ToString() == AppSetting.KeywordMatchTypeString5)
                        {
                            return;
                        }
                        e.Value = RENNOTIA.Bll.ModelService.KeywordValue.MatchTypeValue((MatchType)int.Parse(e.Value.ToString()));
                    }
                    break;
                case "C_GroupStatus":
                    {
                        e.Value = RENNOTIA.Model.ModelService.GetValue.StatusValue(e.Value);
                    }
                    break;
                case "C_RCtr":
                    {
                        // An empty CTR becomes 0.0, but a row with zero C_RImpression always shows
                        // "--" whatever the CTR.
                        if (string.IsNullOrEmpty(e.Value.ToString()))
                            e.Value = 0.0;
                        int nAvgSearchCount = MyConvert.ToInt(myDGV_keywords["C_RImpression", e.RowIndex].Value);
                        if (nAvgSearchCount == 0)
                        {
                            e.Value = "--";
                            return;
                        }

                        // The stored CTR is divided by 10000 and shown as a percentage with two
                        // decimals, e.g. 1234 becomes "0.12%".
                        double ctr = Convert.ToDouble(e.Value) / 10000.0;
                        e.Value = ctr.ToString("0.00") + "%";
                    }
                    break;
                case "C_RCpc":
                    {
                        // The stored cost per click is divided by 1000000 before formatting, e.g.
                        // 2500000 becomes 2.5.
                        double rcpc = MyTools.MyToDouble(e.Value) / 1000000.0;
                        e.Value = RENNOTIA.Bll.ModelService.KeywordValue.RcpcValue(rcpc);
                    }
                    break;
                case "C_RCost":
                    {
                        e.Value = RENNOTIA.Bll.ModelService.KeywordValue.RCostValue(e.Value);
                    }
                    break;
                case "C_IsShow":
                    {
                        e.Value = RENNOTIA.Bll.ModelService.KeywordValue.IsShowValue(e.Value);
                    }
                    break;
                case "C_Color":
                    {
                        // The colour column shows the description of the tag found by
                        // BAccount.GetColorTag for this value, with 1 as its second argument.
                        e.Value = BAccount.GetColorTag(aDbkey, 1, MyTools.MyToInt32(e.Value)).tagValueDesc;
                    }
                    break;
            }
        }

        // 单元格选择变化
        private void myDGV_keywords_SelectionChanged(object sender, EventArgs e)
        {
            // The selection list is rebuilt from scratch on every change, and the label shows
            // selected rows over total keywords, e.g. "3/120".
            SelectedUuids.Clear();
            _rowSelectedCount = myDGV_keywords.Rows.GetRowCount(DataGridViewElementStates.Selected);
            lbCount.Text = string.Format("{0}/{1}", _rowSelectedCount, BKeyWord.UuidIndexList.Count);
            SelectedUuids = GetSelectedKwduuids();
            // Editor controls are refreshed after SelectedUuids is rebuilt, so they reflect the
            // new selection.
            RefreshEditorUI();
        }
    

         /// <summary>
         /// Resets the detail panel to a placeholder state: the given text goes into the status,
         /// cpc, URL and combo fields, the price becomes "0.00" and editable, group price is
         /// unchecked and both quality images are hidden.
         /// </summary>
         private void ShowNullInfo(string text)
         {
            MyControlDelegate.CheckBox_Checked(checkBox_groupprice, false);
            MyControlDelegate.Control_Enabled(textBox_price, true);
            MyControlDelegate.TextBox_ReadOnly(textBox_cpc, true);
            MyControlDelegate.Control_Text(label_status, text);
            MyControlDelegate.Control_Text(textBox_cpc, text);
            MyControlDelegate.Control_Text(textBox_price, "0.00");
            MyControlDelegate.Control_Text(textBox_destinationUrl, text);
            MyControlDelegate.Control_Text(textBox_MobileVisitUrl, text);
            MyControlDelegate.Control_Text(comboBox_pause, text);
            MyControlDelegate.Control_Text(comboBox_matchType, text);
            MyControlDelegate.Control_Text(label_cpcQuality, string.Empty);
            MyControlDelegate.Control_Text(label_CpcMBQuality, string.Empty);

            // Unlike the lines above, the picture boxes are set directly rather than through
            // MyControlDelegate.
            pbCpcQuality.Visible = false;
            pbCpcMBQuality.Visible = false;
        }	

        //缩放
        private void button_zoom_Click(object sender, EventArgs e)
        {
      		// Toggles the info panel, and the collapse arrow points Up when the panel is hidden
      		// and Down when it is shown.
      		if (panel_info.Visible)
			{
				panel_info.Visible = false;
				bottomCollapsed1.State = Melrorix.MyControl.MyControl.CollaspedState.Up;
			}
			else
			{
				panel_info.Visible = true;
				bottomCollapsed1.State = Melrorix.MyControl.MyControl.CollaspedState.Down;
			}
        }

        //下拉菜单,恢复控件颜色
        private void comboBox_SelectionChangeCommitted(object sender, EventArgs e)
        {
            ComboBox comboBox = (ComboBox)sender;
			// Each combo box carries its EType in Tag, which selects whether the chosen item is
			// applied as a pause flag or a match type.
			MyKeyWord.UpdateValue.EType eType = (MyKeyWord.UpdateValue.EType)comboBox.Tag;
            MyItem myItem = (MyItem)comboBox.SelectedItem;

            // With no selected item, nothing is written and the display is not recovered either.
            if (myItem == null)
                return;

            if (eType == MyKeyWord.UpdateValue.EType.Pause)
            {
                UpdatePause(MyConvert.ToBool(myItem.Value));
            }
            else if (eType == MyKeyWord.UpdateValue.EType.MatchType)
            {
                UpdateMatchType((MatchType)MyConvert.ToInt(myItem.Value));
            }
            recoverDispalyAfterEdit();
        }

		//画出dgv边框
		private void myDGV_Paint(object sender, PaintEventArgs e)
		{
			using (Pen borderPen = new Pen(Color.FromArgb(234, 238, 242)))
			{
				// Width and Height minus one keep the one-pixel rectangle inside the client area,
				// since DrawRectangle covers x through x+width.
				e.Graphics.DrawRectangle(borderPen,
					  0, 0, myDGV_keywords.Width - 1, myDGV_keywords.Height - 1);
			}
		}

		//屏蔽背景擦除消息
		protected override void WndProc(ref System.Windows.Forms.Message m)
		{
			// This message is dropped before base.WndProc, so default handling never runs for it.
			if (m.Msg == 0x14)
				return;
			base.WndProc(ref m);
		}

		//获取选中的关键词uuid
		private List<int> GetSelectedKwduuids()
		{
			List<int> lstKwds = new List<int>();
			// When the selected row count reaches the number of keywords, the whole uuid list is
			// copied instead of walking the rows.
			if (myDGV_keywords.Rows.GetRowCount(DataGridViewElementStates.Selected) >= BKeyWord.UuidIndexList.Count)
			{
				return BKeyWord.UuidIndexList.ToList();
			}
			else
			{
				int iCurrentRow = 0;
				// GetNextRow jumps straight to the next selected row after i, and setting i to
				// that row minus one makes the loop's i++ resume there. With rows 2 and 5
				// selected, -1 gives 2, then 2 gives 5, then 5 gives -1 and the loop stops.
				for (int i = -1; i < BKeyWord.UuidIndexList.Count; i++)
				{
					iCurrentRow = myDGV_keywords.Rows.GetNextRow(i, DataGridViewElementStates.Selected);
					if (iCurrentRow == -1)
					{
						break;
					}
                    // Grid row indexes are used directly as positions in UuidIndexList, so the
                    // grid rows and that list must stay in the same order.
                    lstKwds.Add(BKeyWord.UuidIndexList[iCurrentRow]);
					i = iCurrentRow - 1;
				}
				return lstKwds;
			}
		}

		//失焦，响应编辑过的TextBox更新事件
		private void TextBox_Leave(object sender, EventArgs e)
		{
			TextBox myTextBox = sender as TextBox;
			if (string.IsNullOrEmpty(myTextBox.Name))
			{
				// A text box with no Name ends editing when more than one keyword is selected.
				if (SelectedUuids.Count > 1)
				{
					iEditOver = true;
				}
			}
			//目标网址若无变化,则直接返回
			if (myTextBox.Name == @"textBox_destinationUrl")
			{
				// For these named boxes, iEditOver is set when the trimmed text still equals
				// _tempTxt, so an unchanged field writes nothing.
				if (_tempTxt.Equals(myTextBox.Text.Trim()))
					iEditOver = true;
			}
			if (myTextBox.Name == @"textBox_price")
			{
				if (_tempTxt.Equals(myTextBox.Text.Trim()))
					iEditOver = true;
			}
			if (myTextBox.Name == @"textBox_MobileVisitUrl")
			{
				if (_tempTxt.Equals(myTextBox.Text.Trim()))
					iEditOver = true;
			}
			if (myTextBox.Name == @"textBox_appInvokeUrl")
			{
				if (_tempTxt.Equals(myTextBox.Text.Trim()))
					iEditOver = true;
			}
			if (myTextBox.Name == @"textBox_appPackage")
			{
				if (_tempTxt.Equals(myTextBox.Text.Trim()))
					iEditOver = true;
			}
			// This method only sets iEditOver to true, never back to false; once it is true, every
			// later Leave returns here without an update or a display recovery.
			if (iEditOver)
			{
				return;
			}

			TextBox textBox = (TextBox)sender;
			string value = textBox.Text.Trim();
            UpdateValue.EType eType = (UpdateValue.EType)textBox.Tag;

			// A value equal to IDifferent is not written, but the display is still recovered
			// below.
			if (!IDifferent.Equals(value))
			{
				switch (eType)
				{
					case MyKeyWord.UpdateValue.EType.Cpc:
						value = MyConvert.ConvertCHTToCHS(value);
						UpdateCpc(value);
						break;
					case MyKeyWord.UpdateValue.EType.Url:
						UpdateUrl(value, textBox);
						break;
					case MyKeyWord.UpdateValue.EType.MobileVisitUrl:
						UpdateMobileVisitUrl(value, textBox);
						break;
					case MyKeyWord.UpdateValue.EType.AppInvokeUrl:
						UpdateAppInvokeUrl(value);
						break;
					case MyKeyWord.UpdateValue.EType.AppPackage:
						UpdateAppPackage(value);
						break;
					case MyKeyWord.UpdateValue.EType.Price:
						// Angle brackets are stripped before parsing; text that does not parse
						// leaves price at 0 and goes through the range check below.
						value = value.Replace("<", string.Empty).Replace(">", string.Empty);
						double price = 0;
						double.TryParse(value, out price);

                        // A price that fails the range check shows a warning and returns before
                        // iEditOver is set or the display recovered, so the field stays in its
                        // edited state.
                        if (RENNOTIA.Bll.ModelService.KeywordValue.ValidateCpcPriceError(price))
						{
							m_Warning.Message = AppErrors.MyKeyword_Price_Range;
							m_Warning.ShowDialog(this);
							return;
						}

						UpdatePrice(price);
						break;
				}
				// Marks the edit as applied, so a later Leave on unchanged text does nothing.
				iEditOver = true;
			}
			recoverDispalyAfterEdit();
		}

		private void checkBox_groupprice_Click(object sender, EventArgs e)
		{
			// Checking group price disables the keyword price box; unchecking re-enables it and
			// resets it to "0.00" before the new flag is written.
			if (checkBox_groupprice.Checked)
				textBox_price.Enabled = false;
			else
			{
				textBox_price.Enabled = true;
				textBox_price.Text = "0.00";
			}
			UpdateIsGroupPrice(checkBox_groupprice.Checked);
            Refresh();
		}

        #region Property
		public double keyPrice
		{
			get
			{
                // 999999 marks the price as not loaded; any other value is returned straight from
                // _keyPrice.
                if (_keyPrice != 999999)
					return _keyPrice;
				if (SelectedUuids != null)
				{
					if (SelectedUuids.Count > 0)
					{
						try
						{
                            // Only the first selected keyword is read, and its PriceBackup becomes
                            // the price cached for later reads.
                            MKeyWord mKwd = BKeyWord.GetKeywordByKeyworduuid(aDbkey, SelectedUuids[0]);
                            _keyPrice = mKwd.PriceBackup;
						}
						catch
						{
							// A failed lookup returns 0.0 without caching it, so the next read
							// tries again.
							return 0.0;
						}
					}
				}
				// With no selection, the 999999 marker itself is returned.
				return _keyPrice;
			}
		}
        #endregion

        #region Update Cpc

        /// <summary>
        /// 修改关键词出价
        /// </summary>
        /// <param name="cpc"></param>
        private void UpdateCpc(string cpc)
        {
            // The whole cpc update runs inside the progress dialog, so its selection check, paging
            // and UI refresh all happen in the dialog's action.
            iShowStateProgress = new ShowStateProgress("数据修改中...",
            () =>
            {
                #region 数据修改中
                if (SelectedUuids == null || SelectedUuids.Count == 0)
                {
                    return;
                }

                List<int> lstKwds = SelectedUuids.ToList();
                // totalNum, totalPageNo and curPageNo are fields, readable while pages are written
                // and reset to -1 at the end.
                totalNum = lstKwds.Count;
                List<List<int>> lstKwdPage = MyTools.SplitList(lstKwds, 50000);
                totalPageNo = lstKwdPage.Count;

                //刷新数据库需要
                HashSet<string> lstGROld = new HashSet<string>();
                HashSet<string> lstGRNew = new HashSet<string>();
                HashSet<string> lstGroupUuids = new HashSet<string>();
                // The cpc is validated once and the result reused for every keyword whose state
                // was Success.
                ErrorCode errInfo = RENNOTIA.Bll.ModelService.KeywordValue.ValidateCpc(cpc);

                for (int i = 0; i < totalPageNo; i++)
                {
                    curPageNo = i + 1;
                    List<MKeyWord> lstKwd = BKeyWord.GetListCpcByIndex(aDbkey, lstKwdPage[i].ToArray(), cpc);

                    List<MKeyWord> update = new List<MKeyWord>();
                    foreach (var nKeywordInfo in lstKwd)
                    {
                        nKeywordInfo.Cpc = cpc;
                        lstGROld.Add(nKeywordInfo.RepeatTag.ToString());
                        // The repeat tag is rebuilt from the group uuid and the new cpc, so
                        // changing a cpc can move a keyword from one tag to another; both tags are
                        // kept for the data refresh.
                        nKeywordInfo.RepeatTag = RENNOTIA.Bll.ModelService.KeywordValue.GetKeywordRepeatTag(nKeywordInfo.Groupuuid, nKeywordInfo.Cpc);
                        lstGRNew.Add(nKeywordInfo.RepeatTag.ToString());

                        // A keyword that was Success only needs the new cpc checked; one already
                        // in error is fully revalidated against the account domains, so its state
                        // can clear or keep an error from another field.
                        if (nKeywordInfo.LocalState == ErrorCode.Success)
                        {
                            nKeywordInfo.LocalState = errInfo;
                        }
                        else
                        {
                            nKeywordInfo.LocalState = RENNOTIA.Bll.ModelService.KeywordValue.Validate(nKeywordInfo, BAccount.CurrentAccount.domains);
                        }

                        lstGroupUuids.Add(nKeywordInfo.Groupuuid);
                        update.Add(nKeywordInfo);
                    }

                    // Each page is written as one batch, with InsertPartAsyncCallback passed in
                    // and false as the last argument.
                    BKeyWord.Update(aDbkey, update, InsertPartAsyncCallback, false);
                }

                // Group data is refreshed after all pages are written, for the LocalState column
                // only.
                UpdateKeywordData(lstGroupUuids.ToList(), lstGROld.ToList(), lstGRNew.ToList(), new[] { EValidationcolumn.LocalState });

                // Buttons, tab error info and the grid are refreshed through MyControlDelegate
                // from inside the dialog's action.
                MyControlDelegate.MyDelegateEvent(this, () =>
                {
                    UpdateButtonState();
                    UpdateTabErrorInfo();
                    myDGV_keywords.Refresh();
                }
                    );

                totalPageNo = curPageNo = totalNum = -1;
                #endregion
            });
            iShowStateProgress.ShowDialog();
        }
        #endregion

    }
}
