/*
 * A modal WinForms dialog that asks for the password of a given user record, checks it against
 * remote services, stores the returned account locally and makes that user the current one. On
 * load it fills the labels according to the user's role and prefills any password that
 * BUser.LoginUserDicsGet holds for the user. The confirm button and the Enter key both call
 * UserLogin. For the three platform-type roles, UserLogin first fetches the agent's user list to
 * confirm the account is still listed there. It then requests the account info, saves it through
 * BAccount.Insert and updates BUser.CurrentUser. The dialog closes with OK only when every step
 * succeeds; every early return leaves it open, and Cancel closes it with Cancel.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Melrorix.MyControl;
using RENNOTIA.Bll;
using RENNOTIA.Model;
using Melrorix.Language;
using RENNOTIA.API.Melrorix;
using Melrorix.Windows.MyClass;
using RENNOTIA.Log;

namespace Melrorix.Windows
{
    public class MyUserLogin : MyDialogForm
    {
        private System.ComponentModel.IContainer components = null;
        private MyButton btn_AdminCancel;
        private MyButton btn_AdminAdd;
        private MyBaseTextBox txt_Password;
        private Label label_ServicePwd;
        private Label label_ServiceAccount;
        private Label label_ClientAccount;
        private Label label_Account;
        private Label label_Agent;
        private Label lblError;
        private Melrorix.MyControl.MyControl.MyCheckBox cbRemberPassword;

        /// <summary>
        /// Holds the user passed in at construction; after a successful login it is replaced by the
        /// record that BAccount.Insert returns, so callers reading it after OK get the stored
        /// record.
        /// </summary>
        public RENNOTIA.Model.MUser CurrentUser { get; set; }

        /// <summary>
        /// 构造函数
        /// </summary>
        public MyUserLogin(RENNOTIA.Model.MUser aUser)
        {
            // Assigned before the controls are built because the Load handler and UserLogin both
            // read it.
            CurrentUser = aUser;
            InitializeComponent();
            LanguageUpdate();
        }
        
        public string LabelText
        {
            // The constructor has already applied the localized caption, so a value set here
            // replaces it; the Load handler does not touch this label.
            set { label_ClientAccount.Text = value; }
        }

        public string TitleText
        {
            set { this.HeaderText = value; }
        }
        /// <summary>
        /// 语言刷新
        /// </summary>
        private void LanguageUpdate()
        {
            this.HeaderText = AppLanguage.MyUserLogin_Head;//选择账户并登陆
            label_ClientAccount.Text = AppLanguage.MyUserLogin_Label_ClientAccount;//需完善的账户
            label_ServiceAccount.Text = AppLanguage.MyUserLogin_Label_ServiceAccount;//服务账户
            label_ServicePwd.Text = AppLanguage.MyUserLogin_Label_ServicePwd;//服务密码
            btn_AdminAdd.Text = AppLanguage.System_Button_Ok;//确定
            btn_AdminCancel.Text = AppLanguage.System_Button_Cancel;//取消
        }
        /// <summary>
        /// 界面加载事件
        /// </summary>
        private void MyUserLogin_Load(object sender, EventArgs e)
        {
            // With no user, the labels keep their localized or designer text and no saved password
            // is looked up.
            if (CurrentUser == null)
            {
                return;
            }

            // Roles not listed below fall to default and leave the labels and their visibility as
            // designed.
            switch ((RENNOTIA.Model.MelrorixEnum.MyRole)CurrentUser.Role)
            {
                case RENNOTIA.Model.MelrorixEnum.MyRole.Platform:
                case RENNOTIA.Model.MelrorixEnum.MyRole.PlatformAdmin:
                case RENNOTIA.Model.MelrorixEnum.MyRole.UserFlow:
                    label_Account.Text = CurrentUser.Name;
                    label_Agent.Text = CurrentUser.AgentName;
                    // A fixed caption replaces the localized text that LanguageUpdate set for this
                    // label.
                    this.label_ServiceAccount.Text = "客服账号：";
                    this.label_ServiceAccount.Visible = true;
                    this.label_Agent.Visible = true;
                    break;
                case RENNOTIA.Model.MelrorixEnum.MyRole.MelrorixManager:
                case RENNOTIA.Model.MelrorixEnum.MyRole.MelrorixUser:
                    label_Account.Text = CurrentUser.Name;
                    label_Agent.Text = CurrentUser.AgentName;
                    this.label_ServiceAccount.Text = "账户管家账号：";
                    this.label_ServiceAccount.Visible = true;
                    this.label_Agent.Visible = true;
                    break;
                case RENNOTIA.Model.MelrorixEnum.MyRole.MelrorixService:
                    label_Account.Text = CurrentUser.Name;
                    // The service role has no agent, so the agent row is hidden.
                    this.label_ServiceAccount.Visible = false;
                    this.label_Agent.Visible = false;
                    break;
                default:
                    break;
            }

            //自动获取密码
            MUser aUser = BUser.LoginUserDicsGet(CurrentUser);
            // Only a stored entry prefills the box; the checkbox then mirrors that entry's
            // remember flag.
            if (aUser != null)
            {
                txt_Password.Text = aUser.Password;
                cbRemberPassword.Checked = aUser.RememberPassword;
            }
        }

        private void textBox_UserPassword_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                UserLogin();
            }
        }

        private void btn_UserAdd_Click(object sender, EventArgs e)
        {
            UserLogin();
        }

        private void UserLogin()
        {
            //数据验证
            string pwd = txt_Password.Text.Trim();
            if (CurrentUser == null)
            {
                return;
            }
            //账户类或客服-验证
            MyAuthHeader aMyAuthHeader = new MyAuthHeader(CurrentUser);
            // The password was trimmed, so one made only of spaces counts as empty and shows the
            // red asterisk instead of calling any service.
            if (!String.IsNullOrEmpty(pwd))
            {
                aMyAuthHeader.Password = pwd;
            }
            else
            {
                lblError.Visible = true;
                return;
            }

            RENNOTIA.API.Melrorix.Servers.ServiceAdmin sa = new RENNOTIA.API.Melrorix.Servers.ServiceAdmin();
            List<MUser> userList = new List<MUser>();
            RENNOTIA.API.Melrorix.Servers.ServiceAccount acc = new RENNOTIA.API.Melrorix.Servers.ServiceAccount();

            MAccount account = new MAccount();

            // The account name is used below both to find the user in the agent's list and in the
            // account-info request.
            account.AccountName = CurrentUser.Name;

            //如果是登陆账户，下载的是自己的账户，不需要验证账户
            if (aMyAuthHeader.MyRole == RENNOTIA.Model.MelrorixEnum.MyRole.Platform
                || aMyAuthHeader.MyRole == RENNOTIA.Model.MelrorixEnum.MyRole.PlatformAdmin
                || aMyAuthHeader.MyRole == RENNOTIA.Model.MelrorixEnum.MyRole.UserFlow)
            {
                // This header is a new object that copies only the agent name, role, remember flag
                // and password from aMyAuthHeader.
                MyResHeader rshUser = sa.GetUserInfo(new MyAuthHeader()
                {
                    AgentName = aMyAuthHeader.AgentName,
                    MyRole = aMyAuthHeader.MyRole,
                    RememberPassword = aMyAuthHeader.RememberPassword,
                    Password = aMyAuthHeader.Password
                }, ref userList);

                if (rshUser.IsFail)
                {
                    // The message falls back to the response's ToString, and only the first
                    // failure code is turned into a message.
                    string message = rshUser.ToString();
                    if (rshUser.failures != null && rshUser.failures.Count > 0)
                    {
                        message = MyExceptionErrorCode.GetErrorMessage(rshUser.failures[0].code);
                    }

                    MyControlDelegate.MyMessageDialogShowDialog(this, AppErrors.System_Title_Pompt,
                            message, DialogType.WARNING, MessageBoxButtons.OK);
                    return;
                }
                
                // When the list is null or empty, the membership check is skipped and Company
                // stays unset.
                if (userList != null && userList.Count > 0)
                {
                    MUser foundUser = userList.Find(user => user.Name.Equals(account.AccountName));
                    if (foundUser == null)
                    {
                        MyControlDelegate.MyMessageDialogShowDialog(this, AppErrors.System_Title_Pompt,
                            "此账户已不在该代理商账户下代管", DialogType.WARNING, MessageBoxButtons.OK);
                        return;
                    }
                    // Company is copied onto the account before it is sent, by reference, to
                    // GetAccountInfo.
                    account.Company = foundUser.Company;
                }
            }

            //获取账户登陆信息
            MyResHeader rsh = acc.GetAccountInfo(aMyAuthHeader,
                ref account);

            if (rsh.IsFail)
            {
                // A failure here defaults to the invalid user-or-password text and is also written
                // to the log.
                string message = AppErrors.MyAccountAdd_UseOrPwdInvalid_Content;
                if (rsh.failures != null && rsh.failures.Count > 0)
                {
                    message = MyExceptionErrorCode.GetErrorMessage(rsh.failures[0].code);
                }
                MyLog.APIMelrorix.Print.Error("用户登录失败：" + message);
                MyControlDelegate.MyMessageDialogShowDialog(this, AppErrors.System_Title_Pompt,
                            message, DialogType.WARNING, MessageBoxButtons.OK);
                return;
            }

            // The account is passed by reference, so the service may have replaced it; if it comes
            // back null, the dialog stays open with no message.
            if (account == null)
            {
                return;
            }

            //添加登陆的用户信息
            DBKey aDBKey = new DBKey();
            aDBKey.Type = DBType.Account;
            aDBKey.Key = account.AccountID.ToString();

            // A nonzero AccountID already on the user is kept; only 0 is filled from the service
            // result.
            if (CurrentUser.AccountID == 0)
            {
                CurrentUser.AccountID = account.AccountID;
            }

            // Insert gets the trimmed password and the checkbox state, and its result replaces
            // CurrentUser.
            CurrentUser = BAccount.Insert(aDBKey, account, CurrentUser.Role, CurrentUser.AgentName,
                this.cbRemberPassword.Checked, pwd, null);
          
            // The global current user is replaced only when none is set or its Useruuid differs.
            if (BUser.CurrentUser == null || BUser.CurrentUser.Useruuid != CurrentUser.Useruuid)
            {
                BUser.CurrentUser = CurrentUser;
            }
            
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void btn_AgentCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        private void txt_Password_TextChanged(object sender, EventArgs e)
        {
            // This handler is attached only to txt_Password.
            TextBox txt = sender as TextBox;
            if (txt.Text != "")
            {
                // Typing hides the marker, but clearing the box does not show it again; only a
                // failed confirm does.
                lblError.Visible = false;
            }
        }

        private void MyUserLogin_Activated(object sender, EventArgs e)
        {
            // Runs on every activation, so focus returns to the password box each time the dialog
            // is brought back to the front.
            this.txt_Password.Focus();
        }

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The checkbox is created with this container, so it is disposed here along with it.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Besides building the layout, this wires every handler the dialog relies on: both
        /// buttons' Click, the password box's TextChanged and KeyDown, and the form's Activated and
        /// Load.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.label_Agent = new System.Windows.Forms.Label();
            this.label_Account = new System.Windows.Forms.Label();
            this.btn_AdminCancel = new Melrorix.MyControl.MyButton();
            this.btn_AdminAdd = new Melrorix.MyControl.MyButton();
            this.txt_Password = new Melrorix.MyControl.MyBaseTextBox();
            this.label_ServicePwd = new System.Windows.Forms.Label();
            this.label_ServiceAccount = new System.Windows.Forms.Label();
            this.label_ClientAccount = new System.Windows.Forms.Label();
            this.lblError = new System.Windows.Forms.Label();
            this.cbRemberPassword = new Melrorix.MyControl.MyControl.MyCheckBox(this.components);
            this.SuspendLayout();
            // 
            // label_Agent
            // 
            this.label_Agent.Font = new System.Drawing.Font("SimSun", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.label_Agent.Location = new System.Drawing.Point(149, 45);
            this.label_Agent.Name = "label_Agent";
            this.label_Agent.Size = new System.Drawing.Size(227, 16);
            this.label_Agent.TabIndex = 14;
            this.label_Agent.Text = "代理商账户";
            this.label_Agent.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label_Account
            // 
            this.label_Account.Font = new System.Drawing.Font("SimSun", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.label_Account.Location = new System.Drawing.Point(149, 75);
            this.label_Account.Name = "label_Account";
            this.label_Account.Size = new System.Drawing.Size(227, 16);
            this.label_Account.TabIndex = 14;
            this.label_Account.Text = "账户名称";
            this.label_Account.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btn_AdminCancel
            // 
            this.btn_AdminCancel.BackGroundColor = System.Drawing.Color.FromArgb(210, 228, 238);
            this.btn_AdminCancel.BorderColor = System.Drawing.Color.FromArgb(172, 200, 221);
            this.btn_AdminCancel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn_AdminCancel.Location = new System.Drawing.Point(214, 159);
            this.btn_AdminCancel.MouseOverColor = System.Drawing.Color.FromArgb(156, 211, 250);
            this.btn_AdminCancel.Name = "btn_AdminCancel";
            this.btn_AdminCancel.Size = new System.Drawing.Size(75, 23);
            this.btn_AdminCancel.State = Melrorix.MyControl.MyButtonState.Normal;
            this.btn_AdminCancel.TabIndex = 11;
            this.btn_AdminCancel.Text = "取消";
            this.btn_AdminCancel.UseVisualStyleBackColor = true;
            this.btn_AdminCancel.Click += new System.EventHandler(this.btn_AgentCancel_Click);
            // 
            // btn_AdminAdd
            // 
            this.btn_AdminAdd.BackGroundColor = System.Drawing.Color.FromArgb(210, 228, 238);
            this.btn_AdminAdd.BorderColor = System.Drawing.Color.FromArgb(172, 200, 221);
            this.btn_AdminAdd.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn_AdminAdd.Location = new System.Drawing.Point(112, 159);
            this.btn_AdminAdd.MouseOverColor = System.Drawing.Color.FromArgb(156, 211, 250);
            this.btn_AdminAdd.Name = "btn_AdminAdd";
            this.btn_AdminAdd.Size = new System.Drawing.Size(75, 23);
            this.btn_AdminAdd.State = Melrorix.MyControl.MyButtonState.Normal;
            this.btn_AdminAdd.TabIndex = 12;
            this.btn_AdminAdd.Tag = "";
            this.btn_AdminAdd.Text = "确定";
            this.btn_AdminAdd.UseVisualStyleBackColor = true;
            this.btn_AdminAdd.Click += new System.EventHandler(this.btn_UserAdd_Click);
            // 
            // txt_Password
            // 
            this.txt_Password.Location = new System.Drawing.Point(149, 103);
            this.txt_Password.Name = "txt_Password";
            this.txt_Password.PasswordChar = '*';
            this.txt_Password.Size = new System.Drawing.Size(140, 21);
            this.txt_Password.TabIndex = 8;
            this.txt_Password.Tag = "ADMIN";
            this.txt_Password.TextChanged += new System.EventHandler(this.txt_Password_TextChanged);
            this.txt_Password.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBox_UserPassword_KeyDown);
            // 
            // label_ServicePwd
            // 
            this.label_ServicePwd.Font = new System.Drawing.Font("SimSun", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.label_ServicePwd.Location = new System.Drawing.Point(27, 105);
            this.label_ServicePwd.Name = "label_ServicePwd";
            this.label_ServicePwd.Size = new System.Drawing.Size(120, 16);
            this.label_ServicePwd.TabIndex = 5;
            this.label_ServicePwd.Text = "密码：";
            this.label_ServicePwd.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label_ServiceAccount
            // 
            this.label_ServiceAccount.Font = new System.Drawing.Font("SimSun", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.label_ServiceAccount.Location = new System.Drawing.Point(1, 45);
            this.label_ServiceAccount.Name = "label_ServiceAccount";
            this.label_ServiceAccount.Size = new System.Drawing.Size(146, 16);
            this.label_ServiceAccount.TabIndex = 4;
            this.label_ServiceAccount.Text = "客服账号：";
            this.label_ServiceAccount.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label_ClientAccount
            // 
            this.label_ClientAccount.Font = new System.Drawing.Font("SimSun", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.label_ClientAccount.Location = new System.Drawing.Point(1, 75);
            this.label_ClientAccount.Name = "label_ClientAccount";
            this.label_ClientAccount.Size = new System.Drawing.Size(146, 16);
            this.label_ClientAccount.TabIndex = 3;
            this.label_ClientAccount.Text = "需下载的客户账号：";
            this.label_ClientAccount.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblError
            // 
            this.lblError.AutoSize = true;
            this.lblError.ForeColor = System.Drawing.Color.Red;
            this.lblError.Location = new System.Drawing.Point(292, 107);
            this.lblError.Name = "lblError";
            this.lblError.Size = new System.Drawing.Size(11, 12);
            this.lblError.TabIndex = 15;
            this.lblError.Text = "*";
            this.lblError.Visible = false;
            // 
            // cbRemberPassword
            // 
            this.cbRemberPassword.AChilds = null;
            this.cbRemberPassword.AParent = null;
            this.cbRemberPassword.AutoSize = true;
            this.cbRemberPassword.Location = new System.Drawing.Point(149, 132);
            this.cbRemberPassword.Name = "cbRemberPassword";
            this.cbRemberPassword.Size = new System.Drawing.Size(72, 16);
            this.cbRemberPassword.SkipParent = false;
            this.cbRemberPassword.TabIndex = 41;
            this.cbRemberPassword.Text = "记住密码";
            this.cbRemberPassword.UseVisualStyleBackColor = true;
            // 
            // MyUserLogin
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(400, 205);
            this.CloseButton = true;
            this.Controls.Add(this.cbRemberPassword);
            this.Controls.Add(this.lblError);
            this.Controls.Add(this.label_Agent);
            this.Controls.Add(this.label_Account);
            this.Controls.Add(this.btn_AdminCancel);
            this.Controls.Add(this.btn_AdminAdd);
            this.Controls.Add(this.label_ClientAccount);
            this.Controls.Add(this.txt_Password);
            this.Controls.Add(this.label_ServiceAccount);
            this.Controls.Add(this.label_ServicePwd);
            this.HeaderText = "选择下载账户并登陆";
            this.Icon = Properties.Resources.melrorix_ico;
            this.Name = "MyUserLogin";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "选择下载账户并登陆";
            this.Activated += new System.EventHandler(this.MyUserLogin_Activated);
            this.Load += new System.EventHandler(this.MyUserLogin_Load);
            this.Controls.SetChildIndex(this.label_ServicePwd, 0);
            this.Controls.SetChildIndex(this.label_ServiceAccount, 0);
            this.Controls.SetChildIndex(this.txt_Password, 0);
            this.Controls.SetChildIndex(this.label_ClientAccount, 0);
            this.Controls.SetChildIndex(this.btn_AdminAdd, 0);
            this.Controls.SetChildIndex(this.btn_AdminCancel, 0);
            this.Controls.SetChildIndex(this.label_Account, 0);
            this.Controls.SetChildIndex(this.label_Agent, 0);
            this.Controls.SetChildIndex(this.lblError, 0);
            this.Controls.SetChildIndex(this.cbRemberPassword, 0);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
