using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using RENNOTIA.Bll;
using RENNOTIA.Common;
using RENNOTIA.Model;
using Melrorix.MyControl;

namespace Melrorix.Windows.MyControl.CrownCommonKey
{
    /// <summary>
    /// 添加计算机皇冠通用词, step 1: the target groups (those without a crown common keyword). Step 2,
    /// MyPCCrownCommonKeywordAdds2, hides this step and shows it again through Instance.
    /// </summary>
    public partial class MyPCCrownCommonKeywordAdds : MyDialogForm
    {
        /// <summary> Set on construction and cleared on close. </summary>
        public static MyPCCrownCommonKeywordAdds Instance { set; get; }

        public MyPCCrownCommonKeywordAdds()
        {
            InitializeComponent();
            Instance = this;
        }

        private void MyPCCrownCommonKeywordAdds_Load(object sender, EventArgs e)
        {
            ExTreeViewAccount.AccountId = BAccount.CurrentAccount.AccountID;
            ExTreeViewAccount.LoadNoIdeaPlanAndGroup(BCrownCommonKey.GetNoCrownKeywordsPlanAndGroup(BAccount.GetDBKey()));
            ExTreeViewAccount.Loading();
        }

        private void btNext_Click(object sender, EventArgs e)
        {
            TreeViewModel model = ExTreeViewAccount.GetModel();
            List<string> groupuuids = new List<string>();
            model.Groupuuids.Values.ToList().ForEach(r => groupuuids.AddRange(r));
            if (groupuuids.Count <= 0)
            {
                lbError.Text = "请先选择要添加的推广计划和推广组！";
                return;
            }
            if (MyPCCrownCommonKeywordAdds2.Instance == null)
            {
                ShowNextStep(new MyPCCrownCommonKeywordAdds2(model));
            }
            else
            {
                MyPCCrownCommonKeywordAdds2.Instance.SelectModel = model;
                MyPCCrownCommonKeywordAdds2.Instance.Show();
            }
        }

        private void btCancel_Click(object sender, EventArgs e)
        {
            MyTools.FormClose(this);
        }

        private void MyPCCrownCommonKeywordAdds_FormClosed(object sender, FormClosedEventArgs e)
        {
            Instance = null;
            if (MyPCCrownCommonKeywordAdds2.Instance != null)
            {
                MyTools.FormClose(MyPCCrownCommonKeywordAdds2.Instance);
                MyPCCrownCommonKeywordAdds2.Instance = null;
            }
        }
    }
}
