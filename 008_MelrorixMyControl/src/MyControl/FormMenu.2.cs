/*
 * Builds a horizontal bar of four MenuButton controls (file, edit, upload/download, tool), each
 * tied to its own ContextMenuStrip, and turns clicks on the leaf menu items into public events
 * that a hosting form subscribes to. The constructor lets the designer code build every control,
 * then gives all four drop-downs the renderer returned by ToolStripRendererEx.GetInstance(). A
 * button click first calls RefreshMenu to put every other button back to MenuState.Default, then
 * shows that button's menu directly beneath it. Closing any of the four menus calls RefreshMenu
 * again with an empty string. MenuItem_Click identifies the clicked item by Name and raises the
 * matching event with the item as sender. The remaining properties pass straight through to the
 * Enabled, Text or Image of one item, or to a button's Text, so a host can adjust them without
 * touching the private designer fields.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Text;
using System.Windows.Forms;

namespace Melrorix.MyControl.MyControl
{
    public partial class FormMenu : UserControl
    {
        #region 构造函数
        /// <summary>
        /// 构造函数
        /// </summary>
        public FormMenu()
        {
            // InitializeComponent has to run first: it creates the four ContextMenuStrip fields
            // that the next statements assign to, and it wires every Click and Closing handler
            // used further down. Moving the renderer lines above it would dereference null fields.
            InitializeComponent();

            // Each drop-down gets the object returned by ToolStripRendererEx.GetInstance().
            // Assigning Renderer switches the strip's RenderMode to Custom, so the Professional
            // mode the designer sets on editMenu, updateMenu and toolMenu no longer applies after
            // construction.
            fileMenu.Renderer = ToolStripRendererEx.GetInstance();
            editMenu.Renderer = ToolStripRendererEx.GetInstance();
            updateMenu.Renderer = ToolStripRendererEx.GetInstance();
            // Only the four top-level strips are assigned here. The drop-downs opened from
            // fileImportFileMenu, fileAccountBackUpMenu and editOtherMenu are separate strips
            // owned by those items and get no assignment in this constructor.
            toolMenu.Renderer = ToolStripRendererEx.GetInstance();
        }

        #endregion

        #region 文件菜单-事件

        /// <summary>
        /// 账户管理
        /// </summary>
        [Category("自定义-文件"), Description("账户管理")]
        public event EventHandler FileAccountManagerEvent;

        /// <summary>
        /// 导出账户信息
        /// </summary>
        [Category("自定义-文件"), Description("导出账户信息")]
        public event EventHandler FileExportAccountEvent;

        /// <summary>
        /// 新增物料
        /// </summary>
        [Category("自定义-文件"), Description("导入物料信息-新增物料")]
        public event EventHandler FileAddFileEvent;

        /// <summary>
        /// 修改物料
        /// </summary>
        [Category("自定义-文件"), Description("导入物料信息-修改物料")]
        public event EventHandler FileModifyFileEvent;

        /// <summary>
        /// 转移物料
        /// </summary>
        [Category("自定义-文件"), Description("导入物料信息-转移物料")]
        public event EventHandler FileMoveFileEvent;

        /// <summary>
        /// 从其他平台导入物料
        /// </summary>
        [Category("自定义-文件"), Description("导入物料信息-从其他平台导入物料")]
        public event EventHandler FileImportFileFormOtherEvent;

        /// <summary>
        /// 导出账户摘要
        /// </summary>
        [Category("自定义-文件"), Description("导出账户摘要")]
        public event EventHandler FileExportAccountAbstractEvent;

        /// <summary>
        /// 导出账户统计报告
        /// </summary>
        [Category("自定义-文件"), Description("导出账户统计报告")]
        public event EventHandler FileExportAccountReportEvent;

        /// <summary>
        /// 导出本地监控文件夹
        /// </summary>
        [Category("自定义-文件"), Description("导出本地监控文件夹")]
        public event EventHandler FileExportLocalFolderEvent;

        /// <summary>
        /// 导出账户备份
        /// </summary>
        [Category("自定义-文件"), Description("账户备份-导出账户备份")]
        public event EventHandler FileExportAccountBackUpEvent;

        /// <summary>
        /// 导入账户备份
        /// </summary>
        [Category("自定义-文件"), Description("账户备份-导入账户备份")]
        public event EventHandler FileImportAccountBackUpEvent;

        /// <summary>
        /// 退出
        /// </summary>
        [Category("自定义-文件"), Description("退出")]
        public event EventHandler FileExitEvent;

        #endregion

        #region 编辑菜单-事件

        /// <summary>
        /// 剪切
        /// </summary>
        [Category("自定义-编辑"), Description("剪切")]
        public event EventHandler EditCutEvent;

        /// <summary>
        /// 复制
        /// </summary>
        [Category("自定义-编辑"), Description("复制")]
        public event EventHandler EditCopyEvent;

        /// <summary>
        /// 粘贴
        /// </summary>
        [Category("自定义-编辑"), Description("粘贴")]
        public event EventHandler EditPasteEvent;

        /// <summary>
        /// 删除
        /// </summary>
        [Category("自定义-编辑"), Description("删除")]
        public event EventHandler EditDeleteEvent;

        /// <summary>
        /// 文字替换
        /// </summary>
        [Category("自定义-编辑"), Description("高级编辑-文字替换")]
        public event EventHandler EditWordReplaceEvent;

        /// <summary>
        /// 前后缀添加
        /// </summary>
        [Category("自定义-编辑"), Description("高级编辑-前后缀添加")]
        public event EventHandler EditTrimInsertEvent;

        /// <summary>
        /// 高级网址更改
        /// </summary>
        [Category("自定义-编辑"), Description("高级编辑-高级网址更改")]
        public event EventHandler EditURLModifyEvent;

        /// <summary>
        /// 高级出价更改
        /// </summary>
        [Category("自定义-编辑"), Description("高级编辑-高级出价更改")]
        public event EventHandler EditPriceModifyEvent;

        #endregion

        #region 上传和下载菜单-事件

        /// <summary>
        /// 线上账户信息下载
        /// </summary>
        [Category("自定义-上传/下载"), Description("线上账户信息下载")]
        public event EventHandler UpdateAccountEvent;

        /// <summary>
        /// 获取最近更新
        /// </summary>
        [Category("自定义-上传/下载"), Description("获取最近更新")]
        public event EventHandler UpdateLatelyEvent;

        /// <summary>
        /// 更新状态及质量度
        /// </summary>
        [Category("自定义-上传/下载"), Description("更新状态及质量度")]
        public event EventHandler UpdateQualityEvent;

        /// <summary>
        /// 检查和发布更改
        /// </summary>
        [Category("自定义-上传/下载"), Description("检查和发布更改")]
        public event EventHandler UpdateCheckAndPublishEvent;

        #endregion

        #region 操作菜单-事件

        /// <summary>
        /// 账户管理
        /// </summary>
        [Category("自定义- 操作"), Description("账户-账户管理")]
        public event EventHandler OptionAccountManagerEvent;

        /// <summary>
        /// 添加新的推广计划
        /// </summary>
        [Category("自定义- 操作"), Description("推广计划-添加新的推广计划")]
        public event EventHandler OptionPlanAddEvent;

        /// <summary>
        /// 删除推广计划
        /// </summary>
        [Category("自定义- 操作"), Description("推广计划-删除推广计划")]
        public event EventHandler OptionPlanDeleteEvent;

        /// <summary>
        /// 还原推广计划
        /// </summary>
        [Category("自定义- 操作"), Description("推广计划-还原推广计划")]
        public event EventHandler OptionPlanRestoreEvent;
        
        /// <summary>
        /// 添加新的推广组
        /// </summary>
        [Category("自定义- 操作"), Description("推广组-添加新的推广组")]
        public event EventHandler OptionGroupAddEvent;
        
        /// <summary>
        /// 添加或更新多个推广组
        /// </summary>
        [Category("自定义- 操作"), Description("推广组-添加或更新多个推广组")]
        public event EventHandler OptionGroupAddAndModifyEvent;
        
        /// <summary>
        /// 删除推广组
        /// </summary>
        [Category("自定义- 操作"), Description("推广组-删除推广组")]
        public event EventHandler OptionGroupDeleteEvent;
        
        /// <summary>
        /// 还原推广组
        /// </summary>
        [Category("自定义- 操作"), Description("推广组-还原推广组")]
        public event EventHandler OptionGroupRestoreEvent;

        /// <summary>
        /// 添加新的关键词
        /// </summary>
        [Category("自定义- 操作"), Description("关键词-添加新的关键词")]
        public event EventHandler OptionWordAddEvent;
        
        /// <summary>
        /// 添加或更新多个关键词
        /// </summary>
        [Category("自定义- 操作"), Description("关键词-添加或更新多个关键词")]
        public event EventHandler OptionWordAddAndModifyEvent;
        
        /// <summary>
        /// 删除关键词
        /// </summary>
        [Category("自定义- 操作"), Description("关键词-删除关键词")]
        public event EventHandler OptionWordDeleteEvent;

        /// <summary>
        /// 删除多个关键词
        /// </summary>
        [Category("自定义- 操作"), Description("关键词-删除多个关键词")]
        public event EventHandler OptionWordsDeleteEvent;
        
        /// <summary>
        /// 还原关键词
        /// </summary>
        [Category("自定义- 操作"), Description("关键词-还原关键词")]
        public event EventHandler OptionWordRestoreEvent;

        /// <summary>
        /// 添加新的创意
        /// </summary>
        [Category("自定义- 操作"), Description("创意-添加新的创意")]
        public event EventHandler OptionIdeaAddEvent;
        
        /// <summary>
        /// 添加或更新多个创意
        /// </summary>
        [Category("自定义- 操作"), Description("创意-添加或更新多个创意")]
        public event EventHandler OptionIdeaAddAndModifyEvent;
        
        /// <summary>
        /// 删除创意
        /// </summary>
        [Category("自定义- 操作"), Description("创意-删除创意")]
        public event EventHandler OptionIdeaDeleteEvent;
        
        /// <summary>
        /// 还原创意
        /// </summary>
        [Category("自定义- 操作"), Description("创意-还原创意")]
        public event EventHandler OptionIdeaRestoreEvent;

        /// <summary>
        /// 添加附加创意
        /// </summary>
        [Category("自定义- 操作"), Description("附加创意-添加附加创意")]
        public event EventHandler OptionExtraideaAddEvent;
        
        /// <summary>
        /// 批量添加/更新附加创意
        /// </summary>
        [Category("自定义- 操作"), Description("附加创意-批量添加/更新附加创意")]
        public event EventHandler OptionExtraideaAddAndModifyEvent;
        
        /// <summary>
        /// 删除附加创意
        /// </summary>
        [Category("自定义- 操作"), Description("附加创意-删除附加创意")]
        public event EventHandler OptionExtraideaDeleteEvent;
        
        /// <summary>
        /// 还原附加创意
        /// </summary>
        [Category("自定义- 操作"), Description("附加创意-还原附加创意")]
        public event EventHandler OptionExtraideaRestoreEvent;

        /// <summary>
        /// 不显示统计报告
        /// </summary>
        [Category("自定义- 操作"), Description("统计报告-不显示统计报告")]
        public event EventHandler OptionReportDisableEvent;
        
        /// <summary>
        /// 统计报告显示昨日
        /// </summary>
        [Category("自定义- 操作"), Description("统计报告-统计报告显示昨日")]
        public event EventHandler OptionReportYesterdayEvent;
        
        /// <summary>
        /// 统计报告显示今天
        /// </summary>
        [Category("自定义- 操作"), Description("统计报告-统计报告显示今天")]
        public event EventHandler OptionReportTodayEvent;
        
        /// <summary>
        /// 统计报告显示最近7天
        /// </summary>
        [Category("自定义- 操作"), Description("统计报告-统计报告显示最近7天")]
        public event EventHandler OptionReportWeekEvent;
        
        /// <summary>
        /// 统计报告显示上周
        /// </summary>
        [Category("自定义- 操作"), Description("统计报告-统计报告显示上周")]
        public event EventHandler OptionReportLastWeekEvent;
        
        /// <summary>
        /// 统计报告显示本月
        /// </summary>
        [Category("自定义- 操作"), Description("统计报告-统计报告显示本月")]
        public event EventHandler OptionReportMonthEvent;
        
        /// <summary>
        /// 统计报告显示上月
        /// </summary>
        [Category("自定义- 操作"), Description("统计报告-统计报告显示上月")]
        public event EventHandler OptionReportLastMonthEvent;
        
        /// <summary>
        /// 统计报告显示自定义
        /// </summary>
        [Category("自定义- 操作"), Description("统计报告-统计报告显示自定义")]
        public event EventHandler OptionReportUserDefinedEvent;

        #endregion

        #region 工具菜单-事件

        /// <summary>
        /// 查询重复关键词
        /// </summary>
        [Category("自定义-工具"), Description("查询重复关键词")]
        public event EventHandler ToolFindRepeatWordEvent;

        /// <summary>
        /// 高级搜素
        /// </summary>
        [Category("自定义-工具"), Description("高级搜索")]
        public event EventHandler ToolAdvancedFindEvent;

        /// <summary>
        /// 关键词推荐
        /// </summary>
        [Category("自定义-工具"), Description("关键词推荐")]
        public event EventHandler ToolRecommendWordEvent;

        /// <summary>
        /// 出价指导
        /// </summary>
        [Category("自定义-工具"), Description("出价指导")]
        public event EventHandler ToolPriceGuideEvent;

        /// <summary>
        /// 关键词推荐
        /// </summary>
        [Category("自定义- 工具"), Description("关键词推荐")]
        public event EventHandler ToolWordRecommendEvent;

        /// <summary>
        /// 关键词分组
        /// </summary>
        [Category("自定义-工具"), Description("关键词分组")]
        public event EventHandler ToolWordGroupEvent;

        /// <summary>
        /// 监控文件夹
        /// </summary>
        [Category("自定义-工具"), Description("监控文件夹")]
        public event EventHandler ToolCheckFolderEvent;

        /// <summary>
        /// 设置
        /// </summary>
        [Category("自定义-工具"), Description("设置")]
        public event EventHandler ToolOptionEvent;

        /// <summary>
        /// 推广实况
        /// </summary>
        [Category("自定义-工具"), Description("推广实况")]
        public event EventHandler ToolPopualizeEvent;

        #endregion

        #region 系统设置

        /// <summary>
        ///  系统设置
        /// </summary>
        [Category("系统设置"), Description("系统设置")]
        public event EventHandler SystemSetting;

        #endregion

        #region 文件菜单-属性

        /// <summary>
        /// 账户管理
        /// </summary>
        [Category("自定义-文件"), Description("账户管理")]
        public bool FileAccountManagerEnable
        {
            // Reads the item's Enabled flag directly. The class keeps no backing field, so the
            // value comes from fileAccountManagerMenu itself at the moment of the call.
            get
            {
                return fileAccountManagerMenu.Enabled;
            }
            set
            {
                // Setting false keeps the entry in fileMenu but stops the user's click from
                // raising Click on it. MenuItem_Click performs no enabled check of its own; it
                // relies on a disabled item never reaching it.
                fileAccountManagerMenu.Enabled = value;
            }
        }

        /// <summary>
        /// 导出账户信息
        /// </summary>
        [Category("自定义-文件"), Description("导出账户信息")]
        public bool FileExportAccountEnable
        {
            // Same pass-through pattern as FileAccountManagerEnable, applied to the second entry
            // of fileMenu.
            get
            {
                return fileExportAccountMenu.Enabled;
            }
            set
            {
                // Only this item changes. The separators above and below it keep their fixed
                // 150-by-1 size and stay shown either way.
                fileExportAccountMenu.Enabled = value;
            }
        }

        /// <summary>
        /// The dash in the Description mirrors the menu tree: fileAddFileMenu sits in the drop-down
        /// of fileImportFileMenu, not directly in fileMenu.
        /// </summary>
        [Category("自定义-文件"), Description("导入物料信息-新增物料")]
        public bool FileAddFileEnable
        {
            get
            {
                return fileAddFileMenu.Enabled;
            }
            set
            {
                // Disabling one child leaves the parent entry enabled and its submenu still
                // openable. The sibling items in that submenu keep their own state.
                fileAddFileMenu.Enabled = value;
            }
        }

        /// <summary>
        /// Second child of the import submenu, placed after toolStripSeparator11.
        /// </summary>
        [Category("自定义-文件"), Description("导入物料信息-修改物料")]
        public bool FileModifyFileEnable
        {
            get
            {
                return fileModifyFileMenu.Enabled;
            }
            set
            {
                // A false value blocks FileModifyFileEvent from this item in the same way as the
                // other Enable setters.
                fileModifyFileMenu.Enabled = value;
            }
        }

        /// <summary>
        /// The designer sets both fileMoveFileMenu and the separator before it to Visible false,
        /// and no member of this class changes Visible. While the item stays hidden, this flag has
        /// no effect on screen.
        /// </summary>
        [Category("自定义-文件"), Description("导入物料信息-转移物料")]
        public bool FileMoveFileEnable
        {
            get
            {
                return fileMoveFileMenu.Enabled;
            }
            set
            {
                // The value is still stored on the hidden item, so if the item is later shown it
                // appears in whatever state was last written here.
                fileMoveFileMenu.Enabled = value;
            }
        }

        /// <summary>
        /// Last child of the import submenu. Its preceding separator, toolStripSeparator59, stays
        /// visible, unlike the one before the move entry.
        /// </summary>
        [Category("自定义-文件"), Description("导入物料信息-从其他平台导入物料")]
        public bool FileImportFileFormOtherEnable
        {
            get
            {
                return fileImportFileFormOtherMenu.Enabled;
            }
            set
            {
                fileImportFileFormOtherMenu.Enabled = value;
            }
        }

        /// <summary>
        /// 导出账户摘要
        /// </summary>
        [Category("自定义-文件"), Description("导出账户摘要")]
        public bool FileExportAccountAbstractEnable
        {
            // Fourth entry of fileMenu, directly below the import submenu parent.
            get
            {
                return fileExportAccountAbstractMenu.Enabled;
            }
            set
            {
                fileExportAccountAbstractMenu.Enabled = value;
            }
        }

        /// <summary>
        /// 导出账户统计报告
        /// </summary>
        [Category("自定义-文件"), Description("导出账户统计报告")]
        public bool FileExportAccountReportEnable
        {
            // Fifth entry of fileMenu, the last one before the backup submenu parent.
            get
            {
                return fileExportAccountReportMenu.Enabled;
            }
            set
            {
                fileExportAccountReportMenu.Enabled = value;
            }
        }

        /// <summary>
        /// 导出账户备份
        /// </summary>
        [Category("自定义-文件"), Description("账户备份-导出账户备份")]
        public bool FileExportAccountBackUpEnable
        {
            // Child of fileAccountBackUpMenu, whose drop-down holds only this item, one separator
            // and the import-backup item.
            get
            {
                return fileExportAccountBackUpMenu.Enabled;
            }
            set
            {
                fileExportAccountBackUpMenu.Enabled = value;
            }
        }

        /// <summary>
        /// 导入账户备份
        /// </summary>
        [Category("自定义-文件"), Description("账户备份-导入账户备份")]
        public bool FileImportAccountBackUpEnable
        {
            // The backup parent has no Enable property of its own, so turning off both of its
            // children leaves the parent enabled with nothing usable inside.
            get
            {
                return fileImportAccountBackUpMenu.Enabled;
            }
            set
            {
                fileImportAccountBackUpMenu.Enabled = value;
            }
        }

        /// <summary>
        /// 退出
        /// </summary>
        [Category("自定义-文件"), Description("退出")]
        public bool FileExitEnable
        {
            // Last entry of fileMenu, below toolStripSeparator10.
            get
            {
                return fileExitMenu.Enabled;
            }
            set
            {
                // Disabling exit only stops FileExitEvent from being raised by this item.
                // MenuItem_Click never closes a window or ends the program itself.
                fileExitMenu.Enabled = value;
            }
        }

        #endregion

        #region 编辑菜单-属性

        /// <summary>
        /// 剪切
        /// </summary>
        [Category("自定义-编辑"), Description("剪切")]
        public bool EditCutEnable
        {
            // The cut item has Ctrl+X as its ShortcutKeys, and that key text is drawn beside the
            // caption whether the item is enabled or not.
            get
            {
                return editCutMenu.Enabled;
            }
            set
            {
                // Edit items use a 5-pixel top margin and zero padding, instead of the 3-pixel
                // margin used in the other menus. Toggling Enabled leaves that layout unchanged.
                editCutMenu.Enabled = value;
            }
        }

        /// <summary>
        /// 复制
        /// </summary>
        [Category("自定义-编辑"), Description("复制")]
        public bool EditCopyEnable
        {
            // Copy is bound to Ctrl+C in the designer.
            get
            {
                return editCopyMenu.Enabled;
            }
            set
            {
                editCopyMenu.Enabled = value;
            }
        }

        /// <summary>
        /// 粘贴
        /// </summary>
        [Category("自定义-编辑"), Description("粘贴")]
        public bool EditPasteEnable
        {
            // Paste is bound to Ctrl+V. Unlike its siblings it has AutoSize off and a fixed size
            // of 152 by 25.
            get
            {
                return editPasteMenu.Enabled;
            }
            set
            {
                editPasteMenu.Enabled = value;
            }
        }

        /// <summary>
        /// 删除
        /// </summary>
        [Category("自定义-编辑"), Description("删除")]
        public bool EditDeleteEnable
        {
            // Delete is bound to the plain Delete key, with no modifier.
            get
            {
                return editDeleteMenu.Enabled;
            }
            set
            {
                editDeleteMenu.Enabled = value;
            }
        }

        /// <summary>
        /// 文字替换
        /// </summary>
        [Category("自定义-编辑"), Description("高级编辑-文字替换")]
        public bool EditWordReplaceEnable
        {
            // First child in the drop-down of editOtherMenu.
            get
            {
                return editWordReplaceMenu.Enabled;
            }
            set
            {
                editWordReplaceMenu.Enabled = value;
            }
        }

        /// <summary>
        /// 前后缀添加
        /// </summary>
        [Category("自定义-编辑"), Description("高级编辑-前后缀添加")]
        public bool EditTrimInsertEnable
        {
            // Second child of the advanced-edit submenu, between separators 56 and 57.
            get
            {
                return editTrimInsertMenu.Enabled;
            }
            set
            {
                editTrimInsertMenu.Enabled = value;
            }
        }

        /// <summary>
        /// 高级网址更改
        /// </summary>
        [Category("自定义-编辑"), Description("高级编辑-高级网址更改")]
        public bool EditURLModifyEnable
        {
            // Third child of the advanced-edit submenu.
            get
            {
                return editURLModifyMenu.Enabled;
            }
            set
            {
                editURLModifyMenu.Enabled = value;
            }
        }

        /// <summary>
        /// 高级出价更改
        /// </summary>
        [Category("自定义-编辑"), Description("高级编辑-高级出价更改")]
        public bool EditPriceModifyEnable
        {
            // Last child of the advanced-edit submenu. Its state is independent of editOtherMenu,
            // which has no Enable property in this class.
            get
            {
                return editPriceModifyMenu.Enabled;
            }
            set
            {
                editPriceModifyMenu.Enabled = value;
            }
        }

        #endregion

        #region 上传和下载菜单-属性

        /// <summary>
        /// 线上账户信息下载
        /// </summary>
        [Category("自定义-上传/下载"), Description("线上账户信息下载")]
        public bool UpdateAccountEnable
        {
            // First entry of updateMenu, directly under the upload/download button.
            get
            {
                return updateAccountMenu.Enabled;
            }
            set
            {
                updateAccountMenu.Enabled = value;
            }
        }

        /// <summary>
        /// 获取最近更新
        /// </summary>
        [Category("自定义-上传/下载"), Description("获取最近更新")]
        public bool UpdateLatelyEnable
        {
            // updateLatelyMenu and toolStripSeparator14 both start with Visible false, so this
            // flag has no visible effect while the item stays hidden.
            get
            {
                return updateLatelyMenu.Enabled;
            }
            set
            {
                updateLatelyMenu.Enabled = value;
            }
        }

        /// <summary>
        /// 更新状态及质量度
        /// </summary>
        [Category("自定义-上传/下载"), Description("更新状态及质量度")]
        public bool UpdateQualityEnable
        {
            // Third entry of updateMenu; it follows the hidden recent-updates item and its hidden
            // separator.
            get
            {
                return updateQualityMenu.Enabled;
            }
            set
            {
                updateQualityMenu.Enabled = value;
            }
        }

        /// <summary>
        /// 检查和发布更改
        /// </summary>
        [Category("自定义-上传/下载"), Description("检查和发布更改")]
        public bool UpdateCheckAndPublishEnable
        {
            // Last entry of updateMenu.
            get
            {
                return updateCheckAndPublishMenu.Enabled;
            }
            set
            {
                updateCheckAndPublishMenu.Enabled = value;
            }
        }

        #endregion

        #region 工具菜单-属性

        /// <summary>
        /// 查询重复关键词
        /// </summary>
        [Category("自定义-工具"), Description("查询重复关键词")]
        public bool ToolFindRepeatWordEnable
        {
            // Fourth entry of toolMenu, after the word-group item.
            get
            {
                return toolFindRepeatWordMenu.Enabled;
            }
            set
            {
                toolFindRepeatWordMenu.Enabled = value;
            }
        }

        /// <summary>
        /// 推广实况
        /// </summary>
        [Category("自定义-工具"), Description("查询重复关键词")]
        public bool ToolPopualizeEnable
        {
            // Pass-through for the first entry of toolMenu, the promotion item.
            get
            {
                return toolPopualizeMenu.Enabled;
            }
            set
            {
                toolPopualizeMenu.Enabled = value;
            }
        }

        /// <summary>
        /// 高级搜素
        /// </summary>
        [Category("自定义-工具"), Description("高级搜索")]
        public bool ToolAdvancedFindEnable
        {
            // toolAdvancedFindMenu and toolStripSeparator41 are hidden by the designer. Like the
            // other hidden items, this flag matters only once the item is visible.
            get
            {
                return toolAdvancedFindMenu.Enabled;
            }
            set
            {
                toolAdvancedFindMenu.Enabled = value;
            }
        }

        /// <summary>
        /// 关键词推荐
        /// </summary>
        [Category("自定义-工具"), Description("关键词推荐")]
        public bool ToolWordRecommendEnable
        {
            // Unlike its siblings in toolMenu, this item keeps the default margin and has
            // AutoToolTip off. The Enabled flag behaves the same way.
            get
            {
                return toolWordRecommendMenu.Enabled;
            }
            set
            {
                toolWordRecommendMenu.Enabled = value;
            }
        }

        /// <summary>
        /// 关键词分组
        /// </summary>
        [Category("自定义-工具"), Description("关键词分组")]
        public bool ToolWordGroupEnable
        {
            // Third entry of toolMenu.
            get
            {
                return toolWordGroupMenu.Enabled;
            }
            set
            {
                toolWordGroupMenu.Enabled = value;
            }
        }

        #endregion

        #region 文件菜单Text

        /// <summary>
        /// 文件菜单名称
        /// </summary>
        [Category("自定义-文件"), Description("文件")]
        public string FileText
        {
            // Reads a MenuButton caption, not a menu item's text.
            get
            {
                return fileButton.Text;
            }
            set
            {
                // Changing this caption changes what RefreshMenu compares. Button_Click passes the
                // clicked button's Text, and every button whose Text differs is reset. The four
                // button captions should therefore stay distinct, or two buttons would be treated
                // as the same one.
                fileButton.Text = value;
            }
        }

        /// <summary>
        /// 账户管理
        /// </summary>
        [Category("自定义-文件"), Description("账户管理")]
        public string FileAccountManagerText
        {
            get
            {
                return fileAccountManagerMenu.Text;
            }
            set
            {
                // MenuItem_Click matches items by Name, so a new caption set here never changes
                // which event the item raises.
                fileAccountManagerMenu.Text = value;
            }
        }

        /// <summary>
        /// 导出账户信息
        /// </summary>
        [Category("自定义-文件"), Description("导出账户信息")]
        public string FileExportAccountText
        {
            get
            {
                return fileExportAccountMenu.Text;
            }
            set
            {
                // Caption only. The item's Name stays fileExportAccountMenu, which is what the
                // click dispatch uses.
                fileExportAccountMenu.Text = value;
            }
        }

        /// <summary>
        /// 导入物料信息
        /// </summary>
        [Category("自定义-文件"), Description("导入物料信息")]
        public string FileImportFileText
        {
            get
            {
                return fileImportFileMenu.Text;
            }
            set
            {
                // fileImportFileMenu is a submenu parent with no Click handler, so its caption is
                // the only thing this property controls.
                fileImportFileMenu.Text = value;
            }
        }

        /// <summary>
        /// Caption of the first child in the import submenu.
        /// </summary>
        [Category("自定义-文件"), Description("导入物料信息-新增物料")]
        public string FileAddFileText
        {
            get
            {
                return fileAddFileMenu.Text;
            }
            set
            {
                fileAddFileMenu.Text = value;
            }
        }

        /// <summary>
        /// Caption of the second child in the import submenu.
        /// </summary>
        [Category("自定义-文件"), Description("导入物料信息-修改物料")]
        public string FileModifyFileText
        {
            get
            {
                return fileModifyFileMenu.Text;
            }
            set
            {
                fileModifyFileMenu.Text = value;
            }
        }

        /// <summary>
        /// Caption of the hidden move entry; it shows only if the item becomes visible.
        /// </summary>
        [Category("自定义-文件"), Description("导入物料信息-转移物料")]
        public string FileMoveFileText
        {
            get
            {
                return fileMoveFileMenu.Text;
            }
            set
            {
                fileMoveFileMenu.Text = value;
            }
        }

        /// <summary>
        /// This item keeps AutoSize on, so a longer caption widens the import submenu instead of
        /// being cut at the designer width of 191.
        /// </summary>
        [Category("自定义-文件"), Description("导入物料信息-从其他平台导入物料")]
        public string FileImportFileFormOtherText
        {
            get
            {
                return fileImportFileFormOtherMenu.Text;
            }
            set
            {
                fileImportFileFormOtherMenu.Text = value;
            }
        }

        /// <summary>
        /// 导出账户摘要
        /// </summary>
        [Category("自定义-文件"), Description("导出账户摘要")]
        public string FileExportAccountAbstractText
        {
            get
            {
                return fileExportAccountAbstractMenu.Text;
            }
            set
            {
                // Caption of the fourth entry in fileMenu.
                fileExportAccountAbstractMenu.Text = value;
            }
        }

        /// <summary>
        /// 导出账户统计报告
        /// </summary>
        [Category("自定义-文件"), Description("导出账户统计报告")]
        public string FileExportAccountReportText
        {
            get
            {
                return fileExportAccountReportMenu.Text;
            }
            set
            {
                // Caption of the fifth entry in fileMenu.
                fileExportAccountReportMenu.Text = value;
            }
        }

        /// <summary>
        /// 账户备份
        /// </summary>
        [Category("自定义-文件"), Description("账户备份")]
        public string FileAccountBackUpText
        {
            get
            {
                return fileAccountBackUpMenu.Text;
            }
            set
            {
                // Caption of the backup submenu parent. Like the import parent, it has no Click
                // handler.
                fileAccountBackUpMenu.Text = value;
            }
        }

        /// <summary>
        /// 导出账户备份
        /// </summary>
        [Category("自定义-文件"), Description("账户备份-导出账户备份")]
        public string FileExportAccountBackUpText
        {
            get
            {
                return fileExportAccountBackUpMenu.Text;
            }
            set
            {
                // Caption of the first child of the backup submenu.
                fileExportAccountBackUpMenu.Text = value;
            }
        }

        /// <summary>
        /// 导入账户备份
        /// </summary>
        [Category("自定义-文件"), Description("账户备份-导入账户备份")]
        public string FileImportAccountBackUpText
        {
            get
            {
                return fileImportAccountBackUpMenu.Text;
            }
            set
            {
                // Caption of the second and last child of the backup submenu.
                fileImportAccountBackUpMenu.Text = value;
            }
        }

        /// <summary>
        /// 退出
        /// </summary>
        [Category("自定义-文件"), Description("退出")]
        public string FileExitText
        {
            get
            {
                return fileExitMenu.Text;
            }
            set
            {
                // Caption of the last entry in fileMenu.
                fileExitMenu.Text = value;
            }
        }

        #endregion

        #region 编辑菜单Text

        /// <summary>
        /// 编辑菜单名称
        /// </summary>
        [Category("自定义-编辑"), Description("编辑")]
        public string EditText
        {
            get
            {
                return editButton.Text;
            }
            set
            {
                // Same rule as FileText: editButton's caption takes part in the comparison in
                // RefreshMenu, so it must differ from the other three button captions.
                editButton.Text = value;
            }
        }

        /// <summary>
        /// 剪切
        /// </summary>
        [Category("自定义-编辑"), Description("剪切")]
        public string EditCutText
        {
            get
            {
                return editCutMenu.Text;
            }
            set
            {
                // The Ctrl+X shortcut text is drawn separately from Text, so replacing the caption
                // here leaves the shortcut display in place.
                editCutMenu.Text = value;
            }
        }

        /// <summary>
        /// 复制
        /// </summary>
        [Category("自定义-编辑"), Description("复制")]
        public string EditCopyText
        {
            get
            {
                return editCopyMenu.Text;
            }
            set
            {
                // Caption of the copy item; its Ctrl+C shortcut text stays beside it.
                editCopyMenu.Text = value;
            }
        }

        /// <summary>
        /// 粘贴
        /// </summary>
        [Category("自定义-编辑"), Description("粘贴")]
        public string EditPasteText
        {
            get
            {
                return editPasteMenu.Text;
            }
            set
            {
                // The paste item has AutoSize off, so a new caption is not measured. The item
                // keeps its designer size of 152 by 25 whatever the text length.
                editPasteMenu.Text = value;
            }
        }

        /// <summary>
        /// 删除
        /// </summary>
        [Category("自定义-编辑"), Description("删除")]
        public string EditDeleteText
        {
            get
            {
                return editDeleteMenu.Text;
            }
            set
            {
                // Caption of the delete item; the Delete key text stays beside it.
                editDeleteMenu.Text = value;
            }
        }

        /// <summary>
        /// 高级编辑
        /// </summary>
        [Category("自定义-编辑"), Description("高级编辑")]
        public string EditOtherText
        {
            get
            {
                return editOtherMenu.Text;
            }
            set
            {
                // Caption of editOtherMenu, the parent of the advanced-edit submenu. It has no
                // Click handler, so only the label changes.
                editOtherMenu.Text = value;
            }
        }

        /// <summary>
        /// 文字替换
        /// </summary>
        [Category("自定义-编辑"), Description("高级编辑-文字替换")]
        public string EditWordReplaceText
        {
            get
            {
                return editWordReplaceMenu.Text;
            }
            set
            {
                // Caption of the first advanced-edit child.
                editWordReplaceMenu.Text = value;
            }
        }

        /// <summary>
        /// 前后缀添加
        /// </summary>
        [Category("自定义-编辑"), Description("高级编辑-前后缀添加")]
        public string EditTrimInsertText
        {
            get
            {
                return editTrimInsertMenu.Text;
            }
            set
            {
                // Caption of the second advanced-edit child.
                editTrimInsertMenu.Text = value;
            }
        }

        /// <summary>
        /// 高级网址更改
        /// </summary>
        [Category("自定义-编辑"), Description("高级编辑-高级网址更改")]
        public string EditURLModifyText
        {
            get
            {
                return editURLModifyMenu.Text;
            }
            set
            {
                // Caption of the third advanced-edit child.
                editURLModifyMenu.Text = value;
            }
        }

        /// <summary>
        /// 高级出价更改
        /// </summary>
        [Category("自定义-编辑"), Description("高级编辑-高级出价更改")]
        public string EditPriceModifyText
        {
            get
            {
                return editPriceModifyMenu.Text;
            }
            set
            {
                // Caption of the last advanced-edit child.
                editPriceModifyMenu.Text = value;
            }
        }

        #endregion

        #region 上传和下载菜单Text

        /// <summary>
        /// 上传下载名称
        /// </summary>
        [Category("自定义-上传/下载"), Description("上传/下载")]
        public string UpDownText
        {
            get
            {
                return updateButton.Text;
            }
            set
            {
                // updateButton is 126 pixels wide, and toolButton sits at x 306, which is 180 plus
                // 126. No code here moves the buttons when a caption grows, so their positions
                // stay as the designer set them.
                updateButton.Text = value;
            }
        }

        /// <summary>
        /// 线上账户信息下载
        /// </summary>
        [Category("自定义-上传/下载"), Description("线上账户信息下载")]
        public string UpdateAccountText
        {
            get
            {
                return updateAccountMenu.Text;
            }
            set
            {
                // Caption of the first entry in updateMenu.
                updateAccountMenu.Text = value;
            }
        }

        /// <summary>
        /// 获取最近更新
        /// </summary>
        [Category("自定义-上传/下载"), Description("获取最近更新")]
        public string UpdateLatelyText
        {
            get
            {
                return updateLatelyMenu.Text;
            }
            set
            {
                // Caption of the hidden recent-updates entry.
                updateLatelyMenu.Text = value;
            }
        }

        /// <summary>
        /// 更新状态及质量度
        /// </summary>
        [Category("自定义-上传/下载"), Description("更新状态及质量度")]
        public string UpdateQualityText
        {
            get
            {
                return updateQualityMenu.Text;
            }
            set
            {
                // Caption of the quality-update entry.
                updateQualityMenu.Text = value;
            }
        }

        /// <summary>
        /// 检查和发布更改
        /// </summary>
        [Category("自定义-上传/下载"), Description("检查和发布更改")]
        public string UpdateCheckAndPublishText
        {
            get
            {
                return updateCheckAndPublishMenu.Text;
            }
            set
            {
                // Caption of the last entry in updateMenu.
                updateCheckAndPublishMenu.Text = value;
            }
        }

        #endregion

        #region 工具菜单Text

        #region 工具菜单Text

        /// <summary>
        /// 工具菜单名称
        /// </summary>
        [Category("自定义-工具"), Description("工具")]
        public string ToolText
        {
            get
            {
                return toolButton.Text;
            }
            set
            {
                // toolButton's caption is compared in RefreshMenu like the other three, so it too
                // must stay distinct.
                toolButton.Text = value;
            }
        }

        /// <summary>
        /// 查询重复关键词
        /// </summary>
        [Category("自定义-工具"), Description("查询重复关键词")]
        public string ToolFindRepeatWordText
        {
            get
            {
                return toolFindRepeatWordMenu.Text;
            }
            set
            {
                // Caption of the repeated-keyword search entry.
                toolFindRepeatWordMenu.Text = value;
            }
        }

        /// <summary>
        /// 推广实况
        /// </summary>
        [Category("自定义-工具"), Description("推广实况")]
        public string ToolPopualizeText
        {
            get
            {
                return toolPopualizeMenu.Text;
            }
            set
            {
                // Caption of the first entry in toolMenu.
                toolPopualizeMenu.Text = value;
            }
        }

        /// <summary>
        /// 高级搜素
        /// </summary>
        [Category("自定义-工具"), Description("高级搜索")]
        public string ToolAdvancedFindText
        {
            get
            {
                return toolAdvancedFindMenu.Text;
            }
            set
            {
                // Caption of the hidden advanced-search entry.
                toolAdvancedFindMenu.Text = value;
            }
        }
        
        /// <summary>
        /// 关键词分组
        /// </summary>
        [Category("自定义-工具"), Description("关键词分组")]
        public string ToolWordGroupText
        {
            get
            {
                return toolWordGroupMenu.Text;
            }
            set
            {
                // Caption of the word-group entry.
                toolWordGroupMenu.Text = value;
            }
        }

        /// <summary>
        /// 关键词推荐
        /// </summary>
        [Category("自定义-工具"), Description("关键词推荐")]
        public string ToolWordRecommendText
        {
            get
            {
                return toolWordRecommendMenu.Text;
            }
            set
            {
                // Caption of the word-recommend entry.
                toolWordRecommendMenu.Text = value;
            }
        }

        #endregion

        #endregion

        #region 文件菜单 - Image

        /// <summary>
        /// 账户管理
        /// </summary>
        [Category("自定义-文件"), Description("账户管理")]
        public Image FileAccountManagerImage
        {
            // The designer assigns no Image to any menu item, so this getter and the other Image
            // getters return null until the host sets one.
            get
            {
                return fileAccountManagerMenu.Image;
            }
            set
            {
                // Hands the reference to the menu item; this class keeps no copy of it.
                fileAccountManagerMenu.Image = value;
            }
        }


        /// <summary>
        /// 导出账户信息
        /// </summary>
        [Category("自定义-文件"), Description("导出账户信息")]
        public Image FileExportAccountImage
        {
            get
            {
                return fileExportAccountMenu.Image;
            }
            set
            {
                // Image of the second entry in fileMenu.
                fileExportAccountMenu.Image = value;
            }
        }

        /// <summary>
        /// Image of a child item in the import submenu, not of a top-level entry in fileMenu.
        /// </summary>
        [Category("自定义-文件"), Description("导入物料信息-新增物料")]
        public Image FileAddFileImage
        {
            get
            {
                return fileAddFileMenu.Image;
            }
            set
            {
                fileAddFileMenu.Image = value;
            }
        }

        /// <summary>
        /// Image of the second child in the import submenu.
        /// </summary>
        [Category("自定义-文件"), Description("导入物料信息-修改物料")]
        public Image FileModifyFileImage
        {
            get
            {
                return fileModifyFileMenu.Image;
            }
            set
            {
                fileModifyFileMenu.Image = value;
            }
        }

        /// <summary>
        /// Image of the hidden move entry; it has no effect on screen while the item is hidden.
        /// </summary>
        [Category("自定义-文件"), Description("导入物料信息-转移物料")]
        public Image FileMoveFileImage
        {
            get
            {
                return fileMoveFileMenu.Image;
            }
            set
            {
                fileMoveFileMenu.Image = value;
            }
        }

        /// <summary>
        /// Image of the last child in the import submenu.
        /// </summary>
        [Category("自定义-文件"), Description("导入物料信息-从其他平台导入物料")]
        public Image FileImportFileFormOtherImage
        {
            get
            {
                return fileImportFileFormOtherMenu.Image;
            }
            set
            {
                fileImportFileFormOtherMenu.Image = value;
            }
        }

        /// <summary>
        /// 导出账户摘要
        /// </summary>
        [Category("自定义-文件"), Description("导出账户摘要")]
        public Image FileExportAccountAbstractImage
        {
            get
            {
                return fileExportAccountAbstractMenu.Image;
            }
            set
            {
                // Image of the fourth entry in fileMenu.
                fileExportAccountAbstractMenu.Image = value;
            }
        }

        /// <summary>
        /// 导出账户统计报告
        /// </summary>
        [Category("自定义-文件"), Description("导出账户统计报告")]
        public Image FileExportAccountReportImage
        {
            get
            {
                return fileExportAccountReportMenu.Image;
            }
            set
            {
                // Image of the fifth entry in fileMenu.
                fileExportAccountReportMenu.Image = value;
            }
        }

        /// <summary>
        /// 导出账户备份
        /// </summary>
        [Category("自定义-文件"), Description("账户备份-导出账户备份")]
        public Image FileExportAccountBackUpImage
        {
            get
            {
                return fileExportAccountBackUpMenu.Image;
            }
            set
            {
                // Image of the first backup child.
                fileExportAccountBackUpMenu.Image = value;
            }
        }

        /// <summary>
        /// 导入账户备份
        /// </summary>
        [Category("自定义-文件"), Description("账户备份-导入账户备份")]
        public Image FileImportAccountBackUpImage
        {
            get
            {
                return fileImportAccountBackUpMenu.Image;
            }
            set
            {
                // Image of the second backup child.
                fileImportAccountBackUpMenu.Image = value;
            }
        }

        /// <summary>
        /// 退出
        /// </summary>
        [Category("自定义-文件"), Description("退出")]
        public Image FileExitImage
        {
            get
            {
                return fileExitMenu.Image;
            }
            set
            {
                // Image of the exit entry.
                fileExitMenu.Image = value;
            }
        }

        #endregion
        
        #region 编辑菜单 - Image

        /// <summary>
        /// 剪切
        /// </summary>
        [Category("自定义-编辑"), Description("剪切")]
        public Image EditCutImage
        {
            get
            {
                return editCutMenu.Image;
            }
            set
            {
                // Image of the cut item; it is independent of the Ctrl+X shortcut text.
                editCutMenu.Image = value;
            }
        }

        /// <summary>
        /// 复制
        /// </summary>
        [Category("自定义-编辑"), Description("复制")]
        public Image EditCopyImage
        {
            get
            {
                return editCopyMenu.Image;
            }
            set
            {
                // Image of the copy item.
                editCopyMenu.Image = value;
            }
        }

        /// <summary>
        /// 粘贴
        /// </summary>
        [Category("自定义-编辑"), Description("粘贴")]
        public Image EditPasteImage
        {
            get
            {
                return editPasteMenu.Image;
            }
            set
            {
                // The paste item keeps its fixed 152-by-25 size, so an image does not enlarge it.
                editPasteMenu.Image = value;
            }
        }

        /// <summary>
        /// 删除
        /// </summary>
        [Category("自定义-编辑"), Description("删除")]
        public Image EditDeleteImage
        {
            get
            {
                return editDeleteMenu.Image;
            }
            set
            {
                // Image of the delete item.
                editDeleteMenu.Image = value;
            }
        }

        /// <summary>
        /// 文字替换
        /// </summary>
        [Category("自定义-编辑"), Description("高级编辑-文字替换")]
        public Image EditWordReplaceImage
        {
            get
            {
                return editWordReplaceMenu.Image;
            }
            set
            {
                // Image of the first advanced-edit child.
                editWordReplaceMenu.Image = value;
            }
        }

        /// <summary>
        /// 前后缀添加
        /// </summary>
        [Category("自定义-编辑"), Description("高级编辑-前后缀添加")]
        public Image EditTrimInsertImage
        {
            get
            {
                return editTrimInsertMenu.Image;
            }
            set
            {
                // Image of the second advanced-edit child.
                editTrimInsertMenu.Image = value;
            }
        }

        /// <summary>
        /// 高级网址更改
        /// </summary>
        [Category("自定义-编辑"), Description("高级编辑-高级网址更改")]
        public Image EditURLModifyImage
        {
            get
            {
                return editURLModifyMenu.Image;
            }
            set
            {
                // Image of the third advanced-edit child.
                editURLModifyMenu.Image = value;
            }
        }

        /// <summary>
        /// 高级出价更改
        /// </summary>
        [Category("自定义-编辑"), Description("高级编辑-高级出价更改")]
        public Image EditPriceModifyImage
        {
            get
            {
                return editPriceModifyMenu.Image;
            }
            set
            {
                // Image of the last advanced-edit child.
                editPriceModifyMenu.Image = value;
            }
        }

        #endregion

        #region 上传下载菜单 - Image

        /// <summary>
        /// 线上账户信息下载
        /// </summary>
        [Category("自定义-上传/下载"), Description("线上账户信息下载")]
        public Image UpdateAccountImage
        {
            get
            {
                return updateAccountMenu.Image;
            }
            set
            {
                // Image of the first entry in updateMenu.
                updateAccountMenu.Image = value;
            }
        }

        /// <summary>
        /// 获取最近更新
        /// </summary>
        [Category("自定义-上传/下载"), Description("获取最近更新")]
        public Image UpdateLatelyImage
        {
            get
            {
                return updateLatelyMenu.Image;
            }
            set
            {
                // Image of the hidden recent-updates entry; it is not seen while the item stays
                // hidden.
                updateLatelyMenu.Image = value;
            }
        }

        /// <summary>
        /// 更新状态及质量度
        /// </summary>
        [Category("自定义-上传/下载"), Description("更新状态及质量度")]
        public Image UpdateQualityImage
        {
            get
            {
                return updateQualityMenu.Image;
            }
            set
            {
                // Image of the quality-update entry.
                updateQualityMenu.Image = value;
            }
        }

        /// <summary>
        /// 检查和发布更改
        /// </summary>
        [Category("自定义-上传/下载"), Description("检查和发布更改")]
        public Image UpdateCheckAndPublishImage
        {
            get
            {
                return updateCheckAndPublishMenu.Image;
            }
            set
            {
                // Image of the last entry in updateMenu.
                updateCheckAndPublishMenu.Image = value;
            }
        }


        #endregion

        #region 工具菜单 - Image

        /// <summary>
        /// 查询重复关键词
        /// </summary>
        [Category("自定义-工具"), Description("查询重复关键词")]
        public Image ToolFindRepeatWordImage
        {
            get
            {
                return toolFindRepeatWordMenu.Image;
            }
            set
            {
                // Image of the repeated-keyword search entry.
                toolFindRepeatWordMenu.Image = value;
            }
        }

        /// <summary>
        /// 推广实况
        /// </summary>
        [Category("自定义-工具"), Description("推广实况")]
        public Image ToolPopualizeMenuImage
        {
            // The name ends in MenuImage, unlike ToolPopualizeText and ToolPopualizeEnable, so
            // host code must use this exact spelling.
            get
            {
                return toolPopualizeMenu.Image;
            }
            set
            {
                toolPopualizeMenu.Image = value;
            }
        }

        /// <summary>
        /// 高级搜素
        /// </summary>
        [Category("自定义-工具"), Description("高级搜索")]
        public Image ToolAdvancedFindImage
        {
            get
            {
                return toolAdvancedFindMenu.Image;
            }
            set
            {
                // Image of the hidden advanced-search entry.
                toolAdvancedFindMenu.Image = value;
            }
        }

        /// <summary>
        /// 关键词分组
        /// </summary>
        [Category("自定义-工具"), Description("关键词分组")]
        public Image ToolWordGroupImage
        {
            get
            {
                return toolWordGroupMenu.Image;
            }
            set
            {
                // Image of the word-group entry.
                toolWordGroupMenu.Image = value;
            }
        }

        /// <summary>
        /// 关键词推荐
        /// </summary>
        [Category("自定义-工具"), Description("关键词推荐")]
        public Image ToolWordRecommendImage
        {
            get
            {
                return toolWordRecommendMenu.Image;
            }
            set
            {
                // Image of the word-recommend entry.
                toolWordRecommendMenu.Image = value;
            }
        }

        #endregion

        #region 菜单相关功能

        /// <summary>
        /// 点击菜单
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Button_Click(object sender, EventArgs e)
        {
            // All four buttons are wired to this handler by the designer, and each of them is a
            // MenuButton, so the cast yields the clicked button.
            MenuButton bt = sender as MenuButton;
            // Runs before the drop-down opens. Every button whose caption differs from the clicked
            // one goes back to MenuState.Default, and the clicked button keeps whatever mode it
            // already has. This method never sets a mode to active itself.
            RefreshMenu(bt.Text);
            // Buttons are told apart by Name, not by caption. Changing a caption through FileText,
            // EditText, UpDownText or ToolText therefore leaves this choice intact, though it does
            // affect the RefreshMenu comparison above.
            if (bt.Name == fileButton.Name)
            {
                // Show with this control as owner takes client coordinates: X is the button's left
                // edge and Y its bottom edge. For example, fileButton at (0,0) with height 48
                // opens fileMenu at (0,48), directly under it.
                fileMenu.Show(this, bt.Location.X, bt.Location.Y + bt.Height);
            }
            else if (bt.Name == editButton.Name)
            {
                // editButton is at (90,0) with height 48, so editMenu opens at (90,48).
                editMenu.Show(this, bt.Location.X, bt.Location.Y + bt.Height);
            }
            else if (bt.Name == updateButton.Name)
            {
                // updateButton is at (180,0), so updateMenu opens at (180,48), even though this
                // button is wider than the others.
                updateMenu.Show(this, bt.Location.X, bt.Location.Y + bt.Height);
            }
            else if (bt.Name == toolButton.Name)
            {
                // toolButton is at (306,0), so toolMenu opens at (306,48). A sender whose Name
                // matches none of the four branches opens no menu.
                toolMenu.Show(this, bt.Location.X, bt.Location.Y + bt.Height);
            }
        }

        /// <summary>
        /// 刷新菜单
        /// </summary>
        public void RefreshMenu(string text)
        {
            // Public so a host can reset the bar from outside. Each of the four checks is separate
            // rather than else-if, so every button whose caption differs is reset. For example,
            // RefreshMenu("编辑") resets fileButton, updateButton and toolButton and leaves
            // editButton as it is.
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
                toolButton.Mode = MenuState.Default;
            }
        }

        /// <summary>
        /// 菜单关闭
        /// </summary>
        private void contextMenuStrip1_Closing(object sender, ToolStripDropDownClosingEventArgs e)
        {
            // All four top-level menus share this Closing handler, and it runs whether a menu
            // closes through an item choice or through a click elsewhere. An empty string matches
            // no button caption unless one is blank, so every button returns to Default. The
            // handler does not set e.Cancel, so the close always goes ahead.
            RefreshMenu(string.Empty);
        }

        /// <summary>
        /// 菜单项点击
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MenuItem_Click(object sender, EventArgs e)
        {
            // The designer wires every leaf item to this handler. The three submenu parents,
            // fileImportFileMenu, fileAccountBackUpMenu and editOtherMenu, are not wired, so
            // opening a submenu raises nothing.
            ToolStripMenuItem bt = sender as ToolStripMenuItem;
            // Items are matched by Name in the order of this chain, and the first match wins. Item
            // names must therefore stay unique across all four menus.
            if (bt.Name == fileAccountManagerMenu.Name)
            {
                // The null check skips the call when no host has subscribed. When the event is
                // raised, the sender is the menu item rather than this control, and the arguments
                // are a fresh empty EventArgs.
                if (FileAccountManagerEvent != null)
                    FileAccountManagerEvent(bt, new EventArgs());
            }
            else if (bt.Name == fileExportAccountMenu.Name)
            {
                // A handler gets the item as sender, so it can read the current caption, which may
                // have been changed through FileExportAccountText.
                if (FileExportAccountEvent != null)
                    FileExportAccountEvent(bt, new EventArgs());
            }
            else if (bt.Name == fileAddFileMenu.Name)
            {
                // Reached only from the import submenu, since fileAddFileMenu is a child of
                // fileImportFileMenu.
                if (FileAddFileEvent != null)
                    FileAddFileEvent(bt, new EventArgs());
            }
            else if (bt.Name == fileModifyFileMenu.Name)
            {
                // Also reached only from the import submenu.
                if (FileModifyFileEvent != null)
                    FileModifyFileEvent(bt, new EventArgs());
            }
            else if (bt.Name == fileMoveFileMenu.Name)
            {
                // fileMoveFileMenu starts hidden, so this branch runs only if the item has been
                // made visible and is then clicked.
                if (FileMoveFileEvent != null)
                    FileMoveFileEvent(bt, new EventArgs());
            }
            else if (bt.Name == fileImportFileFormOtherMenu.Name)
            {
                // Last branch for the import submenu's children.
                if (FileImportFileFormOtherEvent != null)
                    FileImportFileFormOtherEvent(bt, new EventArgs());
            }
            else if (bt.Name == fileExportAccountAbstractMenu.Name)
            {
                if (FileExportAccountAbstractEvent != null)
                    FileExportAccountAbstractEvent(bt, new EventArgs());
            }
            else if (bt.Name == fileExportAccountReportMenu.Name)
            {
                if (FileExportAccountReportEvent != null)
                    FileExportAccountReportEvent(bt, new EventArgs());
            }
            else if (bt.Name == fileExportAccountBackUpMenu.Name)
            {
                // Reached from the backup submenu's first child.
                if (FileExportAccountBackUpEvent != null)
                    FileExportAccountBackUpEvent(bt, new EventArgs());
            }
            else if (bt.Name == fileImportAccountBackUpMenu.Name)
            {
                if (FileImportAccountBackUpEvent != null)
                    FileImportAccountBackUpEvent(bt, new EventArgs());
            }
            else if (bt.Name == fileExitMenu.Name)
            {
                // Raising FileExitEvent is all this control does for exit; closing anything is
                // left to the subscriber.
                if (FileExitEvent != null)
                    FileExitEvent(bt, new EventArgs());
            }
            else if (bt.Name == editCutMenu.Name)
            {
                // Reached when the cut item is clicked. The edit branches follow the file branches
                // in the chain, with no overlap because every Name is distinct.
                if (EditCutEvent != null)
                    EditCutEvent(bt, new EventArgs());
            }
            else if (bt.Name == editCopyMenu.Name)
            {
                if (EditCopyEvent != null)
                    EditCopyEvent(bt, new EventArgs());
            }
            else if (bt.Name == editPasteMenu.Name)
            {
                // The paste item's fixed size does not affect dispatch, which depends only on its
                // Name.
                if (EditPasteEvent != null)
                    EditPasteEvent(bt, new EventArgs());
            }
            else if (bt.Name == editDeleteMenu.Name)
            {
                if (EditDeleteEvent != null)
                    EditDeleteEvent(bt, new EventArgs());
            }
            else if (bt.Name == editWordReplaceMenu.Name)
            {
                // First of the four advanced-edit children, all reached from the drop-down of
                // editOtherMenu.
                if (EditWordReplaceEvent != null)
                    EditWordReplaceEvent(bt, new EventArgs());
            }
            else if (bt.Name == editTrimInsertMenu.Name)
            {
                if (EditTrimInsertEvent != null)
                    EditTrimInsertEvent(bt, new EventArgs());
            }
            else if (bt.Name == editURLModifyMenu.Name)
            {
                if (EditURLModifyEvent != null)
                    EditURLModifyEvent(bt, new EventArgs());
            }
            else if (bt.Name == editPriceModifyMenu.Name)
            {
                // Last edit branch; the upload/download branches follow.
                if (EditPriceModifyEvent != null)
                    EditPriceModifyEvent(bt, new EventArgs());
            }
            else if (bt.Name == updateAccountMenu.Name)
            {
                if (UpdateAccountEvent != null)
                    UpdateAccountEvent(bt, new EventArgs());
            }
            else if (bt.Name == updateLatelyMenu.Name)
            {
                // updateLatelyMenu starts hidden, so this branch runs only if the item is shown
                // and clicked.
                if (UpdateLatelyEvent != null)
                    UpdateLatelyEvent(bt, new EventArgs());
            }
            else if (bt.Name == updateQualityMenu.Name)
            {
                if (UpdateQualityEvent != null)
                    UpdateQualityEvent(bt, new EventArgs());
            }
            else if (bt.Name == updateCheckAndPublishMenu.Name)
            {
                if (UpdateCheckAndPublishEvent != null)
                    UpdateCheckAndPublishEvent(bt, new EventArgs());
            }
            else if (bt.Name == toolFindRepeatWordMenu.Name)
            {
                if (ToolFindRepeatWordEvent != null)
                    ToolFindRepeatWordEvent(bt, new EventArgs());
            }
            else if (bt.Name == toolAdvancedFindMenu.Name)
            {
                // toolAdvancedFindMenu starts hidden, like the recent-updates item, so this branch
                // is normally not reached.
                if (ToolAdvancedFindEvent != null)
                    ToolAdvancedFindEvent(bt, new EventArgs());
            }
            else if (bt.Name == toolWordGroupMenu.Name)
            {
                if (ToolWordGroupEvent != null)
                    ToolWordGroupEvent(bt, new EventArgs());
            }
            else if (bt.Name == toolPopualizeMenu.Name)
            {
                // The promotion item is the first entry in toolMenu but is tested late in this
                // chain. Order does not matter here because every Name is distinct.
                if (ToolPopualizeEvent != null)
                    ToolPopualizeEvent(bt, new EventArgs());
            }
            else if (bt.Name == toolWordRecommendMenu.Name)
            {
                // Last branch. An item whose Name matches none of the branches above falls through
                // without raising any event.
                if (ToolWordRecommendEvent != null)
                    ToolWordRecommendEvent(bt, new EventArgs());
            }

        }

        #endregion

    }
}
