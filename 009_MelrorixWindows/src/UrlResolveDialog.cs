/*
 * Runs a two-step wizard dialog for resolving conversion URLs. In the first step, the import
 * control collects pasted or file-based input. The next-step button then runs a
 * `MyUrlAddsChecking` dialog and shows its valid and error lists in the result control. Save
 * totals the `Num` of each valid URL per keyword CpcId and per idea id, then writes those totals
 * into click values for the current account, either added to the old values or overwriting them.
 * Export writes both lists to a chosen file and offers a retry when writing fails. The `checking`
 * field is the state shared by these steps: it is set on next step and cleared on previous step.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using RENNOTIA.Bll;
using RENNOTIA.Model;
using Melrorix.MyControl;
using Melrorix.Windows.UrlTrace;
using System.Linq;
using Melrorix.Language;
using Melrorix.Windows.MyClass;
using Melrorix.Windows.MyClass.ExportLogic;
using RENNOTIA.Common;

namespace Melrorix.Windows
{
    public class UrlResolveDialog : MyDialogForm
    {
        /// <summary>
        /// Account-scoped key built from the current user's AccountID; every keyword, idea and
        /// export call in this dialog uses it.
        /// </summary>
        private RENNOTIA.Model.DBKey aDbkey;
        /// <summary>
        /// Target path chosen in btnExport_Click and read by Dowork; it is reset to empty once an
        /// export succeeds or is cancelled.
        /// </summary>
        private string expFilePath = string.Empty;

        private UrlResolveStepImportControl importControl;
        private UrlResolveStepResultControl resultControl;
        private MyUrlAddsChecking checking;

        /// <summary>
        /// Set by Dowork; it also ends Dowork's retry loop. btnExport_Click resets it after showing
        /// the success message, so the next export starts from false.
        /// </summary>
        private bool exportSuccess = false;

        public UrlResolveDialog()
        {
            InitializeComponent();

            aDbkey = new DBKey { Type = DBType.Account, Key = BUser.CurrentUser.AccountID.ToString() };

            importControl = new UrlResolveStepImportControl();
            resultControl = new UrlResolveStepResultControl();

            // The commit button follows the import control's readiness; the designer creates it
            // disabled.
            importControl.NextChanged += new EventHandler<NextChangedEventArgs>(ImportControl_NextChanged);

            btnSave.Visible = false;
            panel.Controls.Clear();
            panel.Controls.Add(importControl);
        }

        private void ImportControl_NextChanged(object sender, NextChangedEventArgs e)
        {
            btnCommit.Enabled = e.CanNext;
        }

        /// <summary>
        /// Switches to the result step; ifCanSave disables 完成 when no URL passed checking, and
        /// overRegin shows the tip that the list is truncated.
        /// </summary>
        private void Next(bool ifCanSave, bool overRegin)
        {
            btnCommit.Text = "上一步";
            btnSave.Visible = true;
            btnSave.Enabled = ifCanSave;
            btnExport.Visible = true;
            label_Tips.Visible = overRegin;
            panel.Controls.Clear();
            panel.Controls.Add(resultControl);
        }

        /// <summary>
        /// Returns to the import step; dropping checking means the next forward step always builds
        /// and runs a fresh check.
        /// </summary>
        private void PreStep()
        {
            btnCommit.Text = "下一步";
            btnSave.Visible = false;
            btnExport.Visible = false;
            label_Tips.Visible = false;
            checking = null;
            panel.Controls.Clear();
            panel.Controls.Add(importControl);
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        private void btnCommit_Click(object sender, EventArgs e)
        {
            // The button's text doubles as the wizard state, so Next and PreStep must keep these
            // two strings in step with this comparison.
            if (btnCommit.Text == "下一步")
            {
                // The warning appears only when both sources are empty: no pasted lines and no
                // file name.
                if (importControl.AddLineNum == 0 && string.IsNullOrEmpty(importControl.ShowFileName))
                {
                    MyMessageDialog m = new MyMessageDialog(AppErrors.System_Title_Pompt, "没有可导入的转化数据，请粘贴或导入数据", DialogType.MESSAGE, MessageBoxButtons.OK);
                    m.ShowDialog();
                    return;
                }

                checking = new MyUrlAddsChecking(importControl.UrlInputs, importControl.AbsoluteFileName, importControl.KeywordHit, importControl.IdeaHit);
                checking.ShowDialog();
                // True when either list exceeds 1000 entries; for example, 1001 valid URLs and 5
                // errors still show the tip.
                bool overRegin = checking.Urls_Add_List.Count > 1000 || checking.Error_List.Count > 1000;
                resultControl.SetData(checking.Urls_Add_List, checking.Error_List);
                Next(checking.Urls_Add_List.Count > 0, overRegin);
            }
            else
            {
                PreStep();
            }
        }

        private void UrlResolveDialog_Load(object sender, EventArgs e)
        {
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            if (BUser.CurrentUser == null)
            {
                return;
            }

            if (checking.Urls_Add_List.Count == 0)
            {
                return;
            }

            // NumMode true means add mode (click values are increased); false means overwrite
            // mode.
            UrlResolveModeDialog modeselect = new UrlResolveModeDialog();
            if (modeselect.ShowDialog() == DialogResult.Cancel)
            {
                return;
            }

            // The save work runs inside a progress dialog; the delegate reads checking and
            // modeselect through the closure.
            ShowStateProgress sp = new ShowStateProgress("关键词保存中...", delegate
            {
                if (checking == null)
                {
                    return;
                }
                Dictionary<long, int> cpcel = new Dictionary<long, int>();
                Dictionary<long, int> ideael = new Dictionary<long, int>();

                //统计url中出现的关键词和创意
                foreach (MyURLModel url in checking.Urls_Add_List)
                {
                    // Ids of 0 are skipped, and Num is summed per id; two URLs with CpcId 7 and
                    // Num 2 and 3 give cpcel[7] = 5.
                    if (url.CpcId != 0)
                    {
                        if (cpcel.ContainsKey(url.CpcId))
                        {
                            cpcel[url.CpcId] += url.Num;
                        }
                        else
                        {
                            cpcel[url.CpcId] = url.Num;
                        }
                    }

                    if (url.IdeaId != 0)
                    {
                        if (ideael.ContainsKey(url.IdeaId))
                        {
                            ideael[url.IdeaId] += url.Num;
                        }
                        else
                        {
                            ideael[url.IdeaId] = url.Num;
                        }
                    }
                }

                // UrlCount includes both valid and error URLs, while keyword and idea counts are
                // distinct ids; Mode is 0 for add and 1 for overwrite.
                TraceFramework.TraceUtil.TraceEvent(1007, new Trace.UrlResloveContent { UrlCount = checking.Urls_Add_List.Count + checking.Error_List.Count, KeywordCount = cpcel.Keys.Count, IdeaCount = ideael.Keys.Count, Mode = modeselect.NumMode ? 0 : 1 });

                // Clearing every keyword and idea of the account first means that, in overwrite
                // mode, items not mentioned in any URL also lose their old click value.
                if (!modeselect.NumMode)//覆盖模式将点击量字段改为空值
                {
                    BKeyWord.ClearClickValue(aDbkey);
                    BIdea.ClearClickValue(aDbkey);
                }

                if (cpcel.Count > 0)
                {
                    List<long> tempList = cpcel.Keys.ToList();
                    // Ids are handed to SplitList with size 50000, and each resulting chunk is
                    // fetched and updated separately.
                    List<List<long>> spiltCpcIDs = MyTools.SplitList<long>(tempList, 50000);

                    foreach (var tempIDs in spiltCpcIDs)
                    {
                        // Only the id, click value and uuid columns are loaded, which is what the
                        // update call below receives back.
                        List<MKeyWord> model = BKeyWord.GetKeywordByCpcIDs(aDbkey, tempIDs, EKeyWord.CpcId, EKeyWord.ClickValue, EKeyWord.KeyWorduuid);
                        foreach (MKeyWord m in model)
                        {
                            if (modeselect.NumMode)
                            {
                                m.ClickValue += cpcel[m.CpcId];
                            }
                            else
                            {
                                m.ClickValue = cpcel[m.CpcId];
                            }
                        }
                        BKeyWord.UpdateClickValue(aDbkey, model);
                    }
                }
                
                if (ideael.Count > 0)
                {
                    // Idea ids are looked up as strings, while ideael stays keyed by long, so
                    // m.IdeaID indexes it directly.
                    List<string> tempList = ideael.Keys.Select(k => k.ToString()).ToList();
                    List<List<string>> spiltIdeaIDs = MyTools.SplitList<string>(tempList, 50000);

                    foreach (var temp in spiltIdeaIDs)
                    {
                        var model = BIdea.GetIdeaByIdeaIds(aDbkey, temp.ToArray(), EIdea.IdeaID, EIdea.ClickValue, EIdea.Ideauuid).Values.ToList();
                        foreach (MIdea m in model)
                        {
                            if (modeselect.NumMode)//添加模式将原点击量加上URL中出现数量
                            {
                                m.ClickValue += ideael[m.IdeaID];
                            }
                            else
                            {
                                m.ClickValue = ideael[m.IdeaID];//覆盖模式直接赋值URL中出现数量
                            }
                        }

                        BIdea.UpdateClickValue(aDbkey, model);
                    }
                }
            });
            // ShowDialog blocks until the save work returns; the dialog then closes with OK.
            sp.ShowDialog();

            this.DialogResult = DialogResult.OK;
            MyTools.FormClose(this);
        }

        private void btnExport_Click(object sender, EventArgs e)
        {
            if (checking == null)
            {
                return;
            } 
            SaveFileDialog dlgSave = new SaveFileDialog();
            // The default name is the user name, a fixed label and today's date as yyyy-MM-dd;
            // every dot in it becomes an underscore, so "a.b" yields "a_b".
            dlgSave.FileName = BUser.CurrentUser.Name + "_转化URL解析结果_" + DateTime.Now.ToString("yyyy-MM-dd");
            dlgSave.FileName = dlgSave.FileName.Replace(".", "_");
            dlgSave.Filter = "csv file(*.csv)|*.csv|A text file(*.txt)|*.txt";
            dlgSave.AddExtension = true;
            dlgSave.Title = "保存文件";
            ShowValueProgress svp;

            if (dlgSave.ShowDialog() == DialogResult.OK)
            {
                expFilePath = dlgSave.FileName;
                svp = new ShowValueProgress("导出中...", Dowork);
                svp.ShowDialog(this);
            }
            // If the save dialog was cancelled, exportSuccess is still false, so no message
            // appears.
            if (exportSuccess)
            {
                MyMessageDialog m = new MyMessageDialog(AppErrors.System_Title_Pompt, AppErrors.MyExportAccount_ExportSuccess_Content, DialogType.SUCCESS, MessageBoxButtons.OK);
                m.ShowDialog();
                exportSuccess = false;
            }
        }

        /// <summary>
        /// Repeats the whole export until it succeeds; after an exception the user picks Retry to
        /// run it again or Cancel to stop, which leaves exportSuccess false.
        /// </summary>
        private void Dowork()
        {
            do
            {
                try
                {
                    List<MyURLModel> urllist = new List<MyURLModel>();
                    // Error rows are written before the valid rows in the exported file.
                    urllist.AddRange(checking.Error_List);
                    urllist.AddRange(checking.Urls_Add_List);
                    GridExport.ExportUrlReslove(aDbkey, expFilePath, urllist);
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
            }
            while (exportSuccess != true);
        }

        private IContainer components = null;
        private Label label_line;
        private MyButton btnCancel;
        private MyButton btnCommit;
        private Panel panel;
        private MyButton btnSave;
        private MyButton btnExport;
        private Label label_Tips;

        /// <summary>
        /// Disposes designer components before the base form's own cleanup.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: commit starts disabled, while save, export and the truncation tip start
        /// hidden until Next shows them.
        /// </summary>
        private void InitializeComponent()
        {
            this.label_line = new Label();
            this.btnCancel = new MyButton();
            this.btnCommit = new MyButton();
            this.panel = new Panel();
            this.btnSave = new MyButton();
            this.btnExport = new MyButton();
            this.label_Tips = new Label();
            this.SuspendLayout();
            // 
            // dialogHeader1
            // 
            this.dialogHeader1.CloseBox = true;
            this.dialogHeader1.Size = new Size(722, 34);
            this.dialogHeader1.Title = "转化URL解析";
            // 
            // label_line
            // 
            this.label_line.BackColor = Color.FromArgb(229, 229, 229);
            this.label_line.Location = new Point(12, 568);
            this.label_line.Name = "label_line";
            this.label_line.Size = new Size(690, 1);
            this.label_line.TabIndex = 38;
            // 
            // btnCancel
            // 
            this.btnCancel.BackGroundColor = Color.FromArgb(210, 228, 238);
            this.btnCancel.BorderColor = Color.FromArgb(172, 200, 221);
            this.btnCancel.Cursor = Cursors.Hand;
            this.btnCancel.Location = new Point(250, 581);
            this.btnCancel.MouseOverColor = Color.FromArgb(156, 211, 250);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(96, 22);
            this.btnCancel.State = MyButtonState.Normal;
            this.btnCancel.TabIndex = 35;
            this.btnCancel.Text = "取消";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            // 
            // btnCommit
            // 
            this.btnCommit.BackGroundColor = Color.FromArgb(210, 228, 238);
            this.btnCommit.BorderColor = Color.FromArgb(172, 200, 221);
            this.btnCommit.Cursor = Cursors.Hand;
            this.btnCommit.Enabled = false;
            this.btnCommit.Location = new Point(126, 581);
            this.btnCommit.MouseOverColor = Color.FromArgb(156, 211, 250);
            this.btnCommit.Name = "btnCommit";
            this.btnCommit.Size = new Size(96, 22);
            this.btnCommit.State = MyButtonState.Normal;
            this.btnCommit.TabIndex = 36;
            this.btnCommit.Text = "下一步";
            this.btnCommit.UseVisualStyleBackColor = true;
            this.btnCommit.Click += new EventHandler(this.btnCommit_Click);
            // 
            // panel
            // 
            this.panel.Location = new Point(12, 37);
            this.panel.Name = "panel";
            this.panel.Size = new Size(698, 518);
            this.panel.TabIndex = 39;
            // 
            // btnSave
            // 
            this.btnSave.BackGroundColor = Color.FromArgb(210, 228, 238);
            this.btnSave.BorderColor = Color.FromArgb(172, 200, 221);
            this.btnSave.Cursor = Cursors.Hand;
            this.btnSave.Location = new Point(372, 581);
            this.btnSave.MouseOverColor = Color.FromArgb(156, 211, 250);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new Size(96, 22);
            this.btnSave.State = MyButtonState.Normal;
            this.btnSave.TabIndex = 40;
            this.btnSave.Text = "完成";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Visible = false;
            this.btnSave.Click += new EventHandler(this.btnSave_Click);
            // 
            // btnExport
            // 
            this.btnExport.BackGroundColor = Color.FromArgb(210, 228, 238);
            this.btnExport.BorderColor = Color.FromArgb(172, 200, 221);
            this.btnExport.Cursor = Cursors.Hand;
            this.btnExport.Location = new Point(491, 581);
            this.btnExport.MouseOverColor = Color.FromArgb(156, 211, 250);
            this.btnExport.Name = "btnExport";
            this.btnExport.Size = new Size(96, 22);
            this.btnExport.State = MyButtonState.Normal;
            this.btnExport.TabIndex = 41;
            this.btnExport.Text = "导出解析结果";
            this.btnExport.UseVisualStyleBackColor = true;
            this.btnExport.Visible = false;
            this.btnExport.Click += new EventHandler(this.btnExport_Click);
            // 
            // label_Tips
            // 
            this.label_Tips.AutoSize = true;
            this.label_Tips.ForeColor = Color.Blue;
            this.label_Tips.Location = new Point(16, 539);
            this.label_Tips.Name = "label_Tips";
            this.label_Tips.Size = new Size(257, 12);
            this.label_Tips.TabIndex = 42;
            this.label_Tips.Text = "列表仅显示前1000条数据，可导出查看全部结果";
            this.label_Tips.Visible = false;
            // 
            // UrlResolveDialog
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.AutoSize = true;
            this.ClientSize = new Size(722, 621);
            this.CloseButton = true;
            this.Controls.Add(this.label_Tips);
            this.Controls.Add(this.btnExport);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.panel);
            this.Controls.Add(this.label_line);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnCommit);
            this.HeaderText = "转化URL解析";
            this.Icon = Properties.Resources.melrorix_ico;
            this.MaximumSize = new Size(800, 650);
            this.Name = "UrlResolveDialog";
            this.Text = "转化URL解析";
            this.Load += new EventHandler(this.UrlResolveDialog_Load);
            this.Controls.SetChildIndex(this.dialogHeader1, 0);
            this.Controls.SetChildIndex(this.btnCommit, 0);
            this.Controls.SetChildIndex(this.btnCancel, 0);
            this.Controls.SetChildIndex(this.label_line, 0);
            this.Controls.SetChildIndex(this.panel, 0);
            this.Controls.SetChildIndex(this.btnSave, 0);
            this.Controls.SetChildIndex(this.btnExport, 0);
            this.Controls.SetChildIndex(this.label_Tips, 0);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
