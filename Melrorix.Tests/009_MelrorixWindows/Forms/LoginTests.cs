using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Melrorix.Tests.Stubs;
using Melrorix.Windows;
using Melrorix.Windows.MyControl;
using RENNOTIA.Bll;
using RENNOTIA.Model;
using Xunit;

namespace Melrorix.Tests.Windows.Forms
{
    /// <summary>
    /// Adding an account on the account page: the password dialog it opens (MyUserLogin) signs in at the ad platform
    /// stand-in and stores the account. Runs under Xvfb.
    /// </summary>
    [Collection("LocalServer")]
    public class LoginTests : IClassFixture<StandInFixture>
    {
        /// <summary>The local databases in a folder of their own (the first test's: the user database stays open).</summary>
        public LoginTests(StandInFixture standIn)
        {
            string dir = Path.Combine(Path.GetTempPath(), "login_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", dir);
            if (RENNOTIA.Common.Setting.ReadConfig() == null)
            {
                RENNOTIA.Common.Setting.WriteConfig(new RENNOTIA.Common.Config { SystemSetting = new RENNOTIA.Common.SystemSetting() });
            }
            BUser.CurrentUser = null;
        }

        /// <summary>
        /// Types the account (and agent) on the page, adds it and signs in with the password through the dialog's OK
        /// button; returns the texts of the messages shown.
        /// </summary>
        internal static List<string> AddAccount(string name, string agent, string password)
        {
            var messages = new List<string>();
            Timer answer = SignIn(password, messages);
            using (var form = new Form())
            {
                var tab = new MyAccountTab { Dock = DockStyle.Fill };
                form.Controls.Add(tab);
                form.Show();
                tab.Controls.Find("tb_AccountName", true)[0].Text = name;
                tab.Controls.Find("tb_AgentName", true)[0].Text = agent;
                tab.btn_AddAccount_Click(tab, EventArgs.Empty);
                answer.Stop();
            }
            return messages;
        }

        /// <summary>
        /// Answers each sign-in dialog (MyUserLogin) that opens: types the password and clicks OK, answers the messages
        /// shown (their texts go to messages), the rest as AddAccount. Started.
        /// </summary>
        internal static Timer SignIn(string password, List<string> messages)
        {
            var answer = new Timer { Interval = 50 };
            MyUserLogin typed = null;
            answer.Tick += (s, e) =>
            {
                MyMessageDialog message = Application.OpenForms.OfType<MyMessageDialog>().FirstOrDefault(f => f.Visible);
                if (message != null)
                {
                    messages.Add(message.Controls.Find("label_Text", true)[0].Text);
                    message.Controls.Find("OK", true).OfType<Button>().First().PerformClick();
                    return;
                }
                // A refused sign-in leaves the dialog open: it is closed once its message is answered.
                MyUserLogin login = Application.OpenForms.OfType<MyUserLogin>().FirstOrDefault(f => f.Visible);
                if (login != null && login == typed)
                {
                    login.Close();
                }
                else if (login != null)
                {
                    typed = login;
                    login.Controls.Find("txt_Password", true)[0].Text = password;
                    // Clicked after this tick, so that the timer answers the messages the sign-in shows.
                    Button ok = login.Controls.Find("btn_AdminAdd", true).OfType<Button>().First();
                    login.BeginInvoke(new Action(ok.PerformClick));
                }
            };
            answer.Start();
            return answer;
        }

        [Fact]
        public void PlainAccountSignsInWithItsPasswordAndIsStored()
        {
            Assert.Empty(AddAccount("user01", string.Empty, "user-pass"));
            MUser stored = BUser.LoadingUsers().Single(u => u.Name == "user01");
            Assert.Equal(new object[] { "user01", 8000001L, "user-pass" }, new object[] { stored.Name, stored.AccountID, stored.Password });
        }

        [Fact]
        public void OwnAccountsSignInDialogNamesItWithoutAnAgent()
        {
            AddAccount("user01", string.Empty, "user-pass");
            using (var login = new MyUserLogin(BUser.LoadingUsers().Single(u => u.Name == "user01")))
            {
                login.Show();
                Assert.Equal(new object[] { "user01", false }, new object[] { login.Controls.Find("label_Account", true)[0].Text, login.Controls.Find("label_Agent", true)[0].Visible });
            }
        }

        [Fact]
        public void AgentsClientSignsInWithTheAgentPasswordAndIsStored()
        {
            Assert.Empty(AddAccount("user02", "agent01", "agent-pass"));
            MUser stored = BUser.LoadingUsers().Single(u => u.Name == "user02");
            Assert.Equal(new object[] { "user02", "agent01", 8000002L }, new object[] { stored.Name, stored.AgentName, stored.AccountID });
        }

        [Fact]
        public void WrongPasswordShowsTheServersErrorAndStoresNothing()
        {
            int users = (BUser.LoadingUsers() ?? new List<MUser>()).Count;
            Assert.Equal(new[] { "密码错误" }, AddAccount("user01", string.Empty, "wrong"));
            Assert.Equal(users, (BUser.LoadingUsers() ?? new List<MUser>()).Count);
        }

        [Fact]
        public void AccountFromTheStartLinkSignsInWithItsPassword()
        {
            // The link Program.Main hands the main window, as the agent's back office starts the program.
            var main = (MyMainForm)System.Runtime.Serialization.FormatterServices.GetUninitializedObject(typeof(MyMainForm));
            GC.SuppressFinalize(main);
            typeof(MyMainForm).GetMethod("LoadAccountEditorUsers", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                .Invoke(main, new object[] { new[] { "melrorix:?AccountId=8000001&Role=3&AgentName=agent01&AccountName=user01&Company=示例公司" } });
            MUser user = BUser.LoadingUsers().Single(u => u.Name == "user01");

            var messages = new List<string>();
            Timer answer = SignIn("user-pass", messages);
            DialogResult result = new MyUserLogin(user).ShowDialog();
            answer.Stop();
            Assert.Empty(messages);
            Assert.Equal(DialogResult.OK, result);
        }
    }
}
