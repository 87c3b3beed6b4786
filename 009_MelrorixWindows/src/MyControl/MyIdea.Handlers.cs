using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Melrorix.Language;
using Melrorix.MyControl;
using Melrorix.Present;
using Melrorix.Windows.MyClass;
using RENNOTIA.Bll;
using RENNOTIA.Bll.Filter;
using RENNOTIA.Bll.ModelService;
using RENNOTIA.Common;
using RENNOTIA.Log;
using RENNOTIA.Model;
using RENNOTIA.Model.MelrorixEnum;
using RENNOTIA.Model.SaveSetting;
using TabItem = Melrorix.MyControl.MyControl.TabItem;

namespace Melrorix.Windows.MyControl
{
    /// <summary>
    /// 创意tab页：设计器所连的事件处理和列表的状态。
    /// </summary>
    public partial class MyIdea
    {
        #region 状态
        private System.ComponentModel.IContainer components;
        private const int MaxCountShowMessage = 100;
        private const string iDifferent = "<各异>";
        private const string updateProgress = "数据修改中 {0}/{1}";
        private static MAddFix ideaAddFix = new MAddFix(AdvancedEditMaterialType.Idea);
        private static MTextReplace ideaTextReplace = new MTextReplace(AdvancedEditMaterialType.Idea);
        private static MAdvanceUrl ideaAdvanceUrl = new MAdvanceUrl(AdvancedEditMaterialType.Idea);
        private static object tableLoadingLock = "MyIdea.tableLoadingLock";
        private static object reloadLock = "MyIdea.reloadLock";

        private DBKey aDbkey;
        private IdeaPresenter _ideaPresenter;
        private List<string> selectedUuids = new List<string>();
        private ShowStateProgress iShowStateProgress;
        private ShowValueProgress show;
        private System.Threading.Timer runWorkerAsyncTimer;
        private MyMessageDialog m_Warning;
        private int curPageNo = -1;
        private int totalNum = -1;
        private int currentRowIndex;
        private int rightClickRowIndex = -1;
        private string expFilePath = string.Empty;
        private bool exportSuccess;
        private bool exportShadow;
        private bool MultiSelected;
        private bool isDeleteLoading;
        private string _tempTxt = string.Empty;
        private bool iEventCombox = true;
        private string lastOrderColumnName = string.Empty;
        private Order tempOrder;
        private List<SqlSort> sqlSorts;
        /// <summary>
        /// 预览位置：1左侧推广位 2左侧推广链接位 3右侧推广链接位 4移动推广链接位
        /// </summary>
        private string previewPosition = "1";
        private TextBox wildcardTarget;
        private MyDataGridViewAutoFilterColumnHeaderCell curHeaderCell;
        private readonly Dictionary<string, Dictionary<string, string>> filterDisplayValueMaps = new Dictionary<string, Dictionary<string, string>>();
        private readonly Dictionary<string, string> columnNameTextDic = new Dictionary<string, string>();
        private readonly Dictionary<TextBox, Label> textboxWordCountMapping = new Dictionary<TextBox, Label>();
        #endregion

        public MyIdea()
        {
            InitializeComponent();
            Ideauuids = new List<string>();
            IdeasToUpdate = new List<MIdea>();
            // The timer never fires by itself; Change(0, Infinite) runs one load on a pool thread.
            runWorkerAsyncTimer = new System.Threading.Timer(RunWorkerAsync, null, Timeout.Infinite, Timeout.Infinite);
        }

        #region IIdeaListView IIdeaUpdateView
        public DataTable IdeaDataSource { get; set; }

        public List<MIdea> IdeaToList { get; set; }

        public List<string> Ideauuids { get; set; }

        public List<MIdea> IdeasToUpdate { get; set; }

        /// <summary>
        /// 最近一次粘贴进来的创意（MyIdeaEdit.Paste 写入）
        /// </summary>
        public MIdea PropertyIdea { get; set; }

        public void AttachPresenter(IdeaPresenter ideaPresenter)
        {
            _ideaPresenter = ideaPresenter;
        }
        #endregion

        #region 加载
        private void Myidea_Load(object sender, EventArgs e)
        {
            myDGV_idea.SetFilter(true);
            comboBox_pause.Items.Add(new MyItem { Value = false, Text = IdeaValue.PauseStr(false) });
            comboBox_pause.Items.Add(new MyItem { Value = true, Text = IdeaValue.PauseStr(true) });
            cbPreference.Items.Add(new MyItem { Value = IdeaPreferenceType.Idea_Defalut, Text = IdeaValue.PreferenceStr(IdeaPreferenceType.Idea_Defalut) });
            cbPreference.Items.Add(new MyItem { Value = IdeaPreferenceType.Idea_Superiority, Text = IdeaValue.PreferenceStr(IdeaPreferenceType.Idea_Superiority) });
            textboxWordCountMapping[tbTitle] = lbTitleWordCount;
            textboxWordCountMapping[tbDes1] = lbIdeaDes1WordCount;
            textboxWordCountMapping[tbDes2] = lbIdeaDes2WordCount;
            textboxWordCountMapping[tbVisitUrl] = lbVisitURLWordCount;
            textboxWordCountMapping[tbShowUrl] = lbShowURLWordCount;
            textboxWordCountMapping[tbMobileVisitUrl] = lbMobileVisitURLWordCount;
            textboxWordCountMapping[tbMobileShowUrl] = lbMobileShowURLWordCount;
            MyClass.Common.InitContextMenuStrip(myDGV_idea, contextMenuStrip1);
            myErrorMessagecs_content.ParentControl = panel_info;
            myErrorMessagecs_content.ParentControlHeight = panel_info.Height;
            m_Warning = new MyMessageDialog(AppErrors.System_Title_Warning, DialogType.WARNING);
            foreach (DataGridViewColumn column in myDGV_idea.Columns)
            {
                if (!string.IsNullOrEmpty(column.Name) && !string.IsNullOrEmpty(column.HeaderText) && !columnNameTextDic.ContainsKey(column.Name))
                {
                    columnNameTextDic.Add(column.Name, column.HeaderText);
                }
            }
            tabSearchListControl1.CloseLabel += tabSearchListControl1_CloseLabel;
        }

        /// <summary>
        /// 按当前账户和搜索条件重新加载创意列表
        /// </summary>
        public void Loading()
        {
            if (BUser.CurrentUser == null)
            {
                myDGV_idea.Rows.Clear();
                return;
            }
            aDbkey = BAccount.GetDBKey();
            AttachPresenter(new IdeaPresenter((Melrorix.Present.ViewInterface.IIdeaListView)this, aDbkey));
            SetSearchTabListFilters(BIdea.CurrentFilters);
            tabSearchListControl1.SearchCondition = MyApplication.C_MainForm.SearchCondition;
            tabSearchListControl1.SearchText = MyApplication.C_MainForm.SearchText;
            UpdateSearchAndFilterTabs();
            runWorkerAsyncTimer.Change(0, Timeout.Infinite);
        }

        public void RefreshAdvancedFilter()
        {
            Loading();
        }

        private void RunWorkerAsync(object o)
        {
            while (!myDGV_idea.IsHandleCreated)
            {
                Thread.Sleep(100);
            }
            if (sqlSorts == null)
            {
                sqlSorts = new List<SqlSort> { new SqlSort { ColumnName = "rowid", Order = Order.desc } };
            }
            ShowValueProgress.Reload(myDGV_idea, reloadLock, "加载创意", () =>
            {
                lock (tableLoadingLock)
                {
                    try
                    {
                        System.Data.SQLite.SQLiteParameter[] parameters;
                        _ideaPresenter.BindingDataIndex(MyApplication.C_Search.Sqlwhere(EMAdvanceSearchType.Idea, aDbkey, out parameters), sqlSorts, parameters);
                        SetDisplayDataCount();
                    }
                    catch (Exception ex)
                    {
                        MyLog.Windows.Print.Error("加载创意发生异常", ex);
                    }
                }
            });
        }

        /// <summary>
        /// 按索引列表设置表格行数（虚拟模式）
        /// </summary>
        public void SetDisplayDataCount()
        {
            myDGV_idea.Rows.Clear();
            myDGV_idea.RowCount = BIdea.ideaIndexList.Count;
            lbCount.Text = string.Format("{0}/{1}", myDGV_idea.Rows.GetRowCount(DataGridViewElementStates.Selected), BIdea.ideaIndexList.Count);
            panel_edit.Enabled = BIdea.ideaIndexList.Count > 0;
            selectedUuids = GetSelectedUuids();
            SetIdeaControlInfo();
        }

        public void UpdateSearchAndFilterTabs()
        {
            tabSearchListControl1.BeginInvoke(new MyDelegate(() => tabSearchListControl1.UpdateSearchTabControls()));
        }

        private void tabSearchListControl1_CloseLabel(object sender, SearchListCloseEventArgs e)
        {
            if (e.IsAllClose)
            {
                BIdea.CurrentFilters.Clear();
                ClearUi();
            }
            else if (columnNameTextDic.ContainsValue(e.LabelName))
            {
                BIdea.CurrentFilters.Remove(columnNameTextDic.First(d => d.Value.Equals(e.LabelName)).Key);
                SetSearchTabListFilters(BIdea.CurrentFilters);
                UpdateSearchAndFilterTabs();
            }
            runWorkerAsyncTimer.Change(0, Timeout.Infinite);
        }

        public bool ReportVisible
        {
            set
            {
                foreach (DataGridViewColumn column in myDGV_idea.Columns)
                {
                    if (MyClass.Common.ReportColumns.Contains(column.Name))
                    {
                        if (value && !column.Visible)
                        {
                            column.Visible = true;
                            MyClass.Common.AddContextReportItem(column, contextMenuStrip1, myDGV_idea);
                        }
                        else if (!value)
                        {
                            column.Visible = false;
                            MyClass.Common.RemoveContextReportItem(column, contextMenuStrip1);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 列表中已上传的创意的ID（报告下载用）
        /// </summary>
        public List<long> GetAllIdeaID()
        {
            if (aDbkey == null || BIdea.ideaIndexList.Count == 0)
            {
                return new List<long>();
            }
            return BIdea.GetIdeaByIDs(aDbkey, BIdea.ideaIndexList.ToList()).Select(i => i.IdeaID).Where(id => id > 0).ToList();
        }
        #endregion

        #region 选中与编辑区
        private List<string> GetSelectedUuids()
        {
            List<string> uuids = new List<string>();
            if (myDGV_idea.Rows.GetRowCount(DataGridViewElementStates.Selected) >= BIdea.ideaIndexList.Count)
            {
                return BIdea.ideaIndexList.ToList();
            }
            for (int i = -1; i < BIdea.ideaIndexList.Count; i++)
            {
                int row = myDGV_idea.Rows.GetNextRow(i, DataGridViewElementStates.Selected);
                if (row == -1)
                {
                    break;
                }
                uuids.Add(BIdea.ideaIndexList[row]);
                i = row - 1;
            }
            return uuids;
        }

        /// <summary>
        /// 编辑区显示选中创意的值，各创意值不同时显示"&lt;各异&gt;"
        /// </summary>
        private void SetIdeaControlInfo()
        {
            List<MIdea> ideas = selectedUuids.Count == 0 || aDbkey == null ? new List<MIdea>() : BIdea.GetIdeaByIDs(aDbkey, selectedUuids.Take(1000).ToList());
            if (ideas.Count == 0)
            {
                foreach (TextBox textBox in textboxWordCountMapping.Keys)
                {
                    MyControlDelegate.Control_Text(textBox, string.Empty);
                }
                MyControlDelegate.Control_Text(lbStatus, string.Empty);
                MyControlDelegate.Control_Text(comboBox_pause, string.Empty);
                return;
            }
            MIdea idea = ideas[0];
            bool several = selectedUuids.Count > 1;
            Func<Func<MIdea, string>, string> same = get => !several || ideas.All(i => get(i) == get(idea)) ? get(idea) : iDifferent;
            MyControlDelegate.MyDelegateEvent(this, () =>
            {
                tbTitle.Text = same(i => i.Title);
                tbDes1.Text = same(i => i.Description1);
                tbDes2.Text = same(i => i.Description2);
                tbVisitUrl.Text = same(i => i.VisitUrl);
                tbShowUrl.Text = same(i => i.ShowUrl);
                tbMobileVisitUrl.Text = same(i => i.MobileVisitUrl);
                tbMobileShowUrl.Text = same(i => i.MobileShowUrl);
                lbStatus.Text = same(i => IdeaValue.StatusStr(i.Tag, (int)i.Status));
                comboBox_pause.Text = same(i => IdeaValue.PauseStr(i.Pause));
                cbPreference.Text = same(i => IdeaValue.PreferenceStr(i.Preference));
                lbl_colorTag.Tag = same(i => i.Color.ToString()) == iDifferent ? -1 : idea.Color;
                lbl_colorTag.Text = same(i => IdeaValue.ColorStr(i.Color));
                SetIdeaViewHtml();
            });
        }

        /// <summary>
        /// 在预览框按所选推广位显示第一个选中创意
        /// </summary>
        private void SetIdeaViewHtml()
        {
            bool mobile = previewPosition == "4";
            string showUrl = mobile ? tbMobileShowUrl.Text : tbShowUrl.Text;
            StringBuilder html = new StringBuilder("<html><body style=\"margin:2px;font-size:12px;font-family:SimSun\">");
            html.AppendFormat("<div style=\"color:#0000cc;text-decoration:underline;font-size:{0}\">{1}</div>", previewPosition == "3" ? "12px" : "14px", System.Net.WebUtility.HtmlEncode(tbTitle.Text));
            html.AppendFormat("<div>{0}{1}</div>", System.Net.WebUtility.HtmlEncode(tbDes1.Text), previewPosition == "3" ? string.Empty : System.Net.WebUtility.HtmlEncode(tbDes2.Text));
            html.AppendFormat("<div style=\"color:#008000\">{0}</div></body></html>", System.Net.WebUtility.HtmlEncode(showUrl));
            webBrowser_ideaview.DocumentText = html.ToString();
        }

        /// <summary>
        /// 按选中创意的状态设置删除、还原等菜单和按钮
        /// </summary>
        public void UpdateButtonState()
        {
            if (aDbkey == null)
            {
                return;
            }
            bool hasSelection = selectedUuids.Count > 0;
            bool aDel = hasSelection && (BIdea.isHaveTag(aDbkey, OnlineType.Default, selectedUuids) || BIdea.isHaveTag(aDbkey, OnlineType.Add, selectedUuids) || BIdea.isHaveTag(aDbkey, OnlineType.Update, selectedUuids));
            bool aRecover = hasSelection && (BIdea.isHaveTag(aDbkey, OnlineType.Add, selectedUuids) || BIdea.isHaveTag(aDbkey, OnlineType.Update, selectedUuids) || BIdea.isHaveTag(aDbkey, OnlineType.Delete, selectedUuids));
            bool aShadow = hasSelection && BShadowIdea.isHaveShadow(aDbkey, selectedUuids);
            HashSet<int> errors = hasSelection ? BIdea.idHaveOtherLocalState(aDbkey, selectedUuids) : new HashSet<int>();
            foreach (DataGridViewColumn column in myDGV_idea.Columns)
            {
                MyDataGridViewAutoFilterColumnHeaderCell cell = column.HeaderCell as MyDataGridViewAutoFilterColumnHeaderCell;
                if (cell != null)
                {
                    cell.Filtered = BIdea.CurrentFilters.ContainsKey(column.Name);
                }
            }
            MyControlDelegate.MyDelegateEvent(this, () =>
            {
                myErrorMessagecs_content.ListMessageClear();
                foreach (int error in errors)
                {
                    if (error != (int)ErrorCode.Default)
                    {
                        myErrorMessagecs_content.ErrorMessageAdd((ErrorCode)error);
                    }
                }
                button_delete.Enabled = aDel;
                TSMI_Del.Visible = aDel;
                button_restore.Enabled = aRecover;
                TSMI_Recover.Visible = aRecover;
                btDeleteShadow.Enabled = aShadow;
                tsm_exportShadow.Visible = aShadow;
                TSMI_Cut.Visible = hasSelection;
                TSMI_Copy.Visible = hasSelection;
                bool canPaste = MyApplication.EditModel != null && !MyApplication.EditModel.IsEmpty;
                TSMI_Paste.Visible = canPaste;
                TSMI_Paste_To.Visible = canPaste && MyApplication.EditModel.EditType == TabItem.idea;
                TSMI_All.Visible = myDGV_idea.Rows.GetRowCount(DataGridViewElementStates.Selected) < BIdea.ideaIndexList.Count;
                TSMI_ExportALL.Visible = hasSelection;
                myErrorMessagecs_content.RefreshErrorMessage();
            });
        }

        /// <summary>
        /// 创意页签上的出错标记
        /// </summary>
        public void UpdateTabErrorInfo()
        {
            if (BUser.CurrentUser != null)
            {
                aDbkey = BAccount.GetDBKey();
            }
            if (aDbkey == null || MyApplication.C_TabBar == null)
            {
                return;
            }
            MyApplication.C_TabBar.BeginInvoke(new MyDelegate(() =>
            {
                MyApplication.C_TabBar.UpdateTabError(TabItem.idea, BIdea.idHaveOtherLocalState(aDbkey, ErrorCode.Default));
            }));
        }

        private void recoverDispalyAfterEdit()
        {
            if (myDGV_idea.IsCurrentCellDirty)
            {
                myDGV_idea.NotifyCurrentCellDirty(false);
            }
            if (myDGV_idea.IsCurrentCellInEditMode)
            {
                myDGV_idea.EndEdit();
            }
            myDGV_idea.Refresh();
        }

        /// <summary>
        /// 把一项修改写到给定的创意：setValue 返回 false 的创意不变；
        /// isRepeatColumn 为 true 时重算重复标记，isValidate 为 true 时重新校验本地状态，
        /// 否则 localState 不为 None 时写入 localState。
        /// </summary>
        private void UpdateIdea(string newValue, List<string> uuids, Func<MIdea, string, bool> setValue,
            ErrorCode localState = ErrorCode.None, bool isRepeatColumn = true, bool isValidate = true)
        {
            if (uuids == null || uuids.Count == 0)
            {
                return;
            }
            currentRowIndex = myDGV_idea.FirstDisplayedScrollingRowIndex;
            iShowStateProgress = new ShowStateProgress("数据修改中...", () =>
            {
                List<string> aRepTags = new List<string>();
                List<string> bRepTags = new List<string>();
                HashSet<string> groupuuids = new HashSet<string>();
                List<string> changed = new List<string>();
                List<List<string>> pages = MyTools.SplitList(uuids, 50000);
                totalNum = uuids.Count;
                for (int i = 0; i < pages.Count; i++)
                {
                    curPageNo = i + 1;
                    List<MIdea> updates = new List<MIdea>();
                    foreach (MIdea idea in BIdea.GetIdeaByIDs(aDbkey, pages[i]))
                    {
                        if (!setValue(idea, newValue))
                        {
                            continue;
                        }
                        if (isRepeatColumn)
                        {
                            aRepTags.Add(idea.RepeatTag.ToString());
                            idea.RepeatTag = IdeaValue.GetIdeaRepeatTag(idea.Groupuuid, idea.Title, idea.Description1, idea.Description2, idea.ShowUrl, idea.VisitUrl);
                            bRepTags.Add(idea.RepeatTag.ToString());
                        }
                        if (isValidate)
                        {
                            idea.LocalState = IdeaValue.Validate(idea, BAccount.CurrentAccount.domains);
                        }
                        else if (localState != ErrorCode.None)
                        {
                            idea.LocalState = localState;
                        }
                        IdeaValue.GetTag(idea);
                        groupuuids.Add(idea.Groupuuid);
                        changed.Add(idea.Ideauuid);
                        updates.Add(idea);
                    }
                    BIdea.Update(aDbkey, updates, InsertAsyncCallback, false);
                }
                curPageNo = -1;
                totalNum = -1;
                UpdateIdeaStatus(changed.ToArray(), groupuuids.ToList(), aRepTags, bRepTags, EValidationcolumn.Repeat);
            });
            iShowStateProgress.ShowDialog();
            SetIdeaControlInfo();
        }
        #endregion

        #region 编辑区事件
        private void textBox_Enter(object sender, EventArgs e)
        {
            _tempTxt = ((Control)sender).Text.Trim();
        }

        private void textBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                TextBox_Leave(sender, e);
            }
        }

        /// <summary>
        /// 编辑区或表格内的文本框失焦时写入修改；值未变或为"&lt;各异&gt;"时不写
        /// </summary>
        private void TextBox_Leave(object sender, EventArgs e)
        {
            TextBox textBox = (TextBox)sender;
            string value = textBox.Text.Trim();
            string field = textBox.Tag as string ?? textBox.Name;
            if (value == _tempTxt || value == iDifferent || selectedUuids.Count == 0)
            {
                return;
            }
            _tempTxt = value;
            if (field.EndsWith("Url") && !string.IsNullOrEmpty(value) && !value.StartsWith(RENNOTIA.BizConst.Constants.CpcConstants.HTTP_URL_PROTOCOL) && !value.StartsWith(RENNOTIA.BizConst.Constants.CpcConstants.HTTPS_URL_PROTOCOL))
            {
                value = RENNOTIA.BizConst.Constants.CpcConstants.HTTP_URL_PROTOCOL + value;
            }
            Func<MIdea, string, bool> setter;
            switch (field)
            {
                case "tbTitle":
                case "Title":
                    setter = (idea, v) => { if (idea.Title == v) return false; idea.Title = v; idea.TitleTag = v == idea.TitleBackup ? ColumnState.Default : ColumnState.Update; return true; };
                    break;
                case "tbDes1":
                case "Description1":
                    setter = (idea, v) => { if (idea.Description1 == v) return false; idea.Description1 = v; idea.Description1Tag = v == idea.Description1Backup ? ColumnState.Default : ColumnState.Update; return true; };
                    break;
                case "tbDes2":
                case "Description2":
                    setter = (idea, v) => { if (idea.Description2 == v) return false; idea.Description2 = v; idea.Description2Tag = v == idea.Description2Backup ? ColumnState.Default : ColumnState.Update; return true; };
                    break;
                case "tbVisitUrl":
                case "VisitUrl":
                    setter = (idea, v) => { if (idea.VisitUrl == v) return false; idea.VisitUrl = v; idea.VisitUrlTag = v == idea.VisitUrlBackup ? ColumnState.Default : ColumnState.Update; return true; };
                    break;
                case "tbShowUrl":
                case "ShowUrl":
                    setter = (idea, v) => { if (idea.ShowUrl == v) return false; idea.ShowUrl = v; idea.ShowUrlTag = v == idea.ShowUrlBackup ? ColumnState.Default : ColumnState.Update; return true; };
                    break;
                case "tbMobileVisitUrl":
                case "MobileVisitUrl":
                    setter = (idea, v) => { if (idea.MobileVisitUrl == v) return false; idea.MobileVisitUrl = v; idea.MobileVisitUrlTag = v == idea.MobileVisitUrlBackup ? ColumnState.Default : ColumnState.Update; return true; };
                    break;
                case "tbMobileShowUrl":
                case "MobileShowUrl":
                    setter = (idea, v) => { if (idea.MobileShowUrl == v) return false; idea.MobileShowUrl = v; idea.MobileShowUrlTag = v == idea.MobileShowUrlBackup ? ColumnState.Default : ColumnState.Update; return true; };
                    break;
                default:
                    return;
            }
            // Mobile URLs are not part of the repeat tag.
            UpdateIdea(value, selectedUuids.ToList(), setter, ErrorCode.None, !field.Contains("Mobile"), true);
            recoverDispalyAfterEdit();
        }

        private void comboBox_SelectedValueChanged(object sender, EventArgs e)
        {
            ComboBox comboBox = (ComboBox)sender;
            MyItem item = comboBox.SelectedItem as MyItem;
            if (item == null || item.Text == iDifferent || selectedUuids.Count == 0)
            {
                return;
            }
            if (comboBox == cbPreference || (comboBox.Tag as string) == "Preference")
            {
                IdeaPreferenceType preference = (IdeaPreferenceType)item.Value;
                UpdateIdea(((int)preference).ToString(), selectedUuids.ToList(), (idea, v) =>
                {
                    if (idea.Preference == preference) return false;
                    idea.Preference = preference;
                    idea.PreferenceTag = idea.Preference == idea.PreferenceBackup ? ColumnState.Default : ColumnState.Update;
                    return true;
                }, ErrorCode.None, false, true);
            }
            else
            {
                bool pause = (bool)item.Value;
                UpdateIdea(pause.ToString(), selectedUuids.ToList(), (idea, v) =>
                {
                    if (idea.Pause == pause) return false;
                    idea.Pause = pause;
                    idea.PauseTag = idea.Pause == idea.PauseBackup ? ColumnState.Default : ColumnState.Update;
                    return true;
                }, ErrorCode.None, false, true);
            }
            recoverDispalyAfterEdit();
        }

        private void Text_TextBox_TextChanged(object sender, EventArgs e)
        {
            TextBox textBox = (TextBox)sender;
            if (textboxWordCountMapping.ContainsKey(textBox))
            {
                // Wildcard braces are not counted.
                int length = MyValidata.StrLength(textBox.Text) - textBox.Text.Count(c => c == '{' || c == '}');
                textboxWordCountMapping[textBox].Text = string.Format("{0}/{1}", length, textBox.MaxLength);
            }
            SetIdeaViewHtml();
        }

        /// <summary>
        /// 通配符按钮：在它所在行的文本框光标处插入"{}"，光标放在括号中间
        /// </summary>
        private void WildcardButton_Enter(object sender, EventArgs e)
        {
            Control button = (Control)sender;
            wildcardTarget = button == btTitleWildcard ? (TextBox)tbTitle : (button == btDes1Wildcard ? (TextBox)tbDes1 : tbDes2);
            if (wildcardTarget.Text == iDifferent)
            {
                return;
            }
            int start = wildcardTarget.SelectionStart;
            wildcardTarget.Text = wildcardTarget.Text.Insert(start, "{}");
            wildcardTarget.Focus();
            wildcardTarget.SelectionStart = start + 1;
        }

        private void linkLabel_idea_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            previewPosition = MyTools.MyToString(((Control)sender).Tag);
            SetIdeaViewHtml();
        }

        private void linkLabel_mobile_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            previewPosition = "4";
            SetIdeaViewHtml();
        }

        private void linkLabel_idea1_MouseEnter(object sender, EventArgs e)
        {
            ((Control)sender).Cursor = Cursors.Hand;
        }

        private void panel_edit_Resize(object sender, EventArgs e)
        {
            // The preview keeps to the right edge of the edit panel.
            webBrowser_ideaview.Width = Math.Max(20, panel_edit.Width - webBrowser_ideaview.Left - 10);
        }

        private void button_zoom_Click(object sender, EventArgs e)
        {
            panel_info.Visible = !panel_info.Visible;
            bottomCollapsed1.State = panel_info.Visible ? Melrorix.MyControl.MyControl.CollaspedState.Down : Melrorix.MyControl.MyControl.CollaspedState.Up;
        }

        private void panel2_SizeChanged(object sender, EventArgs e)
        {
            bottomCollapsed1.Location = new Point((panel2.Width - bottomCollapsed1.Width) / 2, bottomCollapsed1.Location.Y);
        }

        private void myButton1_Click(object sender, EventArgs e)
        {
            contextMenuStrip1.Show(this, new Point(myButton1.Location.X + myButton1.Width - contextMenuStrip1.Width, myButton1.Location.Y + myButton1.Height));
        }

        private void contextMenuStrip1_Closing(object sender, ToolStripDropDownClosingEventArgs e)
        {
            MyClass.Common.SaveDataGridViewSettings(myDGV_idea, contextMenuStrip1);
            // Several columns can be toggled in one visit of the menu.
            if (e.CloseReason == ToolStripDropDownCloseReason.ItemClicked)
            {
                e.Cancel = true;
            }
        }

        public void btn_Export_MenuClicked(object sender, MenuClickedEventArgs e)
        {
            // The first item exports the selected ideas, the second their shadow ideas.
            if (e.MenuClickedIndex == 0)
            {
                TSMI_ExportALL_Click(sender, e);
            }
            else
            {
                tsm_ImportShadowIdea(sender, e);
            }
        }

        public void btn_PreSuf_Click(object sender, EventArgs e)
        {
            if (selectedUuids.Count == 0)
            {
                return;
            }
            MyPreSuffix preSuffix = new MyPreSuffix(selectedUuids, ideaAddFix);
            preSuffix.SqlSorts = sqlSorts;
            AfterAdvancedEdit(preSuffix.ShowDialog(this.ParentForm), preSuffix.IsCopy);
        }

        public void button_Replace_Click(object sender, EventArgs e)
        {
            if (selectedUuids.Count == 0)
            {
                return;
            }
            MyTextReplace textReplace = new MyTextReplace(selectedUuids, ideaTextReplace);
            textReplace.SqlSorts = sqlSorts;
            AfterAdvancedEdit(textReplace.ShowDialog(this.ParentForm), textReplace.IsCopy);
        }

        public void btn_Url_Click(object sender, EventArgs e)
        {
            if (selectedUuids.Count == 0)
            {
                return;
            }
            MyAdvancedUrl advancedUrl = new MyAdvancedUrl(selectedUuids, ideaAdvanceUrl);
            advancedUrl.SqlSorts = sqlSorts;
            AfterAdvancedEdit(advancedUrl.ShowDialog(this.ParentForm), false);
        }

        /// <summary>
        /// 高级编辑后：复制出的新创意要重新加载，改动原创意时重读选中的行
        /// </summary>
        private void AfterAdvancedEdit(DialogResult result, bool isCopy)
        {
            if (result != DialogResult.OK)
            {
                return;
            }
            if (isCopy)
            {
                Loading();
                return;
            }
            lock (BIdea.bindingDataKey)
            {
                selectedUuids.ForEach(u => BIdea.bindingDataKey.Remove(u));
            }
            myDGV_idea.Refresh();
            SetIdeaControlInfo();
            UpdateButtonState();
            UpdateTabErrorInfo();
        }
        #endregion

        #region 添加 删除 还原
        /// <summary>
        /// 添加创意（当前计划、推广组下）
        /// </summary>
        public void IdeaAdd()
        {
            if (BUser.CurrentUser == null)
            {
                return;
            }
            MyIdeaAdd ideaAdd = new MyIdeaAdd();
            if (ideaAdd.ShowDialog(this.ParentForm) == DialogResult.OK)
            {
                Loading();
                UpdateTabErrorInfo();
            }
        }

        public void button_add_Click(object sender, EventArgs e)
        {
            IdeaAdd();
        }

        private void TSMI_Add_Click(object sender, EventArgs e)
        {
            IdeaAdd();
        }

        public void button_adds_Click(object sender, EventArgs e)
        {
            if (BUser.CurrentUser == null)
            {
                return;
            }
            MyIdeaAdds ideaAdds = new MyIdeaAdds();
            if (ideaAdds.ShowDialog(this.ParentForm) == DialogResult.OK)
            {
                Loading();
                UpdateTabErrorInfo();
            }
        }

        /// <summary>
        /// 未上传过（没有创意ID）的创意直接删除，其余标记为删除
        /// </summary>
        private void IdeaDelete(List<string> uuids)
        {
            List<string> removeUuids = new List<string>();
            List<MIdea> markIdeas = new List<MIdea>();
            HashSet<string> groupuuids = new HashSet<string>();
            List<string> repeatTags = new List<string>();
            foreach (MIdea idea in BIdea.GetIdeaByIDs(aDbkey, uuids))
            {
                if (idea.IdeaID <= 0)
                {
                    removeUuids.Add(idea.Ideauuid);
                }
                else if (idea.Tag != OnlineType.Delete)
                {
                    markIdeas.Add(idea);
                }
                else
                {
                    continue;
                }
                groupuuids.Add(idea.Groupuuid);
                repeatTags.Add(idea.RepeatTag.ToString());
            }
            isDeleteLoading = removeUuids.Count > 0;
            BIdea.DeleteById(aDbkey, removeUuids.ToArray());
            BIdea.UpdateStateByIDs(aDbkey, markIdeas, OnlineType.Delete);
            UpdateIdeaStatus(markIdeas.Select(i => i.Ideauuid).ToArray(), groupuuids.ToList(), repeatTags, new List<string>(), EValidationcolumn.Repeat);
        }

        private void DeleteSelected()
        {
            if (selectedUuids.Count == 0)
            {
                return;
            }
            MyMessageDialog dialog = new MyMessageDialog(AppErrors.System_Title_Ask, AppErrors.MyMain_IsDeleteAPGKI_Content, DialogType.WARNING, MessageBoxButtons.OKCancel);
            if (dialog.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            List<string> uuids = selectedUuids.ToList();
            currentRowIndex = myDGV_idea.FirstDisplayedScrollingRowIndex;
            iShowStateProgress = new ShowStateProgress("创意删除中...", () => IdeaDelete(uuids));
            iShowStateProgress.ShowDialog();
            if (isDeleteLoading)
            {
                Loading();
            }
        }

        /// <summary>
        /// 删除选中创意的影子创意：影子标记为删除，上传时从服务器删掉
        /// </summary>
        public void btDeleteShadow_Click(object sender, EventArgs e)
        {
            if (selectedUuids.Count == 0)
            {
                return;
            }
            MyMessageDialog dialog = new MyMessageDialog(AppErrors.DeleteIdeaShadow_Title, AppErrors.MyMain_IsDeleteAPGKI_Content, DialogType.WARNING, MessageBoxButtons.OKCancel);
            if (dialog.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            List<string> uuids = selectedUuids.ToList();
            iShowStateProgress = new ShowStateProgress("影子创意删除中...", () =>
            {
                List<MShadowIdea> shadows = BShadowIdea.GetShadowIdeasByUuids(aDbkey, uuids.ToArray(), null);
                shadows.ForEach(s => s.Tag = OnlineType.Delete);
                BShadowIdea.Update(aDbkey, shadows, null);
                lock (BIdea.bindingDataKey)
                {
                    uuids.ForEach(u => BIdea.bindingDataKey.Remove(u));
                }
            });
            iShowStateProgress.ShowDialog();
            myDGV_idea.Refresh();
            UpdateButtonState();
        }

        /// <summary>
        /// 未上传过的创意删除，修改或删除过的创意还原为备份值
        /// </summary>
        private void RestoreSelected()
        {
            if (selectedUuids.Count == 0)
            {
                return;
            }
            MyMessageDialog dialog = new MyMessageDialog(AppErrors.System_Title_Ask, string.Format(AppErrors.MyMain_IsResotreAPGKI_Content, "创意"), DialogType.WARNING, MessageBoxButtons.OKCancel);
            if (dialog.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            string[] uuids = selectedUuids.ToArray();
            currentRowIndex = myDGV_idea.FirstDisplayedScrollingRowIndex;
            iShowStateProgress = new ShowStateProgress("创意还原中...", () =>
            {
                List<MIdea> ideas = BIdea.GetListRestoreByIndex(aDbkey, uuids);
                List<MIdea> restoreIdeas = ideas.Where(i => i.IdeaID > 0).ToList();
                string[] removeUuids = BIdea.GetIdeaByIDs(aDbkey, uuids.ToList()).Where(i => i.IdeaID <= 0).Select(i => i.Ideauuid).ToArray();
                isDeleteLoading = removeUuids.Length > 0;
                List<string> aRepTags = ideas.Select(i => i.RepeatTag.ToString()).ToList();
                BIdea.DeleteById(aDbkey, removeUuids);
                BIdea.Restore(aDbkey, restoreIdeas, null);
                List<string> bRepTags = restoreIdeas.Select(i => i.RepeatTag.ToString()).ToList();
                UpdateIdeaStatus(restoreIdeas.Select(i => i.Ideauuid).ToArray(), ideas.Select(i => i.Groupuuid).Distinct().ToList(), aRepTags, bRepTags, EValidationcolumn.Repeat);
            });
            iShowStateProgress.ShowDialog();
            if (isDeleteLoading)
            {
                Loading();
            }
            else
            {
                SetIdeaControlInfo();
            }
        }

        public void button_delete_Click(object sender, EventArgs e)
        {
            DeleteSelected();
        }

        private void TSMI_Del_Click(object sender, EventArgs e)
        {
            DeleteSelected();
        }

        public void button_restore_Click(object sender, EventArgs e)
        {
            RestoreSelected();
        }

        private void TSMI_Recover_Click(object sender, EventArgs e)
        {
            RestoreSelected();
        }
        #endregion

        #region 剪切 复制 粘贴 全选
        private void IdeaClip(OperateType operateType)
        {
            if (selectedUuids.Count == 0)
            {
                return;
            }
            if (MyApplication.EditModel == null)
            {
                MyApplication.EditModel = new MyEdit();
            }
            MyApplication.EditModel.OperateType = operateType;
            MyApplication.EditModel.EditType = TabItem.idea;
            MyApplication.EditModel.myStateMessage = "创意粘贴中...";
            MyApplication.EditModel.SetDataValue(BIdea.GetIdeaByIDs(aDbkey, selectedUuids.ToList()));
            UpdateButtonState();
        }

        private void TSMI_Cut_Click(object sender, EventArgs e)
        {
            IdeaClip(OperateType.Cut);
        }

        private void TSMI_Copy_Click(object sender, EventArgs e)
        {
            IdeaClip(OperateType.Copy);
        }

        private void TSMI_Paste_Click(object sender, EventArgs e)
        {
            if (MyApplication.EditModel != null && !MyApplication.EditModel.IsEmpty)
            {
                MyApplication.EditModel.Paste(this.ParentForm);
            }
        }

        private void TSMI_Paste_To_Click(object sender, EventArgs e)
        {
            if (MyApplication.EditModel != null && MyApplication.EditModel.PasteTo())
            {
                Loading();
            }
        }

        private void TSMI_All_Click(object sender, EventArgs e)
        {
            MultiSelected = true;
            myDGV_idea.SelectAll();
        }
        #endregion

        #region 表格
        private void myDGV_idea_SelectionChanged(object sender, EventArgs e)
        {
            selectedUuids = GetSelectedUuids();
            lbCount.Text = string.Format("{0}/{1}", selectedUuids.Count, BIdea.ideaIndexList.Count);
            if (MultiSelected)
            {
                iShowStateProgress = new ShowStateProgress("数据选取/计算各异中...", () =>
                {
                    SetIdeaControlInfo();
                    UpdateButtonState();
                });
                iShowStateProgress.ShowDialog();
            }
            else
            {
                SetIdeaControlInfo();
                UpdateButtonState();
            }
            MultiSelected = false;
        }

        private void myDGV_idea_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            if (e.RowIndex >= BIdea.ideaIndexList.Count)
            {
                return;
            }
            string uuid = BIdea.ideaIndexList[e.RowIndex];
            DataRow row;
            if (!BIdea.bindingDataKey.TryGetValue(uuid, out row))
            {
                DataTable table = BIdea.GetTableALL(aDbkey, null, new[] { uuid });
                row = table != null && table.Rows.Count > 0 ? table.Rows[0] : null;
                lock (BIdea.bindingDataKey)
                {
                    BIdea.bindingDataKey[uuid] = row;
                }
            }
            string property = myDGV_idea.Columns[e.ColumnIndex].DataPropertyName;
            if (row == null || !row.Table.Columns.Contains(property))
            {
                return;
            }
            e.Value = row[property].ToString();
            bool showImage = selectedUuids.Count == 1;
            MyDataGridViewTextAndImageCell cell = myDGV_idea[e.ColumnIndex, e.RowIndex] as MyDataGridViewTextAndImageCell;
            if (cell != null)
            {
                cell.ShowImage = showImage && cell.Selected;
            }
            MyDataGridViewImageDropDownCell dropCell = myDGV_idea[e.ColumnIndex, e.RowIndex] as MyDataGridViewImageDropDownCell;
            if (dropCell != null)
            {
                dropCell.ShowImage = showImage && dropCell.Selected;
            }
            myDGV_idea.Rows[e.RowIndex].DefaultCellStyle.Font = MyClass.Common.GetTreeViewFontStyle((OnlineType)MyConvert.ToInt(row["Tag"]));
        }

        private void myDGV_idea_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (e.Value == null || e.RowIndex < 0)
            {
                return;
            }
            string text = e.Value.ToString();
            switch (myDGV_idea.Columns[e.ColumnIndex].Name)
            {
                case "C_Img":
                    switch ((OnlineType)MyConvert.ToInt(text))
                    {
                        case OnlineType.Add:
                            e.Value = Melrorix.Windows.Properties.Resources.gridview_add;
                            break;
                        case OnlineType.Update:
                            e.Value = Melrorix.Windows.Properties.Resources.gridview_update;
                            break;
                        case OnlineType.Delete:
                            e.Value = Melrorix.Windows.Properties.Resources.gridview_delete;
                            break;
                        default:
                            e.Value = Melrorix.Windows.Properties.Resources.gridview_none;
                            break;
                    }
                    e.FormattingApplied = true;
                    break;
                case "C_LocalState":
                    e.Value = MyConvert.ToInt(text) == (int)ErrorCode.Default ? Melrorix.Windows.Properties.Resources.gridview_none : Melrorix.Windows.Properties.Resources.gridview_error;
                    e.FormattingApplied = true;
                    break;
                case "C_Status":
                    e.Value = RENNOTIA.Model.ModelService.GetValue.StatusValue(e.Value);
                    break;
                case "C_Pause":
                    e.Value = IdeaValue.PauseStr(MyConvert.ToBool(text));
                    break;
                case "C_Preference":
                    e.Value = IdeaValue.PreferenceStr((IdeaPreferenceType)MyConvert.ToInt(text));
                    break;
                case "C_Color":
                    e.Value = IdeaValue.ColorStr(MyConvert.ToInt(text));
                    break;
                case "C_RCtr":
                    e.Value = (MyTools.MyToDouble(text) / 10000.0).ToString("0.00") + "%";
                    break;
                case "C_RCpc":
                    e.Value = (MyTools.MyToDouble(text) / 1000000.0).ToString("0.00");
                    break;
            }
        }

        private void myDGV_idea_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.ColumnIndex < 0 || e.RowIndex < 0 || e.Button != MouseButtons.Left)
            {
                return;
            }
            DataGridViewCell cell = myDGV_idea[e.ColumnIndex, e.RowIndex];
            MyDataGridViewTextAndImageCell textCell = cell as MyDataGridViewTextAndImageCell;
            MyDataGridViewImageDropDownCell dropCell = cell as MyDataGridViewImageDropDownCell;
            Image image = textCell != null ? textCell.Image : (dropCell != null ? dropCell.Image : null);
            if (image == null)
            {
                return;
            }
            Point location = textCell != null ? textCell.ImageLocation : dropCell.ImageLocation;
            // Only a click on the edit icon starts editing.
            if (new Rectangle(location, image.Size).Contains(myDGV_idea.PointToClient(Control.MousePosition)))
            {
                myDGV_idea.CurrentCell = cell;
                myDGV_idea.BeginEdit(true);
            }
        }

        private void myDGV_idea_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (myDGV_idea.IsCurrentCellInEditMode && myDGV_idea.CurrentCell != null
                && (e.ColumnIndex != myDGV_idea.CurrentCell.ColumnIndex || e.RowIndex != myDGV_idea.CurrentCell.RowIndex))
            {
                recoverDispalyAfterEdit();
            }
            if (e.Button == MouseButtons.Right)
            {
                rightClickRowIndex = e.RowIndex;
                if (e.RowIndex >= 0 && !myDGV_idea.Rows[e.RowIndex].Selected)
                {
                    myDGV_idea.ClearSelection();
                    myDGV_idea.Rows[e.RowIndex].Selected = true;
                }
            }
            if (e.Button == MouseButtons.Left && (Control.ModifierKeys & Keys.Shift) == Keys.Shift)
            {
                MultiSelected = true;
            }
        }

        private void myDGV_idea_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            string property = myDGV_idea.Columns[e.ColumnIndex].DataPropertyName;
            if (string.IsNullOrEmpty(property))
            {
                return;
            }
            // A new column sorts ascending; the same column again flips the order.
            tempOrder = lastOrderColumnName != property ? Order.asc : (tempOrder == Order.asc ? Order.desc : Order.asc);
            lastOrderColumnName = property;
            sqlSorts = new List<SqlSort> { new SqlSort { ColumnName = property, Order = tempOrder } };
            runWorkerAsyncTimer.Change(0, Timeout.Infinite);
        }

        private void myDGV_idea_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            MyLog.Windows.Print.Error("myDGV_idea_DataError", e.Exception);
            e.ThrowException = false;
        }

        private void myDGV_idea_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            string property = myDGV_idea.Columns[myDGV_idea.CurrentCell.ColumnIndex].DataPropertyName;
            ComboBox comboBox = e.Control as ComboBox;
            if (comboBox != null)
            {
                ComboBox source = property == "Preference" ? (ComboBox)cbPreference : comboBox_pause;
                comboBox.Items.Clear();
                object[] items = new object[source.Items.Count];
                source.Items.CopyTo(items, 0);
                comboBox.Items.AddRange(items);
                comboBox.DropDownStyle = ComboBoxStyle.DropDownList;
                comboBox.Tag = property;
                if (iEventCombox)
                {
                    comboBox.SelectionChangeCommitted += comboBox_SelectedValueChanged;
                    iEventCombox = false;
                }
                comboBox.Text = MyTools.MyToString(myDGV_idea.CurrentCell.FormattedValue);
                return;
            }
            TextBox textBox = e.Control as TextBox;
            if (textBox != null)
            {
                // The grid reuses one editing box; Tag names the column it edits now.
                textBox.Tag = property;
                textBox.Enter -= textBox_Enter;
                textBox.Leave -= TextBox_Leave;
                textBox.KeyDown -= textBox_KeyDown;
                textBox.Enter += textBox_Enter;
                textBox.Leave += TextBox_Leave;
                textBox.KeyDown += textBox_KeyDown;
                _tempTxt = MyTools.MyToString(myDGV_idea.CurrentCell.FormattedValue);
            }
        }

        private void myDGV_idea_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete)
            {
                DeleteSelected();
            }
            else if (e.Control && e.KeyCode == Keys.X)
            {
                IdeaClip(OperateType.Cut);
            }
            else if (e.Control && e.KeyCode == Keys.C)
            {
                IdeaClip(OperateType.Copy);
            }
            else if (e.Control && e.KeyCode == Keys.V)
            {
                TSMI_Paste_Click(sender, e);
            }
            else if (e.Control && e.KeyCode == Keys.A)
            {
                MultiSelected = true;
            }
        }

        private void myDGV_Paint(object sender, PaintEventArgs e)
        {
            e.Graphics.DrawRectangle(new Pen(Color.FromArgb(161, 190, 206)), 0, 0, myDGV_idea.Width - 1, myDGV_idea.Height - 1);
        }

        private void myDGV_idea_Scroll(object sender, ScrollEventArgs e)
        {
            if (e.ScrollOrientation != ScrollOrientation.VerticalScroll)
            {
                return;
            }
            try
            {
                // Up to 50 rows from the new first row are read in one query.
                int end = Math.Min(e.NewValue + 50, BIdea.ideaIndexList.Count);
                List<string> uuids = new List<string>();
                for (int i = e.NewValue; i < end; i++)
                {
                    uuids.Add(BIdea.ideaIndexList[i]);
                }
                DataTable table = BIdea.GetTableALL(aDbkey, null, uuids.ToArray());
                lock (BIdea.bindingDataKey)
                {
                    foreach (DataRow row in table.Rows)
                    {
                        BIdea.bindingDataKey[row["Ideauuid"].ToString()] = row;
                    }
                }
            }
            catch (Exception ex)
            {
                MyLog.Windows.Print.Error("myDGV_idea_Scroll", ex);
            }
        }
        #endregion
    }
}
