/*
 * Runs an upload wizard inside a fixed dialog, where each step's form is built by a StepFactory
 * and embedded in panelMain. Next and Previous move _currentStep by exactly one step: Step1
 * account and login, Step2 plan selection, Step3 check, Step4 upload, Step5 error export. The
 * factory carries the account, plans and checked items from one step to the next, and LoadWindow
 * then rebuilds the form for the new step. The check and upload forms report back through events
 * that unlock buttons or record the result. Closing is gated by _iscancel, so every close goes
 * through the cancel logic.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using RENNOTIA.API.Melrorix;
using RENNOTIA.Bll;
using RENNOTIA.BizConstants.validator.constants;
using RENNOTIA.Common;
using RENNOTIA.Log;
using RENNOTIA.Model;
using RENNOTIA.Model.MelrorixEnum;
using Melrorix.Language;
using Melrorix.MyControl;

using log4net;
using Melrorix.Windows.Properties;

namespace Melrorix.Windows {
    /// <summary>
    /// 上传对话框:可以进行账户选择和登陆以及检查和上传
    /// 用法：声明并new出本实例，显示：ShowDialog(),如果返回结果为OK，则上传成功
    /// </summary>
    public partial class MyUploadFrame : MyDialogForm {
        /// <summary>
        /// The step form now shown in panelMain; it is replaced and disposed on every LoadWindow
        /// call.
        /// </summary>
        Form _activedWindow;
        /// <summary>
        /// Holds the data chosen in earlier steps (account, plans, passed items), which it uses to
        /// build the next step's form.
        /// </summary>
        StepFactory _stepFactory;
        UploadStep _currentStep;
        bool isSuccess = false;
        /// <summary>
        /// Set to OK only when the upload finishes; button_Cancel_Click then turns it into the
        /// dialog's DialogResult.
        /// </summary>
        public DialogResult UploadResult { get; private set; }

        /// <summary>
        /// While true, MyUploadFrame_FormClosing cancels any close and runs the cancel logic
        /// instead; handlers set it to false just before they call Close themselves.
        /// </summary>
        bool _iscancel = true;
        public MyUploadFrame() {
            InitializeComponent();
            _stepFactory = new StepFactory();
            LanguageUpdate();
            // Cancel is the default result, so the caller sees OK only after a finished upload.
            this.DialogResult = DialogResult.Cancel;
        }

        private void LanguageUpdate() {
            button_Pre.Text = AppLanguage.MyUploadFrame_Button_Pre;
            button_Next.Text = AppLanguage.MyUploadFrame_Button_Next;
            button_Cancel.Text = AppLanguage.MyUploadFrame_Button_Cancel;
        }

        /// <summary>
        /// Load the Activated window using factory.
        /// </summary>
        private void LoadWindow() {
            // Disposing the old step form also removes it from panelMain, so the panel only ever
            // holds the current step.
            if (_activedWindow != null) {
                _activedWindow.Dispose();
            }

            // The factory picks the form from _currentStep, which the caller must already have
            // moved to the target step.
            _activedWindow = _stepFactory.GetNextStepWindow(_currentStep);//该句有条件和情况

            // The as-casts assume the factory returns MyCheck for Step3 and MyUpload for Step4.
            // Each new instance gets its handlers once, and the old one is disposed, so handlers
            // never stack up.
            if (UploadStep.Step3 == _currentStep) {
                MyCheck char3 = _activedWindow as MyCheck;
                char3.OnCheckFinished += new EventHandler(mycheck_OnCheckFinished);
                char3.OnUserCanceled += new EventHandler(mycheck_OnUserCanceled);
            }
            if (UploadStep.Step4 == _currentStep) {
                MyUpload char4 = _activedWindow as MyUpload;
                char4.OnUploadFinished += new EventHandler(myupload_OnUploadFinished);
            }

            _activedWindow.Dock = DockStyle.Fill;
            // A Form must stop being top-level before it can be added as a child control of the
            // panel.
            _activedWindow.TopLevel = false;
            panelMain.Controls.Add(_activedWindow);
            _activedWindow.Show();
        }

        /// <summary>
        /// Mycheck用户手动取消
        /// </summary>
        void mycheck_OnUserCanceled(object sender, EventArgs e) {
            // The check form asked to stop, so _iscancel is cleared first; otherwise FormClosing
            // would block this Close and send it back to the cancel handler.
            button_Cancel.Text = AppLanguage.MyUploadFrame_Button_Close;
            UploadResult = DialogResult.Cancel;
            _iscancel = false;
            this.Close();
        }

        /// <summary>
        /// 上传完成后触发：刷新账户数据，并允许导出错误。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void myupload_OnUploadFinished(object sender, EventArgs e) {
            // Clearing _iscancel here lets the later Cancel/Close click close the dialog with OK
            // and skip the background-cancel branches.
            button_Cancel.Text = AppLanguage.MyUploadFrame_Button_Close;
            UploadResult = DialogResult.OK;
            _iscancel = false;

            MyMessageDialog dialog = new MyMessageDialog("发布信息", "上传完成！", DialogType.SUCCESS, MessageBoxButtons.OK);
            // Caches are cleared and account nodes reloaded only if the success message is
            // confirmed with OK. The Previous button then becomes an export button for Step5.
            if (dialog.ShowDialog() == DialogResult.OK) {
                BKeyWord.BindingDataKey.Clear();
                BIdea.bindingDataKey.Clear();
                MyApplication.C_Account.NodesAccountLoading();
                this._currentStep = UploadStep.Step5;
                button_Pre.Text = "导出错误";
                button_Pre.Visible = true;
                button_Pre.Enabled = true;
            }
        }

        /// <summary>
        /// mycheck finished事件
        /// </summary>
        void mycheck_OnCheckFinished(object sender, EventArgs e) {            
            // Next stays disabled from Check() until the background check reports completion, so
            // the user cannot publish partial results.
            button_Next.Enabled = true;
            button_Cancel.Text = AppLanguage.MyUploadFrame_Button_Close;
        }

        /// <summary>
        /// 具体本步骤的操作
        /// </summary>
        private void button_Next_Click(object sender, EventArgs e) {
            // The steps are tested in descending order. Each branch moves _currentStep forward, so
            // testing Step1 first would let Step2's branch run in the same click; with this order,
            // one click advances one step.
            if (UploadStep.Step3 == _currentStep) {
                // True only when the checked account exists and its Tag is ONLINE.
                bool passellAd = true;
                MyCheck mycheckForm = _activedWindow as MyCheck;
                if (mycheckForm.PassedAccount == null || mycheckForm.PassedAccount.Tag != OnlineType.ONLINE) {
                    passellAd = false;
                }
                // && binds tighter than ||. The warning appears when every passed collection is
                // null, or every one is empty, and the account did not pass as online. An online
                // account alone is enough to publish.
                if (mycheckForm.PassedGroup == null && mycheckForm.PassedIdea == null && mycheckForm.PassedShadowIdea == null && mycheckForm.PassedExtraIdea == null && mycheckForm.PassedSuperCrownidea == null && mycheckForm.PassedShadowSuperCrownIdea == null && mycheckForm.PassedMobileSuperCrownidea == null && mycheckForm.PassedShadowMobileSuperCrownIdea == null && mycheckForm.PassedSuperCrownkeyword == null && mycheckForm.PassedMobileSuperCrownkeyword == null && mycheckForm.PassedPcCrownCommonKeys == null && mycheckForm.PassedPcShadowCrownCommonKeys == null && mycheckForm.PassedMobileCrownCommonKeys == null && mycheckForm.PassedMobileShadowCrownCommonKeys == null && mycheckForm.PassedPCCrownLists == null && mycheckForm.PassedMobileCrownLists == null && mycheckForm.PassedKey == null && mycheckForm.PassedPlan == null && passellAd == false || (mycheckForm.PassedGroup.Count < 1 && mycheckForm.PassedIdea.Count < 1 && mycheckForm.PassedShadowIdea.Count < 1 && mycheckForm.PassedExtraIdea.Count < 1 && mycheckForm.PassedSuperCrownidea.Count < 1 && mycheckForm.PassedShadowSuperCrownIdea.Count < 1 && mycheckForm.PassedMobileSuperCrownidea.Count < 1 && mycheckForm.PassedShadowMobileSuperCrownIdea.Count < 1 && mycheckForm.PassedSuperCrownkeyword.Count < 1 && mycheckForm.PassedMobileSuperCrownkeyword.Count < 1 && mycheckForm.PassedPcCrownCommonKeys.Count < 1 && mycheckForm.PassedPcShadowCrownCommonKeys.Count < 1 && mycheckForm.PassedMobileCrownCommonKeys.Count < 1 && mycheckForm.PassedMobileShadowCrownCommonKeys.Count < 1 && mycheckForm.PassedPCCrownLists.Count < 1 && mycheckForm.PassedPCShadowCrownLists.Count < 1 && mycheckForm.PassedMobileCrownLists.Count < 1 && mycheckForm.PassedMobileShadowCrownLists.Count < 1 && mycheckForm.PassedKey.Count < 1 && mycheckForm.PassedPlan.Count < 1 && passellAd == false)) {
                    MyMessageDialog dialog = new MyMessageDialog(AppErrors.System_Title_Pompt, AppErrors.MyUploadFrame_NotPassInfo_Content, DialogType.WARNING, MessageBoxButtons.OK);
                    dialog.ShowDialog();
                    return;
                }
                this.Publish(mycheckForm);
            }

            // Going on to the check step needs at least one selected plan; null and an empty list
            // both show the warning.
            if (UploadStep.Step2 == _currentStep) {
                MySelectPlan selectPlanForm = _activedWindow as MySelectPlan;
                if (selectPlanForm.SelectedPlans == null || selectPlanForm.SelectedPlans.Count < 1) {
                    MyMessageDialog dialog = new MyMessageDialog(AppErrors.System_Title_Pompt, AppErrors.MyUploadFrame_SelPlanFirst_Content, DialogType.WARNING);
                    dialog.ShowDialog();
                    return;
                }
                this.Check(selectPlanForm);
            }

            if (UploadStep.Step1 == _currentStep) {
                MySelectAccount selectAccountForm = _activedWindow as MySelectAccount;
                MAccount selectAcc = selectAccountForm.SelectedAccount;
                // The chosen account is assigned before the checks below, and a warning leaves it
                // assigned.
                BAccount.CurrentAccount = selectAcc;

                //检查账户是否为空，如果为空提示，如果不为空则登陆
                if (selectAcc == null) {
                    MyMessageDialog dialog = new MyMessageDialog(AppErrors.System_Title_Pompt, AppErrors.MyUploadFrame_NoEnableAccount_Content, DialogType.WARNING);
                    dialog.ShowDialog();
                    return;
                }
                // An account ID below zero counts as no real selection and gets its own warning.
                if (selectAcc.AccountID < 0) {
                    MyMessageDialog dialog = new MyMessageDialog(AppErrors.System_Title_Pompt, AppErrors.MyUploadFrame_SelAccountFirst_Content, DialogType.WARNING);
                    dialog.ShowDialog();
                    return;
                }
                MUser tempUser = selectAccountForm.SelectedUser;
                // If the selected user is the one already logged in, the stored login from BUser's
                // dictionary replaces it, so the auth header can find an existing session.
                if (BUser.CurrentUser != null) {
                    if (tempUser.Useruuid == BUser.CurrentUser.Useruuid) {
                        tempUser = BUser.LoginUserDicsGet(BUser.CurrentUser);//查看是否存储在字典中，如果存储着则直接登录
                    }
                }
                MyLog.APIMelrorix.Print.Info("上传：开始登陆");
                MyAuthHeader tempValue = new MyAuthHeader(tempUser);
                // The login dialog appears only when the header does not report an active session.
                // Any result other than OK returns before the step changes or a window loads.
                if (tempValue.State != MyAuthHeader.UserState.已登录) {
                    MyUserLogin userLogin = new MyUserLogin(tempUser);//临时登录窗体
                    userLogin.LabelText = "需上传的客户账号：";
                    userLogin.TitleText = "选择上传账户并登陆";
                    if (DialogResult.OK != userLogin.ShowDialog()) { return; }
                }
                MyLog.APIMelrorix.Print.Info("上传：结束登陆");
                // SelectPlan moves to Step2, so the LoadWindow call below builds the
                // plan-selection form.
                this.SelectPlan(selectAcc, tempUser);
            }
            // Runs after any branch that did not return early, building the form for whatever step
            // _currentStep now names.
            LoadWindow();//加载用于动的窗体
        }

        /// <summary>
        /// 选择计划
        /// </summary>
        private void SelectPlan(MAccount selectAcc, MUser tempUser) {
            // The plan step needs a taller dialog, so the fixed size grows from 500x300 to
            // 500x500. Going back to Step1 restores it.
            HeaderText = AppLanguage.MyUploadFrame_Head2;
            button_Next.Enabled = true;
            button_Pre.Enabled = true;
            _stepFactory.Account = selectAcc;
            _currentStep = UploadStep.Step2;
            this.MaximumSize = new System.Drawing.Size(500, 500);
            this.MinimumSize = new System.Drawing.Size(500, 500);
        }

        /// <summary>
        /// 检查
        /// </summary>
        private void Check(MySelectPlan sp) {
            button_Pre.Enabled = false;
            button_Pre.Visible = false;
            // Next is locked until mycheck_OnCheckFinished fires. The later assignment of its text
            // is the one shown.
            button_Next.Enabled = false;
            button_Next.Text = AppLanguage.MyUploadFrame_Upload;
            HeaderText = AppLanguage.MyUploadFrame_Head3;
            button_Pre.Visible = false;
            button_Next.Text = "发布更改";

            // The selected plans go to the factory so the check form built next knows what to
            // check.
            _stepFactory.PassedPlans = sp.SelectedPlans;
            _currentStep = UploadStep.Step3;
        }

        /// <summary>
        /// 上传
        /// </summary>
        private void Publish(MyCheck c) {
            BMonitor.AddMonitoredItem(MonitorFunctionCode.UPLOAD_ACCOUNT_28);

            button_Next.Enabled = false;
            button_Pre.Enabled = false;
            button_Pre.Visible = false;
            HeaderText = AppLanguage.MyUploadFrame_Head4;

            // Every passed collection and the account are copied to the factory. The upload form
            // built by the next LoadWindow reads these instead of the check form, which is
            // disposed then.
            _stepFactory.PassedPlans = c.PassedPlan;
            _stepFactory.PassedGroups = c.PassedGroup;
            _stepFactory.PassedIdeas = c.PassedIdea;
            _stepFactory.PassedShadowIdeas = c.PassedShadowIdea;
            _stepFactory.PassedExtraIdeas = c.PassedExtraIdea;
            _stepFactory.PassedSuperCrownideas = c.PassedSuperCrownidea;
            _stepFactory.PassedShadowSuperCrownIdeas = c.PassedShadowSuperCrownIdea;
            _stepFactory.PassedMobileSuperCrownideas = c.PassedMobileSuperCrownidea;
            _stepFactory.PassedShadowMobileSuperCrownIdeas = c.PassedShadowMobileSuperCrownIdea;
            _stepFactory.PassedSuperCrownkeywords = c.PassedSuperCrownkeyword;
            _stepFactory.PassedMobileSuperCrownkeywords = c.PassedMobileSuperCrownkeyword;
            _stepFactory.PassedPcCrownCommonKeys = c.PassedPcCrownCommonKeys;
            _stepFactory.PassedPcShadowCrownCommonKeys = c.PassedPcShadowCrownCommonKeys;
            _stepFactory.PassedMobileCrownCommonKeys = c.PassedMobileCrownCommonKeys;
            _stepFactory.PassedMobileShadowCrownCommonKeys = c.PassedMobileShadowCrownCommonKeys;
            _stepFactory.PassedPCCrownLists = c.PassedPCCrownLists;
            _stepFactory.PassedPCShadowCrownLists = c.PassedPCShadowCrownLists;
            _stepFactory.PassedMobileCrownLists = c.PassedMobileCrownLists;
            _stepFactory.PassedMobileShadowCrownLists = c.PassedMobileShadowCrownLists;
            _stepFactory.PassedKeywords = c.PassedKey;
            _stepFactory.PassedAccount = c.PassedAccount;
            // With Step4 set, Cancel means stop the background upload rather than close the
            // dialog.
            _currentStep = UploadStep.Step4;
            button_Cancel.Text = AppLanguage.MyUploadFrame_Button_Cancel;
            isSuccess = true;
        }

        /// <summary>
        /// The steps are tested in ascending order. Each branch moves _currentStep back, and later
        /// tests only look at higher steps, so one click goes back exactly one step.
        /// </summary>
        private void button_Pre_Click(object sender, EventArgs e) {
            if (UploadStep.Step2 == _currentStep) {
                _currentStep = UploadStep.Step1;
                HeaderText = AppLanguage.MyUploadFrame_Head1;
                button_Pre.Enabled = false;
                button_Next.Enabled = true;
                this.MinimumSize = new System.Drawing.Size(500, 300);
                this.MaximumSize = new System.Drawing.Size(500, 300);
            }

            if (UploadStep.Step3 == _currentStep) {
                MyCheck mycheckForm = _activedWindow as MyCheck;
                // The account result from the check is kept in the factory before the check form
                // is disposed by the reload below.
                _stepFactory.PassedAccount = mycheckForm.PassedAccount;

                _currentStep = UploadStep.Step2;
                HeaderText = AppLanguage.MyUploadFrame_Head2;
                button_Next.Enabled = true;
                button_Pre.Enabled = true;
            }
            if (UploadStep.Step4 == _currentStep) {
                _currentStep = UploadStep.Step3;
                button_Pre.Enabled = true;
                button_Next.Enabled = true;
                HeaderText = AppLanguage.MyUploadFrame_Head3;
            }
            // Step5 has no form to reload. Previous exports the upload form's errors to a CSV
            // named with a twelve-digit year-to-minute timestamp.
            if (UploadStep.Step5 == _currentStep) {
                SaveFileDialog dialog = new SaveFileDialog();
                dialog.FileName = String.Format("上传错误消息{0}.csv", DateTime.Now.ToString("yyyyMMddHHmm"));
                if (DialogResult.OK == dialog.ShowDialog()) {
                    MyUpload t = _activedWindow as MyUpload;
                    t.ImportErrorFile(dialog.FileName);
                    MyMessageDialog messageDialog = new MyMessageDialog("导出上传错误消息", "导出完成！", DialogType.SUCCESS);
                    messageDialog.ShowDialog();
                }
            }
            // Step5 keeps the finished upload form on screen, because the export above reads its
            // errors.
            if (UploadStep.Step5 != _currentStep)
                LoadWindow();//加载用于动的窗体
        }

        /// <summary>
        /// Without a current user the first step form is never loaded and panelMain stays empty.
        /// </summary>
        private void MyUploadFrame_Load(object sender, EventArgs e) {
            this._currentStep = UploadStep.Step1;
            this.HeaderText = AppLanguage.MyUploadFrame_Head1;
            button_Pre.Enabled = false;
            button_Next.Enabled = true;
            if (BUser.CurrentUser == null) { return; }
            LoadWindow();
        }

        /// <summary>取消或者关闭，检查或上传进行中时取消后台任务。</summary>
        private void button_Cancel_Click(object sender, EventArgs e) {
            //上传成功则返回OK.
            if (DialogResult.OK == UploadResult) {
                // After a finished upload, closing returns OK to the caller of ShowDialog.
                // _iscancel was already cleared by the upload-finished handler.
                this.DialogResult = DialogResult.OK;
                this.Close();
                return;
            }
            // During the upload, Cancel only asks the background worker to stop and shows a wait
            // cursor; the dialog stays open.
            if (UploadStep.Step4 == _currentStep) {
                MyUpload t = _activedWindow as MyUpload;
                t.IsUserCancel = true;
                t.backWorker.CancelAsync();
                this.Cursor = Cursors.WaitCursor;
                return;
            } else if (UploadStep.Step3 == _currentStep) {
                MyCheck t = _activedWindow as MyCheck;
                t.IsUserCancel = true;
                // A running check is asked to stop and the dialog stays open. If the check is
                // idle, control falls through and the dialog closes.
                if (t._backWorker.IsBusy) {
                    t._backWorker.CancelAsync();
                    this.Cursor = Cursors.WaitCursor;
                    return;
                }
            }
            // Clearing _iscancel before Close lets FormClosing allow this close instead of routing
            // back here.
            this.DialogResult = DialogResult.Cancel;
            _iscancel = false;
            this.Close();
        }

        private void MyUploadFrame_FormClosing(object sender, FormClosingEventArgs e) {
            // A close from the title bar or elsewhere is held back while _iscancel is true and
            // handled like the Cancel button. That handler either stops background work or closes
            // again with the gate open.
            e.Cancel = _iscancel;
            if (_iscancel) { button_Cancel_Click(sender, e); }
        }
    }
}
