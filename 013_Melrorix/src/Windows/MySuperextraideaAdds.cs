/*
 * First step of a two-step dialog for adding super crown creatives. It shows the current account's
 * plans and groups, filtered by a map from BSuperCrownidea, and checks the user's group selection.
 * It then hands the selected model to MySuperextraideaAdds2. Both forms expose a static Instance;
 * this one is set on construction and cleared on close, and closing this form also closes the
 * second step.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Melrorix.MyControl;
using Melrorix.Windows.MyControl;
using RENNOTIA.Common;
using RENNOTIA.Model;
using RENNOTIA.Bll;
using RENNOTIA.BizConst.Constants;
using RENNOTIA.BizConst.Statuses;
using System.Linq;

namespace Melrorix.Windows
{
    /// <summary>
    /// 添加超级皇冠创意
    /// </summary>
    public partial class MySuperextraideaAdds : MyDialogForm
    {
        /// <summary>
        /// Holds the open dialog; it is reset to null when the form closes.
        /// </summary>
        public static MySuperextraideaAdds Instance { get; set; }

        public MySuperextraideaAdds()
        {
            InitializeComponent();
            Instance = this;
        }

        private void MySuperextraideaAdds_Load(object sender, EventArgs e)
        {
            // The database key is the current account's id as text, with SQLite as the type.
            DBKey ParentDB = new DBKey() { Type = DBType.SQLite, Key = BAccount.CurrentAccount.AccountID.ToString() };
            if (ExTreeViewAccount != null)
            {
                ExTreeViewAccount.AccountId = BAccount.CurrentAccount.AccountID;
                // The map is stored before Loading(), since ShowTreeNodes filters plans by it.
                ExTreeViewAccount.LoadNoIdeaPlanAndGroup(BSuperCrownidea.GetNoSuperCrownPlanAndGroup(ParentDB));
                ExTreeViewAccount.Loading();
            }
        }

        private void btNext_Click(object sender, EventArgs e)
        {
            Melrorix.Windows.MyControl.MyExportTreeView.Model selModel = ExTreeViewAccount.GetModel();
            List<string> selGrgoupUuids = new List<string>();
            // Flattens the per-plan group lists into one list; for example, two plans with 3 and 2
            // groups give a count of 5.
            selModel.Groupuuids.Values.ToList().ForEach(r =>
            {
                selGrgoupUuids.AddRange(r);
            });
            if (selGrgoupUuids.Count <= 0)
            {
                lbError.Text = "请先选择要添加的推广计划和推广组！";
                return;
            }
            // The upper bound comes from a shared constant, while the error text gives the limit
            // as 50.
            if (selGrgoupUuids.Count > CpcConstants.SUPPER_CROWNIEDA_SELECTED_GROUP_NUMBER_MAX)
            {
                lbError.Text = "单次操作最多选择50个推广组，请重新选择！";
                return;
            }

            // With no step-two form alive, a new one opens modally; otherwise the existing one
            // receives the new selection and is shown again.
            if (null == MySuperextraideaAdds2.Instance)
            {
                MySuperextraideaAdds2 frm = new MySuperextraideaAdds2(selModel);
                frm.ShowDialog();
            }
            else
            {
                MySuperextraideaAdds2.Instance.SelectModel = selModel;
                MySuperextraideaAdds2.Instance.Show();
            }
        }

        private void btCancel_Click(object sender, EventArgs e)
        {
            MyTools.FormClose(this);
        }

        private void MySuperextraideaAdds_FormClosed(object sender, FormClosedEventArgs e)
        {
            Instance = null;

            // Closing this step also closes the second step and clears its Instance, so the next
            // Next click builds a fresh one.
            if (MySuperextraideaAdds2.Instance != null)
            {
                MyTools.FormClose(MySuperextraideaAdds2.Instance);
                MySuperextraideaAdds2.Instance = null;
            }
        }
    }
}
