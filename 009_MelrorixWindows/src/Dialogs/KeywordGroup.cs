using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Melrorix.Language;
using Melrorix.MyControl;
using Melrorix.Windows.MyClass.ExportLogic;

namespace Melrorix.Windows
{
    /// <summary>
    /// 关键词分组: each keyword goes to the group of a grouping word it matches — 最大匹配: the
    /// keyword contains the word; 离散匹配: the word's characters appear in the keyword in order,
    /// not necessarily together. Of several matching words the longest wins (the first given on
    /// a tie); a keyword that matches none is 未分组. The result can be exported as CSV.
    /// </summary>
    public partial class KeywordGroup : MyDialogForm
    {
        public KeywordGroup()
        {
            InitializeComponent();
            rbMost.Text = AppErrors.MyGroupKeyword1_MostKeyword_Var;
            rbAway.Text = AppErrors.MyGroupKeyword1_Away_Var;
            C_GroupName.HeaderText = AppErrors.KeywordGroup_GroupName_Var;
            C_Keyword.HeaderText = AppErrors.KeywordGroup_Keyword_Var;
        }

        private static bool Matches(string keyword, string word, bool discrete)
        {
            if (!discrete)
            {
                return keyword.IndexOf(word, StringComparison.OrdinalIgnoreCase) >= 0;
            }
            int at = 0;
            foreach (char c in word.ToLower())
            {
                at = keyword.ToLower().IndexOf(c, at);
                if (at < 0)
                {
                    return false;
                }
                at++;
            }
            return true;
        }

        /// <summary> keyword → its group word, null for 未分组. </summary>
        private static List<KeyValuePair<string, string>> Group(IEnumerable<string> keywords, IList<string> words, bool discrete)
        {
            return keywords.Select(k => new KeyValuePair<string, string>(k,
                words.Where(w => Matches(k, w, discrete)).OrderByDescending(w => w.Length).FirstOrDefault())).ToList();
        }

        private static List<string> Lines(TextBox box)
        {
            return box.Lines.Select(l => l.Trim()).Where(l => l.Length > 0).Distinct().ToList();
        }

        private void btGroup_Click(object sender, EventArgs e)
        {
            dgvResult.Rows.Clear();
            foreach (KeyValuePair<string, string> pair in Group(Lines(tbKeywords), Lines(tbWords), rbAway.Checked).OrderBy(p => p.Value == null).ThenBy(p => p.Value))
            {
                dgvResult.Rows.Add(pair.Value ?? AppErrors.KeywordGroup_NotGroup_Var, pair.Key);
            }
        }

        private void btExport_Click(object sender, EventArgs e)
        {
            if (dgvResult.Rows.Count == 0)
            {
                return;
            }
            SaveFileDialog dlg = new SaveFileDialog();
            dlg.Filter = "csv file(*.csv)|*.csv";
            dlg.FileName = "关键词分组_" + DateTime.Now.ToString("yyyyMMdd");
            if (dlg.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            CsvExport csv = new CsvExport(",", false);
            foreach (DataGridViewRow row in dgvResult.Rows)
            {
                csv.AddRow();
                csv[AppErrors.KeywordGroup_GroupName_Var] = row.Cells[C_GroupName.Name].Value;
                csv[AppErrors.KeywordGroup_Keyword_Var] = row.Cells[C_Keyword.Name].Value;
            }
            File.WriteAllText(dlg.FileName, csv.Export(true), Encoding.Default);
            new MyMessageDialog(AppErrors.System_Title_Pompt, AppErrors.KeywordGroup_ExportSuccess_Content, DialogType.SUCCESS, MessageBoxButtons.OK).ShowDialog(this);
        }

        private void btClose_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
