namespace Melrorix.Windows
{
    partial class KeywordGroup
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
            this.label_Keywords = new System.Windows.Forms.Label();
            this.tbKeywords = new Melrorix.MyControl.MyBaseTextBox();
            this.label_Words = new System.Windows.Forms.Label();
            this.tbWords = new Melrorix.MyControl.MyBaseTextBox();
            this.rbMost = new Melrorix.MyControl.MyRadioButton();
            this.rbAway = new Melrorix.MyControl.MyRadioButton();
            this.btGroup = new Melrorix.MyControl.MyButton();
            this.dgvResult = new System.Windows.Forms.DataGridView();
            this.C_GroupName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.C_Keyword = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.btExport = new Melrorix.MyControl.MyButton();
            this.btClose = new Melrorix.MyControl.MyButton();
            ((System.ComponentModel.ISupportInitialize)(this.dgvResult)).BeginInit();
            this.SuspendLayout();
            // 
            // label_Keywords
            // 
            this.label_Keywords.AutoSize = true;
            this.label_Keywords.Location = new System.Drawing.Point(12, 42);
            this.label_Keywords.Name = "label_Keywords";
            this.label_Keywords.Text = "关键词（一行一个）：";
            // 
            // tbKeywords
            // 
            this.tbKeywords.AcceptsReturn = true;
            this.tbKeywords.Location = new System.Drawing.Point(12, 60);
            this.tbKeywords.MaxLength = 0;
            this.tbKeywords.Multiline = true;
            this.tbKeywords.Name = "tbKeywords";
            this.tbKeywords.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.tbKeywords.Size = new System.Drawing.Size(200, 300);
            // 
            // label_Words
            // 
            this.label_Words.AutoSize = true;
            this.label_Words.Location = new System.Drawing.Point(225, 42);
            this.label_Words.Name = "label_Words";
            this.label_Words.Text = "分组词（一行一个）：";
            // 
            // tbWords
            // 
            this.tbWords.AcceptsReturn = true;
            this.tbWords.Location = new System.Drawing.Point(225, 60);
            this.tbWords.MaxLength = 0;
            this.tbWords.Multiline = true;
            this.tbWords.Name = "tbWords";
            this.tbWords.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.tbWords.Size = new System.Drawing.Size(150, 240);
            // 
            // rbMost
            // 
            this.rbMost.AutoSize = true;
            this.rbMost.Checked = true;
            this.rbMost.Location = new System.Drawing.Point(225, 310);
            this.rbMost.Name = "rbMost";
            // 
            // rbAway
            // 
            this.rbAway.AutoSize = true;
            this.rbAway.Checked = false;
            this.rbAway.Location = new System.Drawing.Point(300, 310);
            this.rbAway.Name = "rbAway";
            // 
            // btGroup
            // 
            this.btGroup.Location = new System.Drawing.Point(225, 337);
            this.btGroup.Name = "btGroup";
            this.btGroup.Size = new System.Drawing.Size(75, 23);
            this.btGroup.Text = "分组";
            this.btGroup.Click += new System.EventHandler(this.btGroup_Click);
            // 
            // dgvResult
            // 
            this.dgvResult.AllowUserToAddRows = false;
            this.dgvResult.AllowUserToDeleteRows = false;
            this.dgvResult.BackgroundColor = System.Drawing.Color.White;
            this.dgvResult.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] { this.C_GroupName, this.C_Keyword });
            this.dgvResult.Location = new System.Drawing.Point(390, 60);
            this.dgvResult.Name = "dgvResult";
            this.dgvResult.ReadOnly = true;
            this.dgvResult.RowHeadersVisible = false;
            this.dgvResult.Size = new System.Drawing.Size(330, 300);
            // 
            // C_GroupName
            // 
            this.C_GroupName.Name = "C_GroupName";
            this.C_GroupName.Width = 120;
            // 
            // C_Keyword
            // 
            this.C_Keyword.Name = "C_Keyword";
            this.C_Keyword.Width = 190;
            // 
            // btExport
            // 
            this.btExport.Location = new System.Drawing.Point(550, 375);
            this.btExport.Name = "btExport";
            this.btExport.Size = new System.Drawing.Size(75, 23);
            this.btExport.Text = "导出";
            this.btExport.Click += new System.EventHandler(this.btExport_Click);
            // 
            // btClose
            // 
            this.btClose.Location = new System.Drawing.Point(645, 375);
            this.btClose.Name = "btClose";
            this.btClose.Size = new System.Drawing.Size(75, 23);
            this.btClose.Text = "关闭";
            this.btClose.Click += new System.EventHandler(this.btClose_Click);
            // 
            // KeywordGroup
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(732, 412);
            this.CloseButton = true;
            this.Controls.Add(this.label_Keywords);
            this.Controls.Add(this.tbKeywords);
            this.Controls.Add(this.label_Words);
            this.Controls.Add(this.tbWords);
            this.Controls.Add(this.rbMost);
            this.Controls.Add(this.rbAway);
            this.Controls.Add(this.btGroup);
            this.Controls.Add(this.dgvResult);
            this.Controls.Add(this.btExport);
            this.Controls.Add(this.btClose);
            this.HeaderText = "关键词分组";
            this.Name = "KeywordGroup";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "关键词分组";
            ((System.ComponentModel.ISupportInitialize)(this.dgvResult)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label label_Keywords;
        private Melrorix.MyControl.MyBaseTextBox tbKeywords;
        private System.Windows.Forms.Label label_Words;
        private Melrorix.MyControl.MyBaseTextBox tbWords;
        private Melrorix.MyControl.MyRadioButton rbMost;
        private Melrorix.MyControl.MyRadioButton rbAway;
        private Melrorix.MyControl.MyButton btGroup;
        private System.Windows.Forms.DataGridView dgvResult;
        private System.Windows.Forms.DataGridViewTextBoxColumn C_GroupName;
        private System.Windows.Forms.DataGridViewTextBoxColumn C_Keyword;
        private Melrorix.MyControl.MyButton btExport;
        private Melrorix.MyControl.MyButton btClose;
    }
}
