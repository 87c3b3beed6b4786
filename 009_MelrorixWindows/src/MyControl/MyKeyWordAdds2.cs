using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Melrorix.Windows.MyClass;

namespace Melrorix.Windows.MyControl
{
    /// <summary>
    /// Result page of the batch keyword add (MyKeyWordAdds): the counts the check found and the rows it refused, with
    /// their reasons. MyKeyWordAdds saves Add_List and Update_List on finish.
    /// </summary>
    public class MyKeyWordAdds2 : UserControl
    {
        private readonly Label lbSummary = new Label();
        private readonly DataGridView dgvError = new DataGridView();
        private List<MyKeyWordModel> addList = new List<MyKeyWordModel>();
        private List<MyKeyWordModel> updateList = new List<MyKeyWordModel>();
        private List<MyKeyWordModel> errorList = new List<MyKeyWordModel>();
        private int totalNum;

        public MyKeyWordAdds2()
        {
            lbSummary.Dock = DockStyle.Top;
            lbSummary.Height = 30;
            dgvError.Dock = DockStyle.Fill;
            dgvError.ReadOnly = true;
            dgvError.AllowUserToAddRows = false;
            dgvError.RowHeadersVisible = false;
            dgvError.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            dgvError.Columns.Add("PlanName", "推广计划");
            dgvError.Columns.Add("GroupName", "推广组");
            dgvError.Columns.Add("KeyWordName", "关键词");
            dgvError.Columns.Add("Reason", "错误原因");
            Controls.Add(dgvError);
            Controls.Add(lbSummary);
        }

        public List<MyKeyWordModel> Add_List
        {
            get { return addList; }
            set { addList = value ?? new List<MyKeyWordModel>(); ShowResult(); }
        }

        public List<MyKeyWordModel> Update_List
        {
            get { return updateList; }
            set { updateList = value ?? new List<MyKeyWordModel>(); ShowResult(); }
        }

        public List<MyKeyWordModel> Error_List
        {
            get { return errorList; }
            set { errorList = value ?? new List<MyKeyWordModel>(); ShowResult(); }
        }

        /// <summary>Rows whose plan or group does not exist yet; MyKeyWordAdds creates them on finish.</summary>
        public List<MyKeyWordModel> NewGroup_List { get; set; } = new List<MyKeyWordModel>();

        public int TotalNum
        {
            get { return totalNum; }
            set { totalNum = value; ShowResult(); }
        }

        private void ShowResult()
        {
            lbSummary.Text = string.Format("共{0}条：新增{1}条，更新{2}条，错误{3}条", totalNum, addList.Count, updateList.Count, errorList.Count);
            dgvError.Rows.Clear();
            foreach (MyKeyWordModel model in errorList)
            {
                dgvError.Rows.Add(model.PlanName, model.GroupName, model.KeyWordName, model.Reason);
            }
        }
    }
}
