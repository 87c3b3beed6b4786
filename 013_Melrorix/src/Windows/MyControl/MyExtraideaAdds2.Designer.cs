namespace Melrorix.Windows.MyControl
{
    partial class MyExtraideaAdds2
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

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.panel1 = new System.Windows.Forms.Panel();
            this.label_second = new System.Windows.Forms.Label();
            this.label_first = new System.Windows.Forms.Label();
            this.panel_content = new System.Windows.Forms.Panel();
            this.panelError = new System.Windows.Forms.Panel();
            this.label5 = new System.Windows.Forms.Label();
            this.myDGV_Extraidea_Error = new Melrorix.MyControl.MyDataGirdView();
            this.C_ErrorPlanName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.C_ErrorGroupName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.C_ErrorSubchain1Name = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.C_ErrorSubchain1Url = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.C_ErrorSubchain2Name = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.C_ErrorSubchain2Url = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.C_ErrorSubchain3Name = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.C_ErrorSubchain3Url = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.C_ErrorSubchain4Name = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.C_ErrorSubchain4Url = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.C_ErrorSubchain5Name = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.C_ErrorSubchain5Url = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.C_ErrorPic = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.C_ErrorPicUrl = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.C_ErrorPause = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.C_ErrorReason = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.C_ErrorDeviceType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.label_KeyWordError = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.button_previous = new Melrorix.MyControl.MyButton();
            this.button_cancel = new Melrorix.MyControl.MyButton();
            this.button_complete = new Melrorix.MyControl.MyButton();
            this.panelKeyWord = new System.Windows.Forms.Panel();
            this.label4 = new System.Windows.Forms.Label();
            this.myDGV_Extraidea_New = new Melrorix.MyControl.MyDataGirdView();
            this.C_PlanName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.C_GroupName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.C_Subchain1Name = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.C_Subchain1Url = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.C_Subchain2Name = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.C_Subchain2Url = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.C_Subchain3Name = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.C_Subchain3Url = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.C_Subchain4Name = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.C_Subchain4Url = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.C_Subchain5Name = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.C_Subchain5Url = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.C_Pic = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.C_PicUrl = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.C_Pause = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.C_DeviceType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.label_KeyWord_New = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.panelPlan = new System.Windows.Forms.Panel();
            this.myDGV_Plan_New = new Melrorix.MyControl.MyDataGirdView();
            this.C_NewPlanName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.C_NewGroupName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.label_Plan_New = new System.Windows.Forms.Label();
            this.panel1.SuspendLayout();
            this.panel_content.SuspendLayout();
            this.panelError.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.myDGV_Extraidea_Error)).BeginInit();
            this.panel2.SuspendLayout();
            this.panelKeyWord.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.myDGV_Extraidea_New)).BeginInit();
            this.panelPlan.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.myDGV_Plan_New)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.White;
            this.panel1.Controls.Add(this.label_second);
            this.panel1.Controls.Add(this.label_first);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 34);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(903, 47);
            this.panel1.TabIndex = 14;
            // 
            // label_second
            // 
            this.label_second.BackColor = System.Drawing.SystemColors.Control;
            this.label_second.Font = new System.Drawing.Font("SimSun", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.label_second.ForeColor = System.Drawing.Color.White;
            this.label_second.Image = global::Melrorix.Windows.Properties.Resources.Second_page;
            this.label_second.Location = new System.Drawing.Point(132, 10);
            this.label_second.Name = "label_second";
            this.label_second.Size = new System.Drawing.Size(112, 29);
            this.label_second.TabIndex = 8;
            this.label_second.Text = "验证数据";
            this.label_second.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label_first
            // 
            this.label_first.BackColor = System.Drawing.Color.Transparent;
            this.label_first.Font = new System.Drawing.Font("SimSun", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.label_first.ForeColor = System.Drawing.Color.White;
            this.label_first.Image = global::Melrorix.Windows.Properties.Resources.first_page2;
            this.label_first.Location = new System.Drawing.Point(10, 10);
            this.label_first.Name = "label_first";
            this.label_first.Size = new System.Drawing.Size(112, 29);
            this.label_first.TabIndex = 7;
            this.label_first.Text = "输入内容";
            this.label_first.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // panel_content
            // 
            this.panel_content.BackColor = System.Drawing.Color.White;
            this.panel_content.Controls.Add(this.panelError);
            this.panel_content.Controls.Add(this.panel2);
            this.panel_content.Controls.Add(this.panelKeyWord);
            this.panel_content.Controls.Add(this.panelPlan);
            this.panel_content.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel_content.Location = new System.Drawing.Point(0, 81);
            this.panel_content.Name = "panel_content";
            this.panel_content.Size = new System.Drawing.Size(903, 478);
            this.panel_content.TabIndex = 15;
            // 
            // panelError
            // 
            this.panelError.Controls.Add(this.label5);
            this.panelError.Controls.Add(this.myDGV_Extraidea_Error);
            this.panelError.Controls.Add(this.label_KeyWordError);
            this.panelError.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelError.Location = new System.Drawing.Point(0, 198);
            this.panelError.Name = "panelError";
            this.panelError.Size = new System.Drawing.Size(903, 192);
            this.panelError.TabIndex = 24;
            // 
            // label5
            // 
            this.label5.Image = global::Melrorix.Windows.Properties.Resources.fuhao_jia;
            this.label5.Location = new System.Drawing.Point(5, 4);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(20, 25);
            this.label5.TabIndex = 7;
            this.label5.Click += new System.EventHandler(this.label_Click);
            // 
            // myDGV_Extraidea_Error
            // 
            this.myDGV_Extraidea_Error.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.myDGV_Extraidea_Error.BackgroundColor = System.Drawing.Color.White;
            this.myDGV_Extraidea_Error.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.C_ErrorPlanName,
            this.C_ErrorGroupName,
            this.C_ErrorSubchain1Name,
            this.C_ErrorSubchain1Url,
            this.C_ErrorSubchain2Name,
            this.C_ErrorSubchain2Url,
            this.C_ErrorSubchain3Name,
            this.C_ErrorSubchain3Url,
            this.C_ErrorSubchain4Name,
            this.C_ErrorSubchain4Url,
            this.C_ErrorSubchain5Name,
            this.C_ErrorSubchain5Url,
            this.C_ErrorPic,
            this.C_ErrorPicUrl,
            this.C_ErrorPause,
            this.C_ErrorDeviceType,
            this.C_ErrorReason});
            this.myDGV_Extraidea_Error.GridColor = System.Drawing.SystemColors.ActiveCaption;
            this.myDGV_Extraidea_Error.Location = new System.Drawing.Point(30, 35);
            this.myDGV_Extraidea_Error.Name = "myDGV_Extraidea_Error";
            this.myDGV_Extraidea_Error.RowHeadersVisible = false;
            this.myDGV_Extraidea_Error.RowTemplate.Height = 23;
            this.myDGV_Extraidea_Error.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.myDGV_Extraidea_Error.ShowEditingIcon = false;
            this.myDGV_Extraidea_Error.Size = new System.Drawing.Size(857, 147);
            this.myDGV_Extraidea_Error.TabIndex = 6;
            this.myDGV_Extraidea_Error.VirtualMode = true;
            this.myDGV_Extraidea_Error.Paint += new System.Windows.Forms.PaintEventHandler(this.myDataGirdView1_Paint);
            // 
            // C_ErrorPlanName
            // 
            this.C_ErrorPlanName.DataPropertyName = "PlanName";
            this.C_ErrorPlanName.HeaderText = "推广计划";
            this.C_ErrorPlanName.Name = "C_ErrorPlanName";
            this.C_ErrorPlanName.ReadOnly = true;
            this.C_ErrorPlanName.Width = 78;
            // 
            // C_ErrorGroupName
            // 
            this.C_ErrorGroupName.DataPropertyName = "GroupName";
            this.C_ErrorGroupName.HeaderText = "推广组";
            this.C_ErrorGroupName.Name = "C_ErrorGroupName";
            this.C_ErrorGroupName.ReadOnly = true;
            this.C_ErrorGroupName.Width = 66;
            // 
            // C_ErrorSubchain1Name
            // 
            this.C_ErrorSubchain1Name.DataPropertyName = "Subchain1Name";
            this.C_ErrorSubchain1Name.HeaderText = "子链一名称";
            this.C_ErrorSubchain1Name.Name = "C_ErrorSubchain1Name";
            this.C_ErrorSubchain1Name.ReadOnly = true;
            this.C_ErrorSubchain1Name.Width = 90;
            // 
            // C_ErrorSubchain1Url
            // 
            this.C_ErrorSubchain1Url.DataPropertyName = "Subchain1Url";
            this.C_ErrorSubchain1Url.HeaderText = "子链一URL";
            this.C_ErrorSubchain1Url.Name = "C_ErrorSubchain1Url";
            this.C_ErrorSubchain1Url.ReadOnly = true;
            this.C_ErrorSubchain1Url.Width = 84;
            // 
            // C_ErrorSubchain2Name
            // 
            this.C_ErrorSubchain2Name.DataPropertyName = "Subchain2Name";
            this.C_ErrorSubchain2Name.HeaderText = "子链二名称";
            this.C_ErrorSubchain2Name.Name = "C_ErrorSubchain2Name";
            this.C_ErrorSubchain2Name.ReadOnly = true;
            this.C_ErrorSubchain2Name.Width = 90;
            // 
            // C_ErrorSubchain2Url
            // 
            this.C_ErrorSubchain2Url.DataPropertyName = "Subchain2Url";
            this.C_ErrorSubchain2Url.HeaderText = "子链二URL";
            this.C_ErrorSubchain2Url.Name = "C_ErrorSubchain2Url";
            this.C_ErrorSubchain2Url.ReadOnly = true;
            this.C_ErrorSubchain2Url.Width = 84;
            // 
            // C_ErrorSubchain3Name
            // 
            this.C_ErrorSubchain3Name.DataPropertyName = "Subchain3Name";
            this.C_ErrorSubchain3Name.HeaderText = "子链三名称";
            this.C_ErrorSubchain3Name.Name = "C_ErrorSubchain3Name";
            this.C_ErrorSubchain3Name.ReadOnly = true;
            this.C_ErrorSubchain3Name.Width = 90;
            // 
            // C_ErrorSubchain3Url
            // 
            this.C_ErrorSubchain3Url.DataPropertyName = "Subchain3Url";
            this.C_ErrorSubchain3Url.HeaderText = "子链三URL";
            this.C_ErrorSubchain3Url.Name = "C_ErrorSubchain3Url";
            this.C_ErrorSubchain3Url.ReadOnly = true;
            this.C_ErrorSubchain3Url.Width = 84;
            // 
            // C_ErrorSubchain4Name
            // 
            this.C_ErrorSubchain4Name.DataPropertyName = "Subchain4Name";
            this.C_ErrorSubchain4Name.HeaderText = "子链四名称";
            this.C_ErrorSubchain4Name.Name = "C_ErrorSubchain4Name";
            this.C_ErrorSubchain4Name.ReadOnly = true;
            this.C_ErrorSubchain4Name.Width = 90;
            // 
            // C_ErrorSubchain4Url
            // 
            this.C_ErrorSubchain4Url.DataPropertyName = "Subchain4Url";
            this.C_ErrorSubchain4Url.HeaderText = "子链四URL";
            this.C_ErrorSubchain4Url.Name = "C_ErrorSubchain4Url";
            this.C_ErrorSubchain4Url.ReadOnly = true;
            this.C_ErrorSubchain4Url.Width = 84;
            // 
            // C_ErrorSubchain5Name
            // 
            this.C_ErrorSubchain5Name.DataPropertyName = "Subchain5Name";
            this.C_ErrorSubchain5Name.HeaderText = "子链五名称";
            this.C_ErrorSubchain5Name.Name = "C_ErrorSubchain5Name";
            this.C_ErrorSubchain5Name.ReadOnly = true;
            this.C_ErrorSubchain5Name.Width = 90;
            // 
            // C_ErrorSubchain5Url
            // 
            this.C_ErrorSubchain5Url.DataPropertyName = "Subchain5Url";
            this.C_ErrorSubchain5Url.HeaderText = "子链五URL";
            this.C_ErrorSubchain5Url.Name = "C_ErrorSubchain5Url";
            this.C_ErrorSubchain5Url.ReadOnly = true;
            this.C_ErrorSubchain5Url.Width = 84;
            // 
            // C_ErrorPic
            // 
            this.C_ErrorPic.DataPropertyName = "Pic";
            this.C_ErrorPic.HeaderText = "图片本地路径";
            this.C_ErrorPic.Name = "C_ErrorPic";
            this.C_ErrorPic.ReadOnly = true;
            this.C_ErrorPic.Width = 102;
            // 
            // C_ErrorPicUrl
            // 
            this.C_ErrorPicUrl.DataPropertyName = "PicUrl";
            this.C_ErrorPicUrl.HeaderText = "图片访问URL";
            this.C_ErrorPicUrl.Name = "C_ErrorPicUrl";
            this.C_ErrorPicUrl.ReadOnly = true;
            this.C_ErrorPicUrl.Width = 96;
            // 
            // C_ErrorPause
            // 
            this.C_ErrorPause.DataPropertyName = "Pause";
            this.C_ErrorPause.HeaderText = "启用/暂停";
            this.C_ErrorPause.Name = "C_ErrorPause";
            this.C_ErrorPause.ReadOnly = true;
            this.C_ErrorPause.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.C_ErrorPause.Width = 108;
            // 
            // C_ErrorReason
            // 
            this.C_ErrorReason.DataPropertyName = "Reason";
            this.C_ErrorReason.HeaderText = "原因";
            this.C_ErrorReason.Name = "C_ErrorReason";
            this.C_ErrorReason.ReadOnly = true;
            // 
            // C_ErrorDeviceType
            // 
            this.C_ErrorDeviceType.DataPropertyName = "DeviceType";
            this.C_ErrorDeviceType.HeaderText = "推广设备";
            this.C_ErrorDeviceType.Name = "C_ErrorDeviceType";
            this.C_ErrorDeviceType.ReadOnly = true;
            this.C_ErrorDeviceType.Width = 78;
            // 
            // label_KeyWordError
            // 
            this.label_KeyWordError.Font = new System.Drawing.Font("SimSun", 15F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.label_KeyWordError.Location = new System.Drawing.Point(25, 10);
            this.label_KeyWordError.Name = "label_KeyWordError";
            this.label_KeyWordError.Size = new System.Drawing.Size(519, 15);
            this.label_KeyWordError.TabIndex = 5;
            this.label_KeyWordError.Text = "忽略的附加创意（无法被识别或错误）：0个";
            this.label_KeyWordError.Click += new System.EventHandler(this.label_Click);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.label1);
            this.panel2.Controls.Add(this.button_previous);
            this.panel2.Controls.Add(this.button_cancel);
            this.panel2.Controls.Add(this.button_complete);
            this.panel2.Location = new System.Drawing.Point(0, 390);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(903, 88);
            this.panel2.TabIndex = 25;
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(207)))), ((int)(((byte)(218)))), ((int)(((byte)(225)))));
            this.label1.Location = new System.Drawing.Point(14, 31);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(875, 1);
            this.label1.TabIndex = 31;
            // 
            // button_previous
            // 
            this.button_previous.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.button_previous.BackGroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(228)))), ((int)(((byte)(238)))));
            this.button_previous.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(172)))), ((int)(((byte)(200)))), ((int)(((byte)(221)))));
            this.button_previous.Cursor = System.Windows.Forms.Cursors.Hand;
            this.button_previous.Location = new System.Drawing.Point(316, 46);
            this.button_previous.MouseOverColor = System.Drawing.Color.FromArgb(((int)(((byte)(156)))), ((int)(((byte)(211)))), ((int)(((byte)(250)))));
            this.button_previous.Name = "button_previous";
            this.button_previous.Size = new System.Drawing.Size(75, 23);
            this.button_previous.State = Melrorix.MyControl.MyButtonState.Normal;
            this.button_previous.TabIndex = 30;
            this.button_previous.Text = "上一步";
            this.button_previous.UseVisualStyleBackColor = true;
            this.button_previous.Click += new System.EventHandler(this.button_previous_Click);
            // 
            // button_cancel
            // 
            this.button_cancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.button_cancel.BackGroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(228)))), ((int)(((byte)(238)))));
            this.button_cancel.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(172)))), ((int)(((byte)(200)))), ((int)(((byte)(221)))));
            this.button_cancel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.button_cancel.Location = new System.Drawing.Point(416, 46);
            this.button_cancel.MouseOverColor = System.Drawing.Color.FromArgb(((int)(((byte)(156)))), ((int)(((byte)(211)))), ((int)(((byte)(250)))));
            this.button_cancel.Name = "button_cancel";
            this.button_cancel.Size = new System.Drawing.Size(75, 23);
            this.button_cancel.State = Melrorix.MyControl.MyButtonState.Normal;
            this.button_cancel.TabIndex = 29;
            this.button_cancel.Text = "取 消";
            this.button_cancel.UseVisualStyleBackColor = true;
            this.button_cancel.Click += new System.EventHandler(this.button_cancel_Click);
            // 
            // button_complete
            // 
            this.button_complete.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.button_complete.BackGroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(228)))), ((int)(((byte)(238)))));
            this.button_complete.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(172)))), ((int)(((byte)(200)))), ((int)(((byte)(221)))));
            this.button_complete.Cursor = System.Windows.Forms.Cursors.Hand;
            this.button_complete.Location = new System.Drawing.Point(515, 46);
            this.button_complete.MouseOverColor = System.Drawing.Color.FromArgb(((int)(((byte)(156)))), ((int)(((byte)(211)))), ((int)(((byte)(250)))));
            this.button_complete.Name = "button_complete";
            this.button_complete.Size = new System.Drawing.Size(75, 23);
            this.button_complete.State = Melrorix.MyControl.MyButtonState.Normal;
            this.button_complete.TabIndex = 28;
            this.button_complete.Text = "完 成";
            this.button_complete.UseVisualStyleBackColor = true;
            this.button_complete.Click += new System.EventHandler(this.button_complete_Click);
            // 
            // panelKeyWord
            // 
            this.panelKeyWord.Controls.Add(this.label4);
            this.panelKeyWord.Controls.Add(this.myDGV_Extraidea_New);
            this.panelKeyWord.Controls.Add(this.label_KeyWord_New);
            this.panelKeyWord.Controls.Add(this.label2);
            this.panelKeyWord.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelKeyWord.Location = new System.Drawing.Point(0, 10);
            this.panelKeyWord.Name = "panelKeyWord";
            this.panelKeyWord.Size = new System.Drawing.Size(903, 188);
            this.panelKeyWord.TabIndex = 23;
            // 
            // label4
            // 
            this.label4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(207)))), ((int)(((byte)(218)))), ((int)(((byte)(225)))));
            this.label4.Location = new System.Drawing.Point(14, 0);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(875, 1);
            this.label4.TabIndex = 31;
            // 
            // myDGV_Extraidea_New
            // 
            this.myDGV_Extraidea_New.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.myDGV_Extraidea_New.BackgroundColor = System.Drawing.Color.White;
            this.myDGV_Extraidea_New.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.C_PlanName,
            this.C_GroupName,
            this.C_Subchain1Name,
            this.C_Subchain1Url,
            this.C_Subchain2Name,
            this.C_Subchain2Url,
            this.C_Subchain3Name,
            this.C_Subchain3Url,
            this.C_Subchain4Name,
            this.C_Subchain4Url,
            this.C_Subchain5Name,
            this.C_Subchain5Url,
            this.C_Pic,
            this.C_PicUrl,
            this.C_Pause,
            this.C_DeviceType});
            this.myDGV_Extraidea_New.GridColor = System.Drawing.SystemColors.ActiveCaption;
            this.myDGV_Extraidea_New.Location = new System.Drawing.Point(30, 38);
            this.myDGV_Extraidea_New.Name = "myDGV_Extraidea_New";
            this.myDGV_Extraidea_New.RowHeadersVisible = false;
            this.myDGV_Extraidea_New.RowTemplate.Height = 23;
            this.myDGV_Extraidea_New.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.myDGV_Extraidea_New.ShowEditingIcon = false;
            this.myDGV_Extraidea_New.Size = new System.Drawing.Size(857, 143);
            this.myDGV_Extraidea_New.TabIndex = 4;
            this.myDGV_Extraidea_New.VirtualMode = true;
            this.myDGV_Extraidea_New.Paint += new System.Windows.Forms.PaintEventHandler(this.myDataGirdView1_Paint);
            // 
            // C_PlanName
            // 
            this.C_PlanName.DataPropertyName = "PlanName";
            this.C_PlanName.HeaderText = "推广计划";
            this.C_PlanName.Name = "C_PlanName";
            this.C_PlanName.ReadOnly = true;
            this.C_PlanName.Width = 78;
            // 
            // C_GroupName
            // 
            this.C_GroupName.DataPropertyName = "GroupName";
            this.C_GroupName.HeaderText = "推广组";
            this.C_GroupName.Name = "C_GroupName";
            this.C_GroupName.ReadOnly = true;
            this.C_GroupName.Width = 66;
            // 
            // C_Subchain1Name
            // 
            this.C_Subchain1Name.DataPropertyName = "Subchain1Name";
            this.C_Subchain1Name.HeaderText = "子链一名称";
            this.C_Subchain1Name.Name = "C_Subchain1Name";
            this.C_Subchain1Name.ReadOnly = true;
            this.C_Subchain1Name.Width = 90;
            // 
            // C_Subchain1Url
            // 
            this.C_Subchain1Url.DataPropertyName = "Subchain1Url";
            this.C_Subchain1Url.HeaderText = "子链一URL";
            this.C_Subchain1Url.Name = "C_Subchain1Url";
            this.C_Subchain1Url.ReadOnly = true;
            this.C_Subchain1Url.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.C_Subchain1Url.Width = 84;
            // 
            // C_Subchain2Name
            // 
            this.C_Subchain2Name.DataPropertyName = "Subchain2Name";
            this.C_Subchain2Name.HeaderText = "子链二名称";
            this.C_Subchain2Name.Name = "C_Subchain2Name";
            this.C_Subchain2Name.ReadOnly = true;
            this.C_Subchain2Name.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.C_Subchain2Name.Width = 90;
            // 
            // C_Subchain2Url
            // 
            this.C_Subchain2Url.DataPropertyName = "Subchain2Url";
            this.C_Subchain2Url.HeaderText = "子链二URL";
            this.C_Subchain2Url.Name = "C_Subchain2Url";
            this.C_Subchain2Url.ReadOnly = true;
            this.C_Subchain2Url.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.C_Subchain2Url.Width = 84;
            // 
            // C_Subchain3Name
            // 
            this.C_Subchain3Name.DataPropertyName = "Subchain3Name";
            this.C_Subchain3Name.HeaderText = "子链三名称";
            this.C_Subchain3Name.Name = "C_Subchain3Name";
            this.C_Subchain3Name.ReadOnly = true;
            this.C_Subchain3Name.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.C_Subchain3Name.Width = 90;
            // 
            // C_Subchain3Url
            // 
            this.C_Subchain3Url.DataPropertyName = "Subchain3Url";
            this.C_Subchain3Url.HeaderText = "子链三URL";
            this.C_Subchain3Url.Name = "C_Subchain3Url";
            this.C_Subchain3Url.ReadOnly = true;
            this.C_Subchain3Url.Width = 84;
            // 
            // C_Subchain4Name
            // 
            this.C_Subchain4Name.DataPropertyName = "Subchain4Name";
            this.C_Subchain4Name.HeaderText = "子链四名称";
            this.C_Subchain4Name.Name = "C_Subchain4Name";
            this.C_Subchain4Name.ReadOnly = true;
            this.C_Subchain4Name.Width = 90;
            // 
            // C_Subchain4Url
            // 
            this.C_Subchain4Url.DataPropertyName = "Subchain4Url";
            this.C_Subchain4Url.HeaderText = "子链四URL";
            this.C_Subchain4Url.Name = "C_Subchain4Url";
            this.C_Subchain4Url.ReadOnly = true;
            this.C_Subchain4Url.Width = 84;
            // 
            // C_Subchain5Name
            // 
            this.C_Subchain5Name.DataPropertyName = "Subchain5Name";
            this.C_Subchain5Name.HeaderText = "子链五名称";
            this.C_Subchain5Name.Name = "C_Subchain5Name";
            this.C_Subchain5Name.ReadOnly = true;
            this.C_Subchain5Name.Width = 90;
            // 
            // C_Subchain5Url
            // 
            this.C_Subchain5Url.DataPropertyName = "Subchain5Url";
            this.C_Subchain5Url.HeaderText = "子链五URL";
            this.C_Subchain5Url.Name = "C_Subchain5Url";
            this.C_Subchain5Url.ReadOnly = true;
            this.C_Subchain5Url.Width = 84;
            // 
            // C_Pic
            // 
            this.C_Pic.DataPropertyName = "Pic";
            this.C_Pic.HeaderText = "图片本地路径";
            this.C_Pic.Name = "C_Pic";
            this.C_Pic.ReadOnly = true;
            // 
            // C_PicUrl
            // 
            this.C_PicUrl.DataPropertyName = "PicUrl";
            this.C_PicUrl.HeaderText = "图片访问URL";
            this.C_PicUrl.Name = "C_PicUrl";
            this.C_PicUrl.ReadOnly = true;
            this.C_PicUrl.Width = 96;
            // 
            // C_Pause
            // 
            this.C_Pause.DataPropertyName = "Pause";
            this.C_Pause.HeaderText = "启用/暂停";
            this.C_Pause.Name = "C_Pause";
            this.C_Pause.ReadOnly = true;
            this.C_Pause.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.C_Pause.Width = 108;
            // 
            // C_DeviceType
            // 
            this.C_DeviceType.DataPropertyName = "DeviceType";
            this.C_DeviceType.HeaderText = "推广设备";
            this.C_DeviceType.Name = "C_DeviceType";
            this.C_DeviceType.ReadOnly = true;
            this.C_DeviceType.Width = 78;
            // 
            // label_KeyWord_New
            // 
            this.label_KeyWord_New.Font = new System.Drawing.Font("SimSun", 15F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.label_KeyWord_New.Location = new System.Drawing.Point(25, 10);
            this.label_KeyWord_New.Name = "label_KeyWord_New";
            this.label_KeyWord_New.Size = new System.Drawing.Size(519, 15);
            this.label_KeyWord_New.TabIndex = 1;
            this.label_KeyWord_New.Text = "新建附加创意：0个";
            this.label_KeyWord_New.Click += new System.EventHandler(this.label_Click);
            // 
            // label2
            // 
            this.label2.Image = global::Melrorix.Windows.Properties.Resources.fuhao_jian;
            this.label2.Location = new System.Drawing.Point(5, 5);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(20, 25);
            this.label2.TabIndex = 0;
            this.label2.Click += new System.EventHandler(this.label_Click);
            // 
            // panelPlan
            // 
            this.panelPlan.Controls.Add(this.myDGV_Plan_New);
            this.panelPlan.Controls.Add(this.label_Plan_New);
            this.panelPlan.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelPlan.Location = new System.Drawing.Point(0, 0);
            this.panelPlan.Name = "panelPlan";
            this.panelPlan.Size = new System.Drawing.Size(903, 10);
            this.panelPlan.TabIndex = 22;
            // 
            // myDGV_Plan_New
            // 
            this.myDGV_Plan_New.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.myDGV_Plan_New.BackgroundColor = System.Drawing.Color.White;
            this.myDGV_Plan_New.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.C_NewPlanName,
            this.C_NewGroupName});
            this.myDGV_Plan_New.GridColor = System.Drawing.SystemColors.ActiveCaption;
            this.myDGV_Plan_New.Location = new System.Drawing.Point(30, 29);
            this.myDGV_Plan_New.Name = "myDGV_Plan_New";
            this.myDGV_Plan_New.RowHeadersVisible = false;
            this.myDGV_Plan_New.RowTemplate.Height = 23;
            this.myDGV_Plan_New.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.myDGV_Plan_New.ShowEditingIcon = false;
            this.myDGV_Plan_New.Size = new System.Drawing.Size(514, 76);
            this.myDGV_Plan_New.TabIndex = 1;
            this.myDGV_Plan_New.VirtualMode = true;
            this.myDGV_Plan_New.Paint += new System.Windows.Forms.PaintEventHandler(this.myDataGirdView1_Paint);
            // 
            // C_NewPlanName
            // 
            this.C_NewPlanName.DataPropertyName = "PlanName";
            this.C_NewPlanName.HeaderText = "推广计划";
            this.C_NewPlanName.Name = "C_NewPlanName";
            this.C_NewPlanName.ReadOnly = true;
            // 
            // C_NewGroupName
            // 
            this.C_NewGroupName.DataPropertyName = "GroupName";
            this.C_NewGroupName.HeaderText = "推广组";
            this.C_NewGroupName.Name = "C_NewGroupName";
            this.C_NewGroupName.ReadOnly = true;
            // 
            // label_Plan_New
            // 
            this.label_Plan_New.Font = new System.Drawing.Font("SimSun", 15F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.label_Plan_New.Location = new System.Drawing.Point(20, 10);
            this.label_Plan_New.Name = "label_Plan_New";
            this.label_Plan_New.Size = new System.Drawing.Size(514, 15);
            this.label_Plan_New.TabIndex = 0;
            this.label_Plan_New.Text = "新建推广计划：0个；新建推广组：-1个";
            // 
            // MyExtraideaAdds2
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(903, 575);
            this.CloseButton = true;
            this.Controls.Add(this.panel_content);
            this.Controls.Add(this.panel1);
            this.Name = "MyExtraideaAdds2";
            this.Icon = global::Melrorix.Windows.Properties.Resources.melrorix_ico;
            this.Load += new System.EventHandler(this.MyExtraideaAdds2_Load);
            this.Controls.SetChildIndex(this.panel1, 0);
            this.Controls.SetChildIndex(this.panel_content, 0);
            this.panel1.ResumeLayout(false);
            this.panel_content.ResumeLayout(false);
            this.panelError.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.myDGV_Extraidea_Error)).EndInit();
            this.panel2.ResumeLayout(false);
            this.panelKeyWord.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.myDGV_Extraidea_New)).EndInit();
            this.panelPlan.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.myDGV_Plan_New)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel_content;
        private System.Windows.Forms.Label label_second;
        private System.Windows.Forms.Label label_first;
        private System.Windows.Forms.Panel panelError;
        private System.Windows.Forms.Panel panelKeyWord;
        private System.Windows.Forms.Panel panelPlan;
        private System.Windows.Forms.Label label_Plan_New;
        private Melrorix.MyControl.MyDataGirdView myDGV_Plan_New;
        private System.Windows.Forms.Label label_KeyWord_New;
        private System.Windows.Forms.Label label2;
        private Melrorix.MyControl.MyDataGirdView myDGV_Extraidea_New;
        private System.Windows.Forms.Label label5;
        private Melrorix.MyControl.MyDataGirdView myDGV_Extraidea_Error;
        private System.Windows.Forms.Label label_KeyWordError;
        private System.Windows.Forms.DataGridViewTextBoxColumn C_NewPlanName;
        private System.Windows.Forms.DataGridViewTextBoxColumn C_NewGroupName;
        private System.Windows.Forms.DataGridViewTextBoxColumn C_ErrorPlanName;
        private System.Windows.Forms.DataGridViewTextBoxColumn C_ErrorGroupName;
        private System.Windows.Forms.DataGridViewTextBoxColumn C_ErrorSubchain1Name;
        private System.Windows.Forms.DataGridViewTextBoxColumn C_ErrorSubchain1Url;
        private System.Windows.Forms.DataGridViewTextBoxColumn C_ErrorSubchain2Name;
        private System.Windows.Forms.DataGridViewTextBoxColumn C_ErrorSubchain2Url;
        private System.Windows.Forms.DataGridViewTextBoxColumn C_ErrorSubchain3Name;
        private System.Windows.Forms.DataGridViewTextBoxColumn C_ErrorSubchain3Url;
        private System.Windows.Forms.DataGridViewTextBoxColumn C_ErrorSubchain4Name;
        private System.Windows.Forms.DataGridViewTextBoxColumn C_ErrorSubchain4Url;
        private System.Windows.Forms.DataGridViewTextBoxColumn C_ErrorSubchain5Name;
        private System.Windows.Forms.DataGridViewTextBoxColumn C_ErrorSubchain5Url;
        private System.Windows.Forms.DataGridViewTextBoxColumn C_ErrorPic;
        private System.Windows.Forms.DataGridViewTextBoxColumn C_ErrorPicUrl;
        private System.Windows.Forms.DataGridViewTextBoxColumn C_ErrorPause;
        private System.Windows.Forms.DataGridViewTextBoxColumn C_ErrorReason;
        private System.Windows.Forms.DataGridViewTextBoxColumn C_ErrorDeviceType;
        private System.Windows.Forms.DataGridViewTextBoxColumn C_PlanName;
        private System.Windows.Forms.DataGridViewTextBoxColumn C_GroupName;
        private System.Windows.Forms.DataGridViewTextBoxColumn C_Subchain1Name;
        private System.Windows.Forms.DataGridViewTextBoxColumn C_Subchain1Url;
        private System.Windows.Forms.DataGridViewTextBoxColumn C_Subchain2Name;
        private System.Windows.Forms.DataGridViewTextBoxColumn C_Subchain2Url;
        private System.Windows.Forms.DataGridViewTextBoxColumn C_Subchain3Name;
        private System.Windows.Forms.DataGridViewTextBoxColumn C_Subchain3Url;
        private System.Windows.Forms.DataGridViewTextBoxColumn C_Subchain4Name;
        private System.Windows.Forms.DataGridViewTextBoxColumn C_Subchain4Url;
        private System.Windows.Forms.DataGridViewTextBoxColumn C_Subchain5Name;
        private System.Windows.Forms.DataGridViewTextBoxColumn C_Subchain5Url;
        private System.Windows.Forms.DataGridViewTextBoxColumn C_Pic;
        private System.Windows.Forms.DataGridViewTextBoxColumn C_PicUrl;
        private System.Windows.Forms.DataGridViewTextBoxColumn C_Pause;
        private System.Windows.Forms.DataGridViewTextBoxColumn C_DeviceType;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Label label1;
        private Melrorix.MyControl.MyButton button_previous;
        private Melrorix.MyControl.MyButton button_cancel;
        private Melrorix.MyControl.MyButton button_complete;
        private System.Windows.Forms.Label label4;
    }
}
