using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using RENNOTIA.API.Melrorix;
using RENNOTIA.Bll;
using RENNOTIA.Model.Common;
using Melrorix.Language;
using Melrorix.MyControl;
using Melrorix.Windows.MyClass;

namespace Melrorix.Windows
{
    /// <summary>
    /// 推荐新词: asks the keyword research service for words — from seed words (SeedWordsKR) or
    /// made for the account (CustomWordsKR) — and lists them with their daily searches and
    /// competition. 添加为关键词 closes with the checked words in SelectedWords, which the keyword
    /// tab puts into the "添加/更新多个关键词" dialog, one a line.
    /// </summary>
    public partial class MyKeywordRecommend : MyDialogForm
    {
        public List<string> SelectedWords { get; private set; }

        public MyKeywordRecommend()
        {
            InitializeComponent();
            SelectedWords = new List<string>();
            cbDevice.SelectedIndex = 0;
        }

        private static List<string> Lines(TextBox box)
        {
            return box.Lines.Select(l => l.Trim()).Where(l => l.Length > 0).Distinct().ToList();
        }

        private void btQuery_Click(object sender, EventArgs e)
        {
            List<string> seeds = Lines(tbSeedWords);
            if (rbSeed.Checked && seeds.Count == 0)
            {
                lbError.Text = "请输入种子词";
                return;
            }
            if (!Common.LoginIfNeed())
            {
                return;
            }
            lbError.Text = string.Empty;
            MyKRQueryModel query = new MyKRQueryModel
            {
                IncludeKeywords = Lines(tbInclude),
                ExcludeKeywords = Lines(tbExclude),
                IsRegionWord = cbRegion.Checked,
                // 1 计算机, 2 移动
                DeviceType = cbDevice.SelectedIndex + 1
            };
            MyAuthHeader header = new MyAuthHeader(BUser.LoginUserDicsGet(BUser.CurrentUser));
            IServiceKR service = rbSeed.Checked ? (IServiceKR)new SeedWordsKR(header, query, seeds) : new CustomWordsKR(header, query);
            List<KRResultType> words = null;
            new ShowStateProgress("正在获取推荐关键词...", () => words = service.GetKRWordsModel()).ShowDialog(this);
            dgvWords.Rows.Clear();
            if (words == null)
            {
                lbError.Text = "获取推荐关键词失败";
                return;
            }
            foreach (KRResultType word in words)
            {
                dgvWords.Rows.Add(false, word.Word, word.BroadPV, word.Competition, rbSeed.Checked ? word.SeedWord : word.CpcPlanName + "/" + word.CpcGrpName);
            }
            lbError.Text = string.Format("共{0}个推荐词", words.Count);
        }

        private void btAdd_Click(object sender, EventArgs e)
        {
            dgvWords.EndEdit();
            SelectedWords = dgvWords.Rows.Cast<DataGridViewRow>().Where(r => Convert.ToBoolean(r.Cells[C_Check.Name].Value))
                .Select(r => Convert.ToString(r.Cells[C_Word.Name].Value)).ToList();
            if (SelectedWords.Count == 0)
            {
                lbError.Text = "请勾选要添加的关键词";
                return;
            }
            DialogResult = DialogResult.OK;
            Close();
        }

        private void btClose_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }
    }
}
