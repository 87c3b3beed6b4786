namespace Melrorix.MyControl.MyControl
{
    partial class DialogHeader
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
            this.btnMax = new Melrorix.MyControl.MyControl.HeaderButton();
            this.btnMin = new Melrorix.MyControl.MyControl.HeaderButton();
            this.btnClose = new Melrorix.MyControl.MyControl.HeaderButton();
            this.header11 = new Melrorix.MyControl.MyControl.Header1();
            this.SuspendLayout();
            // 
            // btnMax
            // 
            this.btnMax.ArcHeight = 6;
            this.btnMax.ArcWidth = 6;
            this.btnMax.BackColor = System.Drawing.Color.FromArgb(50, 120, 172);
            this.btnMax.Image = Melrorix.MyControl.Properties.Resources.max;
            this.btnMax.Location = new System.Drawing.Point(354, 2);
            this.btnMax.Margin = new System.Windows.Forms.Padding(0);
            this.btnMax.Name = "btnMax";
            this.btnMax.Size = new System.Drawing.Size(20, 25);
            this.btnMax.TabIndex = 3;
            this.btnMax.Click += new System.EventHandler(this.button_Click);
            // 
            // btnMin
            // 
            this.btnMin.ArcHeight = 6;
            this.btnMin.ArcWidth = 6;
            this.btnMin.BackColor = System.Drawing.Color.FromArgb(50, 120, 172);
            this.btnMin.Image = Melrorix.MyControl.Properties.Resources.min;
            this.btnMin.Location = new System.Drawing.Point(334, 2);
            this.btnMin.Margin = new System.Windows.Forms.Padding(0);
            this.btnMin.Name = "btnMin";
            this.btnMin.Size = new System.Drawing.Size(20, 25);
            this.btnMin.TabIndex = 2;
            this.btnMin.Click += new System.EventHandler(this.button_Click);
            // 
            // btnClose
            // 
            this.btnClose.ArcHeight = 6;
            this.btnClose.ArcWidth = 6;
            this.btnClose.BackColor = System.Drawing.Color.FromArgb(50, 120, 172);
            this.btnClose.Image = Melrorix.MyControl.Properties.Resources.close;
            this.btnClose.Location = new System.Drawing.Point(374, 2);
            this.btnClose.Margin = new System.Windows.Forms.Padding(0);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(20, 25);
            this.btnClose.TabIndex = 1;
            this.btnClose.Click += new System.EventHandler(this.button_Click);
            // 
            // header11
            // 
            this.header11.ArcHeight = 6;
            this.header11.ArcWidth = 6;
            this.header11.Dock = System.Windows.Forms.DockStyle.Fill;
            this.header11.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.header11.IconSize = 0;
            this.header11.Location = new System.Drawing.Point(0, 0);
            this.header11.Logo = null;
            this.header11.Name = "header11";
            this.header11.Size = new System.Drawing.Size(400, 30);
            this.header11.TabIndex = 0;
            this.header11.Text = "header11";
            this.header11.Title = "弹出窗口";
            this.header11.SizeChanged += new System.EventHandler(this.header11_SizeChanged);
            this.header11.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.header_MouseDoubleClick);
            this.header11.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Main_MouseDown);
            this.header11.MouseMove += new System.Windows.Forms.MouseEventHandler(this.Main_MouseMove);
            this.header11.MouseUp += new System.Windows.Forms.MouseEventHandler(this.Main_MouseUp);
            // 
            // DialogHeader
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(255, 192, 192);
            this.Controls.Add(this.btnMax);
            this.Controls.Add(this.btnMin);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.header11);
            this.Name = "DialogHeader";
            this.Size = new System.Drawing.Size(400, 30);
            this.ResumeLayout(false);
        }

        private Header1 header11;
        private HeaderButton btnClose;
        private HeaderButton btnMin;
        private HeaderButton btnMax;
    }
}
