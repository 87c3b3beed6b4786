using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;

using RENNOTIA.Common;
using RENNOTIA.BizConst.Validator.Domain.Util;
using RENNOTIA.Bll;
using RENNOTIA.Bll.ModelService;
using RENNOTIA.Model;
using RENNOTIA.Model.MelrorixEnum;
using RENNOTIA.Model.SaveSetting;

using Melrorix.Language;
using Melrorix.MyControl;

namespace Melrorix.Windows
{
    /// <summary>
    /// 文字替换: finds a text in one field of the selected rows and replaces it, in place or on
    /// copies of the rows. The settings object is the caller's own, so the last choice is shown
    /// again the next time the dialog opens.
    /// </summary>
    public partial class MyTextReplace : MyDialogForm
    {
        private static DBKey aDBKey;
        private readonly List<string> _selectedUuidList;
        private readonly MTextReplace _textReplaceSetting;

        /// <summary> 可选择内容的排序 </summary>
        public List<SqlSort> SqlSorts { get; set; }

        /// <summary> 是否先复制再替换（调用方据此决定重新加载） </summary>
        public bool IsCopy { get; set; }

        private MyMessageDialog m_Warning = new MyMessageDialog(AppErrors.System_Title_Warning, DialogType.WARNING);

        public MyTextReplace(List<string> selectedUuidList, MTextReplace textReplaceSetting)
        {
            InitializeComponent();
            aDBKey = new DBKey
            {
                Type = DBType.Custom,
                Key = BAccount.CurrentAccount.AccountID.ToString()
            };
            _selectedUuidList = selectedUuidList;
            _textReplaceSetting = textReplaceSetting;

            switch (textReplaceSetting.MaterialType)
            {
                case AdvancedEditMaterialType.Keyword:
                    AddField(ComBoxValue4AdvancedEditor.Keyword, AppLanguage.MyTextReplace_Combox_Keyword, "关键词");
                    cmbField.Enabled = false;
                    break;
                case AdvancedEditMaterialType.Idea:
                    AddField(ComBoxValue4AdvancedEditor.IdeaTitle, AppLanguage.MyTextReplace_Combox_Title, "标题");
                    AddField(ComBoxValue4AdvancedEditor.IdeaDescription1, AppLanguage.MyTextReplace_Combox_Des1, "描述1");
                    AddField(ComBoxValue4AdvancedEditor.IdeaDescription2, AppLanguage.MyTextReplace_Combox_Des2, "描述2");
                    AddField(ComBoxValue4AdvancedEditor.IdeaTitleAndDescription, AppLanguage.MyTextReplace_Combox_TitleAndDesc, "标题和描述");
                    break;
                case AdvancedEditMaterialType.Group:
                    AddField(ComBoxValue4AdvancedEditor.GroupName, AppLanguage.MyTextReplace_Combox_GroupName, "推广组名称");
                    cmbField.Enabled = false;
                    break;
                case AdvancedEditMaterialType.Plan:
                    AddField(ComBoxValue4AdvancedEditor.PlanName, AppLanguage.MyTextReplace_Combox_PlanName, "推广计划名称");
                    cmbField.Enabled = false;
                    break;
                case AdvancedEditMaterialType.Extraidea:
                    AddField(ComBoxValue4AdvancedEditor.ExtraideaSubchainName, AppLanguage.MyTextReplace_Combox_SubchainName, "子链名称");
                    AddField(ComBoxValue4AdvancedEditor.ExtraideaSubchainUrl, AppLanguage.MyTextReplace_Combox_SubchainUrl, "子链地址");
                    break;
                case AdvancedEditMaterialType.PCCrownCommonKey:
                case AdvancedEditMaterialType.MobileCrownCommonKey:
                    if (textReplaceSetting.MaterialType == AdvancedEditMaterialType.PCCrownCommonKey)
                    {
                        AddField(ComBoxValue4AdvancedEditor.PCCrownCommonKey_RowName, AppLanguage.MyTextReplace_Combox_PCCrownCommonKey_RowName, "文字标题");
                    }
                    else
                    {
                        AddField(ComBoxValue4AdvancedEditor.MobileCrownCommonKey_PageName, AppLanguage.MyTextReplace_Combox_MobileCrownCommonKey_PageName, "页面名称");
                    }
                    AddField(ComBoxValue4AdvancedEditor.ExtraideaSubchainName, AppLanguage.MyTextReplace_Combox_SubchainName, "子链名称");
                    AddField(ComBoxValue4AdvancedEditor.ExtraideaSubchainUrl, AppLanguage.MyTextReplace_Combox_SubchainUrl, "子链地址");
                    cbIsCopy.Visible = false;
                    break;
                case AdvancedEditMaterialType.PCCrownList:
                case AdvancedEditMaterialType.MobileCrownList:
                    AddField(ComBoxValue4AdvancedEditor.ExtraideaSubchainName, AppLanguage.MyTextReplace_Combox_CrownList_Text, "文字标题");
                    AddField(ComBoxValue4AdvancedEditor.ExtraideaSubchainUrl, AppLanguage.MyTextReplace_Combox_CrownList_TextUrl, "文字链接");
                    cbIsCopy.Visible = false;
                    break;
                case AdvancedEditMaterialType.PCSupercrownidea:
                    AddField(ComBoxValue4AdvancedEditor.PCSupercrownidea_Description, AppLanguage.MyTextReplace_Combox_Supercrownidea_Des, "描述");
                    AddField(ComBoxValue4AdvancedEditor.PCSupercrownidea_Subchain, AppLanguage.MyTextReplace_Combox_Supercrownidea_Subchain, "子链");
                    AddField(ComBoxValue4AdvancedEditor.PCSupercrownidea_Activity, AppLanguage.MyTextReplace_Combox_Supercrownidea_Activity, "活动");
                    AddField(ComBoxValue4AdvancedEditor.PCSupercrownidea_Columns, AppLanguage.MyTextReplace_Combox_Supercrownidea_Columns, "备注");
                    cbIsCopy.Visible = false;
                    break;
                case AdvancedEditMaterialType.MobileSupercrownidea:
                    AddField(ComBoxValue4AdvancedEditor.MobileSupercrownidea_Description, AppLanguage.MyTextReplace_Combox_MobileSupercrownidea_Des, "描述");
                    AddField(ComBoxValue4AdvancedEditor.MobileSupercrownidea_Subchain, AppLanguage.MyTextReplace_Combox_MobileSupercrownidea_Subchain, "子链");
                    // 所选全是普通样式时不能替换活动子链（同 MyPreSuffix）
                    SuperCrownideaStyle style = SuperCrownideaStyle.Gif;
                    if (BMobileSuperCrownidea.isHaveOtherStyle(aDBKey, selectedUuidList, ref style) || style != SuperCrownideaStyle.Normal)
                    {
                        AddField(ComBoxValue4AdvancedEditor.MobileSupercrownidea_ActivitySubchain, AppLanguage.MyTextReplace_Combox_MobileSupercrownidea_Activity_Subchain, "活动+子链");
                    }
                    cbIsCopy.Visible = false;
                    break;
                default:
                    // No replace is known for this material: the button stays off.
                    button_Replace.Enabled = false;
                    break;
            }
        }

        private void AddField(ComBoxValue4AdvancedEditor value, string text, string defaultText)
        {
            cmbField.Items.Add(new MyItem { Value = value, Text = string.IsNullOrEmpty(text) ? defaultText : text });
        }

        private void MyTextReplace_Load(object sender, EventArgs e)
        {
            tbSearch.Text = _textReplaceSetting.SrcText;
            tbReplace.Text = _textReplaceSetting.DstText;
            cbCaseRelated.Checked = !_textReplaceSetting.MatchType.isIgnorCase;
            cbOnlyWhole.Checked = _textReplaceSetting.MatchType.isMatchWhole;
            cbIsCopy.Checked = _textReplaceSetting.IsCopyFirst;
            if (cmbField.Items.Count > 0)
            {
                cmbField.SelectedIndex = _textReplaceSetting.SelectedIndex < cmbField.Items.Count ? _textReplaceSetting.SelectedIndex : 0;
            }
        }

        /// <summary>
        /// Returns the text with every match replaced; with 全字匹配 only a field equal to the
        /// search text is replaced.
        /// </summary>
        private string ReplaceText(string text, string src, string dst, bool ignoreCase, bool matchWhole)
        {
            if (string.IsNullOrEmpty(text))
            {
                return text;
            }
            if (matchWhole)
            {
                return string.Equals(text, src, ignoreCase ? StringComparison.OrdinalIgnoreCase : StringComparison.Ordinal) ? dst : text;
            }
            return Regex.Replace(text, Regex.Escape(src), dst.Replace("$", "$$"), ignoreCase ? RegexOptions.IgnoreCase : RegexOptions.None);
        }

        private void button_Replace_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(tbSearch.Text))
            {
                return;
            }
            // The choice is kept for the next opening, as MyPreSuffix keeps its own.
            TextMatchType matchType = new TextMatchType { isIgnorCase = !cbCaseRelated.Checked, isMatchWhole = cbOnlyWhole.Checked };
            _textReplaceSetting.SrcText = tbSearch.Text;
            _textReplaceSetting.DstText = tbReplace.Text;
            _textReplaceSetting.MatchType = matchType;
            _textReplaceSetting.IsCopyFirst = cbIsCopy.Checked;
            _textReplaceSetting.SelectedIndex = cmbField.SelectedIndex;
            IsCopy = cbIsCopy.Checked;

            string src = tbSearch.Text;
            string dst = tbReplace.Text;
            ComBoxValue4AdvancedEditor field = (ComBoxValue4AdvancedEditor)((MyItem)cmbField.SelectedItem).Value;
            Func<string, string> replace = text => ReplaceText(text, src, dst, matchType.isIgnorCase, matchType.isMatchWhole);

            int changed = 0;
            Action save = null;
            new ShowStateProgress("数据查找中...", delegate()
            {
                switch (_textReplaceSetting.MaterialType)
                {
                    case AdvancedEditMaterialType.Keyword:
                        save = KeywordReplace(replace, ref changed);
                        break;
                    case AdvancedEditMaterialType.Idea:
                        save = IdeaReplace(replace, field, ref changed);
                        break;
                    case AdvancedEditMaterialType.Group:
                        save = GroupReplace(replace, ref changed);
                        break;
                    case AdvancedEditMaterialType.Plan:
                        save = PlanReplace(replace, ref changed);
                        break;
                    default:
                        save = SubchainMaterialReplace(replace, field, ref changed);
                        break;
                }
            }).ShowDialog(this);

            if (changed == 0)
            {
                m_Warning.Message = "未找到符合查找条件的项目";
                m_Warning.ShowDialog(this);
                return;
            }
            MyMessageDialog ask = new MyMessageDialog(AppErrors.System_Title_Ask, AppErrors.MyTextReplace_EnsureIsReplace_Content, DialogType.WARNING, MessageBoxButtons.OKCancel);
            if (ask.ShowDialog(this) != DialogResult.OK)
            {
                return;
            }
            new ShowStateProgress("数据修改中...", delegate() { save(); }).ShowDialog(this);
            base.DialogResult = DialogResult.OK;
            MyTools.FormClose(this);
        }

        private Action KeywordReplace(Func<string, string> replace, ref int changed)
        {
            bool ifCopy = IsCopy;
            List<MKeyWord> updates = new List<MKeyWord>();
            HashSet<string> grpUuids = new HashSet<string>();
            HashSet<string> aRepTags = new HashSet<string>();
            HashSet<string> bRepTags = new HashSet<string>();
            foreach (List<string> batch in MyTools.SplitList<string>(_selectedUuidList.ToList(), 50000))
            {
                foreach (MKeyWord model in BKeyWord.GetKeywordByBatch(aDBKey, SqlSorts, batch, -1, -1))
                {
                    if (model.Tag == OnlineType.Deleted)
                    {
                        continue;
                    }
                    string cpc = MyTools.ReplaceSpace(replace(model.Cpc));
                    if (cpc == model.Cpc)
                    {
                        continue;
                    }
                    aRepTags.Add(model.RepeatTag.ToString());
                    model.Cpc = cpc;
                    model.LocalState = KeywordValue.Validate(model, BAccount.CurrentAccount.domains);
                    model.RepeatTag = KeywordValue.GetKeywordRepeatTag(model.Groupuuid, model.Cpc);
                    bRepTags.Add(model.RepeatTag.ToString());
                    grpUuids.Add(model.Groupuuid);
                    if (ifCopy)
                    {
                        model.CpcId = 0;
                        model.KeyWorduuid = MyConvert.ToInt(BKeyWord.NewUuid(aDBKey));
                        model.Tag = OnlineType.Added;
                    }
                    else if (model.Tag != OnlineType.Added)
                    {
                        model.Tag = OnlineType.Updated;
                    }
                    updates.Add(model);
                }
            }
            changed = updates.Count;
            return () =>
            {
                if (ifCopy)
                {
                    BKeyWord.Insert(aDBKey, updates, null, true);
                }
                else
                {
                    BKeyWord.Update(aDBKey, updates, null, true);
                }
                BKeyWord.DataValidation(aDBKey, grpUuids.ToArray(), aRepTags.ToArray(), bRepTags.ToArray(), EValidationcolumn.Cpc);
                // Rows sharing an old or new repeat tag lose their cached binding, as in MyPreSuffix.
                HashSet<string> repTags = new HashSet<string>(bRepTags);
                if (!ifCopy)
                {
                    repTags.UnionWith(aRepTags);
                }
                lock (BKeyWord.BindingDataKey)
                {
                    foreach (int uuid in BKeyWord.GetKeywordUuidsByRepeatTags(aDBKey, repTags.ToArray()))
                    {
                        BKeyWord.BindingDataKey.Remove(uuid);
                    }
                }
            };
        }

        private Action IdeaReplace(Func<string, string> replace, ComBoxValue4AdvancedEditor field, ref int changed)
        {
            bool ifCopy = IsCopy;
            bool all = field == ComBoxValue4AdvancedEditor.IdeaTitleAndDescription;
            List<MIdea> updates = new List<MIdea>();
            HashSet<string> grpUuids = new HashSet<string>();
            HashSet<string> aRepTags = new HashSet<string>();
            HashSet<string> bRepTags = new HashSet<string>();
            foreach (List<string> batch in MyTools.SplitList<string>(_selectedUuidList.ToList(), 50000))
            {
                foreach (MIdea model in BIdea.GetIdeaByBatch(aDBKey, SqlSorts, batch, -1, -1))
                {
                    if (model.Tag == OnlineType.Deleted)
                    {
                        continue;
                    }
                    string title = all || field == ComBoxValue4AdvancedEditor.IdeaTitle ? replace(model.Title) : model.Title;
                    string des1 = all || field == ComBoxValue4AdvancedEditor.IdeaDescription1 ? replace(model.Description1) : model.Description1;
                    string des2 = all || field == ComBoxValue4AdvancedEditor.IdeaDescription2 ? replace(model.Description2) : model.Description2;
                    if (title == model.Title && des1 == model.Description1 && des2 == model.Description2)
                    {
                        continue;
                    }
                    aRepTags.Add(model.RepeatTag.ToString());
                    model.Title = title;
                    model.Description1 = des1;
                    model.Description2 = des2;
                    model.LocalState = IdeaValue.Validate(model, BAccount.CurrentAccount.domains);
                    model.RepeatTag = IdeaValue.GetIdeaRepeatTag(model.Groupuuid, model.Title, model.Description1, model.Description2, model.ShowUrl, model.VisitUrl);
                    bRepTags.Add(model.RepeatTag.ToString());
                    grpUuids.Add(model.Groupuuid);
                    if (ifCopy)
                    {
                        model.IdeaID = 0;
                        model.Ideauuid = BIdea.NewUUID(aDBKey);
                        model.Tag = OnlineType.Added;
                    }
                    else if (model.Tag != OnlineType.Added)
                    {
                        model.Tag = OnlineType.Updated;
                    }
                    updates.Add(model);
                }
            }
            changed = updates.Count;
            return () =>
            {
                if (ifCopy)
                {
                    BIdea.Insert(aDBKey, updates, null, true);
                }
                else
                {
                    // Tags the replaced columns against their backups, as 前后缀 does: the upload sends a column only when its tag says changed.
                    BIdea.UpdateMisc(aDBKey, updates, field, null);
                }
                BIdea.DataValidation(aDBKey, grpUuids.ToArray(), aRepTags.ToArray(), bRepTags.ToArray(), EValidationcolumn.Text);
                HashSet<string> repTags = new HashSet<string>(bRepTags);
                if (!ifCopy)
                {
                    repTags.UnionWith(aRepTags);
                }
                lock (BIdea.bindingDataKey)
                {
                    foreach (string uuid in BIdea.GetIdeaUuidsByRepeatTags(aDBKey, repTags.ToArray()))
                    {
                        BIdea.bindingDataKey.Remove(uuid);
                    }
                }
            };
        }

        private Action GroupReplace(Func<string, string> replace, ref int changed)
        {
            bool ifCopy = IsCopy;
            List<MGroup> updates = new List<MGroup>();
            foreach (MGroup gr in BGroup.GetGroupByUuids(aDBKey, _selectedUuidList))
            {
                string name = MyTools.ReplaceSpace(replace(gr.GroupName));
                if (gr.Tag == OnlineType.Deleted || name == gr.GroupName)
                {
                    continue;
                }
                MGroup group = GroupValue.Clone(gr);
                group.GroupName = name;
                if (group.GroupName != group.GroupNameBackup)
                {
                    group.GroupNameTag = ColumnState.Updated;
                }
                group.LocalState = GroupValue.Validate(group);
                if (ifCopy)
                {
                    group.GroupID = 0;
                    group.Groupuuid = BGroup.NewUUID(aDBKey);
                    group.Tag = OnlineType.Added;
                }
                else if (group.Tag != OnlineType.Added)
                {
                    group.Tag = OnlineType.Updated;
                }
                group.RepeatTag = GroupValue.GetGroupRepeatTag(group.Planuuid, group.GroupName);
                if (BGroup.GetSameNameGroups(aDBKey, group).Count > 0)
                {
                    group.LocalState = ErrorCode.SameNameGroup;
                }
                updates.Add(group);
            }
            changed = updates.Count;
            return () =>
            {
                if (ifCopy)
                {
                    BGroup.Insert(aDBKey, updates);
                }
                else
                {
                    BGroup.Update(aDBKey, updates);
                }
            };
        }

        private Action PlanReplace(Func<string, string> replace, ref int changed)
        {
            bool ifCopy = IsCopy;
            List<MPlan> updates = new List<MPlan>();
            foreach (MPlan plan in BPlan.GetPlanByUuids(aDBKey, _selectedUuidList))
            {
                string name = MyTools.ReplaceSpace(replace(plan.CpcPlanName));
                if (plan.Tag == OnlineType.Deleted || name == plan.CpcPlanName)
                {
                    continue;
                }
                MPlan model = PlanValue.Clone(plan);
                model.CpcPlanName = name;
                if (model.CpcPlanName != model.CpcPlanNameBackup)
                {
                    model.CpcPlanNameTag = ColumnState.Updated;
                }
                model.LocalState = PlanValue.Validate(model);
                model.RepeatTag = PlanValue.GetPlanRepeatTag(model.CpcPlanName);
                if (ifCopy)
                {
                    model.CpcPlanId = 0;
                    model.Planuuid = BPlan.NewUUID(aDBKey);
                    model.Tag = OnlineType.Added;
                }
                else if (model.Tag != OnlineType.Added)
                {
                    model.Tag = OnlineType.Updated;
                }
                if (BPlan.GetSameNamePlans(aDBKey, model).Count > 0)
                {
                    model.LocalState = ErrorCode.SamePlanName;
                }
                updates.Add(model);
            }
            changed = updates.Count;
            return () =>
            {
                if (ifCopy)
                {
                    BPlan.Insert(aDBKey, updates);
                }
                else
                {
                    BPlan.Update(aDBKey, updates);
                }
            };
        }

        /// <summary>
        /// 附加创意和皇冠类物料的替换：字段、长度上限和校验同 MyPreSuffix；只有附加创意可以先复制
        /// </summary>
        private Action SubchainMaterialReplace(Func<string, string> replace, ComBoxValue4AdvancedEditor field, ref int changed)
        {
            string[] domains = BAccount.CurrentAccount.domains;
            bool ifCopy = IsCopy;
            bool name = field == ComBoxValue4AdvancedEditor.ExtraideaSubchainName;
            // 有替换的文字才整理：超长的按上限截断，超级皇冠还去掉多余空格
            Func<int, bool, Func<string, string>> fit = (max, space) => text =>
            {
                string value = replace(text);
                return value == text ? text : StringUtils.Substring(space ? MyTools.ReplaceSpace(value) : value, max);
            };
            Action<Dictionary<string, DataRow>> unbind = keys => _selectedUuidList.ForEach(uuid => keys.Remove(uuid));
            switch (_textReplaceSetting.MaterialType)
            {
                case AdvancedEditMaterialType.Extraidea:
                    // 子链地址只换有子链名称的
                    return RowsReplace(BExtraidea.GetExtraideaByIDs(aDBKey, _selectedUuidList), m => m.Tag, m => m.Groupuuid,
                        m => m.SubchainList.Count(sc => name
                            ? ReplaceColumn(fit(50, false), sc.Name, sc.NameBackup, v => sc.Name = v, () => sc.NameTag = ColumnState.Updated)
                            : !string.IsNullOrEmpty(sc.Name) && ReplaceColumn(fit(1024, false), sc.Url, sc.UrlBackup, v => sc.Url = v, () => sc.UrlTag = ColumnState.Updated)) > 0,
                        (m, tag) =>
                        {
                            m.LocalState = ExtraideaValue.Validate(m, domains);
                            m.Tag = tag;
                            if (ifCopy)
                            {
                                m.Tag = OnlineType.Added;
                                m.ExtraideaId = 0;
                                m.SubchainStatus = StatusAll.Qualified;
                                m.PicStatus = StatusAll.Qualified;
                                m.Extraideauuid = BExtraidea.NewUUID(aDBKey);
                                m.SubchainList.ForEach(sc => sc.Subchainuuid = MyTools.NewGuid());
                                m.PicList[0].Picuuid = MyTools.NewGuid();
                            }
                        },
                        list =>
                        {
                            if (ifCopy)
                            {
                                BExtraidea.Insert(aDBKey, list);
                                BExtraidea.DataValidation(aDBKey, list.Select(m => m.Groupuuid).Distinct().ToArray(), DeviceType.PC, DeviceType.Mobile);
                            }
                            else
                            {
                                BExtraidea.Update(aDBKey, list);
                                unbind(BExtraidea.bindingDataKey);
                            }
                        }, ref changed);
                case AdvancedEditMaterialType.PCCrownCommonKey:
                case AdvancedEditMaterialType.MobileCrownCommonKey:
                    // 第一项是 PC 的文字标题（8）或移动的页面名称（10），其余两项是其他子链的名称（PC 44、移动 8）和地址
                    bool pc = _textReplaceSetting.MaterialType == AdvancedEditMaterialType.PCCrownCommonKey;
                    bool title = field == ComBoxValue4AdvancedEditor.PCCrownCommonKey_RowName || field == ComBoxValue4AdvancedEditor.MobileCrownCommonKey_PageName;
                    Func<string, string> nameFit = fit(title ? (pc ? 8 : 10) : (pc ? 44 : 8), false);
                    return RowsReplace(pc ? BCrownCommonKey.GetExtraideaByIDs(aDBKey, _selectedUuidList) : BMobileCrownCommonKey.GetExtraideaByIDs(aDBKey, _selectedUuidList), m => m.Tag, m => m.Groupuuid,
                        m => m.SubchainList.Count(sc => (pc ? MCrownCommonKeySubchain.IsPCRowName(sc.Rank) : MCrownCommonKeySubchain.IsMbPageName(sc.Rank)) == title
                            && (field != ComBoxValue4AdvancedEditor.ExtraideaSubchainUrl
                                ? ReplaceColumn(nameFit, sc.Name, sc.NameBackup, v => sc.Name = v, () => sc.NameTag = ColumnState.Updated)
                                : !string.IsNullOrEmpty(sc.Name) && ReplaceColumn(fit(1024, false), sc.Url, sc.UrlBackup, v => sc.Url = v, () => sc.UrlTag = ColumnState.Updated))) > 0,
                        (m, tag) =>
                        {
                            m.LocalState = pc ? CrownCommonKeyValue.Validate(m, domains) : MobileCrownCommonKeyValue.Validate(m, domains);
                            m.Tag = tag;
                        },
                        list =>
                        {
                            if (pc)
                            {
                                BCrownCommonKey.Update(aDBKey, list);
                                unbind(BCrownCommonKey.bindingDataKey);
                            }
                            else
                            {
                                BMobileCrownCommonKey.Update(aDBKey, list);
                                unbind(BMobileCrownCommonKey.bindingDataKey);
                            }
                        }, ref changed);
                case AdvancedEditMaterialType.PCCrownList:
                case AdvancedEditMaterialType.MobileCrownList:
                    bool pcList = _textReplaceSetting.MaterialType == AdvancedEditMaterialType.PCCrownList;
                    return RowsReplace(BCrownList.GetExtraideaByIDs(aDBKey, _selectedUuidList), m => m.Tag, m => m.Groupuuid,
                        m => m.SubchainList.Count(sc => name
                            ? ReplaceColumn(fit(30, false), sc.Name, sc.NameBackup, v => sc.Name = v, () => sc.NameTag = ColumnState.Updated)
                            : !string.IsNullOrEmpty(sc.Name) && ReplaceColumn(fit(1024, false), sc.Url, sc.UrlBackup, v => sc.Url = v, () => sc.UrlTag = ColumnState.Updated)) > 0,
                        (m, tag) =>
                        {
                            m.LocalState = pcList ? PcCrownListValue.Validate(m, domains) : CrownListValue.Validate(m, domains);
                            m.Tag = tag;
                        },
                        list =>
                        {
                            BCrownList.Update(aDBKey, list);
                            unbind(BCrownList.bindingDataKey);
                        }, ref changed);
                case AdvancedEditMaterialType.PCSupercrownidea:
                    // 子链是 1~4 级（14），活动 5~6 级（60），备注 7 级起（14）
                    int low = field == ComBoxValue4AdvancedEditor.PCSupercrownidea_Subchain ? 1 : field == ComBoxValue4AdvancedEditor.PCSupercrownidea_Activity ? 5 : 7;
                    int high = field == ComBoxValue4AdvancedEditor.PCSupercrownidea_Subchain ? 4 : field == ComBoxValue4AdvancedEditor.PCSupercrownidea_Activity ? 6 : int.MaxValue;
                    Func<string, string> subFit = fit(field == ComBoxValue4AdvancedEditor.PCSupercrownidea_Activity ? 60 : 14, true);
                    return RowsReplace(BSuperCrownidea.GetExtraideaByIDs(aDBKey, _selectedUuidList), m => m.Tag, m => m.Groupuuid,
                        m => field == ComBoxValue4AdvancedEditor.PCSupercrownidea_Description
                            ? ReplaceColumn(fit(120, true), m.Description, m.DescriptionBackup, v => m.Description = v, () => m.DescriptionTag = ColumnState.Updated)
                            : m.SubchainList.Count(sc => (int)sc.Rank >= low && (int)sc.Rank <= high
                                && ReplaceColumn(subFit, sc.Name, sc.NameBackup, v => sc.Name = v, () => sc.NameTag = ColumnState.Updated)) > 0,
                        (m, tag) =>
                        {
                            m.LocalState = SuperCrownideaValue.ValidatePC(m, domains);
                            m.Tag = tag;
                        },
                        list =>
                        {
                            BSuperCrownidea.Update(aDBKey, list);
                            unbind(BSuperCrownidea.bindingDataKey);
                        }, ref changed);
                case AdvancedEditMaterialType.MobileSupercrownidea:
                    return RowsReplace(BMobileSuperCrownidea.GetExtraideaByIDs(aDBKey, _selectedUuidList), m => m.Tag, m => m.Groupuuid,
                        m =>
                        {
                            // 普通样式：活动内容 32、子链 12，不换活动子链；其他样式 30、8；活动子链 8
                            bool normal = m.Style == SuperCrownideaStyle.Normal;
                            if (field == ComBoxValue4AdvancedEditor.MobileSupercrownidea_Description)
                            {
                                return m.SubchainList.Count(sc => MSuperCrownideaSubchain.IsMbActivityDes(sc.Rank)
                                    && ReplaceColumn(fit(normal ? 32 : 30, true), sc.Name, sc.NameBackup, v => sc.Name = v, () => sc.NameTag = ColumnState.Updated)) > 0;
                            }
                            if (field == ComBoxValue4AdvancedEditor.MobileSupercrownidea_Subchain)
                            {
                                return m.SubchainList.Count(sc => MSuperCrownideaSubchain.IsMbSubchain(sc.Rank)
                                    && ReplaceColumn(fit(normal ? 12 : 8, true), sc.Name, sc.NameBackup, v => sc.Name = v, () => sc.NameTag = ColumnState.Updated)) > 0;
                            }
                            return !normal && m.SubchainList.Count(sc => MSuperCrownideaSubchain.IsMbActivitySubchain(sc.Rank)
                                && ReplaceColumn(fit(8, true), sc.Name, sc.NameBackup, v => sc.Name = v, () => sc.NameTag = ColumnState.Updated)) > 0;
                        },
                        (m, tag) =>
                        {
                            m.LocalState = MobileSuperCrownideaValue.Validate(m, domains);
                            m.Tag = tag;
                        },
                        list =>
                        {
                            BMobileSuperCrownidea.Update(aDBKey, list);
                            unbind(BMobileSuperCrownidea.bindingDataKey);
                        }, ref changed);
            }
            return null;
        }

        /// <summary>
        /// 替换未删除的行（edit 返回是否有文字被替换），改过的重新校验并标记：新增的仍为新增，否则为修改；
        /// 保存后刷新所属推广组节点
        /// </summary>
        private Action RowsReplace<T>(IList<T> models, Func<T, OnlineType> tag, Func<T, string> groupUuid, Func<T, bool> edit,
            Action<T, OnlineType> mark, Action<List<T>> save, ref int changed)
        {
            List<T> updates = new List<T>();
            foreach (T model in models)
            {
                if (tag(model) != OnlineType.Deleted && edit(model))
                {
                    mark(model, tag(model) == OnlineType.Added ? OnlineType.Added : OnlineType.Updated);
                    updates.Add(model);
                }
            }
            changed = updates.Count;
            return () =>
            {
                save(updates);
                MyApplication.C_Account.NodesGroupUpdate(aDBKey, BAccount.CurrentAccount.Accountuuid, updates.Select(groupUuid).Distinct().ToList());
            };
        }

        /// <summary>
        /// 替换一个文字：有变化时写回，与备份不同时标记该列已修改
        /// </summary>
        private static bool ReplaceColumn(Func<string, string> replace, string text, string backup, Action<string> set, Action updated)
        {
            string value = replace(text);
            if (value == text)
            {
                return false;
            }
            set(value);
            if (value != backup)
            {
                updated();
            }
            return true;
        }

        private void button_Cancel_Click(object sender, EventArgs e)
        {
            base.DialogResult = DialogResult.Cancel;
            MyTools.FormClose(this);
        }
    }
}
