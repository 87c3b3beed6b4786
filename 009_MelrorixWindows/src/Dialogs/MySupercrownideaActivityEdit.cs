using System;
using System.Collections.Generic;
using System.Windows.Forms;
using RENNOTIA.Bll;
using RENNOTIA.Bll.ModelService;
using RENNOTIA.Common;
using RENNOTIA.Model;
using Melrorix.MyControl;

namespace Melrorix.Windows.MyControl
{
    /// <summary>
    /// 修改活动 of PC super crown ideas. Callers add the two activities (ranks Activity1 and
    /// Activity2) to Activities before the form loads; after OK they read the edited pair back,
    /// entry 0 for Activity1 and entry 1 for Activity2.
    /// </summary>
    public partial class MySupercrownideaActivityEdit : MyDialogForm
    {
        private List<MSuperCrownideaSubchain> activities = new List<MSuperCrownideaSubchain>();

        public List<MSuperCrownideaSubchain> Activities
        {
            get { return this.activities; }
        }

        public MySupercrownideaActivityEdit()
        {
            InitializeComponent();
        }

        private void MySupercrownideaActivityEdit_Load(object sender, EventArgs e)
        {
            dgvActivity.Rows.Add("活动1", string.Empty, string.Empty);
            dgvActivity.Rows.Add("活动2", string.Empty, string.Empty);
            for (int i = 0; i < 2 && i < activities.Count; i++)
            {
                dgvActivity.Rows[i].Cells[C_Name.Name].Value = activities[i].Name;
                dgvActivity.Rows[i].Cells[C_Url.Name].Value = activities[i].Url;
            }
        }

        private void btOK_Click(object sender, EventArgs e)
        {
            dgvActivity.EndEdit();
            List<MSuperCrownideaSubchain> list = new List<MSuperCrownideaSubchain>();
            for (int i = 0; i < 2; i++)
            {
                list.Add(new MSuperCrownideaSubchain
                {
                    Name = Convert.ToString(dgvActivity.Rows[i].Cells[C_Name.Name].Value).Trim(),
                    Url = Convert.ToString(dgvActivity.Rows[i].Cells[C_Url.Name].Value).Trim(),
                    Rank = i == 0 ? SupercrownideaSubchainRank.Activity1 : SupercrownideaSubchainRank.Activity2
                });
            }
            MelrorixEnum.ErrorCode errorCode = SuperCrownideaValue.ValidateActivity(list, BAccount.CurrentAccount.domains);
            if (errorCode != MelrorixEnum.ErrorCode.zero)
            {
                lbError.Text = ErrorCodeMessage.GetMessage(errorCode) + SuperCrownideaValue.ErrorDetail;
                return;
            }
            this.activities = list;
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
