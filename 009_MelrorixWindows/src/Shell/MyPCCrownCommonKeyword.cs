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
using RENNOTIA.Model.SaveSetting;
using RENNOTIA.Bll.ModelService;

namespace Melrorix.Windows.MyControl.CrownCommonKey
{
    /// <summary>
    /// 计算机皇冠通用词tab页
    /// </summary>
    public class MyPCCrownCommonKeyword : MaterialListControl, IPCCrownCommonKeyListView
    {
        private PCCrownCommonKeyPresenter _crownCommonKeyPresenter;
        internal readonly Button button_delete;
        internal readonly Button btShadowDelete;
        internal readonly Button button_restore;
        internal readonly Button button_Replace;
        internal readonly Button btn_PreSuf;
        internal readonly Button btn_Url;
        internal readonly Label lbCount = new Label { AutoSize = true, Text = "0/0" };
        internal ContextMenuStrip contextMenuStrip1;

        private static MTextReplace crownCommonKeyTextReplace = new MTextReplace(AdvancedEditMaterialType.PCCrownCommonKey);
        private static MAddFix crownCommonKeyAddFix = new MAddFix(AdvancedEditMaterialType.PCCrownCommonKey);
        private static MAdvanceUrl crownCommonKeyAdvanceUrl = new MAdvanceUrl(AdvancedEditMaterialType.PCCrownCommonKeyword);

        public MyPCCrownCommonKeyword()
            : base("myDGV_PCCommonKeywords")
        {
            AddColumn("C_Extraideauuid", "Extraideauuid", "编号", true);
            AddColumn("C_Pause", "Pause", "暂停", true);
            AddColumn("C_Status", "Status", "状态", true);
            AddColumn("C_GroupCount", "GroupCount", "推广组数", true);
            AddColumn("C_UpdateTime", "UpdateTime", "修改时间", true);
            AddButton("添加", btAdd_Click);
            button_delete = AddButton("删除", button_delete_Click);
            btShadowDelete = AddButton("删除影子", btShadowDelete_Click);
            button_restore = AddButton("还原", button_restore_Click);
            button_Replace = AddButton("替换", button_Replace_Click);
            btn_PreSuf = AddButton("前后缀", btn_PreSuf_Click);
            btn_Url = AddButton("URL", btn_Url_Click);
            // 工具栏上的选中数/总数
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
            CrownCommonKeyword = new MCrownCommonKey();
            this.Name = "MyPCCrownCommonKeyword";
        }

        /// <summary>
        /// 添加、删除、还原等按钮所在的工具栏
        /// </summary>
        internal Control groupBox_top
        {
            get { return button_delete.Parent; }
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
            // 重新加载会清空行：先清除选中，免得按旧行号取新索引列表
            Grid.ClearSelection();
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
        /// 选中数/总数；有选中行时才能删除；新增、修改、删除的可还原；有影子的可删除影子（同 MyMobileCrownCommonKeyword）
        /// </summary>
        public void UpdateButtonState()
        {
            List<string> uuids = SelectedUuids();
            lbCount.Text = uuids.Count + "/" + (IndexList == null ? 0 : IndexList.Count);
            button_delete.Enabled = Grid.SelectedRows.Count > 0;
            bool any = uuids.Count > 0;
            button_restore.Enabled = any && (BCrownCommonKey.isHaveTag(aDbkey, OnlineType.Add, uuids) || BCrownCommonKey.isHaveTag(aDbkey, OnlineType.Update, uuids) || BCrownCommonKey.isHaveTag(aDbkey, OnlineType.Delete, uuids));
            btShadowDelete.Enabled = any && BCrownCommonKey.isHaveShadow(aDbkey, BCrownCommonKey.GetExtraideaByIDs(aDbkey, uuids).Select(i => i.ExtraideaId.ToString()).ToArray());
        }

        internal void button_delete_Click(object sender, EventArgs e)
        {
            CrownCommonKeyDelete();
        }

        /// <summary>
        /// 修改、删除的恢复备份值并回到未修改，新增的删除（同 MyMobileCrownCommonKeyword.MobileCrownCommonKeyRestore）
        /// </summary>
        internal void button_restore_Click(object sender, EventArgs e)
        {
            List<string> uuids = SelectedUuids();
            if (uuids.Count == 0 || DialogResult.OK != new MyMessageDialog(AppErrors.System_Title_Ask, "确定要还原选中的皇冠通用词吗？", DialogType.WARNING, MessageBoxButtons.OKCancel).ShowDialog())
            {
                return;
            }
            var updates = new List<MCrownCommonKey>();
            var adds = new List<string>();
            var addGroupUuids = new HashSet<string>();
            var groupUuids = new HashSet<string>();
            foreach (MCrownCommonKey crownCommonKey in BCrownCommonKey.GetListRestoreByIndex(aDbkey, uuids.ToArray()))
            {
                groupUuids.Add(crownCommonKey.Groupuuid);
                switch (crownCommonKey.Tag)
                {
                    case OnlineType.Update:
                    case OnlineType.Delete:
                        crownCommonKey.Pause = crownCommonKey.PauseBackup;
                        crownCommonKey.PauseTag = ColumnState.Normal;
                        foreach (MCrownCommonKeyPic pic in crownCommonKey.PicList ?? new List<MCrownCommonKeyPic>())
                        {
                            pic.Pic = pic.PicBackup;
                            pic.PicTag = ColumnState.Normal;
                            pic.PicUrl = pic.PicUrlBackup;
                            pic.PicUrlTag = ColumnState.Normal;
                        }
                        foreach (MCrownCommonKeySubchain subchain in crownCommonKey.SubchainList ?? new List<MCrownCommonKeySubchain>())
                        {
                            subchain.Name = subchain.NameBackup;
                            subchain.NameTag = ColumnState.Normal;
                            subchain.Url = subchain.UrlBackup;
                            subchain.UrlTag = ColumnState.Normal;
                        }
                        crownCommonKey.Tag = OnlineType.EMPTY;
                        crownCommonKey.UpdateTime = DateTime.Now;
                        crownCommonKey.LocalState = CrownCommonKeyValue.Validate(crownCommonKey, BAccount.CurrentAccount.domains);
                        updates.Add(crownCommonKey);
                        break;
                    case OnlineType.Add:
                        addGroupUuids.Add(crownCommonKey.Groupuuid);
                        adds.Add(crownCommonKey.Extraideauuid);
                        break;
                }
            }
            // 先删新增的，再保存还原的，最后只校验少了词的推广组
            BCrownCommonKey.DeleteById(aDbkey, adds.ToArray());
            BCrownCommonKey.Update(aDbkey, updates);
            BCrownCommonKey.DataValidation(aDbkey, addGroupUuids.ToArray(), DeviceType.PC);
            MyApplication.C_Account.NodesGroupUpdate(aDbkey, BAccount.CurrentAccount.Accountuuid, new List<string>(groupUuids));
            Loading();
        }

        /// <summary>
        /// 删除选中词的影子：影子标记为删除，其原词标记为修改，上传时提交（同 MyMobileCrownCommonKeyword.MobileCrownCommonKeyShadowDelete）
        /// </summary>
        internal void btShadowDelete_Click(object sender, EventArgs e)
        {
            if (DialogResult.OK != new MyMessageDialog(AppErrors.DeleteIdeaShadow_Title, AppErrors.MyMain_IsDeleteAPGKI_Content, DialogType.WARNING, MessageBoxButtons.OKCancel).ShowDialog())
            {
                return;
            }
            var crownCommonKeys = BCrownCommonKey.GetExtraideaByIDs(aDbkey, SelectedUuids());
            var shadows = BCrownCommonKey.GetShadowExtraideaByExtraideaIds(aDbkey, crownCommonKeys.Select(i => i.ExtraideaId.ToString()).ToArray(), null);
            var groupUuids = new HashSet<string>();
            foreach (var shadow in shadows.Values)
            {
                groupUuids.Add(shadow.Groupuuid);
                shadow.Tag = OnlineType.Delete;
            }
            crownCommonKeys.ForEach(crownCommonKey =>
            {
                if (shadows.ContainsKey(crownCommonKey.ExtraideaId.ToString()))
                {
                    crownCommonKey.Tag = OnlineType.Update;
                }
            });
            crownCommonKeys.AddRange(shadows.Values);
            BCrownCommonKey.Update(aDbkey, crownCommonKeys);
            MyApplication.C_Account.NodesGroupUpdate(aDbkey, BAccount.CurrentAccount.Accountuuid, new List<string>(groupUuids));
            Loading();
        }

        /// <summary>
        /// 替换后（复制时重新加载）刷新表格
        /// </summary>
        internal void button_Replace_Click(object sender, EventArgs e)
        {
            List<string> uuids = SelectedUuids();
            if (uuids.Count == 0)
            {
                new MyMessageDialog(AppErrors.System_Title_Pompt, "对不起,没有可替换的内容", DialogType.MESSAGE, MessageBoxButtons.OK).Show(this);
                return;
            }
            MyTextReplace textReplace = new MyTextReplace(uuids, crownCommonKeyTextReplace);
            if (textReplace.ShowDialog(this.ParentForm) == DialogResult.OK)
            {
                AfterEdit(textReplace.IsCopy);
            }
        }

        internal void btn_PreSuf_Click(object sender, EventArgs e)
        {
            List<string> uuids = SelectedUuids();
            if (uuids.Count == 0)
            {
                return;
            }
            MyPreSuffix preSuffix = new MyPreSuffix(uuids, crownCommonKeyAddFix);
            if (preSuffix.ShowDialog(this.ParentForm) == DialogResult.OK)
            {
                AfterEdit(preSuffix.IsCopy);
            }
        }

        internal void btn_Url_Click(object sender, EventArgs e)
        {
            List<string> uuids = SelectedUuids();
            if (uuids.Count == 0)
            {
                return;
            }
            if (new MyAdvancedUrl(uuids, crownCommonKeyAdvanceUrl).ShowDialog(this.ParentForm) == DialogResult.OK)
            {
                AfterEdit(false);
            }
        }

        private void AfterEdit(bool isCopy)
        {
            if (isCopy)
            {
                Loading();
                return;
            }
            Grid.Refresh();
            UpdateButtonState();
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
