/*
 * Lets the user build a search-term report for a chosen keyword scope, date range and device type,
 * browse the rows in a grid, copy chosen search terms into two text boxes, and save those terms as
 * new keywords in a group or as plain or exact negative words on a plan. Load builds aDbKey, fills
 * the combos and then sets loaded, after which the range handler fills keywordsIds. Generating
 * checks that list, runs the ReportBack dialog, and on Yes reads the local report into
 * ReportDataTable, which the grid shows and header clicks re-sort. Each text box's TextChanged
 * handler counts its distinct lines and enables its save button, which opens a hidden panel
 * feeding SaveKeyword or SaveNegativeWords. Export copies a CSV file from the application folder.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using RENNOTIA.Model;
using RENNOTIA.API.Melrorix;
using System.Data;
using RENNOTIA.Common;
using RENNOTIA.Bll;
using System.IO;
using RENNOTIA.BizConstants;
using Melrorix.Language;
using TraceFramework;
using Melrorix.Windows.MyClass;

namespace Melrorix.Windows.MyControl.SearchTermsReport
{
    public partial class GenerateSearchTermReport : Melrorix.MyControl.MyDialogForm
    {
        #region 变量

        /// <summary>
        /// Gate for the range handler, false until Load finishes, so setting SelectedIndex during
        /// Load neither clears keywordsIds nor opens the keyword picker.
        /// </summary>
        private bool loaded = false;
        /// <summary>
        /// Keyword ids the report is built for, filled by the range handler or by
        /// AddSearchKeywordByIds; generating does nothing while it is empty.
        /// </summary>
        private List<long> keywordsIds = new List<long>();
        /// <summary>
        /// Set only by the device handler from the chosen item's Value and passed to ReportBack.
        /// </summary>
        RENNOTIA.Model.MelrorixEnum.ReportDevice deviceType;
        /// <summary>
        /// Built in Load from the current account id; every data call in this form passes it.
        /// </summary>
        RENNOTIA.Model.DBKey aDbKey;
        //用于报表展示的数据源
        DataTable ReportDataTable;
        /// <summary>
        /// One sort direction shared by all columns and flipped on every header click, so a click
        /// on a new column uses the opposite of the last direction used.
        /// </summary>
        Order tempOrder;
        List<SqlSort> sqlSorts = new List<SqlSort>();
        private bool changingKeywordText = false;
        private bool changingNegativeWordText = false;
        //关键词最大添加量，可加的关键词能过大于此数值
        private int ADD_KEYWORD_COUNT_LIMIT = 5000;
        //关键词最大添加量，可加的否定关键词能过大于此数值
        private int PLAN_NEGATIVEWORDS_COUNT_LIMIT = 100;
        //账户关键词数量上限
        private int KEYWORD_COUNT_LIMIT = 5000;
        /// <summary>
        /// Single picker instance kept for the form's life, so its selection carries over between
        /// openings and AddSearchKeywordByIds can load ids into it before the form shows.
        /// </summary>
        SearchKeywordSelect searchKeywordsDialog = new SearchKeywordSelect();
        /// <summary>
        /// {0} is the number of distinct non-empty lines, {1} the limit; the negative-word format
        /// below uses the same two slots.
        /// </summary>
        string keywordCountString = "已选关键词({0}/{1})";
        string negativeWordCountString = "已选否定词({0}/{1})";
        #endregion 变量

        #region 基础方法

        /// <summary>
        /// 构造函数
        /// </summary>
        public GenerateSearchTermReport()
        {
            // Controls are created here, so it must run before ShowReportTip touches them.
            InitializeComponent();
            //初始化
            ShowReportTip();
        }

        /// <summary>
        /// 显示说明文本
        /// </summary>
        private void ShowReportTip()
        {
            // Before any report exists, shows only the hint and hides the grid, the export button
            // and the left column with both word boxes.
            this.pReportTip.Visible = true;
            this.pReportContent.Visible = false;
            this.btExportRepot.Visible = false;
            this.tableLayoutPanel2.Visible = false;
        }

        /// <summary>
        /// 显示报告内容
        /// </summary>
        private void ShowReportContent()
        {
            // The reverse of ShowReportTip, called once a report has been loaded into the grid.
            this.pReportTip.Visible = false;
            this.pReportContent.Visible = true;
            this.btExportRepot.Visible = true;
            this.tableLayoutPanel2.Visible = true;
        }

        /// <summary>
        /// 窗体加载
        /// </summary>
        private void GenerateSearchTermReport_Load(object sender, EventArgs e)
        {
            // Built first because the limit lookup below and the range handler both need it.
            aDbKey = new DBKey { Type = DBType.Account, Key = BUser.CurrentUser.AccountID.ToString() };
            // The negative-word limit comes from config by the account's star level; the keyword
            // limits stay at their field values of 5000.
            PLAN_NEGATIVEWORDS_COUNT_LIMIT = UpdateConfig.GetLimitCount(aDbKey, BAccount.CurrentAccount.StarLevel, LimitType.MaxNegativewordsOfPlan);
            lbSelectedKeywordCount.Text = string.Format(keywordCountString, 0, ADD_KEYWORD_COUNT_LIMIT);
            lbSelectedNegativeWordCount.Text = string.Format(negativeWordCountString, 0, PLAN_NEGATIVEWORDS_COUNT_LIMIT);
            // Both save buttons stay disabled until a text box handler finds at least one
            // non-empty line.
            btSaveToAccount.Enabled = false;
            btSetToAccount.Enabled = false;
            // Item 0 is All and item 1 is Keyword; the range handler, SetKeywordCountComboxText
            // and the DropDown handler all rely on these two indices.
            cbKeywordsRange.Items.Add(new MyItem { Value = MelrorixEnum.SearchTermReportKeywordsSelectionRange.All, Text = RENNOTIA.Model.ModelService.GetValue.SearchTermReportSelectionRange(MelrorixEnum.SearchTermReportKeywordsSelectionRange.All) });
            cbKeywordsRange.Items.Add(new MyItem { Value = MelrorixEnum.SearchTermReportKeywordsSelectionRange.Keyword, Text = RENNOTIA.Model.ModelService.GetValue.SearchTermReportSelectionRange(MelrorixEnum.SearchTermReportKeywordsSelectionRange.Keyword) });
            cbKeywordsRange.SelectedIndex = 0;

            cbDeviceType.Items.Add(new MyItem { Value = MelrorixEnum.ReportDevice.All, Text = RENNOTIA.Model.ModelService.GetValue.DeviceTypeValue(MelrorixEnum.ReportDevice.All) });
            // PC is offered only for the Sem ad type, so an item's index does not fix its device;
            // the device handler reads the item's Value instead.
            if (BAccount.CurrentAdType == MelrorixAdTypes.Sem)
            {
                cbDeviceType.Items.Add(new MyItem { Value = MelrorixEnum.ReportDevice.PC, Text = RENNOTIA.Model.ModelService.GetValue.DeviceTypeValue(MelrorixEnum.ReportDevice.PC) });
            }
            cbDeviceType.Items.Add(new MyItem { Value = MelrorixEnum.ReportDevice.Mobile, Text = RENNOTIA.Model.ModelService.GetValue.DeviceTypeValue(MelrorixEnum.ReportDevice.Mobile) });
            // This raises the device handler, which sets deviceType to All because the range combo
            // already has index 0.
            cbDeviceType.SelectedIndex = 0;
            // Ids loaded through AddSearchKeywordByIds before Load; loaded is still false here, so
            // switching to Keyword only updates the item text, keeping the ids and opening no
            // picker.
            if (keywordsIds.Count > 0)
            {
                cbKeywordsRange.SelectedIndex = 1;
                SetKeywordCountComboxText(keywordsIds.Count);
            }
            loaded = true;
            // The combo already sits at index 0, and setting the same index raises no change
            // event, so the handler is called directly to load every keyword id.
            if (keywordsIds.Count == 0)
            {
                cbKeywordsRange.SelectedIndex = 0;
                cbKeywordsRange_SelectedIndexChanged(this, EventArgs.Empty);
            }
        }
        #endregion 基础方法

        #region 查询范围

        /// <summary>
        /// 选择查询范围
        /// </summary>
        private void cbKeywordsRange_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Ignores changes made while Load is still filling the combos.
            if (!loaded) return;
            // Cleared first, so cancelling the picker leaves the list empty and Generate does
            // nothing, even though the combo still shows Keyword.
            keywordsIds.Clear();
            if (cbKeywordsRange.SelectedIndex == 0)
            {
                // The list is replaced by the one returned, covering every keyword the query gives
                // for the account.
                keywordsIds = BKeyWord.GetListCpcIdsForSearchTermReport(aDbKey);
                (cbKeywordsRange.Items[0] as MyItem).Text = RENNOTIA.Model.ModelService.GetValue.SearchTermReportSelectionRange(MelrorixEnum.SearchTermReportKeywordsSelectionRange.All);
            }
            else
            {
                // Only an OK result adds ids; the picker's SelectedCpcIds are appended to the list
                // just cleared.
                if (searchKeywordsDialog.ShowDialog(this) == DialogResult.OK)
                {
                    keywordsIds.AddRange(searchKeywordsDialog.SelectedCpcIds);
                    // With 12 ids picked, item 1 then reads "关键词（12）个".
                    SetKeywordCountComboxText(keywordsIds.Count);
                }
            }
            // Redraws the owner-drawn combo so the changed item text shows at once.
            cbKeywordsRange.Refresh();
        }

        /// <summary>
        /// 设置关键词选择框的显示内容
        /// </summary>
        private void SetKeywordCountComboxText(int count)
        {
            (cbKeywordsRange.Items[1] as MyItem).Text = string.Format("关键词（{0}）个", count);
        }

        /// <summary>
        /// 从别的地方带过来的关键词添加进报告
        /// </summary>
        public void AddSearchKeywordByIds(List<int> selectedUuids)
        {
            // Pushes the ids into the shared picker and appends whatever the picker reports as
            // selected; when called before the form loads, the non-empty list makes Load choose
            // the Keyword range.
            searchKeywordsDialog.AddSearchKeywordByIds(selectedUuids);
            keywordsIds.AddRange(searchKeywordsDialog.SelectedCpcIds);
        }

        #endregion 查询范围

        #region 查询类型

        /// <summary>
        /// 选择设备类型
        /// </summary>
        private void cbDeviceType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Returns while either combo has no selection, which can happen while items are still
            // being added.
            if (cbKeywordsRange.SelectedIndex == -1) return;
            if (cbDeviceType.SelectedIndex == -1) return;
            // Reads the enum from the item's Value, not its index, because the PC item is not
            // always present.
            MyItem item = cbDeviceType.Items[cbDeviceType.SelectedIndex] as MyItem;
            deviceType = (MelrorixEnum.ReportDevice)item.Value;
        }
        #endregion 查询类型
        

        #region 数据展示
        /// <summary>
        /// 获取指定条件下的类型报告
        /// </summary>
        private DataTable GetDataTableFromReport(List<SqlSort> sorts)
        {
            // The only filter is report type equal to Search_Key; every caller passes null sorts,
            // and the keyword ids are not part of this query.
            List<SqlWhere> wheres = new List<SqlWhere>();
            SqlWhere searchWhere = new SqlWhere { ColumnName = EReportDay.RType.ToString(), Search = SearchSign.Equal, Value = (int)MelrorixEnum.ReportType.Search_Key };
            wheres.Add(searchWhere);
            List<MReportDay> mReportDays = BReportDay.GetSearchReport(aDbKey, wheres, sorts);
            DataTable dT = new DataTable();
            // Column names match the grid columns' DataPropertyName values, so binding maps each
            // value by name.
            dT.Columns.Add(EReportDay.KeywordName.ToString());
            dT.Columns.Add(EReportDay.SearchKey.ToString());
            dT.Columns.Add(EReportDay.RCost.ToString());
            dT.Columns.Add(EReportDay.RClick.ToString());
            dT.Columns.Add(EReportDay.RCpc.ToString());
            dT.Columns.Add(EReportDay.PlanID.ToString());
            dT.Columns.Add(EReportDay.PlanName.ToString());
            dT.Columns.Add(EReportDay.GroupID.ToString());
            dT.Columns.Add(EReportDay.GroupName.ToString());
            // Only cost, clicks and average price are typed Double, so they sort by number; the
            // other columns, ids included, stay strings and sort as text, where "10" comes before
            // "9".
            dT.Columns[EReportDay.RCost.ToString()].DataType = Type.GetType("System.Double");
            dT.Columns[EReportDay.RClick.ToString()].DataType = Type.GetType("System.Double");
            dT.Columns[EReportDay.RCpc.ToString()].DataType = Type.GetType("System.Double");
            // One table row per report record, copied field by field in column order.
            foreach (MReportDay item in mReportDays)
            {
                DataRow row = dT.NewRow();
                row[EReportDay.KeywordName.ToString()] = item.KeywordName;
                row[EReportDay.SearchKey.ToString()] = item.SearchKey;
                row[EReportDay.RCost.ToString()] = item.RCost;
                row[EReportDay.RClick.ToString()] = item.RClick;
                row[EReportDay.RCpc.ToString()] = item.RCpc;
                row[EReportDay.PlanID.ToString()] = item.PlanID;
                row[EReportDay.PlanName.ToString()] = item.PlanName;
                row[EReportDay.GroupID.ToString()] = item.GroupID;
                row[EReportDay.GroupName.ToString()] = item.GroupName;
                dT.Rows.Add(row);
            }
            return dT;
        }

        /// <summary>
        /// 生成型报告
        /// </summary>
        private void btGenerateReport_Click(object sender, EventArgs e)
        {
            // With no ids nothing happens and no message is shown.
            if (keywordsIds.Count == 0) return;
            // More than 5000 ids (KEYWORD_COUNT_LIMIT) gives a warning and stops before any report
            // request.
            if (keywordsIds.Count > KEYWORD_COUNT_LIMIT)
            {
                new MyMessageDialog(AppErrors.System_Title_Pompt, AppErrors.SearchTerm_KeywordCount_ExceedLimit, DialogType.WARNING).ShowDialog();
                return;
            }
            TraceUtil.TraceEvent(1003, keywordsIds.Count);//行为记录   生成搜索词报告
            // ReportBack gets the login details, the SearchKey operation, the start and end dates
            // from cbDateRange, the device type and the keyword ids.
            ReportBack reback = new ReportBack(BUser.LoginUserDicsGet(BUser.CurrentUser), ReportBack.Operate.SearchKey, cbDateRange.DateRange.BeginDate, cbDateRange.DateRange.EndDate, deviceType, null, keywordsIds, null);
            // Only a Yes result reads the local report; any other result leaves the grid and the
            // view as they were.
            if (reback.ShowDialog(this) == DialogResult.Yes)
            {
                ReportDataTable = GetDataTableFromReport(null);
                // Rebinding replaces the previous table, so any earlier sort on it is lost.
                myDGV_Report.DataSource = ReportDataTable;
                ShowReportContent();
            }
        }
        #endregion 数据展示

        #region 报告关联按钮

        /// <summary>
        /// 选中行添加为关键词
        /// </summary>
        private void btAddToKeywords_Click(object sender, EventArgs e)
        {
            // Appends the search term of each selected row, one per line; the TextChanged handler
            // then recounts, and a repeated term stays in the text but counts once.
            StringBuilder items = new StringBuilder();
            foreach (DataGridViewRow row in myDGV_Report.SelectedRows)
            {
                items.Append(row.Cells[C_SearchTerm.Name].Value.ToString());
                items.Append(System.Environment.NewLine);
            }
            tbKeywords.Text += items.ToString();
        }

        /// <summary>
        /// 选中行添加为否定关键词
        /// </summary>
        private void btAddToNegativeWords_Click(object sender, EventArgs e)
        {
            // Same as the keyword button but fills the negative-word box, whose count is checked
            // against PLAN_NEGATIVEWORDS_COUNT_LIMIT.
            StringBuilder items = new StringBuilder();
            foreach (DataGridViewRow row in myDGV_Report.SelectedRows)
            {
                items.Append(row.Cells[C_SearchTerm.Name].Value.ToString());
                items.Append(System.Environment.NewLine);
            }
            tbNegativeWords.Text += items.ToString();
        }


        #endregion 报告关联按钮

        #region 表格相关

        /// <summary>
        /// 表格标题点击排序，仅规划数据库中数据
        /// </summary>
        private void myDGV_Report_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Flips direction before looking at the column, so each click reverses the last
            // direction used.
            tempOrder = tempOrder.Equals(Order.Asc) ? Order.Desc : Order.Asc;
            // Chooses by DataPropertyName, which matches the DataTable column names.
            string Name = myDGV_Report.Columns[e.ColumnIndex].DataPropertyName;
            switch (Name)
            {
                case "KeywordName":
                    // Sorting the table's DefaultView reorders the grid because a grid bound to a
                    // DataTable displays that view.
                    ReportDataTable.DefaultView.Sort = EReportDay.KeywordName.ToString() + " " + tempOrder.ToString();
                    break;
                case "SearchKey":
                    ReportDataTable.DefaultView.Sort = EReportDay.SearchKey.ToString() + " " + tempOrder.ToString();
                    break;
                case "RCost":
                    ReportDataTable.DefaultView.Sort = EReportDay.RCost.ToString() + " " + tempOrder.ToString();
                    break;
                case "RClick":
                    ReportDataTable.DefaultView.Sort = EReportDay.RClick.ToString() + " " + tempOrder.ToString();
                    break;
                case "RCpc":
                    ReportDataTable.DefaultView.Sort = EReportDay.RCpc.ToString() + " " + tempOrder.ToString();
                    break;
                case "PlanName":
                    // The plan name column sorts by PlanID, a string column, so rows group by plan
                    // id in text order rather than by name.
                    ReportDataTable.DefaultView.Sort = EReportDay.PlanID.ToString() + " " + tempOrder.ToString();
                    break;
                case "GroupName":
                    ReportDataTable.DefaultView.Sort = EReportDay.GroupID.ToString() + " " + tempOrder.ToString();
                    break;
                default:
                    // Any other column falls back to PlanID then GroupID, both ascending, ignoring
                    // the toggled direction.
                    ReportDataTable.DefaultView.Sort = EReportDay.PlanID.ToString() + " " + Order.Asc.ToString() + "," + EReportDay.GroupID.ToString() + " " + Order.Asc.ToString();
                    break;
            }
        }


        #endregion 表格相关

        #region 已选择关键词操作

        private void btSaveToAccount_Click(object sender, EventArgs e)
        {
            // Loads the plans of the current account each time the panel opens, so the list
            // reflects plans changed elsewhere.
            MAccount oAccount = BAccount.GetAccountByAccountId(aDbKey, BUser.CurrentUser.AccountID);
            List<MPlan> MPlans = BPlan.GetPlanByAccountuuid(aDbKey, oAccount.Accountuuid);
            MPlan ms = new MPlan();
            // Placeholder at index 0 with an empty Planuuid; save methods read that empty value as
            // "no plan chosen".
            ms.CpcPlanName = AppErrors.MyGroupAdds2_SelPlan_Ver;
            ms.Planuuid = string.Empty;
            MPlans.Insert(0, ms);
            // Binding raises cbKeywordsPlan_SelectedIndexChanged, which loads groups for the
            // selected plan.
            cbKeywordsPlan.DataSource = MPlans;
            cbKeywordsPlan.ValueMember = EPlan.Planuuid.ToString();
            cbKeywordsPlan.DisplayMember = EPlan.CpcPlanName.ToString();
            // The list holds at least the placeholder, so the first item is always selected here.
            if (MPlans.Count != 0)
            {
                cbKeywordsPlan.SelectedIndex = 0;//显示为“请选择一个推广计划”
            }

            // Match types are added only on the first opening; later openings reuse them.
            if (cbMatchType.Items.Count == 0)
            {
                cbMatchType.Items.Add(new MyItem { Value = (int)MelrorixEnum.MatchType.ContainAll, Text = AppSetting.KeywordMatchTypeString0 });
                cbMatchType.Items.Add(new MyItem { Value = (int)MelrorixEnum.MatchType.ContainAll_JINGQUE, Text = AppSetting.KeywordMatchTypeString4 });
                cbMatchType.Items.Add(new MyItem { Value = (int)MelrorixEnum.MatchType.Brief, Text = AppSetting.KeywordMatchTypeString5 });
                cbMatchType.Items.Add(new MyItem { Value = (int)MelrorixEnum.MatchType.OneWordContain, Text = AppSetting.KeywordMatchTypeString2 });
                cbMatchType.Items.Add(new MyItem { Value = (int)MelrorixEnum.MatchType.ConsistentWith, Text = AppSetting.KeywordMatchTypeString1 });
            }
            // Index 4 is the ConsistentWith item added last above.
            cbMatchType.SelectedIndex = 4;
            cbMatchType.SelectedValue = (int)MelrorixEnum.MatchType.ConsistentWith;

            // The panel is docked to the bottom of the keyword area and starts hidden;
            // BringToFront puts it over the text box table it shares the area with.
            pKeywordSelectPlan.Visible = true;
            pKeywordSelectPlan.BringToFront();
        }

        private void btCancelKeywords_Click(object sender, EventArgs e)
        {
            // Only hides the panel; the typed words stay in the box.
            pKeywordSelectPlan.Visible = false;
        }

        private void btCancelNegativeWords_Click(object sender, EventArgs e)
        {
            // Only hides the panel; the typed words stay in the box.
            pNegativeWordsSelectPlan.Visible = false;
        }

        private void btSetToAccount_Click(object sender, EventArgs e)
        {
            // Rebuilds the plan list with the same placeholder pattern as btSaveToAccount_Click,
            // which SaveNegativeWords relies on.
            MAccount oAccount = BAccount.GetAccountByAccountId(aDbKey, BUser.CurrentUser.AccountID);
            List<MPlan> mplans = BPlan.GetPlanByAccountuuid(aDbKey, oAccount.Accountuuid);
            MPlan m = new MPlan();
            m.CpcPlanName = AppErrors.MyGroupAdds2_SelPlan_Ver;
            m.Planuuid = string.Empty;
            mplans.Insert(0, m);
            cbNegativeWordsPlan.DataSource = mplans;
            cbNegativeWordsPlan.ValueMember = EPlan.Planuuid.ToString();
            cbNegativeWordsPlan.DisplayMember = EPlan.CpcPlanName.ToString();
            if (mplans.Count > 0)
            {
                cbNegativeWordsPlan.SelectedIndex = 0;
            }

            // Value 0 is plain and 1 is exact, but SaveNegativeWords picks the branch by the
            // item's Text, so the text must stay unchanged.
            if (cbNegateveWordsType.Items.Count == 0)
            {
                cbNegateveWordsType.Items.Add(new MyItem { Value = 0, Text = "否定关键词" });
                cbNegateveWordsType.Items.Add(new MyItem { Value = 1, Text = "精确否定关键词" });
            }
            // Each opening resets the type to plain negative words.
            cbNegateveWordsType.SelectedIndex = 0;

            pNegativeWordsSelectPlan.Visible = true;
            pNegativeWordsSelectPlan.BringToFront();
        }


        private void cbKeywordsPlan_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Binding can raise this before a user exists; without one no groups are loaded.
            if (BUser.CurrentUser == null)
            {
                return;
            }
            // SelectedValue is the Planuuid, an empty string for the placeholder, which yields its
            // own group query.
            string strPlanuuid = cbKeywordsPlan.SelectedValue.ToString();
            List<MGroup> MGroups = BGroup.GetGroupByPlanuuid(aDbKey, strPlanuuid);
            // Placeholder group with an empty Groupuuid, which btSaveKeywords_Click treats as no
            // group chosen.
            MGroup m = new MGroup();
            m.GroupName = "请选择一个推广组";
            m.GroupID = 0;
            m.Groupuuid = string.Empty;
            MGroups.Insert(0, m);
            // The insert above means this check always passes.
            if (MGroups != null && MGroups.Count > 0)
            {
                // Rebinds on every plan change, so the group list always follows the chosen plan
                // and resets to the placeholder.
                cbKeywordGroup.DataSource = MGroups;
                cbKeywordGroup.ValueMember = EGroup.Groupuuid.ToString();
                cbKeywordGroup.DisplayMember = EGroup.GroupName.ToString();
                cbKeywordGroup.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// 修改用于添加至账户的关键词内容
        /// </summary>
        private void tbKeywords_TextChanged(object sender, EventArgs e)
        {
            // Setting Text below raises this event again; the flag stops that nested call from
            // running.
            if (changingKeywordText) return;
            Melrorix.MyControl.MyBaseTextBox textBox = sender as Melrorix.MyControl.MyBaseTextBox;
            // Counts distinct non-empty lines exactly as typed, so case and surrounding spaces
            // make lines distinct and a line of spaces counts.
            HashSet<string> set = new HashSet<string>();
            StringBuilder sb = new StringBuilder();
            foreach (string line in textBox.Lines)
            {
                if (!string.IsNullOrEmpty(line))
                {
                    set.Add(line);

                }
                sb.Append(line);
                sb.Append(Environment.NewLine);
            }

            // The text is rewritten as the lines joined by Environment.NewLine, cutting the
            // separator appended after the last line, which turns other line breaks into the
            // platform one.
            changingKeywordText = true;
            int lastIndex = sb.ToString().LastIndexOf(Environment.NewLine);
            if (-1 != lastIndex)
            {
                textBox.Text = sb.ToString().Remove(lastIndex);
            }
            changingKeywordText = false;
            // For example, three distinct lines show "已选关键词(3/5000)".
            lbSelectedKeywordCount.Text = string.Format(keywordCountString, set.Count, ADD_KEYWORD_COUNT_LIMIT);
            // Going over the limit only turns the label red; the save button stays enabled.
            lbSelectedKeywordCount.ForeColor = set.Count > ADD_KEYWORD_COUNT_LIMIT ? System.Drawing.Color.Red : System.Drawing.Color.Black;
            // Enabled while at least one non-empty line exists, so clearing the box disables it.
            btSaveToAccount.Enabled = set.Count > 0;
        }

        /// <summary>
        /// 修改用于设置至账户的否定关键词内容
        /// </summary>
        private void tbNegativeWords_TextChanged(object sender, EventArgs e)
        {
            // Guards against the nested event raised when the text is rewritten below.
            if (changingNegativeWordText) return;
            Melrorix.MyControl.MyBaseTextBox textBox = sender as Melrorix.MyControl.MyBaseTextBox;
            // Same distinct-line count as the keyword box, used only for the label and button.
            HashSet<string> set = new HashSet<string>();
            StringBuilder sb = new StringBuilder();
            foreach (string line in textBox.Lines)
            {
                if (!string.IsNullOrEmpty(line))
                {
                    set.Add(line);

                }
                sb.Append(line);
                sb.Append(Environment.NewLine);
            }
            // The rewrite raises TextChanged again, so the flag is set around it.
            changingNegativeWordText = true;
            int lastIndex = sb.ToString().LastIndexOf(Environment.NewLine);
            if (-1 != lastIndex)
            {
                textBox.Text = sb.ToString().Remove(lastIndex);
            }
            changingNegativeWordText = false;
            // The limit shown is the config value read in Load for the account's star level.
            lbSelectedNegativeWordCount.Text = string.Format(negativeWordCountString, set.Count, PLAN_NEGATIVEWORDS_COUNT_LIMIT);
            // Red marks a count above the plan limit; the save itself checks the merged total
            // later.
            lbSelectedNegativeWordCount.ForeColor = set.Count > PLAN_NEGATIVEWORDS_COUNT_LIMIT ? System.Drawing.Color.Red : System.Drawing.Color.Black;
            // Enabled while at least one non-empty line exists.
            btSetToAccount.Enabled = set.Count > 0;
        }

        /// <summary>
        /// 保存关键词方法
        /// </summary>
        private void btSaveKeywords_Click(object sender, EventArgs e)
        {
            // The placeholders give empty strings here, so saving needs both a real plan and a
            // real group.
            string planuuid = MyTools.MyToString(cbKeywordsPlan.SelectedValue);
            string groupuuid = MyTools.MyToString(cbKeywordGroup.SelectedValue);
            if (string.IsNullOrEmpty(planuuid) || string.IsNullOrEmpty(groupuuid))
            {
                new MyMessageDialog(AppErrors.System_Title_Pompt, "请选择推广计划及推广组", DialogType.WARNING).ShowDialog();
                return;
            }
            var keywordWordArr = tbKeywords.Lines;

            // Removes exact duplicates before saving; blank-after-trim lines are dropped later in
            // SaveKeyword.
            HashSet<string> keywordWordSet = new HashSet<string>();
            foreach (string word in keywordWordArr)
            {
                if (!string.IsNullOrEmpty(word))
                    keywordWordSet.Add(word);
            }
            // When every line is empty nothing is saved and the panel stays open.
            if (keywordWordSet.Count > 0)
            {
                SaveKeyword(keywordWordSet);
            }
        }

        /// <summary>
        /// 保存关键字
        /// </summary>
        /// <param name="words">待保存为关键词的列表</param>
        private void SaveKeyword(HashSet<string> words)
        {
            List<MKeyWord> keywords = new List<MKeyWord>();
            HashSet<string> RepeatTags = new HashSet<string>();

            // Re-reads the selection and also needs the selected items as MPlan and MGroup, whose
            // ids and price are copied into each keyword.
            string planuuid = MyTools.MyToString(cbKeywordsPlan.SelectedValue);
            string groupuuid = MyTools.MyToString(cbKeywordGroup.SelectedValue);
            MPlan plan = cbKeywordsPlan.SelectedItem as MPlan;
            MGroup group = cbKeywordGroup.SelectedItem as MGroup;
            if (string.IsNullOrEmpty(planuuid) || string.IsNullOrEmpty(groupuuid) || plan == null || group == null)
            {
                return;
            }
            //计划中关键词最大能添加的数量，5000个顶着
            List<MKeyWord> keywordList = BKeyWord.GetKeywordsByGroupId(aDbKey, BGroup.GetGroupByID(aDbKey, groupuuid));
            if (keywordList.Count + words.Count > KEYWORD_COUNT_LIMIT)
            {
                MyMessageDialog message_exceedLimit = new MyMessageDialog(AppErrors.System_Title_Pompt, AppErrors.MyKeywordAdd_ExceedLimit_Content, DialogType.WARNING);
                message_exceedLimit.ShowDialog();
                return;
            }
            //账户中制定的服务器上关键词数量上限
            List<long> ids = BKeyWord.GetKeywordIDsServer(aDbKey);
            if (ids != null && ids.Count > 0)
            {
                int totalCount = ids.Count;
                int MaxCpcCount = UpdateConfig.GetLimitCount(aDbKey, BAccount.CurrentAccount.StarLevel, LimitType.MaxCpcCount);
                // For example, 100 server ids plus 20 new words against a maximum of 110 gives
                // 120, so a warning shows and nothing is saved.
                if (totalCount + words.Count > MaxCpcCount)
                {
                    MyMessageDialog message_exceedLimit = new MyMessageDialog(AppErrors.System_Title_Pompt, string.Format(AppErrors.MyKeywordAdd_ExceedLimit, MaxCpcCount), DialogType.WARNING);
                    message_exceedLimit.ShowDialog();
                    return;
                }
            }

            // One match type applies to every word in this save.
            RENNOTIA.Model.MelrorixEnum.MatchType matchtype = (RENNOTIA.Model.MelrorixEnum.MatchType)MyConvert.ToInt(((MyItem)cbMatchType.SelectedItem).Value);
            foreach (string word in words)
            {
                // Words that differ only by surrounding spaces were distinct in the set but
                // produce the same Cpc here.
                if (!string.IsNullOrEmpty(word.Trim()))
                {
                    MKeyWord keyword = new MKeyWord();
                    keyword.Planuuid = planuuid;
                    keyword.Groupuuid = groupuuid;
                    keyword.CpcPlanId = plan.CpcPlanId;
                    keyword.GroupID = group.GroupID;
                    // Each keyword gets a fresh uuid from BKeyWord.NewUuid.
                    keyword.KeyWorduuid = MyConvert.ToInt(BKeyWord.NewUuid(aDbKey));
                    keyword.UpdateTime = DateTime.Now;
                    // Marked New while every backup equals its current value and every column tag
                    // is NONE, so New is the only change mark.
                    keyword.Tag = MelrorixEnum.OnlineType.New;
                    keyword.LocalState = 0;
                    keyword.CreateTime = DateTime.Now;
                    keyword.MatchType = matchtype;
                    keyword.Cpc = MyTools.ReplaceSpace(word.Trim());
                    keyword.MatchTypeBackup = keyword.MatchType;
                    keyword.MatchTypeTag = MelrorixEnum.ColumnState.NONE;
                    keyword.PauseBackup = keyword.Pause;
                    keyword.PauseTag = MelrorixEnum.ColumnState.NONE;
                    keyword.PriceBackup = keyword.Price;
                    keyword.PriceTag = MelrorixEnum.ColumnState.NONE;
                    keyword.VisitUrlBackup = keyword.VisitUrl;
                    keyword.MobileVisitUrlBackup = keyword.MobileVisitUrl;
                    keyword.VisitUrlTag = MelrorixEnum.ColumnState.NONE;
                    keyword.MobileVisitUrlTag = MelrorixEnum.ColumnState.NONE;
                    //价格设置成推广组中的价格
                    if (group != null)
                    {
                        // Takes the group's MaxPrice and flags that the price comes from the
                        // group.
                        keyword.Price = group.MaxPrice;
                        keyword.IsGroupPrice = true;
                    }
                    keyword.LocalState = 0;
                    // Validation against the account's domains decides the final LocalState,
                    // replacing the 0 set earlier.
                    keyword.LocalState = RENNOTIA.Bll.ModelService.KeywordValue.Validate(keyword, BAccount.GetAccountByAccountId(aDbKey, BUser.CurrentUser.AccountID).domains);
                    // Built from the group uuid and the lower-cased Cpc, so "ABC" and "abc" in one
                    // group share a tag.
                    keyword.RepeatTag = RENNOTIA.Bll.ModelService.KeywordValue.GetKeywordRepeatTag(keyword.Groupuuid, keyword.Cpc.ToLower());
                    RepeatTags.Add(keyword.RepeatTag.ToString());
                    keywords.Add(keyword);
                }
            }
            //添加
            BKeyWord.Insert(aDbKey, keywords, null, true);
            //处理关键词内容重复的数据
            BKeyWord.DataValidation(aDbKey, new string[] { groupuuid }, new string[0], new List<string>(RepeatTags).ToArray(), new EValidationcolumn[] { EValidationcolumn.CPCRepeat });
            //查询新添加的关键词的uuid
            List<int> uuids = BKeyWord.GetKeywordUuidsByRepeatTags(aDbKey, new List<string>(RepeatTags).ToArray());
            // Under the shared lock, new uuids go to the front of the index list and cached
            // binding entries for every keyword sharing the tags are dropped so they are read
            // again.
            lock (BKeyWord.BindingDataKey)
            {
                //保存new_keyword的key
                foreach (MKeyWord item in keywords)
                {
                    BKeyWord.UuidIndexList.Insert(0, item.KeyWorduuid);
                }

                foreach (int uuid in uuids)
                {
                    BKeyWord.BindingDataKey.Remove(uuid);
                }
            }
            // The keyword view is updated on the UI thread, and its count only when its grid
            // handle exists.
            Invoke(new MyDelegate(() =>
            {
                MyApplication.C_KeyWord.SetDbkey(aDbKey);
                if (MyApplication.C_KeyWord.myDGV_keywords.IsHandleCreated)
                {
                    MyApplication.C_KeyWord.SetDisplayDataCount();
                }
            }));
            // Clearing the box raises TextChanged, which resets the count to 0 and disables the
            // save button.
            tbKeywords.Text = string.Empty;
            //切换计划下小气泡显示情况
            MAccount MAccount = BAccount.GetAccountByAccountId(aDbKey, BUser.CurrentUser.AccountID);
            // Updates the tree node of the target group so its keyword count shows.
            MyApplication.C_Account.NodesGroupUpdate(aDbKey, MAccount.Accountuuid, new List<string> { group.Groupuuid });
            MyApplication.C_Account.ExpendLeftPlan();//把计划关键词数量显示出来

            // keywords.Count excludes lines skipped above for being blank after trimming.
            new MyMessageDialog(AppErrors.System_Title_Pompt, string.Format("已保存{0}个关键词", keywords.Count), DialogType.SUCCESS).ShowDialog();
            // The panel closes only after a successful save; the warnings above leave it open.
            pKeywordSelectPlan.Visible = false;
            tbKeywords.Text = string.Empty;
        }


        /// <summary>
        /// 保存至账户的否定关键词
        /// </summary>
        private void btSaveNegativeWords_Click(object sender, EventArgs e)
        {
            // Only a plan is required; the placeholder's empty uuid triggers the warning.
            string planuuid = MyTools.MyToString(cbNegativeWordsPlan.SelectedValue);
            if (string.IsNullOrEmpty(planuuid))
            {
                new MyMessageDialog(AppErrors.System_Title_Pompt, "请选择推广计划", DialogType.WARNING).ShowDialog();
                return;
            }
            var negativeWordArr = tbNegativeWords.Lines;

            // Exact duplicates are removed; empty lines are skipped.
            HashSet<string> negativeWordSet = new HashSet<string>();
            foreach (string word in negativeWordArr)
            {
                if (!string.IsNullOrEmpty(word))
                    negativeWordSet.Add(word);
            }
            if (negativeWordSet.Count > 0)
            {
                SaveNegativeWords(negativeWordSet);
            }
        }


        /// <summary>
        /// 保存推广计划中的否定关键词
        /// </summary>
        private void SaveNegativeWords(HashSet<string> words)
        {
            // Works on the plan object bound to the combo, so changes made here are written with
            // BPlan.Update below.
            MPlan currentPlan = cbNegativeWordsPlan.SelectedItem as MPlan;
            if (currentPlan == null) return;
            // Both lists are filtered copies, so an early return leaves the plan unchanged.
            List<string> previousNegativeWords = currentPlan.NegativeWords == null ? new List<string>() : currentPlan.NegativeWords.Where(w => !string.IsNullOrEmpty(w)).ToList();
            List<string> previousExactNegativeWords = currentPlan.ExactNegativeWords == null ? new List<string>() : currentPlan.ExactNegativeWords.Where(w => !string.IsNullOrEmpty(w)).ToList();
            MyItem selectedResult = (MyItem)cbNegateveWordsType.SelectedItem;
            string message = string.Empty;
            // Picks the branch by item text: "否定关键词" is plain, anything else is exact.
            if (selectedResult.Text.Equals("否定关键词"))
            {
                int addCount = 0;
                int conflictCount = 0;
                foreach (string word in words)
                {
                    // A word moving to the plain list leaves the exact list. With plain [a], exact
                    // [b] and words {a,b,c}: b is removed from exact (one conflict), b and c are
                    // added (two added), and a is skipped.
                    if (previousExactNegativeWords.Contains(word))
                    {
                        previousExactNegativeWords.Remove(word);
                        conflictCount++;
                    }
                    if (!previousNegativeWords.Contains(word))
                    {
                        previousNegativeWords.Add(word);
                        addCount++;
                    }
                }
                //总量超出限制有，截取，添加提示。
                if (previousNegativeWords.Count > PLAN_NEGATIVEWORDS_COUNT_LIMIT)
                {
                    new MyMessageDialog(AppErrors.System_Title_Pompt, string.Format("以下推广计划添加的{0}已经超过{1}个的上限。\r\n推广计划{2}{0}超上限。", "否定关键词", PLAN_NEGATIVEWORDS_COUNT_LIMIT, currentPlan.CpcPlanName), DialogType.WARNING).ShowDialog();
                    return;
                }
                //提示否定和精确否定的覆盖设置
                if (conflictCount > 0)
                {
                    // Cancel returns without changes; OK writes both lists, since the exact list
                    // changed only through conflicts.
                    MyMessageDialog mymessagedialog = new MyMessageDialog(AppErrors.System_Title_Pompt, "该计划下部分否定关键词与精确否定关键词存在重复，是否覆盖原有设置？", DialogType.WARNING, MessageBoxButtons.OKCancel);
                    if (mymessagedialog.ShowDialog() == DialogResult.OK)
                    {
                        currentPlan.NegativeWords = previousNegativeWords.ToArray();
                        currentPlan.ExactNegativeWords = previousExactNegativeWords.ToArray();
                    }
                    else
                    {
                        return;
                    }
                }

                currentPlan.NegativeWords = previousNegativeWords.ToArray();
                // The count covers only words not already in the list.
                message = string.Format("已保存{0}个否定关键词", addCount);
            }
            else
            {
                int addCount = 0;
                int conflictCount = 0;
                foreach (string word in words)
                {
                    // The mirror case: a word moving to the exact list leaves the plain list and
                    // counts as a conflict.
                    if (previousNegativeWords.Contains(word))
                    {
                        previousNegativeWords.Remove(word);
                        conflictCount++;
                    }
                    if (!previousExactNegativeWords.Contains(word))
                    {
                        previousExactNegativeWords.Add(word);
                        addCount++;
                    }
                }
                //总量超出限制有，截取，添加提示。
                if (previousExactNegativeWords.Count > PLAN_NEGATIVEWORDS_COUNT_LIMIT)
                {
                    new MyMessageDialog(AppErrors.System_Title_Pompt, string.Format("以下推广计划添加的{0}已经超过{1}个的上限。\r\n推广计划{2}{0}超上限。", "精确否定关键词", PLAN_NEGATIVEWORDS_COUNT_LIMIT, currentPlan.CpcPlanName), DialogType.WARNING).ShowDialog();
                    return;
                }
                //提示否定和精确否定的覆盖设置
                if (conflictCount > 0)
                {
                    MyMessageDialog mymessagedialog = new MyMessageDialog(AppErrors.System_Title_Pompt, "该计划下部分否定关键词与精确否定关键词存在重复，是否覆盖原有设置？", DialogType.WARNING, MessageBoxButtons.OKCancel);
                    if (mymessagedialog.ShowDialog() == DialogResult.OK)
                    {
                        // On OK both lists are written; the plain list changes only when conflicts
                        // exist.
                        currentPlan.NegativeWords = previousNegativeWords.Where(w => !string.IsNullOrEmpty(w)).ToArray();
                        currentPlan.ExactNegativeWords = previousExactNegativeWords.Where(w => !string.IsNullOrEmpty(w)).ToArray();
                    }
                    else
                    {
                        return;
                    }
                }
                currentPlan.ExactNegativeWords = previousExactNegativeWords.Where(w => !string.IsNullOrEmpty(w)).ToArray();
                // The count covers only words not already in the exact list.
                message = string.Format("已保存{0}个精确否定关键词", addCount);
            }
            // Compared with the stored backup, so a plan changed back to its original words gets
            // the tag NONE again.
            if (!MyTools.NegsArrayCompare(currentPlan.NegativeWordsBackup, currentPlan.NegativeWords))
            {
                currentPlan.NegativeWordsTag = MelrorixEnum.ColumnState.UPDATE;
            }
            else
            {
                currentPlan.NegativeWordsTag = MelrorixEnum.ColumnState.NONE;
            }
            if (!MyTools.NegsArrayCompare(currentPlan.ExactNegativeWordsBackup, currentPlan.ExactNegativeWords))
            {
                currentPlan.ExactNegativeWordsTag = MelrorixEnum.ColumnState.UPDATE;
            }
            else
            {
                currentPlan.ExactNegativeWordsTag = MelrorixEnum.ColumnState.NONE;
            }
            // Called after both column tags are set and before the update, so the plan is stored
            // with tags matching its lists.
            RENNOTIA.Bll.ModelService.PlanValue.GetTag(currentPlan);
            BPlan.Update(aDbKey, currentPlan, null);
            // On the UI thread, drops the plan's cached binding entry and refreshes the plan grid
            // when that view exists.
            Invoke(new MyControlDelegate.DisplayHandler(() =>
            {
                lock (BPlan.bindingDataKey)
                {
                    BPlan.bindingDataKey.Remove(currentPlan.Planuuid);
                }
                if (MyApplication.C_Plan != null)
                {
                    MyApplication.C_Plan.myDGV_plans.Refresh();
                }
            }));
            new MyMessageDialog(AppErrors.System_Title_Pompt, message, DialogType.SUCCESS).ShowDialog();
            pNegativeWordsSelectPlan.Visible = false;
            // Clearing raises TextChanged, which resets the count and disables the set button.
            tbNegativeWords.Text = string.Empty;
        }
        #endregion 已选择关键词和否定关键词操作

        #region 关闭窗口操作

        /// <summary>
        /// 关闭窗体
        /// </summary>
        private void btClose_Click(object sender, EventArgs e)
        {
            // Closing raises FormClosing, which may still cancel it.
            Close();
        }

        /// <summary>
        /// 窗体关闭
        /// </summary>
        private void GenerateSearchTermReport_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Unsaved text in either box asks for confirmation; only Cancel keeps the form open.
            if (!string.IsNullOrEmpty(tbKeywords.Text) || !string.IsNullOrEmpty(tbNegativeWords.Text))
            {
                MyMessageDialog message = new MyMessageDialog(AppErrors.System_Title_Pompt, "您已经选择的关键词或否定关键词尚未保存，确定关闭吗？", DialogType.WARNING, MessageBoxButtons.OKCancel);
                if (message.ShowDialog() == DialogResult.Cancel)
                {
                    e.Cancel = true;
                }
            }
        }

        /// <summary>
        /// 查看所有搜索词
        /// </summary>
        private void btAll_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Reads the report again and rebinds, dropping any header sort.
            ReportDataTable = GetDataTableFromReport(null);
            myDGV_Report.DataSource = ReportDataTable;
        }

        /// <summary>
        /// 查看未添加搜索词
        /// </summary>
        private void btNotAdd_Click(object sender, EventArgs e)
        {
            ReportDataTable = GetDataTableFromReport(null);
            myDGV_Report.DataSource = ReportDataTable;
        }

        /// <summary>
        /// 下拉数据时重置数据显示
        /// </summary>
        private void cbKeywordsRange_DropDown(object sender, EventArgs e)
        {
            (cbKeywordsRange.Items[0] as MyItem).Text = RENNOTIA.Model.ModelService.GetValue.SearchTermReportSelectionRange(MelrorixEnum.SearchTermReportKeywordsSelectionRange.All);
            (cbKeywordsRange.Items[1] as MyItem).Text = RENNOTIA.Model.ModelService.GetValue.SearchTermReportSelectionRange(MelrorixEnum.SearchTermReportKeywordsSelectionRange.Keyword);
            // Opening the list restores both default texts, so item 1 no longer shows a count
            // until the range handler writes it again.
            cbKeywordsRange.Refresh();
        }
        /// <summary>
        /// 导出报告内容
        /// </summary>
        private void btExportReport_Click(object sender, EventArgs e)
        {
            // Export works from this fixed CSV path under the application folder, not from the
            // grid rows.
            string filepath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Report\\SearchWord.csv");
            if (!File.Exists(filepath))
            {
                // A missing file ends the export with a plain message box.
                MessageBox.Show("没有可导出的搜索词报告！");
                return;
            }
            // Offers "数据报告.csv" as the default name, filtered to csv files.
            SaveFileDialog sfd = new SaveFileDialog();
            sfd.FileName = "数据报告.csv";
            sfd.Filter = "csv file|*.csv";
            sfd.Title = "导出搜索词报告";
            sfd.AddExtension = true;
            if (sfd.ShowDialog() == DialogResult.OK)
            {
                string partialMessage = "搜索词报告保存中...";
                // The copy overwrites the target and runs inside the progress dialog's callback.
                ShowValueProgress.CallBackEvent delegateCallBack = new ShowValueProgress.CallBackEvent(() =>
                {
                    string path = sfd.FileName;
                    MyTools.CopyFile(filepath, path, true);
                });
                ShowValueProgress ps = new ShowValueProgress(partialMessage, delegateCallBack);
                ps.ShowDialog();
                // The success message appears once the progress dialog returns.
                MyMessageDialog message = new MyMessageDialog(AppErrors.System_Title_Pompt, AppErrors.Export_Account_backup_ExportSuccess_Content, DialogType.SUCCESS);
                message.ShowDialog();
            }
        }

        #endregion 关闭窗口操作
    }
}
