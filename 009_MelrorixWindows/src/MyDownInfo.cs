/*
 * A dialog where the user picks which plans to download and which material types to include, then
 * hands the choice to the caller through DownLoadEventArgs and a DialogResult of OK. On load it
 * checks the user's login and ticks the radio button matching SelectType. Its CheckedChanged
 * handler, RB_Plans_Select, passes one of three loaders to a MyShowInfo mask dialog; the loaders
 * fill _listitem from the online service or the local database, and the list is then bound to the
 * grid. The search box and the "enabled only" checkbox rebuild the grid from tmpListIem. The OK
 * button leads through DownInfoStart and DownProgressbarStat, which build the event data and close
 * the form.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Linq;

using RENNOTIA.Model;
using RENNOTIA.Bll;
using RENNOTIA.Common;
using System.Drawing;
using Melrorix.Windows.Properties;

using Melrorix.Windows.MyClass;
using DataDownLoadType = RENNOTIA.API.Melrorix.DataDownLoadType;

namespace Melrorix.Windows
{
    public partial class MyDownInfo : Melrorix.MyControl.MyDialogForm
    {
        /// <summary>
        /// True while the search box holds non-blank text and lbSearch shows the delete icon;
        /// lbSearch_Click only clears the search when this is set.
        /// </summary>
        bool isSearchClear = false;

        /// <summary>
        /// 当前账户操作对象
        /// </summary>
        public MUser CurrentUser { get; set; }

        /// <summary>
        /// 无可下载计划
        /// </summary>
        public bool PlanIsNull = false;

        /// <summary>
        /// 是否自动下载
        /// </summary>
        public bool AutoDown { get; set; }

        /// <summary>
        /// Filled only by DownProgressbarStat, just before DialogResult becomes OK, so callers
        /// should read it only after an OK result.
        /// </summary>
        public MyClass.DownLoadInfoEventArgs DownLoadEventArgs;

        /// <summary>
        /// Chooses the header texts in LanguageUpdate and is passed unchanged into
        /// DownLoadEventArgs.
        /// </summary>
        private MelrorixEnum.DataDown _downType;

        public MelrorixEnum.DataDown DownType
        {
            set { _downType = value; }
            get { return _downType; }
        }

        /// <summary>
        /// Read once in MyDownInfo_Load to choose which radio button to tick; RB_Plans_Select then
        /// overwrites it with the mode the user actually picks.
        /// </summary>
        MelrorixEnum.SelectType iSelectType;

        /// <summary>
        /// 选择飞行模式类型
        /// </summary>
        public MelrorixEnum.SelectType SelectType
        {
            get { return iSelectType; }
            set { iSelectType = value; }
        }
        /// <summary>
        /// Replaced with a new list on every radio switch and filled by the selected loader; it
        /// becomes the grid's first data source.
        /// </summary>
        private List<MyItem> _listitem;
        /// <summary>
        /// Initial tick state for every row built; it starts false and is reset to false only in
        /// the "ALL" branch.
        /// </summary>
        private bool _isChecked;

        public MyDownInfo()
        {
            InitializeComponent();
        }

        /// <summary>
        /// DialogResult is preset to Cancel; within this class only DownProgressbarStat sets it to
        /// OK.
        /// </summary>
        public MyDownInfo(MUser aUser)
            : this()
        {
            this.CurrentUser = aUser;
            this.DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// DownType INIT selects the download header and label texts, and any other value selects
        /// the recent-update texts, so DownType must be set before Load runs this.
        /// </summary>
        private void LanguageUpdate()
        {
            if (this.DownType == MelrorixEnum.DataDown.INIT)
            {
                this.HeaderText = Melrorix.Language.AppLanguage.Account_Download;
                this.Lbl_DownPlan.Text = Melrorix.Language.AppLanguage.MyDownInfo_Label_DownPlan;
            }
            else
            {
                this.HeaderText = Melrorix.Language.AppLanguage.Account_RecentyUpdate;
                this.Lbl_DownPlan.Text = Melrorix.Language.AppLanguage.Account_UpdateDesc;
            }

            this.RB_plans_all.Text = Melrorix.Language.AppLanguage.Account_All_Plan;
            this.RB_plans_down.Text = Melrorix.Language.AppLanguage.Account_Downloaded_Plan;
            this.RB_plans_update.Text = Melrorix.Language.AppLanguage.Account_FromNew_Select;

            this.Column_Account.HeaderText = Melrorix.Language.AppLanguage.Account_PromotionPlanName;



            this.Btn_Ok.Text = Melrorix.Language.AppLanguage.System_Button_Ok;
            this.Btn_Cancel.Text = Melrorix.Language.AppLanguage.System_Button_Cancel;

        }
        /// <summary>
        /// 切换计划选择
        /// </summary>
        private void RB_Plans_Select(object sender, EventArgs e)
        {
            RadioButton SelRB = sender as RadioButton;
            // Unticking a radio button also raises CheckedChanged; only the newly ticked one
            // continues, so each switch loads the list once.
            if (!SelRB.Checked)
            {
                return;
            }
            this.DGV_plans.Enabled = true;
            if (null == CurrentUser)
            {
                return;
            }

            MyShowInfo ShowMask = null;
            // A fresh list is needed because the loaders only append to it.
            this._listitem = new List<MyItem>();
            try
            {
                // The radio Tag values "ALL", "DOWN" and "UPDATE" from the designer pick the
                // branch.
                switch (SelRB.Tag.ToString())
                {
                    case "ALL":
                        this._isChecked = false;

                        ShowMask = new MyShowInfo(Select_Plans_All);

                        // In "ALL" mode the check column and the select-all box are locked and the
                        // search panel is hidden, because DownInfoStart then takes every row
                        // regardless of its tick.
                        this.DGV_plans.Columns["Column_Check"].ReadOnly = true;
                        this.checkBox_select.Checked = false;
                        this.checkBox_select.Enabled = false;
                        this.DGV_plans.ForeColor = Color.Gray;
                        SelectType = MelrorixEnum.SelectType.ALL;

                        pNewestPlans.Visible = false;

                        break;
                    case "DOWN":

                        ShowMask = new MyShowInfo(Select_Plans_Down);

                        this.DGV_plans.Columns["Column_Check"].ReadOnly = false;
                        this.checkBox_select.Checked = false;
                        this.checkBox_select.Enabled = true;
                        this.DGV_plans.ForeColor = Color.Black;
                        SelectType = MelrorixEnum.SelectType.DOWN;

                        pNewestPlans.Visible = true;

                        break;
                    case "UPDATE":

                        ShowMask = new MyShowInfo(Select_Plans_UpdateNew);

                        this.DGV_plans.Columns["Column_Check"].ReadOnly = false;
                        this.checkBox_select.Checked = false;
                        this.checkBox_select.Enabled = true;
                        this.DGV_plans.ForeColor = Color.Black;
                        SelectType = MelrorixEnum.SelectType.UPDATE;

                        pNewestPlans.Visible = true;
                        break;
                    default:
                        break;
                }

                // ResetForm runs before the mask dialog is shown, so the height follows the
                // pNewestPlans visibility just set in the switch.
                ResetForm();
                this.StartPosition = FormStartPosition.CenterScreen;
                ShowMask.ShowDialog(this);
            }
            catch (RENNOTIA.API.Melrorix.MyException ex)
            {
                // An API exception from a loader hides the form, shows the message, marks
                // PlanIsNull and closes the dialog.
                this.Hide();
                int errcode = ex.ErrorCode;
                MyControlDelegate.MyMessageDialogShowDialog(this, Melrorix.Language.AppErrors.System_Title_Pompt, ex.Message, DialogType.WARNING, MessageBoxButtons.OK);
                this.PlanIsNull = true;
                this.Close();
            }

            // An empty or missing list, for example after a failed service call, marks PlanIsNull
            // and closes the form, which also stops an automatic download in MyDownInfo_Load.
            if (this._listitem == null || this._listitem.Count == 0)
            {

                this.Hide();
                this.PlanIsNull = true;
                this.Close();

            }
            // The swapped lambda parameters give descending order by the string form of Value, so
            // ids compare character by character: 9 sorts ahead of 10 because "9" is greater than
            // "1".
            this._listitem.Sort((r2, r1) => r1.Value.ToString().CompareTo(r2.Value.ToString()));
            this.DGV_plans.DataSource = this._listitem;
        }

        private void ResetForm()
        {
            // Each extra material checkbox is shown only when BAccount.IsSmallAccountOrFullAccount
            // returns true for the logged-in account and that checkbox's key.
            cbExtraidea.Visible = BAccount.IsSmallAccountOrFullAccount(BUser.CurrentUser.AccountID, "extraidea_industry_sample");
            cbCrownCommonKey.Visible = BAccount.IsSmallAccountOrFullAccount(BUser.CurrentUser.AccountID, "crown_commonkey_sample");
            cbCrownList.Visible = BAccount.IsSmallAccountOrFullAccount(BUser.CurrentUser.AccountID, "crown_list_industry_sample");
            cbSuperCrownidea.Visible = BAccount.IsSmallAccountOrFullAccount(BUser.CurrentUser.AccountID, "super_crown_industry_sample");

            MelrorixAdTypes melrorixAdType = BAccount.CurrentAdType;

            bool isMobiled = melrorixAdType == MelrorixAdTypes.MOBILE;
            if (isMobiled)
            {
                panel_WLType.Hide();
            }

            // The base heights are 476 and 513 for the panel and the form, or 394 and 433 for the
            // mobile ad type, where the material type panel is hidden.
            int noUpdateMainPanelHeigh = isMobiled ? 394: 476;
            int noUpdateFormHeigh = isMobiled ? 433:513;
            // When the plan list panel is hidden its height comes off both sizes; on non-mobile
            // with the designer height of 244, the panel becomes 476 - 244 = 232 and the form 513
            // - 244 = 269.
            mainPanel.Height = pNewestPlans.Visible ? noUpdateMainPanelHeigh : noUpdateMainPanelHeigh - pNewestPlans.Height;
            this.Height = pNewestPlans.Visible ? noUpdateFormHeigh : noUpdateFormHeigh - pNewestPlans.Height;
        }

        private void Select_Plans_All()
        {
            RENNOTIA.API.Melrorix.Servers.ServiceCpcPlan oServiceCpcPlan = new RENNOTIA.API.Melrorix.Servers.ServiceCpcPlan();
            List<RENNOTIA.Model.MPlan> ListCpcPlanType = new List<MPlan>();

            RENNOTIA.Log.MyLog.APIMelrorix.Print.Info("下载方法:开始获取计划列表");

            // The auth header is built from BUser.LoginUserDicsGet(CurrentUser) rather than from
            // CurrentUser directly, unlike Select_Plans_UpdateNew.
            RENNOTIA.API.Melrorix.MyResHeader res = oServiceCpcPlan.GetAllPlan(new RENNOTIA.API.Melrorix.MyAuthHeader(RENNOTIA.Bll.BUser.LoginUserDicsGet(CurrentUser)), out ListCpcPlanType);
            RENNOTIA.Log.MyLog.APIMelrorix.Print.Info("下载方法:完成获取计划列表");
            // On failure the message defaults to the invalid user or password text and is replaced
            // by the text for the first failure code, if any; _listitem stays empty, so
            // RB_Plans_Select then closes the form.
            if (res.IsFail)
            {

                string ex;
                ex = Melrorix.Language.AppErrors.MyAccountAdd_UseOrPwdInvalid_Content;
                if (res.failures != null && res.failures.Count > 0)
                {
                    ex = MyExceptionErrorCode.GetErrorMessage(res.failures[0].code);
                }
                RENNOTIA.Log.MyLog.APIMelrorix.Print.Error("下载全部计划失败：" + ex);

                MyControlDelegate.MyMessageDialogShowDialog(this, Melrorix.Language.AppErrors.System_Title_Pompt, ex, DialogType.WARNING, MessageBoxButtons.OK);

                return;

            }

            if (ListCpcPlanType != null)
            {
                foreach (RENNOTIA.Model.MPlan cpcplantype in ListCpcPlanType)
                {
                    MyItem ChkItem = new MyItem { Text = cpcplantype.CpcPlanName, Value = cpcplantype.CpcPlanId, Checked = _isChecked };

                    this._listitem.Add(ChkItem);
                }
            }
        }

        /// <summary>
        /// Source list for SearchTree; Select_Plans_Down and Select_Plans_UpdateNew replace it, and
        /// Select_Plans_All leaves it as it was.
        /// </summary>
        List<MPlan> tmpListIem = new List<MPlan>();
        private void Select_Plans_Down()
        {

            // Local plans are read from the account database keyed by the account id, with 0 used
            // when there is no current user.
            long aid = this.CurrentUser == null ? 0 : this.CurrentUser.AccountID;
            DBKey dbkey = new DBKey { Type = DBType.Account, Key = aid.ToString() };
            List<RENNOTIA.Model.MPlan> planlist = BPlan.GetListAll(dbkey);

            if (planlist != null)
            {
                foreach (RENNOTIA.Model.MPlan cpcplantype in planlist)
                {
                    // Plans whose Tag equals OnlineType.EXT are left out of the grid, and the same
                    // filter is applied to tmpListIem below.
                    if ((long)RENNOTIA.Model.MelrorixEnum.OnlineType.EXT != (long)cpcplantype.Tag)
                    {
                        MyItem ChkItem = new MyItem { Text = cpcplantype.CpcPlanName, Value = cpcplantype.CpcPlanId, Checked = _isChecked };

                        this._listitem.Add(ChkItem);
                    }
                }
            }

            // tmpListIem keeps the list from BPlan without the EXT-tagged plans.
            // SearchTree rebuilds the rows from it.
            tmpListIem = planlist == null ? null : planlist.Where(r => (long)RENNOTIA.Model.MelrorixEnum.OnlineType.EXT != (long)r.Tag).ToList();
        }

        private void Select_Plans_UpdateNew()
        {
            RENNOTIA.API.Melrorix.Servers.ServiceCpcPlan oServiceCpcPlan = new RENNOTIA.API.Melrorix.Servers.ServiceCpcPlan();
            List<RENNOTIA.Model.MPlan> ListCpcPlanType = new List<MPlan>();

            RENNOTIA.Log.MyLog.APIMelrorix.Print.Info("选择最新更新:开始获取计划列表");

            // Unlike the other online loader, this passes CurrentUser straight to MyAuthHeader and
            // does not return on failure.
            RENNOTIA.API.Melrorix.MyResHeader res = oServiceCpcPlan.GetAllPlan(new RENNOTIA.API.Melrorix.MyAuthHeader(this.CurrentUser), out ListCpcPlanType);
            RENNOTIA.Log.MyLog.APIMelrorix.Print.Info("选择最新更新:完成获取计划列表");
            if (res.IsFail)
            {

                string ex;
                ex = Melrorix.Language.AppErrors.MyAccountAdd_UseOrPwdInvalid_Content;
                if (res.failures != null && res.failures.Count > 0)
                {
                    ex = MyExceptionErrorCode.GetErrorMessage(res.failures[0].code);
                }
                RENNOTIA.Log.MyLog.APIMelrorix.Print.Error("下载更新计划失败：" + ex);

                MyControlDelegate.MyMessageDialogShowDialog(this, Melrorix.Language.AppErrors.System_Title_Pompt, ex, DialogType.WARNING, MessageBoxButtons.OK);

            }
            else if (ListCpcPlanType != null)
            {
                foreach (RENNOTIA.Model.MPlan cpcplantype in ListCpcPlanType)
                {
                    MyItem ChkItem = new MyItem { Text = cpcplantype.CpcPlanName, Value = cpcplantype.CpcPlanId, Checked = _isChecked };

                    this._listitem.Add(ChkItem);
                }

            }

            // The service result is stored for searching even after a failed call.
            tmpListIem = ListCpcPlanType;
        }

        private void button_cancel_Click(object sender, EventArgs e)
        {
            MyTools.FormClose(this);
        }

        private void button_ok_Click(object sender, EventArgs e)
        {
            DownInfoStart(this.CurrentUser);
        }
        private void DownInfoStart(MUser aModelUser)
        {
            if (null == this.CurrentUser)
            {
                return;
            }

            // Repeats the rule that cb_checkedchanged keeps while the user clicks: at least one of
            // the six material types must be ticked.
            if (!this.cbKwd.Checked && !this.cbIdea.Checked && !this.cbExtraidea.Checked && !this.cbSuperCrownidea.Checked && !this.cbCrownCommonKey.Checked && !this.cbCrownList.Checked)
            {
                MyMessageDialog cmd = new MyMessageDialog("提示", "必须选择一种物料类型！", DialogType.WARNING, MessageBoxButtons.OK);
                cmd.ShowDialog();
                return;
            }

            List<long> list_id = new List<long>();
            foreach (DataGridViewRow row in DGV_plans.Rows)
            {
                // The check cell is bound to MyItem.Checked and is cast straight to bool.
                bool checkedvalue = (bool)row.Cells["Column_Check"].Value;
                // In "ALL" mode every row counts whatever its tick; the Contains test keeps each
                // plan id once.
                if (checkedvalue || RB_plans_all.Checked)
                {
                    long cpcplanid = (long)row.Cells["Column_value"].Value;
                    if (!list_id.Contains(cpcplanid))
                    {
                        list_id.Add(cpcplanid);
                    }
                }
            }

            // With nothing selected, Yes returns the user to the dialog and No closes the form;
            // the repeated count test below then stops the method in both cases.
            if (list_id.Count <= 0)
            {
                MyMessageDialog cmd = new MyMessageDialog(Melrorix.Language.AppErrors.System_Title_Pompt, Melrorix.Language.AppErrors.MyDownInfo_SelDownLoadPlan_Content, DialogType.WARNING, MessageBoxButtons.YesNo);

                if (cmd.ShowDialog() == DialogResult.Yes)
                {
                    return;
                }
                MyTools.FormClose(this);
            }

            if (list_id.Count <= 0)
            {
                return;
            }

            // Automatic downloads skip the confirmation and keep isDeleteAccount at its current
            // value, which starts as true.
            if (this.AutoDown)
            {
                DownProgressbarStat(aModelUser, list_id);
            }
            else
            {
                string dialogMessage = "下载操作将覆盖所选计划内的全部物料信息，确定下载吗?";
                // For all plans the confirmation is built with false and isDeleteAccount is forced
                // to true; for a selection it is built with true and the dialog's own
                // isDeleteAccount choice is used.
                if (this.RB_plans_all.Checked)
                {
                    DownloadMessageDialog dialog = new DownloadMessageDialog(dialogMessage, false);
                    if (DialogResult.Yes == dialog.ShowDialog(this.Owner))
                    {
                        this.isDeleteAccount = true;
                        DownProgressbarStat(aModelUser, list_id);
                    }
                }
                else
                {
                    // The message shows the plan count, e.g. three ticked plans give
                    // "已选择了3个推广计划进行下载...".
                    dialogMessage = string.Format("已选择了{0}个推广计划进行下载,下载操作将覆盖所选计划内的全部物料信息，确定下载吗?",list_id.Count);
                    DownloadMessageDialog dialog = new DownloadMessageDialog(dialogMessage, true);
                    if (DialogResult.Yes == dialog.ShowDialog(this.Owner))
                    {
                        this.isDeleteAccount = dialog.isDeleteAccount;
                        DownProgressbarStat(aModelUser, list_id);
                    }
                }
            }
        }

        /// <summary>
        /// 开始下载账户
        /// </summary>
        private void DownProgressbarStat(MUser aModelUser, List<long> list_id)
        {
            // The form is hidden and repainted before the event data is built and the form closes.
            this.Hide();
            Refresh();//清空列表的时候未及时刷新出来

            DataDownLoadType downloadType = new DataDownLoadType();
            downloadType.IsKwdDown = cbKwd.Checked;
            downloadType.IsIdeaDown = cbIdea.Checked;
            downloadType.IsExtraideaDown = cbExtraidea.Checked;
            downloadType.IsSuperCrownDown = cbSuperCrownidea.Checked;
            downloadType.IsCrownCommonKeyDown = cbCrownCommonKey.Checked;
            downloadType.IsCrownListDown = cbCrownList.Checked;


            // Input style data is requested only for the mobile ad type, and only when the account
            // check for "input_stream_report_sample" returns true.
            bool isInputStyleDownOpen = BAccount.IsSmallAccountOrFullAccount("input_stream_report_sample");
            downloadType.IsInputStyleDown = BAccount.CurrentAdType != MelrorixAdTypes.MOBILE ? false : isInputStyleDownOpen;

            // The caller receives the user, the plan ids, DownType, the delete choice and the
            // material flags in one object, then sees DialogResult OK.
            this.DownLoadEventArgs = new MyClass.DownLoadInfoEventArgs(aModelUser, list_id, this._downType, this.isDeleteAccount, downloadType);//事件数据
            this.DialogResult = DialogResult.OK;
            this.Close();


        }

        /// <summary>
        /// Defaults to true, and only DownInfoStart changes it, from the confirmation dialog.
        /// </summary>
        bool isDeleteAccount = true;

        private void pro_FormClosed(object sender, FormClosedEventArgs e)
        {
            MyTools.FormClose(this);
        }

        private void MyDownInfo_Load(object sender, EventArgs e)
        {
            if (null == this.CurrentUser)
            {
                return;
            }
            LanguageUpdate();
            // If the passed user has the same Useruuid as the logged-in user, the logged-in object
            // is used instead of the copy passed in.
            MUser user = this.CurrentUser;
            if (BUser.CurrentUser != null && BUser.CurrentUser.Useruuid == user.Useruuid)//避免操作账户登录对象
            {
                user = BUser.CurrentUser;
            }
            // The login check must succeed before any plan list is fetched; on failure the dialog
            // closes as Cancel.
            user = BUser.LoginUserDicsGet(user);
            if (Common.LoginIfNeedByUser(user))
            {
                this.CurrentUser = user;
            }
            else
            {
                this.DialogResult = DialogResult.Cancel;
                MyTools.FormClose(this);
                return;
            }
            if (null == this.CurrentUser)
            {
                MyTools.FormClose(this);
            }
            // Ticking a radio button here raises CheckedChanged, which runs RB_Plans_Select and
            // loads the plans for that mode.
            switch (SelectType)
            {
                case MelrorixEnum.SelectType.ALL:
                    this.RB_plans_all.Checked = true;
                    break;
                case MelrorixEnum.SelectType.UPDATE:
                    this.RB_plans_update.Checked = true;
                    break;
                case MelrorixEnum.SelectType.DOWN:
                    this.RB_plans_down.Checked = true;
                    break;
                default:
                    break;
            }

            // Runs again after the radio switch, which has already run it once.
            ResetForm();

            // PlanIsNull is set when the load failed or returned no plans; only if it stays false
            // does AutoDown go straight to DownInfoStart without showing the dialog.
            if (this.AutoDown && !this.PlanIsNull)
            {
                DownInfoStart(this.CurrentUser);

            }
            else
            {
                this.Show();
            }
        }

        /// <summary>
        /// Copies the select-all state onto every row's check cell.
        /// </summary>
        private void checkBox_select_CheckedChanged(object sender, EventArgs e)
        {
            foreach (DataGridViewRow r in this.DGV_plans.Rows)
            {
                r.Cells["Column_Check"].Value = checkBox_select.Checked;
            }
        }

        /// <summary>
        /// 列表Header的宽度改变时,同步改变checkall checkbox的位置,使checkall checkbox位于第一列
        /// 目前可以通过确定第一行的宽度,再加上当前checkall 的lefit
        /// </summary>
        private void DGV_plans_RowHeadersWidthChanged(object sender, EventArgs e)
        {

            DataGridView dgHeader = (DataGridView)sender;
            int RowdgHeaderVisableWidth = 0;
            if (DGV_plans.RowHeadersVisible)
            {
                RowdgHeaderVisableWidth = dgHeader.RowHeadersWidth;
            }

            int Allwidth = 0;
            int for_location_start = 0;

            System.Drawing.Point p = dgHeader.Location;
            for_location_start = p.X;
            Allwidth = (dgHeader.Location).Y;

            // The select-all box is placed over the first column: grid X plus the visible
            // row-header width plus 6, and grid Y plus 5; with the grid at (11, 33) and row
            // headers hidden it lands at (17, 38).
            checkBox_select.Location = new System.Drawing.Point(for_location_start + RowdgHeaderVisableWidth + 6, Allwidth + 5);
        }

        /// <summary>
        /// 当选中某一checkbox 后，that's all
        /// 防止误操作
        /// </summary>
        private void DGV_plans_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // Clicks are ignored in "ALL" mode, where the check column is read-only and every row
            // is taken anyway.
            if (this.RB_plans_all.Checked)
            {
                return;
            }

            switch (this.DGV_plans.Columns[e.ColumnIndex].Name)
            {
                case "Column_Check":
                    {
                        // If the clicked check cell reads true, the select-all box is cleared.
                        if (Convert.ToBoolean(this.DGV_plans.Rows[e.RowIndex].Cells[e.ColumnIndex].Value))
                        {
                            // The handler is detached while select-all is cleared; otherwise
                            // checkBox_select_CheckedChanged would run and overwrite every row's
                            // tick with false.
                            this.checkBox_select.CheckedChanged -= checkBox_select_CheckedChanged;
                            this.checkBox_select.Checked = false;
                            this.checkBox_select.CheckedChanged += checkBox_select_CheckedChanged;
                        }
                    }
                    break;
                default:
                    break;
            }
        }

        private void cb_checkedchanged(object sender, EventArgs e)
        {
            // Runs for all six material checkboxes; if a change leaves none ticked, the sender is
            // ticked again and a warning is shown, and the re-tick raises this handler again but
            // then one box is ticked, so it does not repeat.
            if (!this.cbKwd.Checked && !this.cbIdea.Checked && !this.cbExtraidea.Checked && !this.cbSuperCrownidea.Checked && !this.cbCrownCommonKey.Checked && !this.cbCrownList.Checked)
            {
                if (sender as CheckBox == this.cbKwd)
                {
                    this.cbKwd.Checked = true;
                }
                else if (sender as CheckBox == this.cbIdea)
                {
                    this.cbIdea.Checked = true;
                }
                else if (sender as CheckBox == this.cbExtraidea)
                {
                    this.cbExtraidea.Checked = true;
                }
                else if (sender as CheckBox == this.cbSuperCrownidea)
                {
                    this.cbSuperCrownidea.Checked = true;
                }
                else if (sender as CheckBox == this.cbCrownCommonKey)
                {
                    this.cbCrownCommonKey.Checked = true;
                }
                else
                {
                    this.cbCrownList.Checked = true;
                }

                MyMessageDialog cmd = new MyMessageDialog("提示", "请至少选择一种物料下载！", DialogType.WARNING, MessageBoxButtons.OK);
                cmd.ShowDialog();
            }
        }

        private void tbSearch_TextChanged(object sender, EventArgs e)
        {
            // Also wired to the "enabled only" checkbox; non-blank text switches the icon to the
            // delete image and the text to black regular, and blank text to the search icon and
            // grey italic.
            if (!string.IsNullOrEmpty(this.tbSearch.Text.Trim()))
            {
                this.lbSearch.Image = Resources.search_del;
                this.isSearchClear = true;
                this.tbSearch.Font = new Font("宋体", 12F, FontStyle.Regular, GraphicsUnit.Pixel);
                this.tbSearch.ForeColor = Color.Black;
            }
            else
            {
                this.lbSearch.Image = Resources.icon_search;
                this.isSearchClear = false;
                this.tbSearch.Font = new Font("宋体", 12F, FontStyle.Italic, GraphicsUnit.Pixel);
                this.tbSearch.ForeColor = Color.Gray;
            }

            // Every text change refreshes the grid at once, so Enter and the icon click only
            // re-run the same filter.
            this.SearchTree();
        }

        /// <summary>
        /// 搜索
        /// </summary>
        private void SearchTree()
        {
            List<MPlan> searchList;
            // Filters are applied in order: first paused plans are dropped if the checkbox is
            // ticked, then the trimmed text must occur in the plan name.
            if (this.cbOnlyShowNoPausePlan.Checked)
            {
                searchList = this.tmpListIem.Where(r => !r.Pause).ToList();
            }
            else
            {
                searchList = this.tmpListIem; 
            }

            string search = this.tbSearch.Text.Trim();
            if (!string.IsNullOrEmpty(search))
            {
                searchList = searchList.Where(r => r.CpcPlanName.Contains(search)).ToList();
            }

            if (null != searchList)
            {
                // Rows are rebuilt from tmpListIem with _isChecked, so ticks made before the
                // search are not kept; when searchList is null the grid keeps its current rows.
                List<MyItem> addList = new List<MyItem>();

                foreach (MPlan item in searchList)
                {
                    MyItem ChkItem = new MyItem { Text = item.CpcPlanName, Value = item.CpcPlanId, Checked = this._isChecked };
                    addList.Add(ChkItem);
                }

                // Same descending order by the string form of Value as RB_Plans_Select, so the
                // grid order stays the same after a search.
                addList.Sort((r2, r1) => r1.Value.ToString().CompareTo(r2.Value.ToString()));
                this.DGV_plans.DataSource = addList;
            }
        }

        private void lbSearch_Click(object sender, EventArgs e)
        {
            // Acts only while the icon shows the delete image; otherwise a click does nothing.
            if (this.isSearchClear)
            {
                this.lbSearch.Image = Resources.icon_search;
                this.isSearchClear = false;
                // Clearing the text raises tbSearch_TextChanged, which restores the placeholder
                // style and reloads the grid before the SearchTree call that follows.
                this.tbSearch.Text = string.Empty;
                this.SearchTree();
            }
        }

        private void tbSearch_KeyUp(object sender, KeyEventArgs e)
        {
            // Enter re-runs the current filter without changing the text.
            if (e.KeyCode == Keys.Enter)
            {
                this.SearchTree();
            }
        }
    }
}
