/*
 * Acts as a static hub for the whole window. It holds the current selection (user, plan, group,
 * keyword, idea), the active tab in GetTabItem, shared search and filter state, the loggers and a
 * reference to each tab's control. Loading, RefreshAdvancedFilterUi and ClearFilterUi read
 * GetTabItem and forward the call to that tab's control. They do nothing when the control is still
 * null or the tab has no case. So the controls must be assigned to their C_ properties, and
 * GetTabItem set, before these dispatchers have any effect.
 */
using System;
using System.Collections.Generic;
using RENNOTIA.Model;
using System.Windows.Forms;
using Melrorix.MyControl.MyControl;
using Melrorix.Windows.MyControl;
using Melrorix.Windows.MyControl.CrownList;
using Melrorix.Windows.MyControl.CrownCommonKey;
using Melrorix.Windows.MyClass;
using RENNOTIA.Bll;
using log4net;
using RENNOTIA.Bll.Filter;
using RENNOTIA.Common;
namespace Melrorix.Windows
{
    public partial class MyApplication

    {
        public static void Loading()
        {

            // For these four tabs the main form's layout is adjusted before the tab loads.
            // C_MainForm is not null-checked here, so it must already be set.
            if (GetTabItem == TabItem.AP_KeyWord_Mobile ||
               GetTabItem == TabItem.Ap_crowd_keyword_pc ||
               GetTabItem == TabItem.Ap_crowd_keyword_mobile ||
               GetTabItem == TabItem.Ap_crowd_idea_mobile)
            {
                //界面布局及数据显示更正
                C_MainForm.UpdateLayoutAccordingToSmallAccount();
            }

            // Tabs with an empty case, and any tab not listed such as None, load nothing.
            switch (GetTabItem)
            {
                case TabItem.AP_crowdorient:
                    break;
                case TabItem.Tab_Account:
                    if (C_Tab_Account != null)
                    {
                        C_Tab_Account.Loading();
                    }
                    break;
                case TabItem.Plan:
                    if (C_Plan != null)
                    {
                        C_Plan.Loading();
                    }
                    break;
                case TabItem.Ad_group:
                    if (C_Group != null)
                    {
                        C_Group.Loading();
                    }
                    break;
                case TabItem.AP_KeyWord_Pc:
                    if (C_KeyWord != null)
                    {
                        C_KeyWord.Loading();
                    }
                    break;
                // The mobile keyword tab is served by C_Extraidea, not by a keyword control.
                case TabItem.AP_KeyWord_Mobile:
                    if (C_Extraidea != null)
                    {
                        C_Extraidea.Loading();
                    }
                    break;
                case TabItem.Ad_Idea_Pc:
                    if (C_Idea != null)
                    {
                        C_Idea.Loading();
                    }
                    break;
                // The crowd keyword tabs go to the common-keyword controls, and the crowd idea
                // tabs below go to the crowd-list controls.
                case TabItem.Ap_crowd_keyword_pc:
                    if (C_PCCrownCommonKey != null)
                    {
                        C_PCCrownCommonKey.Loading();
                    }
                    break;
                case TabItem.Ap_crowd_keyword_mobile:
                    if (C_MobileCrownCommonKey != null)
                    {
                        C_MobileCrownCommonKey.Loading();
                    }
                    break;
                case TabItem.Ap_crowd_idea_pc:
                    if (C_PCCrownList != null)
                    {
                        C_PCCrownList.Loading();
                    }
                    break;
                case TabItem.Ap_crowd_idea_mobile:
                    if (C_MobileCrownList != null)
                    {
                        C_MobileCrownList.Loading();
                    }
                    break;
                case TabItem.Ap_supercrown_keyword_pc:
                    if (C_PCSuperCrownkeyword != null)
                    {
                        C_PCSuperCrownkeyword.Loading();
                    }
                    break;
                case TabItem.Ap_supercrown_keyword_mobile:
                    if (C_MobileSuperCrownkeyword != null)
                    {
                        C_MobileSuperCrownkeyword.Loading();
                    }
                    break;
                case TabItem.Ap_supercrown_idea_pc:
                    if (C_PCSuperCrownidea != null)
                    {
                        C_PCSuperCrownidea.Loading();
                    }
                    break;
                case TabItem.Ap_supercrown_idea_mobile:
                    if (C_MobileSuperCrownidea != null)
                    {
                        C_MobileSuperCrownidea.Loading();
                    }
                    break;
                case TabItem.Re_Keyword_Pc:
                    break;
                case TabItem.Re_Crowd_Pc:
                    break;
                case TabItem.Re_Word_Pc:
                    break;
                // Input_Painting loads nothing here, while Input_Painting_Switch loads
                // C_InputStyleSwitch.
                case TabItem.Input_Painting:
                    break;
                case TabItem.Input_Painting_Switch:
                    if (C_InputStyleSwitch != null)
                    {
                        C_InputStyleSwitch.Loading();
                    }
                    break;
                case TabItem.Custom:
                    break;
            }
        }

        /// <summary>
        /// 刷新当前高级筛选界面（如果存在）
        /// </summary>
        public static void RefreshAdvancedFilterUi()
        {
            // Only the plan, group, PC keyword and PC idea tabs have an advanced filter refreshed.
            // Every other tab, including the account tab, is a no-op.
            switch (GetTabItem)
            {
                case TabItem.None:
                    break;
                case TabItem.AP_crowdorient:
                    break;
                case TabItem.Plan:
                    if (C_Plan != null)
                    {
                        C_Plan.RefreshAdvancedFilter();
                    }
                    break;
                case TabItem.Ad_group:
                    if (C_Group != null)
                    {
                        C_Group.RefreshAdvancedFilter();
                    }
                    break;
                case TabItem.AP_KeyWord_Pc:
                    if (C_KeyWord != null)
                    {
                        C_KeyWord.RefreshAdvancedFilter();
                    }
                    break;
                case TabItem.Ad_Idea_Pc:
                    if (C_Idea != null)
                    {
                        C_Idea.RefreshAdvancedFilter();
                    }
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// 清除当前筛选界面
        /// </summary>
        public static void ClearFilterUi()
        {
            // Covers more tabs than RefreshAdvancedFilterUi. Tabs without a case clear nothing;
            // these include the account tab, the PC crowd keyword tab and both crowd idea tabs.
            switch (GetTabItem)
            {
                case TabItem.None:
                    break;
                case TabItem.Plan:
                    if (C_Plan != null)
                    {
                        C_Plan.ClearUi();
                    }
                    break;
                case TabItem.Ad_group:
                    if (C_Group != null)
                    {
                        C_Group.ClearUi();
                    }
                    break;
                case TabItem.AP_KeyWord_Pc:
                    if (C_KeyWord != null)
                    {
                        C_KeyWord.ClearUi();
                    }
                    break;
                case TabItem.Ad_Idea_Pc:
                    if (C_Idea != null)
                    {
                        C_Idea.ClearUi();
                    }
                    break;
                case TabItem.AP_KeyWord_Mobile:
                    if (C_Extraidea != null)
                    {
                        C_Extraidea.ClearUi();
                    }
                    break;
                case TabItem.Ap_crowd_keyword_mobile:
                    if (C_MobileCrownCommonKey != null)
                    {
                        C_MobileCrownCommonKey.ClearUi();
                    }
                    break;
                case TabItem.Ap_supercrown_idea_pc:
                    if (C_PCSuperCrownidea != null)
                    {
                        C_PCSuperCrownidea.ClearUi();
                    }
                    break;
                case TabItem.Ap_supercrown_keyword_pc:
                    if (C_PCSuperCrownkeyword != null)
                    {
                        C_PCSuperCrownkeyword.ClearUi();
                    }
                    break;
                case TabItem.Ap_supercrown_idea_mobile:
                    if (C_MobileSuperCrownidea != null)
                    {
                        C_MobileSuperCrownidea.ClearUi();
                    }
                    break;
                case TabItem.Ap_supercrown_keyword_mobile:
                    if (C_MobileSuperCrownkeyword != null)
                    {
                        C_MobileSuperCrownkeyword.ClearUi();
                    }
                    break;
                case TabItem.Input_Painting_Switch:
                    if (C_InputStyleSwitch != null)
                    {
                        C_InputStyleSwitch.ClearUi();
                    }
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Stores the template in the static BAccount state first, then records a trace event
        /// carrying the template's filter count.
        /// </summary>
        public static void SetFilterTemplate(FilterTemplate newTemp)
        {
            RENNOTIA.Bll.BAccount.FilterTemplate = newTemp;
            TraceFramework.TraceUtil.TraceEvent(1004, newTemp.GetFilterCount());
        }

        static RENNOTIA.Model.MUser _user;
        static MAdvanceSearch iMySearchModel;
        /// <summary>
        /// Created lazily on first read, so the getter never returns null. Assigning null makes the
        /// next read build a fresh, empty model.
        /// </summary>
        public static MAdvanceSearch SearchModel
        {
            set
            {
                iMySearchModel = value;
            }
            get
            {
                if (iMySearchModel == null)
                {
                    iMySearchModel = new MAdvanceSearch();
                }
                return MyApplication.iMySearchModel;
            }
        }
        static List<Int64> aDownUser;
        /// <summary>
        /// Unlike SearchModel, this list is not created lazily; it stays null until assigned.
        /// </summary>
        public static List<Int64> DownUser
        {
            set
            {
                aDownUser = value;
            }
            get { return aDownUser; }
        }

        static MPlan _plan;
        /// <summary>
        /// Setting Plan has no side effects. Apart from direct assignment, it is reset only by the
        /// User setter.
        /// </summary>
        public static MPlan Plan
        {
            set
            {
                _plan = value;
            }
            get
            {
                return _plan;
            }
        }
        /// <summary>
        /// Holds a SetTabContent callback that takes the tab to show. It is null until assigned.
        /// </summary>
        public static SetTabContent SetTabContent_Click;
        /// <summary>
        /// Starts on the account tab, so Loading targets C_Tab_Account until another tab is set.
        /// </summary>
        static Melrorix.MyControl.MyControl.TabItem aGetTabItem = TabItem.Tab_Account;
        /// <summary>
        /// Setting the tab only stores it. Callers must call Loading or the other dispatchers
        /// themselves to act on the change.
        /// </summary>
        public static Melrorix.MyControl.MyControl.TabItem GetTabItem
        {
            set
            {
                aGetTabItem = value;
            }
            get { return aGetTabItem; }
        }
        public delegate void SetTabContent(Melrorix.MyControl.MyControl.TabItem aEditType);
        public static string rep_grp_where
        {
            set;
            get;
        }

        public static string rep_where
        {
            set;
            get;
        }

        public static bool ReportDown { get; set; }

        /// <summary>
        /// 预编辑模型
        /// </summary>
        public static MyEdit EditModel { get; set; }
        /// <summary>
        /// Each tab control reference is null until assigned. The dispatchers above null-check the
        /// ones they call.
        /// </summary>
        public static MyAccount C_Account { get; set; }
        public static MyAccountHeader C_AccountHeader { get; set; }
        public static MyAccountBottom C_AccountBottom { get; set; }
        public static MyPlan C_Plan { get; set; }
        public static MyGroup C_Group { get; set; }
        public static MyKeyWord C_KeyWord { get; set; }
        public static MyIdea C_Idea { get; set; }
        public static MyExtraidea C_Extraidea { get; set; }
        //PC词库
        public static MyPCCrownCommonKeyword C_PCCrownCommonKey { get; set; }
        //Mobile词库
        public static MyMobileCrownCommonKeyword C_MobileCrownCommonKey { get; set; }
        //PC人群
        public static MyPCCrownList C_PCCrownList { get; set; }
        //Mobile人群
        public static MyMobileCrownList C_MobileCrownList { get; set; }
        public static MySuperCrownidea C_PCSuperCrownidea { get; set; }
        public static MyMobileSuperCrownidea C_MobileSuperCrownidea { get; set; }
        public static MySupercrownkeyword C_PCSuperCrownkeyword { get; set; }
        public static MyMobileSupercrownkeyword C_MobileSuperCrownkeyword { get; set; }
        public static MyTabAccount C_Tab_Account { get; set; }
        public static MySearch C_Search { get; set; }
        public static System.Windows.Forms.Panel TabPanl { get; set; }
        /// <summary>
        /// 账户选择按钮
        /// </summary>
        public static AccountSelectButton C_AccountSwitch { set; get; }


        /// <summary>
        /// 账户、计划右侧主界面(Tab)
        /// </summary>
        public static Melrorix.MyControl.MyControl.TabControlBar C_TabBar { set; get; }
        /// <summary>
        /// A non-null user clears Plan and Group, so a selection from the previous account is not
        /// carried over. KeyWord, Idea and Extraidea are left as they are, and assigning null
        /// clears nothing.
        /// </summary>
        public static RENNOTIA.Model.MUser User
        {
            set
            {
                _user = value;
                if (_user != null)
                {
                    Plan = null;
                    Group = null;
                }
            }
            get
            {
                return _user;
            }
        }

        /// <summary>
        /// Group, KeyWord, Idea and Extraidea are plain auto-properties with no reset logic of
        /// their own.
        /// </summary>
        public static RENNOTIA.Model.MGroup Group { set; get; }
        public static RENNOTIA.Model.MKeyWord KeyWord { set; get; }
        public static RENNOTIA.Model.MIdea Idea
        {
            get;
            set;
        }
        public static RENNOTIA.Model.MExtraidea Extraidea
        {
            get;
            set;
        }

        public static List<RENNOTIA.Model.MUser> UserAdds { get; set; }
        public static List<RENNOTIA.Model.MUser> Users { get; set; }

        /// <summary>
        /// 输入风格
        /// </summary>
        public static InputStyle.ILoadAble C_InputStyle { get; set; }

        /// <summary>
        /// Both loggers start null and must be assigned before any code logs through them.
        /// </summary>
        public static log4net.ILog logError = null;

        public static log4net.ILog logInfo = null;

        /// <summary>
        /// 当前主界面
        /// </summary>
        public static MyMainForm C_MainForm { get; set; }
        /// <summary>The main window as the owner of the dialogs the tabs open.</summary>
        public static System.Windows.Forms.IWin32Window C_MainFormOwner { get { return c_MainFormOwner ?? C_MainForm; } set { c_MainFormOwner = value; } }

        public static InputStyle.MyInputStyleGroup C_InputStyleGroup { get; set; }
        public static InputStyle.MyInputStyleSwitch C_InputStyleSwitch { get; set; }

        /// <summary>
        /// 账户剪切板检查
        /// Windows error 5：access denied
        /// </summary>
        /// <returns>true：被占用，false：其他程序已停止占用剪切板</returns>
        [System.Runtime.InteropServices.DllImport("User32.dll", SetLastError = true)]
        static extern IntPtr GetOpenClipboardWindow();
        /// <summary>
        /// GetOpenClipboardWindow returns the handle of the window that currently has the clipboard
        /// open, or zero. A non-zero handle therefore means some window still holds it.
        /// </summary>
        public static bool IsClipboardUsing()
        {
            return GetOpenClipboardWindow() != IntPtr.Zero;
        }

        /// <summary>
        /// 按账户ID索引的下载计划列表
        /// </summary>
        public static Dictionary<long, List<MPlan>> DicAccountPlan { get; set; }
    }
}
