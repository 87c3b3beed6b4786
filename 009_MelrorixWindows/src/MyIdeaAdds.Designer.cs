namespace Melrorix.Windows
{
    partial class MyIdeaAdds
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
            this.button_success = new Melrorix.MyControl.MyButton();
            this.button_cancel = new Melrorix.MyControl.MyButton();
            this.button_next = new Melrorix.MyControl.MyButton();
            this.mainPanel = new System.Windows.Forms.Panel();
            this.myIdeaAddsNew2 = new Melrorix.Windows.MyControl.MyIdeaAdds2();
            this.myIdeaAddsNew1 = new Melrorix.Windows.MyControl.MyIdeaAdds1();
            this.panel1.SuspendLayout();
            this.mainPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.label_Warning);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.button_success);
            this.panel1.Controls.Add(this.button_cancel);
            this.panel1.Controls.Add(this.button_next);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 559);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(894, 45);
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
            this.label1.BackColor = System.Drawing.Color.FromArgb(207, 218, 225);
            this.label1.Location = new System.Drawing.Point(10, 10);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(870, 1);
            this.label1.TabIndex = 17;
            // 
            // button_success
            // 
            this.button_success.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.button_success.BackGroundColor = System.Drawing.Color.FromArgb(210, 228, 238);
            this.button_success.BorderColor = System.Drawing.Color.FromArgb(172, 200, 221);
            this.button_success.Cursor = System.Windows.Forms.Cursors.Hand;
            this.button_success.Enabled = false;
            this.button_success.Location = new System.Drawing.Point(500, 20);
            this.button_success.MouseOverColor = System.Drawing.Color.FromArgb(156, 211, 250);
            this.button_success.Name = "button_sueecccd";
            this.button_success.Size = new System.Drawing.Size(75, 23);
            this.button_success.State = Melrorix.MyControl.MyButtonState.Normal;
            this.button_success.TabIndex = 15;
            this.button_success.Text = "完 成";
            this.button_success.UseVisualStyleBackColor = true;
            this.button_success.Visible = false;
            this.button_success.Click += new System.EventHandler(this.button_sueecccd_Click);
            // 
            // button_cancel
            // 
            this.button_cancel.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.button_cancel.BackGroundColor = System.Drawing.Color.FromArgb(210, 228, 238);
            this.button_cancel.BorderColor = System.Drawing.Color.FromArgb(172, 200, 221);
            this.button_cancel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.button_cancel.Location = new System.Drawing.Point(400, 20);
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
            this.button_next.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.button_next.BackGroundColor = System.Drawing.Color.FromArgb(210, 228, 238);
            this.button_next.BorderColor = System.Drawing.Color.FromArgb(172, 200, 221);
            this.button_next.Cursor = System.Windows.Forms.Cursors.Hand;
            this.button_next.Location = new System.Drawing.Point(300, 20);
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
            this.mainPanel.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.mainPanel.Controls.Add(this.myIdeaAddsNew2);
            this.mainPanel.Controls.Add(this.myIdeaAddsNew1);
            this.mainPanel.Controls.Add(this.panel1);
            this.mainPanel.Font = new System.Drawing.Font("SimSun", 9F);
            this.mainPanel.Location = new System.Drawing.Point(2, 34);
            this.mainPanel.Margin = new System.Windows.Forms.Padding(0);
            this.mainPanel.Name = "mainPanel";
            this.mainPanel.Size = new System.Drawing.Size(894, 604);
            this.mainPanel.TabIndex = 1;
            // 
            // myIdeaAddsNew2
            // 
            this.myIdeaAddsNew2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myIdeaAddsNew2.Location = new System.Drawing.Point(0, 0);
            this.myIdeaAddsNew2.Name = "myIdeaAddsNew2";
            this.myIdeaAddsNew2.Size = new System.Drawing.Size(894, 559);
            this.myIdeaAddsNew2.TabIndex = 0;
            // 
            // myIdeaAddsNew1
            // 
            this.myIdeaAddsNew1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myIdeaAddsNew1.Location = new System.Drawing.Point(0, 0);
            this.myIdeaAddsNew1.Margin = new System.Windows.Forms.Padding(0);
            this.myIdeaAddsNew1.Name = "myIdeaAddsNew1";
            this.myIdeaAddsNew1.Size = new System.Drawing.Size(894, 559);
            this.myIdeaAddsNew1.TabIndex = 0;
            // 
            // MyIdeaAdds
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(900, 645);
            this.CloseButton = true;
            this.Controls.Add(this.mainPanel);
            this.HeaderText = "添加或更新多个创意";
            this.Icon = Melrorix.Windows.Properties.Resources.melrorix_ico;
            this.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(900, 645);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(900, 645);
            this.Name = "MyIdeaAdds";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "添加或更新多个创意";
            this.Load += new System.EventHandler(this.MyKeyWordAdds_Load);
            this.Controls.SetChildIndex(this.mainPanel, 0);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.mainPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Panel panel1;
        private Melrorix.MyControl.MyButton button_success;
        private Melrorix.MyControl.MyButton button_cancel;
        private Melrorix.MyControl.MyButton button_next;
        private Melrorix.Windows.MyControl.MyIdeaAdds1 myIdeaAddsNew1;
        private Melrorix.Windows.MyControl.MyIdeaAdds2 myIdeaAddsNew2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label_Warning;
        private System.Windows.Forms.Panel mainPanel;
    }
}
