using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;

using RENNOTIA.Common;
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
                    BIdea.Update(aDBKey, updates, null, true);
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
                group.RepeatTag = GroupValue.GetGroupRepeatTag(group.Groupuuid, group.GroupName);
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

        private void button_Cancel_Click(object sender, EventArgs e)
        {
            base.DialogResult = DialogResult.Cancel;
            MyTools.FormClose(this);
        }
    }
}
