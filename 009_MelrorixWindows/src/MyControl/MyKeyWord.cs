/*
 * Event handling for a keyword list user control: it normalises the destination URL box, adds a
 * delete-duplicates menu button to the search tab strip, exports the selected keywords, edits a
 * colour tag, opens a search-term report, raises a trace URL event and refreshes the keyword tab's
 * error marker. SelectedUuids supplies the keywords for both export and report. The aDbkey field
 * identifies the current account for export, the colour-tag dialog and the error lookup. The
 * export click handler and Dowork share expFilePath and exportSuccess, so Dowork only makes sense
 * when called from that handler.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Data;
using Melrorix.MyControl;
using Melrorix.Language;

using RENNOTIA.Bll;
using RENNOTIA.BizConst.Constants;
using RENNOTIA.Common;
using RENNOTIA.Log;
using RENNOTIA.Model;
using Melrorix.Present.ViewInterface;
using Melrorix.Windows.MyControl.SearchTermsReport;
using C = RENNOTIA.BizConst.Constants.CpcConstants;

namespace Melrorix.Windows.MyControl
{
    public partial class MyKeyWord : UserControl, IKeywordListView
    {
        #region 设置关键词组出价

        #endregion

        #region 设置关键词目标链接

        #endregion

        #region 设置状态
        #endregion

        #region 设置匹配方式
        #endregion

        #region 设置颜色标识
        #endregion

        #region 回调函数

        #endregion

        #region 更新数据

        #endregion

        #region 改变destinationUrl
        /// <summary>
        /// Swaps the full-width "。" for "." as the user types. The caret position is saved first
        /// because assigning Text moves the caret; a re-entry through this handler finds no more
        /// "。" to replace.
        /// </summary>
        private void textBox_destinationUrl_TextChanged(object sender, EventArgs e)
        {
            //。替换成.
            int index = textBox_destinationUrl.SelectionStart;
            // Both characters are one char long, so "a。b" becomes "a.b" at the same length and the
            // saved caret index still points to the same place.
            textBox_destinationUrl.Text = textBox_destinationUrl.Text.Replace("。", ".");
            textBox_destinationUrl.SelectionStart = index;
        }

        #endregion

        #region mydgv为markupdata时滚动事件
        #endregion

        #region 界面上的更新相关
        #endregion

        #region 重复的关键词

        /// <summary>
        /// The work is posted with BeginInvoke, so this can be called from any thread; it runs
        /// asynchronously and the caller returns before the tab strip is rebuilt.
        /// </summary>
        public void UpdateSearchAndFilterTabs()
        {
            this.tabSearchListControl1.BeginInvoke(new MyDelegate(delegate
            {
                // The extra button appears only when the main form's search condition is exactly
                // this duplicate-keyword string.
                if (MyApplication.C_MainForm.SearchCondition == "重复的关键词")
                {
                    MyButtonWithMenu btnDeleteRepeatKeyword = new MyButtonWithMenu();
                    btnDeleteRepeatKeyword.Margin = new System.Windows.Forms.Padding(0);
                    btnDeleteRepeatKeyword.BackGroundColor = System.Drawing.Color.FromArgb(217, 231, 242);
                    btnDeleteRepeatKeyword.BorderColor = System.Drawing.Color.FromArgb(242, 250, 255);
                    btnDeleteRepeatKeyword.Cursor = System.Windows.Forms.Cursors.Hand;
                    btnDeleteRepeatKeyword.FlatAppearance.BorderSize = 0;
                    btnDeleteRepeatKeyword.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
                    // The order of these four items matters: btnDeleteRepeatKeyword_MenuClicked
                    // maps indexes 0 to 3 to sort fields in this same order.
                    btnDeleteRepeatKeyword.MenuNames.Add(new ButtonMenuItem() { Text = "计算机质量度最低" });
                    btnDeleteRepeatKeyword.MenuNames.Add(new ButtonMenuItem() { Text = "移动质量度最低" });
                    btnDeleteRepeatKeyword.MenuNames.Add(new ButtonMenuItem() { Text = "出价最低" });
                    btnDeleteRepeatKeyword.MenuNames.Add(new ButtonMenuItem() { Text = "消耗最低" });
                    btnDeleteRepeatKeyword.MouseOverColor = System.Drawing.Color.FromArgb(156, 211, 250);
                    btnDeleteRepeatKeyword.Name = "btnDeleteRepeatKeyword";
                    btnDeleteRepeatKeyword.Size = new System.Drawing.Size(150, 25);
                    btnDeleteRepeatKeyword.State = MyButtonState.Native;
                    btnDeleteRepeatKeyword.Location = new System.Drawing.Point(0, 0);
                    btnDeleteRepeatKeyword.Text = "删除重复关键词";
                    btnDeleteRepeatKeyword.UseVisualStyleBackColor = true;
                    btnDeleteRepeatKeyword.MenuClicked += new System.EventHandler<Melrorix.MyControl.MenuClickedEventArgs>(btnDeleteRepeatKeyword_MenuClicked);
                    // A click on the button body is forwarded to the button's own DropDown_Click
                    // handler.
                    btnDeleteRepeatKeyword.Click += (e, a) => { btnDeleteRepeatKeyword.DropDown_Click(e, a); };
                    this.tabSearchListControl1.AddTabSearchControl(btnDeleteRepeatKeyword);
                }
                else
                {
                    // For any other search condition, extension controls on the tab strip are
                    // removed.
                    this.tabSearchListControl1.ClearExtendControl();
                }
                // Runs in both branches, so the tab strip is refreshed after adding or clearing.
                this.tabSearchListControl1.UpdateSearchTabControls();
            }));
        }

        /// <summary>
        /// Translates the clicked menu index into the field name passed to DeleteKeywordRepeat, for
        /// example index 2 gives "Price". Any other index does nothing.
        /// </summary>
        private void btnDeleteRepeatKeyword_MenuClicked(object sender, MenuClickedEventArgs e)
        {
            switch (e.MenuClickedIndex)
            {
                case 0:
                    {
                        DeleteKeywordRepeat("CpcQuality");
                        break;
                    }
                case 1:
                    {
                        DeleteKeywordRepeat("CpcMobileQuality");
                        break;
                    }
                case 2:
                    {
                        DeleteKeywordRepeat("Price");
                        break;
                    }
                case 3:
                    {
                        DeleteKeywordRepeat("RCost");
                        break;
                    }
            }
        }

        #endregion

        #region 导出
        /// <summary>
        /// Needs at least one selected keyword. The default file name is the user name, "_关键词_", a
        /// label for the current ad type and today's date in yyyy-MM-dd form.
        /// </summary>
        private void TSMI_ExportALL_Click(object sender, EventArgs e)
        {
            if (this.SelectedUuids == null || this.SelectedUuids.Count == 0)
            {
                MyMessageDialog aMyMessageDialog = new MyMessageDialog(AppErrors.System_Title_Pompt, "请选择想要导出的关键词", DialogType.WARNING, MessageBoxButtons.OK);
                aMyMessageDialog.ShowDialog();
                return;
            }
            SaveFileDialog SaveLight = new SaveFileDialog();
            bool isReserve = BAccount.CurrentAdType == MelrorixAdTypes.AdTypeReserve;
            string adTypeName = isReserve ? "输入与搜索生态推广_" : "网页搜索推广_";
            SaveLight.FileName = BUser.CurrentUser.Name + "_关键词_" + adTypeName + DateTime.Now.ToString("yyyy-MM-dd");
            // Every "." in the built name, such as one in the user name, becomes "_", so the only
            // extension is the one the dialog adds from the chosen filter.
            SaveLight.FileName = SaveLight.FileName.Replace(".", "_");
            SaveLight.Filter = "csv file(*.csv)|*.csv|A text file(*.txt)|*.txt";    //设置文件类型
            SaveLight.AddExtension = true;                   //设置默认格式（可以不设）
            SaveLight.Title = "Save  file";                    //对话框标题
            if (SaveLight.ShowDialog() == DialogResult.OK)
            {
                this.expFilePath = SaveLight.FileName;
                // The progress form is given Dowork. ShowDialog blocks until that form closes, so
                // the exportSuccess check below sees the result.
                show = new ShowValueProgress("导出中...", Dowork);                    //调用ShowProgress窗体
                show.ShowDialog(this); //显示ShowProgress窗体
            }

            // If the save dialog was cancelled, exportSuccess is still false from the reset after
            // the last success, so no message is shown.
            if (exportSuccess)
            {
                MyMessageDialog aMyMessageDialog = new MyMessageDialog(AppErrors.System_Title_Pompt, AppErrors.MyExportAccount_ExportSuccess_Content, DialogType.SUCCESS, MessageBoxButtons.OK);
                aMyMessageDialog.ShowDialog();
                // The reset is needed because Dowork's retry loop ends only once this flag turns
                // true.
                exportSuccess = false;
            }
        }

        /// <summary>
        /// Repeats the export until it succeeds. After each failure the user sees the exception
        /// text with Retry/Cancel; Cancel clears the path and leaves exportSuccess false.
        /// </summary>
        private void Dowork()
        {
            do
            {
                try
                {
                    Melrorix.Windows.MyClass.ExportLogic.GridExport.ExportKeyWord(aDbkey, this.expFilePath, SelectedUuids);
                    // The path is cleared after a successful write, so a later export must choose
                    // a file again.
                    expFilePath = string.Empty;
                    exportSuccess = true;
                }
                catch (Exception ae)
                {
                    if (MessageBox.Show(ae.Message + "\r\n请关闭打开文件重试", "提示信息", MessageBoxButtons.RetryCancel) == DialogResult.Cancel)
                    {
                        expFilePath = string.Empty;
                        break;
                    }
                }
            } while (!exportSuccess);
        }
        #endregion

        #region 改变颜色标签
        /// <summary>
        /// Restores the label's normal background when the pointer leaves; lbl_colorTag_MouseMove
        /// sets the hover colour.
        /// </summary>
        private void lbl_colorTag_MouseLeave(object sender, EventArgs e)
        {
            Label label = (Label)sender;
            label.BackColor = System.Drawing.Color.FromArgb(244, 249, 255);
        }

        /// <summary>
        /// Opens the colour tag dialog seeded with the label's Tag as the current value. Only an OK
        /// result with a different value updates the tag and refreshes the display, buttons and tab
        /// error. recoverDispalyAfterEdit runs whatever the outcome.
        /// </summary>
        private void lbl_colorTag_Click(object sender, EventArgs e)
        {
            Label label = (Label)sender;
            MyColorTagModify myColorTagModify = new MyColorTagModify();
            int curTagVal = label.Tag.MyToInt32();
            myColorTagModify.SetColorTags(aDbkey, 1, curTagVal);
            DialogResult result = myColorTagModify.ShowDialog();
            if (result == DialogResult.OK)
            {
                int nowTagVal = myColorTagModify.TagValue;
                if (nowTagVal != curTagVal)
                {
                    UpdateColorTag(nowTagVal);
                    SetKeyWordControlInfo();//更新显示
                    UpdateButtonState();
                    UpdateTabErrorInfo();
                }
            }
            recoverDispalyAfterEdit();
        }
        private void lbl_colorTag_MouseMove(object sender, MouseEventArgs e)
        {
            Label label = (Label)sender;
            label.BackColor = System.Drawing.Color.FromArgb(156, 211, 250);
        }
        #endregion

        #region 关键词报告
        /// <summary>
        /// Requires between 1 and 5000 selected keywords: 5000 passes, 5001 is rejected with a
        /// warning.
        /// </summary>
        private void TSMI_SearchReport_Click(object sender, EventArgs e)
        {
            if (this.SelectedUuids == null || this.SelectedUuids.Count == 0)
            {
                MyMessageDialog aMyMessageDialog = new MyMessageDialog(AppErrors.System_Title_Pompt,
                                                    "请选择想要导出的关键词", DialogType.WARNING, MessageBoxButtons.OK);
                aMyMessageDialog.ShowDialog();
                return;
            }
            if (this.SelectedUuids.Count > 5000)
            {
                MyMessageDialog tipMsgbox = new MyMessageDialog(AppErrors.System_Title_Pompt,
                                                                "关键词已超过最大限制数量5000个，请重新选择！", DialogType.WARNING, MessageBoxButtons.OK);
                tipMsgbox.ShowDialog();
                return;
            }

            GenerateSearchTermReport frmGenerateSearchTermReport = new GenerateSearchTermReport();
            frmGenerateSearchTermReport.AddSearchKeywordByIds(this.SelectedUuids);
            frmGenerateSearchTermReport.ShowDialog();
        }
        #endregion

        #region url追踪
        /// <summary>
        /// Raised when the trace-URL menu item is clicked, passing the menu item as sender; with no
        /// subscribers nothing happens.
        /// </summary>
        public event EventHandler TraceUrlClicked;
        private void TSMI_TraceUrl_Click(object sender, EventArgs e)
        {
            if (TraceUrlClicked != null)
            {
                TraceUrlClicked(sender, e);
            }
        }

        #endregion

        #region
        /// <summary>
        /// Rebuilds aDbkey from the current user's account ID when a user exists; otherwise the
        /// existing key is kept, and the method returns if there is none.
        /// </summary>
        public void UpdateTabErrorInfo()
        {
            if (BUser.CurrentUser != null)
            {
                aDbkey = new DBKey
                {
                    Type = RENNOTIA.Model.DBType.Account,
                    Key = BUser.CurrentUser.AccountID.ToString()
                };
            }
            if (aDbkey == null) return;
            // The delegate reads the aDbkey field when it runs on the tab bar's thread, not when
            // it is queued, so a later change to the field before then is what gets used.
            MyApplication.C_TabBar.BeginInvoke(new MyDelegate(delegate
                {
                    MyApplication.C_TabBar.UpdateTabError(Melrorix.MyControl.MyControl.TabItem.keyword, RENNOTIA.Bll.BKeyWord.IdHaveOtherLocalState(aDbkey));
                }));
        }
        #endregion

        /// <summary>
        /// Disposes the designer's components container only on explicit disposal, then lets the
        /// base control release its own resources.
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
