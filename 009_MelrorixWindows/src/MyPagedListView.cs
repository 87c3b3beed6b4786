using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;

namespace Melrorix.Windows
{
    /// <summary>A column of MyPagedListView: width, title, and whether it shows.</summary>
    public class ColumnHeaderDTO
    {
        public ColumnHeaderDTO(int width, string text, bool visible)
        {
            Width = width;
            Text = text;
            Visible = visible;
        }

        public int Width { get; set; }
        public string Text { get; set; }
        public bool Visible { get; set; }
    }

    /// <summary>
    /// A list view ("lv") that shows DataSource a page at a time: each row holds the public properties of one item
    /// in declaration order, one per column; the last column is a link that raises OnExport with its text as the
    /// file name.
    /// </summary>
    public class MyPagedListView<T> : UserControl
    {
        private const int PageSize = 20;
        private readonly ListView lv = new ListView();
        private readonly Label lbPage = new Label();
        private int pageIndex;

        public MyPagedListView(List<ColumnHeaderDTO> columns)
        {
            lv.Name = "lv";
            lv.View = View.Details;
            lv.FullRowSelect = true;
            lv.Dock = DockStyle.Fill;
            foreach (ColumnHeaderDTO column in columns)
            {
                lv.Columns.Add(column.Text, column.Visible ? column.Width : 0);
            }
            lv.MouseClick += lv_MouseClick;

            FlowLayoutPanel pager = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 26, FlowDirection = FlowDirection.RightToLeft };
            pager.Controls.Add(PagerLink("末页", () => PageCount - 1));
            pager.Controls.Add(PagerLink("下一页", () => pageIndex + 1));
            pager.Controls.Add(PagerLink("上一页", () => pageIndex - 1));
            pager.Controls.Add(PagerLink("首页", () => 0));
            lbPage.AutoSize = true;
            pager.Controls.Add(lbPage);
            Controls.Add(lv);
            Controls.Add(pager);
        }

        public event EventHandler<ExportExcelArgs> OnExport;

        public List<T> DataSource { get; set; }

        private int PageCount
        {
            get { return DataSource == null || DataSource.Count == 0 ? 1 : (DataSource.Count + PageSize - 1) / PageSize; }
        }

        /// <summary>Shows the first page of DataSource.</summary>
        public void DataBind()
        {
            ShowPage(0);
        }

        private LinkLabel PagerLink(string text, Func<int> targetPage)
        {
            LinkLabel link = new LinkLabel { Text = text, AutoSize = true };
            link.LinkClicked += (s, e) => ShowPage(targetPage());
            return link;
        }

        private void ShowPage(int index)
        {
            pageIndex = Math.Max(0, Math.Min(index, PageCount - 1));
            lv.BeginUpdate();
            lv.Items.Clear();
            if (DataSource != null)
            {
                PropertyInfo[] properties = typeof(T).GetProperties();
                for (int i = pageIndex * PageSize; i < DataSource.Count && i < (pageIndex + 1) * PageSize; i++)
                {
                    ListViewItem item = null;
                    for (int c = 0; c < lv.Columns.Count && c < properties.Length; c++)
                    {
                        object value = properties[c].GetValue(DataSource[i], null);
                        string text = value == null ? string.Empty : value.ToString();
                        if (item == null)
                        {
                            item = new ListViewItem(text);
                        }
                        else
                        {
                            item.SubItems.Add(text);
                        }
                    }
                    if (item != null)
                    {
                        lv.Items.Add(item);
                    }
                }
            }
            lv.EndUpdate();
            lbPage.Text = string.Format("{0}/{1}", pageIndex + 1, PageCount);
        }

        private void lv_MouseClick(object sender, MouseEventArgs e)
        {
            ListViewHitTestInfo hit = lv.HitTest(e.Location);
            if (hit.Item == null || hit.SubItem == null || hit.Item.SubItems.IndexOf(hit.SubItem) != lv.Columns.Count - 1)
            {
                return;
            }
            if (OnExport != null && !string.IsNullOrEmpty(hit.SubItem.Text))
            {
                OnExport(this, new ExportExcelArgs { FileName = hit.SubItem.Text });
            }
        }
    }
}
