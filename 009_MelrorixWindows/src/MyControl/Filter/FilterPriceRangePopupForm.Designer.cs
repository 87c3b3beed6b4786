namespace Melrorix.Windows.MyControl.Filter
{
    partial class FilterPriceRangePopupForm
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
            this.components = new System.ComponentModel.Container();
            this.tlpMain = new System.Windows.Forms.TableLayoutPanel();
            this.lbDescription = new System.Windows.Forms.Label();
            this.tlpButtons = new System.Windows.Forms.TableLayoutPanel();
            this.flpButtons = new System.Windows.Forms.FlowLayoutPanel();
            this.btConfirm = new Melrorix.MyControl.MyButton();
            this.btCancel = new Melrorix.MyControl.MyButton();
            this.tlpPrice = new System.Windows.Forms.TableLayoutPanel();
            this.cbUseGroupPrice = new Melrorix.MyControl.MyControl.MyCheckBox(this.components);
            this.cbUseKeywordPrice = new Melrorix.MyControl.MyControl.MyCheckBox(this.components);
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.tbLowPrice = new Melrorix.MyControl.MyBaseTextBox();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.tbHighPrice = new Melrorix.MyControl.MyBaseTextBox();
            this.filterTemplateClickControl1 = new FilterTemplateClickControl();
            this.lbSplitter = new System.Windows.Forms.Label();
            this.tlpMain.SuspendLayout();
            this.tlpButtons.SuspendLayout();
            this.flpButtons.SuspendLayout();
            this.tlpPrice.SuspendLayout();
            this.flowLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tlpMain
            // 
            this.tlpMain.ColumnCount = 3;
            this.tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 10F));
            this.tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 10F));
            this.tlpMain.Controls.Add(this.lbDescription, 1, 0);
            this.tlpMain.Controls.Add(this.tlpPrice, 1, 1);
            this.tlpMain.Controls.Add(this.tlpButtons, 1, 2);
            this.tlpMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpMain.Location = new System.Drawing.Point(3, 3);
            this.tlpMain.Name = "tlpMain";
            this.tlpMain.RowCount = 3;
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpMain.Size = new System.Drawing.Size(184, 203);
            this.tlpMain.TabIndex = 0;
            // 
            // lbDescription
            // 
            this.lbDescription.AutoSize = true;
            this.lbDescription.Location = new System.Drawing.Point(10, 15);
            this.lbDescription.Margin = new System.Windows.Forms.Padding(0, 15, 0, 0);
            this.lbDescription.Name = "lbDescription";
            this.lbDescription.Size = new System.Drawing.Size(41, 12);
            this.lbDescription.TabIndex = 0;
            this.lbDescription.Text = "出价：";
            // 
            // tlpButtons
            // 
            this.tlpButtons.ColumnCount = 1;
            this.tlpButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpButtons.Controls.Add(this.lbSplitter, 0, 0);
            this.tlpButtons.Controls.Add(this.filterTemplateClickControl1, 0, 1);
            this.tlpButtons.Controls.Add(this.flpButtons, 0, 2);
            this.tlpButtons.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpButtons.Location = new System.Drawing.Point(10, 130);
            this.tlpButtons.Margin = new System.Windows.Forms.Padding(0);
            this.tlpButtons.Name = "tlpButtons";
            this.tlpButtons.RowCount = 4;
            this.tlpButtons.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpButtons.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpButtons.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpButtons.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 10F));
            this.tlpButtons.Size = new System.Drawing.Size(164, 76);
            this.tlpButtons.TabIndex = 1;
            // 
            // flpButtons
            // 
            this.flpButtons.Controls.Add(this.btConfirm);
            this.flpButtons.Controls.Add(this.btCancel);
            this.flpButtons.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flpButtons.Location = new System.Drawing.Point(0, 31);
            this.flpButtons.Margin = new System.Windows.Forms.Padding(0);
            this.flpButtons.Name = "flpButtons";
            this.flpButtons.Size = new System.Drawing.Size(164, 30);
            this.flpButtons.TabIndex = 3;
            // 
            // btConfirm
            // 
            this.btConfirm.BackGroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(228)))), ((int)(((byte)(238)))));
            this.btConfirm.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(172)))), ((int)(((byte)(200)))), ((int)(((byte)(221)))));
            this.btConfirm.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btConfirm.Location = new System.Drawing.Point(3, 3);
            this.btConfirm.MouseOverColor = System.Drawing.Color.FromArgb(((int)(((byte)(156)))), ((int)(((byte)(211)))), ((int)(((byte)(250)))));
            this.btConfirm.Name = "btConfirm";
            this.btConfirm.Size = new System.Drawing.Size(75, 23);
            this.btConfirm.State = Melrorix.MyControl.MyButtonState.Normal;
            this.btConfirm.TabIndex = 0;
            this.btConfirm.Text = "确定";
            this.btConfirm.UseVisualStyleBackColor = true;
            this.btConfirm.Click += new System.EventHandler(this.btConfirm_Click);
            // 
            // btCancel
            // 
            this.btCancel.BackGroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(228)))), ((int)(((byte)(238)))));
            this.btCancel.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(172)))), ((int)(((byte)(200)))), ((int)(((byte)(221)))));
            this.btCancel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btCancel.Location = new System.Drawing.Point(84, 3);
            this.btCancel.MouseOverColor = System.Drawing.Color.FromArgb(((int)(((byte)(156)))), ((int)(((byte)(211)))), ((int)(((byte)(250)))));
            this.btCancel.Name = "btCancel";
            this.btCancel.Size = new System.Drawing.Size(75, 23);
            this.btCancel.State = Melrorix.MyControl.MyButtonState.Normal;
            this.btCancel.TabIndex = 1;
            this.btCancel.Text = "取消";
            this.btCancel.UseVisualStyleBackColor = true;
            this.btCancel.Click += new System.EventHandler(this.btCancel_Click);
            // 
            // tlpPrice
            // 
            this.tlpPrice.AutoSize = true;
            this.tlpPrice.ColumnCount = 1;
            this.tlpPrice.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpPrice.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpPrice.Controls.Add(this.cbUseGroupPrice, 0, 1);
            this.tlpPrice.Controls.Add(this.cbUseKeywordPrice, 0, 2);
            this.tlpPrice.Controls.Add(this.flowLayoutPanel1, 0, 0);
            this.tlpPrice.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpPrice.Location = new System.Drawing.Point(10, 40);
            this.tlpPrice.Margin = new System.Windows.Forms.Padding(0);
            this.tlpPrice.Name = "tlpPrice";
            this.tlpPrice.RowCount = 3;
            this.tlpPrice.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tlpPrice.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tlpPrice.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tlpPrice.Size = new System.Drawing.Size(164, 90);
            this.tlpPrice.TabIndex = 2;
            // 
            // cbUseGroupPrice
            // 
            this.cbUseGroupPrice.AChilds = null;
            this.cbUseGroupPrice.AParent = null;
            this.cbUseGroupPrice.AutoSize = true;
            this.cbUseGroupPrice.Checked = true;
            this.cbUseGroupPrice.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbUseGroupPrice.Location = new System.Drawing.Point(3, 33);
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
            this.cbUseKeywordPrice.Location = new System.Drawing.Point(3, 63);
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
            this.flowLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.flowLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(164, 30);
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
            this.textBox1.BackColor = System.Drawing.Color.White;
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
            // filterTemplateClickControl1
            // 
            this.filterTemplateClickControl1.ColumnName = null;
            this.filterTemplateClickControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.filterTemplateClickControl1.FieldName = null;
            this.filterTemplateClickControl1.Location = new System.Drawing.Point(0, 6);
            this.filterTemplateClickControl1.Margin = new System.Windows.Forms.Padding(0, 5, 0, 5);
            this.filterTemplateClickControl1.Name = "filterTemplateClickControl1";
            this.filterTemplateClickControl1.SearchType = RENNOTIA.Model.EMAdvanceSearchType.Campaign;
            this.filterTemplateClickControl1.Size = new System.Drawing.Size(164, 20);
            this.filterTemplateClickControl1.TabIndex = 29;
            this.filterTemplateClickControl1.FilterTemplateApplyEvent += new System.EventHandler(this.filterTemplateClickControl1_FilterTemplateApplyEvent);
            // 
            // lbSplitter
            // 
            this.lbSplitter.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(208)))), ((int)(((byte)(219)))), ((int)(((byte)(225)))));
            this.lbSplitter.Dock = System.Windows.Forms.DockStyle.Top;
            this.lbSplitter.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbSplitter.Location = new System.Drawing.Point(3, 0);
            this.lbSplitter.Name = "lbSplitter";
            this.lbSplitter.Size = new System.Drawing.Size(158, 1);
            this.lbSplitter.TabIndex = 26;
            // 
            // FilterPriceRangePopupForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tlpMain);
            this.Name = "FilterPriceRangePopupForm";
            this.Size = new System.Drawing.Size(190, 209);
            this.Load += new System.EventHandler(this.FilterPriceRangePopupForm_Load);
            this.tlpMain.ResumeLayout(false);
            this.tlpMain.PerformLayout();
            this.tlpButtons.ResumeLayout(false);
            this.flpButtons.ResumeLayout(false);
            this.tlpPrice.ResumeLayout(false);
            this.tlpPrice.PerformLayout();
            this.flowLayoutPanel1.ResumeLayout(false);
            this.flowLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.TableLayoutPanel tlpMain;
        private System.Windows.Forms.Label lbDescription;
        private System.Windows.Forms.TableLayoutPanel tlpButtons;
        private System.Windows.Forms.FlowLayoutPanel flpButtons;
        private Melrorix.MyControl.MyButton btConfirm;
        private Melrorix.MyControl.MyButton btCancel;
        private System.Windows.Forms.TableLayoutPanel tlpPrice;
        private Melrorix.MyControl.MyControl.MyCheckBox cbUseGroupPrice;
        private Melrorix.MyControl.MyControl.MyCheckBox cbUseKeywordPrice;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private Melrorix.MyControl.MyBaseTextBox tbLowPrice;
        private System.Windows.Forms.TextBox textBox1;
        private Melrorix.MyControl.MyBaseTextBox tbHighPrice;
        private FilterTemplateClickControl filterTemplateClickControl1;
        private System.Windows.Forms.Label lbSplitter;
    }
}
