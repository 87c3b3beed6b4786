using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Melrorix.MyControl;
using Xunit;

namespace Melrorix.Tests.MyControls
{
    public class GridTests
    {
        private static MyDataGirdView Grid(Form form, DataTable table)
        {
            var grid = new MyDataGirdView { Dock = DockStyle.Fill, AutoGenerateColumns = false, AllowUserToAddRows = false };
            grid.Columns.Add(new MyDataGridViewTextBoxColumn { Name = "C_Name", DataPropertyName = "Name", HeaderText = "名称", Width = 120 });
            grid.Columns.Add(new MyDataGridViewTextAndImageColumn { Name = "C_Url", DataPropertyName = "Url", HeaderText = "URL", Width = 120, Image = new Bitmap(16, 16) });
            grid.Columns.Add(new MyDataGridViewImageDropDownColumn { Name = "C_Pause", DataPropertyName = "Pause", HeaderText = "启用/暂停", Width = 100, Image = new Bitmap(16, 16) });
            form.Controls.Add(grid);
            grid.DataSource = table;
            form.Show();
            Application.DoEvents();
            return grid;
        }

        private static DataTable Rows()
        {
            var table = new DataTable();
            table.Columns.Add("Name");
            table.Columns.Add("Url");
            table.Columns.Add("Pause");
            table.Rows.Add("鲜花", "http://a.example/", "启用");
            table.Rows.Add("蛋糕", "http://b.example/", "启用");
            return table;
        }

        [Fact]
        public void UserEditsCellsOfTheCustomColumns()
        {
            using (var form = new Form { Size = new Size(420, 200) })
            {
                DataTable table = Rows();
                MyDataGirdView grid = Grid(form, table);
                Assert.IsType<MyDataGridViewAutoFilterColumnHeaderCell>(grid.Columns["C_Url"].HeaderCell);

                grid.CurrentCell = grid["C_Url", 1];
                grid.BeginEdit(true);
                BaseControlsTests.Type(grid.EditingControl, "http://c.example/");
                grid.EndEdit();

                // The list opens on the cell's text; the user types the other state into it.
                grid.CurrentCell = grid["C_Pause", 0];
                grid.BeginEdit(false);
                Assert.Equal("启用", grid.EditingControl.Text);
                grid.EditingControl.Text = "";
                BaseControlsTests.Type(grid.EditingControl, "暂停");
                grid.EndEdit();

                Assert.Equal("暂停", table.Rows[0]["Pause"]);
                Assert.Equal("http://c.example/", table.Rows[1]["Url"]);
            }
        }

        [Fact]
        public void ClickOnTheHeaderFilterButtonOpensThePopupAndMarksTheColumn()
        {
            using (var form = new Form { Size = new Size(420, 200) })
            {
                MyDataGirdView grid = Grid(form, Rows());
                var clicked = new List<int>();
                grid.FilterClicked += (s, e) => clicked.Add(e.ColumnIndex);

                Rectangle header = grid.GetCellDisplayRectangle(1, -1, false);
                BaseControlsTests.Click(grid, header.Left + 10, header.Top + header.Height / 2);
                Assert.Empty(clicked);
                BaseControlsTests.Click(grid, header.Right - 9, header.Top + header.Height / 2);
                Assert.Equal(new[] { 1 }, clicked);

                var cell = (MyDataGridViewAutoFilterColumnHeaderCell)grid.Columns[1].HeaderCell;
                var popup = new ConfirmingPopup();
                popup.SetFilterEvent += fe => cell.Filtered = fe.ExcuteFilter != null;
                cell.ShowFilterPopupWindow(popup);
                Assert.True(popup.Popup.Visible);
                popup.Confirm();
                Assert.False(popup.Popup.Visible);
                Assert.True(cell.Filtered);

                grid.SetFilter(false);
                BaseControlsTests.Click(grid, header.Right - 9, header.Top + header.Height / 2);
                Assert.Single(clicked);
            }
        }

        private class ConfirmingPopup : FilterPopupForm
        {
            public void Confirm()
            {
                OnFilterConfirmed(new FilterEventArgs(new Dictionary<string, RENNOTIA.Bll.Filter.BaseFilter>()));
            }
        }
    }
}
