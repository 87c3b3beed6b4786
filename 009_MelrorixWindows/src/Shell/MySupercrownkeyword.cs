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
    /// 计算机超级皇冠关键词tab页；购买通过 MySupercrownKeywordPurchase。
    /// </summary>
    public class MySupercrownkeyword : MaterialListControl, ISuperCrownkeywordListView
    {
        private SupercrownkeywordPresenter _keywordPresenter;

        public MySupercrownkeyword()
            : base("myDGV_supercrownkeywords")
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
            this.Name = "MySupercrownkeyword";
        }

        public MyDataGirdView myDGV_supercrownkeywords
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

        public void AttachPresenter(SupercrownkeywordPresenter keywordPresenter)
        {
            _keywordPresenter = keywordPresenter;
        }

        protected override List<string> IndexList
        {
            get { return BSuperCrownkeyword.keywordIndexList; }
        }

        protected override DataRow GetRow(string uuid)
        {
            return CachedRow(BSuperCrownkeyword.bindingDataKey, uuid, () => BSuperCrownkeyword.GetTableALL(aDbkey, null, new string[] { uuid }));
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
            AttachPresenter(new SupercrownkeywordPresenter(this, aDbkey));
            System.Data.SQLite.SQLiteParameter[] parameters;
            _keywordPresenter.BindingDataIndex(MyApplication.C_Search.Sqlwhere(EMAdvanceSearchType.SuperCrownkeyword, aDbkey, out parameters), null, parameters);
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
            bool added = any && BSuperCrownkeyword.isHaveTag(aDbkey, OnlineType.Add, uuids);
            bool updated = any && BSuperCrownkeyword.isHaveTag(aDbkey, OnlineType.Update, uuids);
            button_delete.Enabled = added || updated || (any && BSuperCrownkeyword.isHaveTag(aDbkey, OnlineType.None, uuids));
            button_restore.Enabled = added || updated || (any && BSuperCrownkeyword.isHaveTag(aDbkey, OnlineType.Delete, uuids));
        }

        internal void button_add_Click(object sender, EventArgs e)
        {
            new MySupercrownKeywordPurchase(DeviceType.PC).ShowDialog(this);
        }

        /// <summary>
        /// 未上线的直接删除，已上线的标记为删除，上传时提交
        /// </summary>
        internal void button_delete_Click(object sender, EventArgs e)
        {
            KeywordToList = BSuperCrownkeyword.GetKeywordByUuiDs(aDbkey, SelectedUuids());
            if (KeywordToList.Count == 0 || DialogResult.OK != new MyMessageDialog(AppErrors.System_Title_Pompt, "确定要删除选中的超级皇冠关键词吗？", DialogType.WARNING, MessageBoxButtons.OKCancel).ShowDialog())
            {
                return;
            }
            BSuperCrownkeyword.DeleteByUuids(aDbkey, KeywordToList.Where(m => m.Tag == OnlineType.Add).Select(m => m.Keyworduuid).ToArray());
            BSuperCrownkeyword.UpdateStateByIDs(aDbkey, KeywordToList.Where(m => m.Tag != OnlineType.Add).ToList(), OnlineType.Delete);
            Loading();
        }

        /// <summary>
        /// 修改、删除的恢复备份值并回到已上线，新增的删除
        /// </summary>
        internal void button_restore_Click(object sender, EventArgs e)
        {
            var updates = new List<MSuperCrownkeyword>();
            List<string> adds = RestoreBackups(BSuperCrownkeyword.GetListRestoreByIndex(aDbkey, SelectedUuids().ToArray()), updates);
            BSuperCrownkeyword.DeleteByUuids(aDbkey, adds.ToArray());
            BSuperCrownkeyword.Update(aDbkey, updates);
            Loading();
        }

        /// <summary>
        /// 修改、删除的恢复备份值并回到已上线（放入 updates），返回新增的（待删除）；计算机与移动的 tab 共用
        /// </summary>
        internal static List<string> RestoreBackups(IEnumerable<MSuperCrownkeyword> keywords, List<MSuperCrownkeyword> updates)
        {
            var adds = new List<string>();
            foreach (MSuperCrownkeyword keyword in keywords)
            {
                switch (keyword.Tag)
                {
                    case OnlineType.Update:
                    case OnlineType.Delete:
                        keyword.Price = keyword.PriceBackup;
                        keyword.PriceTag = ColumnState.Normal;
                        keyword.Pause = keyword.PauseBackup;
                        keyword.PauseTag = ColumnState.Normal;
                        keyword.Tag = OnlineType.None;
                        keyword.UpdateTime = DateTime.Now;
                        updates.Add(keyword);
                        break;
                    case OnlineType.Add:
                        adds.Add(keyword.Keyworduuid);
                        break;
                }
            }
            return adds;
        }

        public void UpdateTabErrorInfo()
        {
            if (BUser.CurrentUser == null || MyApplication.C_TabBar == null || !MyApplication.C_TabBar.IsHandleCreated)
            {
                return;
            }
            DBKey key = BAccount.GetDBKey();
            MyApplication.C_TabBar.UpdateTabError(Melrorix.MyControl.MyControl.TabItem.PCSuperCrownkeyword, BSuperCrownkeyword.isHaveOtherLocalState(key, ErrorCode.None));
        }
    }
}
