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

namespace Melrorix.Windows.MyControl
{
    /// <summary>
    /// 移动超级皇冠关键词tab页；购买通过 MySupercrownKeywordPurchase。
    /// </summary>
    public class MyMobileSupercrownkeyword : MaterialListControl, IMobileSuperCrownkeywordListView
    {
        private MobileSupercrownkeywordPresenter _keywordPresenter;

        public MyMobileSupercrownkeyword()
            : base("myDGV_MobileSupercrownkeywords")
        {
            AddColumn("C_Cpc", "Cpc", "关键词", true);
            AddColumn("C_Price", "Price", "出价", true);
            AddColumn("C_Pause", "Pause", "暂停", true);
            AddColumn("C_Status", "Status", "状态", true);
            AddButton("购买", button_add_Click);
            button_delete = AddButton("删除", button_delete_Click);
            button_restore = AddButton("还原", button_restore_Click);
            // 工具栏（购买、删除、还原）上的选中数/总数
            groupBox_top.Controls.Add(lbCount);
            contextMenuStrip1 = new ContextMenuStrip();
            Melrorix.Windows.MyClass.Common.InitContextMenuStrip(Grid, contextMenuStrip1);
            contextMenuStrip1.Closing += (s, e) =>
            {
                // 列设置每次关闭时保存；点选列时不关闭，可连续勾选
                Melrorix.Windows.MyClass.Common.SaveDataGridViewSettings(Grid, contextMenuStrip1);
                e.Cancel = e.CloseReason == ToolStripDropDownCloseReason.ItemClicked;
            };
            Grid.SelectionChanged += (s, e) => UpdateButtonState();
            this.Name = "MyMobileSupercrownkeyword";
        }

        public MyDataGirdView myDGV_MobileSupercrownkeywords
        {
            get { return Grid; }
        }

        internal readonly Button button_delete;
        internal readonly Button button_restore;
        internal readonly Label lbCount = new Label { AutoSize = true, Text = "0/0" };
        internal ContextMenuStrip contextMenuStrip1;

        /// <summary>
        /// 购买、删除、还原按钮所在的工具栏
        /// </summary>
        internal Control groupBox_top
        {
            get { return button_delete.Parent; }
        }

        public DataTable KeywordDataSource { get; set; }

        public List<MSuperCrownkeyword> KeywordToList { get; set; }

        public List<Int64> KeywordIds { get; set; }

        public void AttachPresenter(MobileSupercrownkeywordPresenter keywordPresenter)
        {
            _keywordPresenter = keywordPresenter;
        }

        protected override List<string> IndexList
        {
            get { return BMobileSuperCrownkeyword.keywordIndexList; }
        }

        protected override DataRow GetRow(string uuid)
        {
            return CachedRow(BMobileSuperCrownkeyword.bindingDataKey, uuid, () => BMobileSuperCrownkeyword.GetTableALL(aDbkey, null, new string[] { uuid }));
        }

        public void setDbkey(DBKey key)
        {
            aDbkey = key;
        }

        public void Loading()
        {
            if (!BeginLoading())
            {
                return;
            }
            AttachPresenter(new MobileSupercrownkeywordPresenter(this, aDbkey));
            System.Data.SQLite.SQLiteParameter[] parameters;
            _keywordPresenter.BindingDataIndex(MyApplication.C_Search.Sqlwhere(EMAdvanceSearchType.MobileSuperCrownkeyword, aDbkey, out parameters), null, parameters);
            SetDisplayDataCount();
            UpdateButtonState();
        }

        /// <summary>
        /// 选中数/总数；已上线、新增、修改的可删除，新增、修改、删除的可还原（同 MyMobileCrownCommonKeyword）
        /// </summary>
        public void UpdateButtonState()
        {
            List<string> uuids = SelectedUuids();
            lbCount.Text = uuids.Count + "/" + (IndexList == null ? 0 : IndexList.Count);
            bool any = uuids.Count > 0;
            bool added = any && BMobileSuperCrownkeyword.isHaveTag(aDbkey, OnlineType.Add, uuids);
            bool updated = any && BMobileSuperCrownkeyword.isHaveTag(aDbkey, OnlineType.Update, uuids);
            button_delete.Enabled = added || updated || (any && BMobileSuperCrownkeyword.isHaveTag(aDbkey, OnlineType.None, uuids));
            button_restore.Enabled = added || updated || (any && BMobileSuperCrownkeyword.isHaveTag(aDbkey, OnlineType.Delete, uuids));
        }

        internal void button_add_Click(object sender, EventArgs e)
        {
            new MySupercrownKeywordPurchase(DeviceType.Mobile).ShowDialog(this);
        }

        /// <summary>
        /// 未上线的直接删除，已上线的标记为删除，上传时提交
        /// </summary>
        internal void button_delete_Click(object sender, EventArgs e)
        {
            KeywordToList = BMobileSuperCrownkeyword.GetKeywordByUuiDs(aDbkey, SelectedUuids());
            if (KeywordToList.Count == 0 || DialogResult.OK != new MyMessageDialog(AppErrors.System_Title_Pompt, "确定要删除选中的超级皇冠关键词吗？", DialogType.WARNING, MessageBoxButtons.OKCancel).ShowDialog())
            {
                return;
            }
            BMobileSuperCrownkeyword.DeleteByUuids(aDbkey, KeywordToList.Where(m => m.Tag == OnlineType.Add).Select(m => m.Keyworduuid).ToArray());
            BMobileSuperCrownkeyword.UpdateStateByIDs(aDbkey, KeywordToList.Where(m => m.Tag != OnlineType.Add).ToList(), OnlineType.Delete);
            Loading();
        }

        /// <summary>
        /// 修改、删除的恢复备份值并回到已上线，新增的删除
        /// </summary>
        internal void button_restore_Click(object sender, EventArgs e)
        {
            var updates = new List<MSuperCrownkeyword>();
            List<string> adds = MySupercrownkeyword.RestoreBackups(BMobileSuperCrownkeyword.GetListRestoreByIndex(aDbkey, SelectedUuids().ToArray()), updates);
            BMobileSuperCrownkeyword.DeleteByUuids(aDbkey, adds.ToArray());
            BMobileSuperCrownkeyword.Update(aDbkey, updates);
            Loading();
        }

        public void UpdateTabErrorInfo()
        {
            if (BUser.CurrentUser == null || MyApplication.C_TabBar == null || !MyApplication.C_TabBar.IsHandleCreated)
            {
                return;
            }
            DBKey key = BAccount.GetDBKey();
            // 移动超级皇冠关键词没有按本地状态的查询，按列表中各行的本地状态判断
            bool hasError = false;
            if (BMobileSuperCrownkeyword.keywordIndexList != null && BMobileSuperCrownkeyword.keywordIndexList.Count > 0)
            {
                foreach (DataRow dr in BMobileSuperCrownkeyword.GetTableALL(key, null, BMobileSuperCrownkeyword.keywordIndexList.ToArray()).Rows)
                {
                    hasError |= Convert.ToInt32(dr["LocalState"]) > (int)ErrorCode.None;
                }
            }
            MyApplication.C_TabBar.UpdateTabError(Melrorix.MyControl.MyControl.TabItem.MobileSuperCrownkeyword, hasError);
        }
    }
}
