/*
 * A dialog that collects a new plan's name, daily budget, schedule, regions, negative keywords,
 * content-join choice and mobile bid rate, and saves it through a PlanPresenter. On load it builds
 * a DBKey from the current account, creates the presenter with this form as its view, subscribes
 * to its plan-added event and disables saving once the account's plan limit is reached. Key-press,
 * text-change and leave handlers keep the name within 36 Encoding.Default bytes and the budget in
 * range, and they report problems in label_Warning. Add repeats the checks, fills modelPlan,
 * queues it in PlansToAdd and calls the presenter. Both save buttons close the form with OK only
 * when Add succeeds.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using RENNOTIA.Bll;
using RENNOTIA.Bll.ModelService;
using RENNOTIA.Common;
using RENNOTIA.Model;
using RENNOTIA.Model.Common;
using RENNOTIA.Model.MelrorixEnum;
using Melrorix.Language;
using Melrorix.MyControl;
using Melrorix.Present;
using Melrorix.Present.ViewInterface;
using Melrorix.Windows.Properties;
using Melrorix.Windows.MyClass;
using Melrorix.Windows.MyControl.NegativeWords;

namespace Melrorix.Windows
{
    public partial class MyPlanAdd : MyDialogForm,IPlanAddView
    {
        /// <summary>
        /// Plan key for the current account, built in MyPlanAdd_Load from the account ID and passed
        /// to the presenter and to the BPlan and UpdateConfig calls; it stays null if loading
        /// returns early.
        /// </summary>
        private DBKey aDbkey;
        #region 成员

        /// <summary>
        /// Set only through AttachPresenter during Load; Add and the plan-added subscription depend
        /// on it.
        /// </summary>
        private PlanPresenter _planPresenter;
        /// <summary>
        /// 新添加的推广计划信息实体类
        /// </summary>
        public MPlan modelPlan;
       
        /// <summary>
        /// The account's existing plans as loaded in Load, used for the first plan-count check and
        /// for duplicate-name checks when leaving the name box; it is not reloaded afterwards.
        /// </summary>
        private List<MPlan> list;

        /// <summary>
        /// 待添加的推广计划实体类列表
        /// </summary>
        public List<MPlan> PlansToAdd { get; set; }

        /// <summary>
        /// 用于判断用户是否点击了“保存并继续添加推广组”按钮  
        /// </summary>
        public bool Continue;
        #endregion

        #region 版本变量
        /// <summary>
        /// 版本变量，不限额度
        /// </summary>
        private string notlimitmoney = AppErrors.MyPlanAdd_notlimitmoney_Ver;

        /// <summary>
        /// Template text of the remaining-bytes label, captured in the constructor; its "36" is
        /// replaced with the bytes left on each name change.
        /// </summary>
        private string nameLabel = "";

        /// <summary>
        /// 正则表达式
        /// </summary>
        private Regex reg = new Regex(@"^[5-9][0-9]$|^\d{3,7}$|^10{7}$");

        #endregion

        #region 构造和初始化

        /// <summary>
        /// 构造函数
        /// </summary>
        public MyPlanAdd()
        {
            InitializeComponent();

            LanguageUpdate();//语言包 更新
            nameLabel = label_name_lenght.Text;
            // Setting this raises checkBox1_CheckedChanged, which puts the unlimited-budget text
            // in the budget box and disables it, so the dialog opens with no budget limit.
            checkBox_NoLimited.Checked = true;
            PlansToAdd = new List<MPlan>();

            // These replace the designer's range so the mobile bid rate runs from 0.1 to 10 in
            // steps of 0.01; Add checks the same range again from the control's text.
            numericUpDown4Portion.Maximum = Convert.ToDecimal(10);
            numericUpDown4Portion.Minimum = Convert.ToDecimal(0.1);
            numericUpDown4Portion.Increment = Convert.ToDecimal(0.01);
        }


        /// <summary>
        /// Lets the caller hide the save-and-continue button; all other setup runs first in the
        /// parameterless constructor.
        /// </summary>
        public MyPlanAdd(bool continueVisible): this()
        {
             myButton_save.Visible = continueVisible;
        }

        /// <summary>
        /// 初始化presenter
        /// </summary>
        /// <param name="planPresenter">推广计划presenter</param>
        public void AttachPresenter(PlanPresenter planPresenter)
        {
            this._planPresenter = planPresenter;
        }
        #endregion

        #region load

        /// <summary>
        /// Starts a blank plan and, only when both a user and a current account exist, wires the
        /// presenter, checks the plan limit and fills the region and schedule labels; otherwise it
        /// returns with no presenter attached.
        /// </summary>
        private void MyPlanAdd_Load(object sender, EventArgs e)
        {
            modelPlan = new MPlan();
            if (BUser.CurrentUser == null)
            {
                return;
            }
            MAccount account = BAccount.CurrentAccount;
            if (account == null)
                return;

            // The key has type Plan and the account ID as its value, and the presenter receives
            // this form as its view.
            aDbkey = new DBKey { Type = DBType.Plan, Key = account.AccountID.ToString() };
            //绑定控件
            AttachPresenter(new PlanPresenter(this, aDbkey));
            //订阅事件
            _planPresenter.OnPlanAdded += _planPresenter_OnPlanAdded;

            list = BPlan.GetPlanByAccountuuid(aDbkey, account.Accountuuid);
            int maxPlanCount =
                        UpdateConfig.GetLimitCount(aDbkey, BAccount.CurrentAccount.StarLevel, LimitType.MaxPlanCount);
            // At or above the limit both save buttons are disabled and the limit is shown, but the
            // dialog stays open so it can still be cancelled.
            if (list.Count >= maxPlanCount)
            {
                label_Warning.Text = string.Format(AppErrors.MyPlanAdd_NotAddPlan_Ver, maxPlanCount);
                myButton_save.Enabled = false;
                mybutton_add.Enabled = false;
            }
            if (BUser.CurrentUser == null)
                return;
            if (account == null)
                return;
            // New plans start with account regions on (IsAccountRegions = 1) and the all-regions
            // value, which button_regions_Click later hands to ShowRegions.
            modelPlan.Regions = new[] { RegionService.ALL_REG };
            modelPlan.IsAccountRegions = 1;
            Lbl_Area_List2.Text = PlanValue.RegionsState(true, modelPlan.Regions);
            // A null schedule is passed as an empty array so the label shows the state for no
            // schedule entries.
            MPlan.MSchedule[] schedule = new MPlan.MSchedule[] { };
            if (modelPlan.Schedule != null)
            {
                schedule = modelPlan.Schedule.ToArray();
            }
            Lbl_Period_List2.Text = PlanValue.ScheduleStates(schedule);
            RefreshChannelUI();
        }

        /// <summary>
        /// 设置内容关联及移动设备出价控件状态
        /// </summary>
        private void RefreshChannelUI()
        {
            // Only CPC accounts see the content-join choice and the mobile bid rate. For other ad
            // types these controls are hidden, content join is set to No and the rate to 1.3, and
            // Add still saves those hidden values.
            var isCpc = BAccount.CurrentAdType == MelrorixAdTypes.CPC;
            label_IsJoinUnion.Visible = isCpc;
            flowLayoutPanel1.Visible = isCpc;
            label3.Visible = isCpc;
            label4.Visible = isCpc;
            numericUpDown4Portion.Visible = isCpc;
            radioButton_No.Checked = !isCpc;
            radioButton_Yes.Checked = isCpc;

            // (1.3).ToString() and decimal.Parse both use the current culture, so the value
            // round-trips whatever the decimal separator.
            numericUpDown4Portion.Value = isCpc ? decimal.Parse("1.00") : decimal.Parse((1.3).ToString());
        }

        /// <summary>
        /// 更新推广计划缓存信息
        /// </summary>
        /// <param name="sender">推广计划添加中心</param>
        /// <param name="e">推广计划添加参数类</param>
        void _planPresenter_OnPlanAdded(object sender, MyPlanAddArgs e)
        {
            // Runs when the presenter reports an added plan. The UUID is appended to the plan
            // view's list only if that list exists, then the plan node is appended under its
            // account and ExpendLeftPlan is called.
            if (MyApplication.C_Plan.Planuuids != null)
            {
                MyApplication.C_Plan.Planuuids.Add(e.Planuuid);
            }

            MyApplication.C_Account.NodesPlanAppend(aDbkey, e.Accountuuid, new List<string> { e.Planuuid });
            MyApplication.C_Account.ExpendLeftPlan();
        }
        #endregion

        #region 语言包
        /// <summary>
        /// 更新语种
        /// </summary>
        private void LanguageUpdate()
        {
            // Replaces designer captions with language-resource texts; label_name_lenght is not
            // among them, so nameLabel keeps the designer text.
            HeaderText = AppLanguage.MyPlan_Add;
            this.Lbl_PlanName.Text = AppLanguage.MyPlan_PlanName;
            this.Lbl_Period_List.Text = AppLanguage.MyPlan_PromotionPeriod;
            this.Lbl_Area_List.Text = AppLanguage.MyPlan_PromotionArea;
            this.Lbl_Negative_Keyword.Text = AppLanguage.MyGroupAdd_Negative_KeyWorld;

            this.label_IsJoinUnion.Text = AppLanguage.P_PlanIsInnerJoin; //"是否内容关联:"
            Lbl_PerDayBudget.Text = AppLanguage.MyPlanAdd_Label_PerDayBudget;
            this.radioButton_Yes.Text = AppLanguage.MyPlanAdd_RadioButton_Yes;
            this.radioButton_No.Text = AppLanguage.MyPlanAdd_RadioButton_No;
            this.myButton_save.Text = AppLanguage.MyPlanAdd_Button_Save;
            this.mybutton_add.Text = AppLanguage.MyPlanAdd_Button_Add;
            this.myButton_cantel.Text = AppLanguage.System_Button_Cancel;

        }

        #endregion

        /// <summary>
        /// 获取并显示推广计划相关信息
        /// </summary>
        private void GetPlanInfo()
        {
            // Pushes modelPlan into the controls through MyControlDelegate.Control_Text, with
            // PlanValue summaries for schedule, regions and negative words; the budget is first
            // rounded by Convert.ToInt64, so 120.5 becomes 120.
            MyControlDelegate.Control_Text(this.textBox_cpcPlanName, this.modelPlan.CpcPlanName);
            MyControlDelegate.Control_Text(textBox_budget, PlanValue.BudgetValue(Convert.ToInt64(this.modelPlan.Budget)));
            MyControlDelegate.Control_Text(button_schedule, PlanValue.ScheduleStates(this.modelPlan.Schedule.ToArray()));
            MyControlDelegate.Control_Text(button_regions, PlanValue.RegionsState(Convert.ToBoolean(this.modelPlan.IsAccountRegions),
                                                                     this.modelPlan.Regions));
            MyControlDelegate.Control_Text(button_negativeWords, PlanValue.NegativeWordsStates(this.modelPlan.NegativeWords,
                                                                              this.modelPlan.ExactNegativeWords));
        }

        /// <summary>
        /// 设置投放时段按钮事件
        /// </summary>
        /// <param name="sender">设置投放时段按钮</param>
        /// <param name="e">按钮参数</param>
        private void button_schedule_Click(object sender, EventArgs e)
        {
            // An existing schedule is handed to the dialog so it opens with that selection;
            // otherwise it opens with none.
            ShowSetTime setTime;
            if (this.modelPlan.Schedule != null)
            {
                setTime = new ShowSetTime(true, this.modelPlan.Schedule);
            }
            else
            {
                setTime = new ShowSetTime(true);
            }
            if (DialogResult.OK == setTime.ShowDialog(this))
            {
                modelPlan.Schedule = setTime.ListPlanScheduleType;
            }
            // The label is refreshed even after Cancel, and a null schedule is shown as the
            // all-time text.
            if (modelPlan.Schedule == null)
            {
                Lbl_Period_List2.Text = AppSetting.SetAllTime;
            }
            else
            {
                Lbl_Period_List2.Text = PlanValue.ScheduleStates(modelPlan.Schedule.ToArray());
            }
        }

        /// <summary>
        /// 设置投放地区按钮事件
        /// </summary>
        /// <param name="sender">设置投放地区按钮</param>
        /// <param name="e">按钮参数</param>
        private void button_regions_Click(object sender, EventArgs e)
        {
            // ShowRegions receives the opposite of IsAccountRegions, so 1 gives false. On OK the
            // flag is stored back as 0 or 1 and the regions and label are replaced; Cancel changes
            // nothing.
            ShowRegions frm = new ShowRegions(!Convert.ToBoolean(modelPlan.IsAccountRegions));
            frm.Values = modelPlan.Regions;

            if (frm.ShowDialog(this) == DialogResult.OK)
            {
                modelPlan.IsAccountRegions = (short)Convert.ToInt16(frm.IsAccountRegions);
                modelPlan.Regions = frm.Values;

                Lbl_Area_List2.Text = PlanValue.RegionsState(Convert.ToBoolean(modelPlan.IsAccountRegions), modelPlan.Regions);
            }
        }

        /// <summary>
        /// 设置否定关键词列表
        /// </summary>
        /// <param name="sender">设置否定关键词列表按钮</param>
        /// <param name="e">按钮参数</param>
        private void button_negativeWords_Click(object sender, EventArgs e)
        {
            // The dialog gets this plan together with its current phrase and exact negative words.
            var frm = new MyPlanNegativeWordsDlg();

            frm.CurrentPlans.Add(modelPlan);

            frm.textBox_negativeWords.Lines = modelPlan.NegativeWords;
            frm.textBox_exactNegativeWords.Lines = modelPlan.ExactNegativeWords;

            if (frm.ShowDialog(this) == DialogResult.OK)
            {
                modelPlan.NegativeWords = frm.NegativeWords;
                modelPlan.ExactNegativeWords = frm.ExactNegativeWords;

                // The label shows the phrase count plus the exact count, and a null array counts
                // as zero; 3 negative words and no exact ones give "3+0".
                int len1 = 0;
                int len2 = 0;

                if (modelPlan.NegativeWords != null)
                {
                    len1 = modelPlan.NegativeWords.Length;
                }
                if (modelPlan.ExactNegativeWords != null)
                {
                    len2 = modelPlan.ExactNegativeWords.Length;
                }

                this.Lbl_Negative_Keyword2.Text = len1.ToString() + "+" + len2.ToString();
            }
        }

        /// <summary>
        /// 保存推广计划设置
        /// </summary>
        /// <param name="sender">保存按钮</param>
        /// <param name="e">按钮参数</param>
        private void button_add_Click(object sender, EventArgs e)
        {
            // The dialog closes with OK only when Add succeeded; on failure it stays open with the
            // reason in label_Warning.
            if (Add())
            {
                DialogResult = DialogResult.OK;
                MyTools.FormClose(this);
            }
        }

        /// <summary>
        /// 添加推广计划方法
        /// </summary>
        private bool Add()
        {
            // Checks run in a fixed order: user, name, budget, mobile rate, then server plan
            // count. The first failure writes label_Warning and returns false before modelPlan is
            // changed.
            bool returnVal = false;
            if (BUser.CurrentUser == null)
            {

                this.label_Warning.Text = "请先获取账户信息";
                return false;
            }

            if (string.IsNullOrEmpty(this.textBox_cpcPlanName.Text.Trim()))
            {
                this.label_Warning.Text = AppErrors.MyPlanAdd_WritePlanName_Ver;  //v2.6.0.0 请先填写推广计划名称
                return false;
            }
            if (!this.checkBox_NoLimited.Checked)
            {
                double budgetVal;
                // The parsed number is matched, not the raw text. The regex accepts 50 to 99, any
                // three- to seven-digit integer, or 10000000, so "050" parses to 50 and passes,
                // while "30" and "120.5" fail.
                if (string.IsNullOrEmpty(this.textBox_budget.Text.Trim()) || !double.TryParse(this.textBox_budget.Text.Trim(), out budgetVal) || !reg.IsMatch(budgetVal.ToString()))
                {
                    this.label_Warning.Text = AppErrors.MyPlanAdd_MoneyRange_Ver;  //v2.6.0.0 预计日消费请输入50~10000000之间的整数
                    return false;
                }
            }

            double val;
            // Both bounds include a small margin, so 0.1 and 10 pass and 10.01 fails.
            if (!double.TryParse(numericUpDown4Portion.Text, out val) || val > 10 || val < 0.099)
            {
                this.label_Warning.Text = AppErrors.MyPlanAdd_MobilePriceRateRange_Ver;
                return false;
            }
            // The limit is checked again against plan IDs fetched from the server, so plans added
            // after Load also count; a null result skips the check.
            List<long> planids = BPlan.GetPlanIDsServer(aDbkey);
            int maxPlanCount = UpdateConfig.GetLimitCount(aDbkey, BAccount.CurrentAccount.StarLevel, LimitType.MaxPlanCount);
            if (planids != null && planids.Count >= maxPlanCount)
            {
                label_Warning.Text = string.Format(AppErrors.MyPlanAdd_NotAddPlan_Ver, maxPlanCount);
                return false;
            }

            // The plan is filled only after every check passes. CpcPlanId 0, Tag OnlineType.New
            // and a fresh Planuuid mark it as new, and an unlimited budget is stored as 0.
            this.modelPlan.AccountID = BUser.CurrentUser.AccountID;

            this.modelPlan.Accountuuid = BAccount.CurrentAccount.Accountuuid;
            this.modelPlan.CpcPlanId = 0;
            this.modelPlan.CpcPlanName = MyTools.ReplaceSpace(this.textBox_cpcPlanName.Text.Trim());
            if (this.checkBox_NoLimited.Checked)
            {
                this.modelPlan.Budget = 0;
            }
            else
            {
                this.modelPlan.Budget = Convert.ToDouble(this.textBox_budget.Text.Trim());
            }
            // JoinUnion follows the Yes button even when it is hidden, and the rate comes from
            // Value rather than from the text checked above.
            this.modelPlan.JoinUnion = this.radioButton_Yes.Checked;
            this.modelPlan.UntionPrice = 0;
            this.modelPlan.Tag = OnlineType.New;
            this.modelPlan.Status = StatusAll.Normal;
            this.modelPlan.CreateTime = DateTime.Now;
            this.modelPlan.UpdateTime = DateTime.Now;
            this.modelPlan.Planuuid = BPlan.NewUUID(aDbkey);
            this.modelPlan.MobilePriceRate = (double)numericUpDown4Portion.Value;

            // A plan whose Planuuid is already queued is not added to PlansToAdd twice.
            if (!this.PlansToAdd.Exists(p => p.Planuuid == this.modelPlan.Planuuid))	// v2.9.8.00
            {
                this.PlansToAdd.Add(modelPlan);
            }

            // The presenter, built in Load with this form as its view, performs the save, and its
            // result is returned.
            returnVal = this._planPresenter.AddPlans();

            // 实现将新建的计划加到全部计划列表前面，而不是最后
            if (returnVal && BPlan.planIndexList != null)
            {
                // planIndexList is locked while the new UUID is inserted at index 0, so the new
                // plan is listed first.
                lock (BPlan.planIndexList)
                {
                    BPlan.planIndexList.Insert(0, this.modelPlan.Planuuid);	// 加入第一个位置
                }

                // SetDisplayDataCount runs on the grid's thread through BeginInvoke, which needs a
                // created handle; without one the count is not refreshed here.
                if (MyApplication.C_Plan.myDGV_plans.IsHandleCreated)
                {
                    MyApplication.C_Plan.myDGV_plans.BeginInvoke(new MyDelegate(() => MyApplication.C_Plan.SetDisplayDataCount()));
                }
            }

            return returnVal;
        }

        /// <summary>
        /// 保存并继续添加推广计划设置
        /// </summary>
        /// <param name="sender">保存并继续添加推广组按钮</param>
        /// <param name="e">按钮参数</param>
        private void myButton_save_Click(object sender, EventArgs e)
        {
            if (Add())
            {
                // Tells the caller to go on adding groups, and it is set only after a successful
                // Add.
                Continue = true;
                DialogResult = DialogResult.OK;

                MyTools.FormClose(this);
            }
        }

        /// <summary>
        /// 取消事件，窗口关闭
        /// </summary>
        /// <param name="sender">取消按钮</param>
        /// <param name="e">按钮参数</param>
        private void myButton_cantel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            MyTools.FormClose(this);
        }

        /// <summary>
        /// 限制推广计划名称的字节长度是36点击事件
        /// </summary>
        /// <param name="sender">推广计划名称textbox</param>
        /// <param name="e">textbox参数</param>
        private void textBox_cpcPlanName_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Counts the Encoding.Default bytes of the current text plus the typed character and
            // rejects keys past 36 bytes, except backspace (8) and delete (127). On a double-byte
            // code page, 17 Chinese characters (34 bytes) allow one more, but 18 block further
            // input.
            int strlength = Encoding.Default.GetBytes(this.textBox_cpcPlanName.Text).Length;
            strlength += Encoding.Default.GetBytes(e.KeyChar.ToString()).Length;
            if (strlength > 36 && e.KeyChar != (char)8 && e.KeyChar != (char)127)
            {
                e.Handled = true;  //取消事件
            }
        }

        /// <summary>
        /// 限制推广计划名称的字节长度文本改变事件
        /// </summary>
        /// <param name="sender">推广计划名称textbox</param>
        /// <param name="e">textbox参数</param>
        private void textBox_cpcPlanName_TextChanged(object sender, EventArgs e)
        {
            // Covers text that arrives without a key press, such as a paste. At 36 bytes or fewer
            // the label shows the bytes left (10 bytes gives 26); longer text is cut to 36 bytes,
            // which raises this handler again.
            byte[] bytes = Encoding.Default.GetBytes(this.textBox_cpcPlanName.Text);
            int i = bytes.Length;
            if (i <= 36)
            {
                this.label_name_lenght.Text = nameLabel.Replace("36", (36 - i).ToString());
                return;
            }
            this.textBox_cpcPlanName.Text = MyControl.MyExtraidea.CutToByteLength(this.textBox_cpcPlanName.Text, 36);
            return;
        }

        /// <summary>
        /// 投放预算离开事件
        /// </summary>
        /// <param name="sender">投放预算textbox</param>
        /// <param name="e">事件参数</param>
        private void textBox_budget_Leave(object sender, EventArgs e)
        {
            // An empty budget, or one that parses to 0, switches to unlimited through the check
            // box, which fills and disables the box.
            double budgetVal;
            if (this.textBox_budget.Text.Trim().Equals(string.Empty) || (double.TryParse(this.textBox_budget.Text.Trim(), out budgetVal) && budgetVal.Equals(0)))
            {
                this.checkBox_NoLimited.Checked = true;
                return;
            }
            // Here the raw text is matched, so "60.5" is rejected and focus returns to the box; a
            // valid value clears any warning.
            if (this.textBox_budget.Enabled && !this.reg.IsMatch(this.textBox_budget.Text))
            {
                this.label_Warning.Text = AppErrors.MyPlanAdd_MoneyRange_Ver;
                this.textBox_budget.Focus();
                return;
            }
            this.label_Warning.Text = "";
        }

        /// <summary>
        /// 选中不限额度事件，textbox填入文本信息，不可用，字体设置为灰色斜体
        /// </summary>
        /// <param name="sender">选中不限额度按钮</param>
        /// <param name="e">按钮参数</param>
        private void checkBox1_CheckedChanged(object sender, EventArgs e)
        {
            // Only the budget-range warning is cleared when switching to unlimited, so other
            // warnings stay visible.
            if (this.checkBox_NoLimited.Checked)
            {
                this.textBox_budget.Text = this.notlimitmoney;
                this.textBox_budget.Enabled = false;
                this.textBox_budget.Font = new Font(this.textBox_budget.Font.FontFamily.Name, this.textBox_budget.Font.Size, FontStyle.Italic);
                this.textBox_budget.ForeColor = Color.Gray;
                if (this.label_Warning.Text == AppErrors.MyPlanAdd_MoneyRange_Ver)
                {
                    this.label_Warning.Text = "";
                }
            }
            else
            {
                // Unchecking empties the box, so Add rejects the plan until a budget is typed.
                this.textBox_budget.Text = "";
                this.textBox_budget.Enabled = true;
                this.textBox_budget.Font = new Font(this.textBox_budget.Font.FontFamily.Name, this.textBox_budget.Font.Size, FontStyle.Regular);
                this.textBox_budget.ForeColor = Color.Black;
            }
        }

        /// <summary>
        /// 检验推广计划名称在已存的推广计划中是否已经存在
        /// </summary>
        /// <param name="sender">推广计划名称textbox</param>
        /// <param name="e">事件参数</param>
        private void textBox_cpcPlanName_Leave(object sender, EventArgs e)
        {
            // list is null when Load returned early, and then no name checks run.
            if (this.list == null)
            {
                return;
            }
            bool nameIsFree = true;
            if (string.IsNullOrEmpty(this.textBox_cpcPlanName.Text))
            {
                this.label_Warning.Text = AppErrors.MyPlanAdd_WritePlanName_Ver;
                this.textBox_cpcPlanName.Focus();
                return;
            }
            // The name is compared after the same Trim and ReplaceSpace that Add applies, against
            // the plans loaded in Load.
            if (this.list.Exists(p => p.CpcPlanName == MyTools.ReplaceSpace(this.textBox_cpcPlanName.Text.Trim())))
            {
                this.label_Warning.Text = string.Format(AppErrors.MyPlanAdd_PleaseChangePlanName_Ver, this.textBox_cpcPlanName.Text.Trim());
                this.textBox_cpcPlanName.Focus();
                nameIsFree = false;
            }
            // This clears whatever warning is shown, including the plan-limit message set in Load.
            if (nameIsFree)
            {
                this.label_Warning.Text = "";
            }
        }

        /// <summary>
        /// 检测投放预算输入的只能是数字键
        /// </summary>
        /// <param name="sender">投放预算textbox</param>
        /// <param name="e">按键参数</param>
        private void textBox_budget_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Allows digits, the decimal point and backspace; other keys and a second point are
            // dropped. Pasted text is not filtered here and is checked on leave and in Add.
            if ((e.KeyChar < '0' || e.KeyChar > '9'))
            {
                if (e.KeyChar != '.' && e.KeyChar != (char)8)
                {
                    e.Handled = true;  //取消此次事件
                    return;
                }
            }
            if (e.KeyChar == '.' && textBox_budget.Text.Contains("."))
            {
                e.Handled = true;  //取消此次事件
            }
        }


        /// <summary>
        /// Handles MouseUp on both the form and the rate box, as wired in the designer.
        /// </summary>
        private void Mouse_Up(object sender, MouseEventArgs e)
        {
            var numValue = Convert.ToDouble(numericUpDown4Portion.Value);

            if (numValue > 10 && numValue < 0.099)
            {
                numericUpDown4Portion.Value = 1;
            }
        }



    }
}
