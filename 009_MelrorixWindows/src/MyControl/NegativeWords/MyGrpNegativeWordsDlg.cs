/*
 * Edits the negative-word and exact-negative-word lists of one or more ad groups belonging to the
 * current account. On load it reads the selected groups and fills the two boxes with only the
 * words that every group has. On OK, IsNegativeWordValid checks the entries against each other,
 * against keywords already bought, against the parent plans' lists, for special characters, for a
 * 40-byte length limit and for a per-account count limit, and shows the first failure in the
 * warning box. Valid changes are merged into each group and saved through BGroup.Update. The merge
 * either replaces a group's whole list or swaps only its shared part. The shared sets captured at
 * load are the baseline for both change detection and that merge, so Load must run before OK is
 * handled.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Melrorix.MyControl;
using Melrorix.Present;
using RENNOTIA.Bll;
using RENNOTIA.Common;
using RENNOTIA.Log;
using Melrorix.Language;
using RENNOTIA.Model;
using Melrorix.MyControl.MyControl;
using Melrorix.Windows.MyClass;
using System.Linq;
using System.Text;
using Melrorix.Windows;

namespace Melrorix.Windows.MyControl.NegativeWords
{
    /// <summary>
    /// Callers construct it with group uuids, show it, and read DialogResult. The NegativeWords and
    /// ExactNegativeWords properties are set only when validation passes.
    /// </summary>
    public class MyGrpNegativeWordsDlg : MyDialogForm
    {
        /// <summary>
        /// Database key for the current account, built in the constructor. Every data call in this
        /// dialog passes it.
        /// </summary>
        DBKey key;
        /// <summary>
        /// Fallback of 50. The constructor replaces it with the account's configured limit before
        /// any label shows it.
        /// </summary>
        int NEGATIVEWORDS_COUNT = 50;
        /// <summary>
        /// Set only after BGroup.Update runs in btAddOk_Click. FormClosed turns it into
        /// DialogResult.
        /// </summary>
        bool isSuccess = false;

        private System.ComponentModel.IContainer components = null;
        private Panel pPageAdd;
        private MyButton button_cancel;
        private PictureBox pb_ShowTips;
        private MyButton btAddOk;
        private MyCheckBox cb_ReplaceAll;
        private Label label13;
        public MyBaseTextBox textBox_exactNegativeWords;
        private Label label_exactNegativeWords_top;
        private Label label_NegativeWords_top;
        public MyBaseTextBox textBox_negativeWords;
        private TextBox tbWarning;
        private Label lbAddNotificaction1;
        private Label lbAddNotificaction2;

        /// <summary>
        /// Words common to every selected group when the dialog loaded, compared without regard to
        /// case. Change detection and GetUpdatedNegs treat this as the "before" state of the text
        /// box.
        /// </summary>
        private HashSet<string> _shareNegative = new HashSet<string>();
        private HashSet<string> _shareExactNegative = new HashSet<string>();

        /// <summary>
        /// 已经选择的推广组所拥有的精确否词
        /// </summary>
        public string[] ExactNegativeWords { get; set; }
        /// <summary>
        /// 已经选择的推广组所拥有的否词
        /// </summary>
        public string[] NegativeWords { get; set; }


        /// <summary>
        /// 需要编辑的推广组
        /// </summary>
        public List<MGroup> CurrentGroups { get; set; }

        /// <summary>
        /// Uuids of the groups being edited. Load, validation and saving each re-query groups by
        /// this list.
        /// </summary>
        List<string> uuids = new List<string>();

        /// <summary>
        /// One shared tooltip instance, so MouseLeave can hide the same tip that MouseEnter showed.
        /// </summary>
        readonly ToolTip _tips = new ToolTip();

        public MyGrpNegativeWordsDlg(List<string> uuids)
        {
            // Stored before InitializeComponent, although only the Load handler and later handlers
            // read it.
            this.uuids = uuids;

            InitializeComponent();
            // Must follow InitializeComponent, because LanguageUpdate and the string.Format below
            // write into controls the designer code creates.
            this.key = new DBKey() { Type = DBType.Account, Key = RENNOTIA.Bll.BAccount.CurrentAccount.AccountID.ToString() };
            // Loaded before LanguageUpdate so the "0/max" counters show the real limit instead of
            // the default 50.
            this.NEGATIVEWORDS_COUNT = UpdateConfig.GetLimitCount(this.key, RENNOTIA.Bll.BAccount.CurrentAccount.StarLevel, LimitType.MaxNegativewordsOfGroup);
            LanguageUpdate();
            // The designer text of this label holds a {0} placeholder. Formatting it a second time
            // would find no placeholder, so this runs only once.
            this.lbAddNotificaction1.Text = string.Format(this.lbAddNotificaction1.Text, this.NEGATIVEWORDS_COUNT);
        }

        void LanguageUpdate()
        {
            base.HeaderText = AppLanguage.ShowKeywords_Head;
            // Replaces the designer's "0/0" counter. The TextChanged handler keeps it current
            // afterwards.
            this.label_NegativeWords_top.Text = AppLanguage.ShowKeywords_Label_NegativeWords_top + "0/" + NEGATIVEWORDS_COUNT;
            this.label_exactNegativeWords_top.Text = AppLanguage.ShowKeywords_Label_exactNegativeWords_top + "0/" + NEGATIVEWORDS_COUNT;
            btAddOk.Text = AppLanguage.System_Button_Ok;
            button_cancel.Text = AppLanguage.System_Button_Close;
        }

        private void button_cancel_Click(object sender, EventArgs e)
        {
            MyTools.FormClose(this);
        }

        /// <summary>
        /// 格式化输入的建议
        /// </summary>
        /// <returns>返回去除空行和重复后的关键词</returns>
        string[] GetWords(string[] lines)
        {
            HashSet<string> words = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            string word = string.Empty;
            foreach (string line in lines)
            {
                word = line.Trim();
                if (!string.IsNullOrEmpty(word))
                {
                    words.Add(MyTools.ReplaceSpace(word));
                }
            }

            return words.ToArray();
        }


        private void DissetNegwords(List<MKeyWord> negkeywords)
        {
            // A null or empty list ends here with no database write.
            if (negkeywords == null || negkeywords.Count < 1)
                return;

            foreach (var item in negkeywords)
            {
                // Each keyword is marked Sucess in memory before the batch is written back through
                // BKeyWord.Update.
                item.LocalState = MelrorixEnum.ErrorCode.Sucess;
            }


            BKeyWord.Update(key, negkeywords, null, true);
        }
        
        /// <summary>
        /// Merges one group's own list with an edit of the shared part. It starts from the group's
        /// words, removes the words shared at load, adds the box's new words, and drops the empty
        /// string. For example, group {a,b,x}, shared-before {a,b} and box {b,c} give {x,b,c}.
        /// Words that only this group had are kept.
        /// </summary>
        private string[] GetUpdatedNegs(HashSet<string> sharedBfUpdates, string[] sharedAfUpdates,
            string[] neg)
        {
            HashSet<string> sAfUpdate = sharedAfUpdates != null ? new HashSet<string>(sharedAfUpdates, StringComparer.OrdinalIgnoreCase) : new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            HashSet<string> negs = neg != null ? new HashSet<string>(neg, StringComparer.OrdinalIgnoreCase) : new HashSet<string>(StringComparer.OrdinalIgnoreCase);

            // Case is ignored here because negs was built with OrdinalIgnoreCase. ExceptWith needs
            // sharedBfUpdates to be non-null, which the initialized fields guarantee.
            negs.ExceptWith(sharedBfUpdates);
            negs.UnionWith(sAfUpdate);
            negs.Remove(string.Empty);

            if (negs.Count > 0)
                return negs.ToArray();

            // An empty result becomes a one-element array holding an empty string, not a
            // zero-length array.
            return new string[] { "" };
        }

        private void MyNegativeWordsDlg_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Closing by any route, including the header close box, yields Cancel unless a save
            // completed.
            this.DialogResult = isSuccess ? DialogResult.OK : DialogResult.Cancel;
        }

        /// <summary>
        /// True when any exact-box line equals a broad-box line after lowercasing. Lines are split
        /// on CRLF and are not trimmed.
        /// </summary>
        private bool ValidateRContainsLWords()
        {
            var words = textBox_negativeWords.Text.ToLower().Split(new[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
            var exacts = textBox_exactNegativeWords.Text.ToLower().Split(new[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);

            List<string> leftW = new List<string>(words);
            List<string> rightW = new List<string>(exacts);

            return rightW.FindAll((string a) => { return leftW.Contains(a); }).Count > 0;
        }

        /// <summary>
        /// Performs the same test from the broad box's side. Since equality is symmetric, it
        /// returns the same answer as ValidateRContainsLWords.
        /// </summary>
        private bool ValidateLContainsRWords()
        {
            var words = textBox_negativeWords.Text.ToLower().Split(new[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
            var exacts = textBox_exactNegativeWords.Text.ToLower().Split(new[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);

            List<string> leftW = new List<string>(words);
            List<string> rightW = new List<string>(exacts);

            return leftW.FindAll((string a) => { return rightW.Contains(a); }).Count > 0;
        }

        /// <summary>
        /// Returns the caret's current line from the box whose Name matches, trimmed and passed
        /// through ReplaceSpace. It returns an empty string for any other name, or when the caret
        /// line is past the end of Lines.
        /// </summary>
        private string GetLine(string name)
        {
            int firstIndex;
            string l = "";
            int curLine;
            if (name == textBox_negativeWords.Name)
            {
                firstIndex = textBox_negativeWords.GetFirstCharIndexOfCurrentLine();
                curLine = textBox_negativeWords.GetLineFromCharIndex(firstIndex);
                if (textBox_negativeWords.Lines.Length > curLine)
                {
                    l = textBox_negativeWords.Lines[curLine];
                }
            }
            else if (name == textBox_exactNegativeWords.Name)
            {
                firstIndex = textBox_exactNegativeWords.GetFirstCharIndexOfCurrentLine();
                curLine = textBox_exactNegativeWords.GetLineFromCharIndex(firstIndex);
                if (textBox_exactNegativeWords.Lines.Length > curLine)
                {
                    l = textBox_exactNegativeWords.Lines[curLine];
                }
            }
            return MyTools.ReplaceSpace(l.Trim());
        }

        /// <summary>
        /// Gathers the plan uuids of CurrentGroups and reports whether
        /// BKeyWord.GetPlansKeywordsCounts finds the word under those plans. It is false whenever
        /// CurrentGroups is null or empty, as it is before Load runs.
        /// </summary>
        private bool KeyWordsContain(string word)
        {
            bool result = false;
            if (this.CurrentGroups != null && this.CurrentGroups.Count > 0)
            {
                List<string> planuuids = new List<string>();
                foreach (MGroup item in this.CurrentGroups)
                {
                    planuuids.Add(item.Planuuid);
                }
                int count = RENNOTIA.Bll.BKeyWord.GetPlansKeywordsCounts(this.key, word, planuuids);
                if (count > 0)
                {
                    result = true;
                }
            }
            return result;
        }

        /// <summary>
        /// One handler serves both boxes and tells them apart by Name. It counts every non-empty
        /// line, including lines that hold only spaces. With a limit of 50, 51 lines turn the
        /// counter red.
        /// </summary>
        private void textBox_negativeWords_TextChanged(object sender, EventArgs e)
        {
            var targetTextbox = sender as Melrorix.MyControl.MyBaseTextBox;

            if (targetTextbox != null)
            {
                int validCount = 0;
                foreach (string l in targetTextbox.Lines)
                {
                    if (!string.IsNullOrEmpty(l))
                    {
                        validCount++;
                    }
                }


                if (targetTextbox.Name == this.textBox_negativeWords.Name)
                {
                    label_NegativeWords_top.Text = AppLanguage.ShowKeywords_Label_NegativeWords_top + validCount + "/" + this.NEGATIVEWORDS_COUNT;
                    this.label_NegativeWords_top.ForeColor = validCount > this.NEGATIVEWORDS_COUNT ? Color.Red : Color.Black;
                }
                else if (targetTextbox.Name == this.textBox_exactNegativeWords.Name)
                {
                    label_exactNegativeWords_top.Text = AppLanguage.ShowKeywords_Label_exactNegativeWords_top + validCount + "/" + this.NEGATIVEWORDS_COUNT;
                    this.label_exactNegativeWords_top.ForeColor = validCount > this.NEGATIVEWORDS_COUNT ? Color.Red : Color.Black;
                }
            }
        }

        private void textBox_negativeWords_KeyDown(object sender, KeyEventArgs e)
        {
            // Ctrl+A is handled here by selecting the whole text of the sender, when the sender is
            // a TextBox.
            if (e.Control && e.KeyCode == Keys.A)
            {
                TextBox txt = sender as TextBox;
                if (txt != null)
                {
                    txt.SelectAll();
                }
            }
        }

        private void pb_ShowTips_MouseEnter(object sender, EventArgs e)
        {
            // The tip says the boxes hold only the part shared by the selected groups, that edits
            // leave the rest alone, and that "replace all data" overwrites every group's full
            // lists.
            string tipsContent = "输入框为所选推广组否词和精确否词的公共部分，\r\n修改不会影响非公共部分；" +
                "\r\n如果需要覆盖所选推广组内全部否词和精确否词，\r\n请选择“全部替换所有数据”。";
            // The offset is relative to this form, so the tip appears just right of and above the
            // icon.
            _tips.Show(tipsContent, this, new Point(pb_ShowTips.Location.X + 7, pb_ShowTips.Location.Y - 3));
        }
        private void pb_ShowTips_MouseLeave(object sender, EventArgs e)
        {
            _tips.Hide(this);
            MyLog.Windows.Print.Info("enter leave");
        }

        /// <summary>
        /// Loads the kwuuid and cpc columns of every keyword whose grpuuid is among the given
        /// groups. It returns true on the first keyword whose Cpc exactly matches an entered word,
        /// with case counting. groupsToUpdate must not be null.
        /// </summary>
        private bool NegativeWordsCheck(List<MGroup> groupsToUpdate, String[] negativeWords, String[] exactNegativeWords)
        {
            List<string> grpUuids = new List<string>();
            groupsToUpdate.ForEach(x => grpUuids.Add(x.Groupuuid));

            SqlWhere where = new SqlWhere();
            where.Connection = ConnectionSign.OrNext;
            where.ColumnName = EKeyWord.grpuuid.ToString();
            where.Search = SearchSign.In;
            where.Value = grpUuids.ToArray();

            List<MKeyWord> kws = BKeyWord.GetList(this.key, new List<SqlWhere> { where }, null, null, null, 
                EKeyWord.kwuuid,
                EKeyWord.cpc);

            HashSet<String> negativeWordsSet = new HashSet<string>();
            HashSet<String> exactNegativeWordsSet = new HashSet<string>();
            if (negativeWords != null)
            {
                // This set uses the default comparer, so "Shoe" and "shoe" do not match here,
                // unlike the case-insensitive sets elsewhere.
                negativeWordsSet = new HashSet<string>(negativeWords);
            }
            if (exactNegativeWords != null)
            {
                exactNegativeWordsSet = new HashSet<string>(exactNegativeWords);
            }
            if (kws != null && kws.Count > 0)
            {
                foreach (var item in kws)
                {
                    if (negativeWords != null && negativeWordsSet.Contains(item.Cpc))
                    {
                        return true;
                    }
                    if (exactNegativeWords != null && exactNegativeWordsSet.Contains(item.Cpc))
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Runs its checks in a fixed order and stops at the first failure. Each stage resets
        /// sbWarning, so the warning box shows only the failing stage's message, which
        /// btAddOk_Click then displays.
        /// </summary>
        private bool IsNegativeWordValid()
        {

            String[] negativeWordsInput = textBox_negativeWords.Text.Split(new String[]{"\r\n"},StringSplitOptions.RemoveEmptyEntries);
            // Both arrays come from the raw text, so duplicate lines are still present; the count
            // check below sees them.
            Common.TirmStringArray(negativeWordsInput);
            String[] exactNegativeWordsInput = textBox_exactNegativeWords.Text.Split(new String[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
            Common.TirmStringArray(exactNegativeWordsInput);


            // If neither box differs from the shared baseline, every check is skipped and the
            // input passes. That holds even when "replace all" is ticked.
            Boolean negativeOrExactIsChanged = (!MyTools.NegsArrayCompare(_shareNegative.ToArray(),negativeWordsInput)
                                            || !MyTools.NegsArrayCompare(_shareExactNegative.ToArray(), exactNegativeWordsInput));
            if (!negativeOrExactIsChanged)
                return true;

            //否定关键词和精确否定关键词重复
            sbWarning = new StringBuilder();
            // Intersect uses the default comparer here, so only words repeated with the same case
            // are reported.
            List<String> repeatedWords = negativeWordsInput.Intersect(exactNegativeWordsInput).ToList<String>();
            if (repeatedWords != null && repeatedWords.Count > 0)
            {
                sbWarning.AppendLine("您填写的否定关键词与精确否定关键词有重复，请修改:");
                sbWarning.AppendLine(String.Join(Environment.NewLine, repeatedWords.ToArray()));
                return false;
            }


            //输入的否定关键词与推广组内已购买的关键词重复
            sbWarning = new StringBuilder();
            String[] allNegs = negativeWordsInput.Union(exactNegativeWordsInput).ToArray<String>();
            // Passes both lists together, because a bought keyword may not appear in either one.
            List<String> negWordsAlsoInGroup = RENNOTIA.Bll.BKeyWord.GetGroupKeywordsSamedWithNegativeWords(this.key, allNegs, this.uuids);
            if (negWordsAlsoInGroup != null && negWordsAlsoInGroup.Count > 0)
            {
                sbWarning.AppendLine("以下关键词已购买，不能同时设置为否定/精确否定关键词，请修改：");
                sbWarning.AppendLine(String.Join(Environment.NewLine, negWordsAlsoInGroup.ToArray()));
                return false;
            }

            sbWarning = new StringBuilder();
            List<String> planNegativeAlsoInGroupNegative = new List<String>();
            List<String> planExactNegativeAlsoInGroupNegative = new List<String>();
            // Each group is compared with the lists of its own parent plan. A hit in any group
            // fails the whole input, and the message names every duplicate found.
            List<MGroup> groups = RENNOTIA.Bll.BGroup.GetGroupByUuids(this.key, this.uuids);
            if (groups.Count > 0)
            {
                List<MPlan> plans = BPlan.GetPlanByUuids(this.key, groups.Select(r => r.Planuuid).ToList());
                if (plans!=null && plans.Count>0)
                {
                    // Indexes the fetched plans by uuid so each group's plan is found directly
                    // inside the loop below.
                    Dictionary<String, MPlan> plansMatch = plans.ToDictionary(r => r.Planuuid, r => r);

                    planNegativeAlsoInGroupNegative.Clear();
                    planExactNegativeAlsoInGroupNegative.Clear();
                    foreach (MGroup group in groups)
                    {
                        // The final argument true is passed to MyTools.GetArrayIntersect for both
                        // the broad and the exact comparison.
                        String[] intersectInBothNegative = MyTools.GetArrayIntersect(negativeWordsInput, plansMatch[group.Planuuid].NegativeWords, true);
                        if (intersectInBothNegative.Length > 0)
                        {
                            planNegativeAlsoInGroupNegative.AddRange(intersectInBothNegative);
                        }
                        String[] intersectInBothExactNegative = MyTools.GetArrayIntersect(exactNegativeWordsInput, plansMatch[group.Planuuid].ExactNegativeWords, true);
                        if (intersectInBothExactNegative.Length > 0)
                        {
                            planExactNegativeAlsoInGroupNegative.AddRange(intersectInBothExactNegative);
                        }
                    }

                    if (planNegativeAlsoInGroupNegative.Count > 0 || planExactNegativeAlsoInGroupNegative.Count > 0)
                    {
                        if (planNegativeAlsoInGroupNegative.Count > 0)
                        {
                            sbWarning.AppendLine("您填写的推广组否定关键词和该计划否定关键词重复，无需重复添加，请修改：");
                            sbWarning.AppendLine(String.Join(Environment.NewLine, planNegativeAlsoInGroupNegative.ToArray()));
                        }
                        if (planExactNegativeAlsoInGroupNegative.Count > 0)
                        {
                            sbWarning.AppendLine("您填写的推广组精确否定关键词和该计划精确否定关键词重复，无需重复添加，请修改：");
                            sbWarning.AppendLine(String.Join(Environment.NewLine, planExactNegativeAlsoInGroupNegative.ToArray()));
                        }
                        return false;
                    }

                }
            }

            sbWarning = new StringBuilder();
            Boolean valid = true;
            List<String> hasSpecialCharKeyword = new List<string>();
            // Every offending broad word is collected before failing, so the message lists all of
            // them. The header naming the matched characters is inserted in front afterwards.
            foreach (String n in negativeWordsInput)
            {
                if (ModelService.KeywordValue.ValidateCpcHasSpecialChar(n.Trim()))
                {
                    hasSpecialCharKeyword.AddRange(ModelService.KeywordValue.GetSpecialCharMatches(n));
                    sbWarning.AppendLine(n);
                    valid = false;
                }
            }
            if (!valid)
            {
                sbWarning.Insert(0, "以下否定关键词含有特殊字符" + String.Join(",", hasSpecialCharKeyword.ToArray()) + ":" + Environment.NewLine);
                return false;
            }
            valid = true;
            hasSpecialCharKeyword = new List<string>();
            // Runs only when every broad word passed, so at most one of the two special-character
            // messages is shown.
            foreach (String n in exactNegativeWordsInput)
            {
                if (ModelService.KeywordValue.ValidateCpcHasSpecialChar(n.Trim()))
                {
                    hasSpecialCharKeyword.AddRange(ModelService.KeywordValue.GetSpecialCharMatches(n));
                    sbWarning.AppendLine(n);
                    valid = false;
                }
            }
            if (!valid)
            {
                sbWarning.Insert(0, "以下精确否定关键词含有特殊字符" + String.Join(",", hasSpecialCharKeyword.ToArray()) + ":" + Environment.NewLine);
                return false;
            }

            sbWarning = new StringBuilder();
            // negativeOrExactIsChanged is already true at this point, because the early return
            // above handles the unchanged case, so this block always runs.
            Boolean hasChange = negativeOrExactIsChanged || this.cb_ReplaceAll.Checked;
            if (hasChange)
            {
                List<String> overSize = new List<string>();
                List<String> oversizeExact = new List<string>();
                if (negativeWordsInput != null && negativeWordsInput.Length > 0)
                {
                    foreach (String input in negativeWordsInput)
                    {
                        // Length is measured in bytes of the system ANSI code page, matching the
                        // 40-byte limit stated on the notice label. For example, where that code
                        // page stores a Chinese character in two bytes, 21 such characters give 42
                        // bytes and fail.
                        Byte[] dataBytes = System.Text.Encoding.Default.GetBytes(input);
                        if (dataBytes.Length > 40)
                        {
                            overSize.Add(input);
                        }
                    }
                }

                if (exactNegativeWordsInput != null && exactNegativeWordsInput.Length > 0)
                {
                    foreach (String input in exactNegativeWordsInput)
                    {
                        Byte[] dataBytes = System.Text.Encoding.Default.GetBytes(input);
                        if (dataBytes.Length > 40)
                        {
                            oversizeExact.Add(input);
                        }                        
                    }
                }

                if (overSize.Count > 0)
                {
                    sbWarning.AppendLine("以下否定关键词超长：");
                    sbWarning.AppendLine(String.Join(Environment.NewLine, overSize.ToArray()));
                    return false;
                }
                if (oversizeExact.Count > 0)
                {
                    sbWarning.AppendLine("以下精确否定关键词超长：");
                    sbWarning.AppendLine(String.Join(Environment.NewLine, oversizeExact.ToArray()));
                    return false;
                }

            }

                sbWarning = new StringBuilder();
                // The limit is fetched again rather than read from NEGATIVEWORDS_COUNT. The count
                // is taken before de-duplication, so 51 lines including duplicates fail with a
                // limit of 50.
                Int32 maxCount = UpdateConfig.GetLimitCount(this.key, BAccount.CurrentAccount.StarLevel,LimitType.MaxNegativewordsOfGroup);
                if (negativeWordsInput != null && negativeWordsInput.Length > maxCount)
                {
                    sbWarning.AppendLine(String.Format(AppErrors.My_NegativeWords_ExceedMaxLength, String.Empty,maxCount));
                    return false;
                }
                if (exactNegativeWordsInput != null && exactNegativeWordsInput.Length > maxCount)
                {
                    sbWarning.AppendLine(String.Format(AppErrors.My_NegativeWords_ExceedMaxLength,"精确", maxCount));
                    return false;
                }

                return true;
        }

        /// <summary>
        /// Holds the message of the last failed check in IsNegativeWordValid. btAddOk_Click reads
        /// it only after a false result.
        /// </summary>
        StringBuilder sbWarning = new StringBuilder();
        private void btAddOk_Click(object sender, EventArgs e)
        {
            // On failure the dialog stays open with the reason shown, and nothing is saved.
            if (!IsNegativeWordValid())
            {
                tbWarning.Text = sbWarning.ToString();
                return;
            }

            // The stored lists are de-duplicated by GetWords, so they can be shorter than the raw
            // lines that were validated.
            this.NegativeWords = GetWords(textBox_negativeWords.Lines);
            this.ExactNegativeWords = GetWords(textBox_exactNegativeWords.Lines);

            bool isChangeNegative = !MyTools.NegsArrayCompare(_shareNegative.ToArray(), this.NegativeWords);
            bool isChangeExactNegative = !MyTools.NegsArrayCompare(_shareExactNegative.ToArray(), this.ExactNegativeWords);
            if (isChangeNegative || isChangeExactNegative || this.cb_ReplaceAll.Checked)
            {
                List<MGroup> groupsToUpdate = BGroup.GetGroupByUuids(this.key, this.uuids);
                // With a single group the shared set is the group's whole list, so the box
                // replaces it directly. With several groups, and without "replace all", only the
                // shared part of each group is swapped.
                Boolean needKeepOriginNegative = this.uuids.Count > 1 && !this.cb_ReplaceAll.Checked;
                foreach (MGroup group in groupsToUpdate)
                {
                    // Fetched before the group's lists are changed, using the newly entered words.
                    // The result is handed to DissetNegwords once this group is done.
                    List<MKeyWord> negKws = BKeyWord.GetNegKeywordsAllByGroup(key, this.NegativeWords, this.ExactNegativeWords, group.Groupuuid);
                    if (isChangeNegative || cb_ReplaceAll.Checked)
                    {
                        String[] newNegatives = needKeepOriginNegative ? GetUpdatedNegs(_shareNegative, NegativeWords, group.NegativeWords) : NegativeWords;
                        if (!MyTools.ArrayCompare(group.NegativeWords,newNegatives))
                        {
                            // The backup is taken only while the tag is still Original. A second
                            // edit before saving therefore keeps the first original values rather
                            // than the intermediate ones.
                            if (group.NegativeWordsTag == MelrorixEnum.ColumnState.Original)
                            {
                                group.NegativeWordsBackup = group.NegativeWords;
                            }
                            group.NegativeWords = newNegatives;
                            group.NegativeWordsTag = MelrorixEnum.ColumnState.Modify;
                        }
                    }
                    if (isChangeExactNegative || cb_ReplaceAll.Checked)
                    {
                        String[] newExactNegatives = needKeepOriginNegative ? GetUpdatedNegs(_shareExactNegative, ExactNegativeWords, group.ExactNegativeWords) : ExactNegativeWords;
                        if (!MyTools.ArrayCompare(group.ExactNegativeWords, newExactNegatives))
                        {
                            if (group.ExactNegativeWordsTag == MelrorixEnum.ColumnState.Original)
                            {
                                group.ExactNegativeWordsBackup = group.ExactNegativeWords;
                            }
                            group.ExactNegativeWords = newExactNegatives;
                            group.ExactNegativeWordsTag = MelrorixEnum.ColumnState.Modify;
                        }
                    }
                    // Runs for every group, even when only one of the two lists changed.
                    DissetNegwords(negKws);

                    ModelService.GroupValue.GetTag(group);
                }
                // All groups are written in one call after the loop. isSuccess is set only after
                // that call.
                BGroup.Update(this.key, groupsToUpdate, null);
                isSuccess = true;
            }
            // Also reached when nothing changed; isSuccess then stays false and the caller sees
            // Cancel.
            MyTools.FormClose(this);
        }

        private void MyGrpNegativeWordsDlg_Load(object sender, EventArgs e)
        {
            // groups[0] is read unconditionally, so the uuids must resolve to at least one group.
            List<MGroup> groups = BGroup.GetGroupByUuids(key, uuids);
            this.CurrentGroups = groups;
            if (groups[0].ExactNegativeWords != null && groups[0].ExactNegativeWords.Length > 0)
            {
                _shareExactNegative = new HashSet<string>(groups[0].ExactNegativeWords, StringComparer.OrdinalIgnoreCase);
            }
            if (groups[0].NegativeWords != null && groups[0].NegativeWords.Length > 0)
            {
                _shareNegative = new HashSet<string>(groups[0].NegativeWords, StringComparer.OrdinalIgnoreCase);
            }
            // Intersecting group by group leaves only the common words. For example, {a,b,c} and
            // {b,c,d} give {b,c}. A group whose list is null empties the set, and once the set is
            // empty the loop stops early.
            if (uuids.Count > 1)
            {
                for (Int32 i = 1; i < groups.Count; i++)
                {
                    if (_shareExactNegative.Count == 0)
                    {
                        break;
                    }
                    if (groups[i].ExactNegativeWords != null)
                    {
                        // IntersectWith uses the set's own case-insensitive comparer, which was
                        // set when the set was seeded from groups[0].
                        _shareExactNegative.IntersectWith(groups[i].ExactNegativeWords);
                    }
                    else
                    {
                        _shareExactNegative = new HashSet<String>();
                        break;
                    }
                }

                for (Int32 i = 1; i < groups.Count; i++)
                {
                    if (_shareNegative.Count == 0)
                    {
                        break;
                    }
                    if (groups[i].NegativeWords != null)
                    {
                        _shareNegative.IntersectWith(groups[i].NegativeWords);
                    }
                    else
                    {
                        _shareNegative = new HashSet<String>();
                        break;
                    }
                }

            }

            // Overwrites the designer's placeholder text. Setting Text raises TextChanged, which
            // refreshes both counters.
            this.textBox_exactNegativeWords.Text = String.Join("\r\n",_shareExactNegative.ToArray());
            this.textBox_negativeWords.Text = String.Join("\r\n", _shareNegative.ToArray());
        }

        /// <summary>
        /// Disposes the designer container, which holds cb_ReplaceAll, then lets the base form
        /// dispose its own resources.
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
        /// Designer-generated layout. The label texts set here, such as the "0/0" counters and the
        /// {0} placeholder, are rewritten by the constructor, and both boxes share the TextChanged
        /// and KeyDown handlers.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.pPageAdd = new Panel();
            this.lbAddNotificaction2 = new Label();
            this.lbAddNotificaction1 = new Label();
            this.tbWarning = new TextBox();
            this.button_cancel = new MyButton();
            this.pb_ShowTips = new PictureBox();
            this.btAddOk = new MyButton();
            this.cb_ReplaceAll = new MyCheckBox(this.components);
            this.label13 = new Label();
            this.textBox_exactNegativeWords = new MyBaseTextBox();
            this.label_exactNegativeWords_top = new Label();
            this.label_NegativeWords_top = new Label();
            this.textBox_negativeWords = new MyBaseTextBox();
            this.pPageAdd.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pb_ShowTips)).BeginInit();
            this.SuspendLayout();
            // 
            // dialogHeader1
            // 
            this.dialogHeader1.CloseBox = true;
            this.dialogHeader1.Size = new Size(600, 34);
            this.dialogHeader1.Title = "否定关键词设定";
            // 
            // pPageAdd
            // 
            this.pPageAdd.Controls.Add(this.lbAddNotificaction2);
            this.pPageAdd.Controls.Add(this.lbAddNotificaction1);
            this.pPageAdd.Controls.Add(this.tbWarning);
            this.pPageAdd.Controls.Add(this.button_cancel);
            this.pPageAdd.Controls.Add(this.pb_ShowTips);
            this.pPageAdd.Controls.Add(this.btAddOk);
            this.pPageAdd.Controls.Add(this.cb_ReplaceAll);
            this.pPageAdd.Controls.Add(this.label13);
            this.pPageAdd.Controls.Add(this.textBox_exactNegativeWords);
            this.pPageAdd.Controls.Add(this.label_exactNegativeWords_top);
            this.pPageAdd.Controls.Add(this.label_NegativeWords_top);
            this.pPageAdd.Controls.Add(this.textBox_negativeWords);
            this.pPageAdd.Location = new Point(3, 34);
            this.pPageAdd.Margin = new Padding(0);
            this.pPageAdd.Name = "pPageAdd";
            this.pPageAdd.Size = new Size(595, 563);
            this.pPageAdd.TabIndex = 3;
            // 
            // lbAddNotificaction2
            // 
            this.lbAddNotificaction2.AutoSize = true;
            this.lbAddNotificaction2.ForeColor = Color.Red;
            this.lbAddNotificaction2.Location = new Point(20, 32);
            this.lbAddNotificaction2.Name = "lbAddNotificaction2";
            this.lbAddNotificaction2.Size = new Size(533, 12);
            this.lbAddNotificaction2.TabIndex = 41;
            this.lbAddNotificaction2.Text = "当填写的计划否词和该计划下的推广组否词重复时，添加后会自动删除该计划下重复的推广组否词。";
            // 
            // lbAddNotificaction1
            // 
            this.lbAddNotificaction1.AutoSize = true;
            this.lbAddNotificaction1.ForeColor = Color.FromArgb(153, 153, 153);
            this.lbAddNotificaction1.Location = new Point(20, 10);
            this.lbAddNotificaction1.Name = "lbAddNotificaction1";
            this.lbAddNotificaction1.Size = new Size(575, 12);
            this.lbAddNotificaction1.TabIndex = 40;
            this.lbAddNotificaction1.Text = "否词、精确否词，只对设置了广泛匹配、短语匹配的关键词生效！一行一词，每个词限40字节，最多{0}个。";
            // 
            // tbWarning
            // 
            this.tbWarning.BackColor = Color.FromArgb(255, 204, 204);
            this.tbWarning.BorderStyle = BorderStyle.None;
            this.tbWarning.ForeColor = SystemColors.ControlText;
            this.tbWarning.Location = new Point(22, 400);
            this.tbWarning.MaxLength = 0;
            this.tbWarning.Multiline = true;
            this.tbWarning.Name = "tbWarning";
            this.tbWarning.ReadOnly = true;
            this.tbWarning.ScrollBars = ScrollBars.Vertical;
            this.tbWarning.Size = new Size(550, 110);
            this.tbWarning.TabIndex = 39;
            // 
            // button_cancel
            // 
            this.button_cancel.BackGroundColor = Color.FromArgb(210, 228, 238);
            this.button_cancel.BorderColor = Color.FromArgb(172, 200, 221);
            this.button_cancel.Cursor = Cursors.Hand;
            this.button_cancel.Location = new Point(300, 525);
            this.button_cancel.MouseOverColor = Color.FromArgb(156, 211, 250);
            this.button_cancel.Name = "button_cancel";
            this.button_cancel.Size = new Size(75, 23);
            this.button_cancel.State = MyButtonState.Normal;
            this.button_cancel.TabIndex = 31;
            this.button_cancel.Text = "关 闭";
            this.button_cancel.UseVisualStyleBackColor = true;
            this.button_cancel.Click += new EventHandler(this.button_cancel_Click);
            // 
            // pb_ShowTips
            // 
            this.pb_ShowTips.Image = global::Melrorix.Windows.Properties.Resources.AuditFailed;
            this.pb_ShowTips.Location = new Point(141, 375);
            this.pb_ShowTips.Name = "pb_ShowTips";
            this.pb_ShowTips.Size = new Size(18, 18);
            this.pb_ShowTips.TabIndex = 35;
            this.pb_ShowTips.TabStop = false;
            this.pb_ShowTips.MouseEnter += new EventHandler(this.pb_ShowTips_MouseEnter);
            this.pb_ShowTips.MouseLeave += new EventHandler(this.pb_ShowTips_MouseLeave);
            // 
            // btAddOk
            // 
            this.btAddOk.BackGroundColor = Color.FromArgb(210, 228, 238);
            this.btAddOk.BorderColor = Color.FromArgb(172, 200, 221);
            this.btAddOk.Cursor = Cursors.Hand;
            this.btAddOk.Location = new Point(198, 525);
            this.btAddOk.MouseOverColor = Color.FromArgb(156, 211, 250);
            this.btAddOk.Name = "btAddOk";
            this.btAddOk.Size = new Size(72, 23);
            this.btAddOk.State = MyButtonState.Normal;
            this.btAddOk.TabIndex = 30;
            this.btAddOk.Text = "确 定 ";
            this.btAddOk.UseVisualStyleBackColor = true;
            this.btAddOk.Click += new EventHandler(this.btAddOk_Click);
            // 
            // cb_ReplaceAll
            // 
            this.cb_ReplaceAll.AChilds = null;
            this.cb_ReplaceAll.AParent = null;
            this.cb_ReplaceAll.AutoSize = true;
            this.cb_ReplaceAll.Location = new Point(20, 375);
            this.cb_ReplaceAll.Name = "cb_ReplaceAll";
            this.cb_ReplaceAll.Size = new Size(120, 16);
            this.cb_ReplaceAll.SkipParent = false;
            this.cb_ReplaceAll.TabIndex = 34;
            this.cb_ReplaceAll.Text = "全部替换所有数据";
            this.cb_ReplaceAll.UseVisualStyleBackColor = true;
            // 
            // label13
            // 
            this.label13.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left) | AnchorStyles.Right));
            this.label13.BackColor = Color.FromArgb(208, 219, 225);
            this.label13.Font = new Font("宋体", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.label13.Location = new Point(20, 515);
            this.label13.Name = "label13";
            this.label13.Size = new Size(555, 1);
            this.label13.TabIndex = 29;
            // 
            // textBox_exactNegativeWords
            // 
            this.textBox_exactNegativeWords.Location = new Point(310, 74);
            this.textBox_exactNegativeWords.MaxLength = 0;
            this.textBox_exactNegativeWords.Multiline = true;
            this.textBox_exactNegativeWords.Name = "textBox_exactNegativeWords";
            this.textBox_exactNegativeWords.ScrollBars = ScrollBars.Vertical;
            this.textBox_exactNegativeWords.Size = new Size(260, 290);
            this.textBox_exactNegativeWords.TabIndex = 27;
            this.textBox_exactNegativeWords.Text = "  ";
            this.textBox_exactNegativeWords.TextChanged += new EventHandler(this.textBox_negativeWords_TextChanged);
            this.textBox_exactNegativeWords.KeyDown += new KeyEventHandler(this.textBox_negativeWords_KeyDown);
            // 
            // label_exactNegativeWords_top
            // 
            this.label_exactNegativeWords_top.AutoSize = true;
            this.label_exactNegativeWords_top.Location = new Point(310, 54);
            this.label_exactNegativeWords_top.Name = "label_exactNegativeWords_top";
            this.label_exactNegativeWords_top.Size = new Size(125, 12);
            this.label_exactNegativeWords_top.TabIndex = 26;
            this.label_exactNegativeWords_top.Text = "·精确否定关键词:0/0";
            // 
            // label_NegativeWords_top
            // 
            this.label_NegativeWords_top.AutoSize = true;
            this.label_NegativeWords_top.Location = new Point(20, 54);
            this.label_NegativeWords_top.Name = "label_NegativeWords_top";
            this.label_NegativeWords_top.Size = new Size(101, 12);
            this.label_NegativeWords_top.TabIndex = 24;
            this.label_NegativeWords_top.Text = "·否定关键词:0/0";
            // 
            // textBox_negativeWords
            // 
            this.textBox_negativeWords.Location = new Point(20, 74);
            this.textBox_negativeWords.MaxLength = 0;
            this.textBox_negativeWords.Multiline = true;
            this.textBox_negativeWords.Name = "textBox_negativeWords";
            this.textBox_negativeWords.ScrollBars = ScrollBars.Vertical;
            this.textBox_negativeWords.Size = new Size(260, 290);
            this.textBox_negativeWords.TabIndex = 19;
            this.textBox_negativeWords.TextChanged += new EventHandler(this.textBox_negativeWords_TextChanged);
            this.textBox_negativeWords.KeyDown += new KeyEventHandler(this.textBox_negativeWords_KeyDown);
            // 
            // MyGrpNegativeWordsDlg
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(600, 600);
            this.CloseButton = true;
            this.Controls.Add(this.pPageAdd);
            this.HeaderText = "否定关键词设定";
            this.Name = "MyGrpNegativeWordsDlg";
            this.Text = "MyNegativeWords";
            this.FormClosed += new FormClosedEventHandler(this.MyNegativeWordsDlg_FormClosed);
            this.Load += new EventHandler(this.MyGrpNegativeWordsDlg_Load);
            this.Controls.SetChildIndex(this.dialogHeader1, 0);
            this.Controls.SetChildIndex(this.pPageAdd, 0);
            this.pPageAdd.ResumeLayout(false);
            this.pPageAdd.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pb_ShowTips)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
