using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;

using Melrorix.Language;
using Melrorix.MyControl;
using Melrorix.Present.MyPresenter;
using Melrorix.Present.ViewInterface;
using Melrorix.Windows.MyClass;

using RENNOTIA.Bll;
using RENNOTIA.Bll.Filter;
using RENNOTIA.Common;
using RENNOTIA.Log;
using RENNOTIA.Model;
using RENNOTIA.Model.Common;
using RENNOTIA.Model.MelrorixEnum;

namespace Melrorix.Windows.MyControl
{
    /// <summary>
    /// 移动超级皇冠创意列表：变量、构造、加载（编辑与事件在 MyMobileSuperCrownidea.EditArea/.Updates/.Recover 与 ConfigForm 中）
    /// </summary>
    public partial class MyMobileSuperCrownidea : UserControl, IMobileSuperCrownideaListView, IMobileSuperCrownideaUpdateView
    {
        #region 变量定义
        private const int MaxCountShowMessage = 100;
        public DataTable ExtraideaDataSource { get; set; }
        public List<MSuperCrownidea> ExtraideaToList { get; set; }
        public List<MSuperCrownidea> ExtraideasToUpdate { get; set; }
        public List<string> Extraideauuids { get; set; }

        private DBKey aDbkey;
        private MobileSuperCrownideaPresenter _mobileSuperCrownideaPresenter;
        private List<string> selectedUuids;
        private int rightClickRowIndex = -1;
        private string iDifferent = "<各异>";
        private bool MultiSelected;
        private System.Threading.Timer runWorkerAsyncTimer;
        private List<string> _crownideaNoSearchConditionList = new List<string>() { "搜索无效", "计算机搜索无效", "移动搜索无效", "重复的关键词", "不包含通配符的创意", "关键词或创意为空的推广组" };
        private Dictionary<string, Dictionary<string, string>> filterDisplayValueMaps = new Dictionary<string, Dictionary<string, string>>();
        private Dictionary<string, string> columnHeaderNameTextDic = new Dictionary<string, string>();
        private Dictionary<string, string> columnHeaderTextNametDic = new Dictionary<string, string>();
        private Regex rex = new Regex("^\\d+$");
        private List<SqlSort> sqlSorts;
        private static object reloadLock = "MyMobileSuperCrownidea.reloadLock";
        private ShowStateProgress iShowStateProgress;
        private bool IsRecovLoading = false;
        private bool IsDeleteLoading = false;
        private bool iEventCombox = true;
        private bool iEventTextBox = true;
        private MyDataGridViewAutoFilterColumnHeaderCell curHeaderCell;
        private MyTextBox editTextBox;
        private Order tempOrder = Order.None;
        private string lastOrderColumnName = string.Empty;
        #endregion

        public MyMobileSuperCrownidea()
        {
            InitializeComponent();
            cbPause.Items.Add(new MyItem() { Value = false, Text = CommonMethod.GetPauseValue(false) });
            cbPause.Items.Add(new MyItem() { Value = true, Text = CommonMethod.GetPauseValue(true) });
            Melrorix.Windows.MyClass.Common.InitContextMenuStrip(myDGV_mobileSuperCrownidea, contextMenuStrip1);
            runWorkerAsyncTimer = new System.Threading.Timer(new TimerCallback(RunWorkerAsync), null, Timeout.Infinite, Timeout.Infinite);
            myErrorMessagecs_content.ParentControl = panel_info;
            myErrorMessagecs_content.ParentControlHeight = 122;
            foreach (DataGridViewColumn dc in myDGV_mobileSuperCrownidea.Columns)
            {
                if (!string.IsNullOrEmpty(dc.Name) && !string.IsNullOrEmpty(dc.HeaderText))
                {
                    if (!columnHeaderNameTextDic.ContainsKey(dc.Name))
                    {
                        columnHeaderNameTextDic.Add(dc.Name, dc.HeaderText);
                    }
                    if (!columnHeaderTextNametDic.ContainsKey(dc.HeaderText))
                    {
                        columnHeaderTextNametDic.Add(dc.HeaderText, dc.Name);
                    }
                }
            }
            tabSearchListControl1.CloseLabel += tabSearchListControl1_CloseLabel;
            NormalStyleMode();
        }

        private void tabSearchListControl1_CloseLabel(object sender, SearchListCloseEventArgs e)
        {
            if (e.IsAllClose)
            {
                BMobileSuperCrownidea.CurrentFilters.Clear();
                tabSearchListControl1.ClearUi();
            }
            else if (columnHeaderTextNametDic.ContainsKey(e.LabelName.ToString()))
            {
                BMobileSuperCrownidea.CurrentFilters.Remove(columnHeaderTextNametDic[e.LabelName.ToString()]);
                SetSearchTabListFilters(BMobileSuperCrownidea.CurrentFilters);
                UpdateSearchAndFilterTabs();
            }
            foreach (DataGridViewColumn dc in myDGV_mobileSuperCrownidea.Columns)
            {
                MyDataGridViewAutoFilterColumnHeaderCell auto = dc.HeaderCell as MyDataGridViewAutoFilterColumnHeaderCell;
                if (auto != null)
                    auto.Filtered = BMobileSuperCrownidea.CurrentFilters.ContainsKey(dc.Name);
            }
            runWorkerAsyncTimer.Change(0, Timeout.Infinite);
        }

        public void Loading()
        {
            ShowNullInfo(string.Empty);
            if (BUser.CurrentUser == null)
            {
                myDGV_mobileSuperCrownidea.Rows.Clear();
                myDGV_mobileSuperCrownidea.DataSource = null;
                return;
            }
            aDbkey = new DBKey { Type = DBType.Account, Key = BUser.CurrentUser.AccountID.ToString() };
            AttachPresenter(new MobileSuperCrownideaPresenter((IMobileSuperCrownideaListView)this, aDbkey));
            SetSearchTabListFilters(BMobileSuperCrownidea.CurrentFilters);
            tabSearchListControl1.SearchCondition = _crownideaNoSearchConditionList.Contains(MyApplication.C_MainForm.SearchCondition) ? "全部物料" : MyApplication.C_MainForm.SearchCondition;
            tabSearchListControl1.SearchText = MyApplication.C_MainForm.SearchText;
            UpdateSearchAndFilterTabs();
            sqlSorts = null;
            runWorkerAsyncTimer.Change(0, Timeout.Infinite);
        }

        /// <summary>
        /// 清空编辑区
        /// </summary>
        private void ShowNullInfo(string text)
        {
            MyControlDelegate.Control_Text(tbPicVisitUrl, text);
            MyControlDelegate.Control_Text(tbActivity1Description, text);
            MyControlDelegate.Control_Text(tbActivity1VisitUrl, text);
            MyControlDelegate.Control_Text(tbActivity2Description, text);
            MyControlDelegate.Control_Text(tbActivity2VisitUrl, text);
            MyControlDelegate.Control_Text(cbPause, text);
            lbPic.BackgroundImage = null;
            lbActivity1Pic.BackgroundImage = null;
            lbActivity2Pic.BackgroundImage = null;
            lbPic.Text = "";
        }

        private void RunWorkerAsync(object o)
        {
            while (!myDGV_mobileSuperCrownidea.IsHandleCreated)
            {
                Thread.Sleep(MaxCountShowMessage);
            }
            if (sqlSorts == null)
            {
                sqlSorts = new List<SqlSort>();
                sqlSorts.Add(new SqlSort() { ColumnName = "rowid", Order = Order.Asc });
            }
            // The wait window on the grid's thread, one reload of the tab at a time (see ShowValueProgress.Reload), as the PC tab's.
            ShowValueProgress.Reload(myDGV_mobileSuperCrownidea, reloadLock, "加载移动超级皇冠创意列表", () =>
            {
                lock (tableLoadingLock)
                {
                    try
                    {
                        System.Data.SQLite.SQLiteParameter[] parameters;
                        _mobileSuperCrownideaPresenter.BindingDataIndex(MyApplication.C_Search.Sqlwhere(EMAdvanceSearchType.MobileSuperCrownidea, aDbkey, out parameters), sqlSorts, parameters);
                        SetDisplayDataCount();
                    }
                    catch (Exception e)
                    {
                        MyLog.Windows.Print.Fatal("初始化移动超级皇冠创意列表发生异常:", e);
                    }
                }
            });
        }

        //设置显示的数据数量
        public void SetDisplayDataCount()
        {
            myDGV_mobileSuperCrownidea.Rows.Clear();
            myDGV_mobileSuperCrownidea.RowCount = BMobileSuperCrownidea.superCrownIdeaIndexList.Count;
            lbCount.Text = (BMobileSuperCrownidea.superCrownIdeaIndexList.Count > 0 ? 1 : 0) + "/" + BMobileSuperCrownidea.superCrownIdeaIndexList.Count;
            panel_edit.Enabled = BMobileSuperCrownidea.superCrownIdeaIndexList.Count > 0;
        }

        public void AttachPresenter(MobileSuperCrownideaPresenter extraIdeaPresenter)
        {
            _mobileSuperCrownideaPresenter = extraIdeaPresenter;
        }

        private void myDGV_mobileSuperCrownidea_Paint(object sender, PaintEventArgs e)
        {
            e.Graphics.DrawRectangle(new Pen(Color.FromArgb(161, 190, 206)), 0, 0, myDGV_mobileSuperCrownidea.Width - 1, myDGV_mobileSuperCrownidea.Height - 1);
        }

        #region 样式切换
        /// <summary>
        /// 标准样式：图片、两个活动的文案与链接
        /// </summary>
        private void NormalStyleMode()
        {
            SetStyleControls(true, true, false);
        }

        /// <summary>
        /// 强势样式：图片、两个活动的图片与跳转链接
        /// </summary>
        private void StrongStyleMode()
        {
            SetStyleControls(true, false, true);
        }

        /// <summary>
        /// 选中的创意样式各异：只能编辑共同的状态
        /// </summary>
        private void MixStylesMode()
        {
            SetStyleControls(false, false, false);
        }

        private void SetStyleControls(bool pic, bool normal, bool strong)
        {
            lbPicTitle.Visible = lbPic.Visible = tbPicVisitUrl.Visible = lbPicVisitUrl.Visible = btUpdatePic.Visible = pic;
            btDeletePic.Visible = btDeletePic.Visible && pic;
            lbActivity1Title.Visible = lbActivity2Title.Visible = tbActivity1VisitUrl.Visible = tbActivity2VisitUrl.Visible = normal || strong;
            tbActivity1Description.Visible = tbActivity2Description.Visible = btEditActivity1Des.Visible = btEditActivity2Des.Visible = normal;
            btEditNormalStyleSubchains.Visible = normal;
            lbActivity1Pic.Visible = lbActivity2Pic.Visible = btUpdateActivity1Pic.Visible = btUpdateActivity2Pic.Visible = strong;
            btDeleteActivity1Pic.Visible = btDeleteActivity1Pic.Visible && strong;
            btDeleteActivity2Pic.Visible = btDeleteActivity2Pic.Visible && strong;
            btEditStrongStyleSubchains.Visible = strong;
            // 强势样式下活动链接框编辑的是活动图片的跳转链接
            tbActivity1VisitUrl.Tag = strong ? MobilecrownideaUpdateValue.EType.Activity1PicUrl : MobilecrownideaUpdateValue.EType.Activity1DesUrl;
            tbActivity2VisitUrl.Tag = strong ? MobilecrownideaUpdateValue.EType.Activity2PicUrl : MobilecrownideaUpdateValue.EType.Activity2DesUrl;
        }
        #endregion

        #region 高级编辑
        public void SeniorEditorReplace()
        {
            if (selectedUuids == null || selectedUuids.Count == 0)
            {
                MyMessageDialog delTip = new MyMessageDialog(AppErrors.System_Title_Pompt, "对不起,没有可替换的内容", DialogType.MESSAGE, MessageBoxButtons.OK);
                delTip.Show(this);
                return;
            }
            MyTextReplace sup = new MyTextReplace(selectedUuids, mobileSupercrownideaTextReplace);
            if (sup.ShowDialog(ParentForm) == DialogResult.OK)
            {
                if (sup.IsCopy)
                {
                    Loading();
                }
                else
                {
                    Refresh();
                    UpdateButtonState();
                }
                UpdateTabErrorInfo();
            }
        }

        public void SeniorEditorPreSuffix()
        {
            if (selectedUuids == null || selectedUuids.Count == 0)
            {
                return;
            }
            MyPreSuffix sup = new MyPreSuffix(selectedUuids, mobileSupercrownideaAddFix);
            if (sup.ShowDialog(ParentForm) == DialogResult.OK)
            {
                if (sup.IsCopy)
                {
                    Loading();
                }
                else
                {
                    Refresh();
                    UpdateButtonState();
                }
                UpdateTabErrorInfo();
            }
        }

        public void SeniorEditorUrl()
        {
            if (selectedUuids == null || selectedUuids.Count == 0)
            {
                return;
            }
            MyAdvancedUrl urlReplace = new MyAdvancedUrl(selectedUuids, mobileSupercrownideaAdvanceUrl);
            if (urlReplace.ShowDialog(ParentForm) == DialogResult.OK)
            {
                SetTableEditAreaAfterSelectChange();
                UpdateTabErrorInfo();
                UpdateButtonState();
            }
        }
        #endregion

        #region 筛选标签
        private void SetSearchTabListFilters(Dictionary<string, BaseFilter> filters)
        {
            if (filters.Count <= 0)
            {
                tabSearchListControl1.ClearFilters();
                return;
            }
            List<string> removeFilterNameList = new List<string>();
            Dictionary<string, string> forShow = new Dictionary<string, string>();
            int i = 0;
            foreach (KeyValuePair<string, BaseFilter> kvp in filters)
            {
                string filterName = columnHeaderNameTextDic[kvp.Key];
                if (i >= 6)
                {
                    removeFilterNameList.Add(kvp.Key);
                    new FilterMoreTip().ShowDialog();
                }
                else if (!forShow.ContainsKey(filterName))
                {
                    forShow.Add(filterName, kvp.Value.FilterShowText);
                }
                i++;
            }
            foreach (string name in removeFilterNameList)
            {
                filters.Remove(name);
            }
            tabSearchListControl1.UpdateFilters(forShow);
        }

        public void UpdateSearchAndFilterTabs()
        {
            tabSearchListControl1.BeginInvoke(new MyDelegate(() => { tabSearchListControl1.UpdateSearchTabControls(); }));
        }
        #endregion
    }
}
