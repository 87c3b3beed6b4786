/*
 * Provides a grid of 7 rows by 24 columns of 26-pixel cells. The user drag-selects a rectangle,
 * gives the selected cells a decimal value, and runs of equal non-zero values are drawn as merged
 * span labels on an overlay grid. Each cell is a Label whose Content is a TopLabelCell holding
 * row, column and value. startLabel and endLabel mark the drag corners, and MutiSelected repaints
 * the rectangle between them. On mouse up or when leaving the grid, ProcessAfterSelected reports
 * the rectangle through AfterSelectedDelegate, together with the shared value or "<各异>" when the
 * values differ. SetSelecedCellValue writes values and rebuilds spans from the cells via
 * GetSpanLabels and AddSpanLables. InitLableDatas instead loads spans supplied by the caller.
 */
using RENNOTIA.Common;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Effects;

namespace Melrorix.StartUp.Controls
{
    /// <summary>
    /// Receives the selection's value text plus its inclusive row and column bounds, always with
    /// the smaller index as start.
    /// </summary>
    public delegate void AfterSelectedDelegate(string seletedVal, int startRow, int endRow, int startColumn, int endColumn);

    public partial class UCScheduleGrid : UserControl
    {
        public AfterSelectedDelegate AfterSelectedDelegate { get; set; }
        /// <summary>
        /// Holds all 168 cells in row-major order, so a cell's list index is row * 24 + column; for
        /// example, row 2 column 5 is 53.
        /// </summary>
        private List<Label> _topLabels = new List<Label>();
        /// <summary>
        /// Holds the labels inside the current drag rectangle; MutiSelected clears and refills it,
        /// and SetSelecedCellValue writes to these.
        /// </summary>
        private List<Label> selecedLabels = new List<Label>();
        private List<Label> spanLabels = new List<Label>();
        /// <summary>
        /// Stays null until the first mouse down, and until then MutiSelected and
        /// ProcessAfterSelected return at once.
        /// </summary>
        private Label startLabel;
        private Label endLabel;
        private const int CELL_WH = 26;
        private const int COLUMN_NUM = 24;
        private const int ROW_NUM = 7;
        /// <summary>
        /// Flat cell indexes covered by the current spans, rebuilt by AddSpanLables and checked
        /// when a deselected cell's style is restored.
        /// </summary>
        private List<int> _spanLabelIndexList = new List<int>();
        /// <summary>
        /// Stays null until InitLableDatas or SetSelecedCellValue assigns it; AddSpanLables
        /// iterates it.
        /// </summary>
        private List<SpanLabelCell> _spanLabelCellList;

        private Brush topLableBgNormalBrush = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromArgb(0, 255, 255, 255));
        private Brush topLableBorderNormalBrush = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromRgb(242, 242, 242));
        private Brush topLableBgSelectedBrush = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromArgb(150, 123, 174, 255));
        private Brush topLableBorderSelectedBrush = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromArgb(150, 123, 174, 255));
        /// <summary>
        /// The "seted" border and background are fully transparent, so cells under a span let the
        /// overlay label show through.
        /// </summary>
        private Brush topLableBorderSetedBrush = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromArgb(0, 255, 255, 255));
        private Brush topLableBgSetedBrush = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromArgb(0, 255, 255, 255));
        private Brush topLableBorderMouseDownBrush = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromRgb(70, 145, 255));
        private Brush topLableBorderHoverBrush = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromRgb(192, 192, 192));
        private Brush spanLableBorderBrush = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromRgb(242, 242, 242));
        private Brush spanLableBgBrush = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromArgb(200, 214, 231, 255));
        /// <summary>
        /// Border brushes saved on hover, keyed by the label's hash code, so the leave handler can
        /// put them back.
        /// </summary>
        private Dictionary<int, Brush> labelBrushDic = new Dictionary<int, Brush>();

        public UCScheduleGrid()
        {
            this.InitializeComponent();
            // Builds the cells before any other call, because every later method indexes
            // _topLabels.
            AddTopLables();            
        }

        /// <summary>
        /// 初始化跨度格
        /// </summary>
        /// <param name="spanLabelCellList"></param>
        public void InitLableDatas(List<SpanLabelCell> spanLabelCellList)
        {
            // Every cell is first reset to 0 with normal style, so cells outside the supplied
            // spans end up empty.
            _spanLabelCellList = spanLabelCellList;
            //清空时间段
            ClearTopLableDatas();
            AddSpanLables();
        }

        /// <summary>
        /// 设置已选中数据
        /// </summary>
        /// <param name="cellValue"></param>
        public void SetSelecedCellValue(decimal cellValue)
        {
            //获取已选中单元格
            //更新单元格数据
            foreach (var lb in selecedLabels)
            {
                // Only changes the stored value; styles are redrawn by the span rebuild below.
                SetTopLabelCellValue(lb, cellValue);
            }

            //重绘跨度格
            _spanLabelCellList = GetSpanLabels();
            AddSpanLables();
        }

        /// <summary>
        /// 获取跨度格数据
        /// </summary>
        /// <returns></returns>
        public List<SpanLabelCell> GetSpanLabelCells()
        {
            // Returns the stored list itself, which is null before any spans are set.
            return _spanLabelCellList;
        }

        public List<TopLabelCell> GetTopLabelCells()
        {
            // Reads every cell's TopLabelCell and sorts by its Index.
            return _topLabels.Select(m => (TopLabelCell)m.Content).OrderBy(m => m.Index).ToList();
        }

        private void EditGrid_MouseLeave(object sender, MouseEventArgs e)
        {
            //获取最新数值
            ProcessAfterSelected();
        }

        private void Label_MouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
        {
            // Hover borders only apply when no drag is in progress, so they do not disturb the
            // selection painting.
            if (Mouse.LeftButton != MouseButtonState.Pressed)
            {
                Label lb = (Label)sender;
                SetTopLabelHoverStyle(lb);
            }
        }

        private void Label_MouseLeave(object sender, System.Windows.Input.MouseEventArgs e)
        {
            if (Mouse.LeftButton != MouseButtonState.Pressed)
            {
                Label lb = (Label)sender;
                SetTopLabelLeaveStyle(lb);
            }
        }

        private void Label_MouseDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            Label lb = (Label)sender;
            // A press starts a one-cell selection, with both corners on the pressed cell.
            startLabel = (Label)sender;
            endLabel = (Label)sender;
            MutiSelected();
            // Applied after MutiSelected so the pressed cell's mouse-down border replaces the
            // selected border just painted.
            SetTopLabelMouseDownStyle(lb);
        }

        private void Label_MouseMove(object sender, System.Windows.Input.MouseEventArgs e)
        {
            if (System.Windows.Input.Mouse.LeftButton == System.Windows.Input.MouseButtonState.Pressed)
            {
                // Moving within the same cell raises repeated events; the selection is repainted
                // only when the pointer enters a new cell.
                if ((Label)sender == endLabel)
                {
                    return;
                }
                endLabel = (Label)sender;
                MutiSelected();
                // Dragging back onto the start cell restores its mouse-down border over the
                // selected style.
                if (startLabel == endLabel)
                {
                    SetTopLabelMouseDownStyle(endLabel);
                }
            }
        }

        private void Label_MouseUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            Label lb = (Label)sender;
            // A release on the start cell turns the mouse-down border into the plain selected
            // style before the result is reported.
            if (lb == startLabel)
            {
                SetTopLabelSelectedStyle(lb);
            }
            ProcessAfterSelected();
        }

        private void AddTopLables()
        {
            //填满表格
            for (int i = 0; i < ROW_NUM; i++)
            {
                // Fixed 26-pixel rows and columns make the grid 624 pixels wide by 182 high.
                EditGrid.RowDefinitions.Add(new RowDefinition() { Height = new GridLength(CELL_WH) });
            }
            for (int i = 0; i < COLUMN_NUM; i++)
            {
                EditGrid.ColumnDefinitions.Add(new ColumnDefinition() { Width = new GridLength(CELL_WH) });
            }
            EditGrid.Width = CELL_WH * COLUMN_NUM;
            EditGrid.Height = CELL_WH * ROW_NUM;
            //生成默认单元格

            for (int i = 0; i < ROW_NUM; i++)
            {
                for (int j = 0; j < COLUMN_NUM; j++)
                {
                    Label lbl = new Label();
                    lbl.SetValue(Grid.RowProperty, i);
                    lbl.SetValue(Grid.ColumnProperty, j);
                    lbl.Margin = new System.Windows.Thickness(0);
                    lbl.Height = CELL_WH;
                    lbl.BorderThickness = new System.Windows.Thickness(1);
                    lbl.HorizontalContentAlignment = System.Windows.HorizontalAlignment.Center;
                    lbl.MouseDown += new System.Windows.Input.MouseButtonEventHandler(Label_MouseDown);
                    lbl.MouseUp += new System.Windows.Input.MouseButtonEventHandler(Label_MouseUp);
                    lbl.MouseMove += new System.Windows.Input.MouseEventHandler(Label_MouseMove);
                    lbl.MouseEnter += new System.Windows.Input.MouseEventHandler(Label_MouseEnter);
                    lbl.MouseLeave += new System.Windows.Input.MouseEventHandler(Label_MouseLeave);
                    // Each cell starts with value 0 and normal style; adding in row-major order is
                    // what the index arithmetic elsewhere relies on.
                    lbl.Content = new TopLabelCell() { Row = i, Column = j };
                    SetTopLabelCellValue(lbl, 0);
                    SetTopLabelNormalStyle(lbl);

                    _topLabels.Add(lbl);
                    EditGrid.Children.Add(lbl);
                }
            }
            EditGrid.MouseLeave += new MouseEventHandler(EditGrid_MouseLeave);
        }

        /// <summary>
        /// 处理框选结果
        /// </summary>
        private void MutiSelected()
        {
            // Does nothing until a mouse down has set both corners.
            if (startLabel == null || endLabel == null)
            {
                return;
            }
            TopLabelCell startCell = (TopLabelCell)startLabel.Content;
            TopLabelCell endCell = (TopLabelCell)endLabel.Content;
            //清空以前选中样式
            foreach (var item in selecedLabels)
            {
                //处理跨度格中的标签
                if (!CheckTopLableIsOnSpanLabel(item))
                {
                    // Deselected cells go back to normal style, or to the transparent "seted"
                    // style if a span covers them, so the overlay stays visible.
                    SetTopLabelNormalStyle(item);
                }
                else
                {
                    SetTopLabelSetedStyle(item);
                }
            }
            selecedLabels.Clear();

            //根据选中坐标选中的标签，更改样式并添加到已选中集合
            for (int i = Math.Min(startCell.Row, endCell.Row); i <= Math.Max(startCell.Row, endCell.Row); i++)
            {
                // Loops run from min to max of the corner coordinates, so dragging up or left
                // selects the same rectangle. Example: start (1,20) and end (3,18) select rows 1–3
                // and columns 18–20, nine cells, the first at index 1 * 24 + 18 = 42.
                for (int j = Math.Min(startCell.Column, endCell.Column); j <= Math.Max(startCell.Column, endCell.Column); j++)
                {
                    int label_index = i * COLUMN_NUM + j;
                    Label lb = _topLabels[label_index];
                    selecedLabels.Add(lb);
                    SetTopLabelSelectedStyle(lb);
                }
            }
        }

        /// <summary>
        /// 左键按下 → 获取首个已选中单元格元素
        /// 左键抬起 → 再次点击重复元素抬起，如果不点击则无反应，用于界面新旧数据对比刷新
        /// 鼠标移动超过已选中单元格元素行、列集合 → 触发AfterSelected委托
        /// </summary>
        private void ProcessAfterSelected()
        {
            // Does nothing before the first press.
            if (startLabel == null || endLabel == null)
            {
                return;
            }
            TopLabelCell startCell = (TopLabelCell)startLabel.Content;
            TopLabelCell endCell = (TopLabelCell)endLabel.Content;

            // The reported value is the start cell's value, not the top-left corner's. Any other
            // cell in the rectangle holding a different value turns it into "<各异>" and ends both
            // loops. Example: values 2, 2, 5 give "<各异>"; all 2 give "2".
            decimal uniqueValue = startCell.CellValue;
            string seletedVal = uniqueValue.ToString();
            int startRow = Math.Min(startCell.Row, endCell.Row);
            int endRow = Math.Max(startCell.Row, endCell.Row);
            int startColumn = Math.Min(startCell.Column, endCell.Column);
            int endColumn = Math.Max(startCell.Column, endCell.Column);

            //比较数值与第一个是否相同
            for (int i = startRow; i <= endRow; i++)
            {
                for (int j = startColumn; j <= endColumn; j++)
                {
                    int label_index = i * COLUMN_NUM + j;
                    // Skips the start cell by matching the computed flat index against its Index.
                    if (label_index == startCell.Index)
                    {
                        //不对比第一个
                        continue;
                    }
                    decimal cellValue = ((TopLabelCell)_topLabels[label_index].Content).CellValue;
                    if (uniqueValue != cellValue)
                    {
                        seletedVal = "<各异>";
                        break;
                    }
                }
                if (seletedVal == "<各异>")
                {
                    break;
                }
            }

            //执行委托
            AfterSelectedDelegate?.Invoke(seletedVal, startRow, endRow, startColumn, endColumn);
        }

        /// <summary>
        /// 生成跨度格
        /// </summary>
        private void AddSpanLables()
        {
            // Removes all overlay labels and covered indexes before rebuilding them from
            // _spanLabelCellList.
            SpanLabelGrid.Children.Clear();
            spanLabels.Clear();
            _spanLabelIndexList.Clear();
            foreach (var item in _spanLabelCellList)
            {
                AddSpanLable(item);
                _spanLabelIndexList.AddRange(item.Indexs);
                //更改选中样式
                foreach (var ind in item.Indexs)
                {
                    // Each covered cell takes the span's value and becomes transparent, so cell
                    // data and overlay agree.
                    SetTopLabelCellValue(_topLabels[ind], item.CellValue);
                    SetTopLabelSetedStyle(_topLabels[ind]);
                }
            }
        }

        private void AddSpanLable(SpanLabelCell spanLabelCell)
        {
            Label lbl = new Label();
            // Margins place the label at its cell and fill the rest of the grid. Example: row 2,
            // start column 3, span 4 gives margins (78, 52, 442, 104) and width 104, since 78 +
            // 104 + 442 = 624 and 52 + 26 + 104 = 182.
            lbl.Margin = new System.Windows.Thickness(spanLabelCell.ColumnStart * CELL_WH, spanLabelCell.Row * CELL_WH, (COLUMN_NUM - spanLabelCell.Span - spanLabelCell.ColumnStart) * CELL_WH, (ROW_NUM - 1 - spanLabelCell.Row) * CELL_WH);
            lbl.Width = CELL_WH * spanLabelCell.Span;
            lbl.Height = CELL_WH;
            lbl.BorderThickness = new System.Windows.Thickness(1);
            lbl.HorizontalContentAlignment = System.Windows.HorizontalAlignment.Center;
            lbl.VerticalContentAlignment = System.Windows.VerticalAlignment.Center;
            lbl.Padding = new System.Windows.Thickness(0);
            lbl.FontSize = 11;
            SetSpanLableStyle(lbl);
            // The content copies row, start column and value, but not the span width.
            lbl.Content = new SpanLabelCell() { Row = spanLabelCell.Row, ColumnStart = spanLabelCell.ColumnStart, CellValue = spanLabelCell.CellValue };

            spanLabels.Add(lbl);
            SpanLabelGrid.Children.Add(lbl);
        }

        private void ClearTopLableDatas()
        {
            // Resets only the cells; the overlay is left for AddSpanLables to rebuild.
            foreach (var lb in _topLabels)
            {
                SetTopLabelCellValue(lb, 0);
                SetTopLabelNormalStyle(lb);
            }
        }

        /// <summary>
        /// 判断Label是否在_spanLables内部
        /// </summary>
        /// <param name="label"></param>
        /// <returns></returns>
        private bool CheckTopLableIsOnSpanLabel(Label label)
        {
            int label_index = ((TopLabelCell)label.Content).Index;
            // Checks with a linear search through the covered index list.
            return _spanLabelIndexList.Contains(label_index);
        }

        /// <summary>
        /// 通过当前顶级单元格得到跨度格
        /// </summary>
        private List<SpanLabelCell> GetSpanLabels()
        {
            // Scans each row left to right and merges adjacent cells with equal non-zero values
            // into one span.
            List<SpanLabelCell> spanLabelCellList = new List<SpanLabelCell>();
            for (int row = 0; row < ROW_NUM; row++)
            {
                // The column at which a new span must start. A zero cell moves it past itself, and
                // a value change sets it to the current column. Example: row [0,3,3,5,0,5] gives
                // spans (start 1, span 2, value 3), (3, 1, 5) and (5, 1, 5), so a zero gap splits
                // equal values.
                int colunm_valid = 0;
                // Reset for each row, so spans never run across rows.
                SpanLabelCell perv_lablecell = null;
                for (int column = 0; column < COLUMN_NUM; column++)
                {
                    int label_index = row * COLUMN_NUM + column;
                    TopLabelCell topLabelCell = (TopLabelCell)_topLabels[label_index].Content;
                    if (topLabelCell.CellValue == 0)
                    {
                        colunm_valid = column + 1;
                        continue;
                    }
                    if (perv_lablecell != null && topLabelCell.CellValue != perv_lablecell.CellValue)
                    {
                        colunm_valid = column;
                    }
                    //创建新跨度格
                    if (column == colunm_valid)
                    {
                        perv_lablecell = new SpanLabelCell() { Row = row, ColumnStart = column, Span = 1, CellValue = topLabelCell.CellValue };
                        spanLabelCellList.Add(perv_lablecell);
                    }
                    else if (topLabelCell.CellValue == perv_lablecell.CellValue)
                    {
                        // An equal value right after the current span widens it by one column.
                        perv_lablecell.Span = perv_lablecell.Span + 1;
                    }
                    else
                    {
                        colunm_valid = column;
                        column = column - 1;
                    }
                }
            }
            return spanLabelCellList;
        }

        /// <summary>
        /// 设置单元格数据
        /// </summary>
        /// <param name="lb"></param>
        /// <param name="cellValue"></param>
        private void SetTopLabelCellValue(Label lb, decimal cellValue)
        {
            ((TopLabelCell)(lb.Content)).CellValue = cellValue;
        }

        private void SetTopLabelHoverStyle(Label label)
        {
            // Any entry left for this label is replaced, so the saved brush is always the one in
            // use just before this hover.
            if (labelBrushDic.ContainsKey(label.GetHashCode()))
            {
                labelBrushDic.Remove(label.GetHashCode());
            }
            labelBrushDic.Add(label.GetHashCode(), label.BorderBrush);
            label.BorderBrush = topLableBorderHoverBrush;
        }

        private void SetTopLabelLeaveStyle(Label label)
        {
            if (labelBrushDic.ContainsKey(label.GetHashCode()))
            {
                // The saved brush is restored only if the border is still the hover brush; a press
                // or selection during the hover keeps its own border.
                if (label.BorderBrush == topLableBorderHoverBrush)
                {
                    label.BorderBrush = labelBrushDic[label.GetHashCode()];
                }
                labelBrushDic.Remove(label.GetHashCode());
            }
        }

        private void SetTopLabelNormalStyle(Label label)
        {
            label.BorderBrush = topLableBorderNormalBrush;
            label.Background = topLableBgNormalBrush;
        }

        private void SetTopLabelSelectedStyle(Label label)
        {
            label.BorderBrush = topLableBorderSelectedBrush;
            label.Background = topLableBgSelectedBrush;
        }

        private void SetTopLabelSetedStyle(Label label)
        {
            label.BorderBrush = topLableBorderSetedBrush;
            label.Background = topLableBgSetedBrush;
        }

        private void SetTopLabelMouseDownStyle(Label label)
        {
            // Changes only the border, so the selected background stays.
            label.BorderBrush = topLableBorderMouseDownBrush;
        }

        private void SetSpanLableStyle(Label label)
        {
            label.BorderBrush = spanLableBorderBrush;
            label.Background = spanLableBgBrush;
        }
    }
}
