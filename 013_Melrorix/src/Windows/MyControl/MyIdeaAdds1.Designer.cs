namespace Melrorix.Windows.MyControl
{
    partial class MyIdeaAdds1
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
            this.panel2 = new System.Windows.Forms.Panel();
            this.panel4 = new System.Windows.Forms.Panel();
            this.textBox_content = new Melrorix.MyControl.MyBaseTextBox();
            this.label_Example = new System.Windows.Forms.Label();
            this.Lbl_Format = new System.Windows.Forms.Label();
            this.label_Des = new System.Windows.Forms.Label();
            this.panel3 = new System.Windows.Forms.Panel();
            this.Lbl_PromotionGroup = new System.Windows.Forms.Label();
            this.Rb_Contain_Plan_Group = new System.Windows.Forms.RadioButton();
            this.RB_PromotionPlan = new System.Windows.Forms.RadioButton();
            this.comboBox_groups = new Melrorix.MyControl.MyComboBox();
            this.comboBox_plan = new Melrorix.MyControl.MyComboBox();
            this.Lbl_IdeaTarget = new System.Windows.Forms.Label();
            this.Chk_IdeaContent = new System.Windows.Forms.CheckBox();
            this.Lbl_IdeaInfo = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.label_second = new System.Windows.Forms.Label();
            this.label_first = new System.Windows.Forms.Label();
            this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.lbCurCount = new System.Windows.Forms.Label();
            this.lbMaxCountTip = new System.Windows.Forms.Label();
            this.panel2.SuspendLayout();
            this.panel4.SuspendLayout();
            this.panel3.SuspendLayout();
            this.panel1.SuspendLayout();
            this.flowLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.White;
            this.panel2.Controls.Add(this.flowLayoutPanel1);
            this.panel2.Controls.Add(this.panel4);
            this.panel2.Controls.Add(this.panel3);
            this.panel2.Controls.Add(this.Chk_IdeaContent);
            this.panel2.Controls.Add(this.Lbl_IdeaInfo);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(0, 47);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(560, 401);
            this.panel2.TabIndex = 14;
            // 
            // panel4
            // 
            this.panel4.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel4.Controls.Add(this.textBox_content);
            this.panel4.Controls.Add(this.label_Example);
            this.panel4.Controls.Add(this.Lbl_Format);
            this.panel4.Controls.Add(this.label_Des);
            this.panel4.Location = new System.Drawing.Point(15, 100);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(529, 276);
            this.panel4.TabIndex = 30;
            // 
            // textBox_content
            // 
            this.textBox_content.AcceptsTab = true;
            this.textBox_content.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBox_content.Location = new System.Drawing.Point(0, 98);
            this.textBox_content.MaxLength = 0;
            this.textBox_content.Multiline = true;
            this.textBox_content.Name = "textBox_content";
            this.textBox_content.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.textBox_content.Size = new System.Drawing.Size(529, 178);
            this.textBox_content.TabIndex = 14;
            this.textBox_content.WordWrap = false;
            this.textBox_content.TextChanged += new System.EventHandler(this.textBox_content_TextChanged);
            this.textBox_content.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBox_content_KeyDown);
            // 
            // label_Example
            // 
            this.label_Example.Dock = System.Windows.Forms.DockStyle.Top;
            this.label_Example.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label_Example.ForeColor = System.Drawing.Color.Gray;
            this.label_Example.Location = new System.Drawing.Point(0, 64);
            this.label_Example.Name = "label_Example";
            this.label_Example.Padding = new System.Windows.Forms.Padding(0, 4, 0, 4);
            this.label_Example.Size = new System.Drawing.Size(529, 34);
            this.label_Example.TabIndex = 32;
            this.label_Example.Text = "例如：标题,描述1,描述2,www.shop.example,www.shop.example,m.shop.example,m.shop.example,启用";
            this.label_Example.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // Lbl_Format
            // 
            this.Lbl_Format.Dock = System.Windows.Forms.DockStyle.Top;
            this.Lbl_Format.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.Lbl_Format.ForeColor = System.Drawing.Color.Gray;
            this.Lbl_Format.Location = new System.Drawing.Point(0, 32);
            this.Lbl_Format.Name = "Lbl_Format";
            this.Lbl_Format.Padding = new System.Windows.Forms.Padding(0, 4, 0, 4);
            this.Lbl_Format.Size = new System.Drawing.Size(529, 32);
            this.Lbl_Format.TabIndex = 31;
            this.Lbl_Format.Text = "格式：创意标题（必填），创意描述1（必填），创意描述2，默认访问URL（必填），默认显示URL（必填），移动访问URL，移动显示URL，启用/暂停";
            this.Lbl_Format.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label_Des
            // 
            this.label_Des.Dock = System.Windows.Forms.DockStyle.Top;
            this.label_Des.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label_Des.ForeColor = System.Drawing.Color.Gray;
            this.label_Des.Location = new System.Drawing.Point(0, 0);
            this.label_Des.Margin = new System.Windows.Forms.Padding(4);
            this.label_Des.Name = "label_Des";
            this.label_Des.Padding = new System.Windows.Forms.Padding(0, 4, 0, 4);
            this.label_Des.Size = new System.Drawing.Size(529, 32);
            this.label_Des.TabIndex = 30;
            this.label_Des.Text = "请按以下格式每行输入一个创意，各字段用Tab键或英文逗号隔开，也可从Excel复制并粘贴。";
            this.label_Des.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.Lbl_PromotionGroup);
            this.panel3.Controls.Add(this.Rb_Contain_Plan_Group);
            this.panel3.Controls.Add(this.RB_PromotionPlan);
            this.panel3.Controls.Add(this.comboBox_groups);
            this.panel3.Controls.Add(this.comboBox_plan);
            this.panel3.Controls.Add(this.Lbl_IdeaTarget);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel3.Location = new System.Drawing.Point(0, 0);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(560, 79);
            this.panel3.TabIndex = 28;
            // 
            // Lbl_PromotionGroup
            // 
            this.Lbl_PromotionGroup.Location = new System.Drawing.Point(296, 36);
            this.Lbl_PromotionGroup.Name = "Lbl_PromotionGroup";
            this.Lbl_PromotionGroup.Size = new System.Drawing.Size(72, 12);
            this.Lbl_PromotionGroup.TabIndex = 22;
            this.Lbl_PromotionGroup.Text = "推广组：";
            this.Lbl_PromotionGroup.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // Rb_Contain_Plan_Group
            // 
            this.Rb_Contain_Plan_Group.Location = new System.Drawing.Point(30, 55);
            this.Rb_Contain_Plan_Group.Name = "Rb_Contain_Plan_Group";
            this.Rb_Contain_Plan_Group.Size = new System.Drawing.Size(359, 16);
            this.Rb_Contain_Plan_Group.TabIndex = 20;
            this.Rb_Contain_Plan_Group.Text = "输入信息包含推广计划名称（第一项）、推广组名称（第二项）";
            this.Rb_Contain_Plan_Group.UseVisualStyleBackColor = true;
            this.Rb_Contain_Plan_Group.CheckedChanged += new System.EventHandler(this.Rb_Contain_Plan_Group_CheckedChanged);
            // 
            // RB_PromotionPlan
            // 
            this.RB_PromotionPlan.Checked = true;
            this.RB_PromotionPlan.Location = new System.Drawing.Point(30, 31);
            this.RB_PromotionPlan.Name = "RB_PromotionPlan";
            this.RB_PromotionPlan.Size = new System.Drawing.Size(83, 16);
            this.RB_PromotionPlan.TabIndex = 21;
            this.RB_PromotionPlan.TabStop = true;
            this.RB_PromotionPlan.Text = "推广计划：";
            this.RB_PromotionPlan.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.RB_PromotionPlan.UseVisualStyleBackColor = true;
            // 
            // comboBox_groups
            // 
            this.comboBox_groups.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_groups.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.comboBox_groups.FormattingEnabled = true;
            this.comboBox_groups.Location = new System.Drawing.Point(374, 32);
            this.comboBox_groups.Name = "comboBox_groups";
            this.comboBox_groups.Size = new System.Drawing.Size(144, 20);
            this.comboBox_groups.TabIndex = 18;
            // 
            // comboBox_plan
            // 
            this.comboBox_plan.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_plan.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.comboBox_plan.FormattingEnabled = true;
            this.comboBox_plan.Location = new System.Drawing.Point(134, 32);
            this.comboBox_plan.Name = "comboBox_plan";
            this.comboBox_plan.Size = new System.Drawing.Size(154, 20);
            this.comboBox_plan.TabIndex = 19;
            this.comboBox_plan.SelectedIndexChanged += new System.EventHandler(this.comboBox_plan_SelectedIndexChanged_1);
            // 
            // Lbl_IdeaTarget
            // 
            this.Lbl_IdeaTarget.Font = new System.Drawing.Font("SimSun", 15F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.Lbl_IdeaTarget.Location = new System.Drawing.Point(12, 8);
            this.Lbl_IdeaTarget.Name = "Lbl_IdeaTarget";
            this.Lbl_IdeaTarget.Size = new System.Drawing.Size(71, 15);
            this.Lbl_IdeaTarget.TabIndex = 17;
            this.Lbl_IdeaTarget.Text = "创意目标";
            // 
            // Chk_IdeaContent
            // 
            this.Chk_IdeaContent.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.Chk_IdeaContent.Location = new System.Drawing.Point(17, 382);
            this.Chk_IdeaContent.Name = "Chk_IdeaContent";
            this.Chk_IdeaContent.Size = new System.Drawing.Size(228, 16);
            this.Chk_IdeaContent.TabIndex = 17;
            this.Chk_IdeaContent.Text = "用这些创意替换目标推广组内所有创意";
            this.Chk_IdeaContent.UseVisualStyleBackColor = true;
            // 
            // Lbl_IdeaInfo
            // 
            this.Lbl_IdeaInfo.Font = new System.Drawing.Font("SimSun", 15F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.Lbl_IdeaInfo.Location = new System.Drawing.Point(12, 81);
            this.Lbl_IdeaInfo.Name = "Lbl_IdeaInfo";
            this.Lbl_IdeaInfo.Size = new System.Drawing.Size(71, 15);
            this.Lbl_IdeaInfo.TabIndex = 9;
            this.Lbl_IdeaInfo.Text = "创意信息";
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.White;
            this.panel1.Controls.Add(this.label_second);
            this.panel1.Controls.Add(this.label_first);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(560, 47);
            this.panel1.TabIndex = 13;
            // 
            // label_second
            // 
            this.label_second.BackColor = System.Drawing.SystemColors.Control;
            this.label_second.Font = new System.Drawing.Font("SimSun", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.label_second.ForeColor = System.Drawing.Color.White;
            this.label_second.Image = Melrorix.Windows.Properties.Resources.Second_page2;
            this.label_second.Location = new System.Drawing.Point(132, 10);
            this.label_second.Name = "label_second";
            this.label_second.Size = new System.Drawing.Size(112, 29);
            this.label_second.TabIndex = 6;
            this.label_second.Text = "验证数据";
            this.label_second.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label_first
            // 
            this.label_first.BackColor = System.Drawing.Color.Transparent;
            this.label_first.Font = new System.Drawing.Font("SimSun", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.label_first.ForeColor = System.Drawing.Color.White;
            this.label_first.Image = Melrorix.Windows.Properties.Resources.first_page;
            this.label_first.Location = new System.Drawing.Point(10, 10);
            this.label_first.Name = "label_first";
            this.label_first.Size = new System.Drawing.Size(112, 29);
            this.label_first.TabIndex = 5;
            this.label_first.Text = "输入内容";
            this.label_first.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // dataGridViewTextBoxColumn1
            // 
            this.dataGridViewTextBoxColumn1.HeaderText = "格式：关键词（必填），匹配方式，出价，访问URL，启用/暂停";
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            this.dataGridViewTextBoxColumn1.Width = 482;
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.flowLayoutPanel1.AutoSize = true;
            this.flowLayoutPanel1.Controls.Add(this.lbCurCount);
            this.flowLayoutPanel1.Controls.Add(this.lbMaxCountTip);
            this.flowLayoutPanel1.Location = new System.Drawing.Point(367, 381);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(190, 17);
            this.flowLayoutPanel1.TabIndex = 35;
            // 
            // lbCurCount
            // 
            this.lbCurCount.AutoSize = true;
            this.lbCurCount.ForeColor = System.Drawing.Color.Green;
            this.lbCurCount.Location = new System.Drawing.Point(3, 0);
            this.lbCurCount.Name = "lbCurCount";
            this.lbCurCount.Size = new System.Drawing.Size(41, 12);
            this.lbCurCount.TabIndex = 31;
            this.lbCurCount.Text = "0/5000";
            // 
            // lbMaxCountTip
            // 
            this.lbMaxCountTip.AutoSize = true;
            this.lbMaxCountTip.Location = new System.Drawing.Point(50, 0);
            this.lbMaxCountTip.Name = "lbMaxCountTip";
            this.lbMaxCountTip.Size = new System.Drawing.Size(137, 12);
            this.lbMaxCountTip.TabIndex = 34;
            this.lbMaxCountTip.Text = "（每次最多添加5000条）";
            // 
            // MyIdeaAdds1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.Name = "MyIdeaAdds1";
            this.Size = new System.Drawing.Size(560, 448);
            this.Load += new System.EventHandler(this.MyKeyWordAdds1_Load);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.panel4.ResumeLayout(false);
            this.panel4.PerformLayout();
            this.panel3.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.flowLayoutPanel1.ResumeLayout(false);
            this.flowLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel panel2;
        public Melrorix.MyControl.MyBaseTextBox textBox_content;
        private System.Windows.Forms.Label Lbl_IdeaInfo;
        private System.Windows.Forms.Panel panel1;
        public System.Windows.Forms.CheckBox Chk_IdeaContent;
        private System.Windows.Forms.Label label_second;
        private System.Windows.Forms.Label label_first;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Label Lbl_PromotionGroup;
        private System.Windows.Forms.RadioButton Rb_Contain_Plan_Group;
        private System.Windows.Forms.RadioButton RB_PromotionPlan;
        private Melrorix.MyControl.MyComboBox comboBox_groups;
        private Melrorix.MyControl.MyComboBox comboBox_plan;
        private System.Windows.Forms.Label Lbl_IdeaTarget;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.Label label_Example;
        private System.Windows.Forms.Label Lbl_Format;
        private System.Windows.Forms.Label label_Des;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private System.Windows.Forms.Label lbCurCount;
        private System.Windows.Forms.Label lbMaxCountTip;

    }
}
