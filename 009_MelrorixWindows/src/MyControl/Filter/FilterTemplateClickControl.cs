using System;
using System.Windows.Forms;
using RENNOTIA.Model;

namespace Melrorix.Windows.MyControl.Filter
{
    /// <summary>
    /// The "advanced filter" link at the foot of a column filter popup: opens FilterTemplateForm on the popup's column,
    /// applies the template it builds and tells the popup through FilterTemplateApplyEvent.
    /// </summary>
    public class FilterTemplateClickControl : UserControl
    {
        private readonly LinkLabel linkLabel = new LinkLabel();

        public FilterTemplateClickControl()
        {
            linkLabel.Text = "高级筛选";
            linkLabel.Dock = DockStyle.Fill;
            linkLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            linkLabel.LinkClicked += linkLabel_LinkClicked;
            Controls.Add(linkLabel);
        }

        public event EventHandler FilterTemplateApplyEvent;

        public string ColumnName { get; set; }

        public string FieldName { get; set; }

        public EMAdvanceSearchType SearchType { get; set; }

        public void SetSearchInfo(string columnName, string fieldName, EMAdvanceSearchType searchType)
        {
            ColumnName = columnName;
            FieldName = fieldName;
            SearchType = searchType;
        }

        private void linkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            FilterTemplateForm form = new FilterTemplateForm { ColumnName = ColumnName, FieldName = FieldName, SearchType = SearchType };
            if (form.ShowDialog() == DialogResult.OK)
            {
                MyApplication.SetFilterTemplate(form.ApplyFilterTemplate);
                MyApplication.RefreshAdvancedFilterUi();
                FilterTemplateApplyEvent?.Invoke(this, EventArgs.Empty);
            }
        }
    }
}
