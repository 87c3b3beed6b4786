/*
 * Bulk-edits the URL fields of the selected records of one material kind, fixed when the dialog is
 * built. The constructor keeps the uuids and a setting object and reveals only the URL-type boxes
 * that fit that kind; MyAdvancedUrl_Load copies the saved boxes and operation onto the controls.
 * On commit, a progress dialog walks the uuids in batches, gathering group uuids and calling
 * updateUrl for each batch. updateUrl loads the records, applies one operation (set all, replace,
 * prefix or suffix, delete a parameter, clear) to each ticked URL field and hands them to a save
 * method. Afterwards the account's group nodes are refreshed and the chosen options are stored
 * back in the setting.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Melrorix.MyControl;
using RENNOTIA.Bll;
using System.Collections.Specialized;
using Melrorix.Language;
using RENNOTIA.BizConstants.validator.businessvalidator;
using RENNOTIA.Common;
using RENNOTIA.Model;
using RENNOTIA.Model.MelrorixEnum;
using RENNOTIA.Model.SaveSetting;
using RENNOTIA.BizConst.Constants;
using RENNOTIA.BizConst.utils.charprocess;
using RENNOTIA.BizConst.Validator.Businessvalidator;
using Melrorix.Present;

namespace Melrorix.Windows
{
    public partial class MyAdvancedUrl : MyDialogForm
    {
        /// <summary>
        /// Storage key for the current user's data, built in the constructor from the current
        /// account id and passed to every load, lookup and save call below.
        /// </summary>
        private DBKey aDbkey;

        #region 属性

        /// <summary>
        /// Uuid lists, one per material kind. The constructor fills only the list for the setting's
        /// MaterialType, and btnCommit_Click reads only that same list, so the other lists stay
        /// null.
        /// </summary>
        public List<string> _selectedKwdUuidList { get; set; }
        public List<string> _selectedIdeaUuidList { get; set; }
        public List<string> _selectedExtraideaUuidList { get; set; }
        public List<string> _selectedCrownCommonKeyUuidList { get; set; }
        public List<string> _selectedSupercrownideaUuidList { get; set; }
        public List<string> _selectedMobileSupercrownideaUuidList { get; set; }
        public bool IsCopy { get; set; }
        /// <summary>
        /// Copied from the setting in the constructor. Every switch below branches on it, so it
        /// picks the loader, the operation helpers, the save method, the text normaliser and the
        /// view that is refreshed.
        /// </summary>
        private AdvancedEditMaterialType materialType;
        /// <summary>
        /// Supplies the saved options read in MyAdvancedUrl_Load and receives the options chosen
        /// when btnCommit_Click finishes; the constructor replaces this initial instance with the
        /// one passed in.
        /// </summary>
        private RENNOTIA.Model.SaveSetting.MAdvanceUrl _advanceUrlSetting = new RENNOTIA.Model.SaveSetting.MAdvanceUrl();
        /// <summary>
        /// The work lambda in btnCommit_Click calls ReportProgress on this field, which is assigned
        /// just before ShowDialog is called.
        /// </summary>
        private ShowStateProgress _showStateProgress;
        #endregion

        /// <summary>
        /// The caller passes the selected uuids and the setting; MaterialType decides which boxes
        /// become visible and which uuid list receives the selection. All URL-type boxes start
        /// hidden in the designer, so only the cases below make any of them visible. A MaterialType
        /// matched by no case leaves every box hidden and no uuid list assigned.
        /// </summary>
        public MyAdvancedUrl(List<string> selectedUuidList, RENNOTIA.Model.SaveSetting.MAdvanceUrl advanceUrlSetting)
        {
            InitializeComponent();
            // Built before the switch because the MobileSuperCrownIdea case already queries
            // storage with it.
            aDbkey = new DBKey() { Type = DBType.User, Key = BUser.CurrentUser.AccountID.ToString() };

            _advanceUrlSetting = advanceUrlSetting;
            materialType = _advanceUrlSetting.MaterialType;
            // This switch sets visibility only. Each box's Checked state comes from the designer
            // and is then overwritten in MyAdvancedUrl_Load, so hidden boxes still carry a Checked
            // value that ends up in the UrlType saved on commit.
            switch (advanceUrlSetting.MaterialType)
            {
                // Keywords have visit URLs only, so just the PC and mobile visit boxes are shown.
                case AdvancedEditMaterialType.Kwd:
                    cbVisitUrl.Show();
                    cbMobileVisitUrl.Show();
                    label_ChangeSelected.Text = AppLanguage.MyAdvancedUrl_Label_ChangeSelected;
                    _selectedKwdUuidList = selectedUuidList;                    
                    break;
                // Ideas expose all four fields: show and visit URL, each for PC and mobile.
                case AdvancedEditMaterialType.idea:
                    cbVisitUrl.Show();
                    cbShowUrl.Show();
                    cbMobileShowUrl.Show();
                    cbMobileVisitUrl.Show();
                    label_ChangeSelected.Text = AppLanguage.MyAdvancedUrl_Label_ChangeSelected;
                    _selectedIdeaUuidList = selectedUuidList;
                    break;

                // Extra ideas, and crown common keys in the next case, share the subchain and
                // picture boxes.
                case AdvancedEditMaterialType.extraidea:
                    cbSubchain.Show();
                    cbPic.Show();
                    label_ChangeSelected.Text = AppLanguage.MyAdvancedUrl_Label_ChangeSelected;
                    _selectedExtraideaUuidList = selectedUuidList;
                    break;
                case AdvancedEditMaterialType.CrownCommonKey:
                    cbSubchain.Show();
                    cbPic.Show();
                    label_ChangeSelected.Text = AppLanguage.MyAdvancedUrl_Label_ChangeSelected;
                    _selectedCrownCommonKeyUuidList = selectedUuidList;
                    break;
                // PC super crown ideas add the activity and columns subchain ranges to the
                // subchain and picture boxes.
                case AdvancedEditMaterialType.SuperCrownidea:
                    cbSubchain.Show();
                    cbPic.Show();
                    cbActivityUrl.Show();
                    cbColumnsUrl.Show();
                    label_ChangeSelected.Text = AppLanguage.MyAdvancedUrl_Label_ChangeSelected;
                    _selectedSupercrownideaUuidList = selectedUuidList;
                    break;
                case AdvancedEditMaterialType.MobileSuperCrownIdea:
                    // Asks storage whether the selection has the Style value "1" under an
                    // exact-match search. When that lookup returns true, the activity image and
                    // activity subchain boxes are also shown. Main image, subchain and activity
                    // description are shown either way in this case.
                    var isHaveActivityPic = BMobileSuperCrownidea.isHaveOtherValue(aDbkey,
                            ColumnName.ESuperCrownidea.Style.ToString(), "1",
                            (int)SearchSign.Accurate, selectedUuidList);
                    cbMainImg.Show();
                    cbSubchain.Show();
                    cbActivityDes.Show();
                    if (isHaveActivityPic)
                    {
                        cbActivityImg.Show();
                        cbActivitySubchain.Show();
                    }
                    label_ChangeSelected.Text = AppLanguage.MyAdvancedUrl_Label_ChangeSelected;
                    _selectedMobileSupercrownideaUuidList = selectedUuidList;
                    break;
            }
        }

        /// <summary>
        /// Cancels without touching the setting object or any record.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        /// <summary>
        /// Runs the whole edit. Only the prefix/suffix text is checked here; the other inputs are
        /// checked inside updateUrl for each batch. The work is handed to a ShowStateProgress
        /// dialog as a lambda, and the setting object is updated only after that dialog closes.
        /// </summary>
        private void btnCommit_Click(object sender, EventArgs e)
        {
            // An empty prefix/suffix text shows the red asterisk next to the box and stops before
            // any progress dialog is created. radio_CheckedChanged and textBox_TextChanged hide
            // the asterisk again.
            if (radioPreSuf.Checked && string.IsNullOrEmpty(tbPreSuf.Text))
            {
                lblErrorShow.Show();
                return;
            }

            // Distinct group uuids across all batches, kept unique by a Contains check. The list
            // is passed to NodesGroupUpdate once every batch is done.
            List<string> groupuuids = new List<string>();

            // One condition object is reused for every batch. The switch sets its column and
            // Include search once, and the loop swaps in each batch's uuids as its Value.
            SqlWhere searchOfSelections = new SqlWhere();
            List<List<string>> splictUuids = new List<List<string>>();
            int totalccount = 0;
            // Everything in this lambda runs under the progress dialog. It writes the locals
            // declared above and reports its progress through _showStateProgress.
            _showStateProgress = new ShowStateProgress("正在替换...", () =>  
            {
                switch (materialType)
                {
                    case AdvancedEditMaterialType.Kwd:
                        totalccount = _selectedKwdUuidList.Count;
                        // splitStringList is given the batch size 10000. Each list it returns
                        // becomes one batch for the group lookup, for updateUrl and for one
                        // progress step.
                        splictUuids = MyTools.splitStringList(_selectedKwdUuidList, 10000);
                        searchOfSelections.ColumnName = EKeyWord.Keywordid.ToString();
                        searchOfSelections.Search = SearchSign.Include;
                        break;
                    case AdvancedEditMaterialType.idea:
                        totalccount = _selectedIdeaUuidList.Count;
                        splictUuids = MyTools.splitStringList(_selectedIdeaUuidList, 10000);
                        searchOfSelections.ColumnName = EIdea.Ideaid.ToString();
                        searchOfSelections.Search = SearchSign.Include;
                        break;
                    case AdvancedEditMaterialType.extraidea:
                        totalccount = _selectedExtraideaUuidList.Count;
                        splictUuids = MyTools.splitStringList(_selectedExtraideaUuidList, 10000);
                        searchOfSelections.ColumnName = EExtraidea.Extraideaid.ToString();
                        searchOfSelections.Search = SearchSign.Include;
                        break;
                    case AdvancedEditMaterialType.CrownCommonKey:
                        totalccount = _selectedCrownCommonKeyUuidList.Count;
                        splictUuids = MyTools.splitStringList(_selectedCrownCommonKeyUuidList, 10000);
                        // Crown common keys are matched on the ECrownCommonKey Extraideaid column.
                        // PC and mobile super crown ideas below use the EExtraidea Extraideaid
                        // column name.
                        searchOfSelections.ColumnName = ColumnName.ECrownCommonKey.Extraideaid.ToString();
                        searchOfSelections.Search = SearchSign.Include;
                        break;
                    case AdvancedEditMaterialType.SuperCrownidea:
                        totalccount = _selectedSupercrownideaUuidList.Count;
                        splictUuids = MyTools.splitStringList(_selectedSupercrownideaUuidList, 10000);
                        searchOfSelections.ColumnName = EExtraidea.Extraideaid.ToString();
                        searchOfSelections.Search = SearchSign.Include;
                        break;
                    case AdvancedEditMaterialType.MobileSuperCrownIdea:
                        totalccount = _selectedMobileSupercrownideaUuidList.Count;
                        splictUuids = MyTools.splitStringList(_selectedMobileSupercrownideaUuidList, 10000);
                        searchOfSelections.ColumnName = EExtraidea.Extraideaid.ToString();
                        searchOfSelections.Search = SearchSign.Include;
                        break;
                }

                // Counts the uuids already processed. If the returned lists held 10000 and 5000
                // uuids, the messages read 0/15000, then 10000/15000, then 15000/15000.
                int reportProgressCount = 0;
                _showStateProgress.ReportProgress(0, string.Format("正在替换 {0}/{1}", reportProgressCount, totalccount));
                foreach (List<string> itemUuids in splictUuids)
                {
                    List<string> groupIds = new List<string>();
                    // Only Value changes per batch, so the column and search sign set above apply
                    // to every batch.
                    searchOfSelections.Value = itemUuids.ToArray();
                    var temP = materialType;
                    // Each kind's business class returns the distinct group uuids of the records
                    // in this batch.
                    switch (temP)
                    {
                        case AdvancedEditMaterialType.Kwd:
                            groupIds = BKeyWord.GetDistinctGroupUuids(aDbkey, new List<SqlWhere> { searchOfSelections });
                            break;
                        case AdvancedEditMaterialType.idea:
                            groupIds = BIdea.GetDistinctGroupUuids(aDbkey, new List<SqlWhere> { searchOfSelections });
                            break;
                        case AdvancedEditMaterialType.extraidea:
                            groupIds = BExtraidea.GetDistinctGroupUuids(aDbkey, new List<SqlWhere> { searchOfSelections });
                            break;
                        case AdvancedEditMaterialType.CrownCommonKey:
                            groupIds = BMobileCrownCommonKey.GetDistinctGroupUuids(aDbkey, new List<SqlWhere> { searchOfSelections });
                            break;
                        case AdvancedEditMaterialType.SuperCrownidea:
                            groupIds = BSuperCrownidea.GetDistinctGroupUuids(aDbkey, new List<SqlWhere> { searchOfSelections });
                            break;
                        case AdvancedEditMaterialType.MobileSuperCrownIdea:
                            groupIds = BMobileSuperCrownidea.GetDistinctGroupUuids(aDbkey, new List<SqlWhere> { searchOfSelections });
                            break;
                    }
                    // Merges this batch's groups into groupuuids. A group already seen in an
                    // earlier batch is skipped, so each group appears once.
                    foreach (string groupid in groupIds)
                    {
                        if (!groupuuids.Contains(groupid)) groupuuids.Add(groupid);
                    }

                    // The edit itself. Its warnings, confirmations and early returns affect only
                    // this batch, and the loop then goes on to the next batch.
                    updateUrl(itemUuids);
                    // Advances by the batch size whether or not updateUrl changed anything in the
                    // batch.
                    reportProgressCount += itemUuids.Count;
                    _showStateProgress.ReportProgress(0, string.Format("正在替换 {0}/{1}", reportProgressCount, totalccount));
                }
                
                _showStateProgress.ReportProgress(0, string.Format("账户数据更新中...", reportProgressCount, totalccount));
                // The account is reloaded to get its Accountuuid. NodesGroupUpdate is then called
                // with every group touched by any batch.
                MAccount account = BAccount.GetAccountByAccountId(aDbkey, BUser.CurrentUser.AccountID);
                MyApplication.C_Account.NodesGroupUpdate(aDbkey, account.Accountuuid, groupuuids);
                
                // Refreshes button state on the view that matches the edited kind; these are the
                // same six kinds as in the switches above.
                switch (materialType)
                {
                    case AdvancedEditMaterialType.Kwd:
                        MyApplication.C_KeyWord.UpdateButtonState();
                        break;
                    case AdvancedEditMaterialType.idea:
                        MyApplication.C_Idea.UpdateButtonState();
                        break;
                    case AdvancedEditMaterialType.extraidea:
                        MyApplication.C_Extraidea.UpdateButtonState();
                        break;
                    case AdvancedEditMaterialType.CrownCommonKey:
                        MyApplication.C_MobileCrownCommonKey.UpdateButtonState();
                        break;
                    case AdvancedEditMaterialType.SuperCrownidea:
                        MyApplication.C_PCSuperCrownidea.UpdateButtonState();
                        break;
                    case AdvancedEditMaterialType.MobileSuperCrownIdea:
                        MyApplication.C_MobileSuperCrownidea.UpdateButtonState();
                        break;
                }
            });
            // ShowDialog is modal, so the statements below run after the progress dialog closes.
            // They record in the setting object what was chosen, which MyAdvancedUrl_Load reads
            // back when a dialog is built with this setting.
            _showStateProgress.ShowDialog(ParentForm);
            // Every box is copied, hidden ones included, so a hidden box passes on whatever
            // Checked value Load gave it.
            UrlType urlType = new UrlType()
            {
                hasVisitUrl = cbVisitUrl.Checked,
                hasMobileVisitUrl = cbMobileVisitUrl.Checked,
                hasShowUrl = cbShowUrl.Checked,
                hasMobileShowUrl = cbMobileShowUrl.Checked,
                hasPicUrl = cbPic.Checked,
                hasSubchainUrl = cbSubchain.Checked,
                hasActivityUrl = cbActivityUrl.Checked,
                hasColumnsActivity = cbColumnsUrl.Checked,
                hasActivityPicUrl = cbActivityImg.Checked,
                hasActivitySubchainUrl = cbActivitySubchain.Checked,
                hasMainPicUrl = cbMainImg.Checked,
                hasActivityDesUrl = cbActivityDes.Checked
            };
            _advanceUrlSetting.Type = urlType;

            // The five operation radios share the form as their container, so only one of them can
            // be checked and at most one branch applies.
            if (radioSetAll.Checked)
            {
                _advanceUrlSetting.Operation = UrlOperation.SetAll;
                _advanceUrlSetting.Text = tbSetAll.Text;
            }
            else if (radioReplace.Checked)
            {
                _advanceUrlSetting.Operation = UrlOperation.Replace;
                _advanceUrlSetting.SrcTextForReplace = tbOrigin.Text;
                _advanceUrlSetting.Text = tbNew.Text;
            }
            else if (radioPreSuf.Checked)
            {
                _advanceUrlSetting.Operation = UrlOperation.PreSuf;
                // radioPre and radioSuf sit in panel1, a separate radio group, so their choice is
                // independent of the operation radios; AddPrefix records which of the two is
                // checked.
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
                _advanceUrlSetting.Operation = UrlOperation.DeleteAll;
            }
            else if (radioDeleteParam.Checked)
            {
                _advanceUrlSetting.Operation = UrlOperation.DeleteParam;
                _advanceUrlSetting.Text = tbDeleteParam.Text;
            }

            // The form is closed through MyTools.FormClose before DialogResult is set to OK.
            MyTools.FormClose(this);
            DialogResult = DialogResult.OK;
        }

        private bool isExistParamName(string url, string name)
        {
            int i = url.IndexOf('?');
            if (i >= 0)
            {
                // When '?' is the last character, the parameter text is empty, so no keys are
                // found.
                var paramStr = i < url.Length - 1 ? url.Substring(i + 1) : string.Empty;
                // HttpUtility.ParseQueryString splits on '&' and '=' and URL-decodes names and
                // values, so an encoded name in the url is matched in its decoded form.
                var paramCollection = System.Web.HttpUtility.ParseQueryString(paramStr);
                foreach (string key in paramCollection.Keys)
                {
                    if (key == name)
                        return true;
                }
            }
            return false;
        }

        private string deleteParam(string url, string name)
        {
            int i = url.IndexOf('?');
            if (i >= 0)
            {
                var paramStr = i < url.Length - 1 ? url.Substring(i + 1) : string.Empty;
                var paramCollection = System.Web.HttpUtility.ParseQueryString(paramStr);
                // Keys are read from a copy, so Remove on paramCollection does not alter the
                // collection being enumerated.
                NameValueCollection tempParamCollection = new NameValueCollection(paramCollection);
                foreach (string key in tempParamCollection.Keys)
                {
                    if (key == name)
                        paramCollection.Remove(key);
                }
                
                // The collection from ParseQueryString turns back into an URL-encoded query string
                // when it is concatenated. The remaining parameters can therefore differ in
                // encoding from the original text, while the part before '?' is kept as it was.
                return paramCollection.Count == 0 ? url.Substring(0, i) : url.Substring(0, i + 1) + paramCollection;
            }
            return url;
        }

        #region 统计关键词/创意/扩展创意/皇冠通用长尾词/子链/链接/图片url中含参数名的个数

        //关键词
        private delegate void UrlUpdateHandler();
        /// <summary>
        /// Counts records, not URL fields. A keyword counts once when its visit or mobile visit URL
        /// carries the parameter, each field only if its box is ticked. The result feeds
        /// showConfirm.
        /// </summary>
        private int keywordContainParamNameCount(List<MKeyWord> matchingKeywords, string paramName)
        {
            return matchingKeywords.FindAll(m =>
                (cbVisitUrl.Checked && isExistParamName(m.VisitUrl, paramName)) ||
                (cbMobileVisitUrl.Checked && isExistParamName(m.MobileVisitUrl, paramName))).Count;
        }

        //创意
        private int ideaContainParamNameCount(List<MIdea> matchingIdeas, string paramName)
        {
            // Same rule for ideas across four URL fields; an idea with two matching fields still
            // counts as one.
            return matchingIdeas.FindAll(m =>
                (cbShowUrl.Checked && isExistParamName(m.ShowUrl, paramName)) ||
                (cbVisitUrl.Checked && isExistParamName(m.VisitUrl, paramName)) ||
                (cbMobileShowUrl.Checked && isExistParamName(m.MobileShowUrl, paramName)) ||
                (cbMobileVisitUrl.Checked && isExistParamName(m.MobileVisitUrl, paramName))
                ).Count;
        }

        //标准超连接位创意
        private int supercrownideaContainParamNameCount(List<MSuperCrownidea> matchingSupercrownideas, string paramName)
        {
            // A super crown idea counts when a named subchain in a ticked rank range has the
            // parameter, or when its first picture has a Pic and that picture's PicUrl has it. The
            // ranges are S0 to S4, Activity1 to Activity2, and Columns and above. PicList[0] must
            // exist.
            return matchingSupercrownideas.FindAll(m =>
                m.SubchainList.Exists(r => (!string.IsNullOrEmpty(r.Name) &&
                    (((cbSubchain.Checked && r.Rank >= SuperCrownideaSubchainRank.S0 && r.Rank <= SuperCrownideaSubchainRank.S4) ||
                        (cbActivityUrl.Checked && r.Rank >= SuperCrownideaSubchainRank.Activity1 && r.Rank <= SuperCrownideaSubchainRank.Activity2) ||
                        (cbColumnsUrl.Checked && r.Rank >= SuperCrownideaSubchainRank.Columns)) &&
                    isExistParamName(r.Url,paramName))) ||
                    (cbPic.Checked && !string.IsNullOrEmpty(m.PicList[0].Pic) && isExistParamName(m.PicList[0].PicUrl, paramName))
                )
                ).Count;
        }
        //皇冠常用词
        private int mobileCrownCommonKeyContainParamNameCount(List<MCrownCommonKey> matchingMobileCrownCommonKeys, string paramName)
        {
            // A crown common key counts when any named mobile-page subchain (IsMbPageSubchain) or
            // any picture with a Pic carries the parameter. The subchain box and the picture box
            // each gate their own part.
            return matchingMobileCrownCommonKeys.FindAll(m => m.SubchainList.Exists(r =>
                    !string.IsNullOrEmpty(r.Name) && cbSubchain.Checked && MCrownCommonKeySubchain.IsMbPageSubchain(r.Rank) && isExistParamName(r.Url, paramName))
                    || m.PicList.Exists(p=>cbPic.Checked && !string.IsNullOrEmpty(p.Pic) && isExistParamName(p.PicUrl,paramName))).Count;
        }
        //标准创意
        private int extraideaContainParamNameCount(List<MExtraidea> matchingExtraideas, string paramName)
        {
            // Extra ideas are read by fixed index, so subchains 0 to 4 and picture 0 must exist.
            // Subchains count only when named and the subchain box is ticked; the picture counts
            // only when it has a Pic and the picture box is ticked.
            return matchingExtraideas.FindAll(m =>
                (cbSubchain.Checked && !string.IsNullOrEmpty(m.SubchainList[0].Name) &&
                    isExistParamName(m.SubchainList[0].Url, paramName)) ||
                (cbSubchain.Checked && !string.IsNullOrEmpty(m.SubchainList[1].Name) &&
                    isExistParamName(m.SubchainList[1].Url, paramName)) ||
                (cbSubchain.Checked && !string.IsNullOrEmpty(m.SubchainList[2].Name) &&
                    isExistParamName(m.SubchainList[2].Url, paramName)) ||
                (cbSubchain.Checked && !string.IsNullOrEmpty(m.SubchainList[3].Name) &&
                    isExistParamName(m.SubchainList[3].Url, paramName)) ||
                (cbSubchain.Checked && !string.IsNullOrEmpty(m.SubchainList[4].Name) &&
                    isExistParamName(m.SubchainList[4].Url, paramName)) ||
                (cbPic.Checked && !string.IsNullOrEmpty(m.PicList[0].Pic) &&
                    isExistParamName(m.PicList[0].PicUrl, paramName))
            ).Count;
        }
        #endregion

        #region 统计关键词/创意/扩展创意/皇冠通用长尾词/子链/链接/图片url中含指定文本的个数

        //关键词
        private int keywordContainTextCount(List<MKeyWord> matchingKeywords, string text)
        {
            return
                matchingKeywords.FindAll(m =>
                    (cbVisitUrl.Checked && m.VisitUrl.Contains(text)) ||
                    (cbMobileVisitUrl.Checked && m.MobileVisitUrl.Contains(text)))
                    .Count;
        }

        //创意
        private int ideaUrlContainTextCount(List<MIdea> matchingIdeas, string text)
        {
            // An idea counts when any of its ticked URL fields contains the text.
            return
                matchingIdeas.FindAll(
                    m => (cbVisitUrl.Checked && m.VisitUrl.Contains(text)) || (cbShowUrl.Checked && m.ShowUrl.Contains(text)) || (cbMobileVisitUrl.Checked && m.MobileVisitUrl.Contains(text)) || (cbMobileShowUrl.Checked && m.MobileShowUrl.Contains(text))).Count;
        }

        //标准创意
        private int extraideaUrlContainTextCount(List<MExtraidea> matchingExtraideas, string text)
        {
            // Tests every named subchain, indexes 0 to 4, and the first picture when it has a Pic.
            return
                matchingExtraideas.FindAll(
                    m => (!string.IsNullOrEmpty(m.SubchainList[0].Name) && m.SubchainList[0].Url.Contains(text)) ||
                                      (!string.IsNullOrEmpty(m.SubchainList[1].Name) && m.SubchainList[1].Url.Contains(text)) ||
                                      (!string.IsNullOrEmpty(m.SubchainList[2].Name) && m.SubchainList[2].Url.Contains(text)) ||
                                      (!string.IsNullOrEmpty(m.SubchainList[3].Name) && m.SubchainList[3].Url.Contains(text)) ||
                                      (!string.IsNullOrEmpty(m.SubchainList[4].Name) && m.SubchainList[4].Url.Contains(text)) ||
                                      (!string.IsNullOrEmpty(m.PicList[0].Pic) && m.PicList[0].PicUrl.Contains(text)))
                    .Count;
        }

        //皇冠常用词
        private int mobileCrownCommonKeyUrlContainTextCount(List<MCrownCommonKey> matchingCrownCommonKeys, string text)
        {
            // A crown common key counts when any named subchain or any picture with a Pic contains
            // the text, across all ranks.
            return
                matchingCrownCommonKeys.FindAll(m => m.SubchainList.Exists(
                    r => !string.IsNullOrEmpty(r.Name) && r.Url.Contains(text)) || m.PicList.Exists(p => !string.IsNullOrEmpty(p.Pic) && p.PicUrl.Contains(text)))
                    .Count;
        }

        //标准长尾词
        private int supercrownideaUrlContainTextCount(List<MSuperCrownidea> matchingSupercrownideas, string text)
        {
            // Used for both PC and mobile super crown ideas; it covers every named subchain and
            // every picture with a Pic.
            return
                matchingSupercrownideas.FindAll(m => m.SubchainList.Exists(r => !string.IsNullOrEmpty(r.Name) && r.Url.Contains(text))
                    || m.PicList.Exists(p => !string.IsNullOrEmpty(p.Pic) && p.PicUrl.Contains(text)))
                    .Count;
        }
        #endregion
        
        /// <summary>
        /// Applies the chosen operation to one batch. It loads the batch's records for the current
        /// kind, checks the operation's input, then calls the matching helper, which edits the
        /// records in memory and saves them. Operations are chosen in the order set all, replace,
        /// prefix/suffix, delete parameter; anything else falls through to clearing URLs.
        /// </summary>
        private void updateUrl(List<string> uuids)
        {
            // For ideas with no URL-type box ticked, warns and returns before loading anything,
            // leaving this batch as it was.
            if (materialType == AdvancedEditMaterialType.idea && !cbVisitUrl.Checked && !cbShowUrl.Checked &&
                !cbMobileShowUrl.Checked && !cbMobileVisitUrl.Checked)
            {
                this.MyMessageDialogShowDialog("提示", "请选择需要修改的URL类型", DialogType.WARNING, MessageBoxButtons.OK);
                return;
            }

            // All six lists start empty, so each helper gets a list even though only one of them
            // is loaded below.
            List<MKeyWord> matchingKeywords = new List<MKeyWord>();
            List<MIdea> matchingIdeas = new List<MIdea>();
            List<MExtraidea> matchingExtraideas = new List<MExtraidea>();
            List<MCrownCommonKey> matchingCrownCommonKeys = new List<MCrownCommonKey>();
            List<MSuperCrownidea> matchingSupercrownideas = new List<MSuperCrownidea>();
            List<MSuperCrownidea> matchingMobileSupercrownideas = new List<MSuperCrownidea>();
            switch (materialType)
            {
                case AdvancedEditMaterialType.Kwd:
                    matchingKeywords = BKeyWord.GetKeywordByKeyworduuids(aDbkey, uuids);
                    break;
                case AdvancedEditMaterialType.idea:
                    matchingIdeas = BIdea.GetIdeaByIDs(aDbkey, uuids);
                    break;
                case AdvancedEditMaterialType.extraidea:
                    matchingExtraideas = BExtraidea.GetExtraideaByIDs(aDbkey, uuids);
                    break;
                case AdvancedEditMaterialType.CrownCommonKey:
                    matchingCrownCommonKeys = BMobileCrownCommonKey.GetExtraideaByIDs(aDbkey, uuids);
                    break;
                case AdvancedEditMaterialType.SuperCrownidea:
                    matchingSupercrownideas = BSuperCrownidea.GetExtraideaByIDs(aDbkey, uuids);
                    break;
                case AdvancedEditMaterialType.MobileSuperCrownIdea:
                    matchingMobileSupercrownideas = BMobileSuperCrownidea.GetExtraideaByIDs(aDbkey, uuids);
                    break;
            }
            // Operation inputs are checked here, once per batch, after the records have been
            // loaded.
            if (radioSetAll.Checked)
            {
                // An empty result from validateDomain is treated as an invalid URL. The user is
                // warned, focus moves to tbSetAll and the batch is left unchanged; each set-all
                // helper calls validateDomain again to get the value it writes.
                if (string.IsNullOrEmpty(BizUrlUtils.validateDomain(tbSetAll.Text)))
                {
                    this.MyMessageDialogShowDialog("提示", "请输入正确的URL", DialogType.WARNING, MessageBoxButtons.OK);
                    tbSetAll.Control_Focus();
                    return;
                }
                var temP = materialType;
                switch (temP)
                {
                    case AdvancedEditMaterialType.Kwd:
                        setAllKeywordVisitUrl(matchingKeywords);
                        break;
                    case AdvancedEditMaterialType.idea:
                        setAllIdeaUrl(matchingIdeas);
                        break;
                    case AdvancedEditMaterialType.extraidea:
                        setAllExtraideaUrl(matchingExtraideas);
                        break;
                    case AdvancedEditMaterialType.CrownCommonKey:
                        setAllCrownCommonKeyUrl(matchingCrownCommonKeys);
                        break;
                    case AdvancedEditMaterialType.SuperCrownidea:
                        setAllSupercrownideaUrl(matchingSupercrownideas);
                        break;
                    case AdvancedEditMaterialType.MobileSuperCrownIdea:
                        setAllMobileSupercrownideaUrl(matchingMobileSupercrownideas);
                        break;
                }
            }
            else if (radioReplace.Checked)
            {
                // Replace needs a non-empty source text. The replacement text may be empty, which
                // removes every occurrence.
                if (string.IsNullOrEmpty(tbOrigin.Text))
                {
                    this.MyMessageDialogShowDialog("提示", "请输入正确的文本", DialogType.WARNING, MessageBoxButtons.OK);
                    tbOrigin.Control_Focus();
                    return;
                }
                var temP = materialType;
                switch (temP)
                {
                    case AdvancedEditMaterialType.Kwd:
                        replaceKeywordVisitUrl(matchingKeywords);
                        break;
                    case AdvancedEditMaterialType.idea:
                        replaceIdeaUrl(matchingIdeas);
                        break;
                    case AdvancedEditMaterialType.extraidea:
                        replaceExtraideaUrl(matchingExtraideas);
                        break;
                    case AdvancedEditMaterialType.CrownCommonKey:
                        replaceMobileCrownCommonKeyUrl(matchingCrownCommonKeys);
                        break;
                    case AdvancedEditMaterialType.SuperCrownidea:
                        replaceSupercrownideaUrl(matchingSupercrownideas);
                        break;
                    case AdvancedEditMaterialType.MobileSuperCrownIdea:
                        replaceMobileSupercrownideaUrl(matchingMobileSupercrownideas);
                        break;
                }
            }
            else if (radioPreSuf.Checked)
            {
                // Repeats the check from btnCommit_Click, here with a message dialog and with
                // focus moved to the box.
                if (string.IsNullOrEmpty(tbPreSuf.Text))
                {
                    this.MyMessageDialogShowDialog("提示", "请输入正确的文本", DialogType.WARNING, MessageBoxButtons.OK);
                    tbPreSuf.Control_Focus();
                    return;
                }
                var temP = materialType;
                switch (temP)
                {
                    case AdvancedEditMaterialType.Kwd:
                        preSufKeywordVisitUrl(matchingKeywords);
                        break;
                    case AdvancedEditMaterialType.idea:
                        preSufIdeaUrl(matchingIdeas);
                        break;
                    case AdvancedEditMaterialType.extraidea:
                        preSufExtraideaUrl(matchingExtraideas);
                        break;
                    case AdvancedEditMaterialType.CrownCommonKey:
                        preSufMobileCrownCommonKeyUrl(matchingCrownCommonKeys);
                        break;
                    case AdvancedEditMaterialType.SuperCrownidea:
                        preSufSupercrownideaUrl(matchingSupercrownideas);
                        break;
                    case AdvancedEditMaterialType.MobileSuperCrownIdea:
                        preSufMobileSupercrownideaUrl(matchingMobileSupercrownideas);
                        break;
                }
            }
            else if (radioDeleteParam.Checked)
            {
                // An empty parameter name is refused before any count or confirmation.
                if (string.IsNullOrEmpty(tbDeleteParam.Text))
                {
                    this.MyMessageDialogShowDialog("提示", "请输入正确的参数", DialogType.WARNING, MessageBoxButtons.OK);
                    tbDeleteParam.Control_Focus();
                    return;
                }
                var temP = materialType;
                switch (temP)
                {
                    case AdvancedEditMaterialType.Kwd:
                        deleteParamKeywordVisitUrl(matchingKeywords);
                        break;
                    case AdvancedEditMaterialType.idea:
                        deleteParamIdeaUrl(matchingIdeas);
                        break;
                    case AdvancedEditMaterialType.extraidea:
                        deleteParamExtraideaUrl(matchingExtraideas);
                        break;
                    case AdvancedEditMaterialType.CrownCommonKey:
                        deleteParamMobileCrownCommonKeyUrl(matchingCrownCommonKeys);
                        break;
                    case AdvancedEditMaterialType.SuperCrownidea:
                        deleteParamSupercrownideaUrl(matchingSupercrownideas);
                        break;
                    case AdvancedEditMaterialType.MobileSuperCrownIdea:
                        deleteParamMobileSupercrownideaUrl(matchingMobileSupercrownideas);
                        break;
                }
            }
            else
            {
                // Reached when none of the four radios above is checked, which is delete-all. No
                // input is needed and no confirmation is asked.
                var temP = materialType;
                switch (temP)
                {
                    case AdvancedEditMaterialType.Kwd:
                        deleteAllKeywordVisitUrl(matchingKeywords);
                        break;
                    case AdvancedEditMaterialType.idea:
                        deleteAllIdeaUrl(matchingIdeas);
                        break;
                    case AdvancedEditMaterialType.extraidea:
                        deleteAllExtraideaUrl(matchingExtraideas);
                        break;
                    case AdvancedEditMaterialType.CrownCommonKey:
                        deleteAllMobileCrownCommonKeyUrl(matchingCrownCommonKeys);
                        break;
                    case AdvancedEditMaterialType.SuperCrownidea:
                        deleteAllSupercrownideaUrl(matchingSupercrownideas);
                        break;
                    case AdvancedEditMaterialType.MobileSuperCrownIdea:
                        deleteAllMobileSupercrownideaUrl(matchingMobileSupercrownideas);
                        break;
                }
            }
        }

        #region 所有选定*都统一设置为
        /// <summary>
        /// Set-all helpers overwrite each ticked field with the validated URL from tbSetAll, then
        /// save; there is no confirmation step.
        /// </summary>
        private void setAllKeywordVisitUrl(List<MKeyWord> matchingKeywords)
        {
            // The text returned by validateDomain is written, not the raw text of the box.
            string newUrl = BizUrlUtils.validateDomain(tbSetAll.Text);
            matchingKeywords.ForEach(k =>
            {
                if (cbVisitUrl.Checked)
                    k.VisitUrl = newUrl;
                if (cbMobileVisitUrl.Checked)
                    k.MobileVisitUrl = newUrl;
            });

            saveKeyword(matchingKeywords);
        }

        /// <summary>
        /// Each of the four idea URL fields is overwritten only when its own box is ticked.
        /// </summary>
        private void setAllIdeaUrl(List<MIdea> matchingIdeas)
        {
            string newUrl = BizUrlUtils.validateDomain(tbSetAll.Text);
            matchingIdeas.ForEach(m =>
            {
                if (cbShowUrl.Checked)
                    m.ShowUrl = newUrl;
                if (cbVisitUrl.Checked)
                    m.VisitUrl = newUrl;
                if (cbMobileVisitUrl.Checked)
                    m.MobileVisitUrl = newUrl;
                if (cbMobileShowUrl.Checked)
                    m.MobileShowUrl = newUrl;
            });

            saveIdea(matchingIdeas);
        }

        /// <summary>
        /// Subchains 0 to 4 are set only when they have a Name, so unnamed slots keep their URL.
        /// Picture 0 is set only when it has a Pic.
        /// </summary>
        private void setAllExtraideaUrl(List<MExtraidea> matchingExtraideas)
        {
            string newUrl = BizUrlUtils.validateDomain(tbSetAll.Text);
            matchingExtraideas.ForEach(m =>
            {
                if (cbSubchain.Checked)
                {
                    if (!string.IsNullOrEmpty(m.SubchainList[0].Name))
                        m.SubchainList[0].Url = newUrl;
                    if (!string.IsNullOrEmpty(m.SubchainList[1].Name))
                        m.SubchainList[1].Url = newUrl;
                    if (!string.IsNullOrEmpty(m.SubchainList[2].Name))
                        m.SubchainList[2].Url = newUrl;
                    if (!string.IsNullOrEmpty(m.SubchainList[3].Name))
                        m.SubchainList[3].Url = newUrl;
                    if (!string.IsNullOrEmpty(m.SubchainList[4].Name))
                        m.SubchainList[4].Url = newUrl;
                }

                if (cbPic.Checked && !string.IsNullOrEmpty(m.PicList[0].Pic))
                    m.PicList[0].PicUrl = newUrl;
            });

            saveExtraidea(matchingExtraideas);
        }

        /// <summary>
        /// Only mobile-page subchains with a Name and pictures with a Pic receive the new URL.
        /// </summary>
        private void setAllCrownCommonKeyUrl(List<MCrownCommonKey> matchingCrownCommonKeys)
        {
            string newUrl = BizUrlUtils.validateDomain(tbSetAll.Text);
            matchingCrownCommonKeys.ForEach(m =>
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
                    m.PicList.ForEach(p =>
                    {
                        if (!string.IsNullOrEmpty(p.Pic))
                        {
                            p.PicUrl = newUrl;
                        }
                    });
            });

            saveMobileCrownCommonKey(matchingCrownCommonKeys);
        }

        /// <summary>
        /// Each rank range has its own box: subchain ranks above S0 up to S4, Activity1 to
        /// Activity2, and Columns and above. Only named subchains are set.
        /// </summary>
        private void setAllSupercrownideaUrl(List<MSuperCrownidea> matchingSupercrownideas)
        {
            string newUrl = BizUrlUtils.validateDomain(tbSetAll.Text);
            matchingSupercrownideas.ForEach(m =>
            {
                if (cbSubchain.Checked)
                {
                    m.SubchainList.ForEach(r =>
                    {
                        if ((int)r.Rank <= (int)SuperCrownideaSubchainRank.S4 && (int)r.Rank > (int)SuperCrownideaSubchainRank.S0
                            && !string.IsNullOrEmpty(r.Name))
                        {
                            r.Url = newUrl;
                        }
                    });
                }

                if (cbActivityUrl.Checked)
                {
                    m.SubchainList.ForEach(r =>
                    {
                        if ((int)r.Rank <= (int)SuperCrownideaSubchainRank.Activity2 && (int)r.Rank >= (int)SuperCrownideaSubchainRank.Activity1
                            && !string.IsNullOrEmpty(r.Name))
                        {
                            r.Url = newUrl;
                        }
                    });
                }

                if (cbColumnsUrl.Checked)
                {
                    m.SubchainList.ForEach(r =>
                    {
                        if ((int)r.Rank >= (int)SuperCrownideaSubchainRank.Columns
                            && !string.IsNullOrEmpty(r.Name))
                        {
                            r.Url = newUrl;
                        }
                    });
                }

                // Only the first picture is considered, and only when it has a Pic.
                if (cbPic.Checked && !string.IsNullOrEmpty(m.PicList[0].Pic))
                    m.PicList[0].PicUrl = newUrl;
            });

            saveSupercrownidea(matchingSupercrownideas);
        }

        /// <summary>
        /// Mobile helper. Subchains are picked by the MSuperCrownideaSubchain category tests, and
        /// pictures by IsMbActivityImg or IsMbMainImg. Activity subchains and activity images are
        /// touched only when the idea's Style is Activity.
        /// </summary>
        private void setAllMobileSupercrownideaUrl(List<MSuperCrownidea> matchingMobileSupercrownideas)
        {
            string newUrl = BizUrlUtils.validateDomain(tbSetAll.Text);
            matchingMobileSupercrownideas.ForEach(m =>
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

                // Activity-only category: ideas of another style skip this block even when the box
                // is ticked.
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

                // Main images do not depend on the style, and no Pic test is made here.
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

        #region
        private void replaceKeywordVisitUrl(List<MKeyWord> matchingKeywords)
        {
            string originText = tbOrigin.Text;
            string newText = tbNew.Text;
            int count = keywordContainTextCount(matchingKeywords, originText);
            if (!showConfirm(count))
                return;

            // Every ticked field is rewritten and passed through AddHttpHeader, even when it did
            // not contain the source text. saveKeyword later compares each field with its backup
            // to mark what changed.
            matchingKeywords.ForEach(k =>
            {
                if (cbVisitUrl.Checked)
                    k.VisitUrl = MyTools.AddHttpHeader(k.VisitUrl.Replace(originText, newText));
                if (cbMobileVisitUrl.Checked)
                    k.MobileVisitUrl = MyTools.AddHttpHeader(k.MobileVisitUrl.Replace(originText, newText));
            });

            saveKeyword(matchingKeywords);
        }

        /// <summary>
        /// Same flow for ideas, across the four ticked fields.
        /// </summary>
        private void replaceIdeaUrl(List<MIdea> matchingIdeas)
        {
            string originText = tbOrigin.Text;
            string newText = tbNew.Text;
            int count = ideaUrlContainTextCount(matchingIdeas, originText);
            if (!showConfirm(count))
                return;

            matchingIdeas.ForEach(i =>
            {
                if (cbVisitUrl.Checked)
                    i.VisitUrl = MyTools.AddHttpHeader(i.VisitUrl.Replace(originText, newText));
                if (cbShowUrl.Checked)
                    i.ShowUrl = MyTools.AddHttpHeader(i.ShowUrl.Replace(originText, newText));
                if (cbMobileVisitUrl.Checked)
                    i.MobileVisitUrl = MyTools.AddHttpHeader(i.MobileVisitUrl.Replace(originText, newText));
                if (cbMobileShowUrl.Checked)
                    i.MobileShowUrl = MyTools.AddHttpHeader(i.MobileShowUrl.Replace(originText, newText));
            });

            saveIdea(matchingIdeas);
        }

        /// <summary>
        /// Subchains 0 to 4 and picture 0 are addressed by index and must exist. Unnamed subchains
        /// and a picture without a Pic are left alone.
        /// </summary>
        private void replaceExtraideaUrl(List<MExtraidea> matchingExtraideas)
        {
            string originText = tbOrigin.Text;
            string newText = tbNew.Text;
            int count = extraideaUrlContainTextCount(matchingExtraideas, originText);
            if (!showConfirm(count))
                return;

            matchingExtraideas.ForEach(m =>
            {
                if (cbSubchain.Checked)
                {
                    if (!string.IsNullOrEmpty(m.SubchainList[0].Name))
                        m.SubchainList[0].Url = MyTools.AddHttpHeader(m.SubchainList[0].Url.Replace(originText, newText));

                    if (!string.IsNullOrEmpty(m.SubchainList[1].Name))
                        m.SubchainList[1].Url = MyTools.AddHttpHeader(m.SubchainList[1].Url.Replace(originText, newText));

                    if (!string.IsNullOrEmpty(m.SubchainList[2].Name))
                        m.SubchainList[2].Url = MyTools.AddHttpHeader(m.SubchainList[2].Url.Replace(originText, newText));

                    if (!string.IsNullOrEmpty(m.SubchainList[3].Name))
                        m.SubchainList[3].Url = MyTools.AddHttpHeader(m.SubchainList[3].Url.Replace(originText, newText));

                    if (!string.IsNullOrEmpty(m.SubchainList[4].Name))
                        m.SubchainList[4].Url = MyTools.AddHttpHeader(m.SubchainList[4].Url.Replace(originText, newText));
                }

                if (cbPic.Checked && !string.IsNullOrEmpty(m.PicList[0].Pic))
                    m.PicList[0].PicUrl = MyTools.AddHttpHeader(m.PicList[0].PicUrl.Replace(originText, newText));
            });

            saveExtraidea(matchingExtraideas);
        }

        /// <summary>
        /// The conditions are tested per subchain and per picture, so with the subchain box
        /// unticked the loop still runs but changes nothing.
        /// </summary>
        private void replaceMobileCrownCommonKeyUrl(List<MCrownCommonKey> matchingMobileCrownCommonKeys)
        {
            string originText = tbOrigin.Text;
            string newText = tbNew.Text;
            int count = mobileCrownCommonKeyUrlContainTextCount(matchingMobileCrownCommonKeys, originText);
            if (!showConfirm(count))
                return;

            matchingMobileCrownCommonKeys.ForEach(m =>
            {
                m.SubchainList.ForEach(r =>
                {
                    if (!string.IsNullOrEmpty(r.Name) && cbSubchain.Checked && MCrownCommonKeySubchain.IsMbPageSubchain(r.Rank))
                        r.Url = MyTools.AddHttpHeader(r.Url.Replace(originText, newText));
                });

                m.PicList.ForEach(r =>
                {
                    if (!string.IsNullOrEmpty(r.Pic) && cbPic.Checked)
                        r.PicUrl = MyTools.AddHttpHeader(r.PicUrl.Replace(originText, newText));
                });
            });

            saveMobileCrownCommonKey(matchingMobileCrownCommonKeys);
        }

        /// <summary>
        /// Subchains are visited only when at least one of the three range boxes is ticked.
        /// </summary>
        private void replaceSupercrownideaUrl(List<MSuperCrownidea> matchingSupercrownideas)
        {
            string originText = tbOrigin.Text;
            string newText = tbNew.Text;
            int count = supercrownideaUrlContainTextCount(matchingSupercrownideas, originText);
            if (!showConfirm(count))
                return;

            matchingSupercrownideas.ForEach(m =>
            {
                if (cbSubchain.Checked || cbColumnsUrl.Checked || cbActivityUrl.Checked)
                {
                    m.SubchainList.ForEach(r =>
                    {
                        if (!string.IsNullOrEmpty(r.Name))
                        {
                            // The three range tests are joined by ||, so a subchain is replaced
                            // once even if more than one test holds. && binds tighter than ||, so
                            // the first, unparenthesised test groups as one clause.
                            if (cbSubchain.Checked && (int)r.Rank > (int)SuperCrownideaSubchainRank.S0 && (int)r.Rank <= (int)SuperCrownideaSubchainRank.S4
                                || (cbColumnsUrl.Checked && (int)r.Rank >= (int)SuperCrownideaSubchainRank.Columns)
                                || (cbActivityUrl.Checked && (int)r.Rank >= (int)SuperCrownideaSubchainRank.Activity1 && (int)r.Rank <= (int)SuperCrownideaSubchainRank.Activity2))
                                r.Url = MyTools.AddHttpHeader(r.Url.Replace(originText, newText));
                        }
                    });
                }

                if (cbPic.Checked && !string.IsNullOrEmpty(m.PicList[0].Pic))
                    m.PicList[0].PicUrl = MyTools.AddHttpHeader(m.PicList[0].PicUrl.Replace(originText, newText));
            });

            saveSupercrownidea(matchingSupercrownideas);
        }

        /// <summary>
        /// The count uses the same text-count helper as the PC kind. The edit then tests mobile
        /// categories and, for activity categories, the idea's Style.
        /// </summary>
        private void replaceMobileSupercrownideaUrl(List<MSuperCrownidea> matchingMobileSupercrownideas)
        {
            string originText = tbOrigin.Text;
            string newText = tbNew.Text;
            int count = supercrownideaUrlContainTextCount(matchingMobileSupercrownideas, originText);
            if (!showConfirm(count))
                return;

            matchingMobileSupercrownideas.ForEach(m =>
            {
                m.SubchainList.ForEach(r =>
                {
                    if (!string.IsNullOrEmpty(r.Name))
                    {
                        // A named subchain is rewritten once when it is a mobile subchain with its
                        // box ticked, an activity subchain of an Activity-style idea with its box
                        // ticked, or an activity description with its box ticked.
                        if ((cbSubchain.Checked && MSuperCrownideaSubchain.IsMbSubchain(r.Rank)) || 
                            (m.Style == SuperCrownideaStyle.Activity && cbActivitySubchain.Checked
                             && MSuperCrownideaSubchain.IsMbActivitySubchain(r.Rank)) || 
                        (cbActivityDes.Checked && MSuperCrownideaSubchain.IsMbActivityDes(r.Rank)))
                            r.Url = MyTools.AddHttpHeader(r.Url.Replace(originText, newText));
                    }
                });

                m.PicList.ForEach(r =>
                {
                    if (!string.IsNullOrEmpty(r.Pic))
                    {
                        // && binds before ||, so this reads as (Activity style and activity-image
                        // box and activity image) or (main-image box and main image). Pictures
                        // without a Pic are skipped before this test.
                        if (m.Style == SuperCrownideaStyle.Activity && cbActivityImg.Checked && r.IsMbActivityImg()
                                || cbMainImg.Checked && r.IsMbMainImg())
                            r.PicUrl = MyTools.AddHttpHeader(r.PicUrl.Replace(originText, newText));
                    }
                });
            });

            saveMobileSupercrownidea(matchingMobileSupercrownideas);
        }
        #endregion

        #region 前后缀添加以下文本
        /// <summary>
        /// Inserts preText after a leading HTTP or HTTPS protocol constant, or at the very start
        /// when the url begins with neither. For a url P + "a.com/x", where P is one of the two
        /// constants, the result is P + preText + "a.com/x". When prefix is empty, Substring(0)
        /// keeps the whole url.
        /// </summary>
        private string dealwithPreSufText(string preText, string url)
        {
            string prefix = string.Empty;
            // The HTTP constant is tested first, and the first constant that matches is used.
            if (url.StartsWith(CpcConstants.HTTP_URL_PROTOCOL))
                prefix = CpcConstants.HTTP_URL_PROTOCOL;
            else if (url.StartsWith(CpcConstants.HTTPS_URL_PROTOCOL))
                prefix = CpcConstants.HTTPS_URL_PROTOCOL;

            return prefix + preText + url.Substring(prefix.Length);
        }

        private void preSufKeywordVisitUrl(List<MKeyWord> matchingKeywords)
        {
            string preSufText = tbPreSuf.Text;
            matchingKeywords.ForEach(k =>
            {
                // Only radioPre is read for each field; radioSuf is the other choice in panel1.
                if (cbVisitUrl.Checked)
                    k.VisitUrl = MyTools.AddHttpHeader(radioPre.Checked ? dealwithPreSufText(preSufText, k.VisitUrl) : k.VisitUrl + preSufText);
                if (cbMobileVisitUrl.Checked)
                    k.MobileVisitUrl = MyTools.AddHttpHeader(radioPre.Checked ? dealwithPreSufText(preSufText, k.MobileVisitUrl) : k.MobileVisitUrl + preSufText);
            });

            saveKeyword(matchingKeywords);
        }

        /// <summary>
        /// Same for ideas: each of the four fields changes only when its box is ticked.
        /// </summary>
        private void preSufIdeaUrl(List<MIdea> matchingIdeas)
        {
            string preSufText = tbPreSuf.Text;
            matchingIdeas.ForEach(i =>
            {
                if (cbVisitUrl.Checked)
                    i.VisitUrl = MyTools.AddHttpHeader(radioPre.Checked ? dealwithPreSufText(preSufText, i.VisitUrl) : i.VisitUrl + preSufText);
                if (cbShowUrl.Checked)
                    i.ShowUrl = MyTools.AddHttpHeader(radioPre.Checked ? dealwithPreSufText(preSufText, i.ShowUrl) : i.ShowUrl + preSufText);
                if (cbMobileVisitUrl.Checked)
                    i.MobileVisitUrl = MyTools.AddHttpHeader(radioPre.Checked ? dealwithPreSufText(preSufText, i.MobileVisitUrl) : i.MobileVisitUrl + preSufText);
                if (cbMobileShowUrl.Checked)
                    i.MobileShowUrl = MyTools.AddHttpHeader(radioPre.Checked ? dealwithPreSufText(preSufText, i.MobileShowUrl) : i.MobileShowUrl + preSufText);
            });

            saveIdea(matchingIdeas);
        }

        /// <summary>
        /// Indexes 0 to 4 and picture 0 must exist. Unnamed subchains and a picture without a Pic
        /// are unchanged.
        /// </summary>
        private void preSufExtraideaUrl(List<MExtraidea> matchingExtraideas)
        {
            string preSufText = tbPreSuf.Text;
            matchingExtraideas.ForEach(m =>
            {
                if (cbSubchain.Checked)
                {
                    if (!string.IsNullOrEmpty(m.SubchainList[0].Name))
                        m.SubchainList[0].Url = MyTools.AddHttpHeader(radioPre.Checked ? dealwithPreSufText(preSufText, m.SubchainList[0].Url) : m.SubchainList[0].Url + preSufText);

                    if (!string.IsNullOrEmpty(m.SubchainList[1].Name))
                        m.SubchainList[1].Url = MyTools.AddHttpHeader(radioPre.Checked ? dealwithPreSufText(preSufText, m.SubchainList[1].Url) : m.SubchainList[1].Url + preSufText);

                    if (!string.IsNullOrEmpty(m.SubchainList[2].Name))
                        m.SubchainList[2].Url = MyTools.AddHttpHeader(radioPre.Checked ? dealwithPreSufText(preSufText, m.SubchainList[2].Url) : m.SubchainList[2].Url + preSufText);

                    if (!string.IsNullOrEmpty(m.SubchainList[3].Name))
                        m.SubchainList[3].Url = MyTools.AddHttpHeader(radioPre.Checked ? dealwithPreSufText(preSufText, m.SubchainList[3].Url) : m.SubchainList[3].Url + preSufText);

                    if (!string.IsNullOrEmpty(m.SubchainList[4].Name))
                        m.SubchainList[4].Url = MyTools.AddHttpHeader(radioPre.Checked ? dealwithPreSufText(preSufText, m.SubchainList[4].Url) : m.SubchainList[4].Url + preSufText);
                }

                if (cbPic.Checked && !string.IsNullOrEmpty(m.PicList[0].Pic))
                    m.PicList[0].PicUrl = MyTools.AddHttpHeader(radioPre.Checked ? dealwithPreSufText(preSufText, m.PicList[0].PicUrl) : m.PicList[0].PicUrl + preSufText);
            });

            saveExtraidea(matchingExtraideas);
        }

        /// <summary>
        /// Mobile-page subchains with a Name and pictures with a Pic get the text when their boxes
        /// are ticked.
        /// </summary>
        private void preSufMobileCrownCommonKeyUrl(List<MCrownCommonKey> matchingMobileCrownCommonKeys)
        {
            string preSufText = tbPreSuf.Text;
            matchingMobileCrownCommonKeys.ForEach(m =>
            {
                m.SubchainList.ForEach(r =>
                {
                    if (!string.IsNullOrEmpty(r.Name) && cbSubchain.Checked && MCrownCommonKeySubchain.IsMbPageSubchain(r.Rank))
                        r.Url = MyTools.AddHttpHeader(radioPre.Checked ? dealwithPreSufText(preSufText, r.Url) : r.Url + preSufText);
                });

                m.PicList.ForEach(r =>
                {
                    if (!string.IsNullOrEmpty(r.Pic) && cbPic.Checked)
                        r.PicUrl = MyTools.AddHttpHeader(radioPre.Checked ? dealwithPreSufText(preSufText, r.PicUrl) : r.PicUrl + preSufText);
                });
            });

            saveMobileCrownCommonKey(matchingMobileCrownCommonKeys);
        }

        /// <summary>
        /// Subchains are visited whatever boxes are ticked; the branch tests decide which ones
        /// change.
        /// </summary>
        private void preSufSupercrownideaUrl(List<MSuperCrownidea> matchingSupercrownideas)
        {
            string preSufText = tbPreSuf.Text;
            matchingSupercrownideas.ForEach(m =>
            {
                m.SubchainList.ForEach(r =>
                {
                    if (!string.IsNullOrEmpty(r.Name))
                    {
                        // The else-if chain gives each subchain the text at most once, even if its
                        // rank met more than one test, so a prefix is not added twice to one URL.
                        if (cbSubchain.Checked && (int)r.Rank > (int)SuperCrownideaSubchainRank.S0 && (int)r.Rank <= (int)SuperCrownideaSubchainRank.S4)
                            r.Url = MyTools.AddHttpHeader(radioPre.Checked ? dealwithPreSufText(preSufText, r.Url) : r.Url + preSufText);
                        else if (cbActivityUrl.Checked && (int)r.Rank >= (int)SuperCrownideaSubchainRank.Activity1 && (int)r.Rank <= (int)SuperCrownideaSubchainRank.Activity2)
                            r.Url = MyTools.AddHttpHeader(radioPre.Checked ? dealwithPreSufText(preSufText, r.Url) : r.Url + preSufText);
                        else if (cbColumnsUrl.Checked && (int)r.Rank >= (int)SuperCrownideaSubchainRank.Columns)
                            r.Url = MyTools.AddHttpHeader(radioPre.Checked ? dealwithPreSufText(preSufText, r.Url) : r.Url + preSufText);
                    }
                });

                if (cbPic.Checked && !string.IsNullOrEmpty(m.PicList[0].Pic))
                    m.PicList[0].PicUrl = MyTools.AddHttpHeader(radioPre.Checked ? dealwithPreSufText(preSufText, m.PicList[0].PicUrl) : m.PicList[0].PicUrl + preSufText);
            });

            saveSupercrownidea(matchingSupercrownideas);
        }

        /// <summary>
        /// Mobile variant. Categories and styles are as in the replace helper, and the else-if
        /// chain keeps each subchain to one addition.
        /// </summary>
        private void preSufMobileSupercrownideaUrl(List<MSuperCrownidea> matchingMobileSupercrownideas)
        {
            string preSufText = tbPreSuf.Text;
            matchingMobileSupercrownideas.ForEach(m =>
            {
                m.SubchainList.ForEach(r =>
                {
                    if (!string.IsNullOrEmpty(r.Name))
                    {
                        if (cbSubchain.Checked && MSuperCrownideaSubchain.IsMbSubchain(r.Rank))
                            {
                                r.Url = MyTools.AddHttpHeader(radioPre.Checked ? dealwithPreSufText(preSufText, r.Url) : r.Url + preSufText);
                            }
                        else if (m.Style == SuperCrownideaStyle.Activity && cbActivitySubchain.Checked 
                            && MSuperCrownideaSubchain.IsMbActivitySubchain(r.Rank))
                            {
                                r.Url = MyTools.AddHttpHeader(radioPre.Checked ? dealwithPreSufText(preSufText, r.Url) : r.Url + preSufText);
                            }
                        else if (cbActivityDes.Checked && MSuperCrownideaSubchain.IsMbActivityDes(r.Rank))
                            {
                                r.Url = MyTools.AddHttpHeader(radioPre.Checked ? dealwithPreSufText(preSufText, r.Url) : r.Url + preSufText);
                            }
                    }
                });

                // Each picture with a Pic gets the text once, when it is an activity image of an
                // Activity-style idea with that box ticked, or a main image with its box ticked.
                m.PicList.ForEach( r =>
                {
                    if (!string.IsNullOrEmpty(r.Pic))
                    {
                        if (m.Style == SuperCrownideaStyle.Activity && cbActivityImg.Checked && r.IsMbActivityImg()
                            || cbMainImg.Checked && r.IsMbMainImg())
                            r.PicUrl = MyTools.AddHttpHeader(radioPre.Checked ? dealwithPreSufText(preSufText, r.PicUrl) : r.PicUrl + preSufText);
                    }
                });
            });
            saveMobileSupercrownidea(matchingMobileSupercrownideas);
        }
        #endregion

        #region 从所有选定*中删除一定参数

        /// <summary>
        /// Delete-parameter helpers count the records whose ticked fields carry the parameter,
        /// confirm through showConfirm, then run deleteParam on every ticked field. A field that
        /// has a query but lacks the parameter still has its query rebuilt, and AddHttpHeader is
        /// applied to every ticked field.
        /// </summary>
        private void deleteParamKeywordVisitUrl(List<MKeyWord> matchingKeywords)
        {
            string deleteParamName = tbDeleteParam.Text;
            int count = keywordContainParamNameCount(matchingKeywords, deleteParamName);
            if (!showConfirm(count))
                return;

            matchingKeywords.ForEach(k =>
            {
                if (cbVisitUrl.Checked)
                    k.VisitUrl = MyTools.AddHttpHeader(deleteParam(k.VisitUrl, deleteParamName));
                if (cbMobileVisitUrl.Checked)
                    k.MobileVisitUrl = MyTools.AddHttpHeader(deleteParam(k.MobileVisitUrl, deleteParamName));
            });

            saveKeyword(matchingKeywords);
        }

        /// <summary>
        /// Same flow for the four idea fields.
        /// </summary>
        private void deleteParamIdeaUrl(List<MIdea> matchingIdeas)
        {
            string deleteParamName = tbDeleteParam.Text;
            int count = ideaContainParamNameCount(matchingIdeas, deleteParamName);
            if (!showConfirm(count))
                return;

            matchingIdeas.ForEach(i =>
            {
                if (cbVisitUrl.Checked)
                    i.VisitUrl = MyTools.AddHttpHeader(deleteParam(i.VisitUrl, deleteParamName));
                if (cbShowUrl.Checked)
                    i.ShowUrl = MyTools.AddHttpHeader(deleteParam(i.ShowUrl, deleteParamName));
                if (cbMobileVisitUrl.Checked)
                    i.MobileVisitUrl = MyTools.AddHttpHeader(deleteParam(i.MobileVisitUrl, deleteParamName));
                if (cbMobileShowUrl.Checked)
                    i.MobileShowUrl = MyTools.AddHttpHeader(deleteParam(i.MobileShowUrl, deleteParamName));
            });

            saveIdea(matchingIdeas);
        }

        /// <summary>
        /// Index-based like the other extra idea helpers: subchains 0 to 4 and picture 0.
        /// </summary>
        private void deleteParamExtraideaUrl(List<MExtraidea> matchingExtraideas)
        {
            string deleteParamName = tbDeleteParam.Text;
            int count = extraideaContainParamNameCount(matchingExtraideas, deleteParamName);
            if (!showConfirm(count))
                return;

            matchingExtraideas.ForEach(m =>
            {
                if (cbSubchain.Checked)
                {
                    if (!string.IsNullOrEmpty(m.SubchainList[0].Name))
                        m.SubchainList[0].Url = MyTools.AddHttpHeader(deleteParam(m.SubchainList[0].Url, deleteParamName));

                    if (!string.IsNullOrEmpty(m.SubchainList[1].Name))
                        m.SubchainList[1].Url = MyTools.AddHttpHeader(deleteParam(m.SubchainList[1].Url, deleteParamName));

                    if (!string.IsNullOrEmpty(m.SubchainList[2].Name))
                        m.SubchainList[2].Url = MyTools.AddHttpHeader(deleteParam(m.SubchainList[2].Url, deleteParamName));

                    if (!string.IsNullOrEmpty(m.SubchainList[3].Name))
                        m.SubchainList[3].Url = MyTools.AddHttpHeader(deleteParam(m.SubchainList[3].Url, deleteParamName));

                    if (!string.IsNullOrEmpty(m.SubchainList[4].Name))
                        m.SubchainList[4].Url = MyTools.AddHttpHeader(deleteParam(m.SubchainList[4].Url, deleteParamName));
                }

                if (cbPic.Checked && !string.IsNullOrEmpty(m.PicList[0].Pic))
                    m.PicList[0].PicUrl = MyTools.AddHttpHeader(deleteParam(m.PicList[0].PicUrl, deleteParamName));
            });

            saveExtraidea(matchingExtraideas);
        }

        /// <summary>
        /// Subchains need a Name, the mobile-page rank and a ticked subchain box. Pictures are
        /// processed when the picture box is ticked, whether or not they have a Pic.
        /// </summary>
        private void deleteParamMobileCrownCommonKeyUrl(List<MCrownCommonKey> matchingMobileCrownCommonKeys)
        {
            string deleteParamName = tbDeleteParam.Text;
            int count = mobileCrownCommonKeyContainParamNameCount(matchingMobileCrownCommonKeys, deleteParamName);
            if (!showConfirm(count))
                return;

            matchingMobileCrownCommonKeys.ForEach(m =>
            {
                m.SubchainList.ForEach(r =>
                {
                    if (!string.IsNullOrEmpty(r.Name) && cbSubchain.Checked && MCrownCommonKeySubchain.IsMbPageSubchain(r.Rank))
                        r.Url = MyTools.AddHttpHeader(deleteParam(r.Url, deleteParamName));
                });

                if (cbPic.Checked)
                {
                    m.PicList.ForEach(r =>
                    {
                        if (cbPic.Checked)
                            r.PicUrl = MyTools.AddHttpHeader(deleteParam(r.PicUrl, deleteParamName));
                    });
                }
            });

            saveMobileCrownCommonKey(matchingMobileCrownCommonKeys);
        }

        /// <summary>
        /// Rank ranges are as in the other PC super crown helpers; picture 0 is handled only when
        /// it has a Pic.
        /// </summary>
        private void deleteParamSupercrownideaUrl(List<MSuperCrownidea> matchingSupercrownideas)
        {
            string deleteParamName = tbDeleteParam.Text;
            int count = supercrownideaContainParamNameCount(matchingSupercrownideas, deleteParamName);
            if (!showConfirm(count))
                return;

            matchingSupercrownideas.ForEach(m =>
            {
                m.SubchainList.ForEach(r =>
                {
                    if (!string.IsNullOrEmpty(r.Name))
                    {
                        if (cbSubchain.Checked && (int)r.Rank > (int)SuperCrownideaSubchainRank.S0 && (int)r.Rank <= (int)SuperCrownideaSubchainRank.S4
                            || (cbActivityUrl.Checked && (int)r.Rank <= (int)SuperCrownideaSubchainRank.Activity2 && (int)r.Rank >= (int)SuperCrownideaSubchainRank.Activity1)
                            || (cbColumnsUrl.Checked && (int)r.Rank >= (int)SuperCrownideaSubchainRank.Columns))
                            r.Url = MyTools.AddHttpHeader(deleteParam(r.Url, deleteParamName));
                    }
                });

                if (cbPic.Checked && !string.IsNullOrEmpty(m.PicList[0].Pic))
                    m.PicList[0].PicUrl = MyTools.AddHttpHeader(deleteParam(m.PicList[0].PicUrl, deleteParamName));
            });

            saveSupercrownidea(matchingSupercrownideas);
        }

        /// <summary>
        /// Mobile variant. Here subchain and picture categories are chosen by the boxes and the
        /// category tests alone, without reading the idea's Style.
        /// </summary>
        private void deleteParamMobileSupercrownideaUrl(List<MSuperCrownidea> matchingMobileSupercrownideas)
        {
            string deleteParamName = tbDeleteParam.Text;
            // The mobile count tests the same mobile subchain categories and images edited below.
            int count = matchingMobileSupercrownideas.FindAll(m =>
                m.SubchainList.Exists(r => !string.IsNullOrEmpty(r.Name) &&
                    ((cbSubchain.Checked && MSuperCrownideaSubchain.IsMbSubchain(r.Rank))
                    || (cbActivitySubchain.Checked && MSuperCrownideaSubchain.IsMbActivitySubchain(r.Rank))
                    || (cbActivityDes.Checked && MSuperCrownideaSubchain.IsMbActivityDes(r.Rank)))
                    && isExistParamName(r.Url, deleteParamName))
                || m.PicList.Exists(r => (cbActivityImg.Checked && r.IsMbActivityImg() || cbMainImg.Checked && r.IsMbMainImg())
                    && isExistParamName(r.PicUrl, deleteParamName))).Count;
            // On a zero count or a No answer, this batch is left unsaved.
            if (!showConfirm(count))
                return;

            matchingMobileSupercrownideas.ForEach(m =>
            {
                m.SubchainList.ForEach(r =>
                {
                    if (!string.IsNullOrEmpty(r.Name))
                    {
                        if ((cbSubchain.Checked && MSuperCrownideaSubchain.IsMbSubchain(r.Rank))
                        || (cbActivitySubchain.Checked && MSuperCrownideaSubchain.IsMbActivitySubchain(r.Rank))
                        || (cbActivityDes.Checked && MSuperCrownideaSubchain.IsMbActivityDes(r.Rank)))
                            r.Url = MyTools.AddHttpHeader(deleteParam(r.Url, deleteParamName));
                    }
                });

                // Pictures are edited when the activity or main image box is ticked.
                if (cbActivityImg.Checked || cbMainImg.Checked)
                {
                    m.PicList.ForEach(r =>
                    {
                        if(cbActivityImg.Checked && r.IsMbActivityImg() || cbMainImg.Checked && r.IsMbMainImg())
                            r.PicUrl = MyTools.AddHttpHeader(deleteParam(r.PicUrl, deleteParamName));
                    });
                }
            });

            saveMobileSupercrownidea(matchingMobileSupercrownideas);
        }
        #endregion

        #region 删除所有选定网址

        /// <summary>
        /// Clear helpers set each ticked field to an empty string and save; there is no
        /// confirmation.
        /// </summary>
        private void deleteAllKeywordVisitUrl(List<MKeyWord> matchingKeywords)
        {
            matchingKeywords.ForEach(k =>
            {
                if (cbVisitUrl.Checked)
                    k.VisitUrl = string.Empty;
                if (cbMobileVisitUrl.Checked)
                    k.MobileVisitUrl = string.Empty;
            });

            saveKeyword(matchingKeywords);
        }

        /// <summary>
        /// The four idea fields are cleared independently, each by its own box.
        /// </summary>
        private void deleteAllIdeaUrl(List<MIdea> matchingIdeas)
        {
            matchingIdeas.ForEach(i =>
            {
                if (cbVisitUrl.Checked)
                    i.VisitUrl = string.Empty;
                if (cbShowUrl.Checked)
                    i.ShowUrl = string.Empty;
                if (cbMobileShowUrl.Checked)
                    i.MobileShowUrl = string.Empty;
                if (cbMobileVisitUrl.Checked)
                    i.MobileVisitUrl = string.Empty;
            });

            saveIdea(matchingIdeas);
        }

        private void deleteAllExtraideaUrl(List<MExtraidea> matchingExtraideas)
        {
            matchingExtraideas.ForEach(m =>
            {
                if (cbSubchain.Checked)
                {
                    // All five subchain URLs are cleared whether or not a subchain has a Name, and
                    // picture 0 is cleared whether or not it has a Pic.
                    m.SubchainList[0].Url = m.SubchainList[1].Url = m.SubchainList[2].Url = m.SubchainList[3].Url = m.SubchainList[4].Url = string.Empty;
                }

                if (cbPic.Checked)
                    m.PicList[0].PicUrl = string.Empty;
            });

            saveExtraidea(matchingExtraideas);
        }

        /// <summary>
        /// Clears mobile-page subchain URLs without a Name test, and every picture URL when the
        /// picture box is ticked.
        /// </summary>
        private void deleteAllMobileCrownCommonKeyUrl(List<MCrownCommonKey> matchingMobileCrownCommonKeys)
        {
            matchingMobileCrownCommonKeys.ForEach(m =>
            {
                m.SubchainList.ForEach(r =>
                {
                    if (cbSubchain.Checked && MCrownCommonKeySubchain.IsMbPageSubchain(r.Rank))
                        r.Url = string.Empty;
                });

                if (cbPic.Checked)
                {
                    m.PicList.ForEach(r =>
                    {
                        if (cbPic.Checked)
                            r.PicUrl = string.Empty;
                    });
                }
            });

            saveMobileCrownCommonKey(matchingMobileCrownCommonKeys);
        }

        /// <summary>
        /// Rank ranges are as elsewhere, but there is no Name test, so unnamed subchains in a
        /// ticked range are cleared too.
        /// </summary>
        private void deleteAllSupercrownideaUrl(List<MSuperCrownidea> matchingSupercrownideas)
        {
            matchingSupercrownideas.ForEach(m =>
            {
                m.SubchainList.ForEach(r =>
                {
                    if ((cbSubchain.Checked && (int)r.Rank > (int)SuperCrownideaSubchainRank.S0 && (int)r.Rank <= (int)SuperCrownideaSubchainRank.S4)
                        || (cbActivityUrl.Checked && (int)r.Rank <= (int)SuperCrownideaSubchainRank.Activity2 && (int)r.Rank >= (int)SuperCrownideaSubchainRank.Activity1)
                        || (cbColumnsUrl.Checked && (int)r.Rank >= (int)SuperCrownideaSubchainRank.Columns))
                    {
                        r.Url = string.Empty;
                    }
                });

                // PicList[0] must exist; it is cleared without a Pic test.
                if (cbPic.Checked)
                    m.PicList[0].PicUrl = string.Empty;

            });

            saveSupercrownidea(matchingSupercrownideas);
        }

        /// <summary>
        /// Only the category tests apply; Style and Name are not read, so matching subchains and
        /// images are cleared for every idea in the batch.
        /// </summary>
        private void deleteAllMobileSupercrownideaUrl(List<MSuperCrownidea> matchingMobileSupercrownideas)
        {
            matchingMobileSupercrownideas.ForEach(m =>
            {
                m.SubchainList.ForEach(r =>
                {
                    if ((cbSubchain.Checked && MSuperCrownideaSubchain.IsMbSubchain(r.Rank))
                        || (cbActivitySubchain.Checked && MSuperCrownideaSubchain.IsMbActivitySubchain(r.Rank))
                        || (cbActivityDes.Checked && MSuperCrownideaSubchain.IsMbActivityDes(r.Rank)))
                        r.Url = string.Empty;
                });

                m.PicList.ForEach(r =>
                {
                    if (cbActivityImg.Checked && r.IsMbActivityImg() || cbMainImg.Checked && r.IsMbMainImg())
                        r.PicUrl = string.Empty;
                });
            });

            saveMobileSupercrownidea(matchingMobileSupercrownideas);
        }

        #endregion

        #region 保存

        /// <summary>
        /// Saves edited keywords. For records not tagged Offline, each URL field is marked Normal
        /// when it equals its backup and Modified otherwise, so a field edited back to its original
        /// value counts as unchanged. GetTag and Validate then refresh the record's tag and local
        /// state, each edited keyword is dropped from BKeyWord.bindingDataKey, and both URL columns
        /// are written.
        /// </summary>
        private void saveKeyword(List<MKeyWord> matchingKeywords)
        {
            foreach (MKeyWord key in matchingKeywords)
            {
                // Offline records keep their existing field tags; only GetTag and Validate below
                // run for them.
                if (key.Tag != OnlineType.Offline)
                {
                    if (key.VisitUrlBackup == key.VisitUrl)
                        key.VisitUrlTag = ColumnState.Normal;
                    else
                        key.VisitUrlTag = ColumnState.Modified;
                    if (key.MobileVisitUrlBackup == key.MobileVisitUrl)
                        key.MobileVisitUrlTag = ColumnState.Normal;
                    else
                        key.MobileVisitUrlTag = ColumnState.Modified;
                }
                //修改状态 
                ModelService.KeywordValue.GetTag(key);
                // Keywords are revalidated after every operation.
                key.LocalState = ModelService.KeywordValue.Validate(key, BAccount.CurrentAccount.domains);

                // The dictionary is checked for null before locking, because lock on a null
                // reference throws. Entries are removed under the lock because the dictionary is
                // shared.
                if (BKeyWord.bindingDataKey != null)
                {
                    lock (BKeyWord.bindingDataKey)
                    {
                        if (BKeyWord.bindingDataKey.ContainsKey(key.KeyWorduuid))
                        {
                            BKeyWord.bindingDataKey.Remove(key.KeyWorduuid);
                        }
                    }
                }
            }

            // Both update calls run whatever boxes were ticked.
            BKeyWord.UpdateUrl(aDbkey, matchingKeywords, null);
            BKeyWord.UpdateMobileVisitUrl(aDbkey, matchingKeywords, null);
        }

        /// <summary>
        /// Saves ideas, then re-checks duplicates. Each idea's repeat tag is recorded before and
        /// after it is recomputed, storage validates the touched groups and tags, and every idea
        /// sharing an old or a new tag is evicted from BIdea.bindingDataKey.
        /// </summary>
        private void saveIdea(List<MIdea> matchingIdeas)
        {
            MAccount _currentAccount = BAccount.GetAccountByAccountId(aDbkey, BUser.CurrentUser.AccountID);
            // hsPcRepeatTags collects each idea's tag from before recomputation, and
            // hsMbRepeatTags the tag from after it.
            HashSet<string> hsPcRepeatTags = new HashSet<string>();
            HashSet<string> hsMbRepeatTags = new HashSet<string>();
            HashSet<string> groupUuids = new HashSet<string>();

            foreach (MIdea idea in matchingIdeas)
            {
                if (idea.Tag != OnlineType.Offline)
                {
                    if (idea.VisitUrl == idea.VisitUrlBackup)
                        idea.VisitUrlTag = ColumnState.Normal;
                    else
                        idea.VisitUrlTag = ColumnState.Modified;
                    if (idea.ShowUrl == idea.ShowUrlBackup)
                        idea.ShowUrlTag = ColumnState.Normal;
                    else
                        idea.ShowUrlTag = ColumnState.Modified;
                    if (idea.MobileVisitUrl == idea.MobileVisitUrlBackup)
                        idea.MobileVisitUrlTag = ColumnState.Normal;
                    else
                        idea.MobileVisitUrlTag = ColumnState.Modified;
                    if (idea.MobileShowUrl == idea.MobileShowUrlBackup)
                        idea.MobileShowUrlTag = ColumnState.Normal;
                    else
                        idea.MobileShowUrlTag = ColumnState.Modified;
                }

                if (!groupUuids.Contains(idea.Groupuuid))
                {
                    groupUuids.Add(idea.Groupuuid);
                }
                // Recorded before the overwrite below; the old tag lets the later lookup also
                // reach ideas that shared this idea's tag before the edit.
                hsPcRepeatTags.Add(idea.RepeatTag.ToString());
                // Recomputed from the group, title, two descriptions, show URL and visit URL, so a
                // URL edit can change it.
                idea.RepeatTag = ModelService.IdeaValue.GetIdeaRepeatTag(idea.Groupuuid, idea.Title, idea.Description1, idea.Description2, idea.ShowUrl, idea.VisitUrl);
                hsMbRepeatTags.Add(idea.RepeatTag.ToString());
                //修改状态
                ModelService.IdeaValue.GetTag(idea);
                idea.LocalState = ModelService.IdeaValue.Validate(idea, BAccount.CurrentAccount.domains);
            }

            BIdea.UpdateUrl(aDbkey, matchingIdeas, null);
            // Validation runs in storage for all touched groups, with both tag sets and the
            // haveTitle column.
            BIdea.DataValidation(aDbkey, new List<string>(groupUuids).ToArray(), new List<string>(hsPcRepeatTags).ToArray(), new List<string>(hsMbRepeatTags).ToArray(),
                new EValidationcolumn[] {  EValidationcolumn.haveTitle});
            // The union lets one lookup fetch every idea holding either an old or a new tag. For
            // example, an idea moving from tag T1 to T2 evicts all ideas under T1 and under T2.
            hsPcRepeatTags.UnionWith(hsMbRepeatTags);
            List<string> allRepeatIdeauuids = BIdea.GetIdeaUuidsByRepeatTags(aDbkey,new List<string>(hsPcRepeatTags).ToArray());

            // Evicts every idea from that lookup, not only the edited ones, while holding a lock
            // on the shared dictionary.
            lock (BIdea.bindingDataKey)
            {
                foreach (var item in allRepeatIdeauuids)
                {
                    if (BIdea.bindingDataKey.ContainsKey(item))
                    {
                        BIdea.bindingDataKey.Remove(item);
                    }
                }
            }
        }

        /// <summary>
        /// Extra idea save. For records not Offline it tags the five subchains and picture 0 by
        /// index, then refreshes the tag and local state, writes the records with BExtraidea.Update
        /// and evicts the edited uuids from BExtraidea.bindingDataKey under its lock.
        /// </summary>
        private void saveExtraidea(List<MExtraidea> matchingExtraideas)
        {
            MAccount _currentAccount = BAccount.GetAccountByAccountId(aDbkey, BUser.CurrentUser.AccountID);
            HashSet<string> groupUuids = new HashSet<string>();
            foreach (MExtraidea extraidea in matchingExtraideas)
            {
                // Every slot is compared, edited or not, so each slot's tag reflects its current
                // value against its backup.
                if (extraidea.Tag != OnlineType.Offline)
                {
                    if (extraidea.SubchainList[0].Url == extraidea.SubchainList[0].UrlBackup)
                        extraidea.SubchainList[0].UrlTag = ColumnState.Normal;
                    else
                        extraidea.SubchainList[0].UrlTag = ColumnState.Modified;

                    if (extraidea.SubchainList[1].Url == extraidea.SubchainList[1].UrlBackup)
                        extraidea.SubchainList[1].UrlTag = ColumnState.Normal;
                    else
                        extraidea.SubchainList[1].UrlTag = ColumnState.Modified;

                    if (extraidea.SubchainList[2].Url == extraidea.SubchainList[2].UrlBackup)
                        extraidea.SubchainList[2].UrlTag = ColumnState.Normal;
                    else
                        extraidea.SubchainList[2].UrlTag = ColumnState.Modified;

                    if (extraidea.SubchainList[3].Url == extraidea.SubchainList[3].UrlBackup)
                        extraidea.SubchainList[3].UrlTag = ColumnState.Normal;
                    else
                        extraidea.SubchainList[3].UrlTag = ColumnState.Modified;

                    if (extraidea.SubchainList[4].Url == extraidea.SubchainList[4].UrlBackup)
                        extraidea.SubchainList[4].UrlTag = ColumnState.Normal;
                    else
                        extraidea.SubchainList[4].UrlTag = ColumnState.Modified;
                
                    if (extraidea.PicList[0].PicUrl == extraidea.PicList[0].PicUrlBackup)
                        extraidea.PicList[0].PicUrlTag = ColumnState.Normal;
                    else
                        extraidea.PicList[0].PicUrlTag = ColumnState.Modified;
                }

                //修改状态
                ModelService.ExtraideaValue.GetTag(extraidea);

                // LocalState is revalidated against the current account's domains after the tags
                // are set.
                extraidea.LocalState = ModelService.ExtraideaValue.Validate(extraidea, BAccount.CurrentAccount.domains);
                if (!groupUuids.Contains(extraidea.Groupuuid))
                {
                    groupUuids.Add(extraidea.Groupuuid);
                }
            }

            BExtraidea.Update(aDbkey, matchingExtraideas, null);

            lock (BExtraidea.bindingDataKey)
            {
                foreach (var item in matchingExtraideas)
                {
                    if (BExtraidea.bindingDataKey.ContainsKey(item.Extraideauuid))
                    {
                        BExtraidea.bindingDataKey.Remove(item.Extraideauuid);
                    }
                }
            }
        }

        /// <summary>
        /// Crown common key save: only mobile-page subchains are tagged, while every picture is
        /// compared with its backup.
        /// </summary>
        private void saveMobileCrownCommonKey(List<MCrownCommonKey> matchingMobileCrownCommonKey)
        {
            MAccount _currentAccount = BAccount.GetAccountByAccountId(aDbkey, BUser.CurrentUser.AccountID);
            HashSet<string> groupUuids = new HashSet<string>();
            foreach (MCrownCommonKey extraidea in matchingMobileCrownCommonKey)
            {
                if (extraidea.Tag != OnlineType.Offline)
                {
                    extraidea.SubchainList.ForEach(r =>
                    {
                        // Subchains of other ranks keep their existing UrlTag.
                        if (MCrownCommonKeySubchain.IsMbPageSubchain(r.Rank))
                        {
                            if (r.Url == r.UrlBackup)
                                r.UrlTag = ColumnState.Normal;
                            else
                                r.UrlTag = ColumnState.Modified;
                        }
                    });

                    extraidea.PicList.ForEach(r =>
                    {
                        if (r.PicUrl == r.PicUrlBackup)
                            r.PicUrlTag = ColumnState.Normal;
                        else
                            r.PicUrlTag = ColumnState.Modified;
                    });
                }

                //修改状态
                ModelService.MobileCrownCommonKeyValue.GetTag(extraidea);

                extraidea.LocalState = ModelService.MobileCrownCommonKeyValue.Validate(extraidea, BAccount.CurrentAccount.domains);
                if (!groupUuids.Contains(extraidea.Groupuuid))
                {
                    groupUuids.Add(extraidea.Groupuuid);
                }
            }

            BMobileCrownCommonKey.Update(aDbkey, matchingMobileCrownCommonKey, null);

            lock (BMobileCrownCommonKey.bindingDataKey)
            {
                foreach (var item in matchingMobileCrownCommonKey)
                {
                    if (BMobileCrownCommonKey.bindingDataKey.ContainsKey(item.Extraideauuid))
                    {
                        BMobileCrownCommonKey.bindingDataKey.Remove(item.Extraideauuid);
                    }
                }
            }
        }

        /// <summary>
        /// PC super crown idea save: every subchain and picture 0 are tagged, then ValidatePC sets
        /// the local state before the update and eviction.
        /// </summary>
        private void saveSupercrownidea(List<MSuperCrownidea> matchingSupercrownideas)
        {
            MAccount _currentAccount = BAccount.GetAccountByAccountId(aDbkey, BUser.CurrentUser.AccountID);
            HashSet<string> groupUuids = new HashSet<string>();
            foreach (MSuperCrownidea extraidea in matchingSupercrownideas)
            {
                if (extraidea.Tag != OnlineType.Offline)
                {
                    extraidea.SubchainList.ForEach(r =>
                    {
                        if (r.Url == r.UrlBackup)
                            r.UrlTag = ColumnState.Normal;
                        else
                            r.UrlTag = ColumnState.Modified;
                    });

                    if (extraidea.PicList[0].PicUrl == extraidea.PicList[0].PicUrlBackup)
                        extraidea.PicList[0].PicUrlTag = ColumnState.Normal;
                    else
                        extraidea.PicList[0].PicUrlTag = ColumnState.Modified;
                }

                //修改状态
                ModelService.SuperCrownideaValue.GetTag(extraidea);



                // The PC validator is used here; the mobile save below uses
                // MobileSuperCrownideaValue.Validate.
                extraidea.LocalState = ModelService.SuperCrownideaValue.ValidatePC(extraidea, BAccount.CurrentAccount.domains);
                if (!groupUuids.Contains(extraidea.Groupuuid))
                {
                    groupUuids.Add(extraidea.Groupuuid);
                }
            }

            BSuperCrownidea.Update(aDbkey, matchingSupercrownideas, null);

            lock (BSuperCrownidea.bindingDataKey)
            {
                foreach (var item in matchingSupercrownideas)
                {
                    if (BSuperCrownidea.bindingDataKey.ContainsKey(item.Extraideauuid))
                    {
                        BSuperCrownidea.bindingDataKey.Remove(item.Extraideauuid);
                    }
                }
            }
        }

        /// <summary>
        /// Mobile super crown idea save: every subchain and every picture is compared with its
        /// backup before revalidation, the storage update and eviction.
        /// </summary>
        private void saveMobileSupercrownidea(List<MSuperCrownidea> matchingMobileSupercrownideas)
        {
            MAccount _currentAccount = BAccount.GetAccountByAccountId(aDbkey, BUser.CurrentUser.AccountID);
            HashSet<string> groupUuids = new HashSet<string>();
            foreach (MSuperCrownidea extraidea in matchingMobileSupercrownideas)
            {
                if (extraidea.Tag != OnlineType.Offline)
                {
                    extraidea.SubchainList.ForEach(r =>
                    {
                        if (r.Url == r.UrlBackup)
                            r.UrlTag = ColumnState.Normal;
                        else
                            r.UrlTag = ColumnState.Modified;
                    });

                    extraidea.PicList.ForEach(r =>
                    {
                        if (r.PicUrl == r.PicUrlBackup)
                            r.PicUrlTag = ColumnState.Normal;
                        else
                            r.PicUrlTag = ColumnState.Modified;
                    });
                }

                //修改状态
                ModelService.MobileSuperCrownideaValue.GetTag(extraidea);

                extraidea.LocalState = ModelService.MobileSuperCrownideaValue.Validate(extraidea, BAccount.CurrentAccount.domains);
                if (!groupUuids.Contains(extraidea.Groupuuid))
                {
                    groupUuids.Add(extraidea.Groupuuid);
                }
            }

            BMobileSuperCrownidea.Update(aDbkey, matchingMobileSupercrownideas, null);

            lock (BMobileSuperCrownidea.bindingDataKey)
            {
                foreach (var item in matchingMobileSupercrownideas)
                {
                    if (BMobileSuperCrownidea.bindingDataKey.ContainsKey(item.Extraideauuid))
                    {
                        BMobileSuperCrownidea.bindingDataKey.Remove(item.Extraideauuid);
                    }
                }
            }
        }
        #endregion

        /// <summary>
        /// Asks before a replace or delete-parameter edit of one batch. With a count above zero,
        /// the count is shown in a Yes/No prompt: Yes returns true, and No closes the form through
        /// MyTools.FormClose and returns false. With a count of zero, a notice is shown and false
        /// is returned, so the caller saves nothing. Because it is called per batch, the count
        /// shown is the current batch's.
        /// </summary>
        private bool showConfirm(int count)
        {
            if (count > 0)
            {
                DialogResult dialogResult = this.MyMessageDialogShowDialog(AppErrors.System_Title_Pompt,
                    string.Format(AppErrors.MyAdvancedUrl_ChangeUrlPrompt, count), DialogType.WARNING, MessageBoxButtons.YesNo);
                if (dialogResult == DialogResult.Yes)
                    return true;

                MyTools.FormClose(this);
                return false;
            }
            this.MyMessageDialogShowDialog(AppErrors.System_Title_Pompt, AppErrors.MyAdvancedUrl_EnsureIsRight_Content, DialogType.WARNING, MessageBoxButtons.OK);
            return false;
        }

        /// <summary>
        /// Shared CheckedChanged handler for four of the five operation radios; it enables only the
        /// inputs of the checked operation. radioDeleteAll has no handler, but checking it unchecks
        /// one of the wired radios, whose event runs this handler and disables every input.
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

            // Hides the asterisk set by btnCommit_Click whenever the operation changes.
            lblErrorShow.Hide();
        }

        /// <summary>
        /// Shared TextChanged handler for all five text inputs. Each edit is rewritten by the
        /// validator for the current kind, and the caret is put back where it was. Both super crown
        /// kinds use the same normaliser.
        /// </summary>
        private void textBox_TextChanged(object sender, EventArgs e)
        {
            MyBaseTextBox textBox = sender as MyBaseTextBox;
            string newUrl = string.Empty;
            // Saved first, because assigning Text moves the caret.
            var position = textBox.SelectionStart;

            switch (materialType)
            {
                case AdvancedEditMaterialType.Kwd:
                    newUrl = CpcValidator.changeCpcVisitUrl(textBox.Text);
                    break;
                case AdvancedEditMaterialType.extraidea:
                    newUrl = CpcExtraIdeaValidator.changeExtraIdeaChainUrl(textBox.Text);
                    break;
                case AdvancedEditMaterialType.idea:
                    newUrl = CpcIdeaValidator.changeShowUrlOrVisitUrl(textBox.Text);
                    break;
                case AdvancedEditMaterialType.SuperCrownidea:
                    newUrl = CpcSuperChownValidator.changeSuperCrownChainUrl(textBox.Text);
                    break;
                case AdvancedEditMaterialType.MobileSuperCrownIdea:
                    newUrl = CpcSuperChownValidator.changeSuperCrownChainUrl(textBox.Text);
                    break;
                case AdvancedEditMaterialType.CrownCommonKey:
                    newUrl = CrownCommonKeywordValidator.changeCrownCommonKeywordChainUrl(textBox.Text);
                    break;
            }
            textBox.Text = newUrl;
            textBox.SelectionStart = position;

            lblErrorShow.Hide();
        }

        /// <summary>
        /// Restores the last options from the setting: the box states first, then the operation
        /// radio and its text. Changing a radio runs radio_CheckedChanged through the wired radios,
        /// which enables the matching input, and a changed text raises TextChanged, which
        /// textBox_TextChanged normalises.
        /// </summary>
        private void MyAdvancedUrl_Load(object sender, EventArgs e)
        {
            cbVisitUrl.Checked = _advanceUrlSetting.Type.hasVisitUrl;
            cbShowUrl.Checked = _advanceUrlSetting.Type.hasShowUrl;
            cbMobileVisitUrl.Checked = _advanceUrlSetting.Type.hasMobileVisitUrl;
            cbMobileShowUrl.Checked = _advanceUrlSetting.Type.hasMobileShowUrl;
            cbSubchain.Checked = _advanceUrlSetting.Type.hasSubchainUrl;
            cbPic.Checked = _advanceUrlSetting.Type.hasPicUrl;
            cbActivityUrl.Checked = _advanceUrlSetting.Type.hasActivityUrl;
            cbColumnsUrl.Checked = _advanceUrlSetting.Type.hasColumnsActivity;
            cbActivityImg.Checked = _advanceUrlSetting.Type.hasActivityPicUrl;
            cbActivitySubchain.Checked = _advanceUrlSetting.Type.hasActivitySubchainUrl;
            cbMainImg.Checked = _advanceUrlSetting.Type.hasMainPicUrl;
            cbActivityDes.Checked = _advanceUrlSetting.Type.hasActivityDesUrl;
            // An operation with no matching case, including the default, keeps the designer's
            // choice, radioSetAll.
            switch (_advanceUrlSetting.Operation)
            {
                case UrlOperation.SetAll:
                    radioSetAll.Checked = true;
                    tbSetAll.Text = _advanceUrlSetting.Text;
                    break;
                case UrlOperation.PreSuf:
                    radioPreSuf.Checked = true;
                    // radioPreSuf is checked before its text and prefix choice are set, and an
                    // AddPrefix of false selects radioSuf.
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
                case UrlOperation.Replace:
                    radioReplace.Checked = true;
                    tbOrigin.Text = _advanceUrlSetting.SrcTextForReplace;
                    tbNew.Text = _advanceUrlSetting.Text;
                    break;
                case UrlOperation.DeleteAll:
                    radioDeleteAll.Checked = true;
                    break;
                case UrlOperation.DeleteParam:
                    radioDeleteParam.Checked = true;
                    tbDeleteParam.Text = _advanceUrlSetting.Text;
                    break;
                default: break;
            }
        }
    }
}
