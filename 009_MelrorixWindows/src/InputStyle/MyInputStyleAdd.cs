/*
 * A two-step dialog that either picks an already stored input style or builds a new one, then
 * chooses the plans and groups the style is bound to. The selection tab is shown first in panel2.
 * Next swaps in a fresh delivery-range control, and PreStep puts the selection tab back. The
 * commit button's caption is the step state that btnCommit_Click reads to move forward or back.
 * SaveInputStyle stores a new style when needed and passes two actions to a progress dialog: the
 * first inserts one bind record per selected group, and the second refreshes the account's plan
 * and group nodes and reloads the application.
 */
namespace Melrorix.Windows.InputStyle
{
    using Melrorix.MyControl;
    using RENNOTIA.Bll;
    using RENNOTIA.Common;
    using RENNOTIA.Model;
    using RENNOTIA.Model.MelrorixEnum;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;

    public class MyInputStyleAdd : MyDialogForm
    {
        private InputStyleSelectTab selectTab;
        private MyInputStyleDeliveryRange inputStyleDeliveryRange;
        /// <summary>
        /// Account-scoped key built from the current user's account id, passed to every
        /// business-layer call in this dialog.
        /// </summary>
        private DBKey aDbkey = new DBKey { Type = DBType.Account, Key = BUser.CurrentUser.AccountID.ToString() };
        private MInputStyle selectInputStyle;
        private MAccount aAccount;
        private IContainer components;
        private Label label_line;
        private MyButton btnCancel;
        private MyButton btnCommit;
        private MyButton btnSave;
        private Panel panel1;
        private Panel panel2;

        public MyInputStyleAdd()
        {
            this.InitializeComponent();
            selectTab = new InputStyleSelectTab();
            aAccount = BAccount.GetAccountByAccountId(aDbkey, BUser.CurrentUser.AccountID);
            // Both the existing-style pane and the tab raise NextChanged into one handler, so the
            // commit button follows whichever side last reported.
            selectTab.AlreadyInputStyle.NextChanged += SelectTab_NextChanged;
            selectTab.NextChanged += SelectTab_NextChanged;

            this.btnSave.Visible = false;
            this.panel2.Controls.Clear();
            this.panel2.Controls.Add(selectTab);
            // When the tab opens on the existing-style side, commit stays disabled until a
            // NextChanged event reports CanNext.
            if (selectTab.SelectAlreadyTab)
            {
                this.btnCommit.Enabled = false;
            }

        }
        void SelectTab_NextChanged(object sender, NextChangedEventArgs e)
        {
            this.btnCommit.Enabled = e.CanNext;
        }
        /// <summary>
        /// Any earlier range control is disposed first, so going back and forward repeatedly builds
        /// a new one each time.
        /// </summary>
        private void Next(bool ifCanSave)
        {
            if (inputStyleDeliveryRange != null)
            {
                inputStyleDeliveryRange.Dispose();
            }
            if (selectTab.SelectAlreadyTab)
            {
                // An existing style passes its Styleuuid so the range lookup can tell which plans
                // and groups already carry it; a new style passes an empty string.
                inputStyleDeliveryRange = new MyInputStyleDeliveryRange(selectTab.AlreadyInputStyle.InputStyle.Styleuuid, false);
            }
            else
            {
                inputStyleDeliveryRange = new MyInputStyleDeliveryRange(string.Empty, false);
            }
            this.panel2.Controls.Clear();
            this.panel2.Controls.Add(inputStyleDeliveryRange);
            // This caption switches btnCommit_Click into its backward branch.
            this.btnCommit.Text = "上一步";
            this.dialogHeader1.Title = "投放范围设置";
            this.btnSave.Visible = true;
            this.btnSave.Enabled = ifCanSave;

        }
        /// <summary>
        /// The range control is left alive here and is only disposed by the next call to Next.
        /// </summary>
        private void PreStep()
        {
            this.btnCommit.Text = "下一步";
            this.dialogHeader1.Title = "添加高级样式";
            this.btnSave.Visible = false;
            this.panel2.Controls.Clear();
            this.panel2.Controls.Add(selectTab);
        }
        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        private void btnCommit_Click(object sender, EventArgs e)
        {
            // The caption is compared to decide the direction: the next-step text moves forward,
            // and any other text goes back.
            if (this.btnCommit.Text == "下一步")
            {
                if (selectTab.SelectAlreadyTab)
                {
                    this.Next(true);
                }
                else
                {

                    // A new style must pass Checking before the range step opens; if it fails, the
                    // dialog stays on the selection tab.
                    bool isSave = selectTab.NewInputStyle.Checking();
                    if (isSave)
                    {
                        this.Next(true);
                    }
                }
            }
            else
            {
                this.PreStep();
            }
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            this.SaveInputStyle();
            RENNOTIA.Common.MyTools.FormClose(this);
        }

        //输入法高级样式绑定
        public void SaveInputStyle()
        {
            List<MInputStyleBind> inputStyleBindList = new List<MInputStyleBind>();
            if (selectTab.SelectAlreadyTab)
            {
                selectInputStyle = selectTab.AlreadyInputStyle.InputStyle;
            }
            else
            {
                selectInputStyle = selectTab.NewInputStyle.InputStyle;

                // A new style is inserted before the progress dialog runs, so the binds created
                // below refer to a stored style.
                BInputStyle.Insert(aDbkey, new List<MInputStyle> { selectInputStyle });
            }

            HashSet<string> needupdateGrpuuids = new HashSet<string>();
            TreeViewModel treeModel = inputStyleDeliveryRange.GetTreeViewModel();

            ShowStateProgress progress = new ShowStateProgress("高级样式保存中...",
                  () =>
                  {
                      // Binds are built only when at least one plan is selected; otherwise an
                      // empty list reaches Insert.
                      if (treeModel != null && treeModel.Planuuids.Count > 0)
                      {
                          List<string> groupuuids = inputStyleDeliveryRange.GetGroupuuidList();

                          // Group records are looked up once and keyed by uuid, so each bind takes
                          // its plan uuid, plan id and group id from its group.
                          Dictionary<string, MGroup> dic = BGroup.GetGroupByUuids(aDbkey, groupuuids).ToDictionary(r => { return r.Groupuuid; });

                          // One bind per selected group: for example, two checked groups give two
                          // binds, each with its own fresh Binduuid.
                          foreach (string groupuuid in groupuuids)
                          {
                              MInputStyleBind bind = new MInputStyleBind();
                              string uuid = BInputStyleBind.NewUUID(aDbkey);
                              bind.Binduuid = uuid;
                              bind.Styleuuid = selectInputStyle.Styleuuid;
                              bind.StyleId = selectInputStyle.StyleId;
                              bind.Planuuid = dic[groupuuid].Planuuid;
                              bind.PlanId = dic[groupuuid].CpcPlanId;
                              bind.Groupuuid = groupuuid;
                              bind.GroupId = dic[groupuuid].GroupID;
                              // New binds are marked NEW and active, and PauseBackup copies Pause
                              // so both start equal.
                              bind.Tag = OnlineType.NEW;
                              bind.Pause = false;
                              bind.PauseTag = ColumnState.Normal;
                              bind.PauseBackup = bind.Pause;

                              inputStyleBindList.Add(bind);
                              needupdateGrpuuids.Add(groupuuid);
                          }
                      }
                      BInputStyleBind.Insert(aDbkey, inputStyleBindList);

                  },
                  () =>
                  {
                      // 节点更新
                      MAccount aAccount = BAccount.GetAccountByAccountId(aDbkey, BUser.CurrentUser.AccountID);
                      if (treeModel != null)
                      {
                          // Only the selected plans and the groups that received binds are
                          // refreshed before the full reload.
                          MyApplication.C_Account.NodesPlanUpdate(aDbkey, aAccount.Accountuuid, treeModel.Planuuids);
                      }
                      MyApplication.C_Account.NodesGroupUpdate(aDbkey, aAccount.Accountuuid, needupdateGrpuuids.ToList());
                      //重新加载
                      MyApplication.Loading();
                  });
            progress.ShowDialog(this.Parent);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.panel1 = new System.Windows.Forms.Panel();
            this.label_line = new System.Windows.Forms.Label();
            this.btnSave = new Melrorix.MyControl.MyButton();
            this.btnCancel = new Melrorix.MyControl.MyButton();
            this.btnCommit = new Melrorix.MyControl.MyButton();
            this.panel2 = new System.Windows.Forms.Panel();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // dialogHeader1
            // 
            this.dialogHeader1.CloseBox = true;
            this.dialogHeader1.Size = new System.Drawing.Size(740, 34);
            this.dialogHeader1.Title = "添加高级样式";

            this.panel1.Controls.Add(this.label_line);
            this.panel1.Controls.Add(this.btnSave);
            this.panel1.Controls.Add(this.btnCancel);
            this.panel1.Controls.Add(this.btnCommit);
            this.panel1.Controls.Add(this.panel2);
            this.panel1.Location = new System.Drawing.Point(1, 34);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(735, 410);
            this.panel1.TabIndex = 2;
            // 
            // label_line
            // 
            this.label_line.BackColor = System.Drawing.Color.FromArgb(229, 229, 229);
            this.label_line.Location = new System.Drawing.Point(25, 363);
            this.label_line.Name = "label_line";
            this.label_line.Size = new System.Drawing.Size(690, 1);
            this.label_line.TabIndex = 234;
            // 
            // btnSave
            // 
            this.btnSave.BackGroundColor = System.Drawing.Color.FromArgb(210, 228, 238);
            this.btnSave.BorderColor = System.Drawing.Color.FromArgb(172, 200, 221);
            this.btnSave.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnSave.Location = new System.Drawing.Point(466, 376);
            this.btnSave.MouseOverColor = System.Drawing.Color.FromArgb(156, 211, 250);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(96, 22);
            this.btnSave.State = Melrorix.MyControl.MyButtonState.Normal;
            this.btnSave.TabIndex = 233;
            this.btnSave.Text = "完成";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Visible = false;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.BackGroundColor = System.Drawing.Color.FromArgb(210, 228, 238);
            this.btnCancel.BorderColor = System.Drawing.Color.FromArgb(172, 200, 221);
            this.btnCancel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnCancel.Location = new System.Drawing.Point(349, 376);
            this.btnCancel.MouseOverColor = System.Drawing.Color.FromArgb(156, 211, 250);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(96, 22);
            this.btnCancel.State = Melrorix.MyControl.MyButtonState.Normal;
            this.btnCancel.TabIndex = 230;
            this.btnCancel.Text = "取消";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnCommit
            // 
            this.btnCommit.BackGroundColor = System.Drawing.Color.FromArgb(210, 228, 238);
            this.btnCommit.BorderColor = System.Drawing.Color.FromArgb(172, 200, 221);
            this.btnCommit.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnCommit.Location = new System.Drawing.Point(229, 376);
            this.btnCommit.MouseOverColor = System.Drawing.Color.FromArgb(156, 211, 250);
            this.btnCommit.Name = "btnCommit";
            this.btnCommit.Size = new System.Drawing.Size(96, 22);
            this.btnCommit.State = Melrorix.MyControl.MyButtonState.Normal;
            this.btnCommit.TabIndex = 231;
            this.btnCommit.Text = "下一步";
            this.btnCommit.UseVisualStyleBackColor = true;
            this.btnCommit.Click += new System.EventHandler(this.btnCommit_Click);
            // 
            // panel2
            // 
            this.panel2.Location = new System.Drawing.Point(1, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(735, 354);
            this.panel2.TabIndex = 0;
            // 
            // MyInputStyleAdd
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(740, 461);
            this.CloseButton = true;
            this.Controls.Add(this.panel1);
            this.HeaderText = "添加高级样式";
            this.Name = "MyInputStyleAdd";
            this.ShowInTaskbar = false;
            this.Text = "MyInputStyleAdd";
            this.Controls.SetChildIndex(this.dialogHeader1, 0);
            this.Controls.SetChildIndex(this.panel1, 0);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }


    }
}
