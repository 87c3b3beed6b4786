namespace Melrorix.Windows
{
    partial class MyKeyWordAdds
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
            this.panel1 = new System.Windows.Forms.Panel();
            this.label_Warning = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.button_sueecccd = new Melrorix.MyControl.MyButton();
            this.button_cancel = new Melrorix.MyControl.MyButton();
            this.button_next = new Melrorix.MyControl.MyButton();
            this.mainPanel = new System.Windows.Forms.Panel();
            this.myKeyWordAdds2 = new Melrorix.Windows.MyControl.MyKeyWordAdds2();
            this.myKeyWordAdds1 = new Melrorix.Windows.MyControl.MyKeyWordAdds1();
            this.panel1.SuspendLayout();
            this.mainPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.label_Warning);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.button_sueecccd);
            this.panel1.Controls.Add(this.button_cancel);
            this.panel1.Controls.Add(this.button_next);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 560);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(895, 45);
            this.panel1.TabIndex = 2;
            // 
            // label_Warning
            // 
            this.label_Warning.AutoSize = true;
            this.label_Warning.BackColor = System.Drawing.Color.White;
            this.label_Warning.ForeColor = System.Drawing.Color.Red;
            this.label_Warning.Location = new System.Drawing.Point(26, 14);
            this.label_Warning.Name = "label_Warning";
            this.label_Warning.Size = new System.Drawing.Size(0, 12);
            this.label_Warning.TabIndex = 18;
            // 
            // label1
            // 
            this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.label1.BackColor = System.Drawing.Color.FromArgb(207, 218, 225);
            this.label1.Location = new System.Drawing.Point(17, 10);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(864, 1);
            this.label1.TabIndex = 17;
            // 
            // button_sueecccd
            // 
            this.button_sueecccd.BackGroundColor = System.Drawing.Color.FromArgb(210, 228, 238);
            this.button_sueecccd.BorderColor = System.Drawing.Color.FromArgb(172, 200, 221);
            this.button_sueecccd.Cursor = System.Windows.Forms.Cursors.Hand;
            this.button_sueecccd.Enabled = false;
            this.button_sueecccd.Location = new System.Drawing.Point(500, 18);
            this.button_sueecccd.MouseOverColor = System.Drawing.Color.FromArgb(156, 211, 250);
            this.button_sueecccd.Name = "button_sueecccd";
            this.button_sueecccd.Size = new System.Drawing.Size(75, 23);
            this.button_sueecccd.State = Melrorix.MyControl.MyButtonState.Normal;
            this.button_sueecccd.TabIndex = 15;
            this.button_sueecccd.Text = "完 成";
            this.button_sueecccd.UseVisualStyleBackColor = true;
            this.button_sueecccd.Visible = false;
            this.button_sueecccd.Click += new System.EventHandler(this.button_sueecccd_Click);
            // 
            // button_cancel
            // 
            this.button_cancel.BackGroundColor = System.Drawing.Color.FromArgb(210, 228, 238);
            this.button_cancel.BorderColor = System.Drawing.Color.FromArgb(172, 200, 221);
            this.button_cancel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.button_cancel.Location = new System.Drawing.Point(400, 18);
            this.button_cancel.MouseOverColor = System.Drawing.Color.FromArgb(156, 211, 250);
            this.button_cancel.Name = "button_cancel";
            this.button_cancel.Size = new System.Drawing.Size(75, 23);
            this.button_cancel.State = Melrorix.MyControl.MyButtonState.Normal;
            this.button_cancel.TabIndex = 16;
            this.button_cancel.Text = "取 消";
            this.button_cancel.UseVisualStyleBackColor = true;
            this.button_cancel.Click += new System.EventHandler(this.button_cancel_Click);
            // 
            // button_next
            // 
            this.button_next.BackGroundColor = System.Drawing.Color.FromArgb(210, 228, 238);
            this.button_next.BorderColor = System.Drawing.Color.FromArgb(172, 200, 221);
            this.button_next.Cursor = System.Windows.Forms.Cursors.Hand;
            this.button_next.Location = new System.Drawing.Point(300, 18);
            this.button_next.MouseOverColor = System.Drawing.Color.FromArgb(156, 211, 250);
            this.button_next.Name = "button_next";
            this.button_next.Size = new System.Drawing.Size(75, 23);
            this.button_next.State = Melrorix.MyControl.MyButtonState.Normal;
            this.button_next.TabIndex = 13;
            this.button_next.Text = "下一页";
            this.button_next.UseVisualStyleBackColor = true;
            this.button_next.Click += new System.EventHandler(this.button_next_Click);
            // 
            // mainPanel
            // 
            this.mainPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.mainPanel.BackColor = System.Drawing.Color.White;
            this.mainPanel.Controls.Add(this.myKeyWordAdds2);
            this.mainPanel.Controls.Add(this.myKeyWordAdds1);
            this.mainPanel.Controls.Add(this.panel1);
            this.mainPanel.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.mainPanel.Location = new System.Drawing.Point(2, 34);
            this.mainPanel.Margin = new System.Windows.Forms.Padding(0);
            this.mainPanel.MaximumSize = new System.Drawing.Size(895, 605);
            this.mainPanel.MinimumSize = new System.Drawing.Size(895, 605);
            this.mainPanel.Name = "mainPanel";
            this.mainPanel.Size = new System.Drawing.Size(895, 605);
            this.mainPanel.TabIndex = 1;
            // 
            // myKeyWordAdds2
            // 
            this.myKeyWordAdds2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myKeyWordAdds2.Location = new System.Drawing.Point(0, 0);
            this.myKeyWordAdds2.Margin = new System.Windows.Forms.Padding(0);
            this.myKeyWordAdds2.Name = "myKeyWordAdds2";
            this.myKeyWordAdds2.Size = new System.Drawing.Size(895, 560);
            this.myKeyWordAdds2.TabIndex = 0;
            // 
            // myKeyWordAdds1
            // 
            this.myKeyWordAdds1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myKeyWordAdds1.Location = new System.Drawing.Point(0, 0);
            this.myKeyWordAdds1.Name = "myKeyWordAdds1";
            this.myKeyWordAdds1.Size = new System.Drawing.Size(895, 560);
            this.myKeyWordAdds1.TabIndex = 0;
            // 
            // MyKeyWordAdds
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(900, 645);
            this.CloseButton = true;
            this.Controls.Add(this.mainPanel);
            this.HeaderText = "添加/更新多个关键词";
            this.Icon = Melrorix.Windows.Properties.Resources.melrorix_ico;
            this.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(900, 645);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(900, 645);
            this.Name = "MyKeyWordAdds";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "添加/更新多个关键词";
            this.Load += new System.EventHandler(this.MyKeyWordAdds_Load);
            this.Controls.SetChildIndex(this.mainPanel, 0);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.mainPanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.Panel panel1;
        private Melrorix.MyControl.MyButton button_sueecccd;
        private Melrorix.MyControl.MyButton button_cancel;
        private Melrorix.MyControl.MyButton button_next;
        private Melrorix.Windows.MyControl.MyKeyWordAdds1 myKeyWordAdds1;
        private Melrorix.Windows.MyControl.MyKeyWordAdds2 myKeyWordAdds2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label_Warning;
        private System.Windows.Forms.Panel mainPanel;
    }
}
