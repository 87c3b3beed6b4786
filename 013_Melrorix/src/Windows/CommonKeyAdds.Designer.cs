namespace Melrorix.Windows
{
    partial class CommonKeyAdds
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.Panel plContent;
        private Windows.MyControl.MySuperExtraExportTreeView ExTreeViewAccount;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label lbTips;
        private System.Windows.Forms.Label lbError;
        private Melrorix.MyControl.MyButton btCancel;
        private Melrorix.MyControl.MyButton btNext;
        private System.Windows.Forms.Label label_first;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Panel plStep;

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
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CommonKeyAdds));
            this.plContent = new System.Windows.Forms.Panel();
            this.btNext = new Melrorix.MyControl.MyButton();
            this.btCancel = new Melrorix.MyControl.MyButton();
            this.lbError = new System.Windows.Forms.Label();
            this.lbTips = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.ExTreeViewAccount = new Melrorix.Windows.MyControl.MySuperExtraExportTreeView();
            this.label_first = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.plStep = new System.Windows.Forms.Panel();
            this.plContent.SuspendLayout();
            this.plStep.SuspendLayout();
            this.SuspendLayout();
            // 
            // dialogHeader1
            // 
            this.dialogHeader1.CloseBox = true;
            this.dialogHeader1.Size = new System.Drawing.Size(792, 34);
            this.dialogHeader1.Title = "添加通用词";
            // 
            // plContent
            // 
            this.plContent.Controls.Add(this.btNext);
            this.plContent.Controls.Add(this.btCancel);
            this.plContent.Controls.Add(this.lbError);
            this.plContent.Controls.Add(this.lbTips);
            this.plContent.Controls.Add(this.label2);
            this.plContent.Controls.Add(this.ExTreeViewAccount);
            this.plContent.Location = new System.Drawing.Point(5, 78);
            this.plContent.Name = "plContent";
            this.plContent.Size = new System.Drawing.Size(784, 517);
            this.plContent.TabIndex = 3;
            // 
            // btNext
            // 
            this.btNext.BackGroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(62)))), ((int)(((byte)(131)))), ((int)(((byte)(211)))));
            this.btNext.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(62)))), ((int)(((byte)(131)))), ((int)(((byte)(211)))));
            this.btNext.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btNext.ForeColor = System.Drawing.Color.White;
            this.btNext.Location = new System.Drawing.Point(260, 463);
            this.btNext.MouseOverColor = System.Drawing.Color.FromArgb(((int)(((byte)(47)))), ((int)(((byte)(114)))), ((int)(((byte)(191)))));
            this.btNext.Name = "btNext";
            this.btNext.Size = new System.Drawing.Size(60, 30);
            this.btNext.State = Melrorix.MyControl.MyButtonState.Normal;
            this.btNext.TabIndex = 6;
            this.btNext.Text = "下一步";
            this.btNext.UseVisualStyleBackColor = true;
            this.btNext.Click += new System.EventHandler(this.btNext_Click);
            // 
            // btCancel
            // 
            this.btCancel.BackGroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(171)))), ((int)(((byte)(193)))));
            this.btCancel.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(171)))), ((int)(((byte)(193)))));
            this.btCancel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btCancel.ForeColor = System.Drawing.Color.White;
            this.btCancel.Location = new System.Drawing.Point(373, 463);
            this.btCancel.MouseOverColor = System.Drawing.Color.FromArgb(((int)(((byte)(127)))), ((int)(((byte)(146)))), ((int)(((byte)(169)))));
            this.btCancel.Name = "btCancel";
            this.btCancel.Size = new System.Drawing.Size(60, 30);
            this.btCancel.State = Melrorix.MyControl.MyButtonState.Normal;
            this.btCancel.TabIndex = 5;
            this.btCancel.Text = "取消";
            this.btCancel.UseVisualStyleBackColor = true;
            this.btCancel.Click += new System.EventHandler(this.btCancel_Click);
            // 
            // lbError
            // 
            this.lbError.AutoSize = true;
            this.lbError.ForeColor = System.Drawing.Color.Red;
            this.lbError.Location = new System.Drawing.Point(3, 444);
            this.lbError.Name = "lbError";
            this.lbError.Size = new System.Drawing.Size(0, 12);
            this.lbError.TabIndex = 3;
            // 
            // lbTips
            // 
            this.lbTips.AutoSize = true;
            this.lbTips.ForeColor = System.Drawing.Color.Red;
            this.lbTips.Location = new System.Drawing.Point(102, 15);
            this.lbTips.Name = "lbTips";
            this.lbTips.Size = new System.Drawing.Size(197, 12);
            this.lbTips.TabIndex = 2;
            this.lbTips.Text = "(已有通用词样式的不显示)";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 15);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(95, 12);
            this.label2.TabIndex = 1;
            this.label2.Text = "选择目标推广组:";
            // 
            // ExTreeViewAccount
            // 
            this.ExTreeViewAccount.AccountId = ((long)(0));
            this.ExTreeViewAccount.FilterEnable = false;
            this.ExTreeViewAccount.IsCollapse = false;
            this.ExTreeViewAccount.Location = new System.Drawing.Point(5, 39);
            this.ExTreeViewAccount.MyUser = null;
            this.ExTreeViewAccount.Name = "ExTreeViewAccount";
            this.ExTreeViewAccount.Size = new System.Drawing.Size(282, 387);
            this.ExTreeViewAccount.TabIndex = 0;
            // 
            // label_first
            // 
            this.label_first.BackColor = System.Drawing.Color.Transparent;
            this.label_first.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.label_first.ForeColor = System.Drawing.Color.White;
            this.label_first.Image = global::Melrorix.Windows.Properties.Resources.first_page;
            this.label_first.Location = new System.Drawing.Point(3, 12);
            this.label_first.Name = "label_first";
            this.label_first.Size = new System.Drawing.Size(131, 29);
            this.label_first.TabIndex = 8;
            this.label_first.Text = "1.选择目标推广组";
            this.label_first.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.label1.ForeColor = System.Drawing.Color.White;
            this.label1.Image = global::Melrorix.Windows.Properties.Resources.first_page2;
            this.label1.Location = new System.Drawing.Point(140, 12);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(112, 29);
            this.label1.TabIndex = 9;
            this.label1.Text = "2.填写通用词";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // plStep
            // 
            this.plStep.Controls.Add(this.label1);
            this.plStep.Controls.Add(this.label_first);
            this.plStep.Location = new System.Drawing.Point(5, 34);
            this.plStep.Name = "plStep";
            this.plStep.Size = new System.Drawing.Size(784, 46);
            this.plStep.TabIndex = 2;
            // 
            // CommonKeyAdds
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(792, 611);
            this.CloseButton = true;
            this.Controls.Add(this.plContent);
            this.Controls.Add(this.plStep);
            this.HeaderText = "添加通用词";
            this.Name = "MyMobileCrownCommonKeywordAdds";
            this.Text = "添加通用词";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.MyMobileCrownCommonKeywordAdds_FormClosed);
            this.Load += new System.EventHandler(this.MySuperextraideaAdds_Load);
            this.Controls.SetChildIndex(this.dialogHeader1, 0);
            this.Controls.SetChildIndex(this.plStep, 0);
            this.Controls.SetChildIndex(this.plContent, 0);
            this.plContent.ResumeLayout(false);
            this.plContent.PerformLayout();
            this.plStep.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
