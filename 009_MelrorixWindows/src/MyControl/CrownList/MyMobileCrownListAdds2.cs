/*
 * Second step of a two-dialog flow for entering a mobile crown list: a grid of up to 4 by 4 text
 * and URL boxes, row and column count pickers, a text-only or text-with-URL choice per column, and
 * a live HTML preview in a WebBrowser. Every edit passes through tb_TextChanged, which normalizes
 * the box, cuts it to its byte limit, updates its counter label and rebuilds the preview; count
 * changes resize the grid and also rebuild the preview. On OK, SetCrownList turns the 16 boxes
 * into a 36-cell template, PreValidate checks it, and SaveCrownList clones it once per group in
 * SelectModel and inserts the copies inside a progress dialog. The static Instance properties of
 * this dialog and of the step-1 dialog tie the two together, and closing this one also closes step
 * 1.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Melrorix.MyControl;
using RENNOTIA.Common;
using RENNOTIA.Model;
using RENNOTIA.Bll;

namespace Melrorix.Windows.MyControl.CrownList
{
    /// <summary>
    /// 皇冠列表添加窗体
    /// </summary>
    public partial class MyMobileCrownListAdds2 : MyDialogForm
    {
        /// <summary>
        /// 单列宽度
        /// </summary>
        private float pRowColWidth = 0f;

        /// <summary>
        /// 单行高度
        /// </summary>
        private float pRowColHeight = 0f;

        /// <summary>
        /// 总行数
        /// </summary>
        private int nRowTotal = 0;

        /// <summary>
        /// 总列数
        /// </summary>
        private int nColTotal = 0;

        /// <summary>
        /// 账户数据库关键字
        /// </summary>
        private DBKey aDbKey = null;

        /// <summary>
        /// 当前账户
        /// </summary>
        private MAccount aAccount;

        /// <summary>
        /// 静态访问
        /// </summary>
        public static MyMobileCrownListAdds2 Instance { get; set; }

        /// <summary>
        /// Backing field for SelectModel. Its Groupuuids map, keyed by plan uuid with a list of
        /// group uuids for each, decides which groups SaveCrownList writes to. Its Planuuids are
        /// refreshed in the account tree after saving.
        /// </summary>
        private TreeViewModel selectModel;
        /// <summary>
        /// 选择的队象
        /// </summary>
        public TreeViewModel SelectModel
        {
            get { return selectModel; }
            set { selectModel = value; }
        }

        /// <summary>
        /// Column count applied by the previous ShowColumns call. It starts at 3 to match the index
        /// that MyCrownListAdds2_Shown selects, so the first call with 3 does not reset the URL
        /// choices.
        /// </summary>
        private int lastNCol = 3;

        /// <summary>
        /// 构造函数
        /// </summary>
        public MyMobileCrownListAdds2(TreeViewModel model)
        {
            InitializeComponent();

            // SelectModel is stored before the form is shown so SaveCrownList can read the target
            // plans and groups; Instance lets other code reach this open dialog.
            SelectModel = model;
            Instance = this;
            for (int i = 1; i < nRowTotal; i++)
            {
                tbpRowsColumns.RowStyles[i].SizeType = SizeType.Absolute;
            }
            for (int i = 1; i < nColTotal; i++)
            {
                tbpRowsColumns.ColumnStyles[i].SizeType = SizeType.Absolute;
            }
            // Undocking lets ShowColumns and ShowRows size the table by hand; docked with Top or
            // Fill, the container would override the Width and Height set there.
            plShow.Dock = DockStyle.None;
            tbpRowsColumns.Dock = DockStyle.None;
            // Width of one data column is the table's designer width minus the 108-pixel header
            // column, split over four columns: (923 − 108) / 4 = 203.75. The formula reads the
            // header style's Width as pixels.
            pRowColWidth = (tbpRowsColumns.Width - tbpRowsColumns.ColumnStyles[0].Width) / 4f;
            // Height of one data row, likewise: (331 − 33) / 4 = 74.5 pixels with the designer
            // sizes.
            pRowColHeight = (tbpRowsColumns.Height - tbpRowsColumns.RowStyles[0].Height) / 4f;
            // Both totals include the header row and column, so they are 5, and the loops in
            // ShowRows and ShowColumns visit indexes 1 to 4.
            nRowTotal = tbpRowsColumns.RowCount;
            nColTotal = tbpRowsColumns.ColumnCount;
            // The combo boxes offer only 2, 3 and 4; MyCrownListAdds2_Shown selects index 1, the
            // value 3, in both.
            cbRow.Items.Add("2");
            cbRow.Items.Add("3");
            cbRow.Items.Add("4");
            cbCol.Items.Add("2");
            cbCol.Items.Add("3");
            cbCol.Items.Add("4");
            // Every column starts as text only, because rbText1 to rbText4 are checked in the
            // designer, so all sixteen URL boxes start disabled. rbTextUrl_CheckedChanged enables
            // them one column at a time.
            tbUrl11.Enabled = false;
            tbUrl21.Enabled = false;
            tbUrl31.Enabled = false;
            tbUrl41.Enabled = false;
            tbUrl12.Enabled = false;
            tbUrl22.Enabled = false;
            tbUrl32.Enabled = false;
            tbUrl42.Enabled = false;
            tbUrl13.Enabled = false;
            tbUrl23.Enabled = false;
            tbUrl33.Enabled = false;
            tbUrl43.Enabled = false;
            tbUrl14.Enabled = false;
            tbUrl24.Enabled = false;
            tbUrl34.Enabled = false;
            tbUrl44.Enabled = false;
        }

        /// <summary>
        /// 设置列数
        /// </summary>
        private void ShowColumns(int nCol)
        {
            // The tip mirrors the URL-column limit that rbTextUrl_CheckedChanged enforces: one URL
            // column when there are 2 columns, two otherwise.
            lbTip.Text = nCol == 2 ? "填写要求：（1）每一行的文字总字节数应在20-40个之间；（2）表格的总列数是2，文字可带URL的最大列数是1；"
                : "填写要求：（1）每一行的文字总字节数应在20-40个之间；（2）表格的总列数是3,4，文字可带URL的最大列数是2；";
            // Layout is suspended on both the table and the form so that the width change and the
            // column style updates are not laid out one by one.
            tbpRowsColumns.SuspendLayout();
            this.SuspendLayout();
            // Table width is the header cell width plus its left and right margins plus nCol data
            // columns: 106 + 1 + 1 + 3 × 203.75 = 719.25, which Convert.ToInt32 rounds to 719.
            // With 4 columns the width is 923, the designer width.
            tbpRowsColumns.Width = Convert.ToInt32(plRow0Col0.Width + plRow0Col0.Margin.Left + plRow0Col0.Margin.Right + nCol * pRowColWidth);
            // Index 0 is the header column and is never changed here.
            for (int i = 1; i < nColTotal; i++)
            {
                if (i > nCol)
                {
                    // A column beyond the chosen count gets width 0 and is forced back to text
                    // only by checking rbText{i}. That unchecks its URL button, which raises
                    // rbTextUrl_CheckedChanged; the handler disables the column's URL boxes and
                    // drops the column from the URL-column count.
                    tbpRowsColumns.ColumnStyles[i].Width = 0;
                    RadioButton tmp = FindControlByName(string.Format("rbText{0}", i)) as RadioButton;
                    if (tmp != null)
                    {
                        tmp.Checked = true;
                    }
                }
                else
                {
                    tbpRowsColumns.ColumnStyles[i].Width = pRowColWidth;
                }
            }
            // When the column count drops, every column returns to text only, including the ones
            // still visible; when it rises, existing choices are kept. Example: going from 4 to 3
            // clears a URL choice on column 1, but going from 3 to 4 does not.
            if (nCol < lastNCol)
            {
                rbText1.Checked = true;
                rbText2.Checked = true;
                rbText3.Checked = true;
                rbText4.Checked = true;
            }
            lastNCol = nCol;
            tbpRowsColumns.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// 设置行数
        /// </summary>
        private void ShowRows(int nRow)
        {
            tbpRowsColumns.SuspendLayout();
            this.SuspendLayout();
            // Table height is the header cell height plus its top and bottom margins plus nRow
            // data rows: 31 + 1 + 1 + 3 × 74.5 = 256.5, which Convert.ToInt32 rounds to the even
            // 256. With 4 rows the height is 331, the designer height.
            tbpRowsColumns.Height = Convert.ToInt32(plRow0Col0.Height + plRow0Col0.Margin.Top + plRow0Col0.Margin.Bottom + nRow * pRowColHeight);
            for (int i = 1; i < nRowTotal; i++)
            {
                // Rows past the chosen count get height 0 but their boxes keep their text.
                // SetCrownList blanks those names instead, and the preview does not read those
                // rows.
                if (i > nRow)
                {
                    tbpRowsColumns.RowStyles[i].Height = 0;
                }
                else
                {
                    tbpRowsColumns.RowStyles[i].Height = pRowColHeight;
                }
            }
            tbpRowsColumns.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// 行数变更事件
        /// </summary>
        private void cbRow_SelectedIndexChanged(object sender, EventArgs e)
        {
            // int.Parse only ever sees the fixed items 2 to 4 here. The preview is rebuilt even
            // with no selection; in that case SetCrownListViewHtml falls back to 4 rows.
            if (cbRow.SelectedItem != null && int.Parse(cbRow.SelectedItem.ToString()) > 0)
            {
                int nRow = int.Parse(cbRow.SelectedItem.ToString());
                ShowRows(nRow);
            }

            SetCrownListViewHtml();
        }

        /// <summary>
        /// 列数变更事件
        /// </summary>
        private void cbCol_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Same pattern as cbRow_SelectedIndexChanged: resize only for a selected positive
            // count, then always rebuild the preview.
            if (cbCol.SelectedItem != null && int.Parse(cbCol.SelectedItem.ToString()) > 0)
            {
                ShowColumns(int.Parse(cbCol.SelectedItem.ToString()));
            }

            SetCrownListViewHtml();
        }

        /// <summary>
        /// 皇冠列表添加窗体加载
        /// </summary>
        private void MyCrownListAdds2_Load(object sender, EventArgs e)
        {
            // Without a current user nothing below runs: no account key, no account, the step-1
            // dialog is not hidden and no preview is built.
            if (BUser.CurrentUser == null) return;
            // Account-type key built from the user's account id. Every later BAccount, BGroup and
            // BCrownList call in this form goes through it.
            aDbKey = new DBKey { Type = DBType.Account, Key = BUser.CurrentUser.AccountID.ToString() };
            // This account supplies the domains that SaveCrownList passes to PreValidate.
            aAccount = BAccount.GetAccountByAccountId(aDbKey, BUser.CurrentUser.AccountID);

            BringToFront();
            // Hides the step-1 dialog (when one opened this step) while this one is open; btPriv_Click shows it again.
            MyMobileCrownListAdds.Instance?.Hide();
            // This first preview is built before MyCrownListAdds2_Shown selects the counts, so it
            // uses the 4 by 4 fallback. Shown then rebuilds it at 3 by 3.
            SetCrownListViewHtml();
        }

        private void refreshWebBrowser(WebBrowser webBrowswer, string html)
        {
            // Navigating to about:blank, then writing an empty string into the current document if
            // one exists, discards the old preview before the new HTML is assigned through
            // DocumentText.
            webBrowswer.Navigate("about:blank");
            HtmlDocument doc = webBrowswer.Document;
            if (doc != null)
            {
                doc.Write(string.Empty);
            }
            webBrowswer.DocumentText = html;
        }

        private Control FindControlByName(string name)
        {
            Control parent = this;
            if (parent != null)
            {
                // Controls.Find with searchAllChildren set to true searches every nested panel, so
                // a name such as tbText23 is found inside its table cell. The first match is
                // returned, or null when there is none.
                Control[] cts = parent.Controls.Find(name, true);
                if (cts != null && cts.Length > 0)
                {
                    return cts[0];
                }
            }
            return null;
        }

        /// <summary>
        /// 设置皇冠列表预览
        /// </summary>
        private void SetCrownListViewHtml()
        {
            // The template comes from application settings. The code later replaces three markers
            // in it: ApplicationPath, {MobileCrownList} and {MobileCrownListExtend}.
            string html = Melrorix.Language.AppSetting.MobileCrownListPreview;

            // rowColumnFormat is formatted with a row and column number to label placeholder cells
            // when no text has been entered.
            string rowColumnFormat = Melrorix.Language.AppSetting.MobileCrownListRowColumnFormat;
            // Each cell becomes a link whose target is javascript:void(0), so clicking it in the
            // preview does not navigate.
            string CrownListFormatter = "\t      <a href=\"javascript:void(0)\">{0}</a>";

            int nRow = 0;
            int nCol = 0;
            // Before any count is selected, for example during MyCrownListAdds2_Load, the preview
            // assumes 4 rows and 4 columns.
            if (cbRow.SelectedItem == null || !int.TryParse(cbRow.SelectedItem.ToString(), out nRow)) nRow = 4;
            if (cbCol.SelectedItem == null || !int.TryParse(cbCol.SelectedItem.ToString(), out nCol)) nCol = 4;
            string span0 = string.Empty;
            string line = string.Empty;
            string url0 = string.Empty;
            string extendHtml = string.Empty;
            List<string> contents = new List<string>();
            for (int i = 1; i <= nRow; i++)
            {
                line = string.Empty;
                for (int j = 1; j <= nCol; j++)
                {
                    // Box names follow tbText{row}{column}, so row 2, column 3 is tbText23. Only
                    // the chosen rows and columns are read, so text left in hidden cells does not
                    // appear.
                    span0 = string.Format("tbText{0}{1}", i, j);
                    Control tmp = null;
                    if ((tmp = FindControlByName(span0)) != null)
                    {
                        MyBaseTextBox inputtmp = (MyBaseTextBox)tmp;
                        // Emptiness is tested on the untrimmed text, so a box holding only spaces
                        // still adds a link with empty text.
                        if (inputtmp != null && !string.IsNullOrEmpty(inputtmp.Text))
                        {
                            // Ampersands are escaped first so that the &lt; and &gt; produced next
                            // are not turned into &amp;lt; and &amp;gt;.
                            line += string.Format(CrownListFormatter, inputtmp.Text.Trim().Replace("&", "&amp;").Replace("<", "&lt;").Replace(">", "&gt;"));
                        }
                    }
                }
                // A row whose cells are all empty adds nothing, so contents holds only non-empty
                // rows, packed together. With text only in rows 1 and 3, contents has two entries.
                if (!string.IsNullOrEmpty(line))
                {
                    line = "\t\t\t<div>" + line + "\t\t\t</div>";
                    contents.Add(line);
                }
            }
            line = string.Empty;
            extendHtml = string.Empty;
            // With no text at all, the preview shows labelled placeholders. Rows 1 and 2 go to the
            // main block and rows 3 up to nRow go to the extended block. With nRow = 2 the second
            // loop does not run and the extended block stays empty.
            if (contents.Count == 0)
            {
                for (int i = 1; i <= 2; i++)
                {
                    line += "\t\t\t<div>";
                    for (int j = 1; j <= nCol; j++)
                    {
                        line += string.Format(CrownListFormatter, 
                            string.Format(rowColumnFormat, i, j));
                    }
                    line += "\t\t\t</div>";
                }
                for (int i = 3; i <= nRow; i++)
                {
                    extendHtml += "\t\t\t<div>";
                    for (int j = 1; j <= nCol; j++)
                    {
                        extendHtml += string.Format(CrownListFormatter, 
                            string.Format(rowColumnFormat, i, j));
                    }
                    extendHtml += "\t\t\t</div>";
                }
            }
            else
            {
                // Otherwise the first two non-empty rows fill the main block and any others go to
                // the extended block. In the rows 1 and 3 example, both rows land in the main
                // block.
                for (int i = 0; i < 2 && i < contents.Count; i++)
                {
                    line += contents[i];
                }
                if (contents.Count >= 3)
                {
                    for (int i = 2; i < contents.Count; i++)
                    {
                        extendHtml += contents[i];
                    }
                }
            }
            // ApplicationPath becomes the install directory. Then every backslash in the whole
            // page, including any typed into a cell, turns into a forward slash before display.
            html = html.Replace("ApplicationPath", MyMainForm.INSTALL_DIRECTORY);
            html = html.Replace("{MobileCrownList}", line);
            html = html.Replace("{MobileCrownListExtend}", extendHtml);
            refreshWebBrowser(webBrowser1, html.Replace(@"\", "/"));
        }

        /// <summary>
        /// 录入界面设置皇冠列表
        /// </summary>
        /// <returns>皇冠列表</returns>
        public MCrownList SetCrownList(out bool[] isContainUrls)
        {
            // Builds a new, unsaved template from the current grid; SaveCrownList later clones it
            // once per group.
            MCrownList aCrownList = new MCrownList();
            // One flag per column, true when the column is set to text with URL. Entries 5 and 6
            // are always false because the form has four columns. The array goes to PreValidate
            // together with the template.
            isContainUrls = new bool[] { rbText1.Checked ? false : true, rbText2.Checked ? false : true, rbText3.Checked ? false : true, rbText4.Checked ? false : true, false, false };
            // Counts are read only when an item is selected. The Name blanking below compares
            // against these properties.
            if (cbCol.SelectedItem != null) aCrownList.ColCount = int.Parse(cbCol.SelectedItem.ToString());
            if (cbRow.SelectedItem != null) aCrownList.RowCount = int.Parse(cbRow.SelectedItem.ToString());
            // Always 36 subchains, six per row for six rows, in Rank order Row1Subchain1 to Row6Subchain6;
            // rows 5–6 and columns 5–6 stay empty. Name is blanked for cells outside the chosen
            // rows or columns, while Url depends only on the column's radio button. Rows 1–2 and
            // columns 1–2 are never blanked, since the minimum count is 2. Extraideauuid copies
            // the template's value here; SaveCrownList replaces it for each ad group.
            aCrownList.SubchainList = new List<MCrownListSubchain>
            {
                //row1
                new MCrownListSubchain 
                { 
                    // Name and NameBackup take the same trimmed text, as do Url and UrlBackup.
                    // MyTools.AddHttpHeader is applied only to URLs in text-with-URL columns, and
                    // a text-only column stores empty URLs even if its disabled boxes still hold
                    // text.
                    Name = tbText11.Text.Trim(), 
                    NameBackup = tbText11.Text.Trim(), 
                    NameTag =  MelrorixEnum.ColumnState.Normal, 
                    Url = rbText1.Checked ? string.Empty : MyTools.AddHttpHeader(tbUrl11.Text.Trim()),
                    UrlBackup = rbText1.Checked ? string.Empty : MyTools.AddHttpHeader(tbUrl11.Text.Trim()),
                    UrlTag = MelrorixEnum.ColumnState.Normal,
                    Extraideauuid = aCrownList.Extraideauuid, 
                    Rank = CrownListSubchainRank.Row1Subchain1
                },
                new MCrownListSubchain 
                { 
                    Name = tbText12.Text.Trim(), 
                    NameBackup = tbText12.Text.Trim(),
                    NameTag =  MelrorixEnum.ColumnState.Normal, 
                    Url = rbText2.Checked ? string.Empty : MyTools.AddHttpHeader(tbUrl12.Text.Trim()),
                    UrlBackup = rbText2.Checked ? string.Empty : MyTools.AddHttpHeader(tbUrl12.Text.Trim()),
                    UrlTag = MelrorixEnum.ColumnState.Normal,
                    Extraideauuid = aCrownList.Extraideauuid, 
                    Rank = CrownListSubchainRank.Row1Subchain2
                },
                new MCrownListSubchain 
                { 
                    Name = aCrownList.ColCount < 3 ? string.Empty : tbText13.Text.Trim(), 
                    NameBackup = aCrownList.ColCount < 3 ? string.Empty : tbText13.Text.Trim(),
                    NameTag =  MelrorixEnum.ColumnState.Normal, 
                    Url = rbText3.Checked ? string.Empty : MyTools.AddHttpHeader(tbUrl13.Text.Trim()),
                    UrlBackup = rbText3.Checked ? string.Empty : MyTools.AddHttpHeader(tbUrl13.Text.Trim()),
                    UrlTag = MelrorixEnum.ColumnState.Normal,
                    Extraideauuid = aCrownList.Extraideauuid, 
                    Rank = CrownListSubchainRank.Row1Subchain3
                },
                new MCrownListSubchain 
                { 
                    Name = aCrownList.ColCount < 4 ? string.Empty : tbText14.Text.Trim(), 
                    NameBackup = aCrownList.ColCount < 4 ? string.Empty : tbText14.Text.Trim(),
                    NameTag =  MelrorixEnum.ColumnState.Normal, 
                    Url = rbText4.Checked ? string.Empty : MyTools.AddHttpHeader(tbUrl14.Text.Trim()),
                    UrlBackup = rbText4.Checked ? string.Empty : MyTools.AddHttpHeader(tbUrl14.Text.Trim()),
                    UrlTag = MelrorixEnum.ColumnState.Normal,
                    Extraideauuid = aCrownList.Extraideauuid, 
                    Rank = CrownListSubchainRank.Row1Subchain4
                },
                new MCrownListSubchain 
                { 
                    Name = string.Empty, 
                    NameBackup = string.Empty,
                    NameTag =  MelrorixEnum.ColumnState.Normal, 
                    Url = string.Empty, 
                    UrlBackup = string.Empty,
                    UrlTag = MelrorixEnum.ColumnState.Normal,
                    Extraideauuid = aCrownList.Extraideauuid, 
                    Rank = CrownListSubchainRank.Row1Subchain5
                },
                new MCrownListSubchain 
                { 
                    Name = string.Empty, 
                    NameBackup = string.Empty,
                    NameTag =  MelrorixEnum.ColumnState.Normal, 
                    Url = string.Empty, 
                    UrlBackup = string.Empty,
                    UrlTag = MelrorixEnum.ColumnState.Normal,
                    Extraideauuid = aCrownList.Extraideauuid, 
                    Rank = CrownListSubchainRank.Row1Subchain6
                },
                //row2
                new MCrownListSubchain 
                { 
                    Name = tbText21.Text.Trim(), 
                    NameBackup = tbText21.Text.Trim(),
                    NameTag =  MelrorixEnum.ColumnState.Normal, 
                    Url = rbText1.Checked ? string.Empty : MyTools.AddHttpHeader(tbUrl21.Text.Trim()),
                    UrlBackup = rbText1.Checked ? string.Empty : MyTools.AddHttpHeader(tbUrl21.Text.Trim()),
                    UrlTag = MelrorixEnum.ColumnState.Normal,
                    Extraideauuid = aCrownList.Extraideauuid, 
                    Rank = CrownListSubchainRank.Row2Subchain1
                },
                new MCrownListSubchain 
                { 
                    Name = tbText22.Text.Trim(), 
                    NameBackup = tbText22.Text.Trim(),
                    NameTag =  MelrorixEnum.ColumnState.Normal, 
                    Url = rbText2.Checked ? string.Empty : MyTools.AddHttpHeader(tbUrl22.Text.Trim()),
                    UrlBackup = rbText2.Checked ? string.Empty : MyTools.AddHttpHeader(tbUrl22.Text.Trim()),
                    UrlTag = MelrorixEnum.ColumnState.Normal,
                    Extraideauuid = aCrownList.Extraideauuid, 
                    Rank = CrownListSubchainRank.Row2Subchain2
                },
                new MCrownListSubchain 
                { 
                    Name = aCrownList.ColCount < 3 ? string.Empty : tbText23.Text.Trim(), 
                    NameBackup = aCrownList.ColCount < 3 ? string.Empty : tbText23.Text.Trim(),
                    NameTag =  MelrorixEnum.ColumnState.Normal, 
                    Url = rbText3.Checked ? string.Empty : MyTools.AddHttpHeader(tbUrl23.Text.Trim()),
                    UrlBackup = rbText3.Checked ? string.Empty : MyTools.AddHttpHeader(tbUrl23.Text.Trim()),
                    UrlTag = MelrorixEnum.ColumnState.Normal,
                    Extraideauuid = aCrownList.Extraideauuid, 
                    Rank = CrownListSubchainRank.Row2Subchain3
                },
                new MCrownListSubchain 
                { 
                    Name = aCrownList.ColCount < 4 ? string.Empty : tbText24.Text.Trim(), 
                    NameBackup = aCrownList.ColCount < 4 ? string.Empty : tbText24.Text.Trim(),
                    NameTag =  MelrorixEnum.ColumnState.Normal, 
                    Url = rbText4.Checked ? string.Empty : MyTools.AddHttpHeader(tbUrl24.Text.Trim()),
                    UrlBackup = rbText4.Checked ? string.Empty : MyTools.AddHttpHeader(tbUrl24.Text.Trim()),
                    UrlTag = MelrorixEnum.ColumnState.Normal,
                    Extraideauuid = aCrownList.Extraideauuid, 
                    Rank = CrownListSubchainRank.Row2Subchain4
                },
                new MCrownListSubchain 
                { 
                    Name = string.Empty, 
                    NameBackup = string.Empty,
                    NameTag =  MelrorixEnum.ColumnState.Normal, 
                    Url = string.Empty, 
                    UrlBackup = string.Empty,
                    UrlTag = MelrorixEnum.ColumnState.Normal,
                    Extraideauuid = aCrownList.Extraideauuid, 
                    Rank = CrownListSubchainRank.Row2Subchain5
                },
                new MCrownListSubchain 
                { 
                    Name = string.Empty, 
                    NameBackup = string.Empty,
                    NameTag =  MelrorixEnum.ColumnState.Normal, 
                    Url = string.Empty, 
                    UrlBackup = string.Empty,
                    UrlTag = MelrorixEnum.ColumnState.Normal,
                    Extraideauuid = aCrownList.Extraideauuid, 
                    Rank = CrownListSubchainRank.Row2Subchain6
                },
                //row3
                new MCrownListSubchain 
                { 
                    Name = aCrownList.RowCount < 3 ? string.Empty : tbText31.Text.Trim(), 
                    NameBackup = aCrownList.RowCount < 3 ? string.Empty : tbText31.Text.Trim(),
                    NameTag =  MelrorixEnum.ColumnState.Normal, 
                    Url = rbText1.Checked ? string.Empty : MyTools.AddHttpHeader(tbUrl31.Text.Trim()),
                    UrlBackup = rbText1.Checked ? string.Empty : MyTools.AddHttpHeader(tbUrl31.Text.Trim()),
                    UrlTag = MelrorixEnum.ColumnState.Normal,
                    Extraideauuid = aCrownList.Extraideauuid, 
                    Rank = CrownListSubchainRank.Row3Subchain1
                },
                new MCrownListSubchain 
                { 
                    Name = aCrownList.RowCount < 3 ? string.Empty : tbText32.Text.Trim(), 
                    NameBackup = aCrownList.RowCount < 3 ? string.Empty : tbText32.Text.Trim(),
                    NameTag =  MelrorixEnum.ColumnState.Normal, 
                    Url = rbText2.Checked ? string.Empty : MyTools.AddHttpHeader(tbUrl32.Text.Trim()),
                    UrlBackup = rbText2.Checked ? string.Empty : MyTools.AddHttpHeader(tbUrl32.Text.Trim()),
                    UrlTag = MelrorixEnum.ColumnState.Normal,
                    Extraideauuid = aCrownList.Extraideauuid, 
                    Rank = CrownListSubchainRank.Row3Subchain2
                },
                new MCrownListSubchain 
                { 
                    Name = aCrownList.RowCount < 3 || aCrownList.ColCount < 3 ? string.Empty : tbText33.Text.Trim(), 
                    NameBackup = aCrownList.RowCount < 3 || aCrownList.ColCount < 3 ? string.Empty : tbText33.Text.Trim(),
                    NameTag =  MelrorixEnum.ColumnState.Normal, 
                    Url = rbText3.Checked ? string.Empty : MyTools.AddHttpHeader(tbUrl33.Text.Trim()),
                    UrlBackup = rbText3.Checked ? string.Empty : MyTools.AddHttpHeader(tbUrl33.Text.Trim()),
                    UrlTag = MelrorixEnum.ColumnState.Normal,
                    Extraideauuid = aCrownList.Extraideauuid, 
                    Rank = CrownListSubchainRank.Row3Subchain3
                },
                new MCrownListSubchain 
                { 
                    Name = aCrownList.RowCount < 3 || aCrownList.ColCount < 4 ? string.Empty : tbText34.Text.Trim(), 
                    NameBackup = aCrownList.RowCount < 3 || aCrownList.ColCount < 4 ? string.Empty : tbText34.Text.Trim(),
                    NameTag =  MelrorixEnum.ColumnState.Normal, 
                    Url = rbText4.Checked ? string.Empty : MyTools.AddHttpHeader(tbUrl34.Text.Trim()),
                    UrlBackup = rbText4.Checked ? string.Empty : MyTools.AddHttpHeader(tbUrl34.Text.Trim()),
                    UrlTag = MelrorixEnum.ColumnState.Normal,
                    Extraideauuid = aCrownList.Extraideauuid, 
                    Rank = CrownListSubchainRank.Row3Subchain4
                },
                new MCrownListSubchain 
                { 
                    Name = string.Empty, 
                    NameBackup = string.Empty,
                    NameTag =  MelrorixEnum.ColumnState.Normal, 
                    Url = string.Empty, 
                    UrlBackup = string.Empty,
                    UrlTag = MelrorixEnum.ColumnState.Normal,
                    Extraideauuid = aCrownList.Extraideauuid, 
                    Rank = CrownListSubchainRank.Row3Subchain5
                },
                new MCrownListSubchain 
                { 
                    Name = string.Empty, 
                    NameBackup = string.Empty,
                    NameTag =  MelrorixEnum.ColumnState.Normal, 
                    Url = string.Empty, 
                    UrlBackup = string.Empty,
                    UrlTag = MelrorixEnum.ColumnState.Normal,
                    Extraideauuid = aCrownList.Extraideauuid, 
                    Rank = CrownListSubchainRank.Row3Subchain6
                },
                //row4
                new MCrownListSubchain 
                { 
                    Name = aCrownList.RowCount < 4 ? string.Empty : tbText41.Text.Trim(), 
                    NameBackup = aCrownList.RowCount < 4 ? string.Empty : tbText41.Text.Trim(),
                    NameTag =  MelrorixEnum.ColumnState.Normal, 
                    Url = rbText1.Checked ? string.Empty : MyTools.AddHttpHeader(tbUrl41.Text.Trim()),
                    UrlBackup = rbText1.Checked ? string.Empty : MyTools.AddHttpHeader(tbUrl41.Text.Trim()),
                    UrlTag = MelrorixEnum.ColumnState.Normal,
                    Extraideauuid = aCrownList.Extraideauuid, 
                    Rank = CrownListSubchainRank.Row4Subchain1
                },
                new MCrownListSubchain 
                { 
                    Name = aCrownList.RowCount < 4 ? string.Empty : tbText42.Text.Trim(), 
                    NameBackup = aCrownList.RowCount < 4 ? string.Empty : tbText42.Text.Trim(),
                    NameTag =  MelrorixEnum.ColumnState.Normal, 
                    Url = rbText2.Checked ? string.Empty : MyTools.AddHttpHeader(tbUrl42.Text.Trim()),
                    UrlBackup = rbText2.Checked ? string.Empty : MyTools.AddHttpHeader(tbUrl42.Text.Trim()),
                    UrlTag = MelrorixEnum.ColumnState.Normal,
                    Extraideauuid = aCrownList.Extraideauuid, 
                    Rank = CrownListSubchainRank.Row4Subchain2
                },
                new MCrownListSubchain 
                { 
                    Name = aCrownList.RowCount < 4 || aCrownList.ColCount < 3 ? string.Empty : tbText43.Text.Trim(), 
                    NameBackup = aCrownList.RowCount < 4 || aCrownList.ColCount < 3 ? string.Empty : tbText43.Text.Trim(),
                    NameTag =  MelrorixEnum.ColumnState.Normal, 
                    Url = rbText3.Checked ? string.Empty : MyTools.AddHttpHeader(tbUrl43.Text.Trim()),
                    UrlBackup = rbText3.Checked ? string.Empty : MyTools.AddHttpHeader(tbUrl43.Text.Trim()),
                    UrlTag = MelrorixEnum.ColumnState.Normal,
                    Extraideauuid = aCrownList.Extraideauuid, 
                    Rank = CrownListSubchainRank.Row4Subchain3
                },
                new MCrownListSubchain 
                { 
                    Name = aCrownList.RowCount < 4 || aCrownList.ColCount < 4 ? string.Empty : tbText44.Text.Trim(), 
                    NameBackup = aCrownList.RowCount < 4 || aCrownList.ColCount < 4 ? string.Empty : tbText44.Text.Trim(),
                    NameTag =  MelrorixEnum.ColumnState.Normal, 
                    Url = rbText4.Checked ? string.Empty : MyTools.AddHttpHeader(tbUrl44.Text.Trim()),
                    UrlBackup = rbText4.Checked ? string.Empty : MyTools.AddHttpHeader(tbUrl44.Text.Trim()),
                    UrlTag = MelrorixEnum.ColumnState.Normal,
                    Extraideauuid = aCrownList.Extraideauuid, 
                    Rank = CrownListSubchainRank.Row4Subchain4
                },
                new MCrownListSubchain 
                { 
                    Name = string.Empty, 
                    NameBackup = string.Empty,
                    NameTag =  MelrorixEnum.ColumnState.Normal, 
                    Url = string.Empty, 
                    UrlBackup = string.Empty,
                    UrlTag = MelrorixEnum.ColumnState.Normal,
                    Extraideauuid = aCrownList.Extraideauuid, 
                    Rank = CrownListSubchainRank.Row4Subchain5
                },
                new MCrownListSubchain 
                { 
                    Name = string.Empty, 
                    NameBackup = string.Empty,
                    NameTag =  MelrorixEnum.ColumnState.Normal, 
                    Url = string.Empty, 
                    UrlBackup = string.Empty,
                    UrlTag = MelrorixEnum.ColumnState.Normal,
                    Extraideauuid = aCrownList.Extraideauuid, 
                    Rank = CrownListSubchainRank.Row4Subchain6
                },
                new MCrownListSubchain 
                { 
                    Name = string.Empty, 
                    NameBackup = string.Empty,
                    NameTag =  MelrorixEnum.ColumnState.Normal, 
                    Url = string.Empty, 
                    UrlBackup = string.Empty,
                    UrlTag = MelrorixEnum.ColumnState.Normal,
                    Extraideauuid = aCrownList.Extraideauuid, 
                    Rank = CrownListSubchainRank.Row5Subchain1
                },
                new MCrownListSubchain 
                { 
                    Name = string.Empty, 
                    NameBackup = string.Empty,
                    NameTag =  MelrorixEnum.ColumnState.Normal, 
                    Url = string.Empty, 
                    UrlBackup = string.Empty,
                    UrlTag = MelrorixEnum.ColumnState.Normal,
                    Extraideauuid = aCrownList.Extraideauuid, 
                    Rank = CrownListSubchainRank.Row5Subchain2
                },
                new MCrownListSubchain 
                { 
                    Name = string.Empty, 
                    NameBackup = string.Empty,
                    NameTag =  MelrorixEnum.ColumnState.Normal, 
                    Url = string.Empty, 
                    UrlBackup = string.Empty,
                    UrlTag = MelrorixEnum.ColumnState.Normal,
                    Extraideauuid = aCrownList.Extraideauuid, 
                    Rank = CrownListSubchainRank.Row5Subchain3
                },
                new MCrownListSubchain 
                { 
                    Name = string.Empty, 
                    NameBackup = string.Empty,
                    NameTag =  MelrorixEnum.ColumnState.Normal, 
                    Url = string.Empty, 
                    UrlBackup = string.Empty,
                    UrlTag = MelrorixEnum.ColumnState.Normal,
                    Extraideauuid = aCrownList.Extraideauuid, 
                    Rank = CrownListSubchainRank.Row5Subchain4
                },
                new MCrownListSubchain 
                { 
                    Name = string.Empty, 
                    NameBackup = string.Empty,
                    NameTag =  MelrorixEnum.ColumnState.Normal, 
                    Url = string.Empty, 
                    UrlBackup = string.Empty,
                    UrlTag = MelrorixEnum.ColumnState.Normal,
                    Extraideauuid = aCrownList.Extraideauuid, 
                    Rank = CrownListSubchainRank.Row5Subchain5
                },
                new MCrownListSubchain 
                { 
                    Name = string.Empty, 
                    NameBackup = string.Empty,
                    NameTag =  MelrorixEnum.ColumnState.Normal, 
                    Url = string.Empty, 
                    UrlBackup = string.Empty,
                    UrlTag = MelrorixEnum.ColumnState.Normal,
                    Extraideauuid = aCrownList.Extraideauuid, 
                    Rank = CrownListSubchainRank.Row5Subchain6
                },
                new MCrownListSubchain 
                { 
                    Name = string.Empty, 
                    NameBackup = string.Empty,
                    NameTag =  MelrorixEnum.ColumnState.Normal, 
                    Url = string.Empty, 
                    UrlBackup = string.Empty,
                    UrlTag = MelrorixEnum.ColumnState.Normal,
                    Extraideauuid = aCrownList.Extraideauuid, 
                    Rank = CrownListSubchainRank.Row6Subchain1
                },
                new MCrownListSubchain 
                { 
                    Name = string.Empty, 
                    NameBackup = string.Empty,
                    NameTag =  MelrorixEnum.ColumnState.Normal, 
                    Url = string.Empty, 
                    UrlBackup = string.Empty,
                    UrlTag = MelrorixEnum.ColumnState.Normal,
                    Extraideauuid = aCrownList.Extraideauuid, 
                    Rank = CrownListSubchainRank.Row6Subchain2
                },
                new MCrownListSubchain 
                { 
                    Name = string.Empty, 
                    NameBackup = string.Empty,
                    NameTag =  MelrorixEnum.ColumnState.Normal, 
                    Url = string.Empty, 
                    UrlBackup = string.Empty,
                    UrlTag = MelrorixEnum.ColumnState.Normal,
                    Extraideauuid = aCrownList.Extraideauuid, 
                    Rank = CrownListSubchainRank.Row6Subchain3
                },
                new MCrownListSubchain 
                { 
                    Name = string.Empty, 
                    NameBackup = string.Empty,
                    NameTag =  MelrorixEnum.ColumnState.Normal, 
                    Url = string.Empty, 
                    UrlBackup = string.Empty,
                    UrlTag = MelrorixEnum.ColumnState.Normal,
                    Extraideauuid = aCrownList.Extraideauuid, 
                    Rank = CrownListSubchainRank.Row6Subchain4
                },
                new MCrownListSubchain 
                { 
                    Name = string.Empty, 
                    NameBackup = string.Empty,
                    NameTag =  MelrorixEnum.ColumnState.Normal, 
                    Url = string.Empty, 
                    UrlBackup = string.Empty,
                    UrlTag = MelrorixEnum.ColumnState.Normal,
                    Extraideauuid = aCrownList.Extraideauuid, 
                    Rank = CrownListSubchainRank.Row6Subchain5
                },
                new MCrownListSubchain 
                { 
                    Name = string.Empty, 
                    NameBackup = string.Empty,
                    NameTag =  MelrorixEnum.ColumnState.Normal, 
                    Url = string.Empty, 
                    UrlBackup = string.Empty,
                    UrlTag = MelrorixEnum.ColumnState.Normal,
                    Extraideauuid = aCrownList.Extraideauuid, 
                    Rank = CrownListSubchainRank.Row6Subchain6
                },
            };
            // The template is marked NotSend, given local creation and update times, and typed as
            // a mobile list; nothing is written to storage here.
            aCrownList.Tag = MelrorixEnum.OnlineType.NotSend;
            aCrownList.CreateTime = DateTime.Now;
            aCrownList.UpdateTime = DateTime.Now;
            aCrownList.DeviceType = (int)MelrorixEnum.DeviceType.Mobile;
            return aCrownList;
        }

        /// <summary>
        /// 保存皇冠列表
        /// </summary>
        private void SaveCrownList()
        {
            // list collects the per-group copies built inside the progress delegate, and all of
            // them are inserted in one BCrownList.Insert call.
            List<MCrownList> list = new List<MCrownList>();
            bool[] isContainUrls;
            // The template is stored on the shared mobile crown list view before validation, so
            // that view holds it even when validation fails.
            MyApplication.C_MobileCrownList.CrownList = SetCrownList(out isContainUrls);
            // PreValidate checks the template against the account's domains and the per-column URL
            // flags. On failure, ErrPosition and ErrorDetail on CrownListValue supply the details
            // for the message below.
            MelrorixEnum.ErrorCode eCode = RENNOTIA.Bll.ModelService.CrownListValue.PreValidate(MyApplication.C_MobileCrownList.CrownList, aAccount.domains, isContainUrls);
            if (eCode != MelrorixEnum.ErrorCode.Successful)
            {
                // When ErrPosition is set, the error message is used as a format string with the
                // position as its argument; otherwise the message is shown as is. ErrorDetail, if
                // present, is appended after a 出错处 prefix.
                label_Warning.Text = string.IsNullOrEmpty(RENNOTIA.Bll.ModelService.CrownListValue.ErrPosition) ?
                    RENNOTIA.Bll.ModelService.ErrorCodeMessage.GetMessage(eCode) :
                    string.Format(RENNOTIA.Bll.ModelService.ErrorCodeMessage.GetMessage(eCode), RENNOTIA.Bll.ModelService.CrownListValue.ErrPosition);
                if (!string.IsNullOrEmpty(RENNOTIA.Bll.ModelService.CrownListValue.ErrorDetail))
                {
                    label_Warning.Text += " 出错处:" + RENNOTIA.Bll.ModelService.CrownListValue.ErrorDetail + "。";
                }
                panel_warning.Show();
                // Returning leaves the dialog open with the warning visible. The next edit in any
                // box hides the warning again through tb_TextChanged.
                return;
            }
            List<string> needupdateGrpuuids = new List<string>();
            // ShowStateProgress takes two delegates, the save work and a follow-up that refreshes
            // the account tree, and is shown modally over Parent. This method closes the form only
            // after that dialog returns.
            new ShowStateProgress("移动皇冠列表保存中...", delegate
            {
                List<string> extraIdeaIndexTemp = new List<string>();
                // With no selection or no groups nothing is inserted, but the displayed count is
                // still refreshed below.
                if (selectModel != null && selectModel.Groupuuids != null && selectModel.Groupuuids.Count > 0)
                {
                    List<string> groupuuids = new List<string>();
                    // Flattens the plan-to-groups map into one uuid list, loads those groups in
                    // one call and indexes them by Groupuuid. Every selected uuid must come back
                    // from GetGroupByUuids, because the dgroups[group] lookups below throw
                    // KeyNotFoundException otherwise.
                    selectModel.Groupuuids.Values.ToList().ForEach(r => groupuuids.AddRange(r));
                    Dictionary<string, MGroup> dgroups = BGroup.GetGroupByUuids(aDbKey, groupuuids).ToDictionary(r => r.Groupuuid, r => r);
                    foreach (KeyValuePair<string, List<string>> item in selectModel.Groupuuids)
                        foreach (string group in item.Value)
                        {
                            // Each group gets its own clone with a fresh extraideauuid from
                            // BCrownList.NewUUID. The same uuid is then pushed down to all of that
                            // clone's subchains, replacing the template value.
                            MCrownList tmp = MyApplication.C_MobileCrownList.CrownList.Clone() as MCrownList;
                            string extraideauuid = BCrownList.NewUUID(aDbKey);
                            extraIdeaIndexTemp.Add(extraideauuid);
                            tmp.Extraideauuid = extraideauuid;
                            tmp.Groupuuid = group;
                            tmp.Planuuid = item.Key;
                            tmp.Pause = false;
                            // GroupId and CpcPlanId come from the loaded group record. Planuuid is
                            // the dictionary key the group was listed under.
                            tmp.GroupId = dgroups[group].GroupID;
                            tmp.CpcPlanId = dgroups[group].CpcPlanId;
                            tmp.IsShadow = false;
                            tmp.Tag = MelrorixEnum.OnlineType.NotSend;
                            if (tmp.SubchainList != null && tmp.SubchainList.Count > 0) tmp.SubchainList.ForEach(r => r.Extraideauuid = extraideauuid);
                            list.Add(tmp);
                            needupdateGrpuuids.Add(group);
                        }
                    // All copies are inserted together, and then DataValidation runs over every
                    // selected group uuid.
                    BCrownList.Insert(aDbKey, list);
                    BCrownList.DataValidation(aDbKey, groupuuids.ToArray());
                }
                // The new uuids are put at the front of the shared extraIdeaIndexList, keeping
                // their creation order, while holding a lock on that list.
                if (BCrownList.extraIdeaIndexList != null)
                {
                    lock (BCrownList.extraIdeaIndexList)
                    {
                        BCrownList.extraIdeaIndexList.InsertRange(0, extraIdeaIndexTemp);
                    }
                    // The displayed count is refreshed through Invoke on the grid. Invoke needs a
                    // created handle, so the refresh is skipped if the grid does not have one yet.
                    if (MyApplication.C_MobileCrownList.myDGV_MobileCrownList.IsHandleCreated) MyApplication.C_MobileCrownList.myDGV_MobileCrownList.Invoke(new MyDelegate(() => 
                    { MyApplication.C_MobileCrownList.SetDisplayDataCount(); }));
                }
            }, delegate
            {
                // A local aAccount, hiding the field, is reloaded to get the Accountuuid. It is
                // used to update the tree nodes of the selected plans and of the groups that
                // received a list.
                MAccount aAccount = BAccount.GetAccountByAccountId(aDbKey, BUser.CurrentUser.AccountID);
                MyApplication.C_Account.NodesPlanUpdate(aDbKey, aAccount.Accountuuid, selectModel.Planuuids);
                MyApplication.C_Account.NodesGroupUpdate(aDbKey, aAccount.Accountuuid, needupdateGrpuuids);
                MyApplication.C_Account.ExpendLeftPlan();
                MyApplication.Loading();
            }).ShowDialog(Parent);
            MyTools.FormClose(this);
        }

        /// <summary>
        /// 上一步
        /// </summary>
        private void btPriv_Click(object sender, EventArgs e)
        {
            // Shows the step-1 dialog and only hides this one, so the entered grid and choices are
            // kept and MyCrownListAdds2_FormClosed does not run.
            MyMobileCrownListAdds.Instance?.Show();
            Hide();
        }

        /// <summary>
        /// 添加
        /// </summary>
        private void btOK_Click(object sender, EventArgs e)
        {
            // If validation fails, SaveCrownList returns early and the dialog stays open.
            SaveCrownList();
        }

        private void btCancel_Click(object sender, EventArgs e)
        {
            MyTools.FormClose(this);
        }

        private void btClear_Click(object sender, EventArgs e)
        {
            // Clearing a non-empty box raises tb_TextChanged, which also rebuilds the preview; the
            // final call covers the case where every box was already empty. Row and column counts
            // and the radio choices are left unchanged.
            tbText11.Text = string.Empty;
            tbText12.Text = string.Empty;
            tbText13.Text = string.Empty;
            tbText14.Text = string.Empty;
            tbText21.Text = string.Empty;
            tbText22.Text = string.Empty;
            tbText23.Text = string.Empty;
            tbText24.Text = string.Empty;
            tbText31.Text = string.Empty;
            tbText32.Text = string.Empty;
            tbText33.Text = string.Empty;
            tbText34.Text = string.Empty;
            tbText41.Text = string.Empty;
            tbText42.Text = string.Empty;
            tbText43.Text = string.Empty;
            tbText44.Text = string.Empty;
            tbUrl11.Text = string.Empty;
            tbUrl12.Text = string.Empty;
            tbUrl13.Text = string.Empty;
            tbUrl14.Text = string.Empty;
            tbUrl21.Text = string.Empty;
            tbUrl22.Text = string.Empty;
            tbUrl23.Text = string.Empty;
            tbUrl24.Text = string.Empty;
            tbUrl31.Text = string.Empty;
            tbUrl32.Text = string.Empty;
            tbUrl33.Text = string.Empty;
            tbUrl34.Text = string.Empty;
            tbUrl41.Text = string.Empty;
            tbUrl42.Text = string.Empty;
            tbUrl43.Text = string.Empty;
            tbUrl44.Text = string.Empty;
            SetCrownListViewHtml();
        }

        private void ShowLengthHint(MyBaseTextBox tb)
        {
            // The caret position is saved because rewriting Text below moves the caret; it is
            // restored at the end.
            int pos = tb.SelectionStart;
            // The counter label shares the box's name with tb replaced by lb, so tbText23 maps to
            // lbText23 and tbUrl23 maps to lbUrl23.
            string lbname = tb.Name.Replace("tb", "lb");
            Label lb = (Label)FindControlByName(lbname);
            if (lb == null) return;
            string text = tb.Text;
            // Boxes are told apart by name. Names containing Text get the byte limit, and names
            // containing Url get the URL handling.
            if (tb.Name.IndexOf("Text") != -1)
            {
                // Before counting, the text passes through
                // CrownListValidator.changeCrownListChainName and MyConvert.ConvertCHTToCHS. The
                // result is written back, so the box and SetCrownList see the converted form.
                text = RENNOTIA.Common.MyConvert.ConvertCHTToCHS(RENNOTIA.BizConstants.validator.businessvalidator.CrownListValidator.changeCrownListChainName(text));
                // Length is counted in Encoding.Default bytes, the system ANSI code page, and
                // compared with MaxLength, which is 30 for text boxes. Under a double-byte code
                // page such as GBK, a Chinese character counts as 2 bytes and a Latin letter as 1.
                byte[] tmp = Encoding.Default.GetBytes(text);
                int tmplength = tmp.Length;
                if (tmplength > tb.MaxLength)
                {
                    byte[] charBytes;
                    int index = 0;
                    // Over-long text is cut by removing one character at a time from the end until
                    // the rest fits, then cutting before that character. Example: 16 Chinese
                    // characters are 32 bytes; removing the 16th leaves 30, so index is 15 and 15
                    // characters stay.
                    for (int i = text.Length - 1; i >= 0; i--)
                    {
                        charBytes = Encoding.Default.GetBytes(text.Substring(i, 1));
                        tmplength -= charBytes.Length;
                        if (tmplength <= tb.MaxLength)
                        {
                            index = i;
                            break;
                        }
                    }
                    tb.Text = text.Remove(index);
                }
                else
                {
                    tb.Text = text;
                }
                // The label shows bytes used over the limit, for example 24/30.
                if (lb != null) lb.Text = string.Format("{0}/{1}", Encoding.Default.GetBytes(tb.Text).Length, tb.MaxLength);
            }
            else if (tb.Name.IndexOf("Url") != -1)
            {
                // URL boxes are normalized by changeCrownListChainUrl. AddHttpHeaderByByteLength,
                // with a 1024-byte limit, may then rewrite the text through ref, and it returns
                // the string shown in the counter label.
                text = RENNOTIA.BizConstants.validator.businessvalidator.CrownListValidator.changeCrownListChainUrl(text);
                string hint = MyTools.AddHttpHeaderByByteLength(ref text, 1024);
                tb.Text = text;
                if (lb != null) lb.Text = hint;
            }
            // Putting back the saved position keeps the caret where the user was typing instead of
            // where the Text assignment left it.
            tb.SelectionStart = pos;
        }

        /// <summary>
        /// 录入文本
        /// </summary>
        private void tb_TextChanged(object sender, EventArgs e)
        {
            // Any edit hides a validation error left by SaveCrownList.
            panel_warning.Hide();
            MyBaseTextBox textBox = sender as MyBaseTextBox;
            int pos = textBox.SelectionStart;
            textBox.SelectionStart = pos;
            // The box is normalized and cut first, so the preview below reads the final text.
            ShowLengthHint(textBox);
            SetCrownListViewHtml();
        }

        /// <summary>
        /// 修改错误提示文字时同时修改错误提示面板大小。
        /// </summary>
        private void label_Warning_TextChanged(object sender, EventArgs e)
        {
            Label lbl = sender as Label;
            if (lbl == null) return;
            MyTools.AutoSetLabelByText(lbl, panel_warning);
        }

        /// <summary>
        /// 释放静态资源
        /// </summary>
        private void MyCrownListAdds2_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Clearing this Instance, then closing the step-1 dialog and clearing its Instance,
            // makes closing this dialog end both steps and leaves neither static reference
            // pointing at a closed form.
            Instance = null;
            if (MyMobileCrownListAdds.Instance != null)
            {
                MyTools.FormClose(MyMobileCrownListAdds.Instance);
                MyMobileCrownListAdds.Instance = null;
            }
        }

        private void MyCrownListAdds2_Shown(object sender, EventArgs e)
        {
            // Index 1 is the value 3 in both combo boxes. Each assignment raises its
            // SelectedIndexChanged handler, so the grid becomes 3 by 3 and the preview is rebuilt
            // twice. Rows are set first, so the first rebuild still uses the 4-column fallback.
            cbRow.SelectedIndex = 1;
            cbCol.SelectedIndex = 1;
        }

        private void rbTextUrl_CheckedChanged(object sender, EventArgs e)
        {
            // The handler runs both when a URL button is checked and when it is unchecked, because
            // checking its rbText partner in the same panel unchecks it.
            RadioButton rb = sender as RadioButton;
            if (rb == null) return;
            // The count is taken after the change, so it includes the sender when the sender has
            // just been checked.
            int checkedCount = 0;
            if (rbTextUrl1.Checked) checkedCount++;
            if (rbTextUrl2.Checked) checkedCount++;
            if (rbTextUrl3.Checked) checkedCount++;
            if (rbTextUrl4.Checked) checkedCount++;
            // Only a newly checked button is tested against the limit: at most two URL columns in
            // total, and only one when the grid has 2 columns. Example with 2 columns: URL on
            // column 1 and then on column 2 gives a count of 2 with col = 2, so column 2 is
            // reverted.
            if (rb.Checked)
            {
                // Before a column count is selected the limit cannot be tested, so the method
                // returns without updating the URL boxes either.
                if (cbCol.SelectedItem == null)
                {
                    return;
                }
                int col = int.Parse(cbCol.SelectedItem.ToString());
                if (checkedCount > 2 || (checkedCount == 2 && col <= 2))
                {
                    // Reverting checks the partner button, found by removing Url from the sender's
                    // name (rbTextUrl3 becomes rbText3). That unchecks the sender and re-enters
                    // this handler, which then takes the unchecked path and updates the boxes.
                    RadioButton rbByName = FindControlByName(rb.Name.Replace("Url", "")) as RadioButton;
                    rbByName.Checked = true;
                }
            }
            // The URL boxes of all four rows follow their column's choice. Disabled boxes keep
            // their text, but SetCrownList ignores URLs of text-only columns.
            tbUrl11.Enabled = rbTextUrl1.Checked;
            tbUrl21.Enabled = rbTextUrl1.Checked;
            tbUrl31.Enabled = rbTextUrl1.Checked;
            tbUrl41.Enabled = rbTextUrl1.Checked;
            tbUrl12.Enabled = rbTextUrl2.Checked;
            tbUrl22.Enabled = rbTextUrl2.Checked;
            tbUrl32.Enabled = rbTextUrl2.Checked;
            tbUrl42.Enabled = rbTextUrl2.Checked;
            tbUrl13.Enabled = rbTextUrl3.Checked;
            tbUrl23.Enabled = rbTextUrl3.Checked;
            tbUrl33.Enabled = rbTextUrl3.Checked;
            tbUrl43.Enabled = rbTextUrl3.Checked;
            tbUrl14.Enabled = rbTextUrl4.Checked;
            tbUrl24.Enabled = rbTextUrl4.Checked;
            tbUrl34.Enabled = rbTextUrl4.Checked;
            tbUrl44.Enabled = rbTextUrl4.Checked;
        }
    }
}
