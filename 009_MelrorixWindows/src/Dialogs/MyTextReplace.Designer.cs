namespace Melrorix.Windows
{
    partial class MyTextReplace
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
            this.labelKey = new System.Windows.Forms.Label();
            this.label_SearchLocation = new System.Windows.Forms.Label();
            this.cmbField = new Melrorix.MyControl.MyComboBox();
            this.label_SearchWord = new System.Windows.Forms.Label();
            this.tbSearch = new Melrorix.MyControl.MyBaseTextBox();
            this.label_ReplaceTo = new System.Windows.Forms.Label();
            this.tbReplace = new Melrorix.MyControl.MyBaseTextBox();
            this.cbCaseRelated = new Melrorix.MyControl.MyControl.MyCheckBox();
            this.cbOnlyWhole = new Melrorix.MyControl.MyControl.MyCheckBox();
            this.cbIsCopy = new Melrorix.MyControl.MyControl.MyCheckBox();
            this.button_Replace = new Melrorix.MyControl.MyButton();
            this.button_Cancel = new Melrorix.MyControl.MyButton();
            this.SuspendLayout();
            // 
            // dialogHeader1
            // 
            this.dialogHeader1.CloseBox = true;
            this.dialogHeader1.Size = new System.Drawing.Size(402, 34);
            this.dialogHeader1.Title = "文字替换";
            // 
            // labelKey
            // 
            this.labelKey.Location = new System.Drawing.Point(0, 40);
            this.labelKey.Name = "labelKey";
            this.labelKey.Size = new System.Drawing.Size(402, 30);
            this.labelKey.TabIndex = 0;
            this.labelKey.Text = "·可在所选项目中查找文字并替换为新的文字";
            // 
            // label_SearchLocation
            // 
            this.label_SearchLocation.Location = new System.Drawing.Point(0, 80);
            this.label_SearchLocation.Name = "label_SearchLocation";
            this.label_SearchLocation.Size = new System.Drawing.Size(85, 16);
            this.label_SearchLocation.TabIndex = 1;
            this.label_SearchLocation.Text = "·查找位置";
            // 
            // cmbField
            // 
            this.cmbField.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbField.Location = new System.Drawing.Point(89, 78);
            this.cmbField.Name = "cmbField";
            this.cmbField.Size = new System.Drawing.Size(210, 22);
            this.cmbField.TabIndex = 2;
            // 
            // label_SearchWord
            // 
            this.label_SearchWord.Location = new System.Drawing.Point(0, 112);
            this.label_SearchWord.Name = "label_SearchWord";
            this.label_SearchWord.Size = new System.Drawing.Size(85, 16);
            this.label_SearchWord.TabIndex = 3;
            this.label_SearchWord.Text = "·查找内容";
            // 
            // tbSearch
            // 
            this.tbSearch.Location = new System.Drawing.Point(89, 110);
            this.tbSearch.Name = "tbSearch";
            this.tbSearch.Size = new System.Drawing.Size(210, 21);
            this.tbSearch.TabIndex = 4;
            this.tbSearch.Text = "";
            // 
            // label_ReplaceTo
            // 
            this.label_ReplaceTo.Location = new System.Drawing.Point(0, 144);
            this.label_ReplaceTo.Name = "label_ReplaceTo";
            this.label_ReplaceTo.Size = new System.Drawing.Size(85, 16);
            this.label_ReplaceTo.TabIndex = 5;
            this.label_ReplaceTo.Text = "·替换为";
            // 
            // tbReplace
            // 
            this.tbReplace.Location = new System.Drawing.Point(89, 142);
            this.tbReplace.Name = "tbReplace";
            this.tbReplace.Size = new System.Drawing.Size(210, 21);
            this.tbReplace.TabIndex = 6;
            this.tbReplace.Text = "";
            // 
            // cbCaseRelated
            // 
            this.cbCaseRelated.AutoSize = true;
            this.cbCaseRelated.Location = new System.Drawing.Point(39, 176);
            this.cbCaseRelated.Name = "cbCaseRelated";
            this.cbCaseRelated.Size = new System.Drawing.Size(200, 16);
            this.cbCaseRelated.TabIndex = 7;
            this.cbCaseRelated.Text = "区分大小写";
            // 
            // cbOnlyWhole
            // 
            this.cbOnlyWhole.AutoSize = true;
            this.cbOnlyWhole.Location = new System.Drawing.Point(39, 198);
            this.cbOnlyWhole.Name = "cbOnlyWhole";
            this.cbOnlyWhole.Size = new System.Drawing.Size(200, 16);
            this.cbOnlyWhole.TabIndex = 8;
            this.cbOnlyWhole.Text = "全字匹配";
            // 
            // cbIsCopy
            // 
            this.cbIsCopy.AutoSize = true;
            this.cbIsCopy.Location = new System.Drawing.Point(39, 220);
            this.cbIsCopy.Name = "cbIsCopy";
            this.cbIsCopy.Size = new System.Drawing.Size(300, 16);
            this.cbIsCopy.TabIndex = 9;
            this.cbIsCopy.Text = "先复制所选项目，然后在复制项目中替换文字";
            // 
            // button_Replace
            // 
            this.button_Replace.BackGroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(228)))), ((int)(((byte)(238)))));
            this.button_Replace.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(172)))), ((int)(((byte)(200)))), ((int)(((byte)(221)))));
            this.button_Replace.Cursor = System.Windows.Forms.Cursors.Hand;
            this.button_Replace.MouseOverColor = System.Drawing.Color.FromArgb(((int)(((byte)(156)))), ((int)(((byte)(211)))), ((int)(((byte)(250)))));
            this.button_Replace.State = Melrorix.MyControl.MyButtonState.Normal;
            this.button_Replace.UseVisualStyleBackColor = true;
            this.button_Replace.Location = new System.Drawing.Point(119, 258);
            this.button_Replace.Name = "button_Replace";
            this.button_Replace.Size = new System.Drawing.Size(64, 22);
            this.button_Replace.TabIndex = 10;
            this.button_Replace.Text = "替换";
            this.button_Replace.Click += new System.EventHandler(this.button_Replace_Click);
            // 
            // button_Cancel
            // 
            this.button_Cancel.BackGroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(228)))), ((int)(((byte)(238)))));
            this.button_Cancel.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(172)))), ((int)(((byte)(200)))), ((int)(((byte)(221)))));
            this.button_Cancel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.button_Cancel.MouseOverColor = System.Drawing.Color.FromArgb(((int)(((byte)(156)))), ((int)(((byte)(211)))), ((int)(((byte)(250)))));
            this.button_Cancel.State = Melrorix.MyControl.MyButtonState.Normal;
            this.button_Cancel.UseVisualStyleBackColor = true;
            this.button_Cancel.Location = new System.Drawing.Point(220, 258);
            this.button_Cancel.Name = "button_Cancel";
            this.button_Cancel.Size = new System.Drawing.Size(64, 22);
            this.button_Cancel.TabIndex = 11;
            this.button_Cancel.Text = "取消";
            this.button_Cancel.Click += new System.EventHandler(this.button_Cancel_Click);
            // 
            // MyTextReplace
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(402, 300);
            this.CloseButton = true;
            this.Controls.Add(this.labelKey);
            this.Controls.Add(this.label_SearchLocation);
            this.Controls.Add(this.cmbField);
            this.Controls.Add(this.label_SearchWord);
            this.Controls.Add(this.tbSearch);
            this.Controls.Add(this.label_ReplaceTo);
            this.Controls.Add(this.tbReplace);
            this.Controls.Add(this.cbCaseRelated);
            this.Controls.Add(this.cbOnlyWhole);
            this.Controls.Add(this.cbIsCopy);
            this.Controls.Add(this.button_Replace);
            this.Controls.Add(this.button_Cancel);
            this.HeaderText = "文字替换";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Name = "MyTextReplace";
            this.Text = "文字替换";
            this.Load += new System.EventHandler(this.MyTextReplace_Load);
            this.Controls.SetChildIndex(this.dialogHeader1, 0);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label labelKey;
        private System.Windows.Forms.Label label_SearchLocation;
        private Melrorix.MyControl.MyComboBox cmbField;
        private System.Windows.Forms.Label label_SearchWord;
        private Melrorix.MyControl.MyBaseTextBox tbSearch;
        private System.Windows.Forms.Label label_ReplaceTo;
        private Melrorix.MyControl.MyBaseTextBox tbReplace;
        private Melrorix.MyControl.MyControl.MyCheckBox cbCaseRelated;
        private Melrorix.MyControl.MyControl.MyCheckBox cbOnlyWhole;
        private Melrorix.MyControl.MyControl.MyCheckBox cbIsCopy;
        private Melrorix.MyControl.MyButton button_Replace;
        private Melrorix.MyControl.MyButton button_Cancel;
    }
}
