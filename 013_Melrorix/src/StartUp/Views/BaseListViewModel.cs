/*
 * Base view model for a paged, selectable material list grid. It provides the toolbar and
 * context-menu commands, clipboard operations, column sorting, filter pop-ups and search labels.
 * Loading() is the central refresh path: it resolves the DB key, wires the grid once, rebuilds the
 * search labels, installs a default ordering, reloads the row count, and then refreshes buttons,
 * error messages and counters. Selection lives in SelectedUUIDDic, which the grid writes directly.
 * Rows reach the grid page by page through LoadGridData, which caches models in _entityDic until
 * the next reload. This class reads MaterialBusiness, MaterialType, MaterialName and EditViewModel
 * but never assigns them.
 */
using Caliburn.Micro;
using Melrorix.Framework;
using Melrorix.Framework.Database;
using Melrorix.Language;
using Melrorix.MyControl;
using Melrorix.StartUp.Controls;
using Melrorix.StartUp.Core.Interfaces;
using Melrorix.StartUp.Core.Models;
using Melrorix.StartUp.Core.Models.Base;
using Melrorix.StartUp.Core.Models.ModelTrans;
using Melrorix.StartUp.Interfaces;
using Melrorix.StartUp.Models;
using Melrorix.StartUp.Views.Editor;
using Melrorix.StartUp.Views.IncrementStatus;
using Melrorix.StartUp.Views.TabSearch;
using Melrorix.Windows;
using Melrorix.Windows.MyClass;
using Melrorix.Windows.MyControl.Filter;
using RENNOTIA.Bll;
using RENNOTIA.Bll.Filter;
using RENNOTIA.Bll.GridDataService;
using RENNOTIA.Bll.Interfaces;
using RENNOTIA.Model;
using RENNOTIA.Model.Entity;
using RENNOTIA.Model.MelrorixEnum;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Linq.Expressions;
using System.Runtime.CompilerServices;
using System.Text;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms;
using System.Windows.Input;
using RoutedEventArgs = System.Windows.RoutedEventArgs;
using Button = Melrorix.StartUp.Models.Button;
using MenuItem = Melrorix.StartUp.Models.MenuItem;
using KeyEventArgs = System.Windows.Input.KeyEventArgs;
using MessageBox = System.Windows.Forms.MessageBox;

namespace Melrorix.StartUp.Views
{
    /// <summary>
    /// Derived classes supply the material-specific parts: add, export, the search condition, sort
    /// columns, filter forms and channel UI. They may also override delete, restore and the
    /// clipboard hooks.
    /// </summary>
    public abstract class BaseListViewModel : BaseViewModel
    {
        /// <summary>
        /// SetSearchConditionAndOrder checks the application's current search condition against
        /// these labels. When it matches one of them, the search tab shows "全部物料" instead of the
        /// raw condition.
        /// </summary>
        private HashSet<string> _noSearchConditionList = new HashSet<string>
        {
            "搜索无效",
            "计算机搜索无效",
            "移动搜索无效",
            "重复的关键词",
            "关键词或创意为空的推广组"
        };
        /// <summary>
        /// Backing field for DGList, filled lazily by a lookup by element name.
        /// </summary>
        private MelrorixDataGrid dataGrid;
        /// <summary>
        /// Row models already built for the grid, keyed by numeric UUID. LoadGridData fills it.
        /// ReloadGridData and LoadingSelected empty it so the next page request builds fresh
        /// models.
        /// </summary>
        private Dictionary<long, object> _entityDic = new Dictionary<long, object>();
        /// <summary>
        /// Generation counter for UpdateButtonState. Each call takes a new value, and a background
        /// result is applied only if its value is still the latest.
        /// </summary>
        private int _buttonStateVersion;
        /// <summary>
        /// Serialises the stale-result check with the writes to buttons and menu items in
        /// UpdateButtonState.
        /// </summary>
        private readonly object _buttonStateLock = new object();
        protected int PAGE_SIZE = 200;
        private string reportSummaryToolTip;
        /// <summary>
        /// Maps a column's field name to its header text. SetSearchTabListFilters uses it to label
        /// filters; a key with no entry is shown as-is.
        /// </summary>
        protected Dictionary<string, string> ColumnNameTextDic = new Dictionary<string, string>();
        /// <summary>
        /// Maps header text back to a field name. Header clicks use it to pick a sort field, and
        /// closed search labels use it to find the filter to remove. Headers missing here cannot be
        /// sorted.
        /// </summary>
        protected Dictionary<string, string> ColumnTextNameDic = new Dictionary<string, string>();
        /// <summary>
        /// 选中对象UUID字典
        /// </summary>
        public ConcurrentDictionary<long, int> SelectedUUIDDic = new ConcurrentDictionary<long, int>();
        /// <summary>
        /// Holds the search condition and binding data per material type. ReloadGridData calls
        /// SetSearchCondition, then ResetBindingData, then LoadGridCount, before the grid asks for
        /// any page.
        /// </summary>
        private IGridDataService GridDataService;

        /// <summary>
        /// Looks the grid up by the element name "DGList" on first access. A null result is not
        /// cached, so the lookup repeats until the element is found or a value is assigned.
        /// </summary>
        public MelrorixDataGrid DGList
        {
            get
            {
                if (dataGrid == null)
                {
                    dataGrid = this.FindElement<MelrorixDataGrid>("DGList");
                }
                return dataGrid;
            }
            set { dataGrid = value; }
        }

        public Button BtmAdd { get; set; } = new Button("BtmAdd");

        public Button BtmDelete { get; set; } = new Button("BtmDelete");

        public Button BtmRestore { get; set; } = new Button("BtmRestore");

        public Button BtmReplace { get; set; } = new Button("BtmReplace");

        public Button BtmPreSuf { get; set; } = new Button("BtmPreSuf");

        public Button BtmAdvancedFilter { get; set; } = new Button("BtmAdvancedFilter");

        public Button BtmExport { get; set; } = new Button("BtmExport");

        /// <summary>
        /// Reads through to the editor's flag. The setter discards its value, so a two-way binding
        /// can write without effect.
        /// </summary>
        public bool EditIsEnabled
        {
            get { return EditViewModel.EditIsEnabled; }
            set { }
        }

        public MenuItem MIAdd { get; set; } = new MenuItem(true, Visibility.Visible);
        public MenuItem MIDelete { get; set; } = new MenuItem(true, Visibility.Visible);
        public MenuItem MIRestore { get; set; } = new MenuItem(true, Visibility.Visible);
        public MenuItem MICut { get; set; } = new MenuItem(true, Visibility.Visible);
        public MenuItem MICopy { get; set; } = new MenuItem(true, Visibility.Visible);
        public MenuItem MIPaste { get; set; } = new MenuItem(true, Visibility.Visible);
        public MenuItem MISelectAll { get; set; } = new MenuItem(true, Visibility.Visible);
        public MenuItem MIExport { get; set; } = new MenuItem(true, Visibility.Visible);
        /// <summary>
        /// Resolved from the IoC container when the instance is created, before the constructor
        /// body runs.
        /// </summary>
        public IPlanTree PlanTree { get; set; } = IoC.Get<IPlanTree>();

        public SearchFilters SearchFilters { get; set; } = new SearchFilters();

        /// <summary>
        /// 总列表显示的数量
        /// </summary>
        private string listCount;

        public string ListCount
        {
            get { return listCount; }
            set
            {
                listCount = value;
                this.NotifyOfPropertyChange(() => ListCount);
            }
        }

        /// <summary>
        /// 总表列数据多少条
        /// </summary>
        private int totalDataCount;

        /// <summary>
        /// Builds a new list of the selected keys as strings on every read, so callers that read it
        /// repeatedly pay for each copy. For example, keys 12 and 7 give "12" and "7" in dictionary
        /// order. The setter is ignored.
        /// </summary>
        public List<string> SelectedUUIDs
        {
            get { return SelectedUUIDDic.Keys.Select(m => m.ToString()).ToList(); }
            set { }
        }

        /// <summary>
        /// ReloadGridData sets this to the full query count. The select-all check and the
        /// "selected/total" counter read it.
        /// </summary>
        public int TotalDataCount
        {
            get => totalDataCount; set
            {
                totalDataCount = value;
                this.NotifyOfPropertyChange("TotalDataCount");
            }
        }

        protected DBKey DbKey;
        /// <summary>
        /// Fetched from ReportSummary on first read only. BtReportSummary_Click refreshes it
        /// through the setter, which also raises change notification.
        /// </summary>
        public string ReportSummaryToolTip
        {
            get
            {
                if (reportSummaryToolTip == null)
                {
                    reportSummaryToolTip = ReportSummary.Instance.GetTabReportDate();
                }

                return reportSummaryToolTip;
            }
            set
            {
                reportSummaryToolTip = value;
                this.NotifyOfPropertyChange(() => ReportSummaryToolTip);
            }
        }

        /// <summary>
        /// Reads the current account on every access, so the value follows any account switch
        /// without caching.
        /// </summary>
        public long CurrentAccountId
        {
            get
            {
                return BAccount.CurrentAccount.AccountID;
            }
        }

        public string CurrentAccountUUID
        {
            get
            {
                return BAccount.CurrentAccount.Accountuuid;
            }
        }
        protected ILogService Log;
        protected IEventAggregator EventAggregator;
        protected IMaterialBusiness MaterialBusiness;
        public ErrorMessageViewModel ErrorMessageViewModel { get; set; }
        public IEditViewModel EditViewModel { get; set; }
        protected EditTabItem EditTabItem;
        protected MaterialType MaterialType;
        protected string MaterialName;
        protected EMAdvanceSearchType EMAdvanceSearchType;
        protected List<OrderColumn> OrderColumns;
        protected ShowValueProgress ShowValueProgress;
        protected ShowStateProgress ShowStateProgress;
        protected bool IsRestoreLoading;
        protected bool IsDeleteLoadData;

        /// <summary>
        /// Resolves the shared services and subscribes to CloseLabel, so closing a search label
        /// changes the filters and reloads the list.
        /// </summary>
        public BaseListViewModel()
        {
            Log = IoC.Get<ILogService>();
            EventAggregator = IoC.Get<IEventAggregator>();
            GridDataService = IoC.Get<IGridDataService>();

            TabSearchListViewModel = IoC.Get<TabSearchListViewModel>();
            TabSearchListViewModel = IoC.Get<TabSearchListViewModel>();
            TabSearchListViewModel.CloseLabel += TabSearchListViewModel_CloseLabel;
            ErrorMessageViewModel = IoC.Get<ErrorMessageViewModel>();
        }

        public abstract void DoAdd();

        public abstract void RefreshChannelUI();

        public abstract RENNOTIA.Bll.Filter.SearchCondition GetSearchCondition();

        public void BtnAddClick()
        {
            DoAdd();
        }

        /// <summary>
        /// Needs a selection and a confirmed dialog. The delete and the plan-tree updates run
        /// inside a modal progress dialog. DoDelete's result then chooses between a full reload
        /// (true) and refreshing only the loaded rows (false).
        /// </summary>
        public void BtnDeleteClick()
        {
            if (!HasSelected())
            {
                return;
            }
            if (!ShowConfirmDialog($"删除{MaterialName}", string.Format(AppErrors.MyMain_IsDeleteAPGKI_Content, MaterialName)))
            {
                return;
            }

            TraceFramework.TraceUtil.TracePerformanceStart("Delete" + MaterialType.ToString());

            List<string>[] effectPlans = null;
            bool needReloading = false;

            new ShowStateProgress(MaterialName + "删除中...", () =>
            {
                // effectPlans is filled by the business call. Index 0 lists plans to refresh in
                // the tree and index 1 lists plans to remove.
                needReloading = DoDelete(ref effectPlans);
                UpdatePlanTreeNodes(effectPlans);
                RemovePlanTreeNodes(effectPlans);
            }).ShowDialog();

            // The traced count is the selection size after the operation, read from the shared
            // dictionary.
            TraceFramework.TraceUtil.TracePerformanceOver("Delete" + MaterialType.ToString(), TraceFramework.TimeTypes.Milliseconds,
                SelectedUUIDDic.Count);

            Loading(needReloading);
        }

        /// <summary>
        /// The default soft-deletes the selected UUIDs in the current DB key. The returned flag
        /// tells BtnDeleteClick whether to run the full Loading().
        /// </summary>
        public virtual bool DoDelete(ref List<string>[] effectPlans)
        {
            return MaterialBusiness.DeleteVirtualByUUIDs(DbKey, SelectedUUIDs, ref effectPlans);
        }

        /// <summary>
        /// Same flow as BtnDeleteClick: selection check, confirmation, modal restore with plan-tree
        /// updates, then a full or selected-only reload chosen by DoRestore.
        /// </summary>
        public void BtnRestoreClick()
        {
            if (!HasSelected())
            {
                return;
            }
            if (!ShowConfirmDialog(AppErrors.System_Title_Ask, string.Format(AppErrors.MyMain_IsResotreAPGKI_Content, MaterialName)))
            {
                return;
            }

            TraceFramework.TraceUtil.TracePerformanceStart("Restore" + MaterialType.ToString());
            List<string>[] effectPlans = null;
            bool needReloading = false;
            new ShowStateProgress("还原" + MaterialName, () =>
            {
                needReloading = DoRestore(ref effectPlans);
                UpdatePlanTreeNodes(effectPlans);
                RemovePlanTreeNodes(effectPlans);
            }).ShowDialog();

            TraceFramework.TraceUtil.TracePerformanceOver("Restore" + MaterialType.ToString(), TraceFramework.TimeTypes.Milliseconds,
                SelectedUUIDDic.Count);

            Loading(needReloading);
        }

        /// <summary>
        /// The default restores the selected UUIDs. Its return value selects the reload kind the
        /// same way DoDelete's does.
        /// </summary>
        public virtual bool DoRestore(ref List<string>[] effectPlans)
        {
            return MaterialBusiness.RestoreByUUIDs(DbKey, SelectedUUIDs, ref effectPlans);
        }

        /// <summary>
        /// With nothing selected it shows a warning and stops. Otherwise it proposes a file name of
        /// user name, material name, ad-type label and today's date, and runs the subclass's
        /// DoExport in a progress dialog. A success message follows only when an attempt finished.
        /// </summary>
        public void BtnExportClick()
        {
            if (!HasSelected())
            {
                var dialog = new MyMessageDialog(AppErrors.System_Title_Pompt, "请选择想要导出的" + MaterialName,
                    DialogType.WARNING);
                dialog.ShowDialog();
                return;
            }
            SaveFileDialog saveFileDialog = new SaveFileDialog();
            var adType = BAccount.CurrentAdType == MelrorixAdTypes.邮件营销 ? "输入与搜索生态推广_" : "网页搜索推广_";
            saveFileDialog.FileName = BUser.CurrentUser.Name + "_" + MaterialName + "_" + adType + DateTime.Now.ToString("yyyy-MM-dd");
            // Runs before any extension is added, so every dot in the user or material name
            // becomes an underscore. For example, "a.b" becomes "a_b".
            saveFileDialog.FileName = saveFileDialog.FileName.Replace(".", "_");
            saveFileDialog.Filter = "Excel07 File|*.csv";
            saveFileDialog.AddExtension = true;
            saveFileDialog.Title = "Save file";

            if (saveFileDialog.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            bool exportSuccess = false;
            string expFilePath = saveFileDialog.FileName;
            new ShowValueProgress("导出中...", () =>
            {
                // Each failed DoExport, such as a target file held open elsewhere, asks Retry or
                // Cancel. Retry repeats the export to the same path until it succeeds.
                do
                {
                    try
                    {
                        DoExport(expFilePath);
                        expFilePath = string.Empty;
                        exportSuccess = true;
                    }
                    catch (Exception ex)
                    {
                        // Cancel leaves exportSuccess false, so no success dialog follows.
                        if (MessageBox.Show(ex.Message + "\r\n请关闭打开文件重试", "提示信息", MessageBoxButtons.RetryCancel) ==
                            DialogResult.Cancel)
                        {
                            expFilePath = string.Empty;
                            return;
                        }
                    }
                } while (!exportSuccess);
            }).ShowDialog();
            if (exportSuccess)
            {
                var msgDialog = new MyMessageDialog(AppErrors.System_Title_Pompt, AppErrors.MyExportAccount_ExportSuccess_Content, DialogType.SUCCESS);
                msgDialog.ShowDialog();
                exportSuccess = false;
            }
        }

        public abstract void DoExport(string expFilePath);

        /// <summary>
        /// Refuses to run while another program holds the clipboard. DoCopy fills the text inside a
        /// modal progress dialog, and the text is placed on the clipboard only after the dialog
        /// returns and only if it is not empty.
        /// </summary>
        public virtual void Copy()
        {
            if (MyApplication.IsClipboardUsing())
            {
                MyControlDelegate.MyMessageDialogShowDialog(this, AppErrors.System_Title_Warning, "剪切板正在被另一个程序使用，请稍后再试。", Melrorix.Windows.DialogType.WARNING, System.Windows.Forms.MessageBoxButtons.OK);
                return;
            }
            TraceFramework.TraceUtil.TracePerformanceStart("Copy" + MaterialType.ToString());
            StringBuilder clipboardText = new StringBuilder();
            ShowStateProgress = new ShowStateProgress("复制选中" + MaterialName, () =>
            {
                DoCopy(clipboardText);
                MIPaste.Visibility = Visibility.Visible;
            });
            // The paste item is hidden before the dialog opens. The work lambda makes it visible
            // again once DoCopy has finished.
            MIPaste.Visibility = Visibility.Collapsed;
            ShowStateProgress.ShowDialog();

            if (clipboardText != null && clipboardText.Length > 0)
            {
                System.Windows.Clipboard.SetText(clipboardText.ToString());
            }

            TraceFramework.TraceUtil.TracePerformanceOver("Copy" + MaterialType.ToString(), TraceFramework.TimeTypes.Milliseconds,
                SelectedUUIDDic.Count);
        }

        /// <summary>
        /// Empty by default: with no override, Copy puts nothing on the clipboard.
        /// </summary>
        public virtual void DoCopy(StringBuilder clipboardText)
        {
        }

        /// <summary>
        /// Same shape as Copy but without performance tracing. The paste item is set visible both
        /// inside the work lambda and again after the dialog closes.
        /// </summary>
        public virtual void Cut()
        {
            if (MyApplication.IsClipboardUsing())
            {
                MyControlDelegate.MyMessageDialogShowDialog(this, AppErrors.System_Title_Warning, "剪切板正在被另一个程序使用，请稍后再试。", Melrorix.Windows.DialogType.WARNING, System.Windows.Forms.MessageBoxButtons.OK);
                return;
            }
            StringBuilder clipboardText = new StringBuilder();
            new ShowStateProgress("剪切选中" + MaterialName, () =>
            {
                DoCut(clipboardText);
                MIPaste.Visibility = Visibility.Visible;
            }).ShowDialog();
            MIPaste.Visibility = Visibility.Visible;
            if (clipboardText != null && clipboardText.Length > 0)
            {
                System.Windows.Clipboard.SetText(clipboardText.ToString());
            }
        }

        public virtual void DoCut(StringBuilder clipboardText)
        {
        }

        /// <summary>
        /// Returns early when the editor data came from a Copy whose source DB key equals the
        /// current user's account id. It also returns early when the data's source ad type is 邮件营销
        /// and the current account's ad type is the one UpdateButtonState treats the same way.
        /// Otherwise it runs DoPaste and a full reload.
        /// </summary>
        public virtual void Paste()
        {
            //是否跨账户粘贴判断
            if (MyApplication.EditModel.OperateType == OperateType.Copy)
            {
                if (MyApplication.EditModel.FromDBKey.Key.Equals(BUser.CurrentUser.AccountID.ToString()))
                {
                    return;
                }
            }
            //邮件营销物料不支持LINK和API账户的粘贴
            if (!MyApplication.EditModel.IsEmpty && BAccount.CurrentAdType == MelrorixAdTypes.搜狗账户 &&
                  MyApplication.EditModel.FromDBKey.AdType == MelrorixAdTypes.邮件营销)
            {
                return;
            }
            DoPaste();
            Loading();
        }

        public virtual void DoPaste()
        {
        }

        /// <summary>
        /// The header text comes from the clicked presenter's DataContext. Only headers in
        /// ColumnTextNameDic sort. A column in any state other than Ascending (none or Descending)
        /// becomes Ascending, and an Ascending column becomes Descending.
        /// </summary>
        public void DGList_HeaderClick(object sender, RoutedEventArgs e)
        {
            String header = ((ContentPresenter)sender).DataContext.ToString();
            if (!ColumnTextNameDic.ContainsKey(header))
            {
                return;
            }

            bool isAsc = true;

            DataGridColumn column = DGList.Columns.FirstOrDefault(m => m.Header != null && header.Equals(m.Header));
            if (column.SortDirection != ListSortDirection.Ascending)
            {
                column.SortDirection = ListSortDirection.Ascending;
                isAsc = true;
            }
            else
            {
                column.SortDirection = ListSortDirection.Descending;
                isAsc = false;
            }

            // Clears the sort arrow on every other column so only the clicked one shows a
            // direction.
            foreach (DataGridColumn item in DGList.Columns)
            {
                if (item.Header != null)
                {
                    if (item.Header.ToString() != column.Header.ToString())
                    {
                        item.SortDirection = null;
                    }
                }
            }

            // The existing ordering is dropped. The subclass then adds the clicked field with the
            // chosen direction before the full reload.
            OrderColumns.Clear();
            string orderName = ColumnTextNameDic[header];
            SetOrderColumnsAfterHeaderClick(orderName, isAsc);
            Loading();
        }

        public abstract void SetOrderColumnsAfterHeaderClick(string name, bool isAsc);

        /// <summary>
        /// Applies the chosen template and refreshes the advanced-filter UI only when the form
        /// returns OK. The form is disposed in both cases.
        /// </summary>
        public void BtnAdvancedFilterClick()
        {
            FilterTemplateForm filterTemplateForm = new FilterTemplateForm();
            if (filterTemplateForm.ShowDialog() == DialogResult.OK)
            {
                MyApplication.SetFilterTemplate(filterTemplateForm.ApplyFilterTemplate);
                MyApplication.RefreshAdvancedFilterUi();
            }
            filterTemplateForm.Dispose();
        }

        /// <summary>
        /// The filter key is the clicked button's DataContext text. A null form from the subclass
        /// means that column offers no filter. SetFilter is attached so applying the pop-up reloads
        /// the list.
        /// </summary>
        public void DG_FilterClicked(object sender, RoutedEventArgs e)
        {
            System.Windows.Controls.Button btn = sender as System.Windows.Controls.Button;
            if (btn == null)
            {
                return;
            }

            string filterKey = btn.DataContext.ToString();
            FilterPopupForm form = GenerateFilterForm(filterKey);
            if (form != null)
            {
                form.SetFilterEvent += SetFilter;
                ShowFilterPopupWindow(form, btn.PointToScreen(new Point()));
            }
        }

        public abstract FilterPopupForm GenerateFilterForm(string header);

        /// <summary>
        /// Adds the pop-up's filter to the current set and reloads. Loading then rebuilds the
        /// search labels, which may drop filters past the label limit.
        /// </summary>
        public void SetFilter(FilterEventArgs fe)
        {
            SearchFilters.AddFilters(fe.ExcuteFilter);
            Loading();
        }

        private System.Windows.Forms.ToolStripDropDown _filterPopup;
        public void ShowFilterPopupWindow(FilterPopupForm filter, Point point)
        {
            if (filter == null)
            {
                return;
            }
            // The previous drop-down is released, as BaseEditorViewModel.GetPopup does; its form
            // is taken out first, so only the drop-down goes.
            if (_filterPopup != null)
            {
                _filterPopup.Items.Clear();
                _filterPopup.Dispose();
            }

            // Wraps the WinForms filter form in a tool-strip host with no padding or margin.
            // AutoSize is off so the host keeps the form's size.
            var host = new System.Windows.Forms.ToolStripControlHost(filter)
            {
                Padding = System.Windows.Forms.Padding.Empty,
                Margin = System.Windows.Forms.Padding.Empty,
                AutoSize = false
            };
            var popup = new System.Windows.Forms.ToolStripDropDown
            {
                Padding = System.Windows.Forms.Padding.Empty
            };

            popup.Items.Add(host);
            // Kept so the next call can clear and dispose this drop-down before showing a new one.
            _filterPopup = popup;
            if (!popup.Visible)
            {
                filter.Popup = popup;
                // The point is the button's top-left corner on screen. The pop-up is centred on it
                // horizontally and placed 20 pixels lower. For example, (300,100) with a 200-wide
                // form gives (200,120).
                popup.Show(new System.Drawing.Point((int)point.X - filter.Width / 2, (int)point.Y + 20));
            }
        }

        /// <summary>
        /// Shows the category daily report, then reloads the tooltip date through the setter so the
        /// binding updates.
        /// </summary>
        public void BtReportSummary_Click()
        {
            ReportSummary.Instance.ShowReport(ReportAuthority.分类日报);
            ReportSummaryToolTip = ReportSummary.Instance.GetTabReportDate();
        }

        /// <summary>
        /// Each shortcut is checked separately against the current modifier state. Ctrl+A is not
        /// marked handled, so the grid can still act on it. Delete goes through the same
        /// confirmation as the button.
        /// </summary>
        public void DGList_KeyDown(object sender, KeyEventArgs e)
        {
            //Ctrl + X
            if ((System.Windows.Input.Keyboard.Modifiers & ModifierKeys.Control) == ModifierKeys.Control &&
                e.Key == Key.X)
            {
                Cut();
                e.Handled = true;
            }

            //Ctrl + C
            if ((System.Windows.Input.Keyboard.Modifiers & ModifierKeys.Control) == ModifierKeys.Control &&
                e.Key == Key.C)
            {
                Copy();
                e.Handled = true;
            }

            //Ctrl + V
            if ((System.Windows.Input.Keyboard.Modifiers & ModifierKeys.Control) == ModifierKeys.Control &&
                e.Key == Key.V)
            {
                Paste();
                e.Handled = true;
            }

            //Ctrl + A
            if ((System.Windows.Input.Keyboard.Modifiers & ModifierKeys.Control) == ModifierKeys.Control &&
                e.Key == Key.A)
            {
                SelectAll();
            }

            //Delete
            if (e.Key == Key.Delete)
            {
                BtnDeleteClick();
                e.Handled = true;
            }
        }

        /// <summary>
        /// Walks up the visual tree from the element under the cursor to the first DataGridRow,
        /// then stops. A plan row expands that plan; any other material row passes an empty plan
        /// UUID. A click outside any row does nothing.
        /// </summary>
        public void DGList_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            System.Windows.Point point = e.GetPosition(DGList);

            DependencyObject dobj = DGList.InputHitTest(point) as DependencyObject;
            while (dobj != null)
            {
                if (dobj is DataGridRow)
                {
                    string planUUID = string.Empty;
                    // Assumes every row's DataContext is a BaseMaterialModel; any other type would
                    // make this cast throw.
                    BaseMaterialModel currMaterial = (BaseMaterialModel)((DataGridRow)dobj).DataContext;
                    if (currMaterial is PlanModel)
                    {
                        planUUID = currMaterial.UUID;
                    }
                    PlanTree.ExpandPlan(CurrentAccountUUID, planUUID, null);
                    break;
                }
                dobj = System.Windows.Media.VisualTreeHelper.GetParent(dobj);
            }
        }

        /// <summary>
        /// Context-menu handlers forward to the matching toolbar or clipboard commands.
        /// </summary>
        public void TSMIAddClick()
        {
            BtnAddClick();
        }

        public void TSMIDeleteClick()
        {
            BtnDeleteClick();
        }

        public void TSMIRestoreClick()
        {
            BtnRestoreClick();
        }

        public void TSMICutClick()
        {
            Cut();
        }

        public void TSMICopyClick()
        {
            Copy();
        }

        public void TSMIPasteClick()
        {
            Paste();
        }

        public void TSMISelectAllClick()
        {
            SelectAll();
        }

        public TabSearchListViewModel TabSearchListViewModel
        {
            get; set;
        }
        private string searchText;
        /// <summary>
        /// Each write is pushed to the search tab view model; no change notification is raised
        /// here.
        /// </summary>
        public string SearchText
        {
            get => searchText;
            set
            {
                searchText = value;
                TabSearchListViewModel.SearchText = searchText;
            }
        }
        /// <summary>
        /// Reads the application's exact-search flag. The setter is empty, so bindings cannot
        /// change it from here.
        /// </summary>
        public bool IsExactSearch
        {
            get
            {
                return MyApplication.C_SearchPromotion.IsExactSearch;
            }
            set
            {
            }
        }
        public string SearchCondition { get; set; }

        /// <summary>
        /// Closing all labels clears the column filters, resets the merge status to All, clears the
        /// filter template and clears the tab UI. Closing one label removes the filter for that
        /// header's field, or clears the template for the advanced-filter label added in
        /// SetSearchTabListFilters. Every path ends in a full reload.
        /// </summary>
        private void TabSearchListViewModel_CloseLabel(object sender, SearchListCloseEventArgs e)
        {
            if (e.IsAllClose)
            {
                SearchFilters.CurrentFilters.Clear();
                #region 清除搜索条件
                IoC.Get<IncrementStatusViewModel>().MergeStatus = IncrementMergeStatus.All;
                BAccount.ClearFilterTemplate();
                #endregion
                ClearUi();
            }
            else
            {
                if (ColumnTextNameDic.ContainsKey(e.LabelName.ToString()))
                {
                    SearchFilters.CurrentFilters.Remove(ColumnTextNameDic[e.LabelName.ToString()]);
                }
                else if (e.LabelName == "高级筛选")
                {
                    BAccount.ClearFilterTemplate();
                }
            }
            Loading();
        }

        public void ClearUi()
        {
            TabSearchListViewModel.ClearUi();
        }

        public void RefreshAdvancedFilter()
        {
            Loading();
        }

        /// <summary>
        /// The grid calls this when a selection finishes, and both load paths call it after
        /// loading. Buttons, error messages, the counter and the editor preview are refreshed from
        /// the current selection.
        /// </summary>
        public void RefreshUIAfterSelect()
        {
            UpdateButtonState();
            UpdateErrorMessage();
            SetDisplayDataCount();
            //刷新预览窗实例对象的UI
            EditViewModel.RefreshUI();
        }

        /// <summary>
        /// The selection's states are queried on a background task, and its results are written
        /// only if no newer call has started. For example, calls numbered 3 and 4 may overlap. If 3
        /// finishes after 4, it sees the counter at 4 and discards its results.
        /// </summary>
        public virtual void UpdateButtonState()
        {
            int version = System.Threading.Interlocked.Increment(ref _buttonStateVersion);
            Task.Factory.StartNew(() =>
            {
                // Paste is offered whenever the editor holds data, except when the current account
                // has that one ad type and the data came from 邮件营销; this matches the check in
                // Paste.
                bool editorHasObject = false;
                if (!MyApplication.EditModel.IsEmpty)
                {
                    if (BAccount.CurrentAdType == MelrorixAdTypes.搜狗账户)
                    {
                        editorHasObject = MyApplication.EditModel.FromDBKey.AdType != MelrorixAdTypes.邮件营销;
                    }
                    else
                    {
                        editorHasObject = true;
                    }
                }
                else
                {
                    editorHasObject = false;
                }
                bool btnDelIsEnable = false;
                bool btnIsSelectedAll = false;
                bool btnCopyIsEnable = false;
                bool btnCutIsEnable = false;
                bool btnRestoreIsEnable = false;//还原
                bool btnExportIsEnable = false;//导出
                bool btnIsPasteEnable = editorHasObject;
                // Select-all is hidden only when a selection exists and covers at least the total
                // count. For example, 200 selected of 200 hides it, while an empty selection keeps
                // it visible.
                if (SelectedUUIDs.Count > 0)
                {
                    btnIsSelectedAll = SelectedUUIDDic.Count >= TotalDataCount;
                }
                //判断当前选中的物料的状态是不是可用
                var localStaetSet = GetDistinctLocalStateSet();
                // Flags only ever turn on, so the result is the union over all states present. For
                // example, a mix of 上线 and 删除 enables cut, copy, delete, export and restore.
                foreach (OnlineType item in localStaetSet.Keys)
                {
                    switch (item)
                    {
                        case OnlineType.None:
                            break;

                        case OnlineType.上线:
                            btnCutIsEnable = true;
                            btnCopyIsEnable = true;
                            btnDelIsEnable = true;
                            btnExportIsEnable = true;
                            break;

                        case OnlineType.有效暂停:
                        case OnlineType.预算不足暂停:
                            btnCutIsEnable = true;
                            btnCopyIsEnable = true;
                            btnRestoreIsEnable = true;
                            btnDelIsEnable = true;
                            btnExportIsEnable = true;
                            break;

                        case OnlineType.删除:
                        case OnlineType.搜狗账户物料删除:
                        case OnlineType.API推送:
                            btnCutIsEnable = true;
                            btnRestoreIsEnable = true;
                            btnCopyIsEnable = true;
                            break;

                        case OnlineType.待上线:
                            break;

                        case OnlineType.非常规:
                            break;
                    }
                }

                lock (_buttonStateLock)
                {
                // A newer call has taken a higher version, so these results are stale and dropped.
                // The check and the writes share the lock, so they cannot interleave with another
                // task's writes.
                if (version != System.Threading.Volatile.Read(ref _buttonStateVersion))
                {
                    return;
                }
                // Only BtmDelete and BtmRestore change enabled state here. The rest are
                // context-menu items shown or collapsed, and MIAdd is always shown.
                BtmDelete.IsEnabled = btnDelIsEnable;
                BtmRestore.IsEnabled = btnRestoreIsEnable;
                MIAdd.Visibility = Visibility.Visible;
                MISelectAll.Visibility = btnIsSelectedAll ? Visibility.Collapsed : Visibility.Visible;
                MICopy.Visibility = !btnCopyIsEnable ? Visibility.Collapsed : Visibility.Visible;
                MICut.Visibility = !btnCutIsEnable ? Visibility.Collapsed : Visibility.Visible;
                MIPaste.Visibility = !btnIsPasteEnable ? Visibility.Collapsed : Visibility.Visible;
                MIDelete.Visibility = !btnDelIsEnable ? Visibility.Collapsed : Visibility.Visible;
                MIRestore.Visibility = !btnRestoreIsEnable ? Visibility.Collapsed : Visibility.Visible;
                MIExport.Visibility = !btnExportIsEnable ? Visibility.Collapsed : Visibility.Visible;
                }
            });
        }

        /// <summary>
        /// 获取不同的物料状态
        /// </summary>
        private Dictionary<OnlineType, int> GetDistinctLocalStateSet()
        {
            Dictionary<OnlineType, int> presentStates = new Dictionary<OnlineType, int>();
            if (MaterialBusiness.IsHaveTag(DbKey, OnlineType.上线, SelectedUUIDs))
            {
                presentStates.Add(OnlineType.上线, 1);
            }
            if (MaterialBusiness.IsHaveTag(DbKey, OnlineType.有效暂停, SelectedUUIDs))
            {
                presentStates.Add(OnlineType.有效暂停, 1);
            }
            if (MaterialBusiness.IsHaveTag(DbKey, OnlineType.预算不足暂停, SelectedUUIDs))
            {
                presentStates.Add(OnlineType.预算不足暂停, 1);
            }
            if (MaterialBusiness.IsHaveTag(DbKey, OnlineType.删除, SelectedUUIDs))
            {
                presentStates.Add(OnlineType.删除, 1);
            }
            return presentStates;
        }

        /// <summary>
        /// Rebuilds the error panel from the selection's extra local states, skipping
        /// ErrorCode.None entries.
        /// </summary>
        public void UpdateErrorMessage()
        {
            ErrorMessageViewModel.ListMessageClear();
            var temper = MaterialBusiness.IsHaveOtherLocalState(DbKey, this.SelectedUUIDs);
            foreach (ErrorCode item in temper)
            {
                if (item != ErrorCode.None)
                {
                    ErrorMessageViewModel.ErrorMessageAdd(item);
                }
            }
        }

        /// <summary>
        /// Marks this list's edit tab using a query that passes ErrorCode.None in place of the
        /// selection, so the result does not depend on what is selected.
        /// </summary>
        public void UpdateTabErrorInfo()
        {
            IoC.Get<IEditTabBar>()
               .UpdateTabError(EditTabItem,
               MaterialBusiness.IsHaveOtherLocalState(DbKey, ErrorCode.None));
        }

        /// <summary>
        /// true runs the full Loading(). false keeps the current query and count and only
        /// re-fetches the rows the grid shows.
        /// </summary>
        public void Loading(bool loadAll)
        {
            if (loadAll)
            {
                Loading();
                return;
            }
            LoadingSelected();
        }

        /// <summary>
        /// Does nothing without a signed-in user. DbKey is resolved first because every later step
        /// queries with it. The grid is wired before the reload pushes the new count to it. Labels
        /// and filters are settled before the subclass's search condition is read.
        /// </summary>
        public virtual void Loading()
        {
            if (BUser.CurrentUser == null)
            {
                return;
            }
            DbKey = BAccount.GetDBKey();
            InitDataGridIfNeeded();
            SetSearchTabListFilters();
            SetSearchConditionAndOrder();
            ReloadGridData();
            RefreshChannelUI();
            RefreshUIAfterSelect();
            UpdateTabErrorInfo();
        }

        /// <summary>
        /// Emptying the cache makes the grid's refresh go through LoadGridData and build new
        /// models, while the total count stays as it was.
        /// </summary>
        public void LoadingSelected()
        {
            _entityDic.Clear();
            DGList.RefreshDataGridItemsAndData();
            RefreshUIAfterSelect();
            UpdateTabErrorInfo();
        }

        /// <summary>
        /// With no column filters and no advanced template for this search type, all labels are
        /// cleared. Otherwise the template label counts first, and labels stop at six. For example,
        /// a template plus seven filters keeps five filters; the other two are removed, each with
        /// its own tip dialog.
        /// </summary>
        private void SetSearchTabListFilters()
        {
            var filters = SearchFilters.CurrentFilters;
            if (filters.Count <= 0 && !BAccount.HasSpecialSearchTypeFilterTemplate(EMAdvanceSearchType))
            {
                TabSearchListViewModel.ClearFilters();
                return;
            }

            List<string> removeKeys = new List<string>();
            Dictionary<string, string> searchLabelList = new Dictionary<string, string>();
            int count = 0;

            if (BAccount.HasSpecialSearchTypeFilterTemplate(EMAdvanceSearchType))
            {
                count = 1;
                searchLabelList.Add("高级筛选", BAccount.FilterTemplate.Name);
            }

            foreach (var item in filters)
            {
                string headerName = ColumnNameTextDic.ContainsKey(item.Key) ? ColumnNameTextDic[item.Key] : item.Key;
                string filterText = item.Value.FilterShowText;
                if (count >= 6)
                {
                    //移除过滤条件
                    removeKeys.Add(item.Key);
                    //弹出信息框
                    FilterMoreTip filterMore = new FilterMoreTip();
                    filterMore.ShowDialog();
                    continue;
                }
                // Two filters with the same header text produce one label, but both still count
                // toward the limit.
                if (!searchLabelList.ContainsKey(headerName))
                {
                    searchLabelList.Add(headerName, filterText);
                }
                count++;
            }
            //删除列表中未搜索的数据
            foreach (var item in removeKeys)
            {
                if (SearchFilters.CurrentFilters.ContainsKey(item))
                    SearchFilters.CurrentFilters.Remove(item);
            }
            TabSearchListViewModel.UpdateFilters(searchLabelList);
        }

        /// <summary>
        /// Copies the application's search condition, text and merge state onto the search tab. It
        /// installs a single rowid ordering only when no order exists yet; header clicks replace it
        /// later.
        /// </summary>
        private void SetSearchConditionAndOrder()
        {
            TabSearchListViewModel.SearchCondition = _noSearchConditionList.Contains(MyApplication.C_SearchPromotion.SearchCondition) ? "全部物料" : MyApplication.C_SearchPromotion.SearchCondition;
            TabSearchListViewModel.SearchText = MyApplication.C_SearchPromotion.SearchText;
            TabSearchListViewModel.SearchMergeState = MyApplication.C_SearchPromotion.GetMergeState();
            if (OrderColumns == null)
            {
                OrderColumns = new List<OrderColumn>();
                OrderColumns.Add(new OrderColumn("rowid", false));
            }
        }

        /// <summary>
        /// A non-null SelectIndexDic means the grid is already wired, so callbacks and InitControl
        /// run once per grid. If the grid is not found yet, the next Loading tries again.
        /// </summary>
        private void InitDataGridIfNeeded()
        {
            if (DGList == null)
            {
                return;
            }
            if (DGList.SelectIndexDic != null)
            {
                return;
            }
            DGList.SelectIndexDic = SelectedUUIDDic;
            DGList.GetGridUUIDsFunc = GetGridUUIDs;
            DGList.LoadGridDataFunc = LoadGridData;
            DGList.CopyGridItemDataAction = CopyGridItemData;
            DGList.GridSelectedCountChangedAction = GridSelectedCountChanged;
            DGList.GridSelecteFinishedAction = RefreshUIAfterSelect;
            DGList.InitControl();
        }

        /// <summary>
        /// The end index is inclusive, as LoadGridData's call shows: begin 0 with count 200 asks
        /// for 0 through 199.
        /// </summary>
        private List<long> GetGridUUIDs(int begin, int end)
        {
            return GridDataService.GetGridUUIDs(MaterialType, begin, end);
        }

        /// <summary>
        /// The count is loaded even when the grid is missing, so TotalDataCount stays correct for
        /// the counter. The cache is cleared so rows from the previous query are not reused.
        /// </summary>
        private void ReloadGridData()
        {
            var incrementMergeStatus =
                IoC.Get<IncrementStatusViewModel>().MergeStatus;
            GridDataService.SetSearchCondition(MaterialType, GetSearchCondition());
            GridDataService.ResetBindingData();
            TotalDataCount = GridDataService.LoadGridCount(MaterialType, incrementMergeStatus);
            _entityDic.Clear();
            if (DGList == null)
            {
                return;
            }
            DGList.UpdateBindingData(TotalDataCount);
        }

        /// <summary>
        /// 获取数据列表中的数据
        /// </summary>
        private ObservableCollection<object> LoadGridData(int begin, int count)
        {
            ObservableCollection<object> data = new ObservableCollection<object>();
            //先判断是否需要加载数据
            var obs = GridDataService.GetGridUUIDs(MaterialType, begin, begin + count - 1);
            bool useTemper = true;
            foreach (var item in obs)
            {
                if (_entityDic.ContainsKey(item))
                {
                    data.Add(_entityDic[item]);
                }
                else
                {
                    useTemper = false;
                    break;
                }
            }
            if (useTemper)
            {
                return data;
            }

            IEnumerable<IMaterialEntity> modelList = GridDataService.LoadGridData(MaterialType, begin, count);
            var currModelList = ModelTransFactory.GetModelTrans(MaterialType).TransEntitiesToModels(modelList);

            data = new ObservableCollection<object>();
            foreach (var model in currModelList)
            {
                data.Add(model);
                // Model UUIDs must parse as long integers. A UUID that is already cached keeps its
                // earlier cached object, although the page returns the new one.
                if (!_entityDic.Keys.Contains(long.Parse(model.UUID)))
                {
                    _entityDic.Add(long.Parse(model.UUID), model);
                }
            }
            return data;
        }

        /// <summary>
        /// The grid calls this to copy one row model onto another. Both objects must be
        /// BaseMaterialModel, and the copy is done by this material type's translator.
        /// </summary>
        private void CopyGridItemData(object from, object to)
        {
            ModelTransFactory.GetModelTrans(MaterialType).CopyModel((BaseMaterialModel)from, (BaseMaterialModel)to);
        }

        private void GridSelectedCountChanged()
        {
            SetDisplayDataCount();
        }

        /// <summary>
        /// Only index 0 is read here: the plans whose tree nodes are refreshed. A null or empty
        /// array, or an empty list, is skipped.
        /// </summary>
        private void UpdatePlanTreeNodes(List<string>[] effectPlans)
        {
            if (effectPlans != null && effectPlans.Length > 0)
            {
                if (effectPlans[0].Any())
                {
                    PlanTree.NodesPlanUpdate(DbKey, CurrentAccountUUID, effectPlans[0]);
                }
            }
        }

        /// <summary>
        /// Index 1 lists the plans whose tree nodes are removed; arrays shorter than two are
        /// skipped.
        /// </summary>
        private void RemovePlanTreeNodes(List<string>[] effectPlans)
        {
            if (effectPlans != null && effectPlans.Length > 1)
            {
                if (effectPlans[1].Any())
                {
                    PlanTree.NodesPlanRemove(CurrentAccountUUID, effectPlans[1]);
                }
            }
        }

        private bool HasSelected()
        {
            return SelectedUUIDDic.Count > 0;
        }

        private void SelectAll()
        {
            DGList.SelecteGridAll();
        }

        /// <summary>
        /// Shows selected over total. For example, 3 selected of 250 rows gives "3/250".
        /// </summary>
        private void SetDisplayDataCount()
        {
            ListCount = $"{SelectedUUIDs.Count()}/{TotalDataCount}";
        }
    }
}
