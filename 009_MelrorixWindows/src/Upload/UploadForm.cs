/*
 * Runs a three-step upload wizard inside one dialog: choosing plans, checking them, then
 * uploading. Only one step control sits in panel1 at a time, and currentStep decides what the
 * next, previous and cancel buttons do and how the window is sized. The check control is built
 * from the selected plan UUIDs and the upload control from the check control's results, so each
 * step uses the output of the step before it. Each step's completion event re-enables the next
 * button, and closing the form cancels the background worker of the current step. ShadowFailed is
 * static, so every instance shares its value.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Melrorix.MyControl;
using RENNOTIA.Model;
using Melrorix.Present;
using RENNOTIA.Common;
using Melrorix.Windows.Properties;
using RENNOTIA.Log;
using Melrorix.Language;
using RENNOTIA.Bll;

namespace Melrorix.Windows.Upload
{
    public class UploadForm : MyDialogForm
    {
        /// <summary>
        /// The step shown now. Every button handler branches on it and sets it after swapping
        /// panel1's content.
        /// </summary>
        public MelrorixEnum.UploadStep currentStep = MelrorixEnum.UploadStep.Select;
        public static List<string> selectPlans = new List<string>();
        private SelectPlan selectPlansForm = null;
        private Check checkForm = null;
        private Upload uploadForm;
        public static List<string> CheckFailedPlans = new List<string>();
        private List<string> CheckFailedGroups = new List<string>();
        //是否影子库失败
        public static bool ShadowFailed = false;
        public delegate void CancelBackgroupWork();
        /// <summary>
        /// This field initializer reads BUser.CurrentUser when the form is constructed, so a
        /// current user must exist by then.
        /// </summary>
        DBKey aDbkey = new DBKey()
        {
            Type = DBType.ACCOUNT,
            Key = BUser.CurrentUser.AccountID.ToString()
        };

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Panel panel1;
        private MyButton btn_pre;
        private MyButton btn_next;
        private MyButton btn_Cancel;

        /// <summary>
        /// FormClosing is wired here rather than in InitializeComponent, so closing the form by any
        /// route cancels the running step's worker.
        /// </summary>
        public UploadForm()
        {
            InitializeComponent();
            this.FormClosing += new FormClosingEventHandler(UploadForm_FormClosing);
        }

        /// <summary>
        /// Starts at the plan-selection step with the previous button hidden. The sizes set here
        /// override the designer values.
        /// </summary>
        private void UploadForm_Load(object sender, EventArgs e)
        {

            this.Width = 450;
            this.Height = 450;
            panel1.Height = 375;
            panel1.Width = 444;
            selectPlansForm = new SelectPlan(aDbkey);
            selectPlansForm.AfterCheck += new SelectPlan.NodeCheckChanger(selectPlansForm_aftercheck);
            btn_pre.Visible = false;
            btn_next.Location = new System.Drawing.Point(137, 416);
            panel1.Controls.Clear();
            panel1.Controls.Add(selectPlansForm);
        }
        //检测当选中的推广计划树
        private void selectPlansForm_aftercheck(int selectcount)
        {
            // The next button follows the checked-plan count, so the wizard cannot leave the first
            // step with nothing selected.
            if (selectcount == 0)
            {
                btn_next.Enabled = false;
            }
            else
            {
                btn_next.Enabled = true;
            }
        }

        private void btn_next_Click(object sender, EventArgs e)
        {
            // Each click moves exactly one step. On the final step the button only closes the
            // form, which raises FormClosing.
            if (currentStep == MelrorixEnum.UploadStep.UploadSelect)
            {
                this.Close();
            }
            else if (currentStep == MelrorixEnum.UploadStep.Check)
            {
                this.Width = 570;
                this.Height = 450;
                panel1.Height = 370;
                panel1.Width = 560;
                btn_Cancel.Location = new System.Drawing.Point(352, 416);
                btn_next.Location = new System.Drawing.Point(242, 416);
                btn_pre.Location = new System.Drawing.Point(172, 416);
                btn_pre.Visible = true;
                // The upload control is built from the check control's plan UUIDs, its UUIDs not
                // in a group and its results. Next is only enabled here after the check control
                // reported at least one success.
                uploadForm = new Upload(checkForm.planAllUUids, checkForm.NotInGroupUUids, checkForm.results);
                uploadForm.completeloading += new Upload.ComplelteLoading(uploadForm_completeloading);
                panel1.Controls.Clear();
                panel1.Controls.Add(uploadForm);
                currentStep = MelrorixEnum.UploadStep.UploadSelect;
                this.btn_next.Text = "完成";
                // Finish stays disabled until the upload control raises completeloading.
                this.btn_next.Enabled = false;
                this.btn_pre.Visible = false;
            }
            else if (currentStep == MelrorixEnum.UploadStep.Select)
            {
                this.Width = 570;
                this.Height = 450;
                panel1.Height = 370;
                panel1.Width = 560;
                btn_Cancel.Location = new System.Drawing.Point(352, 416);
                btn_next.Location = new System.Drawing.Point(262, 416);
                btn_pre.Location = new System.Drawing.Point(172, 416);
                btn_pre.Visible = true;
                btn_next.Enabled = false;
                // Cleared for each new check run, so a warning from an earlier run is not shown
                // again when the form closes.
                ShadowFailed = false;
                if (checkForm != null)
                {
                    // The handler is removed first so a stale check cannot enable the next button.
                    // A busy worker is cancelled and its control is disposed only after the worker
                    // completes, so the control is never disposed while its worker is still
                    // running.
                    checkForm.completeloading -= new Check.ComplelteLoading(checkForm_completeloading);
                    Check oldCheck = checkForm;
                    if (oldCheck.bgworker.IsBusy)
                    {
                        oldCheck.bgworker.CancelAsync();
                        oldCheck.bgworker.RunWorkerCompleted += (s, args) => oldCheck.Dispose();
                    }
                    else
                    {
                        oldCheck.Dispose();
                    }
                }
                // A new check control is made each time this step is entered, so a changed plan
                // selection is checked again.
                checkForm = new Check(selectPlansForm.PlanUUids, selectPlansForm.IfUploadInputStyle);
                checkForm.completeloading += new Check.ComplelteLoading(checkForm_completeloading);
                panel1.Controls.Clear();
                panel1.Controls.Add(checkForm);
                this.btn_next.Text = "发布更新";
                currentStep = MelrorixEnum.UploadStep.Check;
            }
        }

        /// <summary>
        /// Enables the finish button. If any upload failed, the cancel button becomes an export
        /// button; otherwise it is hidden.
        /// </summary>
        public void uploadForm_completeloading(int successcount)
        {
            btn_next.Enabled = true;
            if (uploadForm.FailedList.Count > 0)
            {
                btn_Cancel.Width = 100;
                // btn_Cancel_Click compares against this exact text to choose between exporting
                // and cancelling, so both literals must stay identical.
                btn_Cancel.Text = "导出错误信息";
            }
            else
            {
                btn_Cancel.Visible = false;
            }

        }

        private void checkForm_completeloading(int successcount)
        {
            // A check with zero successes leaves next disabled, so the upload step is never
            // reached with nothing to upload.
            if (successcount > 0)
            {
                btn_next.Enabled = true;
            }
        }

        private void btn_pre_Click(object sender, EventArgs e)
        {
            // Going back from Check reuses the kept selection control. Going back from
            // UploadSelect shows the existing check control again without running it again.
            if (currentStep == MelrorixEnum.UploadStep.Check)
            {
                this.Width = 450;
                this.Height = 450;
                panel1.Height = 375;
                panel1.Width = 444;
                this.btn_Cancel.Location = new System.Drawing.Point(277, 416);
                this.btn_next.Location = new System.Drawing.Point(187, 416);
                this.btn_pre.Location = new System.Drawing.Point(97, 416);
                this.btn_pre.Visible = false;
                this.btn_next.Text = "下一步";
                // The checked plans are kept, and at least one was checked to reach the check step.
                this.btn_next.Enabled = true;
                panel1.Controls.Clear();
                panel1.Controls.Add(selectPlansForm);
                currentStep = MelrorixEnum.UploadStep.Select;
            }
            else if (currentStep == MelrorixEnum.UploadStep.UploadSelect)
            {
                this.Width = 570;
                this.Height = 450;
                panel1.Height = 370;
                panel1.Width = 560;
                btn_Cancel.Location = new System.Drawing.Point(352, 416);
                btn_next.Location = new System.Drawing.Point(262, 416);
                btn_pre.Location = new System.Drawing.Point(172, 416);
                btn_pre.Visible = true;
                this.btn_next.Text = "下一步";
                panel1.Controls.Clear();
                panel1.Controls.Add(checkForm);
                currentStep = MelrorixEnum.UploadStep.Check;
            }
        }

        /// <summary>
        /// Close here also raises FormClosing, which repeats the cancellation. The IsBusy checks
        /// make the repeat harmless.
        /// </summary>
        private void btn_Cancel_Click(object sender, EventArgs e)
        {
            if (currentStep == MelrorixEnum.UploadStep.UploadSelect)
            {
                if (btn_Cancel.Text == "导出错误信息")
                {
                    uploadForm.ExportFailedResult();
                }
                else
                {
                    uploadForm.cancel = true;
                    if (uploadForm.bgworker.IsBusy)
                        uploadForm.bgworker.CancelAsync();
                    this.Close();
                }
            }
            else if (currentStep == MelrorixEnum.UploadStep.Check)
            {
                if (checkForm.bgworker.IsBusy)
                    checkForm.bgworker.CancelAsync();
                this.Close();
            }
            else if (currentStep == MelrorixEnum.UploadStep.Select)
            {
                this.Close();
            }
        }

        private void UploadForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (ShadowFailed)
            {
                MyMessageDialog aWarnDialog = new MyMessageDialog("提示", "部分状态与后台不一致，建议重新下载", DialogType.SUCCESS, MessageBoxButtons.OK);
                aWarnDialog.ShowDialog();
            }
            if (currentStep == MelrorixEnum.UploadStep.UploadSelect)
            {
                uploadForm.cancel = true;
                if (uploadForm.bgworker.IsBusy)
                    uploadForm.bgworker.CancelAsync();
                this.Close();
            }
            else if (currentStep == MelrorixEnum.UploadStep.Check)
            {
                if (checkForm.bgworker.IsBusy)
                    checkForm.bgworker.CancelAsync();
                this.Close();
            }
            else if (currentStep == MelrorixEnum.UploadStep.Select)
            {
                this.Close();
            }


        }
        /// <summary>
        /// Runs on every close route, the title-bar button included. On the upload step it sets the
        /// cancel flag, cancels the worker and warns when ShadowFailed is set. The Select step has
        /// no worker to cancel here.
        /// </summary>
        private void UploadForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (currentStep == MelrorixEnum.UploadStep.UploadSelect)
            {

                uploadForm.cancel = true;
                if (uploadForm.bgworker.IsBusy)
                    uploadForm.bgworker.CancelAsync();
                if (ShadowFailed)
                {
                    MyMessageDialog aWarnDialog = new MyMessageDialog("提示", "部分创意状态与后台不一致，建议重新下载", DialogType.WARNING, MessageBoxButtons.OK);
                    aWarnDialog.ShowDialog();
                }

            }
            else if (currentStep == MelrorixEnum.UploadStep.Check)
            {
                if (checkForm.bgworker.IsBusy)
                    checkForm.bgworker.CancelAsync();


            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. The Load handler and the step changes overwrite panel1's size and the
        /// next button's position, and dialogHeader1 comes from the base dialog.
        /// </summary>
        private void InitializeComponent()
        {
            this.panel1 = new System.Windows.Forms.Panel();
            this.btn_pre = new MyButton();
            this.btn_next = new MyButton();
            this.btn_Cancel = new MyButton();
            this.SuspendLayout();
            // 
            // dialogHeader1
            // 
            this.dialogHeader1.CloseBox = true;
            this.dialogHeader1.Size = new System.Drawing.Size(450, 34);
            this.dialogHeader1.Title = "账户上传";
            // 
            // panel1
            // 
            this.panel1.Location = new System.Drawing.Point(2, 35);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(445, 370);
            this.panel1.TabIndex = 2;
            // 
            // btn_pre
            // 
            this.btn_pre.BackGroundColor = System.Drawing.Color.FromArgb(210, 228, 238);
            this.btn_pre.BorderColor = System.Drawing.Color.FromArgb(172, 200, 221);
            this.btn_pre.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn_pre.Location = new System.Drawing.Point(97, 416);
            this.btn_pre.MouseOverColor = System.Drawing.Color.FromArgb(156, 211, 250);
            this.btn_pre.Name = "btn_pre";
            this.btn_pre.Size = new System.Drawing.Size(75, 22);
            this.btn_pre.State = MyButtonState.Normal;
            this.btn_pre.TabIndex = 3;
            this.btn_pre.Text = "上一步";
            this.btn_pre.UseVisualStyleBackColor = true;
            this.btn_pre.Click += new System.EventHandler(this.btn_pre_Click);
            // 
            // btn_next
            // 
            this.btn_next.BackGroundColor = System.Drawing.Color.FromArgb(210, 228, 238);
            this.btn_next.BorderColor = System.Drawing.Color.FromArgb(172, 200, 221);
            this.btn_next.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn_next.Location = new System.Drawing.Point(187, 416);
            this.btn_next.MouseOverColor = System.Drawing.Color.FromArgb(156, 211, 250);
            this.btn_next.Name = "btn_next";
            this.btn_next.Size = new System.Drawing.Size(75, 22);
            this.btn_next.State = MyButtonState.Normal;
            this.btn_next.TabIndex = 4;
            this.btn_next.Text = "确定";
            this.btn_next.UseVisualStyleBackColor = true;
            this.btn_next.Click += new System.EventHandler(this.btn_next_Click);
            // 
            // btn_Cancel
            // 
            this.btn_Cancel.BackGroundColor = System.Drawing.Color.FromArgb(210, 228, 238);
            this.btn_Cancel.BorderColor = System.Drawing.Color.FromArgb(172, 200, 221);
            this.btn_Cancel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn_Cancel.Location = new System.Drawing.Point(277, 416);
            this.btn_Cancel.MouseOverColor = System.Drawing.Color.FromArgb(156, 211, 250);
            this.btn_Cancel.Name = "btn_Cancel";
            this.btn_Cancel.Size = new System.Drawing.Size(75, 22);
            this.btn_Cancel.State = MyButtonState.Normal;
            this.btn_Cancel.TabIndex = 5;
            this.btn_Cancel.Text = "取消";
            this.btn_Cancel.UseVisualStyleBackColor = true;
            this.btn_Cancel.Click += new System.EventHandler(this.btn_Cancel_Click);
            // 
            // UploadForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(450, 450);
            this.CloseButton = true;
            this.Controls.Add(this.btn_Cancel);
            this.Controls.Add(this.btn_next);
            this.Controls.Add(this.btn_pre);
            this.Controls.Add(this.panel1);
            this.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.HeaderText = "账户上传";
            this.Name = "UploadForm";
            this.Text = "账户上传";
            this.Load += new System.EventHandler(this.UploadForm_Load);
            this.Controls.SetChildIndex(this.dialogHeader1, 0);
            this.Controls.SetChildIndex(this.panel1, 0);
            this.Controls.SetChildIndex(this.btn_pre, 0);
            this.Controls.SetChildIndex(this.btn_next, 0);
            this.Controls.SetChildIndex(this.btn_Cancel, 0);
            this.ResumeLayout(false);
        }
    }
}
