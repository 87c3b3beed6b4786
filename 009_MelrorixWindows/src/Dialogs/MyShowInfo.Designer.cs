namespace Melrorix.Windows
{
    partial class MyShowInfo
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

        #region Windows 窗体设计器生成的代码

        private void InitializeComponent()
        {
            this.label_Info = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // dialogHeader1
            // 
            this.dialogHeader1.CloseBox = true;
            this.dialogHeader1.Size = new System.Drawing.Size(300, 34);
            this.dialogHeader1.Title = "提示";
            // 
            // label_Info
            // 
            this.label_Info.Location = new System.Drawing.Point(20, 50);
            this.label_Info.Name = "label_Info";
            this.label_Info.Size = new System.Drawing.Size(260, 20);
            this.label_Info.TabIndex = 0;
            this.label_Info.Text = "数据加载中，请稍候...";
            // 
            // MyShowInfo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(300, 90);
            this.CloseButton = true;
            this.Controls.Add(this.label_Info);
            this.HeaderText = "提示";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Name = "MyShowInfo";
            this.Text = "提示";
            this.Shown += new System.EventHandler(this.MyShowInfo_Shown);
            this.Controls.SetChildIndex(this.dialogHeader1, 0);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label label_Info;
    }
}
