namespace Melrorix.Windows
{
    partial class ShowRegions
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private Melrorix.MyControl.MyButton button_cancel;
        private Melrorix.MyControl.MyButton button_ok;
        private System.Windows.Forms.Panel mainPanel;
        private System.Windows.Forms.RadioButton radio_plan;
        private System.Windows.Forms.RadioButton radio_Account;
        private System.Windows.Forms.Panel panel_Radio_Plan;
        private System.Windows.Forms.Panel panel_Radio_Account;
        private System.Windows.Forms.Panel panel_button;
        private System.Windows.Forms.Panel panel_List_Plan;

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
            this.button_cancel = new Melrorix.MyControl.MyButton();
            this.button_ok = new Melrorix.MyControl.MyButton();
            this.mainPanel = new System.Windows.Forms.Panel();
            this.panel_List_Plan = new System.Windows.Forms.Panel();
            this.checkBox_allreg = new System.Windows.Forms.CheckBox();
            this.treeView_region = new Melrorix.MyControl.MyTreeView();
            this.panel_button = new System.Windows.Forms.Panel();
            this.label_Warning = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.panel_Radio_Plan = new System.Windows.Forms.Panel();
            this.radio_plan = new System.Windows.Forms.RadioButton();
            this.panel_Radio_Account = new System.Windows.Forms.Panel();
            this.radio_Account = new System.Windows.Forms.RadioButton();
            this.panel1 = new System.Windows.Forms.Panel();
            this.ck_ReplaceAll = new System.Windows.Forms.CheckBox();
            this.label_Help = new System.Windows.Forms.Label();
            this.mainPanel.SuspendLayout();
            this.panel_List_Plan.SuspendLayout();
            this.panel_button.SuspendLayout();
            this.panel_Radio_Plan.SuspendLayout();
            this.panel_Radio_Account.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // dialogHeader1
            // 
            this.dialogHeader1.CloseBox = true;
            this.dialogHeader1.Size = new System.Drawing.Size(480, 34);
            this.dialogHeader1.Title = "推广计划投放地区";
            // 
            // button_cancel
            // 
            this.button_cancel.BackGroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(228)))), ((int)(((byte)(238)))));
            this.button_cancel.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(172)))), ((int)(((byte)(200)))), ((int)(((byte)(221)))));
            this.button_cancel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.button_cancel.Location = new System.Drawing.Point(239, 22);
            this.button_cancel.MouseOverColor = System.Drawing.Color.FromArgb(((int)(((byte)(156)))), ((int)(((byte)(211)))), ((int)(((byte)(250)))));
            this.button_cancel.Name = "button_cancel";
            this.button_cancel.Size = new System.Drawing.Size(75, 23);
            this.button_cancel.State = Melrorix.MyControl.MyButtonState.Normal;
            this.button_cancel.TabIndex = 8;
            this.button_cancel.Text = "  取  消  ";
            this.button_cancel.UseVisualStyleBackColor = true;
            this.button_cancel.Click += new System.EventHandler(this.button_cancel_Click);
            // 
            // button_ok
            // 
            this.button_ok.BackGroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(228)))), ((int)(((byte)(238)))));
            this.button_ok.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(172)))), ((int)(((byte)(200)))), ((int)(((byte)(221)))));
            this.button_ok.Cursor = System.Windows.Forms.Cursors.Hand;
            this.button_ok.Location = new System.Drawing.Point(134, 22);
            this.button_ok.MouseOverColor = System.Drawing.Color.FromArgb(((int)(((byte)(156)))), ((int)(((byte)(211)))), ((int)(((byte)(250)))));
            this.button_ok.Name = "button_ok";
            this.button_ok.Size = new System.Drawing.Size(75, 23);
            this.button_ok.State = Melrorix.MyControl.MyButtonState.Normal;
            this.button_ok.TabIndex = 7;
            this.button_ok.Text = "  确  定  ";
            this.button_ok.UseVisualStyleBackColor = true;
            this.button_ok.Click += new System.EventHandler(this.button_ok_Click);
            // 
            // mainPanel
            // 
            this.mainPanel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.mainPanel.BackColor = System.Drawing.Color.Transparent;
            this.mainPanel.Controls.Add(this.panel_List_Plan);
            this.mainPanel.Controls.Add(this.panel_button);
            this.mainPanel.Controls.Add(this.panel_Radio_Plan);
            this.mainPanel.Controls.Add(this.panel_Radio_Account);
            this.mainPanel.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.mainPanel.Location = new System.Drawing.Point(2, 34);
            this.mainPanel.Margin = new System.Windows.Forms.Padding(0);
            this.mainPanel.Name = "mainPanel";
            this.mainPanel.Size = new System.Drawing.Size(476, 513);
            this.mainPanel.TabIndex = 1;
            // 
            // panel_List_Plan
            // 
            this.panel_List_Plan.BackColor = System.Drawing.Color.Transparent;
            this.panel_List_Plan.Controls.Add(this.panel1);
            this.panel_List_Plan.Controls.Add(this.checkBox_allreg);
            this.panel_List_Plan.Controls.Add(this.treeView_region);
            this.panel_List_Plan.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel_List_Plan.Location = new System.Drawing.Point(0, 60);
            this.panel_List_Plan.Name = "panel_List_Plan";
            this.panel_List_Plan.Size = new System.Drawing.Size(476, 394);
            this.panel_List_Plan.TabIndex = 14;
            // 
            // checkBox_allreg
            // 
            this.checkBox_allreg.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.checkBox_allreg.AutoSize = true;
            this.checkBox_allreg.Location = new System.Drawing.Point(38, 5);
            this.checkBox_allreg.Name = "checkBox_allreg";
            this.checkBox_allreg.Size = new System.Drawing.Size(72, 16);
            this.checkBox_allreg.TabIndex = 28;
            this.checkBox_allreg.Tag = 1;
            this.checkBox_allreg.Text = "所有地区";
            this.checkBox_allreg.UseVisualStyleBackColor = true;
            this.checkBox_allreg.Click += new System.EventHandler(this.checkBox_allreg_CheckedChanged);
            // 
            // treeView_region
            // 
            this.treeView_region.BackGround = false;
            this.treeView_region.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.treeView_region.CheckBoxes = true;
            this.treeView_region.CheckedImage = null;
            this.treeView_region.CheckImage = null;
            this.treeView_region.CheckingImage = null;
            this.treeView_region.DrawMode = System.Windows.Forms.TreeViewDrawMode.OwnerDrawText;
            this.treeView_region.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.treeView_region.IsCollapse = false;
            this.treeView_region.ItemHeight = 24;
            this.treeView_region.Location = new System.Drawing.Point(38, 31);
            this.treeView_region.MinusImage = null;
            this.treeView_region.Name = "treeView_region";
            this.treeView_region.PlusImage = null;
            this.treeView_region.Size = new System.Drawing.Size(409, 327);
            this.treeView_region.TabIndex = 2;
            this.treeView_region.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.treeView_region_MouseClick);
            // 
            // panel_button
            // 
            this.panel_button.Controls.Add(this.label_Warning);
            this.panel_button.Controls.Add(this.label1);
            this.panel_button.Controls.Add(this.button_ok);
            this.panel_button.Controls.Add(this.button_cancel);
            this.panel_button.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel_button.Location = new System.Drawing.Point(0, 454);
            this.panel_button.Name = "panel_button";
            this.panel_button.Size = new System.Drawing.Size(476, 59);
            this.panel_button.TabIndex = 15;
            // 
            // label_Warning
            // 
            this.label_Warning.AutoSize = true;
            this.label_Warning.ForeColor = System.Drawing.Color.Red;
            this.label_Warning.Location = new System.Drawing.Point(12, 5);
            this.label_Warning.Name = "label_Warning";
            this.label_Warning.Size = new System.Drawing.Size(0, 12);
            this.label_Warning.TabIndex = 10;
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(207)))), ((int)(((byte)(218)))), ((int)(((byte)(225)))));
            this.label1.Location = new System.Drawing.Point(7, 3);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(462, 1);
            this.label1.TabIndex = 9;
            this.label1.Text = "label1";
            // 
            // panel_Radio_Plan
            // 
            this.panel_Radio_Plan.Controls.Add(this.radio_plan);
            this.panel_Radio_Plan.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel_Radio_Plan.Location = new System.Drawing.Point(0, 30);
            this.panel_Radio_Plan.Margin = new System.Windows.Forms.Padding(0);
            this.panel_Radio_Plan.Name = "panel_Radio_Plan";
            this.panel_Radio_Plan.Size = new System.Drawing.Size(476, 30);
            this.panel_Radio_Plan.TabIndex = 12;
            // 
            // radio_plan
            // 
            this.radio_plan.AutoSize = true;
            this.radio_plan.Location = new System.Drawing.Point(20, 7);
            this.radio_plan.Name = "radio_plan";
            this.radio_plan.Size = new System.Drawing.Size(119, 16);
            this.radio_plan.TabIndex = 9;
            this.radio_plan.TabStop = true;
            this.radio_plan.Text = "使用计划投放地区";
            this.radio_plan.UseVisualStyleBackColor = true;
            this.radio_plan.CheckedChanged += new System.EventHandler(this.radio_CheckedChanged);
            // 
            // panel_Radio_Account
            // 
            this.panel_Radio_Account.Controls.Add(this.radio_Account);
            this.panel_Radio_Account.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel_Radio_Account.Location = new System.Drawing.Point(0, 0);
            this.panel_Radio_Account.Name = "panel_Radio_Account";
            this.panel_Radio_Account.Size = new System.Drawing.Size(476, 30);
            this.panel_Radio_Account.TabIndex = 13;
            // 
            // radio_Account
            // 
            this.radio_Account.AutoSize = true;
            this.radio_Account.Location = new System.Drawing.Point(20, 7);
            this.radio_Account.Name = "radio_Account";
            this.radio_Account.Size = new System.Drawing.Size(119, 16);
            this.radio_Account.TabIndex = 10;
            this.radio_Account.TabStop = true;
            this.radio_Account.Text = "使用账户投放地区";
            this.radio_Account.UseVisualStyleBackColor = true;
            this.radio_Account.CheckedChanged += new System.EventHandler(this.radio_CheckedChanged);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.ck_ReplaceAll);
            this.panel1.Controls.Add(this.label_Help);
            this.panel1.Location = new System.Drawing.Point(38, 366);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(185, 22);
            this.panel1.TabIndex = 29;
            // 
            // ck_ReplaceAll
            // 
            this.ck_ReplaceAll.AutoSize = true;
            this.ck_ReplaceAll.Location = new System.Drawing.Point(3, 3);
            this.ck_ReplaceAll.Name = "ck_ReplaceAll";
            this.ck_ReplaceAll.Size = new System.Drawing.Size(120, 16);
            this.ck_ReplaceAll.TabIndex = 14;
            this.ck_ReplaceAll.Text = "全部替换原有数据";
            this.ck_ReplaceAll.UseVisualStyleBackColor = true;
            // 
            // label_Help
            // 
            this.label_Help.Image = global::Melrorix.Windows.Properties.Resources.AuditFailed;
            this.label_Help.Location = new System.Drawing.Point(129, 1);
            this.label_Help.Name = "label_Help";
            this.label_Help.Size = new System.Drawing.Size(18, 18);
            this.label_Help.TabIndex = 15;
            this.label_Help.MouseHover += new System.EventHandler(this.label_Help_MouseHover);
            // 
            // ShowRegions
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(480, 550);
            this.CloseButton = true;
            this.Controls.Add(this.mainPanel);
            this.HeaderText = "推广计划投放地区";
            this.Icon = global::Melrorix.Windows.Properties.Resources.melrorix_ico;
            this.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(480, 550);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(480, 550);
            this.Name = "ShowRegions";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "推广计划投放地区";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.ShowRegions_FormClosed);
            this.Load += new System.EventHandler(this.ShowRegions_Load);
            this.Controls.SetChildIndex(this.dialogHeader1, 0);
            this.Controls.SetChildIndex(this.mainPanel, 0);
            this.mainPanel.ResumeLayout(false);
            this.panel_List_Plan.ResumeLayout(false);
            this.panel_List_Plan.PerformLayout();
            this.panel_button.ResumeLayout(false);
            this.panel_button.PerformLayout();
            this.panel_Radio_Plan.ResumeLayout(false);
            this.panel_Radio_Plan.PerformLayout();
            this.panel_Radio_Account.ResumeLayout(false);
            this.panel_Radio_Account.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label_Warning;
        private Melrorix.MyControl.MyTreeView treeView_region;
        private System.Windows.Forms.CheckBox checkBox_allreg;
        private System.Windows.Forms.Panel panel1;
        public System.Windows.Forms.CheckBox ck_ReplaceAll;
        private System.Windows.Forms.Label label_Help;
    }
}
