/*
 * Lays out the control with a search strip and toolbar on top, a virtual-mode grid in the middle
 * and an edit panel below, and wires their events.
 */
#region using

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using RENNOTIA.Model;
using Melrorix.Present;
using Melrorix.Present.ViewInterface;
using Melrorix.MyControl.MyControl;

#endregion

namespace Melrorix.Windows.MyControl
{
    /// <summary>
    /// 自定义控件
    /// </summary>
    public partial class MySuperCrownidea : UserControl, ISuperCrownideaListView, ISuperCrownideaUpdateView
    {
        /// <summary>
        /// The grid's panel is added first, so WinForms docks it last and it fills only the space
        /// the other docked bars leave.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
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
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle14 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle15 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle16 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MySuperCrownidea));
            this.panel2 = new System.Windows.Forms.Panel();
            this.bottomCollapsed1 = new Melrorix.MyControl.MyControl.BottomCollapsed();
            this.panel_info = new System.Windows.Forms.Panel();
            this.myErrorMessagecs_content = new Melrorix.Windows.MyControl.MyErrorMessagecs();
            this.panel_edit = new System.Windows.Forms.Panel();
            this.panel3 = new System.Windows.Forms.Panel();
            this.tbPicUrl = new Melrorix.MyControl.MyTextBox(this.components);
            this.lbPicUrl = new System.Windows.Forms.Label();
            this.btActivity = new Melrorix.MyControl.MyButton();
            this.btSubchain = new Melrorix.MyControl.MyButton();
            this.label29 = new System.Windows.Forms.Label();
            this.lbPic = new System.Windows.Forms.Label();
            this.lbStatus = new System.Windows.Forms.Label();
            this.btReplace = new Melrorix.MyControl.MyButton();
            this.btUrl = new Melrorix.MyControl.MyButton();
            this.btPreSuf = new Melrorix.MyControl.MyButton();
            this.cbPause = new Melrorix.MyControl.MyComboBox();
            this.label_Start_Pause = new System.Windows.Forms.Label();
            this.btColumn5Edit = new Melrorix.MyControl.MyButton();
            this.btColumn4Edit = new Melrorix.MyControl.MyButton();
            this.btColumn3Edit = new Melrorix.MyControl.MyButton();
            this.btColumn2Edit = new Melrorix.MyControl.MyButton();
            this.btColumn1Edit = new Melrorix.MyControl.MyButton();
            this.btDeletePic = new Melrorix.MyControl.MyButton();
            this.btUpdatePic = new Melrorix.MyControl.MyButton();
            this.lbPicTip = new System.Windows.Forms.Label();
            this.lb_column5 = new System.Windows.Forms.Label();
            this.lb_column4 = new System.Windows.Forms.Label();
            this.lb_column3 = new System.Windows.Forms.Label();
            this.lb_column2 = new System.Windows.Forms.Label();
            this.lb_column1 = new System.Windows.Forms.Label();
            this.lb_activity = new System.Windows.Forms.Label();
            this.lb_subchain = new System.Windows.Forms.Label();
            this.lb_status = new System.Windows.Forms.Label();
            this.label_jiange = new System.Windows.Forms.Label();
            this.groupBox_operation = new System.Windows.Forms.Panel();
            this.btFilter = new Melrorix.MyControl.MyButton();
            this.myButton3 = new Melrorix.MyControl.MyButton();
            this.lbCount = new System.Windows.Forms.Label();
            this.myButton1 = new Melrorix.MyControl.MyButton();
            this.btRestore = new Melrorix.MyControl.MyButton();
            this.btDel = new Melrorix.MyControl.MyButton();
            this.btDeleteShadow = new Melrorix.MyControl.MyButton();
            this.btAdd = new Melrorix.MyControl.MyButton();
            this.panel1 = new System.Windows.Forms.Panel();
            this.myDGV_superCrownidea = new Melrorix.MyControl.MyDataGirdView();
            this.C_ID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.C_PID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.C_GID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.C_ExtraideaId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.C_Img = new System.Windows.Forms.DataGridViewImageColumn();
            this.C_LocalState = new System.Windows.Forms.DataGridViewImageColumn();
            this.C_Description = new Melrorix.MyControl.MyDataGridViewTextAndImageColumn();
            this.C_SubchainName = new Melrorix.MyControl.MyDataGridViewTextAndImageColumn();
            this.C_ActivityName = new Melrorix.MyControl.MyDataGridViewTextAndImageColumn();
            this.C_Column1Name = new Melrorix.MyControl.MyDataGridViewTextAndImageColumn();
            this.C_Column2Name = new Melrorix.MyControl.MyDataGridViewTextAndImageColumn();
            this.C_Column3Name = new Melrorix.MyControl.MyDataGridViewTextAndImageColumn();
            this.C_Column4Name = new Melrorix.MyControl.MyDataGridViewTextAndImageColumn();
            this.C_Column5Name = new Melrorix.MyControl.MyDataGridViewTextAndImageColumn();
            this.C_Pic = new System.Windows.Forms.DataGridViewImageColumn();
            this.C_PicUrl = new Melrorix.MyControl.MyDataGridViewTextAndImageColumn();
            this.C_Status = new Melrorix.MyControl.MyDataGridViewTextAndImageColumn();
            this.C_Pause = new Melrorix.MyControl.MyDataGridViewImageDropDownColumn();
            this.C_ShadowStatus = new Melrorix.MyControl.MyDataGridViewTextAndImageColumn();
            this.C_GroupName = new Melrorix.MyControl.MyDataGridViewTextAndImageColumn();
            this.C_CpcPlanName = new Melrorix.MyControl.MyDataGridViewTextAndImageColumn();
            this.contextMenuCrownidea = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.TSMI_All = new System.Windows.Forms.ToolStripMenuItem();
            this.lbSuperCrownideaSplitter = new System.Windows.Forms.Label();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.myDataGridViewTextAndImageColumn1 = new Melrorix.MyControl.MyDataGridViewTextAndImageColumn();
            this.myDataGridViewImageDropDownColumn1 = new Melrorix.MyControl.MyDataGridViewImageDropDownColumn();
            this.myDataGridViewTextAndImageColumn2 = new Melrorix.MyControl.MyDataGridViewTextAndImageColumn();
            this.tabSearchListControl1 = new Melrorix.Windows.TabSearchListControl();
            this.panel2.SuspendLayout();
            this.panel_info.SuspendLayout();
            this.panel_edit.SuspendLayout();
            this.panel3.SuspendLayout();
            this.groupBox_operation.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.myDGV_superCrownidea)).BeginInit();
            this.contextMenuCrownidea.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(249)))), ((int)(((byte)(255)))));
            this.panel2.Controls.Add(this.bottomCollapsed1);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel2.Location = new System.Drawing.Point(0, 451);
            this.panel2.Margin = new System.Windows.Forms.Padding(0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(787, 10);
            this.panel2.TabIndex = 8;
            this.panel2.SizeChanged += new System.EventHandler(this.panel2_SizeChanged);
            // 
            // bottomCollapsed1
            // 
            this.bottomCollapsed1.ArcWidth = 20;
            this.bottomCollapsed1.BackGroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(172)))), ((int)(((byte)(206)))), ((int)(((byte)(231)))));
            this.bottomCollapsed1.Location = new System.Drawing.Point(301, 0);
            this.bottomCollapsed1.Margin = new System.Windows.Forms.Padding(0);
            this.bottomCollapsed1.Name = "bottomCollapsed1";
            this.bottomCollapsed1.Size = new System.Drawing.Size(60, 10);
            this.bottomCollapsed1.State = Melrorix.MyControl.MyControl.CollaspedState.Expanded;
            this.bottomCollapsed1.TabIndex = 16;
            this.bottomCollapsed1.Text = "bottomCollapsed1";
            this.bottomCollapsed1.Click += new System.EventHandler(this.button_zoom_Click);
            // 
            // panel_info
            // 
            this.panel_info.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(246)))), ((int)(((byte)(247)))), ((int)(((byte)(251)))));
            this.panel_info.Controls.Add(this.myErrorMessagecs_content);
            this.panel_info.Controls.Add(this.panel_edit);
            this.panel_info.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel_info.Location = new System.Drawing.Point(0, 461);
            this.panel_info.Name = "panel_info";
            this.panel_info.Size = new System.Drawing.Size(787, 122);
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
            this.panel_edit.Controls.Add(this.panel3);
            this.panel_edit.Controls.Add(this.btActivity);
            this.panel_edit.Controls.Add(this.btSubchain);
            this.panel_edit.Controls.Add(this.label29);
            this.panel_edit.Controls.Add(this.lbPic);
            this.panel_edit.Controls.Add(this.lbStatus);
            this.panel_edit.Controls.Add(this.btReplace);
            this.panel_edit.Controls.Add(this.btUrl);
            this.panel_edit.Controls.Add(this.btPreSuf);
            this.panel_edit.Controls.Add(this.cbPause);
            this.panel_edit.Controls.Add(this.label_Start_Pause);
            this.panel_edit.Controls.Add(this.btColumn5Edit);
            this.panel_edit.Controls.Add(this.btColumn4Edit);
            this.panel_edit.Controls.Add(this.btColumn3Edit);
            this.panel_edit.Controls.Add(this.btColumn2Edit);
            this.panel_edit.Controls.Add(this.btColumn1Edit);
            this.panel_edit.Controls.Add(this.btDeletePic);
            this.panel_edit.Controls.Add(this.btUpdatePic);
            this.panel_edit.Controls.Add(this.lbPicTip);
            this.panel_edit.Controls.Add(this.lb_column5);
            this.panel_edit.Controls.Add(this.lb_column4);
            this.panel_edit.Controls.Add(this.lb_column3);
            this.panel_edit.Controls.Add(this.lb_column2);
            this.panel_edit.Controls.Add(this.lb_column1);
            this.panel_edit.Controls.Add(this.lb_activity);
            this.panel_edit.Controls.Add(this.lb_subchain);
            this.panel_edit.Controls.Add(this.lb_status);
            this.panel_edit.Controls.Add(this.label_jiange);
            this.panel_edit.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel_edit.Location = new System.Drawing.Point(0, 0);
            this.panel_edit.Name = "panel_edit";
            this.panel_edit.Size = new System.Drawing.Size(787, 122);
            this.panel_edit.TabIndex = 24;
            // 
            // panel3
            // 
            this.panel3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel3.Controls.Add(this.tbPicUrl);
            this.panel3.Controls.Add(this.lbPicUrl);
            this.panel3.Location = new System.Drawing.Point(290, 96);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(482, 23);
            this.panel3.TabIndex = 131;
            // 
            // tbPicUrl
            // 
            this.tbPicUrl.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tbPicUrl.BackColorEnter = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(220)))), ((int)(((byte)(255)))));
            this.tbPicUrl.DefaultValue = null;
            this.tbPicUrl.Format = "";
            this.tbPicUrl.FormatOut = null;
            this.tbPicUrl.Location = new System.Drawing.Point(0, 1);
            this.tbPicUrl.MaxLength = 1024;
            this.tbPicUrl.Name = "tbPicUrl";
            this.tbPicUrl.Size = new System.Drawing.Size(402, 21);
            this.tbPicUrl.TabIndex = 126;
            this.tbPicUrl.Tag = "";
            this.tbPicUrl.TextChanged += new System.EventHandler(this.picurl_textBox_TextChanged);
            this.tbPicUrl.Leave += new System.EventHandler(this.textBox_Leave);
            // 
            // lbPicUrl
            // 
            this.lbPicUrl.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lbPicUrl.AutoSize = true;
            this.lbPicUrl.ForeColor = System.Drawing.Color.Gray;
            this.lbPicUrl.Location = new System.Drawing.Point(420, 4);
            this.lbPicUrl.MinimumSize = new System.Drawing.Size(59, 12);
            this.lbPicUrl.Name = "lbPicUrl";
            this.lbPicUrl.Size = new System.Drawing.Size(59, 12);
            this.lbPicUrl.TabIndex = 130;
            this.lbPicUrl.Text = "0/1017";
            // 
            // btActivity
            // 
            this.btActivity.BackColor = System.Drawing.Color.Transparent;
            this.btActivity.BackGroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(249)))), ((int)(((byte)(255)))));
            this.btActivity.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(172)))), ((int)(((byte)(200)))), ((int)(((byte)(221)))));
            this.btActivity.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btActivity.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btActivity.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(30)))), ((int)(((byte)(106)))), ((int)(((byte)(174)))));
            this.btActivity.Location = new System.Drawing.Point(405, 5);
            this.btActivity.Margin = new System.Windows.Forms.Padding(0);
            this.btActivity.MouseOverColor = System.Drawing.Color.FromArgb(((int)(((byte)(156)))), ((int)(((byte)(211)))), ((int)(((byte)(250)))));
            this.btActivity.Name = "btActivity";
            this.btActivity.Size = new System.Drawing.Size(24, 23);
            this.btActivity.State = Melrorix.MyControl.MyButtonState.Normal;
            this.btActivity.TabIndex = 129;
            this.btActivity.Text = "编辑";
            this.btActivity.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btActivity.UseVisualStyleBackColor = false;
            this.btActivity.Click += new System.EventHandler(this.btActivity_Click);
            // 
            // btSubchain
            // 
            this.btSubchain.BackColor = System.Drawing.Color.Transparent;
            this.btSubchain.BackGroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(249)))), ((int)(((byte)(255)))));
            this.btSubchain.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(172)))), ((int)(((byte)(200)))), ((int)(((byte)(221)))));
            this.btSubchain.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btSubchain.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btSubchain.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(30)))), ((int)(((byte)(106)))), ((int)(((byte)(174)))));
            this.btSubchain.Location = new System.Drawing.Point(254, 5);
            this.btSubchain.Margin = new System.Windows.Forms.Padding(0);
            this.btSubchain.MouseOverColor = System.Drawing.Color.FromArgb(((int)(((byte)(156)))), ((int)(((byte)(211)))), ((int)(((byte)(250)))));
            this.btSubchain.Name = "btSubchain";
            this.btSubchain.Size = new System.Drawing.Size(24, 23);
            this.btSubchain.State = Melrorix.MyControl.MyButtonState.Normal;
            this.btSubchain.TabIndex = 128;
            this.btSubchain.Text = "编辑";
            this.btSubchain.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btSubchain.UseVisualStyleBackColor = false;
            this.btSubchain.Click += new System.EventHandler(this.btSubchain_Click);
            // 
            // label29
            // 
            this.label29.AutoSize = true;
            this.label29.Location = new System.Drawing.Point(201, 99);
            this.label29.Name = "label29";
            this.label29.Size = new System.Drawing.Size(83, 12);
            this.label29.TabIndex = 127;
            this.label29.Text = "图片访问URL：";
            // 
            // lbPic
            // 
            this.lbPic.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.lbPic.Location = new System.Drawing.Point(59, 92);
            this.lbPic.Name = "lbPic";
            this.lbPic.Size = new System.Drawing.Size(49, 26);
            this.lbPic.TabIndex = 6;
            this.lbPic.Text = "<各异>";
            this.lbPic.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbStatus
            // 
            this.lbStatus.AutoSize = true;
            this.lbStatus.Location = new System.Drawing.Point(93, 9);
            this.lbStatus.Name = "lbStatus";
            this.lbStatus.Size = new System.Drawing.Size(29, 12);
            this.lbStatus.TabIndex = 125;
            this.lbStatus.Text = "状态";
            // 
            // btReplace
            // 
            this.btReplace.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btReplace.BackColor = System.Drawing.Color.Transparent;
            this.btReplace.BackGroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(249)))), ((int)(((byte)(255)))));
            this.btReplace.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(172)))), ((int)(((byte)(200)))), ((int)(((byte)(221)))));
            this.btReplace.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btReplace.FlatAppearance.BorderSize = 0;
            this.btReplace.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btReplace.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(30)))), ((int)(((byte)(106)))), ((int)(((byte)(174)))));
            this.btReplace.Location = new System.Drawing.Point(562, 34);
            this.btReplace.Margin = new System.Windows.Forms.Padding(0);
            this.btReplace.MouseOverColor = System.Drawing.Color.FromArgb(((int)(((byte)(156)))), ((int)(((byte)(211)))), ((int)(((byte)(250)))));
            this.btReplace.Name = "btReplace";
            this.btReplace.Size = new System.Drawing.Size(98, 23);
            this.btReplace.State = Melrorix.MyControl.MyButtonState.Normal;
            this.btReplace.TabIndex = 124;
            this.btReplace.Text = "文字替换";
            this.btReplace.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btReplace.UseVisualStyleBackColor = false;
            this.btReplace.Click += new System.EventHandler(this.btReplace_Click);
            // 
            // btUrl
            // 
            this.btUrl.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btUrl.BackColor = System.Drawing.Color.Transparent;
            this.btUrl.BackGroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(249)))), ((int)(((byte)(255)))));
            this.btUrl.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(172)))), ((int)(((byte)(200)))), ((int)(((byte)(221)))));
            this.btUrl.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btUrl.FlatAppearance.BorderSize = 0;
            this.btUrl.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btUrl.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(30)))), ((int)(((byte)(106)))), ((int)(((byte)(174)))));
            this.btUrl.Location = new System.Drawing.Point(574, 64);
            this.btUrl.Margin = new System.Windows.Forms.Padding(0);
            this.btUrl.MouseOverColor = System.Drawing.Color.FromArgb(((int)(((byte)(156)))), ((int)(((byte)(211)))), ((int)(((byte)(250)))));
            this.btUrl.Name = "btUrl";
            this.btUrl.Size = new System.Drawing.Size(98, 23);
            this.btUrl.State = Melrorix.MyControl.MyButtonState.Normal;
            this.btUrl.TabIndex = 123;
            this.btUrl.Text = "高级网址更改";
            this.btUrl.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btUrl.UseVisualStyleBackColor = false;
            this.btUrl.Click += new System.EventHandler(this.btUrl_Click);
            // 
            // btPreSuf
            // 
            this.btPreSuf.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btPreSuf.BackColor = System.Drawing.Color.Transparent;
            this.btPreSuf.BackGroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(249)))), ((int)(((byte)(255)))));
            this.btPreSuf.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(172)))), ((int)(((byte)(200)))), ((int)(((byte)(221)))));
            this.btPreSuf.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btPreSuf.FlatAppearance.BorderSize = 0;
            this.btPreSuf.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btPreSuf.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(30)))), ((int)(((byte)(106)))), ((int)(((byte)(174)))));
            this.btPreSuf.Location = new System.Drawing.Point(650, 34);
            this.btPreSuf.Margin = new System.Windows.Forms.Padding(0);
            this.btPreSuf.MouseOverColor = System.Drawing.Color.FromArgb(((int)(((byte)(156)))), ((int)(((byte)(211)))), ((int)(((byte)(250)))));
            this.btPreSuf.Name = "btPreSuf";
            this.btPreSuf.Size = new System.Drawing.Size(98, 23);
            this.btPreSuf.State = Melrorix.MyControl.MyButtonState.Normal;
            this.btPreSuf.TabIndex = 122;
            this.btPreSuf.Text = "前后缀添加";
            this.btPreSuf.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btPreSuf.UseVisualStyleBackColor = false;
            this.btPreSuf.Click += new System.EventHandler(this.btPreSuf_Click);
            // 
            // cbPause
            // 
            this.cbPause.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cbPause.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.cbPause.DropDownHeight = 20;
            this.cbPause.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbPause.ForeColor = System.Drawing.Color.Black;
            this.cbPause.FormattingEnabled = true;
            this.cbPause.IntegralHeight = false;
            this.cbPause.ItemHeight = 16;
            this.cbPause.Location = new System.Drawing.Point(653, 2);
            this.cbPause.Name = "cbPause";
            this.cbPause.Size = new System.Drawing.Size(76, 22);
            this.cbPause.TabIndex = 120;
            this.cbPause.SelectionChangeCommitted += new System.EventHandler(this.cbPause_SelectionChangeCommitted);
            // 
            // label_Start_Pause
            // 
            this.label_Start_Pause.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label_Start_Pause.Location = new System.Drawing.Point(555, 9);
            this.label_Start_Pause.Name = "label_Start_Pause";
            this.label_Start_Pause.Size = new System.Drawing.Size(MaxCountShowMessage, 12);
            this.label_Start_Pause.TabIndex = 121;
            this.label_Start_Pause.Text = "启用/暂停：";
            this.label_Start_Pause.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // btColumn5Edit
            // 
            this.btColumn5Edit.BackColor = System.Drawing.Color.Transparent;
            this.btColumn5Edit.BackGroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(249)))), ((int)(((byte)(255)))));
            this.btColumn5Edit.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(172)))), ((int)(((byte)(200)))), ((int)(((byte)(221)))));
            this.btColumn5Edit.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btColumn5Edit.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btColumn5Edit.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(30)))), ((int)(((byte)(106)))), ((int)(((byte)(174)))));
            this.btColumn5Edit.Location = new System.Drawing.Point(255, 65);
            this.btColumn5Edit.Margin = new System.Windows.Forms.Padding(0);
            this.btColumn5Edit.MouseOverColor = System.Drawing.Color.FromArgb(((int)(((byte)(156)))), ((int)(((byte)(211)))), ((int)(((byte)(250)))));
            this.btColumn5Edit.Name = "btColumn5Edit";
            this.btColumn5Edit.Size = new System.Drawing.Size(24, 23);
            this.btColumn5Edit.State = Melrorix.MyControl.MyButtonState.Normal;
            this.btColumn5Edit.TabIndex = 121;
            this.btColumn5Edit.Text = "编辑";
            this.btColumn5Edit.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btColumn5Edit.UseVisualStyleBackColor = false;
            this.btColumn5Edit.Click += new System.EventHandler(this.btColumnEdit_Click);
            // 
            // btColumn4Edit
            // 
            this.btColumn4Edit.BackColor = System.Drawing.Color.Transparent;
            this.btColumn4Edit.BackGroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(249)))), ((int)(((byte)(255)))));
            this.btColumn4Edit.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(172)))), ((int)(((byte)(200)))), ((int)(((byte)(221)))));
            this.btColumn4Edit.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btColumn4Edit.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btColumn4Edit.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(30)))), ((int)(((byte)(106)))), ((int)(((byte)(174)))));
            this.btColumn4Edit.Location = new System.Drawing.Point(95, 65);
            this.btColumn4Edit.Margin = new System.Windows.Forms.Padding(0);
            this.btColumn4Edit.MouseOverColor = System.Drawing.Color.FromArgb(((int)(((byte)(156)))), ((int)(((byte)(211)))), ((int)(((byte)(250)))));
            this.btColumn4Edit.Name = "btColumn4Edit";
            this.btColumn4Edit.Size = new System.Drawing.Size(24, 23);
            this.btColumn4Edit.State = Melrorix.MyControl.MyButtonState.Normal;
            this.btColumn4Edit.TabIndex = 120;
            this.btColumn4Edit.Text = "编辑";
            this.btColumn4Edit.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btColumn4Edit.UseVisualStyleBackColor = false;
            this.btColumn4Edit.Click += new System.EventHandler(this.btColumnEdit_Click);
            // 
            // btColumn3Edit
            // 
            this.btColumn3Edit.BackColor = System.Drawing.Color.Transparent;
            this.btColumn3Edit.BackGroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(249)))), ((int)(((byte)(255)))));
            this.btColumn3Edit.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(172)))), ((int)(((byte)(200)))), ((int)(((byte)(221)))));
            this.btColumn3Edit.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btColumn3Edit.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btColumn3Edit.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(30)))), ((int)(((byte)(106)))), ((int)(((byte)(174)))));
            this.btColumn3Edit.Location = new System.Drawing.Point(405, 35);
            this.btColumn3Edit.Margin = new System.Windows.Forms.Padding(0);
            this.btColumn3Edit.MouseOverColor = System.Drawing.Color.FromArgb(((int)(((byte)(156)))), ((int)(((byte)(211)))), ((int)(((byte)(250)))));
            this.btColumn3Edit.Name = "btColumn3Edit";
            this.btColumn3Edit.Size = new System.Drawing.Size(24, 23);
            this.btColumn3Edit.State = Melrorix.MyControl.MyButtonState.Normal;
            this.btColumn3Edit.TabIndex = 119;
            this.btColumn3Edit.Text = "编辑";
            this.btColumn3Edit.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btColumn3Edit.UseVisualStyleBackColor = false;
            this.btColumn3Edit.Click += new System.EventHandler(this.btColumnEdit_Click);
            // 
            // btColumn2Edit
            // 
            this.btColumn2Edit.BackColor = System.Drawing.Color.Transparent;
            this.btColumn2Edit.BackGroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(249)))), ((int)(((byte)(255)))));
            this.btColumn2Edit.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(172)))), ((int)(((byte)(200)))), ((int)(((byte)(221)))));
            this.btColumn2Edit.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btColumn2Edit.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btColumn2Edit.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(30)))), ((int)(((byte)(106)))), ((int)(((byte)(174)))));
            this.btColumn2Edit.Location = new System.Drawing.Point(255, 35);
            this.btColumn2Edit.Margin = new System.Windows.Forms.Padding(0);
            this.btColumn2Edit.MouseOverColor = System.Drawing.Color.FromArgb(((int)(((byte)(156)))), ((int)(((byte)(211)))), ((int)(((byte)(250)))));
            this.btColumn2Edit.Name = "btColumn2Edit";
            this.btColumn2Edit.Size = new System.Drawing.Size(24, 23);
            this.btColumn2Edit.State = Melrorix.MyControl.MyButtonState.Normal;
            this.btColumn2Edit.TabIndex = 118;
            this.btColumn2Edit.Text = "编辑";
            this.btColumn2Edit.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btColumn2Edit.UseVisualStyleBackColor = false;
            this.btColumn2Edit.Click += new System.EventHandler(this.btColumnEdit_Click);
            // 
            // btColumn1Edit
            // 
            this.btColumn1Edit.BackColor = System.Drawing.Color.Transparent;
            this.btColumn1Edit.BackGroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(249)))), ((int)(((byte)(255)))));
            this.btColumn1Edit.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(172)))), ((int)(((byte)(200)))), ((int)(((byte)(221)))));
            this.btColumn1Edit.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btColumn1Edit.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btColumn1Edit.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(30)))), ((int)(((byte)(106)))), ((int)(((byte)(174)))));
            this.btColumn1Edit.Location = new System.Drawing.Point(95, 35);
            this.btColumn1Edit.Margin = new System.Windows.Forms.Padding(0);
            this.btColumn1Edit.MouseOverColor = System.Drawing.Color.FromArgb(((int)(((byte)(156)))), ((int)(((byte)(211)))), ((int)(((byte)(250)))));
            this.btColumn1Edit.Name = "btColumn1Edit";
            this.btColumn1Edit.Size = new System.Drawing.Size(24, 23);
            this.btColumn1Edit.State = Melrorix.MyControl.MyButtonState.Normal;
            this.btColumn1Edit.TabIndex = 117;
            this.btColumn1Edit.Text = "编辑";
            this.btColumn1Edit.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btColumn1Edit.UseVisualStyleBackColor = false;
            this.btColumn1Edit.Click += new System.EventHandler(this.btColumnEdit_Click);
            // 
            // btDeletePic
            // 
            this.btDeletePic.BackColor = System.Drawing.Color.Transparent;
            this.btDeletePic.BackGroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(249)))), ((int)(((byte)(255)))));
            this.btDeletePic.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(172)))), ((int)(((byte)(200)))), ((int)(((byte)(221)))));
            this.btDeletePic.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btDeletePic.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btDeletePic.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(30)))), ((int)(((byte)(106)))), ((int)(((byte)(174)))));
            this.btDeletePic.Location = new System.Drawing.Point(112, 94);
            this.btDeletePic.Margin = new System.Windows.Forms.Padding(0);
            this.btDeletePic.MouseOverColor = System.Drawing.Color.FromArgb(((int)(((byte)(156)))), ((int)(((byte)(211)))), ((int)(((byte)(250)))));
            this.btDeletePic.Name = "btDeletePic";
            this.btDeletePic.Size = new System.Drawing.Size(24, 23);
            this.btDeletePic.State = Melrorix.MyControl.MyButtonState.Normal;
            this.btDeletePic.TabIndex = 114;
            this.btDeletePic.Text = "删除";
            this.btDeletePic.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btDeletePic.UseVisualStyleBackColor = false;
            this.btDeletePic.Click += new System.EventHandler(this.btDeletePic_Click);
            // 
            // btUpdatePic
            // 
            this.btUpdatePic.BackColor = System.Drawing.Color.Transparent;
            this.btUpdatePic.BackGroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(249)))), ((int)(((byte)(255)))));
            this.btUpdatePic.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(172)))), ((int)(((byte)(200)))), ((int)(((byte)(221)))));
            this.btUpdatePic.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btUpdatePic.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btUpdatePic.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(30)))), ((int)(((byte)(106)))), ((int)(((byte)(174)))));
            this.btUpdatePic.Location = new System.Drawing.Point(140, 94);
            this.btUpdatePic.Margin = new System.Windows.Forms.Padding(0);
            this.btUpdatePic.MouseOverColor = System.Drawing.Color.FromArgb(((int)(((byte)(156)))), ((int)(((byte)(211)))), ((int)(((byte)(250)))));
            this.btUpdatePic.Name = "btUpdatePic";
            this.btUpdatePic.Size = new System.Drawing.Size(49, 23);
            this.btUpdatePic.State = Melrorix.MyControl.MyButtonState.Normal;
            this.btUpdatePic.TabIndex = 115;
            this.btUpdatePic.Text = "重新添加";
            this.btUpdatePic.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btUpdatePic.UseVisualStyleBackColor = false;
            this.btUpdatePic.Click += new System.EventHandler(this.btUpdatePic_Click);
            // 
            // lbPicTip
            // 
            this.lbPicTip.Location = new System.Drawing.Point(19, 99);
            this.lbPicTip.Name = "lbPicTip";
            this.lbPicTip.Size = new System.Drawing.Size(42, 12);
            this.lbPicTip.TabIndex = 32;
            this.lbPicTip.Text = "图片：";
            this.lbPicTip.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lb_column5
            // 
            this.lb_column5.Location = new System.Drawing.Point(174, 69);
            this.lb_column5.Name = "lb_column5";
            this.lb_column5.Size = new System.Drawing.Size(77, 12);
            this.lb_column5.TabIndex = 31;
            this.lb_column5.Text = "列表第五列：";
            this.lb_column5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lb_column4
            // 
            this.lb_column4.Location = new System.Drawing.Point(18, 69);
            this.lb_column4.Name = "lb_column4";
            this.lb_column4.Size = new System.Drawing.Size(77, 12);
            this.lb_column4.TabIndex = 30;
            this.lb_column4.Text = "列表第四列：";
            this.lb_column4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lb_column3
            // 
            this.lb_column3.Location = new System.Drawing.Point(330, 39);
            this.lb_column3.Name = "lb_column3";
            this.lb_column3.Size = new System.Drawing.Size(77, 12);
            this.lb_column3.TabIndex = 29;
            this.lb_column3.Text = "列表第三列：";
            this.lb_column3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lb_column2
            // 
            this.lb_column2.Location = new System.Drawing.Point(174, 39);
            this.lb_column2.Name = "lb_column2";
            this.lb_column2.Size = new System.Drawing.Size(77, 12);
            this.lb_column2.TabIndex = 28;
            this.lb_column2.Text = "列表第二列：";
            this.lb_column2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lb_column1
            // 
            this.lb_column1.Location = new System.Drawing.Point(18, 39);
            this.lb_column1.Name = "lb_column1";
            this.lb_column1.Size = new System.Drawing.Size(77, 12);
            this.lb_column1.TabIndex = 27;
            this.lb_column1.Text = "列表第一列：";
            this.lb_column1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lb_activity
            // 
            this.lb_activity.Location = new System.Drawing.Point(330, 9);
            this.lb_activity.Name = "lb_activity";
            this.lb_activity.Size = new System.Drawing.Size(65, 12);
            this.lb_activity.TabIndex = 26;
            this.lb_activity.Text = "活动文字：";
            this.lb_activity.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lb_subchain
            // 
            this.lb_subchain.Location = new System.Drawing.Point(174, 9);
            this.lb_subchain.Name = "lb_subchain";
            this.lb_subchain.Size = new System.Drawing.Size(65, 12);
            this.lb_subchain.TabIndex = 25;
            this.lb_subchain.Text = "文字子链：";
            this.lb_subchain.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lb_status
            // 
            this.lb_status.Location = new System.Drawing.Point(18, 9);
            this.lb_status.Name = "lb_status";
            this.lb_status.Size = new System.Drawing.Size(42, 12);
            this.lb_status.TabIndex = 24;
            this.lb_status.Text = "状态：";
            this.lb_status.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label_jiange
            // 
            this.label_jiange.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label_jiange.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(202)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.label_jiange.Location = new System.Drawing.Point(526, 5);
            this.label_jiange.Name = "label_jiange";
            this.label_jiange.Size = new System.Drawing.Size(1, 80);
            this.label_jiange.TabIndex = 23;
            // 
            // groupBox_operation
            // 
            this.groupBox_operation.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(250)))), ((int)(((byte)(255)))));
            this.groupBox_operation.Controls.Add(this.btFilter);
            this.groupBox_operation.Controls.Add(this.myButton3);
            this.groupBox_operation.Controls.Add(this.lbCount);
            this.groupBox_operation.Controls.Add(this.myButton1);
            this.groupBox_operation.Controls.Add(this.btRestore);
            this.groupBox_operation.Controls.Add(this.btDeleteShadow);
            this.groupBox_operation.Controls.Add(this.btDel);
            this.groupBox_operation.Controls.Add(this.btAdd);
            this.groupBox_operation.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBox_operation.Location = new System.Drawing.Point(0, 1);
            this.groupBox_operation.Margin = new System.Windows.Forms.Padding(0);
            this.groupBox_operation.Name = "groupBox_operation";
            this.groupBox_operation.Padding = new System.Windows.Forms.Padding(20, 0, 0, 0);
            this.groupBox_operation.Size = new System.Drawing.Size(787, 25);
            this.groupBox_operation.TabIndex = 10;
            // 
            // btFilter
            // 
            this.btFilter.BackGroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(250)))), ((int)(((byte)(255)))));
            this.btFilter.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(250)))), ((int)(((byte)(255)))));
            this.btFilter.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btFilter.Dock = System.Windows.Forms.DockStyle.Left;
            this.btFilter.FlatAppearance.BorderSize = 0;
            this.btFilter.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btFilter.Image = global::Melrorix.Windows.Properties.Resources.icon_filter;
            this.btFilter.Location = new System.Drawing.Point(254, 0);
            this.btFilter.MouseOverColor = System.Drawing.Color.FromArgb(((int)(((byte)(156)))), ((int)(((byte)(211)))), ((int)(((byte)(250)))));
            this.btFilter.Name = "btFilter";
            this.btFilter.Padding = new System.Windows.Forms.Padding(3);
            this.btFilter.Size = new System.Drawing.Size(70, 25);
            this.btFilter.State = Melrorix.MyControl.MyButtonState.Normal;
            this.btFilter.TabIndex = 13;
            this.btFilter.TabStop = false;
            this.btFilter.Text = "筛选";
            this.btFilter.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btFilter.UseVisualStyleBackColor = true;
            this.btFilter.Click += new System.EventHandler(this.btFilter_Click);
            // 
            // myButton3
            // 
            this.myButton3.BackGroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(250)))), ((int)(((byte)(255)))));
            this.myButton3.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(172)))), ((int)(((byte)(200)))), ((int)(((byte)(221)))));
            this.myButton3.Cursor = System.Windows.Forms.Cursors.Hand;
            this.myButton3.Dock = System.Windows.Forms.DockStyle.Left;
            this.myButton3.Enabled = false;
            this.myButton3.FlatAppearance.BorderSize = 0;
            this.myButton3.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.myButton3.Image = global::Melrorix.Windows.Properties.Resources.tab_splitter;
            this.myButton3.Location = new System.Drawing.Point(239, 0);
            this.myButton3.MouseOverColor = System.Drawing.Color.FromArgb(((int)(((byte)(156)))), ((int)(((byte)(211)))), ((int)(((byte)(250)))));
            this.myButton3.Name = "myButton3";
            this.myButton3.Padding = new System.Windows.Forms.Padding(3);
            this.myButton3.Size = new System.Drawing.Size(15, 25);
            this.myButton3.State = Melrorix.MyControl.MyButtonState.Normal;
            this.myButton3.TabIndex = 14;
            this.myButton3.TabStop = false;
            this.myButton3.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.myButton3.UseVisualStyleBackColor = true;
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
            this.myButton1.BackGroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(250)))), ((int)(((byte)(255)))));
            this.myButton1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(172)))), ((int)(((byte)(200)))), ((int)(((byte)(221)))));
            this.myButton1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.myButton1.Dock = System.Windows.Forms.DockStyle.Right;
            this.myButton1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.myButton1.Image = global::Melrorix.Windows.Properties.Resources.icon_down;
            this.myButton1.Location = new System.Drawing.Point(757, 0);
            this.myButton1.MouseOverColor = System.Drawing.Color.FromArgb(((int)(((byte)(156)))), ((int)(((byte)(211)))), ((int)(((byte)(250)))));
            this.myButton1.Name = "myButton1";
            this.myButton1.Size = new System.Drawing.Size(30, 25);
            this.myButton1.State = Melrorix.MyControl.MyButtonState.Normal;
            this.myButton1.TabIndex = 8;
            this.myButton1.UseVisualStyleBackColor = true;
            this.myButton1.Click += new System.EventHandler(this.myButton1_Click);
            // 
            // btRestore
            // 
            this.btRestore.AutoSize = true;
            this.btRestore.BackGroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(250)))), ((int)(((byte)(255)))));
            this.btRestore.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(250)))), ((int)(((byte)(255)))));
            this.btRestore.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btRestore.Dock = System.Windows.Forms.DockStyle.Left;
            this.btRestore.Enabled = false;
            this.btRestore.FlatAppearance.BorderSize = 0;
            this.btRestore.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btRestore.Image = global::Melrorix.Windows.Properties.Resources.icon_restore;
            this.btRestore.Location = new System.Drawing.Point(170, 0);
            this.btRestore.MouseOverColor = System.Drawing.Color.FromArgb(((int)(((byte)(156)))), ((int)(((byte)(211)))), ((int)(((byte)(250)))));
            this.btRestore.Name = "btRestore";
            this.btRestore.Padding = new System.Windows.Forms.Padding(3);
            this.btRestore.Size = new System.Drawing.Size(69, 25);
            this.btRestore.State = Melrorix.MyControl.MyButtonState.Normal;
            this.btRestore.TabIndex = 7;
            this.btRestore.Text = "还原";
            this.btRestore.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btRestore.UseVisualStyleBackColor = true;
            this.btRestore.Click += new System.EventHandler(this.btRestore_Click);
            // 
            // btDel
            // 
            this.btDel.AutoSize = true;
            this.btDel.BackGroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(250)))), ((int)(((byte)(255)))));
            this.btDel.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(250)))), ((int)(((byte)(255)))));
            this.btDel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btDel.Dock = System.Windows.Forms.DockStyle.Left;
            this.btDel.FlatAppearance.BorderSize = 0;
            this.btDel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btDel.Image = global::Melrorix.Windows.Properties.Resources.icon_delete;
            this.btDel.Location = new System.Drawing.Point(95, 0);
            this.btDel.MouseOverColor = System.Drawing.Color.FromArgb(((int)(((byte)(156)))), ((int)(((byte)(211)))), ((int)(((byte)(250)))));
            this.btDel.Name = "btDel";
            this.btDel.Padding = new System.Windows.Forms.Padding(3);
            this.btDel.Size = new System.Drawing.Size(75, 25);
            this.btDel.State = Melrorix.MyControl.MyButtonState.Normal;
            this.btDel.TabIndex = 2;
            this.btDel.Text = " 删除";
            this.btDel.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btDel.UseVisualStyleBackColor = true;
            this.btDel.Click += new System.EventHandler(this.btDel_Click);
            // 
            // btDeleteShadow
            // 
            this.btDeleteShadow.AutoSize = true;
            this.btDeleteShadow.BackGroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(250)))), ((int)(((byte)(255)))));
            this.btDeleteShadow.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(250)))), ((int)(((byte)(255)))));
            this.btDeleteShadow.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btDeleteShadow.Dock = System.Windows.Forms.DockStyle.Left;
            this.btDeleteShadow.FlatAppearance.BorderSize = 0;
            this.btDeleteShadow.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btDeleteShadow.Image = global::Melrorix.Windows.Properties.Resources.icon_delete;
            this.btDeleteShadow.Location = new System.Drawing.Point(170, 0);
            this.btDeleteShadow.MouseOverColor = System.Drawing.Color.FromArgb(((int)(((byte)(156)))), ((int)(((byte)(211)))), ((int)(((byte)(250)))));
            this.btDeleteShadow.Name = "btDeleteShadow";
            this.btDeleteShadow.Padding = new System.Windows.Forms.Padding(3);
            this.btDeleteShadow.Size = new System.Drawing.Size(113, 25);
            this.btDeleteShadow.State = Melrorix.MyControl.MyButtonState.Normal;
            this.btDeleteShadow.TabIndex = 11;
            this.btDeleteShadow.Text = " 删除影子创意";
            this.btDeleteShadow.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btDeleteShadow.UseVisualStyleBackColor = true;
            this.btDeleteShadow.Click += new System.EventHandler(this.btDeleteShadow_Click);
            // 
            // btAdd
            // 
            this.btAdd.AutoSize = true;
            this.btAdd.BackGroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(250)))), ((int)(((byte)(255)))));
            this.btAdd.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(250)))), ((int)(((byte)(255)))));
            this.btAdd.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btAdd.Dock = System.Windows.Forms.DockStyle.Left;
            this.btAdd.FlatAppearance.BorderSize = 0;
            this.btAdd.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btAdd.Image = global::Melrorix.Windows.Properties.Resources.icon_add;
            this.btAdd.Location = new System.Drawing.Point(20, 0);
            this.btAdd.MouseOverColor = System.Drawing.Color.FromArgb(((int)(((byte)(156)))), ((int)(((byte)(211)))), ((int)(((byte)(250)))));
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
            // panel1
            // 
            this.panel1.Controls.Add(this.myDGV_superCrownidea);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 26);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(787, 425);
            this.panel1.TabIndex = 11;
            // 
            // myDGV_superCrownidea
            // 
            this.myDGV_superCrownidea.AllowUserToAddRows = false;
            this.myDGV_superCrownidea.AllowUserToDeleteRows = false;
            this.myDGV_superCrownidea.AllowUserToOrderColumns = true;
            this.myDGV_superCrownidea.AllowUserToResizeRows = false;
            this.myDGV_superCrownidea.BackgroundColor = System.Drawing.Color.White;
            this.myDGV_superCrownidea.CausesValidation = false;
            this.myDGV_superCrownidea.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.myDGV_superCrownidea.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.C_ID,
            this.C_PID,
            this.C_GID,
            this.C_ExtraideaId,
            this.C_Img,
            this.C_LocalState,
            this.C_Description,
            this.C_SubchainName,
            this.C_ActivityName,
            this.C_Column1Name,
            this.C_Column2Name,
            this.C_Column3Name,
            this.C_Column4Name,
            this.C_Column5Name,
            this.C_Pic,
            this.C_PicUrl,
            this.C_Status,
            this.C_Pause,
            this.C_ShadowStatus,
            this.C_GroupName,
            this.C_CpcPlanName});
            this.myDGV_superCrownidea.ContextMenuStrip = this.contextMenuCrownidea;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("SimSun", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.NullValue = null;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(170)))), ((int)(((byte)(218)))), ((int)(((byte)(255)))));
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.myDGV_superCrownidea.DefaultCellStyle = dataGridViewCellStyle1;
            this.myDGV_superCrownidea.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myDGV_superCrownidea.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
            this.myDGV_superCrownidea.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(223)))), ((int)(((byte)(226)))));
            this.myDGV_superCrownidea.Location = new System.Drawing.Point(0, 0);
            this.myDGV_superCrownidea.Name = "myDGV_superCrownidea";
            this.myDGV_superCrownidea.RowHeadersVisible = false;
            this.myDGV_superCrownidea.RowTemplate.DefaultCellStyle.Padding = new System.Windows.Forms.Padding(0, 0, 0, 2);
            this.myDGV_superCrownidea.RowTemplate.Height = 56;
            this.myDGV_superCrownidea.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.myDGV_superCrownidea.ShowEditingIcon = false;
            this.myDGV_superCrownidea.Size = new System.Drawing.Size(787, 425);
            this.myDGV_superCrownidea.TabIndex = 5;
            this.myDGV_superCrownidea.TabStop = false;
            this.myDGV_superCrownidea.VirtualMode = true;
            this.myDGV_superCrownidea.FilterClicked += new Melrorix.MyControl.MyDataGirdView.FilterClickedEventHandler(this.myDGV_supercrownIdea_FilterClicked);
            this.myDGV_superCrownidea.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.myDGV_superCrownidea_CellFormatting);
            this.myDGV_superCrownidea.CellMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.myDGV_superCrownidea_CellMouseClick);
            this.myDGV_superCrownidea.CellMouseDoubleClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.myDGV_superCrownidea_CellMouseDoubleClick);
            this.myDGV_superCrownidea.CellMouseDown += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.myDGV_superCrownidea_CellMouseDown);
            this.myDGV_superCrownidea.CellMouseEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.myDGV_superCrownidea_CellMouseEnter);
            this.myDGV_superCrownidea.CellValueNeeded += new System.Windows.Forms.DataGridViewCellValueEventHandler(this.myDGV_superCrownidea_CellValueNeeded);
            this.myDGV_superCrownidea.ColumnHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.myDGV_superCrownidea_ColumnHeaderMouseClick);
            this.myDGV_superCrownidea.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.myDGV_superCrownidea_EditingControlShowing);
            this.myDGV_superCrownidea.Scroll += new System.Windows.Forms.ScrollEventHandler(this.myDGV_superCrownidea_Scroll);
            this.myDGV_superCrownidea.SelectionChanged += new System.EventHandler(this.myDGV_superCrownidea_SelectionChanged);
            this.myDGV_superCrownidea.Paint += new System.Windows.Forms.PaintEventHandler(this.myDGV_superCrownidea_Paint);
            // 
            // C_ID
            // 
            this.C_ID.DataPropertyName = "Extraideauuid";
            this.C_ID.HeaderText = "ID";
            this.C_ID.Name = "C_ID";
            this.C_ID.ReadOnly = true;
            this.C_ID.Visible = false;
            this.C_ID.Width = 42;
            // 
            // C_PID
            // 
            this.C_PID.DataPropertyName = "Planuuid";
            this.C_PID.HeaderText = "PID";
            this.C_PID.Name = "C_PID";
            this.C_PID.ReadOnly = true;
            this.C_PID.Visible = false;
            this.C_PID.Width = 48;
            // 
            // C_GID
            // 
            this.C_GID.DataPropertyName = "Groupuuid";
            this.C_GID.HeaderText = "GID";
            this.C_GID.Name = "C_GID";
            this.C_GID.ReadOnly = true;
            this.C_GID.Visible = false;
            this.C_GID.Width = 48;
            // 
            // C_ExtraideaId
            // 
            this.C_ExtraideaId.DataPropertyName = "ExtraideaId";
            this.C_ExtraideaId.HeaderText = "ExtraideaId";
            this.C_ExtraideaId.Name = "C_ExtraideaId";
            this.C_ExtraideaId.ReadOnly = true;
            this.C_ExtraideaId.Visible = false;
            this.C_ExtraideaId.Width = 96;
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
            // C_Description
            // 
            this.C_Description.DataPropertyName = "Description";
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.C_Description.DefaultCellStyle = dataGridViewCellStyle2;
            this.C_Description.HeaderText = "创意描述";
            this.C_Description.Image = global::Melrorix.Windows.Properties.Resources.editable;
            this.C_Description.ImageLocation = new System.Drawing.Point(0, 0);
            this.C_Description.Name = "C_Description";
            this.C_Description.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.C_Description.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            this.C_Description.Width = 150;
            // 
            // C_SubchainName
            // 
            this.C_SubchainName.DataPropertyName = "SubchainName";
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.TopLeft;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.C_SubchainName.DefaultCellStyle = dataGridViewCellStyle3;
            this.C_SubchainName.HeaderText = "文字子链";
            this.C_SubchainName.Image = global::Melrorix.Windows.Properties.Resources.editable;
            this.C_SubchainName.ImageLocation = new System.Drawing.Point(0, 0);
            this.C_SubchainName.Name = "C_SubchainName";
            this.C_SubchainName.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.C_SubchainName.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            this.C_SubchainName.Width = 110;
            // 
            // C_ActivityName
            // 
            this.C_ActivityName.DataPropertyName = "ActivityName";
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.TopLeft;
            dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.C_ActivityName.DefaultCellStyle = dataGridViewCellStyle4;
            this.C_ActivityName.HeaderText = "活动文字";
            this.C_ActivityName.Image = global::Melrorix.Windows.Properties.Resources.editable;
            this.C_ActivityName.ImageLocation = new System.Drawing.Point(0, 0);
            this.C_ActivityName.Name = "C_ActivityName";
            this.C_ActivityName.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.C_ActivityName.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            this.C_ActivityName.Width = 150;
            // 
            // C_Column1Name
            // 
            this.C_Column1Name.DataPropertyName = "Column1Name";
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.TopLeft;
            dataGridViewCellStyle5.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.C_Column1Name.DefaultCellStyle = dataGridViewCellStyle5;
            this.C_Column1Name.HeaderText = "列表第一列";
            this.C_Column1Name.Image = global::Melrorix.Windows.Properties.Resources.editable;
            this.C_Column1Name.ImageLocation = new System.Drawing.Point(0, 0);
            this.C_Column1Name.Name = "C_Column1Name";
            this.C_Column1Name.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.C_Column1Name.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            this.C_Column1Name.Width = 120;
            // 
            // C_Column2Name
            // 
            this.C_Column2Name.DataPropertyName = "Column2Name";
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.TopLeft;
            dataGridViewCellStyle6.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.C_Column2Name.DefaultCellStyle = dataGridViewCellStyle6;
            this.C_Column2Name.HeaderText = "列表第二列";
            this.C_Column2Name.Image = global::Melrorix.Windows.Properties.Resources.editable;
            this.C_Column2Name.ImageLocation = new System.Drawing.Point(0, 0);
            this.C_Column2Name.Name = "C_Column2Name";
            this.C_Column2Name.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.C_Column2Name.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            this.C_Column2Name.Width = 120;
            // 
            // C_Column3Name
            // 
            this.C_Column3Name.DataPropertyName = "Column3Name";
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.TopLeft;
            dataGridViewCellStyle7.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.C_Column3Name.DefaultCellStyle = dataGridViewCellStyle7;
            this.C_Column3Name.HeaderText = "列表第三列";
            this.C_Column3Name.Image = global::Melrorix.Windows.Properties.Resources.editable;
            this.C_Column3Name.ImageLocation = new System.Drawing.Point(0, 0);
            this.C_Column3Name.Name = "C_Column3Name";
            this.C_Column3Name.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.C_Column3Name.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            this.C_Column3Name.Width = 120;
            // 
            // C_Column4Name
            // 
            this.C_Column4Name.DataPropertyName = "Column4Name";
            dataGridViewCellStyle8.Alignment = System.Windows.Forms.DataGridViewContentAlignment.TopLeft;
            dataGridViewCellStyle8.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.C_Column4Name.DefaultCellStyle = dataGridViewCellStyle8;
            this.C_Column4Name.HeaderText = "列表第四列";
            this.C_Column4Name.Image = global::Melrorix.Windows.Properties.Resources.editable;
            this.C_Column4Name.ImageLocation = new System.Drawing.Point(0, 0);
            this.C_Column4Name.Name = "C_Column4Name";
            this.C_Column4Name.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.C_Column4Name.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            this.C_Column4Name.Width = 120;
            // 
            // C_Column5Name
            // 
            this.C_Column5Name.DataPropertyName = "Column5Name";
            dataGridViewCellStyle9.Alignment = System.Windows.Forms.DataGridViewContentAlignment.TopLeft;
            dataGridViewCellStyle9.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle9.Font = new System.Drawing.Font("SimSun", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            dataGridViewCellStyle9.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle9.NullValue = null;
            dataGridViewCellStyle9.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(170)))), ((int)(((byte)(218)))), ((int)(((byte)(255)))));
            dataGridViewCellStyle9.SelectionForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            dataGridViewCellStyle9.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.C_Column5Name.DefaultCellStyle = dataGridViewCellStyle9;
            this.C_Column5Name.HeaderText = "列表第五列";
            this.C_Column5Name.Image = global::Melrorix.Windows.Properties.Resources.editable;
            this.C_Column5Name.ImageLocation = new System.Drawing.Point(0, 0);
            this.C_Column5Name.Name = "C_Column5Name";
            this.C_Column5Name.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.C_Column5Name.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            this.C_Column5Name.Width = 120;
            // 
            // C_Pic
            // 
            this.C_Pic.DataPropertyName = "Pic";
            dataGridViewCellStyle10.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle10.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle10.Font = new System.Drawing.Font("SimSun", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            dataGridViewCellStyle10.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle10.NullValue = null;
            dataGridViewCellStyle10.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(170)))), ((int)(((byte)(218)))), ((int)(((byte)(255)))));
            dataGridViewCellStyle10.SelectionForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            dataGridViewCellStyle10.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.C_Pic.DefaultCellStyle = dataGridViewCellStyle10;
            this.C_Pic.HeaderText = "图片";
            this.C_Pic.ImageLayout = System.Windows.Forms.DataGridViewImageCellLayout.Zoom;
            this.C_Pic.Name = "C_Pic";
            this.C_Pic.ReadOnly = true;
            this.C_Pic.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.C_Pic.Width = 35;
            // 
            // C_PicUrl
            // 
            this.C_PicUrl.DataPropertyName = "PicUrl";
            dataGridViewCellStyle11.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.C_PicUrl.DefaultCellStyle = dataGridViewCellStyle11;
            this.C_PicUrl.HeaderText = "图片访问URL";
            this.C_PicUrl.Image = global::Melrorix.Windows.Properties.Resources.editable;
            this.C_PicUrl.ImageLocation = new System.Drawing.Point(0, 0);
            this.C_PicUrl.Name = "C_PicUrl";
            this.C_PicUrl.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.C_PicUrl.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            this.C_PicUrl.Width = 150;
            // 
            // C_Status
            // 
            this.C_Status.DataPropertyName = "Status";
            dataGridViewCellStyle12.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.C_Status.DefaultCellStyle = dataGridViewCellStyle12;
            this.C_Status.HeaderText = "状态";
            this.C_Status.Image = global::Melrorix.Windows.Properties.Resources.AuditFailed;
            this.C_Status.ImageLocation = new System.Drawing.Point(0, 0);
            this.C_Status.Name = "C_Status";
            this.C_Status.ReadOnly = true;
            this.C_Status.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.C_Status.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            this.C_Status.Width = 90;
            // 
            // C_Pause
            // 
            this.C_Pause.DataPropertyName = "Pause";
            dataGridViewCellStyle13.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.C_Pause.DefaultCellStyle = dataGridViewCellStyle13;
            this.C_Pause.HeaderText = "启用/暂停";
            this.C_Pause.Image = global::Melrorix.Windows.Properties.Resources.editable;
            this.C_Pause.ImageLocation = new System.Drawing.Point(0, 0);
            this.C_Pause.Name = "C_Pause";
            this.C_Pause.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.C_Pause.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            this.C_Pause.Width = 85;
            // 
            // C_ShadowStatus
            // 
            this.C_ShadowStatus.DataPropertyName = "ShadowStatus";
            dataGridViewCellStyle14.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.C_ShadowStatus.DefaultCellStyle = dataGridViewCellStyle14;
            this.C_ShadowStatus.HeaderText = "影子状态";
            this.C_ShadowStatus.Image = global::Melrorix.Windows.Properties.Resources.ShadowIdeaEdit;
            this.C_ShadowStatus.ImageLocation = new System.Drawing.Point(0, 0);
            this.C_ShadowStatus.Name = "C_ShadowStatus";
            this.C_ShadowStatus.ReadOnly = true;
            this.C_ShadowStatus.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            this.C_ShadowStatus.Width = 105;
            // 
            // C_GroupName
            // 
            this.C_GroupName.DataPropertyName = "GroupName";
            dataGridViewCellStyle15.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.C_GroupName.DefaultCellStyle = dataGridViewCellStyle15;
            this.C_GroupName.HeaderText = "推广组";
            this.C_GroupName.Image = null;
            this.C_GroupName.ImageLocation = new System.Drawing.Point(0, 0);
            this.C_GroupName.Name = "C_GroupName";
            this.C_GroupName.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.C_GroupName.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            this.C_GroupName.Width = 120;
            // 
            // C_CpcPlanName
            // 
            this.C_CpcPlanName.DataPropertyName = "CpcPlanName";
            dataGridViewCellStyle16.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.C_CpcPlanName.DefaultCellStyle = dataGridViewCellStyle16;
            this.C_CpcPlanName.HeaderText = "推广计划";
            this.C_CpcPlanName.Image = null;
            this.C_CpcPlanName.ImageLocation = new System.Drawing.Point(0, 0);
            this.C_CpcPlanName.Name = "C_CpcPlanName";
            this.C_CpcPlanName.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.C_CpcPlanName.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            this.C_CpcPlanName.Width = 120;
            // 
            // contextMenuCrownidea
            // 
            this.contextMenuCrownidea.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.TSMI_All});
            this.contextMenuCrownidea.Name = "contextMenuPlan";
            this.contextMenuCrownidea.Size = new System.Drawing.Size(101, 26);
            // 
            // TSMI_All
            // 
            this.TSMI_All.Name = "TSMI_All";
            this.TSMI_All.Size = new System.Drawing.Size(MaxCountShowMessage, 22);
            this.TSMI_All.Text = "全选";
            this.TSMI_All.Click += new System.EventHandler(this.TSMI_All_Click);
            // 
            // lbSuperCrownideaSplitter
            // 
            this.lbSuperCrownideaSplitter.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(161)))), ((int)(((byte)(190)))), ((int)(((byte)(206)))));
            this.lbSuperCrownideaSplitter.Dock = System.Windows.Forms.DockStyle.Top;
            this.lbSuperCrownideaSplitter.Location = new System.Drawing.Point(0, 0);
            this.lbSuperCrownideaSplitter.Name = "lbSuperCrownideaSplitter";
            this.lbSuperCrownideaSplitter.Size = new System.Drawing.Size(787, 1);
            this.lbSuperCrownideaSplitter.TabIndex = 11;
            this.lbSuperCrownideaSplitter.Text = "label1";
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(61, 4);
            this.contextMenuStrip1.Closing += new System.Windows.Forms.ToolStripDropDownClosingEventHandler(this.contextMenuStrip1_Closing);
            // 
            // myDataGridViewTextAndImageColumn1
            // 
            this.myDataGridViewTextAndImageColumn1.DataPropertyName = "GroupName";
            this.myDataGridViewTextAndImageColumn1.HeaderText = "推广组名称";
            this.myDataGridViewTextAndImageColumn1.Image = global::Melrorix.Windows.Properties.Resources.editable;
            this.myDataGridViewTextAndImageColumn1.ImageLocation = new System.Drawing.Point(0, 0);
            this.myDataGridViewTextAndImageColumn1.Name = "myDataGridViewTextAndImageColumn1";
            this.myDataGridViewTextAndImageColumn1.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.myDataGridViewTextAndImageColumn1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            this.myDataGridViewTextAndImageColumn1.Width = 200;
            // 
            // myDataGridViewImageDropDownColumn1
            // 
            this.myDataGridViewImageDropDownColumn1.DataPropertyName = "Pause";
            this.myDataGridViewImageDropDownColumn1.HeaderText = "是否暂停";
            this.myDataGridViewImageDropDownColumn1.Image = global::Melrorix.Windows.Properties.Resources.editable;
            this.myDataGridViewImageDropDownColumn1.ImageLocation = new System.Drawing.Point(0, 0);
            this.myDataGridViewImageDropDownColumn1.Name = "myDataGridViewImageDropDownColumn1";
            this.myDataGridViewImageDropDownColumn1.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.myDataGridViewImageDropDownColumn1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            this.myDataGridViewImageDropDownColumn1.Width = 90;
            // 
            // myDataGridViewTextAndImageColumn2
            // 
            this.myDataGridViewTextAndImageColumn2.DataPropertyName = "MaxPrice";
            this.myDataGridViewTextAndImageColumn2.HeaderText = "最高出价";
            this.myDataGridViewTextAndImageColumn2.Image = global::Melrorix.Windows.Properties.Resources.editable;
            this.myDataGridViewTextAndImageColumn2.ImageLocation = new System.Drawing.Point(0, 0);
            this.myDataGridViewTextAndImageColumn2.Name = "myDataGridViewTextAndImageColumn2";
            this.myDataGridViewTextAndImageColumn2.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.myDataGridViewTextAndImageColumn2.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            // 
            // tabSearchListControl1
            // 
            this.tabSearchListControl1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tabSearchListControl1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(231)))), ((int)(((byte)(242)))));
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
            // MySuperCrownidea
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel_info);
            this.Controls.Add(this.groupBox_operation);
            this.Controls.Add(this.lbSuperCrownideaSplitter);
            this.Controls.Add(this.tabSearchListControl1);
            this.Name = "MySuperCrownidea";
            this.Size = new System.Drawing.Size(787, 583);
            this.panel2.ResumeLayout(false);
            this.panel_info.ResumeLayout(false);
            this.panel_edit.ResumeLayout(false);
            this.panel_edit.PerformLayout();
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.groupBox_operation.ResumeLayout(false);
            this.groupBox_operation.PerformLayout();
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.myDGV_superCrownidea)).EndInit();
            this.contextMenuCrownidea.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }


}
