namespace Melrorix.Windows
{
    partial class MyExportAccount
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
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
            this.label_mess = new System.Windows.Forms.Label();
            this.RadioButton_ExportStruct = new Melrorix.MyControl.MyRadioButton();
            this.RadioButton_ExportInfo = new Melrorix.MyControl.MyRadioButton();
            this.button_okay = new Melrorix.MyControl.MyButton();
            this.button_cancel = new Melrorix.MyControl.MyButton();
            this.label2 = new System.Windows.Forms.Label();
            this.RadioButton_ExportBasic = new Melrorix.MyControl.MyRadioButton();
            this.myComboBox_account = new Melrorix.MyControl.MyComboBox();
            this.label_SelectAccount = new System.Windows.Forms.Label();
            this.U_ExportTreeView = new Melrorix.Windows.MyControl.MyExportTreeView();
            this.label_line = new System.Windows.Forms.Label();
            this.radioButton_ExportImport = new Melrorix.MyControl.MyRadioButton();
            this.SuspendLayout();
            // 
            // label_mess
            // 
            this.label_mess.AutoSize = true;
            this.label_mess.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label_mess.Location = new System.Drawing.Point(13, 99);
            this.label_mess.Name = "label_mess";
            this.label_mess.Size = new System.Drawing.Size(174, 12);
            this.label_mess.TabIndex = 1;
            this.label_mess.Text = "选择需导出推广计划和推广组";
            // 
            // RadioButton_ExportStruct
            // 
            this.RadioButton_ExportStruct.AutoSize = true;
            this.RadioButton_ExportStruct.Location = new System.Drawing.Point(15, 426);
            this.RadioButton_ExportStruct.Name = "RadioButton_ExportStruct";
            this.RadioButton_ExportStruct.Size = new System.Drawing.Size(359, 16);
            this.RadioButton_ExportStruct.TabIndex = 2;
            this.RadioButton_ExportStruct.Text = "仅导出账户结构（包含“账号、推广计划名称、推广组名称”）";
            this.RadioButton_ExportStruct.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.RadioButton_ExportStruct.UseVisualStyleBackColor = true;
            // 
            // RadioButton_ExportInfo
            // 
            this.RadioButton_ExportInfo.AutoSize = true;
            this.RadioButton_ExportInfo.Location = new System.Drawing.Point(15, 450);
            this.RadioButton_ExportInfo.Name = "RadioButton_ExportInfo";
            this.RadioButton_ExportInfo.Size = new System.Drawing.Size(383, 28);
            this.RadioButton_ExportInfo.TabIndex = 2;
            this.RadioButton_ExportInfo.Text = "导出基本信息且包含“投放地区、投放时段、否定关键词、IP排除、\r\n到达预算下线时间、移动出价比例”";
            this.RadioButton_ExportInfo.UseVisualStyleBackColor = true;
            // 
            // button_okay
            // 
            this.button_okay.BackGroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(228)))), ((int)(((byte)(238)))));
            this.button_okay.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(172)))), ((int)(((byte)(200)))), ((int)(((byte)(221)))));
            this.button_okay.Cursor = System.Windows.Forms.Cursors.Hand;
            this.button_okay.Location = new System.Drawing.Point(132, 532);
            this.button_okay.MouseOverColor = System.Drawing.Color.FromArgb(((int)(((byte)(156)))), ((int)(((byte)(211)))), ((int)(((byte)(250)))));
            this.button_okay.Name = "button_okay";
            this.button_okay.Size = new System.Drawing.Size(75, 23);
            this.button_okay.State = Melrorix.MyControl.MyButtonState.Normal;
            this.button_okay.TabIndex = 4;
            this.button_okay.Text = "确定";
            this.button_okay.UseVisualStyleBackColor = true;
            this.button_okay.Click += new System.EventHandler(this.button_okay_Click);
            // 
            // button_cancel
            // 
            this.button_cancel.BackGroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(228)))), ((int)(((byte)(238)))));
            this.button_cancel.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(172)))), ((int)(((byte)(200)))), ((int)(((byte)(221)))));
            this.button_cancel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.button_cancel.Location = new System.Drawing.Point(231, 532);
            this.button_cancel.MouseOverColor = System.Drawing.Color.FromArgb(((int)(((byte)(156)))), ((int)(((byte)(211)))), ((int)(((byte)(250)))));
            this.button_cancel.Name = "button_cancel";
            this.button_cancel.Size = new System.Drawing.Size(75, 23);
            this.button_cancel.State = Melrorix.MyControl.MyButtonState.Normal;
            this.button_cancel.TabIndex = 4;
            this.button_cancel.Text = "取消";
            this.button_cancel.UseVisualStyleBackColor = true;
            this.button_cancel.Click += new System.EventHandler(this.button_cancel_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label2.Location = new System.Drawing.Point(15, 382);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(96, 12);
            this.label2.TabIndex = 9;
            this.label2.Text = "选择导出内容：";
            // 
            // RadioButton_ExportBasic
            // 
            this.RadioButton_ExportBasic.AutoSize = true;
            this.RadioButton_ExportBasic.Checked = true;
            this.RadioButton_ExportBasic.Location = new System.Drawing.Point(15, 402);
            this.RadioButton_ExportBasic.Name = "RadioButton_ExportBasic";
            this.RadioButton_ExportBasic.Size = new System.Drawing.Size(95, 16);
            this.RadioButton_ExportBasic.TabIndex = 8;
            this.RadioButton_ExportBasic.TabStop = true;
            this.RadioButton_ExportBasic.Text = "导出基本信息";
            this.RadioButton_ExportBasic.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.RadioButton_ExportBasic.UseVisualStyleBackColor = true;
            // 
            // myComboBox_account
            // 
            this.myComboBox_account.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.myComboBox_account.DropDownHeight = 20;
            this.myComboBox_account.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.myComboBox_account.Enabled = false;
            this.myComboBox_account.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.myComboBox_account.ForeColor = System.Drawing.Color.Black;
            this.myComboBox_account.FormattingEnabled = true;
            this.myComboBox_account.IntegralHeight = false;
            this.myComboBox_account.ItemHeight = 16;
            this.myComboBox_account.Location = new System.Drawing.Point(12, 69);
            this.myComboBox_account.Name = "myComboBox_account";
            this.myComboBox_account.Size = new System.Drawing.Size(217, 22);
            this.myComboBox_account.TabIndex = 7;
            // 
            // label_SelectAccount
            // 
            this.label_SelectAccount.AutoSize = true;
            this.label_SelectAccount.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label_SelectAccount.Location = new System.Drawing.Point(14, 44);
            this.label_SelectAccount.Name = "label_SelectAccount";
            this.label_SelectAccount.Size = new System.Drawing.Size(148, 12);
            this.label_SelectAccount.TabIndex = 6;
            this.label_SelectAccount.Text = "选择需导出的本地账户：";
            // 
            // U_ExportTreeView
            // 
            this.U_ExportTreeView.AccountId = ((long)(0));
            this.U_ExportTreeView.IsCollapse = false;
            this.U_ExportTreeView.Location = new System.Drawing.Point(14, 116);
            this.U_ExportTreeView.Margin = new System.Windows.Forms.Padding(4);
            this.U_ExportTreeView.MyUser = null;
            this.U_ExportTreeView.Name = "U_ExportTreeView";
            this.U_ExportTreeView.Size = new System.Drawing.Size(413, 254);
            this.U_ExportTreeView.TabIndex = 5;
            this.U_ExportTreeView.Paint += new System.Windows.Forms.PaintEventHandler(this.U_ExportTreeView_Paint);
            // 
            // label_line
            // 
            this.label_line.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(207)))), ((int)(((byte)(218)))), ((int)(((byte)(225)))));
            this.label_line.Location = new System.Drawing.Point(15, 513);
            this.label_line.Name = "label_line";
            this.label_line.Size = new System.Drawing.Size(407, 1);
            this.label_line.TabIndex = 13;
            // 
            // radioButton_ExportImport
            // 
            this.radioButton_ExportImport.AutoSize = true;
            this.radioButton_ExportImport.Location = new System.Drawing.Point(15, 486);
            this.radioButton_ExportImport.Name = "radioButton_ExportImport";
            this.radioButton_ExportImport.Size = new System.Drawing.Size(143, 16);
            this.radioButton_ExportImport.TabIndex = 14;
            this.radioButton_ExportImport.Text = "导出账户信息(可导入)";
            this.radioButton_ExportImport.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.radioButton_ExportImport.UseVisualStyleBackColor = true;
            // 
            // MyExportAccount
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(439, 567);
            this.CloseButton = true;
            this.Controls.Add(this.radioButton_ExportImport);
            this.Controls.Add(this.label_line);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.RadioButton_ExportBasic);
            this.Controls.Add(this.button_okay);
            this.Controls.Add(this.RadioButton_ExportInfo);
            this.Controls.Add(this.label_SelectAccount);
            this.Controls.Add(this.RadioButton_ExportStruct);
            this.Controls.Add(this.button_cancel);
            this.Controls.Add(this.myComboBox_account);
            this.Controls.Add(this.U_ExportTreeView);
            this.Controls.Add(this.label_mess);
            this.HeaderText = "导出本地账户信息";
            this.Icon = global::Melrorix.Windows.Properties.Resources.melrorix_ico;
            this.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MyExportAccount";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "导出账户信息";
            this.Load += new System.EventHandler(this.MyExportAccount_Load);
            this.Controls.SetChildIndex(this.label_mess, 0);
            this.Controls.SetChildIndex(this.U_ExportTreeView, 0);
            this.Controls.SetChildIndex(this.myComboBox_account, 0);
            this.Controls.SetChildIndex(this.button_cancel, 0);
            this.Controls.SetChildIndex(this.RadioButton_ExportStruct, 0);
            this.Controls.SetChildIndex(this.label_SelectAccount, 0);
            this.Controls.SetChildIndex(this.RadioButton_ExportInfo, 0);
            this.Controls.SetChildIndex(this.button_okay, 0);
            this.Controls.SetChildIndex(this.RadioButton_ExportBasic, 0);
            this.Controls.SetChildIndex(this.label2, 0);
            this.Controls.SetChildIndex(this.label_line, 0);
            this.Controls.SetChildIndex(this.radioButton_ExportImport, 0);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.Label label_mess;
        private Melrorix.MyControl.MyRadioButton RadioButton_ExportStruct;
        private Melrorix.MyControl.MyRadioButton RadioButton_ExportInfo;
        private Melrorix.MyControl.MyButton button_okay;
        private Melrorix.MyControl.MyButton button_cancel;
        private Melrorix.Windows.MyControl.MyExportTreeView U_ExportTreeView;
        private Melrorix.MyControl.MyComboBox myComboBox_account;
        private System.Windows.Forms.Label label_SelectAccount;
        private System.Windows.Forms.Label label2;
        private Melrorix.MyControl.MyRadioButton RadioButton_ExportBasic;
        private System.Windows.Forms.Label label_line;
        private Melrorix.MyControl.MyRadioButton radioButton_ExportImport;
    }
}
