namespace Melrorix.Update.Update
{
    partial class Version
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
            this.label1 = new System.Windows.Forms.Label();
            this.label_NewVersion = new System.Windows.Forms.Label();
            this.label_OldVersion = new System.Windows.Forms.Label();
            this.linkLabel1 = new System.Windows.Forms.LinkLabel();
            this.textBox_Desc = new Melrorix.Update.MyControl.MyBaseTextBox();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.SystemColors.Control;
            this.label1.Dock = System.Windows.Forms.DockStyle.Top;
            this.label1.Image = global::Melrorix.Update.Properties.Resources.jpg_update;
            this.label1.Location = new System.Drawing.Point(0, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(438, 60);
            this.label1.TabIndex = 0;
            // 
            // label_NewVersion
            // 
            this.label_NewVersion.Location = new System.Drawing.Point(15, 72);
            this.label_NewVersion.Name = "label_NewVersion";
            this.label_NewVersion.Size = new System.Drawing.Size(196, 12);
            this.label_NewVersion.TabIndex = 2;
            this.label_NewVersion.Text = "最新版本";
            // 
            // label_OldVersion
            // 
            this.label_OldVersion.Location = new System.Drawing.Point(244, 72);
            this.label_OldVersion.Name = "label_OldVersion";
            this.label_OldVersion.Size = new System.Drawing.Size(179, 12);
            this.label_OldVersion.TabIndex = 3;
            this.label_OldVersion.Text = "当前版本";
            this.label_OldVersion.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // linkLabel1
            // 
            this.linkLabel1.AutoSize = true;
            this.linkLabel1.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.linkLabel1.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(30)))), ((int)(((byte)(108)))), ((int)(((byte)(174)))));
            this.linkLabel1.Location = new System.Drawing.Point(340, 203);
            this.linkLabel1.Name = "linkLabel1";
            this.linkLabel1.Size = new System.Drawing.Size(77, 12);
            this.linkLabel1.TabIndex = 4;
            this.linkLabel1.TabStop = true;
            this.linkLabel1.Text = "详细版本介绍";
            this.linkLabel1.Visible = false;
            this.linkLabel1.VisitedLinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(30)))), ((int)(((byte)(108)))), ((int)(((byte)(174)))));
            // 
            // textBox_Desc
            // 
            this.textBox_Desc.BackColor = System.Drawing.Color.White;
            this.textBox_Desc.Location = new System.Drawing.Point(15, 92);
            this.textBox_Desc.Multiline = true;
            this.textBox_Desc.Name = "textBox_Desc";
            this.textBox_Desc.ReadOnly = true;
            this.textBox_Desc.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.textBox_Desc.Size = new System.Drawing.Size(408, 100);
            this.textBox_Desc.TabIndex = 1;
            // 
            // Version
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.linkLabel1);
            this.Controls.Add(this.label_OldVersion);
            this.Controls.Add(this.label_NewVersion);
            this.Controls.Add(this.textBox_Desc);
            this.Controls.Add(this.label1);
            this.Name = "Version";
            this.Size = new System.Drawing.Size(438, 226);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label1;
        private Melrorix.Update.MyControl.MyBaseTextBox textBox_Desc;
        private System.Windows.Forms.Label label_NewVersion;
        private System.Windows.Forms.Label label_OldVersion;
        private System.Windows.Forms.LinkLabel linkLabel1;
    }
}
