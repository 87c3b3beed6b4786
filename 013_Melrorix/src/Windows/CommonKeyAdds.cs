/*
 * Runs the first step of a two-step dialog for adding common words. On load it fills the tree with
 * plans and groups for the current account's database key. "Next" requires at least one selected
 * group, then shows an already created second-step window. The static Instance refers to this
 * dialog while it is open.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using RENNOTIA.Bll;
using RENNOTIA.Common;
using Melrorix.MyControl;
using Melrorix.Present;
using Melrorix.Windows.MyControl;

namespace Melrorix.Windows
{
    public partial class CommonKeyAdds : MyDialogForm
    {
        /// <summary>
        /// Set in the constructor and reset to null in FormClosed.
        /// </summary>
        public static CommonKeyAdds Instance { get; set; }

        public CommonKeyAdds()
        {
            InitializeComponent();
            Instance = this;
        }


        private void MySuperextraideaAdds_Load(object sender, EventArgs e)
        {
            var dbKey = BAccount.GetDBKey();
            if (ExTreeViewAccount != null)
            {
                ExTreeViewAccount.AccountId = BAccount.CurrentAccount.AccountID;
                ExTreeViewAccount.LoadNoIdeaPlanAndGroup(BMobileCrownCommonKey.GetNoCrownKeywordsPlanAndGroup(dbKey));
                ExTreeViewAccount.Loading();
            }
        }
        /// <summary>
        /// 下一步
        /// </summary>
        private void btNext_Click(object sender, EventArgs e)
        {
            var model = ExTreeViewAccount.GetModel();
            var groupuuids = new List<string>();
            // Flattens the per-plan group lists, so two plans with 2 and 3 groups yield 5 ids.
            model.Groupuuids.Values.ToList().ForEach(r =>
            {
                groupuuids.AddRange(r);
            });
            if (groupuuids.Count <= 0)
            {
                this.lbError.Text = "请先选择要添加的推广计划和推广组！";
                return;
            }
            // If no second-step window has been created, the click has no visible effect.
            if (StartUp.Views.MaterialStyle.CommonKey.CommonKeyAdds2.Instance != null)
            {
                StartUp.Views.MaterialStyle.CommonKey.CommonKeyAdds2.Instance.Show();
            }
        }
        private void btCancel_Click(object sender, EventArgs e)
        {
            MyTools.FormClose(this);
        }

        private void MyMobileCrownCommonKeywordAdds_FormClosed(object sender, FormClosedEventArgs e)
        {
            Instance = null;
            var form = StartUp.Views.MaterialStyle.CommonKey.CommonKeyAdds2.Instance;
        }
    }
}
