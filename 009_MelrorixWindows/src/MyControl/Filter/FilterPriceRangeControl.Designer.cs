namespace Melrorix.Windows.MyControl.Filter
{
    partial class FilterPriceRangeControl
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
            this.components = new System.ComponentModel.Container();
            this.tlpPrice = new System.Windows.Forms.TableLayoutPanel();
            this.cbUseGroupPrice = new Melrorix.MyControl.MyControl.MyCheckBox(this.components);
            this.cbUseKeywordPrice = new Melrorix.MyControl.MyControl.MyCheckBox(this.components);
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.tbLowPrice = new Melrorix.MyControl.MyBaseTextBox();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.tbHighPrice = new Melrorix.MyControl.MyBaseTextBox();
            this.tlpPrice.SuspendLayout();
            this.flowLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tlpPrice
            // 
            this.tlpPrice.AutoSize = true;
            this.tlpPrice.ColumnCount = 1;
            this.tlpPrice.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpPrice.Controls.Add(this.cbUseGroupPrice, 0, 1);
            this.tlpPrice.Controls.Add(this.cbUseKeywordPrice, 0, 2);
            this.tlpPrice.Controls.Add(this.flowLayoutPanel1, 0, 0);
            this.tlpPrice.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpPrice.Location = new System.Drawing.Point(0, 0);
            this.tlpPrice.Margin = new System.Windows.Forms.Padding(0);
            this.tlpPrice.Name = "tlpPrice";
            this.tlpPrice.Padding = new System.Windows.Forms.Padding(6, 2, 0, 0);
            this.tlpPrice.RowCount = 3;
            this.tlpPrice.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpPrice.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpPrice.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpPrice.Size = new System.Drawing.Size(200, 84);
            this.tlpPrice.TabIndex = 3;
            // 
            // cbUseGroupPrice
            // 
            this.cbUseGroupPrice.AChilds = null;
            this.cbUseGroupPrice.AParent = null;
            this.cbUseGroupPrice.AutoSize = true;
            this.cbUseGroupPrice.Checked = true;
            this.cbUseGroupPrice.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbUseGroupPrice.Location = new System.Drawing.Point(9, 38);
            this.cbUseGroupPrice.Margin = new System.Windows.Forms.Padding(3, 6, 3, 3);
            this.cbUseGroupPrice.Name = "cbUseGroupPrice";
            this.cbUseGroupPrice.Size = new System.Drawing.Size(84, 16);
            this.cbUseGroupPrice.SkipParent = false;
            this.cbUseGroupPrice.TabIndex = 0;
            this.cbUseGroupPrice.Text = "使用组出价";
            this.cbUseGroupPrice.UseVisualStyleBackColor = true;
            // 
            // cbUseKeywordPrice
            // 
            this.cbUseKeywordPrice.AChilds = null;
            this.cbUseKeywordPrice.AParent = null;
            this.cbUseKeywordPrice.AutoSize = true;
            this.cbUseKeywordPrice.Checked = true;
            this.cbUseKeywordPrice.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbUseKeywordPrice.Location = new System.Drawing.Point(9, 63);
            this.cbUseKeywordPrice.Margin = new System.Windows.Forms.Padding(3, 6, 3, 3);
            this.cbUseKeywordPrice.Name = "cbUseKeywordPrice";
            this.cbUseKeywordPrice.Size = new System.Drawing.Size(108, 16);
            this.cbUseKeywordPrice.SkipParent = false;
            this.cbUseKeywordPrice.TabIndex = 1;
            this.cbUseKeywordPrice.Text = "使用关键词出价";
            this.cbUseKeywordPrice.UseVisualStyleBackColor = true;
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.Controls.Add(this.tbLowPrice);
            this.flowLayoutPanel1.Controls.Add(this.textBox1);
            this.flowLayoutPanel1.Controls.Add(this.tbHighPrice);
            this.flowLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowLayoutPanel1.Location = new System.Drawing.Point(6, 2);
            this.flowLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(194, 30);
            this.flowLayoutPanel1.TabIndex = 2;
            // 
            // tbLowPrice
            // 
            this.tbLowPrice.Location = new System.Drawing.Point(3, 3);
            this.tbLowPrice.Name = "tbLowPrice";
            this.tbLowPrice.Size = new System.Drawing.Size(50, 21);
            this.tbLowPrice.TabIndex = 0;
            this.tbLowPrice.TextChanged += new System.EventHandler(this.tbLowPrice_TextChanged);
            // 
            // textBox1
            // 
            this.textBox1.BackColor = System.Drawing.Color.WhiteSmoke;
            this.textBox1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBox1.Location = new System.Drawing.Point(59, 6);
            this.textBox1.Margin = new System.Windows.Forms.Padding(3, 6, 0, 0);
            this.textBox1.Name = "textBox1";
            this.textBox1.ReadOnly = true;
            this.textBox1.Size = new System.Drawing.Size(26, 14);
            this.textBox1.TabIndex = 1;
            this.textBox1.Text = "-至-";
            // 
            // tbHighPrice
            // 
            this.tbHighPrice.Location = new System.Drawing.Point(88, 3);
            this.tbHighPrice.Name = "tbHighPrice";
            this.tbHighPrice.Size = new System.Drawing.Size(50, 21);
            this.tbHighPrice.TabIndex = 2;
            this.tbHighPrice.TextChanged += new System.EventHandler(this.tbHighPrice_TextChanged);
            // 
            // FilterPriceRangeControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.Controls.Add(this.tlpPrice);
            this.Name = "FilterPriceRangeControl";
            this.Size = new System.Drawing.Size(200, 84);
            this.tlpPrice.ResumeLayout(false);
            this.tlpPrice.PerformLayout();
            this.flowLayoutPanel1.ResumeLayout(false);
            this.flowLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tlpPrice;
        private Melrorix.MyControl.MyControl.MyCheckBox cbUseGroupPrice;
        private Melrorix.MyControl.MyControl.MyCheckBox cbUseKeywordPrice;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private Melrorix.MyControl.MyBaseTextBox tbLowPrice;
        private System.Windows.Forms.TextBox textBox1;
        private Melrorix.MyControl.MyBaseTextBox tbHighPrice;
    }
}
