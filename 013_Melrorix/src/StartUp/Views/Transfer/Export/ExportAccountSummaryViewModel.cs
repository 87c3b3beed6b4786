/*
 * Backs the account summary export dialog for the current logged-in user. OnViewAttached records
 * that user, its name, DB key and account, which BtnNextClick later hands to the report template,
 * so it must run before the button is used. BtnNextClick requires at least one group chosen in the
 * tree and asks for an HTML file path. It writes the summary there in UTF-8 behind a progress
 * form, shows a success message and closes with a true result.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows;
using Melrorix.StartUp.Interfaces;
using Caliburn.Micro;
using Melrorix.Windows;
using Melrorix.Framework;
using RENNOTIA.BizConstants;
using RENNOTIA.Common;
using RENNOTIA.Model;
using RENNOTIA.Bll;

namespace Melrorix.StartUp.Views.Transfer.Export
{
    public class ExportAccountSummaryViewModel : BaseViewModel, ISingleInstance
    {
        private ILogService _log;
        public MUser CurrentUser { get; set; }
        /// <summary>
        /// 树型视图
        /// </summary>
        public ExportTreeViewModel ExportTreeViewModel
        {
            // Resolved from IoC on every access rather than stored in a field.
            get
            {
                return IoC.Get<ExportTreeViewModel>();
            }
        }

        /// <summary>
        /// Set in OnViewAttached for the current user and passed to the template when writing.
        /// </summary>
        DBKey aDbkey;
        MAccount account;

        #region 账户名

        string _accountName;
        public string AccountName
        {
            get
            {
                return _accountName;
            }
            set
            {
                _accountName = value;
                NotifyOfPropertyChange(() => AccountName);
            }
        }

        #endregion

        public void BtnNextClick()
        {
            var chartModel = ExportTreeViewModel.GetModel();

            #region 弹出警告
            // Only Groupuuids is checked; with no group selected the user is warned and the dialog
            // stays open.
            if (chartModel.Groupuuids.Count <= 0)
            {
                var warningModel = new MyMessageDialog(Melrorix.Language.AppErrors.System_Title_Pompt, Melrorix.Language.AppErrors.MyExportAccount_SelPlanGroup_Content, DialogType.WARNING, System.Windows.Forms.MessageBoxButtons.OK);
                warningModel.ShowDialog();
                return;
            }
            #endregion

            var reportTemplate = new Melrorix.Windows.Template.Read();

            var saveFileDialog = new System.Windows.Forms.SaveFileDialog();
            saveFileDialog.FileName = AccountName + "_账户摘要_" + DateTime.Now.ToString("yyyyMMdd");
			// Periods become full-width periods so a period in the account name is not read as the
			// start of a file extension.
			saveFileDialog.FileName = saveFileDialog.FileName.Replace(".", "．");
            saveFileDialog.Filter = "html file|*.html";
            saveFileDialog.Title = "Save a html file";
            saveFileDialog.AddExtension = true;
            
            // Cancelling the save dialog writes nothing and leaves this dialog open.
            if (saveFileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                string saveFileName = saveFileDialog.FileName.ToString();
                // Passing false overwrites any existing file; the writer stays open until the
                // progress form and the success message have closed.
                using (StreamWriter sw = new StreamWriter(saveFileName, false, System.Text.Encoding.UTF8))
                {
                    var frm = new ShowValueProgress("正在生成文件", () => 
                    {
                        reportTemplate.TargetDbkey = aDbkey;
                        reportTemplate.TargetAccount = account;
                        // Runs inside the progress form, writing the account, plan and group
                        // selection from the tree into the open stream.
                        reportTemplate.WriteAccountInfo(chartModel.AccUUID, chartModel.Planuuids, chartModel.Groupuuids, sw);
                    }) { AutoProgressed = false };

                    frm.ShowDialog();

                    var m = new MyMessageDialog(Melrorix.Language.AppErrors.System_Title_Pompt, Melrorix.Language.AppErrors.MyAccountSummary_ExportSuccess_Content, DialogType.SUCCESS, System.Windows.Forms.MessageBoxButtons.OK);
                    m.ShowDialog();
                    // ExportAccountSummaryView:DialogResult == true
                    base.TryClose(true); 
                }
            }
        }

        public void BtnCloseClick()
        {
            base.TryClose(false);
        }

        #region ViewAttached
        protected override void OnViewAttached(object view, object context)
        {
            base.OnViewAttached(view, context);
            //当前账户的树型视图
            this.CurrentUser = BUser.CurrentUser;
            // A current user must exist when the view attaches, since its Name and AccountID are
            // read directly.
            this.AccountName = CurrentUser.Name;
            aDbkey = BAccount.GetDBKey(CurrentUser.AccountID);
            account = BAccount.GetAccountByAccountId(aDbkey, CurrentUser.AccountID);
        }
        #endregion
    }
}
