namespace Melrorix.MyControl.MyControl
{
    partial class TabControlBar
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

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.button_tishi = new System.Windows.Forms.Button();
            this.tooltipReport = new System.Windows.Forms.ToolTip(this.components);
            this.tabAccount = new ErrorTabControlButton();
            this.tabPlan = new ErrorTabControlButton();
            this.tabGroup = new ErrorTabControlButton();
            this.tabSuperCrown = new ErrorTabControlButton();
            this.tabExtraidea = new ErrorTabControlButton();
            this.tabIdea = new ErrorTabControlButton();
            this.tabKeyword = new ErrorTabControlButton();
            this.tabControlBarBackGround1 = new TabControlBarBackGround();
            this.tabInputStyle = new ErrorTabControlButton();
            this.SuspendLayout();
            // 
            // button_tishi
            // 
            this.button_tishi.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.button_tishi.AutoSize = true;
            this.button_tishi.BackColor = System.Drawing.Color.FromArgb(242, 250, 255);
            this.button_tishi.Cursor = System.Windows.Forms.Cursors.Default;
            this.button_tishi.FlatAppearance.BorderSize = 0;
            this.button_tishi.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button_tishi.ForeColor = System.Drawing.Color.Black;
            this.button_tishi.Location = new System.Drawing.Point(757, 5);
            this.button_tishi.Margin = new System.Windows.Forms.Padding(0);
            this.button_tishi.Name = "button_tishi";
            this.button_tishi.Size = new System.Drawing.Size(63, 25);
            this.button_tishi.TabIndex = 8;
            this.button_tishi.Text = "本地报告";
            this.button_tishi.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.button_tishi.UseVisualStyleBackColor = false;
            this.button_tishi.MouseHover += new System.EventHandler(this.button_tishi_MouseHover);
            // 
            // tabAccount
            // 
            this.tabAccount.BorderAnchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.tabAccount.BottomColor = System.Drawing.Color.FromArgb(242, 250, 255);
            this.tabAccount.Dock = System.Windows.Forms.DockStyle.Left;
            this.tabAccount.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.tabAccount.ForeColor = System.Drawing.Color.Black;
            this.tabAccount.ImageLocation = new System.Drawing.Point(69, 12);
            this.tabAccount.Img = null;
            this.tabAccount.Location = new System.Drawing.Point(700, 0);
            this.tabAccount.Name = "tabAccount";
            this.tabAccount.Size = new System.Drawing.Size(100, 35);
            this.tabAccount.State = TabControlButtonState.DOWN;
            this.tabAccount.TabIndex = 7;
            this.tabAccount.Text = "账 户";
            this.tabAccount.Click += new System.EventHandler(this.tabButton_Click);
            // 
            // tabPlan
            // 
            this.tabPlan.BorderAnchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.tabPlan.BottomColor = System.Drawing.Color.FromArgb(242, 250, 255);
            this.tabPlan.Dock = System.Windows.Forms.DockStyle.Left;
            this.tabPlan.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.tabPlan.ForeColor = System.Drawing.SystemColors.ControlText;
            this.tabPlan.ImageLocation = new System.Drawing.Point(78, 12);
            this.tabPlan.Img = null;
            this.tabPlan.Location = new System.Drawing.Point(600, 0);
            this.tabPlan.Name = "tabPlan";
            this.tabPlan.Size = new System.Drawing.Size(100, 35);
            this.tabPlan.State = TabControlButtonState.UP;
            this.tabPlan.TabIndex = 1;
            this.tabPlan.Text = "推广计划";
            this.tabPlan.Click += new System.EventHandler(this.tabButton_Click);
            // 
            // tabGroup
            // 
            this.tabGroup.BorderAnchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.tabGroup.BottomColor = System.Drawing.Color.FromArgb(242, 250, 255);
            this.tabGroup.Dock = System.Windows.Forms.DockStyle.Left;
            this.tabGroup.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.tabGroup.ForeColor = System.Drawing.SystemColors.ControlText;
            this.tabGroup.ImageLocation = new System.Drawing.Point(70, 12);
            this.tabGroup.Img = null;
            this.tabGroup.Location = new System.Drawing.Point(500, 0);
            this.tabGroup.Name = "tabGroup";
            this.tabGroup.Size = new System.Drawing.Size(100, 35);
            this.tabGroup.State = TabControlButtonState.UP;
            this.tabGroup.TabIndex = 2;
            this.tabGroup.Text = "推广组";
            this.tabGroup.Click += new System.EventHandler(this.tabButton_Click);
            // 
            // tabSuperCrown
            // 
            this.tabSuperCrown.BorderAnchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.tabSuperCrown.BottomColor = System.Drawing.Color.FromArgb(242, 250, 255);
            this.tabSuperCrown.Dock = System.Windows.Forms.DockStyle.Left;
            this.tabSuperCrown.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.tabSuperCrown.ForeColor = System.Drawing.SystemColors.ControlText;
            this.tabSuperCrown.ImageLocation = new System.Drawing.Point(77, 12);
            this.tabSuperCrown.Img = null;
            this.tabSuperCrown.Location = new System.Drawing.Point(400, 0);
            this.tabSuperCrown.Name = "tabSuperCrown";
            this.tabSuperCrown.Size = new System.Drawing.Size(100, 35);
            this.tabSuperCrown.State = TabControlButtonState.UP;
            this.tabSuperCrown.TabIndex = 10;
            this.tabSuperCrown.Text = "超级皇冠";
            this.tabSuperCrown.Click += new System.EventHandler(this.tabButton_Click);
            // 
            // tabExtraidea
            // 
            this.tabExtraidea.BorderAnchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.tabExtraidea.BottomColor = System.Drawing.Color.FromArgb(242, 250, 255);
            this.tabExtraidea.Dock = System.Windows.Forms.DockStyle.Left;
            this.tabExtraidea.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.tabExtraidea.ForeColor = System.Drawing.SystemColors.ControlText;
            this.tabExtraidea.ImageLocation = new System.Drawing.Point(77, 12);
            this.tabExtraidea.Img = null;
            this.tabExtraidea.Location = new System.Drawing.Point(300, 0);
            this.tabExtraidea.Name = "tabExtraidea";
            this.tabExtraidea.Size = new System.Drawing.Size(100, 35);
            this.tabExtraidea.State = TabControlButtonState.UP;
            this.tabExtraidea.TabIndex = 9;
            this.tabExtraidea.Text = "附加创意";
            this.tabExtraidea.Click += new System.EventHandler(this.tabButton_Click);
            // 
            // tabIdea
            // 
            this.tabIdea.BorderAnchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.tabIdea.BottomColor = System.Drawing.Color.FromArgb(242, 250, 255);
            this.tabIdea.Dock = System.Windows.Forms.DockStyle.Left;
            this.tabIdea.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.tabIdea.ForeColor = System.Drawing.SystemColors.ControlText;
            this.tabIdea.ImageLocation = new System.Drawing.Point(68, 12);
            this.tabIdea.Img = null;
            this.tabIdea.Location = new System.Drawing.Point(100, 0);
            this.tabIdea.Name = "tabIdea";
            this.tabIdea.Size = new System.Drawing.Size(100, 35);
            this.tabIdea.State = TabControlButtonState.UP;
            this.tabIdea.TabIndex = 4;
            this.tabIdea.Text = "创 意";
            this.tabIdea.Click += new System.EventHandler(this.tabButton_Click);
            // 
            // tabKeyword
            // 
            this.tabKeyword.BorderAnchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.tabKeyword.BottomColor = System.Drawing.Color.FromArgb(242, 250, 255);
            this.tabKeyword.Dock = System.Windows.Forms.DockStyle.Left;
            this.tabKeyword.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.tabKeyword.ForeColor = System.Drawing.SystemColors.ControlText;
            this.tabKeyword.ImageLocation = new System.Drawing.Point(71, 12);
            this.tabKeyword.Img = null;
            this.tabKeyword.Location = new System.Drawing.Point(0, 0);
            this.tabKeyword.Name = "tabKeyword";
            this.tabKeyword.Size = new System.Drawing.Size(100, 35);
            this.tabKeyword.State = TabControlButtonState.UP;
            this.tabKeyword.TabIndex = 3;
            this.tabKeyword.Text = "关键词";
            this.tabKeyword.Click += new System.EventHandler(this.tabButton_Click);
            // 
            // tabControlBarBackGround1
            // 
            this.tabControlBarBackGround1.BottomColor = System.Drawing.Color.FromArgb(242, 250, 255);
            this.tabControlBarBackGround1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControlBarBackGround1.DrawBorder = false;
            this.tabControlBarBackGround1.Location = new System.Drawing.Point(0, 0);
            this.tabControlBarBackGround1.Margin = new System.Windows.Forms.Padding(0);
            this.tabControlBarBackGround1.Name = "tabControlBarBackGround1";
            this.tabControlBarBackGround1.Size = new System.Drawing.Size(825, 35);
            this.tabControlBarBackGround1.TabIndex = 0;
            this.tabControlBarBackGround1.Text = "tabControlBarBackGround1";
            // 
            // tabInputStyle
            // 
            this.tabInputStyle.BorderAnchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.tabInputStyle.BottomColor = System.Drawing.Color.FromArgb(242, 250, 255);
            this.tabInputStyle.Dock = System.Windows.Forms.DockStyle.Left;
            this.tabInputStyle.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.tabInputStyle.ForeColor = System.Drawing.SystemColors.ControlText;
            this.tabInputStyle.ImageLocation = new System.Drawing.Point(77, 12);
            this.tabInputStyle.Img = null;
            this.tabInputStyle.Location = new System.Drawing.Point(200, 0);
            this.tabInputStyle.Name = "tabInputStyle";
            this.tabInputStyle.Size = new System.Drawing.Size(100, 35);
            this.tabInputStyle.State = TabControlButtonState.UP;
            this.tabInputStyle.TabIndex = 11;
            this.tabInputStyle.Text = "高级样式";
            this.tabInputStyle.Visible = false;
            this.tabInputStyle.Click += new System.EventHandler(this.tabButton_Click);
            // 
            // TabControlBar
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.button_tishi);
            this.Controls.Add(this.tabAccount);
            this.Controls.Add(this.tabPlan);
            this.Controls.Add(this.tabGroup);
            this.Controls.Add(this.tabSuperCrown);
            this.Controls.Add(this.tabExtraidea);
            this.Controls.Add(this.tabInputStyle);
            this.Controls.Add(this.tabIdea);
            this.Controls.Add(this.tabKeyword);
            this.Controls.Add(this.tabControlBarBackGround1);
            this.Name = "TabControlBar";
            this.Size = new System.Drawing.Size(825, 35);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private TabControlBarBackGround tabControlBarBackGround1;
        private ErrorTabControlButton tabPlan;
        private ErrorTabControlButton tabGroup;
        private ErrorTabControlButton tabKeyword;
        private ErrorTabControlButton tabIdea;
        private ErrorTabControlButton tabAccount;
        private ErrorTabControlButton tabExtraidea;
        private System.Windows.Forms.Button button_tishi;
        private ErrorTabControlButton tabSuperCrown;
        private System.Windows.Forms.ToolTip tooltipReport;
        private ErrorTabControlButton tabInputStyle;
    }
}
