using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using RENNOTIA.Common;
using RENNOTIA.Model;
using RENNOTIA.Model.MelrorixEnum;
using Melrorix.MyControl;

namespace Melrorix.Windows.MyControl
{
    /// <summary>
    /// 修改页面: the name and the eight sub-links of one page of the selected mobile crown common
    /// keywords. The first keyword's values are shown; a cell whose value differs between the
    /// keywords shows "&lt;各异&gt;" and, left so, keeps each keyword's own value. On OK the
    /// edited keywords are in EditResults (the caller validates and saves them).
    /// </summary>
    public partial class MyMobileCrownCommonKeyPageEdit : MyDialogForm
    {
        private const string iDifferent = "<各异>";
        private const int SUBCHAIN_COUNT = 8;
        private readonly int nameRank;

        public List<MCrownCommonKey> EditResults { get; private set; }

        public MyMobileCrownCommonKeyPageEdit(MobileCrownCommonKeyPageType pageType, List<MCrownCommonKey> crownCommonKeys)
        {
            InitializeComponent();
            EditResults = crownCommonKeys;
            // Page N's name has rank 9 × (N - 1) + 1 and its sub-links the eight ranks after it.
            nameRank = ((int)pageType - 1) * (SUBCHAIN_COUNT + 1) + 1;
            HeaderText = string.Format("修改页面{0}", (int)pageType);
            for (int i = 0; i <= SUBCHAIN_COUNT; i++)
            {
                CrownCommonKeySubchainRank rank = (CrownCommonKeySubchainRank)(nameRank + i);
                dgvPage.Rows.Add(i == 0 ? "页面名称" : "子链" + i, Shared(rank, c => c.Name), i == 0 ? string.Empty : Shared(rank, c => c.Url));
            }
            dgvPage.Rows[0].Cells[C_Url.Name].ReadOnly = true;
        }

        private string Shared(CrownCommonKeySubchainRank rank, Func<MCrownCommonKeySubchain, string> field)
        {
            List<string> values = EditResults.Select(k => Find(k, rank)).Select(c => c == null ? string.Empty : field(c) ?? string.Empty).Distinct().ToList();
            return values.Count > 1 ? iDifferent : values.FirstOrDefault() ?? string.Empty;
        }

        private static MCrownCommonKeySubchain Find(MCrownCommonKey key, CrownCommonKeySubchainRank rank)
        {
            return key.SubchainList == null ? null : key.SubchainList.Find(c => c.Rank == rank);
        }

        private void btOK_Click(object sender, EventArgs e)
        {
            dgvPage.EndEdit();
            for (int i = 0; i <= SUBCHAIN_COUNT; i++)
            {
                CrownCommonKeySubchainRank rank = (CrownCommonKeySubchainRank)(nameRank + i);
                string name = Convert.ToString(dgvPage.Rows[i].Cells[C_Name.Name].Value).Trim();
                string url = Convert.ToString(dgvPage.Rows[i].Cells[C_Url.Name].Value).Trim();
                foreach (MCrownCommonKey key in EditResults)
                {
                    MCrownCommonKeySubchain chain = Find(key, rank);
                    if (chain == null)
                    {
                        if (name.Length == 0 || name == iDifferent)
                        {
                            continue;
                        }
                        chain = new MCrownCommonKeySubchain { Rank = rank, Extraideauuid = key.Extraideauuid, Name = string.Empty, NameBackup = string.Empty, Url = string.Empty, UrlBackup = string.Empty };
                        if (key.SubchainList == null)
                        {
                            key.SubchainList = new List<MCrownCommonKeySubchain>();
                        }
                        key.SubchainList.Add(chain);
                    }
                    if (name != iDifferent)
                    {
                        chain.Name = name;
                        chain.NameTag = chain.Name == chain.NameBackup ? ColumnState.Normal : ColumnState.Modify;
                    }
                    if (i > 0 && url != iDifferent)
                    {
                        chain.Url = url.Length == 0 ? url : MyTools.AddHttpHeader(url);
                        chain.UrlTag = chain.Url == chain.UrlBackup ? ColumnState.Normal : ColumnState.Modify;
                    }
                }
            }
            DialogResult = DialogResult.OK;
            MyTools.FormClose(this);
        }

        private void btCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            MyTools.FormClose(this);
        }
    }
}
