namespace Melrorix.Windows.MyControl.Filter
{
    partial class FilterNameTextControl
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
            this.tlpText = new System.Windows.Forms.TableLayoutPanel();
            this.tbText = new Melrorix.MyControl.MyBaseTextBox();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.tlpText.SuspendLayout();
            this.SuspendLayout();
            // 
            // tlpText
            // 
            this.tlpText.ColumnCount = 1;
            this.tlpText.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpText.Controls.Add(this.tbText, 0, 0);
            this.tlpText.Controls.Add(this.textBox1, 0, 1);
            this.tlpText.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpText.Location = new System.Drawing.Point(0, 0);
            this.tlpText.Margin = new System.Windows.Forms.Padding(0);
            this.tlpText.Name = "tlpText";
            this.tlpText.RowCount = 2;
            this.tlpText.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpText.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tlpText.Size = new System.Drawing.Size(208, 149);
            this.tlpText.TabIndex = 3;
            // 
            // tbText
            // 
            this.tbText.AcceptsReturn = true;
            this.tbText.AcceptsTab = true;
            this.tbText.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbText.Location = new System.Drawing.Point(0, 0);
            this.tbText.Margin = new System.Windows.Forms.Padding(0);
            this.tbText.MaxLength = 0;
            this.tbText.Multiline = true;
            this.tbText.Name = "tbText";
            this.tbText.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.tbText.Size = new System.Drawing.Size(208, 115);
            this.tbText.TabIndex = 15;
            this.tbText.WordWrap = false;
            this.tbText.TextChanged += new System.EventHandler(this.tbText_TextChanged);
            // 
            // textBox1
            // 
            this.textBox1.BackColor = System.Drawing.Color.WhiteSmoke;
            this.textBox1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBox1.Enabled = false;
            this.textBox1.Location = new System.Drawing.Point(12, 127);
            this.textBox1.Margin = new System.Windows.Forms.Padding(12, 12, 0, 5);
            this.textBox1.Name = "textBox1";
            this.textBox1.ReadOnly = true;
            this.textBox1.Size = new System.Drawing.Size(187, 14);
            this.textBox1.TabIndex = 0;
            this.textBox1.Text = "最多可以搜1000个文本\r\n（一行一个）";
            // 
            // FilterNameTextControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.Controls.Add(this.tlpText);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "FilterNameTextControl";
            this.Size = new System.Drawing.Size(208, 149);
            this.tlpText.ResumeLayout(false);
            this.tlpText.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.TableLayoutPanel tlpText;
        private System.Windows.Forms.TextBox textBox1;
        public Melrorix.MyControl.MyBaseTextBox tbText;
    }
}
