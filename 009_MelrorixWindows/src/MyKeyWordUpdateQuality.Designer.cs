namespace Melrorix.Windows
{
    partial class MyKeyWordUpdateQuality
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.progressBar_update = new Melrorix.MyControl.MyProgressBar();
            this.label_mess = new System.Windows.Forms.Label();
            this.mainPanel = new System.Windows.Forms.Panel();
            this.lb_supercrownkeyword = new System.Windows.Forms.Label();
            this.lb_supercrownidea = new System.Windows.Forms.Label();
            this.btn_OpenOtherAccount = new Melrorix.MyControl.MyButton();
            this.btn_Cancel = new Melrorix.MyControl.MyButton();
            this.label_keyWord = new System.Windows.Forms.Label();
            this.label_Account = new System.Windows.Forms.Label();
            this.label_plan_mess = new System.Windows.Forms.Label();
            this.label_group_mess = new System.Windows.Forms.Label();
            this.label_idea = new System.Windows.Forms.Label();
            this.label_extraidea = new System.Windows.Forms.Label();
            this.backgroundWorker_keyword = new System.ComponentModel.BackgroundWorker();
            this.progressTimer = new System.Windows.Forms.Timer(this.components);
            this.lb_crowncommonkey = new System.Windows.Forms.Label();
            this.mainPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // progressBar_update
            // 
            this.progressBar_update.Font = new System.Drawing.Font("SimSun", 10F, System.Drawing.FontStyle.Bold);
            this.progressBar_update.ForeColor = System.Drawing.Color.FromArgb(50, 120, 172);
            this.progressBar_update.Location = new System.Drawing.Point(12, 210);
            this.progressBar_update.Minimum = 1;
            this.progressBar_update.Name = "progressBar_update";
            this.progressBar_update.Size = new System.Drawing.Size(431, 25);
            this.progressBar_update.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
            this.progressBar_update.TabIndex = 0;
            this.progressBar_update.Text = "1%";
            this.progressBar_update.Value = 1;
            // 
            // label_mess
            // 
            this.label_mess.AutoSize = true;
            this.label_mess.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Bold);
            this.label_mess.ForeColor = System.Drawing.Color.FromArgb(50, 120, 172);
            this.label_mess.Location = new System.Drawing.Point(13, 11);
            this.label_mess.Name = "label_mess";
            this.label_mess.Size = new System.Drawing.Size(70, 12);
            this.label_mess.TabIndex = 1;
            this.label_mess.Text = "物料更新中";
            // 
            // mainPanel
            // 
            this.mainPanel.BackColor = System.Drawing.Color.White;
            this.mainPanel.Controls.Add(this.lb_crowncommonkey);
            this.mainPanel.Controls.Add(this.lb_supercrownkeyword);
            this.mainPanel.Controls.Add(this.lb_supercrownidea);
            this.mainPanel.Controls.Add(this.btn_OpenOtherAccount);
            this.mainPanel.Controls.Add(this.btn_Cancel);
            this.mainPanel.Controls.Add(this.label_keyWord);
            this.mainPanel.Controls.Add(this.label_Account);
            this.mainPanel.Controls.Add(this.label_plan_mess);
            this.mainPanel.Controls.Add(this.label_group_mess);
            this.mainPanel.Controls.Add(this.label_idea);
            this.mainPanel.Controls.Add(this.label_extraidea);
            this.mainPanel.Controls.Add(this.label_mess);
            this.mainPanel.Controls.Add(this.progressBar_update);
            this.mainPanel.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.mainPanel.Location = new System.Drawing.Point(5, 34);
            this.mainPanel.Margin = new System.Windows.Forms.Padding(0);
            this.mainPanel.Name = "mainPanel";
            this.mainPanel.Size = new System.Drawing.Size(446, 276);
            this.mainPanel.TabIndex = 1;
            // 
            // lb_supercrownkeyword
            // 
            this.lb_supercrownkeyword.AutoSize = true;
            this.lb_supercrownkeyword.Location = new System.Drawing.Point(12, 126);
            this.lb_supercrownkeyword.Name = "lb_supercrownkeyword";
            this.lb_supercrownkeyword.Size = new System.Drawing.Size(89, 12);
            this.lb_supercrownkeyword.TabIndex = 9;
            this.lb_supercrownkeyword.Text = "超级皇冠关键词";
            // 
            // lb_supercrownidea
            // 
            this.lb_supercrownidea.AutoSize = true;
            this.lb_supercrownidea.Location = new System.Drawing.Point(12, 106);
            this.lb_supercrownidea.Name = "lb_supercrownidea";
            this.lb_supercrownidea.Size = new System.Drawing.Size(77, 12);
            this.lb_supercrownidea.TabIndex = 8;
            this.lb_supercrownidea.Text = "超级皇冠创意";
            // 
            // btn_OpenOtherAccount
            // 
            this.btn_OpenOtherAccount.BackGroundColor = System.Drawing.Color.FromArgb(210, 228, 238);
            this.btn_OpenOtherAccount.BorderColor = System.Drawing.Color.FromArgb(172, 200, 221);
            this.btn_OpenOtherAccount.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn_OpenOtherAccount.Location = new System.Drawing.Point(64, 243);
            this.btn_OpenOtherAccount.MouseOverColor = System.Drawing.Color.FromArgb(156, 211, 250);
            this.btn_OpenOtherAccount.Name = "btn_OpenOtherAccount";
            this.btn_OpenOtherAccount.Size = new System.Drawing.Size(106, 23);
            this.btn_OpenOtherAccount.State = Melrorix.MyControl.MyButtonState.Normal;
            this.btn_OpenOtherAccount.TabIndex = 6;
            this.btn_OpenOtherAccount.Text = "打开其他账户";
            this.btn_OpenOtherAccount.UseVisualStyleBackColor = true;
            this.btn_OpenOtherAccount.Click += new System.EventHandler(this.btn_OpenOtherAccount_Click);
            // 
            // btn_Cancel
            // 
            this.btn_Cancel.BackGroundColor = System.Drawing.Color.FromArgb(210, 228, 238);
            this.btn_Cancel.BorderColor = System.Drawing.Color.FromArgb(172, 200, 221);
            this.btn_Cancel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn_Cancel.Location = new System.Drawing.Point(307, 243);
            this.btn_Cancel.MouseOverColor = System.Drawing.Color.FromArgb(156, 211, 250);
            this.btn_Cancel.Name = "btn_Cancel";
            this.btn_Cancel.Size = new System.Drawing.Size(106, 23);
            this.btn_Cancel.State = Melrorix.MyControl.MyButtonState.Normal;
            this.btn_Cancel.TabIndex = 5;
            this.btn_Cancel.Text = "取消";
            this.btn_Cancel.UseVisualStyleBackColor = true;
            this.btn_Cancel.Click += new System.EventHandler(this.myButton1_Click);
            // 
            // label_keyWord
            // 
            this.label_keyWord.AutoSize = true;
            this.label_keyWord.Location = new System.Drawing.Point(13, 49);
            this.label_keyWord.Name = "label_keyWord";
            this.label_keyWord.Size = new System.Drawing.Size(41, 12);
            this.label_keyWord.TabIndex = 4;
            this.label_keyWord.Text = "关键词";
            // 
            // label_Account
            // 
            this.label_Account.AutoSize = true;
            this.label_Account.Location = new System.Drawing.Point(13, 30);
            this.label_Account.Name = "label_Account";
            this.label_Account.Size = new System.Drawing.Size(29, 12);
            this.label_Account.TabIndex = 3;
            this.label_Account.Text = "账户";
            // 
            // label_plan_mess
            // 
            this.label_plan_mess.AutoSize = true;
            this.label_plan_mess.Location = new System.Drawing.Point(12, 184);
            this.label_plan_mess.Name = "label_plan_mess";
            this.label_plan_mess.Size = new System.Drawing.Size(53, 12);
            this.label_plan_mess.TabIndex = 2;
            this.label_plan_mess.Text = "推广计划";
            // 
            // label_group_mess
            // 
            this.label_group_mess.AutoSize = true;
            this.label_group_mess.Location = new System.Drawing.Point(12, 164);
            this.label_group_mess.Name = "label_group_mess";
            this.label_group_mess.Size = new System.Drawing.Size(41, 12);
            this.label_group_mess.TabIndex = 2;
            this.label_group_mess.Text = "推广组";
            // 
            // label_idea
            // 
            this.label_idea.AutoSize = true;
            this.label_idea.Location = new System.Drawing.Point(13, 68);
            this.label_idea.Name = "label_idea";
            this.label_idea.Size = new System.Drawing.Size(53, 12);
            this.label_idea.TabIndex = 2;
            this.label_idea.Text = "推广创意";
            // 
            // label_extraidea
            // 
            this.label_extraidea.AutoSize = true;
            this.label_extraidea.Location = new System.Drawing.Point(13, 87);
            this.label_extraidea.Name = "label_extraidea";
            this.label_extraidea.Size = new System.Drawing.Size(53, 12);
            this.label_extraidea.TabIndex = 2;
            this.label_extraidea.Text = "皇冠样式";
            // 
            // backgroundWorker_keyword
            // 
            this.backgroundWorker_keyword.WorkerReportsProgress = true;
            this.backgroundWorker_keyword.WorkerSupportsCancellation = true;
            this.backgroundWorker_keyword.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorker_keyword_DoWork);
            this.backgroundWorker_keyword.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.backgroundWorker_keyword_ProgressChanged);
            this.backgroundWorker_keyword.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorker_keyword_RunWorkerCompleted);
            // 
            // progressTimer
            // 
            this.progressTimer.Interval = 1000;
            this.progressTimer.Tick += new System.EventHandler(this.progressTimer_Tick);
            // 
            // lb_crowncommonkey
            // 
            this.lb_crowncommonkey.AutoSize = true;
            this.lb_crowncommonkey.Location = new System.Drawing.Point(12, 145);
            this.lb_crowncommonkey.Name = "lbCrownCommonkey";
            this.lb_crowncommonkey.Size = new System.Drawing.Size(65, 12);
            this.lb_crowncommonkey.TabIndex = 10;
            this.lb_crowncommonkey.Text = "皇冠通用词";
            // 
            // MyKeyWordUpdateQuality
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(457, 319);
            this.CloseButton = true;
            this.Controls.Add(this.mainPanel);
            this.HeaderText = "更新状态及质量度";
            this.Icon = global::Melrorix.Windows.Properties.Resources.melrorix_ico;
            this.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MyKeyWordUpdateQuality";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "更新状态及质量度";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MyKeyWordUpdateQuality_FormClosing);
            this.Load += new System.EventHandler(this.MyKeyWordUpdateQuality_Load);
            this.Controls.SetChildIndex(this.mainPanel, 0);
            this.mainPanel.ResumeLayout(false);
            this.mainPanel.PerformLayout();
            this.ResumeLayout(false);

        }

        private Melrorix.MyControl.MyProgressBar progressBar_update;
        private System.Windows.Forms.Label label_mess;
        private System.Windows.Forms.Panel mainPanel;
        private System.ComponentModel.BackgroundWorker backgroundWorker_keyword;
        private System.Windows.Forms.Label label_keyWord;
        private System.Windows.Forms.Label label_Account;
        private System.Windows.Forms.Label label_idea;
        private System.Windows.Forms.Label label_extraidea;
        private Melrorix.MyControl.MyButton btn_Cancel;
        private Melrorix.MyControl.MyButton btn_OpenOtherAccount;
        private System.Windows.Forms.Label label_plan_mess;
        private System.Windows.Forms.Label label_group_mess;
        private System.Windows.Forms.Timer progressTimer;
        private System.Windows.Forms.Label lb_supercrownidea;
        private System.Windows.Forms.Label lb_supercrownkeyword;
        private System.Windows.Forms.Label lb_crowncommonkey;
    }
}
