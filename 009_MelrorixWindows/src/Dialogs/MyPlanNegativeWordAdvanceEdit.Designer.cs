namespace Melrorix.Windows.MyControl.NegativeWords
{
    partial class MyPlanNegativeWordAdvanceEdit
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
            this.label_Plans = new System.Windows.Forms.Label();
            this.clbPlans = new System.Windows.Forms.CheckedListBox();
            this.label_negativeWords = new System.Windows.Forms.Label();
            this.textBox_negativeWords = new Melrorix.MyControl.MyBaseTextBox();
            this.label_exactNegativeWords = new System.Windows.Forms.Label();
            this.textBox_exactNegativeWords = new Melrorix.MyControl.MyBaseTextBox();
            this.label_remove = new System.Windows.Forms.Label();
            this.textBox_remove = new Melrorix.MyControl.MyBaseTextBox();
            this.lbError = new System.Windows.Forms.Label();
            this.button_OK = new Melrorix.MyControl.MyButton();
            this.button_Cancel = new Melrorix.MyControl.MyButton();
            this.SuspendLayout();
            // 
            // label_Plans
            // 
            this.label_Plans.AutoSize = true;
            this.label_Plans.Location = new System.Drawing.Point(12, 42);
            this.label_Plans.Name = "label_Plans";
            this.label_Plans.Text = "推广计划：";
            // 
            // clbPlans
            // 
            this.clbPlans.CheckOnClick = true;
            this.clbPlans.Location = new System.Drawing.Point(12, 60);
            this.clbPlans.Name = "clbPlans";
            this.clbPlans.Size = new System.Drawing.Size(200, 292);
            this.clbPlans.TabIndex = 0;
            // 
            // label_negativeWords
            // 
            this.label_negativeWords.AutoSize = true;
            this.label_negativeWords.Location = new System.Drawing.Point(225, 42);
            this.label_negativeWords.Name = "label_negativeWords";
            this.label_negativeWords.Text = "添加否定关键词（一行一个）：";
            // 
            // textBox_negativeWords
            // 
            this.textBox_negativeWords.AcceptsReturn = true;
            this.textBox_negativeWords.Location = new System.Drawing.Point(225, 60);
            this.textBox_negativeWords.Multiline = true;
            this.textBox_negativeWords.Name = "textBox_negativeWords";
            this.textBox_negativeWords.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.textBox_negativeWords.Size = new System.Drawing.Size(180, 130);
            this.textBox_negativeWords.TabIndex = 1;
            // 
            // label_exactNegativeWords
            // 
            this.label_exactNegativeWords.AutoSize = true;
            this.label_exactNegativeWords.Location = new System.Drawing.Point(415, 42);
            this.label_exactNegativeWords.Name = "label_exactNegativeWords";
            this.label_exactNegativeWords.Text = "添加精确否定关键词：";
            // 
            // textBox_exactNegativeWords
            // 
            this.textBox_exactNegativeWords.AcceptsReturn = true;
            this.textBox_exactNegativeWords.Location = new System.Drawing.Point(415, 60);
            this.textBox_exactNegativeWords.Multiline = true;
            this.textBox_exactNegativeWords.Name = "textBox_exactNegativeWords";
            this.textBox_exactNegativeWords.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.textBox_exactNegativeWords.Size = new System.Drawing.Size(180, 130);
            this.textBox_exactNegativeWords.TabIndex = 2;
            // 
            // label_remove
            // 
            this.label_remove.AutoSize = true;
            this.label_remove.Location = new System.Drawing.Point(225, 200);
            this.label_remove.Name = "label_remove";
            this.label_remove.Text = "删除否定关键词（两种都删除）：";
            // 
            // textBox_remove
            // 
            this.textBox_remove.AcceptsReturn = true;
            this.textBox_remove.Location = new System.Drawing.Point(225, 218);
            this.textBox_remove.Multiline = true;
            this.textBox_remove.Name = "textBox_remove";
            this.textBox_remove.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.textBox_remove.Size = new System.Drawing.Size(370, 134);
            this.textBox_remove.TabIndex = 3;
            // 
            // lbError
            // 
            this.lbError.AutoSize = true;
            this.lbError.ForeColor = System.Drawing.Color.Red;
            this.lbError.Location = new System.Drawing.Point(12, 362);
            this.lbError.Name = "lbError";
            // 
            // button_OK
            // 
            this.button_OK.Location = new System.Drawing.Point(220, 385);
            this.button_OK.Name = "button_OK";
            this.button_OK.Size = new System.Drawing.Size(64, 22);
            this.button_OK.TabIndex = 4;
            this.button_OK.Text = "确定";
            this.button_OK.Click += new System.EventHandler(this.button_OK_Click);
            // 
            // button_Cancel
            // 
            this.button_Cancel.Location = new System.Drawing.Point(310, 385);
            this.button_Cancel.Name = "button_Cancel";
            this.button_Cancel.Size = new System.Drawing.Size(64, 22);
            this.button_Cancel.TabIndex = 5;
            this.button_Cancel.Text = "取消";
            this.button_Cancel.Click += new System.EventHandler(this.button_Cancel_Click);
            // 
            // MyPlanNegativeWordAdvanceEdit
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(608, 420);
            this.CloseButton = true;
            this.Controls.Add(this.label_Plans);
            this.Controls.Add(this.clbPlans);
            this.Controls.Add(this.label_negativeWords);
            this.Controls.Add(this.textBox_negativeWords);
            this.Controls.Add(this.label_exactNegativeWords);
            this.Controls.Add(this.textBox_exactNegativeWords);
            this.Controls.Add(this.label_remove);
            this.Controls.Add(this.textBox_remove);
            this.Controls.Add(this.lbError);
            this.Controls.Add(this.button_OK);
            this.Controls.Add(this.button_Cancel);
            this.HeaderText = "否定关键词高级编辑";
            this.Name = "MyPlanNegativeWordAdvanceEdit";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "否定关键词高级编辑";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label label_Plans;
        private System.Windows.Forms.CheckedListBox clbPlans;
        private System.Windows.Forms.Label label_negativeWords;
        private Melrorix.MyControl.MyBaseTextBox textBox_negativeWords;
        private System.Windows.Forms.Label label_exactNegativeWords;
        private Melrorix.MyControl.MyBaseTextBox textBox_exactNegativeWords;
        private System.Windows.Forms.Label label_remove;
        private Melrorix.MyControl.MyBaseTextBox textBox_remove;
        private System.Windows.Forms.Label lbError;
        private Melrorix.MyControl.MyButton button_OK;
        private Melrorix.MyControl.MyButton button_Cancel;
    }
}
