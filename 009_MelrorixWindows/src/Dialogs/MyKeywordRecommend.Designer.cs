namespace Melrorix.Windows
{
    partial class MyKeywordRecommend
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
            this.rbSeed = new Melrorix.MyControl.MyRadioButton();
            this.rbCustom = new Melrorix.MyControl.MyRadioButton();
            this.tbSeedWords = new Melrorix.MyControl.MyBaseTextBox();
            this.label_Include = new System.Windows.Forms.Label();
            this.tbInclude = new Melrorix.MyControl.MyBaseTextBox();
            this.label_Exclude = new System.Windows.Forms.Label();
            this.tbExclude = new Melrorix.MyControl.MyBaseTextBox();
            this.cbDevice = new Melrorix.MyControl.MyComboBox();
            this.cbRegion = new Melrorix.MyControl.MyControl.MyCheckBox();
            this.btQuery = new Melrorix.MyControl.MyButton();
            this.dgvWords = new System.Windows.Forms.DataGridView();
            this.C_Check = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.C_Word = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.C_PV = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.C_Competition = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.C_Source = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.lbError = new System.Windows.Forms.Label();
            this.btAdd = new Melrorix.MyControl.MyButton();
            this.btClose = new Melrorix.MyControl.MyButton();
            ((System.ComponentModel.ISupportInitialize)(this.dgvWords)).BeginInit();
            this.SuspendLayout();
            // 
            // rbSeed
            // 
            this.rbSeed.AutoSize = true;
            this.rbSeed.Checked = true;
            this.rbSeed.Location = new System.Drawing.Point(12, 42);
            this.rbSeed.Name = "rbSeed";
            this.rbSeed.Text = "按种子词推荐（一行一个）";
            // 
            // rbCustom
            // 
            this.rbCustom.AutoSize = true;
            this.rbCustom.Location = new System.Drawing.Point(12, 250);
            this.rbCustom.Name = "rbCustom";
            this.rbCustom.Text = "为账户量身推荐";
            // 
            // tbSeedWords
            // 
            this.tbSeedWords.AcceptsReturn = true;
            this.tbSeedWords.Location = new System.Drawing.Point(12, 62);
            this.tbSeedWords.Multiline = true;
            this.tbSeedWords.Name = "tbSeedWords";
            this.tbSeedWords.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.tbSeedWords.Size = new System.Drawing.Size(180, 180);
            // 
            // label_Include
            // 
            this.label_Include.AutoSize = true;
            this.label_Include.Location = new System.Drawing.Point(12, 280);
            this.label_Include.Name = "label_Include";
            this.label_Include.Text = "包含词：";
            // 
            // tbInclude
            // 
            this.tbInclude.AcceptsReturn = true;
            this.tbInclude.Location = new System.Drawing.Point(12, 296);
            this.tbInclude.Multiline = true;
            this.tbInclude.Name = "tbInclude";
            this.tbInclude.Size = new System.Drawing.Size(85, 70);
            // 
            // label_Exclude
            // 
            this.label_Exclude.AutoSize = true;
            this.label_Exclude.Location = new System.Drawing.Point(107, 280);
            this.label_Exclude.Name = "label_Exclude";
            this.label_Exclude.Text = "排除词：";
            // 
            // tbExclude
            // 
            this.tbExclude.AcceptsReturn = true;
            this.tbExclude.Location = new System.Drawing.Point(107, 296);
            this.tbExclude.Multiline = true;
            this.tbExclude.Name = "tbExclude";
            this.tbExclude.Size = new System.Drawing.Size(85, 70);
            // 
            // cbDevice
            // 
            this.cbDevice.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbDevice.Items.AddRange(new object[] { "计算机", "移动" });
            this.cbDevice.Location = new System.Drawing.Point(12, 375);
            this.cbDevice.Name = "cbDevice";
            this.cbDevice.Size = new System.Drawing.Size(85, 22);
            // 
            // cbRegion
            // 
            this.cbRegion.AutoSize = true;
            this.cbRegion.Location = new System.Drawing.Point(107, 378);
            this.cbRegion.Name = "cbRegion";
            this.cbRegion.Text = "含地域词";
            // 
            // btQuery
            // 
            this.btQuery.Location = new System.Drawing.Point(60, 405);
            this.btQuery.Name = "btQuery";
            this.btQuery.Size = new System.Drawing.Size(75, 23);
            this.btQuery.Text = "查询";
            this.btQuery.Click += new System.EventHandler(this.btQuery_Click);
            // 
            // dgvWords
            // 
            this.dgvWords.AllowUserToAddRows = false;
            this.dgvWords.AllowUserToDeleteRows = false;
            this.dgvWords.BackgroundColor = System.Drawing.Color.White;
            this.dgvWords.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] { this.C_Check, this.C_Word, this.C_PV, this.C_Competition, this.C_Source });
            this.dgvWords.Location = new System.Drawing.Point(205, 42);
            this.dgvWords.Name = "dgvWords";
            this.dgvWords.RowHeadersVisible = false;
            this.dgvWords.Size = new System.Drawing.Size(520, 386);
            // 
            // C_Check
            // 
            this.C_Check.HeaderText = "";
            this.C_Check.Name = "C_Check";
            this.C_Check.Width = 30;
            // 
            // C_Word
            // 
            this.C_Word.HeaderText = "关键词";
            this.C_Word.Name = "C_Word";
            this.C_Word.ReadOnly = true;
            this.C_Word.Width = 160;
            // 
            // C_PV
            // 
            this.C_PV.HeaderText = "日均搜索量";
            this.C_PV.Name = "C_PV";
            this.C_PV.ReadOnly = true;
            this.C_PV.Width = 80;
            // 
            // C_Competition
            // 
            this.C_Competition.HeaderText = "竞争激烈程度";
            this.C_Competition.Name = "C_Competition";
            this.C_Competition.ReadOnly = true;
            this.C_Competition.Width = 90;
            // 
            // C_Source
            // 
            this.C_Source.HeaderText = "种子词/推广计划/推广组";
            this.C_Source.Name = "C_Source";
            this.C_Source.ReadOnly = true;
            this.C_Source.Width = 140;
            // 
            // lbError
            // 
            this.lbError.AutoSize = true;
            this.lbError.ForeColor = System.Drawing.Color.Red;
            this.lbError.Location = new System.Drawing.Point(205, 440);
            this.lbError.Name = "lbError";
            // 
            // btAdd
            // 
            this.btAdd.Location = new System.Drawing.Point(540, 436);
            this.btAdd.Name = "btAdd";
            this.btAdd.Size = new System.Drawing.Size(90, 23);
            this.btAdd.Text = "添加为关键词";
            this.btAdd.Click += new System.EventHandler(this.btAdd_Click);
            // 
            // btClose
            // 
            this.btClose.Location = new System.Drawing.Point(640, 436);
            this.btClose.Name = "btClose";
            this.btClose.Size = new System.Drawing.Size(75, 23);
            this.btClose.Text = "关闭";
            this.btClose.Click += new System.EventHandler(this.btClose_Click);
            // 
            // MyKeywordRecommend
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(736, 472);
            this.CloseButton = true;
            this.Controls.Add(this.rbSeed);
            this.Controls.Add(this.rbCustom);
            this.Controls.Add(this.tbSeedWords);
            this.Controls.Add(this.label_Include);
            this.Controls.Add(this.tbInclude);
            this.Controls.Add(this.label_Exclude);
            this.Controls.Add(this.tbExclude);
            this.Controls.Add(this.cbDevice);
            this.Controls.Add(this.cbRegion);
            this.Controls.Add(this.btQuery);
            this.Controls.Add(this.dgvWords);
            this.Controls.Add(this.lbError);
            this.Controls.Add(this.btAdd);
            this.Controls.Add(this.btClose);
            this.HeaderText = "推荐新词";
            this.Name = "MyKeywordRecommend";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "推荐新词";
            ((System.ComponentModel.ISupportInitialize)(this.dgvWords)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private Melrorix.MyControl.MyRadioButton rbSeed;
        private Melrorix.MyControl.MyRadioButton rbCustom;
        private Melrorix.MyControl.MyBaseTextBox tbSeedWords;
        private System.Windows.Forms.Label label_Include;
        private Melrorix.MyControl.MyBaseTextBox tbInclude;
        private System.Windows.Forms.Label label_Exclude;
        private Melrorix.MyControl.MyBaseTextBox tbExclude;
        private Melrorix.MyControl.MyComboBox cbDevice;
        private Melrorix.MyControl.MyControl.MyCheckBox cbRegion;
        private Melrorix.MyControl.MyButton btQuery;
        private System.Windows.Forms.DataGridView dgvWords;
        private System.Windows.Forms.DataGridViewCheckBoxColumn C_Check;
        private System.Windows.Forms.DataGridViewTextBoxColumn C_Word;
        private System.Windows.Forms.DataGridViewTextBoxColumn C_PV;
        private System.Windows.Forms.DataGridViewTextBoxColumn C_Competition;
        private System.Windows.Forms.DataGridViewTextBoxColumn C_Source;
        private System.Windows.Forms.Label lbError;
        private Melrorix.MyControl.MyButton btAdd;
        private Melrorix.MyControl.MyButton btClose;
    }
}
