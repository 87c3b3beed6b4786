/*
 * Handles editing and export of ideas (creatives) for the current account database `aDbkey`. Edits
 * to URL text boxes are trimmed to a byte limit, shown as a count and fed to the preview. Exports
 * of the selected ideas or shadow ideas run through a modal progress dialog. The dialog's work
 * method writes the file and sets a success flag, which the click handler reads and resets
 * afterwards. Status and color updates write back to the ideas, optionally re-run A/B repeat-tag
 * validation, refresh the group nodes and evict the affected uuids from `BIdea.bindingDataKey`
 * before the grid redraws.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using RENNOTIA.API.Melrorix.MelrorixProject.BLL.Vaildata;
using RENNOTIA.BizConstants;
using SG.BizService.Common;
using RENNOTIA.Common;
using SG.DataColumn;
using SG.Language;
using RENNOTIA.Model;
using SG.BizService;
using RENNOTIA.Bll;
using RENNOTIA.BizConst;
using RENNOTIA.BizConst.Constants;
using Melrorix.Language;
using Melrorix.MyControl;
using Melrorix.Present;
using SG.BizService.MelrorixAPI;
using Melrorix.Windows.MyClass.ExportLogic;

namespace Melrorix.Windows.MyControl
{
    /// <summary>
    /// 创意模块
    /// </summary>
    public partial class MyIdea : UserControl
    {
        private void Url_TextBox_TextChanged(object sender, EventArgs e)
        {
            MyTextBox txt = sender as MyTextBox;
            // The caret position is saved first because assigning `Text` below moves the caret.
            int start = txt.SelectionStart;
            string text = MyConvert.ConvertToEn(txt.Text);
            int replaceCount = text.Count(c => c == '{' || c == '}');
            // The count leaves out the protocol prefix when present, and excludes every `{` and
            // `}` character.
            int count = text.StartsWith(CpcConstants.HTTP_URL_PROTOCOL) ? MyValidata.StrLength(text.Substring(CpcConstants.HTTPHEAD_LENTGH)) - replaceCount : MyValidata.StrLength(text) - replaceCount;
            if (count > txt.MaxLength - CpcConstants.HTTPHEAD_LENTGH)
            {
                // If the loop below never gets within the limit, `sub` stays at the last index and
                // only the final character is cut.
                int sub = text.Length - 1;
                byte[] byteStr;
                //从右向左截取最大长度的字节位置
                for (int i = text.Length - 1; i >= 0; i--)
                {
                    byteStr = Encoding.Default.GetBytes(text.Substring(i, 1));
                    //排除替换符长 度
                    if (!Encoding.Default.GetString(byteStr).Equals("{") && !Encoding.Default.GetString(byteStr).Equals("}"))
                    {
                        // Only non-brace characters count, and each one takes off its
                        // `Encoding.Default` byte length. For example, if the count is 3 over the
                        // limit and the last two such characters take 2 bytes each, the first step
                        // leaves it 1 over. The second step brings it within the limit, so `sub`
                        // is the second-to-last index and both characters are removed.
                        count -= byteStr.Length;
                        //当字节数从右向左减到最大长度以内时就是要截取的位置
                        if (count <= txt.MaxLength - CpcConstants.HTTPHEAD_LENTGH)
                        {
                            sub = i;
                            break;
                        }
                    }

                }
                text = txt.Text.Remove(sub);
            }
            txt.Text = text;
            txt.SelectionStart = start;
            if (textboxWordCountMapping.Keys.Contains(txt))
            {
                // The counter shows the count computed before trimming against the limit, and only
                // text boxes registered in `textboxWordCountMapping` have one.
                textboxWordCountMapping[txt].Text = String.Format("{0}/{1}", count, txt.MaxLength - CpcConstants.HTTPHEAD_LENTGH);
            }
            // The preview is rebuilt after every change, trimmed or not.
            SetIdeaViewHtml();
        }
        /// <summary>
        /// 异步修改数据的进度回调事件
        /// </summary>
        /// <param name="result"></param>
        private void InsertAsyncCallback(IAsyncResult result)
        {
            UpdateAsyncCallbackEvnetResult iresult = (UpdateAsyncCallbackEvnetResult)result.AsyncState;
            // The row number is offset by 50000 for each earlier page. For example, page 3 with
            // `CurrentNumber` 120 reports 100120 of `totalNum`.
            iShowStateProgress.ReportProgress(0, String.Format(updateProgress, 50000 * (curPageNo - 1) + iresult.CurrentNumber, totalNum));
        }
       
        private void TSMI_ExportALL_Click(object sender, EventArgs e)
        {
            if (selectedUuids == null || selectedUuids.Count == 0)
            {
                MyMessageDialog warningDialogCreateIdea = new MyMessageDialog(AppErrors.System_Title_Pompt, "请选择想要导出的创意", DialogType.WARNING, MessageBoxButtons.OK);
                warningDialogCreateIdea.ShowDialog();
                return;
            }
            SaveFileDialog dialog = new SaveFileDialog();
            // The proposed file name names the promotion type, chosen by whether the current ad
            // type is `SearchEnginePro`.
            bool useExp = BAccount.CurrentAdType == MelrorixAdTypes.SearchEnginePro;
            string searchStr = useExp ? "输入与搜索生态推广_" : "网页搜索推广_";
            dialog.FileName = BUser.CurrentUser.Name + "_创意_" + searchStr + DateTime.Now.ToString("yyyy-MM-dd");
            // Every dot in the proposed name, such as one in the user name, becomes an underscore,
            // and `AddExtension` then appends the extension of the chosen filter.
            dialog.FileName = dialog.FileName.Replace(".", "_");
            dialog.Filter = "csv file(*.csv)|*.csv|A text file(*.txt)|*.txt";
            dialog.AddExtension = true;
            dialog.Title = "Save  file";

            if (dialog.ShowDialog() == DialogResult.OK)
            {
                expFilePath = dialog.FileName;
                // `Dowork` runs inside the progress dialog and reads `expFilePath` and
                // `selectedUuids`, so both must be set before this call.
                show = new ShowValueProgress("导出中...", Dowork);
                show.ShowDialog(this);
            }
            // `exportSuccess` is set only by `Dowork`. When the save dialog is cancelled it stays
            // false, and it is reset after the message so the next export starts clean.
            if (exportSuccess)
            {
               MyMessageDialog MyMessageDialog = new MyMessageDialog(AppErrors.System_Title_Pompt, AppErrors.MyExportAccount_ExportSuccess_Content, DialogType.SUCCESS, MessageBoxButtons.OK);
               MyMessageDialog.ShowDialog();
               exportSuccess = false;
            }
        }
       
        /// <summary>
        /// 导影子创意
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsm_ImportShadowIdea(object sender, EventArgs e)
        {
            // Only emptiness of the selection is checked here. Which selected ideas are shadow
            // ideas is left to `GridExport.ExportShadow`.
            if (selectedUuids == null || selectedUuids.Count == 0)
            {
                MyMessageDialog warningDialogCreateIdea = new MyMessageDialog(AppErrors.System_Title_Pompt, "请确认所选创意中包含影子创意", DialogType.WARNING, MessageBoxButtons.OK);
                warningDialogCreateIdea.ShowDialog();
                return;
            }
            SaveFileDialog dialog = new SaveFileDialog();
            bool useExp = BAccount.CurrentAdType == MelrorixAdTypes.SearchEnginePro;
            string searchStr = useExp ? "输入与搜索生态推广_" : "网页搜索推广_";
            dialog.FileName = BUser.CurrentUser.Name + "_影子创意_" + searchStr + DateTime.Now.ToString("yyyy-MM-dd");
            dialog.FileName = dialog.FileName.Replace(".", "_");
            dialog.Filter = "csv file(*.csv)|*.csv|A text file(*.txt)|*.txt";
            dialog.AddExtension = true;
            dialog.Title = "Save  file";

            if (dialog.ShowDialog() == DialogResult.OK)
            {
                expFilePath = dialog.FileName;
                ShowValueProgress shadowProgress = new ShowValueProgress("导出中...", ExportShadow);
                shadowProgress.ShowDialog(this);
            }
            // `exportShadow` is set by `ExportShadow` and reset after the message, in the same way
            // as `exportSuccess`.
            if (exportShadow)
            {
                MyMessageDialog MyMessageDialog = new MyMessageDialog(AppErrors.System_Title_Pompt, AppErrors.MyExportAccount_ExportSuccess_Content, DialogType.SUCCESS, MessageBoxButtons.OK);
                MyMessageDialog.ShowDialog();
                exportShadow = false;
            }
        }
        /// <summary>
        /// Repeats the export until it succeeds. On an exception, such as a target file held open,
        /// the user picks Retry to loop again or Cancel to clear the path and leave with
        /// `exportSuccess` false.
        /// </summary>
        private void Dowork()
        {
            do
            {
                try
                {
                    GridExport.ExportIdea(aDbkey, expFilePath, selectedUuids);
                    expFilePath = string.Empty;
                    exportSuccess = true;
                }
                catch (Exception ex)
                {
                    if (MessageBox.Show(ex.Message + "\r\n请关闭打开文件重试", "提示信息", MessageBoxButtons.RetryCancel) == DialogResult.Cancel)
                    {
                        expFilePath = string.Empty;
                        break;
                    }
                }
            } while (!exportSuccess);
        }

        /// <summary>
        /// Same retry loop as `Dowork`, but for shadow ideas, with `exportShadow` as the success
        /// flag.
        /// </summary>
        private void ExportShadow()
        {
            do
            {
                try
                {
                    GridExport.ExportShadow(aDbkey, expFilePath, selectedUuids);
                    expFilePath = string.Empty;
                    exportShadow = true;
                }
                catch (Exception ex)
                {
                    if (MessageBox.Show(ex.Message + "\r\n请关闭打开文件重试", "提示信息", MessageBoxButtons.RetryCancel) == DialogResult.Cancel)
                    {
                        expFilePath = string.Empty;
                        break;
                    }
                }
            } while (!exportShadow);
        }

        private void UpdateIdeaStatus(string [] uuids ,List<string> groupuuids,List<string> aRepTags, List<string> bRepTags, params EValidationcolumn[] columns)
        {
            bool isNeedDV = true;
            // Repeat-tag validation is skipped when both tag lists are null or both are empty.
            if ((aRepTags == null && bRepTags == null) || (aRepTags.Count == 0 && bRepTags.Count == 0))
            {
                isNeedDV = false;
            }
            if (isNeedDV)
            {
                BIdea.DataValidation(aDbkey, groupuuids.ToArray(), aRepTags.ToArray(), bRepTags.ToArray(), columns);
            }

            // The grid scroll position is restored to `currentRowIndex`.
            MyControlDelegate.MyDelegateEvent(myDGV_idea, 
            () =>
            {
                myDGV_idea.FirstDisplayedScrollingRowIndex = currentRowIndex;
            });

            // The affected ad groups are refreshed in the account node tree.
            MyApplication.C_Account.NodesGroupUpdate(aDbkey, BAccount.CurrentAccount.Accountuuid, groupuuids);
            MyControlDelegate.MyDelegateEvent(myDGV_idea,
                () =>
                {
                    // By default only the passed uuids are evicted from the binding cache.
                    List<string> needRemoveUuids = uuids.ToList();

                    if (isNeedDV)
                    {
                        // `AddRange` changes the caller's `aRepTags` list in place, so it then
                        // holds both the A and B tags.
                        aRepTags.AddRange(bRepTags);
                        //在校验A、B标签的情况下需要移出所有被通告到标签的创意
                        needRemoveUuids = BIdea.GetIdeaUuidsByRepeatTags(aDbkey, aRepTags.ToArray());
                    }
                    
                    //从绑定缓存中移除受影响的创意
                    lock (BIdea.bindingDataKey)
                    {
                        foreach (string uuid in needRemoveUuids)
                        {
                            BIdea.bindingDataKey.Remove(uuid);
                        }
                    }

                    myDGV_idea.Refresh();
                    UpdateButtonState();
                    UpdateTabErrorInfo();
                });
        }
        private void lbl_colorTag_MouseLeave(object sender, EventArgs e)
        {
            Label lbl = (Label)sender;
            // Restores the normal background when the pointer leaves the color tag label.
            lbl.BackColor = Color.FromArgb(244, 249, 255);
        }

        private void lbl_colorTag_MouseMove(object sender, MouseEventArgs e)
        {
            Label lbl = (Label)sender;
            // Highlights the label while the pointer is over it.
            lbl.BackColor = Color.FromArgb(156, 211, 250);
        }

        private void lbl_colorTag_Click(object sender, EventArgs e)
        {
            Label currentSender = (Label)sender;
            MyColorTagModify dialog = new MyColorTagModify();
            // The label's `Tag` holds the current color value, which the dialog shows as its
            // starting choice.
            int tag = MyTools.MyToInt32(currentSender.Tag);
            dialog.SetColorTags(aDbkey, 2, tag);
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                int value = dialog.TagValue;
                // Nothing is written unless the user picks a different color.
                if (value != tag)
                {
                    UpdateColorValue(value);
                    SetIdeaControlInfo();
                    UpdateButtonState();
                    UpdateTabErrorInfo();
                }
            }
            // Runs whether the dialog was confirmed or cancelled.
            recoverDispalyAfterEdit();
        }

        private void UpdateColorValue(int tagValue)
        {
            // A copy of the selection is taken so the update works on a fixed list.
            List<string> updateUuids = selectedUuids.ToList();
            Func<MIdea, string, bool> setter = (idea, newValue) =>
            {
                int value = MyConvert.ToInt(newValue);
                // Returning false marks the idea as unchanged.
                if (value == idea.Color) return false;

                idea.Color = value;
                // The state returns to `None` when the color matches `ColorBackup`. For example,
                // with backup 3, setting 5 gives `Update`, and setting 3 again gives `None`.
                idea.ColorTag = idea.Color == idea.ColorBackup ? MelrorixEnum.ColumnState.None : MelrorixEnum.ColumnState.Update;
                return true;
            };
            UpdateIdea(tagValue.ToString(), updateUuids, setter);
        }

        protected override void Dispose(bool disposing)
        {
            // Designer components are released only on an explicit dispose, not from a finalizer.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
