/*
 * Second step of a two-step wizard for adding a super crown idea. A hosted edit control raises
 * events that feed the HTML preview and the red warning panel. On OK the idea is validated, then
 * copied once per selected group and inserted inside a progress dialog, after which the account
 * tree is refreshed. This form and the first-step form MySuperextraideaAdds reach each other
 * through their static Instance properties: Load hides the first step, Previous shows it again,
 * and closing this form also closes the first one. aDbKey and aAccount are only set in Load, so
 * saving depends on Load having run with a current user.
 */
using RENNOTIA.Bll;
using RENNOTIA.Common;
using RENNOTIA.Model;
using Melrorix.MyControl;
using Melrorix.Windows.MyControl;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace Melrorix.Windows
{
    public partial class MySuperextraideaAdds2 : MyDialogForm
    {
        /// <summary>
        /// Editor placed inside plEdit; it supplies the idea being saved and raises the preview and
        /// error events handled below.
        /// </summary>
        private MySuperextraideaEdit superCrownEdit;
        /// <summary>
        /// Maps a plan uuid (key) to the group uuids chosen under it; each group receives its own
        /// copy of the idea when saving.
        /// </summary>
        private MyExportTreeView.Model selectModel;
        private DBKey aDbKey;
        private MAccount aAccount;

        #region 属性

        /// <summary>
        /// Points at the most recently constructed form and is reset to null in FormClosed.
        /// </summary>
        public static MySuperextraideaAdds2 Instance { get; set; }

        public MyExportTreeView.Model SelectModel
        {
            get { return selectModel; }
            set { selectModel = value; }
        }

        #endregion 属性

        public MySuperextraideaAdds2(MyExportTreeView.Model model)
        {
            InitializeComponent();
            superCrownEdit = new MySuperextraideaEdit();
            this.plEdit.Controls.Add(superCrownEdit);
            selectModel = model;
            // Both editor events pass their payload string as sender rather than in the EventArgs.
            superCrownEdit.AddPicErrorEvent += superCrownEdit_AddPicEvent;
            superCrownEdit.ShowUrlEvent += superCrownEdit_ShowUrlEvent;
            Instance = this;
        }

        /// <summary>
        /// A null, empty or non-string sender leaves the current preview unchanged.
        /// </summary>
        private void superCrownEdit_ShowUrlEvent(object sender, EventArgs e)
        {
            string strHtml = sender as string;
            if (!string.IsNullOrEmpty(strHtml))
            {
                refreshWebBrowser(webBrowser1, strHtml);
            }
        }

        private void superCrownEdit_AddPicEvent(object sender, EventArgs e)
        {
            label_Warning.Text = sender as string;
            panel_warning.Show();
        }

        /// <summary>
        /// Loads about:blank and empties its document before assigning DocumentText, so the new
        /// HTML replaces the old page instead of adding to it.
        /// </summary>
        private void refreshWebBrowser(WebBrowser webBrowswer, string html)
        {
            webBrowswer.Navigate("about:blank");
            HtmlDocument document = webBrowswer.Document;
            if (document != null)
            {
                document.Write(string.Empty);
            }
            webBrowswer.DocumentText = html;
        }

        /// <summary>
        /// Hides rather than closes, so the values entered here remain when the user comes back.
        /// </summary>
        private void btPriv_Click(object sender, EventArgs e)
        {
            MySuperextraideaAdds.Instance.Show();
            this.Hide();
        }

        /// <summary>
        /// Takes the idea from the editor, stores it in the shared C_PCSuperCrownidea and checks it
        /// against the account's domains. On a validation error the message, plus ErrorDetail when
        /// present, appears in the warning panel and the form stays open.
        /// </summary>
        private void saveSupercrownidea()
        {
            List<MSuperCrownidea> supercrownideaList = new List<MSuperCrownidea>();
            MyApplication.C_PCSuperCrownidea.SuperCrownIdea = superCrownEdit.SetSupercrownidea();
            var errorCode = ModelService.SuperCrownideaValue.ValidatePC(MyApplication.C_PCSuperCrownidea.SuperCrownIdea, aAccount.domains);
            if (errorCode != MelrorixEnum.ErrorCode.ERR_NONE)
            {
                label_Warning.Text = ErrorCodeMessage.GetMessage(errorCode);
                if (!string.IsNullOrEmpty(ModelService.SuperCrownideaValue.ErrorDetail))
                {
                    label_Warning.Text += " 出错处:" + ModelService.SuperCrownideaValue.ErrorDetail;
                }
                panel_warning.Show();
                return;
            }

            List<string> needupdateGrpuuids = new List<string>();
            new ShowStateProgress("超级皇冠创意保存中...", () =>
            {
                List<string> sgExtraideaidList = new List<string>();

                // For example, Groupuuids {P1:[G1,G2], P2:[G3]} produces three copies, each with a
                // fresh uuid, with P1 or P2 as Planuuid and the group's own ids. With no selection
                // the list is empty.
                if (selectModel != null && selectModel.Groupuuids != null && selectModel.Groupuuids.Count > 0)
                {
                    List<string> groupuuids = new List<string>();
                    selectModel.Groupuuids.Values.ToList().ForEach(r => groupuuids.AddRange(r));
                    // All groups are fetched in one call; groups[item2] indexes the dictionary
                    // directly, so every selected uuid must exist in the database.
                    Dictionary<string, MGroup> groups = BGroup.GetGroupByUuids(aDbKey, groupuuids).ToDictionary(r => r.Groupuuid, r => r);
                    foreach (var item in selectModel.Groupuuids)
                    {
                        foreach (var item2 in item.Value)
                        {
                            // Every copy gets the new uuid, and so do its subchain and picture
                            // entries, which keeps them linked to that row.
                            MSuperCrownidea superCrownidea = MyApplication.C_PCSuperCrownidea.SuperCrownIdea.Clone() as MSuperCrownidea;
                            string uuid = BSuperCrownidea.NewUUID(aDbKey);
                            sgExtraideaidList.Add(uuid);
                            superCrownidea.Extraideauuid = uuid;
                            superCrownidea.Groupuuid = item2;
                            superCrownidea.Planuuid = item.Key;
                            superCrownidea.Pause = false;
                            superCrownidea.GroupId = groups[item2].GroupID;
                            superCrownidea.CpcPlanId = groups[item2].CpcPlanId;
                            if (superCrownidea.SubchainList != null && superCrownidea.SubchainList.Count > 0)
                            {
                                superCrownidea.SubchainList.ForEach(r => r.Extraideauuid = uuid);
                            }
                            if (superCrownidea.PicList != null && superCrownidea.PicList.Count > 0)
                            {
                                superCrownidea.PicList.ForEach(r => r.Extraideauuid = uuid);
                            }
                            supercrownideaList.Add(superCrownidea);
                            needupdateGrpuuids.Add(item2);
                        }
                    }
                }

                BSuperCrownidea.Insert(aDbKey, supercrownideaList);
                // The new ids go at the front of the shared index list under a lock. The grid's
                // count is then updated through Invoke on the grid's thread, and only after its
                // handle exists.
                if (BSuperCrownidea.superCrownIdeaIndexList != null)
                {
                    lock (BSuperCrownidea.superCrownIdeaIndexList)
                    {
                        BSuperCrownidea.superCrownIdeaIndexList.InsertRange(0, sgExtraideaidList);
                    }
                    if (MyApplication.C_PCSuperCrownidea.myDGV_superCrownidea.IsHandleCreated)
                    {
                        MyApplication.C_PCSuperCrownidea.myDGV_superCrownidea.Invoke(new MyDelegate(() =>
                        {
                            MyApplication.C_PCSuperCrownidea.SetDisplayDataCount();
                        }));
                    }
                }
            }, () =>
            {
                // The second callback refreshes the plan and group nodes touched by the insert and
                // reloads the application view.
                MAccount account = BAccount.GetAccountByAccountId(aDbKey, BUser.CurrentUser.AccountID);
                MyApplication.C_Account.NodesPlanUpdate(aDbKey, account.Accountuuid, selectModel.Planuuids);
                MyApplication.C_Account.NodesGroupUpdate(aDbKey, account.Accountuuid, needupdateGrpuuids);
                MyApplication.C_Account.ExpendLeftPlan();
                MyApplication.Loading();
            }).ShowDialog(this.Parent);
            // Runs after the progress dialog returns, so the form closes once the save finishes.
            MyTools.FormClose(this);
        }

        private void btOK_Click(object sender, EventArgs e)
        {
            saveSupercrownidea();
        }

        private void btCancel_Click(object sender, EventArgs e)
        {
            MyTools.FormClose(this);
        }

        private void btClear_Click(object sender, EventArgs e)
        {
            // Clears the shared idea object as well as the editor's text boxes.
            MyApplication.C_PCSuperCrownidea.SuperCrownIdea = new MSuperCrownidea();
            this.superCrownEdit.ClearTextBox();
        }

        /// <summary>
        /// With no current user this returns early, leaving aDbKey and aAccount unset. Otherwise it
        /// opens the account's SQLite store, keyed by account id, restores the editor's last values
        /// and hides the first step.
        /// </summary>
        private void MySuperextraideaAdds2_Load(object sender, EventArgs e)
        {
            if (BUser.CurrentUser == null)
            {
                return;
            }
            aDbKey = new DBKey() { Type = DBType.Type_Sqlite, Key = BUser.CurrentUser.AccountID.ToString() };
            aAccount = BAccount.GetAccountByAccountId(aDbKey, BUser.CurrentUser.AccountID);
            superCrownEdit.SetControlLastValue();
            this.BringToFront();
            MySuperextraideaAdds.Instance.Hide();
        }

        /// <summary>
        /// Resizes the label and warning panel to fit the new text.
        /// </summary>
        private void label_Warning_TextChanged(object sender, EventArgs e)
        {
            Label tt = sender as Label;
            if (tt == null)
            {
                return;
            }
            MyTools.AutoSetLabelByText(tt, panel_warning);
        }

        /// <summary>
        /// Clears both static instances and closes the hidden first step, so the wizard is never
        /// left half open.
        /// </summary>
        private void MySuperextraideaAdds2_FormClosed(object sender, FormClosedEventArgs e)
        {
            MySuperextraideaAdds2.Instance = null;
            if (MySuperextraideaAdds.Instance != null)
            {
                MyTools.FormClose(MySuperextraideaAdds.Instance);
                MySuperextraideaAdds.Instance = null;
            }
        }
    }
}
