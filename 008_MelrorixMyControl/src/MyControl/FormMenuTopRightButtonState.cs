using System.ComponentModel;
using System.Windows.Forms;

namespace Melrorix.MyControl.MyControl
{
    #region enum

    /// <summary>
    /// Zero makes Left the default for an unset field.
    /// </summary>
    public enum CollaspedState //菜单折叠位置的状态
    {
        Left = 0,
        Right = 1,
        Up = 2,
        Down = 3,
        // The main window's names: False while the left panel shows (arrow left), Ture once it
        // is collapsed (arrow right).
        False = Left,
        Ture = Right,
        // The info panels' names (BottomCollapsed.State): Down while the panel shows, Up once it is hidden.
        Expand = Down,
        Expanded = Down,
        ExpandUp = Down,
        ExpandedSplitter = Down,
        Colaspe = Up,
        Collapsed = Up,
        ExpandDown = Up,
        Retract = Up,
        ExpandedOut = Up
    }

    public enum ButtonState
    {
        MouseLeave = 0, //正常
        MouseMinOver = 1, //鼠标进入最小化按钮
        MouseMaxOver = 2, //鼠标进入最大化按钮
        MouseCloseOver = 3 //鼠标进入关闭按钮
    }

    public enum MenuState //菜单状态
    {
        Default = 0, //默认状态
        Active = 1, //选中状态
        Enter = 2 //鼠标进入状态
    }

    /// <summary>
    /// Two-state variant of MenuState without Enter; values match MenuState's first two.
    /// </summary>
    public enum StateState //菜单状态
    {
        Default = 0, //默认状态
        Active = 1 //选中状态
    }

    public enum TabControlButtonState
    {
        UP = 0,
        DOWN = 1,
        MouseEnter = 2,
        // Other screens' names for the same looks: Normal is UP, Pressed and Selected are DOWN.
        Normal = UP,
        Pressed = DOWN,
        Selected = DOWN,
        // A tab that TabControlBar leaves as it is when it resets the others; drawn like UP's
        // border and text only.
        DEMO = 3
    }

    /// <summary>
    /// Values are not in declaration order: TabAccount is 4 while the plan, group, keyword and idea
    /// tabs hold 0 to 3, so casting by position or index breaks.
    /// </summary>
    public enum TabItem
    {
        /// <summary>
        /// The Description text is the display label; read it through reflection rather than the
        /// member name.
        /// </summary>
        [Description("账户")]
        TabAccount = 4,

        [Description("推广计划")]
        TabPlan = 0,  //推广计划

        [Description("推广组")]
        TabGroup = 1,  //推广组

        [Description("关键词")]
        TabKeyword = 2, //关键词

        [Description("创意")]
        TabIdea = 3, //创意

        [Description("计算机超级皇冠创意")]
        TabPcSuperCrownidea = 5,

        [Description("移动超级皇冠创意")]
        TabMobileSuperCrownidea = 6,

        [Description("计算机超级皇冠关键词")]
        TabPcSuperCrownkeyword = 7,

        [Description("移动超级皇冠关键词")]
        TabMobileSuperCrownkeyword = 8,

        [Description("皇冠样式")]
        TabExtraidea = 9,

        [Description("移动皇冠通用词")]
        TabMobileCrownCommonKey = 10,

        [Description("计算机皇冠通用词")]
        TabPCCrownCommonKey = 11,

        [Description("计算机皇冠列表")]
        TabPCCrownList = 12,

        [Description("移动皇冠列表")]
        TabMobileCrownList = 13,

        [Description("咨询电话")]
        TabPhoneStyle = 14,

        [Description("高级样式")]
        TabInputStyle = 15,

        // The main window's names for the same tabs.
        account = TabAccount,
        plan = TabPlan,
        group = TabGroup,
        keyword = TabKeyword,
        idea = TabIdea,
        extraIdea = TabExtraidea,
        inputStyle = TabInputStyle,
        PCCrownCommonKey = TabPCCrownCommonKey,
        MobileCrownCommonKey = TabMobileCrownCommonKey,
        PCCrownList = TabPCCrownList,
        MobileCrownList = TabMobileCrownList,
        PCSuperCrownidea = TabPcSuperCrownidea,
        MobileSuperCrownidea = TabMobileSuperCrownidea,
        PCSuperCrownkeyword = TabPcSuperCrownkeyword,
        MobileSuperCrownkeyword = TabMobileSuperCrownkeyword,
        // MyApplication's names for the same tabs; the ones without a tab of their own keep values of their own.
        Tab_Account = TabAccount,
        Plan = TabPlan,
        Ad_group = TabGroup,
        AP_KeyWord_Pc = TabKeyword,
        Ad_Idea_Pc = TabIdea,
        AP_KeyWord_Mobile = TabExtraidea,
        Ap_crowd_keyword_pc = TabPCCrownCommonKey,
        Ap_crowd_keyword_mobile = TabMobileCrownCommonKey,
        Ap_crowd_idea_pc = TabPCCrownList,
        Ap_crowd_idea_mobile = TabMobileCrownList,
        Ap_supercrown_keyword_pc = TabPcSuperCrownkeyword,
        Ap_supercrown_keyword_mobile = TabMobileSuperCrownkeyword,
        Ap_supercrown_idea_pc = TabPcSuperCrownidea,
        Ap_supercrown_idea_mobile = TabMobileSuperCrownidea,
        Input_Painting_Switch = TabInputStyle,
        None = -1,
        AP_crowdorient = 17,
        Re_Keyword_Pc = 18,
        Re_Crowd_Pc = 19,
        Re_Word_Pc = 20,
        Input_Painting = 21,
        Custom = 22,
        // The editing dialogs' names (MyPreSuffix, MyContext, the tab-error calls).
        Account = TabAccount,
        Group = TabGroup,
        Keyword = TabKeyword,
        Idea = TabIdea,
        ExtraIdea = TabExtraidea,
        PCCrownCommonKeyword = TabPCCrownCommonKey,
        MobileCrownCommonKeyword = TabMobileCrownCommonKey,
        PCCrownlist = TabPCCrownList,
        InputStyle = TabInputStyle,
        PLAN = TabPlan,
        GROUP = TabGroup,
        KEYWORD = TabKeyword,
        IDEA = TabIdea,
        EXTRAIDEA = TabExtraidea,
        Extraidea = TabExtraidea,
        MobileSupercrownidea = TabMobileSuperCrownidea,
        // The blank place of the main window's sub-tab bar; no tab of this bar.
        extraBlank = 16,
    }

    #endregion enum
}
