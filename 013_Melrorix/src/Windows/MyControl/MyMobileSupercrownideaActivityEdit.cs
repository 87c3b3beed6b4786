/*
 * Edits the sub-chain name and URL pairs of one or more selected ideas and returns them as a new
 * list. The constructor chooses the layout from the style: for go it collapses the strong panel
 * and shrinks the form; otherwise it shows four pairs. On Load, SetTextBox fills the boxes from
 * the first selected idea, matching entries by rank. When several ideas are selected, values that
 * differ among them show as "<各异>". btOK_Click rebuilds the list in the same rank order and
 * validates it only for a single idea, then exposes it through Activities with DialogResult OK.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using RENNOTIA.BizConst.Constants;
using RENNOTIA.Bll;
using RENNOTIA.Bll.ModelService;
using RENNOTIA.Common;
using RENNOTIA.Model;
using Melrorix.MyControl;
using System.Linq;
using System;
using Melrorix.Language;
using BAccount = RENNOTIA.Bll.BAccount;

namespace Melrorix.Windows.MyControl
{
    public partial class MyMobileSupercrownideaActivityEdit : MyDialogForm
    {
        /// <summary>
        /// Starts as an empty list and is replaced only by a successful OK, so after Cancel or a
        /// failed validation callers see the earlier value.
        /// </summary>
        public List<MSuperCrownideaSubchain> Activities { get { return activities; } }
        private List<MSuperCrownideaSubchain> activities = new List<MSuperCrownideaSubchain>();
        private List<MSuperCrownidea> selectedIdeas = new List<MSuperCrownidea>();
        /// <summary>
        /// In btOK_Click, 1 selects the first rank family and any other value selects the second.
        /// SetTextBox fills ranks only for 1 or 2.
        /// </summary>
        private int index = 1;
        private SuperCrownideaStyle style;
        private DBKey aDbkey;
        public MyMobileSupercrownideaActivityEdit(SuperCrownideaStyle style, List<MSuperCrownidea> selectideas, int index)
        {
            InitializeComponent();
            this.style = style;
            this.index = index;
            selectedIdeas = selectideas;
            if (style == SuperCrownideaStyle.go)
            {
                // The new content height is plBottom 71 + plBoth 70 + 10 = 151. height1 keeps the
                // part of the form outside plContent, so with plContent at 300 the form loses 149
                // pixels.
                int height = plBottom.Height + plBoth.Height + 10;
                int height1 = this.Height - plContent.Height;
                plStrong.Hide();
                // plStrong is docked Top, so zeroing its height as well as hiding it lets the
                // Fill-docked plBottom sit directly under plBoth.
                plStrong.Height = 0;
                this.plContent.Height = height;
                this.Height = height1 + height;
                this.tbSubchainName1.MaxLength = 32;
                this.lbSubchainName1.Text = "0/32";
            }
            else
            {
                // The counter label text is kept in step with MaxLength: 30 here for every style
                // other than go, and 32 for go.
                this.tbSubchainName1.MaxLength = 30;
                this.lbSubchainName1.Text = "0/30";
            }
            // aDbkey stays null when there is no current user. It is only used later, as the key
            // passed to isHaveOtherValue.
            if (BUser.CurrentUser != null)
            {
                aDbkey = new DBKey() { Type = DBType.MobileSuperCrownidea, Key = BUser.CurrentUser.AccountID.ToString() };
            }
            
        }

        private void btOK_Click(object sender, System.EventArgs e)
        {
            // This local list shadows the field, which is assigned only on the success paths
            // below, so a rejected entry leaves Activities unchanged.
            List<MSuperCrownideaSubchain> activities = new List<MSuperCrownideaSubchain>();

            #region 判断二级域名
            //[!EXCEL@N_PCSuperCrownidea_ActivityForm.btOK_Click.SubChainName0]
            MSuperCrownideaSubchain subchain = new MSuperCrownideaSubchain();
            subchain.Name = tbSubchainName1.Text;
            subchain.Url = tbSubchainUrl1.Text;
            // Entries are added in the same order that SetTextBox uses to fill boxes 1 to 4, so
            // position i always pairs with the same rank.
            subchain.Rank = index == 1 ? SupercrownideaSubchainRank.one : SupercrownideaSubchainRank.two;
            activities.Add(subchain);
            // Only the strong style adds the three extra pairs. Any other style returns a
            // one-entry list.
            if (SuperCrownideaStyle.strong == this.style)
            {
                //[!EXCEL@N_PCSuperCrownidea_ActivityForm.btOK_Click.SubChainName1]
                MSuperCrownideaSubchain subchain1 = new MSuperCrownideaSubchain();
                subchain1.Name = tbSubchainName2.Text;
                subchain1.Url = tbSubchainUrl2.Text;
                if (index == 1)
                {
                    subchain1.Rank = SupercrownideaSubchainRank.FisrtSharedStrong;
                }
                else
                {
                    subchain1.Rank = SupercrownideaSubchainRank.SecondSharedStrong;
                }
                activities.Add(subchain1);
                //[!EXCEL@N_PCSuperCrownidea_ActivityForm.btOK_Click.SubChainName2]
                MSuperCrownideaSubchain subchain2 = new MSuperCrownideaSubchain();
                subchain2.Name = tbSubchainName3.Text;
                subchain2.Url = tbSubchainUrl3.Text;
                if (index == 1)
                {
                    subchain2.Rank = SupercrownideaSubchainRank.FisrtSharedStrong1;
                }
                else
                {
                    subchain2.Rank = SupercrownideaSubchainRank.SecondSharedStrong1;
                }
                activities.Add(subchain2);
                //[!EXCEL@N_PCSuperCrownidea_ActivityForm.btOK_Click.SubChainName3]
                MSuperCrownideaSubchain subchain3 = new MSuperCrownideaSubchain();
                subchain3.Name = tbSubchainName4.Text;
                subchain3.Url = tbSubchainUrl4.Text;
                if (index == 1)
                {
                    subchain3.Rank = SupercrownideaSubchainRank.FisrtStrong;
                }
                else
                {
                    subchain3.Rank = SupercrownideaSubchainRank.SecondStrong;
                }
                activities.Add(subchain3);
            }

            #region 推广单元里只选择了一个创意
            //如果选择一条创意
            if (selectedIdeas.Count == 1)
            {
                // Validation runs only for a single idea, with index cast to
                // ValidateActivityStyle. With several ideas the text is returned as typed,
                // including any "<各异>" shown by SetTextBox.
                RENNOTIA.Model.MelrorixEnum.ErrorCode errorCode = MobileSuperCrownideaValue.ValidateActivity(activities, BAccount.CurrentAccount.domains,this.style, (MobileSuperCrownideaValue.ValidateActivityStyle)index);
                if (errorCode != RENNOTIA.Model.MelrorixEnum.ErrorCode.OK)
                {
                    // The message is the code's text followed by ErrorDetail. The label is resized
                    // inside plContent, and returning keeps the dialog open for correction.
                    this.lbError.Text = ErrorCodeMessage.GetMessage(errorCode) + MobileSuperCrownideaValue.ErrorDetail;
                    MyTools.AutoSetLabelByText(this.lbError, this.plContent);
                    return;
                }
                this.activities = activities;
                this.DialogResult = System.Windows.Forms.DialogResult.OK;
                MyTools.FormClose(this);

            }
            //如果选择多条创意
            else
            {
                this.activities = activities;
                this.DialogResult = System.Windows.Forms.DialogResult.OK;
                MyTools.FormClose(this);

            }
            #endregion
            #endregion
        }

        private void btCancel_Click(object sender, System.EventArgs e)
        {
            this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            MyTools.FormClose(this);
        }

        /// <summary>
        /// 输入长度时调用
        /// </summary>
        private void TextBox_TextChanged(object sender, System.EventArgs e)
        {
            // This handler is shared by all eight text boxes. ShowLengthHint receives the box that
            // changed together with this form.
            MyBaseTextBox currentTextBox = sender as MyBaseTextBox;
            if (currentTextBox != null)
            {
                MyApplication.C_PCSuperCrownidea.ShowLengthHint(currentTextBox, this);
            }
        }

        /// <summary>
        /// Ranks are listed in the same order btOK_Click builds them, so subchains[i] maps onto box
        /// pair i+1. For example, index 2 with the strong style gives two, SecondSharedStrong,
        /// SecondSharedStrong1, SecondStrong.
        /// </summary>
        private void SetTextBox(DBKey aDbkey)
        {
            List<SupercrownideaSubchainRank> ranks = new List<SupercrownideaSubchainRank>();
            if (index == 1)
            {
                ranks.Add(SupercrownideaSubchainRank.one);
                if (style == SuperCrownideaStyle.strong)
                {
                    ranks.Add(SupercrownideaSubchainRank.FisrtSharedStrong);
                    ranks.Add(SupercrownideaSubchainRank.FisrtSharedStrong1);
                    ranks.Add(SupercrownideaSubchainRank.FisrtStrong);
                }
            }
            else if (index == 2)
            {
                ranks.Add(SupercrownideaSubchainRank.two);
                if (style == SuperCrownideaStyle.strong)
                {
                    ranks.Add(SupercrownideaSubchainRank.SecondSharedStrong);
                    ranks.Add(SupercrownideaSubchainRank.SecondSharedStrong1);
                    ranks.Add(SupercrownideaSubchainRank.SecondStrong); 
                }
            }
            List<MSuperCrownideaSubchain> subchains = new List<MSuperCrownideaSubchain>();
            foreach (var rank in ranks)
            {
                // Reads only from the first selected idea, so at least one idea must be selected.
                // When a rank is missing, an empty entry keeps the positions aligned.
                MSuperCrownideaSubchain subchain = selectedIdeas[0].SubchainList.Find(r => r.Rank == rank);

                // Values are copied into fresh objects so that writing "<各异>" below does not alter
                // the idea's own SubchainList.
                MSuperCrownideaSubchain subchain1 = new MSuperCrownideaSubchain();
                if (subchain == null)
                {
                    subchains.Add(subchain1);
                    continue;
                }

                subchain1.Name = subchain.Name;
                subchain1.Url = subchain.Url;
                subchain1.Rank = subchain.Rank;
                subchains.Add(subchain1);
                
            }
            // The identifiers of every selected idea go to isHaveOtherValue, along with the column
            // name, the first idea's value and the rank.
            List<string> extraideauuid = selectedIdeas.Select(r => r.Extraideauuid).ToList();
            // With one idea the first idea's values are shown as they are. With several, each name
            // or URL for which isHaveOtherValue returns true is replaced independently by "<各异>".
            if (selectedIdeas.Count > 1)
            {
                foreach (var s in subchains)
                {
                    bool nametag = BMobileSuperCrownidea.isHaveOtherValue(aDbkey, ColumnName.ESuperCrownideaSubchain.Name.ToString(), s.Name, (int)s.Rank, extraideauuid);
                    bool urltag = BMobileSuperCrownidea.isHaveOtherValue(aDbkey, ColumnName.ESuperCrownideaSubchain.Url.ToString(), s.Url, (int)s.Rank, extraideauuid);
                    if (nametag)
                    {
                        s.Name = "<各异>";
                    }
                    if (urltag)
                    {
                        s.Url = "<各异>";
                    }
                }
            }
            
            this.tbSubchainName1.Text = subchains[0].Name;
            this.tbSubchainUrl1.Text = subchains[0].Url;
            // The strong style reads four entries, which ranks provides when index is 1 or 2.
            if (style == SuperCrownideaStyle.strong)
            {
                this.tbSubchainName2.Text = subchains[1].Name;
                this.tbSubchainUrl2.Text = subchains[1].Url;
                this.tbSubchainName3.Text = subchains[2].Name;
                this.tbSubchainUrl3.Text = subchains[2].Url;
                this.tbSubchainName4.Text = subchains[3].Name;
                this.tbSubchainUrl4.Text = subchains[3].Url;
            }

            
            
        }

        /// <summary>
        /// 加载初始的推广单元共用链的信息，和长度信息
        /// </summary>
        private void MyMobileSupercrownideaActivityEdit_Load(object sender, System.EventArgs e)
        {
            // Runs after the constructor, so index, style and aDbkey are already set.
            SetTextBox(aDbkey);
        }


        private void tbSubchainUrl_Leave(object sender, EventArgs e)
        {
            // Attached only to the four URL boxes. The name check means only a box whose name
            // contains "Url" is adjusted.
            TextBox tb = (TextBox)sender;
            if (tb.Name.IndexOf("Url") != -1)
            {
                string url = tb.Text.Trim().ReplaceSpace();
                if (!String.IsNullOrEmpty(url))
                {
                    // The text is written back only when the protocol is missing. A URL that
                    // already starts with either protocol is left exactly as typed, untrimmed.
                    if (!(url.StartsWith(CpcConstants.HTTP_URL_PROTOCOL) || url.StartsWith(CpcConstants.HTTPS_URL_PROTOCOL)))
                    {
                        // The prefix goes onto the trimmed, space-replaced text. An empty or
                        // blank box is left untouched.
                        url = CpcConstants.HTTP_URL_PROTOCOL + url;
                        tb.Text = url;
                    }
                }
            }
        }
    }
}
