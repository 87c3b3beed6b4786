namespace Melrorix.Windows
{
    partial class MyMessageDialog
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
            this.label1 = new System.Windows.Forms.Label();
            this.label_Text = new System.Windows.Forms.Label();
            this.label_Image = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(161)))), ((int)(((byte)(190)))), ((int)(((byte)(206)))));
            this.label1.Location = new System.Drawing.Point(20, 150);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(420, 1);
            this.label1.TabIndex = 1;
            // 
            // label_Text
            // 
            this.label_Text.Font = new System.Drawing.Font("SimSun", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.label_Text.Location = new System.Drawing.Point(78, 50);
            this.label_Text.Name = "label_Text";
            this.label_Text.Size = new System.Drawing.Size(259, 87);
            this.label_Text.TabIndex = 5;
            // 
            // label_Image
            // 
            this.label_Image.Image = global::Melrorix.Windows.Properties.Resources.icon_question;
            this.label_Image.Location = new System.Drawing.Point(20, 50);
            this.label_Image.Name = "label_Image";
            this.label_Image.Size = new System.Drawing.Size(45, 45);
            this.label_Image.TabIndex = 4;
            // 
            // MyMessageDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(360, 210);
            this.CloseButton = true;
            this.Controls.Add(this.label_Image);
            this.Controls.Add(this.label_Text);
            this.Controls.Add(this.label1);
            this.Icon = global::Melrorix.Windows.Properties.Resources.melrorix_ico;
            this.Name = "MyMessageDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.MyMessageDialog_FormClosed);
            this.Controls.SetChildIndex(this.label1, 0);
            this.Controls.SetChildIndex(this.label_Text, 0);
            this.Controls.SetChildIndex(this.label_Image, 0);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label_Image;
        public System.Windows.Forms.Label label_Text;
    }
}
