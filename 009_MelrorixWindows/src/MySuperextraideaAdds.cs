/*
 * First page of a two-step wizard that adds super crown ideas to promotion groups. On load it
 * fills a tree with the current account's plans and groups returned by
 * BSuperCrownidea.GetNoSuperCrownPlanAndGroup. Next collects the checked group uuids, checks how
 * many there are, and passes the tree model to the second step. The two steps find each other
 * through their static Instance properties, and closing this form also closes the second step.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using RENNOTIA.BizConst.Constants;
using RENNOTIA.Bll;
using RENNOTIA.Common;
using RENNOTIA.Model;
using Melrorix.MyControl;
using Melrorix.Windows.MyControl;

namespace Melrorix.Windows
{
    /// <summary>
    /// 添加超级皇冠创意
    /// </summary>
    public class MySuperextraideaAdds : MyDialogForm
    {
        private System.ComponentModel.IContainer components;
        private Panel plContent;
        private MySuperExtraExportTreeView ExTreeViewAccount;
        private Label label2;
        private Label lbTips;
        private Label lbError;
        private MyButton btCancel;
        private MyButton btNext;
        private Label label_first;
        private Label label1;
        private Panel plStep;

        /// <summary>
        /// Points at the open first step; the constructor sets it and FormClosed clears it.
        /// </summary>
        public static MySuperextraideaAdds Instance { get; set; }

        public MySuperextraideaAdds()
        {
            InitializeComponent();

            Instance = this;
        }

        //窗口加载
        private void MySuperextraideaAdds_Load(object sender, EventArgs e)
        {
            // The account key sent to the data layer is the current account's ID as a string.
            var key = new DBKey()
            {
                Type = DBType.Account,
                Key = BAccount.CurrentAccount.AccountID.ToString()
            };
            if (ExTreeViewAccount != null)
            {
                ExTreeViewAccount.AccountId = BAccount.CurrentAccount.AccountID;
                ExTreeViewAccount.LoadNoIdeaPlanAndGroup(BSuperCrownidea.GetNoSuperCrownPlanAndGroup(key));
                ExTreeViewAccount.Loading();
            }
        }

        //下一步
        private void btNext_Click(object sender, EventArgs e)
        {
            TreeViewModel model = ExTreeViewAccount.GetModel();
            List<string> uuids = new List<string>();
            // Flattens the per-plan uuid lists into one list; for example, plans holding 3 and 2
            // checked groups give 5.
            model.Groupuuids.Values.ToList().ForEach(r => { uuids.AddRange(r); });
            if (uuids.Count <= 0)
            {
                lbError.Text = "请先选择要添加的推广计划和推广组！";
                return;
            }
            // A count equal to the constant is accepted; only a larger count is rejected.
            if (uuids.Count > CpcConstants.SUPPER_CROWNIEDA_SELECTED_GROUP_NUMBER_MAX)
            {
                lbError.Text = "单次操作最多选择50个推广组，请重新选择！";
                return;
            }
            // Reuse an open second step: hand it the new selection and show it, instead of
            // stacking another copy. Either blocks here until that step closes or goes back: Show
            // shows it again through ShowNextStep (MyDialogForm.SetVisibleCore).
            if (MySuperextraideaAdds2.Instance == null)
            {
                ShowNextStep(new MySuperextraideaAdds2(model));
            }
            else
            {
                MySuperextraideaAdds2.Instance.SelectModel = model;
                MySuperextraideaAdds2.Instance.Show();
            }

        }

        //取消
        private void btCancel_Click(object sender, EventArgs e)
        {
            MyTools.FormClose(this);
        }

        //窗口关闭
        private void MySuperextraideaAdds_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Closing the first step also closes and forgets the second step, so the next Next
            // builds a new one.
            Instance = null;
            if (MySuperextraideaAdds2.Instance != null)
            {
                MyTools.FormClose(MySuperextraideaAdds2.Instance);
                MySuperextraideaAdds2.Instance = null;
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
        /// Lays out the step header panel above the content panel, then wires the Load and
        /// FormClosed handlers.
        /// </summary>
        private void InitializeComponent()
        {
            this.plContent = new Panel();
            this.btNext = new MyButton();
            this.btCancel = new MyButton();
            this.lbError = new Label();
            this.lbTips = new Label();
            this.label2 = new Label();
            this.ExTreeViewAccount = new MySuperExtraExportTreeView();
            this.label_first = new Label();
            this.label1 = new Label();
            this.plStep = new Panel();
            this.plContent.SuspendLayout();
            this.plStep.SuspendLayout();
            this.SuspendLayout();
            // 
            // plContent
            // 
            this.plContent.Controls.Add(this.btNext);
            this.plContent.Controls.Add(this.btCancel);
            this.plContent.Controls.Add(this.lbError);
            this.plContent.Controls.Add(this.lbTips);
            this.plContent.Controls.Add(this.label2);
            this.plContent.Controls.Add(this.ExTreeViewAccount);
            this.plContent.Location = new Point(5, 78);
            this.plContent.Name = "plContent";
            this.plContent.Size = new Size(784, 517);
            this.plContent.TabIndex = 3;
            // 
            // btNext
            // 
            this.btNext.BackGroundColor = Color.FromArgb(210, 228, 238);
            this.btNext.BorderColor = Color.FromArgb(172, 200, 221);
            this.btNext.Cursor = Cursors.Hand;
            this.btNext.Location = new Point(260, 463);
            this.btNext.MouseOverColor = Color.FromArgb(156, 211, 250);
            this.btNext.Name = "btNext";
            this.btNext.Size = new Size(75, 23);
            this.btNext.State = MyButtonState.Normal;
            this.btNext.TabIndex = 6;
            this.btNext.Text = "下一步";
            this.btNext.UseVisualStyleBackColor = true;
            this.btNext.Click += new EventHandler(this.btNext_Click);
            // 
            // btCancel
            // 
            this.btCancel.BackGroundColor = Color.FromArgb(210, 228, 238);
            this.btCancel.BorderColor = Color.FromArgb(172, 200, 221);
            this.btCancel.Cursor = Cursors.Hand;
            this.btCancel.Location = new Point(373, 463);
            this.btCancel.MouseOverColor = Color.FromArgb(156, 211, 250);
            this.btCancel.Name = "btCancel";
            this.btCancel.Size = new Size(75, 23);
            this.btCancel.State = MyButtonState.Normal;
            this.btCancel.TabIndex = 5;
            this.btCancel.Text = "取消";
            this.btCancel.UseVisualStyleBackColor = true;
            this.btCancel.Click += new EventHandler(this.btCancel_Click);
            // 
            // lbError
            // 
            this.lbError.AutoSize = true;
            this.lbError.ForeColor = Color.Red;
            this.lbError.Location = new Point(3, 444);
            this.lbError.Name = "lbError";
            this.lbError.Size = new Size(0, 12);
            this.lbError.TabIndex = 3;
            // 
            // lbTips
            // 
            this.lbTips.AutoSize = true;
            this.lbTips.ForeColor = Color.Red;
            this.lbTips.Location = new Point(102, 15);
            this.lbTips.Name = "lbTips";
            this.lbTips.Size = new Size(197, 12);
            this.lbTips.TabIndex = 2;
            this.lbTips.Text = "(已有超级皇冠的计算机样式不显示)";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new Point(12, 15);
            this.label2.Name = "label2";
            this.label2.Size = new Size(95, 12);
            this.label2.TabIndex = 1;
            this.label2.Text = "选择目标推广组:";
            // 
            // ExTreeViewAccount
            // 
            this.ExTreeViewAccount.AccountId = 0L;
            this.ExTreeViewAccount.IsCollapse = false;
            this.ExTreeViewAccount.Location = new Point(5, 39);
            this.ExTreeViewAccount.MyUser = null;
            this.ExTreeViewAccount.Name = "ExTreeViewAccount";
            this.ExTreeViewAccount.Size = new Size(282, 387);
            this.ExTreeViewAccount.TabIndex = 0;
            // 
            // label_first
            // 
            this.label_first.BackColor = Color.Transparent;
            this.label_first.Font = new Font("SimSun", 12F, FontStyle.Bold, GraphicsUnit.Pixel);
            this.label_first.ForeColor = Color.White;
            this.label_first.Image = Properties.Resources.first_page;
            this.label_first.Location = new Point(3, 12);
            this.label_first.Name = "label_first";
            this.label_first.Size = new Size(131, 29);
            this.label_first.TabIndex = 8;
            this.label_first.Text = "1.选择目标推广组";
            this.label_first.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // label1
            // 
            this.label1.BackColor = Color.Transparent;
            this.label1.Font = new Font("SimSun", 12F, FontStyle.Bold, GraphicsUnit.Pixel);
            this.label1.ForeColor = Color.White;
            this.label1.Image = Properties.Resources.first_page2;
            this.label1.Location = new Point(140, 12);
            this.label1.Name = "label1";
            this.label1.Size = new Size(112, 29);
            this.label1.TabIndex = 9;
            this.label1.Text = "2.填写超级皇冠";
            this.label1.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // plStep
            // 
            this.plStep.Controls.Add(this.label1);
            this.plStep.Controls.Add(this.label_first);
            this.plStep.Location = new Point(5, 34);
            this.plStep.Name = "plStep";
            this.plStep.Size = new Size(784, 46);
            this.plStep.TabIndex = 2;
            // 
            // MySuperextraideaAdds
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(792, 611);
            this.CloseButton = true;
            this.Controls.Add(this.plContent);
            this.Controls.Add(this.plStep);
            this.HeaderText = "添加超级皇冠创意";
            this.Name = "MySuperextraideaAdds";
            this.Text = "添加超级皇冠创意";
            this.FormClosed += new FormClosedEventHandler(this.MySuperextraideaAdds_FormClosed);
            this.Load += new EventHandler(this.MySuperextraideaAdds_Load);
            this.Controls.SetChildIndex(this.plStep, 0);
            this.Controls.SetChildIndex(this.plContent, 0);
            this.plContent.ResumeLayout(false);
            this.plContent.PerformLayout();
            this.plStep.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
