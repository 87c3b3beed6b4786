/*
 * Runs the first step of a two-step WinForms dialog that adds list styles. On load it fills a tree
 * with the current account's plans and groups that lack a mobile list style. On 下一步 it collects
 * the checked group ids, checks how many there are, and then opens or re-shows the second-step
 * form. Both forms are tracked through static Instance properties, so closing this form also
 * closes and clears the second step.
 */
using Melrorix.MyControl;
using Melrorix.Windows.MyControl;
using RENNOTIA.Bll;
using RENNOTIA.Common;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using RENNOTIA.Model;
using RENNOTIA.BizConst.Constants;
using MelrorixEnum = RENNOTIA.Model.MelrorixEnum;

namespace Melrorix.StartUp.Views.MaterialStyle.ListComponent.Add
{
    public class ListComponentAdds : MyDialogForm
    {
        private IContainer components = null;
        private Panel plContent;
        private MySuperExtraExportTreeView ExTreeViewAccount;
        private Label label2;
        private Label lbTips;
        private Label lbError;
        private MyButton btCancel;
        private MyButton btNext;
        private Panel plStep;
        private Label label1;
        private Label label_first;

        public ListComponentAdds()
        {
            this.InitializeComponent();
            // Registers the open form in the static Instance, which FormClosed clears again.
            Instance = this;
        }

        private void MyCrownListAdds_Load(object sender, EventArgs e)
        {
            DBKey dBKey = BAccount.GetDBKey();
            if (this.ExTreeViewAccount != null)
            {
                this.ExTreeViewAccount.AccountId = BAccount.CurrentAccount.AccountID;
                // Only plans and groups without a mobile list style are loaded, which matches the
                // lbTips note, and Loading runs after the data is handed to the tree.
                this.ExTreeViewAccount.LoadNoIdeaPlanAndGroup(BCrownList.GetNoCrownListPlanAndGroup(dBKey, MelrorixEnum.DeviceType.MOBILE));
                this.ExTreeViewAccount.Loading();
            }
        }

        private void btNext_Click(object sender, EventArgs e)
        {
            TreeViewModel model = this.ExTreeViewAccount.GetModel();
            List<string> groupuuids = new List<string>();
            // Groupuuids maps keys to lists of group ids, and those lists are flattened so the
            // count covers every checked group; for example, lists of 3 and 2 ids give 5.
            model.Groupuuids.Values.ToList().ForEach(delegate(List<string> r)
            {
                groupuuids.AddRange(r);
            });
            if (groupuuids.Count <= 0)
            {
                this.lbError.Text = "请先选择要添加的推广计划和推广组！";
                return;
            }
            // The upper limit comes from CpcConstants, while the message text itself says 50.
            if (groupuuids.Count > CpcConstants.SUPPER_CROWNIEDA_SELECTED_GROUP_NUMBER_MAX)
            {
                this.lbError.Text = "单次操作最多选择50个推广组，请重新选择！";
                return;
            }
            // Passing validation opens the second step for the selected groups, or shows again the
            // one that 上一步 hid, with the groups now selected.
            if (ListComponentAdds2.Instance == null)
            {
                ShowNextStep(new ListComponentAdds2(model));
            }
            else
            {
                ListComponentAdds2.Instance.SelectModel = model;
                ListComponentAdds2.Instance.Show();
            }
        }

        private void btCancel_Click(object sender, EventArgs e)
        {
            MyTools.FormClose(this);
        }

        private void MyCrownListAdds_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Cleared first so the static reference does not keep pointing at a closed form.
            Instance = null;
            if (ListComponentAdds2.Instance != null)
            {
                MyTools.FormClose(ListComponentAdds2.Instance);
                ListComponentAdds2.Instance = null;
            }
        }

        public static ListComponentAdds Instance { get; set; }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }


        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ListComponentAdds));
            this.plContent = new System.Windows.Forms.Panel();
            this.btNext = new Melrorix.MyControl.MyButton();
            this.btCancel = new Melrorix.MyControl.MyButton();
            this.lbError = new System.Windows.Forms.Label();
            this.lbTips = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.ExTreeViewAccount = new Melrorix.Windows.MyControl.MySuperExtraExportTreeView();
            this.plStep = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.label_first = new System.Windows.Forms.Label();
            this.plContent.SuspendLayout();
            this.plStep.SuspendLayout();
            this.SuspendLayout();  
            this.dialogHeader1.CloseBox = true;
            this.dialogHeader1.Size = new System.Drawing.Size(792, 34);
            this.dialogHeader1.Title = "添加列表";
            this.plContent.Controls.Add(this.btNext);
            this.plContent.Controls.Add(this.btCancel);
            this.plContent.Controls.Add(this.lbError);
            this.plContent.Controls.Add(this.lbTips);
            this.plContent.Controls.Add(this.label2);
            this.plContent.Controls.Add(this.ExTreeViewAccount);
            this.plContent.Location = new System.Drawing.Point(5, 78);
            this.plContent.Name = "plContent";
            this.plContent.Size = new System.Drawing.Size(784, 517);
            this.plContent.TabIndex = 3;
            this.btNext.BackGroundColor = System.Drawing.Color.FromArgb(210, 228, 238);
            this.btNext.BorderColor = System.Drawing.Color.FromArgb(172, 200, 221);
            this.btNext.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btNext.Location = new System.Drawing.Point(260, 463);
            this.btNext.MouseOverColor = System.Drawing.Color.FromArgb(156, 211, 250);
            this.btNext.Name = "btNext";
            this.btNext.Size = new System.Drawing.Size(75, 23);
            this.btNext.State = Melrorix.MyControl.MyButtonState.Normal;
            this.btNext.TabIndex = 6;
            this.btNext.Text = "下一步";
            this.btNext.UseVisualStyleBackColor = true;
            this.btNext.Click += new System.EventHandler(this.btNext_Click);
            this.btCancel.BackGroundColor = System.Drawing.Color.FromArgb(210, 228, 238);
            this.btCancel.BorderColor = System.Drawing.Color.FromArgb(172, 200, 221);
            this.btCancel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btCancel.Location = new System.Drawing.Point(373, 463);
            this.btCancel.MouseOverColor = System.Drawing.Color.FromArgb(156, 211, 250);
            this.btCancel.Name = "btCancel";
            this.btCancel.Size = new System.Drawing.Size(75, 23);
            this.btCancel.State = Melrorix.MyControl.MyButtonState.Normal;
            this.btCancel.TabIndex = 5;
            this.btCancel.Text = "取消";
            this.btCancel.UseVisualStyleBackColor = true;
            this.btCancel.Click += new System.EventHandler(this.btCancel_Click);
            this.lbError.AutoSize = true;
            this.lbError.ForeColor = System.Drawing.Color.Red;
            this.lbError.Location = new System.Drawing.Point(3, 444);
            this.lbError.Name = "lbError";
            this.lbError.Size = new System.Drawing.Size(0, 12);
            this.lbError.TabIndex = 3;
            this.lbTips.AutoSize = true;
            this.lbTips.ForeColor = System.Drawing.Color.Red;
            this.lbTips.Location = new System.Drawing.Point(102, 15);
            this.lbTips.Name = "lbTips";
            this.lbTips.Size = new System.Drawing.Size(185, 12);
            this.lbTips.TabIndex = 2;
            this.lbTips.Text = "(已有移动列表样式的不显示)";
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 15);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(95, 12);
            this.label2.TabIndex = 1;
            this.label2.Text = "选择目标推广组:";
            this.ExTreeViewAccount.AccountId = 0L;
            this.ExTreeViewAccount.CheckedTreeGroups = ((System.Collections.Generic.List<string>)(resources.GetObject("ExTreeViewAccount.CheckedTreeGroups")));
            this.ExTreeViewAccount.CheckedTreePlans = ((System.Collections.Generic.List<string>)(resources.GetObject("ExTreeViewAccount.CheckedTreePlans")));
            this.ExTreeViewAccount.FilterEnable = false;
            this.ExTreeViewAccount.IsCollapse = false;
            this.ExTreeViewAccount.Location = new System.Drawing.Point(5, 39);
            this.ExTreeViewAccount.MyUser = null;
            this.ExTreeViewAccount.Name = "ExTreeViewAccount";
            this.ExTreeViewAccount.ShowTreeGroups = ((System.Collections.Generic.List<string>)(resources.GetObject("ExTreeViewAccount.ShowTreeGroups")));
            this.ExTreeViewAccount.ShowTreePlans = ((System.Collections.Generic.List<string>)(resources.GetObject("ExTreeViewAccount.ShowTreePlans")));
            this.ExTreeViewAccount.Size = new System.Drawing.Size(282, 387);
            this.ExTreeViewAccount.TabIndex = 0;
            this.plStep.Controls.Add(this.label1);
            this.plStep.Controls.Add(this.label_first);
            this.plStep.Location = new System.Drawing.Point(1, 34);
            this.plStep.Name = "plStep";
            this.plStep.Size = new System.Drawing.Size(784, 30);
            this.plStep.TabIndex = 2;
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.label1.ForeColor = System.Drawing.Color.White;
            this.label1.Image = ((System.Drawing.Image)(resources.GetObject("label1.Image")));
            this.label1.Location = new System.Drawing.Point(140, 2);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(112, 29);
            this.label1.TabIndex = 9;
            this.label1.Text = "2.填写列表";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.label_first.BackColor = System.Drawing.Color.Transparent;
            this.label_first.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.label_first.ForeColor = System.Drawing.Color.White;
            this.label_first.Image = ((System.Drawing.Image)(resources.GetObject("label_first.Image")));
            this.label_first.Location = new System.Drawing.Point(3, 2);
            this.label_first.Name = "label_first";
            this.label_first.Size = new System.Drawing.Size(131, 29);
            this.label_first.TabIndex = 8;
            this.label_first.Text = "1.选择目标推广组";
            this.label_first.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            base.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            base.ClientSize = new System.Drawing.Size(792, 611);
            base.CloseButton = true;
            base.Controls.Add(this.plContent);
            base.Controls.Add(this.plStep);
            base.HeaderText = "添加列表";
            base.Name = "ListComponentAdds";
            this.Text = "添加列表";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.MyCrownListAdds_FormClosed);
            this.Load += new System.EventHandler(this.MyCrownListAdds_Load);
            base.Controls.SetChildIndex(this.dialogHeader1, 0);
            base.Controls.SetChildIndex(this.plStep, 0);
            base.Controls.SetChildIndex(this.plContent, 0);
            this.plContent.ResumeLayout(false);
            this.plContent.PerformLayout();
            this.plStep.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
