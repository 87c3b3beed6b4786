/*
 * Second step of adding a mobile crown common keyword: the dialog collects names, pictures and
 * numbered text/URL pairs on three tab panels, previews HTML in an embedded browser, and on save
 * writes one keyword record per selected group. Saving takes the keyword built by
 * SetSupercrownidea, stores it on the shared MyApplication.C_MobileCrownCommonKey object, and
 * validates it against the account's domains. If validation passes, a progress dialog clones the
 * keyword for every plan/group pair in selectModel, inserts the clones, and pushes their new uuids
 * to the top of the shared index list. A follow-up step then refreshes the affected tree nodes,
 * and the form closes. The static Instance lets the first-step form find this one, and the back
 * button uses the first-step form's Instance in the same way.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using Melrorix.MyControl;
using RENNOTIA.Bll;
using RENNOTIA.BizConstants;
using RENNOTIA.Bll.ModelService;
using RENNOTIA.Common;
using RENNOTIA.Log;
using RENNOTIA.Model;
using RENNOTIA.Model.MelrorixEnum;
using log4net;


namespace Melrorix.Windows
{
    public partial class MyCrownCommonKeywordAdds2 : MyDialogForm
    {
        private const string DEFAULT_PIC = "file:///ApplicationPath/logo.png";
        /// <summary>
        /// Tree selection supplied by the constructor. During save, Groupuuids (plan uuid mapped to
        /// its group uuids) decides which groups get a record, and Planuuids decides which plan
        /// nodes are refreshed.
        /// </summary>
        private TreeViewModel selectModel;

        /// <summary>
        /// Database key that every business-layer call in the save path receives.
        /// </summary>
        private DBKey aDbKey;
        /// <summary>
        /// Its domains list is the allowed-domain set passed to validation, so it must be non-null
        /// before saving.
        /// </summary>
        private MAccount aAccount;

        /// <summary>
        /// Designer controls. Each pTabN panel repeats the same layout: a name box, a picture with
        /// add/delete buttons and a URL box, and numbered TextN/UrlN rows.
        /// </summary>
        private IContainer components;
        private Panel plStep;
        private Label label1;
        private Label label_first;
        private Panel plContent;
        private Panel plShow;
        private Label label2;
        private Label label3;
        private WebBrowser webBrowser1;
        private MyButton btOK;
        private MyButton btClear;
        private MyButton btPriv;
        private MyButton btCancel;
        private Panel panel_warning;
        private Label label16;
        private Label label_Warning;
        private Label label4;
        private Panel pLeftPadding;
        private Panel plEdit;
        private Panel pTab1;
        private Panel pTab1Header;
        private Label lbTab1Name;
        private Label lbTab1Tip;
        private MyTextBox tbTab1Name;
        private Panel panel1;
        private Panel pTab1PicArea;
        private PictureBox pbTab1Pic;
        private Label lbTab1PicUrl;
        private MyTextBox tbTab1PicUrl;
        private Label label7;
        private MyButton btDeleteTab1Pic;
        private MyButton btAddTab1Pic;
        private Label label6;
        private Label label5;
        private TableLayoutPanel tableLayoutPanel1;
        private Panel panel3;
        private Label label10;
        private Label label11;
        private Panel panel2;
        private Label label8;
        private Label label9;
        private Panel panel11;
        private MyTextBox tbTab1Url8;
        private Label lbTab1Url8;
        private Panel panel10;
        private MyTextBox tbTab1Url7;
        private Label lbTab1Url7;
        private Label lbTab1Text7;
        private MyTextBox tbTab1Text7;
        private Panel panel9;
        private MyTextBox tbTab1Url6;
        private Label lbTab1Url6;
        private Label lbTab1Text6;
        private MyTextBox tbTab1Text6;
        private Panel panel8;
        private MyTextBox tbTab1Url5;
        private Label lbTab1Url5;
        private Label lbTab1Text5;
        private MyTextBox tbTab1Text5;
        private Panel panel7;
        private MyTextBox tbTab1Url4;
        private Label lbTab1Url4;
        private Label lbTab1Text4;
        private MyTextBox tbTab1Text4;
        private Panel panel6;
        private MyTextBox tbTab1Url3;
        private Label lbTab1Url3;
        private Label lbTab1Text3;
        private MyTextBox tbTab1Text3;
        private Panel panel5;
        private MyTextBox tbTab1Url2;
        private Label lbTab1Url2;
        private Label lbTab1Text2;
        private MyTextBox tbTab1Text2;
        private Panel panel4;
        private MyTextBox tbTab1Url1;
        private Label lbTab1Url1;
        private Label lbTab1Text1;
        private MyTextBox tbTab1Text1;
        private Panel pTab3;
        private Panel panel26;
        private TableLayoutPanel tableLayoutPanel3;
        private Panel panel27;
        private MyTextBox tbTab3Url8;
        private Label lbTab3Url8;
        private Panel panel28;
        private MyTextBox tbTab3Url7;
        private Label lbTab3Url7;
        private Label lbTab3Text7;
        private MyTextBox tbTab3Text7;
        private Panel panel29;
        private MyTextBox tbTab3Url6;
        private Label lbTab3Url6;
        private Label lbTab3Text6;
        private MyTextBox tbTab3Text6;
        private Panel panel30;
        private MyTextBox tbTab3Url5;
        private Label lbTab3Url5;
        private Label lbTab3Text5;
        private MyTextBox tbTab3Text5;
        private Panel panel31;
        private MyTextBox tbTab3Url4;
        private Label lbTab3Url4;
        private Label lbTab3Text4;
        private MyTextBox tbTab3Text4;
        private Panel panel32;
        private MyTextBox tbTab3Url3;
        private Label lbTab3Url3;
        private Label lbTab3Text3;
        private MyTextBox tbTab3Text3;
        private Panel panel33;
        private MyTextBox tbTab3Url2;
        private Label lbTab3Url2;
        private Label lbTab3Text2;
        private MyTextBox tbTab3Text2;
        private Panel panel34;
        private Label label69;
        private Label label70;
        private Panel panel35;
        private Label label71;
        private Label label72;
        private Panel panel36;
        private MyTextBox tbTab3Url1;
        private Label lbTab3Url1;
        private Label lbTab3Text1;
        private MyTextBox tbTab3Text1;
        private Panel panel37;
        private PictureBox pbTab3Pic;
        private Label lbTab3PicUrl;
        private MyTextBox tbTab3PicUrl;
        private Label label76;
        private MyButton btDeleteTab3Pic;
        private MyButton btAddTab3Pic;
        private Label label77;
        private Label label78;
        private Panel panel38;
        private Label lbTab3Name;
        private Label label80;
        private MyTextBox tbTab3Name;
        private Panel pTab2;
        private Panel panel13;
        private TableLayoutPanel tableLayoutPanel2;
        private Panel panel14;
        private MyTextBox tbTab2Url8;
        private Label lbTab2Url8;
        private Panel panel15;
        private MyTextBox tbTab2Url7;
        private Label lbTab2Url7;
        private Label lbTab2Text7;
        private MyTextBox tbTab2Text7;
        private Panel panel16;
        private MyTextBox tbTab2Url6;
        private Label lbTab2Url6;
        private Label lbTab2Text6;
        private MyTextBox tbTab2Text6;
        private Panel panel17;
        private MyTextBox tbTab2Url5;
        private Label lbTab2Url5;
        private Label lbTab2Text5;
        private MyTextBox tbTab2Text5;
        private Panel panel18;
        private MyTextBox tbTab2Url4;
        private Label lbTab2Url4;
        private Label lbTab2Text4;
        private MyTextBox tbTab2Text4;
        private Panel panel19;
        private MyTextBox tbTab2Url3;
        private Label lbTab2Url3;
        private Label lbTab2Text3;
        private MyTextBox tbTab2Text3;
        private Panel panel20;
        private MyTextBox tbTab2Url2;
        private Label lbTab2Url2;
        private Label lbTab2Text2;
        private MyTextBox tbTab2Text2;
        private Panel panel21;
        private Label label43;
        private Label label44;
        private Panel panel22;
        private Label label45;
        private Label label46;
        private Panel panel23;
        private MyTextBox tbTab2Url1;
        private Label lbTab2Url1;
        private Label lbTab2Text1;
        private MyTextBox tbTab2Text1;
        private Panel panel24;
        private PictureBox pbTab2Pic;
        private Label lbTab2PicUrl;
        private MyTextBox tbTab2PicUrl;
        private Label label50;
        private MyButton btDeleteTab2Pic;
        private MyButton btAddTab2Pic;
        private Label label51;
        private Label label52;
        private Panel panel25;
        private Label lbTab2Name;
        private Label label54;
        private MyTextBox tbTab2Name;
        private LinkLabel tbTab1Text8;
        private LinkLabel tbTab3Text8;
        private LinkLabel tbTab2Text8;
        private Label label12;

        /// <summary>
        /// InitializeComponent must run first so the controls exist before another form reaches
        /// this one through Instance.
        /// </summary>
        public MyCrownCommonKeywordAdds2(TreeViewModel model)
        {
            InitializeComponent();
            this.SelectModel = model;
            Instance = this;
        }
        /// <summary>
        /// Overwritten by every construction, so it always points at the most recently created
        /// dialog.
        /// </summary>
        public static MyCrownCommonKeywordAdds2 Instance
        {
            get;
            set;
        }

        public TreeViewModel SelectModel
        {
            get { return selectModel; }
            set { selectModel = value; }
        }


        /// <summary>
        /// The sender carries the HTML string itself, not a control. A null or empty value leaves
        /// the current preview unchanged.
        /// </summary>
        private void superCrownEdit_ShowUrlEvent(object sender, EventArgs e)
        {
            // The as-cast gives null when the sender is not a string, and the empty check then
            // skips the refresh.
            string url = sender as string;
            if (!string.IsNullOrEmpty(url))
            {
                refreshWebBrowser(webBrowser1, url);
            }
        }

        /// <summary>
        /// The sender is the message text. A non-string sender blanks the label, but the warning
        /// panel is still shown.
        /// </summary>
        private void superCrownEdit_AddPicEvent(object sender, EventArgs e)
        {
            label_Warning.Text = sender as string;
            panel_warning.Show();
        }

        /// <summary>
        /// Clears the previous page before loading new content, so stale markup does not stay in
        /// the preview.
        /// </summary>
        private void refreshWebBrowser(WebBrowser webBrowswer, string html)
        {
            // Navigating to about:blank first makes sure a document exists to write into.
            webBrowswer.Navigate("about:blank");
            System.Windows.Forms.HtmlDocument doc = webBrowswer.Document;
            // Document is null until the control has loaded something, so the write is guarded.
            if (doc != null)
                doc.Write(String.Empty); 
            // The parameter is loaded as raw HTML through DocumentText, not navigated to as an
            // address.
            webBrowswer.DocumentText = html;
        }

        /// <summary>
        /// Hides instead of closing, so the inputs on this form survive a return to the first step.
        /// It relies on the first step's Instance having been set.
        /// </summary>
        private void btPriv_Click(object sender, EventArgs e)
        {
            MyMobileCrownCommonKeywordAdds.Instance.Show();
            this.Hide();
        }

        #region 保存

        /// <summary>
        /// Stops at validation with a warning and no database writes. On success it runs the insert
        /// work under a progress dialog, refreshes the tree, and closes the form.
        /// </summary>
        private void saveMobileCrownCommonKeyword()
        {
            // Filled inside the work delegate with one clone per target group and inserted in a
            // single call.
            var list = new List<MCrownCommonKey>();

            // The assembled keyword is kept on the shared application object so that validation
            // and every clone below use the same instance.
            MyApplication.C_MobileCrownCommonKey.CrownCommonKeywords = SetSupercrownidea();

            //1.验证输入的数据
            var validateTag = MobileCrownCommonKeyValue.Validate(MyApplication.C_MobileCrownCommonKey.CrownCommonKeywords, aAccount.domains);

            // On failure the warning shows the mapped message, plus the error detail when there is
            // one, and the form stays open for correction.
            if (validateTag != ErrorCode.Success)
            {
                label_Warning.Text = RENNOTIA.Bll.ModelService.ErrorCodeMessage.GetMessage(validateTag);
                if (!string.IsNullOrEmpty(MobileCrownCommonKeyValue.ErrorDetail))
                    label_Warning.Text += " 出错处:" + MobileCrownCommonKeyValue.ErrorDetail;
                panel_warning.Show();
                return;
            }

            // Filled by the work delegate and read by the follow-up delegate, so both closures
            // share this list.
            List<string> needupdateGrpuuids = new List<string>();//保存操作完成后需要更新的单元
            // The first delegate does the inserts. The second refreshes the account tree and the
            // view afterwards.
            ShowStateProgress saveState = new ShowStateProgress("皇冠通用词保存中...", delegate()
            {
                //2.组装数据，并保存
                List<string> extraIdeaIndexList = new List<string>();
                // With no groups selected nothing is inserted, but the empty uuid range is still
                // prepended and the count display still updates.
                if (selectModel != null && selectModel.Groupuuids != null && selectModel.Groupuuids.Count > 0)
                {
                    var groupuuids = new List<string>();
                    // Flattens the map so every group is fetched in one query, e.g. {P1:[G1,G2],
                    // P2:[G3]} becomes [G1,G2,G3].
                    selectModel.Groupuuids.Values.ToList().ForEach(r => groupuuids.AddRange(r));

                    // ToDictionary throws if the lookup returns the same Groupuuid twice.
                    Dictionary<string, MGroup> grpInfo = BGroup.GetGroupByUuids(aDbKey, groupuuids).ToDictionary(r => r.Groupuuid, r => r);
                    foreach (KeyValuePair<string, List<string>> pair in selectModel.Groupuuids)
                    {
                        foreach (string grpuuid in pair.Value)
                        {
                            // Cloning per group keeps the shared keyword unchanged while each copy
                            // gets its own ids.
                            MCrownCommonKey model = MyApplication.C_MobileCrownCommonKey.CrownCommonKeywords.Clone() as MCrownCommonKey;//每次保存都给model赋值一次,应用于for循环,多个单元都执行插入操作
                            // One uuid per group: three selected groups produce three new uuids,
                            // and all three are collected for the index list.
                            string creativeUuid = BMobileCrownCommonKey.NewUUID(aDbKey);
                            extraIdeaIndexList.Add(creativeUuid);

                            model.Extraideauuid = creativeUuid;
                            model.Groupuuid = grpuuid;
                            model.Planuuid = pair.Key;
                            model.Pause = false;

                            // Throws KeyNotFoundException if a selected group was not returned by
                            // the lookup.
                            var grpMod = grpInfo[grpuuid];
                            model.GroupId = grpMod.GroupID;
                            model.CpcPlanId = grpMod.CpcPlanId;

                            // New records start as non-shadow, unpaused and offline, until they
                            // are uploaded.
                            model.IsShadow = false;
                            model.Tag = OnlineType.Offline;

                            // Sub-links and pictures are stamped with the same uuid so they belong
                            // to this group's copy.
                            if (model.SubchainList != null && model.SubchainList.Count > 0)
                            {
                                model.SubchainList.ForEach(r => r.Extraideauuid = creativeUuid);
                            }
                            if (model.PicList != null && model.PicList.Count > 0)
                            {
                                model.PicList.ForEach(r => r.Extraideauuid = creativeUuid);
                            }
                            list.Add(model);
                            needupdateGrpuuids.Add(grpuuid);
                        }
                    }
                    // Runs once after both loops, so every record is inserted in one batch.
                    BMobileCrownCommonKey.Insert(aDbKey, list);
                    //进行单元下数据验证
                    BMobileCrownCommonKey.DataValidation(aDbKey, groupuuids.ToArray());
                }
                // Prepending puts the newest uuids at index 0 of the shared static list. The lock
                // serializes this with other code that locks the same list.
                if (BMobileCrownCommonKey.extraIdeaIndexList != null)
                {
                    lock (BMobileCrownCommonKey.extraIdeaIndexList)
                        BMobileCrownCommonKey.extraIdeaIndexList.InsertRange(0, extraIdeaIndexList);
                    // Invoke runs the count update on the grid's UI thread. It is skipped when the
                    // grid has no handle, because Invoke would throw there.
                    if (MyApplication.C_MobileCrownCommonKey.myDGV_CommonKeywords.IsHandleCreated)
                        MyApplication.C_MobileCrownCommonKey.myDGV_CommonKeywords.Invoke(new MyDelegate(delegate() { MyApplication.C_MobileCrownCommonKey.SetDisplayDataCount(); }));
                }
            },
            delegate
            {
                // Reloads the current user's account to get its Accountuuid for the node updates.
                var account = BAccount.GetAccountByAccountId(aDbKey, BUser.CurrentUser.AccountID);
                //保存完成后需要对有新建创意的单元进行更新
                MyApplication.C_Account.NodesPlanUpdate(aDbKey, account.Accountuuid, selectModel.Planuuids);
                // Only groups that actually received a record are refreshed.
                MyApplication.C_Account.NodesGroupUpdate(aDbKey, account.Accountuuid, needupdateGrpuuids);
                MyApplication.C_Account.ExpendLeftPlan();
                //刷新界面
                MyApplication.Loading();
            });
            // Shown modally with the parent as owner. The form closes after the dialog returns.
            saveState.ShowDialog(this.Parent);
            MyTools.FormClose(this);
        }
        #endregion
    }
}
