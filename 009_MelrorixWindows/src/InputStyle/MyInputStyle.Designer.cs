using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Melrorix.MyControl;

namespace Melrorix.Windows.InputStyle
{
    partial class MyInputStyle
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
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle8 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle9 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle10 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle11 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle12 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle13 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MyInputStyle));
            this.contextMenuStripStyle = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.AddToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.DeleteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.RestoreToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.SelectToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.panel_bottom = new System.Windows.Forms.Panel();
            this.bottomCollapsed1 = new Melrorix.MyControl.MyControl.BottomCollapsed();
            this.panel_info = new System.Windows.Forms.Panel();
            this.myErrorMessagecs_content = new Melrorix.Windows.MyControl.MyErrorMessagecs();
            this.panel_edit = new System.Windows.Forms.Panel();
            this.lbPic = new System.Windows.Forms.Label();
            this.btSubTitleWildcard = new Melrorix.MyControl.MyButton();
            this.label_PlanStatus = new System.Windows.Forms.Label();
            this.btTitleWildcard = new Melrorix.MyControl.MyButton();
            this.label_ReAdd = new System.Windows.Forms.Label();
            this.label_status = new System.Windows.Forms.Label();
            this.label_Image = new System.Windows.Forms.Label();
            this.tb_MainTitle = new Melrorix.MyControl.MyTextBox(this.components);
            this.lbSubTitleWordCount = new System.Windows.Forms.Label();
            this.tb_SubTitle = new Melrorix.MyControl.MyTextBox(this.components);
            this.lbTitleWordCount = new System.Windows.Forms.Label();
            this.label_SubTitle = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label_MainTitle = new System.Windows.Forms.Label();
            this.groupBox_operation = new System.Windows.Forms.Panel();
            this.btRestore = new Melrorix.MyControl.MyButton();
            this.btDeleteShadow = new Melrorix.MyControl.MyButton();
            this.btDel = new Melrorix.MyControl.MyButton();
            this.lbCount = new System.Windows.Forms.Label();
            this.myButton1 = new Melrorix.MyControl.MyButton();
            this.btAdd = new Melrorix.MyControl.MyButton();
            this.panel_DGV = new System.Windows.Forms.Panel();
            this.myDGV_InputStyle = new Melrorix.MyControl.MyDataGirdView();
            this.C_ID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.C_Img = new System.Windows.Forms.DataGridViewImageColumn();
            this.C_LocalState = new System.Windows.Forms.DataGridViewImageColumn();
            this.C_MainTitle = new Melrorix.MyControl.MyDataGridViewTextAndImageColumn();
            this.C_SubTitle = new Melrorix.MyControl.MyDataGridViewTextAndImageColumn();
            this.C_Pic = new System.Windows.Forms.DataGridViewImageColumn();
            this.C_Status = new Melrorix.MyControl.MyDataGridViewTextAndImageColumn();
            this.C_ShadowStatus = new Melrorix.MyControl.MyDataGridViewTextAndImageColumn();
            this.C_PlanCount = new Melrorix.MyControl.MyDataGridViewTextAndImageColumn();
            this.C_ZHAN = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.C_GroupCount = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewImageColumn1 = new System.Windows.Forms.DataGridViewImageColumn();
            this.dataGridViewImageColumn2 = new System.Windows.Forms.DataGridViewImageColumn();
            this.myDataGridViewTextAndImageColumn1 = new Melrorix.MyControl.MyDataGridViewTextAndImageColumn();
            this.myDataGridViewTextAndImageColumn2 = new Melrorix.MyControl.MyDataGridViewTextAndImageColumn();
            this.myDataGridViewTextAndImageColumn3 = new Melrorix.MyControl.MyDataGridViewTextAndImageColumn();
            this.myDataGridViewTextAndImageColumn4 = new Melrorix.MyControl.MyDataGridViewTextAndImageColumn();
            this.myDataGridViewTextAndImageColumn5 = new Melrorix.MyControl.MyDataGridViewTextAndImageColumn();
            this.myDataGridViewImageDropDownColumn1 = new Melrorix.MyControl.MyDataGridViewImageDropDownColumn();
            this.tabSearchListControl1 = new TabSearchListControl();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.contextMenuStripStyle.SuspendLayout();
            this.panel_bottom.SuspendLayout();
            this.panel_info.SuspendLayout();
            this.panel_edit.SuspendLayout();
            this.groupBox_operation.SuspendLayout();
            this.panel_DGV.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.myDGV_InputStyle)).BeginInit();
            this.SuspendLayout();
            // 
            // contextMenuStripStyle
            // 
            this.contextMenuStripStyle.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.AddToolStripMenuItem,
            this.DeleteToolStripMenuItem,
            this.RestoreToolStripMenuItem,
            this.SelectToolStripMenuItem});
            this.contextMenuStripStyle.Name = "contextMenuStrip1";
            this.contextMenuStripStyle.Size = new System.Drawing.Size(101, 92);
            // 
            // AddToolStripMenuItem
            // 
            this.AddToolStripMenuItem.Name = "AddToolStripMenuItem";
            this.AddToolStripMenuItem.Size = new System.Drawing.Size(100, 22);
            this.AddToolStripMenuItem.Text = "添加";
            this.AddToolStripMenuItem.Click += new System.EventHandler(this.AddToolStripMenuItem_Click);
            // 
            // DeleteToolStripMenuItem
            // 
            this.DeleteToolStripMenuItem.Name = "DeleteToolStripMenuItem";
            this.DeleteToolStripMenuItem.Size = new System.Drawing.Size(100, 22);
            this.DeleteToolStripMenuItem.Text = "删除";
            this.DeleteToolStripMenuItem.Click += new System.EventHandler(this.DeleteToolStripMenuItem_Click);
            // 
            // RestoreToolStripMenuItem
            // 
            this.RestoreToolStripMenuItem.Name = "RestoreToolStripMenuItem";
            this.RestoreToolStripMenuItem.Size = new System.Drawing.Size(100, 22);
            this.RestoreToolStripMenuItem.Text = "还原";
            this.RestoreToolStripMenuItem.Click += new System.EventHandler(this.RestoreToolStripMenuItem_Click);
            // 
            // SelectToolStripMenuItem
            // 
            this.SelectToolStripMenuItem.Name = "SelectToolStripMenuItem";
            this.SelectToolStripMenuItem.Size = new System.Drawing.Size(100, 22);
            this.SelectToolStripMenuItem.Text = "全选";
            this.SelectToolStripMenuItem.Click += new System.EventHandler(this.SelectAllToolStripMenuItem_Click);
            // 
            // panel_bottom
            // 
            this.panel_bottom.BackColor = System.Drawing.Color.FromArgb(244, 249, 255);
            this.panel_bottom.Controls.Add(this.bottomCollapsed1);
            this.panel_bottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel_bottom.Location = new System.Drawing.Point(0, 343);
            this.panel_bottom.Name = "panel_bottom";
            this.panel_bottom.Size = new System.Drawing.Size(787, 9);
            this.panel_bottom.TabIndex = 28;
            // 
            // bottomCollapsed1
            // 
            this.bottomCollapsed1.ArcWidth = 20;
            this.bottomCollapsed1.BackGroundColor = System.Drawing.Color.FromArgb(172, 206, 231);
            this.bottomCollapsed1.Location = new System.Drawing.Point(344, 0);
            this.bottomCollapsed1.Name = "bottomCollapsed1";
            this.bottomCollapsed1.Size = new System.Drawing.Size(60, 10);
            this.bottomCollapsed1.State = Melrorix.MyControl.MyControl.CollaspedState.Right;
            this.bottomCollapsed1.TabIndex = 19;
            this.bottomCollapsed1.Text = "bottomCollapsed1";
            this.bottomCollapsed1.Click += new System.EventHandler(this.bottomCollapsed1_Click);
            // 
            // panel_info
            // 
            this.panel_info.BackColor = System.Drawing.Color.FromArgb(246, 247, 251);
            this.panel_info.Controls.Add(this.myErrorMessagecs_content);
            this.panel_info.Controls.Add(this.panel_edit);
            this.panel_info.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel_info.Location = new System.Drawing.Point(0, 352);
            this.panel_info.Name = "panel_info";
            this.panel_info.Size = new System.Drawing.Size(787, 151);
            this.panel_info.TabIndex = 7;
            // 
            // myErrorMessagecs_content
            // 
            this.myErrorMessagecs_content.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myErrorMessagecs_content.Location = new System.Drawing.Point(0, 0);
            this.myErrorMessagecs_content.Margin = new System.Windows.Forms.Padding(4);
            this.myErrorMessagecs_content.Name = "myErrorMessagecs_content";
            this.myErrorMessagecs_content.ParentControl = null;
            this.myErrorMessagecs_content.ParentControlHeight = 0;
            this.myErrorMessagecs_content.Size = new System.Drawing.Size(787, 0);
            this.myErrorMessagecs_content.TabIndex = 25;
            // 
            // panel_edit
            // 
            this.panel_edit.Controls.Add(this.lbPic);
            this.panel_edit.Controls.Add(this.btSubTitleWildcard);
            this.panel_edit.Controls.Add(this.label_PlanStatus);
            this.panel_edit.Controls.Add(this.btTitleWildcard);
            this.panel_edit.Controls.Add(this.label_ReAdd);
            this.panel_edit.Controls.Add(this.label_status);
            this.panel_edit.Controls.Add(this.label_Image);
            this.panel_edit.Controls.Add(this.tb_MainTitle);
            this.panel_edit.Controls.Add(this.lbSubTitleWordCount);
            this.panel_edit.Controls.Add(this.tb_SubTitle);
            this.panel_edit.Controls.Add(this.lbTitleWordCount);
            this.panel_edit.Controls.Add(this.label_SubTitle);
            this.panel_edit.Controls.Add(this.label4);
            this.panel_edit.Controls.Add(this.label_MainTitle);
            this.panel_edit.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel_edit.Location = new System.Drawing.Point(0, 0);
            this.panel_edit.Name = "panel_edit";
            this.panel_edit.Size = new System.Drawing.Size(787, 151);
            this.panel_edit.TabIndex = 28;
            // 
            // lbPic
            // 
            this.lbPic.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.lbPic.Location = new System.Drawing.Point(73, 90);
            this.lbPic.Name = "lbPic";
            this.lbPic.Size = new System.Drawing.Size(49, 26);
            this.lbPic.TabIndex = 40;
            this.lbPic.Text = "<各异>";
            this.lbPic.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btSubTitleWildcard
            // 
            this.btSubTitleWildcard.BackGroundColor = System.Drawing.Color.FromArgb(210, 228, 238);
            this.btSubTitleWildcard.BorderColor = System.Drawing.Color.FromArgb(172, 200, 221);
            this.btSubTitleWildcard.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btSubTitleWildcard.Location = new System.Drawing.Point(410, 60);
            this.btSubTitleWildcard.MouseOverColor = System.Drawing.Color.FromArgb(156, 211, 250);
            this.btSubTitleWildcard.Name = "btSubTitleWildcard";
            this.btSubTitleWildcard.Size = new System.Drawing.Size(30, 21);
            this.btSubTitleWildcard.State = Melrorix.MyControl.MyButtonState.Normal;
            this.btSubTitleWildcard.TabIndex = 39;
            this.btSubTitleWildcard.Text = "{↑}";
            this.btSubTitleWildcard.UseVisualStyleBackColor = true;
            this.btSubTitleWildcard.Click += new System.EventHandler(this.OnWildcardButton_Click);
            // 
            // label_PlanStatus
            // 
            this.label_PlanStatus.AutoSize = true;
            this.label_PlanStatus.Location = new System.Drawing.Point(28, 10);
            this.label_PlanStatus.Name = "label_PlanStatus";
            this.label_PlanStatus.Size = new System.Drawing.Size(41, 12);
            this.label_PlanStatus.TabIndex = 5;
            this.label_PlanStatus.Text = "状态：";
            // 
            // btTitleWildcard
            // 
            this.btTitleWildcard.BackGroundColor = System.Drawing.Color.FromArgb(210, 228, 238);
            this.btTitleWildcard.BorderColor = System.Drawing.Color.FromArgb(172, 200, 221);
            this.btTitleWildcard.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btTitleWildcard.Location = new System.Drawing.Point(410, 34);
            this.btTitleWildcard.MouseOverColor = System.Drawing.Color.FromArgb(156, 211, 250);
            this.btTitleWildcard.Name = "btTitleWildcard";
            this.btTitleWildcard.Size = new System.Drawing.Size(30, 21);
            this.btTitleWildcard.State = Melrorix.MyControl.MyButtonState.Normal;
            this.btTitleWildcard.TabIndex = 39;
            this.btTitleWildcard.Text = "{↑}";
            this.btTitleWildcard.UseVisualStyleBackColor = true;
            this.btTitleWildcard.Click += new System.EventHandler(this.OnWildcardButton_Click);
            // 
            // label_ReAdd
            // 
            this.label_ReAdd.AutoSize = true;
            this.label_ReAdd.ForeColor = System.Drawing.SystemColors.MenuHighlight;
            this.label_ReAdd.Location = new System.Drawing.Point(137, 97);
            this.label_ReAdd.Name = "label_ReAdd";
            this.label_ReAdd.Size = new System.Drawing.Size(53, 12);
            this.label_ReAdd.TabIndex = 26;
            this.label_ReAdd.Text = "重新添加";
            this.label_ReAdd.Click += new System.EventHandler(this.label_ReAdd_Click);
            // 
            // label_status
            // 
            this.label_status.AutoSize = true;
            this.label_status.Location = new System.Drawing.Point(73, 10);
            this.label_status.Name = "label_status";
            this.label_status.Size = new System.Drawing.Size(29, 12);
            this.label_status.TabIndex = 6;
            this.label_status.Text = "正常";
            // 
            // label_Image
            // 
            this.label_Image.AutoSize = true;
            this.label_Image.Location = new System.Drawing.Point(28, 97);
            this.label_Image.Name = "label_Image";
            this.label_Image.Size = new System.Drawing.Size(41, 12);
            this.label_Image.TabIndex = 28;
            this.label_Image.Text = "图片：";
            // 
            // tb_MainTitle
            // 
            this.tb_MainTitle.BackColorEnter = System.Drawing.Color.FromArgb(180, 220, 255);
            this.tb_MainTitle.DefaultValue = null;
            this.tb_MainTitle.Format = "";
            this.tb_MainTitle.FormatOut = null;
            this.tb_MainTitle.Location = new System.Drawing.Point(75, 33);
            this.tb_MainTitle.MaxLength = 24;
            this.tb_MainTitle.Name = "tb_MainTitle";
            this.tb_MainTitle.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.tb_MainTitle.Size = new System.Drawing.Size(329, 21);
            this.tb_MainTitle.TabIndex = 34;
            this.tb_MainTitle.TextChanged += new System.EventHandler(this.textBox_TextChanged);
            this.tb_MainTitle.Enter += new System.EventHandler(this.textBox_Enter);
            this.tb_MainTitle.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBox_KeyDown);
            this.tb_MainTitle.Leave += new System.EventHandler(this.textBox_Leave);
            // 
            // lbSubTitleWordCount
            // 
            this.lbSubTitleWordCount.AutoSize = true;
            this.lbSubTitleWordCount.ForeColor = System.Drawing.SystemColors.ControlDark;
            this.lbSubTitleWordCount.Location = new System.Drawing.Point(446, 64);
            this.lbSubTitleWordCount.Name = "lbSubTitleWordCount";
            this.lbSubTitleWordCount.Size = new System.Drawing.Size(29, 12);
            this.lbSubTitleWordCount.TabIndex = 29;
            this.lbSubTitleWordCount.Text = "0/34";
            // 
            // tb_SubTitle
            // 
            this.tb_SubTitle.BackColorEnter = System.Drawing.Color.FromArgb(180, 220, 255);
            this.tb_SubTitle.DefaultValue = null;
            this.tb_SubTitle.Format = "";
            this.tb_SubTitle.FormatOut = null;
            this.tb_SubTitle.Location = new System.Drawing.Point(75, 61);
            this.tb_SubTitle.MaxLength = 34;
            this.tb_SubTitle.Name = "tb_SubTitle";
            this.tb_SubTitle.Size = new System.Drawing.Size(329, 21);
            this.tb_SubTitle.TabIndex = 35;
            this.tb_SubTitle.ValidataFormat = Melrorix.MyControl.MyTextBox.ValidataType.All;
            this.tb_SubTitle.TextChanged += new System.EventHandler(this.textBox_TextChanged);
            this.tb_SubTitle.Enter += new System.EventHandler(this.textBox_Enter);
            this.tb_SubTitle.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBox_KeyDown);
            this.tb_SubTitle.Leave += new System.EventHandler(this.textBox_Leave);
            // 
            // lbTitleWordCount
            // 
            this.lbTitleWordCount.AutoSize = true;
            this.lbTitleWordCount.ForeColor = System.Drawing.SystemColors.ControlDark;
            this.lbTitleWordCount.Location = new System.Drawing.Point(446, 38);
            this.lbTitleWordCount.Name = "lbTitleWordCount";
            this.lbTitleWordCount.Size = new System.Drawing.Size(29, 12);
            this.lbTitleWordCount.TabIndex = 30;
            this.lbTitleWordCount.Text = "0/24";
            // 
            // label_SubTitle
            // 
            this.label_SubTitle.AutoSize = true;
            this.label_SubTitle.Location = new System.Drawing.Point(16, 64);
            this.label_SubTitle.Name = "label_SubTitle";
            this.label_SubTitle.Size = new System.Drawing.Size(53, 12);
            this.label_SubTitle.TabIndex = 33;
            this.label_SubTitle.Text = "副标题：";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.ForeColor = System.Drawing.SystemColors.ControlDark;
            this.label4.Location = new System.Drawing.Point(18, 127);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(257, 12);
            this.label4.TabIndex = 31;
            this.label4.Text = "注：调整后，所有绑定该样式的推广组均会更新";
            // 
            // label_MainTitle
            // 
            this.label_MainTitle.AutoSize = true;
            this.label_MainTitle.Location = new System.Drawing.Point(16, 38);
            this.label_MainTitle.Name = "label_MainTitle";
            this.label_MainTitle.Size = new System.Drawing.Size(53, 12);
            this.label_MainTitle.TabIndex = 32;
            this.label_MainTitle.Text = "主标题：";
            // 
            // groupBox_operation
            // 
            this.groupBox_operation.BackColor = System.Drawing.Color.FromArgb(242, 250, 255);
            this.groupBox_operation.Controls.Add(this.btRestore);
            this.groupBox_operation.Controls.Add(this.btDeleteShadow);
            this.groupBox_operation.Controls.Add(this.btDel);
            this.groupBox_operation.Controls.Add(this.lbCount);
            this.groupBox_operation.Controls.Add(this.myButton1);
            this.groupBox_operation.Controls.Add(this.btAdd);
            this.groupBox_operation.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBox_operation.Location = new System.Drawing.Point(0, 0);
            this.groupBox_operation.Margin = new System.Windows.Forms.Padding(0);
            this.groupBox_operation.Name = "groupBox_operation";
            this.groupBox_operation.Padding = new System.Windows.Forms.Padding(20, 0, 0, 0);
            this.groupBox_operation.Size = new System.Drawing.Size(787, 25);
            this.groupBox_operation.TabIndex = 30;
            // 
            // btRestore
            // 
            this.btRestore.AutoSize = true;
            this.btRestore.BackGroundColor = System.Drawing.Color.FromArgb(242, 250, 255);
            this.btRestore.BorderColor = System.Drawing.Color.FromArgb(242, 250, 255);
            this.btRestore.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btRestore.Dock = System.Windows.Forms.DockStyle.Left;
            this.btRestore.Enabled = false;
            this.btRestore.FlatAppearance.BorderSize = 0;
            this.btRestore.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btRestore.Image = global::Melrorix.Windows.Properties.Resources.icon_restore;
            this.btRestore.Location = new System.Drawing.Point(298, 0);
            this.btRestore.MouseOverColor = System.Drawing.Color.FromArgb(156, 211, 250);
            this.btRestore.Name = "btRestore";
            this.btRestore.Padding = new System.Windows.Forms.Padding(3);
            this.btRestore.Size = new System.Drawing.Size(69, 25);
            this.btRestore.State = Melrorix.MyControl.MyButtonState.Normal;
            this.btRestore.TabIndex = 16;
            this.btRestore.Text = "还原";
            this.btRestore.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btRestore.UseVisualStyleBackColor = true;
            this.btRestore.Click += new System.EventHandler(this.btRestore_Click);
            // 
            // btDeleteShadow
            // 
            this.btDeleteShadow.AutoSize = true;
            this.btDeleteShadow.BackGroundColor = System.Drawing.Color.FromArgb(242, 250, 255);
            this.btDeleteShadow.BorderColor = System.Drawing.Color.FromArgb(242, 250, 255);
            this.btDeleteShadow.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btDeleteShadow.Dock = System.Windows.Forms.DockStyle.Left;
            this.btDeleteShadow.FlatAppearance.BorderSize = 0;
            this.btDeleteShadow.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btDeleteShadow.Image = global::Melrorix.Windows.Properties.Resources.icon_delete;
            this.btDeleteShadow.Location = new System.Drawing.Point(185, 0);
            this.btDeleteShadow.MouseOverColor = System.Drawing.Color.FromArgb(156, 211, 250);
            this.btDeleteShadow.Name = "btDeleteShadow";
            this.btDeleteShadow.Padding = new System.Windows.Forms.Padding(3);
            this.btDeleteShadow.Size = new System.Drawing.Size(113, 25);
            this.btDeleteShadow.State = Melrorix.MyControl.MyButtonState.Normal;
            this.btDeleteShadow.TabIndex = 15;
            this.btDeleteShadow.Text = " 删除影子创意";
            this.btDeleteShadow.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btDeleteShadow.UseVisualStyleBackColor = true;
            this.btDeleteShadow.Click += new System.EventHandler(this.btDeleteShadow_Click);
            // 
            // btDel
            // 
            this.btDel.AutoSize = true;
            this.btDel.BackGroundColor = System.Drawing.Color.FromArgb(242, 250, 255);
            this.btDel.BorderColor = System.Drawing.Color.FromArgb(242, 250, 255);
            this.btDel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btDel.Dock = System.Windows.Forms.DockStyle.Left;
            this.btDel.FlatAppearance.BorderSize = 0;
            this.btDel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btDel.Image = global::Melrorix.Windows.Properties.Resources.icon_delete;
            this.btDel.Location = new System.Drawing.Point(95, 0);
            this.btDel.MouseOverColor = System.Drawing.Color.FromArgb(156, 211, 250);
            this.btDel.Name = "btDel";
            this.btDel.Size = new System.Drawing.Size(90, 25);
            this.btDel.State = Melrorix.MyControl.MyButtonState.Normal;
            this.btDel.TabIndex = 14;
            this.btDel.Text = " 删除";
            this.btDel.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btDel.UseVisualStyleBackColor = true;
            this.btDel.Click += new System.EventHandler(this.btDel_Click);
            // 
            // lbCount
            // 
            this.lbCount.Dock = System.Windows.Forms.DockStyle.Right;
            this.lbCount.Location = new System.Drawing.Point(656, 0);
            this.lbCount.Name = "lbCount";
            this.lbCount.Size = new System.Drawing.Size(101, 25);
            this.lbCount.TabIndex = 10;
            this.lbCount.Text = "0/0";
            this.lbCount.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // myButton1
            // 
            this.myButton1.BackGroundColor = System.Drawing.Color.FromArgb(242, 250, 255);
            this.myButton1.BorderColor = System.Drawing.Color.FromArgb(172, 200, 221);
            this.myButton1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.myButton1.Dock = System.Windows.Forms.DockStyle.Right;
            this.myButton1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.myButton1.Image = global::Melrorix.Windows.Properties.Resources.icon_down;
            this.myButton1.Location = new System.Drawing.Point(757, 0);
            this.myButton1.MouseOverColor = System.Drawing.Color.FromArgb(156, 211, 250);
            this.myButton1.Name = "myButton1";
            this.myButton1.Size = new System.Drawing.Size(30, 25);
            this.myButton1.State = Melrorix.MyControl.MyButtonState.Normal;
            this.myButton1.TabIndex = 8;
            this.myButton1.UseVisualStyleBackColor = true;
            this.myButton1.Visible = false;
            // 
            // btAdd
            // 
            this.btAdd.AutoSize = true;
            this.btAdd.BackGroundColor = System.Drawing.Color.FromArgb(242, 250, 255);
            this.btAdd.BorderColor = System.Drawing.Color.FromArgb(242, 250, 255);
            this.btAdd.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btAdd.Dock = System.Windows.Forms.DockStyle.Left;
            this.btAdd.FlatAppearance.BorderSize = 0;
            this.btAdd.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btAdd.Image = global::Melrorix.Windows.Properties.Resources.icon_add;
            this.btAdd.Location = new System.Drawing.Point(20, 0);
            this.btAdd.MouseOverColor = System.Drawing.Color.FromArgb(156, 211, 250);
            this.btAdd.Name = "btAdd";
            this.btAdd.Padding = new System.Windows.Forms.Padding(3);
            this.btAdd.Size = new System.Drawing.Size(75, 25);
            this.btAdd.State = Melrorix.MyControl.MyButtonState.Normal;
            this.btAdd.TabIndex = 1;
            this.btAdd.Text = " 添加";
            this.btAdd.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btAdd.UseVisualStyleBackColor = true;
            this.btAdd.Click += new System.EventHandler(this.btAdd_Click);
            // 
            // panel_DGV
            // 
            this.panel_DGV.Controls.Add(this.myDGV_InputStyle);
            this.panel_DGV.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel_DGV.Location = new System.Drawing.Point(0, 25);
            this.panel_DGV.Name = "panel_DGV";
            this.panel_DGV.Size = new System.Drawing.Size(787, 318);
            this.panel_DGV.TabIndex = 32;
            // 
            // myDGV_InputStyle
            // 
            this.myDGV_InputStyle.AllowUserToAddRows = false;
            this.myDGV_InputStyle.AllowUserToDeleteRows = false;
            this.myDGV_InputStyle.AllowUserToOrderColumns = true;
            this.myDGV_InputStyle.AllowUserToResizeRows = false;
            this.myDGV_InputStyle.BackgroundColor = System.Drawing.Color.White;
            this.myDGV_InputStyle.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.myDGV_InputStyle.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.C_ID,
            this.C_Img,
            this.C_LocalState,
            this.C_MainTitle,
            this.C_SubTitle,
            this.C_Pic,
            this.C_Status,
            this.C_ShadowStatus,
            this.C_PlanCount,
            this.C_ZHAN,
            this.C_GroupCount});
            this.myDGV_InputStyle.ContextMenuStrip = this.contextMenuStripStyle;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.NullValue = null;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.FromArgb(170, 218, 255);
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.myDGV_InputStyle.DefaultCellStyle = dataGridViewCellStyle1;
            this.myDGV_InputStyle.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myDGV_InputStyle.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
            this.myDGV_InputStyle.GridColor = System.Drawing.Color.FromArgb(218, 223, 226);
            this.myDGV_InputStyle.Location = new System.Drawing.Point(0, 0);
            this.myDGV_InputStyle.Name = "myDGV_InputStyle";
            this.myDGV_InputStyle.RowHeadersVisible = false;
            this.myDGV_InputStyle.RowTemplate.Height = 23;
            this.myDGV_InputStyle.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.myDGV_InputStyle.ShowEditingIcon = false;
            this.myDGV_InputStyle.Size = new System.Drawing.Size(787, 318);
            this.myDGV_InputStyle.TabIndex = 31;
            this.myDGV_InputStyle.TabStop = false;
            this.myDGV_InputStyle.VirtualMode = true;
            this.myDGV_InputStyle.FilterClicked += new Melrorix.MyControl.MyDataGirdView.FilterClickedEventHandler(this.myDGV_InputStyle_FilterClicked);
            this.myDGV_InputStyle.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.myDGV_InputStyle_CellFormatting);
            this.myDGV_InputStyle.CellMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.myDGV_InputStyle_CellMouseClick);
            this.myDGV_InputStyle.CellMouseDown += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.myDGV_InputStyle_CellMouseDown);
            this.myDGV_InputStyle.CellMouseEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.myDGV_InputStyle_CellMouseEnter);
            this.myDGV_InputStyle.CellMouseLeave += new System.Windows.Forms.DataGridViewCellEventHandler(this.myDGV_InputStyle_CellMouseLeave);
            this.myDGV_InputStyle.CellValueNeeded += new System.Windows.Forms.DataGridViewCellValueEventHandler(this.myDGV_InputStyle_CellValueNeeded);
            this.myDGV_InputStyle.ColumnHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.myDGV_InputStyle_ColumnHeaderMouseClick);
            this.myDGV_InputStyle.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.myDGV_InputStyle_DataError);
            this.myDGV_InputStyle.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.myDGV_InputStyle_EditingControlShowing);
            this.myDGV_InputStyle.Scroll += new System.Windows.Forms.ScrollEventHandler(this.myDGV_InputStyle_Scroll);
            this.myDGV_InputStyle.SelectionChanged += new System.EventHandler(this.myDGV_InputStyle_SelectionChanged);
            this.myDGV_InputStyle.Paint += new System.Windows.Forms.PaintEventHandler(this.myDGV_InputStyle_Paint);
            // 
            // C_ID
            // 
            this.C_ID.DataPropertyName = "Styleuuid";
            this.C_ID.Frozen = true;
            this.C_ID.HeaderText = "ID";
            this.C_ID.Name = "C_ID";
            this.C_ID.ReadOnly = true;
            this.C_ID.Visible = false;
            // 
            // C_Img
            // 
            this.C_Img.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.C_Img.DataPropertyName = "Tag";
            this.C_Img.HeaderText = "";
            this.C_Img.Image = global::Melrorix.Windows.Properties.Resources.gridview_none;
            this.C_Img.Name = "C_Img";
            this.C_Img.ReadOnly = true;
            this.C_Img.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            this.C_Img.Width = 26;
            // 
            // C_LocalState
            // 
            this.C_LocalState.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.C_LocalState.DataPropertyName = "LocalState";
            this.C_LocalState.HeaderText = "";
            this.C_LocalState.Image = global::Melrorix.Windows.Properties.Resources.gridview_none;
            this.C_LocalState.Name = "C_LocalState";
            this.C_LocalState.ReadOnly = true;
            this.C_LocalState.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            this.C_LocalState.Width = 26;
            // 
            // C_MainTitle
            // 
            this.C_MainTitle.DataPropertyName = "MainTitle";
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.C_MainTitle.DefaultCellStyle = dataGridViewCellStyle2;
            this.C_MainTitle.HeaderText = "主标题";
            this.C_MainTitle.Image = global::Melrorix.Windows.Properties.Resources.editable;
            this.C_MainTitle.ImageLocation = new System.Drawing.Point(0, 0);
            this.C_MainTitle.Name = "C_MainTitle";
            this.C_MainTitle.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.C_MainTitle.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            this.C_MainTitle.Width = 165;
            // 
            // C_SubTitle
            // 
            this.C_SubTitle.DataPropertyName = "SubTitle";
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.C_SubTitle.DefaultCellStyle = dataGridViewCellStyle3;
            this.C_SubTitle.HeaderText = "副标题";
            this.C_SubTitle.Image = global::Melrorix.Windows.Properties.Resources.editable;
            this.C_SubTitle.ImageLocation = new System.Drawing.Point(0, 0);
            this.C_SubTitle.Name = "C_SubTitle";
            this.C_SubTitle.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.C_SubTitle.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            this.C_SubTitle.Width = 165;
            // 
            // C_Pic
            // 
            this.C_Pic.DataPropertyName = "Pic";
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle4.NullValue = null;
            this.C_Pic.DefaultCellStyle = dataGridViewCellStyle4;
            this.C_Pic.HeaderText = "图片";
            this.C_Pic.ImageLayout = System.Windows.Forms.DataGridViewImageCellLayout.Zoom;
            this.C_Pic.Name = "C_Pic";
            this.C_Pic.ReadOnly = true;
            this.C_Pic.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.C_Pic.Width = 60;
            // 
            // C_Status
            // 
            this.C_Status.DataPropertyName = "Status";
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.C_Status.DefaultCellStyle = dataGridViewCellStyle5;
            this.C_Status.HeaderText = "状态";
            this.C_Status.Image = global::Melrorix.Windows.Properties.Resources.AuditFailed;
            this.C_Status.ImageLocation = new System.Drawing.Point(0, 0);
            this.C_Status.Name = "C_Status";
            this.C_Status.ReadOnly = true;
            this.C_Status.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.C_Status.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            this.C_Status.Width = 90;
            // 
            // C_ShadowStatus
            // 
            this.C_ShadowStatus.DataPropertyName = "ShadowStatus";
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.C_ShadowStatus.DefaultCellStyle = dataGridViewCellStyle6;
            this.C_ShadowStatus.HeaderText = "影子状态";
            this.C_ShadowStatus.Image = global::Melrorix.Windows.Properties.Resources.ShadowIdeaEdit;
            this.C_ShadowStatus.ImageLocation = new System.Drawing.Point(0, 0);
            this.C_ShadowStatus.Name = "C_ShadowStatus";
            this.C_ShadowStatus.ReadOnly = true;
            this.C_ShadowStatus.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            // 
            // C_PlanCount
            // 
            this.C_PlanCount.DataPropertyName = "PlanCount";
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.C_PlanCount.DefaultCellStyle = dataGridViewCellStyle7;
            this.C_PlanCount.HeaderText = "绑定关系";
            this.C_PlanCount.Image = global::Melrorix.Windows.Properties.Resources.editable;
            this.C_PlanCount.ImageLocation = new System.Drawing.Point(0, 0);
            this.C_PlanCount.Name = "C_PlanCount";
            this.C_PlanCount.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.C_PlanCount.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            this.C_PlanCount.Width = 200;
            // 
            // C_ZHAN
            // 
            this.C_ZHAN.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.C_ZHAN.HeaderText = "";
            this.C_ZHAN.Name = "C_ZHAN";
            this.C_ZHAN.ReadOnly = true;
            // 
            // C_GroupCount
            // 
            this.C_GroupCount.DataPropertyName = "GroupCount";
            this.C_GroupCount.HeaderText = "推广组";
            this.C_GroupCount.Name = "C_GroupCount";
            this.C_GroupCount.Visible = false;
            // 
            // dataGridViewImageColumn1
            // 
            this.dataGridViewImageColumn1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.dataGridViewImageColumn1.DataPropertyName = "Tag";
            this.dataGridViewImageColumn1.Frozen = true;
            this.dataGridViewImageColumn1.HeaderText = "";
            this.dataGridViewImageColumn1.Image = global::Melrorix.Windows.Properties.Resources.gridview_none;
            this.dataGridViewImageColumn1.Name = "dataGridViewImageColumn1";
            this.dataGridViewImageColumn1.ReadOnly = true;
            this.dataGridViewImageColumn1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            this.dataGridViewImageColumn1.Width = 26;
            // 
            // dataGridViewImageColumn2
            // 
            this.dataGridViewImageColumn2.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.dataGridViewImageColumn2.DataPropertyName = "LocalState";
            this.dataGridViewImageColumn2.Frozen = true;
            this.dataGridViewImageColumn2.HeaderText = "";
            this.dataGridViewImageColumn2.Image = global::Melrorix.Windows.Properties.Resources.gridview_none;
            this.dataGridViewImageColumn2.Name = "dataGridViewImageColumn2";
            this.dataGridViewImageColumn2.ReadOnly = true;
            this.dataGridViewImageColumn2.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            this.dataGridViewImageColumn2.Width = 26;
            // 
            // myDataGridViewTextAndImageColumn1
            // 
            this.myDataGridViewTextAndImageColumn1.DataPropertyName = "Maintitle";
            dataGridViewCellStyle8.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.myDataGridViewTextAndImageColumn1.DefaultCellStyle = dataGridViewCellStyle8;
            this.myDataGridViewTextAndImageColumn1.HeaderText = "主标题";
            this.myDataGridViewTextAndImageColumn1.Image = global::Melrorix.Windows.Properties.Resources.editable;
            this.myDataGridViewTextAndImageColumn1.ImageLocation = new System.Drawing.Point(0, 0);
            this.myDataGridViewTextAndImageColumn1.Name = "myDataGridViewTextAndImageColumn1";
            this.myDataGridViewTextAndImageColumn1.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.myDataGridViewTextAndImageColumn1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            this.myDataGridViewTextAndImageColumn1.Width = 150;
            // 
            // myDataGridViewTextAndImageColumn2
            // 
            this.myDataGridViewTextAndImageColumn2.DataPropertyName = "Subtitle";
            dataGridViewCellStyle9.Alignment = System.Windows.Forms.DataGridViewContentAlignment.TopLeft;
            dataGridViewCellStyle9.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.myDataGridViewTextAndImageColumn2.DefaultCellStyle = dataGridViewCellStyle9;
            this.myDataGridViewTextAndImageColumn2.HeaderText = "副标题";
            this.myDataGridViewTextAndImageColumn2.Image = global::Melrorix.Windows.Properties.Resources.editable;
            this.myDataGridViewTextAndImageColumn2.ImageLocation = new System.Drawing.Point(0, 0);
            this.myDataGridViewTextAndImageColumn2.Name = "myDataGridViewTextAndImageColumn2";
            this.myDataGridViewTextAndImageColumn2.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.myDataGridViewTextAndImageColumn2.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            this.myDataGridViewTextAndImageColumn2.Width = 110;
            // 
            // myDataGridViewTextAndImageColumn3
            // 
            this.myDataGridViewTextAndImageColumn3.DataPropertyName = "Status";
            dataGridViewCellStyle10.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.myDataGridViewTextAndImageColumn3.DefaultCellStyle = dataGridViewCellStyle10;
            this.myDataGridViewTextAndImageColumn3.HeaderText = "状态";
            this.myDataGridViewTextAndImageColumn3.Image = global::Melrorix.Windows.Properties.Resources.AuditFailed;
            this.myDataGridViewTextAndImageColumn3.ImageLocation = new System.Drawing.Point(0, 0);
            this.myDataGridViewTextAndImageColumn3.Name = "myDataGridViewTextAndImageColumn3";
            this.myDataGridViewTextAndImageColumn3.ReadOnly = true;
            this.myDataGridViewTextAndImageColumn3.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.myDataGridViewTextAndImageColumn3.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            this.myDataGridViewTextAndImageColumn3.Width = 90;
            // 
            // myDataGridViewTextAndImageColumn4
            // 
            this.myDataGridViewTextAndImageColumn4.DataPropertyName = "ShadowStatus";
            dataGridViewCellStyle11.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.myDataGridViewTextAndImageColumn4.DefaultCellStyle = dataGridViewCellStyle11;
            this.myDataGridViewTextAndImageColumn4.HeaderText = "影子状态";
            this.myDataGridViewTextAndImageColumn4.Image = global::Melrorix.Windows.Properties.Resources.ShadowIdeaEdit;
            this.myDataGridViewTextAndImageColumn4.ImageLocation = new System.Drawing.Point(0, 0);
            this.myDataGridViewTextAndImageColumn4.Name = "myDataGridViewTextAndImageColumn4";
            this.myDataGridViewTextAndImageColumn4.ReadOnly = true;
            this.myDataGridViewTextAndImageColumn4.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            this.myDataGridViewTextAndImageColumn4.Width = 105;
            // 
            // myDataGridViewTextAndImageColumn5
            // 
            this.myDataGridViewTextAndImageColumn5.DataPropertyName = "BindingRelationship";
            dataGridViewCellStyle12.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.myDataGridViewTextAndImageColumn5.DefaultCellStyle = dataGridViewCellStyle12;
            this.myDataGridViewTextAndImageColumn5.HeaderText = "绑定关系";
            this.myDataGridViewTextAndImageColumn5.Image = global::Melrorix.Windows.Properties.Resources.editable;
            this.myDataGridViewTextAndImageColumn5.ImageLocation = new System.Drawing.Point(0, 0);
            this.myDataGridViewTextAndImageColumn5.Name = "myDataGridViewTextAndImageColumn5";
            this.myDataGridViewTextAndImageColumn5.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.myDataGridViewTextAndImageColumn5.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            this.myDataGridViewTextAndImageColumn5.Width = 300;
            // 
            // myDataGridViewImageDropDownColumn1
            // 
            this.myDataGridViewImageDropDownColumn1.DataPropertyName = "Pause";
            dataGridViewCellStyle13.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.myDataGridViewImageDropDownColumn1.DefaultCellStyle = dataGridViewCellStyle13;
            this.myDataGridViewImageDropDownColumn1.HeaderText = "启用/暂停";
            this.myDataGridViewImageDropDownColumn1.Image = global::Melrorix.Windows.Properties.Resources.editable;
            this.myDataGridViewImageDropDownColumn1.ImageLocation = new System.Drawing.Point(0, 0);
            this.myDataGridViewImageDropDownColumn1.Name = "myDataGridViewImageDropDownColumn1";
            this.myDataGridViewImageDropDownColumn1.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.myDataGridViewImageDropDownColumn1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            this.myDataGridViewImageDropDownColumn1.Width = 85;
            // 
            // tabSearchListControl1
            // 
            this.tabSearchListControl1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tabSearchListControl1.BackColor = System.Drawing.Color.FromArgb(217, 231, 242);
            this.tabSearchListControl1.Dock = System.Windows.Forms.DockStyle.Top;
            this.tabSearchListControl1.Location = new System.Drawing.Point(0, 42);
            this.tabSearchListControl1.Margin = new System.Windows.Forms.Padding(0);
            this.tabSearchListControl1.Name = "tabSearchListControl1";
            this.tabSearchListControl1.SearchCondition = "";
            this.tabSearchListControl1.SearchText = "";
            this.tabSearchListControl1.ShowNameTextDic = ((System.Collections.Generic.Dictionary<string, string>)(resources.GetObject("tabSearchListControl1.ShowNameTextDic")));
            this.tabSearchListControl1.Size = new System.Drawing.Size(787, 30);
            this.tabSearchListControl1.TabIndex = 6;
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(61, 4);
            // 
            // MyInputStyle
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panel_DGV);
            this.Controls.Add(this.groupBox_operation);
            this.Controls.Add(this.panel_bottom);
            this.Controls.Add(this.panel_info);
            this.Controls.Add(this.tabSearchListControl1);
            this.Name = "MyInputStyle";
            this.Size = new System.Drawing.Size(787, 503);
            this.Load += new System.EventHandler(this.MyInputStyle_Load);
            this.contextMenuStripStyle.ResumeLayout(false);
            this.panel_bottom.ResumeLayout(false);
            this.panel_info.ResumeLayout(false);
            this.panel_edit.ResumeLayout(false);
            this.panel_edit.PerformLayout();
            this.groupBox_operation.ResumeLayout(false);
            this.groupBox_operation.PerformLayout();
            this.panel_DGV.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.myDGV_InputStyle)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
        public TabSearchListControl tabSearchListControl1;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ContextMenuStrip contextMenuStripStyle;
        private System.Windows.Forms.ToolStripMenuItem AddToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem DeleteToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem RestoreToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem SelectToolStripMenuItem;
        private System.Windows.Forms.Panel panel_bottom;
        private System.Windows.Forms.Panel panel_info;
        internal System.Windows.Forms.Panel groupBox_operation;
        private Melrorix.MyControl.MyControl.BottomCollapsed bottomCollapsed1;
        private MyControl.MyErrorMessagecs myErrorMessagecs_content;
        internal System.Windows.Forms.Label lbCount;
        private Melrorix.MyControl.MyButton myButton1;
        private Melrorix.MyControl.MyButton btAdd;
        public Melrorix.MyControl.MyDataGirdView myDGV_InputStyle;
        public Melrorix.MyControl.MyButton btDel;
        private System.Windows.Forms.Panel panel_DGV;
        private System.Windows.Forms.DataGridViewImageColumn dataGridViewImageColumn1;
        private System.Windows.Forms.DataGridViewImageColumn dataGridViewImageColumn2;
        private Melrorix.MyControl.MyDataGridViewTextAndImageColumn myDataGridViewTextAndImageColumn1;
        private Melrorix.MyControl.MyDataGridViewTextAndImageColumn myDataGridViewTextAndImageColumn2;
        private Melrorix.MyControl.MyDataGridViewTextAndImageColumn myDataGridViewTextAndImageColumn3;
        private Melrorix.MyControl.MyDataGridViewImageDropDownColumn myDataGridViewImageDropDownColumn1;
        private Melrorix.MyControl.MyDataGridViewTextAndImageColumn myDataGridViewTextAndImageColumn4;
        private Melrorix.MyControl.MyDataGridViewTextAndImageColumn myDataGridViewTextAndImageColumn5;
        private System.Windows.Forms.Panel panel_edit;
        private Melrorix.MyControl.MyButton btSubTitleWildcard;
        private Melrorix.MyControl.MyButton btTitleWildcard;
        private System.Windows.Forms.DataGridViewTextBoxColumn C_ID;
        private System.Windows.Forms.DataGridViewImageColumn C_Img;
        private System.Windows.Forms.DataGridViewImageColumn C_LocalState;
        private Melrorix.MyControl.MyDataGridViewTextAndImageColumn C_MainTitle;
        private Melrorix.MyControl.MyDataGridViewTextAndImageColumn C_SubTitle;
        private System.Windows.Forms.DataGridViewImageColumn C_Pic;
        private Melrorix.MyControl.MyDataGridViewTextAndImageColumn C_Status;
        private Melrorix.MyControl.MyDataGridViewTextAndImageColumn C_ShadowStatus;
        private Melrorix.MyControl.MyDataGridViewTextAndImageColumn C_PlanCount;
        private System.Windows.Forms.DataGridViewTextBoxColumn C_ZHAN;
        private System.Windows.Forms.DataGridViewTextBoxColumn C_GroupCount;

        #region filed
        /// <summary>获取或设置 当前绑定的DataSource。</summary>
        public System.Data.DataTable InputStyleDataSource { get; set; }
        /// <summary>获取或设置 当前绑定的DataSource的转化List。</summary>
        public List<RENNOTIA.Model.MInputStyle> InputStyleToList { get; set; }
        /// <summary>获取或设置 当前修改的InputStyle对象。</summary>
        /// <value>The input style to update.</value>
        public List<RENNOTIA.Model.MInputStyle> InputStyleToUpdate { get; set; }
        /// <summary>获取或设置 当前列表中的的inputstyleuuid。</summary>
        public List<string> InputStyleuuids { get; set; }
        /// <summary>Gets or sets the selected uuids.</summary>
        /// <value>The selected uuids.</value>
        public List<int> SelectedUuids {
            get;
            set;
        }

        private int currentRowIndex = -1;
        private int rightClickRowIndex = -1;
        private Label label_ReAdd;
        private Label label_Image;
        Label lbSubTitleWordCount;
        Label lbTitleWordCount;
        System.Windows.Forms.Label label4;
        System.Windows.Forms.Label label_MainTitle;
        System.Windows.Forms.Label label_SubTitle;
        private Melrorix.MyControl.MyTextBox tb_SubTitle;
        private Melrorix.MyControl.MyTextBox tb_MainTitle;
        #endregion

        private Label label_PlanStatus;
        private Label label_status;
        public MyButton btDeleteShadow;
        public MyButton btRestore;
        #region private
        private RENNOTIA.Model.DBKey aDbkey;
        private bool iEditOver = true;
        private string _tempTxt = String.Empty;
        private List<string> selectedUuids;
        private ImageToolTip HoverZoom = new ImageToolTip();
        private Melrorix.MyControl.MyDataGridViewAutoFilterColumnHeaderCell curHeaderCell;
        private Dictionary<Melrorix.MyControl.MyButton, Melrorix.MyControl.MyTextBox> textboxWildcardMapping = new Dictionary<Melrorix.MyControl.MyButton, Melrorix.MyControl.MyTextBox>();
        private Dictionary<Melrorix.MyControl.MyTextBox, Label> textboxWordCountMapping = new Dictionary<Melrorix.MyControl.MyTextBox, Label>();
        private List<RENNOTIA.Model.SqlSort> sqlSorts;
        private ShowValueProgress iShowValueProgress;
        private static object reloadLock = "MyInputStyle.reloadLock";
        private ShowStateProgress iShowStateProgress;
        private Label lbPic;
        private System.Collections.Generic.Dictionary<string, string> columnNameTextDic = new Dictionary<string, string>();
        private System.Collections.Generic.Dictionary<string, string> columnTextNametDic = new Dictionary<string, string>();
        private Melrorix.MyControl.MyTextBox curEditingTextbox;
        private bool MultiSelected;
        private System.Threading.Timer runWorkerAsyncTimer;
        private System.Collections.Generic.List<string> _inpitStyleNoSearchConditionList = new System.Collections.Generic.List<string>() { "搜索无效", "计算机搜索无效", "移动搜索无效", "重复的关键词", "不包含通配符的创意", "关键词或创意为空的推广组" };

        private bool IsDeleteLoading = false;
        private bool IsRestoreLoading = false;

        private MyMessageDialog m_Warning;
        private RENNOTIA.Model.Order tempOrder;
        private Melrorix.MyControl.MyTextBox editTextBox;
        private System.Text.RegularExpressions.Regex rex = new System.Text.RegularExpressions.Regex("^\\d+$");
        private string lastOrderColumnName = String.Empty;
        private static object tableLoadingLock = "MyInputStyle.tableLoadingLock";
        #endregion
    }
}
