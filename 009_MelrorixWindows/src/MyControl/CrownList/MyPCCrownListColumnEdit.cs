/*
 * A modal dialog that edits one column of subchains, six rows each holding a name and a URL,
 * across one or more crown lists supplied by the caller. On load it takes the chosen column's
 * subchains from the first list and fills the row boxes. When several lists are edited, BCrownList
 * is asked whether the other lists hold a different value, and if so "<各异>" is shown instead. On
 * OK each box is written into the matching subchain of every list, skipping placeholders and
 * unchanged values; a single-list edit is then validated and rolled back if it fails. Text-change
 * and leave handlers keep names within a byte limit and give URLs a protocol prefix.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using RENNOTIA.Model;
using RENNOTIA.Bll;
using RENNOTIA.Bll.ModelService;
using RENNOTIA.Common;
using RENNOTIA.BizConstants;
using RENNOTIA.BizConst.Constants;
using Melrorix.MyControl;

namespace Melrorix.Windows.MyControl.CrownList
{
    public class MyPCCrownListColumnEdit : MyDialogForm
    {
        /// <summary>
        /// Returns the same list object passed to the constructor, so the caller sees the subchain
        /// objects that btOK_Click changed in place.
        /// </summary>
        public List<MCrownList> EditResults { get { return crownLists; } }

        /// <summary>
        /// Its integer value is printed in the row labels, and it chooses both the rank filter used
        /// on load and the starting rank used on OK.
        /// </summary>
        private CrownListPageType columnType = CrownListPageType.Column1;
        private List<MCrownList> crownLists = new List<MCrownList>();
        /// <summary>
        /// A box that still holds this placeholder on OK leaves that field unchanged in every list,
        /// and the URL leave handler never prefixes it.
        /// </summary>
        private const string iDifferent = "<各异>";
        /// <summary>
        /// Account-scoped key built from the current user's account ID and passed to every
        /// BCrownList.isHaveOtherValueForSubchain call.
        /// </summary>
        private RENNOTIA.Model.DBKey aDbkey;
        /// <summary>
        /// One flag per column (index is the column number minus one), set in btOK_Click from the
        /// text-with-URL radio button.
        /// </summary>
        private bool[] isContainUrls;

        /// <summary>
        /// crownLists must not be null, because the Load handler calls Select on it and reads
        /// crownLists[0] when it has items.
        /// </summary>
        public MyPCCrownListColumnEdit(CrownListPageType columnType, List<MCrownList> crownLists)
        {
            InitializeComponent();
            this.crownLists = crownLists;
            this.columnType = columnType;
            this.aDbkey = new RENNOTIA.Model.DBKey()
            {
                Type = RENNOTIA.Model.DBType.Account,
                Key = BUser.CurrentUser.AccountID.ToString()
            };
            this.isContainUrls = new bool[6];
        }


        //窗口加载
        private void MyPCCrownListColumnEdit_Load(object sender, EventArgs e)
        {
            // Ends up false once any shown URL is non-empty, or, with several lists, once a URL
            // differs across them; it then selects the radio button below.
            bool isOnlyName = true; //默认是纯文字链，如果存在url，则修改为文字链带URL
            //判断批量修改后是否添加过URL，当字链名绑定多个皇冠列表时
            List<string> aListExtrauuid = crownLists.Select(c => c.Extraideauuid).ToList();

            // Runs before the count check, so the header and row labels are set even when the list
            // is empty.
            SetEditInterfaceText();
            // With an empty list no box is filled and neither radio button is checked here, so the
            // URL boxes keep their designer state.
            if (crownLists.Count >= 1)
            {
                //首先，将所有需要渲染的列，其子链取出来
                List<MCrownListSubchain> chains = new List<MCrownListSubchain>();
                // Only the first list supplies the subchains and ranks shown; the other lists are
                // reached only through the BCrownList comparison by Extraideauuid.
                crownLists[0].SubchainList.ForEach(delegate(MCrownListSubchain ch)
                {
                    // Each case keeps the subchains whose Rank the matching MCrownList.IsColumnN
                    // accepts; a columnType outside Column1 to Column6 leaves chains empty and no
                    // box is filled.
                    switch (columnType)
                    {
                        case CrownListPageType.Column1:
                            if (MCrownList.IsColumn1(ch.Rank))
                            {
                                chains.Add(ch);
                            }
                            break;
                        case CrownListPageType.Column2:
                            if (MCrownList.IsColumn2(ch.Rank))
                            {
                                chains.Add(ch);
                            }
                            break;
                        case CrownListPageType.Column3:
                            if (MCrownList.IsColumn3(ch.Rank))
                            {
                                chains.Add(ch);
                            }
                            break;
                        case CrownListPageType.Column4:
                            if (MCrownList.IsColumn4(ch.Rank))
                            {
                                chains.Add(ch);
                            }
                            break;
                        case CrownListPageType.Column5:
                            if (MCrownList.IsColumn5(ch.Rank))
                            {
                                chains.Add(ch);
                            }
                            break;
                        case CrownListPageType.Column6:
                            if (MCrownList.IsColumn6(ch.Rank))
                            {
                                chains.Add(ch);
                            }
                            break;
                    }
                });

                if (crownLists.Count > 1)
                {
                    bool isChainNameDifferent = false, isChainUrlDifferent = false;
                    string temp_chainName = string.Empty, temp_chainUrl = string.Empty;
                    foreach (MCrownListSubchain chain in chains)
                    {
                        // Subchains with an empty name take part as well.
                        if (chain != null)
                        {
                            // Receives the account key, the field's column name, the first list's
                            // value, the rank and the Extraideauuid of every list; a true result
                            // puts the placeholder in the box.
                            isChainNameDifferent = BCrownList.isHaveOtherValueForSubchain(aDbkey,
                                ColumnName.ECrownListSubchain.Name.ToString(),
                                chain.Name, (int)chain.Rank, aListExtrauuid);

                            isChainUrlDifferent = BCrownList.isHaveOtherValueForSubchain(aDbkey,
                                ColumnName.ECrownListSubchain.Url.ToString(),
                                chain.Url, (int)chain.Rank, aListExtrauuid);

                            if (isChainNameDifferent) { temp_chainName = iDifferent; }
                            if (isChainUrlDifferent) { temp_chainUrl = iDifferent; }

                            // Uses the placeholder when the lists disagree and the first list's
                            // own value otherwise.
                            temp_chainName = isChainNameDifferent ? iDifferent : chain.Name;
                            temp_chainUrl = isChainUrlDifferent ? iDifferent : chain.Url;

                            // SetChainText maps the rank to its row's name and URL boxes.
                            SetChainText(chain.Rank, temp_chainName, temp_chainUrl);

                            if (isOnlyName && !string.IsNullOrEmpty(chain.Url))
                            {
                                isOnlyName = false;
                            }
                            // Even when the first list's URL is empty, a URL that differs across
                            // lists still selects text with URL.
                            if (isOnlyName &&
                                string.IsNullOrEmpty(chain.Url))
                            {
                                if (isChainUrlDifferent)
                                {
                                    isOnlyName = false;
                                }
                            }
                        }
                    }
                }
                else
                {
                    // With a single list, subchains with an empty name are skipped, so their boxes
                    // keep whatever text they already hold.
                    foreach (MCrownListSubchain chain in chains)
                    {
                        if (!string.IsNullOrEmpty(chain.Name))
                        {
                            SetChainText(chain.Rank, chain.Name, chain.Url);
                            if (isOnlyName && !string.IsNullOrEmpty(chain.Url))
                            {
                                isOnlyName = false;
                            }
                        }
                    }
                }

                // Checking a radio button raises radioButton_CheckedChanged, which enables or
                // disables all six URL boxes.
                if (isOnlyName)
                {
                    this.rdOnlyText.Checked = true;
                }
                else
                {
                    this.rdTextAndUrl.Checked = true;
                }
            }
        }


        //动态设置界面上的文字
        private void SetEditInterfaceText()
        {
            // Stays "一" if columnType matches no case; it is only used in the header text.
            string columnTip = "一";
            switch (columnType)
            {
                case CrownListPageType.Column1:
                    columnTip = "一"; break;
                case CrownListPageType.Column2:
                    columnTip = "二"; break;
                case CrownListPageType.Column3:
                    columnTip = "三"; break;
                case CrownListPageType.Column4:
                    columnTip = "四"; break;
                case CrownListPageType.Column5:
                    columnTip = "五"; break;
                case CrownListPageType.Column6:
                    columnTip = "六"; break;
            }
            this.HeaderText = string.Format("修改列表(第{0}列)", columnTip);

            // Unlike the header, the row labels print the enum's numeric value rather than a
            // Chinese numeral.
            int iColumn = (int)columnType;
            lbCol1Tip.Text = string.Format("第1行第{0}列", iColumn);
            lbCol2Tip.Text = string.Format("第2行第{0}列", iColumn);
            lbCol3Tip.Text = string.Format("第3行第{0}列", iColumn);
            lbCol4Tip.Text = string.Format("第4行第{0}列", iColumn);
            lbCol5Tip.Text = string.Format("第5行第{0}列", iColumn);
            lbCol6Tip.Text = string.Format("第6行第{0}列", iColumn);
        }




        /// <summary>
        /// Fills the name and URL boxes of the row that a rank belongs to; only the row number is
        /// used, because the dialog shows a single column.
        /// </summary>
        private void SetChainText(CrownListSubchainRank rank, string name, string url)
        {
            string chainName = MCrownListSubchain.GetRankName(rank); //如：Row1Subchain1
            MyTextBox tempMyTextBox = null;
            Control[] controls = null;
            // Rank names that do not contain the RowNSubchain pattern leave every box unchanged.
            Regex regex = new Regex(@"Row\d+Subchain", RegexOptions.IgnoreCase);
            if (regex.IsMatch(chainName))
            {
                // Index 3 is the row digit in names such as "Row4Subchain2", giving '4' and so
                // tbSubchain4Name. Find searches the row panels recursively, and a box is used
                // only when exactly one control matches.
                controls = pContent.Controls.Find(string.Format("tbSubchain{0}Name", chainName[3]), true);
                if (controls != null && controls.Length == 1)
                {
                    tempMyTextBox = controls[0] as MyTextBox;
                }
                if (tempMyTextBox != null)
                {
                    tempMyTextBox.Text = name;
                }

                controls = pContent.Controls.Find(string.Format("tbSubchain{0}Url", chainName[3]), true);
                if (controls != null && controls.Length == 1)
                {
                    tempMyTextBox = controls[0] as MyTextBox;
                }
                if (tempMyTextBox != null)
                {
                    tempMyTextBox.Text = url;
                }
            }
        }


        //将子链的Url统一设置为空
        private void SetSubchainsEmpty()
        {
            // Each assignment raises Subchain_TextChanged, so the URL counter labels are refreshed
            // as well. Clearing also removes any "<各异>" placeholder, so the empty URL is then
            // written to every list.
            tbSubchain1Url.Text = string.Empty;
            tbSubchain2Url.Text = string.Empty;
            tbSubchain3Url.Text = string.Empty;
            tbSubchain4Url.Text = string.Empty;
            tbSubchain5Url.Text = string.Empty;
            tbSubchain6Url.Text = string.Empty;
        }


        //修改皇冠列表
        private void btOK_Click(object sender, EventArgs e)
        {
            // Must run before the write loop so that, in text-only mode, the cleared URL boxes are
            // what get compared and stored.
            if (this.rdOnlyText.Checked) //如果是批量修改成只读文字链，将只读文字链的URL统一设置为空
            {
                this.SetSubchainsEmpty();
            }

            MCrownListSubchain subchain;
            MelrorixEnum.ErrorCode errorCode;

            // Starts at row 1 of the chosen column. Each later step adds SUBCHAIN_COUNT_ONE_ROW,
            // so box pair N is matched to the rank one row further on per step, staying in the
            // same column.
            CrownListSubchainRank chainStartRank = CrownListSubchainRank.Undefined;
            // Values before this OK, put back when a single-list edit fails validation.
            var savedChains = crownLists.Count == 1
                ? crownLists[0].SubchainList.Select(ch => new { Chain = ch, ch.Name, ch.NameTag, ch.Url, ch.UrlTag }).ToList()
                : null;
            // The same box values are applied to every list; columnType is fixed, so the branch
            // below picks the same flag and start rank on each pass.
            foreach (MCrownList crown in crownLists)
            {
                //设置纯文字链或者文字链带URL
                if (columnType == CrownListPageType.Column1)
                {
                    this.isContainUrls[0] = this.rdTextAndUrl.Checked;
                    chainStartRank = CrownListSubchainRank.Row1Subchain1;
                }
                else if (columnType == CrownListPageType.Column2)
                {
                    this.isContainUrls[1] = this.rdTextAndUrl.Checked;
                    chainStartRank = CrownListSubchainRank.Row1Subchain2;
                }
                else if (columnType == CrownListPageType.Column3)
                {
                    this.isContainUrls[2] = this.rdTextAndUrl.Checked;
                    chainStartRank = CrownListSubchainRank.Row1Subchain3;
                }
                else if (columnType == CrownListPageType.Column4)
                {
                    this.isContainUrls[3] = this.rdTextAndUrl.Checked;
                    chainStartRank = CrownListSubchainRank.Row1Subchain4;
                }
                else if (columnType == CrownListPageType.Column5)
                {
                    this.isContainUrls[4] = this.rdTextAndUrl.Checked;
                    chainStartRank = CrownListSubchainRank.Row1Subchain5;
                }
                else if (columnType == CrownListPageType.Column6)
                {
                    this.isContainUrls[5] = this.rdTextAndUrl.Checked;
                    chainStartRank = CrownListSubchainRank.Row1Subchain6;
                }


                //确定文字链框对应哪些子链
                subchain = crown.SubchainList.Find(ch => ch.Rank == chainStartRank);
                // A list that has no subchain at this rank is skipped for this row without an
                // error.
                if (subchain != null)
                {
                    // The name is written only when the box is not the placeholder and differs
                    // ordinally from the current value, so unchanged fields keep their existing
                    // tag.
                    if (!this.tbSubchain1Name.Text.Equals(iDifferent)
                        && !this.tbSubchain1Name.Text.Equals(subchain.Name))
                    {
                        subchain.Name = this.tbSubchain1Name.Text;
                        // The tag is set to Modify to mark the field as edited.
                        subchain.NameTag = MelrorixEnum.ColumnState.Modify;
                    }
                    // Same rule for the URL; in text-only mode the box was just cleared, so any
                    // non-empty URL is replaced with an empty one.
                    if (!this.tbSubchain1Url.Text.Equals(iDifferent)
                        && !this.tbSubchain1Url.Text.Equals(subchain.Url))
                    {
                        subchain.Url = this.tbSubchain1Url.Text;
                        subchain.UrlTag = MelrorixEnum.ColumnState.Modify;
                    }
                }

                // Moves to the same column in the next row; the five steps cover rows 2 to 6,
                // which match boxes 2 to 6.
                chainStartRank += MCrownListSubchain.SUBCHAIN_COUNT_ONE_ROW;
                subchain = crown.SubchainList.Find(ch => ch.Rank == chainStartRank);
                if (subchain != null)
                {
                    if (!this.tbSubchain2Name.Text.Equals(iDifferent)
                        && !this.tbSubchain2Name.Text.Equals(subchain.Name))
                    {
                        subchain.Name = this.tbSubchain2Name.Text;
                        subchain.NameTag = MelrorixEnum.ColumnState.Modify;
                    }
                    if (!this.tbSubchain2Url.Text.Equals(iDifferent)
                        && !this.tbSubchain2Url.Text.Equals(subchain.Url))
                    {
                        subchain.Url = this.tbSubchain2Url.Text;
                        subchain.UrlTag = MelrorixEnum.ColumnState.Modify;
                    }
                }

                chainStartRank += MCrownListSubchain.SUBCHAIN_COUNT_ONE_ROW;
                subchain = crown.SubchainList.Find(ch => ch.Rank == chainStartRank);
                if (subchain != null)
                {
                    if (!this.tbSubchain3Name.Text.Equals(iDifferent)
                        && !this.tbSubchain3Name.Text.Equals(subchain.Name))
                    {
                        subchain.Name = this.tbSubchain3Name.Text;
                        subchain.NameTag = MelrorixEnum.ColumnState.Modify;
                    }
                    if (!this.tbSubchain3Url.Text.Equals(iDifferent)
                        && !this.tbSubchain3Url.Text.Equals(subchain.Url))
                    {
                        subchain.Url = this.tbSubchain3Url.Text;
                        subchain.UrlTag = MelrorixEnum.ColumnState.Modify;
                    }
                }

                chainStartRank += MCrownListSubchain.SUBCHAIN_COUNT_ONE_ROW;
                subchain = crown.SubchainList.Find(ch => ch.Rank == chainStartRank);
                if (subchain != null)
                {
                    if (!this.tbSubchain4Name.Text.Equals(iDifferent)
                        && !this.tbSubchain4Name.Text.Equals(subchain.Name))
                    {
                        subchain.Name = this.tbSubchain4Name.Text;
                        subchain.NameTag = MelrorixEnum.ColumnState.Modify;
                    }
                    if (!this.tbSubchain4Url.Text.Equals(iDifferent)
                        && !this.tbSubchain4Url.Text.Equals(subchain.Url))
                    {
                        subchain.Url = this.tbSubchain4Url.Text;
                        subchain.UrlTag = MelrorixEnum.ColumnState.Modify;
                    }
                }

                chainStartRank += MCrownListSubchain.SUBCHAIN_COUNT_ONE_ROW;
                subchain = crown.SubchainList.Find(ch => ch.Rank == chainStartRank);
                if (subchain != null)
                {
                    if (!this.tbSubchain5Name.Text.Equals(iDifferent)
                        && !this.tbSubchain5Name.Text.Equals(subchain.Name))
                    {
                        subchain.Name = this.tbSubchain5Name.Text;
                        subchain.NameTag = MelrorixEnum.ColumnState.Modify;
                    }
                    if (!this.tbSubchain5Url.Text.Equals(iDifferent)
                        && !this.tbSubchain5Url.Text.Equals(subchain.Url))
                    {
                        subchain.Url = this.tbSubchain5Url.Text;
                        subchain.UrlTag = MelrorixEnum.ColumnState.Modify;
                    }
                }

                chainStartRank += MCrownListSubchain.SUBCHAIN_COUNT_ONE_ROW;
                subchain = crown.SubchainList.Find(ch => ch.Rank == chainStartRank);
                if (subchain != null)
                {
                    if (!this.tbSubchain6Name.Text.Equals(iDifferent)
                        && !this.tbSubchain6Name.Text.Equals(subchain.Name))
                    {
                        subchain.Name = this.tbSubchain6Name.Text;
                        subchain.NameTag = MelrorixEnum.ColumnState.Modify;
                    }
                    if (!this.tbSubchain6Url.Text.Equals(iDifferent)
                        && !this.tbSubchain6Url.Text.Equals(subchain.Url))
                    {
                        subchain.Url = this.tbSubchain6Url.Text;
                        subchain.UrlTag = MelrorixEnum.ColumnState.Modify;
                    }
                }
            }


            //检测子链的：空链，重复，其他重复
            if (crownLists.Count == 1)
            {
                // Only a single-list edit is validated here. With several lists the edits are
                // accepted without this check. When validation fails, the edits above are put
                // back on the caller's objects while the dialog stays open.
                errorCode = PcCrownListValue.ValidateSubchain(crownLists[0], (int)columnType, this.rdTextAndUrl.Checked);
                // ErrPosition is read from PcCrownListValue after ValidateSubchain; when it is
                // set, it fills the {0} slot of the error message.
                if (errorCode != MelrorixEnum.ErrorCode.OK)
                {
                    if (string.IsNullOrEmpty(PcCrownListValue.ErrPosition))
                    {
                        this.lbError.Text = ErrorCodeMessage.GetMessage(errorCode);
                    }
                    else
                    {
                        this.lbError.Text = string.Format(ErrorCodeMessage.GetMessage(errorCode), PcCrownListValue.ErrPosition);
                    }
                    // Resizes the error label to fit the message inside pContent.
                    MyTools.AutoSetLabelByText(lbError, pContent);
                    // Every subchain of the list, not just this column's, gets back the name, URL
                    // and tags recorded before the loop. The return leaves DialogResult unset, so
                    // the dialog stays open for another try.
                    savedChains.ForEach(s => { s.Chain.Name = s.Name; s.Chain.NameTag = s.NameTag; s.Chain.Url = s.Url; s.Chain.UrlTag = s.UrlTag; });
                    return;
                }
            }


            // Reached on a successful single-list validation and always when several lists are
            // edited.
            this.DialogResult = DialogResult.OK;
            MyTools.FormClose(this);
        }


        //取消
        private void btCancel_Click(object sender, EventArgs e)
        {
            // The caller's lists are as they were on entry, because edits happen only in
            // btOK_Click, which either closes the dialog or rolls the values back.
            this.DialogResult = DialogResult.Cancel;
            MyTools.FormClose(this);
        }


        //框被修改的事件
        private void Subchain_TextChanged(object sender, EventArgs e)
        {
            // Wired only to the twelve subchain boxes in InitializeComponent, so the cast gives a
            // textbox there.
            MyBaseTextBox textbox = sender as MyBaseTextBox;

            //当文本框选中文本被替换时，客户端会自动把selectionStart移动到文本末尾，即改真实光标位置
            //处理默认用鼠标选择事件，，当选中文本时，鼠标拖放到其他地方时，如果此时修改了文本，光标会跳到文本的末尾
            int selectionStart = textbox.SelectionStart;
            textbox.SelectionStart = selectionStart;

            // Normalizes the text and refreshes the row's counter label on every change.
            ShowLengthHint(textbox);
        }

        //查找label
        private Label FindLb(MyBaseTextBox tb)
        {
            // Derives the counter label's name from the textbox name. TrimStart removes any
            // leading 't' or 'b' characters, so "tbSubchain3Name" becomes "Subchain3Name" and then
            // "lbSubchain3Name".
            Control pContentObj = this.pContent;
            if (pContentObj != null)
            {
                Control[] controls = pContentObj.Controls.Find("lb" + tb.Name.TrimStart("tb".ToArray()), true);
                if (controls != null && controls.Length > 0)
                {
                    // Takes the first match from the recursive search; null is returned when
                    // pContent has no such label.
                    return (Label)controls[0];
                }
            }
            return null;
        }

        //显示长度
        private void ShowLengthHint(MyBaseTextBox tb)
        {
            //当文本框选中文本被替换时，客户端会自动把selectionStart移动到文本末尾，即改真实光标位置
            int selectionStart = (int)tb.SelectionStart;//保存

            // May be null, in which case the text is still normalized but no counter is updated.
            Label lb = FindLb(tb);

            string strDes = tb.Text;
            // Name boxes are told apart from URL boxes by a substring of the control name, so new
            // boxes must follow the tbSubchainNName / tbSubchainNUrl pattern.
            if (tb.Name.IndexOf("Name") != -1)//如果是Name
            {
                // The name goes through ConvertCHTToCHS and changeCrownCommonKeywordChainName
                // before its length is measured, and the converted form is what the box ends up
                // holding.
                strDes = strDes.ConvertCHTToCHS();
                strDes = RENNOTIA.BizConstants.validator.businessvalidator.CrownCommonKeywordValidator.changeCrownCommonKeywordChainName(strDes);

                // Length is counted in bytes of Encoding.Default, the system ANSI code page on
                // .NET Framework, and compared with MaxLength (30 for the name boxes), not with
                // the character count.
                byte[] aStrDes = System.Text.Encoding.Default.GetBytes(strDes);
                int iLen = aStrDes.Length;
                //如果当前字节大于控件的最大字节数
                if (iLen > tb.MaxLength)
                {
                    byte[] atemp;
                    int index = 0;
                    // Walks back from the last character, subtracting its byte length, until the
                    // total fits. For example, 16 two-byte characters make 32 bytes; at i = 15 the
                    // total becomes 30, which is within 30, so Remove(15) keeps 15 characters.
                    for (int i = strDes.Length - 1; i >= 0; i--)
                    {
                        atemp = System.Text.Encoding.Default.GetBytes(strDes.Substring(i, 1));
                        iLen -= atemp.Length;
                        if (iLen <= tb.MaxLength)
                        {
                            index = i;
                            break;
                        }
                    }
                    tb.Text = strDes.Remove(index);
                }
                else
                {
                    // Writes the converted text back even when it is within the limit.
                    tb.Text = strDes;
                }
                
                if (lb != null)
                {
                    // Shows the current byte count against the limit, e.g. "30/30" after the trim
                    // above.
                    lb.Text = string.Format("{0}/{1}", System.Text.Encoding.Default.GetBytes(tb.Text).Length, tb.MaxLength);
                }
            }
            else if (tb.Name.IndexOf("Url") != -1)//如果是Url
            {
                // The URL is passed through changeCrownCommonKeywordChainUrl, then
                // AddHttpHeaderByByteLength with a 1024 limit. That helper may rewrite strDes
                // through ref and returns the text for the counter label.
                strDes = RENNOTIA.BizConstants.validator.businessvalidator.CrownCommonKeywordValidator.changeCrownCommonKeywordChainUrl(strDes);
                string strLabelText = MyTools.AddHttpHeaderByByteLength(ref strDes, 1024);

                tb.Text = strDes;
                if (lb != null)
                {
                    lb.Text = strLabelText;
                }
            }
            // Puts the caret back at the position saved before the Text assignments above moved
            // it.
            tb.SelectionStart = selectionStart; //恢复
        }


        //URL输入框失去焦点
        private void tbSubchain1Url_Leave(object sender, EventArgs e)
        {
            // Despite its name, InitializeComponent wires this handler to all six URL boxes.
            TextBox tempTextBox = (TextBox)sender;
            if (tempTextBox.Name.IndexOf("Url") != -1)//如果是Url
            {
                // The checks below run on the trimmed text after MyTools.ReplaceSpace.
                string url = MyTools.ReplaceSpace(tempTextBox.Text.Trim());
                // The prefix is added only when the text is non-empty, is not the placeholder, and
                // starts with neither protocol; otherwise the box text is left exactly as typed.
                if (!string.IsNullOrEmpty(url)
                   && !url.Equals(iDifferent)
                   && !url.StartsWith(CpcConstants.HTTP_URL_PROTOCOL)
                   && !url.StartsWith(CpcConstants.HTTPS_URL_PROTOCOL))
                {
                    // The prefix goes in front of the trimmed, space-replaced form used for the
                    // checks above.
                    url = CpcConstants.HTTP_URL_PROTOCOL + url;
                    // This assignment raises Subchain_TextChanged, so the URL length handling and
                    // its label run again on the prefixed text.
                    tempTextBox.Text = url;
                }
            }
        }


        //以下两个RadioButton事件，用于控制（文字带URL）字链相关
        private void radioButton_CheckedChanged(object sender, EventArgs e)
        {
            // Both radio buttons share this handler, and it branches on the sender's name only,
            // not on its Checked value.
            RadioButton rdButton = sender as RadioButton;
            if (rdButton == null)
            {
                return;
            }
            if (rdButton.Name.Equals("rdOnlyText"))
            {
                this.tbSubchain1Url.Enabled = false;
                this.tbSubchain2Url.Enabled = false;
                this.tbSubchain3Url.Enabled = false;
                this.tbSubchain4Url.Enabled = false;
                this.tbSubchain5Url.Enabled = false;
                this.tbSubchain6Url.Enabled = false;
            }
            else if (rdButton.Name.Equals("rdTextAndUrl"))
            {
                this.tbSubchain1Url.Enabled = true;
                this.tbSubchain2Url.Enabled = true;
                this.tbSubchain3Url.Enabled = true;
                this.tbSubchain4Url.Enabled = true;
                this.tbSubchain5Url.Enabled = true;
                this.tbSubchain6Url.Enabled = true;
            }
        }

        /// <summary>
        /// Owns the MyTextBox instances created with it in InitializeComponent; Dispose releases
        /// it.
        /// </summary>
        private IContainer components;
        /// <summary>
        /// Root content panel. SetChainText and FindLb search its control tree by name, so the tb
        /// and lb naming scheme inside it has to stay intact.
        /// </summary>
        private Panel pContent;
        private Panel pEdit4;
        private Label label12;
        private MyTextBox tbSubchain4Url;
        private MyTextBox tbSubchain4Name;
        private Label lbCol4Tip;
        private Label lbSubchain4Name;
        private Label lbSubchain4Url;
        private Panel pEdit3;
        private Label label8;
        private MyTextBox tbSubchain3Url;
        private MyTextBox tbSubchain3Name;
        private Label lbCol3Tip;
        private Label lbSubchain3Name;
        private Label lbSubchain3Url;
        private Panel pEdit2;
        private Label label4;
        private MyTextBox tbSubchain2Url;
        private MyTextBox tbSubchain2Name;
        private Label lbCol2Tip;
        private Label lbSubchain2Name;
        private Label lbSubchain2Url;
        private Panel pEdit1;
        private Label label3;
        private MyTextBox tbSubchain1Url;
        private MyTextBox tbSubchain1Name;
        private Label lbCol1Tip;
        private Label lbSubchain1Name;
        private Label lbSubchain1Url;
        private MyButton btCancel;
        private MyButton btOK;
        private Label lbError;
        private Label label1;
        private Label label2;
        private Label label5;
        private Label label6;
        /// <summary>
        /// The names "rdOnlyText" and "rdTextAndUrl" are compared as strings in
        /// radioButton_CheckedChanged, so renaming either control changes behavior.
        /// </summary>
        private RadioButton rdOnlyText;
        private RadioButton rdTextAndUrl;
        private Panel panel2;
        private Label label14;
        private Label label15;
        private MyTextBox tbSubchain6Url;
        private MyTextBox tbSubchain6Name;
        private Label lbCol6Tip;
        private Label lbSubchain6Name;
        private Label lbSubchain6Url;
        private Panel panel1;
        private Label label7;
        private Label label9;
        private MyTextBox tbSubchain5Url;
        private MyTextBox tbSubchain5Name;
        private Label lbCol5Tip;
        private Label lbSubchain5Name;
        private Label lbSubchain5Url;

        /// <summary>
        /// Disposes the component container only on an explicit dispose, then lets the base form
        /// release its own resources.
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
        /// Builds six row panels, each with a name box (MaxLength 30), a URL box (MaxLength 1024),
        /// a row label and two counter labels, and wires the text, leave, radio, button and Load
        /// handlers that the methods above rely on.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            this.pContent = new Panel();
            this.panel2 = new Panel();
            this.label14 = new Label();
            this.label15 = new Label();
            this.tbSubchain6Url = new MyTextBox(this.components);
            this.tbSubchain6Name = new MyTextBox(this.components);
            this.lbCol6Tip = new Label();
            this.lbSubchain6Name = new Label();
            this.lbSubchain6Url = new Label();
            this.panel1 = new Panel();
            this.label7 = new Label();
            this.label9 = new Label();
            this.tbSubchain5Url = new MyTextBox(this.components);
            this.tbSubchain5Name = new MyTextBox(this.components);
            this.lbCol5Tip = new Label();
            this.lbSubchain5Name = new Label();
            this.lbSubchain5Url = new Label();
            this.rdTextAndUrl = new RadioButton();
            this.rdOnlyText = new RadioButton();
            this.lbError = new Label();
            this.pEdit4 = new Panel();
            this.label6 = new Label();
            this.label12 = new Label();
            this.tbSubchain4Url = new MyTextBox(this.components);
            this.tbSubchain4Name = new MyTextBox(this.components);
            this.lbCol4Tip = new Label();
            this.lbSubchain4Name = new Label();
            this.lbSubchain4Url = new Label();
            this.pEdit3 = new Panel();
            this.label5 = new Label();
            this.label8 = new Label();
            this.tbSubchain3Url = new MyTextBox(this.components);
            this.tbSubchain3Name = new MyTextBox(this.components);
            this.lbCol3Tip = new Label();
            this.lbSubchain3Name = new Label();
            this.lbSubchain3Url = new Label();
            this.pEdit2 = new Panel();
            this.label2 = new Label();
            this.label4 = new Label();
            this.tbSubchain2Url = new MyTextBox(this.components);
            this.tbSubchain2Name = new MyTextBox(this.components);
            this.lbCol2Tip = new Label();
            this.lbSubchain2Name = new Label();
            this.lbSubchain2Url = new Label();
            this.pEdit1 = new Panel();
            this.label1 = new Label();
            this.label3 = new Label();
            this.tbSubchain1Url = new MyTextBox(this.components);
            this.tbSubchain1Name = new MyTextBox(this.components);
            this.lbCol1Tip = new Label();
            this.lbSubchain1Name = new Label();
            this.lbSubchain1Url = new Label();
            this.btCancel = new MyButton();
            this.btOK = new MyButton();
            this.pContent.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel1.SuspendLayout();
            this.pEdit4.SuspendLayout();
            this.pEdit3.SuspendLayout();
            this.pEdit2.SuspendLayout();
            this.pEdit1.SuspendLayout();
            this.SuspendLayout();
            // 
            // pContent
            // 
            this.pContent.Controls.Add(this.panel2);
            this.pContent.Controls.Add(this.panel1);
            this.pContent.Controls.Add(this.rdTextAndUrl);
            this.pContent.Controls.Add(this.rdOnlyText);
            this.pContent.Controls.Add(this.lbError);
            this.pContent.Controls.Add(this.pEdit4);
            this.pContent.Controls.Add(this.pEdit3);
            this.pContent.Controls.Add(this.pEdit2);
            this.pContent.Controls.Add(this.pEdit1);
            this.pContent.Controls.Add(this.btCancel);
            this.pContent.Controls.Add(this.btOK);
            this.pContent.Location = new Point(1, 34);
            this.pContent.Margin = new Padding(0);
            this.pContent.Name = "pContent";
            this.pContent.Size = new Size(462, 342);
            this.pContent.TabIndex = 2;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.label14);
            this.panel2.Controls.Add(this.label15);
            this.panel2.Controls.Add(this.tbSubchain6Url);
            this.panel2.Controls.Add(this.tbSubchain6Name);
            this.panel2.Controls.Add(this.lbCol6Tip);
            this.panel2.Controls.Add(this.lbSubchain6Name);
            this.panel2.Controls.Add(this.lbSubchain6Url);
            this.panel2.Location = new Point(1, 240);
            this.panel2.Margin = new Padding(0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new Size(460, 40);
            this.panel2.TabIndex = 286;
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new Point(7, 23);
            this.label14.Name = "label14";
            this.label14.Size = new Size(41, 12);
            this.label14.TabIndex = 220;
            this.label14.Text = "名称：";
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Font = new Font("SimSun", 12F, FontStyle.Bold, GraphicsUnit.Pixel);
            this.label15.Location = new Point(222, 23);
            this.label15.Name = "label15";
            this.label15.Size = new Size(39, 12);
            this.label15.TabIndex = 216;
            this.label15.Text = "URL：";
            // 
            // tbSubchain6Url
            // 
            this.tbSubchain6Url.BackColorEnter = Color.FromArgb(180, 220, 255);
            this.tbSubchain6Url.DefaultValue = null;
            this.tbSubchain6Url.Format = "";
            this.tbSubchain6Url.FormatOut = null;
            this.tbSubchain6Url.Location = new Point(266, 17);
            this.tbSubchain6Url.MaxLength = 1024;
            this.tbSubchain6Url.Name = "tbSubchain6Url";
            this.tbSubchain6Url.Size = new Size(190, 21);
            this.tbSubchain6Url.TabIndex = 215;
            this.tbSubchain6Url.Tag = "";
            this.tbSubchain6Url.TextChanged += new EventHandler(this.Subchain_TextChanged);
            this.tbSubchain6Url.Leave += new EventHandler(this.tbSubchain1Url_Leave);
            // 
            // tbSubchain6Name
            // 
            this.tbSubchain6Name.BackColorEnter = Color.FromArgb(180, 220, 255);
            this.tbSubchain6Name.DefaultValue = null;
            this.tbSubchain6Name.Format = "";
            this.tbSubchain6Name.FormatOut = null;
            this.tbSubchain6Name.Location = new Point(70, 17);
            this.tbSubchain6Name.Margin = new Padding(0);
            this.tbSubchain6Name.MaxLength = 30;
            this.tbSubchain6Name.Multiline = true;
            this.tbSubchain6Name.Name = "tbSubchain6Name";
            this.tbSubchain6Name.Size = new Size(140, 21);
            this.tbSubchain6Name.TabIndex = 212;
            this.tbSubchain6Name.Tag = "";
            this.tbSubchain6Name.TextChanged += new EventHandler(this.Subchain_TextChanged);
            // 
            // lbCol6Tip
            // 
            this.lbCol6Tip.AutoSize = true;
            this.lbCol6Tip.Font = new Font("SimSun", 12F, FontStyle.Bold, GraphicsUnit.Pixel);
            this.lbCol6Tip.Location = new Point(7, 4);
            this.lbCol6Tip.Name = "lbCol6Tip";
            this.lbCol6Tip.Size = new Size(58, 12);
            this.lbCol6Tip.TabIndex = 211;
            this.lbCol6Tip.Text = "第6行1列";
            // 
            // lbSubchain6Name
            // 
            this.lbSubchain6Name.AutoSize = true;
            this.lbSubchain6Name.Font = new Font("SimSun", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.lbSubchain6Name.ForeColor = Color.Gray;
            this.lbSubchain6Name.Location = new Point(181, 2);
            this.lbSubchain6Name.Name = "lbSubchain6Name";
            this.lbSubchain6Name.Size = new Size(29, 12);
            this.lbSubchain6Name.TabIndex = 213;
            this.lbSubchain6Name.Text = "0/30";
            this.lbSubchain6Name.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // lbSubchain6Url
            // 
            this.lbSubchain6Url.AutoSize = true;
            this.lbSubchain6Url.Font = new Font("SimSun", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.lbSubchain6Url.ForeColor = Color.Gray;
            this.lbSubchain6Url.Location = new Point(400, 4);
            this.lbSubchain6Url.Margin = new Padding(0);
            this.lbSubchain6Url.MinimumSize = new Size(59, 12);
            this.lbSubchain6Url.Name = "lbSubchain6Url";
            this.lbSubchain6Url.Size = new Size(59, 12);
            this.lbSubchain6Url.TabIndex = 214;
            this.lbSubchain6Url.Text = "0/1017";
            this.lbSubchain6Url.TextAlign = ContentAlignment.MiddleRight;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.label7);
            this.panel1.Controls.Add(this.label9);
            this.panel1.Controls.Add(this.tbSubchain5Url);
            this.panel1.Controls.Add(this.tbSubchain5Name);
            this.panel1.Controls.Add(this.lbCol5Tip);
            this.panel1.Controls.Add(this.lbSubchain5Name);
            this.panel1.Controls.Add(this.lbSubchain5Url);
            this.panel1.Location = new Point(1, 200);
            this.panel1.Margin = new Padding(0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(460, 40);
            this.panel1.TabIndex = 279;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new Point(7, 23);
            this.label7.Name = "label7";
            this.label7.Size = new Size(41, 12);
            this.label7.TabIndex = 220;
            this.label7.Text = "名称：";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Font = new Font("SimSun", 12F, FontStyle.Bold, GraphicsUnit.Pixel);
            this.label9.Location = new Point(222, 23);
            this.label9.Name = "label9";
            this.label9.Size = new Size(39, 12);
            this.label9.TabIndex = 216;
            this.label9.Text = "URL：";
            // 
            // tbSubchain5Url
            // 
            this.tbSubchain5Url.BackColorEnter = Color.FromArgb(180, 220, 255);
            this.tbSubchain5Url.DefaultValue = null;
            this.tbSubchain5Url.Format = "";
            this.tbSubchain5Url.FormatOut = null;
            this.tbSubchain5Url.Location = new Point(266, 17);
            this.tbSubchain5Url.MaxLength = 1024;
            this.tbSubchain5Url.Name = "tbSubchain5Url";
            this.tbSubchain5Url.Size = new Size(190, 21);
            this.tbSubchain5Url.TabIndex = 215;
            this.tbSubchain5Url.Tag = "";
            this.tbSubchain5Url.TextChanged += new EventHandler(this.Subchain_TextChanged);
            this.tbSubchain5Url.Leave += new EventHandler(this.tbSubchain1Url_Leave);
            // 
            // tbSubchain5Name
            // 
            this.tbSubchain5Name.BackColorEnter = Color.FromArgb(180, 220, 255);
            this.tbSubchain5Name.DefaultValue = null;
            this.tbSubchain5Name.Format = "";
            this.tbSubchain5Name.FormatOut = null;
            this.tbSubchain5Name.Location = new Point(70, 17);
            this.tbSubchain5Name.Margin = new Padding(0);
            this.tbSubchain5Name.MaxLength = 30;
            this.tbSubchain5Name.Multiline = true;
            this.tbSubchain5Name.Name = "tbSubchain5Name";
            this.tbSubchain5Name.Size = new Size(140, 21);
            this.tbSubchain5Name.TabIndex = 212;
            this.tbSubchain5Name.Tag = "";
            this.tbSubchain5Name.TextChanged += new EventHandler(this.Subchain_TextChanged);
            // 
            // lbCol5Tip
            // 
            this.lbCol5Tip.AutoSize = true;
            this.lbCol5Tip.Font = new Font("SimSun", 12F, FontStyle.Bold, GraphicsUnit.Pixel);
            this.lbCol5Tip.Location = new Point(7, 4);
            this.lbCol5Tip.Name = "lbCol5Tip";
            this.lbCol5Tip.Size = new Size(58, 12);
            this.lbCol5Tip.TabIndex = 211;
            this.lbCol5Tip.Text = "第5行1列";
            // 
            // lbSubchain5Name
            // 
            this.lbSubchain5Name.AutoSize = true;
            this.lbSubchain5Name.Font = new Font("SimSun", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.lbSubchain5Name.ForeColor = Color.Gray;
            this.lbSubchain5Name.Location = new Point(181, 2);
            this.lbSubchain5Name.Name = "lbSubchain5Name";
            this.lbSubchain5Name.Size = new Size(29, 12);
            this.lbSubchain5Name.TabIndex = 213;
            this.lbSubchain5Name.Text = "0/30";
            this.lbSubchain5Name.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // lbSubchain5Url
            // 
            this.lbSubchain5Url.AutoSize = true;
            this.lbSubchain5Url.Font = new Font("SimSun", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.lbSubchain5Url.ForeColor = Color.Gray;
            this.lbSubchain5Url.Location = new Point(400, 4);
            this.lbSubchain5Url.Margin = new Padding(0);
            this.lbSubchain5Url.MinimumSize = new Size(59, 12);
            this.lbSubchain5Url.Name = "lbSubchain5Url";
            this.lbSubchain5Url.Size = new Size(59, 12);
            this.lbSubchain5Url.TabIndex = 214;
            this.lbSubchain5Url.Text = "0/1017";
            this.lbSubchain5Url.TextAlign = ContentAlignment.MiddleRight;
            // 
            // rdTextAndUrl
            // 
            this.rdTextAndUrl.AutoSize = true;
            this.rdTextAndUrl.Location = new Point(267, 12);
            this.rdTextAndUrl.Name = "rdTextAndUrl";
            this.rdTextAndUrl.Size = new Size(77, 16);
            this.rdTextAndUrl.TabIndex = 285;
            this.rdTextAndUrl.TabStop = true;
            this.rdTextAndUrl.Text = "文字带URL";
            this.rdTextAndUrl.UseVisualStyleBackColor = true;
            this.rdTextAndUrl.CheckedChanged += new EventHandler(this.radioButton_CheckedChanged);
            // 
            // rdOnlyText
            // 
            this.rdOnlyText.AutoSize = true;
            this.rdOnlyText.Location = new Point(71, 12);
            this.rdOnlyText.Name = "rdOnlyText";
            this.rdOnlyText.Size = new Size(59, 16);
            this.rdOnlyText.TabIndex = 284;
            this.rdOnlyText.TabStop = true;
            this.rdOnlyText.Text = "仅文字";
            this.rdOnlyText.UseVisualStyleBackColor = true;
            this.rdOnlyText.CheckedChanged += new EventHandler(this.radioButton_CheckedChanged);
            // 
            // lbError
            // 
            this.lbError.ForeColor = Color.Red;
            this.lbError.Location = new Point(11, 288);
            this.lbError.Name = "lbError";
            this.lbError.Size = new Size(11, 19);
            this.lbError.TabIndex = 283;
            // 
            // pEdit4
            // 
            this.pEdit4.Controls.Add(this.label6);
            this.pEdit4.Controls.Add(this.label12);
            this.pEdit4.Controls.Add(this.tbSubchain4Url);
            this.pEdit4.Controls.Add(this.tbSubchain4Name);
            this.pEdit4.Controls.Add(this.lbCol4Tip);
            this.pEdit4.Controls.Add(this.lbSubchain4Name);
            this.pEdit4.Controls.Add(this.lbSubchain4Url);
            this.pEdit4.Location = new Point(1, 160);
            this.pEdit4.Margin = new Padding(0);
            this.pEdit4.Name = "pEdit4";
            this.pEdit4.Size = new Size(460, 40);
            this.pEdit4.TabIndex = 278;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new Point(7, 23);
            this.label6.Name = "label6";
            this.label6.Size = new Size(41, 12);
            this.label6.TabIndex = 220;
            this.label6.Text = "名称：";
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Font = new Font("SimSun", 12F, FontStyle.Bold, GraphicsUnit.Pixel);
            this.label12.Location = new Point(222, 23);
            this.label12.Name = "label12";
            this.label12.Size = new Size(39, 12);
            this.label12.TabIndex = 216;
            this.label12.Text = "URL：";
            // 
            // tbSubchain4Url
            // 
            this.tbSubchain4Url.BackColorEnter = Color.FromArgb(180, 220, 255);
            this.tbSubchain4Url.DefaultValue = null;
            this.tbSubchain4Url.Format = "";
            this.tbSubchain4Url.FormatOut = null;
            this.tbSubchain4Url.Location = new Point(266, 17);
            this.tbSubchain4Url.MaxLength = 1024;
            this.tbSubchain4Url.Name = "tbSubchain4Url";
            this.tbSubchain4Url.Size = new Size(190, 21);
            this.tbSubchain4Url.TabIndex = 215;
            this.tbSubchain4Url.Tag = "";
            this.tbSubchain4Url.TextChanged += new EventHandler(this.Subchain_TextChanged);
            this.tbSubchain4Url.Leave += new EventHandler(this.tbSubchain1Url_Leave);
            // 
            // tbSubchain4Name
            // 
            this.tbSubchain4Name.BackColorEnter = Color.FromArgb(180, 220, 255);
            this.tbSubchain4Name.DefaultValue = null;
            this.tbSubchain4Name.Format = "";
            this.tbSubchain4Name.FormatOut = null;
            this.tbSubchain4Name.Location = new Point(70, 17);
            this.tbSubchain4Name.Margin = new Padding(0);
            this.tbSubchain4Name.MaxLength = 30;
            this.tbSubchain4Name.Multiline = true;
            this.tbSubchain4Name.Name = "tbSubchain4Name";
            this.tbSubchain4Name.Size = new Size(140, 21);
            this.tbSubchain4Name.TabIndex = 212;
            this.tbSubchain4Name.Tag = "";
            this.tbSubchain4Name.TextChanged += new EventHandler(this.Subchain_TextChanged);
            // 
            // lbCol4Tip
            // 
            this.lbCol4Tip.AutoSize = true;
            this.lbCol4Tip.Font = new Font("SimSun", 12F, FontStyle.Bold, GraphicsUnit.Pixel);
            this.lbCol4Tip.Location = new Point(7, 4);
            this.lbCol4Tip.Name = "lbCol4Tip";
            this.lbCol4Tip.Size = new Size(58, 12);
            this.lbCol4Tip.TabIndex = 211;
            this.lbCol4Tip.Text = "第4行1列";
            // 
            // lbSubchain4Name
            // 
            this.lbSubchain4Name.AutoSize = true;
            this.lbSubchain4Name.Font = new Font("SimSun", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.lbSubchain4Name.ForeColor = Color.Gray;
            this.lbSubchain4Name.Location = new Point(181, 2);
            this.lbSubchain4Name.Name = "lbSubchain4Name";
            this.lbSubchain4Name.Size = new Size(29, 12);
            this.lbSubchain4Name.TabIndex = 213;
            this.lbSubchain4Name.Text = "0/30";
            this.lbSubchain4Name.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // lbSubchain4Url
            // 
            this.lbSubchain4Url.AutoSize = true;
            this.lbSubchain4Url.Font = new Font("SimSun", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.lbSubchain4Url.ForeColor = Color.Gray;
            this.lbSubchain4Url.Location = new Point(400, 4);
            this.lbSubchain4Url.Margin = new Padding(0);
            this.lbSubchain4Url.MinimumSize = new Size(59, 12);
            this.lbSubchain4Url.Name = "lbSubchain4Url";
            this.lbSubchain4Url.Size = new Size(59, 12);
            this.lbSubchain4Url.TabIndex = 214;
            this.lbSubchain4Url.Text = "0/1017";
            this.lbSubchain4Url.TextAlign = ContentAlignment.MiddleRight;
            // 
            // pEdit3
            // 
            this.pEdit3.Controls.Add(this.label5);
            this.pEdit3.Controls.Add(this.label8);
            this.pEdit3.Controls.Add(this.tbSubchain3Url);
            this.pEdit3.Controls.Add(this.tbSubchain3Name);
            this.pEdit3.Controls.Add(this.lbCol3Tip);
            this.pEdit3.Controls.Add(this.lbSubchain3Name);
            this.pEdit3.Controls.Add(this.lbSubchain3Url);
            this.pEdit3.Location = new Point(1, 120);
            this.pEdit3.Margin = new Padding(0);
            this.pEdit3.Name = "pEdit3";
            this.pEdit3.Size = new Size(460, 40);
            this.pEdit3.TabIndex = 277;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new Point(7, 23);
            this.label5.Name = "label5";
            this.label5.Size = new Size(41, 12);
            this.label5.TabIndex = 219;
            this.label5.Text = "名称：";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Font = new Font("SimSun", 12F, FontStyle.Bold, GraphicsUnit.Pixel);
            this.label8.Location = new Point(222, 23);
            this.label8.Name = "label8";
            this.label8.Size = new Size(39, 12);
            this.label8.TabIndex = 216;
            this.label8.Text = "URL：";
            // 
            // tbSubchain3Url
            // 
            this.tbSubchain3Url.BackColorEnter = Color.FromArgb(180, 220, 255);
            this.tbSubchain3Url.DefaultValue = null;
            this.tbSubchain3Url.Format = "";
            this.tbSubchain3Url.FormatOut = null;
            this.tbSubchain3Url.Location = new Point(266, 17);
            this.tbSubchain3Url.MaxLength = 1024;
            this.tbSubchain3Url.Name = "tbSubchain3Url";
            this.tbSubchain3Url.Size = new Size(190, 21);
            this.tbSubchain3Url.TabIndex = 215;
            this.tbSubchain3Url.Tag = "";
            this.tbSubchain3Url.TextChanged += new EventHandler(this.Subchain_TextChanged);
            this.tbSubchain3Url.Leave += new EventHandler(this.tbSubchain1Url_Leave);
            // 
            // tbSubchain3Name
            // 
            this.tbSubchain3Name.BackColorEnter = Color.FromArgb(180, 220, 255);
            this.tbSubchain3Name.DefaultValue = null;
            this.tbSubchain3Name.Format = "";
            this.tbSubchain3Name.FormatOut = null;
            this.tbSubchain3Name.Location = new Point(70, 17);
            this.tbSubchain3Name.Margin = new Padding(0);
            this.tbSubchain3Name.MaxLength = 30;
            this.tbSubchain3Name.Multiline = true;
            this.tbSubchain3Name.Name = "tbSubchain3Name";
            this.tbSubchain3Name.Size = new Size(140, 21);
            this.tbSubchain3Name.TabIndex = 212;
            this.tbSubchain3Name.Tag = "";
            this.tbSubchain3Name.TextChanged += new EventHandler(this.Subchain_TextChanged);
            // 
            // lbCol3Tip
            // 
            this.lbCol3Tip.AutoSize = true;
            this.lbCol3Tip.Font = new Font("SimSun", 12F, FontStyle.Bold, GraphicsUnit.Pixel);
            this.lbCol3Tip.Location = new Point(7, 4);
            this.lbCol3Tip.Name = "lbCol3Tip";
            this.lbCol3Tip.Size = new Size(58, 12);
            this.lbCol3Tip.TabIndex = 211;
            this.lbCol3Tip.Text = "第3行1列";
            // 
            // lbSubchain3Name
            // 
            this.lbSubchain3Name.AutoSize = true;
            this.lbSubchain3Name.Font = new Font("SimSun", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.lbSubchain3Name.ForeColor = Color.Gray;
            this.lbSubchain3Name.Location = new Point(181, 2);
            this.lbSubchain3Name.Name = "lbSubchain3Name";
            this.lbSubchain3Name.Size = new Size(29, 12);
            this.lbSubchain3Name.TabIndex = 213;
            this.lbSubchain3Name.Text = "0/30";
            this.lbSubchain3Name.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // lbSubchain3Url
            // 
            this.lbSubchain3Url.AutoSize = true;
            this.lbSubchain3Url.Font = new Font("SimSun", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.lbSubchain3Url.ForeColor = Color.Gray;
            this.lbSubchain3Url.Location = new Point(400, 4);
            this.lbSubchain3Url.Margin = new Padding(0);
            this.lbSubchain3Url.MinimumSize = new Size(59, 12);
            this.lbSubchain3Url.Name = "lbSubchain3Url";
            this.lbSubchain3Url.Size = new Size(59, 12);
            this.lbSubchain3Url.TabIndex = 214;
            this.lbSubchain3Url.Text = "0/1017";
            this.lbSubchain3Url.TextAlign = ContentAlignment.MiddleRight;
            // 
            // pEdit2
            // 
            this.pEdit2.Controls.Add(this.label2);
            this.pEdit2.Controls.Add(this.label4);
            this.pEdit2.Controls.Add(this.tbSubchain2Url);
            this.pEdit2.Controls.Add(this.tbSubchain2Name);
            this.pEdit2.Controls.Add(this.lbCol2Tip);
            this.pEdit2.Controls.Add(this.lbSubchain2Name);
            this.pEdit2.Controls.Add(this.lbSubchain2Url);
            this.pEdit2.Location = new Point(1, 80);
            this.pEdit2.Margin = new Padding(0);
            this.pEdit2.Name = "pEdit2";
            this.pEdit2.Size = new Size(460, 40);
            this.pEdit2.TabIndex = 276;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new Point(7, 23);
            this.label2.Name = "label2";
            this.label2.Size = new Size(41, 12);
            this.label2.TabIndex = 218;
            this.label2.Text = "名称：";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new Font("SimSun", 12F, FontStyle.Bold, GraphicsUnit.Pixel);
            this.label4.Location = new Point(222, 23);
            this.label4.Name = "label4";
            this.label4.Size = new Size(39, 12);
            this.label4.TabIndex = 216;
            this.label4.Text = "URL：";
            // 
            // tbSubchain2Url
            // 
            this.tbSubchain2Url.BackColorEnter = Color.FromArgb(180, 220, 255);
            this.tbSubchain2Url.DefaultValue = null;
            this.tbSubchain2Url.Format = "";
            this.tbSubchain2Url.FormatOut = null;
            this.tbSubchain2Url.Location = new Point(266, 17);
            this.tbSubchain2Url.MaxLength = 1024;
            this.tbSubchain2Url.Name = "tbSubchain2Url";
            this.tbSubchain2Url.Size = new Size(190, 21);
            this.tbSubchain2Url.TabIndex = 215;
            this.tbSubchain2Url.Tag = "";
            this.tbSubchain2Url.TextChanged += new EventHandler(this.Subchain_TextChanged);
            this.tbSubchain2Url.Leave += new EventHandler(this.tbSubchain1Url_Leave);
            // 
            // tbSubchain2Name
            // 
            this.tbSubchain2Name.BackColorEnter = Color.FromArgb(180, 220, 255);
            this.tbSubchain2Name.DefaultValue = null;
            this.tbSubchain2Name.Format = "";
            this.tbSubchain2Name.FormatOut = null;
            this.tbSubchain2Name.Location = new Point(70, 17);
            this.tbSubchain2Name.Margin = new Padding(0);
            this.tbSubchain2Name.MaxLength = 30;
            this.tbSubchain2Name.Multiline = true;
            this.tbSubchain2Name.Name = "tbSubchain2Name";
            this.tbSubchain2Name.Size = new Size(140, 21);
            this.tbSubchain2Name.TabIndex = 212;
            this.tbSubchain2Name.Tag = "";
            this.tbSubchain2Name.TextChanged += new EventHandler(this.Subchain_TextChanged);
            // 
            // lbCol2Tip
            // 
            this.lbCol2Tip.AutoSize = true;
            this.lbCol2Tip.Font = new Font("SimSun", 12F, FontStyle.Bold, GraphicsUnit.Pixel);
            this.lbCol2Tip.Location = new Point(7, 4);
            this.lbCol2Tip.Name = "lbCol2Tip";
            this.lbCol2Tip.Size = new Size(58, 12);
            this.lbCol2Tip.TabIndex = 211;
            this.lbCol2Tip.Text = "第2行1列";
            // 
            // lbSubchain2Name
            // 
            this.lbSubchain2Name.AutoSize = true;
            this.lbSubchain2Name.Font = new Font("SimSun", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.lbSubchain2Name.ForeColor = Color.Gray;
            this.lbSubchain2Name.Location = new Point(181, 2);
            this.lbSubchain2Name.Name = "lbSubchain2Name";
            this.lbSubchain2Name.Size = new Size(29, 12);
            this.lbSubchain2Name.TabIndex = 213;
            this.lbSubchain2Name.Text = "0/30";
            this.lbSubchain2Name.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // lbSubchain2Url
            // 
            this.lbSubchain2Url.AutoSize = true;
            this.lbSubchain2Url.Font = new Font("SimSun", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.lbSubchain2Url.ForeColor = Color.Gray;
            this.lbSubchain2Url.Location = new Point(400, 4);
            this.lbSubchain2Url.Margin = new Padding(0);
            this.lbSubchain2Url.MinimumSize = new Size(59, 12);
            this.lbSubchain2Url.Name = "lbSubchain2Url";
            this.lbSubchain2Url.Size = new Size(59, 12);
            this.lbSubchain2Url.TabIndex = 214;
            this.lbSubchain2Url.Text = "0/1017";
            this.lbSubchain2Url.TextAlign = ContentAlignment.MiddleRight;
            // 
            // pEdit1
            // 
            this.pEdit1.Controls.Add(this.label1);
            this.pEdit1.Controls.Add(this.label3);
            this.pEdit1.Controls.Add(this.tbSubchain1Url);
            this.pEdit1.Controls.Add(this.tbSubchain1Name);
            this.pEdit1.Controls.Add(this.lbCol1Tip);
            this.pEdit1.Controls.Add(this.lbSubchain1Name);
            this.pEdit1.Controls.Add(this.lbSubchain1Url);
            this.pEdit1.Location = new Point(1, 40);
            this.pEdit1.Margin = new Padding(0);
            this.pEdit1.Name = "pEdit1";
            this.pEdit1.Size = new Size(460, 40);
            this.pEdit1.TabIndex = 275;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(7, 23);
            this.label1.Name = "label1";
            this.label1.Size = new Size(41, 12);
            this.label1.TabIndex = 217;
            this.label1.Text = "名称：";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new Font("SimSun", 12F, FontStyle.Bold, GraphicsUnit.Pixel);
            this.label3.Location = new Point(222, 23);
            this.label3.Name = "label3";
            this.label3.Size = new Size(39, 12);
            this.label3.TabIndex = 216;
            this.label3.Text = "URL：";
            // 
            // tbSubchain1Url
            // 
            this.tbSubchain1Url.BackColorEnter = Color.FromArgb(180, 220, 255);
            this.tbSubchain1Url.DefaultValue = null;
            this.tbSubchain1Url.Format = "";
            this.tbSubchain1Url.FormatOut = null;
            this.tbSubchain1Url.Location = new Point(266, 17);
            this.tbSubchain1Url.MaxLength = 1024;
            this.tbSubchain1Url.Name = "tbSubchain1Url";
            this.tbSubchain1Url.Size = new Size(190, 21);
            this.tbSubchain1Url.TabIndex = 215;
            this.tbSubchain1Url.Tag = "";
            this.tbSubchain1Url.TextChanged += new EventHandler(this.Subchain_TextChanged);
            this.tbSubchain1Url.Leave += new EventHandler(this.tbSubchain1Url_Leave);
            // 
            // tbSubchain1Name
            // 
            this.tbSubchain1Name.BackColorEnter = Color.FromArgb(180, 220, 255);
            this.tbSubchain1Name.DefaultValue = null;
            this.tbSubchain1Name.Format = "";
            this.tbSubchain1Name.FormatOut = null;
            this.tbSubchain1Name.Location = new Point(70, 17);
            this.tbSubchain1Name.Margin = new Padding(0);
            this.tbSubchain1Name.MaxLength = 30;
            this.tbSubchain1Name.Multiline = true;
            this.tbSubchain1Name.Name = "tbSubchain1Name";
            this.tbSubchain1Name.Size = new Size(140, 21);
            this.tbSubchain1Name.TabIndex = 212;
            this.tbSubchain1Name.Tag = "";
            this.tbSubchain1Name.TextChanged += new EventHandler(this.Subchain_TextChanged);
            // 
            // lbCol1Tip
            // 
            this.lbCol1Tip.AutoSize = true;
            this.lbCol1Tip.Font = new Font("SimSun", 12F, FontStyle.Bold, GraphicsUnit.Pixel);
            this.lbCol1Tip.Location = new Point(7, 4);
            this.lbCol1Tip.Name = "lbCol1Tip";
            this.lbCol1Tip.Size = new Size(58, 12);
            this.lbCol1Tip.TabIndex = 211;
            this.lbCol1Tip.Text = "第1行1列";
            // 
            // lbSubchain1Name
            // 
            this.lbSubchain1Name.AutoSize = true;
            this.lbSubchain1Name.Font = new Font("SimSun", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.lbSubchain1Name.ForeColor = Color.Gray;
            this.lbSubchain1Name.Location = new Point(181, 2);
            this.lbSubchain1Name.Name = "lbSubchain1Name";
            this.lbSubchain1Name.Size = new Size(29, 12);
            this.lbSubchain1Name.TabIndex = 213;
            this.lbSubchain1Name.Text = "0/30";
            this.lbSubchain1Name.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // lbSubchain1Url
            // 
            this.lbSubchain1Url.AutoSize = true;
            this.lbSubchain1Url.Font = new Font("SimSun", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.lbSubchain1Url.ForeColor = Color.Gray;
            this.lbSubchain1Url.Location = new Point(400, 4);
            this.lbSubchain1Url.Margin = new Padding(0);
            this.lbSubchain1Url.MinimumSize = new Size(59, 12);
            this.lbSubchain1Url.Name = "lbSubchain1Url";
            this.lbSubchain1Url.Size = new Size(59, 12);
            this.lbSubchain1Url.TabIndex = 214;
            this.lbSubchain1Url.Text = "0/1017";
            this.lbSubchain1Url.TextAlign = ContentAlignment.MiddleRight;
            // 
            // btCancel
            // 
            this.btCancel.BackGroundColor = Color.FromArgb(210, 228, 238);
            this.btCancel.BorderColor = Color.FromArgb(172, 200, 221);
            this.btCancel.Cursor = Cursors.Hand;
            this.btCancel.Location = new Point(267, 317);
            this.btCancel.MouseOverColor = Color.FromArgb(156, 211, 250);
            this.btCancel.Name = "btCancel";
            this.btCancel.Size = new Size(75, 23);
            this.btCancel.State = MyButtonState.Normal;
            this.btCancel.TabIndex = 274;
            this.btCancel.Text = "取消";
            this.btCancel.UseVisualStyleBackColor = true;
            this.btCancel.Click += new EventHandler(this.btCancel_Click);
            // 
            // btOK
            // 
            this.btOK.BackGroundColor = Color.FromArgb(210, 228, 238);
            this.btOK.BorderColor = Color.FromArgb(172, 200, 221);
            this.btOK.Cursor = Cursors.Hand;
            this.btOK.Location = new Point(140, 317);
            this.btOK.MouseOverColor = Color.FromArgb(156, 211, 250);
            this.btOK.Name = "btOK";
            this.btOK.Size = new Size(75, 23);
            this.btOK.State = MyButtonState.Normal;
            this.btOK.TabIndex = 273;
            this.btOK.Text = "确定";
            this.btOK.UseVisualStyleBackColor = true;
            this.btOK.Click += new EventHandler(this.btOK_Click);
            // 
            // MyPCCrownListColumnEdit
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(470, 395);
            this.CloseButton = true;
            this.Controls.Add(this.pContent);
            this.HeaderText = "修改列表";
            this.Name = "MyPCCrownListColumnEdit";
            this.Text = "修改列表";
            this.Load += new EventHandler(this.MyPCCrownListColumnEdit_Load);
            this.Controls.SetChildIndex(this.pContent, 0);
            this.pContent.ResumeLayout(false);
            this.pContent.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.pEdit4.ResumeLayout(false);
            this.pEdit4.PerformLayout();
            this.pEdit3.ResumeLayout(false);
            this.pEdit3.PerformLayout();
            this.pEdit2.ResumeLayout(false);
            this.pEdit2.PerformLayout();
            this.pEdit1.ResumeLayout(false);
            this.pEdit1.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
