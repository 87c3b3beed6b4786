/*
 * Shows one page of a larger data set in a WPF DataGrid and keeps row selection outside WPF's own
 * selection. An external ScrollBar, which must be set before InitControl, picks the first absolute
 * row. A thread-pool load fetches that page through GridLoadDataByPost, and a background thread
 * resizes the bound collection on the UI thread and copies each loaded item onto the existing row
 * object. Both worker queues act only on the newest waiting request. Clicks with Ctrl or Shift
 * edit SelectIndexDic, keyed by row id, and SetGridSelectValues reports each shown row's selected
 * flag back to the host.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Threading;
using Melrorix.Controls.Converters;
using System.ComponentModel;
using Melrorix.Controls.Helpers;
using System.Collections.ObjectModel;
using System.Threading;
using RENNOTIA.Common;

namespace Melrorix.Controls.Controls
{
    public class MelrorixDataGrid : DataGrid
    {
        /// <summary>
        /// Called by RefreshDataGridItems for each shown row, with the row object already in the
        /// bound collection first and the freshly loaded item second. The row objects keep their
        /// identity while their content changes.
        /// </summary>
        public Action<object, object> GridCopyItem;
        /// <summary>
        /// Returns the page of items for the absolute index of the first row and a row count;
        /// LoadData asks for at most the visible row count.
        /// </summary>
        public Func<int, int, ObservableCollection<object>> GridLoadDataByPost;
        /// <summary>
        /// Receives the absolute index (page start plus row within the page) of a double-clicked
        /// row. It is called only for data rows below the header whose index is below the total
        /// count.
        /// </summary>
        public Action<int> GridDoubleClick;
        /// <summary>
        /// Given two absolute positions, lower first, returns row ids that the selection code reads
        /// in order, one per position. A null or empty result makes the single-row callers use id
        /// 0.
        /// </summary>
        public Func<int, int, List<long>> GridGetIndexByPost;
        /// <summary>
        /// Raised after the selection map may have changed, so the host can update a selected
        /// count.
        /// </summary>
        public Action GridSelectCountChanged;
        /// <summary>
        /// Told for every row object in Items whether its id is in the selection map. This is the
        /// only way a selection becomes visible, because WPF's own selection is cleared on every
        /// change.
        /// </summary>
        public Action<object, bool> GridSetSelectValue;
        /// <summary>
        /// Called after the left button is released following a press on a data row, through the 50
        /// ms editor-load timer.
        /// </summary>
        public Action GridEditorLoad;
        /// <summary>
        /// Called at the start of every left or right button press on the grid, before any
        /// selection change.
        /// </summary>
        public Action GridEditorSave;
        /// <summary>
        /// Receives the sort member path and the new direction from the three-step header cycle, or
        /// an empty path and null when sorting is cleared. The grid never sorts its own page.
        /// </summary>
        public Action<string, ListSortDirection?> GridSortBindingDataIndex;

        public static readonly DependencyProperty HeaderContextMenuProperty =
            DependencyProperty.Register("HeaderContextMenu", typeof(ContextMenu), typeof(MelrorixDataGrid));
        public ContextMenu HeaderContextMenu
        {
            get { return (ContextMenu)GetValue(HeaderContextMenuProperty); }
            set { SetValue(HeaderContextMenuProperty, value); }
        }

        #region IsBusyProperty
        /// <summary>
        /// Shared by all grids and created on the first read of IsBusyToEnableConverter.
        /// </summary>
        private static BoolToReverseConvert isBusyToEnableConverter;
        public static BoolToReverseConvert IsBusyToEnableConverter
        {
            get
            {
                if (isBusyToEnableConverter == null)
                {
                    isBusyToEnableConverter = new BoolToReverseConvert();
                }
                return isBusyToEnableConverter;
            }
        }

        public bool IsBusy
        {
            get { return (bool)GetValue(IsBusyProperty); }
            set { SetValue(IsBusyProperty, value); }
        }

        /// <summary>
        /// Using a DependencyProperty as the backing store for IsBusy.  This enables animation, styling, binding, etc...
        /// </summary>
        public static readonly DependencyProperty IsBusyProperty =
            DependencyProperty.Register("IsBusy", typeof(bool), typeof(MelrorixDataGrid), new PropertyMetadata(IsBusyPropertyChangedCallback));

        /// <summary>
        /// IsBusy 改变的时候调用
        /// </summary>
        /// <param name="obj">MelrorixDataGrid 本身</param>
        /// <param name="args">改变参数</param>
        public static void IsBusyPropertyChangedCallback(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            // Whenever IsBusy changes, the grid's enabled state is set to its inverse and the
            // external scroll bar follows if one is assigned. DoResetScrollBar also keeps the bar
            // disabled while busy.
            MelrorixDataGrid melrorixDataGrid = obj as MelrorixDataGrid;
            melrorixDataGrid.IsEnabled = !melrorixDataGrid.IsBusy;
            if (melrorixDataGrid.scrollBar != null)
            {
                melrorixDataGrid.scrollBar.IsEnabled = !melrorixDataGrid.IsBusy;
            }
        }
        #endregion

        #region TireLoadingProperty
        /// <summary>
        /// TireLoadingProperty 改变的时候调用
        /// </summary>
        /// <param name="obj">MelrorixDataGrid 本身</param>
        /// <param name="args">改变参数</param>
        public static void TireLoadingPropertyChangedCallback(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {

        }
        #endregion

        #region 私有变量
        /// <summary>
        /// Anchor row as an absolute index. Plain and Ctrl clicks set it; Shift clicks keep it so a
        /// range runs from it. It is -1 until the first click. A press on the header, or past the
        /// last row, sets it to the total count, and that value keeps the editor-load tick from
        /// calling GridEditorLoad.
        /// </summary>
        private int currentRowIndex = -1;
        /// <summary>
        /// Compared with the tag of each load request in LoadData; a request whose tag differs is
        /// dropped, both before and after the fetch.
        /// </summary>
        private String lock1 = MyTools.NewGuid();
        /// <summary>
        /// Last mouse press or release state. DataGridIsOptKeyDown reads it to decide whether a
        /// drag selection is in progress.
        /// </summary>
        private DataGridMouseStatu dataGridMouseStatu = DataGridMouseStatu.None;

        /// <summary>
        /// Maps a row id to that row's position relative to the page start when it was selected. It
        /// is null until the host assigns it, and while it is null every selection change does
        /// nothing and every lookup reports the row as not selected.
        /// </summary>
        private ConcurrentDictionary<long, int> selectIndexDic = null;
        public ConcurrentDictionary<long, int> SelectIndexDic
        {
            get { return selectIndexDic; }
            set { selectIndexDic = value; }
        }

        /// <summary>
        /// String instance used only as the monitor for the Dic helper methods below.
        /// </summary>
        private String lock2 = MyTools.NewGuid();
        private Dictionary<string, object> valueDictionary = new Dictionary<string, object>();
        private String reserveGuid = MyTools.NewGuid();
        /// <summary>
        /// When running, steps the view one row down every 50 ms while the left button is held.
        /// </summary>
        private DispatcherTimer dispatcherTimer_ScrollBarMoveDown = new DispatcherTimer();
        private bool isToggleSelect = false;

        /// <summary>
        /// Absolute index of the first row on the current page. LoadData writes it on a thread-pool
        /// thread, and every other method adds it to a page-relative row index to get an absolute
        /// one.
        /// </summary>
        private int loadDataBeginIndex = 0;

        /// <summary>
        /// Restarted on each selecting press; its tick waits for the left button to be released
        /// before calling GridEditorLoad.
        /// </summary>
        private DispatcherTimer dispatcherTimer_GridEditorLoad = new DispatcherTimer();

        private ScrollBar verticalScrollBar;
        /// <summary>
        /// Vertical bar outside the grid whose Value is the absolute index of the first shown row,
        /// from 0 to topUnvisualRowCount. It must be assigned before InitControl is called.
        /// </summary>
        public ScrollBar scrollBar
        {
            get { return verticalScrollBar; }
            set { verticalScrollBar = value; }
        }
        /// <summary>
        /// Largest allowed first-row index: the total count minus the visible row count, never
        /// below 0. SetVisualRowCount and SetTotalCount keep it in step.
        /// </summary>
        private int topUnvisualRowCount = 0;
        /// <summary>
        /// Copy of the scroll bar value taken on the UI thread, so GetLoadDataBeginIndex can read
        /// it from a thread-pool thread.
        /// </summary>
        private double scrollBarValue = 0;
        /// <summary>
        /// With Single, a plain click replaces the selection with the clicked row. Any other value
        /// makes a plain click toggle the row.
        /// </summary>
        private DataGridSelectionType dataGridSelectionType = DataGridSelectionType.Single;

        /// <summary>
        /// Number of whole rows that fit below the header, recomputed on each size change.
        /// </summary>
        private int visualRowCount = 0;

        /// <summary>
        /// When true, the move-down timer stops at its next tick instead of stepping; the flag
        /// below does the same for the move-up timer.
        /// </summary>
        private bool scrollBarIsNotAllowMoveDown = false;

        private bool scrollBarIsNotAllowMoveUp = false;

        /// <summary>
        /// Load requests. LoadDataAsync takes them one at a time and hands only the newest one to
        /// the thread pool.
        /// </summary>
        private BlockingCollection<TaggedItem> loadDataQueue = new BlockingCollection<TaggedItem>();
        private Thread thread_LoadDataAsync = null;
        /// <summary>
        /// Loaded pages waiting for RefreshDataGridItems, which applies only the newest one.
        /// </summary>
        private BlockingCollection<ItemContainer> refreshItemsQueue = new BlockingCollection<ItemContainer>();
        private Thread thread_RefreshDataGridItems = null;
        /// <summary>
        /// Its token is passed to both worker threads. Cancelling it makes their blocking Take
        /// throw, and the threads then return.
        /// </summary>
        private CancellationTokenSource workerCancel = new CancellationTokenSource();

        /// <summary>
        /// Total number of rows in the data set; used to clamp clicks and to size the scroll range.
        /// </summary>
        private int totalCount = 0;
        private DispatcherTimer dispatcherTimer_ScrollBarMoveUp = new DispatcherTimer();
        #endregion

        #region 构造函数

        /// <summary>
        /// 无参构造函数
        /// </summary>
        public MelrorixDataGrid() : base()
        {
            CanUserSortColumns = true;
            CanUserAddRows = false;
            // Header and row heights feed the row-count and hit-test arithmetic in
            // MelrorixDataGrid_SizeChanged and GetRowIndexByMousePosition. Changing them changes
            // every row index derived from the mouse.
            ColumnHeaderHeight = 32;
            RowHeight = 32;
            HorizontalScrollBarVisibility = ScrollBarVisibility.Visible;
            // Built-in vertical scrolling is off. Which rows appear is decided by the external
            // scrollBar and by page loading, not by scrolling inside the grid.
            VerticalScrollBarVisibility = ScrollBarVisibility.Disabled;
            AutoGenerateColumns = false;
        }
        #endregion

        /// <summary>
        /// 初始化事件
        /// </summary>
        public void InitControl()
        {
            // Every call adds all handlers again, so calling InitControl twice makes each event
            // fire its handler twice.
            this.SelectionChanged += MelrorixDataGrid_SelectionChanged;
            this.SizeChanged += MelrorixDataGrid_SizeChanged;
            this.PreviewMouseWheel += MelrorixDataGrid_PreviewMouseWheel;
            this.PreviewMouseLeftButtonDown += MelrorixDataGrid_PreviewMouseLeftButtonDown;
            this.PreviewMouseRightButtonDown += MelrorixDataGrid_PreviewMouseRightButtonDown;
            this.PreviewMouseLeftButtonUp += MelrorixDataGrid_PreviewMouseLeftButtonUp;
            this.PreviewMouseDoubleClick += MelrorixDataGrid_PreviewMouseDoubleClick;
            this.Sorting += MelrorixDataGrid_Sorting;
            this.Unloaded += MelrorixDataGrid_Unloaded;
            // scrollBar must already be set at this point, or this subscription throws.
            this.scrollBar.PreviewMouseLeftButtonUp += scrollBarPreviewMouseLeftButtonUp;
            this.scrollBar.PreviewMouseWheel += scrollBarPreviewMouseWheel;
            this.scrollBar.ValueChanged += scrollBarValueChanged;
            this.scrollBar.Scroll += scrollBarScroll;

            // All three timers tick every 50 ms. The two scroll timers move one row per tick, so
            // holding the button scrolls about 20 rows per second.
            dispatcherTimer_ScrollBarMoveDown.Interval = new TimeSpan(0, 0, 0, 0, 50);
            dispatcherTimer_ScrollBarMoveDown.Tick += dispatcherTimer_ScrollBarMoveDown_Tick;

            dispatcherTimer_ScrollBarMoveUp.Interval = new TimeSpan(0, 0, 0, 0, 50);
            dispatcherTimer_ScrollBarMoveUp.Tick += dispatcherTimer_ScrollBarMoveUp_Tick;

            dispatcherTimer_GridEditorLoad.Interval = new TimeSpan(0, 0, 0, 0, 50);
            dispatcherTimer_GridEditorLoad.Tick += dispatcherTimer_GridEditorLoad_Tick;
        }

        /// <summary>
        /// 左击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MelrorixDataGrid_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                // Focus and the host's editor save run before any selection change.
                this.Focus();
                if (GridEditorSave != null)
                {
                    GridEditorSave();
                }
                Point point = Mouse.GetPosition(this);
                // Only presses below the header can select. A press on the header sets
                // currentRowIndex to the total count, which later stops the editor-load tick from
                // calling GridEditorLoad.
                if (point.Y > this.ColumnHeaderHeight)
                {
                    // Shift keeps the anchor in currentRowIndex and selects the range up to the
                    // clicked row. If the pointer is not over a data row, control falls through to
                    // the Ctrl and plain-click branches.
                    if (Keyboard.IsKeyDown(Key.LeftShift) == true || Keyboard.IsKeyDown(Key.RightShift) == true)
                    {
                        int rowIndex = GetRowIndexByMousePosition();
                        // -1 is the header band, -2 is above the grid and -3 is below the last
                        // visible row. rowIndex is within the page, so adding loadDataBeginIndex
                        // gives the absolute row; for example, row 3 on a page that starts at 100
                        // is row 103.
                        if (rowIndex != -3 && rowIndex != -2 && rowIndex != -1)
                        {
                            dataGridMouseStatu = DataGridMouseStatu.ShiftDown;
                            // The clicked row is passed without a total-count check;
                            // SetDataGridSelected clamps it to the last row.
                            SetDataGridSelected(rowIndex + loadDataBeginIndex);
                            return;
                        }
                    }
                    if (Keyboard.IsKeyDown(Key.LeftCtrl) == true || Keyboard.IsKeyDown(Key.RightCtrl) == true)
                    {
                        int rowIndex = GetRowIndexByMousePosition();
                        if (rowIndex != -3 && rowIndex != -2 && rowIndex != -1)
                        {
                            currentRowIndex = rowIndex + loadDataBeginIndex;
                            // A press in the empty area under the last data row, which can happen
                            // on a short final page, selects nothing. The anchor becomes the total
                            // count instead.
                            if (currentRowIndex < GetTotalCount())
                            {
                                dataGridMouseStatu = DataGridMouseStatu.CtrDown;
                                SetDataGridSelected(rowIndex + loadDataBeginIndex);
                            }
                            else
                            {
                                currentRowIndex = GetTotalCount();
                            }
                        }
                        return;
                    }
                    else
                    {
                        int rowIndex = GetRowIndexByMousePosition();
                        if (rowIndex != -3 && rowIndex != -2 && rowIndex != -1)
                        {
                            currentRowIndex = rowIndex + loadDataBeginIndex;
                            if (currentRowIndex < GetTotalCount())
                            {
                                dataGridMouseStatu = DataGridMouseStatu.Down;
                                SetDataGridSelected(rowIndex + loadDataBeginIndex);
                            }
                            else
                            {
                                currentRowIndex = GetTotalCount();
                            }
                        }
                        return;
                    }
                }
                else
                {
                    currentRowIndex = GetTotalCount();
                }
            }
            catch (Exception ex)
            {

            }
            return;
        }

        /// <summary>
        /// 左击抬起时间
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MelrorixDataGrid_PreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            try
            {
                // Only the release state is recorded. The scroll and editor timers read
                // Mouse.LeftButton directly, and DataGridIsOptKeyDown treats any Up state as no
                // drag.
                if (Keyboard.IsKeyDown(Key.LeftShift) == true || Keyboard.IsKeyDown(Key.RightShift) == true)
                {
                    dataGridMouseStatu = DataGridMouseStatu.ShiftUp;
                    return;
                }
                if (Keyboard.IsKeyDown(Key.LeftCtrl) == true || Keyboard.IsKeyDown(Key.RightCtrl) == true)
                {
                    dataGridMouseStatu = DataGridMouseStatu.CtrUp;
                    return;
                }
                else
                {
                    dataGridMouseStatu = DataGridMouseStatu.Up;
                    return;
                }
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// 双击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MelrorixDataGrid_PreviewMouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            try
            {
                // Every modifier branch has the same outcome: a data row on the page whose
                // absolute index is below the total count is passed to GridDoubleClick.
                Point point = Mouse.GetPosition(this);
                if (point.Y > this.ColumnHeaderHeight)
                {
                    if (Keyboard.IsKeyDown(Key.LeftShift) == true || Keyboard.IsKeyDown(Key.RightShift) == true)
                    {
                        int rowIndex = GetRowIndexByMousePosition();
                        if (rowIndex != -3 && rowIndex != -2 && rowIndex != -1 && (rowIndex + loadDataBeginIndex) < GetTotalCount())
                        {
                            if (GridDoubleClick != null)
                            {
                                GridDoubleClick(rowIndex + loadDataBeginIndex);
                            }
                            return;
                        }
                    }
                    if (Keyboard.IsKeyDown(Key.LeftCtrl) == true || Keyboard.IsKeyDown(Key.RightCtrl) == true)
                    {
                        int rowIndex = GetRowIndexByMousePosition();
                        if (rowIndex != -3 && rowIndex != -2 && rowIndex != -1 && (rowIndex + loadDataBeginIndex) < GetTotalCount())
                        {
                            if (GridDoubleClick != null)
                            {
                                GridDoubleClick(rowIndex + loadDataBeginIndex);
                            }
                        }
                    }
                    else
                    {
                        int rowIndex = GetRowIndexByMousePosition();
                        if (rowIndex != -3 && rowIndex != -2 && rowIndex != -1 && (rowIndex + loadDataBeginIndex) < GetTotalCount())
                        {
                            if (GridDoubleClick != null)
                            {
                                GridDoubleClick(rowIndex + loadDataBeginIndex);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// 右击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MelrorixDataGrid_PreviewMouseRightButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                // A right press only focuses the grid and runs the editor save. It does not change
                // the selection or currentRowIndex.
                this.Focus();
                if (GridEditorSave != null)
                {
                    GridEditorSave();
                }
                return;
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// 滚轮事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MelrorixDataGrid_PreviewMouseWheel(object sender, MouseWheelEventArgs e)
        {
            try
            {
                // Each wheel event moves the page by exactly one row, whatever the size of Delta.
                // Nothing happens while the left or right button is held.
                if (e.Delta != 0 && !MouseButtonIsPrssed())
                {
                    // A positive Delta (wheel rotated away from the user) moves up one row until
                    // Value reaches 0. A negative Delta moves down until Value reaches
                    // topUnvisualRowCount.
                    if (e.Delta > 0)
                    {
                        if (scrollBar.Value > 0)
                        {
                            scrollBar.Value--;
                            this.RefreshDataGridItemsAndData();
                        }
                    }
                    else
                    {
                        if (scrollBar.Value < topUnvisualRowCount)
                        {
                            scrollBar.Value++;
                            this.RefreshDataGridItemsAndData();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// 排序
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MelrorixDataGrid_Sorting(object sender, DataGridSortingEventArgs e)
        {
            try
            {
                // Clicking a header cycles through none, descending, ascending and back to none.
                // Setting e.Handled stops DataGrid from sorting the page itself, so only the
                // header glyph changes here and the host reorders the data through
                // GridSortBindingDataIndex.
                if (e.Column.SortDirection == null)
                {
                    e.Column.SortDirection = ListSortDirection.Descending;
                    e.Handled = true;
                    if (GridSortBindingDataIndex != null)
                    {
                        GridSortBindingDataIndex(e.Column.SortMemberPath, ListSortDirection.Descending);
                    }
                }
                else if (e.Column.SortDirection == ListSortDirection.Descending)
                {
                    e.Column.SortDirection = ListSortDirection.Ascending;
                    e.Handled = true;
                    if (GridSortBindingDataIndex != null)
                    {
                        GridSortBindingDataIndex(e.Column.SortMemberPath, ListSortDirection.Ascending);
                    }
                }
                else if (e.Column.SortDirection == ListSortDirection.Ascending)
                {
                    e.Column.SortDirection = null;
                    e.Handled = true;
                    if (GridSortBindingDataIndex != null)
                    {
                        GridSortBindingDataIndex("", null);
                    }

                }
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// 选中事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MelrorixDataGrid_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                // WPF's own selection is cleared on every change, so DataGrid never drives row
                // highlighting. Clearing raises this event again, and that call finds nothing left
                // to clear.
                this.SelectedItem = null;
                if (this.SelectedItems.Count > 0)
                {
                    this.SelectedItems.Clear();
                }
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// 改变大小事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MelrorixDataGrid_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            try
            {
                // Counts the whole rows that fit: take off the header and another 20 units, divide
                // by RowHeight and round down. For example, height 400 with a 32-unit header and
                // 32-unit rows gives (400 - 32 - 20) / 32 = 10.875, so 10 rows.
                int visualRowCount = int.Parse(Math.Floor((e.NewSize.Height - ColumnHeaderHeight - 20) / RowHeight).ToString("f0"));
                if (visualRowCount < 0)
                {
                    visualRowCount = 0;
                }
                // Only a change in the number of fitting rows updates the scroll range and
                // refreshes. A resize that keeps the same count does nothing.
                if (visualRowCount != GetVisualRowCount())
                {
                    SetVisualRowCount(visualRowCount);
                    ResetScrollBar();
                    this.RefreshDataGridItemsAndData();
                }
            }
            catch (Exception ex)
            {

            }
        }

        /// <summary>
        /// 滚动条页识别事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void scrollBarPreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            try
            {
                // A release on the scroll bar sets the Up state, so DataGridIsOptKeyDown stops the
                // edge selection in RefreshDataGridItems.
                dataGridMouseStatu = DataGridMouseStatu.Up;
                RefreshDataGridItemsAndData();
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// 滚动条识别鼠标滚轮事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void scrollBarPreviewMouseWheel(object sender, MouseWheelEventArgs e)
        {
            try
            {
                if (e.Delta != 0 && !MouseButtonIsPrssed())
                {
                    if (e.Delta > 0)
                    {
                        if (scrollBar.Value > 0)
                        {
                            scrollBar.Value--;
                            RefreshDataGridItemsAndData();
                        }
                    }
                    else
                    {
                        if (scrollBar.Value < topUnvisualRowCount)
                        {
                            scrollBar.Value++;
                            RefreshDataGridItemsAndData();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// scrollBar位置变化之后的事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void scrollBarScroll(object sender, ScrollEventArgs e)
        {
            this.RefreshDataGridItemsAndData();
        }

        /// <summary>
        /// scrollBar事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void scrollBarValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            // Only the cached copy is updated here; dragging the thumb triggers the refresh
            // through the Scroll event instead.
            scrollBarValue = e.NewValue;
        }

        /// <summary>
        /// 重置滚动条
        /// </summary>
        private void ResetScrollBar()
        {
            try
            {
                if (scrollBar != null)
                {
                    // Invoke runs DoResetScrollBar on the scroll bar's dispatcher and waits for
                    // it. The range is therefore set before the refresh that follows in
                    // MelrorixDataGrid_SizeChanged.
                    scrollBar.Dispatcher.Invoke(new Action(DoResetScrollBar));
                }
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// 重置滚动条
        /// </summary>
        private void DoResetScrollBar()
        {
            // Maximum is the largest first-row index, so Value maps one-to-one onto the page
            // start.
            scrollBar.Maximum = topUnvisualRowCount;
            // The bar is enabled only when the visible rows do not exceed the total count. When it
            // is disabled, it is put back at 0 so the page starts at the first row.
            scrollBar.IsEnabled = GetVisualRowCount() <= GetTotalCount();
            double thumbPercent = 0.2;
            // WPF sizes the thumb as ViewportSize / (range + ViewportSize). With 0.2 the viewport
            // is range / 4, so the thumb always takes a fifth of the track; for example, range 100
            // gives viewport 25, and 25 / 125 = 0.2.
            scrollBar.ViewportSize = ((scrollBar.Maximum - scrollBar.Minimum) * thumbPercent) / (1 - thumbPercent);
            if (scrollBar.IsEnabled == false)
            {
                scrollBar.Value = 0;
            }

            // A busy grid keeps its bar disabled even when the row counts would allow scrolling.
            if (IsBusy)
            {
                scrollBar.IsEnabled = false;
            }
        }

        /// <summary>
        /// 定时器下行事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dispatcherTimer_ScrollBarMoveDown_Tick(object sender, EventArgs e)
        {
            try
            {
                // The timer stops itself once the left button is up or moving down is blocked.
                // Otherwise each tick moves one row down until the last page is reached.
                if (Mouse.LeftButton == MouseButtonState.Released || scrollBarIsNotAllowMoveDown)
                {
                    dispatcherTimer_ScrollBarMoveDown.Stop();
                    return;
                }
                else//往下拉
                {
                    if (scrollBar.Value < topUnvisualRowCount)
                    {
                        scrollBar.Value++;
                        RefreshDataGridItemsAndData();
                    }
                }
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// 编辑器加载定时器
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dispatcherTimer_GridEditorLoad_Tick(object sender, EventArgs e)
        {
            try
            {
                // While the button is still down, the tick does nothing and the timer keeps
                // running. On release the state becomes Up and the timer stops. GridEditorLoad
                // then runs unless currentRowIndex holds the total-count value left by a header or
                // empty-area press.
                if (Mouse.LeftButton == MouseButtonState.Released)
                {
                    dataGridMouseStatu = DataGridMouseStatu.Up;
                    dispatcherTimer_GridEditorLoad.Stop();
                    if (Items != null)
                    {
                        if (currentRowIndex != GetTotalCount())
                        {
                            if (GridEditorLoad != null)
                            {
                                GridEditorLoad();
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// 定时器上行事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dispatcherTimer_ScrollBarMoveUp_Tick(object sender, EventArgs e)
        {
            try
            {
                // Mirror of the move-down tick: it stops on release or when moving up is blocked,
                // and otherwise steps one row up until Value is 0.
                if (System.Windows.Input.Mouse.LeftButton == MouseButtonState.Released || scrollBarIsNotAllowMoveUp)
                {
                    dispatcherTimer_ScrollBarMoveUp.Stop();
                    return;
                }
                else//往上拽
                {
                    if (scrollBar.Value > 0)
                    {
                        scrollBar.Value--;
                        RefreshDataGridItemsAndData();
                    }
                }
            }
            catch (Exception ex)
            {
            }
        }

        protected void DicIndexPosAdd(long uuid, int post)
        {
            // Adds the id under lock2 only when it is absent, so the first stored position is kept
            // and duplicates are ignored. post is page-relative.
            lock (lock2)
            {
                if (SelectIndexDic != null)
                {
                    int storedPost = 0;
                    if (!SelectIndexDic.TryGetValue(uuid, out storedPost))
                    {
                        SelectIndexDic.TryAdd(uuid, post);
                    }
                }
            }
        }

        protected void DicIndexPosClear()
        {
            // Empties the selection map under lock2; does nothing while the map is null.
            lock (lock2)
            {
                if (SelectIndexDic != null)
                {
                    SelectIndexDic.Clear();
                }
            }
        }
        protected void DicIndexPosRemove(long uuid)
        {
            // Removes the id under lock2 if it is present; unknown ids are ignored.
            lock (lock2)
            {
                if (SelectIndexDic != null)
                {
                    int storedPost = 0;
                    if (SelectIndexDic.TryGetValue(uuid, out storedPost))
                    {
                        SelectIndexDic.TryRemove(uuid, out storedPost);
                    }
                }
            }
        }

        protected bool DicIndexPosTryGetValue(long uuid)
        {
            // Reports only whether the id is selected; the stored position is not returned.
            lock (lock2)
            {
                if (SelectIndexDic != null)
                {
                    int storedPost = 0;
                    if (SelectIndexDic.TryGetValue(uuid, out storedPost))
                    {
                        return true;
                    }
                    return false;
                }
                return false;
            }
        }

        /// <summary>
        /// 设置位置字典
        /// </summary>
        /// <param name="beginIndex">开始位置</param>
        /// <param name="endIndex">结束位置</param>
        private void SetDicIndexPos(int beginIndex, int endIndex)
        {
            try
            {
                // The two ends are ordered, so the host is always asked from the lower absolute
                // index to the higher one. index starts at the lower end and advances once per
                // returned id. For example, anchor 5 and click 2 on a page starting at 0 asks for
                // (2, 5) and stores positions 2, 3, 4 and 5.
                if (GridGetIndexByPost != null)
                {
                    List<long> list = new List<long>();
                    int index;
                    if (endIndex <= beginIndex)
                    {
                        index = endIndex;
                        list = GridGetIndexByPost(endIndex, beginIndex);
                    }
                    else
                    {
                        index = beginIndex;
                        list = GridGetIndexByPost(beginIndex, endIndex);
                    }
                    if (list != null && list.Count > 0)
                    {
                        foreach (long uuid in list)
                        {
                            // Ids that are already selected keep their old position and only new
                            // ones are added, so this range step never removes rows.
                            if (!DicIndexPosTryGetValue(uuid))
                            {
                                DicIndexPosAdd(uuid, index - loadDataBeginIndex);
                            }
                            index++;
                        }
                        // The count and row flags are updated only when the host returned at least
                        // one id.
                        if (GridSelectCountChanged != null)
                        {
                            GridSelectCountChanged();
                        }
                        SetGridSelectValues();
                    }
                }
            }
            catch (Exception ex)
            {
            }
        }       

        /// <summary>
        /// 卸载事件
        /// </summary>
        private void MelrorixDataGrid_Unloaded(object sender, RoutedEventArgs e)
        {
            // Worker threads end here and are started again by the next refresh.
            workerCancel.Cancel();
            // A fresh source is needed because a cancelled token stays cancelled. Clearing the
            // thread fields lets RefreshDataGridItemsAndData start new workers, and requests still
            // queued stay in place for them.
            workerCancel = new CancellationTokenSource();
            thread_RefreshDataGridItems = null;
            thread_LoadDataAsync = null;
        }

        /// <summary>
        /// 刷新列表与数据
        /// </summary>
        private void RefreshDataGridItemsAndData()
        {
            try
            {
                // Both worker threads are started lazily on a refresh and then live until the
                // grid is unloaded, as background threads, so they do not keep the process
                // alive.
                if (thread_RefreshDataGridItems == null)
                {
                    thread_RefreshDataGridItems = new Thread(RefreshDataGridItems);
                    thread_RefreshDataGridItems.IsBackground = true;
                    // Each worker gets the token that is current at its start, so the next
                    // Unloaded ends exactly these threads.
                    thread_RefreshDataGridItems.Start(workerCancel.Token);
                }
                if (thread_LoadDataAsync == null)
                {
                    thread_LoadDataAsync = new Thread(LoadDataAsync);
                    thread_LoadDataAsync.IsBackground = true;
                    thread_LoadDataAsync.Start(workerCancel.Token);
                }
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// 设置选中
        /// </summary>
        /// <param name="rowIndex">选中的</param>
        private void SetDataGridSelected(int rowIndex)
        {
            try
            {
                // A row past the end is clamped to the last row; for example, with a total of 50,
                // row 57 becomes 49. With a total of 0 the result is -1.
                if (GetTotalCount() <= rowIndex)
                {
                    rowIndex = GetTotalCount() - 1;
                }
                // Nothing is selected until a plain or Ctrl click has set currentRowIndex, since
                // it starts at -1.
                if (currentRowIndex >= 0 && Items != null)
                {
                    // Stop followed by Start restarts the 50 ms wait, so GridEditorLoad follows
                    // only the latest press.
                    dispatcherTimer_GridEditorLoad.Stop();
                    dispatcherTimer_GridEditorLoad.Start();
                    if (IsShiftDown())
                    {
                        // With Shift held, the map is cleared and the whole range from the anchor
                        // in currentRowIndex to rowIndex is selected.
                        DicIndexPosClear();
                        this.SetDicIndexPos(currentRowIndex, rowIndex);
                    }
                    else if (IsCtrlDown())
                    {
                        // With Ctrl held, the clicked row is toggled: an id already in the map is
                        // removed, otherwise it is added at its page-relative position.
                        if (GridGetIndexByPost != null)
                        {
                            List<long> list = GridGetIndexByPost(rowIndex, rowIndex);
                            // When the host returns no id, id 0 is toggled.
                            long uuid = (list == null || list.Count <= 0) ? 0 : list[0];
                            if (DicIndexPosTryGetValue(uuid))
                            {
                                DicIndexPosRemove(uuid);
                                if (GridSelectCountChanged != null)
                                {
                                    GridSelectCountChanged();
                                }
                            }
                            else
                            {
                                DicIndexPosAdd(uuid, rowIndex - loadDataBeginIndex);
                                if (GridSelectCountChanged != null)
                                {
                                    GridSelectCountChanged();
                                }
                            }
                            SetGridSelectValues();
                        }
                    }
                    else if (GridGetIndexByPost != null)
                    {
                        // A press inside a BoxLabel toggles the row the same way as Ctrl, whatever
                        // the selection type.
                        if (GetContainerOfMouseOver<BoxLabel>() != null)
                        {
                            isToggleSelect = true;

                            List<long> list = GridGetIndexByPost(rowIndex, rowIndex);
                            long uuid = (list == null || list.Count <= 0) ? 0 : list[0];
                            if (DicIndexPosTryGetValue(uuid))
                            {
                                DicIndexPosRemove(uuid);
                                if (GridSelectCountChanged != null)
                                {
                                    GridSelectCountChanged();
                                }
                            }
                            else
                            {
                                DicIndexPosAdd(uuid, rowIndex - loadDataBeginIndex);
                                if (GridSelectCountChanged != null)
                                {
                                    GridSelectCountChanged();
                                }
                            }
                            SetGridSelectValues();
                            return;
                        }
                        else
                        {
                            // In Single mode a plain click replaces the selection with the anchor
                            // row. Here that equals the clicked row, because the plain-click
                            // caller set currentRowIndex to it just before.
                            if (dataGridSelectionType == DataGridSelectionType.Single)
                            {
                                DicIndexPosClear();

                                List<long> list = GridGetIndexByPost(currentRowIndex, currentRowIndex);
                                long uuid = (list == null || list.Count <= 0) ? 0 : list[0];
                                DicIndexPosAdd(uuid, currentRowIndex - loadDataBeginIndex);

                                if (GridSelectCountChanged != null)
                                {
                                    GridSelectCountChanged();
                                }
                                SetGridSelectValues();
                                return;
                            }
                            else
                            {
                                // Any other selection type makes a plain click toggle the clicked
                                // row.
                                isToggleSelect = true;

                                List<long> list = GridGetIndexByPost(rowIndex, rowIndex);
                                long uuid = (list == null || list.Count <= 0) ? 0 : list[0];
                                if (DicIndexPosTryGetValue(uuid))
                                {
                                    DicIndexPosRemove(uuid);
                                    if (GridSelectCountChanged != null)
                                    {
                                        GridSelectCountChanged();
                                    }
                                }
                                else
                                {
                                    DicIndexPosAdd(uuid, rowIndex - loadDataBeginIndex);
                                    if (GridSelectCountChanged != null)
                                    {
                                        GridSelectCountChanged();
                                    }
                                }
                                SetGridSelectValues();
                            }

                        }
                    }
                }
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// 设置选中
        /// </summary>
        private void SetGridSelectValues()
        {
            try
            {
                if (GridGetIndexByPost != null)
                {
                    // Walks every row object on the page, asks the host for its id at page start
                    // plus i, and reports whether it is selected. The host is called once per row,
                    // for example 10 times for a 10-row page.
                    for (int i = 0; i < Items.Count; i++)
                    {
                        object rowItem = Items[i];
                        List<long> list = GridGetIndexByPost(i + loadDataBeginIndex, i + loadDataBeginIndex);
                        long uuid = (list == null || list.Count <= 0) ? 0 : list[0];

                        if (DicIndexPosTryGetValue(uuid))
                        {
                            if (GridSetSelectValue != null)
                            {
                                GridSetSelectValue(rowItem, true);
                            }
                        }
                        else
                        {
                            if (GridSetSelectValue != null)
                            {
                                GridSetSelectValue(rowItem, false);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// 刷新DataGridItems
        /// </summary>
        /// <param name="state"></param>
        private void RefreshDataGridItems(object state)
        {
            while (true)
            {
                try
                {
                    // Take blocks until a page arrives or the token is cancelled. A page is
                    // applied only if no newer one is waiting, so older pages taken here are
                    // discarded.
                    ItemContainer container = refreshItemsQueue.Take((CancellationToken)state);
                    if (refreshItemsQueue.Count == 0)
                    {
                        ObservableCollection<object> source = null;
                        ObservableCollection<object> items = container.Items;
                        if (items != null)
                        {

                            // Collection changes run on the UI thread at Render priority and the
                            // worker waits for them, so the loop below sees the resized
                            // collection.
                            Dispatcher.Invoke(DispatcherPriority.Render, new Action(() =>
                            {
                                source = ItemsSource as ObservableCollection<object>;
                                // The first page becomes ItemsSource itself, and later pages are
                                // copied into that same collection.
                                if (ItemsSource == null)
                                {
                                    ItemsSource = items;
                                    source = ItemsSource as ObservableCollection<object>;
                                    return;
                                }
                                // The bound collection is trimmed from the end, or extended with
                                // the new items, until its count matches the page. For example, 10
                                // shown rows and a final page of 4 removes 6 rows.
                                int subNum = source.Count - items.Count;
                                if (subNum > 0)
                                {
                                    for (int i = 0; i < subNum; i++)
                                    {
                                        source.RemoveAt(source.Count - 1);
                                    }
                                }
                                if (subNum < 0)
                                {
                                    for (int i = source.Count; i < items.Count; i++)
                                    {
                                        source.Add(items[i]);
                                    }
                                }
                                return;
                            }));
                            // Each row object is then overwritten through GridCopyItem, so rows
                            // are reused rather than replaced.
                            for (int i = 0; i < items.Count; i++)
                            {
                                // While a plain or Shift press drags beyond the grid, the
                                // selection follows the edge: below the last row the last two page
                                // rows are compared, and above the first row the first two are
                                // compared.
                                if (MouseButtonIsPrssed() && DataGridIsOptKeyDown() && !IsCtrlDown())
                                {
                                    int mouseIndex = GetRowIndexByMousePosition();
                                    // mouseIndex -3 means below the rows and -2 means above them.
                                    // Each check is tied to the last or first loop index, so it
                                    // runs once per page.
                                    if (mouseIndex == -3 && i == items.Count - 1)
                                    {
                                        RefreshDataGridItem(i + loadDataBeginIndex - 1, i + loadDataBeginIndex);
                                    }
                                    if (mouseIndex == -2 && i == 0)
                                    {
                                        RefreshDataGridItem(i + loadDataBeginIndex + 1, i + loadDataBeginIndex);
                                    }
                                }
                                this.GridCopyItem(source[i], items[i]);
                            }

                            // Row flags are refreshed after every applied page, because the same
                            // row objects now hold different data.
                            SetGridSelectValues();
                        }
                        Thread.Sleep(1);
                    }
                }
                catch (OperationCanceledException)
                {
                    // Cancellation from Unloaded ends the thread. Any other exception is swallowed
                    // and the loop takes the next page.
                    return;
                }
                catch (Exception ex)
                {
                }
            }
        }

        private void RefreshDataGridItem(int row1, int row2)
        {
            try
            {
                // Compares two adjacent absolute rows. wantUuid is always the id at row1 and
                // noWantUuid the id at row2, whichever order the rows come in.
                if (row1 != row2)
                {
                    if (GridGetIndexByPost != null)
                    {
                        long noWantUuid = 0;
                        long wantUuid = 0;
                        if (row1 <= row2)
                        {
                            // For an ascending pair the host is asked for (row1, row2), and
                            // SetuuidAnduuid2 reads the first id as row1's and the second as
                            // row2's. With fewer than two ids, both stay 0.
                            SetuuidAnduuid2(row1, row2, ref noWantUuid, ref wantUuid);
                        }
                        else
                        {
                            // For a descending pair the host is asked for (row2, row1), so index 0
                            // holds row2's id and index 1 holds row1's.
                            List<long> rowIds = GridGetIndexByPost(row2, row1);
                            noWantUuid = rowIds[0];
                            wantUuid = rowIds[1];
                        }

                        // If the row at row2 is selected and the row at row1 is selected too, the
                        // row at row1 is deselected. For example, dragging below a page of rows
                        // 100 to 109 with both 108 and 109 selected removes 108.
                        if (DicIndexPosTryGetValue(noWantUuid))
                        {
                            if (DicIndexPosTryGetValue(wantUuid))
                            {
                                DicIndexPosRemove(wantUuid);
                                CheckGridSelectCountChanged();
                            }

                        }
                        else
                        {
                            // If the row at row2 is not selected but the row at row1 is, row2 is
                            // added at its page-relative position, which extends the selection
                            // onto the edge row.
                            if (DicIndexPosTryGetValue(wantUuid))
                            {
                                DicIndexPosAdd(noWantUuid, row2 - loadDataBeginIndex);
                                CheckGridSelectCountChanged();
                            }
                        }

                        SetGridSelectValues();
                    }
                }
            }
            catch (Exception ex)
            {
            }
        }

        private void CheckGridSelectCountChanged()
        {
            if (GridSelectCountChanged != null)
            {
                GridSelectCountChanged();
            }
        }

        private void SetuuidAnduuid2(int row1, int row2, ref long uuid, ref long uuid2)
        {
            if (GridGetIndexByPost != null)
            {
                // The first returned id goes to uuid2 and the second to uuid. RefreshDataGridItem
                // passes (noWantUuid, wantUuid), so it gets row2's id in the first ref and row1's
                // id in the second.
                List<long> list = GridGetIndexByPost(row1, row2);
                if (list != null && list.Count > 1)
                {
                    uuid2 = list[0];
                    uuid = list[1];
                }
            }
        }

        /// <summary>
        /// 异步加载数据
        /// </summary>
        /// <param name="state"></param>
        private void LoadDataAsync(object state)
        {
            while (true)
            {
                try
                {
                    // Take blocks until a request arrives. A request taken while newer ones are
                    // waiting is dropped, so only the newest reaches the thread pool.
                    TaggedItem taggedItem = loadDataQueue.Take((CancellationToken)state);
                    if (loadDataQueue.Count == 0)
                    {
                        // The load runs on the thread pool, so this thread returns at once to take
                        // the next request.
                        ThreadPool.QueueUserWorkItem(new WaitCallback(LoadData), taggedItem);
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
        /// 加载数据
        /// </summary>
        /// <param name="state"></param>
        private void LoadData(object state)
        {
            TaggedItem taggedItem = state as TaggedItem;
            if (taggedItem != null)
            {
                string tag = taggedItem.Tag;
                try
                {
                    // The page start comes from the cached scroll value and is stored in the field
                    // before the tag check, so every later row index uses this start.
                    int loadDataBeginIndex = GetLoadDataBeginIndex();
                    this.loadDataBeginIndex = loadDataBeginIndex;
                    if (tag == lock1)
                    {
                        // The rows to fetch are the visible count, or fewer when the data set is
                        // smaller. For example, 8 rows in total with 10 visible gives start 0 and
                        // fetches 8.
                        int loadCount = Math.Min(GetTotalCount() - loadDataBeginIndex, GetVisualRowCount());

                        ObservableCollection<object> items = GridLoadDataByPost(loadDataBeginIndex, loadCount);
                        // The tag is checked again after the host call, so a request whose tag no
                        // longer matches does not reach the refresh queue.
                        if (tag == lock1)
                        {
                            ItemContainer container = new ItemContainer();
                            container.Items = items;
                            refreshItemsQueue.Add(container);
                        }
                    }
                }
                catch (Exception ex)
                {
                }
            }
        }

        private int GetLoadDataBeginIndex()
        {
            try
            {
                // The cached value is rounded down and capped at topUnvisualRowCount; for example,
                // 12.7 gives 12, and 60 with a cap of 40 gives 40. Without a scroll bar, or on any
                // error, the start is 0.
                int beginIndex = 0;
                if (scrollBar != null)
                    beginIndex = Convert.ToInt32(Math.Floor(scrollBarValue));
                if (beginIndex > topUnvisualRowCount)
                    return topUnvisualRowCount;
                return beginIndex;
            }
            catch (Exception ex)
            {
                return 0;
            }
        }

        #region
        internal int GetVisualRowCount()
        {
            return visualRowCount;
        }
        private void SetVisualRowCount(int value)
        {
            visualRowCount = value;
            // topUnvisualRowCount is recomputed from both counts and floored at 0. For example, 50
            // rows with 10 visible gives 40, and 5 rows with 10 visible gives 0.
            topUnvisualRowCount = totalCount - visualRowCount;
            if (topUnvisualRowCount < 0)
            {
                topUnvisualRowCount = 0;
            }
        }

        internal int GetTotalCount()
        {
            return totalCount;
        }
        private void SetTotalCount(int value)
        {
            totalCount = value;
            // Same rule as in SetVisualRowCount, so either count can change first.
            topUnvisualRowCount = totalCount - visualRowCount;
            if (topUnvisualRowCount < 0)
            {
                topUnvisualRowCount = 0;
            }
        }

        private static T GetContainer<T>(UIElement element) where T : UIElement
        {
            T result;
            try
            {
                UIElement ancestor = element;
                // Walks up the visual tree from element and returns the first ancestor of type T,
                // or element itself if it matches. It returns null when the start is null or the
                // walk leaves the tree.
                while (true)
                {
                    if (ancestor == null)
                    {
                        return default(T);
                    }
                    if (ancestor is T)
                    {
                        break;
                    }
                    // A parent that is not a UIElement ends the walk, as if the top of the tree
                    // had been reached.
                    ancestor = (VisualTreeHelper.GetParent(ancestor) as UIElement);
                }
                result = (ancestor as T);
            }
            catch (Exception ex)
            {
                result = default(T);
            }
            return result;
        }

        private static T GetContainerOfMouseOver<T>() where T : UIElement
        {
            T result;
            try
            {
                // Starts from the element directly under the mouse; SetDataGridSelected uses this
                // to tell whether a press hit a BoxLabel.
                result = GetContainer<T>(Mouse.DirectlyOver as UIElement);
            }
            catch (Exception ex)
            {
                result = default(T);
            }
            return result;
        }

        /// <summary>
        /// 获取鼠标当前在第几行
        /// </summary>
        /// <returns></returns>
        private int GetRowIndexByMousePosition()
        {
            int resupost = 0;
            // The position is read inside InvokeHelper.InvokeOnCheck and handed back through the
            // captured resupost. RefreshDataGridItems calls this method from its worker thread.
            InvokeHelper.InvokeOnCheck(this, new Action(() =>
            {
                try
                {
                    Point point = Mouse.GetPosition(this);
                    // More than one unit above the grid gives -2.
                    if (point.Y < -1)
                    {
                        resupost = -2;
                        return;
                    }
                    // Below the last visible row gives -3; for example, 10 rows of 32 under a
                    // 32-unit header end at 352.
                    if (point.Y > RowHeight * GetVisualRowCount() + ColumnHeaderHeight)
                    {
                        resupost = -3;
                        return;
                    }
                    else
                    {
                        resupost = 0;
                        // The first i with yBelowHeader <= RowHeight * i gives row i - 1. For
                        // example, Y 50 is 18 below the header, first met at i = 1, so row 0. A
                        // point in the header band gives a negative or zero offset, met at i = 0,
                        // so -1.
                        double yBelowHeader = point.Y - ColumnHeaderHeight;
                        for (int i = 0; i <= GetVisualRowCount(); i++)
                        {
                            if (yBelowHeader <= RowHeight * i)
                            {
                                resupost = i - 1;
                                return;
                            }
                        }
                        resupost = -3;
                        return;
                    }
                }
                catch (Exception ex)
                {
                    // An error reports row 0.
                    resupost = 0;
                }
            }));
            return resupost;
        }

        /// <summary>
        /// 获取鼠标是否单击按下
        /// </summary>
        /// <returns></returns>
        private bool MouseButtonIsPrssed()
        {
            bool resu = false;
            InvokeHelper.InvokeOnCheck(this, () =>
            {
                try
                {
                    // Either the left or the right button counts as pressed. The result comes back
                    // through the captured resu, which stays false if the check throws.
                    if (Mouse.LeftButton == MouseButtonState.Pressed || Mouse.RightButton == MouseButtonState.Pressed)
                    {
                        resu = true;
                    }
                    else
                    {
                        resu = false;
                    }
                }
                catch (Exception ex)
                {

                }
            });

            return resu;
        }

        /// <summary>
        /// 获取是否Ctrl按下
        /// </summary>
        /// <returns></returns>
        private bool IsCtrlDown()
        {
            bool resu = false;
            InvokeHelper.InvokeOnCheck(this, () =>
            {
                try
                {
                    // Either Ctrl key counts, and the Shift check below works the same way with
                    // either Shift key.
                    if (Keyboard.IsKeyDown(Key.LeftCtrl) == true || Keyboard.IsKeyDown(Key.RightCtrl) == true)
                    {
                        resu = true;
                    }
                    else
                    {
                        resu = false;
                    }
                }
                catch (Exception ex)
                {

                }
            });
            return resu;
        }

        /// <summary>
        /// 获取是否shiftDown按下
        /// </summary>
        /// <returns></returns>
        private bool IsShiftDown()
        {
            bool resu = false;
            InvokeHelper.InvokeOnCheck(this, () =>
            {
                try
                {
                    if (Keyboard.IsKeyDown(Key.LeftShift) == true || Keyboard.IsKeyDown(Key.RightShift) == true)
                    {
                        resu = true;
                    }
                    else
                    {
                        resu = false;
                    }
                }
                catch (Exception ex)
                {

                }
            });
            return resu;
        }

        /// <summary>
        /// 获取鼠标是否按下
        /// </summary>
        /// <returns></returns>
        private bool DataGridIsOptKeyDown()
        {
            bool resu = false;
            InvokeHelper.InvokeOnCheck(this, () =>
            {
                try
                {
                    // True only for the three press states. Any Up state, or None before the first
                    // press, gives false.
                    if (dataGridMouseStatu == DataGridMouseStatu.Down || dataGridMouseStatu == DataGridMouseStatu.CtrDown || dataGridMouseStatu == DataGridMouseStatu.ShiftDown)
                    {
                        resu = true;
                    }
                    else
                    {
                        resu = false;
                    }
                }
                catch (Exception ex)
                {

                }
            });
            return resu;
        }
        #endregion
    }
}
