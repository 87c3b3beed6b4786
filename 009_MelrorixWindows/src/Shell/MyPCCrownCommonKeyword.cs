using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Melrorix.Language;
using Melrorix.MyControl;
using Melrorix.Present.MyPresenter;
using Melrorix.Present.ViewInterface;
using RENNOTIA.Bll;
using RENNOTIA.Model;
using RENNOTIA.Model.MelrorixEnum;

namespace Melrorix.Windows.MyControl.CrownCommonKey
{
    /// <summary>
    /// 计算机皇冠通用词tab页
    /// </summary>
    public class MyPCCrownCommonKeyword : MaterialListControl, IPCCrownCommonKeyListView
    {
        private PCCrownCommonKeyPresenter _crownCommonKeyPresenter;
        private readonly Button button_delete;

        public MyPCCrownCommonKeyword()
            : base("myDGV_PCCommonKeywords")
        {
            AddColumn("C_Extraideauuid", "Extraideauuid", "编号", true);
            AddColumn("C_Pause", "Pause", "暂停", true);
            AddColumn("C_Status", "Status", "状态", true);
            AddColumn("C_GroupCount", "GroupCount", "推广组数", true);
            AddColumn("C_UpdateTime", "UpdateTime", "修改时间", true);
            AddButton("添加", btAdd_Click);
            button_delete = AddButton("删除", (s, e) => CrownCommonKeyDelete());
            Grid.SelectionChanged += (s, e) => UpdateButtonState();
            CrownCommonKeyword = new MCrownCommonKey();
            this.Name = "MyPCCrownCommonKeyword";
        }

        public MyDataGirdView myDGV_PCCommonKeywords
        {
            get { return Grid; }
        }

        /// <summary>
        /// 添加皇冠通用词时上一次填写的内容
        /// </summary>
        public MCrownCommonKey CrownCommonKeyword { get; set; }

        public DataTable CrownCommonKeyDataSource { get; set; }

        public List<MCrownCommonKey> CrownCommonKeyToList { get; set; }

        public List<string> Extraideauuids { get; set; }

        public void AttachPresenter(PCCrownCommonKeyPresenter crownCommonKeyPresenter)
        {
            _crownCommonKeyPresenter = crownCommonKeyPresenter;
        }

        protected override List<string> IndexList
        {
            get { return BCrownCommonKey.extraIdeaIndexList; }
        }

        protected override DataRow GetRow(string uuid)
        {
            return CachedRow(BCrownCommonKey.bindingDataKey, uuid, () => BCrownCommonKey.GetTableALL(aDbkey, null, new string[] { uuid }));
        }

        public void Loading()
        {
            if (!BeginLoading())
            {
                return;
            }
            AttachPresenter(new PCCrownCommonKeyPresenter(this, aDbkey));
            System.Data.SQLite.SQLiteParameter[] parameters;
            _crownCommonKeyPresenter.BindingDataIndex(MyApplication.C_Search.Sqlwhere(EMAdvanceSearchType.PCCrownCommonKey, aDbkey, out parameters), null, parameters);
            SetDisplayDataCount();
            UpdateButtonState();
        }

        internal void btAdd_Click(object sender, EventArgs e)
        {
            new MyPCCrownCommonKeywordAdds().ShowDialog(this);
        }

        /// <summary>
        /// 有选中行时才能删除
        /// </summary>
        public void UpdateButtonState()
        {
            button_delete.Enabled = Grid.SelectedRows.Count > 0;
        }

        /// <summary>
        /// 未上线的直接删除，已上线的标记为删除，上传时提交
        /// </summary>
        private void CrownCommonKeyDelete()
        {
            Extraideauuids = SelectedUuids();
            if (Extraideauuids.Count == 0)
            {
                return;
            }
            if (DialogResult.OK != new MyMessageDialog(AppErrors.System_Title_Pompt, "确定要删除选中的皇冠通用词吗？", DialogType.WARNING, MessageBoxButtons.OKCancel).ShowDialog())
            {
                return;
            }
            CrownCommonKeyToList = BCrownCommonKey.GetExtraideaByIDs(aDbkey, Extraideauuids);
            var online = CrownCommonKeyToList.Where(m => m.ExtraideaId > 0).ToList();
            var local = CrownCommonKeyToList.Where(m => m.ExtraideaId <= 0).Select(m => m.Extraideauuid).ToArray();
            if (local.Length > 0)
            {
                BCrownCommonKey.DeleteById(aDbkey, local);
            }
            if (online.Count > 0)
            {
                BCrownCommonKey.UpdateStateByIDs(aDbkey, online, OnlineType.Deleted);
            }
            Loading();
        }
    }
}
