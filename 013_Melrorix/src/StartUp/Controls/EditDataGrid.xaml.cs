using Melrorix.Framework;
using Melrorix.Framework.Database.Util;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;

namespace Melrorix.StartUp.Controls
{
    /// <summary>
    /// Interaction logic for EditDataGrid.xaml
    /// </summary>
    public partial class EditDataGrid : UserControl
    {
        /// <summary>
        /// Bounds of the rectangular selection, set by SetSelectedCells; -1 means no selection has
        /// been recorded yet. Values persist between commands, so an empty selection reuses the
        /// previous rectangle.
        /// </summary>
        private int cStart = -1;
        private int cLast = -1;
        private int rStart = -1;
        private int rLast = -1;

        public EditDataGrid()
        {
            InitializeComponent();
        }

        public void ClearColumns()
        {
            DGList.Columns.Clear();
        }

        public void AddColumn(string header, string bindingPath, int width = 100)
        {
            DataGridTextColumn column = new DataGridTextColumn() { Header = header, Width = width, Binding = new Binding(bindingPath) { Mode = BindingMode.TwoWay, UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged }, ElementStyle = (Style)Resources["CenterAlignmentStyle"], EditingElementStyle = (Style)Resources["TextBoxCenterAlignmentStyle"] };
            DGList.Columns.Add(column);
        }

        public void AddColumns<T>(IEnumerable<T> source, System.Linq.Expressions.Expression<Func<T, object>> columns, string[] headers, int[] widths)
        {
            ClearColumns();
            // Headers and widths are indexed by the built column keys, so both arrays need at
            // least as many entries as the expression yields.
            var keys =  ExpressionUtil.BuildColumns(columns).Select(m => m.Key).ToArray();
            for (int i = 0; i < keys.Length; i++)
            {
                var bindingPath = keys[i];
                var header = headers[i];
                var width = widths[i];
                AddColumn(header, bindingPath, width);
            }
            DGList.ItemsSource = source;
        }

        public void BindSource<T>(IEnumerable<T> source)
        {
            DGList.ItemsSource = source;
        }

        private void CopyCommand(object sender, ExecutedRoutedEventArgs e)
        {
            SetSelectedCells();
            StringBuilder sb = new StringBuilder();
            if (this.cStart >= 0 && this.rStart >= 0)
            {
                for (int r = this.rStart; r <= this.rLast; r++)
                {
                    for (int c = this.cStart; c <= this.cLast; c++)
                    {
                        try
                        {
                            // The value is read through the column's binding from the row's item, so
                            // a cell being edited or in a row not realized is copied as well.
                            sb.Append(DGList.ColumnFromDisplayIndex(c).OnCopyingCellClipboardContent(DGList.Items[r]));
                        }
                        catch { }
                        // Every cell keeps its tab, so the columns stay aligned.
                        sb.Append("\t");
                    }
                    // Every row ends with a tab before the line break, matching the tab-separated
                    // format Paste reads.
                    sb.Append("\r\n");
                }
            }
            if (sb != null && sb.Length > 0)
            {
                Clipboard.SetText(sb.ToString());
            }

        }
        private void PasteCommand(object sender, ExecutedRoutedEventArgs e)
        {
            string str = Clipboard.GetText();
            if (string.IsNullOrEmpty(str))
            {
                return;
            }
            SetSelectedCells();
            if (this.cStart > -1 && this.rStart > -1)
            {
                // Blank lines and empty cells are kept, so each value lands in its own row and
                // column and an empty one clears its cell. Only the line breaks that end the text
                // and the tabs that end a row (Copy ends each row with one) are trimmed.
                string[] rows = str.TrimEnd('\r', '\n').Split(new string[] { "\r\n" }, StringSplitOptions.None);

                // Clamps pasted rows to those left below the start row, so pasting 5 lines at row
                // 8 of 10 rows writes only rows 8 and 9.
                int cCount = Math.Min(rows.Length, DGList.Items.Count - this.rStart);
                for (int r = this.rStart; r < this.rStart + cCount; r++)
                {
                    string[] cells = rows[r - this.rStart].TrimEnd('\t').Split(new string[] { "\t" }, StringSplitOptions.None);

                    int bCount = Math.Min(cells.Length, DGList.Columns.Count - this.cStart);
                    for (int c = this.cStart; c < this.cStart + bCount; c++)
                    {
                        try
                        {
                            TextBlock tb = DGList.ColumnFromDisplayIndex(c).GetCellContent(DGList.Items[r]) as TextBlock;
                            if (tb == null) { continue; }
                            (tb.Parent as System.Windows.Controls.DataGridCell).Tag = tb.Text;
                            // Writes the TextBlock directly rather than the bound field, so the
                            // source object only changes if the binding pushes it back.
                            tb.Text = cells[c - cStart];
                        }
                        catch { }
                    }
                }
            }
        }
        private void DeleteCommand(object sender, ExecutedRoutedEventArgs e)
        {
            SetSelectedCells();
            if (this.cStart >= 0 && this.rStart >= 0)
            {
                for (int c = this.cStart; c <= this.cLast; c++)
                {
                    for (int r = this.rStart; r <= this.rLast; r++)
                    {
                        TextBlock tb = DGList.ColumnFromDisplayIndex(c).GetCellContent(DGList.Items[r]) as TextBlock;
                        if (tb != null)
                        {
                            (tb.Parent as System.Windows.Controls.DataGridCell).Tag = tb.Text;
                            tb.Text = "";
                        }
                    }
                }
            }
        }
        private void CutCommand(object sender, ExecutedRoutedEventArgs e)
        {
            // Copy must run before Delete, since Delete clears the text Copy reads.
            CopyCommand(sender, e);
            DeleteCommand(sender, e);
        }
        private void UndoCommand(object sender, ExecutedRoutedEventArgs e)
        {
            SetSelectedCells();
            if (this.cStart >= 0 && this.rStart >= 0)
            {
                for (int c = this.cStart; c <= this.cLast; c++)
                {
                    for (int r = this.rStart; r <= this.rLast; r++)
                    {
                        TextBlock tb = DGList.ColumnFromDisplayIndex(c).GetCellContent(DGList.Items[r]) as TextBlock;
                        if (tb == null) { continue; }
                        System.Windows.Controls.DataGridCell dgc = tb.Parent as System.Windows.Controls.DataGridCell;
                        if (dgc.Tag == null) { continue; }

                        // A cell with no saved Tag keeps its text; Tag is cleared afterwards so
                        // a second Undo does not reapply the value.
                        tb.Text = dgc.Tag as string;
                        dgc.Tag = null;
                    }
                }
            }
        }
        private int GetDGListRowIndex(object obj)
        { return DGList.Items.IndexOf(obj); }
        /// <summary>
        /// Takes the first and last selected cells as opposite corners; an empty selection returns
        /// early and leaves the previous bounds in place. Columns are kept as display positions,
        /// and the commands turn them back into columns with ColumnFromDisplayIndex, so after the
        /// user drags columns into a new order they act on the columns shown there.
        /// </summary>
        private void SetSelectedCells()
        {
            if (DGList.SelectedCells.Count < 1)
            {
                return;
            }
            DataGridCellInfo start = DGList.SelectedCells[0];
            DataGridCellInfo last = DGList.SelectedCells[DGList.SelectedCells.Count - 1];
            this.cStart = start.Column.DisplayIndex;
            this.cLast = last.Column.DisplayIndex;

            this.rStart = GetDGListRowIndex(start.Item);
            this.rLast = GetDGListRowIndex(last.Item);
        }

        /// <summary>
        /// Saves the text before an edit starts so Undo can restore it after typing.
        /// </summary>
        private void DGList_BeginningEdit(object sender, DataGridBeginningEditEventArgs e)
        {
            var content = e.Column.GetCellContent(DGList.Items[e.Row.GetIndex()]);
            TextBlock tb = content as TextBlock;
            (tb.Parent as System.Windows.Controls.DataGridCell).Tag = tb.Text;
        }

    }
}
