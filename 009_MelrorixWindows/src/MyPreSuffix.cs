using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using RENNOTIA.Common;
using RENNOTIA.Bll;
using RENNOTIA.Model;
using RENNOTIA.Model.MelrorixEnum;
using RENNOTIA.BizConst.Validator;
using RENNOTIA.BizConst.Validator.Domain.Util;
using RENNOTIA.BizConst.Validator.Businessvalidator;

using Melrorix.Language;
using Melrorix.MyControl;
using Melrorix.MyControl.MyControl;
using Melrorix.Present;


namespace Melrorix.Windows
{
    public partial class MyPreSuffix : MyDialogForm, IKeywordUpdateView
    {
        #region 字段

        /// <summary>
        /// Length caps for the PC crown common key handler: rowNameMaxCount bounds subchains whose
        /// rank IsPCRowName accepts, and rowSubchainMaxCount bounds the other subchain names.
        /// StringUtils.Substring applies each cap after the text is joined, so the whole joined
        /// name is held to the cap, not just the added part.
        /// </summary>
        private const int rowNameMaxCount = 8;
        private const int rowSubchainMaxCount = 44;
        /// <summary>
        /// Caps for the mobile crown common key handler: pageNameMaxCount applies to subchains
        /// IsMbPageName accepts, and pageSubchainMaxCount to the rest. A name already at 8 cannot
        /// grow, so part of the joined text is cut off.
        /// </summary>
        private const int pageNameMaxCount = 10;
        private const int pageSubchainMaxCount = 8;
        /// <summary>
        /// Caps on crown list subchain text. Both are 30, and each is read only by its own handler:
        /// PC lists use the first, mobile lists the second.
        /// </summary>
        private const int pcCrownListSubchainTextMaxCount = 30;
        private const int mobileCrownListSubchainTextMaxCount = 30;

        /// <summary>
        /// Account key used by every business-layer call in this form. It is static, so all
        /// instances share it and each constructor overwrites it with the current account's id; the
        /// progress delegates and async callbacks read it after that.
        /// </summary>
        private static DBKey aDBKey;
        /// <summary>
        /// Batch counters shared by the keyword and idea handlers and the four async progress
        /// callbacks. curPageNo is the 1-based batch being written, totalPageNo the number of
        /// batches and totalNum the number of selected uuids; the handlers set all three to -1 once
        /// their loop ends.
        /// </summary>
        private int curPageNo = 0;
        private int totalPageNo = 0;
        private int totalNum = 0;
        /// <summary>
        /// Decides which handler button_Add_Click runs and which input filter textBox_TextChanged
        /// applies. It keeps its Account default when the material type matches no case; neither
        /// switch handles Account, so Add then only saves the settings.
        /// </summary>
        private TabItem iTabItem = TabItem.Account;
        /// <summary>
        /// 可选择内容的Uuid集合
        /// </summary>
        public List<SqlSort> SqlSorts { get; set; }
        /// <summary>
        /// 选中关键词Uuid集合
        /// </summary>
        public List<string> _selectedKwdUuidList { get; set; }
        /// <summary>
        /// 选中创意Uuid集合
        /// </summary>
        public List<string> _selectedIdeaUuidList { get; set; }
        //选中附加创意Uuid集合
        public List<String> _selectedExtraideaUuidList { get; set; }
        //选中电脑版皇冠常用词Uuid集合
        public List<String> _selectedPCCrownCommonKeyUuidList { get; set; }
        //选中手机版皇冠常用词Uuid集合
        public List<String> _selectedMobileCrownCommonKeyUuidList { get; set; }
        //选中电脑版皇冠列表Uuid集合
        public List<String> _selectedPCCrownListUuidList { get; set; }
        //选中手机版皇冠列表Uuid集合
        public List<String> _selectedMobileCrownListUuidList { get; set; }
        //选中电脑版超级皇冠创意Uuid集合
        public List<String> _selectedSupercrownideaUuidList { get; set; }
        //选中手机版超级皇冠创意Uuid集合
        public List<String> _selectedMobileSupercrownideaUuidList { get; set; }
        //选中推广组Uuid集合
        public List<string> _selectedGroupUuidList { get; set; }
        //选中推广计划Uuid集合
        public List<string> _selectedPlanUuidList { get; set; }
        //选中的样式是否为皇冠座位
        public bool IsCopy { get; set; }
        /// <summary>
        /// 关联的presenter类
        /// </summary>
        private KeywordPresenter _keywordPresenter = null;
        //实现关联presenter类的刷新接口
        public void AttachPresenter(KeywordPresenter keywordPresenter)
        {
            // Stores the presenter that KeywordPreSuffix creates just before its batch work. No
            // other handler reads _keywordPresenter.
            _keywordPresenter = keywordPresenter;
        }
        /// <summary>
        /// 窗体弹出的进度条
        /// </summary>
        private ShowStateProgress _showStateProgress = null;

        /// <summary>
        /// 设置项
        /// </summary>
        private SaveSetting.MAddFix _addFixSetting = new SaveSetting.MAddFix();
        #endregion

        /// <summary>
        /// 警告框
        /// </summary>
        private MyMessageDialog m_Warning = new MyMessageDialog(AppErrors.System_Title_Warning, DialogType.WARNING);

        /// <summary>
        /// 判断所选创意是否全部为普通样式的创意
        /// </summary>
        /// <param name="selectedUuidList"></param>
        /// <returns></returns>
        private bool isOnlyNormalStyle(List<string> selectedUuidList)
        {
            // Returns true only when isHaveOtherStyle returns false and also writes Normal back
            // through the ref argument. style is seeded with Gif, so if the call leaves it
            // untouched the result stays false.
            SuperCrownideaStyle style = SuperCrownideaStyle.Gif;
            bool result = false;
            // Either a true return here or a style other than Normal gives false. The constructor
            // uses the result to decide whether the activity-plus-subchain field is offered for
            // mobile super crown ideas.
            if (BMobileSuperCrownidea.isHaveOtherStyle(aDBKey, selectedUuidList, ref style) == false)
            {
                if (style == SuperCrownideaStyle.Normal)
                {
                    result = true;
                }
            }
            return result;
        }
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="selectedUuidList"></param>
        public MyPreSuffix(List<string> selectedUuidList,SaveSetting.MAddFix addFixSetting)
        {
            // The controls must exist before the switch below adds combo items and changes labels
            // and visibility.
            InitializeComponent();

            // Rebuilt from the current account on every construction, replacing whatever an
            // earlier dialog left in the static field.
            aDBKey = new DBKey
            {
                Type = DBType.Account,
                Key = BAccount.CurrentAccount.AccountID.ToString()
            };

            // Kept for two uses: Load restores the previous text, position, copy flag and field
            // index from it, and button_Add_Click writes the new choices back into it.
            _addFixSetting = addFixSetting;

            // Each case stores the selected uuids in the one list its handler reads, sets iTabItem
            // and adds the editable fields to cmbField. The order in which items are added
            // matters: the extra idea, crown and super crown handlers switch on
            // cmbField.SelectedIndex, so items 0, 1, 2 here must line up with cases 0, 1, 2 there.
            // Only the idea handler reads the item's Value instead.
            switch (addFixSetting.MaterialType)
            {
                case AdvancedEditMaterialType.Keyword:
                    // Keywords have one editable field, so the combo holds a single item and is
                    // disabled. The copy checkbox stays visible because the keyword handler has a
                    // copy branch.
                    _selectedKwdUuidList = selectedUuidList;
                    iTabItem = TabItem.Keyword;

                    cmbField.Items.Add(new MyItem
                    {
                        Value = ComBoxValue4AdvancedEditor.Keyword,
                        Text = AppLanguage.MyPreSuffix_Combox_Keyword      // "关键词"
                    });
                    // labelKey is replaced per kind. The PC and mobile super crown cases leave the
                    // designer's text in place.
                    labelKey.Text = AppLanguage.MyPreSuffix_Label_Desc;        // "可在关键词列中将所选关键词的前面或者后面添加文字(不能修改已添加的关键词）";
                    cmbField.Enabled = false;
                    break;
                // Ideas offer four fields, and the last one edits the title and both descriptions
                // at once. IdeaPreSuffix reads the selected item's Value, so its behaviour does
                // not depend on the order of these items.
                case AdvancedEditMaterialType.Idea:
                    _selectedIdeaUuidList = selectedUuidList;
                    cmbField.Enabled = true;
                    iTabItem = TabItem.Idea;

                    cmbField.Items.Add(new MyItem
                    {
                        Value = ComBoxValue4AdvancedEditor.IdeaTitle,
                        Text = AppLanguage.MyTextReplace_Combox_Title       // "标题1"
                    });
                    cmbField.Items.Add(new MyItem
                    {
                        Value = ComBoxValue4AdvancedEditor.IdeaDescription1,
                        Text = AppLanguage.MyTextReplace_Combox_Des1        // "描述1"
                    });
                    cmbField.Items.Add(new MyItem
                    {
                        Value = ComBoxValue4AdvancedEditor.IdeaDescription2,
                        Text = AppLanguage.MyTextReplace_Combox_Des2        // "描述2"
                    });
                    cmbField.Items.Add(new MyItem
                    {
                        Value = ComBoxValue4AdvancedEditor.IdeaTitleAndDescription,
                        Text = AppLanguage.MyTextReplace_Combox_TitleAndDesc
                    });
                    labelKey.Text = AppLanguage.MyPreSuffix_Label_Idea;        // "可在创意中将所选创意的前面或者后面添加文字";
                    break;
                // Index 0 edits subchain names and index 1 edits subchain URLs, matching the case
                // numbers in ExtraideaPreSuffix.
                case AdvancedEditMaterialType.Extraidea:
                    _selectedExtraideaUuidList = selectedUuidList;
                    cmbField.Enabled = true;
                    iTabItem = TabItem.ExtraIdea;

                    cmbField.Items.Add(new MyItem
                    {
                        Value = ComBoxValue4AdvancedEditor.ExtraideaSubchainName,
                        Text = AppLanguage.MyTextReplace_Combox_SubchainName        // "子链名称"
                    });

                    cmbField.Items.Add(new MyItem
                    {
                        Value = ComBoxValue4AdvancedEditor.ExtraideaSubchainUrl,
                        Text = AppLanguage.MyTextReplace_Combox_SubchainUrl        // "子链地址"
                    });
                    labelKey.Text = AppLanguage.MyPreSuffix_Label_Idea;
                    break;
                // The crown and super crown kinds hide the copy checkbox and show lbTips. That tip
                // warns about the cutting their handlers apply through StringUtils.Substring.
                case AdvancedEditMaterialType.PCCrownCommonKey:
                    _selectedPCCrownCommonKeyUuidList = selectedUuidList;
                    cmbField.Enabled = true;
                    cbIsCopy.Visible = false;
                    lbTips.Visible = true;
                    iTabItem = TabItem.PCCrownCommonKeyword;

                    // Index 0 is the row name, edited only on subchains whose rank IsPCRowName
                    // accepts. Indices 1 and 2 reuse the extra idea enum values, but the handler
                    // treats them as the names and URLs of the other subchains.
                    cmbField.Items.Add(new MyItem
                    {
                        Value = ComBoxValue4AdvancedEditor.PCCrownCommonKey_RowName,
                        Text = AppLanguage.MyTextReplace_Combox_PCCrownCommonKey_RowName        // "文字标题"
                    });

                    cmbField.Items.Add(new MyItem
                    {
                        Value = ComBoxValue4AdvancedEditor.ExtraideaSubchainName,
                        Text = AppLanguage.MyTextReplace_Combox_SubchainName        // "子链名称"
                    });

                    cmbField.Items.Add(new MyItem
                    {
                        Value = ComBoxValue4AdvancedEditor.ExtraideaSubchainUrl,
                        Text = AppLanguage.MyTextReplace_Combox_SubchainUrl        // "子链地址"
                    });
                    labelKey.Text = AppLanguage.MyPreSuffix_Label_Idea;
                    break;
                // Same layout as the PC case: index 0 is the page name (ranks IsMbPageName
                // accepts), and indices 1 and 2 are the other subchains' names and URLs.
                case AdvancedEditMaterialType.MobileCrownCommonKey:
                    _selectedMobileCrownCommonKeyUuidList = selectedUuidList;
                    cmbField.Enabled = true;
                    cbIsCopy.Visible = false;
                    lbTips.Visible = true;
                    iTabItem = TabItem.MobileCrownCommonKeyword;

                    cmbField.Items.Add(new MyItem
                    {
                        Value = ComBoxValue4AdvancedEditor.MobileCrownCommonKey_PageName,
                        Text = AppLanguage.MyTextReplace_Combox_MobileCrownCommonKey_PageName
                    });

                    cmbField.Items.Add(new MyItem
                    {
                        Value = ComBoxValue4AdvancedEditor.ExtraideaSubchainName,
                        Text = AppLanguage.MyTextReplace_Combox_SubchainName        // "子链名称"
                    });

                    cmbField.Items.Add(new MyItem
                    {
                        Value = ComBoxValue4AdvancedEditor.ExtraideaSubchainUrl,
                        Text = AppLanguage.MyTextReplace_Combox_SubchainUrl        // "子链地址"
                    });
                    labelKey.Text = AppLanguage.MyPreSuffix_Label_Idea;
                    break;
                // Crown lists offer two fields: text (index 0) and its link (index 1). The labels
                // differ from the extra idea ones, but the enum values are shared and the handlers
                // read only the index.
                case AdvancedEditMaterialType.PCCrownList:
                    _selectedPCCrownListUuidList = selectedUuidList;
                    cmbField.Enabled = true;
                    cbIsCopy.Visible = false;
                    lbTips.Visible = true;
                    iTabItem = TabItem.PCCrownList;

                    cmbField.Items.Add(new MyItem
                    {
                        Value = ComBoxValue4AdvancedEditor.ExtraideaSubchainName,
                        Text = AppLanguage.MyTextReplace_Combox_CrownList_Text        // "文字标题"
                    });

                    cmbField.Items.Add(new MyItem
                    {
                        Value = ComBoxValue4AdvancedEditor.ExtraideaSubchainUrl,
                        Text = AppLanguage.MyTextReplace_Combox_CrownList_TextUrl
                    });
                    labelKey.Text = AppLanguage.MyPreSuffix_Label_Idea;
                    break;
                case AdvancedEditMaterialType.MobileCrownList:
                    _selectedMobileCrownListUuidList = selectedUuidList;
                    cmbField.Enabled = true;
                    cbIsCopy.Visible = false;
                    lbTips.Visible = true;
                    iTabItem = TabItem.MobileCrownList;

                    cmbField.Items.Add(new MyItem
                    {
                        Value = ComBoxValue4AdvancedEditor.ExtraideaSubchainName,
                        Text = AppLanguage.MyTextReplace_Combox_CrownList_Text        // "文字标题"
                    });

                    cmbField.Items.Add(new MyItem
                    {
                        Value = ComBoxValue4AdvancedEditor.ExtraideaSubchainUrl,
                        Text = AppLanguage.MyTextReplace_Combox_CrownList_TextUrl
                    });
                    labelKey.Text = AppLanguage.MyPreSuffix_Label_Idea;
                    break;
                // The four items map to the handler's cases 0 to 3: the description, then
                // subchains ranked 1 to 4, 5 to 6, and 7 upward.
                case AdvancedEditMaterialType.PCSupercrownidea:
                    cbIsCopy.Visible = false;
                    _selectedSupercrownideaUuidList = selectedUuidList;
                    cmbField.Enabled = true;
                    lbTips.Visible = true;
                    iTabItem = TabItem.PCSuperCrownidea;
                    cmbField.Items.Add(new MyItem
                    {
                        Value = ComBoxValue4AdvancedEditor.PCSupercrownidea_Description,
                        Text = AppLanguage.MyTextReplace_Combox_Supercrownidea_Des       // "描述"
                    });
                    cmbField.Items.Add(new MyItem
                    {
                        Value = ComBoxValue4AdvancedEditor.PCSupercrownidea_Subchain,
                        Text = AppLanguage.MyTextReplace_Combox_Supercrownidea_Subchain        // "子链"
                    });
                    cmbField.Items.Add(new MyItem
                    {
                        Value = ComBoxValue4AdvancedEditor.PCSupercrownidea_Activity,
                        Text = AppLanguage.MyTextReplace_Combox_Supercrownidea_Activity       // "活动"
                    });
                    cmbField.Items.Add(new MyItem
                    {
                        Value = ComBoxValue4AdvancedEditor.PCSupercrownidea_Columns,
                        Text = AppLanguage.MyTextReplace_Combox_Supercrownidea_Columns       // "备注"
                    });
                    break;
                // Items 0 and 1 are always added. Item 2 is added only when isOnlyNormalStyle is
                // false, so a selection made up entirely of Normal-style ideas cannot pick the
                // activity subchain field.
                case AdvancedEditMaterialType.MobileSupercrownidea:
                    cbIsCopy.Visible = false;
                    _selectedMobileSupercrownideaUuidList = selectedUuidList;
                    cmbField.Enabled = true;
                    lbTips.Visible = true;
                    iTabItem = TabItem.MobileSuperCrownidea;
                    cmbField.Items.Add(new MyItem
                    {
                        Value = ComBoxValue4AdvancedEditor.MobileSupercrownidea_Description,
                        Text = AppLanguage.MyTextReplace_Combox_MobileSupercrownidea_Des      // "描述"
                    });
                    cmbField.Items.Add(new MyItem
                    {
                        Value = ComBoxValue4AdvancedEditor.MobileSupercrownidea_Subchain,
                        Text = AppLanguage.MyTextReplace_Combox_MobileSupercrownidea_Subchain        // "子链"
                    });
                    // Example: three selected ideas that are all Normal give true, so no third
                    // item is added. One Gif idea among them gives false and the item is added,
                    // but the handler still skips the Normal ideas for that field.
                    if (isOnlyNormalStyle(selectedUuidList) == false)//如果活动内容显示改变，那么前后缀替换不能修改活动子链
                    {
                        cmbField.Items.Add(new MyItem
                        {
                            Value = ComBoxValue4AdvancedEditor.MobileSupercrownidea_ActivitySubchain,
                            Text = AppLanguage.MyTextReplace_Combox_MobileSupercrownidea_Activity_Subchain       // "活动+子链"
                        });
                    }
                    break;
                // Groups and plans edit only their name, so the combo has one disabled item and
                // their handlers do not branch on it.
                case AdvancedEditMaterialType.Group:
                    _selectedGroupUuidList = selectedUuidList;
                    cmbField.Enabled = false;
                    iTabItem = TabItem.Group;
                    cmbField.Items.Add(new MyItem
                    {
                        Value = ComBoxValue4AdvancedEditor.GroupName,
                        Text = AppLanguage.MyTextReplace_Combox_GroupName        // "推广组名称"
                    });
                    labelKey.Text = AppLanguage.MyPreSuffix_Label_Group;       // "可在推广组中将所选推广组名称的前面或者后面添加文字(不能修改已添加的推广组）";
                    break;
                case AdvancedEditMaterialType.Plan:
                    _selectedPlanUuidList = selectedUuidList;
                    cmbField.Enabled = false;
                    iTabItem = TabItem.Plan;
                    cmbField.Items.Add(new MyItem
                    {
                        Value = ComBoxValue4AdvancedEditor.PlanName,
                        Text = AppLanguage.MyTextReplace_Combox_PlanName        // "推广计划名称"
                    });
                    labelKey.Text = AppLanguage.MyPreSuffix_Label_Plan;       // "可在推广计划中将所选推广计划名称的前面或者后面添加文字(不能修改已添加的推广计划）";
                    break;
                default:
                    break;
            }
            // Selects the first field. Load runs after the constructor and replaces this with the
            // saved index.
            cmbField.SelectedIndex = 0;
        }

        /// <summary>
        /// Runs exactly one handler, chosen by the kind set in the constructor. Every handler
        /// returns at once on empty text, so a click with an empty box changes no data but still
        /// records the settings below.
        /// </summary>
        private void button_Add_Click(object sender, EventArgs e)
        {
            switch (iTabItem)
            {
                case TabItem.Keyword:
                    KeywordPreSuffix();
                    break;
                case TabItem.Idea:
                    IdeaPreSuffix();
                    break;
                case TabItem.ExtraIdea:
                    ExtraideaPreSuffix();
                    break;
                case TabItem.PCCrownCommonKeyword:
                    PCCrownCommonKeyPreSuffix();
                    break;
                case TabItem.MobileCrownCommonKeyword:
                    MobileCrownCommonKeyPreSuffix();
                    break;
                case TabItem.PCCrownList:
                    PCCrownListPreSuffix();
                    break;
                case TabItem.MobileCrownList:
                    MobileCrownListPreSuffix();
                    break;
                case TabItem.PCSuperCrownidea:
                    SupercrownideaPreSuffix();
                    break;
                case TabItem.MobileSuperCrownidea:
                    MobileSupercrownideaPreSuffix();
                    break;
                case TabItem.Group:
                    GroupPreSuffix();
                    break;
                case TabItem.Plan:
                    PlanPreSuffix();
                    break;
                default:
                    break;
            }

            // Written after the handler, whether it wrote data, returned early or was cancelled. A
            // later dialog built with the same setting object starts from these values.
            _addFixSetting.AddText = tbAdd.Text;
            _addFixSetting.IsPrefix = radioPre.Checked;
            _addFixSetting.IsCopyFirst = cbIsCopy.Checked;
            _addFixSetting.SelectedIndex =  cmbField.SelectedIndex;
        }

        /// <summary>
        /// In place (copy unchecked), only keywords tagged Added are edited; with copy checked,
        /// every non-deleted keyword is duplicated with the text added. The work runs in batches of
        /// 50,000 uuids inside a ShowStateProgress callback and asks once for confirmation at the
        /// first batch that has rows. Afterwards it runs duplicate validation, clears cached
        /// bindings and refreshes the keyword grid and the account tree.
        /// </summary>
        public void KeywordPreSuffix()
        {
            int copyCount;
            // An empty box ends the handler before anything is loaded, and the dialog stays open.
            if (string.IsNullOrEmpty(tbAdd.Text))
            {
                return;
            }
            // The prefix flag, copy flag and text are read from the controls once here, and the
            // progress callback uses these copies.
            bool radioPreFix = this.radioPre.Checked;
            bool ifCopy = cbIsCopy.Checked;
            string tbAddText = tbAdd.Text;

            //判断有没有发布的关键词,除非复制，否则删除发布的
            if (!ifCopy)
            {
                // Pre-check for in-place edits: when GetModifiableKeywordCount reports none of the
                // selection as editable, a warning is shown and the handler returns before any
                // progress dialog, leaving the form open.
                copyCount = BKeyWord.GetModifiableKeywordCount(aDBKey, _selectedKwdUuidList);

                if (copyCount == 0)
                {
                    // The warning goes through MyDelegateEvent, the same helper the progress
                    // callback uses for every dialog and grid refresh.
                    this.MyDelegateEvent(() =>
                    {
                        m_Warning.Message = "未找到符合查找条件的项目:关键词已发布";
                        m_Warning.ShowDialog(this);
                    }
                    );

                    return;
                }
            }

            // A new presenter, built on this view and the account key, is attached on each run.
            AttachPresenter(new KeywordPresenter(this, aDBKey));

            // Everything inside this delegate runs as the progress dialog's callback, and
            // ShowDialog at the end blocks until it finishes. curPageNo, totalPageNo and totalNum
            // are written here and read by the async write callbacks when they format progress.
            this._showStateProgress = new ShowStateProgress("数据查找中...", CallBackEvent: delegate()
            {
                // ToList makes a new list, so clearing it after the split leaves
                // _selectedKwdUuidList intact for a later click.
                List<String> sgUuids = _selectedKwdUuidList.ToList<String>();
                totalNum = sgUuids.Count;

                //拆分UUid为小于指定数量的子集合  大于5万的话会出现异常该方法
                List<List<String>> uuidsBatch = MyTools.SplitList<string>(sgUuids, 50000);
                sgUuids.Clear();
                totalPageNo = uuidsBatch.Count;
                // updateNum counts edited rows across all batches and decides at the end whether
                // anything was found. isContinue records that the user already agreed, so only the
                // first batch with rows asks.
                int updateNum = 0;

                bool isContinue = false;

                // aGrpUuids gathers the touched groups for DataValidation and the tree refresh.
                // validateARepTags holds repeat tags from before the edit (in place only) and
                // validateBRepTags those after it, so checks cover both the old and the new text.
                HashSet<String> aGrpUuids = new HashSet<string>();
                HashSet<string> validateARepTags = new HashSet<string>();
                HashSet<string> validateBRepTags = new HashSet<string>();
                for (int i = 0; i < totalPageNo; i++)
                {
                    curPageNo = i + 1;
                    // Loads one batch of keyword models, ordered or filtered by the form's
                    // SqlSorts.
                    List<MKeyWord> models = BKeyWord.GetKeywordByBatch(aDBKey, this.SqlSorts, uuidsBatch[i], -1, -1);
                    List<MKeyWord> updates = new List<MKeyWord>();

                    foreach (MKeyWord model in models)
                    {
                        // Deleted rows are never edited or counted.
                        if (model.Tag != OnlineType.Deleted)
                        {
                            // In place only the new rows that GetModifiableKeywordCount counted
                            // are edited; uploaded ones only when copying, as the label says.
                            if (ifCopy || model.Tag == OnlineType.Added)
                            {
                                // The text is joined in front or behind, and ReplaceSpace is
                                // applied to the whole result, not only to the added part.
                                if (radioPreFix)
                                {
                                    model.Cpc = MyTools.ReplaceSpace(tbAddText + model.Cpc);
                                }
                                else
                                {
                                    model.Cpc = MyTools.ReplaceSpace(model.Cpc + tbAdd.Text);
                                }

                                // Validation runs on the edited text, so LocalState reflects the
                                // new keyword.
                                model.LocalState = ModelService.KeywordValue.Validate(model, BAccount.CurrentAccount.domains);
                                // The old tag must be recorded before RepeatTag is recomputed
                                // below. Copies do not record it, because the original row is left
                                // unchanged.
                                if (!ifCopy)
                                {
                                    validateARepTags.Add(model.RepeatTag.ToString());
                                }
                                // The new tag is built from the group uuid and the edited Cpc, and
                                // it joins the after-edit set in every mode.
                                model.RepeatTag = ModelService.KeywordValue.GetKeywordRepeatTag(model.Groupuuid, model.Cpc);
                                validateBRepTags.Add(model.RepeatTag.ToString());
                                // A copy gets CpcId 0, a fresh uuid when BUser.CurrentDBKey is
                                // set, and the Added tag, so Insert writes it as a new row while
                                // the original stays unchanged.
                                if (ifCopy)
                                {
                                    model.CpcId = 0;
                                    if (BUser.CurrentDBKey != null)
                                    {
                                        model.KeyWorduuid = MyConvert.ToInt(BKeyWord.NewUuid(BUser.CurrentDBKey));
                                    }
                                    model.Tag = OnlineType.Added;
                                }
                                else
                                {
                                    model.KeyWorduuid = model.KeyWorduuid;
                                    model.CpcId = model.CpcId;
                                    if (model.Tag != OnlineType.Added && _keywordPresenter.GetKeywordValidate(model))
                                    {
                                        model.Tag = OnlineType.Updated;
                                    }
                                }
                                // Every edited row is kept for this batch's write and counted in
                                // updateNum before the user has confirmed.
                                updates.Add(model);
                                aGrpUuids.Add(model.Groupuuid);
                                updateNum++;
                            }
                        }
                    }
                    // Batches with no edited rows skip both the prompt and the write.
                    if (updates.Count > 0)
                    {
                        // The prompt shows the batch number and that batch's row count. OK sets
                        // isContinue, so later batches write without asking. Cancel breaks out of
                        // the batch loop and leaves later batches unread, but the steps after the
                        // loop still run because updateNum is already above zero.
                        if (isContinue == false)
                        {
                            // Starts as Cancel, so the batch counts as declined unless the dialog
                            // returns OK.
                            DialogResult result = DialogResult.Cancel;
                            this.MyDelegateEvent(() =>
                            {
                                MyMessageDialog dialog = new MyMessageDialog(AppErrors.System_Title_Ask, "第" + curPageNo + "批" + string.Format(AppErrors.MyPreSuffix_IsAddWorld_Content, updates.Count.ToString()), DialogType.WARNING, MessageBoxButtons.OKCancel);
                                result = dialog.ShowDialog(this);
                            }
                            );
                            if (result != DialogResult.OK)
                            {
                                break;
                            }
                            isContinue = true;
                        }
                        // Copies are inserted and in-place edits are updated; both calls pass true
                        // as the last argument, and the matching async callback reports write
                        // progress.
                        if (ifCopy)
                        {
                            BKeyWord.Insert(aDBKey, updates, new AsyncCallback(InsertKeywordAsyncCallback), true);
                        }
                        else
                        {
                            BKeyWord.Update(aDBKey, updates, new AsyncCallback(UpdateKeywordAsyncCallback), true);
                        }
                        updates.Clear();
                        models.Clear();
                    }

                }

                //清空已经缓存的结果
                uuidsBatch.Clear();
                uuidsBatch = null;

                // The shared counters go back to -1 once the batch loop is done.
                curPageNo = -1;
                totalPageNo = -1;
                totalNum = -1;

                // When nothing was edited (for example, every row deleted, or with copy off none
                // tagged Added), a hint about the chosen content or position is shown and the
                // callback ends. The form still gets DialogResult OK after the progress dialog
                // closes.
                if (updateNum <= 0)
                {
                    this.MyDelegateEvent(() =>
                    {
                        MyMessageDialog dialog = new MyMessageDialog(AppErrors.System_Title_Ask, AppErrors.MyPreSuffix_SelContentLocaIsRight_Content, DialogType.WARNING);
                        dialog.ShowDialog(this);
                    }
                    );
                    return;
                }
                //修复关键词创意
                BKeyWord.DataValidation(aDBKey, aGrpUuids.ToArray(), validateARepTags.ToArray(), validateBRepTags.ToArray(), EValidationcolumn.Cpc);

                //更新绑定数据链表
                List<int> keywordIds = new List<int>();
                // After an in-place edit, rows sharing either the old or the new tags are
                // affected, so their union is used. After copying, only the new tags are used,
                // since the originals keep theirs.
                if (!ifCopy)
                {
                    validateARepTags.UnionWith(validateBRepTags);
                    keywordIds = BKeyWord.GetKeywordUuidsByRepeatTags(aDBKey, validateARepTags.ToArray());
                }
                else
                {
                    keywordIds = BKeyWord.GetKeywordUuidsByRepeatTags(aDBKey, validateBRepTags.ToArray());
                }

                //清除绑定关系
                lock (BKeyWord.BindingDataKey)
                {
                    // Drops the cached binding entry of every keyword found by the affected tags,
                    // under BindingDataKey's lock, before the grid is refreshed.
                    foreach (int uuid in keywordIds)
                    {
                        BKeyWord.BindingDataKey.Remove(uuid);
                    }
                }

                // The grid refresh also goes through MyDelegateEvent.
                this.MyDelegateEvent(() =>
                {
                    MyApplication.C_KeyWord.myDGV_keywords.Refresh();
                }
                );

                // The account is looked up only for its uuid, which NodesGroupUpdate needs along
                // with every group that had an edited keyword.
                MAccount account = BAccount.GetAccountByAccountId(aDBKey, BUser.CurrentUser.AccountID);
                MyApplication.C_Account.NodesGroupUpdate(aDBKey, account.Accountuuid, new List<String>(aGrpUuids));
            });
            this._showStateProgress.ShowDialog(this);
            // Set after the progress dialog, even when the callback ended early. For a form shown
            // with ShowDialog, assigning DialogResult closes it.
            base.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Uses the same batch scheme as the keyword handler, without a published-row pre-check:
        /// every non-deleted idea in the selection is edited. The field comes from the selected
        /// item's Value rather than its index.
        /// </summary>
        public void IdeaPreSuffix()
        {
            if (string.IsNullOrEmpty(tbAdd.Text))
            {
                return;
            }
            List<String> selectedUuids = new List<String>();
            // The combo item is read here, outside the callback, and converted to the editor enum
            // that drives both the edit switch and UpdateMisc.
            MyItem cmbItem = (MyItem)cmbField.SelectedItem;
            bool radioPreFix = this.radioPre.Checked;
            bool ifCopy = cbIsCopy.Checked;
            ComBoxValue4AdvancedEditor editorType = (ComBoxValue4AdvancedEditor)cmbItem.Value;
            string tbAddText = tbAdd.Text;

            this._showStateProgress = new ShowStateProgress("数据查找中...", CallBackEvent: delegate()
            {
                // ToList makes a new list, so clearing it after the split leaves
                // _selectedIdeaUuidList intact.
                List<String> sgUuids = _selectedIdeaUuidList.ToList<String>();
                totalNum = sgUuids.Count;

                //拆分UUid为小于指定数量的子集合 大于5万个会出现异常
                List<List<String>> sgUuidsBatch = MyTools.SplitList<string>(sgUuids, 50000);
                sgUuids.Clear();
                totalPageNo = sgUuidsBatch.Count;
                int updateNum = 0;

                bool isContinue = false;

                // idPairs gets the group uuid of every edited idea, one entry per idea, so a group
                // can appear many times. It feeds DataValidation and the tree refresh.
                List<String> idPairs = new List<String>();
                HashSet<string> validateARepTags = new HashSet<string>();
                HashSet<string> validateBRepTags = new HashSet<string>();
                for (int i = 0; i < totalPageNo; i++)
                {
                    curPageNo = i + 1;
                    List<MIdea> models = BIdea.GetIdeaByBatch(aDBKey, this.SqlSorts, sgUuidsBatch[i], -1, -1);
                    List<MIdea> updates = new List<MIdea>();

                    foreach (MIdea model in models)
                    {
                        if (model.Tag != OnlineType.Deleted)
                        {
                            // Both branches apply ReplaceSpace to the joined text.
                            // IdeaTitleAndDescription changes all three fields with the same text:
                            // prefix "New " on title "Shoes" and descriptions "A" and "B" gives
                            // "New Shoes", "New A" and "New B" before ReplaceSpace.
                            if (radioPreFix)
                            {
                                switch (editorType)
                                {
                                    case ComBoxValue4AdvancedEditor.IdeaTitle:
                                        model.Title = MyTools.ReplaceSpace(tbAddText + model.Title);
                                        break;
                                    case ComBoxValue4AdvancedEditor.IdeaDescription1:
                                        model.Description1 = MyTools.ReplaceSpace(tbAddText + model.Description1);
                                        break;
                                    case ComBoxValue4AdvancedEditor.IdeaDescription2:
                                        model.Description2 = MyTools.ReplaceSpace(tbAddText + model.Description2);
                                        break;
                                    case ComBoxValue4AdvancedEditor.IdeaTitleAndDescription:
                                        model.Title = MyTools.ReplaceSpace(tbAddText + model.Title);
                                        model.Description1 = MyTools.ReplaceSpace(tbAddText + model.Description1);
                                        model.Description2 = MyTools.ReplaceSpace(tbAddText + model.Description2);
                                        break;
                                    default:
                                        break;
                                }
                            }
                            else
                            {
                                switch (editorType)
                                {
                                    case ComBoxValue4AdvancedEditor.IdeaTitle:
                                        model.Title = MyTools.ReplaceSpace(model.Title + tbAddText);
                                        break;
                                    case ComBoxValue4AdvancedEditor.IdeaDescription1:
                                        model.Description1 = MyTools.ReplaceSpace(model.Description1 + tbAddText);
                                        break;
                                    case ComBoxValue4AdvancedEditor.IdeaDescription2:
                                        model.Description2 = MyTools.ReplaceSpace(model.Description2 + tbAddText);
                                        break;
                                    case ComBoxValue4AdvancedEditor.IdeaTitleAndDescription:
                                        model.Title = MyTools.ReplaceSpace(model.Title + tbAddText);
                                        model.Description1 = MyTools.ReplaceSpace(model.Description1 + tbAddText);
                                        model.Description2 = MyTools.ReplaceSpace(model.Description2 + tbAddText);
                                        break;
                                    default:
                                        break;
                                }
                            }
                            // LocalState ends up as the validation result on the edited text,
                            // whatever code it returns.
                            ErrorCode localState = ErrorCode.Success;
                            localState = ModelService.IdeaValue.Validate(model, BAccount.CurrentAccount.domains);
                            model.LocalState = localState;

                            //去掉基本验证、副验证的信息，保持信息的精炼
                            if (localState == ErrorCode.Success)
                            {
                                model.LocalState = ErrorCode.Success;
                            }
                            else
                            {
                                switch (localState)
                                {
                                    case ErrorCode.NotDevice:
                                    case ErrorCode.NotValidateSubChain:
                                    case ErrorCode.TwoTitle:
                                    case ErrorCode.PhoneNoMatch:
                                    case ErrorCode.ShowUrlMobileUnsame:
                                        model.LocalState = localState;
                                        break;
                                    default:
                                        model.LocalState = localState;

                                        break;
                                }
                            }
                            // As in the keyword handler, the old tag is recorded before it is
                            // recomputed, and only in place.
                            if (!ifCopy)
                            {
                                validateARepTags.Add(model.RepeatTag.ToString());
                            }
                            // The idea tag covers the group, title, both descriptions and both
                            // URLs, so an edit to any of the three text fields changes it.
                            model.RepeatTag = ModelService.IdeaValue.GetIdeaRepeatTag(model.Groupuuid, model.Title, model.Description1, model.Description2, model.ShowUrl, model.VisitUrl);
                            validateBRepTags.Add(model.RepeatTag.ToString());
                            // Copies get IdeaID 0, a new uuid when BUser.CurrentDBKey exists, and
                            // the Added tag. In place, rows not already Added become Updated.
                            if (ifCopy)
                            {
                                model.IdeaID = 0;
                                if (BUser.CurrentDBKey != null)
                                {
                                    model.Ideauuid = BIdea.NewUUID(BUser.CurrentDBKey);
                                }
                                model.Tag = OnlineType.Added;
                            }
                            else
                            {
                                model.Ideauuid = model.Ideauuid;
                                model.IdeaID = model.IdeaID;
                                if (model.Tag != OnlineType.Added)
                                {
                                    model.Tag = OnlineType.Updated;
                                }
                            }
                            // Unlike keywords, every non-deleted idea is edited and counted,
                            // whatever its current tag.
                            updates.Add(model);
                            idPairs.Add(model.Groupuuid);
                            updateNum++;
                        }
                    }
                    // One prompt per run, as for keywords: the first batch with rows asks, later
                    // batches follow that answer, and Cancel stops reading further batches.
                    if (updates.Count > 0)
                    {
                        if (isContinue == false)
                        {
                            DialogResult result = DialogResult.Cancel;
                            this.MyDelegateEvent(() =>
                            {
                                MyMessageDialog dialog = new MyMessageDialog(AppErrors.System_Title_Ask, "第" + curPageNo + "批" + string.Format(AppErrors.MyPreSuffix_IsAddWorld_Content, updates.Count.ToString()), DialogType.WARNING, MessageBoxButtons.OKCancel);
                                result = dialog.ShowDialog(this);
                            }
                            );
                            if (result != DialogResult.OK)
                            {
                                break;
                            }
                            isContinue = true;
                        }
                        // In-place writes use UpdateMisc with the chosen field, while copies use
                        // Insert with the whole model.
                        if (ifCopy)
                        {
                            BIdea.Insert(aDBKey, updates, new AsyncCallback(InsertIdeaAsyncCallback), true);
                        }
                        else
                        {
                            BIdea.UpdateMisc(aDBKey, updates, editorType, new AsyncCallback(UpdateIdeaAsyncCallback));
                        }
                        updates.Clear();
                        models.Clear();
                    }
                }

                //清空已经缓存的结果
                sgUuidsBatch.Clear();
                sgUuidsBatch = null;
                curPageNo = -1;
                totalPageNo = -1;
                totalNum = -1;
                // When no idea was edited, the same position hint as for keywords is shown and the
                // callback ends.
                if (updateNum <= 0)
                {
                    this.MyDelegateEvent(() =>
                    {
                        MyMessageDialog dialog = new MyMessageDialog(AppErrors.System_Title_Ask, AppErrors.MyPreSuffix_SelContentLocaIsRight_Content, DialogType.WARNING);
                        dialog.ShowDialog(this);
                    }
                    );
                    return;
                }

                // Runs validation over the touched groups with the old and new tags, passing the
                // haveTitle column.
                BIdea.DataValidation(aDBKey, idPairs.ToArray(), validateARepTags.ToArray(), validateBRepTags.ToArray(), EValidationcolumn.haveTitle);

                //更新绑定数据链表
                List<string> argUuids = new List<string>();
                // In place, cached entries for ideas found by the old or new tags are dropped;
                // after copying, only those found by the new tags.
                if (!ifCopy)
                {
                    validateARepTags.UnionWith(validateBRepTags);
                    argUuids = BIdea.GetIdeaUuidsByRepeatTags(aDBKey, validateARepTags.ToArray());
                }
                else
                {
                    argUuids = BIdea.GetIdeaUuidsByRepeatTags(aDBKey, validateBRepTags.ToArray());
                }

                //清除绑定关系
                lock (BIdea.bindingDataKey)
                {
                    foreach (string uuid in argUuids)
                    {
                        BIdea.bindingDataKey.Remove(uuid);
                    }
                }

                this.MyDelegateEvent(() =>
                {
                    MyApplication.C_Idea.myDGV_idea.Refresh();
                }
                );

                MAccount account = BAccount.GetAccountByAccountId(aDBKey, BUser.CurrentUser.AccountID);
                MyApplication.C_Account.NodesGroupUpdate(aDBKey, account.Accountuuid, new List<String>(idPairs));

            });
            // Blocks until the batch work ends, then closes the form through DialogResult.
            this._showStateProgress.ShowDialog(this);
            base.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Each progress callback shows 50,000 × (curPageNo − 1) + CurrentNumber out of totalNum.
        /// Example: CurrentNumber 300 during batch 2 of 120,000 uuids shows 50300/120000. The
        /// callbacks read the shared counters at the moment they fire.
        /// </summary>
        private void InsertIdeaAsyncCallback(IAsyncResult result)
        {
            InsertAsyncCallbackEventResult _result = result.AsyncState as InsertAsyncCallbackEventResult;
            // The 50000 here must equal the batch size given to SplitList in the handlers;
            // otherwise the offset shown for later batches no longer matches the rows written.
            this._showStateProgress.ReportProgress(0, string.Format("插入创意数据中 {0}/{1}" , 50000 * (curPageNo - 1) + _result.CurrentNumber, totalNum));
        }
        private void UpdateIdeaAsyncCallback(IAsyncResult result)
        {
            // The as-cast yields null when AsyncState is not an UpdateAsyncCallbackEvnetResult.
            UpdateAsyncCallbackEvnetResult _result = result.AsyncState as UpdateAsyncCallbackEvnetResult;
            this._showStateProgress.ReportProgress(0, string.Format("替换创意数据中 {0}/{1}", 50000 * (curPageNo - 1) + _result.CurrentNumber, totalNum));
        }
        private void InsertKeywordAsyncCallback(IAsyncResult result)
        {
            InsertAsyncCallbackEventResult _result = result.AsyncState as InsertAsyncCallbackEventResult;
            // Keyword insert progress, using the same offset formula as for ideas.
            this._showStateProgress.ReportProgress(0, string.Format("插入关键词数据中 {0}/{1}", 50000 * (curPageNo - 1) + _result.CurrentNumber, totalNum));
        }
        private void UpdateKeywordAsyncCallback(IAsyncResult result)
        {
            UpdateAsyncCallbackEvnetResult _result = result.AsyncState as UpdateAsyncCallbackEvnetResult;
            // Keyword update progress, using the same formula.
            this._showStateProgress.ReportProgress(0, string.Format("替换关键词数据中 {0}/{1}", 50000 * (curPageNo - 1) + _result.CurrentNumber, totalNum));
        }

        /// <summary>
        /// Extra ideas are loaded in one call and edited in the click handler with the current
        /// control values. The user confirms once, and everything is written in a single progress
        /// callback. cmbField index 0 edits subchain names and index 1 subchain URLs.
        /// </summary>
        public void ExtraideaPreSuffix()
        {
            if (string.IsNullOrEmpty(tbAdd.Text))
            {
                return;
            }
            // The load runs in a small progress dialog, and ShowDialog blocks until
            // selectedExtraideas is filled, so the loops below see the loaded list.
            IList<MExtraidea> selectedExtraideas = new List<MExtraidea>();
            new ShowStateProgress("数据读取中...", CallBackEvent: delegate()
            {
                selectedExtraideas = BExtraidea.GetExtraideaByIDs(aDBKey, _selectedExtraideaUuidList);
            }).ShowDialog(this);

            List<MExtraidea> extraideas = new List<MExtraidea>();
            HashSet<string> grpUuids = new HashSet<string>();
            // Group uuids are gathered from all loaded records, deleted ones included, before any
            // filtering. The set feeds DataValidation and NodesGroupUpdate.
            foreach (MExtraidea extraidea in selectedExtraideas)
            {
                grpUuids.Add(extraidea.Groupuuid);
            }
            foreach (MExtraidea extraidea in selectedExtraideas)
            {
                if (extraidea.Tag != OnlineType.Deleted)
                {
                    if (radioPre.Checked)
                    {
                        switch (cmbField.SelectedIndex)
                        {
                            case 0://如果选择操作为“子链名称”，则各子链名称都添加此提
                                // Empty names stay empty; other names get the prefix and are cut
                                // to 50. Example: a 48-long name plus a 5-long prefix gives 53,
                                // which is cut to 50. A name that ends up differing from
                                // NameBackup is marked Updated.
                                extraidea.SubchainList.ToList().ForEach(sc =>
                                {
                                    sc.Name = string.IsNullOrEmpty(sc.Name) ? "" : StringUtils.Substring(tbAdd.Text + sc.Name, 50);//添加后如果子链名称长度＞50，按50字
                                    if (sc.Name != sc.NameBackup)
                                    {
                                        sc.NameTag = ColumnState.Updated;
                                    }
                                });
                                break;
                            case 1://如果选择操作为“子链地址”，则所有有子链名称的子链，子链地址都添加此提
                                extraidea.SubchainList.ToList().ForEach(sc =>
                                {
                                    // URLs are prefixed only on subchains that have a name, with a
                                    // cap of 1024.
                                    sc.Url = string.IsNullOrEmpty(sc.Name) ? sc.Url : StringUtils.Substring(tbAdd.Text + sc.Url, 1024);
                                    if (sc.Url != sc.UrlBackup)
                                    {
                                        sc.UrlTag = ColumnState.Updated;
                                    }
                                });
                                break;
                        }
                    }
                    else
                    {
                        // Suffix mode applies the same rules: only non-empty names change, only
                        // URLs of named subchains change, with caps of 50 and 1024.
                        switch (cmbField.SelectedIndex)
                        {
                            case 0://如果选择操作为“子链名称”，则各子链名称都添加此提
                                extraidea.SubchainList.ToList().ForEach(sc =>
                                {
                                    sc.Name = string.IsNullOrEmpty(sc.Name) ? "" : StringUtils.Substring(sc.Name + tbAdd.Text, 50);//添加后如果子链名称长度＞50，按50字
                                    if (sc.Name != sc.NameBackup)
                                    {
                                        sc.NameTag = ColumnState.Updated;
                                    }
                                });
                                break;
                            case 1://如果选择操作为“子链地址”，则所有有子链名称的子链，子链地址都添加此提
                                extraidea.SubchainList.ToList().ForEach(sc =>
                                {
                                    sc.Url = string.IsNullOrEmpty(sc.Name) ? sc.Url : StringUtils.Substring(sc.Url + tbAdd.Text, 1024);
                                    if (sc.Url != sc.UrlBackup)
                                    {
                                        sc.UrlTag = ColumnState.Updated;
                                    }
                                });
                                break;
                        }
                    }
                    // Validation runs after the edit, so LocalState matches the new text.
                    extraidea.LocalState = ModelService.ExtraideaValue.Validate(extraidea, BAccount.CurrentAccount.domains);
                    // A copy gets id 0, both statuses set to Qualified, and new ids for the extra
                    // idea, each subchain and the first picture. PicList must hold at least one
                    // entry, since it is indexed at 0.
                    if (cbIsCopy.Checked)
                    {
                        extraidea.Tag = OnlineType.Added;
                        extraidea.ExtraideaId = 0;
                        extraidea.SubchainStatus = StatusAll.Qualified;
                        extraidea.PicStatus = StatusAll.Qualified;
                        extraidea.Extraideauuid = BExtraidea.NewUUID(aDBKey);
                        extraidea.SubchainList.ToList().ForEach(sc => sc.Subchainuuid = MyTools.NewGuid());
                        extraidea.PicList[0].Picuuid = MyTools.NewGuid();
                    }
                    else if (extraidea.Tag != OnlineType.Added)
                    {
                        extraidea.Tag = OnlineType.Updated;
                    }
                    extraideas.Add(extraidea);
                }
            }
            // With nothing to change, a non-modal hint is shown and the handler returns without
            // closing the form.
            if (extraideas.Count <= 0)
            {
                MyMessageDialog dialog = new MyMessageDialog(AppErrors.System_Title_Ask, AppErrors.MyTextReplace_EnsureIsRight_Content, DialogType.WARNING);
                dialog.Show(this);
                return;
            }
            // The confirmation shows how many extra ideas will change. Cancel skips the write, but
            // DialogResult is still set to OK at the end, which closes the modal form.
            MyMessageDialog myDialog = new MyMessageDialog(AppErrors.System_Title_Ask, string.Format(AppErrors.MyTextReplace_EnsureIsReplace_Content, extraideas.Count.ToString()), DialogType.WARNING, MessageBoxButtons.OKCancel);
            if (DialogResult.OK == myDialog.ShowDialog(this))
            {
                this._showStateProgress = new ShowStateProgress("数据修改中...", CallBackEvent: delegate()
                {
                    // Copies are inserted and then validated across the touched groups for PC and
                    // Mobile. In-place updates instead drop the cached binding entry of each
                    // selected uuid.
                    if (cbIsCopy.Checked)
                    {
                        BExtraidea.Insert(aDBKey, extraideas);
                        BExtraidea.DataValidation(aDBKey, grpUuids.ToArray(), DeviceType.PC, DeviceType.Mobile);
                    }
                    else
                    {
                        BExtraidea.Update(aDBKey, extraideas);
                        foreach (string str in _selectedExtraideaUuidList)
                        {
                            BExtraidea.bindingDataKey.Remove(str);
                        }
                    }
                    // Invoke runs the grid refresh on the form's thread.
                    this.Invoke(new MyDelegate(() =>
                    {
                        MyApplication.C_Extraidea.myDGV_extraIdea.Refresh();
                    }
                    ));

                    MAccount account = BAccount.GetAccountByAccountId(aDBKey, BUser.CurrentUser.AccountID);
                    MyApplication.C_Account.NodesGroupUpdate(aDBKey, account.Accountuuid, new List<String>(grpUuids));
                }
                );
                this._showStateProgress.ShowDialog(this);
                // The form closes here, before the DialogResult assignment below.
                MyTools.FormClose(this);
            }
            base.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Same flow as the extra idea handler, but the three fields depend on subchain rank. Index
        /// 0 edits row names (ranks IsPCRowName accepts, cap 8), index 1 the other subchain names
        /// (cap 44) and index 2 the other subchain URLs (cap 1024).
        /// </summary>
        public void PCCrownCommonKeyPreSuffix()
        {
            if (string.IsNullOrEmpty(tbAdd.Text))
            {
                return;
            }
            IList<MCrownCommonKey> selectedCrownCommonKeys = new List<MCrownCommonKey>();
            new ShowStateProgress("数据读取中...", CallBackEvent: delegate()
            {
                selectedCrownCommonKeys = BCrownCommonKey.GetExtraideaByIDs(aDBKey, _selectedPCCrownCommonKeyUuidList);
            }).ShowDialog(this);

            List<MCrownCommonKey> crownCommonKeys = new List<MCrownCommonKey>();
            HashSet<string> grpUuids = new HashSet<string>();
            foreach (MCrownCommonKey crownCommonKey in selectedCrownCommonKeys)
            {
                grpUuids.Add(crownCommonKey.Groupuuid);
            }
            foreach (MCrownCommonKey crownCommonKey in selectedCrownCommonKeys)
            {
                if (crownCommonKey.Tag != OnlineType.Deleted)
                {
                    if (radioPre.Checked)
                    {
                        switch (cmbField.SelectedIndex)
                        {
                            // Example: a 6-long row name plus a 4-long prefix gives 10, which
                            // rowNameMaxCount cuts to 8. The lbTips label shown by the constructor
                            // warns about such cuts.
                            case 0://如果选择操作为“文字标题”，则文字标题有效的文字标题，添加此提示
                                crownCommonKey.SubchainList.ToList().ForEach(sc =>
                                {
                                    if (MCrownCommonKeySubchain.IsPCRowName(sc.Rank))
                                    {
                                        sc.Name = string.IsNullOrEmpty(sc.Name) ? "" : StringUtils.Substring(tbAdd.Text + sc.Name, rowNameMaxCount);
                                        if (sc.Name != sc.NameBackup)
                                        {
                                            sc.NameTag = ColumnState.Updated;
                                        }
                                    }
                                });
                                break;
                            case 1: //如果选择操作为“子链名称”，则各子链名称都添加此提示
                                crownCommonKey.SubchainList.ToList().ForEach(sc =>
                                {
                                    if (!MCrownCommonKeySubchain.IsPCRowName(sc.Rank))
                                    {
                                        sc.Name = string.IsNullOrEmpty(sc.Name) ? "" : StringUtils.Substring(tbAdd.Text + sc.Name, rowSubchainMaxCount);
                                        if (sc.Name != sc.NameBackup)
                                        {
                                            sc.NameTag = ColumnState.Updated;
                                        }
                                    }
                                });
                                break;
                            // In prefix mode, a URL changes only where the URL itself is
                            // non-empty.
                            case 2://如果选择操作为“子链地址”，则子链名称有效的子链地址，添加此提
                                crownCommonKey.SubchainList.ToList().ForEach(sc =>
                                {
                                    if (!MCrownCommonKeySubchain.IsPCRowName(sc.Rank))
                                    {
                                        sc.Url = string.IsNullOrEmpty(sc.Url) ? sc.Url : StringUtils.Substring(tbAdd.Text + sc.Url, 1024);
                                        if (sc.Url != sc.UrlBackup)
                                        {
                                            sc.UrlTag = ColumnState.Updated;
                                        }
                                    }
                                });
                                break;
                        }
                    }
                    else
                    {
                        switch (cmbField.SelectedIndex)
                        {
                            case 0://如果选择操作为“文字标题”，则文字标题有效的文字标题，添加此提示
                                crownCommonKey.SubchainList.ToList().ForEach(sc =>
                                {
                                    if (MCrownCommonKeySubchain.IsPCRowName(sc.Rank))
                                    {
                                        sc.Name = string.IsNullOrEmpty(sc.Name) ? "" : StringUtils.Substring(sc.Name + tbAdd.Text, rowNameMaxCount);
                                        if (sc.Name != sc.NameBackup)
                                        {
                                            sc.NameTag = ColumnState.Updated;
                                        }
                                    }
                                });
                                break;
                            case 1://如果选择操作为“子链名称”，则各子链名称都添加此提示
                                crownCommonKey.SubchainList.ToList().ForEach(sc =>
                                {
                                    if (!MCrownCommonKeySubchain.IsPCRowName(sc.Rank))
                                    {
                                        sc.Name = string.IsNullOrEmpty(sc.Name) ? "" : StringUtils.Substring(sc.Name + tbAdd.Text, rowSubchainMaxCount);
                                        if (sc.Name != sc.NameBackup)
                                        {
                                            sc.NameTag = ColumnState.Updated;
                                        }
                                    }
                                });
                                break;
                            // In suffix mode, the test is on the subchain name instead: a named
                            // subchain's URL gets the text even when the URL was empty.
                            case 2://如果选择操作为“子链地址”，则子链名称有效的子链地址，添加此提
                                crownCommonKey.SubchainList.ToList().ForEach(sc =>
                                {
                                    if (!MCrownCommonKeySubchain.IsPCRowName(sc.Rank))
                                    {
                                        sc.Url = string.IsNullOrEmpty(sc.Name) ? sc.Url : StringUtils.Substring(sc.Url + tbAdd.Text, 1024);
                                        if (sc.Url != sc.UrlBackup)
                                        {
                                            sc.UrlTag = ColumnState.Updated;
                                        }
                                    }
                                });
                                break;
                        }
                    }
                    crownCommonKey.LocalState = ModelService.CrownCommonKeyValue.Validate(crownCommonKey, BAccount.CurrentAccount.domains);
                    // A copy gets the Added tag, id 0, status Qualified, a record uuid from
                    // BMobileCrownCommonKey.NewUUID and new subchain guids. In place, rows not yet
                    // Added become Updated.
                    if (cbIsCopy.Checked)
                    {
                        crownCommonKey.Tag = OnlineType.Added;
                        crownCommonKey.ExtraideaId = 0;
                        crownCommonKey.Status = StatusAll.Qualified;
                        crownCommonKey.Extraideauuid = BMobileCrownCommonKey.NewUUID(aDBKey);
                        crownCommonKey.SubchainList.ToList().ForEach(sc => sc.Subchainuuid = MyTools.NewGuid());
                    }
                    else if (crownCommonKey.Tag != OnlineType.Added)
                    {
                        crownCommonKey.Tag = OnlineType.Updated;
                    }
                    crownCommonKeys.Add(crownCommonKey);
                }
            }
            if (crownCommonKeys.Count <= 0)
            {
                MyMessageDialog dialog = new MyMessageDialog(AppErrors.System_Title_Ask, AppErrors.MyTextReplace_EnsureIsRight_Content, DialogType.WARNING);
                dialog.Show(this);
                return;
            }
            MyMessageDialog myDialog = new MyMessageDialog(AppErrors.System_Title_Ask, string.Format(AppErrors.MyTextReplace_EnsureIsReplace_Content, crownCommonKeys.Count.ToString()), DialogType.WARNING, MessageBoxButtons.OKCancel);
            if (DialogResult.OK == myDialog.ShowDialog(this))
            {
                this._showStateProgress = new ShowStateProgress("数据修改中...", CallBackEvent: delegate()
                {
                    // Copies are validated for PC only. In place, each selected uuid's cached
                    // binding entry is removed.
                    if (cbIsCopy.Checked)
                    {
                        BCrownCommonKey.Insert(aDBKey, crownCommonKeys);
                        BCrownCommonKey.DataValidation(aDBKey, grpUuids.ToArray(), DeviceType.PC);
                    }
                    else
                    {
                        BCrownCommonKey.Update(aDBKey, crownCommonKeys);
                        foreach (string str in _selectedPCCrownCommonKeyUuidList)
                        {
                            BCrownCommonKey.bindingDataKey.Remove(str);
                        }
                    }
                    this.Invoke(new MyDelegate(() =>
                    {
                        MyApplication.C_PCCrownCommonKey.myDGV_PCCommonKeywords.Refresh();
                    }
                    ));

                    MAccount account = BAccount.GetAccountByAccountId(aDBKey, BUser.CurrentUser.AccountID);
                    MyApplication.C_Account.NodesGroupUpdate(aDBKey, account.Accountuuid, new List<String>(grpUuids));
                }
                );
                this._showStateProgress.ShowDialog(this);
                MyTools.FormClose(this);
            }
            base.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Mobile crown common keys: index 0 edits page names (ranks IsMbPageName accepts, cap 10),
        /// index 1 the other subchain names (cap 8) and index 2 their URLs (cap 1024). Validation
        /// uses MobileCrownCommonKeyValue, and copies are validated for both PC and Mobile.
        /// </summary>
        public void MobileCrownCommonKeyPreSuffix()
        {
            if (string.IsNullOrEmpty(tbAdd.Text))
            {
                return;
            }
            IList<MCrownCommonKey> selectedCrownCommonKeys = new List<MCrownCommonKey>();
            new ShowStateProgress("数据读取中...", CallBackEvent: delegate()
            {
                selectedCrownCommonKeys = BMobileCrownCommonKey.GetExtraideaByIDs(aDBKey, _selectedMobileCrownCommonKeyUuidList);
            }).ShowDialog(this);

            List<MCrownCommonKey> crownCommonKeys = new List<MCrownCommonKey>();
            HashSet<string> grpUuids = new HashSet<string>();
            foreach (MCrownCommonKey crownCommonKey in selectedCrownCommonKeys)
            {
                grpUuids.Add(crownCommonKey.Groupuuid);
            }
            foreach (MCrownCommonKey crownCommonKey in selectedCrownCommonKeys)
            {
                if (crownCommonKey.Tag != OnlineType.Deleted)
                {
                    if (radioPre.Checked)
                    {
                        switch (cmbField.SelectedIndex)
                        {
                            case 0://如果选择操作为“文字标题”，则文字标题有效的文字标题，添加此提示
                                crownCommonKey.SubchainList.ToList().ForEach(sc =>
                                {
                                    if (MCrownCommonKeySubchain.IsMbPageName(sc.Rank))
                                    {
                                        // Example: a 7-long page name plus a 5-long prefix gives
                                        // 12, which is cut to 10.
                                        sc.Name = string.IsNullOrEmpty(sc.Name) ? "" : StringUtils.Substring(tbAdd.Text + sc.Name, pageNameMaxCount);
                                        if (sc.Name != sc.NameBackup)
                                        {
                                            sc.NameTag = ColumnState.Updated;
                                        }
                                    }
                                });
                                break;
                            case 1: //如果选择操作为“子链名称”，则各子链名称都添加此提示
                                crownCommonKey.SubchainList.ToList().ForEach(sc =>
                                {
                                    if (!MCrownCommonKeySubchain.IsMbPageName(sc.Rank))
                                    {
                                        sc.Name = string.IsNullOrEmpty(sc.Name) ? "" : StringUtils.Substring(tbAdd.Text + sc.Name, pageSubchainMaxCount);
                                        if (sc.Name != sc.NameBackup)
                                        {
                                            sc.NameTag = ColumnState.Updated;
                                        }
                                    }
                                });
                                break;
                            case 2://如果选择操作为“子链地址”，则子链名称有效的子链地址，添加此提
                                crownCommonKey.SubchainList.ToList().ForEach(sc =>
                                {
                                    if (!MCrownCommonKeySubchain.IsMbPageName(sc.Rank))
                                    {
                                        // Prefix mode skips empty URLs.
                                        sc.Url = string.IsNullOrEmpty(sc.Url) ? sc.Url : StringUtils.Substring(tbAdd.Text + sc.Url, 1024);
                                        if (sc.Url != sc.UrlBackup)
                                        {
                                            sc.UrlTag = ColumnState.Updated;
                                        }
                                    }
                                });
                                break;
                        }
                    }
                    else
                    {
                        switch (cmbField.SelectedIndex)
                        {
                            case 0://如果选择操作为“文字标题”，则文字标题有效的文字标题，添加此提示
                                crownCommonKey.SubchainList.ToList().ForEach(sc =>
                                {
                                    if (MCrownCommonKeySubchain.IsMbPageName(sc.Rank))
                                    {
                                        sc.Name = string.IsNullOrEmpty(sc.Name) ? "" : StringUtils.Substring(sc.Name + tbAdd.Text, pageNameMaxCount);
                                        if (sc.Name != sc.NameBackup)
                                        {
                                            sc.NameTag = ColumnState.Updated;
                                        }
                                    }
                                });
                                break;
                            case 1://如果选择操作为“子链名称”，则各子链名称都添加此提示
                                crownCommonKey.SubchainList.ToList().ForEach(sc =>
                                {
                                    if (!MCrownCommonKeySubchain.IsMbPageName(sc.Rank))
                                    {
                                        sc.Name = string.IsNullOrEmpty(sc.Name) ? "" : StringUtils.Substring(sc.Name + tbAdd.Text, pageSubchainMaxCount);
                                        if (sc.Name != sc.NameBackup)
                                        {
                                            sc.NameTag = ColumnState.Updated;
                                        }
                                    }
                                });
                                break;
                            case 2://如果选择操作为“子链地址”，则子链名称有效的子链地址，添加此提
                                crownCommonKey.SubchainList.ToList().ForEach(sc =>
                                {
                                    if (!MCrownCommonKeySubchain.IsMbPageName(sc.Rank))
                                    {
                                        // Suffix mode skips the URLs of unnamed subchains.
                                        sc.Url = string.IsNullOrEmpty(sc.Name) ? sc.Url : StringUtils.Substring(sc.Url + tbAdd.Text, 1024);
                                        if (sc.Url != sc.UrlBackup)
                                        {
                                            sc.UrlTag = ColumnState.Updated;
                                        }
                                    }
                                });
                                break;
                        }
                    }
                    crownCommonKey.LocalState = ModelService.MobileCrownCommonKeyValue.Validate(crownCommonKey, BAccount.CurrentAccount.domains);
                    if (cbIsCopy.Checked)
                    {
                        crownCommonKey.Tag = OnlineType.Added;
                        crownCommonKey.ExtraideaId = 0;
                        crownCommonKey.Status = StatusAll.Qualified;
                        crownCommonKey.Extraideauuid = BMobileCrownCommonKey.NewUUID(aDBKey);
                        crownCommonKey.SubchainList.ToList().ForEach(sc => sc.Subchainuuid = MyTools.NewGuid());
                    }
                    else if (crownCommonKey.Tag != OnlineType.Added)
                    {
                        crownCommonKey.Tag = OnlineType.Updated;
                    }
                    crownCommonKeys.Add(crownCommonKey);
                }
            }
            if (crownCommonKeys.Count <= 0)
            {
                MyMessageDialog dialog = new MyMessageDialog(AppErrors.System_Title_Ask, AppErrors.MyTextReplace_EnsureIsRight_Content, DialogType.WARNING);
                dialog.Show(this);
                return;
            }
            MyMessageDialog myDialog = new MyMessageDialog(AppErrors.System_Title_Ask, string.Format(AppErrors.MyTextReplace_EnsureIsReplace_Content, crownCommonKeys.Count.ToString()), DialogType.WARNING, MessageBoxButtons.OKCancel);
            if (DialogResult.OK == myDialog.ShowDialog(this))
            {
                this._showStateProgress = new ShowStateProgress("数据修改中...", CallBackEvent: delegate()
                {
                    if (cbIsCopy.Checked)
                    {
                        BMobileCrownCommonKey.Insert(aDBKey, crownCommonKeys);
                        // Copies are validated for both PC and Mobile.
                        BMobileCrownCommonKey.DataValidation(aDBKey, grpUuids.ToArray(), DeviceType.PC, DeviceType.Mobile);
                    }
                    else
                    {
                        BMobileCrownCommonKey.Update(aDBKey, crownCommonKeys);
                        foreach (string str in _selectedMobileCrownCommonKeyUuidList)
                        {
                            BMobileCrownCommonKey.bindingDataKey.Remove(str);
                        }
                    }
                    this.Invoke(new MyDelegate(() =>
                    {
                        MyApplication.C_MobileCrownCommonKey.myDGV_CommonKeywords.Refresh();
                    }
                    ));

                    MAccount account = BAccount.GetAccountByAccountId(aDBKey, BUser.CurrentUser.AccountID);
                    MyApplication.C_Account.NodesGroupUpdate(aDBKey, account.Accountuuid, new List<String>(grpUuids));
                }
                );
                this._showStateProgress.ShowDialog(this);
                MyTools.FormClose(this);
            }
            base.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Crown list handler: index 0 edits every non-empty subchain name with a cap of 30, and
        /// index 1 subchain URLs with a cap of 1024. Unlike the crown common key handlers, no rank
        /// filter applies.
        /// </summary>
        public void PCCrownListPreSuffix()
        {
            if (string.IsNullOrEmpty(tbAdd.Text))
            {
                return;
            }
            IList<MCrownList> selectedCrownLists = new List<MCrownList>();
            new ShowStateProgress("数据读取中...", CallBackEvent: delegate()
            {
                selectedCrownLists = BCrownList.GetExtraideaByIDs(aDBKey, _selectedPCCrownListUuidList);
            }).ShowDialog(this);
            List<MCrownList> crownLists = new List<MCrownList>();

            HashSet<string> grpUuids = new HashSet<string>();

            foreach (MCrownList CrownList in selectedCrownLists)
            {
                grpUuids.Add(CrownList.Groupuuid);
            }
            foreach (MCrownList crownList in selectedCrownLists)
            {
                if (crownList.Tag != OnlineType.Deleted)
                {
                    if (radioPre.Checked)
                    {
                        switch (cmbField.SelectedIndex)
                        {
                            case 0://如果选择操作为“文字标题”，则各子链名称都添加此提示
                                crownList.SubchainList.ToList().ForEach(sc =>
                                {
                                    // Example: a 28-long name plus a 4-long prefix gives 32, which
                                    // is cut to 30.
                                    sc.Name = string.IsNullOrEmpty(sc.Name) ? "" : StringUtils.Substring(tbAdd.Text + sc.Name, pcCrownListSubchainTextMaxCount);//添加后如果子链名称长度＞30，按30字
                                    if (sc.Name != sc.NameBackup)
                                    {
                                        sc.NameTag = ColumnState.Updated;
                                    }
                                });
                                break;
                            case 1://如果选择操作为“文字链接”，则所有有文字标题的文字链接，添加此提示
                                crownList.SubchainList.ToList().ForEach(sc =>
                                {
                                    // Prefix mode skips empty URLs.
                                    sc.Url = string.IsNullOrEmpty(sc.Url) ? sc.Url : StringUtils.Substring(tbAdd.Text + sc.Url, 1024);
                                    if (sc.Url != sc.UrlBackup)
                                    {
                                        sc.UrlTag = ColumnState.Updated;
                                    }
                                });
                                break;
                        }
                    }
                    else
                    {
                        switch (cmbField.SelectedIndex)
                        {
                            case 0://如果选择操作为“文字标题”，则各子链名称都添加此提示
                                crownList.SubchainList.ToList().ForEach(sc =>
                                {
                                    sc.Name = string.IsNullOrEmpty(sc.Name) ? "" : StringUtils.Substring(sc.Name + tbAdd.Text, pcCrownListSubchainTextMaxCount);//添加后如果子链名称长度＞30，按30字
                                    if (sc.Name != sc.NameBackup)
                                    {
                                        sc.NameTag = ColumnState.Updated;
                                    }
                                });
                                break;
                            case 1://如果选择操作为“文字链接”，则所有有文字标题的文字链接，添加此提示
                                crownList.SubchainList.ToList().ForEach(sc =>
                                {
                                    // Suffix mode skips the URLs of unnamed subchains.
                                    sc.Url = string.IsNullOrEmpty(sc.Name) ? sc.Url : StringUtils.Substring(sc.Url + tbAdd.Text, 1024);
                                    if (sc.Url != sc.UrlBackup)
                                    {
                                        sc.UrlTag = ColumnState.Updated;
                                    }
                                });
                                break;
                        }
                    }
                    // PC lists are validated with PcCrownListValue.
                    crownList.LocalState = ModelService.PcCrownListValue.Validate(crownList, BAccount.CurrentAccount.domains);

                    if (cbIsCopy.Checked)
                    {
                        crownList.Tag = OnlineType.Added;
                        crownList.ExtraideaId = 0;
                        crownList.Status = StatusAll.Qualified;
                        crownList.Extraideauuid = BCrownList.NewUUID(aDBKey);
                        crownList.SubchainList.ToList().ForEach(sc => sc.Subchainuuid = MyTools.NewGuid());
                    }
                    else if (crownList.Tag != OnlineType.Added)
                    {
                        crownList.Tag = OnlineType.Updated;
                    }
                    crownLists.Add(crownList);
                }
            }
            if (crownLists.Count <= 0)
            {
                MyMessageDialog dialog = new MyMessageDialog(AppErrors.System_Title_Ask, AppErrors.MyTextReplace_EnsureIsRight_Content, DialogType.WARNING);
                dialog.Show(this);
                return;
            }
            MyMessageDialog myDialog = new MyMessageDialog(AppErrors.System_Title_Ask, string.Format(AppErrors.MyTextReplace_EnsureIsReplace_Content, crownLists.Count.ToString()), DialogType.WARNING, MessageBoxButtons.OKCancel);
            if (DialogResult.OK == myDialog.ShowDialog(this))
            {
                this._showStateProgress = new ShowStateProgress("数据修改中...", CallBackEvent: delegate()
                {
                    if (cbIsCopy.Checked)
                    {
                        BCrownList.Insert(aDBKey, crownLists);
                        // Copies are validated for PC only.
                        BCrownList.DataValidation(aDBKey, grpUuids.ToArray(), DeviceType.PC); ;
                    }
                    else
                    {
                        BCrownList.Update(aDBKey, crownLists);
                        foreach (string str in _selectedPCCrownListUuidList)
                        {
                            BCrownList.bindingDataKey.Remove(str);
                        }
                    }
                    this.Invoke(new MyDelegate(() =>
                    {
                        MyApplication.C_PCCrownList.myDGV_PCCrownList.Refresh();
                    }
                    ));

                    MAccount account = BAccount.GetAccountByAccountId(aDBKey, BUser.CurrentUser.AccountID);
                    MyApplication.C_Account.NodesGroupUpdate(aDBKey, account.Accountuuid, new List<String>(grpUuids));
                }
                );
                this._showStateProgress.ShowDialog(this);
                MyTools.FormClose(this);
            }
            base.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Mobile crown lists use the same BCrownList calls as PC lists for loading, inserting,
        /// updating and removing cache entries. They differ in the validator (CrownListValue), in
        /// DataValidation covering PC and Mobile, and in the grid that is refreshed.
        /// </summary>
        public void MobileCrownListPreSuffix()
        {
            if (string.IsNullOrEmpty(tbAdd.Text))
            {
                return;
            }
            IList<MCrownList> selectedCrownLists = new List<MCrownList>();
            new ShowStateProgress("数据读取中...", CallBackEvent: delegate()
            {
                selectedCrownLists = BCrownList.GetExtraideaByIDs(aDBKey, _selectedMobileCrownListUuidList);
            }).ShowDialog(this);
            List<MCrownList> crownLists = new List<MCrownList>();
            HashSet<string> grpUuids = new HashSet<string>();
            foreach (MCrownList crownList in selectedCrownLists)
            {
                grpUuids.Add(crownList.Groupuuid);
            }
            foreach (MCrownList crownList in selectedCrownLists)
            {
                if (crownList.Tag != OnlineType.Deleted)
                {
                    if (radioPre.Checked)
                    {
                        switch (cmbField.SelectedIndex)
                        {
                            case 0://如果选择操作为“文字标题”，则各子链名称都添加此提示
                                crownList.SubchainList.ToList().ForEach(sc =>
                                {
                                    // Cap of 30 from mobileCrownListSubchainTextMaxCount; the
                                    // joined name is cut to 30.
                                    sc.Name = string.IsNullOrEmpty(sc.Name) ? "" : StringUtils.Substring(tbAdd.Text + sc.Name, mobileCrownListSubchainTextMaxCount);//添加后如果子链名称长度＞30，按30字
                                    if (sc.Name != sc.NameBackup)
                                    {
                                        sc.NameTag = ColumnState.Updated;
                                    }
                                });
                                break;
                            case 1://如果选择操作为“文字链接”，则所有有文字标题的文字链接，添加此提示
                                crownList.SubchainList.ToList().ForEach(sc =>
                                {
                                    sc.Url = string.IsNullOrEmpty(sc.Url) ? sc.Url : StringUtils.Substring(tbAdd.Text + sc.Url, 1024);
                                    if (sc.Url != sc.UrlBackup)
                                    {
                                        sc.UrlTag = ColumnState.Updated;
                                    }
                                });
                                break;
                        }
                    }
                    else
                    {
                        switch (cmbField.SelectedIndex)
                        {
                            case 0://如果选择操作为“文字标题”，则各子链名称都添加此提示
                                crownList.SubchainList.ToList().ForEach(sc =>
                                {
                                    sc.Name = string.IsNullOrEmpty(sc.Name) ? "" : StringUtils.Substring(sc.Name + tbAdd.Text, mobileCrownListSubchainTextMaxCount);//添加后如果子链名称长度＞30，按30字
                                    if (sc.Name != sc.NameBackup)
                                    {
                                        sc.NameTag = ColumnState.Updated;
                                    }
                                });
                                break;
                            case 1://如果选择操作为“文字链接”，则所有有文字标题的文字链接，添加此提示
                                crownList.SubchainList.ToList().ForEach(sc =>
                                {
                                    sc.Url = string.IsNullOrEmpty(sc.Name) ? sc.Url : StringUtils.Substring(sc.Url + tbAdd.Text, 1024);
                                    if (sc.Url != sc.UrlBackup)
                                    {
                                        sc.UrlTag = ColumnState.Updated;
                                    }
                                });
                                break;
                        }
                    }
                    // Mobile lists are validated with CrownListValue.
                    crownList.LocalState = ModelService.CrownListValue.Validate(crownList, BAccount.CurrentAccount.domains);
                    if (cbIsCopy.Checked)
                    {
                        crownList.Tag = OnlineType.Added;
                        crownList.ExtraideaId = 0;
                        crownList.Status = StatusAll.Qualified;
                        crownList.Extraideauuid = BCrownList.NewUUID(aDBKey);
                        crownList.SubchainList.ToList().ForEach(sc => sc.Subchainuuid = MyTools.NewGuid());
                    }
                    else if (crownList.Tag != OnlineType.Added)
                    {
                        crownList.Tag = OnlineType.Updated;
                    }
                    crownLists.Add(crownList);
                }
            }
            if (crownLists.Count <= 0)
            {
                MyMessageDialog dialog = new MyMessageDialog(AppErrors.System_Title_Ask, AppErrors.MyTextReplace_EnsureIsRight_Content, DialogType.WARNING);
                dialog.Show(this);
                return;
            }
            MyMessageDialog myDialog = new MyMessageDialog(AppErrors.System_Title_Ask, string.Format(AppErrors.MyTextReplace_EnsureIsReplace_Content, crownLists.Count.ToString()), DialogType.WARNING, MessageBoxButtons.OKCancel);
            if (DialogResult.OK == myDialog.ShowDialog(this))
            {
                this._showStateProgress = new ShowStateProgress("数据修改中...", CallBackEvent: delegate()
                {
                    if (cbIsCopy.Checked)
                    {
                        BCrownList.Insert(aDBKey, crownLists);
                        // Copies are validated for both PC and Mobile.
                        BCrownList.DataValidation(aDBKey, grpUuids.ToArray(), DeviceType.PC, DeviceType.Mobile);
                    }
                    else
                    {
                        BCrownList.Update(aDBKey, crownLists);
                        foreach (string str in _selectedMobileCrownListUuidList)
                        {
                            BCrownList.bindingDataKey.Remove(str);
                        }
                    }
                    this.Invoke(new MyDelegate(() =>
                    {
                        MyApplication.C_MobileCrownList.myDGV_MobileCrownList.Refresh();
                    }
                    ));

                    MAccount account = BAccount.GetAccountByAccountId(aDBKey, BUser.CurrentUser.AccountID);

                    MyApplication.C_Account.NodesGroupUpdate(aDBKey, account.Accountuuid, new List<String>(grpUuids));
                }
                );
                this._showStateProgress.ShowDialog(this);
                MyTools.FormClose(this);
            }
            base.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// PC super crown ideas: index 0 edits the description (cap 120), index 1 subchains ranked
        /// 1 to 4 (cap 14), index 2 ranks 5 and 6 (cap 60) and index 3 rank 7 and above (cap 14).
        /// Unlike the crown handlers, ReplaceSpace is applied to the joined text before the cut.
        /// </summary>
        public void SupercrownideaPreSuffix()
        {
            if (string.IsNullOrEmpty(tbAdd.Text))
            {
                return;
            }
            IList<MSuperCrownidea> selectedSupercrownideas = new List<MSuperCrownidea>();
            new ShowStateProgress("数据读取中...", CallBackEvent: delegate()
            {
                selectedSupercrownideas = BSuperCrownidea.GetExtraideaByIDs(aDBKey, _selectedSupercrownideaUuidList);
            }).ShowDialog(this);
            List<MSuperCrownidea> supercrownideas = new List<MSuperCrownidea>();
            HashSet<string> grpUuids = new HashSet<string>();
            foreach (MSuperCrownidea supercrownidea in selectedSupercrownideas)
            {
                grpUuids.Add(supercrownidea.Groupuuid);
            }
            foreach (MSuperCrownidea supercrownidea in selectedSupercrownideas)
            {
                if (supercrownidea.Tag != OnlineType.Deleted)
                {
                    if (radioPre.Checked)
                    {
                        switch (cmbField.SelectedIndex)
                        {
                            case 0://如果选择操作为“描述”，则描述有效的描述，添加此提示
                                // An empty description stays empty. Otherwise the joined text is
                                // passed through ReplaceSpace, cut to 120 and marked Updated only
                                // when it differs from DescriptionBackup.
                                supercrownidea.Description = string.IsNullOrEmpty(supercrownidea.Description) ? "" : StringUtils.Substring(MyTools.ReplaceSpace(tbAdd.Text + supercrownidea.Description), 120);
                                if (supercrownidea.Description != supercrownidea.DescriptionBackup)
                                {
                                    supercrownidea.DescriptionTag = ColumnState.Updated;
                                }
                                break;
                            case 1://如果选择操作为“子链”，则子链有效的子链，添加此提示
                                supercrownidea.SubchainList.ToList().ForEach(sc =>
                                {
                                    // Rank is compared as an int: 1 to 4 here, 5 to 6 for index 2
                                    // and 7 upward for index 3, so a rank of 0 or below is never
                                    // edited.
                                    if ((int)sc.Rank <= 4 && (int)sc.Rank > 0)
                                    {
                                        sc.Name = string.IsNullOrEmpty(sc.Name) ? "" : StringUtils.Substring(MyTools.ReplaceSpace(tbAdd.Text + sc.Name), 14);
                                        if (sc.Name != sc.NameBackup)
                                        {
                                            sc.NameTag = ColumnState.Updated;
                                        }
                                    }
                                });
                                break;
                            case 2://如果选择操作为”活动“，则活动有效的活动，添加此提示
                                supercrownidea.SubchainList.ToList().ForEach(sc =>
                                {
                                    if ((int)sc.Rank <= 6 && (int)sc.Rank >= 5)
                                    {
                                        sc.Name = string.IsNullOrEmpty(sc.Name) ? "" : StringUtils.Substring(MyTools.ReplaceSpace(tbAdd.Text + sc.Name), 60);
                                        if (sc.Name != sc.NameBackup)
                                        {
                                            sc.NameTag = ColumnState.Updated;
                                        }
                                    }
                                });
                                break;
                            case 3: //如果选择操作为“备注”，则备注有效的备注，添加此提示
                                supercrownidea.SubchainList.ToList().ForEach(sc =>
                                {
                                    if ((int)sc.Rank >= 7)
                                    {
                                        sc.Name = string.IsNullOrEmpty(sc.Name) ? "" : StringUtils.Substring(MyTools.ReplaceSpace(tbAdd.Text + sc.Name), 14);
                                        if (sc.Name != sc.NameBackup)
                                        {
                                            sc.NameTag = ColumnState.Updated;
                                        }
                                    }
                                });
                                break;
                        }
                    }
                    else
                    {
                        switch (cmbField.SelectedIndex)
                        {
                            case 0://如果选择操作为“描述”，则描述有效的描述，添加此提示
                                supercrownidea.Description = string.IsNullOrEmpty(supercrownidea.Description) ? "" : StringUtils.Substring(MyTools.ReplaceSpace(supercrownidea.Description + tbAdd.Text), 120);
                                if (supercrownidea.Description != supercrownidea.DescriptionBackup)
                                {
                                    supercrownidea.DescriptionTag = ColumnState.Updated;
                                }
                                break;
                            case 1://如果选择操作为“子链”，则子链有效的子链，添加此提示
                                supercrownidea.SubchainList.ToList().ForEach(sc =>
                                {
                                    if ((int)sc.Rank <= 4 && (int)sc.Rank > 0)
                                    {
                                        sc.Name = string.IsNullOrEmpty(sc.Name) ? "" : StringUtils.Substring(MyTools.ReplaceSpace(sc.Name + tbAdd.Text), 14);
                                        if (sc.Name != sc.NameBackup)
                                        {
                                            sc.NameTag = ColumnState.Updated;
                                        }
                                    }
                                });
                                break;
                            case 2://如果选择操作为”活动“，则活动有效的活动，添加此提示
                                supercrownidea.SubchainList.ToList().ForEach(sc =>
                                {
                                    if ((int)sc.Rank <= 6 && (int)sc.Rank >= 5)
                                    {
                                        sc.Name = string.IsNullOrEmpty(sc.Name) ? "" : StringUtils.Substring(MyTools.ReplaceSpace(sc.Name + tbAdd.Text), 60);
                                        if (sc.Name != sc.NameBackup)
                                        {
                                            sc.NameTag = ColumnState.Updated;
                                        }
                                    }
                                });
                                break;
                            case 3: //如果选择操作为“备注”，则备注有效的备注，添加此提示
                                supercrownidea.SubchainList.ToList().ForEach(sc =>
                                {
                                    if ((int)sc.Rank >= 7)
                                    {
                                        sc.Name = string.IsNullOrEmpty(sc.Name) ? "" : StringUtils.Substring(MyTools.ReplaceSpace(sc.Name + tbAdd.Text), 14);
                                        if (sc.Name != sc.NameBackup)
                                        {
                                            sc.NameTag = ColumnState.Updated;
                                        }
                                    }
                                });
                                break;
                        }
                    }
                    // PC super crown ideas are validated with ValidatePC.
                    supercrownidea.LocalState = ModelService.SuperCrownideaValue.ValidatePC(supercrownidea, BAccount.CurrentAccount.domains);
                    if (cbIsCopy.Checked)
                    {
                        supercrownidea.Tag = OnlineType.Added;
                        supercrownidea.ExtraideaId = 0;
                        supercrownidea.Extraideauuid = BSuperCrownidea.NewUUID(aDBKey);
                        supercrownidea.SubchainList.ToList().ForEach(sc => sc.Subchainuuid = MyTools.NewGuid());
                        // The copy needs at least one picture, whose uuid is renewed.
                        supercrownidea.PicList[0].Picuuid = MyTools.NewGuid();
                    }
                    else if (supercrownidea.Tag != OnlineType.Added)
                    {
                        supercrownidea.Tag = OnlineType.Updated;
                    }
                    supercrownideas.Add(supercrownidea);
                }
            }
            if (supercrownideas.Count <= 0)
            {
                MyMessageDialog dialog = new MyMessageDialog(AppErrors.System_Title_Ask, AppErrors.MyTextReplace_EnsureIsRight_Content, DialogType.WARNING);
                dialog.Show(this);
                return;
            }
            MyMessageDialog myDialog = new MyMessageDialog(AppErrors.System_Title_Ask, string.Format(AppErrors.MyTextReplace_EnsureIsReplace_Content, supercrownideas.Count.ToString()), DialogType.WARNING, MessageBoxButtons.OKCancel);
            if (DialogResult.OK == myDialog.ShowDialog(this))
            {
                this._showStateProgress = new ShowStateProgress("数据修改中...", CallBackEvent: delegate()
                {
                    if (cbIsCopy.Checked)
                    {
                        BSuperCrownidea.Insert(aDBKey, supercrownideas);
                        // After inserting copies, validation runs through
                        // BExtraidea.DataValidation for PC.
                        BExtraidea.DataValidation(aDBKey, grpUuids.ToArray(), DeviceType.PC);
                    }
                    else
                    {
                        BSuperCrownidea.Update(aDBKey, supercrownideas);
                        foreach (string str in _selectedSupercrownideaUuidList)
                        {
                            BSuperCrownidea.bindingDataKey.Remove(str);
                        }
                    }
                    this.Invoke(new MyDelegate(() =>
                    {
                        MyApplication.C_PCSuperCrownidea.myDGV_superCrownidea.Refresh();
                    }
                    ));

                    MAccount account = BAccount.GetAccountByAccountId(aDBKey, BUser.CurrentUser.AccountID);
                    MyApplication.C_Account.NodesGroupUpdate(aDBKey, account.Accountuuid, new List<String>(grpUuids));
                }
                );
                this._showStateProgress.ShowDialog(this);
                MyTools.FormClose(this);
            }
            base.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Mobile super crown ideas are only updated in place: the constructor hides the copy
        /// checkbox, and the write below calls only Update. The field caps depend on each idea's
        /// style.
        /// </summary>
        public void MobileSupercrownideaPreSuffix()
        {
            if (string.IsNullOrEmpty(tbAdd.Text))
            {
                return;
            }
            IList<MSuperCrownidea> selectedSupercrownideas = new List<MSuperCrownidea>();
            new ShowStateProgress("数据读取中...", CallBackEvent: delegate()
            {
                selectedSupercrownideas = BMobileSuperCrownidea.GetExtraideaByIDs(aDBKey, _selectedMobileSupercrownideaUuidList);
            }).ShowDialog(this);
            List<MSuperCrownidea> supercrownideas = new List<MSuperCrownidea>();
            HashSet<string> grpUuids = new HashSet<string>();
            foreach (MSuperCrownidea supercrownidea in selectedSupercrownideas)
            {
                grpUuids.Add(supercrownidea.Groupuuid);
            }
            foreach (MSuperCrownidea supercrownidea in selectedSupercrownideas)
            {
                if (supercrownidea.Tag != OnlineType.Deleted)
                {
                    // Example: a Normal idea allows 32 for activity descriptions and 12 for
                    // subchain names; any other style allows 30 and 8.
                    int activityDesLength = (supercrownidea.Style == SuperCrownideaStyle.Normal ? 32 : 30);//活动内容最大长度
                    int subchainLength = (supercrownidea.Style == SuperCrownideaStyle.Normal ? 12 : 8);//活动子链最大长度
                    if (radioPre.Checked)
                    {
                        switch (cmbField.SelectedIndex)
                        {
                            // The cases are listed as 0, 2, 1; their order inside the switch has
                            // no effect.
                            case 0:
                                supercrownidea.SubchainList.ToList().ForEach(sc =>
                                {
                                    if (MSuperCrownideaSubchain.IsMbActivityDes(sc.Rank))
                                    {
                                        sc.Name = string.IsNullOrEmpty(sc.Name) ? "" : StringUtils.Substring(MyTools.ReplaceSpace(tbAdd.Text + sc.Name), activityDesLength);
                                        if (sc.Name != sc.NameBackup)
                                        {
                                            sc.NameTag = ColumnState.Updated;
                                        }
                                    }
                                });
                                break;
                            // This continue applies to the foreach over ideas, so a Normal-style
                            // idea is skipped entirely: it is not edited, not validated and not
                            // added to the list. Example: two Gif ideas and one Normal idea with
                            // field index 2 give a list of two and a confirmation count of two.
                            case 2:
                                if (supercrownidea.Style == SuperCrownideaStyle.Normal)
                                {
                                    continue;
                                }
                                supercrownidea.SubchainList.ToList().ForEach(sc =>
                                {
                                    if (MSuperCrownideaSubchain.IsMbActivitySubchain(sc.Rank))
                                    {
                                        // Activity subchains are capped at 8 for every non-Normal
                                        // style.
                                        sc.Name = string.IsNullOrEmpty(sc.Name) ? "" : StringUtils.Substring(MyTools.ReplaceSpace(tbAdd.Text + sc.Name), 8);
                                        if (sc.Name != sc.NameBackup)
                                        {
                                            sc.NameTag = ColumnState.Updated;
                                        }
                                    }
                                });
                                break;
                            case 1:
                                supercrownidea.SubchainList.ToList().ForEach(sc =>
                                {
                                    if (MSuperCrownideaSubchain.IsMbSubchain(sc.Rank))
                                    {
                                        sc.Name = string.IsNullOrEmpty(sc.Name) ? "" : StringUtils.Substring(MyTools.ReplaceSpace(tbAdd.Text + sc.Name), subchainLength);
                                        if (sc.Name != sc.NameBackup)
                                        {
                                            sc.NameTag = ColumnState.Updated;
                                        }
                                    }
                                });
                                break;
                        }
                    }
                    else
                    {
                        switch (cmbField.SelectedIndex)
                        {
                            case 0:
                                supercrownidea.SubchainList.ToList().ForEach(sc =>
                                {
                                    if (MSuperCrownideaSubchain.IsMbActivityDes(sc.Rank))
                                    {
                                        sc.Name = string.IsNullOrEmpty(sc.Name) ? "" : StringUtils.Substring(MyTools.ReplaceSpace(sc.Name + tbAdd.Text), activityDesLength);
                                        if (sc.Name != sc.NameBackup)
                                        {
                                            sc.NameTag = ColumnState.Updated;
                                        }
                                    }
                                });
                                break;
                            case 2:
                                if (supercrownidea.Style == SuperCrownideaStyle.Normal)
                                {
                                    continue;
                                }
                                supercrownidea.SubchainList.ToList().ForEach(sc =>
                                {
                                    if (MSuperCrownideaSubchain.IsMbActivitySubchain(sc.Rank))
                                    {
                                        sc.Name = string.IsNullOrEmpty(sc.Name) ? "" : StringUtils.Substring(MyTools.ReplaceSpace(sc.Name + tbAdd.Text), 8);
                                        if (sc.Name != sc.NameBackup)
                                        {
                                            sc.NameTag = ColumnState.Updated;
                                        }
                                    }
                                });
                                break;
                            case 1:
                                supercrownidea.SubchainList.ToList().ForEach(sc =>
                                {
                                    if (MSuperCrownideaSubchain.IsMbSubchain(sc.Rank))
                                    {
                                        sc.Name = string.IsNullOrEmpty(sc.Name) ? "" : StringUtils.Substring(MyTools.ReplaceSpace(sc.Name + tbAdd.Text), subchainLength);
                                        if (sc.Name != sc.NameBackup)
                                        {
                                            sc.NameTag = ColumnState.Updated;
                                        }
                                    }
                                });
                                break;
                        }
                    }
                    supercrownidea.LocalState = ModelService.MobileSuperCrownideaValue.Validate(supercrownidea, BAccount.CurrentAccount.domains);
                    // There is no copy branch; rows not yet Added are tagged Updated.
                    if (supercrownidea.Tag != OnlineType.Added)
                    {
                        supercrownidea.Tag = OnlineType.Updated;
                    }
                    supercrownideas.Add(supercrownidea);
                }
            }
            if (supercrownideas.Count <= 0)
            {
                MyMessageDialog dialog = new MyMessageDialog(AppErrors.System_Title_Ask, AppErrors.MyTextReplace_EnsureIsRight_Content, DialogType.WARNING);
                dialog.Show(this);
                return;
            }
            MyMessageDialog myDialog = new MyMessageDialog(AppErrors.System_Title_Ask, string.Format(AppErrors.MyTextReplace_EnsureIsReplace_Content, supercrownideas.Count.ToString()), DialogType.WARNING, MessageBoxButtons.OKCancel);
            if (DialogResult.OK == myDialog.ShowDialog(this))
            {
                this._showStateProgress = new ShowStateProgress("数据修改中...", CallBackEvent: delegate()
                {
                    // Always an update, after which the binding entry of every selected uuid is
                    // removed.
                    BMobileSuperCrownidea.Update(aDBKey, supercrownideas);
                    foreach (string str in _selectedMobileSupercrownideaUuidList)
                    {
                        BMobileSuperCrownidea.bindingDataKey.Remove(str);
                    }
                    this.Invoke(new MyDelegate(() =>
                    {
                        MyApplication.C_MobileSuperCrownidea.myDGV_mobileSuperCrownidea.Refresh();
                    }
                    ));

                    MAccount account = BAccount.GetAccountByAccountId(aDBKey, BUser.CurrentUser.AccountID);
                    MyApplication.C_Account.NodesGroupUpdate(aDBKey, account.Accountuuid, new List<String>(grpUuids));
                }
                );
                this._showStateProgress.ShowDialog(this);
                MyTools.FormClose(this);
            }
            base.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Group names get the text on a clone of each group. The clone is validated and checked
        /// for same-name groups; in place, it gets back the original id and uuid before Update.
        /// Copies keep the fresh uuid and are inserted.
        /// </summary>
        public void GroupPreSuffix()
        {
            if (string.IsNullOrEmpty(tbAdd.Text))
            {
                return;
            }
            MyItem cmbItem = (MyItem)cmbField.SelectedItem;
            List<MGroup> GroupsToUpdate = new List<MGroup>();
            MGroup validateGroup;
            // Loads the selected groups; ShowDialog blocks until the list is filled.
            new ShowStateProgress("数据读取中...", delegate()
            {
                GroupsToUpdate = BGroup.GetGroupByUuids(aDBKey, _selectedGroupUuidList);
            }).ShowDialog(this);

            List<MGroup> aModelGroups = new List<MGroup>();
            MPlan aModelPlan = new MPlan();
            int count = 0;

            // Every loaded group uuid, deleted or not, goes to the account-tree refresh.
            HashSet<string> groupuuids = new HashSet<string>();
            foreach (MGroup group in GroupsToUpdate)
            {
                groupuuids.Add(group.Groupuuid);
            }

            HashSet<string> aRepTags = new HashSet<string>();
            HashSet<string> bRepTags = new HashSet<string>();
            foreach (MGroup gr in GroupsToUpdate)
            {
                if (gr.Tag != OnlineType.Deleted)
                {
                    validateGroup = new MGroup();
                    // Editing a clone leaves the loaded group untouched, so its RepeatTag still
                    // holds the old tag when that tag is added to aRepTags.
                    validateGroup = ModelService.GroupValue.Clone(gr);
                    // The clone starts with id 0 and a new uuid from BUser.CurrentDBKey. For
                    // in-place edits, the original values replace these only after validation and
                    // the same-name lookup.
                    validateGroup.GroupID = 0;
                    validateGroup.Groupuuid = BGroup.NewUUID(BUser.CurrentDBKey);
                    // The name is joined with the text, and ReplaceSpace runs over the whole
                    // result.
                    validateGroup.GroupName = this.radioPre.Checked ? MyTools.ReplaceSpace(tbAdd.Text + validateGroup.GroupName) : MyTools.ReplaceSpace(validateGroup.GroupName + tbAdd.Text);
                    if (validateGroup.GroupName != validateGroup.GroupNameBackup)
                    {
                        validateGroup.GroupNameTag = ColumnState.Updated;
                    }
                    validateGroup.LocalState = ModelService.GroupValue.Validate(validateGroup);
                    aRepTags.Add(gr.RepeatTag.ToString());
                    // The tag is built from the parent plan's uuid and the edited name, so it does
                    // not depend on the clone's temporary uuid.
                    validateGroup.RepeatTag = ModelService.GroupValue.GetGroupRepeatTag(validateGroup.Planuuid, validateGroup.GroupName);
                    // Any match overrides the validation result with SameNameGroup.
                    count = BGroup.GetSameNameGroups(aDBKey, validateGroup).Count;//把本组也匹配了进去
                    if (count > 0)
                    {
                        validateGroup.LocalState = ErrorCode.SameNameGroup;//提供提示信息
                    }

                    // Copy: the Added tag with the fresh uuid. In place: the original uuid and id
                    // are restored, and the tag becomes Updated unless the clone is already Added.
                    if (cbIsCopy.Checked)
                    {
                        validateGroup.Tag = OnlineType.Added;
                    }
                    else
                    {
                        validateGroup.Groupuuid = gr.Groupuuid;
                        validateGroup.GroupID = gr.GroupID;
                        if (validateGroup.Tag != OnlineType.Added)
                        {
                            validateGroup.Tag = OnlineType.Updated;
                        }
                    }

                    bRepTags.Add(validateGroup.RepeatTag.ToString());
                    aModelGroups.Add(validateGroup);
                }
            }

            // With no non-deleted groups, a non-modal hint is shown and the handler returns,
            // leaving the form open.
            if (aModelGroups.Count <= 0)
            {
                MyMessageDialog mymessage2 = new MyMessageDialog(AppErrors.System_Title_Ask, AppErrors.MyPreSuffix_SelContentLocaIsRight_Content, DialogType.WARNING);
                mymessage2.Show(this);
                return;
            }
            MyMessageDialog mymessage = new MyMessageDialog(AppErrors.System_Title_Ask, string.Format(AppErrors.MyPreSuffix_IsAddWorld_Content, aModelGroups.Count.ToString()), DialogType.WARNING, MessageBoxButtons.OKCancel);
            if (DialogResult.OK == mymessage.ShowDialog(this))
            {
                ShowStateProgress _progressShow = new ShowStateProgress("数据修改中...", CallBackEvent: delegate()
                {
                    if (cbIsCopy.Checked)
                    {
                        BGroup.Insert(aDBKey, aModelGroups);
                    }
                    else
                    {
                        // In place, cached binding entries are removed under the lock for every
                        // group uuid found by the old or new tags. Copies skip this step.
                        aRepTags.UnionWith(bRepTags);
                        BGroup.Update(aDBKey, aModelGroups);
                        {
                            List<String> repTags = BGroup.GetGroupUuidsByRepeatTags(aDBKey, aRepTags.ToArray());
                            lock (BGroup.bindingDataKey)
                            {
                                foreach (string repTag in repTags)
                                {
                                    BGroup.bindingDataKey.Remove(repTag);
                                }
                            }
                        }
                    }
                    this.Invoke(new MyDelegate(() =>
                    {
                        MyApplication.C_Group.myDGV_group.Refresh();
                    }
                    ));

                    MAccount account = BAccount.GetAccountByAccountId(aDBKey, BUser.CurrentUser.AccountID);
                    // Every loaded group is refreshed in the account tree.
                    MyApplication.C_Account.NodesGroupUpdate(aDBKey, account.Accountuuid, new List<String>(groupuuids));
                }
                );
                _progressShow.ShowDialog(this);
                MyTools.FormClose(this);
            }
            base.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Plans follow the group pattern using the plan name. The repeat tag is built from the
        /// name alone, and the account tree gets new plan nodes after a copy or updated nodes after
        /// an in-place edit.
        /// </summary>
        public void PlanPreSuffix()
        {
            if (string.IsNullOrEmpty(tbAdd.Text))
            {
                return;
            }
            MyItem cmbItem = (MyItem)cmbField.SelectedItem;
            List<MPlan> PlansToUpdate = new List<MPlan>();
            MPlan validatePlan;
            new ShowStateProgress("数据读取中...", CallBackEvent: delegate()
            {
                PlansToUpdate = BPlan.GetPlanByUuids(aDBKey, _selectedPlanUuidList);
            }
            ).ShowDialog(this);

            List<MPlan> aModelPlans = new List<MPlan>();
            List<string> updateUuids = new List<string>();
            List<string> addUuuids = new List<string>();
            int count = 0;
            HashSet<string> aRepTags = new HashSet<string>();
            HashSet<string> bRepTags = new HashSet<string>();
            foreach (MPlan plan in PlansToUpdate)
            {
                if (plan.Tag != OnlineType.Deleted)
                {
                    validatePlan = new MPlan();
                    validatePlan = ModelService.PlanValue.Clone(plan);
                    validatePlan.CpcPlanId = 0;
                    // The clone's first uuid comes from BUser.CurrentDBKey. A copy replaces it
                    // with one from aDBKey, and an in-place edit restores the original.
                    validatePlan.Planuuid = BPlan.NewUUID(BUser.CurrentDBKey);
                    validatePlan.CpcPlanName =this.radioPre.Checked ? MyTools.ReplaceSpace(tbAdd.Text + validatePlan.CpcPlanName) : MyTools.ReplaceSpace(validatePlan.CpcPlanName + tbAdd.Text);
                    if (validatePlan.CpcPlanName != validatePlan.CpcPlanNameBackup)
                    {
                        validatePlan.CpcPlanNameTag = ColumnState.Updated;
                    }
                    validatePlan.LocalState = ModelService.PlanValue.Validate(validatePlan);
                    aRepTags.Add(plan.RepeatTag.ToString());
                    validatePlan.RepeatTag = ModelService.PlanValue.GetPlanRepeatTag(validatePlan.CpcPlanName);
                    // A same-name match overrides the validation result with SamePlanName.
                    count = BPlan.GetSameNamePlans(aDBKey, validatePlan).Count;//把本计划也匹配了进去
                    if (count > 0)
                    {
                        validatePlan.LocalState = ErrorCode.SamePlanName;//提供提示信息
                    }
                    if (cbIsCopy.Checked)
                    {
                        validatePlan.Tag = OnlineType.Added;
                        validatePlan.Planuuid = BPlan.NewUUID(aDBKey);
                        // New uuids are collected for NodesPlanAppend. In place, the original
                        // uuids go to updateUuids for NodesPlanUpdate.
                        addUuuids.Add(validatePlan.Planuuid);
                    }
                    else
                    {
                        validatePlan.Planuuid = plan.Planuuid;
                        validatePlan.CpcPlanId = plan.CpcPlanId;
                        if (validatePlan.Tag != OnlineType.Added)
                        {
                            validatePlan.Tag = OnlineType.Updated;
                        }
                        updateUuids.Add(validatePlan.Planuuid);
                    }
                    bRepTags.Add(validatePlan.RepeatTag.ToString());
                    aModelPlans.Add(validatePlan);
                }
            }

            if (aModelPlans.Count <= 0)
            {
                MyMessageDialog mymessage2 = new MyMessageDialog(AppErrors.System_Title_Ask, AppErrors.MyPreSuffix_SelContentLocaIsRight_Content, DialogType.WARNING);
                mymessage2.Show(this);
                return;
            }
            MyMessageDialog mymessage = new MyMessageDialog(AppErrors.System_Title_Ask, string.Format(AppErrors.MyPreSuffix_IsAddWorld_Content, aModelPlans.Count.ToString()), DialogType.WARNING, MessageBoxButtons.OKCancel);
            if (DialogResult.OK == mymessage.ShowDialog(this))
            {
                ShowStateProgress _progressShow = new ShowStateProgress("数据修改中...", CallBackEvent: delegate()
                {
                    if (cbIsCopy.Checked)
                    {
                        BPlan.Insert(aDBKey, aModelPlans);
                    }
                    else
                    {
                        // In place, cached entries are removed for every plan found by the old or
                        // new tags.
                        aRepTags.UnionWith(bRepTags);
                        BPlan.Update(aDBKey, aModelPlans);
                        {
                            List<String> repTags = BPlan.GetPlanUuidsByRepeatTags(aDBKey, aRepTags.ToArray());
                            lock (BPlan.bindingDataKey)
                            {
                                foreach (string repTag in repTags)
                                {
                                    BPlan.bindingDataKey.Remove(repTag);
                                }
                            }
                        }
                    }
                    this.Invoke(new MyDelegate(() =>
                    {
                        MyApplication.C_Plan.myDGV_plans.Refresh();
                    }
                    ));

                    MAccount account = BAccount.GetAccountByAccountId(aDBKey, BUser.CurrentUser.AccountID);
                    // Copies append plan nodes and then call ExpendLeftPlan; in-place edits
                    // refresh the existing plan nodes.
                    if (cbIsCopy.Checked)
                    {
                        MyApplication.C_Account.NodesPlanAppend(aDBKey, account.Accountuuid, addUuuids);
                        MyApplication.C_Account.ExpendLeftPlan();
                    }
                    else
                    {
                        MyApplication.C_Account.NodesPlanUpdate(aDBKey, account.Accountuuid, new List<String>(updateUuids));
                    }
                }
                );
                _progressShow.ShowDialog(this);
                MyTools.FormClose(this);
            }
            base.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Sets Cancel before closing so the caller sees it. No settings are written back, since
        /// only button_Add_Click does that.
        /// </summary>
        private void button_Cancel_Click(object sender, EventArgs e)
        {
            base.DialogResult = DialogResult.Cancel;
            MyTools.FormClose(this);
        }

        /// <summary>
        /// Filters the typed text for the current kind and field. Keywords, ideas, extra idea names
        /// (index 0), mobile crown common key fields 0 and 1, and both super crown kinds use
        /// CpcValidator.changeCpcKey; everything else uses
        /// CpcExtraIdeaValidator.changeExtraIdeaChainUrl. The choice depends on the combo index at
        /// typing time, so changing the field later does not refilter text already in the box.
        /// </summary>
        private void textBox_TextChanged(object sender, EventArgs e)
        {
            MyBaseTextBox textBox = sender as MyBaseTextBox;
            // The caret position is saved because assigning Text moves it; it is restored
            // afterwards.
            int selectionStart = textBox.SelectionStart;
            // When the filtered text differs, assigning it raises TextChanged again, and the
            // filter runs on its own output.
            textBox.Text = (iTabItem == TabItem.Keyword || iTabItem == TabItem.Idea || (iTabItem == TabItem.ExtraIdea && cmbField.SelectedIndex == 0) || (iTabItem == TabItem.MobileCrownCommonKeyword && (cmbField.SelectedIndex == 0 || cmbField.SelectedIndex == 1) ||
                    iTabItem == TabItem.PCSuperCrownidea || iTabItem == TabItem.MobileSuperCrownidea) ? CpcValidator.changeCpcKey(textBox.Text) : CpcExtraIdeaValidator.changeExtraIdeaChainUrl(textBox.Text));
            textBox.SelectionStart = selectionStart;
        }

        private void cbIsCopy_CheckedChanged(object sender, EventArgs e)
        {
            // Keeps the public IsCopy in step with the checkbox. It also runs when Load changes
            // Checked.
            IsCopy = cbIsCopy.Checked;
        }

        private void MyPreSuffix_Load(object sender, EventArgs e)
        {
            // Restores the last choices after the constructor has filled the combo. The field
            // index is set before the text, so the filter that the text assignment triggers sees
            // the restored field; in the reverse order it would filter with the constructor's
            // index 0.
            cbIsCopy.Checked = _addFixSetting.IsCopyFirst;
            cmbField.SelectedIndex = _addFixSetting.SelectedIndex;
            tbAdd.Text = _addFixSetting.AddText;

            // The designer checks radioPre by default, and both branches still set the choice
            // explicitly.
            if (_addFixSetting.IsPrefix)
            {
                radioPre.Checked = true;
            }
            else
            {
                radioSuf.Checked = true;
            }
        }
    }
}
