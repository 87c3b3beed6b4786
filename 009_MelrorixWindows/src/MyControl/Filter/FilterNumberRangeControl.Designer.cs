namespace Melrorix.Windows.MyControl.Filter
{
    partial class FilterNumberRangeControl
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
            this.flpItems = new System.Windows.Forms.FlowLayoutPanel();
            this.tbLowPrice = new Melrorix.MyControl.MyBaseTextBox();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.tbHighPrice = new Melrorix.MyControl.MyBaseTextBox();
            this.flpItems.SuspendLayout();
            this.SuspendLayout();
            // 
            // flpItems
            // 
            this.flpItems.Controls.Add(this.tbLowPrice);
            this.flpItems.Controls.Add(this.textBox1);
            this.flpItems.Controls.Add(this.tbHighPrice);
            this.flpItems.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flpItems.Location = new System.Drawing.Point(0, 0);
            this.flpItems.Margin = new System.Windows.Forms.Padding(0);
            this.flpItems.Name = "flpItems";
            this.flpItems.Padding = new System.Windows.Forms.Padding(6, 0, 0, 0);
            this.flpItems.Size = new System.Drawing.Size(200, 27);
            this.flpItems.TabIndex = 3;
            // 
            // tbLowPrice
            // 
            this.tbLowPrice.Location = new System.Drawing.Point(9, 3);
            this.tbLowPrice.Name = "tbLowPrice";
            this.tbLowPrice.Size = new System.Drawing.Size(50, 21);
            this.tbLowPrice.TabIndex = 3;
            this.tbLowPrice.TextChanged += new System.EventHandler(this.tbLowPrice_TextChanged);
            // 
            // textBox1
            // 
            this.textBox1.BackColor = System.Drawing.Color.WhiteSmoke;
            this.textBox1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBox1.Location = new System.Drawing.Point(65, 6);
            this.textBox1.Margin = new System.Windows.Forms.Padding(3, 6, 0, 0);
            this.textBox1.Name = "textBox1";
            this.textBox1.ReadOnly = true;
            this.textBox1.Size = new System.Drawing.Size(26, 14);
            this.textBox1.TabIndex = 4;
            this.textBox1.Text = "-至-";
            // 
            // tbHighPrice
            // 
            this.tbHighPrice.Location = new System.Drawing.Point(94, 3);
            this.tbHighPrice.Name = "tbHighPrice";
            this.tbHighPrice.Size = new System.Drawing.Size(50, 21);
            this.tbHighPrice.TabIndex = 5;
            this.tbHighPrice.TextChanged += new System.EventHandler(this.tbHighPrice_TextChanged);
            // 
            // FilterNumberRangeControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.Controls.Add(this.flpItems);
            this.Name = "FilterNumberRangeControl";
            this.Size = new System.Drawing.Size(200, 27);
            this.flpItems.ResumeLayout(false);
            this.flpItems.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.FlowLayoutPanel flpItems;
        private Melrorix.MyControl.MyBaseTextBox tbLowPrice;
        private System.Windows.Forms.TextBox textBox1;
        private Melrorix.MyControl.MyBaseTextBox tbHighPrice;
    }
}
