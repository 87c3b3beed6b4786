namespace Melrorix.Windows
{
    partial class Frm_AboutMelrorix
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
            this.label_Assistant = new System.Windows.Forms.Label();
            this.label_Version = new System.Windows.Forms.Label();
            this.label_Description = new System.Windows.Forms.Label();
            this.label_Company = new System.Windows.Forms.Label();
            this.label_Copyright = new System.Windows.Forms.Label();
            this.button_OK = new Melrorix.MyControl.MyButton();
            this.SuspendLayout();
            // 
            // dialogHeader1
            // 
            this.dialogHeader1.CloseBox = true;
            this.dialogHeader1.Size = new System.Drawing.Size(360, 34);
            this.dialogHeader1.Title = "关于";
            // 
            // label_Assistant
            // 
            this.label_Assistant.Location = new System.Drawing.Point(20, 50);
            this.label_Assistant.Name = "label_Assistant";
            this.label_Assistant.Size = new System.Drawing.Size(320, 18);
            this.label_Assistant.TabIndex = 0;
            this.label_Assistant.Text = "";
            // 
            // label_Version
            // 
            this.label_Version.Location = new System.Drawing.Point(20, 74);
            this.label_Version.Name = "label_Version";
            this.label_Version.Size = new System.Drawing.Size(320, 18);
            this.label_Version.TabIndex = 1;
            this.label_Version.Text = "";
            // 
            // label_Description
            // 
            this.label_Description.Location = new System.Drawing.Point(20, 98);
            this.label_Description.Name = "label_Description";
            this.label_Description.Size = new System.Drawing.Size(320, 36);
            this.label_Description.TabIndex = 2;
            this.label_Description.Text = "";
            // 
            // label_Company
            // 
            this.label_Company.Location = new System.Drawing.Point(20, 138);
            this.label_Company.Name = "label_Company";
            this.label_Company.Size = new System.Drawing.Size(320, 18);
            this.label_Company.TabIndex = 3;
            this.label_Company.Text = "";
            // 
            // label_Copyright
            // 
            this.label_Copyright.Location = new System.Drawing.Point(20, 162);
            this.label_Copyright.Name = "label_Copyright";
            this.label_Copyright.Size = new System.Drawing.Size(320, 18);
            this.label_Copyright.TabIndex = 4;
            this.label_Copyright.Text = "";
            // 
            // button_OK
            // 
            this.button_OK.BackGroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(228)))), ((int)(((byte)(238)))));
            this.button_OK.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(172)))), ((int)(((byte)(200)))), ((int)(((byte)(221)))));
            this.button_OK.Cursor = System.Windows.Forms.Cursors.Hand;
            this.button_OK.MouseOverColor = System.Drawing.Color.FromArgb(((int)(((byte)(156)))), ((int)(((byte)(211)))), ((int)(((byte)(250)))));
            this.button_OK.State = Melrorix.MyControl.MyButtonState.Normal;
            this.button_OK.UseVisualStyleBackColor = true;
            this.button_OK.Location = new System.Drawing.Point(148, 196);
            this.button_OK.Name = "button_OK";
            this.button_OK.Size = new System.Drawing.Size(64, 22);
            this.button_OK.TabIndex = 5;
            this.button_OK.Text = "确定";
            this.button_OK.Click += new System.EventHandler(this.button_OK_Click);
            // 
            // Frm_AboutMelrorix
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(360, 230);
            this.CloseButton = true;
            this.Controls.Add(this.label_Assistant);
            this.Controls.Add(this.label_Version);
            this.Controls.Add(this.label_Description);
            this.Controls.Add(this.label_Company);
            this.Controls.Add(this.label_Copyright);
            this.Controls.Add(this.button_OK);
            this.HeaderText = "关于";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Name = "Frm_AboutMelrorix";
            this.Text = "关于";
            this.Controls.SetChildIndex(this.dialogHeader1, 0);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label label_Assistant;
        private System.Windows.Forms.Label label_Version;
        private System.Windows.Forms.Label label_Description;
        private System.Windows.Forms.Label label_Company;
        private System.Windows.Forms.Label label_Copyright;
        private Melrorix.MyControl.MyButton button_OK;
    }
}
