using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using RENNOTIA.BizConst.Constants;
using RENNOTIA.Bll;
using RENNOTIA.Common;
using RENNOTIA.Model;
using Melrorix.MyControl;
using Melrorix.Windows.MyControl;

namespace Melrorix.Windows
{
    /// <summary>
    /// 添加移动超级皇冠创意, step 1: the target groups (those without a mobile super crown idea). Step 2,
    /// MyMobileSupercrownideaStrengthenAdd, shows this step again through Instance.
    /// </summary>
    public partial class MyMobileSuperextraideaAdds : MyDialogForm
    {
        /// <summary> Set on construction and cleared on close. </summary>
        public static MyMobileSuperextraideaAdds Instance { get; set; }

        /// <summary>
        /// 上一次填写的加强样式：step 2 stores it on save and fills its boxes from it when it opens again.
        /// </summary>
        public static MSuperCrownidea LastStrongSetting { get; set; }

        public MyMobileSuperextraideaAdds()
        {
            InitializeComponent();
            Instance = this;
        }

        private void MyMobileSuperextraideaAdds_Load(object sender, EventArgs e)
        {
            ExTreeViewAccount.AccountId = BAccount.CurrentAccount.AccountID;
            ExTreeViewAccount.LoadNoIdeaPlanAndGroup(BMobileSuperCrownidea.GetNoSuperCrownPlanAndGroup(BAccount.GetDBKey()));
            ExTreeViewAccount.Loading();
        }

        private void btNext_Click(object sender, EventArgs e)
        {
            TreeViewModel model = ExTreeViewAccount.GetModel();
            List<string> uuids = new List<string>();
            model.Groupuuids.Values.ToList().ForEach(r => uuids.AddRange(r));
            if (uuids.Count <= 0)
            {
                lbError.Text = "请先选择要添加的推广计划和推广组！";
                return;
            }
            if (uuids.Count > CpcConstants.SUPPER_CROWNIEDA_SELECTED_GROUP_NUMBER_MAX)
            {
                lbError.Text = "单次操作最多选择50个推广组，请重新选择！";
                return;
            }
            if (MyMobileSupercrownideaStrengthenAdd.Instance == null)
            {
                ShowNextStep(new MyMobileSupercrownideaStrengthenAdd(model));
            }
            else
            {
                MyMobileSupercrownideaStrengthenAdd.Instance.SelectModel = model;
                MyMobileSupercrownideaStrengthenAdd.Instance.Show();
            }
        }

        private void btCancel_Click(object sender, EventArgs e)
        {
            MyTools.FormClose(this);
        }

        private void MyMobileSuperextraideaAdds_FormClosed(object sender, FormClosedEventArgs e)
        {
            Instance = null;
            if (MyMobileSupercrownideaStrengthenAdd.Instance != null)
            {
                MyTools.FormClose(MyMobileSupercrownideaStrengthenAdd.Instance);
                MyMobileSupercrownideaStrengthenAdd.Instance = null;
            }
        }
    }
}
