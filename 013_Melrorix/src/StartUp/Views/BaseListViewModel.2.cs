/*
 * Abstract list view model for a material tab. It connects toolbar buttons, context-menu items and
 * DataGrid events to abstract hooks that a derived class implements for one material type. Loading
 * builds the query from the shared search state, the column filters and the sort order, then
 * clears the virtualized ModelList. It then refreshes button state, tab error info and the count
 * text, and selects the first row once the grid exists. Selection changes keep SelectedModels and
 * SelectedUUIDs in step and drive the editor through EditViewModel. Column filters live in
 * SearchFilters and are shown as closable labels in TabSearchListViewModel.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;
using Melrorix.Framework;
using Melrorix.Framework.Database;
using Melrorix.Language;
using Melrorix.MyControl;
using Melrorix.StartUp.Core.DataVirtualization;
using Melrorix.StartUp.Core.Interfaces;
using Melrorix.StartUp.Core.Models;
using Melrorix.StartUp.Interfaces;
using Melrorix.StartUp.Models;
using Melrorix.StartUp.Views.Editor;
using Melrorix.StartUp.Views.TabSearch;
using Melrorix.Windows;
using Caliburn.Micro;
using RENNOTIA.Bll;
using RENNOTIA.Bll.Filter;
using RENNOTIA.Bll.Interfaces;
using RENNOTIA.BizConstants;
using RENNOTIA.Common;
using RENNOTIA.Model;
using RENNOTIA.Model.MelrorixEnum;
using Melrorix.StartUp.Core.Models.Base;
using System.Windows.Controls;
using Melrorix.Windows.MyControl.Filter;
using Button = Melrorix.StartUp.Models.Button;
using MenuItem = Melrorix.StartUp.Models.MenuItem;

namespace Melrorix.StartUp.Views
{
	/// <summary>
	/// 物料列表面板
	/// </summary>
	public abstract class BaseListViewModel<T> : BaseViewModel, IListViewModel where T : BaseMaterialModel
	{
		#region 定义
		/// <summary>
		/// 客户端列表控件
		/// </summary>
		private DataGrid dataGrid;
		/// <summary>
		/// 界面显示数据集总数返回的文本
		/// </summary>
		private string listCount;
		/// <summary>
		/// 列表切换选中的索引
		/// </summary>
		private int listSelectedIndex = -1;
		/// <summary>
		/// 报表tip
		/// </summary>
		private string reportSummaryToolTip;
		/// <summary>
		/// 树
		/// </summary>
		private IPlanTree planTree;
		/// <summary>
		/// 数据库
		/// </summary>
		protected DBKey DbKey;
		protected ILogService Log;
		protected IEventAggregator EventAggregator;
		/// <summary>
		/// 物料业务层
		/// </summary>
		protected IMaterialBusiness MaterialBusiness;
		/// <summary>
		/// 搜索条件
		/// </summary>
		protected IProviderSearchCondition ProviderSearchCondition;
		/// <summary>
		/// Tab handed to the tab bar by UpdateTabErrorInfo, so the error mark lands on this list's
		/// own tab.
		/// </summary>
		protected EditTabItem EditTabItem;
		/// <summary>
		/// 物料类型
		/// </summary>
		protected MaterialType MaterialType;
		/// <summary>
		/// 物料名称
		/// </summary>
		protected string MaterialName;
		/// <summary>
		/// Passed to BAccount to ask whether the current advanced filter template applies to this
		/// list; if it does, it takes a label slot.
		/// </summary>
		protected EMAdvanceSearchType EMAdvanceSearchType;

		/// <summary>
		/// Stays null until Loading or a restore first runs; both then seed it with a single
		/// "rowid" entry with a false flag. A header click clears it and lets the subclass refill
		/// it.
		/// </summary>
		protected List<OrderColumn> OrderColumns;

		/// <summary>
		/// Search conditions that Loading does not show as a label; for any of these the label
		/// reads "全部物料" instead.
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
		/// Progress dialog that runs the export loop; ShowStateProgress below runs delete and
		/// restore.
		/// </summary>
		protected ShowValueProgress ShowValueProgress;
		protected ShowStateProgress ShowStateProgress;
		/// <summary>
		/// Read after a restore (IsRestoreLoading) or a delete (IsDeleteLoadData): true reloads the
		/// whole list through Loading, false refreshes only the selected rows through
		/// LoadingSelected.
		/// </summary>
		protected bool IsRestoreLoading;
		protected bool IsDeleteLoadData;
		protected int PAGE_SIZE = 200;
		/// <summary>
		/// Replaced on every grid selection change, after the editing tag has been cleared on the
		/// previous items.
		/// </summary>
		protected List<T> SelectedModels = new List<T>();
		/// <summary>
		/// Column name to header text and header text to column name; both start empty here.
		/// Headers and labels missing from the text-to-name map are not sortable and not removable
		/// by label.
		/// </summary>
		protected Dictionary<string, string> ColumnNameTextDic = new Dictionary<string, string>();
		protected Dictionary<string, string> ColumnTextNameDic = new Dictionary<string, string>();
		/// <summary>
		/// UUIDs of SelectedModels; delete and restore return early when this is empty, and
		/// refreshEditButtons derives its states from it.
		/// </summary>
		public List<string> SelectedUUIDs { get; set; } = new List<string>();
		public Button BtmAdd { get; set; } = new Button();
		public Button BtmDelete { get; set; } = new Button();
		public Button BtmRestore { get; set; } = new Button();
		public Button BtmReplace { get; set; } = new Button();
		public Button BtmPreSuf { get; set; } = new Button();
		public Button BtmAdvancedFilter { get; set; } = new Button();
		public Button BtmExport { get; set; } = new Button();
		/// <summary>
		/// Menu items start visible; refreshEditButtons only changes their Visibility, while for
		/// buttons it sets IsEnabled on BtmDelete and BtmRestore.
		/// </summary>
		public MenuItem MIAdd { get; set; } = new MenuItem(true, Visibility.Visible);
		public MenuItem MIDelete { get; set; } = new MenuItem(true, Visibility.Visible);
		public MenuItem MIRestore { get; set; } = new MenuItem(true, Visibility.Visible);
		public MenuItem MICut { get; set; } = new MenuItem(true, Visibility.Visible);
		public MenuItem MICopy { get; set; } = new MenuItem(true, Visibility.Visible);
		public MenuItem MIPaste { get; set; } = new MenuItem(true, Visibility.Visible);
		public MenuItem MISelectAll { get; set; } = new MenuItem(true, Visibility.Visible);
		public MenuItem MIExport { get; set; } = new MenuItem(true, Visibility.Visible);
		/// <summary>
		/// Looks up the view element named "DGList" on first read and caches it. It stays null
		/// until the view is ready, which is why SetDGListSelectIndex polls it.
		/// </summary>
		public DataGrid DGList
		{
			get
			{
				if (dataGrid == null)
				{
					dataGrid = FindElement<DataGrid>("DGList");
				}
				return dataGrid;
			}
			set
			{
				dataGrid = value;
			}
		}
		/// <summary>
		/// 虚拟化表
		/// </summary>
		public VirtualizingCollection<T> ModelList { get; set; }
		/// <summary>
		/// 编辑标志
		/// </summary>
		private bool editIsEnabled;

		/// <summary>
		/// Set by Loading from the ModelList count right after the list is cleared.
		/// </summary>
		public bool EditIsEnabled
		{
			get { return editIsEnabled; }
			set
			{
				editIsEnabled = value;
				NotifyOfPropertyChange(() => EditIsEnabled);
			}
		}
		/// <summary>
		/// Resolved from IoC when the object is created; a double-click on a row expands the plan
		/// tree to that material.
		/// </summary>
		public IPlanTree PlanTree { get; set; } = IoC.Get<IPlanTree>();
		/// <summary>
		/// 搜索筛选条件
		/// </summary>
		public SearchFilters SearchFilters { get; set; } = new SearchFilters();
		/// <summary>
		/// Text of the form "selected/total", e.g. "3/200" with three rows selected in a 200-row
		/// list.
		/// </summary>
		public string ListCount
		{
			get { return listCount; }
			set
			{
				listCount = value;
				NotifyOfPropertyChange(() => ListCount);
			}
		}

		/// <summary>
		/// -1 means no row; SetDGListSelectIndex sets it to -1 first, then to the target index.
		/// </summary>
		public int ListSelectedIndex
		{
			get { return listSelectedIndex; }
			set
			{
				listSelectedIndex = value;
				NotifyOfPropertyChange(() => ListSelectedIndex);
			}
		}
		private bool isLoading;

		/// <summary>
		/// Guard against re-entrant Loading. It is cleared either when the list is empty or, once
		/// rows exist, only after the first row has been scrolled into view on the UI thread.
		/// </summary>
		public bool IsLoading
		{
			get { return isLoading; }
			set
			{
				isLoading = value;
				NotifyOfPropertyChange(() => IsLoading);
			}
		}
		/// <summary>
		/// 报表提示
		/// </summary>
		public string ReportSummaryToolTip
		{
			get
			{
				// Filled lazily from ReportSummary on first read; BtReportSummary_Click re-reads
				// it after the report is shown.
				if (reportSummaryToolTip == null)
					reportSummaryToolTip = ReportSummary.Instance.GetTabReportDate();
				return reportSummaryToolTip;
			}
			set
			{
				reportSummaryToolTip = value;
				NotifyOfPropertyChange(() => ReportSummaryToolTip);
			}
		}
		/// <summary>
		/// Both values read the current account on every access, so they follow account switches
		/// without caching.
		/// </summary>
		public long CurrentAccountId => BAccount.CurrentAccount.AccountID;

		public string CurrentAccountUUID => BAccount.CurrentAccount.Accountuuid;
		public ErrorMessageViewModel ErrorMessageViewModel { get; set; }
		public IEditViewModel EditViewModel { get; set; }
		#endregion 定义
		/// <summary>
		/// 构造
		/// </summary>
		public BaseListViewModel()
		{
			// Subscribing to CloseLabel means closing any search label on the tab removes the
			// matching filter and reloads this list.
			Log = IoC.Get<ILogService>();
			EventAggregator = IoC.Get<IEventAggregator>();
			TabSearchListViewModel = IoC.Get<TabSearchListViewModel>();
			TabSearchListViewModel = IoC.Get<TabSearchListViewModel>();
			TabSearchListViewModel.CloseLabel += TabSearchListViewModel_CloseLabel;
			ErrorMessageViewModel = IoC.Get<ErrorMessageViewModel>();
		}

		#region Method

		/// <summary>
		/// 点击报表flash事件
		/// </summary>
		public void BtReportSummary_Click()
		{
			// The report is shown first and the tooltip date re-read afterwards, so the tooltip
			// reflects what the report just set.
			ReportSummary.Instance.ShowReport(ReportAuthority.Write);
			ReportSummaryToolTip = ReportSummary.Instance.GetTabReportDate();
		}

		/// <summary>
		/// 高级筛选
		/// </summary>
		public void BtnAdvancedFilterClick()
		{
			FilterTemplateForm frm = new FilterTemplateForm();
			// The template is applied and the UI refreshed only when the dialog returns OK;
			// cancelling leaves the current filters untouched.
			if (frm.ShowDialog() == System.Windows.Forms.DialogResult.OK)
			{
				MyApplication.SetFilterTemplate(frm.ApplyFilterTemplate);
				MyApplication.RefreshAdvancedFilterUi();
			}
		}
		/// <summary>
		/// 新建
		/// </summary>
		public void BtnAddClick()
		{
			DoAdd();
		}

		/// <summary>
		/// 删除
		/// </summary>
		public void BtnDeleteClick()
		{
			// No-op when nothing is selected or the user declines the confirmation.
			if (SelectedUUIDs == null || SelectedUUIDs.Count == 0)
				return;
			if (!ShowConfirmDialog("删除" + MaterialName,
				string.Format(AppErrors.MyMain_IsDeleteAPGKI_Content, MaterialName)))
				return;
			// DoDelete runs inside a modal progress dialog, so the tab error update and reload
			// below happen only after it finishes.
			ShowStateProgress = new ShowStateProgress(MaterialName + "删除中...", () =>
			{
				DoDelete();
			});
			ShowStateProgress.ShowDialog();
			UpdateTabErrorInfo();
			if (IsDeleteLoadData)
			{
				Loading();
			}
			else
			{
				LoadingSelected();
			}
		}
		/// <summary>
		/// 还原
		/// </summary>
		public void BtnRestoreClick()
		{
			if (SelectedUUIDs == null || SelectedUUIDs.Count == 0) return;
			if (!ShowConfirmDialog(AppErrors.System_Title_Ask,
				string.Format(AppErrors.MyMain_IsResotreAPGKI_Content, MaterialName)))
				return;
			// Ensures DoRestore sees a sort order even when Loading has never run yet.
			if (OrderColumns == null)
			{
				OrderColumns = new List<OrderColumn>();
				//保证物料正常恢复的排序
				OrderColumns.Add(new OrderColumn("rowid", false));
			}
			ShowStateProgress = new ShowStateProgress("还原" + MaterialName, () =>
			{
				DoRestore();
			});
			ShowStateProgress.ShowDialog();
			// A partial refresh also recomputes button state, because restored rows may change
			// which actions apply; a full Loading does this itself.
			if (IsRestoreLoading)
			{
				Loading();
			}
			else
			{
				LoadingSelected();
				UpdateButtonState();
			}
			UpdateTabErrorInfo();
			EditViewModel.RefreshUI();
		}
		/// <summary>
		/// 导出
		/// </summary>
		public void BtnExportClick()
		{
			// Export works only on the selected rows, so an empty selection shows a prompt and
			// stops.
			if (SelectedModels == null || !SelectedModels.Any())
			{
				MyMessageDialog msg = new MyMessageDialog
					(AppErrors.System_Title_Pompt,
					"请选择想要导出的" + MaterialName,
					DialogType.MESSAGE,
					System.Windows.Forms.MessageBoxButtons.OK);
				msg.ShowDialog();
				return;
			}
			System.Windows.Forms.SaveFileDialog saveFileDialog = new System.Windows.Forms.SaveFileDialog();
			// Builds the default name from user name, material name, ad-type text and today's date
			// in yyyy-MM-dd, then replaces every "." with "_".
			var adType = BAccount.CurrentAdType == MelrorixAdTypes.Mobile ? "输入与搜索生态推广_" : "网页搜索推广_";
			saveFileDialog.FileName = BUser.CurrentUser.Name + "_" + MaterialName + "_" + adType + DateTime.Now.ToString("yyyy-MM-dd");
			saveFileDialog.FileName = saveFileDialog.FileName.Replace(".", "_");
			saveFileDialog.Filter = "Excel07 File|*.csv";
			saveFileDialog.AddExtension = true;
			saveFileDialog.Title = "Save file";
			string expFilePath = string.Empty;
			//标志是否导出成功
			bool exportSuccess = false;
			if (saveFileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
			{
				expFilePath = saveFileDialog.FileName;
				ShowValueProgress = new ShowValueProgress("导出中...", () =>
				{
					// Retries DoExport until it succeeds. On an exception the user picks Retry to
					// loop again or Cancel to break with exportSuccess still false. The message
					// asks the user to close the open file first.
					do
					{
						try
						{
							DoExport(expFilePath);
							expFilePath = string.Empty;
							exportSuccess = true;
						}
						catch (Exception exp)
						{
							if (System.Windows.Forms.MessageBox.Show(exp.Message + "\r\n请关闭打开文件重试",
								"提示信息", System.Windows.Forms.MessageBoxButtons.RetryCancel) == System.Windows.Forms.DialogResult.Cancel)
							{
								expFilePath = string.Empty;
								break;
							}
						}
					} while (!exportSuccess);
				}, false);
				ShowValueProgress.ShowDialog();
			}
			// The success message appears only after a completed export, not after a cancelled
			// dialog or a cancelled retry.
			if (exportSuccess)
			{
				MyMessageDialog msg = new MyMessageDialog
					   (AppErrors.System_Title_Pompt,
					   AppErrors.MyExportAccount_ExportSuccess_Content,
					   DialogType.SUCCESS,
					   System.Windows.Forms.MessageBoxButtons.OK);
				msg.ShowDialog();
				exportSuccess = false;
			}
		}

		/// <summary>
		/// 单击表头,设置排序
		/// </summary>
		public void DGList_HeaderClick(object sender, RoutedEventArgs e)
		{
			// The header text comes from the presenter's DataContext; only headers found in
			// ColumnTextNameDic are sortable.
			var header = ((ContentPresenter)sender).DataContext.ToString();
			if (ColumnTextNameDic.ContainsKey(header))
			{
				bool isAsc = true;
				var column = DGList.Columns.FirstOrDefault(m => m.Header != null && header.Equals(m.Header));
				var sortDirection = column.SortDirection;
				// Toggle rule: no direction or Descending becomes Ascending, and Ascending becomes
				// Descending. Clicking a fresh column therefore always sorts ascending first.
				if (sortDirection == null || sortDirection.Value == System.ComponentModel.ListSortDirection.Descending)
				{
					column.SortDirection = System.ComponentModel.ListSortDirection.Ascending;
					isAsc = true;
				}
				else
				{
					column.SortDirection = System.ComponentModel.ListSortDirection.Descending;
					isAsc = false;
				}
				// Clears the arrows on every other column so only one column shows a sort
				// direction.
				foreach (var col in DGList.Columns)
				{
					if (col.Header != null && col.Header.ToString() != column.Header.ToString())
						col.SortDirection = null;
				}
				// The old order is dropped so the subclass sets a single order for the clicked
				// column; a full reload then applies it.
				OrderColumns.Clear();
				string name = ColumnTextNameDic[header];
				SetOrderColumnsAfterHeaderClick(name, isAsc);
				Loading();
			}
		}
		/// <summary>
		/// 筛选列表
		/// </summary>
		public void DG_FilterClicked(object sender, RoutedEventArgs e)
		{
			System.Windows.Controls.Button btn = sender as System.Windows.Controls.Button;
			if (btn == null) return;
			string header = btn.DataContext.ToString();
			// The subclass builds a popup for this header, or returns null when the column has no
			// filter. SetFilter is subscribed so that applying it reloads the list.
			FilterPopupForm filter = GenerateFilterForm(header);
			if (filter != null)
			{
				filter.SetFilterEvent += SetFilter;
				ShowFilterPopupWindow(filter, btn.PointToScreen(new Point(0, 0)));
			}
		}
		/// <summary>
		/// 列表选中项改变
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		public void DGList_SelectionChanged(object sender, SelectionChangedEventArgs e)
		{
			// Ignores events whose first added item is not a material, so only real row selections
			// update the state below.
			if (e.AddedItems.Count > 0 && !(e.AddedItems[0] is BaseMaterialModel))
				return;
			foreach (var item in SelectedModels)
			{
				item.ClearEditingTag();
			}
			var materials = DGList.SelectedItems;
			SelectedModels = materials.Cast<T>().ToList();
			SelectedUUIDs = SelectedModels.Select(m => m.UUID).ToList();
			// The first selected row gets the editing mark. The editor is refreshed here for a
			// single row; for multi-row selections it is refreshed here only when all rows are
			// selected.
			if (SelectedModels.Count >= 1)
			{
				SelectedModels.First().IsEditing = Visibility.Visible;
				if (SelectedModels.Count == 1)
					EditViewModel.RefreshUI(SelectedModels);
			}
			// An empty selection switches the editor to its empty state.
			if (materials.Count == 0)
				EditViewModel.ShowNullInfo();
			else if (SelectedModels.Count == DGList.Items.Count)
				EditViewModel.RefreshUI(SelectedModels);
			UpdateButtonState();
			SetDisplayDataCount();
		}
		/// <summary>
		/// 列表按键处理
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		public void DGList_KeyDown(object sender, KeyEventArgs e)
		{
			// Each shortcut is checked on its own; any matched one is marked handled so the grid's
			// default handling is skipped.
			if (Keyboard.Modifiers.HasFlag(ModifierKeys.Control) && e.Key == Key.X)
			{
				DoCut();
				e.Handled = true;
			}
			if (Keyboard.Modifiers.HasFlag(ModifierKeys.Control) && e.Key == Key.C)
			{
				DoCopy();
				e.Handled = true;
			}
			if (Keyboard.Modifiers.HasFlag(ModifierKeys.Control) && e.Key == Key.V)
			{
				DoPaste();
				e.Handled = true;
			}
			if (e.Key == Key.Delete)
			{
				BtnDeleteClick();
				e.Handled = true;
			}
			CheckHasFastKeyDown(e);
		}
		/// <summary>
		/// 判断按键是否具有快捷功能
		/// </summary>
		private void CheckHasFastKeyDown(System.Windows.Input.KeyEventArgs e)
		{
			// Records that an arrow key was pressed with Ctrl or Shift held, i.e. a keyboard range
			// selection. The editor is then refreshed once, on modifier release, instead of on
			// each arrow step.
			if (Keyboard.Modifiers.HasFlag(ModifierKeys.Control) || Keyboard.Modifiers.HasFlag(ModifierKeys.Shift) ||
				Keyboard.Modifiers.HasFlag(ModifierKeys.Control | ModifierKeys.Shift))
			{
				if (e.Key == Key.Up || e.Key == Key.Down)
				{
					hasFastKeyDown = true;
				}
			}
		}
		
		private bool hasFastKeyDown = false;

		/// <summary>
		/// 键盘KeyUp处理
		/// </summary>
		public void DGList_KeyUp(object sender, KeyEventArgs e)
		{
			// Only releasing Ctrl or Shift after such a range selection refreshes the editor, and
			// the flag is reset so later releases do nothing.
			if (e.Key == Key.LeftCtrl || e.Key == Key.RightCtrl || e.Key == Key.LeftShift ||
				e.Key == Key.RightShift)
			{
				if (hasFastKeyDown)
				{
					RefreshEditorUI();
					hasFastKeyDown = false;
				}
			}
		}
		/// <summary>
		/// 处理多行选中的情况
		/// </summary>
		protected void HandleMultiSelection(object sender)
		{
			// Refreshes the editor only for more than one selected row, since SelectionChanged
			// already handles single rows.
			var materials = ((DataGrid)sender).SelectedItems;
			var ts = materials.Cast<T>().ToList();
			if (ts.Count > 1)
				EditViewModel.RefreshUI(ts);
		}
		/// <summary>
		/// 刷新编辑器UI
		/// </summary>
		private void RefreshEditorUI()
		{
			// Passes the cached dataGrid field rather than the DGList property, so it relies on
			// DGList having been read at least once.
			HandleMultiSelection(dataGrid);
		}

		/// <summary>
		/// 双击行打开编辑器
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		public void DGList_MouseDoubleClick(object sender, MouseButtonEventArgs e)
		{
			// Hit-tests the click point and walks up the visual tree to the enclosing DataGridRow.
			// Double-clicks on headers or empty space find no row and do nothing.
			Point p = e.GetPosition(DGList);
			var hit = DGList.InputHitTest(p);
			for (var parent = hit as DependencyObject; parent != null; parent = System.Windows.Media.VisualTreeHelper.GetParent(parent))
			{
				if (parent is System.Windows.Controls.DataGridRow)
				{
					var row = (System.Windows.Controls.DataGridRow)parent;
					var material = (BaseMaterialModel)row.DataContext;
					var uuid = material.UUID;
					PlanTree.ExpandPlan(CurrentAccountUUID, uuid);
					return;
				}
			}
		}

		/// <summary>
		/// Context-menu entries route to the same handlers as the toolbar and keyboard, so their
		/// behaviour stays identical.
		/// </summary>
		public void TSMI_Add_Click()
		{
			BtnAddClick();
		}
		public void TSMI_Delete_Click()
		{
			BtnDeleteClick();
		}
		public void TSMI_Restore_Click()
		{
			BtnRestoreClick();
		}
		public void TSMI_Cut_Click()
		{
			DoCut();
		}
		public void TSMI_Copy_Click()
		{
			DoCopy();
		}
		public void TSMI_Paste_Click()
		{
			DoPaste();
		}
		#endregion
		public TabSearchListViewModel TabSearchListViewModel { get; set; }

		private string searchText;

		/// <summary>
		/// Forwards the text to the search tab so its displayed text follows this property.
		/// </summary>
		public string SearchText
		{
			get { return searchText; }
			set
			{
				searchText = value;
				TabSearchListViewModel.SearchText = searchText;
			}
		}

		/// <summary>
		/// Always reports the application-wide exact-search setting; assignments are ignored.
		/// </summary>
		public bool IsExactSearch
		{
			get { return MyApplication.C_SearchPromotion.IsExactSearch; }
			set { }
		}

		public string SearchCondition { get; set; }
		/// <summary>
		/// 删除查询标签事件处理方法
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		void TabSearchListViewModel_CloseLabel(object sender, SearchListCloseEventArgs e)
		{
			// Closing all labels clears every column filter, the advanced template and the search
			// UI. Closing one column label removes only that filter and rebuilds the labels. The
			// "高级筛选" label clears only the template. Every path ends in a full reload.
			if (e.IsAllClose)
			{
				SearchFilters.CurrentFilters.Clear();
				BAccount.ClearFilterTemplate();
				ClearUi();
			}
			else
			{
				if (ColumnTextNameDic.ContainsKey(e.LabelName.ToString()))
				{
					SearchFilters.CurrentFilters.Remove(ColumnTextNameDic[e.LabelName.ToString()]);
					SetSearchTabListFilters();
				}
				else
				{
					if (e.LabelName == "高级筛选")
					{
						BAccount.ClearFilterTemplate();
					}
				}
			}
			Loading();
		}
		/// <summary>
		/// 筛选方法
		/// </summary>
		public void SetFilter(FilterEventArgs fe)
		{
			SearchFilters.AddFilters(fe.ExcuteFilter);
			SetSearchTabListFilters();
			Loading();
		}
		/// <summary>
		/// 设置查询框里筛选条件的方法
		/// </summary>
		public void SetSearchTabListFilters()
		{
			// With no column filters and no applicable advanced template, the labels are cleared
			// and nothing else changes.
			var filters = SearchFilters.CurrentFilters;
			if (filters.Count <= 0 && !BAccount.HasSpecialSearchTypeFilterTemplate(EMAdvanceSearchType))
			{
				TabSearchListViewModel.ClearFilters();
				return;
			}
			List<string> moreFilters = new List<string>();
			Dictionary<string, string> tags = new Dictionary<string, string>();
			int t = 0;
			// The advanced template label takes the first slot, so the counter t starts at 1
			// instead of 0.
			if (BAccount.HasSpecialSearchTypeFilterTemplate(this.EMAdvanceSearchType))
			{
				t = 1;
				tags.Add("高级筛选", BAccount.FilterTemplate.Name);
			}
			foreach (var item in filters)
			{
				var name = ColumnNameTextDic.ContainsKey(item.Key) ? ColumnNameTextDic[item.Key] : item.Key;
				var text = item.Value.FilterShowText;
				// At most six label slots exist. With a template, five column filters fit; with t
				// at 6 the sixth is dropped. Without a template, six fit. Each dropped filter
				// shows the "more filters" tip.
				if (t >= 6)
				{
					moreFilters.Add(item.Key);
					FilterMoreTip showMTip = new FilterMoreTip();
					showMTip.ShowDialog();
				}
				else if (!tags.ContainsKey(name))
					tags.Add(name, text);
				t++;
			}
			// Overflow keys are removed after the loop so the filter collection is not changed
			// while it is being enumerated. The dropped filters then no longer apply to the query
			// either.
			foreach (var item in moreFilters)
			{
				if (SearchFilters.CurrentFilters.ContainsKey(item))
				{
					SearchFilters.CurrentFilters.Remove(item);
				}
			}
			TabSearchListViewModel.UpdateFilters(tags);
		}
		/// <summary>
		/// 清空UI
		/// </summary>
		public void ClearUi()
		{
			TabSearchListViewModel.ClearUi();
		}
		/// <summary>
		/// 刷新高级筛选
		/// </summary>
		public void RefreshAdvancedFilter()
		{
			SetSearchTabListFilters();
			Loading();
		}

		/// <summary>
		/// 显示更多筛选条件
		/// </summary>
		/// <param name="filter"></param>
		/// <param name="point"></param>
		public void ShowFilterPopupWindow(FilterPopupForm filter, Point point)
		{
			if (filter is null) return;

			// Hosts the WinForms filter form in a ToolStripDropDown with no padding, so the popup
			// is exactly the size of the form.
			var host = new System.Windows.Forms.ToolStripControlHost(filter);
			host.Padding = System.Windows.Forms.Padding.Empty;
			host.Margin = System.Windows.Forms.Padding.Empty;
			host.AutoSize = false;

			var dropwnd = new System.Windows.Forms.ToolStripDropDown();
			dropwnd.Padding = System.Windows.Forms.Padding.Empty;
			dropwnd.Items.Add(host);

			if (!dropwnd.Visible)
			{
				// Centres the popup horizontally on the given screen point and places it 20 pixels
				// below. Example: a button at (400, 300) with a 200-wide form opens at (300, 320).
				int x = (int)point.X - filter.Width / 2;
				int y = (int)point.Y + 20;
				filter.Popup = dropwnd;
				dropwnd.Show(new System.Drawing.Point(x, y));
			}
		}

		private void SetFilterFormBounds(FilterPopupForm filter)
		{

		}
		/// <summary>
		/// 更新按钮状态
		/// </summary>
		public virtual void UpdateButtonState()
		{
			// Button and menu states are computed on a background task, so this returns before
			// they change.
			Task.Factory.StartNew(this.refreshEditButtons);
		}
		/// <summary>
		/// 加载列表
		/// </summary>
		public virtual void Loading()
		{
			if (IsLoading)
				return;
			// Setting the flag first makes clicks, label closes and filter changes that arrive
			// mid-load return at the guard above.
			IsLoading = true;
			EditViewModel.ShowNullInfo();
			ListSelectedIndex = -1;
			// Loading has already set IsLoading to true at this point, and SetDGListSelectIndex
			// never runs on this path, so the flag is cleared here before returning.
			if (BUser.CurrentUser == null)
			{
				IsLoading = false;
				return;
			}
			SetSearchTabListFilters();
			// Copies the shared search condition and text into the search tab, showing "全部物料" for
			// conditions listed in _noSearchConditionList.
			TabSearchListViewModel.SearchCondition = _noSearchConditionList.Contains(MyApplication.C_SearchPromotion.SearchCondition)
				? "全部物料"
				: MyApplication.C_SearchPromotion.SearchCondition;
			TabSearchListViewModel.SearchText = MyApplication.C_SearchPromotion.SearchText;
			if (OrderColumns == null)
			{
				OrderColumns = new List<OrderColumn>();
				//保证物料正常恢复的排序
				OrderColumns.Add(new OrderColumn("rowid", false));
			}
			// The DB key and the subclass's search condition are given to ProviderSearchCondition
			// before ModelList is cleared. The count, EditIsEnabled and row selection that follow
			// all read ModelList after that.
			DbKey = BAccount.GetDBKey();
			ProviderSearchCondition.SetDBKey(DbKey);
			ProviderSearchCondition.SearchCondition = GetSearchCondition();
			RefreshChannelUI();
			ModelList.Clear();
			UpdateButtonState();
			UpdateTabErrorInfo();
			SetDisplayDataCount();
			EditIsEnabled = (ModelList.Count > 0 ? true : false);
			SetDGListSelectIndex();
		}
		/// <summary>
		/// 更新标签页错误信息
		/// </summary>
		public void UpdateTabErrorInfo()
		{
			// Marks this tab with the result of asking the material business layer about local
			// states other than Normal for the current DbKey.
			MyApplication.C_TabBar.UpdateTabError(EditTabItem, MaterialBusiness.IsHaveOtherLocalState(DbKey,
				ErrorCode.Normal));
		}
		/// <summary>
		/// 显示选中数/总数
		/// </summary>
		private void SetDisplayDataCount()
		{
			ListCount = string.Format("{0}/{1}", SelectedModels.Count(), ModelList.Count);
		}
		/// <summary>
		/// 设置选中的索引
		/// </summary>
		private void SetDGListSelectIndex(int index = 0)
		{
			// An empty list releases the loading flag at once, since there is no row to select.
			if (ModelList.Count == 0)
			{
				IsLoading = false;
				ListSelectedIndex = -1;
				return;
			}
			Task.Factory.StartNew(() =>
			{
				//wait UI END
				while (true)
				{
					bool getDglist = false;
					Execute.OnUIThread(() =>
					{
						if (DGList != null)
						{
							getDglist = true;
						}
					});
					if (getDglist) break;
					Thread.Sleep(200);
				}
				// Setting -1, waiting, then setting the target index makes the binding see a
				// change even when the index equals the previous one.
				ListSelectedIndex = -1;
				Thread.Sleep(200);
				ListSelectedIndex = index;
				Execute.OnUIThread(() =>
				{
					// Scrolling and clearing IsLoading run on the UI thread, so Loading is
					// accepted again only after the row is visible.
					DGList.ScrollIntoView(DGList.Items[index]);
					IsLoading = false;
				});
			});
		}

		#region 按钮状态实现
		void refreshEditButtons()
		{
			bool hasLocalCanCopyMaterial = false;
			bool isSelectedAll = false;
			bool hasLocalCanCutMaterial = false;
			bool hasLocalCanDelMaterial = false;
			bool hasLocalCanRestoreMaterial = false;
			bool hasLocalCanExportMaterial = false;
			// Paste is allowed when the clipboard model is non-empty, except that a Web account
			// refuses material copied from a Mobile source. Example: a Mobile account accepts
			// either source; a Web account accepts only non-Mobile sources.
			bool isCompatibleMaterial = (MyApplication.EditModel.IsEmpty ? false :
				(BAccount.CurrentAdType == MelrorixAdTypes.Web ?
				(MyApplication.EditModel.FromDBKey.AdType == MelrorixAdTypes.Mobile ? false : true) : true));
			bool isMatchPaste = isCompatibleMaterial;
			if (SelectedUUIDs.Count > 0)
			{
				// "Select all" is hidden once the selection covers every loaded row.
				isSelectedAll = SelectedUUIDs.Count >= ModelList.Count ? true : false;
			}
			// Capabilities are OR-ed across the distinct online states of the selection. Example:
			// Offline plus OnSucc rows enables delete but not restore, because only Offline grants
			// delete and neither grants restore.
			Dictionary<OnlineType, int> localStates = GetDistinctLocalStateSet(SelectedUUIDs);
			foreach (var item in localStates.Keys)
			{
				switch (item)
				{
					case OnlineType.None:
						break;
					case OnlineType.Offline:
						hasLocalCanCutMaterial = true;
						hasLocalCanCopyMaterial = true;
						hasLocalCanDelMaterial = true;
						hasLocalCanExportMaterial = true;
						break;
					case OnlineType.OnFailed:
					case OnlineType.OnFailedCanDelete:
						hasLocalCanCutMaterial = true;
						hasLocalCanCopyMaterial = true;
						hasLocalCanRestoreMaterial = true;
						hasLocalCanDelMaterial = true;
						hasLocalCanExportMaterial = true;
						break;
					case OnlineType.OnPurePause:
					case OnlineType.Other:
					case OnlineType.OnlineRestore:
						hasLocalCanCutMaterial = true;
						hasLocalCanRestoreMaterial = true;
						hasLocalCanCopyMaterial = true;
						break;
					case OnlineType.OnSucc:
						break;
					case OnlineType.OnDel:
						break;
				}
			}

			// Only delete and restore toggle IsEnabled; the other actions are expressed as
			// menu-item visibility.
			BtmDelete.IsEnabled = hasLocalCanDelMaterial;
			BtmRestore.IsEnabled = hasLocalCanRestoreMaterial;
			MIAdd.Visibility = Visibility.Visible;
			MISelectAll.Visibility = isSelectedAll ? Visibility.Collapsed : Visibility.Visible;
			MICopy.Visibility = hasLocalCanCopyMaterial ? Visibility.Visible : Visibility.Collapsed;
			MICut.Visibility = hasLocalCanCutMaterial ? Visibility.Visible : Visibility.Collapsed;
			MIPaste.Visibility = isMatchPaste ? Visibility.Visible : Visibility.Collapsed;
			MIDelete.Visibility = hasLocalCanDelMaterial ? Visibility.Visible : Visibility.Collapsed;
			MIRestore.Visibility = hasLocalCanRestoreMaterial ? Visibility.Visible : Visibility.Collapsed;
			MIExport.Visibility = hasLocalCanExportMaterial ? Visibility.Visible : Visibility.Collapsed;
		}
		#endregion
		/// <summary>
		/// 抽象方法(在子类中实现具体方法)
		/// </summary>
		public abstract SearchCondition GetSearchCondition();
		public abstract void LoadingSelected();
		public abstract void SetOrderColumnsAfterHeaderClick(string name, bool isAsc);
		public abstract Dictionary<OnlineType, int> GetDistinctLocalStateSet(IEnumerable<string> uuids);
		public abstract FilterPopupForm GenerateFilterForm(string header);
		public abstract void RefreshChannelUI();
		public abstract void DoAdd();
		public abstract void DoDelete();
		public abstract void DoRestore();
		public abstract void DoExport(string expFilePath);
		public abstract void DoCopy();
		public abstract void DoCut();
		public abstract void DoPaste();
	}
}
