/*
 * Runs a dialog that downloads one account's super crown keyword candidates for either PC or
 * mobile, lets the user move them into an added list, and saves the added ones as new local
 * records. LoadingData fills cpcAllTable and the plan and group filters when the dialog is shown.
 * The add and delete handlers keep addedKeywordsTable, addedKeywordIds and the grey, locked look
 * of candidate rows in step with each other. Searching binds the candidate grid to a filtered copy
 * of cpcAllTable. Saving rebuilds each added keyword from the downloaded array, writes it to the
 * PC or mobile store chosen by deviceType, refreshes the matching keyword view and closes the
 * dialog with OK.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using RENNOTIA.API.Melrorix;
using RENNOTIA.API.Melrorix.Servers;
using RENNOTIA.API.Melrorix.SuperCrownKeyService;
using RENNOTIA.Bll;
using RENNOTIA.Bll.ModelService;
using RENNOTIA.Common;
using RENNOTIA.Log;
using RENNOTIA.Model;
using Melrorix.Language;
using Melrorix.MyControl;
using DeviceType = RENNOTIA.Model.MelrorixEnum.DeviceType;
using MyRole = RENNOTIA.Model.MelrorixEnum.MyRole;
using ColumnState = RENNOTIA.Model.MelrorixEnum.ColumnState;
using OnlineType = RENNOTIA.Model.MelrorixEnum.OnlineType;
using ErrorCode = RENNOTIA.Model.MelrorixEnum.ErrorCode;

namespace Melrorix.Windows.MyControl
{
    public class MySupercrownKeywordPurchase : MyDialogForm
    {
        private List<int> checkedCpcIndexes = new List<int>();
        private List<MSuperCrownkeyword> downloadSuperCrownKeywords = new List<MSuperCrownkeyword>();

        /// <summary>
        /// Auth header built in LoadingData from the current login and passed to the download
        /// service.
        /// </summary>
        private MyAuthHeader _authHeader;
        private List<MPlan> plans = new List<MPlan>();
        private List<MGroup> groups = new List<MGroup>();
        private DataTable addedKeywordsTable;                 //存储添加的关键词
        /// <summary>
        /// IDs of the rows in addedKeywordsTable, kept as strings; it blocks duplicate adds and is
        /// what button_save_Click checks to pick which downloaded keywords to save.
        /// </summary>
        private List<string> addedKeywordIds = new List<string>();
        /// <summary>
        /// Every downloaded candidate, one row per keyword. The grid is bound to this table or to a
        /// filtered copy of it from SearchByConditions.
        /// </summary>
        private DataTable cpcAllTable = new DataTable();

        /// <summary>
        /// Raw result of the download, filled through a ref argument; it stays null if the service
        /// returns nothing, and button_save_Click reads it again to build the saved records.
        /// </summary>
        private CpcSuperCrownKeyType[] superCrownKeywords;

        /// <summary>
        /// Chooses between PC and mobile for the download, the price rules, the visible columns and
        /// the store that button_save_Click writes to.
        /// </summary>
        private DeviceType deviceType = DeviceType.PC;
        /// <summary>
        /// Database key of the current user's account, first assigned in button_save_Click.
        /// </summary>
        DBKey aDbkey;

        private IContainer components;
        private Panel mainPanel;
        private Label label1_Warning;
        private MyButton myButton_Add;
        private Label label_mess;
        private MyButton button_save;
        private Panel panel2;
        private CheckBox ckbUseSuggestedPrice;
        private MyDataGirdView myDgvAddedKeywords;
        private Label label1;
        private CheckBox checkBox2;
        public MyComboBox cbPlans;
        private MyButton button_search;
        private MyBaseTextBox textBox_search;
        public MyComboBox cbGroups;
        private Label label2;
        private CheckBox ckbSelectAll;
        public MyDataGirdView myCustomWordDataGV;
        private DataGridViewTextBoxColumn C_AddedID;
        private DataGridViewTextBoxColumn C_AddedKeywords;
        private DataGridViewImageColumn Column_Delete;
        private DataGridViewCheckBoxColumn C_CheckBox;
        private DataGridViewTextBoxColumn C_ID;
        private DataGridViewTextBoxColumn C_Keyword;
        private DataGridViewTextBoxColumn C_Plan;
        private DataGridViewTextBoxColumn C_Group;
        private DataGridViewTextBoxColumn C_SuggestPrice;
        private DataGridViewTextBoxColumn C_CurrentPrice;
        private DataGridViewTextBoxColumn C_MobilePriceRate;
        private DataGridViewTextBoxColumn C_NeedRaisePirce;

        /// <summary>
        /// Builds two in-memory tables. addedKeywordsTable holds ID and Word for the left grid.
        /// cpcAllTable has the columns that the candidate grid's DataPropertyName values bind to.
        /// The mobile price rate column is shown only for mobile, and the suggested price header
        /// gets a device label as a prefix.
        /// </summary>
        public MySupercrownKeywordPurchase(DeviceType deviceType)
        {
            InitializeComponent();
            cbPlans.Enabled = true;
            cbGroups.Enabled = false;
            // Places the select-all box over the header of the grid's first column, 8 and 4 pixels
            // in from the grid's corner.
            ckbSelectAll.Location = new Point(myCustomWordDataGV.Location.X + 8, myCustomWordDataGV.Location.Y + 4);
            addedKeywordsTable = new DataTable();
            addedKeywordsTable.Columns.Add("ID");
            addedKeywordsTable.Columns.Add("Word");
            myDgvAddedKeywords.DataSource = null;
            myCustomWordDataGV.DataSource = null;
            cpcAllTable.Columns.Add("ID");
            cpcAllTable.Columns.Add("Checked", typeof(bool));
            cpcAllTable.Columns.Add("Word");
            cpcAllTable.Columns.Add("CpcPlanId");
            cpcAllTable.Columns.Add("CpcPlanName");
            cpcAllTable.Columns.Add("GroupID");
            cpcAllTable.Columns.Add("CpcGrpName");
            cpcAllTable.Columns.Add("SuggestPrice");
            cpcAllTable.Columns.Add("CurrentPrice");
            cpcAllTable.Columns.Add("MobilePriceRate");
            cpcAllTable.Columns.Add("NeedRaisePirce");
            this.deviceType = deviceType;
            myCustomWordDataGV.Columns["C_MobilePriceRate"].Visible = deviceType.Equals(DeviceType.MOBILE);            
            myCustomWordDataGV.Columns["C_SuggestPrice"].HeaderText = (deviceType.Equals(DeviceType.PC) ? "计算机" : "移动") + myCustomWordDataGV.Columns["C_SuggestPrice"].HeaderText;            
            label_mess.Text = string.Format("·已添加关键词({0})：", 0);
        }

        /// <summary>
        /// Draws a one-pixel border in the grid line colour around the candidate grid; the width
        /// and height are reduced by 1 so the right and bottom edges fall inside the control.
        /// </summary>
        private void myCustomWordDataGV_Paint(object sender, PaintEventArgs e)
        {
            e.Graphics.DrawRectangle(new Pen(Color.FromArgb(161, 190, 206)), 0, 0, myCustomWordDataGV.Width - 1,
                myCustomWordDataGV.Height - 1);
        }
        private void myDgvAddedKeywords_Paint(object sender, PaintEventArgs e)
        {
            e.Graphics.DrawRectangle(new Pen(Color.FromArgb(161, 190, 206)), 0, 0, myDgvAddedKeywords.Width - 1, myDgvAddedKeywords.Height - 1);
        }

        /// <summary>
        /// Checks whether the stored login still yields a valid auth header. If it does not, the
        /// user is asked to log in again, with a label chosen by role, and the method returns false
        /// only when that login dialog is not closed with OK.
        /// </summary>
        public bool ValidateUser()
        {
            MUser user = BUser.LoginUserDicsGet(BUser.CurrentUser);
            var authHeader = new MyAuthHeader(user);
            if (authHeader.State != MyAuthHeader.UserState.NoError)
            {
                var myUserLogin = new MyUserLogin(user);
                switch (BUser.CurrentUser.Role)
                {
                    case MyRole.Customer:
                        myUserLogin.LabelText = "客户账号：";
                        break;
                    case MyRole.Agency:
                    case MyRole.Sys:
                        myUserLogin.LabelText = "代理商账号：";
                        break;
                }
                myUserLogin.TitleText = "登录账户";
                if (DialogResult.OK != myUserLogin.ShowDialog())
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Downloads the candidates behind a progress dialog. It collects the distinct plan and
        /// group IDs, looks up their names in the local account database, fills the plan filter and
        /// builds one row per keyword in cpcAllTable. If the download gives null, the filters and
        /// grid stay empty.
        /// </summary>
        private void LoadingData()
        {
            _authHeader = new MyAuthHeader(BUser.LoginUserDicsGet(BUser.CurrentUser));

            var superCrownKeywordsService = new ServiceSuperCrownKeywords();

            var showValueProgress = new ShowValueProgress("数据获取中...", () =>
            {
                superCrownKeywordsService.GetSuperCrownKeywordsByAccountId(_authHeader, (int)deviceType, ref superCrownKeywords);
            });
            showValueProgress.ShowDialog();

            // The dictionaries map each ID to a name. They start at string.Empty, so a plan or
            // group that has no local record shows a blank name in the grid.
            Dictionary<long, string> planDic = new Dictionary<long, string>();
            Dictionary<long, string> groupDic = new Dictionary<long, string>();

            List<string> planids = new List<string>();
            List<string> groupids = new List<string>();

            if (superCrownKeywords == null)
            {
                return;
            }

            foreach (CpcSuperCrownKeyType keyword in superCrownKeywords)
            {
                if (!planids.Contains(keyword.cpcPlanId.ToString()))
                {
                    planids.Add(keyword.cpcPlanId.ToString());
                }

                if (!planDic.ContainsKey(keyword.cpcPlanId))
                {
                    planDic.Add(keyword.cpcPlanId, string.Empty);
                }
                if (!groupids.Contains(keyword.cpcGrpId.ToString()))
                {
                    groupids.Add(keyword.cpcGrpId.ToString());
                }
                if (!groupDic.ContainsKey(keyword.cpcGrpId))
                {
                    groupDic.Add(keyword.cpcGrpId, string.Empty);
                }

            }
            {
                DBKey key = new DBKey { Type = DBType.AccountDB, Key = BAccount.CurrentAccount.AccountID.ToString() };
                plans = BPlan.GetPlanByIDs(key, planids);
                groups = BGroup.GetGroupByIds(key, groupids);
                foreach (var plan in plans)
                {
                    if (planDic.ContainsKey(plan.CpcPlanId))
                    {
                        planDic[plan.CpcPlanId] = plan.CpcPlanName;
                    }
                }
                {
                    var defaultPlan = new MPlan
                    {
                        CpcPlanName = AppErrors.MyGroupAdds2_SelPlan_Ver,
                        CpcPlanId = 0,
                    };
                    // A plan with ID 0 at index 0 stands for "no plan filter"; button_search_Click
                    // leaves out any filter whose selected value is 0. Through
                    // cbPlans_SelectedIndexChanged, index 0 leaves cbGroups disabled and holding
                    // only its default entry.
                    plans.Insert(0, defaultPlan);
                    cbPlans.DataSource = plans;
                    cbPlans.ValueMember = EPlan.CpcPlanId.ToString();
                    cbPlans.DisplayMember = EPlan.CpcPlanName.ToString();
                    if (plans.Count > 0)
                    {
                        cbPlans.SelectedIndex = 0;
                    }

                    foreach (var group in groups)
                    {
                        if (groupDic.ContainsKey(group.GroupID))
                        {
                            groupDic[group.GroupID] = group.GroupName;
                        }
                    }

                    foreach (CpcSuperCrownKeyType keyword in superCrownKeywords)
                    {                                                
                        DataRow newRow = cpcAllTable.NewRow();
                        newRow["ID"] = keyword.cpcId;
                        newRow["Checked"] = false;
                        newRow["Word"] = keyword.cpc;
                        newRow["CpcPlanId"] = keyword.cpcPlanId;
                        newRow["CpcPlanName"] = planDic[keyword.cpcPlanId];
                        newRow["GroupID"] = keyword.cpcGrpId;
                        newRow["CpcGrpName"] = groupDic[keyword.cpcGrpId];
                        // Prices are rounded to two places and stored as text, because these
                        // columns are untyped and so hold strings.
                        newRow["SuggestPrice"] = Math.Round(keyword.suggestPrice, 2).ToString();
                        newRow["CurrentPrice"] = Math.Round(keyword.maxPrice, 2).ToString();
                        newRow["MobilePriceRate"] = keyword.mobilePriceRate.ToString();
                        if (deviceType.Equals(DeviceType.PC))
                        {
                            // A PC keyword needs a raise when its current bid is below the
                            // suggested bid. A mobile keyword compares its bid times the mobile
                            // rate instead: for example 1.50 × 0.8 = 1.20, which is below a
                            // suggested 1.30, so it is flagged true.
                            newRow["NeedRaisePirce"] = keyword.maxPrice < keyword.suggestPrice;                            
                        }
                        else
                        {
                            newRow["NeedRaisePirce"] = keyword.maxPrice * keyword.mobilePriceRate < keyword.suggestPrice;
                        }                                               
                        cpcAllTable.Rows.Add(newRow);
                    }
                    myCustomWordDataGV.DataSource = cpcAllTable;
                    myCustomWordDataGV.Refresh();
                }
            }
        }

        /// <summary>
        /// Counts rows in the left grid, not entries in addedKeywordIds.
        /// </summary>
        private void UpdateAddedKeywordsCount()
        {
            label_mess.Text = string.Format("·已添加关键词({0})：", myDgvAddedKeywords.Rows.Count);
        }

        #region

        /// <summary>
        /// Moves every checked candidate row into the added list. EditedFormattedValue is read so
        /// that a tick still being edited also counts. Each added row is greyed and its checkbox
        /// locked, and an ID already in addedKeywordIds is not added a second time.
        /// </summary>
        private void myButton_Add_Click(object sender, EventArgs e)
        {
            DataGridViewCheckBoxCell checkBoxCell = null;
            string wordid = string.Empty;
            foreach (DataGridViewRow row in myCustomWordDataGV.Rows)
            {
                checkBoxCell = (DataGridViewCheckBoxCell)row.Cells["C_CheckBox"];
                if (checkBoxCell.EditedFormattedValue.Equals(true))
                {
                    foreach (DataGridViewCell cell in row.Cells)
                    {
                        cell.Style.ForeColor = Color.Gray;
                    }
                    checkBoxCell.ReadOnly = true;
                    DataRow newRow = addedKeywordsTable.NewRow();
                    wordid = row.Cells["C_ID"].Value.ToString();
                    if (!addedKeywordIds.Contains(wordid))
                    {
                        addedKeywordIds.Add(wordid);
                        newRow["ID"] = wordid;
                        newRow["Word"] = row.Cells["C_Keyword"].Value;
                        addedKeywordsTable.Rows.Add(newRow);
                    }
                }
            }
            // Marks the new rows as Unchanged. Because of this, a later Delete in the delete
            // handler only flags a row and does not remove it from the collection that handler is
            // looping over.
            addedKeywordsTable.AcceptChanges();
            myDgvAddedKeywords.DataSource = addedKeywordsTable;
            UpdateAddedKeywordsCount();
            myDgvAddedKeywords.Refresh();
        }

        /// <summary>
        /// A click on the delete image column removes that keyword from the added table and from
        /// addedKeywordIds. It then finds the candidate row with the same ID, makes it black again,
        /// unlocks its checkbox and clears the tick so the keyword can be added again.
        /// </summary>
        private void myDgvAddedKeywords_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.ColumnIndex < 0 || e.RowIndex < 0)
            {
                return;
            }

            if (e.ColumnIndex == myDgvAddedKeywords.Columns["Column_Delete"].Index)
            {
                string deleteWordid = myDgvAddedKeywords.Rows[e.RowIndex].Cells["C_AddedID"].Value.ToString();
                foreach (DataRow row in addedKeywordsTable.Rows)
                {
                    if (row["ID"].Equals(deleteWordid))
                    {
                        row.Delete();
                        if (addedKeywordIds.Contains(deleteWordid))
                        {
                            addedKeywordIds.Remove(deleteWordid);
                        }
                    }
                }
                // Removes the rows that were flagged as deleted above, after the loop has
                // finished.
                addedKeywordsTable.AcceptChanges();
                myDgvAddedKeywords.DataSource = addedKeywordsTable;
                UpdateAddedKeywordsCount();
                {
                    foreach (DataGridViewRow row in myCustomWordDataGV.Rows)
                    {
                        if (deleteWordid.Equals(row.Cells["C_ID"].Value.ToString()))
                        {
                            foreach (DataGridViewCell cell in row.Cells)
                            {
                                cell.Style.ForeColor = Color.Black;
                            }
                            row.ReadOnly = false;
                            row.Cells["C_CheckBox"].ReadOnly = false;
                            row.Cells["C_CheckBox"].Value = false;
                        }
                    }
                    // Ends the grid edit so that the cleared tick is committed to the grid.
                    myCustomWordDataGV.EndEdit();
                }

            }
        }

        #endregion

        /// <summary>
        /// Commits a pending edit as soon as the current cell is dirty, so a checkbox change
        /// reaches the bound row right away and does not wait for the cell to lose focus.
        /// </summary>
        private void myCustomWordDataGV_CurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            if (myCustomWordDataGV.IsCurrentCellDirty)
            {
                myCustomWordDataGV.CommitEdit(DataGridViewDataErrorContexts.Commit);
            }
        }

        /// <summary>
        /// Sets Checked on every row of whatever table the grid is bound to. After a search that
        /// table is a copy made with ImportRow, so ticks set there do not reach cpcAllTable.
        /// </summary>
        private void ckbSelectAll_Click(object sender, EventArgs e)
        {
            if (myCustomWordDataGV == null)
            {
                return;
            }
            CheckBox ckb = sender as CheckBox;
            bool isChecked = ckb.Checked;

            DataTable tb = myCustomWordDataGV.DataSource as System.Data.DataTable;
            if (tb == null)
            {
                return;
            }
            int count = tb.Rows.Count;
            for (int i = 0; i < count; ++i)
            {
                tb.Rows[i]["Checked"] = isChecked;
            }
            myCustomWordDataGV.DataSource = tb;
            myCustomWordDataGV.Refresh();
        }

        /// <summary>
        /// Builds one record for each downloaded keyword whose ID was added, but only when both its
        /// plan and its group are found locally; any other keyword is skipped without a message.
        /// The records are written to the PC or mobile store, the open view is refreshed, the
        /// account tree is updated for the groups involved and the dialog closes with OK.
        /// </summary>
        private void button_save_Click(object sender, EventArgs e)
        {
            MPlan plan = null;
            MGroup group = null;
            HashSet<string> bRepTags = new HashSet<string>();

            aDbkey = new DBKey { Type = DBType.AccountDB, Key = BUser.CurrentUser.AccountID.ToString() };
            var addedSuperCrownKeywords = new List<MSuperCrownkeyword>();
            HashSet<string> groupUuids = new HashSet<string>();

            var showProgress = new ShowValueProgress("数据保存中...", () =>
            {
                // Nothing was downloaded, so nothing is saved; the dialog still closes as after a save.
                if (superCrownKeywords == null)
                {
                    return;
                }
                foreach (CpcSuperCrownKeyType keyword in superCrownKeywords)
                {
                    if (!addedKeywordIds.Contains(keyword.cpcId.ToString()))
                    {
                        continue;
                    }
                    var newMKeyword = new MSuperCrownkeyword
                    {
                        Keyworduuid = BSuperCrownkeyword.NewUUID(aDbkey),
                        Cpc = keyword.cpc,
                        CpcPlanId = keyword.cpcPlanId,
                        KeywordId = keyword.cpcId,
                    };
                    // plans still contains the ID 0 entry that LoadingData put first, so this
                    // search covers that entry too.
                    plan = plans.Find(p => p.CpcPlanId == keyword.cpcPlanId);
                    if (plan != null)
                    {
                        newMKeyword.Planuuid = plan.Planuuid;
                        newMKeyword.CpcPlanName = plan.CpcPlanName;

                        newMKeyword.GroupId = keyword.cpcGrpId;
                        group = groups.Find(g => g.GroupID == keyword.cpcGrpId);
                        if (group != null)
                        {
                            newMKeyword.Groupuuid = group.Groupuuid;
                            newMKeyword.GroupName = group.GroupName;
                            if (!groupUuids.Contains(newMKeyword.Groupuuid))
                            {
                                groupUuids.Add(newMKeyword.Groupuuid);
                            }
                            // With the suggested price option ticked, the price is the suggested
                            // bid. Otherwise PC uses the current bid, and mobile uses the current
                            // bid times the rate, for example 2.00 × 1.5 = 3.00. The result is
                            // rounded to two places.
                            newMKeyword.Price = Math.Round(ckbUseSuggestedPrice.Checked ? keyword.suggestPrice : deviceType.Equals(DeviceType.PC) ? keyword.maxPrice : keyword.maxPrice * keyword.mobilePriceRate, 2);
                            
                            newMKeyword.PriceBackup = newMKeyword.Price;
                            newMKeyword.PriceTag = ColumnState.NoEdit;
                            newMKeyword.UpdateTime = DateTime.Now;
                            newMKeyword.Tag = OnlineType.WaitAdd;
                            newMKeyword.DeviceType = keyword.deviceType;
                            newMKeyword.LocalState = ErrorCode.ModelCorrect;
                            newMKeyword.CreateTime = DateTime.Now;
                            newMKeyword.Pause = (keyword.isPause == 1);
                            newMKeyword.PauseBackup = newMKeyword.Pause;
                            newMKeyword.PauseTag = ColumnState.NoEdit;
                            // The repeat tags gathered here are later used to validate the new
                            // rows and to look up which cached binding entries must be dropped.
                            newMKeyword.RepeatTag = SuperCrownKeywordValue.GetKeywordRepeatTag(newMKeyword.KeywordId.ToString(), newMKeyword.DeviceType);
                            bRepTags.Add(newMKeyword.RepeatTag.ToString());
                            addedSuperCrownKeywords.Add(newMKeyword);
                        }
                    }
                }

                if (deviceType.Equals(DeviceType.PC))
                {
                    // Insert comes first, then DataValidation over the affected groups and repeat
                    // tags, then the lookup of every stored uuid that has those tags, so the
                    // lookup also finds the rows just inserted.
                    BSuperCrownkeyword.Insert(aDbkey, addedSuperCrownKeywords, null);
                    BSuperCrownkeyword.DataValidation(aDbkey, groupUuids.ToArray(), bRepTags.ToArray());
                    List<string> dataTableKeys = BSuperCrownkeyword.GetSuperCrownKeywordUuidsByRepeatTags(aDbkey, bRepTags.ToArray());

                    // Under the lock on bindingDataKey, each new uuid is put at index 0 of the
                    // index list, which leaves the last one added at the top. The entries for all
                    // uuids that share the repeat tags are also removed from bindingDataKey.
                    lock (BSuperCrownkeyword.bindingDataKey)
                    {
                        foreach (var mSuperCrownkeyword in addedSuperCrownKeywords)
                        {
                            BSuperCrownkeyword.keywordIndexList.Insert(0, mSuperCrownkeyword.Keyworduuid);
                        }
                        foreach (string dataTableKey in dataTableKeys)
                        {
                            BSuperCrownkeyword.bindingDataKey.Remove(dataTableKey);
                        }
                    }
                    MyLog.Bll.Print.Debug("end BSuperCrownKeyWord.keywordIndexList.Insert");

                    // Invoke runs the view refresh on the form's UI thread. The count is refreshed
                    // only when the keyword grid's handle already exists.
                    Invoke(new MyDelegate(() =>
                    {
                        MyApplication.C_PCSuperCrownkeyword.setDbkey(aDbkey);
                        if (MyApplication.C_PCSuperCrownkeyword.myDGV_supercrownkeywords.IsHandleCreated)
                        {
                            MyApplication.C_PCSuperCrownkeyword.SetDisplayDataCount();
                        }
                        MyApplication.C_PCSuperCrownkeyword.UpdateTabErrorInfo();
                    }));
                }
                else
                {

                    // Same steps as the PC branch above, against the mobile store and the mobile
                    // view.
                    BMobileSuperCrownkeyword.Insert(aDbkey, addedSuperCrownKeywords, null);
                    BMobileSuperCrownkeyword.DataValidation(aDbkey, groupUuids.ToArray(), bRepTags.ToArray());
                    var dataTableKeys = BMobileSuperCrownkeyword.GetSuperCrownKeywordUuidsByRepeatTags(aDbkey, bRepTags.ToArray());
                    lock (BMobileSuperCrownkeyword.bindingDataKey)
                    {
                        foreach (var mSuperCrownkeyword in addedSuperCrownKeywords)
                        {
                            BMobileSuperCrownkeyword.keywordIndexList.Insert(0, mSuperCrownkeyword.Keyworduuid);
                        }
                        foreach (string dataTableKey in dataTableKeys)
                        {
                            BMobileSuperCrownkeyword.bindingDataKey.Remove(dataTableKey);
                        }
                    }
                    MyLog.Bll.Print.Debug("end BMobileSuperCrownKeyWord.keywordIndexList.Insert");

                    Invoke(new MyDelegate(() =>
                    {
                        MyApplication.C_MobileSuperCrownkeyword.setDbkey(aDbkey);
                        if (MyApplication.C_MobileSuperCrownkeyword.myDGV_MobileSupercrownkeywords.IsHandleCreated)
                        {
                            MyApplication.C_MobileSuperCrownkeyword.SetDisplayDataCount();
                        }
                        MyApplication.C_MobileSuperCrownkeyword.UpdateTabErrorInfo();
                    }));
                }
            });
            showProgress.ShowDialog();

            // Clears the current plan and group, then rebuilds the account tree nodes for each
            // group that received keywords.
            BPlan.CurrentPlan = null;
            BGroup.CurrentGroup = null;

            var account = BAccount.GetAccountByAccountId(aDbkey, BUser.CurrentUser.AccountID);
            MyApplication.C_Account.NodesGroupUpdate(aDbkey, account.Accountuuid, new List<string>(groupUuids));
            MyApplication.C_Account.ExpendLeftPlan();
            this.DialogResult = DialogResult.OK;
            MyTools.FormClose(this);
        }

        /// <summary>
        /// For the need-raise column, a value that is already one of the two display strings from
        /// AppSetting is left unchanged; any other value is converted by
        /// SuperCrownKeywordValue.NeedRaisePrice.
        /// </summary>
        private void myCustomWordDataGV_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (e.Value == null)
            {
                return;
            }
            if (myCustomWordDataGV.Rows.Count < e.RowIndex)
            {
                return;
            }
            switch (myCustomWordDataGV.Columns[e.ColumnIndex].Name)
            {
                case "C_NeedRaisePirce":
                    if (e.Value.ToString() == AppSetting.SuperCrownKeywordNeedRaiseTrueString || e.Value.ToString() == AppSetting.SuperCrownKeywordNeedRaiseFalseString)
                    {
                        return;
                    }
                    e.Value = SuperCrownKeywordValue.NeedRaisePrice(e.Value);
                    break;
            }

        }



        /// <summary>
        /// A plan or group value of 0 adds no filter. Both selected values are parsed as long, so
        /// each combo box needs a selected item when the button is pressed.
        /// </summary>
        private void button_search_Click(object sender, EventArgs e)
        {
            var planids = new List<string>();
            var groupids = new List<string>();
            if (long.Parse(cbPlans.SelectedValue.ToString()) != 0)
            {
                planids.Add(cbPlans.SelectedValue.ToString());
            }
            if (long.Parse(cbGroups.SelectedValue.ToString()) != 0)
            {
                groupids.Add(cbGroups.SelectedValue.ToString());
            }
            DataTable cpcSearchTable = SearchByConditions(aDbkey, textBox_search.Text, checkBox2.Checked, planids, groupids);
            myCustomWordDataGV.DataSource = cpcSearchTable;
            myCustomWordDataGV.Refresh();
        }

        /// <summary>
        /// Builds a DataTable.Select expression joined with "and". For example, plan 101, group 202
        /// and the fuzzy text ab give "CpcPlanId in (101) and GroupID in (202) and Word Like
        /// '%ab%'". An empty expression selects every row. The EPlan and EGroup names used here
        /// must match the column names of cpcAllTable.
        /// </summary>
        public DataTable SearchByConditions(DBKey key,string text, bool isPrecise, List<string> planids, List<string> groupids)
        {
            string planIds = string.Join(",", planids.ToArray());
            string groupIds = string.Join(",", groupids.ToArray());
            string cmdText = string.Empty;
            // The precise branch matches Word exactly, and the other branch uses a LIKE with
            // wildcards on both sides; the plan and group parts are the same in both.
            if (isPrecise)
            {
                if (planids.Count > 0)
                {
                    cmdText += EPlan.CpcPlanId.ToString() + " in (" + planIds + ")";
                }
                if (groupids.Count > 0)
                {
                    if (!cmdText.Equals(string.Empty))
                    {
                        cmdText += " and ";
                    }
                    cmdText += EGroup.GroupID.ToString() + " in (" + groupIds + ")";
                }
                if (!text.Equals(string.Empty))
                {
                    if (!cmdText.Equals(string.Empty))
                    {
                        cmdText += " and ";
                    }
                    cmdText += " Word = '" + EscapeFilterValue(text) + "'";
                }
            }
            else
            {
                if (planids.Count > 0)
                {
                    cmdText += EPlan.CpcPlanId.ToString() + " in (" + planIds + ")";
                }
                if (groupids.Count > 0)
                {
                    if (!cmdText.Equals(string.Empty))
                    {
                        cmdText += " and ";
                    }
                    cmdText += EGroup.GroupID.ToString() + " in (" + groupIds + ")";
                }
                if (!text.Equals(string.Empty))
                {
                    if (!cmdText.Equals(string.Empty))
                    {
                        cmdText += " and ";
                    }
                    cmdText += " Word Like '%" + EscapeLikeValue(text) + "%'";
                }
            }
            DataRow[] rows = cpcAllTable.Select(cmdText);
            DataTable tb = new DataTable();
            tb.Columns.Add("ID");
            tb.Columns.Add("Checked", typeof(bool));
            tb.Columns.Add("Word");
            tb.Columns.Add("CpcPlanId");
            tb.Columns.Add("CpcPlanName");
            tb.Columns.Add("GroupID");
            tb.Columns.Add("CpcGrpName");
            tb.Columns.Add("SuggestPrice");
            tb.Columns.Add("CurrentPrice");
            tb.Columns.Add("MobilePriceRate");
            tb.Columns.Add("NeedRaisePirce");

            // The result table has a composite primary key made of plan, group and word. Rows are
            // copied with ImportRow, so the returned table does not share rows with cpcAllTable.
            tb.PrimaryKey = new DataColumn[] 
                 { tb.Columns[EPlan.CpcPlanId.ToString()],
                    tb.Columns[EGroup.GroupID.ToString()],
                     tb.Columns["Word"]};
            foreach (DataRow row in rows)
            {
                var checkrow = tb.Rows.Contains(new object[] 
                 { row[EPlan.CpcPlanId.ToString()],
                    row[EGroup.GroupID.ToString()],
                     row["Word"]});
                tb.ImportRow(row);
            }

            return tb;
        }

        /// <summary>
        /// Doubles single quotes so the text stays inside the quoted literal of the filter; O'Neil
        /// becomes O''Neil.
        /// </summary>
        private static string EscapeFilterValue(string value)
        {
            return value.Replace("'", "''");
        }

        /// <summary>
        /// Puts each *, %, [ or ] in brackets so that LIKE treats it as a plain character, and
        /// doubles single quotes; 50% becomes 50[%].
        /// </summary>
        private static string EscapeLikeValue(string value)
        {
            var builder = new StringBuilder();
            foreach (char ch in value)
            {
                if (ch == '*' || ch == '%' || ch == '[' || ch == ']')
                {
                    builder.Append('[').Append(ch).Append(']');
                }
                else if (ch == '\'')
                {
                    builder.Append("''");
                }
                else
                {
                    builder.Append(ch);
                }
            }
            return builder.ToString();
        }

        /// <summary>
        /// Index 0, the "no plan" entry, disables the group box and offers only the default group.
        /// Any other plan lists the groups whose CpcPlanId equals the selected value. If exactly
        /// one real group exists (count 2 with the default), that group is selected at once.
        /// </summary>
        private void cbPlans_SelectedIndexChanged(object sender, EventArgs e)
        {
            List<MGroup> groupBySelect = null;
            if (cbPlans.SelectedIndex != 0)
            {
                cbGroups.Enabled = true;
                groupBySelect = groups.FindAll(g => g.CpcPlanId.ToString().Equals(cbPlans.SelectedValue.ToString()));
            }
            else
            {
                groupBySelect = new List<MGroup>();
                cbGroups.Enabled = false;
            }

            var defaultGroup = new MGroup
            {
                GroupName = AppErrors.MyKeywordAdd_SelGroup_Ver,
                GroupID = 0
            };
            groupBySelect.Insert(0, defaultGroup);
            cbGroups.DataSource = groupBySelect;
            cbGroups.ValueMember = EGroup.GroupID.ToString();
            cbGroups.DisplayMember = EGroup.GroupName.ToString();
            if (groupBySelect.Count > 0)
            {
                if (groupBySelect.Count == 2)
                {
                    cbGroups.SelectedIndex = 1;
                }
                else
                {
                    cbGroups.SelectedIndex = 0;
                }
            }
        }
        /// <summary>
        /// Loading starts only once the dialog is on screen, so the progress dialog appears over
        /// it.
        /// </summary>
        private void MySupercrownKeywordPurchase_Shown(object sender, EventArgs e)
        {
            LoadingData();
        }
        /// <summary>
        /// Ending the edit on mouse-up in the checkbox column commits the tick at once, which makes
        /// CellValueChanged fire for that click.
        /// </summary>
        private void myCustomWordDataGV_CellMouseUp(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.ColumnIndex == myCustomWordDataGV.Columns["C_CheckBox"].Index && e.RowIndex != -1)
            {
                myCustomWordDataGV.EndEdit();
            }
        }

        /// <summary>
        /// Keeps the select-all box in step with the rows. Clearing any tick clears it, and it
        /// becomes ticked only when every grid row shows a tick; a count lower than RowCount leaves
        /// it as it is.
        /// </summary>
        private void myCustomWordDataGV_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex >= 0 && e.ColumnIndex == myCustomWordDataGV.Columns["C_CheckBox"].Index)
            {
                DataGridViewRow curRow = myCustomWordDataGV.Rows[e.RowIndex];
                bool bChecked = Convert.ToBoolean(curRow.Cells[e.ColumnIndex].EditedFormattedValue);
                if (bChecked)
                {
                    int count = 0;
                    foreach (DataGridViewRow row in myCustomWordDataGV.Rows)
                    {
                        if (row.Cells[e.ColumnIndex].EditedFormattedValue.Equals(true))
                        {
                            count++;
                        }
                    }
                    if (count == myCustomWordDataGV.RowCount)
                    {
                        ckbSelectAll.Checked = true;
                    }
                }
                else
                {
                    ckbSelectAll.Checked = false;
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates and lays out the controls and wires their events. The two grids get their
        /// columns, with DataPropertyName values that match the column names of addedKeywordsTable
        /// and cpcAllTable. The suggested price option starts ticked, and the mobile rate column
        /// starts hidden until the constructor sets its visibility.
        /// </summary>
        private void InitializeComponent()
        {
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle3 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle4 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle5 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle6 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle7 = new DataGridViewCellStyle();
            this.mainPanel = new Panel();
            this.ckbSelectAll = new CheckBox();
            this.cbGroups = new MyComboBox();
            this.myCustomWordDataGV = new MyDataGirdView();
            this.label2 = new Label();
            this.label1 = new Label();
            this.checkBox2 = new CheckBox();
            this.cbPlans = new MyComboBox();
            this.button_search = new MyButton();
            this.textBox_search = new MyBaseTextBox();
            this.ckbUseSuggestedPrice = new CheckBox();
            this.label1_Warning = new Label();
            this.myButton_Add = new MyButton();
            this.label_mess = new Label();
            this.button_save = new MyButton();
            this.panel2 = new Panel();
            this.myDgvAddedKeywords = new MyDataGirdView();
            this.C_AddedID = new DataGridViewTextBoxColumn();
            this.C_AddedKeywords = new DataGridViewTextBoxColumn();
            this.Column_Delete = new DataGridViewImageColumn();
            this.C_CheckBox = new DataGridViewCheckBoxColumn();
            this.C_ID = new DataGridViewTextBoxColumn();
            this.C_Keyword = new DataGridViewTextBoxColumn();
            this.C_Plan = new DataGridViewTextBoxColumn();
            this.C_Group = new DataGridViewTextBoxColumn();
            this.C_SuggestPrice = new DataGridViewTextBoxColumn();
            this.C_CurrentPrice = new DataGridViewTextBoxColumn();
            this.C_MobilePriceRate = new DataGridViewTextBoxColumn();
            this.C_NeedRaisePirce = new DataGridViewTextBoxColumn();
            this.mainPanel.SuspendLayout();
            ((ISupportInitialize)(this.myCustomWordDataGV)).BeginInit();
            this.panel2.SuspendLayout();
            ((ISupportInitialize)(this.myDgvAddedKeywords)).BeginInit();
            this.SuspendLayout();
            // 
            // mainPanel
            // 
            this.mainPanel.BackColor = Color.White;
            this.mainPanel.Controls.Add(this.ckbSelectAll);
            this.mainPanel.Controls.Add(this.cbGroups);
            this.mainPanel.Controls.Add(this.myCustomWordDataGV);
            this.mainPanel.Controls.Add(this.label2);
            this.mainPanel.Controls.Add(this.label1);
            this.mainPanel.Controls.Add(this.checkBox2);
            this.mainPanel.Controls.Add(this.cbPlans);
            this.mainPanel.Controls.Add(this.button_search);
            this.mainPanel.Controls.Add(this.textBox_search);
            this.mainPanel.Controls.Add(this.ckbUseSuggestedPrice);
            this.mainPanel.Controls.Add(this.label1_Warning);
            this.mainPanel.Controls.Add(this.myButton_Add);
            this.mainPanel.Controls.Add(this.label_mess);
            this.mainPanel.Controls.Add(this.button_save);
            this.mainPanel.Controls.Add(this.panel2);
            this.mainPanel.Font = new Font("SimSun", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.mainPanel.Location = new Point(2, 33);
            this.mainPanel.Margin = new Padding(0);
            this.mainPanel.Name = "mainPanel";
            this.mainPanel.Size = new Size(986, 557);
            this.mainPanel.TabIndex = 2;
            // 
            // ckbSelectAll
            // 
            this.ckbSelectAll.AutoSize = true;
            this.ckbSelectAll.Location = new Point(366, 50);
            this.ckbSelectAll.Name = "ckbSelectAll";
            this.ckbSelectAll.Size = new Size(15, 14);
            this.ckbSelectAll.TabIndex = 64;
            this.ckbSelectAll.UseVisualStyleBackColor = true;
            this.ckbSelectAll.Click += new EventHandler(this.ckbSelectAll_Click);
            // 
            // cbGroups
            // 
            this.cbGroups.Cursor = Cursors.Hand;
            this.cbGroups.DrawMode = DrawMode.OwnerDrawVariable;
            this.cbGroups.DropDownHeight = 20;
            this.cbGroups.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbGroups.FlatStyle = FlatStyle.Flat;
            this.cbGroups.Font = new Font("SimSun", 9F);
            this.cbGroups.ForeColor = Color.Black;
            this.cbGroups.IntegralHeight = false;
            this.cbGroups.ItemHeight = 16;
            this.cbGroups.Location = new Point(536, 12);
            this.cbGroups.Margin = new Padding(0);
            this.cbGroups.MaxDropDownItems = 10;
            this.cbGroups.Name = "cbGroups";
            this.cbGroups.Size = new Size(125, 22);
            this.cbGroups.TabIndex = 63;
            // 
            // myCustomWordDataGV
            // 
            this.myCustomWordDataGV.AllowUserToAddRows = false;
            this.myCustomWordDataGV.AllowUserToDeleteRows = false;
            this.myCustomWordDataGV.AllowUserToResizeRows = false;
            this.myCustomWordDataGV.BackgroundColor = Color.White;
            dataGridViewCellStyle1.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = SystemColors.Control;
            dataGridViewCellStyle1.Font = new Font("SimSun", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle1.ForeColor = SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = DataGridViewTriState.True;
            this.myCustomWordDataGV.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.myCustomWordDataGV.Columns.AddRange(new DataGridViewColumn[] {
            this.C_CheckBox,
            this.C_ID,
            this.C_Keyword,
            this.C_Plan,
            this.C_Group,
            this.C_SuggestPrice,
            this.C_CurrentPrice,
            this.C_MobilePriceRate,
            this.C_NeedRaisePirce});
            dataGridViewCellStyle2.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = SystemColors.Window;
            dataGridViewCellStyle2.Font = new Font("SimSun", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle2.ForeColor = SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = DataGridViewTriState.False;
            this.myCustomWordDataGV.DefaultCellStyle = dataGridViewCellStyle2;
            this.myCustomWordDataGV.GridColor = Color.FromArgb(161, 190, 206);
            this.myCustomWordDataGV.Location = new Point(359, 43);
            this.myCustomWordDataGV.Name = "myCustomWordDataGV";
            dataGridViewCellStyle3.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = SystemColors.Control;
            dataGridViewCellStyle3.Font = new Font("SimSun", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle3.ForeColor = SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = DataGridViewTriState.True;
            this.myCustomWordDataGV.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.myCustomWordDataGV.RowHeadersVisible = false;
            this.myCustomWordDataGV.RowTemplate.Height = 28;
            this.myCustomWordDataGV.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.myCustomWordDataGV.ShowEditingIcon = false;
            this.myCustomWordDataGV.Size = new Size(618, 425);
            this.myCustomWordDataGV.TabIndex = 65;
            this.myCustomWordDataGV.VirtualMode = true;
            this.myCustomWordDataGV.CellFormatting += new DataGridViewCellFormattingEventHandler(this.myCustomWordDataGV_CellFormatting);
            this.myCustomWordDataGV.CellMouseUp += new DataGridViewCellMouseEventHandler(this.myCustomWordDataGV_CellMouseUp);
            this.myCustomWordDataGV.CellValueChanged += new DataGridViewCellEventHandler(this.myCustomWordDataGV_CellValueChanged);
            this.myCustomWordDataGV.Paint += new PaintEventHandler(this.myCustomWordDataGV_Paint);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.ForeColor = SystemColors.ControlText;
            this.label2.Location = new Point(664, 16);
            this.label2.Name = "label2";
            this.label2.Size = new Size(65, 12);
            this.label2.TabIndex = 62;
            this.label2.Text = "搜索关键词";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.ForeColor = SystemColors.ControlText;
            this.label1.Location = new Point(357, 17);
            this.label1.Name = "label1";
            this.label1.Size = new Size(41, 12);
            this.label1.TabIndex = 57;
            this.label1.Text = "筛选：";
            // 
            // checkBox2
            // 
            this.checkBox2.AutoSize = true;
            this.checkBox2.Location = new Point(897, 15);
            this.checkBox2.Name = "checkBox2";
            this.checkBox2.Size = new Size(72, 16);
            this.checkBox2.TabIndex = 61;
            this.checkBox2.Text = "精确搜索";
            this.checkBox2.UseVisualStyleBackColor = true;
            // 
            // cbPlans
            // 
            this.cbPlans.Cursor = Cursors.Hand;
            this.cbPlans.DrawMode = DrawMode.OwnerDrawVariable;
            this.cbPlans.DropDownHeight = 20;
            this.cbPlans.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbPlans.FlatStyle = FlatStyle.Flat;
            this.cbPlans.Font = new Font("SimSun", 9F);
            this.cbPlans.ForeColor = Color.Black;
            this.cbPlans.IntegralHeight = false;
            this.cbPlans.ItemHeight = 16;
            this.cbPlans.Location = new Point(398, 12);
            this.cbPlans.Margin = new Padding(0);
            this.cbPlans.MaxDropDownItems = 10;
            this.cbPlans.Name = "cbPlans";
            this.cbPlans.Size = new Size(131, 22);
            this.cbPlans.TabIndex = 60;
            this.cbPlans.SelectedIndexChanged += new EventHandler(this.cbPlans_SelectedIndexChanged);
            // 
            // button_search
            // 
            this.button_search.BackColor = SystemColors.Control;
            this.button_search.BackGroundColor = Color.FromArgb(210, 228, 238);
            this.button_search.BackgroundImageLayout = ImageLayout.Stretch;
            this.button_search.BorderColor = Color.FromArgb(172, 200, 221);
            this.button_search.Cursor = Cursors.Hand;
            this.button_search.Font = new Font("SimSun", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.button_search.Location = new Point(843, 12);
            this.button_search.MouseOverColor = Color.FromArgb(156, 211, 250);
            this.button_search.Name = "button_search";
            this.button_search.Size = new Size(49, 21);
            this.button_search.State = MyButtonState.Normal;
            this.button_search.TabIndex = 59;
            this.button_search.Text = "查 询";
            this.button_search.UseVisualStyleBackColor = false;
            this.button_search.Click += new EventHandler(this.button_search_Click);
            // 
            // textBox_search
            // 
            this.textBox_search.Font = new Font("SimSun", 12F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.textBox_search.Location = new Point(734, 12);
            this.textBox_search.Name = "textBox_search";
            this.textBox_search.Size = new Size(100, 21);
            this.textBox_search.TabIndex = 58;
            // 
            // ckbUseSuggestedPrice
            // 
            this.ckbUseSuggestedPrice.AutoSize = true;
            this.ckbUseSuggestedPrice.Checked = true;
            this.ckbUseSuggestedPrice.CheckState = CheckState.Checked;
            this.ckbUseSuggestedPrice.Location = new Point(18, 480);
            this.ckbUseSuggestedPrice.Name = "ckbUseSuggestedPrice";
            this.ckbUseSuggestedPrice.Size = new Size(180, 16);
            this.ckbUseSuggestedPrice.TabIndex = 56;
            this.ckbUseSuggestedPrice.Text = "使用建议出价作为关键词出价";
            this.ckbUseSuggestedPrice.UseVisualStyleBackColor = true;
            // 
            // label1_Warning
            // 
            this.label1_Warning.AutoSize = true;
            this.label1_Warning.ForeColor = Color.Red;
            this.label1_Warning.Location = new Point(11, 509);
            this.label1_Warning.Name = "label1_Warning";
            this.label1_Warning.Size = new Size(0, 12);
            this.label1_Warning.TabIndex = 31;
            // 
            // myButton_Add
            // 
            this.myButton_Add.BackGroundColor = Color.FromArgb(210, 228, 238);
            this.myButton_Add.BorderColor = Color.FromArgb(172, 200, 221);
            this.myButton_Add.Cursor = Cursors.Hand;
            this.myButton_Add.Location = new Point(282, 254);
            this.myButton_Add.MouseOverColor = Color.FromArgb(156, 211, 250);
            this.myButton_Add.Name = "myButton_Add";
            this.myButton_Add.Size = new Size(60, 25);
            this.myButton_Add.State = MyButtonState.Normal;
            this.myButton_Add.TabIndex = 30;
            this.myButton_Add.Text = "添加";
            this.myButton_Add.UseVisualStyleBackColor = true;
            this.myButton_Add.Click += new EventHandler(this.myButton_Add_Click);
            // 
            // label_mess
            // 
            this.label_mess.AutoSize = true;
            this.label_mess.Font = new Font("SimSun", 9F, FontStyle.Bold);
            this.label_mess.Location = new Point(20, 18);
            this.label_mess.Name = "label_mess";
            this.label_mess.Size = new Size(144, 12);
            this.label_mess.TabIndex = 23;
            this.label_mess.Text = "·已添加关键词({0})：";
            // 
            // button_save
            // 
            this.button_save.BackGroundColor = Color.FromArgb(210, 228, 238);
            this.button_save.BorderColor = Color.FromArgb(172, 200, 221);
            this.button_save.Cursor = Cursors.Hand;
            this.button_save.Location = new Point(81, 513);
            this.button_save.MouseOverColor = Color.FromArgb(156, 211, 250);
            this.button_save.Name = "button_save";
            this.button_save.Size = new Size(120, 25);
            this.button_save.State = MyButtonState.Normal;
            this.button_save.TabIndex = 21;
            this.button_save.Text = "添加为超级皇冠词";
            this.button_save.UseVisualStyleBackColor = true;
            this.button_save.Click += new EventHandler(this.button_save_Click);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.myDgvAddedKeywords);
            this.panel2.Location = new Point(19, 43);
            this.panel2.Name = "panel2";
            this.panel2.Size = new Size(245, 425);
            this.panel2.TabIndex = 54;
            // 
            // myDgvAddedKeywords
            // 
            this.myDgvAddedKeywords.AllowUserToAddRows = false;
            this.myDgvAddedKeywords.AllowUserToResizeColumns = false;
            this.myDgvAddedKeywords.AllowUserToResizeRows = false;
            this.myDgvAddedKeywords.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.myDgvAddedKeywords.BackgroundColor = Color.White;
            this.myDgvAddedKeywords.CellBorderStyle = DataGridViewCellBorderStyle.None;
            dataGridViewCellStyle4.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle4.BackColor = SystemColors.Control;
            dataGridViewCellStyle4.Font = new Font("SimSun", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle4.ForeColor = SystemColors.WindowText;
            dataGridViewCellStyle4.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle4.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle4.WrapMode = DataGridViewTriState.True;
            this.myDgvAddedKeywords.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle4;
            this.myDgvAddedKeywords.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.myDgvAddedKeywords.ColumnHeadersVisible = false;
            this.myDgvAddedKeywords.Columns.AddRange(new DataGridViewColumn[] {
            this.C_AddedID,
            this.C_AddedKeywords,
            this.Column_Delete});
            dataGridViewCellStyle5.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle5.BackColor = SystemColors.Window;
            dataGridViewCellStyle5.Font = new Font("SimSun", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle5.ForeColor = SystemColors.ControlText;
            dataGridViewCellStyle5.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle5.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle5.WrapMode = DataGridViewTriState.False;
            this.myDgvAddedKeywords.DefaultCellStyle = dataGridViewCellStyle5;
            this.myDgvAddedKeywords.Dock = DockStyle.Fill;
            this.myDgvAddedKeywords.GridColor = Color.FromArgb(161, 190, 206);
            this.myDgvAddedKeywords.Location = new Point(0, 0);
            this.myDgvAddedKeywords.Name = "myDgvAddedKeywords";
            dataGridViewCellStyle6.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle6.BackColor = SystemColors.Control;
            dataGridViewCellStyle6.Font = new Font("SimSun", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle6.ForeColor = SystemColors.WindowText;
            dataGridViewCellStyle6.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle6.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle6.WrapMode = DataGridViewTriState.True;
            this.myDgvAddedKeywords.RowHeadersDefaultCellStyle = dataGridViewCellStyle6;
            this.myDgvAddedKeywords.RowHeadersVisible = false;
            this.myDgvAddedKeywords.RowHeadersWidth = 100;
            this.myDgvAddedKeywords.RowTemplate.Height = 28;
            this.myDgvAddedKeywords.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.myDgvAddedKeywords.ShowEditingIcon = false;
            this.myDgvAddedKeywords.Size = new Size(245, 425);
            this.myDgvAddedKeywords.TabIndex = 56;
            this.myDgvAddedKeywords.VirtualMode = true;
            this.myDgvAddedKeywords.CellMouseClick += new DataGridViewCellMouseEventHandler(this.myDgvAddedKeywords_CellMouseClick);
            this.myDgvAddedKeywords.Paint += new PaintEventHandler(this.myDgvAddedKeywords_Paint);
            // 
            // C_AddedID
            // 
            this.C_AddedID.DataPropertyName = "ID";
            this.C_AddedID.HeaderText = "ID";
            this.C_AddedID.Name = "C_AddedID";
            this.C_AddedID.ReadOnly = true;
            this.C_AddedID.Visible = false;
            // 
            // C_AddedKeywords
            // 
            this.C_AddedKeywords.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            this.C_AddedKeywords.DataPropertyName = "Word";
            dataGridViewCellStyle7.Padding = new Padding(10, 0, 0, 0);
            this.C_AddedKeywords.DefaultCellStyle = dataGridViewCellStyle7;
            this.C_AddedKeywords.HeaderText = "关键词";
            this.C_AddedKeywords.Name = "C_AddedKeywords";
            this.C_AddedKeywords.ReadOnly = true;
            this.C_AddedKeywords.Resizable = DataGridViewTriState.False;
            this.C_AddedKeywords.Width = 190;
            // 
            // Column_Delete
            // 
            this.Column_Delete.HeaderText = "操作";
            this.Column_Delete.Image = global::Melrorix.Windows.Properties.Resources.delete;
            this.Column_Delete.Name = "Column_Delete";
            this.Column_Delete.Resizable = DataGridViewTriState.True;
            this.Column_Delete.SortMode = DataGridViewColumnSortMode.Automatic;
            // 
            // C_CheckBox
            // 
            this.C_CheckBox.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            this.C_CheckBox.DataPropertyName = "Checked";
            this.C_CheckBox.HeaderText = "";
            this.C_CheckBox.Name = "C_CheckBox";
            this.C_CheckBox.Resizable = DataGridViewTriState.False;
            this.C_CheckBox.Width = 26;
            // 
            // C_ID
            // 
            this.C_ID.DataPropertyName = "ID";
            this.C_ID.HeaderText = "ID";
            this.C_ID.Name = "C_ID";
            this.C_ID.Visible = false;
            // 
            // C_Keyword
            // 
            this.C_Keyword.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            this.C_Keyword.DataPropertyName = "Word";
            this.C_Keyword.HeaderText = "关键词";
            this.C_Keyword.Name = "C_Keyword";
            this.C_Keyword.ReadOnly = true;
            this.C_Keyword.Width = 125;
            // 
            // C_Plan
            // 
            this.C_Plan.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            this.C_Plan.DataPropertyName = "CpcPlanName";
            this.C_Plan.HeaderText = "推广计划";
            this.C_Plan.Name = "C_Plan";
            this.C_Plan.ReadOnly = true;
            this.C_Plan.Width = 90;
            // 
            // C_Group
            // 
            this.C_Group.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            this.C_Group.DataPropertyName = "CpcGrpName";
            this.C_Group.HeaderText = "推广组";
            this.C_Group.Name = "C_Group";
            this.C_Group.ReadOnly = true;
            this.C_Group.Width = 90;
            // 
            // C_SuggestPrice
            // 
            this.C_SuggestPrice.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            this.C_SuggestPrice.DataPropertyName = "SuggestPrice";
            this.C_SuggestPrice.HeaderText = "超级皇冠建议出价";
            this.C_SuggestPrice.Name = "C_SuggestPrice";
            this.C_SuggestPrice.ReadOnly = true;
            this.C_SuggestPrice.Width = 150;
            // 
            // C_CurrentPrice
            // 
            this.C_CurrentPrice.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            this.C_CurrentPrice.DataPropertyName = "CurrentPrice";
            this.C_CurrentPrice.HeaderText = "当前出价";
            this.C_CurrentPrice.Name = "C_CurrentPrice";
            this.C_CurrentPrice.ReadOnly = true;
            this.C_CurrentPrice.Width = 65;
            // 
            // C_MobilePriceRate
            // 
            this.C_MobilePriceRate.DataPropertyName = "MobilePriceRate";
            this.C_MobilePriceRate.HeaderText = "移动出价比例";
            this.C_MobilePriceRate.Name = "C_MobilePriceRate";
            this.C_MobilePriceRate.ReadOnly = true;
            this.C_MobilePriceRate.Visible = false;
            this.C_MobilePriceRate.Width = 85;
            // 
            // C_NeedRaisePirce
            // 
            this.C_NeedRaisePirce.DataPropertyName = "NeedRaisePirce";
            this.C_NeedRaisePirce.HeaderText = "是否需要提价";
            this.C_NeedRaisePirce.Name = "C_NeedRaisePirce";
            // 
            // MySupercrownKeywordPurchase
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(990, 591);
            this.CloseButton = true;
            this.Controls.Add(this.mainPanel);
            this.HeaderText = "词库买词";
            this.Name = "MySupercrownKeywordPurchase";
            this.Text = "词库买词";
            this.Shown += new EventHandler(this.MySupercrownKeywordPurchase_Shown);
            this.Controls.SetChildIndex(this.mainPanel, 0);
            this.mainPanel.ResumeLayout(false);
            this.mainPanel.PerformLayout();
            ((ISupportInitialize)(this.myCustomWordDataGV)).EndInit();
            this.panel2.ResumeLayout(false);
            ((ISupportInitialize)(this.myDgvAddedKeywords)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
