/*
 * A dialog that holds the second step of adding a crown common keyword to every group the user
 * selected in the account tree. The Back button returns to the first-step dialog. Saving builds
 * one keyword model from the form and checks it against the account's domains; if the check fails,
 * the error goes into the warning panel and the dialog stays open. If it passes, a progress dialog
 * inserts one copy of the model per selected group, puts the new ids at the front of the shared
 * index list and refreshes the keyword grid's count. It then refreshes the affected plan and group
 * nodes, after which this form closes. The validated model is kept on
 * `MyApplication.C_PCCrownCommonKey.CrownCommonKeyword` and shared between these steps.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Serialization;
using Melrorix.MyControl;
using RENNOTIA.Common;
using RENNOTIA.Model;
using RENNOTIA.Bll;
using RENNOTIA.Bll.ModelService;

namespace Melrorix.Windows.MyControl.CrownCommonKey
{
    public partial class MyPCCrownCommonKeywordAdds2 : MyDialogForm
    {
        private const string DEFAULT_PIC = "file:///ApplicationPath/logo.png";

        /// <summary>
        /// Set by the constructor, so it always points at the most recently constructed dialog;
        /// building a new one replaces the reference other forms reach through it.
        /// </summary>
        public static MyPCCrownCommonKeywordAdds2 Instance { get; set; }
        /// <summary>
        /// Backing field for the selection. In the save path, each key of `Groupuuids` is used as a
        /// plan uuid and its value as that plan's group uuids, while `Planuuids` lists the plans
        /// whose tree nodes are refreshed afterwards.
        /// </summary>
        private TreeViewModel selectModel;
        /// <summary>
        /// 已选择的组统计
        /// </summary>
        public TreeViewModel SelectModel
        {
            get { return selectModel; }
            set { selectModel = value; }
        }
        /// <summary>
        /// Database key passed to every business-layer call in the save path.
        /// </summary>
        DBKey aDbKey;
        /// <summary>
        /// The account whose `domains` list is handed to validation as the set of domains the
        /// keyword's URLs are checked against.
        /// </summary>
        MAccount aAccount;

        /// <summary>
        /// Designer-created controls. Each of the four tabs has a name box and eight text/URL box
        /// pairs, numbered 1 to 8 in their field names.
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
        private Panel pLeftPadding;
        private Panel plEdit;
        private Panel pTab1;
        private Panel pTab1Header;
        private Label lbTab1Name;
        private Label lbTab1Tip;
        private MyTextBox tbTab1Name;
        private Panel panel1;
        private TableLayoutPanel tableLayoutPanel1;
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
        private Panel panel35;
        private Label label71;
        private Label label72;
        private Panel panel36;
        private MyTextBox tbTab3Url1;
        private Label lbTab3Url1;
        private Label lbTab3Text1;
        private MyTextBox tbTab3Text1;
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
        private Panel panel22;
        private Label label45;
        private Label label46;
        private Panel panel23;
        private MyTextBox tbTab2Url1;
        private Label lbTab2Url1;
        private Label lbTab2Text1;
        private MyTextBox tbTab2Text1;
        private Panel panel25;
        private Label lbTab2Name;
        private Label label54;
        private MyTextBox tbTab2Name;
        private Label label12;
        private Panel pTab4;
        private Panel panel24;
        private TableLayoutPanel tableLayoutPanel4;
        private Panel panel37;
        private MyTextBox tbTab4Url8;
        private Label lbTab4Url8;
        private Panel panel39;
        private MyTextBox tbTab4Url7;
        private Label lbTab4Url7;
        private Label lbTab4Text7;
        private MyTextBox tbTab4Text7;
        private Panel panel40;
        private MyTextBox tbTab4Url6;
        private Label lbTab4Url6;
        private Label lbTab4Text6;
        private MyTextBox tbTab4Text6;
        private Panel panel41;
        private MyTextBox tbTab4Url5;
        private Label lbTab4Url5;
        private Label lbTab4Text5;
        private MyTextBox tbTab4Text5;
        private Panel panel42;
        private MyTextBox tbTab4Url4;
        private Label lbTab4Url4;
        private Label lbTab4Text4;
        private MyTextBox tbTab4Text4;
        private Panel panel43;
        private MyTextBox tbTab4Url3;
        private Label lbTab4Url3;
        private Label lbTab4Text3;
        private MyTextBox tbTab4Text3;
        private Panel panel44;
        private MyTextBox tbTab4Url2;
        private Label lbTab4Url2;
        private Label lbTab4Text2;
        private MyTextBox tbTab4Text2;
        private Panel panel46;
        private Label label26;
        private Label label27;
        private Panel panel47;
        private MyTextBox tbTab4Url1;
        private Label lbTab4Url1;
        private Label lbTab4Text1;
        private MyTextBox tbTab4Text1;
        private Panel panel48;
        private Label lbTab4Name;
        private Label label31;
        private MyTextBox tbTab4Name;
        private Label lbTab4Text8;
        private MyTextBox tbTab4Text8;
        private Label lbTab3Text8;
        private MyTextBox tbTab3Text8;
        private Label lbTab2Text8;
        private MyTextBox tbTab2Text8;
        private Label lbTab1Text8;
        private MyTextBox tbTab1Text8;
        private Panel panel49;
        private TableLayoutPanel tableLayoutPanel5;
        private Panel panel50;
        private Label label5;
        private MyTextBox myTextBox1;
        private MyTextBox myTextBox2;
        private Label label6;
        private Panel panel51;
        private MyTextBox myTextBox3;
        private Label label7;
        private Label label13;
        private MyTextBox myTextBox4;
        private Panel panel52;
        private MyTextBox myTextBox5;
        private Label label14;
        private Label label15;
        private MyTextBox myTextBox6;
        private Panel panel53;
        private MyTextBox myTextBox7;
        private Label label17;
        private Label label18;
        private MyTextBox myTextBox8;
        private Panel panel54;
        private MyTextBox myTextBox9;
        private Label label19;
        private Label label20;
        private MyTextBox myTextBox10;
        private Panel panel55;
        private MyTextBox myTextBox11;
        private Label label21;
        private Label label22;
        private MyTextBox myTextBox12;
        private Panel panel56;
        private MyTextBox myTextBox13;
        private Label label23;
        private Label label28;
        private MyTextBox myTextBox14;
        private Panel panel57;
        private Label label29;
        private Label label30;
        private Panel panel58;
        private Label label32;
        private Label label33;
        private Panel panel59;
        private Panel panel60;
        private Label label36;
        private Label label37;
        private MyTextBox myTextBox17;
        private Panel pPicEdit;
        private Panel panel61;
        private Label label39;
        private Label lbTab1PicUrl;
        private Label label38;
        private Label label40;
        private Panel pTab1PicArea;
        private PictureBox pbPic;
        private Label lbPicUrl;
        private MyTextBox tbPicUrl;
        private Label label35;
        private MyButton btDeletePic;
        private MyButton btAddPic;
        private Label label41;
        private Panel panel8;
        private MyTextBox tbTab1Url5;
        private Label lbTab1Url5;
        private Label lbTab1Text5;
        private MyTextBox tbTab1Text5;

        /// <summary>
        /// `InitializeComponent` must run before anything touches the controls. The selection is
        /// then stored for the save step and this dialog becomes the shared `Instance`.
        /// </summary>
        public MyPCCrownCommonKeywordAdds2(TreeViewModel model)
        {
            InitializeComponent();

            SelectModel = model;
            Instance = this;
        }

        /// <summary>
        /// The sender carries the content itself rather than a control. A non-string or empty
        /// sender is ignored, and the string is written into the preview as document text, not
        /// navigated to as an address.
        /// </summary>
        void superCrownEdit_ShowUrlEvent(object sender, EventArgs e)
        {
            var url = sender as string;
            if (!string.IsNullOrEmpty(url))
            {
                refreshWebBrowser(webBrowser1, url);
            }
        }


        /// <summary>
        /// The sender carries the message text. A non-string sender leaves the label empty, but the
        /// warning panel is still shown.
        /// </summary>
        void superCrownEdit_AddPicEvent(object sender, EventArgs e)
        {
            label_Warning.Text = sender as string;
            panel_warning.Show();
        }


        /// <summary>
        /// Resets the browser to a blank page and clears any current document before assigning the
        /// new HTML, so the preview shows only the new markup. `Document` can be null right after
        /// navigation starts, which is why the clear step is guarded.
        /// </summary>
        void refreshWebBrowser(WebBrowser webBrowswer, string html)
        {
            webBrowswer.Navigate("about:blank");
            HtmlDocument doc = webBrowswer.Document;
            if (doc != null)
            {
                doc.Write(String.Empty);
            }
            webBrowswer.DocumentText = html;
        }

        /// <summary>
        /// Hides rather than closes, so the values entered in this step remain on the form if the
        /// user comes forward again.
        /// </summary>
        private void btPriv_Click(object sender, EventArgs e)
        {
            MyPCCrownCommonKeywordAdds.Instance.Show();
            Hide();
        }

        private void saveCrownCommonKeyword()
        {
            // Receives one record per selected group. The progress callback fills it and inserts
            // it as one batch.
            var adds = new List<MCrownCommonKey>();

            // Stores the form's model on the shared keyword control, so validation and the
            // per-group copies below both start from the same object.
            MyApplication.C_PCCrownCommonKey.CrownCommonKeyword = SetSupercrownidea();

            // `ErrorCode.None` means the model passed. Otherwise `ErrPosition` and `ErrorDetail`
            // are static values that are read only after this call.
            var errorCode = CrownCommonKeyValue.Validate(MyApplication.C_PCCrownCommonKey.CrownCommonKeyword, aAccount.domains);

            if (errorCode != MelrorixEnum.ErrorCode.None)
            {
                // With no position, the plain message is shown. With a position such as "3", the
                // message is used as a format string and "3" fills its placeholder.
                label_Warning.Text = string.IsNullOrEmpty(CrownCommonKeyValue.ErrPosition) ? RENNOTIA.Bll.ModelService.ErrorCodeMessage.GetMessage(errorCode) : string.Format(RENNOTIA.Bll.ModelService.ErrorCodeMessage.GetMessage(errorCode), CrownCommonKeyValue.ErrPosition);
                // Adds the specific detail after the "error at" prefix when validation supplied
                // one.
                if (!string.IsNullOrEmpty(CrownCommonKeyValue.ErrorDetail))
                
                    label_Warning.Text += " 出错处:" + CrownCommonKeyValue.ErrorDetail + "。";

                // `return` keeps the dialog open with nothing saved, so the user can correct the
                // fields and save again.
                panel_warning.Show();
                return;
            }

            // Filled inside the first callback and read by the second, which refreshes only these
            // groups' tree nodes.
            List<string> needupdateGrpuuids = new List<string>();
         
            //处理添加的
            new ShowStateProgress("皇冠通用词保存中...", () =>
            {
                // Starts empty, so when no groups are selected nothing is saved and an empty range
                // is added to the index list.
                List<string> newUuids = new List<string>();
                if (selectModel != null && selectModel.Groupuuids != null && selectModel.Groupuuids.Count > 0)
                {
                    List<string> groupuuids = new List<string>();
                    // Flattens every plan's groups into one list. For example, {P1:[G1,G2],
                    // P2:[G3]} becomes [G1,G2,G3].
                    selectModel.Groupuuids.Values.ToList().ForEach(r => groupuuids.AddRange(r));

                    // Fetches all selected groups in one query and keys them by uuid.
                    // `ToDictionary` throws on a repeated uuid, and a selected group missing from
                    // the result makes the indexer below throw.
                    var groupDict = BGroup.GetGroupByUuids(aDbKey, groupuuids).ToDictionary(r => r.Groupuuid, r => r);
                    foreach (var plans in selectModel.Groupuuids)
                    {
                        foreach (var gruopId in plans.Value)
                        {                       
                            // Each group starts from `Clone()` of the shared validated model, and
                            // the fields below are set on that result, not on the shared model.
                            var model = (MyApplication.C_PCCrownCommonKey.CrownCommonKeyword.Clone() as MCrownCommonKey);
                            // Each record gets its own fresh uuid, and the same value is also
                            // stamped on its sub-chains and pictures so they point to their parent
                            // record.
                            var newUuid = BCrownCommonKey.NewUUID(aDbKey);
                            newUuids.Add(newUuid);
                            model.Extraideauuid = newUuid;
                            model.Groupuuid = gruopId;
                            // The plan uuid comes from the dictionary key the group was listed
                            // under, not from the group record.
                            model.Planuuid = plans.Key;
                            model.Pause = false;
                            // The numeric group and plan ids come from the fetched group, which is
                            // why the lookup above had to come first.
                            model.GroupId = groupDict[gruopId].GroupID;
                            model.CpcPlanId = groupDict[gruopId].CpcPlanId;
                            model.IsShadow = false;
                            // New records start unpaused and not shadowed, and are tagged
                            // `OnlineType.Add`.
                            model.Tag = MelrorixEnum.OnlineType.Add;
                            if (model.SubchainList != null && model.SubchainList.Count > 0)
                            {
                                model.SubchainList.ForEach(r => r.Extraideauuid = newUuid);
                            }
                            if (model.PicList != null && model.PicList.Count > 0)
                            {
                                model.PicList.ForEach(r => r.Extraideauuid = newUuid);
                            }
                            adds.Add(model);

                            needupdateGrpuuids.Add(gruopId);
                        }
                    }

                    // The batch is inserted only after every copy is built. `DataValidation` then
                    // runs over all the flattened group uuids.
                    BCrownCommonKey.Insert(aDbKey, adds);
                    BCrownCommonKey.DataValidation(aDbKey, groupuuids.ToArray());
                }
                if (BCrownCommonKey.extraIdeaIndexList != null)
                {
                    // The list is locked because other code may read or change it while this
                    // callback runs.
                    lock (BCrownCommonKey.extraIdeaIndexList)
                    {
                        // Inserting at index 0 puts the new records first. For example, [A,B] plus
                        // new [X,Y] becomes [X,Y,A,B].
                        BCrownCommonKey.extraIdeaIndexList.InsertRange(0, newUuids);
                    }

                    // `Invoke` runs the count refresh on the thread that owns the grid. It is
                    // skipped when the grid has no handle yet, because `Invoke` needs one.
                    if (MyApplication.C_PCCrownCommonKey.myDGV_PCCommonKeywords.IsHandleCreated)
                    {
                        MyApplication.C_PCCrownCommonKey.myDGV_PCCommonKeywords.Invoke(new MyDelegate(delegate()
                        {
                            MyApplication.C_PCCrownCommonKey.SetDisplayDataCount();
                        }));
                    }

                }
            }, () =>
            {
                // Reloads the current user's account to get its uuid, then refreshes every
                // selected plan node and each touched group node before expanding the plan tree.
                var account = BAccount.GetAccountByAccountId(aDbKey, BUser.CurrentUser.AccountID);
                MyApplication.C_Account.NodesPlanUpdate(aDbKey, account.Accountuuid, selectModel.Planuuids);
                MyApplication.C_Account.NodesGroupUpdate(aDbKey, account.Accountuuid, needupdateGrpuuids);
                
                MyApplication.C_Account.ExpendLeftPlan();
                MyApplication.Loading();
            }).ShowDialog(Parent);
            // `ShowDialog` blocks until the progress dialog is dismissed, so this form closes only
            // after both callbacks have finished.
            MyTools.FormClose(this);
        }
    }



}
