/*
 * Edits the negative and exact negative keywords of one or more groups. On load it fetches the
 * groups for the given uuids and fills each text box with only the words that all of those groups
 * share. Paste, key and text-change handlers then check the caret's line for duplicates, for
 * overlap between the two lists and for matches with existing keywords. They write warnings into
 * two labels and enable or disable the OK button. On OK the words are cleaned and validated, then
 * either merged into or written over each group's own lists, and all groups are saved together.
 * isSuccess then decides the DialogResult when the form closes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using Melrorix.MyControl;
using System.Text.RegularExpressions;
using RENNOTIA.Bll;
using Melrorix.Language;
using RENNOTIA.Model;
using RENNOTIA.Common;
using RENNOTIA.BizConstants.validator.constants;
using RENNOTIA.Log;
using Melrorix.MyControl.MyControl;
using RENNOTIA.BizConstants;
using System.Text;
using Console = RENNOTIA.Log.MyLog;


namespace Melrorix.Windows
{
    public partial class MyGrpNegativeWordsDlg : MyDialogForm
    {
        #region 属性 变量

        /// <summary>
        /// Built in the constructor from the current account and passed to every BKeyWord and
        /// BGroup call, so the account must be set before the dialog is created.
        /// </summary>
        private DBKey key;  //缓存用

        /// <summary>
        /// Set to true only after the groups are saved in btAddOk_Click;
        /// MyNegativeWordsDlg_FormClosed turns it into OK or Cancel.
        /// </summary>
        bool isSuccess = false; //窗体关闭状态 标志
        // 可以添加的关键词的最多个数
        int NEGATIVEWORDS_COUNT = 50;

        /// <summary>
        /// Words common to every selected group, filled in MyGrpNegativeWordsDlg_Load. They are
        /// compared with the edited text to detect a change, and GetUpdatedNegs removes them from
        /// each group's list before adding the edited words.
        /// </summary>
        HashSet<string> shareNegatives = new HashSet<string>();
        HashSet<string> shareExactNegatives = new HashSet<string>();
        /// <summary>
        /// The group uuids passed by the caller; more than one uuid switches saving to merge mode
        /// unless "replace all" is checked.
        /// </summary>
        List<string> uuids = new List<string>();

        /// <summary>
        /// Set in btAddOk_Click to the cleaned exact negative words, so the caller can read them
        /// after the dialog closes; null when the box held no words.
        /// </summary>
        public string[] ExactNegativeWords { get; set; }    // 获取选中的推广组的精确否词
        /// <summary>
        /// Set in btAddOk_Click to the cleaned negative words; null when the box held no words.
        /// </summary>
        public string[] NegativeWords { get; set; }         // 获取选中的推广组的否词
        /// <summary>
        /// Assigned in MyGrpNegativeWordsDlg_Load; until then KeyWordsContain returns false.
        /// </summary>
        public List<MGroup> CurrentGroups { get; set; }     // 获取选中的推广组的账户权限的关键词
        #endregion
        Regex reg = new Regex("0");
        /// <summary>
        /// One shared instance, so pb_ShowTips_MouseLeave hides the same tooltip that
        /// pb_ShowTips_MouseEnter showed.
        /// </summary>
        ToolTip tips = new ToolTip();
        public MyGrpNegativeWordsDlg(List<string> uuids)
        {
            this.uuids = uuids;
            // Must run before LanguageUpdate and the handler hookups, because they touch controls
            // that InitializeComponent creates.
            InitializeComponent();
            LanguageUpdate();

            key = new DBKey();
            key.Type = DBType.BID;
            key.Key = BAccount.CurrentAccount.AccountID.ToString();

            // Both boxes share one paste handler, which uses the sender to decide which warning
            // label to fill.
            textBox_negativeWords.OnPaste += textBox_negativeWords_OnPaste;
            textBox_exactNegativeWords.OnPaste += textBox_negativeWords_OnPaste;

            // The notification text from the designer holds a {0} placeholder, which is filled
            // with the word limit; with a limit of 50 it reads "最多50个".
            tbAddNotification.Text = string.Format(tbAddNotification.Text, NEGATIVEWORDS_COUNT);

        }

        /// <summary>
        /// Looks for any line of the exact list that also appears, exactly and case-sensitively,
        /// among the negative list's lines. For each match it disables OK and writes the warning on
        /// the side of the box that raised the event. It never clears warnings or re-enables OK;
        /// the TextChanged handler does that.
        /// </summary>
        private void textBox_negativeWords_OnPaste(object sender, EventArgs e)
        {
            if (textBox_exactNegativeWords != null && textBox_exactNegativeWords.Lines != null
                && textBox_exactNegativeWords.Lines.Length > 0)
            {
                foreach (var item in textBox_exactNegativeWords.Lines)
                {
                    int ints = Array.IndexOf(textBox_negativeWords.Lines, item); 
                    if (ints > -1)
                    {
                        btAddOk.Enabled = false;
                        // The sender is cast so its Name can be matched against each box's Name.
                        TextBox tb = sender as TextBox;
                        if (tb.Name == textBox_negativeWords.Name)
                        {
                            label1_Warning.Text = "右侧列表中该值已存在，请重新输入！";
                        }
                        else if (tb.Name == textBox_exactNegativeWords.Name)
                        {
                            label2_Warning.Text = "左侧列表中该值已存在，请重新输入！";
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 画面语言变更
        /// </summary>
        private void LanguageUpdate()
        {
            base.HeaderText = AppLanguage.ShowKeywords_Head;
            label_NegativeWords_top.Text = AppLanguage.ShowKeywords_Label_NegativeWords_top;
            // The exact-list counter starts at "0/limit"; the negative-list counter gets its count
            // only when TextChanged runs.
            label_exactNegativeWords_top.Text = AppLanguage.ShowKeywords_Label_exactNegativeWords_top + "0/" + NEGATIVEWORDS_COUNT;
            label_NegativeWords_down.Text = AppLanguage.ShowKeywords_Label_NegativeWords_down;
            label_exactNegativeWords_down.Text = AppLanguage.ShowKeywords_Label_exactNegativeWords_down;
            btAddOk.Text = AppLanguage.System_Button_Ok;
            button_cancel.Text = AppLanguage.System_Button_Close;
        }

        private void button_cancel_Click(object sender, EventArgs e)
        {
            // isSuccess stays false here, so the form closes with DialogResult.Cancel.
            MyTools.FormClose(this);
        }


        /// <summary>
        /// Returns true when any line in either box contains a special character, as judged by
        /// ValidateCpcHasSpecialChar on the trimmed line. Each offending line is passed untrimmed
        /// to GetKeyWordSymbol, which collects entries into a per-list list, and the entries are
        /// joined with commas in that list's warning label. btAddOk_Click stops on true and leaves
        /// the dialog open.
        /// </summary>
        bool ValidateKeyWord()
        {
            bool ValidateError1 = false;
            bool ValidateError2 = false;
            List<string> nEndKeyWord = new List<string>();
            List<string> pEndKeyWord = new List<string>();

            #region 关键词校验

            // 否定关键词列表 
            foreach (var k in textBox_negativeWords.Lines)
            {
                // Each line is trimmed before the check, so spaces at either end of a line do not
                // count as special characters here.
                if (ModelService.KeywordValue.ValidateCpcHasSpecialChar(k.Trim()))
                {
                    MyTools.GetKeyWordSymbol(nEndKeyWord, k);
                    ValidateError1 = true;
                }
            }

            // 精确否定关键词列表 
            foreach (var k in textBox_exactNegativeWords.Lines)
            {
                if (ModelService.KeywordValue.ValidateCpcHasSpecialChar(k.Trim()))
                {
                    MyTools.GetKeyWordSymbol(pEndKeyWord, k);
                    ValidateError2 = true;
                }
            }

            if (ValidateError1)
            {
                label1_Warning.Text = "否定关键词含有特殊字符" + string.Join(",", nEndKeyWord.ToArray());
            }

            if (ValidateError2)
            {
                label2_Warning.Text = "精确否定关键词含有特殊字符" + string.Join(",", pEndKeyWord.ToArray());
            }

            if (ValidateError1 || ValidateError2)
            {
                return true;
            }

            #endregion

            return false;
        }

        /// <summary>
        /// Trims each line, drops blank ones, applies ReplaceSpace and joins the rest with '\n',
        /// then splits them into a case-insensitive set to drop duplicates. Returns null when
        /// nothing is left, so every caller must check for null. Example: [" Foo", "", "foo", "bar
        /// "] gives "Foo\nfoo\nbar", then a set of two words, "Foo" and "bar".
        /// </summary>
        private string[] getWords(string[] lines)
        {
            string str = "";
            foreach (string item in lines)
            {
                if (!string.IsNullOrEmpty(item.Trim()))
                {
                    str += item.Trim().ReplaceSpace() + '\n';
                }
            }
            str = str.TrimEnd(new char[] { '\n' });
            if (string.IsNullOrEmpty(str))
            {
                return null;
            }
            else
            {
                HashSet<string> set = new HashSet<string>(str.Split(new char[] { '\n' }), StringComparer.OrdinalIgnoreCase);
                return set.ToArray();
            }

        }

        /// <summary>
        /// Sets LocalState to NoError on every keyword and writes them back through
        /// BKeyWord.Update; does nothing for a null or empty list.
        /// </summary>
        private void DissetNegwords(List<MKeyWord> negkeywords)
        {
            //-- 将未变更的数据状态设为可用
            if (negkeywords == null || negkeywords.Count < 1) return;
            foreach (MKeyWord item in negkeywords)
            {
                item.LocalState = RENNOTIA.Model.MelrorixEnum.ErrorCode.NoError;
            }
            BKeyWord.Update(key, negkeywords, null);

        }

        /// <summary>
        /// Merges an edit of the shared words into one group's own list. It starts from the group's
        /// words, removes every word that was shared before the edit, adds the edited shared words
        /// and drops the empty string. Example: group {a,b,c}, shared before {a,b}, edited {a,d}
        /// gives {c}, then {c,a,d}. All sets use case-insensitive comparison.
        /// </summary>
        private string[] GetUpdatedNegs(HashSet<string> sharedBFUpdates, string[] sharedAFUpdates, string[] neg)
        {
            HashSet<string> setSU;
            HashSet<string> setG;
            
            if (sharedAFUpdates != null)
            {
                setSU = new HashSet<string>(sharedAFUpdates, StringComparer.OrdinalIgnoreCase);
            }
            else
            {
                setSU = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            }
            if (neg != null)
            {
                setG = new HashSet<string>(neg, StringComparer.OrdinalIgnoreCase);
            }
            else
            {
                setG = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            }
            setG.ExceptWith(sharedBFUpdates);
            setG.UnionWith(setSU);
            setG.Remove(string.Empty);
            if (setG.Count > 0)
            {
                return setG.ToArray();
            }
            else
            { 
                // When nothing is left, the result is a one-element array holding the empty
                // string, not an empty array.
                return new string[] { "" };
            }
        }

        /// <summary>
        /// Maps the success flag to the result the caller sees from ShowDialog.
        /// </summary>
        private void MyNegativeWordsDlg_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (isSuccess)
            {
                this.DialogResult = DialogResult.OK;
            }
            else
            {
                this.DialogResult = DialogResult.Cancel;
            }
        }
        #region 文本框校验方法

        /// <summary>
        /// 否定关键词中是否包含精确否定关键词（反）
        /// 右侧是否包含左侧
        /// </summary>
        /// <returns></returns>
        bool ValidateRContainsLWords()
        {
            // Both lists are lowercased and split on CRLF with empty entries dropped, but not
            // trimmed, so "a " and "a" count as different words. True if any word of the right
            // list is also in the left one; this is a non-empty intersection, so
            // ValidateLContainsRWords returns the same value.
            List<string> leftW = new List<string>(textBox_negativeWords.Text.ToLower().Split(new string[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries));
            List<string> rightW = new List<string>(textBox_exactNegativeWords.Text.ToLower().Split(new string[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries));

            return rightW.FindAll((x) => leftW.Contains(x)).Count > 0;
        }

        /// <summary>
        /// 精确否定关键词中是否包含否定关键词（顺）
        /// 左侧是否包含右侧
        /// </summary>
        /// <returns></returns>
        private bool ValidateLContainsRWords()
        {
            // Same split and comparison as ValidateRContainsLWords, tested from the left list's
            // side.
            List<string> leftW = new List<string>(textBox_negativeWords.Text.ToLower().Split(new string[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries));
            List<string> rightW = new List<string>(textBox_exactNegativeWords.Text.ToLower().Split(new string[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries));

            return leftW.FindAll((x) => rightW.Contains(x)).Count > 0;
        }

        // 取得光标所在行的值，多行时只对当前行进行验证
        private string getLine(string name)
        {
            // Finds the caret's line by taking the index of that line's first character and
            // converting it to a line number. The Lines.Length guard covers a line number past the
            // end of Lines, for example when the box is empty. An unknown name returns the empty
            // string. The result is trimmed and passed through ReplaceSpace.
            int fi = 0;
            string clLineText = "";
            int line = 0;
            if (name == this.textBox_negativeWords.Name)
            {
                fi = this.textBox_negativeWords.GetFirstCharIndexOfCurrentLine();
                line = this.textBox_negativeWords.GetLineFromCharIndex(fi);
                if (this.textBox_negativeWords.Lines.Length > line)
                {
                    clLineText = this.textBox_negativeWords.Lines[line];
                }
            }
            else if (name == this.textBox_exactNegativeWords.Name)
            {
                fi = this.textBox_exactNegativeWords.GetFirstCharIndexOfCurrentLine();
                line = this.textBox_exactNegativeWords.GetLineFromCharIndex(fi);
                if (this.textBox_exactNegativeWords.Lines.Length > line)
                {
                    clLineText = this.textBox_exactNegativeWords.Lines[line];
                }
            }
            clLineText = clLineText.Trim().ReplaceSpace();

            return clLineText;
        }

        /// <summary>
        /// Returns true when BKeyWord.GetPlansKeywordsCounts reports at least one keyword for the
        /// word among the plans of the current groups. Returns false when CurrentGroups is null or
        /// empty.
        /// </summary>
        bool KeyWordsContain(string word)
        {
            bool result = false;

            if ((this.CurrentGroups != null) && (this.CurrentGroups.Count > 0))
            {
                List<string> grpUuids = new List<string>();
                foreach (MGroup group in this.CurrentGroups)
                {
                    // The query is scoped by each group's Planuuid, not by its Groupuuid.
                    grpUuids.Add(group.Planuuid);
                }

                int kwWordCount = BKeyWord.GetPlansKeywordsCounts(key, word, grpUuids);

                if (kwWordCount > 0)
                {
                    result = true;
                }

            }

            return result;
        }

        #endregion

        /// <summary>
        /// Checks input key by key. Enter is allowed only when the list is under the limit, holds
        /// words, has no blank line and the caret's line passes the duplicate, cross-list and
        /// keyword checks. Any other key except Backspace and Delete clears this box's warning and
        /// is dropped if the line would pass 40 bytes.
        /// </summary>
        private void textBox_negativeWords_KeyPress(object sender, KeyPressEventArgs e)
        {
            MyBaseTextBox tb = sender as MyBaseTextBox;
            string[] orLines = tb.Text.Split(new string[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);

            //已有限制条数
            string currentLinesCount = (orLines.Length >= 0 ? orLines.Length : 0).ToString();

            if (e.KeyChar == '\r')
            {  //回车
                // Blocks a new line once the count of non-empty lines is already over the limit.
                if (orLines.Length > NEGATIVEWORDS_COUNT)
                {
                    e.Handled = true;
                    return;
                }
                // tb.Lines keeps blank lines and orLines drops them, so equal lengths mean there
                // is no blank line. Example: "a\r\n\r\nb" gives 3 against 2, so Enter is
                // swallowed.
                if (currentLinesCount != "0" && tb.Lines.Length == orLines.Length)
                {  // 这一行不能有值
                    // Wrapping both the caret's line and the whole text in CRLF makes the first
                    // and last lines match only as whole lines. Two different positions from
                    // IndexOf and LastIndexOf mean the line occurs twice. Example: text "ab\r\nab"
                    // becomes "\r\nab\r\nab\r\n", with matches at 0 and 4.
                    string checkData = "\r\n" + this.getLine(tb.Name) + "\r\n";
                    // 检查是否存在相同的值 
                    string wordsToValidate = "";
                    // Queried once here and used by both branches below.
                    bool containedByKeyWords = KeyWordsContain(this.getLine(tb.Name));

                    if (tb.Name == textBox_negativeWords.Name)
                    {
                        wordsToValidate = "\r\n" + textBox_negativeWords.Text + "\r\n";
                        if (wordsToValidate.ToLower().IndexOf(checkData.ToLower()) != wordsToValidate.ToLower().LastIndexOf(checkData.ToLower()))
                        {
                            btAddOk.Enabled = false;
                            label1_Warning.Text = "列表中存在相同的值，请重新输入！";
                            e.Handled = true;
                            return;
                        }

                        if (ValidateLContainsRWords())
                        {
                            btAddOk.Enabled = false;
                            label1_Warning.Text = "右侧列表中该值已存在，请重新输入！";
                            e.Handled = true;
                            return;
                        }

                        if (containedByKeyWords)
                        {
                            btAddOk.Enabled = false;
                            label1_Warning.Text = "该账户关键词中该值已存在，请重新输入！";
                            e.Handled = true;
                            return;
                        }

                    }
                    else if (tb.Name == textBox_exactNegativeWords.Name)
                    {
                        wordsToValidate = "\r\n" + textBox_exactNegativeWords.Text + "\r\n";
                        if (wordsToValidate.ToLower().IndexOf(checkData.ToLower()) != wordsToValidate.ToLower().LastIndexOf(checkData.ToLower()))
                        {
                            btAddOk.Enabled = false;
                            label2_Warning.Text = "列表中存在相同的值，请重新输入！";
                            e.Handled = true;
                            return;
                        }

                        if (ValidateRContainsLWords())
                        {
                            btAddOk.Enabled = false;
                            label2_Warning.Text = "左侧列表中该值已存在，请重新输入！";
                            e.Handled = true;
                            return;
                        }

                        if (CurrentGroups != null)
                        {
                            if (containedByKeyWords)
                            {
                                btAddOk.Enabled = false;
                                label2_Warning.Text = "该推广组关键词中该值已存在，请重新输入！";
                                e.Handled = true;
                                return; 
                            }
                        }
                    }
                }
                else
                {
                    e.Handled = true;
                    return;
                }
            }
            else if (e.KeyChar != 8 && e.KeyChar != 127)     //8：BackSpace退格键    127:Del键
            {  //不删除
                if (tb.Name == textBox_negativeWords.Name) label1_Warning.Text = "";
                else label2_Warning.Text = "";
                // OK is re-enabled only when neither box shows a warning.
                if (label1_Warning.Text == "" && label2_Warning.Text == "")
                {
                    btAddOk.Enabled = true;
                }

                string name = this.getLine(tb.Name);

                // Bytes are counted in Encoding.Default. With 40 bytes, the line holds 40 one-byte
                // characters, or fewer when a character takes several bytes. Because getLine trims
                // the line, spaces at either end are not counted.
                int charLen = System.Text.Encoding.Default.GetBytes(e.KeyChar.ToString()).Length;

                byte[] bw = System.Text.Encoding.Default.GetBytes(name);

                // Setting Handled drops the key press, so the line stops growing once it would
                // pass 40 bytes.
                if (bw.Length + charLen > 40)
                {
                    e.Handled = true;
                }
            }
        }

        /// <summary>
        /// Runs for both boxes, including when Load assigns their Text. It updates the changed
        /// box's counter and then checks only the caret's line: duplicate within the box, overlap
        /// with the other box, then match with existing keywords. The first failure disables OK and
        /// returns. If all pass, OK is enabled.
        /// </summary>
        private void textBox_negativeWords_TextChanged(object sender, EventArgs e)
        {
            //文本改变时，警告信息初始化
            label1_Warning.Text = string.Empty;
            // Both labels are cleared, so a warning raised earlier for the other box is dropped by
            // any change in this one.
            label2_Warning.Text = string.Empty;
            MyBaseTextBox txtneg = sender as MyBaseTextBox;
            // 增加文本展现个数
            string[] orLines = txtneg.Text.Split(new string[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
            // Counts non-empty entries of Lines for the counter label, which turns red once the
            // count passes the limit.
            int lult = 0;
            foreach (var item in txtneg.Lines)
            {
                if (!string.IsNullOrEmpty(item))
                {
                    lult++;
                }
            }

            if (txtneg.Name == textBox_negativeWords.Name)
            {
                if (lult > NEGATIVEWORDS_COUNT)
                {
                    label_NegativeWords_top.Text = AppLanguage.ShowKeywords_Label_NegativeWords_top + lult + "/" + NEGATIVEWORDS_COUNT;
                    label_NegativeWords_top.ForeColor = Color.Red;
                }
                else
                {
                    label_NegativeWords_top.Text = AppLanguage.ShowKeywords_Label_NegativeWords_top + lult + "/" + NEGATIVEWORDS_COUNT;
                    label_NegativeWords_top.ForeColor = Color.Black;
                }
            }
            else if (txtneg.Name == textBox_exactNegativeWords.Name)
            {
                if (lult > NEGATIVEWORDS_COUNT)
                {
                    label_exactNegativeWords_top.Text = AppLanguage.ShowKeywords_Label_exactNegativeWords_top + lult + "/" + NEGATIVEWORDS_COUNT;
                    label_exactNegativeWords_top.ForeColor = Color.Red;
                }
                else
                {
                    label_exactNegativeWords_top.Text = AppLanguage.ShowKeywords_Label_exactNegativeWords_top + lult + "/" + NEGATIVEWORDS_COUNT;
                    label_exactNegativeWords_top.ForeColor = Color.Black;
                    
                }
            }

            #region 检查是否存在相同的值
            // orLines is empty when the box holds only blank lines or nothing; that case simply
            // re-enables OK.
            if (orLines.Length > 0)
            {
                // 检查是否存在相同的值
                string checkData = "\r\n" + this.getLine(txtneg.Name) + "\r\n";
                string allword = "";
                bool containedByKeyWords = KeyWordsContain(this.getLine(txtneg.Name));

                if (txtneg.Name == textBox_negativeWords.Name)
                {
                    allword = "\r\n" + textBox_negativeWords.Text + "\r\n";
                    // The extra empty-string test skips the duplicate check when the caret is on a
                    // blank line; several blank lines would otherwise count as duplicates.
                    if (allword.ToLower().IndexOf(checkData.ToLower()) != allword.ToLower().LastIndexOf(checkData.ToLower()) && !string.IsNullOrEmpty(checkData.ToLower().Replace("\r\n", "")))
                    {
                        btAddOk.Enabled = false;
                        label1_Warning.Text = "列表中存在相同的值，请重新输入！";
                        return;
                    }

                    if (ValidateLContainsRWords())
                    {
                        btAddOk.Enabled = false;
                        label1_Warning.Text = "右侧列表中该值已存在，请重新输入！";
                        return;
                    }

                    // containedByKeyWords is already false when CurrentGroups is null, so this
                    // test only repeats that guard.
                    if (CurrentGroups != null)
                    {
                        if (containedByKeyWords)
                        {
                            btAddOk.Enabled = false;
                            label1_Warning.Text = "该推广组关键词中该值已存在，请重新输入！";
                            return;
                        }
                    }

                    // Reached only when every check passed for this box's current line.
                    btAddOk.Enabled = true;
                    label1_Warning.Text = "";
                }
                else if (txtneg.Name == textBox_exactNegativeWords.Name)
                {
                    allword = "\r\n" + textBox_exactNegativeWords.Text + "\r\n";
                    if (allword.ToLower().IndexOf(checkData.ToLower()) != allword.ToLower().LastIndexOf(checkData.ToLower()) && !string.IsNullOrEmpty(checkData.ToLower().Replace("\r\n", "")))
                    {
                        btAddOk.Enabled = false;
                        label2_Warning.Text = "列表中存在相同的值，请重新输入！";
                        return;
                    }

                    if (ValidateRContainsLWords())
                    {
                        btAddOk.Enabled = false;
                        label2_Warning.Text = "左侧列表中该值已存在，请重新输入！";
                        return;
                    }

                    if (CurrentGroups != null)
                    {
                        if (containedByKeyWords)
                        {
                            btAddOk.Enabled = false;
                            label2_Warning.Text = "该推广组关键词中该值已存在，请重新输入！";
                            return;
                        }
                    }

                    btAddOk.Enabled = true;
                    label2_Warning.Text = "";
                }
            }
            else
            {//行数为0
                // With no non-empty lines there is nothing to compare, so the warning is cleared
                // and OK is enabled.
                if (txtneg.Name == textBox_negativeWords.Name)
                {
                    btAddOk.Enabled = true;
                    label1_Warning.Text = "";
                }
                else if (txtneg.Name == textBox_exactNegativeWords.Name)
                {
                    btAddOk.Enabled = true;
                    label2_Warning.Text = "";
                }
            }

            #endregion
        }

        /// <summary>
        /// 支持Ctrl+A全选文本框的文本
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void textBox_negativeWords_KeyDown(object sender, KeyEventArgs e)
        {
            // Control+A selects the whole text of the box that sent the key.
            if ((e.Control) && (e.KeyCode == System.Windows.Forms.Keys.A))
            {
                TextBox tb = sender as TextBox;
                tb.SelectAll();
            }
        }

        #region 选择框修改
        private void pb_ShowTips_MouseEnter(object sender, EventArgs e)
        {
            // Explains that the boxes show only the words common to the selected groups, and that
            // editing them leaves the other words alone unless "全部替换所有数据" is checked.
            string mss = "输入框为所选推广组否词和精确否词的公共部分，\r\n修改不会影响非公共部分；\r\n如果需要覆盖所选推广组内全部否词和精确否词，\r\n请选择“全部替换所有数据”。";

            Point lp = pb_ShowTips.Location;

            // The point is the icon's Location moved 7 pixels right and 3 up, passed with the form
            // as the window, so it is measured in the form's client coordinates.
            Point point = new Point(lp.X + 7, pb_ShowTips.Location.Y - 3);

            tips.Show(mss, this, point);
        }

        private void pb_ShowTips_MouseLeave(object sender, EventArgs e)
        {
            // Hides the tooltip that MouseEnter showed on this form.
            tips.Hide(this);
            Console.Windows.Print.Info("enter leave");
        }

        #endregion


        /// <summary>
        /// Loads every keyword whose Groupuuid is among the given groups, fetching the Cpc and
        /// MatchType columns. Returns true at the first keyword whose Cpc appears in either word
        /// array. Matching uses the default case-sensitive comparer, unlike the case-insensitive
        /// sets elsewhere in this class. A null array skips that side, and GroupsToUpdate must not
        /// be null because ForEach runs on it directly.
        /// </summary>
        private bool NegativeWordsCheck(List<MGroup> GroupsToUpdate, string[] NegativeWords, string[] ExactNegativeWords)
        {
            List<string> grpUuids = new List<string>();
            GroupsToUpdate.ForEach((MGroup x) => { grpUuids.Add(x.Groupuuid); });
            SqlWhere qry_grpUuids = new SqlWhere();
            qry_grpUuids.Connection = ConnectionSign.AND;
            qry_grpUuids.ColumnName = EKeyWord.Groupuuid.ToString();
            qry_grpUuids.Search = SearchSign.In;
            qry_grpUuids.Value = grpUuids.ToArray();

            List<MKeyWord> keywords = BKeyWord.GetList(key, new List<SqlWhere>() { qry_grpUuids },
                null, null, null, EKeyWord.Cpc, EKeyWord.MatchType);

            HashSet<string> negativeWords = new HashSet<string>();
            HashSet<string> exactNegativeWords = new HashSet<string>();
            if (NegativeWords != null)
            {
                negativeWords = new HashSet<string>(NegativeWords);
            }
            if (ExactNegativeWords != null)
            {
                exactNegativeWords = new HashSet<string>(ExactNegativeWords);
            }
            if (keywords != null && keywords.Count > 0)
            {
                foreach (var keyword in keywords)
                {
                    if (NegativeWords != null && negativeWords.Contains(keyword.Cpc))
                    {
                        return true;
                    }

                    if (ExactNegativeWords != null && exactNegativeWords.Contains(keyword.Cpc))
                    {
                        return true;
                    }
                }
            }

            return false;
        }
        /// <summary>
        /// Runs the steps in order: special-character check, cleaning and count limit, change
        /// detection, byte-length check, then the existing-keyword check. It then updates and saves
        /// each group. Every failing check returns with the dialog still open. When nothing changed
        /// and "replace all" is unchecked, it closes without saving, which gives Cancel.
        /// </summary>
        private void btAddOk_Click(object sender, EventArgs e)
        {
            BMonitor.AddMonitoredItem(MonitorFunctionCode.GroupAddNegativeWords);

            // Warnings for special characters go to the labels, so no message box is shown for
            // this case.
            if (ValidateKeyWord()) return;

            // The cleaned arrays are stored in the public properties as well, even if a later
            // check aborts the save.
            string[] negArr = NegativeWords = getWords(textBox_negativeWords.Lines);
            string[] pNegArr = ExactNegativeWords = getWords(textBox_exactNegativeWords.Lines);
            // The limit is checked after blank lines and case-insensitive duplicates have been
            // removed.
            if ((negArr != null && negArr.Length > NEGATIVEWORDS_COUNT) || (pNegArr != null && pNegArr.Length > NEGATIVEWORDS_COUNT))
            {
                var messageDialog = new MyMessageDialog("提示", "否词数目超限，请修改！", DialogType.WARNING);
                messageDialog.ShowDialog();
                return;
            }

            // 判断关键词是否更改
            bool negEquals = MyTools.NegsArrayCompare(shareNegatives.ToArray(), negArr);
            bool pNegEquals = MyTools.NegsArrayCompare(shareExactNegatives.ToArray(), pNegArr);

            if (!negEquals || !pNegEquals || cb_ReplaceAll.Checked)
            {
                List<string> err1_kwlist = new List<string>();          // 否定关键词存在限制程度的值
                List<string> err2_kwlist = new List<string>();          // 精确否定关键词存在限制程度的值
                string warnKw = "";

                // 长度校验
                if (negArr != null && negArr.Length > 0)
                {
                    foreach (string col in negArr)
                    {
                        var length = Encoding.Default.GetBytes(col);
                        if (length.Length > 40)
                        {
                            err1_kwlist.Add(col);
                        }
                    }
                }
                if (pNegArr != null && pNegArr.Length > 0)
                {
                    foreach (string col in pNegArr)
                    {
                        var length = Encoding.Default.GetBytes(col);
                        if (length.Length > 40)
                        {
                            err2_kwlist.Add(col);
                        }
                    }
                }
                if (err1_kwlist.Count > 0 || err2_kwlist.Count > 0)
                {
                    warnKw = (err1_kwlist.Count > 0 ? "否定关键词中存在超长的关键词\r\n" : "")
                        + (err2_kwlist.Count > 0 ? "精确否定关键词中存在超长的关键词\r\n" : "");
                    var warnDialog = new MyMessageDialog("提示", warnKw, DialogType.WARNING, MessageBoxButtons.OK);
                    warnDialog.ShowDialog();
                    return;
                }

                // Uses the groups loaded in Load to stop if any word matches a keyword already
                // held in those groups.
                if (NegativeWordsCheck(CurrentGroups, negArr, pNegArr))
                {
                    var warnDialog = new MyMessageDialog(
                        AppErrors.System_Title_Warning
                        , "否定关键词与精确否定关键词不能设置账户中已经购买的关键词，请重新设置！"
                        , DialogType.WARNING
                        , System.Windows.Forms.MessageBoxButtons.OK);
                    warnDialog.Show(this);
                    return;
                }

                // True only for several groups without "replace all". Each group then keeps its
                // words that were not shared, through GetUpdatedNegs. Otherwise each group's list
                // is set to the edited array, which is null when the box is empty.
                bool isSingleG = uuids.Count > 1 && !cb_ReplaceAll.Checked;
              

                // Groups are read again here, not taken from CurrentGroups, and these fresh
                // objects are what BGroup.Update saves.
                List<MGroup> grps = BGroup.GetGroupByUuids(key, uuids);
                foreach (MGroup grp in grps)
                {
                    // Fetched before the group's lists change; DissetNegwords later resets these
                    // keywords to NoError.
                    List<MKeyWord> ncpc = BKeyWord.GetNegKeywordsAllByGroup(key, negArr, pNegArr, grp.Groupuuid);

                    // A list is written only when its own text changed, unless "replace all"
                    // forces both.
                    if (!negEquals || cb_ReplaceAll.Checked)
                    {
                        string[] updatedNegs = isSingleG ? GetUpdatedNegs(shareNegatives, negArr, grp.NegativeWords) : negArr;
                        if (!MyTools.ArrayCompare(grp.NegativeWords, updatedNegs))
                        {
                            //设置为修改状态[begin]
                            if (grp.NegativeWordsTag == RENNOTIA.Model.MelrorixEnum.ColumnState.Unmodified && grp.Tag == RENNOTIA.Model.MelrorixEnum.OnlineType.Online)
                            {
                                grp.NegativeWordsBackup = grp.NegativeWords;
                                grp.NegativeWordsTag = RENNOTIA.Model.MelrorixEnum.ColumnState.Modified;
                            }
                            //设置为修改状态[end]
                            grp.NegativeWords = updatedNegs;
                        }
                    }


                    if (!pNegEquals || cb_ReplaceAll.Checked)
                    {

                        string[] updatedPos = isSingleG ? GetUpdatedNegs(shareExactNegatives, pNegArr, grp.ExactNegativeWords) : pNegArr;
                        if (!MyTools.ArrayCompare(grp.ExactNegativeWords, updatedPos))
                        {
                            //设置为修改状态[begin]
                            if (grp.ExactNegativeWordsTag == RENNOTIA.Model.MelrorixEnum.ColumnState.Unmodified && grp.Tag == RENNOTIA.Model.MelrorixEnum.OnlineType.Online)
                            {
                                grp.ExactNegativeWordsBackup = grp.ExactNegativeWords;
                                grp.ExactNegativeWordsTag = RENNOTIA.Model.MelrorixEnum.ColumnState.Modified;
                            }
                            //设置为修改状态[end]
                            grp.ExactNegativeWords = updatedPos;
                        }
                    }

                    DissetNegwords(ncpc);
                    // Recomputes the group's tag after its word lists may have changed.
                    ModelService.GroupValue.GetTag(grp);
                }
                // All groups are saved in one call after the loop, and success is recorded only
                // after that.
                BGroup.Update(key, grps, null);


                isSuccess = true;
            }

            // Closes in both the saved and the unchanged case; isSuccess decides OK or Cancel.
            MyTools.FormClose(this);
        }

        void MyGrpNegativeWordsDlg_Load(object sender, EventArgs e)
        {
            // Assumes at least one group is returned, since group[0] is read without a check.
            List<MGroup> group = BGroup.GetGroupByUuids(key, uuids);
            this.CurrentGroups = group;
            if ((group[0].ExactNegativeWords != null) && (group[0].ExactNegativeWords.Length > 0))
            {
                // The shared sets start as case-insensitive copies of the first group's lists;
                // IntersectWith keeps that comparer.
                shareExactNegatives = new HashSet<string>(group[0].ExactNegativeWords, StringComparer.OrdinalIgnoreCase);
            }
            if ((group[0].NegativeWords != null) && (group[0].NegativeWords.Length > 0))
            {
                shareNegatives = new HashSet<string>(group[0].NegativeWords, StringComparer.OrdinalIgnoreCase);
            }
            // Each later group narrows the shared set by intersection. A group with a null list
            // empties it, and the loop stops once it is empty. Example: {a,b,c}, then {b,c}, then
            // {c,d} gives {c}.
            if (uuids.Count > 1)
            {
                for (int i = 1; i < group.Count; i++)
                {
                    if (shareExactNegatives.Count == 0)
                    {
                        break;
                    }
                    if (group[i].ExactNegativeWords != null)
                    {
                        shareExactNegatives.IntersectWith(group[i].ExactNegativeWords);
                    }
                    else
                    {
                        shareExactNegatives = new HashSet<string>();
                    }
                }
                for (int j = 1; j < group.Count; j++)
                {
                    if (shareNegatives.Count == 0)
                    {
                        break;
                    }
                    if (group[j].NegativeWords != null)
                    {
                        shareNegatives.IntersectWith(group[j].NegativeWords);
                    }
                    else
                    {
                        shareNegatives = new HashSet<string>();
                    }
                }
            }
            // Assigning Text fires TextChanged for each box, which fills in the counters and the
            // initial warnings.
            this.textBox_exactNegativeWords.Text = string.Join("\r\n", shareExactNegatives.ToArray());
            this.textBox_negativeWords.Text = string.Join("\r\n", shareNegatives.ToArray());
        }
    }
}
