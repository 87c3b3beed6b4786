namespace Melrorix.Windows
{
    partial class MyAdvancedPrice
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.label_Description = new System.Windows.Forms.Label();
            this.radio_SetAll = new Melrorix.MyControl.MyRadioButton();
            this.radio_Increase = new Melrorix.MyControl.MyRadioButton();
            this.radio_Decrease = new Melrorix.MyControl.MyRadioButton();
            this.tb_SetNum = new Melrorix.MyControl.MyTextBox(this.components);
            this.label_SetUnit = new System.Windows.Forms.Label();
            this.tb_IncreaseNum = new Melrorix.MyControl.MyTextBox(this.components);
            this.cmbIncreaseUnit = new Melrorix.MyControl.MyComboBox();
            this.tb_DecreaseNum = new Melrorix.MyControl.MyTextBox(this.components);
            this.cmbDecreaseUnit = new Melrorix.MyControl.MyComboBox();
            this.btnCommit = new Melrorix.MyControl.MyButton();
            this.btnCancel = new Melrorix.MyControl.MyButton();
            this.label_line = new System.Windows.Forms.Label();
            this.label_AlertMsg = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // label_Description
            // 
            this.label_Description.AutoSize = true;
            this.label_Description.Location = new System.Drawing.Point(7, 45);
            this.label_Description.Name = "label_Description";
            this.label_Description.Size = new System.Drawing.Size(341, 12);
            this.label_Description.TabIndex = 1;
            this.label_Description.Text = "·更改所选项目的出价(使用组出价的关键词在此不能更改出价)";
            // 
            // radio_SetAll
            // 
            this.radio_SetAll.AutoSize = true;
            this.radio_SetAll.Checked = true;
            this.radio_SetAll.Location = new System.Drawing.Point(19, 78);
            this.radio_SetAll.Name = "radio_SetAll";
            this.radio_SetAll.Size = new System.Drawing.Size(191, 16);
            this.radio_SetAll.TabIndex = 2;
            this.radio_SetAll.TabStop = true;
            this.radio_SetAll.Text = "将所有选定项目出价统一设置为";
            this.radio_SetAll.UseVisualStyleBackColor = true;
            // 
            // radio_Increase
            // 
            this.radio_Increase.AutoSize = true;
            this.radio_Increase.Location = new System.Drawing.Point(19, 106);
            this.radio_Increase.Name = "radio_Increase";
            this.radio_Increase.Size = new System.Drawing.Size(203, 16);
            this.radio_Increase.TabIndex = 2;
            this.radio_Increase.Text = "将所有选定项目出价调高以下数额";
            this.radio_Increase.UseVisualStyleBackColor = true;
            // 
            // radio_Decrease
            // 
            this.radio_Decrease.AutoSize = true;
            this.radio_Decrease.Location = new System.Drawing.Point(19, 139);
            this.radio_Decrease.Name = "radio_Decrease";
            this.radio_Decrease.Size = new System.Drawing.Size(203, 16);
            this.radio_Decrease.TabIndex = 2;
            this.radio_Decrease.Text = "将所有选定项目出价降低以下数额";
            this.radio_Decrease.UseVisualStyleBackColor = true;
            // 
            // tb_SetNum
            // 
            this.tb_SetNum.BackColorEnter = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(220)))), ((int)(((byte)(255)))));
            this.tb_SetNum.DefaultValue = null;
            this.tb_SetNum.Format = "^(?:\\<){0,1}\\d{0,3}(?:|(?:\\.)|(?:\\.\\d{1,2}))(?:\\>){0,1}$";
            this.tb_SetNum.FormatOut = null;
            this.tb_SetNum.Location = new System.Drawing.Point(223, 76);
            this.tb_SetNum.Name = "tb_SetNum";
            this.tb_SetNum.Size = new System.Drawing.Size(110, 21);
            this.tb_SetNum.TabIndex = 3;
            this.tb_SetNum.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tb_SetNum_KeyPress);
            // 
            // label_SetUnit
            // 
            this.label_SetUnit.AutoSize = true;
            this.label_SetUnit.Location = new System.Drawing.Point(338, 80);
            this.label_SetUnit.Name = "label_SetUnit";
            this.label_SetUnit.Size = new System.Drawing.Size(17, 12);
            this.label_SetUnit.TabIndex = 4;
            this.label_SetUnit.Text = "元";
            // 
            // tb_IncreaseNum
            // 
            this.tb_IncreaseNum.BackColorEnter = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(220)))), ((int)(((byte)(255)))));
            this.tb_IncreaseNum.DefaultValue = null;
            this.tb_IncreaseNum.Format = "^(?:\\<){0,1}\\d{0,3}(?:|(?:\\.)|(?:\\.\\d{1,2}))(?:\\>){0,1}$";
            this.tb_IncreaseNum.FormatOut = null;
            this.tb_IncreaseNum.Location = new System.Drawing.Point(223, 104);
            this.tb_IncreaseNum.Name = "tb_IncreaseNum";
            this.tb_IncreaseNum.Size = new System.Drawing.Size(110, 21);
            this.tb_IncreaseNum.TabIndex = 3;
            this.tb_IncreaseNum.TextChanged += new System.EventHandler(this.tb_IncreaseNum_TextChanged);
            this.tb_IncreaseNum.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tb_SetNum_KeyPress);
            // 
            // cmbIncreaseUnit
            // 
            this.cmbIncreaseUnit.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbIncreaseUnit.FormattingEnabled = true;
            this.cmbIncreaseUnit.Items.AddRange(new object[] {
            "元",
            "%"});
            this.cmbIncreaseUnit.Location = new System.Drawing.Point(338, 104);
            this.cmbIncreaseUnit.Name = "cmbIncreaseUnit";
            this.cmbIncreaseUnit.Size = new System.Drawing.Size(50, 20);
            this.cmbIncreaseUnit.TabIndex = 5;
            this.cmbIncreaseUnit.SelectedIndexChanged += new System.EventHandler(this.cmbIncreaseUnit_SelectedIndexChanged);
            // 
            // tb_DecreaseNum
            // 
            this.tb_DecreaseNum.BackColorEnter = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(220)))), ((int)(((byte)(255)))));
            this.tb_DecreaseNum.DefaultValue = null;
            this.tb_DecreaseNum.Format = "^(?:\\<){0,1}\\d{0,3}(?:|(?:\\.)|(?:\\.\\d{1,2}))(?:\\>){0,1}$";
            this.tb_DecreaseNum.FormatOut = null;
            this.tb_DecreaseNum.Location = new System.Drawing.Point(223, 137);
            this.tb_DecreaseNum.Name = "tb_DecreaseNum";
            this.tb_DecreaseNum.Size = new System.Drawing.Size(110, 21);
            this.tb_DecreaseNum.TabIndex = 3;
            this.tb_DecreaseNum.TextChanged += new System.EventHandler(this.tb_DecreaseNum_TextChanged);
            this.tb_DecreaseNum.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tb_SetNum_KeyPress);
            // 
            // cmbDecreaseUnit
            // 
            this.cmbDecreaseUnit.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbDecreaseUnit.FormattingEnabled = true;
            this.cmbDecreaseUnit.Items.AddRange(new object[] {
            "元",
            "%"});
            this.cmbDecreaseUnit.Location = new System.Drawing.Point(338, 137);
            this.cmbDecreaseUnit.Name = "cmbDecreaseUnit";
            this.cmbDecreaseUnit.Size = new System.Drawing.Size(50, 20);
            this.cmbDecreaseUnit.TabIndex = 5;
            this.cmbDecreaseUnit.SelectedIndexChanged += new System.EventHandler(this.cmbDecreaseUnit_SelectedIndexChanged);
            // 
            // btnCommit
            // 
            this.btnCommit.BackGroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(228)))), ((int)(((byte)(238)))));
            this.btnCommit.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(172)))), ((int)(((byte)(200)))), ((int)(((byte)(221)))));
            this.btnCommit.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnCommit.Location = new System.Drawing.Point(102, 203);
            this.btnCommit.MouseOverColor = System.Drawing.Color.FromArgb(((int)(((byte)(156)))), ((int)(((byte)(211)))), ((int)(((byte)(250)))));
            this.btnCommit.Name = "btnCommit";
            this.btnCommit.Size = new System.Drawing.Size(75, 22);
            this.btnCommit.State = Melrorix.MyControl.MyButtonState.Normal;
            this.btnCommit.TabIndex = 6;
            this.btnCommit.Text = "更改出价";
            this.btnCommit.UseVisualStyleBackColor = true;
            this.btnCommit.Click += new System.EventHandler(this.btnCommit_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.BackGroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(228)))), ((int)(((byte)(238)))));
            this.btnCancel.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(172)))), ((int)(((byte)(200)))), ((int)(((byte)(221)))));
            this.btnCancel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnCancel.Location = new System.Drawing.Point(220, 203);
            this.btnCancel.MouseOverColor = System.Drawing.Color.FromArgb(((int)(((byte)(156)))), ((int)(((byte)(211)))), ((int)(((byte)(250)))));
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 22);
            this.btnCancel.State = Melrorix.MyControl.MyButtonState.Normal;
            this.btnCancel.TabIndex = 6;
            this.btnCancel.Text = "取消";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // label_line
            // 
            this.label_line.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(229)))), ((int)(((byte)(229)))), ((int)(((byte)(229)))));
            this.label_line.Location = new System.Drawing.Point(19, 185);
            this.label_line.Name = "label_line";
            this.label_line.Size = new System.Drawing.Size(377, 1);
            this.label_line.TabIndex = 20;
            // 
            // label_AlertMsg
            // 
            this.label_AlertMsg.AutoSize = true;
            this.label_AlertMsg.ForeColor = System.Drawing.Color.Red;
            this.label_AlertMsg.Location = new System.Drawing.Point(19, 169);
            this.label_AlertMsg.Name = "label_AlertMsg";
            this.label_AlertMsg.Size = new System.Drawing.Size(0, 12);
            this.label_AlertMsg.TabIndex = 21;
            // 
            // MyAdvancedPrice
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(402, 243);
            this.CloseButton = true;
            this.Controls.Add(this.label_AlertMsg);
            this.Controls.Add(this.label_line);
            this.Controls.Add(this.label_Description);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnCommit);
            this.Controls.Add(this.cmbIncreaseUnit);
            this.Controls.Add(this.cmbDecreaseUnit);
            this.Controls.Add(this.label_SetUnit);
            this.Controls.Add(this.tb_SetNum);
            this.Controls.Add(this.tb_IncreaseNum);
            this.Controls.Add(this.tb_DecreaseNum);
            this.Controls.Add(this.radio_SetAll);
            this.Controls.Add(this.radio_Increase);
            this.Controls.Add(this.radio_Decrease);
            this.HeaderText = "高级出价更改";
            this.Icon = Melrorix.Windows.Properties.Resources.melrorix_ico;
            this.Name = "MyAdvancedPrice";
            this.Text = "高级出价更改";
            this.Load += new System.EventHandler(this.AdvancedPrice_Load);
            this.Controls.SetChildIndex(this.radio_Decrease, 0);
            this.Controls.SetChildIndex(this.radio_Increase, 0);
            this.Controls.SetChildIndex(this.radio_SetAll, 0);
            this.Controls.SetChildIndex(this.tb_DecreaseNum, 0);
            this.Controls.SetChildIndex(this.tb_IncreaseNum, 0);
            this.Controls.SetChildIndex(this.tb_SetNum, 0);
            this.Controls.SetChildIndex(this.label_SetUnit, 0);
            this.Controls.SetChildIndex(this.cmbDecreaseUnit, 0);
            this.Controls.SetChildIndex(this.cmbIncreaseUnit, 0);
            this.Controls.SetChildIndex(this.btnCommit, 0);
            this.Controls.SetChildIndex(this.btnCancel, 0);
            this.Controls.SetChildIndex(this.label_Description, 0);
            this.Controls.SetChildIndex(this.label_line, 0);
            this.Controls.SetChildIndex(this.label_AlertMsg, 0);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label_Description;
        private Melrorix.MyControl.MyRadioButton radio_SetAll;
        private Melrorix.MyControl.MyRadioButton radio_Increase;
        private Melrorix.MyControl.MyRadioButton radio_Decrease;
        private Melrorix.MyControl.MyTextBox tb_SetNum;
        private System.Windows.Forms.Label label_SetUnit;
        private Melrorix.MyControl.MyTextBox tb_IncreaseNum;
        private Melrorix.MyControl.MyComboBox cmbIncreaseUnit;
        private Melrorix.MyControl.MyTextBox tb_DecreaseNum;
        private Melrorix.MyControl.MyComboBox cmbDecreaseUnit;
        private Melrorix.MyControl.MyButton btnCommit;
        private Melrorix.MyControl.MyButton btnCancel;
        private System.Windows.Forms.Label label_line;
        private System.Windows.Forms.Label label_AlertMsg;
    }
}
