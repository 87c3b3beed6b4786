using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Melrorix.Windows.MyClass;

namespace Melrorix.Windows.MyControl
{
    /// <summary>
    /// Result page of the batch idea add (MyIdeaAdds): the counts the check found and the rows it refused, with
    /// their reasons. MyIdeaAdds saves Ideas_Add_List and Ideas_Update_List on finish; SuccessEvent tells it when the
    /// finish button may change (SuccessEnable).
    /// </summary>
    public class MyIdeaAdds2 : UserControl
    {
        private readonly Label lbSummary = new Label();
        private readonly DataGridView dgvError = new DataGridView();
        private List<MyIdeaModel> addList = new List<MyIdeaModel>();
        private List<MyIdeaModel> updateList = new List<MyIdeaModel>();
        private List<MyIdeaModel> errorList = new List<MyIdeaModel>();
        private int totalNum;

        public MyIdeaAdds2()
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
            dgvError.Columns.Add("IdeaName", "创意标题");
            dgvError.Columns.Add("Reason", "错误原因");
            Controls.Add(dgvError);
            Controls.Add(lbSummary);
        }

        public List<MyIdeaModel> Ideas_Add_List
        {
            get { return addList; }
            set { addList = value ?? new List<MyIdeaModel>(); ShowResult(); }
        }

        public List<MyIdeaModel> Ideas_Update_List
        {
            get { return updateList; }
            set { updateList = value ?? new List<MyIdeaModel>(); ShowResult(); }
        }

        public List<MyIdeaModel> Error_List
        {
            get { return errorList; }
            set { errorList = value ?? new List<MyIdeaModel>(); ShowResult(); }
        }

        /// <summary>Rows whose plan or group does not exist yet; MyIdeaAdds creates them on finish.</summary>
        public List<MyIdeaModel> NewGroup_List { get; set; } = new List<MyIdeaModel>();

        public event EventHandler SuccessEvent;

        /// <summary>True when the check left ideas to add or update.</summary>
        public bool SuccessEnable
        {
            get { return addList.Count > 0 || updateList.Count > 0; }
        }

        public int TotalNum
        {
            get { return totalNum; }
            set { totalNum = value; ShowResult(); }
        }

        private void ShowResult()
        {
            lbSummary.Text = string.Format("共{0}条：新增{1}条，更新{2}条，错误{3}条", totalNum, addList.Count, updateList.Count, errorList.Count);
            dgvError.Rows.Clear();
            foreach (MyIdeaModel model in errorList)
            {
                dgvError.Rows.Add(model.PlanName, model.GroupName, model.IdeaName, model.Reason);
            }
            if (SuccessEvent != null)
            {
                SuccessEvent(this, EventArgs.Empty);
            }
        }
    }
}
