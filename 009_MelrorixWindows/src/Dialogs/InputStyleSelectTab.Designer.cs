namespace Melrorix.Windows.InputStyle
{
    partial class InputStyleSelectTab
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
            this.tabControl = new System.Windows.Forms.TabControl();
            this.tabNew = new System.Windows.Forms.TabPage();
            this.tabAlready = new System.Windows.Forms.TabPage();
            this.newInputStyle = new Melrorix.Windows.InputStyle.NewInputStyle();
            this.alreadyInputStyle = new Melrorix.Windows.InputStyle.AlreadyInputStyle();
            this.tabControl.SuspendLayout();
            this.tabNew.SuspendLayout();
            this.tabAlready.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl
            // 
            this.tabControl.Controls.Add(this.tabNew);
            this.tabControl.Controls.Add(this.tabAlready);
            this.tabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;
            this.tabControl.TabIndex = 0;
            this.tabControl.SelectedIndexChanged += new System.EventHandler(this.tabControl_SelectedIndexChanged);
            // 
            // tabNew
            // 
            this.tabNew.Controls.Add(this.newInputStyle);
            this.tabNew.Name = "tabNew";
            this.tabNew.Text = "新建高级样式";
            // 
            // tabAlready
            // 
            this.tabAlready.Controls.Add(this.alreadyInputStyle);
            this.tabAlready.Name = "tabAlready";
            this.tabAlready.Text = "选择已有样式";
            // 
            // newInputStyle
            // 
            this.newInputStyle.Dock = System.Windows.Forms.DockStyle.Fill;
            this.newInputStyle.Name = "newInputStyle";
            // 
            // alreadyInputStyle
            // 
            this.alreadyInputStyle.Dock = System.Windows.Forms.DockStyle.Fill;
            this.alreadyInputStyle.Name = "alreadyInputStyle";
            // 
            // InputStyleSelectTab
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tabControl);
            this.Name = "InputStyleSelectTab";
            this.Size = new System.Drawing.Size(735, 354);
            this.tabControl.ResumeLayout(false);
            this.tabNew.ResumeLayout(false);
            this.tabAlready.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.TabControl tabControl;
        private System.Windows.Forms.TabPage tabNew;
        private System.Windows.Forms.TabPage tabAlready;
        private Melrorix.Windows.InputStyle.NewInputStyle newInputStyle;
        private Melrorix.Windows.InputStyle.AlreadyInputStyle alreadyInputStyle;
    }
}
