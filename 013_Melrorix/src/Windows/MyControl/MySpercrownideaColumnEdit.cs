/*
 * A dialog for editing one column of a four-row sub-chain grid, where each row has a name and rows
 * 2 to 4 also have a URL. The caller can pass a column number to relabel the rows and header, and
 * should set SubchainColumns before showing the dialog so Load can fill the boxes. OK builds four
 * new entries and validates them against the current account's domains. Only on success does it
 * replace SubchainColumns and return DialogResult.OK.
 */
using System.Collections.Generic;
using Melrorix.MyControl;
using RENNOTIA.Model;
using RENNOTIA.Bll;
using RENNOTIA.Common;

namespace Melrorix.Windows.MyControl
{
    public partial class MySpercrownideaColumnEdit : MyDialogForm
    {
        #region 数据成员
        public List<MSuperCrownideaSubchain> SubchainColumns
        {
            get { return subchaincolumns; }
            set { subchaincolumns = value; }
        }
		private List<MSuperCrownideaSubchain> subchaincolumns = new List<MSuperCrownideaSubchain>();
	    /// <summary>
	    /// Defaults to 1, so the parameterless constructor edits the first column.
	    /// </summary>
	    private int columnIndex = 1;
        #endregion

        #region Init
        public MySpercrownideaColumnEdit()
        {
           InitializeComponent();
		}

        /// <summary>
        /// Chains to the designer constructor first so the labels exist before they are relabeled;
        /// header text changes only for 1 to 5, and other values keep the designer header.
        /// </summary>
        public MySpercrownideaColumnEdit(int colindex) : this()
		{
			columnIndex = colindex;
			this.label1x.Text = string.Format("第1行第{0}列", colindex);
			this.label2x.Text = string.Format("第2行第{0}列", colindex);
			this.label3x.Text = string.Format("第3行第{0}列", colindex);
			this.label4x.Text = string.Format("第4行第{0}列", colindex);
			switch (colindex)
			{
				case 1:
					this.HeaderText = "修改列表（第一列）";
					break;
				case 2:
					this.HeaderText = "修改列表（第二列）";
					break;
				case 3:
					this.HeaderText = "修改列表（第三列）";
					break;
				case 4:
					this.HeaderText = "修改列表（第四列）";
					break;
				case 5:
					this.HeaderText = "修改列表（第五列）";
                    break;
                default:
			        break;
			}
		}
        #endregion

        #region 按钮
        private void btOK_Click(object sender, System.EventArgs e)
        {
			List<MSuperCrownideaSubchain> list = new List<MSuperCrownideaSubchain>();
            // The first row's rank is SubchainColumn1x plus the column offset, and each lower row
            // adds 5 in the enum. For example, column 3 gives base+2, base+7, base+12 and base+17.
            SupercrownideaSubchainRank rank1x = (SupercrownideaSubchainRank)(SupercrownideaSubchainRank.SubchainColumn1x + columnIndex-1);
			MSuperCrownideaSubchain supercrownideasub1 = new MSuperCrownideaSubchain();
			supercrownideasub1.Name = this.tbName1x.Text;            
			supercrownideasub1.Rank = rank1x;
			list.Add(supercrownideasub1);
			MSuperCrownideaSubchain supercrownideasub2 = new MSuperCrownideaSubchain();
			supercrownideasub2.Name = this.tbName2x.Text;
			supercrownideasub2.Rank = (SupercrownideaSubchainRank)((int)rank1x + 5);
			supercrownideasub2.Url = this.tbUrl2x.Text;
			list.Add(supercrownideasub2);
			MSuperCrownideaSubchain supercrownideasub3 = new MSuperCrownideaSubchain();
			supercrownideasub3.Name = this.tbName3x.Text;
			supercrownideasub3.Rank = (SupercrownideaSubchainRank)((int)rank1x + 10);
			supercrownideasub3.Url = this.tbUrl3x.Text;
			list.Add(supercrownideasub3);
			MSuperCrownideaSubchain supercrownideasub4 = new MSuperCrownideaSubchain();
			supercrownideasub4.Name = this.tbName4x.Text;
			supercrownideasub4.Rank = (SupercrownideaSubchainRank)((int)rank1x + 15);
			supercrownideasub4.Url = this.tbUrl4x.Text;
			list.Add(supercrownideasub4);

			// A nonzero code means failure: the message and ErrorDetail appear in lbError, which
			// is resized within the panel, while the dialog stays open and SubchainColumns is left
			// unchanged.
			MelrorixEnum.ErrorCode errorcode = ModelService.SuperCrownideaValue.ValidateColumn(list, BAccount.CurrentAccount.domains);
            if (errorcode != 0)
            {
                lbError.Text = ErrorCodeMessage.GetMessage(errorcode)+ModelService.SuperCrownideaValue.ErrorDetail;
                
                MyTools.AutoSetLabelByText(lbError, pllist1);
                return;
            }

			// Replaced only after validation passes, so a cancelled or failed edit keeps the
			// caller's list.
			this.SubchainColumns = list;
			this.DialogResult = System.Windows.Forms.DialogResult.OK;
            MyTools.FormClose(this);
            
		}
		private void btCancel_Click(object sender, System.EventArgs e)
		{
            MyTools.FormClose(this);
        }

        private void TextBox_TextChanged(object sender, System.EventArgs e)
        {
            // All seven text boxes share this handler; senders that are not MyBaseTextBox are
            // ignored.
            MyBaseTextBox textbox = sender as MyBaseTextBox;
            if (textbox != null)
				MyApplication.C_PCSuperCrownidea.ShowLengthHint(textbox,this);
        }

        private void MySpercrownideaColumnEdit_Load(object sender, System.EventArgs e)
        {
            // With fewer than four entries the boxes keep their designer defaults. Entries are
            // read by position, not by Rank, and the first entry's Url is never shown.
            if (this.SubchainColumns.Count >= 4)
			{
				this.tbName1x.Text = this.SubchainColumns[0].Name;
				this.tbName2x.Text = this.SubchainColumns[1].Name;
				this.tbName3x.Text = this.SubchainColumns[2].Name;
				this.tbName4x.Text = this.SubchainColumns[3].Name;
				this.tbUrl2x.Text = this.SubchainColumns[1].Url;
				this.tbUrl3x.Text = this.SubchainColumns[2].Url;
				this.tbUrl4x.Text = this.SubchainColumns[3].Url;				
			}
        }
        #endregion
    }
}
