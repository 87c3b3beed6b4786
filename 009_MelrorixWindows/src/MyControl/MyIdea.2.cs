/*
 * Part of the MyIdea user control: it trims URL text boxes to a length limit and refreshes the
 * preview, exports the selected ideas or shadow ideas to a file, refreshes idea error state after
 * validation, and handles color tag labels and URL links. Each export handler stores the chosen
 * path in expFilePath, runs Dowork or ExportShadow inside a ShowValueProgress dialog, and then
 * reads and resets the success flag that the worker set. UpdateIdeaStatus queues its grid work
 * through MyControlDelegate on myDGV_idea.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Data;
using System.Drawing;
using RENNOTIA.Common;
using RENNOTIA.Bll;
using RENNOTIA.Model;
using Melrorix.Language;
using Melrorix.MyControl;
using RENNOTIA.BizConst;
using RENNOTIA.BizConst.Constants;
using Melrorix.Windows.MyClass.ExportLogic;

namespace Melrorix.Windows.MyControl
{
    public partial class MyIdea : UserControl
    {
        /// <summary>
        /// The length is StrLength of the converted text minus the number of braces, skipping the
        /// protocol prefix when present. Above the limit of MaxLength minus HTTPHEAD_LENTGH, the
        /// loop walks back from the end, subtracting each non-brace character's byte count until
        /// the length fits. Example: limit L, len L+2, last two characters one byte each: the last
        /// character leaves L+1, the one before leaves L, so index is Length-2 and both are
        /// removed.
        /// </summary>
        private void Url_TextBox_TextChanged(object sender, EventArgs e)
        {
            var textbox = sender as MyTextBox;
            // Assigning Text moves the caret, so its position is saved here and restored after the
            // assignment.
            int selectIndex = textbox.SelectionStart;
            var text = textbox.Text.ConvertToEn();
            var templateCount = text.Count(c => c == '{' || c == '}');
            var len=text.StartsWith(CpcConstants.HTTP_URL_PROTOCOL)?(text.Substring(CpcConstants.HTTPHEAD_LENTGH).StrLength()-templateCount):(text.StrLength() - templateCount);
            if (len > textbox.MaxLength - CpcConstants.HTTPHEAD_LENTGH)
            {
                // If no position brings the length within the limit, index stays at the last
                // character and only that character is removed.
                int index = text.Length - 1;
                for (int i = text.Length - 1; i >= 0; i--)
                {
                    // The byte count depends on the machine's Encoding.Default.
                    byte[] strB = Encoding.Default.GetBytes(text.Substring(i, 1));
                    if (!Encoding.Default.GetString(strB).Equals("{") && !Encoding.Default.GetString(strB).Equals("}"))
                    {
                        len -= strB.Length; //去掉末尾几个字符后减去字节数  
                        if (len <= textbox.MaxLength - CpcConstants.HTTPHEAD_LENTGH)
                        {
                            index = i;
                            break;
                        }
                    }
                }
                text = textbox.Text.Remove(index);
            }
            // Assigning a changed value raises this handler again for the new text.
            textbox.Text = text;
            textbox.SelectionStart = selectIndex;
            // Only text boxes registered in textboxWordCountMapping have a counter label, shown as
            // current/limit.
            if (this.textboxWordCountMapping.Keys.Contains(textbox))
            {
                this.textboxWordCountMapping[textbox].Text = string.Format("{0}/{1}", len, textbox.MaxLength- CpcConstants.HTTPHEAD_LENTGH);
            }
            SetIdeaViewHtml();
        }

        /// <summary>
        /// 创意修改状态
        /// </summary>
        /// <param name="result"></param>
        private void InsertAsyncCallback(IAsyncResult result)
        {
            // Progress counts across pages of 50000, e.g. page 3 with CurrentNumber 120 reports
            // 100120 of totalNum.
            var asyncResult = (UpdateAsyncCallbackEvnetResult)result.AsyncState;
            //关键词修改状态
            iShowStateProgress.ReportProgress(0, string.Format(updateProgress, 50000 * (curPageNo - 1) + asyncResult.CurrentNumber, totalNum));
        }

        /// <summary>
        /// With nothing selected it warns and stops. Otherwise the default name joins the user
        /// name, a label, the platform name and the date. Cancelling the save dialog leaves
        /// exportSuccess false, so no success message appears.
        /// </summary>
        private void TSMI_ExportALL_Click(object sender, EventArgs e)
        {
            if (this.selectedUuids == null ||this.selectedUuids.Count==0)
            {
                MyMessageDialog prompt = new MyMessageDialog(
                       AppErrors.System_Title_Pompt,
                       "请选择想要导出的创意",
                       DialogType.WARNING,
                       MessageBoxButtons.OK);
                prompt.ShowDialog();
                return;
            }
            SaveFileDialog sfd = new SaveFileDialog();
            var curPlatform = RENNOTIA.Bll.BAccount.CurrentAdType == MelrorixAdTypes.SearchPromotion;
            var fileName = curPlatform ? "输入与搜索生态推广_" : "网页搜索推广_";
            sfd.FileName = RENNOTIA.Bll.BUser.CurrentUser.Name+"_创意_"+fileName +DateTime.Now.ToString("yyyy-MM-dd");
            // Dots become underscores, so the only dot in the final name is the one before the
            // extension added from the filter.
            sfd.FileName = sfd.FileName.Replace(".", "_");
            sfd.Filter = "csv file(*.csv)|*.csv|A text file(*.txt)|*.txt";
            sfd.AddExtension = true;
            sfd.Title = "Save  file";
            if (sfd.ShowDialog() == DialogResult.OK)
            {
                expFilePath = sfd.FileName;
                show = new ShowValueProgress("导出中...", Dowork);
                show.ShowDialog(this);
            }
            // exportSuccess is set by Dowork. Resetting it lets the next export start from false.
            if (exportSuccess)
            {
                MyMessageDialog prompt = new MyMessageDialog(
                       AppErrors.System_Title_Pompt,
                       AppErrors.MyExportAccount_ExportSuccess_Content,
                       DialogType.SUCCESS,
                       MessageBoxButtons.OK);
                prompt.ShowDialog();
                exportSuccess = false;
            }
        }

        /// <summary>
        /// Works like TSMI_ExportALL_Click but runs ExportShadow with a local progress dialog and
        /// the exportShadow flag. The check covers only an empty selection, not whether shadow
        /// ideas are present.
        /// </summary>
        private void tsm_ImportShadowIdea(object sender, EventArgs e)
        {
            if (this.selectedUuids == null || this.selectedUuids.Count == 0)
            {
                MyMessageDialog prompt = new MyMessageDialog(
                       AppErrors.System_Title_Pompt,
                       "请确认所选创意中包含影子创意",
                       DialogType.WARNING,
                       MessageBoxButtons.OK);
                prompt.ShowDialog();
                return;
            }
            SaveFileDialog sfd = new SaveFileDialog();
            var curPlatform = RENNOTIA.Bll.BAccount.CurrentAdType == MelrorixAdTypes.SearchPromotion;
            var fileName = curPlatform ? "输入与搜索生态推广_" : "网页搜索推广_";
            sfd.FileName = RENNOTIA.Bll.BUser.CurrentUser.Name + "_影子创意_" + fileName + DateTime.Now.ToString("yyyy-MM-dd");
            sfd.FileName = sfd.FileName.Replace(".", "_");
            sfd.Filter = "csv file(*.csv)|*.csv|A text file(*.txt)|*.txt";
            sfd.AddExtension = true;
            sfd.Title = "Save  file";
            if (sfd.ShowDialog() == DialogResult.OK)
            {
                expFilePath = sfd.FileName;
                ShowValueProgress shadowShow = new ShowValueProgress("导出中...", ExportShadow);
                shadowShow.ShowDialog(this);
            }
            if (exportShadow)
            {
                MyMessageDialog prompt = new MyMessageDialog(
                       AppErrors.System_Title_Pompt,
                       AppErrors.MyExportAccount_ExportSuccess_Content,
                       DialogType.SUCCESS,
                       MessageBoxButtons.OK);
                prompt.ShowDialog();
                exportShadow = false;
            }
        }
        /// <summary>
        /// Retries the export until it succeeds or the user picks Cancel in the retry prompt. A
        /// cancel clears expFilePath and leaves exportSuccess false, and a success clears the path
        /// and sets the flag.
        /// </summary>
        private void Dowork() {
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
        /// Same retry loop as Dowork, calling GridExport.ExportShadow and setting exportShadow.
        /// </summary>
        private void ExportShadow() {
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
        /// <summary>
        /// 局部更新创意错误状态
        /// </summary>
        /// <param name="uuids"></param>
        private void UpdateIdeaStatus(string[] uuids, List<string> groupuuids, List<string> aRepTags, List<string> bRepTags, params EValidationcolumn[] columns)
        {
            // Validation runs only when the repeat tag lists hold entries. Afterward the grid
            // scrolls back to currentRowIndex and the group nodes reload.
            bool isNeedDV = true;
            if ((aRepTags == null && bRepTags == null) || (aRepTags.Count == 0 && bRepTags.Count == 0))
            {
                isNeedDV = false;
            }
            if (isNeedDV)
            {
                BIdea.DataValidation(aDbkey, groupuuids.ToArray(), aRepTags.ToArray(), bRepTags.ToArray(), columns);
            }
            MyControlDelegate.MyDelegateEvent(myDGV_idea, delegate()
            {
                myDGV_idea.FirstDisplayedScrollingRowIndex = currentRowIndex;
            });
            //加载节点自选质量度
            MyApplication.C_Account.NodesGroupUpdate( aDbkey,BAccount.CurrentAccount.Accountuuid, groupuuids);
            MyControlDelegate.MyDelegateEvent(myDGV_idea, delegate()
            {
                //创意的错误提示
                var newUuids = uuids.ToList();
                // After validation, the affected ideas are every idea sharing one of the repeat
                // tags, not just the passed uuids.
                if (isNeedDV)
                {
                    // This appends bRepTags into the caller's aRepTags list.
                    aRepTags.AddRange(bRepTags);
                    newUuids = BIdea.GetIdeaUuidsByRepeatTags(aDbkey, aRepTags.ToArray());
                }
                // The affected uuids are removed from the shared bindingDataKey collection while
                // holding its lock, before the grid refreshes.
                lock (BIdea.bindingDataKey)
                {
                    foreach (string ideaUuid in newUuids)
                    {
                        BIdea.bindingDataKey.Remove(ideaUuid);
                    }
                }
                myDGV_idea.Refresh();
                //更新状态栏按钮状态
                UpdateButtonState();
                //更新页签错误信息
                UpdateTabErrorInfo();
            });
        }
        /// <summary>
        /// 功能：tooltip指针离开标签背景颜色变化
        /// </summary>
        private void lbl_colorTag_MouseLeave(object sender, EventArgs e)
        {
            Label lblSender = (Label)sender;
            // Restores the resting background when the pointer leaves.
            lblSender.BackColor = Color.FromArgb(244, 249, 255);
        }

        /// <summary>
        /// 功能：tooltip指针经过标签背景颜色变化
        /// </summary>
        private void lbl_colorTag_MouseMove(object sender, MouseEventArgs e)
        {
            Label lblSender = (Label)sender;
            // Highlight color while the pointer is over the label.
            lblSender.BackColor = Color.FromArgb(156, 211, 250);
        }

        /// <summary>
        /// 功能：颜色修改
        /// </summary>
        private void lbl_colorTag_Click(object sender, EventArgs e)
        {
            // The label's Tag holds the current color value. Changes are applied only when the
            // dialog returns OK with a different value, but recoverDispalyAfterEdit runs in every
            // case.
            Label lblSender = (Label)sender;
            MyColorTagModify MyColorTagModify = new MyColorTagModify();
            int defaultTag = lblSender.Tag.MyToInt32();
            MyColorTagModify.SetColorTags(this.aDbkey, 2, defaultTag);
            if (MyColorTagModify.ShowDialog() == DialogResult.OK)
            {
                var aftTagValue = MyColorTagModify.TagValue;
                if (aftTagValue != defaultTag)
                {
                    UpdateColorValue(aftTagValue);
                    SetIdeaControlInfo();
                    UpdateButtonState();
                    UpdateTabErrorInfo();
                }
            }
            this.recoverDispalyAfterEdit();
        }

        private void lb_DefaultVisitUrlRedirect_Click(object sender, EventArgs e)
        {
            // Opens the trimmed URL text, as do the three link handlers below.
            MyClass.Common.AccessUrl(tbVisitUrl.Text.Trim());
        }

        private void lb_DefaultShowUrlRedirect_Click(object sender, EventArgs e)
        {
            MyClass.Common.AccessUrl(tbShowUrl.Text.Trim());
        }

        private void lb_MobileVisitUrlRedirect_Click(object sender, EventArgs e)
        {
            MyClass.Common.AccessUrl(tbMobileVisitUrl.Text.Trim());
        }

        private void lb_MobileShowUrlRedirect_Click(object sender, EventArgs e)
        {
            MyClass.Common.AccessUrl(tbMobileShowUrl.Text.Trim());
        }
        /// <summary>
        /// 颜色批量修改
        /// </summary>
        /// <param name="tagValue"></param>
        private void UpdateColorValue(int tagValue)
        {
            // The selection is copied into a list before UpdateIdea runs. The delegate returns
            // false when the color is unchanged. ColorTag goes back to DEFAULT when the new color
            // equals ColorBackup, e.g. backup 0, current 3, new 0 gives DEFAULT.
            List<string> uuids = selectedUuids.ToList();
            Func<MIdea, string, bool> updateValue = delegate(MIdea idea, string newValue) {
                var aftvalue = newValue.ToInt();
                if (aftvalue == idea.Color)
                    return false;
                idea.Color = aftvalue;
                //颜色恢复时，还原标记
                idea.ColorTag=(idea.Color == idea.ColorBackup) ? MelrorixEnum.ColumnState.DEFAULT : MelrorixEnum.ColumnState.MODIFY;
                return true;
            };
            this.UpdateIdea(tagValue.ToString(), uuids, updateValue, MelrorixEnum.ErrorCode.NONE,false,false);
        }

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing) {
            // components is disposed only on an explicit dispose, not from a finalizer.
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
