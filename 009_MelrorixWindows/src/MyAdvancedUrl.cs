/*
 * Applies one bulk URL edit, picked by radio button, to the selected records of one material type
 * (keywords, ideas, extra ideas, crown common keywords, crown lists or super crown ideas), then
 * retags, revalidates and saves them. The constructor fixes the type and the uuids and shows that
 * type's URL checkboxes, and Load restores the previous choices from the setting object. On
 * commit, a progress dialog walks the uuids in chunks. Per chunk it collects group uuids and calls
 * updateUrl, which loads the rows and dispatches to a set-all, replace, prefix/suffix,
 * delete-parameter or delete-all method that ends in a save method. Group-level updates follow,
 * and the choices are written back to the setting object.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Melrorix.MyControl;
using Melrorix.Language;
using System.Windows.Forms;
using RENNOTIA.Common;
using RENNOTIA.Model;
using RENNOTIA.Bll;
using System.ComponentModel;
using RENNOTIA.BizConst;
using RENNOTIA.BizConst.Constants;
using RENNOTIA.BizConst.utils.charprocess;
using RENNOTIA.BizConst.Validator.Businessvalidator;
using RENNOTIA.BizConstants.validator.businessvalidator;


namespace Melrorix.Windows
{
    /// <summary>
    /// Dialog built on MyDialogForm. A caller passes the selected uuids and a
    /// SaveSetting.MAdvanceUrl, shows the dialog, and gets DialogResult.OK after a commit or Cancel
    /// from the cancel button. Every edit, count and save method reads the checkbox and radio
    /// states directly rather than taking them as arguments, so they only give meaningful results
    /// while the controls still hold the user's choices.
    /// </summary>
    public class MyAdvancedUrl : MyDialogForm
    {
        #region 属性

        /// <summary>
        /// Sort order handed to BKeyWord.GetKeywordByBatch and BIdea.GetIdeaByBatch when updateUrl
        /// loads a chunk. The other material types load by id and never read it. The dialog passes
        /// on whatever the caller set, null included.
        /// </summary>
        public List<SqlSort> SqlSorts
        {
            get;
            set;
        }

        /// <summary>
        /// Keyword uuids to edit. The constructor assigns only the one of these nine lists that
        /// matches the material type and leaves the rest null. btnCommit_Click then reads only that
        /// list, so a type and its list must agree.
        /// </summary>
        public List<string> _selectedKwdUuidList
        {
            get;
            set;
        }

        /// <summary>
        /// Filled only for the Idea type. This is the only path whose saves also collect repeat
        /// tags, which btnCommit_Click uses for duplicate validation after all chunks.
        /// </summary>
        public List<string> _selectedIdeaUuidList
        {
            get;
            set;
        }

        /// <summary>
        /// Filled only for the Extraidea type. It is split into chunks of 10000 uuids, whereas
        /// keywords and ideas use chunks of 50000.
        /// </summary>
        public List<string> _selectedExtraideaUuidList
        {
            get;
            set;
        }

        /// <summary>
        /// PC common keyword uuids. Group lookup goes through BCrownCommonKey and filters on the
        /// ECrownCommonKey Extraideauuid column, the same column the mobile variant uses.
        /// </summary>
        public List<string> _selectedPCCrownCommonKeyUuidList
        {
            get;
            set;
        }

        /// <summary>
        /// Mobile common keyword uuids. They share the PC variant's filter column but are looked
        /// up, loaded and saved through BMobileCrownCommonKey.
        /// </summary>
        public List<string> _selectedMobileCrownCommonKeyUuidList
        {
            get;
            set;
        }

        /// <summary>
        /// PC crown list uuids. PC and mobile lists both use BCrownList for lookup and loading. The
        /// group query is told the device through MelrorixEnum.DeviceType.PC.
        /// </summary>
        public List<string> _selectedPCCrownListUuidList
        {
            get;
            set;
        }

        /// <summary>
        /// Mobile crown list uuids. The list goes through the same BCrownList calls as the PC one,
        /// with DeviceType.Mobile on the group query. saveCrownList then picks the validator from
        /// each row's own DeviceType.
        /// </summary>
        public List<string> _selectedMobileCrownListUuidList
        {
            get;
            set;
        }

        /// <summary>
        /// PC super crown idea uuids. The chunk filter uses the EExtraidea Extraideauuid column,
        /// and rows go through BSuperCrownidea.
        /// </summary>
        public List<string> _selectedSupercrownideaUuidList
        {
            get;
            set;
        }

        /// <summary>
        /// Mobile super crown idea uuids. The constructor also uses this selection to decide
        /// whether the activity image and activity sub-chain boxes are shown.
        /// </summary>
        public List<string> _selectedMobileSupercrownideaUuidList
        {
            get;
            set;
        }

        public bool IsCopy
        {
            get;
            set;
        }
        #endregion

        #region 变量
        /// <summary>
        /// Database key used by every B* call in the dialog: an MsSQL key built from the current
        /// user's account id as a string. It is built once in the constructor, so every chunk
        /// lookup, load and save targets the same account store.
        /// </summary>
        private DBKey aDbkey;
        /// <summary>
        /// The initializer's instance is replaced in the constructor by the setting passed in. Load
        /// reads the previous checkbox and operation choices from it, and btnCommit_Click writes
        /// the new choices into it after the edit.
        /// </summary>
        private SaveSetting.MAdvanceUrl _advanceUrlSetting = new SaveSetting.MAdvanceUrl();
        /// <summary>
        /// Copied from the setting in the constructor and not changed afterwards. Every switch in
        /// the dialog branches on it, and a type missing from a switch simply does nothing at that
        /// point.
        /// </summary>
        private MelrorixEnum.AdvancedEditMaterialType materialType;
        /// <summary>
        /// Created anew on each commit in btnCommit_Click. Its own work lambda reports progress
        /// through this field, so the field must be assigned before the lambda runs.
        /// </summary>
        private ShowStateProgress _showStateProgress;
        private delegate void UrlUpdateHandler();

        #endregion

        #region 控件
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label label_line;
        private MyButton btnCancel;
        private MyButton btnCommit;
        private MyTextBox tbDeleteParam;
        private System.Windows.Forms.Panel panel1;
        /// <summary>
        /// radioPre and radioSuf are placed inside panel1, so they form their own radio group,
        /// apart from the five operation radios on the form. They are enabled only while
        /// radioPreSuf is checked.
        /// </summary>
        private MyRadioButton radioSuf;
        private MyRadioButton radioPre;
        private MyTextBox tbPreSuf;
        private System.Windows.Forms.Label label_ReplaceTo;
        private System.Windows.Forms.Label label_OriginalText;
        private MyTextBox tbNew;
        private MyTextBox tbOrigin;
        private MyTextBox tbSetAll;
        /// <summary>
        /// The five operation radios sit directly on the form, so checking one unchecks the others;
        /// radioSetAll starts checked. updateUrl tests them in order and treats anything else as
        /// delete-all.
        /// </summary>
        private MyRadioButton radioDeleteAll;
        private MyRadioButton radioDeleteParam;
        private MyRadioButton radioPreSuf;
        private MyRadioButton radioReplace;
        private MyRadioButton radioSetAll;
        /// <summary>
        /// Red asterisk shown only when prefix/suffix mode is committed with empty text. Any radio
        /// change or text edit hides it again.
        /// </summary>
        private System.Windows.Forms.Label lblErrorShow;
        private System.Windows.Forms.Label label_ChangeSelected;
        /// <summary>
        /// The four URL-kind boxes start Checked but hidden in the designer, and the constructor
        /// shows only the ones the type uses. The edit methods test Checked and never Visible, so a
        /// hidden box that stays checked still takes part unless Load clears it.
        /// </summary>
        private System.Windows.Forms.CheckBox cbMobileShowUrl;
        private System.Windows.Forms.CheckBox cbMobileVisitUrl;
        private System.Windows.Forms.CheckBox cbShowUrl;
        private System.Windows.Forms.CheckBox cbVisitUrl;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        /// <summary>
        /// The link and picture boxes follow the same rule: they start Checked and hidden, are
        /// shown per type by the constructor, and get Checked from the saved setting in Load
        /// whether shown or not.
        /// </summary>
        private System.Windows.Forms.CheckBox cbSubchain;
        private System.Windows.Forms.CheckBox cbPic;
        private System.Windows.Forms.CheckBox cbActivityUrl;
        private System.Windows.Forms.CheckBox cbColumnsUrl;
        private System.Windows.Forms.CheckBox cbMainImg;
        private System.Windows.Forms.CheckBox cbActivityImg;
        private System.Windows.Forms.CheckBox cbActivitySubchain;
        private System.Windows.Forms.CheckBox cbActivityDes;
        #endregion

        #region 构造函数

        /// <summary>
        /// Fixes the material type, shows the checkboxes for the URL fields that type has, and
        /// stores selectedUuidList in the matching property. The label text is the same for every
        /// listed type. An unlisted type shows no boxes and stores no list, which leaves every uuid
        /// list null.
        /// </summary>
        public MyAdvancedUrl(List<string> selectedUuidList, SaveSetting.MAdvanceUrl advanceUrlSetting)
            : base()
        {
            InitializeComponent();

            aDbkey = new DBKey
            {
                Type = DBType.MsSQL,
                Key = BUser.CurrentUser.AccountID.ToString()
            };
            // True for accounts whose ad type is MelrorixAdTypes.Sem. For such accounts keywords
            // also show the PC visit URL box and ideas also show the two mobile URL boxes, and
            // Load later restores those four boxes from the setting instead of forcing hidden ones
            // off.
            bool isSoso = BAccount.CurrentAdType == MelrorixAdTypes.Sem;
            _advanceUrlSetting = advanceUrlSetting;
            materialType = _advanceUrlSetting.MaterialType;
            switch (advanceUrlSetting.MaterialType)
            {
                // Keywords: the mobile visit URL box is always shown, and the PC one only for Sem
                // accounts. For other accounts Load unchecks the hidden PC box so its field stays
                // untouched.
                case MelrorixEnum.AdvancedEditMaterialType.Keyword:
                    if (isSoso)
                    {
                        cbVisitUrl.Show();
                    }
                    cbMobileVisitUrl.Show();
                    label_ChangeSelected.Text = AppLanguage.MyAdvancedUrl_Label_ChangeSelected;
                    _selectedKwdUuidList = selectedUuidList;
                    break;
                // Ideas: the PC visit and show URL boxes are always shown, and the mobile pair
                // only for Sem accounts. Otherwise Load unchecks that hidden pair.
                case MelrorixEnum.AdvancedEditMaterialType.Idea:
                    cbVisitUrl.Show();
                    cbShowUrl.Show();
                    if (isSoso)
                    {
                        cbMobileShowUrl.Show();
                        cbMobileVisitUrl.Show();
                    }
                    label_ChangeSelected.Text = AppLanguage.MyAdvancedUrl_Label_ChangeSelected;
                    _selectedIdeaUuidList = selectedUuidList;
                    break;
                // Extra ideas and both common keyword types offer sub-chain and picture URLs. Both
                // crown list types below offer sub-chains only.
                case MelrorixEnum.AdvancedEditMaterialType.Extraidea:
                    cbSubchain.Show();
                    cbPic.Show();
                    label_ChangeSelected.Text = AppLanguage.MyAdvancedUrl_Label_ChangeSelected;
                    _selectedExtraideaUuidList = selectedUuidList;
                    break;
                case MelrorixEnum.AdvancedEditMaterialType.PCCrownCommonKeyword:
                    cbSubchain.Show();
                    cbPic.Show();
                    label_ChangeSelected.Text = AppLanguage.MyAdvancedUrl_Label_ChangeSelected;
                    _selectedPCCrownCommonKeyUuidList = selectedUuidList;
                    break;
                case MelrorixEnum.AdvancedEditMaterialType.MobileCrownCommonKeyword:
                    cbSubchain.Show();
                    cbPic.Show();
                    label_ChangeSelected.Text = AppLanguage.MyAdvancedUrl_Label_ChangeSelected;
                    _selectedMobileCrownCommonKeyUuidList = selectedUuidList;
                    break;
                case MelrorixEnum.AdvancedEditMaterialType.PCCrownList:
                    cbSubchain.Show();
                    label_ChangeSelected.Text = AppLanguage.MyAdvancedUrl_Label_ChangeSelected;
                    _selectedPCCrownListUuidList = selectedUuidList;
                    break;
                case MelrorixEnum.AdvancedEditMaterialType.MobileCrownList:
                    cbSubchain.Show();
                    label_ChangeSelected.Text = AppLanguage.MyAdvancedUrl_Label_ChangeSelected;
                    _selectedMobileCrownListUuidList = selectedUuidList;
                    break;
                // PC super crown ideas add the activity and column URL boxes on top of sub-chain
                // and picture.
                case MelrorixEnum.AdvancedEditMaterialType.Supercrownidea:
                    cbSubchain.Show();
                    cbPic.Show();
                    cbActivityUrl.Show();
                    cbColumnsUrl.Show();
                    label_ChangeSelected.Text = AppLanguage.MyAdvancedUrl_Label_ChangeSelected;
                    _selectedSupercrownideaUuidList = selectedUuidList;
                    break;
                case MelrorixEnum.AdvancedEditMaterialType.MobileSupercrownidea:
                    // Asks the database whether any record in the selection is in the WaitOnLine
                    // state with its Style column at value 1. Only then are the activity image and
                    // activity sub-chain boxes shown; the main image, sub-chain and activity
                    // description boxes are shown regardless.
                    bool isHaveActivityImg = BMobileSuperCrownidea.isHaveOtherValue(aDbkey, ColumnName.ESuperCrownidea.Style.ToString(), 1.ToString(), (int)MelrorixEnum.OnlineType.WaitOnLine, selectedUuidList);
                    cbMainImg.Show();
                    cbSubchain.Show();
                    cbActivityDes.Show();
                    if (isHaveActivityImg)
                    {
                        cbActivityImg.Show();
                        cbActivitySubchain.Show();
                    }
                    label_ChangeSelected.Text = AppLanguage.MyAdvancedUrl_Label_ChangeSelected;
                    _selectedMobileSupercrownideaUuidList = selectedUuidList;
                    break;

                default:
                    break;
            }

        }

        #endregion

        #region 按钮事件

        /// <summary>
        /// Cancels without writing anything into the setting object, so the choices from the
        /// previous commit are still there next time.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.Close();
        }
        /// <summary>
        /// 开始提交
        /// </summary>
        private void btnCommit_Click(object sender, EventArgs e)
        {
            #region 参数检查
            // Before any work, only prefix/suffix mode is checked here: empty text shows the red
            // asterisk and aborts the commit. The other modes are checked later inside updateUrl,
            // once for every chunk.
            if (radioPreSuf.Checked)
            {
                if (string.IsNullOrEmpty(tbPreSuf.Text))
                {
                    this.lblErrorShow.Show();
                    return;
                }
            }
            #endregion
            // Distinct group uuids of all edited rows across every chunk. The set keeps a group
            // touched by several chunks only once. After the loop it drives the count updates,
            // idea validation and the account tree refresh.
            var groupuuids = new HashSet<string>();

            // saveIdea adds each idea's repeat tag from before the edit to aRepTags and the
            // recomputed tag to bRepTags. Both sets accumulate over all chunks, and only the Idea
            // branch after the loop reads them.
            var aRepTags = new HashSet<string>();
            var bRepTags = new HashSet<string>();
            // One SqlWhere is reused for every chunk. The column and the In operator are set once
            // per type, and Value is overwritten with each chunk's uuids before that chunk's group
            // lookup.
            SqlWhere where = new SqlWhere();

            List<List<string>> splictUuids = new List<List<string>>();
            int totalccount = 0;
            // All reading, editing and saving happens inside this lambda, which ShowStateProgress
            // runs. UI work inside it goes through MyControlDelegate helpers or Control.Invoke,
            // and progress goes through ReportProgress.
            _showStateProgress = new ShowStateProgress("正在替换...", () =>
            {
                switch (materialType)
                {
                    case MelrorixEnum.AdvancedEditMaterialType.Keyword:
                        // Keywords and ideas are split into chunks of 50000 uuids, and every other
                        // type into chunks of 10000. totalccount is the full selection size, and
                        // finishccount grows by each chunk's own Count. For example, 23000 extra
                        // ideas report 0/23000 at the start and reach 23000/23000 after the last
                        // chunk.
                        totalccount = _selectedKwdUuidList.Count;
                        splictUuids = RENNOTIA.Common.MyTools.SplitList<string>(_selectedKwdUuidList, 50000);
                        where.ColumnName = EKeyWord.KeyWorduuid.ToString();
                        where.Search = SearchSign.In;
                        break;
                    case MelrorixEnum.AdvancedEditMaterialType.Idea:
                        totalccount = _selectedIdeaUuidList.Count;
                        splictUuids = RENNOTIA.Common.MyTools.SplitList<string>(_selectedIdeaUuidList, 50000);
                        where.ColumnName = EIdea.Ideauuid.ToString();
                        where.Search = SearchSign.In;
                        break;
                    case MelrorixEnum.AdvancedEditMaterialType.Extraidea:
                        totalccount = _selectedExtraideaUuidList.Count;
                        splictUuids = RENNOTIA.Common.MyTools.SplitList<string>(_selectedExtraideaUuidList, 10000);
                        where.ColumnName = EExtraidea.Extraideauuid.ToString();
                        where.Search = SearchSign.In;
                        break;
                    // Common keywords (PC and mobile) filter on the ECrownCommonKey Extraideauuid
                    // column, crown lists on the ECrownList one, and both super crown types on the
                    // EExtraidea one.
                    case MelrorixEnum.AdvancedEditMaterialType.PCCrownCommonKeyword:
                        totalccount = _selectedPCCrownCommonKeyUuidList.Count;
                        splictUuids = RENNOTIA.Common.MyTools.SplitList<string>(_selectedPCCrownCommonKeyUuidList, 10000);
                        where.ColumnName = ColumnName.ECrownCommonKey.Extraideauuid.ToString();
                        where.Search = SearchSign.In;
                        break;
                    case MelrorixEnum.AdvancedEditMaterialType.MobileCrownCommonKeyword:
                        totalccount = _selectedMobileCrownCommonKeyUuidList.Count;
                        splictUuids = RENNOTIA.Common.MyTools.SplitList<string>(_selectedMobileCrownCommonKeyUuidList, 10000);
                        where.ColumnName = ColumnName.ECrownCommonKey.Extraideauuid.ToString();
                        where.Search = SearchSign.In;
                        break;
                    case MelrorixEnum.AdvancedEditMaterialType.PCCrownList:
                        totalccount = _selectedPCCrownListUuidList.Count;
                        splictUuids = RENNOTIA.Common.MyTools.SplitList<string>(_selectedPCCrownListUuidList, 10000);
                        where.ColumnName = ColumnName.ECrownList.Extraideauuid.ToString();
                        where.Search = SearchSign.In;
                        break;
                    case MelrorixEnum.AdvancedEditMaterialType.MobileCrownList:
                        totalccount = _selectedMobileCrownListUuidList.Count;
                        splictUuids = RENNOTIA.Common.MyTools.SplitList<string>(_selectedMobileCrownListUuidList, 10000);
                        where.ColumnName = ColumnName.ECrownList.Extraideauuid.ToString();
                        where.Search = SearchSign.In;
                        break;
                    case MelrorixEnum.AdvancedEditMaterialType.Supercrownidea:
                        totalccount = _selectedSupercrownideaUuidList.Count;
                        splictUuids = RENNOTIA.Common.MyTools.SplitList<string>(_selectedSupercrownideaUuidList, 10000);
                        where.ColumnName = EExtraidea.Extraideauuid.ToString();
                        where.Search = SearchSign.In;
                        break;
                    case MelrorixEnum.AdvancedEditMaterialType.MobileSupercrownidea:
                        totalccount = _selectedMobileSupercrownideaUuidList.Count;
                        splictUuids = RENNOTIA.Common.MyTools.SplitList<string>(_selectedMobileSupercrownideaUuidList, 10000);
                        where.ColumnName = EExtraidea.Extraideauuid.ToString();
                        where.Search = SearchSign.In;
                        break;
                    // An unlisted type leaves splictUuids empty and totalccount at 0, so no chunk
                    // is processed but the steps after the loop still run.
                    default:
                        break;
                }
                int finishccount = 0;
                _showStateProgress.ReportProgress(0, string.Format("正在替换 {0}/{1}", finishccount, totalccount));
                // For each chunk, the distinct groups are read first, then updateUrl edits and
                // saves the rows, and then progress moves on. The group query uses the where
                // clause just loaded with this chunk's uuids.
                foreach (var uuids in splictUuids)
                {
                    var uuidList = new List<string>();
                    where.Value = uuids.ToArray();
                    switch (materialType)
                    {
                        case MelrorixEnum.AdvancedEditMaterialType.Keyword:

                            uuidList = BKeyWord.GetDistinctGroupUuids(aDbkey, new List<SqlWhere> { where });
                            //查找当前账户修改后不同组的groupuuid
                            break;
                        case MelrorixEnum.AdvancedEditMaterialType.Idea:
                            uuidList = BIdea.GetDistinctGroupUuids(aDbkey, new List<SqlWhere> { where });
                            break;
                        case MelrorixEnum.AdvancedEditMaterialType.Extraidea:
                            uuidList = BExtraidea.GetDistinctGroupUuids(aDbkey, new List<SqlWhere> { where });
                            break;
                        case MelrorixEnum.AdvancedEditMaterialType.PCCrownCommonKeyword:
                            uuidList = BCrownCommonKey.GetDistinctGroupUuids(aDbkey, new List<SqlWhere> { where });
                            break;
                        case MelrorixEnum.AdvancedEditMaterialType.MobileCrownCommonKeyword:
                            uuidList = BMobileCrownCommonKey.GetDistinctGroupUuids(aDbkey, new List<SqlWhere> { where });
                            break;
                        case MelrorixEnum.AdvancedEditMaterialType.PCCrownList:
                            // Both crown list types query through BCrownList, and the device
                            // argument tells PC rows from mobile ones.
                            uuidList = BCrownList.GetDistinctGroupUuids(aDbkey, new List<SqlWhere> { where }, MelrorixEnum.DeviceType.PC);
                            break;
                        case MelrorixEnum.AdvancedEditMaterialType.MobileCrownList:
                            uuidList = BCrownList.GetDistinctGroupUuids(aDbkey, new List<SqlWhere> { where }, MelrorixEnum.DeviceType.Mobile);
                            break;
                        case MelrorixEnum.AdvancedEditMaterialType.Supercrownidea:
                            uuidList = BSuperCrownidea.GetDistinctGroupUuids(aDbkey, new List<SqlWhere> { where });
                            break;
                        case MelrorixEnum.AdvancedEditMaterialType.MobileSupercrownidea:
                            uuidList = BMobileSuperCrownidea.GetDistinctGroupUuids(aDbkey, new List<SqlWhere> { where });
                            break;
                        default:
                            break;
                    }
                    // Adds the chunk's groups to the shared set; duplicates across chunks are
                    // dropped by the HashSet.
                    foreach (var groupuiid in uuidList)
                    {
                        groupuuids.Add(groupuiid);
                    }
                    // updateUrl can return early on a validation warning or a declined
                    // confirmation without saving. The loop still adds the chunk to finishccount
                    // and goes on to the next chunk, where the same check runs again.
                    updateUrl(uuids, aRepTags, bRepTags);
                    finishccount += uuids.Count;
                    _showStateProgress.ReportProgress(0, string.Format("正在替换 {0}/{1}", finishccount, totalccount));
                }
                // Clears and drops the chunk lists once every chunk is done, so only groupuuids
                // and the tag sets are carried into the account-wide steps.
                splictUuids.Clear();
                splictUuids = null;
                _showStateProgress.ReportProgress(0, string.Format("账户数据更新中..."));
                #region 账户数据更新
                // Keywords: the touched groups are processed in batches of 50000, and for each
                // batch the local state counts and tag counts are recomputed.
                switch (materialType)
                {
                    case MelrorixEnum.AdvancedEditMaterialType.Keyword:
                        var groupuuidsValidate = RENNOTIA.Common.MyTools.SplitList<string>(groupuuids.ToList(), 50000);
                        foreach (var groupList in groupuuidsValidate)
                        {
                            BOther.UpdateLocalStateCount(aDbkey, groupList);
                            BOther.UpdateTagCount(aDbkey, groupList);
                        }
                        break;
                    case MelrorixEnum.AdvancedEditMaterialType.Idea:
                        // Ideas: DataValidation runs the Repeat check over the touched groups with
                        // both the old tags (aRepTags) and the new ones (bRepTags). The sets are
                        // then merged, and every idea carrying any of those tags loses its
                        // BIdea.bindingDataKey entry under that dictionary's lock. This reaches
                        // ideas that were duplicates before or after the edit, not only the edited
                        // ones.
                        BIdea.DataValidation(aDbkey, groupuuids.ToArray(), aRepTags.ToArray(), bRepTags.ToArray(), new EValidationcolumn[] { EValidationcolumn.Repeat });
                        aRepTags.UnionWith(bRepTags);
                        var ideauuid = BIdea.GetIdeaUuidsByRepeatTags(aDbkey, aRepTags.ToArray());
                        lock (BIdea.bindingDataKey)
                        {
                            foreach (var uuid in ideauuid)
                            {
                                BIdea.bindingDataKey.Remove(uuid);
                            }
                        }
                        break;
                }

                // Refreshes the idea grid through MyControlDelegate whatever the material type.
                MyControlDelegate.MyDelegateEvent(this, () =>
                {
                    MyApplication.C_Idea.myDGV_idea.Refresh();
                });
                #endregion
                // Reloads the account to get its uuid, then refreshes the account's tree nodes for
                // every touched group.
                var account = BAccount.GetAccountByAccountId(aDbkey, BUser.CurrentUser.AccountID);
                MyApplication.C_Account.NodesGroupUpdate(aDbkey, account.Accountuuid, groupuuids.ToList());
                
                // Each type then updates the button state of its own view; an unlisted type
                // updates none.
                switch (materialType)
                {
                    case MelrorixEnum.AdvancedEditMaterialType.Keyword:
                        MyApplication.C_KeyWord.UpdateButtonState();
                        break;
                    case MelrorixEnum.AdvancedEditMaterialType.Idea:
                        MyApplication.C_Idea.UpdateButtonState();
                        break;
                    case MelrorixEnum.AdvancedEditMaterialType.Extraidea:
                        MyApplication.C_Extraidea.UpdateButtonState();
                        break;
                    case MelrorixEnum.AdvancedEditMaterialType.PCCrownCommonKeyword:
                        MyApplication.C_PCCrownCommonKey.UpdateButtonState();
                        break;
                    case MelrorixEnum.AdvancedEditMaterialType.MobileCrownCommonKeyword:
                        MyApplication.C_MobileCrownCommonKey.UpdateButtonState();
                        break;
                    case MelrorixEnum.AdvancedEditMaterialType.PCCrownList:
                        MyApplication.C_PCCrownList.UpdateButtonState();
                        break;
                    case MelrorixEnum.AdvancedEditMaterialType.MobileCrownList:
                        MyApplication.C_MobileCrownList.UpdateButtonState();
                        break;
                    case MelrorixEnum.AdvancedEditMaterialType.Supercrownidea:
                        MyApplication.C_PCSuperCrownidea.UpdateButtonState();
                        break;
                    case MelrorixEnum.AdvancedEditMaterialType.MobileSupercrownidea:
                        MyApplication.C_MobileSuperCrownidea.UpdateButtonState();
                        break;
                }
            });
            // Shows the progress dialog with ParentForm as owner. The lines after it record the
            // choices once it returns, including when updateUrl bailed out for some chunks.
            _showStateProgress.ShowDialog(ParentForm);

            #region 记录下上次更改状态
            // Stores every checkbox state, shown or hidden, so that Load can restore all of them
            // next time.
            SaveSetting.UrlType urlType = new SaveSetting.UrlType();
            urlType.hasVisitUrl = this.cbVisitUrl.Checked;
            urlType.hasMobileVisitUrl = this.cbMobileVisitUrl.Checked;
            urlType.hasShowUrl = this.cbShowUrl.Checked;
            urlType.hasMobileShowUrl = this.cbMobileShowUrl.Checked;
            urlType.hasPicUrl = this.cbPic.Checked;
            urlType.hasSubchainUrl = this.cbSubchain.Checked;
            urlType.hasActivityUrl = this.cbActivityUrl.Checked;
            urlType.hasColumnsActivity = this.cbColumnsUrl.Checked;
            urlType.hasActivityPicUrl = this.cbActivityImg.Checked;
            urlType.hasActivitySubchainUrl = this.cbActivitySubchain.Checked;
            urlType.hasMainPicUrl = this.cbMainImg.Checked;
            urlType.hasActivityDesUrl = this.cbActivityDes.Checked;

            _advanceUrlSetting.Type = urlType;

            // Only the fields of the chosen operation are written, and the other fields keep their
            // old values in the setting object. For example, a Replace commit leaves a previously
            // saved AddPrefix value as it was.
            if (radioSetAll.Checked)
            {
                _advanceUrlSetting.Operation = SaveSetting.UrlOperation.SetAll;
                _advanceUrlSetting.Text = tbSetAll.Text;
            }
            else if (radioReplace.Checked)
            {
                _advanceUrlSetting.Operation = SaveSetting.UrlOperation.Replace;
                _advanceUrlSetting.SrcTextForReplace = tbOrigin.Text;
                _advanceUrlSetting.Text = tbNew.Text;
            }
            else if (radioPreSuf.Checked)
            {
                _advanceUrlSetting.Operation = SaveSetting.UrlOperation.PreSuf;
                if (radioPre.Checked)
                {
                    _advanceUrlSetting.AddPrefix = true;
                }
                else
                {
                    _advanceUrlSetting.AddPrefix = false;
                }
                _advanceUrlSetting.Text = tbPreSuf.Text;
            }
            else if (radioDeleteAll.Checked)
            {
                _advanceUrlSetting.Operation = SaveSetting.UrlOperation.DeleteAll;
            }
            else if (radioDeleteParam.Checked)
            {
                _advanceUrlSetting.Operation = SaveSetting.UrlOperation.DeleteParam;
                _advanceUrlSetting.Text = tbDeleteParam.Text;
            }
            #endregion

            // Closes through MyTools.FormClose, then sets DialogResult so the caller sees OK.
            RENNOTIA.Common.MyTools.FormClose(this);
            this.DialogResult = System.Windows.Forms.DialogResult.OK;
        }

        #endregion

        #region 逻辑处理

        #region 判断参数是否在url中
        /// <summary>
        /// 判断参数是否在url中
        /// </summary>
        private bool isExistParamName(string url, string name)
        {
            int index = url.IndexOf('?');
            if (index < 0)
            {
                return false;
            }

            // A URL ending in '?' yields an empty query, which has no keys.
            string query = index < url.Length - 1 ? url.Substring(index + 1) : string.Empty;
            var nvc = System.Web.HttpUtility.ParseQueryString(query);

            foreach (string key in nvc.Keys)
            {
                if (key == name)
                {
                    return true;
                }
            }
            return false;
        }
        #endregion

        #region 删除参数方法
        private string deleteParam(string url, string name)
        {
            int index = url.IndexOf('?');
            if (index < 0)
            {
                return url;
            }

            string query = index < url.Length - 1 ? url.Substring(index + 1) : string.Empty;
            var nvc = System.Web.HttpUtility.ParseQueryString(query);
            // The loop iterates over a copy so that removing keys from nvc does not change the
            // collection being enumerated.
            var temp = new System.Collections.Specialized.NameValueCollection(nvc);
            foreach (string key in temp.Keys)
            {
                if (key == name)
                {
                    nvc.Remove(key);
                }
            }
            // When nothing is left, the URL is cut just before the '?', so no bare trailing '?'
            // remains.
            if (nvc.Count == 0)
            {
                return url.Substring(0, index);
            }
            else
            {
                // The query is rebuilt with the parsed collection's ToString, so the remaining
                // pairs come back in HttpUtility's encoded form, which need not match their
                // original spelling even when name was absent.
                return url.Substring(0, index + 1) + nvc.ToString();
            }
        }
        #endregion

        #region 判断参数是否在关键词URL中
        /// <summary>
        /// Counts keywords for the confirmation in deleteParamKeywordVisitUrl. Only the checked URL
        /// kinds count, and a keyword counts once.
        /// </summary>
        private int keywordContainParamNameCount(List<MKeyWord> matchingKeywords, string paramName)
        {
            // An unchecked URL kind is skipped before parsing, so with both boxes unchecked the
            // count is 0 and showConfirm reports that there is nothing to delete.
            return matchingKeywords.FindAll(delegate(MKeyWord m)
            {
                return (cbVisitUrl.Checked && isExistParamName(m.VisitUrl, paramName)) ||
                    (cbMobileVisitUrl.Checked && isExistParamName(m.MobileVisitUrl, paramName));
            }).Count;
        }
        #endregion

        #region 判断参数是否在创意URL中
        /// <summary>
        /// Counts ideas in which any checked URL kind among the four carries the parameter. An idea
        /// counts once, however many of its URLs match.
        /// </summary>
        private int ideaContainParamNameCount(List<MIdea> matchingIdeas, string paramName)
        {
            return matchingIdeas.FindAll(delegate(MIdea m)
            {
                return (cbShowUrl.Checked && isExistParamName(m.ShowUrl, paramName)) ||
                       (cbVisitUrl.Checked && isExistParamName(m.VisitUrl, paramName)) ||
                       (cbMobileShowUrl.Checked && isExistParamName(m.MobileShowUrl, paramName)) ||
                       (cbMobileVisitUrl.Checked && isExistParamName(m.MobileVisitUrl, paramName));
            }).Count;
        }
        #endregion

        #region 判断创意参数是否在创意链接里面
        /// <summary>
        /// An entry counts if a named sub-chain in a checked rank band holds the parameter, or if
        /// the picture box is checked and PicList[0] has a picture whose PicUrl holds it. The bands
        /// are: sub-chains from rank 0 through Subchain4, activity from Activity1 through
        /// Activity2, and columns from Row1Column1 upward. PicList[0] is indexed directly, so every
        /// entry needs at least one picture entry.
        /// </summary>
        private int supercrownideaContainParamNameCount(List<MSuperCrownidea> matchingSupercrownideas, string paramName)
        {
            return matchingSupercrownideas.FindAll(delegate(MSuperCrownidea m)
            {
                return m.SubchainList.Exists(r => (!string.IsNullOrEmpty(r.Name) && ((((cbSubchain.Checked && (int)r.Rank >= 0 && (int)r.Rank <= (int)SupercrownideaSubchainRank.Subchain4)
                    || ((cbActivityUrl.Checked && (int)r.Rank >= (int)SupercrownideaSubchainRank.Activity1 && (int)r.Rank <= (int)SupercrownideaSubchainRank.Activity2) || (cbColumnsUrl.Checked && ((int)r.Rank >= (int)SupercrownideaSubchainRank.Row1Column1)))) && isExistParamName(r.Url, paramName))))
                    || (cbPic.Checked && !string.IsNullOrEmpty(m.PicList[0].Pic) && isExistParamName(m.PicList[0].PicUrl, paramName)));
            }).Count;
        }
        #endregion

        #region 判断参数是否在移动超级皇冠创意链接里面
        /// <summary>
        /// Tests the same mobile sub-chain kinds and pictures, by the same boxes, as deleteParamMobileSupercrownideaUrl edits.
        /// </summary>
        private int mobileSupercrownideaContainParamNameCount(List<MSuperCrownidea> matchingMobileSupercrownideas, string paramName)
        {
            return matchingMobileSupercrownideas.FindAll(delegate(MSuperCrownidea m)
            {
                // A sub-chain needs a non-empty Name and one of the three checked kinds. Picture
                // entries are tested by kind and box alone, without looking at Pic.
                return m.SubchainList.Exists(r => !string.IsNullOrEmpty(r.Name) && (cbSubchain.Checked && MSuperCrownideaSubchain.IsMbSubchain(r.Rank) ||
                            (cbActivitySubchain.Checked && MSuperCrownideaSubchain.IsMbActivitySubchain(r.Rank)) ||
                            (cbActivityDes.Checked && MSuperCrownideaSubchain.IsMbActivityDes(r.Rank))) && isExistParamName(r.Url, paramName))
                    || m.PicList.Exists(r => ((cbActivityImg.Checked && r.IsMbActivityImg()) || (cbMainImg.Checked && r.IsMbMainImg())) && isExistParamName(r.PicUrl, paramName));
            }).Count;
        }
        #endregion

        #region 判断参数是否在PC常用关键词链接里面
        /// <summary>
        /// Only sub-chains that IsPCRowSubchain accepts and that have a Name count, together with
        /// any picture whose Pic is set, each behind its own box.
        /// </summary>
        private int pcCrownCommonKeyContainParamNameCount(List<MCrownCommonKey> matchingPCCrownCommonKeys, string paramName)
        {
            return matchingPCCrownCommonKeys.FindAll(delegate(MCrownCommonKey m)
            {
                return m.SubchainList.Exists(r => !string.IsNullOrEmpty(r.Name) && ((cbSubchain.Checked && MCrownCommonKeySubchain.IsPCRowSubchain(r.Rank) && isExistParamName(r.Url, paramName))))
                        || m.PicList.Exists(p => (cbPic.Checked && !string.IsNullOrEmpty(p.Pic) && isExistParamName(p.PicUrl, paramName)));
            }).Count;
        }
        #endregion

        #region 判断参数是否在移动常用关键词链接里面
        /// <summary>
        /// Same test as the PC variant, except that sub-chains are selected with IsMbPageSubchain.
        /// </summary>
        private int mobileCrownCommonKeyContainParamNameCount(List<MCrownCommonKey> matchingMobileCrownCommonKeys, string paramName)
        {
            return matchingMobileCrownCommonKeys.FindAll(delegate(MCrownCommonKey m)
            {
                return m.SubchainList.Exists(r => !string.IsNullOrEmpty(r.Name) && ((cbSubchain.Checked && MCrownCommonKeySubchain.IsMbPageSubchain(r.Rank) && isExistParamName(r.Url, paramName))))
                        || m.PicList.Exists(p => (cbPic.Checked && !string.IsNullOrEmpty(p.Pic) && isExistParamName(p.PicUrl, paramName)));
            }).Count;
        }
        #endregion

        #region 判断参数是否在列表链接里面
        /// <summary>
        /// With the sub-chain box checked, every named sub-chain is tested. Crown lists have no
        /// picture URL to test.
        /// </summary>
        private int crownListContainParamNameCount(List<MCrownList> matchingMobileCrownLists, string paramName)
        {
            return matchingMobileCrownLists.FindAll(delegate(MCrownList m)
            {
                return m.SubchainList.Exists(r => !string.IsNullOrEmpty(r.Name) && (cbSubchain.Checked && isExistParamName(r.Url, paramName)));
            }).Count;
        }
        #endregion

        #region 判断参数是否在Extraidea中
        /// <summary>
        /// Reads exactly SubchainList[0] to [4] and PicList[0], so every extra idea must carry at
        /// least five sub-chains and one picture entry, or the list indexer throws. A sub-chain
        /// slot with an empty Name is never tested.
        /// </summary>
        private int extraideaContainParamNameCount(List<MExtraidea> matchingExtraideas, string paramName)
        {
            return matchingExtraideas.FindAll(delegate(MExtraidea m)
            {
                return (cbSubchain.Checked && (!string.IsNullOrEmpty(m.SubchainList[0].Name) && isExistParamName(m.SubchainList[0].Url, paramName))) ||
                (cbSubchain.Checked && (!string.IsNullOrEmpty(m.SubchainList[1].Name) && isExistParamName(m.SubchainList[1].Url, paramName))) ||
                (cbSubchain.Checked && (!string.IsNullOrEmpty(m.SubchainList[2].Name) && isExistParamName(m.SubchainList[2].Url, paramName))) ||
                (cbSubchain.Checked && (!string.IsNullOrEmpty(m.SubchainList[3].Name) && isExistParamName(m.SubchainList[3].Url, paramName))) ||
                (cbSubchain.Checked && (!string.IsNullOrEmpty(m.SubchainList[4].Name) && isExistParamName(m.SubchainList[4].Url, paramName))) ||
                (cbPic.Checked && !string.IsNullOrEmpty(m.PicList[0].Pic) && isExistParamName(m.PicList[0].PicUrl, paramName));
            }).Count;
        }
        #endregion

        #region 判断文本是否在关键词URL中
        /// <summary>
        /// 判断文本是否在关键词URL中
        /// </summary>
        private int keywordContainTextCount(List<MKeyWord> matchingKeywords, string text)
        {
            // Plain substring test with String.Contains, which is ordinal and case-sensitive,
            // applied only to the checked URL kinds. A keyword counts once.
            return matchingKeywords.FindAll(delegate(MKeyWord m)
            {
                return (cbVisitUrl.Checked && m.VisitUrl.Contains(text)) ||
                    (cbMobileVisitUrl.Checked && m.MobileVisitUrl.Contains(text));
            }).Count;
        }
        #endregion

        #region 判断文本是否在创意URL中
        /// <summary>
        /// Same substring test for ideas across the four URL kinds, each behind its own box.
        /// </summary>
        private int ideaUrlContainTextCount(List<MIdea> matchingIdeas, string text)
        {
            return matchingIdeas.FindAll(delegate(MIdea m)
            {
                return (cbVisitUrl.Checked && m.VisitUrl.Contains(text)) ||
                    (cbShowUrl.Checked && m.ShowUrl.Contains(text)) ||
                    (cbMobileVisitUrl.Checked && m.MobileVisitUrl.Contains(text)) ||
                    (cbMobileShowUrl.Checked && m.MobileShowUrl.Contains(text));
            }).Count;
        }
        #endregion

        #region 判断文本是否在Extraidea中
        /// <summary>
        /// Tests the five named sub-chain slots and the first picture without looking at the
        /// checkboxes. It shares the indexing precondition of extraideaContainParamNameCount.
        /// </summary>
        private int extraideaUrlContainTextCount(List<MExtraidea> matchingExtraideas, string text)
        {
            return matchingExtraideas.FindAll(delegate(MExtraidea m)
            {
                return (!string.IsNullOrEmpty(m.SubchainList[0].Name) && m.SubchainList[0].Url.Contains(text)) ||
                                (!string.IsNullOrEmpty(m.SubchainList[1].Name) && m.SubchainList[1].Url.Contains(text)) ||
                                (!string.IsNullOrEmpty(m.SubchainList[2].Name) && m.SubchainList[2].Url.Contains(text)) ||
                                (!string.IsNullOrEmpty(m.SubchainList[3].Name) && m.SubchainList[3].Url.Contains(text)) ||
                                (!string.IsNullOrEmpty(m.SubchainList[4].Name) && m.SubchainList[4].Url.Contains(text)) ||
                                (!string.IsNullOrEmpty(m.PicList[0].Pic) && m.PicList[0].PicUrl.Contains(text));
            }).Count;
        }
        #endregion

        #region 判断文本是否在PC常用关键词URL中
        /// <summary>
        /// Matches any named sub-chain or any picture with a non-empty Pic, whatever its rank and
        /// whatever the checkboxes say.
        /// </summary>
        private int pcCrownCommonKeyUrlContainTextCount(List<MCrownCommonKey> matchingCrownCommonKeys, string text)
        {
            return matchingCrownCommonKeys.FindAll(delegate(MCrownCommonKey m)
            {
                return m.SubchainList.Exists(r => !string.IsNullOrEmpty(r.Name) && (r.Url.Contains(text)))
                        || m.PicList.Exists(p => !string.IsNullOrEmpty(p.Pic) && (p.PicUrl.Contains(text)));
            }).Count;
        }
        #endregion

        #region 判断文本是否在移动常用关键词URL中
        /// <summary>
        /// Same test as the PC variant; rank and checkboxes are not consulted.
        /// </summary>
        private int mobileCrownCommonKeyUrlContainTextCount(List<MCrownCommonKey> matchingCrownCommonKeys, string text)
        {
            return matchingCrownCommonKeys.FindAll(delegate(MCrownCommonKey m)
            {
                return m.SubchainList.Exists(r => !string.IsNullOrEmpty(r.Name) && (r.Url.Contains(text)))
                        || m.PicList.Exists(p => !string.IsNullOrEmpty(p.Pic) && (p.PicUrl.Contains(text)));
            }).Count;
        }
        #endregion

        #region 判断文本是否在列表URL中
        /// <summary>
        /// Matches any named sub-chain whose URL contains the text.
        /// </summary>
        private int crownListUrlContainTextCount(List<MCrownList> matchingCrownLists, string text)
        {
            return matchingCrownLists.FindAll(delegate(MCrownList m)
            {
                return m.SubchainList.Exists(r => !string.IsNullOrEmpty(r.Name) && (r.Url.Contains(text)));
            }).Count;
        }
        #endregion

        #region 判断文本是否在创意链接URL中
        /// <summary>
        /// Matches any named sub-chain or set picture whose URL contains the text, across all ranks
        /// and without the checkboxes.
        /// </summary>
        private int supercrownideaUrlContainTextCount(List<MSuperCrownidea> matchingSupercrownideas, string text)
        {
            return matchingSupercrownideas.FindAll(delegate(MSuperCrownidea m)
            {
                return m.SubchainList.Exists(r => (!string.IsNullOrEmpty(r.Name) && r.Url.Contains(text))) ||
                        m.PicList.Exists(p => (!string.IsNullOrEmpty(p.Pic) && p.PicUrl.Contains(text)));
            }).Count;
        }
        #endregion

        #region 修改Url
        /// <summary>
        /// Edits and saves one chunk: it loads the chunk's rows for the material type, checks the
        /// input of the chosen operation, then hands the rows to that operation's method.
        /// btnCommit_Click calls it once per chunk, so each warning below can appear once for every
        /// chunk.
        /// </summary>
        private void updateUrl(List<string> uuids, HashSet<string> aRepTags, HashSet<string> bRepTags)
        {
            // Ideas need at least one URL kind checked. For the other types an unchecked box just
            // leaves its fields alone, and the rows are still saved.
            if (materialType == MelrorixEnum.AdvancedEditMaterialType.Idea)
            {
                if (!cbVisitUrl.Checked && !cbShowUrl.Checked && !cbMobileShowUrl.Checked && !cbMobileVisitUrl.Checked)
                {
                    MyControlDelegate.MyMessageDialogShowDialog(this, "提示", "请选择需要修改的URL类型", DialogType.WARNING, MessageBoxButtons.OK);
                    return;
                }
            }
            // One list per type; only the list matching materialType is filled, and the others
            // stay empty.
            var matchingKeywords = new List<MKeyWord>();
            var matchingIdeas = new List<MIdea>();
            var matchingExtraideas = new List<MExtraidea>();
            var matchingPCCrownCommonKeys = new List<MCrownCommonKey>();
            var matchingMobileCrownCommonKeys = new List<MCrownCommonKey>();
            var matchingPCCrownLists = new List<MCrownList>();
            var matchingMobileCrownLists = new List<MCrownList>();
            var matchingPCSupercrownideas = new List<MSuperCrownidea>();
            var matchingMobileSupercrownideas = new List<MSuperCrownidea>();
            switch (materialType)
            {
                case MelrorixEnum.AdvancedEditMaterialType.Keyword:
                    // Keywords and ideas load by batch, sorted by SqlSorts, while the other types
                    // load by ids. Both crown list types load through
                    // BCrownList.GetExtraideaByIDs.
                    matchingKeywords = BKeyWord.GetKeywordByBatch(aDbkey, SqlSorts, uuids, -1, -1);
                    break;
                case MelrorixEnum.AdvancedEditMaterialType.Idea:
                    matchingIdeas = BIdea.GetIdeaByBatch(aDbkey, SqlSorts, uuids, -1, -1);
                    break;
                case MelrorixEnum.AdvancedEditMaterialType.Extraidea:
                    matchingExtraideas = BExtraidea.GetExtraideaByIDs(aDbkey, uuids);
                    break;
                case MelrorixEnum.AdvancedEditMaterialType.PCCrownCommonKeyword:
                    matchingPCCrownCommonKeys = BCrownCommonKey.GetExtraideaByIDs(aDbkey, uuids);
                    break;
                case MelrorixEnum.AdvancedEditMaterialType.MobileCrownCommonKeyword:
                    matchingMobileCrownCommonKeys = BMobileCrownCommonKey.GetExtraideaByIDs(aDbkey, uuids);
                    break;
                case MelrorixEnum.AdvancedEditMaterialType.PCCrownList:
                    matchingPCCrownLists = BCrownList.GetExtraideaByIDs(aDbkey, uuids);
                    break;
                case MelrorixEnum.AdvancedEditMaterialType.MobileCrownList:
                    matchingMobileCrownLists = BCrownList.GetExtraideaByIDs(aDbkey, uuids);
                    break;
                case MelrorixEnum.AdvancedEditMaterialType.Supercrownidea:
                    matchingPCSupercrownideas = BSuperCrownidea.GetExtraideaByIDs(aDbkey, uuids);
                    break;
                case MelrorixEnum.AdvancedEditMaterialType.MobileSupercrownidea:
                    matchingMobileSupercrownideas = BMobileSuperCrownidea.GetExtraideaByIDs(aDbkey, uuids);
                    break;
            }
            // validateDomain returns the usable URL or an empty string. An empty result counts as
            // rejected: the box is focused and nothing in this chunk is saved. Each set-all method
            // calls validateDomain again on the same text to get the value it writes.
            if (radioSetAll.Checked)
            {
                if (string.IsNullOrEmpty(BizUrlUtils.validateDomain(tbSetAll.Text)))
                {
                    MyControlDelegate.MyMessageDialogShowDialog(this, "提示", "请输入正确的URL", DialogType.WARNING, MessageBoxButtons.OK);
                    MyControlDelegate.Control_Focus(tbSetAll);
                    return;
                }
                switch (materialType)
                {
                    case MelrorixEnum.AdvancedEditMaterialType.Keyword:
                        setAllKeywordVisitUrl(matchingKeywords);
                        break;
                    case MelrorixEnum.AdvancedEditMaterialType.Idea:
                        setAllIdeaUrl(matchingIdeas, aRepTags, bRepTags);
                        break;
                    case MelrorixEnum.AdvancedEditMaterialType.Extraidea:
                        setAllExtraideaUrl(matchingExtraideas);
                        break;
                    case MelrorixEnum.AdvancedEditMaterialType.PCCrownCommonKeyword:
                        setAllPCCrownCommonKeyUrl(matchingPCCrownCommonKeys);
                        break;
                    case MelrorixEnum.AdvancedEditMaterialType.MobileCrownCommonKeyword:
                        setAllCrownCommonKeyUrl(matchingMobileCrownCommonKeys);
                        break;
                    case MelrorixEnum.AdvancedEditMaterialType.PCCrownList:
                        setAllCrownListUrl(matchingPCCrownLists);
                        break;
                    case MelrorixEnum.AdvancedEditMaterialType.MobileCrownList:
                        setAllCrownListUrl(matchingMobileCrownLists);
                        break;
                    case MelrorixEnum.AdvancedEditMaterialType.Supercrownidea:
                        setAllSupercrownideaUrl(matchingPCSupercrownideas);
                        break;
                    case MelrorixEnum.AdvancedEditMaterialType.MobileSupercrownidea:
                        setAllMobileSupercrownideaUrl(matchingMobileSupercrownideas);
                        break;
                }
            }
            else if (radioReplace.Checked)
            {
                // Only the source text must be non-empty. An empty replacement text is allowed and
                // removes every occurrence.
                if (string.IsNullOrEmpty(tbOrigin.Text))
                {
                    MyControlDelegate.MyMessageDialogShowDialog(this, "提示", "请输入正确的文本", DialogType.WARNING, MessageBoxButtons.OK);
                    MyControlDelegate.Control_Focus(tbOrigin);
                    return;
                }
                switch (materialType)
                {
                    case MelrorixEnum.AdvancedEditMaterialType.Keyword:
                        replaceKeywordVisitUrl(matchingKeywords);
                        break;
                    case MelrorixEnum.AdvancedEditMaterialType.Idea:
                        replaceIdeaUrl(matchingIdeas, aRepTags, bRepTags);
                        break;
                    case MelrorixEnum.AdvancedEditMaterialType.Extraidea:
                        replaceExtraideaUrl(matchingExtraideas);
                        break;
                    case MelrorixEnum.AdvancedEditMaterialType.PCCrownCommonKeyword:
                        replacePCCrownCommonKeyUrl(matchingPCCrownCommonKeys);
                        break;
                    case MelrorixEnum.AdvancedEditMaterialType.MobileCrownCommonKeyword:
                        replaceMobileCrownCommonKeyUrl(matchingMobileCrownCommonKeys);
                        break;
                    case MelrorixEnum.AdvancedEditMaterialType.PCCrownList:
                        replaceCrownListUrl(matchingPCCrownLists);
                        break;
                    case MelrorixEnum.AdvancedEditMaterialType.MobileCrownList:
                        replaceCrownListUrl(matchingMobileCrownLists);
                        break;
                    case MelrorixEnum.AdvancedEditMaterialType.Supercrownidea:
                        replaceSupercrownideaUrl(matchingPCSupercrownideas);
                        break;
                    case MelrorixEnum.AdvancedEditMaterialType.MobileSupercrownidea:
                        replaceMobileSupercrownideaUrl(matchingMobileSupercrownideas);
                        break;
                }
            }
            else if (radioPreSuf.Checked)
            {
                // btnCommit_Click already refuses empty prefix/suffix text, and this branch checks
                // it again on its own.
                if (string.IsNullOrEmpty(tbPreSuf.Text))
                {
                    MyControlDelegate.MyMessageDialogShowDialog(this, "提示", "请输入正确的文本", DialogType.WARNING, MessageBoxButtons.OK);
                    MyControlDelegate.Control_Focus(tbPreSuf);
                    return;
                }
                switch (materialType)
                {
                    case MelrorixEnum.AdvancedEditMaterialType.Keyword:
                        preSufKeywordVisitUrl(matchingKeywords);
                        break;
                    case MelrorixEnum.AdvancedEditMaterialType.Idea:
                        preSufIdeaUrl(matchingIdeas, aRepTags, bRepTags);
                        break;
                    case MelrorixEnum.AdvancedEditMaterialType.Extraidea:
                        preSufExtraideaUrl(matchingExtraideas);
                        break;
                    case MelrorixEnum.AdvancedEditMaterialType.PCCrownCommonKeyword:
                        preSufPCCrownCommonKeyUrl(matchingPCCrownCommonKeys);
                        break;
                    case MelrorixEnum.AdvancedEditMaterialType.MobileCrownCommonKeyword:
                        preSufMobileCrownCommonKeyUrl(matchingMobileCrownCommonKeys);
                        break;
                    case MelrorixEnum.AdvancedEditMaterialType.PCCrownList:
                        preSufCrownListUrl(matchingPCCrownLists);
                        break;
                    case MelrorixEnum.AdvancedEditMaterialType.MobileCrownList:
                        preSufCrownListUrl(matchingMobileCrownLists);
                        break;
                    case MelrorixEnum.AdvancedEditMaterialType.Supercrownidea:
                        preSufSupercrownideaUrl(matchingPCSupercrownideas);
                        break;
                    case MelrorixEnum.AdvancedEditMaterialType.MobileSupercrownidea:
                        preSufMobileSupercrownideaUrl(matchingMobileSupercrownideas);
                        break;
                }
            }
            else if (radioDeleteParam.Checked)
            {
                // A parameter name is required. The chosen method then counts the rows holding it
                // and asks showConfirm before changing anything.
                if (string.IsNullOrEmpty(tbDeleteParam.Text))
                {
                    MyControlDelegate.MyMessageDialogShowDialog(this, "提示", "请输入正确的参数", DialogType.WARNING, MessageBoxButtons.OK);
                    MyControlDelegate.Control_Focus(tbDeleteParam);
                    return;
                }
                switch (materialType)
                {
                    case MelrorixEnum.AdvancedEditMaterialType.Keyword:
                        deleteParamKeywordVisitUrl(matchingKeywords);
                        break;
                    case MelrorixEnum.AdvancedEditMaterialType.Idea:
                        deleteParamIdeaUrl(matchingIdeas, aRepTags, bRepTags);
                        break;
                    case MelrorixEnum.AdvancedEditMaterialType.Extraidea:
                        deleteParamExtraideaUrl(matchingExtraideas);
                        break;
                    case MelrorixEnum.AdvancedEditMaterialType.PCCrownCommonKeyword:
                        deleteParamPCCrownCommonKeyUrl(matchingPCCrownCommonKeys);
                        break;
                    case MelrorixEnum.AdvancedEditMaterialType.MobileCrownCommonKeyword:
                        deleteParamMobileCrownCommonKeyUrl(matchingMobileCrownCommonKeys);
                        break;
                    case MelrorixEnum.AdvancedEditMaterialType.PCCrownList:
                        deleteParamCrownListUrl(matchingPCCrownLists);
                        break;
                    case MelrorixEnum.AdvancedEditMaterialType.MobileCrownList:
                        deleteParamCrownListUrl(matchingMobileCrownLists);
                        break;
                    case MelrorixEnum.AdvancedEditMaterialType.Supercrownidea:
                        deleteParamSupercrownideaUrl(matchingPCSupercrownideas);
                        break;
                    case MelrorixEnum.AdvancedEditMaterialType.MobileSupercrownidea:
                        deleteParamMobileSupercrownideaUrl(matchingMobileSupercrownideas);
                        break;
                }
            }
            else
            {
                // Any other radio state, in practice radioDeleteAll, empties the checked URL
                // fields without validation or confirmation.
                switch (materialType)
                {
                    case MelrorixEnum.AdvancedEditMaterialType.Keyword:
                        deleteAllKeywordVisitUrl(matchingKeywords);
                        break;
                    case MelrorixEnum.AdvancedEditMaterialType.Idea:
                        deleteAllIdeaUrl(matchingIdeas, aRepTags, bRepTags);
                        break;
                    case MelrorixEnum.AdvancedEditMaterialType.Extraidea:
                        deleteAllExtraideaUrl(matchingExtraideas);
                        break;
                    case MelrorixEnum.AdvancedEditMaterialType.PCCrownCommonKeyword:
                        deleteAllPCCrownCommonKeyUrl(matchingPCCrownCommonKeys);
                        break;
                    case MelrorixEnum.AdvancedEditMaterialType.MobileCrownCommonKeyword:
                        deleteAllMobileCrownCommonKeyUrl(matchingMobileCrownCommonKeys);
                        break;
                    case MelrorixEnum.AdvancedEditMaterialType.PCCrownList:
                        deleteAllCrownListUrl(matchingPCCrownLists);
                        break;
                    case MelrorixEnum.AdvancedEditMaterialType.MobileCrownList:
                        deleteAllCrownListUrl(matchingMobileCrownLists);
                        break;
                    case MelrorixEnum.AdvancedEditMaterialType.Supercrownidea:
                        deleteAllSupercrownideaUrl(matchingPCSupercrownideas);
                        break;
                    case MelrorixEnum.AdvancedEditMaterialType.MobileSupercrownidea:
                        deleteAllMobileSupercrownideaUrl(matchingMobileSupercrownideas);
                        break;
                }
            }

        }
        #endregion

        #region 修改单个参数Url

        #region 关键词URL
        /// <summary>
        /// 将所有选定关键词网址统一设置为并保存
        /// </summary>
        /// <param name="matchingKeywords"></param>
        private void setAllKeywordVisitUrl(List<MKeyWord> matchingKeywords)
        {
            // Every keyword in the chunk gets the same validated URL in each checked field, and
            // unchecked fields keep their values.
            string newUrl = BizUrlUtils.validateDomain(tbSetAll.Text);
            matchingKeywords.ForEach(delegate(MKeyWord k)
            {
                if (cbVisitUrl.Checked)
                {                   
                    k.VisitUrl = newUrl;
                }
                if (cbMobileVisitUrl.Checked)
                {                    
                    k.MobileVisitUrl = newUrl;
                }
            });
            saveKeyword(matchingKeywords);
        }
        #endregion

        #region 创意URL
        /// <summary>
        /// 将选定创意的全部URL统一修改成的URL字符串
        /// </summary>
        /// <param name="matchingIdeas"></param>
        private void setAllIdeaUrl(List<MIdea> matchingIdeas, HashSet<string> aRepTags, HashSet<string> bRepTags)
        {
            // The four URL kinds (PC show, PC visit, mobile visit, mobile show) are set
            // independently according to their own boxes.
            string newUrl = BizUrlUtils.validateDomain(tbSetAll.Text);
            matchingIdeas.ForEach(delegate(MIdea m)
            {
                if (cbShowUrl.Checked)
                {
                    m.ShowUrl = newUrl;
                }
                if (cbVisitUrl.Checked)
                {
                    m.VisitUrl = newUrl;
                }                
                if (cbMobileVisitUrl.Checked)
                {                    
                    m.MobileVisitUrl = newUrl;
                }
                if (cbMobileShowUrl.Checked)
                {                    
                    m.MobileShowUrl = newUrl;
                }   
            });
            saveIdea(matchingIdeas, aRepTags, bRepTags);
        }
        #endregion

        #region Extraidea链接
        /// <summary>
        /// 将所有选定创意链接统一设置为并保存
        /// </summary>
        /// <param name="matchingExtraideas"></param>
        private void setAllExtraideaUrl(List<MExtraidea> matchingExtraideas)
        {
            // Only sub-chain slots with a Name get the URL, so empty slots stay without one. The
            // picture URL is set only when PicList[0] has a picture.
            string newUrl = BizUrlUtils.validateDomain(tbSetAll.Text);
            matchingExtraideas.ForEach(delegate(MExtraidea m)
            {
                if (cbSubchain.Checked)
                {
                    if (!string.IsNullOrEmpty(m.SubchainList[0].Name))
                    {
                        m.SubchainList[0].Url = newUrl;
                    }
                    if (!string.IsNullOrEmpty(m.SubchainList[1].Name))
                    {
                        m.SubchainList[1].Url = newUrl;
                    }
                    if (!string.IsNullOrEmpty(m.SubchainList[2].Name))
                    {
                        m.SubchainList[2].Url = newUrl;
                    }
                    if (!string.IsNullOrEmpty(m.SubchainList[3].Name))
                    {
                        m.SubchainList[3].Url = newUrl;
                    }
                    if (!string.IsNullOrEmpty(m.SubchainList[4].Name))
                    {
                        m.SubchainList[4].Url = newUrl;
                    }
                }
                
                if (cbPic.Checked && !string.IsNullOrEmpty(m.PicList[0].Pic))
                {
                    m.PicList[0].PicUrl = newUrl;
                }
            });
            saveExtraidea(matchingExtraideas);
        }
        #endregion

        #region PCCrownCommonKey
        /// <summary>
        /// Sub-chains are limited to named ones that IsPCRowSubchain accepts. Every picture with a
        /// non-empty Pic gets the URL when the picture box is checked.
        /// </summary>
        private void setAllPCCrownCommonKeyUrl(List<MCrownCommonKey> matchingCrownCommonKeys)
        {
            string newUrl = BizUrlUtils.validateDomain(tbSetAll.Text);
            matchingCrownCommonKeys.ForEach(delegate(MCrownCommonKey m)
            {
                if (cbSubchain.Checked)
                {
                    m.SubchainList.ForEach(r =>
                    {
                        if (MCrownCommonKeySubchain.IsPCRowSubchain(r.Rank) && !string.IsNullOrEmpty(r.Name))
                        {
                            r.Url = newUrl;
                        }
                    });
                }
                if (cbPic.Checked)
                {
                    m.PicList.ForEach(p =>
                    {
                        if (!string.IsNullOrEmpty(p.Pic))
                        {
                            p.PicUrl = newUrl;
                        }
                    });
                }
            });
            savePCCrownCommonKey(matchingCrownCommonKeys);
        }
        #endregion

        #region MobileCrownCommonKey
        /// <summary>
        /// Mobile variant: sub-chains are selected with IsMbPageSubchain, and rows are saved
        /// through saveMobileCrownCommonKey.
        /// </summary>
        private void setAllCrownCommonKeyUrl(List<MCrownCommonKey> matchingCrownCommonKeys)
        {
            string newUrl = BizUrlUtils.validateDomain(tbSetAll.Text);
            matchingCrownCommonKeys.ForEach(delegate(MCrownCommonKey m)
            {
                if (cbSubchain.Checked)
                {
                    m.SubchainList.ForEach(r =>
                    {
                        if (MCrownCommonKeySubchain.IsMbPageSubchain(r.Rank) && !string.IsNullOrEmpty(r.Name))
                        {
                            r.Url = newUrl;
                        }
                    });
                }
                if (cbPic.Checked)
                {
                    m.PicList.ForEach(p =>
                    {
                        if (!string.IsNullOrEmpty(p.Pic))
                        {
                            p.PicUrl = newUrl;
                        }
                    });
                }
            });
            saveMobileCrownCommonKey(matchingCrownCommonKeys);
        }
        #endregion

        #region CrownList
        /// <summary>
        /// With the sub-chain box checked, every named sub-chain gets the URL. The same method
        /// serves PC and mobile lists.
        /// </summary>
        private void setAllCrownListUrl(List<MCrownList> matchingCrownLists)
        {
            string newUrl = BizUrlUtils.validateDomain(tbSetAll.Text);
            matchingCrownLists.ForEach(delegate(MCrownList m)
            {
                if (cbSubchain.Checked)
                {
                    m.SubchainList.ForEach(r =>
                    {
                        if (!string.IsNullOrEmpty(r.Name))
                        {
                            r.Url = newUrl;
                        }
                    });
                }
            });
            saveCrownList(matchingCrownLists);
        }
        #endregion

        #region SuperCrownidea
        /// <summary>
        /// Three independent passes, one per box. Sub-chains here use ranks above 0 through
        /// Subchain4, activity uses Activity1 through Activity2, and columns use Row1Column1
        /// upward. Only the first picture is considered for the picture URL.
        /// </summary>
        private void setAllSupercrownideaUrl(List<MSuperCrownidea> matchingSupercrownideas)
        {
            string newUrl = BizUrlUtils.validateDomain(tbSetAll.Text);
            matchingSupercrownideas.ForEach(delegate(MSuperCrownidea m)
            {
                if (cbSubchain.Checked)
                {
                    m.SubchainList.ForEach(r =>
                    {
                        if ((int)r.Rank <= (int)SupercrownideaSubchainRank.Subchain4 && (int)r.Rank > 0 && !string.IsNullOrEmpty(r.Name))
                        {
                            r.Url = newUrl;
                        }
                    });
                }
                if (cbActivityUrl.Checked)
                {
                    m.SubchainList.ForEach(r =>
                    {
                        if ((int)r.Rank <= (int)SupercrownideaSubchainRank.Activity2 && (int)r.Rank >= (int)SupercrownideaSubchainRank.Activity1 && !string.IsNullOrEmpty(r.Name))
                        {
                            r.Url = newUrl;
                        }
                    });
                }
                if (cbColumnsUrl.Checked)
                {
                    m.SubchainList.ForEach(r =>
                    {
                        if ((int)r.Rank >= (int)SupercrownideaSubchainRank.Row1Column1 && !string.IsNullOrEmpty(r.Name))
                        {
                            r.Url = newUrl;
                        }
                    });
                }
                if (cbPic.Checked && !string.IsNullOrEmpty(m.PicList[0].Pic))
                {
                    m.PicList[0].PicUrl = newUrl;
                }
            });
            saveSupercrownidea(matchingSupercrownideas);
        }

        /// <summary>
        /// Activity sub-chains and activity images change only on entries whose Style is
        /// SuperCrownideaStyle.Activity. Mobile sub-chains, activity descriptions and main images
        /// change on any entry. Images are picked by IsMbActivityImg or IsMbMainImg without
        /// checking Pic.
        /// </summary>
        private void setAllMobileSupercrownideaUrl(List<MSuperCrownidea> matchingMobileSupercrownideas)
        {
            string newUrl = BizUrlUtils.validateDomain(tbSetAll.Text);
            matchingMobileSupercrownideas.ForEach(delegate(MSuperCrownidea m)
            {
                if (cbSubchain.Checked)
                {
                    m.SubchainList.ForEach(r =>
                    {
                        if (MSuperCrownideaSubchain.IsMbSubchain(r.Rank) && !string.IsNullOrEmpty(r.Name))
                        {
                            r.Url = newUrl;
                        }
                    });
                }
                if (cbActivitySubchain.Checked && m.Style == SuperCrownideaStyle.Activity)
                {
                    m.SubchainList.ForEach(r =>
                    {
                        if (MSuperCrownideaSubchain.IsMbActivitySubchain(r.Rank) && !string.IsNullOrEmpty(r.Name))
                        {
                            r.Url = newUrl;
                        }
                    });
                }
                if (cbActivityDes.Checked)
                {
                    m.SubchainList.ForEach(r =>
                    {
                        if (MSuperCrownideaSubchain.IsMbActivityDes(r.Rank) && !string.IsNullOrEmpty(r.Name))
                        {
                            r.Url = newUrl;
                        }
                    });
                }
                if (cbActivityImg.Checked && m.Style == SuperCrownideaStyle.Activity)
                {
                    m.PicList.ForEach(r =>
                    {
                        if (r.IsMbActivityImg())
                        {
                            r.PicUrl = newUrl;
                        }
                    });
                }
                if (cbMainImg.Checked)
                {
                    m.PicList.ForEach(r =>
                    {
                        if (r.IsMbMainImg())
                        {
                            r.PicUrl = newUrl;
                        }
                    });
                }
            });
            saveMobileSupercrownidea(matchingMobileSupercrownideas);
        }
        #endregion

        #endregion

        #region 替换Url

        #region 关键词Url
        /// <summary>
        /// 替换关键词文本
        /// </summary>
        /// <param name="matchingKeywords"></param>
        private void replaceKeywordVisitUrl(List<MKeyWord> matchingKeywords)
        {
            string originText = tbOrigin.Text;
            string newText = tbNew.Text;
            matchingKeywords.ForEach(delegate(MKeyWord k)
            {
                if (cbVisitUrl.Checked)
                {
                    k.VisitUrl = MyTools.AddHttpHeader(k.VisitUrl.Replace(originText, newText));
                }
                if (cbMobileVisitUrl.Checked)
                {
                    k.MobileVisitUrl = MyTools.AddHttpHeader(k.MobileVisitUrl.Replace(originText, newText));
                }
            });
            saveKeyword(matchingKeywords);
        }
        #endregion

        #region 创意Url
        /// <summary>
        /// 替换创意Url
        /// </summary>
        /// <param name="matchingIdeas"></param>
        private void replaceIdeaUrl(List<MIdea> matchingIdeas, HashSet<string> aRepTags, HashSet<string> bRepTags)
        {
            // Each checked URL kind is replaced on its own; a URL kind whose box is unchecked is
            // left alone even if it contains the text.
            string originText = tbOrigin.Text;
            string newText = tbNew.Text;
            matchingIdeas.ForEach(delegate(MIdea i)
            {
                if (cbVisitUrl.Checked)
                {
                    i.VisitUrl = MyTools.AddHttpHeader(i.VisitUrl.Replace(originText, newText));
                }
                if (cbShowUrl.Checked)
                {
                    i.ShowUrl = MyTools.AddHttpHeader(i.ShowUrl.Replace(originText, newText));
                }
                if (cbMobileVisitUrl.Checked)
                {
                    i.MobileVisitUrl = MyTools.AddHttpHeader(i.MobileVisitUrl.Replace(originText, newText));
                }
                if (cbMobileShowUrl.Checked)
                {                    
                    i.MobileShowUrl = MyTools.AddHttpHeader(i.MobileShowUrl.Replace(originText, newText));
                }                
            });
            saveIdea(matchingIdeas, aRepTags, bRepTags);
        }
        #endregion

        #region Extraidea链接
        /// <summary>
        /// 替换创意链接文本
        /// </summary>
        /// <param name="matchingExtraideas"></param>
        private void replaceExtraideaUrl(List<MExtraidea> matchingExtraideas)
        {
            // Only named sub-chain slots are edited, and the picture URL only when PicList[0] has
            // a picture.
            string originText = tbOrigin.Text;
            string newText = tbNew.Text;
            matchingExtraideas.ForEach(delegate(MExtraidea m)
            {
                if (cbSubchain.Checked)
                {
                    if (!string.IsNullOrEmpty(m.SubchainList[0].Name))
                    {
                        m.SubchainList[0].Url = MyTools.AddHttpHeader(m.SubchainList[0].Url.Replace(originText, newText));
                    }
                    if (!string.IsNullOrEmpty(m.SubchainList[1].Name))
                    {
                        m.SubchainList[1].Url = MyTools.AddHttpHeader(m.SubchainList[1].Url.Replace(originText, newText));
                    }
                    if (!string.IsNullOrEmpty(m.SubchainList[2].Name))
                    {
                        m.SubchainList[2].Url = MyTools.AddHttpHeader(m.SubchainList[2].Url.Replace(originText, newText));
                    }
                    if (!string.IsNullOrEmpty(m.SubchainList[3].Name))
                    {
                        m.SubchainList[3].Url = MyTools.AddHttpHeader(m.SubchainList[3].Url.Replace(originText, newText));
                    }
                    if (!string.IsNullOrEmpty(m.SubchainList[4].Name))
                    {
                        m.SubchainList[4].Url = MyTools.AddHttpHeader(m.SubchainList[4].Url.Replace(originText, newText));
                    }
                }
                
                if (cbPic.Checked && !string.IsNullOrEmpty(m.PicList[0].Pic))
                {
                    m.PicList[0].PicUrl = MyTools.AddHttpHeader(m.PicList[0].PicUrl.Replace(originText, newText));
                }
            });
            saveExtraidea(matchingExtraideas);
        }
        #endregion

        #region PCCrownCommonKey
        /// <summary>
        /// The checkbox tests sit inside the per-item conditions, so both lists are always walked,
        /// but only named PC row sub-chains and set pictures with their box checked change.
        /// </summary>
        private void replacePCCrownCommonKeyUrl(List<MCrownCommonKey> matchingPCCrownCommonKeys)
        {
            string originText = tbOrigin.Text;
            string newText = tbNew.Text;
            matchingPCCrownCommonKeys.ForEach(delegate(MCrownCommonKey m)
            {
                m.SubchainList.ForEach(r =>
                {
                    if (!string.IsNullOrEmpty(r.Name) && cbSubchain.Checked && MCrownCommonKeySubchain.IsPCRowSubchain(r.Rank))
                    {
                        r.Url = MyTools.AddHttpHeader(r.Url.Replace(originText, newText));
                    }
                });
                m.PicList.ForEach(r =>
                {
                    if (!string.IsNullOrEmpty(r.Pic) && cbPic.Checked)
                    {
                        r.PicUrl = MyTools.AddHttpHeader(r.PicUrl.Replace(originText, newText));
                    }
                });
            });
            savePCCrownCommonKey(matchingPCCrownCommonKeys);
        }
        #endregion

        #region MobileCrownCommonKey
        /// <summary>
        /// Same as the PC variant, with sub-chains selected by IsMbPageSubchain.
        /// </summary>
        private void replaceMobileCrownCommonKeyUrl(List<MCrownCommonKey> matchingMobileCrownCommonKeys)
        {
            string originText = tbOrigin.Text;
            string newText = tbNew.Text;
            matchingMobileCrownCommonKeys.ForEach(delegate(MCrownCommonKey m)
            {
                m.SubchainList.ForEach(r =>
                {
                    if (!string.IsNullOrEmpty(r.Name) && cbSubchain.Checked && MCrownCommonKeySubchain.IsMbPageSubchain(r.Rank))
                    {
                        r.Url = MyTools.AddHttpHeader(r.Url.Replace(originText, newText));
                    }
                });
                m.PicList.ForEach(r =>
                {
                    if (!string.IsNullOrEmpty(r.Pic) && cbPic.Checked)
                    {
                        r.PicUrl = MyTools.AddHttpHeader(r.PicUrl.Replace(originText, newText));
                    }
                });
            });
            saveMobileCrownCommonKey(matchingMobileCrownCommonKeys);
        }
        #endregion

        #region CrownList
        /// <summary>
        /// Every named sub-chain is edited when its box is checked; used for PC and mobile lists
        /// alike.
        /// </summary>
        private void replaceCrownListUrl(List<MCrownList> matchingCrownLists)
        {
            string originText = tbOrigin.Text;
            string newText = tbNew.Text;
            matchingCrownLists.ForEach(delegate(MCrownList m)
            {
                m.SubchainList.ForEach(r =>
                {
                    if (!string.IsNullOrEmpty(r.Name) && cbSubchain.Checked)
                    {
                        r.Url = MyTools.AddHttpHeader(r.Url.Replace(originText, newText));
                    }
                });
            });
            saveCrownList(matchingCrownLists);
        }
        #endregion

        #region SuperCrownidea
        /// <summary>
        /// The outer test skips the sub-chain walk when none of the three sub-chain boxes is
        /// checked. The inner test keeps ranks in any checked band, so a named sub-chain gets one
        /// Replace even if it falls in two bands.
        /// </summary>
        private void replaceSupercrownideaUrl(List<MSuperCrownidea> matchingSupercrownideas)
        {
            string originText = tbOrigin.Text;
            string newText = tbNew.Text;
            matchingSupercrownideas.ForEach(delegate(MSuperCrownidea m)
            {
                if ((cbSubchain.Checked || cbColumnsUrl.Checked || cbActivityUrl.Checked))
                {
                    m.SubchainList.ForEach(r =>
                    {
                        if (!string.IsNullOrEmpty(r.Name))
                        {
                            if ((cbSubchain.Checked && (int)r.Rank > 0 && (int)r.Rank <= (int)SupercrownideaSubchainRank.Subchain4)
                            || ((cbColumnsUrl.Checked && (int)r.Rank >= (int)SupercrownideaSubchainRank.Row1Column1)
                            || (cbActivityUrl.Checked && (int)r.Rank >= (int)SupercrownideaSubchainRank.Activity1
                            && (int)r.Rank <= (int)SupercrownideaSubchainRank.Activity2)))
                            {
                                r.Url = MyTools.AddHttpHeader(r.Url.Replace(originText, newText));
                            }
                        }
                    });
                }
                
                if (cbPic.Checked && !string.IsNullOrEmpty(m.PicList[0].Pic))
                {
                    m.PicList[0].PicUrl = MyTools.AddHttpHeader(m.PicList[0].PicUrl.Replace(originText, newText));
                }
            });
            saveSupercrownidea(matchingSupercrownideas);
        }

        /// <summary>
        /// Activity sub-chains and activity images change only on Activity-style entries. Pictures
        /// also need a non-empty Pic, and either the activity image box with an Activity-style
        /// entry or the main image box.
        /// </summary>
        private void replaceMobileSupercrownideaUrl(List<MSuperCrownidea> matchingMobileSupercrownideas)
        {
            string originText = tbOrigin.Text;
            string newText = tbNew.Text;
            matchingMobileSupercrownideas.ForEach(delegate(MSuperCrownidea m)
            {
                m.SubchainList.ForEach(r =>
                {
                    if (!string.IsNullOrEmpty(r.Name))
                    {
                        if ((cbSubchain.Checked && MSuperCrownideaSubchain.IsMbSubchain(r.Rank) ||
                            (m.Style == SuperCrownideaStyle.Activity && cbActivitySubchain.Checked && MSuperCrownideaSubchain.IsMbActivitySubchain(r.Rank)) ||
                            (cbActivityDes.Checked && MSuperCrownideaSubchain.IsMbActivityDes(r.Rank))))
                        {
                            r.Url = MyTools.AddHttpHeader(r.Url.Replace(originText, newText));
                        }
                    }
                });
                m.PicList.ForEach(r => 
                {
                    if (!string.IsNullOrEmpty(r.Pic))
                    {
                        if ((m.Style == SuperCrownideaStyle.Activity && cbActivityImg.Checked && r.IsMbActivityImg())
                            || (cbMainImg.Checked && r.IsMbMainImg()))
                        {
                            r.PicUrl = MyTools.AddHttpHeader(r.PicUrl.Replace(originText, newText));
                        }
                    }
                });
            });
            saveMobileSupercrownidea(matchingMobileSupercrownideas);
        }
        #endregion   

        #endregion

        #region 前后缀

        /// <summary>
        /// Inserts preText just after a leading HTTP or HTTPS protocol constant, or at the very
        /// start when neither matches; the HTTP constant is tested first. For example, with
        /// protocol text P, 'P' + 'a.com/x' and preText 'm.' gives 'P' + 'm.a.com/x', while plain
        /// 'a.com/x' gives 'm.a.com/x'.
        /// </summary>
        private string dealwithPreSufText(string preText, string url)
        {
            //获得url的协议部分，含冒号
            string protocol = string.Empty;
            if (url.StartsWith(CpcConstants.HTTP_URL_PROTOCOL))
            {
                protocol = CpcConstants.HTTP_URL_PROTOCOL;
            }
            else if (url.StartsWith(CpcConstants.HTTPS_URL_PROTOCOL))
            {
                protocol = CpcConstants.HTTPS_URL_PROTOCOL;
            }
            return protocol + preText + url.Substring(protocol.Length);//在文本前增加文本
        }
        #region 关键词Url
        /// <summary>
        /// 在关键词Url前后添加文本
        /// </summary>
        /// <param name="matchingKeywords"></param>
        private void preSufKeywordVisitUrl(List<MKeyWord> matchingKeywords)
        {
            string preSufText = tbPreSuf.Text;
            matchingKeywords.ForEach(delegate(MKeyWord k)
            {
                if (cbVisitUrl.Checked)
                {
                    k.VisitUrl = MyTools.AddHttpHeader(radioPre.Checked ? dealwithPreSufText(preSufText, k.VisitUrl) : k.VisitUrl + preSufText);
                }
                if (cbMobileVisitUrl.Checked)
                {
                    k.MobileVisitUrl = MyTools.AddHttpHeader(radioPre.Checked ? dealwithPreSufText(preSufText, k.MobileVisitUrl) : k.MobileVisitUrl + preSufText);
                }
            });
            saveKeyword(matchingKeywords);
            // Emits a trace event carrying the number of keywords in this chunk, after they are
            // saved.
            TraceFramework.TraceUtil.TraceEvent(1002, matchingKeywords.Count);
        }
        #endregion

        #region 创意Url
        /// <summary>
        /// 在创意Url前后添加文本
        /// </summary>
        /// <param name="matchingIdeas"></param>
        private void preSufIdeaUrl(List<MIdea> matchingIdeas, HashSet<string> aRepTags, HashSet<string> bRepTags)
        {
            // Each checked URL kind among the four gets the prefix or suffix independently.
            string preSufText = tbPreSuf.Text;
            matchingIdeas.ForEach(delegate(MIdea i)
            {
                if (cbVisitUrl.Checked)
                {
                    i.VisitUrl = MyTools.AddHttpHeader(radioPre.Checked ? dealwithPreSufText(preSufText, i.VisitUrl) : i.VisitUrl + preSufText);
                }
                if (cbShowUrl.Checked)
                {
                    i.ShowUrl = MyTools.AddHttpHeader(radioPre.Checked ? dealwithPreSufText(preSufText, i.ShowUrl) : i.ShowUrl + preSufText);
                }
                if (cbMobileVisitUrl.Checked)
                {
                    i.MobileVisitUrl = MyTools.AddHttpHeader(radioPre.Checked ? dealwithPreSufText(preSufText, i.MobileVisitUrl) : i.MobileVisitUrl + preSufText);
                }
                if (cbMobileShowUrl.Checked)
                {
                    i.MobileShowUrl = MyTools.AddHttpHeader(radioPre.Checked ? dealwithPreSufText(preSufText, i.MobileShowUrl) : i.MobileShowUrl + preSufText);
                }
            });
            saveIdea(matchingIdeas, aRepTags, bRepTags);
        }
        #endregion

        #region Extraidea链接
        /// <summary>
        /// 在创意链接前后添加文本
        /// </summary>
        /// <param name="matchingExtraideas"></param>
        private void preSufExtraideaUrl(List<MExtraidea> matchingExtraideas)
        {
            // Only named sub-chain slots are edited, and the first picture URL only when that
            // picture is set.
            string preSufText = tbPreSuf.Text;
            matchingExtraideas.ForEach(delegate(MExtraidea m)
            {
                if (cbSubchain.Checked)
                {
                    if (!string.IsNullOrEmpty(m.SubchainList[0].Name))
                    {
                        m.SubchainList[0].Url = MyTools.AddHttpHeader(radioPre.Checked ? dealwithPreSufText(preSufText, m.SubchainList[0].Url) : m.SubchainList[0].Url + preSufText);
                    }
                    if (!string.IsNullOrEmpty(m.SubchainList[1].Name))
                    {
                        m.SubchainList[1].Url = MyTools.AddHttpHeader(radioPre.Checked ? dealwithPreSufText(preSufText, m.SubchainList[1].Url) : m.SubchainList[1].Url + preSufText);
                    }
                    if (!string.IsNullOrEmpty(m.SubchainList[2].Name))
                    {
                        m.SubchainList[2].Url = MyTools.AddHttpHeader(radioPre.Checked ? dealwithPreSufText(preSufText, m.SubchainList[2].Url) : m.SubchainList[2].Url + preSufText);
                    }
                    if (!string.IsNullOrEmpty(m.SubchainList[3].Name))
                    {
                        m.SubchainList[3].Url = MyTools.AddHttpHeader(radioPre.Checked ? dealwithPreSufText(preSufText, m.SubchainList[3].Url) : m.SubchainList[3].Url + preSufText);
                    }
                    if (!string.IsNullOrEmpty(m.SubchainList[4].Name))
                    {
                        m.SubchainList[4].Url = MyTools.AddHttpHeader(radioPre.Checked ? dealwithPreSufText(preSufText, m.SubchainList[4].Url) : m.SubchainList[4].Url + preSufText);
                    }
                }
                
                if (cbPic.Checked && !string.IsNullOrEmpty(m.PicList[0].Pic))
                {
                    m.PicList[0].PicUrl = MyTools.AddHttpHeader(radioPre.Checked ? dealwithPreSufText(preSufText, m.PicList[0].PicUrl) : m.PicList[0].PicUrl + preSufText);
                }
            });
            saveExtraidea(matchingExtraideas);
        }
        #endregion

        #region PCCrownCommonKey
        /// <summary>
        /// The lists are always walked; only named PC row sub-chains and set pictures whose box is
        /// checked are edited.
        /// </summary>
        private void preSufPCCrownCommonKeyUrl(List<MCrownCommonKey> matchingPCCrownCommonKeys)
        {
            string preSufText = tbPreSuf.Text;
            matchingPCCrownCommonKeys.ForEach(delegate(MCrownCommonKey m)
            {
                m.SubchainList.ForEach(r =>
                {
                    if (!string.IsNullOrEmpty(r.Name) && cbSubchain.Checked && MCrownCommonKeySubchain.IsPCRowSubchain(r.Rank))
                    {
                        r.Url = MyTools.AddHttpHeader(radioPre.Checked ? dealwithPreSufText(preSufText, r.Url) : r.Url + preSufText);
                    }
                });
                m.PicList.ForEach(r =>
                {
                    if (!string.IsNullOrEmpty(r.Pic) && cbPic.Checked)
                    {
                        r.PicUrl = MyTools.AddHttpHeader(radioPre.Checked ? dealwithPreSufText(preSufText, r.PicUrl) : r.PicUrl + preSufText);
                    }
                });
            });
            savePCCrownCommonKey(matchingPCCrownCommonKeys);
        }
        #endregion

        #region MobileCrownCommonKey
        /// <summary>
        /// Same as the PC variant, with sub-chains selected by IsMbPageSubchain.
        /// </summary>
        private void preSufMobileCrownCommonKeyUrl(List<MCrownCommonKey> matchingMobileCrownCommonKeys)
        {
            string preSufText = tbPreSuf.Text;
            matchingMobileCrownCommonKeys.ForEach(delegate(MCrownCommonKey m)
            {
                m.SubchainList.ForEach(r =>
                {
                    if (!string.IsNullOrEmpty(r.Name) && cbSubchain.Checked && MCrownCommonKeySubchain.IsMbPageSubchain(r.Rank))
                    {
                        r.Url = MyTools.AddHttpHeader(radioPre.Checked ? dealwithPreSufText(preSufText, r.Url) : r.Url + preSufText);
                    }
                });
                m.PicList.ForEach(r =>
                {
                    if (!string.IsNullOrEmpty(r.Pic) && cbPic.Checked)
                    {
                        r.PicUrl = MyTools.AddHttpHeader(radioPre.Checked ? dealwithPreSufText(preSufText, r.PicUrl) : r.PicUrl + preSufText);
                    }
                });
            });
            saveMobileCrownCommonKey(matchingMobileCrownCommonKeys);
        }
        #endregion

        #region CrownList
        /// <summary>
        /// Every named sub-chain gets the text when its box is checked; used for PC and mobile
        /// lists alike.
        /// </summary>
        private void preSufCrownListUrl(List<MCrownList> matchingCrownLists)
        {
            string preSufText = tbPreSuf.Text;
            matchingCrownLists.ForEach(delegate(MCrownList m)
            {
                m.SubchainList.ForEach(r =>
                {
                    if (!string.IsNullOrEmpty(r.Name) && cbSubchain.Checked)
                    {
                        r.Url = MyTools.AddHttpHeader(radioPre.Checked ? dealwithPreSufText(preSufText, r.Url) : r.Url + preSufText);
                    }
                });
            });
            saveCrownList(matchingCrownLists);
        }
        #endregion

        #region SuperCrownidea
        /// <summary>
        /// The else-if chain gives a named sub-chain the text at most once, from the first band it
        /// matches in the order sub-chain, activity, columns, so one URL never gets the text twice.
        /// </summary>
        private void preSufSupercrownideaUrl(List<MSuperCrownidea> matchingSupercrownideas)
        {
            string preSufText = tbPreSuf.Text;
            matchingSupercrownideas.ForEach(delegate(MSuperCrownidea m)
            {
                m.SubchainList.ForEach(r =>
                {
                    if (!string.IsNullOrEmpty(r.Name))
                    {
                        if (cbSubchain.Checked && (int)r.Rank > 0 && (int)r.Rank <= (int)SupercrownideaSubchainRank.Subchain4)
                        {
                            r.Url = MyTools.AddHttpHeader(radioPre.Checked ? dealwithPreSufText(preSufText, r.Url) : r.Url + preSufText);
                        }
                        else if (cbActivityUrl.Checked && (int)r.Rank >= (int)SupercrownideaSubchainRank.Activity1 && (int)r.Rank <= (int)SupercrownideaSubchainRank.Activity2)
                        {
                            r.Url = MyTools.AddHttpHeader(radioPre.Checked ? dealwithPreSufText(preSufText, r.Url) : r.Url + preSufText);
                        }
                        else if (cbColumnsUrl.Checked && (int)r.Rank >= (int)SupercrownideaSubchainRank.Row1Column1)
                        {
                            r.Url = MyTools.AddHttpHeader(radioPre.Checked ? dealwithPreSufText(preSufText, r.Url) : r.Url + preSufText);
                        }
                    }
                });
                if (cbPic.Checked && !string.IsNullOrEmpty(m.PicList[0].Pic))
                {
                    m.PicList[0].PicUrl = MyTools.AddHttpHeader(radioPre.Checked ? dealwithPreSufText(preSufText, m.PicList[0].PicUrl) : m.PicList[0].PicUrl + preSufText);
                }
            });
            saveSupercrownidea(matchingSupercrownideas);
        }

        /// <summary>
        /// Same at-most-once chain for mobile kinds. Only activity sub-chains and activity images
        /// require an Activity-style entry, and pictures also need a non-empty Pic.
        /// </summary>
        private void preSufMobileSupercrownideaUrl(List<MSuperCrownidea> matchingMobileSupercrownideas)
        {
            string preSufText = tbPreSuf.Text;
            matchingMobileSupercrownideas.ForEach(delegate(MSuperCrownidea m)
            {
                m.SubchainList.ForEach(r =>
                {
                    if (!string.IsNullOrEmpty(r.Name))
                    {
                        if (cbSubchain.Checked && MSuperCrownideaSubchain.IsMbSubchain(r.Rank))//mobile (subchain1,subchain2)
                        {
                            r.Url = MyTools.AddHttpHeader(radioPre.Checked ? dealwithPreSufText(preSufText, r.Url) : r.Url + preSufText);
                        }
                        else if (m.Style == SuperCrownideaStyle.Activity && cbActivitySubchain.Checked && MSuperCrownideaSubchain.IsMbActivitySubchain(r.Rank))//mobile activity (subchain1,subchain2)
                        {
                            r.Url = MyTools.AddHttpHeader(radioPre.Checked ? dealwithPreSufText(preSufText, r.Url) : r.Url + preSufText);
                        }
                        else if (cbActivityDes.Checked && MSuperCrownideaSubchain.IsMbActivityDes(r.Rank))
                        {
                            r.Url = MyTools.AddHttpHeader(radioPre.Checked ? dealwithPreSufText(preSufText, r.Url) : r.Url + preSufText);
                        }
                    }
                });
                m.PicList.ForEach(r =>
                {
                    if (!string.IsNullOrEmpty(r.Pic))
                    {
                        if ((m.Style == SuperCrownideaStyle.Activity && cbActivityImg.Checked && r.IsMbActivityImg())
                            || (cbMainImg.Checked && r.IsMbMainImg()))
                        {
                            r.PicUrl = MyTools.AddHttpHeader(radioPre.Checked ? dealwithPreSufText(preSufText, r.PicUrl) : r.PicUrl + preSufText);
                        }
                    }
                });
            });
            saveMobileSupercrownidea(matchingMobileSupercrownideas);
        }
        #endregion

        #endregion

        #region 删除参数

        #region 关键词Url
        /// <summary>
        /// 删除关键词URL中的参数
        /// </summary>
        /// <param name="matchingKeywords"></param>
        private void deleteParamKeywordVisitUrl(List<MKeyWord> matchingKeywords)
        {
            // Counts the keywords whose checked URLs hold the name; showConfirm needs a count
            // above 0 and a Yes before anything is touched. Each checked URL is then rebuilt
            // without the parameter even if it did not contain it, and the whole chunk is saved.
            string deleteParamName = tbDeleteParam.Text;
            int c = keywordContainParamNameCount(matchingKeywords, deleteParamName);
            if (!showConfirm(c))
            {
                return;
            }
            matchingKeywords.ForEach(delegate(MKeyWord k)
            {
                if (cbVisitUrl.Checked)
                {
                    k.VisitUrl = MyTools.AddHttpHeader(deleteParam(k.VisitUrl, deleteParamName));
                }
                if (cbMobileVisitUrl.Checked)
                {
                    k.MobileVisitUrl = MyTools.AddHttpHeader(deleteParam(k.MobileVisitUrl, deleteParamName));
                }
            });
            saveKeyword(matchingKeywords);
        }
        #endregion

        #region 创意Url
        /// <summary>
        /// 删除创意URL中的参数
        /// </summary>
        /// <param name="matchingIdeas"></param>
        private void deleteParamIdeaUrl(List<MIdea> matchingIdeas, HashSet<string> aRepTags, HashSet<string> bRepTags)
        {
            // Same confirm-then-rebuild flow across the four idea URL kinds, each behind its own
            // box.
            string deleteParamName = tbDeleteParam.Text;
            int c = ideaContainParamNameCount(matchingIdeas, deleteParamName);
            if (!showConfirm(c))
            {
                return;
            }
            matchingIdeas.ForEach(delegate(MIdea i)
            {
                if (cbVisitUrl.Checked)
                {
                    i.VisitUrl = MyTools.AddHttpHeader(deleteParam(i.VisitUrl, deleteParamName));
                }
                if (cbShowUrl.Checked)
                {
                    i.ShowUrl = MyTools.AddHttpHeader(deleteParam(i.ShowUrl, deleteParamName));
                }
                if (cbMobileVisitUrl.Checked)
                {
                    i.MobileVisitUrl = MyTools.AddHttpHeader(deleteParam(i.MobileVisitUrl, deleteParamName));
                }
                if (cbMobileShowUrl.Checked)
                {
                    i.MobileShowUrl = MyTools.AddHttpHeader(deleteParam(i.MobileShowUrl, deleteParamName));
                }
                
            });
            saveIdea(matchingIdeas, aRepTags, bRepTags);
        }
        #endregion

        #region Extraidea链接
        /// <summary>
        /// 删除创意链接中的参数
        /// </summary>
        /// <param name="matchingExtraideas"></param>
        private void deleteParamExtraideaUrl(List<MExtraidea> matchingExtraideas)
        {
            // Count and edit both cover the five named sub-chain slots and the first set picture,
            // each behind its box.
            string deleteParamName = tbDeleteParam.Text;
            int c = extraideaContainParamNameCount(matchingExtraideas, deleteParamName);
            if (!showConfirm(c))
            {
                return;
            }
            matchingExtraideas.ForEach(delegate(MExtraidea m)
            {
                if (cbSubchain.Checked)
                {
                    if (!string.IsNullOrEmpty(m.SubchainList[0].Name))
                    {
                        m.SubchainList[0].Url = MyTools.AddHttpHeader(deleteParam(m.SubchainList[0].Url, deleteParamName));
                    }
                    if (!string.IsNullOrEmpty(m.SubchainList[1].Name))
                    {
                        m.SubchainList[1].Url = MyTools.AddHttpHeader(deleteParam(m.SubchainList[1].Url, deleteParamName));
                    }
                    if (!string.IsNullOrEmpty(m.SubchainList[2].Name))
                    {
                        m.SubchainList[2].Url = MyTools.AddHttpHeader(deleteParam(m.SubchainList[2].Url, deleteParamName));
                    }
                    if (!string.IsNullOrEmpty(m.SubchainList[3].Name))
                    {
                        m.SubchainList[3].Url = MyTools.AddHttpHeader(deleteParam(m.SubchainList[3].Url, deleteParamName));
                    }
                    if (!string.IsNullOrEmpty(m.SubchainList[4].Name))
                    {
                        m.SubchainList[4].Url = MyTools.AddHttpHeader(deleteParam(m.SubchainList[4].Url, deleteParamName));
                    }
                }
                
                if (cbPic.Checked && !string.IsNullOrEmpty(m.PicList[0].Pic))
                {
                    m.PicList[0].PicUrl = MyTools.AddHttpHeader(deleteParam(m.PicList[0].PicUrl, deleteParamName));
                }
            });
            saveExtraidea(matchingExtraideas);
        }
        #endregion

        #region PCCrownCommonKey
        /// <summary>
        /// Named PC row sub-chains are rebuilt behind the sub-chain box. With the picture box
        /// checked, every picture entry is rebuilt, whether or not its Pic is set.
        /// </summary>
        private void deleteParamPCCrownCommonKeyUrl(List<MCrownCommonKey> matchingPCCrownCommonKeys)
        {
            string deleteParamName = tbDeleteParam.Text;
            int c = pcCrownCommonKeyContainParamNameCount(matchingPCCrownCommonKeys, deleteParamName);
            if (!showConfirm(c))
            {
                return;
            }
            matchingPCCrownCommonKeys.ForEach(delegate(MCrownCommonKey m)
            {
                m.SubchainList.ForEach(r =>
                {
                    if (!string.IsNullOrEmpty(r.Name) && cbSubchain.Checked && MCrownCommonKeySubchain.IsPCRowSubchain(r.Rank))
                    {
                        r.Url = MyTools.AddHttpHeader(deleteParam(r.Url, deleteParamName));
                    }
                });
                if (cbPic.Checked)
                {
                    m.PicList.ForEach(r =>
                    {
                        if (cbPic.Checked)
                        {
                            r.PicUrl = MyTools.AddHttpHeader(deleteParam(r.PicUrl, deleteParamName));
                        }
                    });
                }
                
            });
            savePCCrownCommonKey(matchingPCCrownCommonKeys);
        }
        #endregion

        #region MobileCrownCommonKey
        /// <summary>
        /// Mobile variant: sub-chains are selected by IsMbPageSubchain, and with the picture box
        /// checked every picture entry is rebuilt.
        /// </summary>
        private void deleteParamMobileCrownCommonKeyUrl(List<MCrownCommonKey> matchingMobileCrownCommonKeys)
        {
            string deleteParamName = tbDeleteParam.Text;
            int c = mobileCrownCommonKeyContainParamNameCount(matchingMobileCrownCommonKeys, deleteParamName);
            if (!showConfirm(c))
            {
                return;
            }
            matchingMobileCrownCommonKeys.ForEach(delegate(MCrownCommonKey m)
            {
                m.SubchainList.ForEach(r =>
                {
                    if (!string.IsNullOrEmpty(r.Name) && cbSubchain.Checked && MCrownCommonKeySubchain.IsMbPageSubchain(r.Rank))
                    {
                        r.Url = MyTools.AddHttpHeader(deleteParam(r.Url, deleteParamName));
                    }
                });
                if (cbPic.Checked)
                {
                    m.PicList.ForEach(r =>
                    {
                        if (cbPic.Checked)
                        {
                            r.PicUrl = MyTools.AddHttpHeader(deleteParam(r.PicUrl, deleteParamName));
                        }
                    });
                }
            });
            saveMobileCrownCommonKey(matchingMobileCrownCommonKeys);
        }
        #endregion

        #region CrownList
        /// <summary>
        /// After confirmation, every named sub-chain is rebuilt when its box is checked.
        /// </summary>
        private void deleteParamCrownListUrl(List<MCrownList> matchingCrownLists)
        {
            string deleteParamName = tbDeleteParam.Text;
            int c = crownListContainParamNameCount(matchingCrownLists, deleteParamName);
            if (!showConfirm(c))
            {
                return;
            }
            matchingCrownLists.ForEach(delegate(MCrownList m)
            {
                m.SubchainList.ForEach(r =>
                {
                    if (!string.IsNullOrEmpty(r.Name) && cbSubchain.Checked)
                    {
                        r.Url = MyTools.AddHttpHeader(deleteParam(r.Url, deleteParamName));
                    }
                });
            });
            saveCrownList(matchingCrownLists);
        }
        #endregion

        #region SuperCrownidea
        /// <summary>
        /// Named sub-chains in any checked band are rebuilt once each. The bands are ranks above 0
        /// through Subchain4, Activity1 through Activity2, and Row1Column1 upward. The first
        /// picture is rebuilt only when it is set.
        /// </summary>
        private void deleteParamSupercrownideaUrl(List<MSuperCrownidea> matchingSupercrownideas)
        {
            string deleteParamName = tbDeleteParam.Text;
            int c = supercrownideaContainParamNameCount(matchingSupercrownideas, deleteParamName);
            if (!showConfirm(c))
            {
                return;
            }
            matchingSupercrownideas.ForEach(delegate(MSuperCrownidea m)
            {
                m.SubchainList.ForEach(r =>
                {
                    if (!string.IsNullOrEmpty(r.Name))
                    {
                        if (cbSubchain.Checked && (int)r.Rank <= (int)SupercrownideaSubchainRank.Subchain4 && (int)r.Rank > 0
                            || (cbActivityUrl.Checked && (int)r.Rank <= (int)SupercrownideaSubchainRank.Activity2 && (int)r.Rank >= (int)SupercrownideaSubchainRank.Activity1)
                            || (cbColumnsUrl.Checked && (int)r.Rank >= (int)SupercrownideaSubchainRank.Row1Column1))
                        {
                            r.Url = MyTools.AddHttpHeader(deleteParam(r.Url, deleteParamName));
                        }
                    }
                });
                if (cbPic.Checked && !string.IsNullOrEmpty(m.PicList[0].Pic))
                {
                    m.PicList[0].PicUrl = MyTools.AddHttpHeader(deleteParam(m.PicList[0].PicUrl, deleteParamName));
                }
            });
            saveSupercrownidea(matchingSupercrownideas);
        }

        /// <summary>
        /// Named sub-chains of the three mobile kinds are rebuilt behind their boxes. Activity
        /// sub-chains are included regardless of the entry's Style.
        /// </summary>
        private void deleteParamMobileSupercrownideaUrl(List<MSuperCrownidea> matchingMobileSupercrownideas)
        {
            string deleteParamName = tbDeleteParam.Text;
            int c = mobileSupercrownideaContainParamNameCount(matchingMobileSupercrownideas, deleteParamName);
            if (!showConfirm(c))
            {
                return;
            }
            matchingMobileSupercrownideas.ForEach(delegate(MSuperCrownidea m)
            {
                m.SubchainList.ForEach(r =>
                {
                    if (!string.IsNullOrEmpty(r.Name))
                    {
                        if (cbSubchain.Checked && MSuperCrownideaSubchain.IsMbSubchain(r.Rank) ||
                            (cbActivitySubchain.Checked && MSuperCrownideaSubchain.IsMbActivitySubchain(r.Rank)) ||
                            (cbActivityDes.Checked && MSuperCrownideaSubchain.IsMbActivityDes(r.Rank)))
                        {
                            r.Url = MyTools.AddHttpHeader(deleteParam(r.Url, deleteParamName));
                        }
                    }
                });
                // Picture URLs change for the image kinds whose own boxes are checked (cbPic is not shown for this type).
                m.PicList.ForEach(r =>
                {
                    if ((cbActivityImg.Checked && r.IsMbActivityImg()) || (cbMainImg.Checked && r.IsMbMainImg()))
                    {
                        r.PicUrl = MyTools.AddHttpHeader(deleteParam(r.PicUrl, deleteParamName));
                    }
                });
            });
            saveMobileSupercrownidea(matchingMobileSupercrownideas);
        }
        #endregion

        #endregion

        #region 清空Url

        #region 关键词Url
        /// <summary>
        /// 删除关键词URL
        /// </summary>
        /// <param name="matchingKeywords"></param>
        private void deleteAllKeywordVisitUrl(List<MKeyWord> matchingKeywords)
        {
            // Empties the checked fields with no confirmation and no content test.
            matchingKeywords.ForEach(delegate(MKeyWord k)
            {
                if (cbVisitUrl.Checked)
                {
                    k.VisitUrl = string.Empty;
                }
                if (cbMobileVisitUrl.Checked)
                {
                    k.MobileVisitUrl = string.Empty;
                }
            });
            saveKeyword(matchingKeywords);
        }
        #endregion

        #region 创意URL
        /// <summary>
        /// 删除选定创意的URL
        /// </summary>
        /// <param name="matchingIdeas"></param>
        private void deleteAllIdeaUrl(List<MIdea> matchingIdeas, HashSet<string> aRepTags, HashSet<string> bRepTags)
        {
            // Each of the four idea URL kinds is emptied when its box is checked.
            matchingIdeas.ForEach(delegate(MIdea i)
            {
                if (cbVisitUrl.Checked)
                {
                    i.VisitUrl = string.Empty;
                }
                if (cbShowUrl.Checked)
                {
                    i.ShowUrl = string.Empty;
                }
                if (cbMobileShowUrl.Checked)
                {
                    i.MobileShowUrl = string.Empty;
                }
                if (cbMobileVisitUrl.Checked)
                {
                    i.MobileVisitUrl = string.Empty;
                }
            });
            saveIdea(matchingIdeas, aRepTags, bRepTags);
        }
        #endregion

        #region Extraidea链接
        /// <summary>
        /// 删除所有选定创意链接并保存
        /// </summary>
        /// <param name="matchingExtraideas"></param>
        private void deleteAllExtraideaUrl(List<MExtraidea> matchingExtraideas)
        {
            // With the sub-chain box checked, all five sub-chain URLs are emptied whether named or
            // not, and the first picture URL is emptied whether or not a picture is set.
            matchingExtraideas.ForEach(delegate(MExtraidea m)
            {
                if (cbSubchain.Checked)
                {
                    m.SubchainList[0].Url = m.SubchainList[1].Url = m.SubchainList[2].Url = m.SubchainList[3].Url = m.SubchainList[4].Url = string.Empty;
                }
                
                if (cbPic.Checked)
                {
                    m.PicList[0].PicUrl = string.Empty;
                }
            });
            saveExtraidea(matchingExtraideas);
        }
        #endregion

        #region PCCrownCommonKey
        /// <summary>
        /// Only PC row sub-chains are emptied, but with the picture box checked every picture URL
        /// is emptied.
        /// </summary>
        private void deleteAllPCCrownCommonKeyUrl(List<MCrownCommonKey> matchingPCCrownCommonKeys)
        {
            matchingPCCrownCommonKeys.ForEach(delegate(MCrownCommonKey m)
            {
                m.SubchainList.ForEach(r =>
                {
                    if (cbSubchain.Checked && MCrownCommonKeySubchain.IsPCRowSubchain(r.Rank))
                    {
                        r.Url = string.Empty;
                    }
                });
                m.PicList.ForEach(r =>
                {
                    if (cbPic.Checked)
                    {
                        r.PicUrl = string.Empty;
                    }
                });
            });
            savePCCrownCommonKey(matchingPCCrownCommonKeys);
        }
        #endregion

        #region MobileCrownCommonKey
        /// <summary>
        /// Mobile variant: sub-chains are selected by IsMbPageSubchain, and every picture URL is
        /// emptied behind the picture box.
        /// </summary>
        private void deleteAllMobileCrownCommonKeyUrl(List<MCrownCommonKey> matchingMobileCrownCommonKeys)
        {
            matchingMobileCrownCommonKeys.ForEach(delegate(MCrownCommonKey m)
            {
                m.SubchainList.ForEach(r =>
                {
                    if (cbSubchain.Checked && MCrownCommonKeySubchain.IsMbPageSubchain(r.Rank))
                    {
                        r.Url = string.Empty;
                    }
                });
                m.PicList.ForEach(r =>
                {
                    if (cbPic.Checked)
                    {
                        r.PicUrl = string.Empty;
                    }
                });
            });
            saveMobileCrownCommonKey(matchingMobileCrownCommonKeys);
        }
        #endregion

        #region CrownList
        /// <summary>
        /// With the sub-chain box checked, every sub-chain URL is emptied, named or not.
        /// </summary>
        private void deleteAllCrownListUrl(List<MCrownList> matchingCrownLists)
        {
            matchingCrownLists.ForEach(delegate(MCrownList m)
            {
                m.SubchainList.ForEach(r =>
                {
                    if (cbSubchain.Checked)
                    {
                        r.Url = string.Empty;
                    }
                });
            });
            saveCrownList(matchingCrownLists);
        }
        #endregion

        #region SuperCrownidea
        /// <summary>
        /// Sub-chains in any checked band are emptied, named or not. The picture box empties only
        /// the first picture URL.
        /// </summary>
        private void deleteAllSupercrownideaUrl(List<MSuperCrownidea> matchingSupercrownideas)
        {
            matchingSupercrownideas.ForEach(delegate(MSuperCrownidea m)
            {
                m.SubchainList.ForEach(r =>
                {
                    if (cbSubchain.Checked && (int)r.Rank <= (int)SupercrownideaSubchainRank.Subchain4 && (int)r.Rank > 0
                        || (cbActivityUrl.Checked && (int)r.Rank <= (int)SupercrownideaSubchainRank.Activity2 && (int)r.Rank >= (int)SupercrownideaSubchainRank.Activity1)
                        || (cbColumnsUrl.Checked && (int)r.Rank >= (int)SupercrownideaSubchainRank.Row1Column1))
                    {
                        r.Url = string.Empty;
                    }
                });
                if (cbPic.Checked)
                {
                    m.PicList[0].PicUrl = string.Empty;
                }
            });
            saveSupercrownidea(matchingSupercrownideas);
        }

        /// <summary>
        /// Sub-chains are emptied by kind and box alone, with no Name or Style test. Pictures are
        /// emptied by activity or main image kind and box.
        /// </summary>
        private void deleteAllMobileSupercrownideaUrl(List<MSuperCrownidea> matchingMobileSupercrownideas)
        {
            matchingMobileSupercrownideas.ForEach(delegate(MSuperCrownidea m)
            {
                m.SubchainList.ForEach(r =>
                {
                    if (cbSubchain.Checked && MSuperCrownideaSubchain.IsMbSubchain(r.Rank) ||
                        (cbActivitySubchain.Checked && MSuperCrownideaSubchain.IsMbActivitySubchain(r.Rank)) ||
                        (cbActivityDes.Checked && MSuperCrownideaSubchain.IsMbActivityDes(r.Rank)))
                    {
                        r.Url = string.Empty;
                    }
                });
                m.PicList.ForEach(r =>
                {
                    if (cbActivityImg.Checked && r.IsMbActivityImg() || cbMainImg.Checked && r.IsMbMainImg())
                    {
                        r.PicUrl = string.Empty;
                    }
                });
            });
            saveMobileSupercrownidea(matchingMobileSupercrownideas);
        }
        #endregion

        #endregion

        #region 保存
        /// <summary>
        /// 保存关键词
        /// </summary>
        /// <param name="matchingKeywords"></param>
        private void saveKeyword(List<MKeyWord> matchingKeywords)
        {
            // Rows not in the WaitOnLine state get per-column tags by comparing each field with
            // its backup: equal gives Normal and different gives Modify. For example, a URL
            // changed and later restored to its backup text ends up Normal. WaitOnLine rows skip
            // this step, and GetTag and Validate then run for every row.
            foreach (var k in matchingKeywords)
            {
                if (MelrorixEnum.OnlineType.WaitOnLine != k.Tag)
                {
                    if (k.VisitUrlBackup == k.VisitUrl)
                    {
                        k.VisitUrlTag = MelrorixEnum.ColumnState.Normal;
                    }
                    else
                    {
                        k.VisitUrlTag = MelrorixEnum.ColumnState.Modify;
                    }
                    if (k.MobileVisitUrlBackup == k.MobileVisitUrl)
                    {
                        k.MobileVisitUrlTag = MelrorixEnum.ColumnState.Normal;
                    }
                    else
                    {
                        k.MobileVisitUrlTag = MelrorixEnum.ColumnState.Modify;
                    }
                }
                RENNOTIA.Bll.ModelService.KeywordValue.GetTag(k);
                // Revalidated after every operation, deleting a parameter and clearing too.
                k.LocalState = RENNOTIA.Bll.ModelService.KeywordValue.Validate(k, BAccount.CurrentAccount.domains);
                // The keyword's BindingDataKey entry is removed under that dictionary's lock, only
                // when the dictionary exists, and before the database writes below.
                if (BKeyWord.BindingDataKey != null)
                {
                    lock (BKeyWord.BindingDataKey)
                    {
                        BKeyWord.BindingDataKey.Remove(k.KeyWorduuid);
                    }
                }
            }
            // Two writes for the whole chunk: UpdateUrl, then UpdateMobileVisitUrl.
            BKeyWord.UpdateUrl(aDbkey, matchingKeywords);
            BKeyWord.UpdateMobileVisitUrl(aDbkey, matchingKeywords);
        }

        /// <summary>
        /// 保存创意
        /// </summary>
        /// <param name="matchingIdeas"></param>
        /// <param name="aRepTags"></param>
        /// <param name="bRepTags"></param>
        private void saveIdea(List<MIdea> matchingIdeas, HashSet<string> aRepTags, HashSet<string> bRepTags)
        {
            var account = BAccount.GetAccountByAccountId(aDbkey, BUser.CurrentUser.AccountID);
            foreach (var i in matchingIdeas)
            {
                // Same backup comparison as for keywords, over the four idea URL kinds, skipped
                // for WaitOnLine rows.
                if (MelrorixEnum.OnlineType.WaitOnLine != i.Tag)
                {
                    if (i.VisitUrl == i.VisitUrlBackup)
                    {
                        i.VisitUrlTag = MelrorixEnum.ColumnState.Normal;
                    }
                    else
                    {
                        i.VisitUrlTag = MelrorixEnum.ColumnState.Modify;
                    }
                    if (i.ShowUrl == i.ShowUrlBackup)
                    {
                        i.ShowUrlTag = MelrorixEnum.ColumnState.Normal;
                    }
                    else
                    {
                        i.ShowUrlTag = MelrorixEnum.ColumnState.Modify;
                    }
                    if (i.MobileVisitUrl == i.MobileVisitUrlBackup)
                    {
                        i.MobileVisitUrlTag = MelrorixEnum.ColumnState.Normal;
                    }
                    else
                    {
                        i.MobileVisitUrlTag = MelrorixEnum.ColumnState.Modify;
                    }
                    if (i.MobileShowUrl == i.MobileShowUrlBackup)
                    {
                        i.MobileShowUrlTag = MelrorixEnum.ColumnState.Normal;
                    }
                    else
                    {
                        i.MobileShowUrlTag = MelrorixEnum.ColumnState.Modify;
                    }
                }
                // The old repeat tag goes into aRepTags before it is recomputed, and the new one
                // into bRepTags. The tag is built from group, title, both descriptions, ShowUrl
                // and VisitUrl, so an edit of mobile URLs alone puts the same tag in both sets.
                aRepTags.Add(i.RepeatTag.ToString());
                i.RepeatTag = RENNOTIA.Bll.ModelService.IdeaValue.GetIdeaRepeatTag(i.Groupuuid, i.Title, i.Description1, i.Description2, i.ShowUrl, i.VisitUrl);
                bRepTags.Add(i.RepeatTag.ToString());


                RENNOTIA.Bll.ModelService.IdeaValue.GetTag(i);
                i.LocalState = MelrorixEnum.ErrorCode.Normal;
                i.LocalState = RENNOTIA.Bll.ModelService.IdeaValue.Validate(i, BAccount.CurrentAccount.domains);
            }

            // Ideas are written with BIdea.UpdateUrl. No bindingDataKey entries are removed here;
            // btnCommit_Click removes idea entries by repeat tag after all chunks.
            BIdea.UpdateUrl(aDbkey, matchingIdeas);
        }

        /// <summary>
        /// 保存链接
        /// </summary>
        /// <param name="matchingExtraideas"></param>
        private void saveExtraidea(List<MExtraidea> matchingExtraideas)
        {
            var account = BAccount.GetAccountByAccountId(aDbkey, BUser.CurrentUser.AccountID);
            var groupuuids = new HashSet<string>();
            foreach (var e in matchingExtraideas)
            {
                // Tags the five sub-chain slots and the first picture against their backups. This
                // relies on the same five-plus-one layout the extra idea edit methods index into.
                if (MelrorixEnum.OnlineType.WaitOnLine != e.Tag)
                {
                    if (e.SubchainList[0].Url == e.SubchainList[0].UrlBackup)
                    {
                        e.SubchainList[0].UrlTag = MelrorixEnum.ColumnState.Normal;
                    }
                    else
                    {
                        e.SubchainList[0].UrlTag = MelrorixEnum.ColumnState.Modify;
                    }
                    if (e.SubchainList[1].Url == e.SubchainList[1].UrlBackup)
                    {
                        e.SubchainList[1].UrlTag = MelrorixEnum.ColumnState.Normal;
                    }
                    else
                    {
                        e.SubchainList[1].UrlTag = MelrorixEnum.ColumnState.Modify;
                    }
                    if (e.SubchainList[2].Url == e.SubchainList[2].UrlBackup)
                    {
                        e.SubchainList[2].UrlTag = MelrorixEnum.ColumnState.Normal;
                    }
                    else
                    {
                        e.SubchainList[2].UrlTag = MelrorixEnum.ColumnState.Modify;
                    }
                    if (e.SubchainList[3].Url == e.SubchainList[3].UrlBackup)
                    {
                        e.SubchainList[3].UrlTag = MelrorixEnum.ColumnState.Normal;
                    }
                    else
                    {
                        e.SubchainList[3].UrlTag = MelrorixEnum.ColumnState.Modify;
                    }
                    if (e.SubchainList[4].Url == e.SubchainList[4].UrlBackup)
                    {
                        e.SubchainList[4].UrlTag = MelrorixEnum.ColumnState.Normal;
                    }
                    else
                    {
                        e.SubchainList[4].UrlTag = MelrorixEnum.ColumnState.Modify;
                    }
                    if (e.PicList[0].PicUrl == e.PicList[0].PicUrlBackup)
                    {
                        e.PicList[0].PicUrlTag = MelrorixEnum.ColumnState.Normal;
                    }
                    else
                    {
                        e.PicList[0].PicUrlTag = MelrorixEnum.ColumnState.Modify;
                    }
                }
                // GetTag and Validate run for every row, WaitOnLine or not, and Validate checks
                // against the current account's domains.
                ModelService.ExtraideaValue.GetTag(e);
                e.LocalState = ModelService.ExtraideaValue.Validate(e, BAccount.CurrentAccount.domains);
                if (!groupuuids.Contains(e.Groupuuid))
                {
                    groupuuids.Add(e.Groupuuid);
                }
            }
            // Writes the chunk, then removes the saved extra ideas' bindingDataKey entries under
            // that dictionary's lock; ContainsKey guards each removal.
            BExtraidea.Update(aDbkey, matchingExtraideas);
            lock (BExtraidea.bindingDataKey)
            {
                foreach (var e in matchingExtraideas)
                {
                    if (BExtraidea.bindingDataKey.ContainsKey(e.Extraideauuid))
                    {
                        BExtraidea.bindingDataKey.Remove(e.Extraideauuid);
                    }
                }
            }
        }

        /// <summary>
        /// 保存PCCrownCommonKey
        /// </summary>
        /// <param name="matchingPCCrownCommonKey"></param>
        private void savePCCrownCommonKey(List<MCrownCommonKey> matchingPCCrownCommonKey)
        {
            var account = BAccount.GetAccountByAccountId(aDbkey, BUser.CurrentUser.AccountID);
            var groupuuids = new HashSet<string>();
            foreach (var e in matchingPCCrownCommonKey)
            {
                // Only PC row sub-chains are tagged against their backups, while every picture
                // entry is tagged.
                if (MelrorixEnum.OnlineType.WaitOnLine != e.Tag)
                {
                    e.SubchainList.ForEach(r =>
                    {
                        if (MCrownCommonKeySubchain.IsPCRowSubchain(r.Rank))
                        {
                            if (r.Url == r.UrlBackup)
                            {
                                r.UrlTag = MelrorixEnum.ColumnState.Normal;
                            }
                            else
                            {
                                r.UrlTag = MelrorixEnum.ColumnState.Modify;
                            }
                        }
                    });
                    e.PicList.ForEach(r =>
                    {
                        if (r.PicUrl == r.PicUrlBackup)
                        {
                            r.PicUrlTag = MelrorixEnum.ColumnState.Normal;
                        }
                        else
                        {
                            r.PicUrlTag = MelrorixEnum.ColumnState.Modify;
                        }
                    });
                }

                ModelService.CrownCommonKeyValue.GetTag(e);
                e.LocalState = ModelService.CrownCommonKeyValue.Validate(e, BAccount.CurrentAccount.domains);
                if (!groupuuids.Contains(e.Groupuuid))
                {
                    groupuuids.Add(e.Groupuuid);
                }
            }
            // Writes the chunk, then removes the bindingDataKey entries under its lock.
            BCrownCommonKey.Update(aDbkey, matchingPCCrownCommonKey);
            lock (BCrownCommonKey.bindingDataKey)
            {
                foreach (var e in matchingPCCrownCommonKey)
                {
                    if (BCrownCommonKey.bindingDataKey.ContainsKey(e.Extraideauuid))
                    {
                        BCrownCommonKey.bindingDataKey.Remove(e.Extraideauuid);
                    }
                }
            }
            // Control.Invoke runs the PC common keyword grid refresh on the thread that owns this
            // form's handle and waits for it. This is the only save method that refreshes a grid
            // itself.
            this.Invoke(new MyDelegate(() =>
            {
                MyApplication.C_PCCrownCommonKey.myDGV_PCCommonKeywords.Refresh();
            }));
        }

        /// <summary>
        /// 保存MobileCrownCommonKey
        /// </summary>
        /// <param name="matchingMobileCrownCommonKey"></param>
        private void saveMobileCrownCommonKey(List<MCrownCommonKey> matchingMobileCrownCommonKey)
        {
            var account = BAccount.GetAccountByAccountId(aDbkey, BUser.CurrentUser.AccountID);
            var groupuuids = new HashSet<string>();
            foreach (var e in matchingMobileCrownCommonKey)
            {
                // Only sub-chains that IsMbPageSubchain accepts are tagged, and every picture
                // entry is tagged.
                if (MelrorixEnum.OnlineType.WaitOnLine != e.Tag)
                {
                    e.SubchainList.ForEach(r =>
                    {
                        if (MCrownCommonKeySubchain.IsMbPageSubchain(r.Rank))
                        {
                            if (r.Url == r.UrlBackup)
                            {
                                r.UrlTag = MelrorixEnum.ColumnState.Normal;
                            }
                            else
                            {
                                r.UrlTag = MelrorixEnum.ColumnState.Modify;
                            }
                        }
                    });
                    e.PicList.ForEach(r =>
                    {
                        if (r.PicUrl == r.PicUrlBackup)
                        {
                            r.PicUrlTag = MelrorixEnum.ColumnState.Normal;
                        }
                        else
                        {
                            r.PicUrlTag = MelrorixEnum.ColumnState.Modify;
                        }
                    });
                }
                ModelService.MobileCrownCommonKeyValue.GetTag(e);
                e.LocalState = ModelService.MobileCrownCommonKeyValue.Validate(e, BAccount.CurrentAccount.domains);
                if (!groupuuids.Contains(e.Groupuuid))
                {
                    groupuuids.Add(e.Groupuuid);
                }
            }
            // Writes the chunk through BMobileCrownCommonKey, then removes its bindingDataKey
            // entries under that dictionary's lock.
            BMobileCrownCommonKey.Update(aDbkey, matchingMobileCrownCommonKey);
            lock (BMobileCrownCommonKey.bindingDataKey)
            {
                foreach (var e in matchingMobileCrownCommonKey)
                {
                    if (BMobileCrownCommonKey.bindingDataKey.ContainsKey(e.Extraideauuid))
                    {
                        BMobileCrownCommonKey.bindingDataKey.Remove(e.Extraideauuid);
                    }
                }
            }
        }

        /// <summary>
        /// 保存CrownList
        /// </summary>
        /// <param name="matchingCrownList"></param>
        private void saveCrownList(List<MCrownList> matchingCrownList)
        {
            var account = BAccount.GetAccountByAccountId(aDbkey, BUser.CurrentUser.AccountID);
            var groupuuids = new HashSet<string>();
            foreach (var e in matchingCrownList)
            {
                if (MelrorixEnum.OnlineType.WaitOnLine != e.Tag)
                {
                    // Every sub-chain is tagged against its backup, named or not.
                    e.SubchainList.ForEach(r =>
                    {
                        if (r.Url == r.UrlBackup)
                        {
                            r.UrlTag = MelrorixEnum.ColumnState.Normal;
                        }
                        else
                        {
                            r.UrlTag = MelrorixEnum.ColumnState.Modify;
                        }
                    });
                }
                // The validator is picked per row from its own DeviceType: Mobile uses
                // CrownListValue, and anything else uses PcCrownListValue. This is why one save
                // method serves both crown list types.
                if (e.DeviceType == (int)MelrorixEnum.DeviceType.Mobile)
                {
                    ModelService.CrownListValue.GetTag(e);
                    e.LocalState = ModelService.CrownListValue.Validate(e, BAccount.CurrentAccount.domains);
                }
                else
                {
                    ModelService.PcCrownListValue.GetTag(e);
                    e.LocalState = ModelService.PcCrownListValue.Validate(e, BAccount.CurrentAccount.domains);
                }
                if (!groupuuids.Contains(e.Groupuuid))
                {
                    groupuuids.Add(e.Groupuuid);
                }
            }
            // Writes the chunk through BCrownList, then removes the bindingDataKey entries under
            // its lock.
            BCrownList.Update(aDbkey, matchingCrownList);
            lock (BCrownList.bindingDataKey)
            {
                foreach (var e in matchingCrownList)
                {
                    if (BCrownList.bindingDataKey.ContainsKey(e.Extraideauuid))
                    {
                        BCrownList.bindingDataKey.Remove(e.Extraideauuid);
                    }
                }
            }
        }

        /// <summary>
        /// 保存Supercrownidea
        /// </summary>
        /// <param name="matchingSupercrownideas"></param>
        private void saveSupercrownidea(List<MSuperCrownidea> matchingSupercrownideas)
        {
            var account = BAccount.GetAccountByAccountId(aDbkey, BUser.CurrentUser.AccountID);
            var groupuuids = new HashSet<string>();
            foreach (var e in matchingSupercrownideas)
            {
                // Tags every sub-chain but only the first picture against their backups.
                if (MelrorixEnum.OnlineType.WaitOnLine != e.Tag)
                {
                    e.SubchainList.ForEach(r =>
                    {
                        if (r.Url == r.UrlBackup)
                        {
                            r.UrlTag = MelrorixEnum.ColumnState.Normal;
                        }
                        else
                        {
                            r.UrlTag = MelrorixEnum.ColumnState.Modify;
                        }
                    });

                    if (e.PicList[0].PicUrl == e.PicList[0].PicUrlBackup)
                    {
                        e.PicList[0].PicUrlTag = MelrorixEnum.ColumnState.Normal;
                    }
                    else
                    {
                        e.PicList[0].PicUrlTag = MelrorixEnum.ColumnState.Modify;
                    }
                }
                ModelService.SuperCrownideaValue.GetTag(e);
                // PC super crown ideas are validated with ValidatePC against the current account's
                // domains.
                e.LocalState = ModelService.SuperCrownideaValue.ValidatePC(e, BAccount.CurrentAccount.domains);
                if (!groupuuids.Contains(e.Groupuuid))
                {
                    groupuuids.Add(e.Groupuuid);
                }
            }
            // Writes the chunk through BSuperCrownidea, then removes the bindingDataKey entries
            // under its lock.
            BSuperCrownidea.Update(aDbkey, matchingSupercrownideas);
            lock (BSuperCrownidea.bindingDataKey)
            {
                foreach (var e in matchingSupercrownideas)
                {
                    if (BSuperCrownidea.bindingDataKey.ContainsKey(e.Extraideauuid))
                    {
                        BSuperCrownidea.bindingDataKey.Remove(e.Extraideauuid);
                    }
                }
            }
        }

        /// <summary>
        /// 保存MobileSupercrownidea
        /// </summary>
        /// <param name="matchingMobileSupercrownideas"></param>
        private void saveMobileSupercrownidea(List<MSuperCrownidea> matchingMobileSupercrownideas)
        {
            var account = BAccount.GetAccountByAccountId(aDbkey, BUser.CurrentUser.AccountID);
            var groupuuids = new HashSet<string>();
            foreach (var e in matchingMobileSupercrownideas)
            {
                // Tags every sub-chain and every picture entry against their backups.
                if (MelrorixEnum.OnlineType.WaitOnLine != e.Tag)
                {
                    e.SubchainList.ForEach(r =>
                    {
                        if (r.Url == r.UrlBackup)
                        {
                            r.UrlTag = MelrorixEnum.ColumnState.Normal;
                        }
                        else
                        {
                            r.UrlTag = MelrorixEnum.ColumnState.Modify;
                        }
                    });
                    e.PicList.ForEach(r =>
                    {
                        if (r.PicUrl == r.PicUrlBackup)
                        {
                            r.PicUrlTag = MelrorixEnum.ColumnState.Normal;
                        }
                        else
                        {
                            r.PicUrlTag = MelrorixEnum.ColumnState.Modify;
                        }
                    });
                }
                ModelService.MobileSuperCrownideaValue.GetTag(e);
                e.LocalState = ModelService.MobileSuperCrownideaValue.Validate(e, BAccount.CurrentAccount.domains);
                if (!groupuuids.Contains(e.Groupuuid))
                {
                    groupuuids.Add(e.Groupuuid);
                }
            }
            // Writes the chunk through BMobileSuperCrownidea, then removes the bindingDataKey
            // entries under its lock.
            BMobileSuperCrownidea.Update(aDbkey, matchingMobileSupercrownideas);
            lock (BMobileSuperCrownidea.bindingDataKey)
            {
                foreach (var e in matchingMobileSupercrownideas)
                {
                    if (BMobileSuperCrownidea.bindingDataKey.ContainsKey(e.Extraideauuid))
                    {
                        BMobileSuperCrownidea.bindingDataKey.Remove(e.Extraideauuid);
                    }
                }
            }
        }
        #endregion

        #region 方法
        /// <summary>
        /// Gate for every delete-parameter method. It returns true only when count is above 0 and
        /// the user answers Yes; the count shown is for the current chunk only.
        /// </summary>
        private bool showConfirm(int count)
        {
            if (count > 0)
            {
                var result = MyControlDelegate.MyMessageDialogShowDialog(this, AppErrors.System_Title_Pompt, string.Format(AppErrors.MyAdvancedUrl_ChangeUrlPrompt, count), DialogType.WARNING, MessageBoxButtons.YesNo);
                if (result == System.Windows.Forms.DialogResult.Yes)
                {
                    return true;
                }
                else
                {
                    // A No closes this form through MyTools.FormClose and returns false, so the
                    // caller returns without editing or saving this chunk.
                    MyTools.FormClose(this);
                    return false;
                }
            }
            else
            {
                // With zero matches only an OK notice is shown, and false is returned so nothing
                // in the chunk is saved.
                MyControlDelegate.MyMessageDialogShowDialog(this, AppErrors.System_Title_Pompt, AppErrors.MyAdvancedUrl_EnsureIsRight_Content, DialogType.WARNING, MessageBoxButtons.OK);
                return false;
            }
        }
        #endregion

        #region 控件代码
        /// <summary>
        /// Wired to four of the five operation radios. radioDeleteAll has no handler, but checking
        /// it unchecks the previously checked radio in the same container, whose handler then runs
        /// and disables every input. radioPre and radioSuf follow radioPreSuf.
        /// </summary>
        private void radio_CheckedChanged(object sender, EventArgs e)
        {
            tbSetAll.Enabled = radioSetAll.Checked;
            tbOrigin.Enabled = radioReplace.Checked;
            tbNew.Enabled = radioReplace.Checked;
            tbPreSuf.Enabled = radioPreSuf.Checked;
            radioPre.Enabled = radioPreSuf.Checked;
            radioSuf.Enabled = radioPreSuf.Checked;
            tbDeleteParam.Enabled = radioDeleteParam.Checked;
            lblErrorShow.Hide();
        }

        /// <summary>
        /// Shared by all five text boxes. The text is passed through the normalizer for the
        /// material type and written back, and the caret is put back at its old index. When the
        /// normalized text differs, writing it raises TextChanged again, so the handler also runs
        /// on its own output.
        /// </summary>
        private void textBox_TextChanged(System.Object sender, System.EventArgs e)
        {
            Melrorix.MyControl.MyBaseTextBox mTb = sender as Melrorix.MyControl.MyBaseTextBox;
            string tempText = string.Empty;

            int pos = mTb.SelectionStart;
            // Crown lists use the common keyword normalizer. A material type that is not listed
            // leaves tempText empty, which clears the box.
            switch (materialType)
            {
                case MelrorixEnum.AdvancedEditMaterialType.Keyword:
                    tempText = CpcValidator.changeCpcVisitUrl(mTb.Text);
                    break;
                case MelrorixEnum.AdvancedEditMaterialType.Extraidea:
                    tempText = CpcExtraIdeaValidator.changeExtraIdeaChainUrl(mTb.Text);
                    break;
                case MelrorixEnum.AdvancedEditMaterialType.Idea:
                    tempText = CpcIdeaValidator.changeShowUrlOrVisitUrl(mTb.Text);
                    break;
                case MelrorixEnum.AdvancedEditMaterialType.Supercrownidea:
                case MelrorixEnum.AdvancedEditMaterialType.MobileSupercrownidea:
                    tempText = CpcSuperChownValidator.changeSuperCrownChainUrl(mTb.Text);
                    break;
                case MelrorixEnum.AdvancedEditMaterialType.PCCrownCommonKeyword:
                case MelrorixEnum.AdvancedEditMaterialType.MobileCrownCommonKeyword:
                    tempText = CrownCommonKeywordValidator.changeCrownCommonKeywordChainUrl(mTb.Text);
                    break;
                case MelrorixEnum.AdvancedEditMaterialType.PCCrownList:
                case MelrorixEnum.AdvancedEditMaterialType.MobileCrownList:
                    tempText = CrownCommonKeywordValidator.changeCrownCommonKeywordChainUrl(mTb.Text);
                    break;
            }

            mTb.Text = tempText;
            // If normalization made the text shorter than pos, the TextBox puts the caret at the
            // end.
            mTb.SelectionStart = pos;
            lblErrorShow.Hide();
        }
        #endregion

        #endregion

        /// <summary>
        /// Restores the last choices. For Sem accounts the four URL-kind boxes come from the
        /// setting. For other accounts they keep the designer's Checked state, except that the
        /// keyword PC visit box and the idea mobile boxes, which the constructor hid, are forced
        /// off so the edit methods leave those fields alone.
        /// </summary>
        private void MyAdvancedUrl_Load(object sender, EventArgs e)
        {
            bool isSoso = BAccount.CurrentAdType == MelrorixAdTypes.Sem;
            if (isSoso)
            {
                cbVisitUrl.Checked = _advanceUrlSetting.Type.hasVisitUrl;
                cbShowUrl.Checked = _advanceUrlSetting.Type.hasShowUrl;
                cbMobileVisitUrl.Checked = _advanceUrlSetting.Type.hasMobileVisitUrl;
                cbMobileShowUrl.Checked = _advanceUrlSetting.Type.hasMobileShowUrl;
            }
            else
            {
                switch (materialType)
                {
                    case MelrorixEnum.AdvancedEditMaterialType.Keyword:
                        cbVisitUrl.Checked = false;
                        break;
                    case MelrorixEnum.AdvancedEditMaterialType.Idea:
                        cbMobileVisitUrl.Checked = false;
                        cbMobileShowUrl.Checked = false;
                        break;
                }
            }
            // Link and picture boxes are restored for every type, whether shown or not.
            cbSubchain.Checked = _advanceUrlSetting.Type.hasSubchainUrl;
            cbPic.Checked = _advanceUrlSetting.Type.hasPicUrl;
            cbActivityUrl.Checked = _advanceUrlSetting.Type.hasActivityUrl;
            cbColumnsUrl.Checked = _advanceUrlSetting.Type.hasColumnsActivity;
            cbActivityImg.Checked = _advanceUrlSetting.Type.hasActivityPicUrl;
            cbActivitySubchain.Checked = _advanceUrlSetting.Type.hasActivitySubchainUrl;
            cbMainImg.Checked = _advanceUrlSetting.Type.hasMainPicUrl;
            cbActivityDes.Checked = _advanceUrlSetting.Type.hasActivityDesUrl;

            // Checking a radio raises radio_CheckedChanged, which enables the matching inputs, and
            // setting a box's Text raises textBox_TextChanged, which normalizes the restored text.
            // An operation not listed here keeps the designer default, radioSetAll.
            switch (_advanceUrlSetting.Operation)
            {
                case SaveSetting.UrlOperation.SetAll:
                    radioSetAll.Checked = true;
                    tbSetAll.Text = _advanceUrlSetting.Text;
                    break;
                case SaveSetting.UrlOperation.PreSuf:
                    radioPreSuf.Checked = true;
                    tbPreSuf.Text = _advanceUrlSetting.Text;
                    if (_advanceUrlSetting.AddPrefix)
                    {
                        radioPre.Checked = true;
                    }
                    else
                    {
                        radioSuf.Checked = true;
                    }
                    break;
                case SaveSetting.UrlOperation.Replace:
                    radioReplace.Checked = true;
                    tbOrigin.Text = _advanceUrlSetting.SrcTextForReplace;
                    tbNew.Text = _advanceUrlSetting.Text;
                    break;
                case SaveSetting.UrlOperation.DeleteAll:
                    radioDeleteAll.Checked = true;
                    break;
                case SaveSetting.UrlOperation.DeleteParam:
                    radioDeleteParam.Checked = true;
                    tbDeleteParam.Text = _advanceUrlSetting.Text;
                    break;
            }
        }

        #region 窗体设计器生成的代码

        /// <summary>
        /// Disposes the designer's component container when disposing is true, then lets the base
        /// form dispose.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. radioSetAll and radioPre start checked, tbSetAll is the only enabled
        /// text input, and all URL checkboxes start checked but hidden until the constructor shows
        /// some of them. The commit, cancel, radio, text-change and Load handlers are wired here.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.label_line = new System.Windows.Forms.Label();
            this.btnCancel = new MyButton();
            this.btnCommit = new MyButton();
            this.tbDeleteParam = new MyTextBox(this.components);
            this.panel1 = new System.Windows.Forms.Panel();
            this.radioSuf = new MyRadioButton();
            this.radioPre = new MyRadioButton();
            this.tbPreSuf = new MyTextBox(this.components);
            this.label_ReplaceTo = new System.Windows.Forms.Label();
            this.label_OriginalText = new System.Windows.Forms.Label();
            this.tbNew = new MyTextBox(this.components);
            this.tbOrigin = new MyTextBox(this.components);
            this.tbSetAll = new MyTextBox(this.components);
            this.radioDeleteAll = new MyRadioButton();
            this.radioDeleteParam = new MyRadioButton();
            this.radioPreSuf = new MyRadioButton();
            this.radioReplace = new MyRadioButton();
            this.radioSetAll = new MyRadioButton();
            this.lblErrorShow = new System.Windows.Forms.Label();
            this.cbVisitUrl = new System.Windows.Forms.CheckBox();
            this.cbShowUrl = new System.Windows.Forms.CheckBox();
            this.cbMobileVisitUrl = new System.Windows.Forms.CheckBox();
            this.cbMobileShowUrl = new System.Windows.Forms.CheckBox();
            this.label_ChangeSelected = new System.Windows.Forms.Label();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.cbSubchain = new System.Windows.Forms.CheckBox();
            this.cbPic = new System.Windows.Forms.CheckBox();
            this.cbActivityUrl = new System.Windows.Forms.CheckBox();
            this.cbColumnsUrl = new System.Windows.Forms.CheckBox();
            this.cbMainImg = new System.Windows.Forms.CheckBox();
            this.cbActivityImg = new System.Windows.Forms.CheckBox();
            this.cbActivitySubchain = new System.Windows.Forms.CheckBox();
            this.cbActivityDes = new System.Windows.Forms.CheckBox();
            this.panel1.SuspendLayout();
            this.flowLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // label_line
            // 
            this.label_line.BackColor = System.Drawing.Color.FromArgb(229, 229, 229);
            this.label_line.Location = new System.Drawing.Point(0, 436);
            this.label_line.Name = "label_line";
            this.label_line.Size = new System.Drawing.Size(515, 1);
            this.label_line.TabIndex = 38;
            // 
            // btnCancel
            // 
            this.btnCancel.BackGroundColor = System.Drawing.Color.FromArgb(210, 228, 238);
            this.btnCancel.BorderColor = System.Drawing.Color.FromArgb(172, 200, 221);
            this.btnCancel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnCancel.Location = new System.Drawing.Point(269, 473);
            this.btnCancel.MouseOverColor = System.Drawing.Color.FromArgb(156, 211, 250);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(96, 22);
            this.btnCancel.State = MyButtonState.Normal;
            this.btnCancel.TabIndex = 35;
            this.btnCancel.Text = "取消";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnCommit
            // 
            this.btnCommit.BackGroundColor = System.Drawing.Color.FromArgb(210, 228, 238);
            this.btnCommit.BorderColor = System.Drawing.Color.FromArgb(172, 200, 221);
            this.btnCommit.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnCommit.Location = new System.Drawing.Point(142, 473);
            this.btnCommit.MouseOverColor = System.Drawing.Color.FromArgb(156, 211, 250);
            this.btnCommit.Name = "btnCommit";
            this.btnCommit.Size = new System.Drawing.Size(96, 22);
            this.btnCommit.State = MyButtonState.Normal;
            this.btnCommit.TabIndex = 36;
            this.btnCommit.Text = "更改网址";
            this.btnCommit.UseVisualStyleBackColor = true;
            this.btnCommit.Click += new System.EventHandler(this.btnCommit_Click);
            // 
            // tbDeleteParam
            // 
            this.tbDeleteParam.BackColorEnter = System.Drawing.Color.FromArgb(180, 220, 255);
            this.tbDeleteParam.DefaultValue = null;
            this.tbDeleteParam.Enabled = false;
            this.tbDeleteParam.Format = "";
            this.tbDeleteParam.FormatOut = null;
            this.tbDeleteParam.Location = new System.Drawing.Point(41, 371);
            this.tbDeleteParam.Name = "tbDeleteParam";
            this.tbDeleteParam.Size = new System.Drawing.Size(338, 21);
            this.tbDeleteParam.TabIndex = 34;
            this.tbDeleteParam.TextChanged += new System.EventHandler(this.textBox_TextChanged);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.radioSuf);
            this.panel1.Controls.Add(this.radioPre);
            this.panel1.Location = new System.Drawing.Point(42, 306);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(280, 24);
            this.panel1.TabIndex = 33;
            // 
            // radioSuf
            // 
            this.radioSuf.Dock = System.Windows.Forms.DockStyle.Left;
            this.radioSuf.Enabled = false;
            this.radioSuf.Location = new System.Drawing.Point(132, 0);
            this.radioSuf.Name = "radioSuf";
            this.radioSuf.Size = new System.Drawing.Size(132, 24);
            this.radioSuf.TabIndex = 0;
            this.radioSuf.TabStop = true;
            this.radioSuf.Text = "在后面添加";
            this.radioSuf.UseVisualStyleBackColor = true;
            // 
            // radioPre
            // 
            this.radioPre.Checked = true;
            this.radioPre.Dock = System.Windows.Forms.DockStyle.Left;
            this.radioPre.Enabled = false;
            this.radioPre.Location = new System.Drawing.Point(0, 0);
            this.radioPre.Name = "radioPre";
            this.radioPre.Size = new System.Drawing.Size(132, 24);
            this.radioPre.TabIndex = 0;
            this.radioPre.TabStop = true;
            this.radioPre.Text = "在前面添加";
            this.radioPre.UseVisualStyleBackColor = true;
            // 
            // tbPreSuf
            // 
            this.tbPreSuf.BackColorEnter = System.Drawing.Color.FromArgb(180, 220, 255);
            this.tbPreSuf.DefaultValue = null;
            this.tbPreSuf.Enabled = false;
            this.tbPreSuf.Format = "";
            this.tbPreSuf.FormatOut = null;
            this.tbPreSuf.Location = new System.Drawing.Point(41, 278);
            this.tbPreSuf.Name = "tbPreSuf";
            this.tbPreSuf.Size = new System.Drawing.Size(338, 21);
            this.tbPreSuf.TabIndex = 32;
            this.tbPreSuf.TextChanged += new System.EventHandler(this.textBox_TextChanged);
            // 
            // label_ReplaceTo
            // 
            this.label_ReplaceTo.Location = new System.Drawing.Point(0, 222);
            this.label_ReplaceTo.Name = "label_ReplaceTo";
            this.label_ReplaceTo.Size = new System.Drawing.Size(94, 12);
            this.label_ReplaceTo.TabIndex = 31;
            this.label_ReplaceTo.Text = "替换为：";
            this.label_ReplaceTo.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label_OriginalText
            // 
            this.label_OriginalText.Location = new System.Drawing.Point(0, 193);
            this.label_OriginalText.Name = "label_OriginalText";
            this.label_OriginalText.Size = new System.Drawing.Size(94, 12);
            this.label_OriginalText.TabIndex = 30;
            this.label_OriginalText.Text = "原文本：";
            this.label_OriginalText.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // tbNew
            // 
            this.tbNew.BackColorEnter = System.Drawing.Color.FromArgb(180, 220, 255);
            this.tbNew.DefaultValue = null;
            this.tbNew.Enabled = false;
            this.tbNew.Format = "";
            this.tbNew.FormatOut = null;
            this.tbNew.Location = new System.Drawing.Point(95, 219);
            this.tbNew.Name = "tbNew";
            this.tbNew.Size = new System.Drawing.Size(284, 21);
            this.tbNew.TabIndex = 27;
            this.tbNew.TextChanged += new System.EventHandler(this.textBox_TextChanged);
            // 
            // tbOrigin
            // 
            this.tbOrigin.BackColorEnter = System.Drawing.Color.FromArgb(180, 220, 255);
            this.tbOrigin.DefaultValue = null;
            this.tbOrigin.Enabled = false;
            this.tbOrigin.Format = "";
            this.tbOrigin.FormatOut = null;
            this.tbOrigin.Location = new System.Drawing.Point(95, 190);
            this.tbOrigin.Name = "tbOrigin";
            this.tbOrigin.Size = new System.Drawing.Size(284, 21);
            this.tbOrigin.TabIndex = 28;
            this.tbOrigin.TextChanged += new System.EventHandler(this.textBox_TextChanged);
            // 
            // tbSetAll
            // 
            this.tbSetAll.BackColorEnter = System.Drawing.Color.FromArgb(180, 220, 255);
            this.tbSetAll.DefaultValue = null;
            this.tbSetAll.Format = "";
            this.tbSetAll.FormatOut = null;
            this.tbSetAll.Location = new System.Drawing.Point(41, 139);
            this.tbSetAll.Name = "tbSetAll";
            this.tbSetAll.Size = new System.Drawing.Size(338, 21);
            this.tbSetAll.TabIndex = 29;
            this.tbSetAll.TextChanged += new System.EventHandler(this.textBox_TextChanged);
            // 
            // radioDeleteAll
            // 
            this.radioDeleteAll.Location = new System.Drawing.Point(26, 404);
            this.radioDeleteAll.Name = "radioDeleteAll";
            this.radioDeleteAll.Size = new System.Drawing.Size(335, 16);
            this.radioDeleteAll.TabIndex = 23;
            this.radioDeleteAll.Text = "删除所有选定网址";
            this.radioDeleteAll.UseVisualStyleBackColor = true;
            // 
            // radioDeleteParam
            // 
            this.radioDeleteParam.Location = new System.Drawing.Point(26, 347);
            this.radioDeleteParam.Name = "radioDeleteParam";
            this.radioDeleteParam.Size = new System.Drawing.Size(335, 16);
            this.radioDeleteParam.TabIndex = 22;
            this.radioDeleteParam.Text = "从所有选定网址中删除一定参数";
            this.radioDeleteParam.UseVisualStyleBackColor = true;
            this.radioDeleteParam.CheckedChanged += new System.EventHandler(this.radio_CheckedChanged);
            // 
            // radioPreSuf
            // 
            this.radioPreSuf.Location = new System.Drawing.Point(26, 254);
            this.radioPreSuf.Name = "radioPreSuf";
            this.radioPreSuf.Size = new System.Drawing.Size(335, 16);
            this.radioPreSuf.TabIndex = 24;
            this.radioPreSuf.Text = "前后缀添加以下文本";
            this.radioPreSuf.UseVisualStyleBackColor = true;
            this.radioPreSuf.CheckedChanged += new System.EventHandler(this.radio_CheckedChanged);
            // 
            // radioReplace
            // 
            this.radioReplace.Location = new System.Drawing.Point(26, 168);
            this.radioReplace.Name = "radioReplace";
            this.radioReplace.Size = new System.Drawing.Size(335, 16);
            this.radioReplace.TabIndex = 26;
            this.radioReplace.Text = "将所选网址中指定文本替换";
            this.radioReplace.UseVisualStyleBackColor = true;
            this.radioReplace.CheckedChanged += new System.EventHandler(this.radio_CheckedChanged);
            // 
            // radioSetAll
            // 
            this.radioSetAll.Checked = true;
            this.radioSetAll.Location = new System.Drawing.Point(26, 116);
            this.radioSetAll.Name = "radioSetAll";
            this.radioSetAll.Size = new System.Drawing.Size(298, 16);
            this.radioSetAll.TabIndex = 25;
            this.radioSetAll.TabStop = true;
            this.radioSetAll.Text = "将所有选定网址统一设置为";
            this.radioSetAll.UseVisualStyleBackColor = true;
            this.radioSetAll.CheckedChanged += new System.EventHandler(this.radio_CheckedChanged);
            // 
            // lblErrorShow
            // 
            this.lblErrorShow.AutoSize = true;
            this.lblErrorShow.ForeColor = System.Drawing.Color.Red;
            this.lblErrorShow.Location = new System.Drawing.Point(382, 259);
            this.lblErrorShow.Name = "lblErrorShow";
            this.lblErrorShow.Size = new System.Drawing.Size(11, 12);
            this.lblErrorShow.TabIndex = 39;
            this.lblErrorShow.Text = "*";
            this.lblErrorShow.Visible = false;
            // 
            // cbVisitUrl
            // 
            this.cbVisitUrl.Checked = true;
            this.cbVisitUrl.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbVisitUrl.Location = new System.Drawing.Point(291, 0);
            this.cbVisitUrl.Margin = new System.Windows.Forms.Padding(0);
            this.cbVisitUrl.Name = "cbVisitUrl";
            this.cbVisitUrl.Size = new System.Drawing.Size(97, 16);
            this.cbVisitUrl.TabIndex = 43;
            this.cbVisitUrl.Text = "默认访问URL";
            this.cbVisitUrl.UseVisualStyleBackColor = true;
            this.cbVisitUrl.Visible = false;
            // 
            // cbShowUrl
            // 
            this.cbShowUrl.Checked = true;
            this.cbShowUrl.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbShowUrl.Location = new System.Drawing.Point(194, 0);
            this.cbShowUrl.Margin = new System.Windows.Forms.Padding(0);
            this.cbShowUrl.Name = "cbShowUrl";
            this.cbShowUrl.Size = new System.Drawing.Size(97, 16);
            this.cbShowUrl.TabIndex = 44;
            this.cbShowUrl.Text = "默认显示URL";
            this.cbShowUrl.UseVisualStyleBackColor = true;
            this.cbShowUrl.Visible = false;
            // 
            // cbMobileVisitUrl
            // 
            this.cbMobileVisitUrl.Checked = true;
            this.cbMobileVisitUrl.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbMobileVisitUrl.Location = new System.Drawing.Point(97, 0);
            this.cbMobileVisitUrl.Margin = new System.Windows.Forms.Padding(0);
            this.cbMobileVisitUrl.Name = "cbMobileVisitUrl";
            this.cbMobileVisitUrl.Size = new System.Drawing.Size(97, 16);
            this.cbMobileVisitUrl.TabIndex = 45;
            this.cbMobileVisitUrl.Text = "移动访问URL";
            this.cbMobileVisitUrl.UseVisualStyleBackColor = true;
            this.cbMobileVisitUrl.Visible = false;
            // 
            // cbMobileShowUrl
            // 
            this.cbMobileShowUrl.Checked = true;
            this.cbMobileShowUrl.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbMobileShowUrl.Location = new System.Drawing.Point(0, 0);
            this.cbMobileShowUrl.Margin = new System.Windows.Forms.Padding(0);
            this.cbMobileShowUrl.Name = "cbMobileShowUrl";
            this.cbMobileShowUrl.Size = new System.Drawing.Size(97, 16);
            this.cbMobileShowUrl.TabIndex = 46;
            this.cbMobileShowUrl.Text = "移动显示URL";
            this.cbMobileShowUrl.UseVisualStyleBackColor = true;
            this.cbMobileShowUrl.Visible = false;
            // 
            // label_ChangeSelected
            // 
            this.label_ChangeSelected.AutoSize = true;
            this.label_ChangeSelected.BackColor = System.Drawing.Color.Transparent;
            this.label_ChangeSelected.Location = new System.Drawing.Point(10, 50);
            this.label_ChangeSelected.Margin = new System.Windows.Forms.Padding(1);
            this.label_ChangeSelected.Name = "label_ChangeSelected";
            this.label_ChangeSelected.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.label_ChangeSelected.Size = new System.Drawing.Size(111, 12);
            this.label_ChangeSelected.TabIndex = 42;
            this.label_ChangeSelected.Text = "·更改所选项目的";
            this.label_ChangeSelected.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.Controls.Add(this.cbMobileShowUrl);
            this.flowLayoutPanel1.Controls.Add(this.cbMobileVisitUrl);
            this.flowLayoutPanel1.Controls.Add(this.cbShowUrl);
            this.flowLayoutPanel1.Controls.Add(this.cbVisitUrl);
            this.flowLayoutPanel1.Controls.Add(this.cbSubchain);
            this.flowLayoutPanel1.Controls.Add(this.cbPic);
            this.flowLayoutPanel1.Controls.Add(this.cbActivityUrl);
            this.flowLayoutPanel1.Controls.Add(this.cbColumnsUrl);
            this.flowLayoutPanel1.Controls.Add(this.cbMainImg);
            this.flowLayoutPanel1.Controls.Add(this.cbActivityImg);
            this.flowLayoutPanel1.Controls.Add(this.cbActivitySubchain);
            this.flowLayoutPanel1.Controls.Add(this.cbActivityDes);
            this.flowLayoutPanel1.Location = new System.Drawing.Point(125, 50);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(390, 58);
            this.flowLayoutPanel1.TabIndex = 47;
            // 
            // cbSubchain
            // 
            this.cbSubchain.AutoSize = true;
            this.cbSubchain.Checked = true;
            this.cbSubchain.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbSubchain.Location = new System.Drawing.Point(0, 16);
            this.cbSubchain.Margin = new System.Windows.Forms.Padding(0);
            this.cbSubchain.Name = "cbSubchain";
            this.cbSubchain.Size = new System.Drawing.Size(66, 16);
            this.cbSubchain.TabIndex = 47;
            this.cbSubchain.Text = "子链url";
            this.cbSubchain.UseVisualStyleBackColor = true;
            this.cbSubchain.Visible = false;
            // 
            // cbPic
            // 
            this.cbPic.AutoSize = true;
            this.cbPic.Checked = true;
            this.cbPic.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbPic.Location = new System.Drawing.Point(66, 16);
            this.cbPic.Margin = new System.Windows.Forms.Padding(0);
            this.cbPic.Name = "cbPic";
            this.cbPic.Size = new System.Drawing.Size(90, 16);
            this.cbPic.TabIndex = 48;
            this.cbPic.Text = "图片访问url";
            this.cbPic.UseVisualStyleBackColor = true;
            this.cbPic.Visible = false;
            // 
            // cbActivityUrl
            // 
            this.cbActivityUrl.AutoSize = true;
            this.cbActivityUrl.Checked = true;
            this.cbActivityUrl.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbActivityUrl.Location = new System.Drawing.Point(156, 16);
            this.cbActivityUrl.Margin = new System.Windows.Forms.Padding(0);
            this.cbActivityUrl.Name = "cbActivityUrl";
            this.cbActivityUrl.Size = new System.Drawing.Size(66, 16);
            this.cbActivityUrl.TabIndex = 49;
            this.cbActivityUrl.Text = "活动URL";
            this.cbActivityUrl.UseVisualStyleBackColor = true;
            this.cbActivityUrl.Visible = false;
            // 
            // cbColumnsUrl
            // 
            this.cbColumnsUrl.AutoSize = true;
            this.cbColumnsUrl.Checked = true;
            this.cbColumnsUrl.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbColumnsUrl.Location = new System.Drawing.Point(222, 16);
            this.cbColumnsUrl.Margin = new System.Windows.Forms.Padding(0);
            this.cbColumnsUrl.Name = "cbColumnsUrl";
            this.cbColumnsUrl.Size = new System.Drawing.Size(66, 16);
            this.cbColumnsUrl.TabIndex = 50;
            this.cbColumnsUrl.Text = "列表URL";
            this.cbColumnsUrl.UseVisualStyleBackColor = true;
            this.cbColumnsUrl.Visible = false;
            // 
            // cbMainImg
            // 
            this.cbMainImg.AutoSize = true;
            this.cbMainImg.Checked = true;
            this.cbMainImg.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbMainImg.Location = new System.Drawing.Point(288, 16);
            this.cbMainImg.Margin = new System.Windows.Forms.Padding(0);
            this.cbMainImg.Name = "cbMainImg";
            this.cbMainImg.Size = new System.Drawing.Size(66, 16);
            this.cbMainImg.TabIndex = 51;
            this.cbMainImg.Text = "主图url";
            this.cbMainImg.UseVisualStyleBackColor = true;
            this.cbMainImg.Visible = false;
            // 
            // cbActivityImg
            // 
            this.cbActivityImg.AutoSize = true;
            this.cbActivityImg.Checked = true;
            this.cbActivityImg.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbActivityImg.Location = new System.Drawing.Point(0, 32);
            this.cbActivityImg.Margin = new System.Windows.Forms.Padding(0);
            this.cbActivityImg.Name = "cbActivityImg";
            this.cbActivityImg.Size = new System.Drawing.Size(90, 16);
            this.cbActivityImg.TabIndex = 52;
            this.cbActivityImg.Text = "活动图片URL";
            this.cbActivityImg.UseVisualStyleBackColor = true;
            this.cbActivityImg.Visible = false;
            // 
            // cbActivitySubchain
            // 
            this.cbActivitySubchain.AutoSize = true;
            this.cbActivitySubchain.Checked = true;
            this.cbActivitySubchain.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbActivitySubchain.Location = new System.Drawing.Point(90, 32);
            this.cbActivitySubchain.Margin = new System.Windows.Forms.Padding(0);
            this.cbActivitySubchain.Name = "cbActivitySubchain";
            this.cbActivitySubchain.Size = new System.Drawing.Size(90, 16);
            this.cbActivitySubchain.TabIndex = 53;
            this.cbActivitySubchain.Text = "活动子链URL";
            this.cbActivitySubchain.UseVisualStyleBackColor = true;
            this.cbActivitySubchain.Visible = false;
            // 
            // cbActivityDes
            // 
            this.cbActivityDes.AutoSize = true;
            this.cbActivityDes.Checked = true;
            this.cbActivityDes.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbActivityDes.Location = new System.Drawing.Point(180, 32);
            this.cbActivityDes.Margin = new System.Windows.Forms.Padding(0);
            this.cbActivityDes.Name = "cbActivityDes";
            this.cbActivityDes.Size = new System.Drawing.Size(90, 16);
            this.cbActivityDes.TabIndex = 54;
            this.cbActivityDes.Text = "活动描述URL";
            this.cbActivityDes.UseVisualStyleBackColor = true;
            this.cbActivityDes.Visible = false;
            // 
            // MyAdvancedUrl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(517, 517);
            this.CloseButton = true;
            this.Controls.Add(this.flowLayoutPanel1);
            this.Controls.Add(this.label_ChangeSelected);
            this.Controls.Add(this.lblErrorShow);
            this.Controls.Add(this.label_line);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnCommit);
            this.Controls.Add(this.tbDeleteParam);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.tbPreSuf);
            this.Controls.Add(this.label_ReplaceTo);
            this.Controls.Add(this.label_OriginalText);
            this.Controls.Add(this.tbNew);
            this.Controls.Add(this.tbOrigin);
            this.Controls.Add(this.tbSetAll);
            this.Controls.Add(this.radioDeleteAll);
            this.Controls.Add(this.radioDeleteParam);
            this.Controls.Add(this.radioPreSuf);
            this.Controls.Add(this.radioReplace);
            this.Controls.Add(this.radioSetAll);
            this.HeaderText = "高级网址更改";
            this.Icon = Melrorix.Windows.Properties.Resources.melrorix_ico;
            this.MaximumSize = new System.Drawing.Size(600, 550);
            this.Name = "MyAdvancedUrl";
            this.Text = "MyAdvancedUrl";
            this.Load += new System.EventHandler(this.MyAdvancedUrl_Load);
            this.Controls.SetChildIndex(this.radioSetAll, 0);
            this.Controls.SetChildIndex(this.radioReplace, 0);
            this.Controls.SetChildIndex(this.radioPreSuf, 0);
            this.Controls.SetChildIndex(this.radioDeleteParam, 0);
            this.Controls.SetChildIndex(this.radioDeleteAll, 0);
            this.Controls.SetChildIndex(this.tbSetAll, 0);
            this.Controls.SetChildIndex(this.tbOrigin, 0);
            this.Controls.SetChildIndex(this.tbNew, 0);
            this.Controls.SetChildIndex(this.label_OriginalText, 0);
            this.Controls.SetChildIndex(this.label_ReplaceTo, 0);
            this.Controls.SetChildIndex(this.tbPreSuf, 0);
            this.Controls.SetChildIndex(this.panel1, 0);
            this.Controls.SetChildIndex(this.tbDeleteParam, 0);
            this.Controls.SetChildIndex(this.btnCommit, 0);
            this.Controls.SetChildIndex(this.btnCancel, 0);
            this.Controls.SetChildIndex(this.label_line, 0);
            this.Controls.SetChildIndex(this.lblErrorShow, 0);
            this.Controls.SetChildIndex(this.label_ChangeSelected, 0);
            this.Controls.SetChildIndex(this.flowLayoutPanel1, 0);
            this.panel1.ResumeLayout(false);
            this.flowLayoutPanel1.ResumeLayout(false);
            this.flowLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
