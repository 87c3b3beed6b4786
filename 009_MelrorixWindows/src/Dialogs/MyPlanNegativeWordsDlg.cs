using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using RENNOTIA.Common;
using RENNOTIA.Model;
using Melrorix.MyControl;

namespace Melrorix.Windows
{
    /// <summary>
    /// 否定关键词 of plans: the caller fills the two boxes (one word a line) and reads back
    /// NegativeWords and ExactNegativeWords, trimmed and without repeats (null when empty), as
    /// MyGrpNegativeWordsDlg gives them for groups.
    /// </summary>
    public partial class MyPlanNegativeWordsDlg : MyDialogForm
    {
        public string[] NegativeWords { get; set; }

        public string[] ExactNegativeWords { get; set; }

        /// <summary> 正在编辑的推广计划 </summary>
        public List<MPlan> CurrentPlans { get; set; }

        /// <summary> 所选计划共有的否定关键词、精确否定关键词（调用方填写） </summary>
        public List<string> SharedNegative { get; set; }

        public List<string> SharedExcatNegative { get; set; }

        public MyPlanNegativeWordsDlg()
        {
            InitializeComponent();
            CurrentPlans = new List<MPlan>();
        }

        private static string[] GetWords(string[] lines)
        {
            string[] words = lines.Select(l => MyTools.ReplaceSpace(l.Trim())).Where(l => l.Length > 0)
                .Distinct(StringComparer.OrdinalIgnoreCase).ToArray();
            return words.Length == 0 ? null : words;
        }

        private void button_OK_Click(object sender, EventArgs e)
        {
            NegativeWords = GetWords(textBox_negativeWords.Lines);
            ExactNegativeWords = GetWords(textBox_exactNegativeWords.Lines);
            base.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void button_Cancel_Click(object sender, EventArgs e)
        {
            base.DialogResult = DialogResult.Cancel;
            this.Close();
        }
    }
}
