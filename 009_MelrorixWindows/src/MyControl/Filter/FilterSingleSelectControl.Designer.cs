namespace Melrorix.Windows.MyControl.Filter
{
    partial class FilterSingleSelectControl
    {
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.panel1 = new System.Windows.Forms.Panel();
            this.rdbtSencond = new System.Windows.Forms.RadioButton();
            this.rdbtFirst = new System.Windows.Forms.RadioButton();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.rdbtSencond);
            this.panel1.Controls.Add(this.rdbtFirst);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Margin = new System.Windows.Forms.Padding(0);
            this.panel1.Name = "panel1";
            this.panel1.Padding = new System.Windows.Forms.Padding(12, 0, 0, 0);
            this.panel1.Size = new System.Drawing.Size(200, 46);
            this.panel1.TabIndex = 4;
            // 
            // rdbtSencond
            // 
            this.rdbtSencond.AutoSize = true;
            this.rdbtSencond.Location = new System.Drawing.Point(14, 27);
            this.rdbtSencond.Name = "rdbtSencond";
            this.rdbtSencond.Size = new System.Drawing.Size(14, 13);
            this.rdbtSencond.TabIndex = 1;
            this.rdbtSencond.TabStop = true;
            this.rdbtSencond.UseVisualStyleBackColor = true;
            // 
            // rdbtFirst
            // 
            this.rdbtFirst.AutoSize = true;
            this.rdbtFirst.Location = new System.Drawing.Point(14, 3);
            this.rdbtFirst.Name = "rdbtFirst";
            this.rdbtFirst.Size = new System.Drawing.Size(14, 13);
            this.rdbtFirst.TabIndex = 0;
            this.rdbtFirst.TabStop = true;
            this.rdbtFirst.UseVisualStyleBackColor = true;
            // 
            // FilterSingleSelectControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.Controls.Add(this.panel1);
            this.Name = "FilterSingleSelectControl";
            this.Size = new System.Drawing.Size(200, 46);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.RadioButton rdbtSencond;
        private System.Windows.Forms.RadioButton rdbtFirst;

    }
}
