/*
 * First step of adding mobile crown common keywords: the user ticks target plans and groups in a
 * tree, then moves on to a second form. On load, the tree is filled with the plans and groups
 * returned for a key built from the current account. Both forms are tracked through static
 * Instance properties. Next either creates the second form or hands its live instance the new
 * selection. Closing this form also closes and clears the second one.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using RENNOTIA.Common;
using RENNOTIA.Bll;
using Melrorix.Language;
using RENNOTIA.Model;
using Melrorix.MyControl;

namespace Melrorix.Windows
{
    /// <summary>
    /// 移动皇冠通用词创意添加
    /// </summary>
    public partial class MyMobileCrownCommonKeywordAdds : MyDialogForm
    {
        /// <summary>
        /// Set in the constructor and cleared in FormClosed, so it points at the open dialog, or is
        /// null once it closes.
        /// </summary>
        public static MyMobileCrownCommonKeywordAdds Instance { set; get; }

        public MyMobileCrownCommonKeywordAdds()
        {
            InitializeComponent();
            Instance = this;
        }

        private void MySuperextraideaAdds_Load(object sender, EventArgs e)
        {

            // The lookup key pairs the mobile crown keyword type with the current account ID as a
            // string.
            DBKey key = new DBKey { Type = DBType.MobileCrownKeyWord, Key = BAccount.CurrentAccount.AccountID.ToString() };

            if (ExTreeViewAccount != null)
            {
                ExTreeViewAccount.AccountId = BAccount.CurrentAccount.AccountID;
                ExTreeViewAccount.LoadNoIdeaPlanAndGroup(BMobileCrownCommonKey.GetNoCrownKeywordsPlanAndGroup(key));
                ExTreeViewAccount.Loading();
            }
        }

        private void btNext_Click(object sender, EventArgs e)
        {
            TreeViewModel group = ExTreeViewAccount.GetModel();
            List<String> groupuuids = new List<string>();
            // Every list in Groupuuids is flattened into one, so the count covers selected groups
            // across all entries.
            group.Groupuuids.Values.ToList().ForEach(r => groupuuids.AddRange(r));
            // With no group ticked, only the error label changes and the dialog stays on this
            // step.
            if (groupuuids.Count <= 0)
            {
                lbError.Text = "请先选择要添加的推广计划和推广组！";
            }
            else
            {
                // The second form is built once; while it is alive, its selection is replaced and
                // it is shown again.
                if (MyCrownCommonKeywordAdds2.Instance == null)
                {
                    ShowNextStep(new MyCrownCommonKeywordAdds2(group));
                    return;
                }
                else
                {
                    MyCrownCommonKeywordAdds2.Instance.SelectModel = group;
                    MyCrownCommonKeywordAdds2.Instance.Show();
                    return;
                }

            }
        }
        private void btCancel_Click(object sender, EventArgs e)
        {
            MyTools.FormClose(this);
        }

        private void MyMobileCrownCommonKeywordAdds_FormClosed(object sender, FormClosedEventArgs e)
        {
            // The open second-step form is closed and its Instance cleared as well, so a later
            // Next builds a fresh one.
            MyMobileCrownCommonKeywordAdds.Instance = null;
            if (MyCrownCommonKeywordAdds2.Instance != null)
            {
                MyTools.FormClose(MyCrownCommonKeywordAdds2.Instance);
                MyCrownCommonKeywordAdds2.Instance = null;
            }
        }
    }
}
