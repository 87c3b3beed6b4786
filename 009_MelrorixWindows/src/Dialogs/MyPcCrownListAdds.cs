using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using RENNOTIA.Bll;
using RENNOTIA.Common;
using RENNOTIA.Model;
using Melrorix.MyControl;

namespace Melrorix.Windows.MyControl.CrownList
{
    /// <summary>
    /// 添加计算机皇冠列表, step 1: the target groups (those without a PC crown list). Step 2,
    /// MyPcCrownListAdds2, hides this step and shows it again through Instance.
    /// </summary>
    public partial class MyPcCrownListAdds : MyDialogForm
    {
        /// <summary> Set on construction and cleared on close. </summary>
        public static MyPcCrownListAdds Instance { set; get; }

        public MyPcCrownListAdds()
        {
            InitializeComponent();
            Instance = this;
        }

        private void MyPcCrownListAdds_Load(object sender, EventArgs e)
        {
            ExTreeViewAccount.AccountId = BAccount.CurrentAccount.AccountID;
            ExTreeViewAccount.LoadNoIdeaPlanAndGroup(BCrownList.GetNoCrownListPlanAndGroup(BAccount.GetDBKey(), MelrorixEnum.DeviceType.PC));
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
            if (MyPcCrownListAdds2.Instance == null)
            {
                ShowNextStep(new MyPcCrownListAdds2(model));
            }
            else
            {
                MyPcCrownListAdds2.Instance.SelectModel = model;
                MyPcCrownListAdds2.Instance.Show();
            }
        }

        private void btCancel_Click(object sender, EventArgs e)
        {
            MyTools.FormClose(this);
        }

        private void MyPcCrownListAdds_FormClosed(object sender, FormClosedEventArgs e)
        {
            Instance = null;
            if (MyPcCrownListAdds2.Instance != null)
            {
                MyTools.FormClose(MyPcCrownListAdds2.Instance);
                MyPcCrownListAdds2.Instance = null;
            }
        }
    }
}
