/*
 * Runs a modal picker in which the user moves keywords of the current account into a selected
 * list, with a 5000 limit checked when adding from the source grid. On load it reads keywords,
 * groups and plans through the Bll layer with aDbkey, indexes them by uuid, counts keywords per
 * group and per plan, and builds an account tree whose plan nodes fill in their group children
 * when expanded. The source grid runs in virtual mode: keyworduuids holds the row order and
 * CellValueNeeded looks each row up in keywordDics and the plan and group dictionaries, so a
 * filter only has to rebuild keyworduuids and reset RowCount. Adding and removing keep three
 * things in step: selectedCpcIds, the addedKeywordsTable rows bound to the selected grid, and the
 * visited state of each source row's link cell, which marks a keyword as already added. OK copies
 * selectedCpcIds into lastSelectedCpcIds, Cancel restores selectedCpcIds from that copy, and a
 * later load of the same instance rebuilds the selected table from it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Text;
using Melrorix.MyControl;
using RENNOTIA.Bll;
using RENNOTIA.Common;
using RENNOTIA.Model;
using Melrorix.Language;
using System.Data;
using System.Windows.Forms;
using RENNOTIA.BizConst;
using RENNOTIA.BizConst.Validator;
using RENNOTIA.BizConst.Validator.Domain;
using RENNOTIA.BizConst.Validator.Domain.Util;
using RENNOTIA.Model.MelrorixEnum;

namespace Melrorix.Windows.MyControl.SearchTermsReport
{
    public partial class SearchKeywordSelect : MyDialogForm
    {
        /// <summary>
        /// 已选择关键词上限
        /// </summary>
        private const int MaxAddKwdsCount = 5000;
        /// <summary>
        /// 加粗字体
        /// </summary>
        private Font aFont = null;
        /// <summary>
        /// 已加载的关键词
        /// </summary>
        Dictionary<int, MKeyWord> keywordDics = new Dictionary<int, MKeyWord>();
        /// <summary>
        /// 上次选定的CpcIds
        /// </summary>
        private List<long> lastSelectedCpcIds = new List<long>();
        /// <summary>
        /// 选定的关键词Ids
        /// </summary>
        private List<long> selectedCpcIds = new List<long>();
        /// <summary>
        /// Backing table of the selected grid, with string columns ID (the CpcId as text) and Word;
        /// row removal code compares ID with cpcId.ToString(), so IDs must be stored in that form.
        /// </summary>
        private DataTable addedKeywordsTable = null;
        /// <summary>
        /// Built once, when the instance is created, from the current user's account id; every Bll
        /// read in this class uses it, so a later account switch is not seen by an existing
        /// instance.
        /// </summary>
        private DBKey aDbkey = new DBKey()
        {
            Type = DBType.Account,
            Key = BUser.CurrentUser.AccountID.ToString()
        };

        /// <summary>
        /// Group and plan models keyed by uuid, filled only on the first load; CellValueNeeded
        /// reads group and plan names from them and the tree builders read names from them.
        /// </summary>
        private Dictionary<string, MGroup> uuidGroupsDic = new Dictionary<string, MGroup>();
        private Dictionary<string, MPlan> uuidPlansDic = new Dictionary<string, MPlan>();
        /// <summary>
        /// Number of loaded keywords per group uuid; only keywords whose group is in uuidGroupsDic
        /// are counted, and a group with no keywords has no entry.
        /// </summary>
        private Dictionary<string, int> kwdCountInGroupDics = new Dictionary<string, int>();
        /// <summary>
        /// Number of loaded keywords per plan uuid, counted for every keyword whatever its group;
        /// these values become the plan node counts and their sum the account node count.
        /// </summary>
        private Dictionary<string, int> grpCountInPlanDics = new Dictionary<string, int>();
        /// <summary>
        /// Groups listed under their plan uuid, in the order BGroup.GetList returned them;
        /// LoadingPlan and NodesGroupAppend build group nodes only from these lists.
        /// </summary>
        private Dictionary<string, List<MGroup>> planGrpDics = new Dictionary<string, List<MGroup>>();
        /// <summary>
        /// 输入框默认提示文字
        /// </summary>
        private string prompt = "请输入查询内容";
        /// <summary>
        /// 关键词ID
        /// </summary>
        private List<int> keyworduuids;
        /// <summary>
        /// Kind of tree node last clicked or collapsed; Search filters by plan or group only for
        /// those two kinds and ignores the tree for any other value, including the default.
        /// </summary>
        private MyTreeNode.MelrorixType currNodeType;

        /// <summary>
        /// Tree nodes registered per account uuid, split into user, plan and group maps, so that
        /// later updates can find and reuse an existing node instead of adding a duplicate.
        /// </summary>
        private Dictionary<string, MyNodesModel> MyNodesAll = new Dictionary<string, MyNodesModel>();
        /// <summary>
        /// Uuids of the plan and group nodes last clicked; Search reads the one that matches
        /// currNodeType and leaves the other untouched.
        /// </summary>
        string currPlanuuid = string.Empty;
        string currGroupuuid = string.Empty;
        private bool isSearch = false;//判断是否查询关键词
        private bool isAgainChanged = false;//是否自己修改搜索框的tag
        /// <summary>
        /// Exposes the live dictionary of loaded keywords, not a copy, keyed by KeyWorduuid.
        /// </summary>
        public Dictionary<int, MKeyWord> KeywordDics
        {
            get { return keywordDics; }
        }

        /// <summary>
        /// Exposes the live list of selected CpcIds; after Cancel it holds the list saved by the
        /// last OK.
        /// </summary>
        public List<long> SelectedCpcIds
        {
            get { return selectedCpcIds; }
        }

        public SearchKeywordSelect()
        {
            InitializeComponent();
            // Must run before any add path, since every one of them calls
            // addedKeywordsTable.NewRow.
            InitDt();
        }
        /// <summary>
        /// 初始化已选择关键词的dataTable
        /// </summary>
        private void InitDt()
        {
            // Both columns are added without a type, so they hold strings; a long CpcId assigned
            // to ID is stored as its text.
            addedKeywordsTable = new DataTable();
            addedKeywordsTable.Columns.Add("ID");
            addedKeywordsTable.Columns.Add("Word");
        }
        /// <summary>
        /// 搜索关键词模块弹框--拉取所有关键词
        /// </summary>
        private List<MKeyWord> GetKeywordListFromDb()
        {
            // Ordering by rowid gives the source grid a stable order, which keyworduuids keeps
            // when Search filters it.
            List<SqlSort> plSqlSort = new List<SqlSort>();
            plSqlSort.Add(new SqlSort()
            {
                ColumnName = "rowid",
                Order = Order.ASC
            });
            // Every keyword the platform holds is listed, edited or tagged for delete too, never rows tagged Add (not uploaded
            // yet). Sorting by rowid keeps the list order stable from one open to the next.
            SqlWhere swKeywordStatus = new SqlWhere()
            {
                ColumnName = EKeyWord.Tag.ToString(),
                Value = ((int)OnlineType.Add).ToString(),
                Search = SearchSign.Different,
                Connection = ConnectionSign.And
            };
            List<SqlWhere> plSqlWhere = new List<SqlWhere>() { swKeywordStatus };
            // Only these five columns are requested; Search, CellValueNeeded and the count
            // dictionaries read no other keyword field.
            System.Collections.Generic.List<global::RENNOTIA.Model.MKeyWord> results = RENNOTIA.Bll.BKeyWord.GetList(aDbkey, plSqlWhere, plSqlSort, (SqlGroup)null, (SqlLimit)null, new EKeyWord[]
            {
                EKeyWord.KeyWorduuid,
                EKeyWord.Groupuuid,
                EKeyWord.Planuuid,
                EKeyWord.CpcId,
                EKeyWord.Cpc
            });
            return results;
        }
        /// <summary>
        /// 搜索关键词模块弹框--加载
        /// </summary>
        private void SearchKeywordSelect_Load(object sender, EventArgs e)
        {
            // Set before the tree is rebuilt or reused, so the tree starts collapsed on each load.
            myAccountTreeView.IsCollapse = true;//树的状态
            // A non-empty keywordDics means this instance already loaded its data, so only the
            // selected list is rebuilt and the database is not read again.
            if (keywordDics.Count > 0) //判断keywordDics否存在数据
            {
                selectedCpcIds.Clear();
                if (lastSelectedCpcIds.Count>0) //判断lastSelectedCpcIds否存在数据
	            {
                    selectedCpcIds.AddRange(lastSelectedCpcIds);//给selectedCpcIds赋值
	            }
                
                // Filters are reset: keyworduuids again lists every loaded keyword in dictionary
                // order, so the grid shows the full list whatever search ran before.
                List<MKeyWord> results = keywordDics.Values.ToList();//给results赋值，遍历keywordDics的value

                keyworduuids = keywordDics.Keys.ToList();//给keyworduuids赋值，遍历keywordDics的key
                addedKeywordsTable.Rows.Clear();//clear addedKeywordsTable
                if (selectedCpcIds.Count > 0)
                {
                    // ToDictionary needs the CpcIds of the matching keywords to be distinct; a
                    // saved CpcId with no loaded keyword simply gets no row. Example: saved ids
                    // {7, 9} with only 7 loaded gives one row, ID "7".
                    Dictionary<long, string> bindkeyDictionary = results.Where(r => selectedCpcIds.Contains(r.CpcId)).ToDictionary(r => r.CpcId, t => t.Cpc);
                    foreach (KeyValuePair<long, string> bindkeyEntry in bindkeyDictionary)
                    {
                        DataRow nRow = addedKeywordsTable.NewRow();
                        nRow["ID"] = bindkeyEntry.Key.ToString();
                        nRow["Word"] = bindkeyEntry.Value;
                        addedKeywordsTable.Rows.Add(nRow);
                    }
                    myDgvAddedKeywords.DataSource = addedKeywordsTable;
                    // Column 0 is C_AddedID, hidden again after rebinding so only the word and the
                    // delete image show.
                    myDgvAddedKeywords.Columns[0].Visible = false;
                    myDgvAddedKeywords.Refresh();
                    UpdateAddKwdCount();
                }
            }
            else
            {
                // First load: keywords, groups and plans are fetched once and kept for the life of
                // the instance.
                List<MKeyWord> lsKeyword = GetKeywordListFromDb();
                keyworduuids = lsKeyword.Select(r => r.KeyWorduuid).ToList();
                keywordDics = lsKeyword.ToDictionary(r => r.KeyWorduuid, t => t);
                // Each group is indexed by uuid and appended to its plan's list; Add throws if two
                // groups share a Groupuuid.
                List<MGroup> groups = BGroup.GetList(aDbkey, new EGroup[]
                {
                  EGroup.Groupuuid,
                  EGroup.Planuuid,
                  EGroup.GroupName
                });
                foreach (MGroup g in groups)
                {
                    this.uuidGroupsDic.Add(g.Groupuuid, g);
                    if (this.planGrpDics.ContainsKey(g.Planuuid))
                    {
                        this.planGrpDics[g.Planuuid].Add(g);
                    }
                    else
                    {
                        List<MGroup> planGroups = new List<MGroup>();
                        planGroups.Add(g);
                        this.planGrpDics.Add(g.Planuuid, planGroups);
                    }
                }
                // Plan models only supply names for the grid and the tree; Add throws on a
                // repeated Planuuid.
                List<MPlan> plans = BPlan.GetList(aDbkey, new EPlan[]
                {
                  EPlan.Planuuid,
                  EPlan.CpcPlanName
                });
                foreach (MPlan p in plans)
                {
                    this.uuidPlansDic.Add(p.Planuuid, p);
                }
                // Example: keywords in group G1 of plan P1, G1 of P1 and G2 of P1 give
                // kwdCountInGroupDics {G1: 2, G2: 1} and grpCountInPlanDics {P1: 3}.
                foreach (MKeyWord mk in lsKeyword)
                {
                    if (this.uuidGroupsDic.ContainsKey(mk.Groupuuid))
                    {
                        if (this.kwdCountInGroupDics.ContainsKey(mk.Groupuuid))
                        {
                            this.kwdCountInGroupDics[mk.Groupuuid]++;
                        }
                        else
                        {
                            this.kwdCountInGroupDics.Add(mk.Groupuuid, 1);
                        }
                    }
                    if (this.grpCountInPlanDics.ContainsKey(mk.Planuuid))
                    {
                        this.grpCountInPlanDics[mk.Planuuid]++;
                    }
                    else
                    {
                        this.grpCountInPlanDics.Add(mk.Planuuid, 1);
                    }
                }
                // Captured before the tree is built, because SetMyTreeNodePlan and
                // SetMyTreeNodeGroup apply aFont to each node they fill.
                this.aFont = this.myAccountTreeView.Font;
                // Needs uuidPlansDic, planGrpDics and both count maps filled above, since the root
                // count and each plan count come from them.
                this.NodesAccountLoading(BAccount.CurrentAccount.Accountuuid);
            }
            // Clearing before setting RowCount makes the virtual grid drop cached rows and ask
            // CellValueNeeded again for every visible cell.
            this.myDGVSrcKeywords.Rows.Clear();
            this.myDGVSrcKeywords.RowCount = this.keyworduuids.Count;
            if (this.keyworduuids.Count > 0)
            {
                // Only set when rows exist; the grid does not accept a first displayed row index
                // on an empty list.
                this.myDGVSrcKeywords.FirstDisplayedScrollingRowIndex = 0;
            }
        }
        private void SearchKeywordSelect_Shown(object sender, EventArgs e)
        {
            // Lets pending window messages, such as painting of the newly shown dialog, run before
            // control returns to the caller.
            Application.DoEvents();
        }
        /// <summary>
        /// 按查询内容和所选树节点筛选关键词并展现
        /// </summary>
        private void Search(string findText,bool isPrecise)
        {
            // Each call starts from every loaded keyword, so filters never stack on an earlier
            // result; only the text and the current tree node decide the outcome.
            List<MKeyWord> allWordList = keywordDics.Values.ToList();//拿到keywordDics的value
            if (allWordList != null && allWordList.Count > 0)
            {
                // isSearch is true only after btSearch_Click; a tree selection or the magnifier
                // label with isSearch false shows the tree filter alone. Example: text "shoe" with
                // precise unchecked keeps "red shoe" and "shoes"; checked keeps only "shoe".
                if (isSearch && !string.IsNullOrEmpty(findText) && findText != prompt)//表示点击了查询按钮且查询内容不为空时
                {
                    //精确查询和模糊搜索
                    if (isPrecise == true)
                    {
                        allWordList = allWordList.Where(r => r.Cpc == findText).ToList();
                    }
                    else
                    {
                        allWordList = allWordList.Where(r => r.Cpc.Contains(findText)).ToList();
                    }
                }
                if (allWordList != null && allWordList.Count > 0)
                {
                    // The tree filter runs after the text filter; Plan keeps keywords of
                    // currPlanuuid, Group keeps those of currGroupuuid, and any other node type,
                    // such as the account node, keeps all.
                    switch (currNodeType)
                    {
                        //选择计划筛选
                        case MyTreeNode.MelrorixType.Plan:
                            allWordList = allWordList.Where(r => r.Planuuid == currPlanuuid).ToList();
                            break;
                        //选择推广组时筛选
                        case MyTreeNode.MelrorixType.Group:
                            allWordList = allWordList.Where(r => r.Groupuuid == currGroupuuid).ToList();
                            break;
                        default:
                            break;
                    }
                }
                if (allWordList != null && allWordList.Count > 0)
                {
                    // Rebuilding keyworduuids is all the virtual grid needs; CellValueNeeded maps
                    // row i to keyworduuids[i] when the rows are redrawn.
                    keyworduuids = allWordList.Select(r => r.KeyWorduuid).ToList();
                }
                else
                {
                    keyworduuids = new List<int>();
                }
                myDGVSrcKeywords.Rows.Clear();
                myDGVSrcKeywords.RowCount = keyworduuids.Count;
                // The first row is scrolled to and selected, which also raises SelectionChanged
                // and so sets the state of the add button for that row.
                if (keyworduuids.Count > 0)
                {
                    myDGVSrcKeywords.FirstDisplayedScrollingRowIndex = 0;
                    myDGVSrcKeywords.Rows[0].Selected = true;
                }
            }
        }
        /// <summary>
        /// 搜索关键词模块弹框--点击事件，当鼠标点击”link“,加载到选中 
        /// </summary>
        private void myDGV_SrcKeywords_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // Header cells report index -1 and are ignored.
            if (e.ColumnIndex < 0 || e.RowIndex < 0)
            {
                return;
            }
            // Only the link column adds a keyword; clicks on other cells just select the row.
            if (myDGVSrcKeywords.Columns[e.ColumnIndex].Name == "C_Label")//表示 用户的所选列的columnsname=C_label
            {
                DataGridViewRow row = myDGVSrcKeywords.Rows[e.RowIndex];
                MyDataGridViewLinkCell lc = row.Cells["C_Label"] as MyDataGridViewLinkCell;
                // LinkVisited serves as the already-added mark for the row; it is set here, by
                // btAdd_Click and by CellValueNeeded, and cleared by the two remove paths.
                if (!lc.LinkVisited)//当超链接cell中对应的link是未访问的状态，则执行添加；若为访问过的状态（文字变灰色），再点添加则无效
                {
                    // At the limit the click adds nothing and a tip is shown; the tip is cleared
                    // again only when a remove path brings the count below the limit.
                    if (selectedCpcIds.Count >= MaxAddKwdsCount)
                    {
                        lbTips.Text = "关键词数量超过5000，请筛选目标关键词\r\n进行查询。";
                        lc.LinkVisited = false;
                        return;
                    }
                    // The row is marked gray and read-only before the id is parsed.
                    lc.LinkVisited = true;
                    btAdd.Enabled = false;//添加后添加按钮不可用
                    row.DefaultCellStyle.ForeColor = Color.Gray;//添加后文字变灰
                    row.ReadOnly = true;
                    long cpcId;
                    DataRow nRow = addedKeywordsTable.NewRow();
                    if (!long.TryParse(row.Cells["C_CpcId"].Value.ToString(), out cpcId))
                    {
                        return;
                    }
                    // The Contains check keeps a CpcId from entering selectedCpcIds or the table
                    // twice.
                    if (!selectedCpcIds.Contains(cpcId))
                    {
                        selectedCpcIds.Add(cpcId);
                        nRow["ID"] = cpcId.ToString();
                        nRow["Word"] = row.Cells["C_Cpc"].Value;
                        addedKeywordsTable.Rows.Add(nRow);
                    }
                    // Rebinding the same table and refreshing makes the selected grid show the new
                    // row, and the label count is taken from that grid afterwards.
                    myDgvAddedKeywords.DataSource = addedKeywordsTable;
                    myDgvAddedKeywords.Refresh();
                    UpdateAddKwdCount();
                }
            }

        }
        /// <summary>
        /// 搜索关键词模块--选中行变化时，若选中行中有未添加的关键词则启用添加按钮
        /// </summary>
        private void myDGVSrcKeywords_SelectionChanged(object sender, EventArgs e)
        {
            // Starts from long.MaxValue so no real id is matched before the first successful
            // parse.
            int rowcount = myDGVSrcKeywords.Rows.Count;
            long cpcId = long.MaxValue;
            // Walks the selected rows with GetNextRow: it returns the next selected row after n or
            // -1, and setting n to row - 1 makes the loop's n++ resume at row + 1. Example: rows 2
            // and 5 selected, row 2 already added: row 2 disables the button, row 5 enables it and
            // the method returns.
            for (int n = -1; n < rowcount; n++)//从-1开始，依次查找选中的行
            {
                int row = myDGVSrcKeywords.Rows.GetNextRow(n, DataGridViewElementStates.Selected);
                //返回n之后下一个选中行的行号，为-1表示所有选中行都已遍历
                if (row == -1)
                {
                    break;
                }
                DataGridViewRow r = myDGVSrcKeywords.Rows[row];
                DataRow nRow = addedKeywordsTable.NewRow();
                if (long.TryParse(r.Cells["C_CpcId"].Value.ToString(), out cpcId))
                {
                    bool alreadyExisted = selectedCpcIds.Contains(cpcId);
                    // The last checked row decides: if every selected row is already added the
                    // button ends disabled; with no row selected it keeps its previous state.
                    btAdd.Enabled = !alreadyExisted;//已添加则添加按钮不可用，否则可用
                    if (alreadyExisted == true)
                    {
                        n = row - 1;//与循环的n++相抵消，从当前行之后继续查找
                    }
                    else//找到未添加的选中行，结束
                    {
                        return;
                    }
                }
            }
        }
        /// <summary>
        /// 搜索关键词模块--虚拟模式下提供关键词列表各单元格的值
        /// </summary>
        private void myDGVSrcKeywords_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            // In virtual mode the grid asks for each cell value here as rows are painted; nothing
            // is stored in the cells themselves.
            if (e.ColumnIndex < 0 || e.RowIndex < 0)
            {
                return;
            }
            // A request beyond the current row count is answered with a deferred step: after the
            // grid handles its pending messages, if the row index is now in range, row 0 is made
            // visible only when more than one row exists and any other such row is hidden.
            if (e.RowIndex >= myDGVSrcKeywords.RowCount)
            {
                myDGVSrcKeywords.BeginInvoke(new MyDelegate(() =>
                {
                    if (e.RowIndex < myDGVSrcKeywords.RowCount)
                        myDGVSrcKeywords.Rows[e.RowIndex].Visible = (e.RowIndex == 0 ? myDGVSrcKeywords.RowCount > 1 ? true : false : false);
                }));
                return;
            }
            #region
            // Guards against keyworduuids being shorter than the grid's row count while Search is
            // resetting it.
            if (e.RowIndex > keyworduuids.Count - 1)
            {
                return;
            }
            #endregion
            // Row index maps to keyword uuid through keyworduuids, then to the model through
            // keywordDics, so a filtered grid still reads the shared models.
            int keywordUUid = keyworduuids[e.RowIndex];
            if (keywordDics.ContainsKey(keywordUUid))
            {
                MKeyWord aKeyWord = keywordDics[keywordUUid];
                // Columns are matched by DataPropertyName, so renaming a column's Name has no
                // effect here.
                string columnName = myDGVSrcKeywords.Columns[e.ColumnIndex].DataPropertyName;
                switch (columnName)
                {
                    case "Cpc":
                        e.Value = aKeyWord.Cpc;
                        break;
                    case "CpcId":
                        e.Value = aKeyWord.CpcId;
                        break;
                    case "GroupName":
                        if (!uuidGroupsDic.ContainsKey(aKeyWord.Groupuuid))
                        {
                            return;
                        }
                        e.Value = uuidGroupsDic[aKeyWord.Groupuuid].GroupName;
                        break;
                    case "CpcPlanName":
                        if (!uuidPlansDic.ContainsKey(aKeyWord.Planuuid))
                        {
                            return;
                        }
                        e.Value = uuidPlansDic[aKeyWord.Planuuid].CpcPlanName;
                        break;
                    // Every row gets the "<添加" link text; rows whose CpcId is already selected are
                    // also marked visited, gray and read-only, so the added state survives
                    // scrolling, filtering and reopening.
                    case "LabelValue":
                        e.Value = "<添加";
                        if (selectedCpcIds.Contains(aKeyWord.CpcId))
                        {
                            DataGridViewRow r = myDGVSrcKeywords.Rows[e.RowIndex];
                            MyDataGridViewLinkCell bc = (MyDataGridViewLinkCell)r.Cells[0];
                            if (bc != null)
                            {
                                bc.LinkVisited = true;
                            }
                            r.ReadOnly = true;
                            r.DefaultCellStyle.ForeColor = System.Drawing.Color.Gray;
                        }
                        break;
                    default:
                        break;
                }
            }
            
        }
        /// <summary>
        /// 账户树单击事件，记录所点击的节点
        /// </summary>
        private void myAccountTreeView_MouseClick(object sender, MouseEventArgs e)
        {
            // Records the plan or group under the mouse; Search uses these values the next time it
            // runs.
            MyTreeNode mytn = (MyTreeNode)myAccountTreeView.GetNodeAt(e.X, e.Y);
            if (mytn == null)//点击位置没有节点
            {
                return;
            }
            switch (mytn.NodeType)
            {
                case MyTreeNode.MelrorixType.Plan:
                    currPlanuuid = mytn.NodeID;
                    break;
                case MyTreeNode.MelrorixType.Group:
                    currGroupuuid = mytn.NodeID;
                    break;
            }
            // Set for every node kind, so clicking the account node clears any plan or group
            // filter on the next Search.
            currNodeType = mytn.NodeType;
        }
        /// <summary>
        /// 账户树双击事件，记录所点击的节点
        /// </summary>
        private void myAccountTreeView_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // Same recording as a single click, so a double click leaves the same filter state.
            MyTreeNode mytn = (MyTreeNode)myAccountTreeView.GetNodeAt(e.X, e.Y);
            if (mytn == null)
            {
                return;
            }
            switch (mytn.NodeType)
            {
                case MyTreeNode.MelrorixType.Plan:
                    currPlanuuid = mytn.NodeID;
                    break;
                case MyTreeNode.MelrorixType.Group:
                    currGroupuuid = mytn.NodeID;
                    break;
            }
            currNodeType = mytn.NodeType;
        }
        /// <summary>
        /// 树中的节点Node点击事件
        /// </summary>
        private void myAccountTreeView_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // Nodes of other types carry no NodeType, so selecting them does not filter.
            if (e.Node.GetType() != typeof(MyTreeNode))
            {
                return;
            }
            // Re-runs the filter with the current text and precise setting; the text filter
            // applies only while isSearch is true.
            Search(tbSearch.Text.Trim(),cbPrecise.Checked);
        }
        /// <summary>
        /// 节点展开前加载子节点
        /// </summary>
        private void myAccountTreeView_BeforeExpand(object sender, TreeViewCancelEventArgs e)
        {
            // Plan nodes build their group children through LoadingPlan inside a progress dialog
            // shown modally over the parent.
            MyTreeNode t = (MyTreeNode)e.Node;
            // A Group node does nothing in this step, and any other node type returns at once.
            ShowValueProgress p = new ShowValueProgress("账户内物料量大时，需要较长时间，请耐心等待...", () =>
            {
                switch (t.NodeType)
                {
                    case MyTreeNode.MelrorixType.Plan:
                        LoadingPlan(t);
                        break;
                    case MyTreeNode.MelrorixType.Group:
                        break;
                    default:
                        return;
                }
            });
            System.Windows.Forms.DialogResult result = p.ShowDialog(Parent);
        }
        /// <summary>
        /// 节点折叠后，若为选中节点则重新筛选
        /// </summary>
        private void myAccountTreeView_AfterCollapse(object sender, TreeViewEventArgs e)
        {
            if (e.Node.GetType() != typeof(MyTreeNode))//检验节点类型是否为MyTreeNode
            {
                return;
            }
            MyTreeNode node = (MyTreeNode)e.Node;
            // Collapsing a node that is not selected leaves the current filter as it was.
            if (!node.IsSelected)//只处理选中的节点
            {
                return;
            }
            // The collapsed node's own type becomes the filter type; the uuid used is the one
            // recorded by the last click on a node of that type.
            currNodeType = ((MyTreeNode)e.Node).NodeType;
            Search(tbSearch.Text.Trim(),cbPrecise.Checked);
        }
        /// <summary>
        /// 账户关键词树结构加载
        /// </summary>
        private void LoadingPlan(MyTreeNode aMyTreeNode)
        {
            // Both steps are passed to MyControlDelegate.MyDelegateEvent with the tree as target;
            // the first removes the child whose key is the node type's name.
            MyControlDelegate.MyDelegateEvent(myAccountTreeView, () =>
            {
                aMyTreeNode.Nodes.RemoveByKey(aMyTreeNode.NodeType.ToString());
            });
            MyControlDelegate.MyDelegateEvent(myAccountTreeView, () =>
            {
                List<MyTreeNode> lyNode = new List<MyTreeNode>();
                string accountuuid = RENNOTIA.Bll.BAccount.CurrentAccount.Accountuuid;
                int keywordCount = 0;
                // The node's DBKey key is read as the account id for the new group nodes, so it
                // must hold a number.
                long accountid = Convert.ToInt64(aMyTreeNode.DBKey.Key);
                // IsFirstLoading is set true after the first build below, so later expands of the
                // same plan take this branch and only refresh counts.
                if (aMyTreeNode.IsFirstLoading)
                {
                    foreach (KeyValuePair<string, int> kvp in kwdCountInGroupDics)
                    {
                        // Only registered group nodes whose stored count differs from the current
                        // keyword count are refreshed; groups not yet built are skipped.
                        if (MyNodesAll[accountuuid].MyNodesGroup.ContainsKey(kvp.Key) && MyNodesAll[accountuuid].MyNodesGroup[kvp.Key].Count != kvp.Value)
                        {
                            //update count
                            SetMyTreeNodeGroup(aMyTreeNode.DBKey, MyNodesAll[accountuuid].MyNodesGroup[kvp.Key], uuidGroupsDic[kvp.Key], kvp.Value);
                        }
                    }
                }
                else
                {
                    // A plan with no groups gets no children and stays on the first-build path for
                    // the next expand.
                    if (!planGrpDics.ContainsKey(aMyTreeNode.NodeID)) { return; }
                    foreach (MGroup aGroup in planGrpDics[aMyTreeNode.NodeID])
                    {
                        // TryGetValue leaves keywordCount at 0 for a group that has no keywords.
                        kwdCountInGroupDics.TryGetValue(aGroup.Groupuuid, out keywordCount);
                        MyTreeNode aMyNewNode = new MyTreeNode(MyTreeNode.MelrorixType.Group, aGroup.Groupuuid, false, accountid);
                        // Groups already registered for the account are skipped, so expanding
                        // twice never adds a node twice.
                        if (!MyNodesAll[accountuuid].MyNodesGroup.ContainsKey(aMyNewNode.NodeID))
                        {
                            MyNodesAll[accountuuid].MyNodesGroup.Add(aMyNewNode.NodeID, aMyNewNode);
                            SetMyTreeNodeGroup(aMyTreeNode.DBKey, aMyNewNode, aGroup, keywordCount);
                            lyNode.Add(aMyNewNode);
                        }
                    }
                    aMyTreeNode.Nodes.AddRange(lyNode.ToArray());
                    // Marks the plan as built; the next expand only refreshes counts.
                    aMyTreeNode.IsFirstLoading = true;
                }
            });
        }
        /// <summary>
        /// 账户关键词树结构计划场景更新加载
        /// </summary>
        public void NodesPlanUpdate(DBKey dbkey, string accountuuid, List<string> planuuids)
        {
            // A null or empty list leaves the tree untouched.
            if (planuuids == null || planuuids.Count == 0)
            {
                return;
            }
            MyControlDelegate.MyDelegateEvent(myAccountTreeView, () =>
            {
                myAccountTreeView.BeginUpdate();
                foreach (string planuuid in planuuids)
                {
                    // The indexer throws for a plan uuid that is not in uuidPlansDic, so callers
                    // must pass only loaded plans.
                    NodesPlanUpdate(dbkey, accountuuid, uuidPlansDic[planuuid]);
                }
                myAccountTreeView.EndUpdate();
            });
        }
        /// <summary>
        /// Refreshes name and count of one registered plan node; any missing account, plan or node
        /// makes it return without change.
        /// </summary>
        private void NodesPlanUpdate(DBKey dbkey, string accountuuid, MPlan p)
        {
            if (string.IsNullOrEmpty(accountuuid)) { return; }
            if (p == null) { return; }
            if (string.IsNullOrEmpty(p.Planuuid)) { return; }
            int keywordCount = 0;
            if (MyNodesAll == null) { return; }
            if (!MyNodesAll.ContainsKey(accountuuid)) { return; }
            if (MyNodesAll[accountuuid].MyNodesPlan == null) { return; }
            if (!MyNodesAll[accountuuid].MyNodesPlan.ContainsKey(p.Planuuid)) { return; }
            MyTreeNode aMyTreeNode = MyNodesAll[accountuuid].MyNodesPlan[p.Planuuid];

            // A plan with no keywords keeps keywordCount at 0, since TryGetValue writes the
            // default on a miss.
            grpCountInPlanDics.TryGetValue(p.Planuuid, out keywordCount);
            SetMyTreeNodePlan(dbkey, aMyTreeNode, p, keywordCount);
        }

        /// <summary>
        /// 账户关键词树结构推广组节点的属性字段更新
        /// </summary>
        private void NodesGroupUpdate(DBKey dbkey, string accountuuid, List<MGroup> groups)
        {
            // Existing group nodes are refreshed in place; groups with no node yet are sorted by
            // plan and appended through NodesGroupAppend.
            if (groups == null || groups.Count == 0)
            {
                return;
            }
            MyControlDelegate.MyDelegateEvent(myAccountTreeView, () =>
            {
                int keywordCount = 0;
                Dictionary<string, List<MGroup>> newGroupDics = new Dictionary<string, List<MGroup>>();
                List<MGroup> existGroups = new List<MGroup>();
                myAccountTreeView.BeginUpdate();
                foreach (MGroup g in groups)
                {
                    // An empty Groupuuid or an unknown account stops the whole update, including
                    // groups later in the list.
                    if (string.IsNullOrEmpty(g.Groupuuid)) { return; }
                    if (!MyNodesAll.ContainsKey(accountuuid)) { return; }
                    // A group is new when the account's group map has no node for it; new groups
                    // are grouped by plan so each plan is appended once.
                    if (!MyNodesAll[accountuuid].MyNodesGroup.ContainsKey(g.Groupuuid))
                    {
                        if (!newGroupDics.ContainsKey(g.Planuuid))
                        {
                            newGroupDics.Add(g.Planuuid, new List<MGroup>());
                        }
                        newGroupDics[g.Planuuid].Add(g);
                    }
                    else
                    {
                        existGroups.Add(g);
                    }
                }
                //修改已有的树节点
                foreach (MGroup g in existGroups)
                {
                    // The node is looked up again by uuid; the count comes from
                    // kwdCountInGroupDics, not from the passed model.
                    MyTreeNode mtn = MyNodesAll[accountuuid].MyNodesGroup[g.Groupuuid];
                    kwdCountInGroupDics.TryGetValue(g.Groupuuid, out keywordCount);
                    SetMyTreeNodeGroup(dbkey, mtn, g, keywordCount);
                }
                // NodesGroupAppend builds nodes from planGrpDics, so a new group only appears if
                // it is already listed under its plan there.
                foreach (var kvp in newGroupDics)
                {
                    NodesGroupAppend(dbkey, accountuuid, kvp.Key);
                }
                myAccountTreeView.EndUpdate();
            });
        }
        /// <summary>
        /// 账户关键词树结构推广组场景更新加载
        /// </summary>
        private void NodesGroupAppend(DBKey dbkey, string accountuuid, string planuuid)
        {
            // Adds to an expanded plan node every group in planGrpDics that has no node yet.
            if (string.IsNullOrEmpty(planuuid)) { return; }
            if (!MyNodesAll.ContainsKey(accountuuid) || !MyNodesAll[accountuuid].MyNodesPlan.ContainsKey(planuuid)) { return; }
            MyTreeNode mtn = MyNodesAll[accountuuid].MyNodesPlan[planuuid];
            // A collapsed plan is left alone; its groups are built by LoadingPlan when it is
            // expanded.
            if (!mtn.IsExpanded) { return; }
            List<MGroup> groups = null;
            if (planGrpDics.ContainsKey(planuuid))
            {
                groups = planGrpDics[planuuid];
            }
            else
            {
                return;
            }
            long accountid = Convert.ToInt64(dbkey.Key);
            int keywordCount = 0;
            List<MyTreeNode> lyNode = new List<MyTreeNode>();
            MyTreeNode aMyNewNode;
            // Unlike the other builders, this one passes the group's Pause value to the new node.
            foreach (MGroup g in groups)
            {
                if (!MyNodesAll[BAccount.CurrentAccount.Accountuuid].MyNodesGroup.ContainsKey(g.Groupuuid))
                {
                    kwdCountInGroupDics.TryGetValue(g.Groupuuid, out keywordCount);
                    aMyNewNode = new MyTreeNode(MyTreeNode.MelrorixType.Group, g.Groupuuid, g.Pause, accountid);
                    MyNodesAll[BAccount.CurrentAccount.Accountuuid].MyNodesGroup.Add(aMyNewNode.NodeID, aMyNewNode);
                    SetMyTreeNodeGroup(dbkey, aMyNewNode, g, keywordCount);
                    lyNode.Add(aMyNewNode);
                }
            }
            // Only the missing groups are appended; existing child nodes keep their place.
            mtn.Nodes.AddRange(lyNode.ToArray());
        }

        /// <summary>
        /// 账户关键词树结构加载(账户的已经扩展过的计划、组不进行count的更新)
        /// </summary>
        public void NodesAccountLoading(string accountuuid)
        {
            // Builds the whole tree: one account node whose count is the sum of all plan counts,
            // with one child per plan in uuidPlansDic; group children are rebuilt only for plans
            // whose node is expanded.
            try
            {
                MyControlDelegate.MyDelegateEvent(myAccountTreeView, () =>
                {
                    #region ECHO #577
                    // The old nodes are removed before the rebuild; the account node and plan
                    // nodes are added back at the end in one BeginUpdate block.
                    myAccountTreeView.Nodes.Clear();

                    MyTreeNode aMyTreeNode = new MyTreeNode(MyTreeNode.MelrorixType.User,
                                    accountuuid, false, BAccount.CurrentAccount.AccountID);
                    aMyTreeNode.NodeFont = aFont;
                    aMyTreeNode.MyText = BAccount.CurrentAccount.AccountName;
                    aMyTreeNode.ForeColor = Color.Black;

                    // Example: plan counts 3 and 5 give an account count of 8.
                    int sum = 0;
                    grpCountInPlanDics.Values.ToList().ForEach(r => sum += r);
                    aMyTreeNode.Count = sum;
                    aMyTreeNode.Nodes.Clear();
                    // The registry for the account is created on first use; its plan and group
                    // maps are cleared on every rebuild.
                    lock (MyNodesAll)
                    {
                        if (!MyNodesAll.ContainsKey(accountuuid))
                        {
                            MyNodesAll.Add(accountuuid, new MyNodesModel());
                            MyNodesAll[accountuuid].MyNodesUser.Add(accountuuid, aMyTreeNode);
                        }
                        if (this.MyNodesAll.ContainsKey(accountuuid))
                        {
                            this.MyNodesAll[accountuuid].MyNodesGroup.Clear();
                            this.MyNodesAll[accountuuid].MyNodesPlan.Clear();
                        }
                    }
                    List<MyTreeNode> lyNode = new List<MyTreeNode>();
                    int keywordCount = 0;
                    int childNum = 0;
                    string planuuid = string.Empty;
                    string groupuuid = string.Empty;
                    // Each plan node gets its name and keyword count; plans with no keywords show
                    // 0.
                    foreach (MPlan aPlan in uuidPlansDic.Values)
                    {
                        planuuid = aPlan.Planuuid;
                        grpCountInPlanDics.TryGetValue(planuuid, out keywordCount);
                        MyTreeNode mtnPlan;
                        if (!MyNodesAll[BAccount.CurrentAccount.Accountuuid].MyNodesPlan.ContainsKey(planuuid))
                        {
                            mtnPlan = new MyTreeNode(MyTreeNode.MelrorixType.Plan, aPlan.Planuuid, false, aPlan.AccountID);
                            if (!MyNodesAll[accountuuid].MyNodesPlan.ContainsKey(mtnPlan.NodeID))
                            {
                                MyNodesAll[accountuuid].MyNodesPlan.Add(mtnPlan.NodeID, mtnPlan);
                            }
                            SetMyTreeNodePlan(aDbkey, mtnPlan, aPlan, keywordCount);
                        }
                        else
                        {
                            mtnPlan = MyNodesAll[accountuuid].MyNodesPlan[planuuid];
                            SetMyTreeNodePlan(aDbkey, mtnPlan, aPlan, keywordCount);
                            // An expanded plan has its children replaced by rebuilt or reused
                            // group nodes, so its open state still shows the current groups.
                            if (mtnPlan.IsExpanded)
                            {
                                List<MyTreeNode> lyChild = new List<MyTreeNode>();
                                foreach (MGroup mg in planGrpDics[planuuid])
                                {
                                    kwdCountInGroupDics.TryGetValue(mg.Groupuuid, out childNum);
                                    MyTreeNode aMyNewNode;
                                    if (!MyNodesAll[accountuuid].MyNodesGroup.ContainsKey(mg.Groupuuid))
                                    {
                                        aMyNewNode = new MyTreeNode(MyTreeNode.MelrorixType.Group, mg.Groupuuid, false, aPlan.AccountID);
                                        if (!MyNodesAll[accountuuid].MyNodesGroup.ContainsKey(aMyNewNode.NodeID))
                                        {
                                            MyNodesAll[accountuuid].MyNodesGroup.Add(aMyNewNode.NodeID, aMyNewNode);
                                        }
                                        SetMyTreeNodeGroup(aDbkey, aMyNewNode, mg, childNum);
                                        lyChild.Add(aMyNewNode);
                                    }
                                    else
                                    {
                                        aMyNewNode = MyNodesAll[accountuuid].MyNodesGroup[mg.Groupuuid];
                                        SetMyTreeNodeGroup(aDbkey, aMyNewNode, mg, childNum);
                                        lyChild.Add(aMyNewNode);
                                    }
                                }
                                // Children are cleared and re-added so the order follows
                                // planGrpDics.
                                mtnPlan.Nodes.Clear();
                                mtnPlan.Nodes.AddRange(lyChild.ToArray());
                            }
                        }
                        lyNode.Add(mtnPlan);
                    }
                    // Nodes are attached only after all of them are built, so the tree repaints
                    // once.
                    myAccountTreeView.BeginUpdate();
                    myAccountTreeView.Nodes.Add(aMyTreeNode);
                    aMyTreeNode.Nodes.AddRange(lyNode.ToArray());
                    myAccountTreeView.EndUpdate();
                    #endregion
                });
            }
            catch (Exception ex)
            {
                // Any exception during the build is logged by message only and the dialog stays
                // open with whatever tree it has.
                RENNOTIA.Log.MyLog.Windows.Print.Info(ex.Message);
            }
        }

        /// <summary>
        /// A null plan removes the node from the tree; otherwise name, count, font, state and color
        /// are set.
        /// </summary>
        private void SetMyTreeNodePlan(DBKey dbkey, MyTreeNode aMyTreeNode, MPlan p, int groupcount)
        {
            // Removal takes the node out of the tree only; its entry in MyNodesAll stays.
            if (p == null)
            {
                aMyTreeNode.Remove();
                return;
            }
            aMyTreeNode.NodeFont = aFont;
            aMyTreeNode.MyText = p.CpcPlanName;
            aMyTreeNode.Count = groupcount;
            aMyTreeNode.OnlineType = OnlineType.Online;
            aMyTreeNode.ForeColor = Color.Black;
        }
        /// <summary>
        /// Same rules as SetMyTreeNodePlan, applied to a group node with its keyword count.
        /// </summary>
        private void SetMyTreeNodeGroup(DBKey aDBkey, MyTreeNode aMyTreeNode, MGroup g, int count)
        {
            if (g == null)
            {
                aMyTreeNode.Remove();
                return;
            }
            aMyTreeNode.NodeFont = aFont;
            aMyTreeNode.MyText = g.GroupName;
            aMyTreeNode.Count = count;
            aMyTreeNode.OnlineType = OnlineType.Online;
            aMyTreeNode.ForeColor = Color.Black;
        }
        /// <summary>
        /// 搜索关键词模块-已选关键词列-移除
        /// </summary>
        private void myDgvAddedKeywords_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.ColumnIndex < 0 || e.RowIndex < 0)
            {
                return;
            }
            // Only the delete image column removes; other cells of the selected grid do nothing
            // here.
            if (e.ColumnIndex == myDgvAddedKeywords.Columns["Column_Delete"].Index)
            {
                long cpcId;
                // The hidden ID cell holds the CpcId as text; a row whose id does not parse is
                // ignored.
                if (!long.TryParse(myDgvAddedKeywords.Rows[e.RowIndex].Cells["C_AddedID"].Value.ToString(), out cpcId))
                {
                    return;
                }
                // Finds the table row by comparing the stored ID string; if no row matches, i ends
                // equal to the row count and nothing is removed. Example: IDs "4", "8", "9" and
                // cpcId 8 gives i = 1.
                int i = 0;
                lbTips.Text = string.Empty;
                foreach (DataRow dr in addedKeywordsTable.Rows)
                {
                    if (dr["ID"].Equals(cpcId.ToString()))
                    {
                        if (selectedCpcIds.Contains(cpcId))
                        {
                            selectedCpcIds.Remove(cpcId);
                        }
                        break;
                    }
                    i++;
                }
                // Removal happens after the loop, so the table is not changed while it is being
                // enumerated.
                if (i < addedKeywordsTable.Rows.Count) //执行移除步骤
                {
                    addedKeywordsTable.Rows.RemoveAt(i);
                }
                myDgvAddedKeywords.DataSource = addedKeywordsTable;
                // Restores the matching source row to addable: link unvisited, black and editable;
                // the add button is enabled only if that row is selected. The search stops at the
                // first match.
                foreach (DataGridViewRow row in myDGVSrcKeywords.Rows)
                {
                    if (cpcId.ToString().Equals(row.Cells["C_CpcId"].Value.ToString()))
                    {
                        MyDataGridViewLinkCell lc = (MyDataGridViewLinkCell)row.Cells["C_Label"];
                        lc.LinkVisited = false;
                        if (row.Selected)
                        {
                            btAdd.Enabled = true;
                        }
                        row.ReadOnly = false;
                        row.DefaultCellStyle.ForeColor = System.Drawing.Color.Black;
                        break;
                    }
                }
                // Selecting the first source row raises SelectionChanged, which sets the add
                // button from that row.
                if (myDGVSrcKeywords.Rows.Count > 0)
                {
                    myDGVSrcKeywords.Rows[0].Selected = true;
                }
                myDGVSrcKeywords.Refresh();
                UpdateAddKwdCount();
            }
        }
        /// <summary>
        /// 更新Label提示
        /// </summary>
        private void UpdateAddKwdCount()
        {
            // The count shown is the selected grid's row count, not selectedCpcIds.Count. Example:
            // three rows give "已选（3/5000）".
            lbMess.Text = string.Format("已选（{0}/5000）", myDgvAddedKeywords.Rows.Count);
        }
        /// <summary>
        /// 搜索关键词模块-【底部】确定按钮
        /// </summary>
        private void btOK_Click(object sender, EventArgs e)
        {
            // The saved list is what Cancel and the next load restore.
            lastSelectedCpcIds.Clear();//清空上次选择的关键词
            lastSelectedCpcIds.AddRange(selectedCpcIds);//保存本次选择的关键词
            this.DialogResult = DialogResult.OK;
            MyTools.FormClose(this);
        }
        /// <summary>
        /// 搜索关键词模块-[底部]取消按钮
        /// </summary>
        private void btCancel_Click(object sender, EventArgs e)
        {
            // The table is not rebuilt here; the next load rebuilds it from lastSelectedCpcIds.
            selectedCpcIds.Clear();//清空已选关键词
            if (lastSelectedCpcIds.Count > 0)//恢复上次确定的关键词
            {
                selectedCpcIds.AddRange(lastSelectedCpcIds);
            }
            UpdateAddKwdCount();//显示已选关键词数目
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }
        /// <summary>
        /// 搜索关键词模块--中间添加按钮
        /// </summary>
        private void btAdd_Click(object sender, EventArgs e)
        {
            // Adds every selected source row not yet added, stopping once selectedCpcIds reaches
            // MaxAddKwdsCount.
            MyDataGridViewLinkCell lc = null;
            long cpcId = long.MinValue;
            int n = 0;
            int rowcount = myDGVSrcKeywords.Rows.Count;
            bool limitReached = false;//判断添加的数目上限
            // Walks selected rows with GetNextRow as in SelectionChanged: i = n - 1 plus the
            // loop's i++ resumes the search after row n.
            for (int i = -1; i < rowcount; i++)//逐行遍历选中的行
            {
                // The limit is checked before each row. Example: with 4999 selected and three rows
                // chosen, the first is added and the next pass stops with the tip shown.
                if (selectedCpcIds.Count >= MaxAddKwdsCount)
                {
                    lbTips.Text = "关键词数量超过5000，请筛选目标关键词\r\n进行查询。";
                    limitReached = true;
                    break;
                }
                n = myDGVSrcKeywords.Rows.GetNextRow(i,DataGridViewElementStates.Selected);
                if (n == -1)
                {
                    break;
                }
                DataGridViewRow row = myDGVSrcKeywords.Rows[n];
                lc = (MyDataGridViewLinkCell)row.Cells["C_Label"];
                // Rows already added are passed over without change.
                if (!lc.LinkVisited)
                {
                    DataRow dr = addedKeywordsTable.NewRow();//已选关键词datagridview添加一行关键词
                    if (!long.TryParse(row.Cells["C_CpcId"].Value.ToString(), out cpcId))
                    {
                        continue;
                    }
                    if (!selectedCpcIds.Contains(cpcId))
                    {
                        selectedCpcIds.Add(cpcId);
                        dr["ID"] = cpcId.ToString();
                        dr["Word"] = row.Cells["C_Cpc"].Value;
                        //添加到addedKeywordsTable里面
                        addedKeywordsTable.Rows.Add(dr);
                    }
                    lc.LinkVisited = true;
                    row.DefaultCellStyle.ForeColor = Color.Gray;
                    row.ReadOnly = true;
                }
                i = n - 1;
            }
            // After a full pass every selected row is added, so the button is disabled; when the
            // limit stopped the pass it stays enabled.
            btAdd.Enabled = limitReached;
            #region ECHO 572
            myDgvAddedKeywords.DataSource = addedKeywordsTable;
            myDgvAddedKeywords.Refresh();
            myDGVSrcKeywords.Refresh();
            UpdateAddKwdCount();
            #endregion
        }
        /// <summary>
        /// 在复制词界面新建复制词时调用搜索关键词，并更新已选中的关键词
        /// </summary>
        /// <param name="selectedUuids"></param>
        public void AddSearchKeywordByIds(List<int> selectedUuids)
        {
            // Reads the given keyword uuids straight from the database, not from keywordDics, so
            // it can run before the dialog is loaded.
            List<MKeyWord> mkeyWords = BKeyWord.GetKeywordByIDs(aDbkey,selectedUuids,new EKeyWord[]
            {
                EKeyWord.KeyWorduuid,
                EKeyWord.CpcId,
                EKeyWord.Cpc,
                EKeyWord.Tag
            });
            foreach (MKeyWord keyword in mkeyWords)
            {
                // Keywords tagged Offline or Moved are skipped; each other keyword is appended to
                // selectedCpcIds and to the table with no duplicate or limit check.
                if (keyword.Tag!=OnlineType.Offline&&keyword.Tag!=OnlineType.Moved)
	            {
                    DataRow dr = addedKeywordsTable.NewRow();
                    selectedCpcIds.Add(keyword.CpcId);
                    dr["ID"] = keyword.CpcId;
                    dr["Word"] = keyword.Cpc;
                    addedKeywordsTable.Rows.Add(dr);
	            }
            }
            myDgvAddedKeywords.DataSource = addedKeywordsTable;
            myDgvAddedKeywords.Refresh();
            myDGVSrcKeywords.Refresh();
            UpdateAddKwdCount();
        }
        /// <summary>
        /// 模糊搜索和精确查询工具按钮
        /// </summary>
        private void btSearch_Click(object sender, EventArgs e)
        {
            string findText = tbSearch.Text.Trim();
            // Empty text or the prompt text leaves the current list and isSearch unchanged.
            if (string.IsNullOrEmpty(findText) || findText == prompt)
            {
                return;
            }
            // Turns the text filter on; it stays on for tree-driven searches until the magnifier
            // label turns it off.
            isSearch = true;
            bool isPrecise = cbPrecise.Checked;
            Search(findText,isPrecise);
        }
        /// <summary>
        /// 右边放大镜搜索
        /// </summary>
        private void label_search_Click(object sender, EventArgs e)
        {
            // Clears the text and the text filter, then re-runs Search so only the tree filter
            // applies.
            tbSearch.Text = "";//清空，效果更加明显
            isSearch = false;
            lbSearch.Image = Properties.Resources.icon_search;
            Search("", cbPrecise.Checked);
        }
        /// <summary>
        /// 当文本框表达式改变时执行此步骤
        /// </summary>
        private void tbSearch_TextChanged(object sender, EventArgs e)
        {
            // Skips the event raised by this handler's own truncation below, so the text is not
            // processed twice.
            if (isAgainChanged)
            {
                isAgainChanged = false;
                return;
            }
            // Non-empty text other than the prompt shows the clear icon in black; empty or prompt
            // text shows the search icon in gray.
            string cpc = tbSearch.Text.Trim();
            if (!string.IsNullOrEmpty(cpc) && cpc != prompt)
            {
                lbSearch.Image = Properties.Resources.search_del;
                tbSearch.ForeColor = Color.Black;
                cpc = tbSearch.Text;
            }
            else
            {
                lbSearch.Image = Properties.Resources.icon_search;
                tbSearch.ForeColor = Color.Gray;
            }
            // Length is measured in bytes of the system default code page. Example: under a
            // double-byte code page, 41 Chinese characters give 82 bytes and the text is cut to 80
            // bytes.
            int byteCount = Encoding.Default.GetByteCount(cpc.ToArray());//计算输入内容的字节数
            //超过80字节时截断
            if (byteCount > 80)
            {
                // The flag is set before assigning Text, since that assignment raises TextChanged
                // again.
                cpc = StringUtils.Substring(cpc, 80);
                isAgainChanged = true;
                tbSearch.Text = cpc;
            }
            // The byte count of the text is used as the caret position.
            tbSearch.SelectionStart = Encoding.Default.GetByteCount(cpc.ToArray());//光标移到末尾
        }
        /// <summary>
        /// 进入该页面文本框默认提示语的焦点
        /// </summary>
        private void tbSearch_Enter(object sender, EventArgs e)
        {
            // Clears the prompt on focus so the user types into an empty box; real text is kept.
            if (string.IsNullOrEmpty(tbSearch.Text.Trim()))
                return;
            if (tbSearch.Text == prompt)
            {
                tbSearch.Text = "";
            }
        }
        /// <summary>
        /// 离开该页面文本框默认提示语的焦点
        /// </summary>
        private void tbSearch_Leave(object sender, EventArgs e)
        {
            // An empty box gets the prompt back when focus leaves, which btSearch_Click and Search
            // treat as no text.
            if (tbSearch.Text == "")
            {
                tbSearch.Text = prompt;
            }
        }
        /// <summary>
        /// 将已添加的移除
        /// </summary>
        private void linkDel_Click(object sender, EventArgs e)
        {
            List<int> lsIndex= new List<int>();
            // When the selected rows are at least as many as the selected ids, everything is
            // cleared. Example: 3 of 3 rows selected takes this branch; 2 of 3 takes the
            // row-by-row path.
            if (myDgvAddedKeywords.Rows.GetRowCount(DataGridViewElementStates.Selected)>=selectedCpcIds.Count)
            {
                addedKeywordsTable.Rows.Clear();
                myDgvAddedKeywords.DataSource = addedKeywordsTable;
                selectedCpcIds.Clear();
                //清除全部已选关键词后重新展现关键词列表
                Search(tbSearch.Text.Trim(), cbPrecise.Checked);
            }
            else
            {
                int j = 0;
                int n;
                // Collects selected row indexes with GetNextRow, with n = j - 1 making the loop
                // resume after row j; the bound is the number of selected ids.
                for(n = -1; n < selectedCpcIds.Count; n++)//依次查找选中的行，保存行号。从-1开始是为了与循环的加1相抵消
                {
                    j = myDgvAddedKeywords.Rows.GetNextRow(n, DataGridViewElementStates.Selected);//n之后下一个选中行的行号
                    if (j == -1)//没有更多选中行则结束
                    {
                        break;
                    }
                    lsIndex.Add(j);
                    n = j - 1;//为了与for循环的加1相抵消
                }
                // Removing from the highest index down keeps lower indexes valid. Example: rows 1
                // and 4 selected are removed as 4 and then 1.
                lsIndex.Sort((x, y) => y - x);//按行号降序排列，从后往前移除
                HashSet<string> set = new HashSet<string> { };
                // Each removed id is taken out of selectedCpcIds and kept in the set so its source
                // row can be made addable again.
                foreach (int t in lsIndex)
                {
                    long cpcId;
                    //将待移除的关键词ID放入集合，同时从选定的关键词中移除
                    if (long.TryParse(myDgvAddedKeywords.Rows[t].Cells["C_AddedID"].Value.ToString(), out cpcId))
                    {
                        selectedCpcIds.Remove(cpcId);
                        set.Add(cpcId.ToString());
                    }
                    myDgvAddedKeywords.Rows.RemoveAt(t);
                }
                //在关键词列表中，将已移除的关键词恢复为可添加状态
                foreach (DataGridViewRow row in myDGVSrcKeywords.Rows)
                {
                    // Stops scanning the source grid once every removed id has been found.
                    if (set.Count == 0)//全部处理完则结束
                    {
                        break;
                    }
                    string id = row.Cells["C_CpcId"].Value.ToString();
                    if (set.Contains(id))
                    {
                        set.Remove(id);
                        MyDataGridViewLinkCell lc = (MyDataGridViewLinkCell)row.Cells["C_Label"];
                        lc.LinkVisited = false;
                        if (row.Selected)
                        {
                            btAdd.Enabled = true;
                        }
                        row.ReadOnly = false;
                        row.DefaultCellStyle.ForeColor = System.Drawing.Color.Black;
                    }
                }
            }
            //再检测选定得关键词是否小于上限
            if (selectedCpcIds.Count<MaxAddKwdsCount)
	        {
                // The limit tip stays while the count is still at or above the limit.
                lbTips.Text = string.Empty;
	        }
            // Selecting the first source row raises SelectionChanged, which sets the add button
            // for the new state.
            if (myDGVSrcKeywords.Rows.Count>0)
            {
                myDGVSrcKeywords.Rows[0].Selected = true;
            }
            myDgvAddedKeywords.Refresh();
            myDGVSrcKeywords.Refresh();
            UpdateAddKwdCount();
        }
        /// <summary>
        /// enter键触发查询模块
        /// </summary>
        private void tbSearch_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                // Enter runs the same check and search as the search button.
                btSearch_Click(sender, e);
            }
        }
    }
}
