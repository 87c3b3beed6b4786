namespace Melrorix.Windows
{
    partial class MyKeywordAdd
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
            this.label_AddTo = new System.Windows.Forms.Label();
            this.comboBox_Plan = new Melrorix.MyControl.MyComboBox();
            this.comboBox_Group = new Melrorix.MyControl.MyComboBox();
            this.label_EnteredKeyword = new System.Windows.Forms.Label();
            this.richTextBox_Keyword = new Melrorix.MyControl.MyBaseTextBox();
            this.lbl_Desc = new System.Windows.Forms.Label();
            this.btn_SaveKeyword = new Melrorix.MyControl.MyButton();
            this.btn_Cancel = new Melrorix.MyControl.MyButton();
            this.label_ErrorPrompt = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.myButton_SaveContinue = new Melrorix.MyControl.MyButton();
            this.lbError = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // label_AddTo
            // 
            this.label_AddTo.Location = new System.Drawing.Point(10, 50);
            this.label_AddTo.Name = "label_AddTo";
            this.label_AddTo.Size = new System.Drawing.Size(140, 12);
            this.label_AddTo.TabIndex = 0;
            this.label_AddTo.Text = "添加至：";
            // 
            // comboBox_Plan
            // 
            this.comboBox_Plan.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.comboBox_Plan.DropDownHeight = 20;
            this.comboBox_Plan.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_Plan.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.comboBox_Plan.ForeColor = System.Drawing.Color.Black;
            this.comboBox_Plan.FormattingEnabled = true;
            this.comboBox_Plan.IntegralHeight = false;
            this.comboBox_Plan.ItemHeight = 16;
            this.comboBox_Plan.Location = new System.Drawing.Point(10, 69);
            this.comboBox_Plan.Name = "comboBox_Plan";
            this.comboBox_Plan.Size = new System.Drawing.Size(170, 22);
            this.comboBox_Plan.TabIndex = 1;
            this.comboBox_Plan.SelectedValueChanged += new System.EventHandler(this.comboBox_Plan_SelectedValueChanged);
            // 
            // comboBox_Group
            // 
            this.comboBox_Group.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.comboBox_Group.DropDownHeight = 20;
            this.comboBox_Group.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_Group.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.comboBox_Group.ForeColor = System.Drawing.Color.Black;
            this.comboBox_Group.FormattingEnabled = true;
            this.comboBox_Group.IntegralHeight = false;
            this.comboBox_Group.ItemHeight = 16;
            this.comboBox_Group.Location = new System.Drawing.Point(188, 70);
            this.comboBox_Group.Name = "comboBox_Group";
            this.comboBox_Group.Size = new System.Drawing.Size(170, 22);
            this.comboBox_Group.TabIndex = 1;
            this.comboBox_Group.SelectedIndexChanged += new System.EventHandler(this.comboBox_Group_SelectedIndexChanged);
            // 
            // label_EnteredKeyword
            // 
            this.label_EnteredKeyword.Location = new System.Drawing.Point(10, 96);
            this.label_EnteredKeyword.Name = "label_EnteredKeyword";
            this.label_EnteredKeyword.Size = new System.Drawing.Size(216, 12);
            this.label_EnteredKeyword.TabIndex = 2;
            this.label_EnteredKeyword.Text = "已输入的关键词(0/1000)";
            // 
            // richTextBox_Keyword
            // 
            this.richTextBox_Keyword.Location = new System.Drawing.Point(10, 115);
            this.richTextBox_Keyword.Multiline = true;
            this.richTextBox_Keyword.Name = "richTextBox_Keyword";
            this.richTextBox_Keyword.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.richTextBox_Keyword.Size = new System.Drawing.Size(370, 251);
            this.richTextBox_Keyword.TabIndex = 3;
            this.richTextBox_Keyword.TextChanged += new System.EventHandler(this.richTextBox_Keyword_TextChanged);
            this.richTextBox_Keyword.Enter += new System.EventHandler(this.richTextBox_Keyword_Enter);
            this.richTextBox_Keyword.KeyDown += new System.Windows.Forms.KeyEventHandler(this.richTextBox_Keyword_KeyDown);
            this.richTextBox_Keyword.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBox__KeyPress);
            // 
            // lbl_Desc
            // 
            this.lbl_Desc.ForeColor = System.Drawing.Color.Gray;
            this.lbl_Desc.Location = new System.Drawing.Point(10, 373);
            this.lbl_Desc.Name = "lbl_Desc";
            this.lbl_Desc.Size = new System.Drawing.Size(370, 24);
            this.lbl_Desc.TabIndex = 4;
            this.lbl_Desc.Text = "一次可以添加1000个关键词。一词一行，以回车键分割。\r\n每个关键词限20个汉字或40个字节。";
            // 
            // btn_SaveKeyword
            // 
            this.btn_SaveKeyword.BackGroundColor = System.Drawing.Color.FromArgb(210, 228, 238);
            this.btn_SaveKeyword.BorderColor = System.Drawing.Color.FromArgb(172, 200, 221);
            this.btn_SaveKeyword.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn_SaveKeyword.Location = new System.Drawing.Point(180, 444);
            this.btn_SaveKeyword.MouseOverColor = System.Drawing.Color.FromArgb(156, 211, 250);
            this.btn_SaveKeyword.Name = "btn_SaveKeyword";
            this.btn_SaveKeyword.Size = new System.Drawing.Size(75, 30);
            this.btn_SaveKeyword.State = Melrorix.MyControl.MyButtonState.Normal;
            this.btn_SaveKeyword.TabIndex = 5;
            this.btn_SaveKeyword.Text = "保存关键词";
            this.btn_SaveKeyword.UseVisualStyleBackColor = true;
            this.btn_SaveKeyword.Click += new System.EventHandler(this.btn_Save_Keyword_Click);
            // 
            // btn_Cancel
            // 
            this.btn_Cancel.BackGroundColor = System.Drawing.Color.FromArgb(210, 228, 238);
            this.btn_Cancel.BorderColor = System.Drawing.Color.FromArgb(172, 200, 221);
            this.btn_Cancel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn_Cancel.Location = new System.Drawing.Point(266, 444);
            this.btn_Cancel.MouseOverColor = System.Drawing.Color.FromArgb(156, 211, 250);
            this.btn_Cancel.Name = "btn_Cancel";
            this.btn_Cancel.Size = new System.Drawing.Size(75, 30);
            this.btn_Cancel.State = Melrorix.MyControl.MyButtonState.Normal;
            this.btn_Cancel.TabIndex = 5;
            this.btn_Cancel.Text = "取消";
            this.btn_Cancel.UseVisualStyleBackColor = true;
            this.btn_Cancel.Click += new System.EventHandler(this.btn_Cancel_Click);
            // 
            // label_ErrorPrompt
            // 
            this.label_ErrorPrompt.AutoSize = true;
            this.label_ErrorPrompt.ForeColor = System.Drawing.Color.Red;
            this.label_ErrorPrompt.Location = new System.Drawing.Point(10, 404);
            this.label_ErrorPrompt.Name = "label_ErrorPrompt";
            this.label_ErrorPrompt.Size = new System.Drawing.Size(0, 12);
            this.label_ErrorPrompt.TabIndex = 6;
            // 
            // label2
            // 
            this.label2.BackColor = System.Drawing.Color.FromArgb(207, 218, 225);
            this.label2.Location = new System.Drawing.Point(10, 430);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(373, 1);
            this.label2.TabIndex = 7;
            // 
            // myButton_SaveContinue
            // 
            this.myButton_SaveContinue.BackGroundColor = System.Drawing.Color.FromArgb(210, 228, 238);
            this.myButton_SaveContinue.BorderColor = System.Drawing.Color.FromArgb(172, 200, 221);
            this.myButton_SaveContinue.Cursor = System.Windows.Forms.Cursors.Hand;
            this.myButton_SaveContinue.Location = new System.Drawing.Point(45, 444);
            this.myButton_SaveContinue.MouseOverColor = System.Drawing.Color.FromArgb(156, 211, 250);
            this.myButton_SaveContinue.Name = "myButton_SaveContinue";
            this.myButton_SaveContinue.Size = new System.Drawing.Size(123, 30);
            this.myButton_SaveContinue.State = Melrorix.MyControl.MyButtonState.Normal;
            this.myButton_SaveContinue.TabIndex = 5;
            this.myButton_SaveContinue.Text = "保存并继续添加创意";
            this.myButton_SaveContinue.UseVisualStyleBackColor = true;
            this.myButton_SaveContinue.Click += new System.EventHandler(this.myButton_SaveContinue_Click);
            // 
            // lbError
            // 
            this.lbError.ForeColor = System.Drawing.Color.Red;
            this.lbError.Location = new System.Drawing.Point(17, 400);
            this.lbError.Name = "lbError";
            this.lbError.Size = new System.Drawing.Size(363, 29);
            this.lbError.TabIndex = 8;
            this.lbError.Visible = false;
            // 
            // MyKeywordAdd
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(395, 490);
            this.CloseButton = true;
            this.Controls.Add(this.lbError);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label_ErrorPrompt);
            this.Controls.Add(this.btn_Cancel);
            this.Controls.Add(this.myButton_SaveContinue);
            this.Controls.Add(this.btn_SaveKeyword);
            this.Controls.Add(this.lbl_Desc);
            this.Controls.Add(this.richTextBox_Keyword);
            this.Controls.Add(this.label_EnteredKeyword);
            this.Controls.Add(this.comboBox_Group);
            this.Controls.Add(this.comboBox_Plan);
            this.Controls.Add(this.label_AddTo);
            this.HeaderText = "添加关键词";
            this.Icon = Melrorix.Windows.Properties.Resources.melrorix_ico;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MyKeywordAdd";
            this.ShowIcon = false;
            this.Text = "添加关键词";
            this.Load += new System.EventHandler(this.MyKeywordAdd_Load);
            this.Controls.SetChildIndex(this.label_AddTo, 0);
            this.Controls.SetChildIndex(this.comboBox_Plan, 0);
            this.Controls.SetChildIndex(this.comboBox_Group, 0);
            this.Controls.SetChildIndex(this.label_EnteredKeyword, 0);
            this.Controls.SetChildIndex(this.richTextBox_Keyword, 0);
            this.Controls.SetChildIndex(this.lbl_Desc, 0);
            this.Controls.SetChildIndex(this.btn_SaveKeyword, 0);
            this.Controls.SetChildIndex(this.myButton_SaveContinue, 0);
            this.Controls.SetChildIndex(this.btn_Cancel, 0);
            this.Controls.SetChildIndex(this.label_ErrorPrompt, 0);
            this.Controls.SetChildIndex(this.label2, 0);
            this.Controls.SetChildIndex(this.lbError, 0);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label_AddTo;
        private Melrorix.MyControl.MyComboBox comboBox_Plan;
        private Melrorix.MyControl.MyComboBox comboBox_Group;
        private System.Windows.Forms.Label label_EnteredKeyword;
        private Melrorix.MyControl.MyBaseTextBox richTextBox_Keyword;
        private System.Windows.Forms.Label lbl_Desc;
        private Melrorix.MyControl.MyButton btn_SaveKeyword;
        private Melrorix.MyControl.MyButton btn_Cancel;
        private System.Windows.Forms.Label label_ErrorPrompt;
        private System.Windows.Forms.Label label2;
        private Melrorix.MyControl.MyButton myButton_SaveContinue;
        private System.Windows.Forms.Label lbError;
    }
}
