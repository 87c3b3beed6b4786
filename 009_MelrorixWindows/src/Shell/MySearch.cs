using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using Melrorix.MyControl;
using RENNOTIA.Bll;
using RENNOTIA.Common;
using RENNOTIA.Model;
using RENNOTIA.Model.Common;
using RENNOTIA.Model.MelrorixEnum;

namespace Melrorix.Windows.MyControl
{
    /// <summary>
    /// 顶部搜索栏：账户切换按钮、搜索条件下拉框和搜索框。各列表页按这里的条件生成查询语句（Sqlwhere）。
    /// </summary>
    public class MySearch : UserControl
    {
        public delegate void SelectIndexChange(object sender, MyCommonArgs args, params bool[] needRefresh);

        /// <summary>
        /// 搜索条件改变（Num为SearchConType，Str为条件名称）
        /// </summary>
        public event SelectIndexChange OnSearchIndexChanged;

        /// <summary>
        /// 点击搜索后，参数为MyCommonArgs，Str为搜索内容
        /// </summary>
        public event EventHandler AfterSearchTextChanged;

        private readonly AccountSelectButton accountButton;
        private readonly ComboBox comboBox_Condition;
        private readonly TextBox textBox_Search;
        private readonly Button button_Search;
        private long curAccountId;

        /// <summary>
        /// 为true时，下一次条件改变只更新界面，不触发搜索
        /// </summary>
        public bool IsOnlyResetText { get; set; }

        /// <summary>
        /// 账户切换按钮
        /// </summary>
        public AccountSelectButton AccountButton
        {
            get { return accountButton; }
        }

        /// <summary>
        /// 当前搜索内容
        /// </summary>
        public string SearchText
        {
            get { return textBox_Search.Text.Trim(); }
            set { textBox_Search.Text = value; }
        }

        /// <summary>
        /// 当前搜索条件
        /// </summary>
        public SearchConType SearchConType
        {
            get { return ((SearchItem)comboBox_Condition.SelectedItem).Type; }
        }

        private class SearchItem
        {
            public string Text;
            public SearchConType Type;

            public override string ToString()
            {
                return Text;
            }
        }

        public MySearch()
        {
            accountButton = new AccountSelectButton { Dock = DockStyle.Left };
            accountButton.AccountSelectedChanged += new AccountSelectedChangedEventHandler(accountButton_AccountSelectedChanged);
            comboBox_Condition = new ComboBox { Dock = DockStyle.Left, Width = 160, DropDownStyle = ComboBoxStyle.DropDownList, Name = "comboBox_Condition" };
            comboBox_Condition.Items.AddRange(new object[] {
                new SearchItem { Text = "全部物料", Type = SearchConType.BaoBiaoAll },
                new SearchItem { Text = "重复的关键词", Type = SearchConType.keyword },
                new SearchItem { Text = "本地新增", Type = SearchConType.本地新增 },
                new SearchItem { Text = "本地修改", Type = SearchConType.本地修改 },
                new SearchItem { Text = "本地删除", Type = SearchConType.本地删除 },
                new SearchItem { Text = "暂停", Type = SearchConType.暂停 }
            });
            comboBox_Condition.SelectedIndex = 0;
            comboBox_Condition.SelectedIndexChanged += new EventHandler(comboBox_Condition_SelectedIndexChanged);
            textBox_Search = new TextBox { Dock = DockStyle.Left, Width = 220, Name = "textBox_Search" };
            textBox_Search.KeyDown += new KeyEventHandler(textBox_Search_KeyDown);
            button_Search = new Button { Dock = DockStyle.Left, Width = 60, Text = "搜索", FlatStyle = FlatStyle.Flat, Name = "button_Search" };
            button_Search.Click += new EventHandler(button_Search_Click);
            // Dock Left 按添加的逆序排列
            this.Controls.Add(button_Search);
            this.Controls.Add(textBox_Search);
            this.Controls.Add(comboBox_Condition);
            this.Controls.Add(accountButton);
            this.Padding = new Padding(3);
            this.Name = "MySearch";
        }

        #region 搜索

        private void textBox_Search_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                button_Search_Click(sender, e);
            }
        }

        /// <summary>
        /// 搜索：通知各页搜索内容，再按当前条件刷新
        /// </summary>
        private void button_Search_Click(object sender, EventArgs e)
        {
            if (AfterSearchTextChanged != null)
            {
                AfterSearchTextChanged(this, new MyCommonArgs { Str = SearchText });
            }
            RaiseSearchIndexChanged();
        }

        private void comboBox_Condition_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (IsOnlyResetText)
            {
                IsOnlyResetText = false;
                return;
            }
            RaiseSearchIndexChanged();
        }

        private void RaiseSearchIndexChanged()
        {
            if (OnSearchIndexChanged != null)
            {
                var item = (SearchItem)comboBox_Condition.SelectedItem;
                OnSearchIndexChanged(this, new MyCommonArgs { Num = (int)item.Type, Str = item.Text }, true);
            }
        }

        /// <summary>
        /// 当前条件是否为重复的关键词
        /// </summary>
        public bool IfRepeatKeyword()
        {
            return SearchConType == SearchConType.keyword;
        }

        /// <summary>
        /// 选中指定的搜索条件；列表中没有的条件选中全部物料
        /// </summary>
        public void SetCommboBoxSelected(SearchConType aSearchConType)
        {
            int index = 0;
            for (int i = 0; i < comboBox_Condition.Items.Count; i++)
            {
                if (((SearchItem)comboBox_Condition.Items[i]).Type == aSearchConType)
                {
                    index = i;
                }
            }
            if (comboBox_Condition.SelectedIndex == index)
            {
                IsOnlyResetText = false;
                return;
            }
            comboBox_Condition.SelectedIndex = index;
        }

        /// <summary>
        /// 清空搜索框
        /// </summary>
        public void ResetSearchText(object sender, EventArgs e)
        {
            textBox_Search.Text = string.Empty;
        }

        #endregion

        #region 账户

        private void accountButton_AccountSelectedChanged(object sender, AccountSelectChangedEventArgs args)
        {
            SwitchAccount(args.SelectedUser);
        }

        /// <summary>
        /// 切换账户
        /// </summary>
        public void SwitchAccount(MUser user)
        {
            BUser.CurrentUser = user;
            if (BUser.CurrentUser != null && BUser.CurrentUser.ErrorCode != 0)
            {
                string tmpMessage = Melrorix.Language.AppErrors.MyAccountAdd_UseOrPwdInvalid_Content;
                if (BUser.CurrentUser.ErrorCode != (int)ErrorCode.ExceptionError)
                {
                    tmpMessage = MyClass.MyExceptionErrorCode.GetErrorMessage(BUser.CurrentUser.ErrorCode);
                }
                MyControlDelegate.MyMessageDialogShowDialog(MyApplication.C_MainForm, "提示", "获取账户信息失败：" + tmpMessage, DialogType.WARNING, MessageBoxButtons.OK);
                return;
            }
            AfterSwitchAccount(true);
        }

        /// <summary>
        /// 重新载入当前账户。force为false时同一账户不重载。
        /// </summary>
        public void AfterSwitchAccount(bool force)
        {
            if (!force && BUser.CurrentUser != null && curAccountId == BUser.CurrentUser.AccountID)
            {
                return;
            }
            BPlan.CurrentPlan = null;
            BGroup.CurrentGroup = null;
            BAccount.ForgetUserLogin();
            if (BUser.CurrentUser != null)
            {
                DBKey key = BAccount.GetDBKey();
                if (MyClass.Common.CheckIfDbMalformed(this, key))
                {
                    BUser.UpdateAccountByUser(BUser.CurrentUser);
                }
                BAccount.CurrentAccount = BAccount.GetAccountByAccountId(key, BUser.CurrentUser.AccountID);
                if (BAccount.CurrentAccount == null)
                {
                    BUser.UpdateAccountByUser(BUser.CurrentUser);
                    BAccount.CurrentAccount = BAccount.GetAccountByAccountId(key, BUser.CurrentUser.AccountID);
                }
                curAccountId = BUser.CurrentUser.AccountID;
                BUser.UpdateSmallAccount(curAccountId);
                BUser.UpdateAccountStarLevel(curAccountId);
                BUser.UpdateAccountStarLevelLimits(curAccountId);
                if (force)
                {
                    BAccount.ClearAllFilters();
                }
                if (MyApplication.C_Account != null)
                {
                    MyApplication.C_Account.NodesAccountLoading();
                }
                if (MyApplication.C_MainForm != null)
                {
                    MyApplication.C_MainForm.RefreshSmallAccountUI();
                    MyApplication.C_MainForm.C_Account_OnSelectNode(MyTreeNode.MelrorixType.User);
                    MyApplication.C_MainForm.UpdateTabErrorInfo();
                    MyApplication.C_MainForm.SetTabReportDate();
                }
                MyApplication.Loading();
            }
            else
            {
                BAccount.CurrentAccount = null;
            }
            SetAccountInfo(BAccount.CurrentAccount);
        }

        /// <summary>
        /// 显示当前账户；没有账户时禁用搜索
        /// </summary>
        public void SetAccountInfo(MAccount account)
        {
            accountButton.SetAccount(BUser.CurrentUser);
            comboBox_Condition.Enabled = account != null;
            textBox_Search.Enabled = account != null;
            button_Search.Enabled = account != null;
        }

        #endregion

        #region 查询语句

        /// <summary>
        /// Where 写成参数的计划、组和搜索内容的值
        /// </summary>
        private List<SQLiteParameter> whereParameters;

        /// <summary>
        /// 生成列表页的查询语句：当前计划、组、搜索内容和搜索条件；计划、组和搜索内容以参数（parameters）传给查询。
        /// </summary>
        public string Sqlwhere(EMAdvanceSearchType type, DBKey key, out SQLiteParameter[] parameters)
        {
            whereParameters = new List<SQLiteParameter>();
            string sql = Sqlwhere(type, key);
            parameters = whereParameters.ToArray();
            return sql;
        }

        /// <summary>
        /// 加参数并返回参数名
        /// </summary>
        private string Value(string name, string value)
        {
            whereParameters.Add(new SQLiteParameter(name, value));
            return name;
        }

        private string Sqlwhere(EMAdvanceSearchType type, DBKey key)
        {
            switch (type)
            {
                case EMAdvanceSearchType.Plan:
                    return Where("select p.Planuuid from [plan] p where 1=1 ", "p.", true, false, "CpcPlanName");
                case EMAdvanceSearchType.Group:
                    return Where("select g.Groupuuid from [group] g where 1=1 ", "g.", true, true, "GroupName");
                case EMAdvanceSearchType.Keyword:
                    return GetKeywordWheres(key);
                case EMAdvanceSearchType.Idea:
                    return Where("select i.Ideauuid from idea i where 1=1 ", "i.", true, true, "Title", "Description1", "Description2", "VisitUrl", "MobileVisitUrl", "ShowUrl", "MobileShowUrl");
                case EMAdvanceSearchType.Extraidea:
                    return Where("select distinct ei.Extraideauuid from [Extraidea] ei where 1=1 ", "ei.", true, true, "Extraideauuid in (select distinct Extraideauuid from ExtraideaSubchain where name {0} or url {0})");
                case EMAdvanceSearchType.SuperCrownidea:
                    return SuperCrownideaWheres(DeviceType.PC);
                case EMAdvanceSearchType.MobileSuperCrownidea:
                    return SuperCrownideaWheres(DeviceType.Mobile);
                case EMAdvanceSearchType.SuperCrownkeyword:
                    return SuperCrownkeywordWheres(DeviceType.PC);
                case EMAdvanceSearchType.MobileSupercrownkeyword:
                case EMAdvanceSearchType.MobileSuperCrownkeyword:
                    return SuperCrownkeywordWheres(DeviceType.Mobile);
                case EMAdvanceSearchType.PCCrownCommonKey:
                case EMAdvanceSearchType.CrownCommonKeyPC:
                    return CrownWheres("CrownCommonKey", DeviceType.PC);
                case EMAdvanceSearchType.MobileCrownCommonKey:
                case EMAdvanceSearchType.CrownCommonKeyMobile:
                    return CrownWheres("CrownCommonKey", DeviceType.Mobile);
                case EMAdvanceSearchType.PCCrownList:
                case EMAdvanceSearchType.CrownListPC:
                    return CrownWheres("CrownList", DeviceType.PC);
                case EMAdvanceSearchType.MobileCrownList:
                case EMAdvanceSearchType.CrownListMobile:
                    return CrownWheres("CrownList", DeviceType.Mobile);
                case EMAdvanceSearchType.InputStyle:
                case EMAdvanceSearchType.InputStyleList:
                    return Where("select s.Styleuuid from InputStyle s where 1=1 and s.IsShadow = 0 ", "s.", false, false, "MainTitle", "SubTitle");
                case EMAdvanceSearchType.InputBind:
                case EMAdvanceSearchType.InputStyleBind:
                case EMAdvanceSearchType.InputStyleBindList:
                    return Where("select b.rowid as rowid, b.Binduuid, b.Tag as BindTag from InputStyleBind As b Inner Join InputStyle As s where s.Styleuuid = b.Styleuuid ", "b.", true, true, "s.MainTitle", "s.SubTitle");
                default:
                    return string.Empty;
            }
        }

        private string SuperCrownideaWheres(DeviceType device)
        {
            return Where("select distinct ei.Extraideauuid from [SuperCrownidea] ei where ei.DeviceType=" + (int)device + " and ei.IsShadow = 0 ", "ei.", true, true,
                "Extraideauuid in (select distinct Extraideauuid from SuperCrownideaSubchain where name {0} or url {0})");
        }

        private string SuperCrownkeywordWheres(DeviceType device)
        {
            return Where("select distinct k.Keyworduuid from [SuperCrownKeyword] k where k.DeviceType=" + (int)device + " ", "k.", true, true, "cpc");
        }

        private string CrownWheres(string table, DeviceType device)
        {
            return Where("select distinct c.Extraideauuid from [" + table + "] c where c.DeviceType=" + (int)device + " and c.IsShadow = 0 ", "c.", false, false,
                "Extraideauuid in (select distinct Extraideauuid from " + table + "Subchain where url {0})");
        }

        /// <summary>
        /// 关键词：选中“重复的关键词”时按 MyApplication.SearchModel 的设置只列出重复的关键词
        /// </summary>
        private string GetKeywordWheres(DBKey key)
        {
            var from = new StringBuilder("select k.Keyworduuid from keyword k");
            string where = Where(" where 1=1 ", "k.", true, true, "cpc", "VisitUrl", "MobileVisitUrl");
            if (SearchConType != SearchConType.keyword)
            {
                return from.Append(where).ToString();
            }
            var sb = new StringBuilder(where);
            from.Append(" inner join [plan] p on k.Planuuid=p.Planuuid inner join [group] g on g.Groupuuid=k.Groupuuid ");
            if (MyApplication.SearchModel.Delete)
            {
                sb.Append(" and p.Tag<>" + (int)HandleState.Delete);
                sb.Append(" and g.Tag<>" + (int)HandleState.Delete);
            }
            if (MyApplication.SearchModel.Pause)
            {
                sb.Append(" and k.Pause<>1 and p.Pause<>1 and g.Pause<>1");
            }
            List<int> cpcList;
            switch (MyApplication.SearchModel.Repeat)
            {
                case SearchRepeat.SamePlan:
                    cpcList = BKeyWord.GetPlanRepeateKeywords(key, MyApplication.SearchModel.Matching);
                    break;
                case SearchRepeat.SameGroup:
                    cpcList = BKeyWord.GetGroupRepeateKeywords(key, MyApplication.SearchModel.Matching);
                    break;
                default:
                    cpcList = BKeyWord.GetAccountRepeateKeywords(key, MyApplication.SearchModel.Matching);
                    break;
            }
            if (cpcList != null)
            {
                sb.Append(" and k.Keyworduuid in ('" + string.Join("','", cpcList) + "')");
            }
            return from.Append(sb.ToString()).ToString();
        }

        /// <summary>
        /// 追加当前计划、组、搜索内容（columns 中含 {0} 的为完整条件，否则为列名）和本地状态条件
        /// </summary>
        private string Where(string select, string alias, bool byPlan, bool byGroup, params string[] columns)
        {
            var sb = new StringBuilder(select);
            if (byPlan && BPlan.CurrentPlan != null)
            {
                sb.Append(" and " + alias + "Planuuid=" + Value("@Planuuid", BPlan.CurrentPlan.Planuuid) + " ");
            }
            if (byGroup && BGroup.CurrentGroup != null)
            {
                sb.Append(" and " + alias + "Groupuuid=" + Value("@Groupuuid", BGroup.CurrentGroup.Groupuuid) + " ");
            }
            string text = SearchText;
            if (!string.IsNullOrEmpty(text))
            {
                string like = " like " + Value("@SearchText", "%" + text + "%") + " ";
                var parts = new List<string>();
                foreach (string c in columns)
                {
                    parts.Add(c.Contains("{0}") ? alias + string.Format(c, like) : (c.Contains(".") ? c : alias + c) + like);
                }
                sb.Append(" and (" + string.Join(" or ", parts) + ")");
            }
            switch (SearchConType)
            {
                case SearchConType.本地新增:
                    sb.Append(" and " + alias + "Tag=" + (int)HandleState.NewAdd);
                    break;
                case SearchConType.本地修改:
                    sb.Append(" and " + alias + "Tag=" + (int)HandleState.Modify);
                    break;
                case SearchConType.本地删除:
                    sb.Append(" and " + alias + "Tag=" + (int)HandleState.Delete);
                    break;
                case SearchConType.暂停:
                    sb.Append(" and " + alias + "Pause=1");
                    break;
            }
            return sb.ToString();
        }

        #endregion
    }
}
