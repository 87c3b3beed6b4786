namespace Melrorix.Windows
{
    partial class FilterUrlTextPopupForm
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
            this.lbDescription = new System.Windows.Forms.Label();
            this.cbTypes = new Melrorix.MyControl.MyComboBox();
            this.tbText = new Melrorix.MyControl.MyBaseTextBox();
            this.lbTip = new System.Windows.Forms.Label();
            this.btConfirm = new Melrorix.MyControl.MyButton();
            this.btCancel = new Melrorix.MyControl.MyButton();
            this.SuspendLayout();
            // 
            // lbDescription
            // 
            this.lbDescription.AutoSize = true;
            this.lbDescription.Location = new System.Drawing.Point(10, 15);
            this.lbDescription.Name = "lbDescription";
            this.lbDescription.Text = "URL";
            // 
            // cbTypes
            // 
            this.cbTypes.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbTypes.Items.AddRange(new object[] { "包含", "等于", "不包含", "不等于" });
            this.cbTypes.Location = new System.Drawing.Point(110, 11);
            this.cbTypes.Name = "cbTypes";
            this.cbTypes.Size = new System.Drawing.Size(87, 22);
            this.cbTypes.TabIndex = 1;
            // 
            // tbText
            // 
            this.tbText.AcceptsReturn = true;
            this.tbText.Location = new System.Drawing.Point(10, 42);
            this.tbText.MaxLength = 0;
            this.tbText.Multiline = true;
            this.tbText.Name = "tbText";
            this.tbText.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.tbText.Size = new System.Drawing.Size(187, 150);
            this.tbText.TabIndex = 2;
            this.tbText.WordWrap = false;
            // 
            // lbTip
            // 
            this.lbTip.Location = new System.Drawing.Point(10, 197);
            this.lbTip.Name = "lbTip";
            this.lbTip.Size = new System.Drawing.Size(187, 28);
            this.lbTip.Text = "一行一个URL";
            // 
            // btConfirm
            // 
            this.btConfirm.Location = new System.Drawing.Point(30, 235);
            this.btConfirm.Name = "btConfirm";
            this.btConfirm.Size = new System.Drawing.Size(60, 23);
            this.btConfirm.TabIndex = 3;
            this.btConfirm.Text = "确定";
            this.btConfirm.Click += new System.EventHandler(this.btConfirm_Click);
            // 
            // btCancel
            // 
            this.btCancel.Location = new System.Drawing.Point(110, 235);
            this.btCancel.Name = "btCancel";
            this.btCancel.Size = new System.Drawing.Size(60, 23);
            this.btCancel.TabIndex = 4;
            this.btCancel.Text = "取消";
            this.btCancel.Click += new System.EventHandler(this.btCancel_Click);
            // 
            // FilterUrlTextPopupForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.lbDescription);
            this.Controls.Add(this.cbTypes);
            this.Controls.Add(this.tbText);
            this.Controls.Add(this.lbTip);
            this.Controls.Add(this.btConfirm);
            this.Controls.Add(this.btCancel);
            this.Name = "FilterUrlTextPopupForm";
            this.Size = new System.Drawing.Size(207, 270);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label lbDescription;
        private Melrorix.MyControl.MyComboBox cbTypes;
        private Melrorix.MyControl.MyBaseTextBox tbText;
        private System.Windows.Forms.Label lbTip;
        private Melrorix.MyControl.MyButton btConfirm;
        private Melrorix.MyControl.MyButton btCancel;
    }
}
