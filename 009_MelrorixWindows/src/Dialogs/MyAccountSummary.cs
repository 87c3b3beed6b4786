using System;
using System.IO;
using System.Text;
using System.Windows.Forms;
using RENNOTIA.Bll;
using RENNOTIA.Common;
using RENNOTIA.Model;
using Melrorix.Language;
using Melrorix.MyControl;

namespace Melrorix.Windows
{
    /// <summary>
    /// 导出账户摘要: the plans and groups chosen in the tree of the current account are written
    /// as an HTML page (Template.Read).
    /// </summary>
    public partial class MyAccountSummary : MyDialogForm
    {
        private DBKey aDbkey;
        private MAccount account;

        public MyAccountSummary()
        {
            InitializeComponent();
        }

        private void MyAccountSummary_Load(object sender, EventArgs e)
        {
            if (BUser.CurrentUser == null)
            {
                return;
            }
            aDbkey = BAccount.GetDBKey(BUser.CurrentUser.AccountID);
            account = BAccount.GetAccountByAccountId(aDbkey, BUser.CurrentUser.AccountID);
            U_ExportTreeView.IsCollapse = false;
            U_ExportTreeView.AccountId = BUser.CurrentUser.AccountID;
            U_ExportTreeView.Loading();
        }

        private void button_okay_Click(object sender, EventArgs e)
        {
            TreeViewModel model = U_ExportTreeView.GetModel();
            if (model.Groupuuids.Count <= 0)
            {
                new MyMessageDialog(AppErrors.System_Title_Pompt, AppErrors.MyExportAccount_SelPlanGroup_Content, DialogType.WARNING, MessageBoxButtons.OK).ShowDialog();
                return;
            }
            SaveFileDialog saveFileDialog = new SaveFileDialog();
            // Dots in the name become full-width dots, so the text after one is not taken as the extension.
            saveFileDialog.FileName = (BUser.CurrentUser.Name + "_账户摘要_" + DateTime.Now.ToString("yyyyMMdd")).Replace(".", "．");
            saveFileDialog.Filter = "html file|*.html";
            saveFileDialog.AddExtension = true;
            if (saveFileDialog.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            using (StreamWriter sw = new StreamWriter(saveFileDialog.FileName, false, Encoding.UTF8))
            {
                Template.Read reportTemplate = new Template.Read { TargetDbkey = aDbkey, TargetAccount = account };
                new ShowValueProgress("正在生成文件", () => reportTemplate.WriteAccountInfo(model.AccUUID, model.Planuuids, model.Groupuuids, sw)).ShowDialog(this);
            }
            new MyMessageDialog(AppErrors.System_Title_Pompt, AppErrors.MyAccountSummary_ExportSuccess_Content, DialogType.SUCCESS, MessageBoxButtons.OK).ShowDialog();
            MyTools.FormClose(this);
        }

        private void button_cancel_Click(object sender, EventArgs e)
        {
            MyTools.FormClose(this);
        }
    }
}
