namespace Melrorix.Windows
{
    partial class UrlResolveStepImportControl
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

        #region 组件设计器生成的代码

        private void InitializeComponent()
        {
            this.lbUrls = new System.Windows.Forms.Label();
            this.tbUrls = new Melrorix.MyControl.MyBaseTextBox();
            this.btnBrowse = new Melrorix.MyControl.MyButton();
            this.lbFileName = new System.Windows.Forms.Label();
            this.lbKeywordHit = new System.Windows.Forms.Label();
            this.tbKeywordHit = new Melrorix.MyControl.MyBaseTextBox();
            this.lbIdeaHit = new System.Windows.Forms.Label();
            this.tbIdeaHit = new Melrorix.MyControl.MyBaseTextBox();
            this.SuspendLayout();
            // 
            // lbUrls
            // 
            this.lbUrls.AutoSize = true;
            this.lbUrls.Location = new System.Drawing.Point(10, 10);
            this.lbUrls.Name = "lbUrls";
            this.lbUrls.Text = "粘贴转化数据（每行：转化URL,转化个数），或导入CSV文件：";
            // 
            // tbUrls
            // 
            this.tbUrls.AcceptsReturn = true;
            this.tbUrls.Location = new System.Drawing.Point(10, 30);
            this.tbUrls.MaxLength = 0;
            this.tbUrls.Multiline = true;
            this.tbUrls.Name = "tbUrls";
            this.tbUrls.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.tbUrls.Size = new System.Drawing.Size(600, 330);
            this.tbUrls.TabIndex = 0;
            this.tbUrls.WordWrap = false;
            this.tbUrls.TextChanged += new System.EventHandler(this.Input_Changed);
            // 
            // btnBrowse
            // 
            this.btnBrowse.Location = new System.Drawing.Point(10, 370);
            this.btnBrowse.Name = "btnBrowse";
            this.btnBrowse.Size = new System.Drawing.Size(75, 23);
            this.btnBrowse.TabIndex = 1;
            this.btnBrowse.Text = "导入文件";
            this.btnBrowse.Click += new System.EventHandler(this.btnBrowse_Click);
            // 
            // lbFileName
            // 
            this.lbFileName.AutoSize = true;
            this.lbFileName.Location = new System.Drawing.Point(95, 375);
            this.lbFileName.Name = "lbFileName";
            // 
            // lbKeywordHit
            // 
            this.lbKeywordHit.AutoSize = true;
            this.lbKeywordHit.Location = new System.Drawing.Point(10, 410);
            this.lbKeywordHit.Name = "lbKeywordHit";
            this.lbKeywordHit.Text = "关键词ID参数名：";
            // 
            // tbKeywordHit
            // 
            this.tbKeywordHit.Location = new System.Drawing.Point(120, 406);
            this.tbKeywordHit.Name = "tbKeywordHit";
            this.tbKeywordHit.Size = new System.Drawing.Size(150, 21);
            this.tbKeywordHit.TabIndex = 2;
            this.tbKeywordHit.TextChanged += new System.EventHandler(this.Input_Changed);
            // 
            // lbIdeaHit
            // 
            this.lbIdeaHit.AutoSize = true;
            this.lbIdeaHit.Location = new System.Drawing.Point(300, 410);
            this.lbIdeaHit.Name = "lbIdeaHit";
            this.lbIdeaHit.Text = "创意ID参数名：";
            // 
            // tbIdeaHit
            // 
            this.tbIdeaHit.Location = new System.Drawing.Point(400, 406);
            this.tbIdeaHit.Name = "tbIdeaHit";
            this.tbIdeaHit.Size = new System.Drawing.Size(150, 21);
            this.tbIdeaHit.TabIndex = 3;
            this.tbIdeaHit.TextChanged += new System.EventHandler(this.Input_Changed);
            // 
            // UrlResolveStepImportControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lbUrls);
            this.Controls.Add(this.tbUrls);
            this.Controls.Add(this.btnBrowse);
            this.Controls.Add(this.lbFileName);
            this.Controls.Add(this.lbKeywordHit);
            this.Controls.Add(this.tbKeywordHit);
            this.Controls.Add(this.lbIdeaHit);
            this.Controls.Add(this.tbIdeaHit);
            this.Name = "UrlResolveStepImportControl";
            this.Size = new System.Drawing.Size(620, 440);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label lbUrls;
        private Melrorix.MyControl.MyBaseTextBox tbUrls;
        private Melrorix.MyControl.MyButton btnBrowse;
        private System.Windows.Forms.Label lbFileName;
        private System.Windows.Forms.Label lbKeywordHit;
        private Melrorix.MyControl.MyBaseTextBox tbKeywordHit;
        private System.Windows.Forms.Label lbIdeaHit;
        private Melrorix.MyControl.MyBaseTextBox tbIdeaHit;
    }
}
