/*
 * Lists the account's saved input styles in a grid with a search box and shows a preview of the
 * chosen style in an embedded browser. On load it builds the account key, draws a default preview
 * and binds the grid through FillDataGridViewWithDataSource, which the search icon and the Enter
 * key call again with the typed text. Clicking a row copies its ids and counts into the single
 * MInputStyle exposed by InputStyle, rebuilds the preview from the same HTML template and raises
 * NextChanged. Vertical scrolling fetches up to 50 rows, named by BInputStyle's shared index list,
 * into its shared bindingDataKey map.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Melrorix.Language;
using Melrorix.MyControl.MyControl.DataGridView;
using Melrorix.Windows.Properties;
using RENNOTIA.Bll;
using RENNOTIA.Log;
using RENNOTIA.Common;
using RENNOTIA.Model;
using RENNOTIA.Model.Common;
using RENNOTIA.Model.ModelService;

namespace Melrorix.Windows.InputStyle
{
    public partial class AlreadyInputStyle : UserControl
    {
        public AlreadyInputStyle()
        {
            InitializeComponent();
            // Only a row click sets this to true, and nothing here sets it back, so IsSelectStyle
            // stays true once any row has been clicked.
            isSelectStyle = false;
        }
        /// <summary>
        /// Stays null if no user is logged in at load time, and it is passed to BInputStyle as it
        /// is.
        /// </summary>
        DBKey aDbkey;   //数据库KEY
        MInputStyle mInputStyle; //选中的输入样式对象
        bool isSelectStyle; //是否选中了样式
        public bool IsSelectStyle
        {
            get
            {
                return isSelectStyle;
            }
        }

        public event EventHandler<NextChangedEventArgs> NextChanged;

        /// <summary>
        /// Returns the same instance every time, and row clicks overwrite its fields in place, so a
        /// caller holding it sees later selections; it is null before Load runs.
        /// </summary>
        public MInputStyle InputStyle
        {
            get { return mInputStyle; }
        }
        private void AlreadyInputStyle_Load(object sender, EventArgs e)
        {
            if (BUser.CurrentUser != null)
            {
                aDbkey = new DBKey
                {
                    Type = DBType.Account,
                    Key = BUser.CurrentUser.AccountID.ToString()
                };
            }
            // Gives the box the italic gray look that TextChanged uses for the prompt or empty
            // text.
            textBox_search.Font = new Font("宋体", 12F, FontStyle.Italic, GraphicsUnit.Pixel);
            textBox_search.ForeColor = Color.Gray;

            mInputStyle = new MInputStyle();
            SetInputStyleViewHtml();
            FillDataGridViewWithDataSource();
        }
        private void FillDataGridViewWithDataSource()
        {
            string searchText = textBox_search.Text.Trim();
            // The prompt text counts as no filter and is sent as an empty string.
            DataTable aDataSource = BInputStyle.GetTableBySearchText(aDbkey, null, searchText == prompt ? "" : searchText);
            // Unbinding first means an empty result leaves no rows, not the previous result.
            myDGV_AlreadyStyle.DataSource = null;
            // The "暂无可选样式" placeholder lies over the grid: shown only when there is no style to choose.
            panel_nullStyle.Visible = aDataSource == null || aDataSource.Rows.Count == 0;
            if (aDataSource != null && aDataSource.Rows.Count > 0)
            {
                myDGV_AlreadyStyle.DataSource = aDataSource;
                myDGV_AlreadyStyle.AutoGenerateColumns = false;
                // Clears the automatic first-row highlight, so no style looks chosen until a row
                // is clicked.
                myDGV_AlreadyStyle.ClearSelection();
                myDGV_AlreadyStyle.Rows[0].Selected = false;
            }
        }
        public void SetDisplayDataCount()
        {
            myDGV_AlreadyStyle.Rows.Clear();
            // The row count comes from the shared index list, not from a DataSource; in virtual
            // mode the rows are filled in later.
            myDGV_AlreadyStyle.RowCount = BInputStyle.inputStyleIndexList.Count;
            if (BInputStyle.inputStyleIndexList.Count > 0)
            {
                // Runs only when rows exist, because the index must name an existing row.
                myDGV_AlreadyStyle.FirstDisplayedScrollingRowIndex = 0;
            }
        }
        /// <summary>
        /// 设置输入样式预览
        /// </summary>
        private void SetInputStyleViewHtml()
        {
            string htmlContent = AppSetting.InputStyle;
            htmlContent = htmlContent.Replace("InputStyleMainPic", DEFAULT_PIC);
            htmlContent = htmlContent.Replace("InputStyleTitle1", AppSetting.InputStyleTitle1);
            htmlContent = htmlContent.Replace("InputStyleTitle2", AppSetting.InputStyleTitle2);
            htmlContent = htmlContent.Replace("InputStyleSubTitle", AppSetting.InputStyleSubTitle);
            
            // Every backslash in the whole HTML becomes a slash; e.g. a DEFAULT_PIC of
            // "C:\App/logo.png" becomes "C:/App/logo.png".
            RefreshWebBrowser(wbAlreadyStyle, htmlContent.Replace("\\", "/"));
        }
        private void RefreshWebBrowser(WebBrowser webBrowswer, string html)
        {
            if (webBrowswer.Document == null) // 解决webBrowser已经释放了该对象的问题
            {
                webBrowswer.DocumentText = html;
                return;
            }
            // OpenNew(true) empties the already loaded document so that Write replaces its content
            // instead of loading a new page.
            webBrowswer.Document.OpenNew(true);
            webBrowswer.Document.Write(html);
        }

        /// <summary>
        /// Compared exactly, and it must match the initial Text set for the box in
        /// InitializeComponent.
        /// </summary>
        string prompt = "请输入搜索内容";
        private void textBox_search_TextChanged(object sender, EventArgs e)
        {
            // Sets IsSearchClear, which decides what label_search_Click does.
            if (!string.IsNullOrEmpty(textBox_search.Text.Trim()) && (textBox_search.Text.Trim() != prompt))
            {  /*搜索框有文字*/
                label_search.Image = Resources.icon_search;
                IsSearchClear = false;
                // The font is replaced only when its italic state has to change, not on every
                // keystroke.
                if (textBox_search.Font.Italic)
                    textBox_search.Font = new Font("宋体", 12F, FontStyle.Regular, GraphicsUnit.Pixel);
                textBox_search.ForeColor = Color.Black;
            }
            else
            {/*搜索框无文字*/
                label_search.Image = Resources.icon_search;
                IsSearchClear = true;
                if (!textBox_search.Font.Italic)
                    textBox_search.Font = new Font("宋体", 12F, FontStyle.Italic, GraphicsUnit.Pixel);
                textBox_search.ForeColor = Color.Gray;
            }
        }
        private void textBox_search_Enter(object sender, EventArgs e)
        {
            // Text of only whitespace is left untouched.
            if (string.IsNullOrEmpty(textBox_search.Text.Trim()))
                return;
            if (textBox_search.Text == prompt)
            {
                textBox_search.Text = "";
            }
        }
        private void textBox_search_Leave(object sender, EventArgs e)
        {
            // Only exactly empty text gets the prompt back; whitespace stays.
            if (textBox_search.Text == "")
            {
                textBox_search.Text = prompt;
            }
        }
        /// <summary>
        /// True while the box is empty or shows the prompt; hasSearch is true after a search has
        /// run and the icon shows delete.
        /// </summary>
        bool IsSearchClear = true;
        bool hasSearch = false;
        private void label_search_Click(object sender, EventArgs e)
        {
            if (IsSearchClear)
            {
                // There is nothing to search, so only the flags are reset and no query runs.
                label_search.Image = Resources.icon_search;
                IsSearchClear = true;
                hasSearch = false;
            }
            else
            {
                if (hasSearch)
                {
                    label_search.Image = Resources.icon_search;
                    // A second click after a search clears the box; this fires TextChanged, and
                    // the grid then reloads unfiltered.
                    textBox_search.Text = string.Empty;
                    IsSearchClear = true;
                    hasSearch = false;
                    FillDataGridViewWithDataSource();
                }
                else
                {
                    // The first click with real text runs the filtered query and turns the icon
                    // into a delete button.
                    label_search.Image = Resources.search_del;
                    hasSearch = true;
                    IsSearchClear = false;
                    FillDataGridViewWithDataSource();
                }
            }
        }
        /// <summary>
        /// A forward slash is appended to the startup path; the preview code turns all backslashes
        /// into slashes.
        /// </summary>
        string DEFAULT_PIC = Application.StartupPath + "/logo.png";//默认图片

        /// <summary>
        /// 数据改变时触发
        /// </summary>
        private void myDGV_AlreadyStyle_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // Null values pass through unformatted.
            if (e.Value == null)
            {
                return;
            }
            if (myDGV_AlreadyStyle.Rows.Count < e.RowIndex)
            {
                return;
            }
            switch (myDGV_AlreadyStyle.Columns[e.ColumnIndex].Name)
            {
                case "C_Pic":
                    // The cell holds a path string; it is turned into a local path and loaded as
                    // an image for the zoomed image column.
                    e.Value = MyPicUtils.GetImage(BAccount.GetLocalPath(e.Value.ToString()));
                    break;
                case "C_Status":
                    // An empty status string is shown as it is, without mapping.
                    if (e.Value.Equals(""))
                        return;
                    e.Value = RENNOTIA.Model.ModelService.GetValue.StatusValue(e.Value);
                    break;
            }


        }
        /// <summary>
        /// 滚动条触发
        /// </summary>
        private void myDGV_AlreadyStyle_Scroll(object sender, ScrollEventArgs e)
        {
            // Horizontal scrolling loads nothing.
            if (e.ScrollOrientation != ScrollOrientation.VerticalScroll)
                return;
            try
            {
                // NewValue is used as the first index; e.g. NewValue 120 with 150 ids gives
                // 120..149, and with 500 ids gives 120..169.
                int tempCount = (e.NewValue + 50 > BInputStyle.inputStyleIndexList.Count) ? BInputStyle.inputStyleIndexList.Count : e.NewValue + 50;

                List<string> indexList = new List<string>();
                for (int i = e.NewValue; i < tempCount; i++)
                {
                    indexList.Add(BInputStyle.inputStyleIndexList[i]);
                }
                DataTable bsource = BInputStyle.GetTableALL(aDbkey, null, indexList.ToArray());

                foreach (DataRow dr in bsource.Rows)
                {
                    // If Remove returns true the key existed and the indexer puts it back; if
                    // false, Add inserts it; either way the uuid maps to the newly fetched row.
                    if (!BInputStyle.bindingDataKey.Remove(dr["Styleuuid"].ToString()))
                    {
                        BInputStyle.bindingDataKey.Add(dr["Styleuuid"].ToString(), dr);
                    }
                    else
                    {
                        BInputStyle.bindingDataKey[dr["Styleuuid"].ToString()] = dr;
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are logged and swallowed, so a failed fetch does not break scrolling.
                MyLog.Windows.Print.Error("myDGV_AlreadyStyle_Scroll", ex);
            }
        }
        private void myDGV_AlreadyStyle_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Header clicks have index -1 and select nothing.
            if (e.ColumnIndex < 0 || e.RowIndex < 0)
                return;
            MyDataGridViewRadioButtonCell radioButton = myDGV_AlreadyStyle.Rows[e.RowIndex].Cells["C_RadioButton"] as MyDataGridViewRadioButtonCell;
            radioButton.Checked = true;
            isSelectStyle = true;
            // The hidden columns C_ID and C_ID2 carry the uuid and id, and the hidden count
            // columns supply PlanCount and GroupCount.
            mInputStyle.Styleuuid = myDGV_AlreadyStyle.Rows[e.RowIndex].Cells["C_ID"].Value.ToString();
            mInputStyle.StyleId = MyConvert.ToLong(myDGV_AlreadyStyle.Rows[e.RowIndex].Cells["C_ID2"].Value);
            mInputStyle.PlanCount = Convert.ToInt32(myDGV_AlreadyStyle.Rows[e.RowIndex].Cells["C_PlanCount"].Value);
            mInputStyle.GroupCount = Convert.ToInt32(myDGV_AlreadyStyle.Rows[e.RowIndex].Cells["C_GroupCount"].Value);

            string htmlContent = AppSetting.InputStyle;
            // If the local path is empty, the default picture is used.
            htmlContent = htmlContent.Replace("InputStyleMainPic", string.IsNullOrEmpty(BAccount.GetLocalPath(myDGV_AlreadyStyle.Rows[e.RowIndex].Cells["C_Pic"].Value.ToString())) ? DEFAULT_PIC : BAccount.GetLocalPath(myDGV_AlreadyStyle.Rows[e.RowIndex].Cells["C_Pic"].Value.ToString()));
            // With a main title, Title1 is blanked and the title fills the Title2 slot; without
            // one, both default titles are used.
            htmlContent = htmlContent.Replace("InputStyleTitle1", string.IsNullOrEmpty(myDGV_AlreadyStyle.Rows[e.RowIndex].Cells["C_MainTitle"].Value.ToString()) ? AppSetting.InputStyleTitle1 : "");
            htmlContent = htmlContent.Replace("InputStyleTitle2", string.IsNullOrEmpty(myDGV_AlreadyStyle.Rows[e.RowIndex].Cells["C_MainTitle"].Value.ToString()) ? AppSetting.InputStyleTitle2 : myDGV_AlreadyStyle.Rows[e.RowIndex].Cells["C_MainTitle"].Value.ToString());
            htmlContent = htmlContent.Replace("InputStyleSubTitle", string.IsNullOrEmpty(myDGV_AlreadyStyle.Rows[e.RowIndex].Cells["C_Subtitle"].Value.ToString()) ? AppSetting.InputStyleSubTitle : myDGV_AlreadyStyle.Rows[e.RowIndex].Cells["C_Subtitle"].Value.ToString());
            
            RefreshWebBrowser(wbAlreadyStyle, htmlContent.Replace("\\", "/"));
            if (NextChanged != null)
            {
                // isSelectStyle is always true here.
                NextChanged(this, new NextChangedEventArgs(isSelectStyle));
            }
        }
        private void textBox_search_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter acts exactly like clicking the icon, including the toggle, so a second Enter
            // clears the search.
            if (e.KeyCode == Keys.Enter)
            {
                label_search_Click(sender, e);
            }
        }
    }
}
