namespace Melrorix.Windows.MyControl.Filter
{
    partial class FilterMultiSelectControl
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
            this.pnItems = new System.Windows.Forms.Panel();
            this.SuspendLayout();
            // 
            // pnItems
            // 
            this.pnItems.AutoSize = true;
            this.pnItems.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnItems.Location = new System.Drawing.Point(0, 0);
            this.pnItems.Margin = new System.Windows.Forms.Padding(0);
            this.pnItems.Name = "pnItems";
            this.pnItems.Size = new System.Drawing.Size(200, 150);
            this.pnItems.TabIndex = 3;
            // 
            // FilterMultiSelectControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.Controls.Add(this.pnItems);
            this.Name = "FilterMultiSelectControl";
            this.Size = new System.Drawing.Size(200, 150);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Panel pnItems;
    }
}
