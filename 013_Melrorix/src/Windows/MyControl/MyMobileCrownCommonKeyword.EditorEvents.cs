/*
 * Handles the mouse, sort, inline-edit and editor-panel events for a grid of mobile crown common
 * keywords, and routes each user action to the update helpers (UpdatePause, UpdatePicUrl,
 * UpdatePicFile, UpdateCrownCommonKey) or to bulk-edit dialogs. Inline edits go through the
 * editing-control hookup, then a Leave or combo handler that saves the value and calls
 * recoverDispalyAfterEdit. Several handlers share the selection in selectedUuids, the sort state
 * in lastOrderColumnName, tempOrder and sqlSorts, and the flags iEventCombox and iEventTextBox.
 * AddPic reports success through isAddPicOK, which callers must read right after it returns.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using RENNOTIA.Bll;
using RENNOTIA.BizConst.Constants;
using RENNOTIA.BizConstants.validator.businessvalidator;
using RENNOTIA.Common;
using RENNOTIA.Model;
using RENNOTIA.Model.Common;
using Melrorix.Language;
using Melrorix.MyControl;
using System.IO;
using System.Drawing;
using System.Linq;
using RENNOTIA.Model.SaveSetting;

namespace Melrorix.Windows.MyControl
{
	/// <summary>
	/// 皇冠创意
	/// </summary>
	public partial class MyMobileCrownCommonKeyword : UserControl, Present.ViewInterface.IMobileCrownCommonKeyListView
	{
		private void myDGV_CommonKeywords_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
		{
			// When an edit is in progress and the press lands on a different cell, the edited
			// display is restored before the selection moves.
			if (myDGV_CommonKeywords.IsCurrentCellInEditMode)
			{
				if (e.ColumnIndex != myDGV_CommonKeywords.CurrentCell.ColumnIndex || e.RowIndex != myDGV_CommonKeywords.CurrentCell.RowIndex)
				{
					recoverDispalyAfterEdit();
				}
			}
			if (e.Button == MouseButtons.Right)
			{
				// A right-click on a column header stores -1 here, because DataGridView reports
				// header rows with index -1.
				rightClickRowIndex = e.RowIndex;
				UpdateButtonState();
			}
			// Shift plus left click only ever sets MultiSelected to true in this handler.
			if (e.Button == MouseButtons.Left && (Control.ModifierKeys & Keys.Shift) == Keys.Shift)
			{
				MultiSelected = true;
			}
		}

		/// <summary>
		/// Builds the tooltip for the three page columns from the stored title and subchains of the
		/// row's keyword, and queries the data layer on every mouse enter.
		/// </summary>
		private void myDGV_CommonKeywords_CellMouseEnter(object sender, DataGridViewCellEventArgs e)
		{
			if (e.RowIndex < 0)
			{
				return;
			}
			// Grid rows map by position to uuids in extraIdeaIndexList, so a row beyond that list
			// has no keyword to describe.
			if (e.RowIndex > BMobileCrownCommonKey.extraIdeaIndexList.Count - 1)
			{
				return;
			}
			string uuid = BMobileCrownCommonKey.extraIdeaIndexList[e.RowIndex];
			List<CrownCommonKeySubchainRank> subchainranks = new List<CrownCommonKeySubchainRank>();
			// Each page column stands for its title rank plus eight subchain ranks; any other
			// column leaves the list empty and ends at the check below.
			switch (myDGV_CommonKeywords.Columns[e.ColumnIndex].Name)
			{
				case "C_Page1":
					subchainranks.Add(CrownCommonKeySubchainRank.Page1Title);
					subchainranks.Add(CrownCommonKeySubchainRank.Page1Subchain1);
					subchainranks.Add(CrownCommonKeySubchainRank.Page1Subchain2);
					subchainranks.Add(CrownCommonKeySubchainRank.Page1Subchain3);
					subchainranks.Add(CrownCommonKeySubchainRank.Page1Subchain4);
					subchainranks.Add(CrownCommonKeySubchainRank.Page1Subchain5);
					subchainranks.Add(CrownCommonKeySubchainRank.Page1Subchain6);
					subchainranks.Add(CrownCommonKeySubchainRank.Page1Subchain7);
					subchainranks.Add(CrownCommonKeySubchainRank.Page1Subchain8);
					break;
				case "C_Page2":
					subchainranks.Add(CrownCommonKeySubchainRank.Page2Title);
					subchainranks.Add(CrownCommonKeySubchainRank.Page2Subchain1);
					subchainranks.Add(CrownCommonKeySubchainRank.Page2Subchain2);
					subchainranks.Add(CrownCommonKeySubchainRank.Page2Subchain3);
					subchainranks.Add(CrownCommonKeySubchainRank.Page2Subchain4);
					subchainranks.Add(CrownCommonKeySubchainRank.Page2Subchain5);
					subchainranks.Add(CrownCommonKeySubchainRank.Page2Subchain6);
					subchainranks.Add(CrownCommonKeySubchainRank.Page2Subchain7);
					subchainranks.Add(CrownCommonKeySubchainRank.Page2Subchain8);
					break;
				case "C_Page3":
					subchainranks.Add(CrownCommonKeySubchainRank.Page3Title);
					subchainranks.Add(CrownCommonKeySubchainRank.Page3Subchain1);
					subchainranks.Add(CrownCommonKeySubchainRank.Page3Subchain2);
					subchainranks.Add(CrownCommonKeySubchainRank.Page3Subchain3);
					subchainranks.Add(CrownCommonKeySubchainRank.Page3Subchain4);
					subchainranks.Add(CrownCommonKeySubchainRank.Page3Subchain5);
					subchainranks.Add(CrownCommonKeySubchainRank.Page3Subchain6);
					subchainranks.Add(CrownCommonKeySubchainRank.Page3Subchain7);
					subchainranks.Add(CrownCommonKeySubchainRank.Page3Subchain8);
					break;
			}
			if (subchainranks.Count <= 0)
			{
				return;
			}
			List<MCrownCommonKey> crownCommonKeys = BMobileCrownCommonKey.GetSubchainsByUuids(aDbkey, new List<string> { uuid });
			if (crownCommonKeys == null || crownCommonKeys.Count <= 0 || crownCommonKeys[0].SubchainList == null)
			{
				return;
			}
			List<MCrownCommonKeySubchain> subchains = crownCommonKeys[0].SubchainList.Where(r => subchainranks.Contains(r.Rank)).ToList();
			// Sorting by Rank keeps the tooltip lines in the enum's order, whatever order the data
			// layer returned.
			subchains.Sort((x, y) => x.Rank.CompareTo(y.Rank));
			if (subchains.Count <= 0)
			{
				return;
			}
			string toolTip = string.Empty;
			foreach (MCrownCommonKeySubchain subchain in subchains)
			{
				// Subchains with no name add no line, so blank slots leave no gaps.
				if (string.IsNullOrEmpty(subchain.Name))
				{
					continue;
				}
				// A title line shows only its name, and other lines show name, a space and the
				// URL. For example, title "A" and subchain "B" with URL "u" give "A\r\nB u\r\n".
				if (subchain.Rank == CrownCommonKeySubchainRank.Page1Title || subchain.Rank == CrownCommonKeySubchainRank.Page2Title || subchain.Rank == CrownCommonKeySubchainRank.Page3Title)
				{
					toolTip += (subchain.Name = subchain.Name + "\r\n");
				}
				else
				{
					toolTip += subchain.Name + " " + subchain.Url + "\r\n";
				}
			}
			MyDataGridViewTextAndImageCell cell = myDGV_CommonKeywords[e.ColumnIndex, e.RowIndex] as MyDataGridViewTextAndImageCell;
			cell.ToolTipText = toolTip;
		}

		private void myDGV_CommonKeywords_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
		{
			// A click on a new column starts ascending and a repeat click on the same column
			// toggles. For example, Status gives Asc, Status again gives Desc, then Pause gives
			// Asc.
			if (lastOrderColumnName != myDGV_CommonKeywords.Columns[e.ColumnIndex].DataPropertyName)
			{
				tempOrder = Order.Asc;
			}
			else
			{
				tempOrder = tempOrder == Order.Asc ? Order.Desc : Order.Asc;
			}
			lastOrderColumnName = myDGV_CommonKeywords.Columns[e.ColumnIndex].DataPropertyName;
			// Clearing first means only the clicked column's criteria apply.
			sqlSorts.Clear();
			switch (myDGV_CommonKeywords.Columns[e.ColumnIndex].DataPropertyName)
			{
				case "Status":
					sqlSorts.Add(new SqlSort { ColumnName = ColumnName.ECrownCommonKey.Status.ToString(), Order = tempOrder });
					break;
				case "Pause":
					sqlSorts.Add(new SqlSort { ColumnName = ColumnName.ECrownCommonKey.Pause.ToString(), Order = tempOrder });
					break;
				// Any column other than Status or Pause sorts by group and then by id, both
				// in the same direction.
				default:
					sqlSorts.Add(new SqlSort { ColumnName = ColumnName.ECrownCommonKey.Groupuuid.ToString(), Order = tempOrder });
					sqlSorts.Add(new SqlSort { ColumnName = ColumnName.ECrownCommonKey.ExtraideaId.ToString(), Order = tempOrder });
					break;
			}
			// Due time 0 with an infinite period makes the timer's callback run once, at once.
			runWorkerAsyncTimer.Change(0, Timeout.Infinite);
		}

		private void myDGV_CommonKeywords_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
		{
			DataGridView grid = sender as DataGridView;
			// DataGridView reuses editing controls, so handlers are attached only when the
			// matching flag is set. The two flags swap on each attach, so the combo and text-box
			// handlers are hooked in turn.
			if (e.Control.GetType() == typeof(DataGridViewMyImageDropDownEditingControl))
			{
				ComboBox comboBox = (ComboBox)e.Control;
				comboBox.Items.Clear();
				// The inline combo is refilled from the panel's cbPause so both offer the same
				// items.
				object[] items = new object[cbPause.Items.Count];
				cbPause.Items.CopyTo(items, 0);
				comboBox.Items.AddRange(items);
				comboBox.DropDownStyle = ComboBoxStyle.DropDownList;
				comboBox.Tag = grid.CurrentCell.ColumnIndex;
				if (iEventCombox)
				{
					comboBox.SelectionChangeCommitted += new EventHandler(cbPause_SelectionChangeCommitted);
					iEventCombox = false;
					iEventTextBox = true;
				}
			}
			else if (e.Control.GetType() == typeof(MyDataGridViewTextAndImageCell.DataGridViewMyTextAndImageEditingControl) && iEventTextBox)
			{
				editTextBox = (MyTextBox)e.Control;
				editTextBox.Leave += new EventHandler(tb_Leave);
				iEventTextBox = false;
				iEventCombox = true;
			}
			// The handler is removed before any case below adds it again, so a reused text box
			// holds at most one tbUrl_TextChanged subscription. Removal with a new delegate works
			// because delegates compare by target and method.
			MyTextBox reusedTextBox = e.Control as MyTextBox;
			if (reusedTextBox != null)
			{
				reusedTextBox.TextChanged -= new EventHandler(tbUrl_TextChanged);
			}
			switch (grid.Columns[grid.CurrentCell.ColumnIndex].DataPropertyName)
			{
				case "Pause":
					((ComboBox)e.Control).Text = grid.CurrentCell.Value.ToString();
					break;
				case "Page1PicUrl":
					editTextBox = (MyTextBox)e.Control;
					// Name and Tag identify the picture URL for tb_Leave. A non-empty Name also
					// keeps tb_Leave from its early return during multi-selection.
					editTextBox.Name = "tbPic1Url";
					editTextBox.MaxLength = tbPic1Url.MaxLength;
					editTextBox.Tag = MobileCrownCommonKeywordUpdateValue.EType.Page1PicUrl;
					editTextBox.TextChanged += new EventHandler(tbUrl_TextChanged);
					break;
				case "Page2PicUrl":
					editTextBox = (MyTextBox)e.Control;
					editTextBox.Name = "tbPic2Url";
					editTextBox.MaxLength = tbPic2Url.MaxLength;
					editTextBox.Tag = MobileCrownCommonKeywordUpdateValue.EType.Page2PicUrl;
					editTextBox.TextChanged += new EventHandler(tbUrl_TextChanged);
					break;
				case "Page3PicUrl":
					editTextBox = (MyTextBox)e.Control;
					editTextBox.Name = "tbPic3Url";
					editTextBox.MaxLength = tbPic1Url.MaxLength;
					editTextBox.Tag = MobileCrownCommonKeywordUpdateValue.EType.Page3PicUrl;
					editTextBox.TextChanged += new EventHandler(tbUrl_TextChanged);
					break;
			}
		}

		/// <summary>
		/// For the panel combo, the iDifferent item is never applied as a value. Once a real value
		/// is chosen, it is removed from lists holding more than two items.
		/// </summary>
		private void cbPause_SelectedValueChanged(object sender, EventArgs e)
		{
			ComboBox comboBox = (ComboBox)sender;
			MyItem selectedItem = (MyItem)comboBox.SelectedItem;
			if (comboBox.Name == "cbPause")
			{
				if (selectedItem == null || selectedItem.Text == iDifferent)
				{
					return;
				}
				if (comboBox.Items.Count > 2)
				{
					for (int i = 0; i < comboBox.Items.Count; i++)
					{
						MyItem item = comboBox.Items[i] as MyItem;
						if (item.Text == iDifferent)
						{
							comboBox.Items.RemoveAt(i);
							break;
						}
					}
				}
			}
			if (selectedItem == null)
			{
				return;
			}
			// Item values are booleans, so the pause state is saved directly and then the display
			// is restored.
			UpdatePause((bool)selectedItem.Value);
			recoverDispalyAfterEdit();
		}

		/// <summary>
		/// Does the same as cbPause_SelectedValueChanged. EditingControlShowing subscribes this one
		/// to the inline grid combo, so it fires only on a committed user choice.
		/// </summary>
		private void cbPause_SelectionChangeCommitted(object sender, EventArgs e)
		{
			ComboBox comboBox = (ComboBox)sender;
			MyItem selectedItem = (MyItem)comboBox.SelectedItem;
			if (comboBox.Name == "cbPause")
			{
				if (selectedItem.Text == iDifferent)
				{
					return;
				}
				if (comboBox.Items.Count > 2)
				{
					for (int i = 0; i < comboBox.Items.Count; i++)
					{
						MyItem item = comboBox.Items[i] as MyItem;
						if (item.Text == iDifferent)
						{
							comboBox.Items.RemoveAt(i);
							break;
						}
					}
				}
			}
			if (selectedItem == null)
			{
				return;
			}
			UpdatePause((bool)selectedItem.Value);
			recoverDispalyAfterEdit();
		}

		private void tb_Leave(object sender, EventArgs e)
		{
			TextBox textBox = sender as TextBox;
			// An unnamed editor with more than one keyword selected leaves without saving. The
			// picture URL editors are named in EditingControlShowing, so they go on.
			if (string.IsNullOrEmpty(textBox.Name) && selectedUuids.Count > 1)
			{
				return;
			}
			// The Tag must hold an EType, as EditingControlShowing sets for the picture URL
			// columns.
			MobileCrownCommonKeywordUpdateValue.EType type = (MobileCrownCommonKeywordUpdateValue.EType)textBox.Tag;
			string text = MyTools.ReplaceSpace(textBox.Text.Trim());
			// Text equal to iDifferent means the value was left untouched, so nothing is saved.
			// Any other text is saved by picture slot and the edit area is refreshed.
			if (iDifferent != text)
			{
				switch (type)
				{
					case MobileCrownCommonKeywordUpdateValue.EType.Page1PicUrl:
						UpdatePicUrl(CrownCommonKeyPicType.Pic1, text);
						break;
					case MobileCrownCommonKeywordUpdateValue.EType.Page2PicUrl:
						UpdatePicUrl(CrownCommonKeyPicType.Pic2, text);
						break;
					case MobileCrownCommonKeywordUpdateValue.EType.Page3PicUrl:
						UpdatePicUrl(CrownCommonKeyPicType.Pic3, text);
						break;
				}
				SetTableEditAreaAfterSelectChange();
			}
			// Display is restored whether or not anything was saved.
			recoverDispalyAfterEdit();
		}

		private void tbUrl_TextChanged(object sender, EventArgs e)
		{
			MyBaseTextBox textBox = sender as MyBaseTextBox;
			string url = string.Empty;
			int selectionStart = textBox.SelectionStart;
			// Assigning Text here raises TextChanged again when the text changes, and the nested
			// call then works on the normalized text.
			textBox.Text = CrownCommonKeywordValidator.changeCrownCommonKeywordChainUrl(textBox.Text);
			if (!string.IsNullOrEmpty(textBox.Text) && textBox.Text.StartsWith(CpcConstants.HTTP_URL_PROTOCOL))
			{
				// The protocol prefix is left out of the byte count, so the limit applies only to
				// the part after it.
				url = textBox.Text.Substring(CpcConstants.HTTPHEAD_LENTGH);
			}
			else
			{
				url = textBox.Text;
			}
			// Assigning Text resets the caret, so the saved position is put back.
			textBox.SelectionStart = selectionStart;
			byte[] bytes = Encoding.Default.GetBytes(url);
			int length = bytes.Length;
			// The URL part may use MaxLength minus HTTPHEAD_LENTGH bytes in the default encoding.
			// For example, with MaxLength 100 and a head length of 7, a 95-byte URL is cut to 93
			// bytes and the prefix is put back if it was there.
			if (length > textBox.MaxLength - CpcConstants.HTTPHEAD_LENTGH)
			{
				textBox.Text = textBox.Text.StartsWith(CpcConstants.HTTP_URL_PROTOCOL)
					? CpcConstants.HTTP_URL_PROTOCOL + MyExtraidea.CutToByteLength(url, textBox.MaxLength - CpcConstants.HTTPHEAD_LENTGH)
					: MyExtraidea.CutToByteLength(url, textBox.MaxLength - CpcConstants.HTTPHEAD_LENTGH);
			}
		}

		public void SeniorEditorReplace()
		{
			// Only the replace editor tells the user when nothing is selected; the prefix/suffix
			// and URL editors return silently.
			if (selectedUuids == null || selectedUuids.Count == 0)
			{
				MyMessageDialog messageDialog = new MyMessageDialog(AppErrors.System_Title_Pompt, "对不起,没有可替换的内容", DialogType.MESSAGE, MessageBoxButtons.OK);
				messageDialog.Show(this);
				return;
			}
			MyTextReplace textReplace = new MyTextReplace(selectedUuids, crownCommonKeyTextReplace);
			if (textReplace.ShowDialog(this.ParentForm) == DialogResult.OK)
			{
				// When the dialog made copies, the whole list reloads with Loading. Otherwise a
				// repaint and a button refresh are enough. Tab error info is updated in both
				// cases.
				if (textReplace.IsCopy)
				{
					Loading();
				}
				else
				{
					this.Refresh();
					UpdateButtonState();
				}
				UpdateTabErrorInfo();
			}
		}

		public void button_Replace_Click(object sender, EventArgs e)
		{
			SeniorEditorReplace();
		}

		public void SeniorEditorPreSuffix()
		{
			if (selectedUuids == null || selectedUuids.Count == 0)
			{
				return;
			}
			MyPreSuffix preSuffix = new MyPreSuffix(selectedUuids, crownCommonKeyAddFix);
			if (preSuffix.ShowDialog(this.ParentForm) == DialogResult.OK)
			{
				if (preSuffix.IsCopy)
				{
					Loading();
				}
				else
				{
					this.Refresh();
					UpdateButtonState();
				}
				UpdateTabErrorInfo();
			}
		}

		public void btn_PreSuf_Click(object sender, EventArgs e)
		{
			SeniorEditorPreSuffix();
		}

		public void SeniorEditorUrl()
		{
			if (selectedUuids == null || selectedUuids.Count == 0)
			{
				return;
			}
			MyAdvancedUrl advancedUrl = new MyAdvancedUrl(selectedUuids, crownCommonKeyAdvanceUrl);
			if (advancedUrl.ShowDialog(this.ParentForm) == DialogResult.OK)
			{
				// The URL dialog changes the selected keywords' URLs, so the edit area is
				// refreshed from them.
				SetTableEditAreaAfterSelectChange();
				UpdateTabErrorInfo();
				UpdateButtonState();
			}
		}

		public void btn_Url_Click(object sender, EventArgs e)
		{
			SeniorEditorUrl();
		}

		private void btn_preview_Click(object sender, EventArgs e)
		{
			// Preview runs only when exactly one keyword is selected.
			if (selectedUuids != null && selectedUuids.Count == 1)
			{
				MCrownCommonKey crownCommonKey = BMobileCrownCommonKey.GetExtraideaByID(aDbkey, selectedUuids[0]);
				MyMobileCrownCommonKeyPreview preview = new MyMobileCrownCommonKeyPreview(crownCommonKey);
				preview.ShowDialog(this);
			}
		}

		private void ModifyPage(MobileCrownCommonKeyPageType pageType)
		{
			// All selected keywords go to the page editor together, and nothing opens if none
			// load.
			List<MCrownCommonKey> crownCommonKeys = BMobileCrownCommonKey.GetExtraideaByIDs(aDbkey, selectedUuids);
			if (crownCommonKeys == null || crownCommonKeys.Count == 0)
			{
				return;
			}
			MyMobileCrownCommonKeyPageEdit pageEdit = new MyMobileCrownCommonKeyPageEdit(pageType, crownCommonKeys);
			if (pageEdit.ShowDialog() == DialogResult.OK)
			{
				// The edited keywords are saved together with the group uuid of each one.
				UpdateCrownCommonKey(pageEdit.EditResults, pageEdit.EditResults.Select(r => r.Groupuuid).ToList());
			}
		}

		private void btPageEdit_Click(object sender, EventArgs e)
		{
			MyButton button = sender as MyButton;
			if (button != null && !string.IsNullOrEmpty(button.Name))
			{
				// The last character of the button name is parsed as the page type number; a name
				// ending in "2" gives page type 2. A non-digit last character makes int.Parse
				// throw.
				ModifyPage((MobileCrownCommonKeyPageType)int.Parse(button.Name[button.Name.Length - 1].ToString()));
			}
		}

		private void btAddTabPic_Click(object sender, EventArgs e)
		{
			MyButton button = sender as MyButton;
			if (button != null)
			{
				// A name like "btAddPic2" gives index "2" and Pic type 1, since picture types
				// count from 0 while button names count from 1.
				string index = button.Name.Replace("btAddPic", "");
				CrownCommonKeyPicType picType = (CrownCommonKeyPicType)(int.Parse(index) - 1);
				// Only direct children of panel_edit are searched, so the delete button and
				// picture box must sit straight on that panel.
				Control[] deleteButtons = panel_edit.Controls.Find("btDeletePic" + index, false);
				Control[] pictureBoxes = panel_edit.Controls.Find("lbPic" + index, false);
				MyButton deleteButton = null;
				PictureBox pictureBox = null;
				if (deleteButtons.Length > 0)
				{
					deleteButton = deleteButtons[0] as MyButton;
				}
				if (pictureBoxes.Length > 0)
				{
					pictureBox = pictureBoxes[0] as PictureBox;
				}
				// Uploads are capped at 55 KB and must be exactly 134 by 134 pixels.
				string fileName = AddPic(55, 134, 134, pictureBox, deleteButton);
				// isAddPicOK tells a chosen valid file from a cancel or a rejection, both of which
				// return an empty name.
				if (isAddPicOK)
				{
					UpdatePicFile(picType, fileName);
				}
			}
		}

		private string AddPic(int picSizeK, int imgWidth, int imgHeight, PictureBox picShowBox, MyButton deletePicButton)
		{
			isAddPicOK = false;
			string fileName = string.Empty;
			OpenFileDialog openFileDialog = new OpenFileDialog();
			openFileDialog.Title = "上传文件";
			openFileDialog.Filter = "图片文件(*.jpg,*.jpeg,*.png)|*.jpg;*.jpeg;*.png";
			if (openFileDialog.ShowDialog() == DialogResult.OK)
			{
				Image image = null;
				try
				{
					// The limit is in bytes, picSizeK times 1024; for 55 that is 56320 bytes.
					if (new FileInfo(openFileDialog.FileName).Length > picSizeK * 1024)
					{
						new MyMessageDialog("错误", string.Format("图片大小超过{0}K，请重新上传。", picSizeK), DialogType.WARNING, MessageBoxButtons.OK).ShowDialog(this);
						return string.Empty;
					}
					image = Image.FromFile(openFileDialog.FileName);
					// Both dimensions must match exactly; a larger or smaller image is rejected.
					if (image.Height == imgHeight && image.Width == imgWidth)
					{
						fileName = openFileDialog.FileName;
						if (picShowBox != null && deletePicButton != null)
						{
							deletePicButton.Visible = !string.IsNullOrEmpty(picShowBox.ImageLocation);
						}
					}
					else
					{
						new MyMessageDialog("错误", string.Format("图片尺寸不等于{0}*{1}像素，请重新上传。", imgWidth, imgHeight), DialogType.WARNING, MessageBoxButtons.OK).ShowDialog(this);
						return string.Empty;
					}
				}
				catch (Exception)
				{
					new MyMessageDialog("错误", "图片格式错误，请重新上传。", DialogType.WARNING, MessageBoxButtons.OK).ShowDialog(this);
					return string.Empty;
				}
				finally
				{
					// Image.FromFile keeps the file locked until the image is disposed, so it is
					// released even on the error paths.
					if (image != null)
					{
						image.Dispose();
					}
				}
				// Reached only when no return in the try ran, so every rejection leaves the flag
				// false.
				isAddPicOK = true;
			}
			else
			{
				isAddPicOK = false;
			}
			return fileName;
		}

		private void btDeletePic_Click(object sender, EventArgs e)
		{
			// Nothing is changed unless the user confirms the deletion first.
			MyMessageDialog messageDialog = new MyMessageDialog("删除图片", string.Format("确定删除该图片吗？", "图片"), DialogType.WARNING, MessageBoxButtons.OKCancel);
			if (DialogResult.OK != messageDialog.ShowDialog())
			{
				return;
			}
			MyButton button = sender as MyButton;
			if (button == null)
			{
				return;
			}
			CrownCommonKeyPicType picType;
			// The sender is matched by name to one of the three delete buttons; any other sender
			// is ignored.
			if (button.Name == btDeletePic1.Name)
			{
				picType = CrownCommonKeyPicType.Pic1;
			}
			else if (button.Name == btDeletePic2.Name)
			{
				picType = CrownCommonKeyPicType.Pic2;
			}
			else if (button.Name == btDeletePic3.Name)
			{
				picType = CrownCommonKeyPicType.Pic3;
			}
			else
			{
				return;
			}
			// Passing null as the file clears the picture for that slot.
			UpdatePicFile(picType, null);
		}

		public TabSearchListControl SearchControl
		{
			get { return tabSearchListControl1; }
		}

		protected override void Dispose(bool disposing)
		{
			// Disposes the designer-created components before the base control releases its own
			// resources.
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
	}
}
