using System;
using System.Drawing;
using System.Windows.Forms;
using Melrorix.MyControl;
using RENNOTIA.Bll;
using RENNOTIA.Model;

namespace Melrorix.Windows.MyControl
{
    /// <summary>
    /// 搜索栏左侧的账户按钮：显示当前账户，点击后列出已添加的账户供切换。
    /// </summary>
    public class AccountSelectButton : Button
    {
        private readonly ContextMenuStrip menu = new ContextMenuStrip();

        /// <summary>
        /// 选择了另一个账户
        /// </summary>
        public event AccountSelectedChangedEventHandler AccountSelectedChanged;

        public AccountSelectButton()
        {
            this.FlatStyle = FlatStyle.Flat;
            this.TextAlign = ContentAlignment.MiddleLeft;
            this.Width = 180;
            this.Name = "AccountSelectButton";
        }

        /// <summary>
        /// 显示账户名称
        /// </summary>
        public void SetAccount(MUser user)
        {
            this.Text = user == null ? string.Empty : user.Name;
        }

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            menu.Items.Clear();
            if (BUser.CurrentUsers == null)
            {
                return;
            }
            foreach (MUser user in BUser.CurrentUsers)
            {
                var item = new ToolStripMenuItem(user.Name) { Tag = user };
                item.Checked = BUser.CurrentUser != null && BUser.CurrentUser.AccountID == user.AccountID;
                item.Click += new EventHandler(item_Click);
                menu.Items.Add(item);
            }
            menu.Show(this, new Point(0, this.Height));
        }

        private void item_Click(object sender, EventArgs e)
        {
            MUser user = (MUser)((ToolStripMenuItem)sender).Tag;
            if (AccountSelectedChanged != null && (BUser.CurrentUser == null || BUser.CurrentUser.AccountID != user.AccountID))
            {
                AccountSelectedChanged(this, new AccountSelectChangedEventArgs { SelectedUser = user });
            }
        }
    }
}
