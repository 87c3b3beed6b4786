/*
 * Builds a menu bar as a user control from four MenuButtons (file, edit, upload/download, tool),
 * and each button opens its own ContextMenuStrip directly beneath it. All four buttons share
 * Button_Click. It first calls RefreshMenu with the clicked button's Text, which puts the other
 * buttons back to MenuState.Default, and then chooses the drop-down to show by comparing button
 * Names. Every leaf item with a click handler shares MenuItem_Click, which matches the clicked
 * item's Name against the designer fields and raises the public event that belongs to it, with the
 * item as sender. The public Enable, Text and Image properties keep no state of their own: they
 * read and write the designer-created items and buttons directly, so they depend on
 * InitializeComponent having run in the constructor. When any of the four drop-downs closes,
 * RefreshMenu is called with an empty string.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Melrorix.MyControl.MyControl
{
    public partial class FormMenu : UserControl
    {

        /// <summary>
        /// Builds the child controls first and then gives the four top-level drop-downs whatever
        /// ToolStripRendererEx.GetInstance returns. The submenus under fileImportFileMenu,
        /// fileAccountBackUpMenu and editOtherMenu are separate drop-downs and are not assigned a
        /// renderer in this constructor.
        /// </summary>
        public FormMenu()
        {
            // Must stay first. Every field used below and by every public property is null until
            // this call creates it, so moving a renderer assignment above it would throw a
            // NullReferenceException.
            InitializeComponent();
            // Runs after InitializeComponent, where editMenu, updateMenu and toolMenu were given
            // the Professional render mode. In WinForms, assigning a Renderer switches a strip's
            // RenderMode to Custom, so this assignment replaces that setting.
            fileMenu.Renderer = ToolStripRendererEx.GetInstance();
            editMenu.Renderer = ToolStripRendererEx.GetInstance();
            updateMenu.Renderer = ToolStripRendererEx.GetInstance();
            // GetInstance is called once per strip, so each strip receives the result of its own
            // call. Whether the four results are the same object depends on ToolStripRendererEx.
            toolMenu.Renderer = ToolStripRendererEx.GetInstance();
        }



        #region 自定义事件

        /// <summary>
        /// 账户管理
        /// </summary>
        [System.ComponentModel.Category("自定义-文件")]
        [System.ComponentModel.Description("账户管理")]
        public event System.EventHandler FileAccountManagerEvent;

        /// <summary>
        /// 导出账户信息
        /// </summary>
        [System.ComponentModel.Category("自定义-文件")]
        [System.ComponentModel.Description("导出账户信息")]
        public event System.EventHandler FileExportAccountEvent;

        /// <summary>
        /// 导入物料信息-新增物料
        /// </summary>
        [System.ComponentModel.Category("自定义-文件")]
        [System.ComponentModel.Description("导入物料信息-新增物料")]
        public event System.EventHandler FileAddFileEvent;

        /// <summary>
        /// 导入物料信息-修改物料
        /// </summary>
        [System.ComponentModel.Category("自定义-文件")]
        [System.ComponentModel.Description("导入物料信息-修改物料")]
        public event System.EventHandler FileModifyFileEvent;

        /// <summary>
        /// 导入物料信息-转移物料
        /// </summary>
        [System.ComponentModel.Category("自定义-文件")]
        [System.ComponentModel.Description("导入物料信息-转移物料")]
        public event System.EventHandler FileMoveFileEvent;


        /// <summary>
        /// 导入物料信息-从其他平台导入物料
        /// </summary>
        [System.ComponentModel.Category("自定义-文件")]
        [System.ComponentModel.Description("导入物料信息-从其他平台导入物料")]
        public event System.EventHandler FileImportFileFormOtherEvent;

        /// <summary>
        /// 导出账户摘要
        /// </summary>
        [System.ComponentModel.Category("自定义-文件")]
        [System.ComponentModel.Description("导出账户摘要")]
        public event System.EventHandler FileExportAccountAbstractEvent;

        /// <summary>
        /// 导出账户统计报告
        /// </summary>
        [System.ComponentModel.Category("自定义-文件")]
        [System.ComponentModel.Description("导出账户统计报告")]
        public event System.EventHandler FileExportAccountReportEvent;

        /// <summary>
        /// 导出本地监控文件夹
        /// </summary>
        [System.ComponentModel.Category("自定义-文件")]
        [System.ComponentModel.Description("导出本地监控文件夹")]
        public event System.EventHandler FileExportLocalFolderEvent;


        /// <summary>
        /// 账户备份-导出账户备份
        /// </summary>
        [System.ComponentModel.Category("自定义-文件")]
        [System.ComponentModel.Description("账户备份-导出账户备份")]
        public event System.EventHandler FileExportAccountBackUpEvent;

        /// <summary>
        /// 账户备份-导入账户备份
        /// </summary>
        [System.ComponentModel.Category("自定义-文件")]
        [System.ComponentModel.Description("账户备份-导入账户备份")]
        public event System.EventHandler FileImportAccountBackUpEvent;

        /// <summary>
        /// 退出
        /// </summary>
        [System.ComponentModel.Category("自定义-文件")]
        [System.ComponentModel.Description("退出")]
        public event System.EventHandler FileExitEvent;

        #region 编辑

        /// <summary>
        /// 剪切
        /// </summary>
        [System.ComponentModel.Category("自定义-编辑")]
        [System.ComponentModel.Description("剪切")]
        public event System.EventHandler EditCutEvent;




        /// <summary>
        /// 复制
        /// </summary>
        [System.ComponentModel.Category("自定义-编辑")]
        [System.ComponentModel.Description("复制")]
        public event System.EventHandler EditCopyEvent;

        /// <summary>
        /// 粘贴
        /// </summary>
        [System.ComponentModel.Category("自定义-编辑")]
        [System.ComponentModel.Description("粘贴")]
        public event System.EventHandler EditPasteEvent;

        /// <summary>
        /// 删除
        /// </summary>
        [System.ComponentModel.Category("自定义-编辑")]
        [System.ComponentModel.Description("删除")]
        public event System.EventHandler EditDeleteEvent;

        /// <summary>
        /// 高级编辑-文字替换
        /// </summary>
        [System.ComponentModel.Category("自定义-编辑")]
        [System.ComponentModel.Description("高级编辑-文字替换")]
        public event System.EventHandler EditWordReplaceEvent;

        /// <summary>
        /// 高级编辑-前后缀添加
        /// </summary>
        [System.ComponentModel.Category("自定义-编辑")]
        [System.ComponentModel.Description("高级编辑-前后缀添加")]
        public event System.EventHandler EditTrimInsertEvent;

        /// <summary>
        /// 高级编辑-高级网址更改
        /// </summary>
        [System.ComponentModel.Category("自定义-编辑")]
        [System.ComponentModel.Description("高级编辑-高级网址更改")]
        public event System.EventHandler EditURLModifyEvent;

        /// <summary>
        /// 高级编辑-高级出价更改
        /// </summary>
        [System.ComponentModel.Category("自定义-编辑")]
        [System.ComponentModel.Description("高级编辑-高级出价更改")]
        public event System.EventHandler EditPriceModifyEvent;

        #endregion

        /// <summary>
        /// 线上账户信息下载
        /// </summary>
        [System.ComponentModel.Category("自定义-上传/下载")]
        [System.ComponentModel.Description("线上账户信息下载")]
        public event System.EventHandler UpdateAccountEvent;

        /// <summary>
        /// 获取最近更新
        /// </summary>
        [System.ComponentModel.Category("自定义-上传/下载")]
        [System.ComponentModel.Description("获取最近更新")]
        public event System.EventHandler UpdateLatelyEvent;

        /// <summary>
        /// 更新状态及质量度
        /// </summary>
        [System.ComponentModel.Category("自定义-上传/下载")]
        [System.ComponentModel.Description("更新状态及质量度")]
        public event System.EventHandler UpdateQualityEvent;

        /// <summary>
        /// 检查和发布更改
        /// </summary>
        [System.ComponentModel.Category("自定义-上传/下载")]
        [System.ComponentModel.Description("检查和发布更改")]
        public event System.EventHandler UpdateCheckAndPublishEvent;

        #region 操作

        /// <summary>
        /// 账户-账户管理
        /// </summary>
        [System.ComponentModel.Category("自定义- 操作")]
        [System.ComponentModel.Description("账户-账户管理")]
        public event System.EventHandler OptionAccountManagerEvent;

        /// <summary>
        /// 推广实况
        /// </summary>
        [System.ComponentModel.Category("自定义-工具")]
        [System.ComponentModel.Description("推广实况")]
        public event System.EventHandler ToolPopualizeEvent;

        /// <summary>
        /// 推广计划-添加新的推广计划
        /// </summary>
        [System.ComponentModel.Category("自定义- 操作")]
        [System.ComponentModel.Description("推广计划-添加新的推广计划")]
        public event System.EventHandler OptionPlanAddEvent;

        /// <summary>
        /// 推广计划-删除推广计划
        /// </summary>
        [System.ComponentModel.Category("自定义- 操作")]
        [System.ComponentModel.Description("推广计划-删除推广计划")]
        public event System.EventHandler OptionPlanDeleteEvent;

        /// <summary>
        /// 推广计划-还原推广计划
        /// </summary>
        [System.ComponentModel.Category("自定义- 操作")]
        [System.ComponentModel.Description("推广计划-还原推广计划")]
        public event System.EventHandler OptionPlanRestoreEvent;

        /// <summary>
        /// 推广组-添加新的推广组
        /// </summary>
        [System.ComponentModel.Category("自定义- 操作")]
        [System.ComponentModel.Description("推广组-添加新的推广组")]
        public event System.EventHandler OptionGroupAddEvent;

        /// <summary>
        /// 推广组-添加或更新多个推广组
        /// </summary>
        [System.ComponentModel.Category("自定义- 操作")]
        [System.ComponentModel.Description("推广组-添加或更新多个推广组")]
        public event System.EventHandler OptionGroupAddAndModifyEvent;

        /// <summary>
        /// 推广组-删除推广组
        /// </summary>
        [System.ComponentModel.Category("自定义- 操作")]
        [System.ComponentModel.Description("推广组-删除推广组")]
        public event System.EventHandler OptionGroupDeleteEvent;

        /// <summary>
        /// 推广组-还原推广组
        /// </summary>
        [System.ComponentModel.Category("自定义- 操作")]
        [System.ComponentModel.Description("推广组-还原推广组")]
        public event System.EventHandler OptionGroupRestoreEvent;

        /// <summary>
        /// 关键词-添加新的关键词
        /// </summary>
        [System.ComponentModel.Category("自定义- 操作")]
        [System.ComponentModel.Description("关键词-添加新的关键词")]
        public event System.EventHandler OptionWordAddEvent;

        /// <summary>
        /// 关键词-添加或更新多个关键词
        /// </summary>
        [System.ComponentModel.Category("自定义- 操作")]
        [System.ComponentModel.Description("关键词-添加或更新多个关键词")]
        public event System.EventHandler OptionWordAddAndModifyEvent;

        /// <summary>
        /// 关键词-删除关键词
        /// </summary>
        [System.ComponentModel.Category("自定义- 操作")]
        [System.ComponentModel.Description("关键词-删除关键词")]
        public event System.EventHandler OptionWordDeleteEvent;

        /// <summary>
        /// 关键词-删除多个关键词
        /// </summary>
        [System.ComponentModel.Category("自定义- 操作")]
        [System.ComponentModel.Description("关键词-删除多个关键词")]
        public event System.EventHandler OptionWordsDeleteEvent;

        /// <summary>
        /// 关键词-还原关键词
        /// </summary>
        [System.ComponentModel.Category("自定义- 操作")]
        [System.ComponentModel.Description("关键词-还原关键词")]
        public event System.EventHandler OptionWordRestoreEvent;

        /// <summary>
        /// 创意-添加新的创意
        /// </summary>
        [System.ComponentModel.Category("自定义- 操作")]
        [System.ComponentModel.Description("创意-添加新的创意")]
        public event System.EventHandler OptionIdeaAddEvent;

        /// <summary>
        /// 创意-添加或更新多个创意
        /// </summary>
        [System.ComponentModel.Category("自定义- 操作")]
        [System.ComponentModel.Description("创意-添加或更新多个创意")]
        public event System.EventHandler OptionIdeaAddAndModifyEvent;
        
        /// <summary>
        /// 创意-删除创意
        /// </summary>
        [System.ComponentModel.Category("自定义- 操作")]
        [System.ComponentModel.Description("创意-删除创意")]
        public event System.EventHandler OptionIdeaDeleteEvent;

        /// <summary>
        /// 创意-还原创意
        /// </summary>
        [System.ComponentModel.Category("自定义- 操作")]
        [System.ComponentModel.Description("创意-还原创意")]
        public event System.EventHandler OptionIdeaRestoreEvent;

        /// <summary>
        /// 附加创意-添加附加创意
        /// </summary>
        [System.ComponentModel.Category("自定义- 操作")]
        [System.ComponentModel.Description("附加创意-添加附加创意")]
        public event System.EventHandler OptionExtraideaAddEvent;

        /// <summary>
        /// 附加创意-批量添加/更新附加创意
        /// </summary>
        [System.ComponentModel.Category("自定义- 操作")]
        [System.ComponentModel.Description("附加创意-批量添加/更新附加创意")]
        public event System.EventHandler OptionExtraideaAddAndModifyEvent;

        /// <summary>
        /// 附加创意-删除附加创意
        /// </summary>
        [System.ComponentModel.Category("自定义- 操作")]
        [System.ComponentModel.Description("附加创意-删除附加创意")]
        public event System.EventHandler OptionExtraideaDeleteEvent;

        /// <summary>
        /// 附加创意-还原附加创意
        /// </summary>
        [System.ComponentModel.Category("自定义- 操作")]
        [System.ComponentModel.Description("附加创意-还原附加创意")]
        public event System.EventHandler OptionExtraideaRestoreEvent;

        /// <summary>
        /// 统计报告-不显示统计报告
        /// </summary>
        [System.ComponentModel.Category("自定义- 操作")]
        [System.ComponentModel.Description("统计报告-不显示统计报告")]
        public event System.EventHandler OptionReportDisableEvent;

        /// <summary>
        /// 统计报告-统计报告显示昨日
        /// </summary>
        [System.ComponentModel.Category("自定义- 操作")]
        [System.ComponentModel.Description("统计报告-统计报告显示昨日")]
        public event System.EventHandler OptionReportYesterdayEvent;

        /// <summary>
        /// 统计报告-统计报告显示今天
        /// </summary>
        [System.ComponentModel.Category("自定义- 操作")]
        [System.ComponentModel.Description("统计报告-统计报告显示今天")]
        public event System.EventHandler OptionReportTodayEvent;

        /// <summary>
        /// 统计报告-统计报告显示最近7天
        /// </summary>
        [System.ComponentModel.Category("自定义- 操作")]
        [System.ComponentModel.Description("统计报告-统计报告显示最近7天")]
        public event System.EventHandler OptionReportWeekEvent;

        /// <summary>
        /// 统计报告-统计报告显示上周
        /// </summary>
        [System.ComponentModel.Category("自定义- 操作")]
        [System.ComponentModel.Description("统计报告-统计报告显示上周")]
        public event System.EventHandler OptionReportLastWeekEvent;

        /// <summary>
        /// 统计报告-统计报告显示本月
        /// </summary>
        [System.ComponentModel.Category("自定义- 操作")]
        [System.ComponentModel.Description("统计报告-统计报告显示本月")]
        public event System.EventHandler OptionReportMonthEvent;

        /// <summary>
        /// 统计报告-统计报告显示上月
        /// </summary>
        [System.ComponentModel.Category("自定义- 操作")]
        [System.ComponentModel.Description("统计报告-统计报告显示上月")]
        public event System.EventHandler OptionReportLastMonthEvent;

        /// <summary>
        /// 统计报告-统计报告显示自定义
        /// </summary>
        [System.ComponentModel.Category("自定义- 操作")]
        [System.ComponentModel.Description("统计报告-统计报告显示自定义")]
        public event System.EventHandler OptionReportUserDefinedEvent;
        #endregion

        #region 工具

        /// <summary>
        /// 查询重复关键词
        /// </summary>
        [System.ComponentModel.Category("自定义-工具")]
        [System.ComponentModel.Description("查询重复关键词")]
        public event System.EventHandler ToolFindRepeatWordEvent;

        /// <summary>
        /// 高级搜索
        /// </summary>
        [System.ComponentModel.Category("自定义-工具")]
        [System.ComponentModel.Description("高级搜索")]
        public event System.EventHandler ToolAdvancedFindEvent;

        /// <summary>
        /// 关键词推荐
        /// </summary>
        [System.ComponentModel.Category("自定义-工具")]
        [System.ComponentModel.Description("关键词推荐")]
        public event System.EventHandler ToolRecommendWordEvent;

        /// <summary>
        /// 出价指导
        /// </summary>
        [System.ComponentModel.Category("自定义-工具")]
        [System.ComponentModel.Description("出价指导")]
        public event System.EventHandler ToolPriceGuideEvent;

        /// <summary>
        /// 关键词推荐
        /// </summary>
        [System.ComponentModel.Category("自定义- 工具")]
        [System.ComponentModel.Description("关键词推荐")]
        public event System.EventHandler ToolWordRecommendEvent;

        /// <summary>
        /// 关键词分组
        /// </summary>
        [System.ComponentModel.Category("自定义-工具")]
        [System.ComponentModel.Description("关键词分组")]
        public event System.EventHandler ToolWordGroupEvent;

        /// <summary>
        /// 监控文件夹
        /// </summary>
        [System.ComponentModel.Category("自定义-工具")]
        [System.ComponentModel.Description("监控文件夹")]
        public event System.EventHandler ToolCheckFolderEvent;

        /// <summary>
        /// 设置
        /// </summary>
        [System.ComponentModel.Category("自定义-工具")]
        [System.ComponentModel.Description("设置")]
        public event System.EventHandler ToolOptionEvent;

        #endregion

        #region 系统设置

        /// <summary>
        /// 系统设置
        /// </summary>
        [System.ComponentModel.Category("系统设置")]
        [System.ComponentModel.Description("系统设置")]
        public event System.EventHandler SystemSetting;

        #endregion

        #endregion


        #region 属性

        #region 文件菜单属性


        /// <summary>
        /// 账户管理
        /// </summary>
        [System.ComponentModel.Category("自定义-文件")]
        [System.ComponentModel.Description("账户管理")]
        public bool FileAccountManagerEnable
        {
            // Like every Enable property in this class, it has no backing field and forwards
            // straight to the item's Enabled flag. A disabled ToolStripMenuItem does not raise
            // Click, so while this is false MenuItem_Click never runs for the item and
            // FileAccountManagerEvent is not raised by a user click.
            get { return fileAccountManagerMenu.Enabled; }
            set { fileAccountManagerMenu.Enabled = value; }
        }


        /// <summary>
        /// 导出账户信息
        /// </summary>
        [System.ComponentModel.Category("自定义-文件")]
        [System.ComponentModel.Description("导出账户信息")]
        public bool FileExportAccountEnable
        {
            // Only the enabled state changes. The item keeps its place in fileMenu between
            // toolStripSeparator1 and toolStripSeparator2, so disabling it greys it out in place
            // rather than removing it and closing the gap.
            get { return fileExportAccountMenu.Enabled; }
            set { fileExportAccountMenu.Enabled = value; }
        }


        /// <summary>
        /// 导入物料信息-新增物料
        /// </summary>
        [System.ComponentModel.Category("自定义-文件")]
        [System.ComponentModel.Description("导入物料信息-新增物料")]
        public bool FileAddFileEnable
        {
            // fileAddFileMenu sits in the submenu of fileImportFileMenu, and that parent has no
            // Enable property in this class. To block the whole submenu, a host has to switch off
            // the children one by one, through this property and the three that follow it.
            get { return fileAddFileMenu.Enabled; }
            set { fileAddFileMenu.Enabled = value; }
        }


        /// <summary>
        /// 导入物料信息-修改物料
        /// </summary>
        [System.ComponentModel.Category("自定义-文件")]
        [System.ComponentModel.Description("导入物料信息-修改物料")]
        public bool FileModifyFileEnable
        {
            // Toggles the second entry of the material submenu. Clicks on it go to
            // FileModifyFileEvent through MenuItem_Click.
            get { return fileModifyFileMenu.Enabled; }
            set { fileModifyFileMenu.Enabled = value; }
        }


        /// <summary>
        /// 导入物料信息-转移物料
        /// </summary>
        [System.ComponentModel.Category("自定义-文件")]
        [System.ComponentModel.Description("导入物料信息-转移物料")]
        public bool FileMoveFileEnable
        {
            // fileMoveFileMenu and toolStripSeparator16 above it are created with Visible set to
            // false, and no code in this class changes Visible. Setting this to true therefore
            // does not make the item appear, and the FileMoveFileEvent branch in MenuItem_Click is
            // reached only once something else shows the item.
            get { return fileMoveFileMenu.Enabled; }
            set { fileMoveFileMenu.Enabled = value; }
        }


        /// <summary>
        /// 导入物料信息-从其他平台导入物料
        /// </summary>
        [System.ComponentModel.Category("自定义-文件")]
        [System.ComponentModel.Description("导入物料信息-从其他平台导入物料")]
        public bool FileImportFileFormOtherEnable
        {
            // Last entry of the material submenu. It stays enabled and visible unless a host
            // changes it, and its clicks raise FileImportFileFormOtherEvent.
            get { return fileImportFileFormOtherMenu.Enabled; }
            set { fileImportFileFormOtherMenu.Enabled = value; }
        }


        /// <summary>
        /// 导出账户摘要
        /// </summary>
        [System.ComponentModel.Category("自定义-文件")]
        [System.ComponentModel.Description("导出账户摘要")]
        public bool FileExportAccountAbstractEnable
        {
            // Disabling this item leaves the separators on both sides of it (toolStripSeparator3
            // and toolStripSeparator4) in place.
            get { return fileExportAccountAbstractMenu.Enabled; }
            set { fileExportAccountAbstractMenu.Enabled = value; }
        }


        /// <summary>
        /// 导出账户统计报告
        /// </summary>
        [System.ComponentModel.Category("自定义-文件")]
        [System.ComponentModel.Description("导出账户统计报告")]
        public bool FileExportAccountReportEnable
        {
            get { return fileExportAccountReportMenu.Enabled; }
            set { fileExportAccountReportMenu.Enabled = value; }
        }


        /// <summary>
        /// 账户备份-导出账户备份
        /// </summary>
        [System.ComponentModel.Category("自定义-文件")]
        [System.ComponentModel.Description("账户备份-导出账户备份")]
        public bool FileExportAccountBackUpEnable
        {
            // fileExportAccountBackUpMenu sits in the submenu of fileAccountBackUpMenu. That
            // parent has no click handler and no Enable property here, so only its two children
            // can be switched off through this class.
            get { return fileExportAccountBackUpMenu.Enabled; }
            set { fileExportAccountBackUpMenu.Enabled = value; }
        }


        /// <summary>
        /// 账户备份-导入账户备份
        /// </summary>
        [System.ComponentModel.Category("自定义-文件")]
        [System.ComponentModel.Description("账户备份-导入账户备份")]
        public bool FileImportAccountBackUpEnable
        {
            // Second child of the backup submenu, below toolStripSeparator17. Its clicks raise
            // FileImportAccountBackUpEvent.
            get { return fileImportAccountBackUpMenu.Enabled; }
            set { fileImportAccountBackUpMenu.Enabled = value; }
        }


        /// <summary>
        /// 退出
        /// </summary>
        [System.ComponentModel.Category("自定义-文件")]
        [System.ComponentModel.Description("退出")]
        public bool FileExitEnable
        {
            // Disabling this only stops FileExitEvent from being raised from the menu.
            // MenuItem_Click does nothing for this item except raise that event, so any exit
            // behaviour belongs to the subscribers.
            get { return fileExitMenu.Enabled; }
            set { fileExitMenu.Enabled = value; }
        }

        #endregion

        #region 编辑菜单属性



        /// <summary>
        /// 剪切
        /// </summary>
        [System.ComponentModel.Category("自定义-编辑")]
        [System.ComponentModel.Description("剪切")]
        public bool EditCutEnable
        {
            // editCutMenu has Ctrl+X as its ShortcutKeys from InitializeComponent. This property
            // changes only Enabled and leaves the shortcut and its displayed text as they are.
            get { return editCutMenu.Enabled; }
            set { editCutMenu.Enabled = value; }
        }



        /// <summary>
        /// 复制
        /// </summary>
        [System.ComponentModel.Category("自定义-编辑")]
        [System.ComponentModel.Description("复制")]
        public bool EditCopyEnable
        {
            get { return editCopyMenu.Enabled; }
            // editCopyMenu carries Ctrl+C in the same way, and toggling it here leaves the
            // shortcut assignment unchanged.
            set { editCopyMenu.Enabled = value; }
        }


        /// <summary>
        /// 粘贴
        /// </summary>
        [System.ComponentModel.Category("自定义-编辑")]
        [System.ComponentModel.Description("粘贴")]
        public bool EditPasteEnable
        {
            // editPasteMenu is the only edit entry with AutoSize turned off, fixed at 152 by 25
            // pixels where its siblings are 124 by 20. Enabled does not affect that size. The item
            // also carries Ctrl+V.
            get { return editPasteMenu.Enabled; }
            set { editPasteMenu.Enabled = value; }
        }


        /// <summary>
        /// 删除
        /// </summary>
        [System.ComponentModel.Category("自定义-编辑")]
        [System.ComponentModel.Description("删除")]
        public bool EditDeleteEnable
        {
            // editDeleteMenu is bound to the bare Delete key rather than a Ctrl combination, and
            // this property leaves that binding alone.
            get { return editDeleteMenu.Enabled; }
            set { editDeleteMenu.Enabled = value; }
        }

        /// <summary>
        /// 高级编辑-文字替换
        /// </summary>
        [System.ComponentModel.Category("自定义-编辑")]
        [System.ComponentModel.Description("高级编辑-文字替换")]
        public bool EditWordReplaceEnable
        {
            // The four advanced-edit items live in the submenu of editOtherMenu. That parent has a
            // Text property but no Enable property here, so it stays enabled whatever these four
            // are set to.
            get { return editWordReplaceMenu.Enabled; }
            set { editWordReplaceMenu.Enabled = value; }
        }


        /// <summary>
        /// 高级编辑-前后缀添加
        /// </summary>
        [System.ComponentModel.Category("自定义-编辑")]
        [System.ComponentModel.Description("高级编辑-前后缀添加")]
        public bool EditTrimInsertEnable
        {
            // Second advanced-edit entry. Its clicks raise EditTrimInsertEvent through
            // MenuItem_Click.
            get { return editTrimInsertMenu.Enabled; }
            set { editTrimInsertMenu.Enabled = value; }
        }




        /// <summary>
        /// 高级编辑-高级网址更改
        /// </summary>
        [System.ComponentModel.Category("自定义-编辑")]
        [System.ComponentModel.Description("高级编辑-高级网址更改")]
        public bool EditURLModifyEnable
        {
            get { return editURLModifyMenu.Enabled; }
            set { editURLModifyMenu.Enabled = value; }
        }


        /// <summary>
        /// 高级编辑-高级出价更改
        /// </summary>
        [System.ComponentModel.Category("自定义-编辑")]
        [System.ComponentModel.Description("高级编辑-高级出价更改")]
        public bool EditPriceModifyEnable
        {
            get { return editPriceModifyMenu.Enabled; }
            // Last advanced-edit entry, below toolStripSeparator58. Its clicks raise
            // EditPriceModifyEvent.
            set { editPriceModifyMenu.Enabled = value; }
        }


        #endregion

        #region 上传/下载菜单属性

        /// <summary>
        /// 线上账户信息下载
        /// </summary>
        [System.ComponentModel.Category("自定义-上传/下载")]
        [System.ComponentModel.Description("线上账户信息下载")]
        public bool UpdateAccountEnable
        {
            // updateAccountMenu is the first entry of updateMenu. Button_Click shows that menu at
            // (180, 48), just below updateButton.
            get { return updateAccountMenu.Enabled; }
            set { updateAccountMenu.Enabled = value; }
        }

        /// <summary>
        /// 获取最近更新
        /// </summary>
        [System.ComponentModel.Category("自定义-上传/下载")]
        [System.ComponentModel.Description("获取最近更新")]
        public bool UpdateLatelyEnable
        {
            // updateLatelyMenu and toolStripSeparator14 after it are created hidden, and nothing
            // in this class makes them visible. Enabling the item therefore has no effect a user
            // can see.
            get { return updateLatelyMenu.Enabled; }
            set { updateLatelyMenu.Enabled = value; }
        }

        /// <summary>
        /// 更新状态及质量度
        /// </summary>
        [System.ComponentModel.Category("自定义-上传/下载")]
        [System.ComponentModel.Description("更新状态及质量度")]
        public bool UpdateQualityEnable
        {
            get { return updateQualityMenu.Enabled; }
            set { updateQualityMenu.Enabled = value; }
        }

        /// <summary>
        /// 检查和发布更改
        /// </summary>
        [System.ComponentModel.Category("自定义-上传/下载")]
        [System.ComponentModel.Description("检查和发布更改")]
        public bool UpdateCheckAndPublishEnable
        {
            // Last entry of updateMenu. Its clicks raise UpdateCheckAndPublishEvent.
            get { return updateCheckAndPublishMenu.Enabled; }
            set { updateCheckAndPublishMenu.Enabled = value; }
        }



        #endregion

        #region 工具菜单属性

        /// <summary>
        /// 查询重复关键词
        /// </summary>
        [System.ComponentModel.Category("自定义-工具")]
        [System.ComponentModel.Description("查询重复关键词")]
        public bool ToolFindRepeatWordEnable
        {
            // Toggles toolFindRepeatWordMenu, the fourth entry of toolMenu. Its clicks raise
            // ToolFindRepeatWordEvent.
            get { return toolFindRepeatWordMenu.Enabled; }
            set { toolFindRepeatWordMenu.Enabled = value; }
        }

        /// <summary>
        /// 推广实况
        /// </summary>
        [System.ComponentModel.Category("自定义-工具")]
        [System.ComponentModel.Description("查询重复关键词")]
        public bool ToolPopualizeEnable
        {
            // Toggles toolPopualizeMenu, the first entry of toolMenu. MenuItem_Click maps that
            // entry to ToolPopualizeEvent.
            get { return toolPopualizeMenu.Enabled; }
            set { toolPopualizeMenu.Enabled = value; }
        }

        /// <summary>
        /// 高级搜索
        /// </summary>
        [System.ComponentModel.Category("自定义-工具")]
        [System.ComponentModel.Description("高级搜索")]
        public bool ToolAdvancedFindEnable
        {
            // toolAdvancedFindMenu and toolStripSeparator41 before it are created hidden. As with
            // the other hidden items, enabling it does not show it.
            get { return toolAdvancedFindMenu.Enabled; }
            set { toolAdvancedFindMenu.Enabled = value; }
        }

        /// <summary>
        /// 关键词推荐
        /// </summary>
        [System.ComponentModel.Category("自定义-工具")]
        [System.ComponentModel.Description("关键词推荐")]
        public bool ToolWordRecommendEnable
        {
            // toolWordRecommendMenu is the one tool entry built without AutoToolTip and without
            // the 3-pixel top margin. Its clicks raise ToolWordRecommendEvent in MenuItem_Click.
            get { return toolWordRecommendMenu.Enabled; }
            set { toolWordRecommendMenu.Enabled = value; }
        }

        /// <summary>
        /// 关键词分组
        /// </summary>
        [System.ComponentModel.Category("自定义-工具")]
        [System.ComponentModel.Description("关键词分组")]
        public bool ToolWordGroupEnable
        {
            get { return toolWordGroupMenu.Enabled; }
            set { toolWordGroupMenu.Enabled = value; }
        }


        #endregion
        #endregion

        #region 控件属性

        #region 文件菜单

        /// <summary>
        /// 文件
        /// </summary>
        [System.ComponentModel.Category("自定义-文件")]
        [System.ComponentModel.Description("文件")]
        public string FileText
        {
            // Unlike the item properties, this writes the Text of fileButton, and RefreshMenu
            // tells the clicked button apart from the others by that Text. If two buttons were
            // given the same caption, for example both set to 文件, clicking either would leave both
            // untouched in RefreshMenu instead of resetting the other.
            get { return fileButton.Text; }
            set { fileButton.Text = value; }
        }


        /// <summary>
        /// 账户管理
        /// </summary>
        [System.ComponentModel.Category("自定义-文件")]
        [System.ComponentModel.Description("账户管理")]
        public string FileAccountManagerText
        {
            // fileAccountManagerMenu has AutoToolTip turned on, so while its ToolTipText is empty
            // the text set here also serves as its tooltip text.
            get { return fileAccountManagerMenu.Text; }
            set { fileAccountManagerMenu.Text = value; }
        }


        /// <summary>
        /// 导出账户信息
        /// </summary>
        [System.ComponentModel.Category("自定义-文件")]
        [System.ComponentModel.Description("导出账户信息")]
        public string FileExportAccountText
        {
            // fileExportAccountMenu has AutoToolTip off, so a new caption changes only the label.
            get { return fileExportAccountMenu.Text; }
            set { fileExportAccountMenu.Text = value; }
        }


        /// <summary>
        /// 导入物料信息
        /// </summary>
        [System.ComponentModel.Category("自定义-文件")]
        [System.ComponentModel.Description("导入物料信息")]
        public string FileImportFileText
        {
            // fileImportFileMenu is a parent entry. It has no click handler and only opens its
            // submenu of four entries, one of them hidden, so renaming it changes the submenu
            // heading and raises nothing.
            get { return fileImportFileMenu.Text; }
            set { fileImportFileMenu.Text = value; }
        }

        /// <summary>
        /// 导入物料信息-新增物料
        /// </summary>
        [System.ComponentModel.Category("自定义-文件")]
        [System.ComponentModel.Description("导入物料信息-新增物料")]
        public string FileAddFileText
        {
            get { return fileAddFileMenu.Text; }
            set { fileAddFileMenu.Text = value; }
        }


        /// <summary>
        /// 导入物料信息-修改物料
        /// </summary>
        [System.ComponentModel.Category("自定义-文件")]
        [System.ComponentModel.Description("导入物料信息-修改物料")]
        public string FileModifyFileText
        {
            get { return fileModifyFileMenu.Text; }
            set { fileModifyFileMenu.Text = value; }
        }


        /// <summary>
        /// 导入物料信息-转移物料
        /// </summary>
        [System.ComponentModel.Category("自定义-文件")]
        [System.ComponentModel.Description("导入物料信息-转移物料")]
        public string FileMoveFileText
        {
            // Renames an item that is created hidden. The new text is stored but is not seen until
            // the item is shown.
            get { return fileMoveFileMenu.Text; }
            set { fileMoveFileMenu.Text = value; }
        }


        /// <summary>
        /// 导入物料信息-从其他平台导入物料
        /// </summary>
        [System.ComponentModel.Category("自定义-文件")]
        [System.ComponentModel.Description("导入物料信息-从其他平台导入物料")]
        public string FileImportFileFormOtherText
        {
            get { return fileImportFileFormOtherMenu.Text; }
            set { fileImportFileFormOtherMenu.Text = value; }
        }


        /// <summary>
        /// 导出账户摘要
        /// </summary>
        [System.ComponentModel.Category("自定义-文件")]
        [System.ComponentModel.Description("导出账户摘要")]
        public string FileExportAccountAbstractText
        {
            get { return fileExportAccountAbstractMenu.Text; }
            set { fileExportAccountAbstractMenu.Text = value; }
        }


        /// <summary>
        /// 导出账户统计报告
        /// </summary>
        [System.ComponentModel.Category("自定义-文件")]
        [System.ComponentModel.Description("导出账户统计报告")]
        public string FileExportAccountReportText
        {
            get { return fileExportAccountReportMenu.Text; }
            set { fileExportAccountReportMenu.Text = value; }
        }


        /// <summary>
        /// 账户备份
        /// </summary>
        [System.ComponentModel.Category("自定义-文件")]
        [System.ComponentModel.Description("账户备份")]
        public string FileAccountBackUpText
        {
            // Parent of the backup submenu. Like the other parent entries, it has no click
            // handler, so only its caption can be changed here.
            get { return fileAccountBackUpMenu.Text; }
            set { fileAccountBackUpMenu.Text = value; }
        }


        /// <summary>
        /// 账户备份-导出账户备份
        /// </summary>
        [System.ComponentModel.Category("自定义-文件")]
        [System.ComponentModel.Description("账户备份-导出账户备份")]
        public string FileExportAccountBackUpText
        {
            get { return fileExportAccountBackUpMenu.Text; }
            set { fileExportAccountBackUpMenu.Text = value; }
        }


        /// <summary>
        /// 账户备份-导入账户备份
        /// </summary>
        [System.ComponentModel.Category("自定义-文件")]
        [System.ComponentModel.Description("账户备份-导入账户备份")]
        public string FileImportAccountBackUpText
        {
            get { return fileImportAccountBackUpMenu.Text; }
            set { fileImportAccountBackUpMenu.Text = value; }
        }


        /// <summary>
        /// 退出
        /// </summary>
        [System.ComponentModel.Category("自定义-文件")]
        [System.ComponentModel.Description("退出")]
        public string FileExitText
        {
            // fileExitMenu is the last entry of fileMenu, below toolStripSeparator10. It has
            // AutoToolTip on, so while its ToolTipText is empty this text also serves as its
            // tooltip text.
            get { return fileExitMenu.Text; }
            set { fileExitMenu.Text = value; }
        }

        #endregion

        #region 编辑菜单

        /// <summary>
        /// 编辑
        /// </summary>
        [System.ComponentModel.Category("自定义-编辑")]
        [System.ComponentModel.Description("编辑")]
        public string EditText
        {
            // The same Text-based matching described for FileText applies to editButton. The
            // button keeps the fixed 90-pixel width and the location given in InitializeComponent,
            // so a longer caption is not given more room here.
            get { return editButton.Text; }
            set { editButton.Text = value; }
        }


        /// <summary>
        /// 剪切
        /// </summary>
        [System.ComponentModel.Category("自定义-编辑")]
        [System.ComponentModel.Description("剪切")]
        public string EditCutText
        {
            // The caption changes independently of the Ctrl+X shortcut, which stays assigned
            // whatever text is set here.
            get { return editCutMenu.Text; }
            set { editCutMenu.Text = value; }
        }


        /// <summary>
        /// 复制
        /// </summary>
        [System.ComponentModel.Category("自定义-编辑")]
        [System.ComponentModel.Description("复制")]
        public string EditCopyText
        {
            get { return editCopyMenu.Text; }
            set { editCopyMenu.Text = value; }
        }


        /// <summary>
        /// 粘贴
        /// </summary>
        [System.ComponentModel.Category("自定义-编辑")]
        [System.ComponentModel.Description("粘贴")]
        public string EditPasteText
        {
            // Because editPasteMenu has AutoSize off, a longer caption set here is drawn inside
            // the fixed 152 by 25 box rather than widening the item.
            get { return editPasteMenu.Text; }
            set { editPasteMenu.Text = value; }
        }


        /// <summary>
        /// 删除
        /// </summary>
        [System.ComponentModel.Category("自定义-编辑")]
        [System.ComponentModel.Description("删除")]
        public string EditDeleteText
        {
            get { return editDeleteMenu.Text; }
            set { editDeleteMenu.Text = value; }
        }


        /// <summary>
        /// 高级编辑
        /// </summary>
        [System.ComponentModel.Category("自定义-编辑")]
        [System.ComponentModel.Description("高级编辑")]
        public string EditOtherText
        {
            // editOtherMenu is a parent entry with no click handler. Its text is the heading of
            // the advanced-edit submenu.
            get { return editOtherMenu.Text; }
            set { editOtherMenu.Text = value; }
        }


        /// <summary>
        /// 高级编辑-文字替换
        /// </summary>
        [System.ComponentModel.Category("自定义-编辑")]
        [System.ComponentModel.Description("高级编辑-文字替换")]
        public string EditWordReplaceText
        {
            get { return editWordReplaceMenu.Text; }
            set { editWordReplaceMenu.Text = value; }
        }


        /// <summary>
        /// 高级编辑-前后缀添加
        /// </summary>
        [System.ComponentModel.Category("自定义-编辑")]
        [System.ComponentModel.Description("高级编辑-前后缀添加")]
        public string EditTrimInsertText
        {
            get { return editTrimInsertMenu.Text; }
            set { editTrimInsertMenu.Text = value; }
        }


        /// <summary>
        /// 高级编辑-高级网址更改
        /// </summary>
        [System.ComponentModel.Category("自定义-编辑")]
        [System.ComponentModel.Description("高级编辑-高级网址更改")]
        public string EditURLModifyText
        {
            get { return editURLModifyMenu.Text; }
            set { editURLModifyMenu.Text = value; }
        }


        /// <summary>
        /// 高级编辑-高级出价更改
        /// </summary>
        [System.ComponentModel.Category("自定义-编辑")]
        [System.ComponentModel.Description("高级编辑-高级出价更改")]
        public string EditPriceModifyText
        {
            get { return editPriceModifyMenu.Text; }
            set { editPriceModifyMenu.Text = value; }
        }

        #endregion


        #region 上传/下载菜单

        /// <summary>
        /// 上传/下载
        /// </summary>
        [System.ComponentModel.Category("自定义-上传/下载")]
        [System.ComponentModel.Description("上传/下载")]
        public string UpDownText
        {
            // updateButton is 126 pixels wide instead of 90, and toolButton is placed right after
            // it: 180 + 126 = 306. Locations are fixed in InitializeComponent and nothing here
            // recalculates them, so a caption needing a different width does not move toolButton.
            get { return updateButton.Text; }
            set { updateButton.Text = value; }
        }


        /// <summary>
        /// 线上账户信息下载
        /// </summary>
        [System.ComponentModel.Category("自定义-上传/下载")]
        [System.ComponentModel.Description("线上账户信息下载")]
        public string UpdateAccountText
        {
            get { return updateAccountMenu.Text; }
            set { updateAccountMenu.Text = value; }
        }

        /// <summary>
        /// 获取最近更新
        /// </summary>
        [System.ComponentModel.Category("自定义-上传/下载")]
        [System.ComponentModel.Description("获取最近更新")]
        public string UpdateLatelyText
        {
            // Text for the hidden updateLatelyMenu. It is stored on the item but not seen while
            // the item stays hidden.
            get { return updateLatelyMenu.Text; }
            set { updateLatelyMenu.Text = value; }
        }

        /// <summary>
        /// 更新状态及质量度
        /// </summary>
        [System.ComponentModel.Category("自定义-上传/下载")]
        [System.ComponentModel.Description("更新状态及质量度")]
        public string UpdateQualityText
        {
            get { return updateQualityMenu.Text; }
            set { updateQualityMenu.Text = value; }
        }

        /// <summary>
        /// 检查和发布更改
        /// </summary>
        [System.ComponentModel.Category("自定义-上传/下载")]
        [System.ComponentModel.Description("检查和发布更改")]
        public string UpdateCheckAndPublishText
        {
            get { return updateCheckAndPublishMenu.Text; }
            set { updateCheckAndPublishMenu.Text = value; }
        }

        #endregion

        #region 工具菜单

        /// <summary>
        /// 工具
        /// </summary>
        [System.ComponentModel.Category("自定义-工具")]
        [System.ComponentModel.Description("工具")]
        public string ToolText
        {
            // toolButton is the last button, at X 306. Its Text is the value RefreshMenu leaves
            // untouched when the tool drop-down is opened.
            get { return toolButton.Text; }
            set { toolButton.Text = value; }
        }

        /// <summary>
        /// 查询重复关键词
        /// </summary>
        [System.ComponentModel.Category("自定义-工具")]
        [System.ComponentModel.Description("查询重复关键词")]
        public string ToolFindRepeatWordText
        {
            get { return toolFindRepeatWordMenu.Text; }
            set { toolFindRepeatWordMenu.Text = value; }
        }

        /// <summary>
        /// 推广实况
        /// </summary>
        [System.ComponentModel.Category("自定义-工具")]
        [System.ComponentModel.Description("推广实况")]
        public string ToolPopualizeText
        {
            get { return toolPopualizeMenu.Text; }
            set { toolPopualizeMenu.Text = value; }
        }

        /// <summary>
        /// 高级搜索
        /// </summary>
        [System.ComponentModel.Category("自定义-工具")]
        [System.ComponentModel.Description("高级搜索")]
        public string ToolAdvancedFindText
        {
            // Text for the hidden toolAdvancedFindMenu. Changing it has no visible effect until
            // the item is shown.
            get { return toolAdvancedFindMenu.Text; }
            set { toolAdvancedFindMenu.Text = value; }
        }

        /// <summary>
        /// 关键词分组
        /// </summary>
        [System.ComponentModel.Category("自定义-工具")]
        [System.ComponentModel.Description("关键词分组")]
        public string ToolWordGroupText
        {
            get { return toolWordGroupMenu.Text; }
            set { toolWordGroupMenu.Text = value; }
        }


        /// <summary>
        /// 关键词推荐
        /// </summary>
        [System.ComponentModel.Category("自定义-工具")]
        [System.ComponentModel.Description("关键词推荐")]
        public string ToolWordRecommendText
        {
            // Last of the caption properties. Like the others, it does no checks and writes
            // whatever it receives straight to the item.
            get { return toolWordRecommendMenu.Text; }
            set { toolWordRecommendMenu.Text = value; }
        }

        #endregion

        #region 文件菜单属性

        /// <summary>
        /// 账户管理
        /// </summary>
        [System.ComponentModel.Category("自定义-文件")]
        [System.ComponentModel.Description("账户管理")]
        public Image FileAccountManagerImage
        {
            // Image properties keep nothing themselves: getter and setter go straight to the
            // item's Image. The four top-level drop-downs are created with ShowImageMargin set to
            // false, so how an image on one of their direct entries is drawn also depends on that
            // setting and on the renderer assigned in the constructor.
            get { return fileAccountManagerMenu.Image; }
            set { fileAccountManagerMenu.Image = value; }
        }


        /// <summary>
        /// 导出账户信息
        /// </summary>
        [System.ComponentModel.Category("自定义-文件")]
        [System.ComponentModel.Description("导出账户信息")]
        public Image FileExportAccountImage
        {
            get { return fileExportAccountMenu.Image; }
            set { fileExportAccountMenu.Image = value; }
        }


        /// <summary>
        /// 导入物料信息-新增物料
        /// </summary>
        [System.ComponentModel.Category("自定义-文件")]
        [System.ComponentModel.Description("导入物料信息-新增物料")]
        public Image FileAddFileImage
        {
            // fileAddFileMenu lives in a submenu drop-down whose ShowImageMargin is not set to
            // false in InitializeComponent, unlike fileMenu. Its images are therefore subject to
            // different margin settings from the top-level entries.
            get { return fileAddFileMenu.Image; }
            set { fileAddFileMenu.Image = value; }
        }


        /// <summary>
        /// 导入物料信息-修改物料
        /// </summary>
        [System.ComponentModel.Category("自定义-文件")]
        [System.ComponentModel.Description("导入物料信息-修改物料")]
        public Image FileModifyFileImage
        {
            get { return fileModifyFileMenu.Image; }
            set { fileModifyFileMenu.Image = value; }
        }


        /// <summary>
        /// 导入物料信息-转移物料
        /// </summary>
        [System.ComponentModel.Category("自定义-文件")]
        [System.ComponentModel.Description("导入物料信息-转移物料")]
        public Image FileMoveFileImage
        {
            // Image for the hidden fileMoveFileMenu. It is stored but not seen while the item
            // stays hidden.
            get { return fileMoveFileMenu.Image; }
            set { fileMoveFileMenu.Image = value; }
        }


        /// <summary>
        /// 导入物料信息-从其他平台导入物料
        /// </summary>
        [System.ComponentModel.Category("自定义-文件")]
        [System.ComponentModel.Description("导入物料信息-从其他平台导入物料")]
        public Image FileImportFileFormOtherImage
        {
            get { return fileImportFileFormOtherMenu.Image; }
            set { fileImportFileFormOtherMenu.Image = value; }
        }


        /// <summary>
        /// 导出账户摘要
        /// </summary>
        [System.ComponentModel.Category("自定义-文件")]
        [System.ComponentModel.Description("导出账户摘要")]
        public Image FileExportAccountAbstractImage
        {
            get { return fileExportAccountAbstractMenu.Image; }
            set { fileExportAccountAbstractMenu.Image = value; }
        }


        /// <summary>
        /// 导出账户统计报告
        /// </summary>
        [System.ComponentModel.Category("自定义-文件")]
        [System.ComponentModel.Description("导出账户统计报告")]
        public Image FileExportAccountReportImage
        {
            get { return fileExportAccountReportMenu.Image; }
            set { fileExportAccountReportMenu.Image = value; }
        }


        /// <summary>
        /// 账户备份-导出账户备份
        /// </summary>
        [System.ComponentModel.Category("自定义-文件")]
        [System.ComponentModel.Description("账户备份-导出账户备份")]
        public Image FileExportAccountBackUpImage
        {
            // Sets the image of the first backup-submenu entry. That submenu, like the material
            // one, does not get ShowImageMargin false from InitializeComponent.
            get { return fileExportAccountBackUpMenu.Image; }
            set { fileExportAccountBackUpMenu.Image = value; }
        }


        /// <summary>
        /// 账户备份-导入账户备份
        /// </summary>
        [System.ComponentModel.Category("自定义-文件")]
        [System.ComponentModel.Description("账户备份-导入账户备份")]
        public Image FileImportAccountBackUpImage
        {
            get { return fileImportAccountBackUpMenu.Image; }
            set { fileImportAccountBackUpMenu.Image = value; }
        }


        /// <summary>
        /// 退出
        /// </summary>
        [System.ComponentModel.Category("自定义-文件")]
        [System.ComponentModel.Description("退出")]
        public Image FileExitImage
        {
            get { return fileExitMenu.Image; }
            set { fileExitMenu.Image = value; }
        }

        #endregion

        #region 编辑菜单属性



        /// <summary>
        /// 剪切
        /// </summary>
        [System.ComponentModel.Category("自定义-编辑")]
        [System.ComponentModel.Description("剪切")]
        public Image EditCutImage
        {
            // Setting an image here leaves the Ctrl+X shortcut on the same item unchanged.
            get { return editCutMenu.Image; }
            set { editCutMenu.Image = value; }
        }



        /// <summary>
        /// 复制
        /// </summary>
        [System.ComponentModel.Category("自定义-编辑")]
        [System.ComponentModel.Description("复制")]
        public Image EditCopyImage
        {
            get { return editCopyMenu.Image; }
            set { editCopyMenu.Image = value; }
        }


        /// <summary>
        /// 粘贴
        /// </summary>
        [System.ComponentModel.Category("自定义-编辑")]
        [System.ComponentModel.Description("粘贴")]
        public Image EditPasteImage
        {
            get { return editPasteMenu.Image; }
            set { editPasteMenu.Image = value; }
        }


        /// <summary>
        /// 删除
        /// </summary>
        [System.ComponentModel.Category("自定义-编辑")]
        [System.ComponentModel.Description("删除")]
        public Image EditDeleteImage
        {
            get { return editDeleteMenu.Image; }
            set { editDeleteMenu.Image = value; }
        }

        /// <summary>
        /// 高级编辑-文字替换
        /// </summary>
        [System.ComponentModel.Category("自定义-编辑")]
        [System.ComponentModel.Description("高级编辑-文字替换")]
        public Image EditWordReplaceImage
        {
            // The four advanced-edit entries sit in the editOtherMenu submenu, another drop-down
            // that does not get ShowImageMargin false in InitializeComponent.
            get { return editWordReplaceMenu.Image; }
            set { editWordReplaceMenu.Image = value; }
        }


        /// <summary>
        /// 高级编辑-前后缀添加
        /// </summary>
        [System.ComponentModel.Category("自定义-编辑")]
        [System.ComponentModel.Description("高级编辑-前后缀添加")]
        public Image EditTrimInsertImage
        {
            get { return editTrimInsertMenu.Image; }
            set { editTrimInsertMenu.Image = value; }
        }




        /// <summary>
        /// 高级编辑-高级网址更改
        /// </summary>
        [System.ComponentModel.Category("自定义-编辑")]
        [System.ComponentModel.Description("高级编辑-高级网址更改")]
        public Image EditURLModifyImage
        {
            get { return editURLModifyMenu.Image; }
            set { editURLModifyMenu.Image = value; }
        }


        /// <summary>
        /// 高级编辑-高级出价更改
        /// </summary>
        [System.ComponentModel.Category("自定义-编辑")]
        [System.ComponentModel.Description("高级编辑-高级出价更改")]
        public Image EditPriceModifyImage
        {
            get { return editPriceModifyMenu.Image; }
            set { editPriceModifyMenu.Image = value; }
        }


        #endregion

        #region 上传/下载菜单属性

        /// <summary>
        /// 线上账户信息下载
        /// </summary>
        [System.ComponentModel.Category("自定义-上传/下载")]
        [System.ComponentModel.Description("线上账户信息下载")]
        public Image UpdateAccountImage
        {
            get { return updateAccountMenu.Image; }
            set { updateAccountMenu.Image = value; }
        }

        /// <summary>
        /// 获取最近更新
        /// </summary>
        [System.ComponentModel.Category("自定义-上传/下载")]
        [System.ComponentModel.Description("获取最近更新")]
        public Image UpdateLatelyImage
        {
            // Image for the hidden updateLatelyMenu. It is not seen while the item stays hidden.
            get { return updateLatelyMenu.Image; }
            set { updateLatelyMenu.Image = value; }
        }

        /// <summary>
        /// 更新状态及质量度
        /// </summary>
        [System.ComponentModel.Category("自定义-上传/下载")]
        [System.ComponentModel.Description("更新状态及质量度")]
        public Image UpdateQualityImage
        {
            get { return updateQualityMenu.Image; }
            set { updateQualityMenu.Image = value; }
        }

        /// <summary>
        /// 检查和发布更改
        /// </summary>
        [System.ComponentModel.Category("自定义-上传/下载")]
        [System.ComponentModel.Description("检查和发布更改")]
        public Image UpdateCheckAndPublishImage
        {
            get { return updateCheckAndPublishMenu.Image; }
            set { updateCheckAndPublishMenu.Image = value; }
        }

        #endregion

        #region 工具菜单属性

        /// <summary>
        /// 查询重复关键词
        /// </summary>
        [System.ComponentModel.Category("自定义-工具")]
        [System.ComponentModel.Description("查询重复关键词")]
        public Image ToolFindRepeatWordImage
        {
            get { return toolFindRepeatWordMenu.Image; }
            set { toolFindRepeatWordMenu.Image = value; }
        }

        /// <summary>
        /// 推广实况
        /// </summary>
        [System.ComponentModel.Category("自定义-工具")]
        [System.ComponentModel.Description("推广实况")]
        public Image ToolPopualizeMenuImage
        {
            // This one is named ToolPopualizeMenuImage, while its Text and Enable counterparts are
            // ToolPopualizeText and ToolPopualizeEnable. Code or designer settings that use it
            // must match this exact name.
            get { return toolPopualizeMenu.Image; }
            set { toolPopualizeMenu.Image = value; }
        }

        /// <summary>
        /// 高级搜索
        /// </summary>
        [System.ComponentModel.Category("自定义-工具")]
        [System.ComponentModel.Description("高级搜索")]
        public Image ToolAdvancedFindImage
        {
            // Image for the hidden toolAdvancedFindMenu. It is not seen while the item stays
            // hidden.
            get { return toolAdvancedFindMenu.Image; }
            set { toolAdvancedFindMenu.Image = value; }
        }

        /// <summary>
        /// 关键词分组
        /// </summary>
        [System.ComponentModel.Category("自定义-工具")]
        [System.ComponentModel.Description("关键词分组")]
        public Image ToolWordGroupImage
        {
            get { return toolWordGroupMenu.Image; }
            set { toolWordGroupMenu.Image = value; }
        }


        /// <summary>
        /// 关键词推荐
        /// </summary>
        [System.ComponentModel.Category("自定义-工具")]
        [System.ComponentModel.Description("关键词推荐")]
        public Image ToolWordRecommendImage
        {
            // Last of the forwarding properties. None of them check input, so null is passed
            // straight to the item, and for an Image that means the item shows no image.
            get { return toolWordRecommendMenu.Image; }
            set { toolWordRecommendMenu.Image = value; }
        }

        #endregion
        #endregion

        #region MenuEvent事件

        /// <summary>
        /// 菜单按钮点击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Button_Click(object sender, EventArgs e)
        {
            // Button_Click is attached only to the four MenuButtons in InitializeComponent, so
            // this cast is expected to succeed. Any other sender type would leave menu null, and
            // the next line would throw.
            MenuButton menu = sender as MenuButton;
            // Runs before any drop-down is shown. Every button whose Text differs from the clicked
            // one is put back to MenuState.Default, and this call leaves the clicked button's own
            // Mode unchanged.
            RefreshMenu(menu.Text);
            // The target is chosen by Name, not by reference, testing fileButton, editButton,
            // updateButton and toolButton in that order, so the first matching branch wins.
            if (menu.Name == fileButton.Name)
            {
                // Coordinates are in this control's client space. fileButton sits at (0, 0) with
                // height 48, so fileMenu opens at (0, 48), flush under the button's left edge.
                fileMenu.Show(this, menu.Location.X, menu.Location.Y + menu.Height);
            }
            else if (menu.Name == editButton.Name)
            {
                // editButton is at (90, 0) with height 48, which puts editMenu at (90, 48).
                editMenu.Show(this, menu.Location.X, menu.Location.Y + menu.Height);
            }
            else if (menu.Name == updateButton.Name)
            {
                // updateButton is at (180, 0), so updateMenu opens at (180, 48), under the wider
                // 126-pixel button.
                updateMenu.Show(this, menu.Location.X, menu.Location.Y + menu.Height);
            }
            else if (menu.Name == toolButton.Name)
            {
                // toolButton is at (306, 0), which places toolMenu at (306, 48). A sender matching
                // none of the four names shows nothing, although RefreshMenu has already run.
                toolMenu.Show(this, menu.Location.X, menu.Location.Y + menu.Height);
            }
        }

        /// <summary>
        /// 刷新菜单
        /// </summary>
        /// <param name="text"></param>
        public void RefreshMenu(string text)
        {
            // Public, so a host may call it directly. The comparison is on Text. For example, with
            // editButton clicked and its Text 编辑, fileButton (文件), updateButton (上传/下载) and
            // toolButton (工具) are set to Default and editButton is skipped. A text that matches no
            // button resets all four.
            if (fileButton.Text != text)
            {
                fileButton.Mode = MenuState.Default;
            }
            if (editButton.Text != text)
            {
                editButton.Mode = MenuState.Default;
            }
            if (updateButton.Text != text)
            {
                updateButton.Mode = MenuState.Default;
            }
            if (toolButton.Text != text)
            {
                // This method never moves a button into any state other than Default. It only
                // brings the non-matching buttons back.
                toolButton.Mode = MenuState.Default;
            }
        }

        /// <summary>
        /// 菜单失去焦点刷新菜单
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void contextMenuStrip1_Closing(object sender, ToolStripDropDownClosingEventArgs e)
        {
            // Attached to the Closing event of all four drop-downs. The empty string matches a
            // button only if its Text has been set to empty, so every other button returns to
            // Default whenever a drop-down closes, whatever the reason. This handler never sets
            // e.Cancel, so it does not block the close.
            RefreshMenu("");
        }


        /// <summary>
        /// 菜单子项事件点击
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MenuItem_Click(object sender, EventArgs e)
        {
            // Every item with a click handler in InitializeComponent points here. The parent
            // entries fileImportFileMenu, fileAccountBackUpMenu and editOtherMenu have none, so
            // they never reach this method. As in Button_Click, a sender that is not a
            // ToolStripMenuItem would leave item null, and the first comparison would throw.
            ToolStripMenuItem item = sender as ToolStripMenuItem;
            // Dispatch is a chain of Name comparisons that stops at the first match. The designer
            // names all differ, so each click raises at most one event. Every branch checks its
            // event for null first, so a click with no subscriber does nothing. Each passes the
            // menu item as sender with a new EventArgs, so a shared handler can tell items apart
            // by sender. An item later wired to this handler needs its own branch here, or its
            // clicks raise nothing.
            if (item.Name == fileAccountManagerMenu.Name)
            {
                //文件-账户管理
                if (FileAccountManagerEvent != null) FileAccountManagerEvent(item, new System.EventArgs());
            }
            else if (item.Name == fileExportAccountMenu.Name)
            {
                //文件-导出账户信息
                if (FileExportAccountEvent != null) FileExportAccountEvent(item, new System.EventArgs());
            }
            else if (item.Name == fileAddFileMenu.Name)
            {
                //文件-导入物料信息-新增物料
                if (FileAddFileEvent != null) FileAddFileEvent(item, new System.EventArgs());
            }
            else if (item.Name == fileModifyFileMenu.Name)
            {
                //文件-导入物料信息-修改物料
                if (FileModifyFileEvent != null) FileModifyFileEvent(item, new System.EventArgs());
            }
            else if (item.Name == fileMoveFileMenu.Name)
            {
                //文件-导入物料信息-转移物料
                if (FileMoveFileEvent != null) FileMoveFileEvent(item, new System.EventArgs());
            }
            else if (item.Name == fileImportFileFormOtherMenu.Name)
            {
                //文件-导入物料信息-从其他平台导入物料
                if (FileImportFileFormOtherEvent != null) FileImportFileFormOtherEvent(item, new System.EventArgs());
            }
            else if (item.Name == fileExportAccountAbstractMenu.Name)
            {
                //文件-导出账户摘要
                if (FileExportAccountAbstractEvent != null) FileExportAccountAbstractEvent(item, new System.EventArgs());
            }
            else if (item.Name == fileExportAccountReportMenu.Name)
            {
                //文件-导出账户统计报告
                if (FileExportAccountReportEvent != null) FileExportAccountReportEvent(item, new System.EventArgs());
            }
            else if (item.Name == fileExportAccountBackUpMenu.Name)
            {
                //文件-账户备份-导出账户备份
                if (FileExportAccountBackUpEvent != null) FileExportAccountBackUpEvent(item, new System.EventArgs());
            }
            else if (item.Name == fileImportAccountBackUpMenu.Name)
            {
                //文件-账户备份-导入账户备份
                if (FileImportAccountBackUpEvent != null) FileImportAccountBackUpEvent(item, new System.EventArgs());
            }
            else if (item.Name == fileExitMenu.Name)
            {
                //文件-退出
                if (FileExitEvent != null) FileExitEvent(item, new System.EventArgs());
            }
            else if (item.Name == editCutMenu.Name)
            {
                //编辑-剪切
                if (EditCutEvent != null) EditCutEvent(item, new System.EventArgs());
            }
            else if (item.Name == editCopyMenu.Name)
            {
                //编辑-复制
                if (EditCopyEvent != null) EditCopyEvent(item, new System.EventArgs());
            }
            else if (item.Name == editPasteMenu.Name)
            {
                //编辑-粘贴
                if (EditPasteEvent != null) EditPasteEvent(item, new System.EventArgs());
            }
            else if (item.Name == editDeleteMenu.Name)
            {
                //编辑-删除
                if (EditDeleteEvent != null) EditDeleteEvent(item, new System.EventArgs());
            }
            else if (item.Name == editWordReplaceMenu.Name)
            {
                //编辑-高级编辑-文字替换
                if (EditWordReplaceEvent != null) EditWordReplaceEvent(item, new System.EventArgs());
            }
            else if (item.Name == editTrimInsertMenu.Name)
            {
                //编辑-高级编辑-前后缀添加
                if (EditTrimInsertEvent != null) EditTrimInsertEvent(item, new System.EventArgs());
            }
            else if (item.Name == editURLModifyMenu.Name)
            {
                //编辑-高级编辑-高级网址更改
                if (EditURLModifyEvent != null) EditURLModifyEvent(item, new System.EventArgs());
            }
            else if (item.Name == editPriceModifyMenu.Name)
            {
                //编辑-高级编辑-高级出价更改
                if (EditPriceModifyEvent != null) EditPriceModifyEvent(item, new System.EventArgs());
            }
            else if (item.Name == updateAccountMenu.Name)
            {
                //上传/下载-线上账户信息下载
                if (UpdateAccountEvent != null) UpdateAccountEvent(item, new System.EventArgs());
            }
            else if (item.Name == updateLatelyMenu.Name)
            {
                //上传/下载-获取最近更新
                if (UpdateLatelyEvent != null) UpdateLatelyEvent(item, new System.EventArgs());
            }
            else if (item.Name == updateQualityMenu.Name)
            {
                //上传/下载-更新状态及质量度
                if (UpdateQualityEvent != null) UpdateQualityEvent(item, new System.EventArgs());
            }
            else if (item.Name == updateCheckAndPublishMenu.Name)
            {
                //上传/下载-检查和发布更改
                if (UpdateCheckAndPublishEvent != null) UpdateCheckAndPublishEvent(item, new System.EventArgs());
            }
            else if (item.Name == toolFindRepeatWordMenu.Name)
            {
                //工具-查询重复关键词
                if (ToolFindRepeatWordEvent != null) ToolFindRepeatWordEvent(item, new System.EventArgs());
            }
            else if (item.Name == toolAdvancedFindMenu.Name)
            {
                //工具-高级搜索
                if (ToolAdvancedFindEvent != null) ToolAdvancedFindEvent(item, new System.EventArgs());
            }
            else if (item.Name == toolWordGroupMenu.Name)
            {
                //工具-关键词分组
                if (ToolWordGroupEvent != null) ToolWordGroupEvent(item, new System.EventArgs());
            }
            else if (item.Name == toolPopualizeMenu.Name)
            {
                //工具-推广实况
                if (ToolPopualizeEvent != null) ToolPopualizeEvent(item, new System.EventArgs());
            }
            else if (item.Name == toolWordRecommendMenu.Name)
            {
                //工具-关键词推荐
                if (ToolWordRecommendEvent != null) ToolWordRecommendEvent(item, new System.EventArgs());
            }
        }

        #endregion

    }
}
