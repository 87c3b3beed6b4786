/*
 * Runs the second step of a two-step dialog that adds MSuperCrownidea records. An editor control
 * in the left panel supplies the record and raises events for preview HTML and picture errors; the
 * preview goes to the embedded browser and errors go to the warning panel. On OK, the record is
 * validated, then a progress dialog clones it once per selected group, inserts the clones, and
 * refreshes the account tree. This form and the first-step form find each other through their
 * static Instance properties: Load and Back hide or show the first step, and FormClosed closes it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using Melrorix.Windows.MyControl;
using RENNOTIA.Bll;
using RENNOTIA.Common;
using RENNOTIA.Model;

namespace Melrorix.Windows
{
    public partial class MySuperextraideaAdds2 : Melrorix.MyControl.MyDialogForm
    {
        /// <summary>
        /// Editor control created in the constructor and docked inside plEdit. It produces the
        /// record that is saved and is the source of both subscribed events.
        /// </summary>
        private MySuperextraideaEdit superCrownEdit;
        private TreeViewModel selectModel;
        /// <summary>
        /// Set by every constructor call, so a newer instance replaces an older one. Cleared in
        /// FormClosed, so other forms see null once this dialog is gone.
        /// </summary>
        public static MySuperextraideaAdds2 Instance { get; set; }
        public TreeViewModel SelectModel
        {
            get { return selectModel; }
            set { selectModel = value; }
        }

        /// <summary>
        /// Set only in Load, and only when a current user exists. saveSupercrownidea reads both
        /// fields.
        /// </summary>
        private DBKey aDbKey;
        private MAccount aAccount;
        public MySuperextraideaAdds2(TreeViewModel model)
        {
            this.InitializeComponent();
            superCrownEdit = new MySuperextraideaEdit();

            this.plEdit.Controls.Add(superCrownEdit);
            this.selectModel = model;
            // Both events carry their string payload in the sender argument, not the control.
            superCrownEdit.AddPicErrorEvent += new EventHandler(superCrownEdit_AddPicEvent);
            superCrownEdit.ShowUrlEvent += new EventHandler(superCrownEdit_ShowUrlEvent);
            Instance = this;
        }

        /// <summary>
        /// 更新URL导致页面刷新
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void superCrownEdit_ShowUrlEvent(object sender, EventArgs e)
        {
            // The payload is written to the browser as document text. Null, empty or non-string
            // senders leave the preview as it is.
            string url = sender as string;
            if (!string.IsNullOrEmpty(url))
            {
                this.refreshWebBrowser(this.webBrowser1, url);
            }
        }

        /// <summary>
        /// 广告图片控件图片错误提示
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void superCrownEdit_AddPicEvent(object sender, EventArgs e)
        {
            // A non-string sender yields null text, but the panel is still shown. Setting Text
            // raises TextChanged, which resizes the panel.
            this.label_Warning.Text = sender as string;
            this.panel_warning.Show();
        }
        /// <summary>
        /// 重载预览
        /// </summary>
        /// <param name="html"></param>
        private void refreshWebBrowser(System.Windows.Forms.WebBrowser webBrowswer, string html)
        {
            // The browser is blanked and the old document emptied before the new HTML is assigned.
            // Document can be null before any page has loaded, hence the check.
            webBrowswer.Navigate("about:blank");
            if (webBrowswer.Document != null)
            {
                webBrowswer.Document.Write(string.Empty);
            }
            webBrowswer.DocumentText = html;
        }

        /// <summary>
        /// 上一步处理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btPriv_Click(object sender, EventArgs e)
        {
            // The first step is only hidden during Load, not closed, so it can be shown again
            // here. This form is hidden rather than closed, so the edits are kept.
            MySuperextraideaAdds.Instance.Show();
            this.Hide();
        }

        /// <summary>
        /// 创建超级皇冠创意
        /// </summary>
        private void saveSupercrownidea()
        {
            List<MSuperCrownidea> supercrownideaList = new List<MSuperCrownidea>();
            // The editor's current values become the shared template on C_PCSuperCrownidea. Clear
            // replaces this template, and every saved record is cloned from it.
            MyApplication.C_PCSuperCrownidea.SuperCrownIdea = this.superCrownEdit.SetSupercrownidea();

            //添加验证
            var validateResult = ModelService.SuperCrownideaValue.ValidatePC(MyApplication.C_PCSuperCrownidea.SuperCrownIdea, this.aAccount.domains);
            // On failure the form stays open and shows the message, plus ErrorDetail when present.
            if (validateResult != MelrorixEnum.ErrorCode.NONE)
            {
                this.label_Warning.Text = ModelService.ErrorCodeMessage.GetMessage(validateResult);
                if (!string.IsNullOrEmpty(RENNOTIA.Bll.ModelService.SuperCrownideaValue.ErrorDetail))
                {
                    this.label_Warning.Text += " 出错处:" + ModelService.SuperCrownideaValue.ErrorDetail;
                }
                this.panel_warning.Show();
                return;
            }

            // Filled by the first progress callback and read by the second one to refresh group
            // nodes.
            List<string> needupdateGrpuuids = new List<string>();
            ShowStateProgress createidea = new ShowStateProgress("超级皇冠创意保存中...",new ShowStateProgress.CallBackEvent(
                ()=>{
                    List<string> uuids = new List<string>();
                    // Groupuuids maps a plan uuid to its group uuids. For example, {P1:[G1,G2],
                    // P2:[G3]} gives three records: (P1,G1), (P1,G2) and (P2,G3), each with its
                    // own new uuid. With no selection, an empty list is inserted.
                    if (selectModel != null && selectModel.Groupuuids != null && selectModel.Groupuuids.Count > 0)
                    {
                        List<string> groupuuids = new List<string>();
                        selectModel.Groupuuids.Values.ToList().ForEach(r => { groupuuids.AddRange(r); });
                        // All groups are loaded in one query and then looked up by Groupuuid. A
                        // duplicate Groupuuid throws in ToDictionary, and a group the query did
                        // not return throws at the indexer below.
                        var dicGroups = BGroup.GetGroupByUuids(this.aDbKey, groupuuids).ToDictionary(r => r.Groupuuid, r => r);

                        foreach (var pair in selectModel.Groupuuids)
                        {
                            foreach (var it in pair.Value)
                            {
                                // Each record starts as a Clone of the template. It then gets its
                                // own uuid, group, plan, unpaused state and server IDs.
                                MSuperCrownidea crownidea = MyApplication.C_PCSuperCrownidea.SuperCrownIdea.Clone() as MSuperCrownidea;
                                string uuid = BSuperCrownidea.NewUUID(this.aDbKey);
                                uuids.Add(uuid);
                                crownidea.Extraideauuid = uuid;
                                crownidea.Groupuuid = it;
                                crownidea.Planuuid=pair.Key;
                                crownidea.Pause = false;
                                crownidea.GroupId = dicGroups[it].GroupID;
                                crownidea.CpcPlanId = dicGroups[it].CpcPlanId;

                                // Child subchains and pictures are stamped with the new uuid so
                                // they belong to this record.
                                if (crownidea.SubchainList != null && crownidea.SubchainList.Count > 0)
                                {
                                    crownidea.SubchainList.ForEach(r => { r.Extraideauuid = uuid; });
                                }
                                if (crownidea.PicList != null && crownidea.PicList.Count > 0)
                                {
                                    crownidea.PicList.ForEach(r => { r.Extraideauuid = uuid; });
                                }

                                supercrownideaList.Add(crownidea);
                                needupdateGrpuuids.Add(it);
                            }
                        }
                    }
                    BSuperCrownidea.Insert(this.aDbKey, supercrownideaList, null);
                    if (BSuperCrownidea.superCrownIdeaIndexList != null)
                    {
                        // The index list is static, so it is locked while the new uuids are placed
                        // at its front.
                        lock (BSuperCrownidea.superCrownIdeaIndexList)
                        {
                            BSuperCrownidea.superCrownIdeaIndexList.InsertRange(0, uuids);
                        }

                        // The count update is marshalled to the grid's UI thread. It is skipped
                        // when the grid has no window handle yet.
                        if (MyApplication.C_PCSuperCrownidea.myDGV_superCrownidea.IsHandleCreated)
                        {
                            MyApplication.C_PCSuperCrownidea.myDGV_superCrownidea.Invoke(new MyDelegate(
                                () =>
                                {
                                    MyApplication.C_PCSuperCrownidea.SetDisplayDataCount();
                                }));
                        }
                    }
                }), new ShowStateProgress.CallBackEvent(
                                        () =>
                                        {
                                            // Refreshes the plan nodes for the selected plans and
                                            // the group nodes for the groups that received
                                            // records, then expands the plans and reloads.
                                            var account = RENNOTIA.Bll.BAccount.GetAccountByAccountId(this.aDbKey, BUser.CurrentUser.AccountID);
                                            MyApplication.C_Account.NodesPlanUpdate(this.aDbKey, account.Accountuuid, selectModel.Planuuids);
                                            MyApplication.C_Account.NodesGroupUpdate(this.aDbKey, account.Accountuuid, needupdateGrpuuids);
                                            MyApplication.C_Account.ExpendLeftPlan();
                                            MyApplication.Loading();
                                        }));
            // The progress dialog is modal, and this form is closed after it returns.
            createidea.ShowDialog(this.Parent);
            MyTools.FormClose(this);
        }
        /// <summary>
        /// 提交资料按钮事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btOK_Click(object sender, EventArgs e)
        {
            this.saveSupercrownidea();
        }
        /// <summary>
        /// 取消按钮事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btCancel_Click(object sender, EventArgs e)
        {
            MyTools.FormClose(this);
        }
        //清除按钮
        private void btClear_Click(object sender, EventArgs e)
        {
            // Resets both the shared template and the editor's text boxes.
            MyApplication.C_PCSuperCrownidea.SuperCrownIdea = new MSuperCrownidea();
            this.superCrownEdit.ClearTextBox();
        }
        private void MySuperextraideaAdds2_Load(object sender, EventArgs e)
        {
            //加载检查
            if (RENNOTIA.Bll.BUser.CurrentUser == null)
            {
                return;
            }
            // The account database key uses the current AccountID as a string. Without a current
            // user, Load returns before this and both fields stay unset.
            this.aDbKey = new DBKey() { Type = DBType.ACCOUNT, Key = BUser.CurrentUser.AccountID.ToString() };
            this.aAccount = RENNOTIA.Bll.BAccount.GetAccountByAccountId(this.aDbKey, BUser.CurrentUser.AccountID);
            this.superCrownEdit.SetControlLastValue();
            this.BringToFront();
            //隐藏第一步窗口
            MySuperextraideaAdds.Instance.Hide();
        }
        /// <summary>
        /// 报错显示窗口大小跟随text长度
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void label_Warning_TextChanged(object sender, EventArgs e)
        {
            // Called on every text change, so the warning panel resizes to fit each new message.
            Label l = sender as Label;
            if (l == null)
            {
                return;
            }
            MyTools.AutoSetLabelByText(l, this.panel_warning);
        }
        private void MySuperextraideaAdds2_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Closing this step, by any path, also closes and forgets the first-step form, which
            // ends the whole dialog.
            Instance = null;
            if (MySuperextraideaAdds.Instance != null)
            {
                MyTools.FormClose(MySuperextraideaAdds.Instance);
                MySuperextraideaAdds.Instance = null;
            }
        }
    }
}
