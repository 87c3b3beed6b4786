namespace Melrorix.MyControl.MyControl
{
    partial class FormMenu
    {
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing) 
        {
            if (disposing && (components != null)) 
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormMenu));
            this.fileMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.fileAccountManagerMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.fileExportAccountMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.fileImportFileMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.fileAddFileMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator11 = new System.Windows.Forms.ToolStripSeparator();
            this.fileModifyFileMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator16 = new System.Windows.Forms.ToolStripSeparator();
            this.fileMoveFileMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator59 = new System.Windows.Forms.ToolStripSeparator();
            this.fileImportFileFormOtherMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.fileExportAccountAbstractMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.fileExportAccountReportMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.fileAccountBackUpMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.fileExportAccountBackUpMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator17 = new System.Windows.Forms.ToolStripSeparator();
            this.fileImportAccountBackUpMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator10 = new System.Windows.Forms.ToolStripSeparator();
            this.fileExitMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.editMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.editCutMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
            this.editCopyMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
            this.editPasteMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator9 = new System.Windows.Forms.ToolStripSeparator();
            this.editDeleteMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator12 = new System.Windows.Forms.ToolStripSeparator();
            this.editOtherMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.editWordReplaceMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator56 = new System.Windows.Forms.ToolStripSeparator();
            this.editTrimInsertMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator57 = new System.Windows.Forms.ToolStripSeparator();
            this.editURLModifyMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator58 = new System.Windows.Forms.ToolStripSeparator();
            this.editPriceModifyMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.updateMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.updateAccountMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator13 = new System.Windows.Forms.ToolStripSeparator();
            this.updateLatelyMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator14 = new System.Windows.Forms.ToolStripSeparator();
            this.updateQualityMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator15 = new System.Windows.Forms.ToolStripSeparator();
            this.updateCheckAndPublishMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.toolMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolPopualizeMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator25 = new System.Windows.Forms.ToolStripSeparator();
            this.toolWordRecommendMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator26 = new System.Windows.Forms.ToolStripSeparator();
            this.toolWordGroupMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator28 = new System.Windows.Forms.ToolStripSeparator();
            this.toolFindRepeatWordMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator41 = new System.Windows.Forms.ToolStripSeparator();
            this.toolAdvancedFindMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.toolButton = new Melrorix.MyControl.MyControl.MenuButton();
            this.editButton = new Melrorix.MyControl.MyControl.MenuButton();
            this.fileButton = new Melrorix.MyControl.MyControl.MenuButton();
            this.updateButton = new Melrorix.MyControl.MyControl.MenuButton();
            this.menuBar1 = new Melrorix.MyControl.MyControl.MenuBar();
            this.fileMenu.SuspendLayout();
            this.editMenu.SuspendLayout();
            this.updateMenu.SuspendLayout();
            this.toolMenu.SuspendLayout();
            this.SuspendLayout();
            // 
            // fileMenu
            // 
            this.fileMenu.BackColor = System.Drawing.Color.White;
            this.fileMenu.Font = new System.Drawing.Font("SimSun", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.fileMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileAccountManagerMenu,
            this.toolStripSeparator1,
            this.fileExportAccountMenu,
            this.toolStripSeparator2,
            this.fileImportFileMenu,
            this.toolStripSeparator3,
            this.fileExportAccountAbstractMenu,
            this.toolStripSeparator4,
            this.fileExportAccountReportMenu,
            this.toolStripSeparator5,
            this.fileAccountBackUpMenu,
            this.toolStripSeparator10,
            this.fileExitMenu});
            this.fileMenu.Name = "contextMenuStrip1";
            this.fileMenu.ShowImageMargin = false;
            this.fileMenu.Size = new System.Drawing.Size(154, 185);
            this.fileMenu.Closing += new System.Windows.Forms.ToolStripDropDownClosingEventHandler(this.contextMenuStrip1_Closing);
            // 
            // fileAccountManagerMenu
            // 
            this.fileAccountManagerMenu.AutoToolTip = true;
            this.fileAccountManagerMenu.Margin = new System.Windows.Forms.Padding(0, 3, 0, 0);
            this.fileAccountManagerMenu.Name = "fileAccountManagerMenu";
            this.fileAccountManagerMenu.Size = new System.Drawing.Size(153, 22);
            this.fileAccountManagerMenu.Text = "账户管理";
            this.fileAccountManagerMenu.Click += new System.EventHandler(this.MenuItem_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.AutoSize = false;
            this.toolStripSeparator1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(183)))), ((int)(((byte)(194)))), ((int)(((byte)(200)))));
            this.toolStripSeparator1.ForeColor = System.Drawing.Color.Black;
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(150, 1);
            // 
            // fileExportAccountMenu
            // 
            this.fileExportAccountMenu.Margin = new System.Windows.Forms.Padding(0, 3, 0, 0);
            this.fileExportAccountMenu.Name = "fileExportAccountMenu";
            this.fileExportAccountMenu.Size = new System.Drawing.Size(153, 22);
            this.fileExportAccountMenu.Text = "导出账户信息";
            this.fileExportAccountMenu.Click += new System.EventHandler(this.MenuItem_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.AutoSize = false;
            this.toolStripSeparator2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(183)))), ((int)(((byte)(194)))), ((int)(((byte)(200)))));
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(150, 1);
            // 
            // fileImportFileMenu
            // 
            this.fileImportFileMenu.AutoToolTip = true;
            this.fileImportFileMenu.BackColor = System.Drawing.Color.White;
            this.fileImportFileMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileAddFileMenu,
            this.toolStripSeparator11,
            this.fileModifyFileMenu,
            this.toolStripSeparator16,
            this.fileMoveFileMenu,
            this.toolStripSeparator59,
            this.fileImportFileFormOtherMenu});
            this.fileImportFileMenu.Margin = new System.Windows.Forms.Padding(0, 3, 0, 0);
            this.fileImportFileMenu.Name = "fileImportFileMenu";
            this.fileImportFileMenu.Size = new System.Drawing.Size(153, 22);
            this.fileImportFileMenu.Text = "导入物料信息";
            // 
            // fileAddFileMenu
            // 
            this.fileAddFileMenu.AutoToolTip = true;
            this.fileAddFileMenu.BackColor = System.Drawing.Color.White;
            this.fileAddFileMenu.Margin = new System.Windows.Forms.Padding(0, 3, 0, 0);
            this.fileAddFileMenu.Name = "fileAddFileMenu";
            this.fileAddFileMenu.Size = new System.Drawing.Size(191, 22);
            this.fileAddFileMenu.Text = "新增物料";
            this.fileAddFileMenu.Click += new System.EventHandler(this.MenuItem_Click);
            // 
            // toolStripSeparator11
            // 
            this.toolStripSeparator11.AutoSize = false;
            this.toolStripSeparator11.Name = "toolStripSeparator11";
            this.toolStripSeparator11.Size = new System.Drawing.Size(188, 1);
            // 
            // fileModifyFileMenu
            // 
            this.fileModifyFileMenu.BackColor = System.Drawing.Color.White;
            this.fileModifyFileMenu.Margin = new System.Windows.Forms.Padding(0, 3, 0, 0);
            this.fileModifyFileMenu.Name = "fileModifyFileMenu";
            this.fileModifyFileMenu.Size = new System.Drawing.Size(191, 22);
            this.fileModifyFileMenu.Text = "修改物料";
            this.fileModifyFileMenu.Click += new System.EventHandler(this.MenuItem_Click);
            // 
            // toolStripSeparator16
            // 
            this.toolStripSeparator16.AutoSize = false;
            this.toolStripSeparator16.Name = "toolStripSeparator16";
            this.toolStripSeparator16.Size = new System.Drawing.Size(188, 1);
            this.toolStripSeparator16.Visible = false;
            // 
            // fileMoveFileMenu
            // 
            this.fileMoveFileMenu.BackColor = System.Drawing.Color.White;
            this.fileMoveFileMenu.Margin = new System.Windows.Forms.Padding(0, 3, 0, 0);
            this.fileMoveFileMenu.Name = "fileMoveFileMenu";
            this.fileMoveFileMenu.Size = new System.Drawing.Size(191, 22);
            this.fileMoveFileMenu.Text = "转移物料";
            this.fileMoveFileMenu.Visible = false;
            this.fileMoveFileMenu.Click += new System.EventHandler(this.MenuItem_Click);
            // 
            // toolStripSeparator59
            // 
            this.toolStripSeparator59.AutoSize = false;
            this.toolStripSeparator59.Name = "toolStripSeparator59";
            this.toolStripSeparator59.Size = new System.Drawing.Size(188, 1);
            // 
            // fileImportFileFormOtherMenu
            // 
            this.fileImportFileFormOtherMenu.BackColor = System.Drawing.Color.White;
            this.fileImportFileFormOtherMenu.Margin = new System.Windows.Forms.Padding(0, 3, 0, 0);
            this.fileImportFileFormOtherMenu.Name = "fileImportFileFormOtherMenu";
            this.fileImportFileFormOtherMenu.Size = new System.Drawing.Size(191, 22);
            this.fileImportFileFormOtherMenu.Text = "从其他平台导入物料";
            this.fileImportFileFormOtherMenu.Click += new System.EventHandler(this.MenuItem_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.AutoSize = false;
            this.toolStripSeparator3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(183)))), ((int)(((byte)(194)))), ((int)(((byte)(200)))));
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(150, 1);
            // 
            // fileExportAccountAbstractMenu
            // 
            this.fileExportAccountAbstractMenu.AutoToolTip = true;
            this.fileExportAccountAbstractMenu.Margin = new System.Windows.Forms.Padding(0, 3, 0, 0);
            this.fileExportAccountAbstractMenu.Name = "fileExportAccountAbstractMenu";
            this.fileExportAccountAbstractMenu.Size = new System.Drawing.Size(153, 22);
            this.fileExportAccountAbstractMenu.Text = "导出账户摘要";
            this.fileExportAccountAbstractMenu.Click += new System.EventHandler(this.MenuItem_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.AutoSize = false;
            this.toolStripSeparator4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(183)))), ((int)(((byte)(194)))), ((int)(((byte)(200)))));
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(150, 1);
            // 
            // fileExportAccountReportMenu
            // 
            this.fileExportAccountReportMenu.AutoToolTip = true;
            this.fileExportAccountReportMenu.Margin = new System.Windows.Forms.Padding(0, 3, 0, 0);
            this.fileExportAccountReportMenu.Name = "fileExportAccountReportMenu";
            this.fileExportAccountReportMenu.Size = new System.Drawing.Size(153, 22);
            this.fileExportAccountReportMenu.Text = "导出账户统计报告";
            this.fileExportAccountReportMenu.Click += new System.EventHandler(this.MenuItem_Click);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.AutoSize = false;
            this.toolStripSeparator5.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(183)))), ((int)(((byte)(194)))), ((int)(((byte)(200)))));
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size(150, 1);
            // 
            // fileAccountBackUpMenu
            // 
            this.fileAccountBackUpMenu.AutoToolTip = true;
            this.fileAccountBackUpMenu.BackColor = System.Drawing.Color.White;
            this.fileAccountBackUpMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileExportAccountBackUpMenu,
            this.toolStripSeparator17,
            this.fileImportAccountBackUpMenu});
            this.fileAccountBackUpMenu.Margin = new System.Windows.Forms.Padding(0, 3, 0, 0);
            this.fileAccountBackUpMenu.Name = "fileAccountBackUpMenu";
            this.fileAccountBackUpMenu.Size = new System.Drawing.Size(153, 22);
            this.fileAccountBackUpMenu.Text = "账户备份";
            // 
            // fileExportAccountBackUpMenu
            // 
            this.fileExportAccountBackUpMenu.BackColor = System.Drawing.Color.White;
            this.fileExportAccountBackUpMenu.Margin = new System.Windows.Forms.Padding(0, 3, 0, 0);
            this.fileExportAccountBackUpMenu.Name = "fileExportAccountBackUpMenu";
            this.fileExportAccountBackUpMenu.Size = new System.Drawing.Size(152, 22);
            this.fileExportAccountBackUpMenu.Text = "导出帐户备份";
            this.fileExportAccountBackUpMenu.Click += new System.EventHandler(this.MenuItem_Click);
            // 
            // toolStripSeparator17
            // 
            this.toolStripSeparator17.AutoSize = false;
            this.toolStripSeparator17.Name = "toolStripSeparator17";
            this.toolStripSeparator17.Size = new System.Drawing.Size(149, 1);
            // 
            // fileImportAccountBackUpMenu
            // 
            this.fileImportAccountBackUpMenu.BackColor = System.Drawing.Color.White;
            this.fileImportAccountBackUpMenu.Margin = new System.Windows.Forms.Padding(0, 3, 0, 0);
            this.fileImportAccountBackUpMenu.Name = "fileImportAccountBackUpMenu";
            this.fileImportAccountBackUpMenu.Size = new System.Drawing.Size(152, 22);
            this.fileImportAccountBackUpMenu.Text = "导入账户备份";
            this.fileImportAccountBackUpMenu.Click += new System.EventHandler(this.MenuItem_Click);
            // 
            // toolStripSeparator10
            // 
            this.toolStripSeparator10.AutoSize = false;
            this.toolStripSeparator10.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(183)))), ((int)(((byte)(194)))), ((int)(((byte)(200)))));
            this.toolStripSeparator10.Name = "toolStripSeparator10";
            this.toolStripSeparator10.Size = new System.Drawing.Size(150, 1);
            // 
            // fileExitMenu
            // 
            this.fileExitMenu.AutoToolTip = true;
            this.fileExitMenu.Margin = new System.Windows.Forms.Padding(0, 3, 0, 0);
            this.fileExitMenu.Name = "fileExitMenu";
            this.fileExitMenu.Size = new System.Drawing.Size(153, 22);
            this.fileExitMenu.Text = "退出";
            this.fileExitMenu.Click += new System.EventHandler(this.MenuItem_Click);
            // 
            // editMenu
            // 
            this.editMenu.BackColor = System.Drawing.Color.White;
            this.editMenu.Font = new System.Drawing.Font("SimSun", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.editMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.editCutMenu,
            this.toolStripSeparator7,
            this.editCopyMenu,
            this.toolStripSeparator8,
            this.editPasteMenu,
            this.toolStripSeparator9,
            this.editDeleteMenu,
            this.toolStripSeparator12,
            this.editOtherMenu});
            this.editMenu.Name = "contextMenuStrip1";
            this.editMenu.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
            this.editMenu.ShowImageMargin = false;
            this.editMenu.Size = new System.Drawing.Size(125, 138);
            this.editMenu.Closing += new System.Windows.Forms.ToolStripDropDownClosingEventHandler(this.contextMenuStrip1_Closing);
            // 
            // editCutMenu
            // 
            this.editCutMenu.AutoToolTip = true;
            this.editCutMenu.Margin = new System.Windows.Forms.Padding(0, 5, 0, 0);
            this.editCutMenu.Name = "editCutMenu";
            this.editCutMenu.Padding = new System.Windows.Forms.Padding(0);
            this.editCutMenu.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.X)));
            this.editCutMenu.Size = new System.Drawing.Size(124, 20);
            this.editCutMenu.Text = "剪切";
            this.editCutMenu.Click += new System.EventHandler(this.MenuItem_Click);
            // 
            // toolStripSeparator7
            // 
            this.toolStripSeparator7.AutoSize = false;
            this.toolStripSeparator7.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(183)))), ((int)(((byte)(194)))), ((int)(((byte)(200)))));
            this.toolStripSeparator7.ForeColor = System.Drawing.Color.Black;
            this.toolStripSeparator7.Name = "toolStripSeparator7";
            this.toolStripSeparator7.Size = new System.Drawing.Size(121, 1);
            // 
            // editCopyMenu
            // 
            this.editCopyMenu.AutoToolTip = true;
            this.editCopyMenu.Margin = new System.Windows.Forms.Padding(0, 5, 0, 0);
            this.editCopyMenu.Name = "editCopyMenu";
            this.editCopyMenu.Padding = new System.Windows.Forms.Padding(0);
            this.editCopyMenu.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.C)));
            this.editCopyMenu.Size = new System.Drawing.Size(124, 20);
            this.editCopyMenu.Text = "复制";
            this.editCopyMenu.Click += new System.EventHandler(this.MenuItem_Click);
            // 
            // toolStripSeparator8
            // 
            this.toolStripSeparator8.AutoSize = false;
            this.toolStripSeparator8.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(183)))), ((int)(((byte)(194)))), ((int)(((byte)(200)))));
            this.toolStripSeparator8.Name = "toolStripSeparator8";
            this.toolStripSeparator8.Size = new System.Drawing.Size(121, 1);
            // 
            // editPasteMenu
            // 
            this.editPasteMenu.AutoSize = false;
            this.editPasteMenu.AutoToolTip = true;
            this.editPasteMenu.Margin = new System.Windows.Forms.Padding(0, 5, 0, 0);
            this.editPasteMenu.Name = "editPasteMenu";
            this.editPasteMenu.Padding = new System.Windows.Forms.Padding(0);
            this.editPasteMenu.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.V)));
            this.editPasteMenu.Size = new System.Drawing.Size(152, 25);
            this.editPasteMenu.Text = "粘贴";
            this.editPasteMenu.Click += new System.EventHandler(this.MenuItem_Click);
            // 
            // toolStripSeparator9
            // 
            this.toolStripSeparator9.AutoSize = false;
            this.toolStripSeparator9.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(183)))), ((int)(((byte)(194)))), ((int)(((byte)(200)))));
            this.toolStripSeparator9.Name = "toolStripSeparator9";
            this.toolStripSeparator9.Size = new System.Drawing.Size(121, 1);
            // 
            // editDeleteMenu
            // 
            this.editDeleteMenu.AutoToolTip = true;
            this.editDeleteMenu.Margin = new System.Windows.Forms.Padding(0, 5, 0, 0);
            this.editDeleteMenu.Name = "editDeleteMenu";
            this.editDeleteMenu.Padding = new System.Windows.Forms.Padding(0);
            this.editDeleteMenu.ShortcutKeys = System.Windows.Forms.Keys.Delete;
            this.editDeleteMenu.Size = new System.Drawing.Size(124, 20);
            this.editDeleteMenu.Text = "删除";
            this.editDeleteMenu.Click += new System.EventHandler(this.MenuItem_Click);
            // 
            // toolStripSeparator12
            // 
            this.toolStripSeparator12.AutoSize = false;
            this.toolStripSeparator12.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(183)))), ((int)(((byte)(194)))), ((int)(((byte)(200)))));
            this.toolStripSeparator12.Name = "toolStripSeparator12";
            this.toolStripSeparator12.Size = new System.Drawing.Size(121, 1);
            // 
            // editOtherMenu
            // 
            this.editOtherMenu.AutoToolTip = true;
            this.editOtherMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.editWordReplaceMenu,
            this.toolStripSeparator56,
            this.editTrimInsertMenu,
            this.toolStripSeparator57,
            this.editURLModifyMenu,
            this.toolStripSeparator58,
            this.editPriceModifyMenu});
            this.editOtherMenu.Margin = new System.Windows.Forms.Padding(0, 5, 0, 0);
            this.editOtherMenu.Name = "editOtherMenu";
            this.editOtherMenu.Padding = new System.Windows.Forms.Padding(0);
            this.editOtherMenu.Size = new System.Drawing.Size(124, 20);
            this.editOtherMenu.Text = "高级编辑";
            // 
            // editWordReplaceMenu
            // 
            this.editWordReplaceMenu.BackColor = System.Drawing.Color.White;
            this.editWordReplaceMenu.Margin = new System.Windows.Forms.Padding(0, 3, 0, 0);
            this.editWordReplaceMenu.Name = "editWordReplaceMenu";
            this.editWordReplaceMenu.Size = new System.Drawing.Size(152, 22);
            this.editWordReplaceMenu.Text = "文字替换";
            this.editWordReplaceMenu.Click += new System.EventHandler(this.MenuItem_Click);
            // 
            // toolStripSeparator56
            // 
            this.toolStripSeparator56.AutoSize = false;
            this.toolStripSeparator56.Name = "toolStripSeparator56";
            this.toolStripSeparator56.Size = new System.Drawing.Size(149, 1);
            // 
            // editTrimInsertMenu
            // 
            this.editTrimInsertMenu.BackColor = System.Drawing.Color.White;
            this.editTrimInsertMenu.Margin = new System.Windows.Forms.Padding(0, 3, 0, 0);
            this.editTrimInsertMenu.Name = "editTrimInsertMenu";
            this.editTrimInsertMenu.Size = new System.Drawing.Size(152, 22);
            this.editTrimInsertMenu.Text = "前后缀添加";
            this.editTrimInsertMenu.Click += new System.EventHandler(this.MenuItem_Click);
            // 
            // toolStripSeparator57
            // 
            this.toolStripSeparator57.AutoSize = false;
            this.toolStripSeparator57.Name = "toolStripSeparator57";
            this.toolStripSeparator57.Size = new System.Drawing.Size(149, 1);
            // 
            // editURLModifyMenu
            // 
            this.editURLModifyMenu.BackColor = System.Drawing.Color.White;
            this.editURLModifyMenu.Margin = new System.Windows.Forms.Padding(0, 3, 0, 0);
            this.editURLModifyMenu.Name = "editURLModifyMenu";
            this.editURLModifyMenu.Size = new System.Drawing.Size(152, 22);
            this.editURLModifyMenu.Text = "高级网址更改";
            this.editURLModifyMenu.Click += new System.EventHandler(this.MenuItem_Click);
            // 
            // toolStripSeparator58
            // 
            this.toolStripSeparator58.AutoSize = false;
            this.toolStripSeparator58.Name = "toolStripSeparator58";
            this.toolStripSeparator58.Size = new System.Drawing.Size(149, 1);
            // 
            // editPriceModifyMenu
            // 
            this.editPriceModifyMenu.BackColor = System.Drawing.Color.White;
            this.editPriceModifyMenu.Margin = new System.Windows.Forms.Padding(0, 3, 0, 0);
            this.editPriceModifyMenu.Name = "editPriceModifyMenu";
            this.editPriceModifyMenu.Size = new System.Drawing.Size(152, 22);
            this.editPriceModifyMenu.Text = "高级出价更改";
            this.editPriceModifyMenu.Click += new System.EventHandler(this.MenuItem_Click);
            // 
            // updateMenu
            // 
            this.updateMenu.BackColor = System.Drawing.Color.White;
            this.updateMenu.Font = new System.Drawing.Font("SimSun", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.updateMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.updateAccountMenu,
            this.toolStripSeparator13,
            this.updateLatelyMenu,
            this.toolStripSeparator14,
            this.updateQualityMenu,
            this.toolStripSeparator15,
            this.updateCheckAndPublishMenu});
            this.updateMenu.Name = "contextMenuStrip1";
            this.updateMenu.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
            this.updateMenu.ShowImageMargin = false;
            this.updateMenu.Size = new System.Drawing.Size(154, 107);
            this.updateMenu.Closing += new System.Windows.Forms.ToolStripDropDownClosingEventHandler(this.contextMenuStrip1_Closing);
            // 
            // updateAccountMenu
            // 
            this.updateAccountMenu.AutoToolTip = true;
            this.updateAccountMenu.Margin = new System.Windows.Forms.Padding(0, 3, 0, 0);
            this.updateAccountMenu.Name = "updateAccountMenu";
            this.updateAccountMenu.Size = new System.Drawing.Size(153, 22);
            this.updateAccountMenu.Text = "线上账户信息下载";
            this.updateAccountMenu.Click += new System.EventHandler(this.MenuItem_Click);
            // 
            // toolStripSeparator13
            // 
            this.toolStripSeparator13.AutoSize = false;
            this.toolStripSeparator13.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(183)))), ((int)(((byte)(194)))), ((int)(((byte)(200)))));
            this.toolStripSeparator13.ForeColor = System.Drawing.Color.Black;
            this.toolStripSeparator13.Name = "toolStripSeparator13";
            this.toolStripSeparator13.Size = new System.Drawing.Size(150, 1);
            // 
            // updateLatelyMenu
            // 
            this.updateLatelyMenu.AutoToolTip = true;
            this.updateLatelyMenu.Margin = new System.Windows.Forms.Padding(0, 3, 0, 0);
            this.updateLatelyMenu.Name = "updateLatelyMenu";
            this.updateLatelyMenu.Size = new System.Drawing.Size(153, 22);
            this.updateLatelyMenu.Text = "获取最近更新";
            this.updateLatelyMenu.Visible = false;
            this.updateLatelyMenu.Click += new System.EventHandler(this.MenuItem_Click);
            // 
            // toolStripSeparator14
            // 
            this.toolStripSeparator14.AutoSize = false;
            this.toolStripSeparator14.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(183)))), ((int)(((byte)(194)))), ((int)(((byte)(200)))));
            this.toolStripSeparator14.Name = "toolStripSeparator14";
            this.toolStripSeparator14.Size = new System.Drawing.Size(150, 1);
            this.toolStripSeparator14.Visible = false;
            // 
            // updateQualityMenu
            // 
            this.updateQualityMenu.AutoToolTip = true;
            this.updateQualityMenu.Margin = new System.Windows.Forms.Padding(0, 3, 0, 0);
            this.updateQualityMenu.Name = "updateQualityMenu";
            this.updateQualityMenu.Size = new System.Drawing.Size(153, 22);
            this.updateQualityMenu.Text = "更新状态及质量度";
            this.updateQualityMenu.Click += new System.EventHandler(this.MenuItem_Click);
            // 
            // toolStripSeparator15
            // 
            this.toolStripSeparator15.AutoSize = false;
            this.toolStripSeparator15.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(183)))), ((int)(((byte)(194)))), ((int)(((byte)(200)))));
            this.toolStripSeparator15.Name = "toolStripSeparator15";
            this.toolStripSeparator15.Size = new System.Drawing.Size(150, 1);
            // 
            // updateCheckAndPublishMenu
            // 
            this.updateCheckAndPublishMenu.AutoToolTip = true;
            this.updateCheckAndPublishMenu.Margin = new System.Windows.Forms.Padding(0, 3, 0, 0);
            this.updateCheckAndPublishMenu.Name = "updateCheckAndPublishMenu";
            this.updateCheckAndPublishMenu.Size = new System.Drawing.Size(153, 22);
            this.updateCheckAndPublishMenu.Text = "检查和发布更改";
            this.updateCheckAndPublishMenu.Click += new System.EventHandler(this.MenuItem_Click);
            // 
            // toolMenu
            // 
            this.toolMenu.BackColor = System.Drawing.Color.White;
            this.toolMenu.Font = new System.Drawing.Font("SimSun", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.toolMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolPopualizeMenu,
            this.toolStripSeparator25,
            this.toolWordRecommendMenu,
            this.toolStripSeparator26,
            this.toolWordGroupMenu,
            this.toolStripSeparator28,
            this.toolFindRepeatWordMenu,
            this.toolStripSeparator41,
            this.toolAdvancedFindMenu});
            this.toolMenu.Name = "contextMenuStrip1";
            this.toolMenu.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
            this.toolMenu.ShowImageMargin = false;
            this.toolMenu.Size = new System.Drawing.Size(141, 130);
            this.toolMenu.Closing += new System.Windows.Forms.ToolStripDropDownClosingEventHandler(this.contextMenuStrip1_Closing);
            // 
            // toolPopualizeMenu
            // 
            this.toolPopualizeMenu.AutoToolTip = true;
            this.toolPopualizeMenu.Margin = new System.Windows.Forms.Padding(0, 3, 0, 0);
            this.toolPopualizeMenu.Name = "toolPopualizeMenu";
            this.toolPopualizeMenu.Size = new System.Drawing.Size(140, 22);
            this.toolPopualizeMenu.Text = "推广实况";
            this.toolPopualizeMenu.Click += new System.EventHandler(this.MenuItem_Click);
            // 
            // toolStripSeparator25
            // 
            this.toolStripSeparator25.AutoSize = false;
            this.toolStripSeparator25.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(183)))), ((int)(((byte)(194)))), ((int)(((byte)(200)))));
            this.toolStripSeparator25.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(183)))), ((int)(((byte)(194)))), ((int)(((byte)(200)))));
            this.toolStripSeparator25.Name = "toolStripSeparator25";
            this.toolStripSeparator25.Size = new System.Drawing.Size(137, 1);
            // 
            // toolWordRecommendMenu
            // 
            this.toolWordRecommendMenu.Name = "toolWordRecommendMenu";
            this.toolWordRecommendMenu.Size = new System.Drawing.Size(140, 22);
            this.toolWordRecommendMenu.Text = "关键词推荐";
            this.toolWordRecommendMenu.Click += new System.EventHandler(this.MenuItem_Click);
            // 
            // toolStripSeparator26
            // 
            this.toolStripSeparator26.AutoSize = false;
            this.toolStripSeparator26.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(183)))), ((int)(((byte)(194)))), ((int)(((byte)(200)))));
            this.toolStripSeparator26.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(183)))), ((int)(((byte)(194)))), ((int)(((byte)(200)))));
            this.toolStripSeparator26.Name = "toolStripSeparator26";
            this.toolStripSeparator26.Size = new System.Drawing.Size(137, 1);
            // 
            // toolWordGroupMenu
            // 
            this.toolWordGroupMenu.AutoToolTip = true;
            this.toolWordGroupMenu.Margin = new System.Windows.Forms.Padding(0, 3, 0, 0);
            this.toolWordGroupMenu.Name = "toolWordGroupMenu";
            this.toolWordGroupMenu.Size = new System.Drawing.Size(140, 22);
            this.toolWordGroupMenu.Text = "关键词分组";
            this.toolWordGroupMenu.Click += new System.EventHandler(this.MenuItem_Click);
            // 
            // toolStripSeparator28
            // 
            this.toolStripSeparator28.AutoSize = false;
            this.toolStripSeparator28.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(183)))), ((int)(((byte)(194)))), ((int)(((byte)(200)))));
            this.toolStripSeparator28.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(183)))), ((int)(((byte)(194)))), ((int)(((byte)(200)))));
            this.toolStripSeparator28.Name = "toolStripSeparator28";
            this.toolStripSeparator28.Size = new System.Drawing.Size(137, 1);
            // 
            // toolFindRepeatWordMenu
            // 
            this.toolFindRepeatWordMenu.AutoToolTip = true;
            this.toolFindRepeatWordMenu.Margin = new System.Windows.Forms.Padding(0, 3, 0, 0);
            this.toolFindRepeatWordMenu.Name = "toolFindRepeatWordMenu";
            this.toolFindRepeatWordMenu.Size = new System.Drawing.Size(140, 22);
            this.toolFindRepeatWordMenu.Text = "查询重复关键词";
            this.toolFindRepeatWordMenu.Click += new System.EventHandler(this.MenuItem_Click);
            // 
            // toolStripSeparator41
            // 
            this.toolStripSeparator41.AutoSize = false;
            this.toolStripSeparator41.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(183)))), ((int)(((byte)(194)))), ((int)(((byte)(200)))));
            this.toolStripSeparator41.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(183)))), ((int)(((byte)(194)))), ((int)(((byte)(200)))));
            this.toolStripSeparator41.Name = "toolStripSeparator41";
            this.toolStripSeparator41.Size = new System.Drawing.Size(137, 1);
            this.toolStripSeparator41.Visible = false;
            // 
            // toolAdvancedFindMenu
            // 
            this.toolAdvancedFindMenu.AutoToolTip = true;
            this.toolAdvancedFindMenu.Margin = new System.Windows.Forms.Padding(0, 3, 0, 0);
            this.toolAdvancedFindMenu.Name = "toolAdvancedFindMenu";
            this.toolAdvancedFindMenu.Size = new System.Drawing.Size(140, 22);
            this.toolAdvancedFindMenu.Text = "高级搜索";
            this.toolAdvancedFindMenu.Visible = false;
            this.toolAdvancedFindMenu.Click += new System.EventHandler(this.MenuItem_Click);
            // 
            // toolButton
            // 
            this.toolButton.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.toolButton.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
            this.toolButton.Font = new System.Drawing.Font("SimSun", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.toolButton.ForeColor = System.Drawing.Color.Black;
            this.toolButton.Location = new System.Drawing.Point(306, 0);
            this.toolButton.Logo = ((System.Drawing.Image)(resources.GetObject("toolButton.Logo")));
            this.toolButton.LogoActive = global::Melrorix.MyControl.Properties.Resources.tool_active;
            this.toolButton.Margin = new System.Windows.Forms.Padding(0);
            this.toolButton.Mode = Melrorix.MyControl.MyControl.MenuState.Default;
            this.toolButton.Name = "toolButton";
            this.toolButton.Size = new System.Drawing.Size(90, 48);
            this.toolButton.TabIndex = 5;
            this.toolButton.Text = "工具";
            this.toolButton.Click += new System.EventHandler(this.Button_Click);
            // 
            // editButton
            // 
            this.editButton.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.editButton.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
            this.editButton.Font = new System.Drawing.Font("SimSun", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.editButton.ForeColor = System.Drawing.Color.Black;
            this.editButton.Location = new System.Drawing.Point(90, 0);
            this.editButton.Logo = ((System.Drawing.Image)(resources.GetObject("editButton.Logo")));
            this.editButton.LogoActive = global::Melrorix.MyControl.Properties.Resources.edit_active;
            this.editButton.Margin = new System.Windows.Forms.Padding(0);
            this.editButton.Mode = Melrorix.MyControl.MyControl.MenuState.Default;
            this.editButton.Name = "editButton";
            this.editButton.Size = new System.Drawing.Size(90, 48);
            this.editButton.TabIndex = 3;
            this.editButton.Text = "编辑";
            this.editButton.Click += new System.EventHandler(this.Button_Click);
            // 
            // fileButton
            // 
            this.fileButton.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.fileButton.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
            this.fileButton.Font = new System.Drawing.Font("SimSun", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.fileButton.ForeColor = System.Drawing.Color.Black;
            this.fileButton.Location = new System.Drawing.Point(0, 0);
            this.fileButton.Logo = ((System.Drawing.Image)(resources.GetObject("fileButton.Logo")));
            this.fileButton.LogoActive = global::Melrorix.MyControl.Properties.Resources.file_active;
            this.fileButton.Margin = new System.Windows.Forms.Padding(0);
            this.fileButton.Mode = Melrorix.MyControl.MyControl.MenuState.Default;
            this.fileButton.Name = "fileButton";
            this.fileButton.Size = new System.Drawing.Size(90, 48);
            this.fileButton.TabIndex = 1;
            this.fileButton.Text = "文件";
            this.fileButton.Click += new System.EventHandler(this.Button_Click);
            // 
            // updateButton
            // 
            this.updateButton.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.updateButton.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
            this.updateButton.Font = new System.Drawing.Font("SimSun", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.updateButton.ForeColor = System.Drawing.Color.Black;
            this.updateButton.Location = new System.Drawing.Point(180, 0);
            this.updateButton.Logo = global::Melrorix.MyControl.Properties.Resources.update;
            this.updateButton.LogoActive = global::Melrorix.MyControl.Properties.Resources.update_Active;
            this.updateButton.Margin = new System.Windows.Forms.Padding(0);
            this.updateButton.Mode = Melrorix.MyControl.MyControl.MenuState.Default;
            this.updateButton.Name = "updateButton";
            this.updateButton.Size = new System.Drawing.Size(126, 48);
            this.updateButton.TabIndex = 2;
            this.updateButton.Text = "上传/下载";
            this.updateButton.Click += new System.EventHandler(this.Button_Click);
            // 
            // menuBar1
            // 
            this.menuBar1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.menuBar1.Location = new System.Drawing.Point(0, 0);
            this.menuBar1.Margin = new System.Windows.Forms.Padding(0);
            this.menuBar1.Name = "menuBar1";
            this.menuBar1.Size = new System.Drawing.Size(1000, 48);
            this.menuBar1.TabIndex = 0;
            this.menuBar1.Text = "menuBar1";
            // 
            // FormMenu
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.toolButton);
            this.Controls.Add(this.editButton);
            this.Controls.Add(this.fileButton);
            this.Controls.Add(this.updateButton);
            this.Controls.Add(this.menuBar1);
            this.Name = "FormMenu";
            this.Size = new System.Drawing.Size(1000, 48);
            this.fileMenu.ResumeLayout(false);
            this.editMenu.ResumeLayout(false);
            this.updateMenu.ResumeLayout(false);
            this.toolMenu.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.ContextMenuStrip fileMenu;
        private MenuBar menuBar1;
        private System.Windows.Forms.ToolStripMenuItem fileAccountManagerMenu;
        private System.Windows.Forms.ToolStripMenuItem fileExportAccountMenu;
        private System.Windows.Forms.ToolStripMenuItem fileImportFileMenu;
        private System.Windows.Forms.ToolStripMenuItem fileExportAccountAbstractMenu;
        private System.Windows.Forms.ToolStripMenuItem fileExportAccountReportMenu;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private MenuButton fileButton;
        private System.Windows.Forms.ContextMenuStrip editMenu;
        private MenuButton editButton;
        private System.Windows.Forms.ToolStripMenuItem editCutMenu;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator7;
        private System.Windows.Forms.ToolStripMenuItem editCopyMenu;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator8;
        private System.Windows.Forms.ToolStripMenuItem editPasteMenu;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator9;
        private System.Windows.Forms.ToolStripMenuItem editDeleteMenu;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator12;
        private System.Windows.Forms.ToolStripMenuItem editOtherMenu;
        private System.Windows.Forms.ContextMenuStrip updateMenu;
        private MenuButton updateButton;
        private System.Windows.Forms.ToolStripMenuItem updateAccountMenu;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator13;
        private System.Windows.Forms.ToolStripMenuItem updateLatelyMenu;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator14;
        private System.Windows.Forms.ToolStripMenuItem updateQualityMenu;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator15;
        private System.Windows.Forms.ToolStripMenuItem updateCheckAndPublishMenu;
        private System.Windows.Forms.ContextMenuStrip toolMenu;
        private MenuButton toolButton;
        private System.Windows.Forms.ToolStripMenuItem toolFindRepeatWordMenu;
        private System.Windows.Forms.ToolStripMenuItem toolPopualizeMenu;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator25;
        private System.Windows.Forms.ToolStripMenuItem toolAdvancedFindMenu;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator26;
        private System.Windows.Forms.ToolStripMenuItem toolWordGroupMenu;
        private System.Windows.Forms.ToolStripMenuItem fileAccountBackUpMenu;
        private System.Windows.Forms.ToolStripMenuItem fileExitMenu;
        private System.Windows.Forms.ToolStripMenuItem fileAddFileMenu;
        private System.Windows.Forms.ToolStripMenuItem fileModifyFileMenu;
        private System.Windows.Forms.ToolStripMenuItem fileMoveFileMenu;
        private System.Windows.Forms.ToolStripMenuItem fileExportAccountBackUpMenu;
        private System.Windows.Forms.ToolStripMenuItem fileImportAccountBackUpMenu;
        private System.Windows.Forms.ToolStripMenuItem editWordReplaceMenu;
        private System.Windows.Forms.ToolStripMenuItem editTrimInsertMenu;
        private System.Windows.Forms.ToolStripMenuItem editURLModifyMenu;
        private System.Windows.Forms.ToolStripMenuItem editPriceModifyMenu;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator10;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator11;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator16;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator17;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator41;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator56;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator57;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator58;
        private System.Windows.Forms.ToolStripMenuItem fileImportFileFormOtherMenu;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator59;
        private System.Windows.Forms.ToolStripMenuItem toolWordRecommendMenu;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator28;
    }
}
