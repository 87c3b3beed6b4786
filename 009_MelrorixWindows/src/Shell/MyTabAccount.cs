using System;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Melrorix.Language;
using RENNOTIA.Bll;
using RENNOTIA.Model;
using RENNOTIA.Model.MelrorixEnum;

namespace Melrorix.Windows.MyControl
{
    /// <summary>
    /// 账户tab页：显示当前账户的预算、推广地域、排除IP和统计报告，并可修改预算、地域、排除IP和预算下线时间。
    /// </summary>
    public class MyTabAccount : UserControl
    {
        private readonly Label lbAccountName = new Label { AutoSize = true };
        private readonly TextBox tbBudget = new TextBox { Width = 120, Name = "tbBudget" };
        private readonly CheckBox cbUnlimited = new CheckBox { Text = "不限定额度", AutoSize = true };
        private readonly Label lbRegions = new Label { AutoSize = true, MaximumSize = new Size(600, 0) };
        private readonly Label lbExcludeIps = new Label { AutoSize = true, MaximumSize = new Size(600, 0) };
        private readonly Label lbReport = new Label { AutoSize = true, Visible = false };
        private readonly Label lbMessage = new Label { AutoSize = true, ForeColor = Color.Red };
        private MAccount currentAccount;

        public MyTabAccount()
        {
            var table = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 3, AutoScroll = true, Padding = new Padding(10) };
            table.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 110));
            table.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            table.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            var budgetPanel = new FlowLayoutPanel { AutoSize = true };
            budgetPanel.Controls.Add(tbBudget);
            budgetPanel.Controls.Add(cbUnlimited);
            cbUnlimited.CheckedChanged += (s, e) => tbBudget.Enabled = !cbUnlimited.Checked;
            AddRow(table, "账户名称：", lbAccountName, null);
            AddRow(table, "每日预算：", budgetPanel, NewButton("保存预算", btn_Budget_Click));
            AddRow(table, "推广地域：", lbRegions, NewButton("修改", btn_Regions_Click));
            AddRow(table, "排除IP：", lbExcludeIps, NewButton("修改", btn_ExcludeIps_Click));
            AddRow(table, "预算下线时间：", new Label(), NewButton("查看", btn_OfflineTime_Click));
            AddRow(table, "统计报告：", lbReport, null);
            AddRow(table, string.Empty, lbMessage, null);
            this.Controls.Add(table);
            this.BackColor = Color.White;
            this.Name = "MyTabAccount";
        }

        private static Button NewButton(string text, EventHandler click)
        {
            var button = new Button { Text = text, AutoSize = true, FlatStyle = FlatStyle.Flat };
            button.Click += click;
            return button;
        }

        private static void AddRow(TableLayoutPanel table, string title, Control value, Control action)
        {
            table.Controls.Add(new Label { Text = title, AutoSize = true, Anchor = AnchorStyles.Left });
            table.Controls.Add(value);
            table.Controls.Add(action ?? new Label());
        }

        /// <summary>
        /// 读取并显示当前账户
        /// </summary>
        public void Loading()
        {
            lbMessage.Text = string.Empty;
            currentAccount = BUser.CurrentUser == null ? null : BAccount.GetAccountByAccountId(BAccount.GetDBKey(), BUser.CurrentUser.AccountID);
            if (currentAccount == null)
            {
                lbAccountName.Text = tbBudget.Text = lbRegions.Text = lbExcludeIps.Text = lbReport.Text = string.Empty;
                return;
            }
            lbAccountName.Text = currentAccount.AccountName;
            cbUnlimited.Checked = currentAccount.Budget == 0;
            tbBudget.Text = currentAccount.Budget == 0 ? string.Empty : currentAccount.Budget.ToString();
            lbRegions.Text = currentAccount.Regions == null || currentAccount.Regions.Length == 0 ? "全部地域" : string.Format("{0}个地域", currentAccount.Regions.Length);
            lbExcludeIps.Text = currentAccount.ExcludeIps == null ? string.Empty : string.Join(", ", currentAccount.ExcludeIps);
            lbReport.Text = string.Format("展现量 {0}  点击量 {1}  花费 {2}", currentAccount.RImpression, currentAccount.RClick, currentAccount.RCost);
        }

        /// <summary>
        /// 显示或隐藏统计报告
        /// </summary>
        public bool ReportVisible
        {
            set { lbReport.Visible = value; }
        }

        /// <summary>
        /// 预算为0（不限）或在[50,10000000]之间
        /// </summary>
        private void btn_Budget_Click(object sender, EventArgs e)
        {
            if (currentAccount == null)
            {
                return;
            }
            double budget = 0;
            if (!cbUnlimited.Checked)
            {
                string text = tbBudget.Text.Trim();
                if (!Regex.IsMatch(text, @"^(?:(?:\d{1,7})|(?:10000000))$") || double.Parse(text) < 50)
                {
                    lbMessage.Text = "每日预算需为50到10000000之间的整数";
                    return;
                }
                budget = double.Parse(text);
            }
            if (budget.Equals(currentAccount.Budget))
            {
                return;
            }
            if (currentAccount.UpdateTime < DateTime.Today)
            {
                currentAccount.DailyPriceModTimes = 0;
            }
            currentAccount.Budget = budget;
            currentAccount.DailyPriceModTimes += 1;
            currentAccount.BudgetTag = currentAccount.Budget.Equals(currentAccount.BudgetBackup) ? ColumnState.Normal : ColumnState.Edit;
            UpdateAccount();
        }

        private void btn_Regions_Click(object sender, EventArgs e)
        {
            if (currentAccount == null)
            {
                return;
            }
            var dlg = new ShowRegions { Values = currentAccount.Regions ?? new int[0] };
            if (dlg.ShowDialog(this) == DialogResult.OK)
            {
                currentAccount.Regions = dlg.Values;
                currentAccount.RegionsTag = ColumnState.Edit;
                UpdateAccount();
            }
        }

        private void btn_ExcludeIps_Click(object sender, EventArgs e)
        {
            if (currentAccount == null)
            {
                return;
            }
            var dlg = new ShowRemoveIP { Ips = currentAccount.ExcludeIps };
            if (dlg.ShowDialog(this) == DialogResult.OK)
            {
                currentAccount.ExcludeIps = dlg.Ips ?? new string[0];
                currentAccount.ExcludeIpsTag = ColumnState.Edit;
                UpdateAccount();
            }
        }

        private void btn_OfflineTime_Click(object sender, EventArgs e)
        {
            new ShowBudgetOfflineTime().ShowDialog(this);
        }

        /// <summary>
        /// 校验后把账户写到每种推广类型的库中；有未提交的修改时标记为待上传
        /// </summary>
        private void UpdateAccount()
        {
            ErrorCode validate = RENNOTIA.Model.ModelService.AccountValue.Validate(currentAccount);
            currentAccount.LocalState = validate;
            if (validate != ErrorCode.None)
            {
                lbMessage.Text = MyClass.MyExceptionErrorCode.GetErrorMessage((int)validate);
                return;
            }
            if (currentAccount.BudgetTag == ColumnState.Normal && currentAccount.RegionsTag == ColumnState.Normal && currentAccount.ExcludeIpsTag == ColumnState.Normal)
            {
                currentAccount.Tag = OnlineType.Buffer;
            }
            else
            {
                currentAccount.Tag = OnlineType.Display;
            }
            DBKey key = BAccount.GetDBKey(currentAccount.AccountID);
            foreach (MelrorixAdTypes adType in Enum.GetValues(typeof(MelrorixAdTypes)))
            {
                BAccount.Update(new DBKey { Type = key.Type, Key = key.Key, AdType = adType }, currentAccount, null);
            }
            BAccount.CurrentAccount = currentAccount;
            Loading();
        }
    }
}
