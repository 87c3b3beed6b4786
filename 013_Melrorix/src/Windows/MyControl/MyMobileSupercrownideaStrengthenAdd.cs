/*
 * Runs the second wizard step for adding a mobile super crown creative in the Strengthen style.
 * The step collects a main picture, two activities (each with a picture, a description, a URL and
 * three sub-links) and four text sub-links. Each text edit and each accepted picture rebuilds an
 * HTML phone preview in wbMobileStyle from AppSetting templates. On OK, SetMobileSupercrownidea
 * turns the fields into one MSuperCrownidea, which is kept in
 * MyMobileSuperextraideaAdds.LastStrongSetting so SetControlLastValue can refill the form on the
 * next Load. The creative is then validated, and a progress dialog inserts one copy per selected
 * group and refreshes the account tree. Load must run before saving, because it sets aDbKey and
 * aAccount.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using RENNOTIA.BizConst.Constants;
using RENNOTIA.Common;
using RENNOTIA.Model;
using RENNOTIA.BizConst;
using RENNOTIA.Bll;
using Melrorix.Language;
using Melrorix.MyControl;
using Melrorix.Windows.Properties;
using ErrorCode = RENNOTIA.Model.MelrorixEnum.ErrorCode;
using OnlineType = RENNOTIA.Model.MelrorixEnum.OnlineType;
using ColumnState = RENNOTIA.Model.MelrorixEnum.ColumnState;

namespace Melrorix.Windows.MyControl
{
    public partial class MyMobileSupercrownideaStrengthenAdd : Melrorix.MyControl.MyDialogForm
    {
        /// <summary>
        /// Background image for the preview. "ApplicationPath" is replaced with
        /// MyMainForm.INSTALL_DIRECTORY in SetMobileSupercrownideaViewHtml, and the later
        /// backslash-to-slash swap turns the Windows path into URL-style separators.
        /// </summary>
        private const string strongBgPic = @"file:///ApplicationPath/phone_bg_strong.jpg";
        /// <summary>
        /// Fallback picture for each of the three preview picture slots whose PictureBox has no
        /// ImageLocation.
        /// </summary>
        private const string strongActivityPic = @"file:///ApplicationPath/mb_activity_logo.jpg";

        /// <summary>
        /// Root folder for the local picture copies, ending in a separator so the account id can be
        /// appended by plain concatenation. SetMobileSupercrownidea writes pictures under root +
        /// AccountID + "\" + file name, and SetControlLastValue reads them back from the same
        /// place.
        /// </summary>
        private static string aLocalImgBaseDirectory = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), @"RalveDor\Attach\imgs\");
        /// <summary>
        /// Points at the most recently constructed dialog and is reset to null in the FormClosed
        /// handler. A second dialog opened while one is live overwrites it.
        /// </summary>
        public static MyMobileSupercrownideaStrengthenAdd Instance { get; set; }
        /// <summary>
        /// Loaded in Load. Its domains are passed to validation in saveMobileSupercrownidea, so
        /// saving before Load would dereference null.
        /// </summary>
        private MAccount aAccount;
        private TreeViewModel selectModel;
        /// <summary>
        /// Account-scoped database key built in Load from the current user's account id. Every B*
        /// call in this dialog uses it.
        /// </summary>
        private DBKey aDbKey;
        /// <summary>
        /// Target selection for the save. Groupuuids maps each key, stored as the creative's
        /// Planuuid, to the group uuids under it. Planuuids is passed to the plan-node refresh
        /// after the insert.
        /// </summary>
        public TreeViewModel SelectModel
        {
            get { return selectModel; }
            set { selectModel = value; }
        }
        public MyMobileSupercrownideaStrengthenAdd(TreeViewModel model)
        {
            // InitializeComponent runs before the model is stored, so the designer-wired
            // TextChanged handlers exist before any field is filled in Load.
            InitializeComponent();
            selectModel = model;
            Instance = this;
        }
        /// <summary>
        /// Goes back a step by showing the previous wizard form and hiding this one rather than
        /// closing it. The fields and Instance therefore survive, and FormClosed, which would also
        /// close the previous form, does not run.
        /// </summary>
        private void btPriv_Click(object sender, EventArgs e)
        {
            MyMobileSuperextraideaAdds.Instance.Show();
            this.Hide();
        }
        /// <summary>
        /// Snapshots the form, validates it, and on failure shows the message and keeps the dialog
        /// open. On success it inserts one creative per selected group inside a progress dialog,
        /// then closes this dialog.
        /// </summary>
        private void saveMobileSupercrownidea()
        {
            // Filled inside the first progress delegate through the closure; it stays empty until
            // that delegate runs.
            List<MSuperCrownidea> supercrownideaList = new List<MSuperCrownidea>();
            // Stored before validation, so even a rejected attempt is remembered and restored by
            // SetControlLastValue when the dialog is opened again. Each call to
            // SetMobileSupercrownidea also passes every set picture through
            // MyPicUtils.CopyPicWithMobileEnabled.
            MyMobileSuperextraideaAdds.LastStrongSetting = SetMobileSupercrownidea();
            // Any code other than ErrorCode.None blocks the save. The account's domains are part
            // of the check.
            ErrorCode errorCode = ModelService.MobileSuperCrownideaValue.Validate(MyMobileSuperextraideaAdds.LastStrongSetting, aAccount.domains);
            if (errorCode != ErrorCode.None)
            {
                // The check's texts are ModelService's, as the PC wizard reads them.
                lbWarning.Text = ModelService.ErrorCodeMessage.GetMessage(errorCode);
                // ErrorDetail is read from the same validator object right after Validate and
                // appended after the "出错处:" marker only when it is non-empty.
                if (!string.IsNullOrEmpty(ModelService.MobileSuperCrownideaValue.ErrorDetail))
                    lbWarning.Text += " 出错处:" + ModelService.MobileSuperCrownideaValue.ErrorDetail;
                // Redundant with label_Warning_TextChanged for non-empty text, but keeps the panel
                // visible even if the message text did not change.
                plWarning.Show();
                return;
            }
            // Filled with every group that receives a creative by the first delegate and read by
            // the second delegate to refresh those group nodes.
            List<string> needupdateGrpuuids = new List<string>();
            // The first delegate does the database work and the second refreshes the tree.
            // ShowDialog(this.Parent) blocks this handler until the progress dialog closes, and
            // only then does the form close.
            new ShowStateProgress("超级皇冠创意保存中...", delegate
            {
                List<string> supercrownideaUuidList = new List<string>();
                // With no selection, or an empty Groupuuids map, nothing is built and Insert
                // receives an empty list.
                if (selectModel != null && selectModel.Groupuuids != null && selectModel.Groupuuids.Count > 0)
                {
                    List<string> groupuuids = new List<string>();
                    // Flattens the group uuids of all plans into one list so the groups are
                    // fetched in a single query instead of one per group.
                    selectModel.Groupuuids.Values.ToList().ForEach(r => groupuuids.AddRange(r));
                    // Each selected uuid must come back from the database, or the groupDict
                    // indexer below throws KeyNotFoundException. A group returned twice would make
                    // ToDictionary throw ArgumentException.
                    Dictionary<string, MGroup> groupDict = BGroup.GetGroupByUuids(aDbKey, groupuuids).ToDictionary(r => r.Groupuuid, r => r);
                    foreach (var groupM in selectModel.Groupuuids)
                    {
                        foreach (var groupuuid in groupM.Value)
                        {
                            // A fresh model per group, so no two groups share subchain or picture
                            // lists. For example, two plans with three and two groups give five
                            // creatives and five new uuids.
                            MSuperCrownidea supercrownidea = SetMobileSupercrownidea();
                            var newUuid = BMobileSuperCrownidea.NewUUID(aDbKey);
                            supercrownideaUuidList.Add(newUuid);
                            // The new uuid is the key that ties the creative to its children. It
                            // is stamped on every subchain and picture below so their rows link to
                            // this creative.
                            supercrownidea.Extraideauuid = newUuid;
                            supercrownidea.Groupuuid = groupuuid;
                            supercrownidea.Planuuid = groupM.Key;
                            supercrownidea.Pause = false;
                            // GroupId and CpcPlanId come from the loaded group rows, not from the
                            // tree selection.
                            supercrownidea.GroupId = groupDict[groupuuid].GroupID;
                            supercrownidea.CpcPlanId = groupDict[groupuuid].CpcPlanId;
                            if (supercrownidea.SubchainList != null && supercrownidea.SubchainList.Count > 0)
                                supercrownidea.SubchainList.ForEach(x => x.Extraideauuid = newUuid);
                            if (supercrownidea.PicList != null && supercrownidea.PicList.Count > 0)
                                supercrownidea.PicList.ForEach(x => x.Extraideauuid = newUuid);
                            supercrownideaList.Add(supercrownidea);
                            needupdateGrpuuids.Add(groupuuid);
                        }
                    }
                }
                // One batch insert for all groups.
                BMobileSuperCrownidea.Insert(aDbKey, supercrownideaList);
                // The shared index list is optional. When present, the new uuids are prepended in
                // creation order under a lock on the list itself, so other code locking the same
                // list sees a whole update.
                if (BMobileSuperCrownidea.superCrownIdeaIndexList != null)
                {
                    lock (BMobileSuperCrownidea.superCrownIdeaIndexList)
                        BMobileSuperCrownidea.superCrownIdeaIndexList.InsertRange(0, supercrownideaUuidList);
                    // The count refresh is marshalled onto the grid's thread with Invoke, which
                    // needs a window handle, so it is skipped if the grid was never created.
                    if (MyApplication.C_MobileSuperCrownidea.myDGV_mobileSuperCrownidea.IsHandleCreated)
                        MyApplication.C_MobileSuperCrownidea.myDGV_mobileSuperCrownidea.Invoke(new MyDelegate(delegate
                        {
                            MyApplication.C_MobileSuperCrownidea.SetDisplayDataCount();
                        }));
                }
            }, delegate
            {
                // Reloads the account to get its uuid, refreshes the touched plan and group nodes,
                // expands the plan tree and calls MyApplication.Loading.
                MAccount account = BAccount.GetAccountByAccountId(aDbKey, BUser.CurrentUser.AccountID);
                MyApplication.C_Account.NodesPlanUpdate(aDbKey, account.Accountuuid, selectModel.Planuuids);
                MyApplication.C_Account.NodesGroupUpdate(aDbKey, account.Accountuuid, needupdateGrpuuids);
                MyApplication.C_Account.ExpendLeftPlan();
                MyApplication.Loading();
            }).ShowDialog(this.Parent);
            // Reached only after the progress dialog has closed. Closing this form fires
            // FormClosed, which also closes the previous wizard step.
            MyTools.FormClose(this);
        }

        /// <summary>
        /// Reads every field into a new model marked DeviceType 2, Tag Add and Style Strengthen.
        /// Empty boxes still yield entries, so the result always holds 12 subchains and 3 pictures.
        /// Each value is written to both the field and its Backup twin with an Initial state tag.
        /// Both the saved snapshot and each per-group copy come from here.
        /// </summary>
        private MSuperCrownidea SetMobileSupercrownidea()
        {
            MSuperCrownidea supercrownidea = new MSuperCrownidea();
            supercrownidea.DeviceType = 2;
            supercrownidea.Tag = OnlineType.Add;
            supercrownidea.Style = SuperCrownideaStyle.Strengthen;
            supercrownidea.SubchainList = new List<MSuperCrownideaSubchain>();
            supercrownidea.PicList = new List<MSuperCrownideaPic>();
            //活动一
            MSuperCrownideaSubchain actionLink1 = new MSuperCrownideaSubchain();
            // Rank is the only thing that tells the subchains apart. SetControlLastValue switches
            // on the same ranks to put each value back into the matching boxes, so the two
            // mappings must change together.
            actionLink1.Rank = SupercrownideaSubchainRank.ActionLink1;
            actionLink1.Name = tbActionName1.Text;
            actionLink1.NameBackup = tbActionName1.Text;
            actionLink1.NameTag = ColumnState.Initial;
            actionLink1.Url = tbActionUrl1.Text;
            actionLink1.UrlBackup = tbActionUrl1.Text;
            actionLink1.UrlTag = ColumnState.Initial;
            supercrownidea.SubchainList.Add(actionLink1);
            //活动二
            MSuperCrownideaSubchain actionLink2 = new MSuperCrownideaSubchain();
            actionLink2.Rank = SupercrownideaSubchainRank.ActionLink2;
            actionLink2.Name = tbActionName2.Text;
            actionLink2.NameBackup = tbActionName2.Text;
            actionLink2.NameTag = ColumnState.Initial;
            actionLink2.Url = tbActionUrl2.Text;
            actionLink2.UrlBackup = tbActionUrl2.Text;
            actionLink2.UrlTag = ColumnState.Initial;
            supercrownidea.SubchainList.Add(actionLink2);
            //子链1
            MSuperCrownideaSubchain subchainLink1 = new MSuperCrownideaSubchain();
            subchainLink1.Rank = SupercrownideaSubchainRank.SubchainLink1;
            subchainLink1.Name = tbSubchainName1.Text;
            subchainLink1.NameBackup = tbSubchainName1.Text;
            subchainLink1.NameTag = ColumnState.Initial;
            subchainLink1.Url = tbSubchainUrl1.Text;
            subchainLink1.UrlBackup = tbSubchainUrl1.Text;
            subchainLink1.UrlTag = ColumnState.Initial;
            supercrownidea.SubchainList.Add(subchainLink1);
            //子链2
            MSuperCrownideaSubchain subchainLink2 = new MSuperCrownideaSubchain();
            subchainLink2.Rank = SupercrownideaSubchainRank.SubchainLink2;
            subchainLink2.Name = tbSubchainName2.Text;
            subchainLink2.NameBackup = tbSubchainName2.Text;
            subchainLink2.NameTag = ColumnState.Initial;
            subchainLink2.Url = tbSubchainUrl2.Text;
            subchainLink2.UrlBackup = tbSubchainUrl2.Text;
            subchainLink2.UrlTag = ColumnState.Initial;
            supercrownidea.SubchainList.Add(subchainLink2);
            //子链3
            MSuperCrownideaSubchain subchainLink3 = new MSuperCrownideaSubchain();
            subchainLink3.Rank = SupercrownideaSubchainRank.SubchainLink3;
            subchainLink3.Name = tbSubchainName3.Text;
            subchainLink3.NameBackup = tbSubchainName3.Text;
            subchainLink3.NameTag = ColumnState.Initial;
            subchainLink3.Url = tbSubchainUrl3.Text;
            subchainLink3.UrlBackup = tbSubchainUrl3.Text;
            subchainLink3.UrlTag = ColumnState.Initial;
            supercrownidea.SubchainList.Add(subchainLink3);
            //子链4
            MSuperCrownideaSubchain subchainLink4 = new MSuperCrownideaSubchain();
            subchainLink4.Rank = SupercrownideaSubchainRank.SubchainLink4;
            subchainLink4.Name = tbSubchainName4.Text;
            subchainLink4.NameBackup = tbSubchainName4.Text;
            subchainLink4.NameTag = ColumnState.Initial;
            subchainLink4.Url = tbSubchainUrl4.Text;
            subchainLink4.UrlBackup = tbSubchainUrl4.Text;
            subchainLink4.UrlTag = ColumnState.Initial;
            supercrownidea.SubchainList.Add(subchainLink4);
            //活动一子链一
            MSuperCrownideaSubchain subchainAct1Link1 = new MSuperCrownideaSubchain();
            // Activity one's three sub-links use ActivityLink1 to ActivityLink3.
            subchainAct1Link1.Rank = SupercrownideaSubchainRank.ActivityLink1;
            subchainAct1Link1.Name = tbActivity1Subchain1Name.Text;
            subchainAct1Link1.NameBackup = tbActivity1Subchain1Name.Text;
            subchainAct1Link1.NameTag = ColumnState.Initial;
            subchainAct1Link1.Url = tbActivity1Subchain1Url.Text;
            subchainAct1Link1.UrlBackup = tbActivity1Subchain1Url.Text;
            subchainAct1Link1.UrlTag = ColumnState.Initial;
            supercrownidea.SubchainList.Add(subchainAct1Link1);
            //活动一子链二
            MSuperCrownideaSubchain subchainAct1Link2 = new MSuperCrownideaSubchain();
            subchainAct1Link2.Rank = SupercrownideaSubchainRank.ActivityLink2;
            subchainAct1Link2.Name = tbActivity1Subchain2Name.Text;
            subchainAct1Link2.NameBackup = tbActivity1Subchain2Name.Text;
            subchainAct1Link2.NameTag = ColumnState.Initial;
            subchainAct1Link2.Url = tbActivity1Subchain2Url.Text;
            subchainAct1Link2.UrlBackup = tbActivity1Subchain2Url.Text;
            subchainAct1Link2.UrlTag = ColumnState.Initial;
            supercrownidea.SubchainList.Add(subchainAct1Link2);
            //活动一子链三
            MSuperCrownideaSubchain subchainAct1Link3 = new MSuperCrownideaSubchain();
            subchainAct1Link3.Rank = SupercrownideaSubchainRank.ActivityLink3;
            subchainAct1Link3.Name = tbActivity1Subchain3Name.Text;
            subchainAct1Link3.NameBackup = tbActivity1Subchain3Name.Text;
            subchainAct1Link3.NameTag = ColumnState.Initial;
            subchainAct1Link3.Url = tbActivity1Subchain3Url.Text;
            subchainAct1Link3.UrlBackup = tbActivity1Subchain3Url.Text;
            subchainAct1Link3.UrlTag = ColumnState.Initial;
            supercrownidea.SubchainList.Add(subchainAct1Link3);
            //活动二子链一
            MSuperCrownideaSubchain subchainAct2Link1 = new MSuperCrownideaSubchain();
            // Activity two's sub-links continue the numbering, so its first sub-link is
            // ActivityLink4 rather than ActivityLink1.
            subchainAct2Link1.Rank = SupercrownideaSubchainRank.ActivityLink4;
            subchainAct2Link1.Name = tbActivity2Subchain1Name.Text;
            subchainAct2Link1.NameBackup = tbActivity2Subchain1Name.Text;
            subchainAct2Link1.NameTag = ColumnState.Initial;
            subchainAct2Link1.Url = tbActivity2Subchain1Url.Text;
            subchainAct2Link1.UrlBackup = tbActivity2Subchain1Url.Text;
            subchainAct2Link1.UrlTag = ColumnState.Initial;
            supercrownidea.SubchainList.Add(subchainAct2Link1);
            //活动二子链二
            MSuperCrownideaSubchain subchainAct2Link2 = new MSuperCrownideaSubchain();
            subchainAct2Link2.Rank = SupercrownideaSubchainRank.ActivityLink5;
            subchainAct2Link2.Name = tbActivity2Subchain2Name.Text;
            subchainAct2Link2.NameBackup = tbActivity2Subchain2Name.Text;
            subchainAct2Link2.NameTag = ColumnState.Initial;
            subchainAct2Link2.Url = tbActivity2Subchain2Url.Text;
            subchainAct2Link2.UrlBackup = tbActivity2Subchain2Url.Text;
            subchainAct2Link2.UrlTag = ColumnState.Initial;
            supercrownidea.SubchainList.Add(subchainAct2Link2);
            //活动二子链三
            MSuperCrownideaSubchain subchainAct2Link3 = new MSuperCrownideaSubchain();
            subchainAct2Link3.Rank = SupercrownideaSubchainRank.ActivityLink6;
            subchainAct2Link3.Name = tbActivity2Subchain3Name.Text;
            subchainAct2Link3.NameBackup = tbActivity2Subchain3Name.Text;
            subchainAct2Link3.NameTag = ColumnState.Initial;
            subchainAct2Link3.Url = tbActivity2Subchain3Url.Text;
            subchainAct2Link3.UrlBackup = tbActivity2Subchain3Url.Text;
            subchainAct2Link3.UrlTag = ColumnState.Initial;
            supercrownidea.SubchainList.Add(subchainAct2Link3);

            //主图
            MSuperCrownideaPic mainImg = new MSuperCrownideaPic();
            mainImg.PicUrl = tbMainImgUrl.Text;
            mainImg.PicUrlBackup = tbMainImgUrl.Text;
            mainImg.PicUrlTag = ColumnState.Initial;
            // Destination of the copy. For example, with ImageLocation "D:\p\a.jpg" and AccountID
            // 123 it is root + "123\a.jpg". With no picture, the file name part is null and the
            // path is never used.
            string mainPicPath = aLocalImgBaseDirectory + BAccount.CurrentAccount.AccountID + @"\" + (string.IsNullOrEmpty(pbMainImg.ImageLocation) ? null : Path.GetFileName(pbMainImg.ImageLocation));
            // Pic stays null when no picture was chosen. SetControlLastValue later appends Pic to
            // the account folder and checks File.Exists, so the value is read back as a name under
            // that folder.
            mainImg.Pic = string.IsNullOrEmpty(pbMainImg.ImageLocation) ? null : MyPicUtils.CopyPicWithMobileEnabled(pbMainImg.ImageLocation, mainPicPath);
            mainImg.PicBackup = mainImg.Pic;
            mainImg.PicTag = ColumnState.Initial;
            // PicType is what SetControlLastValue switches on to pick the URL box and PictureBox
            // to refill.
            mainImg.PicType = 0; //0:主图，1：活动一，2：活动二           
            supercrownidea.PicList.Add(mainImg);
            //活动一图
            MSuperCrownideaPic act1 = new MSuperCrownideaPic();
            act1.PicUrl = tbActivity1ImgUrl.Text;
            act1.PicUrlBackup = tbActivity1ImgUrl.Text;
            act1.PicUrlTag = ColumnState.Initial;
            string act1PicPath = aLocalImgBaseDirectory + BAccount.CurrentAccount.AccountID + @"\" + (string.IsNullOrEmpty(pbActivity1Img.ImageLocation) ? null : Path.GetFileName(pbActivity1Img.ImageLocation));
            act1.Pic = string.IsNullOrEmpty(pbActivity1Img.ImageLocation) ? null : MyPicUtils.CopyPicWithMobileEnabled(pbActivity1Img.ImageLocation, act1PicPath);
            act1.PicBackup = act1.Pic;
            act1.PicTag = ColumnState.Initial;
            act1.PicType = 1; //0:主图，1：活动一，2：活动二 
            supercrownidea.PicList.Add(act1);
            //活动二图
            MSuperCrownideaPic act2 = new MSuperCrownideaPic();
            act2.PicUrl = tbActivity2ImgUrl.Text;
            act2.PicUrlBackup = tbActivity2ImgUrl.Text;
            act2.PicUrlTag = ColumnState.Initial;
            string act2PicPath = aLocalImgBaseDirectory +  BAccount.CurrentAccount.AccountID + @"\" + (string.IsNullOrEmpty(pbActivity2Img.ImageLocation) ? null : Path.GetFileName(pbActivity2Img.ImageLocation));
            act2.Pic = string.IsNullOrEmpty(pbActivity2Img.ImageLocation) ? null : MyPicUtils.CopyPicWithMobileEnabled(pbActivity2Img.ImageLocation, act2PicPath);
            act2.PicBackup = act2.Pic;
            act2.PicTag = ColumnState.Initial;
            act2.PicType = 2; //0:主图，1：活动一，2：活动二
            supercrownidea.PicList.Add(act2);
            return supercrownidea;
        }

        private void btOK_Click(object sender, EventArgs e)
        {
            // All validation and saving happen in saveMobileSupercrownidea.
            saveMobileSupercrownidea();
        }

        private void btCancel_Click(object sender, EventArgs e)
        {
            // Closing fires FormClosed, which clears Instance and closes the previous wizard step
            // too.
            this.Close();
            this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Empties every text box and picture path but leaves LastStrongSetting untouched. Each
        /// cleared box fires TextChanged, which resets its length counter and rebuilds the preview.
        /// An empty ImageLocation is treated as "no picture" by both the preview and
        /// SetMobileSupercrownidea.
        /// </summary>
        private void btClear_Click(object sender, EventArgs e)
        {
            tbActionName1.Text = "";
            tbActionName2.Text = "";
            tbActionUrl1.Text = "";
            tbActionUrl2.Text = "";
            tbSubchainName1.Text = "";
            tbSubchainName2.Text = "";
            tbSubchainName3.Text = "";
            tbSubchainName4.Text = "";
            tbSubchainUrl1.Text = "";
            tbSubchainUrl2.Text = "";
            tbSubchainUrl3.Text = "";
            tbSubchainUrl4.Text = "";
            tbActivity1Subchain1Name.Text = "";
            tbActivity1Subchain2Name.Text = "";
            tbActivity1Subchain3Name.Text = "";
            tbActivity2Subchain1Name.Text = "";
            tbActivity2Subchain2Name.Text = "";
            tbActivity2Subchain3Name.Text = "";
            tbActivity1Subchain1Url.Text = "";
            tbActivity1Subchain2Url.Text = "";
            tbActivity1Subchain3Url.Text = "";
            tbActivity2Subchain1Url.Text = "";
            tbActivity2Subchain2Url.Text = "";
            tbActivity2Subchain3Url.Text = "";
            tbMainImgUrl.Text = "";
            tbActivity1ImgUrl.Text = "";
            tbActivity2ImgUrl.Text = "";
            pbMainImg.ImageLocation = "";
            pbActivity1Img.ImageLocation = "";
            pbActivity2Img.ImageLocation = "";
        }
        /// <summary>
        /// Shared handler for every text box. The length counter label is updated by the PC super
        /// crown control's ShowLengthHint, passing this form, and the whole preview is then
        /// rebuilt. It also fires when SetControlLastValue or btClear assign text.
        /// </summary>
        private void TextBox_TextChanged(object sender, EventArgs e)
        {
            MyBaseTextBox textBox = sender as MyBaseTextBox;
            if (textBox != null)
            {
                MyApplication.C_PCSuperCrownidea.ShowLengthHint(textBox, this);
                SetMobileSupercrownideaViewHtml();
            }
        }
        /// <summary>
        /// Keeps the warning panel in step with the message. The label is resized to its text, and
        /// the panel is shown for non-empty text and hidden for empty text. btAddImg_Click
        /// therefore hides the panel by assigning "".
        /// </summary>
        private void label_Warning_TextChanged(object sender, EventArgs e)
        {
            Label l = sender as Label;
            if (l == null)
                return;
            MyTools.AutoSetLabelByText(l, plWarning);
            if (String.IsNullOrEmpty(l.Text))
            {
                plWarning.Visible = false;
            }
            else
            {
                plWarning.Visible = true;
            }
        }
        /// <summary>
        /// Must finish before any save. It builds the account database key, loads the account whose
        /// domains validation needs, refills the fields from the last attempt, and draws the
        /// preview once, even when nothing was restored.
        /// </summary>
        private void MyMobileSupercrownideaStrengthenAdd_Load(object sender, EventArgs e)
        {
            aDbKey = new DBKey() { Type = DBType.Account, Key = BUser.CurrentUser.AccountID.ToString() };
            aAccount = BAccount.GetAccountByAccountId(aDbKey, BUser.CurrentUser.AccountID);
            SetControlLastValue();
            SetMobileSupercrownideaViewHtml();
        }

        /// <summary>
        /// One handler for the three upload buttons, told apart by Name. Every picture must be at
        /// most 55 KB. The main picture must be exactly 150×150 and activity pictures exactly 120
        /// wide by 90 high. An accepted file is shown through ImageLocation and the preview is
        /// rebuilt.
        /// </summary>
        private void btAddImg_Click(object sender, EventArgs e)
        {
            MyButton button = sender as MyButton;
            if (button.Name == null)
                return;
            PictureBox pb = null;
            if (button.Name == this.btAddMainImg.Name)
                pb = this.pbMainImg;
            else if (button.Name == btAddActivity1Img.Name)
                pb = this.pbActivity1Img;
            else if (button.Name == btAddActivity2Img.Name)
                pb = this.pbActivity2Img;
            else
                return;
            // Stays empty on success or when the dialog is cancelled, so the final assignment to
            // lbWarning then clears any earlier error.
            string msg = string.Empty;
            OpenFileDialog fileDialog = new OpenFileDialog();
            fileDialog.Title = "上传文件";
            fileDialog.Filter = "图片文件(*.jpg,*.jpeg,*.png)|*.jpg;*.jpeg;*.png";
            if (fileDialog.ShowDialog() == DialogResult.OK)
            {
                // The probe image is disposed in finally, so the chosen file is not left locked.
                // The PictureBox loads its own copy through ImageLocation.
                Image f = null;
                try
                {
                    try
                    {
                        if (button.Name == this.btAddMainImg.Name)
                        {
                            FileInfo fileInfo = new FileInfo(fileDialog.FileName);
                            // 55 * 1024 = 56,320 bytes. A 56,321-byte file is rejected before it
                            // is decoded.
                            if (fileInfo.Length > 55 * 1024)
                            {
                                msg = @"图片大小超过55k，请重新上传。";
                            }
                            else
                            {
                                f = Image.FromFile(fileDialog.FileName);
                                // A wrong size also clears ImageLocation, so a previously accepted
                                // picture in this slot is dropped.
                                if (f.Height == 150 && f.Width == 150)
                                {
                                    pb.ImageLocation = fileDialog.FileName;
                                    msg = "";
                                    SetMobileSupercrownideaViewHtml();
                                }
                                else
                                {
                                    msg = @"图片尺寸不等于150*150像素，请重新上传。";
                                    pb.ImageLocation = null;
                                }
                            }
                        }
                        else
                        {
                            FileInfo fileInfo = new FileInfo(fileDialog.FileName);
                            if (fileInfo.Length > 55 * 1024)
                            {
                                msg = @"图片大小超过55k，请重新上传。";
                            }
                            else
                            {
                                f = Image.FromFile(fileDialog.FileName);
                                // Height is compared with 90 and Width with 120. A 90-wide by
                                // 120-high picture is therefore rejected.
                                if (f.Height == 90 && f.Width == 120)
                                {
                                    pb.ImageLocation = fileDialog.FileName;
                                    msg = "";
                                    SetMobileSupercrownideaViewHtml();
                                }
                                else
                                {
                                    msg = @"图片尺寸不等于120*90像素，请重新上传。";
                                    pb.ImageLocation = null;
                                }
                            }
                        }
                    }
                    catch (Exception)
                    {
                        // Any exception from reading or decoding the file, such as a non-image
                        // file, lands here. The picture box keeps whatever it showed before.
                        msg = @"图片格式错误，请重新上传。";
                    }
                }
                finally
                {
                    if (f != null)
                        f.Dispose();
                }
            }
            lbWarning.Text = msg;
        }
        /// <summary>
        /// Builds the anchor HTML for the four text sub-links in the preview. If all names are
        /// blank after Trim, four AppSetting sample names are shown. Otherwise empty names are
        /// skipped, names stay in order 1 to 4, and only the last non-empty one gets class "nb".
        /// For example, names "A", "", "C", "" give a plain A followed by C with "nb".
        /// </summary>
        private string SetSubchains()
        {
            string subChains = string.Empty;
            // This blank test trims, but the per-name tests below do not. A name of only spaces is
            // therefore still rendered when some other name is filled in.
            if (string.IsNullOrEmpty(tbSubchainName1.Text.Trim() + tbSubchainName2.Text.Trim() + tbSubchainName3.Text.Trim() + tbSubchainName4.Text.Trim()))
            {
                subChains += string.Format(@"<a href=""javascript:void(0)"">{0}</a>", AppSetting.MobileSuperCrownideaSubchain1);
                subChains += string.Format("\r\n<a href=\"javascript:void(0)\">{0}</a>", AppSetting.MobileSuperCrownideaSubchain2);
                subChains += string.Format("\r\n<a href=\"javascript:void(0)\">{0}</a>", AppSetting.MobileSuperCrownideaSubchain3);
                subChains += string.Format("\r\n<a href=\"javascript:void(0) \" class=\"nb\">{0}</a>", AppSetting.MobileSuperCrownideaSubchain4);
            }
            else
            {
                bool b = false;
                string a4 = string.Empty, a3 = string.Empty, a2 = string.Empty, a1 = string.Empty;
                // The scan runs from the last slot back so that the first non-empty name found,
                // the rightmost, is the one that gets class "nb". The flag b records that it has
                // been taken.
                if (!string.IsNullOrEmpty(tbSubchainName4.Text))
                {
                    a4 = string.Format("<a href=\"javascript:void(0)\" class=\"nb\">{0}</a>", tbSubchainName4.Text);
                    b = true;
                }
                if (!string.IsNullOrEmpty(tbSubchainName3.Text))
                {
                    if (b)
                        a3 = string.Format("<a href=\"javascript:void(0)\">{0}</a>", tbSubchainName3.Text);
                    else
                    {
                        a3 = string.Format("<a href=\"javascript:void(0)\" class=\"nb\">{0}</a>", tbSubchainName3.Text);
                        b = true;
                    }
                }
                if (!string.IsNullOrEmpty(tbSubchainName2.Text))
                {
                    if (b)
                        a2 = string.Format("<a href=\"javascript:void(0)\">{0}</a>", tbSubchainName2.Text);
                    else
                    {
                        a2 = string.Format("<a href=\"javascript:void(0)\" class=\"nb\">{0}</a>", tbSubchainName2.Text);
                        b = true;
                    }
                }
                if (!string.IsNullOrEmpty(tbSubchainName1.Text))
                {
                    if (b)
                        a1 = string.Format("<a href=\"javascript:void(0)\">{0}</a>", tbSubchainName1.Text);
                    else
                    {
                        a1 = string.Format("<a href=\"javascript:void(0)\" class=\"nb\">{0}</a>", tbSubchainName1.Text);
                        b = true;
                    }
                }
                // User names are concatenated with no separator, while the sample names above are
                // joined with "\r\n".
                subChains = a1 + a2 + a3 + a4;
            }
            return subChains;
        }
        /// <summary>
        /// Same scheme as SetSubchains for activity one's three sub-link names, with AppSetting
        /// samples 1 to 3 when all three are blank.
        /// </summary>
        private string SetAct1Subchains()
        {
            string subChains = string.Empty;
            if (string.IsNullOrEmpty(tbActivity1Subchain1Name.Text.Trim() + tbActivity1Subchain2Name.Text.Trim() + tbActivity1Subchain3Name.Text.Trim()))
            {
                subChains += string.Format(@"<a href=""javascript:void(0)"">{0}</a>", AppSetting.MobileSuperCrownideaSubchain1);
                subChains += string.Format("\r\n<a href=\"javascript:void(0)\">{0}</a>", AppSetting.MobileSuperCrownideaSubchain2);
                subChains += string.Format("\r\n<a href=\"javascript:void(0)\" class=\"nb\">{0}</a>", AppSetting.MobileSuperCrownideaSubchain3);
            }
            else
            {
                bool b = false;
                string a3 = string.Empty, a2 = string.Empty, a1 = string.Empty;
                if (!string.IsNullOrEmpty(tbActivity1Subchain3Name.Text))
                {
                    a3 = string.Format("<a href=\"javascript:void(0)\" class=\"nb\">{0}</a>", tbActivity1Subchain3Name.Text);
                    b = true;
                }
                if (!string.IsNullOrEmpty(tbActivity1Subchain2Name.Text))
                {
                    if (b)
                        a2 = string.Format("<a href=\"javascript:void(0)\">{0}</a>", tbActivity1Subchain2Name.Text);
                    else
                    {
                        a2 = string.Format("<a href=\"javascript:void(0)\" class=\"nb\">{0}</a>", tbActivity1Subchain2Name.Text);
                        b = true;
                    }
                }
                if (!string.IsNullOrEmpty(tbActivity1Subchain1Name.Text))
                {
                    if (b)
                        a1 = string.Format("<a href=\"javascript:void(0)\">{0}</a>", tbActivity1Subchain1Name.Text);
                    else
                    {
                        a1 = string.Format("<a href=\"javascript:void(0)\" class=\"nb\">{0}</a>", tbActivity1Subchain1Name.Text);
                        b = true;
                    }
                }

                subChains = a1 + a2 + a3;
            }
            return subChains;
        }
        /// <summary>
        /// Same scheme again for activity two, but its blank-case samples come from the separate
        /// MobileSuperCrownideaSubchain2_1 to 2_3 settings.
        /// </summary>
        private string SetAct2Subchains()
        {
            string subChains = string.Empty;
            if (string.IsNullOrEmpty(tbActivity2Subchain1Name.Text.Trim() + tbActivity2Subchain2Name.Text.Trim() + tbActivity2Subchain3Name.Text.Trim()))
            {
                subChains += string.Format(@"<a href=""javascript:void(0)"">{0}</a>", AppSetting.MobileSuperCrownideaSubchain2_1);
                subChains += string.Format("\r\n<a href=\"javascript:void(0)\">{0}</a>", AppSetting.MobileSuperCrownideaSubchain2_2);
                subChains += string.Format("\r\n<a href=\"javascript:void(0)\" class=\"nb\">{0}</a>", AppSetting.MobileSuperCrownideaSubchain2_3);
            }
            else
            {
                bool b = false;
                string a3 = string.Empty, a2 = string.Empty, a1 = string.Empty;
                if (!string.IsNullOrEmpty(tbActivity2Subchain3Name.Text))
                {
                    a3 = string.Format("<a href=\"javascript:void(0)\" class=\"nb\">{0}</a>", tbActivity2Subchain3Name.Text);
                    b = true;
                }
                if (!string.IsNullOrEmpty(tbActivity2Subchain2Name.Text))
                {
                    if (b)
                        a2 = string.Format("<a href=\"javascript:void(0)\">{0}</a>", tbActivity2Subchain2Name.Text);
                    else
                    {
                        a2 = string.Format("<a href=\"javascript:void(0)\" class=\"nb\">{0}</a>", tbActivity2Subchain2Name.Text);
                        b = true;
                    }
                }
                if (!string.IsNullOrEmpty(tbActivity2Subchain1Name.Text))
                {
                    if (b)
                        a1 = string.Format("<a href=\"javascript:void(0)\">{0}</a>", tbActivity2Subchain1Name.Text);
                    else
                    {
                        a1 = string.Format("<a href=\"javascript:void(0)\" class=\"nb\">{0}</a>", tbActivity2Subchain1Name.Text);
                        b = true;
                    }
                }

                subChains = a1 + a2 + a3;
            }
            return subChains;
        }
        /// <summary>
        /// Fills the preview template step by step. The height becomes 400px to match the
        /// 400-pixel-high browser, and the background and the Strengthen body fragment are inserted
        /// at {WapPhoneBGPic} and {0}. The fragment's named placeholders are then replaced with
        /// pictures, descriptions and sub-link HTML, using AppSetting samples or the fallback
        /// picture where a field is empty.
        /// </summary>
        private void SetMobileSupercrownideaViewHtml()
        {
            string previewContent = string.Empty;
            // Regex.Escape makes the braces literal, so only the exact "{WapHeight}" token
            // matches.
            string s = Regex.Replace(AppSetting.MobileSuperCrownideaPreview1, Regex.Escape("{WapHeight}"), "400px");
            s = Regex.Replace(s, Regex.Escape("{WapPhoneBGPic}"), strongBgPic);
            s = s.Replace("ApplicationPath", MyMainForm.INSTALL_DIRECTORY);
            previewContent = Regex.Replace(s, Regex.Escape("{0}"), AppSetting.MobileSupercrownideaStrongHasBoth);
            previewContent = previewContent.Replace("MobileSupercrownideaMainPic", string.IsNullOrEmpty(pbMainImg.ImageLocation) ? strongActivityPic : pbMainImg.ImageLocation);
            previewContent = previewContent.Replace("MobileSupercrownideaActivity1Pic", string.IsNullOrEmpty(pbActivity1Img.ImageLocation) ? strongActivityPic : pbActivity1Img.ImageLocation);
            previewContent = previewContent.Replace("MobileSupercrownideaActivity2Pic", string.IsNullOrEmpty(pbActivity2Img.ImageLocation) ? strongActivityPic : pbActivity2Img.ImageLocation);
            // A second "ApplicationPath" pass is needed because the fragment inserted at {0} and
            // the fallback picture constant both carry that token after the first pass.
            previewContent = previewContent.Replace("ApplicationPath", MyMainForm.INSTALL_DIRECTORY);
            previewContent = previewContent.Replace("MobileSupercrownideaActivity1Des", string.IsNullOrEmpty(tbActionName1.Text) ? AppSetting.MobileSuperCrownideaActivity1 : tbActionName1.Text);
            previewContent = previewContent.Replace("MobileSupercrownideaActivity2Des", string.IsNullOrEmpty(tbActionName2.Text) ? AppSetting.MobileSuperCrownideaActivity2 : tbActionName2.Text);
            previewContent = previewContent.Replace("MobileSupercrownideaActivity1Subchains", SetAct1Subchains());
            previewContent = previewContent.Replace("MobileSupercrownideaActivity2Subchains", SetAct2Subchains());
            previewContent = previewContent.Replace("MobileSupercrownideaSubchains", SetSubchains());
            // Runs last so that the install directory and every local picture path get forward
            // slashes. Any backslash a user typed into a name is also changed.
            previewContent = previewContent.Replace(@"\", "/");
            refreshWebBrowser(wbMobileStyle, previewContent);
        }
        /// <summary>
        /// The first call assigns DocumentText, because no document exists yet. Later calls reopen
        /// the loaded document and write the new HTML into it instead of assigning DocumentText
        /// again. A call made before the first load finishes still sees a null Document and takes
        /// the first branch.
        /// </summary>
        private void refreshWebBrowser(WebBrowser webBrowswer, string html)
        {
            if (webBrowswer.Document == null)
            {
                webBrowswer.DocumentText = html;
            }
            else
            {
                webBrowswer.Document.OpenNew(true);
                webBrowswer.Document.Write(html);
            }
        }
        /// <summary>
        /// Refills the form from the last OK attempt, if any. Picture URLs are always restored, but
        /// a picture box is set only if its saved file still exists under the account folder.
        /// Assigning Text fires TextChanged, which redraws the preview. Picture-only restores fire
        /// nothing, hence the explicit redraw after the picture loop.
        /// </summary>
        private void SetControlLastValue()
        {
            if (MyMobileSuperextraideaAdds.LastStrongSetting != null)
            {
                MSuperCrownidea model = MyMobileSuperextraideaAdds.LastStrongSetting;
                if (model.PicList != null)
                {
                    string imgMainpath = string.Empty;
                    string imgAct1path = string.Empty;
                    string imgAct2path = string.Empty;
                    model.PicList.ForEach(r =>
                    {
                        switch (r.PicType)
                        {
                            case 0:
                                tbMainImgUrl.Text = r.PicUrl;
                                // With a null Pic this path ends at the account folder, and
                                // File.Exists returns false for a directory, so the picture box
                                // stays empty.
                                imgMainpath = aLocalImgBaseDirectory + BAccount.CurrentAccount.AccountID + @"\" + r.Pic;
                                if (File.Exists(imgMainpath))
                                {
                                    pbMainImg.ImageLocation = imgMainpath;
                                }
                                break;
                            case 1:
                                tbActivity1ImgUrl.Text = r.PicUrl;
                                imgAct1path = aLocalImgBaseDirectory + BAccount.CurrentAccount.AccountID + @"\" + r.Pic;
                                if (File.Exists(imgAct1path))
                                {
                                    pbActivity1Img.ImageLocation = imgAct1path;
                                }
                                break;
                            case 2:
                                tbActivity2ImgUrl.Text = r.PicUrl;
                                imgAct2path = aLocalImgBaseDirectory + BAccount.CurrentAccount.AccountID + @"\" + r.Pic;
                                if (File.Exists(imgAct2path))
                                {
                                    pbActivity2Img.ImageLocation = imgAct2path;
                                }
                                break;
                        }
                    });
                    // The paths stay empty when no picture of that type was saved, and
                    // File.Exists("") is false, so the redraw runs only if at least one picture
                    // was actually restored.
                    if (File.Exists(imgMainpath) || File.Exists(imgAct1path) || File.Exists(imgAct2path))
                        SetMobileSupercrownideaViewHtml();
                }
                if (model.SubchainList != null && model.SubchainList.Count > 0)
                {
                    // The inverse of the rank mapping in SetMobileSupercrownidea. A rank not
                    // listed here is ignored.
                    model.SubchainList.ForEach(r =>
                    {
                        switch (r.Rank)
                        {
                            case SupercrownideaSubchainRank.SubchainLink1:
                                tbSubchainName1.Text = r.Name;
                                tbSubchainUrl1.Text = r.Url;
                                break;
                            case SupercrownideaSubchainRank.SubchainLink2:
                                tbSubchainName2.Text = r.Name;
                                tbSubchainUrl2.Text = r.Url;
                                break;
                            case SupercrownideaSubchainRank.SubchainLink3:
                                tbSubchainName3.Text = r.Name;
                                tbSubchainUrl3.Text = r.Url;
                                break;
                            case SupercrownideaSubchainRank.SubchainLink4:
                                tbSubchainName4.Text = r.Name;
                                tbSubchainUrl4.Text = r.Url;
                                break;
                            case SupercrownideaSubchainRank.ActionLink1:
                                tbActionName1.Text = r.Name;
                                tbActionUrl1.Text = r.Url;
                                break;
                            case SupercrownideaSubchainRank.ActionLink2:
                                tbActionName2.Text = r.Name;
                                tbActionUrl2.Text = r.Url;
                                break;
                            case SupercrownideaSubchainRank.ActivityLink1:
                                tbActivity1Subchain1Name.Text = r.Name;
                                tbActivity1Subchain1Url.Text = r.Url;
                                break;
                            case SupercrownideaSubchainRank.ActivityLink2:
                                tbActivity1Subchain2Name.Text = r.Name;
                                tbActivity1Subchain2Url.Text = r.Url;
                                break;
                            case SupercrownideaSubchainRank.ActivityLink3:
                                tbActivity1Subchain3Name.Text = r.Name;
                                tbActivity1Subchain3Url.Text = r.Url;
                                break;
                            case SupercrownideaSubchainRank.ActivityLink4:
                                tbActivity2Subchain1Name.Text = r.Name;
                                tbActivity2Subchain1Url.Text = r.Url;
                                break;
                            case SupercrownideaSubchainRank.ActivityLink5:
                                tbActivity2Subchain2Name.Text = r.Name;
                                tbActivity2Subchain2Url.Text = r.Url;
                                break;
                            case SupercrownideaSubchainRank.ActivityLink6:
                                tbActivity2Subchain3Name.Text = r.Name;
                                tbActivity2Subchain3Url.Text = r.Url;
                                break;
                        }
                    });
                }
            }
        }

        private void tbUrl_Leave(object sender, EventArgs e)
        {
            TextBox tb = (TextBox)sender;
            // Only boxes whose Name contains "Url", case-sensitive, are touched. Every box wired
            // to this handler in the designer matches.
            if (tb.Name.IndexOf("Url") != -1)
            {
                String s = MyTools.ReplaceSpace(tb.Text.Trim());
                if (!String.IsNullOrEmpty(s) && !s.StartsWith(CpcConstants.HTTP_URL_PROTOCOL) && !s.StartsWith(CpcConstants.HTTPS_URL_PROTOCOL))
                {
                    s = CpcConstants.HTTP_URL_PROTOCOL + s;
                    tb.Text = s;
                }
            }
        }

        /// <summary>
        /// Ends the whole wizard. It clears this dialog's Instance, then closes the previous step's
        /// form and clears its Instance, so neither step can be reached through a stale reference.
        /// </summary>
        private void MyMobileSupercrownideaStrengthenAdd_FormClosed(object sender, FormClosedEventArgs e)
        {
            Instance = null;
            if (MyMobileSuperextraideaAdds.Instance != null)
            {
                MyTools.FormClose(MyMobileSuperextraideaAdds.Instance);
                MyMobileSuperextraideaAdds.Instance = null;
            }
        }
    }
}
