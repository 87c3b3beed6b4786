namespace Melrorix.Windows
{
    partial class MyURLChoose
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
            this.listBox_URL = new System.Windows.Forms.ListBox();
            this.button_OK = new Melrorix.MyControl.MyButton();
            this.button_Cancel = new Melrorix.MyControl.MyButton();
            this.SuspendLayout();
            // 
            // listBox_URL
            // 
            this.listBox_URL.Location = new System.Drawing.Point(12, 45);
            this.listBox_URL.Name = "listBox_URL";
            this.listBox_URL.Size = new System.Drawing.Size(296, 184);
            this.listBox_URL.TabIndex = 0;
            this.listBox_URL.DoubleClick += new System.EventHandler(this.button_OK_Click);
            // 
            // button_OK
            // 
            this.button_OK.Location = new System.Drawing.Point(80, 240);
            this.button_OK.Name = "button_OK";
            this.button_OK.Size = new System.Drawing.Size(64, 22);
            this.button_OK.TabIndex = 1;
            this.button_OK.Text = "确定";
            this.button_OK.Click += new System.EventHandler(this.button_OK_Click);
            // 
            // button_Cancel
            // 
            this.button_Cancel.Location = new System.Drawing.Point(170, 240);
            this.button_Cancel.Name = "button_Cancel";
            this.button_Cancel.Size = new System.Drawing.Size(64, 22);
            this.button_Cancel.TabIndex = 2;
            this.button_Cancel.Text = "取消";
            this.button_Cancel.Click += new System.EventHandler(this.button_Cancel_Click);
            // 
            // MyURLChoose
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(320, 275);
            this.CloseButton = true;
            this.Controls.Add(this.listBox_URL);
            this.Controls.Add(this.button_OK);
            this.Controls.Add(this.button_Cancel);
            this.HeaderText = "选择网址";
            this.Name = "MyURLChoose";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "选择网址";
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.ListBox listBox_URL;
        private Melrorix.MyControl.MyButton button_OK;
        private Melrorix.MyControl.MyButton button_Cancel;
    }
}
