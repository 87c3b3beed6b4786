/*
 * Extends the WPF DataGrid into a paged view whose bound collection holds only the rows that fit
 * on screen; an external ScrollBar picks the first shown data index, and pages are fetched through
 * LoadGridDataFunc and copied into the bound items. Each scroll, wheel step or resize queues a
 * tagged job. One background thread hands the newest job to the thread pool, LoadData drops its
 * page if a newer tag has been set, and a second thread applies only the newest page on the UI
 * thread. Selection lives outside the DataGrid's own selection, as ids from GetGridUUIDsFunc kept
 * in SelectIndexDic and mirrored onto each shown item's IsChecked, with clicks, modifier keys,
 * drags and auto-scroll timers changing it. InitControl needs ScrollBar assigned, selection needs
 * SelectIndexDic, and GetGridUUIDsFunc, LoadGridDataFunc and CopyGridItemDataAction are called
 * without null checks.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Threading;

using RENNOTIA.Common;
using Melrorix.Controls.Converters;
using Melrorix.Controls.Helpers;
using Melrorix.StartUp.Core.Models.Base;

namespace Melrorix.StartUp.Controls
{
    /// <summary>
    /// Rows are addressed two ways throughout: a visual row index (0 is the top shown row, or one
    /// of the negative codes below) and an absolute data index, related by dataIndex = rowIndex +
    /// visualBeginDataIndex; with visualBeginDataIndex 40, visual row 3 is data index 43.
    /// </summary>
    public class MelrorixDataGrid : DataGrid
    {
        /// <summary>
        /// Backing stores for the three dependency properties, registered in the static
        /// constructor; of the change callbacks, only the one for IsBusy has a body.
        /// </summary>
        public static readonly DependencyProperty HeaderContextMenuProperty;
        public static readonly DependencyProperty IsBusyProperty;
        public static readonly DependencyProperty IsFirstRowOddProperty;

        /// <summary>
        /// GridEditorLoad is called by the 50 ms editor timer once the left button is released
        /// after a selection click on a data row; GridEditorSave runs before any left or right
        /// click moves focus.
        /// </summary>
        public Action GridEditorLoad;
        public Action GridEditorSave;
        /// <summary>
        /// Maps an inclusive range of absolute data indices to row ids; (5, 5) asks for one id and
        /// (0, totalCount - 1) for all of them.
        /// </summary>
        public Func<int, int, List<long>> GetGridUUIDsFunc;
        /// <summary>
        /// Returns a page of row items given the first absolute data index and a row count; it runs
        /// on a thread-pool thread inside LoadData.
        /// </summary>
        public Func<int, int, ObservableCollection<object>> LoadGridDataFunc;
        
        /// <summary>
        /// Copies a freshly loaded item (first argument) onto the item already bound at the same
        /// position (second argument), on the UI thread.
        /// </summary>
        public Action<object, object> CopyGridItemDataAction;
        /// <summary>
        /// Raised after each change to the selected id set; GridSelecteFinishedAction is raised on
        /// left button release and after select-all.
        /// </summary>
        public Action GridSelectedCountChangedAction;
        public Action GridSelecteFinishedAction;
        /// <summary>
        /// Receives the absolute data index of a double-clicked row, not a visual row index.
        /// </summary>
        public Action<int> GridDoubleClickAction;
        /// <summary>
        /// Receives the column's SortMemberPath and its new direction; when sorting is switched off
        /// it receives an empty path and null.
        /// </summary>
        public Action<string, ListSortDirection?> SetGridSortValue;

        /// <summary>
        /// Hit-test codes returned instead of a row position: -2 for the pointer above the grid, -3
        /// below the last shown row, -1 on the header band. Any value of 0 or more is a visual row.
        /// </summary>
        const int ROW_INDEX_ABOVE = -2;
        const int ROW_INDEX_UNDER = -3;
        const int ROW_INDEX_TITLE = -1;
        /// <summary>
        /// Keys are ids from GetGridUUIDsFunc, and their presence alone marks a row as selected
        /// here; the int stored with each id is a row offset computed at insert time. Null until
        /// the owner assigns SelectIndexDic, and until then every selection helper does nothing.
        /// </summary>
        private ConcurrentDictionary<long, int> selectIndexDic;  //记录选中行的id集
        /// <summary>
        /// String from MyTools.NewGuid used as the lock object by all the SelectIndexDic helpers.
        /// </summary>
        private string selectIndexDicLock;
        /// <summary>
        /// Selection anchor as an absolute data index: -1 before any click or after
        /// BindingDataClear, and equal to the total count when the last click hit the header or the
        /// empty space below the data, which suppresses GridEditorLoad.
        /// </summary>
        private int currentDataIndex;
        /// <summary>
        /// Rows that fit the current height; set only through SetVisualRowCount so that
        /// unVisualRowCount stays in step.
        /// </summary>
        private int visualRowCount;
        /// <summary>
        /// Total rows in the data set, set only through SetTotalCount, which UpdateBindingData
        /// calls.
        /// </summary>
        private int totalDataCount;
        /// <summary>
        /// Absolute index of the first shown row. Written by LoadData on a thread-pool thread and
        /// read by the UI-thread selection code to turn visual rows into data indices.
        /// </summary>
        private int visualBeginDataIndex;
        /// <summary>
        /// Tracks whether a left press that started on a data row is still held; the Down, CtrDown
        /// and ShiftDown values enable drag selection, and any Up value ends it.
        /// </summary>
        private DataGridMouseState mouseState;
        /// <summary>
        /// Set when the pointer leaves the zone above or below the grid, so that an auto-scroll
        /// tick already pending stops its timer.
        /// </summary>
        private bool scrollBarIsNotAllowMoveUp;
        private bool scrollBarIsNotAllowMoveDown;
        /// <summary>
        /// The timers are created in the constructor, but their intervals and Tick handlers are
        /// attached only in InitControl.
        /// </summary>
        private DispatcherTimer dispatcherTimer_GridEditorLoad;
        private DispatcherTimer dispatcherTimer_ScrollBarMoveDown;
        private DispatcherTimer dispatcherTimer_ScrollBarMoveUp;
        private ScrollBar scrollBar;
        /// <summary>
        /// Copy of ScrollBar.Value kept by the ValueChanged handler, so LoadData can read the
        /// position from a worker thread without touching the ScrollBar, which belongs to the UI
        /// thread.
        /// </summary>
        private double scrollBarValue;
        /// <summary>
        /// Rows that do not fit: totalDataCount - visualRowCount, never below 0. It becomes the
        /// scroll bar Maximum, so one scroll unit is one row; 100 rows with 10 visible gives 90.
        /// </summary>
        private int unVisualRowCount;
        /// <summary>
        /// Consumer threads, created lazily by RefreshDataGridItemsAndData and reset to null on
        /// unload so that the next refresh starts new ones.
        /// </summary>
        private Thread thread_RefreshDataGridItems;
        private Thread thread_LoadDataAsync;
        /// <summary>
        /// Its token is handed to both consumer threads; cancelling it makes their Take calls throw
        /// OperationCanceledException, and the loops return.
        /// </summary>
        private CancellationTokenSource workerCancel = new CancellationTokenSource();
        /// <summary>
        /// Tag of the newest load request; LoadData compares its job's tag with this before and
        /// after fetching and drops the page on a mismatch.
        /// </summary>
        private string loadDataTag;
        /// <summary>
        /// Queue of load requests from the UI thread to LoadDataAsync, and queue of fetched pages
        /// from LoadData to RefreshDataGridItems.
        /// </summary>
        private BlockingCollection<LoadDataJob> blockingCollection_LoadData;
        private BlockingCollection<GridItemsContainer> blockingCollection_RefreshData;
        /// <summary>
        /// True while RefreshDataGridItems is applying a page.
        /// </summary>
        private bool isLoadingItems;

        /// <summary>
        /// Backed by HeaderContextMenuProperty, which is registered without a change callback, so
        /// setting it runs no code in this class.
        /// </summary>
        public ContextMenu HeaderContextMenu
        {
            get
            {
                return (ContextMenu)this.GetValue(HeaderContextMenuProperty);
            }
            set
            {
                this.SetValue(HeaderContextMenuProperty, value);
            }
        }

        /// <summary>
        /// Created on the first access to IsBusyToEnableConverter and then shared by every grid.
        /// </summary>
        private static BoolToReverseConvert boolToReverseConvert = null;
        public static BoolToReverseConvert IsBusyToEnableConverter
        {
            get
            {
                if (boolToReverseConvert == null)
                {
                    boolToReverseConvert = new BoolToReverseConvert();
                }
                return boolToReverseConvert;
            }
        }

        /// <summary>
        /// Changing it runs IsBusyPropertyChangedCallback, which disables the grid and its
        /// ScrollBar while true; DoResetScrollBar also keeps the scroll bar disabled while busy.
        /// </summary>
        public bool IsBusy
        {
            get
            {
                return (bool)this.GetValue(IsBusyProperty);
            }
            set
            {
                this.SetValue(IsBusyProperty, value);
            }
        }

        /// <summary>
        /// Set by LoadData for every page: true when the first shown row has an even absolute
        /// index, so row shading follows the data rows.
        /// </summary>
        public bool IsFirstRowOdd
        {
            get
            {
                return (bool)this.GetValue(IsFirstRowOddProperty);
            }
            set
            {
                this.SetValue(IsFirstRowOddProperty, value);
            }
        }
        //
        // 主滚动条
        //
        public ScrollBar ScrollBar { get => scrollBar; set => scrollBar = value; }

        /// <summary>
        /// Must be assigned by the owner before selection works; the grid only clears, adds and
        /// removes entries and never creates the dictionary.
        /// </summary>
        public ConcurrentDictionary<long, int> SelectIndexDic { get => selectIndexDic; set => selectIndexDic = value; }

        /// <summary>
        /// Vertical scrolling of the DataGrid itself is disabled because the external ScrollBar
        /// pages the data, and the fixed 32-pixel row and header heights are what the mouse hit
        /// test divides by. Columns must be declared by the owner, since AutoGenerateColumns is
        /// off.
        /// </summary>
        public MelrorixDataGrid()
        {
            this.CanUserSortColumns = true;
            this.CanUserAddRows = false;
            this.ColumnHeaderHeight = 32;
            this.RowHeight = 32;
            this.HorizontalScrollBarVisibility = ScrollBarVisibility.Visible;
            this.VerticalScrollBarVisibility = ScrollBarVisibility.Disabled;
            this.AutoGenerateColumns = false;

            currentDataIndex = -1;
            // Each instance starts with its own tag; RefreshDataGridItemsAndData replaces it for
            // every request.
            loadDataTag = MyTools.NewGuid();

            mouseState = DataGridMouseState.None;
            selectIndexDic = null;
            selectIndexDicLock = MyTools.NewGuid();
            dispatcherTimer_ScrollBarMoveDown = new DispatcherTimer();
            dispatcherTimer_GridEditorLoad = new DispatcherTimer();
            unVisualRowCount = 0;
            scrollBarValue = 0;
            visualRowCount = 0;
            scrollBarIsNotAllowMoveDown = false;
            scrollBarIsNotAllowMoveUp = false;

            blockingCollection_LoadData = new BlockingCollection<LoadDataJob>();
            thread_LoadDataAsync = null;

            blockingCollection_RefreshData = new BlockingCollection<GridItemsContainer>();
            thread_RefreshDataGridItems = null;

            totalDataCount = 0;

            dispatcherTimer_ScrollBarMoveUp = new DispatcherTimer();
        }

        /// <summary>
        /// Registers the dependency properties once per type; IsBusy and IsFirstRowOdd default to
        /// false.
        /// </summary>
        static MelrorixDataGrid()
        {
            HeaderContextMenuProperty = DependencyProperty.Register("HeaderContextMenu", typeof(ContextMenu), typeof(MelrorixDataGrid), new PropertyMetadata((PropertyChangedCallback)null));
            IsBusyProperty = DependencyProperty.Register("IsBusy", typeof(bool), typeof(MelrorixDataGrid), new PropertyMetadata(false, IsBusyPropertyChangedCallback));
            IsFirstRowOddProperty = DependencyProperty.Register("IsFirstRowOdd", typeof(bool), typeof(MelrorixDataGrid), new PropertyMetadata(false, IsFirstRowOddChangedCallback));
        }

        /// <summary>
        /// Disables input to the whole grid and to the ScrollBar while IsBusy is true, and
        /// re-enables both when it turns false.
        /// </summary>
        public static void IsBusyPropertyChangedCallback(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            MelrorixDataGrid dataGrid = obj as MelrorixDataGrid;
            dataGrid.IsEnabled = !dataGrid.IsBusy;
            if (dataGrid.ScrollBar != null)
            {
                dataGrid.ScrollBar.IsEnabled = !dataGrid.IsBusy;
            }
        }

        public static void IsFirstRowOddChangedCallback(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
        }

        public static void TireLoadingPropertyChangedCallback(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            
        }

        /// <summary>
        /// Wires every mouse, size, sort and unload handler, plus the ScrollBar events and the
        /// three timers, so ScrollBar must be assigned first. Each call subscribes again, so a
        /// second call would make every handler run twice.
        /// </summary>
        public void InitControl()
        {
            this.SelectionChanged += MelrorixDataGrid_SelectionChanged;
            this.SizeChanged += MelrorixDataGrid_SizeChanged;
            this.PreviewMouseWheel += MelrorixDataGridPreviewMouseWheel;
            this.PreviewMouseLeftButtonDown += MelrorixDataGridPreviewMouseLeftButtonDown;
            this.PreviewMouseRightButtonDown += MelrorixDataGridPreviewMouseRightButtonDown;
            this.PreviewMouseLeftButtonUp += MelrorixDataGridPreviewMouseLeftButtonUp;
            this.PreviewMouseDoubleClick += MelrorixDataGridPreviewMouseDoubleClick;
            this.Sorting += MelrorixDataGrid_Sorting;
            this.Unloaded += MelrorixDataGrid_Unloaded;

            this.ScrollBar.PreviewMouseLeftButtonUp += scrollBarPreviewMouseLeftButtonUp;
            this.ScrollBar.PreviewMouseWheel += scrollBarPreviewMouseWheel;
            this.ScrollBar.ValueChanged += scrollBarValueChanged;
            this.ScrollBar.Scroll += scrollBarScroll;

            // Both auto-scroll timers move one row per 100 ms while a drag selection is held
            // beyond an edge; the editor timer checks every 50 ms whether the button has been
            // released.
            dispatcherTimer_ScrollBarMoveDown.Interval = new TimeSpan(0, 0, 0, 0, 100);
            dispatcherTimer_ScrollBarMoveDown.Tick += dispatcherTimer_ScrollBarMoveDown_Tick;

            dispatcherTimer_ScrollBarMoveUp.Interval = new TimeSpan(0, 0, 0, 0, 100);
            dispatcherTimer_ScrollBarMoveUp.Tick += dispatcherTimer_ScrollBarMoveUp_Tick;

            dispatcherTimer_GridEditorLoad.Interval = new TimeSpan(0, 0, 0, 0, 50);
            dispatcherTimer_GridEditorLoad.Tick += dispatcherTimer_GridEditorLoad_Tick;

            // Computes the row count from the current height; if that equals the stored count (0
            // at first), nothing is reloaded until a later SizeChanged.
            this.SetVisualRowCountAndScrollBarMaximum(this.ActualHeight);
        }
        //
        // t清空数据
        //
        public void BindingDataClear()
        {
            // Resets paging and selection state without touching totalDataCount: selection is
            // cleared, the anchor goes back to -1, the first shown index goes to 0, and the scroll
            // bar goes to 0 on the UI thread through Dispatcher.Invoke. loadDataTag is
            // overwritten, so LoadData's tag checks now compare against the new value. Exceptions
            // are swallowed.
            try
            {
                loadDataTag = "";
                SelectIndexDicClear();
                currentDataIndex = -1;
                visualBeginDataIndex = 0;
                if (this.ScrollBar != null)
                {
                    this.Dispatcher.Invoke(new Action(ResetScrollBarValue));
                }
            }
            catch (Exception ex)
            {

            }
        }

        public void UpdateBindingData(int totalCount)
        {
            // Order matters: SetTotalCount recomputes unVisualRowCount, ResetScrollBar publishes
            // it as the Maximum, BindingDataClear returns to the top with no selection, and only
            // then is a new load queued with a fresh tag. With 100 rows and 10 visible, the bar
            // ranges from 0 to 90 and the first page is rows 0 to 9.
            try
            {
                this.SetTotalCount(totalCount);
                ResetScrollBar();
                this.BindingDataClear();
                RefreshDataGridItemsAndData();
            }
            catch (Exception ex)
            {

            }
        }
        //
        // 全选
        //
        public void SelecteGridAll()
        {
            // Replaces the selection with every id in the data set, fetched in one call over
            // indices 0 to totalDataCount - 1; each entry stores the same offset, the negative of
            // the current first shown index. The owner is notified, and then the new state is
            // mirrored onto the shown items.
            try
            {
                SelectIndexDicClear();
                List<long> uuids = GetGridUUIDsFunc(0, this.totalDataCount - 1);
                if (uuids != null)
                {
                    foreach (var u in uuids)
                    {
                        SelectIndexDicAdd(u, 0 - visualBeginDataIndex);
                    }
                }
                GridSelectedCountChangedAction?.Invoke();
                GridSelecteFinishedAction?.Invoke();
                SetGridItemsSelectValue();
            }
            catch (Exception ex)
            {

            }
        }

        private void MelrorixDataGrid_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Undoes the DataGrid's built-in selection every time it changes, so the only visible
            // selection is the IsChecked flag driven by SelectIndexDic.
            this.SelectedItem = null;
            if (this.SelectedItems.Count > 0)
            {
                this.SelectedItems.Clear();
            }
        }

        void MelrorixDataGrid_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            // A resize may change how many rows fit; the recount, scroll bar reset and reload
            // happen only when that count changes.
            double height = e.NewSize.Height;
            SetVisualRowCountAndScrollBarMaximum(height);
        }

        private void SetVisualRowCountAndScrollBarMaximum(double height)
        {
            // Counts the rows that fit below the header after subtracting a further 20 pixels,
            // rounded down: a height of 400 gives (400 - 32 - 20) / 32 = 10.875, so 10 rows. A
            // height below the header gives a negative count, which is clamped to 0.
            int visualRowCount = int.Parse(Math.Floor((height - this.ColumnHeaderHeight - 20) / this.RowHeight)
                .ToString("f0"));
            if (visualRowCount < 0)
            {
                visualRowCount = 0;
            }
            // Skips the reset and reload when the row count is unchanged, so small resizes do not
            // refetch the page.
            if (visualRowCount == GetVisualRowCount())
            {
                return;
            }
            // Storing the count first lets ResetScrollBar read the new unVisualRowCount, and the
            // refresh then loads a page of the new size.
            SetVisualRowCount(visualRowCount);

            ResetScrollBar();
            RefreshDataGridItemsAndData();
        }

        /// <summary>
        /// Cycles each column through descending, ascending and unsorted, starting from descending.
        /// Handled is set so the DataGrid does not sort its own items, which hold only the shown
        /// page; the request goes to the owner through SetGridSortValue.
        /// </summary>
        void MelrorixDataGrid_Sorting(object sender, DataGridSortingEventArgs e)
        {
            Action<string, ListSortDirection?> handler = SetGridSortValue;
            if (e.Column.SortDirection == null)
            {
                e.Column.SortDirection = ListSortDirection.Descending;
                e.Handled = true;
                if (handler != null)
                {
                    handler(e.Column.SortMemberPath, ListSortDirection.Descending);
                }
            }
            else if (e.Column.SortDirection == ListSortDirection.Descending)
            {
                e.Column.SortDirection = ListSortDirection.Ascending;
                e.Handled = true;
                if (handler != null)
                {
                    handler(e.Column.SortMemberPath, ListSortDirection.Ascending);
                }
            }
            else if (e.Column.SortDirection == ListSortDirection.Ascending)
            {
                // Clearing the direction passes an empty member path and null.
                e.Column.SortDirection = null;
                e.Handled = true;
                if (handler != null)
                {
                    handler("", null);
                }
            }

        }

        /// <summary>
        /// Starts a selection gesture. A click that lands inside a ComboBoxItem, found by walking
        /// up from the element under the mouse, is left alone. Otherwise the grid takes focus and
        /// the open editor is saved before the clicked row is resolved.
        /// </summary>
        void MelrorixDataGridPreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (GetContainerOfMouseOver<ComboBoxItem>() != null)
            {
                return;
            }
            
            this.Focus();
            GridEditorSave?.Invoke();
            int row_index;
            Point pp = Mouse.GetPosition(this);
            // A header click selects nothing; the anchor is set to the total count, the same value
            // used for clicks below the data.
            if (pp.Y <= ColumnHeaderHeight)
            {
                currentDataIndex = GetTotalCount();
                return;
            }
            row_index = GetVisualRowIndexByMousePosition();
            // The above, below and header codes are ignored; from here on, row_index is a visible
            // row of 0 or more.
            if (IsOutGridRange(row_index))
            {
                return;
            }
            else if (Keyboard.IsKeyDown(Key.LeftShift) || Keyboard.IsKeyDown(Key.RightShift))
            {
                // Shift keeps the existing anchor and selects the range from it to the clicked
                // data index; with anchor 12 and a click on visible row 3 while the first index is
                // 5, data rows 8 to 12 are selected.
                mouseState = DataGridMouseState.ShiftDown;
                SetDataGridSelected(row_index + visualBeginDataIndex);
                return;
            }
            else if (Keyboard.IsKeyDown(Key.LeftCtrl) || Keyboard.IsKeyDown(Key.RightCtrl))
            {
                // Ctrl moves the anchor to the clicked row and toggles that row's id; a click on
                // the empty space below the data sets the anchor to the total count instead.
                currentDataIndex = row_index + visualBeginDataIndex;
                if (currentDataIndex < GetTotalCount())
                {
                    mouseState = DataGridMouseState.CtrDown;
                    SetDataGridSelected(row_index + visualBeginDataIndex);
                }
                else
                {
                    currentDataIndex = GetTotalCount();
                }
                return;
            }
            else
            {
                // A plain click makes the clicked row both the anchor and the only selected row.
                currentDataIndex = row_index + visualBeginDataIndex;
                if (currentDataIndex < GetTotalCount())
                {
                    mouseState = DataGridMouseState.Down;
                    SetDataGridSelected(row_index + visualBeginDataIndex);
                }
                else
                {
                    currentDataIndex = GetTotalCount();
                }
            }

            // Only a plain click reaches this point, because the Shift and Ctrl branches return.
            // The item at the clicked visible position, treated as a BaseMaterialModel, gets
            // IsEditing set to Visible, guarded by the item count.
            ObservableCollection<object> items = this.ItemsSource as ObservableCollection<object>;
            if (items != null)
            {
                if (items.Count > row_index)
                {
                    (items[row_index] as BaseMaterialModel).IsEditing = Visibility.Visible;
                }

            }
            
        }

        /// <summary>
        /// True for the three negative hit-test codes; IsInGridRange below is its negation.
        /// </summary>
        private static bool IsOutGridRange(int visualRowIndex)
        {
            return visualRowIndex == ROW_INDEX_UNDER || visualRowIndex == ROW_INDEX_ABOVE || visualRowIndex == ROW_INDEX_TITLE;
        }

        /// <summary>
        /// Despite its name, rowIndex is an absolute data index. Nothing happens without an anchor
        /// (currentDataIndex below 0) or without Items. The index is clamped to the last data row,
        /// so 105 with 100 rows becomes 99. Restarting the 50 ms editor timer postpones
        /// GridEditorLoad until the button is released.
        /// </summary>
        private void SetDataGridSelected(int rowIndex)
        {
            if (currentDataIndex < 0 || (this.Items == null))
            {
                return;
            }
            if (GetTotalCount() <= rowIndex)
            {
                rowIndex = GetTotalCount() - 1;
            }
            dispatcherTimer_GridEditorLoad.Stop();
            dispatcherTimer_GridEditorLoad.Start();

            // Modifier keys are read again from the keyboard here. Shift rebuilds the selection as
            // the inclusive range between anchor and target; Ctrl toggles only the target; a plain
            // click keeps only the anchor, which the caller has just set to the target.
            if (IsShiftDown())
            {
                SelectIndexDicClear();
                SelectIndexDicAddRange(currentDataIndex, rowIndex);
            }
            else if (IsCtrlDown())
            {
                SelectIndexDicReverse(rowIndex);
            }
            else
            {
                SelectIndexDicClear();
                SelectIndexDicAddRange(currentDataIndex, currentDataIndex);
            }
            return;
        }

        /// <summary>
        /// Toggles one absolute data index in the selection; if GetGridUUIDsFunc returns nothing,
        /// the id 0 is toggled instead. An added entry stores the row's offset from the first shown
        /// index.
        /// </summary>
        private void SelectIndexDicReverse(int rowIndex)
        {
            List<long> uuids = GetGridUUIDsFunc(rowIndex, rowIndex);
            long uuid = (uuids == null || uuids.Count <= 0) ? 0 : uuids[0];
            if (SelectIndexDicTryGetValue(uuid))
            {
                SelectIndexDicRemove(uuid);
            }
            else
            {
                SelectIndexDicAdd(uuid, rowIndex - visualBeginDataIndex);
            }
            GridSelectedCountChangedAction?.Invoke();
            SetGridItemsSelectValue();
        }

        void MelrorixDataGridPreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // Any Up state stops DataGridIsOptKeyDown from reporting a press, which ends drag
            // selection and auto-scroll; the owner is then told that the selection gesture has
            // finished.
            if (Keyboard.IsKeyDown(Key.LeftShift) || Keyboard.IsKeyDown(Key.RightShift))
            {
                mouseState = DataGridMouseState.ShiftUp;
            }
            else if (Keyboard.IsKeyDown(Key.LeftCtrl) || Keyboard.IsKeyDown(Key.RightCtrl))
            {
                mouseState = DataGridMouseState.CtrUp;
            }
            else
            {
                mouseState = DataGridMouseState.Up;
            }

            GridSelecteFinishedAction?.Invoke();
        }

        /// <summary>
        /// A right click only takes focus and saves the open editor; the selection and the anchor
        /// stay as they are.
        /// </summary>
        private void MelrorixDataGridPreviewMouseRightButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                this.Focus();
                GridEditorSave?.Invoke();
            }
            catch (Exception ex)
            {

            }
        }
        /// <summary>
        /// Scrolls exactly one row per wheel event, whatever the size of the delta, within 0 to
        /// unVisualRowCount, and does nothing while any mouse button is held. Setting
        /// ScrollBar.Value raises ValueChanged first, so scrollBarValue already holds the new row
        /// when the load job runs.
        /// </summary>
        private void MelrorixDataGridPreviewMouseWheel(object sender, MouseWheelEventArgs e)
        {
            try
            {
                if (e.Delta != 0 && !MouseButtonIsPrssed())
                {
                    if (e.Delta > 0)
                    {
                        if (this.ScrollBar.Value > 0)
                        {
                            this.ScrollBar.Value--;
                            RefreshDataGridItemsAndData();
                        }
                    }
                    else if (this.ScrollBar.Value < unVisualRowCount)
                    {
                        this.ScrollBar.Value++;
                        RefreshDataGridItemsAndData();
                    }
                }
            }
            catch (Exception ex)
            {

            }
        }

        /// <summary>
        /// Double-click reports the absolute data index of the row. Every branch checks the
        /// total count.
        /// </summary>
        private void MelrorixDataGridPreviewMouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            // Rows are resolved as in the single-click handler, but all three modifier branches
            // report the same index, and none of them changes the selection.
            int row_index;
            Point pp = Mouse.GetPosition(this);
            if (pp.Y <= ColumnHeaderHeight)
            {
                return;
            }
            row_index = GetRowIndexByMousePosition();
            if (IsOutGridRange(row_index))
            {
                return;
            }
            else if (Keyboard.IsKeyDown(Key.LeftShift) || Keyboard.IsKeyDown(Key.RightShift))
            {
                if (row_index + visualBeginDataIndex < GetTotalCount() && GridDoubleClickAction != null)
                {
                    GridDoubleClickAction(row_index + visualBeginDataIndex);
                }
            }
            else if (Keyboard.IsKeyDown(Key.LeftCtrl) || Keyboard.IsKeyDown(Key.RightCtrl))
            {
                if (row_index + visualBeginDataIndex < GetTotalCount())
                {
                    if (GridDoubleClickAction != null)
                    {
                        GridDoubleClickAction(row_index + visualBeginDataIndex);
                    }
                }
            }
            else
            {
                if (row_index + visualBeginDataIndex < GetTotalCount())
                {
                    if (GridDoubleClickAction != null)
                    {
                        GridDoubleClickAction(row_index + visualBeginDataIndex);
                    }
                }
            }
        }

        /// <summary>
        /// The negation of IsOutGridRange: true for any visible-row value of 0 or more.
        /// </summary>
        private bool IsInGridRange(int rowIndex)
        {
            return (rowIndex != ROW_INDEX_UNDER && rowIndex != ROW_INDEX_ABOVE && rowIndex != ROW_INDEX_TITLE);
        }

        /// <summary>
        /// Releasing the button over the scroll bar resets mouseState and loads the page for
        /// wherever the thumb was dropped.
        /// </summary>
        private void scrollBarPreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            try
            {
                mouseState = DataGridMouseState.Up;
                RefreshDataGridItemsAndData();
            }
            catch (Exception ex)
            {

            }
        }

        /// <summary>
        /// The same one-row-per-event wheel behaviour as the grid itself, for wheel input over the
        /// scroll bar.
        /// </summary>
        private void scrollBarPreviewMouseWheel(object sender, MouseWheelEventArgs e)
        {
            if (e.Delta != 0 && !MouseButtonIsPrssed())
            {
                if (e.Delta > 0)
                {
                    if (this.ScrollBar.Value > 0)
                    {
                        this.ScrollBar.Value--;
                        RefreshDataGridItemsAndData();
                    }
                }
                else if (this.ScrollBar.Value < unVisualRowCount)
                {
                    this.ScrollBar.Value++;
                    RefreshDataGridItemsAndData();
                }
            }
        }

        /// <summary>
        /// Fires repeatedly while the thumb is dragged; each event queues a job, and LoadDataAsync
        /// together with the tag check reduces a burst to the newest position.
        /// </summary>
        void scrollBarScroll(object sender, ScrollEventArgs e)
        {
            RefreshDataGridItemsAndData();
        }

        /// <summary>
        /// This cached value is the only position that worker threads read, through
        /// GetVisualBeginDataIndex.
        /// </summary>
        void scrollBarValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            scrollBarValue = e.NewValue;
        }

        /// <summary>
        /// Runs DoResetScrollBar on the scroll bar's own dispatcher, so it can be called from a
        /// worker thread; failures are swallowed, and without a ScrollBar nothing happens.
        /// </summary>
        private void ResetScrollBar()
        {
            try
            {
                if (this.ScrollBar != null)
                {
                    this.ScrollBar.Dispatcher.Invoke(new Action(DoResetScrollBar));
                }
            }
            catch
            {

            }
        }

        /// <summary>
        /// Runs on the UI thread through the Dispatcher.Invoke in BindingDataClear.
        /// </summary>
        private void ResetScrollBarValue()
        {
            ScrollBar.Value = 0;
        }

        /// <summary>
        /// Maximum becomes the number of hidden rows, so each unit is one row; the bar is disabled
        /// when more rows fit than exist.
        /// </summary>
        private void DoResetScrollBar()
        {
            this.ScrollBar.Maximum = unVisualRowCount;
            this.ScrollBar.IsEnabled = GetVisualRowCount() > GetTotalCount() ? false : true;

            double newScrollBarViewportSize = 0.2;
            // ViewportSize is range × 0.2 / 0.8, a quarter of the range, which makes the WPF thumb
            // a fixed fifth of the track: Maximum 90 gives ViewportSize 22.5, and 22.5 / (90 +
            // 22.5) = 0.2. A range of 0 gives a viewport of 0.
            this.ScrollBar.ViewportSize = (this.ScrollBar.Maximum - this.ScrollBar.Minimum) * newScrollBarViewportSize / (1 - newScrollBarViewportSize);
            // A disabled bar is returned to the top; IsBusy is checked last, so it disables the
            // bar even when the row-count test has enabled it.
            if (!this.ScrollBar.IsEnabled)
            {
                this.ScrollBar.Value = 0;
            }
            if (this.IsBusy)
            {
                this.ScrollBar.IsEnabled = false;
            }
        }

        /// <summary>
        /// InitControl does not subscribe this handler. It ignores its arguments and uses the
        /// pointer position relative to this grid, so it can follow a drag beyond the grid's edges.
        /// While a drag that started on a data row is held, hovering a row reselects the range from
        /// the anchor to that row.
        /// </summary>
        public void ParentControlPreviewMouseMove(object sender, MouseEventArgs e)
        {
            if (!IsOnMutiSelecting())
            {
                return;
            }
            int rowIndex = GetVisualRowIndexByMousePosition();
            // Computed on every move, but used only when the pointer is over a visible row.
            int dataIndex = GetDataIndexByRowIndex(rowIndex);
            if (RowIndexIsInGrid(rowIndex))
            {
                SelectIndexDicClear();
                SelectIndexDicAddRange(currentDataIndex, dataIndex);
            }
            // The timer is started only when it is not already running, so mouse moves do not
            // reset its 100 ms interval; leaving the zone sets the flag, so a tick that is already
            // queued stops the timer as well.
            if (RowIndexIsUnderGrid(rowIndex))
            {
                if (!dispatcherTimer_ScrollBarMoveDown.IsEnabled)
                {
                    scrollBarIsNotAllowMoveDown = false;
                    dispatcherTimer_ScrollBarMoveDown.Start();
                }
            }
            else
            {
                scrollBarIsNotAllowMoveDown = true;
                dispatcherTimer_ScrollBarMoveDown.Stop();
            }

            // The header band code (-1) counts as above, so holding the drag over the header
            // scrolls upward as well.
            if (RowIndexIsAboveGrid(rowIndex))
            {
                if (!dispatcherTimer_ScrollBarMoveUp.IsEnabled)
                {
                    scrollBarIsNotAllowMoveUp = false;
                    dispatcherTimer_ScrollBarMoveUp.Start();
                }
            }
            else
            {
                scrollBarIsNotAllowMoveUp = true;
                dispatcherTimer_ScrollBarMoveUp.Stop();
            }
        }

        /// <summary>
        /// Classifiers for hit-test codes: any value of 0 or more is a visible row.
        /// </summary>
        private static bool RowIndexIsInGrid(int rowIndex)
        {
            return rowIndex >= 0;
        }
        private static bool RowIndexIsAboveGrid(int rowIndex)
        {
            return rowIndex == ROW_INDEX_ABOVE || rowIndex == ROW_INDEX_TITLE;
        }
        private static bool RowIndexIsUnderGrid(int rowIndex)
        {
            return rowIndex == ROW_INDEX_UNDER;
        }
        /// <summary>
        /// A drag selection is in progress when a mouse button is held, the press began on a data
        /// row (mouseState Down, CtrDown or ShiftDown), Ctrl is not held, and Items exists; a Ctrl
        /// drag therefore never extends a range.
        /// </summary>
        private bool IsOnMutiSelecting()
        {
            return MouseButtonIsPrssed() && DataGridIsOptKeyDown() && !IsCtrlDown() &&  (this.Items != null);
        }
        /// <summary>
        /// Converts a hit-test code to an absolute data index for range selection, clamped to the
        /// last data row. Above or on the header maps to the first shown row, and below maps to the
        /// last shown row: with first index 40, 10 visible rows and 10 items, below gives 49, which
        /// is clamped to 44 if only 45 rows exist.
        /// </summary>
        private int GetDataIndexByRowIndex(int rowIndex)
        {
            int dataIndex;
            if (rowIndex == ROW_INDEX_ABOVE || rowIndex == ROW_INDEX_TITLE)
            {
                dataIndex = visualBeginDataIndex;
            }
            else if (rowIndex == ROW_INDEX_UNDER)
            {
                dataIndex = Math.Min(this.Items.Count, GetVisualRowCount()) - 1 + visualBeginDataIndex;
            }
            else
            {
                dataIndex = rowIndex + visualBeginDataIndex;
            }
            if (GetTotalCount() <= dataIndex)
            {
                dataIndex = GetTotalCount() - 1;
            }
            return dataIndex;
        }

        /// <summary>
        /// True when neither auto-scroll timer is running.
        /// </summary>
        private bool ScrollDispatcerTimerAllNotEnabled()
        {
            return (!dispatcherTimer_ScrollBarMoveDown.IsEnabled && !dispatcherTimer_ScrollBarMoveUp.IsEnabled);
        }

        /// <summary>
        /// Runs the hit test through InvokeHelper.InvokeOnCheck, with the delegate writing its
        /// answer into the captured local. Y below -1 is above (-2), and Y past the last visible
        /// row is below (-3). Otherwise the loop finds the first i for which Y minus the header
        /// height is at most i row heights and returns i - 1: with 32-pixel rows and header, Y =
        /// 100 gives 68, first reached at i = 3, so visible row 2. Y on the header gives i = 0, and
        /// so -1.
        /// </summary>
        private int GetVisualRowIndexByMousePosition()
        {
            int resupost = 0;
            InvokeHelper.InvokeOnCheck(this, delegate
            {
                try
                {
                    Point pp = Mouse.GetPosition(this); //首先得到鼠标指针相对于DataGrid的具体坐标
                    if (pp.Y < -1)
                    {
                        resupost = ROW_INDEX_ABOVE;
                    }
                    else if (pp.Y <= RowHeight * GetVisualRowCount() + ColumnHeaderHeight)
                    {
                        resupost = 0;
                        double p = pp.Y - ColumnHeaderHeight;

                        for (int i = 0; i <= GetVisualRowCount(); i++)
                        {
                            if (p <= RowHeight * i)
                            {
                                resupost = i - 1;
                                break;
                            }
                        }
                    }
                    else
                    {
                        resupost = ROW_INDEX_UNDER;
                    }
                }
                catch (Exception ex)
                {
                    // Any exception during the hit test reports the top visible row.
                    resupost = 0;
                }
            });
            return resupost;
        }

        /**
         * 获取可见行的数量
         */
        internal int GetVisualRowCount()
        {
            // Also read from thread-pool threads by LoadData.
            return visualRowCount;
        }

        /// <summary>
        /// Both setters recompute the hidden-row count the same way, so unVisualRowCount is correct
        /// whichever of rows or total is updated last; 5 rows in a 10-row view gives -5, which is
        /// clamped to 0.
        /// </summary>
        private void SetVisualRowCount(int value)
        {
            this.visualRowCount = value;
            this.unVisualRowCount = this.totalDataCount - this.visualRowCount;
            if (unVisualRowCount < 0)
            {
                unVisualRowCount = 0;
            }
        }

        internal int GetTotalCount()
        {
            return this.totalDataCount;
        }

        private void SetTotalCount(int value)
        {
            this.totalDataCount = value;
            this.unVisualRowCount = this.totalDataCount - this.visualRowCount;
            if (unVisualRowCount < 0)
            {
                unVisualRowCount = 0;
            }
        }

        /// <summary>
        /// The same hit test as GetVisualRowIndexByMousePosition, returning the same codes as plain
        /// numbers; the double-click handler uses it.
        /// </summary>
        private int GetRowIndexByMousePosition()
        {
            int resupost = 0;
            InvokeHelper.InvokeOnCheck(this, delegate
            {
                try
                {
                    Point pp = Mouse.GetPosition(this); //首先得到鼠标指针相对于DataGrid的具体坐标
                    if (pp.Y < -1)
                    {
                        resupost = -2;
                    }
                    else if (pp.Y <= RowHeight * GetVisualRowCount() + ColumnHeaderHeight)
                    {
                        resupost = 0;
                        double p = pp.Y - ColumnHeaderHeight;

                        for (int i = 0; i <= GetVisualRowCount(); i++)
                        {
                            if (p <= RowHeight * i)
                            {
                                resupost = i - 1;
                                break;
                            }
                        }
                    }
                    else
                    {
                        resupost = -3;
                    }
                }
                catch (Exception ex)
                {
                    resupost = 0;
                }
            });
            return resupost;
        }

        /// <summary>
        /// True from a left press on a data row until a button-up handler, the scroll bar release
        /// or the editor timer sets an Up state.
        /// </summary>
        private bool DataGridIsOptKeyDown()
        {
            bool resu = false;
            InvokeHelper.InvokeOnCheck(this, delegate
            {

                try
                {
                    if (this.mouseState == DataGridMouseState.Down || this.mouseState == DataGridMouseState.CtrDown || this.mouseState == DataGridMouseState.ShiftDown)
                    {
                        resu = true;
                    }
                    else
                    {
                        resu = false; ;
                    }
                }
                catch (Exception ex)
                {

                }
            });
            return resu;

        }


        /// <summary>
        /// Either the left or the right button counts as pressed.
        /// </summary>
        private bool MouseButtonIsPrssed()
        {
            bool resu = false;
            InvokeHelper.InvokeOnCheck(this, delegate
            {

                try
                {
                    if (Mouse.LeftButton == MouseButtonState.Pressed || Mouse.RightButton == MouseButtonState.Pressed)
                    {
                        resu = true;
                    }
                    else
                    {
                        resu = false; ;
                    }
                }
                catch (Exception ex)
                {

                }
            });
            return resu;
        }

        /// <summary>
        /// The modifier checks read the live keyboard state, not mouseState, so they reflect the
        /// keys held at the moment of the call.
        /// </summary>
        private bool IsShiftDown()
        {
            bool resu = false;
            InvokeHelper.InvokeOnCheck(this, delegate
            {

                try
                {
                    if (Keyboard.IsKeyDown(Key.LeftShift) || Keyboard.IsKeyDown(Key.RightShift))
                    {
                        resu = true;
                    }
                    else
                    {
                        resu = false; ;
                    }
                }
                catch (Exception ex)
                {

                }
            });
            return resu;
        }

        private bool IsCtrlDown()
        {
            bool resu = false;
            InvokeHelper.InvokeOnCheck(this, delegate
            {

                try
                {
                    if (Keyboard.IsKeyDown(Key.LeftCtrl) || Keyboard.IsKeyDown(Key.RightCtrl))
                    {
                        resu = true;
                    }
                    else
                    {
                        resu = false; ;
                    }
                }
                catch (Exception ex)
                {

                }
            });
            return resu;
        }

        /// <summary>
        /// Each 100 ms tick of an upward drag scrolls one row and reloads; the reload ends in
        /// SelectedByMousePressMove, which adjusts the selection at the newly shown row. Releasing
        /// the left button or leaving the zone stops the timer.
        /// </summary>
        private void dispatcherTimer_ScrollBarMoveUp_Tick(object sender, EventArgs e)
        {
            if (Mouse.LeftButton != MouseButtonState.Pressed || scrollBarIsNotAllowMoveUp)
            {
                dispatcherTimer_ScrollBarMoveUp.Stop();
                return;
            }
            if (this.ScrollBar.Value > 0)
            {
                this.ScrollBar.Value--;
                RefreshDataGridItemsAndData();
            }
        }

        /// <summary>
        /// The downward counterpart. It is bounded by unVisualRowCount, so on the last page it
        /// keeps ticking without scrolling until the button is released or the pointer leaves the
        /// zone.
        /// </summary>
        private void dispatcherTimer_ScrollBarMoveDown_Tick(object sender, EventArgs e)
        {
            if (Mouse.LeftButton != MouseButtonState.Pressed || scrollBarIsNotAllowMoveDown)
            {
                dispatcherTimer_ScrollBarMoveDown.Stop();
                return;
            }
            if (this.ScrollBar.Value < unVisualRowCount)
            {
                this.ScrollBar.Value++;
                RefreshDataGridItemsAndData();
            }
        }

        /// <summary>
        /// Keeps ticking while the left button is held, so a press held for a drag postpones the
        /// editor. On release it ends the gesture, stops itself and calls GridEditorLoad, unless
        /// the anchor equals the total count because the last click hit no data row.
        /// </summary>
        private void dispatcherTimer_GridEditorLoad_Tick(object sender, EventArgs e)
        {
            try
            {
                if (Mouse.LeftButton != MouseButtonState.Pressed)
                {
                    mouseState = DataGridMouseState.Up;
                    dispatcherTimer_GridEditorLoad.Stop();
                    if (this.Items != null && currentDataIndex != GetTotalCount())
                    {
                        if (GridEditorLoad != null)
                        {
                            GridEditorLoad();
                        }
                    }
                }
            }
            catch (Exception ex)
            {

            }
        }

        private void MelrorixDataGrid_Unloaded(object sender, RoutedEventArgs e)
        {
            // Worker threads end here and are started again by the next refresh.
            workerCancel.Cancel();
            // A new source gives the restarted threads an uncancelled token. The queues themselves
            // are kept, so jobs or pages left in them are taken by the next threads.
            workerCancel = new CancellationTokenSource();
            thread_RefreshDataGridItems = null;
            thread_LoadDataAsync = null;
        }

        /// <summary>
        /// Every reload goes through here. Both consumer threads are started on first use as
        /// background threads, so they do not keep the process alive. Each call then queues a job
        /// with a new tag and records that tag as the newest. Exceptions are swallowed.
        /// </summary>
        public void RefreshDataGridItemsAndData()
        {
            try
            {
                if (thread_LoadDataAsync == null)
                {
                    thread_LoadDataAsync = new Thread(LoadDataAsync);
                    thread_LoadDataAsync.IsBackground = true;
                    thread_LoadDataAsync.Start(workerCancel.Token);
                }

                if (thread_RefreshDataGridItems == null)
                {
                    thread_RefreshDataGridItems = new Thread(RefreshDataGridItems);
                    thread_RefreshDataGridItems.IsBackground = true;
                    thread_RefreshDataGridItems.Start(workerCancel.Token);
                }

                // The tag is stored before the job is queued, so a fetch already in progress fails
                // its next tag check.
                LoadDataJob job = new LoadDataJob();
                job.Tag = MyTools.NewGuid();
                this.loadDataTag = job.Tag;
                blockingCollection_LoadData.Add(job);
            }
            catch (Exception ex)
            {

            }
        }

        /// <summary>
        /// Consumer loop on its own background thread. It ends when the grid is unloaded. Each
        /// take drops a job if newer jobs are already queued, so only the last of a burst of
        /// scroll events reaches LoadData.
        /// </summary>
        private void LoadDataAsync(object obj)
        {
            // Handing the work to the thread pool lets this loop go back to draining the queue
            // while a fetch runs. Several LoadData calls may then overlap, and their tag checks
            // drop pages from jobs that were superseded during the fetch. Other exceptions are
            // swallowed, and the loop keeps taking jobs.
            while (true)
            {
                try
                {
                    // Blocks until a job arrives or the token is cancelled.
                    LoadDataJob value = blockingCollection_LoadData.Take((CancellationToken)obj);
                    if (blockingCollection_LoadData.Count == 0)
                    {
                        System.Threading.ThreadPool.QueueUserWorkItem(LoadData, value);
                    }
                }
                catch (OperationCanceledException)
                {
                    return;
                }
                catch (Exception ex)
                {

                }
            }
        }

        /// <summary>
        /// Runs on a thread-pool thread. The first shown index comes from the cached scroll value
        /// and is published to visualBeginDataIndex before the first tag check, so even a job that
        /// is then dropped updates it. The tag is checked again after LoadGridDataFunc, because a
        /// newer request may arrive during the fetch.
        /// </summary>
        private void LoadData(object job)
        {
            LoadDataJob temp_LoadDataJob = job as LoadDataJob;
            if (temp_LoadDataJob != null)
            {
                string newtag = temp_LoadDataJob.Tag;
                try
                {
                    int myDataIndex = GetVisualBeginDataIndex();
                    visualBeginDataIndex = myDataIndex;
                    if (newtag != this.loadDataTag)
                    {
                        return;
                    }
                    // The page holds the rows that fit, or fewer on the last page: 10 visible rows
                    // at first index 85 of 95 gives min(10, 10) = 10, and 5 rows in total at index
                    // 0 gives 5.
                    int newRowCount = Math.Min(GetTotalCount() - myDataIndex, GetVisualRowCount());
                    ObservableCollection<Object> beginEvieldAdapterList = LoadGridDataFunc(myDataIndex, newRowCount);
                    if (newtag != this.loadDataTag)
                    {
                        return;
                    }
                    GridItemsContainer temp_GridItemsContainer = new GridItemsContainer();
                    temp_GridItemsContainer.Items = beginEvieldAdapterList;
                    // The container wraps the page, so the refresh queue carries one object per
                    // page.
                    blockingCollection_RefreshData.Add(temp_GridItemsContainer);
                    // The parity of the first shown row is set from its absolute index, so
                    // alternating row shading stays tied to the data rather than the screen. This
                    // dependency property is set through the dispatcher, and the callback for this
                    // property is empty.
                    base.Dispatcher.Invoke(new Action(delegate ()
                    {
                        // First index 0 gives (0 + 1) % 2 == 1, which is true; first index 3 gives
                        // 4 % 2 == 0, which is false.
                        IsFirstRowOdd = (myDataIndex + 1) % 2 == 1;
                    }));
                }
                catch (Exception ex)
                {

                }
            }
        }

        /// <summary>
        /// Floors the cached scroll value and clamps it to the hidden-row count, so a value left
        /// over from a larger data set or a smaller view cannot start past the last page: 42.7
        /// gives 42, or 30 when only 30 rows are hidden. Any failure, including a value outside the
        /// int range, gives 0.
        /// </summary>
        private int GetVisualBeginDataIndex()
        {
            int index;
            try
            {
                int temp = 0;
                if (this.ScrollBar != null)
                {
                    temp = Convert.ToInt32(Math.Floor(this.scrollBarValue));
                }
                index = (temp > this.unVisualRowCount) ? this.unVisualRowCount : temp;
            }
            catch (Exception ex)
            {
                index = 0;
            }
            return index;
        }

        /// <summary>
        /// Second background consumer, also ended by unloading. Like LoadDataAsync, it applies
        /// only the newest page when several are waiting. It then copies that page into the bound
        /// collection on the UI thread.
        /// </summary>
        private void RefreshDataGridItems(object obj)
        {
            // Each page is applied in three UI-thread steps: read the current ItemsSource, resize
            // it to the page length (or bind the page directly if nothing is bound yet), then copy
            // row by row in ResetGridItems. Afterwards the selection is re-adjusted if a drag is
            // still held past an edge.
            while (true)
            {
                try
                {
                    GridItemsContainer gridItemsContainer = this.blockingCollection_RefreshData.Take((CancellationToken)obj);
                    if (this.blockingCollection_RefreshData.Count == 0)
                    {
                        ObservableCollection<object> gridItems = gridItemsContainer.Items;
                        if (gridItems != null)
                        {
                            this.isLoadingItems = true;
                            // Read through the dispatcher because ItemsSource belongs to the UI
                            // thread.
                            ObservableCollection<object> itemsSource = (ObservableCollection<object>)base.Dispatcher.Invoke(new Func<object>(() => this.ItemsSource as ObservableCollection<object>));
                            base.Dispatcher.Invoke(DispatcherPriority.Render, new Action(delegate ()
                            {
                                // First page: the page collection itself becomes the bound
                                // collection, and the captured itemsSource is pointed at it, so
                                // ResetGridItems then copies each item onto itself.
                                if (this.ItemsSource == null)
                                {
                                    this.ItemsSource = null;
                                    this.ItemsSource = gridItems;
                                    itemsSource = (this.ItemsSource as ObservableCollection<object>);
                                    return;
                                }
                                // Later pages reuse the existing bound collection; only its length
                                // is adjusted here, and its contents are overwritten by
                                // ResetGridItems.
                                MelrorixDataGrid.RefreshDataGridItemsCount(gridItems, itemsSource);
                            }));
                            this.ResetGridItems(gridItems, itemsSource);
                            this.SelectedByMousePressMove(gridItems);
                            this.isLoadingItems = false;
                        }
                        // A 1 ms pause after each applied page before the next take.
                        Thread.Sleep(1);
                    }
                }
                catch (OperationCanceledException)
                {
                    return;
                }
                catch (Exception ex)
                {
                }
            }
        }

        /// <summary>
        /// Adds or removes items only at the end, so the leading bound items and their rows stay in
        /// place: a bound list of 10 with a page of 7 loses its last 3 items, and a bound list of 7
        /// with a page of 10 gets page items 7 to 9 appended directly.
        /// </summary>
        private static void RefreshDataGridItemsCount(ObservableCollection<object> gridItems, ObservableCollection<object> source)
        {
            int excessCount = source.Count - gridItems.Count;
            if (excessCount > 0)
            {
                for (int i = 0; i < excessCount; i++)
                {
                    source.RemoveAt(source.Count - 1);
                }
            }
            if (excessCount < 0)
            {
                for (int j = source.Count; j < gridItems.Count; j++)
                {
                    source.Add(gridItems[j]);
                }
            }
        }

        /// <summary>
        /// Runs on the consumer thread. For each row it sets IsChecked on the incoming page item
        /// from the selection, then copies that item onto the bound item at the same position, with
        /// one Render-priority Dispatcher.Invoke per row. The bound list must be at least as long
        /// as the page, which RefreshDataGridItemsCount ensures.
        /// </summary>
        private void ResetGridItems(ObservableCollection<object> gridItems, ObservableCollection<object> source)
        {
            for (int i = 0; i < gridItems.Count; i++)
            {
                object tempMaterialModel = gridItems[i];
                List<long> uuids = GetGridUUIDsFunc(i + this.visualBeginDataIndex, i + this.visualBeginDataIndex);
                long uuid = (uuids == null || uuids.Count <= 0) ? 0L : uuids[0];
                GridItemSelectedChanged(tempMaterialModel, this.SelectIndexDicTryGetValue(uuid));
                // Copied so that the closure reads this row's position rather than the shared
                // for-loop variable.
                int index = i;
                base.Dispatcher.Invoke(DispatcherPriority.Render, new Action(delegate ()
                {
                    this.CopyGridItemDataAction.Invoke(gridItems[index], source[index]);
                }));
            }
        }

        /// <summary>
        /// Runs after each applied page. While a drag selection is held below the grid it passes
        /// the last two shown rows, and above the grid the first two, so each auto-scroll step
        /// adjusts the selection at the edge just revealed.
        /// </summary>
        private void SelectedByMousePressMove(ObservableCollection<object> gridItems)
        {
            if (!MouseButtonIsPrssed() || !DataGridIsOptKeyDown() || IsCtrlDown())
            {
                return;
            }
            int rowIndex = GetVisualRowIndexByMousePosition();
            if (rowIndex == ROW_INDEX_UNDER)
            {
                // With first index 41 and 10 shown rows, this passes 49 and 50, the second
                // argument being the newly shown bottom row.
                DoSelectedByMousePressMove(gridItems.Count + visualBeginDataIndex - 2, gridItems.Count + visualBeginDataIndex - 1);
            }
            if (rowIndex == ROW_INDEX_ABOVE)
            {
                // With first index 39, this passes 40 and 39; again the second argument is the
                // newly shown edge row.
                DoSelectedByMousePressMove(visualBeginDataIndex + 1, visualBeginDataIndex);
            }
        }

        /// <summary>
        /// row2 is the edge row and row1 its inner neighbour; both branches request the two ids in
        /// ascending order and assign them so that preUUID belongs to row2 and oldUUID to row1. If
        /// the edge row is already selected and its neighbour is too, the neighbour is removed; if
        /// the edge row is unselected but the neighbour is selected, the edge row is added. Any
        /// other combination changes nothing.
        /// </summary>
        private void DoSelectedByMousePressMove(int row1, int row2)
        {
            long preUUID = 0;
            long oldUUID = 0;
            if (row1 <= row2)
            {
                List<long> uuids = GetGridUUIDsFunc(row1, row2);
                // Fewer than two ids leave both values at 0.
                if (uuids != null && uuids.Count > 1)
                {
                    oldUUID = uuids[0];
                    preUUID = uuids[1];
                }
            }
            else
            {
                List<long> uuids = GetGridUUIDsFunc(row2, row1);
                preUUID = uuids[0];
                oldUUID = uuids[1];
            }
            if (SelectIndexDicTryGetValue(preUUID))
            {
                if (SelectIndexDicTryGetValue(oldUUID))
                {
                    SelectIndexDicRemove(oldUUID);
                    GridSelectedCountChangedAction?.Invoke();
                    SetGridItemsSelectValue();
                }
            }
            else
            {
                if (SelectIndexDicTryGetValue(oldUUID))
                {
                    // The value stored here is row2 plus the first shown index.
                    SelectIndexDicAdd(preUUID, row2 + visualBeginDataIndex);
                    GridSelectedCountChangedAction?.Invoke();
                    SetGridItemsSelectValue();
                }
            }
        }

        /// <summary>
        /// Mirrors the selection onto every shown item, looking up each row's id by its absolute
        /// index with one GetGridUUIDsFunc call per shown row.
        /// </summary>
        private void SetGridItemsSelectValue()
        {
            for (int i = 0; i < this.Items.Count; i++)
            {
                object temp_obj = this.Items[i];
                List<long> uuids = GetGridUUIDsFunc(i + visualBeginDataIndex, i + visualBeginDataIndex);
                long uuid = (uuids == null || uuids.Count <= 0) ? 0 : uuids[0];
                GridItemSelectedChanged(temp_obj, SelectIndexDicTryGetValue(uuid));
            }
        }

        /// <summary>
        /// Acts only on BaseMaterialModel items, and only when the flag actually changes, so
        /// unchanged rows get neither a property update nor a ClearEditingTag call.
        /// </summary>
        void GridItemSelectedChanged(object obj, bool isChecked)
        {
            BaseMaterialModel materialModel = obj as BaseMaterialModel;
            if (materialModel != null && materialModel.IsChecked != isChecked)
            {
                materialModel.IsChecked = isChecked;
                materialModel.ClearEditingTag(true);
            }
        }

        //
        // 线程安全处理
        //
        private void SelectIndexDicAdd(long uuid, int rowIndex)
        {
            // Adds under the shared lock, and only when the id is absent, so a duplicate keeps the
            // value that was stored first; a null dictionary makes this a no-op.
            lock (selectIndexDicLock)
            {
                if (selectIndexDic != null)
                {
                    int storedRowIndex = 0;
                    if (!selectIndexDic.TryGetValue(uuid, out storedRowIndex))
                    {
                        selectIndexDic.TryAdd(uuid, rowIndex);
                    }
                }
            }
        }
        //
        // 线程安全处理
        //
        private void SelectIndexDicClear()
        {
            // All the SelectIndexDic helpers take the same lock, so the check and the change
            // inside one helper are not interleaved with another helper's steps.
            lock (selectIndexDicLock)
            {
                if (selectIndexDic != null)
                {
                    selectIndexDic.Clear();
                }
            }
        }
        //
        // 线程安全处理
        //
        protected void SelectIndexDicRemove(long uuid)
        {
            // Removes the id if it is present; being protected, it can also be called from
            // subclasses.
            lock (selectIndexDicLock)
            {
                if (selectIndexDic != null)
                {
                    int storedRowIndex = 0;
                    if (selectIndexDic.TryGetValue(uuid, out storedRowIndex))
                    {
                        selectIndexDic.TryRemove(uuid, out storedRowIndex);
                    }
                }
            }
        }
        //
        // 线程安全处理
        //
        private bool SelectIndexDicTryGetValue(long uuid)
        {
            // A null dictionary reads as not selected.
            bool resu;
            lock (selectIndexDicLock)
            {
                if (selectIndexDic != null)
                {
                    int storedRowIndex = 0;
                    if (selectIndexDic.TryGetValue(uuid, out storedRowIndex))
                    {
                        resu = true;
                    }
                    else
                    {
                        resu = false;
                    }
                }
                else
                {
                    resu = false;
                }
            }
            return resu;
        }

        /// <summary>
        /// Adds every id in the inclusive range between two absolute indices given in either order,
        /// so 12 and 9 request the ids for 9 to 12. The ids are taken to be in index order, since
        /// each stored offset counts up from the lower bound. For each newly added id, the owner is
        /// notified and all shown rows are re-synced, so a range of n new rows costs n
        /// notifications and n passes.
        /// </summary>
        private void SelectIndexDicAddRange(int beginDataIndex, int endDataIndex)
        {
            int minDataIndex = beginDataIndex < endDataIndex ? beginDataIndex : endDataIndex;
            int maxDataIndex = beginDataIndex < endDataIndex ? endDataIndex : beginDataIndex;

            List<long> uuids = GetGridUUIDsFunc(minDataIndex, maxDataIndex); //获取
            if (uuids == null || uuids.Count <= 0)
            {
                return;
            }
            int dataIndex = minDataIndex;
            foreach (var u in uuids)
            {
                if (!SelectIndexDicTryGetValue(u))
                {
                    SelectIndexDicAdd(u, dataIndex - visualBeginDataIndex);
                    GridSelectedCountChangedAction?.Invoke();
                    SetGridItemsSelectValue();
                }
                dataIndex++;
            }
            return;
        }

        /// <summary>
        /// Returns the nearest T at or above the element under the mouse, or null; exceptions also
        /// give null.
        /// </summary>
        private static T GetContainerOfMouseOver<T>() where T : class
        {
            T result;
            try
            {
                result = MelrorixDataGrid.GetContainer<T>(Mouse.DirectlyOver as UIElement);
            }
            catch (Exception ex)
            {
                result = default(T);
            }
            return result;
        }

        /// <summary>
        /// Walks up through VisualTreeHelper parents until it finds a T; a parent that is not a
        /// UIElement ends the walk with null, as does reaching the root.
        /// </summary>
        private static T GetContainer<T>(UIElement element) where T : class
        {
            try
            {
                for (; element != null; element = (VisualTreeHelper.GetParent(element) as UIElement))
                {
                    T result;
                    if ((result = (element as T)) != null)
                    {
                        return result;
                    }
                }
            }
            catch (Exception ex)
            {
            }
            return default(T);
        }
    }
}
