/*
 * A settings panel that loads the saved config into its radio buttons and checkboxes on Load,
 * writes the shown page's choices back on OK, and raises public events for help links and for
 * closing. Three TabControlButtons in the top bar stand in for tabControl1's own headers, which
 * the designer shrinks to one pixel high. tabControl_Click selects a page, and
 * tabControl1_SelectedIndexChanged restores the button states whenever the page changes. The help
 * grid is filled from the helpItems keys, and a click maps the row's text back through that
 * dictionary to the matching event. Cancel, Close and OK only raise OnClosed, so the host must
 * handle it to dismiss the panel.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Microsoft.Win32;
using RENNOTIA.API.Melrorix;
using RENNOTIA.Common;
using Melrorix.MyControl.MyControl;
using Melrorix.Windows.MyClass;
using Melrorix.Language;
namespace Melrorix.Windows
{
    public partial class MySetting : UserControl
    {                             
        #region 给MySetting类添加的注册事件和实现方法

        /// <summary>
        /// 点击帮助栏的最新动态
        /// </summary>
        public event EventHandler OnHelpNewsClicked;

        /// <summary>
        /// Each raiser checks for subscribers first because invoking an event with no handlers
        /// would throw a NullReferenceException. myDGV_Help_CellClick calls this one for the 最新动态
        /// row.
        /// </summary>
        private void ClickHelpNews(object sender, EventArgs e)
        {
            if (OnHelpNewsClicked != null)
            {
                OnHelpNewsClicked(sender, e);
            }
        }

        /// <summary>
        /// 点击帮助栏的建议与反馈
        /// </summary>
        public event EventHandler OnHelpSuggestionsClicked;

        /// <summary>
        /// Called from myDGV_Help_CellClick when the clicked row's trimmed text is 建议与反馈.
        /// </summary>
        private void ClickHelpSuggetions(object sender, EventArgs e)
        {
            if (OnHelpSuggestionsClicked != null)
            {
                OnHelpSuggestionsClicked(sender, e);
            }
        }

       
        /// <summary>
        /// 点击帮助栏的检查更新菜单
        /// </summary>
        public event EventHandler OnHelpUpdateClicked;

        /// <summary>
        /// Called from myDGV_Help_CellClick for the 检查更新 row.
        /// </summary>
        private void ClickHelpUpdate(object sender, EventArgs e)
        {
            if (OnHelpUpdateClicked != null)
            {
                OnHelpUpdateClicked(sender, e);
            }
        }

       
        /// <summary>
        /// 点击帮助栏的关于推广管家
        /// </summary>
        public event EventHandler OnHelpAboutClicked;

        /// <summary>
        /// Called from myDGV_Help_CellClick for the 关于示例推广管家 row.
        /// </summary>
        private void ClickHelpAbout(object sender, EventArgs e)
        {
            if (OnHelpAboutClicked != null)
            {
                OnHelpAboutClicked(sender, e);
            }
        }

        /// <summary>
        /// 点击MySettingPopup界面右上角关闭按钮的事件
        /// </summary>
        public event EventHandler OnClosed;

        /// <summary>
        /// Shared exit path for the Cancel and Close buttons and for the end of button_Ok_Click.
        /// The control does not hide or dispose itself here.
        /// </summary>
        private void CloseMySettingPopup(object sender, EventArgs e)
        {
            if (this.OnClosed != null)
            {
                this.OnClosed(sender, e);
            }
        }

        /// <summary>
        /// 点击帮助栏的使用许可协议
        /// </summary>
        public event EventHandler OnHelpAgreementClicked;

        /// <summary>
        /// Called from myDGV_Help_CellClick for the 使用许可协议 row.
        /// </summary>
        private void ClickHelpAgreement(object sender, EventArgs e)
        {
            if (OnHelpAgreementClicked != null)
            {
                OnHelpAgreementClicked(sender, e);
            }
        }

        #endregion



        public MySetting()
        {
            // InitializeComponent has to run before LanguageUpdate, because LanguageUpdate writes
            // to the controls that InitializeComponent creates.
            InitializeComponent();

            LanguageUpdate();

            // Replaces the field-initialised dictionary. The keys are literal strings, not
            // AppLanguage texts. MySetting_Load turns each key into a grid row, and
            // myDGV_Help_CellClick looks the trimmed cell text up here, so a key and its row text
            // must match exactly. Add throws on a duplicate key.
            helpItems = new Dictionary<string, SettingHelpItems>();
            helpItems.Add("最新动态", SettingHelpItems.News);
            helpItems.Add("建议与反馈", SettingHelpItems.Suggestions);
            helpItems.Add("检查更新", SettingHelpItems.Updates);
            helpItems.Add("使用许可协议", SettingHelpItems.Agreement);
            helpItems.Add("关于示例推广管家", SettingHelpItems.About);
        }

        /// <summary>
        /// 界面语言包更新
        /// </summary>
        private void LanguageUpdate()
        {
            //Tab
            this.tabControl_Basic.Text = AppLanguage.MySetting_TabControl_Basic;
            // Overwrites the designer captions with AppLanguage strings. The directory labels, the
            // separator labels and the help grid rows are not set here, so they keep their fixed
            // text.
            this.tabControl_Help.Text = AppLanguage.MySetting_TabControl_Help;
            this.tabControl_Report.Text = AppLanguage.MySetting_TabControl_Report;

            //基本设置
            this.label_SystemSetting.Text = AppLanguage.MySetting_Label_SystemSetting;
            this.label_CloseMainPanel.Text = AppLanguage.MySetting_Label_CloseMainPanel;
            this.radio_Min.Text = AppLanguage.MySetting_Radiobutton_Min;
            this.radio_Close.Text = AppLanguage.MySetting_Radiobutton_Close;
            this.radio_Show.Text = AppLanguage.MySetting_Radiobutton_Show;
            this.checkBox_AutoRun.Text = AppLanguage.MySetting_Checkbox_AutoRun;
            this.checkBox_AutoUpdate.Text = AppLanguage.MySetting_Checkbox_AutoUpdate;
            this.btBasicOk.Text = AppLanguage.System_Button_Ok;
            this.btBasicCancel.Text = AppLanguage.System_Button_Cancel;

            //本地报告
            radio_Week.Text = AppLanguage.MySetting_Radiobutton_Week;
            radio_Month.Text = AppLanguage.MySetting_Radiobutton_Month;
            radio_LaterMonthToday.Text = AppLanguage.MySetting_Radiobutton_LaterMonthToday;
            radio_MonthToday.Text = AppLanguage.MySetting_Radiobutton_MonthToday;
            radio_UserDefined.Text = AppLanguage.MySetting_Radiobutton_UserDefined;
            label_Range.Text = AppLanguage.MySetting_Label_Range;
            label_SaveTimeRange.Text = AppLanguage.MySetting_Label_SaveTimeRange;

            label_Explain.Text = AppLanguage.MySetting_Label_Explain;
            label_Des1.Text = AppLanguage.MySetting_Label_Des1;
            label_Des2.Text = AppLanguage.MySetting_Label_Des2;
        }

        //读取设置信息。
        private void MySetting_Load(object sender, EventArgs e)
        {
            // Load reads through Setting.ReadConfig, while button_Ok_Click later starts from
            // Setting.ConfigInfo.
            Config config = Setting.ReadConfig();
            if (!string.IsNullOrEmpty(config.SystemSetting.ReportType))
            {
                // ReportType holds the Name of the chosen radio button, so renaming a radio button
                // in the designer stops saved values from matching. An unmatched or empty value
                // leaves the designer default, radio_Week.
                if (radio_Week.Name == config.SystemSetting.ReportType)
                {
                    this.radio_Week.Checked = true;
                }
                else if (radio_Month.Name == config.SystemSetting.ReportType)
                {
                    this.radio_Month.Checked = true;
                }
                else if (radio_MonthToday.Name == config.SystemSetting.ReportType)
                {
                    this.radio_MonthToday.Checked = true;
                }
                else if (radio_LaterMonthToday.Name == config.SystemSetting.ReportType)
                {
                    this.radio_LaterMonthToday.Checked = true;
                }
                else if (radio_UserDefined.Name == config.SystemSetting.ReportType)
                {
                    this.radio_UserDefined.Checked = true;
                    // Enables the day box for the custom choice. radio_UserDefined_CheckedChanged
                    // would also do this when Checked changes.
                    reportDays.Enabled = true;
                }
                //如果radio_UserDefined选中，则天数要设置成显示界面。
                this.reportDays.Value = config.SystemSetting.ReportDays;

            }
            //显示主界面的情况
            if (!string.IsNullOrEmpty(config.SystemSetting.CloseType))
            {
                // Same name-matching scheme as ReportType. An unmatched value keeps the designer
                // default, radio_Min.
                if (radio_Min.Name == config.SystemSetting.CloseType)
                {
                    radio_Min.Checked = true;
                }
                else if (radio_Close.Name == config.SystemSetting.CloseType)
                {
                    radio_Close.Checked = true;
                }
                else if (radio_Show.Name == config.SystemSetting.CloseType)
                {
                    radio_Show.Checked = true;
                }
            }

            // These replace the designer defaults, where AutoUpdate starts checked.
            this.checkBox_AutoRun.Checked = config.SystemSetting.AutoRun;
            this.checkBox_AutoUpdate.Checked = config.SystemSetting.AutoUpdate;

            // The column name matches the items grid column's DataPropertyName, which is how the
            // text binds. The hidden id column gets no data.
            DataTable dt = new DataTable("SettingHelp");
            dt.Columns.Add("items", typeof(string));

            foreach (var item in helpItems)
            {
                DataRow dr = dt.NewRow();
                // The leading space only pads the text in the cell. myDGV_Help_CellClick trims it
                // off before the dictionary lookup.
                dr["items"] = " " + item.Key;
                dt.Rows.Add(dr);
            }
            this.myDGV_Help.DataSource = dt;
        }

        //点击取消关闭本界面
        private void btn_Cancel_Click(object sender, EventArgs e)
        {
            // Cancel writes nothing, because the controls only reach the config in
            // button_Ok_Click.
            CloseMySettingPopup(sender, e);         
        }
        //切换不同tab时的界面显示
        private void tabControl_Click(object sender, EventArgs e)
        {
            // Clears every top-bar button, then marks the clicked one. When the clicked button's
            // page is already shown, SelectedIndexChanged does not fire, so setting State here is
            // what puts the highlight back.
            restroeTab();
            TabControlButton control = sender as TabControlButton;
            control.State = TabControlButtonState.Selected;

            // Matches the sender by control Name. Selecting the page then raises
            // tabControl1_SelectedIndexChanged, which re-applies the same state.
            if (control.Name == "tabControl_Basic")
            {
                this.tabControl1.SelectedTab = tabPageBasicSetting;
            }
            else if (control.Name == "tabControl_Help")
            {
                this.tabControl1.SelectedTab = tabPageHelp;
            }
            else if (control.Name == "tabControl_Report")
            {
                this.tabControl1.SelectedTab = tabPageReportSetting;
            }
        }
        //当下一个tab显示时，将之前选中的类恢复成普通状态
        private void restroeTab()
        {
            // Resets any of the three buttons left in the Selected state. Both tab handlers call
            // this before they mark a new one.
            if (this.tabControl_Report.State == TabControlButtonState.Selected)
            {
                this.tabControl_Report.State = TabControlButtonState.Normal;
            }
            if (this.tabControl_Basic.State == TabControlButtonState.Selected)
            {
                this.tabControl_Basic.State = TabControlButtonState.Normal;
            }
            if (this.tabControl_Help.State == TabControlButtonState.Selected)
            {
                this.tabControl_Help.State = TabControlButtonState.Normal;
            }
        }
        //点击确定，更新设置
        private void button_Ok_Click(object sender, EventArgs e)
        {
            // Only the fields of the currently shown page are copied. On the help page neither
            // branch runs, yet the AutoRun step and the write below still happen.
            Config config = Setting.ConfigInfo;
            if (this.tabControl1.SelectedTab.Name == this.tabPageBasicSetting.Name)
            {
                //在设置里面修改配置文件
                config.SystemSetting.ReportDays = Convert.ToInt32(this.reportDays.Value);
                if (radio_Min.Checked)
                {
                    config.SystemSetting.CloseType = radio_Min.Name;
                }
                else if (radio_Close.Checked)
                {
                    config.SystemSetting.CloseType = radio_Close.Name;
                }
                else if (radio_Show.Checked)
                {
                    config.SystemSetting.CloseType = radio_Show.Name;
                }

                config.SystemSetting.AutoRun = this.checkBox_AutoRun.Checked;

                config.SystemSetting.AutoUpdate = this.checkBox_AutoUpdate.Checked;

            }
            if (this.tabControl1.SelectedTab.Name == tabPageReportSetting.Name)
            {
                // At most one radio in the group can be checked. The chain stores the Name of the
                // checked one, which MySetting_Load later matches back.
                if (radio_Week.Checked)
                {
                    config.SystemSetting.ReportType = radio_Week.Name;
                }
                else if (radio_Month.Checked)
                {
                    config.SystemSetting.ReportType = radio_Month.Name;
                }
                else if (radio_LaterMonthToday.Checked)
                {
                    config.SystemSetting.ReportType = radio_LaterMonthToday.Name;
                }
                else if (radio_MonthToday.Checked)
                {
                    config.SystemSetting.ReportType = radio_MonthToday.Name;
                }
                else if (radio_UserDefined.Checked)
                {                    
                    config.SystemSetting.ReportType= radio_UserDefined.Name;
                    // Only the custom choice stores the day count from this page.
                    config.SystemSetting.ReportDays = (int)this.reportDays.Value;
                }
            }
            //只点击确定才保存的设置

        
            if (WriteToReg(config.SystemSetting.AutoRun))
            {
                // The saved AutoRun follows what WriteToReg returns, not the checkbox directly.
                // For example, with the checkbox ticked, a false return from WriteToReg stores
                // AutoRun as false. On the report or help page, the value passed in is whatever
                // config already held.
                config.SystemSetting.AutoRun = true;
            }
            else
            {
                config.SystemSetting.AutoRun = false;
            }
            // The config is saved before OnClosed is raised, so a handler that reacts to closing
            // sees the new values.
            Setting.WriteConfig(config);//写配置文件

            CloseMySettingPopup(sender, e);
        }
       //是否可以定义时间的天数
        private void radio_UserDefined_CheckedChanged(object sender, EventArgs e)
        {
            // CheckedChanged fires on both check and uncheck, so the day box is enabled only while
            // the custom radio is selected.
            reportDays.Enabled = radio_UserDefined.Checked;
        }
        //写到注册表里
        private bool WriteToReg(bool b)
        {
            // Passes the flag straight to CreateAutoRun and returns that call's result, which
            // button_Ok_Click stores as AutoRun.
            return MyClass.LinkManager.Link.CreateAutoRun(b);
        }
        //Tabcontrol的界面，切换不同界面
        private void tabControl1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Keeps the top bar in step with tabControl1 however the page changes, including
            // changes made by tabControl_Click.
            restroeTab();
            if (this.tabControl1.SelectedTab == this.tabPageReportSetting)
            {
                this.tabControl_Report.State = TabControlButtonState.Selected;
            }
            else if (this.tabControl1.SelectedTab == this.tabPageBasicSetting)
            {
                this.tabControl_Basic.State = TabControlButtonState.Selected;
            }
            else if (this.tabControl1.SelectedTab == this.tabPageHelp)
            {
                this.tabControl_Help.State = TabControlButtonState.Selected;
            }
        }

        private void myDGV_Help_CellMouseEnter(object sender, DataGridViewCellEventArgs e)
        {
            // A RowIndex of -1 is the header row, which is hidden here, so it is skipped.
            if (e.RowIndex >= 0)
            {
                // Saves the row's current back colour before painting the hover colour, so
                // myDGV_Help_CellMouseLeave can restore it. There is only one saved colour, so
                // each Enter relies on the previous row's Leave having already run.
                this.colorTmp = myDGV_Help.Rows[e.RowIndex].DefaultCellStyle.BackColor;
                myDGV_Help.Rows[e.RowIndex].DefaultCellStyle.BackColor = Color.FromArgb(203, 231, 255);
                // The hand cursor is set on the whole control, not just the grid.
                this.Cursor = Cursors.Hand;
            }
        }

        private void myDGV_Help_CellMouseLeave(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex >= 0)
            {
                // Restores the colour saved in myDGV_Help_CellMouseEnter and resets the control's
                // cursor.
                myDGV_Help.Rows[e.RowIndex].DefaultCellStyle.BackColor = this.colorTmp;
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Starts as White, matching the grid background, until the first hover saves a real row
        /// colour.
        /// </summary>
        private Color colorTmp = Color.White;

        private Dictionary<string, SettingHelpItems> helpItems = new Dictionary<string, SettingHelpItems>();

        private void myDGV_Help_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex >= 0)
            {
                // Trim strips the space added in MySetting_Load. The dictionary indexer throws
                // KeyNotFoundException for any text that is not a helpItems key.
                string cellContent = myDGV_Help.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString().Trim();

                switch (helpItems[cellContent])
                {
                    case SettingHelpItems.News:
                        ClickHelpNews(sender, e);
                        break;
                    case SettingHelpItems.Suggestions:
                        ClickHelpSuggetions(sender, e);
                        break;
                    case SettingHelpItems.Updates:
                        ClickHelpUpdate(sender, e);
                        break;
                    case SettingHelpItems.Agreement:
                        ClickHelpAgreement(sender, e);
                        break;
                    case SettingHelpItems.About:
                        ClickHelpAbout(sender, e);
                        break;
                    case SettingHelpItems.Trace:
                        // Trace has no key in helpItems, so this branch is reached only if such a
                        // key is added.
                        TraceFramework.TraceUtil.StartVisualTraceCollect(MyConfig.TraceDesignUrl);
                        break;

                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// for support，弹出目录
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lb_openAppFile_Click(object sender, EventArgs e)
        {
            // On .NET Framework, Process.Start with a folder path opens that folder in the shell.
            // StartupPath is the folder of the running executable.
            System.Diagnostics.Process.Start(Application.StartupPath);
        }

        /// <summary>
        /// for support，弹出目录
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lb_openLogFile_Click(object sender, EventArgs e)
        {
            // Opens the log subfolder next to the executable. The path is joined with a backslash,
            // so it is a Windows path.
            System.Diagnostics.Process.Start(Application.StartupPath + @"\log");
        }

        /// <summary>
        /// 帮助栏设置选项
        /// </summary>
        private enum SettingHelpItems
        {
            /// <summary>
            /// 最新动态
            /// </summary>
            News = 1,
            /// <summary>
            /// 建议与反馈
            /// </summary>
            Suggestions = 2,
            /// <summary>
            /// 检查更新
            /// </summary>
            Updates = 3,
            /// <summary>
            /// 使用许可协议
            /// </summary>
            Agreement = 4,
            /// <summary>
            /// 关于推广管家
            /// </summary>
            About = 5,
            /// <summary>
            /// 审计追踪代码设计文档
            /// </summary>
            Trace = 6
        }


    }
}
