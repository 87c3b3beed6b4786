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
    /// 添加移动皇冠列表, step 1: the target groups (those without a mobile crown list). Step 2,
    /// MyMobileCrownListAdds2, hides this step and shows it again through Instance.
    /// </summary>
    public partial class MyMobileCrownListAdds : MyDialogForm
    {
        /// <summary> Set on construction and cleared on close. </summary>
        public static MyMobileCrownListAdds Instance { set; get; }

        public MyMobileCrownListAdds()
        {
            InitializeComponent();
            Instance = this;
        }

        private void MyMobileCrownListAdds_Load(object sender, EventArgs e)
        {
            ExTreeViewAccount.AccountId = BAccount.CurrentAccount.AccountID;
            ExTreeViewAccount.LoadNoIdeaPlanAndGroup(BCrownList.GetNoCrownListPlanAndGroup(BAccount.GetDBKey(), MelrorixEnum.DeviceType.MOBILE));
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
            if (MyMobileCrownListAdds2.Instance == null)
            {
                ShowNextStep(new MyMobileCrownListAdds2(model));
            }
            else
            {
                MyMobileCrownListAdds2.Instance.SelectModel = model;
                MyMobileCrownListAdds2.Instance.Show();
            }
        }

        private void btCancel_Click(object sender, EventArgs e)
        {
            MyTools.FormClose(this);
        }

        private void MyMobileCrownListAdds_FormClosed(object sender, FormClosedEventArgs e)
        {
            Instance = null;
            if (MyMobileCrownListAdds2.Instance != null)
            {
                MyTools.FormClose(MyMobileCrownListAdds2.Instance);
                MyMobileCrownListAdds2.Instance = null;
            }
        }
    }
}
