namespace Melrorix.Windows
{
    partial class MyPreSuffix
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

        private void InitializeComponent()
        {
            this.tbAdd = new global::Melrorix.MyControl.MyBaseTextBox();
            this.button_Cancel = new global::Melrorix.MyControl.MyButton();
            this.label_AddText = new System.Windows.Forms.Label();
            this.button_Add = new global::Melrorix.MyControl.MyButton();
            this.cbIsCopy = new System.Windows.Forms.CheckBox();
            this.radioSuf = new System.Windows.Forms.RadioButton();
            this.radioPre = new System.Windows.Forms.RadioButton();
            this.label_SelLocation = new System.Windows.Forms.Label();
            this.labelKey = new System.Windows.Forms.Label();
            this.cmbField = new global::Melrorix.MyControl.MyComboBox();
            this.label_AddWorld = new System.Windows.Forms.Label();
            this.label_line = new System.Windows.Forms.Label();
            this.lbTips = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // tbAdd
            // 
            this.tbAdd.Location = new System.Drawing.Point(89, 122);
            this.tbAdd.Name = "tbAdd";
            this.tbAdd.Size = new System.Drawing.Size(210, 21);
            this.tbAdd.TabIndex = 14;
            this.tbAdd.TextChanged += new System.EventHandler(this.textBox_TextChanged);
            // 
            // button_Cancel
            // 
            this.button_Cancel.BackGroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(228)))), ((int)(((byte)(238)))));
            this.button_Cancel.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(172)))), ((int)(((byte)(200)))), ((int)(((byte)(221)))));
            this.button_Cancel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.button_Cancel.Location = new System.Drawing.Point(220, 292);
            this.button_Cancel.MouseOverColor = System.Drawing.Color.FromArgb(((int)(((byte)(156)))), ((int)(((byte)(211)))), ((int)(((byte)(250)))));
            this.button_Cancel.Name = "button_Cancel";
            this.button_Cancel.Size = new System.Drawing.Size(64, 22);
            this.button_Cancel.State = global::Melrorix.MyControl.MyButtonState.Normal;
            this.button_Cancel.TabIndex = 12;
            this.button_Cancel.Text = "取消";
            this.button_Cancel.UseVisualStyleBackColor = true;
            this.button_Cancel.Click += new System.EventHandler(this.button_Cancel_Click);
            // 
            // label_AddText
            // 
            this.label_AddText.BackColor = System.Drawing.Color.Transparent;
            this.label_AddText.Location = new System.Drawing.Point(0, 125);
            this.label_AddText.Name = "label_AddText";
            this.label_AddText.Size = new System.Drawing.Size(85, 16);
            this.label_AddText.TabIndex = 7;
            this.label_AddText.Text = "·添加文本";
            this.label_AddText.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // button_Add
            // 
            this.button_Add.BackGroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(228)))), ((int)(((byte)(238)))));
            this.button_Add.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(172)))), ((int)(((byte)(200)))), ((int)(((byte)(221)))));
            this.button_Add.Cursor = System.Windows.Forms.Cursors.Hand;
            this.button_Add.Location = new System.Drawing.Point(119, 292);
            this.button_Add.MouseOverColor = System.Drawing.Color.FromArgb(((int)(((byte)(156)))), ((int)(((byte)(211)))), ((int)(((byte)(250)))));
            this.button_Add.Name = "button_Add";
            this.button_Add.Size = new System.Drawing.Size(64, 22);
            this.button_Add.State = global::Melrorix.MyControl.MyButtonState.Normal;
            this.button_Add.TabIndex = 13;
            this.button_Add.Text = "添加文字";
            this.button_Add.UseVisualStyleBackColor = true;
            this.button_Add.Click += new System.EventHandler(this.button_Add_Click);
            // 
            // cbIsCopy
            // 
            this.cbIsCopy.AutoSize = true;
            this.cbIsCopy.Location = new System.Drawing.Point(39, 228);
            this.cbIsCopy.Name = "cbIsCopy";
            this.cbIsCopy.Size = new System.Drawing.Size(264, 16);
            this.cbIsCopy.TabIndex = 11;
            this.cbIsCopy.Text = "先复制所选项目，然后在复制项目中添加文字";
            this.cbIsCopy.UseVisualStyleBackColor = true;
            this.cbIsCopy.CheckedChanged += new System.EventHandler(this.cbIsCopy_CheckedChanged);
            // 
            // radioSuf
            // 
            this.radioSuf.AutoSize = true;
            this.radioSuf.Location = new System.Drawing.Point(39, 204);
            this.radioSuf.Name = "radioSuf";
            this.radioSuf.Size = new System.Drawing.Size(131, 16);
            this.radioSuf.TabIndex = 9;
            this.radioSuf.Text = "在现有文字后面添加";
            this.radioSuf.UseVisualStyleBackColor = true;
            // 
            // radioPre
            // 
            this.radioPre.AutoSize = true;
            this.radioPre.Checked = true;
            this.radioPre.Location = new System.Drawing.Point(39, 180);
            this.radioPre.Name = "radioPre";
            this.radioPre.Size = new System.Drawing.Size(131, 16);
            this.radioPre.TabIndex = 10;
            this.radioPre.TabStop = true;
            this.radioPre.Text = "在现有文字前面添加";
            this.radioPre.UseVisualStyleBackColor = true;
            // 
            // label_SelLocation
            // 
            this.label_SelLocation.BackColor = System.Drawing.Color.Transparent;
            this.label_SelLocation.Location = new System.Drawing.Point(0, 155);
            this.label_SelLocation.Name = "label_SelLocation";
            this.label_SelLocation.Size = new System.Drawing.Size(120, 16);
            this.label_SelLocation.TabIndex = 8;
            this.label_SelLocation.Text = "·选择添加位置：";
            this.label_SelLocation.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labelKey
            // 
            this.labelKey.BackColor = System.Drawing.Color.Transparent;
            this.labelKey.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelKey.Location = new System.Drawing.Point(0, 34);
            this.labelKey.Name = "labelKey";
            this.labelKey.Padding = new System.Windows.Forms.Padding(21, 20, 21, 5);
            this.labelKey.Size = new System.Drawing.Size(402, 49);
            this.labelKey.TabIndex = 0;
            this.labelKey.Text = "·可在关键词列中将所选项目的前面或者后面添加文字(不能修改已添加的关键词）";
            this.labelKey.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cmbField
            // 
            this.cmbField.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.cmbField.DropDownHeight = 20;
            this.cmbField.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbField.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cmbField.ForeColor = System.Drawing.Color.Black;
            this.cmbField.FormattingEnabled = true;
            this.cmbField.IntegralHeight = false;
            this.cmbField.ItemHeight = 16;
            this.cmbField.Location = new System.Drawing.Point(89, 93);
            this.cmbField.Name = "cmbField";
            this.cmbField.Size = new System.Drawing.Size(210, 22);
            this.cmbField.TabIndex = 2;
            // 
            // label_AddWorld
            // 
            this.label_AddWorld.Location = new System.Drawing.Point(0, 94);
            this.label_AddWorld.Name = "label_AddWorld";
            this.label_AddWorld.Size = new System.Drawing.Size(85, 16);
            this.label_AddWorld.TabIndex = 1;
            this.label_AddWorld.Text = "·添加位置";
            this.label_AddWorld.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label_line
            // 
            this.label_line.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(229)))), ((int)(((byte)(229)))), ((int)(((byte)(229)))));
            this.label_line.Location = new System.Drawing.Point(21, 268);
            this.label_line.Name = "label_line";
            this.label_line.Size = new System.Drawing.Size(360, 1);
            this.label_line.TabIndex = 19;
            // 
            // lbTips
            // 
            this.lbTips.AutoSize = true;
            this.lbTips.ForeColor = System.Drawing.Color.Red;
            this.lbTips.Location = new System.Drawing.Point(39, 248);
            this.lbTips.Name = "lbTips";
            this.lbTips.Size = new System.Drawing.Size(245, 12);
            this.lbTips.TabIndex = 20;
            this.lbTips.Text = "提示：如果超出该位置最大字节数，将被截断";
            this.lbTips.Visible = false;
            // 
            // MyPreSuffix
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(402, 336);
            this.CloseButton = true;
            this.Controls.Add(this.lbTips);
            this.Controls.Add(this.label_line);
            this.Controls.Add(this.tbAdd);
            this.Controls.Add(this.button_Cancel);
            this.Controls.Add(this.label_AddText);
            this.Controls.Add(this.button_Add);
            this.Controls.Add(this.cbIsCopy);
            this.Controls.Add(this.radioSuf);
            this.Controls.Add(this.radioPre);
            this.Controls.Add(this.label_SelLocation);
            this.Controls.Add(this.cmbField);
            this.Controls.Add(this.label_AddWorld);
            this.Controls.Add(this.labelKey);
            this.HeaderText = "前后缀添加";
            this.Icon = global::Melrorix.Windows.Properties.Resources.melrorix_ico;
            this.Name = "MyPreSuffix";
            this.Text = "MyPreSuffix";
            this.Load += new System.EventHandler(this.MyPreSuffix_Load);
            this.Controls.SetChildIndex(this.labelKey, 0);
            this.Controls.SetChildIndex(this.label_AddWorld, 0);
            this.Controls.SetChildIndex(this.cmbField, 0);
            this.Controls.SetChildIndex(this.label_SelLocation, 0);
            this.Controls.SetChildIndex(this.radioPre, 0);
            this.Controls.SetChildIndex(this.radioSuf, 0);
            this.Controls.SetChildIndex(this.cbIsCopy, 0);
            this.Controls.SetChildIndex(this.button_Add, 0);
            this.Controls.SetChildIndex(this.label_AddText, 0);
            this.Controls.SetChildIndex(this.button_Cancel, 0);
            this.Controls.SetChildIndex(this.tbAdd, 0);
            this.Controls.SetChildIndex(this.label_line, 0);
            this.Controls.SetChildIndex(this.lbTips, 0);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private global::Melrorix.MyControl.MyBaseTextBox tbAdd;
        private global::Melrorix.MyControl.MyButton button_Cancel;
        private System.Windows.Forms.Label label_AddText;
        private global::Melrorix.MyControl.MyButton button_Add;
        private System.Windows.Forms.CheckBox cbIsCopy;
        private System.Windows.Forms.RadioButton radioSuf;
        private System.Windows.Forms.RadioButton radioPre;
        private System.Windows.Forms.Label label_SelLocation;
        private System.Windows.Forms.Label labelKey;
        private global::Melrorix.MyControl.MyComboBox cmbField;
        private System.Windows.Forms.Label label_AddWorld;
        private System.Windows.Forms.Label label_line;
        private System.Windows.Forms.Label lbTips;
    }
}
