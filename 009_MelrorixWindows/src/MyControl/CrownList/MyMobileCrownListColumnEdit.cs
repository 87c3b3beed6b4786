/*
 * Dialog that edits one column (rows 1 to 4) of the subchains of one or more crown-list ads, with
 * a name box and a URL box per row. On load it fills the boxes from the first ad's subchains for
 * the chosen column. When several ads are edited, a BCrownList lookup tells whether other ads hold
 * a different value, and the iDifferent marker is shown instead. ShowLengthHint normalises typed
 * text as it changes and updates the byte-count labels it locates through FindLb, and leaving a
 * URL box adds a protocol prefix. OK writes changed, non-marker values back into the caller's
 * subchain objects and flags them as altered; validation runs only when a single ad is edited.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;

using Melrorix.MyControl;
using RENNOTIA.Bll;
using RENNOTIA.Bll.ModelService;
using RENNOTIA.Common;
using RENNOTIA.Model;
using RENNOTIA.BizConstants.validator.businessvalidator;

namespace Melrorix.Windows.MyControl.CrownList
{
    public partial class MyMobileCrownListColumnEdit : MyDialogForm
    {
        /// <summary>
        /// Account-typed key built from the current user's AccountID when the dialog is
        /// constructed; it is passed to the lookup that compares values across ads during load.
        /// </summary>
        private DBKey aDbkey;
        /// <summary>
        /// Placeholder shown when the edited ads disagree on a field. OK leaves a field untouched
        /// while its box still holds exactly this text, and the Leave handler never adds a protocol
        /// prefix to it.
        /// </summary>
        private string iDifferent = "<各异>";
        /// <summary>
        /// 编辑的列类型：待编辑的是第几列
        /// </summary>
        private CrownListPageType columnType = CrownListPageType.HomePageColumn1;
        /// <summary>
        /// The constructor replaces this with the caller's own list, so OK edits the caller's
        /// subchain objects directly and EditResults hands back that same list.
        /// </summary>
        private List<MCrownList> crownLists = new List<MCrownList>();

        /// <summary>
        /// OK stores whether URL mode is selected at index 0 to 3 for columns 1 to 4; the
        /// constructor sizes the array at 6.
        /// </summary>
        private bool[] isContainsUrls;

        public List<MCrownList> EditResults { get { return crownLists; } }
        /// <summary>
        /// cs构造函数
        /// </summary>
        /// <param name="columnType">待编辑的列类型：待编辑的是第几列</param>
        /// <param name="crownLists">待编辑的列表</param>
        public MyMobileCrownListColumnEdit(CrownListPageType columnType, List<MCrownList> crownLists)
        {
            InitializeComponent();

            this.crownLists = crownLists;
            this.columnType = columnType;
            this.aDbkey = new DBKey() { Type = DBType.Account, Key = BUser.CurrentUser.AccountID.ToString() };

            isContainsUrls = new bool[6];
        }

        private void MyMobileCrownListColumnEdit_Load(object sender, EventArgs e)
        {
            bool isTextOnlyFlag = true;

            // Ids of every edited ad; the lookup checks each subchain value of the first ad
            // against the other ads in this list.
            List<string> columnExtraidList = crownLists.Select(c => c.Extraideauuid).ToList();
            SetEditInterfaceText();

            // With an empty list nothing is filled and neither radio button is checked, so the URL
            // boxes keep their default enabled state.
            if (crownLists.Count >= 1)
            {
                List<MCrownListSubchain> chains = new List<MCrownListSubchain>();
                // Only the first ad's subchains are read; the IsColumnN test on each rank keeps
                // those that belong to the edited column.
                crownLists[0].SubchainList.ForEach(ch =>
                {
                    switch (this.columnType)
                    {
                        case CrownListPageType.HomePageColumn1:
                            if (MCrownList.IsColumn1(ch.Rank)) chains.Add(ch);
                            break;
                        case CrownListPageType.HomePageColumn2:
                            if (MCrownList.IsColumn2(ch.Rank)) chains.Add(ch);
                            break;
                        case CrownListPageType.HomePageColumn3:
                            if (MCrownList.IsColumn3(ch.Rank)) chains.Add(ch);
                            break;
                        case CrownListPageType.HomePageColumn4:
                            if (MCrownList.IsColumn4(ch.Rank)) chains.Add(ch);
                            break;
                        default:
                            break;
                    }
                });

                if (crownLists.Count > 1)
                {
                    bool isSubchainNameDifferent = false;
                    bool isSubchainUrlDifferent = false;
                    string subchainName = string.Empty;
                    string subchainUrl = string.Empty;
                    foreach (var ch in chains)
                    {
                        if (ch != null)
                        {
                            // Each field is checked separately: the column name is the
                            // ECrownListSubchain member's ToString, and the value and rank come
                            // from the first ad's subchain.
                            isSubchainNameDifferent = RENNOTIA.Bll.BCrownList.isHaveOtherValueForSubchain(this.aDbkey, ((ColumnName.ECrownListSubchain)(ColumnName.ECrownListSubchain.Name)).ToString(), ch.Name, (int)ch.Rank, columnExtraidList);
                            isSubchainUrlDifferent = RENNOTIA.Bll.BCrownList.isHaveOtherValueForSubchain(this.aDbkey, ((ColumnName.ECrownListSubchain)(ColumnName.ECrownListSubchain.Url)).ToString(), ch.Url, (int)ch.Rank, columnExtraidList);

                            if (isSubchainNameDifferent)
                                subchainName = iDifferent;
                            if (isSubchainUrlDifferent)
                                subchainUrl = iDifferent;

                            // Each box shows the marker when another ad holds a different value,
                            // otherwise the first ad's own value. Unlike the single-ad branch,
                            // subchains with an empty name are shown here too.
                            subchainName = isSubchainNameDifferent ? iDifferent : ch.Name;
                            subchainUrl = isSubchainUrlDifferent ? iDifferent : ch.Url;

                            SetChainText(ch.Rank, subchainName, subchainUrl);

                            // Text-only is chosen only if no shown subchain has a URL and no URL
                            // differs across the ads. Subchains with an empty name take part as
                            // well.
                            if (isTextOnlyFlag)
                            {
                                if (!string.IsNullOrEmpty(ch.Url))
                                {
                                    isTextOnlyFlag = false;
                                }

                                if (isTextOnlyFlag && string.IsNullOrEmpty(ch.Url))
                                {
                                    if (isSubchainUrlDifferent)
                                        isTextOnlyFlag = false;
                                }
                            }
                        }
                    }
                }
                else
                {
                    // With one ad, only subchains that have a name fill boxes and affect the flag,
                    // so a URL on an unnamed subchain still leaves text-only selected.
                    foreach (MCrownListSubchain ch in chains)
                    {
                        if (!string.IsNullOrEmpty(ch.Name))
                        {
                            SetChainText(ch.Rank, ch.Name, ch.Url);

                            if (isTextOnlyFlag)
                            {
                                if (!string.IsNullOrEmpty(ch.Url))
                                {
                                    isTextOnlyFlag = false;
                                }
                            }
                        }
                    }
                }

                // Checking a button raises radioButton_CheckedChanged, which enables or disables
                // the four URL boxes to match.
                if (isTextOnlyFlag)
                {
                    this.rdOnlyText.Checked = true;
                }
                else
                {
                    this.rdTextAndUrl.Checked = true;
                }
            }
        }

        private void SetEditInterfaceText()
        {
            // This numeral stays in place for any column type outside the four cases.
            string curClumnTempStr = "一";
            switch (columnType)
            {
                case CrownListPageType.HomePageColumn1:
                    curClumnTempStr = "一";
                    break;
                case CrownListPageType.HomePageColumn2:
                    curClumnTempStr = "二";
                    break;
                case CrownListPageType.HomePageColumn3:
                    curClumnTempStr = "三";
                    break;
                case CrownListPageType.HomePageColumn4:
                    curClumnTempStr = "四";
                    break;
                default:
                    break;
            }

            this.HeaderText = "修改列表(第" + curClumnTempStr + "列)";
            // The tip labels use the enum's integer value rather than the numeral, so they show
            // whatever number each HomePageColumnN casts to.
            this.lbCol1Tip.Text = "第1行第" + ((int)this.columnType).ToString() + "列";
            this.lbCol2Tip.Text = "第2行第" + ((int)this.columnType).ToString() + "列";
            this.lbCol3Tip.Text = "第3行第" + ((int)this.columnType).ToString() + "列";
            this.lbCol4Tip.Text = "第4行第" + ((int)this.columnType).ToString() + "列";
        }

        private void SetChainText(CrownListSubchainRank rank, string name, string url)
        {
            string rankName = MCrownListSubchain.GetRankName(rank);
            MyTextBox tb = null;
            Control[] fs = null;

            // Only rank names that contain "Row<digits>Subchain" are mapped to boxes; any other
            // rank leaves the dialog unchanged.
            Regex mobileSubchainRegex = new Regex("Row\\d+Subchain", RegexOptions.IgnoreCase);
            if (mobileSubchainRegex.IsMatch(rankName))
            {
                // rankName[3] is the character after "Row". For example, "Row2Subchain3" gives '2'
                // and so "tbSubchain2Name". This lines up only when the name begins with "Row" and
                // the row has one digit. The box is chosen by row alone, because the dialog shows
                // one column.
                fs = this.pContent.Controls.Find("tbSubchain" + rankName[3].ToString() + "Name", true);
                // Find searches nested panels, and a result is used only when exactly one control
                // matches.
                if (fs != null && fs.Length == 1)
                    tb = fs[0] as MyTextBox;
                if (tb != null)
                    tb.Text = name;

                fs = this.pContent.Controls.Find("tbSubchain" + rankName[3].ToString() + "Url", true);
                if (fs != null && fs.Length == 1)
                    tb = fs[0] as MyTextBox;
                if (tb != null)
                    tb.Text = url;
            }
        }

        private void btOK_Click(object sender, EventArgs e)
        {
            // Emptying the URL boxes first makes the comparison below write an empty URL into
            // every subchain that still has one, marking it altered.
            if (this.rdOnlyText.Checked)
            {
                this.tbSubchain1Url.Text = string.Empty;
                this.tbSubchain2Url.Text = string.Empty;
                this.tbSubchain3Url.Text = string.Empty;
                this.tbSubchain4Url.Text = string.Empty;
            }

            CrownListSubchainRank chainStartRank = default(CrownListSubchainRank);
            // Every ad is updated from the same four pairs of boxes.
            foreach (MCrownList crownList in this.crownLists)
            {
                if (this.columnType == CrownListPageType.HomePageColumn1)
                {
                    isContainsUrls[0] = rdTextAndUrl.Checked;
                    chainStartRank = CrownListSubchainRank.Row1Subchain1;
                }
                else if (this.columnType == CrownListPageType.HomePageColumn2)
                {
                    isContainsUrls[1] = rdTextAndUrl.Checked;
                    chainStartRank = CrownListSubchainRank.Row1Subchain2;
                }
                else if (this.columnType == CrownListPageType.HomePageColumn3)
                {
                    isContainsUrls[2] = rdTextAndUrl.Checked;
                    chainStartRank = CrownListSubchainRank.Row1Subchain3;
                }
                else if (this.columnType == CrownListPageType.HomePageColumn4)
                {
                    isContainsUrls[3] = rdTextAndUrl.Checked;
                    chainStartRank = CrownListSubchainRank.Row1Subchain4;
                }



                //第一行链条
                MCrownListSubchain row1Subchain = null;
                // Find yields null when this ad has no subchain at the rank, and that row is then
                // skipped for this ad only.
                row1Subchain = crownList.SubchainList.Find(ch => ch.Rank == chainStartRank);
                if (row1Subchain != null)
                {
                    // A field is written only when its box is not the marker and differs from the
                    // stored value. The Alter tag marks which of name or URL changed.
                    if (!this.tbSubchain1Name.Text.Equals(iDifferent) && !this.tbSubchain1Name.Text.Equals(row1Subchain.Name))
                    {
                        row1Subchain.Name = this.tbSubchain1Name.Text;
                        row1Subchain.NameTag = MelrorixEnum.ColumnState.Alter;
                    }
                    if (!this.tbSubchain1Url.Text.Equals(iDifferent) && !this.tbSubchain1Url.Text.Equals(row1Subchain.Url))
                    {
                        row1Subchain.Url = this.tbSubchain1Url.Text;
                        row1Subchain.UrlTag = MelrorixEnum.ColumnState.Alter;
                    }
                }

                //第二行链条
                chainStartRank += MCrownListSubchain.SUBCHAIN_COUNT_ONE_ROW;
                // The += above moves the rank by one row's worth of subchains, so this looks up
                // the same column one row down; rows 3 and 4 repeat the step.
                MCrownListSubchain row2Subchain = null;
                row2Subchain = crownList.SubchainList.Find(ch => ch.Rank == chainStartRank);
                if (row2Subchain != null)
                {
                    if (!this.tbSubchain2Name.Text.Equals(iDifferent) && !this.tbSubchain2Name.Text.Equals(row2Subchain.Name))
                    {
                        row2Subchain.Name = this.tbSubchain2Name.Text;
                        row2Subchain.NameTag = MelrorixEnum.ColumnState.Alter;
                    }
                    if (!this.tbSubchain2Url.Text.Equals(iDifferent) && !this.tbSubchain2Url.Text.Equals(row2Subchain.Url))
                    {
                        row2Subchain.Url = this.tbSubchain2Url.Text;
                        row2Subchain.UrlTag = MelrorixEnum.ColumnState.Alter;
                    }
                }

                //第三行链条
                chainStartRank += MCrownListSubchain.SUBCHAIN_COUNT_ONE_ROW;
                MCrownListSubchain row3Subchain = null;
                row3Subchain = crownList.SubchainList.Find(ch => ch.Rank == chainStartRank);
                if (row3Subchain != null)
                {
                    if (!this.tbSubchain3Name.Text.Equals(iDifferent) && !this.tbSubchain3Name.Text.Equals(row3Subchain.Name))
                    {
                        row3Subchain.Name = this.tbSubchain3Name.Text;
                        row3Subchain.NameTag = MelrorixEnum.ColumnState.Alter;
                    }
                    if (!this.tbSubchain3Url.Text.Equals(iDifferent) && !this.tbSubchain3Url.Text.Equals(row3Subchain.Url))
                    {
                        row3Subchain.Url = this.tbSubchain3Url.Text;
                        row3Subchain.UrlTag = MelrorixEnum.ColumnState.Alter;
                    }
                }

                //第四行链条
                chainStartRank += MCrownListSubchain.SUBCHAIN_COUNT_ONE_ROW;
                MCrownListSubchain row4Subchain = null;
                row4Subchain = crownList.SubchainList.Find(ch => ch.Rank == chainStartRank);
                if (row4Subchain != null)
                {
                    if (!this.tbSubchain4Name.Text.Equals(iDifferent) && !this.tbSubchain4Name.Text.Equals(row4Subchain.Name))
                    {
                        row4Subchain.Name = this.tbSubchain4Name.Text;
                        row4Subchain.NameTag = MelrorixEnum.ColumnState.Alter;
                    }
                    if (!this.tbSubchain4Url.Text.Equals(iDifferent) && !this.tbSubchain4Url.Text.Equals(row4Subchain.Url))
                    {
                        row4Subchain.Url = this.tbSubchain4Url.Text;
                        row4Subchain.UrlTag = MelrorixEnum.ColumnState.Alter;
                    }
                }
            }

            // Validation runs only for a single ad; with several ads the dialog closes as OK
            // without this check.
            if (this.crownLists.Count == 1)
            {
                // The column is passed as its integer value, together with whether URL mode is
                // selected.
                MelrorixEnum.ErrorCode result = CrownListValue.ValidateSubchain(this.crownLists[0], (int)this.columnType, this.rdTextAndUrl.Checked);
                if (result != MelrorixEnum.ErrorCode.Succeed)
                {
                    // When ErrPosition is set it is formatted into the message. The dialog stays
                    // open, but the subchain objects keep the values already written above.
                    lbError.Text = string.IsNullOrEmpty(CrownListValue.ErrPosition) ? ErrorCodeMessage.GetMessage(result) : string.Format(ErrorCodeMessage.GetMessage(result), CrownListValue.ErrPosition);
                    MyTools.AutoSetLabelByText(this.lbError, this.pContent);
                    return;
                }
            }

            this.DialogResult = DialogResult.OK;
            MyTools.FormClose(this);
        }

        /// <summary>
        /// Cancel writes nothing back: subchains are changed only by OK.
        /// </summary>
        private void btCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            MyTools.FormClose(this);
        }

        private void Subchain_TextChanged(object sender, EventArgs e)
        {
            MyBaseTextBox tb = sender as MyBaseTextBox;
            // The caret position is read and then set back before the hint update, which itself
            // saves and restores the caret around its own text changes.
            int start = tb.SelectionStart;

            tb.SelectionStart = start;
            ShowLengthHint(tb);
        }

        /// <summary>
        /// 根据文本框名查找label
        /// </summary>
        /// <param name="tb">文本框</param>
        /// <returns>返回对应的label; 如果找不到，则返回null</returns>
        private Label FindLb(MyBaseTextBox tb)
        {
            Control ctrl = this.pContent;
            if (ctrl != null)
            {
                // TrimStart removes every leading 't' and 'b' character, not the "tb" prefix as a
                // unit. For example, "tbSubchain3Url" becomes "Subchain3Url", so the label found
                // is "lbSubchain3Url". The first match is cast to Label.
                Control[] fs = ctrl.Controls.Find("lb" + tb.Name.TrimStart("tb".ToArray<char>()), true);
                if (fs != null && fs.Length > 0)
                    return (Label)fs[0];
            }

            return null;
        }

        private void ShowLengthHint(MyBaseTextBox tb)
        {
            int start = tb.SelectionStart;

            // 查找显示长度提示的label
            Label lb = FindLb(tb);

            // The box name decides the handling. Each box name contains either "Name" or "Url";
            // any other text is left as typed.
            string s = tb.Text;
            // 如果是链条名称
            if (tb.Name.IndexOf("Name") != -1)
            {
                // 转换成"简体"输出 
                s = MyConvert.ConvertCHTToCHS(CrownCommonKeywordValidator.changeCrownCommonKeywordChainName(s));

                // 超出最大字节长度时截断
                byte[] bs = Encoding.Default.GetBytes(s);
                // Length is counted in bytes of Encoding.Default, while MaxLength limits
                // characters. For example, with a code page that uses two bytes per Chinese
                // character and MaxLength 30, 16 characters give 32 bytes.
                int len = bs.Length;
                if (len > tb.MaxLength)
                {
                    byte[] bb;
                    int i = 0;
                    int n = 0;
                    // The loop walks back from the last character, subtracting each one's byte
                    // count until the total fits. In the 16-character example, removing the last
                    // character gives 30, so n is 15.
                    for (i = s.Length - 1; i >= 0; i--)
                    {
                        bb = Encoding.Default.GetBytes(s.Substring(i, 1));
                        len = len - bb.Length;
                        if (len <= tb.MaxLength)
                        {
                            n = i;
                            break;
                        }
                    }
                    // Remove(n) drops the character at n and everything after it, leaving 15
                    // characters (30 bytes) in the example.
                    tb.Text = s.Remove(n);
                }
                else
                {
                    tb.Text = s;
                }

                // The hint is recomputed from the final text, in bytes over MaxLength.
                if (lb != null)
                    lb.Text = string.Format("{0}/{1}", Encoding.Default.GetBytes(tb.Text).Length, tb.MaxLength);
            }
            // 如果是链条链接
            else if (tb.Name.IndexOf("Url") != -1)
            {
                // 转换成URL小写输出
                s = MyTools.convertUrlToLower(s);

                // 处理可能出现的 "http://http://"
                s = CrownCommonKeywordValidator.changeCrownCommonKeywordChainUrl(s);

                // AddHttpHeaderByByteLength may rewrite s through ref, with 1024 as the limit. Its
                // returned string becomes the label text.
                string textStr = MyTools.AddHttpHeaderByByteLength(ref s, 1024);

                tb.Text = s;
                if (lb != null)
                    lb.Text = textStr;
            }
            // Assigning Text moves the caret, so the position saved at entry is put back.
            tb.SelectionStart = start;
        }

        private void tbSubchain1Url_Leave(object sender, EventArgs e)
        {
            // This handler is attached to all four URL boxes, not only the first.
            TextBox tb = (TextBox)sender;
            if (tb.Name.IndexOf("Url") != -1)
            {
                // The trimmed, space-replaced text is written back only when a prefix is added.
                // Empty or already-prefixed input keeps its original text.
                string s = MyTools.ReplaceSpace(tb.Text.Trim());
                if (!string.IsNullOrEmpty(s))
                {
                    // For example, "example.com" becomes the HTTP protocol constant followed by
                    // "example.com". Assigning Text raises TextChanged, so the length hint is
                    // refreshed.
                    if (!s.Equals(iDifferent) && !s.StartsWith(RENNOTIA.BizConst.Constants.CpcConstants.HTTP_URL_PROTOCOL) && !s.StartsWith(RENNOTIA.BizConst.Constants.CpcConstants.HTTPS_URL_PROTOCOL))
                    {
                        s = RENNOTIA.BizConst.Constants.CpcConstants.HTTP_URL_PROTOCOL + s;
                        tb.Text = s;
                    }
                }
            }
        }

        private void radioButton_CheckedChanged(object sender, EventArgs e)
        {
            RadioButton rdb = sender as RadioButton;
            if (rdb == null) return;

            // The handler keys on the name of the button that raised the event, not on its Checked
            // value.
            if (rdb.Name.Equals("rdOnlyText"))
            {
                this.tbSubchain1Url.Enabled = false;
                this.tbSubchain2Url.Enabled = false;
                this.tbSubchain3Url.Enabled = false;
                this.tbSubchain4Url.Enabled = false;
            }
            else if (rdb.Name.Equals("rdTextAndUrl"))
            {
                this.tbSubchain1Url.Enabled = true;
                this.tbSubchain2Url.Enabled = true;
                this.tbSubchain3Url.Enabled = true;
                this.tbSubchain4Url.Enabled = true;
            }
        }
    }
}
