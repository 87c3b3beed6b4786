using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Melrorix.Language;
using RENNOTIA.Bll;
using RENNOTIA.Model;
using RENNOTIA.Model.MelrorixEnum;

namespace Melrorix.Windows.MyControl
{
    /// <summary>
    /// 切换账户（含推广类型）的事件参数
    /// </summary>
    public class AccountWithAdTypeSwitchedEventArg : EventArgs
    {
        public MUser User { get; set; }

        public MelrorixAdTypes AdType { get; set; }
    }

    /// <summary>
    /// 账户管理页：列出已添加的账户，可搜索、添加（通过 MyUserLogin 登录）和删除账户，双击切换到该账户。
    /// </summary>
    public class MyAccountTab : UserControl
    {
        public Panel panel_Control;
        public TextBox tb_searchName;
        private readonly TextBox tb_AccountName;
        private readonly TextBox tb_AgentName;
        private readonly DataGridView dgv_Accounts;

        public event EventHandler AccountDeleted;
        public event EventHandler LoadAccountCompleted;
        public event EventHandler<AccountWithAdTypeSwitchedEventArg> AccountWithAdTypeSwitched;

        public MyAccountTab()
        {
            tb_searchName = new TextBox { Width = 150, Name = "tb_searchName" };
            tb_AccountName = new TextBox { Width = 150, Name = "tb_AccountName" };
            tb_AgentName = new TextBox { Width = 150, Name = "tb_AgentName" };
            var flow = new FlowLayoutPanel { Dock = DockStyle.Fill };
            flow.Controls.Add(tb_searchName);
            flow.Controls.Add(NewButton("搜索", btn_Search_Click));
            flow.Controls.Add(new Label { Text = "账户名：", AutoSize = true, Margin = new Padding(20, 6, 0, 0) });
            flow.Controls.Add(tb_AccountName);
            flow.Controls.Add(new Label { Text = "代理商账号(可选)：", AutoSize = true, Margin = new Padding(3, 6, 0, 0) });
            flow.Controls.Add(tb_AgentName);
            flow.Controls.Add(NewButton("添加账户", btn_AddAccount_Click));
            flow.Controls.Add(NewButton("删除账户", btn__DeleteAccount_Click));
            panel_Control = new Panel { Dock = DockStyle.Top, Height = 32, Name = "panel_Control" };
            panel_Control.Controls.Add(flow);

            dgv_Accounts = new DataGridView
            {
                Dock = DockStyle.Fill,
                ReadOnly = true,
                AllowUserToAddRows = false,
                AutoGenerateColumns = false,
                RowHeadersVisible = false,
                SelectionMode = DataGridViewSelectionMode.FullRowSelect,
                Name = "dgv_Accounts"
            };
            dgv_Accounts.Columns.Add(new DataGridViewTextBoxColumn { DataPropertyName = "Name", HeaderText = "账户名", Width = 200 });
            dgv_Accounts.Columns.Add(new DataGridViewTextBoxColumn { DataPropertyName = "AgentName", HeaderText = "代理商账号", Width = 150 });
            dgv_Accounts.Columns.Add(new DataGridViewTextBoxColumn { DataPropertyName = "Company", HeaderText = "公司", Width = 200 });
            dgv_Accounts.Columns.Add(new DataGridViewTextBoxColumn { DataPropertyName = "LoginTime", HeaderText = "最近登录", Width = 150 });
            dgv_Accounts.CellDoubleClick += new DataGridViewCellEventHandler(dgv_Accounts_CellDoubleClick);
            this.Controls.Add(dgv_Accounts);
            this.Controls.Add(panel_Control);
            this.VisibleChanged += (s, e) => { if (Visible) btn_Search_Click(s, e); };
            this.Name = "MyAccountTab";
        }

        private static Button NewButton(string text, EventHandler click)
        {
            var button = new Button { Text = text, AutoSize = true, FlatStyle = FlatStyle.Flat };
            button.Click += click;
            return button;
        }

        /// <summary>
        /// 按账户名筛选账户列表
        /// </summary>
        public void btn_Search_Click(object sender, EventArgs e)
        {
            string text = tb_searchName.Text.Trim();
            List<MUser> users = BUser.CurrentUsers ?? new List<MUser>();
            dgv_Accounts.DataSource = users.Where(u => string.IsNullOrEmpty(text) || (u.Name ?? string.Empty).Contains(text)).ToList();
        }

        /// <summary>
        /// 用输入的账户名（及代理商账号）登录并添加账户
        /// </summary>
        public void btn_AddAccount_Click(object sender, EventArgs e)
        {
            string name = tb_AccountName.Text.Trim();
            if (string.IsNullOrEmpty(name))
            {
                MyControlDelegate.MyMessageDialogShowDialog(this, AppErrors.System_Title_Pompt, "请输入账户名", DialogType.WARNING, MessageBoxButtons.OK);
                return;
            }
            string agent = tb_AgentName.Text.Trim();
            var user = new MUser { Name = name, AgentName = agent, Role = string.IsNullOrEmpty(agent) ? MyRole.User : MyRole.Platform };
            var login = new MyUserLogin(user);
            if (login.ShowDialog(this) != DialogResult.OK)
            {
                return;
            }
            tb_AccountName.Text = tb_AgentName.Text = string.Empty;
            ReloadAccounts();
            if (LoadAccountCompleted != null)
            {
                LoadAccountCompleted(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// 删除选中的账户
        /// </summary>
        public void btn__DeleteAccount_Click(object sender, EventArgs e)
        {
            var users = dgv_Accounts.SelectedRows.Cast<DataGridViewRow>().Select(r => (MUser)r.DataBoundItem).ToList();
            if (users.Count == 0)
            {
                return;
            }
            if (DialogResult.OK != new MyMessageDialog(AppErrors.System_Title_Pompt, "确定要删除选中的账户吗？", DialogType.WARNING, MessageBoxButtons.OKCancel).ShowDialog())
            {
                return;
            }
            BUser.Delete(users.Select(u => u.Useruuid).ToList(), null);
            if (BUser.CurrentUser != null && users.Any(u => u.Useruuid == BUser.CurrentUser.Useruuid))
            {
                BUser.CurrentUser = null;
                BAccount.CurrentAccount = null;
            }
            ReloadAccounts();
            if (AccountDeleted != null)
            {
                AccountDeleted(this, EventArgs.Empty);
            }
        }

        private void ReloadAccounts()
        {
            BUser.CurrentUsers = MyClass.Common.LoadingUsers(this) ?? new List<MUser>();
            if (MyApplication.C_MainForm != null)
            {
                MyApplication.C_MainForm.MenuButtonEnable();
            }
            if (MyApplication.C_Search != null)
            {
                MyApplication.C_Search.AfterSwitchAccount(true);
            }
            btn_Search_Click(this, EventArgs.Empty);
        }

        /// <summary>
        /// 双击切换到该账户
        /// </summary>
        private void dgv_Accounts_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0)
            {
                return;
            }
            var user = (MUser)dgv_Accounts.Rows[e.RowIndex].DataBoundItem;
            if (MyApplication.C_Search != null)
            {
                MyApplication.C_Search.SwitchAccount(BUser.LoginUserDicsGet(user));
            }
            if (AccountWithAdTypeSwitched != null)
            {
                AccountWithAdTypeSwitched(this, new AccountWithAdTypeSwitchedEventArg { User = user, AdType = BAccount.CurrentAdType });
            }
        }
    }
}
