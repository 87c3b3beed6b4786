using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using RENNOTIA.Bll.Filter;
using RENNOTIA.Model;
using Melrorix.MyControl;

namespace Melrorix.Windows
{
    /// <summary>
    /// Column filter for URL columns: one URL a line, matched by the chosen sign. Picture URL
    /// columns (DBField "PicList" or a column named *Pic*Url) filter the pictures' URLs; the
    /// other URL columns filter their own field.
    /// </summary>
    public partial class FilterUrlTextPopupForm : FilterPopupForm
    {
        private readonly EMAdvanceSearchType tabType;
        private readonly FilterMultiSelectType filterSettings;

        /// <summary> In the order of cbTypes: 包含, 等于, 不包含, 不等于. </summary>
        private static readonly SearchSign[] fieldSigns = { SearchSign.Contains, SearchSign.EQ, SearchSign.Unlike, SearchSign.NotEQ };
        private static readonly SearchSign[] picSigns = { SearchSign.Like, SearchSign.IsEqual, SearchSign.NotLike, SearchSign.NotEqual };

        public FilterUrlTextPopupForm(EMAdvanceSearchType type, string filterDescription, FilterMultiSelectType filterSettings)
        {
            InitializeComponent();
            this.tabType = type;
            this.filterSettings = filterSettings;
            this.lbDescription.Text = filterDescription;
            this.cbTypes.SelectedIndex = 0;
        }

        private bool IsPicColumn
        {
            get { return filterSettings.DBField == "PicList" || Regex.IsMatch(filterSettings.ColName ?? string.Empty, "Pic\\d*Url$"); }
        }

        private void btConfirm_Click(object sender, EventArgs e)
        {
            Regex spaces = new Regex(@"\s+");
            List<string> values = tbText.Lines.Where(l => l.Trim().Length > 0).Select(l => spaces.Replace(l.Trim(), " ")).Distinct().ToList();
            if (values.Count == 0)
            {
                return;
            }
            int index = Math.Max(0, cbTypes.SelectedIndex);
            BaseFilter filter = IsPicColumn
                ? (BaseFilter)new PicUrlFilter(values, picSigns[index], new List<string>(), tabType)
                : new NameFilter(filterSettings.DBField, fieldSigns[index], values, tabType);
            filter.FilterShowText = cbTypes.Items[index] + " " + string.Join(",", values.ToArray());
            OnFilterConfirmed(new FilterEventArgs(new Dictionary<string, BaseFilter> { { filterSettings.ColName, filter } }));
        }

        private void btCancel_Click(object sender, EventArgs e)
        {
            if (Popup != null)
            {
                Popup.Visible = false;
            }
        }
    }
}
