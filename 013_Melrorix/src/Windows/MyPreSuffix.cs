/*
 * Shows a dialog that adds one piece of text before or after a chosen field of the selected
 * keywords, ideas, extra ideas, crown items, groups or plans. It can edit those rows in place or
 * insert edited copies of them. The constructor reads the material type from the settings object,
 * fills the field combo with the fields that type supports and records a tab value; the Add button
 * dispatches on that value to one of eight per-type methods. Each method loads the selected rows,
 * builds edited models, asks for confirmation, then saves through the business layer inside a
 * progress dialog, evicts cached rows, refreshes the grid and updates the account tree. The
 * last-used text, position, copy flag and field index are restored on load and written back after
 * each Add click.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

using Melrorix.Language;
using Melrorix.MyControl;
using RENNOTIA.Common;
using RENNOTIA.Model;

using RENNOTIA.Bll.ModelService;

using RENNOTIA.Bll;
using RENNOTIA.BizConst.Validator.Domain.Util;
using RENNOTIA.Model.SaveSetting;
using Melrorix.Present;
using Melrorix.Windows.Properties;
using RENNOTIA.Model.MelrorixEnum;

namespace Melrorix.Windows
{
    /// <summary>
    /// 添加文本窗体
    /// </summary>
    public partial class MyPreSuffix : MyDialogForm, IKeywordUpdateView
    {
        /// <summary>
        /// 修改添加关键词列表的UUID
        /// </summary>
        public List<string> _selectedKwdUuidList { get; set; }
        /// <summary>
        /// 修改添加创意列表的UUID
        /// </summary>
        public List<string> _selectedIdeaUuidList { get; set; }
        /// <summary>
        /// 修改拓展创意列表的UUID
        /// </summary>
        public List<string> _selectedExtraideaUuidList { get; set; }
        /// <summary>
        /// 修改通投皇冠创意列表的UUID
        /// </summary>
        public List<string> _selectedMobileCrownCommonKeyUuidList { get; set; }
        /// <summary>
        /// 修改PC皇冠创意列表的UUID
        /// </summary>
        public List<string> _selectedSupercrownideaUuidList { get; set; }
        /// <summary>
        /// 修改mobile皇冠创意列表的UUID
        /// </summary>
        public List<string> _selectedMobileSupercrownideaUuidList { get; set; }
        /// <summary>
        /// 修改添加组列表的UUID
        /// </summary>
        public List<string> _selectedGroupUuidList { get; set; }
        /// <summary>
        /// 修改添加计划列表的UUID
        /// </summary>
        public List<string> _selectedPlanUuidList { get; set; }
        /// <summary>
        /// Replaced in the constructor by the settings object passed in. Load reads the last
        /// choices from it and button_Add_Click writes the current ones back, so the instance
        /// created here only matters until the constructor assigns the parameter.
        /// </summary>
        private RENNOTIA.Model.SaveSetting.MAddFix _addFixSetting = new RENNOTIA.Model.SaveSetting.MAddFix();

        /// <summary>
        /// One warning dialog is built per form and reused. Only KeywordPreSuffix shows it, when no
        /// modifiable keyword is found in edit mode.
        /// </summary>
        private MyMessageDialog m_Warning = new MyMessageDialog(AppErrors.System_Title_Warning, DialogType.WARNING);
        /// <summary>
        /// Mirrors cbIsCopy.Checked through cbIsCopy_CheckedChanged. That includes the change made
        /// when Load restores the saved copy flag, so the property holds the copy choice while and
        /// after the dialog runs.
        /// </summary>
        public bool IsCopy { get; set; }
        /// <summary>
        /// Static, so every instance of this form shares one key. Each constructor overwrites it
        /// with a MySqlserver key built from the current account's ID. Every load, save and
        /// validation call in this class passes it to the business layer.
        /// </summary>
        private static DBKey aDBKey;
        /// <summary>
        /// Length cap for crown common key page names, passed to StringUtils.Substring after the
        /// text and the existing name are joined.
        /// </summary>
        const int pageNameMaxCount = 10;
        /// <summary>
        /// Length cap for crown common key subchain names and for mobile super crown activity
        /// subchain names.
        /// </summary>
        const int pageSubchainMaxCount = 8;
        /// <summary>
        /// Chosen by the constructor from the material type. button_Add_Click dispatches on it and
        /// textBox_TextChanged picks its input filter by it. Account, the value it starts with, has
        /// no case in button_Add_Click and falls to the final else branch of textBox_TextChanged.
        /// </summary>
        private MyControl.MyControl.TabItem iTabItem;
        /// <summary>
        /// Set by AttachPresenter. Only KeywordPreSuffix attaches a presenter, and only its
        /// edit-in-place path calls GetKeywordValidate on it.
        /// </summary>
        private KeywordPresenter _keywordPresenter;

        /// <summary>
        /// The material type in the settings decides which UUID list property receives
        /// selectedUuidList; all the other list properties stay null. Each per-type method reads
        /// only its own list, so the dispatch in button_Add_Click must match the list filled here.
        /// </summary>
        public MyPreSuffix(List<string> selectedUuidList,RENNOTIA.Model.SaveSetting.MAddFix addFixSetting)
        {
            // Default before the switch. It stays Account only when the material type matches none
            // of the cases.
            iTabItem = MyControl.MyControl.TabItem.Account;
            // Has to run before the switch, which fills cmbField and changes labelKey, cbIsCopy
            // and lbTips, all of them created by InitializeComponent.
            InitializeComponent();
            // The key is built from BAccount.CurrentAccount, so an account must be current before
            // this dialog is created. isOnlyNormalStyle, called from the switch, already needs it.
            aDBKey = new DBKey
            {
                Type = DBType.MySqlserver,
                Key = BAccount.CurrentAccount.AccountID.ToString()
            };
            _addFixSetting = addFixSetting;
            // Each case adds combo items in a fixed order. IdeaPreSuffix reads the selected item's
            // Value, but the extra idea and crown methods switch on cmbField.SelectedIndex. For
            // those types, reordering or inserting items here changes which field gets edited.
            switch (addFixSetting.MaterialType)
            {
                // Keywords have a single field, the Cpc, so the combo gets one item and is
                // disabled.
                case AdvancedEditMaterialType.Keyword:
                    _selectedKwdUuidList = selectedUuidList;
                    iTabItem = MyControl.MyControl.TabItem.Keyword;
                    this.cmbField.Items.Add(new MyItem
                        {
                            Value = ComBoxValue4AdvancedEditor.Keyword,
                            Text = AppLanguage.MyPreSuffix_Combox_Keyword
                        }
                    );
                    this.labelKey.Text = AppLanguage.MyPreSuffix_Label_Desc;
                    this.cmbField.Enabled = false;
                    break;

                // IdeaPreSuffix reads the selected item's Value, so for ideas the order of these
                // four items does not change which field is edited.
                case AdvancedEditMaterialType.Idea:
                    _selectedIdeaUuidList = selectedUuidList;
                    this.cmbField.Enabled = true;

                    iTabItem = MyControl.MyControl.TabItem.Idea;
                    this.cmbField.Items.Add(new MyItem
                    {
                        Value = ComBoxValue4AdvancedEditor.TITLE,
                        Text = AppLanguage.MyTextReplace_Combox_Title
                    }
                    );
                    this.cmbField.Items.Add(new MyItem
                    {
                        Value = ComBoxValue4AdvancedEditor.Description1,
                        Text = AppLanguage.MyTextReplace_Combox_Des1
                    }
                    );
                    this.cmbField.Items.Add(new MyItem
                    {
                        Value = ComBoxValue4AdvancedEditor.Description2,
                        Text = AppLanguage.MyTextReplace_Combox_Des2
                    }
                    );
                    this.cmbField.Items.Add(new MyItem
                    {
                        Value = ComBoxValue4AdvancedEditor.TitleAndDescription,
                        Text = AppLanguage.MyTextReplace_Combox_TitleAndDesc
                    }
                    );
                    this.labelKey.Text = AppLanguage.MyPreSuffix_Label_Idea;
                    break;

                // ExtraideaPreSuffix treats index 0 as subchain names and index 1 as subchain
                // URLs, matching the order of these two items.
                case AdvancedEditMaterialType.Extraidea:
                    _selectedExtraideaUuidList = selectedUuidList;
                    this.cmbField.Enabled = true;

                    iTabItem = MyControl.MyControl.TabItem.Extraidea;
                    this.cmbField.Items.Add(new MyItem
                    {
                        Value = ComBoxValue4AdvancedEditor.ExtraideaSubchainName,
                        Text = AppLanguage.MyTextReplace_Combox_SubchainName
                    }
                    );
                    this.cmbField.Items.Add(new MyItem
                    {
                        Value = ComBoxValue4AdvancedEditor.ExtraideaSubchainUrl,
                        Text = AppLanguage.MyTextReplace_Combox_SubchainUrl
                    }
                    );
                    this.labelKey.Text = AppLanguage.MyPreSuffix_Label_Idea;
                    break;

                // The copy option is hidden and the truncation tip is shown, since names and URLs
                // are cut to length limits. MobileCrownCommonKeyPreSuffix reads index 0 as page
                // name, 1 as subchain name and 2 as subchain URL. textBox_TextChanged uses the URL
                // filter only for index 2.
                case AdvancedEditMaterialType.MobileCrownCommonKey:
                    _selectedMobileCrownCommonKeyUuidList = selectedUuidList;
                    this.cmbField.Enabled = true;
                    this.cbIsCopy.Visible = false;
                    this.lbTips.Visible = true;

                    iTabItem = MyControl.MyControl.TabItem.MobileCrownCommonKey;
                    this.cmbField.Items.Add(new MyItem
                    {
                        Value = ComBoxValue4AdvancedEditor.MobileCrownCommonKey_PageName,
                        Text = AppLanguage.MyTextReplace_Combox_MobileCrownCommonKey_PageName
                    });
                    this.cmbField.Items.Add(new MyItem
                    {
                        Value = ComBoxValue4AdvancedEditor.ExtraideaSubchainName,
                        Text = AppLanguage.MyTextReplace_Combox_SubchainName
                    }
                    );
                    this.cmbField.Items.Add(new MyItem
                    {
                        Value = ComBoxValue4AdvancedEditor.ExtraideaSubchainUrl,
                        Text = AppLanguage.MyTextReplace_Combox_SubchainUrl
                    }
                    );
                    this.labelKey.Text = AppLanguage.MyPreSuffix_Label_Idea;
                    break;

                // PC super crown items are read by SupercrownideaPreSuffix as index 0 description,
                // 1 subchain names, 2 activity names, 3 column names. labelKey keeps its designer
                // text for this type.
                case AdvancedEditMaterialType.PCSupercrownidea:
                    cbIsCopy.Visible = false;
                    _selectedSupercrownideaUuidList = selectedUuidList;
                    this.cmbField.Enabled = true;
                    this.lbTips.Visible = true;

                    iTabItem = MyControl.MyControl.TabItem.PCSuperCrownidea;
                    cmbField.Items.Add(new MyItem
                    {
                        Value = ComBoxValue4AdvancedEditor.SupercrownideaDes,
                        Text = AppLanguage.MyTextReplace_Combox_Supercrownidea_Des
                    });
                    cmbField.Items.Add(new MyItem
                    {
                        Value = ComBoxValue4AdvancedEditor.SupercrownideaSubchain,
                        Text = AppLanguage.MyTextReplace_Combox_Supercrownidea_Subchain
                    });
                    cmbField.Items.Add(new MyItem
                    {
                        Value = ComBoxValue4AdvancedEditor.SupercrownideaActivity,
                        Text = AppLanguage.MyTextReplace_Combox_Supercrownidea_Activity
                    });
                    cmbField.Items.Add(new MyItem
                    {
                        Value = ComBoxValue4AdvancedEditor.SupercrownideaColumns,
                        Text = AppLanguage.MyTextReplace_Combox_Supercrownidea_Columns
                    });
                    break;

                // The activity subchain item is offered only when isOnlyNormalStyle returns false.
                // When present it is index 2, which MobileSupercrownideaPreSuffix handles by
                // index.
                case AdvancedEditMaterialType.MobileSupercrownidea:
                    cbIsCopy.Visible = false;
                    _selectedMobileSupercrownideaUuidList = selectedUuidList;
                    this.cmbField.Enabled = true;
                    this.lbTips.Visible = true;

                    iTabItem = MyControl.MyControl.TabItem.MobileSuperCrownidea;
                    cmbField.Items.Add(new MyItem
                    {
                        Value = ComBoxValue4AdvancedEditor.MobileSupercrownideaDes,
                        Text = AppLanguage.MyTextReplace_Combox_MobileSupercrownidea_Des
                    });
                    cmbField.Items.Add(new MyItem
                    {
                        Value = ComBoxValue4AdvancedEditor.MobileSupercrownideaSubchain,
                        Text = AppLanguage.MyTextReplace_Combox_MobileSupercrownidea_Subchain
                    });
                    // Queries the database for the styles of the selected rows while the form is
                    // being constructed. This works only because aDBKey is assigned above, before
                    // the switch.
                    if (!isOnlyNormalStyle(selectedUuidList))
                    {
                        cmbField.Items.Add(new MyItem
                        {
                            Value = ComBoxValue4AdvancedEditor.MobileSupercrownideaActivity_Activity_Subchain,
                            Text = AppLanguage.MyTextReplace_Combox_MobileSupercrownidea_Activity_Subchain
                        });
                    }
                    break;

                // Groups have only the name field, so the combo holds one disabled item, as in the
                // keyword case.
                case AdvancedEditMaterialType.Group:
                    _selectedGroupUuidList = selectedUuidList;
                    this.cmbField.Enabled = false;

                    iTabItem = Melrorix.MyControl.MyControl.TabItem.Group;
                    this.cmbField.Items.Add(new MyItem
                    {
                        Value = ComBoxValue4AdvancedEditor.GroupName,
                        Text = AppLanguage.MyTextReplace_Combox_GroupName
                    }
                    );
                    labelKey.Text = AppLanguage.MyPreSuffix_Label_Group;
                    break;

                // Plans, like groups, have only the name field.
                case AdvancedEditMaterialType.Plan:
                    _selectedPlanUuidList = selectedUuidList;
                    this.cmbField.Enabled = false;

                    iTabItem = Melrorix.MyControl.MyControl.TabItem.Plan;
                    this.cmbField.Items.Add(new MyItem
                    {
                        Value = ComBoxValue4AdvancedEditor.PlanName,
                        Text = AppLanguage.MyTextReplace_Combox_PlanName
                    }
                    );
                    labelKey.Text = AppLanguage.MyPreSuffix_Label_Plan;
                    break;
            }
            // Selects the first item the switch added; Load may change it later. Every handled
            // case adds at least one item. A material type outside the switch leaves the combo
            // empty, and setting index 0 on an empty ComboBox throws ArgumentOutOfRangeException,
            // so the type must be one of the handled cases.
            this.cmbField.SelectedIndex = 0;
        }

        /// <summary>
        /// Returns true if query tied PCSupercrownidea and MobileSupercrownidea are only normal type.
        /// </summary>
        /// <param name="selectedUuidList"></param>
        /// <returns></returns>
        private bool isOnlyNormalStyle(List<string> selectedUuidList)
        {
            // Any initial value is replaced, because the called method must assign an out
            // parameter.
            SuperCrownideaStyle aSuperCrownideaStyle = SuperCrownideaStyle.Activity;
            bool aResult = false;
            // The result is true only when isHaveOtherStyle returns false and reports Normal
            // through its out parameter. A true return, or false with any other style, gives
            // false.
            if (BMobileSuperCrownidea.isHaveOtherStyle(aDBKey, selectedUuidList, out aSuperCrownideaStyle) == false)
            {
                if (aSuperCrownideaStyle == SuperCrownideaStyle.Normal)
                {
                    aResult = true;
                }
            }
            return aResult;
        }
        /// <summary>
        /// Runs the edit for the type fixed in the constructor, then stores the current text,
        /// position, copy flag and field index in _addFixSetting. Storing happens after the
        /// per-type method returns, also after its early returns for empty text or an empty
        /// selection.
        /// </summary>
        private void button_Add_Click(object sender, EventArgs e)
        {
            // A TabItem with no case here, such as the default Account, does no edit, but the
            // settings below are still stored.
            switch (iTabItem)
            {
                case MyControl.MyControl.TabItem.Keyword:
                    this.KeywordPreSuffix();
                    break;

                case MyControl.MyControl.TabItem.Idea:
                    this.IdeaPreSuffix();
                    break;

                case MyControl.MyControl.TabItem.Extraidea:
                    this.ExtraideaPreSuffix();
                    break;

                case MyControl.MyControl.TabItem.MobileCrownCommonKey:
                    this.MobileCrownCommonKeyPreSuffix();
                    break;

                case MyControl.MyControl.TabItem.PCSuperCrownidea:
                    this.SupercrownideaPreSuffix();
                    break;

                case MyControl.MyControl.TabItem.MobileSuperCrownidea:
                    this.MobileSupercrownideaPreSuffix();
                    break;

                case MyControl.MyControl.TabItem.Group:
                    this.GroupPreSuffix();
                    break;

                case MyControl.MyControl.TabItem.Plan:
                    this.PlanPreSuffix();
                    break;
            }

            //保存
            _addFixSetting.AddText = this.tbAdd.Text;
            // Only radioPre is recorded; Load turns a stored false into radioSuf being checked.
            _addFixSetting.IsPrefix = this.radioPre.Checked;
            _addFixSetting.IsCopyFirst = this.cbIsCopy.Checked;
            _addFixSetting.SelectedIndex = this.cmbField.SelectedIndex;
        }
        /// <summary>
        /// Adds the text to each selected keyword's Cpc. In copy mode all selected keywords are
        /// read and each edited one becomes a new row tagged Add. Otherwise only modifiable
        /// keywords are read and edited in place, keeping their UUID and Cpc id. After confirmation
        /// and saving, it evicts affected keywords from the binding cache and refreshes the keyword
        /// grid and account tree.
        /// </summary>
        public void KeywordPreSuffix()
        {
            // Empty text ends the method at once: no dialog, no save, and DialogResult is left
            // unchanged.
            if (string.IsNullOrEmpty(tbAdd.Text)) return;

            //获得所有选中的关键词
            List<MKeyWord> aModelKeyWords;
            //判断是否复制后缀
            if (cbIsCopy.Checked)
            {
                //获得列表的关键词
                aModelKeyWords = BKeyWord.GetKeywordByKeyworduuids(aDBKey, _selectedKwdUuidList);
            }
            else
            {
                //获得列表的关键词
                aModelKeyWords = BKeyWord.GetModifiableKeywords(aDBKey, _selectedKwdUuidList);
                // Only the edit path checks this. In copy mode an empty read falls through to the
                // later count check and shows that message instead.
                if (aModelKeyWords.Count == 0)
                {
                    m_Warning.Message = "未找到符合查找条件的项目:关键词已发布";
                    m_Warning.ShowDialog(this);
                    return;
                }
            }
            // Has to run before the loop, which calls _keywordPresenter.GetKeywordValidate in the
            // edit path.
            AttachPresenter(new KeywordPresenter(this, aDBKey));

            MGroup aModelGroup = new MGroup();
            MPlan aModelPlan = new MPlan();

            List<MKeyWord> aModelKeyWordsToAdd = new List<MKeyWord>();

            // aRepTags collects the original repeat tags of keywords edited in place and stays
            // empty in copy mode. bRepTags collects the tags computed after the edit. Both go to
            // DataValidation, and their union picks the cached keywords to evict.
            HashSet<string> aRepTags = new HashSet<string>();
            HashSet<string> bRepTags = new HashSet<string>();
            // Groups touched by the edit, used for DataValidation and for the account tree update.
            HashSet<string> groupuuids = new HashSet<string>();
            foreach (MKeyWord aModelKeyWord in aModelKeyWords)
            {
                // Rows tagged Delete are never edited. In edit mode rows tagged None are skipped
                // too, so only keywords whose Tag is neither Delete nor None are edited in place;
                // copy mode also takes None rows.
                if (aModelKeyWord.Tag == OnlineType.Delete) continue;
                if (!cbIsCopy.Checked && aModelKeyWord.Tag == OnlineType.None)
                    continue;

                //用于更新的新Model
                MKeyWord aModelKeyWordToAdd = new MKeyWord();
                //拷贝
                KeywordValue.Copy(aModelKeyWord, ref aModelKeyWordToAdd);

                //后缀添加
                if (radioPre.Checked)
                {
                    // Example: text "new" with Cpc "shoes" gives "newshoes" here and "shoesnew" in
                    // the other branch. ReplaceSpace is applied to the joined string, not to the
                    // added text alone.
                    aModelKeyWordToAdd.Cpc = MyTools.ReplaceSpace(tbAdd.Text + aModelKeyWordToAdd.Cpc);
                }
                else
                {
                    aModelKeyWordToAdd.Cpc = MyTools.ReplaceSpace(aModelKeyWordToAdd.Cpc + tbAdd.Text);
                }

                //关键词状态验证
                aModelKeyWordToAdd.LocalState = RENNOTIA.Bll.ModelService.KeywordValue.Validate(aModelKeyWordToAdd, BAccount.CurrentAccount.domains);

                // Copy mode only sets the Add tag on the new model; BKeyWord.Insert later receives
                // these models.
                if (cbIsCopy.Checked)
                {
                    aModelKeyWordToAdd.Tag = OnlineType.Add;
                }
                else
                {
                    //修改同ID
                    aModelKeyWordToAdd.KeyWorduuid = aModelKeyWord.KeyWorduuid;
                    // The edited model takes the source's UUID and Cpc id so Update writes over
                    // the original row.
                    aModelKeyWordToAdd.CpcId = aModelKeyWord.CpcId;
                    // A keyword already tagged Add keeps that tag. Any other keyword becomes
                    // Modify only when the presenter's GetKeywordValidate accepts the edited
                    // model; otherwise its tag is left as the copy set it.
                    if (aModelKeyWordToAdd.Tag != OnlineType.Add && _keywordPresenter.GetKeywordValidate(aModelKeyWordToAdd))
                    {
                        aModelKeyWordToAdd.Tag = OnlineType.Modify;
                    }
                    // The original tag is recorded only in the edit path, so in copy mode
                    // DataValidation gets an empty list of old tags.
                    aRepTags.Add(aModelKeyWord.RepeatTag.ToString());
                }
                //更新重复标记
                aModelKeyWordToAdd.RepeatTag = RENNOTIA.Bll.ModelService.KeywordValue.GetKeywordRepeatTag(aModelKeyWordToAdd.Groupuuid, aModelKeyWordToAdd.Cpc);
                // The new tag is derived from the group UUID and the edited Cpc, so it has to be
                // recomputed after the text is added.
                bRepTags.Add(aModelKeyWordToAdd.RepeatTag.ToString());
                groupuuids.Add(aModelKeyWordToAdd.Groupuuid);
                aModelKeyWordsToAdd.Add(aModelKeyWordToAdd);
            }
            //如果不包含可用于复制的（不允许单词）关键词，则本次操作不完成
            if (aModelKeyWordsToAdd.Count <= 0)
            {
                // Shown modeless with Show before the method returns. DialogResult is not set on
                // this path.
                MyMessageDialog aMyMessageDialog = new MyMessageDialog(AppErrors.System_Title_Ask, AppErrors.MyPreSuffix_SelContentLocaIsRight_Content, DialogType.WARNING, MessageBoxButtons.OK);
                aMyMessageDialog.Show(this);
                return;
            }

            // The message is formatted with the number of edited keywords. Cancelling skips the
            // save but still reaches the DialogResult assignment at the end of the method.
            MyMessageDialog aMyMessageDialog_Copy = new MyMessageDialog(AppErrors.System_Title_Ask, string.Format(AppErrors.MyPreSuffix_IsAddWorld_Content, aModelKeyWordsToAdd.Count.ToString()), DialogType.WARNING,MessageBoxButtons.OKCancel);
            if (DialogResult.OK == aMyMessageDialog_Copy.ShowDialog(this))
            {
                //start
                ShowStateProgress.CallBackEvent aCallBackEvent = () =>
                {
                    // Runs inside ShowStateProgress. Copy mode inserts the new rows; edit mode
                    // first evicts the edited keywords from BKeyWord.bindingDataKey and then
                    // updates them.
                    if (cbIsCopy.Checked)
                    {
                        BKeyWord.Insert(aDBKey, aModelKeyWordsToAdd, null);
                    }
                    else
                    {
                        //1.IdeaDisplay改变数据时,必须同时清除其数据缓存
                        foreach (MKeyWord aModelKeyWord in aModelKeyWordsToAdd)
                        {
                            // Each cached entry is removed under a lock on the cache object,
                            // before Update writes the new values.
                            lock (BKeyWord.bindingDataKey)
                            {
                                BKeyWord.bindingDataKey.Remove(aModelKeyWord.KeyWorduuid);
                            }
                        }
                        BKeyWord.Update(aDBKey, aModelKeyWordsToAdd, null);
                    }
                    //更新冲突状态
                    BKeyWord.DataValidation(aDBKey,
                        new List<string>(groupuuids).ToArray(),
                        new List<string>(aRepTags).ToArray(),
                        new List<string>(bRepTags).ToArray(),
                        EValidationcolumn.ReptitionTagUpdate);

                    // Once DataValidation has run with both tag sets, keywords carrying any old or
                    // new tag are looked up and evicted as well, not just the edited ones.
                    aRepTags.UnionWith(bRepTags);
                    List<string> kwduuids = BKeyWord.GetKeywordUuidsByRepeatTags(aDBKey, new List<string>(aRepTags).ToArray());
                    lock (BKeyWord.bindingDataKey)
                    {
                        foreach (string aKeywordUuid in kwduuids)
                        {
                            BKeyWord.bindingDataKey.Remove(aKeywordUuid);
                        }
                    }
                    // Invoke runs the grid refresh on the form's UI thread and waits for it to
                    // finish.
                    Invoke(new MyDelegate(() =>
                    {
                        MyApplication.C_KeyWord.myDGV_keywords.Refresh();
                    }));
                    // The account is read again by the current user's account ID, so its UUID can
                    // be passed to the tree update for the touched groups.
                    MAccount aModelAccount = BAccount.GetAccountByAccountId(aDBKey, BUser.CurrentUser.AccountID);
                    MyApplication.C_Account.NodesGroupUpdate(aDBKey, aModelAccount.Accountuuid, new List<string>(groupuuids));
                };
                (new ShowStateProgress("数据修改中...", aCallBackEvent)).ShowDialog(this); //end
                // Closes this form after the modal progress dialog has returned.
                MyTools.FormClose(this);
            }
            // Reached on every path past the empty-text check except the two early returns,
            // including when the confirmation is cancelled. On a modal form, setting DialogResult
            // also closes it.
            DialogResult = DialogResult.OK;
        }
        /// <summary>
        /// Adds the text to the title, to one of the descriptions, or to all three, as chosen by
        /// the selected item's Value. Ideas are read inside a progress dialog, copied into new
        /// models, validated and given new repeat tags. Copy mode inserts them as Add rows; the
        /// edit path updates them through UpdateMisc with the chosen field.
        /// </summary>
        public void IdeaPreSuffix()
        {
            if (string.IsNullOrEmpty(tbAdd.Text)) return;

            // Read once before the loop. The same field choice goes to UpdateMisc inside the save
            // callback.
            MyItem item = (MyItem)cmbField.SelectedItem;

            List<MIdea> IdeasToUpdate = new List<MIdea>();
            // The read runs inside a progress dialog; IdeasToUpdate holds the loaded list once the
            // dialog returns.
            new ShowStateProgress("数据读取中...", () =>
            {
                IdeasToUpdate = BIdea.GetIdeaByIDs(aDBKey, _selectedIdeaUuidList);
            }).ShowDialog(this);

            List<MIdea> aModelIdeas = new List<MIdea>();

            MPlan aModelPlan = new MPlan();

            // Group UUIDs come from every loaded idea, including ones tagged Delete that the loop
            // below skips.
            HashSet<string> grpUuids = new HashSet<string>();
            foreach (MIdea aModelIdea in IdeasToUpdate)
            {
                grpUuids.Add(aModelIdea.Groupuuid);
            }

            HashSet<string> aRepTags = new HashSet<string>();
            HashSet<string> bRepTags = new HashSet<string>();
            foreach (MIdea aModelIdea in IdeasToUpdate)
            {
                // Only ideas tagged Delete are skipped. Unlike keywords, ideas with any other tag
                // are edited in both modes.
                if (aModelIdea.Tag == OnlineType.Delete) continue;

                MIdea aModelIdeaToAdd = new MIdea();
                IdeaValue.Copy(aModelIdea, ref aModelIdeaToAdd);

                //后缀添加
                if (radioPre.Checked)
                {

                    // Example: with prefix "Sale", TitleAndDescription turns title "Shoes" into
                    // "SaleShoes" and prefixes both descriptions the same way. A value outside
                    // these four cases leaves the copy unchanged.
                    switch ((ComBoxValue4AdvancedEditor)item.Value)
                    {
                        case ComBoxValue4AdvancedEditor.TITLE:
                            aModelIdeaToAdd.Title = MyTools.ReplaceSpace(tbAdd.Text + aModelIdeaToAdd.Title);
                            break;
                        case ComBoxValue4AdvancedEditor.Description1:
                            aModelIdeaToAdd.Description1 = MyTools.ReplaceSpace(tbAdd.Text + aModelIdeaToAdd.Description1);
                            break;
                        case ComBoxValue4AdvancedEditor.Description2:
                            aModelIdeaToAdd.Description2 = MyTools.ReplaceSpace(tbAdd.Text + aModelIdeaToAdd.Description2);
                            break;
                        case ComBoxValue4AdvancedEditor.TitleAndDescription:
                            aModelIdeaToAdd.Title = MyTools.ReplaceSpace(tbAdd.Text + aModelIdeaToAdd.Title);
                            aModelIdeaToAdd.Description1 = MyTools.ReplaceSpace(tbAdd.Text + aModelIdeaToAdd.Description1);
                            aModelIdeaToAdd.Description2 = MyTools.ReplaceSpace(tbAdd.Text + aModelIdeaToAdd.Description2);
                            break;
                    }
                }
                else
                {
                    switch ((ComBoxValue4AdvancedEditor)item.Value)
                    {
                        case ComBoxValue4AdvancedEditor.TITLE:
                            aModelIdeaToAdd.Title = MyTools.ReplaceSpace(aModelIdeaToAdd.Title + tbAdd.Text);
                            break;
                        case ComBoxValue4AdvancedEditor.Description1:
                            aModelIdeaToAdd.Description1 = MyTools.ReplaceSpace(aModelIdeaToAdd.Description1 + tbAdd.Text);
                            break;
                        case ComBoxValue4AdvancedEditor.Description2:
                            aModelIdeaToAdd.Description2 = MyTools.ReplaceSpace(aModelIdeaToAdd.Description2 + tbAdd.Text);
                            break;
                        case ComBoxValue4AdvancedEditor.TitleAndDescription:
                            aModelIdeaToAdd.Title = MyTools.ReplaceSpace(aModelIdeaToAdd.Title + tbAdd.Text);
                            aModelIdeaToAdd.Description1 = MyTools.ReplaceSpace(aModelIdeaToAdd.Description1 + tbAdd.Text);
                            aModelIdeaToAdd.Description2 = MyTools.ReplaceSpace(aModelIdeaToAdd.Description2 + tbAdd.Text);
                            break;
                    }
                }

                //创意验证
                ErrorCode aErrorCode = ErrorCode.SUCCESS;
                // In every branch below, LocalState ends up equal to this validation result.
                aErrorCode = RENNOTIA.Bll.ModelService.IdeaValue.Validate(aModelIdeaToAdd, BAccount.CurrentAccount.domains);
                aModelIdeaToAdd.LocalState = aErrorCode;
                if (aErrorCode != ErrorCode.SUCCESS)
                {
                    aModelIdeaToAdd.LocalState = aErrorCode;
                }
                else
                {
                    switch (aModelIdea.LocalState)
                    {
                        case ErrorCode.IDEA_VALID_TITLE_EMPTY:
                        case ErrorCode.IDEA_VALID_DESCRIPTION1_EMPTY:
                        case ErrorCode.IDEA_VALID_DESCRIPTION2_EMPTY:
                        case ErrorCode.IDEA_VALID_DESCRIPTION2_ERROR:
                            aModelIdeaToAdd.LocalState = aErrorCode; break;
                    }
                }
                // Copy mode tags the copy Add. The edit path restores the source's UUID and IdeaID
                // and turns any tag except Add into Modify.
                if (cbIsCopy.Checked)
                {
                    aModelIdeaToAdd.Tag = OnlineType.Add;
                }
                else
                {
                    //修改同ID
                    aModelIdeaToAdd.Ideauuid = aModelIdea.Ideauuid;
                    aModelIdeaToAdd.IdeaID = aModelIdea.IdeaID;
                    if (aModelIdeaToAdd.Tag != OnlineType.Add)
                    {
                        aModelIdeaToAdd.Tag = OnlineType.Modify;
                    }
                }

                // Unlike the keyword path, the original repeat tag is recorded in both modes.
                aRepTags.Add(aModelIdea.RepeatTag.ToString());

                //更新重复标记
                aModelIdeaToAdd.RepeatTag = RENNOTIA.Bll.ModelService.IdeaValue.GetIdeaRepeatTag(aModelIdeaToAdd.Groupuuid, aModelIdeaToAdd.Title, aModelIdeaToAdd.Description1, aModelIdeaToAdd.Description2, aModelIdeaToAdd.ShowUrl, aModelIdeaToAdd.VisitUrl);
                bRepTags.Add(aModelIdeaToAdd.RepeatTag.ToString());

                aModelIdeas.Add(aModelIdeaToAdd);
            }

            // Reached when the selection loaded nothing or held only ideas tagged Delete. The
            // dialog is modeless and DialogResult is not set.
            if (aModelIdeas.Count <= 0)
            {
                MyMessageDialog aMyMessageDialog = new MyMessageDialog(AppErrors.System_Title_Ask, AppErrors.MyPreSuffix_SelContentLocaIsRight_Content, DialogType.WARNING);
                aMyMessageDialog.Show(this);
                return;
            }

            MyMessageDialog aMyMessageDialog_Copy = new MyMessageDialog(AppErrors.System_Title_Ask, string.Format(AppErrors.MyPreSuffix_IsAddWorld_Content, aModelIdeas.Count.ToString()),
                DialogType.WARNING, MessageBoxButtons.OKCancel);
            if (DialogResult.OK == aMyMessageDialog_Copy.ShowDialog(this))
            {
                //start
                ShowStateProgress.CallBackEvent aCallBackEvent = () =>
                {
                    // Copy mode inserts the ideas, and DataValidation gets the old and new tags as
                    // separate sets. The edit path passes the chosen field to UpdateMisc and
                    // merges the new tags into aRepTags before validation.
                    if (cbIsCopy.Checked)
                    {
                        BIdea.Insert(aDBKey, aModelIdeas);
                    }
                    else
                    {
                        BIdea.UpdateMisc(aDBKey, aModelIdeas, (ComBoxValue4AdvancedEditor)item.Value);
                        aRepTags.UnionWith(bRepTags);
                    }
                    BIdea.DataValidation(aDBKey,
                        new List<string>(grpUuids).ToArray(),
                        new List<string>(aRepTags).ToArray(),
                        new List<string>(bRepTags).ToArray(),
                        EValidationcolumn.ReptitionTagUpdate);

                    // Only in edit mode, ideas sharing any old or new repeat tag are evicted from
                    // BIdea.bindingDataKey under a lock on it.
                    if (!cbIsCopy.Checked)
                    {
                        var kwduuids = BIdea.GetIdeaUuidsByRepeatTags(aDBKey, new List<string>(aRepTags).ToArray());
                        lock (BIdea.bindingDataKey)
                        {
                            foreach (string aKeywordUuid in kwduuids)
                            {
                                BIdea.bindingDataKey.Remove(aKeywordUuid);
                            }
                        }
                    }
                    Invoke(new MyDelegate(() =>
                    {
                        MyApplication.C_Idea.myDGV_idea.Refresh();
                    }));
                    MAccount aModelAccount = BAccount.GetAccountByAccountId(aDBKey, BUser.CurrentUser.AccountID);
                    MyApplication.C_Account.NodesGroupUpdate(aDBKey, aModelAccount.Accountuuid, new List<string>(grpUuids));
                };
                (new ShowStateProgress("数据修改中...", aCallBackEvent)).ShowDialog(this); //end
                // Closes the form after the progress dialog returns; the DialogResult assignment
                // below runs whether or not the save was confirmed.
                MyTools.FormClose(this);
            }
            DialogResult = DialogResult.OK;
        }
        /// <summary>
        /// Adds the text to subchain names (index 0) or subchain URLs (index 1) of the selected
        /// extra ideas. Unlike the keyword and idea paths, the loaded objects are edited directly
        /// rather than copied into new models. Copy mode then turns each edited object into a new
        /// row with fresh identifiers. Changed columns are flagged by comparing with their Backup
        /// values.
        /// </summary>
        public void ExtraideaPreSuffix()
        {
            if (string.IsNullOrEmpty(this.tbAdd.Text)) return;
            IList<MExtraidea> selectedExtraideas = new List<MExtraidea>();
            new ShowStateProgress("数据读取中...", new ShowStateProgress.CallBackEvent(() =>
            {
                selectedExtraideas = BExtraidea.GetExtraideaByIDs(aDBKey, this._selectedExtraideaUuidList);
            })).ShowDialog(this);
            List<MExtraidea> extraideas = new List<MExtraidea>();
            HashSet<string> grpUuids = new HashSet<string>();
            // Group UUIDs come from all loaded extra ideas, including those tagged Delete.
            foreach (MExtraidea extraidea in selectedExtraideas)
            {
                grpUuids.Add(extraidea.Groupuuid);
            }
            foreach (MExtraidea extraidea in selectedExtraideas)
            {
                // Rows tagged Delete are left out of the list that is counted and saved.
                if (extraidea.Tag != OnlineType.Delete)
                {
                    //后缀添加
                    if (radioPre.Checked)
                    {
                        // The index must match the order of items added in the constructor: 0 for
                        // names, 1 for URLs.
                        switch (cmbField.SelectedIndex)
                        {
                            case 0:
                                List<MExtraideaSubchain> scList0 = extraidea.SubchainList.ToList();
                                scList0.ForEach(delegate(MExtraideaSubchain sc)
                                {
                                    // An empty name stays empty, so blank subchains get no text; a
                                    // non-empty result is cut to 50 by StringUtils.Substring.
                                    // NameTag is set to Modify only when the result differs from
                                    // NameBackup.
                                    sc.Name = !string.IsNullOrEmpty(sc.Name) ? StringUtils.Substring(this.tbAdd.Text + sc.Name, 50) : "";
                                    if (sc.Name != sc.NameBackup)
                                    {
                                        sc.NameTag = ColumnState.Modify;
                                    }
                                });
                                break;
                            case 1:
                                List<MExtraideaSubchain> scList1 = extraidea.SubchainList.ToList();
                                scList1.ForEach(delegate(MExtraideaSubchain sc)
                                {
                                    // The URL is prefixed and cut to 1024 only when the subchain
                                    // has a non-empty name; otherwise the URL is kept as it was.
                                    sc.Url = !string.IsNullOrEmpty(sc.Name) ? StringUtils.Substring(this.tbAdd.Text + sc.Url, 1024) : sc.Url;
                                    if (sc.Url != sc.UrlBackup)
                                    {
                                        sc.UrlTag = ColumnState.Modify;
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
                                List<MExtraideaSubchain> scList0 = extraidea.SubchainList.ToList();
                                scList0.ForEach(delegate(MExtraideaSubchain sc)
                                {
                                    // Same rules as the prefix branch with the text appended. For
                                    // example, name "Shoes" with "Sale" becomes "ShoesSale" before
                                    // the cut to 50.
                                    sc.Name = !string.IsNullOrEmpty(sc.Name) ? StringUtils.Substring(sc.Name + this.tbAdd.Text, 50) : "";
                                    if (sc.Name != sc.NameBackup)
                                    {
                                        sc.NameTag = ColumnState.Modify;
                                    }
                                });
                                break;
                            case 1:
                                List<MExtraideaSubchain> scList1 = extraidea.SubchainList.ToList();
                                scList1.ForEach(delegate(MExtraideaSubchain sc)
                                {
                                    // As in the prefix branch, the URL changes only for subchains
                                    // with a non-empty name, and the joined value is cut to 1024.
                                    sc.Url = !string.IsNullOrEmpty(sc.Name) ? StringUtils.Substring(sc.Url + this.tbAdd.Text, 1024) : sc.Url;
                                    if (sc.Url != sc.UrlBackup)
                                    {
                                        sc.UrlTag = ColumnState.Modify;
                                    }
                                });
                                break;
                        }
                    }
                    // Validated after the edit, so LocalState reflects the changed names or URLs.
                    extraidea.LocalState = ExtraideaValue.Validate(extraidea, BAccount.CurrentAccount.domains);

                    // Copy mode clears the server id, sets both statuses to Page, and gives the
                    // row, each subchain and the first picture new UUIDs, so the inserted row does
                    // not reuse the source's identifiers. PicList must hold at least one picture
                    // for the PicList[0] access.
                    if (cbIsCopy.Checked)
                    {
                        extraidea.Tag = OnlineType.Add;
                        extraidea.ExtraideaId = 0;
                        extraidea.SubchainStatus = StatusAll.Page;
                        extraidea.PicStatus = StatusAll.Page;
                        extraidea.Extraideauuid = BExtraidea.NewUUID(aDBKey);
                        List<MExtraideaSubchain> scList = extraidea.SubchainList.ToList();
                        scList.ForEach(delegate(MExtraideaSubchain sc) { sc.Subchainuuid = MyTools.NewGuid(); });
                        extraidea.PicList[0].Picuuid = MyTools.NewGuid();
                    }
                    else if (extraidea.Tag != OnlineType.Add)
                    {
                        // In the edit path any tag except Add becomes Modify.
                        extraidea.Tag = OnlineType.Modify;
                    }
                    extraideas.Add(extraidea);
                }
            }
            // Uses the text-replace message keys, not the pre/suffix keys used for keywords,
            // ideas, groups and plans.
            if (extraideas.Count <= 0)
            {
                MyMessageDialog copy = new MyMessageDialog(AppErrors.System_Title_Ask, AppErrors.MyTextReplace_EnsureIsRight_Content, DialogType.WARNING);
                copy.Show(this);
                return;
            }
            MyMessageDialog copy0 = new MyMessageDialog(AppErrors.System_Title_Ask, string.Format(AppErrors.MyTextReplace_EnsureIsReplace_Content, extraideas.Count.ToString()), DialogType.WARNING, MessageBoxButtons.OKCancel);
            if (DialogResult.OK == copy0.ShowDialog(this))
            {
                //start
                ShowStateProgress.CallBackEvent aCallBackEvent = new ShowStateProgress.CallBackEvent(delegate()
                {
                    // Copy mode inserts the rows and validates the touched groups for both PC and
                    // Mobile. The edit path updates the rows and evicts them from the cache,
                    // without any repeat-tag handling.
                    if (cbIsCopy.Checked)
                    {
                        BExtraidea.Insert(aDBKey, extraideas);
                        BExtraidea.DataValidation(aDBKey, new List<string>(grpUuids).ToArray(),
                            new DeviceType[] { DeviceType.PC, DeviceType.Mobile });
                    }
                    else
                    {
                        BExtraidea.Update(aDBKey, extraideas);
                        // Eviction uses the originally selected UUIDs, which in edit mode are the
                        // rows just updated.
                        foreach (string uuid in _selectedExtraideaUuidList)
                        {
                            BExtraidea.bindingDataKey.Remove(uuid);
                        }
                    }
                    Invoke(new MyDelegate(() =>
                    {
                        MyApplication.C_Extraidea.myDGV_extraIdea.Refresh();
                    }));
                    MAccount aModelAccount = BAccount.GetAccountByAccountId(aDBKey, BUser.CurrentUser.AccountID);
                    MyApplication.C_Account.NodesGroupUpdate(aDBKey,
                        aModelAccount.Accountuuid, new List<string>(grpUuids));
                });
                (new ShowStateProgress("数据修改中...", aCallBackEvent)).ShowDialog(this); //end
                MyTools.FormClose(this);
            }
            base.DialogResult = DialogResult.OK;
        }
        /// <summary>
        /// Adds the text to crown common key subchains. Index 0 changes page-name subchains, index
        /// 1 the names of the other subchains, index 2 their URLs; each subchain is sorted by
        /// IsMbPageName on its Rank. The flow and copy handling follow ExtraideaPreSuffix. Page
        /// names are capped at pageNameMaxCount and subchain names at pageSubchainMaxCount.
        /// </summary>
        public void MobileCrownCommonKeyPreSuffix()
        {
            if (string.IsNullOrEmpty(this.tbAdd.Text)) return;
            IList<MCrownCommonKey> selectedCrownCommonKeys = new List<MCrownCommonKey>();
            new ShowStateProgress("数据读取中...", new ShowStateProgress.CallBackEvent(() =>
            {
                // Reads with the UUID list the constructor filled for this material type.
                selectedCrownCommonKeys = BMobileCrownCommonKey.GetExtraideaByIDs(aDBKey, this._selectedMobileCrownCommonKeyUuidList);
            })).ShowDialog(this);
            List<MCrownCommonKey> crownCommonKeys = new List<MCrownCommonKey>();
            HashSet<string> grpUuids = new HashSet<string>();
            foreach (MCrownCommonKey item in selectedCrownCommonKeys)
            {
                grpUuids.Add(item.Groupuuid);
            }
            foreach (MCrownCommonKey crownCommonKey in selectedCrownCommonKeys)
            {
                if (crownCommonKey.Tag != OnlineType.Delete)
                {
                    //后缀添加
                    if (radioPre.Checked)
                    {
                        switch (cmbField.SelectedIndex)
                        {
                            case 0:
                                List<MCrownCommonKeySubchain> scList0 = crownCommonKey.SubchainList.ToList();
                                scList0.ForEach(delegate(MCrownCommonKeySubchain sc)
                                {
                                    // For index 0 only subchains whose Rank passes IsMbPageName
                                    // are edited; indexes 1 and 2 take the rest.
                                    if (MCrownCommonKeySubchain.IsMbPageName(sc.Rank))
                                    {
                                        // Example: prefix "AB" on name "Shop" gives "ABShop",
                                        // which StringUtils.Substring then cuts to
                                        // pageNameMaxCount (10). An empty name stays empty.
                                        sc.Name = !string.IsNullOrEmpty(sc.Name) ? StringUtils.Substring(this.tbAdd.Text + sc.Name, pageNameMaxCount) : "";
                                        if (sc.Name != sc.NameBackup)
                                        {
                                            sc.NameTag = ColumnState.Modify;
                                        }
                                    }
                                });
                                break;
                            case 1:
                                List<MCrownCommonKeySubchain> scList1 = crownCommonKey.SubchainList.ToList();
                                scList1.ForEach(delegate(MCrownCommonKeySubchain sc)
                                {
                                    if (!MCrownCommonKeySubchain.IsMbPageName(sc.Rank))
                                    {
                                        // Subchain names use the smaller cap, pageSubchainMaxCount
                                        // (8).
                                        sc.Name = !string.IsNullOrEmpty(sc.Name) ? StringUtils.Substring(this.tbAdd.Text + sc.Name, pageSubchainMaxCount) : "";
                                        if (sc.Name != sc.NameBackup)
                                        {
                                            sc.NameTag = ColumnState.Modify;
                                        }
                                    }
                                });
                                break;
                            case 2:
                                List<MCrownCommonKeySubchain> scList2 = crownCommonKey.SubchainList.ToList();
                                scList2.ForEach(delegate(MCrownCommonKeySubchain sc)
                                {
                                    if (!MCrownCommonKeySubchain.IsMbPageName(sc.Rank))
                                    {
                                        // The prefix branch keeps an empty URL unchanged and cuts
                                        // non-empty results to 1024.
                                        sc.Url = !string.IsNullOrEmpty(sc.Url) ? StringUtils.Substring(this.tbAdd.Text + sc.Url, 1024) : sc.Url;
                                        if (sc.Url != sc.UrlBackup)
                                        {
                                            sc.UrlTag = ColumnState.Modify;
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
                                List<MCrownCommonKeySubchain> scList0 = crownCommonKey.SubchainList.ToList();
                                scList0.ForEach(delegate(MCrownCommonKeySubchain sc)
                                {
                                    if (MCrownCommonKeySubchain.IsMbPageName(sc.Rank))
                                    {
                                        sc.Name = !string.IsNullOrEmpty(sc.Name) ? StringUtils.Substring(sc.Name + this.tbAdd.Text, pageNameMaxCount) : "";
                                        if (sc.Name != sc.NameBackup)
                                        {
                                            sc.NameTag = ColumnState.Modify;
                                        }
                                    }
                                });
                                break;
                            case 1:
                                List<MCrownCommonKeySubchain> scList1 = crownCommonKey.SubchainList.ToList();
                                scList1.ForEach(delegate(MCrownCommonKeySubchain sc)
                                {
                                    if (!MCrownCommonKeySubchain.IsMbPageName(sc.Rank))
                                    {
                                        sc.Name = !string.IsNullOrEmpty(sc.Name) ? StringUtils.Substring(sc.Name + this.tbAdd.Text, pageSubchainMaxCount) : "";
                                        if (sc.Name != sc.NameBackup)
                                        {
                                            sc.NameTag = ColumnState.Modify;
                                        }
                                    }
                                });
                                break;
                            case 2:
                                List<MCrownCommonKeySubchain> scList2 = crownCommonKey.SubchainList.ToList();
                                scList2.ForEach(delegate(MCrownCommonKeySubchain sc)
                                {
                                    if (!MCrownCommonKeySubchain.IsMbPageName(sc.Rank))
                                    {
                                        // In the suffix branch the URL changes only when the
                                        // subchain's name is non-empty; otherwise the URL is kept.
                                        sc.Url = !string.IsNullOrEmpty(sc.Name) ? StringUtils.Substring(sc.Url + this.tbAdd.Text, 1024) : sc.Url;
                                        if (sc.Url != sc.UrlBackup)
                                        {
                                            sc.UrlTag = ColumnState.Modify;
                                        }
                                    }
                                });
                                break;
                        }
                    }
                    // Validated once per item, after its selected subchains are edited.
                    crownCommonKey.LocalState = MobileCrownCommonKeyValue.Validate(crownCommonKey, BAccount.CurrentAccount.domains);

                    // Copy mode resets the id, sets Status to Show, and gives the item and each
                    // subchain new UUIDs. Unlike the extra idea and PC super crown copies, no
                    // picture UUID is set.
                    if (cbIsCopy.Checked)
                    {
                        crownCommonKey.Tag = OnlineType.Add;
                        crownCommonKey.ExtraideaId = 0;
                        crownCommonKey.Status = StatusAll.Show;
                        crownCommonKey.Extraideauuid = BMobileCrownCommonKey.NewUUID(aDBKey);
                        List<MCrownCommonKeySubchain> scList = crownCommonKey.SubchainList.ToList();
                        scList.ForEach(delegate(MCrownCommonKeySubchain sc) { sc.Subchainuuid = MyTools.NewGuid(); });
                    }
                    else if (crownCommonKey.Tag != OnlineType.Add)
                    {
                        crownCommonKey.Tag = OnlineType.Modify;
                    }
                    crownCommonKeys.Add(crownCommonKey);
                }
            }
            if (crownCommonKeys.Count <= 0)
            {
                MyMessageDialog aMyMessageDialog_copy = new MyMessageDialog(AppErrors.System_Title_Ask, AppErrors.MyTextReplace_EnsureIsRight_Content, DialogType.WARNING);
                aMyMessageDialog_copy.Show(this);
                return;
            }
            MyMessageDialog aMyMessageDialog_Copy = new MyMessageDialog(AppErrors.System_Title_Ask, string.Format(AppErrors.MyTextReplace_EnsureIsReplace_Content, crownCommonKeys.Count.ToString()), DialogType.WARNING, MessageBoxButtons.OKCancel);
            if (DialogResult.OK == aMyMessageDialog_Copy.ShowDialog(this))
            {
                //start
                ShowStateProgress.CallBackEvent aCallBackEvent = () =>
                {
                    // Copy mode inserts and then validates the groups for PC and Mobile; edit mode
                    // updates the rows and evicts the selected UUIDs.
                    if (cbIsCopy.Checked)
                    {
                        BMobileCrownCommonKey.Insert(aDBKey, crownCommonKeys);
                        BMobileCrownCommonKey.DataValidation(aDBKey, new List<string>(grpUuids).ToArray(),
                            new DeviceType[] { DeviceType.PC, DeviceType.Mobile });
                    }
                    else
                    {
                        BMobileCrownCommonKey.Update(aDBKey, crownCommonKeys);
                        foreach (string uuid in _selectedMobileCrownCommonKeyUuidList)
                        {
                            BMobileCrownCommonKey.bindingDataKey.Remove(uuid);
                        }
                    }
                    Invoke(new MyDelegate(() =>
                    {
                        MyApplication.C_MobileCrownCommonKey.myDGV_CommonKeywords.Refresh();
                    }));
                    MAccount aModelAccount = BAccount.GetAccountByAccountId(aDBKey, BUser.CurrentUser.AccountID);
                    MyApplication.C_Account.NodesGroupUpdate(aDBKey,
                        aModelAccount.Accountuuid, new List<string>(grpUuids));
                };
                (new ShowStateProgress("数据修改中...", aCallBackEvent)).ShowDialog(this); //end
                MyTools.FormClose(this);
            }
            base.DialogResult = DialogResult.OK;
        }
        /// <summary>
        /// Adds the text to PC super crown ideas. Index 0 edits the description; index 1 edits
        /// subchains ranked 1 up to TitleOrShowUrl, index 2 those from Date to ActivityUrl, and
        /// index 3 those from Column1 up. Each result passes through ReplaceSpace and is cut to
        /// 120, 14, 60 or 14 respectively, and empty values stay empty. The loaded objects are
        /// edited directly, validated with ValidatePC, then inserted as copies or updated.
        /// </summary>
        public void SupercrownideaPreSuffix()
        {
            if (string.IsNullOrEmpty(this.tbAdd.Text)) return;
            IList<MSuperCrownidea> selectedSupercrownideas = new List<MSuperCrownidea>();
            new ShowStateProgress("数据读取中...", new ShowStateProgress.CallBackEvent(() =>
            {
                selectedSupercrownideas = BSuperCrownidea.GetExtraideaByIDs(aDBKey, this._selectedSupercrownideaUuidList);
            })).ShowDialog(this);
            List<MSuperCrownidea> supercrownideas = new List<MSuperCrownidea>();
            HashSet<string> grpUuids = new HashSet<string>();
            foreach (MSuperCrownidea item in selectedSupercrownideas)
            {
                grpUuids.Add(item.Groupuuid);
            }
            foreach (MSuperCrownidea supercrownidea in selectedSupercrownideas)
            {
                if (supercrownidea.Tag != OnlineType.Delete)
                {
                    //后缀添加
                    if (radioPre.Checked)
                    {
                        switch (cmbField.SelectedIndex)
                        {
                            case 0:
                                // The description is joined with the text, passed through
                                // ReplaceSpace, then cut to 120. DescriptionTag is set only when
                                // the result differs from DescriptionBackup.
                                supercrownidea.Description = !string.IsNullOrEmpty(supercrownidea.Description) ?
                                    StringUtils.Substring(MyTools.ReplaceSpace(this.tbAdd.Text + supercrownidea.Description), 120) : "";
                                if (supercrownidea.Description != supercrownidea.DescriptionBackup)
                                {
                                    supercrownidea.DescriptionTag = ColumnState.Modify;
                                }
                                break;
                            case 1:
                                List<MSuperCrownideaSubchain> scList1 = supercrownidea.SubchainList.ToList();
                                scList1.ForEach(delegate(MSuperCrownideaSubchain sc)
                                {
                                    // Rank is compared as an integer, so this relies on the
                                    // numeric order of the RankAll values; rank 0 and below are
                                    // excluded.
                                    if ((int)sc.Rank <= (int)RankAll.TitleOrShowUrl && (int)sc.Rank > 0)
                                    {
                                        sc.Name = !string.IsNullOrEmpty(sc.Name) ? StringUtils.Substring(MyTools.ReplaceSpace(this.tbAdd.Text + sc.Name), 14) : "";
                                        if (sc.Name != sc.NameBackup)
                                        {
                                            sc.NameTag = ColumnState.Modify;
                                        }
                                    }
                                });
                                break;
                            case 2:
                                List<MSuperCrownideaSubchain> scList2 = supercrownidea.SubchainList.ToList();
                                scList2.ForEach(delegate(MSuperCrownideaSubchain sc)
                                {
                                    // An inclusive range from Date through ActivityUrl.
                                    if ((int)sc.Rank <= (int)RankAll.ActivityUrl && (int)sc.Rank >= (int)RankAll.Date)
                                    {
                                        sc.Name = !string.IsNullOrEmpty(sc.Name) ? StringUtils.Substring(MyTools.ReplaceSpace(this.tbAdd.Text + sc.Name), 60) : "";
                                        if (sc.Name != sc.NameBackup)
                                        {
                                            sc.NameTag = ColumnState.Modify;
                                        }
                                    }
                                });
                                break;
                            case 3:
                                List<MSuperCrownideaSubchain> scList3 = supercrownidea.SubchainList.ToList();
                                scList3.ForEach(delegate(MSuperCrownideaSubchain sc)
                                {
                                    // Every rank from Column1 upward counts as a column.
                                    if ((int)sc.Rank >= (int)RankAll.Column1)
                                    {
                                        sc.Name = !string.IsNullOrEmpty(sc.Name) ? StringUtils.Substring(MyTools.ReplaceSpace(this.tbAdd.Text + sc.Name), 14) : "";
                                        if (sc.Name != sc.NameBackup)
                                        {
                                            sc.NameTag = ColumnState.Modify;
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
                                supercrownidea.Description = !string.IsNullOrEmpty(supercrownidea.Description) ?
                                    StringUtils.Substring(MyTools.ReplaceSpace(supercrownidea.Description + this.tbAdd.Text), 120) : "";
                                if (supercrownidea.Description != supercrownidea.DescriptionBackup)
                                {
                                    supercrownidea.DescriptionTag = ColumnState.Modify;
                                }
                                break;
                            case 1:
                                List<MSuperCrownideaSubchain> scList1 = supercrownidea.SubchainList.ToList();
                                scList1.ForEach(delegate(MSuperCrownideaSubchain sc)
                                {
                                    if ((int)sc.Rank <= (int)RankAll.TitleOrShowUrl && (int)sc.Rank > 0)
                                    {
                                        sc.Name = !string.IsNullOrEmpty(sc.Name) ? StringUtils.Substring(MyTools.ReplaceSpace(sc.Name + this.tbAdd.Text), 14) : "";
                                        if (sc.Name != sc.NameBackup)
                                        {
                                            sc.NameTag = ColumnState.Modify;
                                        }
                                    }
                                });
                                break;
                            case 2:
                                List<MSuperCrownideaSubchain> scList2 = supercrownidea.SubchainList.ToList();
                                scList2.ForEach(delegate(MSuperCrownideaSubchain sc)
                                {
                                    if ((int)sc.Rank <= (int)RankAll.ActivityUrl && (int)sc.Rank >= (int)RankAll.Date)
                                    {
                                        sc.Name = !string.IsNullOrEmpty(sc.Name) ? StringUtils.Substring(MyTools.ReplaceSpace(sc.Name + this.tbAdd.Text), 60) : "";
                                        if (sc.Name != sc.NameBackup)
                                        {
                                            sc.NameTag = ColumnState.Modify;
                                        }
                                    }
                                });
                                break;
                            case 3:
                                List<MSuperCrownideaSubchain> scList3 = supercrownidea.SubchainList.ToList();
                                scList3.ForEach(delegate(MSuperCrownideaSubchain sc)
                                {
                                    if ((int)sc.Rank >= (int)RankAll.Column1)
                                    {
                                        sc.Name = !string.IsNullOrEmpty(sc.Name) ? StringUtils.Substring(MyTools.ReplaceSpace(sc.Name + this.tbAdd.Text), 14) : "";
                                        if (sc.Name != sc.NameBackup)
                                        {
                                            sc.NameTag = ColumnState.Modify;
                                        }
                                    }
                                });
                                break;
                        }
                    }
                    // Checked with the PC validator, ValidatePC.
                    supercrownidea.LocalState = SuperCrownideaValue.ValidatePC(supercrownidea, BAccount.CurrentAccount.domains);

                    // Copy mode resets the id and gives new UUIDs to the item, each subchain and
                    // PicList[0], which must exist.
                    if (cbIsCopy.Checked)
                    {
                        supercrownidea.Tag = OnlineType.Add;
                        supercrownidea.ExtraideaId = 0;
                        supercrownidea.Extraideauuid = BSuperCrownidea.NewUUID(aDBKey);
                        List<MSuperCrownideaSubchain> scList = supercrownidea.SubchainList.ToList();
                        scList.ForEach(delegate(MSuperCrownideaSubchain sc) { sc.Subchainuuid = MyTools.NewGuid(); });
                        supercrownidea.PicList[0].Picuuid = MyTools.NewGuid();
                    }
                    else if (supercrownidea.Tag != OnlineType.Add)
                    {
                        supercrownidea.Tag = OnlineType.Modify;
                    }
                    supercrownideas.Add(supercrownidea);
                }
            }
            if (supercrownideas.Count <= 0)
            {
                MyMessageDialog copy = new MyMessageDialog(AppErrors.System_Title_Ask, AppErrors.MyTextReplace_EnsureIsRight_Content, DialogType.WARNING);
                copy.Show(this);
                return;
            }
            MyMessageDialog copy1 = new MyMessageDialog(AppErrors.System_Title_Ask, string.Format(AppErrors.MyTextReplace_EnsureIsReplace_Content, supercrownideas.Count.ToString()), DialogType.WARNING, MessageBoxButtons.OKCancel);
            if (DialogResult.OK == copy1.ShowDialog(this))
            {
                //start
                ShowStateProgress.CallBackEvent aCallBackEvent = () =>
                {
                    // Copy mode inserts the rows and validates the groups through
                    // BExtraidea.DataValidation for the PC device only. Edit mode updates the rows
                    // and evicts the selected UUIDs.
                    if (cbIsCopy.Checked)
                    {
                        BSuperCrownidea.Insert(aDBKey, supercrownideas);
                        BExtraidea.DataValidation(aDBKey, new List<string>(grpUuids).ToArray(),
                            new DeviceType[] { DeviceType.PC });
                    }
                    else
                    {
                        BSuperCrownidea.Update(aDBKey, supercrownideas);
                        foreach (string uuid in _selectedSupercrownideaUuidList)
                        {
                            BSuperCrownidea.bindingDataKey.Remove(uuid);
                        }
                    }
                    Invoke(new MyDelegate(() =>
                    {
                        MyApplication.C_PCSuperCrownidea.myDGV_superCrownidea.Refresh();
                    }));
                    MAccount aModelAccount = BAccount.GetAccountByAccountId(aDBKey, BUser.CurrentUser.AccountID);
                    MyApplication.C_Account.NodesGroupUpdate(aDBKey,
                        aModelAccount.Accountuuid, new List<string>(grpUuids));
                };
                (new ShowStateProgress("数据修改中...", aCallBackEvent)).ShowDialog(this); //end
                MyTools.FormClose(this);
            }
            base.DialogResult = DialogResult.OK;
        }
        /// <summary>
        /// Adds the text to mobile super crown ideas. Index 0 edits activity description subchains,
        /// 1 ordinary subchains, 2 activity subchains, each chosen by an IsMb check on the
        /// subchain's Rank. Length caps depend on each item's Style. There is no copy branch: every
        /// edited item is saved with Update.
        /// </summary>
        public void MobileSupercrownideaPreSuffix()
        {
            if (string.IsNullOrEmpty(this.tbAdd.Text)) return;
            IList<MSuperCrownidea> selectedSupercrownideas = new List<MSuperCrownidea>();
            new ShowStateProgress("数据读取中...", new ShowStateProgress.CallBackEvent(() =>
            {
                selectedSupercrownideas = BMobileSuperCrownidea.GetExtraideaByIDs(aDBKey, this._selectedMobileSupercrownideaUuidList);
            })).ShowDialog(this);
            List<MSuperCrownidea> supercrownideas = new List<MSuperCrownidea>();
            HashSet<string> grpUuids = new HashSet<string>();
            foreach (MSuperCrownidea item in selectedSupercrownideas)
            {
                grpUuids.Add(item.Groupuuid);
            }
            foreach (MSuperCrownidea supercrownidea in selectedSupercrownideas)
            {
                if (supercrownidea.Tag != OnlineType.Delete)
                {
                    // Caps are set per item. Normal style allows 32 for descriptions and 12 for
                    // subchain names, any other style 30 and 8. For example, a Normal item's
                    // subchain name is cut to 12, a non-Normal one's to 8.
                    int extraIdeaDesLength = supercrownidea.Style == SuperCrownideaStyle.Normal ? 32 : 30;
                    int extraIdeaScLength = supercrownidea.Style == SuperCrownideaStyle.Normal ? 12 : 8;
                    //后缀添加
                    if (radioPre.Checked)
                    {
                        switch (cmbField.SelectedIndex)
                        {
                            case 0:
                                List<MSuperCrownideaSubchain> scList0 = supercrownidea.SubchainList.ToList();
                                scList0.ForEach(delegate(MSuperCrownideaSubchain sc)
                                {
                                    if (MSuperCrownideaSubchain.IsMbActivityDes(sc.Rank))
                                    {
                                        sc.Name = !string.IsNullOrEmpty(sc.Name) ? StringUtils.Substring(MyTools.ReplaceSpace(this.tbAdd.Text + sc.Name), extraIdeaDesLength) : "";
                                        if (sc.Name != sc.NameBackup)
                                        {
                                            sc.NameTag = ColumnState.Modify;
                                        }
                                    }
                                });
                                break;
                            // The cases appear in the order 0, 2, 1; only the index value decides
                            // which one runs.
                            case 2:
                                if (supercrownidea.Style == SuperCrownideaStyle.Normal)
                                {
                                    // continue applies to the foreach, so a Normal-style item is
                                    // left out entirely: it is not validated, counted or updated.
                                    // When every selected item is Normal, the constructor does not
                                    // offer index 2.
                                    continue;
                                }
                                List<MSuperCrownideaSubchain> scList2 = supercrownidea.SubchainList.ToList();
                                scList2.ForEach(delegate(MSuperCrownideaSubchain sc)
                                {
                                    if (MSuperCrownideaSubchain.IsMbActivitySubchain(sc.Rank))
                                    {
                                        // Activity subchain names use pageSubchainMaxCount (8)
                                        // whatever the style.
                                        sc.Name = !string.IsNullOrEmpty(sc.Name) ? StringUtils.Substring(MyTools.ReplaceSpace(this.tbAdd.Text + sc.Name), pageSubchainMaxCount) : "";
                                        if (sc.Name != sc.NameBackup)
                                        {
                                            sc.NameTag = ColumnState.Modify;
                                        }
                                    }
                                });
                                break;
                            case 1:
                                List<MSuperCrownideaSubchain> scList1 = supercrownidea.SubchainList.ToList();
                                scList1.ForEach(delegate(MSuperCrownideaSubchain sc)
                                {
                                    if (MSuperCrownideaSubchain.IsMbSubchain(sc.Rank))
                                    {
                                        sc.Name = !string.IsNullOrEmpty(sc.Name) ? StringUtils.Substring(MyTools.ReplaceSpace(this.tbAdd.Text + sc.Name), extraIdeaScLength) : "";
                                        if (sc.Name != sc.NameBackup)
                                        {
                                            sc.NameTag = ColumnState.Modify;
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
                                List<MSuperCrownideaSubchain> scList0 = supercrownidea.SubchainList.ToList();
                                scList0.ForEach(delegate(MSuperCrownideaSubchain sc)
                                {
                                    if (MSuperCrownideaSubchain.IsMbActivityDes(sc.Rank))
                                    {
                                        sc.Name = !string.IsNullOrEmpty(sc.Name) ? StringUtils.Substring(MyTools.ReplaceSpace(sc.Name + this.tbAdd.Text), extraIdeaDesLength) : "";
                                        if (sc.Name != sc.NameBackup)
                                        {
                                            sc.NameTag = ColumnState.Modify;
                                        }
                                    }
                                });
                                break;
                            case 2:
                                if (supercrownidea.Style == SuperCrownideaStyle.Normal)
                                {
                                    continue;
                                }
                                List<MSuperCrownideaSubchain> scList2 = supercrownidea.SubchainList.ToList();
                                scList2.ForEach(delegate(MSuperCrownideaSubchain sc)
                                {
                                    if (MSuperCrownideaSubchain.IsMbActivitySubchain(sc.Rank))
                                    {
                                        sc.Name = !string.IsNullOrEmpty(sc.Name) ? StringUtils.Substring(MyTools.ReplaceSpace(sc.Name + this.tbAdd.Text), pageSubchainMaxCount) : "";
                                        if (sc.Name != sc.NameBackup)
                                        {
                                            sc.NameTag = ColumnState.Modify;
                                        }
                                    }
                                });
                                break;
                            case 1:
                                List<MSuperCrownideaSubchain> scList1 = supercrownidea.SubchainList.ToList();
                                scList1.ForEach(delegate(MSuperCrownideaSubchain sc)
                                {
                                    if (MSuperCrownideaSubchain.IsMbSubchain(sc.Rank))
                                    {
                                        sc.Name = !string.IsNullOrEmpty(sc.Name) ? StringUtils.Substring(MyTools.ReplaceSpace(sc.Name + this.tbAdd.Text), extraIdeaScLength) : "";
                                        if (sc.Name != sc.NameBackup)
                                        {
                                            sc.NameTag = ColumnState.Modify;
                                        }
                                    }
                                });
                                break;
                        }
                    }
                    // Checked with the mobile validator, MobileSuperCrownideaValue.Validate.
                    supercrownidea.LocalState = MobileSuperCrownideaValue.Validate(supercrownidea, BAccount.CurrentAccount.domains);

                    // Any tag except Add becomes Modify; this type has no path that tags items
                    // Add.
                    if (supercrownidea.Tag != OnlineType.Add)
                    {
                        supercrownidea.Tag = OnlineType.Modify;
                    }
                    supercrownideas.Add(supercrownidea);
                }
            }
            if (supercrownideas.Count <= 0)
            {
                MyMessageDialog copy = new MyMessageDialog(AppErrors.System_Title_Ask, AppErrors.MyTextReplace_EnsureIsRight_Content, DialogType.WARNING);
                copy.Show(this);
                return;
            }
            MyMessageDialog copy1 = new MyMessageDialog(AppErrors.System_Title_Ask, string.Format(AppErrors.MyTextReplace_EnsureIsReplace_Content, supercrownideas.Count.ToString()), DialogType.WARNING, MessageBoxButtons.OKCancel);
            if (DialogResult.OK == copy1.ShowDialog(this))
            {
                //start
                ShowStateProgress.CallBackEvent aCallBackEvent = () =>
                {
                    // Runs Update, then evicts every originally selected UUID, including Normal
                    // items skipped for index 2.
                    BMobileSuperCrownidea.Update(aDBKey, supercrownideas);
                    foreach (string uuid in _selectedMobileSupercrownideaUuidList)
                    {
                        BMobileSuperCrownidea.bindingDataKey.Remove(uuid);
                    }
                    Invoke(new MyDelegate(() =>
                    {
                        MyApplication.C_MobileSuperCrownidea.myDGV_mobileSuperCrownidea.Refresh();
                    }));
                    MAccount aModelAccount = BAccount.GetAccountByAccountId(aDBKey, BUser.CurrentUser.AccountID);
                    MyApplication.C_Account.NodesGroupUpdate(aDBKey,
                        aModelAccount.Accountuuid, new List<string>(grpUuids));
                };
                (new ShowStateProgress("数据修改中...", aCallBackEvent)).ShowDialog(this); //end
                MyTools.FormClose(this);
            }
            base.DialogResult = DialogResult.OK;
        }
        /// <summary>
        /// Adds the text to group names. Each group is copied into a new model, renamed, validated,
        /// checked for name clashes and given a new repeat tag. Copy mode inserts the copies; edit
        /// mode updates the originals and evicts cached groups that share the old or new tags.
        /// </summary>
        public void GroupPreSuffix()
        {
            if (string.IsNullOrEmpty(tbAdd.Text)) return;

            MyItem item = (MyItem)cmbField.SelectedItem;

            List<MGroup> GroupsToUpdate = new List<MGroup>();
            // The read runs inside a progress dialog; GroupsToUpdate holds the loaded groups once
            // it returns.
            new ShowStateProgress("数据读取中...", () =>
            {
                GroupsToUpdate = BGroup.GetGroupByUuids(aDBKey, _selectedGroupUuidList);
            }).ShowDialog(this);

            List<MGroup> aModelGroups = new List<MGroup>();

            int numberOfsameNameGroups;

            MPlan aModelPlan = new MPlan();

            HashSet<string> groupuuids = new HashSet<string>();
            // Group UUIDs are collected from all loaded groups, those tagged Delete included, for
            // the account tree update.
            foreach (MGroup aModelGroup in GroupsToUpdate)
            {
                groupuuids.Add(aModelGroup.Groupuuid);
            }

            HashSet<string> aRepTags = new HashSet<string>();
            HashSet<string> bRepTags = new HashSet<string>();
            foreach (MGroup aModelGroup in GroupsToUpdate)
            {
                if (aModelGroup.Tag == OnlineType.Delete) continue;

                MGroup aModelGroupToAdd = new MGroup();
                GroupValue.Copy(aModelGroup, ref aModelGroupToAdd);

                //组名后缀添加
                aModelGroupToAdd.GroupName = radioPre.Checked ? MyTools.ReplaceSpace(tbAdd.Text + aModelGroupToAdd.GroupName)
                    : MyTools.ReplaceSpace(aModelGroupToAdd.GroupName + tbAdd.Text);
                // The name column is flagged only when the result differs from GroupNameBackup.
                if (aModelGroupToAdd.GroupName != aModelGroupToAdd.GroupNameBackup)
                {
                    aModelGroupToAdd.GroupNameTag = ColumnState.Modify;
                }
                //组名验证
                aModelGroupToAdd.LocalState = RENNOTIA.Bll.ModelService.GroupValue.Validate(aModelGroupToAdd);
                // The old tag is recorded before the new one, derived from the plan UUID and the
                // new name, replaces it.
                aRepTags.Add(aModelGroup.RepeatTag.ToString());
                //更新重复标记
                aModelGroupToAdd.RepeatTag = RENNOTIA.Bll.ModelService.GroupValue.GetGroupRepeatTag(aModelGroupToAdd.Planuuid, aModelGroupToAdd.GroupName);

                // One database query runs per group. Any returned group replaces the validation
                // result with the account-level uniqueness error, even when Validate succeeded.
                numberOfsameNameGroups = BGroup.GetSameNameGroups(aDBKey, aModelGroupToAdd).Count;
                if (numberOfsameNameGroups > 0)//组名重复
                {
                    aModelGroupToAdd.LocalState = ErrorCode.INVALID_ADGROUP_UNIQUE_IN_ACCOUNTER;
                }

                // Copy mode only sets the Add tag. Unlike PlanPreSuffix, no new UUID is assigned
                // here.
                if (cbIsCopy.Checked)
                {
                    aModelGroupToAdd.Tag = OnlineType.Add;
                }
                else
                {
                    //修改同ID
                    aModelGroupToAdd.Groupuuid = aModelGroup.Groupuuid;
                    aModelGroupToAdd.GroupID = aModelGroup.GroupID;
                    if (aModelGroupToAdd.Tag != OnlineType.Add)
                    {
                        aModelGroupToAdd.Tag = OnlineType.Modify;
                    }
                }
                bRepTags.Add(aModelGroupToAdd.RepeatTag.ToString());

                aModelGroups.Add(aModelGroupToAdd);
            }

            if (aModelGroups.Count <= 0)
            {
                MyMessageDialog aMyMessageDialog = new MyMessageDialog(AppErrors.System_Title_Ask, AppErrors.MyPreSuffix_SelContentLocaIsRight_Content, DialogType.WARNING);
                aMyMessageDialog.Show(this);
                return;
            }
            MyMessageDialog aMyMessageDialog_Copy = new MyMessageDialog(AppErrors.System_Title_Ask, string.Format(AppErrors.MyPreSuffix_IsAddWorld_Content, aModelGroups.Count.ToString()),
                DialogType.WARNING, MessageBoxButtons.OKCancel);
            if (DialogResult.OK == aMyMessageDialog_Copy.ShowDialog(this))
            {
                //start
                ShowStateProgress.CallBackEvent aCallBackEvent = () =>
                {
                    // Edit mode merges the old and new tags before updating. Copy mode inserts the
                    // groups and leaves the cache alone.
                    if (cbIsCopy.Checked)
                    {
                        BGroup.Insert(aDBKey, aModelGroups);
                    }
                    else
                    {
                        aRepTags.UnionWith(bRepTags);
                        BGroup.Update(aDBKey, aModelGroups);
                    }
                    if (!cbIsCopy.Checked)
                    {
                        // Groups that share any old or new repeat tag are evicted under a lock on
                        // BGroup.bindingDataKey.
                        var kwduuids = BGroup.GetGroupUuidsByRepeatTags(aDBKey, new List<string>(aRepTags).ToArray());
                        lock (BGroup.bindingDataKey)
                        {
                            foreach (string aKeywordUuid in kwduuids)
                            {
                                BGroup.bindingDataKey.Remove(aKeywordUuid);
                            }
                        }
                    }
                    Invoke(new MyDelegate(() =>
                    {
                        MyApplication.C_Group.myDGV_group.Refresh();
                    }));
                    MAccount aModelAccount = BAccount.GetAccountByAccountId(aDBKey, BUser.CurrentUser.AccountID);
                    // The tree is updated for every group the selection loaded.
                    MyApplication.C_Account.NodesGroupUpdate(aDBKey, aModelAccount.Accountuuid, new List<string>(groupuuids));
                };
                (new ShowStateProgress("数据修改中...", aCallBackEvent)).ShowDialog(this); //end
                MyTools.FormClose(this);
            }
            DialogResult = DialogResult.OK;
        }
        /// <summary>
        /// Adds the text to plan names with the same flow as GroupPreSuffix. Copy mode differs:
        /// each new plan gets a UUID from BPlan.NewUUID, and the account tree appends the new plans
        /// instead of updating existing nodes.
        /// </summary>
        public void PlanPreSuffix()
        {
            if (string.IsNullOrEmpty(tbAdd.Text)) return;

            MyItem item = (MyItem)cmbField.SelectedItem;

            List<MPlan> PlansToUpdate = new List<MPlan>();
            new ShowStateProgress("数据读取中...", () =>
            {
                PlansToUpdate = BPlan.GetPlanByUuids(aDBKey, _selectedPlanUuidList);
            }).ShowDialog(this);

            List<MPlan> aModelPlans = new List<MPlan>();

            // updateUuids collects edited plans and addUuuids new copies. Only one is filled in a
            // run, and the save callback picks the tree call that matches it.
            List<String> updateUuids = new List<string>();
            List<String> addUuuids = new List<string>();

            int numberOfsameNamePlans;

            HashSet<string> aRepTags = new HashSet<string>();
            HashSet<string> bRepTags = new HashSet<string>();
            foreach (MPlan aModelPlan in PlansToUpdate)
            {
                if (aModelPlan.Tag == OnlineType.Delete) continue;

                MPlan aModelPlanToAdd = new MPlan();
                PlanValue.Copy(aModelPlan, ref aModelPlanToAdd);

                //计划名后缀添加
                aModelPlanToAdd.CpcPlanName = radioPre.Checked ? MyTools.ReplaceSpace(tbAdd.Text + aModelPlanToAdd.CpcPlanName)
                    : MyTools.ReplaceSpace(aModelPlanToAdd.CpcPlanName + tbAdd.Text);
                if (aModelPlanToAdd.CpcPlanName != aModelPlanToAdd.CpcPlanNameBackup)
                {
                    aModelPlanToAdd.CpcPlanNameTag = ColumnState.Modify;
                }
                //计划名验证
                aModelPlanToAdd.LocalState = RENNOTIA.Bll.ModelService.PlanValue.Validate(aModelPlanToAdd);
                aRepTags.Add(aModelPlan.RepeatTag.ToString());
                //更新重复标记
                aModelPlanToAdd.RepeatTag = RENNOTIA.Bll.ModelService.PlanValue.GetPlanRepeatTag(aModelPlanToAdd.CpcPlanName);

                // Any same-name plan the query returns replaces the validation result with the
                // account-level uniqueness error.
                numberOfsameNamePlans = BPlan.GetSameNamePlans(aDBKey, aModelPlanToAdd).Count;
                if (numberOfsameNamePlans > 0)//计划名重复
                {
                    aModelPlanToAdd.LocalState = ErrorCode.INVALID_ADPLAN_UNIQUE_IN_ACCOUNTER;
                }

                if (cbIsCopy.Checked)
                {
                    aModelPlanToAdd.Tag = OnlineType.Add;
                    // The new UUID is recorded so NodesPlanAppend can add the plan nodes after the
                    // insert.
                    aModelPlanToAdd.Planuuid = BPlan.NewUUID(aDBKey);
                    addUuuids.Add(aModelPlanToAdd.Planuuid);
                }
                else
                {
                    //修改同ID
                    aModelPlanToAdd.Planuuid = aModelPlan.Planuuid;
                    aModelPlanToAdd.CpcPlanId = aModelPlan.CpcPlanId;
                    // In edit mode a plan already tagged Add keeps that tag; any other becomes
                    // Modify.
                    if (aModelPlanToAdd.Tag != OnlineType.Add)
                    {
                        aModelPlanToAdd.Tag = OnlineType.Modify;
                    }
                    updateUuids.Add(aModelPlanToAdd.Planuuid);
                }


                bRepTags.Add(aModelPlanToAdd.RepeatTag.ToString());
                aModelPlans.Add(aModelPlanToAdd);
            }

            if (aModelPlans.Count <= 0)
            {
                MyMessageDialog aMyMessageDialog = new MyMessageDialog(AppErrors.System_Title_Ask, AppErrors.MyPreSuffix_SelContentLocaIsRight_Content, DialogType.WARNING);
                aMyMessageDialog.Show(this);
                return;
            }

            MyMessageDialog aMyMessageDialog_Copy = new MyMessageDialog(AppErrors.System_Title_Ask, string.Format(AppErrors.MyPreSuffix_IsAddWorld_Content, aModelPlans.Count.ToString()),
                DialogType.WARNING, MessageBoxButtons.OKCancel);
            if (DialogResult.OK == aMyMessageDialog_Copy.ShowDialog(this))
            {
                //start
                ShowStateProgress.CallBackEvent aCallBackEvent = () =>
                {
                    if (cbIsCopy.Checked)
                    {
                        BPlan.Insert(aDBKey, aModelPlans);
                    }
                    else
                    {
                        aRepTags.UnionWith(bRepTags);
                        BPlan.Update(aDBKey, aModelPlans);
                    }
                    if (!cbIsCopy.Checked)
                    {
                        // Only in edit mode, plans sharing any old or new repeat tag are evicted
                        // under a lock on BPlan.bindingDataKey.
                        var kwduuids = BPlan.GetPlanUuidsByRepeatTags(aDBKey, new List<string>(aRepTags).ToArray());
                        lock (BPlan.bindingDataKey)
                        {
                            foreach (string aKeywordUuid in kwduuids)
                            {
                                BPlan.bindingDataKey.Remove(aKeywordUuid);
                            }
                        }
                    }
                    Invoke(new MyDelegate(() =>
                    {
                        MyApplication.C_Plan.myDGV_plans.Refresh();
                    }));
                    MAccount aModelAccount = BAccount.GetAccountByAccountId(aDBKey, BUser.CurrentUser.AccountID);
                    // Copy mode appends the new plans to the tree and expands the plan list. Edit
                    // mode updates the nodes of the edited plans.
                    if (cbIsCopy.Checked)
                    {
                        MyApplication.C_Account.NodesPlanAppend(aDBKey, aModelAccount.Accountuuid, addUuuids);
                        MyApplication.C_Account.ExpendLeftPlan();
                    }
                    else
                    {
                        MyApplication.C_Account.NodesPlanUpdate(aDBKey, aModelAccount.Accountuuid, new List<string>(updateUuids));
                    }
                };
                (new ShowStateProgress("数据修改中...", aCallBackEvent)).ShowDialog(this); //end
                MyTools.FormClose(this);
            }
            DialogResult = DialogResult.OK;
        }
        /// <summary>
        /// Sets Cancel before closing the form. Nothing is written to _addFixSetting on this path.
        /// </summary>
        private void button_Cancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            MyTools.FormClose(this);
        }
        /// <summary>
        /// Rewrites the typed text through a filter chosen by type and field, then puts the caret
        /// back. Keyword, idea, super crown and crown name fields use changeCpcKey. Extra idea and
        /// crown URL fields, and every other type including Group and Plan, use
        /// changeExtraIdeaChainUrl.
        /// </summary>
        private void textBox_TextChanged(object sender, EventArgs e)
        {
            MyBaseTextBox txt = sender as MyBaseTextBox;
            // Saved before Text is replaced, because assigning Text moves the caret; it is
            // restored at the end.
            int CursorIdx = txt.SelectionStart;
            if (this.iTabItem == MyControl.MyControl.TabItem.Keyword)
            {
                txt.Text = RENNOTIA.BizConst.Validator.Businessvalidator.CpcValidator.changeCpcKey(txt.Text);
            }
            else if (this.iTabItem == MyControl.MyControl.TabItem.Extraidea)
            {
                // The filter follows the combo's current index: 0 is the name field, anything else
                // the URL field.
                txt.Text = cmbField.SelectedIndex == 0 ? RENNOTIA.BizConst.Validator.Businessvalidator.CpcValidator.changeCpcKey(txt.Text) : RENNOTIA.BizConst.Validator.Businessvalidator.CpcExtraIdeaValidator.changeExtraIdeaChainUrl(txt.Text);
            }
            else if (this.iTabItem == MyControl.MyControl.TabItem.Idea)
            {
                txt.Text = RENNOTIA.BizConst.Validator.Businessvalidator.CpcValidator.changeCpcKey(txt.Text);
            }
            else if (this.iTabItem == MyControl.MyControl.TabItem.MobileCrownCommonKey)
            {
                // Indexes 0 and 1 are name fields, 2 is the URL field, matching the constructor's
                // order.
                if (this.cmbField.SelectedIndex == 0 || this.cmbField.SelectedIndex == 1)
                    txt.Text = RENNOTIA.BizConst.Validator.Businessvalidator.CpcValidator.changeCpcKey(txt.Text);
                else
                {
                    txt.Text = RENNOTIA.BizConst.Validator.Businessvalidator.CpcExtraIdeaValidator.changeExtraIdeaChainUrl(txt.Text);
                }
            }
            else if (this.iTabItem == MyControl.MyControl.TabItem.PCSuperCrownidea || this.iTabItem == MyControl.MyControl.TabItem.MobileSuperCrownidea)
            {
                txt.Text = RENNOTIA.BizConst.Validator.Businessvalidator.CpcValidator.changeCpcKey(txt.Text);
            }
            else
            {
                txt.Text = RENNOTIA.BizConst.Validator.Businessvalidator.CpcExtraIdeaValidator.changeExtraIdeaChainUrl(txt.Text);
            }
            txt.SelectionStart = CursorIdx;
        }
        private void cbIsCopy_CheckedChanged(object sender, EventArgs e)
        {
            // Keeps IsCopy in step with the checkbox. It also fires when Load restores the saved
            // flag.
            IsCopy = cbIsCopy.Checked;
        }
        /// <summary>
        /// Runs after the constructor has filled the combo, so the saved index can be checked
        /// against this type's item count.
        /// </summary>
        private void MyPreSuffix_Load(object sender, EventArgs e)
        {
            // Restores the last settings. A saved field index beyond the items the constructor
            // added for the current type leaves the first item selected.
            cbIsCopy.Checked = _addFixSetting.IsCopyFirst;
            if (_addFixSetting.SelectedIndex < cmbField.Items.Count)
            {
                cmbField.SelectedIndex = _addFixSetting.SelectedIndex;
            }
            // Set after the field index, so the TextChanged filter runs for the restored field and
            // may rewrite the saved text.
            tbAdd.Text = _addFixSetting.AddText;
            // A stored false checks radioSuf, which unchecks radioPre because both radio buttons
            // sit directly on the form.
            if (_addFixSetting.IsPrefix)
            {
                radioPre.Checked = true;
            }
            else
            {
                radioSuf.Checked = true;
            }
        }

        #region IKeywordUpdateView 成员

        /// <summary>
        /// Required by IKeywordUpdateView. KeywordPreSuffix calls it with a new KeywordPresenter
        /// built from this form and aDBKey.
        /// </summary>
        public void AttachPresenter(KeywordPresenter keywordPresenter)
        {
            _keywordPresenter = keywordPresenter;
        }

        #endregion
    }
}
